/*
 * Configures a graph-settings popup for a left and a right axis, each showing up to four channels,
 * and reads back or applies the user's channel, colour and line-style choices. setGraphType is the
 * main entry. It enables the channel, harmonic, line-style and min/avg/max controls on each side
 * from the quantity code, the selection counts and the used-channel descriptors, then makes each
 * control's Visible match its Enabled. It also rebuilds the shared pbs and boxes arrays: left
 * controls first, then right ones appended. The remaining public methods move eight-channel state
 * in a fixed order, left channels 1–4 then right channels 1–4, between the controls and arrays or
 * ints passed in by callers.
 */
using System;
using System.Windows.Forms;
using PowerView2.Helpers;

using Gigasoft.ProEssentials.Enums;
using PowerView2.Constants;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Files.FileHelpers;
using PowerView2.Styles;

namespace PowerView2
{
    public partial class GraphSettings : PopupForm
    {
        /// <summary>
        /// Configures the form to display the selections required for the given graph type.
        /// </summary>
        /// <param name="type">The type of the loaded data file.</param>
        /// <param name="selections">The number of channels in the subset for this graph type.</param>
        /// <param name="numWave">The maximum number of waveforms per continuous disturbance.</param>
        /// <param name="ref_freq">The reference frequency of the system.</param>
        /// <param name="continuous">Indicates whether the loaded data file has continuous disturbances.</param>
        public void setGraphType(QuantityUUID code, QuantityUUID codeR, int selections, int minmax, int selectionsR, int minmaxR, string leftUnit, string rightUnit, PQProFramework.Data.Info.FileType type, int numWave, int samplesPerCycle, int ref_freq, bool continuous, bool waveforms, float[] iecSettings)
        {
            // The harmonic and unbalance flags are worked out once per side, and every later
            // branch keys off them. An unbalance-sequence code still counts as harmonic, but its
            // harmonic group box stays disabled.
            bool harmType = IsHarmonics(code);
            bool harmTypeR = IsHarmonics(codeR);

            bool unbal = UnbalanceHelper.IsUnbalanceSequence(code);
            bool unbalR = UnbalanceHelper.IsUnbalanceSequence(codeR);

            // One resolution list is built from the reference frequency, waveform count and
            // continuity flag, and is loaded into both the left and right resolution combos
            // whenever that side is harmonic.
            HarmonicResolution[] resolutions =
                ResolutionHelper.GetResolutions(ref_freq, numWave, continuous);

            Code = code;
            CodeR = codeR;

            // Each descriptor flags, per channel index, whether that channel is used. Every read
            // below is guarded by the selection count, by short-circuit or by branch, so only
            // indices below selections (or selectionsR) are ever touched.
            LUsedDescriptor = UsedHelper.GetChannelUsedDescriptor(AppContext.File, code, selections);
            RUsedDescriptor = UsedHelper.GetChannelUsedDescriptor(AppContext.File, codeR, selectionsR);

            // Interharmonics is offered only when a disturbance can hold more than one waveform.
            // The later Visible = Enabled step also hides the checkbox when it is off.
            InterharmonicsCheckBox.Enabled = numWave > 1;
            InterharmonicsRCheckBox.Enabled = numWave > 1;
            // All four I4 controls are cleared first so a previous call cannot leave them on; each
            // side is then re-enabled only if its own code qualifies.
            I4Label.Enabled = false;
            I4ComboBox.Enabled = false;
            I4RLabel.Enabled = false;
            I4RComboBox.Enabled = false;
            if (I4Mode.IsComboBoxEnabled(AppContext.File, code))
            {
                I4Label.Enabled = true;
                I4ComboBox.Enabled = true;
            }
            if (I4Mode.IsComboBoxEnabled(AppContext.File, codeR))
            {
                I4RLabel.Enabled = true;
                I4RComboBox.Enabled = true;
            }

            leftGroupBox.Text = leftUnit;
            rightGroupBox.Text = rightUnit;
            // The left harmonic group is usable only for a harmonic quantity that is not an
            // unbalance sequence, so an unbalance graph's forced settings below cannot be changed
            // here.
            harmLGroup.Enabled = harmType & !unbal;
            numSamples = samplesPerCycle;
          if (harmType)
          {
            ResolutionComboBox.Items.Clear();
            ResolutionComboBox.Items.AddRange(resolutions);
            ch1L.Text = "";
            ch2L.Text = "";
            ch3L.Text = "";
            ch4L.Text = "";
            // For unbalance, the first resolution is forced and Populate gets a cycle count of 1
            // instead of GetLCycles(), so the stored ResolutionIndexL is ignored for this graph.
            if (unbal)
            {
              ResolutionComboBox.SelectedIndex = 0;
              Populate(1, samplesPerCycle, iecSettings, false);
            }
            else
            {
              ResolutionComboBox.SelectedIndex = ResolutionIndexL;
              Populate(GetLCycles(), samplesPerCycle, iecSettings, false);
            }
          }
          if (harmTypeR)
          {
            ResolutionRComboBox.Items.Clear();
            ResolutionRComboBox.Items.AddRange(resolutions);
            ch1R.Text = "";
            ch2R.Text = "";
            ch3R.Text = "";
            ch4R.Text = "";
            if (unbalR)
            {
              ResolutionRComboBox.SelectedIndex = 0;
              Populate(1, samplesPerCycle, iecSettings, true);
            }
            else
            {
              ResolutionRComboBox.SelectedIndex = ResolutionIndexR;
              Populate(GetRCycles(), samplesPerCycle, iecSettings, true);
            }
          }
          // The harmonic checkbox for channel N is enabled only when the side is harmonic, at
          // least N channels are selected and channel N is used. For example, selections = 2
          // leaves harm3L and harm4L off.
          harm1L.Enabled = harmType && (selections > 0 && LUsedDescriptor[0]);
          harm2L.Enabled = harmType && (selections > 1 && LUsedDescriptor[1]);
          harm3L.Enabled = harmType && (selections > 2 && LUsedDescriptor[2]);
          harm4L.Enabled = harmType && (selections > 3 && LUsedDescriptor[3]);

          // The line-style combos start disabled and are re-enabled only in the per-channel-line
          // branch below, so min/avg/max mode ends with all four hidden.
          ch1LineL.Enabled = false;
          ch2LineL.Enabled = false;
          ch3LineL.Enabled = false;
          ch4LineL.Enabled = false;

          // Each selection-count branch enables the used channel checkboxes and colour boxes and
          // replaces pbs and boxes with only the left controls for that count. The right side
          // later appends to these arrays, so this must run first.
          if (selections == 0)
          {
            ch1L.Enabled = false;
            ch2L.Enabled = false;
            ch3L.Enabled = false;
            ch4L.Enabled = false;
            ch1LCol.Enabled = false;
            ch2LCol.Enabled = false;
            ch3LCol.Enabled = false;
            ch4LCol.Enabled = false;

            pbs = new PictureBox[] { };
            boxes = new CheckBox[] { };
          }
          if (selections == 1)
          {
            ch1L.Enabled = LUsedDescriptor[0];
            ch2L.Enabled = false;
            ch3L.Enabled = false;
            ch4L.Enabled = false;
            ch1LCol.Enabled = LUsedDescriptor[0];
            ch2LCol.Enabled = false;
            ch3LCol.Enabled = false;
            ch4LCol.Enabled = false;
            pbs = new PictureBox[] { ch1LCol };
            boxes = new CheckBox[] { ch1L };
          }
          else if (selections == 2)
          {
            ch1L.Enabled = LUsedDescriptor[0];
            ch2L.Enabled = LUsedDescriptor[1];
            ch3L.Enabled = false;
            ch4L.Enabled = false;
            ch1LCol.Enabled = LUsedDescriptor[0];
            ch2LCol.Enabled = LUsedDescriptor[1];
            ch3LCol.Enabled = false;
            ch4LCol.Enabled = false;
            pbs = new PictureBox[] { ch1LCol, ch2LCol };
            boxes = new CheckBox[] { ch1L, ch2L };
          }
          else if (selections == 3)
          {
            ch1L.Enabled = LUsedDescriptor[0];
            ch2L.Enabled = LUsedDescriptor[1];
            ch3L.Enabled = LUsedDescriptor[2];
            ch4L.Enabled = false;
            ch1LCol.Enabled = LUsedDescriptor[0];
            ch2LCol.Enabled = LUsedDescriptor[1];
            ch3LCol.Enabled = LUsedDescriptor[2];
            ch4LCol.Enabled = false;
            pbs = new PictureBox[] { ch1LCol, ch2LCol, ch3LCol };
            boxes = new CheckBox[] { ch1L, ch2L, ch3L };
          }
          else if (selections == 4)
          {
            ch1L.Enabled = LUsedDescriptor[0];
            ch2L.Enabled = LUsedDescriptor[1];
            ch3L.Enabled = LUsedDescriptor[2];
            ch4L.Enabled = LUsedDescriptor[3];
            ch1LCol.Enabled = LUsedDescriptor[0];
            ch2LCol.Enabled = LUsedDescriptor[1];
            ch3LCol.Enabled = LUsedDescriptor[2];
            ch4LCol.Enabled = LUsedDescriptor[3];
            pbs = new PictureBox[] { ch1LCol, ch2LCol, ch3LCol, ch4LCol };
            boxes = new CheckBox[] { ch1L, ch2L, ch3L, ch4L };
          }

          // Per-channel line mode applies when minmax is 1 or the side is harmonic. Each used
          // channel gets its own line-style combo, linesChannelL records the channel count, and
          // min, avg and max are all forced on and locked.
          if (minmax == 1 | harmType)
          {
            // MIN/MAX/AVG
            if (selections > 0 && LUsedDescriptor[0]) { ch1LineL.Enabled = true; }
            if (selections > 1 && LUsedDescriptor[1]) { ch2LineL.Enabled = true; }
            if (selections > 2 && LUsedDescriptor[2]) { ch3LineL.Enabled = true; }
            if (selections > 3 && LUsedDescriptor[3]) { ch4LineL.Enabled = true; }
            linesChannelL = selections;
            minL.Enabled = false; minComboL.Enabled = false;
            maxL.Enabled = false; maxComboL.Enabled = false;
            avgL.Enabled = false; avgComboL.Enabled = false;
            minL.Checked = true; avgL.Checked = true; maxL.Checked = true;
          }
          else if (minmax == 3)
          {
            // In min/avg/max mode, linesChannelL is set to -3 and the three series checkboxes and
            // their style combos are enabled for the user instead of the per-channel line combos.
            linesChannelL = -3;
            minL.Enabled = true; minComboL.Enabled = true;
            maxL.Enabled = true; maxComboL.Enabled = true;
            avgL.Enabled = true; avgComboL.Enabled = true;
          }

          harmRGroup.Enabled = harmTypeR & !unbalR;

          // ch1R and its colour box are turned on here, and then each selectionsR branch below
          // overwrites both.
          ch1R.Enabled = true; ch1RCol.Enabled = true;
          // Right-side branches enable controls from RUsedDescriptor and grow pbs and boxes by
          // selectionsR slots, copying the left entries to the front.
          if (selectionsR == 0)
          {
            ch1R.Enabled = false;
            ch2R.Enabled = false;
            ch3R.Enabled = false;
            ch4R.Enabled = false;
            ch1RCol.Enabled = false;
            ch2RCol.Enabled = false;
            ch3RCol.Enabled = false;
            ch4RCol.Enabled = false;
          }
          else if (selectionsR == 1)
          {
            ch1R.Enabled = RUsedDescriptor[0];
            ch2R.Enabled = false;
            ch3R.Enabled = false;
            ch4R.Enabled = false;
            ch1RCol.Enabled = RUsedDescriptor[0];
            ch2RCol.Enabled = false;
            ch3RCol.Enabled = false;
            ch4RCol.Enabled = false;
            // Example: with selections = 2 already stored, pbs has 2 entries, so temp gets 3 slots
            // and ch1RCol lands at index 2 after ch1LCol and ch2LCol.
            PictureBox[] temp = new PictureBox[pbs.Length + selectionsR];
            System.Array.Copy(pbs, temp, pbs.Length);
            temp[pbs.Length] = ch1RCol;
            pbs = temp;

            CheckBox[] temp2 = new CheckBox[boxes.Length + selectionsR];
            System.Array.Copy(boxes, temp2, boxes.Length);
            temp2[boxes.Length] = ch1R;
            boxes = temp2;
          }
          else if (selectionsR == 2)
          {
            ch1R.Enabled = RUsedDescriptor[0];
            ch2R.Enabled = RUsedDescriptor[1];
            ch3R.Enabled = false;
            ch4R.Enabled = false;
            ch1RCol.Enabled = RUsedDescriptor[0];
            ch2RCol.Enabled = RUsedDescriptor[1];
            ch3RCol.Enabled = false;
            ch4RCol.Enabled = false;
            PictureBox[] temp = new PictureBox[pbs.Length + selectionsR];
            System.Array.Copy(pbs, temp, pbs.Length);
            temp[pbs.Length] = ch1RCol;
            temp[pbs.Length + 1] = ch2RCol;
            pbs = temp;

            CheckBox[] temp2 = new CheckBox[boxes.Length + selectionsR];
            System.Array.Copy(boxes, temp2, boxes.Length);
            temp2[boxes.Length] = ch1R;
            temp2[boxes.Length + 1] = ch2R;
            boxes = temp2;
          }
          else if (selectionsR == 3)
          {
            ch1R.Enabled = RUsedDescriptor[0];
            ch2R.Enabled = RUsedDescriptor[1];
            ch3R.Enabled = RUsedDescriptor[2];
            ch4R.Enabled = false;
            ch1RCol.Enabled = RUsedDescriptor[0];
            ch2RCol.Enabled = RUsedDescriptor[1];
            ch3RCol.Enabled = RUsedDescriptor[2];
            ch4RCol.Enabled = false;
            PictureBox[] temp = new PictureBox[pbs.Length + selectionsR];
            System.Array.Copy(pbs, temp, pbs.Length);
            temp[pbs.Length] = ch1RCol;
            temp[pbs.Length + 1] = ch2RCol;
            temp[pbs.Length + 2] = ch3RCol;
            pbs = temp;

            CheckBox[] temp2 = new CheckBox[boxes.Length + selectionsR];
            System.Array.Copy(boxes, temp2, boxes.Length);
            temp2[boxes.Length] = ch1R;
            temp2[boxes.Length + 1] = ch2R;
            temp2[boxes.Length + 2] = ch3R;
            boxes = temp2;
          }
          else if (selectionsR == 4)
          {
            ch1R.Enabled = RUsedDescriptor[0];
            ch2R.Enabled = RUsedDescriptor[1];
            ch3R.Enabled = RUsedDescriptor[2];
            ch4R.Enabled = RUsedDescriptor[3];
            ch1RCol.Enabled = RUsedDescriptor[0];
            ch2RCol.Enabled = RUsedDescriptor[1];
            ch3RCol.Enabled = RUsedDescriptor[2];
            ch4RCol.Enabled = RUsedDescriptor[3];
            PictureBox[] temp = new PictureBox[pbs.Length + selectionsR];
            System.Array.Copy(pbs, temp, pbs.Length);
            temp[pbs.Length] = ch1RCol;
            temp[pbs.Length + 1] = ch2RCol;
            temp[pbs.Length + 2] = ch3RCol;
            temp[pbs.Length + 3] = ch4RCol;
            pbs = temp;

            CheckBox[] temp2 = new CheckBox[boxes.Length + selectionsR];
            System.Array.Copy(boxes, temp2, boxes.Length);
            temp2[boxes.Length] = ch1R;
            temp2[boxes.Length + 1] = ch2R;
            temp2[boxes.Length + 2] = ch3R;
            temp2[boxes.Length + 3] = ch4R;
            boxes = temp2;
          }

          // The right line combos are cleared before the mode branch, mirroring the left side, and
          // the right harmonic checkboxes use the same count-and-used gating.
          ch1LineR.Enabled = false; ch2LineR.Enabled = false;
          ch3LineR.Enabled = false; ch4LineR.Enabled = false;
          harm1R.Enabled = harmTypeR && (selectionsR > 0 && RUsedDescriptor[0]);
          harm2R.Enabled = harmTypeR && (selectionsR > 1 && RUsedDescriptor[1]);
          harm3R.Enabled = harmTypeR && (selectionsR > 2 && RUsedDescriptor[2]);
          harm4R.Enabled = harmTypeR && (selectionsR > 3 && RUsedDescriptor[3]);

          // Same per-channel line rule as the left side: minmaxR of 1 or a harmonic right quantity
          // locks min, avg and max on and enables one style combo per used right channel.
          if (minmaxR == 1 | harmTypeR)
          {
            // MIN/MAX/AVG
            if (selectionsR > 0 && RUsedDescriptor[0]) { ch1LineR.Enabled = true; }
            if (selectionsR > 1 && RUsedDescriptor[1]) { ch2LineR.Enabled = true; }
            if (selectionsR > 2 && RUsedDescriptor[2]) { ch3LineR.Enabled = true; }
            if (selectionsR > 3 && RUsedDescriptor[3]) { ch4LineR.Enabled = true; }
            linesChannelR = selectionsR;
            minR.Enabled = false; minComboR.Enabled = false;
            maxR.Enabled = false; maxComboR.Enabled = false;
            avgR.Enabled = false; avgComboR.Enabled = false;
            minR.Checked = true; avgR.Checked = true; maxR.Checked = true;
          }
          else if (minmaxR == 3)
          {
            // The right min/avg/max controls open only when the right axis actually has channels;
            // with selectionsR = 0 they stay disabled, though linesChannelR is still -3.
            if (selectionsR > 0)
            {
              linesChannelR = -3;
              minR.Enabled = true; minComboR.Enabled = true;
              maxR.Enabled = true; maxComboR.Enabled = true;
              avgR.Enabled = true; avgComboR.Enabled = true;
            }
            else
            {
              linesChannelR = -3;
              minR.Enabled = false; minComboR.Enabled = false;
              maxR.Enabled = false; maxComboR.Enabled = false;
              avgR.Enabled = false; avgComboR.Enabled = false;
            }
          }
          else
          {
            // Any other minmaxR value also stores -3 and disables the right min/avg/max controls,
            // so the right side always leaves this block in a defined state.
            linesChannelR = -3;
            minR.Enabled = false; minComboR.Enabled = false;
            maxR.Enabled = false; maxComboR.Enabled = false;
            avgR.Enabled = false; avgComboR.Enabled = false;
          }
          // Runs after both sides' enable state, pbs, boxes and linesChannel values are set, and
          // before the min/avg/max captions are renamed.
          okButton_Click_auxiliary();

            // Units are matched against these exact captions. The left and right sets hold the
            // same strings, so a caption change must be made in both sets to keep the two sides
            // consistent.
            const string Msg_LeftIECVMag = "IEC V-Magnitude";
            const string Msg_LeftIECIMag = "IEC I-Magnitude";
            const string Msg_LeftIECVUnbalance = "IEC V-Unbalance";
            const string Msg_LeftIECIUnbalance = "IEC I-Unbalance";
            const string Msg_LeftIECVHarmonics = "IEC V-Harmonics";
            const string Msg_LeftIECIHarmonics = "IEC I-Harmonics";
            const string Msg_LeftIECVInterharmonics = "IEC V-Interharmonics";
            const string Msg_LeftIECIInterharmonics = "IEC I-Interharmonics";
            const string Msg_LeftIECVTHD = "IEC V-THD";
            const string Msg_LeftIECITHD = "IEC I-THD";
            const string Msg_LeftIECFlikerSev = "IEC Flicker";

            const string Msg_RightIECVMag = "IEC V-Magnitude";
            const string Msg_RightIECIMag = "IEC I-Magnitude";
            const string Msg_RightIECVUnbalance = "IEC V-Unbalance";
            const string Msg_RightIECIUnbalance = "IEC I-Unbalance";
            const string Msg_RightIECVHarmonics = "IEC V-Harmonics";
            const string Msg_RightIECIHarmonics = "IEC I-Harmonics";
            const string Msg_RightIECVInterharmonics = "IEC V-Interharmonics";
            const string Msg_RightIECIInterharmonics = "IEC I-Interharmonics";
            const string Msg_RightIECVTHD = "IEC V-THD";
            const string Msg_RightIECITHD = "IEC I-THD";
            const string Msg_RightIECFlikerSev = "IEC Flicker";

            // For IEC magnitude, unbalance, harmonic, interharmonic and THD units, the min/max/avg
            // captions become aggregation intervals. Any ref_freq other than 50 or 60 leaves
            // whatever captions were there before.
            if (leftUnit == Msg_LeftIECVMag ||
                leftUnit == Msg_LeftIECIMag ||
                leftUnit == Msg_LeftIECVUnbalance ||
                leftUnit == Msg_LeftIECIUnbalance ||
                leftUnit == Msg_LeftIECVHarmonics ||
                leftUnit == Msg_LeftIECIHarmonics ||
                leftUnit == Msg_LeftIECVInterharmonics ||
                leftUnit == Msg_LeftIECIInterharmonics ||
                leftUnit == Msg_LeftIECVTHD          ||
                leftUnit == Msg_LeftIECITHD)
            {
                // At 60 Hz, 180 cycles is 3 s and 12 cycles is 0.2 s; the 50 Hz branch keeps the
                // same spans with 150 and 10 cycles.
                if (ref_freq == 60)
                {
                    minL.Text = "10min RMS";
                    maxL.Text = "180 Cycle RMS";
                    avgL.Text = "12 Cycle RMS";
                }
                else if (ref_freq == 50)
                {
                    minL.Text = "10min RMS";
                    maxL.Text = "150 Cycle RMS";
                    avgL.Text = "10 Cycle RMS";
                }
            }
            else if (leftUnit == Msg_LeftIECFlikerSev)
            {
                // For flicker, the three checkboxes are relabelled in place: min shows Plt, max
                // shows Pst and avg shows Pinst. Checkbox order and the minMaxAvg indices are
                // unchanged.
                minL.Text = "Plt";
                maxL.Text = "Pst";
                avgL.Text = "Pinst";
            }
            else
            {

                // Every other unit keeps plain Min, Max and Avg captions.
                minL.Text = "Min";
                maxL.Text = "Max";
                avgL.Text = "Avg";
            }

            // Right axis captions follow the same rules as the left, keyed on rightUnit.
            if (rightUnit == Msg_RightIECVMag || 
                rightUnit == Msg_RightIECIMag ||
                rightUnit == Msg_RightIECVUnbalance ||
                rightUnit == Msg_RightIECIUnbalance ||
                rightUnit == Msg_RightIECVHarmonics ||
                rightUnit == Msg_RightIECIHarmonics ||
                rightUnit == Msg_RightIECVInterharmonics ||
                rightUnit == Msg_RightIECIInterharmonics ||
                rightUnit == Msg_RightIECVTHD ||
                rightUnit == Msg_RightIECITHD)
            {
                if (ref_freq == 60)
                {
                    minR.Text = "10min RMS";
                    maxR.Text = "180 Cycle RMS";
                    avgR.Text = "12 Cycle RMS";
                }
                else if (ref_freq == 50)
                {
                    minR.Text = "10min RMS";
                    maxR.Text = "150 Cycle RMS";
                    avgR.Text = "10 Cycle RMS";
                }
            }
            else if (rightUnit == Msg_RightIECFlikerSev)
            {
                minR.Text = "Plt";
                maxR.Text = "Pst";
                avgR.Text = "Pinst";
            }
            else
            {
                minR.Text = "Min";
                maxR.Text = "Max";
                avgR.Text = "Avg";
            }

            // Harmonic channel N is shown only if GetLAmountForHarmonics() is at least N, N
            // channels are selected and that channel is used. These controls set Visible
            // themselves because they are absent from the Visible = Enabled list below. When the
            // side is not harmonic or has no channels, they keep their earlier state.
            if (harmType && (selections > 0))
          {
            ch1Harm.Enabled = GetLAmountForHarmonics() >= 1 && LUsedDescriptor[0];
            ch1Harm.Visible = GetLAmountForHarmonics() >= 1 && LUsedDescriptor[0];
            ch2Harm.Enabled = GetLAmountForHarmonics() >= 2 && selections > 1 && LUsedDescriptor[1];
            ch2Harm.Visible = GetLAmountForHarmonics() >= 2 && selections > 1 && LUsedDescriptor[1];
            ch3Harm.Enabled = GetLAmountForHarmonics() >= 3 && selections > 2 && LUsedDescriptor[2];
            ch3Harm.Visible = GetLAmountForHarmonics() >= 3 && selections > 2 && LUsedDescriptor[2];
            ch4Harm.Enabled = GetLAmountForHarmonics() >= 4 && selections > 3 && LUsedDescriptor[3];
            ch4Harm.Visible = GetLAmountForHarmonics() >= 4 && selections > 3 && LUsedDescriptor[3];
          }
          if (harmTypeR && (selectionsR > 0))
          {
            ch1HarmR.Enabled = GetRAmountForHarmonics() >= 1 && RUsedDescriptor[0];
            ch1HarmR.Visible = GetRAmountForHarmonics() >= 1 && RUsedDescriptor[0];
            ch2HarmR.Enabled = GetRAmountForHarmonics() >= 2 && selectionsR > 1 && RUsedDescriptor[1];
            ch2HarmR.Visible = GetRAmountForHarmonics() >= 2 && selectionsR > 1 && RUsedDescriptor[1];
            ch3HarmR.Enabled = GetRAmountForHarmonics() >= 3 && selectionsR > 2 && RUsedDescriptor[2];
            ch3HarmR.Visible = GetRAmountForHarmonics() >= 3 && selectionsR > 2 && RUsedDescriptor[2];
            ch4HarmR.Enabled = GetRAmountForHarmonics() >= 4 && selectionsR > 3 && RUsedDescriptor[3];
            ch4HarmR.Visible = GetRAmountForHarmonics() >= 4 && selectionsR > 3 && RUsedDescriptor[3];
          }

          // Visibility is copied from the enable state worked out above, so disabled controls
          // disappear. This must stay after every Enabled assignment, and any later Visible change
          // (such as BarGraph) must come after this method.
          InterharmonicsCheckBox.Visible = InterharmonicsCheckBox.Enabled;
          InterharmonicsRCheckBox.Visible = InterharmonicsRCheckBox.Enabled;
          ch1L.Visible = ch1L.Enabled;
          ch2L.Visible = ch2L.Enabled;
          ch3L.Visible = ch3L.Enabled;
          ch4L.Visible = ch4L.Enabled;
          harm1L.Visible = harm1L.Enabled;
          harm2L.Visible = harm2L.Enabled;
          harm3L.Visible = harm3L.Enabled;
          harm4L.Visible = harm4L.Enabled;
          ch1LCol.Visible = ch1LCol.Enabled;
          ch2LCol.Visible = ch2LCol.Enabled;
          ch3LCol.Visible = ch3LCol.Enabled;
          ch4LCol.Visible = ch4LCol.Enabled;
          ch1LineL.Visible = ch1LineL.Enabled;
          ch2LineL.Visible = ch2LineL.Enabled;
          ch3LineL.Visible = ch3LineL.Enabled;
          ch4LineL.Visible = ch4LineL.Enabled;
          harmLGroup.Visible = harmLGroup.Enabled;
          minL.Visible = minL.Enabled;
          maxL.Visible = maxL.Enabled;
          avgL.Visible = avgL.Enabled;
          minComboL.Visible = minComboL.Enabled;
          maxComboL.Visible = maxComboL.Enabled;
          avgComboL.Visible = avgComboL.Enabled;

          ch1R.Visible = ch1R.Enabled;
          ch2R.Visible = ch2R.Enabled;
          ch3R.Visible = ch3R.Enabled;
          ch4R.Visible = ch4R.Enabled;
          harm1R.Visible = harm1R.Enabled;
          harm2R.Visible = harm2R.Enabled;
          harm3R.Visible = harm3R.Enabled;
          harm4R.Visible = harm4R.Enabled;
          ch1RCol.Visible = ch1RCol.Enabled;
          ch2RCol.Visible = ch2RCol.Enabled;
          ch3RCol.Visible = ch3RCol.Enabled;
          ch4RCol.Visible = ch4RCol.Enabled;
          ch1LineR.Visible = ch1LineR.Enabled;
          ch2LineR.Visible = ch2LineR.Enabled;
          ch3LineR.Visible = ch3LineR.Enabled;
          ch4LineR.Visible = ch4LineR.Enabled;
          harmRGroup.Visible = harmRGroup.Enabled;
          minR.Visible = minR.Enabled;
          maxR.Visible = maxR.Enabled;
          avgR.Visible = avgR.Enabled;
          minComboR.Visible = minComboR.Enabled;
          maxComboR.Visible = maxComboR.Enabled;
          avgComboR.Visible = avgComboR.Enabled;
          
          I4Label.Visible = I4Label.Enabled;
          I4ComboBox.Visible = I4ComboBox.Enabled;
          I4RLabel.Visible = I4RLabel.Enabled;
          I4RComboBox.Visible = I4RComboBox.Enabled;

            // The radio's change handler is called directly with EventArgs.Empty, so its logic
            // runs against the state just set even when the radio's Checked value did not change
            // and no event would fire.
            if (harmType)
          {
            oneChRadio_CheckedChanged(oneChRadio, EventArgs.Empty);
          }
          if (harmTypeR)
          {
            oneChRadioR_CheckedChanged(oneChRadioR, EventArgs.Empty);
          }
        }

