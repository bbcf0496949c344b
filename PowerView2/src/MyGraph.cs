/*
 * Extends the ProEssentials Pesgo graph control with the graph's state, events and annotation
 * bookkeeping, and draws IEC flag rows over the plotted records. Several features share the
 * graph's annotation arrays, so fixed index ranges below give each feature its own block of slots.
 * makeFlagAnnotations runs when both sides show IEC 61000 quantities and the open file is a
 * TSQFile. It wipes the flag block, reads flagged record ranges from the file, and writes each
 * range as four annotations on a row near the top of the manual Y range. CheckFlagSlots is called
 * before every span so that writing stays inside the flag block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PowerView2;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Files.IEC;
using PowerView2.Organizers;
using Gigasoft.ProEssentials.Enums;
using PQProFramework;
using PowerView2.Files;
using PowerView2.Addons;

namespace PowerView2
{
    public partial class MyGraph : Gigasoft.ProEssentials.Pesgo
    {
        #region Public Variables

        /// <summary>
        /// Graph settings read here in two ways: gs.leftLine colours two annotation slots, and
        /// gs.subsets supplies per-channel on/off flags for the RVC row, with the left side's
        /// channels first.
        /// </summary>
        public GraphSettings gs;
        public TabType mode { get; private set; }
        public double offset;
        /// <summary>
        /// channels and channelsR are the left and right channel counts. makeFlagAnnotations reads
        /// gs.subsets as channels left entries followed by channelsR right entries, so these counts
        /// must match the layout of that array.
        /// </summary>
        int channels, minmax, channelsR, minmaxR;
        private DataBox tipper1;
        private List<DataBox> dataBoxes;
        public double[] times;
        public Font dataBoxFont;
        public Color dataBoxFontColor;
        public PowerView2.Addons.GraphCalculator Calculator { get; private set; }
        private YAxisSettings lAxis;
        private YAxisSettings rAxis;
        private QuantityUUID leftSide;
        private QuantityUUID rightSide;
        private int tipperLoc;
        public DateTime startTime, endTime;
        private bool movedByArrow;
        private double numWave;
        private bool continuousManual;
        private bool continuous;
        private System.Windows.Forms.Label timeStamp;
        private DateTime lastModified;
        private Hashtable scaling;
        private PowerView2.Interfaces.IXAxisSettings xaxis;
        private bool showingDataBox;
        public List<Color> demandColours;
        private List<string> dbSubs;
        public List<int> demandTimes;
        private string leftUnit, rightUnit, leftUnit4, rightUnit4;
        private int resUnitL, resUnitR;
        private float ratedL, ratedR;
        private bool showHint;
        private double interval1, frequency;
        private ToolTip tooler;
        public double minTime, maxTime;
        public int numHarmWave;
        public double startHarmWave;
        public event XAxisChangedHandler xAxisChanged;
        public event HarmonicsChanged harmChange;
        public event EventHandler GraphSettingsChanged;
        public event EventHandler yLAxisChanged;
        public event EventHandler dataBoxColorChanged;
        public event XAxisChangedHandler XAxisScaleChanged;
        public event WantsStartTimes WantsStarts;
        public event UnitChangeHandler WantsUnitChange;
        public event EventHandler DataBoxPasted;
        public event EventHandler DeltaTimePasted;
        public event OneChannelHandler OneChannelForDemand;
        public event System.Windows.Forms.MouseEventHandler GraphClick;
        public double minHarm, maxHarm;
        public bool wantInterharmonics;
        private PQProFramework.PrecisionTable prec;
        public int numRecordsInFile;
        private int samplesPerCycle;
        private float[] harmAnglesL, harmAnglesR;
        public event EventHandler Adjusted;
        private Bitmap backBuffer;
        public double origMaxHarm;
        public double origMinHarm;
        public bool dcHarm;
        private bool indy4L, indy4R;
        public double lastRecordFrequency;
        private int currFX;
        public double currHarm;
        public bool demandOne;
        private Point lastMouseMove;
        public float barOffset;
        public double demandBarOffset;
        private int integrationPeriod;
        private PowerView2.Organizers.DeltaTimeOrganizer MainDeltaTimeOrganizer;
        private string shortL, shortR;
        private int WaveformStartRecord;
        public int Shift;
        public bool DoNotSetSubsetLabels;
        public bool DoNotSetTrendConfiguration;
        private MyTab m_Parent;
        private bool previousharmMode;
        private bool harmMode;
        private Point MouseLocationForTipperman;
        #endregion

        #region Annotation Ranges

        // Event Annotations
        public const int EventAnnotationStart = 0;
        /// <summary>
        /// Covers slots 0 to 9999. Each range starts where the previous one ends (start plus
        /// amount), so growing any amount means moving every later start as well.
        /// </summary>
        public const int EventAnnotationAmount = 10000;

        // Databox Annotations
        public const int DataboxAnnotationStart = 10000;
        /// <summary>
        /// Covers slots 10000 to 10999, directly after the event range.
        /// </summary>
        public const int DataboxAnnotationAmount = 1000;

        // Bubble Annotations
        public const int BubbleAnnotationStart = 11000;
        /// <summary>
        /// Covers slots 11000 to 11999.
        /// </summary>
        public const int BubbleAnnotationAmount = 1000;

        // Delta-Time Annotations
        public const int DeltaTimeAnnotationStart = 12000;
        /// <summary>
        /// Covers slots 12000 to 12999.
        /// </summary>
        public const int DeltaTimeAnnotationAmount = 1000;

        // Flag Annotations
        public const int FlagAnnotationStart = 13000;
        /// <summary>
        /// Covers slots 13000 to 22999. makeFlagAnnotations clears this whole block, and
        /// CheckFlagSlots uses it as the hard upper limit for flag spans.
        /// </summary>
        public const int FlagAnnotationAmount = 10000;

        // Reference Annotations
        public const int ReferenceAnnotationStart = 23000;
        /// <summary>
        /// Covers slots 23000 to 23999. This is the block a flag overflow would run into, which is
        /// why CheckFlagSlots throws first.
        /// </summary>
        public const int ReferenceAnnotationAmount = 1000;

        #endregion

        #region Handlers

        /// <summary>
        /// Both quantities must be non-null IEC_61000 quantities, since their Quantity values
        /// decide which flag rows are drawn. The grid's ManualMinY and ManualMaxY must already be
        /// set, because every row's height is computed from them.
        /// </summary>
        public void makeFlagAnnotations(QuantityUUID quantityTypeL, QuantityUUID quantityTypeR)
        {
            // In any other case, such as a different file type, a null quantity or a non-IEC tab,
            // the method does nothing: it neither clears old flags nor repaints.
            var file = AppContext.File as TSQFile;
            if(file != null && quantityTypeL != null && quantityTypeL.TabType == TabType.IEC_61000
                && quantityTypeR != null && quantityTypeR.TabType == TabType.IEC_61000)
            {
                // Only 50 and 60 give labels for the two cycle-based rows. At any other frequency
                // both labels stay empty strings, so those spans are still drawn but without text.
                int freq = file.HeadersInfo.GetFrequency();
                string flag1 = "", flag2 = "";
                if (freq == 50)
                {
                    flag1 = "10 cyc";
                    flag2 = "150 cyc";
                }
                else if (freq == 60)
                {
                    flag1 = "12 cyc";
                    flag2 = "180 cyc";
                }
                // Clears all previously written flag annotations
                int index = FlagAnnotationStart;
                // Parking every flag slot at -9999 with type 0 and white removes spans left by an
                // earlier call that had more flags than this one. Text is not reset here, so each
                // span below writes its own Text values.
                for (int i = 0; i < FlagAnnotationAmount; i++)
                {
                    PeAnnotation.Graph.X[index] = -9999;
                    PeAnnotation.Graph.Y[index] = -9999;
                    PeAnnotation.Graph.Color[index] = Color.White;
                    PeAnnotation.Graph.Type[index] = 0;
                    index++;
                }
                // Writing starts again at the first flag slot. From here, index only moves forward
                // by four per span.
                index = FlagAnnotationStart;
                int[] loc = new int[] { 232, 187, 202, 217,
                                        247, 262, 277, 292,
                                        307, 322, 337, 352};
                float fSize = System.Convert.ToSingle(.8);
                PeAnnotation.Graph.TextLocation.CopyFrom(loc);

                // Each source starts as an empty array, so a source the file does not provide
                // makes its row loop run zero times.
                int[] flag12R = new int[0];
                int[] flag180R = new int[0];
                int[] flag10R = new int[0];
                int[] flag10S = new int[0];
                int[] twoH = new int[0];
                IECRVCFlag[] rvcs = new IECRVCFlag[0];
                // The five record-flag arrays are loaded only when flag settings exist and their
                // first entry is 0. RVC flags are loaded below whatever that setting holds.
                if (AppContext.File.IECStorage.Get_IEC_FlagSettings() != null
                    && AppContext.File.IECStorage.Get_IEC_FlagSettings()[0] == 0)
                {
                    if (AppContext.File.IECFunctions.Flag12Record_Array != null)
                    {
                        flag12R = AppContext.File.IECFunctions.Flag12Record_Array;
                    }
                    if (AppContext.File.IECFunctions.Flag180Record_Array != null)
                    {
                        flag180R = AppContext.File.IECFunctions.Flag180Record_Array;
                    }
                    if (AppContext.File.IECFunctions.Flag10MinRecord_Array != null)
                    {
                        flag10R = AppContext.File.IECFunctions.Flag10MinRecord_Array;
                    }
                    if (AppContext.File.IECFunctions.Flag10SecRecord_Array != null)
                    {
                        flag10S = AppContext.File.IECFunctions.Flag10SecRecord_Array;
                    }
                    if (AppContext.File.IECFunctions.FlagTwoHourRecord_Array != null)
                    {
                        twoH = AppContext.File.IECFunctions.FlagTwoHourRecord_Array;
                    }
                }
                if (AppContext.File.IECFunctions.RVCFlags != null)
                {
                    rvcs = AppContext.File.IECFunctions.RVCFlags;
                }
                // Slots 0 and 1 lie in the event annotation range, not the flag range. They take
                // the left line colour from gs on every call that gets past the first check.
                PeAnnotation.Graph.Color[0] = gs.leftLine;
                PeAnnotation.Graph.Color[1] = gs.leftLine;
               
                // Rows are stacked downward from the top of the manual Y range, 3% apart. For
                // example, with ManualMinY 200 and ManualMaxY 260 the span is 60, so the 12-cycle
                // row sits at 60*0.97+200 = 258.2, the 180-cycle row at 256.4, 10-min at 254.6,
                // 10-sec at 252.8, 2-hour at 251 and RVC at 249.2.
                double manMax = ((Gigasoft.ProEssentials.ConfigureGridItems)this.PeGrid.Configure).ManualMaxY;
                double manMin = ((Gigasoft.ProEssentials.ConfigureGridItems)this.PeGrid.Configure).ManualMinY;
                float flag121 = Convert.ToSingle((manMax - manMin) * .97 + manMin);
                float flag1801 = Convert.ToSingle((manMax - manMin) * .94 + manMin);
                float flag101 = Convert.ToSingle((manMax - manMin) * .91 + manMin);
                float flag10secon = Convert.ToSingle((manMax - manMin) * .88 + manMin);
                float twoHour = Convert.ToSingle((manMax - manMin) * .85 + manMin);
                float rvc = Convert.ToSingle((manMax - manMin) * .82 + manMin);
                // Sorts each side into a group that picks the flag rows. Group 1 covers
                // magnitudes, unbalance, THD and harmonics; 2 is power frequency; 3 is flicker; 4
                // is rapid voltage change. Mains signalling and any quantity not listed stay at 0,
                // which draws no rows.
                int typeL = 0, typeR = 0;
                switch (quantityTypeL.Quantity)
                {
                    case QUANTITY.IEC_MAGNITUDE:
                    case QUANTITY.IEC_VUNBALANCE:
                    case QUANTITY.IEC_THDV:
                    case QUANTITY.IEC_THDI:
                    case QUANTITY.IEC_HARMONICS:
                    case QUANTITY.IEC_INTERHARMONICS:
                    case QUANTITY.IEC_CURRENT_MAGNITUDE:
                    case QUANTITY.IEC_CURRENT_HARMONICS:
                    case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    case QUANTITY.IEC_IUNBALANCE:
                        typeL = 1;
                        break;
                    case QUANTITY.POWER_FREQUENCY:
                        typeL = 2;
                        break;
                    case QUANTITY.IEC_FLICKER:
                    case QUANTITY.IEC_FLICKER_PINST:
                    case QUANTITY.IEC_FLICKER_PST:
                    case QUANTITY.IEC_FLICKER_PLT:
                        typeL = 3;
                        break;
                    case QUANTITY.IEC_MAINSSIGNALLING:
                        typeL = 0;
                        break;
                    case QUANTITY.IEC_RAPIDVCHANGE:
                        typeL = 4;
                        break;
                    default:
                        break;
                }
                switch (quantityTypeR.Quantity)
                {
                    case QUANTITY.IEC_MAGNITUDE:
                    case QUANTITY.IEC_VUNBALANCE:
                    case QUANTITY.IEC_THDV:
                    case QUANTITY.IEC_THDI:
                    case QUANTITY.IEC_HARMONICS:
                    case QUANTITY.IEC_INTERHARMONICS:
                    case QUANTITY.IEC_CURRENT_MAGNITUDE:
                    case QUANTITY.IEC_CURRENT_HARMONICS:
                    case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    case QUANTITY.IEC_IUNBALANCE:
                        typeR = 1;
                        break;
                    case QUANTITY.POWER_FREQUENCY:
                        typeR = 2;
                        break;
                    case QUANTITY.IEC_FLICKER:
                    case QUANTITY.IEC_FLICKER_PINST:
                    case QUANTITY.IEC_FLICKER_PST:
                    case QUANTITY.IEC_FLICKER_PLT:
                        typeR = 3;
                        break;
                    case QUANTITY.IEC_MAINSSIGNALLING:
                        typeR = 0;
                        break;
                    case QUANTITY.IEC_RAPIDVCHANGE:
                        typeR = 4;
                        break;
                    default:
                        break;
                }
                // Each flag array is flat pairs of record numbers, {start0, end0, start1, end1,
                // ...}, so the loops step i by 2. If either side is group 1, three rows are drawn:
                // 12/10-cycle, 180/150-cycle and 10-min.
                if (typeL == 1 || typeR == 1)
                {
                    // CheckFlagSlots runs before the four writes of every span. Only the first
                    // span of a row carries the label and font size; later spans get empty text,
                    // so the label appears once per row.
                    for(int i = 0; i < flag12R.Length; i+=2)
                    {
                        CheckFlagSlots(index);
                        int start = flag12R[i];
                        if (i == 0)
                        {
                            PeAnnotation.Graph.Text[index] = flag1;
                            PeAnnotation.Graph.FontSize[index] = Convert.ToSingle(fSize);
                        }
                        else
                        {
                            PeAnnotation.Graph.Text[index] = "";
                        }
                        // Pairs whose next start is one past the current end are joined into one
                        // span. For example, {5,8,9,12,20,22} gives two spans: 5..12 (because 8+1
                        // == 9) and 20..22.
                        if(i+2 < flag12R.Length)
                        {
                            while(i+2 < flag12R.Length && (flag12R[i+1] + 1 == flag12R[i+2]))
                            {
                                i += 2;
                            }
                            if(i >= flag12R.Length)
                            {
                                i = flag12R.Length - 1;
                            }
                        }
                        // After merging, i points at the last joined pair, so end is that pair's
                        // end record.
                        int end = flag12R[i + 1];
                        // Every span uses four consecutive slots: slot index (type 16, carries the
                        // label) and index+1 (type 43) at the start X, then index+2 (type 45) and
                        // index+3 (type 16) at the end X. All four sit on this row's Y and are
                        // black.
                        PeAnnotation.Graph.Type[index] = 16;
                        // Values in flag12R are used as is and shifted down by one for the Xii
                        // index. A pair {5,12} therefore spans Xii[0,4] to Xii[0,11].
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                        PeAnnotation.Graph.Y[index] = flag121;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        index++;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                        PeAnnotation.Graph.Y[index] = flag121;
                        PeAnnotation.Graph.Type[index] = 43;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        PeAnnotation.Graph.Text[index] = "";
                        index++;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                        PeAnnotation.Graph.Y[index] = flag121;
                        PeAnnotation.Graph.Type[index] = 45;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        PeAnnotation.Graph.Text[index] = "";
                        index++;
                        PeAnnotation.Graph.Type[index] = 16;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                        PeAnnotation.Graph.Y[index] = flag121;
                        PeAnnotation.Graph.Text[index] = "";
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        index++;
                    }
                    // This row, like the 10-min and 2-hour rows, adds 1 to both record numbers
                    // before the same minus-one indexing. A pair {5,12} here spans Xii[0,5] to
                    // Xii[0,12], one point later than the same pair in the 12-cycle row.
                    for (int i = 0; i < flag180R.Length; i+=2)
                    {
                        CheckFlagSlots(index);
                        int start = flag180R[i] + 1;
                        if(i == 0)
                        {
                            PeAnnotation.Graph.Text[index] = flag2;
                            PeAnnotation.Graph.FontSize[index] = Convert.ToSingle(fSize);
                        }
                        else
                        {
                            PeAnnotation.Graph.Text[index] = "";
                        }
                        if (i + 2 < flag180R.Length)
                        {
                            while (i + 2 < flag180R.Length && (flag180R[i + 1] + 1 == flag180R[i + 2]))
                            {
                                i += 2;
                            }
                            if(i >= flag180R.Length)
                            {
                                i = flag180R.Length - 1;
                            }
                        }
                        int end = flag180R[i + 1] + 1;
                        PeAnnotation.Graph.Type[index] = 16;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                        PeAnnotation.Graph.Y[index] = flag1801;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        index++;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                        PeAnnotation.Graph.Y[index] = flag1801;
                        // Uses the same four-slot layout as the 12-cycle row, but with start
                        // marker type 38 instead of 43 and its own Y value.
                        PeAnnotation.Graph.Type[index] = 38;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        PeAnnotation.Graph.Text[index] = "";
                        index++;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                        PeAnnotation.Graph.Y[index] = flag1801;
                        PeAnnotation.Graph.Type[index] = 45;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        PeAnnotation.Graph.Text[index] = "";
                        index++;
                        PeAnnotation.Graph.Type[index] = 16;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                        PeAnnotation.Graph.Y[index] = flag1801;
                        PeAnnotation.Graph.Text[index] = "";
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        index++;
                    }
                    // The 10-min row for group 1 uses outer type 16 with start marker 41. The
                    // flicker branch below draws a 10-min row with different types.
                    for(int i = 0; i < flag10R.Length; i+=2)
                    {
                        CheckFlagSlots(index);
                        int start = flag10R[i] + 1;
                        if (i == 0)
                        {
                            PeAnnotation.Graph.Text[index] = "10min";
                            PeAnnotation.Graph.FontSize[index] = Convert.ToSingle(fSize);
                        }
                        else
                        {
                            PeAnnotation.Graph.Text[index] = "";
                        }
                        if (i + 2 < flag10R.Length)
                        {
                            while (i + 2 < flag10R.Length && (flag10R[i + 1] + 1 == flag10R[i + 2]))
                            {
                                i += 2;
                            }
                            if(i >= flag10R.Length)
                            {
                                i = flag10R.Length - 1;
                            }
                        }
                        int end = flag10R[i + 1] + 1;
                        PeAnnotation.Graph.Type[index] = 16;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                        PeAnnotation.Graph.Y[index] = flag101;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        index++;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                        PeAnnotation.Graph.Y[index] = flag101;
                        PeAnnotation.Graph.Type[index] = 41;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        PeAnnotation.Graph.Text[index] = "";
                        index++;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                        PeAnnotation.Graph.Y[index] = flag101;
                        PeAnnotation.Graph.Type[index] = 45;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        PeAnnotation.Graph.Text[index] = "";
                        index++;
                        PeAnnotation.Graph.Type[index] = 16;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                        PeAnnotation.Graph.Y[index] = flag101;
                        PeAnnotation.Graph.Text[index] = "";
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        index++;
                    }
                }
                // A power-frequency quantity on either side adds the 10-sec row. It uses outer
                // type 20 and the raw record numbers, with no +1, just like the 12-cycle row.
                if (typeL == 2 || typeR == 2)
                {
                    if (flag10S == null)
                    {
                        flag10S = new int[0];
                    }
                    for (int i = 0; i < flag10S.Length; i+=2)
                    {
                        CheckFlagSlots(index);
                        int start = flag10S[i];
                        if (i == 0)
                        {
                            PeAnnotation.Graph.Text[index] = "10sec";
                            PeAnnotation.Graph.FontSize[index] = Convert.ToSingle(fSize);
                        }
                        else
                        {
                            PeAnnotation.Graph.Text[index] = "";
                        }
                        if (i + 2 < flag10S.Length)
                        {
                            while (i + 2 < flag10S.Length && (flag10S[i + 1] + 1 == flag10S[i + 2]))
                            {
                                i += 2;
                            }
                            if(i >= flag10S.Length)
                            {
                                i = flag10S.Length - 1;
                            }
                        }
                        int end = flag10S[i + 1];
                        PeAnnotation.Graph.Type[index] = 20;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                        PeAnnotation.Graph.Y[index] = flag10secon;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        index++;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                        PeAnnotation.Graph.Y[index] = flag10secon;
                        PeAnnotation.Graph.Type[index] = 38;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        PeAnnotation.Graph.Text[index] = "";
                        index++;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                        PeAnnotation.Graph.Y[index] = flag10secon;
                        PeAnnotation.Graph.Type[index] = 45;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        PeAnnotation.Graph.Text[index] = "";
                        index++;
                        PeAnnotation.Graph.Type[index] = 20;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                        PeAnnotation.Graph.Y[index] = flag10secon;
                        PeAnnotation.Graph.Text[index] = "";
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        index++;
                    }
                }
                // For flicker, the 2-hour row is always added. The 10-min row is drawn here only
                // when neither side is group 1, because in that case the block above has already
                // drawn it at the same Y.
                if (typeL == 3 || typeR == 3)
                {
                    // Flicker on one side and a group 1 quantity on the other, so only the 2-hour
                    // row is added.
                    if(typeL == 1 || typeR == 1)
                    {
                        for (int i = 0; i < twoH.Length; i+=2)
                        {
                            CheckFlagSlots(index);
                            int start = twoH[i] + 1;
                            if (i == 0)
                            {
                                PeAnnotation.Graph.Text[index] = "2 hour";
                                PeAnnotation.Graph.FontSize[index] = Convert.ToSingle(fSize);
                            }
                            else
                            {
                                PeAnnotation.Graph.Text[index] = "";
                            }
                            if (i + 2 < twoH.Length)
                            {
                                while (i + 2 < twoH.Length && (twoH[i + 1] + 1 == twoH[i + 2]))
                                {
                                    i += 2;
                                }
                                if(i >= twoH.Length)
                                {
                                    i = twoH.Length - 1;
                                }
                            }       
                            int end = twoH[i + 1] + 1;
                            // 2-hour spans use outer type 22 and the twoHour Y value, with the +1
                            // record offset.
                            PeAnnotation.Graph.Type[index] = 22;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                            PeAnnotation.Graph.Y[index] = twoHour;
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            index++;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                            PeAnnotation.Graph.Y[index] = twoHour;
                            PeAnnotation.Graph.Type[index] = 38;
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            PeAnnotation.Graph.Text[index] = "";
                            index++;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                            PeAnnotation.Graph.Y[index] = twoHour;
                            PeAnnotation.Graph.Type[index] = 45;
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            PeAnnotation.Graph.Text[index] = "";
                            index++;
                            PeAnnotation.Graph.Type[index] = 22;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                            PeAnnotation.Graph.Y[index] = twoHour;
                            PeAnnotation.Graph.Text[index] = "";
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            index++;
                        }
                    }
                    else
                    {
                        // With no group 1 side, the 10-min row is drawn here using outer type 14,
                        // so it looks different from the group 1 version of the same row.
                        for(int i = 0; i < flag10R.Length; i+=2)
                        {
                            CheckFlagSlots(index);
                            int start = flag10R[i] + 1;
                            if (i == 0)
                            {
                                PeAnnotation.Graph.Text[index] = "10min";
                                PeAnnotation.Graph.FontSize[index] = Convert.ToSingle(fSize);
                            }
                            else
                            {
                                PeAnnotation.Graph.Text[index] = "";
                            }
                            if (i + 2 < flag10R.Length)
                            {
                                while (i + 2 < flag10R.Length && (flag10R[i + 1] + 1 == flag10R[i + 2]))
                                {
                                    i += 2;
                                }
                                if (i >= flag10R.Length)
                                {
                                    i = flag10R.Length - 1;
                                }
                            }
                            int end = flag10R[i + 1] + 1;
                            PeAnnotation.Graph.Type[index] = 14;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                            PeAnnotation.Graph.Y[index] = flag101;
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            index++;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                            PeAnnotation.Graph.Y[index] = flag101;
                            PeAnnotation.Graph.Type[index] = 38;
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            PeAnnotation.Graph.Text[index] = "";
                            index++;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                            PeAnnotation.Graph.Y[index] = flag101;
                            PeAnnotation.Graph.Type[index] = 45;
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            PeAnnotation.Graph.Text[index] = "";
                            index++;
                            PeAnnotation.Graph.Type[index] = 14;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                            PeAnnotation.Graph.Y[index] = flag101;
                            PeAnnotation.Graph.Text[index] = "";
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            index++;
                        }
                        // Matches the 2-hour loop in the other branch slot for slot. Whichever
                        // branch runs, flicker always ends with a 2-hour row after any 10-min row.
                        for (int i = 0; i < twoH.Length; i += 2)
                        {
                            CheckFlagSlots(index);
                            int start = twoH[i] + 1;
                            if (i == 0)
                            {
                                PeAnnotation.Graph.Text[index] = "2 hour";
                                PeAnnotation.Graph.FontSize[index] = Convert.ToSingle(fSize);
                            }
                            else
                            {
                                PeAnnotation.Graph.Text[index] = "";
                            }
                            if (i + 2 < twoH.Length)
                            {
                                while (i + 2 < twoH.Length && (twoH[i + 1] + 1 == twoH[i + 2]))
                                {
                                    i += 2;
                                }
                                if (i >= twoH.Length)
                                {
                                    i = twoH.Length - 1;
                                }
                            }
                            int end = twoH[i + 1] + 1;
                            PeAnnotation.Graph.Type[index] = 22;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                            PeAnnotation.Graph.Y[index] = twoHour;
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            index++;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                            PeAnnotation.Graph.Y[index] = twoHour;
                            PeAnnotation.Graph.Type[index] = 38;
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            PeAnnotation.Graph.Text[index] = "";
                            index++;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                            PeAnnotation.Graph.Y[index] = twoHour;
                            PeAnnotation.Graph.Type[index] = 45;
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            PeAnnotation.Graph.Text[index] = "";
                            index++;
                            PeAnnotation.Graph.Type[index] = 22;
                            PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                            PeAnnotation.Graph.Y[index] = twoHour;
                            PeAnnotation.Graph.Text[index] = "";
                            PeAnnotation.Graph.Color[index] = Color.Black;
                            index++;
                        }
                    }
                }
                // RVC flags carry their own channel, so they are filtered to the channels switched
                // on for whichever side shows RVC before they are drawn.
                if (typeL == 4 || typeR == 4)
                {
                    
                    IECRVCFlag[] rvcsL, rvcsR;
                    // gs.subsets is split by position. Take the first channels entries for the
                    // left side, then skip those and take channelsR for the right side.
                    bool[] chanSubLeft = gs.subsets.Take(channels).ToArray();
                    bool[] chanSubRight = gs.subsets.Skip(channels).Take(channelsR).ToArray();
                    // Channel numbers are 1-based (i+1) and both sides add into one set, so a
                    // channel on in either side counts once. Example: channels=3, channelsR=3,
                    // subsets {T,F,T,F,T,F} gives left {1,3}, right {2}, and the set {1,2,3}.
                    HashSet<int> Channels = new HashSet<int>();
                    if (typeL == 4)
                    {
                        for (int i = 0; i < chanSubLeft.Length; i++)
                        {
                            if (chanSubLeft[i])
                                Channels.Add(i + 1);
                        }
                    }
                    if (typeR == 4)
                    {
                        for (int i = 0; i < chanSubRight.Length; i++)
                        {
                            if (chanSubRight[i])
                                Channels.Add(i + 1);
                        }
                    }
                    // The set is built even when only one side is RVC, and only that side's flags
                    // are added. If neither subset has a true entry, no RVC spans are drawn.
                    IECRVCFlag[] OverallRVCs = rvcs.Where(Flag => Channels.Contains(Flag.Channel)).ToArray();
                    // The filtered flags go through the file's MergeRVCFlags before drawing, so
                    // this loop does no merging of its own, unlike the record rows above.
                    IECRVCFlag[] mergedRVCs = AppContext.File.IECFunctions.MergeRVCFlags(OverallRVCs);
                    for(int i = 0; i < mergedRVCs.Length; i++)
                    {
                        // RVC record numbers are used without the +1 offset, so StartRecordNumber
                        // 5 maps to Xii[0,4].
                        int start = mergedRVCs[i].StartRecordNumber;
                        int end = mergedRVCs[i].FinishRecordNumber;
                        CheckFlagSlots(index);
                        // Text is cleared first so that only the first merged RVC span gets the
                        // "RVC" label.
                        PeAnnotation.Graph.Text[index] = "";
                        if (i == 0)
                        {
                            PeAnnotation.Graph.Text[index] = "RVC";
                            PeAnnotation.Graph.FontSize[index] = Convert.ToSingle(fSize);
                        }
                        PeAnnotation.Graph.Type[index] = 18;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                        PeAnnotation.Graph.Y[index] = rvc;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        index++;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, start - 1];
                        PeAnnotation.Graph.Y[index] = rvc;
                        PeAnnotation.Graph.Type[index] = 38;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        PeAnnotation.Graph.Text[index] = "";
                        index++;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                        PeAnnotation.Graph.Y[index] = rvc;
                        PeAnnotation.Graph.Type[index] = 45;
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        PeAnnotation.Graph.Text[index] = "";
                        index++;
                        PeAnnotation.Graph.Type[index] = 18;
                        PeAnnotation.Graph.X[index] = PeData.Xii[0, end - 1];
                        PeAnnotation.Graph.Y[index] = rvc;
                        PeAnnotation.Graph.Text[index] = "";
                        PeAnnotation.Graph.Color[index] = Color.Black;
                        index++;
                    }

                }
                // Repaints once after all rows are written. If CheckFlagSlots throws, the
                // exception skips this repaint, and the flag block stays cleared with only the
                // spans written before the overflow.
                this.Invalidate();
            }
        }

        /// <summary>
        /// The flag range covers slots 13000 to 22999, which is 10000 slots and so at most 2500
        /// four-slot spans across all rows together. A span starting at index that would reach
        /// beyond 22999, into the reference annotation range, throws before any slot is written.
        /// </summary>
        private void CheckFlagSlots(int index)
        {
            // The last slot a span touches is index+3, which must not go past 22999. For example,
            // index 22996 ends exactly at 22999 and passes, while index 22997 would reach 23000
            // and throws.
            if (index + 3 > FlagAnnotationStart + FlagAnnotationAmount - 1)
            {
                throw new Exception("There are too many IEC flags.");
            }
        }

        #endregion
    }
}
