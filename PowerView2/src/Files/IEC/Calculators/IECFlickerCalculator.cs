/*
 * Computes flicker severity for up to three voltage phases of a recorded data source. Calculate
 * walks the records in order, normalises and squares each decimated voltage block, and runs it
 * through a chain of filters whose histories are carried from record to record, producing
 * instantaneous flicker samples. At each interval boundary read from UTC10MinTicks, the samples
 * collected since the previous boundary go to get10minFlicker, which reduces them to one value
 * from a histogram of exceedance levels. The last twelve such values are then combined into a
 * sliding cube-mean value. All results land in one flat array, divided per channel into three
 * sections.
 */
using PowerView2.Files.IEC.Sources;
using PowerView2.Files.IEC.Helpers;
using PowerView2.Forms.IEC;
using PowerView2.Framework;
using PowerView2.RMSRecords;
using System;
using System.Collections.Generic;
using System.Linq;


namespace PowerView2.Files.IEC.Calculators
{
    public static class IECFlickerCalculator
    {
        private const int BSOrder = 5;
        /// <summary>
        /// Order passed to the high-pass Butterworth coefficient helper for the first filter stage
        /// in Calculate.
        /// </summary>
        private const int HPOrder = 2;

        /// <summary>
        /// Reduces all instantaneous samples of one interval to one severity value using a
        /// histogram. Samples are counted into 2*numBins+1 fine bins of width x_offset. Pairs of
        /// fine bins are then merged into coarse bins, and the cumulative percentage of samples
        /// above each coarse bin is matched against fifteen target percentages. Every sample must
        /// lie in [0, Pmax10min] for its bin index to land inside vCount_IEC; Calculate passes the
        /// largest sample of the interval as Pmax10min.
        /// </summary>
        private static float get10minFlicker(List<double[]> Pinst_List, double Pmax10min, int numBins)
        {
            int k = 0;
            int l = 0;
            int nSamples = 0;
            int nBinSamples = 0;

            // Half a coarse bin. Example: Pmax10min = 2 and numBins = 1000 give x_offset = 0.001,
            // so the maximum sample falls in fine bin 2000, the last of the 2001 entries of
            // vCount_IEC.
            double x_offset = Pmax10min / (double)numBins * 0.5;

            int[] vCount_IEC = new int[numBins * 2 + 1];
            int[] vCount_Bin = new int[numBins + 1];
            double[] CPF_Bin = new double[numBins + 1];

            //Step9: Find knees at 0.1%, 0.7%, 1%, 1.5%, 2.2%, 3%, 4%, 6%, 8%, 10%, 13%, 17%, 30%, 50% and 80%

            double sr = 100;

            // Target exceedance percentages. The arrays do not follow the averaging groups used at
            // the end: 2.2% from values1 is averaged with 3% and 4%, and only 0.1% is used on its
            // own.
            double[] values1 = new double[] { 0.1, 0.7, 1.0, 1.5, 2.2 };
            double[] values2 = new double[] { 3.0, 4.0 };
            double[] values3 = new double[] { 6.0, 8.0, 10.0, 13.0, 17.0 };
            double[] values4 = new double[] { 30.0, 50.0, 80.0 };


            // For each of the fifteen targets, upN holds the smallest distance found so far
            // between a bin's exceedance percentage and the target, and secN holds that bin's
            // level. Starting upN at 100 means the first bin is accepted for every target, since
            // exceedance percentages lie between 0 and 100.
            double num, up1 = sr, up2 = sr, up3 = sr, up4 = sr, up5 = sr, up6 = sr, up7 = sr, up8 = sr, up9 = sr, up10 = sr, up11 = sr, up12 = sr, up13 = sr, up14 = sr, up15 = sr;
            double sec1 = 0;
            double sec2 = 0;
            double sec3 = 0;
            double sec4 = 0;
            double sec5 = 0;
            double sec6 = 0;
            double sec7 = 0;
            double sec8 = 0;
            double sec9 = 0;
            double sec10 = 0;
            double sec11 = 0;
            double sec12 = 0;
            double sec13 = 0;
            double sec14 = 0;
            double sec15 = 0;
            int readingCounter = Pinst_List.Count;


            // Counts every sample into a fine bin; nSamples is the total used as the denominator
            // of every exceedance percentage. If the list is empty, nSamples stays 0, every CPF
            // becomes NaN, no comparison below succeeds, and the result is 0.
            while (k < readingCounter)
            {

                nSamples += Pinst_List[k].Length;

                for (int i = 0; i < Pinst_List[k].Length; i++)
                {
                    // Example with x_offset = 0.001: a sample of 0.0035 gives l = 3.
                    l = Convert.ToInt16(Math.Floor(Pinst_List[k][i] / x_offset));
                    vCount_IEC[l] = vCount_IEC[l] + 1;
                }

                k++;
            }

            // Coarse bin 0 is fine bin 0 alone, covering [0, x_offset), so its level is x_offset.
            // CPF is the percentage of samples above all bins accumulated so far.
            vCount_Bin[0] = vCount_IEC[0];
            nBinSamples += vCount_Bin[0];
            CPF_Bin[0] = (1.0 - (Convert.ToDouble(nBinSamples) / Convert.ToDouble(nSamples))) * 100;


            num = Math.Abs(CPF_Bin[0] - values1[0]);
            // The strict comparison keeps the earlier, lower level when two bins are equally close
            // to a target.
            if (num < up1)
            {
                sec1 = x_offset;
                up1 = num;
            }
        
            num = Math.Abs(CPF_Bin[0] - values1[1]);
            if (num < up2)
            {
                sec2 = x_offset;
                up2 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values1[2]);
            if (num < up3)
            {
                sec3 = x_offset;
                up3 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values1[3]);
            if (num < up4)
            {
                sec4 = x_offset;
                up4 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values1[4]);
            if (num < up5)
            {
                sec5 = x_offset;
                up5 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values2[0]);
            if (num < up6)
            {
                sec6 = x_offset;
                up6 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values2[1]);
            if (num < up7)
            {
                sec7 = x_offset;
                up7 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values3[0]);
            if (num < up8)
            {
                sec8 = x_offset;
                up8 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values3[1]);
            if (num < up9)
            {
                sec9 = x_offset;
                up9 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values3[2]);
            if (num < up10)
            {
                sec10 = x_offset;
                up10 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values3[3]);
            if (num < up11)
            {
                sec11 = x_offset;
                up11 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values3[4]);
            if (num < up12)
            {
                sec12 = x_offset;
                up12 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values4[0]);
            if (num < up13)
            {
                sec13 = x_offset;
                up13 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values4[1]);
            if (num < up14)
            {
                sec14 = x_offset;
                up14 = num;
            }

            num = Math.Abs(CPF_Bin[0] - values4[2]);
            if (num < up15)
            {
                sec15 = x_offset;
                up15 = num;
            }




            // Coarse bin i+1 merges fine bins 2i+1 and 2i+2, covering [(2i+1)·x_offset,
            // (2i+3)·x_offset), and its level is the upper edge. Example with x_offset = 0.001:
            // the sample 0.0035 from fine bin 3 falls in coarse bin 2 (i = 1), whose level is
            // 0.001 × 5 = 0.005. CPF only falls as bins accumulate, so each secN ends as the level
            // whose exceedance is nearest its target.
            for (int i = 0; i < vCount_Bin.Length - 1; i++)
            {
                vCount_Bin[i + 1] = vCount_IEC[2 * i + 1] + vCount_IEC[2 * i + 2];
                nBinSamples += vCount_Bin[i + 1];
                CPF_Bin[i + 1] = (1.0 - (Convert.ToDouble(nBinSamples) / Convert.ToDouble(nSamples))) * 100;

                num = Math.Abs(CPF_Bin[i + 1] - values1[0]);
                if (num < up1)
                {
                    sec1 = x_offset * ((i + 1) * 2 + 1);
                    up1 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values1[1]);
                if (num < up2)
                {
                    sec2 = x_offset * ((i + 1) * 2 + 1);
                    up2 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values1[2]);
                if (num < up3)
                {
                    sec3 = x_offset * ((i + 1) * 2 + 1);
                    up3 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values1[3]);
                if (num < up4)
                {
                    sec4 = x_offset * ((i + 1) * 2 + 1);
                    up4 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values1[4]);
                if (num < up5)
                {
                    sec5 = x_offset * ((i + 1) * 2 + 1);
                    up5 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values2[0]);
                if (num < up6)
                {
                    sec6 = x_offset * ((i + 1) * 2 + 1);
                    up6 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values2[1]);
                if (num < up7)
                {
                    sec7 = x_offset * ((i + 1) * 2 + 1);
                    up7 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values3[0]);
                if (num < up8)
                {
                    sec8 = x_offset * ((i + 1) * 2 + 1);
                    up8 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values3[1]);
                if (num < up9)
                {
                    sec9 = x_offset * ((i + 1) * 2 + 1);
                    up9 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values3[2]);
                if (num < up10)
                {
                    sec10 = x_offset * ((i + 1) * 2 + 1);
                    up10 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values3[3]);
                if (num < up11)
                {
                    sec11 = x_offset * ((i + 1) * 2 + 1);
                    up11 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values3[4]);
                if (num < up12)
                {
                    sec12 = x_offset * ((i + 1) * 2 + 1);
                    up12 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values4[0]);
                if (num < up13)
                {
                    sec13 = x_offset * ((i + 1) * 2 + 1);
                    up13 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values4[1]);
                if (num < up14)
                {
                    sec14 = x_offset * ((i + 1) * 2 + 1);
                    up14 = num;
                }

                num = Math.Abs(CPF_Bin[i + 1] - values4[2]);
                if (num < up15)
                {
                    sec15 = x_offset * ((i + 1) * 2 + 1);
                    up15 = num;
                }

 
            }

            // Step 10. Average the knees of each percentile group
            double P1s = (sec2 + sec3 + sec4) / 3.0;
            // Together with P1s, which averages the 0.7, 1 and 1.5% levels, these give the
            // smoothed levels: P3s from 2.2, 3 and 4%, P10s from the five levels between 6 and
            // 17%, and P50s from 30, 50 and 80%.
            double P3s = (sec5 + sec6 + sec7) / 3.0;
            double P10s = (sec8 + sec9 + sec10 + sec11 + sec12) / 5.0;
            // The returned square root weights the 0.1% level and the four smoothed levels with
            // the coefficients of the IEC 61000-4-15 short-term flicker formula.
            double P50s = (sec13 + sec14 + sec15) / 3.0;

            //Step 11. Calculate Pst value

            return Convert.ToSingle(Math.Sqrt(0.0314 * sec1 + 0.0525 * P1s + 0.0657 * P3s + 0.28 * P10s + 0.08 * P50s));

        }


