using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Files.FileHelpers.Aggregator
{
    /// <summary>
    /// Identifies contiguous portions of contiguous files.
    /// </summary>
    public class AggregationRegion
    {
        #region Properties

        /// <summary>
        /// The collection of portions, sequenced chronologically.
        /// </summary>
        public List<AggregationPortion> Portions { get; private set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Constructs a region.
        /// </summary>
        public AggregationRegion()
        {
            Portions = new List<AggregationPortion>();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Indicates whether this instance covers the specified other instance's coverage.
        /// </summary>
        /// <param name="TheOther">The specified other instance.</param>
        /// <returns>Whether this instance covers the specified other instance's coverage.</returns>
        public bool Contains(AggregationRegion TheOther)
        {
            // Containment is by value of the portions; an empty other region is always contained.
            HashSet<AggregationPortion> Set = new HashSet<AggregationPortion>(Portions);
            return TheOther.Portions.All((OtherPortion) => Set.Contains(OtherPortion));
        }

        #endregion
    }
}
