/*
 * Decodes one binary header block into public configuration and status fields for sag, spike and
 * inrush recording. The constructor copies the supplied bytes into the base class buffer and
 * parses them at once, so the fields are set when construction finishes. Parsing reads fixed byte
 * offsets through the base class readers and scales the voltage thresholds by the nominal
 * voltages. It also splits a flag word into the three event switches, builds an SD card summary,
 * decodes three time stamps, and derives the byte length of each event record from its cycle
 * counts.
 */
using System;

namespace PowerView2
{
    public class Header2 : Header
    {
        #region Public Fields
        public int numSag;
        public int numSpike;
        public int numRush;
        public ushort numCycleSag;
        public ushort numCycleSpike;
        public ushort numCycleRush;
        public ushort numRushRMS;
        public ushort nomVolt;
        public ushort nomVoltCh4;
        public ushort numSagRMS;
        /// <summary>
        /// Absolute voltage limits in the units of nomVolt or nomVoltCh4, derived in ReadIt.
        /// </summary>
        public float v1Under;
        public float v1Over;
        public float v2Under;
        public float v2Over;
        public float v3Under;
        public float v3Over;
        public float v4Under;
        public float v4Over;
        public float transVolt1;
        public float transVolt4;
        public float inrush1;
        public float inrush4;
        /// <summary>
        /// Record sizes in bytes, computed at the end of ReadIt.
        /// </summary>
        public int lengthRush;
        public int lengthSag;
        public int lengthSpike;
        /// <summary>
        /// These fall back to 1 Jan 2000 when decoding fails.
        /// </summary>
        public DateTime gpsTimeSet;
        public DateTime compTimeSet;
        public DateTime manTimeSet;
        public int maxRecord;
        public int maxSpike;
        public int maxSag;
        public int maxRush;
        public bool spikeON;
        public bool sagON;
        public bool rushON;
        public bool calON;
        public int spikeSamplesPerCycle;
        public string sdInfo;
        #endregion Public Fields

        #region Public Constructors
        public Header2(byte[] data)
        {
            // Because the bytes are copied, later changes to the caller's array do not affect the
            // parsed header.
            buffer = new byte[data.Length];
            Array.Copy(data, buffer, data.Length);
            ReadIt();
        }
        #endregion Public Constructors

