/*
 * Shows one capture of three voltage and three current channels in one of three stacked graphs: a
 * waveform plot, a harmonic spectrum or a phasor diagram of the fundamental. SetWaveforms turns
 * the raw short samples into scaled values using factors from the header and the RMS record. It
 * then calls SetGraphVisibles so the radio buttons decide which graph shows, fills only that
 * graph, and caches its inputs in the Last fields. OnDisplayOptionChanged handles every radio
 * button and check box change: it replays the cached inputs through SetWaveforms, so the view
 * redraws without new data. TakeSnapshot asks whichever graph is enabled for a bitmap.
 */
using PQD = PowerView2.Files.FileHelpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Cf = PowerView2.Controls.EP.Helper;
using Ms = PQProFramework.Mathematics;
using Pqp = PQProFramework;
using Rms = PQProFramework.Data.RMSRecordStructs.TSS.RMSRecordStructTSS;

namespace PowerView2.Controls.EP
{
	public class EPWaveformDisplay : System.Windows.Forms.UserControl
	{
		public EPWaveformDisplay()
		{
			this.InitializeComponent();

			this.Initialize();
		}
		private void Initialize()
		{
			// All four anchors make each graph stretch with the panel in both directions, so the
			// stacked graphs keep the same bounds as one another.
			this.MainEPWaveformGraph.Anchor =
				   System.Windows.Forms.AnchorStyles.Top
				 | System.Windows.Forms.AnchorStyles.Bottom
				 | System.Windows.Forms.AnchorStyles.Left
				 | System.Windows.Forms.AnchorStyles.Right;

			this.MainEPHarmonicGraph.Anchor =
				   System.Windows.Forms.AnchorStyles.Top
				 | System.Windows.Forms.AnchorStyles.Bottom
				 | System.Windows.Forms.AnchorStyles.Left
				 | System.Windows.Forms.AnchorStyles.Right;

			this.MainEPVectorGraph.Anchor =
				   System.Windows.Forms.AnchorStyles.Top
				 | System.Windows.Forms.AnchorStyles.Bottom
				 | System.Windows.Forms.AnchorStyles.Left
				 | System.Windows.Forms.AnchorStyles.Right;

			// The two button strips stay pinned to the bottom-left while the graphs stretch with
			// the panel.
			this.ChannelTableLayoutPanel.Anchor =
				  System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left;

			this.TypeTableLayoutPanel.Anchor =
				  System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left;

			// The handlers are attached after InitializeComponent, so the designer's initial
			// Checked values never trigger a redraw.
			this.WaveformRadioButton.CheckedChanged += this.OnDisplayOptionChanged;
			this.HarmonicRadioButton.CheckedChanged += this.OnDisplayOptionChanged;
			this.VectorRadioButton.CheckedChanged += this.OnDisplayOptionChanged;
			this.V1CheckBox.CheckedChanged += this.OnDisplayOptionChanged;
			this.V2CheckBox.CheckedChanged += this.OnDisplayOptionChanged;
			this.V3CheckBox.CheckedChanged += this.OnDisplayOptionChanged;
			this.I1CheckBox.CheckedChanged += this.OnDisplayOptionChanged;
			this.I2CheckBox.CheckedChanged += this.OnDisplayOptionChanged;
			this.I3CheckBox.CheckedChanged += this.OnDisplayOptionChanged;

			// The designer checks only WaveformRadioButton, so at start only the waveform graph is
			// enabled and visible, and nothing is drawn yet.
			this.SetGraphVisibles();
		}

		/// <summary>
		/// Inputs of the last SetWaveforms call, kept so a display option change can redraw. The
		/// arrays are stored as references, not copies, and stay null until the first call.
		/// </summary>
		private Pqp.Data.Info.TSS.HeadersInfoTSS LastHeader;
		private Rms LastRMS;
		private short[] LastV1, LastV2, LastV3, LastI1, LastI2, LastI3;

