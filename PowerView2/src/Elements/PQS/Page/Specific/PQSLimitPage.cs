/*
 * Builds and draws a report page that shows up to two limit graphs, A above B, each with a
 * caption, an optional limit table and a rendered graph image. Create does the work for each side:
 * it picks the trace configuration, builds the table and measures it against a five-row sample
 * table. The height difference becomes a vertical shift for the graph image and a matching change
 * to its pixel height. It also reports whether that side's graph and table are both empty. Write
 * then draws the base page and each non-null part at fixed positions, with each graph's Y position
 * moved by its stored shift.
 */
using System;
using System.Drawing;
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
    public class PQSLimitPage : PQSStandardPage
    {
		/// <summary>
		/// Every layout constant below is copied from PQSResultPage during type initialization, so
		/// this page uses the same positions, fonts, pens and spacing; editing those values there
		/// changes this page too.
		/// </summary>
		public static readonly double LabelSpace = PQSResultPage.LabelSpace;
		public static readonly double TableSpace = PQSResultPage.TableSpace;
		
		public static readonly XPoint GraphLabelLocation = PQSResultPage.GraphLabelLocation;
		public static readonly XFont GraphLabelFont = PQSResultPage.GraphLabelFont;
		public static readonly XBrush GraphLabelBrush = PQSResultPage.GraphLabelBrush;
		public static readonly PQSDrawer.Alignment GraphLabelAlignment = PQSResultPage.GraphLabelAlignment;
		public static readonly XPoint GraphTableLocation = PQSResultPage.GraphTableLocation;
		public static readonly XPen GraphTablePen = PQSResultPage.GraphTablePen;
		public static readonly PQSDrawer.Alignment GraphTableAlignment = PQSResultPage.GraphTableAlignment;
		public static readonly XFont GraphTableLabelFont = PQSResultPage.GraphTableLabelFont;
		public static readonly XBrush GraphTableLabelBrush = PQSResultPage.GraphTableLabelBrush;
		public static readonly XFont GraphTableValueFont = PQSResultPage.GraphTableValueFont;
		public static readonly XBrush GraphTableValueBrush = PQSResultPage.GraphTableValueBrush;

		public static readonly XPoint GraphLocation = PQSResultPage.GraphLocation;
		public static readonly Size GraphInitialPixelSize = PQSResultPage.GraphInitialPixelSize;
		/// <summary>
		/// GraphSizeLimit serves two roles: it is the bounding box passed to DrawAdjustedImage, and
		/// its width converts a point shift into a pixel change in GetGraphPixelSize.
		/// </summary>
		public static readonly XSize GraphSizeLimit = PQSResultPage.GraphSizeLimit;
		public static readonly PQSDrawer.Alignment GraphAlignment = PQSResultPage.GraphAlignment;

		public static readonly double GraphYOffset = PQSResultPage.GraphYOffset;
		public static readonly XPoint GraphALabelLocation = PQSResultPage.GraphALabelLocation;
		public static readonly XPoint GraphATableLocation = PQSResultPage.GraphATableLocation;
		public static readonly XPoint GraphAInitialLocation = PQSResultPage.GraphAInitialLocation;

		public static readonly XPoint GraphBLabelLocation = PQSResultPage.GraphBLabelLocation;
		public static readonly XPoint GraphBTableLocation = PQSResultPage.GraphBTableLocation;
		public static readonly XPoint GraphBInitialLocation = PQSResultPage.GraphBInitialLocation;

	    public string GraphALabel { get; private set; }
	    public PQSTable GraphATable { get; private set; }
		public XImage GraphA { get; private set; }
		/// <summary>
		/// Points added to GraphAInitialLocation.Y when drawing; it is negative when no table was
		/// built, which moves the graph up into the unused table space.
		/// </summary>
		public double GraphAYShift { get; private set; }
		
	    public string GraphBLabel { get; private set; }
	    public PQSTable GraphBTable { get; private set; }
		public XImage GraphB { get; private set; }
		public double GraphBYShift { get; private set; }
		
	    /// <summary>
	    /// Private; instances come only from Create, which computes the shifts and renders the
	    /// images that are stored here.
	    /// </summary>
	    private PQSLimitPage( XImage TheLogo , string TheTitle , bool WantPageNumber , string TheGraphALabel , PQSTable TheGraphATable , XImage TheGraphA , double TheGraphAYShift , string TheGraphBLabel , PQSTable TheGraphBTable , XImage TheGraphB , double TheGraphBYShift ) : base( TheLogo , TheTitle , WantPageNumber )
	    {
			GraphALabel = TheGraphALabel;
			GraphATable = TheGraphATable;
			GraphA = TheGraphA;
			GraphAYShift = TheGraphAYShift;

			GraphBLabel = TheGraphBLabel;
			GraphBTable = TheGraphBTable;
			GraphB = TheGraphB;
			GraphBYShift = TheGraphBYShift;
	    }
	    
	    private void DrawGraphALabel( PQSDrawer TheDrawer )
	    {
		    if( GraphALabel != null )
		    {
			    TheDrawer.DrawText( GraphALabel , GraphLabelFont , GraphLabelBrush , GraphALabelLocation , GraphLabelAlignment );
		    }
	    }
	    
	    private void DrawGraphATable( PQSDrawer TheDrawer )
	    {
		    if( GraphATable != null )
		    {
			    TheDrawer.DrawTable( GraphATable , GraphTablePen , GraphATableLocation , GraphTableLabelFont , 
						    GraphTableLabelBrush , GraphTableValueFont , GraphTableValueBrush , GraphTableAlignment );
		    }
	    }
	    
	    private void DrawGraphA( PQSDrawer TheDrawer )
	    {
		    if( GraphA != null )
		    {
			    // Only Y is shifted; X stays at the initial location, so a taller table pushes the
			    // graph down without moving it sideways.
			    XPoint actualLocation = new XPoint( GraphAInitialLocation.X , GraphAInitialLocation.Y + GraphAYShift );
			    TheDrawer.DrawAdjustedImage( GraphA , actualLocation , GraphSizeLimit , GraphAlignment );
		    }
	    }
	    
	    private void DrawGraphBLabel( PQSDrawer TheDrawer )
	    {
		    if( GraphBLabel != null )
		    {
			    TheDrawer.DrawText( GraphBLabel , GraphLabelFont , GraphLabelBrush , GraphBLabelLocation , GraphLabelAlignment );
		    }
	    }
	    
	    private void DrawGraphBTable( PQSDrawer TheDrawer )
	    {
		    if( GraphBTable != null )
		    {
			    TheDrawer.DrawTable( GraphBTable , GraphTablePen , GraphBTableLocation , GraphTableLabelFont , 
					    GraphTableLabelBrush , GraphTableValueFont , GraphTableValueBrush , GraphTableAlignment );
		    }
	    }
	    
	    private void DrawGraphB( PQSDrawer TheDrawer )
	    {
		    if( GraphB != null )
		    {
			    XPoint actualLocation = new XPoint( GraphBInitialLocation.X , GraphBInitialLocation.Y + GraphBYShift );
			    TheDrawer.DrawAdjustedImage( GraphB , actualLocation , GraphSizeLimit , GraphAlignment );
		    }
	    }

	    /// <summary>
	    /// The base page is drawn first, then A's caption, table and graph, then B's. Each part is
	    /// skipped when null, so a page built with only result A leaves the B area blank.
	    /// </summary>
	    public override void Write( PQSDrawer TheDrawer , int TheNumber = -1 , int TheTotalNumber = -1 )
	    {     
		    base.Write( TheDrawer , TheNumber , TheTotalNumber );                                
		    DrawGraphALabel( TheDrawer );
		    DrawGraphATable( TheDrawer );
		    DrawGraphA( TheDrawer );
		    DrawGraphBLabel( TheDrawer );
		    DrawGraphBTable( TheDrawer );
		    DrawGraphB( TheDrawer );
	    }

	    /// <summary>
	    /// True only for TREND results whose quantity is VA, VAR, POWER_FACTOR, or WATTS with any
	    /// qualifier except DC; for example, a DC WATTS trend returns false and uses the regular
	    /// traces.
	    /// </summary>
	    private static bool IsTrendPowerOrTrendEnergy( DataResult TheResult )
		    => TheResult.Code.TabType == TabType.TREND &&
		       ( ( TheResult.Code.Quantity == QUANTITY.WATTS && TheResult.Code.Qualifier != QUALIFIER.DC ) ||
		       TheResult.Code.Quantity == QUANTITY.VA ||
		       TheResult.Code.Quantity == QUANTITY.VAR ||
		       TheResult.Code.Quantity == QUANTITY.POWER_FACTOR );

	    private static TrendConfiguration GetGraphConfiguration( PQSTraces TheTraces , DataResult TheResult )
	    {
		    // Regular traces are the default; Power traces replace them for the quantities
		    // accepted above.
		    TrendConfiguration result = TheTraces.Regular;
		    if( IsTrendPowerOrTrendEnergy( TheResult ) )
		    {
			    result = TheTraces.Power;
		    }            

		    return result;
	    }

	    private static string GetGraphLabel( DataResult TheResult )
		        =>  $"{TheResult.Code.Text} - Limits";
	    
	    /// <summary>
	    /// The result is a reference table of five one-cell label rows, each holding "A". Its
	    /// height under GraphTableLabelFont is the baseline that real table heights are compared
	    /// against in GetExtraTableSpace and GetGraphShift.
	    /// </summary>
	    private static PQSTable GetSampleTable()
	    {
		    const int TableSampleHorizontal = 1;
		    const int TableSampleVertical = 4;
		    
		    // Only the sum matters here: the split between 1 and 4 produces five identical rows.
		    const int total = TableSampleHorizontal + TableSampleVertical;

		    PQSTable result = new PQSTable();
		    for( int i = 0 ; i < total ; i++ )
		    {
			    PQSTableRow resultRow = new PQSTableRow();
			    PQSTableCell resultCell = new PQSTableCell( PQSTableCell.TextType.Label , PQSTableCell.TextAlignType.Left , "A" );
			    resultRow.Cells.Add( resultCell );
			    result.Rows.Add( resultRow );
		    }
		    
		    return result;
	    }

	    private static double GetExtraTableSpace()
	    {
		    double sampleTableSpace = PQSDrawer.GetTableHeight( GetSampleTable(), GraphTableLabelFont );
		    // The space reserved for a table beyond the height of the sample table; GetGraphTable
		    // negates it so that a page without a table moves the graph up by the whole reserved
		    // space.
		    double result = TableSpace - sampleTableSpace;
		    return result;
	    }

	    private static PQSTable GetGraphTable( bool WantTable , DataResult TheResult , TrendConfiguration TheGraphConfiguration , out double TheGraphTableHeight , out bool IsTableEmpty )
	    {
		    PQSTable result = null;
		    // Default height equals sampleHeight − TableSpace. GetGraphShift subtracts
		    // sampleHeight again, so with no table the shift comes out as exactly −TableSpace.
		    TheGraphTableHeight = -GetExtraTableSpace();
			IsTableEmpty = false;

		    // A table is built only when the caller wants tables and the result has limit data;
		    // otherwise the result stays null and the default height above is kept.
		    if( WantTable && TheResult.HasLimitTable() )
		    {
				result = PQSTable.CreateLimitTable( TheResult.GetLimitTable( TheGraphConfiguration ) , TheResult.Limit );
		    }

		    if( result != null )
		    {
			    TheGraphTableHeight = PQSDrawer.GetTableHeight( result , GraphTableLabelFont );
				// IsTableEmpty stays false whenever no table is built, so Create never reports
				// that side as empty in that case, even if its graph is empty.
				IsTableEmpty = result.IsEmpty;
			}
                                
		    return result;

	    }

	    private static double GetGraphShift( double TheGraphTableHeight )
	    {
		    double sampleTableHeight = PQSDrawer.GetTableHeight( GetSampleTable(), GraphTableLabelFont );
		    // Positive when the real table is taller than the five-row sample, which pushes the
		    // graph down; negative when it is shorter, which pulls the graph up.
		    double result = TheGraphTableHeight - sampleTableHeight;

		    return result;
	    }

	    private static Size GetGraphPixelSize( double TheGraphShift )
	    {
		    // PointsPerPixel cancels out of the height formula below, leaving height = round(H − W
		    // · shift / GraphSizeLimit.Width). The shift is scaled by the same ratio the image
		    // will be fitted with horizontally.
		    double addition = PointsPerPixel * GraphInitialPixelSize.Width / GraphSizeLimit.Width;
		    int width = GraphInitialPixelSize.Width;
		    // For example, with W = 1000 px, GraphSizeLimit.Width = 500 pt and a shift of 12 pt,
		    // the height drops by 24 px. A negative shift of −12 pt adds 24 px, so the graph grows
		    // into the freed space. Width is never changed.
		    int height = (int) Math.Round( GraphInitialPixelSize.Height - addition * TheGraphShift / PointsPerPixel );

		    return new Size( width , height );
	    }

        /// <summary>
        /// Sides A and B are handled independently. A null result leaves that side's label, table
        /// and image null and its shift at 0, and sets its empty flag to false.
        /// </summary>
        public static PQSLimitPage Create( XImage TheLogo , string TheTitle , bool WantPageNumber ,
			    PQSTraces TheTraces , bool WantTable , DataResult TheResultA , DataResult TheResultB ,
			    out bool IsAEmpty , out bool IsBEmpty )
        {
            // Reused for both sides; each branch assigns it before use.
            Size resultSize;
	        
	        string resultALabel = null;
	        PQSTable resultATable = null;
	        XImage resultAImage = null;
	        double resultATableHeight = 0f;
	        double resultAShift = 0f;
			if( TheResultA != null )
	        {
		        TrendConfiguration resultAConfiguration = GetGraphConfiguration( TheTraces , TheResultA );
		        resultALabel = GetGraphLabel( TheResultA );
		        // Order matters: the table height sets the shift, the shift sets the pixel size,
		        // and the bitmap is rendered at that size.
		        resultATable = GetGraphTable( WantTable , TheResultA , resultAConfiguration , out resultATableHeight , out bool resultAIsTableEmpty );
		        resultAShift = GetGraphShift( resultATableHeight );
		        resultSize = GetGraphPixelSize( resultAShift );
				resultAImage = TheResultA.GetGraphBitmapForLimit( resultSize , resultAConfiguration , out bool resultAIsGraphEmpty ).ToXImage();
				// A side counts as empty only when both its graph and its table are empty.
				IsAEmpty = resultAIsGraphEmpty &&
				           resultAIsTableEmpty;
			}
	        else
	        {
		        IsAEmpty = false;
	        }
	        
	        string resultBLabel = null;
	        PQSTable resultBTable = null;
	        XImage resultBImage = null;
	        double resultBTableHeight = 0f;
	        double resultBShift = 0f;
			if( TheResultB != null )
	        {
		        TrendConfiguration resultBConfiguration = GetGraphConfiguration( TheTraces , TheResultB );
		        resultBLabel = GetGraphLabel( TheResultB );
		        resultBTable = GetGraphTable( WantTable , TheResultB , resultBConfiguration , out resultBTableHeight , out bool resultBIsTableEmpty );
		        resultBShift = GetGraphShift( resultBTableHeight );
		        // B's pixel size depends only on B's own table height, so the two graphs can end
		        // up with different heights on the same page.
		        resultSize = GetGraphPixelSize( resultBShift );
				resultBImage = TheResultB.GetGraphBitmapForLimit( resultSize , resultBConfiguration , out bool resultBIsGraphEmpty ).ToXImage();
				IsBEmpty = resultBIsGraphEmpty &&
				           resultBIsTableEmpty;
			}
	        else
	        {
		        IsBEmpty = false;
	        }

			return new PQSLimitPage( TheLogo , TheTitle , WantPageNumber , 
					resultALabel , resultATable , resultAImage , resultAShift ,
					resultBLabel , resultBTable , resultBImage , resultBShift );
        }
    }
}
