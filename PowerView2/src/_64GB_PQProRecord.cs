/*
 * Decodes one fixed-layout binary measurement record. The constructor stores the byte array as the
 * shared buffer, builds the sign table powFlag from the bit field at offset 16, and sets filler
 * when the record-number field holds the empty marker. Each Read method then pulls values from
 * fixed offsets through the inherited read helpers and scales them; when filler is set most of
 * them return arrays filled with -999 instead. Per-phase fields sit in channel blocks whose
 * offsets are 40 apart, and waveform samples start after a 512-byte header. Power factor, reactive
 * power, fundamental magnitude and DC level are derived by calling this record's own power and
 * waveform readers.
 */
using System;
using System.Linq;
using PQDIF;

namespace PowerView2
{
    /// <summary>
    /// Subclass of Record whose overrides read this record's layout; the methods rely on buffer,
    /// powFlag and filler having been set by the constructor.
    /// </summary>
    class _64GB_PQProRecord: Record
    {
        /// <summary>
        /// Sign table with one entry per low bit of the byte at offset 16: 1 when the bit is clear,
        /// -1 when it is set. ReadPowerFactor and ReadKVAR multiply per-channel results by it, so a
        /// set bit flips the sign of that channel.
        /// </summary>
        public int[] powFlag;
        /// <summary>
        /// True when the record-number field holds the empty marker; most readers then skip
        /// decoding and return -999 in every slot.
        /// </summary>
        public bool filler;

