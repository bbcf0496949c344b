using System;

using PQProFramework.Generators;

namespace PowerView2.Files.FileHelpers.Aggregator
{
    /// <summary>
    /// Identifies by record number and number in record a portion of a file.
    /// </summary>
    public class AggregationPortion
    {
        private readonly int _RecordNumber;
        private readonly int _PortionNumber;

        /// <summary>
        /// The record number.
        /// </summary>
        public int RecordNumber
        {
            get
            {
                return _RecordNumber;
            }
        }

        /// <summary>
        /// The number in record.
        /// </summary>
        public int PortionNumber
        {
            get
            {
                return _PortionNumber;
            }
        }

        /// <summary>
        /// Constructs a portion.
        /// </summary>
        /// <param name="TheRecordNumber">The desired record number.</param>
        /// <param name="ThePortionNumber">The desired number in record.</param>
        public AggregationPortion(int TheRecordNumber, int ThePortionNumber)
        {
            _RecordNumber = TheRecordNumber;
            _PortionNumber = ThePortionNumber;
        }

        /// <summary>
        /// Indicates whether or not this instance is equal to the given object.
        /// </summary>
        /// <param name="obj">The given object.</param>
        /// <returns>Whether or not they are equal.</returns>
        public override bool Equals(object obj)
        {
            AggregationPortion Other = obj as AggregationPortion;
            bool Same = false;
            if (Other != null)
            {
                // Two portions are equal when both record and portion numbers match, letting
                // HashSet lookups work by value.
                Same = RecordNumber == Other.RecordNumber && PortionNumber == Other.PortionNumber;
            }
            return Same;
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return HashCodeGenerator.Generate(RecordNumber, PortionNumber);
        }

        /// <summary>
        /// Indicates whether or not the given portions are the same.
        /// </summary>
        /// <param name="L">The given left-hand portion.</param>
        /// <param name="R">The given right-hand portion.</param>
        /// <returns>Whether or not they are the same.</returns>
        public static bool operator ==(AggregationPortion L, AggregationPortion R)
        {
            // Going through object.Equals handles nulls: two nulls are equal and a null never
            // equals a portion.
            return object.Equals((object)L, R);
        }

        /// <summary>
        /// Indicates whether or not the given portions are different.
        /// </summary>
        /// <param name="L">The given left-hand portion.</param>
        /// <param name="R">The given right-hand portion.</param>
        /// <returns>Whether or not they are different.</returns>
        public static bool operator !=(AggregationPortion L, AggregationPortion R)
        {
            return !(L == R);
        }
    }
}