		private void OnDisplayOptionChanged(object sender, EventArgs e)
		{
			// Switching radio buttons raises CheckedChanged twice, once for the button losing its
			// check and once for the one gaining it. Returning on the unchecked one makes the
			// redraw happen once. Check boxes are not RadioButtons, so for them Button is null and
			// they always go on.
			System.Windows.Forms.RadioButton Button = sender as System.Windows.Forms.RadioButton;
			if (Button != null && !Button.Checked)
				return;
			// LastV1 stays null until SetWaveforms has run once, so before any data arrives only
			// graph visibility is updated.
			if (this.LastV1 != null)
				this.SetWaveforms(this.LastHeader, this.LastRMS, this.LastV1, this.LastV2, this.LastV3, this.LastI1, this.LastI2, this.LastI3);
			else
				this.SetGraphVisibles();
		}

		/// <summary>
		/// Ties each graph's Enabled to its radio button and makes Visible follow Enabled, so the
		/// other code can test Enabled to find the one graph on screen. The three graphs share the
		/// same location and size.
		/// </summary>
		void SetGraphVisibles()
		{
			this.MainEPWaveformGraph.Enabled = this.WaveformRadioButton.Checked;
			this.MainEPHarmonicGraph.Enabled = this.HarmonicRadioButton.Checked;
			this.MainEPVectorGraph.Enabled = this.VectorRadioButton.Checked;

			this.MainEPWaveformGraph.Visible = this.MainEPWaveformGraph.Enabled;
			this.MainEPHarmonicGraph.Visible = this.MainEPHarmonicGraph.Enabled;
			this.MainEPVectorGraph.Visible = this.MainEPVectorGraph.Enabled;
		}

