/*
 * Holds one report tab: its type, title, an optional graph image and a left and a right table, all
 * set once through the constructor and read-only afterwards.
 */
using PowerView2.Elements.PQS.Table;

using PdfSharp.Drawing;


namespace PowerView2.Elements.PQS.Tab {

    public class PQSTab {

        public TabType Type { get; private set; }
        public string Title { get; private set; }
        public XImage Graph { get; private set; }
        public PQSTable LTable { get; private set; }
        public PQSTable RTable { get; private set; }

        public PQSTab(TabType TheType, string TheTitle, XImage TheGraph, PQSTable TheLTable, PQSTable TheRTable) {
            this.Type = TheType;
            this.Title = TheTitle;
            this.Graph = TheGraph;
            this.LTable = TheLTable;
            this.RTable = TheRTable;
        }
    }

}
