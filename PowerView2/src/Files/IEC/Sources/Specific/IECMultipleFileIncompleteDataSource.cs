/*
 * Validates files by the same rules as the complete multi-file source and totals their record
 * counts, but exposes only layout facts. These are channel counts, reference frequency, samples
 * per cycle, cycles per record, the IEC-only flag, units and the summed record count. Timestamps,
 * the GPS flag, first record data, scales and every record read throw NotSupportedException, so
 * callers can size or describe a combined run but cannot read it. The constructor order matters,
 * because VerifyFiles compares each file with FirstFile.
 */
using PQProFramework.Helpers;
using PowerView2.RMSRecords;
using PowerView2.Storages;
using System;
using System.IO;
using System.Linq;

namespace PowerView2.Files.IEC.Sources.Specific
{
    public class IECMultipleFileIncompleteDataSource : IECDataSource
    {

        // Fields {

        private FileBase[] Files;
        /// <summary>
        /// Answers every header-derived query; the other files contribute only their record counts.
        /// </summary>
        private FileBase FirstFile;
        private int RecordAmount;

        // }

        // Properties {

        public override bool HasGPSTimeStamps
        {
            get { throw new NotSupportedException(); }
        }
        public override byte[] FirstRecordData
        {
            get { throw new NotSupportedException(); }
        }
        public override RecordTime[] RecordTimes
        {
            get { throw new NotSupportedException(); }
        }
        public override IECYDataStorage Storage
        {
            get { return _Storage; }
        }
        /// <summary>
        /// A fresh instance owned by this source and not linked to any file.
        /// </summary>
        IECYDataStorage _Storage = new IECYDataStorage();

        // }

        // Constructor {

        public IECMultipleFileIncompleteDataSource(FileBase[] TheFiles)
        {
            Files = TheFiles;
            // First() throws InvalidOperationException on an empty array.
            FirstFile = TheFiles.First();
            VerifyFiles();
            AcquireInformation();
        }

        // }

        // Private Methods {

        private bool IsCompatible(FileBase TheFile)
        {
            var info = TheFile.HeadersInfoBase;
            var firstInfo = FirstFile.HeadersInfoBase;
            return
                info.DeviceName == firstInfo.DeviceName &&
                info.FirmwareVersion == firstInfo.FirmwareVersion &&
                info.ConnectionType == firstInfo.ConnectionType &&
                info.Interval == firstInfo.Interval;
        }
        private void VerifyFiles()
        {
            foreach (FileBase f in Files)
            {
                // Fails on the first file that breaks a rule, with the same checks, order and
                // messages as the complete multi-file source.
                string name = Path.GetFileName(f.FullPath);
                if (f.IsIECOnly()) throw new ArgumentException(string.Format("The file '{0}' must not be an IEC only file.", name));
                if (!f.HasWaveData()) throw new ArgumentException(string.Format("The file '{0}' must have waveforms.", name));
                if (!f.IsContinuous()) throw new ArgumentException(string.Format("The file '{0}' must be continuous.", name));
                if (!IsCompatible(f)) throw new ArgumentException(string.Format("The file '{0}' is not compatible with the other files.", name));
            }
        }
        private void AcquireInformation()
        {
            // Reset before summing. Counts are added in file order, so 100 and 50 give 150, and no
            // per-file ranges are kept.
            RecordAmount = 0;
            foreach (FileBase f in Files)
            {
                int fileAmount = f.GetNumRecord();
                RecordAmount += fileAmount;
            }
        }

        // }

        // Overriden Methods {

        public override int GetVAmount()
        {
            return FirstFile.GetNumVChan();
        }
        public override int GetIAmount()
        {
            return FirstFile.GetNumIChan();
        }
        public override float GetVScale()
        {
            throw new NotSupportedException();
        }
        public override float GetIScale()
        {
            throw new NotSupportedException();
        }
        public override int GetFrequency()
        {
            return FirstFile.GetRefFrequency();
        }
        public override int GetSamplesPerCycle()
        {
            return FirstFile.GetNumSamplesPerCycle();
        }
        public override int GetCyclesPerRecord()
        {
            return FirstFile.NumWavesPerRecord();
        }
        public override int GetRecordAmount()
        {
            return RecordAmount;
        }
        public override bool IsIECOnly()
        {
            return FirstFile.IsIECOnly();
        }

        /// <summary>
        /// Throws for every record number, negative ones included; batched reads below behave the
        /// same.
        /// </summary>
        public override RMSRecord GetRecord(int TheRecordNumber, bool WantWaveforms)
        {
            throw new NotSupportedException();
        }
        public override void GetRecords(int TheStartRecord, int TheRecordAmount, bool WantWaveforms, Func<int, RMSRecord, bool> TheCallback)
        {
            throw new NotSupportedException();
        }
        public override void GetUnits(QuantityUUID TheCode, out string TheUnit, out string TheCH4Unit)
        {
            FirstFile.GetUnitLabels(TheCode, out TheUnit, out TheCH4Unit);
        }
        public override void UpdateReportTable(QuantityUUID TheCode, float[] TheYData, int TheStartRecord, int TheRecordAmount, string TheUnit)
        {
            // Unused
        }

        // }

    }

}
