/*
 * Builds a PQD file through a CPQDIFNet object: the constructor starts a new file and sets its
 * path, the Add methods create records and wrap each returned index in a record object, and
 * Dispose or Close writes and closes the file. Every Add except AddContainer takes the previous
 * record and places the new one right after it. All Add calls must come before disposal, which
 * clears Net.
 */
using PQD_Library.Elements.CPQDIF;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQD_Library.Elements.PQD.Record.Specific;
using System;
using System.Linq;

namespace PQD_Library.Elements.PQD
{
    public class PQDCreator : IDisposable
    {
        public const string Extension = "PQD";

        public static readonly PQDTags Tags = new PQDTags();
        internal CPQDIFNet Net { get; private set; }

        public PQDCreator(string TheFilePath)
        {
            Net = new CPQDIFNet();
            Net.New();

            Net.FlatFileName = TheFilePath;
        }

        protected virtual void Dispose(bool Disposing)
        {
            if (Disposing)
            {
                // The null check and the reset below mean repeated Dispose or Close calls write
                // the file only once.
                if (Net != null)
                {
                    Net.WriteNew();
                    Net.Close();
                    Net = null;
                }
            }
        }

        public PQDContainer AddContainer(DateTime TheCreate, int TheMajor, int TheMinor, int TheCompatMajor, int TheCompatMinor)
        {
            // Only the file-name part of the target path, without directories, goes into the
            // container record.
            return new PQDContainer(this, Net.RecordCreateContainer3(System.IO.Path.GetFileName(Net.FlatFileName), TheCreate, TheMajor, TheMinor, TheCompatMajor, TheCompatMinor));
        }

        public PQDDataSource AddDataSource(Record.PQDRecord ThePreviousRecord, Guid TheDataSourceType, Guid TheVendor, Guid TheEquipment, string TheSerialNumber, string TheVersion, string TheName, string TheOwner, string TheLocation, string TheTimeZone)
        {
            // The new record is created just after the given one; for example, a previous Index of
            // 2 puts it at 3.
            return new PQDDataSource(this, Net.RecordCreateDataSource2(ThePreviousRecord.Index + 1, TheDataSourceType, TheVendor, TheEquipment, TheSerialNumber, TheVersion, TheName, TheOwner, TheLocation, TheTimeZone));
        }

        public PQDMonitorSettings AddMonitorSettings(Record.PQDRecord ThePreviousRecord)
        {
            return new PQDMonitorSettings(this, Net.RecordCreateSettings2(ThePreviousRecord.Index + 1));
        }

        public PQDObservation AddObservation(Record.PQDRecord ThePreviousRecord, string TheName, DateTime TheTimeCreate, DateTime TheTimeStart, int TheTriggerMethod, DateTime TheTimeTriggered, PQDChannelDefinition[] TheChannelTrigger)
        {
            // Trigger channels are passed as their definition indices, each converted to uint.
            return new PQDObservation(this, Net.RecordCreateObservation2(ThePreviousRecord.Index + 1, TheName, TheTimeCreate, TheTimeStart, TheTriggerMethod, TheTimeTriggered, TheChannelTrigger.Select(C => (uint)C.Index).ToArray()));
        }

        public void Dispose() { Dispose(true); }
        public void Close() { Dispose(); }
    }
}
