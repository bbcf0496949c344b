/*
 * Wraps an EPPoint so that each device request becomes one blocking call: build a command, send it
 * through the point, and cast the reply to the matching result type. Every attempt runs inside
 * ExecuteWithHandling, and the caller keeps looping until a result arrives. A tolerated timeout or
 * checksum error just leaves the result null, so the loop sends the command again. The third
 * timeout, or the third checksum error, since the last success raises EPFailureException. The
 * retry counters are locals of each public method, so calls share no retry state. Disposing the
 * transmitter disposes the point, which it owns.
 */
using System;
using System.Diagnostics;
using System.Linq;
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Data.Info.TSS;
using PQProFramework.Data.RMSRecordStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Command;
using PQProFramework.Elements.EP.Transmitter.Command.Specific;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Point;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;

namespace PQProFramework.Elements.EP.Transmitter
{
    public class EPTransmitter : IDisposable
    {
        /// <summary>
        /// Timeouts since the last success at which retrying stops: the first two are swallowed and
        /// the third throws.
        /// </summary>
        private const int TimeoutCountLimit = 3;

        /// <summary>
        /// Checksum errors at which retrying stops, counted apart from timeouts, so a timeout
        /// between checksum errors does not reset this count.
        /// </summary>
        private const int ChecksumErrorCountLimit = 3;

        /// <summary>
        /// Owned by this transmitter and disposed in Dispose(bool).
        /// </summary>
        private readonly EPPoint Point;

        public bool Disposed { get; private set; }

        public EPTransmitter(EPPoint ThePoint)
        {
            this.Point = ThePoint;
        }

        /// <summary>
        /// Runs one attempt of Work. The counters are passed by ref so they survive the caller's
        /// loop iterations. On a tolerated failure it returns normally, leaving whatever Work
        /// failed to assign unset so the caller tries again. Exceptions that are not EPException
        /// are not caught and reach the caller unchanged.
        /// </summary>
        private void ExecuteWithHandling(Action Work, ref int TheTimeoutCount, ref int TheChecksumErrorCount)
        {
            try
            {
                Work();

                // Both counters reset only after Work completes, so the limits count failures
                // since the last success, not failures over the whole call.
                TheTimeoutCount = 0;
                TheChecksumErrorCount = 0;
            }
            catch (EPTimeoutException)
            {
                // Example: timeout, timeout, timeout gives counts 1, 2, 3, and the third reaches
                // the limit and throws.
                TheTimeoutCount++;

                if (TheTimeoutCount >= TimeoutCountLimit)
                    throw new EPFailureException(string.Format("The timeout count limit was reached."));
            }
            catch (EPException E)
            {
                // Cancellation is tested before the checksum filter, so a cancelled download never
                // counts as a retryable error.
                if (E.ERRNumber == EPERRNumber.DownloadCancelled)
                {
                    throw new OperationCanceledException();
                }
                if (E.ERRNumber != EPERRNumber.ChecksumError)
                {
                    // Any other EP error is rethrown with its original stack and ends the caller's
                    // loop at once.
                    throw;
                }

                TheChecksumErrorCount++;

                if (TheChecksumErrorCount >= ChecksumErrorCountLimit)
                    throw new EPFailureException(string.Format("The checksum error count limit was reached."));
            }
        }

        /// <summary>
        /// Disposed is set even when Disposing is false, so a second call never disposes the point
        /// again.
        /// </summary>
        protected virtual void Dispose(bool Disposing)
        {
            if (!Disposed)
            {
                if (Disposing)
                {
                    Point.Dispose();
                }
            }

            Disposed = true;
        }

        public HeadersInfoTSS GetHeader()
        {
            EPGHDRCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPGHDRResult Result = null;

            // The loop ends only once Send has returned and Result is assigned, or when
            // ExecuteWithHandling throws. A new command object is built for each attempt.
            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPGHDRCommand();

                    Result = (EPGHDRResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);

            return Result.GetHeader();
        }

        public RMSRecordStructTSS GetRMS()
        {
            EPGRMSCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPGRMSResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPGRMSCommand();

                    Result = (EPGRMSResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);

            return Result.GetRMS();
        }

        public void GetRMSAndWaveform(HeadersInfoTSS TheHeader, out RMSRecordStructTSS TheRMS, out short[] TheV1, out short[] TheV2, out short[] TheV3, out short[] TheI1, out short[] TheI2, out short[] TheI3)
        {
            EPGRNWCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPGRNWResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPGRNWCommand(TheHeader);

                    Result = (EPGRNWResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);

            TheRMS = Result.GetRMS();
            TheV1 = Result.GetV1Waveform();
            TheV2 = Result.GetV2Waveform();
            TheV3 = Result.GetV3Waveform();
            TheI1 = Result.GetI1Waveform();
            TheI2 = Result.GetI2Waveform();
            TheI3 = Result.GetI3Waveform();
        }

        public EPGSTSResult.Structure GetStatus()
        {
            EPGSTSCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPGSTSResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPGSTSCommand();

                    Result = (EPGSTSResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);

            return Result.GetStatus();
        }

        public EPDEPDResult.Entry[] GetSDFileEntries(int TheFileAmount)
        {
            EPDEPDCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            // Decimal division keeps the fraction so Ceiling can round up. For example, 40 files
            // at 16 entries per directory give 2.5, which becomes 3 directories.
            int DirectoryAmount = (int)Math.Ceiling((decimal)TheFileAmount / EPDEPDResult.Structure.FileAmount);
            EPDEPDResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPDEPDCommand(DirectoryAmount);

                    Result = (EPDEPDResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);

            EPDEPDResult.Structure[] Directories = Result.GetDirectories();

            // Checks that the device returned exactly the number of directories that was asked
            // for.
            Trace.Assert(Directories.Length == DirectoryAmount);

            // Flattens the entries in directory order and drops the unused tail of the last
            // directory, so exactly TheFileAmount entries remain when the directories are full.
            return Directories.SelectMany(delegate (EPDEPDResult.Structure Directory) { return Directory.ToArray(); }).Take(TheFileAmount).ToArray();
        }

