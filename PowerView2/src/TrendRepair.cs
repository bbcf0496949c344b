/*
 * Holds a record index and nine integers, all given one default by the constructor; FixData stamps
 * them into fixed two-byte slots of a record buffer, so callers set the public fields before
 * calling it. The buffer is changed in place and the same array is returned.
 */
using System;

namespace PowerView2
{
    #region Trend Repairing

    public class TrendRepair
    {
        public int record;
        public int v1, v2, v3, v4;
        public int i1, i2, i3, i4;
        public int i_n;

        public TrendRepair(int index)
        {
            this.record = index;
            v1 = 1280;
            v2 = 1280;
            v3 = 1280;
            v4 = 1280;

            i1 = 1280;
            i2 = 1280;
            i3 = 1280;
            i4 = 1280;

            i_n = 1280;
        }

        public byte[] FixData(byte[] input)
        {
            // GetBytes gives the four bytes of the value; Reverse flips their order and only v[0]
            // and v[1] are written.
            byte[] v = BitConverter.GetBytes(v1);
            Array.Reverse(v);
            input[57] = v[0];
            input[58] = v[1];

            v = BitConverter.GetBytes(v2);
            Array.Reverse(v);
            input[97] = v[0];
            input[98] = v[1];

            v = BitConverter.GetBytes(v3);
            Array.Reverse(v);
            input[137] = v[0];
            input[138] = v[1];

            v = BitConverter.GetBytes(v4);
            Array.Reverse(v);
            input[177] = v[0];
            input[178] = v[1];

            v = BitConverter.GetBytes(i1);
            Array.Reverse(v);
            input[77] = v[0];
            input[78] = v[1];

            v = BitConverter.GetBytes(i2);
            Array.Reverse(v);
            input[117] = v[0];
            input[118] = v[1];

            v = BitConverter.GetBytes(i3);
            Array.Reverse(v);
            input[157] = v[0];
            input[158] = v[1];

            v = BitConverter.GetBytes(i4);
            Array.Reverse(v);
            input[197] = v[0];
            input[198] = v[1];

            v = BitConverter.GetBytes(i_n);
            Array.Reverse(v);
            // Index 314 is the highest one written, so input needs at least 315 bytes; a shorter
            // array throws after the earlier slots have already been overwritten.
            input[313] = v[0];
            input[314] = v[1];

            return input;
        }
    }

    #endregion
}
