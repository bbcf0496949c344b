/*
 * Shows the live status of a two-sided measuring device. SetValues parses each status block into
 * the data-panel labels, two VectorGraph diagrams and the recording state. ChangeSetup copies the
 * device's setup into the combo boxes. The setup and recording buttons turn the combo selections
 * into compact command strings and pass every command to OnHasCommand. The inherited recording and
 * delayedRecording flags are set in SetValues and read by ChangeSetupEnabled and
 * startRecordButton_Click, so start versus stop follows the last block received. Layout is driven
 * by code: SizeChanged handlers rescale the label grid and the diagrams whenever a panel is
 * resized, including by the two maximize toggles.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace PowerView2
{
    /// <summary>
    /// Summary description for StatusScreen.
    /// </summary>
    public class StatusScreen350 : StatusScreen
    {
        /// <summary>
        /// Normal size of the data panel, captured at the end of the constructor after any
        /// shrinking there; button1_Click restores it when leaving full-screen.
        /// </summary>
        Size groupSize;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Starts disabled in the designer; SetValues enables it on the first block and relabels it
        /// Start or Stop from the status word.
        /// </summary>
        private System.Windows.Forms.Button startRecordButton;
        /// <summary>
        /// Also disabled until the first block; after that SetValues enables it only while the
        /// record count is not "0".
        /// </summary>
        private System.Windows.Forms.Button downloadButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox rightCTCombo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox leftCTCombo;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Index 0 is "Auto" and manual configurations follow it, so device configuration numbers
        /// map to index config + 1. The selected index is also sent directly in the setup commands.
        /// </summary>
        private System.Windows.Forms.ComboBox configCombo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox storeModeCombo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox storeRateCombo;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Shows the computer's time as it was when the last block or setup was processed; it is
        /// not a running clock.
        /// </summary>
        private System.Windows.Forms.Label compClock;
        /// <summary>
        /// Shows the device clock from the last block or setup, always displayed two seconds ahead
        /// of the value received.
        /// </summary>
        private System.Windows.Forms.Label ep350Clock;
        /// <summary>
        /// Its Enabled state is what ChangeSetupEnabled compares against, so it must be switched
        /// only together with the five setup combos.
        /// </summary>
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Shows On, Delayed Start or Off, decided from bits 0 and 4 of the status word in
        /// SetValues.
        /// </summary>
        private System.Windows.Forms.Label recordingLabel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label calDate;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Despite showing a supply state, it displays only On or Off, from a threshold test on the
        /// raw value.
        /// </summary>
        private System.Windows.Forms.Label psVolt;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Shows the raw battery reading scaled to volts with two decimals.
        /// </summary>
        private System.Windows.Forms.Label batteryVolt;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// SetValues compares its text to "0" to decide whether downloading is possible, so its
        /// format must stay a plain integer.
        /// </summary>
        private System.Windows.Forms.Label recordNum;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Hidden by ChangeSetupEnabled while a delayed start is pending.
        /// </summary>
        private System.Windows.Forms.Label startTime;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Black data panel holding the reading grid. Its SizeChanged handler repositions and
        /// re-fonts every grid label, and button1_Click toggles it to full-screen.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label freq;
        /// <summary>
        /// Labels whose Name starts with "lab" are treated as captions by groupBox3_SizeChanged and
        /// right-aligned. Renaming one so it loses that prefix, or giving a value label that
        /// prefix, changes how it is placed.
        /// </summary>
        private System.Windows.Forms.Label lab07;
        private System.Windows.Forms.Label vub;
        private System.Windows.Forms.Label lab06;
        private System.Windows.Forms.Label thdv3;
        private System.Windows.Forms.Label lab05;
        private System.Windows.Forms.Label thdv2;
        private System.Windows.Forms.Label lab04;
        private System.Windows.Forms.Label thdv1;
        private System.Windows.Forms.Label lab03;
        private System.Windows.Forms.Label v3;
        private System.Windows.Forms.Label lab02;
        private System.Windows.Forms.Label v2;
        private System.Windows.Forms.Label lab01;
        private System.Windows.Forms.Label v1;
        private System.Windows.Forms.Label lab00;
        /// <summary>
        /// The side headings are not part of the layout grid, so they keep their designer positions
        /// when the panel is resized.
        /// </summary>
        private System.Windows.Forms.Label rightLabel;
        private System.Windows.Forms.Label leftLabel;
        private System.Windows.Forms.Label iub2;
        private System.Windows.Forms.Label pf3;
        private System.Windows.Forms.Label iub;
        private System.Windows.Forms.Label lab66;
        private System.Windows.Forms.Label lab46;
        private System.Windows.Forms.Label lab26;
        private System.Windows.Forms.Label thdi6;
        private System.Windows.Forms.Label pf2;
        private System.Windows.Forms.Label thdi3;
        private System.Windows.Forms.Label lab65;
        private System.Windows.Forms.Label lab45;
        private System.Windows.Forms.Label lab25;
        private System.Windows.Forms.Label thdi5;
        private System.Windows.Forms.Label pf1;
        private System.Windows.Forms.Label thdi2;
        private System.Windows.Forms.Label lab64;
        private System.Windows.Forms.Label lab44;
        private System.Windows.Forms.Label lab24;
        private System.Windows.Forms.Label thdi4;
        private System.Windows.Forms.Label kwt;
        private System.Windows.Forms.Label thdi1;
        private System.Windows.Forms.Label lab63;
        private System.Windows.Forms.Label lab43;
        private System.Windows.Forms.Label lab23;
        private System.Windows.Forms.Label i6;
        private System.Windows.Forms.Label kw3;
        private System.Windows.Forms.Label i3;
        private System.Windows.Forms.Label lab62;
        private System.Windows.Forms.Label lab42;
        private System.Windows.Forms.Label lab22;
        private System.Windows.Forms.Label i5;
        private System.Windows.Forms.Label kw2;
        private System.Windows.Forms.Label i2;
        private System.Windows.Forms.Label lab61;
        private System.Windows.Forms.Label lab41;
        private System.Windows.Forms.Label lab21;
        private System.Windows.Forms.Label i4;
        private System.Windows.Forms.Label lab60;
        private System.Windows.Forms.Label kw1;
        private System.Windows.Forms.Label lab40;
        private System.Windows.Forms.Label i1;
        private System.Windows.Forms.Label lab20;
        private System.Windows.Forms.Label pft;
        private System.Windows.Forms.Label lab47;
        private System.Windows.Forms.Label pft2;
        private System.Windows.Forms.Label pf6;
        private System.Windows.Forms.Label lab87;
        private System.Windows.Forms.Label lab86;
        private System.Windows.Forms.Label pf5;
        private System.Windows.Forms.Label lab85;
        private System.Windows.Forms.Label pf4;
        private System.Windows.Forms.Label lab84;
        private System.Windows.Forms.Label kwt2;
        private System.Windows.Forms.Label lab83;
        private System.Windows.Forms.Label kw6;
        private System.Windows.Forms.Label lab82;
        private System.Windows.Forms.Label kw5;
        private System.Windows.Forms.Label lab81;
        private System.Windows.Forms.Label kw4;
        private System.Windows.Forms.Label lab80;
        /// <summary>
        /// Hosts leftGraph. The width of exactly 350 set in the designer is the marker
        /// button1_Click_1 uses to detect the normal layout.
        /// </summary>
        private System.Windows.Forms.GroupBox leftGroup;
        private System.Windows.Forms.GroupBox rightGroup;

        /// <summary>
        /// Created in the constructor, not in the designer. Both share the same voltage angles.
        /// leftGraph receives the first current block and rightGraph the second.
        /// </summary>
        VectorGraph leftGraph, rightGraph;
        /// <summary>
        /// Toggles the data panel through button1_Click; its X position is recomputed on each
        /// toggle to stay 25 pixels from the panel's right edge.
        /// </summary>
        private System.Windows.Forms.Button minmaxButton;
        /// <summary>
        /// Sits inside rightGroup and toggles both diagram groups through button1_Click_1.
        /// </summary>
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// InitializeComponent must run first because the diagram setup below reads configCombo and
        /// the group sizes created there.
        /// </summary>
        public StatusScreen350()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The diagrams are created in code, not in the designer. Their size follows the group
            // boxes through the SizeChanged handlers, with a 15-pixel margin.
            leftGraph = new VectorGraph(true, false, configCombo.SelectedIndex);
            leftGroup.SizeChanged += new EventHandler(leftGroup_SizeChanged);
            leftGraph.Size = new System.Drawing.Size(leftGroup.Width - 15, leftGroup.Height - 15);
            leftGraph.Location = new System.Drawing.Point(8, 13);
            leftGraph.TabIndex = 0;
            leftGraph.Text = " ";

            // As for leftGraph, the last argument is the combo's current index. The designer code
            // selects no item, so the index is -1 here until ChangeSetup selects one.
            rightGraph = new VectorGraph(false, false, configCombo.SelectedIndex);
            rightGroup.SizeChanged += new EventHandler(rightGroup_SizeChanged);
            rightGraph.Size = new System.Drawing.Size(rightGroup.Width - 15, rightGroup.Height - 15);
            rightGraph.Location = new System.Drawing.Point(6, 15);
            rightGraph.TabIndex = 0;
            rightGraph.Text = " ";

            // Adding the graphs as children places their Location values relative to the group
            // boxes, not to this control.
            rightGroup.Controls.Add(rightGraph);
            leftGroup.Controls.Add(leftGraph);

            // Nothing is known about the device yet, so the start/stop button logic starts from
            // the not-recording state until the first SetValues.
            recording = false;

            // Both graphs get the same fixed first three arguments; only the last one comes from
            // the configuration combo.
            leftGraph.setConfig(3, 3, 2, configCombo.SelectedIndex);
            rightGraph.setConfig(3, 3, 2, configCombo.SelectedIndex);

            // Replaces the designer text of item 5 so the label can include the ½ character.
            configCombo.Items[5] = "Man 2" + '½' + " Element";

            // Registered before the width check so that assigning groupBox3.Width in the first
            // branch fires the handler and relays out the labels. The else branch calls it
            // directly because no size change happens there.
            groupBox3.SizeChanged += new EventHandler(groupBox3_SizeChanged);
            // If the data panel is wider than the space left of the 255-pixel margin, it is shrunk
            // and the two diagram groups are split across its width. Otherwise the labels are laid
            // out at the current size.
            if (groupBox3.Width > this.Width - 255)
            {
                // With the designer size of 963, the limit is 963 - 255 = 708, so the 706-pixel
                // panel is left alone. At a form width of 900 the panel becomes 645, leftGroup
                // 645/2 - 5 = 317 and rightGroup 327.
                groupBox3.Width = this.Width - 255;
                leftGroup.Width = groupBox3.Width/2 - 5;
                rightGroup.Width = groupBox3.Width/2 + 5;
                // Keeps a 10-pixel gap between the two diagram groups after their widths change.
                rightGroup.Location = new Point(leftGroup.Location.X + leftGroup.Width + 10, rightGroup.Location.Y);
            }
            else
                groupBox3_SizeChanged(groupBox3, EventArgs.Empty);

            // Stores the normal size so the maximize toggle can restore it.
            groupSize = groupBox3.Size;
        }

        /// <summary>
        /// Lays out the data labels as a grid of columns, with a font scaled to the panel width.
        /// For example, a width of 706 gives about 9.4 pt. Each pair of arrays is a caption column
        /// followed by its value column.
        /// </summary>
        void groupBox3_SizeChanged(object sender, EventArgs e)
        {
            // The placeholder takes a row slot so that columns without a total row stay aligned
            // with the power columns. It is never added to the form.
            Label placeholder = new Label();
            // Each array is one column read top to bottom. The first pair has nine rows because it
            // ends with the frequency row; the others have eight.
            Label[] ar1 = new Label[] { lab00, lab01, lab02, placeholder, lab03, lab04, lab05, lab06, lab07 };
            Label[] ar2 = new Label[] { v1, v2, v3, placeholder, thdv1, thdv2, thdv3, vub, freq };
            Label[] ar3 = new Label[] { lab20, lab21, lab22, placeholder, lab23, lab24, lab25, lab26 };
            Label[] ar4 = new Label[] { i1, i2, i3, placeholder, thdi1, thdi2, thdi3, iub };
            // The power columns are the only ones with a real entry in the fourth slot (the kW
            // total), which is why the other columns put the placeholder there.
            Label[] ar5 = new Label[] { lab40, lab41, lab42, lab43, lab44, lab45, lab46, lab47 };
            Label[] ar6 = new Label[] { kw1, kw2, kw3, kwt, pf1, pf2, pf3, pft };
            Label[] ar7 = new Label[] { lab60, lab61, lab62, placeholder, lab63, lab64, lab65, lab66 };
            Label[] ar8 = new Label[] { i4, i5, i6, placeholder, thdi4, thdi5, thdi6, iub2 };
            Label[] ar9 = new Label[] { lab80, lab81, lab82, lab83, lab84, lab85, lab86, lab87 };
            Label[] ar10 = new Label[] { kw4, kw5, kw6, kwt2, pf4, pf5, pf6, pft2 };

            // The font size is the panel width divided by 75, so full-screen mode enlarges every
            // reading.
            v1.Font = new Font("Arial", groupBox3.Width / 75f);
            v1.Refresh();
            // v1 is AutoSize, so after the refresh its size reflects the new font and also the
            // length of whatever text it shows at that moment; the grid pitch therefore varies
            // with the current voltage text.
            int width = v1.Width, height = v1.Height;
            // Row and column pitch are 1.25 times the size of the first value label after its font
            // is changed. That is why v1 is refreshed first.
            int topspace = (int)Math.Round(height * 1.25f), leftspace = (int)Math.Round(width * 1.25f);

            // The grid starts 37 pixels from the left edge and two row pitches from the top,
            // leaving the side headings and minmaxButton above it.
            int left = 37, top = topspace*2;

            // Ten columns, alternating caption and value, all advanced by the same leftspace.
            Label[][] lines = new Label[][] { ar1, ar2, ar3, ar4, ar5, ar6, ar7, ar8, ar9, ar10 };
            Graphics d;

            // This Graphics object is used only to measure caption text in the current font.
            d = v1.CreateGraphics();

            foreach (Label[] line in lines)
            {
                foreach (Label item in line)
                {
                    // Every label, including the unused placeholder, takes v1's new font, so the
                    // whole grid scales together.
                    item.Font = v1.Font;
                    // Captions are right-aligned against the next column by subtracting their
                    // measured text width. Values are left-aligned at the column start.
                    if (item.Name.StartsWith("lab"))
                        item.Location = new Point(left + leftspace - (int)d.MeasureString(item.Text, item.Font).Width - 10, top);
                    else
                        item.Location = new Point(left, top);
                    // The placeholder also advances top, which leaves an empty row in the columns
                    // that have no total.
                    top += topspace;
                }
                // Every column restarts at the first caption's row. lab00 was placed at topspace*2
                // in the first pass.
                top = lab00.Location.Y;
                // Value columns start exactly where their caption column's right-aligned text ends
                // plus 10 pixels.
                left += leftspace;
            }
        }

        /// <summary>
        /// Fires on any resize of rightGroup, including the constructor's width change and the
        /// diagram toggle, keeping the graph 15 pixels smaller in both directions.
        /// </summary>
        void rightGroup_SizeChanged(object sender, EventArgs e)
        {
            rightGraph.Size = new System.Drawing.Size(rightGroup.Width - 15, rightGroup.Height - 15);
        }

        /// <summary>
        /// Same rule as rightGroup_SizeChanged, applied to the left diagram.
        /// </summary>
        void leftGroup_SizeChanged(object sender, EventArgs e)
        {
            leftGraph.Size = new System.Drawing.Size(leftGroup.Width - 15, leftGroup.Height - 15);
        }


        /// <summary>
        /// Parses one status block from the device at fixed byte offsets and refreshes every field,
        /// both vector diagrams and the recording state. The reads from offset 464 onward have no
        /// Seek between them, so their order must match the block layout exactly: moving, adding or
        /// removing any read shifts every value after it.
        /// </summary>
        public override void SetValues(byte[] data)
        {
            // The buttons start disabled in the designer and are enabled by the first block
            // received. Download is then re-evaluated below from the record count.
            if (!downloadButton.Enabled)
            {
                downloadButton.Enabled = true;
                startRecordButton.Enabled = true;
            }
            
            // BinaryReader reads little-endian values. The last read ends at offset 644, so a
            // shorter block throws EndOfStreamException partway through, leaving the labels
            // already set updated and the rest unchanged.
            MemoryStream stream = new MemoryStream(data);
            BinaryReader reader = new BinaryReader(stream);

            // Calibration date is three Int16 values (year, month, day). Out-of-range values make
            // the DateTime constructor throw.
            reader.BaseStream.Seek(64, SeekOrigin.Begin);
            calDate.Text = new DateTime(reader.ReadInt16(), reader.ReadInt16(), reader.ReadInt16()).ToString("MMM dd, yyyy");
            // The start time occupies offsets 380 to 391, ending exactly where the device clock at
            // 392 begins.
            reader.BaseStream.Seek(380, SeekOrigin.Begin);
            // Start time is six Int16 values: year, month, day, hour, minute, second.
            startTime.Text = new DateTime(reader.ReadInt16(), reader.ReadInt16(), reader.ReadInt16(), reader.ReadInt16(), reader.ReadInt16(), reader.ReadInt16()).ToString("MMM dd, yyyy HH:mm:ss");

            // Offset 406 holds the record count as a four-byte unsigned value.
            reader.BaseStream.Seek(406, SeekOrigin.Begin);
            // The count becomes text first, and the Download decision is then made on that text.
            recordNum.Text = reader.ReadUInt32().ToString();
            // Download is only allowed when at least one record is stored.
            downloadButton.Enabled = recordNum.Text != "0";
            // Offsets 436 and 438 are two consecutive Int16 readings, battery then supply.
            reader.BaseStream.Seek(436, SeekOrigin.Begin);
            // The raw value is scaled as a fraction of 4096 times 5 V. For example, 2048 gives
            // 2.50 V.
            batteryVolt.Text = (reader.ReadInt16() / 4096.0f * 5).ToString("0.00") + " V";
            // The Int16 read immediately after the battery value, at offset 438, is only compared
            // against 2000 to show On or Off.
            psVolt.Text = (reader.ReadInt16() > 2000 ? "On" : "Off");

            // Seeks back to the device clock at 392, because offsets are not read in ascending
            // order.
            reader.BaseStream.Seek(392, SeekOrigin.Begin);
            // Taken at processing time, so the two clock labels can be compared side by side.
            compClock.Text = "Computer Clock: " + DateTime.Now.ToString("MMM dd, yyyy HH:mm:ss");
            
            // Reads offsets 392 to 403. Like the other dates, an out-of-range field makes the
            // DateTime constructor throw.
            DateTime epClock = new DateTime(reader.ReadInt16(), reader.ReadInt16(), reader.ReadInt16(), reader.ReadInt16(), reader.ReadInt16(), reader.ReadInt16());
            // The device clock is shown two seconds ahead of the value read. ChangeSetup applies
            // the same offset.
            ep350Clock.Text = "EP350 Clock: " + epClock.AddSeconds(2).ToString("MMM dd, yyyy HH:mm:ss");


            // The status word is read only after the clocks, and the flags it sets must be in
            // place before ChangeSetupEnabled.
            reader.BaseStream.Seek(412, SeekOrigin.Begin);
            // Bit 0 of the status word means recording. Bit 4 (value % 32 >= 16) means a delayed
            // start. For example, 17 sets both flags and 16 sets only delayed.
            Int16 Rec = reader.ReadInt16();
            // C# remainders keep the sign of the dividend. For a negative status word, Rec % 2 is
            // -1 for odd values, so recording still follows bit 0.
            recording = (Rec) % 2 != 0;
            // For a negative status word, Rec % 32 is zero or negative, so delayedRecording is
            // false whatever bit 4 holds.
            delayedRecording = ((Rec) % 32) >= 16;

            // A pending delayed start is treated like active recording: the button offers Stop and
            // the setup controls are locked.
            if (recording || delayedRecording)
            {
                recordingLabel.Text = (recording ? "On" : "Delayed Start");
                startRecordButton.Text = "Stop Recording";
                // Alpha 80 gives a semi-transparent red, so the button reads as a stop action.
                startRecordButton.BackColor = Color.FromArgb(80, Color.Red);
            }
            else
            {
                recordingLabel.Text = "Off";
                startRecordButton.Text = "Start Recording";
                // Same light green the designer gives the button, so the idle look matches the
                // initial state.
                startRecordButton.BackColor = Color.FromArgb(192, 255, 192);
            }

            // Must run after recording and delayedRecording are updated, because it locks the
            // setup controls from them.
            ChangeSetupEnabled();

            // Offsets 428 to 435 are not read by this method.
            reader.BaseStream.Seek(424, SeekOrigin.Begin);
            // Frequency is stored in hundredths of a hertz. For example, 6001 gives 60.01 Hz.
            freq.Text = (reader.ReadInt32() / 100.0f).ToString("0.00") + " Hz";

            // Three consecutive Int32 voltages fill offsets 440 to 451; offsets 452 to 463 are
            // skipped by the Seek to 464.
            reader.BaseStream.Seek(440, SeekOrigin.Begin);
            // Voltages are in hundredths of a volt. For example, 12034 gives 120.34 V. These three
            // values are reused below for the vector diagram magnitudes.
            float voltageA = reader.ReadInt32() / 100.0f, voltageB = reader.ReadInt32() / 100.0f, voltageC = reader.ReadInt32() / 100.0f;

            // precision maps a unit key to a format string; this method uses the keys "V", "A" and
            // "kW".
            v1.Text = voltageA.ToString((string)precision["V"]) + " V";
            v2.Text = voltageB.ToString((string)precision["V"]) + " V";
            v3.Text = voltageC.ToString((string)precision["V"]) + " V";

            // From here on, every read advances the position implicitly, so this Seek is the only
            // anchor for everything up to offset 644.
            reader.BaseStream.Seek(464, SeekOrigin.Begin);
            thdv1.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";
            thdv2.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";
            thdv3.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";
            vub.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";

            // The left-side current block follows directly after the voltage unbalance: three
            // Int32 currents, then three THD values and the unbalance, all in hundredths.
            float currentA1 = reader.ReadInt32() / 100.0f, currentB1 = reader.ReadInt32() / 100.0f, currentC1 = reader.ReadInt32() / 100.0f;

            // The current magnitudes are kept as floats because the graphs use them again later.
            i1.Text = currentA1.ToString((string)precision["A"]) + " A";
            i2.Text = currentB1.ToString((string)precision["A"]) + " A";
            i3.Text = currentC1.ToString((string)precision["A"]) + " A";
            thdi1.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";
            thdi2.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";
            thdi3.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";
            iub.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";

            // The right-side current block has the same layout as the left and follows straight
            // after it.
            float currentA2 = reader.ReadInt32() / 100.0f, currentB2 = reader.ReadInt32() / 100.0f, currentC2 = reader.ReadInt32() / 100.0f;

            i4.Text = currentA2.ToString((string)precision["A"]) + " A";
            i5.Text = currentB2.ToString((string)precision["A"]) + " A";
            i6.Text = currentC2.ToString((string)precision["A"]) + " A";
            thdi4.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";
            thdi5.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";
            thdi6.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";
            iub2.Text = (reader.ReadInt16() / 100.0f).ToString("0.00") + " %";

            // Each phase record is four Int32 values: power in thousandths of a kW, one value that
            // is skipped, the divisor used for the power factor, and one more skipped value.
            // power1 and powerf1 sum the three phases of one side to give its totals.
            float power1 = 0f, powerf1 = 0f, power;
            // The divisors are kept per phase, indexes 0 to 2 for the left side and 3 to 5 for the
            // right, because the total Lead or Lag test reuses them.
            float[] powerfactor = new float[6];

            // Each power record is 16 bytes, so the six records span offsets 512 to 607.
            power = reader.ReadInt32() / 1000.0f;
            power1 += power;
            kw1.Text = power.ToString((string)precision["kW"]) + " kW";
            reader.ReadInt32();
            powerfactor[0] = reader.ReadInt32() / 1000.0f;
            reader.ReadInt32();
            powerf1 += powerfactor[0];
            // The power factor is |power / divisor|. For example, 0.80 / 1.00 gives 0.80. If
            // either value is within 0.01 of zero, the label shows "1.00" rather than dividing by
            // a near-zero number.
            if (Math.Abs(powerfactor[0]) > .01f && Math.Abs(power) > .01f)
                pf1.Text = Math.Abs(power / powerfactor[0]).ToString("0.00");
            else
                pf1.Text = "1.00";

            // Second left phase, same record layout and same fallback as the first.
            power = reader.ReadInt32() / 1000.0f;
            power1 += power;
            kw2.Text = power.ToString((string)precision["kW"]) + " kW";
            reader.ReadInt32();
            powerfactor[1] = reader.ReadInt32() / 1000.0f;
            reader.ReadInt32();
            powerf1 += powerfactor[1];
            if (Math.Abs(powerfactor[1]) > .01f && Math.Abs(power) > .01f)
                pf2.Text = Math.Abs(power / powerfactor[1]).ToString("0.00");
            else
                pf2.Text = "1.00";

            power = reader.ReadInt32() / 1000.0f;
            power1 += power;
            kw3.Text = power.ToString((string)precision["kW"]) + " kW";
            reader.ReadInt32();
            powerfactor[2] = reader.ReadInt32() / 1000.0f;
            reader.ReadInt32();
            powerf1 += powerfactor[2];
            if (Math.Abs(powerfactor[2]) > .01f && Math.Abs(power) > .01f)
                pf3.Text = Math.Abs(power / powerfactor[2]).ToString("0.00");
            else
                pf3.Text = "1.00";

            // For example, phase powers 1.2, 1.0 and 0.8 kW sum to 3.0, and divisors 1.5, 1.25 and
            // 1.0 sum to 3.75, so the total label shows 0.80.
            kwt.Text = power1.ToString((string)precision["kW"]) + " kW";
            if (Math.Abs(powerf1) > .01f && Math.Abs(power1) > .01f)
                pft.Text = Math.Abs(power1 / powerf1).ToString("0.00");
            else
                pft.Text = "1.00";

            // The accumulators are reset so the right-side totals do not include left-side phases.
            power1 = 0f;
            // Without this reset, kwt2 and pft2 would include the left-side phases.
            powerf1 = 0f;

            // First right-side phase; it uses the same layout and fallback as the left ones,
            // indexes 3 to 5.
            power = reader.ReadInt32() / 1000.0f;
            power1 += power;
            kw4.Text = power.ToString((string)precision["kW"]) + " kW";
            reader.ReadInt32();
            powerfactor[3] = reader.ReadInt32() / 1000.0f;
            reader.ReadInt32();
            powerf1 += powerfactor[3];
            if (Math.Abs(powerfactor[3]) > .01f && Math.Abs(power) > .01f)
                pf4.Text = Math.Abs(power / powerfactor[3]).ToString("0.00");
            else
                pf4.Text = "1.00";

            power = reader.ReadInt32() / 1000.0f;
            power1 += power;
            kw5.Text = power.ToString((string)precision["kW"]) + " kW";
            reader.ReadInt32();
            powerfactor[4] = reader.ReadInt32() / 1000.0f;
            reader.ReadInt32();
            powerf1 += powerfactor[4];
            if (Math.Abs(powerfactor[4]) > .01f && Math.Abs(power) > .01f)
                pf5.Text = Math.Abs(power / powerfactor[4]).ToString("0.00");
            else
                pf5.Text = "1.00";

            power = reader.ReadInt32() / 1000.0f;
            power1 += power;
            kw6.Text = power.ToString((string)precision["kW"]) + " kW";
            reader.ReadInt32();
            powerfactor[5] = reader.ReadInt32() / 1000.0f;
            reader.ReadInt32();
            powerf1 += powerfactor[5];
            if (Math.Abs(powerfactor[5]) > .01f && Math.Abs(power) > .01f)
                pf6.Text = Math.Abs(power / powerfactor[5]).ToString("0.00");
            else
                pf6.Text = "1.00";

            // Same total rule as the left side, using only the three right-side records.
            kwt2.Text = power1.ToString((string)precision["kW"]) + " kW";
            if (Math.Abs(powerf1) > .01f && Math.Abs(power1) > .01f)
                pft2.Text = Math.Abs(power1 / powerf1).ToString("0.00");
            else
                pft2.Text = "1.00";

            // The vector angles follow the last power record: three voltage angles, then three
            // left-side currents, then three right-side currents, each in hundredths.
            float[] volt = new float[3], curr1 = new float[3], curr2 = new float[3];

            // The nine angles fill offsets 608 to 643; for example, a raw 12000 becomes 120.00.
            for (int i = 0; i < 3; i++)
                volt[i] = reader.ReadInt32() / 100.0f;

            for (int i = 0; i < 3; i++)
                curr1[i] = reader.ReadInt32() / 100.0f;

            for (int i = 0; i < 3; i++)
                curr2[i] = reader.ReadInt32() / 100.0f;

            // Channel codes: 1 to 3 are voltages A to C, 10/20/30 are left-side currents, and
            // 40/50/60 are right-side currents. Magnitudes are added in that fixed order, so each
            // list holds only the channels the graph reports.
            int[] leftChannels = leftGraph.GetChannels(), rightChannels = rightGraph.GetChannels();

            
            // At most three voltages and three currents can be added per graph, hence a capacity
            // of 6.
            List<float> leftPower = new List<float>(6), rightPower = new List<float>(6);

            // Voltages are checked before currents, so each list holds voltages first and then
            // currents, in phase order.
            if (leftChannels.Contains(1))
                leftPower.Add(voltageA);
            if (leftChannels.Contains(2))
                leftPower.Add(voltageB);
            if (leftChannels.Contains(3))
                leftPower.Add(voltageC);

            if (rightChannels.Contains(1))
                rightPower.Add(voltageA);
            if (rightChannels.Contains(2))
                rightPower.Add(voltageB);
            if (rightChannels.Contains(3))
                rightPower.Add(voltageC);

            // Only codes 10, 20 and 30 are checked for the left graph, and only 40, 50 and 60 for
            // the right.
            if (leftChannels.Contains(10))
                leftPower.Add(currentA1);
            if (leftChannels.Contains(20))
                leftPower.Add(currentB1);
            if (leftChannels.Contains(30))
                leftPower.Add(currentC1);

            if (rightChannels.Contains(40))
                rightPower.Add(currentA2);
            if (rightChannels.Contains(50))
                rightPower.Add(currentB2);
            if (rightChannels.Contains(60))
                rightPower.Add(currentC2);

            // Both graphs get the same voltage angles; only the current angles and magnitude lists
            // differ between them.
            leftGraph.setVectors(volt, curr1, new float[0], leftPower.ToArray());
            rightGraph.setVectors(volt, curr2, new float[0], rightPower.ToArray());

            // The Lead or Lag suffix is added only when the label is not exactly "1.00". This
            // covers both the near-zero fallback and a computed ratio that rounds to 1.00. Phase 1
            // uses the current angle alone; phases 2 and 3 use the current angle minus that
            // phase's voltage angle.
            if (pf1.Text != "1.00")
            {
                if (curr1[0] > 0)
                    pf1.Text += " Lead";
                else
                    pf1.Text += " Lag";
            }

            // For example, a current angle of -150 and a voltage angle of -120 give -30, which is
            // not above zero, so " Lag" is added.
            if (pf2.Text != "1.00")
            {
                // A difference of exactly zero also gives " Lag".
                if (curr1[1] - volt[1] > 0)
                    pf2.Text += " Lead";
                else
                    pf2.Text += " Lag";
            }

            if (pf3.Text != "1.00")
            {
                if (curr1[2] - volt[2] > 0)
                    pf3.Text += " Lead";
                else
                    pf3.Text += " Lag";
            }

            if (pf4.Text != "1.00")
            {
                // Same rule as pf1, applied to the first right-side current angle.
                if (curr2[0] > 0)
                    pf4.Text += " Lead";
                else
                    pf4.Text += " Lag";
            }

            if (pf5.Text != "1.00")
            {
                if (curr2[1] - volt[1] > 0)
                    pf5.Text += " Lead";
                else
                    pf5.Text += " Lag";
            }

            if (pf6.Text != "1.00")
            {
                if (curr2[2] - volt[2] > 0)
                    pf6.Text += " Lead";
                else
                    pf6.Text += " Lag";
            }


            // These configuration adjustments run after the per-phase suffixes, so they only
            // change the total Lead or Lag decision.
            float powerf;
            // volt is replaced by a new array with phase A's angle repeated, so the total's phase
            // 2 and 3 terms measure the current against phase A's voltage. The graphs already
            // received the original angles.
            if (configCombo.Text.Contains("1 Phase - 2 Wire"))
                volt = new float[] { volt[0], volt[0], volt[0] };
            else if (configCombo.Text.Contains("1 Phase - 3 Wire"))
            {
                // On a single-phase three-wire setup, the third phase is left out of both totals.
                powerfactor[2] = 0;
                powerfactor[5] = 0;
            }
            
            // The test is on the label text, so a total that rounds to 1.00 gets no suffix, just
            // like the near-zero fallback.
            if (pft.Text != "1.00")
            {
                // The sign of the divisor-weighted sum of angle sines decides Lead (positive) or
                // Lag (zero or negative) for the total.
                powerf = powerfactor[0] * MyMath.Sin(curr1[0]) + powerfactor[1] * MyMath.Sin(curr1[1] - volt[1]) + powerfactor[2] * MyMath.Sin(curr1[2] - volt[2]);
                if (powerf > 0)
                    pft.Text += " Lead";
                else
                    pft.Text += " Lag";
            }

            if (pft2.Text != "1.00")
            {
                // Uses the right-side divisors and current angles against the same voltage angles
                // as the left total.
                powerf = powerfactor[3] * MyMath.Sin(curr2[0]) + powerfactor[4] * MyMath.Sin(curr2[1] - volt[1]) + powerfactor[5] * MyMath.Sin(curr2[2] - volt[2]);
                if (powerf > 0)
                    pft2.Text += " Lead";
                else
                    pft2.Text += " Lag";
            }
        }

        private void downloadButton_Click(object sender, System.EventArgs e)
        {
            // Only raises the command; the transfer itself is handled by whatever listens to
            // OnHasCommand.
            OnHasCommand(new CommandArgs("DOWNLOAD"));
        }

        /// <summary>
        /// Called from SetValues after each status update, so the lock follows the device state on
        /// every block.
        /// </summary>
        private void ChangeSetupEnabled()
        {
            // Setup changes are only allowed while the device is neither recording nor waiting for
            // a delayed start.
            bool enable = !recording && !delayedRecording;

            // Controls are only touched when the state actually changes.
            if (updateButton.Enabled == !enable)
            {
                // On the first block of an idle device, updateButton is still disabled from the
                // designer and enable is true, so the condition holds and all six controls are
                // enabled together.
                updateButton.Enabled = enable;
                configCombo.Enabled = enable;
                storeModeCombo.Enabled = enable;
                storeRateCombo.Enabled = enable;
                leftCTCombo.Enabled = enable;
                rightCTCombo.Enabled = enable;
            }

            // The start time is hidden while a delayed start is pending.
            startTime.Visible = !delayedRecording;
        }

        /// <summary>
        /// Builds the setup command: "P", the storage rate in seconds as two big-endian bytes, then
        /// configuration, left CT, right CT and storage mode. Each byte is offset by 35 (36 for the
        /// CT indexes) to form a character.
        /// </summary>
        private void updateButton_Click(object sender, System.EventArgs e)
        {
            // The command is "P" followed by six characters, each formed by adding a fixed offset
            // to a small number.
            string value = "P";
            int rate;
            // Requires a selected rate: with no selection, SelectedItem is null and this line
            // throws.
            string s = storeRateCombo.SelectedItem.ToString();

            // Rate text is either "<n> s" or "<n> min". For example, "10 s" gives 10 and "15 min"
            // gives 900.
            if (s.EndsWith("s"))
                rate = Convert.ToInt16(s.Remove(s.Length - 2));
            else
                rate = Convert.ToInt16(s.Remove(s.Length - 4)) * 60;

            // The largest rate in the list is 30 min = 1800 seconds, which fits in the Int16 range
            // expected by the conversion.
            byte[] bytes = MyMath.WriteInt16BigEndian(rate);
            value = value + (char)(bytes[0]+35) + (char)(bytes[1]+35);

            // Configuration indexes 0 to 5 become characters 35 to 40.
            value += (char)(configCombo.SelectedIndex + 35);

            // Adding 36 equals the 1-based CT number plus 35, matching the lct - 1 conversion in
            // ChangeSetup.
            value += (char)(leftCTCombo.SelectedIndex + 36);

            value += (char)(rightCTCombo.SelectedIndex + 36);

            // Wrap Off gives 35 and Wrap On gives 36.
            value += (char)(35 + storeModeCombo.SelectedIndex);

            // Sent even if nothing changed; the listener receives the complete setup each time.
            OnHasCommand(new CommandArgs(value));
        }

        /// <summary>
        /// Fills the setup controls from the device's reported setup. It changes only selections
        /// and lists, not the enabled state.
        /// </summary>
        public override void ChangeSetup(int config, double storeRate, int lct, int rct, DateTime epClock, bool autoConfig, string configStr, bool wrap, int[] leftCT, int[] rightCT, bool clampL, bool clampR)
        {
            // Index 0 is "Auto", so manual configuration numbers are shifted up by one.
            if (!autoConfig)
                configCombo.SelectedIndex = config + 1;
            else
            {
                // Once item 0 has been overwritten, it keeps the detected text even after a later
                // manual selection, until the next auto setup replaces it.
                configCombo.SelectedIndex = 0;
                // In auto mode, the first entry is overwritten with the text describing the
                // detected configuration.
                configCombo.Items[0] = configStr;
            }

            // Both lists are rebuilt on every call, so the designer's placeholder items disappear
            // after the first call.
            leftCTCombo.Items.Clear();
            rightCTCombo.Items.Clear();
            // With a clamp, one "A Clamp" entry is listed per value in the array, in the array's
            // order.
            if (clampL)
            {
                foreach (int value in leftCT)
                    leftCTCombo.Items.Add(value.ToString() + "A Clamp");
                // CT numbers from the device are 1-based; combo indexes are 0-based.
                leftCTCombo.SelectedIndex = lct - 1;
            }
            else
            {
                // Without a clamp, a single fixed entry is listed and selected, so the command
                // sends CT index 0 + 36.
                leftCTCombo.Items.Add("WideRangeFlexCT ™");
                leftCTCombo.SelectedIndex = 0;
            }

            if (clampR)
            {
                foreach (int value in rightCT)
                    rightCTCombo.Items.Add(value.ToString() + "A Clamp");
                // For example, rct 2 selects index 1. An rct larger than the list makes
                // SelectedIndex throw ArgumentOutOfRangeException.
                rightCTCombo.SelectedIndex = rct - 1;
            }
            else
            {
                rightCTCombo.Items.Add("WideRangeFlexCT ™");
                rightCTCombo.SelectedIndex = 0;
            }

            // Same two-second display offset as in SetValues, so both sources show the device
            // clock consistently.
            ep350Clock.Text = "EP350 Clock: " + epClock.AddSeconds(2).ToString("MMM dd, yyyy HH:mm:ss");
            compClock.Text = "Computer Clock: " + DateTime.Now.ToString("MMM dd, yyyy HH:mm:ss");

            // The built text must equal an item in storeRateCombo exactly. For example, 300 gives
            // "5 min" and 15 gives "15 s".
            if (storeRate < 60)
                storeRateCombo.SelectedItem = storeRate.ToString() + " s";
            else
                storeRateCombo.SelectedItem = (storeRate / 60.0).ToString() + " min";

            // false selects "Wrap Off" (0) and true selects "Wrap On" (1).
            storeModeCombo.SelectedIndex = Convert.ToInt16(wrap);
        }

        /// <summary>
        /// Sends the same setup fields as Update Setup. The last byte also carries 64 to stop when
        /// recording or 128 to start. For example, starting with wrap on gives 1 + 128 + 35 = 164.
        /// </summary>
        private void startRecordButton_Click(object sender, System.EventArgs e)
        {
            // Builds the same first five characters as updateButton_Click; only the final
            // storage-mode character differs.
            string value = "P";
            int rate;
            // Like the update command, this needs a selected rate or it throws on the null
            // SelectedItem.
            string s = storeRateCombo.SelectedItem.ToString();

            if (s.EndsWith("s"))
                rate = Convert.ToInt16(s.Remove(s.Length - 2));
            else
                rate = Convert.ToInt16(s.Remove(s.Length - 4)) * 60;

            // The same rate parsing as updateButton_Click. Both copies must change together to
            // keep the two commands consistent.
            byte[] bytes = MyMath.WriteInt16BigEndian(rate);
            value = value + (char)(bytes[0]+35) + (char)(bytes[1]+35);

            value += (char)(configCombo.SelectedIndex + 35);

            value += (char)(leftCTCombo.SelectedIndex + 36);

            value += (char)(rightCTCombo.SelectedIndex + 36);

            // Starts from the storage mode, 0 or 1, which stays in the low bits of the final
            // character.
            int mask = storeModeCombo.SelectedIndex;
            // The flags come from the last SetValues, so the same button sends stop while the
            // device is recording or delayed, and start otherwise.
            if (recording || delayedRecording)
                mask += 64;
            else
                mask += 128;
            // For example, stopping with wrap off gives 0 + 64 + 35 = 99.
            value += (char)(mask +35);

            // The button's text and color are not changed here; they change only when the next
            // status block reports the new state.
            OnHasCommand(new CommandArgs(value));
        }

        /// <summary>
        /// Clears all readings and zeroes both diagrams when the device stops responding.
        /// </summary>
        public override void LostSignal()
        {
            // Only labels are reset here; the buttons and the recording flags keep their last
            // values.
            v1.Text = "000. V";
            v2.Text = "0. V";
            v3.Text = "0. V";

            i1.Text = "0. A";
            i2.Text = "0. A";
            i3.Text = "0. A";
            i4.Text = "0. A";
            i5.Text = "0. A";
            i6.Text = "0. A";

            thdi1.Text = "0. %";
            thdi2.Text = "0. %";
            thdi3.Text = "0. %";
            thdi4.Text = "0. %";
            thdi5.Text = "0. %";
            thdi6.Text = "0. %";

            thdv1.Text = "0. %";
            thdv2.Text = "0. %";
            thdv3.Text = "0. %";

            pf1.Text = "0.0";
            pf2.Text = "0.0";
            pf3.Text = "0.0";
            pf4.Text = "0.0";
            pf5.Text = "0.0";
            pf6.Text = "0.0";
            pft.Text = "0.0";
            pft2.Text = "0.0";

            kw1.Text = "0. kW";
            kw2.Text = "0. kW";
            kw3.Text = "0. kW";
            kw4.Text = "0. kW";
            kw5.Text = "0. kW";
            kw6.Text = "0. kW";
            kwt.Text = "0. kW";
            kwt2.Text = "0. kW";

            freq.Text = "0. Hz";
            vub.Text = "0. %";
            iub.Text = "0. %";

            // Freshly created arrays are zero-filled, so both graphs receive zero angles and
            // magnitudes.
            leftGraph.setVectors(new float[3], new float[6], new float[0], new float[9]);
            rightGraph.setVectors(new float[3], new float[6], new float[0], new float[9]);
        }

        /// <summary>
        /// Toggles the data panel between full-screen and its normal position. An X above 3 means
        /// it is currently in the normal position.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Brought to the front so the enlarged panel covers the setup, status and diagram
            // groups.
            groupBox3.BringToFront();
            Point pt = groupBox3.Location;
            // The designer places the panel at X 249 and full-screen places it at 0, so X tells
            // the two states apart.
            if (pt.X > 3)
            {
                groupBox3.Location = new Point(0, 0);
                // Takes this control's full size, and the size change fires groupBox3_SizeChanged,
                // which regrows the font and grid.
                groupBox3.Size = Size;
                // minmaxButton lives inside the panel, so its X is set relative to the new panel
                // width.
                minmaxButton.Location = new Point(groupBox3.Width - 25, minmaxButton.Location.Y);
            }
            else
            {
                // Back to the designer position, with the size saved by the constructor, which
                // again fires the relayout.
                groupBox3.Location = new Point(249, 41);
                groupBox3.Size = groupSize;
                minmaxButton.Location = new Point(groupBox3.Width - 25, minmaxButton.Location.Y);
            }
        }

        /// <summary>
        /// Toggles the two diagrams between splitting the whole screen and their designer layout. A
        /// left group width of exactly 350 marks the normal state.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            // Both groups are raised so that, when enlarged, they cover the data panel and the
            // side groups.
            rightGroup.BringToFront();
            leftGroup.BringToFront();
            // Any other width, including one set by the constructor's shrinking, is treated as the
            // enlarged state, and the next click restores the designer layout.
            if (leftGroup.Width == 350)
            {
                leftGroup.Location = new Point(0, 0);
                // Each group takes half the width and the full height. The resize fires the group
                // handlers, which keep each graph 15 pixels smaller.
                leftGroup.Size = new Size(this.Width / 2, this.Height);
                rightGroup.Location = new Point(this.Width / 2, 0);
                rightGroup.Size = new Size(this.Width / 2, this.Height);
                // button1 is a child of rightGroup, so this places it 15 pixels in from the
                // group's right edge and 15 pixels from its top.
                button1.Location = new Point(rightGroup.Width - 15 - button1.Width, 15);
            }
            else
            {
                // Restores the designer positions and sizes, which also resets the width marker to
                // 350.
                leftGroup.Location = new Point(249, 284);
                leftGroup.Size = new Size(350, 332);
                rightGroup.Location = new Point(605, 284);
                rightGroup.Size = leftGroup.Size;
                button1.Location = new Point(319, 8);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is released only on an explicit Dispose call, not during finalization.
            if( disposing )
            {
				if (components != null) 
				{
					components.Dispose();
				}
            }
            // The base class always runs its own cleanup, whatever disposing is.
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.startRecordButton = new System.Windows.Forms.Button();
            this.downloadButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.compClock = new System.Windows.Forms.Label();
            this.ep350Clock = new System.Windows.Forms.Label();
            this.updateButton = new System.Windows.Forms.Button();
            this.rightCTCombo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.leftCTCombo = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.configCombo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.storeModeCombo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.storeRateCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.psVolt = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.batteryVolt = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.recordNum = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.startTime = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.recordingLabel = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.calDate = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.minmaxButton = new System.Windows.Forms.Button();
            this.iub2 = new System.Windows.Forms.Label();
            this.pft2 = new System.Windows.Forms.Label();
            this.pft = new System.Windows.Forms.Label();
            this.pf6 = new System.Windows.Forms.Label();
            this.pf3 = new System.Windows.Forms.Label();
            this.iub = new System.Windows.Forms.Label();
            this.vub = new System.Windows.Forms.Label();
            this.lab87 = new System.Windows.Forms.Label();
            this.lab47 = new System.Windows.Forms.Label();
            this.lab66 = new System.Windows.Forms.Label();
            this.lab86 = new System.Windows.Forms.Label();
            this.lab46 = new System.Windows.Forms.Label();
            this.lab26 = new System.Windows.Forms.Label();
            this.lab06 = new System.Windows.Forms.Label();
            this.thdi6 = new System.Windows.Forms.Label();
            this.pf5 = new System.Windows.Forms.Label();
            this.pf2 = new System.Windows.Forms.Label();
            this.thdi3 = new System.Windows.Forms.Label();
            this.thdv3 = new System.Windows.Forms.Label();
            this.lab65 = new System.Windows.Forms.Label();
            this.lab85 = new System.Windows.Forms.Label();
            this.lab45 = new System.Windows.Forms.Label();
            this.lab25 = new System.Windows.Forms.Label();
            this.lab05 = new System.Windows.Forms.Label();
            this.thdi5 = new System.Windows.Forms.Label();
            this.pf4 = new System.Windows.Forms.Label();
            this.pf1 = new System.Windows.Forms.Label();
            this.thdi2 = new System.Windows.Forms.Label();
            this.thdv2 = new System.Windows.Forms.Label();
            this.lab64 = new System.Windows.Forms.Label();
            this.lab84 = new System.Windows.Forms.Label();
            this.lab44 = new System.Windows.Forms.Label();
            this.lab24 = new System.Windows.Forms.Label();
            this.lab04 = new System.Windows.Forms.Label();
            this.thdi4 = new System.Windows.Forms.Label();
            this.kwt2 = new System.Windows.Forms.Label();
            this.kwt = new System.Windows.Forms.Label();
            this.thdi1 = new System.Windows.Forms.Label();
            this.thdv1 = new System.Windows.Forms.Label();
            this.lab63 = new System.Windows.Forms.Label();
            this.lab83 = new System.Windows.Forms.Label();
            this.lab43 = new System.Windows.Forms.Label();
            this.lab23 = new System.Windows.Forms.Label();
            this.lab03 = new System.Windows.Forms.Label();
            this.i6 = new System.Windows.Forms.Label();
            this.kw6 = new System.Windows.Forms.Label();
            this.kw3 = new System.Windows.Forms.Label();
            this.i3 = new System.Windows.Forms.Label();
            this.v3 = new System.Windows.Forms.Label();
            this.lab62 = new System.Windows.Forms.Label();
            this.lab82 = new System.Windows.Forms.Label();
            this.lab42 = new System.Windows.Forms.Label();
            this.lab22 = new System.Windows.Forms.Label();
            this.lab02 = new System.Windows.Forms.Label();
            this.i5 = new System.Windows.Forms.Label();
            this.kw5 = new System.Windows.Forms.Label();
            this.kw2 = new System.Windows.Forms.Label();
            this.i2 = new System.Windows.Forms.Label();
            this.v2 = new System.Windows.Forms.Label();
            this.lab61 = new System.Windows.Forms.Label();
            this.lab81 = new System.Windows.Forms.Label();
            this.lab41 = new System.Windows.Forms.Label();
            this.lab21 = new System.Windows.Forms.Label();
            this.lab01 = new System.Windows.Forms.Label();
            this.i4 = new System.Windows.Forms.Label();
            this.lab60 = new System.Windows.Forms.Label();
            this.kw4 = new System.Windows.Forms.Label();
            this.lab80 = new System.Windows.Forms.Label();
            this.kw1 = new System.Windows.Forms.Label();
            this.lab40 = new System.Windows.Forms.Label();
            this.i1 = new System.Windows.Forms.Label();
            this.lab20 = new System.Windows.Forms.Label();
            this.v1 = new System.Windows.Forms.Label();
            this.lab00 = new System.Windows.Forms.Label();
            this.freq = new System.Windows.Forms.Label();
            this.rightLabel = new System.Windows.Forms.Label();
            this.leftLabel = new System.Windows.Forms.Label();
            this.lab07 = new System.Windows.Forms.Label();
            this.leftGroup = new System.Windows.Forms.GroupBox();
            this.rightGroup = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.rightGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // startRecordButton
            // 
            this.startRecordButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.startRecordButton.Enabled = false;
            this.startRecordButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.startRecordButton.FlatAppearance.BorderSize = 0;
            this.startRecordButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.startRecordButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.startRecordButton.Location = new System.Drawing.Point(51, 12);
            this.startRecordButton.Name = "startRecordButton";
            this.startRecordButton.Size = new System.Drawing.Size(130, 23);
            this.startRecordButton.TabIndex = 0;
            this.startRecordButton.Text = "Start Recording";
            this.startRecordButton.UseVisualStyleBackColor = false;
            this.startRecordButton.Click += new System.EventHandler(this.startRecordButton_Click);
            // 
            // downloadButton
            // 
            this.downloadButton.Enabled = false;
            this.downloadButton.Location = new System.Drawing.Point(341, 12);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Size = new System.Drawing.Size(130, 23);
            this.downloadButton.TabIndex = 0;
            this.downloadButton.Text = "Download Data";
            this.downloadButton.UseVisualStyleBackColor = true;
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.compClock);
            this.groupBox1.Controls.Add(this.ep350Clock);
            this.groupBox1.Controls.Add(this.updateButton);
            this.groupBox1.Controls.Add(this.rightCTCombo);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.leftCTCombo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.configCombo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.storeModeCombo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.storeRateCombo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 300);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Setup";
            // 
            // compClock
            // 
            this.compClock.AutoSize = true;
            this.compClock.Location = new System.Drawing.Point(9, 212);
            this.compClock.Name = "compClock";
            this.compClock.Size = new System.Drawing.Size(85, 13);
            this.compClock.TabIndex = 3;
            this.compClock.Text = "Computer Clock:";
            // 
            // ep350Clock
            // 
            this.ep350Clock.AutoSize = true;
            this.ep350Clock.Location = new System.Drawing.Point(22, 188);
            this.ep350Clock.Name = "ep350Clock";
            this.ep350Clock.Size = new System.Drawing.Size(72, 13);
            this.ep350Clock.TabIndex = 3;
            this.ep350Clock.Text = "EP350 Clock:";
            // 
            // updateButton
            // 
            this.updateButton.Enabled = false;
            this.updateButton.Location = new System.Drawing.Point(61, 251);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(118, 23);
            this.updateButton.TabIndex = 2;
            this.updateButton.Text = "Update Setup";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // rightCTCombo
            // 
            this.rightCTCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rightCTCombo.Enabled = false;
            this.rightCTCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rightCTCombo.FormattingEnabled = true;
            this.rightCTCombo.Items.AddRange(new object[] {
            "Selection 1",
            "Selection 2",
            "Selection 3",
            "Selection 4",
            "Selection 5",
            "Selection 6"});
            this.rightCTCombo.Location = new System.Drawing.Point(88, 140);
            this.rightCTCombo.Name = "rightCTCombo";
            this.rightCTCombo.Size = new System.Drawing.Size(146, 21);
            this.rightCTCombo.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(1, 143);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Right Side CTs:";
            // 
            // leftCTCombo
            // 
            this.leftCTCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.leftCTCombo.Enabled = false;
            this.leftCTCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.leftCTCombo.FormattingEnabled = true;
            this.leftCTCombo.Items.AddRange(new object[] {
            "Selection 1",
            "Selection 2",
            "Selection 3",
            "Selection 4",
            "Selection 5",
            "Selection 6",
            ""});
            this.leftCTCombo.Location = new System.Drawing.Point(88, 113);
            this.leftCTCombo.Name = "leftCTCombo";
            this.leftCTCombo.Size = new System.Drawing.Size(146, 21);
            this.leftCTCombo.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Left Side CTs:";
            // 
            // configCombo
            // 
            this.configCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.configCombo.Enabled = false;
            this.configCombo.FormattingEnabled = true;
            this.configCombo.Items.AddRange(new object[] {
            "Auto",
            "Man 1-Phase 2-Wire",
            "Man 1-Phase 3-Wire",
            "Man 3-Phase 3-Wire",
            "Man 3-Phase 4-Wire",
            "Man 2 Element"});
            this.configCombo.Location = new System.Drawing.Point(88, 86);
            this.configCombo.Name = "configCombo";
            this.configCombo.Size = new System.Drawing.Size(146, 21);
            this.configCombo.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Configuration:";
            // 
            // storeModeCombo
            // 
            this.storeModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.storeModeCombo.Enabled = false;
            this.storeModeCombo.FormattingEnabled = true;
            this.storeModeCombo.Items.AddRange(new object[] {
            "Wrap Off",
            "Wrap On"});
            this.storeModeCombo.Location = new System.Drawing.Point(88, 59);
            this.storeModeCombo.Name = "storeModeCombo";
            this.storeModeCombo.Size = new System.Drawing.Size(146, 21);
            this.storeModeCombo.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Storage Mode:";
            // 
            // storeRateCombo
            // 
            this.storeRateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.storeRateCombo.Enabled = false;
            this.storeRateCombo.FormattingEnabled = true;
            this.storeRateCombo.Items.AddRange(new object[] {
            "1 s",
            "5 s",
            "10 s",
            "15 s",
            "30 s",
            "1 min",
            "5 min",
            "10 min",
            "15 min",
            "30 min"});
            this.storeRateCombo.Location = new System.Drawing.Point(88, 32);
            this.storeRateCombo.Name = "storeRateCombo";
            this.storeRateCombo.Size = new System.Drawing.Size(146, 21);
            this.storeRateCombo.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Storage Rate:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.psVolt);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.batteryVolt);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.recordNum);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.startTime);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.recordingLabel);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.calDate);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(3, 347);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(240, 269);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Status";
            // 
            // psVolt
            // 
            this.psVolt.AutoSize = true;
            this.psVolt.Location = new System.Drawing.Point(117, 156);
            this.psVolt.Name = "psVolt";
            this.psVolt.Size = new System.Drawing.Size(0, 13);
            this.psVolt.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(32, 156);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 13);
            this.label10.TabIndex = 3;
            this.label10.Text = "Power Supply:";
            // 
            // batteryVolt
            // 
            this.batteryVolt.AutoSize = true;
            this.batteryVolt.Location = new System.Drawing.Point(117, 130);
            this.batteryVolt.Name = "batteryVolt";
            this.batteryVolt.Size = new System.Drawing.Size(0, 13);
            this.batteryVolt.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(25, 130);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(82, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = "Battery Voltage:";
            // 
            // recordNum
            // 
            this.recordNum.AutoSize = true;
            this.recordNum.Location = new System.Drawing.Point(117, 104);
            this.recordNum.Name = "recordNum";
            this.recordNum.Size = new System.Drawing.Size(0, 13);
            this.recordNum.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 104);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(87, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Num of Records:";
            // 
            // startTime
            // 
            this.startTime.AutoSize = true;
            this.startTime.Location = new System.Drawing.Point(117, 78);
            this.startTime.Name = "startTime";
            this.startTime.Size = new System.Drawing.Size(0, 13);
            this.startTime.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(49, 78);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Start Time:";
            // 
            // recordingLabel
            // 
            this.recordingLabel.AutoSize = true;
            this.recordingLabel.Location = new System.Drawing.Point(117, 52);
            this.recordingLabel.Name = "recordingLabel";
            this.recordingLabel.Size = new System.Drawing.Size(0, 13);
            this.recordingLabel.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(48, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "Recording:";
            // 
            // calDate
            // 
            this.calDate.AutoSize = true;
            this.calDate.Location = new System.Drawing.Point(117, 26);
            this.calDate.Name = "calDate";
            this.calDate.Size = new System.Drawing.Size(0, 13);
            this.calDate.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Calibration Date:";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Black;
            this.groupBox3.Controls.Add(this.minmaxButton);
            this.groupBox3.Controls.Add(this.iub2);
            this.groupBox3.Controls.Add(this.pft2);
            this.groupBox3.Controls.Add(this.pft);
            this.groupBox3.Controls.Add(this.pf6);
            this.groupBox3.Controls.Add(this.pf3);
            this.groupBox3.Controls.Add(this.iub);
            this.groupBox3.Controls.Add(this.vub);
            this.groupBox3.Controls.Add(this.lab87);
            this.groupBox3.Controls.Add(this.lab47);
            this.groupBox3.Controls.Add(this.lab66);
            this.groupBox3.Controls.Add(this.lab86);
            this.groupBox3.Controls.Add(this.lab46);
            this.groupBox3.Controls.Add(this.lab26);
            this.groupBox3.Controls.Add(this.lab06);
            this.groupBox3.Controls.Add(this.thdi6);
            this.groupBox3.Controls.Add(this.pf5);
            this.groupBox3.Controls.Add(this.pf2);
            this.groupBox3.Controls.Add(this.thdi3);
            this.groupBox3.Controls.Add(this.thdv3);
            this.groupBox3.Controls.Add(this.lab65);
            this.groupBox3.Controls.Add(this.lab85);
            this.groupBox3.Controls.Add(this.lab45);
            this.groupBox3.Controls.Add(this.lab25);
            this.groupBox3.Controls.Add(this.lab05);
            this.groupBox3.Controls.Add(this.thdi5);
            this.groupBox3.Controls.Add(this.pf4);
            this.groupBox3.Controls.Add(this.pf1);
            this.groupBox3.Controls.Add(this.thdi2);
            this.groupBox3.Controls.Add(this.thdv2);
            this.groupBox3.Controls.Add(this.lab64);
            this.groupBox3.Controls.Add(this.lab84);
            this.groupBox3.Controls.Add(this.lab44);
            this.groupBox3.Controls.Add(this.lab24);
            this.groupBox3.Controls.Add(this.lab04);
            this.groupBox3.Controls.Add(this.thdi4);
            this.groupBox3.Controls.Add(this.kwt2);
            this.groupBox3.Controls.Add(this.kwt);
            this.groupBox3.Controls.Add(this.thdi1);
            this.groupBox3.Controls.Add(this.thdv1);
            this.groupBox3.Controls.Add(this.lab63);
            this.groupBox3.Controls.Add(this.lab83);
            this.groupBox3.Controls.Add(this.lab43);
            this.groupBox3.Controls.Add(this.lab23);
            this.groupBox3.Controls.Add(this.lab03);
            this.groupBox3.Controls.Add(this.i6);
            this.groupBox3.Controls.Add(this.kw6);
            this.groupBox3.Controls.Add(this.kw3);
            this.groupBox3.Controls.Add(this.i3);
            this.groupBox3.Controls.Add(this.v3);
            this.groupBox3.Controls.Add(this.lab62);
            this.groupBox3.Controls.Add(this.lab82);
            this.groupBox3.Controls.Add(this.lab42);
            this.groupBox3.Controls.Add(this.lab22);
            this.groupBox3.Controls.Add(this.lab02);
            this.groupBox3.Controls.Add(this.i5);
            this.groupBox3.Controls.Add(this.kw5);
            this.groupBox3.Controls.Add(this.kw2);
            this.groupBox3.Controls.Add(this.i2);
            this.groupBox3.Controls.Add(this.v2);
            this.groupBox3.Controls.Add(this.lab61);
            this.groupBox3.Controls.Add(this.lab81);
            this.groupBox3.Controls.Add(this.lab41);
            this.groupBox3.Controls.Add(this.lab21);
            this.groupBox3.Controls.Add(this.lab01);
            this.groupBox3.Controls.Add(this.i4);
            this.groupBox3.Controls.Add(this.lab60);
            this.groupBox3.Controls.Add(this.kw4);
            this.groupBox3.Controls.Add(this.lab80);
            this.groupBox3.Controls.Add(this.kw1);
            this.groupBox3.Controls.Add(this.lab40);
            this.groupBox3.Controls.Add(this.i1);
            this.groupBox3.Controls.Add(this.lab20);
            this.groupBox3.Controls.Add(this.v1);
            this.groupBox3.Controls.Add(this.lab00);
            this.groupBox3.Controls.Add(this.freq);
            this.groupBox3.Controls.Add(this.rightLabel);
            this.groupBox3.Controls.Add(this.leftLabel);
            this.groupBox3.Controls.Add(this.lab07);
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Location = new System.Drawing.Point(249, 41);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(706, 237);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Data";
            // 
            // minmaxButton
            // 
            this.minmaxButton.Location = new System.Drawing.Point(673, 13);
            this.minmaxButton.Name = "minmaxButton";
            this.minmaxButton.Size = new System.Drawing.Size(25, 25);
            this.minmaxButton.TabIndex = 22;
            this.minmaxButton.UseVisualStyleBackColor = true;
            this.minmaxButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // iub2
            // 
            this.iub2.AutoSize = true;
            this.iub2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iub2.ForeColor = System.Drawing.Color.Lime;
            this.iub2.Location = new System.Drawing.Point(443, 188);
            this.iub2.Name = "iub2";
            this.iub2.Size = new System.Drawing.Size(33, 16);
            this.iub2.TabIndex = 3;
            this.iub2.Text = "0.00";
            this.iub2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pft2
            // 
            this.pft2.AutoSize = true;
            this.pft2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pft2.ForeColor = System.Drawing.Color.Lime;
            this.pft2.Location = new System.Drawing.Point(550, 188);
            this.pft2.Name = "pft2";
            this.pft2.Size = new System.Drawing.Size(33, 16);
            this.pft2.TabIndex = 3;
            this.pft2.Text = "0.00";
            this.pft2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pft
            // 
            this.pft.AutoSize = true;
            this.pft.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pft.ForeColor = System.Drawing.Color.Lime;
            this.pft.Location = new System.Drawing.Point(287, 188);
            this.pft.Name = "pft";
            this.pft.Size = new System.Drawing.Size(33, 16);
            this.pft.TabIndex = 3;
            this.pft.Text = "0.00";
            this.pft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pf6
            // 
            this.pf6.AutoSize = true;
            this.pf6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pf6.ForeColor = System.Drawing.Color.DodgerBlue;
            this.pf6.Location = new System.Drawing.Point(550, 167);
            this.pf6.Name = "pf6";
            this.pf6.Size = new System.Drawing.Size(33, 16);
            this.pf6.TabIndex = 3;
            this.pf6.Text = "0.00";
            this.pf6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pf3
            // 
            this.pf3.AutoSize = true;
            this.pf3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pf3.ForeColor = System.Drawing.Color.DodgerBlue;
            this.pf3.Location = new System.Drawing.Point(287, 167);
            this.pf3.Name = "pf3";
            this.pf3.Size = new System.Drawing.Size(33, 16);
            this.pf3.TabIndex = 3;
            this.pf3.Text = "0.00";
            this.pf3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // iub
            // 
            this.iub.AutoSize = true;
            this.iub.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iub.ForeColor = System.Drawing.Color.Lime;
            this.iub.Location = new System.Drawing.Point(186, 188);
            this.iub.Name = "iub";
            this.iub.Size = new System.Drawing.Size(33, 16);
            this.iub.TabIndex = 3;
            this.iub.Text = "0.00";
            this.iub.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vub
            // 
            this.vub.AutoSize = true;
            this.vub.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vub.ForeColor = System.Drawing.Color.Lime;
            this.vub.Location = new System.Drawing.Point(66, 188);
            this.vub.Name = "vub";
            this.vub.Size = new System.Drawing.Size(33, 16);
            this.vub.TabIndex = 3;
            this.vub.Text = "0.00";
            this.vub.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab87
            // 
            this.lab87.AutoSize = true;
            this.lab87.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab87.ForeColor = System.Drawing.Color.White;
            this.lab87.Location = new System.Drawing.Point(514, 188);
            this.lab87.Name = "lab87";
            this.lab87.Size = new System.Drawing.Size(36, 16);
            this.lab87.TabIndex = 3;
            this.lab87.Text = "PFT:";
            this.lab87.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab47
            // 
            this.lab47.AutoSize = true;
            this.lab47.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab47.ForeColor = System.Drawing.Color.White;
            this.lab47.Location = new System.Drawing.Point(251, 188);
            this.lab47.Name = "lab47";
            this.lab47.Size = new System.Drawing.Size(36, 16);
            this.lab47.TabIndex = 3;
            this.lab47.Text = "PFT:";
            this.lab47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lab66
            // 
            this.lab66.AutoSize = true;
            this.lab66.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab66.ForeColor = System.Drawing.Color.White;
            this.lab66.Location = new System.Drawing.Point(393, 188);
            this.lab66.Name = "lab66";
            this.lab66.Size = new System.Drawing.Size(52, 16);
            this.lab66.TabIndex = 3;
            this.lab66.Text = "I Unbal:";
            this.lab66.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab86
            // 
            this.lab86.AutoSize = true;
            this.lab86.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab86.ForeColor = System.Drawing.Color.White;
            this.lab86.Location = new System.Drawing.Point(515, 167);
            this.lab86.Name = "lab86";
            this.lab86.Size = new System.Drawing.Size(36, 16);
            this.lab86.TabIndex = 3;
            this.lab86.Text = "PF6:";
            this.lab86.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab46
            // 
            this.lab46.AutoSize = true;
            this.lab46.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab46.ForeColor = System.Drawing.Color.White;
            this.lab46.Location = new System.Drawing.Point(252, 167);
            this.lab46.Name = "lab46";
            this.lab46.Size = new System.Drawing.Size(36, 16);
            this.lab46.TabIndex = 3;
            this.lab46.Text = "PF3:";
            this.lab46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lab26
            // 
            this.lab26.AutoSize = true;
            this.lab26.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab26.ForeColor = System.Drawing.Color.White;
            this.lab26.Location = new System.Drawing.Point(136, 188);
            this.lab26.Name = "lab26";
            this.lab26.Size = new System.Drawing.Size(52, 16);
            this.lab26.TabIndex = 3;
            this.lab26.Text = "I Unbal:";
            this.lab26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab06
            // 
            this.lab06.AutoSize = true;
            this.lab06.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab06.ForeColor = System.Drawing.Color.White;
            this.lab06.Location = new System.Drawing.Point(12, 188);
            this.lab06.Name = "lab06";
            this.lab06.Size = new System.Drawing.Size(58, 16);
            this.lab06.TabIndex = 3;
            this.lab06.Text = "V Unbal:";
            this.lab06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thdi6
            // 
            this.thdi6.AutoSize = true;
            this.thdi6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thdi6.ForeColor = System.Drawing.Color.DodgerBlue;
            this.thdi6.Location = new System.Drawing.Point(443, 167);
            this.thdi6.Name = "thdi6";
            this.thdi6.Size = new System.Drawing.Size(33, 16);
            this.thdi6.TabIndex = 3;
            this.thdi6.Text = "0.00";
            this.thdi6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pf5
            // 
            this.pf5.AutoSize = true;
            this.pf5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pf5.ForeColor = System.Drawing.Color.Yellow;
            this.pf5.Location = new System.Drawing.Point(550, 146);
            this.pf5.Name = "pf5";
            this.pf5.Size = new System.Drawing.Size(33, 16);
            this.pf5.TabIndex = 3;
            this.pf5.Text = "0.00";
            this.pf5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pf2
            // 
            this.pf2.AutoSize = true;
            this.pf2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pf2.ForeColor = System.Drawing.Color.Yellow;
            this.pf2.Location = new System.Drawing.Point(287, 146);
            this.pf2.Name = "pf2";
            this.pf2.Size = new System.Drawing.Size(33, 16);
            this.pf2.TabIndex = 3;
            this.pf2.Text = "0.00";
            this.pf2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thdi3
            // 
            this.thdi3.AutoSize = true;
            this.thdi3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thdi3.ForeColor = System.Drawing.Color.DodgerBlue;
            this.thdi3.Location = new System.Drawing.Point(186, 167);
            this.thdi3.Name = "thdi3";
            this.thdi3.Size = new System.Drawing.Size(33, 16);
            this.thdi3.TabIndex = 3;
            this.thdi3.Text = "0.00";
            this.thdi3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thdv3
            // 
            this.thdv3.AutoSize = true;
            this.thdv3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thdv3.ForeColor = System.Drawing.Color.DodgerBlue;
            this.thdv3.Location = new System.Drawing.Point(66, 167);
            this.thdv3.Name = "thdv3";
            this.thdv3.Size = new System.Drawing.Size(33, 16);
            this.thdv3.TabIndex = 3;
            this.thdv3.Text = "0.00";
            this.thdv3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab65
            // 
            this.lab65.AutoSize = true;
            this.lab65.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab65.ForeColor = System.Drawing.Color.White;
            this.lab65.Location = new System.Drawing.Point(395, 167);
            this.lab65.Name = "lab65";
            this.lab65.Size = new System.Drawing.Size(47, 16);
            this.lab65.TabIndex = 3;
            this.lab65.Text = "THDI6:";
            this.lab65.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab85
            // 
            this.lab85.AutoSize = true;
            this.lab85.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab85.ForeColor = System.Drawing.Color.White;
            this.lab85.Location = new System.Drawing.Point(515, 146);
            this.lab85.Name = "lab85";
            this.lab85.Size = new System.Drawing.Size(36, 16);
            this.lab85.TabIndex = 3;
            this.lab85.Text = "PF5:";
            this.lab85.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab45
            // 
            this.lab45.AutoSize = true;
            this.lab45.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab45.ForeColor = System.Drawing.Color.White;
            this.lab45.Location = new System.Drawing.Point(252, 146);
            this.lab45.Name = "lab45";
            this.lab45.Size = new System.Drawing.Size(36, 16);
            this.lab45.TabIndex = 3;
            this.lab45.Text = "PF2:";
            this.lab45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lab25
            // 
            this.lab25.AutoSize = true;
            this.lab25.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab25.ForeColor = System.Drawing.Color.White;
            this.lab25.Location = new System.Drawing.Point(138, 167);
            this.lab25.Name = "lab25";
            this.lab25.Size = new System.Drawing.Size(47, 16);
            this.lab25.TabIndex = 3;
            this.lab25.Text = "THDI3:";
            this.lab25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab05
            // 
            this.lab05.AutoSize = true;
            this.lab05.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab05.ForeColor = System.Drawing.Color.White;
            this.lab05.Location = new System.Drawing.Point(14, 167);
            this.lab05.Name = "lab05";
            this.lab05.Size = new System.Drawing.Size(53, 16);
            this.lab05.TabIndex = 3;
            this.lab05.Text = "THDV3:";
            this.lab05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thdi5
            // 
            this.thdi5.AutoSize = true;
            this.thdi5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thdi5.ForeColor = System.Drawing.Color.Yellow;
            this.thdi5.Location = new System.Drawing.Point(443, 146);
            this.thdi5.Name = "thdi5";
            this.thdi5.Size = new System.Drawing.Size(33, 16);
            this.thdi5.TabIndex = 3;
            this.thdi5.Text = "0.00";
            this.thdi5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pf4
            // 
            this.pf4.AutoSize = true;
            this.pf4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pf4.ForeColor = System.Drawing.Color.Red;
            this.pf4.Location = new System.Drawing.Point(550, 125);
            this.pf4.Name = "pf4";
            this.pf4.Size = new System.Drawing.Size(33, 16);
            this.pf4.TabIndex = 3;
            this.pf4.Text = "0.00";
            this.pf4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pf1
            // 
            this.pf1.AutoSize = true;
            this.pf1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pf1.ForeColor = System.Drawing.Color.Red;
            this.pf1.Location = new System.Drawing.Point(287, 125);
            this.pf1.Name = "pf1";
            this.pf1.Size = new System.Drawing.Size(33, 16);
            this.pf1.TabIndex = 3;
            this.pf1.Text = "0.00";
            this.pf1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thdi2
            // 
            this.thdi2.AutoSize = true;
            this.thdi2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thdi2.ForeColor = System.Drawing.Color.Yellow;
            this.thdi2.Location = new System.Drawing.Point(186, 146);
            this.thdi2.Name = "thdi2";
            this.thdi2.Size = new System.Drawing.Size(33, 16);
            this.thdi2.TabIndex = 3;
            this.thdi2.Text = "0.00";
            this.thdi2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thdv2
            // 
            this.thdv2.AutoSize = true;
            this.thdv2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thdv2.ForeColor = System.Drawing.Color.Yellow;
            this.thdv2.Location = new System.Drawing.Point(66, 146);
            this.thdv2.Name = "thdv2";
            this.thdv2.Size = new System.Drawing.Size(33, 16);
            this.thdv2.TabIndex = 3;
            this.thdv2.Text = "0.00";
            this.thdv2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab64
            // 
            this.lab64.AutoSize = true;
            this.lab64.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab64.ForeColor = System.Drawing.Color.White;
            this.lab64.Location = new System.Drawing.Point(395, 146);
            this.lab64.Name = "lab64";
            this.lab64.Size = new System.Drawing.Size(47, 16);
            this.lab64.TabIndex = 3;
            this.lab64.Text = "THDI5:";
            this.lab64.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab84
            // 
            this.lab84.AutoSize = true;
            this.lab84.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab84.ForeColor = System.Drawing.Color.White;
            this.lab84.Location = new System.Drawing.Point(515, 125);
            this.lab84.Name = "lab84";
            this.lab84.Size = new System.Drawing.Size(36, 16);
            this.lab84.TabIndex = 3;
            this.lab84.Text = "PF4:";
            this.lab84.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab44
            // 
            this.lab44.AutoSize = true;
            this.lab44.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab44.ForeColor = System.Drawing.Color.White;
            this.lab44.Location = new System.Drawing.Point(252, 125);
            this.lab44.Name = "lab44";
            this.lab44.Size = new System.Drawing.Size(36, 16);
            this.lab44.TabIndex = 3;
            this.lab44.Text = "PF1:";
            this.lab44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lab24
            // 
            this.lab24.AutoSize = true;
            this.lab24.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab24.ForeColor = System.Drawing.Color.White;
            this.lab24.Location = new System.Drawing.Point(138, 146);
            this.lab24.Name = "lab24";
            this.lab24.Size = new System.Drawing.Size(47, 16);
            this.lab24.TabIndex = 3;
            this.lab24.Text = "THDI2:";
            this.lab24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab04
            // 
            this.lab04.AutoSize = true;
            this.lab04.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab04.ForeColor = System.Drawing.Color.White;
            this.lab04.Location = new System.Drawing.Point(14, 146);
            this.lab04.Name = "lab04";
            this.lab04.Size = new System.Drawing.Size(53, 16);
            this.lab04.TabIndex = 3;
            this.lab04.Text = "THDV2:";
            this.lab04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thdi4
            // 
            this.thdi4.AutoSize = true;
            this.thdi4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thdi4.ForeColor = System.Drawing.Color.Red;
            this.thdi4.Location = new System.Drawing.Point(443, 125);
            this.thdi4.Name = "thdi4";
            this.thdi4.Size = new System.Drawing.Size(33, 16);
            this.thdi4.TabIndex = 3;
            this.thdi4.Text = "0.00";
            this.thdi4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kwt2
            // 
            this.kwt2.AutoSize = true;
            this.kwt2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kwt2.ForeColor = System.Drawing.Color.Lime;
            this.kwt2.Location = new System.Drawing.Point(550, 104);
            this.kwt2.Name = "kwt2";
            this.kwt2.Size = new System.Drawing.Size(33, 16);
            this.kwt2.TabIndex = 3;
            this.kwt2.Text = "0.00";
            this.kwt2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kwt
            // 
            this.kwt.AutoSize = true;
            this.kwt.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kwt.ForeColor = System.Drawing.Color.Lime;
            this.kwt.Location = new System.Drawing.Point(287, 104);
            this.kwt.Name = "kwt";
            this.kwt.Size = new System.Drawing.Size(33, 16);
            this.kwt.TabIndex = 3;
            this.kwt.Text = "0.00";
            this.kwt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thdi1
            // 
            this.thdi1.AutoSize = true;
            this.thdi1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thdi1.ForeColor = System.Drawing.Color.Red;
            this.thdi1.Location = new System.Drawing.Point(186, 125);
            this.thdi1.Name = "thdi1";
            this.thdi1.Size = new System.Drawing.Size(33, 16);
            this.thdi1.TabIndex = 3;
            this.thdi1.Text = "0.00";
            this.thdi1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thdv1
            // 
            this.thdv1.AutoSize = true;
            this.thdv1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thdv1.ForeColor = System.Drawing.Color.Red;
            this.thdv1.Location = new System.Drawing.Point(66, 125);
            this.thdv1.Name = "thdv1";
            this.thdv1.Size = new System.Drawing.Size(33, 16);
            this.thdv1.TabIndex = 3;
            this.thdv1.Text = "0.00";
            this.thdv1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab63
            // 
            this.lab63.AutoSize = true;
            this.lab63.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab63.ForeColor = System.Drawing.Color.White;
            this.lab63.Location = new System.Drawing.Point(395, 125);
            this.lab63.Name = "lab63";
            this.lab63.Size = new System.Drawing.Size(47, 16);
            this.lab63.TabIndex = 3;
            this.lab63.Text = "THDI4:";
            this.lab63.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab83
            // 
            this.lab83.AutoSize = true;
            this.lab83.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab83.ForeColor = System.Drawing.Color.White;
            this.lab83.Location = new System.Drawing.Point(510, 104);
            this.lab83.Name = "lab83";
            this.lab83.Size = new System.Drawing.Size(39, 16);
            this.lab83.TabIndex = 3;
            this.lab83.Text = "kWT:";
            this.lab83.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab43
            // 
            this.lab43.AutoSize = true;
            this.lab43.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab43.ForeColor = System.Drawing.Color.White;
            this.lab43.Location = new System.Drawing.Point(247, 104);
            this.lab43.Name = "lab43";
            this.lab43.Size = new System.Drawing.Size(39, 16);
            this.lab43.TabIndex = 3;
            this.lab43.Text = "kWT:";
            this.lab43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lab23
            // 
            this.lab23.AutoSize = true;
            this.lab23.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab23.ForeColor = System.Drawing.Color.White;
            this.lab23.Location = new System.Drawing.Point(138, 125);
            this.lab23.Name = "lab23";
            this.lab23.Size = new System.Drawing.Size(47, 16);
            this.lab23.TabIndex = 3;
            this.lab23.Text = "THDI1:";
            this.lab23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab03
            // 
            this.lab03.AutoSize = true;
            this.lab03.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab03.ForeColor = System.Drawing.Color.White;
            this.lab03.Location = new System.Drawing.Point(14, 125);
            this.lab03.Name = "lab03";
            this.lab03.Size = new System.Drawing.Size(53, 16);
            this.lab03.TabIndex = 3;
            this.lab03.Text = "THDV1:";
            this.lab03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // i6
            // 
            this.i6.AutoSize = true;
            this.i6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.i6.ForeColor = System.Drawing.Color.DodgerBlue;
            this.i6.Location = new System.Drawing.Point(443, 82);
            this.i6.Name = "i6";
            this.i6.Size = new System.Drawing.Size(33, 16);
            this.i6.TabIndex = 3;
            this.i6.Text = "0.00";
            this.i6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kw6
            // 
            this.kw6.AutoSize = true;
            this.kw6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kw6.ForeColor = System.Drawing.Color.DodgerBlue;
            this.kw6.Location = new System.Drawing.Point(550, 83);
            this.kw6.Name = "kw6";
            this.kw6.Size = new System.Drawing.Size(33, 16);
            this.kw6.TabIndex = 3;
            this.kw6.Text = "0.00";
            this.kw6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kw3
            // 
            this.kw3.AutoSize = true;
            this.kw3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kw3.ForeColor = System.Drawing.Color.DodgerBlue;
            this.kw3.Location = new System.Drawing.Point(287, 83);
            this.kw3.Name = "kw3";
            this.kw3.Size = new System.Drawing.Size(33, 16);
            this.kw3.TabIndex = 3;
            this.kw3.Text = "0.00";
            this.kw3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // i3
            // 
            this.i3.AutoSize = true;
            this.i3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.i3.ForeColor = System.Drawing.Color.DodgerBlue;
            this.i3.Location = new System.Drawing.Point(186, 83);
            this.i3.Name = "i3";
            this.i3.Size = new System.Drawing.Size(33, 16);
            this.i3.TabIndex = 3;
            this.i3.Text = "0.00";
            this.i3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // v3
            // 
            this.v3.AutoSize = true;
            this.v3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.v3.ForeColor = System.Drawing.Color.DodgerBlue;
            this.v3.Location = new System.Drawing.Point(66, 83);
            this.v3.Name = "v3";
            this.v3.Size = new System.Drawing.Size(33, 16);
            this.v3.TabIndex = 3;
            this.v3.Text = "0.00";
            this.v3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab62
            // 
            this.lab62.AutoSize = true;
            this.lab62.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab62.ForeColor = System.Drawing.Color.White;
            this.lab62.Location = new System.Drawing.Point(418, 82);
            this.lab62.Name = "lab62";
            this.lab62.Size = new System.Drawing.Size(22, 16);
            this.lab62.TabIndex = 3;
            this.lab62.Text = "I6:";
            this.lab62.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab82
            // 
            this.lab82.AutoSize = true;
            this.lab82.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab82.ForeColor = System.Drawing.Color.White;
            this.lab82.Location = new System.Drawing.Point(511, 83);
            this.lab82.Name = "lab82";
            this.lab82.Size = new System.Drawing.Size(39, 16);
            this.lab82.TabIndex = 3;
            this.lab82.Text = "kW6:";
            this.lab82.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab42
            // 
            this.lab42.AutoSize = true;
            this.lab42.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab42.ForeColor = System.Drawing.Color.White;
            this.lab42.Location = new System.Drawing.Point(248, 83);
            this.lab42.Name = "lab42";
            this.lab42.Size = new System.Drawing.Size(39, 16);
            this.lab42.TabIndex = 3;
            this.lab42.Text = "kW3:";
            this.lab42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lab22
            // 
            this.lab22.AutoSize = true;
            this.lab22.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab22.ForeColor = System.Drawing.Color.White;
            this.lab22.Location = new System.Drawing.Point(161, 83);
            this.lab22.Name = "lab22";
            this.lab22.Size = new System.Drawing.Size(22, 16);
            this.lab22.TabIndex = 3;
            this.lab22.Text = "I3:";
            this.lab22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab02
            // 
            this.lab02.AutoSize = true;
            this.lab02.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab02.ForeColor = System.Drawing.Color.White;
            this.lab02.Location = new System.Drawing.Point(37, 83);
            this.lab02.Name = "lab02";
            this.lab02.Size = new System.Drawing.Size(28, 16);
            this.lab02.TabIndex = 3;
            this.lab02.Text = "V3:";
            this.lab02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // i5
            // 
            this.i5.AutoSize = true;
            this.i5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.i5.ForeColor = System.Drawing.Color.Yellow;
            this.i5.Location = new System.Drawing.Point(443, 61);
            this.i5.Name = "i5";
            this.i5.Size = new System.Drawing.Size(33, 16);
            this.i5.TabIndex = 3;
            this.i5.Text = "0.00";
            this.i5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kw5
            // 
            this.kw5.AutoSize = true;
            this.kw5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kw5.ForeColor = System.Drawing.Color.Yellow;
            this.kw5.Location = new System.Drawing.Point(550, 62);
            this.kw5.Name = "kw5";
            this.kw5.Size = new System.Drawing.Size(33, 16);
            this.kw5.TabIndex = 3;
            this.kw5.Text = "0.00";
            this.kw5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kw2
            // 
            this.kw2.AutoSize = true;
            this.kw2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kw2.ForeColor = System.Drawing.Color.Yellow;
            this.kw2.Location = new System.Drawing.Point(287, 62);
            this.kw2.Name = "kw2";
            this.kw2.Size = new System.Drawing.Size(33, 16);
            this.kw2.TabIndex = 3;
            this.kw2.Text = "0.00";
            this.kw2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // i2
            // 
            this.i2.AutoSize = true;
            this.i2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.i2.ForeColor = System.Drawing.Color.Yellow;
            this.i2.Location = new System.Drawing.Point(186, 62);
            this.i2.Name = "i2";
            this.i2.Size = new System.Drawing.Size(33, 16);
            this.i2.TabIndex = 3;
            this.i2.Text = "0.00";
            this.i2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // v2
            // 
            this.v2.AutoSize = true;
            this.v2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.v2.ForeColor = System.Drawing.Color.Yellow;
            this.v2.Location = new System.Drawing.Point(66, 62);
            this.v2.Name = "v2";
            this.v2.Size = new System.Drawing.Size(33, 16);
            this.v2.TabIndex = 3;
            this.v2.Text = "0.00";
            this.v2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab61
            // 
            this.lab61.AutoSize = true;
            this.lab61.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab61.ForeColor = System.Drawing.Color.White;
            this.lab61.Location = new System.Drawing.Point(418, 61);
            this.lab61.Name = "lab61";
            this.lab61.Size = new System.Drawing.Size(22, 16);
            this.lab61.TabIndex = 3;
            this.lab61.Text = "I5:";
            this.lab61.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab81
            // 
            this.lab81.AutoSize = true;
            this.lab81.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab81.ForeColor = System.Drawing.Color.White;
            this.lab81.Location = new System.Drawing.Point(511, 62);
            this.lab81.Name = "lab81";
            this.lab81.Size = new System.Drawing.Size(39, 16);
            this.lab81.TabIndex = 3;
            this.lab81.Text = "kW5:";
            this.lab81.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab41
            // 
            this.lab41.AutoSize = true;
            this.lab41.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab41.ForeColor = System.Drawing.Color.White;
            this.lab41.Location = new System.Drawing.Point(248, 62);
            this.lab41.Name = "lab41";
            this.lab41.Size = new System.Drawing.Size(39, 16);
            this.lab41.TabIndex = 3;
            this.lab41.Text = "kW2:";
            this.lab41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lab21
            // 
            this.lab21.AutoSize = true;
            this.lab21.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab21.ForeColor = System.Drawing.Color.White;
            this.lab21.Location = new System.Drawing.Point(161, 62);
            this.lab21.Name = "lab21";
            this.lab21.Size = new System.Drawing.Size(22, 16);
            this.lab21.TabIndex = 3;
            this.lab21.Text = "I2:";
            this.lab21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab01
            // 
            this.lab01.AutoSize = true;
            this.lab01.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab01.ForeColor = System.Drawing.Color.White;
            this.lab01.Location = new System.Drawing.Point(37, 62);
            this.lab01.Name = "lab01";
            this.lab01.Size = new System.Drawing.Size(28, 16);
            this.lab01.TabIndex = 3;
            this.lab01.Text = "V2:";
            this.lab01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // i4
            // 
            this.i4.AutoSize = true;
            this.i4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.i4.ForeColor = System.Drawing.Color.Red;
            this.i4.Location = new System.Drawing.Point(443, 40);
            this.i4.Name = "i4";
            this.i4.Size = new System.Drawing.Size(33, 16);
            this.i4.TabIndex = 3;
            this.i4.Text = "0.00";
            this.i4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab60
            // 
            this.lab60.AutoSize = true;
            this.lab60.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab60.ForeColor = System.Drawing.Color.White;
            this.lab60.Location = new System.Drawing.Point(418, 40);
            this.lab60.Name = "lab60";
            this.lab60.Size = new System.Drawing.Size(22, 16);
            this.lab60.TabIndex = 3;
            this.lab60.Text = "I4:";
            this.lab60.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kw4
            // 
            this.kw4.AutoSize = true;
            this.kw4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kw4.ForeColor = System.Drawing.Color.Red;
            this.kw4.Location = new System.Drawing.Point(550, 41);
            this.kw4.Name = "kw4";
            this.kw4.Size = new System.Drawing.Size(33, 16);
            this.kw4.TabIndex = 3;
            this.kw4.Text = "0.00";
            this.kw4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab80
            // 
            this.lab80.AutoSize = true;
            this.lab80.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab80.ForeColor = System.Drawing.Color.White;
            this.lab80.Location = new System.Drawing.Point(511, 41);
            this.lab80.Name = "lab80";
            this.lab80.Size = new System.Drawing.Size(39, 16);
            this.lab80.TabIndex = 3;
            this.lab80.Text = "kW4:";
            this.lab80.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kw1
            // 
            this.kw1.AutoSize = true;
            this.kw1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kw1.ForeColor = System.Drawing.Color.Red;
            this.kw1.Location = new System.Drawing.Point(287, 41);
            this.kw1.Name = "kw1";
            this.kw1.Size = new System.Drawing.Size(33, 16);
            this.kw1.TabIndex = 3;
            this.kw1.Text = "0.00";
            this.kw1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab40
            // 
            this.lab40.AutoSize = true;
            this.lab40.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab40.ForeColor = System.Drawing.Color.White;
            this.lab40.Location = new System.Drawing.Point(248, 41);
            this.lab40.Name = "lab40";
            this.lab40.Size = new System.Drawing.Size(39, 16);
            this.lab40.TabIndex = 3;
            this.lab40.Text = "kW1:";
            this.lab40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // i1
            // 
            this.i1.AutoSize = true;
            this.i1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.i1.ForeColor = System.Drawing.Color.Red;
            this.i1.Location = new System.Drawing.Point(186, 41);
            this.i1.Name = "i1";
            this.i1.Size = new System.Drawing.Size(33, 16);
            this.i1.TabIndex = 3;
            this.i1.Text = "0.00";
            this.i1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab20
            // 
            this.lab20.AutoSize = true;
            this.lab20.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab20.ForeColor = System.Drawing.Color.White;
            this.lab20.Location = new System.Drawing.Point(161, 41);
            this.lab20.Name = "lab20";
            this.lab20.Size = new System.Drawing.Size(22, 16);
            this.lab20.TabIndex = 3;
            this.lab20.Text = "I1:";
            this.lab20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // v1
            // 
            this.v1.AutoSize = true;
            this.v1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.v1.ForeColor = System.Drawing.Color.Red;
            this.v1.Location = new System.Drawing.Point(66, 41);
            this.v1.Name = "v1";
            this.v1.Size = new System.Drawing.Size(33, 16);
            this.v1.TabIndex = 21;
            this.v1.Text = "0.00";
            this.v1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab00
            // 
            this.lab00.AutoSize = true;
            this.lab00.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab00.ForeColor = System.Drawing.Color.White;
            this.lab00.Location = new System.Drawing.Point(37, 41);
            this.lab00.Name = "lab00";
            this.lab00.Size = new System.Drawing.Size(28, 16);
            this.lab00.TabIndex = 20;
            this.lab00.Text = "V1:";
            this.lab00.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // freq
            // 
            this.freq.AutoSize = true;
            this.freq.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freq.ForeColor = System.Drawing.Color.Red;
            this.freq.Location = new System.Drawing.Point(66, 209);
            this.freq.Name = "freq";
            this.freq.Size = new System.Drawing.Size(33, 16);
            this.freq.TabIndex = 3;
            this.freq.Text = "0.00";
            this.freq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rightLabel
            // 
            this.rightLabel.AutoSize = true;
            this.rightLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rightLabel.ForeColor = System.Drawing.Color.White;
            this.rightLabel.Location = new System.Drawing.Point(478, 16);
            this.rightLabel.Name = "rightLabel";
            this.rightLabel.Size = new System.Drawing.Size(68, 16);
            this.rightLabel.TabIndex = 3;
            this.rightLabel.Text = "Right Side";
            this.rightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // leftLabel
            // 
            this.leftLabel.AutoSize = true;
            this.leftLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.leftLabel.ForeColor = System.Drawing.Color.White;
            this.leftLabel.Location = new System.Drawing.Point(214, 16);
            this.leftLabel.Name = "leftLabel";
            this.leftLabel.Size = new System.Drawing.Size(59, 16);
            this.leftLabel.TabIndex = 3;
            this.leftLabel.Text = "Left Side";
            this.leftLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab07
            // 
            this.lab07.AutoSize = true;
            this.lab07.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab07.ForeColor = System.Drawing.Color.White;
            this.lab07.Location = new System.Drawing.Point(29, 209);
            this.lab07.Name = "lab07";
            this.lab07.Size = new System.Drawing.Size(38, 16);
            this.lab07.TabIndex = 3;
            this.lab07.Text = "Freq:";
            this.lab07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // leftGroup
            // 
            this.leftGroup.BackColor = System.Drawing.Color.Black;
            this.leftGroup.ForeColor = System.Drawing.Color.White;
            this.leftGroup.Location = new System.Drawing.Point(249, 284);
            this.leftGroup.Name = "leftGroup";
            this.leftGroup.Size = new System.Drawing.Size(350, 332);
            this.leftGroup.TabIndex = 4;
            this.leftGroup.TabStop = false;
            this.leftGroup.Text = "Left Side Vector Diagram";
            // 
            // rightGroup
            // 
            this.rightGroup.BackColor = System.Drawing.Color.Black;
            this.rightGroup.Controls.Add(this.button1);
            this.rightGroup.ForeColor = System.Drawing.Color.White;
            this.rightGroup.Location = new System.Drawing.Point(605, 284);
            this.rightGroup.Name = "rightGroup";
            this.rightGroup.Size = new System.Drawing.Size(350, 332);
            this.rightGroup.TabIndex = 4;
            this.rightGroup.TabStop = false;
            this.rightGroup.Text = "Right Side Vector Diagram";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(319, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 25);
            this.button1.TabIndex = 5;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // StatusScreen350
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.rightGroup);
            this.Controls.Add(this.leftGroup);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.downloadButton);
            this.Controls.Add(this.startRecordButton);
            this.Name = "StatusScreen350";
            this.Size = new System.Drawing.Size(963, 624);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.rightGroup.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