        /// <summary>
        /// Fills and returns the flicker array, or returns null if the progress form reports
        /// cancellation. UTC10MinTicks is read in pairs: the even entry is the record number at
        /// which an interval ends, and the odd entry is the sample position inside that record
        /// where the block is split. nCounter runs from 1 to nM_Records - 1 and reads record
        /// nCounter - 1, so records 0 to nM_Records - 2 are processed.
        /// </summary>
        public static float[] Calculate(IECDataSource TheDataSource, int[] UTC10MinTicks, IECProgressForm pf)
        {
            
            //Retrieve information about the datasource
            int nM_Channels = TheDataSource.GetVAmount();
            float fM_Scale = TheDataSource.GetVScale();
            int nM_Records = TheDataSource.GetRecordAmount();

            //What are we grabbing?
            int nPerformChannels = Math.Min(nM_Channels, 3); //1 if MVOLT1PPB, 2 if MVOLT12PPB, 3 else

            //Create appropriate channel infos
            ChannelInfo[] tempInfos = new ChannelInfo[nPerformChannels];
            // Phase0 is always read; Phase1 and Phase2 are added only when the source has that
            // many voltage channels, so channel index k below always matches tempInfos[k].
            tempInfos[0] = new ChannelInfo(ChannelType.V, PQProFramework.Data.Info.Channel.Phase0);
            if (nPerformChannels > 1)
            {
                tempInfos[1] = new ChannelInfo(ChannelType.V, PQProFramework.Data.Info.Channel.Phase1);
                if (nPerformChannels > 2)
                    tempInfos[2] = new ChannelInfo(ChannelType.V, PQProFramework.Data.Info.Channel.Phase2);
            }


            // Each channel k owns 3·nM_Records entries starting at k·3·nM_Records. Offset 0 holds
            // the sliding cube-mean value, offset nM_Records the clamped per-record maximum, and
            // offset 2·nM_Records the interval value.
            float[] a_Flicker = new float[nM_Records * (nPerformChannels * 3)];

            //Definitions of parameters for flicker calculations

            int nStartup = 50;
            int nSamplesPerCycle = 32;                     //samples per cycle used by the filter coefficients

            // One-based record counter; record nCounter - 1 is read on each pass.
            int nCounter = 1;
            int nRecord_PLT = 0;
            // Number of records averaged into the voltage reference; it starts at 30 and becomes
            // 300 after the first average.
            int loadingCounter = 30;
            // Record number of the most recent boundary. It stays 0 until the first boundary is
            // reached, which keeps the partial data before that boundary from being evaluated.
            int nIterationCounter = 0;
            // Count of filled slots in the twelve-value cube window; it stops growing at 12.
            int nSquareCounter = 0;
            int ind_Pst1 = 0;
            int end_Pst1 = 0;


            //Pinst
            int start_Pinst = UTC10MinTicks[nRecord_PLT];
            int end_Pinst = UTC10MinTicks[nRecord_PLT + 1];

            //Pst
            double[] Pinst_max = new double[nPerformChannels];
            // Running sum of RMS readings for the reference average. It is sized by all voltage
            // channels, though only the first nPerformChannels are summed.
            float[] Pst_block = new float[nM_Channels];       //pad_vals
            //Set array size

            float[] Vrms10min_block = new float[nM_Channels];
            // Records summed into Pst_block since the last reference update.
            int counter = 0;

            // Latest interval value per channel from get10minFlicker.
            float[] Pinst1 = new float[nPerformChannels];    //temp_Pst1
            // Running sum of the cubes currently held in Pinst_sqr.
            double[] sum_Pst3 = new double[nPerformChannels];              //Pst15min

            // Per channel, the filtered output arrays collected since the last boundary; this is
            // the input to get10minFlicker.
            List<double[]>[] RegionalPinst = new List<double[]>[nPerformChannels];


            // Samples past the split point of a boundary record. They are prepended to the next
            // record's block so no samples are lost between intervals; null when there is nothing
            // to carry.
            float[][] wave_tail = null;//Pinst_temp[0]

            float[][] wave = new float[nPerformChannels][];           //block
            double[][] block_down = new double[nPerformChannels][];   //block_down

            double[][] new_block1 = new double[nPerformChannels][];   //new_block1
            double[][] new_block2 = new double[nPerformChannels][];   //new_block2
            double[][] new_block3 = new double[nPerformChannels][];   //new_block3
            double[][] new_block4 = new double[nPerformChannels][];   //new_block4


            List<float[]> block_data = new List<float[]>();

            List<float>[] Pinst_reult = new List<float>[nPerformChannels];                //Pst values
            List<float>[] Instant_tenmin_block = new List<float>[nPerformChannels];      //Instant_tenmin

            float[][] Pinst_sqr = new float[nPerformChannels][];      //temp_inst
            int iNum_sqr = 12;                          //Num_inst_sqr

            //Pinst
            double[] buttern_HP = IECFilterHelper.getHPButterworthCoeff_Flicker(nSamplesPerCycle, HPOrder);
            // All four coefficient sets are built for 32 samples per cycle, matching the
            // decimation requested when each record is read.
            double[] buttern_LP = IECFilterHelper.getLPButterworthCoeff_Flicker(nSamplesPerCycle);

            double[] w_i = IECFilterHelper.getWeighCoeff_Array(nSamplesPerCycle);
            double[] w_iip = IECFilterHelper.getLPSlidingCoeff_Flicker(nSamplesPerCycle);

            //Firstpart

            double[][] lp_buttern1 = new double[nPerformChannels][];
            double[][] hp_buttern1 = new double[nPerformChannels][];

            double[][] lp_w_i = new double[nPerformChannels][];

            double[][] lp_w_iip = new double[nPerformChannels][];
            double[][] rise_frac_lp_w_iip = new double[nPerformChannels][];

            // These histories are carried between records. frac_fil1, frac_fil3, frac_fil5 and
            // rise_frac_lp_w_iip hold the last inputs of each stage; frac_fil2, frac_fil4, lp_w_i
            // and lp_w_iip hold its last outputs and are passed as filter state. Their initial
            // sizes only set the zero history for the first record; after that, each is resized to
            // half its stage's coefficient count minus one.
            double[][] frac_fil1 = new double[nPerformChannels][];
            double[][] frac_fil2 = new double[nPerformChannels][];
            double[][] frac_fil3 = new double[nPerformChannels][];
            double[][] frac_fil4 = new double[nPerformChannels][];
            double[][] frac_fil5 = new double[nPerformChannels][];


            for (int k = 0; k < nPerformChannels; k++)
            {
                lp_w_i[k] = new double[4];

                lp_w_iip[k] = new double[1];

                frac_fil1[k] = new double[1];
                frac_fil2[k] = new double[1];

                frac_fil3[k] = new double[6];
                frac_fil4[k] = new double[6];

                frac_fil5[k] = new double[4];
                rise_frac_lp_w_iip[k] = new double[1];
                RegionalPinst[k] = new List<double[]>();
                Instant_tenmin_block[k] = new List<float>();
                Pinst_reult[k] = new List<float>();
                Pinst_sqr[k] = new float[iNum_sqr];

                //setting the whole channel to -999
                for (int wkr = 0; wkr < nM_Records; wkr++)
                {
                    // All three sections of channel k start at -999, so records that never receive
                    // a value are marked as missing.
                    a_Flicker[wkr + (nM_Records * 3) * k] = -999;
                    a_Flicker[wkr + nM_Records + (nM_Records * 3) * k] = -999;
                    a_Flicker[wkr + (2 * nM_Records) + (nM_Records * 3) * k] = -999;

                }

            }



            while (nCounter < nM_Records)
            {

                var record = TheDataSource.GetRecord(nCounter - 1, true);
                block_data = new List<float[]>();

                for (int k = 0; k < nPerformChannels; k++)
                {

                    block_data.Add(record.ReadDecimatedWaveVoltage(tempInfos[k].Channel, fM_Scale, true, 32)); //step1: move the window
                    wave[k] = block_data[k].ToArray(); //block                                                 

                }

                //Arrange a complete array for calculation and assign blockdown values
                if (wave_tail != null)
                {
                    // The tail cut from the previous boundary record is placed in front of this
                    // record's samples.
                    for (int k = 0; k < nPerformChannels; k++)
                    {
                        float[] comb_waves = new float[wave[k].Length + wave_tail[k].Length];
                        Array.Copy(wave_tail[k], 0, comb_waves, 0, wave_tail[k].Length);
                        Array.Copy(wave[k], 0, comb_waves, wave_tail[k].Length, wave[k].Length);

                        wave[k] = new float[comb_waves.Length];
                        Array.Copy(comb_waves, 0, wave[k], 0, comb_waves.Length);
                    }
                }

                //step1.Assert network voltage /quasi-stationary 
                var record_ACRMS = record.ReadACVoltage(fM_Scale, nM_Channels, fM_Scale);

                // Channel k's RMS value is read at k*3+1. On the first record the reference is set
                // directly from it, so normalisation has a value before any average exists.
                for (int k = 0; k < nPerformChannels; k++)
                {
                    if (nCounter == 1)
                    {
                        Vrms10min_block[k] = record_ACRMS[k * 3 + 1];
                    }

                    Pst_block[k] += record_ACRMS[k * 3 + 1];
                }

                // Create 3s intervals for setting Vref2
                counter += 1;
                // Every loadingCounter records, the reference becomes the mean of the summed
                // readings. Example: after 30 records the sum divided by 30 is used;
                // loadingCounter then becomes 300, so from then on the reference is refreshed
                // every 300 records.
                if (counter == loadingCounter)
                {
                    for (int k = 0; k < nPerformChannels; k++)
                    {
                        Vrms10min_block[k] = Pst_block[k] / loadingCounter;
                        Pst_block[k] = 0;

                    }
                    counter = 0;
                    if (loadingCounter == 30)
                    {
                        loadingCounter = loadingCounter * 10;
                    }
                }

                //split the block at the end of the current interval
                if (nCounter >= start_Pinst && nIterationCounter > 0)
                {
                    // At a boundary record after the first boundary, samples before end_Pinst
                    // belong to the finishing interval and the rest go to wave_tail. The split
                    // index is raised to at least 6 samples.
                    int nBlocksize = 6;
                    if (end_Pinst < nBlocksize) end_Pinst = nBlocksize;

                    wave_tail = new float[nPerformChannels][];
                    for (int k = 0; k < nPerformChannels; k++)
                    {
                        List<float> temp_wave = new List<float>();
                        List<float> temp_wave_tail = new List<float>();

                        for (int i = 0; i < wave[k].Length; i++)
                        {
                            if (i < end_Pinst)
                                temp_wave.Add(wave[k][i]);
                            else
                                temp_wave_tail.Add(wave[k][i]);
                        }

                        wave[k] = temp_wave.ToArray();
                        wave_tail[k] = temp_wave_tail.ToArray();
                        block_down[k] = new double[wave[k].Length];
                    }
                }
                else if (wave_tail == null)
                {
                    // No split and no carried tail: the block is used as read.
                    for (int k = 0; k < nPerformChannels; k++)
                        block_down[k] = new double[wave[k].Length];
                }
                else
                {
                    // The tail was already prepended above, so it is dropped to keep it from being
                    // added a second time.
                    wave_tail = null;
                    for (int k = 0; k < nPerformChannels; k++)
                        block_down[k] = new double[wave[k].Length];
                }

                //Calculate inst. values for both channels

                for (int k = 0; k < nPerformChannels; k++)
                {
                    for (int i = 0; i < wave[k].Length; i++)
                    {
                        // Every phase is normalised by its own reference RMS times √2.
                        // Squaring then acts as the demodulator.
                        block_down[k][i] = Convert.ToDouble(wave[k][i]) / (Vrms10min_block[k] * 1.4142);
                        block_down[k][i] = block_down[k][i] * block_down[k][i];
                    }
                }


                // The blocks are extended with the tail of the previous block so that the IIR filters
                // start from the correct initial values.

                for (int k = 0; k < nPerformChannels; k++)
                {
                    // Each stage follows the same pattern. It prepends the saved input history,
                    // filters with the saved output history as state, then keeps the last
                    // (coefficient count / 2 - 1) outputs and inputs for the next record. The
                    // histories are replaced only after the filter call has used the old ones.
                    new_block1[k] = new double[block_down[k].Length + frac_fil1[k].Length];
                    Array.Copy(frac_fil1[k], 0, new_block1[k], 0, frac_fil1[k].Length);           //add previous values
                    Array.Copy(block_down[k], 0, new_block1[k], frac_fil1[k].Length, block_down[k].Length);

                    // Stage 1, high-pass. lp_buttern1 is reused as the working buffer through all
                    // stages.
                    lp_buttern1[k] = IECFilterHelper.Filter_Waveform_Function(new_block1[k], buttern_HP, frac_fil2[k]);    //highpass filter

                    frac_fil2[k] = new double[buttern_HP.Length / 2 - 1];
                    frac_fil1[k] = new double[buttern_HP.Length / 2 - 1];

                    int start1 = lp_buttern1[k].Length - buttern_HP.Length / 2 + 1;
                    Array.Copy(lp_buttern1[k], start1, frac_fil2[k], 0, buttern_HP.Length / 2 - 1);
                    int start2 = new_block1[k].Length - buttern_HP.Length / 2 + 1;
                    Array.Copy(new_block1[k], start2, frac_fil1[k], 0, buttern_HP.Length / 2 - 1);

                    hp_buttern1[k] = new double[lp_buttern1[k].Length];

                    Array.Copy(lp_buttern1[k], 0, hp_buttern1[k], 0, lp_buttern1[k].Length);

                    new_block2[k] = new double[lp_buttern1[k].Length + frac_fil3[k].Length];
                    Array.Copy(frac_fil3[k], 0, new_block2[k], 0, frac_fil3[k].Length);
                    Array.Copy(lp_buttern1[k], 0, new_block2[k], frac_fil3[k].Length, lp_buttern1[k].Length);
                    lp_buttern1[k] = IECFilterHelper.Filter_Waveform_Function(new_block2[k], buttern_LP, frac_fil4[k]);//lowpass filter

                    frac_fil4[k] = new double[buttern_LP.Length / 2 - 1];
                    frac_fil3[k] = new double[buttern_LP.Length / 2 - 1];

                    int start3 = lp_buttern1[k].Length - buttern_LP.Length / 2 + 1;
                    // Keeps the copy start inside the output when the output is shorter than the
                    // low-pass history.
                    if (start3 < 0)
                        start3 = 0;
                    Array.Copy(lp_buttern1[k], start3, frac_fil4[k], 0, buttern_LP.Length / 2 - 1);
                    int start4 = new_block2[k].Length - buttern_LP.Length / 2 + 1;
                    Array.Copy(new_block2[k], start4, frac_fil3[k], 0, buttern_LP.Length / 2 - 1);
                    Array.Copy(lp_buttern1[k], 0, hp_buttern1[k], 0, lp_buttern1[k].Length);

                    new_block3[k] = new double[lp_buttern1[k].Length + frac_fil5[k].Length];
                    Array.Copy(frac_fil5[k], 0, new_block3[k], 0, frac_fil5[k].Length);
                    Array.Copy(lp_buttern1[k], 0, new_block3[k], frac_fil5[k].Length, lp_buttern1[k].Length);
                    // Stage 3, weighting filter, applied to the low-pass output.
                    lp_buttern1[k] = IECFilterHelper.Filter_Waveform_Function(new_block3[k], w_i, lp_w_i[k]);  //weighting filter

                    lp_w_i[k] = new double[w_i.Length / 2 - 1];
                    frac_fil5[k] = new double[w_i.Length / 2 - 1];
                    int start5 = lp_buttern1[k].Length - w_i.Length / 2 + 1;
                    Array.Copy(lp_buttern1[k], start5, lp_w_i[k], 0, w_i.Length / 2 - 1);
                    int start6 = new_block3[k].Length - w_i.Length / 2 + 1;
                    Array.Copy(new_block3[k], start6, frac_fil5[k], 0, w_i.Length / 2 - 1);
                    Array.Copy(lp_buttern1[k], 0, new_block3[k], 0, lp_buttern1[k].Length);
                }

                for (int k = 0; k < nPerformChannels; k++)
                {
                    //Squaring
                    for (int i = 0; i < lp_buttern1[k].Length; i++)
                    {
                        lp_buttern1[k][i] = lp_buttern1[k][i] * lp_buttern1[k][i];
                    }

                    // hp_buttern1 keeps the squared signal, so its last samples can become the
                    // input history of the sliding-mean stage after lp_buttern1 is overwritten.
                    Array.Copy(lp_buttern1[k], 0, hp_buttern1[k], 0, lp_buttern1[k].Length);

                    new_block4[k] = new double[lp_buttern1[k].Length + rise_frac_lp_w_iip[k].Length];
                    Array.Copy(rise_frac_lp_w_iip[k], 0, new_block4[k], 0, rise_frac_lp_w_iip[k].Length);
                    Array.Copy(lp_buttern1[k], 0, new_block4[k], rise_frac_lp_w_iip[k].Length, lp_buttern1[k].Length);
                    // Stage 4, sliding mean over the squared weighted signal.
                    lp_buttern1[k] = IECFilterHelper.Filter_Waveform_Function(new_block4[k], w_iip, lp_w_iip[k]);  //sliding mean filter

                    lp_w_iip[k] = new double[w_iip.Length / 2 - 1];
                    rise_frac_lp_w_iip[k] = new double[w_iip.Length / 2 - 1];
                    int start7 = lp_buttern1[k].Length - w_iip.Length / 2 + 1;
                    Array.Copy(lp_buttern1[k], start7, lp_w_iip[k], 0, w_iip.Length / 2 - 1);
                    int start8 = hp_buttern1[k].Length - w_iip.Length / 2 + 1;
                    Array.Copy(hp_buttern1[k], start8, rise_frac_lp_w_iip[k], 0, w_iip.Length / 2 - 1);

                    //Scaling factor
                    for (int i = 0; i < lp_buttern1[k].Length; i++)
                    {
                        // The constant scale is applied after the histories were saved, so the
                        // carried filter state stays unscaled.
                        lp_buttern1[k][i] = lp_buttern1[k][i] * 1.2082e6;
                    }

                }

                //separates the inst. values
                for (int k = 0; k < nPerformChannels; k++)
                {

                    // Records before nStartup are not collected, which gives the filter histories
                    // time to settle; their per-record entries stay at -999.
                    if (nCounter < nStartup)
                    {
                        a_Flicker[nCounter + nM_Records] = -999;
                        continue;
                    }

                    RegionalPinst[k].Add(lp_buttern1[k]); //gives inst. waveform              

                    // The per-record maximum has two uses: Pinst_max sets the histogram range in
                    // get10minFlicker, and a clamped copy goes to the middle section.
                    double maxmod = lp_buttern1[k].Max();
                    if (Pinst_max[k] < maxmod)
                    {
                        Pinst_max[k] = maxmod;
                    }


                    a_Flicker[nCounter + nM_Records + (nM_Records * 3) * k] = Convert.ToSingle(maxmod);

                    // Only the stored per-record value is limited to 10; Pinst_max and
                    // RegionalPinst keep the unclamped data.
                    if (a_Flicker[nCounter + nM_Records + (nM_Records * 3) * k] > 10)
                    {
                        a_Flicker[nCounter + nM_Records + (nM_Records * 3) * k] = 10;
                    }


                }

                if (nCounter >= start_Pinst)     // Comput Pinst max (2s) and Pst (10min)  
                {
                    // An interval is evaluated only when a previous boundary exists
                    // (nIterationCounter > 0). A boundary equal to nM_Records + 1 is not
                    // evaluated.
                    if (nIterationCounter > 0 && start_Pinst != nM_Records + 1)
                    {

                        // nIterationCounter becomes the boundary just reached, and
                        // start_Pinst/end_Pinst advance by one pair; if no pair remains, they keep
                        // their old values.
                        nIterationCounter = start_Pinst;
                        nRecord_PLT += 2;
                        if (nRecord_PLT < UTC10MinTicks.Length)
                        {
                            start_Pinst = UTC10MinTicks[nRecord_PLT];
                            end_Pinst = UTC10MinTicks[nRecord_PLT + 1];
                        }

                        for (int k = 0; k < nPerformChannels; k++)
                        {
                            // 1000 coarse bins are used. The resulting value is written to the
                            // records from the boundary just reached up to the next boundary.
                            Pinst1[k] = get10minFlicker(RegionalPinst[k], Pinst_max[k], 1000);

                            Instant_tenmin_block[k].Add(Pinst1[k]);

                            for (int i = nIterationCounter; i < start_Pinst; i++)
                            {
                                a_Flicker[i + (nM_Records * 2) + (nM_Records * 3) * k] = Pinst1[k];
                            }
                        }


                        //sliding window for Pst
                        if (nSquareCounter < iNum_sqr)
                        {
                            // Fill phase of the twelve-value window: each cube is stored and added
                            // to the sum.
                            for (int k = 0; k < nPerformChannels; k++)
                            {
                                Pinst_sqr[k][nSquareCounter] = Pinst1[k] * Pinst1[k] * Pinst1[k];
                                sum_Pst3[k] = sum_Pst3[k] + Pinst_sqr[k][nSquareCounter];
                            }
                            nSquareCounter += 1;
                        }
                        else
                        {
                            // Full window: the oldest cube is subtracted, the array is shifted
                            // left by one, and the new cube is appended. This keeps sum_Pst3 equal
                            // to the sum of the twelve stored cubes.
                            for (int k = 0; k < nPerformChannels; k++)
                            {
                                sum_Pst3[k] = sum_Pst3[k] - Pinst_sqr[k][0];
                                float[] tmp_Pinst_Pst = new float[iNum_sqr - 1];
                                Array.Copy(Pinst_sqr[k], 1, tmp_Pinst_Pst, 0, iNum_sqr - 1);
                                Array.Copy(tmp_Pinst_Pst, 0, Pinst_sqr[k], 0, iNum_sqr - 1);
                                Pinst_sqr[k][iNum_sqr - 1] = Pinst1[k] * Pinst1[k] * Pinst1[k];
                                sum_Pst3[k] = sum_Pst3[k] + Pinst_sqr[k][iNum_sqr - 1];
                            }
                        }

                        // Once twelve values exist, the sliding value is the cube root of their
                        // mean. Example: eleven values of 0 and one of 2 give a cube sum of 8, a
                        // mean of 0.667 and a result of about 0.874.
                        if (nSquareCounter == iNum_sqr)
                        {

                            ind_Pst1 = nIterationCounter;
                            // The written range ends at the boundary after the next one, or at the
                            // last pair's record number when the array has no such entry.
                            if (nRecord_PLT + 2 > UTC10MinTicks.Length - 1)
                            {
                                end_Pst1 = UTC10MinTicks[UTC10MinTicks.Length - 2];
                            }
                            else
                            {
                                end_Pst1 = UTC10MinTicks[nRecord_PLT + 2];
                            }

                            for (int k = 0; k < nPerformChannels; k++)
                            {
                                double sum_Pst_mean = sum_Pst3[k] / iNum_sqr;
                                double exponent = 0.3333333333;
                                double Pst_init = Math.Pow(sum_Pst_mean, exponent);

                                Pinst_reult[k].Add(Convert.ToSingle(Pst_init));

                                for (int i = ind_Pst1; i < end_Pst1; i++)
                                {
                                    a_Flicker[i + k * 3 * nM_Records] = Convert.ToSingle(Pst_init);       //how the plot is seen
                                }
                            }
                        }
                    }
                    else
                    {

                        // First boundary: nothing is evaluated. The boundary is only recorded so
                        // that the next one closes a complete interval.
                        nIterationCounter = start_Pinst;
                        nRecord_PLT += 2;
                        if (nRecord_PLT < UTC10MinTicks.Length)
                        {
                            start_Pinst = UTC10MinTicks[nRecord_PLT];
                            end_Pinst = UTC10MinTicks[nRecord_PLT + 1];
                        }
                    }

                    for (int k = 0; k < nPerformChannels; k++)
                    {
                        // Collection restarts at every boundary, including the first.
                        RegionalPinst[k].Clear();
                        Pinst_max[k] = 0;
                    }
                }

                // Cancellation discards all results computed so far.
                if (pf.Cancelled) return null;

                pf.ReportSpecific((double)nCounter / (double)nM_Records, IECFunctions.ActionType.ComputingFlicker);

                nCounter += 1;

            }


            return a_Flicker;
        } //calculate
    }
}
