using System.IO;

namespace PowerView2.Files
{
    public static class ExtensionHelper
    {
        /// <summary>
        /// Returns the file extension of the given path in all caps and without leading dots.
        /// </summary>
        /// <param name="TheFilePath">A
        /// <see cref="string"/>.</param>
        /// <returns>A
        /// <see cref="string"/>.</returns>
        public static string GetExtension(this string TheFilePath)
        {
            // For example "log.csv" gives "CSV".
            return Path.GetExtension(TheFilePath).TrimStart('.').ToUpper();
        }
    }
}
