/*
 * Writes a trimmed copy of an open logger file and answers queries about its header, events and
 * records. Compress_DoWork runs as a background-worker handler. It copies the header block through
 * the shared BinaryReader br, patches start/end times, record counts and flags for the logger type
 * in h1.loggerType, and copies records start through end+start-1, swapping in TrendRepair data for
 * any index in recordsToFix. For PQPRO_LOG_112 it also copies the inrush, spike and sag/swell
 * events that fall in the kept time window and renumbers them. ScrubData fills dirtySpikes,
 * dirtySags, repairs and recordsToFix, and Compress_DoWork reads those lists when it writes events
 * and records. Several methods reuse the field data as a scratch buffer and move br, so calls on
 * one instance should not overlap.
 */
using System;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Linq;
using System.Text;
using PowerView2;
using System.Windows.Forms;


namespace PowerView2
{
    public partial class File
    {
        //-----------------------------------------"COMPRESS" FUNCTIONS/EVENTS---------------------------------------//

        #region "Compress" Functions/Events

        private void Compress_DoWork(object sender, DoWorkEventArgs e)
        {
            // The compressing flag is set for the length of the copy and cleared only at the last
            // line of this method. The argument is an object array: [0] the output path, [1] the
            // first record index to keep, [2] the count of records to keep, [3] a MemoryStream
            // appended at the end when non-empty, [4] a bool that switches this instance to the
            // new file.
            compressing = true;
            object[] arr = (object[])e.Argument;

            string newLocation = (string)arr[0];        //New File location
            int start = (int)arr[1];                    //records before start are skipped
            int end = (int)arr[2];                      //number of records to keep
            MemoryStream cleanStream = (MemoryStream)arr[3];
            compressor.ReportProgress(12);

            // The header block copied unchanged is 1024 bytes by default, 4096 for DART_ED2 and
            // 512 for PREMIUM2USB. Records and events are written after it.
            int headSize = 1024;
            if (h1.loggerType == (int)LoggerType.DART_ED2)
                headSize = 4096;
            else if (h1.loggerType == (int)LoggerType.PREMIUM2USB)
                headSize = 512;

            // numRec is one past the last kept index, so the record loop runs start..numRec-1 and
            // writes exactly end records. For example, start 10 and end 100 copy indices 10 to
            // 109.
            int numRec = end + start; //total number of records

            // FileMode.Create replaces any existing file at newLocation.
            FileStream str = new FileStream(newLocation, FileMode.Create);

            BinaryWriter bw = new BinaryWriter(str);
            data = new byte[headSize];

            // The original header is re-read from offset 0 into data. Only the bytes set below
            // differ in the output.
            br.BaseStream.Seek(0, SeekOrigin.Begin);
            br.Read(data, 0, data.Length);

            DateTime recordEnd;

            // time holds each record's offset in days from OLD, so the end stamp is the time of
            // the last kept record. Without time, the end stamp from h1 is used.
            if (time != null)
                recordEnd = OLD.AddDays(time[numRec - 1]);
            else
                recordEnd = h1.end;
            
            //The following lines update the data records on the unchanged header portion.
            #region Modify Header

            int numSpike = 0;
            // These counters count only the events actually written. At the end they are patched
            // into the header at offset 128.
            int numSag = 0;
            int numRush = 0;

            DateTime start1;

            // PQPRO_LOG_112 always gets a new start and end stamp, even when start is 0.
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
            {
                if (time != null)
                    start1 = OLD.AddDays(time[start]);
                else
                    start1 = h1.start;

                // With whole seconds, one byte each holds year%256, month, day, hour, minute and
                // second, and byte 51 is 0. Otherwise the year takes two bytes at 45 and 46, byte
                // 51 becomes 0xFF, and the seconds and a two-byte millisecond value move to bytes
                // 112 to 114.
                if (start1.Millisecond == 0)
                {
                    data[45] = (byte)(start1.Year % 256);
                    data[46] = (byte)start1.Month;
                    data[47] = (byte)start1.Day;
                    data[48] = (byte)start1.Hour;
                    data[49] = (byte)start1.Minute;
                    data[50] = (byte)start1.Second;
                    data[51] = 0;
                }
                else
                {
                    data[45] = (byte)(start1.Year / 256);
                    data[46] = (byte)(start1.Year % 256);
                    data[47] = (byte)start1.Month;
                    data[48] = (byte)start1.Day;
                    data[49] = (byte)start1.Hour;
                    data[50] = (byte)start1.Minute;
                    data[51] = byte.MaxValue;

                    // Milliseconds are stored high byte first. For example, 750 ms gives 750/256 =
                    // 2 and 750%256 = 238.
                    data[112] = (byte)start1.Second;
                    data[113] = (byte)(start1.Millisecond / 256);
                    data[114] = (byte)(start1.Millisecond % 256);
                }
                // The end stamp always uses the one-byte year form and zero milliseconds, whatever
                // branch the start took.
                data[52] = (byte)(recordEnd.Year % 256);
                data[53] = (byte)recordEnd.Month;
                data[54] = (byte)recordEnd.Day;
                data[55] = (byte)recordEnd.Hour;
                data[56] = (byte)recordEnd.Minute;
                data[57] = (byte)recordEnd.Second;
                data[58] = 0; //No milliseconds, don't care about the resulting file size

                data[115] = 56; //Used for file size compression
                // Bytes 116 to 119 receive 0 and then the running assembly's Major, Minor and
                // Revision numbers.
                Version v = Assembly.GetExecutingAssembly().GetName().Version;    //get software version
                data[116] = 0;
                data[117] = (byte)v.Major;
                data[118] = (byte)v.Minor;
                data[119] = (byte)v.Revision;
            }
            else if (h1.loggerType == (int)LoggerType.PREMIUM2USB && start != 0)
            {
                // The new start is the original start plus interval seconds per skipped record.
                // For example, interval 60 with start 10 moves it 600 s later. The year is written
                // high byte first at 114 and 115. When start is 0 the header stamp is left as
                // read.
                DateTime newStart = h1.start.AddSeconds(h1.interval * start);
                int year = newStart.Year % 256;
                data[114] = (byte)((newStart.Year - year) / 256);
                data[115] = (byte)year;
                data[116] = (byte)newStart.Month;
                data[117] = (byte)newStart.Day;
                data[118] = (byte)newStart.Hour;
                data[119] = (byte)newStart.Minute;
                data[120] = (byte)newStart.Second;
            }
            else if (h1.loggerType == (int)LoggerType.DART_ED2 && start != 0)
            {
                // DART_ED2 stores the year low byte first at 380 and 381, and the other fields on
                // even offsets from 382 to 390.
                DateTime newStart = h1.start.AddSeconds(h1.interval * start);

                int year = newStart.Year % 256;
                data[381] = (byte)((newStart.Year - year) / 256);
                data[380] = (byte)year;
                data[382] = (byte)newStart.Month;
                data[384] = (byte)newStart.Day;
                data[386] = (byte)newStart.Hour;
                data[388] = (byte)newStart.Minute;
                data[390] = (byte)newStart.Second;
            }            

            int i, j, k, l;
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
            {
                // The kept record count is split into four big-endian bytes at 59 to 62. For
                // example, 70000 gives j=112, k=4464, l=70000, so the bytes are 0, 1,
                // (4464-112)/256 = 17 and 112, and 65536 + 17*256 + 112 = 70000.
                i = numRec - start; //get total number of records       

                j = i % 256;
                k = i % 65536;
                l = i % 16777216;

                data[62] = (byte)j;
                data[61] = (byte)((k - j) / 256);
                data[60] = (byte)((l - k) / 65536);
                data[59] = (byte)((i - l) / 16777216);

                if (i < 16777216)
                    data[59] = 0;
                if (i < 65536)
                    data[60] = 0;
                if (i < 256)
                    data[61] = 0;

                // When h1.numWrapped is positive, the count bytes just computed are replaced by
                // the four bytes at 64 to 67, and those four are then zeroed.
                if (h1.numWrapped > 0)
                {
                    //Check Overwrap
                    data[59] = data[64];
                    data[60] = data[65];
                    data[61] = data[66];
                    data[62] = data[67];
                    data[64] = 0;
                    data[65] = 0;
                    data[66] = 0;
                    data[67] = 0;
                }
            }
            else if (h1.loggerType == (int)LoggerType.DART_ED2)
            {
                // DART_ED2 rewrites its count, low byte first at 406 to 409, only when the kept
                // count differs from h1.numRecord.
                if (numRec - start != h1.numRecord)
                {
                    i = numRec - start; //get total number of records

                    j = i % 256;
                    k = i % 65536;
                    l = i % 16777216;

                    data[406] = (byte)j;
                    data[407] = (byte)((k - j) / 256);
                    data[408] = (byte)((l - k) / 65536);
                    data[409] = (byte)((i - l) / 16777216);

                    if (i < 16777216)
                        data[409] = 0;
                    if (i < 65536)
                        data[408] = 0;
                    if (i < 256)
                        data[407] = 0;
                }
            }

            // Each type gets a flag byte that is 1 when cleanStream holds data and 0 otherwise.
            // CleanConfig later resets the same offsets 111 and 509.
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
                data[111] = Convert.ToByte(cleanStream.Length > 0);
            else if (h1.loggerType == (int)LoggerType.PREMIUM2USB)
            {
                data[509] = Convert.ToByte(cleanStream.Length > 0);

                if (cleanStream.Length > 0)
                {
                    // PREMIUM2USB also stores the kept count big-endian at 510 and 511 when
                    // cleanStream is non-empty. For example, end 1000 gives 511 = 232 and 510 =
                    // (1000-232)/256 = 3.
                    data[511] = (byte)(end % 256);
                    data[510] = (byte)((end - data[511]) / 256);
                }
            }
            else if (h1.loggerType == (int)LoggerType.DART_ED2)
                data[1791] = Convert.ToByte(cleanStream.Length > 0);


            #endregion

            // The header block is written before data is reallocated to the record size.
            bw.Write(data);

            //determine record length
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
                data = new byte[recordLength + h1.numWave * h1.waveLength];
            else if (h1.loggerType == (int)LoggerType.PREMIUM2USB)
                data = new byte[512];
            else if (h1.loggerType == (int)LoggerType.DART_ED2)
                data = new byte[87];

            // write rest of records
            for (i = start; i < numRec; i++)
            {
                // A cancel stops the copy here. The file is still finished and then deleted at the
                // end of the method.
                if (compressor.CancellationPending)
                    break;

                // address maps each record index to its byte offset in the source, so records are
                // read one at a time, wherever they lie.
                br.BaseStream.Seek(address[i], SeekOrigin.Begin);
                br.Read(data, 0, data.Length);

                // Every TrendRepair whose record matches i is applied in list order, each to the
                // previous one's output.
                if (recordsToFix.Contains(i))
                    foreach (TrendRepair t in repairs)
                        if (t.record == i)
                            data = t.FixData(data);

                bw.Write(data, 0, data.Length);

                // After every 47 DART_ED2 records of 87 bytes (4089 bytes), the first 7 bytes of
                // the last record are written again. This makes 4096, so each sector stays
                // aligned, matching the 47-records-per-sector count in GetDataEnd.
                if (h1.loggerType == (int)LoggerType.DART_ED2)
                    if ((i + 1 - start) % 47 == 0)
                        bw.Write(data, 0, 7);

                compressor.ReportProgress(1);
            }

            if (h1.loggerType == (int)LoggerType.DART_ED2)
            {
                // The fill length reduces to 4096 - Position%4096. A position of 8292 (100 past a
                // boundary) gets 3996 zero bytes, and a position already on a boundary gets a full
                // 4096.
                byte[] fill = new byte[bw.BaseStream.Position - (bw.BaseStream.Position % 4096) + 4096 - bw.BaseStream.Position];
                bw.Write(fill, 0, fill.Length);
            }

            // calculate new event locations
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
            {
                // The event sections are read only when the record copy was not cancelled.
                if (!compressor.CancellationPending)
                {
                    double recordStart;
                    // recordStart is in days from OLD, the same unit as eventStartTimes. Events
                    // before it are outside the kept window.
                    if (time != null)
                        recordStart = time[start];
                    else
                        recordStart = (h1.start - OLD).TotalDays;

                    br.BaseStream.Seek(rushStart, SeekOrigin.Begin);

                    // The buffer holds the 496-byte event header, eight waveform sections of
                    // samplesPerCycle*numCycleRush*2+2 bytes, and the RMS block rounded up to 512.
                    // That is 496 + 16 + 16*S + RMS = 16*S + RMS + 512, so one Write emits the
                    // whole event.
                    data = new byte[h1.samplesPerCycle * h2.numCycleRush * 16 + (((int)Math.Ceiling(h2.numRushRMS * 16.0 / 512.0)) * 512) + 512];
                    int eventStart = 0;

                    // The interval is converted from seconds to days. Events up to one interval
                    // after the last kept record's time still count as inside the window.
                    double lastTime = h1.interval / 60.0 / 60.0 / 24.0;

                    int cycleAdd, adder, location;

                    if (h2.numRush > 0)
                    {

                        //Skip through event array until the first event is inside the window
                        if (h1.numWrapped == 0)
                            while (eventStart < h2.numRush && eventStartTimes[1 + eventStart] < recordStart)
                                eventStart++;

                        //The number of bytes that separates each waveshape section of the events in the file
                        cycleAdd = (int)Math.Ceiling(h1.samplesPerCycle * h2.numCycleRush * 2.0 / 512.0) * 512 + 2;
                        // In the source, each section takes adder bytes padded to a 512 multiple,
                        // plus 2 (cycleAdd). For example, samplesPerCycle 128 and numCycleRush 3
                        // give adder 770 and cycleAdd 1026, so 256 padding bytes are skipped after
                        // each section. The output packs the sections without padding.
                        adder = h1.samplesPerCycle * h2.numCycleRush * 2 + 2;
                        for (i = 0; i < h2.numRush; i++)
                        {
                            if (compressor.CancellationPending)
                                break;
                            // The event's index is found by matching the reader's current offset
                            // against rushPos, so the reader must sit exactly on an event start.
                            // That is why getNearest512 runs after each event.
                            location = Array.IndexOf(rushPos, br.BaseStream.Position);

                            //read in header data
                            br.Read(data, 0, 496);

                            //Read in waveform data
                            for (j = 0; j < 8; j++)
                            {
                                br.Read(data, 496 + adder * j, adder);
                                br.BaseStream.Seek(cycleAdd - adder, SeekOrigin.Current);
                            }

                            //Read in RMS data
                            br.Read(data, adder * 8 + 496, ((int)Math.Ceiling(h2.numRushRMS * 16.0 / 512.0)) * 512);

                            //Write data if it's not empty
                            if (h1.numWrapped > 0 || ((eventStartTimes[location + 1] >= recordStart && eventStartTimes[location + 1] <= time[numRec - 1] + lastTime)))
                            {
                                // Rush times sit at eventStartTimes index 1 + n, spikes at
                                // numRush+2+n and sags at numRush+numSpike+3+n. Subtracting
                                // eventStart numbers the first kept event 1. For example,
                                // eventStart 3 turns index 3 into 1, written big-endian into bytes
                                // 2 and 3.
                                location = location + 1 - eventStart;

                                //must do this since header event number is at 1, but actual number is at 0
                                data[1] = 0;
                                data[2] = (byte)((location / 256));
                                data[3] = (byte)(location % 256);

                                bw.Write(data, 0, data.Length);
                                numRush++;
                            }

                            // This moves the reader to the next 512 boundary when the source
                            // layout pads events.
                            getNearest512();
                        }
                    }

                    #region Spikes

                    if (h2.numSpike > 0)
                    {
                        //go back to starting sector of spikes
                        br.BaseStream.Seek(spikeStart, SeekOrigin.Begin);
                        // Spike sections use one byte per sample, so adder is
                        // spikeSamplesPerCycle*numCycleSpike+2. The buffer again equals 496 +
                        // 8*adder.
                        data = new byte[h2.spikeSamplesPerCycle * 8 * h2.numCycleSpike + 512];

                        eventStart = 0;
                        cycleAdd = (int)Math.Ceiling(h2.spikeSamplesPerCycle * h2.numCycleSpike / 512.0) * 512 + 2;

                        adder = h2.spikeSamplesPerCycle * h2.numCycleSpike + 2;

                        // locate event array
                        if (h1.numWrapped == 0)
                            while (eventStart < h2.numSpike && eventStartTimes[h2.numRush + 2 + eventStart] < recordStart)
                                eventStart++;

                        for (i = 0; i < h2.numSpike; i++)
                        {
                            if (compressor.CancellationPending)
                                break;
                            location = Array.IndexOf(spikePos, br.BaseStream.Position);
                            br.Read(data, 0, 496);

                            for (j = 0; j < 8; j++)
                            {
                                br.Read(data, 496 + adder * j, adder);
                                br.BaseStream.Seek(cycleAdd - adder, SeekOrigin.Current);
                            }
                            
                            // In a wrapped file (numWrapped > 0) every event is kept. Otherwise,
                            // only events whose start time lies from recordStart to the last kept
                            // record's time plus one interval are kept.
                            if (h1.numWrapped > 0 || ((eventStartTimes[h2.numRush + 2 + location] >= recordStart && eventStartTimes[h2.numRush + 2 + location] <= time[numRec - 1] + lastTime)))
                            {
                                // A spike that ScrubData flagged is still written, but byte 12 is
                                // set to 56 and its event number is zeroed.
                                if (dirtySpikes.Contains(location))
                                {
                                    data[12] = 56;
                                    data[1] = 0;
                                    data[2] = 0;
                                    data[3] = 0;
                                }
                                else
                                {
                                    // After renumbering, each dirtySpikes index below the new
                                    // number lowers it by one, so the numbering skips flagged
                                    // events. For example, number 5 with dirty indices {1,3}
                                    // becomes 3.
                                    location = location - eventStart + 1;

                                    int leftAdj = location;
                                    foreach (int dirtyIndex in dirtySpikes)
                                        if (location > dirtyIndex)
                                            leftAdj--;

                                    location = leftAdj;

                                    //must do this since header event number is at 1, but actual number is at 0
                                    data[1] = 0;
                                    data[2] = (byte)((location / 256));
                                    data[3] = (byte)(location % 256);
                                }

                                bw.Write(data, 0, data.Length);
                                numSpike++;
                            }

                            getNearest512();
                        }
                    }
                    #endregion

                    #region Sags/Swells

                    if (h2.numSag > 0)
                    {
                        //go back to starting sector of sags/swells
                        br.BaseStream.Seek(sagStart, SeekOrigin.Begin);
                        // Sag/swell events share the rush layout: two bytes per sample, eight
                        // sections, plus an RMS block rounded up to 512.
                        data = new byte[h1.samplesPerCycle * h2.numCycleSag * 16 + (((int)Math.Ceiling(h2.numSagRMS * 16.0 / 512.0)) * 512) + 512];

                        eventStart = 0;
                        cycleAdd = (int)Math.Ceiling(h1.samplesPerCycle * h2.numCycleSag * 2.0 / 512.0) * 512 + 2;

                        adder = h1.samplesPerCycle * h2.numCycleSag * 2 + 2;

                        //skip earlier events if number of events < max events
                        if (h1.numWrapped == 0)
                            while (eventStart < h2.numSag && eventStartTimes[h2.numRush + h2.numSpike + 3 + eventStart] < time[start])
                                eventStart++;

                        for (i = 0; i < h2.numSag; i++)
                        {
                            if (compressor.CancellationPending)
                                break;

                            location = Array.IndexOf(sagPos, br.BaseStream.Position);

                            br.Read(data, 0, 496);

                            for (j = 0; j < 8; j++)
                            {
                                br.Read(data, 496 + adder * j, adder);
                                br.BaseStream.Seek(cycleAdd - adder, SeekOrigin.Current);
                            }

                            br.Read(data, adder * 8 + 496, (((int)Math.Ceiling(h2.numSagRMS * 16f / 512f)) * 512));

                            if (h1.numWrapped > 0 || ((eventStartTimes[h2.numRush + h2.numSpike + 3 + location] >= recordStart &&
                                eventStartTimes[h2.numRush + h2.numSpike + 3 + location] <= time[numRec - 1] + lastTime)))
                            {
                                // Flagged sags are written with byte 22 set to 56 and a zero event
                                // number. Unflagged ones are renumbered like the spikes.
                                if (dirtySags.Contains(location))
                                {
                                    data[22] = 56;
                                    data[1] = 0;
                                    data[2] = 0;
                                    data[3] = 0;
                                }
                                else
                                {
                                    //Add to new file
                                    location = location + 1 - eventStart;

                                    int leftAdj = location;
                                    foreach (int dirtyIndex in dirtySags)
                                        if (location > dirtyIndex)
                                            leftAdj--;

                                    location = leftAdj;

                                    //must do this since header event number is at 0, but actual number is at 1
                                    data[1] = 0;
                                    data[2] = (byte)((location / 256));
                                    data[3] = (byte)(location % 256);

                                    location++;
                                }
                                bw.Write(data, 0, data.Length);
                                numSag++;
                            }

                            getNearest512();
                        }
                    }
                    #endregion
                }
            }

            #region Concatenation Stuff

            // Title and notes follow a four-byte marker. BinaryWriter.Write(string) prefixes each
            // string with its length as a 7-bit encoded integer.
            if (title.Length > 0 || notes.Length > 0)
            {
                bw.Write((byte)10);
                bw.Write((byte)10);
                bw.Write((byte)19);
                bw.Write((byte)86);

                bw.Write(title);
                bw.Write(notes);
            }

            // The caller-supplied stream is appended last, after the events and any title block.
            if (cleanStream.Length > 0)
                bw.Write(cleanStream.ToArray());

            #endregion

            //New event numbers are reflected in the file header
            #region old header
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
            {
                // In the PQPRO_LOG_112 header, offset 128 gets three bytes each for the written
                // sag, spike and rush counts, high byte first. For example, 300 sags give 0,
                // (300-44)/256 = 1 and 44.
                bw.Seek(128, SeekOrigin.Begin);
                short sw = (short)(numSag % 65536);
                bw.Write((byte)((numSag - sw) / 65536));
                bw.Write((byte)((sw - sw % 256) / 256));
                bw.Write((byte)(sw % 256));

                sw = (short)(numSpike % 65536);
                bw.Write((byte)((numSpike - sw) / 65536));
                bw.Write((byte)((sw - sw % 256) / 256));
                bw.Write((byte)(sw % 256));

                sw = (short)(numRush % 65536);
                bw.Write((byte)((numRush - sw) / 65536));
                bw.Write((byte)((sw - sw % 256) / 256));
                bw.Write((byte)(sw % 256));
            }
            #endregion
            
            // Closing the writer also closes the underlying FileStream, so the file can be
            // timestamped or deleted.
            bw.Close();

            System.IO.File.SetCreationTime(newLocation, DateTime.Now);

            // When arr[4] is true, later calls on this instance report the new path and its name
            // after the last backslash. br still reads the original file.
            if ((bool)arr[4])
            {
                this.path = newLocation;
                this.fileName = path.Substring(path.LastIndexOf("\\") + 1);
            }

            // A cancelled run leaves no partial output file.
            if (compressor.CancellationPending)
                System.IO.File.Delete(newLocation);

            compressing = false;
        }

