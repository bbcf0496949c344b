namespace PowerView2.Interfaces
{
    /// <summary>
    /// Interface which allows a class to be updated whenever a new
    /// language is about to be used.
    /// </summary>
    public interface ITranslatable
    {
        /// <summary>
        /// Called when a new language is used.
        /// </summary>
        void Translate();
    }
}