        /// <summary>
        /// Hides or shows one side's four line-style combos for bar graphs without touching
        /// Enabled. setGraphType resets Visible from Enabled, so this must be called after it.
        /// </summary>
        public void BarGraph(bool right, bool bar)
        {
            if (right)
            {
                ch1LineR.Visible = !bar;
                ch2LineR.Visible = !bar;
                ch3LineR.Visible = !bar;
                ch4LineR.Visible = !bar;
            }
            else
            {
                ch1LineL.Visible = !bar;
                ch2LineL.Visible = !bar;
                ch3LineL.Visible = !bar;
                ch4LineL.Visible = !bar;
            }
        }

        /// <summary>
        /// Marks the dialog as cancelled. When the form is shown modally, assigning DialogResult
        /// closes it.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Shared click handler for the colour boxes: the dialog opens on the clicked box's current
        /// colour and the stored custom colours. Only on OK does the box take the new colour and
        /// the custom palette, which the user may have edited, get written back.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            PictureBox comp = (PictureBox)sender;
            colorDialog1.Color = comp.BackColor;
            colorDialog1.CustomColors = ColorHelper.GetCustomColors();
            if (colorDialog1.ShowDialog() == DialogResult.OK) {
                comp.BackColor = colorDialog1.Color;
                ColorHelper.WriteCustomColors(colorDialog1.CustomColors);
            }
        }