		/// <summary>
		/// Redraws only the enabled graph from the given samples and then caches the arguments.
		/// Because the cache is written last, an exception part way through leaves the previous
		/// inputs in place for the next option change.
		/// </summary>
		public void SetWaveforms(Pqp.Data.Info.TSS.HeadersInfoTSS TheHeader, Rms TheRMS, short[] TheV1, short[] TheV2, short[] TheV3, short[] TheI1, short[] TheI2, short[] TheI3)
		{
			Pqp.PrecisionTable precision = TheHeader.precision;
			// Gives the axis 10% headroom over the largest value, e.g. a 300 peak gives a 330
			// axis.
			float AutomaticAdjustment = 1.1f;
			float MinimumEpsilonScale = (float)0.1;
			// Only the fundamental is used for the phasor diagram.
			int HarmonicNumber = 1;
			int NumSamplesPerCycle = TheHeader.NumSamplesPerCycle;
			int StartHarmonic = 0;
			// Spectrum runs from DC up to the half-sample-rate bin inclusive, e.g. 128 samples per
			// cycle gives 65 bins (0..64), so harmonic n is at index n while StartHarmonic is 0.
			int NumHarmonics = ((NumSamplesPerCycle / 2) - StartHarmonic) + 1;
			// A zero extPT2 or extCT2 gives an infinite or NaN ratio that spreads to every scaled
			// sample.
			float pt_ratio = (float)TheHeader.extPT1 / (float)TheHeader.extPT2;
			float ct_ratio = (float)TheHeader.extCT1 / (float)TheHeader.extCT2;
			//
			float VScale = (float)TheHeader.vDecScale / (float)TheHeader.vBinScale * pt_ratio;
			float VFactor = TheHeader.GetVoltageFactor();
			float MinimumVEpsilonScale = (float)TheHeader.vDecScale / 1.25f;
			string VPrecision = precision.GetPrec("V");
			string VUnits = precision.GetUnit("V");
			//
			float IScale = ct_ratio;
			float IFactor = TheRMS.GetCurrentFactor();
			float MinimumIEpsilonScale = (float)TheHeader.iDecScale / 1.25f;
			string IPrecision = precision.GetPrec("A");
			string IUnits = precision.GetUnit("A");
			//
			float[] WaveformValuesV1 = Array.ConvertAll<short, float>(TheV1, (Sample => Sample * VFactor * VScale));
			float[] WaveformValuesV2 = Array.ConvertAll<short, float>(TheV2, (Sample => Sample * VFactor * VScale));
			float[] WaveformValuesV3 = Array.ConvertAll<short, float>(TheV3, (Sample => Sample * VFactor * VScale));
			//
			float[] WaveformValuesI1 = Array.ConvertAll<short, float>(TheI1, (Sample => Sample * IFactor * IScale));
			float[] WaveformValuesI2 = Array.ConvertAll<short, float>(TheI2, (Sample => Sample * IFactor * IScale));
			float[] WaveformValuesI3 = Array.ConvertAll<short, float>(TheI3, (Sample => Sample * IFactor * IScale));
			//
			List<float> AllV = new List<float>();
			//
			List<float> AllI = new List<float>();
			//
			float MinimumV = MinimumVEpsilonScale * MinimumEpsilonScale;
			float MinimumI = MinimumIEpsilonScale * MinimumEpsilonScale;
			//
			this.SetGraphVisibles();
			if (this.MainEPWaveformGraph.Enabled)
			{
				// All three channels of each kind go into the scale, whatever their check boxes
				// say, so hiding a trace does not rescale the axis.
				AllV.AddRange(WaveformValuesV1);
				AllV.AddRange(WaveformValuesV2);
				AllV.AddRange(WaveformValuesV3);
				//
				AllI.AddRange(WaveformValuesI1);
				AllI.AddRange(WaveformValuesI2);
				AllI.AddRange(WaveformValuesI3);
				// V
				float MaximumV = AllV.Max(Sample => Math.Abs(Sample)) * AutomaticAdjustment;
				float MaximumI = AllI.Max(Sample => Math.Abs(Sample)) * AutomaticAdjustment;
				// Floor the scale so a flat or near-zero recording still gets a usable axis: a
				// tenth of vDecScale / 1.25, e.g. vDecScale 100 gives a floor of 8.
				if (MaximumV < MinimumV)
					MaximumV = MinimumV;
				if (MaximumI < MinimumI)
					MaximumI = MinimumI;
				//
				this.MainEPWaveformGraph.PresetVIPrecisions(VPrecision, IPrecision);
				this.MainEPWaveformGraph.PresetAutomaticMinMax(MaximumV, MaximumI);
				this.MainEPWaveformGraph.SetWaveforms(WaveformValuesV1, WaveformValuesV2, WaveformValuesV3, WaveformValuesI1, WaveformValuesI2, WaveformValuesI3);
				this.MainEPWaveformGraph.SetWaveformsLabels(this.V1CheckBox.Text, this.V2CheckBox.Text, this.V3CheckBox.Text, this.I1CheckBox.Text, this.I2CheckBox.Text, this.I3CheckBox.Text);
				// Check boxes decide which traces are drawn, and their Text gives the trace
				// labels.
				this.MainEPWaveformGraph.SetWaveformsVisibles(this.V1CheckBox.Checked, this.V2CheckBox.Checked, this.V3CheckBox.Checked, this.I1CheckBox.Checked, this.I2CheckBox.Checked, this.I3CheckBox.Checked);
				this.MainEPWaveformGraph.SetAxesLabels(VUnits, IUnits);
			}
			//
			if (this.MainEPHarmonicGraph.Enabled)
			{
				// Index i holds harmonic i, because StartHarmonic is 0.
				float[] MagnitudeV1 = new float[NumHarmonics];
				float[] MagnitudeV2 = new float[NumHarmonics];
				float[] MagnitudeV3 = new float[NumHarmonics];
				float[] MagnitudeI1 = new float[NumHarmonics];
				float[] MagnitudeI2 = new float[NumHarmonics];
				float[] MagnitudeI3 = new float[NumHarmonics];
				for (int i = 0; i < NumHarmonics; i++)
				{
					int n = StartHarmonic + i;
					// Each call recomputes harmonic n over every sample of the channel, so cost
					// grows with NumHarmonics times samples times six channels.
					Ms.Complex V1 = PQD.Calculator.Harmonic(WaveformValuesV1, NumSamplesPerCycle, n);
					Ms.Complex V2 = PQD.Calculator.Harmonic(WaveformValuesV2, NumSamplesPerCycle, n);
					Ms.Complex V3 = PQD.Calculator.Harmonic(WaveformValuesV3, NumSamplesPerCycle, n);
					Ms.Complex I1 = PQD.Calculator.Harmonic(WaveformValuesI1, NumSamplesPerCycle, n);
					Ms.Complex I2 = PQD.Calculator.Harmonic(WaveformValuesI2, NumSamplesPerCycle, n);
					Ms.Complex I3 = PQD.Calculator.Harmonic(WaveformValuesI3, NumSamplesPerCycle, n);
					MagnitudeV1[i] = (float)V1.Magnitude();
					MagnitudeV2[i] = (float)V2.Magnitude();
					MagnitudeV3[i] = (float)V3.Magnitude();
					MagnitudeI1[i] = (float)I1.Magnitude();
					MagnitudeI2[i] = (float)I2.Magnitude();
					MagnitudeI3[i] = (float)I3.Magnitude();
				}
				//
				AllV.AddRange(MagnitudeV1);
				AllV.AddRange(MagnitudeV2);
				AllV.AddRange(MagnitudeV3);
				//
				AllI.AddRange(MagnitudeI1);
				AllI.AddRange(MagnitudeI2);
				AllI.AddRange(MagnitudeI3);
				// V
				float MaximumV = AllV.Max(Sample => Math.Abs(Sample)) * AutomaticAdjustment;
				float MaximumI = AllI.Max(Sample => Math.Abs(Sample)) * AutomaticAdjustment;
				if (MaximumV < MinimumV)
					MaximumV = MinimumV;
				if (MaximumI < MinimumI)
					MaximumI = MinimumI;
				//
				this.MainEPHarmonicGraph.PresetVIPrecisions(VPrecision, IPrecision);
				this.MainEPHarmonicGraph.PresetAutomaticMinMax(MaximumV, MaximumI);
				this.MainEPHarmonicGraph.SetHarmonics(MagnitudeV1, MagnitudeV2, MagnitudeV3, MagnitudeI1, MagnitudeI2, MagnitudeI3);
				this.MainEPHarmonicGraph.SetHarmonicsLabels(this.V1CheckBox.Text, this.V2CheckBox.Text, this.V3CheckBox.Text, this.I1CheckBox.Text, this.I2CheckBox.Text, this.I3CheckBox.Text);
				this.MainEPHarmonicGraph.SetHarmonicsVisibles(this.V1CheckBox.Checked, this.V2CheckBox.Checked, this.V3CheckBox.Checked, this.I1CheckBox.Checked, this.I2CheckBox.Checked, this.I3CheckBox.Checked);
				this.MainEPHarmonicGraph.SetAxesLabels(VUnits, IUnits);
			}
			//
			if (this.MainEPVectorGraph.Enabled)
			{
				// WaveformValues is the entire cycle, first harmonic is at index 1.
				Ms.Complex V1  = PowerView2.Files.FileHelpers.Calculator.Harmonic(WaveformValuesV1, NumSamplesPerCycle, HarmonicNumber);
				Ms.Complex V2  = PowerView2.Files.FileHelpers.Calculator.Harmonic(WaveformValuesV2, NumSamplesPerCycle, HarmonicNumber);
				Ms.Complex V3  = PowerView2.Files.FileHelpers.Calculator.Harmonic(WaveformValuesV3, NumSamplesPerCycle, HarmonicNumber);
				Ms.Complex I1  = PowerView2.Files.FileHelpers.Calculator.Harmonic(WaveformValuesI1, NumSamplesPerCycle, HarmonicNumber);
				Ms.Complex I2  = PowerView2.Files.FileHelpers.Calculator.Harmonic(WaveformValuesI2, NumSamplesPerCycle, HarmonicNumber);
				Ms.Complex I3  = PowerView2.Files.FileHelpers.Calculator.Harmonic(WaveformValuesI3, NumSamplesPerCycle, HarmonicNumber);
				// Rotate every phasor so V1 lies on the real axis: Phi is V1 scaled to unit
				// length, and dividing by it subtracts V1's angle from each channel while keeping
				// magnitudes. If V1's fundamental magnitude is zero, this divides by zero and
				// every phasor is undefined.
				Ms.Complex Phi = V1 / (Ms.Complex)V1.Magnitude();
				//
				V1 /= Phi;
				V2 /= Phi;
				V3 /= Phi;
				I1 /= Phi;
				I2 /= Phi;
				I3 /= Phi;
				//
				List<Ms.Complex> V = new List<Ms.Complex>();
				List<Ms.Complex> I = new List<Ms.Complex>();
				//
				V.Add(V1);
				V.Add(V2);
				V.Add(V3);
				//
				I.Add(I1);
				I.Add(I2);
				I.Add(I3);
				//
				double MaximumV = V.Max(Phasor => Phasor.Magnitude());
				// Dividing by 0.75 makes the largest current phasor reach three quarters of the
				// current scale, e.g. a 30 A peak gives a 40 A scale; voltages fill the full
				// scale.
				double MaximumI = I.Max(Phasor => Phasor.Magnitude()) / 0.75;
				//
				this.MainEPVectorGraph.PresetVectorsLabels(this.V1CheckBox.Text, this.V2CheckBox.Text, this.V3CheckBox.Text, this.I1CheckBox.Text, this.I2CheckBox.Text, this.I3CheckBox.Text);
				this.MainEPVectorGraph.PresetVectorsVisibles(this.V1CheckBox.Checked, this.V2CheckBox.Checked, this.V3CheckBox.Checked, this.I1CheckBox.Checked, this.I2CheckBox.Checked, this.I3CheckBox.Checked);
				this.MainEPVectorGraph.PresetVIPrecisions(VPrecision, IPrecision);
				this.MainEPVectorGraph.PresetVIUnits(VUnits, IUnits);
				this.MainEPVectorGraph.PresetAutomaticMinMax(MaximumV, MaximumI);
				this.MainEPVectorGraph.SetVectors(V1, V2, V3, I1, I2, I3);
			}
			//
			this.LastHeader = TheHeader;
			this.LastRMS = TheRMS;
			this.LastV1 = TheV1;
			this.LastV2 = TheV2;
			this.LastV3 = TheV3;
			this.LastI1 = TheI1;
			this.LastI2 = TheI2;
			this.LastI3 = TheI3;
		}