        #endregion

        #region Communicate with GUI

        /// <summary>
        /// The result is a 512-byte block: 128 bytes from h1 at 0, 128 from h2 at 128 and 256 from
        /// h3 at 256.
        /// </summary>
        public byte[] GetHeadData()
        {
            byte[] buf = new byte[512];
            Array.Copy(h1.GetBuffer(), buf, 128);
            Array.Copy(h2.GetBuffer(), 0, buf, 128, 128);
            Array.Copy(h3.GetBuffer(),0, buf, 256, 256);
            return buf;
        }

        /// <summary>
        /// This is the same layout as GetHeadData with h4's 512 bytes appended at 512, giving 1024.
        /// </summary>
        public byte[] GetAllHeadData()
        {
            byte[] buf = new byte[1024];
            Array.Copy(h1.GetBuffer(), buf, 128);
            Array.Copy(h2.GetBuffer(), 0, buf, 128, 128);
            Array.Copy(h3.GetBuffer(), 0, buf, 256, 256);
            Array.Copy(h4.GetBuffer(), 0, buf, 512, 512);
            return buf;
        }

        /// <summary>
        /// Moves the reader forward to the next 512 byte boundary for uncompressed event data
        /// </summary>
        private void getNearest512()
        {
            // Alignment is skipped for non-uncompressed files and for uncompressed files with
            // samplesPerCycle 256 and spikeSamplesPerCycle 1024. Otherwise, a position of 1300 has
            // offset 276 and the reader skips 236 bytes to 1536.
            if (h1.uncompressed)
                if (h1.samplesPerCycle != 256 || h2.spikeSamplesPerCycle != 1024)
                {
                    long offset = br.BaseStream.Position % 512;
                    if (offset != 0)
                        br.BaseStream.Seek(512 - offset, SeekOrigin.Current);
                }
        }

