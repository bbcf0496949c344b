/*
 * Parses one inrush event record from a byte buffer and reads its waveform, RMS, harmonic and DC
 * data for display. The constructor stores the buffer in the inherited buffer field, keeps the
 * logger type and samples per cycle, and runs ReadIt, which decodes the header fields at once.
 * Every other method reads on demand from that same buffer through the Header readers, with
 * offsets that depend on loggerType: type 0 uses two-byte samples laid out by cycle count, while
 * any other type uses fixed 1280-sample blocks packed two samples per three bytes. The harmonic,
 * DC and line-to-line methods build on ReadWaveVoltage and ReadWaveCurrent rather than reading
 * bytes themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2 {
    public class CurrentInrush : Header {
        public DateTime start;
        public DateTime end;
        /// <summary>
        /// Event sequence number, read from offset 1 with readUInt3 for logger type 0 and with
        /// readUInt for other types.
        /// </summary>
        public uint currentNum;
        public float[] rmsv1;
        public float[] rmsv2;
        public float[] rmsv3;
        public float[] rmsv4;
        public float[] rmsi1;
        public float[] rmsi2;
        public float[] rmsi3;
        public float[] rmsi4;
        /// <summary>
        /// Stored count of RMS values, read from offset 12 for logger type 0. Both five-argument
        /// RMS readers lower it to their numRMS argument, and that change persists for later calls.
        /// </summary>
        public ushort actualRMS;
        /// <summary>
        /// True when the first byte of the buffer matches the marker value the logger type expects.
        /// </summary>
        public bool rightSpot;
        public float maxCurrent;
        public String type;
        /// <summary>
        /// One-based current channel decoded from the type flag byte, or 0 when the flag is not a
        /// single known value.
        /// </summary>
        public int channel;
        public long filePosition;
        /// <summary>
        /// Zero selects the two-byte layout, and any other value selects the packed 12-bit layout.
        /// </summary>
        private int loggerType;
        /// <summary>
        /// Sets how many samples make up one cycle in the type 0 waveform and RMS offsets and in
        /// the harmonic windows.
        /// </summary>
        private int samplesPerCycle;

        /// <summary>
        /// The caller keeps ownership of data: the array is stored as it is and read lazily by the
        /// other methods.
        /// </summary>
        public CurrentInrush(byte[] data, int logger, int numSamples) {
            buffer = data;
            loggerType = logger;
            samplesPerCycle = numSamples;
            ReadIt();
        }

        private void ReadIt() {
            if (loggerType == 0) {
                // Only the marker byte is checked here; parsing goes on whether or not it matches.
                if (buffer[0] == 67) {
                    rightSpot = true;
                } else {
                    rightSpot = false;
                }
                Int64 dcYear, dcMonth;
                try {
                    // The year byte at offset 4 picks how the remaining date bytes are read, so
                    // the readers below start at different offsets depending on its value.
                    dcYear = readUInt1(4);
                    if (dcYear == 7) {
                        dcMonth = readUInt1(5);

                        // When offset 4 holds 7 and offset 5 is over 12, the two bytes form a
                        // year: for example 227 at offset 5 gives 227 + 7 × 256 = 2019, and
                        // offsets 6 to 10 become month, day, hour, minute and second.
                        if (dcMonth > 12) {
                            start = new DateTime((Int32)(dcMonth + (dcYear * 256)), (Int32)readUInt1(6), (Int32)readUInt1(7), (Int32)readUInt1(8), (Int32)readUInt1(9), (Int32)readUInt1(10));
                        } else {
                            // The year here is one byte plus a base: 1792 by default, or 2048 when
                            // the byte is below 208. A byte of 227 gives 2019, and 7 gives 1799.
                            Int64 dcYear2 = 1792;
                            if (dcYear < 208) {
                                dcYear2 = 2048;
                            }
                            // The seventh argument is milliseconds, taken from offset 10 times 10,
                            // so it only stays valid while that byte is 99 or less.
                            start = new DateTime((Int32)(dcYear2 + dcYear), (Int32)readUInt1(5), (Int32)readUInt1(6), (Int32)readUInt1(7), (Int32)readUInt1(8), (Int32)readUInt1(9), (Int32)readUInt1(10) * 10);
                        }
                    } else {
                        Int64 dcYear2 = 1792;
                        if (dcYear < 208) {
                            dcYear2 = 2048;
                        }
                        start = new DateTime((Int32)(dcYear2 + dcYear), (Int32)readUInt1(5), (Int32)readUInt1(6), (Int32)readUInt1(7), (Int32)readUInt1(8), (Int32)readUInt1(9), (Int32)readUInt1(10) * 10);
                    }
                } catch (ArgumentOutOfRangeException) {
                    // DateTime throws ArgumentOutOfRangeException for any field out of range, so a
                    // corrupt date turns into this fixed fallback instead of stopping the parse.
                    start = new DateTime(2000, 1, 1);
                }
                actualRMS = readUInt(12);
                Int32 type_int = (Int16)readUInt1(11);
                // The flag byte maps 1, 2, 4 and 8 to channels 1 to 4. Any other value, including
                // a combination of bits, ends in "?" with channel 0.
                if (type_int == 1) {
                    type = "I1 Inrush";
                    channel = 1;
                } else if (type_int == 2) {
                    type = "I2 Inrush";
                    channel = 2;
                } else if (type_int == 4) {
                    type = "I3 Inrush";
                    channel = 3;
                } else if (type_int == 8) {
                    type = "I4 Inrush";
                    channel = 4;
                } else {
                    type = "?";
                    channel = 0;
                }
                currentNum = readUInt3(1);
            } else {
                // For this layout the type is not decoded, and end is set only here. For logger
                // type 0, end keeps its default DateTime.
                rightSpot = buffer[0] == 69;
                type = "?";
                channel = 0;
                currentNum = readUInt(1);
                // Year is read from offset 11 with readInt, and the remaining fields each come
                // from one offset in order. An invalid value throws here because there is no
                // catch.
                start = new DateTime((Int32)readInt(11), (Int32)readInt1(13), (Int32)readInt1(14), (Int32)readInt1(15), (Int32)readInt1(16), (Int32)readInt1(17));
                end = new DateTime((Int32)readInt(18), (Int32)readInt1(20), (Int32)readInt1(21), (Int32)readInt1(22), (Int32)readInt1(23), (Int32)readInt1(24));
            }
        }

        /// <summary>
        /// ch is one-based. Type 0 returns samplesPerCycle × numCycle samples, while other types
        /// always return 1280 and ignore numCycle. rootTwo multiplies every sample by √2.
        /// </summary>
        public float[] ReadWaveVoltage(float vScale, int numCycle, int ch, bool rootTwo) {
            ch--;
            if (loggerType == 0) {
                float[] values = new float[samplesPerCycle * numCycle];
                float scaleRoot2 = (float)Math.Sqrt(2.0);
                if (!rootTwo) {
                    scaleRoot2 = 1;
                }

                // Channels sit in consecutive blocks of numCycle × samplesPerCycle two-byte
                // samples, with an extra 2-byte step per channel. For example, with 128 samples
                // per cycle, 10 cycles and channel 2: 10 × 256 × 1 + 498 + 2 = 3060.
                int index = (numCycle) * (samplesPerCycle * 2 * ch) + 498 + (2 * ch);
                for (int i = 0; i < samplesPerCycle * numCycle; i++) {
                    values[i] = ReadIntBig(index + i * 2) * vScale * scaleRoot2;
                }
                return values;
            } else {
                // This layout doubles the caller's scale before applying it.
                vScale *= 2;
                const int voltageBufferSize = 1280;
                float[] values = new float[voltageBufferSize];
                // Each channel's block starts 3840 bytes after the previous one, and the voltage
                // samples take its first 1920 bytes, which is 1280 samples at 1.5 bytes each.
                int index = 54 + ch * 3840;
                bool evenOrOdd = true;
                float scaleRoot2 = (float)Math.Sqrt(2.0);
                for (int i = 0; i < voltageBufferSize; i++) {
                    float value = Read12BitIntSmall(index, evenOrOdd) * vScale;
                    if (rootTwo) {
                        value = value * scaleRoot2;
                    }
                    values[i] = value;
                    // Two packed samples share three bytes, so the index steps 1 after the first
                    // of a pair and 2 after the second, with evenOrOdd telling Read12BitIntSmall
                    // which half to take.
                    if (evenOrOdd == true) {
                        index++;
                    } else {
                        index += 2;
                    }
                    evenOrOdd = !evenOrOdd;
                }
                return values;
            }
        }

        public float[] ReadWaveCurrent(float iScale, int numCycle, int ch, bool rootTwo) {
            ch--;
            if (loggerType == 0) {
                float[] values = new float[samplesPerCycle * numCycle];
                float scaleRoot2 = (float)Math.Sqrt(2.0);
                if (!rootTwo) {
                    scaleRoot2 = 1;
                }

                // Current follows the four type 0 voltage blocks, which together take numCycle ×
                // samplesPerCycle × 8 bytes. With 128 samples per cycle, 10 cycles and channel 1:
                // 10 × 1024 + 506 = 10746.
                int index = (numCycle) * (samplesPerCycle * 8 + samplesPerCycle * 2 * ch) + 506 + (2 * ch);
                for (int i = 0; i < samplesPerCycle * numCycle; i++) {
                    values[i] = ReadIntBig(index + i * 2) * iScale * scaleRoot2;
                }
                return values;
            } else {
                iScale *= 2;
                const int voltageBufferSize = 1280;
                float[] values = new float[voltageBufferSize];
                // 1974 is 54 + 1920, so each channel's current samples start directly after that
                // channel's voltage samples in the same 3840-byte block.
                int index = 1974 + ch * 3840;
                bool evenOrOdd = true;
                float scaleRoot2 = (float)Math.Sqrt(2.0);
                for (int i = 0; i < voltageBufferSize; i++) {
                    float value = Read12BitIntSmall(index, evenOrOdd) * iScale;

                    if (rootTwo) {
                        value = value * scaleRoot2;
                    }
                    values[i] = value;
                    if (evenOrOdd == true) {
                        index++;
                    } else {
                        index += 2;
                    }
                    evenOrOdd = !evenOrOdd;
                }
                return values;
            }
        }

        /// <summary>
        /// Returns actualRMS values per channel in channel-major order. Channel blocks are numRMS ×
        /// 2 bytes apart, starting after the eight waveform regions of samplesPerCycle × numCycle ×
        /// 2 bytes each, plus 512.
        /// </summary>
        public float[] ReadRMSVoltage(float vScale, int numCycle, int numChan, float v4Scale, int numRMS) {
            if (actualRMS > numRMS) {
                actualRMS = (ushort)numRMS;
            }
            int index = samplesPerCycle * 16 * numCycle + 512;

            float[] values = new float[actualRMS * numChan];

            int i;
            for (i = 0; i < actualRMS; i++) {
                values[i] = ReadUIntBig(index + i * 2) * vScale;
            }
            // As traced: numChan 2 fills slot 0 from block 0. numChan 3 fills slots 0 and 1 from
            // blocks 0 and 1. numChan 4 fills slots 0 to 2 from blocks 0 to 2.
            if (numChan > 2) {
                for (i = 0; i < actualRMS; i++) {
                    values[actualRMS + i] = ReadUIntBig((numRMS * 2) + index + i * 2) * vScale;
                }
                if (numChan > 3) {
                    int offset = actualRMS * 2;
                    for (int j = 0; j < actualRMS; j++) {
                        values[offset + j] = ReadUIntBig((numRMS * 4) + index + j * 2) * vScale;
                    }
                }
            }
            // The last slot always takes the fourth block with v4Scale. With numChan 3 this puts
            // block 3 in slot 2, and block 2 is not read.
            int indexy4 = actualRMS * (numChan - 1);
            for (int j = 0; j < actualRMS; j++) {
                values[indexy4 + j] = ReadUIntBig((numRMS * 6) + index + j * 2) * v4Scale;
            }
            return values;
        }

        /// <summary>
        /// Reads 1280 packed samples per channel for up to three channels, starting at the block
        /// chosen by numChan. The output holds fakeChan blocks of 1280, and any block not filled
        /// stays zero.
        /// </summary>
        public float[] ReadRMSVoltage(float[] vScales, int fakeChan, int numChan) {
            const int voltageBufferSize = 1280;
            float[] values = new float[voltageBufferSize * fakeChan];
            int index = 54 + numChan * 3840;
            bool evenOrOdd = true;
            for (int i = 0; i < voltageBufferSize; i++) {
                values[i] = Read12BitIntSmall(index, evenOrOdd) * vScales[0];
                // Channels two and three are read from the next two 3840-byte blocks using the
                // same packed position, so vScales needs as many entries as channels read.
                if (numChan > 1) {
                    values[voltageBufferSize + i] = Read12BitIntSmall(index + (3840), evenOrOdd) * vScales[1];
                    if (numChan > 2) {
                        values[(voltageBufferSize * 2) + i] = Read12BitIntSmall(index + (3840 * 2), evenOrOdd) * vScales[2];
                    }
                }
                if (evenOrOdd == true) {
                    index++;
                } else {
                    index += 2;
                }
                evenOrOdd = !evenOrOdd;
            }
            return values;
        }

        public float[] ReadRMSCurrent(float[] iScales, int fakeChan, int numChan) {
            const int voltageBufferSize = 1280;
            float[] values = new float[voltageBufferSize * fakeChan];
            // The extra 1920 skips the voltage half of the block to reach the current samples,
            // matching the 1974 offset in ReadWaveCurrent.
            int index = 54 + numChan * 3840 + 1920;
            bool evenOrOdd = true;
            for (int i = 0; i < voltageBufferSize; i++) {
                values[i] = Read12BitIntSmall(index, evenOrOdd) * iScales[0];
                if (numChan > 1) {
                    values[voltageBufferSize + i] = Read12BitIntSmall(index + (3840), evenOrOdd) * iScales[1];
                    if (numChan > 2) {
                        values[(voltageBufferSize * 2) + i] = Read12BitIntSmall(index + (3840 * 2), evenOrOdd) * iScales[2];
                    }
                }
                if (evenOrOdd == true) {
                    index++;
                } else {
                    index += 2;
                }
                evenOrOdd = !evenOrOdd;
            }
            return values;
        }

        /// <summary>
        /// Same layout and slot filling as the five-argument ReadRMSVoltage, including the
        /// persistent clamp of actualRMS.
        /// </summary>
        public float[] ReadRMSCurrent(float iScale, int numCycle, int numChan, float i4Scale, int numRMS) {
            if (actualRMS > numRMS) {
                actualRMS = (ushort)numRMS;
            }
            // numRMS × 8 skips the four voltage RMS blocks of numRMS two-byte values that come
            // before the current blocks.
            int index = numRMS * 8 + samplesPerCycle * 16 * numCycle + 512;

            float[] values = new float[actualRMS * numChan];

            int i;
            for (i = 0; i < actualRMS; i++) {
                values[i] = ReadUIntBig(index + i * 2) * iScale;
            }
            if (numChan > 2) {
                for (i = 0; i < actualRMS; i++) {
                    values[actualRMS + i] = ReadUIntBig((numRMS * 2) + index + i * 2) * iScale;
                }
                if (numChan > 3) {
                    int offset = actualRMS * 2;
                    for (int j = 0; j < actualRMS; j++) {
                        values[offset + j] = ReadUIntBig((numRMS * 4) + index + j * 2) * iScale;
                    }
                }
            }

            int indexy4 = actualRMS * (numChan - 1);
            for (int j = 0; j < actualRMS; j++) {
                values[indexy4 + j] = ReadUIntBig((numRMS * 6) + index + j * 2) * i4Scale;
            }
            return values;
        }

        /// <summary>
        /// Returns harmonic magnitudes for up to four channels, each in a block of totalPoints
        /// entries, stored at index harmonic − 1. Entries outside minHarm to maxHarm stay zero.
        /// </summary>
        public float[] ReadHarmonics(float scale, int numCycle, int numChan, float scale4, double[] sinThis, bool volt, int minHarm, int maxHarm, int numHarmCycles, double startCycle) {
            // totalPoints is half the analysed sample count. Dividing each correlation sum by it
            // gives a component's peak amplitude when the window covers whole cycles of the angles
            // in sinThis.
            int totalPoints = (samplesPerCycle / 2) * numHarmCycles;
            float[] values = new float[totalPoints * numChan];

            float[] buffer1;
            float[] buffer2 = new float[0];
            float[] buffer3 = new float[0];
            float[] buffer4 = new float[0];
            if (volt) {
                // The waveform is read without the √2 factor, so magnitudes are in the scaled
                // sample units.
                float[] fullBuffer1 = ReadWaveVoltage(scale, numCycle, 1, false);
                buffer1 = new float[numHarmCycles * samplesPerCycle];
                // The window starts at round(startCycle × samplesPerCycle), for example 1.5 × 128
                // = 192, and spans numHarmCycles cycles. Array.Copy throws if that window runs
                // past the waveform's end.
                Array.Copy(fullBuffer1, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer1, 0, buffer1.Length);
                if (numChan > 1) {
                    float[] fullBuffer2 = ReadWaveVoltage(scale, numCycle, 2, false);
                    buffer2 = new float[numHarmCycles * samplesPerCycle];
                    Array.Copy(fullBuffer2, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer2, 0, buffer1.Length);
                    if (numChan > 2) {
                        float[] fullBuffer3 = ReadWaveVoltage(scale, numCycle, 3, false);
                        buffer3 = new float[numHarmCycles * samplesPerCycle];
                        Array.Copy(fullBuffer3, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer3, 0, buffer1.Length);
                        if (numChan > 3) {
                            float[] fullBuffer4 = ReadWaveVoltage(scale4, numCycle, 4, false);
                            buffer4 = new float[numHarmCycles * samplesPerCycle];
                            Array.Copy(fullBuffer4, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer4, 0, buffer1.Length);
                        }
                    }
                }
            } else {
                float[] fullBuffer1 = ReadWaveCurrent(scale, numCycle, 1, false);
                buffer1 = new float[numHarmCycles * samplesPerCycle];
                Array.Copy(fullBuffer1, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer1, 0, buffer1.Length);
                if (numChan > 1) {
                    float[] fullBuffer2 = ReadWaveCurrent(scale, numCycle, 2, false);
                    buffer2 = new float[numHarmCycles * samplesPerCycle];
                    Array.Copy(fullBuffer2, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer2, 0, buffer1.Length);
                    if (numChan > 2) {
                        float[] fullBuffer3 = ReadWaveCurrent(scale, numCycle, 3, false);
                        buffer3 = new float[numHarmCycles * samplesPerCycle];
                        Array.Copy(fullBuffer3, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer3, 0, buffer1.Length);
                        if (numChan > 3) {
                            float[] fullBuffer4 = ReadWaveCurrent(scale4, numCycle, 4, false);
                            buffer4 = new float[numHarmCycles * samplesPerCycle];
                            Array.Copy(fullBuffer4, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer4, 0, buffer1.Length);
                        }
                    }
                }
            }

            // calcs + 1 is the harmonic order, and it multiplies the per-sample angle from
            // sinThis. That array must hold at least samplesPerCycle × numHarmCycles entries.
            for (int calcs = minHarm - 1; calcs < maxHarm; calcs++) {
                double wa1sin = 0;
                double wa1cos = 0;
                double wa2sin = 0;
                double wa2cos = 0;
                double wa3sin = 0;
                double wa3cos = 0;
                double wa4sin = 0;
                double wa4cos = 0;
                for (int i = 0; i < (samplesPerCycle * numHarmCycles); i++) {
                    double sinA;
                    double cosA;
                    // Computing sin and cos once per sample lets all channels share them, so each
                    // channel costs only two multiply-adds per sample.
                    sinA = Math.Sin(((double)calcs + 1) * sinThis[i]);
                    cosA = Math.Cos(((double)calcs + 1) * sinThis[i]);
                    wa1sin += buffer1[i] * sinA;
                    wa1cos += buffer1[i] * cosA;
                    if (numChan > 1) {
                        wa2sin += buffer2[i] * sinA;
                        wa2cos += buffer2[i] * cosA;
                        if (numChan > 2) {
                            wa3sin += buffer3[i] * sinA;
                            wa3cos += buffer3[i] * cosA;
                        }
                    }
                    if (numChan > 3) {
                        wa4sin += buffer4[i] * sinA;
                        wa4cos += buffer4[i] * cosA;
                    }
                }
                wa1sin = wa1sin / (totalPoints);
                wa1cos = wa1cos / (totalPoints);
                // The magnitude is √(s² + c²), so it does not depend on the component's phase
                // within the window.
                double wa1 = wa1sin * wa1sin + wa1cos * wa1cos;
                values[calcs] = (float)Math.Sqrt(wa1);
                if (numChan > 1) {
                    wa2sin = wa2sin / (totalPoints);
                    wa2cos = wa2cos / (totalPoints);
                    double wa2 = wa2sin * wa2sin + wa2cos * wa2cos;
                    values[totalPoints + calcs] = (float)Math.Sqrt(wa2);
                    if (numChan > 2) {
                        wa3sin = wa3sin / (totalPoints);
                        wa3cos = wa3cos / (totalPoints);
                        double wa3 = wa3sin * wa3sin + wa3cos * wa3cos;
                        values[(totalPoints * 2) + calcs] = (float)Math.Sqrt(wa3);
                    }
                }
                if (numChan > 3) {
                    wa4sin = wa4sin / (totalPoints);
                    wa4cos = wa4cos / (totalPoints);
                    double wa4 = wa4sin * wa4sin + wa4cos * wa4cos;
                    values[(totalPoints * 3) + calcs] = (float)Math.Sqrt(wa4);
                }
            }
            return values;
        }

        /// <summary>
        /// Uses the same window selection as ReadHarmonics and returns the absolute mean of each
        /// window. The result has one value per channel, from one up to four.
        /// </summary>
        public float[] ReadDCHarmonic(float scale, int numCycle, int numChan, float scale4, bool volt, int numHarmCycles, double startCycle) {
            float[] buffer1, buffer2 = new float[0], buffer3 = new float[0], buffer4 = new float[0];
            if (volt) {
                float[] fullBuffer1 = ReadWaveVoltage(scale, numCycle, 1, false);
                buffer1 = new float[numHarmCycles * samplesPerCycle];
                Array.Copy(fullBuffer1, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer1, 0, buffer1.Length);
                if (numChan > 1) {
                    float[] fullBuffer2 = ReadWaveVoltage(scale, numCycle, 2, false);
                    buffer2 = new float[numHarmCycles * samplesPerCycle];
                    Array.Copy(fullBuffer2, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer2, 0, buffer1.Length);
                    if (numChan > 2) {
                        float[] fullBuffer3 = ReadWaveVoltage(scale, numCycle, 3, false);
                        buffer3 = new float[numHarmCycles * samplesPerCycle];
                        Array.Copy(fullBuffer3, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer3, 0, buffer1.Length);
                        if (numChan > 3) {
                            float[] fullBuffer4 = ReadWaveVoltage(scale4, numCycle, 4, false);
                            buffer4 = new float[numHarmCycles * samplesPerCycle];
                            Array.Copy(fullBuffer4, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer4, 0, buffer1.Length);
                        }
                    }
                }
            } else {
                float[] fullBuffer1 = ReadWaveCurrent(scale, numCycle, 1, false);
                buffer1 = new float[numHarmCycles * samplesPerCycle];
                Array.Copy(fullBuffer1, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer1, 0, buffer1.Length);
                if (numChan > 1) {
                    float[] fullBuffer2 = ReadWaveCurrent(scale, numCycle, 2, false);
                    buffer2 = new float[numHarmCycles * samplesPerCycle];
                    Array.Copy(fullBuffer2, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer2, 0, buffer1.Length);
                    if (numChan > 2) {
                        float[] fullBuffer3 = ReadWaveCurrent(scale, numCycle, 3, false);
                        buffer3 = new float[numHarmCycles * samplesPerCycle];
                        Array.Copy(fullBuffer3, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer3, 0, buffer1.Length);
                        if (numChan > 3) {
                            float[] fullBuffer4 = ReadWaveCurrent(scale4, numCycle, 4, false);
                            buffer4 = new float[numHarmCycles * samplesPerCycle];
                            Array.Copy(fullBuffer4, (int)Math.Round((double)(startCycle * samplesPerCycle)), buffer4, 0, buffer1.Length);
                        }
                    }
                }
            }

            float dc1 = 0;
            float dc2 = 0;
            float dc3 = 0;
            float dc4 = 0;
            // Every channel loop uses buffer1.Length because all windows are allocated with the
            // same length.
            for (int i = 0; i < buffer1.Length; i++) {
                dc1 += buffer1[i];
            }
            if (numChan > 1) {
                for (int i = 0; i < buffer1.Length; i++) {
                    dc2 += buffer2[i];
                }
            }
            if (numChan > 2) {
                for (int i = 0; i < buffer1.Length; i++) {
                    dc3 += buffer3[i];
                }
            }
            if (numChan > 3) {
                for (int i = 0; i < buffer1.Length; i++) {
                    dc4 += buffer4[i];
                }
            }

            List<float> values = new List<float>();

            // The absolute value of the sum divided by the sample count is the magnitude of the
            // window's average level, whatever its sign.
            values.Add((float)Math.Abs(dc1 / buffer1.Length));
            if (numChan > 1) {
                values.Add((float)Math.Abs(dc2 / buffer1.Length));
                if (numChan > 2) {
                    values.Add((float)Math.Abs(dc3 / buffer1.Length));
                    if (numChan > 3) {
                        values.Add((float)Math.Abs(dc4 / buffer1.Length));
                    }
                }
            }
            return values.ToArray();
        }

        /// <summary>
        /// Subtracts channel ch2 from ch1 sample by sample, with both read at the same scale and √2
        /// setting. The length follows the type 0 rule of samplesPerCycle × numWave.
        /// </summary>
        public float[] ReadWaveLLVoltage(float vScale, int numWave, int ch1, int ch2, bool factorRoot2) {
            float[] values = new float[samplesPerCycle * numWave];
            float[] V1 = ReadWaveVoltage(vScale, numWave, ch1, factorRoot2);
            float[] V2 = ReadWaveVoltage(vScale, numWave, ch2, factorRoot2);
            for (int i = 0; i < values.Length; i++) {
                values[i] = V1[i] - V2[i];
            }
            return values;
        }

        /// <summary>
        /// Returns three blocks of numRMS one-cycle RMS values, for the pairs 1−2, 2−3 and 3−1.
        /// Every slot not reached by a window keeps −999.
        /// </summary>
        public float[] ReadRMSLLVoltage(float vScale, int numWave, int numRMS) {
            float[] values = new float[numRMS * 3];
            for (int i = 0; i < values.Length; i++) {
                values[i] = -999;
            }
            for (int channel = 0; channel < 3; channel++) {
                // (channel + 1) % 3 + 1 gives the second channel of each pair: 2, 3, then 1 for
                // channel values 0, 1 and 2.
                float[] V1 = ReadWaveLLVoltage(vScale, numWave, channel + 1, (channel + 1) % 3 + 1, true);
                for (int i = 0; i < V1.Length; i++) {
                    // Squaring in place here lets each window below sum the squares directly.
                    V1[i] *= V1[i];
                }

                // This local start hides the start field inside the loop.
                int start = 0;
                int index = 0;
                // Windows are one cycle long and advance by half a cycle. With 128 samples per
                // cycle and 10 waves, starts run 0, 64 … 1088, which makes 18 values, and numRMS
                // must be at least that count.
                while (start < V1.Length - samplesPerCycle - 1) {
                    float[] temp = new float[samplesPerCycle];
                    Array.Copy(V1, start, temp, 0, samplesPerCycle);
                    // The RMS is the square root of the window's mean square. The waveform already
                    // carries the √2 factor because true is passed above.
                    values[numRMS * channel + index] = (float)Math.Sqrt((double)temp.Sum() / samplesPerCycle);
                    start += samplesPerCycle / 2;
                    index++;
                }
            }
            return values;
        }

        /// <summary>
        /// Takes a separate scale for each channel and always returns 1280 differences, so both
        /// waveforms must have at least 1280 samples. The packed layout always does, and type 0
        /// does only when samplesPerCycle × numWave ≥ 1280.
        /// </summary>
        public float[] ReadWaveLLVoltage(float vScale1, float vScale2, int numWave, int ch1, int ch2, bool factorRoot2) {
            float[] values = new float[1280];
            float[] V1 = ReadWaveVoltage(vScale1, numWave, ch1, factorRoot2);
            float[] V2 = ReadWaveVoltage(vScale2, numWave, ch2, factorRoot2);
            for (int i = 0; i < values.Length; i++) {
                values[i] = V1[i] - V2[i];
            }
            return values;
        }
    }
}
