using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Extensions
{
    /// <summary>
    /// Extends the Enumerable class.
    /// </summary>
    public static class EnumerableExtension
    {
        /// <summary>
        /// Provides distinct members of the given enumerable collection, presenting them in the same order that they were
        /// originally seen during enumeration.
        /// </summary>
        /// <typeparam name="T">The type of members of the collection.</typeparam>
        /// <param name="This">The given collection.</param>
        /// <returns>The distinct members of the given collection presented in the order that they originally appeared in
        /// the collection.</returns>
        public static IEnumerable<T> PreservedDistinct<T>(this IEnumerable<T> This)
        {
            var Set = new HashSet<T>();
            var Items = new List<T>();
            foreach (T Item in This)
            {
                // HashSet.Add returns false for repeats, so only the first occurrence is kept in
                // order.
                if (Set.Add(Item))
                {
                    Items.Add(Item);
                }
            }
            return Items;
        }

        /// <summary>
        /// Indicates whether the specified collection is a subset of the given collection.
        /// </summary>
        /// <typeparam name="T">The type of members of the collections.</typeparam>
        /// <param name="This">The first collection.</param>
        /// <param name="Other">The second collection.</param>
        /// <returns>Whether the specified collection is a subset of the given collection.</returns>
        public static bool IsSubsetOf<T>(this IEnumerable<T> This, IEnumerable<T> Other)
        {
            // True when This has no element missing from Other; an empty This is always a subset.
            return !This.Except(Other).Any();
        }
    }
}
