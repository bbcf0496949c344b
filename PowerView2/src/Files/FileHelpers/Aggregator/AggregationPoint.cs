using System;

namespace PowerView2.Files.FileHelpers.Aggregator
{
    /// <summary>
    /// Represents a single aggregated value set over a region of a file.
    /// </summary>
    public class AggregationPoint
    {
        #region Inherent Properties

        /// <summary>
        /// The region covered by this point.
        /// </summary>
        public AggregationRegion Region { get; private set; }

        /// <summary>
        /// The time of this point.
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// The minimum value.
        /// </summary>
        public float MinimumValue { get; private set; }

        /// <summary>
        /// The average value.
        /// </summary>
        public float AverageValue { get; private set; }

        /// <summary>
        /// The maximum value.
        /// </summary>
        public float MaximumValue { get; private set; }

        /// <summary>
        /// The angle of the minimum value.
        /// </summary>
        public float MinimumValueAngle { get; private set; }

        /// <summary>
        /// The angle of the average value.
        /// </summary>
        public float AverageValueAngle { get; private set; }

        /// <summary>
        /// The angle of the maximum value.
        /// </summary>
        public float MaximumValueAngle { get; private set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Constructs a point.
        /// </summary>
        /// <param name="TheRegion">The region covered by the point.</param>
        /// <param name="TheTime">The time of the point.</param>
        /// <param name="TheMinimumValue">The minimum value.</param>
        /// <param name="TheAverageValue">The average value.</param>
        /// <param name="TheMaximumValue">The maximum value.</param>
        /// <param name="TheMinimumValueAngle">The angle of the minimum value.</param>
        /// <param name="TheAverageValueAngle">The angle of the average value.</param>
        /// <param name="TheMaximumValueAngle">The angle of the maximum value.</param>
        public AggregationPoint(AggregationRegion TheRegion, DateTime TheTime, float TheMinimumValue, float TheAverageValue, float TheMaximumValue, float TheMinimumValueAngle, float TheAverageValueAngle, float TheMaximumValueAngle)
        {
            Region = TheRegion;
            Time = TheTime;
            MinimumValue = TheMinimumValue;
            AverageValue = TheAverageValue;
            MaximumValue = TheMaximumValue;
            MinimumValueAngle = TheMinimumValueAngle;
            AverageValueAngle = TheAverageValueAngle;
            MaximumValueAngle = TheMaximumValueAngle;
        }

        #endregion
    }
}
