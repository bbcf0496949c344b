/*
 * Builds the ITIC page of a PQS report by plotting spike and sag/swell events as duration against
 * magnitude in percent of nominal voltage. GetITICEventRecords collects the events and the spike
 * thresholds. For files that are not continuous, these come from the TSQ file's records and event
 * limits; for continuous files, they come from the CW spike and sag/swell tabs. GetITICCurve
 * switches the file to flat scaling without PT ratio while it reads the data, and restores the
 * scaling in a finally block. Spikes are measured from the waveform by
 * GetSpikeDurationAndMagnitude, while sag/swell values come from the records. Add creates the page
 * only when the layout enables ITIC.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PowerView2.Controls.PQS;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Detector;
using PowerView2.Elements.PQS.Page;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.EventRecords;
using PowerView2.Files.FileHelpers;
using PowerView2.Records.EventRecords.SagSwell;
using PowerView2.Records.EventRecords.Spike;
using PowerView2.Settings;
using PowerView2.Tabs.CWEvents;
using PQProFramework.Data;
using PQProFramework.Data.Info;
using TSQ = PQProFramework.Data.Info.TSQ;

namespace PowerView2.Elements.PQS.Adder.Specific
{
    /// <summary>
    /// This class represents an instance of a ITIC result adder.
    /// </summary>
    public class PQSITICAdder : PQSAdder
    {
        public PQSITICAdder(FileBase TheFile, TabControl TheTabControl) : base(TheFile, TheTabControl) { }

        /// <summary>
        /// Checks every voltage channel and keeps the duration and magnitude from the channel with
        /// the largest magnitude. Both outputs start at negative infinity, so with no voltage
        /// channels the caller gets negative infinity for each.
        /// </summary>
        private void GetSpikeDurationAndMagnitude(EventRecords.EventRecord TheSpike, float TheVThreshold, float TheV4Threshold, 
                                                  out float TheDuration, out float TheMagnitude)
        {
            //Should be the same threshold as found on the Spike tab.

            int numVChan = File.GetNumVChan();
            float vScale = File.GetVScale();
            float v4Scale = File.GetV4Scale();
            int nominalFrequency = File.GetNominalFrequency();

            float eachScale, eachThreshold;
            int eachChan, cycleAmount, samplesPerCycle, samplesPerSecond;
            float eachDuration, eachMagnitude;

            float duration = float.NegativeInfinity;
            float magnitude = float.NegativeInfinity;

            //Get interesting scale voltage
            for (int chanIndex = 0; chanIndex < numVChan; chanIndex++)
            {
                // Channel numbers count from 1, while the Channel value passed to ReadWaveVoltage
                // counts from 0; channel 4 uses the V4 scale and V4 threshold.
                eachChan = chanIndex + 1;
                eachScale = vScale;
                eachThreshold = TheVThreshold;

                if (eachChan == 4)
                {
                    eachScale = v4Scale;
                    eachThreshold = TheV4Threshold;
                }

                float[] waveData = TheSpike.ReadWaveVoltage((Channel)chanIndex, eachScale, true);
                int numSamples = waveData.Length;

                cycleAmount = TheSpike.GetCycleAmount();
                // Integer division over the record's cycles: 2560 samples over 10 cycles gives 256
                // samples per cycle, or 15360 per second at 60 Hz. A cycle amount of zero throws
                // DivideByZeroException.
                samplesPerCycle = numSamples / cycleAmount;
                samplesPerSecond = samplesPerCycle * nominalFrequency;

                //This transientArray only contains one cycle which is before and after the relative spike magnitude.
                float[] transientArray = TransientHelper.GetTransient(waveData, samplesPerCycle);
                PQSITICSpikeDetector.Detect(transientArray, eachThreshold, samplesPerCycle, samplesPerSecond,
                                            out eachDuration, out eachMagnitude);

                // The comparison is strictly greater, so on a tie the earlier channel is kept.
                if (eachMagnitude > magnitude)
                {
                    duration = eachDuration;
                    magnitude = eachMagnitude;
                }
            }

            TheDuration = duration;
            TheMagnitude = magnitude;
        }

        /// <summary> Find all events marked as "Spike".  If the event is also marked as "Sag" or "swell"
        ///           we take the duration and magnitude from the sag or swell results.  If the event is
        ///           marked only as "Spike", then we take the duration and magnitude from the waveform.
        ///           In both cases, we enter the magnitude and duration in the same way as the sag and swell.
        ///           Note that results are calculated for ALL three phases and the worst of the three is kept.
        /// </summary>
        //Edited for V3.2.1
        private PQSITICCurve GetITICCurve()
        {
            // These fixed values are only checked through Trace.Assert below; the plotted
            // percentages use the file's own nominal voltage.
            float nominalV = 120f;
            float nominalFrequency = 60f;

            float vScale, v4Scale;
            float nominalVoltage, nominalVoltageNeutral;
            int frequency;
            int[] eachChannelNumbers;
            bool spikeInNeutral;
            SpikeEvent eachSP;
            SagSwellEvent eachSS;
            CWSpikeEvent eachCWSP;
            CWSagSwellEvent eachCWSS;
            float duration, magnitude;
            PQSITICCurve iticCurve = new PQSITICCurve();

            try
            {
                // The scale must be switched before scales, nominal values and events are read.
                // The finally block switches back even if reading throws.
                File.ChangeScaleToFlat();
                File.ChangeScaleToWithoutPTRatio();

                vScale = File.GetVScale();
                v4Scale = File.GetV4Scale();
                nominalVoltage = File.GetUnscaledNominalVoltage(false);
                nominalVoltageNeutral = File.GetUnscaledNominalVoltage(true);
                frequency = File.GetNominalFrequency();

                EventRecords.EventRecord[] eventRecords
                    = GetITICEventRecords(File, TabControl, out float spikeThreshold, out float spikeV4Threshold);
                Trace.Assert(nominalVoltage == nominalV);
                Trace.Assert(frequency == nominalFrequency);

                foreach (EventRecords.EventRecord eventRecord in eventRecords)
                {
                    eachChannelNumbers = eventRecord.GetChannelNumbers();
                    spikeInNeutral = eachChannelNumbers.Contains(4);
                    // An event is kept if it does not involve channel 4, if it involves channel 4
                    // together with other channels, or if the neutral nominal voltage equals the
                    // line nominal. An event on channel 4 alone with a different neutral nominal
                    // is skipped.
                    if (!spikeInNeutral || (spikeInNeutral && (eachChannelNumbers.Length > 1 || nominalVoltageNeutral == nominalVoltage)))
                    {
                        eachSP = eventRecord as SpikeEvent; //V3.0 Spikes could be imported one by one from MicroSAS
                        eachSS = eventRecord as SagSwellEvent;
                        eachCWSP = eventRecord as CWSpikeEvent;
                        eachCWSS = eventRecord as CWSagSwellEvent;
                        // Reset for each record; a record matching none of the four types keeps a
                        // duration of 0 and is not plotted.
                        duration = 0; magnitude = 0;
                        // The checks run in sequence, so if a record matched several types, the
                        // later assignments win.
                        if (eachSP != null) //Part of single waveform
                        {
                            GetSpikeDurationAndMagnitude(eachSP, spikeThreshold, spikeV4Threshold, out duration, out magnitude);
                        }

                        if (eachCWSP != null) //Part of CW waveform
                        {
                            GetSpikeDurationAndMagnitude(eachCWSP, spikeThreshold, spikeV4Threshold, out duration, out magnitude);
                        }

                        if (eachSS != null)
                        {
                            // The stored duration is divided by twice the nominal frequency, so 12
                            // at 60 Hz gives 12 / 2 / 60 = 0.1.
                            duration = eachSS.Duration / 2f / frequency;
                            magnitude = eachSS.Magnitude;
                        }

                        if (eachCWSS != null)
                        {
                            duration = eachCWSS.Duration / 2f / frequency;
                            // CW sag/swell magnitude depends on the voltage scales read above.
                            magnitude = eachCWSS.GetMagnitude(vScale, v4Scale);
                        }

                        // Only positive durations are plotted. Magnitude becomes percent of
                        // nominal, so 132 against a nominal of 120 plots at 110.
                        if (duration > 0)
                        {
                            iticCurve.SetEvent(duration, magnitude / nominalVoltage * 100.0);
                        }
                    }
                }
            }
            finally
            {
                File.ChangeScaleToDynamic();
                File.ChangeScaleToWithPTRatio();
            }

            return iticCurve;
        }

        //Edited for V3.2.1
        public override void Add(PQSCreator TheCreator, PQSDetails TheDetails, XImage TheLogo, Action<int> Report)
        {
            PQSLayoutDetails layout = TheDetails.Layout;
            PQSTitleDetails title = TheDetails.Title;

            // The curve is disposed when the using block ends, after its page has been created and
            // added.
            if (layout.ITIC)
            {
                using (PQSITICCurve itic = GetITICCurve())
                {
                    PQSITICPage iticPage = PQSITICPage.Create(TheLogo, title.Title, layout.PageNumbers, itic);
                    TheCreator.Pages.Add(iticPage);
                }
            }
        }

        //Edited for V3.2.1
        public static EventRecords.EventRecord[] GetITICEventRecords(FileBase TheFile,
                                                                     TabControl TheTabControl,
                                                                     out float TheSpikeVThreshold,
                                                                     out float TheSpikeV4Threshold)
        {
            // If TheFile is not a TSQFile, the method returns an empty array with both thresholds
            // at 0.
            TSQFile tsqFile = TheFile as TSQFile;
            CWSpikeEventTab cwSpikeEventTab; CWSagSwellEventTab cwSagSwellEventTab;
            double spikeVThreshold, spikeV4Threshold;
            string spikeVThresholdUnit;
            double[] thresholds;
            CWSpikeEventTabSetupSettings cwSpikeEventTabSetupSettings;
            List<EventRecords.EventRecord> eventRecords = new List<EventRecords.EventRecord>();

            TheSpikeVThreshold = 0f;
            TheSpikeV4Threshold = 0f;
            if (tsqFile != null)
            {
                // Thresholds [0] and [1] are the V and V4 spike limits; the spike events are
                // appended first, then the sag/swell events.
                if (!tsqFile.IsContinuous())
                {
                    //Edited for V3.2.1   
                    thresholds = tsqFile.GetUnscaledEventLimits(TSQ.EventType.Spike);
                    TheSpikeVThreshold = (float)thresholds[0];
                    TheSpikeV4Threshold = (float)thresholds[1];

                    //Add Spike and Sag Swell events.
                    eventRecords.AddRange(tsqFile.GetEventRecords(TSQ.EventType.Spike));
                    eventRecords.AddRange(tsqFile.GetEventRecords(TSQ.EventType.SagSwell));
                }
                else
                {
                    //To find Spike and Sag Swell threshold.
                    MyTab[] allTabs = TheTabControl.TabPages.Cast<TabPage>().ToArray().Where(TabPage => TabPage is MyTab).Cast<MyTab>().ToArray();
                    cwSpikeEventTab = (CWSpikeEventTab)Array.Find(allTabs, Tab => Tab.GetTabType() == TabType.CW_VOLTAGE_SPIKE);
                    cwSagSwellEventTab = (CWSagSwellEventTab)Array.Find(allTabs, Tab => Tab.GetTabType() == TabType.CW_VOLTAGE_UO);

                    //Convert threshold precentages without threshold units to actual voltage values. 
                    if (cwSpikeEventTab != null)
                    {
                        cwSpikeEventTabSetupSettings = (CWSpikeEventTabSetupSettings)cwSpikeEventTab.GetSetupSettings();
                        if (cwSpikeEventTabSetupSettings != null)
                        {
                            // Threshold equals nominal times percent over 100, so a nominal of 120
                            // at 50 percent gives 60.
                            spikeVThreshold = cwSpikeEventTabSetupSettings.Nominal * cwSpikeEventTabSetupSettings.ThresholdPercent / 100.0;
                            spikeVThresholdUnit = cwSpikeEventTabSetupSettings.NominalUnit;
                            spikeV4Threshold = cwSpikeEventTabSetupSettings.V4Nominal * cwSpikeEventTabSetupSettings.V4ThresholdPercent / 100.0;

                            // Any unit other than exactly "V" is multiplied by 1000 as if it were
                            // a kilo unit, so a 0.4 threshold becomes 400.
                            if (spikeVThresholdUnit != "V") spikeVThreshold *= 1000.0; //Convert to V
                            if (cwSpikeEventTabSetupSettings.V4NominalUnit != "V") spikeV4Threshold *= 1000.0; //Convert to V for V4
                            TheSpikeVThreshold = (float)spikeVThreshold;
                            TheSpikeV4Threshold = (float)spikeV4Threshold;

                            //Get spike events.
                            eventRecords.AddRange(cwSpikeEventTab.GetEvents());
                        }
                    }

                    if (cwSagSwellEventTab != null)
                    {
                        eventRecords.AddRange(cwSagSwellEventTab.GetEvents());
                    }
                }
            }
            return eventRecords.ToArray();
        }
    }
}
