/*
 * Collects the settings for an IEC 61000-4-30 report in a modal dialog and gives them to callers
 * through the IReport methods. SetDates loads the record times and survey ranges, and it must run
 * before SetDefault seeds the period, because every period lookup reads the record-time arrays it
 * fills. The start time, end time, start and end record numbers and record count stay consistent
 * with each other. Each field's Validating handler clamps the entry, snaps it to a record in
 * TruncatedRecordTimes, and rewrites the dependent fields through SetStartRecordNumber or
 * SetFinishRecordNumber. Quantity, harmonic and interharmonic choices come from the embedded
 * IEC61000Group, and many IReport members that do not apply here throw NotSupportedException.
 */
using System;
using PowerView2.Interfaces;
using System.Windows.Forms;
using PQProFramework.Data.Info;
using System.ComponentModel;
using PQProFramework.Helpers;
using PowerView2.Controls.TextBoxes;
using PQProFramework.Extensions;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using PowerView2.Controls;
using PowerView2.Controls.Report;

namespace PowerView2.Forms.IEC
{
	public class IECForm : Form, PowerView2.Interfaces.IReport
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel MainPanel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox title;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.TextBox notes;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Survey bounds at millisecond precision, set by SetDates.
		/// </summary>
		private DateTime begin = new DateTime();
		private DateTime end = new DateTime();
		/// <summary>
		/// Display format for every time string in the period fields and buttons. SetDates chooses
		/// whole seconds or milliseconds.
		/// </summary>
		private String format;
		private GroupBox graphGroup;
		private ComboBox graphCombo;
		private CheckBox tableCheck;
		private CheckBox customCheck;
		private CheckBox graphCheck;
        private GroupBox timeGroup;
        private IEC61000Group MainIEC61000Group;
        private DateTimeTextBox timeEnd;
        private DateTimeTextBox timeStart;
		private NumberTextBox recordEnd;
		private NumberTextBox recordStart;
		private Label label15;
		private Label label16;
		private Label screenRecords;
		private Label totalRecords;
		private NumberTextBox timeRecords;
		private Button screenEnd;
		private Button totalEnd;
		private Button screenStart;
		private Button totalStart;
		private Label label7;
		private Label label11;
		private Label label12;
		private Label label18;
		private Label label8;
		private Label label19;
		private Label label9;
		private Label label20;
		private Label label10;
		/// <summary>
		/// Raw time of each record in file order, as passed to SetDates.
		/// </summary>
		private DateTime[] RecordTimes;
		/// <summary>
		/// The same times rounded to 1 ms. Every clamp and lookup uses this array, so a position in
		/// it is the 0-based record index.
		/// </summary>
		private DateTime[] TruncatedRecordTimes;
	    /// <summary>
	    /// Set only by SetDates when the screen range row is filled. SetDefault reads it to choose
	    /// which pair of range buttons to simulate.
	    /// </summary>
	    private bool HasScreenRange;
		/// <summary>
		/// Total record count. FixRecordNumber clamps record indexes against it.
		/// </summary>
		public Int32 NumRecords;
        public Int32 Freq;
	    /// <summary>
	    /// Starts as an empty table in the constructor.
	    /// </summary>
	    public Hashtable qtable { get; set; }
        public Boolean IsReport { get; set; }

        /// <summary>
        /// Null until OK is pressed. okButton_Click then fills it from MainIEC61000Group.
        /// </summary>
        public List<QuantityUUID> subs { get; private set; }

        /// <summary>
        /// This and the next two trend harmonics properties return null from this dialog. Only the
        /// two IEC properties below are backed by a control.
        /// </summary>
        public HarmonicsForm.Harmonics TrendHarmonicsVI
        {
		    get { return null; }
		}

	    public SequenceHarmonicsForm.Harmonics TrendHarmonicsZPN
	    {
		    get { return null; }
		}

	    public GraphSettings.Harmonics TrendHarmonicsLR
	    {
		    get { return null; }
		}

	    /// <summary>
	    /// Passed straight through from MainIEC61000Group, like IECInterharmonics.
	    /// </summary>
	    public IECReportHarmonicsForm.Harmonics IECHarmonics
        {
            get { return MainIEC61000Group.Harmonics; }
	    }

	    public IECReportInterharmonicsForm.Interharmonics IECInterharmonics
        {
            get { return MainIEC61000Group.Interharmonics; }
        }

        /// <summary>
        /// Sets up the controls, then sizes the window once, because AdjustHeight depends on where
        /// okButton sits.
        /// </summary>
        public IECForm(string fileTitle, string fileNotes)
		{
            InitializeComponent();
			title.Text = fileTitle;
			notes.Text = fileNotes;
			timeStart.ValidatingType = typeof( DateTime );
			timeEnd.ValidatingType = typeof( DateTime );
			timeRecords.SetSettings( false, false );
			// A drop-down list accepts only listed items, so GetCustomGraph can only return one of
			// the tab names that Init added.
			graphCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			recordStart.SetSettings( false, false );
			recordEnd.SetSettings( false, false );
			qtable = new Hashtable();
            IsReport = true;
            // Gives the group a reference back to this form.
            MainIEC61000Group.SetParent(this);
            AdjustHeight();
		}

