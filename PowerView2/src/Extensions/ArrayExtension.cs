using System;

namespace PowerView2.Extensions
{
    /// <summary>
    /// Extends the Array class.
    /// </summary>
    public static class ArrayExtension
    {
        /// <summary>
        /// Creates an array containing a given length populated with given value in each of its indices.
        /// </summary>
        /// <typeparam name="T">The type of elements in the created array.</typeparam>
        /// <param name="Length">The desired length of the created array.</param>
        /// <param name="Value">The desired value with which to populate the elements in the created array.</param>
        /// <returns>The created array.</returns>
        public static T[] Create<T>(int Length, T Value)
        {
            T[] Array = new T[Length];
            Array.Fill(Value);
            return Array;
        }

        /// <summary>
        /// Indicates whether or not the given array is null or length zero.
        /// </summary>
        /// <typeparam name="T">The type of elements in the given array.</typeparam>
        /// <param name="This">The given array.</param>
        /// <returns>Whether or not it is null or length zero.</returns>
        public static bool IsNullOrEmpty<T>(this T[] This)
        {
            return This == null || This.Length == 0;
        }

        /// <summary>
        /// Fills the given array with the given value in every single of it's indices.
        /// </summary>
        /// <typeparam name="T">The type of elements in the given array.</typeparam>
        /// <param name="This">The given array.</param>
        /// <param name="Value">The given value.</param>
        public static void Fill<T>(this T[] This, T Value)
        {
            for (int Count = 0; Count < This.Length; Count++)
            {
                This[Count] = Value;
            }
        }

        /// <summary>
        /// Stretches the given array out by the given multiple.
        /// </summary>
        /// <typeparam name="T">The type of elements in the given array.</typeparam>
        /// <param name="This">The given array.</param>
        /// <returns>The stretched array.</returns>
        public static T[] Stretch<T>(this T[] This, int Multiple)
        {
            T[] StretchedArray = new T[This.Length * Multiple];
            for (int Count = 0; Count < StretchedArray.Length; Count++)
            {
                // Each element repeats Multiple times in a row; [a, b] stretched by 2 becomes [a,
                // a, b, b].
                StretchedArray[Count] = This[Count / Multiple];
            }
            return StretchedArray;
        }

        /// <summary>
        /// Decimates the given array by the given multiple and offset.
        /// </summary>
        /// <typeparam name="T">The type of elements in the given array.</typeparam>
        /// <param name="This">The given array.</param>
        /// <param name="Multiple">The multiple by which to decimate the given array.</param>
        /// <param name="Offset">The offset by which to decimate the given array.</param>
        public static T[] Decimate<T>(this T[] This, int Multiple, int Offset)
        {
            // The length must divide evenly by Multiple; length 6 with multiple 2 and offset 1
            // takes indices 1, 3 and 5.
            if (This.Length % Multiple != 0)
            {
                throw new ArgumentOutOfRangeException("Multiple must be a multiple of the size.");
            }
            if (0 > Offset || Offset >= Multiple)
            {
                throw new ArgumentOutOfRangeException("Offset must be within the range [0, Multiple).");
            }
            T[] DecimatedArray = new T[This.Length / Multiple];
            for (int Count = 0; Count < DecimatedArray.Length; Count++)
            {
                DecimatedArray[Count] = This[Count * Multiple + Offset];
            }
            return DecimatedArray;
        }
    }
}
