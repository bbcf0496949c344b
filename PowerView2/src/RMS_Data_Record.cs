using System;
using System.Linq;

namespace PowerView2
{
    /// <summary>
    /// Class to hold RMS_Data_Record for parsing a PowerVIEW2 CIR file
    /// </summary>
    public class RMS_Data_Record : Record
    {
        /// <summary>
        /// Power flag array, used to determine lead/lag on power measurements
        /// </summary>
        public int[] powFlag;
        /// <summary>
        /// Used if any of the channels are not properly wired
        /// </summary>
        public bool filler;

        /// <summary>
        /// Constructor for RMS_Data_Record
        /// </summary>
        /// <param name="data">Byte array holding the record contents</param>
        public RMS_Data_Record(byte[] data)
        {
            // The record keeps the caller's byte array as its buffer, so every read below decodes
            // the same bytes at fixed offsets.
            buffer = data;
            // Each powFlag entry is a sign multiplier of 1 or -1; entries 0 to 3 serve the
            // per-channel and total results and entry 4 serves channel 4 alone.
            powFlag = new int[5];
            powFlag[0] = 1;
            powFlag[1] = 1;
            powFlag[2] = 1;
            powFlag[3] = 1;
            powFlag[4] = 1;
            // The byte at offset 16 holds one flag bit per entry, lowest bit for powFlag[0]; the
            // subtractions below peel bits from the highest down, so they must run in this order.
            int aBits = readUInt1(16);
            // Values above 31 are reduced to their low five bits before the bit tests; for 40
            // this leaves 8, which sets powFlag[3] only.
            if (aBits > 31)
                aBits &= 31;
            if (aBits > 15)
            {
                aBits -= 16;
                // Bit 16 set: channel 4 power is taken as negative, for example 20 becomes 4 here
                // and then flags powFlag[2].
                powFlag[4] = -1;
            }
            if (aBits > 7)
            {
                aBits -= 8;
                powFlag[3] = -1;
            }
            if (aBits > 3)
            {
                aBits -= 4;
                powFlag[2] = -1;
            }
            if (aBits > 1)
            {
                aBits -= 2;
                powFlag[1] = -1;
            }
            if (aBits > 0)
                powFlag[0] = -1;
            // A record number field of all ones in its three bytes marks the record as wiring
            // filler; every reader then returns -999 placeholders instead of decoding.
            filler = (readUInt3(1) == 16777215);
        }

