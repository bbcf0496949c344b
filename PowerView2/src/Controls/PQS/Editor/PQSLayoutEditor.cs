/*
 * A user control that edits a report layout: which report sections are included, an optional logo
 * image path, and trace and record settings held by two owned dialog forms. Settings come in
 * through SetFile (defaults based on what the data file contains, asked of the containing
 * PQSForm), SetTemplate (a saved PQSDetails) or the LayoutDetails setter, and go out through the
 * LayoutDetails getter. SetForm has to run before SetFile, SetTemplate or UpdateEventRelated,
 * because all three query Form. The Inhibit flag stops the Check All / Uncheck All label from
 * being recomputed during bulk changes, and RecordsChanged is raised after a file or template load
 * and after the records dialog is confirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Forms.PQS;
using PowerView2.Generators;
using PowerView2.Trackers;
using Path = System.IO.Path;
using File = System.IO.File;

namespace PowerView2.Controls.PQS.Editor
{
	/// ----------------------------------------------------------------------------
	/// <summary>
	/// The Pq situation report layout editor user control class.
	/// </summary>
	/// <remarks></remarks>
	/// ----------------------------------------------------------------------------
	public class PQSLayoutEditor : UserControl
	{
		#region Event Handling

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Occurs when the records are changed.
		/// </summary>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		public event EventHandler RecordsChanged;

		#endregion

		#region Constructors

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		public PQSLayoutEditor()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Initialize
			Initialize();
		}

		#endregion

		#region Properties

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the layout details.
		/// </summary>
		/// <value>The layout details.</value>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PQSLayoutDetails LayoutDetails
		{
			// Builds a new PQSLayoutDetails on every read from the current control states; each
			// section flag is the box's Checked value regardless of whether the box is enabled or
			// visible.
			get
			{
				// Create a new details
				PQSLayoutDetails theDetails;
				// Make a new details
				theDetails = new PQSLayoutDetails
				{
					Traces=MainPQSTracesForm.Value,
					Records=MainPQSRecordsForm.Value,
					Logo=LogoCheckBox.Checked,
					LogoPath=LogoTextBox.Text,
					PageNumbers=PageNumbersCheckBox.Checked,
					Title=TitleCheckBox.Checked,
					Setup=SetupCheckBox.Checked,
					Customs=CustomsCheckBox.Checked,
					Trends=TrendsCheckBox.Checked,
					Energies=EnergiesCheckBox.Checked,
					Demands=DemandsCheckBox.Checked,
					Waveforms=WaveformsCheckBox.Checked,
					Harmonics=HarmonicsCheckBox.Checked,
					Instantaneous=InstantaneousCheckBox.Checked,
					Limits=LimitsCheckBox.Checked,
					Events=EventsCheckBox.Checked,
					CalculatedEvents=CalculatedEventsCheckBox.Checked,
					ITIC=ITICCheckBox.Checked,
					SEMIF47=SEMIF47CheckBox.Checked
				};
				// Return result
				return theDetails;
			}
			// Copies every field straight onto the controls without asking Form which sections the
			// file supports, unlike SetTemplate, and raises no RecordsChanged; Inhibit is not set,
			// so each box assignment recomputes the toggle label through Box_CheckedChanged.
			set
			{
				// Update the traces and records
				MainPQSTracesForm.Value=value.Traces;
				// Records are assigned through Value here, whereas SetTemplate passes them to the
				// records form's SetTemplate.
				MainPQSRecordsForm.Value=value.Records;

				// Update the text fields
				LogoCheckBox.Checked=value.Logo;
				// LogoCheckBox was set just above, and its CheckedChanged handler has already
				// enabled or disabled this text box and the browse button.
				LogoTextBox.Text=value.LogoPath;
				PageNumbersCheckBox.Checked=value.PageNumbers;
				TitleCheckBox.Checked=value.Title;
				SetupCheckBox.Checked=value.Setup;
				CustomsCheckBox.Checked=value.Customs;
				TrendsCheckBox.Checked=value.Trends;
				EnergiesCheckBox.Checked=value.Energies;
				DemandsCheckBox.Checked=value.Demands;
				WaveformsCheckBox.Checked=value.Waveforms;
				HarmonicsCheckBox.Checked=value.Harmonics;
				InstantaneousCheckBox.Checked=value.Instantaneous;
				LimitsCheckBox.Checked=value.Limits;
				EventsCheckBox.Checked=value.Events;
				CalculatedEventsCheckBox.Checked=value.CalculatedEvents;
				ITICCheckBox.Checked=value.ITIC;
				SEMIF47CheckBox.Checked=value.SEMIF47;
			}
		}

		#endregion

		#region Methods

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Raises the <see cref="E:Records Changed" /> event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.EventArgs" /> instance containing the event data.</param>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		protected virtual void OnRecordsChanged(EventArgs e)
		{
			// Raise records changed event
			if (RecordsChanged!=null)
				RecordsChanged(this,e);
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Saves the default PQS logo.
		/// </summary>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		public void SaveDefaultLogo()
		{
			// Save the logo in the file tracker
			bool theLogo=LogoCheckBox.Checked;
			string theLogoPath=LogoTextBox.Text;
			// The default is stored only when the logo is on and a path is present; unchecking the
			// logo or an empty path leaves any previously stored default in place.
			if (theLogo&&!string.IsNullOrEmpty(theLogoPath))
				FileTracker.Standard[LogoOpenKey]=theLogoPath;
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Sets the form containing this control.
		/// </summary>
		/// <param name="TheForm">The form.</param>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		public void SetForm(PQSForm TheForm)
		{
			// Save the form
			Form=TheForm;
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Sets the template.
		/// </summary>
		/// <param name="TheTemplate">The template.</param>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		public void SetTemplate(PQSDetails TheTemplate)
		{
			// Get the details
			PQSLayoutDetails theLayout=TheTemplate.Layout;

			// Get the traces and records
			MainPQSTracesForm.Value=theLayout.Traces;
			// Records go through the records form's SetTemplate rather than a Value assignment as
			// in the LayoutDetails setter.
			MainPQSRecordsForm.SetTemplate(theLayout.Records);

			// Check and set the logo templates
			SetTemplateLogo(theLayout.Logo,theLayout.LogoPath);

			// Set remaining checkboxes
			PageNumbersCheckBox.Checked=theLayout.PageNumbers;
			// These sections do not depend on file contents and take the template value directly;
			// Limits below is treated the same way.
			TitleCheckBox.Checked=theLayout.Title;
			SetupCheckBox.Checked=theLayout.Setup;
			CustomsCheckBox.Checked=theLayout.Customs;
			TrendsCheckBox.Checked=theLayout.Trends;
			EnergiesCheckBox.Checked=theLayout.Energies;
			DemandsCheckBox.Checked=theLayout.Demands;

			// Evaluate checkboxes
			if (Form.HasWaveform())
				WaveformsCheckBox.Checked=theLayout.Waveforms;
			// A section the file cannot supply keeps its current state, which SetFile left
			// unchecked and hidden, instead of taking the template value; harmonics are gated on
			// waveform data just like waveforms.
			if (Form.HasWaveform())
				HarmonicsCheckBox.Checked=theLayout.Harmonics;
			if (Form.HasInstantaneous())
				InstantaneousCheckBox.Checked=theLayout.Instantaneous;
			LimitsCheckBox.Checked=theLayout.Limits;
			if (Form.HasEvent())
				EventsCheckBox.Checked=theLayout.Events;
			if (Form.HasCalculatedEvent())
				CalculatedEventsCheckBox.Checked=theLayout.CalculatedEvents;
			if (Form.HasITIC())
				ITICCheckBox.Checked=theLayout.ITIC;
			if (Form.HasSEMIF47())
				SEMIF47CheckBox.Checked=theLayout.SEMIF47;

			// Raise event
			OnRecordsChanged(EventArgs.Empty);
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Sets the supplied data file.
		/// </summary>
		/// <param name="TheFile">The file.</param>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		public void SetFile(FileBase TheFile)
		{
			// Set
			Inhibit=true;
			// Inhibit was set just above, so the many checkbox changes in this method do not each
			// recompute the toggle label.
			MainPQSTracesForm.SetFile(TheFile);
			MainPQSRecordsForm.SetFile(TheFile);
			// Replaces whatever logo was shown with the stored default, or turns the logo off if
			// none is stored.
			LoadDefaultLogo();
			PageNumbersCheckBox.Checked=true;
			TitleCheckBox.Checked=true;
			SetupCheckBox.Checked=true;
			CustomsCheckBox.Checked=true;
			TrendsCheckBox.Checked=true;
			EnergiesCheckBox.Checked=true;
			DemandsCheckBox.Checked=true;
			// Set checkboxes
			SetCheckBoxCEV(WaveformsCheckBox,Form.HasWaveform());
			// SetCheckBoxCEV checks, enables and shows a box only when the file has that data;
			// otherwise the box ends unchecked, disabled and hidden.
			SetCheckBoxCEV(HarmonicsCheckBox,Form.HasWaveform());
			SetCheckBoxCEV(InstantaneousCheckBox,Form.HasInstantaneous());
			LimitsCheckBox.Checked=true;
			SetCheckBoxCEV(EventsCheckBox,Form.HasEvent());
			SetCheckBoxCEV(CalculatedEventsCheckBox,Form.HasCalculatedEvent());
			SetCheckBoxCEV(ITICCheckBox,Form.HasITIC());
			SetCheckBoxCEV(SEMIF47CheckBox,Form.HasSEMIF47());
			// Inhibit must be cleared before SetToggleState, which does nothing while it is true;
			// one recompute then covers every change above.
			Inhibit=false;
			SetToggleState();
			// Raise event
			OnRecordsChanged(EventArgs.Empty);
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Updates the event related items following a change in the data file.
		/// </summary>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		public void UpdateEventRelated()
		{
			// Check controls
			SetCheckBoxEV(EventsCheckBox,Form.HasEvent());
			// Unlike SetCheckBoxCEV, SetCheckBoxEV leaves Checked untouched, so a section that is
			// still available keeps the user's choice.
			SetCheckBoxEV(CalculatedEventsCheckBox,Form.HasCalculatedEvent());
			SetCheckBoxEV(ITICCheckBox,Form.HasITIC());
			SetCheckBoxEV(SEMIF47CheckBox,Form.HasSEMIF47());
			// Evaluate visibility
			if (!EventsCheckBox.Enabled)
				EventsCheckBox.Checked=false;
			// A section that has just become unavailable is unchecked, so LayoutDetails, which
			// reads Checked alone, reports false for it; no RecordsChanged is raised here.
			if (!CalculatedEventsCheckBox.Enabled)
				CalculatedEventsCheckBox.Checked=false;
			if (!ITICCheckBox.Enabled)
				ITICCheckBox.Checked=false;
			if (!SEMIF47CheckBox.Enabled)
				SEMIF47CheckBox.Checked=false;
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Verifies the validity.
		/// </summary>
		/// <returns>A string.</returns>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		public string VerifyValidity()
		{
			// Get answer
			string theAnswer=null;
			// Evaluate logo
			if (LogoCheckBox.Checked&&string.IsNullOrEmpty(LogoTextBox.Text))
				theAnswer=string.Format("Please select a image file when the {0} check box is checked.",LogoCheckBox.Text);
			// Return result
			return theAnswer;
		}
		#endregion

		#region Helper Methods

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Initializes this instance.
		/// </summary>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		private void Initialize()
		{
			// Create the box list
			List<CheckBox> theBoxes=new List<CheckBox>();
			// Set layout
			MainPanel.Anchor=AnchorStyles.None;
			// Overrides the AutoSize value set by the designer, so the control no longer shrinks
			// to fit MainPanel.
			AutoSize=false;
			// Set logo state
			LogoCheckBox_CheckedChanged(LogoCheckBox,new EventArgs());
			// Set image filter
			ImageOpenFileDialog.Filter=FilterGenerator.Generate("All Images Files",LogoExtensions);
			// Collect the boxes
			foreach (CheckBox theBox in BoxesPanel.Controls)
			{
				// The foreach casts every child of BoxesPanel to CheckBox, so adding any other
				// control type to that panel would throw InvalidCastException here.
				theBox.CheckedChanged+=Box_CheckedChanged;
				theBoxes.Add(theBox);
			}
			// Boxes follows the order of BoxesPanel.Controls and is what both SetToggleState and
			// ToggleButton_Click iterate.
			Boxes=theBoxes.ToArray();
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Loads the default logo.
		/// </summary>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		private void LoadDefaultLogo()
		{
			// Get user saved preferences
			string theDefaultLogoFile=FileTracker.Standard[LogoOpenKey];
			// Clears first, so an empty stored value leaves the logo unchecked with an empty path.
			LogoCheckBox.Checked=false;
			LogoTextBox.Text=string.Empty;
			// Check if user supplied a logo..
			if (!string.IsNullOrEmpty(theDefaultLogoFile))
			{
				// Checking the box fires LogoCheckBox_CheckedChanged, which enables the path box
				// and browse button.
				LogoCheckBox.Checked=true;
				LogoTextBox.Text=theDefaultLogoFile;
			}
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Sets the template logo.
		/// </summary>
		/// <param name="TheTemplateLogo">if set to <c>true</c> [the template logo].</param>
		/// <param name="TheTemplateLogoPath">The template logo path.</param>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		private void SetTemplateLogo(bool TheTemplateLogo, string TheTemplateLogoPath)
		{
			// Set
			LogoCheckBox.Checked=TheTemplateLogo;
			// Template values are applied first; only when the template turns the logo on with a
			// non-empty path to a file that no longer exists is the stored default loaded instead,
			// which may also turn the logo off. A checked logo with an empty path is kept as it
			// is, and VerifyValidity reports it.
			LogoTextBox.Text=TheTemplateLogoPath;
			// Evaluate
			if (TheTemplateLogo&&!string.IsNullOrEmpty(TheTemplateLogoPath)&&!File.Exists(TheTemplateLogoPath))
				LoadDefaultLogo();
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Sets the state of the toggle.
		/// </summary>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		private void SetToggleState()
		{
			// Check all boxes
			int theCount=0;
			// Only enabled boxes count toward both numbers, so hidden sections never influence the
			// label.
			int theTotal=0;
			if (!Inhibit)
			{
				foreach (CheckBox theBox in Boxes)
				{
					if (theBox.Enabled)
					{
						if (theBox.Checked)
							theCount++;
						theTotal++;
					}
				}
				// Set up
				ToggleButton.Text="Check All";
				// Checked holds the value the next toggle click applies to every enabled box; it
				// is true while the label reads Check All.
				Checked=true;
				// Evaluate whether more than half are checked
				if (theCount>theTotal/2m)
				{
					// Reached when more than half of the enabled boxes are checked: 5 of 9 gives 5
					// > 4.5, so the button offers Uncheck All; 4 of 8 gives 4 > 4, false, so it
					// offers Check All, as does 0 of 0.
					ToggleButton.Text="Uncheck All";
					Checked=false;
				}
			}
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Sets the state of the CEV related check box.
		/// </summary>
		/// <param name="TheCheckBox">The check box.</param>
		/// <param name="TheState">if set to <c>true</c> [the state].</param>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		private static void SetCheckBoxCEV(CheckBox TheCheckBox, Boolean TheState)
		{
			// Set checkbox
			TheCheckBox.Checked=TheState;
			// All three properties take the same value, so an available section starts checked and
			// an unavailable one is unchecked and out of view.
			TheCheckBox.Enabled=TheState;
			TheCheckBox.Visible=TheState;
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Sets the state of the event, calculated event or ITIC related check box.
		/// </summary>
		/// <param name="TheCheckBox">The check box.</param>
		/// <param name="TheState">if set to <c>true</c> [the state].</param>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		private static void SetCheckBoxEV(CheckBox TheCheckBox, Boolean TheState)
		{
			// Set checkbox
			TheCheckBox.Enabled=TheState;
			// Checked is left alone; UpdateEventRelated clears boxes that become disabled
			// afterwards.
			TheCheckBox.Visible=TheState;
		}
		#endregion

		#region Private Storage
		/// <summary>
		/// Created once with the control and reused for every dialog show, so values set in the
		/// dialog persist between openings and are read back by LayoutDetails.
		/// </summary>
		private readonly PQSTracesForm MainPQSTracesForm=new PQSTracesForm();
		private readonly PQSRecordsForm MainPQSRecordsForm=new PQSRecordsForm();
		#endregion

		#region Event Processing

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Slot for checked changed events of the check boxes.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event information</param>
		/// ----------------------------------------------------------------------------
		private void Box_CheckedChanged(object sender, EventArgs e)
		{
			// Set state
			SetToggleState();
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Slot for click events of the traces button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event information</param>
		/// ----------------------------------------------------------------------------
		private void TracesButton_Click(object sender, EventArgs e)
		{
			// Configure and show dialog
			MainPQSTracesForm.Text=TracesButton.Text;
			// The dialog result is not checked and no RecordsChanged is raised for trace changes.
			MainPQSTracesForm.ShowDialog();
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Slot for click events of the records button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event information</param>
		/// ----------------------------------------------------------------------------
		private void RecordsButton_Click(object sender, EventArgs e)
		{
			// Configure, show dialog and raise event
			MainPQSRecordsForm.Text=RecordsButton.Text;
			// RecordsChanged fires only when the records dialog closes with OK.
			if (MainPQSRecordsForm.ShowDialog()==DialogResult.OK)
				OnRecordsChanged(EventArgs.Empty);
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Slot for edit events of logo check box.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event information</param>
		/// ----------------------------------------------------------------------------
		private void LogoCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Set enabled
			LogoTextBox.Enabled=LogoCheckBox.Checked;
			// Initialize also calls this directly so the path box and browse button match the
			// initial checkbox state.
			LogoBrowseButton.Enabled=LogoCheckBox.Checked;
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Slot for click events of the logo browse button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event information</param>
		/// ----------------------------------------------------------------------------
		private void LogoBrowseButton_Click(object sender, EventArgs e)
		{
			// Set
			ImageOpenFileDialog.InitialDirectory=Constants.Software.DefaultInitialDirectory;
			// Defaults are applied first and then overridden below by the folder and name of the
			// current logo path, if there is one.
			ImageOpenFileDialog.FileName=Constants.Software.DefaultInitialOpenFileName;
			ImageOpenFileDialog.FilterIndex=Constants.Software.DefaultInitialFilterIndex;
			// Evaluate initial values
			if (!string.IsNullOrEmpty(LogoTextBox.Text))
			{
				// The path is split so the dialog opens in the logo's folder with its file name
				// preselected.
				ImageOpenFileDialog.InitialDirectory=Path.GetDirectoryName(LogoTextBox.Text);
				ImageOpenFileDialog.FileName=Path.GetFileName(LogoTextBox.Text);
			}
			// Get result
			if (ImageOpenFileDialog.ShowDialog()==DialogResult.OK)
				LogoTextBox.Text=ImageOpenFileDialog.FileName;
		}

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Slot for click events of the toggle button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event information</param>
		/// ----------------------------------------------------------------------------
		private void ToggleButton_Click(object sender, EventArgs e)
		{
			// Set
			Inhibit=true;
			// Inhibit stops each change from recomputing the label in the middle of the loop, so
			// Checked stays fixed at the target value for every box.
			foreach (CheckBox theBox in Boxes)
			{
				if (theBox.Enabled)
				{
					// Disabled, hidden boxes are skipped and keep their state.
					theBox.Checked=Checked;
				}
			}
			// Set state
			Inhibit=false;
			// Recomputes once after the loop; after Check All, every enabled box is checked, the
			// count exceeds half, and the button switches to Uncheck All.
			SetToggleState();
		}
		#endregion

		#region Dispose
		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources 
		/// should be disposed; otherwise, false.
		/// </param>
		/// <remarks></remarks>
		/// ----------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// components is not assigned in InitializeComponent, so this guard skips it;
			// base.Dispose still runs in every case.
			if (disposing&&components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		/// <remarks>
		/// </remarks>
		/// ----------------------------------------------------------------------------
		private void InitializeComponent()
		{
			MainPanel = new Panel();
			ConfigurationGroupBox = new GroupBox();
			LineLabel = new Label();
			BoxesPanel = new Panel();
			CalculatedEventsCheckBox = new CheckBox();
			DemandsCheckBox = new CheckBox();
			TitleCheckBox = new CheckBox();
			TrendsCheckBox = new CheckBox();
			WaveformsCheckBox = new CheckBox();
			SEMIF47CheckBox = new CheckBox();
			HarmonicsCheckBox = new CheckBox();
			ITICCheckBox = new CheckBox();
			SetupCheckBox = new CheckBox();
			InstantaneousCheckBox = new CheckBox();
			CustomsCheckBox = new CheckBox();
			EventsCheckBox = new CheckBox();
			EnergiesCheckBox = new CheckBox();
			LimitsCheckBox = new CheckBox();
			ToggleButton = new Button();
			RecordsButton = new Button();
			PageNumbersCheckBox = new CheckBox();
			TracesButton = new Button();
			LogoBrowseButton = new Button();
			LogoTextBox = new TextBox();
			LogoCheckBox = new CheckBox();
			ImageOpenFileDialog = new OpenFileDialog();
			MainPanel.SuspendLayout();
			ConfigurationGroupBox.SuspendLayout();
			BoxesPanel.SuspendLayout();
			SuspendLayout();
			// 
			// MainPanel
			// 
			MainPanel.AutoSize = true;
			MainPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			MainPanel.Controls.Add(ConfigurationGroupBox);
			MainPanel.Location = new System.Drawing.Point(0, 0);
			MainPanel.Margin = new Padding(0);
			MainPanel.Name = "MainPanel";
			MainPanel.Size = new System.Drawing.Size(411, 511);
			MainPanel.TabIndex = 0;
			// 
			// ConfigurationGroupBox
			// 
			ConfigurationGroupBox.Controls.Add(LineLabel);
			ConfigurationGroupBox.Controls.Add(BoxesPanel);
			ConfigurationGroupBox.Controls.Add(ToggleButton);
			ConfigurationGroupBox.Controls.Add(RecordsButton);
			ConfigurationGroupBox.Controls.Add(PageNumbersCheckBox);
			ConfigurationGroupBox.Controls.Add(TracesButton);
			ConfigurationGroupBox.Controls.Add(LogoBrowseButton);
			ConfigurationGroupBox.Controls.Add(LogoTextBox);
			ConfigurationGroupBox.Controls.Add(LogoCheckBox);
			ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
			ConfigurationGroupBox.Name = "ConfigurationGroupBox";
			ConfigurationGroupBox.Size = new System.Drawing.Size(405, 505);
			ConfigurationGroupBox.TabIndex = 0;
			ConfigurationGroupBox.TabStop = false;
			ConfigurationGroupBox.Text = "Configuration";
			// 
			// LineLabel
			// 
			LineLabel.BorderStyle = BorderStyle.Fixed3D;
			LineLabel.Location = new System.Drawing.Point(23, 153);
			LineLabel.Name = "LineLabel";
			LineLabel.Size = new System.Drawing.Size(362, 2);
			LineLabel.TabIndex = 6;
			// 
			// BoxesPanel
			// 
			BoxesPanel.AutoSize = true;
			BoxesPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			BoxesPanel.Controls.Add(CalculatedEventsCheckBox);
			BoxesPanel.Controls.Add(DemandsCheckBox);
			BoxesPanel.Controls.Add(TitleCheckBox);
			BoxesPanel.Controls.Add(TrendsCheckBox);
			BoxesPanel.Controls.Add(WaveformsCheckBox);
			BoxesPanel.Controls.Add(SEMIF47CheckBox);
			BoxesPanel.Controls.Add(HarmonicsCheckBox);
			BoxesPanel.Controls.Add(ITICCheckBox);
			BoxesPanel.Controls.Add(SetupCheckBox);
			BoxesPanel.Controls.Add(InstantaneousCheckBox);
			BoxesPanel.Controls.Add(CustomsCheckBox);
			BoxesPanel.Controls.Add(EventsCheckBox);
			BoxesPanel.Controls.Add(EnergiesCheckBox);
			BoxesPanel.Controls.Add(LimitsCheckBox);
			BoxesPanel.Location = new System.Drawing.Point(20, 168);
			BoxesPanel.Name = "BoxesPanel";
			BoxesPanel.Size = new System.Drawing.Size(207, 322);
			BoxesPanel.TabIndex = 7;
			// 
			// CalculatedEventsCheckBox
			// 
			CalculatedEventsCheckBox.AutoSize = true;
			CalculatedEventsCheckBox.Location = new System.Drawing.Point(3, 256);
			CalculatedEventsCheckBox.Name = "CalculatedEventsCheckBox";
			CalculatedEventsCheckBox.Size = new System.Drawing.Size(144, 17);
			CalculatedEventsCheckBox.TabIndex = 11;
			CalculatedEventsCheckBox.Text = "Calculated Event Graphs";
			CalculatedEventsCheckBox.UseVisualStyleBackColor = true;
			// 
			// DemandsCheckBox
			// 
			DemandsCheckBox.AutoSize = true;
			DemandsCheckBox.Location = new System.Drawing.Point(3, 118);
			DemandsCheckBox.Name = "DemandsCheckBox";
			DemandsCheckBox.Size = new System.Drawing.Size(103, 17);
			DemandsCheckBox.TabIndex = 5;
			DemandsCheckBox.Text = "Demand Graphs";
			DemandsCheckBox.UseVisualStyleBackColor = true;
			// 
			// TitleCheckBox
			// 
			TitleCheckBox.AutoSize = true;
			TitleCheckBox.Location = new System.Drawing.Point(3, 3);
			TitleCheckBox.Name = "TitleCheckBox";
			TitleCheckBox.Size = new System.Drawing.Size(74, 17);
			TitleCheckBox.TabIndex = 0;
			TitleCheckBox.Text = "Title Page";
			TitleCheckBox.UseVisualStyleBackColor = true;
			// 
			// TrendsCheckBox
			// 
			TrendsCheckBox.AutoSize = true;
			TrendsCheckBox.Location = new System.Drawing.Point(3, 72);
			TrendsCheckBox.Name = "TrendsCheckBox";
			TrendsCheckBox.Size = new System.Drawing.Size(91, 17);
			TrendsCheckBox.TabIndex = 3;
			TrendsCheckBox.Text = "Trend Graphs";
			TrendsCheckBox.UseVisualStyleBackColor = true;
			// 
			// WaveformsCheckBox
			// 
			WaveformsCheckBox.AutoSize = true;
			WaveformsCheckBox.Location = new System.Drawing.Point(3, 141);
			WaveformsCheckBox.Name = "WaveformsCheckBox";
			WaveformsCheckBox.Size = new System.Drawing.Size(112, 17);
			WaveformsCheckBox.TabIndex = 6;
			WaveformsCheckBox.Text = "Waveform Graphs";
			WaveformsCheckBox.UseVisualStyleBackColor = true;
			// 
			// SEMIF47CheckBox
			// 
			SEMIF47CheckBox.AutoSize = true;
			SEMIF47CheckBox.Location = new System.Drawing.Point(3, 302);
			SEMIF47CheckBox.Name = "SEMIF47CheckBox";
			SEMIF47CheckBox.Size = new System.Drawing.Size(104, 17);
			SEMIF47CheckBox.TabIndex = 13;
			SEMIF47CheckBox.Text = "SEMI F47 Curve";
			SEMIF47CheckBox.UseVisualStyleBackColor = true;
			// 
			// HarmonicsCheckBox
			// 
			HarmonicsCheckBox.AutoSize = true;
			HarmonicsCheckBox.Location = new System.Drawing.Point(3, 164);
			HarmonicsCheckBox.Name = "HarmonicsCheckBox";
			HarmonicsCheckBox.Size = new System.Drawing.Size(123, 17);
			HarmonicsCheckBox.TabIndex = 7;
			HarmonicsCheckBox.Text = "Harmonic Bar Charts";
			HarmonicsCheckBox.UseVisualStyleBackColor = true;
			// 
			// ITICCheckBox
			// 
			ITICCheckBox.AutoSize = true;
			ITICCheckBox.Location = new System.Drawing.Point(3, 279);
			ITICCheckBox.Name = "ITICCheckBox";
			ITICCheckBox.Size = new System.Drawing.Size(123, 17);
			ITICCheckBox.TabIndex = 12;
			ITICCheckBox.Text = "ITIC (CBEMA) Curve";
			ITICCheckBox.UseVisualStyleBackColor = true;
			// 
			// SetupCheckBox
			// 
			SetupCheckBox.AutoSize = true;
			SetupCheckBox.Location = new System.Drawing.Point(3, 26);
			SetupCheckBox.Name = "SetupCheckBox";
			SetupCheckBox.Size = new System.Drawing.Size(54, 17);
			SetupCheckBox.TabIndex = 1;
			SetupCheckBox.Text = "Setup";
			SetupCheckBox.UseVisualStyleBackColor = true;
			// 
			// InstantaneousCheckBox
			// 
			InstantaneousCheckBox.AutoSize = true;
			InstantaneousCheckBox.Location = new System.Drawing.Point(3, 187);
			InstantaneousCheckBox.Name = "InstantaneousCheckBox";
			InstantaneousCheckBox.Size = new System.Drawing.Size(201, 17);
			InstantaneousCheckBox.TabIndex = 8;
			InstantaneousCheckBox.Text = "Instantaneous Power/Energy Graphs";
			InstantaneousCheckBox.UseVisualStyleBackColor = true;
			// 
			// CustomsCheckBox
			// 
			CustomsCheckBox.AutoSize = true;
			CustomsCheckBox.Location = new System.Drawing.Point(3, 49);
			CustomsCheckBox.Name = "CustomsCheckBox";
			CustomsCheckBox.Size = new System.Drawing.Size(98, 17);
			CustomsCheckBox.TabIndex = 2;
			CustomsCheckBox.Text = "Custom Graphs";
			CustomsCheckBox.UseVisualStyleBackColor = true;
			// 
			// EventsCheckBox
			// 
			EventsCheckBox.AutoSize = true;
			EventsCheckBox.Location = new System.Drawing.Point(3, 233);
			EventsCheckBox.Name = "EventsCheckBox";
			EventsCheckBox.Size = new System.Drawing.Size(91, 17);
			EventsCheckBox.TabIndex = 10;
			EventsCheckBox.Text = "Event Graphs";
			EventsCheckBox.UseVisualStyleBackColor = true;
			// 
			// EnergiesCheckBox
			// 
			EnergiesCheckBox.AutoSize = true;
			EnergiesCheckBox.Location = new System.Drawing.Point(3, 95);
			EnergiesCheckBox.Name = "EnergiesCheckBox";
			EnergiesCheckBox.Size = new System.Drawing.Size(161, 17);
			EnergiesCheckBox.TabIndex = 4;
			EnergiesCheckBox.Text = "Accumulated Energy Graphs";
			EnergiesCheckBox.UseVisualStyleBackColor = true;
			// 
			// LimitsCheckBox
			// 
			LimitsCheckBox.AutoSize = true;
			LimitsCheckBox.Location = new System.Drawing.Point(3, 210);
			LimitsCheckBox.Name = "LimitsCheckBox";
			LimitsCheckBox.Size = new System.Drawing.Size(121, 17);
			LimitsCheckBox.TabIndex = 9;
			LimitsCheckBox.Text = "Limit Graphs/Tables";
			LimitsCheckBox.UseVisualStyleBackColor = true;
			// 
			// ToggleButton
			// 
			ToggleButton.Location = new System.Drawing.Point(285, 167);
			ToggleButton.Name = "ToggleButton";
			ToggleButton.Size = new System.Drawing.Size(100, 23);
			ToggleButton.TabIndex = 8;
			ToggleButton.Text = "?";
			ToggleButton.UseVisualStyleBackColor = true;
			ToggleButton.Click += ToggleButton_Click;
			// 
			// RecordsButton
			// 
			RecordsButton.Location = new System.Drawing.Point(79, 54);
			RecordsButton.Name = "RecordsButton";
			RecordsButton.Size = new System.Drawing.Size(150, 23);
			RecordsButton.TabIndex = 1;
			RecordsButton.Text = "Records";
			RecordsButton.UseVisualStyleBackColor = true;
			RecordsButton.Click += RecordsButton_Click;
			// 
			// PageNumbersCheckBox
			// 
			PageNumbersCheckBox.AutoSize = true;
			PageNumbersCheckBox.Location = new System.Drawing.Point(23, 123);
			PageNumbersCheckBox.Name = "PageNumbersCheckBox";
			PageNumbersCheckBox.Size = new System.Drawing.Size(96, 17);
			PageNumbersCheckBox.TabIndex = 5;
			PageNumbersCheckBox.Text = "Page Numbers";
			PageNumbersCheckBox.UseVisualStyleBackColor = true;
			// 
			// TracesButton
			// 
			TracesButton.Location = new System.Drawing.Point(79, 25);
			TracesButton.Name = "TracesButton";
			TracesButton.Size = new System.Drawing.Size(150, 23);
			TracesButton.TabIndex = 0;
			TracesButton.Text = "Trace Configuration";
			TracesButton.UseVisualStyleBackColor = true;
			TracesButton.Click += TracesButton_Click;
			// 
			// LogoBrowseButton
			// 
			LogoBrowseButton.Location = new System.Drawing.Point(285, 95);
			LogoBrowseButton.Name = "LogoBrowseButton";
			LogoBrowseButton.Size = new System.Drawing.Size(100, 23);
			LogoBrowseButton.TabIndex = 4;
			LogoBrowseButton.Text = "Browse";
			LogoBrowseButton.UseVisualStyleBackColor = true;
			LogoBrowseButton.Click += LogoBrowseButton_Click;
			// 
			// LogoTextBox
			// 
			LogoTextBox.Location = new System.Drawing.Point(79, 97);
			LogoTextBox.Name = "LogoTextBox";
			LogoTextBox.ReadOnly = true;
			LogoTextBox.Size = new System.Drawing.Size(200, 20);
			LogoTextBox.TabIndex = 3;
			// 
			// LogoCheckBox
			// 
			LogoCheckBox.AutoSize = true;
			LogoCheckBox.Location = new System.Drawing.Point(23, 99);
			LogoCheckBox.Name = "LogoCheckBox";
			LogoCheckBox.Size = new System.Drawing.Size(50, 17);
			LogoCheckBox.TabIndex = 2;
			LogoCheckBox.Text = "Logo";
			LogoCheckBox.UseVisualStyleBackColor = true;
			LogoCheckBox.CheckedChanged += LogoCheckBox_CheckedChanged;
			// 
			// PQSLayoutEditor
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Controls.Add(MainPanel);
			Name = "PQSLayoutEditor";
			Size = new System.Drawing.Size(411, 511);
			MainPanel.ResumeLayout(false);
			ConfigurationGroupBox.ResumeLayout(false);
			ConfigurationGroupBox.PerformLayout();
			BoxesPanel.ResumeLayout(false);
			BoxesPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		private IContainer components;
		private Panel MainPanel;
		private GroupBox ConfigurationGroupBox;
		private CheckBox SEMIF47CheckBox;
		private CheckBox ITICCheckBox;
		private CheckBox InstantaneousCheckBox;
		private CheckBox EventsCheckBox;
		private CheckBox LimitsCheckBox;
		private Button RecordsButton;
		private CheckBox EnergiesCheckBox;
		private CheckBox CustomsCheckBox;
		private CheckBox PageNumbersCheckBox;
		private CheckBox SetupCheckBox;
		private Button TracesButton;
		private Button LogoBrowseButton;
		private TextBox LogoTextBox;
		private CheckBox LogoCheckBox;
		private CheckBox HarmonicsCheckBox;
		private CheckBox WaveformsCheckBox;
		private CheckBox TrendsCheckBox;
		private OpenFileDialog ImageOpenFileDialog;
		private CheckBox TitleCheckBox;
		private Button ToggleButton;
		/// <summary>
		/// Every child of this panel becomes an entry in Boxes during Initialize.
		/// </summary>
		private Panel BoxesPanel;
		private Label LineLabel;
		private CheckBox DemandsCheckBox;
		private CheckBox CalculatedEventsCheckBox;
		#endregion

		#region Private Storage

		/// <summary>
		/// FileTracker.Standard key shared by SaveDefaultLogo and LoadDefaultLogo for the default
		/// logo path.
		/// </summary>
		private static readonly string LogoOpenKey="PQS Logo Open";
		/// <summary>
		/// Extensions handed to FilterGenerator to build the image dialog filter in Initialize.
		/// </summary>
		private static readonly string[] LogoExtensions=new[] { "bmp","gif","jpg","png" };

		/// <summary>
		/// Set by SetForm; SetFile, SetTemplate and UpdateEventRelated dereference it, so they need
		/// it assigned first.
		/// </summary>
		private PQSForm Form;
		/// <summary>
		/// Filled once in Initialize from BoxesPanel.
		/// </summary>
		private CheckBox[] Boxes;
		/// <summary>
		/// While true, SetToggleState returns without doing anything; bulk updates set it and clear
		/// it around their changes.
		/// </summary>
		private bool Inhibit;
		/// <summary>
		/// Target value for the next toggle click; SetToggleState keeps it consistent with the
		/// button label.
		/// </summary>
		private bool Checked;

		#endregion
	}
}
