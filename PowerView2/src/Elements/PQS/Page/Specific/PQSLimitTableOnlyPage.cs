/*
 * Builds and draws a report page of up to four limit tables, A to D, stacked vertically with no
 * graphs. Create handles each non-null result the same way. It picks the power or regular trace
 * configuration, builds the caption and builds the limit table, and records whether that table is
 * empty. Write draws the base page and then each caption and table that is not null. Each slot has
 * a fixed position, one TableYOffset below the previous slot, and table heights are never
 * measured.
 */
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials;
using PdfSharp.Drawing;
using PowerView2.Configurations;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQS.Table;
using PowerView2.Elements.PQS.Traces;
using PowerView2.Elements.PQS.Drawer;

namespace PowerView2.Elements.PQS.Page.Specific
{
    public class PQSLimitTableOnlyPage : PQSStandardPage
    {
	    /// <summary>
	    /// Label and table styling and the starting positions are copied from PQSResultPage's graph
	    /// constants, so these tables match the captions and tables drawn above graphs on result
	    /// pages.
	    /// </summary>
	    public static readonly XPoint TableLabelLocation = PQSResultPage.GraphLabelLocation;
	    public static readonly XFont TableLabelFont = PQSResultPage.GraphLabelFont;
	    public static readonly XBrush TableLabelBrush = PQSResultPage.GraphLabelBrush;
	    public static readonly PQSDrawer.Alignment TableLabelAlignment = PQSResultPage.GraphLabelAlignment;
	    public static readonly XPoint TableLocation = PQSResultPage.GraphTableLocation;
	    public static readonly XPen TablePen = PQSResultPage.GraphTablePen;
	    public static readonly PQSDrawer.Alignment TableAlignment = PQSResultPage.GraphTableAlignment;
	    public static readonly XFont TableContentLabelFont = PQSResultPage.GraphTableLabelFont;
	    public static readonly XBrush TableContentLabelBrush = PQSResultPage.GraphTableLabelBrush;
	    public static readonly XFont TableContentValueFont = PQSResultPage.GraphTableValueFont;
	    public static readonly XBrush TableContentValueBrush = PQSResultPage.GraphTableValueBrush;

	    /// <summary>
	    /// The cast and the division make this half of GraphYOffset as a double; it is the fixed
	    /// vertical step between consecutive slots.
	    /// </summary>
	    public static readonly double TableYOffset = ( (double) PQSResultPage.GraphYOffset ) / 2.0f;
	    /// <summary>
	    /// A multiplier of 0 puts slot A exactly at the shared starting positions. B, C and D sit
	    /// 1, 2 and 3 steps below, whatever the size of the tables above them.
	    /// </summary>
	    public static readonly XPoint TableALabelLocation = new XPoint( TableLabelLocation.X , TableLabelLocation.Y + 0 * TableYOffset );
	    public static readonly XPoint TableALocation = new XPoint( TableLocation.X , TableLocation.Y + 0 * TableYOffset );
	    public static readonly XPoint TableBLabelLocation = new XPoint( TableLabelLocation.X , TableLabelLocation.Y + 1 * TableYOffset );
	    public static readonly XPoint TableBLocation = new XPoint( TableLocation.X , TableLocation.Y + 1 * TableYOffset );
	    public static readonly XPoint TableCLabelLocation = new XPoint( TableLabelLocation.X , TableLabelLocation.Y + 2 * TableYOffset );
	    public static readonly XPoint TableCLocation = new XPoint( TableLocation.X , TableLocation.Y + 2 * TableYOffset );
	    public static readonly XPoint TableDLabelLocation = new XPoint( TableLabelLocation.X , TableLabelLocation.Y + 3 * TableYOffset );
	    public static readonly XPoint TableDLocation = new XPoint( TableLocation.X , TableLocation.Y + 3 * TableYOffset );

	    public string TableALabel { get; private set; }
	    public PQSTable TableA { get; private set; }
	    public string TableBLabel { get; private set; }
	    public PQSTable TableB { get; private set; }
	    public string TableCLabel { get; private set; }
	    public PQSTable TableC { get; private set; }
	    public string TableDLabel { get; private set; }
	    public PQSTable TableD { get; private set; }

	    /// <summary>
	    /// Private; instances come only from Create, which computes the labels and tables stored
	    /// here.
	    /// </summary>
	    private PQSLimitTableOnlyPage( XImage TheLogo , string TheTitle , bool WantPageNumber ,
		    string TheTableALabel , PQSTable TheTableA ,
		    string TheTableBLabel , PQSTable TheTableB ,
		    string TheTableCLabel , PQSTable TheTableC ,
		    string TheTableDLabel , PQSTable TheTableD ) :
		    base( TheLogo , TheTitle , WantPageNumber )
	    {
		    TableALabel = TheTableALabel; TableA = TheTableA;
		    TableBLabel = TheTableBLabel; TableB = TheTableB;
		    TableCLabel = TheTableCLabel; TableC = TheTableC;
		    TableDLabel = TheTableDLabel; TableD = TheTableD;
	    }

