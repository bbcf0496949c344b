/*
 * Parses one spike record from a raw byte buffer and turns its stored waveform samples into scaled
 * voltage, current, harmonic, DC and line-to-line arrays. The constructor stores the buffer and
 * calls ReadIt at once, and ReadIt decodes the header with a layout chosen by loggerType: 0
 * selects one layout, 3 another, and any other value leaves the decoded fields at their defaults.
 * The Read methods then index into the same buffer at fixed offsets, treating type 0 one way and
 * every other type another way. ReadHarmonics, ReadDCHarmonic and both ReadWaveLLVoltage overloads
 * are built on ReadVoltage and ReadCurrent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Resources;

namespace PowerView2
{
    public class VSpike : Header
    {
        /// <summary>
        /// start is decoded in both layouts; end is set only for loggerType 3 and otherwise stays
        /// DateTime.MinValue.
        /// </summary>
        public DateTime start;
        public DateTime end;
        /// <summary>
        /// duration and magnitude are read only in the loggerType 3 layout; for type 0 they stay 0.
        /// </summary>
        public uint duration = 0;
        public ushort magnitude = 0;
        public uint spikeNum = 0;
        public float limit = 0;
        /// <summary>
        /// Working copy of the flag byte. ReadIt subtracts each channel's bit as it recognises that
        /// channel, so later tests see only the bits that remain.
        /// </summary>
        private int spikeFlag = 0;
        /// <summary>
        /// Stays null when no channel bit is recognised.
        /// </summary>
        public string flag;
        public bool rightSpot;
        public bool dirty;
        /// <summary>
        /// A 1-based channel taken from the last bit recognised, so when several bits are set it
        /// holds the highest one; it is 0 when none is recognised.
        /// </summary>
        public int channel;
        public long filePosition;
        /// <summary>
        /// ReadIt decodes only 0 and 3, while the Read methods send every value other than 0 down
        /// the packed 12-bit path.
        /// </summary>
        private int loggerType;
        private int samplesPerCycle;

        /// <summary>
        /// ReadIt runs after loggerType is set because it branches on it, so the header fields are
        /// filled as soon as construction returns.
        /// </summary>
        public VSpike(byte[] data, int logger, int SamplesPerCycle)
        {
            buffer = data;
            loggerType = logger;
            samplesPerCycle = SamplesPerCycle;
            ReadIt();
        }

        private void ReadIt()
        {
            if (loggerType == 0) // PowerView Plus
            {
                
                rightSpot = (buffer[0] == 0x53); //S
                spikeNum = readUInt3(1);
                int year;
                try
                {
                    // The year byte at offset 5 selects the date layout. Any value other than 7 is
                    // a year offset, with month through second in bytes 6 to 10 and byte 11
                    // counting tens of milliseconds.
                    year = readUInt1(5);
                    if (year != 0x07)  // 7 is the control character between the high and low bits of the year.
                    {
                        // A year byte of 217 is not below 208, so the year is 1792 + 217 = 2009; a
                        // byte of 16 is below 208 and gives 2048 + 16 = 2064.
                        int safeToSubtract = 1792;
                        if (year < 208) // time has overlapped to the 140 bank Plus and Plus sucassors only store year in 7 bits.
                            safeToSubtract = 2048;
                        // Byte 11 times 10 must be at most 999, so the byte can be at most 99. Any
                        // component outside DateTime's range throws ArgumentOutOfRangeException,
                        // and the catch then sets 1 January 2000.
                        start = new DateTime(safeToSubtract + year, readUInt1(6), readUInt1(7), readUInt1(8), readUInt1(9),
                            readUInt1(10), readUInt1(11) * 10);
                    }
                    else
                    {

                        // With a year byte of 7, a month byte above 12 is taken as the low part of
                        // the year, 7 * 256 + byte, and every later field moves one byte along
                        // with milliseconds fixed at 0. For example, byte 6 = 217 gives 1792 + 217
                        // = 2009, with the month taken from byte 7.
                        int mont = readUInt1(6);
                        if (mont > 12) //it's been through the even numbers and is back to the odd ones!  At least to though the 512 + range.
                        {
                            start = new DateTime(mont + year * 256, readUInt1(7), readUInt1(8), readUInt1(9), readUInt1(10),
                                readUInt1(11), 0);
                        }
                        else
                        {
                            // A month byte of 12 or less falls back to the first layout with year
                            // byte 7, giving 2048 + 7 = 2055.
                            int safeToSubtract = 1792;
                            if (year < 208) // time has overlapped to the 140 bank Plus and Plus sucassors only store year in 7 bits.
                                safeToSubtract = 2048;

                            start = new DateTime(safeToSubtract + year, readUInt1(6), readUInt1(7), readUInt1(8), readUInt1(9),
                            readUInt1(10), readUInt1(11) * 10);
                        }
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    // if the time date stamp is garbelled - set it to the turn of the millenium
                    start = new DateTime(2000, 1, 1);
                }
                // The flag byte at offset 4 is decoded after the date. Each matched test removes
                // its bit, so the next modulo test looks at the next bit. For 5: bit 1 gives V1
                // and leaves 4; 4 % 4 is 0, so V2 is skipped; 4 % 8 gives V3 and leaves 0. The
                // result is flag "V1 V3 " plus the spike word, with channel 3.
                spikeFlag = readUInt1(4);
                if ((spikeFlag > 0) && ((spikeFlag % 2) != 0)) //odd numbers
                {
                    flag = "V1 ";
                    spikeFlag--;
                    channel = 1;
                }
                if ((spikeFlag > 0) && ((spikeFlag % 4) != 0))
                {
                    // flag may still be null here; += on a null string yields just "V2 ".
                    flag += "V2 ";
                    spikeFlag -= 2;
                    channel = 2;
                }
                if ((spikeFlag > 0) && ((spikeFlag % 8) != 0))
                {
                    flag += "V3 ";
                    spikeFlag -= 4;
                    channel = 3;
                }
                // A value of 16 alone passes none of the tests, so flag stays null and channel
                // stays 0; 8 or 24 reaches this test and gives V4.
                if ((spikeFlag > 0) && ((spikeFlag % 16) != 0))
                {
                    flag += "V4 ";
                    channel = 4;
                }
                // The localized word is appended only when at least one channel was found, so a
                // null flag stays null.
                ResourceManager res = English.ResourceManager;
                if (flag != null)
                    flag +=  res.GetString("SpikeWord");
                dirty = readInt1(12) == 0x38; // menu choice 8

            }
            else if (loggerType == 3)  // VSPike the "other logger"
            {
                // This layout keeps the flag in byte 5 with channel 1 in the top bit. The tests
                // run from 128 down, and each later match overwrites channel and flag, so 192 (128
                // + 64) ends as channel 2 with "V2 Spike". Unlike type 0, the label is fixed
                // English text and names one channel.
                spikeFlag = readUInt1(5);
                rightSpot = (buffer[0] == 0x45);
                spikeNum = readUInt(1);
                if (spikeFlag >= 128)
                {
                    channel = 1;
                    spikeFlag -= 128;
                    flag = "V1 Spike";
                }
                if (spikeFlag >= 64)
                {
                    channel = 2;
                    spikeFlag -= 64;
                    flag = "V2 Spike";
                }
                if (spikeFlag >= 32)
                {
                    channel = 3;
                    spikeFlag -= 32;
                    flag = "V3 Spike";
                }
                duration = readUInt(7);
                magnitude = readUInt(9);
                // These constructors are outside any try, so an out-of-range stamp makes the
                // VSpike constructor throw ArgumentOutOfRangeException instead of falling back to
                // 2000.
                start = new DateTime(readInt(11), readInt1(13), readInt1(14), readInt1(15), readInt1(16), readInt1(17));
                end = new DateTime(readInt(18), readInt1(20), readInt1(21), readInt1(22), readInt1(23), readInt1(24));

            }



        }

        /// <summary>
        /// Returns one channel's samples multiplied by vScale, and by √2 when rootTwo is set. For
        /// loggerType 0 the length is samplesPerCycle / 2 * numCycle; every other type returns 1280
        /// samples whatever numCycle is.
        /// </summary>
        public float[] ReadVoltage(float vScale, int numCycle, int ch, bool rootTwo)
        {
            ch--; // this class always looks at the data as channels zero based.
            if (loggerType == 0) 
            {
                float[] voltageArray = new float[samplesPerCycle / 2 * numCycle];  // 64 samples per cycle of which LLPlus only stores the first 32.
                float factor = Convert.ToSingle(Math.Sqrt(2));
                if (!rootTwo)
                    factor = 1;
                // Each channel's block spans samplesPerCycle * numCycle bytes, with samples read
                // two bytes apart, plus a 2-byte gap. With 64 samples per cycle, 10 cycles and
                // channel 2, ch becomes 1 and netStart = 498 + 640 + 2 = 1140.
                int netStart = 498 + samplesPerCycle * numCycle * ch + 2 * ch;  // buffer index 498 is v1

                for (int x = 0; x < samplesPerCycle / 2 * numCycle; x++)
                {
                    voltageArray[x] = ((float)ReadIntBig(netStart + x * 2)) * vScale * factor;
                }
                return voltageArray;
            }
            else  // VSpike's format shuns the 32 samples per cycle and sends on all 64.
            {
                float[] voltageArray = new float[1280];
                // packed 12 bit
                int inREg = 54 + ch * 3840;  // buffer index 54 is v1
                bool mulipleOfFour = true;
                float factor = Convert.ToSingle(Math.Sqrt(2));

                // The scale is doubled here but not in the type 0 branch, so the same vScale gives
                // values twice as large in this layout.
                vScale = vScale * 2;
                for (int x = 0; x < 1280; x++)
                {
                    float voltage = Read12BitIntSmall(inREg, mulipleOfFour) * vScale;

                    if (rootTwo)
                        voltage = voltage * factor;

                    voltageArray[x] = voltage;
                    // The offset advances by 1 and then by 2 in turn, so every two samples take
                    // three bytes and 1280 samples take 1920 bytes. mulipleOfFour alternates with
                    // each sample and is passed to Read12BitIntSmall together with the offset.
                    if (mulipleOfFour)
                    {
                        inREg++;
                    }
                    else
                    {
                        inREg += 2;
                    }
                    mulipleOfFour = !mulipleOfFour;
                }
                return voltageArray;
            }
        }

        /// <summary>
        /// Mirrors ReadVoltage for current, using iScale and the current offsets.
        /// </summary>
        public float[] ReadCurrent(float iScale, int numCycle, int ch, bool rootTwo)
        {
            ch--; // this class always looks at the data as channels zero based.
            if (loggerType == 0)
            {
                float[] currentArray = new float[samplesPerCycle / 2 * numCycle];  // 64 samples per cycle of which Plus only stores the first 32.
                float factor = (float)Math.Sqrt(2);
                if (!rootTwo)
                    factor = 1;
                // Current blocks follow the four voltage blocks. With n = samplesPerCycle *
                // numCycle, 506 + n * (4 + ch) + 2 * ch equals the voltage formula 498 + n * k + 2
                // * k with k = 4 + ch. With 64 samples and 10 cycles, channel 1 starts at 3066.
                int netStart = 506 + samplesPerCycle * numCycle * (4 + ch) + 2 * ch;  // buffer index 506 is i1

                for (int x = 0; x < samplesPerCycle / 2 * numCycle; x++ )  
                {
                    currentArray[x] = ((float)ReadIntBig(netStart + x * 2)) * iScale * factor;
                }
                return currentArray;
            }
            else // VSpike's format shuns the 32 samples per cycle and sends on all 64.
            {
                iScale = iScale * 2;
                float[] currentArray = new float[1280];
                // packed 12 bit
                int inREg = 1974 + ch * 3840;
                bool mulipleOfFour = true;
                float factor = Convert.ToSingle(Math.Sqrt(2));
                for (int x = 0; x < 1280; x++)
                {
                    float current = Read12BitIntSmall(inREg, mulipleOfFour) * iScale;
                    if (rootTwo)
                        current = current * factor;

                    currentArray[x] = current;
                    if (mulipleOfFour)
                    {
                        inREg++;
                    }
                    else
                    {
                        inREg += 2;
                    }
                    mulipleOfFour = !mulipleOfFour;
                }
                return currentArray;
            }
        }

        /// <summary>
        /// Computes the magnitudes of harmonics minHarm to maxHarm for the first numChan channels,
        /// with channel 4 scaled by scale4. It correlates a window of raw samples, read without the
        /// √2 factor, against sine and cosine. Results share one array with dataLength slots per
        /// channel: channel c's harmonic h lands at dataLength * (c - 1) + h - 1, and every other
        /// slot stays 0.
        /// </summary>
        public float[] ReadHarmonics(float scale, int numCycle, int numChan, float scale4, double[] sinThis, bool volt, int minHarm, int maxHarm, int numHarmCycles, double startCycle)
        {
            int dataLength = samplesPerCycle / 2 * numHarmCycles;
            float[] harms = new float[dataLength * numChan];
            float[] fullSignal;
            float[] signal2 = new float[0]; 
            float[] signal3 = new float[0]; 
            float[] signal4 = new float[0]; 

            if( volt ) {
                float[] allSignal = ReadVoltage(scale, numCycle, 1, false);
                fullSignal = new float[numHarmCycles * samplesPerCycle];
                // The window starts at round(startCycle * samplesPerCycle) and runs numHarmCycles
                // * samplesPerCycle samples, so each channel array must hold start + length
                // samples or Array.Copy throws. For a 1280-sample array with 64 samples per cycle,
                // startCycle 2.5 and 10 cycles need 160 + 640 = 800.
                Array.Copy(allSignal, (int) Math.Round(startCycle * samplesPerCycle), fullSignal, 0, fullSignal.Length);
                if( numChan > 1 ) {
                    float[] all2= ReadVoltage(scale, numCycle, 2, false);
                    signal2 = new float[numHarmCycles * samplesPerCycle];
                    Array.Copy(all2, (int) Math.Round(startCycle * samplesPerCycle), signal2, 0, fullSignal.Length);
                    if (numChan > 2)
                    {
                        float[] all3 = ReadVoltage(scale, numCycle, 3, false);
                        signal3 = new float[numHarmCycles * samplesPerCycle];
                        Array.Copy(all3, (int)Math.Round(startCycle * samplesPerCycle), signal3, 0, fullSignal.Length);
                        if (numChan > 3)
                        {
                            float[] all4 = ReadVoltage(scale4, numCycle, 4, false);
                            signal4 = new float[numHarmCycles * samplesPerCycle];
                            Array.Copy(all4, (int)Math.Round(startCycle * samplesPerCycle), signal4, 0, fullSignal.Length);
                        }
                    }
                
                }
            }
            else {  // amps
                float[] allSignal = ReadCurrent(scale, numCycle, 1, false);
                fullSignal = new float[numHarmCycles * samplesPerCycle];
                Array.Copy(allSignal, (int)Math.Round(startCycle * samplesPerCycle), fullSignal, 0, fullSignal.Length);
                if (numChan > 1)
                {
                    float[] all2 = ReadCurrent(scale, numCycle, 2, false);
                    signal2 = new float[numHarmCycles * samplesPerCycle];
                    Array.Copy(all2, (int)Math.Round(startCycle * samplesPerCycle), signal2, 0, fullSignal.Length);
                    if (numChan > 2)
                    {
                        float[] all3 = ReadCurrent(scale, numCycle, 3, false);
                        signal3 = new float[numHarmCycles * samplesPerCycle];
                        Array.Copy(all3, (int)Math.Round(startCycle * samplesPerCycle), signal3, 0, fullSignal.Length);
                        if (numChan > 3)
                        {
                            float[] all4 = ReadCurrent(scale4, numCycle, 4, false);
                            signal4 = new float[numHarmCycles * samplesPerCycle];
                            Array.Copy(all4, (int)Math.Round(startCycle * samplesPerCycle), signal4, 0, fullSignal.Length);
                        }
                    }

                }
            }


            // harmonic is a 0-based index, and harmonic + 1 is the order multiplied into each
            // angle. sinThis supplies one angle per window sample and needs at least
            // samplesPerCycle * numHarmCycles entries.
            for( int harmonic = minHarm -1; harmonic < maxHarm; harmonic++) {
                double cosSumA = 0, sinSumA = 0;
                double cosSumB = 0, sinSumB = 0;
                double cosSumC = 0, sinSumC = 0;
                double cosSumD = 0, sinSumD = 0;
                
                for (int step = 0; step < samplesPerCycle * numHarmCycles; step++)
                {
                    double sinHarmStep = Math.Sin((double)(harmonic + 1) * sinThis[step]);
                    double cosHarmStep = Math.Cos((double)(harmonic + 1) * sinThis[step]);
                    sinSumA = sinSumA + (fullSignal[step] * sinHarmStep);
                    cosSumA = cosSumA + (fullSignal[step] * cosHarmStep);
                    if (numChan > 1)
                    {
                        sinSumB = sinSumB + (signal2[step] * sinHarmStep);
                        cosSumB = cosSumB + (signal2[step] * cosHarmStep);
                        if (numChan > 2)
                        {
                            sinSumC = sinSumC + (signal3[step] * sinHarmStep);
                            cosSumC = cosSumC + (signal3[step] * cosHarmStep);
                        }
                    }
                    if (numChan > 3)
                    {
                        sinSumD = sinSumD + (signal4[step] * sinHarmStep);
                        cosSumD = cosSumD + (signal4[step] * cosHarmStep);
                    }

                } // end of sincosing each wave

                // The sums run over samplesPerCycle * numHarmCycles samples but are divided by
                // dataLength, which is half that count. When sinThis spans whole cycles evenly,
                // this turns the correlation into the harmonic's peak amplitude: a pure sine of
                // peak 10 at that order gives about 10.
                sinSumA = sinSumA / dataLength;
                cosSumA = cosSumA / dataLength;

                double chanASum = sinSumA * sinSumA + cosSumA * cosSumA;
                harms[harmonic] = (float)Math.Sqrt(chanASum);
                if (numChan > 1)
                {
                    sinSumB = sinSumB / dataLength;
                    cosSumB = cosSumB / dataLength;
                    double cHanBSum = sinSumB * sinSumB + cosSumB * cosSumB;
                    harms[dataLength + harmonic] = (float)Math.Sqrt(cHanBSum);
                    if (numChan > 2)
                    {
                        sinSumC = sinSumC / dataLength;
                        cosSumC = cosSumC / dataLength;
                        double chanCSum = sinSumC * sinSumC + cosSumC * cosSumC;
                        harms[dataLength * 2 + harmonic] = (float)Math.Sqrt(chanCSum);
                    }

                }
                if (numChan > 3)
                {
                    sinSumD = sinSumD / dataLength;
                    cosSumD = cosSumD / dataLength;

                    double chanDSum = sinSumD * sinSumD + cosSumD * cosSumD;
                    harms[dataLength * 3 + harmonic] = (float)Math.Sqrt(chanDSum);
                }// end of the harmonics we're looking at
            } // end of the harmonics loop
            return harms;


        }


        /// <summary>
        /// Returns the absolute mean of a window of each channel's raw samples, one value for each
        /// of the first numChan channels and at least one value. The window uses a fixed 1024
        /// samples per cycle rather than samplesPerCycle: it starts at round(startCycle * 1024) and
        /// runs numHarmCycles * 1024 samples. With a 1280-sample array, 1 cycle and startCycle
        /// 0.25, it covers indices 256 to 1279 exactly.
        /// </summary>
        public float[] ReadDCHarmonic(float scale, int numCycle, int numChan, float scale4, bool volt, int numHarmCycles, double startCycle)
        {
            float[] fullSig;
            float[] signal2 = new float[0]; 
            float[] signal3 = new float[0]; 
            float[] signal4 = new float[0]; 

            if (volt)
            {
                float[] allSig = ReadVoltage(scale, numCycle, 1, false);
                fullSig = new float[numHarmCycles * 1024];
                Array.Copy(allSig, (int) Math.Round(startCycle * 1024), fullSig, 0, fullSig.Length);
                if (numChan > 1)
                {
                    float[] all2 = ReadVoltage(scale, numCycle, 2, false);
                    signal2 = new float[numHarmCycles * 1024];
                    Array.Copy(all2, (int) Math.Round(startCycle * 1024), signal2, 0, fullSig.Length);
                    if (numChan > 2)
                    {
                        float[] all3 = ReadVoltage(scale, numCycle, 3, false);
                        signal3 = new float[numHarmCycles * 1024];
                        Array.Copy(all3, (int)Math.Round(startCycle * 1024), signal3, 0, fullSig.Length);
                        if (numChan > 3)
                        {
                            float[] all4 = ReadVoltage(scale4, numCycle, 4, false);
                            signal4 = new float[numHarmCycles * 1024];
                            Array.Copy(all4, (int)Math.Round(startCycle * 1024), signal4, 0, fullSig.Length);
                        }
                    }

                }
            }
            else
            {  // amps
                float[] allSig = ReadCurrent(scale, numCycle, 1, false);
                fullSig = new float[numHarmCycles * 1024];
                Array.Copy(allSig, (int)Math.Round(startCycle * 1024), fullSig, 0, fullSig.Length);
                if (numChan > 1)
                {
                    float[] all2 = ReadCurrent(scale, numCycle, 2, false);
                    signal2 = new float[numHarmCycles * 1024];
                    Array.Copy(all2, (int)Math.Round(startCycle * 1024), signal2, 0, fullSig.Length);
                    if (numChan > 2)
                    {
                        float[] all3 = ReadCurrent(scale, numCycle, 3, false);
                        signal3 = new float[numHarmCycles * 1024];
                        Array.Copy(all3, (int)Math.Round(startCycle * 1024), signal3, 0, fullSig.Length);
                        if (numChan > 3)
                        {
                            float[] all4 = ReadCurrent(scale4, numCycle, 4, false);
                            signal4 = new float[numHarmCycles * 1024];
                            Array.Copy(all4, (int)Math.Round(startCycle * 1024), signal4, 0, fullSig.Length);
                        }
                    }

                }
            }


            // The sums are kept as float. A window of 2, -1, 3, -8 averages -1 and is reported as
            // 1.
            float aveA = 0, aveB = 0, aveC = 0, aveD = 0;
            for (int dex = 0; dex < fullSig.Length; dex++)
            {
                aveA += fullSig[dex];
            }
            if (numChan > 1)
            {
                for (int dex = 0; dex < fullSig.Length; dex++)
                {
                    aveB += signal2[dex];
                }
            }
            if (numChan > 2)
            {
                for (int dex = 0; dex < fullSig.Length; dex++)
                {
                    aveC += signal3[dex];
                }
            }
            if (numChan > 3)
            {
                for (int dex = 0; dex < fullSig.Length; dex++)
                {
                    aveD += signal4[dex];
                }
            } // end of data prep

            List<float> answer = new List<float>();
            answer.Add((float)Math.Abs((aveA / fullSig.Length)));
            if (numChan > 1)
            {
                answer.Add((float)Math.Abs((aveB / fullSig.Length)));
                if (numChan > 2)
                {
                    answer.Add((float)Math.Abs((aveC / fullSig.Length)));
                    if (numChan > 3)
                    {
                        answer.Add((float)Math.Abs((aveD / fullSig.Length)));
                    }
                }
            }

            return answer.ToArray();


        }

        /// <summary>
        /// Builds the line-to-line wave as channel ch1 minus channel ch2, sample by sample, with
        /// vScale for both. The length samplesPerCycle / 2 * numWave matches the loggerType 0
        /// arrays from ReadVoltage.
        /// </summary>
        public float[] ReadWaveLLVoltage(float vScale, int numWave, int ch1, int ch2, bool factorRoot2)
        {
            int dataLength = this.samplesPerCycle / 2 * numWave;
            float[] harms = new float[dataLength];

            float[] signal1 = ReadVoltage(vScale, numWave, ch1, factorRoot2);
            float[] signal2 = ReadVoltage(vScale, numWave, ch2, factorRoot2);

            for (int dex = 0; dex < harms.Length; dex++)
            {
                harms[dex] = signal1[dex] - signal2[dex];
            }
            return harms;
        }


        /// <summary>
        /// Same difference with a separate scale for each channel. The length is fixed at 1280 to
        /// match the packed layout, so each ReadVoltage result must hold at least 1280 samples.
        /// </summary>
        public float[] ReadWaveLLVoltage(float vScale1, float vScale2, int numWave, int ch1, int ch2, bool factorRoot2)
        {
            float[] harms = new float[1280];

            float[] signal1 = ReadVoltage(vScale1, numWave, ch1, factorRoot2);
            float[] signal2 = ReadVoltage(vScale2, numWave, ch2, factorRoot2);
            for (int dex = 0; dex < harms.Length; dex++)
            {
                harms[dex] = signal1[dex] - signal2[dex];
            }
            return harms;
        }



    }
}
