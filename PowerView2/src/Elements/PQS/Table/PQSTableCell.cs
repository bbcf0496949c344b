/*
 * Represents a table cell as a text kind, an alignment and display text. The static factories turn
 * a data table entry's label, X value or Y value into cell text. Labels are left-aligned, times
 * centred, and numbers right-aligned with a unit appended.
 */
using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Table;
using PowerView2.Elements.PF;

using PQProFramework.Extensions;
using PQProFramework.Helpers;


namespace PowerView2.Elements.PQS.Table {

    public class PQSTableCell {

        public TextType Type { get; private set; }
        public TextAlignType AlignType { get; private set; }
        public string Text { get; private set; }

        public PQSTableCell(TextType TheType, TextAlignType TheAlignType, string TheText) {
            this.Type = TheType;
            this.AlignType = TheAlignType;
            this.Text = TheText;
        }

        public static PQSTableCell CreateLabel(PowerView2.Elements.Data.Table.DataTableEntry TheEntry) {
            return new PQSTableCell(TextType.Label, TextAlignType.Left, TheEntry.Label);
        }

        /// <summary>
        /// For waveform tabs, XValue is read as seconds after TheWaveformTime and shown with
        /// milliseconds. For all other tab types it is a day offset converted by TimeHelper and
        /// shown to whole seconds. Both are rounded to a multiple of TheMultipleInTicks. A waveform
        /// entry with a null TheWaveformTime throws InvalidOperationException.
        /// </summary>
        public static PQSTableCell CreateXValue(DataTableEntry TheEntry, System.DateTime? TheWaveformTime, long TheMultipleInTicks = 1) {
            System.DateTime Time;
            string Format;

            switch (TheEntry.Code.TabType) {

                case TabType.WAVEFORM:
                    Time = TheWaveformTime.Value.AddSecondsHighResolution(TheEntry.XValue);
                    Time = Time.RoundToTicks(TheMultipleInTicks);
                    Format = "yyyy/MM/dd HH:mm:ss.fff";
                    break;

                default:
                    Time = TimeHelper.FromDaysOffset(TheEntry.XValue);
                    Time = Time.RoundToTicks(TheMultipleInTicks);
                    Format = "yyyy/MM/dd HH:mm:ss";
                    break;

            }

            return new PQSTableCell(TextType.Value, TextAlignType.Center, Time.ToString(Format));
        }

        public static PQSTableCell CreateYValue(PowerView2.Elements.Data.Table.DataTableEntry TheEntry) {
            QuantityUUID Code = TheEntry.Code;

            string Precision;
            switch (Code.Quantity) {

                case QUANTITY.FREQUENCY:
                case QUANTITY.POWER_FREQUENCY:
                    // Frequency quantities always get the format "0.000", ignoring the entry's own
                    // precision.
                    Precision = "0." + new string('0', 3);
                    break;

                default:
                    Precision = TheEntry.Precision;
                    break;

            }
            // Counts the characters after the '.'; for "0.000" this gives 5 - (1 + 1) = 3. Without
            // a '.', IndexOf returns -1, so Point equals the whole length; for example, "0" gives
            // 1.
            int Point = Precision.Length - (Precision.IndexOf('.') + 1);

            float Value;
            string Unit;
            switch (Code.Quantity) {

                case QUANTITY.POWER_FACTOR:
                case QUANTITY.PF_CH4:
                    // Power factors are rounded to the display precision before PFHandler
                    // chooses the value and unit, so both are derived from the same rounded
                    // number.
                    float RoundedYValue = (float)System.Math.Round(TheEntry.YValue, Point);
                    Value = PFHandler.GetValue(RoundedYValue);
                    Unit = PFHandler.GetUnit(RoundedYValue);
                    break;

                default:
                    Value = TheEntry.YValue;
                    Unit = TheEntry.Unit;
                    break;

            }

            // Precision is used as a .NET custom numeric format string, followed by a space and
            // the unit.
            return new PQSTableCell(TextType.Value, TextAlignType.Right, Value.ToString(Precision) + " " + Unit);
        }

        /// <summary>
        /// Limit values take the entry's precision, value and unit as they are, with none of the
        /// frequency or power-factor handling of CreateYValue.
        /// </summary>
        public static PQSTableCell CreateLimitYValue(PowerView2.Elements.Data.Table.DataTableEntry TheEntry) {
            string Precision = TheEntry.Precision;
            float Value = TheEntry.YValue;
            string Unit = TheEntry.Unit;

            return new PQSTableCell(TextType.Value, TextAlignType.Right, Value.ToString(Precision) + " " + Unit);
        }

        public enum TextAlignType {
            None,
            Left,
            Center,
            Right
        }

        public enum TextType {
            None,
            Label,
            Value
        }
    }

}
