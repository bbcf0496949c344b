/*
 * Performs a recursive binary search over an inclusive index range of an ascending collection,
 * reading elements through a caller-supplied accessor. It returns an exact match when one is
 * found, and otherwise the index whose value is closest to the target.
 */
using System;

namespace PowerView2.Framework
{
    public static class BinarySearch
    {
        public static int SearchReturnClosestMatch<C, T>(C collection, int min, int max, T target, Func<C, int, T> retrieveElemFunc) where T : IComparable<T>
        {
            // The range is inclusive. When recursion passes max below min (for example min 5, max
            // 4), integer division gives mid == min.
            int mid = min + (max - min)/2;
            T midVal = retrieveElemFunc(collection, mid);
            int result = target.CompareTo(midVal);

            if(result == 0)
                return mid;

            // Once the range has shrunk to one index without an exact hit, the search stops
            // narrowing and compares that index with its two neighbours. For example, searching
            // [10,20,30] for 24 ends at index 2 (diff 6), then picks index 1 (diff 4).
            if (max - min > 0)
            {
                if (result < 0)
                    return SearchReturnClosestMatch(collection, min, mid - 1, target, retrieveElemFunc);
                else
                    return SearchReturnClosestMatch(collection, mid + 1, max, target, retrieveElemFunc);
            }

            double closestDiff = Difference(target, midVal);
            int closestIndex = mid;
            // Neighbours outside the collection make the accessor throw. The empty catch simply
            // skips them, and it also hides any other exception raised while reading or comparing.
            try
            {
                double lowerDiff = Difference(target, retrieveElemFunc(collection, mid - 1));
                // The comparison is strict, so on a tie the index found first is kept.
                if (lowerDiff < closestDiff)
                {
                    closestDiff = lowerDiff;
                    closestIndex = mid - 1;
                }
            }
            catch {}

            try
            {
                // This is compared against the possibly updated closestDiff, so the upper
                // neighbour wins only if it is strictly closer than both mid and mid - 1.
                double upperDiff = Difference(target, retrieveElemFunc(collection, mid + 1));
                if (upperDiff < closestDiff)
                {
                    closestIndex = mid + 1;
                }
            }
            catch {}

            return closestIndex;
        }

        /// <summary>
        /// Only double, int and DateTime are supported. Numeric values are converted through their text
        /// form, and any other type throws.
        /// </summary>
        private static double Difference<T>(T item1, T item2)
        {
            // Non-generic overloads are preferred, so these calls resolve to the double overload
            // and, below, to the DateTime overload.
            if (typeof(T) == typeof(double) || typeof(T) == typeof(int))
            {
                double value1;
                Double.TryParse(item1.ToString(), out value1);
                double value2;
                Double.TryParse(item2.ToString(), out value2);
                return Difference(value1, value2);
            }
            else if (typeof(T) == typeof(DateTime))
            {
                DateTime date1 = (DateTime)(object)item1;
                DateTime date2 = (DateTime)(object)item2;
                return Difference(date1, date2);
            }

            // This also fires from the unguarded first Difference call, so unsupported element
            // types fail whenever there is no exact match.
            throw new Exception("Invalid generic type for SearchReturnClosestMatch");
        }

        private static double Difference(double item1, double item2)
        {
            return Math.Abs(item1 - item2);
        }

        private static double Difference(int item1, int item2)
        {
            return Math.Abs(item1 - item2);
        }

        private static double Difference(DateTime item1, DateTime item2)
        {
            // The difference is measured in seconds, so closeness between dates ignores sub-second
            // precision only as far as TotalSeconds does.
            return Math.Abs((item1 - item2).TotalSeconds);
        }
    }
}
