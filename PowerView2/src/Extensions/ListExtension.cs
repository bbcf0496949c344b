/*
 * Adds an emptiness check to List that also accepts null, since an extension method can be called
 * on a null reference.
 */
using PowerView2.Exceptions;
using System.Collections.Generic;

namespace PowerView2.Extensions
{
    public static class ListExtension
    {
        public static bool IsNullOrEmpty<T>(this List<T> This)
        {
            return This == null || This.Count == 0;
        }
    }
}
