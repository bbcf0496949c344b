using System.Runtime.InteropServices;
using System.Text;

namespace PQProFramework.Data.HeaderStructs.TSS
{
    /// <summary>
    /// Two ASCII characters in a TSS header telling who made the file; the software marks the
    /// files it writes with <see cref="CF"/>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TSSFileIndicator
    {
        /// <summary>
        /// A file written by the software (downloaded, extracted, concatenated or compressed).
        /// </summary>
        public const string CF = "CF";

        public byte B0;
        public byte B1;

        /// <summary>
        /// Copies at most two characters; a shorter text pads with zero bytes.
        /// </summary>
        public TSSFileIndicator(string TheString)
        {
            this = new TSSFileIndicator();
            var TheBytes = Encoding.ASCII.GetBytes(TheString);

            if (TheBytes.Length >= 1)
            {
                B0 = TheBytes[0];
            }
            if (TheBytes.Length >= 2)
            {
                B1 = TheBytes[1];
            }
        }

        public override string ToString()
        {
            return Encoding.ASCII.GetString(new byte[] { B0, B1 });
        }
    }
}
