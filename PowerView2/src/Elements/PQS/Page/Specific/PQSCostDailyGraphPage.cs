/*
 * Builds a report page that shows one cost result as a daily demand graph under the shared header.
 * When a result is given, Create labels it with the result's code text plus " [Daily]". It renders
 * the result through the demand bitmap call with the Power trace settings, keeping only entries
 * whose types include DataEntryType._4, and hands the label and image to the private constructor.
 * Write draws the header first, then the label and the graph when they are present.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;
using PowerView2.Configurations;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Elements.PQS.Traces;

namespace PowerView2.Elements.PQS.Page.Specific
{
    public class PQSCostDailyGraphPage: PQSStandardPage
    {
        public string Label { get; private set; }

        public XImage Graph { get; private set; }

        /// <summary>
        /// Only Create builds these pages, and it assigns Label and Graph only when a result was
        /// given.
        /// </summary>
        private PQSCostDailyGraphPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheLabel, XImage TheGraph)
            : base(TheLogo, TheTitle, WantPageNumber)
        {
            Label = TheLabel;
            Graph = TheGraph;
        }

        public static readonly XPoint LabelLocation = PQSResultPage.GraphLabelLocation;

        public static readonly XFont LabelFont = PQSResultPage.GraphLabelFont;

        public static readonly XBrush LabelBrush = PQSResultPage.GraphLabelBrush;

        public static readonly PQSDrawer.Alignment LabelAlignment = PQSResultPage.GraphLabelAlignment;

        /// <summary>
        /// This position is shared with PQSResultPage's graph table location, so the graph sits
        /// where those pages place theirs.
        /// </summary>
        public static readonly XPoint GraphLocation = PQSResultPage.GraphTableLocation;

        /// <summary>
        /// The bitmap is 1024 by 320 pixels, a flatter shape than the 1024 by 497 used for event
        /// graphs; the drawn size is still bounded by GraphSizeLimit.
        /// </summary>
        public static readonly Size GraphPixelSize = new Size(1024, 320);

        public static readonly XSize GraphSizeLimit = PQSResultPage.GraphSizeLimit;

        public static readonly PQSDrawer.Alignment GraphAlignment = PQSResultPage.GraphAlignment;

        private void DrawLabel(PQSDrawer TheDrawer)
        {
            if (Label != null)
            {
                TheDrawer.DrawText(Label, LabelFont, LabelBrush, LabelLocation, LabelAlignment);
            }
        }

        private void DrawGraph(PQSDrawer TheDrawer)
        {
            if (Graph != null)
            {
                TheDrawer.DrawAdjustedImage(Graph, GraphLocation, GraphSizeLimit, GraphAlignment);
            }
        }

        /// <summary>
        /// The header goes first through base.Write, then the label, then the graph.
        /// </summary>
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            DrawLabel(TheDrawer);
            DrawGraph(TheDrawer);
        }


        #region Creation

        /// <summary>
        /// Example: a result whose code text is "Cost" gets the label "Cost [Daily]".
        /// </summary>
        private static string GetLabel(DataResult TheResult)
        {
            return TheResult.Code.Text + " [Daily]";
        }

        public static PQSCostDailyGraphPage Create(XImage TheLogo, string TheTitle, bool WantPageNumber, DemandForm TheDemandForm, PQSTraces TheTraces, DataResult TheResult, out bool IsEmpty)
        {
            // The interval is read before the null check, so TheDemandForm must not be null even
            // when TheResult is.
            int IntervalSeconds = TheDemandForm.getInterval();

            string      TheLabel    = null;
            XImage      Graph       = null;

            TrendConfiguration TheConfig;

            IsEmpty = false;

            // When TheResult is null, the page keeps only its header, with no label or graph, and
            // IsEmpty stays false.
            if (TheResult != null)
            {
                TheLabel    = GetLabel(TheResult);
                // Cost graphs always use the Power trace settings.
                TheConfig   = TheTraces.Power;

                // Only entries whose types include DataEntryType._4 are plotted.
                Bitmap TheGraphBitmap   = TheResult.GetGraphBitmapForDemand(GraphPixelSize, TheConfig, TheDemandForm, null, out IsEmpty, (DataResultEntry Entry) => Entry.Types.Contains(DataEntryType._4));
                // IsEmpty comes from the demand bitmap call, and the bitmap is converted to an
                // XImage whatever that flag says.
                Graph                   = TheGraphBitmap.ToXImage();
            }

            // With no result, both the label and the graph stay null, so Write draws only the
            // header.
            return new PQSCostDailyGraphPage(TheLogo, TheTitle, WantPageNumber, TheLabel, Graph);
        }
        #endregion
    }
}