        public _64GB_PQProRecord(byte[] data)
        {
            // The helpers inherited from Record read from buffer, so it must be assigned before
            // any of them is called below.
            buffer = data;
            powFlag = new int[5]; //4 for power flag, and 5th for recycled
            // Every slot starts at 1 and is only changed to -1 by the bit tests below.
            powFlag[0] = 1;
            powFlag[1] = 1;
            powFlag[2] = 1;
            powFlag[3] = 1;
            powFlag[4] = 1;
            // Reads the flag byte at offset 16; ReadPowerFlag reads the same byte again.
            int bleh = readUInt1(16);
            // Values above 31 are first reduced to their low five bits so that the bit tests below
            // only see those bits. For example 40 becomes 40 % 32 = 8, which sets only slot 3.
            if (bleh > 31)
            {
                
                bleh = bleh % 32;
                
            }
            // The chain tests bits from high to low and subtracts each bit's weight once recorded,
            // so each later test sees only the lower bits. For example 22 sets slot 4 (22 - 16 =
            // 6), skips slot 3, sets slot 2 (6 - 4 = 2), sets slot 1 (2 - 2 = 0) and leaves slot 0
            // at 1.
            if (bleh > 15)
            {
               
                powFlag[4] = -1;
                bleh = bleh - 16;
            }
            if (bleh > 7)
            {
                
                powFlag[3] = -1;
                bleh = bleh - 8;
            }
            if (bleh > 3)
            {
                
                powFlag[2] = -1;
                bleh = bleh - 4;
            }
            if (bleh > 1)
            {
               
                powFlag[1] = -1;
                bleh = bleh - 2;
            }
            if (bleh > 0)
            {
                powFlag[0] = -1;
            }

            //16777215 means empty record
            filler = readUInt3(1) == 16777215;

        }
        /// <summary>
        /// Returns three values per channel: channel 1 reads unsigned fields at 55, 59 and 57 for
        /// slots 0, 1 and 2, and each further channel adds 40 to each offset. Values are raw counts
        /// times vScale; with four channels the slots 9 to 11 stay 0.
        /// </summary>
        public override float[] ReadACVoltage(float vScale, int numChannels, float v4Scale)
        {

            float[] voltages = new float[numChannels * 3];
            if (!filler)
            {
                // Slot 1 takes offset 59 and slot 2 takes 57, so slot order does not follow
                // ascending offsets; the same swap appears in every per-phase reader in this
                // class.
                voltages[0] = readUInt(55) * vScale;
                voltages[1] = readUInt(59) * vScale;
                voltages[2] = readUInt(57) * vScale;
                if (numChannels > 1)
                {
                    voltages[3] = readUInt(95) * vScale;
                    voltages[4] = readUInt(99) * vScale;
                    voltages[5] = readUInt(97) * vScale;

                    if (numChannels > 2)
                    {
                        voltages[6] = readUInt(135) * vScale;
                        voltages[7] = readUInt(139) * vScale;
                        voltages[8] = readUInt(137) * vScale;
                    }
                }
            }
            else
            {
                // Filler records yield -999 in every slot rather than decoding the buffer.
                for (int i = 0; i < voltages.Length; i++)
                    voltages[i] = -999;
            }


            return voltages;
        }
        /// <summary>
        /// Like ReadACVoltage but reads signed fields starting at offset 49 and scales by vScale
        /// times the square root of 2.
        /// </summary>
        public override float[] ReadDCVoltage(float vScale, int numChannels, float v4Scale)
        {

            float[] voltages = new float[numChannels * 3];
            if (!filler)
            {
                // The square-root-of-2 factor is applied to the local copies of the scale
                // parameters, and only when the record is decoded, so the caller's values are
                // untouched.
                vScale *= (float)Math.Sqrt(2);
                v4Scale *= (float)Math.Sqrt(2);
                voltages[0] = readInt(49) * vScale;
                voltages[1] = readInt(53) * vScale;
                voltages[2] = readInt(51) * vScale;
                if (numChannels > 1)
                {
                    voltages[3] = readInt(89) * vScale;
                    voltages[4] = readInt(93) * vScale;
                    voltages[5] = readInt(91) * vScale;

                    if (numChannels > 2)
                    {
                        voltages[6] = readInt(129) * vScale;
                        voltages[7] = readInt(133) * vScale;
                        voltages[8] = readInt(131) * vScale;
                    }
                }
            }
            else
            {
                for (int i = 0; i < voltages.Length; i++)
                    voltages[i] = -999;
            }

            return voltages;
        }
        /// <summary>
        /// Same layout as ReadACVoltage with channel-1 current fields at 75, 79 and 77 and a step
        /// of 40 per further channel, scaled by iScale.
        /// </summary>
        public override float[] ReadACCurrent(float iScale, int numChannels, float i4Scale)
        {

            float[] currents = new float[numChannels * 3];
            if (!filler)
            {
                currents[0] = readUInt(75) * iScale;
                currents[1] = readUInt(79) * iScale;
                currents[2] = readUInt(77) * iScale;
                if (numChannels > 1)
                {
                    currents[3] = readUInt(115) * iScale;
                    currents[4] = readUInt(119) * iScale;
                    currents[5] = readUInt(117) * iScale;

                    if (numChannels > 2)
                    {
                        currents[6] = readUInt(155) * iScale;
                        currents[7] = readUInt(159) * iScale;
                        currents[8] = readUInt(157) * iScale;
                    }
                }
            }
            else
            {
                for (int i = 0; i < currents.Length; i++)
                    currents[i] = -999;
            }

            return currents;
        }
        /// <summary>
        /// Signed current fields starting at 69, scaled by iScale times the square root of 2, in
        /// the same slot order and 40 step as the other per-phase readers.
        /// </summary>
        public override float[] ReadDCCurrent(float iScale, int numChannels, float i4Scale)
        {

            float[] currents = new float[numChannels * 3];
            if (!filler)
            {
                iScale *= (float)Math.Sqrt(2);
                i4Scale *= (float)Math.Sqrt(2);
                currents[0] = readInt(69) * iScale;
                currents[1] = readInt(73) * iScale;
                currents[2] = readInt(71) * iScale;
                if (numChannels > 1)
                {
                    currents[3] = readInt(109) * iScale;
                    currents[4] = readInt(113) * iScale;
                    currents[5] = readInt(111) * iScale;

                    if (numChannels > 2)
                    {
                        currents[6] = readInt(149) * iScale;
                        currents[7] = readInt(153) * iScale;
                        currents[8] = readInt(151) * iScale;
                    }
                }
            }
            else
            {
                for (int i = 0; i < currents.Length; i++)
                    currents[i] = -999;
            }

            return currents;
        }
        /// <summary>
        /// THD values are stored as tenths, so a raw 123 becomes 12.3. Channel 1 uses 83, 87 and
        /// 85, and each later channel adds 40.
        /// </summary>
        public override float[] ReadTHDI(int numChannels)
        {
            float[] thdi = new float[numChannels * 3];
            if (!filler)
            {
                thdi[0] = ((float)readUInt(83)) / 10.0f;
                thdi[1] = ((float)readUInt(87)) / 10.0f;
                thdi[2] = ((float)readUInt(85)) / 10.0f;
                if (numChannels > 1)
                {
                    thdi[3] = ((float)readUInt(123)) / 10.0f;
                    thdi[4] = ((float)readUInt(127)) / 10.0f;
                    thdi[5] = ((float)readUInt(125)) / 10.0f;

                    if (numChannels > 2)
                    {
                        thdi[6] = ((float)readUInt(163)) / 10.0f;
                        thdi[7] = ((float)readUInt(167)) / 10.0f;
                        thdi[8] = ((float)readUInt(165)) / 10.0f;
                    }
                }
            }
            else
            {

                for (int i = 0; i < thdi.Length; i++)
                    thdi[i] = -999;

            }

            return thdi;
        }

