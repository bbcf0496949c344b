/*
 * Reads events (spikes, sags, current inrushes), per-record values and the time bounds of a logger
 * file, all through the one reader br, which every read method first positions with Seek; when
 * h1.loggerType is 3, or not 0 in a few methods, the events come from tsuFile instead. getSpikes,
 * getSags and getRush rebuild the spikeIndex, sagIndex and rushIndex tables, and GetEventInfo
 * reads those tables, so for type 0 it returns "" until they have run. Most readers overwrite the
 * shared data buffer, and the scale fields are changed in place by the paired scale methods. The
 * time array is filled lazily by getStartTime or getEndTime. SaveTitle closes and reopens br, and
 * CompressFile runs its work on a BackgroundWorker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Resources;
using System.Collections;
using System.ComponentModel;

namespace PowerView2
{
    /// <summary>
    /// Class for opening and reading the injested data from an NBI
    /// </summary>
    public partial class File
    {
        /// <summary>
        /// Gets all the spikes from the nbi file
        /// </summary>
        /// <returns></returns>
        public List<VSpike> getSpikes()
        {
            // Stays null, and is returned as null, when h1.loggerType is neither 0 nor 3.
            List<VSpike> spikeList = null;
            if (h1.loggerType == 0)
            {
                // The table is rebuilt on every call and maps each clean spike's spikeNum to its
                // position in spikeList; Hashtable.Add throws ArgumentException if two spikes
                // carry the same spikeNum.
                spikeIndex = new Hashtable();
                // Spikes are read back to back from spikeStart, each h2.lengthSpike bytes long, so
                // the stream position carries from one iteration to the next.
                br.BaseStream.Seek(spikeStart, SeekOrigin.Begin);
                spikeList = new List<VSpike>(h2.numSpike);
                for (int i = 0; i < h2.numSpike; i++)
                {
                    data = new byte[h2.lengthSpike];
                    br.Read(data, 0, h2.lengthSpike);
                    getNearest512();
                    VSpike spike = new VSpike(data, h1.loggerType, h2.spikeSamplesPerCycle);
                    // A dirty block is dropped and i is decremented, so the same index is tried
                    // again on the next block; e.g. with numSpike 3 and blocks clean, dirty,
                    // clean, clean, four blocks are read and three spikes are kept with index
                    // values 0, 1, 2.
                    if (!spike.dirty)
                    {
                        spikeIndex.Add((int)spike.spikeNum, i);
                        // A flag containing "4" takes the channel 4 transient limit; every other
                        // flag takes transVolt1.
                        if (spike.flag.Contains("4"))
                            spike.limit = h2.transVolt4;
                        else
                            spike.limit = h2.transVolt1;
                        spikeList.Add(spike);
                    }
                    else
                        i--;
                }
            }
            else if (h1.loggerType == 3)
            {
                // For type 3 the spikes come from tsuFile with category argument 1, the same value
                // GetEventInfo uses for spikes; the samples per cycle value is fixed at 256 here,
                // and no dirty check or limit is applied.
                spikeList = new List<VSpike>(tsuFile.numSpike);
                for (int i = 0; i < tsuFile.numSpike; i++)
                {
                    VSpike spike = new VSpike(tsuFile.GetEventAtIndex(i, 1), 3, 256);
                    spikeList.Add(spike);
                }
            }
            return spikeList;
        }

        /// <summary>
        /// this method reads all of the UO's at once
        /// </summary>
        /// <returns>The list of vSags.</returns>
        public List<VSag> getSags()
        {
            // Stays null for any loggerType other than 0 or 3.
            List<VSag> sagList = null;
            if (h1.loggerType == 0)
            {
                sagIndex = new Hashtable();
                // Each sag is then found through its own sagPos[i] offset, so sags need not lie
                // one after another.
                br.BaseStream.Seek(sagStart, SeekOrigin.Begin);//go to the sag data start
                sagList = new List<VSag>(h2.numSag);
                for (int i = 0; i < h2.numSag; i++)
                {
                    //seek to the location of the UO
                        br.BaseStream.Seek(sagPos[i], SeekOrigin.Begin);
                    //read all the data for the event
                        data = new byte[h2.lengthSag + (h2.numSagRMS * 2 + 2) * 8];
                        // The buffer holds h2.lengthSag header bytes plus (numSagRMS*2+2) blocks
                        // of 8 bytes; e.g. lengthSag 64 and numSagRMS 10 give 64 + 22*8 = 240
                        // bytes.
                        br.Read(data, 0, data.Length);

                    //create and add the VSag to the list
                        VSag sag = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                        // A dirty sag is skipped with no retry, so the list can hold fewer than
                        // h2.numSag entries, while sagPos[i] still advances.
                        if (!sag.dirty)
                        {
                            // Maps the sag number to i, its position in sagPos, which
                            // getSpecificSag later uses to seek.
                            sagIndex.Add((int)sag.sagNum, i);
                            //set the appropriate voltage limits, change the magnitude
                            sag.magnitude = sag.magnitude * vScale;
                            // The limits follow the first digit found in the order 1, 2, 3; a flag
                            // with none of them gets the channel 4 limits, e.g. "V2" selects
                            // v2Over and v2Under.
                            if (sag.sagFlag.Contains("1"))
                            {
                                sag.vOver = h2.v1Over;
                                sag.vUnder = h2.v1Under;
                            }
                            else if (sag.sagFlag.Contains("2"))
                            {
                                sag.vOver = h2.v2Over;
                                sag.vUnder = h2.v2Under;
                            }
                            else if (sag.sagFlag.Contains("3"))
                            {
                                sag.vOver = h2.v3Over;
                                sag.vUnder = h2.v3Under;
                            }
                            else
                            {
                                sag.vOver = h2.v4Over;
                                sag.vUnder = h2.v4Under;
                            }
                            int index = Convert.ToInt16(sag.sagFlag[1]);
                            sagList.Add(sag);
                        }
                        else
                            continue;
                }
            }
            else if (h1.loggerType == 3)
            {
                // Type 3 sags come from tsuFile with category 0, and receive no magnitude scaling
                // or limits.
                sagList = new List<VSag>(tsuFile.numSag);
                for (int i = 0; i < tsuFile.numSag; i++)
                {
                    VSag sag = new VSag(tsuFile.GetEventAtIndex(i, 0), 3, h1.samplesPerCycle);
                    sagList.Add(sag);
                }
            }
            return sagList;
        }

        /// <summary>
        /// Closes the reader and the tsuFile when there is one; later reads through br throw
        /// ObjectDisposedException until SaveTitle or other code reopens it.
        /// </summary>
        public void Close()
        {
            br.Close();
            if (tsuFile != null)
                tsuFile.Close();
        }

        /// <summary>
        /// Gets all the Current Inrushes from a Current Nbi file.
        /// </summary>
        /// <returns>List of CurrentInrushes</returns>
        public List<CurrentInrush> getRush()
        {
            List<CurrentInrush> CurrentInrushList;
            if (h1.loggerType == 0)
            {
                // Rebuilt on each call, keyed by the parsed currentNum with the value i; a
                // repeated currentNum makes Add throw.
                rushIndex = new Hashtable();
                br.BaseStream.Seek(rushStart, SeekOrigin.Begin);//seek to current events
                CurrentInrushList = new List<CurrentInrush>(h2.numRush);
                for (int i = 0; i < h2.numRush; i++)
                {
                    br.BaseStream.Seek(rushPos[i], SeekOrigin.Begin);//go to the smin event location
                    data = new byte[h2.lengthRush];
                    br.Read(data, 0, data.Length);
                    CurrentInrush cur = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
                    rushIndex.Add((int)cur.currentNum, i);
                    //change the current into scaled quantities
                    float[] fakeTab = new float[(int)h2.numRushRMS];
                    // The Array.Copy below treats tab as consecutive runs of cur.actualRMS values
                    // per channel, channel 1 first.
                    float[] tab = cur.ReadRMSCurrent(iScale, (int)h2.numCycleRush, h1.numIChan, i4Scale, (int)h2.numRushRMS);
                    // Channel numbers above the logger's current channel count are clamped to the
                    // last channel.
                    if (cur.channel > h1.numIChan)
                        cur.channel = h1.numIChan;
                    // For channel 2 with actualRMS 100, tab[100..199] is copied into fakeTab and
                    // its maximum is kept; fakeTab has h2.numRushRMS slots, so unfilled slots stay
                    // 0, and an actualRMS larger than numRushRMS makes Array.Copy throw. Channel 0
                    // or less takes the maximum over all of tab.
                    if (cur.channel > 0)
                    {
                        Array.Copy(tab, cur.actualRMS * (cur.channel - 1), fakeTab, 0, (int)cur.actualRMS);
                        cur.maxCurrent = fakeTab.Max();
                    }
                    else
                        cur.maxCurrent = tab.Max();
                    CurrentInrushList.Add(cur);
                }

            }
            else
            {
                // Every loggerType other than 0 takes this path; the event index passed to tsuFile
                // is i + 1 here, where spikes and sags pass i.
                CurrentInrushList = new List<CurrentInrush>(tsuFile.numRush);
                for (int i = 0; i < tsuFile.numRush; i++)
                {
                    CurrentInrush cur = new CurrentInrush(tsuFile.GetEventAtIndex(i + 1, 2), 3, h1.samplesPerCycle);
                    CurrentInrushList.Add(cur);
                }
            }
            return CurrentInrushList;
        }

        /// <summary>
        /// eventNum is a zero-based position in one combined order: inrushes first, then spikes,
        /// then sags. For type 0, the offset within a group plus one is looked up as a key in that
        /// group's index table; e.g. numRush 2, numSpike 3 and eventNum 6 give the sag key 6-2-3+1
        /// = 2. A key missing from a built table makes the (int) cast of the null lookup throw.
        /// </summary>
        public string GetEventInfo(int eventNum)
        {
            if (h1.loggerType == 0)
            {
                if (eventNum < h2.numRush)
                {
                    if (rushIndex != null)
                        return getSpecificRush((int)rushIndex[eventNum + 1]);
                    return "";
                }
                eventNum -= h2.numRush;
                if (eventNum < h2.numSpike)
                {
                    if (spikeIndex != null)
                        return getSpecificSpike((int)spikeIndex[eventNum + 1]);
                    return "";
                }
                if (sagIndex != null)
                    return getSpecificSag((int)sagIndex[eventNum - h2.numSpike + 1]);
                return "";
            }
            else
            {
                // The same three-group order is used with tsuFile, with category 1 for spikes and
                // 0 for sags, as in getSpikes and getSags.
                if (eventNum < tsuFile.numRush)
                    return tsuFile.GetInrushInfo(eventNum + 1);
                if (eventNum < tsuFile.numRush + tsuFile.numSpike)
                    return tsuFile.GetEventInfo(tsuFile.GetEventNum(1, eventNum - tsuFile.numRush));
                return tsuFile.GetEventInfo(tsuFile.GetEventNum(0, eventNum - tsuFile.numRush - tsuFile.numSpike));

            }
        }

        /// <summary>
        /// gets the calculated auto rated current by searching for the current event with the most current and dividing by 1.67
        /// </summary>
        /// <returns></returns>
        public float GetAutoRatedI()
        {
            // Returns the stored autoRatedI field; this method performs no search or division
            // itself.
            return autoRatedI;
        }

        /// <summary>
        /// Gets any of the data stored in the records.
        /// </summary>
        /// <param name="offset">position in the record</param>
        /// <param name="scale">scale to get it in its correct representation</param>
        /// <param name="numBytes">number of bytes to read</param>
        /// <returns>The data in the order of the records</returns>
        public float[] GetAnyData(int offset, float scale, int numBytes)
        {
            // Gives one value per record, read as a big-endian unsigned number of numBytes bytes
            // starting at offset; e.g. offset 10, numBytes 2, bytes 0x01 0x2C give 44 + 1*256 =
            // 300, and scale 0.1 gives 30.0. offset + numBytes must stay within the 512 bytes
            // read, and 4-byte values with the top bit set wrap negative in unchecked int
            // arithmetic.
            float[] returnTab = new float[h1.numRecord];

            // One 512-byte buffer is reused for every record, so the shared data field holds the
            // last record afterwards.
            data = new byte[512];
            for (int i = 0; i < h1.numRecord; i++)
            {
                //seek to the record
                br.BaseStream.Seek((uint)address[i], SeekOrigin.Begin);
                br.Read(data, 0, 512);
                int tot = 0;
                for (int j = 0; j < numBytes; j++)
                {
                    tot += data[offset + numBytes - 1 - j] * (int)Math.Pow(0x100, j);
                }
                returnTab[i] = (float)tot * scale;
            }
            return returnTab;

        }

        /// <summary>
        /// This method allows you to serially retrieve events.
        /// </summary>
        /// <param name="eventType"> The type of event</param>
        /// <param name="startNum">The index of the first retrieved event.</param>
        /// <returns></returns>
        public byte[] GetEventData(TABTYPE eventType, int startNum)
        {
            // Each event block gets bytes 1 to 3 overwritten with a 24-bit big-endian event
            // number, numbering consecutively from startNum; e.g. 70000 gives 1, (byte)273 = 17,
            // and 112, and 1*65536 + 17*256 + 112 = 70000.
            int i = 1;
            if (eventType == TABTYPE.CURRENT_INRUSH)
            {
                br.BaseStream.Seek(rushStart, SeekOrigin.Begin);
                byte[] rushData = br.ReadBytes(h2.lengthRush * h2.numRush);
                for (int j = 0; j < h2.numRush; j++)
                {
                    rushData[i] = (byte)(startNum / 65536);
                    rushData[i + 1] = (byte)(startNum / 256);
                    rushData[i + 2] = (byte)(startNum % 256);
                    i += h2.lengthRush;
                    startNum++;
                }
                return rushData;
            }
            else if (eventType == TABTYPE.VOLTAGE_UO)
            {
                br.BaseStream.Seek(sagStart, SeekOrigin.Begin);
                byte[] sagData = br.ReadBytes(h2.lengthSag * h2.numSag);
                for (int j = 0; j < h2.numSag; j++)
                {
                    sagData[i] = (byte)(startNum / 65536);
                    sagData[i + 1] = (byte)(startNum / 256);
                    sagData[i + 2] = (byte)(startNum % 256);
                    i += h2.lengthSag;
                    startNum++;
                }
                return sagData;
            }
            else
            {
                // Any eventType other than CURRENT_INRUSH and VOLTAGE_UO reads the spike table; no
                // branch checks loggerType.
                br.BaseStream.Seek(spikeStart, SeekOrigin.Begin);
                byte[] spikeData = br.ReadBytes(h2.numSpike * h2.lengthSpike);
                for (int j = 0; j < h2.numSpike; j++)
                {
                    spikeData[i] = (byte)(startNum / 65536);
                    spikeData[i + 1] = (byte)(startNum / 256);
                    spikeData[i + 2] = (byte)(startNum % 256);
                    i += h2.lengthSpike;
                    startNum++;
                }
                return spikeData;
            }
        }

        /// <summary>
        /// eventStartTimes holds days after OLD in one array: inrushes from index 0, spikes from
        /// numRush + 1, sags from numRush + numSpike + 2, with one slot left between groups; e.g.
        /// numRush 2 and numSpike 3 put spike 0 at index 3 and sag 0 at index 7.
        /// </summary>
        public DateTime GetEventDate(TABTYPE type, int eventNum)
        {
            //subtract the index of the current event
            if (h1.loggerType == 0)
            {
                if (type == TABTYPE.VOLTAGE_SPIKE)
                    return OLD.AddDays(eventStartTimes[h2.numRush + eventNum + 1]);
                else if (type == TABTYPE.VOLTAGE_UO)
                    return OLD.AddDays(eventStartTimes[h2.numRush + h2.numSpike + eventNum + 2]);
                else
                    return OLD.AddDays(eventStartTimes[eventNum]);
            }
            else
            {
                if (type == TABTYPE.VOLTAGE_SPIKE)
                    return OLD.AddDays(eventStartTimes[tsuFile.numRush + eventNum + 1]);
                else if (type == TABTYPE.VOLTAGE_UO)
                    return OLD.AddDays(eventStartTimes[tsuFile.numRush + tsuFile.numSpike + eventNum + 2]);
                else
                    return OLD.AddDays(eventStartTimes[eventNum]);
            }
        }

        /// <summary>
        /// spikeNum is the position value stored in spikeIndex, not the spike's own number; the
        /// result reads "#num date flag" and no dirty check is made.
        /// </summary>
        private string getSpecificSpike(int spikeNum)
        {
            string info = "";
            br.BaseStream.Seek(spikePos[spikeNum], SeekOrigin.Begin);
            //read all the data for the event
            data = new byte[h2.lengthSpike];
            br.BaseStream.Read(data, 0, data.Length);
            VSpike spike;
            spike = new VSpike(data, h1.loggerType, h2.spikeSamplesPerCycle);
            info += "#" + spike.spikeNum.ToString() + " " + spike.start.ToString("yyyy/MM/dd HH:mm:ss.fff");
            info += " " + spike.flag;
            return info;
        }

        /// <summary>
        /// Reads only the h2.lengthSag header bytes, without the RMS blocks that getSags reads.
        /// </summary>
        private string getSpecificSag(int sagNum)
        {
            string info = "";
            br.BaseStream.Seek(sagPos[sagNum], SeekOrigin.Begin);
            //read all the data for the event
            data = new byte[h2.lengthSag];
            br.Read(data, 0, h2.lengthSag);
            VSag sag;
            sag = new VSag(data, h1.loggerType, h1.samplesPerCycle);
            info += "#" + sag.sagNum.ToString() + " " + sag.start.ToString("yyyy/MM/dd HH:mm:ss.fff");
            // Turns the time since the header start into a one-based record number; e.g. 25 s with
            // an interval of 10 s gives 2 + 1 = 3.
            float cycles = (int)((sag.start - h1.start).TotalSeconds / h1.interval) + 1;
            // duration is divided by twice the frequency to get seconds, the same unit that the
            // cycles branch below halves; e.g. duration 30 at 50 Hz gives 0.3 s, shown as "15
            // Cycles".
            float freq = getFrequency((int)cycles) * 2;
            double durArg = sag.duration / freq;
            string durLimits = "";
            DateTime end = sag.start.AddSeconds(durArg);
            TimeSpan durTime = end - sag.start;
            ResourceManager oRM = English.ResourceManager;
            // The largest non-zero unit decides the format, e.g. 3.4 s shows as "3s"; anything of
            // 2 seconds or less, with no minutes, is shown in cycles instead.
            if (durTime.Days > 0)
                durLimits = string.Format("{3:D1}d {0:D1}h {1:D1}m {2:D1}s", durTime.Hours, durTime.Minutes, durTime.Seconds, durTime.Days);
            else if (durTime.Hours > 0)
                durLimits = string.Format("{0:D1}h {1:D1}m {2:D1}s", durTime.Hours, durTime.Minutes, durTime.Seconds);
            else if (durTime.Minutes > 0)
                durLimits = string.Format("{0:D1}m {1:D1}s", durTime.Minutes, durTime.Seconds);
            else if (durTime.Seconds > 2)
                durLimits = string.Format("{0:D1}s", durTime.Seconds);
            else
                durLimits = (sag.duration * .5f).ToString() + " " + oRM.GetString("Cycles");
            // Scales the freshly parsed magnitude by vScale and formats it with the precision
            // format and unit for "V".
            float changeError = sag.magnitude * vScale;
            string deltaError = changeError.ToString(h1.precision.GetPrec("V")) + h1.precision.GetUnit("V");
            info += " " + durLimits + " " + sag.sagFlag + " " + deltaError;

            return info;
        }

        /// <summary>
        /// The label printed is rushNum + 1, the one-based position in rushPos, not the number
        /// parsed from the record.
        /// </summary>
        private string getSpecificRush(int rushNum)
        {
            string info = "";
            br.BaseStream.Seek(rushPos[rushNum], SeekOrigin.Begin);
            //read all the data for the event
            data = new byte[h2.lengthRush];
            br.Read(data, 0, h2.lengthRush);
            CurrentInrush rush;
            rush = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
            info += "#" + (rushNum + 1).ToString() + " " + rush.start.ToString("yyyy/MM/dd HH:mm:ss.fff");
            return info;
        }

        /// <summary>
        /// Intervals above 0.2 s return numWave as stored; 0.2 s and below return ten times that.
        /// </summary>
        public int getNumWave()
        {
            if (h1.interval > .2f)
                return h1.numWave;
            return h1.numWave * 10;
        }

        /// <summary>
        /// For each of V, A and kW whose channel 4 unit differs from the main unit, the channel 4
        /// scale moves by a factor of 1000, in the direction set by indy4 and by whether channel 4
        /// uses the larger unit. A call with true followed by one with false restores the scale,
        /// while two calls with the same argument compound.
        /// </summary>
        public void ChangeCh4Scale(bool indy4)
        {
            if (h1.precision.GetUnit("V") != h1.precision.GetUnit4("V"))
            {
                if (h1.precision.GetUnit4("V") == "kV")
                    if (indy4)
                        v4Scale /= 1000f;
                    else
                        v4Scale *= 1000f;
                else
                    if (indy4)
                        v4Scale *= 1000f;
                    else
                        v4Scale /= 1000f;
            }
            if (h1.precision.GetUnit("A") != h1.precision.GetUnit4("A"))
            {
                if (h1.precision.GetUnit4("A") == "kA")
                    if (indy4)
                        i4Scale /= 1000f;
                    else
                        i4Scale *= 1000f;
                else
                    if (indy4)
                        i4Scale *= 1000f;
                    else
                        i4Scale /= 1000f;
            }
            if (h1.precision.GetUnit("kW") != h1.precision.GetUnit4("kW"))
            {
                if (h1.precision.GetUnit4("kW") == "MW")
                    if (indy4)
                        pow4Scale /= 1000f;
                    else
                        pow4Scale *= 1000f;
                else
                    if (indy4)
                        pow4Scale *= 1000f;
                    else
                        pow4Scale /= 1000f;
            }
        }

        /// <summary>
        /// Multiplies the main and channel 4 scales by 1000 whenever the main unit is not the base
        /// unit; ChangeScaleToDynamic divides under the same tests, so the two must alternate and
        /// the units must not change between calls.
        /// </summary>
        public void ChangeScaleToFlat()
        {
            if (h1.precision.GetUnit("V") != "V")
            {
                vScale *= 1000f;
                v4Scale *= 1000f;
            }
            if (h1.precision.GetUnit("A") != "A")
            {
                iScale *= 1000f;
                i4Scale *= 1000f;
            }
            if (h1.precision.GetUnit("kW") != "kW")
            {
                powScale *= 1000f;
                pow4Scale *= 1000f;
            }
        }

        public void ChangeScaleToDynamic()
        {
            if (h1.precision.GetUnit("V") != "V")
            {
                vScale /= 1000f;
                v4Scale /= 1000f;
            }
            if (h1.precision.GetUnit("A") != "A")
            {
                iScale /= 1000f;
                i4Scale /= 1000f;
            }
            if (h1.precision.GetUnit("kW") != "kW")
            {
                powScale /= 1000f;
                pow4Scale /= 1000f;
            }
        }

        /// <summary>
        /// This getter and the ones below return header fields for type 0 and fixed values for
        /// every other type.
        /// </summary>
        public int getSagCycles()
        {
            if (h1.loggerType == 0)
                return h2.numCycleSag;
            return 10;
        }

        public int getSagRMSSamples()
        {
            if (h1.loggerType == 0)
                return h2.numSagRMS;
            return 0;
        }

        public int getRushRMSSamples()
        {
            if (h1.loggerType == 0)
                return h2.numRushRMS;
            return 1280;
        }

        public int getRushCycles()
        {
            if (h1.loggerType == 0)
                return h2.numCycleRush;
            return 10;
        }

        public int getSpikeCycles()
        {
            if (h1.loggerType == 0)
                return h2.numCycleSpike;
            return 10;
        }

        /// <summary>
        /// The number of channels on the logger
        /// </summary>
        /// <returns></returns>
        public int getNumVChan()
        {
            return h1.numVChan;
        }

        /// <summary>
        /// the number of IChannels on the logger
        /// </summary>
        /// <returns></returns>
        public int getNumIChan()
        {
            return h1.numIChan;
        }

        public int GetFakeVChan()
        {
            return h1.fakeVChan;
        }

        public int GetFakeIChan()
        {
            return h1.fakeIChan;
        }

        /// <summary>
        /// For example, 4 voltage channels with fakeVChan 3 count as on, as does any fakeVChan
        /// above 3.
        /// </summary>
        public bool IsCh4On()
        {
            return h1.numVChan > h1.fakeVChan || h1.fakeVChan > 3;
        }

        public double[] GetEventStarts()
        {
            // Returns a copy, so callers cannot change eventStartTimes through it.
            double[] retTab = new double[eventStartTimes.Length];
            Array.Copy(eventStartTimes, retTab, retTab.Length);
            return retTab;
        }

        public float[] GetEventChannels()
        {
            // Returns the field itself, so changes made by the caller are seen by this object.
            return eventChannels;
        }

        /// <summary>
        /// Reads the frequency of the specified record. a record is 256 bytes.
        /// </summary>
        /// <param name="record">The Record start position (1 based).</param>
        /// <returns></returns>
        public float getFrequency(int record)
        {
            // Out-of-range record numbers fall back to record 1; this overload reads into a local
            // buffer and leaves the shared data field untouched, and it returns element 1 of the
            // frequency values.
            if (record < 1 || record > h1.numRecord)
                record = 1;
            int numWave = h1.numWave;
            int waveLength = h1.waveLength;
            br.BaseStream.Seek((uint)address[record - 1], SeekOrigin.Begin);
            byte[] data = new byte[256];
            br.Read(data, 0, 256);
            Record rec = InstantiateRecord(data);
            return rec.ReadFrequency(h1.fQDecScale * h1.fQBinScale)[1];
        }

        /// <summary>
        /// Gets the Period of the voltage waveform. This is useful because it gets the period including the DC offset.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns></returns>
        public double getPeriod(int record)
        {
            // Same one-based fallback as getFrequency, but this one overwrites the shared data
            // buffer; element 1 of the period values is multiplied by numWave.
            if (record < 1 || record > h1.numRecord)
                record = 1;
            int numWave = h1.numWave;
            int waveLength = h1.waveLength;
            br.BaseStream.Seek((uint)address[record - 1], SeekOrigin.Begin);
            data = new byte[256];
            br.Read(data, 0, 256);
            Record rec = InstantiateRecord(data);
            return rec.ReadPeriod()[1] * h1.numWave;
        }

        public int getEventRMSSamples(TABTYPE type)
        {
            // Only VOLTAGE_UO is singled out; every other type returns the inrush count, and
            // loggerType is not checked.
            if (type == TABTYPE.VOLTAGE_UO)
                return h2.numSagRMS;
            return h2.numRushRMS;
        }

        /// <summary>
        /// Reads the DC harmonic of a record
        /// </summary>
        /// <param name="record">The index of the record to read</param>
        /// <param name="volt">true for voltage, false for current</param>
        public float[] GetDCHarm(int record, bool volt)
        {
            // Unlike getFrequency, record is zero-based here and falls back to 0; the read covers
            // the record plus numWave * waveLength waveform bytes.
            if (record < 0 || record >= h1.numRecord)
                record = 0;
            int numWave = h1.numWave;
            int waveLength = h1.waveLength;
            br.BaseStream.Seek((uint)address[record], SeekOrigin.Begin);
            data = new byte[recordLength + numWave * waveLength];
            br.Read(data, 0, data.Length);
            Record rec = InstantiateRecord(data);//place it in a record for easy access
            float scale, scale4;
            int numChan;
            if (volt)
            {
                scale = vScale;
                scale4 = v4Scale;
                numChan = h1.numVChan;
            }
            else
            {
                scale = iScale;
                scale4 = i4Scale;
                numChan = h1.numIChan;
            }
            return rec.ReadDCHarmonic(scale, scale4, numWave, numChan, volt, h1.samplesPerCycle);
        }

        /// <summary>
        /// reads the frequency of the record at the given time
        /// </summary>
        /// <param name="start"></param>
        /// <returns></returns>
        public float getFrequency(DateTime start)
        {
            int recnum = 0;
            // Scans for the first time entry at or after start, in days after OLD; that zero-based
            // index is passed as a one-based record, so the record just before it is read, e.g.
            // times 10.0, 10.5, 11.0 and start 10.7 read the record at 10.5.
            for (double inc = (start - OLD).TotalDays; (recnum < h1.numRecord) && (time[recnum] < inc); recnum++)
            { }
            // A start before the first entry gives index 0, which is raised to record 1.
            if (recnum == 0)
                recnum = 1;
            if (recnum > h1.numRecord)
                recnum = h1.numRecord;
            return getFrequency(recnum);
        }

        public int getNumSamples()
        {
            return h1.samplesPerCycle;
        }

        public string GetLoggerSerial()
        {
            return h1.serialNum;
        }

        /// <summary>
        /// Type 0 passes phaseCT as a flag, type 3 passes its truncated base-2 logarithm as a list
        /// index (8 gives 3, "300A Clamp" or "300A Flex"), and any other type derives the label
        /// from iDecScale, e.g. 125 / 1.25 gives "100A Clamp".
        /// </summary>
        public string GetPhaseCTRange()
        {
            if (h1.loggerType == 0)
            {
                return getClampRating(h1.phaseCT);
            }
            else if (h1.loggerType == 3)
            {
                return getClampRating((int)Math.Log(h1.phaseCT, 2));
            }
            if (h1.iDecScale != 25)
            {
                ResourceManager oRM = English.ResourceManager;
                return ((float)h1.iDecScale / 1.25f).ToString("0") + "A " + oRM.GetString("Clamp");
            }
            else
            {
                return "WideRangeFlexCT";
            }
        }

        public string GetCh4CTRange()
        {
            // Channel 4 flags are ten times the main ones, e.g. ch4CT 4 gives flag 40, which maps
            // to clamp34 for type 0.
            return getClampRating(h1.ch4CT * 10);
        }

        /// <summary>
        /// Values above 320 keep one decimal and the rest keep two, e.g. 321.456 gives "321.5" and
        /// 12.3456 gives "12.35".
        /// </summary>
        private string roundNum(float num)
        {
            if (num > 320)
                return Math.Round(num, 1).ToString("0.0");
            return Math.Round(num, 2).ToString("0.00");
        }
        /// <summary>
        /// Adjusts the time array for a new start time.
        /// </summary>
        /// <param name="newStart">the new start of the array</param>
        /// <returns></returns>
        public double[] GetNewXData(DateTime newStart)
        {
            // The step is the interval truncated to whole seconds when it is at least 1 (1.5 gives
            // 1 s) and 200 ms otherwise; each entry is computed from the start, so errors do not
            // build up, e.g. interval 10 puts entry 1 10/86400 days after the first.
            double[] newTime = new double[h1.numRecord];
            TimeSpan Deltatime;
            if (h1.interval >= 1)
                Deltatime = new TimeSpan(0, 0, 0, (int)h1.interval);
            else
                Deltatime = new TimeSpan(0, 0, 0, 0, 200);
            newTime[0] = (newStart - OLD).TotalDays;
            DateTime sTime = OLD.AddDays(newTime[0]);
            for (int i = 1; i < h1.numRecord; i++)
            {
                newTime[i] = (sTime.AddSeconds(Deltatime.TotalSeconds * i) - OLD).TotalDays;
            }
            return newTime;
        }

        /// <summary>
        /// For type 0 the flags are 1, 2, 4, 8 for clamps and 16, 32, 64 for flex, and ten times
        /// each for channel 4; an unmatched flag returns String.Empty. For type 3, flag indexes a
        /// six-entry list chosen by usingClamp, and values outside 0 to 5 throw
        /// IndexOutOfRangeException.
        /// </summary>
        private string getClampRating(int flag)
        {
            if (h1.loggerType == 0)
            {
                ResourceManager oRM = English.ResourceManager;
                string clamp = "A " + oRM.GetString("Clamp");
                string flex = "A " + oRM.GetString("Flex");
                switch (flag)
                {
                    case 1:
                        return h3.clamp1 + clamp;
                    case 2:
                        return h3.clamp2 + clamp;
                    case 4:
                        return h3.clamp3 + clamp;
                    case 16:
                        return h3.flex1 + flex;
                    case 32:
                        return h3.flex2 + flex;
                    case 64:
                        return h3.flex3 + flex;
                    case 8:
                        return h3.clamp4 + clamp;
                    case 40:
                        return h3.clamp34 + clamp;
                    case 80:
                        return h3.clamp44 + clamp;
                    case 10:
                        return h3.clamp14 + clamp;
                    case 160:
                        return h3.flex14 + flex;
                    case 320:
                        return h3.flex24 + flex;
                    case 640:
                        return h3.flex34 + flex;
                    case 20:
                        return h3.clamp24 + clamp;
                }
            }
            else if (h1.loggerType == 3)
            {
                if (h1.usingClamp)
                {
                    string[] clampList = { "10A Clamp", "100A Clamp", "200A Clamp", "300A Clamp", 
                    "1000A Clamp", "3000A Clamp" };
                    return clampList[flag];
                }
                else
                {
                    string[] flexList = { "20A Flex", "200A Flex", "2000A Flex", "300A Flex", 
                    "1000A Flex", "3000A Flex" };
                    return flexList[flag];
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Fields clamp1 to clamp4 and then flex1 to flex3 are read by name, so renaming them fails
        /// only at run time; this method tests for type 1 rather than 3, and other types get an
        /// empty array.
        /// </summary>
        public string[] getClamps()
        {
            if (h1.loggerType == 0)
            {
                string[] ret = new string[7];
                for (int i = 0; i < 4; i++)
                {
                    ret[i] = h3.GetType().InvokeMember("clamp" + (i + 1).ToString(), System.Reflection.BindingFlags.GetField, null, h3, null).ToString() + "A";
                }
                for (int i = 0; i < 3; i++)
                {
                    ret[4 + i] = h3.GetType().InvokeMember("flex" + (i + 1).ToString(), System.Reflection.BindingFlags.GetField, null, h3, null).ToString() + "A";
                }
                return ret;
            }
            else if (h1.loggerType == 1)
            {
                string[] ret = { "10A", "100A", "200A", "300A", "1000A", "3000A", "WideRangeFlexCT" };
                return ret;
            }
            return new string[0];
        }

        public bool UsingClamp()
        {
            return h1.usingClamp;
            
        }

        /// <summary>
        /// Reads clamp14 to clamp44 and flex14 to flex34 by name, with no loggerType check.
        /// </summary>
        public string[] getCh4Clamps()
        {
            string[] ret = new string[7];
            for (int i = 0; i < 4; i++)
            {
                ret[i] = h3.GetType().InvokeMember("clamp" + (i + 1).ToString() + "4", System.Reflection.BindingFlags.GetField, null, h3, null).ToString() + "A";
            }
            for (int i = 0; i < 3; i++)
            {
                ret[4 + i] = h3.GetType().InvokeMember("flex" + (i + 1).ToString() + "4", System.Reflection.BindingFlags.GetField, null, h3, null).ToString() + "A";
            }
            return ret;
        }

        /// <summary>
        /// gets the start time stored in the header.
        /// </summary>
        /// <returns>the start time of the header</returns>
        public DateTime GetHeaderStart()
        {
            return h1.start;
        }

        /// <summary>
        /// gets the start time of the data.
        /// </summary>
        /// <returns>the start time of the first record</returns>
        public DateTime getStartTime()
        {
            // Fills time with exactly two entries, the days after OLD of the first and last
            // records. When address is null it creates two offsets, e.g. numRecord 3, waveLength
            // 100 and numWave 2 give 1024 and 1024 + 2*712 = 2448.
            if (time == null)
            {
                if (address == null)
                    address = new uint[] {(uint)1024 , (uint)(1024 + (h1.numRecord -1)*(512 + h1.waveLength * h1.numWave))}; 
                DateTime start;
                double a;
                DateTime end;
                double b;

                data = new byte[512];
                br.BaseStream.Seek(address[0], SeekOrigin.Begin);
                br.Read(data, 0, 512);
                RMS_Data_Record rec = new RMS_Data_Record(data);
                start = rec.GetDate(true);//the start time
                TimeSpan timeSpan = (start - OLD);
                a = (double)timeSpan.TotalDays;
                br.BaseStream.Seek(address.Last(), SeekOrigin.Begin);
                br.Read(data, 0, 512);
                rec = new RMS_Data_Record(data);
                end = rec.GetDate(true);//the end time
                TimeSpan timeSpan1 = (end - OLD);
                b = (double)timeSpan1.TotalDays;
                time = new double[2] { a, b };
            }
            return OLD.AddDays(time[0]);
        }

        /// <summary>
        /// Gets the Date and time of the highlighted event.
        /// </summary>
        /// <returns></returns>
        public DateTime getCurrentTime()
        {
            // currentChan indexes time directly; when time was built by getStartTime or
            // getEndTime, only 0 and 1 are in range.
            return OLD.AddDays(time[currentChan]);
        }

        /// <summary>
        /// gets the end time of the data.
        /// </summary>
        /// <returns>the time of the last record</returns>
        public DateTime getEndTime()
        {
            // Builds the same two-entry time array as getStartTime, but needs address to be set
            // already, since it does not create it.
            if (time == null)
            {
                DateTime start, end;//store the local time of the logger
                double a, b;//the date in doubles
                data = new byte[512];
                br.BaseStream.Seek(address[0], SeekOrigin.Begin);
                br.Read(data, 0, 512);
                RMS_Data_Record rec = new RMS_Data_Record(data);

                start = rec.GetDate(true);//the start time
                TimeSpan timeSpan = (start - OLD);
                a = (double)timeSpan.TotalDays;
                br.BaseStream.Seek((uint)address.Last(), SeekOrigin.Begin);
                br.Read(data, 0, 512);
                rec = new RMS_Data_Record(data);
                end = rec.GetDate(true);//the end time
                TimeSpan timeSpan1 = (end - OLD);
                b = (double)timeSpan1.TotalDays;
                time = new double[2] { a, b };
            }
            return OLD.AddDays(time.Last());
        }

        /// <summary>
        /// This gets the recorded sampling interval
        /// </summary>
        /// <returns></returns>
        public double getInterval()
        {
            return h1.interval;
        }


        /// <summary>
        /// The data end and the existing trailing bytes are captured before br is closed, because
        /// both streams open the same path. The method then writes four fixed bytes, the title, the
        /// notes and the saved bytes from fileEnd on, and reopens br at the start of the file.
        /// </summary>
        public void SaveTitle()
        {
            long fileEnd = GetDataEnd();
            byte[] oldTab = getTabData().ToArray();
            br.Close();
            BinaryWriter fs = new BinaryWriter(new System.IO.FileStream(path, System.IO.FileMode.Open));
            fs.BaseStream.Seek(fileEnd, System.IO.SeekOrigin.Begin);
            fs.Write((byte)0x0A);
            fs.Write((byte)0x0A);
            fs.Write((byte)0x13);
            fs.Write((byte)0x56);
            fs.Write(title);
            fs.Write(notes);
            fs.Write(oldTab);
            fs.Close();
            br = new BinaryReader(new System.IO.FileStream(path, System.IO.FileMode.Open));
        }

        /// <summary>
        /// Each call creates a new worker; the argument array order (name, startRecord, numRecords,
        /// addOn, becomeNewFile) is what Compress_DoWork receives. An empty addOn or becomeNewFile
        /// selects the COMPRESS completion, and otherwise the SEGMENT export completion runs; a
        /// null addOn throws at Length.
        /// </summary>
        public void CompressFile(string name, int startRecord, int numRecords, MemoryStream addOn, bool becomeNewFile)
        {
            compressor = new BackgroundWorker();
            compressor.WorkerReportsProgress = true;
            compressor.DoWork += new DoWorkEventHandler(Compress_DoWork);
            compressor.ProgressChanged += new ProgressChangedEventHandler(Compress_ProgressChanged);
            compressor.WorkerSupportsCancellation = true;
            if (addOn.Length == 0 || becomeNewFile)
                compressor.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Compress_Completed);
            else if (!becomeNewFile)
                compressor.RunWorkerCompleted += new RunWorkerCompletedEventHandler(back_RunWorkerCompletedExport);
            compressor.RunWorkerAsync(new object[] { name, startRecord, numRecords, addOn, becomeNewFile });
        }

        /// <summary>
        /// Detaching both completion handlers means neither sets compressed nor invokes s after
        /// cancelling, and compressor keeps its value; removing a handler that was never attached
        /// does nothing.
        /// </summary>
        public void cancelCompress()
        {
            if (compressor != null)
            {
                compressor.CancelAsync();
                compressor.RunWorkerCompleted -= Compress_Completed;
                compressor.RunWorkerCompleted -= back_RunWorkerCompletedExport;
            }
        }

        /// <summary>
        /// e is not read, so this runs the same way whether the work finished, failed or was
        /// cancelled.
        /// </summary>
        private void back_RunWorkerCompletedExport(object sender, RunWorkerCompletedEventArgs e)
        {
            compressed = true;
            s.Invoke(this, new WorkCompleteArgs(QUANTITY.SEGMENT));
            compressor = null;
        }

        void Compress_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            compressed = true;
            s.Invoke(this, new WorkCompleteArgs(QUANTITY.COMPRESS));
            compressor = null;
        }

        /// <summary>
        /// Progress is forwarded only while no cancellation is pending, and the ProgressArgs
        /// carries a fixed QuantityUUID, not the percentage from e.
        /// </summary>
        void Compress_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!compressor.CancellationPending)
                p.Invoke(this, new ProgressArgs(new QuantityUUID(TABTYPE.TREND, QUANTITY.COMPRESS, QUALIFIER.AC,
                     SECOND_QUALIFIER.PERCENT_FUN)));
        }
    }
}
