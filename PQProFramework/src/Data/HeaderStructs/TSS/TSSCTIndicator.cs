using System.Runtime.InteropServices;

namespace PQProFramework.Data.HeaderStructs.TSS
{
    /// <summary>
    /// One ASCII character telling which current sensor an EPsd uses; compare ToString() with
    /// <see cref="C"/> or <see cref="F"/>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TSSCTIndicator
    {
        /// <summary>
        /// Clamp-on CT.
        /// </summary>
        public const string C = "C";
        /// <summary>
        /// Flexible CT.
        /// </summary>
        public const string F = "F";

        public byte Value;

        public override string ToString()
        {
            return ((char)Value).ToString();
        }
    }
}
