using System.IO;

namespace PQProFramework.Helpers
{
    public static class FileHelper
    {
        /// <summary>
        /// True when the file exists but cannot be opened for exclusive read/write, because another
        /// process holds it. A file that does not exist is not locked.
        /// </summary>
        public static bool IsFileLocked(string TheFilePath)
        {
            if (!File.Exists(TheFilePath))
            {
                return false;
            }
            try
            {
                using (new FileStream(TheFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