        /// <summary>
        /// Fits the dialog to its content but caps the height at 90% of the current screen.
        /// Example: on a 1080 px screen the cap is 972 px.
        /// </summary>
        private void AdjustHeight()
        {
            var screen = Screen.FromControl(this);
            var maxHeight = (int)Math.Floor(0.9 * screen.Bounds.Height);

            // The client width first drops by one scroll bar width. It is added back only when the
            // height is capped, which is when MainPanel's AutoScroll shows a vertical scroll bar.
            ClientSize = new Size(ClientSize.Width - SystemInformation.VerticalScrollBarWidth, 2*MainPanel.Top + okButton.Bottom);

            // Height is the outer window height, so the cap also counts the title bar and borders.
            if (Height > maxHeight)
            {
                Width = Width + SystemInformation.VerticalScrollBarWidth;
                Height = maxHeight;
            }

            // Keeps the same margin below MainPanel as above it, so the panel fills the window and
            // scrolls when the content is taller.
            MainPanel.Height = ClientSize.Height - 2*MainPanel.Location.Y;
        }

        #region Unsupported Methods

        /// <summary>
        /// Always returns the default mode, whatever the file holds.
        /// </summary>
        public Constants.I4Mode GetI4Mode()
        {
            return Constants.I4Mode.Default;
        }

        public Constants.I4Mode GetI4Mode( bool right )
        {
            return null;
        }

        /// <summary>
        /// The sample and cycle queries below do not apply to this report, and each one throws.
        /// </summary>
        public int GetSRSS()
        {
            throw new NotSupportedException();
        }

        public int GetFRFS()
        {
            throw new NotSupportedException();
        }

        public int GetEventStartSample()
        {
            throw new NotSupportedException();
        }

        public int GetEventFinishSample()
        {
            throw new NotSupportedException();
        }

        public int GetNumHarmCycles()
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Simulates the range buttons so the time, record and count fields start out consistent,
        /// using the screen range when one exists.
        /// </summary>
        public void SetDefault(QuantityUUID left, QuantityUUID right)
        {
            // The group gets its defaults first. Then the period fields are seeded from the range
            // buttons, whose text SetDates filled.
            MainIEC61000Group.SetDefaults(left, right);
            if (HasScreenRange)
            {
                // Null sender and args are fine here, because the click and Validating handlers
                // read neither.
                screenStart_Click(null, null);
                screenEnd_Click(null, null);
            }
            else
            {
                totalStart_Click(null, null);
                totalEnd_Click(null, null);
            }
        }

		public void Init( FileType fileType, String[] tabNames, ConnectionType connection )
		{
			// Setting SelectedIndex to 0 throws if tabNames is empty.
			graphCombo.Items.AddRange( tabNames );
			graphCombo.SelectedIndex = 0;
            // The group adjusts itself to the file type and connection after the graph list is
            // filled.
            MainIEC61000Group.Init(fileType, connection);
			// Replaces the designer's caption with the localized string.
			this.Text = PowerView2.Properties.Resources.ReportInput;
			label7.Text = PowerView2.Properties.Resources.ReportPeriod + ":";
			timeGroup.Text = PowerView2.Properties.Resources.ReportPeriod;
			graphGroup.Visible = true;
		}

        /// <summary>
        /// RoundToTicks(10000) works at 1 ms, since 10000 ticks are 1 ms. That matches the finest
        /// ".fff" display format.
        /// </summary>
        private DateTime TruncateTime(DateTime TheTime)
        {
            return TheTime.RoundToTicks(10000);
        }

		/// <summary>
		/// Must run before SetDefault and before any period field is validated, since every record
		/// lookup reads TruncatedRecordTimes. An empty recordTimes makes the later First/Last calls
		/// throw.
		/// </summary>
		public void SetDates(DateTime start, DateTime ends, DateTime screenBegin, DateTime screenFinish, int numCycle, RecordTime[] recordTimes, double frequency)
		{
			// A null recordTimes throws here, before any field changes.
			RecordTimes = recordTimes.Select( Time => Time.Time ).ToArray();
			// Lookups search the truncated times, so times typed or shown in the fields are
			// compared at the same precision.
			TruncatedRecordTimes = RecordTimes.Select( TruncateTime ).ToArray();
			format = "yyyy/MM/dd HH:mm:ss";

			// Milliseconds are only shown and editable when numCycle is at least 10 and the file
			// is continuous. Otherwise whole seconds are used.
			if(numCycle >= 10 && Framework.AppContext.File.IsContinuous())
			{
				timeStart.Mask = "0000/00/00 00:00:00.000";
				timeEnd.Mask = "0000/00/00 00:00:00.000";
				format = "yyyy/MM/dd HH:mm:ss.fff";
			}

			// Rounded to the nearest whole hertz. Example: 49.97 becomes 50.
			Freq = (int) Math.Round( frequency );
			this.begin = TruncateTime( start );
			this.end = TruncateTime( ends );
			totalStart.Text = TruncateTime( start ).ToString( format );
			timeStart.Text = TruncateTime( start ).ToString( format );
			totalEnd.Text = TruncateTime( end ).ToString( format );
			timeEnd.Text = TruncateTime( end ).ToString( format );
			// The survey total is fixed here. FixRecordNumber and the total label both rely on it.
			NumRecords = TruncatedRecordTimes.Length;
			totalRecords.Text = TruncatedRecordTimes.Length.ToString();
			// The count field starts at the full survey. SetDefault then recomputes it from the
			// record fields.
			timeRecords.Text = totalRecords.Text;

			// The screen range row is filled only when screenBegin's year is not 1492. Otherwise
			// its buttons and labels are hidden, and SetDefault falls back to the whole survey.
			if(screenBegin.Year != 1492)
			{
				double start1 = screenBegin.ToDaysOffset();
				// Each screen bound is mapped to a record index by SearchForNearest over the
				// truncated times, so the buttons show real record times rather than the raw
				// bounds.
				int screenStartIndex = Helpers.SearchHelper.SearchForNearest( TruncatedRecordTimes, screenBegin );
				int screenEndIndex = Helpers.SearchHelper.SearchForNearest( TruncatedRecordTimes, screenFinish );
				screenStart.Text = TruncateTime( TruncatedRecordTimes[screenStartIndex] ).ToString( format );
				screenEnd.Text = TruncateTime( TruncatedRecordTimes[screenEndIndex] ).ToString( format );
				// Both ends are inclusive. Example: nearest indexes 3 and 7 give 5 records.
				screenRecords.Text = ( screenEndIndex - screenStartIndex + 1 ).ToString();
				HasScreenRange = true;
			}
			else
			{
				screenRecords.Visible = false;
				screenStart.Visible = false;
				screenEnd.Visible = false;
				label18.Visible = false;
				label19.Visible = false;
				label20.Visible = false;
			}
		}

