/*
 * Builds the result pages of a PQS report from the user's trend, energy and instantaneous
 * selections. GetCodeGroups walks the trend data types in order and turns each one into quantity
 * codes: trend, channel-4 trend, energy, channel-4 energy, and instantaneous power and energy.
 * Codes of one group stay together. Add then walks each group, and GetABResults fetches results
 * through GetResult, which reads data from File, raises OnCheck and formats the data; results
 * whose chart comes out empty are dropped. Non-empty results are paired two per PQSResultPage, a
 * page never mixes groups, and progress is reported once per code against the total number of
 * codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PQProFramework.Data.Info;
using PdfSharp.Drawing;
using PowerView2.Controls.PQS;
using PowerView2.Constants;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Elements.PQS.Type;
using PowerView2.Helpers;
using PowerView2.Properties;

namespace PowerView2.Elements.PQS.Adder.Specific
{
    public class PQSResultsAdder : PQSAdder
    {
        #region Private Variables

        /// <summary>
        /// Maps a trend identifier to the energy quantity paired with it; identifiers not listed
        /// here get no energy chart.
        /// </summary>
        private static readonly Dictionary<string, CODE_SHORT_FORM> IDToEnergySF = new Dictionary<string, CODE_SHORT_FORM>
        {
            { "WATT", CODE_SHORT_FORM.WATTHOUR },
            { "VA", CODE_SHORT_FORM.VAHOUR },
            { "VAR", CODE_SHORT_FORM.VARHOUR }
        };
        /// <summary>
        /// Only "WATT" has instantaneous codes, in this order: power first, then energy.
        /// </summary>
        private static readonly Dictionary<string, CODE_SHORT_FORM[]> IDToInstantaneousSF = new Dictionary<string, CODE_SHORT_FORM[]>
        {
            { "WATT", new CODE_SHORT_FORM[] { CODE_SHORT_FORM.INSTPOWER, CODE_SHORT_FORM.INSTENERGY } }
        };
        /// <summary>
        /// Channel-4 counterpart of each energy short form, used only for PQPro files with at least
        /// four voltage channels.
        /// </summary>
        private static readonly Dictionary<CODE_SHORT_FORM, CODE_SHORT_FORM> EnergySFToEnergyCH4SF = new Dictionary<CODE_SHORT_FORM, CODE_SHORT_FORM>
        {
            { CODE_SHORT_FORM.WATTHOUR, CODE_SHORT_FORM.WATTHOUR4 },
            { CODE_SHORT_FORM.VAHOUR, CODE_SHORT_FORM.VAHOUR4 },
            { CODE_SHORT_FORM.VARHOUR, CODE_SHORT_FORM.VARHOUR4 }
        };
        /// <summary>
        /// Channel-4 counterpart of each instantaneous short form; every entry of
        /// IDToInstantaneousSF's arrays must be a key here, or the lookup in GetInstantaneousCodes
        /// throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<CODE_SHORT_FORM, CODE_SHORT_FORM> InstantaneousSFToInstantaneousCH4SF = new Dictionary<CODE_SHORT_FORM, CODE_SHORT_FORM>
        {
            { CODE_SHORT_FORM.INSTPOWER, CODE_SHORT_FORM.INSTPOWER4 },
            { CODE_SHORT_FORM.INSTENERGY, CODE_SHORT_FORM.INSTENERGY4 }
        };

        #endregion

        #region Constructor

        public PQSResultsAdder(FileBase TheFile, System.Windows.Forms.TabControl TheTabControl) :
            base(TheFile, TheTabControl)
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true when at least one data type has one of the given identifiers and is
        /// selected; the loop checks every type with no early exit, and an empty identifier list
        /// gives false.
        /// </summary>
        private bool IsSelected(PQSDataType[] TheDataTypes, params string[] TheIdentifiers)
        {
            HashSet<string> IdentifierHashSet = new HashSet<string>(TheIdentifiers);

            bool Selected = false;

            foreach (PQSDataType DataType in TheDataTypes)
            {
                if (IdentifierHashSet.Contains(DataType.Identifier) && DataType.Selected)
                    Selected = true;
            }

            return Selected;
        }

        /// <summary>
        /// Copies the data type's code and its Extra, which GetResult later reads back to pick the
        /// trend time range. For zero, positive and negative sequence identifiers the second
        /// qualifier comes from the matching sequence state, and for VHRMS and IHRMS from the
        /// voltage or current harmonic state; other identifiers leave SecondQualifier as the
        /// constructor set it.
        /// </summary>
        private QuantityUUID GetTrendCode(PQSDataType TheTrendDataType,
            PQSTrendSequenceHarmonicSelection TheTrendSequences, PQSTrendHarmonicSelection TheTrendHarmonics)
        {
            string Identifier = TheTrendDataType.Identifier;

            QuantityUUID Code = new QuantityUUID(TheTrendDataType.Code);
            Code.Additional = TheTrendDataType.Extra;

            if (Identifier == "VZERO" || Identifier == "IZERO")
            {
                PQSTrendHarmonicSelection.State State = TheTrendSequences.ZState;
                Code.SecondQualifier = State.Type.Qualifier;
            }
            if (Identifier == "VPOSITIVE" || Identifier == "IPOSITIVE")
            {
                PQSTrendHarmonicSelection.State State = TheTrendSequences.PState;
                Code.SecondQualifier = State.Type.Qualifier;
            }
            if (Identifier == "VNEGATIVE" || Identifier == "INEGATIVE")
            {
                PQSTrendHarmonicSelection.State State = TheTrendSequences.NState;
                Code.SecondQualifier = State.Type.Qualifier;
            }
            if (Identifier == "VHRMS")
            {
                PQSTrendHarmonicSelection.State State = TheTrendHarmonics.VState;
                Code.SecondQualifier = State.Type.Qualifier;
            }
            if (Identifier == "IHRMS")
            {
                PQSTrendHarmonicSelection.State State = TheTrendHarmonics.IState;
                Code.SecondQualifier = State.Type.Qualifier;
            }

            return Code;
        }

        /// <summary>
        /// Returns a channel-4 trend code only for PQPro files with at least four voltage channels
        /// and the identifiers WATT, VA, VAR and PF; otherwise it returns null.
        /// </summary>
        private QuantityUUID GetTrendCH4Code(PQSDataType TheTrendDataType)
        {
            FileType FileType = File.GetFileType();
            int NumVChan = File.GetNumVChan();

            string Identifier = TheTrendDataType.Identifier;
            string CH4Identifier;

            QuantityUUID CH4Code = null;

            if (FileType == FileType.PQPro && NumVChan >= 4)
            {
                if (Identifier == "WATT" || Identifier == "VA" || Identifier == "VAR" || Identifier == "PF")
                {
                    // For example "PF" becomes "PF4", and the code's display text is the resource
                    // string stored under that same key.
                    CH4Identifier = Identifier + "4";

                    CH4Code = new QuantityUUID(CH4Identifier);
                    CH4Code.Text = Resources.ResourceManager.GetString(CH4Identifier);
                    CH4Code.Additional = TheTrendDataType.Extra;
                }
            }

            return CH4Code;
        }

        /// <summary>
        /// Energy does not depend on the trend data type being selected: the trend identifier only
        /// picks the energy quantity, and a code is returned when an energy data type with that
        /// quantity exists and is selected. For example "VAR" maps to VARHOUR; if that energy type
        /// is selected the result is the VARHOUR code, and on a PQPro file with four or more
        /// voltage channels the out code is VARHOUR4. Otherwise both are null.
        /// </summary>
        private QuantityUUID GetEnergyCodes(PQSDataType TheTrendDataType,
            PQSDataType[] TheEnergyDataTypes, out QuantityUUID TheEnergyCH4Code)
        {
            FileType FileType = File.GetFileType();
            int NumVChan = File.GetNumVChan();

            string Identifier = TheTrendDataType.Identifier;

            QuantityUUID Code;

            CODE_SHORT_FORM EnergySF;
            QuantityUUID Result = null;
            PQSDataType EnergyType;

            TheEnergyCH4Code = null;

            if (IDToEnergySF.ContainsKey(Identifier))
            {
                EnergySF = IDToEnergySF[Identifier];
                Code = QuantityUUID.FromShortForm(TabType.TREND, EnergySF);

                // Matches by Quantity only; Array.Find returns null when no energy data type has
                // that quantity, which leaves the result null.
                EnergyType = Array.Find(TheEnergyDataTypes, (Value) => { return Value.Code.Quantity == Code.Quantity; });

                if (EnergyType != null && EnergyType.Selected)
                {
                    Result = Code;

                    // The channel-4 code is produced whatever the trace selection; GetCodeGroups
                    // keeps it only when channel 4 is selected.
                    if (FileType == FileType.PQPro && NumVChan >= 4)
                        TheEnergyCH4Code = QuantityUUID.FromShortForm(TabType.TREND, EnergySFToEnergyCH4SF[EnergySF]);
                }
            }

            return Result;
        }

        /// <summary>
        /// Instantaneous codes need wave data and at least one voltage and one current channel, and
        /// exist only for identifiers in IDToInstantaneousSF. Each short form is kept when its
        /// Power or Energy flag is set, and its channel-4 form follows right after it. A PQPro file
        /// with four voltage and four current channels and channel 4 selected therefore yields
        /// power, power 4, energy, energy 4. An empty array is returned when nothing applies.
        /// </summary>
        private QuantityUUID[] GetInstantaneousCodes(PQSDataType TheTrendDataType,
            PQSInstantaneousDetails TheInstantaneous, bool CH4Selected)
        {
            FileType FileType = File.GetFileType();
            bool HasWaveData = File.HasWaveData();
            int NumVChan = File.GetNumVChan();
            int NumIChan = File.GetNumIChan();

            string Identifier = TheTrendDataType.Identifier;

            QuantityUUID Code;
            bool Selected = false;

            List<QuantityUUID> Result = new List<QuantityUUID>();

            if (HasWaveData && NumVChan > 0 && NumIChan > 0 && IDToInstantaneousSF.ContainsKey(Identifier))
            {
                foreach (CODE_SHORT_FORM InstantaneousSF in IDToInstantaneousSF[Identifier])
                {
                    Code = QuantityUUID.FromShortForm(TabType.WAVEFORM, InstantaneousSF);
                    // Reset for each short form so a value from the previous pass does not carry
                    // over to a quantity the switch does not handle.
                    Selected = false;

                    switch (Code.Quantity)
                    {
                        case QUANTITY.INSTPOWER:
                            Selected = TheInstantaneous.Power;
                            break;
                        case QUANTITY.INSTENERGY:
                            Selected = TheInstantaneous.Energy;
                            break;
                    }

                    if (Selected)
                    {
                        Result.Add(Code);

                        if (CH4Selected && FileType == FileType.PQPro && NumVChan >= 4 && NumIChan >= 4)
                            Result.Add(QuantityUUID.FromShortForm(TabType.WAVEFORM,
                                InstantaneousSFToInstantaneousCH4SF[InstantaneousSF]));
                    }
                }
            }

            return Result.ToArray();
        }

        /// <summary>
        /// Walks the trend data types in order and starts a new list whenever the group identifier
        /// changes, so all codes of a group end up in one array. Within each data type the order is
        /// trend, trend channel 4, energy, energy channel 4, then instantaneous.
        /// </summary>
        private QuantityUUID[][] GetCodeGroups(PQSDetails TheDetails)
        {
            PQSLayoutDetails TheLayout = TheDetails.Layout;
            PQSTrendDetails TheTrend = TheDetails.Trend;
            PQSEnergyDetails TheEnergy = TheDetails.Energy;
            PQSInstantaneousDetails TheInstantaneous = TheDetails.Instantaneous;

            bool CH4Selected = TheLayout.Traces.Regular.CH4Selected;

            HashSet<int> GroupIdentifierHashSet = new HashSet<int>();
            // Starting from Int32.MinValue makes the first data type open a group, provided no
            // group identifier equals that value.
            int GroupIdentifierLast = Int32.MinValue;

            int GroupIdentifier;

            QuantityUUID TrendCode;
            QuantityUUID TrendCH4Code;
            QuantityUUID EnergyCode;
            QuantityUUID EnergyCH4Code;
            QuantityUUID[] InstantaneousCodes;

            List<QuantityUUID> Codes = null;

            List<List<QuantityUUID>> CodeGroups = new List<List<QuantityUUID>>();

            foreach (PQSDataType TrendDataType in TheTrend.DataTypes)
            {
                GroupIdentifier = TrendDataType.GroupIdentifier;

                if (GroupIdentifier != GroupIdentifierLast)
                {
                    // A group identifier that was seen before, but not on the previous type, means
                    // its types are split; for example identifiers 1, 1, 2, 1 throw on the last
                    // one.
                    if (!GroupIdentifierHashSet.Add(GroupIdentifier))
                        throw new ArgumentException("Data types of the same group must be adjacent to one another.");

                    Codes = new List<QuantityUUID>();
                    CodeGroups.Add(Codes);
                }

                // Trend codes need both the Trends layout switch and the data type's own
                // selection, while energy and instantaneous below rely on their layout switches
                // and their own selections.
                if (TheLayout.Trends && TrendDataType.Selected)
                {
                    TrendCode = GetTrendCode(TrendDataType, TheTrend.Sequences, TheTrend.Harmonics);

                    if (TrendCode != null)
                        Codes.Add(TrendCode);

                    if (CH4Selected)
                    {
                        TrendCH4Code = GetTrendCH4Code(TrendDataType);

                        if (TrendCH4Code != null)
                            Codes.Add(TrendCH4Code);
                    }
                }

                if (TheLayout.Energies)
                {
                    EnergyCode = GetEnergyCodes(TrendDataType, TheEnergy.DataTypes, out EnergyCH4Code);

                    if (EnergyCode != null)
                        Codes.Add(EnergyCode);

                    // The channel-4 energy code is kept only when channel-4 traces are selected,
                    // although GetEnergyCodes computes it whenever the file supports it.
                    if (CH4Selected && EnergyCH4Code != null)
                        Codes.Add(EnergyCH4Code);
                }

                if (TheLayout.Instantaneous)
                {
                    InstantaneousCodes = GetInstantaneousCodes(TrendDataType, TheInstantaneous, CH4Selected);

                    Codes.AddRange(InstantaneousCodes);
                }

                GroupIdentifierLast = GroupIdentifier;
            }

            // Groups that gathered no codes are removed, so Add and its progress total only see
            // groups with codes; the remaining groups keep their order.
            return (from Entry in CodeGroups
                    where Entry.Count > 0
                    select Entry.ToArray()).ToArray();
        }

        /// <summary>
        /// Dispatches on tab type and qualifier. Each path requests data from File with the Report
        /// callback, raises OnCheck once the data is in, then builds the DataResult through
        /// Formatter. Unsupported tab types, and waveform qualifiers other than POWER and ENERGY,
        /// throw NotSupportedException.
        /// </summary>
        private DataResult GetResult(QuantityUUID TheCode, PQSDetails TheDetails, Action<int> Report)
        {
            PQSLayoutDetails TheLayout = TheDetails.Layout;
            PQSTrendDetails TheTrend = TheDetails.Trend;
            PQSEnergyDetails TheEnergy = TheDetails.Energy;
            PQSInstantaneousDetails TheInstantaneous = TheDetails.Instantaneous;

            PQSTrendDetails.Extra TrendExtra;

            PQSSampleSelection Samples = TheInstantaneous.Samples;

            PQSTrendSequenceHarmonicSelection TrendSequences = TheTrend.Sequences;
            PQSTrendHarmonicSelection TrendHarmonics = TheTrend.Harmonics;
            PQSTrendHarmonicSelection.State TrendState = null;

            int StartRecord, Records;
            int ClosestHarmonicNumber;

            double[] ClosestHarmonicValues;

            int Cycles;

            HarmonicMode TheHarmonicMode;
            AggregationPeriod AggregationPeriod;

            DataRequestResult DataRequestResult;

            switch (TheCode.TabType)
            {
                case TabType.TREND:
                    TrendExtra = TheCode.Additional as PQSTrendDetails.Extra;
                    // The start record and record count come from the layout's default range
                    // combined with the Extra that GetTrendCode stored in Additional.
                    PQSTrendTimeControl.GetPreferredRange(TheLayout.GetDefaultRange(), TrendExtra, out StartRecord, out Records);

                    switch (TheCode.Qualifier)
                    {
                        case QUALIFIER.HARMONICS:
                            // The state chosen here follows the quantity, mirroring the choice
                            // GetTrendCode made from the identifier.
                            switch (TheCode.Quantity)
                            {
                                case QUANTITY.VZERO:
                                case QUANTITY.IZERO:
                                    TrendState = TrendSequences.ZState;
                                    break;
                                case QUANTITY.VPOSITIVE:
                                case QUANTITY.IPOSITIVE:
                                    TrendState = TrendSequences.PState;
                                    break;
                                case QUANTITY.VNEGATIVE:
                                case QUANTITY.INEGATIVE:
                                    TrendState = TrendSequences.NState;
                                    break;
                                case QUANTITY.VOLTAGE:
                                    TrendState = TrendHarmonics.VState;
                                    break;
                                case QUANTITY.CURRENT:
                                    TrendState = TrendHarmonics.IState;
                                    break;
                            }

                            ClosestHarmonicNumber = TrendState.Number;

                            // In All channel mode the harmonic number passed on is fixed at 5
                            // rather than the state's own Number.
                            if (TrendState.Mode == PQSTrendHarmonicSelection.ChannelMode.All)
                                ClosestHarmonicNumber = 5;

                            ClosestHarmonicValues = (from Entry in TrendState.Entries
                                                     select Entry.Value).ToArray();

                            Cycles = TrendState.Resolution.Cycles;

                            TheHarmonicMode = HarmonicMode.Normal;

                            // Without interharmonics the request uses Aggregation mode; with them
                            // it stays Normal.
                            if (!TrendState.Interharmonics)
                                TheHarmonicMode = HarmonicMode.Aggregation;

                            AggregationPeriod = TrendState.Period;

                            DataRequestResult = File.GetRMSHarmonicsData(TheCode,
                                ClosestHarmonicNumber, ClosestHarmonicValues,
                                StartRecord, Records, Cycles, TheHarmonicMode,
                                AggregationPeriod, true, null, TheTrend.I4Mode, null, Report);

                            this.OnCheck(EventArgs.Empty);

                            return Formatter.FormatTrendHarmonic(File, TheCode,
                                StartRecord, Records,
                                ClosestHarmonicValues, ClosestHarmonicNumber,
                                TheHarmonicMode, AggregationPeriod, TheTrend.I4Mode,
                                false, TheTrend.AutoZoomed,
                                DataRequestResult.Data.YData, DataRequestResult.RatedValue);
                        case QUALIFIER.ENERGY:
                            // Energy trends ignore the trend settings: they always use
                            // I4Mode.Default and pass true for auto-zoom, where the default branch
                            // passes TheTrend.AutoZoomed.
                            DataRequestResult = File.GetRMSData(TheCode, Records, StartRecord, true,
                                null, I4Mode.Default, false, null, Report);

                            this.OnCheck(EventArgs.Empty);

                            return Formatter.FormatTrend(File, TheCode,
                                StartRecord, Records, I4Mode.Default,
                                false, false, true,
                                DataRequestResult.Data.YData, DataRequestResult.RatedValue);
                        default:
                            RMSExtraInfo ExtraInfo = null;

                            // Only TDD gets extra info, carrying the rated current from
                            // preferences; every other quantity passes null.
                            if (TheCode.Quantity == QUANTITY.TDD)
                            {
                                ExtraInfo = new RMSExtraInfo()
                                {
                                    RatedI = Preferences.GetRatedI()
                                };
                            }

                            DataRequestResult = File.GetRMSData(TheCode, Records, StartRecord, true,
                                ExtraInfo, TheTrend.I4Mode, false, null, Report);

                            this.OnCheck(EventArgs.Empty);

                            return Formatter.FormatTrend(File, TheCode,
                                StartRecord, Records, TheTrend.I4Mode,
                                false, false, TheTrend.AutoZoomed,
                                DataRequestResult.Data.YData, DataRequestResult.RatedValue);
                    }
                case TabType.WAVEFORM:
                    switch (TheCode.Qualifier)
                    {
                        case QUALIFIER.POWER:
                        case QUALIFIER.ENERGY:
                            StartRecord = Samples.StartRecord;
                            // The sample range is inclusive at both ends, so StartRecord 10 and
                            // FinishRecord 14 give 5 records.
                            Records = Samples.FinishRecord - Samples.StartRecord + 1;

                            DataRequestResult = File.GetWaveData(
                                TheCode, StartRecord, Records, TheInstantaneous.I4Mode, (MyTab)null, Report);

                            this.OnCheck(EventArgs.Empty);

                            return Formatter.FormatWaveform(File, TheCode,
                                StartRecord, Records, Samples.StartRecordSample,
                                Samples.FinishRecordSample, TheInstantaneous.I4Mode, true,
                                DataRequestResult.Data.YData, DataRequestResult.RatedValue);
                        default:
                            throw new NotSupportedException(string.Format("Qualifier '{0}' is not supported.",
                                TheCode.Qualifier));
                    }
                default:
                    throw new NotSupportedException(string.Format("Tab type '{0}' is not supported.",
                        TheCode.TabType));
            }
        }

        /// <summary>
        /// Advances TheIndex until two charts are collected or the group ends; a result is kept
        /// only when a single-chart page reports it as not empty, and every code fetched counts
        /// toward progress even when it is skipped.
        /// </summary>
        private void GetABResults(QuantityUUID[] TheCodes, PQSDetails TheDetails,
            XImage TheLogo, ref int TheIndex, ref int TheCount, int TheTotal,
            out DataResult TheResultA, out DataResult TheResultB, Action<int> Report)
        {
            DataResult Result;

            PQSLayoutDetails TheLayout = TheDetails.Layout;
            PQSTitleDetails TheTitle = TheDetails.Title;
            PQSTrendDetails TheTrend = TheDetails.Trend;
            PQSEnergyDetails TheEnergy = TheDetails.Energy;
            PQSInstantaneousDetails TheInstantaneous = TheDetails.Instantaneous;

            bool IsAEmpty, IsBEmpty;

            List<DataResult> Results = new List<DataResult>();

            TheResultA = null;
            TheResultB = null;

            while (TheIndex < TheCodes.Length && Results.Count < 2)
            {
                // The no-op callback keeps per-request progress out of Report; progress is
                // reported once per code further down instead.
                Result = GetResult(TheCodes[TheIndex],
                    TheDetails, (int a) => { return; });
                TheIndex++;

                // This single-chart page is built only for its IsAEmpty flag; the page itself is
                // discarded, and the chart is built again on the page Add creates.
                PQSResultPage.Create(TheLogo,
                    TheTitle.Title, TheLayout.PageNumbers,
                    TheLayout.Traces, TheTrend.Sequences, TheTrend.Harmonics,
                    TheTrend.MinAvgMaxTable, TheTrend.MinMaxTimes,
                    TheEnergy.ImportExportTable, TheInstantaneous.PowerMinAvgMaxTable,
                    TheInstantaneous.PowerMinMaxTimes, TheInstantaneous.EnergyImportExportTable,
                    Result, null, out IsAEmpty, out IsBEmpty);

                if (!IsAEmpty)
                    Results.Add(Result);

                // Progress is reported before the increment, so the first code reports 0 of
                // TheTotal and the last reports TheTotal minus 1.
                ProgressHelper.ReportProgress(TheCount, TheTotal, Report);
                TheCount++;
            }

            if (Results.Count >= 1)
                TheResultA = Results[0];

            if (Results.Count >= 2)
                TheResultB = Results[1];
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Codes are consumed group by group, and each GetABResults call advances Index by at least
        /// one code, so the inner loop ends. A page holds up to two non-empty results from the same
        /// group, and a call that finds only empty charts adds no page. For example, a group of
        /// five codes whose second chart is empty gives one page with codes 1 and 3, then one with
        /// codes 4 and 5.
        /// </summary>
        public override void Add(PQSCreator TheCreator,
            PQSDetails TheDetails, XImage TheLogo, Action<int> Report)
        {
            PQSLayoutDetails TheLayout = TheDetails.Layout;
            PQSTitleDetails TheTitle = TheDetails.Title;
            PQSTrendDetails TheTrend = TheDetails.Trend;
            PQSEnergyDetails TheEnergy = TheDetails.Energy;
            PQSInstantaneousDetails TheInstantaneous = TheDetails.Instantaneous;

            QuantityUUID[][] CodeGroups = GetCodeGroups(TheDetails);

            int Index;

            DataResult ResultA, ResultB;

            PQSResultPage Page;

            bool IsAEmpty, IsBEmpty;

            int Count = 0;
            // Total counts every code in every group, which matches the single ReportProgress call
            // made for each fetched code.
            int Total = (from CodeGroup in CodeGroups
                         from Code in CodeGroup
                         select Code).Count();

            foreach (QuantityUUID[] CodeGroup in CodeGroups)
            {
                Index = 0;

                while (Index < CodeGroup.Length)
                {
                    GetABResults(CodeGroup, TheDetails, TheLogo,
                        ref Index, ref Count, Total, out ResultA, out ResultB, Report);

                    if (ResultA != null || ResultB != null)
                    {
                        // ResultB is null when the group ran out after one non-empty result, which
                        // gives a page with a single chart.
                        Page = PQSResultPage.Create(TheLogo,
                            TheTitle.Title, TheLayout.PageNumbers,
                            TheLayout.Traces, TheTrend.Sequences, TheTrend.Harmonics,
                            TheTrend.MinAvgMaxTable, TheTrend.MinMaxTimes,
                            TheEnergy.ImportExportTable, TheInstantaneous.PowerMinAvgMaxTable,
                            TheInstantaneous.PowerMinMaxTimes, TheInstantaneous.EnergyImportExportTable,
                            ResultA, ResultB, out IsAEmpty, out IsBEmpty);

                        TheCreator.Pages.Add(Page);
                    }
                }
            }
        }

        #endregion
    }
}
