/*
 * Converts settings to and from byte arrays by running PVIISettings' stream reader and writer over
 * an in-memory stream.
 */
using System.IO;
using PowerView2.Framework;

namespace PowerView2.Settings
{
    public static class SettingsHelper
    {
        public static PVIISettings GetSettingsObj(byte[] data)
        {
            PVIISettings settings = null;
            using (MemoryStream ms = new MemoryStream(data))
            {
                settings = PVIISettings.FromStream(ms);
            }
            return settings;
        }

        public static byte[] GetSettingsBytes(PVIISettings settings)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                settings.WriteTo(ms);
                // ToArray copies the whole buffer before the stream is disposed.
                return ms.ToArray();
            }
        }
    }
}
