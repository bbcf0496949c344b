/*
 * Writes a new file holding a contiguous range of records from a loaded measurement file, choosing
 * a path by the file's concrete type (TSQ, TSE or TSS). Each path runs Init to open the source
 * reader and a new output writer. It then edits the in-memory header and writes it first, followed
 * by the records, trailing UDF content and settings, and closes with Finish. The TSQ path also
 * copies its rush, spike and sag event blocks and can add IEC content. The reader, writer,
 * progress counters and cancellation flag are fields shared by all these steps. A cancelled or
 * failed run deletes the partial output file.
 */
using System;
using System.IO;
using System.Windows.Forms;

using PQProFramework.Data;
using PQProFramework.Data.Info;
using PowerView2.Framework;
using PowerView2.Elements.IEC;
using PowerView2.Settings;
using PowerView2.Files;
using PowerView2.RMSRecords;
using PQProFramework.Data.HeaderStructs.TSQ;
using PowerView2.EventRecords;
using PowerView2.Helpers;
using PowerView2.Constants;
using PQProFramework.Data.RMSRecordStructs.TSE;
using PQProFramework.Helpers;
using System.Linq;
using System.Reflection;
using PQProFramework.Data.HeaderStructs.TSS;


namespace PowerView2.FileHelpers
{
  /// <summary>
  /// Implements ICancellable, so a caller can stop a running compression with Cancel and afterwards
  /// ask WasCancelled.
  /// </summary>
  public class FileCompressor : ICancellable
  {
    /// <summary>
    /// Set by Cancel and polled at each pass of the record and event loops; Init clears it, so a
    /// Cancel issued before Compress starts is lost.
    /// </summary>
    private bool m_CancellationPending;
    
    /// <summary>
    /// Reader over the source file, taken from the file object in Init.
    /// </summary>
    private BinaryReader br;
    /// <summary>
    /// Writer to the new file; opened in Init and closed by Finish or by the catch block of the
    /// public Compress.
    /// </summary>
    private BinaryWriter bw;
    private string m_NewFileName;
    private int m_StartRecord;
    private int m_NumRecords;
    /// <summary>
    /// Exclusive end of the range: start 10 with 5 records copies records 10 through 14 and gives
    /// 15 here.
    /// </summary>
    private int m_EndRecord;
    /// <summary>
    /// When set, IEC content is appended; together with m_WantIECOnly, the TSQ path skips records
    /// and events and marks the header IECOnly.
    /// </summary>
    private bool m_NeedToWriteIECContent;
    private bool m_WantIECOnly;
    private PVIISettings m_Settings;
    /// <summary>
    /// When true and the run was not cancelled, Finish repoints the source file object at the new
    /// path.
    /// </summary>
    private bool m_BecomeNewFile;
    
    public FileCompressor(string newFileName, int startRecord, int numRecords, bool needToWriteIECContent, bool wantIECOnly, PVIISettings settings, bool becomeNewFile)
    {
      this.m_NewFileName = newFileName;
      this.m_StartRecord = startRecord;
      this.m_EndRecord = startRecord + numRecords;
      this.m_NumRecords = numRecords;
      this.m_NeedToWriteIECContent = needToWriteIECContent;
      this.m_WantIECOnly = wantIECOnly;
      this.m_Settings = settings;
      this.m_BecomeNewFile = becomeNewFile;
    }


    #region Compress Task
    DateTime m_NewEnd;

    /// <summary>
    /// Must run before any write. The output file is created or truncated at once, so a later
    /// failure leaves a file that the public Compress catch block deletes.
    /// </summary>
    private void Init(FileBase file)
    {
      m_CancellationPending = false;
      br = file.GetBinaryReader();
      bw = new BinaryWriter(new FileStream(m_NewFileName, FileMode.Create));
      // Index m_EndRecord - 1 throws when numRecords is zero or the range passes the last record;
      // the writer is already open, so the empty output is then deleted by the catch block.
      m_NewEnd = file.RecordTimes[m_EndRecord - 1].Time;
      
    }

    /// <summary>
    /// Each Compress calls this right after Init, so the header lands at offset 0, and every header
    /// edit must be made before this call.
    /// </summary>
    private void WriteHeaderData(HeadersInfoBase headersInfo)
    {
      bw.Write(headersInfo.GetBuffer());
    }
    
    
    /// <summary>
    /// Total and running progress step; m_CurrentStep keeps counting from the records into the
    /// event blocks.
    /// </summary>
    int m_ProgressSteps = 0;
    int m_CurrentStep = 0;
    
