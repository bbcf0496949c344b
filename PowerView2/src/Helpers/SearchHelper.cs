using System;

namespace PowerView2.Helpers
{
    /// <summary>
    /// Helper class providing methods to help with search.
    /// </summary>
    public static class SearchHelper
    {
        #region METHODS

        #region Public Methods

        /// <summary>
        /// Searches for what the index is of the closest date time to the given date time.
        /// </summary>
        /// <param name="TheTimes">A SORTED array of times to search.</param>
        /// <param name="TheTime">The time to compare.</param>
        /// <returns>The index.</returns>
        public static int SearchForNearest(this DateTime[] TheTimes, DateTime TheTime)
        {
            // Requires ascending order; a negative result is the complement of the insertion
            // point.
            int IndexFound = Array.BinarySearch(TheTimes, TheTime);

            if (IndexFound < 0)
            {
                // These are the neighbours on either side of the insertion point; either may fall
                // outside the array.
                int Minimum = ~IndexFound - 1;
                int Maximum = ~IndexFound;
                DateTime MinimumTime, MaximumTime;
                TimeSpan MinimumTimeDistance, MaximumTimeDistance;

                // An empty array yields 0, which is not a valid index.
                if (Minimum < 0)
                {
                    IndexFound = Maximum;
                }
                else if (Maximum >= TheTimes.Length)
                {
                    IndexFound = Minimum;
                }
                else
                {
                    MinimumTime = TheTimes[Minimum];
                    MaximumTime = TheTimes[Maximum];
                    MinimumTimeDistance = (MinimumTime - TheTime).Duration();
                    MaximumTimeDistance = (MaximumTime - TheTime).Duration();
                    IndexFound = Minimum;

                    // On a tie the earlier index wins.
                    if (MinimumTimeDistance > MaximumTimeDistance)
                    {
                        IndexFound = Maximum;
                    }
                }
            }

            return IndexFound;
        }

        /// <summary>
        /// Searches for what the index is of the given date time or the closest date time greater than the given date time.
        /// </summary>
        /// <param name="TheTimes">A SORTED array of times to search.</param>
        /// <param name="TheTime">The time to compare.</param>
        /// <returns>The index.</returns>
        public static int SearchForCeiling(this DateTime[] TheTimes, DateTime TheTime)
        {
            int IndexFound = Array.BinarySearch(TheTimes, TheTime);
            
            if (IndexFound < 0)
            {
                int Minimum = ~IndexFound - 1;
                int Maximum = ~IndexFound;

                // If no later time exists, the last index is returned instead (or -1 when the
                // array is empty), so the result can be below TheTime.
                IndexFound = Minimum;

                if (Maximum < TheTimes.Length)
                {
                    IndexFound = Maximum;
                }
            }

            return IndexFound;
        }

        #endregion

        #endregion
    }
}
