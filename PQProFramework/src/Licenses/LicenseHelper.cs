/*
 * Builds and parses a license plain text in which each device name is preceded by the separator,
 * optionally followed by a logo bitmap written as hex lines, and finds a license file on disk.
 * CreateLicensePlainText writes the format, GetLicensedInstrumentsFromPlaintext reads it back, and
 * GetLogoFromInstrumentText decodes the logo segment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PQProFramework;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace PQProFramework.Licenses
{
    public static class LicenseHelper
    {
        private static readonly string SEPARATOR = "XYZ";

        public static string CreateLicensePlainText(List<String> deviceNames, Bitmap logo, Action<int> onProgress = null)
        {
            StringWriter writer = new StringWriter();
            foreach (String deviceName in deviceNames)
            {
                // Names are written with Write, not WriteLine, so name segments carry no newline,
                // e.g. PQ1 and BT2 give XYZPQ1XYZBT2.
                writer.Write(SEPARATOR + deviceName);
            }
            if (logo != null)
            {
                writer.WriteLine(SEPARATOR + logo.Width.ToString("X8"));
                writer.WriteLine(logo.Height.ToString("X8"));
                // Pixels go out column by column (x outer, y inner), each as 8 hex digits of its
                // ARGB value, and the reader must use the same order; onProgress gets each
                // finished column index, 0 to Width-1.
                for (int i = 0; i < logo.Width; i++)
                {
                    for (int j = 0; j < logo.Height; j++)
                    {
                        var pixel = logo.GetPixel(i,j);
                        var code = pixel.ToArgb().ToString("X8");
                        writer.WriteLine(code);
                    }
                    if (onProgress != null)
                    {
                        onProgress(i);
                    }
                }
            }
            String ret = writer.GetStringBuilder().ToString();
            writer.Close();
            return ret;
        }

        //Searches the directory for license files and retrieves one with the longest name
        public static String GetLicenseFilePath(string directory)
        {
            String longestName = "";

            // The argument's parent directory is searched, so C:\App\App.exe searches C:\App; the
            // longest full path among the License*.bin matches wins, ties keep the first one
            // found, and no match returns an empty string.
            foreach (String file in System.IO.Directory.GetFiles(Path.GetDirectoryName(directory), "License*.bin"))
            {
                if (file.Length > longestName.Length)
                {
                    longestName = file;
                }
            }

            return longestName;
        }
        
        //Gets the licensed instruments, populates the Logo
        public static List<String> GetLicensedInstrumentsFromPlaintext(String plaintext, ref Bitmap logo)
        {
            List<String> results = new List<string>();
            while(plaintext.StartsWith(SEPARATOR))
            {
                plaintext = plaintext.Substring(SEPARATOR.Length);
                if (plaintext.Contains(SEPARATOR))
                {
                    results.Add(plaintext.Substring(0, plaintext.IndexOf(SEPARATOR)));
                    plaintext = plaintext.Substring(plaintext.IndexOf(SEPARATOR));
                }
                else
                {
                    results.Add(plaintext);
                }
            }
            // Only the logo segment contains line breaks; if it is present it is decoded into logo
            // and dropped from the list, otherwise logo keeps the caller's value.
            if (results.Last().Contains("\n"))
            {
                logo = GetLogoFromInstrumentText(results.Last());
                results.Remove(results.Last());
            }
            return results;
        }

        private static Bitmap GetLogoFromInstrumentText(String text)
        {
            StringReader sr = new StringReader(text);
            Bitmap logo = new Bitmap(Convert.ToInt32(sr.ReadLine(), 16), Convert.ToInt32(sr.ReadLine(), 16));
            for (int x = 0; x < logo.Width; x++)
            {
                for (int y = 0; y < logo.Height; y++)
                {
                    // Opaque pixels print as hex above int.MaxValue, e.g. FFFF0000, which
                    // Convert.ToInt32 in base 16 reads back as -65536, the same value ToArgb gave.
                    logo.SetPixel(x, y, Color.FromArgb(Convert.ToInt32(sr.ReadLine(), 16)));
                }
            }
            sr.Close();
            return logo;
        }
    }
}