        /// <summary>
        /// Returns one value per channel, reading the same fields as slot 1 of each channel in
        /// ReadTHDI (87, 127, 167), again divided by 10; channels past three stay 0.
        /// </summary>
        public override float[] ReadTHDIAvg(int numChannels)
        {
            float[] thdi = new float[numChannels];
            if (!filler)
            {
                thdi[0] = ((float)readUInt(87)) / 10.0f;
                if (numChannels > 1)
                {
                    thdi[1] = ((float)readUInt(127)) / 10.0f;

                    if (numChannels > 2)
                    {
                        thdi[2] = ((float)readUInt(167)) / 10.0f;
                    }
                }
            }
            else
            {

                for (int i = 0; i < thdi.Length; i++)
                    thdi[i] = -999;

            }

            return thdi;

        }

        /// <summary>
        /// Voltage THD in tenths, channel 1 at 63, 67 and 65 with a step of 40 per further channel.
        /// </summary>
        public override float[] ReadTHDV(int numChannels)
        {
            float[] thdv = new float[numChannels * 3];
            if (!filler)
            {
                thdv[0] = ((float)readUInt(63)) / 10.0f;
                thdv[1] = ((float)readUInt(67)) / 10.0f;
                thdv[2] = ((float)readUInt(65)) / 10.0f;
                if (numChannels > 1)
                {
                    thdv[3] = ((float)readUInt(103)) / 10.0f;
                    thdv[4] = ((float)readUInt(107)) / 10.0f;
                    thdv[5] = ((float)readUInt(105)) / 10.0f;

                    if (numChannels > 2)
                    {
                        thdv[6] = ((float)readUInt(143)) / 10.0f;
                        thdv[7] = ((float)readUInt(147)) / 10.0f;
                        thdv[8] = ((float)readUInt(145)) / 10.0f;
                    }
                }
            }
            else
            {

                for (int i = 0; i < thdv.Length; i++)
                    thdv[i] = -999;

            }

            return thdv;
        }
        /// <summary>
        /// numChan must be at least 1. With more than one slot, up to three per-phase values come
        /// from the signed fields at 21, 29 and 37, and the last slot becomes their sum.
        /// </summary>
        public override float[] ReadAPower(float scale, int numChan)
        {
            float[] power = new float[numChan];
            if (!filler)
            {
                if (numChan > 1)
                {

                    power[0] = readInt32(21) * scale;
                    if (numChan > 2)
                    {
                        power[1] = readInt32(29) * scale;
                        if (numChan > 3)
                        {
                            power[2] = readInt32(37) * scale;
                        }
                    }
                    // The last slot accumulates all earlier slots. With numChan 4 it holds the
                    // three phases summed; with numChan 3 it holds phases 1 and 2 only, because
                    // the field at 37 was not read; with numChan 2 it copies slot 0.
                    for (int i = 0; i < numChan - 1; i++)
                        power[numChan - 1] += power[i];
                }
                else
                {
                    // A single slot gets the sum of all three phase fields, matching the last slot
                    // of the four-slot case.
                    float total = 0;
                    total += readInt32(21) * scale;
                    total += readInt32(29) * scale;
                    total += readInt32(37) * scale;
                    power[0] = total;
                }
            }
            else
            {
                for (int i = 0; i < power.Length; i++)
                    power[i] = -999;
            }

            return power;
        }
        /// <summary>
        /// Same structure as ReadAPower but reads the fields at 17, 25 and 33; ReadPowerFactor and
        /// ReadKVAR call both and pair their slots index by index.
        /// </summary>
        public override float[] ReadRPower(float scale, int numChan)
        {
            float[] power = new float[numChan];
            if (!filler)
            {
                if (numChan > 1)
                {
                    power[0] = readInt32(17) * scale;
                    if (numChan > 2)
                    {
                        power[1] = readInt32(25) * scale;
                        if (numChan > 3)
                        {
                            power[2] = readInt32(33) * scale;
                        }
                    }
                    for (int i = 0; i < numChan - 1; i++)
                        power[numChan - 1] += power[i];
                }
                else
                {
                    float total = 0;
                    total += readInt32(17) * scale;
                    total += readInt32(25) * scale;
                    total += readInt32(33) * scale;
                    power[0] = total;
                }
            }
            else
            {
                for (int i = 0; i < power.Length; i++)
                    power[i] = -999;
            }

            return power;
        }
        /// <summary>
        /// Raw signed values with no scaling; the fourth entry at 181 continues the 40 step from
        /// 61.
        /// </summary>
        public override float[] ReadAngV()
        {

            float[] voltages = new float[4];
            if (!filler)
            {
                voltages[0] = readInt(61);	// V1
                voltages[1] = readInt(101);	// V2
                voltages[2] = readInt(141);	// V3
                voltages[3] = readInt(181);	// V4
            }
            else
            {
                for (int i = 0; i < voltages.Length; i++)
                    voltages[i] = -999;
            }

            return voltages;
        }
        /// <summary>
        /// Raw signed current values at 81, 121 and 161, unscaled.
        /// </summary>
        public override float[] ReadAngI()
        {

            float[] currents = new float[3];
            if (!filler)
            {
                currents[0] = readInt(81);
                currents[1] = readInt(121);
                currents[2] = readInt(161);
            }
            else
            {
                for (int i = 0; i < currents.Length; i++)
                    currents[i] = -999;
            }

            return currents;
        }
        /// <summary>
        /// Unbalance values in tenths from 209, 213 and 211; the array always has three entries
        /// whatever the channel count.
        /// </summary>
        public override float[] ReadUnbalV()
        {

            float[] unbalV = new float[3];
            if (!filler)
            {
                unbalV[0] = ((float)readUInt(209)) / 10.0f;
                unbalV[1] = ((float)readUInt(213)) / 10.0f;
                unbalV[2] = ((float)readUInt(211)) / 10.0f;
            }
            else
            {
                for (int i = 0; i < 3; i++)
                    unbalV[i] = -999;
            }

            return unbalV;
        }
        /// <summary>
        /// Same form as ReadUnbalV, reading 215, 219 and 217.
        /// </summary>
        public override float[] ReadUnbalI()
        {

            float[] unbalI = new float[3];
            if (!filler)
            {
                unbalI[0] = ((float)readUInt(215)) / 10.0f;
                unbalI[1] = ((float)readUInt(219)) / 10.0f;
                unbalI[2] = ((float)readUInt(217)) / 10.0f;
            }
            else
            {
                for (int i = 0; i < 3; i++)
                    unbalI[i] = -999;
            }

            return unbalI;
        }
        /// <summary>
        /// Each frequency is fScale divided by a raw count; ReadPeriod multiplies the same counts
        /// at 4, 12 and 8, so each frequency times its period equals fScale times the constant in
        /// ReadPeriod.
        /// </summary>
        public override float[] ReadFrequency(float fScale)
        {

            float[] frequency = new float[3];

            if (!filler)
            {
                // Because fScale is a float the division is done in floating point, so a count of
                // 0 gives infinity instead of throwing.
                frequency[0] = fScale / readInt32(4);	// V1

                frequency[1] = fScale / readInt32(12);	// V2

                frequency[2] = fScale / readInt32(8);	// V3
            }
            else
            {
                for (int i = 0; i < frequency.Length; i++)
                    frequency[i] = -999;
            }

            return frequency;
        }

