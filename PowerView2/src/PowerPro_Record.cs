/*
 * Decodes one fixed-layout binary record of power-meter readings into scaled values: currents,
 * voltages, harmonic distortion, real and apparent power, unbalance, frequency, sampled waveforms,
 * power factor, kVAR and one harmonic's amplitude. The constructor keeps the raw bytes in the
 * inherited buffer and turns an error byte into per-index signs in powFlag, which ReadPowerFactor
 * and ReadKVAR multiply into their results. Most readers shift their byte offsets down by 20 for
 * one channel or 14 for two, so fewer channels pack the same fields nearer the start.
 * ReadPowerFactor and ReadKVAR build on ReadRPower and ReadAPower, and GetFundamental builds on
 * the two waveform readers.
 */
using System;
using System.Linq;

namespace PowerView2 {
   class PowerPro_Record : Record {
      /// <summary>
      /// Sign per index, 1 or -1, set from bits 0 to 4 of the error byte.
      /// </summary>
      int[] powFlag = new int[5];

      public PowerPro_Record(byte[] data) {
         buffer = data;
         powFlag = new int[5];
         powFlag[0] = 1;
         powFlag[1] = 1;
         powFlag[2] = 1;
         powFlag[3] = 1;
         powFlag[4] = 1;

         //handle phase errors
         int error = readUInt1(6);
         // Values above 31 are reduced to their low five bits before the bit tests, so only bits
         // 0..4 are decoded below. Example: 40 gives 8, which sets powFlag[3] only.
         if (error > 31) {
            error = error & 31;
         }
         // Each test removes the highest remaining bit. Error 5 skips 16 and 8, takes 4
         // (powFlag[2] = -1), skips 2 with 1 left, and then sets powFlag[0] = -1.
         if (error > 15) {
            error = error - 16;
            powFlag[4] = -1;
         }
         if (error > 7) {
            error = error - 8;
            powFlag[3] = -1;
         }
         if (error > 3) {
            error = error - 4;
            powFlag[2] = -1;
         }
         if (error > 1) {
            error = error - 2;
            powFlag[1] = -1;
         }
         if (error > 0) {
            powFlag[0] = -1;
         }
      }

      public override float[] ReadACCurrent(float[] iScales, int numChannels, bool show4) {
         float[] iPri = new float[numChannels * 3];
         // A fourth channel selected by show4 only lowers the count used to pick offsets. With
         // three channels plus show4 the array still has 12 slots, and the last three stay 0.
         int show4int = Convert.ToInt16(show4);
         int numChan = numChannels - show4int;
         int offs;

         // Channel blocks sit 18 bytes apart (50, 68, 86), and the layout moves down by 20 or 14
         // when fewer channels are present, so a single channel reads phase A current at byte 30.
         if (numChan == 1) {
            offs = 20;
         }
         else if (numChan == 2) {
            offs = 14;
         }
         else {
            offs = 0;
         }

         // Phases B and C are read from +3 and +2 with their own flags, and all three phases use
         // that channel's scale.
         iPri[0] = Read12BitUIntSmall(50 - offs, false) * iScales[0];
         iPri[1] = Read12BitUIntSmall(53 - offs, false) * iScales[0];
         iPri[2] = Read12BitUIntSmall(52 - offs, true) * iScales[0];

         if (numChan > 1) {
            iPri[3] = Read12BitUIntSmall(68 - offs, false) * iScales[1];
            iPri[4] = Read12BitUIntSmall(71 - offs, false) * iScales[1];
            iPri[5] = Read12BitUIntSmall(70 - offs, true) * iScales[1];

            if (numChan > 2) {
               iPri[6] = Read12BitUIntSmall(86 - offs, false) * iScales[2];
               iPri[7] = Read12BitUIntSmall(89 - offs, false) * iScales[2];
               iPri[8] = Read12BitUIntSmall(88 - offs, true) * iScales[2];
            }
         }
         return iPri;

      }  // end ReadACCurrent

