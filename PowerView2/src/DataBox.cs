/*
 * Shows a readout box of values for up to four left and four right channels, plus a record or
 * sample position and a date/time stamp. SetLayout must run first: it stores numChanL and numChanR
 * and marks which rows are enabled. SetSubsetLabels and SetValues both depend on those stored
 * counts. The SetValues overloads chain down to the last one, which formats each channel from a
 * flat values array, reading file-wide settings from AppContext.File and branching on the current
 * row-name label texts. Presses on any child label are re-raised as the box's own mouse events so
 * a container can drag it. On release YLocPercent records its vertical position.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Helpers;
using PowerView2.Files.FileHelpers;
using PowerView2.Properties;
using PQProFramework.Helpers;

#endregion

namespace PowerView2
{
    /// <summary>
    /// Besides the labels, the control keeps x, isOnRight and YLocPercent as position data. It only
    /// reads them through accessors or updates them on mouse release; actual movement is done by
    /// whoever handles the re-raised mouse events.
    /// </summary>
    public class DataBox : UserControl
    {
        /// <summary>
        /// OnPaint draws this as a one-pixel solid border on all four sides, and the constructor
        /// starts it at black. Changing the field does not repaint by itself, so the new colour
        /// appears on the next paint.
        /// </summary>
        public Color BorderColor;
        /// <summary>
        /// Starts at 15 and is recomputed by ChangeFont as the measured height of "Y" in the new
        /// font plus 3 pixels.
        /// </summary>
        private int deltaY = 15;

        /// <summary>
        /// Holds the number last passed to the full SetValues overload. On the harmonics path that
        /// is the rounded number/numHarmWave, not the raw harmonic or frequency value.
        /// </summary>
        public int RecordNumber;
        /// <summary>
        /// Location.Y as a whole percentage of Parent.Height. For example, Y = 150 in a 600-pixel
        /// parent gives 25. It is updated on mouse release and in SetSubsetLabels, and both places
        /// need Parent to be set.
        /// </summary>
        public int YLocPercent;
        /// <summary>
        /// Horizontal position given to the constructor and returned unchanged by GetX; no code
        /// here modifies it.
        /// </summary>
        private double x;
        /// <summary>
        /// Side flag set by the constructor, read by IsRight and inverted by SwitchRight.
        /// </summary>
        private Boolean isOnRight;
        /// <summary>
        /// Channel counts captured by SetLayout. SetSubsetLabels, GetSubsetLabels and the subset
        /// swap in SetValues index by these, so SetLayout has to be called before them.
        /// </summary>
        private int numChanL, numChanR;
        /// <summary>
        /// Created at client size on the first paint and never resized afterwards.
        /// </summary>
        private Bitmap buffer;
        /// <summary>
        /// The font pushed onto every child and grandchild control by the constructor and by
        /// ChangeFont.
        /// </summary>
        private Font font;

        #region Constructors and Destructors

        /// <summary>
        /// Builds the designer layout, then walks two levels of children to hook dragging and apply
        /// the font. InitializeComponent must come first because the loops enumerate the Controls
        /// it fills.
        /// </summary>
        public DataBox(double xLocation, Boolean right, Font Font)
        {
            x = xLocation;
            isOnRight = right;

            InitializeComponent();
            // Sets the default arrow cursor on the box itself.
            Cursor = Cursors.Default;

            BorderColor = Color.Black;
            font = Font;
            // Moving Events
            foreach (Control c in Controls)
            {
                // Direct children are the three table panels; a press on an empty part of a panel
                // also starts a drag.
                c.MouseDown += c_MouseDown;
                c.Font = font;

                // The labels sit inside the panels, so this inner loop is what reaches them. A
                // control nested any deeper would not be hooked or restyled.
                foreach (Control i in c.Controls)
                {
                    i.MouseDown += c_MouseDown;
                    i.Font = font;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Left empty so no separate background erase happens; OnPaint fills BackColor itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        #endregion

        #region Private Methods and Event Handlers

        /// <summary>
        /// Reapplies the font to the same two levels of controls the constructor visited. Detaching
        /// c_MouseDown before attaching it keeps exactly one subscription per control across
        /// repeated calls, because removing a handler that is not attached does nothing.
        /// </summary>
        public void ChangeFont(Font Font, Color fontColor)
        {
            font = Font;
            foreach (Control c in Controls)
            {
                c.MouseDown -= c_MouseDown;

                c.MouseDown += c_MouseDown;
                c.Font = font;

                foreach (Control i in c.Controls)
                {
                    i.MouseDown -= c_MouseDown;

                    i.MouseDown += c_MouseDown;
                    i.Font = font;
                }
            }
                // CreateGraphics needs the window handle. The (int) cast truncates before the 3 is
                // added, so a measured height of 13.8 gives 13 + 3 = 16.
                Graphics g = CreateGraphics();
                deltaY = (int) g.MeasureString("Y", font).Height + 3;
        }

        /// <summary>
        /// A left press subscribes the pressed control to move and release, so drag tracking lasts
        /// only until c_MouseUp detaches them. Every button is re-raised on the box. The event
        /// arguments are passed on unchanged, so their coordinates are relative to the child, not
        /// the box.
        /// </summary>
        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var c = (Control) sender;
                c.MouseMove += c_MouseMove;
                c.MouseUp += c_MouseUp;
            }
            OnMouseDown(e);
        }

        /// <summary>
        /// Detaches the drag handlers from the control that was grabbed, re-raises the release on
        /// the box, and then records the vertical position the box ended up at.
        /// </summary>
        private void c_MouseUp(object sender, MouseEventArgs e)
        {
            var c = (Control) sender;
            c.MouseMove -= c_MouseMove;
            c.MouseUp -= c_MouseUp;
            OnMouseUp(e);
            // Needs a non-null Parent. For example, Location.Y = 90 and Parent.Height = 400 give
            // 22.5, which Math.Round makes 22 (a midpoint rounds to the even neighbour).
            YLocPercent = (int) Math.Round(((double) Location.Y)/Parent.Height*100);
        }

        /// <summary>
        /// Only attached between a left press and its release, so moves outside a drag are not
        /// forwarded.
        /// </summary>
        private void c_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        /// <summary>
        /// Harmonic or frequency readout. It first formats number into recordNum according to
        /// recordLabel's text, which SetRecordLabel sets. It then fills the channels through the
        /// middle overload, which passes 0 for both harmonic channels, and finally appends angles
        /// and causes to the value labels. The full overload overwrites recordNum for the trend,
        /// IEC, calculated and default tab types, so the formatting here survives only for the
        /// waveform and event tab types.
        /// </summary>
        public void SetValues(QuantityUUID codeL, QuantityUUID codeR,
                              Double number, Int32 cwStartRecord, Double[] values, Boolean[] minmax, 
                              Int32 numMinMaxL, Int32 numChannelsL, Int32 numMinMaxR, Int32 numChannelsR,
                              String unitL, String unit4L, String unitR, String unit4R,
                              RecordTime recordTime, String formatL, String format4L, String formatR, String format4R, 
                              int numHarmWave, Boolean wantInterharmonics, Single[] anglesL, Single[] anglesR, 
                              String[] CauseL, String[] CauseR, Boolean summary, Boolean indy4L, Boolean indy4R)
        {
            const string form = "0.0";
            const string delim = ",    ";
            const string units = " deg";

            Label[] left = new Label[] { ch1L, ch2L, ch3L, ch4L };
            Label[] right = new Label[] { ch1R, ch2R, ch3R, ch4R };

            // With interharmonics and more than one wave per harmonic step, three decimals are
            // shown, e.g. 2.5 becomes "2.500". Otherwise the number is rounded to a whole value,
            // e.g. 3 becomes "3".
            if(recordLabel.Text == "Harm #:") 
            {
                if (!wantInterharmonics || numHarmWave == 1)
                    recordNum.Text = number.ToString("0");
                else
                    recordNum.Text = number.ToString("0.000");
            }
            else if (recordLabel.Text == "Frequency:") 
            {
                // More decimals are shown as numHarmWave grows. For example, numHarmWave 12 uses
                // "0.0", so 60.27 shows "60.3"; 150 uses "0.00" and 1000 or more uses "0.000".
                if (numHarmWave < 10) 
                    recordNum.Text = number.ToString("0");
                else if (numHarmWave < 100)
                    recordNum.Text = number.ToString("0.0");
                else if (numHarmWave < 1000)
                    recordNum.Text = number.ToString("0.00");
                else
                    recordNum.Text = number.ToString("0.000");
            }
            
            // The index is Math.Round(number / numHarmWave). For example, 7.5 / 10 = 0.75 becomes
            // 1, while 25 / 10 = 2.5 rounds to the even 2.
            SetValues(codeL,
                              codeR, 
                              (int)Math.Round((number / numHarmWave)), 
                              cwStartRecord, values, minmax, numMinMaxL, numChannelsL, 
                              numMinMaxR, numChannelsR, unitL, unit4L, 
                              unitR, unit4R, recordTime, formatL, format4L, formatR, 
                              format4R, summary, indy4L, indy4R, true);
           
            // Angles are appended only for a nonzero number. left and right hold four labels each,
            // so an angles array longer than four throws. Each angle adds ",    " plus one decimal
            // and " deg", e.g. "120.0 V,    -30.0 deg".
            if (number != 0)
            {
                for (int i = 0; i < anglesL.Length; i++)
                {
                    Label temp = left[i];
                    temp.Text += delim + anglesL[i].ToString(form) + units;
                }

                for (int i = 0; i < anglesR.Length; i++)
                {
                    Label temp = right[i];
                    temp.Text += delim + anglesR[i].ToString(form) + units;
                }
            }

            // Causes are appended after the angles and only when number exceeds 1, so a label can
            // end up carrying both.
            if (number > 1)
            {
                for (int i = 0; i < CauseL.Length; i++)
                {
                    Label temp = left[i];
                    temp.Text += delim + CauseL[i];
                }

                for (int i = 0; i < CauseR.Length; i++)
                {
                    Label temp = right[i];
                    temp.Text += delim + CauseR[i];
                }
            }
        }

        /// <summary>
        /// Forwards with 0 for both harmonic channels. The harmonic-channel 4 or 5 unit switch in
        /// the full overload therefore never applies through this entry point.
        /// </summary>
        public void SetValues(QuantityUUID codeL, QuantityUUID codeR, Int32 number, Int32 cwStartRecord, Double[] values_loc, Boolean[] minmax_loc,
                              Int32 numMinMaxL, Int32 numChannelsL, Int32 numMinMaxR, Int32 numChannelsR, 
                              String unitL, String unit4L, String unitR, String unit4R,
                              RecordTime recordTime, String formatL, String format4L, String formatR, String format4R, Boolean summary, Boolean indy4L, Boolean indy4R,
                              Boolean showGPSIfAvailable = true)
        {
            SetValues(codeL, codeR, number, 0, 0, cwStartRecord, values_loc, minmax_loc, numMinMaxL, numChannelsL, numMinMaxR, numChannelsR,
                              unitL, unit4L, unitR, unit4R, recordTime, formatL, format4L, formatR, format4R, summary, indy4L, indy4R, showGPSIfAvailable);
        }

        /// <summary>
        /// Fills position, date/time, the two slot-header labels and the eight value labels.
        /// values_loc is a flat array: the left channels come first, each taking numMinMaxL
        /// consecutive slots, followed by the right channels with numMinMaxR slots each. minmax_loc
        /// holds three display flags for the left group at 0–2 and three for the right at 3–5.
        /// </summary>
        public void SetValues(QuantityUUID codeL, QuantityUUID codeR, Int32 number, int harmonicChannelL, int harmonicChannelR, Int32 cwStartRecord, 
                              Double[] values_loc, Boolean[] minmax_loc, 
                              Int32 numMinMaxL, Int32 numChannelsL, Int32 numMinMaxR, Int32 numChannelsR,
                              String unitL, String unit4L, String unitR, String unit4R,
                              RecordTime recordTime, String formatL, String format4L, String formatR, String format4R,
                              Boolean summary, Boolean indy4L, Boolean indy4R, Boolean showGPSIfAvailable = true)
        {
            // Samples per record is samples per cycle times waves per record, e.g. 256 × 6 = 1536.
            // Only the continuous-waveform split below uses it.
            int samplesPerCycle = AppContext.File.GetNumSamplesPerCycle(),
                cycPerRecord = AppContext.File.NumWavesPerRecord();

            var samps = samplesPerCycle * cycPerRecord;
            RecordNumber = number;

            // Only codeL's tab type chooses which position labels are written; codeR matters only
            // through its qualifier.
            switch (codeL.TabType)
            {
                case TabType.TREND:
                case TabType.IEC_61000:
                    recordNum.Text = number.ToString();
                    break;

                case TabType.WAVEFORM:
                    // If either side is harmonics, neither position label is written here. That
                    // lets the harmonics overload's recordNum formatting stand.
                    if (codeL.Qualifier != QUALIFIER.HARMONICS && codeR.Qualifier != QUALIFIER.HARMONICS)
                    {
                        if (AppContext.File.IsContinuous())
                        {
                            // number is a 1-based sample index running across records. With samps
                            // = 1536 and cwStartRecord = 10, number 1536 gives record 11, sample
                            // 1536, and number 1537 gives record 12, sample 1.
                            recordNum.Text = ((cwStartRecord) + (((number - 1)/samps) + 1)).ToString();
                            sampleNum.Text = ((number - 1)%samps + 1).ToString();
                        }
                        else
                            sampleNum.Text = number.ToString();
                    }
                    break;

                // Event tab types show only a sample number; recordNum keeps whatever it held
                // before.
                case TabType.CURRENT_INRUSH:
                case TabType.VOLTAGE_SPIKE:
                case TabType.VOLTAGE_UO:
                case TabType.CW_CURRENT_INRUSH:
                case TabType.CW_VOLTAGE_SPIKE:
                case TabType.CW_VOLTAGE_UO:
                    if (codeL.Qualifier != QUALIFIER.HARMONICS && codeR.Qualifier != QUALIFIER.HARMONICS)
                        sampleNum.Text = number.ToString();
                    break;

                case TabType.CALCULATED_EVENTS:
                    recordNum.Text = number.ToString();
                    break;

                default:
                    recordNum.Text = number.ToString();
                    break;
            }

            var decisecond =
                AppContext.File.HasGPSTimeStamps & showGPSIfAvailable ? "ffffff" : "fff";

            // A summary shows whole seconds only. GPS time stamps (when allowed) show six
            // fractional digits, and all other cases show three. The if/else chain replaces the
            // value set just above.
            if (summary)
                decisecond = "";
            else if (AppContext.File.HasGPSTimeStamps & showGPSIfAvailable)
                decisecond = ".ffffff";
            else
                decisecond = ".fff";

            // Month abbreviation follows the current culture; the time is 24-hour with the
            // fractional suffix chosen above, e.g. "14:03:07.125".
            dateLabel.Text = recordTime.Time.ToString("MMM dd, yyyy");
            timeLabel.Text = recordTime.Time.ToString("HH:mm:ss" + decisecond);

            // & binds tighter than &&, so the test reads as not summary and (GPS stamps and GPS
            // allowed). Invalid GPS times get a question mark.
            if (!summary && AppContext.File.HasGPSTimeStamps & showGPSIfAvailable)
            {
                if (recordTime.IsValidGPSTime)
                    dateLabel.Text += " (GPS)";
                else
                    dateLabel.Text += " (GPS?)";
            }

            // The three constants double as slot offsets 0, 1 and 2 within a channel and as flag
            // indices within each half of minmax. "na" replaces any slot whose value is -999.
            const int none = 0, minEnabled = 1, avgEnabled = 2;
            const string notApplicable = "na";
            // Two triples of suffixes: indices 0–2 are used when the reference frequency is 60 and
            // 3–5 when it is 50. Any other frequency leaves i at 0.
            string[] IEC = {"/10min", "/180cyc", "/12cyc", 
                               "/10min","/150cyc", "/10cyc"};
            int i = 0;
            // Works on copies so the swaps below do not alter the caller's arrays.
            Double[] values = new Double[values_loc.Length];
            Double tmp = 0;
            Boolean btmp = false;
            Boolean[] minmax = new Boolean[minmax_loc.Length];

            for (int j = 0; j < values_loc.Length; j++)
                values[j] = values_loc[j];

            for (int j = 0; j < minmax_loc.Length; j++)
                minmax[j] = minmax_loc[j];

            int refF = AppContext.File.GetRefFrequency();
            if (refF == 60)
                i = 0;
            else if (refF == 50)
                i = 3;

            // For these IEC row names, the second and third flag and, inside every three-slot
            // channel group, the second and third value trade places. For example, left values
            // [a,b,c,d,e,f] with numChanL 2 become [a,c,b,d,f,e]. The guard skips a group whose
            // third slot lies past the end of the array.
            if (labelCh1L.Text == "IEC V-MAG1" || labelCh1L.Text == "IEC I-MAG1" ||
                labelCh1L.Text == "IEC V-NEG" || labelCh1L.Text == "IEC I-NEG" ||
                labelCh1L.Text == "IEC V-THD1" || labelCh1L.Text == "IEC I-THD1" ||
                labelCh1L.Text == "IEC FLK1" || 
                labelCh1L.Text.Contains("Gsg") || labelCh1L.Text.Contains("Cisg"))
            {
                if (numChannelsL > 0) // Swap subsets if negative sequence is 2nd of 3
                {
                    btmp = minmax[1];
                    minmax[1] = minmax[2];
                    minmax[2] = btmp;

                    // The loop count comes from numChanL stored by SetLayout, while the test above
                    // uses the numChannelsL argument.
                    for (int j = 0; j < numChanL; j++)
                    {
                        if (values.Length > (3 * j) + 2)
                        {
                            tmp = values[(j*3) + 1];
                            values[(3*j) + 1] = values[(3*j) + 2];
                            values[(3*j) + 2] = tmp;
                        }
                    }
                }
            }

            // Same swap for the right group: flags 4 and 5, and value groups starting after
            // numChanL × 3 left slots.
            if (labelCh1R.Text == "IEC V-MAG1" || labelCh1R.Text == "IEC I-MAG1" ||
                labelCh1R.Text == "IEC V-NEG" || labelCh1R.Text == "IEC I-NEG" ||
                labelCh1R.Text == "IEC V-THD1" || labelCh1R.Text == "IEC I-THD1" ||
                labelCh1R.Text == "IEC FLK1" ||
                labelCh1R.Text.Contains("Gsg") || labelCh1R.Text.Contains("Cisg"))
            {
                if (numChannelsR > 0) // Swap subsets if negative sequence is 2nd of 3
                {
                    btmp = minmax[4];
                    minmax[4] = minmax[5];
                    minmax[5] = btmp;

                    for (int j = 0; j < numChanR; j++)
                    {
                        if (values.Length > (numChanL*3) + (3*j) + 2)
                        {
                            tmp = values[(numChanL * 3) + (j * 3) + 1];
                            values[(numChanL * 3) + (3 * j) + 1] = values[(numChanL * 3) + (3 * j) + 2];
                            values[(numChanL * 3) + (3 * j) + 1] = values[(numChanL * 3) + (3 * j) + 2];
                            values[(numChanL * 3) + (3 * j) + 2] = tmp;
                        }
                    }
                }
            }

            // Builds the left slot-header text from whichever of the three flags are set, then
            // drops the leading "/". For example, at 50 Hz with all three flags set,
            // "/10min/150cyc/10cyc" becomes "10min/150cyc/10cyc". At least one flag must be set in
            // each of these branches, because Substring(1) on an empty string throws.
            String text = "";
            if ((labelCh1L.Text == "IEC V-MAG1" || labelCh1L.Text == "IEC I-MAG1" 
                 || labelCh1L.Text == "IEC V-NEG" || labelCh1L.Text == "IEC I-NEG" 
                 || labelCh1L.Text == "IEC V-THD1" || labelCh1L.Text == "IEC I-THD1" 
                 || labelCh1L.Text.Contains("Gsg") || labelCh1L.Text.Contains("Cisg"))
                && numChannelsL > 0)
            {
                if (minmax[none])
                    text = IEC[i];
                if (minmax[minEnabled])
                    text += IEC[i + 1];
                if (minmax[avgEnabled])
                    text += IEC[i + 2];

                text = text.Substring(1);
            }
            else if (labelCh1L.Text == "IEC FLK1" && numChannelsL > 0)
            {
                if (minmax[none]) text = "/Plt";
                if (minmax[minEnabled]) text += "/Pst";
                if (minmax[avgEnabled]) text += "/Pinst";

                text = text.Substring(1);
            }
            else
            {
                // The plain min/avg/max header is built only when each channel has exactly three
                // slots. Otherwise text stays empty and the header is hidden.
                if (numMinMaxL == 3 && numChannelsL > 0)
                {
                    if (minmax[none]) text = "/min";
                    if (minmax[minEnabled]) text += "/avg";
                    if (minmax[avgEnabled]) text += "/max";

                    text = text.Substring(1);
                }
            }
            LeftLabelIEC.Text = text;
            // IsNullOrWhiteSpace already covers an empty string, so the header shows only for
            // non-blank text.
            LeftLabelIEC.Visible = (!String.IsNullOrEmpty(text)) && (!String.IsNullOrWhiteSpace(text));

            // Right header, built the same way from flags 3–5.
            text = "";
            if ((labelCh1R.Text == "IEC V-MAG1" || labelCh1R.Text == "IEC I-MAG1"
                 || labelCh1R.Text == "IEC V-NEG" || labelCh1R.Text == "IEC I-NEG"
                 || labelCh1R.Text == "IEC V-THD1" || labelCh1R.Text == "IEC I-THD1"
                 || labelCh1R.Text.Contains("Gsg") || labelCh1R.Text.Contains("Cisg"))
                && numChannelsR > 0)
            {
                if (minmax[3 + none]) text = IEC[i];
                if (minmax[3 + minEnabled]) text += IEC[i + 1];
                if (minmax[3 + avgEnabled]) text += IEC[i + 2];

                text = text.Substring(1);
            }
            else if (labelCh1R.Text == "IEC FLK1" && numChannelsR > 0)
            {
                if (minmax[3 + none]) text = "/Plt";
                if (minmax[3 + minEnabled]) text += "/Pst";
                if (minmax[3 + avgEnabled]) text += "/Pinst";

                text = text.Substring(1);
            }
            else
            {
                if (numMinMaxR == 3 && numChannelsR > 0)
                {
                    if (minmax[3 + none]) text = "/min";
                    if (minmax[3 + minEnabled]) text += "/avg";
                    if (minmax[3 + avgEnabled]) text += "/max";

                    text = text.Substring(1);
                }
            }
            RightLabelIEC.Text = text;
            RightLabelIEC.Visible = (!String.IsNullOrEmpty(text)) && (!String.IsNullOrWhiteSpace(text));

            // A unit of "X" selects the lead/lag branch below. Any other unit builds a
            // slash-joined slot string with a format and unit suffix.
            if (numChannelsL >= 1)
            {
                if (unitL != "X")
                {
                    var formatL1 = formatL;
                    var unitsL = unitL;
                    // A first-row name ending in "4" takes the fourth-channel format and units.
                    if (labelCh1L.Text.EndsWith("4"))
                    {
                        formatL1 = format4L;
                        unitsL = unit4L;
                    }

                    // Waveform harmonics reset to the main format. They switch to the
                    // fourth-channel pair only for harmonic channel 4 on a non-unbalance quantity,
                    // which also overrides the "4" suffix rule above.
                    if (codeL.TabType == TabType.WAVEFORM && codeL.Qualifier == QUALIFIER.HARMONICS)
                    {
                        formatL1 = formatL; unitsL = unitL;
                        if (!UnbalanceHelper.IsUnbalanceSequence(codeL) && harmonicChannelL == 4)
                        {
                            formatL1 = format4L;
                            unitsL = unit4L;
                        }
                    }

                    var ch1String = "";
                    // Visible mirrors the Enabled state that SetLayout set, so rows switched off
                    // there stay hidden even though their text is rewritten.
                    ch1L.Visible = ch1L.Enabled;
                    // A slot is shown only if its flag is set and numMinMaxL is greater than its
                    // offset, so with one slot per channel only slot 0 can appear. For example,
                    // flags all set, values 119.8/120.1/121.0, format "0.0" and unit "V" give
                    // "119.8/120.1/121.0 V".
                    if (minmax[none])
                        if (values[0] == -999)
                            ch1String = notApplicable;
                        else
                            ch1String = values[0].ToString(formatL1);

                    if (minmax[minEnabled] && numMinMaxL > minEnabled)
                        if (values[1] == -999)
                            ch1String += "/" + notApplicable;
                        else
                            ch1String += "/" + values[1].ToString(formatL1);

                    if (minmax[avgEnabled] && numMinMaxL > avgEnabled)
                        if (values[2] == -999)
                            ch1String += "/" + notApplicable;
                        else
                            ch1String += "/" + values[2].ToString(formatL1);

                    // If the first flag is off, the string begins with "/"; this trimming removes
                    // such a leading or trailing separator.
                    if (ch1String.EndsWith("/"))
                        ch1String = ch1String.Substring(0, ch1String.Length - 1);
                    if (ch1String.StartsWith("/"))
                        ch1String = ch1String.Substring(1);

                    // Only this first-row case drops the unit when the whole text is "na". The
                    // other rows append the unit even then.
                    if (ch1String == notApplicable)
                        ch1L.Text = ch1String;
                    else
                        ch1L.Text = ch1String + " " + unitsL;
                }
                else
                {
                    // pf = 1 − value. If pf rounded to two places exceeds 1, 2 − pf is shown with
                    // the Lead text, e.g. value −0.05 gives 0.95 Lead. A value of 0.08 gives 0.92
                    // Lag, and 0.003 rounds to 1.00 and shows a plain 1 in formatL.
                    var pf = 1 - values[0];

                        if (Math.Round(pf, 2) > 1) ch1L.Text = (1 - (pf - 1)).ToString(formatL) + Resources.Lead;
                        else
                        {
                            if (Math.Round(pf, 2) < 1) ch1L.Text = pf.ToString(formatL) + Resources.Lag;
                            else
                            {
                                const int value = 1;
                                ch1L.Text = value.ToString(formatL);
                            }
                        }
                }
            }

            // Channel 2 starts at slot numMinMaxL, e.g. slots 3–5 when there are three per
            // channel. Unlike row 1, there is no name-ends-in-"4" check.
            if (numChannelsL >= 2)
            {
                if (unitL != "X")
                {
                    var formatL2 = formatL;
                    var unitsL = unitL;
                    if (codeL.TabType == TabType.WAVEFORM && codeL.Qualifier == QUALIFIER.HARMONICS)
                    {
                        formatL2 = formatL; unitsL = unitL;
                        if (!UnbalanceHelper.IsUnbalanceSequence(codeL) && harmonicChannelL == 4)
                        {
                            formatL2 = format4L;
                            unitsL = unit4L;
                        }
                    }

                    var ch2String = "";
                    ch2L.Visible = ch2L.Enabled;
                    if (minmax[none])
                        if (values[numMinMaxL] == -999)
                            ch2String = notApplicable;
                        else
                            ch2String = values[numMinMaxL].ToString(formatL2);

                    if (minmax[minEnabled] && numMinMaxL > minEnabled)
                        if (values[numMinMaxL + 1] == -999)
                            ch2String += "/" + notApplicable;
                        else
                            ch2String += "/" + values[numMinMaxL + 1].ToString(formatL2);
                    if (minmax[avgEnabled] && numMinMaxL > avgEnabled)
                        if (values[numMinMaxL + 2] == -999)
                            ch2String += "/" + notApplicable;
                        else
                            ch2String += "/" + values[numMinMaxL + 2].ToString(formatL2);

                    if (ch2String.EndsWith("/"))
                        ch2String = ch2String.Substring(0, ch2String.Length - 1);
                    if (ch2String.StartsWith("/"))
                        ch2String = ch2String.Substring(1);

                    ch2L.Text = ch2String + " " + unitsL;
                }
                else
                {
                    // The X branch reads values[1], one entry per channel, instead of stepping by
                    // numMinMaxL.
                    var pf = 1 - values[1];

                        if (Math.Round(pf, 2) > 1) ch2L.Text = (1 - (pf - 1)).ToString(formatL) + Resources.Lead;
                        else
                        {
                            if (Math.Round(pf, 2) < 1) ch2L.Text = pf.ToString(formatL) + Resources.Lag;
                            else
                            {
                                const int value = 1;
                                ch2L.Text = value.ToString(formatL);
                            }
                        }
                }
            }

            // Channel 3 starts at slot 2 × numMinMaxL.
            if (numChannelsL >= 3)
            {
                if (unitL != "X")
                {
                    var formatL3 = formatL;
                    var unitsL = unitL;
                    if (codeL.TabType == TabType.WAVEFORM && codeL.Qualifier == QUALIFIER.HARMONICS)
                    {
                        formatL3 = formatL; unitsL = unitL;
                        if (!UnbalanceHelper.IsUnbalanceSequence(codeL) && harmonicChannelL == 4)
                        {
                            formatL3 = format4L;
                            unitsL = unit4L;
                        }
                    }

                    var ch3String = "";
                    ch3L.Visible = ch3L.Enabled;
                    if (minmax[none])
                        if (values[numMinMaxL*2] == -999)
                            ch3String = notApplicable;
                        else
                            ch3String = values[numMinMaxL*2].ToString(formatL3);
                    if (minmax[minEnabled] && numMinMaxL > minEnabled)
                        if (values[numMinMaxL*2 + 1] == -999)
                            ch3String += "/" + notApplicable;
                        else
                            ch3String += "/" + values[numMinMaxL*2 + 1].ToString(formatL3);
                    if (minmax[avgEnabled] && numMinMaxL > avgEnabled)
                        if (values[numMinMaxL*2 + 2] == -999)
                            ch3String += "/" + notApplicable;
                        else
                            ch3String += "/" + values[numMinMaxL*2 + 2].ToString(formatL3);

                    if (ch3String.EndsWith("/"))
                        ch3String = ch3String.Substring(0, ch3String.Length - 1);
                    if (ch3String.StartsWith("/"))
                        ch3String = ch3String.Substring(1);

                    ch3L.Text = ch3String + " " + unitsL;
                }
                else
                {
                    var pf = 1 - values[2];

                        if (Math.Round(pf, 2) > 1) ch3L.Text = (1 - (pf - 1)).ToString(formatL) + Resources.Lead;
                        else
                        {
                            if (Math.Round(pf, 2) < 1) ch3L.Text = pf.ToString(formatL) + Resources.Lag;
                            else
                            {
                                const int value = 1;
                                ch3L.Text = value.ToString(formatL);
                            }
                        }
                }
            }

            // Channel 4 starts from the fourth-channel format and units. A name containing "Total"
            // switches back to the main pair, and waveform harmonics pick the fourth-channel pair
            // for harmonic channel 4 or 5. factor stays 1, so values print as they are.
            if (numChannelsL >= 4)
            {
                if (unitL != "X")
                {
                    float factor = 1;
                    var ch4String = "";
                    string formatL4 = format4L;
                    string unitsL = unit4L;

                    if (labelCh4L.Text.Contains("Total"))
                    {
                        formatL4 = formatL;
                        unitsL = unitL;
                    }

                    if (codeL.TabType == TabType.WAVEFORM && codeL.Qualifier == QUALIFIER.HARMONICS)
                    {
                        formatL4 = formatL; unitsL = unitL;
                        if (!UnbalanceHelper.IsUnbalanceSequence(codeL))
                        {
                            if (harmonicChannelL == 4 || harmonicChannelL == 5)
                            {
                                formatL4 = format4L;
                                unitsL = unit4L;
                            }
                        }
                    }

                    ch4L.Visible = ch4L.Enabled;
                    if (minmax[none])
                        if (values[numMinMaxL*3] == -999)
                            ch4String = notApplicable;
                        else
                            ch4String = (values[numMinMaxL*3]*factor).ToString(formatL4);
                    if (minmax[minEnabled] && numMinMaxL > minEnabled)
                        if (values[numMinMaxL*3 + 1] == -999)
                            ch4String += "/" + notApplicable;
                        else
                            ch4String += "/" + (values[numMinMaxL*3 + 1]*factor).ToString(formatL4);
                    if (minmax[avgEnabled] && numMinMaxL > avgEnabled)
                        if (values[numMinMaxL*3 + 2] == -999)
                            ch4String += "/" + notApplicable;
                        else
                            ch4String += "/" + (values[numMinMaxL*3 + 2]*factor).ToString(formatL4);

                    if (ch4String.EndsWith("/"))
                        ch4String = ch4String.Substring(0, ch4String.Length - 1);
                    if (ch4String.StartsWith("/"))
                        ch4String = ch4String.Substring(1);

                    // This row shows ON, or OFF when its first slot is -999, and ignores the slot
                    // string built above.
                    if (labelCh4L.Text == "RVC FLAG")
                    {
                        ch4L.Text = "ON";
                        if (values[numMinMaxL * 3] == -999)
                            ch4L.Text = "OFF";
                    }
                    else
                    {
                        ch4L.Text = ch4String + " " + unitsL;
                    }
                }
                else
                {
                    var pf = 1 - values[3];

                        if (Math.Round(pf, 2) > 1) ch4L.Text = (1 - (pf - 1)).ToString(formatL) + Resources.Lead;
                        else
                        {
                            if (Math.Round(pf, 2) < 1) ch4L.Text = pf.ToString(formatL) + Resources.Lag;
                            else
                            {
                                const int value = 1;
                                ch4L.Text = value.ToString(formatL);
                            }
                        }
                }
            }

            // Count of left slots: right-group values begin here. For example, 3 slots × 4
            // channels = 12, so right channel 1 reads slots 12–14. It uses the numChannelsL
            // argument, not the stored numChanL.
            int ct = numMinMaxL*numChannelsL;

            // Right rows mirror the left ones, using flags 3–5, numMinMaxR and offset ct. Their
            // lead/lag branch reads ct, ct+1, ct+2 and ct+3.
            if (numChannelsR >= 1)
            {
                if (unitR != "X")
                {
                    var formatR1 = formatR;
                    var unitsR = unitR;
                    if (labelCh1R.Text.EndsWith("4"))
                    {
                        formatR1 = format4R;
                        unitsR = unit4R;
                    }

                    if (codeR.TabType == TabType.WAVEFORM && codeR.Qualifier == QUALIFIER.HARMONICS)
                    {
                        formatR1 = formatR; unitsR = unitR;
                        if (!UnbalanceHelper.IsUnbalanceSequence(codeR) && harmonicChannelR == 4)
                        {
                            formatR1 = format4R;
                            unitsR = unit4R;
                        }
                    }

                    var ch1String = "";
                    ch1R.Visible = ch1R.Enabled;
                    if (minmax[3 + none])
                        if (values[ct] == -999)
                            ch1String = notApplicable;
                        else
                            ch1String = values[ct].ToString(formatR1);
                    if (minmax[3 + minEnabled] && numMinMaxR > minEnabled)
                        if (values[ct + 1] == -999)
                            ch1String += "/" + notApplicable;
                        else
                            ch1String += "/" + values[ct + 1].ToString(formatR1);
                    if (minmax[3 + avgEnabled] && numMinMaxR > avgEnabled)
                        if (values[ct + 2] == -999)
                            ch1String += "/" + notApplicable;
                        else
                            ch1String += "/" + values[ct + 2].ToString(formatR1);

                    if (ch1String.EndsWith("/"))
                        ch1String = ch1String.Substring(0, ch1String.Length - 1);
                    if (ch1String.StartsWith("/"))
                        ch1String = ch1String.Substring(1);

                    if (ch1String == notApplicable)
                        ch1R.Text = ch1String;
                    else
                        ch1R.Text = ch1String + " " + unitsR;
                }
                else
                {
                    var pf = 1 - values[ct];

                        if (Math.Round(pf, 2) > 1) ch1R.Text = (1 - (pf - 1)).ToString(formatR) + Resources.Lead;
                        else
                        {
                            if (Math.Round(pf, 2) < 1) ch1R.Text = pf.ToString(formatR) + Resources.Lag;
                            else
                            {
                                const int value = 1;
                                ch1R.Text = value.ToString(formatR);
                            }
                        }
                }
            }

            // Right channel 2 starts at ct + numMinMaxR.
            if (numChannelsR >= 2)
            {
                if (unitR != "X")
                {
                    var formatR2 = formatR;
                    var unitsR = unitR;
                    if (codeR.TabType == TabType.WAVEFORM && codeR.Qualifier == QUALIFIER.HARMONICS)
                    {
                        formatR2 = formatR; unitsR = unitR;
                        if (!UnbalanceHelper.IsUnbalanceSequence(codeR) && harmonicChannelR == 4)
                        {
                            formatR2 = format4R;
                            unitsR = unit4R;
                        }
                    }

                    var ch2String = "";
                    ch2R.Visible = ch2R.Enabled;
                    if (minmax[3 + none])
                        if (values[ct + numMinMaxR] == -999)
                            ch2String = notApplicable;
                        else
                            ch2String = values[ct + numMinMaxR].ToString(formatR2);
                    if (minmax[3 + minEnabled] && numMinMaxR > minEnabled)
                        if (values[ct + numMinMaxR + 1] == -999)
                            ch2String += "/" + notApplicable;
                        else
                            ch2String += "/" + values[ct + numMinMaxR + 1].ToString(formatR2);
                    if (minmax[3 + avgEnabled] && numMinMaxR > avgEnabled)
                        if (values[ct + numMinMaxR + 2] == -999)
                            ch2String += "/" + notApplicable;
                        else
                            ch2String += "/" + values[ct + numMinMaxR + 2].ToString(formatR2);

                    if (ch2String.EndsWith("/"))
                        ch2String = ch2String.Substring(0, ch2String.Length - 1);
                    if (ch2String.StartsWith("/"))
                        ch2String = ch2String.Substring(1);

                    ch2R.Text = ch2String + " " + unitsR;
                }
                else
                {
                    var pf = 1 - values[ct + 1];

                        if (Math.Round(pf, 2) > 1) ch2R.Text = (1 - (pf - 1)).ToString(formatR) + Resources.Lead;
                        else
                        {
                            if (Math.Round(pf, 2) < 1) ch2R.Text = pf.ToString(formatR) + Resources.Lag;
                            else
                            {
                                const int value = 1;
                                ch2R.Text = value.ToString(formatR);
                            }
                        }
                }
            }

            // Right channel 3 starts at ct + 2 × numMinMaxR.
            if (numChannelsR >= 3)
            {
                if (unitR != "X")
                {
                    var formatR3 = formatR;
                    var unitsR = unitR;
                    if (codeR.TabType == TabType.WAVEFORM && codeR.Qualifier == QUALIFIER.HARMONICS)
                    {
                        formatR3 = formatR; unitsR = unitR;
                        if (!UnbalanceHelper.IsUnbalanceSequence(codeR) && harmonicChannelR == 4)
                        {
                            formatR3 = format4R;
                            unitsR = unit4R;
                        }
                    }

                    var ch3String = "";
                    ch3R.Visible = ch3R.Enabled;
                    if (minmax[3 + none])
                        if (values[ct + numMinMaxR*2] == -999)
                            ch3String = notApplicable;
                        else
                            ch3String = values[ct + numMinMaxR*2].ToString(formatR3);
                    if (minmax[3 + minEnabled] && numMinMaxR > minEnabled)
                        if (values[ct + numMinMaxR*2 + 1] == -999)
                            ch3String += "/" + notApplicable;
                        else
                            ch3String += "/" + values[ct + numMinMaxR*2 + 1].ToString(formatR3);
                    if (minmax[3 + avgEnabled] && numMinMaxR > avgEnabled)
                        if (values[ct + numMinMaxR*2 + 2] == -999)
                            ch3String += "/" + notApplicable;
                        else
                            ch3String += "/" + values[ct + numMinMaxR*2 + 2].ToString(formatR3);

                    if (ch3String.EndsWith("/"))
                        ch3String = ch3String.Substring(0, ch3String.Length - 1);
                    if (ch3String.StartsWith("/"))
                        ch3String = ch3String.Substring(1);

                    ch3R.Text = ch3String + " " + unitsR;
                }
                else
                {
                    var pf = 1 - values[ct + 2];

                        if (Math.Round(pf, 2) > 1) ch3R.Text = (1 - (pf - 1)).ToString(formatR) + Resources.Lead;
                        else
                        {
                            if (Math.Round(pf, 2) < 1) ch3R.Text = pf.ToString(formatR) + Resources.Lag;
                            else
                            {
                                const int value = 1;
                                ch3R.Text = value.ToString(formatR);
                            }
                        }
                }
            }

            // Right channel 4 follows the same Total, harmonic-channel and flag rules as left
            // channel 4.
            if (numChannelsR >= 4)
            {
                if (unitR != "X")
                {
                    float factor = 1;
                    var ch4String = "";
                    string formatR4 = format4R;
                    string unitsR = unit4R;

                    if (labelCh4R.Text.Contains("Total"))
                    {
                        formatR4 = formatR;
                        unitsR = unitR;
                    }

                    if (codeR.TabType == TabType.WAVEFORM && codeR.Qualifier == QUALIFIER.HARMONICS)
                    {
                        formatR4 = formatR; unitsR = unitR;
                        if (!UnbalanceHelper.IsUnbalanceSequence(codeR))
                        {
                            if (harmonicChannelR == 4 || harmonicChannelR == 5)
                            {
                                formatR4 = format4R;
                                unitsR = unit4R;
                            }
                        }
                    }

                    ch4R.Visible = ch4R.Enabled;
                    if (minmax[3 + none])
                        if (values[ct + numMinMaxR*3] == -999)
                            ch4String = notApplicable;
                        else
                            ch4String = (values[ct + numMinMaxR*3]*factor).ToString(formatR4);
                    if (minmax[3 + minEnabled] && numMinMaxR > minEnabled)
                        if (values[ct + numMinMaxR*3 + 1] == -999)
                            ch4String += "/" + notApplicable;
                        else
                            ch4String += "/" + (values[ct + numMinMaxR*3 + 1]*factor).ToString(formatR4);
                    if (minmax[3 + avgEnabled] && numMinMaxR > avgEnabled)
                        if (values[ct + numMinMaxR*3 + 2] == -999)
                            ch4String += "/" + notApplicable;
                        else
                            ch4String += "/" + (values[ct + numMinMaxR*3 + 2]*factor).ToString(formatR4);

                    if (ch4String.EndsWith("/"))
                        ch4String = ch4String.Substring(0, ch4String.Length - 1);
                    if (ch4String.StartsWith("/"))
                        ch4String = ch4String.Substring(1);

                    if (labelCh4R.Text == "RVC FLAG")
                    {
                        ch4R.Text = "ON";
                        if (values[ct + numMinMaxR * 3] == -999)
                            ch4R.Text = "OFF";
                    }
                    else
                    {
                        ch4R.Text = ch4String + " " + unitsR;
                    }
                }
                else
                {
                    var pf = 1 - values[ct + 3];

                        if (Math.Round(pf, 2) > 1) ch4R.Text = (1 - (pf - 1)).ToString(formatR) + Resources.Lead;
                        else
                        {
                            if (Math.Round(pf, 2) < 1) ch4R.Text = pf.ToString(formatR) + Resources.Lag;
                            else
                            {
                                const int value = 1;
                                ch4R.Text = value.ToString(formatR);
                            }
                        }
                }
            }

            // Each spacer row shows when at least one row name in its group is enabled, so an
            // empty group collapses without a blank line.
            LGapLabel.Visible = (labelCh1L.Enabled || labelCh2L.Enabled || labelCh3L.Enabled || labelCh4L.Enabled);
            RGapLabel.Visible = (labelCh1R.Enabled || labelCh2R.Enabled || labelCh3R.Enabled || labelCh4R.Enabled);
        }

        /// <summary>
        /// Returns fourteen strings in a fixed order: eight value rows (left then right), date,
        /// time, record, sample, left header and right header. SetText reads the same positions, so
        /// the two must change together.
        /// </summary>
        public String[] GetText()
        {
            return new[]
                {
                    ch1L.Text, ch2L.Text, ch3L.Text, ch4L.Text, ch1R.Text,
                    ch2R.Text, ch3R.Text, ch4R.Text, dateLabel.Text, timeLabel.Text, recordNum.Text, sampleNum.Text,
                    LeftLabelIEC.Text, RightLabelIEC.Text
                };
        }

        /// <summary>
        /// Needs at least fourteen entries laid out as GetText returns them. It restores text only:
        /// visibility, including the headers', is left as it was.
        /// </summary>
        public void SetText(String[] texts)
        {
            ch1L.Text = texts[0];
            ch2L.Text = texts[1];
            ch3L.Text = texts[2];
            ch4L.Text = texts[3];
            ch1R.Text = texts[4];
            ch2R.Text = texts[5];
            ch3R.Text = texts[6];
            ch4R.Text = texts[7];
            dateLabel.Text = texts[8];
            timeLabel.Text = texts[9];
            recordNum.Text = texts[10];
            sampleNum.Text = texts[11];
            LeftLabelIEC.Text = texts[12];
            RightLabelIEC.Text = texts[13];
        }

        /// <summary>
        /// Returns the constructor's x unchanged.
        /// </summary>
        public double GetX()
        {
            return x;
        }

        public Boolean IsRight()
        {
            return isOnRight;
        }

        /// <summary>
        /// Inverts the side flag; nothing else in the box reacts to it.
        /// </summary>
        public void SwitchRight()
        {
            isOnRight = !isOnRight;
        }

        /// <summary>
        /// Creates the buffer on first paint and draws it at the origin. It then fills the whole
        /// client area with BackColor over that image, so what shows is the fill plus the border
        /// drawn last. The Graphics opened on the buffer is disposed before returning.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (buffer == null)
                buffer = new Bitmap(ClientSize.Width, ClientSize.Height);

            Graphics g = Graphics.FromImage(buffer);

            e.Graphics.DrawImageUnscaled(buffer, new Point(0, 0));
            e.Graphics.FillRectangle(new SolidBrush(BackColor), ClientRectangle);

            g.Dispose();

            // A one-pixel solid border in BorderColor on all four edges.
            ControlPaint.DrawBorder(e.Graphics,
                                    ClientRectangle,
                                    BorderColor, 1, ButtonBorderStyle.Solid, // Left
                                    BorderColor, 1, ButtonBorderStyle.Solid, // Top
                                    BorderColor, 1, ButtonBorderStyle.Solid, // Right
                                    BorderColor, 1, ButtonBorderStyle.Solid);
            // Bottom
        }

        /// <summary>
        /// Stores the channel counts, picks whether the record row, sample row or both show from
        /// codeL's tab type and the qualifiers, and then enables or hides each name/value row pair
        /// from the channels flags. Enabled is the lasting marker of a row being in use: SetValues
        /// later copies it into Visible for the value labels.
        /// </summary>
        public void SetLayout(QuantityUUID codeL, QuantityUUID codeR, Boolean[] channels, int numChannelsL, int numChannelsR)
        {
            bool displayNegL = false, displayNegR = false;
            numChanL = numChannelsL;
            numChanR = numChannelsR;

            switch (codeL.TabType)
            {
                case TabType.TREND:
                case TabType.IEC_61000:
                    recordLabel.Enabled = true;
                    recordNum.Enabled = true;
                    sampleLabel.Enabled = false;
                    sampleNum.Enabled = false;
                    break;

                case TabType.WAVEFORM:
                    // When either side is harmonics, a record row is shown instead of the sample
                    // row. Continuous waveform files show both rows, matching the record and
                    // sample that SetValues computes for them.
                    if (codeL.Qualifier == QUALIFIER.HARMONICS || codeR.Qualifier == QUALIFIER.HARMONICS)
                    {
                        recordLabel.Enabled = true;
                        recordNum.Enabled = true;
                        sampleLabel.Enabled = false;
                        sampleNum.Enabled = false;
                    }
                    else
                    {
                        recordLabel.Enabled = false;
                        recordNum.Enabled = false;
                        sampleLabel.Enabled = true;
                        sampleNum.Enabled = true;

                        if (AppContext.File.IsContinuous())
                        {
                            recordLabel.Enabled = true;
                            recordNum.Enabled = true;
                        }
                    }
                    // When only one side is harmonics, the other side's whole group is hidden.
                    displayNegL = codeL.Qualifier != QUALIFIER.HARMONICS && codeR.Qualifier == QUALIFIER.HARMONICS;
                    displayNegR = codeL.Qualifier == QUALIFIER.HARMONICS && codeR.Qualifier != QUALIFIER.HARMONICS;
                    break;

                case TabType.CURRENT_INRUSH:
                case TabType.VOLTAGE_SPIKE:
                case TabType.VOLTAGE_UO:
                case TabType.CW_CURRENT_INRUSH:
                case TabType.CW_VOLTAGE_SPIKE:
                case TabType.CW_VOLTAGE_UO:
                    if (codeL.Qualifier == QUALIFIER.HARMONICS || codeR.Qualifier == QUALIFIER.HARMONICS)
                    {
                        recordLabel.Enabled = true;
                        recordNum.Enabled = true;
                        sampleLabel.Enabled = false;
                        sampleNum.Enabled = false;
                    }
                    else
                    {
                        recordLabel.Enabled = false;
                        recordNum.Enabled = false;
                        sampleLabel.Enabled = true;
                        sampleNum.Enabled = true;
                    }
                    displayNegL = codeL.Qualifier != QUALIFIER.HARMONICS && codeR.Qualifier == QUALIFIER.HARMONICS;
                    displayNegR = codeL.Qualifier == QUALIFIER.HARMONICS && codeR.Qualifier != QUALIFIER.HARMONICS;
                    break;

                case TabType.CALCULATED_EVENTS:
                    recordLabel.Enabled = true;
                    recordNum.Enabled = true;
                    sampleLabel.Enabled = false;
                    sampleNum.Enabled = false;
                    break;

                default:
                    recordLabel.Enabled = true;
                    recordNum.Enabled = true;
                    sampleLabel.Enabled = false;
                    sampleNum.Enabled = false;
                    break;
            }
            // Position row visibility follows the Enabled flags chosen above.
            recordLabel.Visible = recordLabel.Enabled;
            recordNum.Visible = recordNum.Enabled;
            sampleLabel.Visible = sampleLabel.Enabled;
            sampleNum.Visible = sampleNum.Enabled;

            // Convert.ToInt32 turns the bool into 1 or 0, so a hidden group counts as zero flags.
            // For example, numChanL 3 with displayNegL false gives leftLength 3.
            int leftLength = numChanL * Convert.ToInt32(!displayNegL), rightLength = numChanR * Convert.ToInt32(!displayNegR);
            // A flags array of the wrong length, with both groups non-empty, is taken to hold four
            // left flags followed by the right ones, and is compacted. For example, with 3 left, 2
            // right and 8 flags, temp takes flags 0–2 and then 4–5.
            if (channels.Length != leftLength + rightLength && leftLength > 0 && rightLength > 0)
            {
                Boolean[] temp = new Boolean[leftLength + rightLength];

                for (int i = 0; i < leftLength; i++)
                    temp[i] = channels[i];

                for (int i = leftLength; i < temp.Length; i++)
                    temp[i] = channels[4 + (i - leftLength)];
                channels = temp;
            }

            Label[] left = new[] {labelCh1L, labelCh2L, labelCh3L, labelCh4L};
            Label[] leftValues = new[] {ch1L, ch2L, ch3L, ch4L};

            for (int i = 0; i < 4; i++)
            {
                // || short-circuits, so channels[i] is read only when the group is shown and i is
                // below the count.
                if (displayNegL || (numChannelsL <= i || !channels[i]))
                {
                    left[i].Visible = false;
                    left[i].Enabled = false;

                    leftValues[i].Visible = false;
                    leftValues[i].Enabled = false;
                }
                else
                {
                    left[i].Visible = true;
                    left[i].Enabled = true;

                    leftValues[i].Visible = true;
                    leftValues[i].Enabled = true;
                }
            }

            Label[] right = new[] {labelCh1R, labelCh2R, labelCh3R, labelCh4R};
            Label[] rightValues = new[] {ch1R, ch2R, ch3R, ch4R};

            for (int i = 0; i < 4; i++)
            {
                // Right flags start at leftLength. When the left group is hidden that is index 0,
                // which keeps this lookup in line with the compaction above.
                if (displayNegR || (numChannelsR <= i || !channels[i + leftLength]))
                {
                    right[i].Visible = false;
                    right[i].Enabled = false;

                    rightValues[i].Visible = false;
                    rightValues[i].Enabled = false;
                }
                else
                {
                    right[i].Visible = true;
                    right[i].Enabled = true;

                    rightValues[i].Visible = true;
                    rightValues[i].Enabled = true;
                }
            }

            // Headers are re-evaluated from whatever text they currently hold; SetValues rewrites
            // them later.
            LeftLabelIEC.Visible = (!String.IsNullOrEmpty(LeftLabelIEC.Text)) &&
                                   (!String.IsNullOrWhiteSpace(LeftLabelIEC.Text));
            RightLabelIEC.Visible = (!String.IsNullOrEmpty(RightLabelIEC.Text)) &&
                                    (!String.IsNullOrWhiteSpace(RightLabelIEC.Text));

            LGapLabel.Visible = (labelCh1L.Enabled || labelCh2L.Enabled || labelCh3L.Enabled || labelCh4L.Enabled);
            RGapLabel.Visible = (labelCh1R.Enabled || labelCh2R.Enabled || labelCh3R.Enabled || labelCh4R.Enabled);
        }

        /// <summary>
        /// Sets the text that the harmonics SetValues overload compares against "Harm #:" and
        /// "Frequency:".
        /// </summary>
        public void SetRecordLabel(String whatItSays)
        {
            recordLabel.Text = whatItSays;
        }

        public void SetSubsetLabels(String[] subsets)
        {
            // Only a strictly longer string replaces the current one, so the first of several
            // equal-length longest strings is kept.
            String longestString = "";
            foreach (String s in subsets)
                if (s.Length > longestString.Length)
                    longestString = s;

            float temp = labelCh1L.CreateGraphics().MeasureString(longestString, labelCh1L.Font).Width;
            // Names are replaced only when the array length equals numChanL + numChanR; otherwise
            // all row names stay as they were.
            if (subsets.Length == numChanL + numChanR)
            {
                // These checks read the row-1 name already shown, before the assignments below
                // overwrite it. So the NEG-to-ZERO renaming of the second entry depends on the
                // name from an earlier call.
                if (labelCh1L.Text == "IEC V-NEG" && subsets.Length > 1) subsets[1] = "IEC V-ZERO";
                if (labelCh1R.Text == "IEC V-NEG" && subsets.Length > numChanL + 1) subsets[numChanL + 1] = "IEC V-ZERO";
                if (labelCh1L.Text == "IEC I-NEG" && subsets.Length > 1) subsets[1] = "IEC I-ZERO";
                if (labelCh1R.Text == "IEC I-NEG" && subsets.Length > numChanL + 1) subsets[numChanL + 1] = "IEC I-ZERO";

                // Left names take subsets[0..numChanL−1] and right names continue from
                // subsets[numChanL].
                if (numChanL >= 1)
                    labelCh1L.Text = subsets[0];

                if (numChanL >= 2)
                    labelCh2L.Text = subsets[1];

                if (numChanL >= 3)
                    labelCh3L.Text = subsets[2];

                if (numChanL >= 4)
                    labelCh4L.Text = subsets[3];


                if (numChanR >= 1)
                    labelCh1R.Text = subsets[numChanL];

                if (numChanR >= 2)
                    labelCh2R.Text = subsets[numChanL + 1];

                if (numChanR >= 3)
                    labelCh3R.Text = subsets[numChanL + 2];

                if (numChanR >= 4)
                    labelCh4R.Text = subsets[numChanL + 3];
            }

            // Requires a parent; see YLocPercent.
            YLocPercent = (int)Math.Round(((double)Location.Y) / Parent.Height * 100);
        }

        /// <summary>
        /// Returns left then right names, up to 4 + 4, in the order SetSubsetLabels consumes, so a
        /// round trip restores them apart from the NEG-to-ZERO renaming.
        /// </summary>
        public String[] GetSubsetLabels()
        {
            var subsets = new System.Collections.Generic.List<string>(8);

            if (numChanL >= 1)
                subsets.Add(labelCh1L.Text);

            if (numChanL >= 2)
                subsets.Add(labelCh2L.Text);

            if (numChanL >= 3)
                subsets.Add(labelCh3L.Text);

            if (numChanL >= 4)
                subsets.Add(labelCh4L.Text);

            if (numChanR >= 1)
                subsets.Add(labelCh1R.Text);

            if (numChanR >= 2)
                subsets.Add(labelCh2R.Text);

            if (numChanR >= 3)
                subsets.Add(labelCh3R.Text);

            if (numChanR >= 4)
                subsets.Add(labelCh4R.Text);

            return subsets.ToArray();
        }
        /// <summary>
        /// Returns the text that SetRecordLabel last set or the designer default.
        /// </summary>
        public String getRecordLabel()
        {
            return recordLabel.Text;
        }

        /// <summary>
        /// Raises a release with no button at 0,0 so listeners can end a drag. Handlers that
        /// c_MouseDown attached to a child remain until a real release reaches c_MouseUp.
        /// </summary>
        public void ClearGrabbedState()
        {
            OnMouseUp(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
        }
        /// <summary>
        /// Stacks the panels vertically. When the data panel grows or shrinks as rows are hidden,
        /// the position panel moves to its bottom edge. That move then triggers the handler that
        /// places the date/time panel below it.
        /// </summary>
        private void DataTableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
            PositionTableLayoutPanel.Location = new Point(DataTableLayoutPanel.Location.X, DataTableLayoutPanel.Bottom);
        }
        
        /// <summary>
        /// Aligns the date/time panel with the data panel's left edge, directly under the position
        /// panel.
        /// </summary>
        private void PositionTableLayoutPanel_LocationChanged(object sender, EventArgs e)
        {
            DateTimeTableLayoutPanel.Location = new Point(DataTableLayoutPanel.Location.X, PositionTableLayoutPanel.Bottom);
        }

        /// <summary>
        /// A size change of the position panel repositions the date/time panel exactly as a move
        /// does.
        /// </summary>
        private void PositionTableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
            PositionTableLayoutPanel_LocationChanged(sender, e);
        }
        #endregion

        #region Deconstructor, Component Designer generate code

        /// <summary>
        /// Container for designer components; Dispose disposes it only when it is non-null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only during explicit disposal, not during finalization.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ch1L = new System.Windows.Forms.Label();
            ch2L = new System.Windows.Forms.Label();
            ch3L = new System.Windows.Forms.Label();
            ch4L = new System.Windows.Forms.Label();
            labelCh1L = new System.Windows.Forms.Label();
            labelCh2L = new System.Windows.Forms.Label();
            labelCh3L = new System.Windows.Forms.Label();
            labelCh4L = new System.Windows.Forms.Label();
            ch1R = new System.Windows.Forms.Label();
            labelCh1R = new System.Windows.Forms.Label();
            labelCh2R = new System.Windows.Forms.Label();
            labelCh3R = new System.Windows.Forms.Label();
            labelCh4R = new System.Windows.Forms.Label();
            ch2R = new System.Windows.Forms.Label();
            ch3R = new System.Windows.Forms.Label();
            ch4R = new System.Windows.Forms.Label();
            dateLabel = new System.Windows.Forms.Label();
            recordLabel = new System.Windows.Forms.Label();
            recordNum = new System.Windows.Forms.Label();
            LeftLabelIEC = new System.Windows.Forms.Label();
            RightLabelIEC = new System.Windows.Forms.Label();
            sampleNum = new System.Windows.Forms.Label();
            sampleLabel = new System.Windows.Forms.Label();
            DataTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            LGapLabel = new System.Windows.Forms.Label();
            RGapLabel = new System.Windows.Forms.Label();
            PositionTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            PGapLabel = new System.Windows.Forms.Label();
            timeLabel = new System.Windows.Forms.Label();
            DateTimeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            DataTableLayoutPanel.SuspendLayout();
            PositionTableLayoutPanel.SuspendLayout();
            DateTimeTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // ch1L
            // 
            ch1L.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ch1L.AutoSize = true;
            ch1L.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ch1L.Location = new System.Drawing.Point(38, 13);
            ch1L.Name = "ch1L";
            ch1L.Size = new System.Drawing.Size(31, 13);
            ch1L.TabIndex = 0;
            ch1L.Text = "0/0/0";
            // 
            // ch2L
            // 
            ch2L.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ch2L.AutoSize = true;
            ch2L.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ch2L.Location = new System.Drawing.Point(38, 26);
            ch2L.Name = "ch2L";
            ch2L.Size = new System.Drawing.Size(31, 13);
            ch2L.TabIndex = 0;
            ch2L.Text = "0/0/0";
            // 
            // ch3L
            // 
            ch3L.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ch3L.AutoSize = true;
            ch3L.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ch3L.Location = new System.Drawing.Point(38, 39);
            ch3L.Name = "ch3L";
            ch3L.Size = new System.Drawing.Size(31, 13);
            ch3L.TabIndex = 0;
            ch3L.Text = "0/0/0";
            // 
            // ch4L
            // 
            ch4L.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ch4L.AutoSize = true;
            ch4L.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ch4L.Location = new System.Drawing.Point(38, 52);
            ch4L.Name = "ch4L";
            ch4L.Size = new System.Drawing.Size(31, 13);
            ch4L.TabIndex = 0;
            ch4L.Text = "0/0/0";
            // 
            // labelCh1L
            // 
            labelCh1L.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelCh1L.AutoSize = true;
            labelCh1L.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCh1L.Location = new System.Drawing.Point(3, 13);
            labelCh1L.Name = "labelCh1L";
            labelCh1L.Size = new System.Drawing.Size(29, 13);
            labelCh1L.TabIndex = 0;
            labelCh1L.Text = "Ch1:";
            // 
            // labelCh2L
            // 
            labelCh2L.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelCh2L.AutoSize = true;
            labelCh2L.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCh2L.Location = new System.Drawing.Point(3, 26);
            labelCh2L.Name = "labelCh2L";
            labelCh2L.Size = new System.Drawing.Size(29, 13);
            labelCh2L.TabIndex = 0;
            labelCh2L.Text = "Ch2:";
            // 
            // labelCh3L
            // 
            labelCh3L.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelCh3L.AutoSize = true;
            labelCh3L.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCh3L.Location = new System.Drawing.Point(3, 39);
            labelCh3L.Name = "labelCh3L";
            labelCh3L.Size = new System.Drawing.Size(29, 13);
            labelCh3L.TabIndex = 0;
            labelCh3L.Text = "Ch3:";
            // 
            // labelCh4L
            // 
            labelCh4L.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelCh4L.AutoSize = true;
            labelCh4L.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCh4L.Location = new System.Drawing.Point(3, 52);
            labelCh4L.Name = "labelCh4L";
            labelCh4L.Size = new System.Drawing.Size(29, 13);
            labelCh4L.TabIndex = 0;
            labelCh4L.Text = "Ch4:";
            // 
            // ch1R
            // 
            ch1R.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ch1R.AutoSize = true;
            ch1R.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ch1R.Location = new System.Drawing.Point(38, 91);
            ch1R.Name = "ch1R";
            ch1R.Size = new System.Drawing.Size(31, 13);
            ch1R.TabIndex = 0;
            ch1R.Text = "0/0/0";
            // 
            // labelCh1R
            // 
            labelCh1R.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelCh1R.AutoSize = true;
            labelCh1R.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCh1R.Location = new System.Drawing.Point(3, 91);
            labelCh1R.Name = "labelCh1R";
            labelCh1R.Size = new System.Drawing.Size(29, 13);
            labelCh1R.TabIndex = 0;
            labelCh1R.Text = "Ch1:";
            // 
            // labelCh2R
            // 
            labelCh2R.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelCh2R.AutoSize = true;
            labelCh2R.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCh2R.Location = new System.Drawing.Point(3, 104);
            labelCh2R.Name = "labelCh2R";
            labelCh2R.Size = new System.Drawing.Size(29, 13);
            labelCh2R.TabIndex = 0;
            labelCh2R.Text = "Ch2:";
            // 
            // labelCh3R
            // 
            labelCh3R.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelCh3R.AutoSize = true;
            labelCh3R.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCh3R.Location = new System.Drawing.Point(3, 117);
            labelCh3R.Name = "labelCh3R";
            labelCh3R.Size = new System.Drawing.Size(29, 13);
            labelCh3R.TabIndex = 0;
            labelCh3R.Text = "Ch3:";
            // 
            // labelCh4R
            // 
            labelCh4R.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelCh4R.AutoSize = true;
            labelCh4R.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCh4R.Location = new System.Drawing.Point(3, 130);
            labelCh4R.Name = "labelCh4R";
            labelCh4R.Size = new System.Drawing.Size(29, 13);
            labelCh4R.TabIndex = 0;
            labelCh4R.Text = "Ch4:";
            // 
            // ch2R
            // 
            ch2R.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ch2R.AutoSize = true;
            ch2R.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ch2R.Location = new System.Drawing.Point(38, 104);
            ch2R.Name = "ch2R";
            ch2R.Size = new System.Drawing.Size(31, 13);
            ch2R.TabIndex = 0;
            ch2R.Text = "0/0/0";
            // 
            // ch3R
            // 
            ch3R.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ch3R.AutoSize = true;
            ch3R.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ch3R.Location = new System.Drawing.Point(38, 117);
            ch3R.Name = "ch3R";
            ch3R.Size = new System.Drawing.Size(31, 13);
            ch3R.TabIndex = 0;
            ch3R.Text = "0/0/0";
            // 
            // ch4R
            // 
            ch4R.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ch4R.AutoSize = true;
            ch4R.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ch4R.Location = new System.Drawing.Point(38, 130);
            ch4R.Name = "ch4R";
            ch4R.Size = new System.Drawing.Size(31, 13);
            ch4R.TabIndex = 0;
            ch4R.Text = "0/0/0";
            // 
            // dateLabel
            // 
            dateLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            dateLabel.AutoSize = true;
            dateLabel.Location = new System.Drawing.Point(3, 0);
            dateLabel.Name = "dateLabel";
            dateLabel.Size = new System.Drawing.Size(54, 13);
            dateLabel.TabIndex = 1;
            dateLabel.Text = "dateLabel";
            // 
            // recordLabel
            // 
            recordLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            recordLabel.AutoSize = true;
            recordLabel.Location = new System.Drawing.Point(3, 0);
            recordLabel.Name = "recordLabel";
            recordLabel.Size = new System.Drawing.Size(55, 13);
            recordLabel.TabIndex = 3;
            recordLabel.Text = "Record #:";
            // 
            // recordNum
            // 
            recordNum.Anchor = System.Windows.Forms.AnchorStyles.Left;
            recordNum.AutoSize = true;
            recordNum.Location = new System.Drawing.Point(64, 0);
            recordNum.Name = "recordNum";
            recordNum.Size = new System.Drawing.Size(19, 13);
            recordNum.TabIndex = 3;
            recordNum.Text = "00";
            // 
            // LeftLabelIEC
            // 
            LeftLabelIEC.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LeftLabelIEC.AutoSize = true;
            LeftLabelIEC.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            LeftLabelIEC.Location = new System.Drawing.Point(38, 0);
            LeftLabelIEC.Name = "LeftLabelIEC";
            LeftLabelIEC.Size = new System.Drawing.Size(31, 13);
            LeftLabelIEC.TabIndex = 4;
            LeftLabelIEC.Text = "0/0/0";
            // 
            // RightLabelIEC
            // 
            RightLabelIEC.Anchor = System.Windows.Forms.AnchorStyles.Left;
            RightLabelIEC.AutoSize = true;
            RightLabelIEC.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            RightLabelIEC.Location = new System.Drawing.Point(38, 78);
            RightLabelIEC.Name = "RightLabelIEC";
            RightLabelIEC.Size = new System.Drawing.Size(31, 13);
            RightLabelIEC.TabIndex = 5;
            RightLabelIEC.Text = "0/0/0";
            // 
            // sampleNum
            // 
            sampleNum.Anchor = System.Windows.Forms.AnchorStyles.Left;
            sampleNum.AutoSize = true;
            sampleNum.Location = new System.Drawing.Point(64, 13);
            sampleNum.Name = "sampleNum";
            sampleNum.Size = new System.Drawing.Size(19, 13);
            sampleNum.TabIndex = 6;
            sampleNum.Text = "00";
            // 
            // sampleLabel
            // 
            sampleLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            sampleLabel.AutoSize = true;
            sampleLabel.Location = new System.Drawing.Point(3, 13);
            sampleLabel.Name = "sampleLabel";
            sampleLabel.Size = new System.Drawing.Size(55, 13);
            sampleLabel.TabIndex = 7;
            sampleLabel.Text = "Sample #:";
            // 
            // DataTableLayoutPanel
            // 
            DataTableLayoutPanel.AutoSize = true;
            DataTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            DataTableLayoutPanel.ColumnCount = 2;
            DataTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            DataTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            DataTableLayoutPanel.Controls.Add(LGapLabel, 1, 5);
            DataTableLayoutPanel.Controls.Add(LeftLabelIEC, 1, 0);
            DataTableLayoutPanel.Controls.Add(ch1L, 1, 1);
            DataTableLayoutPanel.Controls.Add(labelCh1L, 0, 1);
            DataTableLayoutPanel.Controls.Add(RightLabelIEC, 1, 6);
            DataTableLayoutPanel.Controls.Add(labelCh2L, 0, 2);
            DataTableLayoutPanel.Controls.Add(ch2L, 1, 2);
            DataTableLayoutPanel.Controls.Add(ch4R, 1, 10);
            DataTableLayoutPanel.Controls.Add(labelCh3L, 0, 3);
            DataTableLayoutPanel.Controls.Add(labelCh4R, 0, 10);
            DataTableLayoutPanel.Controls.Add(ch3R, 1, 9);
            DataTableLayoutPanel.Controls.Add(ch3L, 1, 3);
            DataTableLayoutPanel.Controls.Add(ch2R, 1, 8);
            DataTableLayoutPanel.Controls.Add(labelCh3R, 0, 9);
            DataTableLayoutPanel.Controls.Add(labelCh4L, 0, 4);
            DataTableLayoutPanel.Controls.Add(ch4L, 1, 4);
            DataTableLayoutPanel.Controls.Add(labelCh1R, 0, 7);
            DataTableLayoutPanel.Controls.Add(labelCh2R, 0, 8);
            DataTableLayoutPanel.Controls.Add(ch1R, 1, 7);
            DataTableLayoutPanel.Controls.Add(RGapLabel, 1, 11);
            DataTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            DataTableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            DataTableLayoutPanel.Name = "DataTableLayoutPanel";
            DataTableLayoutPanel.RowCount = 12;
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DataTableLayoutPanel.Size = new System.Drawing.Size(72, 156);
            DataTableLayoutPanel.TabIndex = 8;
            DataTableLayoutPanel.SizeChanged += DataTableLayoutPanel_SizeChanged;
            // 
            // LGapLabel
            // 
            LGapLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            LGapLabel.AutoSize = true;
            LGapLabel.Location = new System.Drawing.Point(48, 65);
            LGapLabel.Name = "LGapLabel";
            LGapLabel.Size = new System.Drawing.Size(10, 13);
            LGapLabel.TabIndex = 9;
            LGapLabel.Text = " ";
            // 
            // RGapLabel
            // 
            RGapLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            RGapLabel.AutoSize = true;
            RGapLabel.Location = new System.Drawing.Point(48, 143);
            RGapLabel.Name = "RGapLabel";
            RGapLabel.Size = new System.Drawing.Size(10, 13);
            RGapLabel.TabIndex = 10;
            RGapLabel.Text = " ";
            // 
            // PositionTableLayoutPanel
            // 
            PositionTableLayoutPanel.AutoSize = true;
            PositionTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            PositionTableLayoutPanel.ColumnCount = 2;
            PositionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            PositionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            PositionTableLayoutPanel.Controls.Add(recordLabel, 0, 0);
            PositionTableLayoutPanel.Controls.Add(recordNum, 1, 0);
            PositionTableLayoutPanel.Controls.Add(sampleNum, 1, 1);
            PositionTableLayoutPanel.Controls.Add(sampleLabel, 0, 1);
            PositionTableLayoutPanel.Controls.Add(PGapLabel, 1, 2);
            PositionTableLayoutPanel.Location = new System.Drawing.Point(3, 159);
            PositionTableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            PositionTableLayoutPanel.Name = "PositionTableLayoutPanel";
            PositionTableLayoutPanel.RowCount = 3;
            PositionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            PositionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            PositionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            PositionTableLayoutPanel.Size = new System.Drawing.Size(86, 39);
            PositionTableLayoutPanel.TabIndex = 9;
            PositionTableLayoutPanel.LocationChanged += PositionTableLayoutPanel_LocationChanged;
            PositionTableLayoutPanel.SizeChanged += PositionTableLayoutPanel_SizeChanged;
            // 
            // PGapLabel
            // 
            PGapLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            PGapLabel.AutoSize = true;
            PGapLabel.Location = new System.Drawing.Point(68, 26);
            PGapLabel.Name = "PGapLabel";
            PGapLabel.Size = new System.Drawing.Size(10, 13);
            PGapLabel.TabIndex = 8;
            PGapLabel.Text = " ";
            // 
            // timeLabel
            // 
            timeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            timeLabel.AutoSize = true;
            timeLabel.Location = new System.Drawing.Point(3, 13);
            timeLabel.Name = "timeLabel";
            timeLabel.Size = new System.Drawing.Size(52, 13);
            timeLabel.TabIndex = 10;
            timeLabel.Text = "timeLabel";
            // 
            // DateTimeTableLayoutPanel
            // 
            DateTimeTableLayoutPanel.AutoSize = true;
            DateTimeTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            DateTimeTableLayoutPanel.ColumnCount = 1;
            DateTimeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            DateTimeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            DateTimeTableLayoutPanel.Controls.Add(dateLabel, 0, 0);
            DateTimeTableLayoutPanel.Controls.Add(timeLabel, 0, 1);
            DateTimeTableLayoutPanel.Location = new System.Drawing.Point(3, 198);
            DateTimeTableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            DateTimeTableLayoutPanel.Name = "DateTimeTableLayoutPanel";
            DateTimeTableLayoutPanel.RowCount = 2;
            DateTimeTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DateTimeTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            DateTimeTableLayoutPanel.Size = new System.Drawing.Size(60, 26);
            DateTimeTableLayoutPanel.TabIndex = 11;
            // 
            // DataBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            Controls.Add(DateTimeTableLayoutPanel);
            Controls.Add(PositionTableLayoutPanel);
            Controls.Add(DataTableLayoutPanel);
            Name = "DataBox";
            Size = new System.Drawing.Size(92, 227);
            DataTableLayoutPanel.ResumeLayout(false);
            DataTableLayoutPanel.PerformLayout();
            PositionTableLayoutPanel.ResumeLayout(false);
            PositionTableLayoutPanel.PerformLayout();
            DateTimeTableLayoutPanel.ResumeLayout(false);
            DateTimeTableLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Value labels ch1L–ch4L sit in column 1 of data panel rows 1–4; their row names,
        /// labelCh1L–labelCh4L, sit in column 0.
        /// </summary>
        private Label ch1L;
        private Label ch2L;
        private Label ch3L;
        private Label ch4L;
        private Label labelCh1L;
        private Label labelCh2L;
        private Label labelCh3L;
        private Label labelCh4L;
        /// <summary>
        /// Right-group value labels ch1R–ch4R sit in data panel rows 7–10, with their names in
        /// column 0 of the same rows.
        /// </summary>
        private Label ch1R;
        private Label labelCh1R;
        private Label labelCh2R;
        private Label labelCh3R;
        private Label labelCh4R;
        private Label ch2R;
        private Label ch3R;
        private Label ch4R;
        /// <summary>
        /// Date line; SetValues may append a GPS marker.
        /// </summary>
        private Label dateLabel;
        /// <summary>
        /// Its text selects the harmonic or frequency number format in the harmonics overload.
        /// </summary>
        private Label recordLabel;
        /// <summary>
        /// Record number or formatted harmonic/frequency value, beside recordLabel in the position
        /// panel.
        /// </summary>
        private Label recordNum;
        /// <summary>
        /// Slot-header line above the left rows (row 0); RightLabelIEC is row 6, above the right
        /// rows.
        /// </summary>
        private Label LeftLabelIEC;
        private Label RightLabelIEC;
        /// <summary>
        /// Sample number, shown for waveform and event tab types without harmonics.
        /// </summary>
        private Label sampleNum;
        private Label sampleLabel;
        /// <summary>
        /// Twelve-row, two-column table holding the headers, both channel groups and the two spacer
        /// rows; it sizes to content.
        /// </summary>
        private TableLayoutPanel DataTableLayoutPanel;
        /// <summary>
        /// Blank spacer at row 5 after the left group; RGapLabel is the matching spacer at row 11.
        /// </summary>
        private Label LGapLabel;
        private Label RGapLabel;
        /// <summary>
        /// Holds the record and sample rows plus a blank spacer row, and is placed under the data
        /// panel.
        /// </summary>
        private TableLayoutPanel PositionTableLayoutPanel;
        /// <summary>
        /// Blank spacer at the bottom of the position panel.
        /// </summary>
        private Label PGapLabel;
        /// <summary>
        /// Time line under the date, with its fractional digits chosen by SetValues.
        /// </summary>
        private Label timeLabel;
        /// <summary>
        /// Holds the date and time lines, and is placed under the position panel.
        /// </summary>
        private TableLayoutPanel DateTimeTableLayoutPanel;

        #endregion
    }
}
