namespace PowerView2.Files.IEC
{
    /// <summary>
    /// Represents an IEC interharmonic value.
    /// </summary>
    public class IECInterharmonicValue
    {
        /// <summary>
        /// The string to display.
        /// </summary>
        public const string Label = "Cisg";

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
        /// Initializes a new <see cref="IECInterharmonicValue"/>.
        /// </summary>
        /// <param name="TheValue">The provided value.</param>
        public IECInterharmonicValue(int TheValue)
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
            IECInterharmonicValue other = obj as IECInterharmonicValue;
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
            // Produces the label followed by the number, for example "Cisg5".
            return Label + Value;
        }
    }
}
