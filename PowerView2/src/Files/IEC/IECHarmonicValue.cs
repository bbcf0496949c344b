namespace PowerView2.Files.IEC
{
    /// <summary>
    /// Represents an IEC harmonic value.
    /// </summary>
    public class IECHarmonicValue
    {
        /// <summary>
        /// The label for displaying.
        /// </summary>
        public const string Label = "Gsg";

        /// <summary>
        /// Equality and hash depend only on this value, so two instances with the same number count
        /// as equal keys.
        /// </summary>
        private readonly int _Value;
        /// <summary>
        /// Gets the value.
        /// </summary>
        public int Value { get { return _Value; } }

        /// <summary>
        /// Initializes a new <see cref="IECHarmonicValue"/>.
        /// </summary>
        /// <param name="TheValue">The value.</param>
        public IECHarmonicValue(int TheValue)
        {
            this._Value = TheValue;
        }

        /// <summary>
        /// Determines whether the provided object is the same as this object.
        /// </summary>
        /// <param name="obj">The provided object.</param>
        /// <returns>true if the provided object is the same as this object; otherwise false.</returns>
        public override bool Equals(object obj)
        {
            IECHarmonicValue other = obj as IECHarmonicValue;
            bool isEqual = false;
            if (other != null)
            {
                isEqual = Value == other.Value;
            }

            return isEqual;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <returns>The value.</returns>
        public override string ToString()
        {
            // Produces the label followed by the number, for example "Gsg5".
            return Label + Value;
        }
    }
}