        /// <summary>
        /// Checks only the given channel on the left and the same-numbered channel on the right.
        /// For example, channel 1 checks ch2L and ch2R and sets subsets[1] and subsets[5]. Because
        /// channel + 4 indexes the eight-entry arrays, channel must be 0 to 3.
        /// </summary>
        public void ShowOneChannel(int channel)
        {
            CheckBox[] allButtons = { ch1L, ch2L, ch3L, ch4L, ch1R, ch2R, ch3R, ch4R };
            subsets = new bool[allButtons.Length];
            for (int i = 0; i < 8; i++)
            {
                if (i == channel)
                    allButtons[i].Checked = true;
                else
                    allButtons[i].Checked = false;
                subsets[i] = false;
            }
            // The loop checks only allButtons[channel], so the matching right-side box is switched
            // on separately here.
            allButtons[channel + 4].Checked = true; // Force right channels on.
            subsets[channel] = true;
            subsets[channel + 4] = true;
        }

        /// <summary>
        /// channels needs eight entries in left-then-right order. minMaxAvg2 needs six, in min,
        /// avg, max order for left (0–2) and then right (3–5), which is why max reads index 2 and
        /// avg reads index 1.
        /// </summary>
        public void SetChannelsToShow(bool[] channels, bool[] minMaxAvg2)
        {
            ch1L.Checked = channels[0];
            ch2L.Checked = channels[1];
            ch3L.Checked = channels[2];
            ch4L.Checked = channels[3];
            ch1R.Checked = channels[4];
            ch2R.Checked = channels[5];
            ch3R.Checked = channels[6];
            ch4R.Checked = channels[7];
            minL.Checked = minMaxAvg2[0];
            maxL.Checked = minMaxAvg2[2];
            avgL.Checked = minMaxAvg2[1];
            minR.Checked = minMaxAvg2[3];
            maxR.Checked = minMaxAvg2[5];
            avgR.Checked = minMaxAvg2[4];
            // Both arrays are rebuilt from the checkboxes' Checked values rather than from the
            // arguments, so subsets and minMaxAvg hold what the controls now show, in the same
            // orders used above.
            subsets = new bool[]{ch1L.Checked, ch2L.Checked, ch3L.Checked, ch4L.Checked, ch1R.Checked, ch2R.Checked, ch3R.Checked, ch4R.Checked};
            minMaxAvg = new bool[]{ minL.Checked, avgL.Checked, maxL.Checked, minR.Checked, avgR.Checked, maxR.Checked };
        }

