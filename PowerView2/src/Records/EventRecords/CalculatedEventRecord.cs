/*
 * Describes an event found in calculated quantities (THD, power, power factor, unbalance) that
 * spans a run of records in a file, and turns it into display text and plot data. The flag text is
 * built once at construction by the static ToString. Magnitude, duration, times and Y values are
 * computed on demand from the held FileBase and its scales. GetTimes and GetYData read the same
 * range, RecordAmount records from StartRecord, so their outputs line up point for point.
 * CreateSummary and the second constructor carry the record through a serializable summary that
 * leaves out the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Records.EventRecords
{
    public class CalculatedEventRecord
    {
        /// <summary>
        /// This file supplies every scale, interval, record time and record read used below.
        /// </summary>
        private FileBase File;



        public QUANTITY Quantity { get; private set; }



        public int Number { get; private set; }



        public DateTime TriggerTime { get; private set; }



        /// <summary>
        /// Length of the event in short-term intervals. GetFormattedDuration multiplies it by
        /// File.GetInterval() to get seconds.
        /// </summary>
        public int Duration { get; private set; }



        public int ChannelNumber { get; private set; }



        /// <summary>
        /// Together with ChannelAmount, this fixes how each record's values map into the output of
        /// GetYData.
        /// </summary>
        public int EntriesPerChannel { get; private set; }



        public int ChannelAmount { get; private set; }



        public string Flag { get; private set; }



        /// <summary>
        /// Magnitude before the file scale chosen in GetFormattedMagnitude is applied.
        /// </summary>
        public float RawMagnitude { get; private set; }



        public int StartRecord { get; private set; }



        public int RecordAmount { get; private set; }



        /// <summary>
        /// Flag is derived here from the quantity, channel and type; the type itself is not stored.
        /// </summary>
        public CalculatedEventRecord(FileBase TheFile, QUANTITY TheQuantity, int TheNumber, DateTime TheTriggerTime, int TheDuration, int TheChannelNumber, int TheEntriesPerChannel, int TheChannelAmount, Type TheType, float TheRawMagnitude, int TheStartRecord, int TheRecordAmount)
        {
            File                = TheFile;
            Quantity            = TheQuantity;
            Number              = TheNumber;
            TriggerTime         = TheTriggerTime;
            Duration            = TheDuration;
            ChannelNumber       = TheChannelNumber;
            EntriesPerChannel   = TheEntriesPerChannel;
            ChannelAmount       = TheChannelAmount;
            Flag                = ToString(TheQuantity, TheChannelNumber, TheType);
            RawMagnitude        = TheRawMagnitude;
            StartRecord         = TheStartRecord;
            RecordAmount        = TheRecordAmount;
        }



        /// <summary>
        /// Restores the record from a summary and reuses the summary's stored Flag instead of
        /// rebuilding it.
        /// </summary>
        public CalculatedEventRecord(FileBase TheFile, SummarizedCalculatedEventRecord TheSummarizedEventRecord)
        {
            File                = TheFile;
            Quantity            = TheSummarizedEventRecord.Quantity;
            Number              = TheSummarizedEventRecord.Number;
            TriggerTime         = TheSummarizedEventRecord.TriggerTime;
            Duration            = TheSummarizedEventRecord.Duration;
            ChannelNumber       = TheSummarizedEventRecord.ChannelNumber;
            EntriesPerChannel   = TheSummarizedEventRecord.EntriesPerChannel;
            ChannelAmount       = TheSummarizedEventRecord.ChannelAmount;
            Flag                = TheSummarizedEventRecord.Flag;
            RawMagnitude        = TheSummarizedEventRecord.RawMagnitude;
            StartRecord         = TheSummarizedEventRecord.StartRecord;
            RecordAmount        = TheSummarizedEventRecord.RecordAmount;
        }



        public string GetDescription()
        {
            return string.Format("{0} #{1} {2}", Flag, Number, TriggerTime.ToString(GetTimeFormat(File.HasGPSTimeStamps)));
        }



        /// <summary>
        /// Converts the duration to a TimeSpan and prints it starting from its largest nonzero
        /// unit. Example with a 1 s interval: Duration 3725 gives "1 h 2 m 5 s", Duration 45 gives
        /// "45 s", and 90000 gives "1 d 1 h 0 m 0 s". The hours shown are the hours component, not
        /// the total hours. In the days format, Days is argument 3 but is printed first.
        /// </summary>
        public string GetFormattedDuration()
        {
            double NumShortTermAverages = File.GetInterval() * Duration;
            long TimeLong = (long)Math.Round(TimeSpan.TicksPerSecond * NumShortTermAverages);
            TimeSpan Interval = new TimeSpan(TimeLong);

            string FormattedDuration;
            if (Interval.Days > 0)
                FormattedDuration = string.Format("{3:D1} d {0:D1} h {1:D1} m {2:D1} s", new object[] { Interval.Hours, Interval.Minutes, Interval.Seconds, Interval.Days });
            else if (Interval.Hours > 0)
                FormattedDuration = string.Format("{0:D1} h {1:D1} m {2:D1} s", Interval.Hours, Interval.Minutes, Interval.Seconds);
            else if (Interval.Minutes > 0)
                FormattedDuration = string.Format("{0:D1} m {1:D1} s", Interval.Minutes, Interval.Seconds);
            else
                FormattedDuration = string.Format("{0:D1} s", Interval.Seconds);

            return FormattedDuration;
        }



        /// <summary>
        /// Scales RawMagnitude by the quantity's file scale (1 for THD and unbalance) and prints it
        /// with one decimal. Power factor is instead shown as 1 - |value| with two decimals, plus
        /// LG for a positive value and LD for a negative one: scaled -0.08 prints "0.92 LD", and 0
        /// prints "1.00" with no suffix. Any other quantity throws NotSupportedException.
        /// </summary>
        public string GetFormattedMagnitude()
        {
            float Scalingfactor;
            if (Quantity == QUANTITY.THDV)
                Scalingfactor = 1F;
            else if (Quantity == QUANTITY.THDI)
                Scalingfactor = 1F;
            else if (Quantity == QUANTITY.WATTS) 
                Scalingfactor = File.GetWScale();
            else if (Quantity == QUANTITY.VA)
                Scalingfactor = File.GetVAScale();
            else if (Quantity == QUANTITY.VAR)
                Scalingfactor = File.GetVARScale();
            else if (Quantity == QUANTITY.POWER_FACTOR)
                Scalingfactor = File.GetPFScale();
            else if (Quantity == QUANTITY.WATTS_CH4)
                Scalingfactor = File.GetW4Scale();
            else if (Quantity == QUANTITY.VA_CH4)
                Scalingfactor = File.GetVA4Scale();
            else if (Quantity == QUANTITY.VAR_CH4)
                Scalingfactor = File.GetVAR4Scale();
            else if (Quantity == QUANTITY.PF_CH4)
                Scalingfactor = File.GetPF4Scale();
            else if (Quantity == QUANTITY.UNBAL_V)
                Scalingfactor = 1F;
            else if (Quantity == QUANTITY.UNBAL_I)
                Scalingfactor = 1F;
            else
                throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", Quantity));

            float AbsoluteMagnitude = RawMagnitude * Scalingfactor;

            float Absolute;
            string FORMATTED_RawMagnitude = AbsoluteMagnitude.ToString("0.0");
            if (Quantity == QUANTITY.POWER_FACTOR || Quantity == QUANTITY.PF_CH4)
            {
                Absolute = 1 - Math.Abs(AbsoluteMagnitude);
                FORMATTED_RawMagnitude = Absolute.ToString("0.00");
                if (AbsoluteMagnitude > 0)
                    FORMATTED_RawMagnitude += " LG";
                if (AbsoluteMagnitude < 0)
                    FORMATTED_RawMagnitude += " LD";
            }

            return FORMATTED_RawMagnitude;
        }



        public PQProFramework.Helpers.RecordTime GetRecordTime(int TheOffset)
        {
            // The offset counts records from StartRecord.
            return File.GetRecordTime(StartRecord + TheOffset);
        }



        /// <summary>
        /// Gives each record's time relative to TriggerTime: in seconds when the interval is under
        /// 60 s or seconds are forced, otherwise in minutes. Records before the trigger give
        /// negative values.
        /// </summary>
        public double[] GetTimes(bool AlwaysOutputSeconds = false)
        {
            double ShortTermInterval = File.GetInterval();



            int CurrentRecord;
            TimeSpan RecordDifference;
            List<double> YPoints = new List<double>();



            for (int i = 0; i < RecordAmount; i++)
            {
                CurrentRecord = StartRecord + i;
                RecordDifference = File.GetRecordTime(CurrentRecord).Time - TriggerTime;

                if (AlwaysOutputSeconds || ShortTermInterval < 60)
                    YPoints.Add(RecordDifference.TotalSeconds);
                else
                    YPoints.Add(RecordDifference.TotalMinutes);
            }

            return YPoints.ToArray();
        }



        /// <summary>
        /// Reads every record in the range and stores the values series by series, so each channel
        /// and entry gets RecordAmount consecutive slots. Example with ChannelAmount 3,
        /// EntriesPerChannel 1 and RecordAmount 10: channel 1 of record 4 goes to index 10*1 + 4 =
        /// 14.
        /// </summary>
        public float[] GetYData()
        {
            // The scales are fetched once, before reading, so the per-record callback does not
            // query the file for them.
            float WScale        = File.GetWScale();
            float VAScale       = File.GetVAScale();
            float VARScale      = File.GetVARScale();
            float PFScale       = File.GetPFScale();
            float W4Scale       = File.GetW4Scale();
            float VA4Scale      = File.GetVA4Scale();
            float VAR4Scale     = File.GetVAR4Scale();
            float PF4Scale      = File.GetPF4Scale();



            float[] YData       = new float[EntriesPerChannel * ChannelAmount * RecordAmount];
            Func<int, PowerView2.RMSRecords.RMSRecord, bool> DoWork = (int RecordCount, PowerView2.RMSRecords.RMSRecord Record) =>
            {
                float[] y;

                // The fourth-channel quantities return a single value, so they fit only
                // ChannelAmount 1 and EntriesPerChannel 1.
                if (Quantity == QUANTITY.THDV)
                    y = Record.ReadTHDV(ChannelAmount);
                else if (Quantity == QUANTITY.THDI)
                    y = Record.ReadTHDI(ChannelAmount);
                else if (Quantity == QUANTITY.WATTS)
                    y = Record.ReadRPower(WScale, ChannelAmount);
                else if (Quantity == QUANTITY.VA)
                    y = Record.ReadAPower(VAScale, ChannelAmount);
                else if (Quantity == QUANTITY.VAR)
                    y = Record.ReadKVAR(VARScale, ChannelAmount);
                else if (Quantity == QUANTITY.POWER_FACTOR)
                    y = Record.ReadPowerFactor(PFScale, ChannelAmount, true);
                else if (Quantity == QUANTITY.WATTS_CH4)
                    y = new float[] { Record.ReadR4Power(W4Scale) };
                else if (Quantity == QUANTITY.VA_CH4)
                    y = new float[] { Record.ReadA4Power(VA4Scale) };
                else if (Quantity == QUANTITY.VAR_CH4)
                    y = new float[] { Record.ReadCh4KVAR(VAR4Scale) };
                else if (Quantity == QUANTITY.PF_CH4)
                    y = new float[] { Record.ReadPF4(PF4Scale, true) };
                else if (Quantity == QUANTITY.UNBAL_V)
                    y = Record.ReadUnbalV();
                else if (Quantity == QUANTITY.UNBAL_I)
                    y = Record.ReadUnbalI();
                else
                    throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", Quantity));

                int ArrayIndex;
                for (int i = 0; i < ChannelAmount; i++)
                    for (int j = 0; j < EntriesPerChannel; j++)
                    {
                        // Each record's array is read channel after channel, with
                        // EntriesPerChannel values per channel.
                        ArrayIndex = EntriesPerChannel * i + j;

                        YData[RecordAmount * ArrayIndex + RecordCount] = y[ArrayIndex];
                    }

                return true;
            };

            File.ReadRMSRecords(StartRecord, RecordAmount, false, DoWork);
            return YData;
        }



        public SummarizedCalculatedEventRecord CreateSummary()
        {
            return new SummarizedCalculatedEventRecord(this);
        }



        /// <summary>
        /// Builds labels such as "CH2 Over". Unbalance quantities drop the channel and give just
        /// "Over". Channel 4 with WATTS, VA, VAR or POWER_FACTOR becomes "CHT Over", while the
        /// fourth-channel quantities such as WATTS_CH4 keep "CH4".
        /// </summary>
        public static string ToString(QUANTITY TheQuantity, int TheChannelNumber, Type TheType)
        {
            string Output = "CH" + TheChannelNumber + " " + TheType;

            if (TheQuantity == QUANTITY.UNBAL_V || TheQuantity == QUANTITY.UNBAL_I)
                Output = TheType.ToString();

            if (TheChannelNumber == 4)
            {
                switch (TheQuantity)
                {
                    case QUANTITY.WATTS:
                    case QUANTITY.VA:
                    case QUANTITY.VAR:
                    case QUANTITY.POWER_FACTOR: Output = "CHT " + TheType; break;
                }
            }

            return Output;
        }



        public static string GetTimeFormat(bool HasGPSTimeStamps)
        {
            string TimeFormat;

            // The 'fff' is milliseconds, while 'ffffff' is microseconds.
            TimeFormat = "yyyy/MM/dd HH:mm:ss.fff";
            // Uses the same precision rule as CWEventRecord.GetTimeFormat: microseconds only with
            // GPS time stamps.
            if (HasGPSTimeStamps)
                TimeFormat = "yyyy/MM/dd HH:mm:ss.ffffff";

            return TimeFormat;
        }



        /// <summary>
        /// Direction of the event. Its name is appended to the flag text, so None prints as "None".
        /// </summary>
        public enum Type
        {
            None, Under, Over
        }
    }
}