        /// <summary>
        /// For PQPRO_LOG_112, inrush and spike tabs get two limits each. Any other tab gets the
        /// four over and four under voltage limits. Other types not handled below get an empty
        /// array.
        /// </summary>
        public double[] getEventLimits(TABTYPE type)
        {
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
                if (type.Equals(TABTYPE.CURRENT_INRUSH))
                    return new double[] { h2.inrush1, h2.inrush4 };
                else if (type.Equals(TABTYPE.VOLTAGE_SPIKE))
                    return new double[] { h2.transVolt1, h2.transVolt4 };
                else
                    return new double[] { h2.v1Over, h2.v2Over, h2.v3Over, h2.v4Over, 
                        h2.v1Under, h2.v2Under, h2.v3Under, h2.v4Under };
            else if (h1.loggerType == (int)LoggerType.TSU)
            {
                // The TSU code passed on is 2 for inrush, 1 for spike and 0 for anything else.
                int type2 = 0;
                if (type.Equals(TABTYPE.CURRENT_INRUSH))
                    type2 = 2;
                else if (type.Equals(TABTYPE.VOLTAGE_SPIKE))
                    type2 = 1;
                return tsuFile.GetEventLimits(type2);
            }
            else
                return new double[] { };
        }

        /// <summary>
        /// The order is spike cycles, rush cycles, sag cycles, rush RMS count, sag RMS count.
        /// </summary>
        public int[] GetEventCycles()
        {
            return new int[] { h2.numCycleSpike, h2.numCycleRush, h2.numCycleSag, h2.numRushRMS, h2.numSagRMS };
        }