        /// <summary>
        /// Expects eight packed 0xAARRGGBB integers in left 1–4, right 1–4 order. The alpha byte is
        /// kept, so a value with zero alpha gives a transparent box.
        /// </summary>
        public void SetArgbColor(int[] cols)
        {
            ch1LCol.BackColor = System.Drawing.Color.FromArgb(cols[0]);
            ch2LCol.BackColor = System.Drawing.Color.FromArgb(cols[1]);
            ch3LCol.BackColor = System.Drawing.Color.FromArgb(cols[2]);
            ch4LCol.BackColor = System.Drawing.Color.FromArgb(cols[3]);
            ch1RCol.BackColor = System.Drawing.Color.FromArgb(cols[4]);
            ch2RCol.BackColor = System.Drawing.Color.FromArgb(cols[5]);
            ch3RCol.BackColor = System.Drawing.Color.FromArgb(cols[6]);
            ch4RCol.BackColor = System.Drawing.Color.FromArgb(cols[7]);
        }

        /// <summary>
        /// Returns the eight box colours in the same order SetArgbColor reads them, so passing the
        /// result back restores the same colours.
        /// </summary>
        public int[] GetArgbColor()
        {
            return new int[] {ch1LCol.BackColor.ToArgb(), ch2LCol.BackColor.ToArgb(),
              ch3LCol.BackColor.ToArgb(), ch4LCol.BackColor.ToArgb(),
              ch1RCol.BackColor.ToArgb(), ch2RCol.BackColor.ToArgb(),
              ch3RCol.BackColor.ToArgb(), ch4RCol.BackColor.ToArgb()};
        }

