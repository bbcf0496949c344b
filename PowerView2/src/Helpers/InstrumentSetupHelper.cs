/*
 * Renders a recorded file's instrument setup as a bitmap summary, one labelled row after another.
 * The single method picks a canvas height from the file's type and paints it white. It then wraps
 * the canvas in a BitmapPageDrawer and issues row calls in the exact order they should appear. TSQ
 * files add software version, PT/CT ratios, per-channel CT ranges, voltage ranges, event-capture
 * settings, and GPS and phase-lock status read from the first RMS record. The drawer's accumulated
 * height finally decides how much of the canvas is cropped off and returned, so every row must fit
 * inside the starting canvas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using PowerView2.RMSRecords;
using PQProFramework.Data;
using PQProFramework.Helpers;
using PowerView2.Helpers.DrawingHelpers;
using PowerView2.Files;
using PowerView2.Extensions;
using System.Reflection;
using PQProFramework.Data.Info.TSQ;

namespace PowerView2.Helpers
{
    public static class InstrumentSetupHelper
    {
        /// <summary>
        /// Both margins are handed straight to BitmapPageDrawer and shape every row it lays out;
        /// this class never uses them itself.
        /// </summary>
        private static readonly int PAGE_MARGIN = 5;
        private static readonly int TEXT_MARGIN = 3;
        /// <summary>
        /// IMG_WIDTH is used both for creating the canvas and for the final crop rectangle, so one
        /// change here moves both together.
        /// </summary>
        private static readonly int IMG_WIDTH = 600;
        private static readonly int IMG_HEIGHT_TSQ = 9999;
        /// <summary>
        /// The rows drawn for TSE and TSS files must fit within these heights, because the final
        /// Clone cannot crop a rectangle that extends past the bitmap.
        /// </summary>
        private static readonly int IMG_HEIGHT_TSE = 350;
        private static readonly int IMG_HEIGHT_TSS = 350;

        /// <summary>
        /// Draws a boxed summary of the recording setup at full page height, then crops the bitmap
        /// to the height actually used.
        /// </summary>
        public static Bitmap GetInstrumentSetupImage(FileBase file)
        {
            // One regular font serves as both label and value font for every split row; only the
            // file-name header uses a separate bold font.
            Font stdFont = new Font("Courier New", 10, FontStyle.Regular);
            Bitmap bm = null;
            // CW firmware hides the power connection and frequency rows further down.
            bool isCW = FirmwareVerifier.IsOfType(file.FirmwareVersion, "CW");

            // Only TSQ, TSE and TSS files get a bitmap; any other type leaves bm null and
            // Graphics.FromImage fails.
            if (file is TSQFile)
            {
                // TSQ uses a very tall canvas because its list of rows is far longer; the final
                // clone trims the unused part.
                bm = new Bitmap(IMG_WIDTH, IMG_HEIGHT_TSQ);
            }
            else if (file is TSEFile)
            {
                bm = new Bitmap(IMG_WIDTH, IMG_HEIGHT_TSE);
            }
            else if (file is TSSFile)
            {
                bm = new Bitmap(IMG_WIDTH, IMG_HEIGHT_TSS);
            }
            // Enum names start with an underscore because they begin with a digit; it is stripped
            // for display, and _25E is shown as "2.5E".
            string connectionType = file.HeadersInfoBase.ConnectionType.ToString().TrimStart('_');
            // The enum-to-string conversion alone would give "25E", so the 2.5E connection is
            // replaced by a hand-written string.
            if(file.HeadersInfoBase.ConnectionType == PQProFramework.Data.Info.ConnectionType._25E)
            {
                connectionType="2.5E";
            }

            // A new Bitmap starts fully transparent, so the white fill is needed before drawing or
            // the text would sit on a transparent background.
            Graphics gfx = Graphics.FromImage(bm);
            gfx.FillRectangle(Brushes.White,new Rectangle(0,0,bm.Width, bm.Height));
            // The drawer is given the full canvas size, and each row call below advances its
            // position, so moving a call reorders the image.
            BitmapPageDrawer pdr = new BitmapPageDrawer(gfx, bm.Width, bm.Height, PAGE_MARGIN, TEXT_MARGIN);

            // The header row carries the file name in bold, ahead of the serial and firmware rows
            // that every file type shows.
            pdr.DrawGridRow(file.Filename, new Font("Courier New", 10, FontStyle.Bold), true);
            pdr.DrawSplitGridRow(Properties.Resources.SerialNum, file.SerialNumber, stdFont, stdFont);
            pdr.DrawSplitGridRow(Properties.Resources.FirmwareRevision, file.FirmwareVersion, stdFont, stdFont);
            if (file is TSQFile)
            {
                // Shows this program's Major.Minor.Build followed by the version stored in the TSQ
                // file, separated by a backslash.
                Version software = Assembly.GetExecutingAssembly().GetName().Version;
                string swText = software.Major+"."+software.Minor+"."+software.Build;
                pdr.DrawSplitGridRow(Properties.Resources.SoftwareRevision, swText+"\\"+(file as TSQFile).GetSoftwareVersion(), stdFont, stdFont);
            }
            // This is the first of the two CW checks; the other hides the frequency row further
            // down.
            if (!isCW)
            {
                pdr.DrawSplitGridRow(Properties.Resources.PowConnection, connectionType, stdFont, stdFont);
            }

            if (file.IsContinuous())
            {
                // With four voltage and four current channels and calculated V3 and I2, the sum of
                // 8 becomes "6 + Calculated V3 and I2". The V3/I2 case is tested first, so the I4
                // adjustment only applies when it is absent.
                int numV = file.GetNumVChan();
                int numI = file.GetNumIChan();
                string sumText = (numV+numI).ToString();
                if (file.HasNonExistentV31AndI2())
                {
                    numV --;
                    numI --;
                    sumText = (numV + numI) + " + Calculated V3 and I2";
                }
                else if (file.HasNonExistentI4())
                {
                    numI --;
                    sumText = (numV + numI) + " + Calculated I4";
                }
                pdr.DrawSplitGridRow(Properties.Resources.NumberOfChannels, sumText, stdFont, stdFont);
            }
            if (file is TSQFile && !isCW)
            {
                // The frequency comes from the TSQ headers rather than the nominal-frequency call
                // used for summary cycle time below.
                pdr.DrawSplitGridRow(Properties.Resources.PowFrequency, (file as TSQFile).HeadersInfo.GetFrequency().ToString()+" Hz", stdFont, stdFont);
            }
            
            // Summary files show both the summary interval in minutes and the full-resolution
            // cycle time, e.g. 10 waves at 50 Hz gives 0.2 seconds.
            if (file.HeadersInfoBase.Summary)
            {
                // This is decimal division, so a nominal frequency of zero throws
                // DivideByZeroException instead of yielding infinity.
                decimal cycleTime = (decimal)file.NumWavesPerRecord() / (decimal)file.GetNominalFrequency();
                // The interval is treated as seconds and shown in minutes, e.g. 900 gives "15".
                pdr.DrawSplitGridRow("Summary Interval",(file.GetInterval()/60) + " "+Properties.Resources.Minute, stdFont, stdFont);
                pdr.DrawSplitGridRow("Full Resolution",cycleTime+" "+Properties.Resources.Seconds+" @ "+file.GetNumSamplesPerCycle()+" samples/cycle", stdFont, stdFont);
            }
            else if (file.GetInterval() > 60)
            {
                // The branches are checked in order: above 60 shows whole minutes via the "0"
                // format, exactly 60 shows "1 Minute", and above 1 shows whole seconds.
                pdr.DrawSplitGridRow(Properties.Resources.TrendInterval, (file.GetInterval()/60).ToString("0")+" "+Properties.Resources.Minutes, stdFont, stdFont);
            }
            else if (file.GetInterval() == 60)
            {
                pdr.DrawSplitGridRow(Properties.Resources.TrendInterval, "1 "+Properties.Resources.Minute, stdFont, stdFont);
            }
            else if (file.GetInterval() > 1)
            {
                pdr.DrawSplitGridRow(Properties.Resources.TrendInterval, file.GetInterval().ToString("0")+" "+Properties.Resources.Seconds, stdFont, stdFont);
            }
            else if (file.GetInterval() < 1)
            {
                // A sub-second interval is described by waveform cycles per record and samples per
                // cycle instead of a time.
                pdr.DrawSplitGridRow("Cycles/Record : Samples/Cycle", file.HeadersInfoBase.NumWaveForms+" : "+file.HeadersInfoBase.NumSamplesPerCycle, stdFont, stdFont);
            }
            else
            {
                // Only an interval of exactly 1 reaches this branch.
                pdr.DrawSplitGridRow(Properties.Resources.TrendInterval, "1 "+Properties.Resources.Second, stdFont, stdFont);
            }

            if (file is TSQFile)
            {
                // Recording mode, interharmonics and external PT/CT rows only appear for TSQ
                // files.
                pdr.DrawSplitGridRow(Properties.Resources.RecordingMode, (file as TSQFile).HeadersInfo.RecordingModeDesc, stdFont, stdFont);
                // Interharmonics is reported as On whenever a record spans more than one wave.
                if (file.NumWavesPerRecord() > 1)
                {
                    pdr.DrawSplitGridRow(Properties.Resources.Interharmonics, Properties.Resources.On, stdFont, stdFont);
                }
                else
                {
                    pdr.DrawSplitGridRow(Properties.Resources.Interharmonics, Properties.Resources.Off, stdFont, stdFont);
                }
                
                // Used as PT primary:secondary in entries 0 and 1 and CT primary:secondary in 2
                // and 3, so at least four entries are needed.
                int[] extFactors = file.GetExtFactors();

                // Each ratio is printed as primary:secondary, e.g. factors 7200 and 120 give
                // "7200:120".
                pdr.DrawSplitGridRow(Properties.Resources.ExternalPT, extFactors[0].ToString()+":"+extFactors[1].ToString(), stdFont, stdFont);
                pdr.DrawSplitGridRow(Properties.Resources.ExternalCT, extFactors[2].ToString()+":"+extFactors[3].ToString(), stdFont, stdFont);
            }

            // l1Title is only used by the non-TSQ branch; the TSQ branch passes the same resource
            // directly.
            string l1Title = Properties.Resources.PhaseCT;
            List<string> l1Strings = new List<string>();
            List<string> l2Strings = new List<string>();
            if (file is TSQFile)
            {
                // Phase and channel 4 each have their own clamp list and spare value, and both are
                // formatted the same way below.
                string[] phaseCTRanges = (file as TSQFile).GetClamps();
                string spareRange = (file as TSQFile).GetSpare();
                string[] ch4CTRanges = (file as TSQFile).GetCh4Clamps();
                string ch4SpareRange = (file as TSQFile).GetCh4Spare();

                // Phase channels: clamps, flexes and spare
                string[] phaseClamp = phaseCTRanges.Take(4).ToArray();
                // Take and Skip do not throw on short input, so a range list with fewer than seven
                // entries just yields shorter or empty groups.
                string[] phaseFlex = phaseCTRanges.Skip(4).Take(3).ToArray();
                string[] phaseSpare = { spareRange };

                // Ch4: clamps, flexes and spare
                string[] ch4Clamp = ch4CTRanges.Take(4).ToArray();
                string[] ch4Flex = ch4CTRanges.Skip(4).Take(3).ToArray();
                string[] ch4Spare = { ch4SpareRange };

                // Each group is joined with "/", and an empty group joins to an empty string,
                // leaving only the suffix label on its line.
                string phaseClampStr = String.Join("/", phaseClamp.PreservedDistinct().ToArray());
                string phaseFlexStr = String.Join("/", phaseFlex.PreservedDistinct().ToArray());
                string phaseSpareStr = String.Join("/", phaseSpare);
                string ch4ClampStr = String.Join("/", ch4Clamp.PreservedDistinct().ToArray());
                string ch4FlexStr = String.Join("/", ch4Flex.PreservedDistinct().ToArray());
                string ch4SpareStr = String.Join("/", ch4Spare);
  
                // The first line is the configured CT rating, followed by an "Available" heading
                // and one line per range group.
                l1Strings.Add(file.GetCTRating());
                l1Strings.Add(Properties.Resources.Available);
                l1Strings.Add(phaseClampStr + " " + Properties.Resources.Clamp);
                l1Strings.Add(phaseFlexStr + " " + Properties.Resources.Flex);
                l1Strings.Add(phaseSpareStr + " MBA");
 

                // Every line after the rating is indented so the available ranges read as a
                // sub-list under it.
                for (int i = 0; i < l1Strings.Count; i++)
                {
                    // Index 0 is skipped so the rating stays flush while the lines after it get
                    // four leading spaces.
                    if (i > 0)
                    {
                        l1Strings[i] = "    " + l1Strings[i];
                    }
                }

                // The channel 4 list mirrors the phase list, built from the channel 4 rating and
                // ranges.
                l2Strings.Add((file as TSQFile).GetCT4Rating());
                l2Strings.Add(Properties.Resources.Available);
                l2Strings.Add(ch4ClampStr + " " + Properties.Resources.Clamp);
                l2Strings.Add(ch4FlexStr + " " + Properties.Resources.Flex);
                l2Strings.Add(ch4SpareStr + " Spare");


                for (int i = 0; i < l2Strings.Count; i++)
                {
                    if (i > 0)
                    {
                        l2Strings[i] = "    " + l2Strings[i];
                    }
                }

                pdr.DrawSplitGridRow(Properties.Resources.PhaseCT, l1Strings, stdFont, stdFont);
                pdr.DrawSplitGridRow(Properties.Resources.Channel + " 4 CT Range", l2Strings, stdFont, stdFont);
            }
            else
            {
                // Non-TSQ files show a fixed list of ranges written here, not read from the file.
                l1Strings.Add(file.GetCTRating());
                l1Strings.Add(Properties.Resources.Available);
                l1Strings.Add("10A/100A/200A/300A " + Properties.Resources.Clamp);
                l1Strings.Add("1000A/3000A " + Properties.Resources.Clamp);
                l1Strings.Add("WideRangeFlexCT");
                for (int i = 0; i < l1Strings.Count; i++)
                {
                    if (i > 0)
                    {
                        l1Strings[i] = "    " + l1Strings[i];
                    }
                }
                pdr.DrawSplitGridRow(l1Title, l1Strings, stdFont, stdFont);
            }
            if (file is TSQFile)
            {
                // Only the label differs between branches; both read the same voltage scale.
                pdr.DrawSplitGridRow(Properties.Resources.PhaseVRange, file.GetVDecScale().ToString()+" V", stdFont, stdFont);
            }
            else
            {
                pdr.DrawSplitGridRow(Properties.Resources.VRange, file.GetVDecScale().ToString()+" V", stdFont, stdFont);
            }
            if (file is TSQFile)
            {
                // Channel 4 gets its own voltage range row, read separately from the phase range.
                pdr.DrawSplitGridRow(Properties.Resources.Channel + " 4 " + Properties.Resources.VRange, file.GetV4DecScale().ToString() + " V", stdFont, stdFont);

                // Every nominal value, percentage and limit below uses one decimal place.
                string decimalStr = ("0.0");

                // Event limits and nominal values are only drawn when the interval is at least one
                // second.
                if (file.GetInterval() >= 1)
                {
                    // The boolean argument selects the phase nominal (false) or the channel 4
                    // nominal (true). These values, along with the CT ratings, are the
                    // denominators of the percentage rows.
                    float systemVPhase = file.GetUnscaledNominalVoltage(false);
                    float systemVCh4 = file.GetUnscaledNominalVoltage(true);

                    // The inrush percentages are taken against these CT ratings, e.g. a limit of
                    // 150 over a rating of 100 gives "150.0%".
                    float systemIPhase = (file as TSQFile).HeadersInfo.GetCTRating();
                    float systemICh4 = (file as TSQFile).HeadersInfo.GetCT4Rating();

                    pdr.DrawSplitGridRow(Properties.Resources.NomV, systemVPhase.ToString(decimalStr) + " V", stdFont, stdFont);
                    pdr.DrawSplitGridRow(Properties.Resources.NomCh4V, systemVCh4.ToString(decimalStr) + " V", stdFont, stdFont);

                    //SVC
                    pdr.DrawSplitGridRow(" ", " ", stdFont, stdFont);
                    // Unscaled limits feed the percentages while scaled limits give the absolute V
                    // or A values; index 0 is phase and index 1 is channel 4.
                    double[] uLimits = (file as TSQFile).GetUnscaledEventLimits(EventType.Spike);
                    double[] limits = (file as TSQFile).GetEventLimits(EventType.Spike);
                    bool isOn = (file as TSQFile).HeadersInfo.spikeON;
                    pdr.DrawSplitGridRow(Properties.Resources.Spike + " " + Properties.Resources.Capture, isOn ? Properties.Resources.On : Properties.Resources.Off, stdFont, stdFont);
                    // The spike wave cycle count is halved before display, while the inrush and
                    // sag/swell wave counts are shown as returned.
                    pdr.DrawSplitGridRow(Properties.Resources.Wave, ((file as TSQFile).GetNumEventCycles(EventType.Spike) / 2) + " " + Properties.Resources.Cycles, stdFont, stdFont);
                    // Percent is the unscaled limit over the unscaled nominal, e.g. 138 / 120 *
                    // 100 gives "115.0%"; a zero nominal gives infinity or NaN rather than an
                    // exception.
                    pdr.DrawSplitGridRow(Properties.Resources.Phase + " "+Properties.Resources.TriggerLevel, (uLimits[0] / systemVPhase * 100).ToString(decimalStr) + "% " + limits[0].ToString(decimalStr) + "V", stdFont, stdFont);
                    pdr.DrawSplitGridRow(Properties.Resources.Channel4 + " " + Properties.Resources.TriggerLevel, (uLimits[1] / systemVCh4 * 100).ToString(decimalStr) + "% " + limits[1].ToString(decimalStr) + "V", stdFont, stdFont);

                    //Inrush
                    pdr.DrawSplitGridRow(" ", " ", stdFont, stdFont);
                    // Each event block follows the same pattern: a spacer row, a fresh fetch of
                    // both limit arrays for that event kind, then its capture flag.
                    uLimits = (file as TSQFile).GetUnscaledEventLimits(EventType.Inrush);
                    limits = (file as TSQFile).GetEventLimits(EventType.Inrush);
                    isOn = (file as TSQFile).HeadersInfo.rushON;
                    pdr.DrawSplitGridRow(Properties.Resources.Inrush + " " + Properties.Resources.Capture, isOn ? Properties.Resources.On : Properties.Resources.Off, stdFont, stdFont);
                    pdr.DrawSplitGridRow(Properties.Resources.Wave, (file as TSQFile).GetNumEventCycles(EventType.Inrush) + " " + Properties.Resources.Cycles, stdFont, stdFont);
                    // The RMS sample count is halved and labelled as cycles.
                    pdr.DrawSplitGridRow(Properties.Resources.RMS, ((file as TSQFile).GetNumEventRMSSamples(EventType.Inrush) / 2) + " " + Properties.Resources.Cycles, stdFont, stdFont);
                    pdr.DrawSplitGridRow(Properties.Resources.Phase + " "+Properties.Resources.TriggerLevel, (uLimits[0] / systemIPhase * 100).ToString(decimalStr) + "% " + limits[0].ToString(decimalStr) + "A", stdFont, stdFont);
                    pdr.DrawSplitGridRow(Properties.Resources.Channel4 + " " + Properties.Resources.TriggerLevel, (uLimits[1] / systemICh4 * 100).ToString(decimalStr) + "% " + limits[1].ToString(decimalStr) + "A", stdFont, stdFont);

                    
                    pdr.DrawSplitGridRow(" ", " ", stdFont, stdFont);
                    uLimits = (file as TSQFile).GetUnscaledEventLimits(EventType.SagSwell);
                    limits = (file as TSQFile).GetEventLimits(EventType.SagSwell);
                    isOn = (file as TSQFile).HeadersInfo.sagON;
                    pdr.DrawSplitGridRow(Properties.Resources.VoltUO + " " + Properties.Resources.Capture, isOn ? Properties.Resources.On : Properties.Resources.Off, stdFont, stdFont);
                    // The capture type is always written as the fixed-window resource text,
                    // whatever the file holds.
                    pdr.DrawSplitGridRow(Properties.Resources.CaptureType, Properties.Resources.FixedWindow, stdFont, stdFont);
                    pdr.DrawSplitGridRow(Properties.Resources.Wave, (file as TSQFile).GetNumEventCycles(EventType.SagSwell) + " " + Properties.Resources.Cycles, stdFont, stdFont);
                    pdr.DrawSplitGridRow(Properties.Resources.RMS, ((file as TSQFile).GetNumEventRMSSamples(EventType.SagSwell) / 2) + " " + Properties.Resources.Cycles, stdFont, stdFont);
                    // Over limits are at indices 0 (phase) and 3 (channel 4) and under limits at 4
                    // and 7, so the limit array must hold at least eight entries.
                    pdr.DrawSplitGridRow(Properties.Resources.Phase + " Over " + Properties.Resources.TriggerLevel, (uLimits[0] / systemVPhase * 100).ToString(decimalStr) + "% " + limits[0].ToString(decimalStr) + "V", stdFont, stdFont);
                    pdr.DrawSplitGridRow(Properties.Resources.Phase + " Under " + Properties.Resources.TriggerLevel, (uLimits[4] / systemVPhase * 100).ToString(decimalStr) + "% " + limits[4].ToString(decimalStr) + "V", stdFont, stdFont);
                    pdr.DrawSplitGridRow(Properties.Resources.Channel4 + " Over " + Properties.Resources.TriggerLevel, (uLimits[3] / systemVCh4 * 100).ToString(decimalStr) + "% " + limits[3].ToString(decimalStr) + "V", stdFont, stdFont);
                    pdr.DrawSplitGridRow(Properties.Resources.Channel4 + " Under " + Properties.Resources.TriggerLevel, (uLimits[7] / systemVCh4 * 100).ToString(decimalStr) + "% " + limits[7].ToString(decimalStr) + "V", stdFont, stdFont);
                }
                // This spacer is drawn for every TSQ file, whether or not the event block above
                // was drawn.
                pdr.DrawSplitGridRow(" ", " ", stdFont, stdFont);

                // The GPS and phase-lock status is read from the first RMS record, which must be a
                // RMSRecordPQPro or the cast throws.
                RMSRecordPQPro rec = (RMSRecordPQPro)file.GetRMSRecord(0, false);
                string gpsStatus;
                // GPSFix and DGPSFix both read as installed but not active, and only PPSFix reads
                // as active. Any other mode is reported as not installed.
                switch (rec.GetGPSMode())
                {
                    case GPSMode.GPSFix:
                    case GPSMode.DGPSFix:
                        gpsStatus = "Installed - Not Active";
                        break;
                    case GPSMode.PPSFix:
                        gpsStatus = "Installed - Active";
                        break;
                    default:
                        gpsStatus = "Not Installed";
                        break;
                }
                pdr.DrawSplitGridRow("GPS Status", gpsStatus, stdFont, stdFont);
                // The phase-lock row is limited to continuous files. When the loop is off, the
                // sampling frequency is shown with two decimals, e.g. 60.017 shows as "60.02 Hz".
                if (file.IsContinuous())
                {
                    bool pllEnabled = rec.EnabledPhaseLockLoop();
                    pdr.DrawSplitGridRow("Phase Lock Loop", pllEnabled ? "On" : string.Format("Off - Sampling Freq {0:0.00} Hz", rec.ReadSamplingFrequency()), stdFont, stdFont);
                }
            }
            // The crop height comes from the drawer's running position plus the bottom margin, so
            // it covers every row drawn.
            int height = pdr.GetTotalHeight();
            // Clone returns a new bitmap of the drawn area starting at the top-left corner, at
            // full canvas width.
            return bm.Clone(new Rectangle(0, 0, IMG_WIDTH, height), bm.PixelFormat);
        }
    }
}
