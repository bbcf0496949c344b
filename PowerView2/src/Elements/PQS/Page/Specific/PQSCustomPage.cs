/*
 * Lays out one PDF report page from a PQSTab: a title label, one graph image and up to two tables,
 * drawn by a PQSDrawer. Create wraps the private constructor, and Write draws the inherited page
 * content before calling DrawTab. DrawTab chooses where the graph goes. The graph is centred on
 * the page unless the tab is a trend tab that has a table; then it moves down below the two fixed
 * table slots.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;
using PQProFramework.Helpers;
using System.Linq.Expressions;
using PowerView2.Elements.PQS.Traces;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.PQS.Table;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Configurations;
using PowerView2.Elements.Pair;
using PowerView2.Elements.PQS.Tab;

namespace PowerView2.Elements.PQS.Page.Specific
{
    public class PQSCustomPage : PQSStandardPage
    {
        /// <summary>
        /// Most layout values are taken from PQSResultPage so this page matches its fonts, brushes
        /// and spacing. Static initializers run in textual order, so the location fields that
        /// derive from these must stay declared below them.
        /// </summary>
        public static readonly double LabelSpace = PQSResultPage.LabelSpace;
        public static readonly double TableSpace = PQSResultPage.TableSpace;
        public static readonly XPoint LabelLocation = PQSResultPage.GraphLabelLocation;
        public static readonly XFont LabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush LabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment LabelAlignment = PQSResultPage.GraphLabelAlignment;
        /// <summary>
        /// The default graph anchor is the exact page centre. The size limit keeps the result
        /// page's width but caps the height at 55% of the page height.
        /// </summary>
        public static readonly XPoint GraphLocation = new XPoint(PQSPage.Size.Width / 2, PQSPage.Size.Height / 2);
        public static readonly XSize GraphSizeLimit = new XSize(PQSResultPage.GraphSizeLimit.Width, PQSPage.Size.Height * 0.55);
        public static readonly PQSDrawer.Alignment GraphAlignment = PQSDrawer.Alignment.MiddleCenter;
        public static readonly XPen TablePen = PQSResultPage.GraphTablePen;
        public static readonly XFont TableLabelFont = PQSResultPage.GraphTableLabelFont;
        public static readonly XBrush TableLabelBrush = PQSResultPage.GraphTableLabelBrush;
        public static readonly XFont TableValueFont = PQSResultPage.GraphTableValueFont;
        public static readonly XBrush TableValueBrush = PQSResultPage.GraphTableValueBrush;
        public static readonly PQSDrawer.Alignment TableAlignment = PQSDrawer.Alignment.TopCenter;
        /// <summary>
        /// The slots stack downward on the graph's X: the left table is one LabelSpace below the
        /// label, the right table one TableSpace lower, and the trend graph another TableSpace
        /// lower. For example, label Y 100, LabelSpace 20 and TableSpace 50 give Y values of 120,
        /// 170 and 220.
        /// </summary>
        public static readonly XPoint LTableLocation = new XPoint(GraphLocation.X, LabelLocation.Y + LabelSpace);
        public static readonly XPoint RTableLocation = new XPoint(GraphLocation.X, LTableLocation.Y + TableSpace);
        public static readonly XPoint TrendGraphLocation = new XPoint(GraphLocation.X, RTableLocation.Y + TableSpace);
        public static readonly PQSDrawer.Alignment TrendGraphAlignment = PQSDrawer.Alignment.TopCenter;

        public PQSTab Tab { get; private set; }

        /// <summary>
        /// Private, so pages are built only through Create.
        /// </summary>
        private PQSCustomPage(XImage TheLogo, String TheTitle, Boolean WantPageNumber, PQSTab TheTab) : base(TheLogo, TheTitle, WantPageNumber)
        {
            this.Tab = TheTab;
        }

        public void DrawTab(PQSDrawer TheDrawer)
        {
            TabType Type = this.Tab.Type;

            String Title = this.Tab.Title;
            XImage Graph = this.Tab.Graph;
            PQSTable LTable = this.Tab.LTable;
            PQSTable RTable = this.Tab.RTable;

            if (this.Tab != null)
            {
                TheDrawer.DrawText(Title, LabelFont, LabelBrush, LabelLocation, LabelAlignment);

                XPoint GraphLocation = PQSCustomPage.GraphLocation;
                PQSDrawer.Alignment GraphAlignment = PQSCustomPage.GraphAlignment;
                // The graph moves to the trend slot, aligned from its top, only when the tab type
                // is TREND and at least one table exists. Otherwise it stays middle-centred at the
                // page centre, within the same size limit.
                if (LTable != null || RTable != null)
                {
                    if (Type == TabType.TREND)
                    {
                        GraphLocation = PQSCustomPage.TrendGraphLocation;
                        GraphAlignment = PQSCustomPage.TrendGraphAlignment;
                    }
                }
                TheDrawer.DrawAdjustedImage(Graph, GraphLocation, GraphSizeLimit, GraphAlignment);

                // Each table always uses its own fixed slot, so a right table is still drawn at
                // RTableLocation when the left table is null.
                if (LTable != null) TheDrawer.DrawTable(LTable, TablePen, LTableLocation, TableLabelFont, TableLabelBrush, TableValueFont, TableValueBrush, TableAlignment);
                if (RTable != null) TheDrawer.DrawTable(RTable, TablePen, RTableLocation, TableLabelFont, TableLabelBrush, TableValueFont, TableValueBrush, TableAlignment);
            }
        }

        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            // The base page content is drawn first, and the tab content is drawn after it.
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            this.DrawTab(TheDrawer);
        }

        public static PQSCustomPage Create(XImage TheLogo, String TheTitle, Boolean WantPageNumber, PQSTab TheTab) => new PQSCustomPage(TheLogo, TheTitle, WantPageNumber, TheTab);
    }
}