		public bool ShowGraphs()
		{
			return graphCheck.Checked;
		}

		/// <summary>
		/// Returns an empty string when no custom graph is wanted.
		/// </summary>
		public String GetCustomGraph()
		{
			// The combo is only enabled while customCheck is checked, so its text matters only in
			// that case.
			if( customCheck.Checked )
				return graphCombo.Text;
			else
				return "";
		}

		public bool ShowTables()
		{
			return tableCheck.Checked;
		}

		/// <summary>
		/// With no quantities selected, DialogResult stays unset, so the dialog stays open after
		/// the message.
		/// </summary>
		private void okButton_Click( object sender, System.EventArgs e )
		{
		    // The selection is stored before the check, so subs holds the group's list even when
		    // it is empty.
		    subs = MainIEC61000Group.GetQuantities();
			if( subs.Count == 0 ) 
			{ 
				MessageBox.Show( PowerView2.Properties.Resources.NoData, PowerView2.Properties.Resources.NoDataShort );
			} 
			else DialogResult = DialogResult.OK;
		}

		#region Unsupported Properties
		public Delimiter GetSelectedDelimiter()
		{
			throw new NotSupportedException();
		}
		public bool[] GetMinAvgMax()
		{
			throw new NotSupportedException();
		}
		public bool ShowPrecise()
		{
			throw new NotSupportedException();
		}
		public bool ShowImportExport()
		{
			throw new NotSupportedException();
		}
		#endregion

		public String[] GetTitleNotes()
		{
			// Title first, notes second. Both fields are read-only in the designer, so they hold
			// the constructor arguments.
			return new String[] { title.Text, notes.Text };
		}

		public String GetTitle()
		{
			return title.Text;
		}

		public String GetNotes()
		{
			return notes.Text;
		}

		/// <summary>
		/// Convert.ToInt32 throws if the field does not hold an integer.
		/// </summary>
		public Int32 GetNumRecord()
		{
			// Reads the count field as the Validating handlers last left it.
			return Convert.ToInt32( timeRecords.Text );
		}

		#region Unsupported Report Properties
		public Double GetMinHarm()
		{
			throw new NotSupportedException();
		}

		public Double GetMaxHarm()
		{
			throw new NotSupportedException();
		}

		public bool GetHzChecked()
		{
			throw new NotSupportedException();
		}
		#endregion

		/// <summary>
		/// Converts the 1-based field to a 0-based record index.
		/// </summary>
		public Int32 GetStartRecord()
		{
			// The Validating handlers keep the field between 1 and the record count, so the result
			// is a valid index once a handler has run.
			return recordStart.getInt() - 1;
		}

		/// <summary>
		/// Parses the field text with Convert.ToDateTime, which reads it using the current culture.
		/// </summary>
		public DateTime GetStart()
		{
			return Convert.ToDateTime( timeStart.Text );
		}
		#region Unsupported Report Properties
		public bool ShowAngles()
		{
			throw new NotSupportedException();
		}
		#endregion
		/// <summary>
		/// Parsed the same way as GetStart. The string comes from the masked field, which shows
		/// text in the format chosen by SetDates.
		/// </summary>
		public DateTime GetEnd()
		{
			return Convert.ToDateTime( timeEnd.Text );
		}
		
		/// <summary>
		/// All four channels are always reported as selected.
		/// </summary>
		public Boolean[] GetChannels()
		{
			// The array has four entries, one per channel.
			return new Boolean[] { true, true, true, true };
		}

		#region Unsupported Report Methods
		public bool ShowInterharmonics()
		{
			throw new NotSupportedException();
		}
		public bool GetHarmOddEven( bool even )
		{
			throw new NotSupportedException();
		}
		public bool AreAnglesRelative()
		{
			throw new NotSupportedException();
		}
		public Int32 GetEventNum()
		{
			throw new NotSupportedException();
		}
		#endregion

		private void totalStart_Click( object sender, System.EventArgs e )
		{
			// Copies the button text into the field, then runs the same validation a typed entry
			// gets. The record number and count therefore follow the new time.
			timeStart.Text = totalStart.Text;
			timeStart_Validating( null, null );
		}

		private void screenStart_Click( object sender, EventArgs e )
		{
			// Same path as totalStart_Click, using the screen range start.
			timeStart.Text = screenStart.Text;
			timeStart_Validating( null, null );
		}

		private void totalEnd_Click( object sender, System.EventArgs e )
		{
			// Same path for the end time. The record end and count are rewritten from the total
			// survey end.
			timeEnd.Text = totalEnd.Text;
			timeEnd_Validating( null, null );
		}

		private void screenEnd_Click( object sender, System.EventArgs e )
		{
			// Same path for the end time, using the screen range end.
			timeEnd.Text = screenEnd.Text;
			timeEnd_Validating( null, null );
		}