		/// <summary>
		/// Returns the snapshot of the one enabled graph, or null if none is enabled. If more than
		/// one were enabled, the last checked (vector) would win.
		/// </summary>
		public Bitmap TakeSnapshot()
		{
			// Each test overwrites Snapshot, so the last enabled graph in the order waveform,
			// harmonic, vector decides the result.
			Bitmap Snapshot = null;
			if (this.MainEPWaveformGraph.Enabled)
				Snapshot = this.MainEPWaveformGraph.TakeSnapshot();
			if (this.MainEPHarmonicGraph.Enabled)
				Snapshot = this.MainEPHarmonicGraph.TakeSnapshot();
			if (this.MainEPVectorGraph.Enabled)
				Snapshot = this.MainEPVectorGraph.TakeSnapshot();
			return Snapshot;
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose; base.Dispose still disposes
			// the child controls.
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.MainPanel = new System.Windows.Forms.Panel();
			this.TypeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.VectorRadioButton = new System.Windows.Forms.RadioButton();
			this.WaveformRadioButton = new System.Windows.Forms.RadioButton();
			this.HarmonicRadioButton = new System.Windows.Forms.RadioButton();
			this.ChannelTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.I3CheckBox = new System.Windows.Forms.CheckBox();
			this.V1CheckBox = new System.Windows.Forms.CheckBox();
			this.I2CheckBox = new System.Windows.Forms.CheckBox();
			this.V2CheckBox = new System.Windows.Forms.CheckBox();
			this.I1CheckBox = new System.Windows.Forms.CheckBox();
			this.V3CheckBox = new System.Windows.Forms.CheckBox();
			this.MainEPVectorGraph = new PowerView2.Controls.EP.Helper.EPVectorGraph();
			this.MainEPHarmonicGraph = new PowerView2.Controls.EP.Helper.EPHarmonicGraph();
			this.MainEPWaveformGraph = new PowerView2.Controls.EP.Helper.EPWaveformGraph();
			this.MainPanel.SuspendLayout();
			this.TypeTableLayoutPanel.SuspendLayout();
			this.ChannelTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainPanel
			// 
			this.MainPanel.Controls.Add(this.MainEPVectorGraph);
			this.MainPanel.Controls.Add(this.TypeTableLayoutPanel);
			this.MainPanel.Controls.Add(this.ChannelTableLayoutPanel);
			this.MainPanel.Controls.Add(this.MainEPHarmonicGraph);
			this.MainPanel.Controls.Add(this.MainEPWaveformGraph);
			this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPanel.Location = new System.Drawing.Point(0, 0);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(540, 336);
			this.MainPanel.TabIndex = 0;
			// 
			// TypeTableLayoutPanel
			// 
			this.TypeTableLayoutPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.TypeTableLayoutPanel.ColumnCount = 3;
			this.TypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.TypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.TypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.TypeTableLayoutPanel.Controls.Add(this.VectorRadioButton, 2, 0);
			this.TypeTableLayoutPanel.Controls.Add(this.WaveformRadioButton, 0, 0);
			this.TypeTableLayoutPanel.Controls.Add(this.HarmonicRadioButton, 1, 0);
			this.TypeTableLayoutPanel.Location = new System.Drawing.Point(226, 276);
			this.TypeTableLayoutPanel.Name = "TypeTableLayoutPanel";
			this.TypeTableLayoutPanel.RowCount = 1;
			this.TypeTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TypeTableLayoutPanel.Size = new System.Drawing.Size(200, 40);
			this.TypeTableLayoutPanel.TabIndex = 4;
			// 
			// VectorRadioButton
			// 
			this.VectorRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.VectorRadioButton.AutoSize = true;
			this.VectorRadioButton.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.VectorRadioButton.Location = new System.Drawing.Point(145, 5);
			this.VectorRadioButton.Name = "VectorRadioButton";
			this.VectorRadioButton.Size = new System.Drawing.Size(42, 30);
			this.VectorRadioButton.TabIndex = 2;
			this.VectorRadioButton.Text = "Vector";
			this.VectorRadioButton.UseVisualStyleBackColor = true;
			// 
			// WaveformRadioButton
			// 
			this.WaveformRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.WaveformRadioButton.AutoSize = true;
			this.WaveformRadioButton.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.WaveformRadioButton.Checked = true;
			this.WaveformRadioButton.Location = new System.Drawing.Point(3, 5);
			this.WaveformRadioButton.Name = "WaveformRadioButton";
			this.WaveformRadioButton.Size = new System.Drawing.Size(60, 30);
			this.WaveformRadioButton.TabIndex = 0;
			this.WaveformRadioButton.TabStop = true;
			this.WaveformRadioButton.Text = "Waveform";
			this.WaveformRadioButton.UseVisualStyleBackColor = true;
			// 
			// HarmonicRadioButton
			// 
			this.HarmonicRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.HarmonicRadioButton.AutoSize = true;
			this.HarmonicRadioButton.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.HarmonicRadioButton.Location = new System.Drawing.Point(71, 5);
			this.HarmonicRadioButton.Name = "HarmonicRadioButton";
			this.HarmonicRadioButton.Size = new System.Drawing.Size(56, 30);
			this.HarmonicRadioButton.TabIndex = 1;
			this.HarmonicRadioButton.Text = "Harmonic";
			this.HarmonicRadioButton.UseVisualStyleBackColor = true;
			// 
			// ChannelTableLayoutPanel
			// 
			this.ChannelTableLayoutPanel.ColumnCount = 6;
			this.ChannelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.ChannelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.ChannelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.ChannelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.ChannelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.ChannelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.ChannelTableLayoutPanel.Controls.Add(this.I3CheckBox, 5, 0);
			this.ChannelTableLayoutPanel.Controls.Add(this.V1CheckBox, 0, 0);
			this.ChannelTableLayoutPanel.Controls.Add(this.I2CheckBox, 4, 0);
			this.ChannelTableLayoutPanel.Controls.Add(this.V2CheckBox, 1, 0);
			this.ChannelTableLayoutPanel.Controls.Add(this.I1CheckBox, 3, 0);
			this.ChannelTableLayoutPanel.Controls.Add(this.V3CheckBox, 2, 0);
			this.ChannelTableLayoutPanel.Location = new System.Drawing.Point(20, 276);
			this.ChannelTableLayoutPanel.Name = "ChannelTableLayoutPanel";
			this.ChannelTableLayoutPanel.RowCount = 1;
			this.ChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ChannelTableLayoutPanel.Size = new System.Drawing.Size(200, 40);
			this.ChannelTableLayoutPanel.TabIndex = 3;
			// 
			// I3CheckBox
			// 
			this.I3CheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.I3CheckBox.AutoSize = true;
			this.I3CheckBox.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.I3CheckBox.Checked = true;
			this.I3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.I3CheckBox.Location = new System.Drawing.Point(172, 4);
			this.I3CheckBox.Name = "I3CheckBox";
			this.I3CheckBox.Size = new System.Drawing.Size(20, 31);
			this.I3CheckBox.TabIndex = 5;
			this.I3CheckBox.Text = "I3";
			this.I3CheckBox.UseVisualStyleBackColor = true;
			// 
			// V1CheckBox
			// 
			this.V1CheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.V1CheckBox.AutoSize = true;
			this.V1CheckBox.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.V1CheckBox.Checked = true;
			this.V1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.V1CheckBox.Location = new System.Drawing.Point(4, 4);
			this.V1CheckBox.Name = "V1CheckBox";
			this.V1CheckBox.Size = new System.Drawing.Size(24, 31);
			this.V1CheckBox.TabIndex = 0;
			this.V1CheckBox.Text = "V1";
			this.V1CheckBox.UseVisualStyleBackColor = true;
			// 
			// I2CheckBox
			// 
			this.I2CheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.I2CheckBox.AutoSize = true;
			this.I2CheckBox.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.I2CheckBox.Checked = true;
			this.I2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.I2CheckBox.Location = new System.Drawing.Point(138, 4);
			this.I2CheckBox.Name = "I2CheckBox";
			this.I2CheckBox.Size = new System.Drawing.Size(20, 31);
			this.I2CheckBox.TabIndex = 4;
			this.I2CheckBox.Text = "I2";
			this.I2CheckBox.UseVisualStyleBackColor = true;
			// 
			// V2CheckBox
			// 
			this.V2CheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.V2CheckBox.AutoSize = true;
			this.V2CheckBox.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.V2CheckBox.Checked = true;
			this.V2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.V2CheckBox.Location = new System.Drawing.Point(37, 4);
			this.V2CheckBox.Name = "V2CheckBox";
			this.V2CheckBox.Size = new System.Drawing.Size(24, 31);
			this.V2CheckBox.TabIndex = 1;
			this.V2CheckBox.Text = "V2";
			this.V2CheckBox.UseVisualStyleBackColor = true;
			// 
			// I1CheckBox
			// 
			this.I1CheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.I1CheckBox.AutoSize = true;
			this.I1CheckBox.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.I1CheckBox.Checked = true;
			this.I1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.I1CheckBox.Location = new System.Drawing.Point(105, 4);
			this.I1CheckBox.Name = "I1CheckBox";
			this.I1CheckBox.Size = new System.Drawing.Size(20, 31);
			this.I1CheckBox.TabIndex = 3;
			this.I1CheckBox.Text = "I1";
			this.I1CheckBox.UseVisualStyleBackColor = true;
			// 
			// V3CheckBox
			// 
			this.V3CheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.V3CheckBox.AutoSize = true;
			this.V3CheckBox.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.V3CheckBox.Checked = true;
			this.V3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.V3CheckBox.Location = new System.Drawing.Point(70, 4);
			this.V3CheckBox.Name = "V3CheckBox";
			this.V3CheckBox.Size = new System.Drawing.Size(24, 31);
			this.V3CheckBox.TabIndex = 2;
			this.V3CheckBox.Text = "V3";
			this.V3CheckBox.UseVisualStyleBackColor = true;
			// 
			// MainEPVectorGraph
			// 
			this.MainEPVectorGraph.Location = new System.Drawing.Point(20, 20);
			this.MainEPVectorGraph.Name = "MainEPVectorGraph";
			this.MainEPVectorGraph.Size = new System.Drawing.Size(500, 250);
			this.MainEPVectorGraph.TabIndex = 2;
			this.MainEPVectorGraph.Text = " ";
			// 
			// MainEPHarmonicGraph
			// 
			this.MainEPHarmonicGraph.Location = new System.Drawing.Point(20, 20);
			this.MainEPHarmonicGraph.Name = "MainEPHarmonicGraph";
			this.MainEPHarmonicGraph.Size = new System.Drawing.Size(500, 250);
			this.MainEPHarmonicGraph.TabIndex = 1;
			this.MainEPHarmonicGraph.Text = " ";
			// 
			// MainEPWaveformGraph
			// 
			this.MainEPWaveformGraph.Location = new System.Drawing.Point(20, 20);
			this.MainEPWaveformGraph.Name = "MainEPWaveformGraph";
			this.MainEPWaveformGraph.Size = new System.Drawing.Size(500, 250);
			this.MainEPWaveformGraph.TabIndex = 0;
			this.MainEPWaveformGraph.Text = " ";
			// 
			// EPWaveformDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MainPanel);
			this.Name = "EPWaveformDisplay";
			this.Size = new System.Drawing.Size(540, 336);
			this.MainPanel.ResumeLayout(false);
			this.TypeTableLayoutPanel.ResumeLayout(false);
			this.TypeTableLayoutPanel.PerformLayout();
			this.ChannelTableLayoutPanel.ResumeLayout(false);
			this.ChannelTableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The three graphs are stacked at the same spot in MainPanel; SetGraphVisibles shows one
		/// of them at a time.
		/// </summary>
		private Cf.EPWaveformGraph MainEPWaveformGraph;
		private System.Windows.Forms.Panel MainPanel;
		/// <summary>
		/// Each channel check box sets whether its trace or vector is shown, and its Text becomes
		/// that series' label.
		/// </summary>
		private System.Windows.Forms.CheckBox I3CheckBox;
		private System.Windows.Forms.CheckBox I2CheckBox;
		private System.Windows.Forms.CheckBox I1CheckBox;
		private System.Windows.Forms.CheckBox V3CheckBox;
		private System.Windows.Forms.CheckBox V2CheckBox;
		private System.Windows.Forms.CheckBox V1CheckBox;
		private Cf.EPHarmonicGraph MainEPHarmonicGraph;
		/// <summary>
		/// All three radio buttons sit in TypeTableLayoutPanel, so checking one unchecks the
		/// others.
		/// </summary>
		private System.Windows.Forms.RadioButton WaveformRadioButton;
		private System.Windows.Forms.RadioButton HarmonicRadioButton;
		private System.Windows.Forms.RadioButton VectorRadioButton;
		private System.Windows.Forms.TableLayoutPanel ChannelTableLayoutPanel;
		private System.Windows.Forms.TableLayoutPanel TypeTableLayoutPanel;
		private Cf.EPVectorGraph MainEPVectorGraph;
	}
}