        /// <summary>
        /// Instantiates a new record of the proper type
        /// </summary>
        /// <param name="data">record data</param>
        /// <returns>An instantiated record</returns>
        private Record InstantiateRecord(byte[] data)
        {
            // The record class is picked by h1.loggerType, and for PQPRO_LOG_112 by a64GBRecord.
            // An unknown type gets a plain Record.
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
                if (!h1.a64GBRecord)
                    return new RMS_Data_Record(data);
                else
                    return new _64GB_PQProRecord(data);
            else if (h1.loggerType == (int)LoggerType.PREMIUM2USB)
                return new EP600iRecord(data);
            else if (h1.loggerType == (int)LoggerType.DART_ED2)
                return new EP350Record(data);
            else if (h1.loggerType == (int)LoggerType.TSU)
                return new PowerPro_Record(data);
            return new Record();
        }

        /// <summary>
        /// Gets the maximum voltage or current RMS value in the file
        /// </summary>
        /// <param name="type">0 for voltage, 1 for current</param>
        /// <returns>The maximum RMS value</returns>
        public float GetMaxRMSValue(int type)
        {
            // This sets the iScale field for PREMIUM2USB, so the change outlasts this call.
            if (h1.loggerType == (int)LoggerType.PREMIUM2USB)
                iScale = 0.01f;

            // Every record is read as 512 bytes from its address into the shared data buffer.
            // output starts at Single.MinValue so the first record always raises it.
            data = new byte[512]; //initialize a temporary byte array
            float output = Single.MinValue; //initialize output

            for (int write = 0; write < h1.numRecord; write++)
            {
                br.BaseStream.Seek(address[write], SeekOrigin.Begin);
                br.Read(data, 0, 512); //read in data

                Record r = InstantiateRecord(data);

                // Type 0 takes phase voltage, 1 takes current, and any other value takes
                // line-to-line voltage from the same records.
                if (type == 0)
                {
                    int newOutput = r.ReadMaxVoltage(h1.numVChan);
                    if (output < newOutput)
                        output = newOutput;
                }
                else if (type == 1)
                {
                    uint newOutput = r.ReadMaxCurrent(h1.numIChan);
                    if (output < newOutput)
                        output = newOutput;
                }
                else
                {
                    int newOutput = r.ReadMaxLLVoltage(h1.numVChan);
                    if (output < newOutput)
                        output = newOutput;
                }
            }

            // The raw maximum is scaled once at the end: by iScale for current and by vScale for
            // both voltage modes.
            if (type != 1)
                output *= vScale;
            else
                output *= iScale;

            return output;
        }

