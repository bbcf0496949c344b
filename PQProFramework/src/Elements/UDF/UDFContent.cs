/*
 * Reads and writes one fixed-size block made of a signature followed by four sections, converting
 * between bytes and the struct through EndianConverter. Validity depends only on the signature.
 */
using System.IO;
using System.Runtime.InteropServices;
using PQProFramework.Elements.UDF.CT_Change;
using PQProFramework.Elements.UDF.Phase_Swap;
using PQProFramework.Elements.UDF.Time_Adjust;
using PQProFramework.Helpers;

namespace PQProFramework.Elements.UDF
{
    /// <summary>
    /// Size = 1024 pads the struct to at least 1024 bytes, so Length covers the whole block, not
    /// just the fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1, Size = 1024)]
    public struct UDFContent
    {
        public static readonly int Length = Marshal.SizeOf(typeof(UDFContent));
        public UDFSignature Signature;
        public UDFPhaseSwapSection PhaseSwap;
        public UDFTimeAdjustSection TimeAdjust;
        public UDFCTChangeSection CTChange;
        public Connection_Type_Change.UDFConnectionTypeChangeSection ConnectionTypeChange;

        public UDFContent(Stream TheStream)
        {
            // The buffer is exactly one block, so the constructor consumes Length bytes from the
            // current stream position.
            var TheBytes = new byte[UDFContent.Length];
            TheStream.Read(TheBytes, 0, TheBytes.Length);
            this = EndianConverter.BytesToStruct<UDFContent>(TheBytes, RealTimeDataApplication.Main);
        }

        public bool IsValid()
        {
            return Signature.IsValid();
        }

        public void WriteTo(Stream TheStream)
        {
            // Emits the same Length bytes the constructor reads, so a block read and then written
            // back spans the same range.
            var TheBytes = EndianConverter.StructToBytes<UDFContent>(this);
            TheStream.Write(TheBytes, 0, TheBytes.Length);
        }
    }
}
