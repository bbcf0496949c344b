/*
 * Holds application-wide values fixed at type initialization: the name, the library's company and
 * website, the assembly version, ISO-8859-1 text encoding, data directories and default file
 * dialog settings.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PQProFramework.Constants;

namespace PowerView2.Constants
{
    public static class Software
    {
        public static readonly Assembly Assembly = Assembly.GetExecutingAssembly();
        public static readonly String Name = "PVII";
        public static readonly String Company = Library.Company;
        public static readonly String Website = Library.Website;
        /// <summary>
        /// Static initializers run in textual order, so this relies on Assembly being declared
        /// above.
        /// </summary>
        public static readonly Version Version = Assembly.GetName().Version;
        public static readonly Encoding Encoding = Encoding.GetEncoding("ISO-8859-1");
        public static readonly String DataDirectory = Application.UserAppDataPath;
        /// <summary>
        /// Combines the library's company directory with Name, which is already set because it is
        /// declared earlier.
        /// </summary>
        public static readonly String AlternateDataDirectory = Path.Combine(Library.CompanyDirectory, Name);
        public static readonly String DefaultInitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly String DefaultInitialOpenFileName = String.Empty;
        public static readonly String DefaultInitialSaveFileName = "Untitled";
        /// <summary>
        /// File dialog filter indices count from 1, so 1 selects the first filter.
        /// </summary>
        public static readonly Int32 DefaultInitialFilterIndex = 1;
    }
}