        public PrecisionTable GetPrecisionTable()
        {
            return h1.precision;
        }

        /// <summary>
        /// Calculates the end of data in the file. If concatenated, it reflects such
        /// </summary>
        /// <returns>Last useful byte in the file</returns>
        private long GetDataEnd()
        {
            // For PQPRO_LOG_112, data ends after the sag event at the highest offset, or at
            // sagStart when there are no sags. For PREMIUM2USB it is one 512 header plus 512 per
            // record.
            long end = 0;
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
                if (sagPos.Length > 0)
                    end = sagPos.Max() + h2.lengthSag;
                else
                    end = sagStart;
            else if (h1.loggerType == (int)LoggerType.PREMIUM2USB)
                end = 512 * (h1.numRecord + 1);
            else if (h1.loggerType == (int)LoggerType.DART_ED2)
            {
                // DART_ED2 packs 47 records per 4096 sector after a 4096 header. For example, 100
                // records need 3 sectors, so the end is 4096 + 12288 = 16384.
                int sectors = h1.numRecord / 47;
                if (h1.numRecord % 47 != 0)
                    sectors++;
                end = 4096 + sectors * 4096;
            }
            // Shift binds after the arithmetic, so this adds ((concatenated+1)*2-1)*4 bytes. That
            // is the Int32 trailer read by GetConcatRecords, and 12 bytes when concatenated is 1.
            if (h1.concatenated > 0)    //Consider concatenated files
                end += (h1.concatenated + 1) * 2 - 1 << 2;
            return end;
        }

