namespace PowerView2.Elements.Pair
{
    /// <summary>
    /// A minimum and a maximum of one kind, such as the first and last index of a range of
    /// records or the bounds of a graph axis.
    /// </summary>
    public struct MinMaxPair<T>
    {
        public T Min { get; private set; }
        public T Max { get; private set; }

        public MinMaxPair(T TheMin, T TheMax)
        {
            this = new MinMaxPair<T>();

            Min = TheMin;
            Max = TheMax;
        }
    }
}