    /// <summary>
    /// Copies the range verbatim with one reused buffer. Each record is sought through
    /// RMSRecordAddresses, so the output packs records back to back whatever their spacing in the
    /// source.
    /// </summary>
    private void WriteRecords(FileBase file, int recordSize, Action<int> onProgress)
    {
      byte[] bytes = new byte[recordSize];

      for (int i = m_StartRecord; i < m_EndRecord; i++)
      {
        if (m_CancellationPending)
        {
          break;
        }
        br.BaseStream.Seek(file.RMSRecordAddresses[i], SeekOrigin.Begin);
        br.Read(bytes, 0, bytes.Length);
        bw.Write(bytes, 0, bytes.Length);
        ProgressHelper.ReportProgress(m_CurrentStep++, m_ProgressSteps, onProgress);
      }
    }

    /// <summary>
    /// Rebuilds each record of an uncompressed 3P4W TSE file. Channel-1 real power, apparent power
    /// and power factor are recomputed from the per-phase fundamentals of voltage and current. The
    /// record is then written as the updated struct followed by its waveform bytes.
    /// </summary>
    private void WriteFixedRecords(TSEFile file, Action<int> report)
    {
      // Pi over 180, turning the degree angles from the harmonic angle list into radians.
      double Convert = 0.01745329251994329509151253171707;
      var pt = file.GetPrecisionTable();
      int RecordLength = file.HeadersInfo.RecordLength;

      int NumSamplesPerCycle = file.GetNumSamplesPerCycle();
      int NumWavesPerRecord = file.NumWavesPerRecord();
      // Example: 128 samples per cycle gives 65 harmonics, DC through 64.
      int NumHarmonics = (NumSamplesPerCycle / 2) + 1;
      var VScale = file.GetVScale();
      var IScale = file.GetIScale();
      var SScale = file.GetWScale(); var QScale = file.GetVAScale();
      int Record, WaveNumber;

      // Index 1 within each channel's harmonic block is the fundamental.
      int StartHarmAngle = 1; //Get Start frequency for signal vector
      float[] VMag = new float[3];
      float[] VPhi = new float[3];
      float[] IMag = new float[3];
      float[] IPhi = new float[3];
      int HarmAngle, MagPhiAddr;
      DataRequestResult hdr;
      float[] HarmonicAngleList;
      for (int Rec = 0; Rec < m_NumRecords; Rec++)
      {
        Record = m_StartRecord + Rec;
        // Absolute index of the record's first wave; the harmonic requests below cover
        // NumWavesPerRecord waves from it.
        WaveNumber = NumWavesPerRecord * Record;
        var x = (RMSRecordEP600i)file.GetRMSRecord(Record, needsWaveData: true);
        var rty = x.m_DataStruct;
        byte[] WaveformData = x.m_WaveFormDataBuffer;

        //-------------  VMAG AND VANG COMPACTING BEGIN -------------
        // The whole spectrum (DC to NumHarmonics - 1) is asked for, which gives the layout below.
        hdr = file.GetWaveHarmonicsData(QuantityUUID.FromShortForm(TabType.WAVEFORM, CODE_SHORT_FORM.VH), WaveNumber, NumWavesPerRecord, 0, NumHarmonics - 1, true, true, I4Mode.Default, null);
        HarmonicAngleList = file.GetHarmAngles();
        for (int i = 0; i < VMag.Length; i++)
        {
          // YData holds the three channels back to back, NumHarmonics values each; with 65 the
          // fundamentals sit at 1, 66 and 131.
          HarmAngle = (NumHarmonics * i) + StartHarmAngle;
          // The angle list is read with stride NumHarmonics - 1 from 0: indices 0, 64 and 128 when
          // there are 65 harmonics.
          MagPhiAddr = (NumHarmonics - 1) * i;

          VMag[i] = hdr.Data.YData[HarmAngle];
          VPhi[i] = HarmonicAngleList[MagPhiAddr];
          // Magnitudes are multiplied by 1000 whenever the precision table's voltage unit is not
          // "V".
          if (pt.GetUnit("V") != "V")
          {
            VMag[i] *= 1000.0f;
          }
        }

        double va = VMag[0];
        double va_phi = VPhi[0];
        double vb = VMag[1];
        double vb_phi = VPhi[1];
        double vc = VMag[2];
        double vc_phi = VPhi[2];

        // Polar to rectangular form: real part is magnitude times cosine, imaginary part magnitude
        // times sine of the angle in radians.
        double V1Re = va * Math.Cos(Convert * va_phi);
        double V1Im = va * Math.Sin(Convert * va_phi);
        double V2Re = vb * Math.Cos(Convert * vb_phi);
        double V2Im = vb * Math.Sin(Convert * vb_phi);
        double V3Re = vc * Math.Cos(Convert * vc_phi);
        double V3Im = vc * Math.Sin(Convert * vc_phi);
        //-------------  VMAG AND VANG COMPACTING END -------------

        //-------------  IMAG AND IANG COMPACTING BEGIN -------------
        hdr = file.GetWaveHarmonicsData(QuantityUUID.FromShortForm(TabType.WAVEFORM, CODE_SHORT_FORM.IH), WaveNumber, NumWavesPerRecord, 0, NumHarmonics - 1, true, true, I4Mode.Default, null);
        HarmonicAngleList = file.GetHarmAngles();

        for (int i = 0; i < IMag.Length; i++)
        {
          HarmAngle = (NumHarmonics * i) + StartHarmAngle;
          MagPhiAddr = (NumHarmonics - 1) * i;

          IMag[i] = hdr.Data.YData[HarmAngle];
          IPhi[i] = HarmonicAngleList[MagPhiAddr];
          if (pt.GetUnit("A") != "A")
          {
            IMag[i] *= 1000.0f;
          }
        }

        // Same polar-to-rectangular steps as for voltage, applied to the current fundamentals.
        double ia = IMag[0];
        double ia_phi = IPhi[0];
        double ib = IMag[1];
        double ib_phi = IPhi[1];
        double ic = IMag[2];
        double ic_phi = IPhi[2];

        double I1Re = ia * Math.Cos(Convert * ia_phi);
        double I1Im = ia * Math.Sin(Convert * ia_phi);
        double I2Re = ib * Math.Cos(Convert * ib_phi);
        double I2Im = ib * Math.Sin(Convert * ib_phi);
        double I3Re = ic * Math.Cos(Convert * ic_phi);
        double I3Im = ic * Math.Sin(Convert * ic_phi);
        //-------------  IMAG AND IANG COMPACTING END -------------

        //-------------  POWER QUANTITIES COMPACTING BEGIN -------------
        double P = ((V1Re * I1Re) + (V1Im * I1Im) - (V2Re * I3Re) - (V2Im * I3Im)) / 1000.0;
        // P above is Re(V1·conj(I1)) minus Re(V2·conj(I3)), divided by 1000; a further division by
        // 1000 applies when the power unit is not "kW".
        if (pt.GetUnit("kW") != "kW")
        {
          P /= 1000.0;
        }

        // Q is Im(V1·conj(I1)) minus Im(V2·conj(I3)), divided by 1000, and again by 1000 when the
        // unit is not "kVar".
        double Q = -((V1Re * I1Im) - (V1Im * I1Re) - (V2Re * I3Im) + (V2Im * I3Re)) / 1000.0;
        if (pt.GetUnit("kVar") != "kVar")
        {
          Q /= 1000;
        }

        // P and Q are already in the precision table's power unit, so S built from them is too.
        double S = Math.Sqrt((P * P) + (Q * Q));

        // When P and Q are both zero, S is zero and pf is NaN; the Q == 0 branch below then stores
        // 1000 without using pf.
        double pf = P / S;

        // Stored as integers in scale units: P of 1.5 with SScale 10 gives round(1500 / 10) = 150.
        rty.RealPowerCh1 = (int)Math.Round(P * 1000.0 / SScale);
        rty.ApparentPowerCh1 = (uint)Math.Round(S * 1000.0 / QScale);
        // The sign of Q is folded into the stored power factor: pf 0.9 becomes 1100 when Q is
        // positive and 900 when negative; Q of zero stores 1000.
        if (Q > 0.0)
        {
          rty.PowerFactorCh1 = (short)Math.Round((2000.0 - (1000.0 * Math.Abs(pf))));
        }
        else if (Q == 0.0)
        {
          rty.PowerFactorCh1 = (short)Math.Round(1000.0);
        }
        else if (Q < 0.0)
        {
          rty.PowerFactorCh1 = (short)Math.Round(1000.0 * (Math.Abs(pf)));
        }
        //-------------  POWER QUANTITIES COMPACTING END -------------

        // Now build the new wave record 
        byte[] EntireStruct = EndianConverter.StructToBytes(rty);
        byte[] EntireWave = WaveformData;
        // Struct bytes come first, then waveform bytes; any remainder of RecordLength stays zero,
        // and Array.Copy throws if the two together exceed it.
        byte[] ToWrite = new byte[RecordLength];
        Array.Copy(EntireStruct, 0, ToWrite, 0, EntireStruct.Length);
        Array.Copy(EntireWave, 0, ToWrite, EntireStruct.Length, EntireWave.Length);
        bw.Write(ToWrite);
      }
    }

