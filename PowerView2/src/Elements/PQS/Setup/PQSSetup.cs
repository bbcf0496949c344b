using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using PowerView2.Interfaces;
using PowerView2.Files;
using PQProFramework.Data;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Helpers;

namespace PowerView2.Elements.PQS.Setup
{
    /// <summary>
    /// Summary of a recording's setup as ordered groups of key/value entries, built by FromFile.
    /// Groups with no entries are left out, so the group list can have gaps in Identifier.
    /// </summary>
    [Serializable]
    public class PQSSetup : IDeepCopyable<PQSSetup>
    {
        /// <summary>
        /// A list of setup groups.
        /// </summary>
        public List<PQSSetupGroup> Groups { get; private set; }

        /// <summary>
        /// Creates a PQSSetup object.
        /// </summary>
        public PQSSetup()
        {
            Groups = new List<PQSSetupGroup>();
        }

        #region STANDARD

        /// <summary>
        /// Converts the list of setup groups to a string.
        /// </summary>
        public override string ToString()
        {
            // Only groups whose Selected flag is set are written. Each group ends with its own
            // line break, and AppendLine adds one more, so a blank line separates the groups.
            StringBuilder builder = new StringBuilder();

            foreach (PQSSetupGroup group in Groups)
            {
                if (group.Selected)
                {
                    builder.AppendLine(group.ToString());
                }
            }

            return builder.ToString();
        }

        #endregion

        #region IDeepCopyable Implementation

        /// <summary>
        /// Makes a copy of this instance.
        /// </summary>
        public PQSSetup DeepCopy()
        {
            PQSSetup copy = new PQSSetup();

            // Each group is copied through its own DeepCopy, so changes to the copy's groups or
            // entries never reach this instance.
            foreach (PQSSetupGroup group in Groups)
            {
                copy.Groups.Add(group.DeepCopy());
            }

            return copy;
        }

        #endregion

        #region AUX METHODS | ADD ENTRIES

        /// <summary>
        /// Populates the specified group with the file name.
        /// </summary>
        private static void AddFileName(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            TheGroup.Entries.Add(
                new PQSSetupEntry("File Name", TheFile.Filename)
            );
        }

        /// <summary>
        /// Populates the specified group with the serial number of the meter.
        /// </summary>
        private static void AddSerialNumber(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            TheGroup.Entries.Add(
                new PQSSetupEntry("Serial Number", TheFile.SerialNumber)
            );
        }

        /// <summary>
        /// Populates the specified group with the number of records in the file.
        /// </summary>
        private static void AddNumberOfRecords(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            TheGroup.Entries.Add(
                new PQSSetupEntry("Number of Records", TheFile.GetNumRecord().ToString())
            );
        }

        /// <summary>
        /// Populates the specified group with the recording period during which
        /// the data was taken.
        /// </summary>
        private static void AddRecordingPeriod(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            string formatString = "yyyy/MM/dd HH:mm:ss";

            // Precondition: the file holds at least one record. With zero records the last index
            // becomes -1.
            int numRecords = TheFile.GetNumRecord();
            DateTime startTime = TheFile.GetRecordTime(0).Time;
            // The period runs from the time of the first record to the time of the last record. It
            // does not add the length of the last record.
            DateTime endTime = TheFile.GetRecordTime(numRecords - 1).Time;

            TheGroup.Entries.Add(
                new PQSSetupEntry("Recording Period",
                    startTime.ToString(formatString) + " to " + endTime.ToString(formatString)
                )
            );
        }

        /// <summary>
        /// Populates the specified group with the firmware revision.
        /// </summary>
        private static void AddFirmwareRevision(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            TheGroup.Entries.Add(
                new PQSSetupEntry("Firmware Revision", TheFile.FirmwareVersion)
            );
        }

