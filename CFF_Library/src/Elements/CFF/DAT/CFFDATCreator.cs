using System;
using System.Collections.Generic;
using System.Linq;
using CFF_Library.Extensions;

namespace CFF_Library.Elements.CFF.DAT
{
    /// <summary>
    /// Writes sample records of the data file in text or binary form, one record per WriteSample
    /// call.
    /// </summary>
    public class CFFDATCreator
        : CFFSectionCreator
    {
        public const string Extension = "DAT";

        /// <summary>
        /// Text-form marker for a missing analog value, which is why present values are capped at
        /// 99998.
        /// </summary>
        public const int MissingASCIIAnalogValue = 99999;

        /// <summary>
        /// Binary marker for a missing timestamp, which is why present timestamps are capped one
        /// below it.
        /// </summary>
        public const uint MissingBINARYTimestamp = 4294967295u;

        /// <summary>
        /// Binary marker for a missing analog value, which is why present values start at -32767.
        /// </summary>
        public const short MissingBINARYAnalogValue = -32768;

        protected override string RequiredExtension { get { return CFFDATCreator.Extension; } }
        
        public CFFDATCreator(string TheFilePath) : base(TheFilePath) { }
        
        #region Writing Helpers

        /// <summary>
        /// Writes a data file (DAT) sample, where the timestamp and analog values may be missing, in ASCII format.
        /// </summary>
        /// <param name="SampleNumber">The sample number.</param>
        /// <param name="Timestamp">The timestamp (optional).</param>
        /// <param name="AnalogValues">The analog values (optional).</param>
        /// <param name="StatusValues">The status values.</param>
        private void WriteASCIISample(long SampleNumber, long? Timestamp, int?[] AnalogValues, int[] StatusValues)
        {
            // Prefill with missing values, until proven otherwise.
            string MissingTimestamp = string.Empty;
            // Every slot starts as the missing marker and is replaced only where a value is
            // present.
            string[] MissingAnalogValues = ArrayExtension.Create(MissingASCIIAnalogValue.ToString(), AnalogValues.Length);

            VerifyRange(SampleNumber, 1, 9999999999);

            if (Timestamp.HasValue)
            {
                // A missing timestamp stays an empty field, so the line still has the same number
                // of commas.
                MissingTimestamp = Timestamp.Value.ToString();
                VerifyRange(Timestamp.Value, 0, 9999999999);
            }

            for (int I = 0; I < AnalogValues.Length; ++I)
            {
                int? AnalogValue = AnalogValues[I];

                if (AnalogValue.HasValue)
                {
                    MissingAnalogValues[I] = AnalogValue.ToString();
                    // The value is stored before the check, but a throw stops the write, so
                    // nothing partial reaches the file.
                    VerifyRange(AnalogValue.Value, -99999, 99998);
                }
            }

            foreach (int StatusValue in StatusValues)
            {
                VerifyRange(StatusValue, 0, 1);
            }

            List<object> Elements = new List<object>();

            Elements.Add(SampleNumber);
            Elements.Add(MissingTimestamp);
            Elements.AddRange(MissingAnalogValues);
            Elements.AddRange(StatusValues.Cast<object>());

            WriteLine(Elements.ToArray());
        }

        /// <summary>
        /// Writes a data file (DAT) sample, where the timestamp and analog values may be missing, in BINARY format.
        /// </summary>
        /// <param name="SampleNumber">The sample number.</param>
        /// <param name="Timestamp">The timestamp (optional).</param>
        /// <param name="AnalogValues">The analog values (optional).</param>
        /// <param name="StatusValues">The status values.</param>
        private void WriteBINARYSample(uint SampleNumber, uint? Timestamp, short?[] AnalogValues, ushort[] StatusValues)
        {
            // Prefill with missing values, until proven otherwise.
            uint MissingTimestamp = CFFDATCreator.MissingBINARYTimestamp;
            short[] MissingAnalogValues = ArrayExtension.Create(CFFDATCreator.MissingBINARYAnalogValue, AnalogValues.Length);

            // The range check rejects only 0, since the uint cannot exceed the upper bound.
            VerifyRange(SampleNumber, 1, 4294967295);

            if (Timestamp.HasValue)
            {
                MissingTimestamp = Timestamp.Value;
                VerifyRange(Timestamp.Value, 0, 4294967294);
            }

            for (int I = 0; I < AnalogValues.Length; ++I)
            {
                short? AnalogValue = AnalogValues[I];

                if (AnalogValue.HasValue)
                {
                    MissingAnalogValues[I] = AnalogValue.Value;
                    VerifyRange(AnalogValue.Value, -32767, 32767);
                }
            }

            foreach (ushort StatusValue in StatusValues)
            {
                VerifyRange(StatusValue, 0, 65535);
            }

            // Layout per record: sample number and timestamp as 4 bytes each, 2 bytes per analog
            // value, then 2 bytes per 16 status channels.
            WriteUInt32(SampleNumber);
            WriteUInt32(MissingTimestamp);

            foreach (short AnalogValue in MissingAnalogValues)
            {
                WriteInt16(AnalogValue);
            }

            foreach (ushort StatusValue in StatusValues)
            {
                WriteUInt16(StatusValue);
            }
        }
        #endregion

        /// <summary>
        /// Writes a data file sample to the stream.
        /// </summary>
        /// <param name="TheType">The data file type.</param>
        /// <param name="TheSampleNumber">The sample number.</param>
        /// <param name="TheTimestamp">The timestamp (optional).</param>
        /// <param name="TheAnalogValues">The analog values.</param>
        /// <param name="TheStatusValues">The status values.</param>
        public void WriteSample(string TheType, long TheSampleNumber, long? TheTimestamp, int?[] TheAnalogValues, int[] TheStatusValues)
        {
            int StatusValueAmount = TheStatusValues.Length;
            int StatusValueSize = 16;
            // Status bits are packed 16 per word, rounding up: 17 status channels need 2 words.
            int StatusValueNumbers = (int)Math.Ceiling((decimal)StatusValueAmount / StatusValueSize);

            // A type other than the four accepted spellings writes nothing and raises no error.
            switch (TheType)
            {
                case CFFCreator.ascii:
                case CFFCreator.ASCII:
                    WriteASCIISample(TheSampleNumber, TheTimestamp, TheAnalogValues, TheStatusValues);
                    break;

                case CFFCreator.binary:
                case CFFCreator.BINARY:
                    // The casts are unchecked, so values outside the uint range wrap before the
                    // range checks in WriteBINARYSample see them; analog values are checked first.
                    uint Number = (uint)TheSampleNumber;
                    uint? Stamp = null;
                    if (TheTimestamp.HasValue) { Stamp = (uint)TheTimestamp.Value; }

                    short?[] Values = new short?[TheAnalogValues.Length];
                    for (int I = 0; I < TheAnalogValues.Length; ++I)
                    {
                        int? AnalogValue = TheAnalogValues[I];
                        Values[I] = null;
                        if (AnalogValue.HasValue) { VerifyRange(AnalogValue.Value, -32767, 32767); Values[I] = (short)AnalogValue.Value; }
                    }

                    ushort[] Statuses = new ushort[StatusValueNumbers];
                    for (int I = 0; I < TheStatusValues.Length; ++I)
                    {
                        int StatusValue = TheStatusValues[I];
                        // In binary form any nonzero status counts as 1; the text form instead
                        // rejects values other than 0 and 1.
                        int Clamper = (StatusValue == 0) ? 0b0 : 0b1;
                        int StatusGroup = I / StatusValueSize;
                        int ClampShift = I % StatusValueSize;
                        Statuses[StatusGroup] |= (ushort)(Clamper << ClampShift);
                    }

                    WriteBINARYSample(Number, Stamp, Values, Statuses);
                    break;

                default:
                    break;
            }
        }
    }
}
