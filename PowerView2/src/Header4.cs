using System;

namespace PowerView2
{
    public class Header4: Header
    {
        public Header4(byte[] data)
        {
            buffer = new byte[data.Length];
            Array.Copy(data, buffer, data.Length);
        }

        #region Server350 functions

        /// <summary>
        /// an Get CLAMP FINE SHIFT
        /// </summary>
        /// <param name="freq">The system frequency</param>
        /// <returns>array of phase shifts for 4 clamp channels</returns>
        public int[] ReadClampFineShift(int freq)
        {
            // Each frequency index owns a 168-byte block; clamp fine shifts start 128 bytes into
            // it, so freq 1 reads from 296.
            int loc = 128 + freq * 168;
            // Sixteen values: 4 ADCs times 4 single-byte shifts, stored ADC by ADC.
            int[] fineShift = new int[16];
            for (int adc = 0; adc < 4; adc++)
            {
                for (int i = 0; i < 4; i++)
                {
                    fineShift[adc * 4 + i] = readUInt1(loc + i);
                }
                // Each ADC takes 4 one-byte entries, so the next ADC starts 4 bytes on; the four
                // ADCs fill 128..143 of the block.
                loc += 4;
            }
            return fineShift;
        }

        /// <summary>
        /// an Returns the adc fine shift for flex channels.
        /// </summary>
        /// <param name="freq">The integer system frequency</param>
        /// <returns>array of shifts for adcs 1-3</returns>
        public int[] ReadFlexFineShift(int freq)
        {
            // Flex fine shifts follow the clamp ones at offset 144 of the 168-byte block; freq 2
            // reads from 480.
            int loc = 144 + freq * 168;
            // Twelve values: 3 flex ADCs times 4 single-byte shifts, ending at offset 155 of the
            // block.
            int[] fine = new int[12];
            for (int adc = 0; adc < 3; adc++)
            {
                for (int i = 0; i < 4; i++)
                {
                    fine[adc * 4 + i] = readUInt1(loc + i);
                }
                loc += 4;
            }
            return fine;
        }

        /// <summary>
        ///an Returns the flex coarse positions
        /// </summary>
        /// <param name="freq">the system frequency</param>
        /// <returns>array of positions</returns>
        public int[] ReadFlexCoarseShift(int freq)
        {
            // Three one-byte flex coarse positions sit at offset 164, just after the four clamp
            // ones at 160.
            int loc = 164 + freq * 168;
            int[] res = new int[3];
            for (int i = 0; i < 3; i++)
            {
                res[i] = this.readUInt1(loc + i);
            }
            return res;
        }

        /// <summary>
        ///an Returns the clamp coarse positions.
        /// </summary>
        /// <param name="freq">the system frequency</param>
        /// <returns>array of positions</returns>
        public int[] ReadClampCoarseShift(int freq)
        {
            // Four one-byte clamp coarse positions at offset 160; freq 1 reads bytes 328..331.
            int loc = 160 + freq * 168;
            int[] res = new int[4];
            for (int i = 0; i < 4; i++)
            {
                res[i] = this.readUInt1(loc + i);
            }
            return res;
        }

        /// <summary>
        ///an Get CLAMP GAIN
        /// </summary>
        /// <param name="freq">the system frequency</param>
        /// <returns>returns array</returns>
        public int[] ReadClampGain(int freq)
        {
            int[] adcGains = new int[16];
            // Clamp gains open each 168-byte block: 4 ADCs times 4 two-byte values fill offsets
            // 0..31.
            int loc = 168 * (freq);
            for (int adc = 0; adc < 4; adc++)
            {
                for (int i = 0; i < 4; i++)
                {
                    // Entries are two bytes apart, so loc + i * 2 walks one ADC's four values.
                    adcGains[adc * 4 + i] = this.readInt(loc + i * 2);
                }
                // One ADC holds 4 two-byte values, so the next starts 8 bytes on.
                loc += 8;
            }
            return adcGains;
        }

        /// <summary>
        ///an Get CLAMP DC OFFSET
        /// </summary>
        /// <param name="freq">The system frequency</param>
        /// <returns>Returns array</returns>
        public int[] ReadClampDCOffset(int freq)
        {
            int[] adcDCOffsets = new int[16];
            // Clamp DC offsets take offsets 64..95 of the block, laid out like the clamp gains.
            int loc = 168 * (freq) + 64;
            for (int adc = 0; adc < 4; adc++)
            {
                for (int i = 0; i < 4; i++)
                {
                    adcDCOffsets[adc * 4 + i] = this.readInt(loc + i * 2);
                }
                loc += 8;
            }
            return adcDCOffsets;
        }

        /// <summary>
        /// Returns the flex gain
        /// </summary>
        /// <param name="freq">the system frequency</param>
        /// <returns>array of gains</returns>
        public int[] ReadFlexGain(int freq)
        {
            int[] adcGains = new int[12];
            // Flex gains follow the clamp gains at offset 32 and take 24 bytes (3 ADCs times 8).
            int loc = 32 + 168 * (freq);
            for (int adc = 0; adc < 3; adc++)
            {
                for (int i = 0; i < 4; i++)
                {
                    adcGains[adc * 4 + i] = this.readInt(loc + i * 2);
                }
                loc += 8;
            }
            return adcGains;
        }

        /// <summary>
        ///an Get FLEX DC OFFSET
        /// </summary>
        /// <param name="freq">the system frequency</param>
        /// <returns>array of dc offsets</returns>
        public int[] ReadFlexDCOffset(int freq)
        {
            int[] adcDCOffsets = new int[12];
            // Flex DC offsets take offsets 96..119 of the block, after the clamp offsets.
            int loc = 168 * (freq) + 96;
            for (int adc = 0; adc < 3; adc++)
            {
                for (int i = 0; i < 4; i++)
                {
                    adcDCOffsets[adc * 4 + i] = this.readInt(loc + i * 2);
                }
                loc += 8;
            }
            return adcDCOffsets;
        }
        #endregion
    }
}
