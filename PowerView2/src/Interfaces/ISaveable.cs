using System.Linq;

namespace PowerView2.Interfaces
{
    /// <summary>
    /// Interface to support saving and loading from a specific state.
    /// If an IDeepCopyable class is stored it should return a new instance
    /// of it should not give back a reference.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ISaveable<T>
    {
        /// <summary>
        /// Sets this class to the state specified.
        /// </summary>
        /// <param name="State"></param>
        void LoadState(T State);

        /// <summary>
        /// Saves the current state of this class returning it.
        /// </summary>
        /// <returns>The State to save.</returns>
        T SaveState();
    }
}
