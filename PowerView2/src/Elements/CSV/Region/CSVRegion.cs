/*
 * A rectangular grid of strings indexed by column, then row. Cells holds one array per column, and
 * all of them have the row length. YLength reads the first column and is 0 when there are no
 * columns. Cells never set stay null.
 */
using System;

namespace PowerView2.Elements.CSV.Region
{
    public class CSVRegion
    {
        // Properties
        private string[][] Cells;
        public int XLength
        {
            get
            {
                return Cells.Length;
            }
        }
        public int YLength
        {
            get
            {
                if (XLength <= 0)
                    return 0;
                return Cells[0].Length;
            }
        }
        /// <summary>
        /// The first index is the column and the second is the row; values outside the grid throw
        /// IndexOutOfRangeException.
        /// </summary>
        public string this[int TheX, int TheY]
        {
            get
            {
                return Cells[TheX][TheY];
            }
            set
            {
                Cells[TheX][TheY] = value;
            }
        }

        // Constructors
        public CSVRegion()
            : this(0, 0)
        {
            
        }
        public CSVRegion(int TheXLength, int TheYLength)
        {
            // Initialize the properties
            Cells = new string[TheXLength][];
            for (int Index = 0; Index < TheXLength; Index++)
                Cells[Index] = new string[TheYLength];
        }
    }
}
