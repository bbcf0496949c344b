/*
 * Reads and writes templates as a binary-serialized PQSDetails object graph. All instances share
 * one static BinaryFormatter, whose binder is given the list of types below. Content comes from a
 * stream, from a file path opened for reading, or from a details object passed in directly. Save
 * writes the current Details to a stream, or to a file that it creates or overwrites.
 */
using Gigasoft.ProEssentials.Enums;
using PowerView2.Configurations;
using PowerView2.Constants;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Elements.PQS.Setup;
using PowerView2.Elements.PQS.Traces;
using PowerView2.Elements.PQS.Type;
using PowerView2.Settings;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace PowerView2.Elements.PQT
{
    public class PQTContent
    {
        public const string Extension = "PQT";

        // Only the types that templates are written with: the details and what their fields hold.
        // An I4Mode is written as its private Reference.
        private static readonly BinaryFormatter Formatter = new BinaryFormatter()
        {
            AssemblyFormat = FormatterAssemblyStyle.Full,
            Binder = new KnownTypesBinder(
                typeof(PQSDetails), typeof(PQSLayoutDetails), typeof(PQSTitleDetails), typeof(PQSSetupDetails), typeof(PQSSetupDetails.PageLocation), typeof(PQSCustomDetails),
                typeof(PQSTrendDetails), typeof(PQSEnergyDetails), typeof(PQSDemandDetails), typeof(PQSWaveformDetails), typeof(PQSInstantaneousDetails), typeof(PQSLimitDetails),
                typeof(PQSEventDetails), typeof(PQSCalculatedEventDetails), typeof(PQSTrendDetails.Extra), typeof(PQSDemandDetails.Extra), typeof(PQSLimitDetails.Extra),
                typeof(PQSTraces), typeof(TrendConfiguration), typeof(LineType), typeof(Color), typeof(PQSSetup), typeof(PQSSetupGroup), typeof(PQSSetupEntry),
                typeof(PQSDataType), typeof(QuantityUUID), typeof(TabType), typeof(QUANTITY), typeof(QUALIFIER), typeof(SECOND_QUALIFIER),
                typeof(I4Mode).GetNestedType("Reference", BindingFlags.NonPublic), typeof(PQSRecordSelection), typeof(PQSSampleSelection), typeof(PQSWaveformHarmonicSelection),
                typeof(PQSTrendHarmonicSelection), typeof(PQSTrendHarmonicSelection.State), typeof(PQSTrendHarmonicSelection.Entry), typeof(PQSTrendHarmonicSelection.ChannelMode),
                typeof(PQSTrendSequenceHarmonicSelection), typeof(PQSEventSelection), typeof(PQSEventSelection.Group), typeof(PQSEventSelection.Entry),
                typeof(PQSCalculatedEventSelection), typeof(PQSCalculatedEventSelection.Group), typeof(PQSCalculatedEventSelection.Entry))
        };

        /// <summary>
        /// Set only by a constructor. Both Save overloads write whatever it holds at that time.
        /// </summary>
        public PQSDetails Details { get; private set; }

        /// <summary>
        /// Deserializes from the stream's current position. The caller keeps ownership of the
        /// stream, and it is not closed here.
        /// </summary>
        public PQTContent(Stream TheStream)
        {
            Load(TheStream);
        }

        public PQTContent(string TheFilePath)
        {
            // FileShare.Read lets other readers open the file during the load but keeps writers
            // out. A missing file makes FileStream throw before Load runs.
            using (FileStream Stream = new FileStream(TheFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Load(Stream);
            }
        }

        public PQTContent(PQSDetails TheDetails)
        {
            Details = TheDetails;
        }

        /// <summary>
        /// Only a SerializationException is replaced, by one with a user-facing message that keeps
        /// the original as its inner exception. A root object that is not a PQSDetails fails the
        /// cast with an InvalidCastException, which passes through unchanged.
        /// </summary>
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

        /// <summary>
        /// Writes at the stream's current position and leaves the stream open for the caller.
        /// </summary>
        public void Save(Stream TheStream)
        {
            Formatter.Serialize(TheStream, Details);
        }

        public void Save(string TheFilePath)
        {
            // FileMode.Create truncates any existing file, and FileShare.None blocks other access
            // until the write finishes.
            using (FileStream TheStream = new FileStream(TheFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                Formatter.Serialize(TheStream, Details);
            }
        }
    }
}
