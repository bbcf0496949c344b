using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Data.Info.TSS;
using PQProFramework.Data.RMSRecordStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Helpers;
using System;
using System.IO;

namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    /// <summary>
    /// This class defines the structure for the EP get record statistics at normal rate result.
    /// </summary>
    public class EPGRNWResult : EPResult
    {
        /// <summary>
        /// Samples are 16-bit little-endian values.
        /// </summary>
        private const Endianness Endian = Endianness.LittleEndian;
        private const int BytesPerSample = sizeof(Int16);

        private RMSRecordStructTSS RMS;
        private short[] V1Waveform;
        private short[] V2Waveform;
        private short[] V3Waveform;
        private short[] I1Waveform;
        private short[] I2Waveform;
        private short[] I3Waveform;

        /// <summary>
        /// Splits one record into its statistics header followed by six waveform channels, each of
        /// the same length. The header gives the sizes, so it must describe the file the record
        /// came from.
        /// </summary>
        public EPGRNWResult(HeadersInfoTSS TheHeader, byte[] TheBytes)
        {
            int AmountOfSamples = TheHeader.NumWaveSamplesPerChannel;
            // For example, 256 samples per channel give 512 bytes per channel.
            int ChannelBytesLength = BytesPerSample * AmountOfSamples;
            int RecordHeaderLength = TheHeader.RecordHeaderLength;
            int RecordLength = TheHeader.RecordLength;

            // Only the total length is checked; the layout assumes RecordLength is at least the
            // header length plus six channel blocks.
            if (TheBytes.Length != RecordLength)
            {
                throw new ArgumentException(string.Format("The {0} result must have a length of {1} bytes.", "GRNW", RecordLength));
            }

            byte[] RecordHeaderBytes = new byte[RecordHeaderLength];
            // This one buffer is reused for every channel; ToRawWaveform copies the values out
            // before the next read overwrites it.
            byte[] ChannelBytes = new byte[ChannelBytesLength];

            using (MemoryStream ToStream = new MemoryStream(TheBytes))
            {
                // The order of reads is the wire order: header, then V1, V2, V3, I1, I2, I3.
                // Reordering these reads would swap channels.
                ToStream.Read(RecordHeaderBytes, 0, RecordHeaderBytes.Length);
                RMS = EndianConverter.BytesToStruct<RMSRecordStructTSS>(RecordHeaderBytes, RealTimeDataApplication.Main);

                ToStream.Read(ChannelBytes, 0, ChannelBytes.Length);
                V1Waveform = ToRawWaveform(ChannelBytes);
                ToStream.Read(ChannelBytes, 0, ChannelBytes.Length);
                V2Waveform = ToRawWaveform(ChannelBytes);
                ToStream.Read(ChannelBytes, 0, ChannelBytes.Length);
                V3Waveform = ToRawWaveform(ChannelBytes);
                ToStream.Read(ChannelBytes, 0, ChannelBytes.Length);
                I1Waveform = ToRawWaveform(ChannelBytes);
                ToStream.Read(ChannelBytes, 0, ChannelBytes.Length);
                I2Waveform = ToRawWaveform(ChannelBytes);
                ToStream.Read(ChannelBytes, 0, ChannelBytes.Length);
                I3Waveform = ToRawWaveform(ChannelBytes);
            }
        }

        /// <summary>
        /// Gets the record statistics in the result.
        /// </summary>
        /// <returns>The GRMS structure.</returns>
        public RMSRecordStructTSS GetRMS()
        {
            return RMS;
        }

        /// <summary>
        /// Gets the V1 waveform in the result.
        /// </summary>
        /// <returns>The waveform.</returns>
        public short[] GetV1Waveform()
        {
            // Each waveform getter returns a copy so the stored samples stay unchanged.
            return (short[])V1Waveform.Clone();
        }

        /// <summary>
        /// Gets the V2 waveform in the result.
        /// </summary>
        /// <returns>The waveform.</returns>
        public short[] GetV2Waveform()
        {
            return (short[])V2Waveform.Clone();
        }

        /// <summary>
        /// Gets the V3 waveform in the result.
        /// </summary>
        /// <returns>The waveform.</returns>
        public short[] GetV3Waveform()
        {
            return (short[])V3Waveform.Clone();
        }
        /// <summary>
        /// Gets the I1 waveform in the result.
        /// </summary>
        /// <returns>The waveform.</returns>
        public short[] GetI1Waveform()
        {
            return (short[])I1Waveform.Clone();
        }

        /// <summary>
        /// Gets the I2 waveform in the result.
        /// </summary>
        /// <returns>The waveform.</returns>
        public short[] GetI2Waveform()
        {
            return (short[])I2Waveform.Clone();
        }

        /// <summary>
        /// Gets the I3 waveform in the result.
        /// </summary>
        /// <returns>The waveform.</returns>
        public short[] GetI3Waveform()
        {
            return (short[])I3Waveform.Clone();
        }

        private static short[] ToRawWaveform(byte[] TheWaveformBytes)
        {
            short[] Waveform = EndianConverter.ByteArrayToInt16Array(TheWaveformBytes, Endianness.LittleEndian);
            // The device stores samples with a shift that is removed here, in place, before the
            // array is kept.
            ByteHelper.RemoveTSSInt16Shift(Waveform);
            return Waveform;
        }
    }
}