		private void checkBox1_CheckedChanged( object sender, EventArgs e )
		{
			// Keeps the combo enabled only while a custom graph is requested. The designer starts
			// the check box checked.
			graphCombo.Enabled = customCheck.Checked;
		}

        public int GetFreq() { return this.Freq; }

		/// <summary>
		/// Clamps to the first and last truncated record times. The array must not be empty,
		/// because First and Last throw on empty.
		/// </summary>
		private DateTime FixRecordTime(DateTime TheRecordTime)
		{
			// Example: with records from 10:00:00 to 10:59:00, a typed 09:30:00 becomes 10:00:00
			// and 11:15:00 becomes 10:59:00. Times inside the range pass unchanged and are snapped
			// later by ConvertRecordTimeToRecordNumber.
			DateTime FirstRecordTime = TruncatedRecordTimes.First();
			DateTime LastRecordTime = TruncatedRecordTimes.Last();

            DateTime FixedRecordTime = TheRecordTime;
			
			if(FixedRecordTime < FirstRecordTime) FixedRecordTime = FirstRecordTime;
			if(FixedRecordTime > LastRecordTime) FixedRecordTime = LastRecordTime;

			return FixedRecordTime;
		}

		/// <summary>
		/// Clamps to the 0-based range 0 to NumRecords - 1.
		/// </summary>
		private Int32 FixRecordNumber(Int32 TheRecordNumber)
		{
			int FirstRecordNumber = 0;
			// Example: with 100 records, index 150 becomes 99 and -1 becomes 0.
			// SetStartRecordNumber and SetFinishRecordNumber then show them as "100" and "1".
			int LastRecordNumber = NumRecords - 1;

			Int32 FixedRecordNumber = TheRecordNumber;

			if(FixedRecordNumber < FirstRecordNumber) FixedRecordNumber = FirstRecordNumber;
			if(FixedRecordNumber > LastRecordNumber) FixedRecordNumber = LastRecordNumber;

			return FixedRecordNumber;
		}

		/// <summary>
		/// The allowed count runs from 1 to the records left from the start record onward. Example:
		/// 100 records with "11" in recordStart gives index 10, so at most 90 records.
		/// </summary>
		private Int32 FixRecordAmount(Int32 TheRecordAmount)
		{
			// Reads the current start field, so a start changed later does not re-clamp a count
			// that was already accepted.
			Int32 StartRecordNumber = recordStart.getInt() - 1;

			int FirstRecordAmount = 1;
			int LastRecordAmount = TruncatedRecordTimes.Length - 1 - StartRecordNumber + 1;

			Int32 FixedRecordAmount = TheRecordAmount;

			if(FixedRecordAmount < FirstRecordAmount) FixedRecordAmount = FirstRecordAmount;
			if(FixedRecordAmount > LastRecordAmount) FixedRecordAmount = LastRecordAmount;

			return FixedRecordAmount;
		}

		private Int32 ConvertRecordTimeToRecordNumber(DateTime TheRecordTime)
		{
			// Returns the index of the truncated record time that SearchForNearest picks for the
			// given time. The Validating handlers clamp the time first, so it lies within the
			// survey.
			return Helpers.SearchHelper.SearchForNearest( TruncatedRecordTimes, TheRecordTime );
		}

		private DateTime ConvertRecordNumberToRecordTime(Int32 TheRecordNumber)
		{
			// Indexes the array directly. Callers pass either a clamped index or one returned by
			// SearchForNearest.
			return TruncatedRecordTimes[TheRecordNumber];
		}
		
		/// <summary>
		/// Record fields show 1-based numbers, while indexes here are 0-based. Index 0 is written
		/// as "1".
		/// </summary>
		private void SetStartRecordNumber(Int32 TheStartRecordNumber)
		{
            DateTime FinishRecordTime = ConvertRecordNumberToRecordTime(TheStartRecordNumber);
			// Example: recordEnd shows "20" (index 19) and the new start index is 4, so the count
			// becomes 16 and recordStart shows "5".
			int EndRecordNumber = recordEnd.getInt() - 1;
			// The count is taken against the current recordEnd, so it is refreshed whenever the
			// start moves.
			Int32 NumRecords = EndRecordNumber - TheStartRecordNumber + 1;

			// The time field gets the record's own time, so a typed time between records is
			// replaced by the record SearchForNearest picked. The local NumRecords here shadows
			// the field, so the survey total is left unchanged.
			timeStart.Value = FinishRecordTime;
			timeRecords.Text = NumRecords.ToString();

			recordStart.Text = (TheStartRecordNumber + 1).ToString();
		}

		private void SetFinishRecordNumber(Int32 TheFinishRecordNumber)
		{
            DateTime FinishRecordTime = ConvertRecordNumberToRecordTime(TheFinishRecordNumber);
            // The start is read from the recordStart field, not from timeStart, so the count is
            // measured between the two record numbers as shown.
            Int32 StartRecordNumber = recordStart.getInt() - 1;
			// Example: start "3" (index 2) and finish index 9 give 8 records, and recordEnd shows
			// "10".
			Int32 NumRecords = TheFinishRecordNumber - StartRecordNumber + 1;

            // The end field is rewritten with the record's exact time, just as the start is in
            // SetStartRecordNumber.
            timeEnd.Value = FinishRecordTime;
            timeRecords.Text = NumRecords.ToString();

            recordEnd.Text = (TheFinishRecordNumber + 1).ToString();
		}

