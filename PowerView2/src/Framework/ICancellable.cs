namespace PowerView2.Framework
{
    /// <summary>
    /// Interface Definition for implementing Cancellable Operations.
    /// </summary>
    public interface ICancellable
    {
        /// <summary>
        /// Cancels the operation.
        /// </summary>
        void Cancel();
    }
}
