/*
 * Builds a report page for one event, with up to three waveform graphs, one for each phase result,
 * stacked under a text label. Create first formats the label from the event number, type, optional
 * group label and trigger time. Then, for each phase result that is not null, it builds a trend
 * configuration that turns on only the channels the event triggered on, renders that result to a
 * bitmap and converts it to an XImage. The finished page holds only the label and the images, and
 * Write paints the base page, then the label, then the graphs. Whether each graph came out empty
 * is passed back to the caller through out flags.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using PdfSharp.Drawing;

using PowerView2.Configurations;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Elements.PQS.Traces;

namespace PowerView2.Elements.PQS.Page.Specific
{
    /// <summary>
    /// Event page with one waveform graph per phase (A, B, C) under a label naming the event.
    /// </summary>
    public class PQSEventGraphsPage : PQSStandardPage
    {
        //Attributes
        public static readonly XPoint LabelLocation = PQSResultPage.GraphLabelLocation;
        /// <summary>
        /// Font, brush and alignment are taken from the result page, so the event label looks like
        /// the graph labels there.
        /// </summary>
        public static readonly XFont LabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush LabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment LabelAlignment = PQSResultPage.GraphLabelAlignment;

        /// <summary>
        /// Each phase graph is rendered at 1024 by 320 pixels, which is taller than the weekly
        /// demand slots because only three graphs share the page.
        /// </summary>
        public static readonly Size GraphPixelSize = new Size(1024, 320);
        public static readonly XSize GraphSizeLimit = PQSResultPage.GraphSizeLimit;
        public static readonly PQSDrawer.Alignment GraphAlignment = PQSResultPage.GraphAlignment;
        /// <summary>
        /// Graph slots are 198 points apart, so B and C are placed from A's location, which is
        /// shared with the result page's table location.
        /// </summary>
        public static readonly double GraphYOffset = 198.0;

        public static readonly XPoint GraphALocation = PQSResultPage.GraphATableLocation;
        public static readonly XPoint GraphBLocation = new XPoint(GraphALocation.X, GraphALocation.Y + (1.0 * GraphYOffset));
        /// <summary>
        /// With the 198 point step, B sits 198 points and C sits 396 points below A's Y.
        /// </summary>
        public static readonly XPoint GraphCLocation = new XPoint(GraphALocation.X, GraphALocation.Y + (2.0 * GraphYOffset));

        /// <summary>
        /// These are set only by the private constructor, so a page's content is fixed once Create
        /// returns; any of them may be null.
        /// </summary>
        public string Label { get; private set; }
        public XImage GraphA { get; private set; }
        public XImage GraphB { get; private set; }
        public XImage GraphC { get; private set; }

        //Constructors
        private PQSEventGraphsPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheLabel, XImage TheGraphA, XImage TheGraphB, XImage TheGraphC) : base(TheLogo, TheTitle, WantPageNumber)
        {
            Label = TheLabel;
            GraphA = TheGraphA;
            GraphB = TheGraphB;
            GraphC = TheGraphC;
        }

        private void DrawLabel(PQSDrawer TheDrawer)
        {
            if (Label != null)
            {
                TheDrawer.DrawText(Label, LabelFont, LabelBrush, LabelLocation, LabelAlignment);
            }
        }

        /// <summary>
        /// Each draw helper skips a null image, so a phase without a result leaves its slot blank
        /// while the other graphs keep their fixed positions.
        /// </summary>
        private void DrawGraphA(PQSDrawer TheDrawer)
        {
            if (GraphA != null)
            {
                TheDrawer.DrawAdjustedImage(GraphA, GraphALocation, GraphSizeLimit, GraphAlignment);
            }
        }

        private void DrawGraphB(PQSDrawer TheDrawer)
        {
            if (GraphB != null)
            {
                TheDrawer.DrawAdjustedImage(GraphB, GraphBLocation, GraphSizeLimit, GraphAlignment);
            }
        }

        private void DrawGraphC(PQSDrawer TheDrawer)
        {
            if (GraphC != null)
            {
                TheDrawer.DrawAdjustedImage(GraphC, GraphCLocation, GraphSizeLimit, GraphAlignment);
            }
        }

        //Method
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            // The base page is drawn first, so the label and graphs are painted over it.
            base.Write(TheDrawer, TheNumber, TheTotalNumber);

            DrawLabel(TheDrawer);
            DrawGraphA(TheDrawer);
            DrawGraphB(TheDrawer);
            DrawGraphC(TheDrawer);
        }

        //Static Method
        private static TrendConfiguration GetGraphConfiguration(PQSTraces TheTraces, int[] TheEventChannelNumbers, DataResult TheResult)
        {
            //Get necessary items
            QuantityUUID quantity = TheResult.Code;

            // A set is used so repeated channel numbers are harmless.
            HashSet<int> eventchannelnumbers = new HashSet<int>(TheEventChannelNumbers);

            // Only channel numbers 1 to 4 are checked; any other number in the array has no effect
            // on the traces.
            bool hasch1 = eventchannelnumbers.Contains(1);
            bool hasch2 = eventchannelnumbers.Contains(2);
            bool hasch3 = eventchannelnumbers.Contains(3);
            bool hasch4 = eventchannelnumbers.Contains(4);

            // Colours, line styles and the MIN, MAX and AVG choices always come from the Regular
            // traces; only each channel's on/off flag depends on the event.
            TrendConfiguration regular = TheTraces.Regular;
            TrendConfiguration result;

            switch (quantity.Quantity)
            {
                // For line-to-line voltage each trace spans two channels, so a trace is shown when
                // either of its channels triggered: 1-2, 2-3 and 3-1. Channel 4 is never shown
                // here.
                case QUANTITY.LL_VOLTAGE:
                    // For example, if the event channels are {1}, traces 1 (1-2) and 3 (3-1) are
                    // shown and trace 2 (2-3) is hidden.
                    result = new TrendConfiguration(
                        hasch1 || hasch2, regular.CH1Colour, regular.CH1LineStyle,
                        hasch2 || hasch3, regular.CH2Colour, regular.CH2LineStyle,
                        hasch3 || hasch1, regular.CH3Colour, regular.CH3LineStyle,
                        false, regular.CH4Colour, regular.CH4LineStyle,
                        regular.MINSelected, regular.MINLineStyle,
                        regular.MAXSelected, regular.MAXLineStyle,
                        regular.AVGSelected, regular.AVGLineStyle);
                    break;
                // Every other quantity maps channel n straight to trace n, so event channels {1,
                // 3} show traces 1 and 3 only.
                default:
                    result = new TrendConfiguration(
                        hasch1, regular.CH1Colour, regular.CH1LineStyle,
                        hasch2, regular.CH2Colour, regular.CH2LineStyle,
                        hasch3, regular.CH3Colour, regular.CH3LineStyle,
                        hasch4, regular.CH4Colour, regular.CH4LineStyle,
                        regular.MINSelected, regular.MINLineStyle,
                        regular.MAXSelected, regular.MAXLineStyle,
                        regular.AVGSelected, regular.AVGLineStyle);
                    break;
            }

            return result;
        }

        private static string GetLabel(int TheEventNumber, string TheEventType, System.DateTime TheEventTriggerTime, string TheGroupLabel)
        {
            // With no group label, placeholder {2} is left out, so a null group label never prints
            // an empty gap.
            string format = "Event #{0} [{1}] - {3}";

            // For example, event 5 of type Sag gives "Event #5 [Sag] - " followed by the time, and
            // a group label G gives "Event #5 [Sag] G - " followed by the time.
            if (TheGroupLabel != null)
            {
                format = "Event #{0} [{1}] {2} - {3}";
            }

            // Trigger time is shown to the millisecond.
            return string.Format(format, TheEventNumber, TheEventType, TheGroupLabel, TheEventTriggerTime.ToString("yyyy/MM/dd HH:mm:ss.fff"));
        }

        /// <summary>
        /// The three phase results are handled separately and each may be null. When any of them is
        /// present, TheTraces and TheEventChannelNumbers must not be null, because building the
        /// HashSet from a null array throws. The label is always built, even if all three results
        /// are null.
        /// </summary>
        public static PQSEventGraphsPage Create(XImage TheLogo, string TheTitle, bool WantPageNumber, PQSTraces TheTraces, int TheEventNumber, string TheEventType, System.DateTime TheEventTriggerTime, int[] TheEventChannelNumbers, string TheGroupLabel, DataResult TheResultA, DataResult TheResultB, DataResult TheResultC, out bool IsAEmpty, out bool IsBEmpty, out bool IsCEmpty)
        {
            //Initialize variables
            string label;
            // The configuration is rebuilt for each phase because it depends on that result's
            // quantity; the line-to-line voltage case differs from all others.
            TrendConfiguration config;

            //Graph variables
            XImage graph;

            // These stay false unless GetGraphBitmap sets them, so they only carry its out value
            // into the matching out parameter.
            bool graphaisempty = false;
            bool graphbisempty = false;
            bool graphcisempty = false;

            XImage graphA = null;
            XImage graphB = null;
            XImage graphC = null;

            // A phase with no result is reported as not empty and gets no graph.
            IsAEmpty = false;
            IsBEmpty = false;
            IsCEmpty = false;

            //Get Label
            label = GetLabel(TheEventNumber, TheEventType, TheEventTriggerTime, TheGroupLabel);

            //A-Phase
            if (TheResultA != null)
            {
                //Configuration
                config = GetGraphConfiguration(TheTraces, TheEventChannelNumbers, TheResultA);

                //Graph
                graph = TheResultA.GetGraphBitmap(GraphPixelSize, config, out graphaisempty, null).ToXImage();

                //Assign
                graphA = graph;
                // An empty graph is still kept and drawn in its slot; the flag only tells the
                // caller it was empty.
                IsAEmpty = graphaisempty;
            }

            //B-Phase
            if (TheResultB != null)
            {
                //Configuration
                config = GetGraphConfiguration(TheTraces, TheEventChannelNumbers, TheResultB);

                //Graph
                graph = TheResultB.GetGraphBitmap(GraphPixelSize, config, out graphbisempty, null).ToXImage();

                //Assign
                graphB = graph;
                IsBEmpty = graphbisempty;
            }

            //C-Phase
            if (TheResultC != null)
            {
                //Configuration
                config = GetGraphConfiguration(TheTraces, TheEventChannelNumbers, TheResultC);

                //Graph
                graph = TheResultC.GetGraphBitmap(GraphPixelSize, config, out graphcisempty, null).ToXImage();

                //Assign
                graphC = graph;
                IsCEmpty = graphcisempty;
            }

            //Create Page
            return new PQSEventGraphsPage(TheLogo, TheTitle, WantPageNumber, label, graphA, graphB, graphC);
        }
    }
}
