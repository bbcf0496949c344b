/*
 * Supplies the logo bitmap. If the company directory has no Logo* file yet, the embedded default
 * image is first written there as Logo.jpg. The Logo* file with the longest path is then loaded,
 * and a 24-bit RGB copy is returned that outlives the disposed original.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PQProFramework.Constants;
using PQProFramework.Properties;

namespace PQProFramework.Helpers
{
    public static class LogoHelper
    {
        static readonly string LogoDirectory = Library.CompanyDirectory;
        static readonly string LogoPrefix = "Logo";
        static readonly string DefaultLogoFilePath = Path.ChangeExtension(Path.Combine(LogoDirectory, LogoPrefix), "jpg");
        static readonly Bitmap DefaultLogo = Resources.logo;

        static string[] GetLogoFilePaths()
        {
            return Directory.GetFiles(LogoDirectory, LogoPrefix + "*");
        }

        static void SaveDefaultLogo()
        {
            // The default is written only when no Logo* file exists, so a logo the user put in the
            // directory is never overwritten.
            if (GetLogoFilePaths().Length == 0)
            {
                DefaultLogo.Save(DefaultLogoFilePath);
            }
        }

        public static Bitmap GetLogo()
        {
            Bitmap Return = null;
            SaveDefaultLogo();
            string[] AllLogoFilePaths = GetLogoFilePaths();
            if (AllLogoFilePaths.Length > 0)
            {
                // Of "Logo.jpg" and "LogoCustom.png", the longer "LogoCustom.png" wins. On equal
                // lengths the sort is stable, so the first path in GetFiles order is kept.
                string LongestLogoFileName = AllLogoFilePaths.OrderByDescending(Value => Value.Length).First();
                using (Bitmap LogoBitmap = new Bitmap(LongestLogoFileName))
                {
                    Return = LogoBitmap.Clone(new Rectangle(Point.Empty, LogoBitmap.Size), PixelFormat.Format24bppRgb);
                }
            }
            // This is still null if no Logo* file is found after the save attempt.
            return Return;
        }
    }
}