        public string GetSoftwareVersion()
        {
            return h1.softwareVersion;
        }

        /// <summary>
        /// Writes a copy of the file where the events marked as supressed are no longer marked;
        /// allows for those events to be seen.
        /// </summary>
        public void CleanConfig()
        {
            // Only bytes up to GetDataEnd are read and rewritten, so anything past that point is
            // not carried into the rewritten file.
            long length = GetDataEnd(); //calculates where the file ends

            br.BaseStream.Seek(0, SeekOrigin.Begin);

            data = new byte[length];
            br.BaseStream.Read(data, 0, data.Length); //reads in the data fully

            // br is closed before the same path is reopened with FileMode.Create, which truncates
            // it. br is reopened on the new content at the end.
            br.Close(); //closes binary reader

            BinaryWriter sw = new BinaryWriter(new FileStream(path, FileMode.Create));

            // The flag cleared here sits at the same offsets Compress_DoWork sets from
            // cleanStream: byte 111 becomes 85 for PQPRO_LOG_112 and byte 509 becomes 0 for
            // PREMIUM2USB.
            h1.tabInfo = false;
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
                data[111] = 85;
            else if (h1.loggerType == (int)LoggerType.PREMIUM2USB)
                data[509] = 0;

            sw.Write(data, 0, data.Length); //writes the new file
            sw.Close(); //closes the stream

            br = new BinaryReader(new FileStream(path, FileMode.Open)); //reopens the old file
        }

        public float[] GetVoltageThresholds()
        {
            // Thresholds are returned as fractions of nominal voltage, with channel 4 divided by
            // its own nominal. Other types get eight zeros.
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
                return new float[] { h2.v1Over / h2.nomVolt, h2.v2Over / h2.nomVolt, h2.v3Over / h2.nomVolt, h2.v4Over / h2.nomVoltCh4,
                    h2.v1Under / h2.nomVolt, h2.v2Under / h2.nomVolt, h2.v3Under / h2.nomVolt, h2.v4Under / h2.nomVoltCh4 };
            else
                return new float[] { 0, 0, 0, 0, 0, 0, 0, 0 };
        }

        public float GetNomVolt(bool ch4)
        {
            // For types other than PQPRO_LOG_112, this returns 0 whatever ch4 is.
            if (h1.loggerType == (int)LoggerType.PQPRO_LOG_112)
                return !ch4 ? h2.nomVolt : h2.nomVoltCh4;
            return 0;
        }

        #endregion

