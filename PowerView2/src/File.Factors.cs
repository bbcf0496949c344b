/*
 * Gives access to the ratio and calibration factors of an open recording and keeps the derived
 * voltage, current and power scales in step with the ratios. SetFactors stores eight ratio
 * integers, passes the resulting precisions to h1 and recomputes six scale fields. GetInternalRMS
 * then uses those scales to convert a 232-byte record read through br at the offset held in
 * address. The calibration getters pack fixed-length arrays whose slot layout callers must match.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2
{
    public partial class File
    {
        /// <summary>
        /// Sorts by start, breaking ties by channel; it returns only -1 or 1, never 0.
        /// </summary>
        public static int CompareSpikeStarts(VSpike spike1, VSpike spike2)
        {
            if (spike1.start == spike2.start)
            {
                if (spike1.channel < spike2.channel)
                    return -1;
                else
                    return 1;
            }
            else
            {
                if (spike1.start < spike2.start)
                    return -1;
                else
                    return 1;
            }
        }

        public string GetHeaderFileName()
        {
            return h1.filename;
        }

        public int[] GetFactors()
        {
            // Slots 0–7 hold the PT, then CT, then channel-4 PT and CT pairs, as numerator then
            // denominator; SetFactors reads them back in this order.
            int[] factors = new int[8];

            factors[0] = pt1;
            factors[1] = pt2;
            factors[2] = ct1;
            factors[3] = ct2;
            factors[4] = pt41;
            factors[5] = pt42;
            factors[6] = ct41;
            factors[7] = ct42;

            return factors;
        }

        //returns true if scale factors have changed (i.e. something in the array does not equal the corresponding value in the scale factor variable)
        public bool SetFactors(int[] factors)
        {
            // factors needs at least eight elements. A zero denominator does not throw, because
            // the ratios are divided as floats; it yields infinite or NaN scales instead.
            pt1 = factors[0];
            pt2 = factors[1];
            ct1 = factors[2];
            ct2 = factors[3];
            pt41 = factors[4];
            pt42 = factors[5];
            ct41 = factors[6];
            ct42 = factors[7];

            // Only the main voltage and current precisions include the external PT/CT ratio; the
            // channel-4 ones use the internal ratio alone.
            h1.SetPrecision((float)pt1 / pt2 * ((float)h1.extPT1 / h1.extPT2), (float)ct1 / ct2 * ((float)h1.extCT1 / h1.extCT2),
                (float)pt41 / pt42, (float)ct41 / ct42);

            //Transients-only stuff
            float newVScale = (float)h1.vDecScale / h1.vBinScale * ((float)pt1 / pt2) * ((float)h1.extPT1 / h1.extPT2);
            float newV4Scale = (float)h1.v4DecScale / h1.v4BinScale * ((float)pt41 / pt42);
            float newIScale = (float)h1.iDecScale / h1.iBinScale * ((float)ct1 / ct2) * ((float)h1.extCT1 / h1.extCT2);
            float newI4Scale = (float)h1.i4DecScale / h1.i4BinScale * ((float)ct41 / ct42);
            // Power scale is the product of the voltage and current scales divided by 1000. For
            // example, with ratio 100/1, ext 1/1 and vDecScale/vBinScale = 1, vScale is 100; with
            // ct 5/1 and iDecScale/iBinScale = 1, iScale is 5; powScale is 500 / 1000 = 0.5.
            float newPowScale = (float)h1.vDecScale * h1.iDecScale / h1.iBinScale / h1.vBinScale / 1000 *
                ((float)h1.extPT1 / h1.extPT2) * ((float)pt1 / pt2) * ((float)h1.extCT1 / h1.extCT2) * ((float)ct1 / ct2);
            float newPow4Scale = (float)h1.v4DecScale * h1.i4DecScale / h1.i4BinScale / h1.v4BinScale / 1000 * ((float)pt41 / pt42) * ((float)ct41 / ct42);

            // Compared before the fields are overwritten, and only the derived scales count.
            // Swapping pt 100/1 for 200/2 gives the same scale and returns false.
            bool changed = vScale != newVScale || v4Scale != newV4Scale || iScale != newIScale || i4Scale != newI4Scale
                || powScale != newPowScale || pow4Scale != newPow4Scale;

            vScale = newVScale;
            v4Scale = newV4Scale;
            iScale = newIScale;
            i4Scale = newI4Scale;
            powScale = newPowScale;
            pow4Scale = newPow4Scale;
                
            // For logger type 3 the ratios also go to h1, without the external factors.
            if (h1.loggerType == 3)
                h1.ChangePTCTRatios((float)pt1 / pt2, (float)ct1 / ct2);

            return changed;
        }

        public int[] GetExtFactors()
        {
            int[] factors = new int[4];

            factors[0] = h1.extPT1;
            factors[1] = h1.extPT2;
            factors[2] = h1.extCT1;
            factors[3] = h1.extCT2;

            return factors;
        }

        //old routine to estimate event magnitude by checking the RMS recorded internally
        private float GetInternalRMS(String code, int record, int channel)
        {
            // Callers pass a 1-based channel.
            channel -= 1;

            // Moves the shared reader and replaces the data field, so any caller relying on br's
            // position or data must reread afterwards.
            br.BaseStream.Seek(address[record], SeekOrigin.Begin);

            data = new byte[232];
            br.Read(data, 0, data.Length);

            RMS_Data_Record rms = new RMS_Data_Record(data);

            // Voltage takes element channel*3+1 of the returned array, so channel 2 maps to index
            // 4. Current ignores channel and returns the largest value.
            if (code == "V")
                return rms.ReadACVoltage(vScale, h1.numVChan, v4Scale)[channel * 3 + 1];
            else
                return rms.ReadACCurrent(iScale, h1.numIChan, i4Scale).Max();
        }

        public int[] GetFreqCal()
        {
            return h3.ReadFreqCal();
        }

        public int[] GetCalFreqs()
        {
            return h3.ReadFreqs();
        }


        public string GetLoggerName()
        {
            return h1.loggerName;
        }

        public string GetFirmware()
        {
            return h1.firmware;
        }

        public int[] GetClampCalFactors(int freq)
        {
            // Slots 0–7 hold the per-clamp h3 values, 8–23 gain, 24–39 DC offset, 40–55 fine shift
            // and 56–59 coarse shift. Array.Copy throws if a source array is shorter than its
            // count.
            int[] factors = new int[60];

            factors[0] = h3.clamp1;
            factors[1] = h3.clamp14;
            factors[2] = h3.clamp2;
            factors[3] = h3.clamp24;
            factors[4] = h3.clamp3;
            factors[5] = h3.clamp34;
            factors[6] = h3.clamp4;
            factors[7] = h3.clamp44;

            Array.Copy(h4.ReadClampGain(freq), 0, factors, 8, 16);
            Array.Copy(h4.ReadClampDCOffset(freq), 0, factors, 24, 16);
            Array.Copy(h4.ReadClampFineShift(freq), 0, factors, 40, 16);
            Array.Copy(h4.ReadClampCoarseShift(freq), 0, factors, 56, 4);

            return factors;
        }

        public int[] GetFlexCalFactors(int freq)
        {
            // Same scheme for flex: 0–5 from h3, 6–17 gain, 18–29 DC offset, 30–41 fine shift and
            // 42–44 coarse shift.
            int[] factors = new int[45];
            
            factors[0] = h3.flex1;
            factors[1] = h3.flex14;
            factors[2] = h3.flex2;
            factors[3] = h3.flex24;
            factors[4] = h3.flex3;
            factors[5] = h3.flex34;

            Array.Copy(h4.ReadFlexGain(freq), 0, factors, 6, 12);
            Array.Copy(h4.ReadFlexDCOffset(freq), 0, factors, 18, 12);
            Array.Copy(h4.ReadFlexFineShift(freq), 0, factors, 30, 12);
            Array.Copy(h4.ReadFlexCoarseShift(freq), 0, factors, 42, 3);

            return factors;
        }

        public int GetNumEventSamples(TABTYPE type)
        {
            // The spike sample count applies only to voltage spikes when h2 is present; everything
            // else falls back to h1.
            if (type == TABTYPE.VOLTAGE_SPIKE && h2 != null)
                return h2.spikeSamplesPerCycle;
            else
                return h1.samplesPerCycle;
        }

        public int[] GetVoltageCalFactors(int freq)
        {
            // Slots 0–3 are gain, 4–7 DC offset and 8–11 phase shift.
            int[] factors = new int[12];

            Array.Copy(h3.ReadVoltageGain(freq), factors, 4);
            Array.Copy(h3.ReadDCOffset(freq), 0, factors, 4, 4);
            Array.Copy(h3.ReadVoltagePhaseShift(freq), 0, factors, 8, 4);

            return factors;
        }

        public int GetConnection()
        {
            return h1.universalConnection;
        }

        public void SetConnection(int config)
        {
            // The cast keeps only the low 16 bits of config.
            h1.SetConnectionType((ushort)config);
        }

        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress is reported to p with bw.code; the percentage in e is not passed on.
            ProgressArgs args = new ProgressArgs(bw.code);
            p(this, args);
        }

        public DateTime GetTimeAt(int record)
        {
            // time holds day counts relative to OLD, so fractional values carry the time of day.
            return OLD.AddDays(time[record]);
        }

        public String GetRecordingMode()
        {
            return h1.recordingMode;
        }

        public void ClearReportTable()
        {
            reportTable.Clear();
        }

    }
}
