#region Using Directives

using System.Runtime.InteropServices;

#endregion

namespace PQProFramework.Communication.Data.ResponseStructs.Common
{
    // Used to read NumberOfFiles from FileQuerySDResponseStruct ONLY!
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct FileQuerySDResponseCountStruct
    {
        /// <summary>
        /// Only this field is mapped, at byte 18 of the response. The count may include FORMAT.SYS,
        /// so callers may need to subtract it.
        /// </summary>
        [FieldOffset(18)]   public short NumberOfFiles;     // Includes possibly FORMAT.SYS
    }
}
