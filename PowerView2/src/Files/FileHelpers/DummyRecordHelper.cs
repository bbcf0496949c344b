/*
 * Builds placeholder record byte arrays of a caller-chosen length for three record layouts. Each
 * method fills a fresh struct, sets one or two fields to fixed values, serializes it with
 * EndianConverter.StructToBytes and copies those bytes to the start of a zero-filled array of
 * TheRecordLength bytes.
 */
using PQProFramework.Data.RMSRecordStructs.TSE;
using PQProFramework.Data.RMSRecordStructs.TSQ;
using PQProFramework.Data.RMSRecordStructs.TSS;
using PQProFramework.Helpers;
using System;

namespace PowerView2.Files.FileHelpers
{
    public static class DummyRecordHelper
    {
        /***********************************************************************/
        /******* PUBLIC METHODS ****************************************/
        /***********************************************************************/

        public static byte[] GetTSQRecordBytes(
            int TheRecordLength)
        {
            RMSRecordStructTSQ s = new RMSRecordStructTSQ();
            s.R = (byte)82;
            s.RecordNumber.SetValue(0xffffff);
            byte[] b1 = EndianConverter.StructToBytes(s);
            // Bytes past the serialized struct stay zero. A TheRecordLength shorter than the
            // struct makes CopyTo throw ArgumentException.
            byte[] b2 = new byte[TheRecordLength];
            b1.CopyTo(b2, 0);
            return b2;
        }

        public static byte[] GetTSERecordBytes(
            int TheRecordLength)
        {
            RMSRecordStructTSE s = new RMSRecordStructTSE();
            s.FileNumber = (UInt16)ushort.MaxValue;
            byte[] b1 = EndianConverter.StructToBytes(s);
            byte[] b2 = new byte[TheRecordLength];
            b1.CopyTo(b2, 0);
            return b2;
        }

        public static byte[] GetTSSRecordBytes(
            int TheRecordLength)
        {
            RMSRecordStructTSS s = new RMSRecordStructTSS();
            s.RecordNumber = (UInt32)uint.MaxValue;
            byte[] b1 = EndianConverter.StructToBytes(s);
            byte[] b2 = new byte[TheRecordLength];
            b1.CopyTo(b2, 0);
            return b2;
        }

    }

}
