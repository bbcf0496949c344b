/*
 * Joins a list of TSQ files into one compressed TSQ file in two passes. The first pass opens each
 * file in turn, rejects the whole job if any file's header differs from the first file's, and
 * records in a TSQFileInformation how many leading records and events repeat data already covered
 * and how many interval slots are missing before the file starts. The second pass writes a header
 * patched with the new totals, copies each file's records after padding the gaps with dummy
 * records, and optionally appends inrush, spike and sag/swell event data and the settings block.
 * Cancel() sets a flag that both passes poll, and WasCancelled reports that flag when Concatenate
 * returns.
 */
#region NameSpaces

using PowerView2.Delegates;
using PowerView2.EventRecords;
using PowerView2.Files.FileHelpers;
using PowerView2.Settings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace PowerView2
{
    public class FileConcatenator : Framework.ICancellable
    {
        /// <summary>
        /// Set at each exit of Concatenate from m_CancellationPending, so it reflects a Cancel()
        /// call or an incompatible file, not a false return from the progress callback alone.
        /// </summary>
        public bool WasCancelled = false;

        /// <summary>
        /// Puts a blank line between the description and the details, for example "Obtaining
        /// initial information..." followed by an empty line and the reader's own message.
        /// </summary>
        private string GenerateCustomMessage(string Description, string Details)
        {
            return string.Format("{0}{1}{2}",
                                 Description, Environment.NewLine + Environment.NewLine, Details);
        }

        /// <summary>
        /// Same layout with a third block, used for the percentage line during the first pass.
        /// </summary>
        private string GenerateCustomMessage(string Description, string Details, string Completion)
        {
            return string.Format("{0}{1}{2}{3}{4}",
                                 Description, Environment.NewLine + Environment.NewLine, Details, Environment.NewLine + Environment.NewLine, Completion);
        }

        /// <summary>
        /// Per-file snapshot from the first pass; the second pass reads only these values, so the
        /// counts here decide which records and events get written.
        /// </summary>
        public class TSQFileInformation
        {
            public string FileName { get; private set; }
            public int NumberOfRecords { get; private set; }
            public int NumberOfOverlappedRecords { get; private set; }
            public int NumberOfInrushEvents { get; private set; }
            public int NumberOfOverlappedInrushEvents { get; private set; }
            public int NumberOfSpikeEvents { get; private set; }
            public int NumberOfOverlappedSpikeEvents { get; private set; }
            public int NumberOfVoltageEvents { get; private set; }
            public int NumberOfOverlappedVoltageEvents { get; private set; }
            public int NumberOfBetweens { get; private set; }

            public TSQFileInformation
            (
                string TheFileName,
                int TheNumberOfRecords,
                int TheNumberOfOverlappedRecords,
                int TheNumberOfInrushEvents, 
                int TheNumberOfOverlappedInrushEvents,
                int TheNumberOfSpikeEvents, 
                int TheNumberOfOverlappedSpikeEvents, 
                int TheNumberOfVoltageEvents, 
                int TheNumberOfOverlappedVoltageEvents,
                int TheNumberOfBetweens
            )
            {
                FileName = TheFileName;
                NumberOfRecords = TheNumberOfRecords;
                NumberOfOverlappedRecords = TheNumberOfOverlappedRecords;
                NumberOfInrushEvents = TheNumberOfInrushEvents;
                NumberOfOverlappedInrushEvents = TheNumberOfOverlappedInrushEvents;
                NumberOfSpikeEvents = TheNumberOfSpikeEvents ;
                NumberOfOverlappedSpikeEvents = TheNumberOfOverlappedSpikeEvents ;
                NumberOfVoltageEvents = TheNumberOfVoltageEvents;
                NumberOfOverlappedVoltageEvents = TheNumberOfOverlappedVoltageEvents;
                NumberOfBetweens = TheNumberOfBetweens;
            }
        }

        /// <summary>
        /// Source paths in concatenation order; the first entry also supplies the reference header.
        /// </summary>
        private List<string> m_Files;
        private string m_DestFile;
        private bool m_IncludeWave;
        private PVIISettings m_Settings;
        /// <summary>
        /// Reset at the start of Concatenate and set by Cancel() or by an incompatible file.
        /// </summary>
        private bool m_CancellationPending = false;
                

        public FileConcatenator
        (
            List<string> files, 
            string destFile,
            bool includeWave,
            PVIISettings settings
        )
        {
            m_Files = files;
            m_DestFile = destFile;
            m_IncludeWave = includeWave;
            m_Settings = settings;
        }

        /// <summary>
        /// Scans every record, not just the leading ones, and counts those stamped at or before the
        /// latest end time of the files accepted so far. For the first file the bound is
        /// DateTime.MinValue, so later-stamped records are not counted. The write pass skips this
        /// many records from the start of the file.
        /// </summary>
        private int CalculateOverlappedRecords(TSQFile CurrentFile, DateTime LargestLastRecordTime)
        {
            int NumberOfRecords = CurrentFile.GetNumRecord();

            int Count = 0;

            for (int i = 0; i < NumberOfRecords; i++)
            {
                DateTime RecordTime = CurrentFile.GetRecordTime(i).Time;
                
                if (RecordTime <= LargestLastRecordTime)
                {
                    Count++;
                }
            }

            return Count;
        }

        /// <summary>
        /// Uses a looser bound than the record count: an event counts if it starts before the
        /// latest end time plus one file interval. With an end of 10:00:00 and a 60 s interval, an
        /// inrush starting at 10:00:59 counts and one at 10:01:00 does not.
        /// </summary>
        private int CalculateOverlappedInrushEvents(TSQFile CurrentFile, DateTime LargestLastRecordTime)
        {
            int Count = 0;

            foreach (InrushEvent InrushEvent in CurrentFile.GetInrushEvents())
            {
                if (InrushEvent.GetStartTime().Time < LargestLastRecordTime.AddSeconds(CurrentFile.GetInterval()))
                {
                    Count++;
                }
            }

            return Count;
        }

        /// <summary>
        /// Same rule as the inrush count, applied to spike events.
        /// </summary>
        private int CalculateOverlappedSpikeEvents(TSQFile CurrentFile, DateTime LargestLastRecordTime)
        {
            int Count = 0;

            foreach (SpikeEvent Spike in CurrentFile.GetSpikeEvents())
            {
                if (Spike.GetStartTime().Time < LargestLastRecordTime.AddSeconds(CurrentFile.GetInterval()))
                {
                    Count++;
                }
            }

            return Count;
        }

        /// <summary>
        /// Same rule as the inrush count, applied to sag/swell events.
        /// </summary>
        private int CalculateOverlappedVoltageEvents(TSQFile CurrentFile, DateTime LargestLastRecordTime)
        {
            int Count = 0;

            foreach (SagSwellEvent VoltageEvent in CurrentFile.GetSagSwellEvents())
            {
                if (VoltageEvent.GetStartTime().Time < LargestLastRecordTime.AddSeconds(CurrentFile.GetInterval()))
                {
                    Count++;
                }
            }

            return Count;
        }

        /// <summary>
        /// Appends the serialized settings after all record and event data; nothing is written when
        /// there are no settings or they serialize to zero bytes.
        /// </summary>
        private void WriteSettings(BinaryWriter bw)
        {
            if (m_Settings != null)
            {
                byte[] SettingsBytes = SettingsHelper.GetSettingsBytes(m_Settings);

                if (SettingsBytes.Length > 0)
                {
                    bw.Write(SettingsBytes);
                }
            }
        }

        /// <summary>
        /// OnProgress receives status text and its bool result can stop the first pass; onProgress
        /// receives a percentage during record copying. The destination is created before anything
        /// is read, so every early exit must close the writer and, in the first pass, delete the
        /// file.
        /// </summary>
        public void Concatenate(Func<string, bool> OnProgress, Action<double> onProgress)
        {
            DialogResult dialogResult = DialogResult.None;

            int NumberOfRecords = 0;
            int NumberOfInrushEvents = 0;
            int NumberOfSpikeEvents = 0;
            int NumberOfVoltageEvents = 0;
            int NumberOfOverlappedRecords = 0;
            int TotalOverlappedRecords = 0;
            int NumberOfOverlappedInrushEvents = 0;
            int NumberOfOverlappedSpikeEvents = 0;
            int NumberOfOverlappedVoltageEvents = 0;

            string CurrentOperation = "Opening TSQ file...";
            bool Continue = true;
            m_CancellationPending = false;

            BinaryWriter bw = new BinaryWriter(new FileStream(m_DestFile, FileMode.Create));

            if (OnProgress != null) OnProgress(CurrentOperation);

            // The first file is opened only to take its header as the reference and to learn its
            // GPS timestamp setting, end time and interval; it is read again in the loop below.
            TSQFile file = new TSQFile(m_Files[0], false, dialogResult, (string TheMessage) =>
            {
                Continue = (bool)OnProgress(GenerateCustomMessage("Obtaining initial information...", TheMessage));

                return Continue;
            });

            if (!Continue)
            {
                file.Close();
                bw.Close();
                File.Delete(m_DestFile);

                WasCancelled = m_CancellationPending;

                return;
            }

            PQProFramework.Data.Info.TSQ.HeadersInfoTSQ HeadersInfo = file.HeadersInfo;

            // Later files must match this GPS setting, and the resulting Yes/No is passed to every
            // later TSQFile constructor in place of the initial None.
            bool CheckForGPSFiles = file.HasGPSTimeStamps;

            dialogResult = CheckForGPSFiles ? DialogResult.Yes : DialogResult.No;

            int TotalNumberOfRecords = 0;
            int TotalNumberOfInrushEvents = 0;
            int TotalNumberOfSpikeEvents = 0;
            int TotalNumberOfVoltageEvents = 0;

            // Seeds the gap cursor; the first file skips the gap loop, so this value is
            // overwritten before any gap is counted.
            DateTime PreviousTime = file.GetEndTime().Time;

            file.Close();

            List<TSQFileInformation> ConcatenationInformations = new List<TSQFileInformation>();

            DateTime LargestLastRecordTime = DateTime.MinValue;

            // Interval in seconds used both for gap detection and for the event overlap bound;
            // recomputed below when the header gives less than one second.
            double DetectedTSQInterval = HeadersInfo.Interval;

            int Count = 0;

            bool AreFilesCompatible = true;

            string IncompatibleMessage = ""; //This message is displayed to the operator if it exists after the files have been cropped for concatenation.

            bool IsFirstFile = true;

            foreach (string fileName in m_Files)
            {
                if (OnProgress != null)
                {
                    OnProgress(CurrentOperation);
                }

                file = new TSQFile(
                    fileName,
                    false,
                    dialogResult,
                    (string TheMessage) =>
                    {
                        Continue = (bool)OnProgress(GenerateCustomMessage(string.Format("Obtaining file '{0}'...", System.IO.Path.GetFileName(fileName)), TheMessage, string.Format("{0:0.00}% completed", ((double)Count / (double)m_Files.Count) * 100.0d)));

                        return Continue;
                    }
                );

                // A false return from the progress callback while a file loads stops the scan,
                // deletes the destination and skips the write pass.
                if (!Continue)
                {
                    file.Close();
                    bw.Close();
                    File.Delete(m_DestFile);

                    // Stops the concatenation without writing the destination file
                    AreFilesCompatible = false;

                    break;
                }

                // Every file, the first included, must match the reference header field by field;
                // the wave length is compared only when waveforms are copied, and a pending
                // cancellation also sends the loop to the rejection branch.
                if (
                        m_CancellationPending == false &&
                        file.HasGPSTimeStamps == CheckForGPSFiles &&
                        file.HeadersInfo.FirmwareVersion == HeadersInfo.FirmwareVersion &&
                        file.HeadersInfoBase.ConnectionType == HeadersInfo.ConnectionType &&
                        file.HeadersInfo.Interval == HeadersInfo.Interval &&
                        file.HeadersInfo.DeviceName == HeadersInfo.DeviceName &&
                        file.HeadersInfo.RushEventRecordLength == HeadersInfo.RushEventRecordLength &&
                        file.HeadersInfo.SagSwellEventRecordLength == HeadersInfo.SagSwellEventRecordLength &&
                        file.HeadersInfo.SpikeEventRecordLength == HeadersInfo.SpikeEventRecordLength &&
                        (file.HeadersInfo.waveLength == HeadersInfo.waveLength || (m_IncludeWave == false))
                )
                {
                    NumberOfRecords = 0;
                    NumberOfInrushEvents = 0;
                    NumberOfSpikeEvents = 0;
                    NumberOfVoltageEvents = 0;

                    NumberOfOverlappedRecords = 0;
                    NumberOfOverlappedInrushEvents = 0;
                    NumberOfOverlappedSpikeEvents = 0;
                    NumberOfOverlappedVoltageEvents = 0;

                    // Overlap is measured against LargestLastRecordTime before this file's end
                    // time is folded in, so a file never overlaps itself.
                    NumberOfRecords = file.GetNumRecord();
                    NumberOfOverlappedRecords = CalculateOverlappedRecords(file, LargestLastRecordTime);

                    TotalNumberOfRecords += (NumberOfRecords - NumberOfOverlappedRecords);

                    if (m_IncludeWave == true)
                    {
                        NumberOfInrushEvents = file.NumRushEvents();
                        NumberOfOverlappedInrushEvents = CalculateOverlappedInrushEvents(file, LargestLastRecordTime);
                        NumberOfSpikeEvents = file.NumSpikeEvents();
                        NumberOfOverlappedSpikeEvents = CalculateOverlappedSpikeEvents(file, LargestLastRecordTime);
                        NumberOfVoltageEvents = file.NumSagSwellEvents();
                        NumberOfOverlappedVoltageEvents = CalculateOverlappedVoltageEvents(file, LargestLastRecordTime);

                        TotalNumberOfInrushEvents += (NumberOfInrushEvents - NumberOfOverlappedInrushEvents);
                        TotalNumberOfSpikeEvents += (NumberOfSpikeEvents - NumberOfOverlappedSpikeEvents);
                        TotalNumberOfVoltageEvents += (NumberOfVoltageEvents - NumberOfOverlappedVoltageEvents);
                    }

                    DateTime StartTime = file.GetStartTime().Time;

                    int NumberOfBetweens = 0;

                    // Counts missing interval slots between the previous file's next expected
                    // record and this file's start, with half an interval of tolerance. With a 60
                    // s interval and a cursor of 10:01:00, a start of 10:04:00 gives three slots
                    // (10:01, 10:02, 10:03); a start of 10:01:20 gives none.
                    if (IsFirstFile == false)
                    {
                        while (PreviousTime.AddSeconds(DetectedTSQInterval / 2.0d) < StartTime)
                        {
                            NumberOfBetweens++;
                            PreviousTime = PreviousTime.AddSeconds(DetectedTSQInterval);
                        }
                    }

                    // Despite its name, this total collects the gap slots, and the header adds it
                    // to the real record count.
                    TotalOverlappedRecords += NumberOfBetweens;

                    ConcatenationInformations.Add(new TSQFileInformation(fileName, NumberOfRecords, NumberOfOverlappedRecords, NumberOfInrushEvents, NumberOfOverlappedInrushEvents, NumberOfSpikeEvents, NumberOfOverlappedSpikeEvents, NumberOfVoltageEvents, NumberOfOverlappedVoltageEvents, NumberOfBetweens));

                    // For sub-second intervals the slot length is taken as NumWaveForms cycles of
                    // the frequency reported by GetFrequency(2); at 50 Hz and 10 waveforms that is
                    // 0.2 s.
                    if (DetectedTSQInterval < 1.0d)
                    {
                        DetectedTSQInterval = (1.0d / file.GetFrequency(2)) * file.HeadersInfo.NumWaveForms;
                    }

                    // Next expected record time is one interval after this file's last record,
                    // which the next file's gap loop starts from.
                    PreviousTime = file.GetEndTime().Time.AddSeconds(DetectedTSQInterval);

                    // Keeps the maximum rather than the last end time, so a file that ends earlier
                    // than a previous one does not shrink the overlap bound.
                    if (file.GetEndTime().Time > LargestLastRecordTime)
                    {
                        LargestLastRecordTime = file.GetEndTime().Time;
                    }

                    file.Close();

                    IsFirstFile = false;
                }
                else
                {
                    // The message box appears only for a real header mismatch; when Cancel()
                    // caused the rejection no message is shown.
                    if (m_CancellationPending == false)
                    {
                        MessageBox.Show(fileName + " is not compatible within the group of files. Can not complete concatenation");
                    }

                    m_CancellationPending = true;

                    AreFilesCompatible = false;

                    file.Close();
                    bw.Close();
                    File.Delete(m_DestFile);

                    break;
                }
                Count++;
            }

            // Progress counts copied records only; dummy gap records are not included in the
            // denominator.
            int TotalNumberOfImages = TotalNumberOfRecords;

            if (IncompatibleMessage.Length > 0)
            {
                MessageBox.Show(IncompatibleMessage);
            }

            int Progress = 0;

            // The header object still belongs to the first file but is edited in memory and
            // written as the header of the new file.
            if (AreFilesCompatible == true)
            {
                HeadersInfo.HeaderStruct.H1.ConcatenatedFilesFlag = 0;
                // Real records after overlap removal plus gap slots; for two 100-record files
                // where the second repeats 5 records and starts 3 slots late, this is 195 + 3 =
                // 198.
                HeadersInfo.HeaderStruct.H1.NumRecords = (uint)(TotalOverlappedRecords + TotalNumberOfRecords);
                // Stores 1 when waveforms are left out and 0 when they are kept.
                HeadersInfo.HeaderStruct.H1.NoWaveFormDataFlag = Convert.ToByte(!m_IncludeWave);
                HeadersInfo.HeaderStruct.H1.CompressedFileFlag = PQProFramework.Data.HeaderStructs.TSQ.CompressedFileFlag.Compressed;
                HeadersInfo.HeaderStruct.H1.NumRecordsStoredBeforeWrapping = 0;

                if (m_IncludeWave == false)
                {
                    HeadersInfo.HeaderStruct.H2.NumSpikeEvents.SetValue(0);
                    HeadersInfo.HeaderStruct.H2.NumSagEvents.SetValue(0);
                    HeadersInfo.HeaderStruct.H2.NumRushEvents.SetValue(0);
                }
                else
                {
                    HeadersInfo.HeaderStruct.H2.NumSpikeEvents.SetValue(TotalNumberOfSpikeEvents);
                    HeadersInfo.HeaderStruct.H2.NumSagEvents.SetValue(TotalNumberOfVoltageEvents);
                    HeadersInfo.HeaderStruct.H2.NumRushEvents.SetValue(TotalNumberOfInrushEvents);
                }

                HeadersInfo.HeaderStruct.H2.HasUDFContent = PQProFramework.Data.HeaderStructs.TSQ.UDFFlag.False;

                HeadersInfo.HeaderStruct.H2.IECType = PQProFramework.Data.HeaderStructs.TSQ.IECFlag.None;

                // Stamps the running assembly's version into the header, narrowed to byte, byte
                // and ushort fields.
                Version Version = Assembly.GetExecutingAssembly().GetName().Version;
                HeadersInfo.HeaderStruct.H1.SoftwareRevisionCompressedFile_Major = (byte)Version.Major;
                HeadersInfo.HeaderStruct.H1.SoftwareRevisionCompressedFile_Minor = (byte)Version.Minor;
                HeadersInfo.HeaderStruct.H1.SoftwareRevisionCompressedFile_Build = (ushort)Version.Build;

                bw.Write(HeadersInfo.GetBuffer());

                // Without waveforms each output record is just the record header; with them it is
                // the full record length, so dummy and copied records share one size.
                int WhichLength = HeadersInfo.RecordHeaderLength;

                if (m_IncludeWave == true)
                {
                    WhichLength = (int)HeadersInfo.RecordLength;
                }

                // A single dummy record buffer is reused for every gap slot in every file.
                byte[] Dummy = DummyRecordHelper.GetTSQRecordBytes((int)WhichLength);

                foreach (TSQFileInformation TheTSQFileInformation in ConcatenationInformations)
                {
                    TSQFile FileBase = new TSQFile(TheTSQFileInformation.FileName, true, DialogResult.None, null);
                    BinaryReader Reader = FileBase.GetBinaryReader();
                    // Source stride is computed from this file's own header, while the bytes taken
                    // per record are WhichLength, so a header-only copy reads just the front of
                    // each source record.
                    int RecordLength2 = FileBase.HeadersInfo.RecordHeaderLength + (FileBase.HeadersInfo.NumWaveForms * FileBase.HeadersInfo.waveLength);
                    int NumberOfRecords2 = TheTSQFileInformation.NumberOfRecords;

                    // Gap padding is written before the file's records, matching the slots counted
                    // in the first pass.
                    for (int i = 0; i < TheTSQFileInformation.NumberOfBetweens; i++)
                    {
                        bw.Write(Dummy);
                    }

                    // Starts at the overlap count, so the overlapped records are treated as the
                    // leading ones and skipped.
                    for (int i = TheTSQFileInformation.NumberOfOverlappedRecords; i < NumberOfRecords2; i++)
                    {
                        if (m_CancellationPending == false)
                        {
                            // Seeks to the record's absolute offset: header length in file plus
                            // stride times index.
                            Reader.BaseStream.Seek
                            (
                                FileBase.HeadersInfo.LengthInFile +
                                (long)RecordLength2 * i,
                                SeekOrigin.Begin
                            );
                            bw.Write(Reader.ReadBytes(WhichLength));

                            // Reported before the counter advances, so the first call reports 0%
                            // and the last stays just below 100%.
                            onProgress(((double)Progress / (double)TotalNumberOfImages) * 100.0d);

                            Progress++;
                        }
                        else
                        {
                            Reader.Close();

                            break;
                        }
                    }

                    Reader.Close();
                }

                // A cancellation during record copying skips all event data and the settings
                // block.
                if (m_CancellationPending == false)
                {
                    if (m_IncludeWave == true)
                    {
                        // Running 1-based record number passed to GetEventData; it advances by the
                        // number of events written per file and restarts at 1 for each event type.
                        int SpikeEventRecord = 1;

                        foreach (TSQFileInformation TSQFileInformation in ConcatenationInformations)
                        {
                            file = new TSQFile(TSQFileInformation.FileName, true, DialogResult.None, null);

                            // startIndex skips the overlapped inrush events; endIndex, despite its
                            // name, is the count of remaining events, which is also what the
                            // running number advances by.
                            int startIndex = TSQFileInformation.NumberOfOverlappedInrushEvents;
                            int endIndex = TSQFileInformation.NumberOfInrushEvents - startIndex;
                            var RushInfo = file.GetEventData(PQProFramework.Data.Info.TSQ.EventType.Inrush, startIndex, endIndex, SpikeEventRecord);
                            bw.Write(RushInfo);
                            SpikeEventRecord += endIndex;

                            file.Close();
                        }

                        SpikeEventRecord = 1;

                        // Spike events follow all inrush events, repeating the same per-file skip
                        // and numbering.
                        foreach (TSQFileInformation TSQFileInformation in ConcatenationInformations)
                        {
                            file = new TSQFile(TSQFileInformation.FileName, true, DialogResult.None, null);

                            int startIndex = TSQFileInformation.NumberOfOverlappedSpikeEvents;
                            int endIndex = TSQFileInformation.NumberOfSpikeEvents - startIndex;
                            var SpikeInfo = file.GetEventData(PQProFramework.Data.Info.TSQ.EventType.Spike, startIndex, endIndex, SpikeEventRecord);
                            bw.Write(SpikeInfo);
                            SpikeEventRecord += endIndex;

                            file.Close();
                        }

                        SpikeEventRecord = 1;

                        // Sag/swell events come last, after inrush and spike events, using the
                        // same per-file skip and numbering.
                        foreach (TSQFileInformation TSQFileInformation in ConcatenationInformations)
                        {
                            file = new TSQFile(TSQFileInformation.FileName, true, DialogResult.None, null);

                            int startIndex = TSQFileInformation.NumberOfOverlappedVoltageEvents;
                            int endIndex = TSQFileInformation.NumberOfVoltageEvents - startIndex;
                            var SagInfo = file.GetEventData(PQProFramework.Data.Info.TSQ.EventType.SagSwell, startIndex, endIndex, SpikeEventRecord);
                            bw.Write(SagInfo);
                            SpikeEventRecord += endIndex;

                            file.Close();
                        }
                    }

                    WriteSettings(bw);
                }
                else
                {
                    bw.Close();
                }
            }

            // Reached on every path after the first file has been opened; the writer and the most
            // recent file object are closed again here even when an earlier branch already closed
            // them.
            file.Close();
            bw.Close();

            WasCancelled = m_CancellationPending;
        }

        /// <summary>
        /// Only sets the flag; Concatenate notices it at the next compatibility check, record copy
        /// or event-writing step.
        /// </summary>
        public void Cancel()
        {
            m_CancellationPending = true;
        }
    }
}