        /// <summary>
        /// Multiplies each count by the constant below and returns doubles in the same slot order
        /// as ReadFrequency.
        /// </summary>
        public override double[] ReadPeriod()
        {
            double[] period = new double[3];
            if (!filler)
            {
                double baseFrac = 7.5 * Math.Pow(10, -9);
                period[0] = readInt32(4) * baseFrac; // V1
                period[1] = readInt32(12) * baseFrac; //V2
                period[2] = readInt32(8) * baseFrac; // V3
            }
            else
            {
                for (int i = 0; i < period.Length; i++)
                    period[i] = -999;
            }
            return period;
        }
        /// <summary>
        /// Reads a single bit from the byte at offset 16. For a 1-based channel, the bits below
        /// channel-1 are cleared first, and then the result is tested modulo 2^channel. For
        /// example, with pf = 6 and channel 2: 6 - 6 % 2 = 6, and 6 % 4 = 2, which is nonzero, so
        /// the result is "Lead". This method does not check the filler flag.
        /// </summary>
        public override string ReadPowerFlag(int channel)
        {
            // For channels 1 to 5 the result is "Lead" exactly when powFlag[channel - 1] is -1,
            // since both test the same bit of this byte.
            int pf = readUInt1(16);
            if (channel > 1)
            {
                pf = pf - (pf % (int)Math.Pow(2, channel - 1));
            }
            if (pf % ((int)Math.Pow(2, channel)) != 0)
                return "Lead";

            return "Lag";
        }