		#region Event Handling
		/// <summary>
		/// The chain is clamp to the survey, snap to the nearest record, then update the record
		/// number and count. A typed time therefore always lands on an existing record.
		/// </summary>
		private void timeStart_Validating( object sender, CancelEventArgs e )
		{
		    // Runs on focus loss and on every range button click, so a typed time and a button
		    // pick end in the same state.
		    DateTime StartRecordTime = FixRecordTime( timeStart.Value );
		    Int32 StartRecordNumber = ConvertRecordTimeToRecordNumber( StartRecordTime );
		    SetStartRecordNumber( StartRecordNumber );
		}

		private void timeEnd_Validating( object sender, CancelEventArgs e )
		{
			// The same clamp, snap and rewrite chain as timeStart_Validating, applied to the end.
			DateTime FinishRecordTime = FixRecordTime(timeEnd.Value);
			Int32 FinishRecordNumber = ConvertRecordTimeToRecordNumber(FinishRecordTime);
			SetFinishRecordNumber(FinishRecordNumber);			
		}
		
		/// <summary>
		/// The end follows the count. Example: start "11" (index 10) and count 5 give end index 14,
		/// shown as "15".
		/// </summary>
		private void timeRecords_Validating( object sender, CancelEventArgs e )
		{
			// FixRecordAmount keeps the count between 1 and the records left after the start. The
			// computed end index therefore stays in range while the start is valid.
			Int32 NumRecords = FixRecordAmount(timeRecords.getInt());
			Int32 StartRecordNumber = recordStart.getInt() - 1;
			Int32 FinishRecordNumber = StartRecordNumber + NumRecords - 1;
			SetFinishRecordNumber(FinishRecordNumber);			
		}
		
		private void recordStart_Validating( object sender, CancelEventArgs e )
		{
		    // 1 is subtracted before clamping, so the 1-based entry becomes an index. An entry of
		    // "0" gives -1, which is clamped to 0 and shown again as "1".
		    int StartRecordNumber = FixRecordNumber( recordStart.getInt() - 1 );
		    SetStartRecordNumber( StartRecordNumber );
		}