        /// <summary>
        /// Automatically detects and removes bad spikes and sags which were actually every 
        /// linecycle of a long disturbance. Detects pretty well, but doesn't make any changes
        /// on its own, there's a separate method for that.
        /// </summary>
        /// <returns>A string identifying the lost events</returns>
        public string ScrubData()
        {
            // Each spike's first section is scanned as 16-bit samples from 498 bytes past its
            // start, 512*numCycleSpike reads.
            int count = 512 * h2.numCycleSpike;
            bool pass;
            string output = "Erroneous spikes detected at memory locations:\n";
            #region Spikes
            for (int i = 0; i < h2.numSpike; i++)
            {
                pass = false;
                br.BaseStream.Seek(spikePos[i] + 4, SeekOrigin.Begin);
                int b1 = br.ReadByte();

                br.BaseStream.Seek(spikePos[i] + 498, SeekOrigin.Begin);

                // In this loop lastDelta holds the previous sample and lastValue the previous step
                // between samples. A zero step is replaced by 1 so its sign is always defined.
                int lastDelta = br.ReadInt16();
                int lastValue = 0;
                int deltaDelta = br.ReadInt16()- lastValue;
                if (deltaDelta == 0)
                    deltaDelta = 1;
                bool record = false;
                for (int j = 2; j < count; j++)
                {
                    int value = br.ReadInt16();
                    if (!record)
                    {
                        deltaDelta = value - lastDelta;
                        if (deltaDelta == 0)
                            deltaDelta = 1;

                        // A step larger than 1000 counts starts tracking, and tracking ends at the
                        // first step that does not flip sign.
                        if (Math.Abs(deltaDelta) > 1000)
                            record = true;
                    }
                    else
                    {
                        deltaDelta = value - lastDelta;
                        if (deltaDelta == 0)
                            deltaDelta = 1;
                        if (lastValue < 0 ^ deltaDelta < 0)
                        {
                            int changeThisTime = Math.Abs(deltaDelta);
                            int changeLastTime = Math.Abs(lastValue);
                            // Consecutive steps must flip sign and differ by under 5%. For
                            // example, +1200 then -1180 gives 1180/1200 = 0.983, which passes.
                            if (((double)Math.Min(changeLastTime, changeThisTime) / (double)Math.Max(changeLastTime, changeThisTime) >= 0.95))
                            {
                                bool pass3x = true;
                                for (int k = 1; k < 4; k++)
                                {
                                    // The three following sections, at a stride of
                                    // spikeSamplesPerCycle*numCycleSpike+2 bytes, are read at the
                                    // same sample position. Each must also show two steps of at
                                    // least 1000, opposite in sign and within 5%. Only then is the
                                    // spike flagged.
                                    br.BaseStream.Seek(spikePos[i] + 498 + ((h2.spikeSamplesPerCycle * h2.numCycleSpike) + 2) * k + (j - 2) * 2, SeekOrigin.Begin);
                                    int val1 = br.ReadInt16();
                                    int val2 = br.ReadInt16();
                                    int val3 = br.ReadInt16();

                                    int delta1 = val2 - val1;
                                    int delta2 = val3 - val2;

                                    int abs1 = Math.Abs(delta1);
                                    int abs2 = Math.Abs(delta2);

                                    if (abs1 < 1000 ||
                                        abs2 < 1000 ||
                                        !(delta1 < 0 ^ delta2 < 0) ||
                                        (double)Math.Min(abs1, abs2) / (double)Math.Max(abs1, abs2) < 0.95)
                                    {
                                        pass3x = false;
                                        break;
                                    }
                                }
                                if (pass3x)
                                {
                                    pass = true;
                                    break;
                                }
                            }
                        }
                        else
                            record = false;
                    }
                    
                    lastValue = deltaDelta;
                    lastDelta = value;
                }

                // A flagged spike's index goes into dirtySpikes, and its byte offset is added to
                // the report.
                if (pass)
                {
                    dirtySpikes.Add(i);
                    output += spikePos[i].ToString() + "\n";
                }
            }
            #endregion

            #region Sags/Swells

            output += "\n\nErroneous Sag/Swells detected at memory locations:\n";

            // Sags use two-byte samples, so the scan covers samplesPerCycle*numCycleSag samples.
            // The section stride below is samplesPerCycle*numCycleSag*2+2.
            count = h1.samplesPerCycle * h2.numCycleSag;
            for (int i = 0; i < h2.numSag; i++)
            {
                pass = false;
                // Here the roles are the reverse of the spike loop: lastValue holds the previous
                // sample and lastDelta the previous step.
                br.BaseStream.Seek(sagPos[i] + 498, SeekOrigin.Begin);
                int lastDelta = br.ReadInt16();
                int lastValue = br.ReadInt16();
                int deltaDelta = lastValue - lastDelta;
                if (deltaDelta == 0)
                    deltaDelta = 1;
                bool record = false;
                for (int j = 2; j < count; j++)
                {
                    int value = br.ReadInt16();
                    if (!record)
                    {
                        deltaDelta = value - lastValue;
                        if (deltaDelta == 0)
                            deltaDelta = 1;
                        if (Math.Abs(deltaDelta) > 1000)
                            record = true;
                    }
                    else
                    {
                        deltaDelta = value - lastValue;
                        if (deltaDelta == 0)
                            deltaDelta = 1;

                        // The same sign-flip, 5% and three-section checks used for spikes decide
                        // whether the sag is flagged.
                        if (deltaDelta < 0 ^ lastDelta < 0)
                        {
                            int changeThisTime = Math.Abs(deltaDelta);
                            int changeLastTime = Math.Abs(lastDelta);
                            if (((double)Math.Min(changeLastTime, changeThisTime) / (double)Math.Max(changeLastTime, changeThisTime) >= 0.95))
                            {
                                bool pass3x = true;
                                for (int k = 1; k < 4; k++)
                                {
                                    br.BaseStream.Seek(sagPos[i] + 498 + ((h1.samplesPerCycle * h2.numCycleSag * 2) + 2) * k + (j - 2) * 2, SeekOrigin.Begin);
                                    int val1 = br.ReadInt16();
                                    int val2 = br.ReadInt16();
                                    int val3 = br.ReadInt16();

                                    int delta1 = val2 - val1;
                                    int delta2 = val3 - val2;

                                    if (Math.Abs(delta1) < 1000 ||
                                        Math.Abs(delta2) < 1000 ||
                                        !(delta1 < 0 ^ delta2 < 0) ||
                                        (double)Math.Min(Math.Abs(delta1), Math.Abs(delta2)) / (double)Math.Max(Math.Abs(delta1), Math.Abs(delta2)) < 0.95)
                                    {
                                        pass3x = false;
                                        break;
                                    }
                                }
                                if (pass3x)
                                {
                                    pass = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            record = false;
                        }
                    }
                    lastDelta = deltaDelta;
                    lastValue = value;
                }

                if (pass)
                {
                    dirtySags.Add(i);
                    output += sagPos[i].ToString() + "\n";
                   

                    // The sag's start time is mapped to a record index so that the trend record
                    // overlapping it can be rebuilt from its neighbours.
                    double evTime = eventStartTimes[h2.numSpike + h2.numRush + 3 + i];
                    int recordIndex = BinarySearch(0, h1.numRecord - 1, evTime);
                    // A repair is added only once per record, and only when both neighbours exist
                    // inside the range 2..numRecord-3.
                    if (!recordsToFix.Contains(recordIndex) && recordIndex > 1 && recordIndex < h1.numRecord - 2)
                    {
                        Type t = typeof(TrendRepair);
                        TrendRepair repair = new TrendRepair(recordIndex);

                        for (int j = 1; j < 5; j++)
                        {
                            // Four big-endian 16-bit values, 40 bytes apart from offset 57, are
                            // averaged between the previous and next records. For example, 300 and
                            // 320 give 310.
                            br.BaseStream.Seek(address[recordIndex - 1] + 57 + 40 * (j - 1), SeekOrigin.Begin);
                            int before = br.ReadByte() * 256 + br.ReadByte();

                            br.BaseStream.Seek(address[recordIndex + 1] + 57 + 40 * (j - 1), SeekOrigin.Begin);
                            int after = br.ReadByte() * 256 + br.ReadByte();

                            // Reflection sets the TrendRepair fields by name, v1..v4 here and
                            // i1..i4 below, from the values at offset 77.
                            t.InvokeMember("v" + j, System.Reflection.BindingFlags.SetField, null, repair, new object[] { (before + after) / 2 });
                        }

                        for (int j = 1; j < 5; j++)
                        {
                            br.BaseStream.Seek(address[recordIndex - 1] + 77 + 40 * (j - 1), SeekOrigin.Begin);
                            int before = br.ReadByte() * 256 + br.ReadByte();

                            br.BaseStream.Seek(address[recordIndex + 1] + 77 + 40 * (j - 1), SeekOrigin.Begin);
                            int after = br.ReadByte() * 256 + br.ReadByte();

                            t.InvokeMember("i" + j, System.Reflection.BindingFlags.SetField, null, repair, new object[] { (before + after) / 2 });
                        }
                        // Compress_DoWork later replaces this record's bytes with repair.FixData
                        // whenever it copies the index.
                        repairs.Add(repair);
                        recordsToFix.Add(recordIndex);
                    }
                }
            }
            #endregion

            // The listing is returned only when some spike or sag was flagged, including flags
            // left from earlier calls.
            if (dirtySags.Count > 0 || dirtySpikes.Count > 0)
                return output;

            return "No erroneous events detected";
        }

        private int BinarySearch(int min, int max, double whatToFind)
        {
            // Recursion narrows [min, max] on time until the bounds are adjacent, then returns
            // max, which is the first index whose time is at least the target. For example, times
            // {0,1,2,3} and target 1.5 go (0,3) → (1,3) → (1,2) → 2.
            int mid = min + (int)Math.Floor((max - min) / 2.0);

            if (min == max - 1)
                return max;

            if (whatToFind > time[mid])
                return BinarySearch(mid, max, whatToFind);

            return BinarySearch(min, mid, whatToFind);
        }

        public DateTime[] GetTimeSets()
        {
            return new DateTime[]{ h2.gpsTimeSet, h2.compTimeSet, h2.manTimeSet };
        }

        public FileStream WriteRecords(FileStream stream, int recLength)
        {
            // recLength bytes are copied from each record's address in index order. The writer is
            // not closed, so the returned stream stays open at its end.
            br.BaseStream.Seek(address[0], SeekOrigin.Begin);

            BinaryWriter bw = new BinaryWriter(stream);
            for (int write = 0; write < h1.numRecord; write++)
            {
                br.BaseStream.Seek(address[write], SeekOrigin.Begin);
                bw.Write(br.ReadBytes(recLength));
            }
            return (FileStream)bw.BaseStream;
        }

        public bool HasWaveData()
        {
            // A file has wave data when waveLength is positive and the type is not DART_ED2.
            return h1.waveLength > 0 && h1.loggerType != (int)LoggerType.DART_ED2;
        }

        #region "Concatenation" Methods

        public bool IsConcat()
        {
            return h1.concatenated > 0;
        }

        public int[] GetConcatRecords()
        {
            if (h1.concatenated > 0)
            {
                // The trailer of (concatenated+1)*2-1 Int32 values sits just before GetDataEnd.
                // For example, concatenated 2 means 5 values, read starting 20 bytes back.
                br.BaseStream.Seek(GetDataEnd(), SeekOrigin.Begin);
                br.BaseStream.Seek(-((h1.concatenated + 1) * 2 - 1) << 2, SeekOrigin.Current);

                int[] output = new int[(h1.concatenated + 1) * 2 - 1];
                for (int i = 0; i < output.Length; i++)
                    output[i] = br.ReadInt32();

                concatRecords = output;
                return output;
            }
            else
            {
                // Without concatenation, the field gets an empty array but the caller gets the
                // total record count followed by two zeros.
                concatRecords = new int[0];
                return new int[] { h1.numRecord, 0, 0 };
            }
        }

        #endregion

        public int GetNumRecord()
        {
            return h1.numRecord;
        }
    }
}
