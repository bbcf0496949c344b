/*
 * Loads a TSQ recording through the shared BinaryReader br from FileBase. Init parses the header,
 * computes every RMS record's file address, derives each record's timestamp from the one before
 * it, and indexes the spike, sag/swell and inrush event headers by file position into sorted
 * lists. Waveform, event-data, harmonics, continuous-waveform detection and ScrubData requests
 * then read through those address tables and lists, so they depend on Init (or PartialInit, for
 * header-only use) having filled them. HeadersInfo's counts are rewritten during loading whenever
 * data is found corrupt or is recounted by scanning. The single-event getters, GetEventData and
 * GetConcatRecords hold a lock on br around each seek-and-read pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using PowerView2.Forms;
using PowerView2.RMSRecords;
using PQProFramework.Data;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Data.RMSRecordStructs.TSQ;
using PQProFramework.Helpers;

using PowerView2.Constants;
using PowerView2.EventRecords;
using EventInfo = PowerView2.EventRecords.EventInfo;
using PowerView2.Records.EventRecords;
using PowerView2.Records.EventRecords.Inrush;
using PowerView2.Records.EventRecords.Spike;
using PowerView2.Records.EventRecords.SagSwell;
using PowerView2.Settings;
using PowerView2.FileHelpers;
using PowerView2.Files.FileHelpers;
using PowerView2.Files.FileHelpers.Processor;
using PowerView2.Files.FileHelpers.Processor.Events.Specific;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Events.Arguments;
using PowerView2.Helpers;
using PowerView2.Properties;
using System.Reflection;

namespace PowerView2
{
   /// <summary>
   /// Holds the per-file tables built during loading. It answers data requests by seeking br to
   /// addresses taken from those tables.
   /// </summary>
   public class TSQFile : FileBase
   {
      /// <summary>
      /// Typed view of the header. NumberOfRecords and the three event counts are overwritten when
      /// loading truncates at corrupt data, when a scan recounts them, or when a concatenation
      /// table is expanded, so after Init they describe what was actually read.
      /// </summary>
      public HeadersInfoTSQ HeadersInfo;
      
      /// <summary>
      /// Zero-based spike indexes (event key minus one) that ScrubData marks as erroneous.
      /// ScrubData only appends to this list and never clears it.
      /// </summary>
      public List<int> dirtySpikes = new List<int>();

      /// <summary>
      /// Zero-based sag/swell indexes (event key minus one) that ScrubData marks as erroneous. Like
      /// dirtySpikes, it is appended to and never cleared.
      /// </summary>
      public List<int> dirtySags = new List<int>();
      /// <summary>
      /// Keyed by the event number stored in each header, with the header's file location and start
      /// time as the value. SeekToSpikeEvent looks up index+1, so a zero-based index only resolves
      /// when the keys run 1, 2, 3 and so on; a missing key makes the SortedList indexer throw
      /// KeyNotFoundException.
      /// </summary>
      public SortedList<int, EventInfo> SpikeEventInfo;
      /// <summary>
      /// Same key scheme as SpikeEventInfo: SeekToRushEvent reads entry index+1 for zero-based
      /// inrush index lookups.
      /// </summary>
      public SortedList<int, EventInfo> RushEventInfo;
      /// <summary>
      /// Same key scheme as SpikeEventInfo. GetExtraLocation also takes the largest FileLocation in
      /// this list to find where the data after the event region begins.
      /// </summary>
      public SortedList<int, EventInfo> SagSwellEventInfo;

      /// <summary>
      /// Shown from CalculateRecordTimes only when the first record's GPS type needs a user
      /// decision and no answer was supplied.
      /// </summary>
      private GPSUnreliableForm MainGPSUnreliableForm = new GPSUnreliableForm();

      /// <summary>
      /// Holds decoded per-record waveforms for GetWaveforms. The continuous-waveform detectors
      /// request overlapping one-cycle windows, so without this cache each record would be decoded
      /// again for every half-cycle step.
      /// </summary>
      private WaveformCache MainWaveformCache = new WaveformCache(10);

      /// <summary>
      /// Set by GetConcatRecords. GetNumberOfRealRecords indexes it whenever concatenated &gt; 0,
      /// so on such files GetConcatRecords must already have run; CalculateRecordAddresses calls
      /// it.
      /// </summary>
      private int[] m_ConcatRecords;

      #region Public Methods

      /// <summary>
      /// Passes every argument to FileBase; the loading steps run through the overridden
      /// ReadHeadersInfo, PartialInit and Init.
      /// </summary>
      public TSQFile(string fullPath, bool headerInfoOnly = false, DialogResult TheUseGPSTimestampsAnswer = DialogResult.None, Delegates.ProgressReporter OnProgress = null) : base(fullPath, headerInfoOnly, TheUseGPSTimestampsAnswer, OnProgress) { }

      /// <summary>
      /// True when the file name contains either of two fixed substrings. Callers then distrust the
      /// header's record and event counts and recount them by scanning the data.
      /// </summary>
      private bool WasCardRemoved()
      {
         return Filename.Contains("XXXX") || Filename.Contains("Q999");
      }

      /// <summary>
      /// Fills RMSRecordAddresses in chronological order and returns false only when the progress
      /// callback cancels. There are three layouts. Plain: records follow the header back to back.
      /// Wrapped: the last numWrapped indexes sit first in the file and index 0 follows them.
      /// Concatenated: a run-length table spreads numWrapped slots over real records and gap slots.
      /// With headerInfoOnly false, the plain/wrapped path also checks each record and truncates at
      /// the first bad one.
      /// </summary>
      private bool CalculateRecordAddresses(bool headerInfoOnly)
      {
         bool result = true;

         // Sized from the header count. The array is replaced or shrunk later in the method for
         // concatenated or corrupt files.
         RMSRecordAddresses = new long[HeadersInfo.NumberOfRecords];      
         // Wrapped example with NumberOfRecords 5, numWrapped 2, header length L and record length
         // R: [3]=L, [4]=L+R, [0]=L+2R. The loop further down then sets [1]=L+3R and [2]=L+4R.
         if (HeadersInfo.numWrapped > 0 && HeadersInfo.concatenated == 0)
         {
            // The first wrapped index is stored right after the header. Its successors follow one
            // RecordLength apart.
            RMSRecordAddresses[HeadersInfo.NumberOfRecords - HeadersInfo.numWrapped] = HeadersInfo.LengthInFile;
            for (int i = HeadersInfo.NumberOfRecords - HeadersInfo.numWrapped + 1; i < HeadersInfo.NumberOfRecords; i++)
            {
               RMSRecordAddresses[i] = RMSRecordAddresses[i - 1] + HeadersInfo.RecordLength;
            }
            // Chronological record 0 is stored right after the last wrapped record.
            RMSRecordAddresses[0] = RMSRecordAddresses.Last() + HeadersInfo.RecordLength;
         }
         else
         {
            // Without wrapping, or when the concatenation branch below overwrites everything,
            // record 0 starts right after the header.
            RMSRecordAddresses[0] = HeadersInfo.LengthInFile;
         }

         // For concatenated files numWrapped holds the total slot count, and the table alternates
         // counts. Even entries are real records stored back to back from L; odd entries are gap
         // slots that all point at one address. Table {3,2,4} gives L, L+R, L+2R, P, P, L+3R,
         // L+4R, L+5R, L+6R. The counts must sum to numWrapped, because the inner loops write by j
         // without a bound check.
         if (HeadersInfo.concatenated > 0)
         {
            RMSRecordAddresses = new long[HeadersInfo.numWrapped];
            int[] concatRecords = GetConcatRecords();
            int j = 0;
            int concatIndex = 0;
            // P in the example above: the address of the last record as counted by the header's
            // NumberOfRecords. Every gap slot reuses this address.
            long someOtherPosition = HeadersInfo.LengthInFile + (long)HeadersInfo.RecordLength * (HeadersInfo.NumberOfRecords - 1);
            long positionPointer = HeadersInfo.LengthInFile;

            do
            {
               // Progress is reported once per table entry, not once per record. Cancelling
               // returns false immediately and leaves the array partly filled.
               if (ReportCreationProgress != null)
               {
                  ActiveMessage = string.Format("Calculating RMS record address {0} of {1}...", j + 1, HeadersInfo.numWrapped);
                  Continue = ReportCreationProgress(ActiveMessage);

                  if (!Continue)
                  {
                     result = false;
                     return result;
                  }
               }

               // Even concatIndex means a run of stored records. Odd concatIndex means a run of
               // gap slots.
               int numRecordsWithPosition = concatRecords[concatIndex];

               if (concatIndex % 2 == 1)
               {
                  for (int jj = 0; jj < numRecordsWithPosition; jj++)
                  {
                     RMSRecordAddresses[j] = someOtherPosition; 
                     j++;
                  }
               }
               else
               {
                  for (int jj = 0; jj < numRecordsWithPosition; jj++)
                  {
                     RMSRecordAddresses[j] = positionPointer;
                     j++;
                     positionPointer += HeadersInfo.RecordLength;
                  }
               }
               concatIndex++;
            } while (j < HeadersInfo.numWrapped);
            // From here on NumberOfRecords includes gap slots. GetNumberOfRealRecords sums only
            // the even table entries to exclude them.
            HeadersInfo.NumberOfRecords = HeadersInfo.numWrapped;
         }
         else
         {
            // Fills indexes 1 up to the first wrapped index. Each address is one RecordLength past
            // the previous one, so without wrapping this covers every record.
            for (int i = 1; i < HeadersInfo.NumberOfRecords - HeadersInfo.numWrapped; i++)
            {
               if (ReportCreationProgress != null) 
               {
                  ActiveMessage = string.Format("Calculating RMS record address {0} of {1}...", i + 1, HeadersInfo.NumberOfRecords - HeadersInfo.numWrapped);
                  Continue = ReportCreationProgress(ActiveMessage);

                  // On cancel, result becomes false and the remaining addresses stay zero.
                  if (!Continue)
                  {
                     result = false;
                     break;
                  }
               }
               long position = RMSRecordAddresses[i - 1] + HeadersInfo.RecordLength;
               RMSRecordAddresses[i] = position;
               // The header-only path computes addresses arithmetically and never reads record
               // bytes.
               if (!headerInfoOnly)
               {
                  br.BaseStream.Seek(position, SeekOrigin.Begin);
                  // A record is accepted only if a full record fits before the end of the stream
                  // and its first byte is 'R'. Otherwise the count and address array are cut to
                  // the i records before it, a message is appended, and loading continues with
                  // result still true. For example, a bad byte at index 60 of 100 leaves
                  // NumberOfRecords = 60.
                  if (br.BaseStream.Position > br.BaseStream.Length - HeadersInfo.RecordLength || br.ReadByte() != 'R')
                  {
                     HeadersInfo.NumberOfRecords = i;
                     long[] tmpAddr = new long[i];
                     Array.Copy(RMSRecordAddresses, tmpAddr, i);
                     RMSRecordAddresses = tmpAddr;
                     ErrorMessage = "Corrupt data at Record #" + (i + 1) + ", processing data to this point.\n";
                     break;
                  }
               }
            }
         }

         return result;
      }

      /// <summary>
      /// Header-only counterpart of CalculateRecordTimes. It reads only the first and last records
      /// and stores their raw stored dates with IsValidGPSTime false. Entries between them stay
      /// null, but RecordTimes.First() and Last() are usable by the event recount methods.
      /// </summary>
      private void CalculateFirstAndLastRecordTimes()
      {
         const int StartRecord = 0;
         int endRecord = GetNumRecord() - 1;         
         RMSRecordPQPro start = (RMSRecordPQPro)GetRMSRecordFromDisk(StartRecord, false);
         RMSRecordPQPro end = (RMSRecordPQPro)GetRMSRecordFromDisk(endRecord, false);
         
         RecordTimes = new RecordTime[endRecord - StartRecord + 1];
         RecordTimes[StartRecord] = new RecordTime(false, start.m_DataStruct.RecordTime.GetDate());
         RecordTimes[endRecord] = new RecordTime(false, end.m_DataStruct.RecordTime.GetDate());
      }

      /// <summary>
      /// Compares the header's compressed-file flag with a fixed value. GetNearest512 uses the
      /// result to decide on alignment, and the spike and sag/swell readers use it to decide
      /// whether to reset their counts.
      /// </summary>
      public override bool IsCompressed()
      {
         return (HeadersInfo.HeaderStruct.H1.CompressedFileFlag == (CompressedFileFlag)56);
      }
      #endregion

      #region Protected Methods

      /// <summary>
      /// The record recount must run before CalculateRecordAddresses, because addresses are sized
      /// from NumberOfRecords. The event recount needs RecordTimes.First()/Last(), which
      /// CalculateFirstAndLastRecordTimes supplies. That is why this order is used.
      /// </summary>
      protected override void PartialInit()
      {
         if (WasCardRemoved())
         {
            ManuallySetRMSRecordCount();
         }

         Continue = CalculateRecordAddresses(true);
         if (Continue) CalculateFirstAndLastRecordTimes();
         if (Continue && WasCardRemoved() && !HeadersInfo.IsContinuous && HasWaveData())
         {
            ManuallySetEventCounts();
         }
      }

      protected override void Init()
      {
         //this is here because GetChannelType in HeaderInfo can use it
         AppContext.File = this;

         // Recounting comes first so that both the zero-record check and the address array use the
         // scanned count.
         if (WasCardRemoved()) 
         {
            ManuallySetRMSRecordCount();
         }

         // Also reached when a recount by scanning found no good records.
         if (HeadersInfo.NumberOfRecords == 0)
         {  
            throw new ArgumentException(string.Format("There are no records in file '{0}'.", Path.GetFileName(FullPath)));
         }

         // A file is rejected when bit 0 of the wrap flag is set.
         if (((int)HeadersInfo.HeaderStruct.H1.WrapFlag & 1) > 0)
         {
            throw new ArgumentException("Circular recording is no longer supported.  Please use PVII 1.7.0 for this file.");
         }

         LoggerString = "PQPro";
         // Created empty before any reading, so IEC-only and continuous files end up with empty
         // event lists rather than null ones. GetExtraLocation's fallback also relies on this
         // while addresses are being computed.
         SagSwellEventInfo = new SortedList<int, EventInfo>();
         SpikeEventInfo = new SortedList<int, EventInfo>();
         RushEventInfo = new SortedList<int, EventInfo>();

         // IEC-only files skip every step below. They get no record addresses, no record times and
         // no event headers.
         if (!IsIECOnly())
         {
            // Each stage reports progress first. A false answer returns from Init at once and
            // leaves the later tables unset.
            if (ReportCreationProgress != null)
            {
               ActiveMessage = "Calculating RMS record addresses...";
               Continue = ReportCreationProgress(ActiveMessage);
               if (!Continue) return;
            }

            // Full path: checks each record's leading byte and may truncate NumberOfRecords before
            // the times are computed.
            Continue = CalculateRecordAddresses(false);
            if (Continue)
            {
               if (ReportCreationProgress != null)
               {
                  ActiveMessage = "Calculating RMS record times...";
                  Continue = ReportCreationProgress(ActiveMessage);
                  if (!Continue) return;
               }

               // Needs RecordMSRecordAddresses, and the event recount below needs the times this
               // produces.
               CalculateRecordTimes();

               if (ReportCreationProgress != null)
               {
                  ActiveMessage = "Reading event headers...";
                  Continue = ReportCreationProgress(ActiveMessage);
                  if (!Continue) return;
               }

               if (!HeadersInfo.IsContinuous)
               {
                  // ManuallySetEventCounts filters events by the time span of the RMS records, so
                  // it must follow CalculateRecordTimes.
                  if (WasCardRemoved())
                  {
                     ManuallySetEventCounts();
                  }
                  ReadRushEventHeaders();
                  ReadSpikeEventHeaders();
                  ReadSagSwellEventHeaders();
                  // Turns the stored inrush value, read as a percentage, into scaled units in
                  // place: (iDecScale / 2 / 1.25) * (inrush1 / 100). With iDecScale 1000 and
                  // inrush1 50 this gives 400 * 0.5 = 200. Because it overwrites the field,
                  // running it a second time would scale the value twice.
                  HeadersInfo.inrush1 = (float)((HeadersInfo.iDecScale / 2f / 1.25) * (HeadersInfo.inrush1 / 100.0f));
                  // Same conversion for channel 4, using i4DecScale.
                  HeadersInfo.inrush4 = (float)((HeadersInfo.i4DecScale / 2f / 1.25) * (HeadersInfo.inrush4 / 100.0f));
               }
            }
         }
      }

      /// <summary>
      /// Starts from the record's timestamp and lets TimeHelper offset it by sampleNum within the
      /// record's numWaves cycles, using the sample rate the base class derives for that record.
      /// The GPS validity flag carries over from the record time.
      /// </summary>
      public RecordTime GetEventRecordSampleTime(int recordNum, int sampleNum, int numSamplesPerCycle, int numWaves)
      {
         RecordTime recordTime = GetRecordTime(recordNum);
         double sampleRate = GetSampleRate(recordNum, numSamplesPerCycle, numWaves);
         return new RecordTime(recordTime.IsValidGPSTime, TimeHelper.CalculateSampleTime(recordTime.Time, numSamplesPerCycle, numWaves, sampleNum, sampleRate));
      }

      /// <summary>
      /// Builds RecordTimes for every record. Record 0 is timed from its own contents, adjusted by
      /// the GPS policy. Each later record is timed relative to the one before it, so a wrong first
      /// time shifts every later time.
      /// </summary>
      private void CalculateRecordTimes()
      {
         // TimeHelper's offset is set through the type name, which makes it static state: loading
         // this file changes the offset for every other user of TimeHelper.
         TimeHelper.TIMEZONE_OFFSET_MINUTES = HeadersInfo.TimeZoneOffset;

         RecordTimes = new RecordTime[GetNumRecord()];

         TimeHelper.GPSTimestampType gpsType;

         // If the stored settings contain a voltage or current vector-angle trend, GPS timestamps
         // are accepted without asking anyone.
         PVIISettings settings = ReadPVIISettings(false);
         if (settings != null && settings.IsValid() && settings.TrendStorage != null)
         {
            if (settings.TrendStorage.GetYData(new QuantityUUID(QUANTITY.VOLTAGE_VECTOR_ANGLE)) != null || settings.TrendStorage.GetYData(new QuantityUUID(QUANTITY.CURRENT_VECTOR_ANGLE)) != null)
            {
               _UseGPSTimestampsAnswer = DialogResult.Yes;
            }
         }

         var firstRecord = GetRMSRecord(0, false) as RMSRecordPQPro;
         // gpsType reports how trustworthy the first record's GPS stamp looks and selects one of
         // the branches below.
         RecordTimes[0] = firstRecord.CalculateFirstRecordTime(out gpsType);

         HasGPSTimeStamps = false;
         // Unexpected type: GPS time is used unless the caller explicitly answered something other
         // than Yes or None. In that case record 0 is re-timed from the estimated time before the
         // start.
         if (gpsType == TimeHelper.GPSTimestampType.Unexpected)
         {
            if (_UseGPSTimestampsAnswer == DialogResult.Yes || _UseGPSTimestampsAnswer == DialogResult.None)
            {
               HasGPSTimeStamps = true;
            }
            else
            {
               RecordTimes[0] = firstRecord.CalculateRecordTime(GetEstimatedBeforeStartTime());
            }
         }
         else if (gpsType == TimeHelper.GPSTimestampType.Reliable_year2000)
         {
            if (_UseGPSTimestampsAnswer == DialogResult.None)
            {
               _UseGPSTimestampsAnswer = MainGPSUnreliableForm.ShowDialog();

               if (MainGPSUnreliableForm.DoNotAskAgain)
               {
                  if (_UseGPSTimestampsAnswer == DialogResult.Yes)
                  {
                     firstRecord.m_DataStruct.GPSMode = GPSMode.GPSFix;
                  }
                  else
                  {
                     firstRecord.m_DataStruct.GPSMode = GPSMode.Invalid;
                  }

                  WriteData(RMSRecordAddresses[0], EndianConverter.StructToBytes<RMSRecordStructTSQ>(firstRecord.m_DataStruct));
               }
            }
            
            if (_UseGPSTimestampsAnswer == DialogResult.Yes)
            {
               HasGPSTimeStamps = true;
            }
            else
            {
               RecordTimes[0] = firstRecord.CalculateRecordTime(GetEstimatedBeforeStartTime());
            }
         }
         else if (gpsType == TimeHelper.GPSTimestampType.Unreliable_1994)
         {
            // GPS stamps of this type are only reported to the user. RecordTimes[0] keeps the
            // value from CalculateFirstRecordTime, and HasGPSTimeStamps stays false.
            MessageBox.Show(string.Format("GPS receiver installed.  GPS timestamp is invalid.  {0} clock time will be used.", "PQPro"), 
               "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
         
         int TotalNumberOfRecords = GetNumRecord();
         if (TotalNumberOfRecords > 1)
         {
            // The callback index is zero-based from record 1, so record index+1 is timed from
            // RecordTimes[index]. The message shows index+2 as a one-based record number.
            ReadRMSRecords(1, TotalNumberOfRecords - 1, false, (index, rec) => 
            {
               if (ReportCreationProgress != null)
               {
                  ActiveMessage = string.Format("Retrieving RMS record timestamp {0} of {1}...", index + 1 + 1, TotalNumberOfRecords);
                  Continue = ReportCreationProgress(ActiveMessage);
               }
               
               RecordTimes[index + 1] = (rec as RMSRecordPQPro).CalculateRecordTime(RecordTimes[index].Time);
               // Returns whatever Continue holds, so a cancel from the progress callback reaches
               // ReadRMSRecords.
               return Continue;
            });
         }

         // Closes the log of problem records that the timing pass may have written to, and resets
         // its count for the next pass.
         if (TerribleRecordsLogStream != null)
         {
            TerribleRecordsCount = 0;
            TerribleRecordsLogStream.Dispose();
            TerribleRecordsLogStream = null;
         }
      }

      protected override HeadersInfoBase ReadHeadersInfo()
      {
         // Header length is worked out from the stream itself before anything is parsed. The bytes
         // are read from offset 0.
         byte[] headerInfoBytes = new byte[HeadersInfoTSQ.GetLengthInFile(br.BaseStream)];

         br.BaseStream.Seek(0, SeekOrigin.Begin);
         br.Read(headerInfoBytes, 0, headerInfoBytes.Length);

         // The typed header is stored in the field and also returned to the base class, so both
         // refer to the same object.
         HeadersInfo = new HeadersInfoTSQ(headerInfoBytes, true);

         return HeadersInfo;
      }

      /// <summary>
      /// Counts inrush headers by walking from the start of the inrush region. The walk stops at
      /// the first header that fails IsGood or whose start lies outside [first record time, last
      /// record time + Interval seconds]. With Interval 60 and a last record at 10:00:00, events up
      /// to 10:01:00 count. The step is exactly one record length, with no 512-byte alignment.
      /// </summary>
      private void ManuallySetInrushEventCount()
      {
         DateTime FirstTime = RecordTimes.First().Time;
         DateTime LastTime = RecordTimes.Last().Time.AddSeconds(HeadersInfo.Interval);
         DateTime EventStartTime;
         bool ShouldContinue;

         int NumRushEvents = 0;

         br.BaseStream.Seek(HeadersInfo.RushEventStartLocation, SeekOrigin.Begin);

         do
         {
            InrushEvent evt = EventRecordFactory.CreateInrushEventRecord(br.ReadBytes(512), HeadersInfo);
            EventStartTime = evt.GetStartTime().Time;
            ShouldContinue = false;
            if (evt.IsGood() && FirstTime <= EventStartTime && EventStartTime <= LastTime)
            {
               ShouldContinue = true;
               NumRushEvents++;

               //jump to the follow up event address
               br.BaseStream.Seek(HeadersInfo.RushEventRecordLength - 512, SeekOrigin.Current);
            }
         }
         while (ShouldContinue); 

         // Replaces the header's count with the number of inrush events the scan found.
         HeadersInfo.NumRushEvents = NumRushEvents;
      }

      /// <summary>
      /// Same walk as the inrush count, but it accepts on rightSpot instead of IsGood. Dirty
      /// headers keep the walk going without adding to the count.
      /// </summary>
      private void ManuallySetSpikeEventCount()
      {
         DateTime FirstTime = RecordTimes.First().Time;
         DateTime LastTime = RecordTimes.Last().Time.AddSeconds(HeadersInfo.Interval);
         DateTime EventStartTime;
         bool ShouldContinue;

         int NumSpikeEvents = 0;

         br.BaseStream.Seek(HeadersInfo.SpikeEventStartLocation, SeekOrigin.Begin);

         do
         {
            SpikeEvent evt = EventRecordFactory.CreateSpikeEventRecord(br.ReadBytes(512), HeadersInfo);
            EventStartTime = evt.GetStartTime().Time;
            ShouldContinue = false;

            //dirty check was added to deal with Q516
            if (evt.rightSpot && FirstTime <= EventStartTime && EventStartTime <= LastTime)
            {
               ShouldContinue = true;
               if (!evt.dirty)
               {
                  NumSpikeEvents++;
               }

               //jump to the follow up event address
               br.BaseStream.Seek(HeadersInfo.SpikeEventRecordLength - 512, SeekOrigin.Current);
            }
         }
         while (ShouldContinue);

         // Replaces the header's count with the number of clean spike events found.
         HeadersInfo.NumSpikeEvents = NumSpikeEvents;
      }

      /// <summary>
      /// Same walk over the sag/swell region using IsGood. Dirty headers are stepped over and not
      /// counted.
      /// </summary>
      private void ManuallySetSagSwellEventCount()
      {
         DateTime FirstTime = RecordTimes.First().Time;
         DateTime LastTime = RecordTimes.Last().Time.AddSeconds(HeadersInfo.Interval);
         DateTime EventStartTime;
         bool shouldContinue;

         int NumSagSwellEvents = 0;

         br.BaseStream.Seek(HeadersInfo.SagSwellEventStartLocation, SeekOrigin.Begin);

         do
         {
            SagSwellEvent evt = EventRecordFactory.CreateSagSwellEventRecord(br.ReadBytes(512), HeadersInfo);
            EventStartTime = evt.GetStartTime().Time;
            shouldContinue = false;
            if (evt.IsGood() && FirstTime <= EventStartTime && EventStartTime <= LastTime)
            {
               shouldContinue = true;
               if (!evt.dirty)
               {
                  NumSagSwellEvents++;
               }

               //jump to the follow up event address
               br.BaseStream.Seek(HeadersInfo.SagSwellEventRecordLength - 512, SeekOrigin.Current);
            }
         }
         while (shouldContinue);

         HeadersInfo.NumSagSwellEvents = NumSagSwellEvents;
      }

      /// <summary>
      /// Recounts RMS records by walking record headers from the end of the file header. A record
      /// counts only if it is IsGood and its computed time is strictly later than the previous one
      /// (the first is compared with the estimated time before the start). A short read at the end
      /// of the stream also stops the walk. The step sizes come from HeadersInfoBase's lengths.
      /// </summary>
      private void ManuallySetRMSRecordCount()
      {
         int offset = 0;
         int numRecs = 0;
         int numGoodRecs = 0;

         byte[] header;

         DateTime estimatedBeforeStart, estimatedStart;

         bool ShouldContinue;

         estimatedBeforeStart = GetEstimatedBeforeStartTime();

         br.BaseStream.Seek(HeadersInfo.LengthInFile, SeekOrigin.Begin);
         do
         {
            // The running position is passed as the record number when the record object is built.
            offset = numRecs;
            header = br.ReadBytes(HeadersInfoBase.RecordHeaderLength);
            ShouldContinue = false;

            if (header.Length == HeadersInfoBase.RecordHeaderLength)
            {
               var rec = CreateRMSRecord(offset, header) as RMSRecordPQPro;
               estimatedStart = rec.CalculateRecordTime(estimatedBeforeStart).Time;
               // Requiring strictly increasing times stops the walk at the first record that does
               // not continue the sequence, such as stale data after the last real record.
               if (rec.IsGood() && estimatedStart > estimatedBeforeStart)
               {
                  ShouldContinue = true;
                  estimatedBeforeStart = estimatedStart;
                  numGoodRecs++;

                  //jump to the follow up record address
                  br.BaseStream.Seek(HeadersInfoBase.RecordLength - HeadersInfoBase.RecordHeaderLength, SeekOrigin.Current);
               }
               numRecs++;
            }
         }
         while (ShouldContinue);

         // Only NumberOfRecords changes here. Addresses are computed later from this value.
         HeadersInfo.NumberOfRecords = numGoodRecs;
      }

      /// <summary>
      /// All three counts filter on RecordTimes, so this can run only after those times exist.
      /// </summary>
      private void ManuallySetEventCounts()
      {
         ManuallySetInrushEventCount();
         ManuallySetSpikeEventCount();
         ManuallySetSagSwellEventCount();
      }

      /// <summary>
      /// Reads NumRushEvents 512-byte headers from the start of the inrush region. After each
      /// header it skips the rest of the record and aligns to 512 bytes. The first unreadable or
      /// bad header truncates the count. Headers are sorted by start time and indexed by their own
      /// event number; a repeated event number makes SortedList.Add throw ArgumentException.
      /// </summary>
      private void ReadRushEventHeaders()
      {
         br.BaseStream.Seek(HeadersInfo.RushEventStartLocation, SeekOrigin.Begin);

         byte[] bytes = new byte[512];

         int i, j;

         long currentBinarysPosition = 0;
         RushEventInfo = new SortedList<int, EventInfo>();
         List<InrushEvent> events = new List<InrushEvent>();
         for (i = 0; i < HeadersInfo.NumRushEvents; i++)
         {
            // The address of the header's first byte. Seeks for this event go here, not to the
            // aligned position after it.
            long originalStartPosition = br.BaseStream.Position;

            // Read returns 0 only at the end of the stream, so that case is treated the same as a
            // corrupt header.
            if (br.Read(bytes, 0, bytes.Length) > 0)
            {
               EventRecord rec = EventRecordFactory.CreateInrushEventRecord(bytes, HeadersInfo);
               if (!rec.IsGood())
               {
                  HeadersInfo.NumRushEvents = i;
                  ErrorMessage += "Corrupt data at Current Inrush Event #" + (i + 1) + ", processing data to this point.\n";
                  break;
               }

               currentBinarysPosition = br.BaseStream.Position;

               // Skips the waveform part of the record before aligning, so the next header is read
               // from its start.
               br.BaseStream.Seek(currentBinarysPosition + (HeadersInfo.RushEventRecordLength - 512), SeekOrigin.Begin);
               GetNearest512();

               rec.SetFilePosition(originalStartPosition);
               events.Add(rec as InrushEvent);
            }
            else
            {
               HeadersInfo.NumRushEvents = i;
               ErrorMessage += "Corrupt data at Current Inrush Event #" + (i + 1) + ", processing data to this point.\n";
               break;
            }
         }

         events.Sort(CompareEventStarts);

         // Each loop pass either adds an event or truncates the count, so NumRushEvents equals
         // events.Count here.
         for (j = 0; j < HeadersInfo.NumRushEvents; j++)
         {
            RushEventInfo.Add(events[j].GetEventNumber(), events[j].GetEventInfo());
         }
      }

      /// <summary>
      /// Like ReadRushEventHeaders, except that dirty headers are stepped over without being
      /// indexed or stopping the read. A header that fails rightSpot truncates the count at its
      /// position.
      /// </summary>
      private void ReadSpikeEventHeaders()
      {

         long endPosition;

         byte[] bytes = new byte[512];

         int i;

         br.BaseStream.Seek(HeadersInfo.SpikeEventStartLocation, SeekOrigin.Begin);

         SpikeEventInfo = new SortedList<int, EventInfo>();
         List<SpikeEvent> events = new List<SpikeEvent>();
         for (i = 0; i < HeadersInfo.NumSpikeEvents; i++)
         {
            long originalStartPosition = br.BaseStream.Position;

            if (br.Read(bytes, 0, bytes.Length) > 0)
            {
               endPosition = br.BaseStream.Position;
               var rec = EventRecordFactory.CreateSpikeEventRecord(bytes, HeadersInfo);
               //the dirty check was created for PQP files that had some event headers that were a verbatim copy
               //of the ones before it
               if (!rec.dirty)
               {
                  //right spot check added to deal with Q516
                  if (!rec.rightSpot)
                  {
                     HeadersInfo.NumSpikeEvents = i;
                     ErrorMessage += "Corrupt data at Voltage Spike Event #" + (i + 1) + ", processing data to this point.\n";
                     break;
                  }
                  rec.SetFilePosition(originalStartPosition);
                  events.Add(rec);
               }

               // Runs for both dirty and clean headers, so stepping continues past skipped
               // records.
               br.BaseStream.Seek(endPosition + (HeadersInfo.SpikeEventRecordLength - 512), SeekOrigin.Begin);
               GetNearest512();
            }
            else
            {
               HeadersInfo.NumSpikeEvents = i;
               ErrorMessage += "Corrupt data at Voltage Spike Event #" + (i + 1) + ", processing data to this point.\n";
               break;
            }
         }

         events.Sort(CompareEventStarts);

         // For compressed files the count becomes the number of clean events indexed. Otherwise it
         // can stay larger than the index list when dirty headers were skipped.
         if (IsCompressed())
         {
            HeadersInfo.NumSpikeEvents = events.Count;
         }

         // Loops over the indexed events, not the header count, because dirty headers are absent
         // from the list.
         for (i = 0; i < events.Count; i++)
         {
            SpikeEventInfo.Add(events[i].GetEventNumber(), events[i].GetEventInfo());
         }
      }

      /// <summary>
      /// Same flow as ReadSpikeEventHeaders, but validated with IsGood. An empty read truncates
      /// before any parsing.
      /// </summary>
      private void ReadSagSwellEventHeaders()
      {
         long endPosition;

         byte[] bytes = new byte[512];

         int i;

         br.BaseStream.Seek(HeadersInfo.SagSwellEventStartLocation, SeekOrigin.Begin);

         SagSwellEventInfo = new SortedList<int, EventInfo>();
         List<SagSwellEvent> events = new List<SagSwellEvent>();
         for (i = 0; i < HeadersInfo.NumSagSwellEvents; i++)
         {
            long originalStartPosition = br.BaseStream.Position;

            if (br.Read(bytes, 0, bytes.Length) == 0)
            {
               HeadersInfo.NumSagSwellEvents = i;
               ErrorMessage += "Corrupt data at Voltage U/O Event #" + (i + 1) + ", processing data to this point.\n";
               break;
            }

            SagSwellEvent rec = EventRecordFactory.CreateSagSwellEventRecord(bytes, HeadersInfo);

            endPosition = br.BaseStream.Position;

            //the dirty check is in case a PQP exists with an event that was a verbatim copy of the one before it
            if (!rec.dirty)
            {
               if (!rec.IsGood())
               {
                  ErrorMessage += "Corrupt data at Voltage U/O Event #" + (i + 1) + ", processing data to this point.\n";
                  HeadersInfo.NumSagSwellEvents = i;
                  break;
               }
               rec.SetFilePosition(originalStartPosition);
               events.Add(rec);
            }

            br.BaseStream.Seek(endPosition + (HeadersInfo.SagSwellEventRecordLength - 512), SeekOrigin.Begin);
            GetNearest512();
         }

         events.Sort(CompareEventStarts);

         // As with spikes, compressed files take their count from the events actually indexed.
         if (IsCompressed())
         {
            HeadersInfo.NumSagSwellEvents = events.Count;
         }

         for (i = 0; i < events.Count; i++)
         {
            SagSwellEventInfo.Add(events[i].GetEventNumber(), events[i].GetEventInfo());
         }
      }

      /// <summary>
      /// Comparison for List.Sort. When both events return the same start-time object, the lower
      /// channel comes first; otherwise the earlier time comes first. It returns only -1 or 1, so
      /// two distinct start-time objects with the same time are ordered evt2 before evt1.
      /// </summary>
      public static int CompareEventStarts(EventRecord evt1, EventRecord evt2)
      {
         if (object.ReferenceEquals(evt1.GetStartTime(), evt2.GetStartTime()))
         {
            if (evt1.GetChannel() < evt2.GetChannel())
            {
               return -1;
            }
            return 1;
         }
         else
         {
            if (evt1.GetStartTime().Time < evt2.GetStartTime().Time)
            {
               return -1;
            }
            return 1;
         }
      }

      /// <summary>
      /// Three frequency values from the third header part, in fixed order 1, 2, 3.
      /// </summary>
      public int[] GetFreqs()
      {
         return new int[] { 
            HeadersInfo.HeaderStruct.H3.Freq1, 
            HeadersInfo.HeaderStruct.H3.Freq2, 
            HeadersInfo.HeaderStruct.H3.Freq3
         };
      }

      /// <summary>
      /// Frequency calibration values from the third header part, in the same order as GetFreqs.
      /// </summary>
      public int[] GetFreqCals()
      {
         return new int[] { 
            HeadersInfo.HeaderStruct.H3.FQ1Cal, 
            HeadersInfo.HeaderStruct.H3.FQ2Cal, 
            HeadersInfo.HeaderStruct.H3.FQ3Cal
         };
      }

      /// <summary>
      /// Packs 60 clamp calibration ints for one system frequency. [0..7] are the four clamp
      /// ratings paired with their channel-4 ratings. [8..23] are 16 gains, [24..39] DC offsets,
      /// [40..55] fine shifts and [56..59] coarse shifts. Callers depend on these fixed offsets.
      /// </summary>
      public int[] GetClampCalFactors(SystemFreq freq)
      {
         int[] clampCalFactors = new int[4 * 2 + 3 * 16 + 4];

         clampCalFactors[0] = HeadersInfo.HeaderStruct.H3.ClampCT1;
         clampCalFactors[1] = HeadersInfo.HeaderStruct.H3.ClampCT1_4;
         clampCalFactors[2] = HeadersInfo.HeaderStruct.H3.ClampCT2;
         clampCalFactors[3] = HeadersInfo.HeaderStruct.H3.ClampCT2_4;
         clampCalFactors[4] = HeadersInfo.HeaderStruct.H3.ClampCT3;
         clampCalFactors[5] = HeadersInfo.HeaderStruct.H3.ClampCT3_4;
         clampCalFactors[6] = HeadersInfo.HeaderStruct.H3.ClampCT4;
         clampCalFactors[7] = HeadersInfo.HeaderStruct.H3.ClampCT4_4;

         Array.Copy(((HeadersInfoTSQ)HeadersInfo).ReadClampGain(freq), 0, clampCalFactors, 8, 16);
         Array.Copy(((HeadersInfoTSQ)HeadersInfo).ReadClampDCOffset(freq), 0, clampCalFactors, 24, 16);
         Array.Copy(((HeadersInfoTSQ)HeadersInfo).ReadClampFineShift(freq), 0, clampCalFactors, 40, 16);
         Array.Copy(((HeadersInfoTSQ)HeadersInfo).ReadClampCoarseShift(freq), 0, clampCalFactors, 56, 4);
         return clampCalFactors;
      }

      /// <summary>
      /// Packs 45 flex calibration ints (3*2 + 12*3 + 3). [0..5] are the three flex ratings paired
      /// with channel-4 ratings, [6..17] gains, [18..29] DC offsets, [30..41] fine shifts and
      /// [42..44] coarse shifts.
      /// </summary>
      public int[] GetFlexCalFactors(SystemFreq freq)
      {
         int[] flexCalFactors = new int[3 * 2 + 12 * 3 + 3];

         flexCalFactors[0] = HeadersInfo.HeaderStruct.H3.FlexCT1;
         flexCalFactors[1] = HeadersInfo.HeaderStruct.H3.FlexCT1_4;
         flexCalFactors[2] = HeadersInfo.HeaderStruct.H3.FlexCT2;
         flexCalFactors[3] = HeadersInfo.HeaderStruct.H3.FlexCT2_4;
         flexCalFactors[4] = HeadersInfo.HeaderStruct.H3.FlexCT3;
         flexCalFactors[5] = HeadersInfo.HeaderStruct.H3.FlexCT3_4;

         Array.Copy(HeadersInfo.ReadFlexGain(freq), 0, flexCalFactors, 6, 12);
         Array.Copy(HeadersInfo.ReadFlexDCOffset(freq), 0, flexCalFactors, 18, 12);
         Array.Copy(HeadersInfo.ReadFlexFineShift(freq), 0, flexCalFactors, 30, 12);
         Array.Copy(HeadersInfo.ReadFlexCoarseShift(freq), 0, flexCalFactors, 42, 3);
         return flexCalFactors;
      }

      /// <summary>
      /// Packs 12 voltage calibration ints: [0..3] gain, [4..7] DC offset and [8..11] phase shift,
      /// one per channel.
      /// </summary>
      public int[] GetVoltageCalFactors(SystemFreq freq)
      {
         int[] voltageCalFactors = new int[3 * 4];

         Array.Copy(((HeadersInfoTSQ)HeadersInfo).ReadVoltageGain(freq), voltageCalFactors, 4);
         Array.Copy(((HeadersInfoTSQ)HeadersInfo).ReadDCOffset(freq), 0, voltageCalFactors, 4, 4);
         Array.Copy(((HeadersInfoTSQ)HeadersInfo).ReadVoltagePhaseShift(freq), 0, voltageCalFactors, 8, 4);
         return voltageCalFactors;
      }

      public MIVPrecisionCals GetMIVPrecisionCals()
      {
         return new MIVPrecisionCals(HeadersInfo);
      }

      /// <summary>
      /// Spikes use their own samples-per-cycle setting; every other event type uses the normal
      /// one.
      /// </summary>
      public int GetNumEventSamples(EventType type)
      {
         if (type == EventType.Spike)
         {
            return HeadersInfo.HeaderStruct.H2.SpikeSamplesPerCycle;
         }

         return HeadersInfo.NumSamplesPerCycle;
      }

      /// <summary>
      /// Cuts numWaves cycles from each channel of one event, starting at startCycle. With 128
      /// samples per cycle, startCycle 1.5 starts the copy at sample 192, and numWaves 4 copies 512
      /// samples. A channel-1 voltage slice of the same span serves as the reference. The RMS
      /// averages come from the RMS record whose index equals the event index. The harmonic
      /// analysis itself is done by the base GetHarmonics.
      /// </summary>
      private float[] GetEventHarmonics(EventType eventType, int recordNumber, QUANTITY quantity, int numWaves, double minHarm, double maxHarm, double startCycle, bool wantInterharmonics, bool showDC, SECOND_QUALIFIER secondQualifier)
      {
         int numSamplesPerCycle = (eventType == EventType.Spike) ? HeadersInfo.HeaderStruct.H2.SpikeSamplesPerCycle : HeadersInfo.NumSamplesPerCycle;
         int aggregatedSamplesPerCycle = numSamplesPerCycle * numWaves;
         List<float[]> waves = new List<float[]>();

         int numChannels = (quantity == QUANTITY.VOLTAGE) ? HeadersInfo.numVChan : HeadersInfo.numIChan;

         float scale = (quantity == QUANTITY.VOLTAGE) ? vScale : iScale;
         float v4Scale = (quantity == QUANTITY.VOLTAGE) ? this.v4Scale : this.i4Scale;

         EventRecord record = null;

         switch (eventType)
         {
            case EventType.Spike:
               record = GetSpikeEvent(recordNumber);
               break;
            case EventType.SagSwell:
               record = GetSagSwellEvent(recordNumber);
               break;
            case EventType.Inrush:
               record = GetInrushEvent(recordNumber);
               break;
         }

         for (int chan = 1; chan <= numChannels; chan++)
         {
            // From channel 4 onward the channel-4 scale applies, and scale keeps that value after
            // the loop.
            if (chan == 4)
            {
               chan = 4;
               scale = v4Scale;
            }

            float[] temp = (quantity == QUANTITY.VOLTAGE) ? record.ReadWaveVoltage((Channel)(chan - 1), scale, false) : record.ReadWaveCurrent((Channel)(chan - 1), scale, false);
            
            float[] t = new float[aggregatedSamplesPerCycle];
            // The event waveform must hold startCycle plus numWaves cycles, or Array.Copy throws
            // ArgumentException.
            Array.Copy(temp, (int)Math.Round(startCycle * numSamplesPerCycle), t, 0, aggregatedSamplesPerCycle);
            waves.Add(t);
         }

         var avgs = GetAVGRMSs(quantity, GetRMSRecord(recordNumber, false), I4Mode.Default); //rms record
         
         float[] tempVolt = record.ReadWaveVoltage(Channel.Ch1, scale, false);

         float[] tempVoltRef = new float[aggregatedSamplesPerCycle];
         Array.Copy(tempVolt, (int)Math.Round(startCycle * numSamplesPerCycle), tempVoltRef, 0, aggregatedSamplesPerCycle);
        
         return GetHarmonics(minHarm, maxHarm, numWaves, numSamplesPerCycle, waves, tempVoltRef, avgs, wantInterharmonics, showDC, secondQualifier, null);
      }

      /// <summary>
      /// Assembles a range of consecutive samples that can cross record boundaries. Example with
      /// 1280 samples per record: start 1200 and amount 128 take 80 samples from record 0 (starting
      /// at 1200) and 48 from record 1 (starting at 0). Only the first NumVChan/NumIChan output
      /// arrays are filled; the rest of the four slots stay null.
      /// </summary>
      private void GetWaveforms(int TheStartSampleNumber
         , int TheSampleAmount
         , I4Mode TheI4Mode
         , out float[][] TheVoltageWaveforms
         , out float[][] TheCurrentWaveforms)
      {
         int MAX_NUM_CHANS = 4;

         Channel[] TheChannels = new Channel[] { Channel.Ch1, Channel.Ch2, Channel.Ch3, Channel.Ch4 };
         int NumVChan = GetNumVChan(),
             NumIChan = GetNumIChan();
         float[] TheVScales = { vScale, vScale, vScale, v4Scale };
         float[] TheIScales = { iScale, iScale, iScale, i4Scale };
         int NumSamplesPerCycle = HeadersInfo.NumSamplesPerCycle;
         int NumSamplesPerRecord = HeadersInfo.NumWaveForms * NumSamplesPerCycle;
         int StartSampleNumber = TheStartSampleNumber;
         int EndSampleNumber = TheStartSampleNumber + TheSampleAmount - 1;
         int FirstRecordNumber = StartSampleNumber / NumSamplesPerRecord;
         int LastRecordNumber = EndSampleNumber / NumSamplesPerRecord;
         int MaxNumberOfRecords = LastRecordNumber - FirstRecordNumber + 1;
         int CopyDestination = 0;
         int NumSamplesToStillCopy = TheSampleAmount;
      
         TheVoltageWaveforms = new float[MAX_NUM_CHANS][];
         TheCurrentWaveforms = new float[MAX_NUM_CHANS][];
         for (int i = 0; i < MaxNumberOfRecords; i++)
         {
            int RecordNumber = i + FirstRecordNumber;
            WaveformCache.Key TheKey = new WaveformCache.Key(RecordNumber);
            // On a cache miss the whole record is loaded and every channel decoded once, so later
            // windows inside the same record are served from the cache.
            if (MainWaveformCache[TheKey] == null) 
            {
               RMSRecord TheRecord = GetRMSRecord(RecordNumber, true);
            
               float[][] TheV = new float[MAX_NUM_CHANS][];
               float[][] TheI = new float[MAX_NUM_CHANS][];
               for (int v = 0; v < NumVChan; v++)
               {
                  TheV[v] = TheRecord.ReadWaveVoltage(TheChannels[v], TheVScales[v], true);
               } 

               for (int j = 0; j < NumIChan; j++)
               {
                  TheI[j] = TheRecord.ReadWaveCurrent(TheChannels[j], TheIScales[j], true, TheI4Mode);
               }

               MainWaveformCache[TheKey] = new WaveformCache.Value(TheV, TheI);
            }

            float[][] TheCachedV = MainWaveformCache[TheKey].VoltageWaveforms,
                      TheCachedI = MainWaveformCache[TheKey].CurrentWaveforms;
            int CopySource = 0,
                NumSamplesToCopy = NumSamplesPerRecord;
            // Only the first record starts partway through. Later records are copied from their
            // first sample.
            if (i == 0)
            {
               CopySource = StartSampleNumber - NumSamplesPerRecord * FirstRecordNumber;
            }

            // Limits the copy to the end of this record and then to what is still owed. The last
            // record therefore supplies only the remainder.
            if (NumSamplesToCopy > NumSamplesPerRecord - CopySource)
            {
               NumSamplesToCopy = NumSamplesPerRecord - CopySource;
            }
            
            if (NumSamplesToCopy > NumSamplesToStillCopy)
            {
               NumSamplesToCopy = NumSamplesToStillCopy;
            }

            for (int v = 0; v < NumVChan; v++)
            {
               float[] TheVWaveform = TheCachedV[v];
               if (TheVoltageWaveforms[v] == null)
               {
                  TheVoltageWaveforms[v] = new float[TheSampleAmount];
               }
               Array.Copy(TheVWaveform
                  , CopySource
                  , TheVoltageWaveforms[v]
                  , CopyDestination
                  , NumSamplesToCopy);
            }
            for (int j = 0; j < NumIChan; j++)
            {
               float[] TheIWaveform = TheCachedI[j];
               if (TheCurrentWaveforms[j] == null)
               {
                  TheCurrentWaveforms[j] = new float[TheSampleAmount];
               }
               Array.Copy(TheIWaveform
                  , CopySource
                  , TheCurrentWaveforms[j]
                  , CopyDestination
                  , NumSamplesToCopy);
            }
            CopyDestination += NumSamplesToCopy;
            NumSamplesToStillCopy -= NumSamplesToCopy;
         }
      }

      /// <summary>
      /// Returns event sample data for a tab. Spike tabs always return waveforms. Sag/swell and
      /// inrush tabs return the waveform when the second qualifier is WAVE, and otherwise the RMS
      /// series for the quantity; an unhandled quantity gives an empty array. Any other tab type
      /// returns null.
      /// </summary>
      protected override float[] ProcessEventDataRequest(DataRequestArgs args)
      {
         float[] result = null;

         if (args.Code.TabType == TabType.VOLTAGE_SPIKE)
         {
            SpikeEvent evt = GetSpikeEvent(args.StartRecord);
            result = EventDataHelper.ReadEventWaveData(evt, args.Code.Quantity, HeadersInfo, vScale, v4Scale, iScale, i4Scale);
         }
         else if (args.Code.TabType == TabType.VOLTAGE_UO)
         {
            SagSwellEvent evt = GetSagSwellEvent(args.StartRecord);

            if (args.Code.SecondQualifier == SECOND_QUALIFIER.WAVE)
            {
               result = EventDataHelper.ReadEventWaveData(evt, args.Code.Quantity, HeadersInfo, vScale, v4Scale, iScale, i4Scale);
            }
            else
            {
               switch (args.Code.Quantity)
               {
                  case QUANTITY.VOLTAGE:
                     result = evt.ReadRMSVoltage(vScale, v4Scale);
                     break;

                  case QUANTITY.CURRENT:
                     result = evt.ReadRMSCurrent(iScale, i4Scale);
                     break;

                  case QUANTITY.LL_VOLTAGE:
                     result = evt.ReadRMSLLVoltage(vScale);
                     break;

                  default:
                     result = new float[0];
                     break;
               }
            }
         }
         else if (args.Code.TabType == TabType.CURRENT_INRUSH)
         {
            var evt = GetInrushEvent(args.StartRecord);

            if (args.Code.SecondQualifier == SECOND_QUALIFIER.WAVE)
            {
               result = EventDataHelper.ReadEventWaveData(evt, args.Code.Quantity, HeadersInfo, vScale, v4Scale, iScale, i4Scale);
            }
            else
            {
               switch (args.Code.Quantity)
               {
                  case QUANTITY.VOLTAGE:
                     result = evt.ReadRMSVoltage(vScale, v4Scale);
                     break;

                  case QUANTITY.CURRENT:
                     result = evt.ReadRMSCurrent(iScale, i4Scale);
                     break;

                  case QUANTITY.LL_VOLTAGE:
                     result = evt.ReadRMSLLVoltage(vScale);
                     break;

                  default:
                     result = new float[0];
                     break;
               }
            }
         }

         return result;
      }

      protected override float[] ProcessEventHarmonicsRequest(DataRequestArgs args)
      {
         // The harmonics request always starts at harmonic 0 and includes DC.
         EventType eventType = EventTypeHelper.TabTypeToEventType(args.Code.TabType);
         return GetEventHarmonics(eventType, args.StartRecord, args.Code.Quantity, 
            args.RecordsToShow, 0, args.MaxHarm, args.StartCycle, args.WantInterharmonics, true, args.Code.SecondQualifier);
      }

      protected override float[] ProcessCWEventDataRequest(DataRequestArgs Arguments, Action<int> Progress)
      {
         // Continuous-waveform event data comes from the event record passed in the request;
         // nothing is read from the file here.
         return Arguments.CWEventRecord.GetRequestResult(Arguments.Code).Data.YData;
      }

      /// <summary>
      /// Finds inrush events in continuous waveform data. A one-cycle window moves over the
      /// requested records in half-cycle steps, and each selected current channel's window RMS is
      /// compared with its threshold. A channel opens an event on crossing the threshold and
      /// records magnitudes for the post-trigger span. It then stays open until the RMS is no
      /// longer above the threshold and enough RMS steps have passed. Events still open at the end
      /// are emitted as they stand.
      /// </summary>
      protected override Records.EventRecords.Inrush.CWInrushEvent[] ProcessCWInrushEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress)
      {
         const int MaximumNumberOfChannels = 4;
         UpdateCWInrushesEventArgs TheArguments = Arguments.UpdateCWInrushesArgument;
         // Channels 1 to 3 share one threshold; channel 4 has its own.
         Dictionary<int, double> TheChannelOverThresholds = new Dictionary<int, double>
         { 
            { 1, TheArguments.OverThreshold }, 
            { 2, TheArguments.OverThreshold }, 
            { 3, TheArguments.OverThreshold }, 
            { 4, TheArguments.I4OverThreshold },
         };
         int NumVChan = GetNumVChan(),
             NumIChan = GetNumIChan();
         int SamplesPerCycle = HeadersInfo.NumSamplesPerCycle;
         int NumSamplesPerRecord = HeadersInfo.NumWaveForms * SamplesPerCycle;
         int OverlapSpacing = SamplesPerCycle / 2; //This value is a whole number.  Therefore the waveforms cannot be used through this method.
         int NumSamplesPerWave = SamplesPerCycle;
         int NumSamplesAnalyzed = SamplesPerCycle * TheArguments.WaveformCycles;
         // The window advances half a cycle per step, giving two RMS values per cycle, hence the
         // doubling.
         int NumPreTriggerRMSes = TheArguments.RMSCycles * 2;
         int NumPreTriggerSamples = (int)Math.Round(SamplesPerCycle * CWInrushEvent.GetNumberOfPreTriggerCycles(TheArguments.WaveformCycles));
         int NumPostTriggerSamples = NumSamplesAnalyzed - NumPreTriggerSamples;
         int NumPreTriggerValues = CWEventRecord.GetNumberOfPreTriggerRMSValues();
         int NumPostTriggerValues = NumPreTriggerRMSes - NumPreTriggerValues;
         // Absolute sample index where the search begins, derived from the requested start record.
         int StartSampleNumber = NumSamplesPerRecord * TheArguments.StartRecord;
         int NumSamples = NumSamplesPerRecord * TheArguments.NumberOfRecords;
         bool[] Channels = new bool[MaximumNumberOfChannels];
         int SampleNumber = 0;
         int StartSampleNumberOfDataRequest;
         int ReadLimit = NumSamplesPerWave;
         float[][] TheVoltageWaveforms, TheCurrentWaveforms;
         RMSTracker RMSes = new RMSTracker();
         InrushTracker TheEvent;
         InrushTracker[] TheEvents = new InrushTracker[MaximumNumberOfChannels];
         int RMSValueCount = 0;
         int Steps = 0;
         // Used only for progress reporting, as the step count for the requested sample span.
         int TotalSteps = (NumSamples - ReadLimit + 1) / OverlapSpacing;
         string TheMessageFormat = "Processed {0} of {1} records." + Environment.NewLine + "Found {2} inrushes.";
         List<CWInrushEvent> Result = new List<CWInrushEvent>();

         foreach (int TheChannel in TheArguments.Channels)
         {
            // Channel numbers are one-based. A value outside 1..4 makes this indexing throw
            // IndexOutOfRangeException.
            Channels[TheChannel - 1] = true;
         }

         while (SampleNumber + ReadLimit <= NumSamples)
         {
            StartSampleNumberOfDataRequest = StartSampleNumber + SampleNumber;
            GetWaveforms(StartSampleNumberOfDataRequest, ReadLimit, I4Mode.Default, out TheVoltageWaveforms, out TheCurrentWaveforms);
            
            ReportProgress(Steps, TotalSteps, string.Format(TheMessageFormat, SampleNumber / NumSamplesPerRecord, Arguments.NumRecord, Result.Count), Progress);

            RMSes.Supply(TheVoltageWaveforms, TheCurrentWaveforms);

            // Only current channels up to NumIChan are examined, and only those the caller
            // selected.
            for (int Index = 0; Index < NumIChan; Index++) //They are currents.
            {
               if (Channels[Index])  
               {
                  int TheChannel = Index + 1;
                  float VPrimaryRMS = Calculator.RMS(TheCurrentWaveforms[Index]);
                  float TriggerThreshold = (float)TheChannelOverThresholds[TheChannel];
                  // Absolute index of the last sample in the current window. It becomes the
                  // event's trigger sample.
                  int TriggerSampleNumber = StartSampleNumberOfDataRequest + ReadLimit - 1;

                  TheEvent = TheEvents[Index];

                  #region Trigger

                  // Only a channel with no open event can trigger, so each channel tracks at most
                  // one event at a time.
                  if (TheEvent == null && VPrimaryRMS > TriggerThreshold)
                  {
                     TheEvent = new InrushTracker();
                     TheEvent.Channel = TheChannel;
                     TheEvent.Flag = InrushTracker.OverFlags[TheChannel];
                     TheEvent.TriggerSampleNumber = TriggerSampleNumber;
                     TheEvent.TriggerRMSValueCount = RMSValueCount;
                  }

                  #endregion

                  if (TheEvent != null)
                  {
                     // Inside the post-trigger sample span, every window's RMS is recorded, along
                     // with its distance above the threshold.
                     if (TriggerSampleNumber <= TheEvent.TriggerSampleNumber + NumPostTriggerSamples)
                     {
                        TheEvent.Magnitudes.Add(VPrimaryRMS);
                        TheEvent.RelativeMagnitudes.Add(VPrimaryRMS - TriggerThreshold);
                     }
                     else
                     {
                        #region Last post-trigger RMS value

                        // After the span, the event closes only when the RMS is at or below the
                        // threshold and more than NumPostTriggerValues steps have passed since the
                        // trigger. Until then it stays open without recording further magnitudes.
                        if (!(VPrimaryRMS > TriggerThreshold) && RMSValueCount > TheEvent.TriggerRMSValueCount + NumPostTriggerValues)
                        {
                           // RMSes.Transfer is given the pre-trigger counts, so the RMS history
                           // that RMSes.Supply collected goes with the finished event.
                           RMSes.Transfer(TheEvent, NumPreTriggerValues, NumPreTriggerRMSes);
                           Result.Add(TheEvent.GetEvent(this, Result.Count + 1, TheChannel, NumSamplesPerRecord, NumSamplesAnalyzed, NumPreTriggerSamples));
                           TheEvent = null;
                        }

                        #endregion
                     }
                  }

                  TheEvents[Index] = TheEvent;
               }
            }

            SampleNumber += OverlapSpacing;
            RMSValueCount++;
            Steps++;
         }

         // Events still open when the data runs out are closed and numbered after the ones already
         // found.
         for (int Index = 0; Index < TheEvents.Length; Index++)
         {
            int TheChannel = Index + 1;
            TheEvent = TheEvents[Index];

            #region Last RMS value

            if (TheEvent != null)
            {
               RMSes.Transfer(TheEvent, NumPreTriggerValues, NumPreTriggerRMSes);
               Result.Add(TheEvent.GetEvent(this, Result.Count + 1, TheChannel, NumSamplesPerRecord, NumSamplesAnalyzed, NumPreTriggerSamples));
            }

            #endregion
         }

         ReportProgress(TotalSteps, TotalSteps, string.Format(TheMessageFormat, Arguments.NumRecord, Arguments.NumRecord, Result.Count), Progress);

         return Result.ToArray();
      }

      /// <summary>
      /// Finds spikes by comparing each sample of every selected voltage channel with the sample
      /// one cycle earlier. A difference at or above the threshold triggers the channel, which then
      /// cannot trigger again for the post-trigger sample count. Channels that trigger on the same
      /// sample share one event.
      /// </summary>
      protected override Records.EventRecords.Spike.CWSpikeEvent[] ProcessCWSpikeEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress)
      {
         const int MaximumNumberOfChannels = 4;
         UpdateCWSpikesEventArgs Argument = Arguments.UpdateCWSpikesArgument;
         int SamplesPerCycle = HeadersInfo.NumSamplesPerCycle;
         int NumWaveForms = HeadersInfo.NumWaveForms;
         int SamplesPerRecord = NumWaveForms * SamplesPerCycle;
         int NumberOfSamples = SamplesPerCycle * Argument.WaveformCycles;
         int NumberOfPreTriggerSamples = (int)Math.Round(CWSpikeEvent.GetNumberOfPreTriggerCycles() * SamplesPerCycle);
         int NumberOfPostTriggerSamples = NumberOfSamples - NumberOfPreTriggerSamples;
         float[][] PreviousVoltageData = new float[MaximumNumberOfChannels][];
         float[][] PastVoltageData = new float[MaximumNumberOfChannels][];
         List<int> InvolvedChannels = new List<int>();
         string MessageFormat = "Processed {0} of {1} records." + Environment.NewLine + "Found {2} spikes.";
         List<CWSpikeEvent> Result = new List<CWSpikeEvent>();
         bool[] Channels = new bool[MaximumNumberOfChannels];

         foreach (int i in Argument.Channels)
         {
            Channels[i - 1] = true;
         }

         int[] BoundarySamples = new int[MaximumNumberOfChannels];
         int Steps = 0;
         int TotalSteps = Arguments.NumRecord;
         int CurrentSample = Arguments.StartRecord * SamplesPerRecord;
         int CurrentEvent = 0;
         // Records arrive in order with a zero-based RecordCount. CurrentSample holds the absolute
         // sample index across records.
         ReadRMSRecords(Arguments.StartRecord, Arguments.NumRecord, true, (RecordCount, Record) =>
         {
            float[][] TheVoltageData = new float[MaximumNumberOfChannels][];

            ReportProgress(Steps, TotalSteps, string.Format(MessageFormat, RecordCount, Arguments.NumRecord, CurrentEvent), Progress);

            TheVoltageData[0] = Record.ReadWaveVoltage(Channel.Ch1, vScale, true);
            // Channels are read only up to the voltage channel count. Channel 4 uses its own
            // scale, and unread channels stay null and are never compared.
            if (GetNumVChan() > 1)
            {
               TheVoltageData[1] = Record.ReadWaveVoltage(Channel.Ch2, vScale, true);
               if (GetNumVChan() > 2)
               {
                  TheVoltageData[2] = Record.ReadWaveVoltage(Channel.Ch3, vScale, true);
                  if (GetNumVChan() > 3)
                  {
                     TheVoltageData[3] = Record.ReadWaveVoltage(Channel.Ch4, v4Scale, true);
                  }
               }
            }

            int Sample;
            do
            {
               // Sample is CurrentSample's position inside the current record. The loop ends
               // without advancing once it reaches SamplesPerRecord, so the next record continues
               // at the next absolute sample.
               Sample = CurrentSample - (Arguments.StartRecord + RecordCount) * SamplesPerRecord;

               if (Sample < SamplesPerRecord)
               {
                  // The sample one cycle back. If it falls before this record, it is taken from
                  // the previous record. For example, with 128 samples per cycle and 1280 per
                  // record, sample 50 compares with sample 1202 of the previous record.
                  int PastSample = Sample - SamplesPerCycle;

                  // Array.Copy of the jagged arrays copies only the channel array references, not
                  // the samples.
                  Array.Copy(TheVoltageData, PastVoltageData, PastVoltageData.Length);
                  if (PastSample < 0)
                  {
                     PastSample += SamplesPerRecord;
                     Array.Copy(PreviousVoltageData, PastVoltageData, PastVoltageData.Length);
                  }

                  InvolvedChannels.Clear();
                  for (int i = 0; i < MaximumNumberOfChannels; i++)
                  {
                     int InvolvedChannel = i + 1;
                     double Threshold = InvolvedChannel != 4 ? Argument.Threshold : Argument.V4Threshold;
                     // For the first requested record, PreviousVoltageData is all null, so samples
                     // whose comparison point is one cycle back in a previous record are skipped.
                     if (CurrentSample > BoundarySamples[i] && Channels[i] && PastVoltageData[i] != null && TheVoltageData[i] != null && Math.Abs(PastVoltageData[i][PastSample] - TheVoltageData[i][Sample]) >= Threshold)
                     {
                        BoundarySamples[i] = CurrentSample + NumberOfPostTriggerSamples;
                        InvolvedChannels.Add(InvolvedChannel);
                     }
                  }

                  if (InvolvedChannels.Count > 0)
                  {
                     // The event window starts NumberOfPreTriggerSamples - 1 samples before the
                     // trigger, so the trigger is the last pre-trigger sample. The timestamp comes
                     // from the trigger's record and in-record sample.
                     Result.Add(new CWSpikeEvent(HeadersInfo, CurrentEvent + 1, GetRecordSampleTime(RecordCount + Arguments.StartRecord, Sample).Time, InvolvedChannels.ToArray(), CurrentSample - (NumberOfPreTriggerSamples - 1), NumberOfSamples));
                     CurrentEvent++;
                  }

                  CurrentSample++;
               }
            }
            while (Sample < SamplesPerRecord);

            // Keeps this record's channel arrays for comparisons that reach back across the next
            // record boundary.
            Array.Copy(TheVoltageData, PreviousVoltageData, PreviousVoltageData.Length);
            Steps++;

            // This callback always returns true, so this method never asks ReadRMSRecords to stop.
            return true;
         });

         ReportProgress(Steps, TotalSteps, string.Format(MessageFormat, Arguments.NumRecord, Arguments.NumRecord, CurrentEvent), Progress);

         return Result.ToArray();
      }

      /// <summary>
      /// Same sliding half-cycle RMS scheme as the inrush search, applied to voltage channels with
      /// separate under and over thresholds. Duration counts the RMS steps spent inside the
      /// post-trigger span, and then any later steps while the RMS stays beyond the threshold of
      /// the triggering type.
      /// </summary>
      protected override Records.EventRecords.SagSwell.CWSagSwellEvent[] ProcessCWSagSwellEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress)
      {
         const int MaximumNumberOfChannels = 4;
         UpdateCWSagSwellsEventArgs TheArguments = Arguments.UpdateCWSagSwellsArgument;
         Dictionary<int, double> TheChannelUnderThresholds = new Dictionary<int, double>
         { 
            { 1, TheArguments.UnderThreshold }, 
            { 2, TheArguments.UnderThreshold }, 
            { 3, TheArguments.UnderThreshold }, 
            { 4, TheArguments.V4UnderThreshold },
         };
         Dictionary<int, double> TheChannelOverThresholds = new Dictionary<int, double>
         { 
            { 1, TheArguments.OverThreshold }, 
            { 2, TheArguments.OverThreshold }, 
            { 3, TheArguments.OverThreshold }, 
            { 4, TheArguments.V4OverThreshold },
         };
         int NumVChan = GetNumVChan(),
             NumIChan = GetNumIChan();
         int SamplesPerCycle = HeadersInfo.NumSamplesPerCycle;
         int NumSamplesPerRecord = HeadersInfo.NumWaveForms * SamplesPerCycle;
         int OverlapSpacing = SamplesPerCycle / 2; //This value is a whole number.  Therefore the waveforms cannot be used through this method.
         int NumSamplesPerWave = SamplesPerCycle;
         int NumSamplesAnalyzed = SamplesPerCycle * TheArguments.WaveformCycles;
         int NumPreTriggerRMSes = TheArguments.RMSCycles * 2;
         int NumPreTriggerSamples = (int)Math.Round(SamplesPerCycle * CWSagSwellEvent.GetNumberOfPreTriggerCycles(TheArguments.WaveformCycles));
         int NumPostTriggerSamples = NumSamplesAnalyzed - NumPreTriggerSamples;
         int NumPreTriggerValues = CWEventRecord.GetNumberOfPreTriggerRMSValues();
         int NumPostTriggerValues = NumPreTriggerRMSes - NumPreTriggerValues;
         int StartSampleNumber = NumSamplesPerRecord * TheArguments.StartRecord;
         int NumSamples = NumSamplesPerRecord * TheArguments.NumberOfRecords;
         bool[] Channels = new bool[MaximumNumberOfChannels];
         int SampleNumber = 0;
         int StartSampleNumberOfDataRequest;
         int ReadLimit = NumSamplesPerWave;
         float[][] TheVoltageWaveforms, TheCurrentWaveforms;
         RMSTracker RMSes = new RMSTracker();
         SagSwellTracker TheEvent;
         SagSwellTracker[] TheEvents = new SagSwellTracker[MaximumNumberOfChannels];
         int RMSValueCount = 0;
         int Steps = 0;
         int TotalSteps = (NumSamples - ReadLimit + 1) / OverlapSpacing;
         string TheMessageFormat = "Processed {0} of {1} records." + Environment.NewLine + "Found {2} sag/swells.";
         List<CWSagSwellEvent> Result = new List<CWSagSwellEvent>();

         foreach (int TheChannel in TheArguments.Channels)
         {
            Channels[TheChannel - 1] = true;
         }

         while (SampleNumber + ReadLimit <= NumSamples)
         {
            StartSampleNumberOfDataRequest = StartSampleNumber + SampleNumber;
            GetWaveforms(StartSampleNumberOfDataRequest, ReadLimit, I4Mode.Default, out TheVoltageWaveforms, out TheCurrentWaveforms);
            
            ReportProgress(Steps, TotalSteps, string.Format(TheMessageFormat, SampleNumber / NumSamplesPerRecord, Arguments.NumRecord, Result.Count), Progress);

            RMSes.Supply(TheVoltageWaveforms, TheCurrentWaveforms);

            for (int Index = 0; Index < NumVChan; Index++)
            {
               if (Channels[Index])
               {
                  int TheChannel = Index + 1;
                  float VPrimaryRMS = Calculator.RMS(TheVoltageWaveforms[Index]);
                  float UnderThreshold = (float)TheChannelUnderThresholds[TheChannel];
                  float OverThreshold = (float)TheChannelOverThresholds[TheChannel];
                  int TriggerSampleNumber = StartSampleNumberOfDataRequest + ReadLimit - 1;

                  TheEvent = TheEvents[Index];

                  #region Trigger

                  if (TheEvent == null && (VPrimaryRMS < UnderThreshold || VPrimaryRMS > OverThreshold))
                  {
                     TheEvent = new SagSwellTracker();
                     TheEvent.Channel = TheChannel;
                     if (VPrimaryRMS < UnderThreshold)
                     {
                        TheEvent.Type = SagSwellTracker.EventType.Under;
                        TheEvent.Flag = SagSwellTracker.UnderFlags[TheChannel];
                     }
                     // The over test runs second, so if both thresholds were crossed at once, Over
                     // would set the type and flag.
                     if (VPrimaryRMS > OverThreshold)
                     {
                        TheEvent.Type = SagSwellTracker.EventType.Over;
                        TheEvent.Flag = SagSwellTracker.OverFlags[TheChannel];
                     }
                     TheEvent.TriggerSampleNumber = TriggerSampleNumber;
                     TheEvent.TriggerRMSValueCount = RMSValueCount;
                  }

                  #endregion

                  if (TheEvent != null)
                  {
                     if (TriggerSampleNumber <= TheEvent.TriggerSampleNumber + NumPostTriggerSamples)
                     {
                        TheEvent.Duration++;
                        TheEvent.Magnitudes.Add(VPrimaryRMS);
                        if (TheEvent.Type == SagSwellTracker.EventType.Under)
                        {
                           TheEvent.RelativeMagnitudes.Add(VPrimaryRMS - UnderThreshold);
                        }
                        if (TheEvent.Type == SagSwellTracker.EventType.Over)
                        {
                           TheEvent.RelativeMagnitudes.Add(VPrimaryRMS - OverThreshold);
                        }
                     }
                     else
                     {
                        #region Last post-trigger RMS value

                        // && binds tighter than ||, so this reads as (Under and still below) or
                        // (Over and still above). A continuing excursion extends Duration and
                        // keeps the event open.
                        if (TheEvent.Type == SagSwellTracker.EventType.Under && VPrimaryRMS < UnderThreshold || TheEvent.Type == SagSwellTracker.EventType.Over && VPrimaryRMS > OverThreshold)
                        {
                           TheEvent.Duration++;
                        }
                        else if (RMSValueCount > TheEvent.TriggerRMSValueCount + NumPostTriggerValues)
                        {
                           RMSes.Transfer(TheEvent, NumPreTriggerValues, NumPreTriggerRMSes);

                           Result.Add(TheEvent.GetEvent(this, Result.Count + 1, TheChannel, NumSamplesPerRecord, NumSamplesAnalyzed, NumPreTriggerSamples));
                           TheEvent = null;
                        }

                        #endregion
                     }
                  }

                  TheEvents[Index] = TheEvent;
               }
            }

            SampleNumber += OverlapSpacing;
            RMSValueCount++;
            Steps++;
         }

         for (int Index = 0; Index < TheEvents.Length; Index++)
         {
            int TheChannel = Index + 1;
            TheEvent = TheEvents[Index];

            #region Last RMS value

            if (TheEvent != null)
            {
               RMSes.Transfer(TheEvent, NumPreTriggerValues, NumPreTriggerRMSes);
               Result.Add(TheEvent.GetEvent(this, Result.Count + 1, TheChannel, NumSamplesPerRecord, NumSamplesAnalyzed, NumPreTriggerSamples));
            }

            #endregion
         }

         ReportProgress(TotalSteps, TotalSteps, string.Format(TheMessageFormat, Arguments.NumRecord, Arguments.NumRecord, Result.Count), Progress);

         return Result.ToArray();
      }

      /// <summary>
      /// Rounds 2 * VDecScale / 2.5. For example, 500 becomes 400.
      /// </summary>
      public override int GetVDecScale()
      {
         return (int)Math.Round(2 * HeadersInfo.HeaderStruct.H1.VDecScale / 2.5);
      }

      /// <summary>
      /// Same conversion applied to the channel-4 value.
      /// </summary>
      public override int GetV4DecScale()
      {
         return (int)Math.Round(2 * HeadersInfo.HeaderStruct.H1.V4DecScale / 2.5);
      }

      protected override Type GetRMSType() { return typeof(RMSRecordPQPro); }

      /// <summary>
      /// True when any of the three event counts is positive.
      /// </summary>
      public override bool HasEvents()
      {
         return NumSpikeEvents() + NumSagSwellEvents() + NumRushEvents() > 0;
      }

      public override bool HasEvents(EventType TheEventType)
      {
         bool Result;

         // Only spike, inrush and sag/swell are handled. Any other type throws
         // NotSupportedException.
         Result = TheEventType == EventType.Spike
            ? NumSpikeEvents() > 0
            : TheEventType == EventType.Inrush
               ? NumRushEvents() > 0
               : TheEventType == EventType.SagSwell
                  ? NumSagSwellEvents() > 0
                  : throw new NotSupportedException(string.Format("The event type '{0}' is not supported.", TheEventType));

         return Result;
      }

      public override int NumSpikeEvents()
      {
         return HeadersInfo.NumSpikeEvents;
      }

      public override int NumSagSwellEvents()
      {
         return HeadersInfo.NumSagSwellEvents;
      }

      public override int NumRushEvents()
      {
         return HeadersInfo.NumRushEvents;
      }

      /// <summary>
      /// Only IEC-only files report no communications.
      /// </summary>
      public override bool HasCommunications()
      {
         return !IsIECOnly();
      }

      /// <summary>
      /// Returns NumberOfEvents consecutive raw event records starting at StartEvent, located by
      /// start + index * record length rather than through the index lists. Bytes 1 to 3 of each
      /// copy are overwritten with a 24-bit big-endian event number starting at
      /// NewStartEventNumber. For example, 70000 becomes 0x01 0x11 0x70. Numbers above 0xFFFFFF
      /// keep only their low 24 bits.
      /// </summary>
      public byte[] GetEventData(EventType Type, int StartEvent, int NumberOfEvents, int NewStartEventNumber)
      {
         int j;
         byte[] eventData;
         // The seek and read must not interleave with other readers of br.
         lock (br)
         {
            j = 1;
            if (Type == EventType.Inrush)
            {
               br.BaseStream.Seek(HeadersInfo.RushEventStartLocation + StartEvent * HeadersInfo.RushEventRecordLength, SeekOrigin.Begin);
               eventData = br.ReadBytes(NumberOfEvents * HeadersInfo.RushEventRecordLength);
               for (int i = StartEvent; i < StartEvent + NumberOfEvents; i++)
               {
                  eventData[j + 0] = (byte)((NewStartEventNumber / 0x10000) % 0x100);
                  eventData[j + 1] = (byte)((NewStartEventNumber / 0x100) % 0x100);
                  eventData[j + 2] = (byte)((NewStartEventNumber) % 0x100);

                  j += HeadersInfo.RushEventRecordLength;
                  NewStartEventNumber++;
               }
            }
            else if (Type == EventType.SagSwell)
            {
               br.BaseStream.Seek(HeadersInfo.SagSwellEventStartLocation + StartEvent * HeadersInfo.SagSwellEventRecordLength, SeekOrigin.Begin);
               eventData = br.ReadBytes(NumberOfEvents * HeadersInfo.SagSwellEventRecordLength);
               for (int i = StartEvent; i < StartEvent + NumberOfEvents; i++)
               {
                  eventData[j + 0] = (byte)((NewStartEventNumber / 0x10000) % 0x100);
                  eventData[j + 1] = (byte)((NewStartEventNumber / 0x100) % 0x100);
                  eventData[j + 2] = (byte)((NewStartEventNumber) % 0x100);

                  j += HeadersInfo.SagSwellEventRecordLength;
                  NewStartEventNumber++;
               }
            }
            else
            {
               br.BaseStream.Seek(HeadersInfo.SpikeEventStartLocation + StartEvent * HeadersInfo.SpikeEventRecordLength, SeekOrigin.Begin);
               eventData = br.ReadBytes(NumberOfEvents * HeadersInfo.SpikeEventRecordLength);
               for (int i = StartEvent; i < StartEvent + NumberOfEvents; i++)
               {
                  eventData[j + 0] = (byte)((NewStartEventNumber / 0x10000) % 0x100);
                  eventData[j + 1] = (byte)((NewStartEventNumber / 0x100) % 0x100);
                  eventData[j + 2] = (byte)((NewStartEventNumber) % 0x100);

                  j += HeadersInfo.SpikeEventRecordLength;
                  NewStartEventNumber++;
               }
            }
         }
         return eventData;
      }

      /// <summary>
      /// Dispatches on event type. An unlisted type returns a fixed message instead of throwing.
      /// </summary>
      public string GetEventDescription(EventType type, int eventIndex)
      {
         switch(type)
         {
            case EventType.Inrush:
               return GetRushEventDescription(eventIndex);
            case EventType.SagSwell:
               return GetSagEventDescription(eventIndex);
            case EventType.Spike:
               return GetSpikeEventDescription(eventIndex);
            default:
               return "Invalid event index";
         }
      }

      private string GetSpikeEventDescription(int spikeNum)
      {
         SpikeEvent spike = GetSpikeEvent(spikeNum);
         // Flag, event number and a millisecond-precision start timestamp.
         return spike.flag + " #" + spike.GetEventNumber() + " " + spike.GetStartTime().Time.ToString("yyyy/MM/dd HH:mm:ss.fff");
      }

      private string GetSagEventDescription(int sagNum)
      {
         SagSwellEvent sag = GetSagSwellEvent(sagNum);
         // Twice the frequency gives half cycles per second, so Duration is treated as a count of
         // half cycles. At 60 Hz, Duration 300 is 300 / 120 = 2.5 s.
         float halfCycleLength = this.GetFrequency(sag.GetStartTime().Time) * 2;
         double durationSeconds = (sag.Duration) / halfCycleLength;
         var duration = sag.GetStartTime().Time.AddSeconds(durationSeconds) - sag.GetStartTime().Time;
         string flag = sag.sagFlag;
         // For events of 2 s or more, the flag keeps its first three characters, and the rest is
         // replaced with Over if it equals the Swell resource text, otherwise with Under.
         if (duration.TotalSeconds >= 2)
         {
            string temp = sag.sagFlag.Substring(3);
            flag = sag.sagFlag.Substring(0, 3);
            if (temp == Properties.Resources.Swell)
            {
               flag += Properties.Resources.Over;
            }
            else
            {
               flag += Properties.Resources.Under;
            }
         }
         return flag + " #" + sag.GetEventNumber() + " " + sag.GetStartTime().Time.ToString("yyyy/MM/dd HH:mm:ss.fff");
      }

      private string GetRushEventDescription(int rushNum)
      {
         InrushEvent rush = GetInrushEvent(rushNum);
         return rush.type + " #" + rush.GetEventNumber() + " " + rush.GetStartTime().Time.ToString("yyyy/MM/dd HH:mm:ss.fff");
      }

      /// <summary>
      /// Returns null for non-TSQ files. Otherwise it loads every indexed spike by zero-based
      /// position and throws if any loaded spike is dirty.
      /// </summary>
      public List<SpikeEvent> GetSpikeEvents()
      {
         List<SpikeEvent> events = null;
         if (HeadersInfo.FileType == FileType.TSQ)
         {
            events = new List<SpikeEvent>();
            
            for (int i = 0; i < SpikeEventInfo.Count; i++)
            {
               SpikeEvent evt = GetSpikeEvent(i);
               if (!evt.dirty)
               {
                  events.Add(evt);
               }
               else //PQP exists with more event headers than are actually present!
               {
                  throw new Exception("Spike event is dirty... whatever that means");
               }
            }
         }

         return events;
      }

      public List<SagSwellEvent> GetSagSwellEvents()
      {
         List<SagSwellEvent> events = null;

         if (HeadersInfo.FileType == FileType.TSQ)
         {
            events = new List<SagSwellEvent>();
            for (int i = 0; i < SagSwellEventInfo.Count; i++)
            {
               SagSwellEvent evt = GetSagSwellEvent(i);
               if(!evt.dirty)
               {
                  // The magnitude factors are taken while the scale is switched to flat, then the
                  // scale is switched back to dynamic. Indexes [0]/[1] give the channel 1-3
                  // voltage factor, [4]/[5] the channel-4 factor, and the extended [0]/[1] the
                  // external voltage factor.
                  this.ChangeScaleToFlat();
                  evt.SetMagnitudeScale(vScale, v4Scale,
                      (double)this.GetFactors()[0] / (double)this.GetFactors()[1],
                      (double)this.GetFactors()[4] / (double)this.GetFactors()[5],
                      (double)this.GetExtFactors()[0] / (double)this.GetExtFactors()[1]);
                  this.ChangeScaleToDynamic();
                  events.Add(evt);
               }
               else //PQP exists with more event headers than are actually present!
               {
                  throw new Exception("Sag event is dirty... whatever that means");
               }
            }
         }

         return events;
      }

      /// <summary>
      /// Like GetSagSwellEvents, but it uses current factors ([2]/[3], [6]/[7] and extended
      /// [2]/[3]) and has no dirty check.
      /// </summary>
      public List<InrushEvent> GetInrushEvents()
      {
         List<InrushEvent> events = null;
         if (HeadersInfo.FileType == FileType.TSQ)
         {
            events = new List<InrushEvent>();
            for (int i = 0; i < RushEventInfo.Count; i++)
            {
               InrushEvent evt = GetInrushEvent(i);
               this.ChangeScaleToFlat();
               evt.SetMagnitude(iScale, i4Scale,
                   (double)this.GetFactors()[2] / (double)this.GetFactors()[3],
                   (double)this.GetFactors()[6] / (double)this.GetFactors()[7],
                   (double)this.GetExtFactors()[2] / (double)this.GetExtFactors()[3]);
               this.ChangeScaleToDynamic();
               events.Add(evt);
            }
         }

         return events;
      }

      /// <summary>
      /// GetSpikeEvents etc. return null for non-TSQ files, so ToArray throws
      /// NullReferenceException there.
      /// </summary>
      public EventRecord[] GetEventRecords(EventType TheType)
      {
         EventRecord[] Result;

         Result = TheType == EventType.Spike
            ? GetSpikeEvents().ToArray()
            : TheType == EventType.Inrush
                  ? GetInrushEvents().ToArray()
                  : TheType == EventType.SagSwell
                        ? GetSagSwellEvents().ToArray()
                        : throw new NotSupportedException(string.Format("Event type '{0}' is not supported.", TheType));

         return Result;
      }

      public int GetNumEventCyclesAndSamples(EventType type)
      {
         switch (type)
         {
            case EventType.Spike:
               // Spike sample count from half cycles: for example, 4 half cycles * 1024 samples
               // per cycle / 2 = 2048.
               return HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVSpike * HeadersInfo.HeaderStruct.H2.SpikeSamplesPerCycle / 2;
            case EventType.SagSwell:
               // The larger of the waveform sample count (cycles * samples per cycle) and the
               // stored RMS half-cycle count.
               return Math.Max((int)HeadersInfo.HeaderStruct.H2.NumCyclesPerVSagSwell * HeadersInfo.NumSamplesPerCycle, (int)HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVUORMS);
            case EventType.Inrush:
               return Math.Max((int)HeadersInfo.HeaderStruct.H2.NumCyclesPerIRush * HeadersInfo.NumSamplesPerCycle, (int)HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerIRushRMS);
            default:
               throw new Exception("Invalid event type");
         }
      }

      public int GetNumEventCycles(EventType type)
      {
         switch (type)
         {
            case EventType.Spike:
               // Spikes report half cycles, while sag/swell and inrush report whole cycles.
               return HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVSpike;
            case EventType.SagSwell:
               return (int)HeadersInfo.HeaderStruct.H2.NumCyclesPerVSagSwell;
            case EventType.Inrush:
               return (int)HeadersInfo.HeaderStruct.H2.NumCyclesPerIRush;
            default:
               throw new Exception("Invalid event type");
         }
      }

      /// <summary>
      /// Only inrush and sag/swell events carry RMS series. Spikes throw.
      /// </summary>
      public int GetNumEventRMSSamples(EventType type)
      {
         switch (type)
         {
            case EventType.Inrush:
               return (int)HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerIRushRMS;
            case EventType.SagSwell:
               return (int)HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVUORMS;
            default:
               throw new Exception("Invalid event type for RMS");
         }
      }

      public override string GetCTRating()
      {
         // The CT rating followed by "A" and its type text.
         return HeadersInfo.GetCTRating() + "A " + HeadersInfo.GetCTTypeString();
      }

      public string GetCT4Rating()
      {
         return HeadersInfo.GetCT4Rating() + "A " + HeadersInfo.GetCT4TypeString();
      }

      /// <summary>
      /// Ratings for clamps 1 to 4, then flex 1 to 3, each with an "A" suffix.
      /// </summary>
      public string[] GetClamps()
      {
         return new string[] { 
            HeadersInfo.HeaderStruct.H3.ClampCT1 + "A", 
            HeadersInfo.HeaderStruct.H3.ClampCT2 + "A", 
            HeadersInfo.HeaderStruct.H3.ClampCT3 + "A", 
            HeadersInfo.HeaderStruct.H3.ClampCT4 + "A", 
            HeadersInfo.HeaderStruct.H3.FlexCT1 + "A", 
            HeadersInfo.HeaderStruct.H3.FlexCT2 + "A", 
            HeadersInfo.HeaderStruct.H3.FlexCT3 + "A" 
         };
      }

      public string GetSpare()
      {
         return HeadersInfo.HeaderStruct.H3.SpareCT4 + "A";
      }

      /// <summary>
      /// Channel-4 ratings in the same order as GetClamps.
      /// </summary>
      public string[] GetCh4Clamps()
      {
         return new string[] { 
            HeadersInfo.HeaderStruct.H3.ClampCT1_4 + "A", 
            HeadersInfo.HeaderStruct.H3.ClampCT2_4 + "A", 
            HeadersInfo.HeaderStruct.H3.ClampCT3_4 + "A", 
            HeadersInfo.HeaderStruct.H3.ClampCT4_4 + "A", 
            HeadersInfo.HeaderStruct.H3.FlexCT1_4 + "A", 
            HeadersInfo.HeaderStruct.H3.FlexCT2_4 + "A", 
            HeadersInfo.HeaderStruct.H3.FlexCT3_4 + "A" 
         };
      }

      public string GetCh4Spare()
      {
         return HeadersInfo.HeaderStruct.H3.SpareCT4_4 + "A";
      }

      /// <summary>
      /// Moves the stream forward to the next 512-byte boundary. For example, position 1300 leaves
      /// remainder 276, so the seek moves 236 bytes to 1536. This is skipped for compressed files,
      /// and for files whose samples per cycle is 256 while the spike samples per cycle is 1024.
      /// </summary>
      public void GetNearest512()
      {
         if (!IsCompressed() && (HeadersInfo.NumSamplesPerCycle != 256 || HeadersInfo.HeaderStruct.H2.SpikeSamplesPerCycle != 1024))
         {
            long tempKey = br.BaseStream.Position % 512;
            if (tempKey != 0)
            {
               br.BaseStream.Seek(512 - tempKey, SeekOrigin.Current);
            }
         }
      }

      public double[] GetUnscaledEventLimits(EventType type)
      {
         if (type == EventType.Inrush)
         {
            // The inrush values were already rescaled in place by Init, so unscaled here means
            // without the file scale factors.
            return new double[] { HeadersInfo.inrush1, HeadersInfo.inrush4 };
         }
         else if (type == EventType.Spike)
         {
            return new double[] { HeadersInfo.transVolt1, HeadersInfo.transVolt4 };  //set to 200V V1-V3 and 1.414V V4 by default for the transient location.
         }
         else if (type == EventType.SagSwell)
         {
            // Four over limits, then four under limits, channels 1 to 4.
            return new double[] { HeadersInfo.v1Over, HeadersInfo.v2Over, HeadersInfo.v3Over, HeadersInfo.v4Over,
                                  HeadersInfo.v1Under, HeadersInfo.v2Under, HeadersInfo.v3Under, HeadersInfo.v4Under };
         }

         return new double[0];
      }

      /// <summary>
      /// Applies the file scale factors to the limits. Channels 1 to 3 also take the external
      /// factor; channel 4 takes only its own factor.
      /// </summary>
      public double[] GetEventLimits(EventType type)
      {
         var factor = (double)this.GetFactors()[0] / (double)this.GetFactors()[1]; //v1234 scale factor
         var factor4 = (double)this.GetFactors()[4] / (double)this.GetFactors()[5]; //v4 scale factor

         var ifactor = (double)this.GetFactors()[2] / (double)this.GetFactors()[3]; //I1234 scale factor
         var ifactor4 = (double)this.GetFactors()[6] / (double)this.GetFactors()[7]; //I4 scale factor

         var ext_factor = (double)this.GetExtFactors()[0] / (double)this.GetExtFactors()[1]; //v ext scale factor
         var ext_ifactor = (double)this.GetExtFactors()[2] / (double)this.GetExtFactors()[3]; //I ext scale factor

         if (type == EventType.Inrush)
         {
            return new double[] { HeadersInfo.inrush1 * ifactor * ext_ifactor,
               HeadersInfo.inrush4 * ifactor4 };
         }
         else if (type == EventType.Spike)
         {
            return new double[] { HeadersInfo.transVolt1 * factor * ext_factor,
                                  HeadersInfo.transVolt4 * factor4 };  //set to 200V V1-V3 and 1.414V V4 by default for the transient location.
         }
         else if (type == EventType.SagSwell)
         {
            return new double[] { HeadersInfo.v1Over * factor * ext_factor, HeadersInfo.v2Over * factor * ext_factor, HeadersInfo.v3Over * factor * ext_factor, 
                                  HeadersInfo.v4Over * factor4,
                                  HeadersInfo.v1Under * factor * ext_factor, HeadersInfo.v2Under * factor * ext_factor, HeadersInfo.v3Under * factor * ext_factor, 
                                  HeadersInfo.v4Under * factor4 };
         }

         return new double[0];
      }

      /// <summary>
      /// Finds where the content after the event records begins. That is just past the furthest
      /// sag/swell record, or, when none are indexed, start + length * count. The concatenation
      /// table is then added. IEC-only files return the header length.
      /// </summary>
      protected override long GetExtraLocation()
      {
         long extraPosition = HeadersInfo.LengthInFile;
         if (!IsIECOnly())
         {
            if (HeadersInfo.FileType == FileType.TSQ)
            {
               // During CalculateRecordAddresses the lists are still empty or null, so the
               // fallback formula is what places the concatenation table.
               if (SagSwellEventInfo != null && SagSwellEventInfo.Count > 0)
               {
                  extraPosition = SagSwellEventInfo.Select(l => l.Value.FileLocation).Max() + HeadersInfo.SagSwellEventRecordLength;
               }
               else
               {
                  extraPosition = HeadersInfo.SagSwellEventStartLocation + HeadersInfo.SagSwellEventRecordLength * HeadersInfo.NumSagSwellEvents;
               }
            }
            if (HeadersInfo.concatenated > 0)
            {
               // The table holds (concatenated + 1) * 2 - 1 four-byte ints. With concatenated 2
               // that is 5 ints, or 20 bytes.
               extraPosition += ((HeadersInfo.concatenated + 1) * 2 - 1) * 4;
            }
         }

         return extraPosition;
      }

      protected override long GetUDFContentLocation()
      {
         if (!HeadersInfo.HasUDFContent)
         {
            throw new InvalidOperationException("The UDF content must exist for this method to be useable.");
         }

         // UDF content begins exactly where the extra region starts.
         long result = GetExtraLocation();

         return result;
      }

      protected override long GetIECContentLocation()
      {
         long result = GetExtraLocation();

         if (!HeadersInfo.HasIECContent)
         {
            throw new InvalidOperationException("The IEC content must exist for this method to be useable.");
         }

         if (HeadersInfo.HasUDFContent)
         {
            // IEC content follows UDF content when UDF is present.
            result += PQProFramework.Elements.UDF.UDFContent.Length;
         }

         return result;
      }

      /// <summary>
      /// The settings block comes after the optional UDF and IEC blocks, in that order.
      /// </summary>
      protected override long GetPVIISettingsLocation()
      {
         long result = GetExtraLocation();

         if (HeadersInfo.HasUDFContent)
         {
            result += PQProFramework.Elements.UDF.UDFContent.Length;
         }

         if (HeadersInfo.HasIECContent)
         {
            result += IECContentLength;
         }

         return result;
      }

      public override float[] GetVoltageThresholds()
      {
         // Over and under limits as fractions of nominal: channels 1-3 relative to the nominal
         // voltage, channel 4 relative to its own nominal. A limit of 132 on nominal 120 gives
         // 1.1. A zero nominal gives an infinite or NaN float result instead of an exception.
         return new float[] {
               ((float)HeadersInfo.v1Over) / ((float)HeadersInfo.HeaderStruct.H2.NominalVoltage), 
               ((float)HeadersInfo.v2Over) / ((float)HeadersInfo.HeaderStruct.H2.NominalVoltage), 
               ((float)HeadersInfo.v3Over) / ((float)HeadersInfo.HeaderStruct.H2.NominalVoltage),
               ((float)HeadersInfo.v4Over) / ((float)HeadersInfo.HeaderStruct.H2.NominalCh4Voltage),
               ((float)HeadersInfo.v1Under) / ((float)HeadersInfo.HeaderStruct.H2.NominalVoltage),
               ((float)HeadersInfo.v2Under) / ((float)HeadersInfo.HeaderStruct.H2.NominalVoltage),
               ((float)HeadersInfo.v3Under) / ((float)HeadersInfo.HeaderStruct.H2.NominalVoltage),
               ((float)HeadersInfo.v4Under) / ((float)HeadersInfo.HeaderStruct.H2.NominalCh4Voltage)
         };
      }

      public override int GetNominalFrequency()
      {
         return HeadersInfo.GetFrequency();
      }

      /// <summary>
      /// Raw header nominal value, for channel 4 or channels 1-3.
      /// </summary>
      public override float GetUnscaledNominalVoltage(bool ch4)
      {
         float nominalVoltage = HeadersInfo.HeaderStruct.H2.NominalVoltage;
         if (ch4)
         {
            nominalVoltage = HeadersInfo.HeaderStruct.H2.NominalCh4Voltage;
         }

         return nominalVoltage;
      }

      /// <summary>
      /// Channels 1-3 take both the file factor and the external factor. Channel 4 takes only its
      /// own factor, matching GetEventLimits.
      /// </summary>
      public override float GetNominalVoltage(bool ch4)
      {
         double factor = (double)this.GetFactors()[0] / (double)this.GetFactors()[1]; //v1234 scale factor
         double factor4 = (double)this.GetFactors()[4] / (double)this.GetFactors()[5]; //v4 scale factor

         double ext_factor = (double)this.GetExtFactors()[0] / (double)this.GetExtFactors()[1]; //v ext scale factor

         float nominalVoltage = (float)(HeadersInfo.HeaderStruct.H2.NominalVoltage * factor * ext_factor); //v1-v3 nominal
         if (ch4)
         {
            nominalVoltage = (float)(HeadersInfo.HeaderStruct.H2.NominalCh4Voltage * factor4);
         }

         return nominalVoltage;
      }

      /// <summary>
      /// Scans each spike and sag/swell waveform for a sample-to-sample jump over 1000 that is
      /// immediately reversed by a near-equal jump. A match is confirmed only when channels 2 to 4
      /// show the same reversal at that position. Confirmed events are added to the dirty lists.
      /// For sags, neighbouring RMS records are also averaged into a repair entry. Returns a list
      /// of file locations, or a no-error message.
      /// </summary>
      public override string ScrubData()
      {
         // Number of 16-bit samples scanned: 512 per spike half cycle.
         int samples_2_check = 512 * HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVSpike;
         bool foundDirty;
         string retValue = "Erroneous spikes detected at memory locations:\n";

         foreach (KeyValuePair<int, EventInfo> kvp in SpikeEventInfo)
         {
            EventInfo evt = kvp.Value;
            long eventLocation = evt.FileLocation;

            foundDirty = false;
            br.BaseStream.Seek(eventLocation + 4, SeekOrigin.Begin);
            br.ReadByte();
            // Channel 1's samples are read from offset 498 of the event record.
            br.BaseStream.Seek(eventLocation + 498, SeekOrigin.Begin);
            int val = br.ReadInt16();
            int diff = 0;
            br.ReadInt16();
            int lastVal = 1;

            bool started = false;
            for (int i = 2; i < samples_2_check; i++)
            {
               int curVal = br.ReadInt16();

               //start checking once we think we're in the center of the waveform
               if (!started)
               {
                  // Detection starts only after a jump larger than 1000 between successive
                  // samples. A zero difference is counted as 1 so that it still has a sign.
                  diff = curVal - val;
                  if (diff == 0)
                  {
                     diff = 1;
                  }

                  if (Math.Abs(diff) > 1000)
                  {
                     started = true;
                  }
               }
               else
               {
                  diff = curVal - val;
                  if (diff == 0)
                  {
                     diff = 1;
                  }

                  //spike out of bounds...we only care about switches in both directions
                  if (lastVal < 0 ^ diff < 0)
                  {
                     //now we need to do a ratio check or to make sure we have some events that are very close to being 100% opposite from one another
                     int thisDiff = Math.Abs(diff);
                     int lastDiff = Math.Abs(lastVal);
                     // For example, a previous difference of +1500 followed by -1450 gives a ratio
                     // of 1450 / 1500 = 0.967, which passes.
                     double ratio = Math.Min(lastDiff, thisDiff) / (double)Math.Max(lastDiff, thisDiff);
                     if (ratio >= 0.95)
                     {
                        //ok now do one more check.  Ensure all four channels have a similar switching time
                        bool allGood = true;
                        for (int j = 1; j < 4; j++)
                        {
                           // Channel j's samples lie (spike samples per cycle * half cycles + 2)
                           // bytes further on per channel. Three samples at the same index are
                           // read to check for the same up-down pattern.
                           br.BaseStream.Seek(eventLocation + 498 + (HeadersInfo.HeaderStruct.H2.SpikeSamplesPerCycle * HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVSpike + 2) * j + ((i - 2) * 2), SeekOrigin.Begin);
                           int checkA = br.ReadInt16();
                           int checkB = br.ReadInt16();
                           short checkC = br.ReadInt16();
                           int checkDiff1 = checkB - checkA;
                           int checkDiff2 = checkC - checkB;
                           int checkDiff1AbsoluteValue = Math.Abs(checkDiff1);
                           int checkDiff2AbsoluteValue = Math.Abs(checkDiff2);
                           // A channel fails if either step is under 1000, both steps have the
                           // same direction, or the steps differ by more than 5%.
                           if (checkDiff1AbsoluteValue < 1000 ||
                               checkDiff2AbsoluteValue < 1000 ||
                               checkDiff1 >= 0 == checkDiff2 >= 0 ||
                               ((double)Math.Min(checkDiff1AbsoluteValue, checkDiff2AbsoluteValue) / (double)Math.Max(checkDiff1AbsoluteValue, checkDiff2AbsoluteValue)) < 0.95)
                           {
                              allGood = false;
                              break;
                           }
                        }

                        if (allGood)
                        {
                           foundDirty = true;
                           break;
                        }
                     }
                  }
                  else
                  {
                     started = false;
                  }
               }

               lastVal = diff;
               val = curVal;
            }

            if (foundDirty)
            {
               // Event keys are one-based, so the stored index is zero-based.
               dirtySpikes.Add(kvp.Key - 1);
               retValue += eventLocation.ToString() + "\n";
            }
         }

         retValue += "\n\nErroneous Sag/Swells detected at memory locations:\n";
         // Sag/swell waveforms are scanned for their full length in samples: samples per cycle *
         // cycles.
         samples_2_check = HeadersInfo.NumSamplesPerCycle * (int)HeadersInfo.HeaderStruct.H2.NumCyclesPerVSagSwell;
         foreach (KeyValuePair<int, EventInfo> kvp in SagSwellEventInfo)
         {
            EventInfo evt = kvp.Value;
            long eventLocation = evt.FileLocation;

            foundDirty = false;
            br.BaseStream.Seek(eventLocation + 498, SeekOrigin.Begin);
            int firstVal = br.ReadInt16();
            int val = br.ReadInt16();
            int diff = 0;
            // The sag scan seeds the previous difference from the first two samples instead of a
            // fixed 1.
            int lastVal = val - firstVal;
            if (lastVal == 0)
            {
               lastVal = 1;
            }

            bool started = false;
            for (int i = 2; i < samples_2_check; i++)
            {
               int curVal = br.ReadInt16();
               if (!started)
               {
                  diff = curVal - val;
                  if (diff == 0)
                  {
                     diff = 1;
                  }

                  if (Math.Abs(diff) > 1000)
                  {
                     started = true;
                  }
               }
               else
               {
                  diff = curVal - val;
                  if (diff == 0)
                  {
                     diff = 1;
                  }

                  //spike out of bounds...we only care about switches in both directions
                  if (lastVal < 0 ^ diff < 0)
                  {
                     //now we need to do a ratio check or to make sure we have some events that are very close to being 100% opposite from one another
                     int thisDiff = Math.Abs(diff);
                     int lastDiff = Math.Abs(lastVal);
                     double ratio = Math.Min(lastDiff, thisDiff) / (double)Math.Max(lastDiff, thisDiff);
                     if (ratio >= 0.95)
                     {
                        //ok now do one more check.  Ensure all four channels have a similar switching time
                        bool allGood = true;
                        for (int j = 1; j < 4; j++)
                        {
                           // Channel stride here is samples per cycle * cycles * 2 + 2 bytes.
                           br.BaseStream.Seek(eventLocation + 498 + (HeadersInfo.NumSamplesPerCycle * (int)HeadersInfo.HeaderStruct.H2.NumCyclesPerVSagSwell * 2 + 2) * j + ((i - 2) * 2), SeekOrigin.Begin);
                           int checkA = br.ReadInt16();
                           int checkB = br.ReadInt16();
                           short checkC = br.ReadInt16();
                           int checkDiff1 = checkB - checkA;
                           int checkDiff2 = checkC - checkB;
                           if (Math.Abs(checkDiff1) < 1000 ||
                               Math.Abs(checkDiff2) < 1000 ||
                               checkDiff1 >= 0 == checkDiff2 >= 0 ||
                               Math.Min(Math.Abs(checkDiff1), Math.Abs(checkDiff2)) / (double)Math.Max(Math.Abs(checkDiff1), Math.Abs(checkDiff2)) < 0.95)
                           {
                              allGood = false;
                              break;
                           }
                        }

                        if (allGood)
                        {
                           foundDirty = true;
                           break;
                        }
                     }
                  }
                  else
                  {
                     started = false;
                  }
               }


               lastVal = diff;
               val = curVal;
            }

            if (foundDirty)
            {
               dirtySags.Add(kvp.Key - 1);
               retValue += eventLocation.ToString() + "\n";

               DateTime myTime = evt.StartTime.Time;
               // Finds the RMS record whose time is closest to the dirty event's start.
               int idx = BinarySearch.SearchReturnClosestMatch(
                  RecordTimes.ToArray(), 
                  0, 
                  HeadersInfo.NumberOfRecords - 1, 
                  myTime, 
                  (c, index) => { 
                     return c[index].Time; 
                  });

               // Repairs need a record on each side, so the first two and last two records are
               // excluded. With 100 records, indexes 2 to 97 qualify. A record already queued is
               // not queued again.
               if (!(recordsToFix.Contains(idx)) && !(idx <= 1) && !(idx >= HeadersInfo.NumberOfRecords - 2))
               {
                  Type trendType = typeof(TrendRepair);
                  TrendRepair repair = new TrendRepair(idx);

                  for (int i = 1; i < 5; i++)
                  {
                     // Voltage channel i's two bytes sit at offset 57 + (i - 1) * 40 of a record.
                     // They are combined high byte first.
                     br.BaseStream.Seek(RMSRecordAddresses[idx - 1] + 57 + ((i - 1) * 40), SeekOrigin.Begin);
                     int lastV = (((short)br.ReadByte()) * 256 + ((short)br.ReadByte()));

                     br.BaseStream.Seek(RMSRecordAddresses[idx + 1] + 57 + ((i - 1) * 40), SeekOrigin.Begin);
                     int nextV = (((short)br.ReadByte()) * 256 + ((short)br.ReadByte()));

                     // Sets TrendRepair fields v1 to v4 by name through reflection to the
                     // neighbours' average. For example, 1000 and 1200 give 1100.
                     trendType.InvokeMember("v" + (i).ToString(), BindingFlags.SetField, null, repair, new object[] { (int)((lastV + nextV) / 2.0) });
                  }

                  for (int i = 1; i < 5; i++)
                  {
                     // The current value for channel i is 20 bytes after that channel's voltage
                     // value.
                     br.BaseStream.Seek(RMSRecordAddresses[idx - 1] + 57 + 20 + ((i - 1) * 40), SeekOrigin.Begin);
                     int lastI = (((short)br.ReadByte()) * 256 + ((short)br.ReadByte()));

                     br.BaseStream.Seek(RMSRecordAddresses[idx + 1] + 57 + 20 + ((i - 1) * 40), SeekOrigin.Begin);
                     int nextI = (((short)br.ReadByte()) * 256 + ((short)br.ReadByte()));

                     trendType.InvokeMember("i" + (i).ToString(), BindingFlags.SetField, null, repair, new object[] { (int)((lastI + nextI) / 2.0) });
                  }

                  this.repairs.Add(repair);
                  this.recordsToFix.Add(idx);
               }
            }
         }

         // The dirty lists also hold entries from earlier calls, so a later call can return the
         // location report even when it found nothing new.
         if (dirtySags.Count > 0 || dirtySpikes.Count > 0)
         {
            return retValue;
         }

         return "No erroneous events detected";
      }

      public DateTime[] GetTimeSets()
      {
         // Header clock settings in fixed order: GPS, computer, manual.
         return new DateTime[] { 
            HeadersInfo.HeaderStruct.H2.GPSTime.GetDate(), 
            HeadersInfo.HeaderStruct.H2.ComputerTime.GetDate(), 
            HeadersInfo.HeaderStruct.H2.ManualTime.GetDate() 
         };
      }

      /// <summary>
      /// Returns the concatenation table: (concatenated + 1) * 2 - 1 ints that alternate record
      /// runs and gap runs, read backwards from the settings block's location. A file without
      /// concatenation gets {NumberOfRecords, 0, 0}, the same shape as a single-concatenation
      /// table, while m_ConcatRecords is set empty.
      /// </summary>
      public int[] GetConcatRecords()
      {
         int[] concatRecords;
         if (HeadersInfo.concatenated > 0)
         {
            lock (br)
            {
               br.BaseStream.Seek(GetPVIISettingsLocation(), SeekOrigin.Begin); //go to PVII Settings
               br.BaseStream.Seek(-(((HeadersInfo.concatenated + 1) * 2) - 1) * 4, SeekOrigin.Current);
               concatRecords = new int[((HeadersInfo.concatenated + 1) * 2) - 1];
               for (int i = 0; i < concatRecords.Length; i++)
               {
                  concatRecords[i] = br.ReadInt32();
               }
               m_ConcatRecords = concatRecords;
            }
         }
         else
         {
            m_ConcatRecords = new int[0];
            return new int[] { HeadersInfo.NumberOfRecords, 0, 0 };
         }
         return concatRecords;
      }

      /// <summary>
      /// Sums only the even entries (record runs) and skips the gap runs. Table {3,2,4} gives 7.
      /// </summary>
      public override int GetNumberOfRealRecords()
      {
         if (HeadersInfo.concatenated == 0)
         {
            return HeadersInfo.NumberOfRecords;
         }

         int result = 0;
         for (int i = 0; i < m_ConcatRecords.Length; i += 2) //skip gaps because that doesn't include records
         {
            result += m_ConcatRecords[i];
         }

         return result;
      }

      protected override byte[] CreateDummyRecordBytes(int recordLength)
      {
         return DummyRecordHelper.GetTSQRecordBytes(recordLength);
      }

      protected override RMSRecord CreateRMSRecord(int number, byte[] data)
      {
         // Every RMS record in this file is built as the type GetRMSType reports.
         return new RMSRecordPQPro(number, data, this);
      }

      /// <summary>
      /// Any type other than the three handled ones throws.
      /// </summary>
      public EventRecord GetEventRecord(EventType type, int eventNumber)
      {
         switch (type)
         {
            case EventType.Spike:
               return GetSpikeEvent(eventNumber);
            case EventType.SagSwell:
               return GetSagSwellEvent(eventNumber);
            case EventType.Inrush:
               return GetInrushEvent(eventNumber);
            default:
               throw new Exception("Invalid event type");
         }
      }

      /// <summary>
      /// Takes a zero-based index. The cache is checked first; on a miss the whole record is read
      /// from the indexed location under the lock, parsed, and cached.
      /// </summary>
      public SpikeEvent GetSpikeEvent(int recordNumber)
      {
         SpikeEvent result = m_RecordCache.GetSpikeEvent(recordNumber);

         if (result != null)
         {
            return result;
         }

         byte[] record;
         lock (br)
         {
            SeekToSpikeEvent(recordNumber);
            record = new byte[HeadersInfo.SpikeEventRecordLength];
            br.Read(record, 0, HeadersInfo.SpikeEventRecordLength);
         }

         result = EventRecordFactory.CreateSpikeEventRecord(record, HeadersInfo);

         m_RecordCache.AddSpikeEvent(recordNumber, result);

         return result;
      }

      public InrushEvent GetInrushEvent(int recordNumber)
      {
         InrushEvent result = m_RecordCache.GetInrushEvent(recordNumber);

         if (result != null)
         {
            return result;
         }

         byte[] record;
         lock (br)
         {
            SeekToRushEvent(recordNumber);
            record = new byte[HeadersInfo.RushEventRecordLength];
            br.Read(record, 0, HeadersInfo.RushEventRecordLength);
         }

         result = EventRecordFactory.CreateInrushEventRecord(record, HeadersInfo);

         m_RecordCache.AddInrushEvent(recordNumber, result);

         return result;
      }

      public SagSwellEvent GetSagSwellEvent(int recordNumber)
      {
         SagSwellEvent result = m_RecordCache.GetSagSwellEvent(recordNumber);

         if (result != null)
         {
            return result;
         }

         byte[] record;
         lock (br)
         {
            SeekToSagSwellEvent(recordNumber);
            record = new byte[HeadersInfo.SagSwellEventRecordLength];
            br.Read(record, 0, HeadersInfo.SagSwellEventRecordLength);
         }

         result = EventRecordFactory.CreateSagSwellEventRecord(record, HeadersInfo);

         m_RecordCache.AddSagSwellEvent(recordNumber, result);

         return result;
      }

      #endregion

      #region Private Methods

      /// <summary>
      /// An unlisted event type leaves the stream position unchanged.
      /// </summary>
      private void SeekToEventRecord(int eventNumber, EventType type)
      {
         switch (type)
         {
            case EventType.Spike:
               SeekToSpikeEvent(eventNumber);
               break;
            case EventType.SagSwell:
               SeekToSagSwellEvent(eventNumber);
               break;
            case EventType.Inrush:
               SeekToRushEvent(eventNumber);
               break;
         }
      }

      private void SeekToSpikeEvent(int eventNumber)
      {
         // Zero-based index to one-based event-number key. A missing key throws
         // KeyNotFoundException.
         br.BaseStream.Seek(SpikeEventInfo[eventNumber + 1].FileLocation, SeekOrigin.Begin);
      }

      private void SeekToRushEvent(int eventNumber)
      {
         br.BaseStream.Seek(RushEventInfo[eventNumber + 1].FileLocation, SeekOrigin.Begin);
      }

      private void SeekToSagSwellEvent(int eventNumber)
      {
         br.BaseStream.Seek(SagSwellEventInfo[eventNumber + 1].FileLocation, SeekOrigin.Begin);
      }

      #endregion
   }
}