        /// <summary>
        /// Populates the specified group with the software revision used to
        /// create the file (only if a TSQ file).
        /// </summary>
        private static void AddSoftwareRevision(PQSSetupGroup TheGroup, FileBase TheFile)
        {

            if (TheFile is TSQFile)
            {
                // This is the version of the running assembly, not of the file. The entry shows it
                // first, then the version stored in the file, separated by a backslash, for
                // example "2.3.1\2.2.0".
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                string currentVersion = String.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
                string fileVersion = TheFile.GetSoftwareVersion();

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Software Revision",
                        String.Format("{0}\\{1}", currentVersion, fileVersion))
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the connection.
        /// </summary>
        private static void AddConnection(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            // Files whose firmware is of type "CW" get no connection entry at all.
            bool isCurrentWizard = FirmwareVerifier.IsOfType(TheFile.FirmwareVersion, "CW");

            if ( !isCurrentWizard )
            {
                ConnectionType connection = TheFile.HeadersInfoBase.ConnectionType;
                // Enum names that start with a digit carry a leading underscore, which is stripped
                // here. _25E is the one case that also needs a decimal point added back, giving
                // "2.5E".
                string connectionStr = connection.ToString().TrimStart('_');

                if (connection == ConnectionType._25E)
                {
                    connectionStr = "2.5E";
                }

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Power System Connection", connectionStr)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the number of channels.
        /// </summary>
        private static void AddNumberOfChannels(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            // Only continuous files get a channel count. Interval-based files get a storage
            // interval instead, in AddInterval.
            if (TheFile.IsContinuous())
            {
                int numVChannels = TheFile.GetNumVChan();
                int numIChannels = TheFile.GetNumIChan();
                string totalChannelsText = (numVChannels + numIChannels).ToString();

                // Subtract and show the calculated I4 not to confuse the user.
                if (TheFile.HasNonExistentI4())
                {
                    --numIChannels; // There is no I4, since it's calculated.
                    totalChannelsText = (numVChannels + numIChannels).ToString() + " + Calculated I4";
                }

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Number of Channels", totalChannelsText)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the (nominal) frequency.
        /// </summary>
        private static void AddFrequency(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            bool isCurrentWizard = FirmwareVerifier.IsOfType(TheFile.FirmwareVersion, "CW");

            if ( TheFile is TSQFile && !isCurrentWizard )
            {
                TheGroup.Entries.Add(
                    new PQSSetupEntry("Frequency", String.Format("{0} Hz", TheFile.GetNominalFrequency()))
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the interval.
        /// </summary>
        private static void AddInterval(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (!TheFile.IsContinuous())
            {
                double intervalSeconds = TheFile.GetInterval();

                string intervalString = "Unknown";
                // The tests run from largest to smallest, so each range is caught before a smaller
                // one. For example, 900 s gives "15 minutes" and 90 s gives "1.5 minutes". An
                // interval below 1 s, or one that is not a number, keeps "Unknown".
                if (intervalSeconds > 60)
                {
                    intervalString = String.Format("{0} minutes", intervalSeconds / 60.0);
                }
                else if (intervalSeconds == 60)
                {
                    intervalString = "1 minute";
                }
                else if (intervalSeconds > 1)
                {
                    intervalString = String.Format("{0} seconds", intervalSeconds);
                }
                else if (intervalSeconds == 1)
                {
                    intervalString = "1 second";
                }

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Storage Interval", intervalString)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the number of cycles and
        /// the number of samples per cycle (rate).
        /// </summary>
        private static void AddRate(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile.IsContinuous())
            {
                // In continuous files, NumWaveForms is shown as cycles per record.
                // AddInterharmonics reads the same header field for TSQ files.
                int cycles = TheFile.HeadersInfoBase.NumWaveForms;
                int samplesPerCycle = TheFile.HeadersInfoBase.NumSamplesPerCycle;

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Cycles/Record : Samples/Cycle",
                        String.Format("{0} : {1}", cycles, samplesPerCycle)
                    )
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the recording mode (PQ only, one-line
        /// summary).
        /// </summary>
        private static void AddRecordingMode(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile)
            {
                HeadersInfoTSQ headersInfo = ((TSQFile) TheFile).HeadersInfo as HeadersInfoTSQ;

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Recording Mode", headersInfo.RecordingModeDesc)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the status of interharmonics.
        /// </summary>
        private static void AddInterharmonics(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if ( TheFile is TSQFile )
            {
                string interharmonicsStr = "Off";

                // Interharmonics are reported as On only when this field is greater than 1. No
                // other setting is read.
                int statisticalSegments = TheFile.HeadersInfoBase.NumWaveForms;
                if (statisticalSegments > 1)
                {
                    interharmonicsStr = "On";
                }

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Interharmonics", interharmonicsStr)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the PT ratio.
        /// </summary>
        private static void AddPTRatio(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile)
            {
                // In both arrays, index 0 and 1 hold the PT primary and secondary, and index 2 and
                // 3 hold the CT ones (see AddCTRatio). Each side is shown as the product of the
                // two arrays at the same index. For example, ext 1200 times factor 10 over ext 120
                // times factor 1 shows "12000 : 120".
                int[] extFactors = TheFile.GetExtFactors();
                int[] factors = TheFile.GetFactors();

                int primNum = extFactors[0]; // The numerator of the primary voltage in the PT ratio.
                int secNum = extFactors[1]; // The numerator of the secondary voltage in the PT ratio.

                int primDenom = factors[0]; // The denominator of the primary voltage in the PT ratio.
                int secDenom = factors[1]; // The denominator of the secondary voltage in the PT ratio.

                // This is an int product and can overflow without warning if both parts are large.
                int primary = primNum * primDenom; // The actual primary voltage.
                int secondary = secNum * secDenom; // The actual secondary voltage.

                TheGroup.Entries.Add(
                    new PQSSetupEntry("PT Ratio",
                        String.Format("{0} : {1}", primary, secondary)
                    )
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the CT ratio.
        /// </summary>
        private static void AddCTRatio(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile)
            {
                int[] extFactors = TheFile.GetExtFactors();
                int[] factors = TheFile.GetFactors();

                int primNum = extFactors[2]; // The numerator of the primary current in the CT ratio.
                int secNum = extFactors[3]; // The numerator of the secondary current in the CT ratio.

                int primDenom = factors[2]; // The denominator of the primary current in the CT ratio.
                int secDenom = factors[3]; // The denominator of the secondary current in the CT ratio.

                int primary = primNum * primDenom; // The actual primary current.
                int secondary = secNum * secDenom; // The actual secondary current.

                TheGroup.Entries.Add(
                    new PQSSetupEntry("CT Ratio",
                        String.Format("{0} : {1}", primary, secondary)
                    )
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the CT rating.
        /// </summary>
        private static void AddCTRating(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            TheGroup.Entries.Add(
                new PQSSetupEntry("Phase CT", TheFile.GetCTRating())
            );
        }

        /// <summary>
        /// Populates the specified group with the CT4 rating.
        /// </summary>
        private static void AddCT4Rating(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile)
            {
                TSQFile file = (TSQFile) TheFile;

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Channel 4 CT", file.GetCT4Rating())
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the voltage range.
        /// </summary>
        private static void AddVRange(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            // Only TSQ, TSE and TSS files get a key. For any other file type the key stays null.
            string key = null;

            if (TheFile is TSQFile)
            {
                key = "Phase Voltage Range";
            } 
            else if (TheFile is TSEFile)
            {
                key = "Voltage Range";
            }
            else if (TheFile is TSSFile)
            {
                key = "Voltage Range";
            }

            TheGroup.Entries.Add(
                new PQSSetupEntry(key, String.Format("{0} V", TheFile.GetVDecScale()))
            );
        }

        /// <summary>
        /// Populates the specified group with the channel 4 voltage range.
        /// </summary>
        private static void AddV4Range(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile)
            {
                TheGroup.Entries.Add(
                    new PQSSetupEntry("Channel 4 Voltage Range", String.Format("{0} V", TheFile.GetV4DecScale()))
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the voltage nominal.
        /// </summary>
        private static void AddVNominal(PQSSetupGroup TheGroup, FileBase TheFile)
        {   
            if ( TheFile is TSQFile && !TheFile.IsContinuous())
            {
                float vNominal = TheFile.GetUnscaledNominalVoltage(false);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Phase Nominal Voltage", String.Format("{0:0.0} V", vNominal))
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the channel 4 voltage nominal.
        /// </summary>
        private static void AddV4Nominal(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                float v4Nominal = TheFile.GetUnscaledNominalVoltage(true);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Channel 4 Nominal Voltage", String.Format("{0:0.0} V", v4Nominal))
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the spike capture status (On).
        /// </summary>
        private static void AddVSpikeCapture(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if ( TheFile is TSQFile && !TheFile.IsContinuous() )
            {
                TheGroup.Entries.Add(
                    new PQSSetupEntry("Voltage Spike Capture", "On")
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the voltage spike waveform.
        /// </summary>
        private static void AddVSpikeWaveform(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                // The spike cycle count from the file is halved for display. For example, 8 gives
                // "4 cycles". Compare the inrush waveform, which is not halved.
                int numWaveCycles = ((TSQFile) TheFile).GetNumEventCycles(EventType.Spike) / 2;

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Waveform", String.Format("{0} cycles", numWaveCycles))
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the voltage trigger.
        /// </summary>
        private static void AddVSpikeTrigger(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                TSQFile file = (TSQFile) TheFile;

                float vNominal = TheFile.GetUnscaledNominalVoltage(false);
                // Spike limits put the phase value at index 0 and the channel 4 value at index 1.
                // The percentage is the unscaled threshold over the unscaled nominal voltage. For
                // example, 60 over 120 shows "50.0%", next to the scaled limit in volts.
                double[] thresholds = file.GetUnscaledEventLimits(EventType.Spike);
                double[] limitsV = file.GetEventLimits(EventType.Spike);

                // If the nominal voltage is zero, this float division gives Infinity or NaN and
                // does not throw.
                string triggerText = String.Format("{0:0.0}% {1:0.0}V", (thresholds[0]/vNominal) * 100, limitsV[0]);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Phase Trigger Level", triggerText)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the channel 4 voltage trigger.
        /// </summary>
        private static void AddV4SpikeTrigger(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                TSQFile file = (TSQFile) TheFile;

                float v4Nominal = TheFile.GetUnscaledNominalVoltage(true);
                double[] thresholds = file.GetUnscaledEventLimits(EventType.Spike);
                double[] limitsV = file.GetEventLimits(EventType.Spike);

                string triggerText = String.Format("{0:0.0}% {1:0.0}V", (thresholds[1] / v4Nominal) * 100, limitsV[1]);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Channel 4 Trigger Level", triggerText)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the current inrush capture option (On).
        /// </summary>
        private static void AddIInrushCapture(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                TheGroup.Entries.Add(
                    new PQSSetupEntry("Current Inrush Capture", "On")
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the current inrush waveform value.
        /// </summary>
        private static void AddIInrushWaveform(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                int numWaveCycles = ((TSQFile)TheFile).GetNumEventCycles(EventType.Inrush);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Waveform", String.Format("{0} cycles", numWaveCycles))
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the current inrush RMS summary value.
        /// </summary>
        private static void AddIInrushRMS(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                // RMS samples are halved to give cycles, the same way as for the U/O RMS entry.
                int numRMSCycles = ((TSQFile)TheFile).GetNumEventRMSSamples(EventType.Inrush) / 2;

                TheGroup.Entries.Add(
                    new PQSSetupEntry("RMS", String.Format("{0} cycles", numRMSCycles))
                );
            }
        }

        /// <summary>
        /// Populates the specified group with current inrush trigger.
        /// </summary>
        private static void AddIInrushTrigger(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                TSQFile file = (TSQFile) TheFile;

                double ctRating = file.HeadersInfo.GetCTRating();
                double[] thresholds = file.GetUnscaledEventLimits(EventType.Inrush);
                double[] limitsA = file.GetEventLimits(EventType.Inrush);

                // The phase inrush percentage is measured against the phase CT rating. The channel
                // 4 trigger below uses the CT4 rating instead.
                string triggerText = String.Format("{0:0.0}% {1:0.0}A", (thresholds[0] / ctRating) * 100, limitsA[0]);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Phase Trigger Level", triggerText)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with channel 4 current inrush trigger.
        /// </summary>
        private static void AddI4InrushTrigger(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                TSQFile file = (TSQFile)TheFile;

                double ct4Rating = file.HeadersInfo.GetCT4Rating();
                double[] thresholds = file.GetUnscaledEventLimits(EventType.Inrush);
                double[] limitsA = file.GetEventLimits(EventType.Inrush);

                string triggerText = String.Format("{0:0.0}% {1:0.0}A", (thresholds[1] / ct4Rating) * 100, limitsA[1]);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Channel 4 Trigger Level", triggerText)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with voltage U/O capture option (On).
        /// </summary>
        private static void AddVUOCapture(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if ( TheFile is TSQFile && !TheFile.IsContinuous() )
            {
                TheGroup.Entries.Add(
                    new PQSSetupEntry("Voltage U/O Capture", "On")
                );
            }
        }

        /// <summary>
        /// Populates the specified group with voltage U/O capture type (Fixed Window).
        /// </summary>
        private static void AddVUOCaptureType(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                TheGroup.Entries.Add(
                    new PQSSetupEntry("Capture Type", "Fixed Window")
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the voltage U/O waveform value.
        /// </summary>
        private static void AddVUOWaveform(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                int numWaveCycles = ((TSQFile)TheFile).GetNumEventCycles(EventType.SagSwell);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Waveform", String.Format("{0} cycles", numWaveCycles))
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the voltage U/O RMS summary value.
        /// </summary>
        private static void AddVUORMS(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                int numRMSCycles = ((TSQFile)TheFile).GetNumEventRMSSamples(EventType.SagSwell) / 2;

                TheGroup.Entries.Add(
                    new PQSSetupEntry("RMS", String.Format("{0} cycles", numRMSCycles))
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the voltage U/O over trigger threshold.
        /// </summary>
        private static void AddVUOOverTrigger(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                TSQFile file = (TSQFile) TheFile;

                HeadersInfoTSQ headerInfo = file.HeadersInfo;

                double vNominal = TheFile.GetUnscaledNominalVoltage(false);
                // Sag/swell limits are read at fixed indexes: 0 is phase over, 4 is phase under, 3
                // is channel 4 over, and 7 is channel 4 under. Keep these indexes matching between
                // the unscaled and scaled arrays.
                double[] thresholds = file.GetUnscaledEventLimits(EventType.SagSwell);
                double[] limitsV = file.GetEventLimits(EventType.SagSwell);

                string triggerText = String.Format("{0:0.0}% {1:0.0}V", (thresholds[0]/vNominal) * 100, limitsV[0]);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Phase Over Trigger Level", triggerText)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the voltage U/O under trigger threshold.
        /// </summary>
        private static void AddVUOUnderTrigger(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                TSQFile file = (TSQFile) TheFile;

                HeadersInfoTSQ headerInfo = file.HeadersInfo;

                double vNominal = TheFile.GetUnscaledNominalVoltage(false);
                double[] thresholds = file.GetUnscaledEventLimits(EventType.SagSwell);
                double[] limitsV = file.GetEventLimits(EventType.SagSwell);

                string triggerText = String.Format("{0:0.0}% {1:0.0}V", (thresholds[4] / vNominal) * 100, limitsV[4]);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Phase Under Trigger Level", triggerText)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the voltage U/O over trigger threshold for channel 4.
        /// </summary>
        private static void AddV4UOOverTrigger(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                TSQFile file = (TSQFile)TheFile;

                HeadersInfoTSQ headerInfo = file.HeadersInfo;

                double v4Nominal = TheFile.GetUnscaledNominalVoltage(true);
                double[] thresholds = file.GetUnscaledEventLimits(EventType.SagSwell);
                double[] limitsV = file.GetEventLimits(EventType.SagSwell);

                string triggerText = String.Format("{0:0.0}% {1:0.0}V", (thresholds[3] / v4Nominal) * 100, limitsV[3]);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Channel 4 Over Trigger Level", triggerText)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the voltage U/O under trigger threshold for channel 4.
        /// </summary>
        private static void AddV4UOUnderTrigger(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile && !TheFile.IsContinuous())
            {
                TSQFile file = (TSQFile)TheFile;

                HeadersInfoTSQ headerInfo = file.HeadersInfo;

                double v4Nominal = TheFile.GetUnscaledNominalVoltage(true);
                double[] thresholds = file.GetUnscaledEventLimits(EventType.SagSwell);
                double[] limitsV = file.GetEventLimits(EventType.SagSwell);

                string triggerText = String.Format("{0:0.0}% {1:0.0}V", (thresholds[7] / v4Nominal)*100, limitsV[7]);

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Channel 4 Under Trigger Level", triggerText)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the GPS status.
        /// </summary>
        private static void AddGPSStatus(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            if (TheFile is TSQFile)
            {
                // The GPS mode is read from the first RMS record only. The cast gives null for a
                // record of another type, and then the next call throws.
                RMSRecords.RMSRecordPQPro rmsRecord = TheFile.GetRMSRecord(0, false) as RMSRecords.RMSRecordPQPro;
                GPSMode gpsMode = rmsRecord.GetGPSMode();

                string gpsStr = "Not Installed";
                // A GPS or DGPS fix shows as not active. Only a PPS fix counts as
                // active. Any other mode shows "Not Installed".
                if (gpsMode == GPSMode.GPSFix || gpsMode == GPSMode.DGPSFix)
                {
                    gpsStr = "Installed - Not Active";
                }
                else if (gpsMode == GPSMode.PPSFix)
                {
                    gpsStr = "Installed - Active";
                }

                TheGroup.Entries.Add(
                    new PQSSetupEntry("GPS Status", gpsStr)
                );
            }
        }

        /// <summary>
        /// Populates the specified group with the PLL status and, if off, its sampling
        /// frequency.
        /// </summary>
        private static void AddPLL(PQSSetupGroup TheGroup, FileBase TheFile)
        {
            // The phase lock loop is reported only for continuous TSQ files. The sampling
            // frequency is shown only when the loop is off.
            if ( TheFile is TSQFile && TheFile.IsContinuous() )
            {
                RMSRecords.RMSRecordPQPro rmsRecord = TheFile.GetRMSRecord(0, false) as RMSRecords.RMSRecordPQPro;
                bool isPLLEnabled = rmsRecord.EnabledPhaseLockLoop();
                double samplingFrequency = rmsRecord.ReadSamplingFrequency();

                string setting = "On";
                if (!isPLLEnabled)
                {
                    setting = String.Format("Off - Sampling Freq {0:0.00} Hz", samplingFrequency);
                }

                TheGroup.Entries.Add(
                    new PQSSetupEntry("Phase Lock Loop", setting)
                );
            }
        }

        #endregion

        #region STATIC METHODS

        /// <summary>
        /// Creates a PQSSetup instance from a file.
        /// </summary>
        public static PQSSetup FromFile(FileBase TheFile)
        {
            // Identifiers go up once per group, whether or not the group is kept. Each identifier
            // therefore always marks the same kind of group, for example 4 is always voltage
            // scale.
            int id = 0;
            PQSSetupGroup group;
            PQSSetup setup = new PQSSetup();

            // Group 1: File Information.
            group = new PQSSetupGroup(id);
            AddFileName(group, TheFile);
            AddSerialNumber(group, TheFile);
            AddNumberOfRecords(group, TheFile);
            AddRecordingPeriod(group, TheFile);
            // A group is added only if at least one of its Add methods wrote an entry. This hides
            // sections that do not apply to this file type or mode.
            if (group.Entries.Count > 0) setup.Groups.Add(group);

            // Group 2: Firmware and Software Revision.
            group = new PQSSetupGroup(++id);
            AddFirmwareRevision(group, TheFile);
            AddSoftwareRevision(group, TheFile);
            if (group.Entries.Count > 0) setup.Groups.Add(group);

            // Group 3: Recording Settings.
            group = new PQSSetupGroup(++id);
            AddConnection(group, TheFile);
            AddNumberOfChannels(group, TheFile);
            AddFrequency(group, TheFile);
            AddInterval(group, TheFile);
            AddRate(group, TheFile);
            AddRecordingMode(group, TheFile);
            AddInterharmonics(group, TheFile);
            if (group.Entries.Count > 0) setup.Groups.Add(group);

            // Group 4: Ratio Settings.
            group = new PQSSetupGroup(++id);
            AddPTRatio(group, TheFile);
            AddCTRatio(group, TheFile);
            AddCTRating(group, TheFile);
            AddCT4Rating(group, TheFile);
            if (group.Entries.Count > 0) setup.Groups.Add(group);

            // Group 5: Voltage Scale Settings.
            group = new PQSSetupGroup(++id);
            AddVRange(group, TheFile);
            AddV4Range(group, TheFile);
            AddVNominal(group, TheFile);
            AddV4Nominal(group, TheFile);
            if (group.Entries.Count > 0) setup.Groups.Add(group);

            // Group 6: Voltage Spike Event Settings.
            group = new PQSSetupGroup(++id);
            AddVSpikeCapture(group, TheFile);
            AddVSpikeWaveform(group, TheFile);
            AddVSpikeTrigger(group, TheFile);
            AddV4SpikeTrigger(group, TheFile);
            if (group.Entries.Count > 0) setup.Groups.Add(group);

            // Group 7: Current Inrush Event Settings.
            group = new PQSSetupGroup(++id);
            AddIInrushCapture(group, TheFile);
            AddIInrushWaveform(group, TheFile);
            AddIInrushRMS(group, TheFile);
            AddIInrushTrigger(group, TheFile);
            AddI4InrushTrigger(group, TheFile);
            if (group.Entries.Count > 0) setup.Groups.Add(group);

            // Group 8: Voltage U/O Event Settings.
            group = new PQSSetupGroup(++id);
            AddVUOCapture(group, TheFile);
            AddVUOCaptureType(group, TheFile);
            AddVUOWaveform(group, TheFile);
            AddVUORMS(group, TheFile);
            AddVUOOverTrigger(group, TheFile);
            AddVUOUnderTrigger(group, TheFile);
            AddV4UOOverTrigger(group, TheFile);
            AddV4UOUnderTrigger(group, TheFile);
            if (group.Entries.Count > 0) setup.Groups.Add(group);

            // Group 9: Miscellaneous Settings.
            group = new PQSSetupGroup(++id);
            AddGPSStatus(group, TheFile);
            AddPLL(group, TheFile);
            if (group.Entries.Count > 0) setup.Groups.Add(group);

            return setup;
        }

        #endregion

    }

    #region CLASS | PQSSetupEntry

    /// <summary>
    /// A single line of the setup summary. ToString writes "Key=Value" using Separator. A key or
    /// value that contains "=" itself makes the string split ambiguous.
    /// </summary>
    [Serializable]
    public class PQSSetupEntry : IDeepCopyable<PQSSetupEntry>
    {
        /// <summary>
        /// The delimiter to split the string version of a PQSSetupEntry into two substrings.
        /// </summary>
        public const string Separator = "=";

        /// <summary>
        /// The description of the entry.
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// The associated value with the description.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Creates an entry with the specified properties.
        /// </summary>
        public PQSSetupEntry(string TheKey, string TheValue)
        {
            Key = TheKey;
            Value = TheValue;
        }

        #region STANDARD

        /// <summary>
        /// Converts the entry to a string.
        /// </summary>
        public override string ToString()
        {
            return String.Format(@"{0}" + Separator + "{1}", Key, Value);
        }

        #endregion

        #region IDeepCopyable Implementation

        public PQSSetupEntry DeepCopy()
        {
            return new PQSSetupEntry(Key, Value);
        }

        #endregion

    }


    #endregion

    #region CLASS | PQSSetupGroup

    /// <summary>
    /// A numbered block of entries. Selected decides whether PQSSetup.ToString includes the block.
    /// </summary>
    [Serializable]
    public class PQSSetupGroup : IDeepCopyable<PQSSetupGroup>
    {
        /// <summary>
        /// The identifier.
        /// </summary>
        public int Identifier { get; private set; }

        /// <summary>
        /// Determines if the entries in the group should be displayed by default,
        /// such as display by default, or hide by default (more details option).
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// A list of entries that belong to the group.
        /// </summary>
        public List<PQSSetupEntry> Entries { get; private set; }

        /// <summary>
        /// Creates a group with the specified properties.
        /// </summary>
        public PQSSetupGroup(int TheIdentifier)
        {
            Identifier = TheIdentifier;
            Entries = new List<PQSSetupEntry>();
        }


        #region STANDARD
        /// <summary>
        /// Converts the setup group to a string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            foreach (PQSSetupEntry entry in Entries)
            {
                builder.AppendLine(entry.ToString());
            }

            return builder.ToString();
        }

        #endregion

        #region IDeepCopyable Implementation

        public PQSSetupGroup DeepCopy()
        {
            PQSSetupGroup copy = new PQSSetupGroup(Identifier);
            // Selected is copied along with the entries, so the copy shows or hides the same
            // groups as the original.
            copy.Selected = Selected;

            foreach (PQSSetupEntry entry in Entries)
            {
                copy.Entries.Add(entry.DeepCopy());
            }

            return copy;
        }
        #endregion

    }


    #endregion
}