      public override float[] ReadACVoltage(float[] vScales, int numChannels, bool show4) {
         float[] vPri = new float[numChannels * 3];
         int show4int = Convert.ToInt16(show4);
         int numChan = numChannels - show4int;
         int offs;

         if (numChan == 1) {
            offs = 20;
         }
         else if (numChan == 2) {
            offs = 14;
         }
         else {
            offs = 0;
         }

         // Voltage fields start 4 bytes before the current fields of each block (46, 64, 82), and
         // each phase takes the opposite flag.
         vPri[0] = Read12BitUIntSmall(46 - offs, true) * vScales[0];
         vPri[1] = Read12BitUIntSmall(49 - offs, true) * vScales[0];
         vPri[2] = Read12BitUIntSmall(47 - offs, false) * vScales[0];

         if (numChan > 1) {
            vPri[3] = Read12BitUIntSmall(64 - offs, true) * vScales[1];
            vPri[4] = Read12BitUIntSmall(67 - offs, true) * vScales[1];
            vPri[5] = Read12BitUIntSmall(65 - offs, false) * vScales[1];

            if (numChan > 2) {
               vPri[6] = Read12BitUIntSmall(82 - offs, true) * vScales[2];
               vPri[7] = Read12BitUIntSmall(85 - offs, true) * vScales[2];
               vPri[8] = Read12BitUIntSmall(83 - offs, false) * vScales[2];
            }
         }
         return vPri;
      }

      //pass the number of channels in your file.   Not all will be filled.
      public override float[] ReadTHDV(int numChannels) { 
         // Unlike the current and voltage readers, the offset is chosen from numChannels directly,
         // with no fourth-channel adjustment.
         int offset;
         if (numChannels == 1) {
            offset = 20;
         }
         else if (numChannels == 2) {
            offset = 14;
         }
         else {
            offset = 0;
         }

         float[] valu = new float[numChannels * 3]; //fill in with 0's
          //work our way down
         valu[0] = Read12BitUIntSmall(37 - offset, true) / 10f;
         valu[1] = Read12BitUIntSmall(40 - offset, true) / 10f;
         valu[2] = Read12BitUIntSmall(38 - offset, false) / 10f;

         //this block will skip if there is only one channel.   Usually (w pp gui) only the THD for Va is valid.
         // however, I will handle them all
         if (numChannels > 1) {
            valu[3] = Read12BitUIntSmall(55 - offset, true) / 10f;
            valu[4] = Read12BitUIntSmall(58 - offset, true) / 10f;
            valu[5] = Read12BitUIntSmall(56 - offset, false) / 10f;
            if (numChannels > 2) {
               // No offset is subtracted for the third channel; this branch runs only when offset
               // is 0.
               valu[6] = Read12BitUIntSmall(73, true) / 10f;
               valu[7] = Read12BitUIntSmall(76, true) / 10f;
               valu[8] = Read12BitUIntSmall(74, false) / 10f;
            }
         }

         return valu;
      }

      public override float[] ReadTHDI(int numChannels) {
         int offset;
         if (numChannels == 1) {
            offset = 20;
         }
         else if (numChannels == 2) {
            offset = 14;
         }
         else {
            offset = 0;
         }

         float[] valu = new float[numChannels * 3]; //fill in with 0's
         //work our way down
         valu[0] = Read12BitUIntSmall(41 - offset, false) / 10f;
         valu[1] = Read12BitUIntSmall(44 - offset, false) / 10f;
         valu[2] = Read12BitUIntSmall(43 - offset, true) / 10f;

         //this block will skip if there is only one channel.   Usually (w pp gui) only the THD for Va is valid.
         // however, I will handle them all
         if (numChannels > 1) {
            valu[3] = Read12BitUIntSmall(59 - offset, false) / 10f;
            valu[4] = Read12BitUIntSmall(62 - offset, false) / 10f;
            valu[5] = Read12BitUIntSmall(61 - offset, true) / 10f;
            if (numChannels > 2) {
               valu[6] = Read12BitUIntSmall(77, false) / 10f;
               valu[7] = Read12BitUIntSmall(80, false) / 10f;
               valu[8] = Read12BitUIntSmall(79, true) / 10f;
            }
         }

         return valu;
      }

      public override float[] ReadTHDIAvg(int numChannels) {
         int offset;
         if (numChannels == 1) {
            offset = 20;
         }
         else if (numChannels == 2) {
            offset = 14;
         }
         else {
            offset = 0;
         }
         float[] valu = new float[numChannels];

         // Reads the same field and flag that ReadTHDI stores at indexes 1, 4 and 7, one value per
         // channel.
         valu[0] = Read12BitUIntSmall(44 - offset, false) / 10f;
         if (numChannels > 1) {
            valu[1] = Read12BitUIntSmall(62 - offset, false) / 10f;
            if (numChannels > 2) {
               valu[2] = Read12BitUIntSmall(80, false) / 10f;
            }
         }

         return valu;
      }//end

