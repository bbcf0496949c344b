/*
 * Opens a recording file from one of several logger types and builds in-memory indexes over it: a
 * byte offset and a time value for each trend record, per-record frequencies, and sorted lists of
 * event positions and start times. The main constructor reads the 512-byte leading header, then
 * branches on h1.loggerType (0 to 3) to set the record length, fill address and time, and, for
 * type 0, read three further headers and walk the inrush, spike and sag sections. Later work runs
 * on bw, whose DoWork handler is swapped by GetConstantTime to bw_DoContXaxis and swapped back
 * when that finishes. Completion stops the timer and raises WorkComplete with wc. Several paths
 * shrink h1.numRecord together with address (and sometimes time) on corrupt data, so code reading
 * these arrays should bound itself by h1.numRecord.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Timers;
using System.Linq;

namespace PowerView2 {
  public partial class File {
    public string path;
    public string fileName;
    /// <summary>
    /// Time of each record as days counted from OLD, parallel to address; for type 0 with an
    /// interval of 0.2 or less it is null until bw_DoContXaxis fills it from the record dates.
    /// </summary>
    public double[] time;
    public Header1 h1;
    public Header2 h2;
    public Header3 h3;
    public Header4 h4;
    private BinaryReader br;
    private double[] sinThis;
    private byte[] data;
    private long spikeStart;
    private long sagStart;
    private long rushStart;
    /// <summary>
    /// Byte offset where each record starts in the file; with wrapping, index 0 is not the lowest
    /// offset.
    /// </summary>
    private uint[] address;
    private int currentChan;
    /// <summary>
    /// Packed event list: slot 0 holds the rush count, then the rush times, then a slot with the
    /// spike count, the spike times, a slot with the sag count and the sag times. eventChannels
    /// uses the same layout.
    /// </summary>
    private double[] eventStartTimes;
    /// <summary>
    /// Base date for every day count stored in time and eventStartTimes.
    /// </summary>
    private DateTime OLD;
    private Hashtable reportTable;
    private float[] eventChannels;
    private float[] kWTotal;
    /// <summary>
    /// Bytes of fixed record data before each record's waveform bytes; 512 unless the logger type
    /// sets another value.
    /// </summary>
    private int recordLength;
    private float autoRatedI;

    public delegate void ReportProgressHandler(object sender, WorkerReport w);
    private ReportProgressHandler p;
    
    /// <summary>
    /// Custom accessors combine and remove handlers under a lock on this instance so concurrent
    /// subscribers do not lose each other.
    /// </summary>
    public event ReportProgressHandler progressToReport {
      add {
        lock (this) {
          p = (ReportProgressHandler)Delegate.Combine(p, value);
        }
      }
      remove {
        lock (this) {
          p = (ReportProgressHandler)Delegate.Remove(p, value);
        }
      }
    }

    public delegate void WorkCompleteHandler(object sender, WorkCompleteArgs w);
    private WorkCompleteArgs wc;
    private WorkCompleteHandler s;

    /// <summary>
    /// Raised from bw_RunWorkerCompleted with wc, which the finished DoWork handler must set first.
    /// </summary>
    public event WorkCompleteHandler WorkComplete {
      add {
        lock (this) {
          s = (WorkCompleteHandler)Delegate.Combine(s, value);
        }
      }
      remove {
        lock (this) {
          s = (WorkCompleteHandler)Delegate.Remove(s, value);
        }
      }
    }

    /// <summary>
    /// All of these are set to 1 at the end of the main constructor.
    /// </summary>
    private int pt1, pt2, ct1, ct2, pt41, pt42, ct41, ct42;
    /// <summary>
    /// Filled at the end of the main constructor; v4Scale, i4Scale and pow4Scale become -1 when no
    /// real fourth channel exists.
    /// </summary>
    private float vScale, v4Scale, iScale, i4Scale, powScale, pow4Scale;
    private BackWorker bw;
    private List<int> dirtySpikes = new List<int>();
    private List<int> dirtySags = new List<int>();
    private List<TrendRepair> repairs = new List<TrendRepair>();
    private List<int> recordsToFix = new List<int>();
    /// <summary>
    /// Started first thing in the main constructor and stopped only in bw_RunWorkerCompleted; each
    /// tick pumps the UI message queue.
    /// </summary>
    private System.Timers.Timer timer = new System.Timers.Timer();
    public string errorMessage;
    public string title;
    public string notes;
    /// <summary>
    /// File offsets of the kept events, in the same sorted order as their times in eventStartTimes.
    /// </summary>
    private long[] sagPos;
    private long[] rushPos;
    private long[] spikePos;
    public string exePath;
    private float[] harmAngles;
    public bool compressed;
    public bool wrapMode;
    public string loggerString;
    public string suffix;
    public string serialNum;
    public string firmware;
    public string connectionType;
    public int systemFreq;
    private TSU_File tsuFile;
    private System.ComponentModel.BackgroundWorker compressor;
    public bool compressing;
    private int[] concatRecords;
    private float[] freqs;
    /// <summary>
    /// These tables map an event number to an index in the matching position array; the
    /// Get...Location methods read them.
    /// </summary>
    private Hashtable sagIndex;
    private Hashtable rushIndex;
    private Hashtable spikeIndex;
    
    /// <summary>
    /// Reads the headers, then sets record addresses and times per logger type. The order matters:
    /// record length and counts must be final before addresses are built, and the scales come last
    /// from the finished header.
    /// </summary>
    public File(string longName) {
      // The Elapsed handler is attached near the end of the constructor, so ticks before then do
      // nothing.
      this.timer.Start();
      this.title = "";
      this.notes = "";
      this.reportTable = new Hashtable();
      this.OLD = new DateTime(1899, 12, 30);
      // FileShare.ReadWrite lets the file open even while another process still has it open for
      // writing.
      this.br = new BinaryReader(new FileStream(longName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
      this.errorMessage = "";
      this.bw = new BackWorker();
      this.bw.DoWork += new DoWorkEventHandler(this.bw_DoWork);
      this.bw.WorkerReportsProgress = true;
      this.bw.ProgressChanged += new ProgressChangedEventHandler(this.bw_ProgressChanged);
      this.bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bw_RunWorkerCompleted);
      this.bw.WorkerSupportsCancellation = true;
      this.sagStart = 0L;
      this.rushStart = 0L;
      byte[] numArray = new byte[512];
      this.br.Read(numArray, 0, 512);
      // The last three characters of the path, which is the extension when it has three letters;
      // Header1 takes it as an argument.
      this.suffix = longName.Substring(longName.Length - 3);
      this.h1 = new Header1(numArray, suffix);
      this.firmware = this.h1.firmware;
      this.serialNum = this.h1.serialNum;
      this.connectionType = this.h1.connectionType;

      System.Resources.ResourceManager resources = English.ResourceManager;
      this.recordLength = 512;
      // Type 1: without tabInfo, the record count comes from the file length, less one 512-byte
      // header block. For example, a 51712-byte file gives 51712 / 512 - 1 = 100 records. With a
      // 60 s interval, end is start plus 99 * 60 = 5940 s.
      if (this.h1.loggerType == 1) {
        if (!this.h1.tabInfo)
          this.h1.numRecord = (int)this.br.BaseStream.Length / 512 - 1;
        this.h1.end = this.h1.start.AddSeconds((double)this.h1.interval * (double)(this.h1.numRecord - 1));
      } else if (this.h1.loggerType == 2 && this.h1.numRecord > 0) {
        // Type 2 keeps its start time at offset 4096: a two-byte year, high byte first (swapped
        // into BitConverter's order), then month, day, hour, minute and second bytes. If these do
        // not form a valid date, a message is shown and start keeps its header value.
        this.br.BaseStream.Seek(4096L, SeekOrigin.Begin);
        byte num1 = this.br.ReadByte();
        byte num2 = this.br.ReadByte();
        try {
          this.h1.start = new DateTime((int)BitConverter.ToInt16(new byte[] { num2, num1 }, 0), (int)this.br.ReadByte(), (int)this.br.ReadByte(), (int)this.br.ReadByte(), (int)this.br.ReadByte(), (int)this.br.ReadByte());
        } catch (Exception ex) {
          MessageBox.Show(resources.GetString("FileFormatError"));
        }
        this.h1.end = this.h1.start.AddSeconds((double)this.h1.interval * (double)(this.h1.numRecord - 1));
        this.recordLength = 87;
      } else if (this.h1.loggerType == 3) {
        // Convert.ToInt16 of the comparison adds 18 bytes only when numVChan exceeds fakeIChan.
        // For example, fakeVChan 3 with the condition true gives 3 * 28 + 7 + 18 = 109.
        this.recordLength = this.h1.fakeVChan * 28 + 7 + 18 * Convert.ToInt16(this.h1.numVChan > this.h1.fakeIChan);
      }

      this.path = longName;
      this.fileName = Path.GetFileName(this.path);
      // compressed has not been set yet here, so only the path decides. For these names the header
      // count is replaced by scanning from offset 1024: each record must begin with byte 82, and
      // after reading it the stream skips the rest of one stride.
      if (!this.compressed && (this.path.Contains("XXXX.TSQ") || this.path.Contains("Q999"))) {
        uint num1 = (uint)(this.recordLength + this.h1.numWave * this.h1.waveLength);
        this.br.BaseStream.Seek(1024L, SeekOrigin.Begin);
        int num2 = 0;
        while ((int)this.br.ReadByte() == 82) {
          this.br.BaseStream.Seek((long)(num1 - 1U), SeekOrigin.Current);
          ++num2;
        }
        this.h1.numRecord = num2;
        this.h1.end = this.h1.start.AddSeconds((double)(this.h1.numRecord - 1) * (double)this.h1.interval);
      }

      // Sized from the current count; the type-specific code below may later resize or truncate
      // them.
      this.address = new uint[this.h1.numRecord];
      this.time = new double[this.h1.numRecord];
      TimeSpan timeSpan;
      // Intervals of one second or more are cut to whole seconds (2.5 becomes 2 s). Anything
      // shorter uses a fixed 200 ms step.
      if ((double)this.h1.interval >= 1.0)
        timeSpan = new TimeSpan(0, 0, 0, (int)this.h1.interval);
      else
        timeSpan = new TimeSpan(0, 0, 0, 0, 200);
      this.wrapMode = false;
      // Stride between record starts: fixed record bytes plus numWave waveforms of waveLength
      // bytes. For example, 512 + 2 * 256 = 1024.
      uint num11 = (uint)(this.recordLength + this.h1.numWave * this.h1.waveLength);
      if (this.h1.loggerType == 0) {
        this.loggerString = "PQPro";
        byte[] numArray3 = new byte[256];
        // address[0] is still zero here, so this reads the first 256 bytes of the file as a
        // record. Its date replaces start only when the year is above 1492.
        this.br.BaseStream.Seek((long)this.address[0], SeekOrigin.Begin);
        this.br.Read(numArray3, 0, 256);
        Record record = this.InstantiateRecord(numArray3);
        if (record.GetDate(this.h1.interval < 1).Year > 1492)
          this.h1.start = record.GetDate(this.h1.interval < 1);
        // For wrapped data the first time is worked back from end. For example, a 60 s step and
        // 100 records put time[0] at end minus floor(60 * 99) = 5940 s.
        if (this.h1.numWrapped > 0)
          this.time[0] = (this.h1.end.AddSeconds(-1.0 * Math.Floor((double)((float)timeSpan.TotalSeconds * (float)(this.h1.numRecord - 1)))) - this.OLD).TotalDays;
        else
          this.time[0] = (this.h1.start - this.OLD).TotalDays;
        this.compressed = !this.h1.uncompressed;
        // Uncompressed, not-downloaded files keep the event sections at fixed offsets. Otherwise
        // inrush data follows the 1024-byte header and all records: 1024 + stride * numRecord.
        if (this.h1.uncompressed && !this.h1.downloaded)
          {
          this.rushStart = 301990912L;
          this.spikeStart = 341128704L;
          this.sagStart = 380266496L;
        } else {
          this.rushStart = (long)(1024 + (this.recordLength + this.h1.numWave * this.h1.waveLength) * this.h1.numRecord);
        }
        // Header2 is read from bytes 128 to 255, reusing the first 128 bytes of numArray; the
        // stream is then at 256 for Header3 and Header4.
        this.br.BaseStream.Seek(128L, SeekOrigin.Begin);
        this.br.Read(numArray, 0, 128);
        this.h2 = new Header2(numArray);
        // Event block sizes are recomputed unless samplesPerCycle is 256. In the uncompressed case
        // each part is rounded up to whole 512-byte units. For example, 128 samples over 10 sag
        // cycles gives ceil(2560 / 512) = 5 units, 2560 * 8 = 20480, plus ceil(100 * 16 / 512) *
        // 512 = 2048 for 100 RMS values, plus 512: 23040 bytes.
        if (this.h1.samplesPerCycle != 256) {
          if (this.h1.uncompressed) {
            int num5 = (int)Math.Ceiling((double)this.h1.samplesPerCycle * (double)this.h2.numCycleSag * 2.0 / 512.0) * 512;
            this.h2.lengthSag = num5 * 8 + (int)Math.Ceiling((double)this.h2.numSagRMS * 16.0 / 512.0) * 512 + 512;
            int num6 = (int)Math.Ceiling((double)this.h1.samplesPerCycle * (double)this.h2.numCycleRush * 2.0 / 512.0) * 512;
            this.h2.lengthRush = num6 * 8 + (int)Math.Ceiling((double)this.h2.numRushRMS * 16.0 / 512.0) * 512 + 512;
            this.h2.lengthSpike = (int)Math.Ceiling((double)this.h2.spikeSamplesPerCycle * (double)this.h2.numCycleSpike / 512.0) * 512 * 8 + 512;
          } else {
            this.h2.lengthSpike = this.h2.spikeSamplesPerCycle * 8 * this.h2.numCycleSpike + 512;
            this.h2.lengthRush = this.h2.numCycleRush * this.h1.samplesPerCycle * 16 + (int)Math.Ceiling((double)this.h2.numRushRMS * 16.0 / 512.0) * 512 + 512;
            this.h2.lengthSag = this.h2.numCycleSag * this.h1.samplesPerCycle * 16 + (int)Math.Ceiling((double)this.h2.numSagRMS * 16.0 / 512.0) * 512 + 512;
          }
        }
        // For the same special names, the event counts are also found by scanning: each block must
        // begin with its own marker byte (67, 83 or 86) and is skipped by its block length. Only
        // the sag scan stops at end of stream.
        if (this.fileName.Contains("XXXX.TSQ") || this.fileName.StartsWith("Q999")) {
          this.br.BaseStream.Seek(this.rushStart, SeekOrigin.Begin);
          int num5 = 0;
          while ((int)this.br.ReadByte() == 67) {
            this.br.BaseStream.Seek((long)(this.h2.lengthRush - 1), SeekOrigin.Current);
            ++num5;
          }
          this.h2.numRush = num5;
          int num6 = 0;
          this.br.BaseStream.Seek(this.spikeStart, SeekOrigin.Begin);
          while ((int)this.br.ReadByte() == 83) {
            this.br.BaseStream.Seek((long)(this.h2.lengthSpike - 1), SeekOrigin.Current);
            ++num6;
          }
          this.h2.numSpike = num6;
          int num7 = 0;
          this.br.BaseStream.Seek(this.sagStart, SeekOrigin.Begin);
          while (this.br.BaseStream.Position < this.br.BaseStream.Length && (int)this.br.ReadByte() == 86) {
            this.br.BaseStream.Seek((long)(this.h2.lengthSag - 1), SeekOrigin.Current);
            ++num7;
          }
          this.h2.numSag = num7;
        }
        // Turns the stored inrush levels into scaled thresholds. For example, iDecScale 100 and
        // inrush1 50 give 100 / 2 / 1.25 * 0.5 = 20.
        this.h2.inrush1 = (float)((double)this.h1.iDecScale / 2.0 / 1.25 * ((double)this.h2.inrush1 / 100.0));
        this.h2.inrush4 = (float)((double)this.h1.i4DecScale / 2.0 / 1.25 * ((double)this.h2.inrush4 / 100.0));
        byte[] numArray4 = new byte[256];
        this.br.Read(numArray4, 0, 256);
        this.h3 = new Header3(numArray4);
        // h1.systemFrequency is an index into the frequency table carried by Header3.
        this.systemFreq = this.h3.systemFreqs[this.h1.systemFrequency];
        byte[] numArray2 = new byte[512];
        this.br.Read(numArray2, 0, 512);
        this.h4 = new Header4(numArray2);
        // Above 0.2 s a uniform time axis is built from time[0]; for concatenated files it first
        // shrinks to numWrapped entries starting at start. Otherwise time is dropped and the
        // reader reopened, and times must come later from GetConstantTime.
        if ((double)this.h1.interval > 0.2) {
          if (this.h1.concatenated > 0) {
            this.time = new double[this.h1.numWrapped];
            this.time[0] = (this.h1.start - this.OLD).TotalDays;
          }
          DateTime date = this.OLD.AddDays(this.time[0]);
          this.h1.start = date;
          for (int index = 1; index < this.time.Length; ++index)
            this.time[index] = (date.AddSeconds((double)timeSpan.TotalSeconds * (double)index) - this.OLD).TotalDays;
          this.h1.end = this.OLD.AddDays(Enumerable.Last<double>((IEnumerable<double>)this.time));
        } else {
          this.br.Close();
          this.time = (double[])null;
          this.br = new BinaryReader(new FileStream(longName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
        }
        this.br.BaseStream.Seek(this.rushStart, SeekOrigin.Begin);
        byte[] numArray5 = new byte[14];
        // Three extra slots hold the count that precedes each event kind.
        this.eventStartTimes = new double[this.h2.numRush + this.h2.numSpike + this.h2.numSag + 3];
        this.eventChannels = new float[this.eventStartTimes.Length];
        this.eventStartTimes[0] = (double)this.h2.numRush;
        this.eventChannels[0] = (float)this.h2.numRush;
        long num8 = 0L;
        this.rushPos = new long[this.h2.numRush];
        List<CurrentInrush> list1 = new List<CurrentInrush>();
        // Each inrush block begins with a 14-byte header. A bad marker stops the walk and keeps
        // the earlier events. A valid one moves the stream to the block start plus lengthRush
        // before aligning to the next 512-byte boundary.
        for (int index = 0; index < this.h2.numRush; ++index) {
          long position = this.br.BaseStream.Position;
          if (this.br.Read(numArray5, 0, numArray5.Length) > 0) {
            CurrentInrush currentInrush = new CurrentInrush(numArray5, this.h1.loggerType, this.h1.samplesPerCycle);
            if (!currentInrush.rightSpot) {
              this.h2.numRush = index;
              this.errorMessage = this.errorMessage + "Corrupt data at Current Inrush Event #" + (object)(index + 1) + ", processing data to this point.\n";
              break;
            } else {
              num8 = this.br.BaseStream.Position;
              this.br.BaseStream.Seek(num8 + (long)((int)this.h2.lengthRush - 14), SeekOrigin.Begin);
              this.getNearest512();
              currentInrush.filePosition = position;
              list1.Add(currentInrush);
            }
          } else {
            // Setting numRush to index also ends the loop, because the loop bound is numRush.
            this.h2.numRush = index;
            this.errorMessage = this.errorMessage + "Corrupt data at Current Inrush Event #" + (object)(index + 1) + ", processing data to this point.\n";
          }
        }
        // Events are ordered by start time, with equal starts ordered by channel, so slot index +
        // 1 matches rushPos[index].
        list1.Sort(new Comparison<CurrentInrush>(File.CompareRushStarts));
        for (int index = 0; index < this.h2.numRush; ++index) {
          this.eventStartTimes[index + 1] = (list1[index].start - this.OLD).TotalDays;
          this.eventChannels[index + 1] = (float)list1[index].channel;
          this.rushPos[index] = list1[index].filePosition;
        }
        // In compressed files the spike section begins where the inrush walk stopped, and the sag
        // section follows numSpike spike blocks.
        if (this.compressed) {
          this.spikeStart = this.br.BaseStream.Position;
          this.sagStart = this.spikeStart + (long)((int)this.h2.lengthSpike * this.h2.numSpike);
        }
        byte[] numArray6 = new byte[512];
        this.br.BaseStream.Seek(this.spikeStart, SeekOrigin.Begin);
        this.eventStartTimes[1 + this.h2.numRush] = (double)this.h2.numSpike;
        this.eventChannels[1 + this.h2.numRush] = (float)this.h2.numSpike;
        List<VSpike> list2 = new List<VSpike>();
        // Spike headers are 512 bytes. Events flagged dirty are not kept, but the stream still
        // advances past their block, so later events stay aligned.
        for (int index = 0; index < this.h2.numSpike; ++index) {
          long position = this.br.BaseStream.Position;
          if (this.br.Read(numArray6, 0, numArray6.Length) > 0) {
            VSpike vspike = new VSpike(numArray6, this.h1.loggerType, this.h2.spikeSamplesPerCycle);
            num8 = this.br.BaseStream.Position;
            if (!vspike.dirty) {
              if (!vspike.rightSpot) {
                this.h2.numSpike = index;
                this.errorMessage = this.errorMessage + "Corrupt data at Voltage Spike Event #" + (object)(index + 1) + ", processing data to this point.\n";
                break;
              } else {
                vspike.filePosition = position;
                list2.Add(vspike);
              }
            }
            this.br.BaseStream.Seek(num8 + (long)this.h2.lengthSpike - 512L, SeekOrigin.Begin);
            this.getNearest512();
          } else {
            this.h2.numSpike = index;
            this.errorMessage = this.errorMessage + "Corrupt data at Voltage Spike Event #" + (object)(index + 1) + ", processing data to this point.\n";
          }
        }
        list2.Sort(new Comparison<VSpike>(File.CompareSpikeStarts));
        this.spikePos = new long[list2.Count];
        // In compressed files the spike count is cut down to the events actually kept, and its
        // count slot is rewritten.
        if (this.compressed) {
          this.h2.numSpike = this.spikePos.Length;
          this.eventStartTimes[1 + this.h2.numRush] = (double)this.h2.numSpike;
          this.eventChannels[1 + this.h2.numRush] = (float)this.h2.numSpike;
        }
        // Spike entries sit after slot 0, the rush entries and the spike count slot, at numRush +
        // index + 2.
        for (int index = 0; index < list2.Count; ++index) {
          this.eventStartTimes[this.h2.numRush + index + 2] = (list2[index].start - this.OLD).TotalDays;
          this.eventChannels[this.h2.numRush + index + 2] = (float)list2[index].channel;
          this.spikePos[index] = list2[index].filePosition;
        }

        byte[] numArray7 = new byte[23];
        this.br.BaseStream.Seek(this.sagStart, SeekOrigin.Begin);
        this.eventStartTimes[this.h2.numSpike + this.h2.numRush + 2] = (double)this.h2.numSag;
        this.eventChannels[this.h2.numSpike + this.h2.numRush + 2] = (float)this.h2.numSag;
        List<VSag> list3 = new List<VSag>();
        // Sag headers are 23 bytes; an empty read or a bad marker stops the walk and keeps what
        // was read so far.
        for (int index = 0; index < this.h2.numSag; ++index) {
          long position = this.br.BaseStream.Position;
          if (this.br.Read(numArray7, 0, numArray7.Length) == 0) {
            this.h2.numSag = index;
            this.errorMessage = this.errorMessage + "Corrupt data at Voltage U/O Event #" + (object)(index + 1) + ", processing data to this point.\n";
            break;
          } else {
            VSag vsag = new VSag(numArray7, this.h1.loggerType, this.h1.samplesPerCycle);
            num8 = this.br.BaseStream.Position;
            if (!vsag.dirty) {
              if (!vsag.rightSpot) {
                this.errorMessage = this.errorMessage + "Corrupt data at Voltage U/O Event #" + (object)(index + 1) + ", processing data to this point.\n";
                this.h2.numSag = index;
                break;
              }
              vsag.filePosition = position;
              list3.Add(vsag);
            }
            this.br.BaseStream.Seek(num8 + (long)this.h2.lengthSag - 23L, SeekOrigin.Begin);
            this.getNearest512();
          }
        }
        list3.Sort(new Comparison<VSag>(File.CompareSagStarts));
        this.sagPos = new long[list3.Count];
        // As with spikes, compressed files keep only the count of events actually kept.
        if (this.compressed) {
          this.h2.numSag = list3.Count;
          this.eventStartTimes[this.h2.numSpike + this.h2.numRush + 2] = (double)this.h2.numSag;
          this.eventChannels[this.h2.numSpike + this.h2.numRush + 2] = (float)this.h2.numSag;
        }
        for (int index = 0; index < list3.Count; ++index) {
          // Sag entries sit after three count slots. They are indexed by numSpike so they follow
          // the sag count slot, which is also placed by numSpike.
          this.eventStartTimes[this.h2.numRush + this.h2.numSpike + index + 3] = (list3[index].start - this.OLD).TotalDays;
          // Over events are told apart by multiplying the channel by ten in eventChannels; for
          // example, channel 2 becomes 20.
          if (list3[index].over)
            this.eventChannels[this.h2.numRush + this.h2.numSpike + index + 3] = (float)list3[index].channel * 10f;
          else
            this.eventChannels[this.h2.numRush + this.h2.numSpike + index + 3] = (float)list3[index].channel;
          this.sagPos[index] = list3[index].filePosition;
        }

        // Wrapped data places the newest numWrapped records first in the file. With 10 records, 3
        // wrapped and a stride of 1024, indexes 7 to 9 sit at 1024, 2048 and 3072, index 0 at
        // 4096, and the loop below puts indexes 1 to 6 at 5120 to 10240.
        if (this.h1.numWrapped > 0 && this.h1.concatenated == 0) {
          this.address[this.h1.numRecord - this.h1.numWrapped] = 1024U;
          for (int index = this.h1.numRecord - this.h1.numWrapped + 1; index < this.h1.numRecord; ++index)
            this.address[index] = this.address[index - 1] + num11;
          this.address[0] = Enumerable.Last<uint>((IEnumerable<uint>)this.address) + num11;
        } else
          this.address[0] = 1024U;
        // For concatenated files, GetConcatRecords gives alternating run lengths. Even runs take
        // successive offsets from 1024. Odd runs all point at num6, the offset of the last record
        // slot. For example, runs {3, 2} give 1024, 2048, 3072, num6, num6. The result then
        // replaces the record count.
        if (this.h1.concatenated > 0) {
          this.address = new uint[this.h1.numWrapped];
          int[] concatRecords = this.GetConcatRecords();
          int num5 = 0;
          int index1 = 0;
          uint num6 = (uint)(1024L + (long)num11 * (long)((ulong)this.h1.numRecord - 1UL));
          uint num7 = 1024U;
          do{
            int num9 = concatRecords[index1];
            if (index1 % 2 == 1) {
              for (int index2 = 0; index2 < num9; ++index2) {
                this.address[num5] = num6;
                ++num5;
              }
            } else {
              for (int index2 = 0; index2 < num9; ++index2) {
                this.address[num5] = num7;
                ++num5;
                num7 += num11;
              }
            }
            ++index1;
          }
          while (num5 < this.h1.numWrapped);
          this.h1.numRecord = this.h1.numWrapped;
        } else {
          // Each remaining record must leave a full stride before end of file and begin with byte
          // 82. The first failure truncates address and numRecord there, and its message replaces
          // any earlier error text.
          for (int index = 1; index < this.h1.numRecord - this.h1.numWrapped; ++index) {
            uint num5 = this.address[index - 1] + num11;
            this.address[index] = num5;
            this.br.BaseStream.Seek((long)num5, SeekOrigin.Begin);
            if (this.br.BaseStream.Position > this.br.BaseStream.Length - (long)num11 || (int)this.br.ReadByte() != 82) {
              this.h1.numRecord = index;
              uint[] numArray1 = new uint[index];
              Array.Copy((Array)this.address, (Array)numArray1, index);
              this.address = numArray1;
              this.errorMessage = "Corrupt data at Record #" + (object)(index + 1) + ", processing data to this point.\n";
              break;
            }
          }
        }
      } else if (this.h1.loggerType == 1) {
        // Type 1 has 512-byte records packed from offset 512, no events, and a uniform time axis.
        this.loggerString = "EP600i";
        this.compressed = true;
        this.address[0] = 512U;
        for (int index = 1; index < this.h1.numRecord; ++index)
          this.address[index] = this.address[index - 1] + 512U;
        this.eventChannels = new float[0];
        this.eventStartTimes = new double[0];
        if (this.h1.numWrapped > 0)
          this.time[0] = (this.h1.end.AddSeconds(-1.0 * Math.Floor((double)((float)timeSpan.TotalSeconds * (float)(this.h1.numRecord - 1)))) - this.OLD).TotalDays;
        else
          this.time[0] = (this.h1.start - this.OLD).TotalDays;
        DateTime date1 = this.OLD.AddDays(this.time[0]);
        this.h1.start = date1;
        for (int index = 1; index < this.h1.numRecord; ++index)
          this.time[index] = (date1.AddSeconds((double)timeSpan.TotalSeconds * (double)index) - this.OLD).TotalDays;
      } else if (this.h1.loggerType == 2) {
        this.loggerString = "EP350";
        this.compressed = true;
        // Type 2 records are 87 bytes apart, plus 7 extra bytes after each group of 47, so 47
        // records fill 4096 bytes. For example, index 47 lands at 4096 + 47 * 87 + 7 = 8192.
        this.address[0] = 4096U;
        for (int index = 1; index < this.h1.numRecord; ++index) {
          this.address[index] = this.address[index - 1] + 87U;
          if (index % 47 == 0)
            this.address[index] = this.address[index] + 7U;
        }
        this.eventChannels = new float[0];
        this.eventStartTimes = new double[0];
        if (this.h1.numWrapped > 0)
          this.time[0] = (this.h1.end.AddSeconds(-1.0 * Math.Floor((double)((float)timeSpan.TotalSeconds * (float)(this.h1.numRecord - 1)))) - this.OLD).TotalDays;
        else
          this.time[0] = (this.h1.start - this.OLD).TotalDays;
        DateTime date1 = this.OLD.AddDays(this.time[0]);
        this.h1.start = date1;
        for (int index = 1; index < this.h1.numRecord; ++index)
          this.time[index] = (date1.AddSeconds((double)timeSpan.TotalSeconds * (double)index) - this.OLD).TotalDays;

      }
      else if (this.h1.loggerType == 3) {
        // Type 3 copies the first 256 bytes of this file over the start of the companion file
        // whose name has the extension changed. FileMode.Open means that file must already exist;
        // its reader then supplies the event channels and times.
        byte[] numArray1 = new byte[256];
        this.br.BaseStream.Seek(0L, SeekOrigin.Begin);
        this.br.Read(numArray1, 0, 256);
        BinaryWriter binaryWriter = new BinaryWriter(new FileStream(this.path.Replace(".TST", ".TSU").Replace(".tst", ".tsu"), FileMode.Open));
        binaryWriter.Write(numArray1, 0, 256);
        binaryWriter.Close();
        this.tsuFile = new TSU_File(this.path.Replace(".TST", ".TSU").Replace(".tst", ".tsu"));
        this.compressed = true;
        this.loggerString = "PowerPro";
        // The stride adds ceil(samplesPerCycle * 3 * numVChan) waveform bytes to the record
        // length; records start at 256, with the same wrap layout as type 0.
        num11 = (uint)this.recordLength + (uint)Math.Ceiling((double)this.h1.samplesPerCycle * 3.0 * (double)this.h1.numVChan);
        this.eventChannels = this.tsuFile.GetEventChannels();
        this.eventStartTimes = this.tsuFile.GetEventStartTimes();
        if (this.h1.numWrapped > 0) {
          this.address[this.h1.numRecord - this.h1.numWrapped] = 256U;
          for (int index = this.h1.numRecord - this.h1.numWrapped + 1; index < this.h1.numRecord; ++index)
            this.address[index] = this.address[index - 1] + num11;
          this.address[0] = Enumerable.Last<uint>((IEnumerable<uint>)this.address) + num11;
        } else
          this.address[0] = 256U;
        for (int index = 1; index < this.h1.numRecord - this.h1.numWrapped; ++index)
          this.address[index] = this.address[index - 1] + num11;
        if (this.h1.numWrapped > 0)
          this.time[0] = (this.h1.end.AddSeconds(-1.0 * Math.Floor((double)((float)timeSpan.TotalSeconds * (float)(this.h1.numRecord - 1)))) - this.OLD).TotalDays;
        else
          this.time[0] = (this.h1.start - this.OLD).TotalDays;
        DateTime date1 = this.OLD.AddDays(this.time[0]);
        this.h1.start = date1;
        for (int index = 1; index < this.h1.numRecord; ++index)
          this.time[index] = (date1.AddSeconds((double)timeSpan.TotalSeconds * (double)index) - this.OLD).TotalDays;
      }
      // Precomputes each record's frequency; getFrequency takes a 1-based record number.
      if (this.compressed) {
        this.freqs = new float[this.h1.numRecord];
        for (int num5 = 0; num5 < this.h1.numRecord; ++num5)
          this.freqs[num5] = this.getFrequency(num5 + 1);
      }
      this.sinThis = new double[0];
      // Voltage scale is decimal over binary scale times the external PT ratio. For example, 600 /
      // 300 * (480 / 120) = 8. Current uses the CT ratio the same way; the fourth-channel scales
      // have no ratio.
      this.vScale = (float)this.h1.vDecScale / this.h1.vBinScale * ((float)this.h1.extPT1 / (float)this.h1.extPT2);
      this.v4Scale = (float)this.h1.v4DecScale / this.h1.v4BinScale;
      this.iScale = (float)this.h1.iDecScale / this.h1.iBinScale * ((float)this.h1.extCT1 / (float)this.h1.extCT2);
      this.i4Scale = (float)this.h1.i4DecScale / this.h1.i4BinScale;
      this.powScale = this.h1.powScale;
      this.pow4Scale = this.h1.pow4Scale;
      this.pt1 = 1;
      this.pt2 = 1;
      this.pt41 = 1;
      this.pt42 = 1;
      this.ct1 = 1;
      this.ct2 = 1;
      this.ct41 = 1;
      this.ct42 = 1;
      timer.Elapsed += new ElapsedEventHandler(this.timer_Elapsed);
      this.timer.AutoReset = true;
      this.timer.Interval = 333;
      // A fourth voltage or current channel is absent when the real and fake counts match and are
      // below 4; -1 marks its scales so users of these fields can tell.
      if (this.h1.numVChan == this.h1.fakeVChan && this.h1.fakeVChan < 4) {
        this.v4Scale = -1f;
      }
      if (this.h1.numIChan == this.h1.fakeIChan && this.h1.fakeIChan < 4) {
        this.i4Scale = -1f;
        this.pow4Scale = -1f;
      }
    }

    /// <summary>
    /// Lighter setup that reads Header1 from the first 128 bytes and Header2 from the next 128,
    /// then finds the three event sections. No record addresses, times or events are built.
    /// </summary>
    public File(string longName, int num) {
      this.path = longName;
      this.br = new BinaryReader(new FileStream(longName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
      this.recordLength = 512;
      this.data = new byte[128];
      this.br.Read(this.data, 0, 128);
      suffix = longName.Substring(longName.Length - 3);
      this.h1 = new Header1(this.data, suffix);
      this.br.Read(this.data, 0, 128);
      this.h2 = new Header2(this.data);
      this.h2.lengthSpike = this.h2.spikeSamplesPerCycle * 8 * this.h2.numCycleSpike + 512;
      if (this.h1.samplesPerCycle != 256) {
        if (this.h1.uncompressed) {
          int num1 = (int)Math.Ceiling((double)this.h1.samplesPerCycle * (double)this.h2.numCycleSag * 2.0 / 512.0) * 512;
          this.h2.lengthSag = num1 * 8 + (int)Math.Ceiling((double)this.h2.numSagRMS * 16.0 / 512.0) * 512 + 512;
          int num2 = (int)Math.Ceiling((double)this.h1.samplesPerCycle * (double)this.h2.numCycleRush * 2.0 / 512.0) * 512;
          this.h2.lengthRush = num2 * 8 + (int)Math.Ceiling((double)this.h2.numRushRMS * 16.0 / 512.0) * 512 + 512;
          this.h2.lengthSpike = (int)Math.Ceiling((double)this.h2.spikeSamplesPerCycle * (double)this.h2.numCycleSpike / 512.0) * 512 * 8 + 512;
        } else {
          this.h2.lengthSpike = this.h2.spikeSamplesPerCycle * 8 * this.h2.numCycleSpike + 512;
          this.h2.lengthRush = this.h2.numCycleRush * this.h1.samplesPerCycle * 16 + (int)Math.Ceiling((double)this.h2.numRushRMS * 16.0 / 512.0) * 512 + 512;
          this.h2.lengthSag = this.h2.numCycleSag * this.h1.samplesPerCycle * 16 + (int)Math.Ceiling((double)this.h2.numSagRMS * 16.0 / 512.0) * 512 + 512;
        }
      }
      // Outside the fixed-offset case, the sections follow one another. For example, with 100
      // records of 1024-byte stride, inrush data starts at 1024 + 102400 = 103424, and spikes
      // start numRush inrush blocks later.
      if (this.h1.uncompressed && !this.h1.downloaded) {
        this.rushStart = 301990912L;
        this.spikeStart = 341128704L;
        this.sagStart = 380266496L;
      } else {
        this.rushStart = (long)(1024 + (this.recordLength + this.h1.numWave * this.h1.waveLength) * this.h1.numRecord);
        this.spikeStart = this.rushStart + (long)((int)this.h2.lengthRush * this.h2.numRush);
        this.sagStart = this.spikeStart + (long)((int)this.h2.lengthSpike * this.h2.numSpike);
      }
    }

    /// <summary>
    /// Takes a 1-based record number; any out-of-range value falls back to record 1. Only valid
    /// after the main constructor has filled freqs for compressed files.
    /// </summary>
    public float getFreqs(int record) {
      if (record < 1 || record > this.h1.numRecord) record = 1;
      return this.freqs[record - 1];
    }
    /// <summary>
    /// Counts records whose time is before start and uses that count as the record number, which
    /// gives the last record strictly earlier than start. For example, with times 0, 1 and 2, a
    /// start of 1.5 gives i = 2, so freqs[1]. A start at or before the first time uses record 1.
    /// </summary>
    public float getFreqs(DateTime start) {
      int i = 0;
      double start1 = (start - this.OLD).TotalDays;
      while (i < this.h1.numRecord && this.time[i] < start1) i++;
      if (i == 0) i = 1;
      if (i > this.h1.numRecord) i = this.h1.numRecord;
      return this.getFreqs(i);
    }

    /// <summary>
    /// Negated arctangent of A / B, shifted by +90 when B is zero or positive and by -90 when B is
    /// negative.
    /// </summary>
    private float CalcAngle(double A, double B) {
      if (B < 0) {
        return -MyMath.Arctan(A / B) - 90;
      }
      return -MyMath.Arctan(A / B) + 90;
    }

    /// <summary>
    /// Removes the fundamental's contribution. For example, a fundamental angle of 10 at harmonic 3
    /// subtracts 30.
    /// </summary>
    private float CalcAngle(double A, double B, double funAngle, int harmNum) {
      float a = this.CalcAngle(A, B);
      return (float)(a - (funAngle * harmNum));

    }
    private void timer_Elapsed(object sender, ElapsedEventArgs e) {
      Application.DoEvents();
    }
    /// <summary>
    /// Swaps DoWork to the time-axis handler before starting, so the worker runs bw_DoContXaxis
    /// once; that handler restores bw_DoWork itself when it finishes.
    /// </summary>
    public void GetConstantTime() {
      this.bw.DoWork -= new DoWorkEventHandler(this.bw_DoWork);
      this.bw.DoWork += new DoWorkEventHandler(this.bw_DoContXaxis);
      this.bw.RunWorkerAsync();
    }


    /// <summary>
    /// eventNum is looked up in spikeIndex and its value unboxed as an index into spikePos; a
    /// number with no entry cannot be unboxed.
    /// </summary>
    public long GetSpikeLocation(int eventNum) {
      return this.spikePos[(int)spikeIndex[eventNum]];
    }

    public long GetSagLocation(int eventNum) {
      return this.sagPos[(int)sagIndex[eventNum]];
    }

    public long GetRushLocation(int eventNum) {
      return this.rushPos[(int)rushIndex[eventNum]];
    }

    /// <summary>
    /// Rebuilds time from the date stored in each 512-byte record. Dates must strictly increase;
    /// the first one that does not truncates numRecord, address and time at that record.
    /// </summary>
    private void bw_DoContXaxis(object sender, DoWorkEventArgs e) {
      this.time = new double[this.h1.numRecord];
      DateTime[] dateTimeArray = new DateTime[this.h1.numRecord];
      byte[] numArray = new byte[512];
      for (int index = 0; index < this.h1.numRecord; ++index) {
        this.br.BaseStream.Seek((long)this.address[index], SeekOrigin.Begin);
        this.br.Read(numArray, 0, 512);
        RMS_Data_Record rmsDataRecord = new RMS_Data_Record(numArray);
        if (!rmsDataRecord.filler) {
          double totalDays = (rmsDataRecord.GetDate(true) - this.OLD).TotalDays;
          if (index == 0 || totalDays > this.time[index - 1]) {
            this.time[index] = (rmsDataRecord.GetDate(true) - this.OLD).TotalDays;
            dateTimeArray[index] = rmsDataRecord.GetDate(true);
          } else {
            this.h1.numRecord = index;
            uint[] numArray1 = new uint[index];
            Array.Copy((Array)this.address, (Array)numArray1, index);
            this.address = numArray1;
            double[] numArray2 = new double[index];
            Array.Copy((Array)this.time, (Array)numArray2, index);
            this.time = numArray2;
            this.errorMessage = "Corrupt data at Record #" + (object)(index + 1) + ", processing data to this point.\n";
            break;
          }
        } else if (index > 1)
          this.time[index] = this.time[index - 1] + (this.time[index - 1] - this.time[index - 2]);
        else {
          // Before two times exist, a filler record takes start at index 0, or at index 1 adds
          // numWave cycles of the record's frequency to the previous time.
          double frequency = this.getFrequency(index + 1);
          this.time[index] = index == 0 ? (this.h1.start - this.OLD).TotalDays : this.time[index - 1] + 1.0 / frequency * (double)this.h1.numWave;
        }
        this.bw.ReportProgress(index);
      }
      this.h1.end = this.OLD.AddDays(this.time[this.h1.numRecord - 1]);
      // Sets wc before returning so bw_RunWorkerCompleted reports this quantity, then restores the
      // normal DoWork handler.
      this.wc = new WorkCompleteArgs(QUANTITY.CONT_XAXIS);
      this.bw.DoWork -= new DoWorkEventHandler(this.bw_DoContXaxis);
      this.bw.DoWork += new DoWorkEventHandler(this.bw_DoWork);
    }
    /// <summary>
    /// Runs after either DoWork handler; raises WorkComplete only when a handler is subscribed.
    /// </summary>
    private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      this.timer.Stop();
      if (this.s != null)
        this.s(this, this.wc);
    }

    /// <summary>
    /// Orders sags by start time; equal starts put the lower channel first, so channels keep a
    /// fixed order in eventStartTimes.
    /// </summary>
    public static int CompareSagStarts(VSag sag1, VSag sag2) {
      if (sag1.start == sag2.start) {
        if ((int)sag1.channel < (int)sag2.channel)
          return -1;
        return 1;
      }
      if (sag1.start < sag2.start)
        return -1;
      return 1;
    }
    /// <summary>
    /// Same ordering as CompareSagStarts, applied to inrush events.
    /// </summary>
    public static int CompareRushStarts(CurrentInrush rush1, CurrentInrush rush2) {
      if (rush1.start == rush2.start) {
        if ((int)rush1.channel < (int)rush2.channel)
          return -1;
        return 1;
      }
      if (rush1.start < rush2.start)
        return -1;
      return 1;
    }
    
  }
}
