/*
 * Lets a user calibrate a device with four voltage and four current channels from a dialog.
 * SetHeadersInfo loads a HeadersInfoTSQ header and fills the labels, reference values and stored
 * gains and offsets. SetReadValues and SetWave then feed in live AC, DC, frequency and phase
 * readings. For each ticked channel the form proposes a new gain in gain mode, or a new DC offset
 * in offset mode, from the reference value against the shown reading, and colours any box that
 * differs from the header. Calibrate copies the proposed values into the header and raises
 * UpdateNow, and GetHeadData serialises header blocks; the computing handlers all read
 * m_HeadersInfo, so SetHeadersInfo must run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Helpers;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Data.Info;
using System.Runtime.CompilerServices;


namespace PowerView2
{
    /// <summary>
    /// Each channel row pairs a tick box, a reference value box, AC and DC reading labels, and gain
    /// and offset boxes. The shared helper handlers below receive one row's controls as arguments,
    /// so every row is processed by the same code.
    /// </summary>
    public class PQProCalForm : Form
    { 
        /// <summary>
        /// White marks a box whose value equals the stored header value. Light coral marks one that
        /// differs or was edited, and it is set both by the shared TextChanged handler and by the
        /// channel handlers.
        /// </summary>
        static readonly Color OriginalColour = Color.White;
        static readonly Color ModifiedColour = Color.LightCoral;
        /// <summary>
        /// Reference voltage used in gain mode when the channel full scale is 240 V or more; a
        /// lower full scale is used as the reference itself.
        /// </summary>
        private const double DefaultVoltageACCalibrationValue = 240;       // 240
        private const double DefaultVoltageDCCalibrationValue = 0;
        private const double DefaultCurrentDCCalibrationValue = 0;
        /// <summary>
        /// Two decimals for voltage references; SetWave also uses this format for the displayed
        /// phase angles.
        /// </summary>
        private const string VoltageCalibrationFormat = "0.00";
        private const string CurrentCalibrationFormat = "0.0000";
        /// <summary>
        /// Header being calibrated, assigned only by SetHeadersInfo and null until then. Calibrate
        /// writes its values back into this same object.
        /// </summary>
        private HeadersInfoTSQ m_HeadersInfo;
        /// <summary>
        /// Phase of each of the 256 sample points within one cycle, filled once in the constructor
        /// and read by SetWave.
        /// </summary>
        private double[] sinThis;
        /// <summary>
        /// Phase of channel 0 in the current batch; SetWave subtracts it from later channels so
        /// that their angles are relative to channel 0.
        /// </summary>
        private float funAngle;
        /// <summary>
        /// Whole-volt full scale for voltage channels 1 to 3, used for the scale label and as the
        /// offset divisor; v4Scale serves channel 4 in the same way.
        /// </summary>
        private int vScale;
        private int v4Scale;

        private System.ComponentModel.IContainer components;
        private Label serialLabel;
        private CheckBox v1;
        private CheckBox v2;
        private CheckBox v3;
        private CheckBox v4;
        private CheckBox i1;
        private CheckBox i2;
        private CheckBox i3;
        private CheckBox i4;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label vScaleLabel;
        private Label v4ScaleLabel;
        private Label ctLabel;
        private Label ct4Label;
        private Label freq;
        private Label revision;
        private Label date;
        private Label label5;
        /// <summary>
        /// Reference values the user types; they are compared with the live readings to work out
        /// new gains and offsets.
        /// </summary>
        private NumberTextBox v1Cal;
        private NumberTextBox v2Cal;
        private NumberTextBox v3Cal;
        private NumberTextBox v4Cal;
        private NumberTextBox i1Cal;
        private NumberTextBox i2Cal;
        private NumberTextBox i3Cal;
        private NumberTextBox i4Cal;
        private NumberTextBox freqCal;
        private Label i1Angle;
        private Label i2Angle;
        private Label i3Angle;
        private Label label6;
        /// <summary>
        /// Proposed gains in the header's integer units; Calibrate reads these boxes.
        /// </summary>
        private NumberTextBox v1Gain;
        private NumberTextBox v2Gain;
        private NumberTextBox v3Gain;
        private NumberTextBox v4Gain;
        private NumberTextBox i1Gain;
        private NumberTextBox i2Gain;
        private NumberTextBox i3Gain;
        private NumberTextBox i4Gain;
        private NumberTextBox freqGain;
        private NumberTextBox iAngleGain;
        private Label label7;
        /// <summary>
        /// Proposed DC offsets; Calibrate writes them to the header.
        /// </summary>
        private NumberTextBox v1Off;
        private NumberTextBox v2Off;
        private NumberTextBox v3Off;
        private NumberTextBox v4Off;
        private NumberTextBox i1Off;
        private NumberTextBox i2Off;
        private NumberTextBox i3Off;
        private NumberTextBox i4Off;
        private Label label8;
        /// <summary>
        /// AC readings held as text. The gain calculation parses this text back, so it works from
        /// the rounded value on screen, not the raw reading.
        /// </summary>
        private Label v1Read;
        private Label v2Read;
        private Label v3Read;
        private Label v4Read;
        private Label i1Read;
        private Label i2Read;
        private Label i3Read;
        private Label i4Read;
        private Label freqRead;
        private Label i1AngleRead;
        private Label i2AngleRead;
        private Label i3AngleRead;
        private Button calButton;
        private Button cancelButton;
        private RadioButton gainRadio;
        private RadioButton offsetRadio;
        /// <summary>
        /// DC readings, parsed back from their text in the same way for the offset calculation.
        /// </summary>
        private Label v1DC;
        private Label v2DC;
        private Label v3DC;
        private Label v4DC;
        private Label i1DC;
        private Label i2DC;
        private Label i3DC;
        private Label i4DC;
        private Label label9;
        private Button clearButton;

        /// <summary>
        /// Raised at the end of Calibrate, with the form as sender, after the header has been
        /// updated.
        /// </summary>
        public event EventHandler UpdateNow;
        /// <summary>
        /// Builds the controls, fills the phase table, configures the number boxes and hooks the
        /// modified-colour handler. The reference boxes are not hooked, so editing a reference
        /// value does not change its colour.
        /// </summary>
        public PQProCalForm()
        {
            InitializeComponent();

            // The sample table holds phase angles for one cycle split into 256 points, starting
            // one step past zero, so SetWave must receive at least 256 samples per call.
            int numSamples = 256;
            double oneCycle = 2 * Math.PI;

            sinThis = new double[numSamples];
            for (int i = 0; i < numSamples; i++)
            {
                // Example: i = 0 gives 2π/256 and i = 255 gives exactly 2π, so the table ends on a
                // full turn rather than starting at zero.
                sinThis[i] = oneCycle * (i + 1) / numSamples;
            }

            // gainTextboxes
            v1Gain.SetSettings(false, true);
            v2Gain.SetSettings(false, true);
            v3Gain.SetSettings(false, true);
            v4Gain.SetSettings(false, true);
            i1Gain.SetSettings(false, true);
            i2Gain.SetSettings(false, true);
            i3Gain.SetSettings(false, true);
            i4Gain.SetSettings(false, true);
            freqGain.SetSettings(false, true);

            // calTextboxes
            v1Cal.SetSettings(true, true);
            v2Cal.SetSettings(true, true);
            v3Cal.SetSettings(true, true);
            v4Cal.SetSettings(true, true);
            i1Cal.SetSettings(true, true);
            i2Cal.SetSettings(true, true);
            i3Cal.SetSettings(true, true);
            i4Cal.SetSettings(true, true);
            freqCal.SetSettings(true, true);

            // offsetTextboxes
            v1Off.SetSettings(false, true);
            v2Off.SetSettings(false, true);
            v3Off.SetSettings(false, true);
            v4Off.SetSettings(false, true);
            i1Off.SetSettings(false, true);
            i2Off.SetSettings(false, true);
            i3Off.SetSettings(false, true);
            i4Off.SetSettings(false, true);
            // The angle box is configured together with the offset boxes; like freqGain, it is
            // hidden in the layout.
            iAngleGain.SetSettings(false, true);
           
            // Assigning Text in code fires this handler too. Any code that loads a value must
            // therefore set BackColor after setting Text, as SetHeadersInfo and the channel
            // handlers do.
            v1Gain.TextChanged += v1Gain_TextChanged;
            v2Gain.TextChanged += v1Gain_TextChanged;
            v3Gain.TextChanged += v1Gain_TextChanged;
            v4Gain.TextChanged += v1Gain_TextChanged;
            v1Off.TextChanged += v1Gain_TextChanged;
            v2Off.TextChanged += v1Gain_TextChanged;
            v3Off.TextChanged += v1Gain_TextChanged;
            v4Off.TextChanged += v1Gain_TextChanged;
            i1Gain.TextChanged += v1Gain_TextChanged;
            i2Gain.TextChanged += v1Gain_TextChanged;
            i3Gain.TextChanged += v1Gain_TextChanged;
            i4Gain.TextChanged += v1Gain_TextChanged;
            i1Off.TextChanged += v1Gain_TextChanged;
            i2Off.TextChanged += v1Gain_TextChanged;
            i3Off.TextChanged += v1Gain_TextChanged;
            i4Off.TextChanged += v1Gain_TextChanged;
            freqGain.TextChanged += v1Gain_TextChanged;
            iAngleGain.TextChanged += v1Gain_TextChanged;
            this.Text = "PQPro Calibration Software";
        }

        /// <summary>
        /// One handler is shared by every gain and offset box; any edit, including a value set by
        /// code, marks the box as modified.
        /// </summary>
        private void v1Gain_TextChanged(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = ModifiedColour;
        }

        /// <summary>
        /// Measures one channel's phase from 256 samples of one cycle by correlating them with sine
        /// and cosine. Only channels 4, 5 and 6 are displayed, as the I1, I2 and I3 angles. Channel
        /// 0 only sets the reference, and any other channel number is computed and discarded.
        /// </summary>
        public void SetWave(float[] wave, int ch)
        {
            // Channel 0 must come first in each batch: its angle is measured against zero and then
            // becomes the reference for the channels that follow.
            if (ch == 0)
            {
                funAngle = 0.0f;
            }

            double A = 0;
            double B = 0;
            for (int i = 0; i < 256; i++)
            {
                double sin = Math.Sin(sinThis[i]);
                double cos = Math.Cos(sinThis[i]);
                // Example: a pure sine wave of peak 1 gives A = 128 and B ≈ 0 before scaling,
                // because the squared sines over a whole cycle sum to half the sample count.
                A += wave[i] * sin;     // +VE
                B += wave[i] * cos;     // -VE
            }

            // Dividing by half the sample count turns each correlation sum into the peak amplitude
            // of that component.
            A /= 128; //256 / 2
            B /= 128;

            // The phase comes from the sine and cosine sums; the arctangent only spans half a
            // turn, so AddAngle moves it by 180 degrees when the sine term is negative.
            // Subtracting funAngle makes every angle relative to channel 0.
            float angle = AddAngle(A, B, MathHelper.Arctan(B / A)) - funAngle;
            // now normalise angle
            if (angle <= -180) angle += 360;
            else if (angle > 180) angle -= 360;
            // Example: a relative angle of 190 becomes -170, and -180 becomes 180, so results lie
            // in (-180, 180]. Channel 0 subtracts zero because funAngle was just cleared, so its
            // stored reference is its own normalised angle.
            if (ch == 0)
            {
                funAngle = angle;
            }
            else if (ch == 4)
            {
                // If channel 0 has not been sent in this batch, the angle is measured against
                // whatever reference was stored last, or zero at start-up.
                i1AngleRead.Text = angle.ToString(VoltageCalibrationFormat);
            }
            else if (ch == 5)
            {
                i2AngleRead.Text = angle.ToString(VoltageCalibrationFormat);
            }
            else if (ch == 6)
            {
                i3AngleRead.Text = angle.ToString(VoltageCalibrationFormat);
            }
        }

        /// <summary>
        /// Turns the half-turn arctangent of B / A into a full-circle angle. Example: samples of
        /// minus a sine give A = -1 and B = 0, an arctangent of 0 and a result of 180.
        /// </summary>
        private float AddAngle(double A, double B, float angle)
        {
            // With no signal both sums are zero and B / A is not a number, so the angle is forced
            // to zero.
            if (A == 0 && B == 0) return 0;
            // Only the sign of A decides the half-turn. When A is zero and B is not, B / A is
            // infinite and the angle comes straight from Arctan.
            if (A < 0) return angle + 180;
            return angle;
        }

        /// <summary>
        /// Fills the reference boxes with default targets for the current mode. In gain mode
        /// voltages get a full-scale-based or 240 V reference and currents a rating-based one. In
        /// offset mode every reference is zero, so offsets are worked out to bring the DC reading
        /// to zero.
        /// </summary>
        private void SetCalibrationText()
        {
            // The header scale divided by 2.5 gives the voltage full scale shown to the user. Gain
            // mode uses it as the reference voltage when it is below 240 V; otherwise 240 V is the
            // default.
            float originalVoltageACCalibrationValue = m_HeadersInfo.vDecScale / 2.5f;
            float originalV4ACCalibrationValue = m_HeadersInfo.v4DecScale / 2.5f;
            if (gainRadio.Checked)
            {
                // Example: vDecScale 600 gives 240, so the reference is 240.00. vDecScale 300
                // gives 120, written with default float formatting as 120 rather than 120.00.
                if (originalVoltageACCalibrationValue >= 240)
                {
                    v1Cal.Text = DefaultVoltageACCalibrationValue.ToString(VoltageCalibrationFormat);
                    v2Cal.Text = DefaultVoltageACCalibrationValue.ToString(VoltageCalibrationFormat);
                    v3Cal.Text = DefaultVoltageACCalibrationValue.ToString(VoltageCalibrationFormat);
                }
                else
                {
                    v1Cal.Text = originalVoltageACCalibrationValue.ToString();
                    v2Cal.Text = originalVoltageACCalibrationValue.ToString();
                    v3Cal.Text = originalVoltageACCalibrationValue.ToString();
                }
                if (originalV4ACCalibrationValue >= 240)
                {
                    v4Cal.Text = DefaultVoltageACCalibrationValue.ToString(VoltageCalibrationFormat);
                }
                else
                {
                    v4Cal.Text = originalV4ACCalibrationValue.ToString();
                }
            }
            else
            {
                v1Cal.Text = DefaultVoltageDCCalibrationValue.ToString(VoltageCalibrationFormat);
                v2Cal.Text = DefaultVoltageDCCalibrationValue.ToString(VoltageCalibrationFormat);
                v3Cal.Text = DefaultVoltageDCCalibrationValue.ToString(VoltageCalibrationFormat);
                v4Cal.Text = DefaultVoltageDCCalibrationValue.ToString(VoltageCalibrationFormat);
            }

            if (gainRadio.Checked)
            {
                // Flex sensors rated 6000 A use a reference of rating / 2.5, 10 A sensors use
                // rating / 5 and every other rating uses rating / 2. The last two use integer
                // division, so odd ratings lose the half.
                if (string.Equals(m_HeadersInfo.GetCTTypeString(), "Flex", StringComparison.OrdinalIgnoreCase) && m_HeadersInfo.GetCTRating() == 6000)
                {
                    // Example: a 6000 A Flex sensor gets 2400.0000, a 10 A sensor gets 2.0000 and
                    // a 1000 A sensor gets 500.0000.
                    i1Cal.Text = ((double)m_HeadersInfo.GetCTRating() / 2.5).ToString(CurrentCalibrationFormat);
                    i2Cal.Text = ((double)m_HeadersInfo.GetCTRating() / 2.5).ToString(CurrentCalibrationFormat);
                    i3Cal.Text = ((double)m_HeadersInfo.GetCTRating() / 2.5).ToString(CurrentCalibrationFormat);
                }
                else
                {
                    if (m_HeadersInfo.GetCTRating() == 10)
                    {
                        i1Cal.Text = (m_HeadersInfo.GetCTRating() / 5).ToString(CurrentCalibrationFormat);
                        i2Cal.Text = (m_HeadersInfo.GetCTRating() / 5).ToString(CurrentCalibrationFormat);
                        i3Cal.Text = (m_HeadersInfo.GetCTRating() / 5).ToString(CurrentCalibrationFormat);
                    }
                    else
                    {
                        i1Cal.Text = (m_HeadersInfo.GetCTRating() / 2).ToString(CurrentCalibrationFormat);
                        i2Cal.Text = (m_HeadersInfo.GetCTRating() / 2).ToString(CurrentCalibrationFormat);
                        i3Cal.Text = (m_HeadersInfo.GetCTRating() / 2).ToString(CurrentCalibrationFormat);
                    }
                }
                // Channel 4 follows the same rules, using its own CT type and rating.
                if (string.Equals(m_HeadersInfo.GetCT4TypeString(), "Flex", StringComparison.OrdinalIgnoreCase) && m_HeadersInfo.GetCT4Rating() == 6000)
                {
                    i4Cal.Text = ((double)m_HeadersInfo.GetCT4Rating() / 2.5).ToString(CurrentCalibrationFormat);
                }
                else
                {
                    if (m_HeadersInfo.GetCT4Rating() == 10)
                    {
                        i4Cal.Text = (m_HeadersInfo.GetCT4Rating() / 5).ToString(CurrentCalibrationFormat);
                    }
                    else
                    {
                        i4Cal.Text = (m_HeadersInfo.GetCT4Rating() / 2).ToString(CurrentCalibrationFormat);
                    }
                }
            }
            else
            {
                i1Cal.Text = DefaultCurrentDCCalibrationValue.ToString(CurrentCalibrationFormat);
                i2Cal.Text = DefaultCurrentDCCalibrationValue.ToString(CurrentCalibrationFormat);
                i3Cal.Text = DefaultCurrentDCCalibrationValue.ToString(CurrentCalibrationFormat);
                i4Cal.Text = DefaultCurrentDCCalibrationValue.ToString(CurrentCalibrationFormat);
            }
        }

        /// <summary>
        /// Loads a header into the form and resets every box to its stored value. Clear uses it as
        /// its reset path, so it must leave no proposed value behind.
        /// </summary>
        public void SetHeadersInfo(HeadersInfoTSQ headersInfo)
        {
            m_HeadersInfo = headersInfo;

            // The scale is cut to a whole number of volts before use in the label and in the
            // offset formula.
            vScale = (int)(m_HeadersInfo.vDecScale / 2.5f);
            // Example: vDecScale 601 gives 240.4, which is truncated to 240 and shown as 240.0 V.
            v4Scale = (int)(m_HeadersInfo.v4DecScale / 2.5f);
            vScaleLabel.Text = vScale.ToString("0.0") + " V";
            v4ScaleLabel.Text = v4Scale.ToString("0.0") + " V";
            serialLabel.Text = "Serial #: " + m_HeadersInfo.SerialNumber;
            revision.Text = "Firmware Revision: " + m_HeadersInfo.FirmwareVersion;
            // The label shows the rating and then the type; for example, a rating of 10 and type
            // Clamp give 10A Clamp.
            ctLabel.Text = m_HeadersInfo.GetCTRating() + "A " + m_HeadersInfo.GetCTTypeString();
            ct4Label.Text = m_HeadersInfo.GetCT4Rating() + "A " + m_HeadersInfo.GetCT4TypeString();
            SetCalibrationText();
            // These angle labels are hidden in the layout; the live angles appear in the I1 to I3
            // angle reading labels that SetWave fills.
            i1Angle.Text = "0.0";
            i2Angle.Text = "0.0";
            i3Angle.Text = "0.0";
            
            freq.Text = m_HeadersInfo.GetFrequency() + " Hz";
            // freqCal is hidden, but SetReadValues adds its value to the frequency bin value on
            // every reading.
            freqCal.Text = m_HeadersInfo.GetFrequencyCal().ToString();

            // Setting each Text fires the shared TextChanged handler and colours the box. The
            // channel-handler calls at the end of this method put those colours back.
            v1Gain.Text = m_HeadersInfo.GetVoltageGain(PQProFramework.Data.Info.Channel.Ch1).ToString();
            v2Gain.Text = m_HeadersInfo.GetVoltageGain(PQProFramework.Data.Info.Channel.Ch2).ToString();
            v3Gain.Text = m_HeadersInfo.GetVoltageGain(PQProFramework.Data.Info.Channel.Ch3).ToString();
            v4Gain.Text = m_HeadersInfo.GetVoltageGain(PQProFramework.Data.Info.Channel.Ch4).ToString();

            i1Gain.Text = m_HeadersInfo.GetCTGain(PQProFramework.Data.Info.Channel.Ch1).ToString();
            i2Gain.Text = m_HeadersInfo.GetCTGain(PQProFramework.Data.Info.Channel.Ch2).ToString();
            i3Gain.Text = m_HeadersInfo.GetCTGain(PQProFramework.Data.Info.Channel.Ch3).ToString();
            i4Gain.Text = m_HeadersInfo.GetCTGain(PQProFramework.Data.Info.Channel.Ch4).ToString();

            // No channel handler covers the angle box or freqGain, so their colours are reset here
            // directly. The angle colour is set after its Text so that the TextChanged colouring
            // is overridden.
            iAngleGain.Text = m_HeadersInfo.GetCTCoarseShift().ToString();
            iAngleGain.BackColor = OriginalColour;

            freqGain.BackColor = OriginalColour;

            v1Off.Text = m_HeadersInfo.GetVoltageDCOffset(PQProFramework.Data.Info.Channel.Ch1).ToString();
            v2Off.Text = m_HeadersInfo.GetVoltageDCOffset(PQProFramework.Data.Info.Channel.Ch2).ToString();
            v3Off.Text = m_HeadersInfo.GetVoltageDCOffset(PQProFramework.Data.Info.Channel.Ch3).ToString();
            v4Off.Text = m_HeadersInfo.GetVoltageDCOffset(PQProFramework.Data.Info.Channel.Ch4).ToString();

            i1Off.Text = m_HeadersInfo.GetCTOffset(PQProFramework.Data.Info.Channel.Ch1).ToString();
            i2Off.Text = m_HeadersInfo.GetCTOffset(PQProFramework.Data.Info.Channel.Ch2).ToString();
            i3Off.Text = m_HeadersInfo.GetCTOffset(PQProFramework.Data.Info.Channel.Ch3).ToString();
            i4Off.Text = m_HeadersInfo.GetCTOffset(PQProFramework.Data.Info.Channel.Ch4).ToString();

            // Unticking fires CheckedChanged only for boxes that were ticked. Those calls use the
            // box as sender and run with Check.Checked false, which writes the stored value back.
            v1.Checked = false;
            v2.Checked = false;
            v3.Checked = false;
            v4.Checked = false;
            i1.Checked = false;
            i2.Checked = false;
            i3.Checked = false;
            i4.Checked = false;

            // Calls each handler with the cancel button and then the calibrate button as sender so
            // that both the gain and offset columns show stored values in the original colour.
            v1_CheckedChanged(cancelButton, EventArgs.Empty);
            v2_CheckedChanged(cancelButton, EventArgs.Empty);
            v3_CheckedChanged(cancelButton, EventArgs.Empty);
            v4_CheckedChanged(cancelButton, EventArgs.Empty);
            i1_CheckedChanged(cancelButton, EventArgs.Empty);
            i2_CheckedChanged(cancelButton, EventArgs.Empty);
            i3_CheckedChanged(cancelButton, EventArgs.Empty);
            i4_CheckedChanged(cancelButton, EventArgs.Empty);

            v1_CheckedChanged(calButton, EventArgs.Empty);
            v2_CheckedChanged(calButton, EventArgs.Empty);
            v3_CheckedChanged(calButton, EventArgs.Empty);
            v4_CheckedChanged(calButton, EventArgs.Empty);
            i1_CheckedChanged(calButton, EventArgs.Empty);
            i2_CheckedChanged(calButton, EventArgs.Empty);
            i3_CheckedChanged(calButton, EventArgs.Empty);
            i4_CheckedChanged(calButton, EventArgs.Empty); 
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel and makes it the form's
            // cancel button, so pressing Escape clicks it as well.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Copies the 16 gain and offset boxes into the header and notifies listeners. The
        /// reference, angle and frequency boxes are not written. The form stays open, and box
        /// colours are not updated here.
        /// </summary>
        private void calButton_Click(object sender, EventArgs e)
        {
            // Values are cast to short, so entries outside -32768..32767 wrap around instead of
            // failing.
            m_HeadersInfo.SetVoltageGain(PQProFramework.Data.Info.Channel.Ch1, (short)v1Gain.getInt());
            m_HeadersInfo.SetVoltageGain(PQProFramework.Data.Info.Channel.Ch2, (short)v2Gain.getInt());
            m_HeadersInfo.SetVoltageGain(PQProFramework.Data.Info.Channel.Ch3, (short)v3Gain.getInt());
            m_HeadersInfo.SetVoltageGain(PQProFramework.Data.Info.Channel.Ch4, (short)v4Gain.getInt());
            m_HeadersInfo.SetVoltageDCOffset(PQProFramework.Data.Info.Channel.Ch1, (short)v1Off.getInt());
            m_HeadersInfo.SetVoltageDCOffset(PQProFramework.Data.Info.Channel.Ch2, (short)v2Off.getInt());
            m_HeadersInfo.SetVoltageDCOffset(PQProFramework.Data.Info.Channel.Ch3, (short)v3Off.getInt());
            m_HeadersInfo.SetVoltageDCOffset(PQProFramework.Data.Info.Channel.Ch4, (short)v4Off.getInt());

            m_HeadersInfo.SetCTGain(PQProFramework.Data.Info.Channel.Ch1, (short)i1Gain.getInt());
            m_HeadersInfo.SetCTGain(PQProFramework.Data.Info.Channel.Ch2, (short)i2Gain.getInt());
            m_HeadersInfo.SetCTGain(PQProFramework.Data.Info.Channel.Ch3, (short)i3Gain.getInt());
            m_HeadersInfo.SetCTGain(PQProFramework.Data.Info.Channel.Ch4, (short)i4Gain.getInt());
            m_HeadersInfo.SetCTOffset(PQProFramework.Data.Info.Channel.Ch1, (short)i1Off.getInt());
            m_HeadersInfo.SetCTOffset(PQProFramework.Data.Info.Channel.Ch2, (short)i2Off.getInt());
            m_HeadersInfo.SetCTOffset(PQProFramework.Data.Info.Channel.Ch3, (short)i3Off.getInt());
            m_HeadersInfo.SetCTOffset(PQProFramework.Data.Info.Channel.Ch4, (short)i4Off.getInt());
            // Listeners push the changed header to the device; this throws if nobody has
            // subscribed.
            UpdateNow(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows one set of live readings. precV formats voltages 1 to 3 and precV4 voltage 4,
        /// precI and precI4 do the same for currents, and precF formats the frequency. Frequency
        /// example: fDec 2, fBin 1500, correction 0 and periodCount 50 give 60.
        /// </summary>
        public void SetReadValues(float V1, float V2, float V3, float V4, float V1DC, float V2DC, float V3DC, float V4DC, float I1, float I2, float I3, float I4, float I1DC, float I2DC, float I3DC, float I4DC, float fDec, float fBin, float periodCount, string precV, string precV4, string precI, string precI4, string precF)
        {

            v1Read.Text = V1.ToString(precV);
            v2Read.Text = V2.ToString(precV);
            v3Read.Text = V3.ToString(precV);
            v4Read.Text = V4.ToString(precV4);
            i1Read.Text = I1.ToString(precI);
            i2Read.Text = I2.ToString(precI);
            i3Read.Text = I3.ToString(precI);
            i4Read.Text = I4.ToString(precI4);

            i1DC.Text = I1DC.ToString(precI);
            i2DC.Text = I2DC.ToString(precI);
            i3DC.Text = I3DC.ToString(precI);
            i4DC.Text = I4DC.ToString(precI4);

            v1DC.Text = V1DC.ToString(precV);
            v2DC.Text = V2DC.ToString(precV);
            v3DC.Text = V3DC.ToString(precV);
            v4DC.Text = V4DC.ToString(precV4);

            // The shown frequency is fDec times the bin value plus the frequency correction,
            // divided by the period count; a period count of zero yields infinity or NaN.
            freqRead.Text = ((float)fDec * (fBin + freqCal.getInt()) / periodCount).ToString(precF);

            // Checked channels are worked out again on every new reading, so the proposed gain or
            // offset follows the live values until Calibrate is pressed.
            if (v1.Checked) v1_CheckedChanged(v1, EventArgs.Empty);
            // Here the sender is the tick box itself, so the radio buttons decide between gain and
            // offset, unlike the reset calls in SetHeadersInfo.
            if (v2.Checked) v2_CheckedChanged(v2, EventArgs.Empty);
            if (v3.Checked) v3_CheckedChanged(v3, EventArgs.Empty);
            if (v4.Checked) v4_CheckedChanged(v4, EventArgs.Empty);
            if (i1.Checked) i1_CheckedChanged(i1, EventArgs.Empty);
            if (i2.Checked) i2_CheckedChanged(i2, EventArgs.Empty);
            if (i3.Checked) i3_CheckedChanged(i3, EventArgs.Empty);
            if (i4.Checked) i4_CheckedChanged(i4, EventArgs.Empty);
        }

        /// <summary>
        /// Only the H3 and H4 header blocks are serialised, in that order, through the endian
        /// converter.
        /// </summary>
        public byte[] GetHeadData()
        {
            // Reads m_HeadersInfo, so SetHeadersInfo must have run first; the byte layout is
            // whatever EndianConverter.StructToBytes produces for each block.
            var bytes = new List<byte>();
            bytes.AddRange(EndianConverter.StructToBytes(m_HeadersInfo.HeaderStruct.H3));
            bytes.AddRange(EndianConverter.StructToBytes(m_HeadersInfo.HeaderStruct.H4));
            return bytes.ToArray();
        }
        
        /// <summary>
        /// Fires both when gainRadio is ticked and when it is unticked, so switching either radio
        /// runs it once; offsetRadio has no handler of its own. Proposed gains and offsets are not
        /// recomputed here; the next reading does that for ticked channels.
        /// </summary>
        private void gainRadio_CheckedChanged(object sender, EventArgs e)
        {
            SetCalibrationText();
            // Changing mode also resets the frequency correction field to the stored correction.
            freqCal.Text = m_HeadersInfo.GetFrequencyCal().ToString();
        }

        /// <summary>
        /// Recomputes one voltage row's proposed gain or offset. With a tick box as sender, gain
        /// mode takes the gain path and offset mode the offset path. An unticked row gets its
        /// stored value back, and the colour then shows whether the box matches the header.
        /// </summary>
        private void HandleVoltageChannelCheckedChanged(object Sender, PQProFramework.Data.Info.Channel VoltageChannel, CheckBox Check, NumberTextBox Calibrator, Label ACReading, Label DCReading, NumberTextBox Gain, NumberTextBox Offset, int Scale)
        {
            // The cancel button as sender recomputes gains from stored values, and the calibrate
            // button as sender recomputes offsets, whatever the radio button shows. SetHeadersInfo
            // calls each handler once with each sender so that both columns are reset.
            if (gainRadio.Checked || Sender==cancelButton)
            {
                if (Sender != calButton)
                {
                    int oldGain = m_HeadersInfo.GetVoltageGain(VoltageChannel);
                    int newGain = oldGain;
                    if (Check.Checked)
                    {
                        newGain = CalculateNewGain(oldGain, Calibrator.getDouble(), Convert.ToDouble(ACReading.Text));
                    }
                    Gain.Text = newGain.ToString();
                    // The colour marks whether the proposed value differs from what is stored in
                    // the header.
                    Gain.BackColor = (newGain == oldGain) ? OriginalColour : ModifiedColour;
                    return;
                }
            }

            int oldOffset = m_HeadersInfo.GetVoltageDCOffset(VoltageChannel);
            int newOffset = oldOffset;
            if (Check.Checked)
            {
                // Offsets are worked out from the DC reading against the reference value, scaled
                // by the channel's full-scale value.
                newOffset = CalculateNewOffset(oldOffset, Calibrator.getDouble(), Convert.ToDouble(DCReading.Text), Scale);
            }
            Offset.Text = newOffset.ToString();
            Offset.BackColor = (newOffset == oldOffset) ? OriginalColour : ModifiedColour;
        }

        /// <summary>
        /// Uses the same routing and colouring as the voltage handler, but with the CT gain and
        /// offset stored in the header. The CT rating takes the place of the voltage full scale in
        /// the offset step.
        /// </summary>
        private void HandleCurrentChannelCheckedChanged(object Sender, PQProFramework.Data.Info.Channel CurrentChannel, CheckBox Check, NumberTextBox Calibrator, Label ACReading, Label DCReading, NumberTextBox Gain, NumberTextBox Offset, short Rating)
        {
            if (gainRadio.Checked || Sender==cancelButton)
            {
                if (Sender != calButton)
                {
                    int oldGain = m_HeadersInfo.GetCTGain(CurrentChannel);
                    int newGain = oldGain;
                    if (Check.Checked)
                    {
                        newGain = CalculateNewGain(oldGain, Calibrator.getDouble(), Convert.ToDouble(ACReading.Text));
                    }
                    Gain.Text = newGain.ToString();
                    Gain.BackColor = (newGain == oldGain) ? OriginalColour : ModifiedColour;
                    return;
                }
            }

            int oldOffset = m_HeadersInfo.GetCTOffset(CurrentChannel);
            int newOffset = oldOffset;
            if (Check.Checked)
            {
                // Example: rating 10 and a DC reading of 0.1 against a reference of 0 give
                // round(32767 × -0.1 / 17.68) = -185, added to the old offset.
                newOffset = CalculateNewOffset(oldOffset, Calibrator.getDouble(), Convert.ToDouble(DCReading.Text), Rating);
            }
            Offset.Text = newOffset.ToString();
            Offset.BackColor = (newOffset == oldOffset) ? OriginalColour : ModifiedColour;
        }

        private void v1_CheckedChanged(object sender, EventArgs e)
        {
          // Voltage channels 1 to 3 share vScale; channel 4 passes v4Scale.
          HandleVoltageChannelCheckedChanged(sender, PQProFramework.Data.Info.Channel.Ch1, v1, v1Cal, v1Read, v1DC, v1Gain, v1Off, vScale);
        }

        private void v2_CheckedChanged(object sender, EventArgs e)
        {
            HandleVoltageChannelCheckedChanged(sender, PQProFramework.Data.Info.Channel.Ch2, v2, v2Cal, v2Read, v2DC, v2Gain, v2Off, vScale);
        }

        private void v3_CheckedChanged(object sender, EventArgs e)
        {
            HandleVoltageChannelCheckedChanged(sender, PQProFramework.Data.Info.Channel.Ch3, v3, v3Cal, v3Read, v3DC, v3Gain, v3Off, vScale);
        }

        private void v4_CheckedChanged(object sender, EventArgs e)
        {
            HandleVoltageChannelCheckedChanged(sender, PQProFramework.Data.Info.Channel.Ch4, v4, v4Cal, v4Read, v4DC, v4Gain, v4Off, v4Scale);
        }

        private void i1_CheckedChanged(object sender, EventArgs e)
        {
            // Channels 1 to 3 share a single CT rating; channel 4 has its own.
            HandleCurrentChannelCheckedChanged(sender, PQProFramework.Data.Info.Channel.Ch1, i1, i1Cal, i1Read, i1DC, i1Gain, i1Off, m_HeadersInfo.GetCTRating());
        }

        private void i2_CheckedChanged(object sender, EventArgs e)
        {
            HandleCurrentChannelCheckedChanged(sender, PQProFramework.Data.Info.Channel.Ch2, i2, i2Cal, i2Read, i2DC, i2Gain, i2Off, m_HeadersInfo.GetCTRating());
        }

        private void i3_CheckedChanged(object sender, EventArgs e)
        {
            HandleCurrentChannelCheckedChanged(sender, PQProFramework.Data.Info.Channel.Ch3, i3, i3Cal, i3Read, i3DC, i3Gain, i3Off, m_HeadersInfo.GetCTRating());
        }

        private void i4_CheckedChanged(object sender, EventArgs e)
        {
            HandleCurrentChannelCheckedChanged(sender, PQProFramework.Data.Info.Channel.Ch4, i4, i4Cal, i4Read, i4DC, i4Gain, i4Off, m_HeadersInfo.GetCT4Rating());
        }

        /// <summary>
        /// Adds the relative error between reference and reading, in units where 32768 counts is a
        /// ratio of one. A reading above the reference gives a negative step: 240 against 250 gives
        /// round(-0.04 × 32768) = -1311.
        /// </summary>
        private int CalculateNewGain(int OldGain, double NewValue, double OldValue)
        {
            // Gain is a fixed-point ratio where 32768 is one unit: reference 240 against a reading
            // of 230 gives round((240/230 - 1) * 32768) = 1425 added to the old gain. A reading of
            // zero gives no ratio, so the old gain is kept.
            if (OldValue == 0) return OldGain;
            return OldGain + (int)Math.Round(((NewValue / OldValue) - 1) * 32768);
        }

        /// <summary>
        /// The step takes the sign of reference minus reading, so a positive DC error lowers the
        /// offset. Scale is whole volts for voltage rows and the CT rating for current rows.
        /// </summary>
        private int CalculateNewOffset(int OldOffset, double NewValue, double OldValue, int Scale)
        {
            // The offset step is 32767 counts per full-scale peak, taken as root two times 1.25
            // times Scale. With Scale 240 and a DC error of 0 - 0.5 V, the step is round(32767 *
            // -0.5 / 424.26) = -39.
            return OldOffset + (int)Math.Round(32767 * (NewValue - OldValue) / (PQProFramework.Helpers.MathHelper.ROOT2  * 1.25f * Scale));
        }

        /// <summary>
        /// Also throws away typed reference values, because the reload refills them with the
        /// defaults for the current mode.
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {// uncheck checkboxes
            // Each untick fires that row's handler with the tick box as sender, which restores the
            // stored value before the full reload.
            v1.Checked = false;
            v2.Checked = false;
            v3.Checked = false;
            v4.Checked = false;
            i1.Checked = false;
            i2.Checked = false;
            i3.Checked = false;
            i4.Checked = false;
            // Reloading from the header throws away every proposed value and restores the original
            // colours.
            SetHeadersInfo(m_HeadersInfo);
        }

        /// <summary>
        /// Designer-style disposal: base.Dispose releases the form together with the child controls
        /// added in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires the tick-box, button and gainRadio events.
        /// gainRadio is set checked before its handler is attached, so gain mode is the starting
        /// mode and the handler does not run here. The angle labels, the angle box and the
        /// frequency correction and gain boxes start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            serialLabel = new Label();
            v1 = new CheckBox();
            v2 = new CheckBox();
            v3 = new CheckBox();
            v4 = new CheckBox();
            i1 = new CheckBox();
            i2 = new CheckBox();
            i3 = new CheckBox();
            i4 = new CheckBox();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            vScaleLabel = new Label();
            v4ScaleLabel = new Label();
            ctLabel = new Label();
            ct4Label = new Label();
            freq = new Label();
            revision = new Label();
            date = new Label();
            label5 = new Label();
            i1Angle = new Label();
            i2Angle = new Label();
            i3Angle = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            v1Read = new Label();
            v2Read = new Label();
            v3Read = new Label();
            v4Read = new Label();
            i1Read = new Label();
            i2Read = new Label();
            i3Read = new Label();
            i4Read = new Label();
            freqRead = new Label();
            i1AngleRead = new Label();
            i2AngleRead = new Label();
            i3AngleRead = new Label();
            calButton = new Button();
            cancelButton = new Button();
            gainRadio = new RadioButton();
            offsetRadio = new RadioButton();
            v1DC = new Label();
            v2DC = new Label();
            v3DC = new Label();
            v4DC = new Label();
            i1DC = new Label();
            i2DC = new Label();
            i3DC = new Label();
            i4DC = new Label();
            label9 = new Label();
            clearButton = new Button();
            iAngleGain = new NumberTextBox();
            freqGain = new NumberTextBox();
            freqCal = new NumberTextBox();
            i4Off = new NumberTextBox();
            i4Gain = new NumberTextBox();
            i4Cal = new NumberTextBox();
            i3Off = new NumberTextBox();
            i3Gain = new NumberTextBox();
            i3Cal = new NumberTextBox();
            i2Off = new NumberTextBox();
            i2Gain = new NumberTextBox();
            i2Cal = new NumberTextBox();
            i1Off = new NumberTextBox();
            i1Gain = new NumberTextBox();
            i1Cal = new NumberTextBox();
            v4Off = new NumberTextBox();
            v4Gain = new NumberTextBox();
            v4Cal = new NumberTextBox();
            v3Off = new NumberTextBox();
            v3Gain = new NumberTextBox();
            v3Cal = new NumberTextBox();
            v2Off = new NumberTextBox();
            v2Gain = new NumberTextBox();
            v2Cal = new NumberTextBox();
            v1Off = new NumberTextBox();
            v1Gain = new NumberTextBox();
            v1Cal = new NumberTextBox();
            this.SuspendLayout();
            // 
            // serialLabel
            // 
            serialLabel.AutoSize = true;
            serialLabel.Location = new Point(13, 13);
            serialLabel.Name = "serialLabel";
            serialLabel.Size = new Size(46, 13);
            serialLabel.TabIndex = 0;
            serialLabel.Text = "Serial #:";
            // 
            // v1
            // 
            v1.AutoSize = true;
            v1.Location = new Point(12, 74);
            v1.Name = "v1";
            v1.Size = new Size(39, 17);
            v1.TabIndex = 10;
            v1.Text = "V1";
            v1.UseVisualStyleBackColor = true;
            v1.CheckedChanged += v1_CheckedChanged;
            // 
            // v2
            // 
            v2.AutoSize = true;
            v2.Location = new Point(12, 98);
            v2.Name = "v2";
            v2.Size = new Size(39, 17);
            v2.TabIndex = 17;
            v2.Text = "V2";
            v2.UseVisualStyleBackColor = true;
            v2.CheckedChanged += v2_CheckedChanged;
            // 
            // v3
            // 
            v3.AutoSize = true;
            v3.Location = new Point(12, 122);
            v3.Name = "v3";
            v3.Size = new Size(39, 17);
            v3.TabIndex = 23;
            v3.Text = "V3";
            v3.UseVisualStyleBackColor = true;
            v3.CheckedChanged += v3_CheckedChanged;
            // 
            // v4
            // 
            v4.AutoSize = true;
            v4.Location = new Point(12, 146);
            v4.Name = "v4";
            v4.Size = new Size(39, 17);
            v4.TabIndex = 29;
            v4.Text = "V4";
            v4.UseVisualStyleBackColor = true;
            v4.CheckedChanged += v4_CheckedChanged;
            // 
            // i1
            // 
            i1.AutoSize = true;
            i1.Location = new Point(12, 170);
            i1.Name = "i1";
            i1.Size = new Size(35, 17);
            i1.TabIndex = 36;
            i1.Text = "I1";
            i1.UseVisualStyleBackColor = true;
            i1.CheckedChanged += i1_CheckedChanged;
            // 
            // i2
            // 
            i2.AutoSize = true;
            i2.Location = new Point(12, 194);
            i2.Name = "i2";
            i2.Size = new Size(35, 17);
            i2.TabIndex = 43;
            i2.Text = "I2";
            i2.UseVisualStyleBackColor = true;
            i2.CheckedChanged += i2_CheckedChanged;
            // 
            // i3
            // 
            i3.AutoSize = true;
            i3.Location = new Point(12, 218);
            i3.Name = "i3";
            i3.Size = new Size(35, 17);
            i3.TabIndex = 49;
            i3.Text = "I3";
            i3.UseVisualStyleBackColor = true;
            i3.CheckedChanged += i3_CheckedChanged;
            // 
            // i4
            // 
            i4.AutoSize = true;
            i4.Location = new Point(12, 242);
            i4.Name = "i4";
            i4.Size = new Size(35, 17);
            i4.TabIndex = 55;
            i4.Text = "I4";
            i4.UseVisualStyleBackColor = true;
            i4.CheckedChanged += i4_CheckedChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(19, 266);
            label1.Name = "label1";
            label1.Size = new Size(28, 13);
            label1.TabIndex = 62;
            label1.Text = "Freq";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(19, 286);
            label2.Name = "label2";
            label2.Size = new Size(46, 13);
            label2.TabIndex = 67;
            label2.Text = "I1 Angle";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(19, 306);
            label3.Name = "label3";
            label3.Size = new Size(46, 13);
            label3.TabIndex = 71;
            label3.Text = "I2 Angle";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(19, 326);
            label4.Name = "label4";
            label4.Size = new Size(46, 13);
            label4.TabIndex = 74;
            label4.Text = "I3 Angle";
            // 
            // vScaleLabel
            // 
            vScaleLabel.AutoSize = true;
            vScaleLabel.Location = new Point(102, 75);
            vScaleLabel.Name = "vScaleLabel";
            vScaleLabel.Size = new Size(56, 13);
            vScaleLabel.TabIndex = 11;
            vScaleLabel.Text = "Scale: 0 V";
            // 
            // v4ScaleLabel
            // 
            v4ScaleLabel.AutoSize = true;
            v4ScaleLabel.Location = new Point(102, 147);
            v4ScaleLabel.Name = "v4ScaleLabel";
            v4ScaleLabel.Size = new Size(56, 13);
            v4ScaleLabel.TabIndex = 30;
            v4ScaleLabel.Text = "Scale: 0 V";
            // 
            // ctLabel
            // 
            ctLabel.AutoSize = true;
            ctLabel.Location = new Point(102, 171);
            ctLabel.Name = "ctLabel";
            ctLabel.Size = new Size(78, 13);
            ctLabel.TabIndex = 37;
            ctLabel.Text = "CT: 10A Clamp";
            // 
            // ct4Label
            // 
            ct4Label.AutoSize = true;
            ct4Label.Location = new Point(102, 243);
            ct4Label.Name = "ct4Label";
            ct4Label.Size = new Size(78, 13);
            ct4Label.TabIndex = 56;
            ct4Label.Text = "CT: 10A Clamp";
            // 
            // freq
            // 
            freq.AutoSize = true;
            freq.Location = new Point(102, 266);
            freq.Name = "freq";
            freq.Size = new Size(35, 13);
            freq.TabIndex = 63;
            freq.Text = "60 Hz";
            // 
            // revision
            // 
            revision.AutoSize = true;
            revision.Location = new Point(210, 13);
            revision.Name = "revision";
            revision.Size = new Size(96, 13);
            revision.TabIndex = 1;
            revision.Text = "Firmware Revision:";
            // 
            // date
            // 
            date.AutoSize = true;
            date.Location = new Point(382, 13);
            date.Name = "date";
            date.Size = new Size(33, 13);
            date.TabIndex = 2;
            date.Text = "Date:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(255, 56);
            label5.Name = "label5";
            label5.Size = new Size(51, 13);
            label5.TabIndex = 3;
            label5.Text = "Calibrator";
            // 
            // i1Angle
            // 
            i1Angle.AutoSize = true;
            i1Angle.Location = new Point(271, 286);
            i1Angle.Name = "i1Angle";
            i1Angle.Size = new Size(28, 13);
            i1Angle.TabIndex = 68;
            i1Angle.Text = "0.00";
            i1Angle.Visible = false;
            // 
            // i2Angle
            // 
            i2Angle.AutoSize = true;
            i2Angle.Location = new Point(271, 306);
            i2Angle.Name = "i2Angle";
            i2Angle.Size = new Size(28, 13);
            i2Angle.TabIndex = 72;
            i2Angle.Text = "0.00";
            i2Angle.Visible = false;
            // 
            // i3Angle
            // 
            i3Angle.AutoSize = true;
            i3Angle.Location = new Point(271, 326);
            i3Angle.Name = "i3Angle";
            i3Angle.Size = new Size(28, 13);
            i3Angle.TabIndex = 75;
            i3Angle.Text = "0.00";
            i3Angle.Visible = false;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(492, 56);
            label6.Name = "label6";
            label6.Size = new Size(29, 13);
            label6.TabIndex = 8;
            label6.Text = "Gain";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(582, 56);
            label7.Name = "label7";
            label7.Size = new Size(35, 13);
            label7.TabIndex = 9;
            label7.Text = "Offset";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(341, 43);
            label8.Name = "label8";
            label8.Size = new Size(47, 26);
            label8.TabIndex = 4;
            label8.Text = "AC\r\nReading";
            label8.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // v1Read
            // 
            v1Read.AutoSize = true;
            v1Read.Location = new Point(355, 72);
            v1Read.Name = "v1Read";
            v1Read.Size = new Size(22, 13);
            v1Read.TabIndex = 13;
            v1Read.Text = "0.0";
            // 
            // v2Read
            // 
            v2Read.AutoSize = true;
            v2Read.Location = new Point(355, 96);
            v2Read.Name = "v2Read";
            v2Read.Size = new Size(22, 13);
            v2Read.TabIndex = 19;
            v2Read.Text = "0.0";
            // 
            // v3Read
            // 
            v3Read.AutoSize = true;
            v3Read.Location = new Point(355, 120);
            v3Read.Name = "v3Read";
            v3Read.Size = new Size(22, 13);
            v3Read.TabIndex = 25;
            v3Read.Text = "0.0";
            // 
            // v4Read
            // 
            v4Read.AutoSize = true;
            v4Read.Location = new Point(355, 144);
            v4Read.Name = "v4Read";
            v4Read.Size = new Size(22, 13);
            v4Read.TabIndex = 32;
            v4Read.Text = "0.0";
            // 
            // i1Read
            // 
            i1Read.AutoSize = true;
            i1Read.Location = new Point(355, 168);
            i1Read.Name = "i1Read";
            i1Read.Size = new Size(22, 13);
            i1Read.TabIndex = 39;
            i1Read.Text = "0.0";
            // 
            // i2Read
            // 
            i2Read.AutoSize = true;
            i2Read.Location = new Point(355, 192);
            i2Read.Name = "i2Read";
            i2Read.Size = new Size(22, 13);
            i2Read.TabIndex = 45;
            i2Read.Text = "0.0";
            // 
            // i3Read
            // 
            i3Read.AutoSize = true;
            i3Read.Location = new Point(355, 216);
            i3Read.Name = "i3Read";
            i3Read.Size = new Size(22, 13);
            i3Read.TabIndex = 51;
            i3Read.Text = "0.0";
            // 
            // i4Read
            // 
            i4Read.AutoSize = true;
            i4Read.Location = new Point(355, 240);
            i4Read.Name = "i4Read";
            i4Read.Size = new Size(22, 13);
            i4Read.TabIndex = 58;
            i4Read.Text = "0.0";
            // 
            // freqRead
            // 
            freqRead.AutoSize = true;
            freqRead.Location = new Point(355, 263);
            freqRead.Name = "freqRead";
            freqRead.Size = new Size(22, 13);
            freqRead.TabIndex = 65;
            freqRead.Text = "0.0";
            // 
            // i1AngleRead
            // 
            i1AngleRead.AutoSize = true;
            i1AngleRead.Location = new Point(355, 283);
            i1AngleRead.Name = "i1AngleRead";
            i1AngleRead.Size = new Size(22, 13);
            i1AngleRead.TabIndex = 69;
            i1AngleRead.Text = "0.0";
            // 
            // i2AngleRead
            // 
            i2AngleRead.AutoSize = true;
            i2AngleRead.Location = new Point(355, 303);
            i2AngleRead.Name = "i2AngleRead";
            i2AngleRead.Size = new Size(22, 13);
            i2AngleRead.TabIndex = 73;
            i2AngleRead.Text = "0.0";
            // 
            // i3AngleRead
            // 
            i3AngleRead.AutoSize = true;
            i3AngleRead.Location = new Point(355, 323);
            i3AngleRead.Name = "i3AngleRead";
            i3AngleRead.Size = new Size(22, 13);
            i3AngleRead.TabIndex = 76;
            i3AngleRead.Text = "0.0";
            // 
            // calButton
            // 
            calButton.Location = new Point(488, 321);
            calButton.Name = "calButton";
            calButton.Size = new Size(75, 23);
            calButton.TabIndex = 77;
            calButton.Text = "Calibrate";
            calButton.UseVisualStyleBackColor = true;
            calButton.Click += calButton_Click;
            // 
            // cancelButton
            // 
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(650, 321);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 79;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += cancelButton_Click;
            // 
            // gainRadio
            // 
            gainRadio.AutoSize = true;
            gainRadio.Checked = true;
            gainRadio.Location = new Point(495, 36);
            gainRadio.Name = "gainRadio";
            gainRadio.Size = new Size(14, 13);
            gainRadio.TabIndex = 6;
            gainRadio.TabStop = true;
            gainRadio.UseVisualStyleBackColor = true;
            gainRadio.CheckedChanged += gainRadio_CheckedChanged;
            // 
            // offsetRadio
            // 
            offsetRadio.AutoSize = true;
            offsetRadio.Location = new Point(585, 36);
            offsetRadio.Name = "offsetRadio";
            offsetRadio.Size = new Size(14, 13);
            offsetRadio.TabIndex = 7;
            offsetRadio.UseVisualStyleBackColor = true;
            // 
            // v1DC
            // 
            v1DC.AutoSize = true;
            v1DC.Location = new Point(407, 72);
            v1DC.Name = "v1DC";
            v1DC.Size = new Size(22, 13);
            v1DC.TabIndex = 14;
            v1DC.Text = "0.0";
            // 
            // v2DC
            // 
            v2DC.AutoSize = true;
            v2DC.Location = new Point(407, 96);
            v2DC.Name = "v2DC";
            v2DC.Size = new Size(22, 13);
            v2DC.TabIndex = 20;
            v2DC.Text = "0.0";
            // 
            // v3DC
            // 
            v3DC.AutoSize = true;
            v3DC.Location = new Point(407, 120);
            v3DC.Name = "v3DC";
            v3DC.Size = new Size(22, 13);
            v3DC.TabIndex = 26;
            v3DC.Text = "0.0";
            // 
            // v4DC
            // 
            v4DC.AutoSize = true;
            v4DC.Location = new Point(407, 144);
            v4DC.Name = "v4DC";
            v4DC.Size = new Size(22, 13);
            v4DC.TabIndex = 33;
            v4DC.Text = "0.0";
            // 
            // i1DC
            // 
            i1DC.AutoSize = true;
            i1DC.Location = new Point(407, 168);
            i1DC.Name = "i1DC";
            i1DC.Size = new Size(22, 13);
            i1DC.TabIndex = 40;
            i1DC.Text = "0.0";
            // 
            // i2DC
            // 
            i2DC.AutoSize = true;
            i2DC.Location = new Point(407, 192);
            i2DC.Name = "i2DC";
            i2DC.Size = new Size(22, 13);
            i2DC.TabIndex = 46;
            i2DC.Text = "0.0";
            // 
            // i3DC
            // 
            i3DC.AutoSize = true;
            i3DC.Location = new Point(407, 216);
            i3DC.Name = "i3DC";
            i3DC.Size = new Size(22, 13);
            i3DC.TabIndex = 52;
            i3DC.Text = "0.0";
            // 
            // i4DC
            // 
            i4DC.AutoSize = true;
            i4DC.Location = new Point(407, 240);
            i4DC.Name = "i4DC";
            i4DC.Size = new Size(22, 13);
            i4DC.TabIndex = 59;
            i4DC.Text = "0.0";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(394, 43);
            label9.Name = "label9";
            label9.Size = new Size(47, 26);
            label9.TabIndex = 5;
            label9.Text = "DC\r\nReading";
            label9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // clearButton
            // 
            clearButton.Location = new Point(569, 321);
            clearButton.Name = "clearButton";
            clearButton.Size = new Size(75, 23);
            clearButton.TabIndex = 78;
            clearButton.Text = "Clear";
            clearButton.UseVisualStyleBackColor = true;
            clearButton.Click += clearButton_Click;
            // 
            // iAngleGain
            // 
            iAngleGain.Location = new Point(469, 286);
            iAngleGain.Name = "iAngleGain";
            iAngleGain.Size = new Size(75, 20);
            iAngleGain.TabIndex = 70;
            iAngleGain.TextAlign = HorizontalAlignment.Center;
            iAngleGain.Visible = false;
            // 
            // freqGain
            // 
            freqGain.Location = new Point(469, 263);
            freqGain.Name = "freqGain";
            freqGain.Size = new Size(75, 20);
            freqGain.TabIndex = 66;
            freqGain.TextAlign = HorizontalAlignment.Center;
            freqGain.Visible = false;
            // 
            // freqCal
            // 
            freqCal.Location = new Point(245, 263);
            freqCal.Name = "freqCal";
            freqCal.Size = new Size(75, 20);
            freqCal.TabIndex = 64;
            freqCal.TextAlign = HorizontalAlignment.Center;
            freqCal.Visible = false;
            // 
            // i4Off
            // 
            i4Off.Location = new Point(559, 240);
            i4Off.Name = "i4Off";
            i4Off.Size = new Size(75, 20);
            i4Off.TabIndex = 61;
            i4Off.TextAlign = HorizontalAlignment.Center;
            // 
            // i4Gain
            // 
            i4Gain.Location = new Point(469, 240);
            i4Gain.Name = "i4Gain";
            i4Gain.Size = new Size(75, 20);
            i4Gain.TabIndex = 60;
            i4Gain.TextAlign = HorizontalAlignment.Center;
            // 
            // i4Cal
            // 
            i4Cal.Location = new Point(245, 240);
            i4Cal.Name = "i4Cal";
            i4Cal.Size = new Size(75, 20);
            i4Cal.TabIndex = 57;
            i4Cal.TextAlign = HorizontalAlignment.Center;
            // 
            // i3Off
            // 
            i3Off.Location = new Point(559, 216);
            i3Off.Name = "i3Off";
            i3Off.Size = new Size(75, 20);
            i3Off.TabIndex = 54;
            i3Off.TextAlign = HorizontalAlignment.Center;
            // 
            // i3Gain
            // 
            i3Gain.Location = new Point(469, 216);
            i3Gain.Name = "i3Gain";
            i3Gain.Size = new Size(75, 20);
            i3Gain.TabIndex = 53;
            i3Gain.TextAlign = HorizontalAlignment.Center;
            // 
            // i3Cal
            // 
            i3Cal.Location = new Point(245, 216);
            i3Cal.Name = "i3Cal";
            i3Cal.Size = new Size(75, 20);
            i3Cal.TabIndex = 50;
            i3Cal.TextAlign = HorizontalAlignment.Center;
            // 
            // i2Off
            // 
            i2Off.Location = new Point(559, 192);
            i2Off.Name = "i2Off";
            i2Off.Size = new Size(75, 20);
            i2Off.TabIndex = 48;
            i2Off.TextAlign = HorizontalAlignment.Center;
            // 
            // i2Gain
            // 
            i2Gain.Location = new Point(469, 192);
            i2Gain.Name = "i2Gain";
            i2Gain.Size = new Size(75, 20);
            i2Gain.TabIndex = 47;
            i2Gain.TextAlign = HorizontalAlignment.Center;
            // 
            // i2Cal
            // 
            i2Cal.Location = new Point(245, 192);
            i2Cal.Name = "i2Cal";
            i2Cal.Size = new Size(75, 20);
            i2Cal.TabIndex = 44;
            i2Cal.TextAlign = HorizontalAlignment.Center;
            // 
            // i1Off
            // 
            i1Off.Location = new Point(559, 168);
            i1Off.Name = "i1Off";
            i1Off.Size = new Size(75, 20);
            i1Off.TabIndex = 42;
            i1Off.TextAlign = HorizontalAlignment.Center;
            // 
            // i1Gain
            // 
            i1Gain.Location = new Point(469, 168);
            i1Gain.Name = "i1Gain";
            i1Gain.Size = new Size(75, 20);
            i1Gain.TabIndex = 41;
            i1Gain.TextAlign = HorizontalAlignment.Center;
            // 
            // i1Cal
            // 
            i1Cal.Location = new Point(245, 168);
            i1Cal.Name = "i1Cal";
            i1Cal.Size = new Size(75, 20);
            i1Cal.TabIndex = 38;
            i1Cal.TextAlign = HorizontalAlignment.Center;
            // 
            // v4Off
            // 
            v4Off.Location = new Point(559, 144);
            v4Off.Name = "v4Off";
            v4Off.Size = new Size(75, 20);
            v4Off.TabIndex = 35;
            v4Off.TextAlign = HorizontalAlignment.Center;
            // 
            // v4Gain
            // 
            v4Gain.Location = new Point(469, 144);
            v4Gain.Name = "v4Gain";
            v4Gain.Size = new Size(75, 20);
            v4Gain.TabIndex = 34;
            v4Gain.TextAlign = HorizontalAlignment.Center;
            // 
            // v4Cal
            // 
            v4Cal.Location = new Point(245, 144);
            v4Cal.Name = "v4Cal";
            v4Cal.Size = new Size(75, 20);
            v4Cal.TabIndex = 31;
            v4Cal.TextAlign = HorizontalAlignment.Center;
            // 
            // v3Off
            // 
            v3Off.Location = new Point(559, 120);
            v3Off.Name = "v3Off";
            v3Off.Size = new Size(75, 20);
            v3Off.TabIndex = 28;
            v3Off.TextAlign = HorizontalAlignment.Center;
            // 
            // v3Gain
            // 
            v3Gain.Location = new Point(469, 120);
            v3Gain.Name = "v3Gain";
            v3Gain.Size = new Size(75, 20);
            v3Gain.TabIndex = 27;
            v3Gain.TextAlign = HorizontalAlignment.Center;
            // 
            // v3Cal
            // 
            v3Cal.Location = new Point(245, 120);
            v3Cal.Name = "v3Cal";
            v3Cal.Size = new Size(75, 20);
            v3Cal.TabIndex = 24;
            v3Cal.TextAlign = HorizontalAlignment.Center;
            // 
            // v2Off
            // 
            v2Off.Location = new Point(559, 96);
            v2Off.Name = "v2Off";
            v2Off.Size = new Size(75, 20);
            v2Off.TabIndex = 22;
            v2Off.TextAlign = HorizontalAlignment.Center;
            // 
            // v2Gain
            // 
            v2Gain.Location = new Point(469, 96);
            v2Gain.Name = "v2Gain";
            v2Gain.Size = new Size(75, 20);
            v2Gain.TabIndex = 21;
            v2Gain.TextAlign = HorizontalAlignment.Center;
            // 
            // v2Cal
            // 
            v2Cal.Location = new Point(245, 96);
            v2Cal.Name = "v2Cal";
            v2Cal.Size = new Size(75, 20);
            v2Cal.TabIndex = 18;
            v2Cal.TextAlign = HorizontalAlignment.Center;
            // 
            // v1Off
            // 
            v1Off.Location = new Point(559, 72);
            v1Off.Name = "v1Off";
            v1Off.Size = new Size(75, 20);
            v1Off.TabIndex = 16;
            v1Off.TextAlign = HorizontalAlignment.Center;
            // 
            // v1Gain
            // 
            v1Gain.Location = new Point(469, 72);
            v1Gain.Name = "v1Gain";
            v1Gain.Size = new Size(75, 20);
            v1Gain.TabIndex = 15;
            v1Gain.TextAlign = HorizontalAlignment.Center;
            // 
            // v1Cal
            // 
            v1Cal.Location = new Point(245, 72);
            v1Cal.Name = "v1Cal";
            v1Cal.Size = new Size(75, 20);
            v1Cal.TabIndex = 12;
            v1Cal.TextAlign = HorizontalAlignment.Center;
            // 
            // PQProCalForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = cancelButton;
            this.ClientSize = new Size(737, 355);
            this.Controls.Add(offsetRadio);
            this.Controls.Add(gainRadio);
            this.Controls.Add(cancelButton);
            this.Controls.Add(clearButton);
            this.Controls.Add(calButton);
            this.Controls.Add(iAngleGain);
            this.Controls.Add(freqGain);
            this.Controls.Add(freqCal);
            this.Controls.Add(i4Off);
            this.Controls.Add(i4Gain);
            this.Controls.Add(i4Cal);
            this.Controls.Add(i3Off);
            this.Controls.Add(i3Gain);
            this.Controls.Add(i3Cal);
            this.Controls.Add(i2Off);
            this.Controls.Add(i2Gain);
            this.Controls.Add(i2Cal);
            this.Controls.Add(i1Off);
            this.Controls.Add(i1Gain);
            this.Controls.Add(i1Cal);
            this.Controls.Add(v4Off);
            this.Controls.Add(v4Gain);
            this.Controls.Add(v4Cal);
            this.Controls.Add(v3Off);
            this.Controls.Add(v3Gain);
            this.Controls.Add(v3Cal);
            this.Controls.Add(v2Off);
            this.Controls.Add(v2Gain);
            this.Controls.Add(v2Cal);
            this.Controls.Add(v1Off);
            this.Controls.Add(v1Gain);
            this.Controls.Add(v1Cal);
            this.Controls.Add(i4);
            this.Controls.Add(i3);
            this.Controls.Add(v4);
            this.Controls.Add(i2);
            this.Controls.Add(v3);
            this.Controls.Add(i1);
            this.Controls.Add(v2);
            this.Controls.Add(v1);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(i3Angle);
            this.Controls.Add(i2Angle);
            this.Controls.Add(i1Angle);
            this.Controls.Add(freq);
            this.Controls.Add(ct4Label);
            this.Controls.Add(ctLabel);
            this.Controls.Add(v4ScaleLabel);
            this.Controls.Add(vScaleLabel);
            this.Controls.Add(label7);
            this.Controls.Add(label6);
            this.Controls.Add(i3AngleRead);
            this.Controls.Add(i2AngleRead);
            this.Controls.Add(i1AngleRead);
            this.Controls.Add(freqRead);
            this.Controls.Add(i4DC);
            this.Controls.Add(i4Read);
            this.Controls.Add(i3DC);
            this.Controls.Add(i3Read);
            this.Controls.Add(i2DC);
            this.Controls.Add(i2Read);
            this.Controls.Add(i1DC);
            this.Controls.Add(i1Read);
            this.Controls.Add(v4DC);
            this.Controls.Add(v4Read);
            this.Controls.Add(v3DC);
            this.Controls.Add(v3Read);
            this.Controls.Add(v2DC);
            this.Controls.Add(v2Read);
            this.Controls.Add(v1DC);
            this.Controls.Add(v1Read);
            this.Controls.Add(label9);
            this.Controls.Add(label8);
            this.Controls.Add(label5);
            this.Controls.Add(date);
            this.Controls.Add(revision);
            this.Controls.Add(serialLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PQProCalForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PQPro Calibration Software";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