        /// <summary>
        /// Returns fourteen styles: the eight channel line combos, then left min, avg, max and
        /// right min, avg, max. Every one of these combos must have a selected item, or reading its
        /// Value fails.
        /// </summary>
        public short[] GetLineTypes()
        {
            return new short[] { (short)((PlotLineStyle)ch1LineL.SelectedItem).Value,
              (short)((PlotLineStyle)ch2LineL.SelectedItem).Value,
              (short)((PlotLineStyle)ch3LineL.SelectedItem).Value,
              (short)((PlotLineStyle)ch4LineL.SelectedItem).Value,
              (short)((PlotLineStyle)ch1LineR.SelectedItem).Value,
             (short)((PlotLineStyle)ch2LineR.SelectedItem).Value,
              (short)((PlotLineStyle)ch3LineR.SelectedItem).Value,
              (short)((PlotLineStyle)ch4LineR.SelectedItem).Value,
              (short)((PlotLineStyle)minComboL.SelectedItem).Value,
              (short)((PlotLineStyle)avgComboL.SelectedItem).Value,
              (short)((PlotLineStyle)maxComboL.SelectedItem).Value,
              (short)((PlotLineStyle)minComboR.SelectedItem).Value,
              (short)((PlotLineStyle)avgComboR.SelectedItem).Value,
              (short)((PlotLineStyle)maxComboR.SelectedItem).Value
            };
        }

