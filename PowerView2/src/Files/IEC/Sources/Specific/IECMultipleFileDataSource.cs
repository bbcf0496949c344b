/*
 * Presents several recording files as one continuous record sequence. The constructor rejects any
 * file that is IEC-only, lacks waveforms, is not continuous, or differs from the first file in
 * device, firmware, connection type or interval. It then gives each file an inclusive range of
 * global record numbers and concatenates their record times. GetRecord maps a global number to a
 * file and a local number through GetFileIndex, which walks from the file used last.
 * Header-derived values such as scales, frequency and sampling layout come from the first file
 * only.
 */
using PQProFramework.Data.Info;
using PowerView2.RMSRecords;
using PowerView2.Storages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using PQProFramework.Helpers;

namespace PowerView2.Files.IEC.Sources.Specific
{
    public class IECMultipleFileDataSource : IECDataSource
    {

        // Fields {

        private int PreviouslyUsedFileIndex;
        /// <summary>
        /// The order of this array fixes the global numbering: file 0 holds the lowest record
        /// numbers.
        /// </summary>
        private FileBase[] Files;
        private FileBase FirstFile;
        /// <summary>
        /// Ranges are inclusive and contiguous; files with 100 and 50 records get [0, 99] and [100,
        /// 149].
        /// </summary>
        private Range[] FileRanges;
        private int RecordAmount;
        /// <summary>
        /// Record times of all files placed back to back, indexed by global record number.
        /// </summary>
        private RecordTime[] _RecordTimes;

        // }

        // Properties {

        public override bool HasGPSTimeStamps
        {
            get { return FirstFile.HasGPSTimeStamps; }
        }
        public override byte[] FirstRecordData
        {
            get { return FirstFile.FirstRecordData; }
        }
        public override RecordTime[] RecordTimes
        {
            get { return _RecordTimes; }
        }
        public override IECYDataStorage Storage
        {
            get { return _Storage; }
        }
        /// <summary>
        /// This source owns its own storage instance rather than taking one from any file.
        /// </summary>
        IECYDataStorage _Storage = new IECYDataStorage();

        // }

        // Constructor {

        public IECMultipleFileDataSource(FileBase[] TheFiles)
        {
            Files = TheFiles;
            // First() throws InvalidOperationException on an empty array. FirstFile must be set
            // before VerifyFiles runs, because every file is compared against it.
            FirstFile = TheFiles.First();
            VerifyFiles();
            AcquireInformation();
        }

        // }

        // Private Methods {

