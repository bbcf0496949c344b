using PowerView2.Elements.PQS.Details;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace PowerView2.Elements.PQT
{
    /// <summary>
    /// Template content: a PQSDetails graph stored with BinaryFormatter.
    /// </summary>
    public class PQTContent
    {
        public const string Extension = "PQT";

        /// <summary>
        /// Full assembly names are written. Loading therefore needs the exact assembly that saved
        /// the template, which explains the compatibility message below.
        /// </summary>
        private static readonly BinaryFormatter Formatter = new BinaryFormatter() { AssemblyFormat = FormatterAssemblyStyle.Full };

        public PQSDetails Details { get; private set; }

        /// <summary>
        /// The stream is read from its current position and left open. The caller owns it.
        /// </summary>
        public PQTContent(Stream TheStream)
        {
            Load(TheStream);
        }

        public PQTContent(string TheFilePath)
        {
            // FileShare.Read lets other readers open the file while it is loading.
            using (FileStream Stream = new FileStream(TheFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Load(Stream);
            }
        }

        public PQTContent(PQSDetails TheDetails)
        {
            Details = TheDetails;
        }

        private void Load(Stream TheStream)
        {
            try
            {
                Details = (PQSDetails)Formatter.Deserialize(TheStream);
            }
            catch (SerializationException TheException)
            {
                throw new SerializationException("The template provided is not compatible with this version of the software.", TheException);
            }
        }

        public void Save(Stream TheStream)
        {
            Formatter.Serialize(TheStream, Details);
        }

        public void Save(string TheFilePath)
        {
            // FileMode.Create overwrites an existing file.
            using (FileStream TheStream = new FileStream(TheFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                Formatter.Serialize(TheStream, Details);
            }
        }
    }
}