        /// <summary>
        /// types needs fourteen entries in the order GetLineTypes produces. Each is cast to the
        /// chart library's LineType and matched to a combo item through PlotLineStyle.FindStyle.
        /// </summary>
        public void SetLineTypes(short[] types)
        {
            ch1LineL.SelectedItem = PlotLineStyle.FindStyle((LineType)types[0]);
            ch2LineL.SelectedItem = PlotLineStyle.FindStyle((LineType)types[1]);
            ch3LineL.SelectedItem = PlotLineStyle.FindStyle((LineType)types[2]);
            ch4LineL.SelectedItem = PlotLineStyle.FindStyle((LineType)types[3]);
            ch1LineR.SelectedItem = PlotLineStyle.FindStyle((LineType)types[4]);
            ch2LineR.SelectedItem = PlotLineStyle.FindStyle((LineType)types[5]);
            ch3LineR.SelectedItem = PlotLineStyle.FindStyle((LineType)types[6]);
            ch4LineR.SelectedItem = PlotLineStyle.FindStyle((LineType)types[7]);
            minComboL.SelectedItem = PlotLineStyle.FindStyle((LineType)types[8]);
            avgComboL.SelectedItem = PlotLineStyle.FindStyle((LineType)types[9]);
            maxComboL.SelectedItem = PlotLineStyle.FindStyle((LineType)types[10]);
            minComboR.SelectedItem = PlotLineStyle.FindStyle((LineType)types[11]);
            avgComboR.SelectedItem = PlotLineStyle.FindStyle((LineType)types[12]);
            maxComboR.SelectedItem = PlotLineStyle.FindStyle((LineType)types[13]);
        }
    }
}
