using PowerView2.Storages;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace PowerView2.Settings
{
    [Serializable]
    public class PVIISettings
    {
        private static readonly BinaryFormatter Formatter = new BinaryFormatter();

        /// <summary>
        /// This marker is serialized with the object. IsValid compares it with the value set when
        /// valid is true, so objects built with valid false, or read back with another value,
        /// report invalid.
        /// </summary>
        private uint MAGIC_NUMBER;

        public Dictionary<FileBase.MinMaxQuantity, FileBase.MinMax> m_AxisMinMaxes { get; set; }

        public List<String> SourceFilePaths { get; set; }
        
        public FileSettings FileSettings { get; set; }
        
        public List<TabSettings> TabSettings { get; set; }

        public TrendYDataStorage TrendStorage { get; set; }

        public PVIISettings(Boolean valid = true)
        {
            if (valid)
            {
                MAGIC_NUMBER = 0xdeadbeef;
            }
            else
            {
                MAGIC_NUMBER = 0;
            }            
        }

        public Boolean IsValid()
        {
            return MAGIC_NUMBER == 0xdeadbeef;
        }

        public void WriteTo(Stream TheStream)
        {
            Formatter.Serialize(TheStream, this);
        }

        public static PVIISettings FromStream(Stream TheStream)
        {
            // Throws if the stream does not hold a serialized PVIISettings.
            return (PVIISettings)Formatter.Deserialize(TheStream);
        }
    }
}
