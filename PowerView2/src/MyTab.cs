/*
 * Provides the shared base for the graph tabs. It hosts one MyGraph, a toolbar of mouse-mode and
 * export buttons, a record track bar with playback controls, left and right measurement combos,
 * and three groups of harmonic radio buttons. Construction builds and wires every control, and
 * MyTabInit then reads the open file through AppContext.File. PostInit later enables the tools and
 * sets the record range. Track bar moves flow through TrackBarValueChanged and RefreshData into
 * the abstract GoToRecord, and combo changes flow through Type_Changed into the abstract
 * MeasurementChanged. Free-text bubbles are TextBubble controls layered on the graph, each paired
 * with two annotation slots from 11000 upward that keep its box anchor and its leader line in
 * graph coordinates.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials.EventArg;
using PowerView2.Configurations;
using PowerView2.Controls;
using PowerView2.Copiers;
using PowerView2.Extensions;
using PowerView2.Files;
using PowerView2.Forms;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Helpers;
using PowerView2.Settings;
using PowerView2.States.Organizers;
using PQProFramework;
using PQProFramework.Data.Info;
using PQProFramework.Helpers;
using Preferences = PowerView2.Preferences;

namespace PowerView2
{
	/// <summary>
	/// Abstract tab base class. Subclasses supply record loading (GoToRecord), measurement reloads
	/// (MeasurementChanged), the combo contents (SetAvailableMeasurements), and the reactions to
	/// the harmonic radio groups.
	/// </summary>
	public abstract class MyTab : TabPage
	{
		public const int DefaultCWRecordsToShow = 5;

		public const int DefaultNonCWRecordsToShow = 1;

		/// <summary>
		/// The graph control. Every bubble, data box, zoom and annotation operation in this class
		/// goes through it.
		/// </summary>
		protected MyGraph pesgo1;

		protected Button next;

		protected Button pause;

		protected Button prev;

		protected Button play;

		protected Button reverse;

		protected Label label;

		protected TrackBar tb;

		/// <summary>
		/// Record count passed to PostInit. It is still zero while the constructor runs.
		/// </summary>
		protected int numRecordL;

		protected int numRecordsInFile;

		protected ComboBox leftCombo;

		protected ComboBox rightCombo;

		protected float[] yLData;

		protected float[] yRData;

		protected double[] xLData;

		protected double[] xRData;

		protected string[] leftSubsets;

		protected string[] rightSubsets;

		protected string unitL;

		protected string unitR;

		protected string unit4L;

		protected string unit4R;

		protected Button zoomIt;

		protected Button unZoom;

		protected Button databox;

		protected Button textButton;

		protected Button pointer;

		protected Button deltaT;

		protected Button snapshot;

		protected Button csv;

		protected Button pqdif;

		protected Constants.I4Mode leftI4Mode;

		protected Constants.I4Mode rightI4Mode;

		protected double[] leftHarmonics;

		protected double[] rightHarmonics;

		protected int leftHarmChannel;

		protected int rightHarmChannel;

		protected bool leftInterharmonics;

		protected bool rightInterharmonics;

		protected Constants.HarmonicResolution leftResolution;

		protected Constants.HarmonicResolution rightResolution;

		protected Constants.AggregationPeriod leftPeriod;

		protected Constants.AggregationPeriod rightPeriod;

		protected bool markerVisible;

		protected int numIChan;

		protected int numVChan;

		protected double m_Freq;

		/// <summary>
		/// Magnifier cursor loaded from an embedded resource in the constructor and shown while
		/// zoom mode is active.
		/// </summary>
		private Cursor magnify;

		protected bool m_Wait;

		protected int m_RecordsToShow;

		/// <summary>
		/// Last tooltip position in client coordinates. ShowTip uses it to avoid re-showing the tip
		/// while the mouse has not moved.
		/// </summary>
		protected Point lastMouseMove;

		/// <summary>
		/// Frequency at the last significant change. SetFrequency compares each new value against
		/// it, whereas m_Freq always holds the latest value.
		/// </summary>
		private double currFreq;

		protected ToolTip tooler;

		/// <summary>
		/// True while pesgo1_PeGraphAnnotHotSpot is subscribed. It keeps that handler from being
		/// attached twice or detached when it is not attached.
		/// </summary>
		protected bool hotSpot;

		protected NumberTextBox currentRec;

		/// <summary>
		/// Copied from the Hints preference in SetHints. ShowTip and HideTip do nothing while it is
		/// false.
		/// </summary>
		private bool showHint;

		protected int logger;

		protected bool freqChange;

		protected DateTime fileStart;

		protected double file1Interval;

		/// <summary>
		/// Second qualifier (magnitude, percent fundamental or percent RMS) applied to any
		/// harmonics measurement. UpdateHarmonicsModifier keeps it in step with the mag, fun and
		/// rms radio buttons.
		/// </summary>
		protected SECOND_QUALIFIER HarmonicsModifier;

		/// <summary>
		/// Bubble i owns annotation slots 11000 + 2*i (box anchor) and 11000 + 2*i + 1 (leader line
		/// end). List order therefore must match slot order, which is why bubble_Closed shifts
		/// slots down. Only the last bubble can be unpasted, meaning it is still following the
		/// mouse.
		/// </summary>
		protected List<TextBubble> bubbles;

		protected Label numLabel;

		/// <summary>
		/// Combo indices restored by RevertToLastMeasurementSelection. This class only reads them,
		/// so whatever sets them decides which selection counts as the last good one.
		/// </summary>
		protected int lastOKLeft;

		protected int lastOKRight;

		/// <summary>
		/// Annotation index of the leader line currently being dragged, or -1 when no drag is
		/// armed.
		/// </summary>
		private int activeHotSpot = -1;

		protected ConnectionType m_ConnectionType;

		protected Label fileLabel;

		protected bool sixChannels;

		protected int samplesPerCycle;

		protected QuantityUUID LeftMeasurement;

		protected QuantityUUID RightMeasurement;

		protected QuantityUUID TestMeasurement;

		protected bool leftWasHarm;

		protected bool rightWasHarm;

		protected GroupBox ScrollTypeGroupBox;

		protected RadioButton ScrollByRecordRadioButton;

		protected RadioButton ScrollBySampleRadioButton;

		protected GroupBox HarmonicTypeGroupBox;

		protected RadioButton mag;

		protected RadioButton fun;

		protected RadioButton rms;

		protected GroupBox HarmonicUnitTypeGroupBox;

		protected RadioButton hertz;

		protected RadioButton harmonics;

		protected MeasurementComboIndexMap LeftComboIndexMap;

		protected MeasurementComboIndexMap RightComboIndexMap;

		protected MeasurementComboIndexMap IECMeasComboIndexMap;

		protected int EventAnnotationAmount;

		/// <summary>
		/// While true, graph-setting changes update the stored I4 modes but do not trigger
		/// MeasurementChanged. SetGraphTabSettings and SetGraphTabTemplate hold it around their
		/// combo changes.
		/// </summary>
		protected bool InhibitUpdate;

		protected bool DoSimplerLoad;

		public bool shown;

		/// <summary>
		/// Polled by WaitForGraphToBeReady. This class only ever sets it to false, so it must be
		/// set to true elsewhere or the wait never ends.
		/// </summary>
		protected bool m_GraphIsReady;

		protected int m_ActiveRecordNum;

		protected bool m_IsPlaying;

		/// <summary>
		/// Fires every 200 ms for the lifetime of the tab. Each tick steps a record only while
		/// m_IsPlaying is set.
		/// </summary>
		private Timer m_PlayTimer;

		private bool m_IsPlayingReversed;

		/// <summary>
		/// True between a mouse press and release on the track bar. While it is set, value changes
		/// during a drag do not reload data; the release triggers one reload.
		/// </summary>
		private bool m_TrackBarTransitioning;

		public bool demandOne;

		private readonly DelimiterForm MainDelimiterForm = new DelimiterForm();

		public MainWindow MainWindow;

		/// <summary>
		/// Builds all controls at fixed pixel positions. Playback controls and the option group
		/// boxes start hidden, and the tool buttons start disabled until PostInit.
		/// </summary>
		public MyTab(MainWindow parent, bool doInit = true, bool doSimplerLoad = false)
		{
			MainWindow = parent;
			DoSimplerLoad = doSimplerLoad;
			m_Wait = false;
			// Overwritten by PostInit, which caps it at the actual record count.
			m_RecordsToShow = 5;
			rightCombo = new ComboBox();
			leftCombo = new ComboBox();
			rightCombo.FormattingEnabled = true;
			rightCombo.Location = new Point(930, 64);
			rightCombo.MaxDropDownItems = 10;
			rightCombo.Name = "rightCombo";
			rightCombo.Size = new Size(121, 21);
			rightCombo.TabIndex = 41;
			Controls.Add(rightCombo);
			rightCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			leftCombo.FormattingEnabled = true;
			leftCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			leftCombo.Location = new Point(6, 64);
			leftCombo.MaxDropDownItems = 10;
			leftCombo.Name = "leftCombo";
			leftCombo.Size = new Size(121, 21);
			leftCombo.TabIndex = 40;
			Controls.Add(leftCombo);
			fileLabel = new Label();
			fileLabel.Location = new Point(6, 34);
			fileLabel.Text = "";
			Controls.Add(fileLabel);
			bubbles = new List<TextBubble>();
			play = new Button();
			play.TabIndex = 23;
			play.Location = new Point(430, 5);
			play.Size = new Size(25, 25);
			play.BackgroundImage = Properties.ImageResources.forward;
			play.BackgroundImageLayout = ImageLayout.Stretch;
			play.Visible = false;
			Controls.Add(play);
			next = new Button();
			next.TabIndex = 24;
			next.Location = new Point(460, 5);
			next.Size = new Size(25, 25);
			next.BackgroundImage = Properties.ImageResources.forward_end;
			next.BackgroundImageLayout = ImageLayout.Stretch;
			next.Visible = false;
			Controls.Add(next);
			pause = new Button();
			pause.TabIndex = 22;
			pause.Location = new Point(400, 5);
			pause.Size = new Size(25, 25);
			pause.BackgroundImage = Properties.ImageResources.pause;
			pause.BackgroundImageLayout = ImageLayout.Stretch;
			pause.Visible = false;
			Controls.Add(pause);
			reverse = new Button();
			reverse.TabIndex = 21;
			reverse.Location = new Point(370, 5);
			reverse.Size = new Size(25, 25);
			reverse.BackgroundImage = Properties.ImageResources.backward;
			reverse.BackgroundImageLayout = ImageLayout.Stretch;
			reverse.Visible = false;
			Controls.Add(reverse);
			prev = new Button();
			prev.TabIndex = 20;
			prev.Location = new Point(340, 5);
			prev.Size = new Size(25, 25);
			prev.BackgroundImage = Properties.ImageResources.backward_end;
			prev.BackgroundImageLayout = ImageLayout.Stretch;
			prev.Visible = false;
			Controls.Add(prev);
			currentRec = new NumberTextBox(false, false, 6);
			currentRec.TabIndex = 31;
			currentRec.Location = new Point(490, 34);
			currentRec.Width = 48;
			currentRec.TextAlign = HorizontalAlignment.Center;
			Controls.Add(currentRec);
			currentRec.Visible = false;
			label = new Label();
			label.Text = "0";
			label.BackColor = Color.White;
			label.Location = new Point(541, 38);
			label.Visible = false;
			// Fills the space up to x = 620, where ScrollTypeGroupBox begins: 620 - 541 - 5 = 74
			// pixels wide.
			label.Width = 620 - label.Location.X - 5;
			currentRec.Visible = false;
			Controls.Add(label);
			label.BringToFront();
			tb = new TrackBar();
			tb.TabIndex = 30;
			tb.Location = new Point(prev.Location.X, 35);
			tb.Size = new Size(138, 25);
			tb.BackColor = Color.White;
			tb.Minimum = 1;
			// numRecordL is still zero here, so this range is provisional. PostInit sets the real
			// range through SetTrackBarRange.
			tb.Maximum = numRecordL;
			tb.TickStyle = TickStyle.None;
			tb.Visible = false;
			Controls.Add(tb);
			zoomIt = new Button();
			zoomIt.TabIndex = 1;
			zoomIt.Location = new Point(6, 5);
			zoomIt.Size = new Size(30, 30);
			zoomIt.Click += zoomIt_Click;
			Controls.Add(zoomIt);
			pointer = new Button();
			pointer.TabIndex = 3;
			pointer.Location = new Point(76, 5);
			pointer.Size = new Size(30, 30);
			pointer.Click += pointer_Click;
			pointer.BackgroundImageLayout = ImageLayout.Stretch;
			pointer.BackgroundImage = Properties.ImageResources.pointer_grey;
			Controls.Add(pointer);
			textButton = new Button();
			textButton.TabIndex = 5;
			textButton.BackgroundImageLayout = ImageLayout.Center;
			textButton.BackgroundImage = Properties.ImageResources.text_bubble_grey;
			textButton.Location = new Point(146, 5);
			textButton.Size = new Size(30, 30);
			textButton.Click += textButton_Click;
			Controls.Add(textButton);
			deltaT = new Button();
			deltaT.TabIndex = 6;
			deltaT.Location = new Point(181, 5);
			deltaT.Size = new Size(30, 30);
			deltaT.Click += deltaT_Click;
			deltaT.BackgroundImageLayout = ImageLayout.Center;
			Controls.Add(deltaT);
			snapshot = new Button();
			snapshot.TabIndex = 7;
			snapshot.Location = new Point(216, 5);
			snapshot.Size = new Size(30, 30);
			snapshot.Click += snapshot_Click;
			snapshot.BackgroundImageLayout = ImageLayout.Center;
			snapshot.BackgroundImage = Properties.ImageResources.capture_grey;
			Controls.Add(snapshot);
			csv = new Button();
			csv.TabIndex = 8;
			csv.Location = new Point(251, 5);
			csv.Size = new Size(30, 30);
			csv.Visible = false;
			csv.Click += csv_Click;
			csv.BackgroundImageLayout = ImageLayout.Center;
			csv.BackgroundImage = Properties.Resources.csv_grey;
			Controls.Add(csv);
			pqdif = new Button();
			pqdif.TabIndex = 9;
			pqdif.Location = new Point(286, 5);
			pqdif.Size = new Size(30, 30);
			pqdif.Visible = false;
			pqdif.Click += pqdif_Click;
			pqdif.BackgroundImageLayout = ImageLayout.Center;
			pqdif.BackgroundImage = Properties.Resources.pqdif_grey;
			Controls.Add(pqdif);
			unZoom = new Button();
			unZoom.TabIndex = 2;
			unZoom.Location = new Point(41, 5);
			unZoom.Size = new Size(30, 30);
			unZoom.Click += unZoom_Click;
			Controls.Add(unZoom);
			databox = new Button();
			databox.TabIndex = 4;
			databox.Location = new Point(111, 5);
			databox.Size = new Size(30, 30);
			databox.BackgroundImageLayout = ImageLayout.Center;
			databox.BackgroundImage = Properties.ImageResources.databox_grey;
			databox.Click += databox_Click;
			Controls.Add(databox);
			pesgo1 = new MyGraph(this);
			pesgo1.TabStop = false;
			pesgo1.BackColor = Color.White;
			pesgo1.Location = new Point(6, 90);
			pesgo1.Size = new Size(1045, 448);
			pesgo1.PeConfigure.BorderTypes = TABorder.SingleLine;
			// The graph fills most of the tab below the toolbar. MyTab_Resize later sizes it to
			// the tab minus a 12 by 100 pixel margin.
			pesgo1.Show();
			pesgo1.GraphSettingsChanged += pesgo1_GraphSettingsChanged;
			pesgo1.dataBoxColorChanged += pesgo1_dataBoxColorChanged;
			Controls.Add(pesgo1);
			SizeChanged += MyTab_Resize;
			pesgo1.xAxisChanged += pesgo1_xAxisChanged;
			// Zooming stays off until the zoom button is pressed. Every other mouse mode switches
			// it off again.
			pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.None;
			leftHarmChannel = 1;
			rightHarmChannel = 1;
			pesgo1.AllowDrop = true;
			pesgo1.DragEnter += pesgo1_DragEnter;
			pesgo1.DragDrop += pesgo1_DragDrop;
			zoomIt.BackgroundImage = Properties.ImageResources.zoomin_grey;
			zoomIt.BackgroundImageLayout = ImageLayout.Stretch;
			unZoom.BackgroundImage = Properties.ImageResources.zoomout_grey;
			unZoom.BackgroundImageLayout = ImageLayout.Stretch;
			// The Cursor is built from the resource bytes, and the stream is disposed once it has
			// been read.
			using (var memoryStream = new MemoryStream(Properties.Resources.magCursor))
			{
				magnify = new Cursor(memoryStream);
			}
			pesgo1.PeZoomIn += pesgo1_PeZoomIn;
			pesgo1.PeZoomOut += pesgo1_PeZoomOut;
			pesgo1.WantsUnitChange += pesgo1_WantsUnitChange;
			unZoom.Enabled = false;
			// The play button's visibility is the master switch. play_VisibleChanged copies it to
			// the track bar and to all other playback controls.
			play.VisibleChanged += play_VisibleChanged;
			numLabel = new Label();
			numLabel.Text = Properties.Resources.Event + " #:";
			// Placed just right of the next button, 10 pixels lower, so it lines up with the
			// record box row.
			numLabel.Location = new Point(next.Location.X + next.Width + 5, next.Location.Y + 10);
			Controls.Add(numLabel);
			numLabel.Visible = false;
			tooler = new ToolTip();
			currentRec.EnterPressed += currentRec_EnterPressed;
			// Tool buttons stay disabled with grey images until PostInit runs, which happens once
			// data is loaded.
			zoomIt.Enabled = false;
			databox.Enabled = false;
			pointer.Enabled = false;
			textButton.Enabled = false;
			deltaT.Enabled = false;
			snapshot.Enabled = false;
			csv.Enabled = false;
			pqdif.Enabled = false;
			textButton.BackgroundImage = Properties.ImageResources.text_bubble_grey;
			databox.BackgroundImage = Properties.ImageResources.databox_grey;
			pointer.BackgroundImage = Properties.ImageResources.pointer_grey;
			deltaT.BackgroundImage = Properties.Resources.delta_t_grey;
			zoomIt.BackgroundImage = Properties.ImageResources.zoomin_grey;
			snapshot.BackgroundImage = Properties.ImageResources.capture_grey;
			csv.BackgroundImage = Properties.Resources.csv_grey;
			pqdif.BackgroundImage = Properties.Resources.pqdif_grey;
			ScrollByRecordRadioButton = new RadioButton();
			ScrollByRecordRadioButton.AutoSize = true;
			ScrollByRecordRadioButton.Location = new Point(8, 19);
			ScrollByRecordRadioButton.Name = "ScrollByRecordRadioButton";
			ScrollByRecordRadioButton.Size = new Size(109, 17);
			ScrollByRecordRadioButton.TabIndex = 0;
			ScrollByRecordRadioButton.Text = "Scroll by Record";
			ScrollByRecordRadioButton.UseVisualStyleBackColor = true;
			// Only the record-scroll option starts checked. Both scroll buttons share
			// ScrollTypeGroupBox, so checking one clears the other.
			ScrollByRecordRadioButton.Checked = true;
			ScrollBySampleRadioButton = new RadioButton();
			ScrollBySampleRadioButton.AutoSize = true;
			ScrollBySampleRadioButton.Location = new Point(8, 42);
			ScrollBySampleRadioButton.Name = "ScrollBySampleRadioButton";
			ScrollBySampleRadioButton.Size = new Size(72, 17);
			ScrollBySampleRadioButton.TabIndex = 1;
			ScrollBySampleRadioButton.Text = "Scroll by Sample";
			ScrollBySampleRadioButton.UseVisualStyleBackColor = true;
			ScrollTypeGroupBox = new GroupBox();
			ScrollTypeGroupBox.BackColor = Color.White;
			ScrollTypeGroupBox.Controls.Add(ScrollByRecordRadioButton);
			ScrollTypeGroupBox.Controls.Add(ScrollBySampleRadioButton);
			ScrollTypeGroupBox.Location = new Point(620, -5);
			ScrollTypeGroupBox.Name = "ScrollTypeGroupBox";
			ScrollTypeGroupBox.Size = new Size(124, 95);
			ScrollTypeGroupBox.TabIndex = 1;
			ScrollTypeGroupBox.TabStop = false;
			ScrollTypeGroupBox.Visible = false;
			Controls.Add(ScrollTypeGroupBox);
			fun = new RadioButton();
			mag = new RadioButton();
			rms = new RadioButton();
			HarmonicTypeGroupBox = new GroupBox();
			mag.AutoSize = true;
			// Magnitude is the default harmonic type. HarmonicsModifier is not set from it until a
			// radio change calls UpdateHarmonicsModifier.
			mag.Checked = true;
			mag.Location = new Point(8, 65);
			mag.Name = "mag";
			mag.Size = new Size(75, 17);
			mag.TabIndex = 0;
			mag.TabStop = true;
			mag.Text = Properties.Resources.Magnitude;
			mag.UseVisualStyleBackColor = true;
			HarmonicTypeGroupBox.BackColor = Color.White;
			HarmonicTypeGroupBox.Controls.Add(fun);
			HarmonicTypeGroupBox.Controls.Add(rms);
			HarmonicTypeGroupBox.Controls.Add(mag);
			HarmonicTypeGroupBox.Location = new Point(750, -5);
			HarmonicTypeGroupBox.Name = "HarmonicTypeGroupBox";
			HarmonicTypeGroupBox.Size = new Size(124, 95);
			HarmonicTypeGroupBox.TabIndex = 1;
			HarmonicTypeGroupBox.TabStop = false;
			HarmonicTypeGroupBox.Visible = false;
			rms.AutoSize = true;
			rms.Location = new Point(8, 42);
			rms.Name = "rms";
			rms.Size = new Size(72, 17);
			rms.TabIndex = 0;
			rms.Text = Properties.Resources.PercentRMS;
			rms.UseVisualStyleBackColor = true;
			fun.AutoSize = true;
			fun.Location = new Point(8, 19);
			fun.Name = "fun";
			fun.Size = new Size(109, 17);
			fun.TabIndex = 0;
			fun.Text = Properties.Resources.PercentFun;
			fun.UseVisualStyleBackColor = true;
			Controls.Add(HarmonicTypeGroupBox);
			hertz = new RadioButton();
			harmonics = new RadioButton();
			HarmonicUnitTypeGroupBox = new GroupBox();
			HarmonicUnitTypeGroupBox.BackColor = Color.White;
			HarmonicUnitTypeGroupBox.Size = new Size(124, 95);
			HarmonicUnitTypeGroupBox.Location = new Point(880, -5);
			HarmonicUnitTypeGroupBox.Controls.Add(harmonics);
			HarmonicUnitTypeGroupBox.Controls.Add(hertz);
			hertz.Location = new Point(8, 19);
			harmonics.Location = new Point(8, 42);
			hertz.Text = "Hertz";
			harmonics.Text = Properties.Resources.Harmonics;
			// Harmonic number is the default unit. Only hertz has a handler, and harmonics shares
			// its group box with hertz, so every switch between them still raises
			// hertz_CheckedChanged.
			harmonics.Checked = true;
			Controls.Add(HarmonicUnitTypeGroupBox);
			HarmonicUnitTypeGroupBox.Visible = false;
			// The three type buttons share one handler. It acts only for the button that became
			// checked, because the one being cleared also raises CheckedChanged.
			mag.CheckedChanged += radio_CheckedChanged;
			fun.CheckedChanged += radio_CheckedChanged;
			rms.CheckedChanged += radio_CheckedChanged;
			hertz.CheckedChanged += hertz_CheckedChanged;
			pesgo1.DataBoxPasted += pesgo1_DataBoxPasted;
			pesgo1.DeltaTimePasted += pesgo1_DeltaTimePasted;
			BackColor = Color.White;
			zoomIt.MouseMove += zoomIt_MouseMove;
			unZoom.MouseMove += unZoom_MouseMove;
			pointer.MouseMove += pointer_MouseMove;
			databox.MouseMove += databox_MouseMove;
			textButton.MouseMove += textButton_MouseMove;
			deltaT.MouseMove += deltaT_MouseMove;
			snapshot.MouseMove += snapshot_MouseMove;
			csv.MouseMove += csv_MouseMove;
			pqdif.MouseMove += pqdif_MouseMove;
			zoomIt.MouseLeave += zoomIt_MouseLeave;
			unZoom.MouseLeave += unZoom_MouseLeave;
			pointer.MouseLeave += pointer_MouseLeave;
			databox.MouseLeave += databox_MouseLeave;
			textButton.MouseLeave += textButton_MouseLeave;
			deltaT.MouseLeave += deltaT_MouseLeave;
			snapshot.MouseLeave += snapshot_MouseLeave;
			csv.MouseLeave += csv_MouseLeave;
			pqdif.MouseLeave += pqdif_MouseLeave;
			tb.MouseDown += tb_MouseDown;
			tb.MouseUp += tb_MouseUp;
			tb.ValueChanged += tb_ValueChanged;
			play.Click += play_Click;
			pause.Click += pause_Click;
			reverse.Click += reverse_Click;
			prev.Click += prev_Click;
			next.Click += next_Click;
			m_PlayTimer = new Timer();
			m_PlayTimer.Interval = 200;
			m_PlayTimer.Tick += m_PlayTimer_Tick;
			// The timer runs from construction onward. Ticks do nothing until Play or Reverse sets
			// m_IsPlaying.
			m_PlayTimer.Start();
			rightCombo.SelectedIndexChanged += Type_Changed;
			leftCombo.SelectedIndexChanged += Type_Changed;
			// When doInit is false, MyTabInit is skipped and no file-derived fields are read here.
			if (doInit)
			{
				MyTabInit();
			}
		}

		/// <summary>
		/// Reads file-wide values (sample rate, start time, interval, precision, logger type,
		/// connection) before calling the subclass Init. Init can therefore rely on them, and on
		/// SetHints and the graph settings being applied right after it.
		/// </summary>
		private void MyTabInit()
		{
			string title = AppContext.File.Filename;
			fileLabel.Text = title;
			// Right-aligns the file name 5 pixels from the tab's right edge and 20 pixels above
			// its bottom. MyTab_Resize repeats this calculation on every size change.
			fileLabel.Location = new Point((int)(Width - CreateGraphics().MeasureString(title, fileLabel.Font).Width - 5f), Height - 20);
			fileLabel.Width = 4000;
			samplesPerCycle = AppContext.File.GetNumSamplesPerCycle();
			fileStart = AppContext.File.GetStartTime().Time;
			file1Interval = AppContext.File.GetInterval();
			pesgo1.SetInterval(AppContext.File.GetInterval());
			pesgo1.SetPrecisionTable(AppContext.File.GetPrecisionTable());
			logger = (int)AppContext.File.GetFileType();
			SetConnection(AppContext.File.HeadersInfoBase.ConnectionType);
			leftI4Mode = Constants.I4Mode.Default;
			rightI4Mode = Constants.I4Mode.Default;
			Init();
			SetHints();
			SetEventMarkerVisibility();
			setDates(AppContext.File.GetStartTime().Time, AppContext.File.GetEndTime().Time);
			SetGraphSettings();
		}

		/// <summary>
		/// Called once record data exists. It enables and recolours the tool buttons, clears the x
		/// and y buffers, and sets the track bar to 1..numTrackBarRecords.
		/// </summary>
		public void PostInit(int numRecords, int numVChan1, int numIChan1, int numTrackBarRecords)
		{
			// Capped at 5. For example, a file with 3 records shows 3, and one with 40 shows 5.
			m_RecordsToShow = Math.Min(numRecords, 5);
			zoomIt.Enabled = true;
			databox.Enabled = true;
			pointer.Enabled = true;
			textButton.Enabled = true;
			deltaT.Enabled = true;
			snapshot.Enabled = true;
			csv.Enabled = true;
			pqdif.Enabled = true;
			textButton.BackgroundImage = Properties.ImageResources.text_bubble;
			databox.BackgroundImage = Properties.ImageResources.databox;
			pointer.BackgroundImage = Properties.ImageResources.pointer;
			deltaT.BackgroundImage = Properties.Resources.delta_t;
			zoomIt.BackgroundImage = Properties.ImageResources.zoomin;
			snapshot.BackgroundImage = Properties.ImageResources.capture;
			csv.BackgroundImage = Properties.Resources.csv;
			pqdif.BackgroundImage = Properties.Resources.pqdif;
			numRecordL = numRecords;
			xLData = new double[0];
			yLData = new float[0];
			yRData = new float[0];
			xRData = new double[0];
			numIChan = numIChan1;
			numVChan = numVChan1;
			SetTrackBarRange(1, numTrackBarRecords);
			// Moves to the first record (track bar value 1) without firing a reload, so the
			// subclass decides when the first GoToRecord happens.
			SetTrackBarRecordNumber(0, false);
			SetAvailableMeasurements();
		}

		/// <summary>
		/// Ends a drag and runs the reload that was suppressed while the thumb was moving.
		/// </summary>
		private void tb_MouseUp(object sender, MouseEventArgs e)
		{
			m_TrackBarTransitioning = false;
			TrackBarValueChanged();
		}

		private void tb_MouseDown(object sender, MouseEventArgs e)
		{
			m_TrackBarTransitioning = true;
		}

		private void tb_ValueChanged(object sender, EventArgs e)
		{
			TrackBarValueChanged();
		}

		/// <summary>
		/// Plays forward or backward one record per tick. Next and Prev stop playback when they hit
		/// the end of the range.
		/// </summary>
		private void m_PlayTimer_Tick(object sender, EventArgs e)
		{
			if (m_IsPlaying)
			{
				if (m_IsPlayingReversed)
				{
					Prev(singleStep: false);
				}
				else
				{
					Next(singleStep: false);
				}
			}
		}

		private void play_Click(object sender, EventArgs e)
		{
			Play();
		}

		private void pause_Click(object sender, EventArgs e)
		{
			Pause();
		}

		private void reverse_Click(object sender, EventArgs e)
		{
			Reverse();
		}

		private void prev_Click(object sender, EventArgs e)
		{
			Prev(singleStep: true);
		}

		private void next_Click(object sender, EventArgs e)
		{
			Next(singleStep: true);
		}

		/// <summary>
		/// location arrives in screen coordinates and is converted to this tab's client area. The
		/// tip shows for 2 seconds, 15 pixels right of the cursor, and only when the position has
		/// changed since the last call.
		/// </summary>
		private void ShowTip(string message, Point location)
		{
			if (showHint)
			{
				location = PointToClient(location);
				if (location != lastMouseMove)
				{
					lastMouseMove = location;
					tooler.Show(message, this, location.X + 15, location.Y, 2000);
				}
			}
		}

		private void HideTip()
		{
			if (showHint)
			{
				tooler.Hide(this);
			}
		}

		/// <summary>
		/// Hook for subclasses to adjust the export settings csv_Click has filled in, just before
		/// CreateCSV runs.
		/// </summary>
		protected virtual void ModifyCSVDetails(ReportDetails TheDetails)
		{
		}

		protected virtual void CreateCSV(ReportDetails TheDetails)
		{
			MainWindow.CreateCSV(TheDetails, null, null, null, null, null, null, null);
		}

		protected virtual void CreatePQDIF()
		{
		}

		public event FileDragDroppedHandler fileDragDropped;

		public event UnitChangeHandler WantsUnitChange;

		/// <summary>
		/// Keeps the record box and the "/ max" label in step with the track bar, then reloads the
		/// current record. While a drag is in progress nothing happens until tb_MouseUp calls it
		/// again.
		/// </summary>
		protected virtual void TrackBarValueChanged()
		{
			if (!m_TrackBarTransitioning)
			{
				currentRec.Text = tb.Value.ToString();
				label.Text = "/ " + tb.Maximum;
				RefreshData();
			}
		}

		protected virtual void IsPlayingChanged(bool IsPlaying)
		{
		}

		protected virtual void Play()
		{
			m_IsPlaying = true;
			m_IsPlayingReversed = false;
			IsPlayingChanged(m_IsPlaying);
		}

		protected virtual void Pause()
		{
			m_IsPlaying = false;
			IsPlayingChanged(m_IsPlaying);
		}

		protected virtual void Reverse()
		{
			m_IsPlaying = true;
			m_IsPlayingReversed = true;
			IsPlayingChanged(m_IsPlaying);
		}

		/// <summary>
		/// A single step (button press) stops playback first. Decrementing tb.Value raises
		/// ValueChanged, which reloads the record. At the first record, playback is stopped
		/// instead.
		/// </summary>
		protected virtual void Prev(bool singleStep)
		{
			if (singleStep)
			{
				m_IsPlaying = false;
				IsPlayingChanged(m_IsPlaying);
			}
			if (tb.Value > tb.Minimum)
			{
				tb.Value--;
				return;
			}
			m_IsPlaying = false;
			IsPlayingChanged(m_IsPlaying);
		}

		/// <summary>
		/// Mirror of Prev. Incrementing tb.Value reloads through ValueChanged, and at tb.Maximum
		/// playback stops, which ends a forward play at the last record.
		/// </summary>
		protected virtual void Next(bool singleStep)
		{
			if (singleStep)
			{
				m_IsPlaying = false;
				IsPlayingChanged(m_IsPlaying);
			}
			if (tb.Value < tb.Maximum)
			{
				tb.Value++;
				return;
			}
			m_IsPlaying = false;
			IsPlayingChanged(m_IsPlaying);
		}

		protected void SetTrackBarRange(int min, int max)
		{
			tb.Minimum = min;
			tb.Maximum = max;
		}

		/// <summary>
		/// recordNumber is zero-based and the track bar is one-based, so record 0 shows as 1. The
		/// handler is detached so that assigning Value does not reload. When fireChangedEvent is
		/// true the handler is called once by hand instead.
		/// </summary>
		protected void SetTrackBarRecordNumber(int recordNumber, bool fireChangedEvent = true)
		{
			tb.ValueChanged -= tb_ValueChanged;
			tb.Value = recordNumber + 1;
			currentRec.Text = tb.Value.ToString();
			label.Text = "/ " + tb.Maximum;
			if (fireChangedEvent)
			{
				tb_ValueChanged(null, null);
			}
			tb.ValueChanged += tb_ValueChanged;
		}

		protected abstract void Init();

		/// <summary>
		/// Converts the one-based track bar value back to a zero-based record, loads it, then tells
		/// the graph it was adjusted.
		/// </summary>
		protected void RefreshData()
		{
			GoToRecord(tb.Value - 1);
			pesgo1.FireAdjusted();
		}

		protected abstract void GoToRecord(int recordNumber);

		/// <summary>
		/// Ignores changes that leave no item selected, including the null resets done by
		/// SetGraphTabSettings. It records whether the side was previously showing harmonics before
		/// replacing the measurement. It stamps the current harmonic modifier onto any harmonics
		/// measurement before reloading.
		/// </summary>
		protected void Type_Changed(object sender, EventArgs e)
		{
			if (((ComboBox)sender).SelectedItem != null)
			{
				DeleteSavedBubblesAndDataboxes();
				// Existing bubbles and data boxes are cleared first, because their annotations
				// refer to the old measurement's axes.
				pesgo1.ResetSubsets(sender == rightCombo);
				if (sender == leftCombo)
				{
					leftWasHarm = (LeftMeasurement != null) && ((LeftMeasurement.Qualifier == QUALIFIER.HARMONICS));
					LeftMeasurement = LeftComboIndexMap.GetMeasurement(leftCombo.SelectedIndex);
					if (LeftMeasurement.Qualifier == QUALIFIER.HARMONICS)
					{
						LeftMeasurement.SecondQualifier = HarmonicsModifier;
					}
					MeasurementChanged(false);
				}
				else if (sender == rightCombo)
				{
					rightWasHarm = (RightMeasurement != null) && ((RightMeasurement.Qualifier == QUALIFIER.HARMONICS));
					RightMeasurement = RightComboIndexMap.GetMeasurement(rightCombo.SelectedIndex);
					if (RightMeasurement.Qualifier == QUALIFIER.HARMONICS)
					{
						RightMeasurement.SecondQualifier = HarmonicsModifier;
					}
					MeasurementChanged(true);
				}
			}
		}

		protected abstract void MeasurementChanged(bool rightSide);

		/// <summary>
		/// Returns 0 while no right subsets exist or the right side is set to NONE.
		/// RightMeasurement is dereferenced whenever rightSubsets is non-null, so it must be set by
		/// then.
		/// </summary>
		protected int GetRightSubsetsLength()
		{
			int result = 0;
			if (rightSubsets != null && RightMeasurement.Quantity != QUANTITY.NONE)
			{
				result = rightSubsets.Length;
			}
			return result;
		}

		/// <summary>
		/// Pumps the message loop until m_GraphIsReady is true, letting queued graph events run in
		/// the meantime. It blocks without a timeout.
		/// </summary>
		protected void WaitForGraphToBeReady()
		{
			while (!m_GraphIsReady)
			{
				System.Windows.Forms.Application.DoEvents();
			}
		}

		protected void FireWantsUnitChange(object sender, UnitChangeArgs e)
		{
			WantsUnitChange(sender, e);
		}

		/// <summary>
		/// Passes the request on with this tab as sender, then reloads the affected side through
		/// MakeWantData.
		/// </summary>
		private void pesgo1_WantsUnitChange(object sender, UnitChangeArgs e)
		{
			WantsUnitChange(this, e);
			MakeWantData(e.right);
		}

		public void SetCursor(Cursor cursor)
		{
			Cursor = cursor;
			pesgo1.Cursor = cursor;
		}

		/// <summary>
		/// Detects an I4 mode change on either side by comparing the graph's current mode with the
		/// stored one. The stored mode is always updated. The affected side is reloaded unless
		/// InhibitUpdate is set, and in that reload the graph is told to keep its trend
		/// configuration. Bubbles and data boxes are cleared only if a reload actually ran.
		/// </summary>
		private void pesgo1_GraphSettingsChanged(object sender, EventArgs e)
		{
			Constants.I4Mode currentLeft;
			Constants.I4Mode currentRight;
			currentLeft = pesgo1.GetI4Mode(false);
			currentRight = pesgo1.GetI4Mode(true);
			bool changedInHarmonicsMode = false;
			if ((currentLeft != null) && (leftI4Mode != currentLeft))
			{
				leftI4Mode = currentLeft;
				if (!InhibitUpdate)
				{
					pesgo1.DoNotSetTrendConfiguration = true;
					MeasurementChanged(false);
					changedInHarmonicsMode = true;
				}
			}
			if ((currentRight != null) && (rightI4Mode != currentRight))
			{
				rightI4Mode = currentRight;
				if (!InhibitUpdate)
				{
					pesgo1.DoNotSetTrendConfiguration = true;
					MeasurementChanged(true);
					changedInHarmonicsMode = true;
				}
			}
			if (changedInHarmonicsMode)
			{
				DeleteSavedBubblesAndDataboxes();
			}
		}

		/// <summary>
		/// Applies the new data box colours to every bubble and to both of its annotation slots.
		/// Slots may not exceed 11999, which allows bubbles 0 to 499: bubble 499 uses 11998 and
		/// 11999, and bubble 500 would need 12000 and throws.
		/// </summary>
		private void pesgo1_dataBoxColorChanged(object sender, EventArgs e)
		{
			var boxColor = pesgo1.GetDataBoxColour();
			var borderColor = pesgo1.GetDataBoxBorderColour();
			foreach (var bubble in bubbles)
			{
				var i = bubbles.IndexOf(bubble);
				var j = 11000 + 2 * i;
				if (j > 11999)
				{
					throw new Exception("There are too many bubbles.");
				}

				bubble.ChangeColor(boxColor, borderColor, pesgo1.dataBoxFont, pesgo1.dataBoxFontColor);
				bubble.Invalidate();
				pesgo1.PeAnnotation.Graph.Color[j] = borderColor;
				pesgo1.PeAnnotation.Graph.Color[j + 1] = borderColor;
			}
			pesgo1.Invalidate();
		}

		/// <summary>
		/// Restores the saved index with Type_Changed detached, so the revert changes the combo
		/// without reloading data.
		/// </summary>
		public void RevertToLastMeasurementSelection(bool right)
		{
			if (!right)
			{
				leftCombo.SelectedIndexChanged -= Type_Changed;
				leftCombo.SelectedIndex = lastOKLeft;
				leftCombo.SelectedIndexChanged += Type_Changed;
			}
			else
			{
				rightCombo.SelectedIndexChanged -= Type_Changed;
				rightCombo.SelectedIndex = lastOKRight;
				rightCombo.SelectedIndexChanged += Type_Changed;
			}
		}

		/// <summary>
		/// Adds a free-form entry to the left combo and selects it without triggering Type_Changed.
		/// The left side becomes an ANYTHING quantity labelled with that text, and nothing is
		/// reloaded here.
		/// </summary>
		public void GraphAnyData(string whatToGraph)
		{
			leftCombo.SelectedIndexChanged -= Type_Changed;
			leftCombo.Items.Add(whatToGraph);
			leftCombo.SelectedItem = whatToGraph;
			LeftMeasurement = new QuantityUUID(QUANTITY.ANYTHING);
			LeftMeasurement.Text = whatToGraph;
			leftCombo.SelectedIndexChanged += Type_Changed;
		}

		public abstract void SetAvailableMeasurements();

		public abstract void Renew();

		/// <summary>
		/// Puts a bitmap of the graph, with GetBMP's caption strip beneath it, onto the clipboard.
		/// </summary>
		protected void snapshot_Click(object sender, EventArgs e)
		{
			Clipboard.SetImage(GetBMP());
		}

		/// <summary>
		/// Sets the grey image first and replaces it only when enabled, so the image always matches
		/// the enabled state. SetCSVEnabled and SetPQDIFEnabled follow the same pattern.
		/// </summary>
		protected void SetDeltaTimeEnabled(bool Enabled)
		{
			deltaT.Enabled = Enabled;
			deltaT.BackgroundImage = Properties.Resources.delta_t_grey;
			if (Enabled)
			{
				deltaT.BackgroundImage = Properties.Resources.delta_t;
			}
		}

		protected void SetCSVEnabled(bool Enabled)
		{
			csv.Enabled = Enabled;
			csv.BackgroundImage = Properties.Resources.csv_grey;
			if (Enabled)
			{
				csv.BackgroundImage = Properties.Resources.csv;
			}
		}

		protected void SetPQDIFEnabled(bool Enabled)
		{
			pqdif.Enabled = Enabled;
			pqdif.BackgroundImage = Properties.Resources.pqdif_grey;
			if (Enabled)
			{
				pqdif.BackgroundImage = Properties.Resources.pqdif;
			}
		}

		/// <summary>
		/// Resets to pointer mode first, which clears any pending bubble, data box or delta-time
		/// mode. It then turns off zooming and annotation hotspots so clicks go to the delta-time
		/// tool.
		/// </summary>
		private void deltaT_Click(object sender, EventArgs e)
		{
			pointer_Click(pointer, EventArgs.Empty);
			pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.None;
			pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.None;
			pesgo1.ConfigureDeltaTimeEnabled(true);
		}

		/// <summary>
		/// Nothing is exported unless the delimiter dialog returns OK. The dialog instance is kept
		/// for the tab's lifetime, so it reopens in the state it had after its last use.
		/// </summary>
		private void csv_Click(object sender, EventArgs e)
		{
			if (MainDelimiterForm.ShowDialog() == DialogResult.OK)
			{
				ReportDetails TheDetails = new ReportDetails();
				TheDetails.qtable = null;
				TheDetails.IsReport = false;
				// Both sides must be set before either is added, and copies are added so the
				// export does not share the live measurement objects. A right side of NONE is left
				// out.
				if ((LeftMeasurement != null) && (RightMeasurement != null))
				{
					QuantityUUID leftMeasurement = new QuantityUUID(LeftMeasurement);
					QuantityUUID rightMeasurement = new QuantityUUID(RightMeasurement);
					TheDetails.subs.Add(leftMeasurement);
					if (RightMeasurement.Quantity != QUANTITY.NONE)
					{
						TheDetails.subs.Add(rightMeasurement);
					}
				}
				TheDetails.LI4Mode = leftI4Mode;
				TheDetails.RI4Mode = rightI4Mode;
				TheDetails.SRSS = 0;
				// Index of the last sample in one record. For example, 128 samples per cycle with
				// 10 waves per record gives 1280 - 1 = 1279.
				TheDetails.FRFS = (AppContext.File.GetNumSamplesPerCycle() * AppContext.File.NumWavesPerRecord()) - 1;
				TheDetails.EventStartSample = 0;
				TheDetails.EventFinishSample = -1; //Whole thing
				TheDetails.Frequency = AppContext.File.GetNominalFrequency();
				TheDetails.CSVDelimiter = MainDelimiterForm.Value;
				TheDetails.Title = AppContext.File.Title;
				TheDetails.Notes = AppContext.File.Notes;
				TheDetails.Channels = new[] { true, true, true, true };
				TheDetails.MAM = new[] { true, true, true };
				TheDetails.Precise = true;
				ModifyCSVDetails(TheDetails);
				CreateCSV(TheDetails);
			}
		}

		private void pqdif_Click(object sender, EventArgs e)
		{
			CreatePQDIF();
		}

		protected void Unzoom()
		{
			unZoom_Click(unZoom, EventArgs.Empty);
		}

		private void zoomIt_MouseMove(object sender, MouseEventArgs e)
		{
			ShowTip(Properties.Resources.ZoomIn, zoomIt.PointToScreen(e.Location));
		}

		private void unZoom_MouseMove(object sender, MouseEventArgs e)
		{
			ShowTip(Properties.Resources.ZoomOut, unZoom.PointToScreen(e.Location));
		}

		private void pointer_MouseMove(object sender, MouseEventArgs e)
		{
			ShowTip(Properties.Resources.Pointer, pointer.PointToScreen(e.Location));
		}

		private void databox_MouseMove(object sender, MouseEventArgs e)
		{
			ShowTip(Properties.Resources.LClickPasteDB, databox.PointToScreen(e.Location));
		}

		private void textButton_MouseMove(object sender, MouseEventArgs e)
		{
			ShowTip(Properties.Resources.LClickPasteTB, textButton.PointToScreen(e.Location));
		}

		private void deltaT_MouseMove(object sender, MouseEventArgs e)
		{
			ShowTip("Delta Time - left click or Enter to paste", deltaT.PointToScreen(e.Location));
		}

		private void snapshot_MouseMove(object sender, MouseEventArgs e)
		{
			ShowTip("Snapshot", snapshot.PointToScreen(e.Location));
		}

		private void csv_MouseMove(object sender, MouseEventArgs e)
		{
			ShowTip("Export to CSV", csv.PointToScreen(e.Location));
		}

		private void pqdif_MouseMove(object sender, MouseEventArgs e)
		{
			ShowTip("Export to PQDIF", pqdif.PointToScreen(e.Location));
		}

		private void zoomIt_MouseLeave(object sender, EventArgs e)
		{
			HideTip();
		}

		private void unZoom_MouseLeave(object sender, EventArgs e)
		{
			HideTip();
		}

		private void pointer_MouseLeave(object sender, EventArgs e)
		{
			HideTip();
		}

		private void databox_MouseLeave(object sender, EventArgs e)
		{
			HideTip();
		}

		private void textButton_MouseLeave(object sender, EventArgs e)
		{
			HideTip();
		}

		private void deltaT_MouseLeave(object sender, EventArgs e)
		{
			HideTip();
		}

		private void snapshot_MouseLeave(object sender, EventArgs e)
		{
			HideTip();
		}

		private void csv_MouseLeave(object sender, EventArgs e)
		{
			HideTip();
		}

		private void pqdif_MouseLeave(object sender, EventArgs e)
		{
			HideTip();
		}

		/// <summary>
		/// Restores the normal cursor, since databox_Click switched it to a crosshair, then returns
		/// to pointer mode.
		/// </summary>
		private void pesgo1_DataBoxPasted(object sender, EventArgs e)
		{
			pesgo1.Cursor = Cursors.Default;
			Cursor.Show();
			pointer_Click(pointer, EventArgs.Empty);
		}

		private void pesgo1_DeltaTimePasted(object sender, EventArgs e)
		{
			pointer_Click(pointer, EventArgs.Empty);
		}

		/// <summary>
		/// Starts placing a new bubble, but only if no unplaced bubble already exists. The new
		/// bubble is hidden until the mouse moves over the plot. The mouse hooks make it follow the
		/// cursor, and the annotation hotspot handler is detached so clicks during placement do not
		/// start a leader-line drag.
		/// </summary>
		protected virtual void textButton_Click(object sender, EventArgs e)
		{
			pointer_Click(pointer, EventArgs.Empty);
			if ((bubbles.Count == 0) || bubbles.Last().pasted)
			{
				TextBubble textBubble1 = new TextBubble();
				bubbles.Add(textBubble1);
				textBubble1.ChangeColor(pesgo1.GetDataBoxColour(), pesgo1.GetDataBoxBorderColour(), pesgo1.dataBoxFont, pesgo1.dataBoxFontColor);
				textBubble1.borderColor = pesgo1.GetDataBoxBorderColour();
				pesgo1.Controls.Add(textBubble1);
				textBubble1.BringToFront();
				textBubble1.Visible = false;
				pesgo1.MouseLeave += pesgo1_MouseLeave;
				pesgo1.MouseDown += pesgo1_MouseDown;
				pesgo1.MouseMove += pesgo1_MouseMove;
				if (hotSpot)
				{
					hotSpot = false;
					pesgo1.PeGraphAnnotHotSpot -= pesgo1_PeGraphAnnotHotSpot;
				}
			}
		}

		/// <summary>
		/// Follows the cursor only within the band from 6% to 93% of the graph height. For a
		/// 448-pixel graph that is y between about 27 and 417. The bubble sits 40 pixels right of
		/// and 50 pixels below the cursor, adjusted by the graph's own location.
		/// </summary>
		private void pesgo1_MouseMove(object sender, MouseEventArgs e)
		{
			float topRange = pesgo1.Height * 0.06f;
			float bottomRange = pesgo1.Height * 0.93f;
			if ((e.Y > topRange) && (e.Y < bottomRange) && (bubbles.Count > 0))
			{
				TextBubble lastBubble = bubbles[bubbles.Count - 1];
				lastBubble.Location = new Point(e.X - pesgo1.Location.X + 40, e.Y - pesgo1.Location.Y + 50);
				lastBubble.Visible = true;
			}
		}

		private void pesgo1_MouseLeave(object sender, EventArgs e)
		{
			if (bubbles.Count > 0)
			{
				bubbles.Last().Visible = false;
			}
		}

		/// <summary>
		/// Ends placement on any button by removing the three placement hooks and re-attaching the
		/// hotspot handler. Only a left click pastes the bubble. It fixes the position, subscribes
		/// the bubble's events, and writes the box anchor (bubble centre) and the leader line end
		/// (click point) into the bubble's two annotation slots.
		/// </summary>
		protected virtual void pesgo1_MouseDown(object sender, MouseEventArgs e)
		{
			pesgo1.MouseLeave -= pesgo1_MouseLeave;
			pesgo1.MouseDown -= pesgo1_MouseDown;
			pesgo1.MouseMove -= pesgo1_MouseMove;
			if (!hotSpot)
			{
				hotSpot = true;
				pesgo1.PeGraphAnnotHotSpot += pesgo1_PeGraphAnnotHotSpot;
			}
			// The slot pair belongs to the last bubble, the one being placed. The check gives the
			// same 500-bubble limit as pesgo1_dataBoxColorChanged.
			var j = 11000 + 2 * (bubbles.Count - 1);
			if (j > 11999)
			{
				throw new Exception("There are too many bubbles.");
			}
			if (e.Button == MouseButtons.Left)
			{
				TextBubble textBubble1 = bubbles[bubbles.Count - 1];
				textBubble1.pasted = true;
				textBubble1.MouseMove += bubble_MouseMoveTool;
				textBubble1.Location = new Point(e.X - pesgo1.Location.X + 40, e.Y - pesgo1.Location.Y + 50);
				textBubble1.ChangeColor(pesgo1.GetDataBoxColour(), pesgo1.GetDataBoxBorderColour(), pesgo1.dataBoxFont, pesgo1.dataBoxFontColor);
				textBubble1.borderColor = pesgo1.GetDataBoxBorderColour();
				pesgo1.Controls.Add(textBubble1);
				// The position is stored as a fraction of the graph size so MyTab_Resize and
				// SetBubbles can rebuild it at any size.
				textBubble1.xPercent = (double)textBubble1.Location.X / pesgo1.Width;
				textBubble1.yPercent = (double)textBubble1.Location.Y / pesgo1.Height;
				textBubble1.BringToFront();
				textBubble1.LocationChanged += bubble_LocationChanged;
				textBubble1.LineAdded += tb_LineAdded;
				textBubble1.Closed += bubble_Closed;
				int xAxis;
				int x;
				int y;
				double dx = 0;
				double dy = 0;
				xAxis = 0;
				x = textBubble1.Location.X + textBubble1.Width / 2;
				y = textBubble1.Location.Y + textBubble1.Height / 2;
				// Converts the bubble centre from pixels to graph coordinates on the first x axis.
				// Storing graph values keeps the anchor tied to the data when the view changes.
				pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref x, ref y, ref dx, ref dy);
				pesgo1.PeAnnotation.Graph.Text[j] = string.Empty;
				pesgo1.PeAnnotation.Graph.X[j] = dx;
				pesgo1.PeAnnotation.Graph.Y[j] = dy;
				pesgo1.PeAnnotation.Graph.Color[j] = pesgo1.GetDataBoxBorderColour();
				pesgo1.PeAnnotation.Graph.Type[j] = (int)PrimitiveTypeGR.BOX_RECT_ABS;
				pesgo1.PeAnnotation.Graph.InFront[j] = AnnotationInFront.ZBackMost;
				Point pos = e.Location;
				xAxis = 0;
				x = pos.X;
				y = pos.Y;
				pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref x, ref y, ref dx, ref dy);
				pesgo1.PeAnnotation.Graph.Text[j + 1] = string.Empty;
				pesgo1.PeAnnotation.Graph.X[j + 1] = dx;
				pesgo1.PeAnnotation.Graph.Y[j + 1] = dy;
				pesgo1.PeAnnotation.Graph.Color[j + 1] = pesgo1.GetDataBoxBorderColour();
				pesgo1.PeAnnotation.Graph.Type[j + 1] = (int)PrimitiveTypeGR.LINE_ABS;
				pesgo1.PeAnnotation.Graph.InFront[j + 1] = AnnotationInFront.ZBackMost;
				pesgo1.Invalidate();
			}
		}

		protected void bubble_MouseMoveTool(object sender, MouseEventArgs e)
		{
			TextBubble bubble = (TextBubble)sender;
			ShowTip(Properties.Resources.RClickClose, bubble.PointToScreen(e.Location));
		}

		/// <summary>
		/// Closes the gap left in the slot table. For example, with three bubbles and k = 0, the
		/// pairs at 11002/11003 and 11004/11005 move down to 11000/11001 and 11002/11003. After
		/// removal the now-unused pair at 11004/11005 is parked at -999. Only X and Y move; colour
		/// and type stay with the slot.
		/// </summary>
		protected void bubble_Closed(object sender, EventArgs e)
		{
			TextBubble bubble = (TextBubble)sender;
			int k = bubbles.IndexOf(bubble);
			int j = 11000 + 2 * k;
			//Annotations of the following bubbles are moved down by one bubble.
			for (var i = 0; i < 2 * (bubbles.Count - k - 1); i += 2)
			{
				pesgo1.PeAnnotation.Graph.X[j + i] = pesgo1.PeAnnotation.Graph.X[j + i + 2];
				pesgo1.PeAnnotation.Graph.X[j + i + 1] = pesgo1.PeAnnotation.Graph.X[j + i + 3];
				pesgo1.PeAnnotation.Graph.Y[j + i] = pesgo1.PeAnnotation.Graph.Y[j + i + 2];
				pesgo1.PeAnnotation.Graph.Y[j + i + 1] = pesgo1.PeAnnotation.Graph.Y[j + i + 3];
			}
			bubbles.Remove(bubble);
			j = 11000 + 2 * bubbles.Count;
			pesgo1.PeAnnotation.Graph.X[j] = -999;
			pesgo1.PeAnnotation.Graph.X[j + 1] = -999;
			pesgo1.PeAnnotation.Graph.Y[j] = -999;
			pesgo1.PeAnnotation.Graph.Y[j + 1] = -999;
			pesgo1.Invalidate();
			bubble.Closed -= bubble_Closed;
			bubble.Dispose();
		}

		/// <summary>
		/// Re-anchors the bubble's box slot at the bubble's middle point, converting bubble
		/// coordinates to graph pixels and then to graph values.
		/// </summary>
		protected void tb_LineAdded(object sender, EventArgs e)
		{
			TextBubble bubble = (TextBubble)sender;
			int xAxis;
			int x;
			int y;
			double dx = 0;
			double dy = 0;
			xAxis = 0;
			Point middle = pesgo1.PointToClient(bubble.PointToScreen(bubble.middle));
			x = middle.X;
			y = middle.Y;
			var i = bubbles.IndexOf(bubble);
			var j = 11000 + 2 * i;
			pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref x, ref y, ref dx, ref dy);
			pesgo1.PeAnnotation.Graph.X[j] = dx;
			pesgo1.PeAnnotation.Graph.Y[j] = dy;
			pesgo1.PeAnnotation.Graph.Color[j] = pesgo1.GetDataBoxBorderColour();
			pesgo1.PeAnnotation.Graph.Type[j] = (int)PrimitiveTypeGR.BOX_RECT_ABS;
			pesgo1.Invalidate();
		}

		/// <summary>
		/// If a leader-line drag is already armed, a hotspot event at the cursor completes it as a
		/// left click. Otherwise a hit on a bubble's line slot (odd slot in 11000..11999 whose type
		/// is LINE_ABS) arms a drag. The drag shows the bubble's box slot dashed, sets the hand
		/// cursor and waits for the next mouse press.
		/// </summary>
		protected virtual void pesgo1_PeGraphAnnotHotSpot(object sender, GraphAnnotHotSpotEventArgs e)
		{
			Point pos = pesgo1.PointToClient(Cursor.Position);
			if (activeHotSpot >= 0)
			{
				pesgo1_MouseDown2(this, new MouseEventArgs(MouseButtons.Left, 1, pos.X, pos.Y, 0));
			}
			else if ((e.AnnotationIndex >= 11000)
				&& (e.AnnotationIndex < 12000)
				&& ((PrimitiveTypeGR)pesgo1.PeAnnotation.Graph.Type[e.AnnotationIndex] == PrimitiveTypeGR.LINE_ABS))
			{
				pesgo1.MouseDown += pesgo1_MouseDown2;
				pesgo1.Cursor = Cursors.Hand;
				pesgo1.PeAnnotation.Graph.Type[e.AnnotationIndex - 1] = (int)PrimitiveTypeGR.LINEDASHED_ABS;
				activeHotSpot = e.AnnotationIndex;
				pesgo1.Invalidate();
			}
		}

		/// <summary>
		/// Drops the armed leader line at the clicked point, clamped to the manual x range. Only x
		/// is clamped; y is stored as converted. It then restores the solid box style and the
		/// normal cursor and disarms the drag.
		/// </summary>
		private void pesgo1_MouseDown2(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Point pos = e.Location;
				int xAxis = 0;
				int x = pos.X;
				int y = pos.Y;
				double dx = 0;
				double dy = 0;
				pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref x, ref y, ref dx, ref dy);
				if (dx < pesgo1.PeGrid.Configure.ManualMinX)
				{
					dx = pesgo1.PeGrid.Configure.ManualMinX;
				}
				if (dx > pesgo1.PeGrid.Configure.ManualMaxX)
				{
					dx = pesgo1.PeGrid.Configure.ManualMaxX;
				}
				pesgo1.PeAnnotation.Graph.X[activeHotSpot] = dx;
				pesgo1.PeAnnotation.Graph.Y[activeHotSpot] = dy;
				pesgo1.PeAnnotation.Graph.Type[activeHotSpot - 1] =
						(int)PrimitiveTypeGR.BOX_RECT_ABS;
				activeHotSpot = -1;
				pesgo1.Cursor = Cursors.Default;
				pesgo1.MouseDown -= pesgo1_MouseDown2;
			}
		}

		/// <summary>
		/// Keeps the box anchor inside the plot while a bubble is dragged. The axis maxima and then
		/// minima are converted into pixel bounds xl and yt, and the cursor point is clamped one
		/// pixel inside them. Pixel y grows downward, which is why the maximum-y bound is compared
		/// with "&lt;" and the minimum-y bound with "&gt;".
		/// </summary>
		protected void bubble_LocationChanged(object sender, EventArgs e)
		{
			TextBubble bubble = (TextBubble)sender;
			Point location = bubble.Location;
			int xAxis;
			int xl = 0;
			int yt = 0;
			double dx = 0;
			double dy = 0;
			Point point = pesgo1.PointToClient(Cursor.Position);
			xAxis = 0;
			dx = pesgo1.PeGrid.Configure.ManualMaxX;
			dy = pesgo1.PeGrid.Configure.ManualMaxY;
			pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref xl, ref yt, ref dx, ref dy, false, false,
																	true);
			if (point.X > xl)
			{
				point = new Point(xl - 1, point.Y);
			}
			if (point.Y < yt)
			{
				point = new Point(point.X, yt + 1);
			}
			dx = pesgo1.PeGrid.Configure.ManualMinX;
			dy = pesgo1.PeGrid.Configure.ManualMinY;
			pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref xl, ref yt, ref dx, ref dy, false, false,
																	true);
			if (point.X < xl)
			{
				point = new Point(xl + 1, point.Y);
			}
			if (point.Y > yt)
			{
				point = new Point(point.X, yt - 1);
			}
			// The stored fractions follow the bubble's own location, while the anchor follows the
			// clamped cursor point.
			bubble.xPercent = (double)bubble.Location.X / pesgo1.Width;
			bubble.yPercent = (double)bubble.Location.Y / pesgo1.Height;
			xl = point.X;
			yt = point.Y;
			pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref xl, ref yt, ref dx, ref dy, false, false, false);
			var i = bubbles.IndexOf(bubble);
			var j = 11000 + 2 * i;
			pesgo1.PeAnnotation.Graph.X[j] = dx;
			pesgo1.PeAnnotation.Graph.Y[j] = dy;
			pesgo1.Invalidate();
		}

		/// <summary>
		/// Same clamping as bubble_LocationChanged, but starting from the bubble's centre instead
		/// of the cursor. This lets it run when no drag is happening, after a resize or on first
		/// display.
		/// </summary>
		private void FixBubbleLocation(TextBubble sender)
		{
			Point location = sender.Location;
			int xAxis;
			int xl = 0;
			int yt = 0;
			double dx = 0;
			double dy = 0;
			Point point = new Point(
					sender.Location.X + (sender.Width / 2),
					sender.Location.Y + (sender.Height / 2));
			//Align point to graph
			xAxis = 0;
			dx = pesgo1.PeGrid.Configure.ManualMaxX;
			dy = pesgo1.PeGrid.Configure.ManualMaxY;
			pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref xl, ref yt, ref dx, ref dy, false, false,
																	true);
			if (point.X > xl)
			{
				point = new Point(xl - 1, point.Y);
			}
			if (point.Y < yt)
			{
				point = new Point(point.X, yt + 1);
			}
			dx = pesgo1.PeGrid.Configure.ManualMinX;
			dy = pesgo1.PeGrid.Configure.ManualMinY;
			pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref xl, ref yt, ref dx, ref dy, false, false,
																	true);
			if (point.X < xl)
			{
				point = new Point(xl + 1, point.Y);
			}
			if (point.Y > yt)
			{
				point = new Point(point.X, yt - 1);
			}
			xl = point.X;
			yt = point.Y;
			pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref xl, ref yt, ref dx, ref dy, false, false, false);
			var i = bubbles.IndexOf(sender);
			var j = 11000 + 2 * i;
			pesgo1.PeAnnotation.Graph.X[j] = dx;
			pesgo1.PeAnnotation.Graph.Y[j] = dy;
			Invalidate();
		}

		/// <summary>
		/// Clamps the typed record number to the track bar range. For example, 0 becomes tb.Minimum
		/// and 9999 becomes tb.Maximum. Assigning Value then reloads through ValueChanged, provided
		/// the value actually changes.
		/// </summary>
		private void currentRec_EnterPressed(object sender, EventArgs e)
		{
			int v = currentRec.getInt();
			if (v > tb.Maximum)
			{
				tb.Value = tb.Maximum;
			}
			else if (v < tb.Minimum)
			{
				tb.Value = tb.Minimum;
			}
			else
			{
				tb.Value = v;
			}
		}

		private void play_VisibleChanged(object sender, EventArgs e)
		{
			bool changeVisible = play.Visible;
			tb.Visible = changeVisible;
			reverse.Visible = changeVisible;
			prev.Visible = changeVisible;
			next.Visible = changeVisible;
			currentRec.Visible = changeVisible;
			label.Visible = changeVisible;
			pause.Visible = changeVisible;
		}

		/// <summary>
		/// Returns to the plain pointer. It turns zooming off and turns annotation hotspots on at
		/// medium size so leader lines can be grabbed, and ResetMouseMode cancels any other pending
		/// mode.
		/// </summary>
		protected virtual void pointer_Click(object sender, EventArgs e)
		{
			pesgo1.Cursor = Cursors.Default;
			pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.None;
			pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Medium;
			ResetMouseMode();
			pesgo1.Invalidate();
		}

		/// <summary>
		/// Applies file-wide min and max values to each side that has a real measurement, and
		/// leaves axes set to NONE as they are.
		/// </summary>
		public void SetAxisMinMaxes()
		{
			#region Left
			if (LeftMeasurement != null && LeftMeasurement.Quantity != QUANTITY.NONE)
			{
				double min;
				double max;
				GetAxisMinMaxValues(LeftMeasurement, out min, out max);
				pesgo1.SetLeftAxisMinMax(min, max);
			}
			#endregion

			#region Right
			if (RightMeasurement != null && RightMeasurement.Quantity != QUANTITY.NONE)
			{
				double min;
				double max;
				GetAxisMinMaxValues(RightMeasurement, out min, out max);
				pesgo1.SetRightAxisMinMax(min, max);
			}
			#endregion

			pesgo1.Invalidate();
		}

		protected virtual void GetAxisMinMaxValues(QuantityUUID code, out double min, out double max)
		{
			AppContext.File.GetMinMaxes(code, out min, out max);
		}

		/// <summary>
		/// Rebuilds each bubble's box anchor against the unzoomed scale. The graph is reinitialised
		/// and refreshed before each conversion so the pixel-to-graph mapping reflects the unzoomed
		/// axes.
		/// </summary>
		private void pesgo1_PeZoomOut(object sender, EventArgs e)
		{
			unZoom.Enabled = false;
			unZoom.BackgroundImage = Properties.ImageResources.zoomout_grey;
			foreach (var bubble in bubbles)
			{
				var i = bubbles.IndexOf(bubble);
				var j = 11000 + 2 * i;
				bubble.Visible = true;
				int xAxis;
				int x;
				int y;
				double dx = 0;
				double dy = 0;
				xAxis = 0;
				x = bubble.Location.X + bubble.Width / 2;
				y = bubble.Location.Y + bubble.Height / 2;
				pesgo1.PeFunction.Reinitialize();
				pesgo1.Refresh();
				pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref x, ref y, ref dx, ref dy);
				pesgo1.PeAnnotation.Graph.X[j] = dx;
				pesgo1.PeAnnotation.Graph.Y[j] = dy;
			}
			pesgo1.Invalidate();
		}

		/// <summary>
		/// Hides bubbles whose anchors fall outside the zoomed range and re-anchors the rest.
		/// </summary>
		private void pesgo1_PeZoomIn(object sender, EventArgs e)
		{
			unZoom.Enabled = true;
			unZoom.BackgroundImage = Properties.ImageResources.zoomout;
			HideTextBubblesIfOutofSight();
			pesgo1.Invalidate();
		}

		protected void pesgo1_DragDrop(object sender, DragEventArgs e)
		{
			FileDragDroppedArgs FD = new FileDragDroppedArgs((string[])e.Data.GetData(DataFormats.FileDrop));
			fileDragDropped(this, FD);
		}

		/// <summary>
		/// Accepts a drop only if it is a file drop and every path has one of the six extensions
		/// listed here. A single other file rejects the whole drop. If the data holds no file list,
		/// paths is empty and GetDataPresent decides.
		/// </summary>
		protected void pesgo1_DragEnter(object sender, DragEventArgs e)
		{
			string extension;
			bool rightFile = true;
			string[] paths = e.Data.GetData(DataFormats.FileDrop) as string[] ?? new string[0];
			foreach (string path in paths)
			{
				extension = ExtensionHelper.GetExtension(path);
				if (extension != "TSQ" && extension != "TSE" && extension != "EP3"
					&& extension != "EPF" && extension != "TST" && extension != "PPF")
				{
					rightFile = false;
				}
			}
			if (e.Data.GetDataPresent(DataFormats.FileDrop) && rightFile)
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Enters data box placement with a crosshair cursor. Annotation hotspots are turned off so
		/// the click places a box instead of starting a leader-line drag.
		/// </summary>
		private void databox_Click(object sender, EventArgs e)
		{
			pointer_Click(pointer, EventArgs.Empty);
			pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.None;
			pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.None;
			pesgo1.startDatabox();
			pesgo1.Cursor = Cursors.Cross;
		}

		/// <summary>
		/// Turning hotspots back on and undoing the zoom restores normal annotation interaction.
		/// PeZoomOut then greys the button and re-anchors the bubbles.
		/// </summary>
		private void unZoom_Click(object sender, EventArgs e)
		{
			pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Medium;
			pesgo1.UndoZoom();
			ResetMouseMode();
		}

		/// <summary>
		/// ResetMouseMode runs first so that it does not undo the zoom settings applied after it.
		/// </summary>
		private void zoomIt_Click(object sender, EventArgs e)
		{
			ResetMouseMode();
			pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;
			pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.None;
			pesgo1.Cursor = magnify;
			pesgo1.PeFunction.ReinitializeResetImage();
		}

		/// <summary>
		/// Detaches the bubble placement hooks and ends data box and delta-time modes. If the last
		/// bubble was never pasted, it is removed and disposed, and the hotspot handler that
		/// textButton_Click detached is restored.
		/// </summary>
		private void ResetMouseMode()
		{
			pesgo1.MouseLeave -= pesgo1_MouseLeave;
			pesgo1.MouseDown -= pesgo1_MouseDown;
			pesgo1.MouseMove -= pesgo1_MouseMove;
			pesgo1.endDataBox();
			pesgo1.ConfigureDeltaTimeEnabled(false);
			if ((bubbles.Count > 0) && (!bubbles.Last().pasted))
			{
				TextBubble textBubble1 = bubbles.Last();
				var j = 11000 + 2 * bubbles.Count;
				bubbles.Remove(textBubble1);
				pesgo1.PeAnnotation.Graph.Y[j] = -999;
				pesgo1.PeAnnotation.Graph.Y[j + 1] = -999;
				if (!hotSpot)
				{
					hotSpot = true;
					pesgo1.PeGraphAnnotHotSpot += pesgo1_PeGraphAnnotHotSpot;
				}
				textBubble1.Dispose();
			}
		}

		/// <summary>
		/// Chooses the visible range from the zoom window when zoomed, or from the manual axes
		/// otherwise. Bubbles whose stored anchor lies outside that range are hidden. Visible ones
		/// are re-anchored from their current on-screen centre.
		/// </summary>
		public void HideTextBubblesIfOutofSight()
		{
			int xAxis;
			int x;
			int y;
			double sdX;
			double sdY;
			double dminX;
			double dmaxX;
			double dminY;
			double dmaxY;
			foreach (var bubble in bubbles)
			{
				var i = bubbles.IndexOf(bubble);
				var j = 11000 + 2 * i;
				sdX = pesgo1.PeAnnotation.Graph.X[j];
				sdY = pesgo1.PeAnnotation.Graph.Y[j];
				if (pesgo1.PeGrid.Zoom.Mode)
				{
					dminX = pesgo1.PeGrid.Zoom.MinX;
					dmaxX = pesgo1.PeGrid.Zoom.MaxX;
					dminY = pesgo1.PeGrid.Zoom.MinY;
					dmaxY = pesgo1.PeGrid.Zoom.MaxY;
				}
				else
				{
					dminX = pesgo1.PeGrid.Configure.ManualMinX;
					dmaxX = pesgo1.PeGrid.Configure.ManualMaxX;
					dminY = pesgo1.PeGrid.Configure.ManualMinY;
					dmaxY = pesgo1.PeGrid.Configure.ManualMaxY;
				}
				if ((sdX < dminX) || (sdX > dmaxX) || (sdY < dminY) || (sdY > dmaxY))
				{
					bubble.Visible = false;
				}
				else
				{
					bubble.Visible = true;
					xAxis = 0;
					x = bubble.Location.X + bubble.Width / 2;
					y = bubble.Location.Y + bubble.Height / 2;
					pesgo1.PeFunction.ConvPixelToGraph(ref xAxis, ref x, ref y, ref sdX, ref sdY);
					pesgo1.PeAnnotation.Graph.X[j] = sdX;
					pesgo1.PeAnnotation.Graph.Y[j] = sdY;
				}
			}
		}

		protected virtual void pesgo1_xAxisChanged(object sender, XAxisChangedArgs xa)
		{
		}

		public virtual void OnDemand()
		{
		}

		public virtual void ShowCostTable()
		{
		}

		protected void OnEventDragDrop(DragEventArgs e)
		{
			FileDragDroppedArgs fd = new FileDragDroppedArgs((string[])e.Data.GetData(DataFormats.FileDrop));
			fileDragDropped(this, fd);
		}

		/// <summary>
		/// Keeps the graph filling the tab, keeps the right combo 127 pixels from the right edge,
		/// and re-aligns the file label. Each bubble is moved back to its stored fraction of the
		/// graph size. LocationChanged is detached during the move because its handler would use
		/// the cursor position, and FixBubbleLocation then re-anchors from the bubble centre
		/// instead.
		/// </summary>
		private void MyTab_Resize(object sender, EventArgs e)
		{
			pesgo1.Size = new Size(Width - 12, Height - 100);
			rightCombo.Location = new Point(Width - 127, rightCombo.Location.Y);
			string title = fileLabel.Text;
			fileLabel.Location = new Point((int)(Width - CreateGraphics().MeasureString(
				title, fileLabel.Font).Width - 5f), Height - 20);
			fileLabel.Width = (int)CreateGraphics().MeasureString(title, fileLabel.Font).Width;
			Invalidate();
			foreach (TextBubble bubble in bubbles)
			{
				bubble.LocationChanged -= bubble_LocationChanged;
				bubble.Location = new Point((int)Math.Round(bubble.xPercent * pesgo1.Width),
																		(int)Math.Round(bubble.yPercent * pesgo1.Height));
				bubble.LocationChanged += bubble_LocationChanged;
				FixBubbleLocation(bubble);
			}
			pesgo1.MoveDataBoxes();
		}

		public virtual void UserWantsChangeAxis(int axis)
		{
			pesgo1.UserWantsChangeAxis(axis);
		}

		public virtual void UserWantsChangeSettings()
		{
			pesgo1.UserWantsChangeSettings();
		}

		public void SetPrecision(PrecisionTable prec)
		{
			pesgo1.SetPrecisionTable(prec);
		}

		protected virtual void SetConnection(ConnectionType conn)
		{
			m_ConnectionType = conn;
		}

		public void MakeWait()
		{
			m_Wait = true;
		}

		protected virtual void GetHarmonics()
		{
		}

		/// <summary>
		/// Both sides share numRecordsInFile, so the most recent call on either side sets it to its
		/// array length.
		/// </summary>
		public virtual void ChangeXData(bool right, double[] dataX)
		{
			numRecordsInFile = dataX.Length;
			if (!right)
				xLData = dataX;
			else
				xRData = dataX;
		}

		/// <summary>
		/// Treats differences of 0.05 or less as noise. For example, with currFreq 50.00, a reading
		/// of 50.04 leaves freqChange false and currFreq unchanged, while 50.10 sets freqChange and
		/// moves currFreq to 50.10. m_Freq is updated either way.
		/// </summary>
		public void SetFrequency(double frequency)
		{
			freqChange = Math.Abs(frequency - currFreq) > .05;
			if (freqChange)
			{
				currFreq = frequency;
			}
			m_Freq = frequency;
		}

		public double GetFrequency()
		{
			return m_Freq;
		}

		public void UpdateFrequency(int recordNum)
		{
			SetFrequency(AppContext.File.GetFrequency(recordNum));
		}

		public void UpdateFrequency(DateTime recordTime)
		{
			SetFrequency(AppContext.File.GetFrequency(recordTime));
		}

		public DateTime GetLastModified()
		{
			return pesgo1.GetLastModified();
		}

		public void setDates(DateTime start, DateTime end)
		{
			pesgo1.SetSurveyTime(start, end);
		}

		public QuantityUUID getLeftSide()
		{
			return LeftMeasurement;
		}

		public QuantityUUID getRightSide()
		{
			return RightMeasurement;
		}

		/// <summary>
		/// Disposes and forgets the bubble controls without touching their annotation slots. Those
		/// slots keep whatever values they held.
		/// </summary>
		public void ClearBubbles()
		{
			foreach (TextBubble bubble in bubbles)
			{
				bubble.Dispose();
			}
			bubbles.Clear();
		}

		public void ClearGrabbedState()
		{
			foreach (TextBubble bubble in bubbles)
			{
				bubble.ClearGrabbedState();
			}
			pesgo1.ClearGrabbedState();
		}

		/// <summary>
		/// Captures each bubble's text, both annotation slot positions and its size fractions, in
		/// list order, so SetBubbles can recreate them in the same slots.
		/// </summary>
		protected BubbleInfo[] GetBubbles()
		{
			const int index = 11000;
			BubbleInfo[] output = new BubbleInfo[bubbles.Count];
			for (int i = 0; i < bubbles.Count; ++i)
			{
				output[i] = new BubbleInfo(
					bubbles[i].GetText(),
					pesgo1.PeAnnotation.Graph.X[index + i * 2],
					pesgo1.PeAnnotation.Graph.Y[index + i * 2],
					pesgo1.PeAnnotation.Graph.X[index + i * 2 + 1],
					pesgo1.PeAnnotation.Graph.Y[index + i * 2 + 1],
					bubbles[i].xPercent,
					bubbles[i].yPercent
					);
			}
			return output;
		}

		/// <summary>
		/// Recreates bubbles from saved data, rewriting slot pairs from 11000 regardless of how
		/// many bubbles already exist. It marks each one pasted with full event wiring, then hides
		/// any outside the current view. A null or empty array changes nothing.
		/// </summary>
		protected void SetBubbles(BubbleInfo[] bubblesInfo)
		{
			if ((bubblesInfo != null) && (bubblesInfo.Length > 0))
			{
				pesgo1.PeAnnotation.Show = true;
				pesgo1.PeAnnotation.Graph.Show = true;

				const int index = 11000;
				for (int i = 0; i < bubblesInfo.Length; ++i)
				{
					var bubbleInfo = bubblesInfo[i];
					var newTextBubble = new TextBubble();
					newTextBubble.ChangeColor(pesgo1.GetDataBoxColour(), pesgo1.GetDataBoxBorderColour(), pesgo1.dataBoxFont, pesgo1.dataBoxFontColor);
					pesgo1.PeAnnotation.Graph.X[index + i * 2] = bubbleInfo.X1;
					pesgo1.PeAnnotation.Graph.X[index + i * 2 + 1] = bubbleInfo.X2;
					pesgo1.PeAnnotation.Graph.Y[index + i * 2] = bubbleInfo.Y1;
					pesgo1.PeAnnotation.Graph.Y[index + i * 2 + 1] = bubbleInfo.Y2;
					pesgo1.PeAnnotation.Graph.Color[index + i * 2] = pesgo1.GetDataBoxBorderColour();
					pesgo1.PeAnnotation.Graph.Color[index + i * 2 + 1] = pesgo1.GetDataBoxBorderColour();
					pesgo1.PeAnnotation.Graph.Type[index + i * 2] = (int)PrimitiveTypeGR.BOX_RECT_ABS;
					pesgo1.PeAnnotation.Graph.Type[index + i * 2 + 1] = (int)PrimitiveTypeGR.LINE_ABS;
					pesgo1.PeAnnotation.Graph.Text[index + i * 2] = "";
					pesgo1.PeAnnotation.Graph.Text[index + i * 2 + 1] = "";
					pesgo1.PeAnnotation.Graph.InFront[index + i * 2] = AnnotationInFront.ZBackMost;
					pesgo1.PeAnnotation.Graph.InFront[index + i * 2 + 1] = AnnotationInFront.ZBackMost;

					newTextBubble.xPercent = bubbleInfo.XPercent;
					newTextBubble.yPercent = bubbleInfo.YPercent;
					// Convert.ToInt16 rounds the scaled fraction and throws for results outside
					// the Int16 range.
					newTextBubble.Location = new Point(
						Convert.ToInt16(newTextBubble.xPercent * pesgo1.Width),
						Convert.ToInt16(newTextBubble.yPercent * pesgo1.Height)
						);
					newTextBubble.SetText(bubbleInfo.Text);
					newTextBubble.MouseMove += bubble_MouseMoveTool;
					newTextBubble.LocationChanged += bubble_LocationChanged;
					newTextBubble.LineAdded += tb_LineAdded;
					newTextBubble.Closed += bubble_Closed;
					bubbles.Add(newTextBubble);
					newTextBubble.pasted = true;
					pesgo1.Controls.Add(newTextBubble);
					newTextBubble.BringToFront();
				}
				HideTextBubblesIfOutofSight();
			}
		}

		protected DataBoxInfo[] GetDataBoxes()
		{
			return pesgo1.GetDataBoxes();
		}

		protected DataBoxInfo[] GetDataBoxes(int startRecord, int endRecord)
		{
			return pesgo1.GetDataBoxes(startRecord, endRecord);
		}

		protected void SetDataBoxes(DataBoxInfo[] dbs)
		{
			pesgo1.SetDataBoxes(dbs);
		}

		protected DeltaTimeOrganizerState GetDeltaTimeOrganizerState()
		{
			return pesgo1.GetDeltaTimeOrganizerState();
		}

		protected void SetDeltaTimeOrganizerState(DeltaTimeOrganizerState TheState)
		{
			pesgo1.SetDeltaTimeOrganizerState(TheState);
		}

		/// <summary>
		/// Clamps the active record into startRecord..endRecord and makes it relative to
		/// startRecord. For example, start 10, end 20 and active 25 give 20 - 10 = 10. The optional
		/// delegates can remap the combo indices before they are stored.
		/// </summary>
		protected GraphTabSettings GetGraphTabSettings(int startRecord, int endRecord, double minX, double maxX,
			Func<int, int> modifyLIndex = null, Func<int, int> modifyRIndex = null)
		{
			int recordNumber = m_ActiveRecordNum;
			if (m_ActiveRecordNum < startRecord)
			{
				recordNumber = startRecord;
			}
			else if (m_ActiveRecordNum > endRecord)
			{
				recordNumber = endRecord;
			}
			recordNumber -= startRecord;
			int lIndex = leftCombo.SelectedIndex;
			int rIndex = rightCombo.SelectedIndex;
			if (modifyLIndex != null)
			{
				lIndex = modifyLIndex(leftCombo.SelectedIndex);
			}
			if (modifyRIndex != null)
			{
				rIndex = modifyRIndex(rightCombo.SelectedIndex);
			}
			return new GraphTabSettings(
				recordNumber,
				lIndex,
				rIndex,
				LeftMeasurement,
				RightMeasurement,
				pesgo1.GetSettings(minX, maxX)
				);
		}

		/// <summary>
		/// Order matters. InhibitUpdate keeps graph-setting events from reloading while the
		/// settings are applied. The combos are first cleared to null, which Type_Changed ignores,
		/// so that selecting the saved indices always raises a change and reloads even when the
		/// index is unchanged. The method then waits for the graph before applying colours, line
		/// types, channels and axes to the reloaded graph.
		/// </summary>
		protected void SetGraphTabSettings(GraphTabSettings settings)
		{
			LeftMeasurement = LeftComboIndexMap.GetMeasurement(settings.LeftComboIndex);
			RightMeasurement = RightComboIndexMap.GetMeasurement(settings.RightComboIndex);
			InhibitUpdate = true;
			leftCombo.SelectedItem = null;
			rightCombo.SelectedItem = null;
			pesgo1.SetSettings(settings.GraphSettings, LeftMeasurement, RightMeasurement);
			pesgo1.ResetSettings();
			m_GraphIsReady = false;
			leftCombo.SelectedIndex = settings.LeftComboIndex;
			rightCombo.SelectedIndex = settings.RightComboIndex;
			WaitForGraphToBeReady();
			InhibitUpdate = false;
			pesgo1.SetArgbColor(settings.GraphSettings.LineColors);
			pesgo1.SetLineTypes(settings.GraphSettings.LineTypes);
			pesgo1.SetChannelsToShow(settings.GraphSettings.ChannelsToShow);
			pesgo1.SetAxisSettings(settings.GraphSettings);
			pesgo1.changeLeftSubs();
			pesgo1.PeFunction.ReinitializeResetImage();
			HideTextBubblesIfOutofSight();
		}

		protected void SetGraphTabTemplate(GraphTabSettings settings)
		{
			// Matches on Quantity and Qualifier only. A side whose measurement this file does not
			// offer keeps the tab's current selection.
			int leftIndex = Array.FindIndex(LeftComboIndexMap.Codes.ToArray(), delegate (QuantityUUID Code)
			{
				return (Code.Quantity == settings.LeftMeasurement.Quantity) && (Code.Qualifier == settings.LeftMeasurement.Qualifier);
			});
			int rightIndex = Array.FindIndex(RightComboIndexMap.Codes.ToArray(), delegate (QuantityUUID Code)
			{
				return (Code.Quantity == settings.RightMeasurement.Quantity) && (Code.Qualifier == settings.RightMeasurement.Qualifier);
			});
			if (leftIndex < 0)
			{
				leftIndex = leftCombo.SelectedIndex;
			}
			if (rightIndex < 0)
			{
				rightIndex = rightCombo.SelectedIndex;
			}
			LeftMeasurement = LeftComboIndexMap.Codes[leftIndex];
			RightMeasurement = RightComboIndexMap.Codes[rightIndex];
			InhibitUpdate = true;
			leftCombo.SelectedItem = null;
			rightCombo.SelectedItem = null;
			pesgo1.SetTemplate(settings.GraphSettings, LeftMeasurement, RightMeasurement);
			pesgo1.ResetSettings();
			m_GraphIsReady = false;
			leftCombo.SelectedIndex = leftIndex;
			rightCombo.SelectedIndex = rightIndex;
			WaitForGraphToBeReady();
			InhibitUpdate = false;
			pesgo1.SetArgbColor(settings.GraphSettings.LineColors);
			pesgo1.SetLineTypes(settings.GraphSettings.LineTypes);
			pesgo1.SetChannelsToShow(settings.GraphSettings.ChannelsToShow);
			pesgo1.SetAxisTemplate(settings.GraphSettings);
			pesgo1.changeLeftSubs();
			pesgo1.PeFunction.ReinitializeResetImage();
			HideTextBubblesIfOutofSight();
		}

		public virtual Font GetBMPMessageFont()
		{
			return new Font("Arial", 12.0f, FontStyle.Bold);
		}

		public virtual string GetBMPLMessage()
		{
			return string.Empty;
		}

		public virtual string GetBMPRMessage()
		{
			return string.Format("{0}          {1}", Text, fileLabel.Text);
		}

		/// <summary>
		/// Hides the file label while the graph is captured, then draws the graph onto a taller
		/// bitmap with the left and right messages beneath it. For example, a 448-pixel graph with
		/// 19-pixel text gives 448 + 19 + 2*5 = 477 rows.
		/// </summary>
		public virtual Bitmap GetBMP()
		{
			bool fileLabelVisible = fileLabel.Visible;
			int myMargin = 5;
			fileLabel.Visible = false;
			Refresh();
			Bitmap graphBMP = ScreenCopier.Copy(pesgo1);
			fileLabel.Visible = fileLabelVisible;
			using (var FontUsed = GetBMPMessageFont())
			{
				var leftMessage = GetBMPLMessage();
				SizeF leftMeasure = leftMessage.Measure(FontUsed);
				PointF leftPosition = new PointF(myMargin, graphBMP.Height + myMargin);
				var rightMessage = GetBMPRMessage();
				SizeF rightMeasure = rightMessage.Measure(FontUsed);
				PointF rightPosition = new PointF((graphBMP.Width - rightMeasure.Width) - myMargin,
																					graphBMP.Height + myMargin);
				float maxHeight = Math.Max(leftMeasure.Height, rightMeasure.Height);
				Bitmap bitmap =
						new Bitmap(graphBMP.Width, (int)Math.Ceiling(graphBMP.Height + maxHeight + (2 * myMargin)));

				using (Graphics gx = Graphics.FromImage(bitmap))
				{
					gx.Clear(BackColor);
					gx.DrawImageUnscaled(graphBMP, Point.Empty);
					gx.DrawString(leftMessage, FontUsed, Brushes.Black, leftPosition);
					gx.DrawString(rightMessage, FontUsed, Brushes.Black, rightPosition);
				}
				return bitmap;
			}
		}

		public Size GetGraphSize()
		{
			return pesgo1.Size;
		}

		/// <summary>
		/// Stacks event markers near the top of the plot. Each marker is lowered one step (2% of
		/// the plot height) for every earlier marker within 0.8% of the plot width. For example,
		/// with width 100 and markers at x = 10, 10.5 and 50, the second one gets bump 2 and sits
		/// at max - 0.04*height, while the others get bump 1. Markers use slots 0 to
		/// EventAnnotationAmount - 1.
		/// </summary>
		public void ResetEventMarkerYValue()
		{
			if (markerVisible)
			{
				double dWidth, dHeight, dMin, dMax;
				int bump;
				if (pesgo1.PeGrid.Zoom.Mode)
				{
					dHeight = pesgo1.PeGrid.Zoom.MaxY - pesgo1.PeGrid.Zoom.MinY;
					dWidth = pesgo1.PeGrid.Zoom.MaxX - pesgo1.PeGrid.Zoom.MinX;
					dMin = pesgo1.PeGrid.Zoom.MaxY;
					dMax = pesgo1.PeGrid.Zoom.MaxY;
				}
				else
				{
					dHeight = pesgo1.PeGrid.Configure.ManualMaxY - pesgo1.PeGrid.Configure.ManualMinY;
					dWidth = pesgo1.PeGrid.Configure.ManualMaxX - pesgo1.PeGrid.Configure.ManualMinX;
					dMin = pesgo1.PeGrid.Configure.ManualMaxY;
					dMax = pesgo1.PeGrid.Configure.ManualMaxY;
				}
				for (int i = 0; i < EventAnnotationAmount; ++i)
				{
					var j = i;
					bump = 1;
					for (var k = 0; k < i; ++k)
					{
						var m = k;
						if (Math.Abs(pesgo1.PeAnnotation.Graph.X[j] - pesgo1.PeAnnotation.Graph.X[m]) / dWidth < .008)
							++bump;
					}
					pesgo1.PeAnnotation.Graph.Y[j] = dMax - (dHeight * .02 * bump);
					var d = pesgo1.PeAnnotation.Graph.Y[j];
					bump = 1;
				}
				pesgo1.makeAnnotations();
				pesgo1.Invalidate();
			}
		}

		public double[] getXScaling()
		{
			return new double[] { pesgo1.PeGrid.Configure.ManualMinX, pesgo1.PeGrid.Configure.ManualMaxX };
		}

		/// <summary>
		/// The graph's x values are day offsets, so TimeHelper.FromDaysOffset turns the zoomed or
		/// manual minimum into a time. getMaxDate does the same for the maximum.
		/// </summary>
		public virtual DateTime getMinDate()
		{
			if (pesgo1.PeGrid.Zoom.Mode)
			{
				return TimeHelper.FromDaysOffset(pesgo1.PeGrid.Zoom.MinX);
			}
			return TimeHelper.FromDaysOffset(pesgo1.PeGrid.Configure.ManualMinX);
		}

		public virtual DateTime getMaxDate()
		{
			if (pesgo1.PeGrid.Zoom.Mode)
			{
				return TimeHelper.FromDaysOffset(pesgo1.PeGrid.Zoom.MaxX);
			}
			return TimeHelper.FromDaysOffset(pesgo1.PeGrid.Configure.ManualMaxX);
		}

		public virtual int GetStartRecordNumber()
		{
			return 0;
		}

		public virtual int GetFinishRecordNumber()
		{
			return 0;
		}

		public virtual int GetStartRecordSampleNumber()
		{
			return 0;
		}

		public virtual int GetFinishRecordSampleNumber()
		{
			return 0;
		}

		public virtual void Fix()
		{
		}

		public virtual bool IsEventShowingTable()
		{
			return false;
		}

		public virtual SECOND_QUALIFIER GetEventQualifier()
		{
			return SECOND_QUALIFIER.NONE;
		}

		public virtual int GetEventStartSampleNumber()
		{
			return 0;
		}

		public virtual int GetEventFinishSampleNumber()
		{
			return 0;
		}

		/// <summary>
		/// Restores the play button's visibility after the reload, because play visibility drives
		/// every playback control through play_VisibleChanged.
		/// </summary>
		public virtual void MakeWantData(bool right)
		{
			bool wasPlaying = play.Visible;
			DeleteSavedBubblesAndDataboxes();
			MeasurementChanged(right);
			play.Visible = wasPlaying;
		}

		public void SetHints()
		{
			bool hint = Preferences.Standard.Configuration.Graph.Hints;
			showHint = hint;
			pesgo1.SetHints(hint);
		}

		/// <summary>
		/// Reads the current font and colour preferences, pushes them with the grid settings into
		/// the graph, resets it, and re-fonts existing bubbles to match the data box style.
		/// </summary>
		public virtual void SetGraphSettings()
		{
			TotalConfiguration total = Preferences.Standard.Configuration;
			Color databoxFontColor = total.Databox.FontColour;
			Font databoxFont = total.Databox.Font;
			Color graphFontColor = total.Graph.FontColour;
			Font graphFont = total.Graph.Font;
			pesgo1.SetGridSettings(Preferences.GetGridSettings());
			pesgo1.SetFonts(databoxFont, graphFont, databoxFontColor, graphFontColor);
			pesgo1.SetTrendConfiguration();
			pesgo1.SetDeltaTimeConfiguration();
			pesgo1.ResetSettings();
			pesgo1.DodbSubs();
			foreach (TextBubble bubble in bubbles)
			{
				bubble.SetFont(databoxFont, databoxFontColor);
			}
		}

		public virtual void SetEventMarkerVisibility()
		{
		}

		/// <summary>
		/// Re-anchors bubbles from their actual size and position the first time the tab is shown,
		/// then marks it as shown.
		/// </summary>
		public void SelectedFirstTime()
		{
			//Fixes bubbles locations
			foreach (var bubble in bubbles)
			{
				FixBubbleLocation(bubble);
			}
			shown = true;
		}

		public double[] GetRegions()
		{
			return pesgo1.GetRegions();
		}

		/// <summary>
		/// Zero-based counterpart of the one-based track bar value.
		/// </summary>
		public int GetCurrentRecordNumber()
		{
			return tb.Value - 1;
		}

		/// <summary>
		/// bubble_Closed removes the bubble it closes, so closing index 0 until the list is empty
		/// ends after one pass per bubble. It also parks each freed slot pair at -999.
		/// </summary>
		protected void RemoveAllBubblesAndDataboxesOnScreen()
		{
			while (bubbles.Count > 0)
			{
				bubble_Closed(bubbles[0], EventArgs.Empty);
			}
			pesgo1.RemoveDataBoxes();
			pesgo1.ClearDeltaTimes();
		}

		public virtual void DeleteSavedBubblesAndDataboxes()
		{
			RemoveAllBubblesAndDataboxesOnScreen();
		}

		/// <summary>
		/// Takes the graph's harmonics state for both sides and replaces only the harmonic type
		/// with the one derived from HarmonicsModifier.
		/// </summary>
		public GraphSettings.Harmonics GetHarmonicsState()
		{
			GraphSettings.Harmonics TheHarmonics = pesgo1.GetHarmonicsState();
			TheHarmonics = new GraphSettings.Harmonics(
				new PowerView2.Controls.HarmonicsSelector.State(TheHarmonics.LState.Selections, TheHarmonics.LState.Mode,
																						TheHarmonics.LState.Number, TheHarmonics.LState.Interharmonics,
																						Constants.HarmonicType.FindType(HarmonicsModifier),
																						TheHarmonics.LState.Resolution, TheHarmonics.LState.Period),
				new PowerView2.Controls.HarmonicsSelector.State(TheHarmonics.RState.Selections, TheHarmonics.RState.Mode,
																						TheHarmonics.RState.Number, TheHarmonics.RState.Interharmonics,
																						Constants.HarmonicType.FindType(HarmonicsModifier),
																						TheHarmonics.RState.Resolution, TheHarmonics.RState.Period));
			return TheHarmonics;
		}

		protected void radio_CheckedChanged(object sender, EventArgs e)
		{
			if (((RadioButton)sender).Checked)
			{
				RemoveAllBubblesAndDataboxesOnScreen();
				UpdateHarmonicsModifier();
				HarmonicsModifierChanged();
			}
		}

		/// <summary>
		/// Maps the checked radio button to a qualifier, with RMS as the fallback when neither mag
		/// nor fun is checked. It then updates any side currently showing harmonics, including its
		/// display text from its combo.
		/// </summary>
		protected void UpdateHarmonicsModifier()
		{
			if (mag.Checked)
			{
				HarmonicsModifier = SECOND_QUALIFIER.MAGNITUDE;
			}
			else if (fun.Checked)
			{
				HarmonicsModifier = SECOND_QUALIFIER.PERCENT_FUN;
			}
			else
			{
				HarmonicsModifier = SECOND_QUALIFIER.PERCENT_RMS;
			}
			if ((LeftMeasurement != null) && (LeftMeasurement.Qualifier == QUALIFIER.HARMONICS))
			{
				LeftMeasurement.Text = leftCombo.Text;
				LeftMeasurement.SecondQualifier = HarmonicsModifier;
			}
			if ((RightMeasurement != null) && (RightMeasurement.Qualifier == QUALIFIER.HARMONICS))
			{
				RightMeasurement.Text = rightCombo.Text;
				RightMeasurement.SecondQualifier = HarmonicsModifier;
			}
		}

		protected abstract void HarmonicsModifierChanged();

		private void hertz_CheckedChanged(object sender, EventArgs e)
		{
			HertzCheckChanged();
		}

		protected abstract void HertzCheckChanged();

		public abstract TabType GetTabType();

		/// <summary>
		/// Raised with the dropped file paths from pesgo1_DragDrop and OnEventDragDrop.
		/// </summary>
		public delegate void FileDragDroppedHandler(object sender, FileDragDroppedArgs fd);

		public delegate void UnitChangeHandler(object sender, UnitChangeArgs e);
	}
}
