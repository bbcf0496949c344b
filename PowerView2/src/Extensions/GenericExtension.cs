using System;

namespace PowerView2.Extensions
{
    /// <summary>
    /// Provides non-null-safe extension methods to objects.
    /// </summary>
    public static class GenericExtension
    {
        /// <summary>
        /// Executes the delegate with itself as the argument if the instance is not null and returns the non-null result. If
        /// the instance is null, returns null.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <typeparam name="TResult">The type of the result of the delegate.</typeparam>
        /// <param name="This">The object to extend.</param>
        /// <param name="Execute">The function to execute should the object not be null.</param>
        /// <returns>The result of the function or null should the object be null.</returns>
        public static TResult WhenNotNull<T, TResult>(this T This, Func<T, TResult> Execute) where T : class
        {
            // For value-type results a null instance yields the default value, such as zero, not
            // null.
            if (This == null)
                return default(TResult);
            else
                return Execute.Invoke(This);
        }

        /// <summary>
        /// Executes the delegate with itself as the argument if the instance is not null.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <param name="This">The object to extend.</param>
        /// <param name="Execute">The action to execute should the object not be null.</param>
        public static void WhenNotNull<T>(this T This, Action<T> Execute) where T : class
        {
            // The action is skipped without error when the instance is null.
            if (This != null)
            {
                Execute.Invoke(This);
            }
        }
    }
}
