/*
 * Computes voltage harmonic values for one channel from 10- or 12-cycle measurement windows and
 * returns three aggregation blocks per requested harmonic order. Samples are gathered across
 * record boundaries into windows of samples_per_meas. At 256 samples per cycle or more, the
 * windows are thinned to 256 samples per cycle, anti-alias filtered with state carried between
 * windows, halved again, and transformed with a DFT around each harmonic. Per-window values are
 * squared and averaged into groups of 15 windows and into intervals bounded by the record/sample
 * pairs in UTC10MinTicks. At each interval boundary the loop rewinds to the boundary record so the
 * next interval's windows start exactly at the boundary sample.
 */
using System;
using System.Collections.Generic;

namespace PowerView2.Files.IEC.Calculators
{
    public static class IECVHarmonicsCalculator
    {
        #region PUBLIC CALCULATION METHODS
        /// <summary>
        /// channel must be 1, 2 or 3, because any other value leaves ChanInfo null. UTC10MinTicks
        /// must hold pairs of record number and sample index, with another pair available each time
        /// an interval closes. Returns null if cancelled.
        /// </summary>
        public static float[] Calculate(Sources.IECDataSource TheDataSource, int[] UTC10MinTicks, Forms.IEC.IECProgressForm pf, int[] harm_order_display, int channel)
        {
            int numVAmounts = TheDataSource.GetVAmount();
            float vScale = TheDataSource.GetVScale();
            int SampPerCyc = TheDataSource.GetSamplesPerCycle();
            int CycPerRec = TheDataSource.GetCyclesPerRecord();
            int RecordAmount = TheDataSource.GetRecordAmount();

            int index = 0;
            int harm_order_size = harm_order_display.Length;
            // For harmonic k the output has three blocks of RecordAmount values starting at 3k *
            // RecordAmount. They hold the interval aggregate, the per-window value, and the
            // 15-window aggregate, each indexed by record.
            float[] output_data_array = new float[RecordAmount * harm_order_size * 3];

            RMSRecords.RMSRecord rec_ptr;
            float[] waveform_array;

            // countStep keeps every n-th sample so at most 256 per cycle remain. For example, 512
            // samples per cycle gives countStep 2.
            int cycSpacing = System.Math.Min(SampPerCyc, 256);
            int NomFreqCalibFactor;
            if (TheDataSource.GetFrequency() < 55)
                NomFreqCalibFactor = 10;
            else
                NomFreqCalibFactor = 12;

            int count_pts = 0;
            // A measurement window is 10 cycles below 55 Hz and 12 otherwise.
            int samples_per_meas = NomFreqCalibFactor * SampPerCyc;
            int countStep = Math.Max(SampPerCyc / cycSpacing, 1);
            int samples_per_record = SampPerCyc * CycPerRec;

            int startRec = 0;
            int startRest;
            int endRest;
            int startSample = 0;
            int endIndex = 0;
            int startIndex = 0;
            int sampleOffset = 0;

            int totalIntervals = 0;

            bool writingInfo = false;

            // fsd input and output samples are carried between windows as filter history.
            double[] hc = Helpers.IECFilterHelper.getAliasingButterworthCoeff(SampPerCyc);
            int fsd = hc.Length / 2 - 1;

            // -999 marks records that received no value.
            for (index = 0; index < output_data_array.Length; index++)
                output_data_array[index] = -999.0f;

            Framework.ChannelInfo ChanInfo = null;
            if (channel == 1)
                ChanInfo = new Framework.ChannelInfo(Framework.ChannelType.V, PQProFramework.Data.Info.Channel.One);
            if (channel == 2)
                ChanInfo = new Framework.ChannelInfo(Framework.ChannelType.V, PQProFramework.Data.Info.Channel.Two);
            if (channel == 3)
                ChanInfo = new Framework.ChannelInfo(Framework.ChannelType.V, PQProFramework.Data.Info.Channel.Three);

            sampleOffset = 0;
            totalIntervals = 0;
            // totalIntervals indexes the current pair: startRest is the boundary record and
            // endRest the boundary sample.
            startRest = UTC10MinTicks[totalIntervals];
            endRest = UTC10MinTicks[totalIntervals + 1];
            List<double> windowdata = new List<double>();
            float[] rms_soft = new float[harm_order_size];
            float[] th11rms = new float[harm_order_size];
            float[] th12rms = new float[harm_order_size];
            float[] th12rms_old = new float[harm_order_size];
            double[] waveform_array_combined = new double[0];
            double[] out_array_combined = new double[0];

            int cyc_10min_counter = 0;
            int rms_soft_counter = 0;
            int rms_soft_counter_old = 0;
            int th11rms_counter = 0;
            int record_k;
            PQProFramework.Mathematics.Complex harm_output;
            double a;
            int i;
            for (i = 1; i <= RecordAmount; i++)
            {
                rec_ptr = TheDataSource.GetRecord(i - 1, true);
                waveform_array = rec_ptr.ReadWaveVoltage(ChanInfo.Channel, vScale, true);

                // A window ending at or past the boundary was completed in an earlier step. The
                // interval is closed as soon as the loop reaches a later record, or the boundary
                // record once startSample has reached the boundary sample.
                if ((i == startRest && startSample >= endRest && writingInfo) || (i > startRest && writingInfo))
                {
                    for (int k = 0; k < harm_order_size; k++)
                    {
                        // Interval value: the square root of the mean of squared per-window
                        // values, written to records startRec through i - 2.
                        th11rms[k] = (float)Math.Sqrt(th11rms[k] / th11rms_counter);

                        if (totalIntervals + 2 <= UTC10MinTicks.Length && startRec > 0)
                        {
                            for (int x = startRec; x <= i - 2; x++)
                            {
                                record_k = x + RecordAmount * 3 * k;
                                output_data_array[record_k] = th11rms[k];
                            }
                        }
                    }
                    // Move to the next pair. The boundary just passed becomes the new interval's
                    // start record and sample.
                    totalIntervals += 2;
                    startRec = startRest;
                    startSample = endRest;
                    startRest = UTC10MinTicks[totalIntervals];
                    endRest = UTC10MinTicks[totalIntervals + 1];

                    // The unfinished 15-window group is moved to th12rms_old so it can finish
                    // while the new interval builds its own groups.
                    Array.Copy(th12rms, th12rms_old, harm_order_size);
                    rms_soft_counter_old = rms_soft_counter;
                    Array.Clear(th12rms, 0, harm_order_size);
                    rms_soft_counter = 0;
                    sampleOffset = 0;
                    th11rms_counter = 0;
                    Array.Clear(th11rms, 0, harm_order_size);
                    writingInfo = false;

                    // The loop rewinds to the boundary record and re-reads it. It drops partly
                    // gathered samples so the first window of the new interval starts at the
                    // boundary sample.
                    if (i > startRec)
                    {
                        i = startRec;
                        rec_ptr = TheDataSource.GetRecord(i - 1, true);
                        waveform_array = rec_ptr.ReadWaveVoltage(ChanInfo.Channel, vScale, true);

                        windowdata.Clear();
                    }
                }
                else
                    startSample = 0;
                startIndex = startSample;
                while (startIndex < samples_per_record)
                {
                    // sampleOffset is the part of a window still owed from earlier records.
                    // Example: a record of 3072 samples and windows of 2560 samples starting at
                    // 2048 take 1024 samples here and owe 1536. The next record then supplies
                    // samples 0 to 1535 and completes the window.
                    if (sampleOffset > samples_per_record)
                    {
                        startSample = 0;
                        endIndex = samples_per_record;
                        sampleOffset -= samples_per_record;
                    }
                    else if (sampleOffset != 0)
                    {
                        startSample = 0;
                        endIndex = sampleOffset;
                        sampleOffset = 0;
                    }
                    else
                    {
                        endIndex = startSample + samples_per_meas;
                        if (endIndex > samples_per_record)
                        {
                            sampleOffset = endIndex - samples_per_record;
                            endIndex = samples_per_record;
                        }
                        else
                            sampleOffset = 0;
                    }
                    startIndex = startSample;
                    while (startIndex < endIndex)
                    {
                        // Only every countStep-th sample is kept, counted across the whole window
                        // even when it spans records.
                        if (count_pts % countStep == 0)
                        {
                            windowdata.Add(waveform_array[startIndex]);
                        }

                        count_pts++;
                        startIndex = startIndex + 1;
                    }

                    // A zero sampleOffset means the window is complete and can be processed.
                    if (sampleOffset == 0)
                    {
                        // writingInfo records that this window reached the next boundary, which
                        // triggers closing the interval on a later step.
                        if ((i == startRest && endIndex >= endRest) || i > startRest)
                            writingInfo = true;
                        else
                            writingInfo = false;
                        double[] waveform_array_copy = windowdata.ToArray();
                        windowdata.Clear();
                        count_pts = 0;
                        var foo_bar = new double[waveform_array_combined.Length + waveform_array_copy.Length];
                        Array.Copy(waveform_array_combined, 0, foo_bar, 0, waveform_array_combined.Length);
                        Array.Copy(waveform_array_copy, 0, foo_bar, waveform_array_combined.Length, waveform_array_copy.Length);
                        double[] out_array;
                        // The filter runs only at 256 samples per cycle or more. Its history
                        // buffers are replaced with fsd samples before the next window.
                        if (cycSpacing == 256)
                        {
                            out_array = Helpers.IECFilterHelper.Filter_Waveform_Function(foo_bar, hc, out_array_combined);
                            waveform_array_combined = new double[fsd];
                            out_array_combined = new double[fsd];
                            if (writingInfo)
                            {
                                // remainder is how many kept samples of this window precede the
                                // boundary, wrapped by a window length if negative. The history
                                // saved is the fsd samples ending at the boundary, not at the
                                // window end.
                                int remainder = endRest - startIndex;
                                if (remainder < 0)
                                    remainder += SampPerCyc * NomFreqCalibFactor;
                                if (countStep > 1)
                                    remainder /= countStep;
                                if (remainder < fsd)
                                {
                                    // Too few samples precede the boundary, so the earlier part of
                                    // the history is rebuilt. A window-length stretch is assembled
                                    // from records i - 3 and i - 2 and filtered from scratch.
                                    var temp = new double[SampPerCyc * NomFreqCalibFactor];
                                    if (endIndex < samples_per_record)
                                        Array.Copy(TheDataSource.GetRecord(i - 3, true).ReadWaveVoltage(ChanInfo.Channel, vScale, true), endIndex, temp, 0, SampPerCyc * NomFreqCalibFactor - endIndex);
                                    Array.Copy(TheDataSource.GetRecord(i - 2, true).ReadWaveVoltage(ChanInfo.Channel, vScale, true), 0, temp, SampPerCyc * NomFreqCalibFactor - endIndex, endIndex);
                                    double[] temparray2 = Helpers.IECFilterHelper.Filter_Waveform_Function(temp, hc, new double[0]);
                                    Array.Copy(temp, SampPerCyc * NomFreqCalibFactor - fsd + remainder, waveform_array_combined, 0, fsd - remainder);
                                    Array.Copy(waveform_array_copy, 0, waveform_array_combined, fsd - remainder, remainder);
                                    Array.Copy(temparray2, SampPerCyc * NomFreqCalibFactor - fsd + remainder, out_array_combined, 0, fsd - remainder);
                                    Array.Copy(out_array, 0, out_array_combined, fsd - remainder, remainder);
                                }
                                else
                                {
                                    Array.Copy(waveform_array_copy, remainder - fsd, waveform_array_combined, 0, fsd);
                                    Array.Copy(out_array, remainder - fsd, out_array_combined, 0, fsd);
                                }
                            }
                            else
                            {
                                // With no boundary in this window, history is the last fsd input
                                // and output samples.
                                Array.Copy(waveform_array_copy, waveform_array_copy.Length - fsd, waveform_array_combined, 0, fsd);
                                Array.Copy(out_array, out_array.Length - fsd, out_array_combined, 0, fsd);
                            }
                        }
                        else
                        {
                            // Below 256 samples per cycle no anti-alias filtering is done.
                            out_array = (double[])waveform_array_copy.Clone();
                        }

                        var foo_bar2 = new List<double>();
                        // Keeps every second sample of one window length. For example, 256 samples
                        // per cycle over 10 cycles keeps 1280 of 2560.
                        for (int k = 0; k < SampPerCyc / countStep * NomFreqCalibFactor; k = k + 2) //decimation for reduced number of points
                            foo_bar2.Add(out_array[k]);
                        out_array = foo_bar2.ToArray();

                        for (int k = 0; k < harm_order_size; k++)
                        {
                            float in_array = 0;
                            int h_order = harm_order_display[k];
                            // With a window of N cycles, harmonic h falls in DFT bin h * N. The
                            // bin and both neighbours are summed; for h = 3 at 10 cycles these are
                            // bins 29, 30 and 31.
                            int h_order_calc = h_order * NomFreqCalibFactor;
                            for (int l = h_order_calc - 1; l <= h_order_calc + 1; l++)
                            {
                                harm_output = Helpers.IECTransformHelper.DFT(out_array, l);
                                a = harm_output.Magnitude();
                                in_array += (float)(a * a);
                            }
                            // The three squared magnitudes are summed, halved and square-rooted.
                            rms_soft[k] = (float)Math.Sqrt(in_array / 2);
                            // Windows read while on the first record are not stored or aggregated.
                            if (i > 1) //not first record
                            {
                                record_k = i - 1 + RecordAmount + RecordAmount * 3 * k;
                                output_data_array[record_k] = rms_soft[k];
                                th12rms[k] = th12rms[k] + rms_soft[k] * rms_soft[k];
                                th11rms[k] = th11rms[k] + rms_soft[k] * rms_soft[k];
                            }
                            // A group carried over from the previous interval keeps collecting
                            // values until it also has 15.
                            if (rms_soft_counter_old != 0)
                                th12rms_old[k] = th12rms_old[k] + rms_soft[k] * rms_soft[k];
                        }
                        if (i > 1)
                        {
                            rms_soft_counter++;
                            th11rms_counter++;
                        }
                        Array.Clear(rms_soft, 0, harm_order_size);
                        if (rms_soft_counter_old != 0)
                            rms_soft_counter_old++;

                        if (rms_soft_counter == 15) //cycles start at the 2nd record so need to wait to get to 15 not 16
                        {
                            for (int k = 0; k < harm_order_size; k++)
                            {
                                th12rms[k] = (float)Math.Sqrt(th12rms[k] / rms_soft_counter);
                                // The 15-window value fills every record since the last group
                                // ended, through the current one.
                                for (int l = cyc_10min_counter + 1; l <= i; l++)
                                {
                                    record_k = l - 1 + RecordAmount * 2 + RecordAmount * 3 * k;
                                    output_data_array[record_k] = th12rms[k];
                                }
                            }
                            cyc_10min_counter = i;
                            rms_soft_counter = 0;
                            Array.Clear(th12rms, 0, harm_order_size);
                        }
                        else if (rms_soft_counter_old == 15)
                        {
                            // The carried group completes. Its value fills records after the last
                            // written group up to the interval's start record.
                            for (int k = 0; k < harm_order_size; k++)
                            {
                                th12rms_old[k] = (float)Math.Sqrt(th12rms_old[k] / rms_soft_counter_old);
                                for (int l = cyc_10min_counter + 1; l <= startRec; l++)
                                {
                                    record_k = l - 1 + RecordAmount * 2 + RecordAmount * 3 * k;
                                    output_data_array[record_k] = th12rms_old[k];
                                }
                            }
                            cyc_10min_counter = startRec;
                            rms_soft_counter_old = 0;
                            Array.Clear(th12rms_old, 0, harm_order_size);
                        }

                        // The next window starts where this one ended within the same record.
                        startSample = endIndex;
                        startIndex = startSample;
                    }
                    else
                    {
                        // The window continues into the next record, so the inner loop ends here.
                        startIndex = endIndex + 1;
                    }

                }

                // Cancellation is checked and progress reported once per record, by record
                // position.
                if (pf.Cancelled)
                    return null;
                pf.ReportSpecific((double)i / (double)RecordAmount, IECFunctions.ActionType.ComputingVHarmonics);
            }

            return output_data_array;
        }
        #endregion
    }
}
