/*
 * Keeps a list of int color values in a small binary file under the per-user application data
 * folder. GetCustomColors reads back what WriteCustomColors wrote, as consecutive 4-byte integers.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PowerView2.Helpers
{
    /// <summary>
    /// Easily get and write the Custom Color to PVII.
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// The path is built once, the first time the class is used.
        /// </summary>
        static readonly string PVIICLRFilePath = 
            Path.Combine(Application.UserAppDataPath, "PVIICLR.bin");
        
        public static int[] GetCustomColors()
        {
            List<int> tTheCustomColors = new List<int>();

            BinaryReader tBinaryReader = null;
            try
            {
                tBinaryReader = new BinaryReader(new FileStream(PVIICLRFilePath, FileMode.Open));
                // Reads 4 bytes per value until the end of the stream. If the file is missing, or
                // its length is not a multiple of four, a read throws and the catch returns an
                // empty array.
                while (tBinaryReader.BaseStream.Position < tBinaryReader.BaseStream.Length)
                {
                    tTheCustomColors.Add(tBinaryReader.ReadInt32());
                }
                tBinaryReader.Close();
            }
            catch
            {
                tTheCustomColors = new List<int>(0);
                tBinaryReader?.Close();
            }

            return tTheCustomColors.ToArray();
        }

        public static void WriteCustomColors(int[] cust)
        {
            BinaryWriter tBinaryWriter = new BinaryWriter(new FileStream(PVIICLRFilePath, FileMode.OpenOrCreate));

            // Writes each value as 4 bytes in order from the start of the file, so three colors
            // write 12 bytes.
            foreach (int tCust in cust)
                tBinaryWriter.Write(tCust);

            tBinaryWriter.Close();
        }
    }
}
