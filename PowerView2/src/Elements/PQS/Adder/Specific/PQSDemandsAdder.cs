/*
 * Builds the demand and cost pages of a PQS report from the data types selected in the demand
 * details. Add turns the selected types into codes and walks them with one shared index; each
 * code's qualifier sends it to the demand or the cost adder, and its second qualifier picks
 * interval, daily or weekly pages. The result helpers fetch trend data through
 * File.GetRMSCostingData and format it with Formatter. They then build a probe page to decide
 * whether to keep a code's result or move on to the next code. The index and the progress count
 * are passed by ref through every layer, and each code a helper consumes advances both by one.
 */
using PdfSharp.Drawing;
using PowerView2.Controls.PQS;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.Pair;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Page;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.Elements.PQS.Type;
using PowerView2.Forms.PQS;
using PowerView2.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PowerView2.Elements.PQS.Adder.Specific {
    /// <summary>
    /// A PQSAdder driven through Add; the private helpers share no state except the DemandForm
    /// field and pass the current code index and progress count by ref instead.
    /// </summary>
    public class PQSDemandsAdder : PQSAdder {
        /// <summary>
        /// Read for the interval of every data request and handed to each page's Create.
        /// </summary>
        private DemandForm DemandForm;

        public PQSDemandsAdder(FileBase TheFile, TabControl TheTabControl, DemandForm TheDemandForm)
            : base(TheFile, TheTabControl) {
            this.DemandForm = TheDemandForm;
        }

        /// <summary>
        /// Makes one code per selected data type, in the order of Demand.DataTypes, so the index
        /// Add walks follows that order; unselected types are skipped, and an empty result makes
        /// Add add nothing.
        /// </summary>
        private QuantityUUID[] GetCodes(PQSDetails TheDetails) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSDemandDetails Demand = TheDetails.Demand;
            QuantityUUID Code;
            List<QuantityUUID> Codes = new List<QuantityUUID>();

            foreach (PQSDataType DataType in Demand.DataTypes) {
                if (DataType.Selected) {
                    Code = new QuantityUUID(DataType.Code);
                    // Extra travels with the code; GetCostResults later casts it to
                    // PQSDemandDetails.Extra to read ShowCost.
                    Code.Additional = DataType.Extra;
                    Codes.Add(Code);
                }
            }

            return Codes.ToArray();
        }

        /// <summary>
        /// Maps a cost code's quantity to the short form of its matching demand quantity, whose
        /// text labels the demand graph built in GetCostResults. Only four quantities are mapped;
        /// any other quantity makes the indexer throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<QUANTITY, CODE_SHORT_FORM> QToSF =
            new Dictionary<QUANTITY, CODE_SHORT_FORM>() {
                { QUANTITY.WATTS, CODE_SHORT_FORM.WATTD },
                { QUANTITY.VA, CODE_SHORT_FORM.VAD },
                { QUANTITY.VOLTAGE, CODE_SHORT_FORM.VD },
                { QUANTITY.CURRENT, CODE_SHORT_FORM.ID }
            };

        /// <summary>
        /// Fetches and formats the trend demand data for one non-cost code over the layout's
        /// preferred range, returning the formatted result plus the daily and weekly ranges
        /// Formatter derives for it.
        /// </summary>
        private DataResult GetDemandResult(QuantityUUID TheCode, PQSDetails TheDetails, out MinMaxPair<int>[] TheDailyRanges, out MinMaxPair<int>[] TheWeeklyRanges, Action<int> Report) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSDemandDetails Demand = TheDetails.Demand;
            QuantityUUID DemandCode;
            int StartTime;
            int EndTime;
            // Read from the form on each call rather than once per report.
            int Interval = DemandForm.getInterval();

            // Cost codes belong to GetCostResults; the demand loops below pass each following code
            // here without checking its qualifier, so a cost code among them ends the report with
            // this exception.
            if (TheCode.Qualifier == QUALIFIER.COST) {
                throw new ArgumentException("The qualifier is incorrect.");
            }

            // The second qualifier is set on a new code, so TheCode's own INTERVAL, DAILY or
            // WEEKLY value, which the callers switch on, is not assigned here.
            DemandCode = new QuantityUUID(TheCode);
            DemandCode.SecondQualifier = SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION;

            // Only trend tabs are handled; any other tab type throws NotSupportedException before
            // any data is fetched.
            switch (TheCode.TabType) {
                case TabType.TREND:
                    // Turns the layout's default range into start and end times, which the fetch
                    // below takes in end, start order.
                    PQSTrendTimeControl.GetPreferredRange(Layout.GetDefaultRange(), null, out StartTime, out EndTime);
                    DataRequestResult DemandRequestResult = File.GetRMSCostingData(DemandCode, EndTime, StartTime, Interval, null, Demand.I4Mode, false, null, Report);
                    // OnCheck runs after each fetch and before formatting.
                    OnCheck(EventArgs.Empty);
                    // Formatting uses INTERVAL as the second qualifier whatever page kind is
                    // wanted, and fills both range arrays; the callers choose the daily or the
                    // weekly ones to split pages by.
                    return Formatter.FormatTrendDemand(File, DemandCode, SECOND_QUALIFIER.INTERVAL, StartTime, EndTime,
                        Interval, DemandRequestResult.NumRecords,
                        Demand.I4Mode, false, Demand.AutoZoomed,
                        DemandRequestResult.Data.YData, DemandRequestResult.RatedValue,
                        out TheDailyRanges, out TheWeeklyRanges, null);
                default:
                    throw new NotSupportedException(string.Format("The tab type '{0}' is not supported.", TheCode.TabType));
            }
        }

        /// <summary>
        /// Tries codes from TheIndex on until one yields a result that a probe interval graph page
        /// reports as not added, or the codes run out; the probe page is dropped and AddDemandPages
        /// builds the real pages. Example: with codes A, B, C and TheIndex 0, if A's probe reports
        /// added and B's does not, B's result is returned, TheIndex ends at 2 and TheCount has
        /// grown by 2.
        /// </summary>
        private void GetDemandIntervalResult(QuantityUUID[] TheCodes, PQSDetails TheDetails, XImage TheLogo, ref int TheIndex, ref int TheCount, int TheTotal, out DataResult TheResult, out MinMaxPair<int>[] TheDailyRanges, Action<int> Report) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            DataResult DemandResult;
            MinMaxPair<int>[] ThePreferedDailyRanges = null;
            MinMaxPair<int>[] ThePreferedWeeklyRanges = null;
            bool IsAdded;
            List<DataResult> Results = new List<DataResult>();

            TheResult = null;

            // Results.Count < 1 stops the loop at the first kept result, so each call returns at
            // most one code's result.
            while (TheIndex < TheCodes.Length && Results.Count < 1) {
                // A no-op reporter keeps the fetch from reporting its own progress; progress is
                // reported once per code below instead.
                DemandResult = GetDemandResult(TheCodes[TheIndex], TheDetails, out ThePreferedDailyRanges, out ThePreferedWeeklyRanges, (int A) => { });
                ++TheIndex;
                // Only the first daily range is probed, so an empty range array would throw
                // IndexOutOfRangeException here.
                PQSDemandIntervalGraphsPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces, DemandResult,
                    ThePreferedDailyRanges[0], out IsAdded);

                if (!IsAdded) {
                    Results.Add(DemandResult);
                }

                // The count is reported before it is incremented, so with three codes the reports
                // carry 0, 1 and 2 against a total of 3.
                ProgressHelper.ReportProgress(TheCount, TheTotal, Report);
                ++TheCount;
            }

            if (Results.Count >= 1) {
                TheResult = Results[0];
            }

            // These are the ranges of the last code tried, which is the kept code whenever
            // TheResult is set.
            TheDailyRanges = ThePreferedDailyRanges;
        }

        /// <summary>
        /// Same selection as GetDemandIntervalResult, but the probe is a daily page built with the
        /// Graph and Table flags and the first daily range.
        /// </summary>
        private void GetDemandDailyResult(QuantityUUID[] TheCodes, PQSDetails TheDetails, XImage TheLogo, ref int TheIndex, ref int TheCount, int TheTotal, out DataResult TheResult, out MinMaxPair<int>[] TheDailyRanges, Action<int> Report) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            PQSDemandDetails Demand = TheDetails.Demand;
            DataResult DemandResult;
            MinMaxPair<int>[] ThePreferedDailyRanges = null;
            MinMaxPair<int>[] ThePreferedWeeklyRanges = null;
            bool IsAdded;
            List<DataResult> Results = new List<DataResult>();

            TheResult = null;

            while (TheIndex < TheCodes.Length && Results.Count < 1) {
                DemandResult = GetDemandResult(TheCodes[TheIndex], TheDetails, out ThePreferedDailyRanges, out ThePreferedWeeklyRanges, (int A) => { });
                ++TheIndex;
                // The page created here is discarded; only IsAdded decides whether the result is
                // kept.
                PQSDemandDailyPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                    Demand.Graph, Demand.Table,
                    DemandResult, ThePreferedDailyRanges[0], out IsAdded);

                if (!IsAdded) {
                    Results.Add(DemandResult);
                }

                ProgressHelper.ReportProgress(TheCount, TheTotal, Report);
                ++TheCount;
            }

            if (Results.Count >= 1) {
                TheResult = Results[0];
            }

            // As in the interval case, these belong to the code the loop stopped on.
            TheDailyRanges = ThePreferedDailyRanges;
        }

        /// <summary>
        /// Same selection again, probing a weekly page with the first weekly range; the daily
        /// ranges it receives are dropped.
        /// </summary>
        private void GetDemandWeeklyResult(QuantityUUID[] TheCodes, PQSDetails TheDetails, XImage TheLogo, ref int TheIndex, ref int TheCount, int TheTotal, out DataResult TheResult, out MinMaxPair<int>[] TheWeeklyRanges, Action<int> Report) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            PQSDemandDetails Demand = TheDetails.Demand;
            DataResult DemandResult;
            MinMaxPair<int>[] ThePreferedDailyRanges = null;
            MinMaxPair<int>[] ThePreferedWeeklyRanges = null;
            bool IsAdded;
            List<DataResult> Results = new List<DataResult>();

            TheResult = null;

            while (TheIndex < TheCodes.Length && Results.Count < 1) {
                DemandResult = GetDemandResult(TheCodes[TheIndex], TheDetails, out ThePreferedDailyRanges, out ThePreferedWeeklyRanges, (int A) => { });
                ++TheIndex;
                // Needs at least one weekly range, or indexing [0] throws
                // IndexOutOfRangeException.
                PQSDemandWeeklyPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                    Demand.Graph, Demand.Table,
                    DemandResult, ThePreferedWeeklyRanges[0], out IsAdded);

                if (!IsAdded) {
                    Results.Add(DemandResult);
                }

                ProgressHelper.ReportProgress(TheCount, TheTotal, Report);

                ++TheCount;
            }

            if (Results.Count >= 1) {
                TheResult = Results[0];
            }

            // Weekly ranges of the last code tried; AddDemandPages makes one weekly page per
            // range.
            TheWeeklyRanges = ThePreferedWeeklyRanges;
        }

        /// <summary>
        /// For one cost code, fetches two trend series over the preferred range: cost data,
        /// formatted as the table result with daily ranges with hours, and the matching demand
        /// data, formatted as the graph result and labelled with the corresponding quantity's text.
        /// It also reads ShowCost from the code's Extra.
        /// </summary>
        private void GetCostResults(QuantityUUID TheCode, PQSDetails TheDetails, out bool WantToShowCost, out MinMaxPair<int>[] TheDailyRangesWithHours, out DataResult TheResultForTable, out DataResult TheResultForGraph, Action<int> Report) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSDemandDetails Demand = TheDetails.Demand;
            QuantityUUID CostCode;
            QuantityUUID DemandCode;
            int StartTime;
            int EndTime;
            int Interval = DemandForm.getInterval();
            ReportCostingExtraInfo RC = new ReportCostingExtraInfo();
            QuantityUUID CorrespondingQuantity;

            // Only cost codes are accepted; like the demand loops, the cost loops pass following
            // codes here without checking them.
            if (TheCode.Qualifier != QUALIFIER.COST) {
                throw new ArgumentException("The qualifier is incorrect.");
            }

            // CostCode keeps the cost qualifier, DemandCode switches to DEMAND, and both request
            // one value per integration.
            CostCode = new QuantityUUID(TheCode);
            CostCode.SecondQualifier = SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION;
            DemandCode = new QuantityUUID(TheCode);
            DemandCode.Qualifier = QUALIFIER.DEMAND;
            DemandCode.SecondQualifier = SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION;
            // Built from the tab type and the quantity mapped through QToSF; its Text becomes the
            // label passed to FormatTrendDemand.
            CorrespondingQuantity = QuantityUUID.FromShortForm(TheCode.TabType, QToSF[TheCode.Quantity]);
            CorrespondingQuantity.SecondQualifier = SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION;

            switch (TheCode.TabType) {
                case TabType.TREND:
                    PQSTrendTimeControl.GetPreferredRange(Layout.GetDefaultRange(), null, out StartTime, out EndTime);
                    // Additional was set from the data type's Extra in GetCodes; a null value or
                    // another type fails at this cast or the next line.
                    PQSDemandDetails.Extra Extra = (PQSDemandDetails.Extra)TheCode.Additional;
                    WantToShowCost = Extra.ShowCost;
                    // RC goes only with the cost request; the Report given here reaches this
                    // fetch, though the loops calling this method pass a no-op.
                    DataRequestResult CostRequestResult = File.GetRMSCostingData(CostCode, EndTime, StartTime, Interval, RC, Demand.I4Mode, false, null, Report);
                    OnCheck(EventArgs.Empty);
                    // The table formatting gets the code's own second qualifier (INTERVAL, DAILY
                    // or WEEKLY as switched on by the caller), while the demand graph below is
                    // formatted with INTERVAL.
                    TheResultForTable = Formatter.FormatTrendCost(File, DemandForm,
                        CostCode, TheCode.SecondQualifier, StartTime, EndTime, Interval, CostRequestResult.NumRecords,
                        Demand.I4Mode, false, true, Demand.AutoZoomed,
                        CostRequestResult.Data.YData, CostRequestResult.RatedValue,
                        out TheDailyRangesWithHours);
                    // A second request over the same span and interval, without RC, supplies the
                    // graph data.
                    DataRequestResult DemandRequestResult = File.GetRMSCostingData(DemandCode, EndTime, StartTime, Interval, null, Demand.I4Mode, false, null, Report);
                    OnCheck(EventArgs.Empty);
                    // The daily and weekly ranges from this formatting are declared inline and not
                    // used.
                    TheResultForGraph = Formatter.FormatTrendDemand(File, DemandCode, SECOND_QUALIFIER.INTERVAL, StartTime, EndTime,
                        Interval, DemandRequestResult.NumRecords,
                        Demand.I4Mode, false, Demand.AutoZoomed,
                        DemandRequestResult.Data.YData, DemandRequestResult.RatedValue,
                        out MinMaxPair<int>[] TheDailyRanges, out MinMaxPair<int>[] TheWeeklyRanges,
                        CorrespondingQuantity.Text);
                    break;
                default:
                    throw new NotSupportedException(string.Format("The tab type '{0}' is not supported.", TheCode.TabType));
            }
        }

        /// <summary>
        /// Same first-kept-code loop as the demand helpers, but for cost codes: the probe is an
        /// hourly cost graph page built from the graph result, and the kept table and graph results
        /// are returned with the daily ranges with hours and ShowCost of the last code tried.
        /// </summary>
        private void GetCostHourlyResult(QuantityUUID[] TheCodes, PQSDetails TheDetails, XImage TheLogo,
        ref int TheIndex, ref int TheCount, int TheTotal,
        out DataResult TheResultForTable, out DataResult TheResultForGraph,
        out MinMaxPair<int>[] TheDailyRangesWithHours, out bool WantToShowCost, Action<int> Report) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            DataResult TableResult, GraphResult;
            MinMaxPair<int>[] ThePreferedDailyRanges = null;
            // Stays false only if the loop never runs; the callers read TheCodes[TheIndex] first,
            // so at least one code is tried.
            bool ShowCost = false;
            bool IsAdded;
            List<DataResult> TableResults = new List<DataResult>();
            List<DataResult> GraphResults = new List<DataResult>();

            TheResultForTable = null;
            TheResultForGraph = null;

            while (TheIndex < TheCodes.Length && TableResults.Count < 1) {
                GetCostResults(TheCodes[TheIndex], TheDetails, out ShowCost, out ThePreferedDailyRanges, out TableResult, out GraphResult, (int A) => { });
                ++TheIndex;
                PQSCostHourlyGraphPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                    GraphResult, out IsAdded);

                // Table and graph results are added together, so both lists hold the same count
                // and both outputs are set or both stay null.
                if (!IsAdded) {
                    TableResults.Add(TableResult);
                    GraphResults.Add(GraphResult);
                }

                ProgressHelper.ReportProgress(TheCount, TheTotal, Report);

                ++TheCount;
            }

            if (TableResults.Count >= 1) {
                TheResultForTable = TableResults[0];
            }

            if (GraphResults.Count >= 1) {
                TheResultForGraph = GraphResults[0];
            }

            TheDailyRangesWithHours = ThePreferedDailyRanges;
            WantToShowCost = ShowCost;
        }

        /// <summary>
        /// Cost loop with a daily cost graph page as the probe; the daily ranges from
        /// GetCostResults are not passed out, as the daily table pages are built without a range.
        /// </summary>
        private void GetCostDailyResult(QuantityUUID[] TheCodes, PQSDetails TheDetails, XImage TheLogo,
        ref int TheIndex, ref int TheCount, int TheTotal,
        out DataResult TheResultForTable, out DataResult TheResultForGraph,
        out bool WantToShowCost, Action<int> Report) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            DataResult TableResult, GraphResult;
            MinMaxPair<int>[] ThePreferedDailyRanges = null;
            bool ShowCost = false;
            bool IsAdded;
            List<DataResult> TableResults = new List<DataResult>();
            List<DataResult> GraphResults = new List<DataResult>();

            TheResultForTable = null;
            TheResultForGraph = null;

            while (TheIndex < TheCodes.Length && TableResults.Count < 1) {
                GetCostResults(TheCodes[TheIndex], TheDetails, out ShowCost, out ThePreferedDailyRanges, out TableResult, out GraphResult, (int A) => { });
                ++TheIndex;
                PQSCostDailyGraphPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                    GraphResult, out IsAdded);

                if (!IsAdded) {
                    TableResults.Add(TableResult);
                    GraphResults.Add(GraphResult);
                }

                ProgressHelper.ReportProgress(TheCount, TheTotal, Report);

                ++TheCount;
            }

            if (TableResults.Count >= 1) {
                TheResultForTable = TableResults[0];
            }

            if (GraphResults.Count >= 1) {
                TheResultForGraph = GraphResults[0];
            }

            WantToShowCost = ShowCost;
        }

        /// <summary>
        /// Same as the daily cost loop, with a weekly cost graph page as the probe.
        /// </summary>
        private void GetCostWeeklyResult(QuantityUUID[] TheCodes, PQSDetails TheDetails, XImage TheLogo,
        ref int TheIndex, ref int TheCount, int TheTotal,
        out DataResult TheResultForTable, out DataResult TheResultForGraph,
        out bool WantToShowCost, Action<int> Report) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            DataResult TableResult, GraphResult;
            MinMaxPair<int>[] ThePreferedDailyRanges = null;
            bool ShowCost = false;
            bool IsAdded;
            List<DataResult> TableResults = new List<DataResult>();
            List<DataResult> GraphResults = new List<DataResult>();

            TheResultForTable = null;
            TheResultForGraph = null;

            while (TheIndex < TheCodes.Length && TableResults.Count < 1) {
                GetCostResults(TheCodes[TheIndex], TheDetails, out ShowCost, out ThePreferedDailyRanges, out TableResult, out GraphResult, (int A) => { });
                ++TheIndex;
                PQSCostWeeklyGraphPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                    GraphResult, out IsAdded);

                if (!IsAdded) {
                    TableResults.Add(TableResult);
                    GraphResults.Add(GraphResult);
                }

                ProgressHelper.ReportProgress(TheCount, TheTotal, Report);

                ++TheCount;
            }

            if (TableResults.Count >= 1) {
                TheResultForTable = TableResults[0];
            }

            if (GraphResults.Count >= 1) {
                TheResultForGraph = GraphResults[0];
            }

            WantToShowCost = ShowCost;
        }

        /// <summary>
        /// Chooses the page kind by the second qualifier of the code at TheIndex, then uses one
        /// code's result. Any other second qualifier adds nothing and leaves TheIndex unchanged.
        /// </summary>
        private void AddDemandPages(QuantityUUID[] TheCodes, PQSCreator TheCreator, PQSDetails TheDetails, XImage TheLogo, ref int TheIndex, ref int TheCount, int TheTotal, Action<int> Report) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            PQSDemandDetails Demand = TheDetails.Demand;
            DataResult DemandResult;
            MinMaxPair<int>[] ThePreferedDailyRanges;
            MinMaxPair<int>[] ThePreferedWeeklyRanges;
            PQSDemandIntervalGraphsPage DemandIntervalGraphsPage;
            PQSDemandIntervalTablePage[] Pages;
            PQSDemandDailyPage PQSDemandDailyPage;
            PQSDemandWeeklyPage PQSDemandWeeklyPage;
            bool IsAdded;

            // Throws IndexOutOfRangeException if TheIndex is past the end; Add's loop condition
            // keeps it in range.
            switch (TheCodes[TheIndex].SecondQualifier) {
                case SECOND_QUALIFIER.INTERVAL:
                    GetDemandIntervalResult(TheCodes, TheDetails, TheLogo, ref TheIndex, ref TheCount, TheTotal, out DemandResult, out ThePreferedDailyRanges, Report);

                    // A null result means every code tried was reported as added by its probe;
                    // TheIndex has still moved past them, so they yield no pages.
                    if (DemandResult != null) {
                        // One graph page and one set of table pages per daily range, as the flags
                        // allow; two daily ranges with both flags set give two graph pages, each
                        // followed by that range's table pages.
                        foreach (MinMaxPair<int> ThePreferedDailyRange in ThePreferedDailyRanges) {
                            if (Demand.Graph) {
                                DemandIntervalGraphsPage = PQSDemandIntervalGraphsPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                                    DemandResult, ThePreferedDailyRange, out IsAdded);
                                // The page is added whatever IsAdded reports here.
                                TheCreator.Pages.Add(DemandIntervalGraphsPage);
                            }
                            if (Demand.Table) {
                                Pages = PQSDemandIntervalTablePage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                                    DemandResult, ThePreferedDailyRange);
                                TheCreator.Pages.AddRange(Pages);
                            }
                        }
                        break;
                    }
                    break;
                case SECOND_QUALIFIER.DAILY:
                    GetDemandDailyResult(TheCodes, TheDetails, TheLogo, ref TheIndex, ref TheCount, TheTotal, out DemandResult, out ThePreferedDailyRanges, Report);

                    if (DemandResult != null) {
                        foreach (MinMaxPair<int> ThePreferedDailyRange in ThePreferedDailyRanges) {
                            // One daily page per daily range, with the Graph and Table flags
                            // passed through.
                            PQSDemandDailyPage = PQSDemandDailyPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                                Demand.Graph, Demand.Table,
                                DemandResult, ThePreferedDailyRange, out IsAdded);
                            TheCreator.Pages.Add(PQSDemandDailyPage);
                        }
                        break;
                    }
                    break;
                case SECOND_QUALIFIER.WEEKLY:
                    GetDemandWeeklyResult(TheCodes, TheDetails, TheLogo, ref TheIndex, ref TheCount, TheTotal, out DemandResult, out ThePreferedWeeklyRanges, Report);

                    if (DemandResult != null) {
                        // One weekly page per weekly range.
                        foreach (MinMaxPair<int> ThePreferedWeeklyRange in ThePreferedWeeklyRanges) {
                            PQSDemandWeeklyPage = PQSDemandWeeklyPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                                Demand.Graph, Demand.Table,
                                DemandResult, ThePreferedWeeklyRange, out IsAdded);
                            TheCreator.Pages.Add(PQSDemandWeeklyPage);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Cost counterpart of AddDemandPages: the code at TheIndex picks hourly, daily or weekly
        /// cost pages, the matching helper consumes codes up to the first kept one, and the kept
        /// results become a graph page and table pages as the Graph and Table flags allow. Any
        /// other second qualifier adds nothing and leaves TheIndex unchanged.
        /// </summary>
        private void AddCostPages(QuantityUUID[] TheCodes, PQSCreator TheCreator, PQSDetails TheDetails, XImage TheLogo, ref int TheIndex, ref int TheCount, int TheTotal, Action<int> Report) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            PQSDemandDetails Demand = TheDetails.Demand;
            DataResult ResultForTable, ResultForGraph;
            MinMaxPair<int>[] DailyRanges;
            bool WantToShowCost;
            PQSCostHourlyGraphPage PQSCostHourlyGraphPage;
            PQSCostHourlyTablePage[] CostHourlyTablePages;
            PQSCostDailyGraphPage PQSCostDailyGraphPage;
            PQSCostDailyTablePage[] CostDailyTablePages;
            PQSCostWeeklyGraphPage PQSCostWeeklyGraphPage;
            PQSCostWeeklyTablePage[] CostWeeklyTablePages;
            bool IsAdded;

            switch (TheCodes[TheIndex].SecondQualifier) {
                case SECOND_QUALIFIER.INTERVAL:
                    GetCostHourlyResult(TheCodes, TheDetails, TheLogo, ref TheIndex, ref TheCount, TheTotal, out ResultForTable, out ResultForGraph, out DailyRanges, out WantToShowCost, Report);

                    // The helper sets both results together, so this holds exactly when a code was
                    // kept.
                    if (ResultForTable != null || ResultForGraph != null) {
                        if (Demand.Graph) {
                            // One hourly graph page covers the whole graph result, unlike the
                            // demand interval case with one graph page per daily range.
                            PQSCostHourlyGraphPage = PQSCostHourlyGraphPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                                ResultForGraph, out IsAdded);
                            TheCreator.Pages.Add(PQSCostHourlyGraphPage);
                        }
                        if (Demand.Table) {
                            // Table pages are split by the daily ranges with hours from the cost
                            // formatting; three ranges give three Create calls, each adding its
                            // whole page array.
                            foreach (MinMaxPair<int> ThePreferedDailyRange in DailyRanges) {
                                CostHourlyTablePages = PQSCostHourlyTablePage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                                    ResultForTable, ThePreferedDailyRange, WantToShowCost);
                                TheCreator.Pages.AddRange(CostHourlyTablePages);
                            }
                        }
                        break;
                    }
                    break;
                case SECOND_QUALIFIER.DAILY:
                    GetCostDailyResult(TheCodes, TheDetails, TheLogo, ref TheIndex, ref TheCount, TheTotal, out ResultForTable, out ResultForGraph, out WantToShowCost, Report);

                    if (ResultForTable != null || ResultForGraph != null) {
                        if (Demand.Graph) {
                            PQSCostDailyGraphPage = PQSCostDailyGraphPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces, ResultForGraph, out IsAdded);
                            TheCreator.Pages.Add(PQSCostDailyGraphPage);
                        }
                        if (Demand.Table) {
                            // Daily cost tables are created once from the whole table result, with
                            // no range split.
                            CostDailyTablePages = PQSCostDailyTablePage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                                ResultForTable, WantToShowCost);
                            TheCreator.Pages.AddRange(CostDailyTablePages);
                        }
                        break;
                    }
                    break;

                case SECOND_QUALIFIER.WEEKLY:
                    GetCostWeeklyResult(TheCodes, TheDetails, TheLogo, ref TheIndex, ref TheCount, TheTotal, out ResultForTable, out ResultForGraph, out WantToShowCost, Report);

                    if (ResultForTable != null || ResultForGraph != null) {
                        if (Demand.Graph) {
                            PQSCostWeeklyGraphPage = PQSCostWeeklyGraphPage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces, ResultForGraph, out IsAdded);
                            TheCreator.Pages.Add(PQSCostWeeklyGraphPage);
                        }
                        if (Demand.Table) {
                            // Weekly cost tables are likewise created once, without a range.
                            CostWeeklyTablePages = PQSCostWeeklyTablePage.Create(TheLogo, Title.Title, Layout.PageNumbers, DemandForm, Layout.Traces,
                                ResultForTable, WantToShowCost);
                            TheCreator.Pages.AddRange(CostWeeklyTablePages);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds nothing unless the layout enables demands and Graph or Table is set; otherwise it
        /// walks the codes, sending each to the demand or cost adder, which move i and Count
        /// forward by the number of codes they consume.
        /// </summary>
        public override void Add(PQSCreator TheCreator, PQSDetails TheDetails, XImage TheLogo, Action<int> Report) {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            PQSDemandDetails Demand = TheDetails.Demand;
            QuantityUUID[] Codes = GetCodes(TheDetails);
            // Set on each pass to the code at the current index.
            QuantityUUID Code;

            int Count = 0;
            // Total is the number of selected codes, matching one progress report per code
            // consumed.
            int Total = Codes.Length;

            if (Layout.Demands) {
                if (Demand.Graph || Demand.Table) {
                    // There is no increment here: i moves only through the ref parameter of
                    // AddDemandPages or AddCostPages.
                    for (int i = 0; i < Codes.Length;) {
                        // Code is the code at the current index, so its qualifier picks the demand
                        // or the cost route for this pass.
                        Code = Codes[i];
                        if (Code.Qualifier == QUALIFIER.DEMAND) {
                            AddDemandPages(Codes, TheCreator, TheDetails, TheLogo, ref i, ref Count, Total, Report);
                        }

                        // Code still holds the code read before the demand call, so a demand pass
                        // does not also enter the cost route in the same pass.
                        if (Code.Qualifier == QUALIFIER.COST) {
                            AddCostPages(Codes, TheCreator, TheDetails, TheLogo, ref i, ref Count, Total, Report);
                        }
                    }
                }
            }
        }

    }
}
