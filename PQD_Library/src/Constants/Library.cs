using System;
using System.IO;
using System.Reflection;

namespace PQD_Library.Constants
{
    static class Library
    {
        /// <summary>
        /// Resolves against the application base directory; LoadFile requires an absolute path.
        /// </summary>
        public static readonly string PQDIFNetPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PQDIFNet.dll"));
        public static readonly Assembly PQDIFNet = Assembly.LoadFile(PQDIFNetPath);

        // Get Types from Dll
        public static readonly Type CPQDIFNet = PQDIFNet.GetType("PQDIFNet.CPQDIFNet");
        /// <summary>
        /// GetType returns null, not an exception, if the name is absent.
        /// </summary>
        public static readonly Type CPQDIFTimeStamp = PQDIFNet.GetType("PQDIFNet.CPQDIFTimeStamp");
    }
}