      public override float[] ReadRPower(float[] scales, int numChannels) {
         float[] powR;
         // With several channels, the last slot holds the sum of the others, read every 10 bytes
         // from byte 7 and divided by 1000. With numChannels 4, slots 0 to 2 come from bytes 7, 17
         // and 27, and slot 3 gets their total. A single channel instead sums three phases into
         // one slot, so scales then needs three entries.
         if (numChannels > 1) {
            powR = new float[numChannels];
            for (int i = 0; i < numChannels - 1; i++) {
               powR[i] = (readInt3(7 + 10 * i) * scales[i]) / 1000;
               powR[numChannels - 1] += powR[i];
            }
         }
         else {
            powR = new float[1];
            for (int i = 0; i < 3; i++) {
               powR[0] += (readInt3(7 + 10 * i) * scales[i]) / 1000;
            }
         }

         return powR;
      }

      public override float[] ReadAPower(float[] scales, int numChannels) {
         float[] powA = new float[numChannels];

         // Same layout as ReadRPower, starting at byte 10, so each apparent power sits 3 bytes
         // after the matching real power.
         if (numChannels > 1) {
            for (int i = 0; i < numChannels - 1; i++) {
               powA[i] = (readInt3(10 + 10 * i) * scales[i]) / 1000;
               powA[numChannels - 1] += powA[i];
            }
         }
         else {
            for (int i = 0; i < 3; i++) {
               powA[0] += (readInt3(10 + 10 * i) * scales[i]) / 1000;
            }
         }
         return powA;
      }

      public override float[] ReadUnbalV() {
         float[] unbal = new float[3];
         // Stored in tenths; indexes 0 and 1 both come from byte 23.
         unbal[0] = readInt(23) / 10.00F;
         unbal[1] = readInt(23) / 10.00F;
         unbal[2] = readInt(25) / 10.00F;
         return unbal;
      }

      public override float[] ReadUnbalI() {
         float[] unbal = new float[3];
         unbal[0] = readInt(33) / 10.00F;
         unbal[1] = readInt(33) / 10.00F;
         unbal[2] = readInt(35) / 10.00F;
         return unbal;
      }

      public override float ReadR4Power(float scale) {
         float powR4 = (readInt3(14) * scale) / 1000;

         return powR4;
      }

      public override float[] ReadFrequency(float fScale) {
         float[] hzs = new float[3];
         // Each field is a period count in 0.5 microsecond ticks: 33333 gives 1 / 0.0166665, about
         // 60.0 Hz, and a count of 0 gives infinity. Byte 0 fills the last slot and byte 2 the
         // first.
         hzs[2] = 1 / (readUInt(0) * .0000005F);
         hzs[1] = 1 / (readUInt(4) * .0000005F);
         hzs[0] = 1 / (readUInt(2) * .0000005F);

         return hzs;
      }//end

      //ch: what channel - 1,2,3
      //factorRoot2 - True if want normal counts - otherwise actual rms units.
      public override float[] ReadWaveVoltage(float vScale, int ch, bool factorRoot2, int numSamples, int waveOffset) {
         int locat;
         // Each channel spans 3 bytes per sample across its voltage and current blocks. With 128
         // samples, channel 2 voltage starts 384 bytes past waveOffset.
         locat = (numSamples * (ch - 1) * 3) + waveOffset;   //three bytes per two samples, 1.5 bytes per sample
         float[] resulty = new float[numSamples];

         float root2 = (float)Math.Sqrt(2);
         bool b = true;
         // Each count is multiplied by twice the given scale and, if requested, by the square root
         // of 2.
         vScale *= 2.0F;

         for (int i = 0; i < numSamples; i++) {
            float val = Read12BitIntSmall(locat, b) * vScale;
            if (factorRoot2) {
               val *= root2;
            }
            resulty[i] = val;
            // The flag alternates each sample while the position moves 1 and then 2 bytes, so
            // every pair of samples advances 3 bytes.
            if (b) {   //move the location pointer as necessary
               locat++;
            }
            else {
               locat += 2;
            }
            b = !b;    //move to know if next time is odd or even
         }
         return resulty;
      }

