using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PQProFramework.Helpers
{
    /// <summary>
    /// Moves marshaled structures to and from the byte order of the device that sent or reads
    /// them. Each primitive or enum field is reversed on its own when that order differs from
    /// the machine's; struct fields are followed with their own order.
    /// </summary>
    public static class EndianConverter
    {
        private class SummarizedField
        {
            public FieldKind Kind;
            public int Offset;
            public int Size;
            public Type FieldType;
        }

        private static readonly Endianness MachineEndianness = BitConverter.IsLittleEndian ? Endianness.LittleEndian : Endianness.BigEndian;

        /// <summary>
        /// Filled lazily and never cleared; locked, since connections convert on their own
        /// threads.
        /// </summary>
        private static readonly Dictionary<Type, List<SummarizedField>> TypeCache = new Dictionary<Type, List<SummarizedField>>();

        /// <summary>
        /// The instrument's main processor, its meter and its files are big-endian; the DSP
        /// (event waveforms) and the EP600i are little-endian.
        /// </summary>
        public static Endianness GetEndianness(RealTimeDataApplication TheApplication)
        {
            switch (TheApplication)
            {
                case RealTimeDataApplication.DSP:
                case RealTimeDataApplication.LinuxDSP:
                case RealTimeDataApplication.TSE:
                    return Endianness.LittleEndian;
                default:
                    return Endianness.BigEndian;
            }
        }

        /// <summary>
        /// A struct's own Endianness attribute wins over the application's order.
        /// </summary>
        private static Endianness GetEndianness(Type TheType, Endianness TheDefault)
        {
            var Attribute = TheType.GetCustomAttribute<EndiannessAttribute>();
            return Attribute == null ? TheDefault : Attribute.Endianness;
        }

        private static List<SummarizedField> GetFields(Type TheType)
        {
            lock (TypeCache)
            {
                List<SummarizedField> Fields;

                if (!TypeCache.TryGetValue(TheType, out Fields))
                {
                    Fields = new List<SummarizedField>();

                    foreach (var Context in TheType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        var TheFieldType = Context.FieldType;

                        // Byte arrays need no swap.
                        if (TheFieldType.IsArray)
                            continue;

                        var Field = new SummarizedField();
                        Field.FieldType = TheFieldType;
                        Field.Offset = Marshal.OffsetOf(TheType, Context.Name).ToInt32();

                        if (TheFieldType.IsPrimitive)
                        {
                            Field.Kind = FieldKind.Primitive;
                            Field.Size = Marshal.SizeOf(TheFieldType);
                        }
                        else if (TheFieldType.IsEnum)
                        {
                            Field.Kind = FieldKind.Enumeration;
                            Field.Size = Marshal.SizeOf(Enum.GetUnderlyingType(TheFieldType));
                        }
                        else
                        {
                            Field.Kind = FieldKind.Complex;
                        }

                        Fields.Add(Field);
                    }

                    TypeCache.Add(TheType, Fields);
                }

                return Fields;
            }
        }

        /// <summary>
        /// Reverses each field at Offset plus its own offset whose order differs from the
        /// machine's, and recurses into struct fields with the combined offset.
        /// </summary>
        private static void ConvertEndian(Type TheType, byte[] Data, Endianness TheEndianness, int Offset = 0)
        {
            var Order = GetEndianness(TheType, TheEndianness);

            foreach (var Field in GetFields(TheType))
            {
                if (Field.Kind == FieldKind.Complex)
                    ConvertEndian(Field.FieldType, Data, Order, Offset + Field.Offset);
                else if (Order != MachineEndianness && Field.Size > 1)
                    Array.Reverse(Data, Offset + Field.Offset, Field.Size);
            }
        }

        /// <summary>
        /// Reads a T from the start of TheBytes in the byte order of TheApplication. Bytes past the
        /// structure are ignored and missing ones read as zero; TheBytes is left unchanged.
        /// </summary>
        public static T BytesToStruct<T>(this byte[] TheBytes, RealTimeDataApplication TheApplication = RealTimeDataApplication.Main) where T : struct
        {
            var WorkingBytes = new byte[Marshal.SizeOf(typeof(T))];
            Array.Copy(TheBytes, WorkingBytes, Math.Min(TheBytes.Length, WorkingBytes.Length));

            ConvertEndian(typeof(T), WorkingBytes, GetEndianness(TheApplication));

            var Handle = GCHandle.Alloc(WorkingBytes, GCHandleType.Pinned);

            try
            {
                return (T)Marshal.PtrToStructure(Handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                Handle.Free();
            }
        }

        /// <summary>
        /// Writes TheStructure in the byte order of TheApplication, sized by its marshal size.
        /// </summary>
        public static byte[] StructToBytes<T>(T TheStructure, RealTimeDataApplication TheApplication = RealTimeDataApplication.Main) where T : struct
        {
            var ReturnValue = new byte[Marshal.SizeOf(typeof(T))];
            var Handle = GCHandle.Alloc(ReturnValue, GCHandleType.Pinned);

            try
            {
                Marshal.StructureToPtr(TheStructure, Handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                Handle.Free();
            }

            // Swapping comes after marshaling because it works on the bytes in struct layout
            // order.
            ConvertEndian(typeof(T), ReturnValue, GetEndianness(TheApplication));

            return ReturnValue;
        }

        /// <summary>
        /// Reads consecutive 16-bit values; an odd last byte is ignored.
        /// </summary>
        public static ushort[] ByteArrayToUInt16Array(byte[] TheBytes, Endianness TheEndianness)
        {
            var ReturnValue = new ushort[TheBytes.Length / 2];

            for (int i = 0; i < ReturnValue.Length; i++)
            {
                if (TheEndianness == Endianness.BigEndian)
                    ReturnValue[i] = ByteHelper.ReadUInt16BigEndian(i * 2, TheBytes);
                else
                    ReturnValue[i] = ByteHelper.ReadUInt16LittleEndian(i * 2, TheBytes);
            }

            return ReturnValue;
        }

        public static short[] ByteArrayToInt16Array(byte[] TheBytes, Endianness TheEndianness)
        {
            var Values = ByteArrayToUInt16Array(TheBytes, TheEndianness);
            var ReturnValue = new short[Values.Length];

            for (int i = 0; i < Values.Length; i++)
                ReturnValue[i] = unchecked((short)Values[i]);

            return ReturnValue;
        }
    }
}
