/*
 * Turns the selected limit data types into report pages. It first splits the selected limit codes
 * into groups of adjacent entries that share a group identifier. For each code it reads trend data
 * and formats it against the code's minimum and maximum. It then packs the results into pages: two
 * per limit page when graphs are on, or four per table-only page when only tables are on. A shared
 * index and a running count are passed by reference, so each helper call takes codes from the
 * current group until a page is full, and progress is reported against the total number of codes.
 */
using PQProFramework.Data;
using PQProFramework.Data.Info;
using PdfSharp.Drawing;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.Data.Limit;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Page;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.Elements.PQS.Type;
using PowerView2.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Elements.PQS.Adder.Specific
{
    public class PQSLimitsAdder : PQSAdder
    {
        public PQSLimitsAdder(FileBase TheFile, TabControl TheTabControl) : base(TheFile, TheTabControl) { }

        /// <summary>
        /// The data type's Extra is stored as Additional; GetLimitResult later casts it back to
        /// PQSLimitDetails.Extra to get the limit band.
        /// </summary>
        private QuantityUUID GetLimitCode(PQSDataType TheLimitDataType)
        {
            return new QuantityUUID(TheLimitDataType.Code) { Additional = TheLimitDataType.Extra };
        }

        /// <summary>
        /// Returns a channel-4 code only for PQPro files with at least four voltage channels and
        /// only for WATT, VA, VAR or PF. For example, "VA" becomes "VA4", and that same key looks
        /// up the display text in the resources. In every other case it returns null, and the
        /// caller skips that code.
        /// </summary>
        private QuantityUUID GetLimitCH4Code(PQSDataType TheLimitDataType)
        {
            FileType FType = File.GetFileType();
            int NumVChan = File.GetNumVChan();
            string Id = TheLimitDataType.Identifier;
            QuantityUUID Code = null;

            if (FType == FileType.PQPro && NumVChan >= 4)
            {
                if (Id == "WATT" || Id == "VA" || Id == "VAR" || Id == "PF")
                {
                    string QuantityLB = Id + "4";
                    Code = new QuantityUUID(QuantityLB);
                    Code.Text = PowerView2.Properties.Resources.ResourceManager.GetString(QuantityLB);
                    Code.Additional = TheLimitDataType.Extra;
                }
            }

            return Code;
        }

        private QuantityUUID[][] GetLimitCodeGroups(PQSDetails TheDetails)
        {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSLimitDetails Limit = TheDetails.Limit;
            bool CH4On = Layout.Traces.Regular.CH4Selected;
            HashSet<int> UsedGroupIdentifiers = new HashSet<int>();
            int Group;
            // int.MinValue does not match any ordinary identifier, so the first entry opens the
            // first group.
            int PrevGroup = int.MinValue;
            QuantityUUID Code;
            QuantityUUID CH4Code;
            List<QuantityUUID> GroupCodes = null;
            List<List<QuantityUUID>> AllGroups = new List<List<QuantityUUID>>();

            foreach (PQSDataType Entry in Limit.DataTypes)
            {
                Group = Entry.GroupIdentifier;

                if (Group != PrevGroup)
                {
                    // Add returns false for an identifier that has been seen before. Reaching it
                    // again after a different identifier means the group was split: for example,
                    // the sequence 1, 1, 2, 1 throws at the last 1.
                    if (UsedGroupIdentifiers.Add(Group) == false)
                        throw new ArgumentException("Data types of the same group must be adjacent to one another.");

                    GroupCodes = new List<QuantityUUID>();
                    AllGroups.Add(GroupCodes);
                }

                // A group is opened even if none of its entries are added here; groups left empty
                // are dropped at the return.
                if (Layout.Limits && Entry.Selected)
                {
                    Code = GetLimitCode(Entry);

                    if (Code != null)
                        GroupCodes.Add(Code);

                    // When channel 4 is on, its variant is placed right after the base code, so
                    // both land in the same group and can share a page.
                    if (CH4On == true)
                    {
                        CH4Code = GetLimitCH4Code(Entry);

                        if (CH4Code != null)
                            GroupCodes.Add(CH4Code);
                    }
                }

                PrevGroup = Group;
            }

            // Removes groups with no codes, so every returned group has at least one code and the
            // paging loop in Add always has something to consume.
            return AllGroups.Where(Entry => Entry.Count > 0).Select(Entry => Entry.ToArray()).ToArray();
        }

        private DataResult GetLimitResult(QuantityUUID TheCode, PQSDetails TheDetails, Action<int> Report)
        {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSLimitDetails Limit = TheDetails.Limit;
            DataResult Result;

            // Only trend codes are supported; any other tab type throws.
            switch (TheCode.TabType)
            {
                case TabType.TREND:
                    {
                        // The record window (start and amount) comes from the layout and is the
                        // same for every limit code.
                        int Index = Layout.Records.Start;
                        int Amount = Layout.Records.Amount;
                        RMSExtraInfo ExtraInfo = null;

                        // Only the TDD quantity gets extra info, which carries the rated current
                        // from the preferences.
                        if (TheCode.Quantity == QUANTITY.TDD)
                        {
                            ExtraInfo = new RMSExtraInfo
                            {
                                RatedI = Preferences.GetRatedI()
                            };
                        }

                        PQSLimitDetails.Extra Extra = (PQSLimitDetails.Extra)TheCode.Additional;
                        DataRequestResult Data = File.GetRMSData(
                            TheCode, Amount, Index, true, ExtraInfo, Limit.I4Mode, false, null, Report);
                        // OnCheck is raised after each data read and before formatting.
                        OnCheck(EventArgs.Empty);
                        // The limit band passed to the formatter is the Minimum and Maximum from
                        // the Extra attached in GetLimitCode.
                        Result = Formatter.FormatLimit(File, TheCode, Index, Amount, Limit.I4Mode, new DataLimit(Extra.Minimum, Extra.Maximum),
                                                        Limit.AutoZoomed, Data.Data.YData, Data.RatedValue);
                    }
                    break;
                default:
                    throw new NotSupportedException(string.Format("Tab type '{0}' is not supported.", TheCode.TabType));
            }

            return Result;
        }

        /// <summary>
        /// Takes codes from TheIndex until two non-empty results are collected or the group runs
        /// out. For example, with three codes where the second is empty: code 0 is kept, code 1 is
        /// skipped, code 2 is kept, and TheIndex ends at 3. Skipped codes still advance both the
        /// index and the progress count.
        /// </summary>
        private void GetLimitABResults(QuantityUUID[] TheCodes, PQSDetails TheDetails, XImage TheLogo,
                                        ref int TheIndex, ref int TheCount, int TheTotal,
                                        out DataResult TheResultA, out DataResult TheResultB, Action<int> Report)
        {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            PQSLimitDetails Limit = TheDetails.Limit;
            List<DataResult> Results = new List<DataResult>();
            DataResult Result;
            bool EmptyA, EmptyB;

            TheResultA = null;
            TheResultB = null;

            while (TheIndex < TheCodes.Length && Results.Count < 2)
            {
                // A no-op reporter is passed so progress moves once per code, through
                // ReportProgress, and not from inside the data read.
                Result = GetLimitResult(TheCodes[TheIndex], TheDetails, (int _) => { });
                ++TheIndex;

                // A single-result page is built only to learn through EmptyA whether this result
                // would show anything; the page itself is discarded.
                PQSLimitPage LimitPage = PQSLimitPage.Create(
                    TheLogo, Title.Title, Layout.PageNumbers, Layout.Traces, Limit.Table, Result, null, out EmptyA, out EmptyB);

                if (EmptyA == false)
                    Results.Add(Result);

                ProgressHelper.ReportProgress(TheCount, TheTotal, Report);
                ++TheCount;
            }

            // Outputs left unfilled stay null when fewer than two results were collected.
            if (Results.Count >= 1)
                TheResultA = Results[0];

            if (Results.Count >= 2)
                TheResultB = Results[1];
        }

        /// <summary>
        /// Works like GetLimitABResults but fills four slots, and tests each result for emptiness
        /// with a table-only page.
        /// </summary>
        private void GetLimitABCDResults(QuantityUUID[] TheCodes, PQSDetails TheDetails, XImage TheLogo,
                                         ref int TheIndex, ref int TheCount, int TheTotal,
                                         out DataResult TheResultA, out DataResult TheResultB,
                                         out DataResult TheResultC, out DataResult TheResultD, Action<int> Report)
        {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            PQSLimitDetails Limit = TheDetails.Limit;
            List<DataResult> Results = new List<DataResult>();
            DataResult Result;
            bool EmptyA, EmptyB, EmptyC, EmptyD;

            TheResultA = null;
            TheResultB = null;
            TheResultC = null;
            TheResultD = null;

            // The loop ends once four results are kept or the group is used up, and every code it
            // reads advances the index.
            while (TheIndex < TheCodes.Length && Results.Count < 4)
            {
                Result = GetLimitResult(TheCodes[TheIndex], TheDetails, (int _) => { });
                ++TheIndex;

                PQSLimitTableOnlyPage LimitTableOnlyPage = PQSLimitTableOnlyPage.Create(
                    TheLogo, Title.Title, Layout.PageNumbers, Layout.Traces, Result, null, null, null,
                    out EmptyA, out EmptyB, out EmptyC, out EmptyD);

                if (EmptyA == false)
                    Results.Add(Result);

                ProgressHelper.ReportProgress(TheCount, TheTotal, Report);
                ++TheCount;
            }

            if (Results.Count >= 1)
                TheResultA = Results[0];

            if (Results.Count >= 2)
                TheResultB = Results[1];

            if (Results.Count >= 3)
                TheResultC = Results[2];

            if (Results.Count >= 4)
                TheResultD = Results[3];
        }

        /// <summary>
        /// Add returns without adding pages when neither graph nor table output is enabled.
        /// </summary>
        public override void Add(PQSCreator TheCreator, PQSDetails TheDetails, XImage TheLogo, Action<int> Report)
        {
            PQSLayoutDetails Layout = TheDetails.Layout;
            PQSTitleDetails Title = TheDetails.Title;
            PQSLimitDetails Limit = TheDetails.Limit;
            QuantityUUID[][] LimitCodeGroups = GetLimitCodeGroups(TheDetails);
            int Index;
            DataResult ResultA;
            DataResult ResultB;
            DataResult ResultC;
            DataResult ResultD;
            PQSLimitPage LimitPage;
            PQSLimitTableOnlyPage LimitTableOnlyPage;
            bool EmptyA, EmptyB, EmptyC, EmptyD;
            int Count = 0;
            // Total counts every code in every group, which matches one ReportProgress call per
            // code in the helpers.
            int Total = LimitCodeGroups.SelectMany(CodeGroup => CodeGroup).Count();

            if (Limit.Graph == true || Limit.Table == true)
            {
                foreach (QuantityUUID[] LimitCodes in LimitCodeGroups)
                {
                    // The index is reset for each group, so a page never mixes codes from
                    // different groups.
                    Index = 0;

                    // Each helper call consumes at least one code, because its loop runs while the
                    // index is below the length, so this loop always ends.
                    while (Index < LimitCodes.Length)
                    {
                        // The graph setting takes precedence: with graphs on, two results go on
                        // each page and the table flag is passed along; otherwise four table-only
                        // results go on each page.
                        if (Limit.Graph == true)
                        {
                            GetLimitABResults(LimitCodes, TheDetails, TheLogo, ref Index, ref Count, Total, out ResultA, out ResultB, Report);

                            // A page is added only when at least one slot is filled, so a run of
                            // codes that are all empty adds no page.
                            if (ResultA != null || ResultB != null)
                            {
                                LimitPage = PQSLimitPage.Create(
                                    TheLogo, Title.Title, Layout.PageNumbers, Layout.Traces, Limit.Table, ResultA, ResultB,
                                    out EmptyA, out EmptyB);

                                TheCreator.Pages.Add(LimitPage);
                            }
                        }
                        else
                        {
                            GetLimitABCDResults(LimitCodes, TheDetails, TheLogo, ref Index, ref Count, Total,
                                                out ResultA, out ResultB, out ResultC, out ResultD, Report);

                            // With fewer than four non-empty results left in a group, the
                            // remaining slots are passed as null.
                            if (ResultA != null || ResultB != null || ResultC != null || ResultD != null)
                            {
                                LimitTableOnlyPage = PQSLimitTableOnlyPage.Create(
                                    TheLogo, Title.Title, Layout.PageNumbers, Layout.Traces,
                                    ResultA, ResultB, ResultC, ResultD, out EmptyA, out EmptyB, out EmptyC, out EmptyD);

                                TheCreator.Pages.Add(LimitTableOnlyPage);
                            }
                        }
                    }
                }
            }
        }
    }
}
