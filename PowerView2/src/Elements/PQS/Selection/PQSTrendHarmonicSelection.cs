/*
 * Records the settings of a harmonic trend display for a voltage state and a current state so the
 * display can be rebuilt. Each State keeps its channel entries, mode, harmonic number and flags,
 * and stores type, resolution and period only as their underlying qualifier, cycle count and time
 * span, looking the objects up again on every read. ToTrend turns a State's first four entries and
 * its MinMax flag into a TrendConfiguration.
 */
using System;
using System.Drawing;
using Gigasoft.ProEssentials.Enums;
using PowerView2.Constants;
using PowerView2.Configurations;
using PowerView2.Styles;

namespace PowerView2.Elements.PQS.Selection
{
    [Serializable]
    public class PQSTrendHarmonicSelection
    {
        /// <summary>
        /// The way a <see cref="State"/> can have its channels displayed.
        /// </summary>
        public enum ChannelMode { None, One, All }

        public State VState { get; private set; }

        public State IState { get; private set; }

        public PQSTrendHarmonicSelection(State TheVState, State TheIState)
        {
            VState = TheVState;
            IState = TheIState;
        }

        /// <summary>
        /// Entry of a <see cref="State"/>.
        /// </summary>
        [Serializable]
        public class Entry
        {
            public bool Selected { get; private set; }
            public double Value { get; private set; }
            public Color Colour { get; private set; }
            public LineType LineStyle { get; private set; }

            public Entry(bool IsSelected, double TheValue, Color TheColour, LineType TheLineStyle)
            {
                Selected = IsSelected;
                Value = TheValue;
                Colour = TheColour;
                LineStyle = TheLineStyle;
            }
        }

        /// <summary>
        /// Status of the UI Control for the Trend view being displayed. Used in case the user wants to
        /// recreate what he had to display again, and we need to create the UI Control over again.
        /// </summary>
        [Serializable]
        public class State
        {
            /// <summary>
            /// These raw values are the serialized form of Type, Resolution and Period; the getters
            /// rebuild the matching objects from them.
            /// </summary>
            private SECOND_QUALIFIER Qualifier;
            private int Cycles;
            private TimeSpan Length;

            public Entry[] Entries { get; private set; }
            public ChannelMode Mode { get; private set; }
            public int Number { get; private set; }
            public bool Interharmonics { get; private set; }
            public bool MinMax { get; private set; }
            /// <summary>
            /// Unlike Resolution and Period, Type has a public setter, so a State's harmonic type
            /// can be changed after construction.
            /// </summary>
            public HarmonicType Type
            {
                get
                {
                    // Each read does a fresh lookup from the stored qualifier, so the result is
                    // whatever FindType returns for it.
                    return HarmonicType.FindType(Qualifier);
                }
                set
                {
                    Qualifier = value.Qualifier;
                }
            }
            public HarmonicResolution Resolution
            {
                get
                {
                    return HarmonicResolution.FindResolution(Cycles);
                }
                private set
                {
                    Cycles = value.Cycles;
                }
            }
            public AggregationPeriod Period
            {
                get
                {
                    return AggregationPeriod.FindPeriod(Length);
                }
                private set
                {
                    Length = value.Length;
                }
            }
            public State(Entry[] TheEntries, ChannelMode TheMode, int TheNumber, bool WantInterharmonics, bool WantMinMax, HarmonicType TheType, HarmonicResolution TheResolution, AggregationPeriod ThePeriod)
            {
                Entries = TheEntries;
                Mode = TheMode;
                Number = TheNumber;
                Interharmonics = WantInterharmonics;
                MinMax = WantMinMax;
                // Assigning through the properties keeps only the qualifier, cycle count and
                // length of the given objects.
                Type = TheType;
                Resolution = TheResolution;
                Period = ThePeriod;
            }

            /// <summary>
            /// Needs at least four entries, indexed 0 to 3 as channels one to four; fewer throws
            /// IndexOutOfRangeException and any extra entries are ignored. MinMax feeds both dashed
            /// pairs, while the last pair is always true with a thick solid line.
            /// </summary>
            public TrendConfiguration ToTrend()
            {
                Entry ch1 = Entries[0];
                Entry ch2 = Entries[1];
                Entry ch3 = Entries[2];
                Entry ch4 = Entries[3];

                TrendConfiguration TheConfiguration = new TrendConfiguration(
                    ch1.Selected, ch1.Colour, ch1.LineStyle,
                    ch2.Selected, ch2.Colour, ch2.LineStyle,
                    ch3.Selected, ch3.Colour, ch3.LineStyle,
                    ch4.Selected, ch4.Colour, ch4.LineStyle,
                    this.MinMax, PlotLineStyle.Dash.Value,
                    this.MinMax, PlotLineStyle.Dash.Value,
                    true, PlotLineStyle.SolidThick.Value
                );
                return TheConfiguration;
            }
        }
    }
}
