/*
 * Runs the inrush event search tab for the open TSQ file. The user picks current channels I1 to
 * I4, an over-threshold percentage of a phase nominal and of an I4 nominal, and waveform and RMS
 * cycle counts. The update button stores these as setup settings and raises Update with absolute
 * thresholds. The host fills the control through the Supply methods (channel count, nominals,
 * percentages, CT ratios) and sends results back through SupplyEvents, which fills the grid and
 * ends the calculation. UpdateNominal and UpdateI4Nominal rescale a nominal when its CT ratio or
 * unit changes, so the matching CT ratio must be supplied first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.Records.EventRecords;
using PowerView2.Records.EventRecords.Inrush;
using PowerView2.Settings;
using PQProFramework.Data.Info.TSQ;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Controls.CWEvents;
using PQProFramework.Extensions;

namespace PowerView2.Controls.CWEvents
{
	#region Class

	#region CWInrushEventTabContent (Class)

	/// <summary>
	/// Adds the inrush controls to CWEventTabContent, whose grid, time range, calculate and limit
	/// members (RemoveDurationColumn, StartCalculate, SupplyLimits, CurrentStartTime and others)
	/// are used here without being declared in this class.
	/// </summary>
	public class CWInrushEventTabContent : CWEventTabContent
	{

		#region Constants

		#region FirstChannel (Integer)

		/// <summary>
		/// Channel numbers are 1-based; each loop subtracts one to index the check box arrays.
		/// </summary>
		private const Int32 FirstChannel = 1;

		#endregion

		#region MaximumNumberOfChannels (Integer)

		/// <summary>
		/// Matches the four check boxes. The I4 nominal and threshold controls are shown only when
		/// this many channels exist.
		/// </summary>
		private const Int32 MaximumNumberOfChannels = 4;

		#endregion

		#endregion

		#region Fields

		#region CTRatio (Double)

		/// <summary>
		/// The CT ratio the phase nominal is currently expressed in. UpdateNominal reads it to undo
		/// the old ratio before storing the new one. It stays 0 until SupplyCTRatio is called.
		/// </summary>
		private Double CTRatio;

		#endregion

		#region I4CTRatio (Double)

		/// <summary>
		/// The I4 counterpart of CTRatio, read and replaced by UpdateI4Nominal in the same way.
		/// </summary>
		private Double I4CTRatio;

		#endregion

		#region NominalHolder (Holder)

		/// <summary>
		/// Starts at 0 A, so both threshold values are 0 until SupplyNominal runs. The whole Holder
		/// is replaced on each supply and never changed in place.
		/// </summary>
		private Holder NominalHolder = new Holder(0.0, "A");

		#endregion

		#region I4NominalHolder (Holder)

		/// <summary>
		/// I4 counterpart of NominalHolder, replaced whole by SupplyI4Nominal.
		/// </summary>
		private Holder I4NominalHolder = new Holder(0.0, "A");

		#endregion

		#region SelectedSetupSettings (CWInrushEventTabSetupSettings)

		/// <summary>
		/// Stays null until the update button is pressed or SetSetupSettings receives a non-null
		/// value. GetSetupSettings and the Update*Nominal methods test for this.
		/// </summary>
		private CWInrushEventTabSetupSettings SelectedSetupSettings;

		#endregion

		#region Components

		#region components (IContainer)

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region I4NominalLabel (Label)

		private System.Windows.Forms.Label I4NominalLabel;

		#endregion

		#region I4OverThresholdValueLabel (Label)

		private System.Windows.Forms.Label I4OverThresholdValueLabel;

		#endregion

		#region OverThresholdValueLabel (Label)

		private System.Windows.Forms.Label OverThresholdValueLabel;

		#endregion

		#region I1CheckBox (CheckBox)

		private System.Windows.Forms.CheckBox I1CheckBox;

		#endregion

		#region I4OverThresholdPercentUnitLabel (Label)

		private System.Windows.Forms.Label I4OverThresholdPercentUnitLabel;

		#endregion

		#region I2CheckBox (CheckBox)

		private System.Windows.Forms.CheckBox I2CheckBox;

		#endregion

		#region OverThresholdPercentUnitLabel (Label)

		private System.Windows.Forms.Label OverThresholdPercentUnitLabel;

		#endregion

		#region I3CheckBox (CheckBox)

		private System.Windows.Forms.CheckBox I3CheckBox;

		#endregion

		#region I4OverThresholdPercentNumberTextBox (NumberTextBox)

		private NumberTextBox I4OverThresholdPercentNumberTextBox;

		#endregion

		#region I4CheckBox (CheckBox)

		private System.Windows.Forms.CheckBox I4CheckBox;

		#endregion

		#region OverThresholdPercentNumberTextBox (NumberTextBox)

		private NumberTextBox OverThresholdPercentNumberTextBox;

		#endregion

		#region OverThresholdLabel (Label)

		private System.Windows.Forms.Label OverThresholdLabel;

		#endregion

		#region WaveformCyclesLabel (Label)

		private System.Windows.Forms.Label WaveformCyclesLabel;

		#endregion

		#region WaveformCyclesComboBox (ComboBox)

		private System.Windows.Forms.ComboBox WaveformCyclesComboBox;

		#endregion

		#region NominalLabel (Label)

		private System.Windows.Forms.Label NominalLabel;

		#endregion

		#region I4OverThresholdLabel (Label)

		private System.Windows.Forms.Label I4OverThresholdLabel;

		#endregion

		#region I4NominalValueLabel (Label)

		private System.Windows.Forms.Label I4NominalValueLabel;

		#endregion

		#region NominalValueLabel (Label)

		private System.Windows.Forms.Label NominalValueLabel;

		#endregion

		#region RMSCyclesLabel (Label)

		private System.Windows.Forms.Label RMSCyclesLabel;

		#endregion

		#region RMSCyclesComboBox (ComboBox)

		private System.Windows.Forms.ComboBox RMSCyclesComboBox;

		#endregion

		#endregion

		#endregion

		#region Constructors

		#region CWInrushEventTabContent()

		/// <summary>
		/// InitializeComponent must run first, because Initialize fills and configures the controls
		/// it creates.
		/// </summary>
		public CWInrushEventTabContent()
		{
			InitializeComponent();

			Initialize();
		}

		#endregion

		#endregion

		#region Events

		#region Update

		/// <summary>
		/// Raised through OnUpdate by the update button. It carries the checked channels, absolute
		/// thresholds, cycle counts and the sample range.
		/// </summary>
		public event UpdateCWInrushesEventHandler Update;

		#endregion

		#endregion

		#region Methods

		#region Initialize

		/// <summary>
		/// Builds the cycle lists and selects their minimums, so both drop-down lists always hold a
		/// selection, which the update button relies on when it unboxes them.
		/// </summary>
		private void Initialize()
		{
			Int32 WaveformCyclesMinimum = 6;
			Int32 WaveformCyclesMaximum = 600;
			Int32 WaveformCyclesMultiple = 10;
			// Keeps the first value (6) even though it is not a multiple of 10, then every
			// multiple of 10 up to 600: 6, 10, 20, ..., 600, so 61 items in all.
			Int32[] WaveformCyclesArray = Enumerable.Range(WaveformCyclesMinimum, WaveformCyclesMaximum - WaveformCyclesMinimum + 1).Where((Int32 Value, Int32 Index) => Index == 0 || Value % WaveformCyclesMultiple == 0).ToArray();
			Int32 RMSCyclesMinimum = 120;
			Int32 RMSCyclesMaximum = 3600;
			Int32 RMSCyclesMultiple = 10;
			// The minimum 120 is already a multiple of 10, so the Index == 0 test adds nothing
			// here: 120, 130, ..., 3600, so 349 items in all.
			Int32[] RMSCyclesArray = Enumerable.Range(RMSCyclesMinimum, RMSCyclesMaximum - RMSCyclesMinimum + 1).Where((Int32 Value, Int32 Index) => Index == 0 || Value % RMSCyclesMultiple == 0).ToArray();

			// The column is removed before the resize, so widths are computed for the remaining
			// columns only.
			RemoveDurationColumn();
			ResizeDataGridView();
			OverThresholdPercentNumberTextBox.SetSettings(true, false, 8);
			I4OverThresholdPercentNumberTextBox.SetSettings(true, false, 8);
			// The arrays are cast to Object so that AddRange accepts them; each item stays a boxed
			// Int32.
			WaveformCyclesComboBox.Items.AddRange(WaveformCyclesArray.Cast<Object>().ToArray());
			// The items are boxed Int32 values, so SelectedItem must be set with an Int32 to match
			// by value; a value not in the list leaves the selection unchanged.
			WaveformCyclesComboBox.SelectedItem = WaveformCyclesMinimum;
			RMSCyclesComboBox.Items.AddRange(RMSCyclesArray.Cast<Object>().ToArray());
			RMSCyclesComboBox.SelectedItem = RMSCyclesMinimum;
		}

		#endregion

		#region UpdateThresholdValues

		/// <summary>
		/// Rewrites both computed threshold labels together, e.g. a nominal of 400 A at 150% shows
		/// "600 A". All four TextChanged handlers call this.
		/// </summary>
		private void UpdateThresholdValues()
		{
			OverThresholdValueLabel.Text = String.Format("{0} {1}", GetOverThreshold(), NominalHolder.Unit);
			I4OverThresholdValueLabel.Text = String.Format("{0} {1}", GetI4OverThreshold(), I4NominalHolder.Unit);
		}

		#endregion

		#region GetOverThreshold

		/// <summary>
		/// Shared by the threshold label, the SupplyThresholds fallback and the update button, so
		/// all three see the same value.
		/// </summary>
		private Double GetOverThreshold()
		{
			Double Nominal = NominalHolder.Value;
			Double OverThresholdPercent = OverThresholdPercentNumberTextBox.getDouble();

			// Worked example: a nominal of 400 A at 150% gives 600 A. The unit is the nominal's
			// own unit.
			return Nominal * OverThresholdPercent / 100.0;
		}
		#endregion

		#region GetI4OverThreshold

		/// <summary>
		/// The same formula for the I4 channel, e.g. 50 A at 200% gives 100 A, in the I4 nominal's
		/// unit.
		/// </summary>
		private Double GetI4OverThreshold()
		{
			Double Nominal = I4NominalHolder.Value;
			Double OverThresholdPercent = I4OverThresholdPercentNumberTextBox.getDouble();

			return Nominal * OverThresholdPercent / 100.0;
		}

		#endregion

		#region OnUpdate

		/// <summary>
		/// The null check lets the button work when nothing has subscribed to Update.
		/// </summary>
		protected virtual void OnUpdate(UpdateCWInrushesEventArgs e)
		{
			if (Update != null)
			{
				Update(this, e);
			}
		}

		#endregion

		#region SupplyChannels

		/// <summary>
		/// Each call resets the checked state. A count of 0 or less hides every channel and any
		/// count above 4 shows all four; for example, 3 shows I1 to I3 checked and hides I4 and its
		/// nominal and threshold controls.
		/// </summary>
		public void SupplyChannels(Int32 TheNumberOfChannels)
		{
			// Array position i-1 holds channel i, the same order used by SetSetupSettings and the
			// update button.
			CheckBox[] CheckBoxArray = new CheckBox[] { I1CheckBox, I2CheckBox, I3CheckBox, I4CheckBox };
			Boolean Condition;

			// Channels above TheNumberOfChannels are hidden, disabled and unchecked, and those
			// within it are checked, so the search starts on all available channels.
			for (Int32 Index = FirstChannel; Index <= MaximumNumberOfChannels; Index++)
			{
				Condition = Index <= TheNumberOfChannels;
				CheckBoxArray[Index - 1].Enabled = Condition;
				CheckBoxArray[Index - 1].Visible = Condition;
				CheckBoxArray[Index - 1].Checked = Condition;
			}

			// All I4 controls are shown only when all four channels exist.
			I4NominalLabel.Visible = TheNumberOfChannels >= MaximumNumberOfChannels;
			I4NominalValueLabel.Visible = TheNumberOfChannels >= MaximumNumberOfChannels;

			I4OverThresholdLabel.Visible = TheNumberOfChannels >= MaximumNumberOfChannels;
			I4OverThresholdPercentNumberTextBox.Visible = TheNumberOfChannels >= MaximumNumberOfChannels;
			I4OverThresholdPercentUnitLabel.Visible = TheNumberOfChannels >= MaximumNumberOfChannels;
			I4OverThresholdValueLabel.Visible = TheNumberOfChannels >= MaximumNumberOfChannels;
		}

		#endregion

		#region SupplyNominal

		/// <summary>
		/// Replaces the phase nominal and shows it as "value unit". The label's TextChanged handler
		/// then refreshes both threshold labels.
		/// </summary>
		public void SupplyNominal(Double TheNominal, String TheUnit)
		{
			NominalHolder = new Holder(TheNominal, TheUnit);
			NominalValueLabel.Text = NominalHolder.ToString();
		}

		#endregion

		#region SupplyOverThresholdPercent

		/// <summary>
		/// Writes the number as text in the current culture's format. The text box's TextChanged
		/// handler recomputes the thresholds.
		/// </summary>
		public void SupplyOverThresholdPercent(Double TheOverThresholdPercent)
		{
			OverThresholdPercentNumberTextBox.Text = TheOverThresholdPercent.ToString();
		}

		#endregion

		#region SupplyCTRatio

		/// <summary>
		/// Only stores the ratio; the nominal is not rescaled. Use UpdateNominal when the shown
		/// nominal must follow a ratio change.
		/// </summary>
		public void SupplyCTRatio(Double TheCTRatio)
		{
			CTRatio = TheCTRatio;
		}

		#endregion

		#region SupplyI4Nominal

		/// <summary>
		/// Replaces the I4 nominal and shows it; the label's TextChanged handler refreshes the
		/// threshold labels.
		/// </summary>
		public void SupplyI4Nominal(Double TheI4Nominal, String TheUnit)
		{
			I4NominalHolder = new Holder(TheI4Nominal, TheUnit);
			I4NominalValueLabel.Text = I4NominalHolder.ToString();
		}

		#endregion

		#region SupplyI4OverThresholdPercent

		/// <summary>
		/// The I4 counterpart of SupplyOverThresholdPercent; its TextChanged handler refreshes the
		/// labels.
		/// </summary>
		public void SupplyI4OverThresholdPercent(Double TheI4OverThresholdPercent)
		{
			I4OverThresholdPercentNumberTextBox.Text = TheI4OverThresholdPercent.ToString();
		}

		#endregion

		#region SupplyI4CTRatio

		/// <summary>
		/// Stores the I4 ratio without rescaling; UpdateI4Nominal does the rescale.
		/// </summary>
		public void SupplyI4CTRatio(Double TheI4CTRatio)
		{
			I4CTRatio = TheI4CTRatio;
		}

		#endregion

		#region UpdateNominal

		/// <summary>
		/// Rescales the phase nominal from the old CT ratio and unit to new ones. Only whether a
		/// unit is kilo affects the scale. Passing the current ratio and unit gives back the same
		/// value apart from floating-point rounding.
		/// </summary>
		public void UpdateNominal(Double TheCTRatio, String TheUnit)
		{
			Double Nominal = NominalHolder.Value;
			String Unit = NominalHolder.Unit;

			// Divides out the CT ratio in force before the change, while the CTRatio field still
			// holds the old value. The old ratio must be nonzero, or the result is infinite or
			// NaN.
			Nominal /= CTRatio;

			// A kilo unit is brought back to plain units first, so that the new unit and ratio are
			// applied to a unit-free primary value.
			if (Table.isKilo(Unit))
			{
				Nominal *= 1000.0;
			}

			// The order matters: the old ratio is used above, and the new ratio is stored here
			// before it is multiplied back in below.
			SupplyCTRatio(TheCTRatio);

			// From here the new unit decides whether the result is shown in kilo.
			Unit = TheUnit;
			// Worked example: a nominal of 500 A at ratio 100 gives 5; the new ratio 200 gives
			// 1000 A, or 1 in a kilo unit.
			Nominal *= CTRatio;

			// Example: a primary value of 1000 with a kilo unit is stored as 1.
			if (Table.isKilo(Unit))
			{
				Nominal /= 1000.0;
			}

			// SelectedSetupSettings is rebuilt only once set, by the update button or by
			// SetSetupSettings. Only the nominal and its unit are replaced; every other setting is
			// copied across. The text box is updated in either case.
			if (SelectedSetupSettings != null)
			{
				SelectedSetupSettings = new CWInrushEventTabSetupSettings(SelectedSetupSettings.Channels, Nominal, Unit, SelectedSetupSettings.OverThresholdPercent, SelectedSetupSettings.I4Nominal, SelectedSetupSettings.I4NominalUnit, SelectedSetupSettings.I4OverThresholdPercent, SelectedSetupSettings.WaveformCycles, SelectedSetupSettings.RMSCycles, SelectedSetupSettings.StartTime, SelectedSetupSettings.EndTime);
			}
			// Updates the holder and label, which refreshes the threshold labels through
			// TextChanged.
			SupplyNominal(Nominal, Unit);
		}

		#endregion

		#region UpdateI4Nominal

		/// <summary>
		/// Same scheme as UpdateNominal, e.g. 50 A at ratio 10 gives 5, and a new ratio of 20 gives
		/// 100 A. I4CTRatio must already hold a nonzero ratio.
		/// </summary>
		public void UpdateI4Nominal(Double TheI4CTRatio, String TheI4Unit)
		{
			Double I4Nominal = I4NominalHolder.Value;
			String I4Unit = I4NominalHolder.Unit;

			// Same scheme as UpdateNominal, for the I4 channel and its own ratio field.
			I4Nominal /= I4CTRatio;

			// Undoes a kilo unit before the ratio change, as UpdateNominal does.
			if (Table.isKilo(I4Unit))
			{
				I4Nominal *= 1000.0;
			}

			// Must come after the division above, which needs the old ratio, and before the
			// multiplication below, which needs the new one.
			SupplyI4CTRatio(TheI4CTRatio);

			I4Unit = TheI4Unit;
			I4Nominal *= I4CTRatio;

			// Applies the new unit's kilo scale to the rescaled value.
			if (Table.isKilo(I4Unit))
			{
				I4Nominal /= 1000.0;
			}

			// As above, SelectedSetupSettings is rebuilt only once set. Only the I4 nominal and its
			// unit are replaced.
			if (SelectedSetupSettings != null)
			{
				SelectedSetupSettings = new CWInrushEventTabSetupSettings(SelectedSetupSettings.Channels, SelectedSetupSettings.Nominal, SelectedSetupSettings.NominalUnit, SelectedSetupSettings.OverThresholdPercent, I4Nominal, I4Unit, SelectedSetupSettings.I4OverThresholdPercent, SelectedSetupSettings.WaveformCycles, SelectedSetupSettings.RMSCycles, SelectedSetupSettings.StartTime, SelectedSetupSettings.EndTime);
			}
			// Refreshes the I4 label and, through TextChanged, the threshold labels.
			SupplyI4Nominal(I4Nominal, I4Unit);
		}

		#endregion

		#region SupplyThresholds

		/// <summary>
		/// Stores the arrays in the base fields and passes them to SupplyLimits for the inrush
		/// event type. Supplied arrays go through unchanged, whatever their length.
		/// </summary>
		public override void SupplyThresholds(Double[] TheThresholds, String[] TheThresholdsUnits)
		{
			Thresholds = TheThresholds;
			ThresholdsUnits = TheThresholdsUnits;

			// If either array is missing, both are rebuilt from the current percentages, so the
			// limits always get a pair of values and units: phase first, then I4.
			if (Thresholds == null || ThresholdsUnits == null)
			{
				Thresholds = new Double[]{GetOverThreshold(), GetI4OverThreshold()};
				ThresholdsUnits = new String[]{NominalHolder.Unit, I4NominalHolder.Unit};
			}

			// Sends the limits to the base class tagged EventType.Inrush.
			SupplyLimits(EventType.Inrush, Thresholds, ThresholdsUnits);
		}

		#endregion

		#region SupplyEvents

		/// <summary>
		/// Replaces the grid rows with one row per inrush record.
		/// </summary>
		public override void SupplyEvents(CWEventRecord[] TheEvents, Boolean HasGPSTimeStamps)
		{
			// AppContext.File must be a TSQFile, or this cast throws InvalidCastException.
			TSQFile TSQ = (TSQFile)AppContext.File;
			Single IScale = TSQ.GetIScale();
			Single I4Scale = TSQ.GetI4Scale();

			// Events is stored before the rows are built, so the base class holds the same records
			// the grid shows.
			Events = TheEvents;
			// Clearing first makes a repeated call replace the rows instead of adding to them.
			ClearDataGridView();

			// Each record is cast to CWInrushEvent, so a record of any other type throws
			// InvalidCastException. A null Events array throws on this loop.
			foreach (CWInrushEvent InrushEvent in Events)
			{
				// The scales are read once per call from the open TSQ file. The values are rounded
				// to one decimal to match the "0.0" column format.
				Single Magnitude = (Single)Math.Round(InrushEvent.GetMagnitude(IScale, I4Scale), 1);
				Single RelativeMagnitude = (Single)Math.Round(InrushEvent.GetRelativeMagnitude(IScale, I4Scale), 1);

				// The row holds the event number, the trigger time, the flag, the magnitude, the
				// relative magnitude and a trailing true in the last column.
				InsertDataGridViewRow(new Object[] { InrushEvent.GetEventNumber(), InrushEvent.GetEventTriggerTime().ToString(CWEventRecord.GetTimeFormat(HasGPSTimeStamps)), InrushEvent.Flag, Magnitude.ToString("0.0"), RelativeMagnitude.ToString("0.0"), true });
			}

			// Sorting and resizing happen once after all rows are in, not per row; FinishCalculate
			// ends the calculation started by the update button.
			SortDataGridView();
			ResizeDataGridView();

			// Ends the calculation started by the update button, once the grid is complete.
			FinishCalculate();
		}

		#endregion

		#region GetSetupSettings

		/// <summary>
		/// Returns the stored object itself. UpdateNominal and UpdateI4Nominal assign a new object
		/// to the field instead of changing this one.
		/// </summary>
		public override CWEventTabSetupSettings GetSetupSettings()
		{
			// Returns null until the user presses update or the settings are restored.
			return SelectedSetupSettings;
		}

		/// <summary>
		/// Returns null when nothing has been selected yet; otherwise a new settings object with
		/// the time range clipped.
		/// </summary>
		public override CWEventTabSetupSettings GetSetupSettings(DateTime StartTime, DateTime FinishTime)
		{
			CWInrushEventTabSetupSettings Setup = null;

			if (SelectedSetupSettings != null)
			{
				// Clips the saved time range to the one given: the later of the two starts and the
				// earlier of the two ends, both in day offsets. If the ranges do not overlap, the
				// start can end up after the end.
				Setup = new CWInrushEventTabSetupSettings(SelectedSetupSettings.Channels, SelectedSetupSettings.Nominal, SelectedSetupSettings.NominalUnit, SelectedSetupSettings.OverThresholdPercent, SelectedSetupSettings.I4Nominal,
				                                          SelectedSetupSettings.I4NominalUnit, SelectedSetupSettings.I4OverThresholdPercent, SelectedSetupSettings.WaveformCycles, SelectedSetupSettings.RMSCycles,
				                                          Math.Max(SelectedSetupSettings.StartTime, StartTime.ToDaysOffset()), Math.Min(SelectedSetupSettings.EndTime, FinishTime.ToDaysOffset()));
			}

			// Null when SelectedSetupSettings is null.
			return Setup;
		}

		#endregion

		#region SetSetupSettings

		/// <summary>
		/// Restores saved settings into the controls. A settings object of another subclass throws
		/// InvalidCastException. Null clears the stored settings and leaves every control as it is.
		/// </summary>
		public override void SetSetupSettings(CWEventTabSetupSettings SetupSettings)
		{
			CheckBox[] CheckBoxArray = new CheckBox[] { I1CheckBox, I2CheckBox, I3CheckBox, I4CheckBox };

			SelectedSetupSettings = (CWInrushEventTabSetupSettings)SetupSettings;

			if (SelectedSetupSettings != null)
			{
				Boolean NominalUnitWasKilo, NominalUnitIsKilo;
				Boolean I4NominalUnitWasKilo, I4NominalUnitIsKilo;
				Double Nominal;
				Double OverThresholdPercent;
				Double I4Nominal;
				Double I4OverThresholdPercent;

				// Clears every box first, including hidden ones, so no earlier selection remains.
				foreach (CheckBox CheckBoxElement in CheckBoxArray)
				{
					CheckBoxElement.Checked = false;
				}

				foreach (Int32 Channel in SelectedSetupSettings.Channels)
				{
					// Channel numbers are 1-based; a value outside 1 to 4 throws
					// IndexOutOfRangeException. Every box is cleared first, so only the saved
					// channels stay checked.
					CheckBoxArray[Channel - 1].Checked = true;
				}

				// "Was" refers to the unit on display now and "Is" to the saved unit. For example,
				// a saved 1500 A shown in a kilo unit becomes 1.5, and a saved 1.5 in a kilo unit
				// shown in A becomes 1500.
				NominalUnitWasKilo = Table.isKilo(NominalHolder.Unit);
				NominalUnitIsKilo = Table.isKilo(SelectedSetupSettings.NominalUnit);
				I4NominalUnitWasKilo = Table.isKilo(I4NominalHolder.Unit);
				I4NominalUnitIsKilo = Table.isKilo(SelectedSetupSettings.I4NominalUnit);
				Nominal = SelectedSetupSettings.Nominal;
				OverThresholdPercent = SelectedSetupSettings.OverThresholdPercent;
				I4Nominal = SelectedSetupSettings.I4Nominal;
				I4OverThresholdPercent = SelectedSetupSettings.I4OverThresholdPercent;

				// A value saved in one unit scale is rescaled to the unit now on display, which is
				// kept. If both or neither are kilo, it is left as is.
				if (NominalUnitWasKilo && !NominalUnitIsKilo)
				{
					Nominal /= 1000.0;
				}
				else if (!NominalUnitWasKilo && NominalUnitIsKilo)
				{
					Nominal *= 1000.0;
				}

				if (I4NominalUnitWasKilo && !I4NominalUnitIsKilo)
				{
					I4Nominal /= 1000.0;
				}
				else if (!I4NominalUnitWasKilo && I4NominalUnitIsKilo)
				{
					I4Nominal *= 1000.0;
				}

				// Setting the label text fires TextChanged, which refreshes the threshold value
				// labels.
				SupplyNominal(Nominal, NominalHolder.Unit);
				// Percentages carry no unit, so they are restored without conversion.
				SupplyOverThresholdPercent(OverThresholdPercent);
				SupplyI4Nominal(I4Nominal, I4NominalHolder.Unit);
				SupplyI4OverThresholdPercent(I4OverThresholdPercent);
				WaveformCyclesComboBox.SelectedItem = SelectedSetupSettings.WaveformCycles;
				RMSCyclesComboBox.SelectedItem = SelectedSetupSettings.RMSCycles;
				// Restores the saved time span against TotalXData, then moves the time trackers to
				// match.
				TimeRangeForm.SetTimeSpan(SelectedSetupSettings.StartTime, SelectedSetupSettings.EndTime, TotalXData);
				UpdateTimeTrackers();
			}
		}

		#endregion

		#endregion

		#region EventHandlers

		#region NominalValueLabel_TextChanged

		/// <summary>
		/// Each of the four TextChanged handlers refreshes both threshold labels, not only the one
		/// tied to its own control.
		/// </summary>
		private void NominalValueLabel_TextChanged(Object sender, EventArgs e)
		{
			UpdateThresholdValues();
		}

		#endregion

		#region OverThresholdPercentNumberTextBox_TextChanged

		private void OverThresholdPercentNumberTextBox_TextChanged(Object sender, EventArgs e)
		{
			UpdateThresholdValues();
		}

		#endregion

		#region I4NominalValueLabel_TextChanged

		private void I4NominalValueLabel_TextChanged(Object sender, EventArgs e)
		{
			UpdateThresholdValues();
		}

		#endregion

		#region I4OverThresholdPercentNumberTextBox_TextChanged

		private void I4OverThresholdPercentNumberTextBox_TextChanged(Object sender, EventArgs e)
		{
			UpdateThresholdValues();
		}

		#endregion

		#region Components

		#region UpdateButton_Click

		/// <summary>
		/// StartCalculate runs first. The matching FinishCalculate is called from SupplyEvents when
		/// the host sends results back.
		/// </summary>
		private void UpdateButton_Click(Object sender, EventArgs e)
		{
			CheckBox[] CheckBoxArray = new CheckBox[] { I1CheckBox, I2CheckBox, I3CheckBox, I4CheckBox };
			List<Int32> List = new List<Int32>();
			Double Nominal;
			Double OverThresholdPercent;
			Double I4Nominal;
			Double I4OverThresholdPercent;
			Int32 WaveformCycles;
			Int32 RMSCycles;
			Int32 StartSample;
			Int32 NumberOfSamples;

			StartCalculate();

			// Collects the checked channel numbers in ascending order, e.g. I1 and I3 checked give
			// {1, 3}. The list may be empty.
			for (Int32 i = FirstChannel; i <= MaximumNumberOfChannels; i++)
			{
				if (CheckBoxArray[i - 1].Checked)
				{
					List.Add(i);
				}
			}

			Nominal = NominalHolder.Value;
			OverThresholdPercent = OverThresholdPercentNumberTextBox.getDouble();
			I4Nominal = I4NominalHolder.Value;
			I4OverThresholdPercent = I4OverThresholdPercentNumberTextBox.getDouble();
			// The combo boxes are drop-down lists that always hold a selection after Initialize,
			// so the unboxing cast holds.
			WaveformCycles = (Int32)WaveformCyclesComboBox.SelectedItem;
			RMSCycles = (Int32)RMSCyclesComboBox.SelectedItem;
			// The event gets the current sample range, while the stored settings keep the current
			// start and end times instead.
			StartSample = CurrentStartRecord;
			NumberOfSamples = CurrentNumberOfRecords;
			// Stores the settings as entered so that GetSetupSettings, UpdateNominal and
			// UpdateI4Nominal can rebuild them later.
			SelectedSetupSettings = new CWInrushEventTabSetupSettings(List.ToArray(), Nominal, NominalHolder.Unit, OverThresholdPercent, I4Nominal, I4NominalHolder.Unit, I4OverThresholdPercent, WaveformCycles, RMSCycles, CurrentStartTime, CurrentEndTime);

			// Thresholds go out in absolute units (nominal times percent), not as percentages; the
			// channel list may be empty.
			OnUpdate(new UpdateCWInrushesEventArgs(List.ToArray(), GetOverThreshold(), GetI4OverThreshold(), WaveformCycles, RMSCycles, StartSample, NumberOfSamples));
		}

		#endregion

		#endregion

		#endregion

		#region Methods

		#region Dispose

		/// <summary>
		/// Disposes the component container when disposing, then lets the base class dispose its
		/// own controls.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Creates and lays out the inrush controls inside the base SetupGroupBox. It also wires
		/// the four TextChanged handlers and the update button's Click. The value labels start as
		/// "?" until a nominal is supplied, and both combo boxes are DropDownList, so only listed
		/// values can be picked.
		/// </summary>
		private void InitializeComponent()
		{
            this.I4NominalLabel = new System.Windows.Forms.Label();
            this.I4OverThresholdValueLabel = new System.Windows.Forms.Label();
            this.OverThresholdValueLabel = new System.Windows.Forms.Label();
            this.I4OverThresholdPercentUnitLabel = new System.Windows.Forms.Label();
            this.OverThresholdPercentUnitLabel = new System.Windows.Forms.Label();
            this.I4OverThresholdPercentNumberTextBox = new NumberTextBox();
            this.OverThresholdPercentNumberTextBox = new NumberTextBox();
            this.NominalLabel = new System.Windows.Forms.Label();
            this.I4OverThresholdLabel = new System.Windows.Forms.Label();
            this.WaveformCyclesComboBox = new System.Windows.Forms.ComboBox();
            this.WaveformCyclesLabel = new System.Windows.Forms.Label();
            this.OverThresholdLabel = new System.Windows.Forms.Label();
            this.I4CheckBox = new System.Windows.Forms.CheckBox();
            this.I3CheckBox = new System.Windows.Forms.CheckBox();
            this.I2CheckBox = new System.Windows.Forms.CheckBox();
            this.I1CheckBox = new System.Windows.Forms.CheckBox();
            this.NominalValueLabel = new System.Windows.Forms.Label();
            this.I4NominalValueLabel = new System.Windows.Forms.Label();
            this.RMSCyclesLabel = new System.Windows.Forms.Label();
            this.RMSCyclesComboBox = new System.Windows.Forms.ComboBox();
            this.SetupGroupBox.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TimeRangeForm
            // 
            this.TimeRangeForm.Location = new System.Drawing.Point(125, 125);
            // 
            // SetupGroupBox
            // 
            this.SetupGroupBox.Controls.Add(this.RMSCyclesLabel);
            this.SetupGroupBox.Controls.Add(this.RMSCyclesComboBox);
            this.SetupGroupBox.Controls.Add(this.I4NominalValueLabel);
            this.SetupGroupBox.Controls.Add(this.NominalValueLabel);
            this.SetupGroupBox.Controls.Add(this.I4NominalLabel);
            this.SetupGroupBox.Controls.Add(this.I4OverThresholdValueLabel);
            this.SetupGroupBox.Controls.Add(this.OverThresholdValueLabel);
            this.SetupGroupBox.Controls.Add(this.I1CheckBox);
            this.SetupGroupBox.Controls.Add(this.I4OverThresholdPercentUnitLabel);
            this.SetupGroupBox.Controls.Add(this.I2CheckBox);
            this.SetupGroupBox.Controls.Add(this.OverThresholdPercentUnitLabel);
            this.SetupGroupBox.Controls.Add(this.I3CheckBox);
            this.SetupGroupBox.Controls.Add(this.I4OverThresholdPercentNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.I4CheckBox);
            this.SetupGroupBox.Controls.Add(this.OverThresholdPercentNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.OverThresholdLabel);
            this.SetupGroupBox.Controls.Add(this.WaveformCyclesLabel);
            this.SetupGroupBox.Controls.Add(this.WaveformCyclesComboBox);
            this.SetupGroupBox.Controls.Add(this.NominalLabel);
            this.SetupGroupBox.Controls.Add(this.I4OverThresholdLabel);
            this.SetupGroupBox.Location = new System.Drawing.Point(265, 130);
            this.SetupGroupBox.Size = new System.Drawing.Size(525, 220);
            this.SetupGroupBox.Controls.SetChildIndex(this.I4OverThresholdLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.NominalLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.WaveformCyclesComboBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.WaveformCyclesLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.OverThresholdLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.OverThresholdPercentNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.I4CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.I4OverThresholdPercentNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.I3CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.OverThresholdPercentUnitLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.I2CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.I4OverThresholdPercentUnitLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.I1CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.OverThresholdValueLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.TimeRangeButton, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.I4OverThresholdValueLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.StartTimeLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.I4NominalLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.FinishTimeLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.TimeRangeToLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.NominalValueLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.I4NominalValueLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.RMSCyclesComboBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.RMSCyclesLabel, 0);
            // 
            // UpdateButton
            // 
            this.UpdateButton.Location = new System.Drawing.Point(184, 0);
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(265, 0);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(265, 356);
            this.ButtonPanel.Size = new System.Drawing.Size(525, 23);
            // 
            // ProgressMessageLabel
            // 
            this.ProgressMessageLabel.Location = new System.Drawing.Point(265, 382);
            this.ProgressMessageLabel.Size = new System.Drawing.Size(525, 50);
            // 
            // TimeRangeToLabel
            // 
            this.TimeRangeToLabel.Location = new System.Drawing.Point(307, 180);
            this.TimeRangeToLabel.TabIndex = 22;
            // 
            // FinishTimeLabel
            // 
            this.FinishTimeLabel.Location = new System.Drawing.Point(329, 180);
            this.FinishTimeLabel.TabIndex = 23;
            // 
            // StartTimeLabel
            // 
            this.StartTimeLabel.Location = new System.Drawing.Point(166, 180);
            this.StartTimeLabel.TabIndex = 21;
            // 
            // TimeRangeButton
            // 
            this.TimeRangeButton.Location = new System.Drawing.Point(60, 175);
            this.TimeRangeButton.TabIndex = 20;
            // 
            // I4NominalLabel
            // 
            this.I4NominalLabel.AutoSize = true;
            this.I4NominalLabel.Location = new System.Drawing.Point(300, 60);
            this.I4NominalLabel.Name = "I4NominalLabel";
            this.I4NominalLabel.Size = new System.Drawing.Size(60, 13);
            this.I4NominalLabel.TabIndex = 10;
            this.I4NominalLabel.Text = "I4 Nominal:";
            // 
            // I4OverThresholdValueLabel
            // 
            this.I4OverThresholdValueLabel.AutoSize = true;
            this.I4OverThresholdValueLabel.Location = new System.Drawing.Point(443, 90);
            this.I4OverThresholdValueLabel.Name = "I4OverThresholdValueLabel";
            this.I4OverThresholdValueLabel.Size = new System.Drawing.Size(13, 13);
            this.I4OverThresholdValueLabel.TabIndex = 15;
            this.I4OverThresholdValueLabel.Text = "?";
            // 
            // OverThresholdValueLabel
            // 
            this.OverThresholdValueLabel.AutoSize = true;
            this.OverThresholdValueLabel.Location = new System.Drawing.Point(186, 90);
            this.OverThresholdValueLabel.Name = "OverThresholdValueLabel";
            this.OverThresholdValueLabel.Size = new System.Drawing.Size(13, 13);
            this.OverThresholdValueLabel.TabIndex = 9;
            this.OverThresholdValueLabel.Text = "?";
            // 
            // I4OverThresholdPercentUnitLabel
            // 
            this.I4OverThresholdPercentUnitLabel.AutoSize = true;
            this.I4OverThresholdPercentUnitLabel.Location = new System.Drawing.Point(422, 90);
            this.I4OverThresholdPercentUnitLabel.Name = "I4OverThresholdPercentUnitLabel";
            this.I4OverThresholdPercentUnitLabel.Size = new System.Drawing.Size(15, 13);
            this.I4OverThresholdPercentUnitLabel.TabIndex = 14;
            this.I4OverThresholdPercentUnitLabel.Text = "%";
            // 
            // OverThresholdPercentUnitLabel
            // 
            this.OverThresholdPercentUnitLabel.AutoSize = true;
            this.OverThresholdPercentUnitLabel.Location = new System.Drawing.Point(165, 90);
            this.OverThresholdPercentUnitLabel.Name = "OverThresholdPercentUnitLabel";
            this.OverThresholdPercentUnitLabel.Size = new System.Drawing.Size(15, 13);
            this.OverThresholdPercentUnitLabel.TabIndex = 8;
            this.OverThresholdPercentUnitLabel.Text = "%";
            // 
            // I4OverThresholdPercentNumberTextBox
            // 
            this.I4OverThresholdPercentNumberTextBox.Location = new System.Drawing.Point(366, 87);
            this.I4OverThresholdPercentNumberTextBox.Name = "I4OverThresholdPercentNumberTextBox";
            this.I4OverThresholdPercentNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.I4OverThresholdPercentNumberTextBox.TabIndex = 13;
            this.I4OverThresholdPercentNumberTextBox.TextChanged += new System.EventHandler(this.I4OverThresholdPercentNumberTextBox_TextChanged);
            // 
            // OverThresholdPercentNumberTextBox
            // 
            this.OverThresholdPercentNumberTextBox.Location = new System.Drawing.Point(109, 87);
            this.OverThresholdPercentNumberTextBox.Name = "OverThresholdPercentNumberTextBox";
            this.OverThresholdPercentNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.OverThresholdPercentNumberTextBox.TabIndex = 7;
            this.OverThresholdPercentNumberTextBox.TextChanged += new System.EventHandler(this.OverThresholdPercentNumberTextBox_TextChanged);
            // 
            // NominalLabel
            // 
            this.NominalLabel.AutoSize = true;
            this.NominalLabel.Location = new System.Drawing.Point(55, 60);
            this.NominalLabel.Name = "NominalLabel";
            this.NominalLabel.Size = new System.Drawing.Size(48, 13);
            this.NominalLabel.TabIndex = 4;
            this.NominalLabel.Text = "Nominal:";
            // 
            // I4OverThresholdLabel
            // 
            this.I4OverThresholdLabel.AutoSize = true;
            this.I4OverThresholdLabel.Location = new System.Drawing.Point(265, 90);
            this.I4OverThresholdLabel.Name = "I4OverThresholdLabel";
            this.I4OverThresholdLabel.Size = new System.Drawing.Size(95, 13);
            this.I4OverThresholdLabel.TabIndex = 12;
            this.I4OverThresholdLabel.Text = "I4 Over Threshold:";
            // 
            // WaveformCyclesComboBox
            // 
            this.WaveformCyclesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WaveformCyclesComboBox.FormattingEnabled = true;
            this.WaveformCyclesComboBox.Location = new System.Drawing.Point(287, 117);
            this.WaveformCyclesComboBox.Name = "WaveformCyclesComboBox";
            this.WaveformCyclesComboBox.Size = new System.Drawing.Size(50, 21);
            this.WaveformCyclesComboBox.TabIndex = 17;
            // 
            // WaveformCyclesLabel
            // 
            this.WaveformCyclesLabel.AutoSize = true;
            this.WaveformCyclesLabel.Location = new System.Drawing.Point(188, 120);
            this.WaveformCyclesLabel.Name = "WaveformCyclesLabel";
            this.WaveformCyclesLabel.Size = new System.Drawing.Size(93, 13);
            this.WaveformCyclesLabel.TabIndex = 16;
            this.WaveformCyclesLabel.Text = "Waveform Cycles:";
            // 
            // OverThresholdLabel
            // 
            this.OverThresholdLabel.AutoSize = true;
            this.OverThresholdLabel.Location = new System.Drawing.Point(20, 90);
            this.OverThresholdLabel.Name = "OverThresholdLabel";
            this.OverThresholdLabel.Size = new System.Drawing.Size(83, 13);
            this.OverThresholdLabel.TabIndex = 6;
            this.OverThresholdLabel.Text = "Over Threshold:";
            // 
            // I4CheckBox
            // 
            this.I4CheckBox.AutoSize = true;
            this.I4CheckBox.Location = new System.Drawing.Point(312, 29);
            this.I4CheckBox.Name = "I4CheckBox";
            this.I4CheckBox.Size = new System.Drawing.Size(35, 17);
            this.I4CheckBox.TabIndex = 3;
            this.I4CheckBox.Text = "I4";
            this.I4CheckBox.UseVisualStyleBackColor = true;
            // 
            // I3CheckBox
            // 
            this.I3CheckBox.AutoSize = true;
            this.I3CheckBox.Location = new System.Drawing.Point(267, 29);
            this.I3CheckBox.Name = "I3CheckBox";
            this.I3CheckBox.Size = new System.Drawing.Size(35, 17);
            this.I3CheckBox.TabIndex = 2;
            this.I3CheckBox.Text = "I3";
            this.I3CheckBox.UseVisualStyleBackColor = true;
            // 
            // I2CheckBox
            // 
            this.I2CheckBox.AutoSize = true;
            this.I2CheckBox.Location = new System.Drawing.Point(222, 29);
            this.I2CheckBox.Name = "I2CheckBox";
            this.I2CheckBox.Size = new System.Drawing.Size(35, 17);
            this.I2CheckBox.TabIndex = 1;
            this.I2CheckBox.Text = "I2";
            this.I2CheckBox.UseVisualStyleBackColor = true;
            // 
            // I1CheckBox
            // 
            this.I1CheckBox.AutoSize = true;
            this.I1CheckBox.Location = new System.Drawing.Point(177, 29);
            this.I1CheckBox.Name = "I1CheckBox";
            this.I1CheckBox.Size = new System.Drawing.Size(35, 17);
            this.I1CheckBox.TabIndex = 0;
            this.I1CheckBox.Text = "I1";
            this.I1CheckBox.UseVisualStyleBackColor = true;
            // 
            // NominalValueLabel
            // 
            this.NominalValueLabel.AutoSize = true;
            this.NominalValueLabel.Location = new System.Drawing.Point(109, 60);
            this.NominalValueLabel.Name = "NominalValueLabel";
            this.NominalValueLabel.Size = new System.Drawing.Size(13, 13);
            this.NominalValueLabel.TabIndex = 5;
            this.NominalValueLabel.Text = "?";
            this.NominalValueLabel.TextChanged += new System.EventHandler(this.NominalValueLabel_TextChanged);
            // 
            // I4NominalValueLabel
            // 
            this.I4NominalValueLabel.AutoSize = true;
            this.I4NominalValueLabel.Location = new System.Drawing.Point(366, 60);
            this.I4NominalValueLabel.Name = "I4NominalValueLabel";
            this.I4NominalValueLabel.Size = new System.Drawing.Size(13, 13);
            this.I4NominalValueLabel.TabIndex = 11;
            this.I4NominalValueLabel.Text = "?";
            this.I4NominalValueLabel.TextChanged += new System.EventHandler(this.I4NominalValueLabel_TextChanged);
            // 
            // RMSCyclesLabel
            // 
            this.RMSCyclesLabel.AutoSize = true;
            this.RMSCyclesLabel.Location = new System.Drawing.Point(213, 150);
            this.RMSCyclesLabel.Name = "RMSCyclesLabel";
            this.RMSCyclesLabel.Size = new System.Drawing.Size(68, 13);
            this.RMSCyclesLabel.TabIndex = 18;
            this.RMSCyclesLabel.Text = "RMS Cycles:";
            // 
            // RMSCyclesComboBox
            // 
            this.RMSCyclesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RMSCyclesComboBox.FormattingEnabled = true;
            this.RMSCyclesComboBox.Location = new System.Drawing.Point(287, 147);
            this.RMSCyclesComboBox.Name = "RMSCyclesComboBox";
            this.RMSCyclesComboBox.Size = new System.Drawing.Size(50, 21);
            this.RMSCyclesComboBox.TabIndex = 19;
            // 
            // CWInrushEventTabContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CWInrushEventTabContent";
            this.Size = new System.Drawing.Size(915, 480);
            this.SetupGroupBox.ResumeLayout(false);
            this.SetupGroupBox.PerformLayout();
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		#region Subclasses

		#region Holder (Class)

		/// <summary>
		/// An immutable pair of a value and a unit. A Supply call replaces the whole Holder rather
		/// than changing its fields.
		/// </summary>
		private class Holder
		{
			#region Fields

			#region Value (Double)

			/// <summary>
			/// Set only by the constructor, so a Holder never changes after creation.
			/// </summary>
			public Double Value { get; private set; }

			#endregion

			#region Unit (String)

			/// <summary>
			/// Also set only by the constructor. A kilo unit here decides the extra factor of 1000
			/// in the Update*Nominal and SetSetupSettings conversions.
			/// </summary>
			public String Unit { get; private set; }

			#endregion

			#endregion

			#region Constructor

			#region Holder(Double, String)

			/// <summary>
			/// Value and unit are stored as given, with no check for null or zero.
			/// </summary>
			public Holder(Double TheValue, String TheUnit)
			{
				Value = TheValue;
				Unit = TheUnit;
			}

			#endregion

			#endregion

			#region Methods

			#region ToString

			/// <summary>
			/// Gives the nominal label text, e.g. "400 A", with the number in the current culture's
			/// default format.
			/// </summary>
			public override string ToString()
			{
				return String.Format("{0} {1}", Value, Unit);
			}

			#endregion

			#endregion

		}

		#endregion

		#endregion
	}

	#endregion

	#endregion
}
