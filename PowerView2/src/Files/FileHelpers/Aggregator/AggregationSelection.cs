using System;
using System.Collections.Generic;
using System.Linq;


using PowerView2.Constants;

namespace PowerView2.Files.FileHelpers.Aggregator
{
    /// <summary>
    /// Represents the complete set of aggregation points for a selection in time.
    /// </summary>
    public class AggregationSelection
    {
        #region Inherent Properties

        /// <summary>
        /// The original aggregation period of the points contained in this instance.
        /// </summary>
        public AggregationPeriod Period { get; private set; }

        /// <summary>
        /// The aggregation points.
        /// </summary>
        public List<AggregationPoint> Points { get; private set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Constructs a selection.
        /// </summary>
        /// <param name="ThePeriod">The aggregation period of the aggregation selection to be built.</param>
        public AggregationSelection(AggregationPeriod ThePeriod)
        {
            Period = ThePeriod;
            Points = new List<AggregationPoint>();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Aligns this instance with the specified other to an outcome of the period of the specified other.
        /// </summary>
        /// <param name="TheOther">The specified other.</param>
        /// <returns>The aligned selection.</returns>
        public AggregationSelection AlignTo(AggregationSelection TheOther)
        {
            int Self_Index = 0;

            // Check whether alignment to the specified other makes sense:
            if (Period.Length < TheOther.Period.Length)
            {
                throw new ArgumentException("Specified other must be of higher resolution.");
            }

            // Create the new selection:
            AggregationSelection NewSelection = new AggregationSelection(TheOther.Period);

            // Walk the other selection and, for each of its points, take the values of the point in self whose region
            //  contains the other point's region, advancing in self when the other point's region is no longer contained.
            AggregationPoint CurrentSelfPoint;
            AggregationPoint CurrentOtherPoint;
            AggregationPoint NewCurrentPoint;

            for (int Other_Index = 0; Other_Index < TheOther.Points.Count; Other_Index++)
            {
                CurrentOtherPoint = TheOther.Points[Other_Index];

                // Self must have at least one point, or this indexing throws.
                CurrentSelfPoint = Points[Self_Index];
                // Self advances at most one point per other point, so each finer point must lie in
                // the current or next coarse region.
                if (!CurrentSelfPoint.Region.Contains(CurrentOtherPoint.Region))
                {
                    Self_Index++;
                }

                CurrentSelfPoint = Points[Self_Index];
                // Each finer point keeps its own region and time but takes the coarse point's
                // values and angles.
                NewCurrentPoint = new AggregationPoint(CurrentOtherPoint.Region, CurrentOtherPoint.Time, CurrentSelfPoint.MinimumValue, CurrentSelfPoint.AverageValue, CurrentSelfPoint.MaximumValue, CurrentSelfPoint.MinimumValueAngle, CurrentSelfPoint.AverageValueAngle, CurrentSelfPoint.MaximumValueAngle);

                NewSelection.Points.Add(NewCurrentPoint);
            }

            // Return the new selection:
            return NewSelection;
        }

        #endregion
    }
}
