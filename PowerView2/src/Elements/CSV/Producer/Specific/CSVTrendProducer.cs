/*
 * Builds the CSV column list for a trend result and reorders harmonic columns. GetColumnsForResult
 * adds leading time columns when the result is the first one. It then walks each entry, reads its
 * channel number, min/avg/max type and import/export type, and dispatches on the quantity and
 * qualifier to one GetColumnFor helper. Each helper asks CSVDetails, or the harmonics selector
 * state, whether the entry is shown, and returns a column with a label and caption or null; null
 * columns are dropped. Channel 4 labels in some helpers pass through the details' I4Mode, and
 * SortColumnsForHarmonic reorders harmonic columns afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Constants;
using PowerView2.Elements.CSV.Column;
using PowerView2.Elements.CSV.Column.Specific;
using PowerView2.Elements.CSV.Details;
using PowerView2.Elements.CSV.Region;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Producer.Specific
{
    /// <summary>
    /// Defines the producer of a csv result for a trend file.
    /// </summary>
    public class CSVTrendProducer : CSVProducer
    {
        /// <summary>
        /// Creates an instance of CSVTrendProducer class.
        /// </summary>
        /// <param name="TheFile">CSV File</param>
        public CSVTrendProducer(FileBase TheFile) : base(TheFile)
        {

        }

        /// <summary>
        ///  private helper method, returns the MAM type of given DataResultEntry
        /// </summary>
        /// <param name="TheEntry">TheEntry</param>
        /// <returns></returns>
        private DataEntryType GetMAMType(DataResultEntry TheEntry)
        {
            // Minimum wins over Average, and Average over Maximum, when an entry carries several
            // of them. An entry with none of the three yields None, which GetMAMText turns into
            // null so callers can drop or replace the statistic word.
            DataEntryType type = DataEntryType.None;

            if (TheEntry.Types.Contains(DataEntryType.Minimum))
            {
                type = DataEntryType.Minimum;
            }
            else if (TheEntry.Types.Contains(DataEntryType.Average))
            {
                type = DataEntryType.Average;
            }
            else if (TheEntry.Types.Contains(DataEntryType.Maximum))
            {
                type = DataEntryType.Maximum;
            }

            return type;
        }

        /// <summary>
        /// private helper method, returns the IE type of given DataResultEntry
        /// </summary>
        /// <param name="TheEntry">DataResultEntry</param>
        /// <returns></returns>
        private DataEntryType GetIEType(DataResultEntry TheEntry)
        {
            // Import is checked before Export, so an entry tagged with both is treated as Import.
            // With neither, None comes back and GetIEText turns it into null, which lets callers
            // fall back to another caption.
            DataEntryType type = DataEntryType.None;

            if (TheEntry.Types.Contains(DataEntryType.Import))
            {
                type = DataEntryType.Import;
            }
            else if (TheEntry.Types.Contains(DataEntryType.Export))
            {
                type = DataEntryType.Export;
            }

            return type;
        }

        /// <summary>
        /// Maps a min/avg/max type to its short caption word, and None to null so captions can omit
        /// or replace it. Any other DataEntryType value throws NotSupportedException instead of
        /// producing an empty caption.
        /// </summary>
        private string GetMAMText(DataEntryType TheMAMType)
        {
            string text;

            if (TheMAMType == DataEntryType.None)
            {
                text = null;
            }
            else if (TheMAMType == DataEntryType.Minimum)
            {
                text = "Min";
            }
            else if (TheMAMType == DataEntryType.Average)
            {
                text = "Avg";
            }
            else if (TheMAMType == DataEntryType.Maximum)
            {
                text = "Max";
            }
            else
            {
                string message = string.Format("The MAM type '{0}' is not supported.", TheMAMType);
                throw new NotSupportedException(message);
            }

            return text;
        }

        /// <summary>
        /// Maps import/export in the same way: None gives null, Import gives "Imp", Export gives
        /// "Exp", and any other type throws. The watts, VAR, demand and cost helpers test the
        /// result for null to decide whether an import/export word goes into the caption.
        /// </summary>
        private string GetIEText(DataEntryType TheIEType)
        {
            string text;

            if (TheIEType == DataEntryType.None)
            {
                text = null;
            }
            else if (TheIEType == DataEntryType.Import)
            {
                text = "Imp";
            }
            else if (TheIEType == DataEntryType.Export)
            {
                text = "Exp";
            }
            else
            {
                string message = string.Format("The IE type '{0}' is not supported.", TheIEType);
                throw new NotSupportedException(message);
            }

            return text;
        }

        /// <summary>
        /// Selections is indexed at TheNumber - 1, so entry numbers are 1-based: number 1 reads the
        /// first selection slot and number 4 the fourth. The state comes from
        /// CSVDetails.GetHarmonicsState for the entry's code.
        /// </summary>
        private bool IsSelectionEnabled(int TheNumber, PowerView2.Controls.HarmonicsSelector.State TheState)
        {
            return TheState.Selections[TheNumber - 1].Enabled;
        }

        private int GetSelectionChannel(int TheNumber, PowerView2.Controls.HarmonicsSelector.State TheState)
        {
            // Outside All mode, every slot reports the single channel held in the state's Number,
            // whatever the entry number is. In All mode the entry number itself is the channel, so
            // entry 3 becomes channel 3.
            int channel = TheState.Number;

            if (TheState.Mode == PowerView2.Controls.HarmonicsSelector.ChannelMode.All)
            {
                channel = TheNumber;
            }

            return channel;
        }

        /// <summary>
        /// Reads the harmonic order picked for this selection slot, using the same 1-based offset
        /// as IsSelectionEnabled. The value is a double and is written into labels as it is.
        /// </summary>
        private double GetSelectionHarmonic(int TheNumber, PowerView2.Controls.HarmonicsSelector.State TheState)
        {
            return TheState.Selections[TheNumber - 1].Harmonic;
        }

        /// <summary>
        /// Produces a column for plain AC or DC voltage or current. The column exists only when
        /// both the channel and the statistic are shown; otherwise null is returned and the entry
        /// adds nothing.
        /// </summary>
        private CSVColumn GetColumnForVoltageOrCurrent
        (
            int TheNumber,
            DataEntryType TheMAMType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            // GetMAMText runs before the shown checks, so an unsupported statistic type throws
            // even when the channel is hidden.
            string mamText = GetMAMText(TheMAMType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(TheNumber);
            bool isMAMTypeShown = TheDetails.IsMAMTypeShown(TheMAMType);
            I4Mode i4Mode = TheDetails.GetI4Mode(code);
            // The I4Mode and combo-box state are looked up for every entry, although they only
            // change channel 4 labels further down.
            bool isI4ComboBoxEnabled = I4Mode.IsComboBoxEnabled(File, code);
            CSVColumn column = null;

            if (isNumberShown && isMAMTypeShown)
            {
                string prefixText;

                switch (code.Quantity)
                {
                    case QUANTITY.VOLTAGE:
                        prefixText = "V";
                        break;
                    case QUANTITY.CURRENT:
                        prefixText = "I";
                        break;
                    default:
                        string quantityError = string.Format("The quantity '{0}' is not supported.", code.Quantity);
                        throw new NotSupportedException(quantityError);
                }

                string qualifierText;

                // Any qualifier other than AC or DC throws. This includes voltage or current
                // results whose qualifier is neither HARMONICS nor DEMAND, since the dispatcher
                // sends all of those here.
                switch (code.Qualifier)
                {
                    case QUALIFIER.AC:
                        qualifierText = "ac";
                        break;
                    case QUALIFIER.DC:
                        qualifierText = "dc";
                        break;
                    default:
                        string qualifierError = string.Format("The qualifier '{0}' is not supported.", code.Qualifier);
                        throw new NotSupportedException(qualifierError);
                }

                // For example, current on channel 2 with the AC qualifier, a Max type and unit "A"
                // gives the label "I2ac" and the caption "Max (A)".
                string label = string.Format("{0}{1}{2}", prefixText, TheNumber, qualifierText);
                string caption = string.Format("{0} ({1})", mamText, unit);

                // Only channel 4 is relabelled, and only when I4Mode reports the combo box as
                // enabled for this file and code. The new label itself comes from
                // I4Mode.FormatLabel.
                if (TheNumber == 4 && isI4ComboBoxEnabled)
                {
                    label = i4Mode.FormatLabel(label);
                }

                column = new CSVDataColumn(label, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// TDD columns depend only on whether the channel is shown; no statistic type is checked.
        /// Channel 2 with unit "%" gives the label "TDD2" and the caption "(%)".
        /// </summary>
        private CSVColumn GetColumnForTDD
        (
            int TheNumber,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(TheNumber);
            I4Mode i4Mode = TheDetails.GetI4Mode(code);
            bool isI4ComboBoxEnabled = I4Mode.IsComboBoxEnabled(File, code);
            CSVColumn column = null;

            if (isNumberShown)
            {
                string prefix = "TDD" + TheNumber;
                string suffix = "(" + unit + ")";

                if (TheNumber == 4 && isI4ComboBoxEnabled)
                {
                    prefix = i4Mode.FormatLabel(prefix);
                }

                column = new CSVDataColumn(prefix, suffix, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Follows the same pattern as the TDD helper with an "It" prefix, so channel 3 gives
        /// "It3". Channel 4 may again be rewritten by I4Mode.
        /// </summary>
        private CSVColumn GetColumnForIt
        (
            int TheNumber,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(TheNumber);
            I4Mode i4Mode = TheDetails.GetI4Mode(code);
            bool isI4ComboBoxEnabled = I4Mode.IsComboBoxEnabled(File, code);
            CSVColumn column = null;

            if (isNumberShown)
            {
                string prefix = "It" + TheNumber;
                string suffix = "(" + unit + ")";

                if (TheNumber == 4 && isI4ComboBoxEnabled)
                {
                    prefix = i4Mode.FormatLabel(prefix);
                }

                column = new CSVDataColumn(prefix, suffix, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Same shape again with a "TIF" prefix. Only the channel-shown flag and the channel 4
        /// I4Mode rewrite affect the result.
        /// </summary>
        private CSVColumn GetColumnForTIF
        (
            int TheNumber,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(TheNumber);
            I4Mode i4Mode = TheDetails.GetI4Mode(code);
            bool isI4ComboBoxEnabled = I4Mode.IsComboBoxEnabled(File, code);
            CSVColumn column = null;

            if (isNumberShown)
            {
                string prefix = "TIF" + TheNumber;
                string suffix = "(" + unit + ")";

                if (TheNumber == 4 && isI4ComboBoxEnabled)
                {
                    prefix = i4Mode.FormatLabel(prefix);
                }

                column = new CSVDataColumn(prefix, suffix, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Used for WATTS with the DC qualifier. The label reads like "Watts DC CH1" and the
        /// caption is only the unit in parentheses.
        /// </summary>
        private CSVColumn GetColumnForWattsDC
        (
            int TheNumber,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(TheNumber);
            I4Mode i4Mode = TheDetails.GetI4Mode(code);
            bool isI4ComboBoxEnabled = I4Mode.IsComboBoxEnabled(File, code);
            CSVColumn column = null;

            if (isNumberShown)
            {
                string prefix = "Watts DC CH" + TheNumber;
                string suffix = "(" + unit + ")";

                if (TheNumber == 4 && isI4ComboBoxEnabled)
                {
                    prefix = i4Mode.FormatLabel(prefix);
                }

                column = new CSVDataColumn(prefix, suffix, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Channel 4 is always shown here and labelled "Watts Total", so it ignores
        /// IsNumberShown(4); channels 1 to 3 follow the details. The separate WATTS_CH4 quantity is
        /// handled by GetColumnForWattsCH4, which does check IsNumberShown(4).
        /// </summary>
        private CSVColumn GetColumnForWatts
        (
            int TheNumber,
            DataEntryType TheIEType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            string ieText = GetIEText(TheIEType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheNumber == 4 || TheDetails.IsNumberShown(TheNumber);
            string label = "Watts CH" + TheNumber;
            // With no import/export type, string.Format writes the null ieText as an empty string,
            // giving a caption such as " (W)". The check below replaces that caption.
            string caption = string.Format("{0} ({1})", ieText, unit);
            CSVColumn column = null;

            if (isNumberShown)
            {
                if (TheNumber == 4)
                {
                    label = "Watts Total";
                }

                // Entries without an import/export tag get an "Avg" caption, for example "Avg
                // (W)", instead of the blank word built above.
                if (ieText == null)
                {
                    caption = string.Format("{0} ({1})", GetMAMText(DataEntryType.Average), unit);
                }

                column = new CSVDataColumn(label, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Builds the channel 4 watts column under the fixed label "Watts CH4". Unlike
        /// GetColumnForWatts, it is hidden when channel 4 is not shown, and the fallback to an
        /// "Avg" caption happens before the visibility check.
        /// </summary>
        private CSVColumn GetColumnForWattsCH4
        (
            DataEntryType TheIEType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            string ieText = GetIEText(TheIEType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(4);
            string label = "Watts CH4";
            string caption = string.Format("{0} ({1})", ieText, unit);
            CSVColumn column = null;

            if (ieText == null)
            {
                caption = string.Format("{0} ({1})", GetMAMText(DataEntryType.Average), unit);
            }

            if (isNumberShown)
            {
                column = new CSVDataColumn(label, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Channel 4 becomes "VA Total" and is always shown; other channels use "VA CHn" and follow
        /// the details. VA captions carry no import/export or statistic word, only the unit.
        /// </summary>
        private CSVColumn GetColumnForVA
        (
            int TheNumber,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheNumber == 4 || TheDetails.IsNumberShown(TheNumber);
            string label = "VA CH" + TheNumber;
            string caption = "(" + unit + ")";
            CSVColumn column = null;

            if (isNumberShown)
            {
                if (TheNumber == 4)
                {
                    label = "VA Total";
                }

                column = new CSVDataColumn(label, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Counterpart for VA_CH4: fixed label "VA CH4", a caption holding only the unit, and shown
        /// only when channel 4 is shown.
        /// </summary>
        private CSVColumn GetColumnForVACH4(DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(4);
            string label = "VA CH4";
            string caption = "(" + unit + ")";
            CSVColumn column = null;

            if (isNumberShown)
            {
                column = new CSVDataColumn(label, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Mirrors GetColumnForWatts for VAR. Channel 4 is forced visible as "VAR Total", and a
        /// missing import/export type falls back to an "Avg" caption.
        /// </summary>
        private CSVColumn GetColumnForVAR
        (
            int TheNumber,
            DataEntryType TheIEType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            string ieText = GetIEText(TheIEType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheNumber == 4 || TheDetails.IsNumberShown(TheNumber);
            string label = "VAR CH" + TheNumber;
            string caption = string.Format("{0} ({1})", ieText, unit);
            CSVColumn column = null;

            if (isNumberShown)
            {
                if (TheNumber == 4)
                {
                    label = "VAR Total";
                }

                if (ieText == null)
                {
                    caption = string.Format("{0} ({1})", GetMAMText(DataEntryType.Average), unit);
                }

                column = new CSVDataColumn(label, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Mirrors GetColumnForWattsCH4 with the fixed label "VAR CH4"; visibility depends on
        /// IsNumberShown(4).
        /// </summary>
        private CSVColumn GetColumnForVARCH4
        (
            DataEntryType TheIEType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            string ieText = GetIEText(TheIEType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(4);
            string label = "VAR CH4";
            string caption = string.Format("{0} ({1})", ieText, unit);
            CSVColumn column = null;

            if (ieText == null)
            {
                caption = string.Format("{0} ({1})", GetMAMText(DataEntryType.Average), unit);
            }

            if (isNumberShown)
            {
                column = new CSVDataColumn(label, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Power factor columns get an empty caption, since the entry unit is not put into it.
        /// Channel 4 is forced visible as "PF Total".
        /// </summary>
        private CSVColumn GetColumnForPF
        (
            int TheNumber,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheNumber == 4 || TheDetails.IsNumberShown(TheNumber);
            string label = "PF CH" + TheNumber;
            string caption = string.Empty;
            CSVColumn column = null;

            if (isNumberShown)
            {
                if (TheNumber == 4)
                {
                    label = "PF Total";
                }

                column = new CSVDataColumn(label, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Fixed label "PF CH4" with an empty caption, shown only when channel 4 is shown.
        /// </summary>
        private CSVColumn GetColumnForPFCH4(DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(4);
            string label = "PF CH4";
            string caption = string.Empty;
            CSVColumn column = null;

            if (isNumberShown)
            {
                column = new CSVDataColumn(label, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// The frequency label carries no channel, and no entry number is passed in. Visibility
        /// depends only on the statistic; for example, a Max entry in Hz gives "Freq" with the
        /// caption "Max (Hz)".
        /// </summary>
        private CSVColumn GetColumnForFrequency
        (
            DataEntryType TheMAMType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            string mamText = GetMAMText(TheMAMType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isMAMTypeShown = TheDetails.IsMAMTypeShown(TheMAMType);
            string label = "Freq";
            string caption = string.Format("{0} ({1})", mamText, unit);
            CSVColumn column = null;

            if (isMAMTypeShown)
            {
                column = new CSVDataColumn(label, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// One short-term column per shown channel, for example "PST V1" with the unit in
        /// parentheses.
        /// </summary>
        private CSVColumn GetColumnForPST(int TheNumber, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(TheNumber);
            string prefix = "PST V" + TheNumber;
            string suffix = "(" + unit + ")";
            CSVColumn column = null;

            if (isNumberShown)
            {
                column = new CSVDataColumn(prefix, suffix, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Built the same way as the PST column, with a "PLT V" prefix.
        /// </summary>
        private CSVColumn GetColumnForPLT(int TheNumber, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(TheNumber);
            string prefix = "PLT V" + TheNumber;
            string suffix = "(" + unit + ")";
            CSVColumn column = null;

            if (isNumberShown)
            {
                column = new CSVDataColumn(prefix, suffix, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// The prefix comes from the quantity (THDV or THDI) with the channel number appended, so
        /// THDI on channel 4 starts as "THDI4" before any I4Mode rewrite. The caption puts the
        /// statistic before the unit, for example "Avg (%)".
        /// </summary>
        private CSVColumn GetColumnForTHD
        (
            int TheNumber,
            DataEntryType TheMAMType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            string mamText = GetMAMText(TheMAMType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(TheNumber);
            bool isMAMTypeShown = TheDetails.IsMAMTypeShown(TheMAMType);
            I4Mode i4Mode = TheDetails.GetI4Mode(code);
            bool isI4ComboBoxEnabled = I4Mode.IsComboBoxEnabled(File, code);
            CSVColumn column = null;

            if (isNumberShown && isMAMTypeShown)
            {
                string prefix;

                switch (code.Quantity)
                {
                    case QUANTITY.THDV:
                        prefix = "THDV";
                        break;
                    case QUANTITY.THDI:
                        prefix = "THDI";
                        break;
                    default:
                        string quantityError = string.Format("The quantity '{0}' is not supported.", code.Quantity);
                        throw new NotSupportedException(quantityError);
                }

                prefix += TheNumber;
                string caption = mamText + " (" + unit + ")";

                if (TheNumber == 4 && isI4ComboBoxEnabled)
                {
                    prefix = i4Mode.FormatLabel(prefix);
                }

                column = new CSVDataColumn(prefix, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// The label has no channel number and visibility depends only on the statistic. UNBAL_I
        /// gives "IUB" and UNBAL_V gives "VUB", each with a caption such as "Max (%)".
        /// </summary>
        private CSVColumn GetColumnForUnbalance
        (
            DataEntryType TheMAMType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            string mamText = GetMAMText(TheMAMType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isMAMTypeShown = TheDetails.IsMAMTypeShown(TheMAMType);
            CSVColumn column = null;

            if (isMAMTypeShown)
            {
                string prefix;

                switch (code.Quantity)
                {
                    case QUANTITY.UNBAL_I:
                        prefix = "IUB";
                        break;
                    case QUANTITY.UNBAL_V:
                        prefix = "VUB";
                        break;
                    default:
                        string quantityError = string.Format("The quantity '{0}' is not supported.", code.Quantity);
                        throw new NotSupportedException(quantityError);
                }

                string caption = mamText + " (" + unit + ")";
                column = new CSVDataColumn(prefix, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Sequence columns use the harmonics selector state instead of IsNumberShown: a column
        /// exists only when this entry number's selection slot is enabled. For example, VPOSITIVE
        /// with harmonic 5 gives "Vpos-H5", and with "% of Fundamental" and unit "%" the caption is
        /// "(% Fund.)".
        /// </summary>
        private CSVColumn GetColumnForSequence
        (
            int TheNumber,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            // The state and the harmonic are read before the enabled check, so the slot at
            // TheNumber - 1 is accessed even for disabled selections.
            PowerView2.Controls.HarmonicsSelector.State state = TheDetails.GetHarmonicsState(code);
            bool isSelectionEnabled = IsSelectionEnabled(TheNumber, state);
            string fragment;
            string sequence;
            string type;
            double harmonic = GetSelectionHarmonic(TheNumber, state);
            HarmonicType harmonicType = state.Type;
            CSVColumn column = null;

            if (isSelectionEnabled)
            {
                // Two switches split the quantity into a voltage/current letter and a sequence
                // word. Both throw for anything outside the six sequence quantities.
                switch (code.Quantity)
                {
                    case QUANTITY.VZERO:
                    case QUANTITY.VPOSITIVE:
                    case QUANTITY.VNEGATIVE:
                        fragment = "V";
                        break;
                    case QUANTITY.IZERO:
                    case QUANTITY.IPOSITIVE:
                    case QUANTITY.INEGATIVE:
                        fragment = "I";
                        break;
                    default:
                        string quantityError = string.Format("The quantity '{0}' is not supported.", code.Quantity);
                        throw new NotSupportedException(quantityError);
                }


                switch (code.Quantity)
                {
                    case QUANTITY.VZERO:
                    case QUANTITY.IZERO:
                        sequence = "zero";
                        break;
                    case QUANTITY.VPOSITIVE:
                    case QUANTITY.IPOSITIVE:
                        sequence = "pos";
                        break;
                    case QUANTITY.VNEGATIVE:
                    case QUANTITY.INEGATIVE:
                        sequence = "neg";
                        break;
                    default:
                        string quantityError = string.Format("The quantity '{0}' is not supported.", code.Quantity);
                        throw new NotSupportedException(quantityError);
                }

                // The harmonic type is matched by its display Name. "Magnitude" adds no type word,
                // and any name not listed throws NotSupportedException.
                switch (harmonicType.Name)
                {
                    case "% of Fundamental":
                        type = "Fund.";
                        break;
                    case "% of RMS":
                        type = "RMS";
                        break;
                    case "Magnitude":
                        type = null;
                        break;
                    default:
                        string typeError = string.Format("Type '{0}' is not supported.", harmonicType);
                        throw new NotSupportedException(typeError);
                }

                // The harmonic is a double converted with the current culture. A whole order such
                // as 7 prints as "7", while a fractional order uses the culture's decimal
                // separator.
                string label = fragment + sequence + "-H" + harmonic;
                string caption = "(" + unit + ")";

                if (type != null)
                {
                    caption = "(" + unit + " " + type + ")";
                }

                column = new CSVDataColumn(label, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Each channel is paired with the next one: number 1 gives "V12", 2 gives "V23" and 3
        /// gives "V31". The column appears when either channel of the pair is shown and the
        /// statistic is shown.
        /// </summary>
        private CSVColumn GetColumnForVoltageLL
        (
            int TheNumber,
            DataEntryType TheMAMType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            int first = TheNumber;
            int second = TheNumber % 3 + 1; //cycle back to channel 1 if channel 3 is exceeded. 
            string mamText = GetMAMText(TheMAMType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            // Either end of the pair being shown is enough. If only channel 1 is hidden, V12 and
            // V31 still appear because channels 2 and 3 are shown.
            bool isNumberShown = TheDetails.IsNumberShown(first) || TheDetails.IsNumberShown(second);
            bool isMAMTypeShown = TheDetails.IsMAMTypeShown(TheMAMType);
            string prefix = "V" + first + second;
            string suffix = string.Format("{0} ({1})", mamText, unit);
            CSVColumn column = null;

            if (isNumberShown && isMAMTypeShown)
            {
                column = new CSVDataColumn(prefix, suffix, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Voltage angle on channel 2 gives "V2 Angle" and current angle gives "I2 Angle", each
        /// with the unit in parentheses.
        /// </summary>
        private CSVColumn GetColumnForSynchrophasor
        (
            int TheNumber,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown = TheDetails.IsNumberShown(TheNumber);
            CSVColumn column = null;

            if (isNumberShown)
            {
                string fragment;

                switch (code.Quantity)
                {
                    case QUANTITY.VOLTAGE_VECTOR_ANGLE:
                        fragment = "V";
                        break;
                    case QUANTITY.CURRENT_VECTOR_ANGLE:
                        fragment = "I";
                        break;
                    default:
                        string quantityError = string.Format("The quantity '{0}' is not supported.", code.Quantity);
                        throw new NotSupportedException(quantityError);
                }

                string label = fragment + TheNumber + " Angle";
                string suffix = "(" + unit + ")";
                column = new CSVDataColumn(label, suffix, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Builds demand columns for voltage, current, watts and VA. Voltage and current follow the
        /// channel-shown flag; watts and VA use their unit as the prefix and force channel 4
        /// visible under the index "T". The label joins prefix, "d" and index, so unit "kW" on
        /// channel 4 gives "kWdT" before any I4Mode rewrite.
        /// </summary>
        private CSVColumn GetColumnForDemand
        (
            int TheNumber,
            DataEntryType TheMAMType,
            DataEntryType TheIEType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            string mamText = GetMAMText(TheMAMType);
            string ieText = GetIEText(TheIEType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            bool isNumberShown;
            I4Mode i4Mode = TheDetails.GetI4Mode(code);
            bool isI4ComboBoxEnabled = I4Mode.IsComboBoxEnabled(File, code);
            CSVColumn column = null;
            string prefix;
            string suffix;
            string index;

            // Every non-throwing branch assigns isNumberShown, prefix and index, and any other
            // quantity throws before they are used.
            switch (code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    isNumberShown = TheDetails.IsNumberShown(TheNumber);
                    prefix = "V";
                    index = TheNumber.ToString();
                    break;
                case QUANTITY.CURRENT:
                    isNumberShown = TheDetails.IsNumberShown(TheNumber);
                    prefix = "I";
                    index = TheNumber.ToString();
                    break;
                case QUANTITY.WATTS:
                case QUANTITY.VA:
                    isNumberShown = TheDetails.IsNumberShown(TheNumber);
                    // Using the unit as the label stem means the label changes with the unit the
                    // entry reports, for example "kWd2" on channel 2.
                    prefix = unit;
                    index = TheNumber.ToString();

                    if (TheNumber == 4)
                    {
                        isNumberShown = true;
                        index = "T";
                    }
                    break;
                default:
                    string quantityError = string.Format("The quantity '{0}' is not supported.", code.Quantity);
                    throw new NotSupportedException(quantityError);
            }

            if (isNumberShown)
            {
                prefix = prefix + "d" + index;
                suffix = "(" + unit + ")";

                if (TheNumber == 4 && isI4ComboBoxEnabled)
                {
                    prefix = i4Mode.FormatLabel(prefix);
                }

                // A min/avg/max word takes precedence over an import/export word, so at most one
                // of them prefixes the caption, as in "Max (kW)" or "Imp (kW)". With neither, the
                // caption is only the unit.
                if (mamText != null)
                {
                    suffix = mamText + " " + suffix;
                }
                else if (ieText != null)
                {
                    suffix = ieText + " " + suffix;
                }

                column = new CSVDataColumn(prefix, suffix, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Entries are told apart by their types in the order Rate, Cost, Energy, so an entry
        /// tagged both Rate and Cost becomes a rate column. An entry with none of the three throws.
        /// Rate columns and channel 4 cost or energy columns are always shown.
        /// </summary>
        private CSVColumn GetColumnForCost
        (
            int TheNumber,
            DataEntryType TheIEType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            // The rate label takes its unit word from the file's precision table under the "kW"
            // key, followed by " Rate".
            string rateUnit = File.GetPrecisionTable().GetUnit("kW");
            string ieText = GetIEText(TheIEType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            HashSet<DataEntryType> types = TheResultEntry.Types;
            bool isNumberShown;
            string item = string.Empty;
            CSVColumn column = null;

            if (types.Contains(DataEntryType.Rate))
            {
                isNumberShown = true;
                item = rateUnit + " Rate";
            }
            else if (types.Contains(DataEntryType.Cost))
            {
                isNumberShown = TheDetails.IsNumberShown(TheNumber);
                item = "CH" + TheNumber + " Cost";

                // Channel 4 is relabelled as the total and shown whatever the details say;
                // channels 1 to 3 read like "CH2 Cost".
                if (TheNumber == 4)
                {
                    isNumberShown = true;
                    item = "Total Cost";
                }
            }
            else if (types.Contains(DataEntryType.Energy))
            {
                isNumberShown = TheDetails.IsNumberShown(TheNumber);
                item = "CH" + TheNumber + " Energy";

                if (TheNumber == 4)
                {
                    isNumberShown = true;
                    item = "Total Energy";
                }
            }
            else
            {
                throw new NotSupportedException("The cost result entry type is not recognized.");
            }

            // The caption is the entry unit, preceded by "Imp" or "Exp" when the entry carries
            // one, for example "Exp (kWh)".
            string caption = "(" + unit + ")";

            if (ieText != null)
            {
                caption = ieText + " " + caption;
            }

            if (isNumberShown)
            {
                column = new CSVDataColumn(item, caption, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Harmonic columns are driven by the harmonics selector: the entry number picks a
        /// selection slot, whose enabled flag, harmonic and, in All mode, channel shape the column.
        /// Entries without a min/avg/max type skip the statistic check.
        /// </summary>
        private CSVColumn GetColumnForHarmonic
        (
            int TheNumber,
            DataEntryType TheMAMType,
            DataResultEntry TheResultEntry,
            CSVDetails TheDetails
        )
        {
            string mamText = GetMAMText(TheMAMType);
            QuantityUUID code = TheResultEntry.Code;
            string unit = TheResultEntry.Unit;
            // The statistic filter is consulted only when the entry has a min/avg/max type. With
            // none, isMAMTypeShown stays false, but the condition below still lets the entry
            // through.
            bool isMAMTypeShown = mamText != null ? TheDetails.IsMAMTypeShown(TheMAMType) : false;
            I4Mode i4Mode = TheDetails.GetI4Mode(code);
            bool isI4ComboBoxEnabled = I4Mode.IsComboBoxEnabled(File, code);
            PowerView2.Controls.HarmonicsSelector.State state = TheDetails.GetHarmonicsState(code);
            bool isSelectionEnabled = IsSelectionEnabled(TheNumber, state);
            string fragment;
            string type;
            int channel = GetSelectionChannel(TheNumber, state);
            double harmonic = GetSelectionHarmonic(TheNumber, state);
            HarmonicType harmonicType = state.Type;
            CSVColumn column = null;

            // Passes when the slot is enabled and either the entry has no statistic or its
            // statistic is shown. The | on two bools gives the same result as || here.
            if (isSelectionEnabled && (mamText == null | isMAMTypeShown))
            {
                switch (code.Quantity)
                {
                    case QUANTITY.VOLTAGE:
                        fragment = "V";
                        break;
                    case QUANTITY.CURRENT:
                        fragment = "I";
                        break;
                    default:
                        string quantityError = string.Format("The quantity '{0}' is not supported.", code.Quantity);
                        throw new NotSupportedException(quantityError);
                }

                switch (harmonicType.Name)
                {
                    case "% of Fundamental":
                        type = "Fund.";
                        break;
                    case "% of RMS":
                        type = "RMS";
                        break;
                    case "Magnitude":
                        type = null;
                        break;
                    default:
                        string typeError = string.Format("Type '{0}' is not supported.", harmonicType);
                        throw new NotSupportedException(typeError);
                }

                // The channel comes from GetSelectionChannel, not directly from the entry number.
                // Outside All mode every slot carries the state's channel: channel 1 with harmonic
                // 3 gives "V1-H3", and I4Mode applies when that channel is 4.
                string label = fragment + channel + "-H" + harmonic;
                string suffix = "(" + unit + ")";

                if (channel == 4 && isI4ComboBoxEnabled)
                {
                    label = i4Mode.FormatLabel(label);
                }

                if (type != null)
                {
                    suffix = "(" + unit + " " + type + ")";
                }

                // With a statistic, the suffix gains it in front: unit "%" with the "% of RMS"
                // type and Max gives "Max (% RMS)".
                if (mamText != null)
                {
                    suffix = mamText + " " + suffix;
                }

                // Unlike the other helpers, this one returns a CSVTrendHarmonicDataColumn, which
                // SortColumnsForHarmonic requires for every column from the first harmonic one
                // onward.
                column = new CSVTrendHarmonicDataColumn(code.Quantity, harmonic, TheMAMType, channel, unit, label, suffix, TheResultEntry);
            }

            return column;
        }

        /// <summary>
        /// Gets the CSVColumns for the result,
        /// with each CSVColumn column containg a label, and optionally a caption.
        /// </summary>
        /// <param name="TheResult">The result.</param>
        /// <param name="IsFirstResult">Indicating if the result is the first result</param>
        /// <param name="TheDetails">The details of CSV.</param>
        /// <returns>Returns the columns for the result.</returns>
        public override CSVColumn[] GetColumnsForResult
        (
            DataResult TheResult,
            bool IsFirstResult,
            CSVDetails TheDetails
        )
        {
            // startRecord seeds the CSVRecordColumn, and showPrecise decides whether the
            // sub-second column is added.
            int startRecord = TheDetails.Configuration.GetStartRecord();
            int numRecord = TheDetails.Configuration.GetNumRecord();
            bool showPrecise = TheDetails.Configuration.ShowPrecise();
            QuantityUUID code = TheResult.Code;
            DataResultEntry[] entries = TheResult.Entries;
            // First() throws InvalidOperationException when the result has no entries, before the
            // tab check runs. The first entry is the source for all leading date and time columns.
            DataResultEntry firstEntry = entries.First();
            List<CSVColumn> columns = new List<CSVColumn>();

            // Only trend results are accepted; a result from any other tab type throws
            // ArgumentException.
            if (code.TabType != TabType.TREND)
            {
                string message = "The tab type is incorrect.";
                throw new ArgumentException(message);
            }

            // Only the first result gets the leading record, date and time columns; later results
            // contribute data columns only.
            if (IsFirstResult)
            {
                string preciseLabel = "ms";
                string preciseCaption = "fff";
                // recordsPerDay is passed unchanged to every date, time, week and precise column
                // created below.
                long recordsPerDay = 10;

                // Files with GPS time stamps get a microsecond column. "ffffff" is the .NET custom
                // format for six fractional-second digits, against "fff" for milliseconds.
                if (File.HasGPSTimeStamps)
                {
                    preciseLabel = "μs";
                    preciseCaption = "ffffff";
                }
                switch (code.Qualifier)
                {
                    // Demand and cost trends have no record column. Their second qualifier
                    // picks date+time, date only, or week.
                    case QUALIFIER.DEMAND:
                    case QUALIFIER.COST:
                        switch (code.SecondQualifier)
                        {
                            case SECOND_QUALIFIER.INTERVAL:
                                columns.Add(new CSVDateColumn(recordsPerDay, firstEntry));
                                columns.Add(new CSVTimeColumn(recordsPerDay, firstEntry));
                                break;
                            case SECOND_QUALIFIER.DAILY:
                                columns.Add(new CSVDateColumn(recordsPerDay, firstEntry));
                                break;
                            case SECOND_QUALIFIER.WEEKLY:
                                columns.Add(new CSVWeekColumn(recordsPerDay, firstEntry));
                                break;
                            default:
                                // Any second qualifier other than interval, daily or weekly stops
                                // column generation with NotSupportedException.
                                string error = string.Format("The second qualifier '{0}' is not supported.", code.SecondQualifier);
                                throw new NotSupportedException(error);
                        }
                        break;
                    default:
                        // All other qualifiers get record, date and time columns in that order,
                        // followed by the precise column when the configuration enables it.
                        columns.Add(new CSVRecordColumn(startRecord, firstEntry));
                        columns.Add(new CSVDateColumn(recordsPerDay, firstEntry));
                        columns.Add(new CSVTimeColumn(recordsPerDay, firstEntry));

                        if (showPrecise)
                        {
                            columns.Add(new CSVPreciseColumn(preciseLabel, preciseCaption, recordsPerDay, firstEntry));
                        }
                        break;
                }
            }

            foreach (DataResultEntry entry in entries)
            {
                // Each entry's channel number, statistic type and import/export type are worked
                // out once and handed to whichever helper the quantity selects. Helpers that need
                // none of them simply don't receive them.
                int number = GetNumber(entry);
                DataEntryType mamType = GetMAMType(entry);
                DataEntryType ieType = GetIEType(entry);
                CSVColumn column;

                // Dispatch goes first on quantity, then, for voltage, current, watts and VA, on
                // qualifier. A quantity not listed throws, which stops column generation for the
                // whole result.
                switch (code.Quantity)
                {
                    case QUANTITY.VOLTAGE:
                    case QUANTITY.CURRENT:
                        // Voltage and current under HARMONICS go to the selector-driven helper and
                        // under DEMAND to the demand helper. Everything else goes to the plain
                        // AC/DC helper, which throws for any other qualifier.
                        if (code.Qualifier == QUALIFIER.HARMONICS)
                        {
                            column = GetColumnForHarmonic(number, mamType, entry, TheDetails);
                        }
                        else if (code.Qualifier == QUALIFIER.DEMAND)
                        {
                            column = GetColumnForDemand(number, mamType, ieType, entry, TheDetails);
                        }
                        else
                        {
                            column = GetColumnForVoltageOrCurrent(number, mamType, entry, TheDetails);
                        }
                        break;
                    case QUANTITY.TDD:
                        column = GetColumnForTDD(number, entry, TheDetails);
                        break;
                    case QUANTITY.IT:
                        column = GetColumnForIt(number, entry, TheDetails);
                        break;
                    case QUANTITY.TIF:
                        column = GetColumnForTIF(number, entry, TheDetails);
                        break;
                    case QUANTITY.WATTS:
                        // The watts branches are tried in the order DC, DEMAND, COST, with the
                        // plain watts helper taking every other qualifier.
                        if (code.Qualifier == QUALIFIER.DC)
                        {
                            column = GetColumnForWattsDC(number, entry, TheDetails);
                        }
                        else if (code.Qualifier == QUALIFIER.DEMAND)
                        {
                            column = GetColumnForDemand(number, mamType, ieType, entry, TheDetails);
                        }
                        else if (code.Qualifier == QUALIFIER.COST)
                        {
                            column = GetColumnForCost(number, ieType, entry, TheDetails);
                        }
                        else
                        {
                            column = GetColumnForWatts(number, ieType, entry, TheDetails);
                        }
                        break;
                    case QUANTITY.WATTS_CH4:
                        column = GetColumnForWattsCH4(ieType, entry, TheDetails);
                        break;
                    case QUANTITY.VA:
                        if (code.Qualifier == QUALIFIER.DEMAND)
                        {
                            column = GetColumnForDemand(number, mamType, ieType, entry, TheDetails);
                        }
                        else
                        {
                            column = GetColumnForVA(number, entry, TheDetails);
                        }
                        break;
                    case QUANTITY.VA_CH4:
                        column = GetColumnForVACH4(entry, TheDetails);
                        break;
                    case QUANTITY.VAR:
                        column = GetColumnForVAR(number, ieType, entry, TheDetails);
                        break;
                    case QUANTITY.VAR_CH4:
                        column = GetColumnForVARCH4(ieType, entry, TheDetails);
                        break;
                    case QUANTITY.POWER_FACTOR:
                        column = GetColumnForPF(number, entry, TheDetails);
                        break;
                    case QUANTITY.PF_CH4:
                        column = GetColumnForPFCH4(entry, TheDetails);
                        break;
                    case QUANTITY.FREQUENCY:
                        column = GetColumnForFrequency(mamType, entry, TheDetails);
                        break;
                    case QUANTITY.PST:
                        column = GetColumnForPST(number, entry, TheDetails);
                        break;
                    case QUANTITY.PLT:
                        column = GetColumnForPLT(number, entry, TheDetails);
                        break;
                    case QUANTITY.THDV:
                    case QUANTITY.THDI:
                        column = GetColumnForTHD(number, mamType, entry, TheDetails);
                        break;
                    case QUANTITY.UNBAL_I:
                    case QUANTITY.UNBAL_V:
                        column = GetColumnForUnbalance(mamType, entry, TheDetails);
                        break;
                    case QUANTITY.VZERO:
                    case QUANTITY.VPOSITIVE:
                    case QUANTITY.VNEGATIVE:
                    case QUANTITY.IZERO:
                    case QUANTITY.IPOSITIVE:
                    case QUANTITY.INEGATIVE:
                        column = GetColumnForSequence(number, entry, TheDetails);
                        break;
                    case QUANTITY.LL_VOLTAGE:
                        column = GetColumnForVoltageLL(number, mamType, entry, TheDetails);
                        break;
                    case QUANTITY.VOLTAGE_VECTOR_ANGLE:
                    case QUANTITY.CURRENT_VECTOR_ANGLE:
                        column = GetColumnForSynchrophasor(number, entry, TheDetails);
                        break;
                    default:
                        string quantityError = string.Format("The quantity '{0}' is not supported.", code.Quantity);
                        throw new NotSupportedException(quantityError);
                }

                // Helpers return null for hidden channels, statistics or selections, and those
                // entries are skipped, so the array holds only the columns to be written.
                if (column != null)
                {
                    columns.Add(column);
                }
            }

            // Columns follow the order of the entries in the result, after any leading columns;
            // harmonic columns are reordered separately by SortColumnsForHarmonic.
            return columns.ToArray();
        }

        /// <summary>
        /// Sorts the given columns for harmonics.
        /// </summary>
        /// <param name="TheColumns">The columns to be sorted.</param>
        /// <returns>Returns the sorted columns for harmonics.</returns>
        public static CSVColumn[] SortColumnsForHarmonic(CSVColumn[] TheColumns)
        {
            CSVTrendHarmonicDataColumn.Comparer comparer = new CSVTrendHarmonicDataColumn.Comparer();
            // Everything before the first harmonic column is kept in its original order, and
            // everything from it onward is cast to CSVTrendHarmonicDataColumn. The cast throws
            // InvalidCastException if any non-harmonic column follows the first harmonic one. If
            // there is no harmonic column at all, Find returns null, the index is the column
            // count, Take keeps every column, and Skip leaves nothing for the cast.
            CSVColumn firstHarmonic = Array.Find(TheColumns, Column => Column is CSVTrendHarmonicDataColumn);
            int index = firstHarmonic != null ? Array.IndexOf(TheColumns, firstHarmonic) : TheColumns.Length;
            CSVColumn[] tdds = TheColumns.Take(index).ToArray();
            CSVTrendHarmonicDataColumn[] others = TheColumns.Skip(index).Cast<CSVTrendHarmonicDataColumn>().ToArray();
            // Only the harmonic tail is sorted. Array.Sort does not keep the relative order of
            // columns the comparer rates as equal.
            Array.Sort(others, comparer);
            // The untouched leading part comes first, then the sorted harmonic columns, so the
            // result has the same length as the input.
            CSVColumn[] columns = tdds.Concat(others).ToArray();
            return columns;
        }

        /// <summary>
        /// Gets the regions for the result.
        /// </summary>
        /// <param name="TheCode">The QuantityUUID.</param>
        /// <param name="TheDetails">The details of CSV.</param>
        /// <returns>Returns the column regions for result.</returns>
        public override CSVRegion GetRegionForOther(QuantityUUID TheCode, CSVDetails TheDetails)
        {
            // Whatever code and details are passed, a new default-constructed CSVRegion is
            // returned, so trend output adds no extra region.
            return new CSVRegion();
        }
    }
}
