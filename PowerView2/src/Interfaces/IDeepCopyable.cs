using System.Linq;

namespace PowerView2.Interfaces
{
    /// <summary>
    /// Interface for implementing a method to deep copy an object.
    /// Used by implementing objects to return a deep copy of themselves.
    /// </summary>
    public interface IDeepCopyable<T>
    {
        /// <summary>
        /// Return a deep copied Listing from a shallow copy.
        /// </summary>
        T DeepCopy();
    }
}