      //Current units must be converted by the user to RMS amps.  
      //returns floats[] of size numSamples.
      public override float[] ReadWaveCurrent(float iScale, int ch, bool factorRoot2, int numSamples, int waveOffset) {
         // Current follows the channel's voltage block: with 128 samples, channel 1 current starts
         // 192 bytes past waveOffset and channel 2 current at 576. For odd numSamples the int cast
         // drops the half byte.
         int locat = (numSamples * (ch - 1) * 3) + (int)(numSamples * 1.5) + waveOffset;    // 3 bytes for 2 samples - it will be 1.5 per sample
         float[] resulty = new float[numSamples];

         bool b = true;
         float root2 = (float)Math.Sqrt(2);
         iScale *= 2.0F;

         for (int i = 0; i < numSamples; i++) {
            float val = Read12BitIntSmall(locat, b) * iScale;
            if (factorRoot2) {
               val *= root2;
            }
            resulty[i] = val;

            if (b) {   //switch spot
               locat++;
            }
            else {
               locat += 2;
            }
            b = !b;
         }
         return resulty;
      }

      //powScales could need to be negative to handle a 'rollover'.
      public override float[] ReadPowerFactor(float[] powScales, int numChan) {
         // The sign of the first scale sets the mode for every channel. The array is cloned so
         // that negating it leaves the caller's scales unchanged.
         bool posPower = powScales[0] >= 0;
         powScales = (float[])powScales.Clone();
         if (!posPower) {//invert all
            for (int i = 0; i < powScales.Length; i++) {
               powScales[i] *= -1;
            }
         }

         float[] uPF = new float[numChan + 1];

         float[] r = ReadRPower(powScales, numChan);
         float[] a = ReadAPower(powScales, numChan);
         for (int i = 0; i < numChan; i++) {
            // The ratio is clamped to 1. With positive scales the stored value is 1 minus the
            // ratio, so real 8 over apparent 10 gives 0.2, while negative scales keep 0.8; either
            // way it is multiplied by that index's sign.
            float pF = (float)Math.Abs(r[i] / a[i]);
            if (pF > 1.0F) {
               pF = 1F;
            }
            if (posPower) {
               pF = 1F - pF;
               uPF[i] = pF * powFlag[i];
            }
            else {
               uPF[i] = pF * powFlag[i];
            }
            //special case for errors - clear the values
            if (a[i] == 0) {
               // Zero apparent power would make the ratio NaN or infinite, so the slot is forced
               // to 0.
               uPF[i] = 0;
            }

         }

         // The extra slot at numChan uses the last real and apparent entries, which are the summed
         // totals when there are several channels, and takes its sign from powFlag[3].
         float total = (float)Math.Abs(r.Last() / a.Last());
         if (total > 1.0F) {
            total = 1.0F;
         }
         if (posPower) {
            total = 1.0F - total;
            uPF[numChan] = total * powFlag[3];
         }
         else {
            uPF[numChan] = total * powFlag[3];
         }
         // A 0 over 0 ratio gives NaN here, which is replaced by 0.
         if (float.IsNaN(uPF[numChan])) {
            uPF[numChan] = 0; //lose sign           
         }

         return uPF;
      }

      public override float[] ReadKVAR(float[] powScales, int numChan) {
         float[] kvar = new float[numChan];
         float[] powR = ReadRPower(powScales, numChan);
         float[] powA = ReadAPower(powScales, numChan);

         float totalSum = 0; //for kvar total
         for (int i = 0; i < numChan; i++) {
            float r = powR[i];
            float a = powA[i];
            // Each slot is sqrt(a² - r²) signed by powFlag, and 0 once real power reaches apparent
            // power: a 10 and r 8 give 6.
            if (r < a) {
               kvar[i] = (float)Math.Sqrt((a * a) - (r * r)) * powFlag[i];
            }
            else {
               kvar[i] = 0;
            }
            // With several channels the last slot is already a summed value, so it is left out of
            // the total.
            if (numChan == 1 || i < numChan - 1) {
               totalSum += kvar[i];
            }
         }
         // The last slot already held the summed phase powers. It is replaced by the sum of the
         // per-phase kvar slots.
         kvar[numChan - 1] = totalSum;//cheat and overwrite in this case
         return kvar;
      }

