using System;
using System.Globalization;

namespace PowerView2
{
    /// <summary>
    /// The program's command line: <c>[-trend_range "&lt;range&gt;"] "&lt;file path&gt;"</c>, as
    /// ProgramHelper.Launch writes it.
    /// </summary>
    public class CLArguments
    {
        #region NESTED

        /// <summary>
        /// A named time range that an extra trend tab is zoomed to. Its text form is
        /// "&lt;minimum&gt;;&lt;maximum&gt;;&lt;name&gt;", the times in round-trip format.
        /// </summary>
        public class Range
        {
            private const char Separator = ';';

            public string Name { get; private set; }
            public DateTime Minimum { get; private set; }
            public DateTime Maximum { get; private set; }

            public Range(string TheName, DateTime TheMinimum, DateTime TheMaximum)
            {
                Name = TheName;
                Minimum = TheMinimum;
                Maximum = TheMaximum;
            }

            public override string ToString()
            {
                return Minimum.ToString("o", CultureInfo.InvariantCulture) + Separator + Maximum.ToString("o", CultureInfo.InvariantCulture) + Separator + Name;
            }

            /// <summary>
            /// Reads the text form that ToString writes; the name may itself hold the separator.
            /// </summary>
            public static Range Parse(string TheText)
            {
                string[] Parts = TheText.Split(new[] { Separator }, 3);
                if (Parts.Length != 3)
                {
                    throw new FormatException(string.Format("'{0}' is not a trend range.", TheText));
                }
                return new Range(Parts[2],
                    DateTime.Parse(Parts[0], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                    DateTime.Parse(Parts[1], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
            }
        }

        #endregion

        #region CONSTANTS

        public const string TrendRangeSwitch = "-trend_range";

        #endregion

        #region PROPERTIES

        /// <summary>
        /// The file to open once the main window shows; null when none is given.
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// The range of the extra trend tab; null when none is given.
        /// </summary>
        public Range TrendRange { get; private set; }

        #endregion

        #region CONSTRUCTORS

        public CLArguments(string[] TheArguments)
        {
            for (int i = 0; i < TheArguments.Length; i++)
            {
                if (TheArguments[i] == TrendRangeSwitch && i + 1 < TheArguments.Length)
                {
                    TrendRange = Range.Parse(TheArguments[++i]);
                }
                else
                {
                    FilePath = TheArguments[i];
                }
            }
        }

        #endregion
    }
}