        private bool IsCompatible(FileBase TheFile)
        {
            HeadersInfoBase info = TheFile.HeadersInfoBase;
            HeadersInfoBase firstInfo = FirstFile.HeadersInfoBase;
            // The first file is compared with itself and always passes.
            return
                info.DeviceName         == firstInfo.DeviceName     &&
                info.FirmwareVersion    == firstInfo.FirmwareVersion &&
                info.ConnectionType     == firstInfo.ConnectionType &&
                info.Interval           == firstInfo.Interval;
        }
        private void VerifyFiles()
        {
            // Throws ArgumentException naming the first file that fails. The checks run in this
            // order: IEC-only, waveforms, continuity, compatibility.
            foreach (FileBase f in Files)
            {
                string name = Path.GetFileName(f.FullPath);
                if (f.IsIECOnly()) throw new ArgumentException(string.Format("The file '{0}' must not be an IEC only file.", name));
                if (!f.HasWaveData()) throw new ArgumentException(string.Format("The file '{0}' must have waveforms.", name));
                if (!f.IsContinuous()) throw new ArgumentException(string.Format("The file '{0}' must be continuous.", name));
                if (!IsCompatible(f)) throw new ArgumentException(string.Format("The file '{0}' is not compatible with the other files.", name));
            }
        }
        private void AcquireInformation()
        {
            FileBase f;
            int fileAmount, minimum, maximum;
            Range range = new Range();
            List<RecordTime> recordTimes = new List<RecordTime>();

            // Initialize Fields
            FileRanges = new Range[Files.Length];
            RecordAmount = 0;
            recordTimes.Clear();

            // Fill Fields
            for (int i = 0; i < Files.Length; i++)
            {
                // Get Values
                f = Files[i];
                fileAmount = f.GetNumRecord();

                // Calculate Range
                minimum = 0;
                // Each range begins right after the previous one. The default range from the
                // declaration is never read, because i is 0 on the first pass.
                if (i > 0) minimum = range.Maximum + 1;
                // A file with no records gets maximum = minimum - 1, an empty range, and the next
                // file starts at the same minimum.
                maximum = minimum + fileAmount - 1;
                range = new Range(minimum, maximum);

                // Fill Fields
                for (int j = 0; j < fileAmount; j++)
                    recordTimes.Add(f.RecordTimes[j]);
                FileRanges[i] = range;
                RecordAmount += fileAmount;
            }

            // Initialize Properties
            _RecordTimes = recordTimes.ToArray();
        }
        /// <summary>
        /// Steps one file at a time from PreviouslyUsedFileIndex (initially 0) until the range
        /// contains the record, then caches the result, so sequential reads cost one check per
        /// record. The bounds check keeps the walk inside FileRanges, because the ranges together
        /// cover 0 to RecordAmount - 1.
        /// </summary>
        private int GetFileIndex(int TheRecordNumber)
        {
            // Initialization
            int fileIndex = PreviouslyUsedFileIndex;

            // Verification
            if (TheRecordNumber < 0 || TheRecordNumber > RecordAmount - 1) throw new ArgumentOutOfRangeException("TheRecordNumber");

            // Search
            Range range;
            bool shouldRetry;
            do
            {
                range = FileRanges[fileIndex];
                shouldRetry = false;
                if (TheRecordNumber < range.Minimum)
                {
                    fileIndex--;
                    shouldRetry = true;
                }
                if (TheRecordNumber > range.Maximum)
                {
                    fileIndex++;
                    shouldRetry = true;
                }
            }while (shouldRetry);
            PreviouslyUsedFileIndex = fileIndex;

            // Return
            return fileIndex;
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
            HeadersInfoBase info = FirstFile.HeadersInfoBase;
            // Ratio of the header's decimal scale to its binary scale, multiplied by 1000 when the
            // precision's unit for "V" is not "V".
            float value = (float)info.vDecScale / info.vBinScale;
            if (info.precision.GetUnit("V") != "V") value *= 1000.0f;
            return value;
        }
        public override float GetIScale()
        {
            HeadersInfoBase info = FirstFile.HeadersInfoBase;
            // Same rule as GetVScale, using the "A" unit.
            float value = (float)info.iDecScale / info.iBinScale;
            if (info.precision.GetUnit("A") != "A") value *= 1000.0f;
            return value;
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
        /// Any negative number, not only -1, is read as record 0.
        /// </summary>
        public override RMSRecord GetRecord(int TheRecordNumber, bool WantWaveforms)
        {
            // As in a file, record -1 reads record 0: the calculators rewind to the record before
            // a 10-minute mark, which is -1 for a mark on the first record.
            TheRecordNumber = Math.Max(TheRecordNumber, 0);

            // Verification
            if (TheRecordNumber < 0 || TheRecordNumber > RecordAmount - 1) throw new ArgumentOutOfRangeException("TheRecordNumber");

            // Indexes
            int fileIndex = GetFileIndex(TheRecordNumber);
            FileBase file = Files[fileIndex];
            Range range = FileRanges[fileIndex];
            // Converts the global number to the file's own numbering. Record 120 with ranges [0,
            // 99] and [100, 149] reads record 20 of the second file.
            return file.GetRMSRecord(TheRecordNumber - range.Minimum, WantWaveforms);
        }
        public override void GetRecords(int TheStartRecord, int TheRecordAmount, bool WantWaveforms, Func<int, RMSRecord, bool> TheCallback)
        {
            int recordNumber;
            RMSRecord rmsRecord;
            // Reads one record at a time through GetRecord and passes the offset within the batch
            // (0 for TheStartRecord) to the callback. The callback's return value is ignored, so
            // it cannot stop the loop.
            for (int i = 0; i < TheRecordAmount; i++)
            {
                recordNumber = TheStartRecord + i;
                rmsRecord = GetRecord(recordNumber, WantWaveforms);
                TheCallback(i, rmsRecord);
            }
        }
        public override void GetUnits(QuantityUUID TheCode, out string TheUnit, out string TheCH4Unit)
        {
            FirstFile.GetUnitLabels(TheCode, out TheUnit, out TheCH4Unit);
        }
        /// <summary>
        /// Does nothing, so report values computed over several files are not written back to any
        /// of them.
        /// </summary>
        public override void UpdateReportTable(QuantityUUID TheCode, float[] TheYData, int TheStartRecord, int TheRecordAmount, string TheUnit)
        {
            // Unused
        }

        // }

        // Private Structs {

        private struct Range
        {
            public int Minimum { get; private set; }
            public int Maximum { get; private set; }
            public Range(int TheMinimum, int TheMaximum)
            {
                // Assigning a fresh default first makes the struct definitely assigned, which C#
                // requires before auto-property setters can be called inside a struct constructor.
                this = new Range();
                Minimum = TheMinimum;
                Maximum = TheMaximum;
            }
        }

        // }

    }

}
