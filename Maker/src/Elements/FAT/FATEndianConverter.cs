/*
 * Converts between raw little-endian FAT bytes and marshaled structs. ConvertBytesToStructure
 * copies the input, byte-swaps each field in place when the machine is big-endian, then marshals
 * the bytes from a pinned buffer into the struct. ConvertStructureToBytes runs the same steps in
 * reverse order. Field positions and sizes are found by reflection once per type and kept in
 * TypeCache, and nested struct fields are walked recursively at their offset. On a little-endian
 * machine both directions come down to a plain marshal copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Maker.Constants;

namespace Maker.Elements.FAT
{
    internal static class FATEndianConverter
    {
        internal class SummarizedType
        {
            public List<SummarizedField> Fields
            {
                get
                {
                    return _Fields;
                }
            }

            private List<SummarizedField> _Fields = new List<SummarizedField>();

            public SummarizedType(List<SummarizedField> TheFields)
            {
                _Fields = TheFields;
            }
        }

        internal class SummarizedField
        {
            private FieldKind _Kind = FieldKind.None;
            private int _Offset = 0;
            private int _Size = 0;
            private Type _FieldType = default(Type);

            public FieldKind Kind
            {
                get
                {
                    return _Kind;
                }
            }

            public int Offset
            {
                get
                {
                    return _Offset;
                }
            }

            public int Size
            {
                get
                {
                    return _Size;
                }
            }

            public Type FieldType
            {
                get
                {
                    return _FieldType;
                }
            }

            public SummarizedField(FieldKind TheKind, int TheOffset, int TheSize, Type TheFieldType)
            {
                _Kind = TheKind;
                _Offset = TheOffset;
                _Size = TheSize;
                _FieldType = TheFieldType;
            }
        }

        public enum Endian
        {
            None = 0,
            Big = 1,
            Little = 2
        }

        /// <summary>
        /// Compared with FATEndian on every conversion. When both are Little, ConvertEndian returns
        /// at once and TypeCache stays empty.
        /// </summary>
        public static readonly Endian MachineEndian = BitConverter.IsLittleEndian ? Endian.Little : Endian.Big;
        public static readonly Endian FATEndian = Endian.Little;

        /// <summary>
        /// Filled lazily inside ConvertEndian, with one entry per struct type (nested field types
        /// included), and never cleared.
        /// </summary>
        private static Dictionary<Type, SummarizedType> TypeCache = new Dictionary<Type, SummarizedType>();

        public enum FieldKind
        {
            None = 0,
            Primitive = 1,
            Enumeration = 2,
            Complex = 3
        }

        /// <summary>
        /// Reverses each primitive or enum field of Type in place within Data, starting at Offset.
        /// For example, a ushort field at offset 11 has bytes 11 and 12 swapped, while a one-byte
        /// field is reversed over a length of one and stays the same.
        /// </summary>
        private static void ConvertEndian(Type Type, byte[] Data, Endian SourceEndian, Endian DestinationEndian, int Offset = 0)
        {
            if (SourceEndian != DestinationEndian)
            {
                SummarizedType TheType = default(SummarizedType);

                if (TypeCache.ContainsKey(Type))
                {
                    TheType = TypeCache[Type];
                }

                else
                {
                    var Fields = new List<SummarizedField>();

                    foreach (var Context in Type.GetFields())
                    {
                        if (!Context.IsStatic)
                        {
                            var TheName = Context.Name;
                            var TheFieldType = Context.FieldType;
                            // Any field that is neither primitive nor enum, such as a nested
                            // struct, is treated as Complex and gets size 0; the recursive call
                            // below handles its own fields.
                            var TheKind = FieldKind.Complex;

                            if (TheFieldType.IsPrimitive)
                                TheKind = FieldKind.Primitive;

                            else if (TheFieldType.IsEnum)
                                TheKind = FieldKind.Enumeration;

                            // Marshal.OffsetOf gives the field's position in the marshaled layout,
                            // which for these explicit-layout structs is the FieldOffset value.
                            var TheOffset = Marshal.OffsetOf(Type, TheName).ToInt32();
                            var TheSize = 0;
                            
                            if (TheKind == FieldKind.Primitive)
                                TheSize = Marshal.SizeOf(TheFieldType);

                            if (TheKind == FieldKind.Enumeration)
                                TheSize = Marshal.SizeOf(Enum.GetUnderlyingType(TheFieldType));

                            Fields.Add(new SummarizedField(TheKind, TheOffset, TheSize, TheFieldType));
                        }
                    }

                    TheType = new SummarizedType(Fields);
                    TypeCache.Add(Type, TheType);
                }

                foreach (var Context in TheType.Fields)
                {
                    // Nested structs are converted at Offset plus their own offset. For example,
                    // FAT32BPB.Common sits at 0, so the ushort at offset 11 inside it is swapped
                    // at absolute bytes 11 and 12.
                    if (Context.Kind != FieldKind.Complex)
                        Array.Reverse(Data, Offset + Context.Offset, Context.Size);

                    else
                        ConvertEndian(Context.FieldType, Data, SourceEndian, DestinationEndian, Offset + Context.Offset);
                }
            }
        }

        /// <summary>
        /// Treats Data as a run of equal Size-byte values and reverses each one; for 8 bytes with
        /// Size 4, bytes 0–3 and 4–7 are reversed separately. A length that is not a multiple of
        /// Size throws before anything changes, even when no swap would be needed.
        /// </summary>
        private static void ConvertEndian(byte[] Data, int Size, Endian SourceEndian, Endian DestinationEndian)
        {
            if (Data.Length % Size != 0)
                throw new ArgumentException("Data length must be a multiple of the specified size."); 

            if (SourceEndian != DestinationEndian)
                for (int Index = 0; Index < Data.Length; Index += Size)
                    Array.Reverse(Data, Index, Size);
        }

        public static T ConvertBytesToStructure<T>(byte[] Bytes) where T : struct
        {
            // Cloning leaves the caller's array unchanged, since the byte swap below works in
            // place.
            var WorkingBytes = (byte[])Bytes.Clone();
            T ReturnValue = default(T);

            ConvertEndian(typeof(T), WorkingBytes, FATEndian, MachineEndian, 0);

            // Pinning keeps the garbage collector from moving the array while PtrToStructure reads
            // from its address. The finally block releases the pin even when marshaling throws.
            var Handle = GCHandle.Alloc(WorkingBytes, GCHandleType.Pinned);

            try
            {
                ReturnValue = (T)Marshal.PtrToStructure(Handle.AddrOfPinnedObject(), typeof(T));
            }

            finally
            {
                Handle.Free();
            }

            return ReturnValue;
        }

        public static byte[] ConvertStructureToBytes<T>(T Structure) where T : struct
        {
            // The buffer takes the marshaled size of T, for example 512 bytes for FAT32BPB.
            var ReturnValue = new byte[Marshal.SizeOf(Structure)];
            var Handle = GCHandle.Alloc(ReturnValue, GCHandleType.Pinned);

            try
            {
                Marshal.StructureToPtr(Structure, Handle.AddrOfPinnedObject(), false);
            }

            finally
            {
                Handle.Free();
            }

            // Swapping after marshaling puts the returned bytes in FAT byte order whatever the
            // machine order is.
            ConvertEndian(typeof(T), ReturnValue, MachineEndian, FATEndian, 0);

            return ReturnValue;
        }
    }
}
