/*
 * Decodes one fixed-layout EP350 record held in a byte buffer into measurement arrays, reading
 * each quantity at a fixed offset and dividing the raw integer by 10 or 100. The base Record's
 * readInt, readInt3 and readUInt helpers do the raw reads. ReadAPower multiplies the direct
 * voltage and current reads, ReadRPower weights those products by cosines of the stored angles,
 * and ReadPowerFactor combines both results and signs them with sines of the angles. A
 * configuration number passed as the scale, config or powScale argument (0, 1 or any other value)
 * chooses how phases are paired in all three.
 */
using System;
using PowerView2;

namespace PowerView2
{
    class EP350Record : Record
    {
        public EP350Record(byte[] data)
        {
            base.buffer = data;
        }
        /// <summary>
        /// Reads up to three values at offsets 13, 15 and 17, each raw integer divided by 10, so a
        /// raw 2301 gives 230.1. numChannels sets the array length: it must be at least 1 because
        /// index 0 is always written, and entries past the third stay 0.
        /// </summary>
        public override float[] ReadACVoltage(float vScale, int numChannels, float v4Scale)
        {
            float[] voltages = new float[numChannels];
            voltages[0] = (float)readInt(13) / 10;
            if (numChannels > 1)
            {
                voltages[1] = (float)readInt(15) / 10;
                if (numChannels > 2)
                {
                    voltages[2] = (float)readInt(17) / 10;
                }
                
            }
            return voltages;
        }
        /// <summary>
        /// Reads values with readInt3 at offsets three apart, each divided by 100. A count above 3
        /// selects the second group at offset 34 and reduces the count by 3, so numChannels 6 reads
        /// offsets 34, 37 and 40 and numChannels 4 reads only 34; counts of 1 to 3 read from offset
        /// 25.
        /// </summary>
        public override float[] ReadACCurrent(float iScale, int numChannels, float i4Scale)
        {

            int offset = 25;
            if (numChannels > 3)
            {
                numChannels = numChannels - 3;
                offset = 34;
            }
          
            float[] current = new float[numChannels];
            current[0] = (float)readInt3(offset) / 100;
            if (numChannels > 1)
            {
                current[1] = (float)readInt3(offset+3) / 100;
                if (numChannels > 2)
                {
                    current[2] = (float)readInt3(offset+6) / 100;
                }

            }
            return current;
        }
        /// <summary>
        /// Single-element result: the raw value at offset 11 divided by 100, so 5000 becomes 50.00.
        /// </summary>
        public override float[] ReadFrequency(float fScale)
        {
            float[] f = new float[1];
            f[0] = ((float)readInt(11)) / 100;
            return f;
        }
        public override float[] ReadUnbalV()
        {
            float[] f = new float[1];
            f[0] = ((float)readInt(77)) / 100;
            return f;
        }
        /// <summary>
        /// Two values from offsets 79 and 81, each divided by 100.
        /// </summary>
        public override float[] ReadUnbalI()
        {
            float[] f = new float[2];
            f[0] = ((float)readInt(79)) / 100;
            f[1] = ((float)readInt(81)) / 100;
            return f;
        }
        /// <summary>
        /// Up to three values at offsets 59, 61 and 63, divided by 100, with the same length rule
        /// as ReadACVoltage.
        /// </summary>
        public override float[] ReadTHDV(int numChannels)
        {
            float[] thd = new float[numChannels];
            thd[0] = ((float)readInt(59)) / 100;
            if (numChannels > 1)
            {
                thd[1] = ((float)readInt(61)) / 100;
                if (numChannels > 2)
                {
                    thd[2] = ((float)readInt(63)) / 100;
                }
               
            }
            return thd;
        }
        /// <summary>
        /// Grouped like ReadACCurrent: counts of 1 to 3 read offsets 65, 67 and 69, and a count
        /// above 3 reads numChannels minus 3 values starting at offset 71.
        /// </summary>
        public override float[] ReadTHDI(int numChannels)
        {
            int offset = 65;
            if (numChannels > 3)
            {
                numChannels = numChannels - 3;
                offset = 71;
            }
            float[] thd = new float[numChannels];
            thd[0] = ((float)readInt(offset)) / 100;
            if (numChannels > 1)
            {
                thd[1] = ((float)readInt(offset + 2)) / 100;
                if (numChannels > 2)
                {
                    thd[2] = ((float)readInt(offset + 4)) / 100;
                }
                
            }
            return thd;
        }
        /// <summary>
        /// scale selects a configuration rather than multiplying: 0 multiplies the first voltage by
        /// each of three currents, 1 pairs two voltages with two currents, and any other value
        /// pairs three voltages with three currents. Products are divided by 1000 (230.0 × 10.00
        /// gives 2.3) and the last entry is the sum of the others. irms has numChan entries, or
        /// numChan minus 3 above 3, so modes 0 and other need at least 3 currents and mode 1 at
        /// least 2, or the indexing throws.
        /// </summary>
        public override float[] ReadAPower(float scale, int numChan)
        {
            // All three voltages are read in every mode; each mode uses only the ones it pairs.
            float[] vrms = ReadACVoltage(1,3,1);
            float[] irms = ReadACCurrent(1,numChan,1);
            float[] apower;
            if (scale == 0)
            {
                apower = new float[4];
                apower[0] = vrms[0] * irms[0] / 1000;
                apower[1] = vrms[0] * irms[1] / 1000;
                apower[2] = vrms[0] * irms[2] / 1000;
                apower[3] = apower[0] + apower[1] + apower[2];
            }
            else if (scale == 1)
            {
                apower = new float[3];
                apower[0] = vrms[0] * irms[0] / 1000;
                apower[1] = vrms[1] * irms[1] / 1000;
                apower[2] = apower[0] + apower[1];
            }
            else
            {
                apower = new float[4];
                apower[0] = vrms[0] * irms[0] / 1000;
                apower[1] = vrms[1] * irms[1] / 1000;
                apower[2] = vrms[2] * irms[2] / 1000;
                apower[3] = apower[0] + apower[1] + apower[2];
            }

            return apower;
        }
        /// <summary>
        /// Multiplies each ReadAPower entry by the cosine of a current angle, counting back from
        /// numChan into the six angles: numChan 3 uses angles 0 to 2 and numChan 6 uses 3 to 5,
        /// matching the current group ReadACCurrent picks. Config 0 uses the current angles as
        /// read, since all its products share the first voltage, whose angle ReadAngV fixes at 0;
        /// the other configs subtract the matching voltage angle for the second and third phases.
        /// The last entry is the sum of the phase entries.
        /// </summary>
        public override float[] ReadRPower(float config, int numChan)
        {

            float[] iang = ReadAngI();
            float[] vang = ReadAngV();
            float[] apower = ReadAPower(config,numChan);
            float[] rpower;
            if (config == 1)
            {
                rpower = new float[3];
                rpower[0] = apower[0] * MyMath.Cos(iang[numChan - 2]);
                rpower[1] = apower[1] * MyMath.Cos(iang[numChan - 1] - vang[1]);
                rpower[2] = rpower[0] + rpower[1];
            }
            else if (config == 0)
            {
                rpower = new float[4];
                rpower[0] = apower[0] * MyMath.Cos(iang[numChan - 3]);
                rpower[1] = apower[1] * MyMath.Cos(iang[numChan - 2]);
                rpower[2] = apower[2] * MyMath.Cos(iang[numChan - 1]);
                rpower[3] = rpower[0] + rpower[1] + rpower[2];
            }
            else
            {
                rpower = new float[4];
                rpower[0] = apower[0] * MyMath.Cos(iang[numChan - 3]);
                rpower[1] = apower[1] * MyMath.Cos(iang[numChan - 2] - vang[1]);
                rpower[2] = apower[2] * MyMath.Cos(iang[numChan - 1] - vang[2]);
                rpower[3] = rpower[0] + rpower[1] + rpower[2];
            }

            return rpower;
        }
        /// <summary>
        /// The first voltage angle is the reference, fixed at 0; the other two come from offsets 43
        /// and 45 divided by 100.
        /// </summary>
        public override float[] ReadAngV()
        {
            float[] v = new float[3];
            v[0] = 0;
            v[1] = (float)readInt(43) / 100;
            v[2] = (float)readInt(45) / 100;
            return v;
        }
        /// <summary>
        /// Six current angles from offsets 47 to 57 in steps of 2, divided by 100; callers index
        /// either the first three or the last three depending on the channel count.
        /// </summary>
        public override float[] ReadAngI()
        {
            float[] i = new float[6];
            i[0] = (float)readInt(47) / 100;
            i[1] = (float)readInt(49) / 100;
            i[2] = (float)readInt(51) / 100;
            i[3] = (float)readInt(53) / 100;
            i[4] = (float)readInt(55) / 100;
            i[5] = (float)readInt(57) / 100;
            return i;
        }
         /// <summary>
         /// Three values read with readUInt at offsets 19, 21 and 23, each divided by 10.
         /// </summary>
         public override float[] ReadLLVoltage(float vScale)
{ float[] lVoltage = new float[3];

	
lVoltage[0] = (float)readUInt(19)/10;

lVoltage[1] = (float)readUInt(21)/10;

lVoltage[2] = (float)readUInt(23)/10;

	return lVoltage;
}
         /// <summary>
         /// Each factor is 1 − |rpower/apower| for the same index, so rpower 2.0 over apower 2.3
         /// gives 1 − 0.870 = 0.130, and is then signed from the angles. ReadRPower calls
         /// ReadAPower again, so the same figures are decoded twice per call.
         /// </summary>
         public override float[] ReadPowerFactor(float powScale, int numChan)
         {
             float[] pf;
             float[] apower = ReadAPower(powScale, numChan);
             float[] rpower = ReadRPower(powScale, numChan);
           
             // Mode 1 yields two phase factors and a total at index 2; every other mode yields
             // three phase factors and a total at index 3.
             if (powScale == 1)
             {
                 pf = new float[3];
               
                 for (int i = 0; i < 2; i++)
                 {
                     // Both magnitudes must exceed 0.01 or the factor is set to 0, which also
                     // keeps a zero apower out of the divisor.
                     if (Math.Abs(rpower[i]) > .01 && Math.Abs(apower[i]) > .01)
                     {
                         pf[i] = 1 - Math.Abs(rpower[i] / apower[i]);
                     }
                     else
                     {
                         pf[i] = 0;
                     }
                 }
                 if (Math.Abs(apower[2]) > .01 && Math.Abs(rpower[2]) > .01)
                 {
                     pf[2] = 1 - ((float)Math.Abs(rpower[2] / apower[2]));
                 }
                 else
                 {
                     pf[2] = 0;
                 }
             }
             else
             {
                 pf = new float[4];

                 for (int i = 0; i < 3; i++)
                 {
                     if (Math.Abs(rpower[i]) > .01 && Math.Abs(apower[i]) > .01)
                     {
                         pf[i] = 1 - Math.Abs(rpower[i] / apower[i]);
                     }
                     else
                     {
                         pf[i] = 0;
                     }
                 }
                 if (Math.Abs(apower[3]) > .01 && Math.Abs(rpower[3]) > .01)
                 {
                     pf[3] = 1 - ((float)Math.Abs(rpower[3] / apower[3]));
                 }
                 else
                 {
                     pf[3] = 0;
                 }
             }

             // A phase factor becomes positive when its angle is below zero and negative
             // otherwise, so an angle of -12.5 gives + and 0 gives −. The total takes the opposite
             // sign of the apower-weighted sum of sines, and a zero sum counts as negative and
             // gives +.
             if (powScale == 0)
             {
                 float[] iang = ReadAngI();
                 // offset 3 selects current angles 3 to 5 when more than four channels are given,
                 // as with numChan 6; otherwise angles 0 to 2 are used.
                 int offset = 0;
                 if (numChan > 4){
                     offset = 3;
                 }
                 int sgn;
                 // pf.Length - 1 is 3 here, so the loop signs only the three phase factors and the
                 // total is signed after it.
                 for (int i = 0; i < pf.Length-1; i++)
                 {
                     sgn = -1;
                     if (iang[offset + i] < 0)
                     {
                         sgn = 1;
                     }
                     pf[i] = pf[i] * sgn;
                     
                 }
                 double a = apower[0] * MyMath.Sin(iang[offset]) + apower[1] * MyMath.Sin(iang[offset + 1]) + apower[2] * MyMath.Sin(iang[offset + 2]);
                 if (a > 0)
                 {
                     a = -1;
                 }
                 else
                 {
                     a = 1;
                 }
                 
                 pf[3] = pf[3] * (float)a;
              
             }
             else if (powScale != 1)
             {
                 // The first phase is signed from its current angle alone; the second and third
                 // use current angle minus matching voltage angle, the same differences ReadRPower
                 // feeds to the cosine.
                 float[] vang = ReadAngV();
                 float[] iang = ReadAngI();
                 int offset = 0;
                 if (numChan > 4)
                 {
                     offset = 3;
                 }
                 // sgn is reassigned in both branches below, so this initial -1 matters only for
                 // the first phase.
                 int sgn = -1;
                 if (iang[offset] < 0)
                 {
                     sgn = 1;
                 }
                 pf[0] = pf[0] * sgn;
                 if ((iang[offset + 1] - vang[1]) < 0)
                 {
                     sgn = 1;
                 }
                 else
                 {
                     sgn = -1;
                 }
                 pf[1] = pf[1] * sgn;
                 if ((iang[offset + 2] - vang[2]) < 0)
                 {
                     sgn = 1;
                 }
                 else
                 {
                     sgn = -1;
                 }
                 pf[2] = pf[2] * sgn;
                 double a = apower[0] * MyMath.Sin(iang[offset]) + apower[1] * MyMath.Sin(iang[offset + 1] - vang[1]) + apower[2] * MyMath.Sin(iang[offset + 2] - vang[2]);
                 if (a > 0)
                 {
                     a = -1;
                 }
                 else
                 {
                     a = 1;
                 }
                 pf[3] = pf[3] * (float)a;

             }
             else
             {
                 // Mode 1 signs two phases the same way and gives the total at index 2 the sign
                 // from a two-term sum of sines.
                 float[] iang = ReadAngI();
                 float[] vang = ReadAngV();
                 int offset = 0;
                 if (numChan > 4)
                 {
                     offset = 3;
                 }
                 int sgn = -1;
                 if (iang[offset] < 0)
                 {
                     sgn = 1;

                 }
                 pf[0] = pf[0] * sgn;
                 if ((iang[offset + 1] - vang[1]) < 0)
                 {
                     sgn = 1;
                 }
                 else
                 {
                     sgn = -1;
                 }
                 pf[1] = pf[1] * sgn;
                 double a = apower[0] * MyMath.Sin(iang[offset]) + apower[1] * MyMath.Sin(iang[offset + 1] - vang[1]);
                 if (a > 0)
                 {
                     a = -1;
                 }
                 else
                 {
                     a = 1;
                 }
                 pf[2] = pf[2] * (float)a;

             }
        return pf;
    }
    }
    
}
