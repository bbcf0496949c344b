/*
 * String helpers that measure text and that split, replace within and shorten strings.
 */
using PowerView2.Exceptions;
using System;
using System.Drawing;

namespace PowerView2.Extensions
{
    public static class StringExtension
    {
        public static SizeF Measure(this string source, Font font)
        {
            SizeF finalSize;

            // MeasureString needs a Graphics, so a small throwaway bitmap supplies one; the size
            // follows that bitmap's default resolution, not any particular screen or printer.
            using (Bitmap bitmap = new Bitmap(100, 100))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    finalSize = graphics.MeasureString(source, font);
                }
            }

            return finalSize;
        }

        public static string[] Split(this string source, string separator, StringSplitOptions options = StringSplitOptions.None)
        {
            return source.Split(new string[] { separator }, options);
        }

        /// <summary>
        /// Only the exact Environment.NewLine sequence splits, and empty lines are kept as empty
        /// strings.
        /// </summary>
        public static string[] SplitIntoLines(this string source)
        {
            return source.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
        }

        public static string ReplaceFirst(this string source, string oldValue, string newValue)
        {
            // IndexOf with a string argument uses the current culture. Example: "a-b-c" with "-"
            // replaced by "+" gives "a+b-c", and when there is no match the source comes back
            // unchanged.
            int IndexOfOldValue = source.IndexOf(oldValue);
            string IntermediateString = source;

            if (IndexOfOldValue >= 0)
            {
                IntermediateString = source.Substring(0, IndexOfOldValue) + newValue + source.Substring(IndexOfOldValue + oldValue.Length);
            }

            return IntermediateString;
        }

        public static string Truncate(this string source, int length)
        {
            string IntermediateString = source;

            // A string no longer than length comes back as it is.
            if (IntermediateString.Length > length)
            {
                IntermediateString = IntermediateString.Substring(0, length);
            }

            return IntermediateString;
        }
    }
}
