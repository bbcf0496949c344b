using System;
using System.Collections.Generic;
using System.Linq;

using PowerView2.Elements.CSV.Region;

namespace PowerView2.Elements.CSV.Region
{
    /// <summary>
    /// Builds a region row by row; rows may differ in length.
    /// </summary>
    public class CSVRegionMaker
    {
        // Variables
        private List<List<string>> Rows = new List<List<string>>();

        // Constructors
        public CSVRegionMaker()
        {

        }

        // Methods
        private void AddEmptyRow()
        {
            // Add a new row
            Rows.Add(new List<string>());
        }

        // Methods
        public void AddRow()
        {
            // Add an empty row
            AddEmptyRow();
        }
        public void AddRow(params string[] TheItems)
        {
            // Add a new row
            AddEmptyRow();

            // Add each item
            foreach (string Item in TheItems)
            {
                // Add to the last row
                Rows.Last().Add(Item);
            }
        }
        /// <summary>
        /// Converts each item with Convert.ToString, so null becomes an empty string instead of a
        /// null cell.
        /// </summary>
        public void AddRow(params object[] TheItems)
        {
            // Convert to strings
            AddRow(Array.ConvertAll(TheItems, Convert.ToString));
        }
        /// <summary>
        /// The width is the longest row; shorter rows leave null cells that SetRegion skips.
        /// </summary>
        public CSVRegion GetRegion()
        {
            // Get the amount of columns
            int TheColumns = 0;
            int TheRows = 0;
            foreach (List<string> Row in Rows)
            {
                // Check for columns
                if (Row.Count > TheColumns)
                    TheColumns = Row.Count;
            }

            // Get the amount of rows
            TheRows = Rows.Count;

            // Create the region
            CSVRegion TheRegion = new CSVRegion(TheColumns, TheRows);

            // Fill the region
            for (int Y = 0; Y < TheRows; Y++)
            {
                for (int X = 0; X < TheColumns; X++)
                {
                    if (X < Rows[Y].Count)
                        TheRegion[X, Y] = Rows[Y][X];
                }
            }

            // Return the region
            return TheRegion;
        }
    }
}
