/*
 * Parses one voltage event record (sag or swell) from a raw byte buffer and extracts waveform, RMS
 * and DC data from it. The byte layout depends on the logger type. Type 0 and type 3 records are
 * read by different branches of each method. The constructor stores the buffer, logger type and
 * samples per cycle, then parses the header fields at once. The Read methods work from those same
 * three values and from actualRMS. ReadRMSVoltage and ReadRMSCurrent may lower actualRMS, and the
 * lowered count applies to every later call. The line-to-line and DC methods are built on
 * ReadVoltage and ReadCurrent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2
{
    public class VSag : Header
    {
        /// <summary>
        /// Event number from the header: offset 1 for type 0, offset 1 for type 3.
        /// </summary>
        public uint sagNum;
        public uint duration;
        /// <summary>
        /// Raw flag byte. ReadIt subtracts each bit it recognises, so after parsing only
        /// unrecognised bits remain.
        /// </summary>
        protected int flag;
        public string sagFlag;
        /// <summary>
        /// True for a swell or over event, false for a sag or under event. It is set together with
        /// channel by the flag parsing.
        /// </summary>
        public bool over;
        public DateTime start;
        public DateTime end;
        public float magnitude;
        public float vOver;
        public float vUnder;
        /// <summary>
        /// Count of stored RMS values, read at offset 20 for type 0. The RMS readers clamp it to
        /// numRMS.
        /// </summary>
        public ushort actualRMS;
        /// <summary>
        /// True when the first byte is the marker expected for the logger type.
        /// </summary>
        public bool rightSpot;
        /// <summary>
        /// Set when the byte at offset 22 equals 56 (type 0 only).
        /// </summary>
        public bool dirty;
        /// <summary>
        /// One-based channel of the event, taken from the flag bits.
        /// </summary>
        public int channel;
        public long filePosition;
        private int loggerType;
        private int samplesPerCycle;
        /// <summary>
        /// The logger type must be stored before ReadIt runs, because ReadIt branches on it.
        /// </summary>
        public VSag(byte[] data, int logger, int samplespercycle)
        {
            loggerType = logger;
            buffer = data;
            samplesPerCycle = samplespercycle;
            ReadIt();
        }

        /// <summary>
        /// Leaves every field at its default and parses nothing.
        /// </summary>
        public VSag()
        {

        }

        /// <summary>
        /// Reads the header fields at fixed offsets for logger type 0 or 3. Any other type leaves
        /// the fields at their defaults.
        /// </summary>
        protected virtual void ReadIt()
        {
            if (loggerType == 0)
            {
                if (buffer[0] == 'V')
                {
                    rightSpot = true;
                }
                else
                {
                    rightSpot = false;
                }

                sagNum = readUInt3(1);
                flag = readUInt1(4);
                this.actualRMS = readUInt(20);

                System.Resources.ResourceManager res = PowerView2.English.ResourceManager;
                string Sag = res.GetString("SagWord");
                string Swell = res.GetString("Swell");

                // Bits are tested in pairs from V4 down to V1, and each later match overwrites the
                // label, channel and direction. With bits 128 and 2 both set, the event ends up as
                // V1 Sag on channel 1. Within a pair the sag bit takes precedence over the swell
                // bit.
                if (flag > 0 && (flag & 128) != 0)
                {
                    sagFlag = "V4 "+Sag;
                    flag -= 128;
                    channel = 4;
                    over = false;
                }
                else if (flag > 0 && (flag & 64) != 0)
                {
                    sagFlag = "V4 "+Swell;
                    flag -= 64;
                    channel = 4;
                    over = true;
                }

                if (flag > 0 && (flag & 32) != 0)
                {
                    sagFlag = "V3 "+Sag;
                    flag -= 32;
                    channel = 3;
                    over = false;
                }
                else if (flag > 0 && (flag & 16) != 0)
                {
                    sagFlag = "V3 " + Swell;
                    flag -= 16;
                    channel = 3;
                    over = true;
                }

                if (flag > 0 && (flag & 8) != 0)
                {
                    sagFlag = "V2 " +Sag;
                    flag -= 8;
                    channel = 2;
                    over = false;
                }
                else if (flag > 0 && (flag & 4) != 0)
                {
                    sagFlag = "V2 " + Swell;
                    flag -= 4;
                    channel = 2;
                    over = true;
                }

                if (flag > 0 && (flag & 2) != 0)
                {
                    sagFlag = "V1 " + Sag;
                    flag -= 2;
                    channel = 1;
                    over = false;
                }
                else if (flag > 0 && (flag & 1) != 0)
                {
                    sagFlag = "V1 " + Swell;
                    flag -= 1;
                    channel = 1;
                    over = true;
                }

                // Reached when no channel bit was set.
                if (sagFlag == null)
                {
                    sagFlag = "ERROR";
                }

                //Start. Can be either borderline 2007 or not
                try
                {
                    // The first branch builds the year by adding 0x800 to bytes below 0xd0 and
                    // 0x700 to the others. It takes milliseconds from byte 11 times 10.
                    int year = readUInt1(5);
                    if (year != 0x07)
                    {
                        int toAdd = 0x700;
                        if (year < 0xd0)
                        {
                            toAdd = 0x800;
                        }
                        start = new DateTime(toAdd + year, readUInt1(6), readUInt1(7), readUInt1(8), readUInt1(9), readUInt1(10), readUInt1(11) * 10);
                    }
                    else
                    {
                        int borderline2007 = readUInt1(6);
                        // A byte 6 above 12 cannot be a month. Here bytes 5 and 6 are read as a
                        // two-byte year (byte 5 × 256 + byte 6), and the remaining fields shift
                        // one byte later with no milliseconds.
                        if (borderline2007 > 12)
                        {
                            //2007
                            start = new DateTime(borderline2007 + year * 256, readUInt1(7), readUInt1(8), readUInt1(9), readUInt1(10), readUInt1(11));
                        }
                        else
                        {
                            //Not
                            int toAdd = 0x700;
                            if (year < 0xd0)
                            {
                                toAdd = 0x800;
                            }
                            start = new DateTime(toAdd + year, (int)readUInt1(6), (int)readUInt1(7), (int)readUInt1(8), (int)readUInt1(9), (int)readUInt1(10), (int)(readUInt1(11) * 10));
                        }
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    // Any out-of-range date part, such as month 0 or day 32, falls back to a fixed
                    // date instead of failing the whole record.
                    start = new DateTime(2000, 1, 1);
                }

                duration = readUInt32(12);
                magnitude = readUInt(16);

                if (readInt1(22) == 56)
                {
                    dirty = true;
                }
                else
                {
                    dirty = false;
                }
            }
            else if (loggerType == 3)
            {
                if (buffer[0] == 'E')
                {
                    rightSpot = true;
                }
                else
                {
                    rightSpot = false;
                }

                sagNum = readUInt(1);

                flag = readUInt1(3);

                // The type 3 flags are tested from V1 to V3, so here the highest channel with a
                // set bit wins. Over is checked before under within each channel. Bits 2 and 1 are
                // not examined. If no tested bit is set, sagFlag stays unset.
                if (flag >= 128)
                {
                    channel = 1;
                    over = true;
                    flag -= 128;
                    sagFlag = "V1 Over";
                }
                if (flag >= 64)
                {
                    channel = 1;
                    over = false;
                    flag -= 64;
                    sagFlag = "V1 Under";
                }

                if (flag >= 32)
                {
                    channel = 2;
                    over = true;
                    flag -= 32;
                    sagFlag = "V2 Over";
                }
                if (flag >= 16)
                {
                    channel = 2;
                    over = false;
                    flag -= 16;
                    sagFlag = "V2 Under";
                }

                if (flag >= 8)
                {
                    channel = 3;
                    over = true;
                    flag -= 8;
                    sagFlag = "V3 Over";
                }
                if (flag >= 4)
                {
                    channel = 3;
                    over = false;
                    flag -= 4;
                    sagFlag = "V3 Under";
                }

                duration = (uint)readUInt(7);
                magnitude = readInt(9);

                // Type 3 stores both start and end times, with no milliseconds. The end field is
                // only filled on this path.
                start = new DateTime(readInt(11), readInt1(13), readInt1(14), readInt1(15), readInt1(16), readInt1(17));
                end = new DateTime(readInt(18), readInt1(20), readInt1(21), readInt1(22), readInt1(23), readInt1(24));
            }
        }

        public float[] ReadVoltage(float vScale, int numCycle, int ch, bool rootTwo)
        {
            // Callers pass one-based channels; the offsets below use zero-based ones.
            ch--;
            if (loggerType == 0)
            {
                float[] temp2 = new float[samplesPerCycle * numCycle];
                float factor = (float)Math.Sqrt(2);
                if (!rootTwo)
                {
                    factor = 1;
                }
                // Each channel block holds numCycle × samplesPerCycle two-byte samples, plus a
                // 2-byte step per channel. With 128 samples, 10 cycles and channel 2 the start is
                // 2560 + 496 + 4 = 3060.
                int index2 = (numCycle * (samplesPerCycle * 2 * ch)) + 496 + (2 * (ch + 1));
                for (int j = 0; j < (numCycle * samplesPerCycle); j++)
                {
                    // Samples are 2 bytes apart. The √2 factor is applied only when rootTwo is
                    // true.
                    temp2[j] = (float)ReadIntBig((int)(index2 + (j * 2))) * vScale * factor;
                }
                return temp2;
            }
            else
            {
                // The type 3 path always returns 1280 samples, whatever numCycle is, and doubles
                // the scale first.
                vScale *= 2;
                float[] temp = new float[1280];
                // Channel blocks are 16 × 240 = 3840 bytes apart.
                int index = 54 + (ch * (16 * 240));
                bool first = true;
                float factor = (float)Math.Sqrt(2);
                for (int i = 0; i < temp.Length; i++)
                {
                    float toAdd = Read12BitIntSmall(index, first) * vScale;
                    if (rootTwo)
                    {
                        toAdd *= factor;
                    }
                    temp[i] = toAdd;
                    // Samples are packed as 12 bits each. The index alternately advances 1 and 2
                    // bytes, so two samples use 3 bytes and 1280 samples use 1920 bytes.
                    if (first) { index++; } else { index += 2; };
                    first = !first;
                }

                return temp;
            }
        }

        public float[] ReadCurrent(float iScale, int numCycle, int ch, bool rootTwo)
        {
            ch--;
            if (loggerType == 0)
            {
                float[] temp2 = new float[samplesPerCycle * numCycle];
                float factor = (float)Math.Sqrt(2);
                if (!rootTwo)
                {
                    factor = 1;
                }
                // Current data comes after numCycle × samplesPerCycle × 8 bytes, the space of four
                // channels of 2-byte samples. The channel stride is then the same as for voltage,
                // with 2 extra bytes per channel.
                int index2 = ((numCycle * ((samplesPerCycle * 8) + (samplesPerCycle * 2 * ch))) + 0x1FA) + (2 * ch);
                for (int j = 0; j < (numCycle * samplesPerCycle); j++)
                {
                    temp2[j] = (float)ReadIntBig((int)(index2 + (j * 2))) * iScale * factor;
                }
                return temp2;
            }
            else
            {
                iScale *= 2;
                float[] temp = new float[1280];
                // Type 3 current blocks use the same packing and stride as voltage, starting from
                // a different base offset.
                int index = 0x7B6 + (ch * (16 * 240));
                bool first = true;
                float factor = (float)Math.Sqrt(2);
                for (int i = 0; i < temp.Length; i++)
                {
                    float toAdd = Read12BitIntSmall(index, first) * iScale;
                    if (rootTwo)
                    {
                        toAdd *= factor;
                    }
                    temp[i] = toAdd;
                    if (first) { index++; } else { index += 2; };
                    first = !first;
                }

                return temp;
            }
        }

        public float[] ReadRMSVoltage(float vScale, int numCycle, int numCh, float v4Scale, int numRMS)
        {
            // Clamping changes the field itself. Every later RMS read, and the output array
            // length, use the smaller count.
            if (this.actualRMS > numRMS)
            {
                this.actualRMS = (ushort)numRMS;
            }

            // RMS data starts after 16 bytes per sample slot across the waveform. Each RMS channel
            // then occupies 2 × numRMS bytes.
            int index = (samplesPerCycle * 16 * numCycle) + 512 /*vRMS*/;

            float[] vrms = new float[this.actualRMS * numCh];
            int i;

            for (i = 0; i < this.actualRMS; i++)
            {
                vrms[i] = ReadUIntBig(index + (i * 2)) * vScale;
            }

            // Blocks 2 and 3 are read only for three or more channels. The fourth block is always
            // read separately below.
            if (numCh > 2)
            {
                index = (samplesPerCycle * 16 * numCycle) + 512 + 2 * numRMS; ;

                for (i = 0; i < this.actualRMS; i++)
                {
                    vrms[this.actualRMS + i] = ReadUIntBig(index + (i * 2)) * (float)(vScale);
                }

                if (numCh > 3)
                {
                    index = (samplesPerCycle * 16 * numCycle) + 512 + 4 * numRMS; ;
                    int start = this.actualRMS * 2;

                    for (i = 0; i < this.actualRMS; i++)
                    {
                        vrms[start + i] = ReadUIntBig(index + (i * 2)) * (float)(vScale);
                    }
                }
            }

            index = (samplesPerCycle * 16 * numCycle) + 512 + 6 * numRMS; ;
            // The fourth block always goes into the last output slot, scaled by v4Scale. With
            // numCh 3 and 100 values the output is V1, V2, then block four at index 200. With
            // numCh 2 it is V1 then block four.
            int start2 = this.actualRMS * (numCh - 1);
            for (int i1 = 0; i1 < this.actualRMS; i1++)
            {

                vrms[start2 + i1] = ReadUIntBig(index + (i1 * 2)) * (float)(v4Scale);
            }

            return vrms;
        }

        public float[] ReadRMSCurrent(float iScale, int numCycle, int numCh, float i4Scale, int numRMS)
        {
            if (this.actualRMS > numRMS)
            {
                this.actualRMS = (ushort)numRMS;
            }

            // Current RMS blocks follow the four voltage blocks, at 8, 10, 12 and 14 × numRMS
            // bytes.
            int index = (samplesPerCycle * 16 * numCycle) + 512 + (8 * numRMS) /*Irms*/;

            float[] irms = new float[this.actualRMS * numCh];
            int i;

            for (i = 0; i < this.actualRMS; i++)
            {
                irms[i] = ReadUIntBig(index + (i * 2)) * iScale;
            }

            if (numCh > 2)
            {
                index = (samplesPerCycle * 16 * numCycle) + 512 + (10 * numRMS); ;

                for (i = 0; i < this.actualRMS; i++)
                {
                    irms[this.actualRMS + i] = ReadUIntBig(index + (i * 2)) * (float)(iScale);
                }

                index = (samplesPerCycle * 16 * numCycle) + 512 + (12 * numRMS);
                if (numCh > 3)
                {
                    int start = this.actualRMS * 2;
                    for (i = 0; i < this.actualRMS; i++)
                    {
                        irms[start + i] = ReadUIntBig(index + (i * 2)) * (float)(iScale);
                    }
                }
            }

            index = (samplesPerCycle * 16 * numCycle) + 512 + (14 * numRMS) /*i4rms*/;

            // As for voltage, the last slot takes the fourth block with its own scale, i4Scale.
            int start2 = this.actualRMS * (numCh - 1);

            for (int i1 = 0; i1 < this.actualRMS; i1++)
            {
                irms[start2 + i1] = ReadUIntBig(index + (i1 * 2)) * (float)(i4Scale);
            }

            return irms;
        }

        /// <summary>
        /// Returns the absolute mean of a cycle window for each of the first numChan channels, up
        /// to four. Channel 4 uses scale4. Waveforms are read without the √2 factor, and unread
        /// channels contribute no entry.
        /// </summary>
        public float[] ReadDCHarmonic(float scale, int numCycle, int numChan, float scale4, bool volt, int numHarmCycles, double startCycle)
        {
            float[] res;
            float[] res2 = new float[0];
            float[] res3 = new float[0];
            float[] res4 = new float[0];

            float[] res9;
            float[] res10;
            float[] res11;
            float[] res12;

            float[] res5;
            float[] res6;
            float[] res7;
            float[] res8;
            

            if (volt)
            {
                res5 = ReadVoltage(scale, numCycle, 1, false);
                res = new float[numHarmCycles * this.samplesPerCycle];

                // The window starts at startCycle × samplesPerCycle, rounded. With 128 samples,
                // start 1.5 and 2 cycles, 256 samples are copied from index 192. Array.Copy throws
                // if the window runs past the waveform.
                Array.Copy(res5, (int)Math.Round(startCycle * this.samplesPerCycle), res, 0, res.Length);

                if (numChan > 1)
                {
                    res9 = ReadVoltage(scale, numCycle, 2, false);
                    res2 = new float[numHarmCycles * this.samplesPerCycle];
                    Array.Copy(res9, (int)Math.Round(startCycle * this.samplesPerCycle), res2, 0, res.Length);
                    if (numChan > 2)
                    {
                        res10 = ReadVoltage(scale, numCycle, 3, false);
                        res3 = new float[numHarmCycles * this.samplesPerCycle];
                        Array.Copy(res10, (int)Math.Round(startCycle * this.samplesPerCycle), res3, 0, res.Length);
                        if (numChan > 3)
                        {
                            res11 = ReadVoltage(scale4, numCycle, 4, false);
                            res4 = new float[numHarmCycles * this.samplesPerCycle];
                            Array.Copy(res11, (int)Math.Round(startCycle * this.samplesPerCycle), res4, 0, res.Length);
                        }
                    }
                }
            }
            else
            {
                res6 = ReadCurrent(scale, numCycle, 1, false);
                res = new float[numHarmCycles * this.samplesPerCycle];

                Array.Copy(res6, (int)Math.Round(startCycle * this.samplesPerCycle), res, 0, res.Length);

                if (numChan > 1)
                {
                    res7 = ReadCurrent(scale, numCycle, 2, false);
                    res2 = new float[numHarmCycles * this.samplesPerCycle];
                    Array.Copy(res7, (int)Math.Round(startCycle * this.samplesPerCycle), res2, 0, res.Length);
                    if (numChan > 2)
                    {
                        res8 = ReadCurrent(scale, numCycle, 3, false);
                        res3 = new float[numHarmCycles * this.samplesPerCycle];
                        Array.Copy(res8, (int)Math.Round(startCycle * this.samplesPerCycle), res3, 0, res.Length);
                        if (numChan > 3)
                        {
                            res12 = ReadCurrent(scale4, numCycle, 4, false);
                            res4 = new float[numHarmCycles * this.samplesPerCycle];
                            Array.Copy(res12, (int)Math.Round(startCycle * this.samplesPerCycle), res4, 0, res.Length);
                        }
                    }
                }
            }

            float past = 0;
            float past2 = 0;
            float past3 = 0;
            float past4 = 0;

            for (int i = 0; i < res.Length; i++)
            {
                past += res[i];
            }

            if (numChan > 1)
            {
                for (int i = 0; i < res.Length; i++)
                {
                    past2 += res2[i];
                }
            }

            if (numChan > 2)
            {
                for (int i = 0; i < res.Length; i++)
                {
                    past3 += res3[i];
                }
            }

            if (numChan > 3)
            {
                for (int i = 0; i < res.Length; i++)
                {
                    past4 += res4[i];
                }
            }

            List<float> results = new List<float>();

            // Absolute values are taken after averaging, so offsets of either sign give a positive
            // DC level.
            results.Add((float)Math.Abs((past / res.Length)));

            if (numChan > 1)
            {
                results.Add((float)Math.Abs((past2 / res.Length)));
                if (numChan > 2)
                {
                    results.Add((float)Math.Abs((past3 / res.Length)));
                    if (numChan > 3)
                    {
                        results.Add((float)Math.Abs((past4 / res.Length)));
                    }
                }
            }

            return results.ToArray();
        }

        /// <summary>
        /// Line-to-line waveform as ch1 minus ch2, sample by sample, with samplesPerCycle × numWave
        /// values.
        /// </summary>
        public float[] ReadWaveLLVoltage(float vScale, int numWave, int ch1, int ch2, bool factorRoot2)
        {
            float[] temp = new float[samplesPerCycle * numWave];
            float[] tempZero = ReadVoltage(vScale, numWave, ch1, factorRoot2);
            float[] tempZero2 = ReadVoltage(vScale, numWave, ch2, factorRoot2);

            for (int i = 0; i < temp.Length; i++)
            {
                temp[i] = tempZero[i] - tempZero2[i];
            }

            return temp;
        }

        public float[] ReadRMSLLVoltage(float vScale, int numWave, int numRMS)
        {
            // Slots that no window reaches keep -999, which marks them as having no value.
            float[] RMS = new float[numRMS * 3];
            for (int k = 0; k < RMS.Length; k++)
            {
                RMS[k] = -999;
            }

            float[] temp = ReadVoltage(vScale, numWave, 1, true);
            float[] temp2 = ReadVoltage(vScale, numWave, 2, true);
            float[] temp3 = ReadVoltage(vScale, numWave, 3, true);
            float[] tempSqr1 = new float[temp.Length];
            float[] tempSqr2 = new float[temp.Length];
            float[] tempSqr3 = new float[temp.Length];

            for (int i = 0; i < temp.Length; i++)
            {
                float t1 = temp[i];
                float t2 = temp2[i];
                float t3 = temp3[i];
                // The pairs are 1−2, 2−3 and 3−1, squared once here so each window only has to be
                // summed.
                float fin = t1 - t2;
                float fin2 = t2 - t3;
                float fin3 = t3 - t1;
                fin *= fin;
                fin2 *= fin2;
                fin3 *= fin3;
                tempSqr1[i] = fin;
                tempSqr2[i] = fin2;
                tempSqr3[i] = fin3;
            }

            for (int q = 0; q < 3; q++)
            {
                float[] arrayToUse;
                if (q == 0)
                {
                    arrayToUse = tempSqr1;
                }
                else if (q == 1)
                {
                    arrayToUse = tempSqr2;
                }
                else
                {
                    arrayToUse = tempSqr3;
                }

                int j = 0;
                int k = 0;
                // Windows are one cycle long and step half a cycle. With 128 samples and 1280
                // values, j runs 0, 64 … 1088, giving 18 RMS values per pair. Pair q writes from
                // index numRMS × q.
                while (j < arrayToUse.Length - samplesPerCycle - 1)
                {
                    float[] temp4 = new float[samplesPerCycle];
                    Array.Copy(arrayToUse, j, temp4, 0, samplesPerCycle);
                    RMS[(numRMS * q) + k] = (float)Math.Sqrt(temp4.Sum() / samplesPerCycle);
                    j += samplesPerCycle / 2;
                    k++;
                }
            }

            return RMS;
        }
        /// <summary>
        /// Uses a separate scale for each channel and always returns 1280 differences.
        /// </summary>
        public float[] ReadWaveLLVoltage(float vScale1, float vScale2, int numWave, int ch1, int ch2, bool factorRoot2)
        {
            float[] temp = new float[1280];
            float[] tempZero = ReadVoltage(vScale1, numWave, ch1, factorRoot2);
            float[] tempZero2 = ReadVoltage(vScale2, numWave, ch2, factorRoot2);

            for (int i = 0; i < temp.Length; i++)
            {
                temp[i] = tempZero[i] - tempZero2[i];
            }

            return temp;
        }
    }
}