    /// <summary>
    /// The UDF block is appended only when the source header flags UDF content.
    /// </summary>
    private void WriteUDFContent(FileBase TheFile)
    {
      if (TheFile.HeadersInfoBase.HasUDFContent)
      {
        TheFile.UDF.WriteTo(bw.BaseStream);
      }
    }

    /// <summary>
    /// In IEC-only mode, the GPS flag, first record bytes and record times of the source go into
    /// the IEC block; otherwise those arguments stay null.
    /// </summary>
    private void WriteIECContent(FileBase TheFile)
    {
      if (m_NeedToWriteIECContent)
      {
        bool? hasGPS = null;
        byte[] firstRecord = null;
        RecordTime[] recordTimes = null;

        if (m_WantIECOnly)
        {
          hasGPS = TheFile.HasGPSTimeStamps;
          firstRecord = TheFile.FirstRecordData;
          recordTimes = TheFile.RecordTimes;
        }

        var iecConfigContent = new IECContent(hasGPS, firstRecord, recordTimes, TheFile.IECStorage);
        iecConfigContent.WriteTo(bw.BaseStream);
      }
    }
    
    /// <summary>
    /// Settings are appended only when a settings object was given and it serializes to at least
    /// one byte.
    /// </summary>
    private void WriteSettings()
    {
      if (m_Settings != null)
      {
        byte[] bytes = SettingsHelper.GetSettingsBytes(m_Settings);
        if (bytes.Length > 0)
        {
          bw.Write(bytes);
        }
      }
    }

