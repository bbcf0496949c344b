/*
 * Represents a captured waveform event whose samples live in the file's RMS records. Sample
 * positions (StartSample, NumberOfSamples) are mapped onto record indices using samples per cycle
 * times waveforms per record from the header, and GetWaveformData joins the slices from each
 * record into one contiguous array. GetRequestResult is the entry point: it sends a quantity code
 * to a per-channel waveform read, to the scaled RMS values held in memory, or to instantaneous
 * power built from the voltage and current waveforms. Time axes come from the file's per-sample
 * record times for waveforms, or from a half-cycle step around the trigger for RMS values.
 * Subclasses supply the description and the serializable summary, which comes back through the
 * second constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Helpers;
using PowerView2.Constants;
using PowerView2.EventRecords;
using PowerView2.Files.FileHelpers;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.RMSRecords;

namespace PowerView2.Records.EventRecords
{
    public abstract class CWEventRecord : EventRecord
    {
        public DateTime TriggerTime { get; private set; }



        public int StartSample { get; private set; }
        public int NumberOfSamples { get; private set; }



        /// <summary>
        /// Unscaled RMS values, one array per channel. GetRMSData multiplies them by the file
        /// scales on every read, and index 3, when present, uses the fourth-channel scale.
        /// </summary>
        public float[][] UnscaledVoltageRMSValues { get; private set; }
        public float[][] UnscaledCurrentRMSValues { get; private set; }



        /// <summary>
        /// Both constructors pass null as the first base argument, and the event number goes into
        /// the inherited field m_EventNumber rather than into a property.
        /// </summary>
        public CWEventRecord(HeadersInfoTSQ HeadersInfo, int TheEventNumber, DateTime TheTriggerTime, int TheStartSample, int TheNumberOfSamples, float[][] TheUnscaledVoltageRMSValues, float[][] TheUnscaledCurrentRMSValues)
            : base(null, HeadersInfo)
        {
            m_EventNumber = TheEventNumber;
            TriggerTime = TheTriggerTime;
            StartSample = TheStartSample;
            NumberOfSamples = TheNumberOfSamples;
            UnscaledVoltageRMSValues = TheUnscaledVoltageRMSValues;
            UnscaledCurrentRMSValues = TheUnscaledCurrentRMSValues;
        }



        /// <summary>
        /// Rebuilds a detailed record from its summary. The RMS arrays are assigned by reference,
        /// so the record and the summary share the same arrays.
        /// </summary>
        public CWEventRecord(HeadersInfoTSQ HeadersInfo, SummarizedCWEventRecord Event)
            : base(null, HeadersInfo)
        {
            m_EventNumber = Event.EventNumber;
            TriggerTime = Event.TriggerTime;
            StartSample = Event.StartSample;
            NumberOfSamples = Event.NumberOfSamples;
            UnscaledVoltageRMSValues = Event.UnscaledVoltageRMSValues;
            UnscaledCurrentRMSValues = Event.UnscaledCurrentRMSValues;
        }



        /// <summary>
        /// Scales each channel's values and joins them channel after channel. With two channels of
        /// 300 values, channel 0 fills indices 0..299 and channel 1 fills 300..599. Channels 0 to 2
        /// use Scale and channel 3 uses Scale4.
        /// </summary>
        private float[] GetRMSData(int ChannelAmount, float[][] UnscaledRMSValues, float Scale, float Scale4)
        {
            float[] Scales = new float[] { Scale, Scale, Scale, Scale4 };
            float[] YData;
            List<float> YPoints = new List<float>();
            for (int Count = 0; Count < ChannelAmount; Count++)
            {
                YData = UnscaledRMSValues[Count].Select(Value => Value * Scales[Count]).ToArray();
                YPoints.AddRange(YData);
            }
            return YPoints.ToArray();
        }



        /// <summary>
        /// Reads only the records that overlap the event's sample window and copies the needed
        /// slice of each into one array of NumberOfSamples values. Example with 128 samples per
        /// cycle and 2 waveforms per record (256 per record), StartSample 300 and NumberOfSamples
        /// 400: EndSample is 699, StartRecord is 1, and RecordAmount is 699/256 - 1 + 1 = 2. The
        /// first record is read from offset 44 and gives 212 values if Fetch returns 256; the
        /// second record gives the remaining 188.
        /// </summary>
        private float[] GetWaveformData(Func<RMSRecord, float[]> Fetch)
        {
            float[] Data;
            int TransferAmount, MaximumTransferAmount;

            int SamplesPerCycle = m_HeadersInfo.NumSamplesPerCycle;
            int NumWaveForms = m_HeadersInfo.NumWaveForms;
            int SamplesPerRecord = NumWaveForms * SamplesPerCycle;
            int EndSample = StartSample + NumberOfSamples - 1;
            int StartRecord = StartSample / SamplesPerRecord;

            // Counting from the record that holds the last sample, rather than dividing
            // NumberOfSamples by SamplesPerRecord, covers windows that straddle a record boundary.
            int RecordAmount = EndSample / SamplesPerRecord - StartRecord + 1;
            int SamplesRemaining = NumberOfSamples;
            int SamplesTransferred = 0;
            float[] Result = new float[NumberOfSamples];

            AppContext.File.ReadRMSRecords(StartRecord, RecordAmount, true,
                (int RecordCount, RMSRecord Record) =>
                {
                    int Offset = 0;

                    // Only the first record gets an offset. Later records are read from their
                    // start because the window is contiguous.
                    if (RecordCount == 0)
                        Offset = StartSample - StartRecord * SamplesPerRecord;

                    Data = Fetch(Record);

                    // A negative offset arises when StartSample is negative, because integer
                    // division truncates toward zero. StartSample -10 gives StartRecord 0 and
                    // Offset -10, so the first 10 outputs are filled with -999 before the record's
                    // data is copied from index 0.
                    if (Offset < 0)
                    {
                        TransferAmount = Math.Min(-Offset, SamplesRemaining);

                        for (int k = 0; k < TransferAmount; k++)
                            Result[SamplesTransferred + k] = -999; // -999 is a hard coded value for a missed sample.

                        SamplesRemaining -= TransferAmount;
                        SamplesTransferred += TransferAmount;
                        Offset += TransferAmount;
                    }

                    if (SamplesRemaining > 0)
                    {
                        // Data.Length - Offset caps the copy at the end of this record; whatever
                        // is left comes from the next record.
                        MaximumTransferAmount = Data.Length - Offset;
                        TransferAmount = Math.Min(MaximumTransferAmount, SamplesRemaining);

                        Array.Copy(Data, Offset, Result, SamplesTransferred, TransferAmount);

                        SamplesRemaining -= TransferAmount;
                        SamplesTransferred += TransferAmount;
                    }

                    // The callback returns true after every record.
                    return true;
                }
            );

            return Result;
        }



        /// <summary>
        /// Requests all voltage and all current waveform channels through GetRequestResult, so each
        /// call reads every channel from the file again. The two concatenated arrays are then
        /// handed to the power helper.
        /// </summary>
        private float[] GetPowerData()
        {
            return InstantaneousPowerHelper.GetPowerData(
                AppContext.File,
                NumberOfSamples,
                GetRequestResult(new QuantityUUID(QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE)).Data.YData,
                GetRequestResult(new QuantityUUID(QUANTITY.CURRENT, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE)).Data.YData
            );
        }



        /// <summary>
        /// Takes the same inputs as GetPowerData and passes them to the helper's fourth-channel
        /// calculation.
        /// </summary>
        private float[] GetCH4PowerData()
        {
            return InstantaneousPowerHelper.GetCH4PowerData(
                AppContext.File,
                NumberOfSamples,
                GetRequestResult(new QuantityUUID(QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE)).Data.YData,
                GetRequestResult(new QuantityUUID(QUANTITY.CURRENT, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE)).Data.YData
            );
        }



        /// <summary>
        /// Builds the Y data for a quantity code. Waveform results are laid out channel after
        /// channel with NumberOfSamples values each; for example, three voltage channels of 400
        /// samples give 1200 values, with V2 at 400..799. QUANTITY.NONE yields an empty array, and
        /// an unsupported quantity or second qualifier throws NotSupportedException.
        /// </summary>
        public DataRequestResult GetRequestResult(QuantityUUID TheCode)
        {
            int nv, ni;
            float vScale, v4Scale, iScale, i4Scale;
            float[] yData;

            // Channel counts and scales come from the file currently open in AppContext, not from
            // m_HeadersInfo as in ReadRMSVoltage and ReadRMSCurrent.
            nv = AppContext.File.GetNumVChan();
            ni = AppContext.File.GetNumIChan();

            vScale = AppContext.File.GetVScale();
            v4Scale = AppContext.File.GetV4Scale();
            iScale = AppContext.File.GetIScale();
            i4Scale = AppContext.File.GetI4Scale();

            switch (TheCode.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    switch (TheCode.SecondQualifier)
                    {
                        case SECOND_QUALIFIER.WAVE:
                            yData = new float[nv * NumberOfSamples];
                            // V1 is always read. V2 to V4 are read only when the file reports that
                            // many channels, and V4 uses the fourth-channel scale.
                            float[] Temp = ReadWaveVoltage(PQProFramework.Data.Info.Channel.V1, vScale);
                            Array.Copy(Temp, 0, yData, 0, NumberOfSamples);

                            if (nv > 1)
                                Array.Copy(ReadWaveVoltage(PQProFramework.Data.Info.Channel.V2, vScale), 0, yData, NumberOfSamples, NumberOfSamples);
                            if (nv > 2)
                                Array.Copy(ReadWaveVoltage(PQProFramework.Data.Info.Channel.V3, vScale), 0, yData, 2 * NumberOfSamples, NumberOfSamples);
                            if (nv > 3)
                                Array.Copy(ReadWaveVoltage(PQProFramework.Data.Info.Channel.V4, v4Scale), 0, yData, 3 * NumberOfSamples, NumberOfSamples);
                            break;
                        // RMS results come from the arrays held in memory, not from the file.
                        case SECOND_QUALIFIER.RMS:
                            yData = ReadRMSVoltage(vScale, v4Scale);
                            break;
                        default: throw new NotSupportedException(string.Format("Qualifier '{0}' is not supported.", TheCode.SecondQualifier));
                    }
                    break;
                case QUANTITY.CURRENT:
                    switch (TheCode.SecondQualifier)
                    {
                        case SECOND_QUALIFIER.WAVE:
                            yData = new float[ni * NumberOfSamples];

                            float[] Temp = ReadWaveCurrent(PQProFramework.Data.Info.Channel.I1, iScale);
                            Array.Copy(Temp, 0, yData, 0, NumberOfSamples);

                            if (ni > 1)
                                Array.Copy(ReadWaveCurrent(PQProFramework.Data.Info.Channel.I2, iScale), 0, yData, NumberOfSamples, NumberOfSamples);
                            if (ni > 2)
                                Array.Copy(ReadWaveCurrent(PQProFramework.Data.Info.Channel.I3, iScale), 0, yData, 2 * NumberOfSamples, NumberOfSamples);
                            if (ni > 3)
                                Array.Copy(ReadWaveCurrent(PQProFramework.Data.Info.Channel.I4, i4Scale), 0, yData, 3 * NumberOfSamples, NumberOfSamples);
                            break;
                        case SECOND_QUALIFIER.RMS:
                            yData = ReadRMSCurrent(iScale, i4Scale);
                            break;
                        default: throw new NotSupportedException(string.Format("Qualifier '{0}' is not supported.", TheCode.SecondQualifier));
                    }
                    break;
                case QUANTITY.INSTPOWER:
                    yData = GetPowerData();
                    break;
                case QUANTITY.INSTPOWER_CH4:
                    yData = GetCH4PowerData();
                    break;
                case QUANTITY.NONE:
                    yData = new float[0];
                    break;
                default: throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", TheCode.Quantity));
            }

            return new DataRequestResult
            {
                Code = TheCode,
                Data = new ResultData(yData)
            };
        }



        /// <summary>
        /// Converts an event-relative sample index into the file's record index and the position
        /// within that record. Example with 256 samples per record and StartSample 300:
        /// sampleNumber 0 is absolute sample 300, which is record 1, position 44.
        /// </summary>
        public override RecordTime GetSampleTime(int sampleNumber)
        {
            int SampleNumber;
            int DivisionAmount;
            RecordTime TestRecordTime;

            int SamplesPerCycle = m_HeadersInfo.NumSamplesPerCycle;
            int SamplesPerRecord = m_HeadersInfo.NumWaveForms * SamplesPerCycle;
            SampleNumber = StartSample + sampleNumber;
            DivisionAmount = SampleNumber / SamplesPerRecord;
            TestRecordTime = AppContext.File.GetRecordSampleTime(DivisionAmount, SampleNumber % SamplesPerRecord);

            return TestRecordTime;
        }



        public override void Init()
        {
        }



        /// <summary>
        /// Places the RMS values on a half-cycle grid around the trigger, in seconds. Index 127
        /// (the pre-trigger count of 128, minus 1) lands at 0. At 60 Hz the step is 1/120 s, so
        /// index 0 falls at -127/120, about -1.058 s. Each time is rounded to whole ticks before
        /// conversion, so every value is a multiple of 100 ns.
        /// </summary>
        public override double[] GetRMSSampleTimes()
        {
            double Frequency = AppContext.File.GetFrequency(TriggerTime);
            // The number of points is taken from the length of the first voltage channel's RMS
            // array.
            int RecordAmount = UnscaledVoltageRMSValues.First().Length;
            int PreTriggerRMSValueNumber = GetNumberOfPreTriggerRMSValues();

            double ShortTermInterval = 1D / Frequency / 2;
            int RelativeRMSValueNumber;
            DateTime RMSSampleTime;
            double[] OutputTimes = new double[RecordAmount];

            for (int RMSValueNumber = 0; RMSValueNumber < OutputTimes.Length; RMSValueNumber++)
            {
                RelativeRMSValueNumber = RMSValueNumber - PreTriggerRMSValueNumber + 1;
                RMSSampleTime = TriggerTime.AddTicks((long)Math.Round(ShortTermInterval * TimeSpan.TicksPerSecond * RelativeRMSValueNumber));
                OutputTimes[RMSValueNumber] = (RMSSampleTime - TriggerTime).TotalSeconds;
            }

            return OutputTimes;
        }



        /// <summary>
        /// Looks up each sample's time from the file one sample at a time and gives it in seconds
        /// relative to TriggerTime, so pre-trigger samples come out negative.
        /// </summary>
        public override double[] GetWaveformSampleTimes()
        {
            int SamplesPerCycle = m_HeadersInfo.NumSamplesPerCycle;
            int MaximumCyclesPerRecord = m_HeadersInfo.NumWaveForms;
            int SamplesPerRecord = MaximumCyclesPerRecord * SamplesPerCycle;

            int CurrentSampleNumber = StartSample;
            int DivisionAmount;
            DateTime SampleTime;
            double[] OutputTimes = new double[NumberOfSamples];
            for (int SampleNumber = 0; SampleNumber < NumberOfSamples; SampleNumber++)
            {
                DivisionAmount = CurrentSampleNumber / SamplesPerRecord;
                SampleTime = AppContext.File.GetRecordSampleTime(DivisionAmount, CurrentSampleNumber % SamplesPerRecord).Time;
                OutputTimes[SampleNumber] = (SampleTime - TriggerTime).TotalSeconds;
                CurrentSampleNumber++;
            }

            return OutputTimes;
        }



        /// <summary>
        /// Integer division drops any partial cycle: 400 samples at 128 per cycle give 3.
        /// </summary>
        public override int GetCycleAmount()
        {
            int SamplesPerCycle = m_HeadersInfo.NumSamplesPerCycle;
            return NumberOfSamples / SamplesPerCycle;
        }



        public abstract string GetDescription();



        public abstract SummarizedCWEventRecord GenerateSummary();



        public override float[] ReadRMSVoltage(float vScale, float v4Scale)
        {
            // The channel count here comes from m_HeadersInfo rather than from the open file.
            return GetRMSData(m_HeadersInfo.numVChan, UnscaledVoltageRMSValues, vScale, v4Scale);
        }



        public override float[] ReadRMSCurrent(float iScale, float i4Scale)
        {
            return GetRMSData(m_HeadersInfo.numIChan, UnscaledCurrentRMSValues, iScale, i4Scale);
        }



        /// <summary>
        /// Line-to-line RMS and line-to-line waveform reads are not available for these events and
        /// throw NotSupportedException.
        /// </summary>
        public override float[] ReadRMSLLVoltage(float vScale)
        {
            throw new NotSupportedException();
        }



        public override float[] ReadWaveVoltage(PQProFramework.Data.Info.Channel channel, float vScale, bool rootTwo = true)
        {
            return GetWaveformData(
                (Record) =>
                {
                    return Record.ReadWaveVoltage(channel, vScale, rootTwo);
                }
            );
        }



        public override float[] ReadWaveCurrent(PQProFramework.Data.Info.Channel channel, float iScale, bool rootTwo = true)
        {
            return GetWaveformData(
                (Record) =>
                {
                    return Record.ReadWaveCurrent(channel, iScale, rootTwo, I4Mode.Default);
                }
            );
        }



        public override float[] ReadWaveLLVoltage(PQProFramework.Data.Info.Channel ch1, PQProFramework.Data.Info.Channel ch2, float vScale, bool factorRoot2 = true)
        {
            throw new NotSupportedException();
        }



        public override DateTime GetEventTriggerTime()
        {
            return TriggerTime;
        }



        /// <summary>
        /// Fixed count of RMS values before the trigger. GetRMSSampleTimes uses it to put the
        /// trigger at index 127.
        /// </summary>
        public static int GetNumberOfPreTriggerRMSValues()
        {
            return 128;
        }



        public static string GetTimeFormat(bool HasGPSTimeStamps)
        {
            string TimeFormat;

            // The 'fff' is milliseconds, while 'ffffff' is microseconds.
            TimeFormat = "yyyy/MM/dd HH:mm:ss.fff";
            // Microsecond precision is used only when the file has GPS time stamps.
            if (HasGPSTimeStamps)
                TimeFormat = "yyyy/MM/dd HH:mm:ss.ffffff";

            return TimeFormat;
        }
    }
}
