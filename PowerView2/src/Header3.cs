using System;


namespace PowerView2
{
    /// <summary>
    /// Manages the data stored in Header3 for PQILOG
    /// </summary>
    public class Header3: Header
    {
        /// <summary>
        /// X gains
        /// </summary>
        public UInt16 clamp1;
        /// <summary>
        /// y gains
        /// </summary>
        public UInt16 clamp2;
        /// <summary>
        /// z gains.
        /// </summary>
        public UInt16 clamp3;
        /// <summary>
        /// i gains
        /// </summary>
        public UInt16 clamp4;
        /// <summary>
        /// x s/v
        /// </summary>
        public UInt16 flex1;
        /// <summary>
        /// y s/v
        /// </summary>
        public UInt16 flex2;
        /// <summary>
        /// z s/v
        /// </summary>
        public UInt16 flex3;
        public UInt16 clamp14;
        public UInt16 clamp24;
        public UInt16 clamp34;
        public UInt16 clamp44;
        public UInt16 flex14;
        public UInt16 flex24; 
        public UInt16 flex34;
        /// <summary>
        /// Three values read from offsets 32, 34 and 36.
        /// </summary>
        public Int32[] systemFreqs;

        #region functions

        /// <summary>
        /// A general purpose constructor to set the buffer and read the header data.
        /// </summary>
        /// <param name="data">The data to set and read.</param>
        public Header3(byte[] data)
        {
            this.buffer = new byte[data.Length];
            Array.Copy(data, buffer, data.Length);
            // Fields are filled at construction, so the values come from the copy of data passed
            // in.
            this.ReadIt();
        }
        public void ReadIt()
        {
            this.clamp1 = this.readUInt(0);
            this.clamp2 = this.readUInt(2);
            this.clamp3 = this.readUInt(4);
            this.clamp4 = this.readUInt(6);
            this.flex1 = this.readUInt(8);
            this.flex2 = this.readUInt(10);
            this.flex3 = this.readUInt(12);
            // Offsets 14 and 15 are skipped between the two groups of seven values.
            this.clamp14 = this.readUInt(16);
            this.clamp24 = this.readUInt(18);
            this.clamp34 = this.readUInt(20);
            this.clamp44 = this.readUInt(22);
            this.flex14 = this.readUInt(24);
            this.flex24 = this.readUInt(26);
            this.flex34 = this.readUInt(28);
            systemFreqs = new int[3];
            systemFreqs[0] = this.readInt(32);
            systemFreqs[1] = this.readInt(34);
            systemFreqs[2] = this.readInt(36);

        }
        /// <summary>
        /// Reads the voltage gain for 4 channels, at the the specific frequency
        /// </summary>
        /// <param name="freq">system frequency (index)</param>
        /// <returns>array of voltage gains</returns>
        public int[] ReadVoltageGain(int freq)
        {
            // Each frequency index owns 20 bytes from 76: four 2-byte voltage gains, then four
            // 2-byte DC offsets at +8, then four 1-byte phase shifts at +16.
            int loc = 76 + freq * 20;
            int[] val = new int[4];
            val[0] = this.readInt(loc);
            val[1] = this.readInt(loc + 2);
            val[2] = this.readInt(loc + 4);
            val[3] = this.readInt(loc + 6);
            return val;
        }

        /// <summary>
        /// Reads the system frequencies
        /// </summary>
        /// <returns>array of 3 frequency ints.</returns>
        public int[] ReadFreqs()
        {
            // Reads again the same offsets ReadIt stores in systemFreqs.
            int[] freqs = new int[3];
            freqs[0] = this.readInt(32);
            freqs[1] = this.readInt(34);
            freqs[2] = this.readInt(36);
            return freqs;
        }

        /// <summary>
        /// Read the system calibration for the frequencies.
        /// </summary>
        /// <returns>array of calibration</returns>
        public int[] ReadFreqCal()
        {
            int[] freqCals = new int[3];
            freqCals[0] = this.readInt(70);
            freqCals[1] = this.readInt(72);
            freqCals[2] = this.readInt(74);
            return freqCals;
        }

        /// <summary>
        /// Read the dc offset at the specific system frequency
        /// </summary>
        /// <param name="freq">system frequency (index)</param>
        /// <returns>dc offsets</returns>
        public int[] ReadDCOffset(int freq)
        {
            // DC offsets sit 8 bytes after the gains of the same frequency; freq 1 reads from 104.
            int loc = 84 + freq * 20;
            int[] vals = new int[4];
            vals[0] = this.readInt(loc);
            vals[1] = this.readInt(loc + 2);
            vals[2] = this.readInt(loc + 4);
            vals[3] = this.readInt(loc + 6);
            return vals;
        }

        /// <summary>
        /// Read teh phase shifts for voltage at the specific system frequency
        /// </summary>
        /// <param name="freq">system frequency (index)</param>
        /// <returns>array of 4 phase shifts</returns>
        public int[] ReadVoltagePhaseShift(int freq)
        {
            // Phase shifts are single bytes at +16 of the 20-byte block; freq 2 reads bytes
            // 132..135.
            int loc = 92 + freq * 20;
            int[] val = new int[4];
            val[0] = readInt1(loc);
            val[1] = readInt1(loc + 1);
            val[2] = readInt1(loc + 2);
            val[3] = readInt1(loc + 3);
            return val;
        }
        #endregion
    }
}