      public override float[] GetFundamental(int numWave, bool volt, int numChan, double[] sinThis, float[] scale, float scale4, int harm, int samplesPerCycle, int recordLength) {
         // Computes the amplitude of harmonic harm over one cycle for each channel by correlating
         // the samples with its sine and cosine. sinThis holds the angle of each sample, which is
         // multiplied by harm, and recordLength is passed as the waveform byte offset.
         int S = samplesPerCycle;
         double top, bottom, top1, bottom1;
         double top2, bottom2, top3, bottom3;
         double top4, bottom4;
         int two = S / 2;
         float[] res = new float[0];
         // Zero-filled placeholders; each channel that is read is replaced by an array of
         // samplesPerCycle values.
         float[] ch1 = new float[256];
         float[] ch2 = new float[256];
         float[] ch3 = new float[256];
         float[] ch4 = new float[256];

         if (volt) {//use waves voltage
            // factorRoot2 is false, so the samples are scaled counts without the root-2 factor.
            ch1 = ReadWaveVoltage(scale[0], 1, false, samplesPerCycle, recordLength);
            if (numChan > 1) {
               ch2 = ReadWaveVoltage(scale[1], 2, false, samplesPerCycle, recordLength);
               if (numChan > 2) {
                  ch3 = ReadWaveVoltage(scale[2], 3, false, samplesPerCycle, recordLength);
               }
            }
            if (numChan > 3) {
               ch4 = ReadWaveVoltage(scale4, 4, false, samplesPerCycle, recordLength);
            }

            res = new float[numChan];

         }
         else {//Current
            ch1 = ReadWaveCurrent(scale[0], 1, false, samplesPerCycle, recordLength);
            if (numChan > 1) {
               ch2 = ReadWaveCurrent(scale[1], 2, false, samplesPerCycle, recordLength);
               if (numChan > 2) {
                  ch3 = ReadWaveCurrent(scale[2], 3, false, samplesPerCycle, recordLength);
               }
            }
            if (numChan > 3) {
               ch4 = ReadWaveCurrent(scale4, 4, false, samplesPerCycle, recordLength);
            }

            res = new float[numChan];
         }
         int sizer = res.Length; //use this - handle case of only two channel
         top = 0; top1 = 0; top2 = 0; top3 = 0;
         bottom = 0; bottom1 = 0; bottom2 = 0; bottom3 = 0;
         top4 = 0; bottom4 = 0;
         // sinThis and every channel that is read must hold at least S entries.
         for (int i = 0; i < S; i++) {
            double tops = Math.Sin(harm * sinThis[i]);
            double bottoms = Math.Cos(harm * sinThis[i]);
            top += ch1[i] * tops;
            bottom += ch1[i] * bottoms;

            if (sizer > 1) {
               top1 += ch2[i] * tops;
               bottom1 += ch2[i] * bottoms;
               if (numChan > 2) {
                  top2 += ch3[i] * tops;
                  bottom2 += ch3[i] * bottoms;
               }
            }
            if (numChan > 3) {
               top3 += ch4[i] * tops;
               bottom3 += ch4[i] * bottoms;
            }

         }

         // Dividing each sum by S/2 and taking sqrt(top² + bottom²) gives the peak amplitude. A
         // pure sine of amplitude 100 at this harmonic over 128 samples sums to about 6400 and 0,
         // and 6400 / 64 = 100. S/2 is integer division, so an odd S rounds down.
         top /= two;
         bottom /= two;
         double sumTop = (top * top) + (bottom * bottom);
         res[0] = (float)Math.Sqrt(sumTop);

         if (numChan > 1) {
            top1 /= two;
            bottom1 /= two;
            double sumTop1 = (top1 * top1) + (bottom1 * bottom1);
            res[1] = (float)Math.Sqrt(sumTop1);

            if (numChan > 2) {
               top2 /= two;
               bottom2 /= two;
               double sumTop2 = (top2 * top2) + (bottom2 * bottom2);
               res[2] = (float)Math.Sqrt(sumTop2);
            }

         }
         if (numChan > 3) {
            top3 /= two;
            bottom3 /= two;
            double sumTop3 = (top3 * top3) + (bottom3 * bottom3);
            res[3] = (float)Math.Sqrt(sumTop3);
         }

         return res;
      }
   }
}