        #region Private Methods
        private void ReadIt()
        {
            // The offsets step by 3 for these counts and by 2 for the readUInt values that follow.
            numSag = readInt3(0);
            numSpike = readInt3(3);
            numRush = readInt3(6);
            numCycleSag = readUInt(9);
            numCycleSpike = readUInt(11);
            numCycleRush = readUInt(13);
            numRushRMS = readUInt(15);
            nomVolt = readUInt(17);
            nomVoltCh4 = readUInt(19);
            // Over and under limits are tenths of a percent of nominal: raw 100 with nomVolt 230
            // gives v1Over 253 and v1Under 207.
            v1Over = (float)readInt(25) / 1000.0f * nomVolt + nomVolt;
            v1Under = nomVolt - (float)readInt(27) / 1000.0f * nomVolt;
            v2Over = (float)readInt(29) / 1000.0f * nomVolt + nomVolt;
            v2Under = nomVolt - (float)readInt(31) / 1000.0f * nomVolt;
            v3Over = (float)readInt(33) / 1000.0f * nomVolt + nomVolt;
            v3Under = nomVolt - (float)readInt(35) / 1000.0f * nomVolt;
            // Channel 4 limits use nomVoltCh4 instead of nomVolt.
            v4Over = (float)readInt(37) / 1000.0f * nomVoltCh4 + nomVoltCh4;
            v4Under = nomVoltCh4 - (float)readInt(39) / 1000.0f * nomVoltCh4;
            // Transient levels are whole percents of nominal: raw 150 with nomVolt 230 gives 345.
            transVolt1 = (float)readInt(41) / 100.0f * nomVolt;
            transVolt4 = (float)readInt(43) / 100.0f * nomVoltCh4;
            inrush1 = readInt(45);
            inrush4 = readUInt(47);
            numSagRMS = readUInt(51);
            // Only bits 5 to 7 survive the next two steps; 227 becomes 224, which sets rush (bit
            // 7), sag (bit 6) and spike (bit 5).
            int temp = readUInt(53);
            temp -= temp % 32;  //don't consider the test mode and mod bit
            temp %= 256;	//don't consider the test mode and mod bit
            rushON = false;
            sagON = false;
            spikeON = false;
            if (temp >= 128)
            {
                rushON = true;
                temp -= 128;
            }
            if (temp >= 64)
            {
                sagON = true;
                temp -= 64;
            }
            // Once bits 7 and 6 are removed, only bit 5 can remain, so any nonzero value means
            // spike is on.
            if (temp > 0)
                spikeON = true;
            maxRecord = (int)readUInt3(55);
            maxSag = (int)readUInt3(58);
            maxSpike = (int)readUInt3(61);
            maxRush = (int)readUInt3(64);
            // The total file count is twice the size figure: 16 with 5 used gives "16GB. 5 of 32
            // files used."
            short toPhone = readInt(67);
            sdInfo = toPhone.ToString() + "GB. " + readInt(69).ToString() + " of " + (toPhone*2).ToString() + " files used.";
            // Bit 3 of the word at 77 enables calibration: 12 gives (12 % 16) / 8 = 1, so calON is
            // true.
            calON = ((readUInt(77) % 16) / 8) >= 1;
            // If any of the three dates throws, for example on an out-of-range month or day, all
            // three fall back to 1 Jan 2000, including any already set.
            try
            {
                int temp1 = readUInt1(82);
                // A year byte of 208 or more is added to 1792 and a smaller one to 2048, so 224
                // gives 2016 and 10 gives 2058; the last byte is multiplied by 10 to give
                // milliseconds.
                int year1970 = 1792;
                if (temp1 < 208)
                    year1970 = 2048;
                gpsTimeSet = new DateTime(year1970 + temp1, (int)readUInt1(83), (int)readUInt1(84), (int)readUInt1(85), (int)readUInt1(86), (int)readUInt1(87), (int)readUInt1(88) * 10);
                temp1 = readUInt1(90);
                year1970 = 1792;
                if (temp1 < 208)
                    year1970 = 2048;
                compTimeSet = new DateTime(year1970 + temp1, (int)readUInt1(91), (int)readUInt1(92), (int)readUInt1(93), (int)readUInt1(94), (int)readUInt1(95), (int)readUInt1(96) * 10);
                temp1 = readUInt1(98);
                year1970 = 1792;
                if (temp1 < 208)
                    year1970 = 2048;
                manTimeSet = new DateTime(year1970 + temp1, (int)readUInt1(99), (int)readUInt1(100), (int)readUInt1(101), (int)readUInt1(102), (int)readUInt1(103), (int)readUInt1(104) * 10);
            }
            catch (Exception)
            {
                gpsTimeSet = new DateTime(2000, 1, 1);
                manTimeSet = new DateTime(2000, 1, 1);
                compTimeSet = new DateTime(2000, 1, 1);
            }
            spikeSamplesPerCycle = readInt(105);
            if (spikeSamplesPerCycle == 21845)
                spikeSamplesPerCycle = 1024;
            // Spike records take 8192 bytes per cycle plus 512, so 2 cycles give 16896.
            lengthSpike = 8192 * numCycleSpike + 512;
            // Sag and rush records use 4096 bytes per cycle, plus 16 bytes per RMS value rounded
            // up to a multiple of 512, plus 512 more: 3 cycles and 100 RMS values give 12288 +
            // 2048 + 512 = 14848.
            lengthSag = 4096 * numCycleSag + ((int)Math.Ceiling((double)numSagRMS * 16.0d / 512.0d) * 512) + 512;
            lengthRush = 4096 * numCycleRush + ((int)Math.Ceiling((double)numRushRMS * 16.0d / 512.0d) * 512) + 512;
        }
        #endregion Private Methods
    }
}
