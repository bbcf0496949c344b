// A plain stand-in for the Gigasoft ProEssentials chart controls: the indexed stores that keep what
// the program sets by index (data, labels, colours, annotations) so that it reads the same values back.

using System;
using System.Collections.Generic;

namespace Gigasoft.ProEssentials
{
    /// <summary>The numeric view of a store of data values, for Api calls and for drawing.</summary>
    internal interface IPeValues
    {
        int Length();
        void Clear();
        void SetRange(int start, Array values, int count);
        double ValueAt(int index);
    }

    /// <summary>
    /// Values set by index. The store grows to the highest index set; an index never set reads as the
    /// default value, a negative index throws. Setting -1 at index 0 of an index list empties it.
    /// </summary>
    public class PeArray<T> : IPeValues
    {
        private readonly List<T> m_Items = new List<T>();

        public T this[int index]
        {
            get { return index < m_Items.Count ? m_Items[index] : default(T); }
            set
            {
                if (index == 0 && value is int && (int)(object)value == -1)
                {
                    m_Items.Clear();
                    return;
                }
                while (m_Items.Count <= index)
                {
                    m_Items.Add(default(T));
                }
                m_Items[index] = value;
            }
        }

        /// <summary>The number of values held.</summary>
        public int Length()
        {
            return m_Items.Count;
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        public void CopyFrom(T[] values)
        {
            m_Items.Clear();
            m_Items.AddRange(values);
        }

        /// <summary>Sets count values of an array of any numeric type, from the index start on.</summary>
        void IPeValues.SetRange(int start, Array values, int count)
        {
            count = Math.Min(count, values.Length);
            for (int i = 0; i < count; i++)
            {
                this[start + i] = (T)Convert.ChangeType(values.GetValue(i), typeof(T));
            }
        }

        double IPeValues.ValueAt(int index)
        {
            return Convert.ToDouble(this[index]);
        }
    }

    /// <summary>
    /// Values set by [row, column], kept row after row; the row length is read from the owner at each
    /// access (points per subset, or table columns).
    /// </summary>
    public class PeArray2D<T> : PeArray<T>
    {
        private readonly Func<int> m_RowLength;

        public PeArray2D(Func<int> rowLength)
        {
            m_RowLength = rowLength;
        }

        public T this[int row, int column]
        {
            get { return this[row * m_RowLength() + column]; }
            set { this[row * m_RowLength() + column] = value; }
        }
    }

    /// <summary>Double values by [subset, point].</summary>
    public class TwoDimensionalDoubleArray : PeArray2D<double>
    {
        public TwoDimensionalDoubleArray(Func<int> points) : base(points)
        {
        }
    }
}
