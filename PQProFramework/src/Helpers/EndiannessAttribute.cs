using System;

namespace PQProFramework.Helpers
{
    /// <summary>
    /// Fixes the byte order of a structure's fields; EndianConverter follows it in place of the
    /// order of the application the bytes come from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Struct)]
    public class EndiannessAttribute : Attribute
    {
        public Endianness Endianness { get; private set; }

        public EndiannessAttribute(Endianness TheEndianness)
        {
            Endianness = TheEndianness;
        }
    }
}