        public HeadersInfoTSS GetSDFileHeader(EPDEPDResult.Entry TheFileEntry)
        {
            EPDHDRCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPDHDRResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPDHDRCommand(TheFileEntry.StartSector);

                    Result = (EPDHDRResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);

            return Result.GetHeader();
        }

        /// <summary>
        /// Streams records of one SD file to TheCallback, one byte array per record. The counters
        /// are updated inside the per-record callback. After a tolerated timeout partway through a
        /// batch, the next pass therefore restarts at the first record not yet delivered. It also
        /// loops again if Send returns before delivering every requested record. If TheRecordAmount
        /// is zero or less, nothing is sent and progress is reported once as (0, TheRecordAmount).
        /// </summary>
        public void GetSDFileRecords(HeadersInfoTSS TheHeader, EPDEPDResult.Entry TheFileEntry, int TheStartRecord, int TheRecordAmount, bool WantWaveforms, Action<byte[]> TheCallback, Action<int, int> TheProgressReporter)
        {
            EPGCommand Command;
            long SectorAddress;
            int Amount;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            // Per-command record cap. For example, 100000 records go out as one command for 65535
            // records and then one for 34465.
            const int MaximumAmount = ushort.MaxValue;
            long StartSector = TheFileEntry.StartSector;
            long HeaderLengthInSectors = TheFileEntry.HeaderLengthInSectors;
            long RecordLengthInSectors = TheFileEntry.RecordLengthInSectors;
            int RecordsFetched = 0;
            int RecordsRemaining = TheRecordAmount;

            while (RecordsRemaining > 0)
            {
                // Records sit after the file header, each RecordLengthInSectors long. For example,
                // StartSector 1000, header 2, record length 4, start record 10 and 5 records
                // already fetched give 1000 + 2 + 4 * 15 = 1062.
                SectorAddress = StartSector + HeaderLengthInSectors + (RecordLengthInSectors * (TheStartRecord + RecordsFetched));
                Amount = Math.Min(RecordsRemaining, MaximumAmount);

                ExecuteWithHandling(delegate
                {
                    if (WantWaveforms)
                    {
                        Command = new EPDRNWCommand(TheHeader, SectorAddress, Amount);
                    }
                    else
                    {
                        Command = new EPDRMSCommand(SectorAddress, Amount);
                    }

                    Point.Send(Command, delegate(byte[] RecordBytes)
                    {
                        // Progress is reported before each record is handed on, so the first
                        // report is (0, TheRecordAmount) and the last one inside the loop is one
                        // short of the total.
                        TheProgressReporter(RecordsFetched, TheRecordAmount);

                        TheCallback(RecordBytes);

                        RecordsFetched++;
                        RecordsRemaining--;
                    
                    });
                }, ref TimeoutCount, ref ChecksumErrorCount);
            }

            // After the loop RecordsFetched equals TheRecordAmount whenever the amount was
            // positive, so this report shows completion.
            TheProgressReporter(RecordsFetched, TheRecordAmount); // forced complete
        }

        public int[] GetStorageRates()
        {
            EPGSROCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPGSROResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPGSROCommand();

                    Result = (EPGSROResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);

            return Result.GetStorageRates();
        }

        public int[] GetCTRatings()
        {
            EPGCTOCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPGCTOResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPGCTOCommand();

                    Result = (EPGCTOResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);

            return Result.GetCTRatings();
        }

        /// <summary>
        /// The reply's content is not read here; a non-null result only ends the retry loop. The
        /// same holds for the other setters and FormatSD.
        /// </summary>
        public void SetTimestamp(DateTime TheTimestamp)
        {
            EPCMTMCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPCMTMResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPCMTMCommand(TheTimestamp);

                    Result = (EPCMTMResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);
        }

        public void SetRecording(bool IsRecording)
        {
            EPCMRFCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPCMRFResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPCMRFCommand(IsRecording);

                    Result = (EPCMRFResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);
        }

        public void SetStorageRate(int TheStorageRate)
        {
            EPCMSRCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPCMSRResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPCMSRCommand(TheStorageRate);

                    Result = (EPCMSRResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);
        }

        public void SetCTRatingUsingIndex(int TheCTRatingIndex)
        {
            EPCMCTCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPCMCTResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPCMCTCommand(TheCTRatingIndex);

                    Result = (EPCMCTResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);
        }

        public void SetConnectionType(ConnectionTypeTSS TheConnectionType)
        {
            EPCMCNCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPCMCNResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPCMCNCommand(TheConnectionType);

                    Result = (EPCMCNResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);
        }

        public void FormatSD()
        {
            EPCMSFCommand Command;
            int TimeoutCount = 0;
            int ChecksumErrorCount = 0;
            EPCMSFResult Result = null;

            do
            {
                ExecuteWithHandling(delegate
                {
                    Command = new EPCMSFCommand();

                    Result = (EPCMSFResult)Point.Send(Command);

                }, ref TimeoutCount, ref ChecksumErrorCount);
            }
            while (Result == null);
        }

        /// <summary>
        /// Public entry point, which always disposes the owned point on the first call.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
    }
}