    /// <summary>
    /// The writer is closed first, so the creation time can be set and a cancelled file deleted
    /// while nothing holds it open.
    /// </summary>
    private void Finish(FileBase file)
    {
      bw.Close();
      System.IO.File.SetCreationTime(m_NewFileName, DateTime.Now);

      if (m_BecomeNewFile && !m_CancellationPending)
      {
        file.FullPath = m_NewFileName;
        // The name is the text after the last backslash; with no backslash LastIndexOf gives -1,
        // so the whole path is used.
        file.Filename = file.FullPath.Substring(file.FullPath.LastIndexOf("\\") + 1);
      }

      // After cancellation the partial file is closed first and then deleted. FullPath still points
      // to the original file, as it is moved to the new one only when the compression completes.
      if (m_CancellationPending)
      {
        File.Delete(m_NewFileName);
      }
    }

    /// <summary>
    /// TSQ path: edit and write the header, copy records, copy the kept rush, spike and sag events,
    /// append UDF, IEC and settings, then patch the event counts in the header.
    /// </summary>
    private void Compress(TSQFile file, Action<int> onProgress)
    {
      // The executing assembly's version is stamped into the header as the compressing software
      // revision.
      var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
      var NumWrittenSpikes = 0;
      var NumWrittenSags = 0;
      var NumWrittenRushes = 0;
      Init(file);
      // The new file starts at the time of its first kept record.
      var dt = file.RecordTimes[m_StartRecord].Time;
      // Every source event counts as one step, whether it is kept or not, because each one is
      // reported below.
      m_ProgressSteps = (m_EndRecord - m_StartRecord) + file.HeadersInfo.NumRushEvents + file.HeadersInfo.NumSpikeEvents + file.HeadersInfo.NumSagSwellEvents;
      file.HeadersInfo.SetDataFileStartTime(dt);
      file.HeadersInfo.HeaderStruct.H1.CompressedFileFlag = CompressedFileFlag.Compressed; //This is should always be a Q14 data file that needs to be compressed.
      file.HeadersInfo.HeaderStruct.H1.SoftwareRevisionCompressedFile_Major = (byte)version.Major;
      file.HeadersInfo.HeaderStruct.H1.SoftwareRevisionCompressedFile_Minor = (byte)version.Minor;
      file.HeadersInfo.HeaderStruct.H1.SoftwareRevisionCompressedFile_Build = (ushort)version.Build;
      // Part 1
      file.HeadersInfo.HeaderStruct.H1.NumRecords = (uint)(m_EndRecord - m_StartRecord);
      // Part 2
      file.HeadersInfo.HeaderStruct.H2.IECType = IECFlag.None;

      // For a wrapped source that is not concatenated, the stored-before-wrapping count replaces
      // the range count; the wrap and concatenation fields are cleared in both cases.
      if (file.HeadersInfo.numWrapped > 0)
      {
        if (file.HeadersInfo.concatenated <= 0)
        {
          file.HeadersInfo.HeaderStruct.H1.NumRecords = file.HeadersInfo.HeaderStruct.H1.NumRecordsStoredBeforeWrapping;
        }

        file.HeadersInfo.HeaderStruct.H1.NumRecordsStoredBeforeWrapping = 0;
        file.HeadersInfo.HeaderStruct.H1.ConcatenatedFilesFlag = 0;
      }

      // IEC content alone marks the header IEC; IEC-only content overrides this with IECOnly.
      if (m_NeedToWriteIECContent)
      {
        file.HeadersInfo.HeaderStruct.H2.IECType = IECFlag.IEC; //only userConfiguration content
        if (m_WantIECOnly)
        {
          file.HeadersInfo.HeaderStruct.H2.IECType = IECFlag.IECOnly; //file content
        }
      }

      WriteHeaderData(file.HeadersInfo);

      // Records and events are skipped only when IEC content is wanted and it is to be the only
      // content.
      if (!m_NeedToWriteIECContent || !m_WantIECOnly)
      {
        WriteRecords(file, file.HeadersInfo.RecordLength, onProgress);

        // Events

        if (!m_CancellationPending)
        {
          // Events are kept from this time; for a non-continuous file it is moved back one
          // interval.
          DateTime remainderTime = file.GetRecordTime(m_StartRecord).Time; //start datetime of trimmed file

          if (!file.IsContinuous())
          {
            remainderTime = remainderTime.AddSeconds(-file.GetInterval());
          }
          // Event blocks are read in sequence from their start location, and the reader position
          // identifies each event below.
          br.BaseStream.Seek(file.HeadersInfo.RushEventStartLocation, SeekOrigin.Begin);
          // The buffer exactly fits one output event: 496 header bytes plus 8 waveforms of (wave
          // bytes + 2) make 512 plus 8 waveforms, then the RMS part rounded up to 512.
          byte[] bytes = new byte[file.HeadersInfo.NumSamplesPerCycle * file.HeadersInfo.HeaderStruct.H2.NumCyclesPerIRush * 2 * 8 + ((int)Math.Ceiling(file.HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerIRushRMS * 2.0 * 8.0 / 512 * 1.0) * 512) + 512]; //Enough for one of 8 waveforms and an RMS wave with a sector;
          int rushNum_corrected = 0;
          // Interval in seconds converted to days (600 s is about 0.00694 days); it is the
          // tolerance allowed after the last kept record's time.
          double dayRec = (file.HeadersInfo.Interval / 60.0 / 60.0 / 24.0);
          if (file.HeadersInfo.NumRushEvents > 0)
          {
            // Counts leading events, in dictionary enumeration order, that start before
            // remainderTime; this count is not taken for a wrapped file that is not concatenated.
            if (file.HeadersInfo.concatenated > 0 || file.HeadersInfo.numWrapped == 0)
            {
              for (; rushNum_corrected < file.HeadersInfo.NumRushEvents && file.RushEventInfo.ElementAt(rushNum_corrected).Value.StartTime.Time < remainderTime; rushNum_corrected++) { } //Adjust for later skip at event
            }
            //For example an old format event needs to be written to the newfile
            //but it is one of 41000 events on the original file that occurs
            //before the start of the new file, so we need to know 
            //where to locate it for newStart.  So count records that met our
            //criteria to get the new record numbers (done inside the iteration
            //through the records, as a loop top thing) 
            int numWavesPerRushE = (int)Math.Ceiling(file.HeadersInfo.NumSamplesPerCycle * (double)file.HeadersInfo.HeaderStruct.H2.NumCyclesPerIRush * 2.0 / 512 * 1.0) * 512 + 2;
            // Each waveform reads numSamplesPerWaveRushE bytes from a 512-rounded slot plus 2;
            // with 100 samples and 3 cycles it reads 602 of a 1026-byte slot and skips 424.
            int numSamplesPerWaveRushE = file.HeadersInfo.NumSamplesPerCycle * file.HeadersInfo.HeaderStruct.H2.NumCyclesPerIRush * 2 + 2;
            for (int RushNum = 0; RushNum < file.HeadersInfo.NumRushEvents; RushNum++)
            {
              if (m_CancellationPending)
              {
                break;
              }
              // First throws InvalidOperationException when no event is listed at the reader
              // position; the public Compress then deletes the output and rethrows.
              var ev = file.RushEventInfo.Where(l => l.Value.FileLocation == br.BaseStream.Position).First();
              int originalrushrecord = ev.Key - 1; //used for old format events only to see if within redux/trimmed time range


              br.Read(bytes, 0, 496); //first 
              for (int i = 0; i < 8; i++)
              {
                br.Read(bytes, 496 + numSamplesPerWaveRushE * i, numSamplesPerWaveRushE);
                br.BaseStream.Seek(numWavesPerRushE - numSamplesPerWaveRushE, SeekOrigin.Current);
              }
              br.Read(bytes, (numSamplesPerWaveRushE * 8) + 496, (int)Math.Ceiling((file.HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerIRushRMS * 2.0 * 8.0 / 512 * 1.0)) * 512);

              // A wrapped, non-concatenated source keeps every event; otherwise an event is kept
              // when it starts between remainderTime and one interval after the last kept record.
              if (file.HeadersInfo.concatenated == 0 && file.HeadersInfo.numWrapped > 0 || ((file.RushEventInfo[(originalrushrecord + 1)].StartTime.Time >= remainderTime) && file.RushEventInfo[(originalrushrecord + 1)].StartTime.Time <= file.RecordTimes[m_EndRecord - 1].Time.AddDays(dayRec)))
              {
                originalrushrecord = (originalrushrecord + 1) - rushNum_corrected;
                // Bytes 1 to 3 hold the event's new 1-based number, low 16 bits big-endian: the
                // 300th kept rush gets 0, 1, 44.
                bytes[1] = 0; //LSB
                bytes[2] = (byte)((NumWrittenRushes + 1) / (byte.MaxValue + 1));
                bytes[3] = (byte)((NumWrittenRushes + 1) % (byte.MaxValue + 1));
                bw.Write(bytes, 0, bytes.Length);
                NumWrittenRushes++;
              }
              file.GetNearest512();
              // Progress advances for every event read, including skipped ones.
              ProgressHelper.ReportProgress(m_CurrentStep++, m_ProgressSteps, onProgress);
            }
          }
          if (file.HeadersInfo.NumSpikeEvents > 0)
          {
            br.BaseStream.Seek(file.HeadersInfo.SpikeEventStartLocation, SeekOrigin.Begin);
            // Same exact fit as the rush buffer: 496 header bytes plus 8 × (wave + 2) equals 8 ×
            // wave + 512; spike blocks carry no RMS part.
            bytes = new byte[file.HeadersInfo.HeaderStruct.H2.SpikeSamplesPerCycle * 8 * file.HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVSpike + 512];
            int spikeNum_corrected = 0;
            int numWavesPerSpkE = ((int)Math.Ceiling(file.HeadersInfo.HeaderStruct.H2.SpikeSamplesPerCycle * (double)file.HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVSpike / 512 * 1.0)) * 512 + 2;
            int numSamplesPerWaveSpkE = file.HeadersInfo.HeaderStruct.H2.SpikeSamplesPerCycle * file.HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVSpike + 2;

            if (file.HeadersInfo.concatenated > 0 || file.HeadersInfo.numWrapped == 0)
            {
              for (; spikeNum_corrected < file.HeadersInfo.NumSpikeEvents && (file.SpikeEventInfo.ElementAt(spikeNum_corrected).Value.StartTime.Time < remainderTime); spikeNum_corrected++) { } //Adjust for later skip at event
            }

            for (int spikeEvNum = 0; spikeEvNum < file.HeadersInfo.NumSpikeEvents; spikeEvNum++)
            {
              if (m_CancellationPending)
              {
                break;
              }
              var ev = file.SpikeEventInfo.Where(l => l.Value.FileLocation == br.BaseStream.Position).First();
              int originalspikerecord = ev.Key - 1; //used for old format events only to see if within redux/trimmed time range


              br.Read(bytes, 0, 496); //first 
              for (int i = 0; i < 8; i++)
              {
                br.Read(bytes, 496 + numSamplesPerWaveSpkE * i, numSamplesPerWaveSpkE);
                br.BaseStream.Seek(numWavesPerSpkE - numSamplesPerWaveSpkE, SeekOrigin.Current);
              }


              if (file.HeadersInfo.concatenated == 0 && file.HeadersInfo.numWrapped > 0 || ((file.SpikeEventInfo[originalspikerecord + 1].StartTime.Time >= remainderTime) && file.SpikeEventInfo[originalspikerecord + 1].StartTime.Time <= file.RecordTimes[m_EndRecord - 1].Time.AddDays(dayRec)))
              {
                // A dirty spike is still written and counted, but with byte 12 set to 56 and its
                // number bytes zeroed.
                if (file.dirtySpikes.Contains(originalspikerecord))
                {
                  bytes[12] = 56;  //make sure it thinks its bad
                  bytes[1] = (byte)(0);
                  bytes[2] = (byte)(0);
                  bytes[3] = (byte)(0);
                }
                else
                {
                  // Renumbering subtracts the leading skipped count, adds 1, then goes one lower
                  // for each dirty index below it.
                  originalspikerecord = (originalspikerecord - spikeNum_corrected + 1);
                  int tempor = originalspikerecord;
                  foreach (int dsk in file.dirtySpikes)
                  {
                    if (originalspikerecord > dsk)
                    {
                      tempor--;
                    }
                  }
                  originalspikerecord = tempor;


                  bytes[1] = 0; //LSB
                  bytes[2] = (byte)((NumWrittenSpikes + 1) / (byte.MaxValue + 1));
                  bytes[3] = (byte)((NumWrittenSpikes + 1) % (byte.MaxValue + 1));
                }

                bw.Write(bytes, 0, bytes.Length);
                NumWrittenSpikes++;
              }

              file.GetNearest512();
              ProgressHelper.ReportProgress(m_CurrentStep++, m_ProgressSteps, onProgress);
            }
          }
          if (file.HeadersInfo.NumSagSwellEvents > 0)
          {
            br.BaseStream.Seek(file.HeadersInfo.SagSwellEventStartLocation, SeekOrigin.Begin);
            // Same layout and exact-fit arithmetic as the rush buffer, sized with the sag cycle
            // count and the sag RMS half-cycles.
            bytes = new byte[file.HeadersInfo.NumSamplesPerCycle * file.HeadersInfo.HeaderStruct.H2.NumCyclesPerVSagSwell * 2 * 8 + ((int)Math.Ceiling(file.HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVUORMS * 2.0 * 8.0 / 512 * 1.0) * 512) + 512]; //Enough for one of 8 waveforms and an RMS wave with a sector
            int sagNum_corrected = 0;
            if (file.HeadersInfo.concatenated > 0 || file.HeadersInfo.numWrapped == 0)
            {
              for (; sagNum_corrected < file.HeadersInfo.NumSagSwellEvents && (file.SagSwellEventInfo.ElementAt(sagNum_corrected).Value.StartTime.Time < remainderTime); sagNum_corrected++) { } //Adjust for later skip at event
            }
            int numWavesPerSagE = (int)Math.Ceiling(file.HeadersInfo.NumSamplesPerCycle * (double)file.HeadersInfo.HeaderStruct.H2.NumCyclesPerVSagSwell * 2.0 / 512 * 1.0) * 512 + 2;
            int numSamplesPerWaveSagE = file.HeadersInfo.NumSamplesPerCycle * file.HeadersInfo.HeaderStruct.H2.NumCyclesPerVSagSwell * 2 + 2;

            for (int sagEvNum = 0; sagEvNum < file.HeadersInfo.NumSagSwellEvents; sagEvNum++)
            {
              if (m_CancellationPending)
              {
                break;
              }
              var ev = file.SagSwellEventInfo.Where(l => l.Value.FileLocation == br.BaseStream.Position).First();
              int originalsagrecord = ev.Key - 1; //used for old format events only to see if within redux/trimmed time range


              br.Read(bytes, 0, 496); //first 
              for (int i = 0; i < 8; i++)
              {
                br.Read(bytes, 496 + numSamplesPerWaveSagE * i, numSamplesPerWaveSagE);
                br.BaseStream.Seek(numWavesPerSagE - numSamplesPerWaveSagE, SeekOrigin.Current);
              }
              br.Read(bytes, (numSamplesPerWaveSagE * 8) + 496, (int)Math.Ceiling((file.HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVUORMS * 2.0 * 8.0 / 512 * 1.0)) * 512); //RMS wave to the top


              if (file.HeadersInfo.concatenated == 0 && file.HeadersInfo.numWrapped > 0 || ((file.SagSwellEventInfo[originalsagrecord + 1].StartTime.Time >= remainderTime) && file.SagSwellEventInfo[originalsagrecord + 1].StartTime.Time <= file.RecordTimes[m_EndRecord - 1].Time.AddDays(dayRec)))
              {
                // A dirty sag is written and counted with byte 22 set to 56 and its number bytes
                // zeroed.
                if (file.dirtySags.Contains(originalsagrecord))
                {
                  bytes[22] = 56;  //make sure it thinks its bad
                  bytes[1] = (byte)(0);
                  bytes[2] = (byte)(0);
                  bytes[3] = (byte)(0);
                }
                else
                {
                  originalsagrecord = (originalsagrecord + 1) - sagNum_corrected;
                  int temps = originalsagrecord;
                  foreach (int dsk in file.dirtySags)
                  {
                    if (originalsagrecord > dsk)
                    {
                      temps--;
                    }
                  }
                  originalsagrecord = temps;
                  bytes[1] = (byte)0; //LSB
                  bytes[2] = (byte)((NumWrittenSags + 1) / (byte.MaxValue + 1));
                  bytes[3] = (byte)((NumWrittenSags + 1) % (byte.MaxValue + 1));
                  originalsagrecord++;
                }
                bw.Write(bytes, 0, bytes.Length);
                NumWrittenSags++;
              }
              file.GetNearest512();
              ProgressHelper.ReportProgress(m_CurrentStep++, m_ProgressSteps, onProgress);
            }
          }

        }

      }

      // Trailing blocks follow the events in this order: UDF, IEC, settings.
      WriteUDFContent(file);
      WriteIECContent(file);
      WriteSettings();
      // Offset 128 of the written header is patched only after all content is written, once the
      // final kept counts are known.
      bw.Seek(128, SeekOrigin.Begin); //Reset the event write counts after settings are written for proper data
      // Each count takes three big-endian bytes, in the order sags, spikes, rushes: a count of 300
      // is written as 0, 1, 44.
      short truncater = (short)(NumWrittenSags % 65536);
      bw.Write((byte)((NumWrittenSags - truncater) / (65536)));
      bw.Write((byte)((truncater - truncater % 256) / 256));
      bw.Write((byte)((truncater) % 256));
      truncater = (short)(NumWrittenSpikes % 65536);
      bw.Write((byte)((NumWrittenSpikes - truncater) / (65536)));
      bw.Write((byte)((truncater - truncater % 256) / 256));
      bw.Write((byte)((truncater) % 256));
      truncater = (short)(NumWrittenRushes % 65536);
      bw.Write((byte)((NumWrittenRushes - truncater) / (65536)));
      bw.Write((byte)((truncater - truncater % 256) / 256));
      bw.Write((byte)((truncater) % 256));
      Finish(file);
    }