        /// <summary>
        /// Gets the root mean square AC Voltage for a sync
        /// </summary>
        /// <param name="vScale">The scalar multiplier used to scale the RMS voltage</param>
        /// <param name="numChannels">Number of voltage channels</param>
        /// <returns>Array of floats representing AC Voltage for each channel</returns>
        public override float[] ReadACVoltage(float vScale, int numChannels, float v4Scale)
        {
            // The array holds three values per channel, and its last three slots always hold
            // channel 4 whatever numChannels is; with numChannels 2 the array is 6 long and
            // channel 4 fills slots 3 to 5.
            float[] retVal = new float[numChannels * 3];
            if (!filler)
            {
                // The three values per channel are read from offsets 55, 59 and 57, so the middle
                // stored field lands in the last slot; the same cross order recurs in every triple
                // below.
                retVal[0] = readUInt(55) * vScale;
                retVal[1] = readUInt(59) * vScale;
                retVal[2] = readUInt(57) * vScale;
                if (numChannels > 2)
                {
                    retVal[3] = readUInt(95) * vScale;
                    retVal[4] = readUInt(99) * vScale;
                    retVal[5] = readUInt(97) * vScale;
                    if (numChannels > 3)
                    {
                        retVal[6] = readUInt(135) * vScale;
                        retVal[7] = readUInt(139) * vScale;
                        retVal[8] = readUInt(137) * vScale;
                    }
                }
                // Channel 4 uses its own scale and overwrites the last triple, so with numChannels
                // 3 the slots 6 to 8 that channel 3 would use are never written.
                retVal[retVal.Length - 3] = readUInt(175) * v4Scale;
                retVal[retVal.Length - 2] = readUInt(179) * v4Scale;
                retVal[retVal.Length - 1] = readUInt(177) * v4Scale;
            }
            else
            {
                // Filler records return the full-length array filled with -999 so callers keep the
                // same shape.
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the DC Voltage for a sync
        /// </summary>
        /// <param name="vScale">The scalar multiplier used to scale the DC voltage</param>
        /// <param name="numChannels">Number of voltage channels</param>
        /// <returns>Array of floats representing DC Voltage for each channel</returns>
        public override float[] ReadDCVoltage(float vScale, int numChannels, float v4Scale)
        {
            float[] retVal = new float[numChannels * 3];
            if (!filler)
            {
                // DC fields are signed and scaled up by the square root of 2 on top of vScale,
                // unlike the AC fields, which use vScale alone.
                vScale *= (float)Math.Sqrt(2);
                v4Scale *= (float)Math.Sqrt(2);
                retVal[0] = readInt(49) * vScale;
                retVal[1] = readInt(53) * vScale;
                retVal[2] = readInt(51) * vScale;
                if (numChannels > 2)
                {
                    retVal[3] = readInt(89) * vScale;
                    retVal[4] = readInt(93) * vScale;
                    retVal[5] = readInt(91) * vScale;
                    if (numChannels > 3)
                    {
                        retVal[6] = readInt(129) * vScale;
                        retVal[7] = readInt(133) * vScale;
                        retVal[8] = readInt(131) * vScale;
                    }
                }
                retVal[retVal.Length - 3] = readInt(169) * v4Scale;
                retVal[retVal.Length - 2] = readInt(173) * v4Scale;
                retVal[retVal.Length - 1] = readInt(171) * v4Scale;
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the root mean square AC Current for a sync
        /// </summary>
        /// <param name="iScale">The scalar multiplier used to scale the RMS current</param>
        /// <param name="numChannels">Number of current channels</param>
        /// <returns>Array of floats representing AC Current for each channel</returns>
        public override float[] ReadACCurrent(float iScale, int numChannels, float i4Scale)
        {
            float[] retVal = new float[numChannels * 3];
            if (!filler)
            {
                retVal[0] = readUInt(75) * iScale;
                retVal[1] = readUInt(79) * iScale;
                retVal[2] = readUInt(77) * iScale;
                if (numChannels > 2)
                {
                    retVal[3] = readUInt(115) * iScale;
                    retVal[4] = readUInt(119) * iScale;
                    retVal[5] = readUInt(117) * iScale;
                    if (numChannels > 3)
                    {
                        retVal[6] = readUInt(155) * iScale;
                        retVal[7] = readUInt(159) * iScale;
                        retVal[8] = readUInt(157) * iScale;
                    }
                }
                retVal[retVal.Length - 3] = readUInt(195) * i4Scale;
                retVal[retVal.Length - 2] = readUInt(199) * i4Scale;
                retVal[retVal.Length - 1] = readUInt(197) * i4Scale;
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the DC Current for a sync
        /// </summary>
        /// <param name="iScale">The scalar multiplier used to scale the DC current</param>
        /// <param name="numChannels">Number of current channels</param>
        /// <returns>Array of floats representing DC Current for each channel</returns>
        public override float[] ReadDCCurrent(float iScale, int numChannels, float i4Scale)
        {
            float[] retVal = new float[numChannels * 3];
            if (!filler)
            {
                iScale *= (float)Math.Sqrt(2);
                i4Scale *= (float)Math.Sqrt(2);
                retVal[0] = readInt(69) * iScale;
                retVal[1] = readInt(73) * iScale;
                retVal[2] = readInt(71) * iScale;
                if (numChannels > 2)
                {
                    retVal[3] = readInt(109) * iScale;
                    retVal[4] = readInt(113) * iScale;
                    retVal[5] = readInt(111) * iScale;
                    if (numChannels > 3)
                    {
                        retVal[6] = readInt(149) * iScale;
                        retVal[7] = readInt(153) * iScale;
                        retVal[8] = readInt(151) * iScale;
                    }
                }
                retVal[retVal.Length - 3] = readInt(189) * i4Scale;
                retVal[retVal.Length - 2] = readInt(193) * i4Scale;
                retVal[retVal.Length - 1] = readInt(191) * i4Scale;
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Total Harmonic Distortion Current for a sync
        /// </summary>
        /// <param name="numChannels">Number of current channels</param>
        /// <returns>Array of floats representing THD Current for each channel</returns>
        public override float[] ReadTHDI(int numChannels)
        {
            float[] retVal = new float[numChannels * 3];
            if (!filler)
            {
                // THD fields are stored in tenths; a raw 123 gives 12.3.
                retVal[0] = readUInt(83) / 10.0f;
                retVal[1] = readUInt(87) / 10.0f;
                retVal[2] = readUInt(85) / 10.0f;
                if (numChannels > 2)
                {
                    retVal[3] = readUInt(123) / 10.0f;
                    retVal[4] = readUInt(127) / 10.0f;
                    retVal[5] = readUInt(125) / 10.0f;
                    if (numChannels > 3)
                    {
                        retVal[6] = readUInt(163) / 10.0f;
                        retVal[7] = readUInt(167) / 10.0f;
                        retVal[8] = readUInt(165) / 10.0f;
                    }
                }
                retVal[retVal.Length - 3] = readUInt(203) / 10.0f;
                retVal[retVal.Length - 2] = readUInt(207) / 10.0f;
                retVal[retVal.Length - 1] = readUInt(205) / 10.0f;
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Get the Total Harmonic Distortion Current Average for a sync
        /// </summary>
        /// <param name="numChannels">Number of current channels</param>
        /// <returns>Array of floats representing THD Current Average for each channel</returns>
        public override float[] ReadTHDIAvg(int numChannels)
        {
            // One value per channel, taken from the middle field of each THD current triple; the
            // last slot is always channel 4.
            float[] retVal = new float[numChannels];
            if (!filler)
            {
                retVal[0] = readUInt(87) / 10.0f;
                if (numChannels > 2)
                {
                    retVal[1] = readUInt(127) / 10.0f;
                    if (numChannels > 3)
                        retVal[2] = readUInt(167) / 10.0f;
                }
                retVal[retVal.Length - 1] = readUInt(207) / 10.0f;
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Total Harmonic Distortion Voltage for a sync
        /// </summary>
        /// <param name="numChannels">Number of voltage channels</param>
        /// <returns>Array of floats representing THD Voltage for each channel</returns>
        public override float[] ReadTHDV(int numChannels)
        {
            float[] retVal = new float[numChannels * 3];
            if (!filler)
            {
                retVal[0] = readUInt(63) / 10.0f;
                retVal[1] = readUInt(67) / 10.0f;
                retVal[2] = readUInt(65) / 10.0f;
                if (numChannels > 2)
                {
                    retVal[3] = readUInt(103) / 10.0f;
                    retVal[4] = readUInt(107) / 10.0f;
                    retVal[5] = readUInt(105) / 10.0f;
                    if (numChannels > 3)
                    {
                        retVal[6] = readUInt(143) / 10.0f;
                        retVal[7] = readUInt(147) / 10.0f;
                        retVal[8] = readUInt(145) / 10.0f;
                    }
                }
                retVal[retVal.Length - 3] = readUInt(183) / 10.0f;
                retVal[retVal.Length - 2] = readUInt(187) / 10.0f;
                retVal[retVal.Length - 1] = readUInt(185) / 10.0f;
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Apparent Power for a sync
        /// </summary>
        /// <param name="scale">The scalar multiplier used to scale the apparent power</param>
        /// <param name="numChan">Number of channels</param>
        /// <returns>Array of floats representing Apparent Power for each channel(Last element containing the total)</returns>
        public override float[] ReadAPower(float scale, int numChan)
        {
            // The last element is the sum of the per-channel elements before it; with numChan 4
            // slot 3 holds channels 1 to 3 added together.
            float[] retVal = new float[numChan];
            if (!filler)
            {
                if (numChan > 1)
                {
                    retVal[0] = readInt32(21) * scale;
                    if (numChan > 2)
                    {
                        retVal[1] = readInt32(29) * scale;
                        if (numChan > 3)
                            retVal[2] = readInt32(37) * scale;
                    }
                    // The loop runs after all channel slots are filled, so the total includes
                    // every channel read above.
                    for (int i = 0; i < numChan - 1; i++)
                    {
                        retVal[numChan - 1] += retVal[i];
                    }
                }
                else
                {
                    // With a single channel the three phase fields are summed straight into slot
                    // 0.
                    float a = 0;
                    a += readInt32(21) * scale;
                    a += readInt32(29) * scale;
                    a += readInt32(37) * scale;
                    retVal[0] = a;
                }
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Real Power for a sync
        /// </summary>
        /// <param name="scale">The scalar multiplier used to scale the real power</param>
        /// <param name="numChan">Number of channels</param>
        /// <returns>Array of floats representing Real Power for each channel(Last element containing the total)</returns>
        public override float[] ReadRPower(float scale, int numChan)
        {
            float[] retVal = new float[numChan];
            if (!filler)
            {
                if (numChan > 1)
                {
                    retVal[0] = readInt32(17) * scale;
                    if (numChan > 2)
                    {
                        retVal[1] = readInt32(25) * scale;
                        if (numChan > 3)
                            retVal[2] = readInt32(33) * scale;
                    }
                    for (int i = 0; i < numChan - 1; i++)
                    {
                        retVal[numChan - 1] += retVal[i];
                    }
                }
                else
                {
                    float a = 0;
                    a += readInt32(17) * scale;
                    a += readInt32(25) * scale;
                    a += readInt32(33) * scale;
                    retVal[0] = a;
                }
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Ch4 Real Power for a sync
        /// </summary>
        /// <param name="scale">The scalar multiplier used to scale the real power</param>
        /// <returns>float representing Real Power for Ch4</returns> 
        public override float ReadR4Power(float scale)
        {
            if (!filler)
            {
                return readInt32(41) * scale;
            }
            return -999;
        }

        /// <summary>
        /// Gets the Ch4 Apparent Power for a sync
        /// </summary>
        /// <param name="scale">The scalar multiplier used to scale the apparent power</param>
        /// <returns>float representing Apparent Power for Ch4</returns> 
        public override float ReadA4Power(float scale)
        {
            if (!filler)
            {
                return readInt32(45) * scale;
            }
            return -999;
        }

        /// <summary>
        /// Gets the Voltage Angle for a sync
        /// </summary>
        /// <returns>Array of floats representing V Angle for each channel</returns>
        public override float[] ReadAngV()
        {
            // Angles are returned as raw signed field values with no scaling, one per channel
            // including channel 4.
            float[] retVal = new float[4];
            if (!filler)
            {
                retVal[0] = readInt(61);
                retVal[1] = readInt(101);
                retVal[2] = readInt(141);
                retVal[3] = readInt(181);
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Current Angle for a sync
        /// </summary>
        /// <returns>Array of floats representing I Angle for each channel</returns>
        public override float[] ReadAngI()
        {
            float[] retVal = new float[4];
            if (!filler)
            {
                retVal[0] = readInt(81);
                retVal[1] = readInt(121);
                retVal[2] = readInt(161);
                retVal[3] = readInt(201);
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Unbalance Voltage for a sync
        /// </summary>
        /// <returns>Array of floats representing VUnbalance for each channel</returns>
        public override float[] ReadUnbalV()
        {
            float[] retVal = new float[3];
            if (!filler)
            {
                // Unbalance fields are stored in tenths; the second and third outputs again come
                // from the crossed offsets 213 and 211.
                retVal[0] = readUInt(209) / 10.0f;
                retVal[1] = readUInt(213) / 10.0f;
                retVal[2] = readUInt(211) / 10.0f;
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Unbalance Current for a sync
        /// </summary>
        /// <returns>Array of floats representing IUnbalance for each channel</returns>
        public override float[] ReadUnbalI()
        {
            float[] retVal = new float[3];
            if (!filler)
            {
                retVal[0] = readUInt(215) / 10.0f;
                retVal[1] = readUInt(219) / 10.0f;
                retVal[2] = readUInt(217) / 10.0f;
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Frequency for a sync
        /// </summary>
        /// <param name="fScale">The scalar multiplier used to scale the frequency</param>
        /// <returns>Array of floats representing Frequency for each channel</returns>
        public override float[] ReadFrequency(float fScale)
        {
            float[] retVal = new float[3];
            if (!filler)
            {
                // Frequency is fScale divided by a raw period count, so a zero count yields
                // infinity rather than an exception.
                retVal[0] = fScale / (float)readUInt32(4);
                retVal[1] = fScale / (float)readUInt32(12);
                retVal[2] = fScale / (float)readUInt32(8);
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Period for a sync Based on Nano Seconds
        /// </summary>
        /// <returns>Array of floats representing Period for each channel</returns>
        public override double[] ReadPeriod()
        {
            double[] retVal = new double[3];
            // Each period count is worth 7.5 ns; a count of 2,222,222 gives about 0.01667 s.
            double dNano = 7.5 * Math.Pow(10.0, -9.0);
            if (!filler)
            {
                retVal[0] = readInt32(4) * dNano;
                retVal[1] = readInt32(12) * dNano;
                retVal[2] = readInt32(8) * dNano;
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Power Flag for a sync
        /// </summary>
        /// <param name="channel">Channel to get PFlag for</param>
        /// <returns>String representing the "Lag" or "Lead" power flag for the said sync</returns>
        public override string ReadPowerFlag(int channel)
        {
            int pBits;
            // The flag byte at offset 16 is tested per channel; this method does not check the
            // filler flag, so it decodes filler records as well.
            pBits = readUInt1(16);
            if (channel > 1)
                pBits -= pBits % (int)Math.Pow(2, channel - 1);
            if (pBits % (int)Math.Pow(2, channel) != 0)
                return "Lead";
            return "Lag";
        }

        /// <summary>
        /// Gets the Record Number for a sync
        /// </summary>
        /// <returns>UInt32 Representing Record Number</returns>
        public override UInt32 ReadRecordNumber()
        {
            // Filler records report record number 0 because their number field is all ones.
            if (filler)
                return 0;
            return readUInt3(1);
        }

        /// <summary>
        /// Gets the Waveform AC Voltage for a sync
        /// </summary>
        /// <param name="vScale">The scalar multiplier used to scale the AC voltage</param>
        /// <param name="numWave">Number of waveforms to retrieve</param>
        /// <param name="ch">Channel number</param>
        /// <param name="factorRoot2">Parameter to determine if this function takes the RMS Voltage and multiplies it by the square root of 2</param>
        /// <param name="samplesPerCycle">Number of samples per cycle</param>
        /// <returns>Array of floats representing waveform AC Voltage for the designated channel</returns>
        public override float[] ReadWaveVoltage(float vScale, int numWave, int ch, bool factorRoot2, int samplesPerCycle)
        {
            // Channels are 1-based for callers; ch 1 starts at the first waveform block.
            ch -= 1;
            float[] retVal = new float[samplesPerCycle * numWave];
            if (!filler)
            {
                float rt2 = (float)Math.Sqrt(2);
                // Samples begin after a 512-byte header and are 2 bytes each; each channel's block
                // is numWave * samplesPerCycle samples long, so channel 2 with 1 wave of 128
                // samples starts at 512 + 256.
                int n = numWave * (samplesPerCycle * 2 * (ch)) + 512;
                for (int i = 0; i < samplesPerCycle * numWave; i++)
                {
                    retVal[i] = ReadIntBig(n + (i * 2)) * vScale;
                    if (factorRoot2)
                        retVal[i] *= rt2;
                }
            }
            else
            {
                for (int i = 0; i < samplesPerCycle * numWave; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }
        public override float[] ReadWaveCurrent(float iScale, int numWave, int ch, bool factorRoot2, int samplesPerCycle)
        {
            ch -= 1;
            float[] retVal = new float[samplesPerCycle * numWave];
            float rt2 = (float)Math.Sqrt(2);
            if (!filler)
            {
                int n;
                // A buffer exactly large enough for eight channel blocks puts current blocks after
                // four voltage blocks; any other size puts them after three.
                if (buffer.Length == numWave * samplesPerCycle * 16 + 512)
                {
                    n = numWave * (samplesPerCycle * 2 * (4 + ch)) + 512;
                }
                else
                {
                    n = numWave * (samplesPerCycle * 2 * (3 + ch)) + 512;
                }
                for (int i = 0; i < samplesPerCycle * numWave; i++)
                {
                    retVal[i] = ReadIntBig(n + (i * 2)) * iScale;
                    if (factorRoot2)
                        retVal[i] *= rt2;
                }
            }
            else
            {
                for (int i = 0; i < samplesPerCycle * numWave; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Date and Time for a sync
        /// </summary>
        /// <param name="readMillisecond">Boolean to determine if miliseconds should be read</param>
        /// <returns>DateTime representing the date and time of the sync</returns>
        public override DateTime GetDate(bool readMillisecond)
        {
            try
            {
                // Years are stored as one byte with an offset; bytes below 208 add 2048 and the
                // rest add 1792, so 200 gives 2248 and 230 gives 2022.
                int year = readUInt1(233);
                int c = 1792;
                if (year < 208)
                    c = 2048;
                if (readMillisecond)
                    return new DateTime(year + c, (int)readInt1(234), (int)readInt1(235),
                        (int)readInt1(236), (int)readInt1(237), (int)readInt1(238), readInt1(239) * 10);
                return new DateTime(year + c, (int)readInt1(234), (int)readInt1(235),
                    (int)readInt1(236), (int)readInt1(237), (int)readInt1(238));
            }
            catch (Exception)
            {
                // Any invalid date field falls back to a fixed placeholder date instead of
                // throwing.
                return new DateTime(1492, 12, 25);
            }
        }

        /// <summary>
        /// Gets the Power Factor(LEAD/LAG) for a sync
        /// </summary>
        /// <param name="powScale">The power scalar, if this scalar is negative, the scale will invert, determining "Lead" or "Lag" for voltage and current channels </param>
        /// <param name="numChan">The number of channels</param>
        /// <returns>Array of floats representing the Power Factor for each channel (last elemeint representing the total)</returns>
        public override float[] ReadPowerFactor(float powScale, int numChan)
        {
            // A negative powScale selects the raw ratio; a non-negative one reports 1 minus the
            // ratio.
            bool checkNeg = (powScale >= 0);
            if (!checkNeg)
                powScale *= -1;
            float[] retVal = new float[numChan];
            if (!filler)
            {
                float[] f1 = ReadRPower(powScale, numChan);
                float[] f2 = ReadAPower(powScale, numChan);
                for (int i = 0; i < numChan - 1; i++)
                {
                    // The ratio is capped at 1, and a 0/0 NaN becomes 1, so zero power reads as a
                    // ratio of 1.
                    float pf = Math.Abs(f1[i] / f2[i]);
                    if ((pf > 1) || float.IsNaN(pf))
                        pf = 1;
                    if (checkNeg)
                    {
                        pf = 1 - pf;
                        retVal[i] = pf * powFlag[i];
                    }
                    else
                        retVal[i] = pf * powFlag[i];
                }
                // The total uses powFlag[3] and, unlike the channel loop, does not clamp NaN.
                float f3 = Math.Abs(f1.Last() / f2.Last());
                if (f3 > 1)
                    f3 = 1;
                if (checkNeg)
                {
                    f3 = 1 - f3;
                    retVal[numChan - 1] = f3 * powFlag[3];
                }
                else
                retVal[numChan - 1] = f3 * powFlag[3];
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets channel 4's Power Factor for a sync with respect to power flag
        /// </summary>
        /// <param name="scale">The scalar multipllier used to scale the power factor</param>
        /// <returns>Float reoresnting PF for channel 4</returns>
        public override float ReadPF4(float scale)
        {
            if (!filler)
            {
                float f1 = ReadA4Power(scale);
                float f2 = ReadR4Power(scale);
                // Reports 1 minus the absolute real-to-apparent ratio, signed by the channel 4
                // flag; zero apparent power gives NaN or infinity here.
                float pf = (1 - Math.Abs(f2 / f1)) * powFlag[4];
                return pf;
            }
            return -999;
        }

        /// <summary>
        /// Gets the Fundamental Harmonic based on the sinThis and Harmonic numbers for a sync
        /// </summary>
        /// <param name="numWave">Number of waveforms</param>
        /// <param name="volt">Boolean to determine if the combining waveforms should be Voltage or Current</param>
        /// <param name="numChan">Number of channels</param>
        /// <param name="sinThis">Array of sin values based on the samplesPerCycle</param>
        /// <param name="scale">The scalar multiplier used to scale channels 1 through 3</param>
        /// <param name="scale4">The scalar multiplier used to scale channel 4</param>
        /// <param name="harm">Harmonic of the fundamental RMS value you wish to retrieve</param>
        /// <returns>Array of floats representing the fundamental RMS value of each channel</returns>
        public override float[] GetFundamental(int numWave, bool volt, int numChan, double[] sinThis, float scale, float scale4, int harm, int samplesPerCycle)
        {
            float[] retVar = new float[0];
            if (!filler)
            {
                // Computes one DFT bin at the given harmonic over one cycle; sinThis supplies the
                // phase of each sample, and dividing by n/2 gives the peak amplitude.
                int n = samplesPerCycle;
                double Xi, Xr, Ii, Ir, Mi, Mr, Ni, Nr, iHalf = n / 2;
                float[] tempData = new float[samplesPerCycle];
                float[] tempData2 = new float[samplesPerCycle];
                float[] tempData3 = new float[samplesPerCycle];
                float[] tempData4 = new float[samplesPerCycle];
                if (volt)
                {
                    tempData = ReadWaveVoltage(scale, numWave, 1, false, samplesPerCycle);
                    if (numChan > 1)
                    {
                        tempData2 = ReadWaveVoltage(scale, numWave, 2, false, samplesPerCycle);
                        if (numChan > 2)
                            tempData3 = ReadWaveVoltage(scale, numWave, 3, false, samplesPerCycle);
                        if (numChan > 3)
                            tempData4 = ReadWaveVoltage(scale4, numWave, 4, false, samplesPerCycle);
                    }
                    // Unread channel buffers stay zero-filled, so they add nothing to the sums
                    // below.
                    retVar = new float[numChan];
                }
                else
                {
                    tempData = ReadWaveCurrent(scale, numWave, 1, false, samplesPerCycle);
                    if (numChan > 1)
                    {
                        tempData2 = ReadWaveCurrent(scale, numWave, 2, false, samplesPerCycle);
                        if (numChan > 2)
                            tempData3 = ReadWaveCurrent(scale, numWave, 3, false, samplesPerCycle);
                        if (numChan > 3)
                            tempData4 = ReadWaveCurrent(scale4, numWave, 4, false, samplesPerCycle);
                    }
                    retVar = new float[numChan];
                }
                int len = retVar.Length;
                Xi = 0;
                Ii = 0;
                Mi = 0;
                Ni = 0;
                Xr = 0;
                Ir = 0;
                Mr = 0;
                Nr = 0;

                // Only the first samplesPerCycle samples are used even when numWave covers more
                // cycles.
                for (int ind = 0; ind < n; ind++)
                {
                    double sinVal = Math.Sin(harm * sinThis[ind]);
                    double cosVal = Math.Cos(harm * sinThis[ind]);
                    Xi += tempData[ind] * sinVal;
                    Xr += tempData[ind] * cosVal;
                    if (len > 1)
                    {
                        Ii += tempData2[ind] * sinVal;
                        Ir += tempData2[ind] * cosVal;
                        if (numChan > 2)
                        {
                            Mi += tempData3[ind] * sinVal;
                            Mr += tempData3[ind] * cosVal;
                        }
                    }
                    if (numChan > 3)
                    {
                        Ni += tempData4[ind] * sinVal;
                        Nr += tempData4[ind] * cosVal;
                    }
                }
                // For a pure sine of peak A at the chosen harmonic, each component sum reaches A *
                // n/2, so this division gives back A.
                Xi /= iHalf;
                Xr /= iHalf;
                double aV = Xi * Xi + Xr * Xr;
                retVar[0] = (float)Math.Sqrt(aV);
                if (len > 1)
                {
                    Ii /= iHalf;
                    Ir /= iHalf;
                    double bV = Ii * Ii + Ir * Ir;
                    retVar[1] = (float)Math.Sqrt(bV);
                    if (numChan > 2)
                    {
                        Mi /= iHalf;
                        Mr /= iHalf;
                        double cV = Mi * Mi + Mr * Mr;
                        retVar[2] = (float)Math.Sqrt(cV);
                    }
                }
                if (numChan > 3)
                {
                    Ni /= iHalf;
                    Nr /= iHalf;
                    double c4 = Ni * Ni + Nr * Nr;
                    retVar[3] = (float)Math.Sqrt(c4);
                }
            }
            else
            {
                retVar = new float[numChan];
                for (int i = 0; i < numChan; i++)
                    retVar[i] = -999;
            }
            return retVar;
        }

        /// <summary>
        /// Gets the Waveform Line-To-Line AC Voltage
        /// </summary>
        /// <param name="vScale">The scalar multiplier used to scale the AC voltage</param>
        /// <param name="numWave">Number of waveforms to retrieve</param>
        /// <param name="ch1">Voltage channel 1</param>
        /// <param name="ch2">Voltage channel 2</param>
        /// <param name="factorRoot2">Parameter to determine if this function takes the RMS Voltage and multiplies it by the square root of 2</param>
        /// <param name="samplesPerCycle">Number of samples per cycle</param>
        /// <returns>Array of floats representing waveform AC Voltage for the designated line</returns>
        public override float[] ReadWaveLLVoltage(float vScale, int numWave, int ch1, int ch2, bool factorRoot2, int samplesPerCycle)
        {
            float[] retVal = new float[samplesPerCycle * numWave];
            if (!filler)
            {
                float[] f1 = ReadWaveVoltage(vScale, numWave, ch1, factorRoot2, samplesPerCycle);
                float[] f2 = ReadWaveVoltage(vScale, numWave, ch2, factorRoot2, samplesPerCycle);
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = f1[i] - f2[i];
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Reactive Power for a sync based on the Real Power and Apparent power
        /// </summary>
        /// <param name="scale">The scalar multiplier used to scale the apparent and real power</param>
        /// <param name="numChannels">Number of channels</param>
        /// <returns>Float array representing Reactive/VAR Power for each channel(last elemeint representing the total)</returns>
        public override float[] ReadKVAR(float scale, int numChannels)
        {
            float[] retVal = new float[numChannels];
            if (!filler)
            {
                float[] rPow = ReadRPower(scale, numChannels);
                float[] apPow = ReadAPower(scale, numChannels);
                // Reactive power is the square root of apparent squared minus real squared, signed
                // by the channel flag; it is 0 unless real power is below apparent.
                for (int i = 0; i < rPow.Length - 1; ++i)
                {
                    float realPow = rPow[i];
                    float appPow = apPow[i];
                    if (realPow < appPow)
                    {
                        retVal[i] = (float)Math.Sqrt(Math.Abs(appPow * appPow - realPow * realPow)) * powFlag[i];
                    }
                    else
                    {
                        retVal[i] = 0;
                    }
                    retVal[numChannels - 1] += retVal[i];
                }
                // With one channel the loop above does nothing, so slot 0 is computed here with
                // powFlag[3].
                if (numChannels == 1)
                {
                    float realPow = rPow[0];
                    float appPow = apPow[0];
                    if (realPow < appPow)
                    {
                        retVal[0] = (float)Math.Sqrt(Math.Abs(appPow * appPow - realPow * realPow)) * powFlag[3];
                    }
                    else
                    {
                        retVal[0] = 0;
                    }
                }
            }
            else
            {
                for (int i = 0; i < retVal.Length; i++)
                    retVal[i] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Channel 4 Reactive Power for a sync
        /// </summary>
        /// <param name="scale">The scalar multiplier used to scale the apparent and real power</param>
        /// <returns>Float reoresnting reactive power for channel 4</returns>
        public override float ReadCh4KVAR(float scale)
        {
            if (!filler)
            {
                float appPow = ReadA4Power(scale);
                float realPow = ReadR4Power(scale);
                float retVal;
                // powFlag.Last() is powFlag[4], the channel 4 flag.
                retVal = (float)Math.Sqrt(Math.Abs(appPow * appPow - realPow * realPow)) * powFlag.Last();
                return retVal;
            }
            return -999;
        }

        /// <summary>
        /// Gets the DC Harmonic for a sync
        /// </summary>
        /// <param name="scale">The scalar multiplier used to scale the DC harmonic for channels 1 through 3</param>
        /// <param name="scale4">The scalar multiplier used to scale the DC harmonic for channel 4</param>
        /// <param name="numWave">Number of waveforms</param>
        /// <param name="numChan">Number of Channels</param>
        /// <param name="volt">Boolean to determine if its volt or current</param>
        /// <returns>Array of floats representing DC Harmonics for each channel</returns>
        public override float[] ReadDCHarmonic(float scale, float scale4, int numWave, int numChan, bool volt, int samplesPerCycle)
        {
            float[] retVal = new float[numChan];
            if (!filler)
            {
                // The DC component is the mean of all samples across every cycle read, with
                // channels after the third using scale4.
                for (int k = 0; k < numChan; k++)
                {
                    float[] floatVar;
                    if (volt)
                    {
                        if (k < 3)
                            floatVar = ReadWaveVoltage(scale, numWave, k + 1, true, samplesPerCycle);
                        else
                            floatVar = ReadWaveVoltage(scale4, numWave, k + 1, true, samplesPerCycle);
                    }
                    else
                    {
                        if (k < 3)
                            floatVar = ReadWaveCurrent(scale, numWave, k + 1, true, samplesPerCycle);
                        else
                            floatVar = ReadWaveCurrent(scale4, numWave, k + 1, true, samplesPerCycle);
                    }
                    float hold = 0;
                    for (int m = 0; m < samplesPerCycle * numWave; m++)
                    {
                        hold += floatVar[m];
                    }
                    retVal[k] = hold / (numWave * samplesPerCycle);
                }
            }
            else
            {
                for (int k = 0; k < retVal.Length; k++)
                    retVal[k] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets PST Value
        /// </summary>
        /// <param name="numChan">Number of Channels</param>
        /// <returns>Array of floats representing PST for each channel</returns>
        public override float[] ReadPST(int numChan)
        {
            float[] retVal = new float[numChan];
            if (!filler)
            {
                // Flicker values are stored in hundredths; a raw 85 gives 0.85.
                retVal[0] = readUInt(221) / 100.0f;
                if (numChan > 1)
                {
                    retVal[1] = readUInt(225) / 100.0f;
                    if (numChan > 2)
                        retVal[2] = readUInt(229) / 100.0f;
                }
            }
            else
            {
                for (int k = 0; k < retVal.Length; k++)
                    retVal[k] = -999;
            }
            return retVal;
        }

        /// <summary>
        /// Gets PLT Value
        /// </summary>
        /// <param name="numChan">Number of channels</param>
        /// <returns>Array of floats representing PLT for each channel</returns>
        public override float[] ReadPLT(int numChan)
        {
            float[] retVal = new float[numChan];
            if (!filler)
            {
                retVal[0] = readUInt(223) / 100.0f;
                if (numChan > 1)
                {
                    retVal[1] = readUInt(227) / 100.0f;
                    if (numChan > 2)
                        retVal[2] = readUInt(231) / 100.0f;
                }
            }
            else
            {
                for (int k = 0; k < retVal.Length; k++)
                    retVal[k] = -999;
            }
            return retVal;
        }
    }
}
