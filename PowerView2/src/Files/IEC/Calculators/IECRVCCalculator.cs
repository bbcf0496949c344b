/*
 * Detects rapid voltage change events on up to three voltage channels and returns per-record AC
 * voltage values for display. Calculate reads each channel record by record and smooths the
 * waveform with a second-order recursive filter to find zero crossings. It turns the raw samples
 * between crossings into RMS values over two half cycles, one value per crossing, and keeps a
 * sliding window of FundFreq + 1 of them. An event opens when any window value strays from the
 * window mean by more than one threshold and closes when all values are back within a tighter one.
 * Filter history, crossing positions and half-cycle energies pass from one record to the next in
 * two-element arrays. The collected events are sorted and thinned by FilterRVCFlags, which walks
 * records through Advanced_Flag_Data and keeps only flags that start a run of flagged records; the
 * result is stored on the data source and also returned through the ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Files.IEC.Calculators
{
    public static class IECRVCCalculator
    {
        #region PUBLIC HELPER METHODS

        #region REFINE RVC FLAGS
        /// <summary>
        /// Decides whether record_index is covered by the flag at dips_swells_flag_index, moving
        /// the index forward past flags that are already finished. The index and end-of-list state
        /// come back through the aux outs, and flag_next_meas_aux asks the caller to treat the next
        /// record as flagged too. Example with samp_index_12_cyc_end 3072 and a flag from record 20
        /// sample 100 to record 22 sample 500: record 20 hits the start case (100 &lt; 3072,
        /// covered), record 21 the spanning case (covered), and record 22 the finish case (500 &lt;
        /// 3072, not covered, index advances).
        /// </summary>
        private static bool Advanced_Flag_Data(IECRVCFlag[] RVCFlags, int record_offset, int record_index, bool end_of_flag_record, int dips_swells_flag_index, bool increment_counter, int samp_index_12_cyc_end, out int dips_swells_flag_index_aux, out bool end_of_flag_record_aux, out bool flag_next_meas_aux)
        {
            bool output;

            // The flag finishes in this record. It counts as covering the record only when its
            // finish sample reaches samp_index_12_cyc_end, and in that case the next record is
            // flagged as well.
            if (RVCFlags[dips_swells_flag_index].FinishRecordNumber > record_offset && RVCFlags[dips_swells_flag_index].FinishRecordNumber == record_index)
            {
                if (RVCFlags[dips_swells_flag_index].StartRecordNumber == RVCFlags[dips_swells_flag_index].FinishRecordNumber && RVCFlags[dips_swells_flag_index].StartRecordSampleNumber < samp_index_12_cyc_end && RVCFlags[dips_swells_flag_index].FinishRecordSampleNumber >= samp_index_12_cyc_end)
                {
                    output = true;
                    flag_next_meas_aux = true;
                }
                else if (RVCFlags[dips_swells_flag_index].FinishRecordSampleNumber < samp_index_12_cyc_end)
                {
                    output = false;
                    flag_next_meas_aux = false;
                }
                else if (RVCFlags[dips_swells_flag_index].StartRecordNumber != RVCFlags[dips_swells_flag_index].FinishRecordNumber && RVCFlags[dips_swells_flag_index].FinishRecordSampleNumber >= samp_index_12_cyc_end)
                {
                    output = true;
                    flag_next_meas_aux = true;
                }
                else
                {
                    output = true;
                    flag_next_meas_aux = true;
                }

                // A finished flag is consumed here. If it was the last one, end_of_flag_record is
                // raised instead, and the caller uses that to stop scanning.
                if (dips_swells_flag_index + 1 < RVCFlags.Length)
                {
                    if (increment_counter)
                        dips_swells_flag_index += 1;
                }
                else
                    end_of_flag_record = true;
            }
            else if (RVCFlags[dips_swells_flag_index].StartRecordNumber > record_offset && RVCFlags[dips_swells_flag_index].StartRecordNumber == record_index)
            {
                // The flag starts in this record. If it starts before the record's last sample it
                // covers this record; otherwise only the next record is marked through
                // flag_next_meas_aux.
                if (RVCFlags[dips_swells_flag_index].StartRecordSampleNumber < samp_index_12_cyc_end)
                {
                    output = true;
                    flag_next_meas_aux = false;
                }
                else
                {
                    output = false;
                    flag_next_meas_aux = true;
                }
            }
            else if (RVCFlags[dips_swells_flag_index].StartRecordNumber < record_index && RVCFlags[dips_swells_flag_index].FinishRecordNumber > record_index)
            {
                // The flag starts before this record and ends after it, so the whole record is
                // covered.
                output = true;
                flag_next_meas_aux = false;
            }
            else if (RVCFlags[dips_swells_flag_index].StartRecordNumber < record_index && RVCFlags[dips_swells_flag_index].FinishRecordNumber < record_index)
            {
                // The current flag ended before this record. Skip forward until a flag is found
                // that is not wholly earlier, or until the list runs out, leaving the result
                // false.
                output = false;
                flag_next_meas_aux = false;
                bool loop = true;

                while (loop && !end_of_flag_record)
                {
                    if (dips_swells_flag_index + 1 < RVCFlags.Length)
                    {
                        if (increment_counter)
                            dips_swells_flag_index += 1;
                    }
                    else
                        end_of_flag_record = true;

                    if (RVCFlags[dips_swells_flag_index].StartRecordNumber < record_index && RVCFlags[dips_swells_flag_index].FinishRecordNumber < record_index)
                    {
                        loop = true;
                    }
                    else
                    {
                        // The recursive call classifies the record against the newly reached flag.
                        // It writes the aux outs directly, and the assignments after the if-chain
                        // then overwrite them with this frame's local index and end state.
                        output = Advanced_Flag_Data(RVCFlags, record_offset, record_index, end_of_flag_record, dips_swells_flag_index, increment_counter, samp_index_12_cyc_end, out dips_swells_flag_index_aux, out end_of_flag_record_aux, out flag_next_meas_aux);
                        loop = false;
                    }
                }
            }
            else
            {
                // The flag starts after this record, so the record is not covered and the index
                // stays put.
                output = false;
                flag_next_meas_aux = false;
            }

            dips_swells_flag_index_aux = dips_swells_flag_index;
            end_of_flag_record_aux = end_of_flag_record;
            return output;
        }

        /// <summary>
        /// Sorts the detected flags by start record and start sample, then walks records from
        /// Nominal_Freq / 12 to the record count, asking Advanced_Flag_Data whether each record is
        /// flagged. Consecutive flagged records form a run, and when a run closes its first record
        /// is added to Keeps. Only flags whose StartRecordNumber equals a kept run start survive,
        /// so a second flag that begins inside the same run is dropped. The sort swaps elements of
        /// TheFlags in place.
        /// </summary>
        private static IECRVCFlag[] FilterRVCFlags(Sources.IECDataSource TheDataSource, IECRVCFlag[] TheFlags)
        {
            int numVAmounts = TheDataSource.GetVAmount();
            int SampPerCyc = TheDataSource.GetSamplesPerCycle();
            int CycPerRec = TheDataSource.GetCyclesPerRecord();
            int RecAmount = TheDataSource.GetRecordAmount();
            int Nominal_Freq;

            // Nominal_Freq is 100 below 55 Hz and 120 otherwise. Divided by 12 it gives the first
            // record examined and the record offset passed to Advanced_Flag_Data: 8 for 100 and 10
            // for 120.
            if (TheDataSource.GetFrequency() < 55)
                Nominal_Freq = 100;
            else
                Nominal_Freq = 120;

            int sample_number_12_cycles_end = SampPerCyc * CycPerRec; //total number of samples in a record
            bool flag_found = false; //flag tells if flag event is found
            bool flag_next_meas = false;
            bool RVCFlags_loop = false;
            bool inFlags = false;
            int flag_index = 0;
            int startRec = 1;
            bool end_of_flag_record = false;
            int dips_swells_flag_index_aux = 0;

            //Flags may appear out of order, sort them by start record and start sample.
            HashSet<int> Keeps = new HashSet<int>();

            // Repeated adjacent swaps until a full pass makes none, a bubble sort that is
            // quadratic in the flag count.
            bool loop = true;
            while (loop)
            {
                loop = false;
                for (int index = 1; index < TheFlags.Length; index++)
                {
                    if (TheFlags[index].StartRecordNumber < TheFlags[index - 1].StartRecordNumber || (TheFlags[index].StartRecordNumber == TheFlags[index - 1].StartRecordNumber && TheFlags[index].StartRecordSampleNumber < TheFlags[index - 1].StartRecordSampleNumber))
                    {
                        IECRVCFlag temp = TheFlags[index];
                        TheFlags[index] = TheFlags[index - 1];
                        TheFlags[index - 1] = temp;
                        loop = true;
                    }
                }
            }

            // With no flags at all the first pass through the loop below jumps straight to the
            // last record, so Keeps stays empty.
            if (TheFlags.Length < 1)
                RVCFlags_loop = true;
            else
                RVCFlags_loop = false;
            for (int record_index = Nominal_Freq / 12; record_index <= RecAmount; record_index++)
            {
                // The previous call asked for this record to count as flagged without consulting
                // the flag list again.
                if (flag_next_meas)
                {
                    flag_found = true;
                    flag_next_meas = false;
                }
                else if (RVCFlags_loop)
                {
                    // The flag list is exhausted. Setting record_index to RecAmount makes this the
                    // final pass, and the false result closes any run still open.
                    flag_found = false;
                    record_index = RecAmount;
                }
                else
                {
                    // RVCFlags_loop is passed as the incoming end-of-list state, and the updated
                    // index and end state are read back from the out parameters.
                    flag_found = Advanced_Flag_Data(TheFlags, Nominal_Freq / 12, record_index, RVCFlags_loop, flag_index, true, sample_number_12_cycles_end, out dips_swells_flag_index_aux, out end_of_flag_record, out flag_next_meas);
                    RVCFlags_loop = end_of_flag_record;
                    flag_index = dips_swells_flag_index_aux;
                }

                // The first flagged record of a run is remembered as its start.
                if (flag_found)
                {
                    if (!inFlags)
                        startRec = record_index;
                    inFlags = true;
                }
                // The first unflagged record after a run commits the run's start record.
                if (inFlags && !flag_found)
                {
                    Keeps.Add(startRec);
                    inFlags = false;
                }
            }

            //Keep only the flags whose start record was retained
            return TheFlags.Where(flag => Keeps.Contains(flag.StartRecordNumber)).ToArray();
        }
        #endregion

        #endregion

        #region PUBLIC CALCULATION METHODS
        /// <summary>
        /// Runs the detection over every channel, then fills YData and replaces RVCFlags with the
        /// filtered flag list, which is also saved to storage. Returns null if the progress form is
        /// cancelled. Flags are numbered by channel starting at 1, and positions are given as
        /// record number, sample index and a projected PPS counter value.
        /// </summary>
        public static float[] Calculate(Sources.IECDataSource TheDataSource, float[] flag_settings, int[] UTC10MinTicks, int[] tenSec_Array, Forms.IEC.IECProgressForm pf,
                                        ref int[] Flag10SecRecord_Array, ref int[] Flag12Record_Array, ref int[] Flag180Record_Array, ref int[] Flag10MinRecord_Array, ref int[] FlagTwoHourRecord_Array, ref IECRVCFlag[] RVCFlags)
        {
            int numVAmounts = TheDataSource.GetVAmount();
            float vScale = TheDataSource.GetVScale();
            int SampPerCyc = TheDataSource.GetSamplesPerCycle();
            int CycPerRec = TheDataSource.GetCyclesPerRecord();
            int RecordAmount = TheDataSource.GetRecordAmount();
            // At most three voltage channels are processed, even if the source reports more.
            int num_chan = Math.Min(numVAmounts, 3);

            // YData holds one block of RecordAmount values per channel: channel c (0-based) at c *
            // RecordAmount + record index.
            float[] YData = new float[RecordAmount * num_chan];

            RMSRecords.RMSRecord rec_ptr;
            int samples_per_record = (SampPerCyc * CycPerRec);
            float[] flag_data = TheDataSource.Storage.GetY_Flag_Data_Combined(0f);
            int i = 1;
            int totalSamp = RecordAmount * samples_per_record;

            int[] TransitionPoints = null; //positions of all first point at which the sign changes
            int[] previous_transitions = null;
            int numTransitions = 0;
            int firstCheckValue = 0;
            int transitionOffset = 0;

            uint[] PPScounter = new uint[2];

            float th1Value, th2Value;

            int FundFreq;
            if (TheDataSource.GetFrequency() < 55)
                FundFreq = 100;
            else
                FundFreq = 120;

            // Example: flag_settings[1] = 230 and flag_settings[9] = 0.94 give a start threshold
            // th1MinTh2 = 0.06 * 230 = 13.8. With flag_settings[10] = 0.01, th1PlusTh2 = 2.3, so
            // an event ends only when every window value is within 13.8 - 2.3 = 11.5 of the mean.
            float DeltaT = 1 - flag_settings[9];
            th2Value = flag_settings[10];
            if (flag_settings[0] == 0)
                th1Value = flag_settings[1];
            else
                th1Value = flag_settings[1];

            float th1MinTh2 = DeltaT * th1Value;
            float th1PlusTh2 = th2Value * th1Value;

            List<IECRVCFlag> tempRVCFlags = new List<IECRVCFlag>();

            // The window and its three companion arrays hold FundFreq + 1 entries, 101 or 121.
            // SampleNo, SampleIndex and PPSCounter record the record, sample and PPS position of
            // each window value, with index 0 the oldest.
            float[] window = new float[FundFreq + 1];
            int[] SampleNo = new int[FundFreq + 1];
            int[] SampleIndex = new int[FundFreq + 1];
            int[] PPSCounter = new int[FundFreq + 1];
            float window_sum = 0;
            float width_mean = 0;
            float gMax = 0;
            float gMin = 0;
            bool continueFlag = true;
            bool startFlag = false;
            bool endPairFlag = false;
            bool insideComputed = false;
            bool inFlags = false;
            int startIndex = 0;
            int startSample = 0;
            int startRec = 0;
            int startPPScounter = 0;
            int startRecSample = 0;
            int endRecSample = 0;
            int endRec = 0;
            int endIndex = 0;
            int endPPScounter = 0;
            int refRec = 0;
            int refSample = 0;
            int refPPScounter = 0;
            float maxWidth = 0;
            float widthMean = 0;
            float startWidthMean = 0;
            bool startPairFlag = false;

            float[] waveformArray = null;
            float[] aux_array = null;
            float[] filtered_array_1 = null;
            float[] filtered_array_2 = null;
            float[] previous_filtered = null;
            float[] previous_array = null;
            float[] pos_sign_array = null;
            float[] previous_pos_sign = null;

            int counter = 0;
            int FlagIndex = 0;
            bool start10Minute = true;
            double estimated_PPS_freq = 0;

            double[] filter_coef = new double[6];

            // The coefficients are used as b0..b2 in slots 0-2, a0 in slot 3 and a1..a2 in slots
            // 4-5 by the filter loop below.
            filter_coef = Helpers.IECFilterHelper.get_Butterworth_Coef(SampPerCyc);

            Framework.ChannelInfo[] ChanInfos = new Framework.ChannelInfo[num_chan];
            ChanInfos[0] = new Framework.ChannelInfo(Framework.ChannelType.V, PQProFramework.Data.Info.Channel.One);
            if (num_chan > 1)
            {
                ChanInfos[1] = new Framework.ChannelInfo(Framework.ChannelType.V, PQProFramework.Data.Info.Channel.Two);
                if (num_chan > 2)
                    ChanInfos[2] = new Framework.ChannelInfo(Framework.ChannelType.V, PQProFramework.Data.Info.Channel.Three);
            }

            int c1 = 0;
            foreach (Framework.ChannelInfo ChanInfo in ChanInfos)
            {
                c1++;

                // All window, detection and carry-over state is reset per channel, so events never
                // span channels. tempRVCFlags keeps accumulating across channels.
                counter = 0;
                window_sum = 0;
                continueFlag = true;
                startFlag = false;
                endPairFlag = false;
                inFlags = false;
                startPairFlag = false;
                previous_array = null;
                previous_filtered = null;
                previous_pos_sign = null;
                previous_transitions = null;
                Array.Clear(window, 0, window.Length);
                Array.Clear(SampleNo, 0, SampleNo.Length);
                Array.Clear(SampleIndex, 0, SampleIndex.Length);
                Array.Clear(PPSCounter, 0, PPSCounter.Length);

                FlagIndex = 0;
                // flag_data is read in groups of eight values; at least one full group is needed
                // before any interval checks are made.
                if (flag_data.Length > 7)
                    start10Minute = false;
                else
                    start10Minute = true;
                // Record i - 1 is read, so i runs from 1 to RecordAmount - 1.
                for (i = 1; i < RecordAmount && i * samples_per_record < totalSamp; i++)
                {
                    rec_ptr = TheDataSource.GetRecord(i - 1, true);
                    waveformArray = rec_ptr.ReadWaveVoltage(ChanInfo.Channel, vScale, true);

                    PPScounter[0] = rec_ptr.getPPScounter();
                    PPScounter[1] = rec_ptr.getPPScounter_prev();

                    // Counter ticks per step, taken from the difference between this record's PPS
                    // counter and the previous one. A smaller current value is treated as a wrap
                    // and the constant is added first. The divisor uses integer arithmetic, for
                    // example 256 / 2 * 12 / 12 = 128.
                    if (PPScounter[1] > PPScounter[0])
                        estimated_PPS_freq = (PPScounter[0] + 1.3333333333333334e+08 - PPScounter[1]) / (SampPerCyc / 2 * CycPerRec / 12);
                    else
                        estimated_PPS_freq = (long)(PPScounter[0] - PPScounter[1]) / (SampPerCyc / 2 * CycPerRec / 12);

                    // The last two raw samples of the previous record are prepended so the
                    // filter's x[j-1] and x[j-2] terms bridge the record boundary.
                    if (previous_array == null)
                    {
                        aux_array = new float[waveformArray.Length];
                        Array.Copy(waveformArray, 0, aux_array, 0, waveformArray.Length);
                    }
                    else
                    {
                        aux_array = new float[previous_array.Length + waveformArray.Length];
                        Array.Copy(previous_array, 0, aux_array, 0, previous_array.Length);
                        Array.Copy(waveformArray, 0, aux_array, previous_array.Length, waveformArray.Length);
                    }

                    if (previous_filtered == null)
                    {
                        filtered_array_1 = new float[samples_per_record];
                        firstCheckValue = 0;
                    }
                    else
                    {
                        filtered_array_1 = new float[previous_filtered.Length + samples_per_record];
                        Array.Copy(previous_filtered, 0, filtered_array_1, 0, previous_filtered.Length);
                        firstCheckValue = previous_filtered.Length;
                    }

                    // Direct-form recursive filter: y[j] = (b0 x[j] + b1 x[j-1] + b2 x[j-2] - a1
                    // y[j-1] - a2 y[j-2]) / a0. It starts at j = 2 because two history values are
                    // needed, so the first record's first two outputs stay zero.
                    for (int j = 2; j < samples_per_record + firstCheckValue; j++)
                    {
                        double filtered_value = (filter_coef[0] * aux_array[j]) + (filter_coef[1] * aux_array[j - 1]) + (filter_coef[2] * aux_array[j - 2]);
                        filtered_array_1[j] = (float)((filtered_value - filter_coef[4] * filtered_array_1[j - 1] - filter_coef[5] * filtered_array_1[j - 2]) / filter_coef[3]);
                    }

                    // After the first record, filtered_array_2 is filtered_array_1 shifted right
                    // by one place, with the previous filtered_array_2's last value in slot 0.
                    if (previous_filtered == null)
                    {
                        filtered_array_2 = new float[filtered_array_1.Length];
                        Array.Copy(filtered_array_1, 0, filtered_array_2, 0, filtered_array_1.Length);
                    }
                    else
                    {
                        float temp_value = filtered_array_2[filtered_array_2.Length - 1];
                        filtered_array_2 = new float[filtered_array_1.Length];
                        filtered_array_2[0] = temp_value;
                        Array.Copy(filtered_array_1, 0, filtered_array_2, 1, filtered_array_1.Length - 1);
                    }

                    numTransitions = 0;
                    List<int> TempList = new List<int>();
                    // The previous record's last two crossings, already shifted negative, are put
                    // at the front. transitionOffset (2) then points to the first new crossing.
                    if (previous_transitions == null)
                        transitionOffset = 0;
                    else
                    {
                        TempList.Add(previous_transitions[0]);
                        TempList.Add(previous_transitions[1]);
                        transitionOffset = previous_transitions.Length;
                    }
                    int initial_sample = 1;
                    // The first record starts its crossing scan at sample 6, so the zero start-up
                    // values of the filter do not produce false crossings.
                    if (i == 1)
                        initial_sample = 6;
                    for (int j = initial_sample; j < samples_per_record; j++)
                    {
                        // A crossing is a change of sign between consecutive filtered samples,
                        // with zero counted on either side. The stored position is j - 1.
                        if ((filtered_array_2[j - 1] <= 0 && filtered_array_2[j] > 0) || (filtered_array_2[j - 1] >= 0 && filtered_array_2[j] < 0))
                        {
                            numTransitions++;
                            TempList.Add(j - 1);
                        }
                    }
                    TransitionPoints = TempList.ToArray();

                    // With fewer than three crossings no RMS value can be formed. Only the two raw
                    // and filtered carry samples are kept, and the crossing and energy history is
                    // dropped.
                    if (numTransitions < 3)
                    {
                        previous_array = new float[2];
                        previous_filtered = new float[2];
                        Array.Copy(waveformArray, waveformArray.Length - 2, previous_array, 0, 2);
                        Array.Copy(filtered_array_2, filtered_array_2.Length - 2, previous_filtered, 0, 2);
                        previous_pos_sign = null;
                        previous_transitions = null;
                        numTransitions = 0;
                    }
                    else
                    {
                        int start_waveform = 0;
                        if (previous_pos_sign == null)
                            pos_sign_array = new float[numTransitions];
                        else
                        {
                            pos_sign_array = new float[previous_pos_sign.Length + numTransitions];
                            Array.Copy(previous_pos_sign, 0, pos_sign_array, 0, previous_pos_sign.Length);
                            start_waveform = previous_pos_sign.Length;
                        }
                        // Adds the energy from the record start up to the first new crossing to
                        // the carried half-cycle energy in slot 1. This completes the half cycle
                        // that straddled the record boundary.
                        if (i != 1)
                            if (TransitionPoints.Length > 2)
                                for (int j = 0; j < TransitionPoints[2] - 1; j++)
                                    pos_sign_array[1] += waveformArray[j] * waveformArray[j];
                        // Each slot gets the sum of squared raw samples between two consecutive
                        // crossings, which is one half cycle's energy.
                        for (int j = 0; j < numTransitions - 1; j++)
                        {
                            pos_sign_array[j + start_waveform] = 0;
                            for (int k = TransitionPoints[j + start_waveform] - 1; k < TransitionPoints[j + 1 + start_waveform] - 1; k++)
                            {
                                // A crossing at position 0 gives k = -1, which refers to the last
                                // sample of the previous record kept in previous_array[1].
                                if (k == -1)
                                    pos_sign_array[j + start_waveform] += previous_array[1] * previous_array[1];
                                else
                                    pos_sign_array[j + start_waveform] += waveformArray[k] * waveformArray[k];
                            }
                        }
                        // The last slot holds the partial half cycle from the last crossing to the
                        // end of the record. It is completed by the next record via the slot-1
                        // step above.
                        pos_sign_array[numTransitions + start_waveform - 1] = 0;
                        for (int j = TransitionPoints[numTransitions + start_waveform - 1] - 1; j < samples_per_record; j++)
                            pos_sign_array[numTransitions + start_waveform - 1] += waveformArray[j] * waveformArray[j];

                        for (int j = 0; j < numTransitions - 2; j++)
                        {
                            // RMS over two adjacent half cycles: the square root of their combined
                            // energy divided by the samples spanned. Example: two half cycles of
                            // 128 samples, each with energy 128 * 230^2, give sqrt(2 * 128 * 52900
                            // / 256) = 230.
                            float half_period_squared_sum = (float)Math.Sqrt((pos_sign_array[j] + pos_sign_array[j + 1]) / (TransitionPoints[j + 2] - TransitionPoints[j]));
                            if (counter <= FundFreq) //window not full yet, fill it
                            {
                                window[counter] = half_period_squared_sum;
                                window_sum = window_sum + half_period_squared_sum;
                                width_mean = window_sum / (counter + 1);
                            }
                            else //Update the moving average width calculation
                            {
                                // Once the window is full it slides: the oldest value is dropped
                                // from the sum and every companion array shifts together, so index
                                // 0 keeps describing the oldest value.
                                window_sum = window_sum - window[0];
                                Array.Copy(window, 1, window, 0, FundFreq);
                                window[FundFreq] = half_period_squared_sum;
                                window_sum = window_sum + half_period_squared_sum;
                                width_mean = window_sum / (FundFreq + 1);
                                Array.Copy(SampleNo, 1, SampleNo, 0, FundFreq);
                                SampleNo[FundFreq] = i;
                                Array.Copy(SampleIndex, 1, SampleIndex, 0, FundFreq);
                                SampleIndex[FundFreq] = TransitionPoints[j + transitionOffset + 2] - 1;
                                Array.Copy(PPSCounter, 1, PPSCounter, 0, FundFreq);
                                // The PPS position is projected back from the record's counter
                                // using the samples remaining after the entry's sample index.
                                PPSCounter[FundFreq] = (int)(PPScounter[0] - (samples_per_record - SampleIndex[FundFreq]) * estimated_PPS_freq);
                            }
                            // Each group stores the start record at offset 0, start sample at 1,
                            // end record at 5 and end sample at 6. While the current record is
                            // inside the group's interval, insideComputed suppresses recording a
                            // new event.
                            if (flag_data.Length > 7 && !start10Minute)
                            {
                                if ((i == flag_data[FlagIndex * 8] && startRecSample >= flag_data[FlagIndex * 8 + 1]) || (i == flag_data[FlagIndex * 8 + 5] && endRecSample <= flag_data[FlagIndex * 8 + 6]))
                                {
                                    insideComputed = true;
                                    startFlag = false;
                                }
                                else if (i > flag_data[FlagIndex * 8] && i < flag_data[FlagIndex * 8 + 5])
                                {
                                    insideComputed = true;
                                    startFlag = false;
                                }
                                else if (i > flag_data[FlagIndex * 8 + 5] || (i == flag_data[FlagIndex * 8 + 5] && endRecSample > flag_data[FlagIndex * 8 + 6]))
                                {
                                    insideComputed = false;
                                    // Past the current group's end, move to the next group, or
                                    // stop interval checks when no full group remains.
                                    if ((FlagIndex + 1) * 8 + 7 < flag_data.Length)
                                        FlagIndex += 1;
                                    else
                                        start10Minute = true;
                                }
                                else
                                    insideComputed = false;
                            }
                            else
                                insideComputed = false;
                            if (counter > FundFreq) //window is full
                            {
                                bool insideFlag = true;
                                if (continueFlag)
                                {
                                    // Start test: any window value further than th1MinTh2 from the
                                    // mean marks an event.
                                    for (int k = 0; k < FundFreq + 1; k++)
                                        if (Math.Abs(window[k] - width_mean) > th1MinTh2)
                                            insideFlag = false;
                                    if (!insideFlag)
                                    {
                                        inFlags = true;
                                        startPairFlag = false;
                                    }
                                }
                                else
                                {
                                    // End test with hysteresis: the event ends only when every
                                    // value is within th1MinTh2 - th1PlusTh2 of the mean.
                                    for (int k = 0; k < FundFreq + 1; k++)
                                        if (Math.Abs(window[k] - width_mean) > (th1MinTh2 - th1PlusTh2))
                                            insideFlag = false;
                                    if (insideFlag)
                                    {
                                        endPairFlag = true;
                                        inFlags = false;
                                    }
                                    else
                                        endPairFlag = false;
                                    // The end position, the reference position (oldest window
                                    // entry) and the magnitudes are captured once per event.
                                    // startPairFlag blocks repeats until the next start.
                                    if (!inFlags && !startPairFlag)
                                    {
                                        startPairFlag = true;
                                        endRec = i;
                                        endIndex = TransitionPoints[j + 2 + transitionOffset] - 1;
                                        endPPScounter = (int)(PPScounter[0] - (samples_per_record - endIndex) * estimated_PPS_freq);
                                        refRec = SampleNo[0];
                                        refSample = SampleIndex[0];
                                        refPPScounter = PPSCounter[0];
                                        // maxWidth is the larger distance of the extreme RMS
                                        // values seen during the event from the current window
                                        // mean. widthMean is how far the mean has moved since the
                                        // event began.
                                        maxWidth = (float)Math.Max((decimal)Math.Abs(gMax - width_mean), (decimal)Math.Abs(gMin - width_mean));
                                        widthMean = Math.Abs(width_mean - startWidthMean);
                                    }
                                }
                            }
                            if (continueFlag && counter > FundFreq && inFlags) //TRUE flag starts and we were "outside"
                            {
                                continueFlag = false;
                                if (!insideComputed)
                                {
                                    startFlag = true;
                                    // A negative position is a carried crossing from the previous
                                    // record, so adding samples_per_record expresses it in that
                                    // record's sample numbering.
                                    if (TransitionPoints[j + transitionOffset] < 0)
                                        startIndex = TransitionPoints[j + transitionOffset] + samples_per_record;
                                    else
                                        startIndex = TransitionPoints[j + transitionOffset];
                                    startSample = counter;
                                    startRec = i;
                                    startPPScounter = (int)(PPScounter[0] - (samples_per_record - startIndex) * estimated_PPS_freq);
                                    startWidthMean = width_mean;
                                    gMax = gMin = half_period_squared_sum;
                                }
                            }
                            else if (!continueFlag && counter > FundFreq + startSample && endPairFlag) //TRUE flag ends
                            {
                                // An end is accepted only after more than FundFreq values have
                                // passed since the start. For example, with FundFreq 100 and
                                // startSample 250, the end must come at counter 351 or later. An
                                // event started inside a flag_data interval clears the state but
                                // adds no flag.
                                continueFlag = true;
                                endPairFlag = false;
                                if (startFlag)
                                {
                                    startFlag = false;
                                    tempRVCFlags.Add(new IECRVCFlag(c1, startRec, startIndex, startPPScounter, maxWidth, widthMean, refRec, refSample, refPPScounter, endRec, endIndex, endPPScounter));
                                }

                            }
                            // Running minimum and maximum of the RMS values while an event is
                            // open, used for maxWidth.
                            if (startFlag)
                            {
                                if (half_period_squared_sum < gMin)
                                    gMin = half_period_squared_sum;
                                else if (half_period_squared_sum > gMax)
                                    gMax = half_period_squared_sum;
                            }
                            counter++; //counts the number of points as they go through
                        }
                        // The last two raw samples, filtered values, half-cycle energies and
                        // crossings are kept for the next record.
                        previous_array = new float[2];
                        previous_filtered = new float[2];
                        previous_pos_sign = new float[2];
                        previous_transitions = new int[2];
                        Array.Copy(waveformArray, waveformArray.Length - 2, previous_array, 0, 2);
                        Array.Copy(filtered_array_2, filtered_array_2.Length - 2, previous_filtered, 0, 2);
                        Array.Copy(pos_sign_array, pos_sign_array.Length - 2, previous_pos_sign, 0, 2);
                        Array.Copy(TransitionPoints, TransitionPoints.Length - 2, previous_transitions, 0, 2);
                        // Crossing positions become negative offsets relative to the next record's
                        // first sample.
                        previous_transitions[0] -= samples_per_record;
                        previous_transitions[1] -= samples_per_record;
                        numTransitions = 0;
                        // Cancellation and progress are checked only after records that had at
                        // least three crossings. Progress is the fraction of channel-records done
                        // across all channels.
                        if (pf.Cancelled)
                            return null;
                        pf.ReportSpecific(Convert.ToDouble((c1 - 1) * RecordAmount + i) / Convert.ToDouble(num_chan * RecordAmount), IECFunctions.ActionType.ComputingRVC);
                    }
                }

                // An event still open when the channel's records run out is closed at the last
                // sample of the last record read. It uses the oldest window entry as its
                // reference.
                if (startFlag)
                    tempRVCFlags.Add(new IECRVCFlag(c1, startRec, startIndex, startPPScounter, maxWidth, widthMean, SampleNo[0], SampleIndex[0], PPSCounter[0], i, samples_per_record - 1, (int)PPScounter[0]));
            }

            // Elements 1, 4 and 7 of each record's AC voltage array are written to the blocks for
            // channels 1, 2 and 3.
            TheDataSource.GetRecords(0, RecordAmount, false, (index, rec) =>
            {
                float[] temp = rec.ReadACVoltage(vScale, num_chan, 0);
                YData[index] = temp[1];
                if (num_chan > 1)
                {
                    YData[RecordAmount + index] = temp[4];
                    if (num_chan > 2)
                        YData[RecordAmount * 2 + index] = temp[7];
                }

                return true;
            });

            // Flags from all channels are sorted and reduced together.
            RVCFlags = FilterRVCFlags(TheDataSource, tempRVCFlags.ToArray());
            TheDataSource.Storage.SetRVCFlags(RVCFlags);

            return YData;
        }
        #endregion
    }
}
