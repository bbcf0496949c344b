using System.Collections.Generic;
using System.Linq;

namespace PQProFramework.Extensions
{
    public static class EnumerableExtension
    {
        /// <summary>
        /// Obtain the list of elements of first which does not contain in second.
        /// </summary>
        /// <typeparam name="T">The type of the element.</typeparam>
        /// <param name="first">The collection contains more that second or equal.</param>
        /// <param name="second">The collection contains less that first or equal.</param>
        /// <param name="comparer">The method to determine if elements of first and second are equal.</param>
        /// <returns>If first has the same number of elements as second, the result is empty. If first contains more than second, then results would contain element in first which does not contain in second.</returns>
        /// <remarks>The iteration of the first collection is suitable for operation "Contains". If the first collection is SortedList or other Dictionary collections, the operation might be very slow using "Contains" method</remarks>
        public static IEnumerable<T> Eliminate<T>(this IEnumerable<T> first, IEnumerable<T> second, IEqualityComparer<T> comparer)
        {
            // Each element of first is tested against second using the given comparer; elements
            // equal to nothing in second are kept, in first's order along with duplicates.
            var dicSecond = new HashSet<T>(second);
            var ret = new List<T>();
            foreach (var i in first)
            {
                if (!second.Contains(i, comparer))
                    ret.Add(i);
            }
            // The result is built eagerly, so later changes to first or second do not affect it.
            return ret;
        }
    }
}
