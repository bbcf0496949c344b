using PowerView2.RMSRecords;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace PowerView2.Files.FileHelpers.Summarizer
{
    // Note: Method calls must be sequential. Using multiple threads is not supported.
    public class TSQRecordFetcher
    {
        // The array of sources.
        //  A null entry means we must insert fake records instead of real records
        private TSQFile[] Sources;
        // The record number ranges for each source.
        private struct Range
        {
            // These are inclusive
            public int Minimum { get; private set; }
            public int Maximum { get; private set; }
            public Range(int TheMinimum, int TheMaximum) : this()
            {
                this.Minimum = TheMinimum;
                this.Maximum = TheMaximum;
            }
        }
        private Range[] SourceRanges;
        // The total number of records in all files. This includes fake records
        private int _RecordAmount;
        // For each record, its timestamp. This includes fake records
        private DateTime[] RecordTimestamps;


		public PQProFramework.Data.Info.TSQ.HeadersInfoTSQ FirstHeader
        {
            get
            {
                // The first source is always a real file, because placeholders are never added
                // before the first file.
                return (HeadersInfoTSQ)Sources.First().HeadersInfoBase;
            }
        }

        public int RecordAmount
        {
            get
            {
                return this._RecordAmount;
            }
        }

       

        public TSQRecordFetcher(TSQFile[] TheFiles, FileConcatenator.TSQFileInformation[] TheFilesInformation)
        {
            // Verify each of the input parameters and throw exceptions if necessary
            this.VerifyFiles(TheFiles);

            // Acquire more information about each file
            this.AcquireInformation(TheFiles, TheFilesInformation);
        }

        // Returns true if TheFile is compatible with TheFirstFile
        private bool IsCompatible(TSQFile TheFile, TSQFile TheFirstFile)
        {
            HeadersInfoBase Headers = TheFile.HeadersInfoBase;
            HeadersInfoBase FirstHeaders = TheFirstFile.HeadersInfoBase;

            // Matching interval matters because placeholder timestamps are spaced using the first
            // file's interval.
            return Headers.DeviceName == FirstHeaders.DeviceName &&
                Headers.FirmwareVersion == FirstHeaders.FirmwareVersion &&
                Headers.ConnectionType == FirstHeaders.ConnectionType &&
                Headers.Interval == FirstHeaders.Interval;
        }

        // Throws an exception if TheFiles is unacceptable
        private void VerifyFiles(TSQFile[] TheFiles)
        {
            // Every file is compared against the first, so one incompatible file anywhere rejects
            // the whole set. An empty array makes First throw.
            TSQFile FirstFile = TheFiles.First();

            // Break if we find a problem
            foreach (TSQFile TheFile in TheFiles)
            {
                string FileName = System.IO.Path.GetFileName(TheFile.FullPath);

                if (TheFile.IsIECOnly())
                {
                    throw new ArgumentException(string.Format("The file '{0}' must not be an IEC only file.", FileName));
                }

                if (!TheFile.HasWaveData())
                {
                    throw new ArgumentException(string.Format("The file '{0}' must have waveforms.", FileName));
                }

                if (!TheFile.IsContinuous())
                {
                    throw new ArgumentException(string.Format("The file '{0}' must be continuous.", FileName));
                }

                if (!this.IsCompatible(TheFile, FirstFile))
                {
                    throw new ArgumentException(string.Format("The file '{0}' is not compatible with the other files.", FileName));
                }
            }
        }

        // Throws an exception if there is a problem
        private void AcquireInformation(TSQFile[] TheFiles, FileConcatenator.TSQFileInformation[] TheFilesInformation)
        {
            // Assume TheFiles has been verified

            TSQFile FirstFile = TheFiles.First();
            HeadersInfoTSQ Headers = (HeadersInfoTSQ)FirstFile.HeadersInfoBase;

            // Only read when i > 0, and by then the first file has already overwritten it.
            Range LastValidRange = new Range(); // This is a bogus value. It will be immediately overwritten in the loop below before we read it
            // Start from just before the first file
            DateTime LastValidTimestamp = FirstFile.GetEstimatedBeforeStartTime();
            var UsedSources = new List<TSQFile>();
            var RangesForUsedSources = new List<Range>();
            // The list of all timestamps
            var AllTimestamps = new List<DateTime>();

            this._RecordAmount = 0;
            AllTimestamps.Clear();

            for (int i = 0; i < TheFiles.Length; i++)
            {
                TSQFile TheFile = TheFiles[i];
                // TheFilesInformation must line up with TheFiles index for index and be at least
                // as long.
                FileConcatenator.TSQFileInformation TheFileInformation = TheFilesInformation[i];

                // If necessary, insert fake records before this file
                // We won't do this for the first file
                if (TheFileInformation.NumberOfBetweens > 0)
                {
                    Trace.Assert(i > 0);

                    int NumRecord = TheFileInformation.NumberOfBetweens;
                    // Placeholder numbers continue straight on from the previous source, so the
                    // ranges stay contiguous with no gaps or overlaps.
                    int Minimum = LastValidRange.Maximum + 1;
                    Range CurrentFileRange = new Range(Minimum, Minimum + NumRecord - 1);
                    LastValidRange = CurrentFileRange;

                    // Record the timestamps
                    for (int RecordNumber = 0; RecordNumber < NumRecord; RecordNumber++)
                    {
                        // Each placeholder is one header interval after the previous timestamp,
                        // starting from the last real record of the preceding file. With an
                        // interval of 10 and three placeholders after a record at 12:00:00, they
                        // get 12:00:10, 12:00:20 and 12:00:30.
                        DateTime RecordTimestamp = LastValidTimestamp.AddSeconds(Headers.Interval);

                        AllTimestamps.Add(RecordTimestamp);
                        LastValidTimestamp = RecordTimestamp;
                    }

                    // A null source marks a run of placeholder records. GetRecord relies on this
                    // to return a dummy record instead of reading a file.
                    UsedSources.Add(null); // We will insert fake records
                    RangesForUsedSources.Add(CurrentFileRange);

                    this._RecordAmount += NumRecord;
                }

                // Insert all real records
                {
                    int NumRecord = TheFile.GetNumRecord();
                    // The first file always starts at record zero. Any placeholders before it are
                    // rejected by the assertion above, because no range has been set yet.
                    int Minimum = 0;
                    if (i > 0)
                    {
                        Minimum = LastValidRange.Maximum + 1;
                    }
                    // A file with zero records gives Maximum = Minimum - 1, an empty range. The
                    // next source then starts at the same number.
                    Range CurrentFileRange = new Range(Minimum, Minimum + NumRecord - 1); // Notice end indexes are inclusive
                    LastValidRange = CurrentFileRange;

                    for (int RecordNumber = 0; RecordNumber < NumRecord; RecordNumber++)
                    {
                        // RecordTimes is indexed by the same local record number used for
                        // GetRMSRecord, so it must hold at least GetNumRecord entries.
                        DateTime RecordTimestamp = TheFile.RecordTimes[RecordNumber].Time;

                        AllTimestamps.Add(RecordTimestamp);
                        LastValidTimestamp = RecordTimestamp;
                    }

                    UsedSources.Add(TheFile);
                    RangesForUsedSources.Add(CurrentFileRange);

                    this._RecordAmount += NumRecord;
                }
            }

            this.Sources = UsedSources.ToArray();
            this.SourceRanges = RangesForUsedSources.ToArray();
            this.RecordTimestamps = AllTimestamps.ToArray();
        }

        // Performance optimization. No need to check each file when the source index is needed frequently.
        private int PreviouslyUsedSourceIndex;
        // Throws an exception if TheRecordNumber is incorrect
        private int GetSourceIndex(int TheRecordNumber)
        {
            // The search starts from the last source found, so sequential reads cost only a step
            // or none. The source list is never empty after construction, so index 0 is valid on
            // first use.
            int SourceIndex = this.PreviouslyUsedSourceIndex;

            // This check keeps the walk below inside the array. Since the ranges cover 0 to
            // RecordAmount - 1 with no gaps, some source always matches.
            if (TheRecordNumber < 0 || TheRecordNumber > this._RecordAmount - 1)
            {
                throw new ArgumentOutOfRangeException("TheRecordNumber");
            }

            // Increment or decrement SourceIndex until we find one that matches TheRecordNumber
            while (true)
            {
                Range CurrentRange = this.SourceRanges[SourceIndex];
                bool DidDecrement = false;

                // An empty range (Maximum < Minimum) can never match, so the walk moves past it in
                // either direction.
                if (TheRecordNumber < CurrentRange.Minimum)
                {
                    SourceIndex--;
                    DidDecrement = true;
                }

                if (TheRecordNumber > CurrentRange.Maximum)
                {
                    SourceIndex++;
                    DidDecrement = true;
                }

                if (!DidDecrement)
                {
                    break;
                }
            }

            // Shared mutable state. This is why calls must not overlap across threads.
            this.PreviouslyUsedSourceIndex = SourceIndex;

            return SourceIndex;
        }

        // Throws an exception if TheRecordNumber is incorrect
        // The value assigned to TheRecordTimestamp will always have a valid value
        public RMSRecordPQPro GetRecord(int TheRecordNumber, bool WantWaveforms, out DateTime TheRecordTimestamp)
        {
            if (TheRecordNumber < 0 || TheRecordNumber > this._RecordAmount - 1)
            {
                throw new ArgumentOutOfRangeException("TheRecordNumber");
            }

            int SourceIndex = this.GetSourceIndex(TheRecordNumber);

            TSQFile TheFile = this.Sources[SourceIndex];
            Range TheRange = this.SourceRanges[SourceIndex];

            // Construct a new record to hold our value
            RMSRecordPQPro RMSRecord = RMSRecordPQPro.CreateDummyRecord(TheRecordNumber);

            // Set the timestamp
            TheRecordTimestamp = this.RecordTimestamps[TheRecordNumber];

            if (TheFile != null)
            {
                // Converts the global record number into a number local to this file's range.
                RMSRecord = (RMSRecordPQPro)TheFile.GetRMSRecord(TheRecordNumber - TheRange.Minimum, WantWaveforms);
            }

            return RMSRecord;
        }
    }

}