	    /// <summary>
	    /// Each caption and table draw is skipped when its value is null, so a missing result
	    /// leaves its slot blank while the other slots keep their fixed positions.
	    /// </summary>
	    private void DrawTableALabel( PQSDrawer TheDrawer )
	    {
		    if( TableALabel != null )
		    {
			    TheDrawer.DrawText( TableALabel , TableLabelFont , TableLabelBrush ,
					    TableALabelLocation , TableLabelAlignment );
		    }
	    }
        private void DrawTableA( PQSDrawer TheDrawer )
	    {
		    if( TableA != null )
		    {
			    TheDrawer.DrawTable( TableA , TablePen , TableALocation ,
					    TableContentLabelFont , TableContentLabelBrush ,
					    TableContentValueFont , TableContentValueBrush ,
					    TableAlignment );
		    }
	    }
	    private void DrawTableBLabel( PQSDrawer TheDrawer )
	    {
		    if( TableBLabel != null )
		    {
			    TheDrawer.DrawText( TableBLabel , TableLabelFont , TableLabelBrush ,
					    TableBLabelLocation , TableLabelAlignment );
		    }
	    }
        private void DrawTableB( PQSDrawer TheDrawer )
	    {
		    if( TableB != null )
		    {
			    TheDrawer.DrawTable( TableB , TablePen , TableBLocation ,
					    TableContentLabelFont , TableContentLabelBrush ,
					    TableContentValueFont , TableContentValueBrush ,
					    TableAlignment );
		    }
	    }
	    private void DrawTableCLabel( PQSDrawer TheDrawer )
	    {
		    if( TableCLabel != null )
		    {
			    TheDrawer.DrawText( TableCLabel , TableLabelFont , TableLabelBrush ,
					    TableCLabelLocation , TableLabelAlignment );
		    }
	    }
        private void DrawTableC( PQSDrawer TheDrawer )
	    {
		    if( TableC != null )
		    {
			    TheDrawer.DrawTable( TableC , TablePen , TableCLocation ,
					    TableContentLabelFont , TableContentLabelBrush ,
					    TableContentValueFont , TableContentValueBrush ,
					    TableAlignment );
		    }
	    }
	    private void DrawTableDLabel( PQSDrawer TheDrawer )
	    {
		    if( TableDLabel != null )
		    {
			    TheDrawer.DrawText( TableDLabel , TableLabelFont , TableLabelBrush ,
					    TableDLabelLocation , TableLabelAlignment );
		    }
	    }
        private void DrawTableD( PQSDrawer TheDrawer )
	    {
		    if( TableD != null )
		    {
			    TheDrawer.DrawTable( TableD , TablePen , TableDLocation ,
					    TableContentLabelFont , TableContentLabelBrush ,
					    TableContentValueFont , TableContentValueBrush ,
					    TableAlignment );
		    }
	    }

	    /// <summary>
	    /// The base page is drawn first, then each slot's caption followed by its table, in order A
	    /// to D.
	    /// </summary>
	    public override void Write( PQSDrawer TheDrawer , int TheNumber = -1 , int TheTotalNumber = -1 )
	    {     
		    base.Write( TheDrawer , TheNumber , TheTotalNumber );                                
		    DrawTableALabel( TheDrawer );
		    DrawTableA( TheDrawer );
		    DrawTableBLabel( TheDrawer );
		    DrawTableB( TheDrawer );
		    DrawTableCLabel( TheDrawer );
		    DrawTableC( TheDrawer );
		    DrawTableDLabel( TheDrawer );
		    DrawTableD( TheDrawer );
	    }

        /// <summary>
        /// The same test as in PQSLimitPage: true only for TREND results whose quantity is VA, VAR,
        /// POWER_FACTOR, or WATTS with any qualifier except DC.
        /// </summary>
        private static bool IsTrendPowerOrTrendEnergy( DataResult TheResult )
		        => TheResult.Code.TabType == TabType.TREND &&
		           ( ( TheResult.Code.Quantity == QUANTITY.WATTS && TheResult.Code.Qualifier != QUALIFIER.DC ) ||
		            TheResult.Code.Quantity == QUANTITY.VA ||
		            TheResult.Code.Quantity == QUANTITY.VAR ||
		            TheResult.Code.Quantity == QUANTITY.POWER_FACTOR );