    #endregion

    /// <summary>
    /// TSE path: shifts the start time, sets the record count, writes the header, then rebuilds or
    /// copies records, and appends UDF and settings; there are no events or IEC content.
    /// </summary>
    private void Compress(TSEFile file, Action<int> onProgress)
    {
      var isCompressed = file.IsCompressed();
      var connType = file.HeadersInfo.ConnectionType;
      Init(file);
      // The start moves by one interval per skipped record: Interval 60 with start record 10 adds
      // 600 seconds.
      var dt = file.HeadersInfo.DataFileStartTime.AddSeconds(file.HeadersInfo.Interval * m_StartRecord);
      m_ProgressSteps = m_EndRecord - m_StartRecord;

            file.HeadersInfo.SetDataFileStartTime(dt);

      file.HeadersInfo.HeaderStruct.NumRecords = (uint)m_NumRecords;
      WriteHeaderData(file.HeadersInfo);
      // Only uncompressed 3P4W files get recomputed power fields; all others are copied byte for
      // byte.
      if ((!isCompressed && connType == PQProFramework.Data.Info.ConnectionType._3P4W))
      {
        WriteFixedRecords(file, onProgress);
      }
      else
      {
        WriteRecords(file, file.HeadersInfo.RecordLength, onProgress);
      }
      

      WriteUDFContent(file);
      WriteSettings();
      Finish(file);


    }