        public override uint ReadRecordNumber()
        {
            // A filler record returns 0 instead of the marker value held in this same field.
            if (!filler)
            {
                return readUInt3(1);
            }
            else
            {
                return 0;
            }


        }
        /// <summary>
        /// Channel ch is 1-based. Samples are read two bytes apart starting after a 512-byte
        /// header, and each channel occupies numWave * samples * 2 bytes; factorRoot2 multiplies
        /// each scaled sample by the square root of 2. For example with samples 128, numWave 2 and
        /// ch 2, reading starts at 2 * (128 * 2 * 1) + 512 = 1024.
        /// </summary>
        public override float[] ReadWaveVoltage(float vScale, int numWave, int ch, bool factorRoot2, int samples)
        {
            // Converts to 0-based so channel 1 starts right after the header.
            ch--;
            float[] wave = new float[samples * numWave];
            if (!filler)
            {
                float root2 = (float)Math.Sqrt(2);

                int index = numWave * (samples * 2 * (ch)) + 512;

                for (int i = 0; i < samples * numWave; i++)
                {
                    wave[i] = ReadIntBig(index + i * 2) * vScale;
                    if (factorRoot2)
                        wave[i] *= root2;
                }
            }
            else
            {
                for (int i = 0; i < samples * numWave; i++)
                    wave[i] = -999;
            }

            return wave;
        }

        /// <summary>
        /// Current channels follow the voltage blocks in the same layout. When the buffer is
        /// exactly eight channel blocks plus the 512-byte header, currents start after four voltage
        /// blocks; any other length places them after three.
        /// </summary>
        public override float[] ReadWaveCurrent(float iScale, int numWave, int ch, bool factorRoot2, int samples)
        {
            ch--;
            float[] wave = new float[samples * numWave];
            if (!filler)
            {
                float root2 = (float)Math.Sqrt(2);
                int index;
                // For example numWave 1 and samples 128 give 1 * 128 * 16 + 512 = 2560; at that
                // length current channel 1 starts at 128 * 2 * 4 + 512 = 1536, otherwise at 128 *
                // 2 * 3 + 512 = 1280.
                if (buffer.Length == numWave * samples * 16 + 512)
                    index = numWave * (samples * 2 * (4 + ch)) + 512;
                else
                    index = numWave * (samples * 2 * (3 + ch)) + 512;

                for (int i = 0; i < samples * numWave; i++)
                {
                    wave[i] = ReadIntBig(index + i * 2) * iScale;
                    if (factorRoot2)
                        wave[i] *= root2;
                }

            }
            else
            {
                for (int i = 0; i < samples * numWave; i++)
                    wave[i] = -999;
            }
            return wave;
        }

