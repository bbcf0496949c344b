/*
 * Entry point that throws unless it runs as a 64-bit process and makes sure the alternate data
 * directory exists. It parses the command line into the static Arguments property before the main
 * window is created. It then sets up fonts, process priority, visual styles and culture, and runs
 * MainWindow.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using PowerView2.Constants;
using System.IO;

namespace PowerView2
{
    static class Program
    {
        #region Properties

        public static CLArguments Arguments { get; private set; }
        #endregion

        #region Public Methods

        [STAThread]
        static void Main(string[] args)
        {
            CheckArchitecture();
            CreateDirectories();
            Arguments = new CLArguments(args);
            // On Unix, PdfSharp is given an explicit font resolver.
            if (Environment.OSVersion.Platform == PlatformID.Unix) PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PowerView2.Helpers.PdfFontResolver();
            System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.AboveNormal;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The invariant culture makes this thread format and parse numbers with '.' as the
            // decimal separator. Threads created later get English UI resources.
            Application.CurrentCulture = CultureInfo.InvariantCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en");
            Application.Run(new MainWindow());
        }
        #endregion

        #region Private Methods
        static void CheckArchitecture()
        {
            if (!Environment.Is64BitProcess)
                throw new System.NotSupportedException("The software must be run as a 64-bit process.");
        }
        static void CreateDirectories()
        {
            Directory.CreateDirectory(Software.AlternateDataDirectory);
        }

        #endregion
    }
}
