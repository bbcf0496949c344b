using System.Collections.Generic;

namespace PowerView2.Files.FileHelpers.Processor
{
    /// <summary>
    /// Tracks values.
    /// </summary>
    public class ValueTracker
    {
        /// <summary>
        /// Gets the values.
        /// </summary>
        public List<float> Values { get; private set; }

        /// <summary>
        /// Constructs a value tracker.
        /// </summary>
        public ValueTracker()
        {
            // The list starts empty and is never replaced, so callers add to it directly.
            Values = new List<float>();
        }
    }
}
