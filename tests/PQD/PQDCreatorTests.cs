/*
 * Writes a small PQDIF file through PQDCreator and reads its raw bytes back to check what was
 * stored. The file holds a container, a data source, two channel definitions with one series each,
 * monitor settings and one observation. The static Read walks the file record by record, following
 * each record's next-record offset until it is zero. Inside each record it descends into nested
 * collections and appends channel names and series values to the caller's lists in file order.
 * PQDGeneratorTests reuses the same Read to check the exporter's output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PQD_Library.Elements.PQD;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQD_Library.Elements.PQD.Record.Specific;
using Xunit;

namespace Tests.PQD
{
    public class PQDCreatorTests
    {
        /// <summary>
        /// Every record must start with this tag. The other two tags are matched against collection
        /// entries to pick out channel names and series values.
        /// </summary>
        static readonly Guid Signature = new Guid("4a111440-e49f-11cf-9900-505144494600");
        static readonly Guid ChannelName = new Guid("b48d8590-f5f5-11cf-9d89-0080c72e70a3");
        static readonly Guid SeriesValues = new Guid("3d786f99-f76e-11cf-9d89-0080c72e70a3");

        [Fact]
        public void WritesRecordsChannelsAndValuesOfOneObservation()
        {
            // The program starts from its output folder, where PQDIFNet.dll lies.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // A random folder for each run keeps repeated or parallel runs from sharing TEST.pqd.
            // The folder is deleted recursively at the end.
            string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Folder);
            string FilePath = Path.Combine(Folder, "TEST.pqd");
            DateTime Time = new DateTime(2020, 1, 2, 3, 4, 5);

            using (PQDCreator Creator = new PQDCreator(FilePath))
            {
                PQDContainer Container = Creator.AddContainer(Time, 1, 5, 1, 5);
                PQDDataSource Source = Creator.AddDataSource(Container, PQDCreator.Tags.ID_DS_TYPE_MEASURE, PQDCreator.Tags.ID_VENDOR_NONE, Guid.NewGuid(), "SN1", "1.0", "PQPRO", "", "", "");
                PQDChannelDefinition[] Channels = { Source.AddChannelDefinition("CH1 Voltage RMS", 1, 1, PQDCreator.Tags.ID_QT_VALUELOG), Source.AddChannelDefinition("CH1 Current RMS", 1, 2, PQDCreator.Tags.ID_QT_VALUELOG) };
                foreach (PQDChannelDefinition Channel in Channels)
                {
                    // Each channel gets exactly one series definition, so each channel instance
                    // below holds exactly one series of values.
                    Source.AddSeriesDefinition(Channel, 6, PQDCreator.Tags.ID_SERIES_VALUE_TYPE_AVG, PQDCreator.Tags.ID_QC_RMS, 1);
                }
                PQDMonitorSettings Settings = Creator.AddMonitorSettings(Source);
                // The observation starts with no channels; the two channel instances are added
                // afterwards, each with its own series.
                PQDObservation Observation = Creator.AddObservation(Settings, "RMS Data", Time, Time, 2, Time, new PQDChannelDefinition[0]);
                Observation.AddSeriesInstance(Observation.AddChannelInstance(Channels[0]), new[] { 230.5, 231.0, 229.75 });
                Observation.AddSeriesInstance(Observation.AddChannelInstance(Channels[1]), new[] { 1.5, -2.0 });
            }

            // Reading happens only after the using block has disposed the creator. Names and
            // Values fill in file order, so index 0 is the voltage channel and index 1 the current
            // channel.
            var Names = new List<string>();
            var Values = new List<double[]>();
            List<Guid> Records = Read(FilePath, Names, Values);

            // One type tag per record, in the order the records follow one another through the
            // next-record links.
            Assert.Equal(new[] { "89738606-f1c3-11cf-9d89-0080c72e70a3", "89738619-f1c3-11cf-9d89-0080c72e70a3", "b48d858c-f5f5-11cf-9d89-0080c72e70a3", "8973861a-f1c3-11cf-9d89-0080c72e70a3" }, Records.Select(R => R.ToString()));
            Assert.Equal(new[] { "CH1 Voltage RMS", "CH1 Current RMS" }, Names);
            Assert.Equal(new[] { 230.5, 231.0, 229.75 }, Values[0]);
            Assert.Equal(new[] { 1.5, -2.0 }, Values[1]);
            Directory.Delete(Folder, true);
        }

        // Reads a PQDIF file's record types, keeping channel names and series values.
        internal static List<Guid> Read(string FilePath, List<string> Names, List<double[]> Values)
        {
            // Record layout as walked here: a 16-byte signature, then a 16-byte type tag. A 32-bit
            // next-record offset at byte 40 is counted from the file start, and the record's top
            // collection sits at byte 64.
            byte[] File = System.IO.File.ReadAllBytes(FilePath);
            var Records = new List<Guid>();
            for (int Offset = 0; ; )
            {
                Assert.Equal(Signature, new Guid(File.Skip(Offset).Take(16).ToArray()));
                Records.Add(new Guid(File.Skip(Offset + 16).Take(16).ToArray()));
                // The body begins at Offset + 64. That is both where the collection sits and the
                // base that its links are counted from.
                Read(File, Offset + 64, Offset + 64, Names, Values);
                // A next offset of 0 marks the last record.
                Offset = BitConverter.ToInt32(File, Offset + 40);
                if (Offset == 0)
                {
                    return Records;
                }
            }
        }

        // Walks a collection at Position (links are from Body), keeping channel names and series values.
        static void Read(byte[] File, int Body, int Position, List<string> Names, List<double[]> Values)
        {
            // A collection is a 32-bit count followed by 28-byte entries. Each entry holds a
            // 16-byte tag, a type byte at +16 and a link at +20 relative to the record body. For
            // example, entry 2 starts at Position + 4 + 56 = Position + 60.
            int Count = BitConverter.ToInt32(File, Position);
            for (int i = 0; i < Count; i++)
            {
                int Entry = Position + 4 + 28 * i;
                Guid Tag = new Guid(File.Skip(Entry).Take(16).ToArray());
                int Link = Body + BitConverter.ToInt32(File, Entry + 20);
                // Type byte 1 marks a nested collection. It is walked with the same Body, so its
                // links stay relative to the record start.
                if (File[Entry + 16] == 1)
                {
                    Read(File, Body, Link, Names, Values);
                }
                else if (Tag == ChannelName)
                {
                    // The stored length counts one byte more than the text, so one is taken off:
                    // for "CH1 Voltage RMS" the length is 16 and 15 characters are read.
                    Names.Add(Encoding.ASCII.GetString(File, Link + 4, BitConverter.ToInt32(File, Link) - 1));
                }
                else if (Tag == SeriesValues)
                {
                    // A 32-bit count followed by that many 8-byte doubles. The voltage series
                    // reads count 3, then doubles at Link + 4, + 12 and + 20.
                    Values.Add(Enumerable.Range(0, BitConverter.ToInt32(File, Link)).Select(k => BitConverter.ToDouble(File, Link + 4 + 8 * k)).ToArray());
                }
            }
        }
    }
}
