/*
 * A WinForms user control that shows one RMS record as a grid of per-channel readings: voltage,
 * current, THD, kW, kVA, kVAR, power factor and frequency. SetRMS scales raw record values with
 * ratios taken from the header and writes formatted text into the labels built by
 * InitializeComponent. TakeSnapshot renders the table to a bitmap on a white background, then
 * restores the colours. When the table is resized, the font of each control is scaled against the
 * height and font size captured once in Initialize.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;

using PQProFramework.Data.Info.TSS;
using PQProFramework.Data.RMSRecordStructs.TSS;

using PowerView2.Helpers;

namespace PowerView2.Controls.EP
{
    public partial class EPTrendDisplay : UserControl
    {
        #region [ Members ]

        /// <summary>
        /// Baseline height, read once after the designer layout. The SizeChanged handler divides
        /// the current height by this value.
        /// </summary>
        private int OriginalTableHeight;
        private float OriginalFontSize;

        #endregion

        #region [ Constructors ]

		public EPTrendDisplay()
		{
			// Initialize reads controls that InitializeComponent creates, so it must run second.
			InitializeComponent();
            Initialize();
		}

        private void Initialize()
        {
            // Anchoring on all four sides lets the table stretch with the docked panel, which
            // raises SizeChanged and rescales the fonts.
            MainTableLayoutPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            OriginalTableHeight = MainTableLayoutPanel.Height;
            // The SizeChanged handler applies this single size, times the scale factor, to every
            // control in the table.
            OriginalFontSize = FrequencyLabel.Font.Size;
        }

        #endregion

        #region [ Methods ]

        public void SetRMS(HeadersInfoTSS TheHeader, RMSRecordStructTSS TheRMS)
        {
            // Transformer ratios. For example, extPT1 = 480 and extPT2 = 120 give VPT = 4.
            float VPT = (float)TheHeader.extPT1 / (float)TheHeader.extPT2;
            float VCT = (float)TheHeader.extCT1 / (float)TheHeader.extCT2;
            float VoltsPerBin = (float)TheHeader.vDecScale / TheHeader.vBinScale * VPT;
            float AmpsPerBin = VCT;
            // Power is scaled by both ratios. A raw kVA1 of 2400 with VPT = 4 and VCT = 1 gives
            // 2.4 × 4 = 9.6.
            float VloltAmpMultiplier = VPT * VCT;
            float _1kVA = (float)TheRMS.kVA1 / 1000.0f * VloltAmpMultiplier;
            float _2kVA = (float)TheRMS.kVA2 / 1000.0f * VloltAmpMultiplier;
            float _3kVA = (float)TheRMS.kVA3 / 1000.0f * VloltAmpMultiplier;

            float _1PF = PFWithLDLG(TheRMS.PF1);
            float _2PF = PFWithLDLG(TheRMS.PF2);
            float _3PF = PFWithLDLG(TheRMS.PF3);

            // The raw channel values are summed before scaling, so the totals use the same
            // multiplier as the per-channel figures.
            float kW = (TheRMS.kW1 + TheRMS.kW2 + TheRMS.kW3) / 1000.0f * VloltAmpMultiplier; 
            float kVAR = (TheRMS.kVAR1 + TheRMS.kVAR2 + TheRMS.kVAR3) / 1000.0f * VloltAmpMultiplier;
            // Total kVA is the vector magnitude of the total kW and kVAR, not the sum of the
            // channel kVA values. For example, 3 and 4 give 5.
            float TotalVA = (float)Math.Sqrt(kW * kW + kVAR * kVAR);
            // The channel PFs, with their lead/lag sign, are weighted by channel kVA.
            float TotalPF = PFTWithLDLG(new float[] { _1PF, _2PF, _3PF }, new float[] { _1kVA, _2kVA, _3kVA });

            _1VoltageValueLabel.Text = FormatHelper.FormatVolts(TheRMS.V1RMS.Avg * VoltsPerBin, TheHeader.precision);
            _2VoltageValueLabel.Text = FormatHelper.FormatVolts(TheRMS.V2RMS.Avg * VoltsPerBin, TheHeader.precision);
            _3VoltageValueLabel.Text = FormatHelper.FormatVolts(TheRMS.V3RMS.Avg * VoltsPerBin, TheHeader.precision);

            // Raw percentages are in tenths, so 25 shows as 2.5%.
            UVoltageValueLabel.Text = FormatHelper.FormatPercent(TheRMS.VUB.Avg / 10.0f, TheHeader.precision);

            // Raw current is in hundredths, so 1234 becomes 12.34 before the CT ratio is applied.
            _1CurrentValueLabel.Text = FormatHelper.FormatAmps(TheRMS.I1RMS.Avg / 100.0f * AmpsPerBin, TheHeader.precision);
            _2CurrentValueLabel.Text = FormatHelper.FormatAmps(TheRMS.I2RMS.Avg / 100.0f * AmpsPerBin, TheHeader.precision);
            _3CurrentValueLabel.Text = FormatHelper.FormatAmps(TheRMS.I3RMS.Avg / 100.0f * AmpsPerBin, TheHeader.precision);
            NCurrentValueLabel.Text = FormatHelper.FormatAmps(TheRMS.I4RMS.Avg / 100.0f * AmpsPerBin, TheHeader.precision);

            UCurrentValueLabel.Text = FormatHelper.FormatPercent(TheRMS.IUB.Avg / 10.0f, TheHeader.precision);

            _1THDVValueLabel.Text = FormatHelper.FormatPercent(TheRMS.V1THD.Avg / 10.0f, TheHeader.precision);
            _2THDVValueLabel.Text = FormatHelper.FormatPercent(TheRMS.V2THD.Avg / 10.0f, TheHeader.precision);
            _3THDVValueLabel.Text = FormatHelper.FormatPercent(TheRMS.V3THD.Avg / 10.0f, TheHeader.precision);

            _1THDIValueLabel.Text = FormatHelper.FormatPercent(TheRMS.I1THD.Avg / 10.0f, TheHeader.precision);
            _2THDIValueLabel.Text = FormatHelper.FormatPercent(TheRMS.I2THD.Avg / 10.0f, TheHeader.precision);
            _3THDIValueLabel.Text = FormatHelper.FormatPercent(TheRMS.I3THD.Avg / 10.0f, TheHeader.precision);

            _1kWValueLabel.Text = FormatHelper.FormatKW(TheRMS.kW1 / 1000.0f * VloltAmpMultiplier, TheHeader.precision);
            _2kWValueLabel.Text = FormatHelper.FormatKW(TheRMS.kW2 / 1000.0f * VloltAmpMultiplier, TheHeader.precision);
            _3kWValueLabel.Text = FormatHelper.FormatKW(TheRMS.kW3 / 1000.0f * VloltAmpMultiplier, TheHeader.precision);

            TkWValueLabel.Text = FormatHelper.FormatKW(kW, TheHeader.precision);

            _1kVAValueLabel.Text = FormatHelper.FormatKVa(_1kVA, TheHeader.precision);
            _2kVAValueLabel.Text = FormatHelper.FormatKVa(_2kVA, TheHeader.precision);
            _3kVAValueLabel.Text = FormatHelper.FormatKVa(_3kVA, TheHeader.precision);

            TkVAValueLabel.Text = FormatHelper.FormatKVa(TotalVA, TheHeader.precision);

            _1kVARValueLabel.Text = FormatHelper.FormatKVar(TheRMS.kVAR1 / 1000.0f * VloltAmpMultiplier, TheHeader.precision);
            _2kVARValueLabel.Text = FormatHelper.FormatKVar(TheRMS.kVAR2 / 1000.0f * VloltAmpMultiplier, TheHeader.precision);
            _3kVARValueLabel.Text = FormatHelper.FormatKVar(TheRMS.kVAR3 / 1000.0f * VloltAmpMultiplier, TheHeader.precision);

            TkVARValueLabel.Text = FormatHelper.FormatKVar(kVAR, TheHeader.precision);

            // The sign from PFWithLDLG is flipped for display. A raw 950 gives -0.95, so 0.95 is
            // passed to the formatter.
            _1PFValueLabel.Text = FormatHelper.FormatPowerFactor(-_1PF);
            _2PFValueLabel.Text = FormatHelper.FormatPowerFactor(-_2PF);
            _3PFValueLabel.Text = FormatHelper.FormatPowerFactor(-_3PF);

            TPFValueLabel.Text = FormatHelper.FormatPowerFactor(-TotalPF);

            // PeriodCount is scaled by 0.5e-6 to get a period in seconds. For example, 40000 gives
            // 0.02 s, which displays as 50 Hz.
            FrequencyValueLabel.Text = FormatHelper.FormatHz(1.0f / (TheRMS.PeriodCount.Avg * 0.5e-06f), TheHeader.precision);
        }

        public Bitmap TakeSnapshot()
        {
            Color TheMainPanelColor = MainTableLayoutPanel.BackColor;
            // The heading labels share VoltageLabel's fore colour. Only labels of that colour are
            // switched to black, so they stay visible on white. The coloured value labels keep
            // their colours.
            Color TheMeasurementLabelColor = VoltageLabel.ForeColor;

            List<Control> ReverseTheMeasurementLabelList = new List<Control>();

            Bitmap TheTrendDisplayBitmap = new Bitmap(MainTableLayoutPanel.Width, MainTableLayoutPanel.Height);

            MainTableLayoutPanel.BackColor = Color.White;

            foreach (Control TheControl in MainTableLayoutPanel.Controls)
                if (TheControl is Label && TheControl.ForeColor == TheMeasurementLabelColor)
                {
                    TheControl.ForeColor = Color.Black;
                    ReverseTheMeasurementLabelList.Add(TheControl);
                }

            // Only the table is captured. The bitmap matches its size, not the whole control.
            MainTableLayoutPanel.DrawToBitmap(TheTrendDisplayBitmap, MainTableLayoutPanel.ClientRectangle);

            // The colours are restored after drawing, and only on the labels recorded above, so
            // the on-screen view is unchanged.
            MainTableLayoutPanel.BackColor = TheMainPanelColor;

            foreach (Control TheControl in ReverseTheMeasurementLabelList)
                TheControl.ForeColor = TheMeasurementLabelColor;

            return TheTrendDisplayBitmap;
        }

        #endregion

        #region [ static ]

        /// <summary>
        /// A raw 1000 maps to 1.0. Values above 1000 are mirrored to a positive PF below 1 (1050
        /// gives 0.95). Values below 1000 become negative (950 gives -0.95).
        /// </summary>
        private static float PFWithLDLG(short TheRawPF)
        {
            float ThePF = 1.0f;

            if (TheRawPF > 1000)
                ThePF = 2 - TheRawPF / 1000.0f;

            if (TheRawPF < 1000)
                ThePF = -(TheRawPF / 1000.0f);

            return ThePF;
        }

        /// <summary>
        /// Each channel is split into watts (VA × |pf|) and signed vars (VA × sin(acos|pf|) ×
        /// sign(pf)). The result is |Σwatts / ΣVA| with the sign of Σvars. For example, pf 0.8,
        /// -0.8 and 1 at 10 VA each give 26/30 ≈ 0.867, positive. TheVAs must be at least as long
        /// as ThePFs. If every VA is zero, the result is 0/0, a NaN.
        /// </summary>
        private static float PFTWithLDLG(float[] ThePFs, float[] TheVAs)
        {
            var len = ThePFs.Length;

            float pf, pfm;
            float[] watts = new float[len];
            float[] vars = new float[len];
            float[] VAs = new float[len];

            for (int i = 0; i < watts.Length; i++)
            {
                pf = ThePFs[i];
                pfm = Math.Abs(pf);
                watts[i] = (float)(TheVAs[i] * pfm);
                vars[i] = (float)(TheVAs[i] * Math.Sin(Math.Acos(pfm)) * Math.Sign(pf));
                VAs[i] = TheVAs[i];
            }

            // When the reactive parts cancel exactly the sign is taken as positive, matching the
            // 1.0 given for a raw 1000.
            return Math.Abs(watts.Sum() / VAs.Sum()) * (vars.Sum() < 0 ? -1 : 1);
        }

        #endregion

        #region [ Events ]

        private void MainTableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
            // For example, a height of 400 against an original 200 gives 2, so each font becomes
            // twice OriginalFontSize. The font is always rebuilt from the original size, so
            // repeated resizes don't compound.
            float ScaleFactor = (float)MainTableLayoutPanel.Height / (float)OriginalTableHeight;
            Font font;

            foreach (Control TheControl in MainTableLayoutPanel.Controls)
                if (ScaleFactor > 0)
                {
                    font = TheControl.Font;
                    TheControl.Font = new Font(font.FontFamily, OriginalFontSize * ScaleFactor, font.Style);
                }
        }
        #endregion
    }
}
