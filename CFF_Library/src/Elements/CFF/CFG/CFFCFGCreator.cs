using System;
using System.Collections.Generic;
using System.Linq;

namespace CFF_Library.Elements.CFF.CFG
{
    /// <summary>
    /// Writes the configuration file that describes the channels, sampling rates, timestamps and
    /// data file type of a recording.
    /// </summary>
    public class CFFCFGCreator
        : CFFSectionCreator
    {
        public const string Extension = "CFG";

        protected override string RequiredExtension { get { return CFFCFGCreator.Extension; } }

        public CFFCFGCreator(string TheFilePath) : base(TheFilePath) { }
        
        #region Writing Helpers

        /// <summary>
        /// Writes the first line of a configuration file (CFG) to the stream.
        /// </summary>
        /// <param name="StationName">The station name.</param>
        /// <param name="RecordingDeviceIdentification">The recording device identification.</param>
        private void WriteInitial(string StationName, string RecordingDeviceIdentification)
        {
            VerifyExistence(StationName);
            VerifyLength(StationName, 0, 64);

            VerifyExistence(RecordingDeviceIdentification);
            VerifyLength(RecordingDeviceIdentification, 0, 64);

            // The fixed version is the third field of the first line.
            WriteLine(StationName, RecordingDeviceIdentification, CFFCreator.Version);
        }

        /// <summary>
        /// Writes the second line of a configuration file (CFG) to the stream.
        /// </summary>
        /// <param name="AnalogAmount">The analog channels amount.</param>
        /// <param name="StatusAmount">The status channels amount.</param>
        private void WriteChannelAmounts(int AnalogAmount, int StatusAmount)
        {
            VerifyRange(AnalogAmount, 0, 999999);
            VerifyRange(StatusAmount, 0, 999999);

            // Each count is capped at 999999, so the sum cannot overflow an int; the check
            // requires at least one channel in total.
            int Summation = AnalogAmount + StatusAmount;
            VerifySummation(Summation, 1, 999999);

            // E.g. 3 analog and 5 status channels give the line "8,3A,5D".
            WriteLine(Summation, string.Format("{0}A", AnalogAmount), string.Format("{0}D", StatusAmount));
        }

        /// <summary>
        /// Writes an analog channel of a configuration file (CFG) to the stream.
        /// </summary>
        /// <param name="Number">The number.</param>
        /// <param name="Identifier">The identifier.</param>
        /// <param name="Phase">The phase.</param>
        /// <param name="CircuitComponent">The circuit component.</param>
        /// <param name="Unit">The unit.</param>
        /// <param name="Multiplier">The multiplier.</param>
        /// <param name="Offset">The offset.</param>
        /// <param name="Skew">The skew.</param>
        /// <param name="Minimum">The minimum.</param>
        /// <param name="Maximum">The maximum.</param>
        /// <param name="Primary">The primary.</param>
        /// <param name="Secondary">The secondary.</param>
        /// <param name="PS">The PS.</param>
        private void WriteAnalogChannel(int Number, string Identifier, string Phase, string CircuitComponent, string Unit, double Multiplier, double Offset, double Skew, int Minimum, int Maximum, double Primary, double Secondary, string PS)
        {
            VerifyRange(Number, 1, 999999);

            VerifyExistence(Identifier);
            VerifyLength(Identifier, 0, 64);

            VerifyExistence(Phase);
            VerifyLength(Phase, 0, 2);

            VerifyExistence(CircuitComponent);
            VerifyLength(CircuitComponent, 0, 64);

            VerifyExistence(Unit);
            // Unlike the other text fields, the unit must not be empty.
            VerifyLength(Unit, 1, 32);

            // Minimum and Maximum are checked independently; nothing requires Minimum <= Maximum.
            VerifyRange(Minimum, -99999, 99999);
            VerifyRange(Maximum, -99999, 99999);

            VerifyExistence(PS);
            // Exactly one character, which must be one of p, P, s or S.
            VerifyLength(PS, 1, 1);
            VerifyMatch(PS, CFFCreator.p, CFFCreator.P, CFFCreator.s, CFFCreator.S);
            
            WriteLine(Number, Identifier, Phase, CircuitComponent, Unit, FormatDouble(Multiplier), FormatDouble(Offset), FormatDouble(Skew), Minimum, Maximum, FormatDouble(Primary), FormatDouble(Secondary), PS);
        }

        /// <summary>
        /// Writes a status channel of a configuration file (CFG) to the stream.
        /// </summary>
        /// <param name="Number">The number.</param>
        /// <param name="Identifier">The identifier.</param>
        /// <param name="Phase">The phase.</param>
        /// <param name="CircuitComponent">The circuit component.</param>
        /// <param name="Normal">The normal.</param>
        private void WriteStatusChannel(int Number, string Identifier, string Phase, string CircuitComponent, int Normal)
        {
            VerifyRange(Number, 1, 999999);

            VerifyExistence(Identifier);
            VerifyLength(Identifier, 0, 64);

            VerifyExistence(Phase);
            VerifyLength(Phase, 0, 2);

            VerifyExistence(CircuitComponent);
            VerifyLength(CircuitComponent, 0, 64);

            // Normal is written as given; no range check is made on it.
            WriteLine(Number, Identifier, Phase, CircuitComponent, Normal);
        }

        /// <summary>
        /// Writes the nominal frequency to the stream.
        /// </summary>
        /// <param name="NominalFrequency">The nominal frequency.</param>
        private void WriteNominalFrequency(double NominalFrequency)
        {
            WriteLine(FormatDouble(NominalFrequency));
        }

        /// <summary>
        /// Writes the sampling rate amount to the stream.
        /// </summary>
        /// <param name="SamplingRateAmount">The sampling rate amount.</param>
        private void WriteSamplingRateAmount(int SamplingRateAmount)
        {
            // Zero is allowed here; Write uses it for a single rate of 0.0.
            VerifyRange(SamplingRateAmount, 0, 999);

            WriteLine(SamplingRateAmount);
        }

        /// <summary>
        /// Writes a sampling rate to the stream.
        /// </summary>
        /// <param name="SamplingRate">The sampling rate.</param>
        /// <param name="LastSampleNumber">The last sample number.</param>
        private void WriteSamplingRate(double SamplingRate, long LastSampleNumber)
        {
            // Ten-digit upper bound, matching the sample-number limit of the data file.
            VerifyRange(LastSampleNumber, 1, 9999999999);

            WriteLine(FormatDouble(SamplingRate), LastSampleNumber);
        }

        /// <summary>
        /// Writes the first timestamp to the stream.
        /// </summary>
        /// <param name="FirstTimestamp">The first timestamp.</param>
        private void WriteFirstTimestamp(DateTime FirstTimestamp)
        {
            WriteLine(FormatDateTimeDate(FirstTimestamp), FormatDateTimeTime(FirstTimestamp));
        }

        /// <summary>
        /// Writes the trigger timestamp to the stream.
        /// </summary>
        /// <param name="TriggerTimestamp">The trigger timestamp.</param>
        private void WriteTriggerTimestamp(DateTime TriggerTimestamp)
        {
            WriteLine(FormatDateTimeDate(TriggerTimestamp), FormatDateTimeTime(TriggerTimestamp));
        }

        /// <summary>
        /// Writes the data file type to the stream.
        /// </summary>
        /// <param name="DataFileType">The data file type.</param>
        private void WriteDataFileType(string DataFileType)
        {
            VerifyExistence(DataFileType);
            // The length bounds are the lengths of "ascii" and "BINARY" (5 and 6); VerifyMatch
            // below is the stricter rule.
            VerifyLength(DataFileType, CFFCreator.ascii.Length, CFFCreator.BINARY.Length);
            VerifyMatch(DataFileType, CFFCreator.ascii, CFFCreator.ASCII, CFFCreator.binary, CFFCreator.BINARY);
            
            WriteLine(DataFileType);
        }

        /// <summary>
        /// Writes the timestamp factor to the stream.
        /// </summary>
        /// <param name="TimestampFactor">The timestamp factor.</param>
        private void WriteTimestampFactor(double TimestampFactor)
        {
            WriteLine(FormatDouble(TimestampFactor));
        }
        #endregion

        /// <summary>
        /// Writes the configuration file (CFG) to the stream.
        /// </summary>
        /// <param name="TheDetails">The details.</param>
        public void Write(Details TheDetails)
        {
            // Clear runs before validation, so an exception below leaves the file empty or holding
            // a partial configuration.
            Clear();

            if (TheDetails.SamplingRates.Count == 0)
            {
                throw new ArgumentException("There must be at least one sampling rate.");
            }

            int RateCount;

            // A single rate of exactly 0.0 is written with a rate count of 0, while its rate line
            // is still written by the loop below.
            if ((TheDetails.SamplingRates.Count == 1) && (TheDetails.SamplingRates.First().SamplingRate == 0.0))
            {
                RateCount = 0;
            }
            else
            {
                RateCount = TheDetails.SamplingRates.Count;
            }
            
            // The calls run in line order of the file; any check that throws stops writing partway
            // through the output.
            WriteInitial(TheDetails.StationName, TheDetails.RecordingDeviceIdentification);

            WriteChannelAmounts(TheDetails.AnalogChannels.Count, TheDetails.StatusChannels.Count);

            foreach (AnalogDetails AnalogChannel in TheDetails.AnalogChannels)
            {
                WriteAnalogChannel
                (
                    AnalogChannel.Number,
                    AnalogChannel.Identifier,
                    AnalogChannel.Phase,
                    AnalogChannel.CircuitComponent,
                    AnalogChannel.Unit,
                    AnalogChannel.Multiplier,
                    AnalogChannel.Offset,
                    AnalogChannel.Skew,
                    AnalogChannel.Minimum,
                    AnalogChannel.Maximum,
                    AnalogChannel.Primary,
                    AnalogChannel.Secondary,
                    AnalogChannel.PS
                );
            }

            foreach (StatusDetails StatusChannel in TheDetails.StatusChannels)
            {
                WriteStatusChannel
                (
                    StatusChannel.Number,
                    StatusChannel.Identifier,
                    StatusChannel.Phase,
                    StatusChannel.CircuitComponent,
                    StatusChannel.Normal
                );
            }
            
            WriteNominalFrequency(TheDetails.NominalFrequency);

            WriteSamplingRateAmount(RateCount);

            // Every entry gets a line, so the number of rate lines equals the list size even when
            // RateCount is 0.
            foreach (SamplingDetails SamplingRate in TheDetails.SamplingRates)
            {
                WriteSamplingRate
                (
                    SamplingRate.SamplingRate,
                    SamplingRate.LastSampleNumber
                );
            }

            WriteFirstTimestamp(TheDetails.FirstTimestamp);

            WriteTriggerTimestamp(TheDetails.TriggerTimestamp);
        
            WriteDataFileType(TheDetails.DataFileType);

            WriteTimestampFactor(TheDetails.TimestampFactor);
        }
        
        public class AnalogDetails
        {
            public int Number { get; set; }

            public string Identifier { get; set; }

            public string Phase { get; set; }

            public string CircuitComponent { get; set; }

            public string Unit { get; set; }

            public double Multiplier { get; set; }

            public double Offset { get; set; }

            public double Skew { get; set; }

            public int Minimum { get; set; }

            public int Maximum { get; set; }

            public double Primary { get; set; }

            public double Secondary { get; set; }

            public string PS { get; set; }
        }

        public class StatusDetails
        {
            public int Number { get; set; }

            public string Identifier { get; set; }

            public string Phase { get; set; }

            public string CircuitComponent { get; set; }

            public int Normal { get; set; }
        }

        public class SamplingDetails
        {
            public double SamplingRate { get; set; }

            public long LastSampleNumber { get; set; }
        }

        /// <summary>
        /// All configuration fields in one object; the three lists are created empty and only their
        /// contents can change.
        /// </summary>
        public class Details
        {
            public string StationName { get; set; }

            public string RecordingDeviceIdentification { get; set; }

            public List<AnalogDetails> AnalogChannels { get; private set; }

            public List<StatusDetails> StatusChannels { get; private set; }

            public double NominalFrequency { get; set; }

            public List<SamplingDetails> SamplingRates { get; private set; }

            public DateTime FirstTimestamp { get; set; }

            public DateTime TriggerTimestamp { get; set; }

            public string DataFileType { get; set; }

            public double TimestampFactor { get; set; }

            public Details()
            {
                this.AnalogChannels = new List<AnalogDetails>();
                this.StatusChannels = new List<StatusDetails>();
                this.SamplingRates = new List<SamplingDetails>();
            }
        }
    }
}
