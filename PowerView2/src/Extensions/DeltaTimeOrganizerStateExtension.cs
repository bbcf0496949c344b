using PowerView2.States.Organizers;

namespace PowerView2.Extensions
{
    /// <summary>
    /// Extends the DeltaTimeOrganizerState class.
    /// </summary>
    public static class DeltaTimeOrganizerStateExtension
    {
        /// <summary>
        /// Indicates whether or not the given organizer state is 1) null or 2) has a null or empty reference collection as
        /// its delta time collection.
        /// </summary>
        /// <param name="source">The given organizer state.</param>
        /// <returns>Whether or not the given organizer state is null or has a null or empty delta time collection.</returns>
        public static bool IsNullOrEmpty(this DeltaTimeOrganizerState source)
        {
            return (source == null || source.DeltaTimes.IsNullOrEmpty());
        }
    }
}
