using System.Collections.Generic;
using PQProFramework.Helpers;

namespace PQProFramework.Data.HeaderStructs.TSQ
{
    /// <summary>
    /// All headers of a TSQ file. In the file they follow each other: H1, H2, H3, then either the
    /// old 512-byte H4 alone or the new H4 and H5.
    /// </summary>
    public struct HeaderStructTSQ
    {
        /// <summary>
        /// In-file length of the new layout (H1 to H5).
        /// </summary>
        public static readonly int Length = Header1StructTSQ.Length + Header2StructTSQ.Length + Header3StructTSQ.Length + Header4StructTSQ.Length + Header5StructTSQ.Length;

        public Header1StructTSQ H1;
        public Header2StructTSQ H2;
        public Header3StructTSQ H3;
        public Header4StructTSQ H4;
        public Header5StructTSQ H5;

        /// <summary>
        /// Returns the headers as they are stored in a file, in the instrument's byte order.
        /// </summary>
        public byte[] GetInFileBytes(bool UsingOLDHeader)
        {
            var Bytes = new List<byte>();

            Bytes.AddRange(EndianConverter.StructToBytes(H1));
            Bytes.AddRange(EndianConverter.StructToBytes(H2));
            Bytes.AddRange(EndianConverter.StructToBytes(H3));

            if (UsingOLDHeader)
            {
                Bytes.AddRange(EndianConverter.StructToBytes(H4.OLDH4));
            }
            else
            {
                Bytes.AddRange(EndianConverter.StructToBytes(H4));
                Bytes.AddRange(EndianConverter.StructToBytes(H5));
            }

            return Bytes.ToArray();
        }
    }
}
