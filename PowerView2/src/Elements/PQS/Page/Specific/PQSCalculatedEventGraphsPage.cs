/*
 * Builds a report page that shows one event's calculated result as a single graph under the shared
 * header. Create makes a label from the event number, flag and trigger time. It picks the Regular
 * or Power trace settings for the result and selects only the event's channel. It then renders the
 * result to a bitmap and passes the converted image to the private constructor. Write draws the
 * header through the base class, then the label and the graph, skipping either one that is null.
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
    public class PQSCalculatedEventGraphsPage: PQSStandardPage
    {
        public string Label { get; private set; }

        public XImage GraphA { get; private set; }

        public XImage GraphB { get; private set; }

        public XImage GraphC { get; private set; }

        /// <summary>
        /// Private, so pages come only from Create; the graph arrives already rendered, so Write
        /// does no data work.
        /// </summary>
        private PQSCalculatedEventGraphsPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheLabel, XImage TheGraphA)
            : base(TheLogo, TheTitle, WantPageNumber)
        {
            Label = TheLabel;
            GraphA = TheGraphA;
        }

        /// <summary>
        /// The label and graph placement values are copied from PQSResultPage, so this page puts
        /// its label and graph at the same positions and within the same limits as those pages.
        /// </summary>
        public static readonly XPoint LabelLocation = PQSResultPage.GraphLabelLocation;

        public static readonly XFont LabelFont = PQSResultPage.GraphLabelFont;

        public static readonly XBrush LabelBrush = PQSResultPage.GraphLabelBrush;

        public static readonly PQSDrawer.Alignment LabelAlignment = PQSResultPage.GraphLabelAlignment;

        /// <summary>
        /// This is the pixel size of the bitmap rendered from the result; the size drawn on the
        /// page is bounded separately by GraphSizeLimit, which is passed to DrawAdjustedImage.
        /// </summary>
        public static readonly Size GraphPixelSize = new Size(1024, 497);

        public static readonly XSize GraphSizeLimit = PQSResultPage.GraphSizeLimit;

        public static readonly PQSDrawer.Alignment GraphAlignment = PQSResultPage.GraphAlignment;

        /// <summary>
        /// 2.75 inches is 198 points.
        /// </summary>
        public static readonly double GraphYOffset = 2.75 * PointsPerInch;

        public static readonly XPoint GraphALocation = PQSResultPage.GraphATableLocation;

        private void DrawLabel(PQSDrawer TheDrawer)
        {
            if (Label != null)
            {
                TheDrawer.DrawText(Label, LabelFont, LabelBrush, LabelLocation, LabelAlignment);
            }
        }

        private void DrawGraphA(PQSDrawer TheDrawer)
        {
            if (GraphA != null)
            {
                TheDrawer.DrawAdjustedImage(GraphA, GraphALocation, GraphSizeLimit, GraphAlignment);
            }
        }

        /// <summary>
        /// The header goes first through base.Write, as PQSStandardPage expects, then the label,
        /// then the graph.
        /// </summary>
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            DrawLabel(TheDrawer);
            DrawGraphA(TheDrawer);
        }

        #region Creation

        /// <summary>
        /// TheResult must be non-null, since its Code is read at once; Create calls this only after
        /// its own null check.
        /// </summary>
        private static bool IsPower(DataResult TheResult)
        {
            QuantityUUID QUUID = TheResult.Code;

            // Power quantities, including the channel-four ones, take the Power trace colours and
            // styles instead of the Regular ones.
            bool IsRegularPower = QUUID.Quantity == QUANTITY.WATTS || QUUID.Quantity == QUANTITY.VA || QUUID.Quantity == QUANTITY.VAR;
            bool IsCH4Power     = QUUID.Quantity == QUANTITY.WATTS_CH4 || QUUID.Quantity == QUANTITY.VA_CH4 || QUUID.Quantity == QUANTITY.VAR_CH4;

            return IsRegularPower || IsCH4Power;
        }

        /// <summary>
        /// Example: an event on channel 3 with a VAR result takes the Power source, so the new
        /// configuration keeps Power's colours and line styles for all four channels but selects
        /// channel 3 only.
        /// </summary>
        private static TrendConfiguration GetGraphConfiguration(PQSTraces TheTraces, int TheEventChannelNumber, DataResult TheResult)
        {
            TrendConfiguration Regular  = TheTraces.Regular;
            TrendConfiguration Power    = TheTraces.Power;
            
            TrendConfiguration TheSource = Regular;

            if (IsPower(TheResult))
            {
                TheSource = Power;
            }

            // Only the event's own channel is shown. A channel number outside 1 to 4 leaves every
            // channel unselected. MIN, MAX and AVG settings come from the source unchanged.
            TrendConfiguration TheConfiguration = new TrendConfiguration(
                TheEventChannelNumber == 1, TheSource.CH1Colour, TheSource.CH1LineStyle,
                TheEventChannelNumber == 2, TheSource.CH2Colour, TheSource.CH2LineStyle,
                TheEventChannelNumber == 3, TheSource.CH3Colour, TheSource.CH3LineStyle,
                TheEventChannelNumber == 4, TheSource.CH4Colour, TheSource.CH4LineStyle,
                TheSource.MINSelected, TheSource.MINLineStyle,
                TheSource.MAXSelected, TheSource.MAXLineStyle,
                TheSource.AVGSelected, TheSource.AVGLineStyle
            );

            return TheConfiguration;
        }

        /// <summary>
        /// The trigger time is written year first, on a 24-hour clock, with milliseconds to three
        /// digits; TheEventFlag goes inside the brackets as given, and a null flag leaves the
        /// brackets empty.
        /// </summary>
        private static string GetLabel(int TheEventNumber, string TheEventFlag, DateTime TheEventTriggerTime)
        {
            return String.Format("Event #{0} [{1}] - {2}",
                TheEventNumber,
                TheEventFlag,
                TheEventTriggerTime.ToString("yyyy/MM/dd HH:mm:ss.fff")
            );
        }

        /// <summary>
        /// Graph A is left null when TheResultA is null, and IsAEmpty then stays false; otherwise
        /// IsAEmpty is taken from the bitmap call.
        /// </summary>
        public static PQSCalculatedEventGraphsPage Create(XImage TheLogo, string TheTitle, bool WantPageNumber, PQSTraces TheTraces, int TheEventNumber, string TheEventFlag, DateTime TheEventTriggerTime, int TheEventChannelNumber, DataResult TheResultA, out bool IsAEmpty)
        {
            string       TheLabel  = GetLabel(TheEventNumber, TheEventFlag, TheEventTriggerTime);
            TrendConfiguration ConfigA;

            XImage GraphA   = null;
            IsAEmpty        = false;

            if (TheResultA != null)
            {
                // The trace source and channel selection are worked out for this result just
                // before it is rendered.
                ConfigA = GetGraphConfiguration(TheTraces, TheEventChannelNumber, TheResultA);

                // IsAEmpty is filled in by this call, and the last argument is passed as null.
                Bitmap TheGraphABitmap  = TheResultA.GetGraphBitmap(GraphPixelSize, ConfigA, out IsAEmpty, null);
                // The Bitmap is converted implicitly to an XImage.
                GraphA                  = TheGraphABitmap.ToXImage();
            }

            // The label is always set, even when no graph was made, so such a page still shows its
            // header and label.
            return new PQSCalculatedEventGraphsPage(TheLogo, TheTitle, WantPageNumber, TheLabel, GraphA);
        }

        #endregion
    }
}