        /// <summary>
        /// Reads year, month, day, hour, minute, second and an optional hundredths byte from
        /// offsets 233 to 239. Any component that DateTime rejects throws, and the catch returns a
        /// fixed fallback date; the filler flag is not consulted.
        /// </summary>
        public override DateTime GetDate(bool readMillisecond)
        {
            DateTime datestamp;
            try
            {
                int year = readUInt1(233);
                // Year bytes below 208 add 2048 and all others add 1792; the two offsets differ by
                // 256, the span of one byte.
                int add = 1792;

                if (year < 208)
                    add = 2048;



                if (readMillisecond)
                {
                    // The byte at 239 is multiplied by 10 to give milliseconds, so a raw 45
                    // becomes 450 ms; a raw value above 99 exceeds 999 ms and lands in the catch.
                    datestamp = new DateTime(year + add, readInt1(234), readInt1(235),
                                                        readInt1(236), readInt1(237), readInt1(238), readInt1(239) * 10);
                    
                }
                else
                {
                    datestamp = new DateTime(year + add, readInt1(234), readInt1(235),
                                                        readInt1(236), readInt1(237), readInt1(238));
                    
                }
            }
            catch (Exception)
            {
                return new DateTime(1492, 12, 25);
            }

            return datestamp;
        }
        /// <summary>
        /// The sign of powScale selects the mode: a non-negative scale reports 1 minus the clamped
        /// ratio, while a negative scale is made positive and the clamped ratio is reported
        /// directly. Either way the value is multiplied by the powFlag sign.
        /// </summary>
        public override float[] ReadPowerFactor(float powScale, int numChan)
        {
            bool reversePowFlag = false;
            if (powScale >= 0)
                reversePowFlag = true;
            else
                powScale *= -1;

            float[] powFactor = new float[numChan];
            if (!filler)
            {

                float[] rPower = ReadRPower(powScale, numChan);
                float[] aPower = ReadAPower(powScale, numChan);
                // Per-phase slots use powFlag[i]; the last slot is handled below with powFlag[3].
                for (int i = 0; i < numChan - 1; i++)
                {
                    // For example 3 over 4 gives 0.75, which the non-negative-scale mode turns
                    // into 0.25. A zero denominator gives infinity, clamped to 1, or NaN when both
                    // are zero, which passes the clamp unchanged.
                    float ratio = (float)Math.Abs(rPower[i] / aPower[i]);
                    if (ratio > 1)
                        ratio = 1;
                    if (reversePowFlag)
                    {
                        ratio = 1 - ratio;
                        powFactor[i] = ratio * powFlag[i];
                    }
                    else
                    {
                        powFactor[i] = ratio * powFlag[i];
                    }
                }
                // The last slots of both arrays hold the summed values from ReadRPower and
                // ReadAPower, so this ratio uses totals; with one channel the loop above does not
                // run and only this slot is filled.
                float ratio2 = (float)Math.Abs(rPower.Last() / aPower.Last());
                if (ratio2 > 1)
                    ratio2 = 1;

                if (reversePowFlag)
                {
                    ratio2 = 1 - ratio2;
                    powFactor[numChan - 1] = ratio2 * powFlag[3];
                }
                else
                {
                    powFactor[numChan - 1] = ratio2 * powFlag[3];
                }
            }
            else
            {
                for (int i = 0; i < powFactor.Length; i++)
                    powFactor[i] = -999;
            }

            return powFactor;
        }
        /// <summary>
        /// Computes one frequency bin of a discrete Fourier transform per channel: the first
        /// samplesPerCycle points of each waveform are correlated with sin and cos of harm times
        /// sinThis[n], each sum is divided by half the sample count, and the magnitude is the root
        /// of the squared sums. When sinThis holds evenly spaced phases over one cycle, a pure sine
        /// of peak A at that harmonic yields A. sinThis needs at least samplesPerCycle entries.
        /// </summary>
        public override float[] GetFundamental(int numWave, bool volt, int numChan, double[] sinThis, float scale, float scale4, int harm, int samplesPerCycle)
        {
            int samples = samplesPerCycle;
            double inR, inI, inR2, inI2, inR3, inI3, inR4, inI4;
            int rms = samples / 2;

            float[] fundi = new float[0];
            if (!filler)
            {
                float[] wave1 = new float[samplesPerCycle];
                float[] wave2 = new float[samplesPerCycle];
                float[] wave3 = new float[samplesPerCycle];
                float[] wave4 = new float[samplesPerCycle];

                // Waveforms are read without the square-root-of-2 factor; channel 4 uses scale4
                // and the other channels use scale.
                if (volt)
                {
                    wave1 = ReadWaveVoltage(scale, numWave, 1, false, samplesPerCycle);
                    if (numChan > 1)
                    {
                        wave2 = ReadWaveVoltage(scale, numWave, 2, false, samplesPerCycle);
                        if (numChan > 2)
                        {
                            wave3 = ReadWaveVoltage(scale, numWave, 3, false, samplesPerCycle);
                        }
                    }
                    if (numChan > 3)
                    {
                        wave4 = ReadWaveVoltage(scale4, numWave, 4, false, samplesPerCycle);
                    }
                    fundi = new float[numChan];
                }
                else
                {
                    wave1 = ReadWaveCurrent(scale, numWave, 1, false, samplesPerCycle);
                    if (numChan > 1)
                    {
                        wave2 = ReadWaveCurrent(scale, numWave, 2, false, samplesPerCycle);
                        if (numChan > 2)
                        {
                            wave3 = ReadWaveCurrent(scale, numWave, 3, false, samplesPerCycle);
                        }
                    }
                    if (numChan > 3)
                    {
                        wave4 = ReadWaveCurrent(scale4, numWave, 4, false, samplesPerCycle);
                    }
                    fundi = new float[numChan];
                }
                int numChan2 = (int)fundi.Length;

                inR = 0;
                inR2 = 0;
                inR3 = 0;
                inR4 = 0;
                inI = 0;
                inI2 = 0;
                inI3 = 0;
                inI4 = 0;

                // Accumulation stops at samples, which equals samplesPerCycle, so only the first
                // cycle of each waveform is used even though numWave cycles are read.
                for (int n = 0; n < samples; n++)
                {
                    double sin1 = Math.Sin(harm * sinThis[n]);
                    double cos1 = Math.Cos(harm * sinThis[n]);
                    inR += wave1[n] * sin1;
                    inI += wave1[n] * cos1;
                    if (numChan2 > 1)
                    {
                        inR2 += wave2[n] * sin1;
                        inI2 += wave2[n] * cos1;
                        if (numChan > 2)
                        {
                            inR3 += wave3[n] * sin1;
                            inI3 += wave3[n] * cos1;
                        }
                    }
                    if (numChan > 3)
                    {
                        inR4 += wave4[n] * sin1;
                        inI4 += wave4[n] * cos1;
                    }
                }
                // rms holds samples / 2 in integer division, so with 128 samples each sum is
                // divided by 64.
                inR /= rms;
                inI /= rms;
                double ampli = inR * inR + inI * inI;
                fundi[0] = (float)(Math.Sqrt(ampli));

                if (numChan2 > 1)
                {
                    inR2 /= rms;
                    inI2 /= rms;
                    double ampli2 = inR2 * inR2 + inI2 * inI2;
                    fundi[1] = (float)(Math.Sqrt(ampli2));

                    if (numChan > 2)
                    {
                        inR3 /= rms;
                        inI3 /= rms;
                        double ampli3 = inR3 * inR3 + inI3 * inI3;
                        fundi[2] = (float)(Math.Sqrt(ampli3));
                    }
                }
                if (numChan > 3)
                {
                    inR4 /= rms;
                    inI4 /= rms;
                    double ampli4 = inR4 * inR4 + inI4 * inI4;
                    fundi[3] = (float)(Math.Sqrt(ampli4));
                }
            }
            else
            {
                fundi = new float[numChan];
                for (int i = 0; i < numChan; i++)
                    fundi[i] = -999;
            }

            return fundi;
        }
        /// <summary>
        /// Line-to-line waveform as the sample-by-sample difference ch1 minus ch2, both read with
        /// the same scale and factorRoot2 setting.
        /// </summary>
        public override float[] ReadWaveLLVoltage(float vScale, int numWave, int ch1, int ch2, bool factorRoot2, int samples)
        {
            float[] voltage = new float[samples * numWave];
            if (!filler)
            {
                float[] vwave1 = ReadWaveVoltage(vScale, numWave, ch1, factorRoot2, samples);
                float[] vwave2 = ReadWaveVoltage(vScale, numWave, ch2, factorRoot2, samples);

                for (int i = 0; i < voltage.Length; i++)
                {
                    voltage[i] = vwave1[i] - vwave2[i];
                }
            }
            else
            {
                for (int i = 0; i < voltage.Length; i++)
                    voltage[i] = -999;
            }

            return voltage;
        }
        /// <summary>
        /// The reactive part is computed as sqrt(b² - a²) with the sign from powFlag. Channels
        /// where a is not below b yield 0. When there is more than one slot, the last slot is then
        /// overwritten with the sum of the earlier slots.
        /// </summary>
        public override float[] ReadKVAR(float scale, int numChannels)
        {
            // For example an rPower of 3 and an aPower of 5 give sqrt(25 - 9) = 4, times the
            // powFlag sign of that slot.
            float[] PAPower = new float[numChannels];
            if (!filler)
            {
                float[] rPower = ReadRPower(scale, numChannels);
                float[] aPower = ReadAPower(scale, numChannels);

                float total = 0;
                for (int i = 0; i < numChannels; i++)
                {
                    float a = rPower[i];
                    float b = aPower[i];
                    if (a < b)
                    {
                        PAPower[i] = (float)Math.Sqrt(b * b - a * a) * powFlag[i];
                    }
                    else
                    {
                        PAPower[i] = 0;
                    }
                    // The condition leaves the last slot out of the total unless it is the only
                    // slot, so with numChannels 4 the total covers slots 0 to 2, and with
                    // numChannels 1 slot 0 is reassigned its own value.
                    if (i < numChannels - 1 || numChannels == 1)
                        total += PAPower[i];
                }
                PAPower[numChannels - 1] = total;
            }
            else
            {
                for (int i = 0; i < PAPower.Length; i++)
                    PAPower[i] = -999;
            }
            return PAPower;
        }
        /// <summary>
        /// Mean of each channel's waveform over numWave * samplesPerCycle samples, read with the
        /// square-root-of-2 factor; channel index 3 and above uses scale4. For example samples
        /// summing to 256 over 2 cycles of 128 give 256 / 256 = 1.
        /// </summary>
        public override float[] ReadDCHarmonic(float scale, float scale4, int numWave, int numChan, bool volt, int samplesPerCycle)
        {
            float[] dcHarmonic = new float[numChan];
            if (!filler)
            {

                for (int i = 0; i < numChan; i++)
                {
                    float[] thisWave;
                    if (volt)
                    {
                        if (i < 3)
                            thisWave = ReadWaveVoltage(scale, numWave, i + 1, true, samplesPerCycle);
                        else
                            thisWave = ReadWaveVoltage(scale4, numWave, i + 1, true, samplesPerCycle);
                    }
                    else
                    {
                        if (i < 3)
                            thisWave = ReadWaveCurrent(scale, numWave, i + 1, true, samplesPerCycle);
                        else
                            thisWave = ReadWaveCurrent(scale4, numWave, i + 1, true, samplesPerCycle);
                    }
                    float total = 0;
                    for (int j = 0; j < samplesPerCycle * numWave; j++)
                    {
                        total += thisWave[j];
                    }
                    dcHarmonic[i] = total / (numWave * samplesPerCycle);
                }
            }
            else
            {
                for (int i = 0; i < dcHarmonic.Length; i++)
                    dcHarmonic[i] = -999;
            }
            return dcHarmonic;
        }
        /// <summary>
        /// Stored as hundredths, so a raw 105 becomes 1.05. Fields sit at 221, 225 and 229,
        /// interleaved with the ReadPLT fields two positions later.
        /// </summary>
        public override float[] ReadPST(int numChan)
        {
            float[] pst = new float[numChan];

            if (!filler)
            {
                pst[0] = readUInt(221) / 100f;	// V1
                if (numChan > 1)
                {
                    pst[1] = readUInt(225) / 100f;	// V2
                    if (numChan > 2)
                    {
                        pst[2] = readUInt(229) / 100f;	// V3
                    }
                }
            }
            else
            {
                for (int i = 0; i < pst.Length; i++)
                    pst[i] = -999;
            }

            return pst;
        }
        /// <summary>
        /// Hundredths from 223, 227 and 231; channels past three stay 0.
        /// </summary>
        public override float[] ReadPLT(int numChan)
        {
            float[] plt = new float[numChan];

            if (!filler)
            {
                plt[0] = readUInt(223) / 100f;	// V1
                if (numChan > 1)
                {
                    plt[1] = readUInt(227) / 100f;	// V2
                    if (numChan > 2)
                    {
                        plt[2] = readUInt(231) / 100f;	// V3
                    }
                }
            }
            else
            {
                for (int i = 0; i < plt.Length; i++)
                    plt[i] = -999;
            }

            return plt;
        }
    }
}
