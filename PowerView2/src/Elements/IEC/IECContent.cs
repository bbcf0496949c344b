using PowerView2.Files.IEC;
using PowerView2.Settings;
using PowerView2.Storages;
using PQProFramework.Helpers;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PowerView2.Elements.IEC
{
    /// <summary>
    /// The IEC block of a recording: a 4-byte little-endian length, then that many bytes holding
    /// the serialized body. The body also carries the timestamps and first record that an
    /// IEC-only file has no RMS records for.
    /// </summary>
    public class IECContent
    {
        // Only the types that the body is written with.
        private static readonly BinaryFormatter Formatter = new BinaryFormatter()
        {
            Binder = new KnownTypesBinder(typeof(IECBody), typeof(RecordTime), typeof(IECYDataStorage), typeof(IECRVCFlag))
        };

        [Serializable]
        public class IECBody
        {
            public bool? UseGPSTimeStamps;
            public byte[] FirstRecordData;
            public RecordTime[] Timestamps;
            public IECYDataStorage Storage;
        }

        /// <summary>
        /// Null when the stored body cannot be read.
        /// </summary>
        public IECBody Body { get; private set; }

        /// <summary>
        /// Bytes the block takes in the file, length field included.
        /// </summary>
        public int Length { get; private set; }

        /// <summary>
        /// Reads the block at the current position of TheStream.
        /// </summary>
        public IECContent(Stream TheStream)
        {
            BinaryReader Reader = new BinaryReader(TheStream);
            int BodyLength = Reader.ReadInt32();
            Length = sizeof(int) + BodyLength;
            using (MemoryStream BodyStream = new MemoryStream(Reader.ReadBytes(BodyLength)))
            {
                try
                {
                    Body = (IECBody)Formatter.Deserialize(BodyStream);
                }
                catch (Exception)
                {
                    Body = null;
                }
            }
        }

        public IECContent(bool? TheUseGPSTimeStamps, byte[] TheFirstRecordData, RecordTime[] TheTimestamps, IECYDataStorage TheStorage)
        {
            Body = new IECBody
            {
                UseGPSTimeStamps = TheUseGPSTimeStamps,
                FirstRecordData = TheFirstRecordData,
                Timestamps = TheTimestamps,
                Storage = TheStorage
            };
        }

        public void WriteTo(Stream TheStream)
        {
            using (MemoryStream BodyStream = new MemoryStream())
            {
                Formatter.Serialize(BodyStream, Body);
                byte[] TheBytes = BodyStream.ToArray();
                Length = sizeof(int) + TheBytes.Length;
                TheStream.Write(BitConverter.GetBytes(TheBytes.Length), 0, sizeof(int));
                TheStream.Write(TheBytes, 0, TheBytes.Length);
            }
        }
    }
}
