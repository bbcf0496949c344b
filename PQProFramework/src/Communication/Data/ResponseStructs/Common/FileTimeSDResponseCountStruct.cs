/*
 * Reads just one 16-bit file count from byte offset 18 of a response buffer and overlays nothing
 * else.
 */
#region Using Directives

using System.Runtime.InteropServices;

#endregion

namespace PQProFramework.Communication.Data.ResponseStructs.Common
{
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct FileTimeSDResponseCountStruct
    {
        [FieldOffset(18)]   public short NumberOfFiles;     // Includes possibly FORMAT.SYS
    }
}
