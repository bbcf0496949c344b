/*
 * A TextBox that edits a set of integers as a comma-separated list of single numbers and inclusive
 * ranges, such as "1-3,5". The Value getter expands the text into a sorted array without
 * duplicates, clamping each number to Minimum..Maximum. The setter compresses an array back into
 * that text. OnEnter keeps the parsed set, and OnValidating restores it when the text fails to
 * parse; otherwise it rewrites the text in compressed form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using PowerView2.Elements.Pair;

namespace PowerView2.Controls.TextBoxes
{
    public class Int32sTextBox : TextBox
    {
        #region Fields
        private int[] Backup;
        private IContainer components;
        #endregion

        #region Properties
        #region Value
        public int[] Value
        {
            get
            {
                var ValueString = Text;
                var Entries = ValueString.Split(',');
                string[] Parts;
                int Left;
                int Right;
                var Numbers = new List<int>();

                foreach (string Entry in Entries)
                {
                    // Every '-' separates a range, so text with a leading minus sign has an empty
                    // first part, which ToNumber rejects with FormatException.
                    Parts = Entry.Split('-');

                    // Entries with two or more dashes, such as "1-2-3", are rejected here.
                    if (Parts.Length == 0 || Parts.Length > 2)
                    {
                        throw (new FormatException("There are too few or too many numbers in range."));
                    }

                    if (Parts.Length == 1)
                    {
                        Left = ToNumber(Parts[0]);
                        Left = LimitNumber(Left);
                        Numbers.Add(Left);
                    }

                    if (Parts.Length == 2)
                    {
                        Left = ToNumber(Parts[0]);
                        // Both ends are clamped before the order check. With Maximum 10, the entry
                        // "3-20" yields 3 through 10, and "12-15" yields just 10.
                        Left = LimitNumber(Left);
                        Right = ToNumber(Parts[1]);
                        Right = LimitNumber(Right);

                        if (Left > Right)
                        {
                            throw (new FormatException("The left number must be smaller or equal to the right number."));
                        }

                        // The count is Right - Left + 1 because both ends are inclusive: "2-4"
                        // adds 2, 3 and 4.
                        Numbers.AddRange(Enumerable.Range(Left, Right - Left + 1));
                    }
                }

                // Overlapping entries such as "1-3,2" produce repeats, which are removed here
                // before sorting.
                Numbers = Numbers.Distinct().ToList();
                Numbers.Sort();

                return (Numbers.ToArray());
            }
            set
            {
                // Works on a sorted, duplicate-free copy, so the caller's array is not reordered.
                var Numbers = (int[])value.Clone();
                Numbers = Numbers.Distinct().ToArray();
                Array.Sort(Numbers);
                int Number;
                int Number_Next;
                int Begin = 0;
                int End = 0;
                MinMaxPair<int> Pair;
                var Section = new List<MinMaxPair<int>>();
                var Builder = new StringBuilder();

                if (Numbers.Length == 0)
                {
                    throw (new ArgumentException("The specified numbers array must be non-empty."));
                }

                if (Numbers.Length == 1)
                {
                    Pair = new MinMaxPair<int>(Numbers[0], Numbers[0]);
                    Section.Add(Pair);
                }
                else
                {
                    // Walks adjacent pairs, closing a section wherever the gap exceeds 1, and
                    // closing the last section when the pair reaches the final element. For
                    // {1,2,3,5}, the gap from 3 to 5 closes 1-3 and starts a section at 5, and the
                    // final pair closes 5-5.
                    for (int i = 0; i < Numbers.Length; i++)
                    {
                        if ((i + 1) <= (Numbers.Length - 1))
                        {
                            Number = Numbers[i];
                            Number_Next = Numbers[i + 1];

                            if (i == 0)
                            {
                                Begin = Number;
                            }

                            if ((Number_Next - Number) > 1)
                            {
                                End = Number;
                                Pair = new MinMaxPair<int>(Begin, End);
                                Section.Add(Pair);
                                Begin = Number_Next;
                            }

                            if ((i + 1) == (Numbers.Length - 1))
                            {
                                End = Number_Next;
                                Pair = new MinMaxPair<int>(Begin, End);
                                Section.Add(Pair);
                            }
                        }
                    }
                }

                for (int i = 0; i < Section.Count; i++)
                {
                    Pair = Section[i];
                    Begin = Pair.Min;
                    End = Pair.Max;

                    // Single-number sections print as one number, so {1,2,3,5} becomes "1-3,5".
                    if (Begin == End)
                    {
                        Builder.Append(Begin);
                    }
                    else
                    {
                        Builder.Append(Begin + "-" + End);
                    }

                    if (i < (Section.Count - 1))
                    {
                        Builder.Append(",");
                    }
                }

                Text = Builder.ToString();
            }
        }
        #endregion

        #region Minimum
        public int Minimum
        {
            get;
            set;
        }
        #endregion

        #region Maximum
        public int Maximum
        {
            get;
            set;
        }
        #endregion
        #endregion

        #region Constructors
        public Int32sTextBox()
            : base()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region Methods
        private void Initialize()
        {
            // Minimum is set before Value, so the initial text is "0".
            Minimum = 0;
            Maximum = int.MaxValue;

            Value = new[] { Minimum };
        }

        private int ToNumber(string TheNumberAsText)
        {
            var TheResult = Convert.ToInt32(TheNumberAsText);

            return (TheResult);
        }

        /// <summary>
        /// Clamps into Minimum..Maximum rather than rejecting, so an out-of-range number moves to
        /// the nearest bound.
        /// </summary>
        private int LimitNumber(int TheNumber)
        {
            var TheResult = TheNumber;

            if (TheResult < Minimum)
            {
                TheResult = Minimum;
            }

            if (TheResult > Maximum)
            {
                TheResult = Maximum;
            }

            return (TheResult);
        }
        #endregion

        #region Actions
        #region Validation
        protected override void OnEnter(EventArgs e)
        {
            Backup = Value;

            base.OnEnter(e);
        }

        /// <summary>
        /// Reading Value and assigning it back rewrites accepted text in compressed form; for
        /// example, "5,1-3,2" becomes "1-3,5". Text that fails to parse is replaced by the set kept
        /// in OnEnter.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            var Candidate = (int[])null;

            try
            {
                Candidate = Value;
            }
            catch
            {
                Candidate = Backup;
            }
            finally
            {
                Value = Candidate;
            }

            base.OnValidating(e);
        }
        #endregion

        #region Containers
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
        #endregion
    }
}