		private void recordEnd_Validating( object sender, CancelEventArgs e )
		{
		    // Example: with 100 records, an entry of "500" gives index 499, which is clamped to 99
		    // and shown as "100". The count is then recomputed against the current start.
		    int FinishRecordNumber = FixRecordNumber( recordEnd.getInt() - 1 );
		    SetFinishRecordNumber( FinishRecordNumber );
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null here and only the
			// base disposal runs.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.MainPanel = new System.Windows.Forms.Panel();
		    this.MainIEC61000Group = new PowerView2.Controls.Report.IEC61000Group();
		    this.label2 = new System.Windows.Forms.Label();
		    this.title = new System.Windows.Forms.TextBox();
		    this.okButton = new System.Windows.Forms.Button();
		    this.notes = new System.Windows.Forms.TextBox();
		    this.cancelButton = new System.Windows.Forms.Button();
		    this.label1 = new System.Windows.Forms.Label();
		    this.graphGroup = new System.Windows.Forms.GroupBox();
		    this.graphCombo = new System.Windows.Forms.ComboBox();
		    this.tableCheck = new System.Windows.Forms.CheckBox();
		    this.customCheck = new System.Windows.Forms.CheckBox();
		    this.graphCheck = new System.Windows.Forms.CheckBox();
		    this.timeGroup = new System.Windows.Forms.GroupBox();
		    this.timeEnd = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
		    this.timeStart = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
		    this.recordEnd = new NumberTextBox();
		    this.recordStart = new NumberTextBox();
		    this.label15 = new System.Windows.Forms.Label();
		    this.label16 = new System.Windows.Forms.Label();
		    this.screenRecords = new System.Windows.Forms.Label();
		    this.totalRecords = new System.Windows.Forms.Label();
		    this.timeRecords = new NumberTextBox();
		    this.screenEnd = new System.Windows.Forms.Button();
		    this.totalEnd = new System.Windows.Forms.Button();
		    this.screenStart = new System.Windows.Forms.Button();
		    this.totalStart = new System.Windows.Forms.Button();
		    this.label7 = new System.Windows.Forms.Label();
		    this.label11 = new System.Windows.Forms.Label();
		    this.label12 = new System.Windows.Forms.Label();
		    this.label18 = new System.Windows.Forms.Label();
		    this.label8 = new System.Windows.Forms.Label();
		    this.label19 = new System.Windows.Forms.Label();
		    this.label9 = new System.Windows.Forms.Label();
		    this.label20 = new System.Windows.Forms.Label();
		    this.label10 = new System.Windows.Forms.Label();
		    this.MainPanel.SuspendLayout();
		    this.graphGroup.SuspendLayout();
		    this.timeGroup.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // MainPanel
		    // 
		    this.MainPanel.AutoScroll = true;
		    this.MainPanel.Controls.Add(this.MainIEC61000Group);
		    this.MainPanel.Controls.Add(this.label2);
		    this.MainPanel.Controls.Add(this.title);
		    this.MainPanel.Controls.Add(this.okButton);
		    this.MainPanel.Controls.Add(this.notes);
		    this.MainPanel.Controls.Add(this.cancelButton);
		    this.MainPanel.Controls.Add(this.label1);
		    this.MainPanel.Controls.Add(this.graphGroup);
		    this.MainPanel.Controls.Add(this.timeGroup);
		    this.MainPanel.Location = new System.Drawing.Point(12, 12);
		    this.MainPanel.Name = "MainPanel";
		    this.MainPanel.Size = new System.Drawing.Size(621, 276);
		    this.MainPanel.TabIndex = 0;
		    // 
		    // MainIEC61000Group
		    // 
		    this.MainIEC61000Group.AutoSize = true;
		    this.MainIEC61000Group.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		    this.MainIEC61000Group.Harmonics = null;
		    this.MainIEC61000Group.Interharmonics = null;
		    this.MainIEC61000Group.Location = new System.Drawing.Point(11, 113);
		    this.MainIEC61000Group.Name = "MainIEC61000Group";
		    this.MainIEC61000Group.Size = new System.Drawing.Size(580, 210);
		    this.MainIEC61000Group.TabIndex = 5;
		    // 
		    // label2
		    // 
		    this.label2.AutoSize = true;
		    this.label2.Location = new System.Drawing.Point(138, 8);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(38, 13);
		    this.label2.TabIndex = 2;
		    this.label2.Text = "Notes:";
		    // 
		    // title
		    // 
		    this.title.Location = new System.Drawing.Point(11, 28);
		    this.title.Name = "title";
		    this.title.ReadOnly = true;
		    this.title.Size = new System.Drawing.Size(118, 20);
		    this.title.TabIndex = 1;
		    // 
		    // okButton
		    // 
		    this.okButton.Location = new System.Drawing.Point(435, 571);
		    this.okButton.Name = "okButton";
		    this.okButton.Size = new System.Drawing.Size(75, 23);
		    this.okButton.TabIndex = 8;
		    this.okButton.Text = "OK";
		    this.okButton.UseVisualStyleBackColor = true;
		    this.okButton.Click += new System.EventHandler(this.okButton_Click);
		    // 
		    // notes
		    // 
		    this.notes.Location = new System.Drawing.Point(141, 28);
		    this.notes.Multiline = true;
		    this.notes.Name = "notes";
		    this.notes.ReadOnly = true;
		    this.notes.Size = new System.Drawing.Size(267, 79);
		    this.notes.TabIndex = 3;
		    // 
		    // cancelButton
		    // 
		    this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    this.cancelButton.Location = new System.Drawing.Point(516, 571);
		    this.cancelButton.Name = "cancelButton";
		    this.cancelButton.Size = new System.Drawing.Size(75, 23);
		    this.cancelButton.TabIndex = 9;
		    this.cancelButton.Text = "Cancel";
		    this.cancelButton.UseVisualStyleBackColor = true;
		    // 
		    // label1
		    // 
		    this.label1.AutoSize = true;
		    this.label1.Location = new System.Drawing.Point(8, 8);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(30, 13);
		    this.label1.TabIndex = 0;
		    this.label1.Text = "Title:";
		    // 
		    // graphGroup
		    // 
		    this.graphGroup.Controls.Add(this.graphCombo);
		    this.graphGroup.Controls.Add(this.tableCheck);
		    this.graphGroup.Controls.Add(this.customCheck);
		    this.graphGroup.Controls.Add(this.graphCheck);
		    this.graphGroup.Location = new System.Drawing.Point(11, 495);
		    this.graphGroup.Name = "graphGroup";
		    this.graphGroup.Size = new System.Drawing.Size(580, 65);
		    this.graphGroup.TabIndex = 7;
		    this.graphGroup.TabStop = false;
		    this.graphGroup.Text = "Graphs/Tables";
		    // 
		    // graphCombo
		    // 
		    this.graphCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.graphCombo.FormattingEnabled = true;
		    this.graphCombo.Location = new System.Drawing.Point(289, 25);
		    this.graphCombo.Name = "graphCombo";
		    this.graphCombo.Size = new System.Drawing.Size(130, 21);
		    this.graphCombo.TabIndex = 3;
		    // 
		    // tableCheck
		    // 
		    this.tableCheck.AutoSize = true;
		    this.tableCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.tableCheck.Checked = true;
		    this.tableCheck.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.tableCheck.Location = new System.Drawing.Point(18, 20);
		    this.tableCheck.Name = "tableCheck";
		    this.tableCheck.Size = new System.Drawing.Size(38, 31);
		    this.tableCheck.TabIndex = 0;
		    this.tableCheck.Text = "Table";
		    this.tableCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    this.tableCheck.UseVisualStyleBackColor = true;
		    // 
		    // customCheck
		    // 
		    this.customCheck.AutoSize = true;
		    this.customCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.customCheck.Checked = true;
		    this.customCheck.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.customCheck.Location = new System.Drawing.Point(192, 20);
		    this.customCheck.Name = "customCheck";
		    this.customCheck.Size = new System.Drawing.Size(78, 31);
		    this.customCheck.TabIndex = 2;
		    this.customCheck.Text = "Custom Graph";
		    this.customCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    this.customCheck.UseVisualStyleBackColor = true;
		    this.customCheck.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
		    // 
		    // graphCheck
		    // 
		    this.graphCheck.AutoSize = true;
		    this.graphCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.graphCheck.Checked = true;
		    this.graphCheck.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.graphCheck.Location = new System.Drawing.Point(87, 20);
		    this.graphCheck.Name = "graphCheck";
		    this.graphCheck.Size = new System.Drawing.Size(86, 31);
		    this.graphCheck.TabIndex = 1;
		    this.graphCheck.Text = "Standard Graph";
		    this.graphCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    this.graphCheck.UseVisualStyleBackColor = true;
		    // 
		    // timeGroup
		    // 
		    this.timeGroup.Controls.Add(this.timeEnd);
		    this.timeGroup.Controls.Add(this.timeStart);
		    this.timeGroup.Controls.Add(this.recordEnd);
		    this.timeGroup.Controls.Add(this.recordStart);
		    this.timeGroup.Controls.Add(this.label15);
		    this.timeGroup.Controls.Add(this.label16);
		    this.timeGroup.Controls.Add(this.screenRecords);
		    this.timeGroup.Controls.Add(this.totalRecords);
		    this.timeGroup.Controls.Add(this.timeRecords);
		    this.timeGroup.Controls.Add(this.screenEnd);
		    this.timeGroup.Controls.Add(this.totalEnd);
		    this.timeGroup.Controls.Add(this.screenStart);
		    this.timeGroup.Controls.Add(this.totalStart);
		    this.timeGroup.Controls.Add(this.label7);
		    this.timeGroup.Controls.Add(this.label11);
		    this.timeGroup.Controls.Add(this.label12);
		    this.timeGroup.Controls.Add(this.label18);
		    this.timeGroup.Controls.Add(this.label8);
		    this.timeGroup.Controls.Add(this.label19);
		    this.timeGroup.Controls.Add(this.label9);
		    this.timeGroup.Controls.Add(this.label20);
		    this.timeGroup.Controls.Add(this.label10);
		    this.timeGroup.Location = new System.Drawing.Point(11, 329);
		    this.timeGroup.Name = "timeGroup";
		    this.timeGroup.Size = new System.Drawing.Size(580, 160);
		    this.timeGroup.TabIndex = 6;
		    this.timeGroup.TabStop = false;
		    this.timeGroup.Text = "Report Period";
		    // 
		    // timeEnd
		    // 
		    this.timeEnd.Location = new System.Drawing.Point(301, 27);
		    this.timeEnd.Mask = "0000/00/00 00:00:00.000";
		    this.timeEnd.Name = "timeEnd";
		    this.timeEnd.Size = new System.Drawing.Size(150, 20);
		    this.timeEnd.TabIndex = 3;
		    this.timeEnd.Text = "00010101000000000";
		    this.timeEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		    this.timeEnd.Validating += new System.ComponentModel.CancelEventHandler(this.timeEnd_Validating);
		    this.timeEnd.Value = new System.DateTime(0L);
		    // 
		    // timeStart
		    // 
		    this.timeStart.Location = new System.Drawing.Point(123, 27);
		    this.timeStart.Mask = "0000/00/00 00:00:00.000";
		    this.timeStart.Name = "timeStart";
		    this.timeStart.Size = new System.Drawing.Size(150, 20);
		    this.timeStart.TabIndex = 1;
		    this.timeStart.Text = "00010101000000000";
		    this.timeStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		    this.timeStart.Validating += new System.ComponentModel.CancelEventHandler(this.timeStart_Validating);
		    this.timeStart.Value = new System.DateTime(0L);
		    // 
		    // recordEnd
		    // 
		    this.recordEnd.Location = new System.Drawing.Point(301, 57);
		    this.recordEnd.Name = "recordEnd";
		    this.recordEnd.Size = new System.Drawing.Size(50, 20);
		    this.recordEnd.TabIndex = 9;
		    this.recordEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		    this.recordEnd.Validating += new System.ComponentModel.CancelEventHandler(this.recordEnd_Validating);
		    // 
		    // recordStart
		    // 
		    this.recordStart.Location = new System.Drawing.Point(223, 57);
		    this.recordStart.Name = "recordStart";
		    this.recordStart.Size = new System.Drawing.Size(50, 20);
		    this.recordStart.TabIndex = 7;
		    this.recordStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		    this.recordStart.Validating += new System.ComponentModel.CancelEventHandler(this.recordStart_Validating);
		    // 
		    // label15
		    // 
		    this.label15.AutoSize = true;
		    this.label15.Location = new System.Drawing.Point(279, 60);
		    this.label15.Name = "label15";
		    this.label15.Size = new System.Drawing.Size(16, 13);
		    this.label15.TabIndex = 8;
		    this.label15.Text = "to";
		    // 
		    // label16
		    // 
		    this.label16.AutoSize = true;
		    this.label16.Location = new System.Drawing.Point(45, 60);
		    this.label16.Name = "label16";
		    this.label16.Size = new System.Drawing.Size(55, 13);
		    this.label16.TabIndex = 6;
		    this.label16.Text = "Record #:";
		    // 
		    // screenRecords
		    // 
		    this.screenRecords.AutoSize = true;
		    this.screenRecords.Location = new System.Drawing.Point(457, 120);
		    this.screenRecords.Name = "screenRecords";
		    this.screenRecords.Size = new System.Drawing.Size(13, 13);
		    this.screenRecords.TabIndex = 20;
		    this.screenRecords.Text = "?";
		    // 
		    // totalRecords
		    // 
		    this.totalRecords.AutoSize = true;
		    this.totalRecords.Location = new System.Drawing.Point(457, 90);
		    this.totalRecords.Name = "totalRecords";
		    this.totalRecords.Size = new System.Drawing.Size(13, 13);
		    this.totalRecords.TabIndex = 14;
		    this.totalRecords.Text = "?";
		    // 
		    // timeRecords
		    // 
		    this.timeRecords.Location = new System.Drawing.Point(457, 27);
		    this.timeRecords.Name = "timeRecords";
		    this.timeRecords.Size = new System.Drawing.Size(50, 20);
		    this.timeRecords.TabIndex = 4;
		    this.timeRecords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		    this.timeRecords.Validating += new System.ComponentModel.CancelEventHandler(this.timeRecords_Validating);
		    // 
		    // screenEnd
		    // 
		    this.screenEnd.Location = new System.Drawing.Point(301, 115);
		    this.screenEnd.Name = "screenEnd";
		    this.screenEnd.Size = new System.Drawing.Size(150, 23);
		    this.screenEnd.TabIndex = 19;
		    this.screenEnd.Text = "button1";
		    this.screenEnd.UseVisualStyleBackColor = true;
		    this.screenEnd.Click += new System.EventHandler(this.screenEnd_Click);
		    // 
		    // totalEnd
		    // 
		    this.totalEnd.Location = new System.Drawing.Point(301, 85);
		    this.totalEnd.Name = "totalEnd";
		    this.totalEnd.Size = new System.Drawing.Size(150, 23);
		    this.totalEnd.TabIndex = 13;
		    this.totalEnd.Text = "button1";
		    this.totalEnd.UseVisualStyleBackColor = true;
		    this.totalEnd.Click += new System.EventHandler(this.totalEnd_Click);
		    // 
		    // screenStart
		    // 
		    this.screenStart.Location = new System.Drawing.Point(123, 115);
		    this.screenStart.Name = "screenStart";
		    this.screenStart.Size = new System.Drawing.Size(150, 23);
		    this.screenStart.TabIndex = 17;
		    this.screenStart.Text = "button1";
		    this.screenStart.UseVisualStyleBackColor = true;
		    this.screenStart.Click += new System.EventHandler(this.screenStart_Click);
		    // 
		    // totalStart
		    // 
		    this.totalStart.Location = new System.Drawing.Point(123, 85);
		    this.totalStart.Name = "totalStart";
		    this.totalStart.Size = new System.Drawing.Size(150, 23);
		    this.totalStart.TabIndex = 11;
		    this.totalStart.Text = "button1";
		    this.totalStart.UseVisualStyleBackColor = true;
		    this.totalStart.Click += new System.EventHandler(this.totalStart_Click);
		    // 
		    // label7
		    // 
		    this.label7.AutoSize = true;
		    this.label7.Location = new System.Drawing.Point(25, 30);
		    this.label7.Name = "label7";
		    this.label7.Size = new System.Drawing.Size(75, 13);
		    this.label7.TabIndex = 0;
		    this.label7.Text = "Report Period:";
		    // 
		    // label11
		    // 
		    this.label11.AutoSize = true;
		    this.label11.Location = new System.Drawing.Point(513, 30);
		    this.label11.Name = "label11";
		    this.label11.Size = new System.Drawing.Size(47, 13);
		    this.label11.TabIndex = 5;
		    this.label11.Text = "Records";
		    // 
		    // label12
		    // 
		    this.label12.AutoSize = true;
		    this.label12.Location = new System.Drawing.Point(513, 90);
		    this.label12.Name = "label12";
		    this.label12.Size = new System.Drawing.Size(47, 13);
		    this.label12.TabIndex = 15;
		    this.label12.Text = "Records";
		    // 
		    // label18
		    // 
		    this.label18.AutoSize = true;
		    this.label18.Location = new System.Drawing.Point(513, 120);
		    this.label18.Name = "label18";
		    this.label18.Size = new System.Drawing.Size(47, 13);
		    this.label18.TabIndex = 21;
		    this.label18.Text = "Records";
		    // 
		    // label8
		    // 
		    this.label8.AutoSize = true;
		    this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
		    this.label8.Location = new System.Drawing.Point(30, 90);
		    this.label8.Name = "label8";
		    this.label8.Size = new System.Drawing.Size(70, 13);
		    this.label8.TabIndex = 10;
		    this.label8.Text = "Total Survey:";
		    // 
		    // label19
		    // 
		    this.label19.AutoSize = true;
		    this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
		    this.label19.Location = new System.Drawing.Point(20, 120);
		    this.label19.Name = "label19";
		    this.label19.Size = new System.Drawing.Size(80, 13);
		    this.label19.TabIndex = 16;
		    this.label19.Text = "Screen Survey:";
		    // 
		    // label9
		    // 
		    this.label9.AutoSize = true;
		    this.label9.Location = new System.Drawing.Point(279, 90);
		    this.label9.Name = "label9";
		    this.label9.Size = new System.Drawing.Size(16, 13);
		    this.label9.TabIndex = 12;
		    this.label9.Text = "to";
		    // 
		    // label20
		    // 
		    this.label20.AutoSize = true;
		    this.label20.Location = new System.Drawing.Point(279, 120);
		    this.label20.Name = "label20";
		    this.label20.Size = new System.Drawing.Size(16, 13);
		    this.label20.TabIndex = 18;
		    this.label20.Text = "to";
		    // 
		    // label10
		    // 
		    this.label10.AutoSize = true;
		    this.label10.Location = new System.Drawing.Point(279, 30);
		    this.label10.Name = "label10";
		    this.label10.Size = new System.Drawing.Size(16, 13);
		    this.label10.TabIndex = 2;
		    this.label10.Text = "to";
		    // 
		    // IECForm
		    // 
		    this.AcceptButton = this.okButton;
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.CancelButton = this.cancelButton;
		    this.ClientSize = new System.Drawing.Size(643, 300);
		    this.Controls.Add(this.MainPanel);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "IECForm";
		    this.ShowIcon = false;
		    this.ShowInTaskbar = false;
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		    this.Text = "IEC 61000-4-30 Report";
		    this.MainPanel.ResumeLayout(false);
		    this.MainPanel.PerformLayout();
		    this.graphGroup.ResumeLayout(false);
		    this.graphGroup.PerformLayout();
		    this.timeGroup.ResumeLayout(false);
		    this.timeGroup.PerformLayout();
		    this.ResumeLayout(false);

		}
		#endregion

	}
}