	    /// <summary>
	    /// Power traces are chosen for the quantities accepted above and Regular traces for
	    /// everything else; the choice decides which configuration GetLimitTable receives.
	    /// </summary>
	    private static TrendConfiguration GetTableConfiguration( PQSTraces TheTraces , DataResult TheResult )
	    {
		    TrendConfiguration result = TheTraces.Regular;
		    if( IsTrendPowerOrTrendEnergy( TheResult ) )
		    {
			    result = TheTraces.Power;
		    }            

		    return result;
	    }

	    private static string GetTableLabel( DataResult TheResult )
		    =>  $"{TheResult.Code.Text} - Limits";
        
        /// <summary>
        /// Unlike the graph page, this has no flag to turn tables off. The table is built whenever
        /// the result has limit data; otherwise it returns null and IsTableEmpty stays false.
        /// </summary>
        private static PQSTable GetTable( DataResult TheResult , TrendConfiguration TheTableConfiguration , out bool IsTableEmpty )
	    {
		    PQSTable result = null;
		    IsTableEmpty = false;
		    if( TheResult.HasLimitTable() )
		    {
			    result = PQSTable.CreateLimitTable( TheResult.GetLimitTable( TheTableConfiguration ) , TheResult.Limit );
			    IsTableEmpty = result.IsEmpty;
		    }
		    
		    return result;
	    }

        /// <summary>
        /// The four slots are filled independently. A null result leaves its label and table null
        /// and its empty flag false, and a slot's empty flag comes only from its table's IsEmpty.
        /// </summary>
        public static PQSLimitTableOnlyPage Create( XImage TheLogo , string TheTitle , bool WantPageNumber ,
			    PQSTraces TheTraces , 
				DataResult TheResultA , DataResult TheResultB ,
			    DataResult TheResultC , DataResult TheResultD ,
			    out bool IsAEmpty , out bool IsBEmpty , out bool IsCEmpty , out bool IsDEmpty )
        {
	        string resultALabel = null;
	        PQSTable resultATable = null;
	        if( TheResultA != null )
	        {
		        TrendConfiguration resultAConfiguration = GetTableConfiguration( TheTraces , TheResultA );
		        resultALabel = GetTableLabel( TheResultA );
		        resultATable = GetTable( TheResultA , resultAConfiguration , out bool resultAIsTableEmpty );
		        // With no limit data, GetTable reports not empty, so this slot is not flagged as
		        // empty even though nothing will be drawn there.
		        IsAEmpty = resultAIsTableEmpty;
	        }
	        else
	        {
		        IsAEmpty = false;
	        }

	        string resultBLabel = null;
	        PQSTable resultBTable = null;
	        if( TheResultB != null )
	        {
		        TrendConfiguration resultBConfiguration = GetTableConfiguration( TheTraces , TheResultB );
		        resultBLabel = GetTableLabel( TheResultB );
		        resultBTable = GetTable( TheResultB , resultBConfiguration , out bool resultBIsTableEmpty );
		        IsBEmpty = resultBIsTableEmpty;
	        }
	        else
	        {
		        IsBEmpty = false;
	        }

	        string resultCLabel = null;
	        PQSTable resultCTable = null;
	        if( TheResultC != null )
	        {
		        TrendConfiguration resultCConfiguration = GetTableConfiguration( TheTraces , TheResultC );
		        resultCLabel = GetTableLabel( TheResultC );
		        resultCTable = GetTable( TheResultC , resultCConfiguration , out bool resultCIsTableEmpty );
		        IsCEmpty = resultCIsTableEmpty;
	        }
	        else
	        {
		        IsCEmpty = false;
	        }

	        string resultDLabel = null;
	        PQSTable resultDTable = null;
	        if( TheResultD != null )
	        {
		        TrendConfiguration resultDConfiguration = GetTableConfiguration( TheTraces , TheResultD );
		        resultDLabel = GetTableLabel( TheResultD );
		        resultDTable = GetTable( TheResultD , resultDConfiguration  , out bool resultDIsTableEmpty );
		        IsDEmpty = resultDIsTableEmpty;
	        }
	        else
	        {
		        IsDEmpty = false;
	        }

	        // Null labels and tables are passed through unchanged; Write relies on those nulls to
	        // skip the slots that have no content.
	        return new PQSLimitTableOnlyPage( TheLogo , TheTitle , WantPageNumber ,
        		    resultALabel , resultATable ,
        		    resultBLabel , resultBTable ,
        		    resultCLabel , resultCTable ,
        		    resultDLabel , resultDTable );
        }
    }
}
