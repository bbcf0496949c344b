using System;
using System.Collections.Specialized;
using System.Linq;

using PQProFramework.Generators;

namespace PowerView2.Files.FileHelpers.Processor
{
    /// <summary>
    /// Tracks waveforms that have been fetched.
    /// </summary>
    public class WaveformCache
    {
        #region Nested Types

        /// <summary>
        /// Keys a waveforms cache entry.
        /// </summary>
        public struct Key
        {
            /// <summary>
            /// Gets the record number to which a cache entry applies.
            /// </summary>
            public int RecordNumber { get; private set; }

            /// <summary>
            /// Constructs a key.
            /// </summary>
            /// <param name="TheRecordNumber">The record number to which a cache entry applies.</param>
            public Key(int TheRecordNumber)
                : this()
            {
                RecordNumber = TheRecordNumber;
            }

            /// <summary>
            /// Gets the hash code for this instance.
            /// </summary>
            /// <returns>The hash code.</returns>
            public override int GetHashCode()
            {
                // The hash depends only on the record number, matching the default struct equality
                // on that single field.
                return HashCodeGenerator.Generate(RecordNumber);
            }
        }

        /// <summary>
        /// Holds the values of a waveforms cache entry.
        /// </summary>
        public class Value
        {
            /// <summary>
            /// Gets the voltage waveforms.
            /// </summary>
            public float[][] VoltageWaveforms { get; private set; }

            /// <summary>
            /// Gets the current waveforms.
            /// </summary>
            public float[][] CurrentWaveforms { get; private set; }

            /// <summary>
            /// Constructs a value.
            /// </summary>
            /// <param name="TheVoltageWaveforms">The voltage waveforms.</param>
            /// <param name="TheCurrentWaveforms">The current waveforms.</param>
            public Value(float[][] TheVoltageWaveforms, float[][] TheCurrentWaveforms)
            {
                VoltageWaveforms = TheVoltageWaveforms;
                CurrentWaveforms = TheCurrentWaveforms;
            }
        }

        #endregion
        /// <summary>
        /// Provides a waveforms cache entry for the specified key.
        /// </summary>
        /// <param name="TheKey">The key with which to identify the entry.</param>
        /// <returns>The desired entry.</returns>
        public Value this[Key TheKey]
        {
            get
            {
                // Retrieve entry:
                Value ValueInCache = null;
                // A missing key yields null rather than throwing, so callers treat null as a cache
                // miss.
                if (Entries.Contains(TheKey))
                {
                    ValueInCache = (Value)Entries[TheKey];
                }
                return ValueInCache;
            }
            // Storing an existing key replaces its value in place, keeping its position in the
            // eviction order.
            set
            {
                // Store entry:
                Entries[TheKey] = value;

                // Reconcile size limit:
                while (Entries.Count > Limit)
                {
                    // Entries are dropped from the front, which holds the earliest inserted keys;
                    // with a limit of 3 adding a fourth key removes the first.
                    Entries.RemoveAt(0);
                }
            }
        }

        #region Member Variables

        /// <summary>
        /// OrderedDictionary keeps insertion order, which the eviction in the setter relies on.
        /// </summary>
        private OrderedDictionary Entries = new OrderedDictionary();
        private int Limit;

        #endregion
        #region Constructors

        /// <summary>
        /// Constructs entries for a waveforms cache.
        /// </summary>
        /// <param name="TheLimit">The limit on the amount of entries.</param>
        public WaveformCache(int TheLimit)
        {
            // A limit of zero or below makes every store be evicted at once.
            Limit = TheLimit;
        }

        #endregion
    }
}