    /// <summary>
    /// TSS path: marks the header with the CF file indicator, sets the software record count,
    /// copies records verbatim and appends UDF and settings.
    /// </summary>
    private void Compress(TSSFile file, Action<int> onProgress)
    {
      var isCompressed = file.IsCompressed();
      var connType = file.HeadersInfo.ConnectionType;
      Init(file);

      var dt = file.HeadersInfo.DataFileStartTime.AddSeconds(file.HeadersInfo.Interval * m_StartRecord);
      m_ProgressSteps = m_EndRecord - m_StartRecord;

      file.HeadersInfo.SetDataFileStartTime(dt);

      file.HeadersInfo.Main.FileIndicator = new TSSFileIndicator(TSSFileIndicator.CF);

      file.HeadersInfo.Main.NumberOfRecordsBySoftware = (uint)m_NumRecords;
      WriteHeaderData(file.HeadersInfo);
      WriteRecords(file, file.HeadersInfo.RecordLength, onProgress);


      WriteUDFContent(file);
      WriteSettings();
      Finish(file);


    }

    /// <summary>
    /// Reads the flag Init cleared, so after a run it tells whether Cancel came during that run.
    /// </summary>
    public bool WasCancelled()
    {
      return this.m_CancellationPending;
    }
    /// <summary>
    /// Chooses the typed path by the runtime type; a file of any other type writes nothing and
    /// creates no file.
    /// </summary>
    public void Compress(FileBase file, Action<int> onProgress)
    {
      try
      {
        if (file is TSQFile)
        {
          Compress((TSQFile)file, onProgress);
        }
        if (file is TSEFile)
        {
          Compress((TSEFile)file, onProgress);
        }
        if (file is TSSFile)
        {
          Compress((TSSFile)file, onProgress);
        }
      }
      catch
      {
        // Any exception from the typed paths, including First finding no event, lands here; the
        // partial output is removed and the exception rethrown.
        if (bw != null)
        {
          // A failure while closing is swallowed so the delete is still tried and the original
          // exception is the one rethrown.
          try
          {
            bw.Close();
            bw = null;
          }
          catch { }

          if (File.Exists(m_NewFileName))
          {
            File.Delete(m_NewFileName);
          }
        }
        throw;
      }
    }

    /// <summary>
    /// Only sets the flag; the running loop stops at its next check, and Finish then deletes the
    /// output.
    /// </summary>
    public void Cancel()
    {
      this.m_CancellationPending = true;
    }
  }
}
