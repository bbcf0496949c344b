/*
 * Exports data from an open recording file to a CSV text file, running as a BackgroundWorker so
 * that callers can cancel it. WriteCSV writes the header block and then, for each requested
 * quantity, asks the File object for data. It then spins on the shared finished flag, sleeping and
 * pumping Windows messages, until the File's WorkComplete event reaches file_WorkComplete. That
 * handler appends comma-terminated values to the per-row strings in lines, or in currentString for
 * current harmonics. Meanwhile WriteCSV writes the matching column-name row to the stream and
 * builds a second units row in titles. When every quantity is done, the rows are written with
 * their trailing comma removed and both event handlers are detached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Collections;

namespace PowerView2
{
    /// <summary>
    /// One instance serves one WriteCSV call. The constructor attaches the File event handlers and
    /// WriteCSV detaches them at its end, so any later results from the same File no longer reach
    /// this object.
    /// </summary>
    public class CSVWriter: BackgroundWorker
    {
        /// <summary>
        /// The source of all data, channel counts and settings. Its WorkComplete event feeds
        /// file_WorkComplete and its progressToReport event feeds file_progressToReport.
        /// </summary>
        private File file;
        private string[] currentString; //global variable representing line items for each row

        /// <summary>
        /// Holds one string per output row, built up by appending comma-terminated fields. WriteCSV
        /// allocates it, or the first demand/cost result does when it is still null. Rows left null
        /// or empty are not written.
        /// </summary>
        private string[] lines;
        /// <summary>
        /// The demand integration period in minutes, taken from the DemandForm. It sets the time
        /// step between demand/cost rows and is passed to getRMSData.
        /// </summary>
        private int interval;
        /// <summary>
        /// Per-channel selection flags from the ReportForm, indexed from 0. The same index selects
        /// voltage channel k+1 and current channel k+1.
        /// </summary>
        private bool[] reportChannels;
        /// <summary>
        /// Three flags that choose which of the Min, Avg and Max blocks are written, in the order
        /// of the mAvg labels.
        /// </summary>
        private bool[] reportMMA;
        /// <summary>
        /// The first record of the requested range. Harmonic and waveform results subtract it from
        /// their record number to get a row index.
        /// </summary>
        private int startRecord;
        /// <summary>
        /// Filters used when only whole-order harmonics are exported: one keeps even orders, the
        /// other keeps odd orders.
        /// </summary>
        private bool harmEven;
        private bool harmOdd;
        /// <summary>
        /// When true, current harmonic rows also carry the phase angle after each magnitude.
        /// </summary>
        private bool showAngs;
        /// <summary>
        /// Set when the lowest requested harmonic is 0. The DC value is then written in its own
        /// column ahead of the harmonic bins.
        /// </summary>
        private bool dcharm;
        private int numCSVHarm; //the number of rows for harmonics
        /// <summary>
        /// The number of bins per harmonic order: the chunk count for interharmonics, otherwise 1.
        /// It is also the denominator of the bin step.
        /// </summary>
        private int numCSVWave;
        /// <summary>
        /// The lowest exported bin, as a harmonic order. When the user asks for 0 it is replaced by
        /// one bin step, 1/numCSVWave.
        /// </summary>
        private double minCSVHarm;
        /// <summary>
        /// Supplies the integration interval and the rate periods used to scale cost rows.
        /// </summary>
        private DemandForm demandForm;
        /// <summary>
        /// The value passed to ReportProgress: 100 per quantity, minus 100 in harmonic mode.
        /// </summary>
        private int max;
        /// <summary>
        /// Gates file_progressToReport. It is false during the first harmonic quantity and is set
        /// to true after each quantity has been processed.
        /// </summary>
        private bool report;
        /// <summary>
        /// True for a per-interval (daily) demand/cost summary, false for a per-day (weekly)
        /// summary.
        /// </summary>
        private bool daily;
        /// <summary>
        /// The export window from the ReportForm. Demand rows step from start, rounded down to an
        /// interval boundary; daily rows continue while the time is before end.
        /// </summary>
        private DateTime start;
        private DateTime end;
        /// <summary>
        /// The rated current passed to getRMSData for TDD quantities.
        /// </summary>
        private float tddI;
        /// <summary>
        /// The path of the CSV being written, set at the start of WriteCSV.
        /// </summary>
        public string fileName;

        /// <summary>
        /// Must run before WriteCSV for demand or cost reports. Otherwise interval stays 0, and the
        /// row timing expression start.Minute % interval throws DivideByZeroException.
        /// </summary>
        public void SetDemandForm(DemandForm df)
        {
            demandForm = df;
            interval = df.getInterval();
        }

        /// <summary>
        /// The handshake between WriteCSV and file_WorkComplete. WriteCSV clears it before each
        /// data request and waits until the handler sets it back to true. It starts true, so a wait
        /// with no pending request returns at once.
        /// </summary>
        bool finished = true;

        /// <summary>
        /// Attaches the two File event handlers and enables cancellation. A caller's CancelAsync
        /// then sets CancellationPending, which WriteCSV checks between quantities and between
        /// harmonic records.
        /// </summary>
        public CSVWriter(File File, float tddRatedI)
        {
            tddI = tddRatedI;
            file = File;
            // The handlers stay attached until the end of WriteCSV. Each finished request on this
            // File therefore calls back into this instance.
            file.WorkComplete += new File.WorkCompleteHandler(file_WorkComplete);
            file.progressToReport += new File.ReportProgressHandler(file_progressToReport);
            this.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Forwards File progress as a ReportProgress call that always carries the fixed value max
        /// and ignores the ProgressArgs. Nothing is reported while report is false.
        /// </summary>
        void file_progressToReport(object sender, ProgressArgs ps)
        {
            if (report == true)
            {
                ReportProgress(max);
            }
        }

        /// <summary>
        /// Receives each finished data request and appends its values to the row strings. The
        /// layout depends on the quantity code: demand/cost summaries, harmonics, event waveforms,
        /// or the general RMS, power and waveform cases. Most branches read YData channel-major, so
        /// the value for channel c at record r is at c * numRecords + r. Setting finished at the
        /// end releases the wait loop in WriteCSV.
        /// </summary>
        void file_WorkComplete(object sender, WorkCompleteArgs wc)
        {
            // An error result carries its Exception in extraInfo. It is rethrown to whatever code
            // raised WorkComplete.
            if (wc.code.quantity == QUANTITY.ERROR)
            {
                throw ((Exception)wc.extraInfo);
            }

            if (wc.code.qualifier == QUALIFIER.DEMAND || wc.code.qualifier == QUALIFIER.COST)
            {
                // Channels per record, derived from the channel-major layout. For example, 288
                // values over 96 records gives 3 channels.
                int numchannels = wc.YData.Length / wc.numRecords;
                bool isRecompute = false;

                // For demand/cost results, extraInfo holds a bool. False selects the recompute
                // layout, in which each value is scaled by a rate from demandForm.
                if ((bool)wc.extraInfo == false)
                {
                    isRecompute = true;
                }

                int lineCount = 0;

                // Demand and cost exports do not allocate rows in WriteCSV, so the first result
                // creates them, one per record. Later quantities append to the same rows.
                if (lines == null)
                {
                    lines = new string[wc.numRecords];
                }

                List<float> periodList = new List<float>();
                List<int> timesList = new List<int>();
                // cycle counts rows within the current rate period, and times is the rate that
                // applies to them.
                int cycle = 0;
                float times = 0;
                // getTimesRunThroughPeriods returns an ArrayList. Element 0 is a list of row
                // counts and element 3 a list of rates, in matching order, and times starts at the
                // first rate.
                if (isRecompute)
                {
                    ArrayList x = demandForm.getTimesRunThroughPeriods(start, end);
                    periodList = (List<float>)x[3];
                    timesList = (List<int>)x[0];
                    cycle = 0;
                    times = periodList[0];
                }

                if (daily == true)
                {
                    // Rounds start down to an interval boundary in minutes. For example, start
                    // 10:07 with a 15-minute interval removes 7 % 15 = 7 minutes, giving 10:00;
                    // seconds are kept.
                    DateTime time = start.AddMinutes(start.Minute % interval * -1);
                    string decimals = "0.0000";
                    while (time < end)
                    {
                        // Only the first quantity to reach a row adds its date and time. Later
                        // quantities append after them.
                        if (lines[lineCount] == null)
                        {
                            lines[lineCount] = time.ToString("yyyy/MM/dd") + "," + time.ToString("HH:mm:ss") + ",";
                        }
                        if (isRecompute == true)
                        {
                            // The recompute row layout is the rate, then each channel's value
                            // times the rate, then each channel's unscaled value. This matches the
                            // COST header order built in WriteCSV.
                            lines[lineCount] += times.ToString(decimals) + ",";
                            for (int c = 0; c < numchannels; c++)
                            {
                                lines[lineCount] += (wc.YData[wc.numRecords * c + lineCount] * times).ToString(decimals) + ",";
                            }
                            for (int c = 0; c < numchannels; c++)
                            {
                                lines[lineCount] += wc.YData[wc.numRecords * c + lineCount].ToString() + ",";
                            }
                            // Moves to the next rate after timesList[0] + 1 rows. With a count of
                            // 3, cycle reaches 4 on the fourth row, so the lists shift and times
                            // takes the next rate.
                            cycle++;
                            if (cycle > timesList[0])
                            {
                                cycle = 0;
                                timesList.RemoveAt(0);
                                periodList.RemoveAt(0);
                                times = periodList[0];
                            }
                        }
                        else
                        {
                            // A plain demand row holds one unscaled value per channel.
                            for (int c = 0; c < numchannels; c++)
                            {
                                lines[lineCount] += wc.YData[wc.numRecords * c + lineCount].ToString() + ",";
                            }
                        }
                        // One row per interval until end. lineCount indexes both the output row
                        // and the record inside YData.
                        time = time.AddMinutes(interval);
                        lineCount++;
                    }
                }
                else
                {
                    // Weekly summary: one row per day, each holding the per-channel sum of that
                    // day's interval records.
                    DateTime time = start.AddMinutes(start.Minute % interval * -1);
                    int recordcount = 0;
                    while (lineCount < wc.numRecords)
                    {
                        float[] arraySum = new float[numchannels];
                        // The weekday this row covers. The inner loop stops when stepping by
                        // interval crosses into another weekday.
                        DayOfWeek prevDay = time.DayOfWeek;
                        // Only the first quantity creates the row's date field. Later quantities
                        // append their sums to it.
                        if (lines[recordcount] == null)
                        {
                            lines[recordcount] = time.ToString("yyyy/MM/dd") + ",";
                            // A Sunday row after the first is prefixed with two line breaks, which
                            // leaves blank lines between weeks in the file.
                            if (lineCount > 0 && time.DayOfWeek == DayOfWeek.Sunday)
                            {
                                lines[recordcount] = "\n\n" + lines[recordcount];
                            }
                        }
                        while (time.DayOfWeek == prevDay)
                        {
                            try
                            {
                                if (isRecompute == false)
                                {
                                    // Channels are summed from the highest down. Once lineCount
                                    // passes the last record, the first access, at index
                                    // numchannels * numRecords, throws before any lower channel
                                    // picks up a value from the next channel's block. The catch
                                    // then ends the day.
                                    for (int c = numchannels - 1; c >= 0; c--)
                                    {
                                        arraySum[c] += wc.YData[wc.numRecords * c + lineCount];
                                    }
                                }
                                else
                                {
                                    for (int c = numchannels - 1; c >= 0; c--)
                                    {
                                        arraySum[c] += wc.YData[wc.numRecords * c + lineCount] * times;
                                    }
                                    // The same rate-period stepping as the daily path, advanced
                                    // once per record.
                                    cycle++;
                                    if (cycle > timesList[0])
                                    {
                                        cycle = 0;
                                        timesList.RemoveAt(0);
                                        periodList.RemoveAt(0);
                                        times = periodList[0];
                                    }
                                }
                                lineCount++;
                                time = time.AddMinutes(interval);
                            }
                            catch (Exception)
                            {
                                break;
                            }
                        }
                        // Sums are written with the default float-to-string conversion, without a
                        // fixed number of decimals.
                        for (int c = 0; c < numchannels; c++)
                        {
                            lines[recordcount] += arraySum[c] + ",";
                        }
                        // recordcount counts day rows. Unused rows at the end of lines stay null
                        // and are skipped when the file is written.
                        recordcount++;
                    }
                }
            }

            else if (wc.code.qualifier == QUALIFIER.HARMONICS)
            {
                // Harmonic results hold maxCode channels, each with totalChannels bins in a row.
                // Bin h of channel k is therefore at k * totalChannels + h.
                int maxCode;
                if (wc.code.quantity == QUANTITY.VOLTAGE)
                {
                    maxCode = file.getNumVChan();
                }
                else
                {
                    maxCode = file.getNumIChan();
                }
                int cHarmCount = numCSVHarm; //the number of rows for harmonics
                float[] cHarmAngs = file.GetHarmAngles();
                int totalChannels = wc.YData.Length / maxCode;
                string[] cLines;
                // When WriteCSV has allocated currentString, current results go there, to be
                // interleaved with the voltage rows before writing. Otherwise every result goes
                // into lines.
                if (wc.code.quantity != QUANTITY.VOLTAGE && currentString != null)
                {
                    cLines = currentString;
                }
                else
                {
                    cLines = lines;
                }
                // Values from GetDCHarm for this record, one per channel. They are written before
                // the harmonic bins when the range starts at 0.
                float[] harmAngs = file.GetDCHarm(wc.recordNum, wc.code.quantity == QUANTITY.VOLTAGE);
                // Turns the file record number into a row index relative to the first exported
                // record.
                wc.recordNum = wc.recordNum - startRecord;
                if (dcharm == true)
                {
                    for (int c = 0; c < harmAngs.Length; c++)
                    {
                        if (reportChannels[c])
                        {
                            cLines[wc.recordNum] += harmAngs[c] + ",";
                        }
                    }
                }
                // Walks cHarmCount bins starting at bin index round(minCSVHarm * numCSVWave) - 1.
                // For whole orders 2 to 15, the start is 1 and the count 14, so indices 1 to 14
                // are orders 2 to 15. With 10 bins per order and a requested minimum of 0,
                // minCSVHarm is 0.1 and the start is 0, so index 0 is bin 0.1.
                for (int harmCounter = (int)Math.Round(minCSVHarm * numCSVWave) - 1; harmCounter < cHarmCount + (int)Math.Round(minCSVHarm * numCSVWave) - 1; harmCounter++)
                {
                    for (int channelCounter = 0; channelCounter < maxCode; channelCounter++)
                    {
                        // Interharmonic exports keep every bin. Whole-order exports keep only even
                        // or odd orders as selected, where harmCounter + 1 is the order.
                        if (numCSVWave > 1 || ((harmEven == true && (harmCounter + 1) % 2 == 0) || ((harmOdd == true) && (harmCounter + 1) % 2 == 1)))
                        {
                            if (reportChannels[channelCounter])
                            {
                                cLines[wc.recordNum] += wc.YData[channelCounter * totalChannels + harmCounter] + ",";
                                // Angles use the same channel and bin index as the magnitudes,
                                // with one decimal, and are written only for current.
                                if (showAngs == true && wc.code.quantity == QUANTITY.CURRENT)
                                {
                                    cLines[wc.recordNum] += cHarmAngs[channelCounter * totalChannels + harmCounter].ToString("0.0") + ",";
                                }
                            }
                        }
                    }
                }
            }
            else if (wc.code.tabtype == TABTYPE.CURRENT_INRUSH || wc.code.tabtype == TABTYPE.VOLTAGE_SPIKE || wc.code.tabtype == TABTYPE.VOLTAGE_UO)
            {
                // Event waveforms: every selected channel of every sample, in channel order.
                // The rows were numbered in advance by WriteCSV.
                int maxCode;
                if (wc.code.quantity == QUANTITY.VOLTAGE)
                {
                    maxCode = file.getNumVChan();
                }
                else
                {
                    maxCode = file.getNumIChan();
                }

                // num is the number of samples per channel. Row c receives sample c of each
                // selected channel, taken from that channel's block.
                for (int num = wc.YData.Length / maxCode, c = 0; c < num; c++)
                {
                    for (int channelCounter = 0; channelCounter < maxCode; channelCounter++)
                    {
                        if (reportChannels[channelCounter])
                        {
                            // The event rows already start with their sample number, written by
                            // WriteCSV.
                            lines[c] += wc.YData[channelCounter * num + c] + ",";
                        }
                    }
                }
            }
            else
            {
                // chans is how many channel blocks the result holds. It is the voltage channel
                // count by default and the current count for current-based quantities.
                // Line-to-line voltage has 1 block on connection type 1 and 3 otherwise.
                int chans = file.getNumVChan();
                if (wc.code.quantity == QUANTITY.CURRENT
                    || wc.code.qualifier == QUALIFIER.POWER
                    || wc.code.quantity == QUANTITY.POWER_FACTOR
                    || wc.code.quantity == QUANTITY.THDI)
                {
                    chans = file.getNumIChan();
                }
                else if (wc.code.quantity == QUANTITY.LL_VOLTAGE)
                {
                    if (file.GetConnection() == 1)
                    {
                        chans = 1; //Split-Phase
                    }
                    else
                    {
                        chans = 3; //others
                    }
                }

                // This branch handles quantities stored with Min/Avg/Max blocks per channel.
                if (wc.code.qualifier != QUALIFIER.POWER
                    && wc.code.quantity != QUANTITY.IT
                    && wc.code.quantity != QUANTITY.TIF
                    && wc.code.second_qualifier != SECOND_QUALIFIER.CH4
                    && wc.code.quantity != QUANTITY.FREQUENCY
                    && wc.code.qualifier != QUALIFIER.UNBAL
                    && wc.code.tabtype != TABTYPE.WAVEFORM
                    && wc.code.quantity != QUANTITY.POWER_FACTOR
                    && wc.code.quantity != QUANTITY.PST
                    && wc.code.quantity != QUANTITY.PLT
                    && wc.code.quantity!= QUANTITY.PF_CH4)
                {
                    // Each channel holds three blocks of numRecords values, read in the order of
                    // reportMMA. For logger type 2 the stride between channels drops to
                    // numRecords.
                    int increase = wc.numRecords * 3; //shortened version of: wc.YData.Length / 4
                    if (file.GetLogger() == 2)
                    {
                        increase = wc.numRecords;
                    }
                    for (int c = 0; c < wc.numRecords; c++)
                    {
                        for (int channelCounter = 0; channelCounter < chans; channelCounter++)
                        {
                            if (reportChannels[channelCounter])
                            {
                                if (reportMMA[0] == true)
                                {
                                    // For example, with 100 records, channel index 1 and record 5,
                                    // the three values are read at 305, 405 and 505.
                                    lines[c] += wc.YData[channelCounter * increase + c] + ",";
                                }
                                if (reportMMA[1] == true)
                                {
                                    lines[c] += wc.YData[channelCounter * increase + c + wc.numRecords] + ",";
                                }
                                if (reportMMA[2] == true)
                                {
                                    lines[c] += wc.YData[channelCounter * increase + c + wc.numRecords * 2] + ",";
                                }
                            }
                        }
                    }
                }
                else if(wc.code.quantity==QUANTITY.PF_CH4)
                {
                    // The stored value becomes (1 - |x|) with x's sign kept. For example, -0.08
                    // becomes -0.92 and 0.15 becomes 0.85.
                    for (int c = 0; c < wc.numRecords; c++)
                    {
                        int sign = 1;
                        if (wc.YData[c] < 0)
                        {
                            sign = -1;
                        }
                        lines[c] += ((1 - Math.Abs(wc.YData[c])) * sign) + ",";
                    }
                }
                else if (wc.code.second_qualifier == SECOND_QUALIFIER.CH4)
                {
                    // Channel-4 quantities hold a single series, written for every record whatever
                    // the channel selection.
                    for (int c = 0; c < wc.numRecords; c++)
                    {
                        lines[c] += wc.YData[c] + ",";
                    }
                }
                else if (wc.code.qualifier == QUALIFIER.POWER
                    || wc.code.quantity == QUANTITY.TIF
                    || wc.code.quantity == QUANTITY.IT
                    || wc.code.quantity==QUANTITY.PST
                    || wc.code.quantity==QUANTITY.PLT)
                {
                    // For power quantities, a wye connection leaves a single block. Otherwise one
                    // block is added, while fewer than four exist, for the column written
                    // unconditionally below.
                    if (wc.code.qualifier == QUALIFIER.POWER)
                    {
                        if (file.GetConnection() == 2)
                        {//wye
                            chans = 1;
                        }
                        else if (chans < 4)
                        {//delta
                            chans++;
                        }
                    }
                    // PST and PLT hold one block fewer than the voltage channel count.
                    if (wc.code.quantity == QUANTITY.PLT || wc.code.quantity == QUANTITY.PST)
                    {
                        chans--;
                    }
                    for (int c = 0; c < wc.numRecords; c++)
                    {
                        for (int channelCounter = 0; channelCounter < chans; channelCounter++)
                        {
                            // The last block is always written, whatever the selection, and the
                            // others follow reportChannels. For example, with 3 current channels
                            // on delta, chans becomes 4: blocks 0 to 2 are written if selected and
                            // block 3 always.
                            if (channelCounter == chans - 1 || reportChannels[channelCounter])
                            {
                                lines[c] += wc.YData[wc.numRecords * channelCounter + c] + ",";
                            }
                        }
                    }
                }
                else if (wc.code.quantity == QUANTITY.POWER_FACTOR)
                {
                    // Uses the same block-count rules as power: one extra block below four and a
                    // single block on wye. Each value is converted with (1 - |x|), keeping its
                    // sign.
                    if (chans < 4)
                    {
                        chans++;
                    }
                    if (file.GetConnection() == 2)
                    {
                        chans = 1;
                    }
                    for (int sample = 0; sample < wc.numRecords; sample++)
                    {
                        for (int power = 0; power < chans; power++)
                        {
                            if (power == chans - 1 || reportChannels[power])
                            {
                                int sign = 1;
                                if (wc.YData[wc.numRecords * power + sample] < 0)
                                {
                                    sign = -1;
                                }
                                lines[sample] += ((1 - Math.Abs(wc.YData[wc.numRecords * power + sample])) * sign) + ",";
                            }
                        }
                    }
                }
                else if (wc.code.tabtype != TABTYPE.WAVEFORM)
                {
                    // Single-series quantities, such as frequency: the min, avg and max blocks
                    // follow one another, each numRecords long.
                    for (int c = 0; c < wc.numRecords; c++)
                    {
                        if (reportMMA[0])
                        {
                            lines[c] += wc.YData[c].ToString() + ",";
                        }
                        if (reportMMA[1])
                        {
                            lines[c] += wc.YData[wc.numRecords + c] + ",";
                        }
                        if (reportMMA[2])
                        {
                            lines[c] += wc.YData[wc.numRecords * 2 + c] + ",";
                        }
                    }
                }

                else//waveform
                {
                    bool isLL_Voltage = false;
                    if (wc.code.quantity == QUANTITY.LL_VOLTAGE)
                    {
                        isLL_Voltage = true;
                    }

                    // The waveform count and samples per waveform fix how many rows one record
                    // occupies.
                    int numWaves = file.getNumWave();
                    int numSamples = file.getNumSamples();
                    if (numWaves > 12)
                    {//trio -> 512 samples & 1 waveform -> however samples are stored as 512 x/per 10 waveforms
                        numWaves = numWaves / 10;
                    }
                    // Each record fills chunk rows, one per sample of every stored waveform,
                    // starting at row (recordNum - startRecord) * chunk. For example, 1 waveform
                    // of 128 samples for record 5 with start 3 fills rows 256 to 383.
                    int chunk = numWaves * numSamples;
                    int startRTLine = (wc.recordNum - startRecord) * chunk;
                    // True when this record's first row is still empty, so no earlier quantity has
                    // touched it. Its rows then get recordNum + 1 and a 1-based sample number.
                    bool JaggedLinesSucked = lines[startRTLine] == null;
                    for (int c = 0; c < chunk; c++)
                    {
                        if (JaggedLinesSucked == true)
                        {
                            lines[startRTLine + c] = (wc.recordNum + 1).ToString() + "," + (c + 1).ToString() + ",";
                        }
                        // Channel k's samples occupy the block starting at YData[k * chunk].
                        // Channels at or beyond chans are skipped.
                        if (reportChannels[0] == true)
                        {
                            lines[startRTLine + c] += wc.YData[c] + ",";
                        }
                        if (chans > 1 && reportChannels[1] == true)
                        {
                            lines[startRTLine + c] += wc.YData[chunk + c] + ",";
                        }
                        if (chans > 2 && reportChannels[2] == true)
                        {
                            lines[startRTLine + c] += wc.YData[(chunk * 2) + c] + ",";
                        }
                        // Channel 4 follows the chans blocks. It is added only when Ch4 is on and
                        // selected and the quantity is not line-to-line.
                        if (file.IsCh4On() == true && reportChannels[3] == true && isLL_Voltage == false)
                        {
                            lines[startRTLine + c] += wc.YData[chunk * chans + c] + ",";
                        }
                    }
                }
            }
            // Wakes the wait loop in WriteCSV, which then moves on to its next request.
            finished = true;
        }

        /// <summary>
        /// Builds the CSV on the calling thread: the header block, one data request per quantity
        /// with a wait for each, then the data rows. Column names go straight to the stream and
        /// unit labels collect in titles. The first entry of rf.subs decides the report kind:
        /// demand/cost summary, harmonics, event waveform, record-based or waveform. The EVENTS
        /// quantity writes an event list instead of a table.
        /// </summary>
        public void WriteCSV(string csvFile, ReportForm rf)
        {
            fileName = csvFile;
            reportChannels = rf.getChannels();

            // Opens the target for writing and replaces any existing content.
            StreamWriter sw = new StreamWriter(csvFile);
            start = rf.getStart();
            end = rf.getEnd();
            // TableList is the ReportForm's own list, not a copy.
            List<QuantityUUID> TableList = rf.subs;

            List<QuantityUUID> quantityUUIDs = new List<QuantityUUID>();

            // Moves the entries out of rf.subs, which leaves the ReportForm's list empty. If the
            // list was already empty, the quantityUUIDs[0] access below throws
            // ArgumentOutOfRangeException.
            while (TableList.Count > 0)
            {
                quantityUUIDs.Add((QuantityUUID)TableList[0]);
                TableList.RemoveAt(0);
            }

            //csvTitles
            string titles = ",,,";
            // -1 means no event waveform is exported. It is set from the ReportForm only when the
            // second entry is an event type.
            int eventNumber = -1;
            // A daily or weekly entry at the head acts as a summary header. It sets daily and the
            // title text, and is removed before any data request.
            if (quantityUUIDs[0].second_qualifier == SECOND_QUALIFIER.DAILY || quantityUUIDs[0].second_qualifier == SECOND_QUALIFIER.WEEKLY)
            {
                daily = (quantityUUIDs[0].second_qualifier == SECOND_QUALIFIER.DAILY);
                if (quantityUUIDs[0].qualifier == QUALIFIER.DEMAND)
                {
                    sw.WriteLine(quantityUUIDs[0].ToString() + " Demand Summary");
                    if (daily == true)
                    {
                        titles = "Date,Time,";
                    }
                    else
                    {
                        titles = "Date,";
                    }
                }
                else
                {
                    sw.WriteLine(quantityUUIDs[0] + " Watt Demand and Cost Summary");
                    // Cost rows carry a rate column after the date and time.
                    titles = "Date,Time,kW Rate ($),";
                }
                quantityUUIDs.RemoveAt(0);
            }
            else if (quantityUUIDs.Count > 1 && quantityUUIDs[1].qualifier == QUALIFIER.HARMONICS)
            {
                // Interharmonic ranges print orders with three decimals; whole orders print as
                // integers.
                string cframe = "0";
                if (rf.Interharmonics() == true)
                {
                    cframe = "0.000";
                }

                // The range line ends with Interharmonics, Odd or Even, chosen in that order of
                // precedence.
                sw.Write("Harmonic Data from " + rf.getMinHarm().ToString(cframe) + " to " + rf.getMaxHarm().ToString(cframe));
                if (rf.Interharmonics() == true)
                {
                    sw.WriteLine(" Interharmonics");
                }
                else if (rf.GetHarmOddEven(false) == true)
                {
                    sw.WriteLine(" Odd");
                }
                else
                {
                    sw.WriteLine(" Even");
                }
                // In harmonic mode the second header row labels the leading columns.
                titles = "Rec Num,Date,Time,";

                // With more than two entries, current harmonic rows get their own buffer, which is
                // interleaved with the voltage rows before writing.
                if (quantityUUIDs.Count > 2)
                {
                    currentString = new string[rf.getNumRecord()];
                }
            }
            else
            {
                if (quantityUUIDs.Count > 1
                    && (quantityUUIDs[1].tabtype == TABTYPE.CURRENT_INRUSH
                    || quantityUUIDs[1].tabtype == TABTYPE.VOLTAGE_SPIKE
                    || quantityUUIDs[1].tabtype == TABTYPE.VOLTAGE_UO))
                {
                    // The event number selects the event whose samples are fetched and whose date
                    // heads the output.
                    eventNumber = rf.GetEventNum();
                }
                else if (quantityUUIDs[0].tabtype!=TABTYPE.WAVEFORM)
                {
                    // Record-based exports label the leading columns in the second header row,
                    // under the blank name fields written on the first. Waveform exports keep the
                    // default blank fields.
                    titles = "Record,Date,Time,";
                }
            }

            // The header block: source file name, logger serial, a blank line, report title and
            // notes, then two line breaks.
            sw.WriteLine(file.fileName);
            sw.WriteLine(file.GetLoggerSerial());
            sw.WriteLine("");
            sw.WriteLine(rf.GetTitle());
            sw.WriteLine(rf.GetNotes());
            sw.WriteLine("\n");
            // Every quantity other than EVENTS produces a data table. EVENTS is handled in the
            // last branch of this method.
            if (quantityUUIDs.Count > 0 && quantityUUIDs[0].quantity != QUANTITY.EVENTS)
            {
                int totalRecords;
                if (quantityUUIDs[0].tabtype == TABTYPE.WAVEFORM)
                {
                    int numWaves = file.getNumWave();
                    if (numWaves > 12)
                    {//trio -> 512 samples & 1 waveform -> however samples are stored as 512 x/per 10 waveforms
                        numWaves = numWaves / 10;
                    }
                    // One row per sample of every waveform of every record. For example, 128
                    // samples over 10 records with 1 waveform gives 1280 rows.
                    totalRecords = file.getNumSamples() * rf.getNumRecord() * numWaves; //waveforms will need to be offset 
                    lines = new string[totalRecords];
                    // Waveform rows start with the record and sample numbers, so the name row
                    // leads with those two labels.
                    sw.Write("Record, Sample,");
                }
                else if (quantityUUIDs[0].qualifier == QUALIFIER.COST)
                {
                    // Cost summaries start with an integration-period line. It is padded with one
                    // comma per selected channel among the first four, or none on wye, and
                    // followed by three blank fields before the column names.
                    string description = interval.ToString() + " minute Integration Period,";

                    if (file.GetConnection() != 2)
                    {
                        for (int extra = 0; extra < 4; extra++)
                        {
                            if (reportChannels[extra] == true)
                            {
                                description += ",";
                            }
                        }
                    }
                    description += "\n";
                    sw.Write(description + ",,,");
                }
                else if (quantityUUIDs[0].qualifier == QUALIFIER.DEMAND)
                {
                    // Blank fields that line the demand column names up after Date and Time
                    // (daily) or after Date (weekly).
                    if (daily == true)
                    {
                        sw.Write(",,");
                    }
                    else
                    {
                        sw.Write(",");
                    }
                }
                else if (eventNumber != -1)
                {
                    // One row per event cycle for the second entry's event type. The rows are
                    // numbered further down.
                    lines = new string[file.GetNumEventCycles(quantityUUIDs[1].tabtype)];
                    DateTime eventStart = file.GetEventDate(quantityUUIDs[0].tabtype, eventNumber);

                    // The event header holds the event number, its date and its time with
                    // milliseconds, followed by a Waveform label.
                    string csvextra = "Event #," + eventNumber + "\n" + eventStart.ToString("yyyy/MM/dd") + "," + eventStart.ToString("HH:mm:ss.fff") + "\nWaveform";
                    if (quantityUUIDs[0].tabtype != TABTYPE.VOLTAGE_SPIKE)
                    {
                        if (quantityUUIDs[0].tabtype == TABTYPE.VOLTAGE_UO)
                        {
                            csvextra = "Voltage Over/Under\n" + csvextra;
                        }
                        else
                        {
                            csvextra = "Current Inrush\n" + csvextra;
                        }
                        // Non-spike events have an RMS section. One pair of commas per selected
                        // voltage channel, then ",,RMS", moves the RMS label to the right of the
                        // waveform columns.
                        for (int k = 0; k < file.getNumVChan(); k++)
                        {
                            if (reportChannels[k] == true)
                            {
                                csvextra += ",,";
                            }
                        }
                        csvextra += ",,RMS";
                    }
                    else
                    {
                        csvextra = "Voltage Spike\n" + csvextra;
                    }

                    sw.Write(csvextra + "\n");
                    sw.Write("Sample,");
                    for (int v = 1; v <= file.getNumVChan(); v++)
                    {
                        if (reportChannels[v - 1] == true)
                        {
                            sw.Write("V" + v + ",");
                        }
                    }
                    for (int i = 1; i <= file.getNumIChan(); i++)
                    {
                        if (reportChannels[i - 1] == true)
                        {
                            sw.Write("I" + i + ",");
                        }
                    }

                    // Non-spike events add a Time column and a second set of names for the RMS
                    // values, checking all four indices.
                    if (quantityUUIDs[0].tabtype != TABTYPE.VOLTAGE_SPIKE)
                    {
                        sw.Write(",Time,");
                        for (int v = 1; v <= 4; v++)
                        {
                            if (reportChannels[v - 1] == true)
                            {
                                sw.Write("V" + v + ",");
                            }
                        }
                        for (int i = 1; i <= 4; i++)
                        {
                            if (reportChannels[i - 1] == true)
                            {
                                sw.Write("I" + i + ",");
                            }
                        }
                    }
                    // Prefills each row with its 1-based sample number. file_WorkComplete appends
                    // the sample values after it.
                    for (int c = 0; c < lines.Length; c++)
                    {
                        lines[c] = (c + 1).ToString() + ",";
                    }

                }
                else
                {
                    // Record-based rows start with the 1-based record number and the date and time
                    // with milliseconds. These are read from the file for each record from
                    // getStartRecord onward.
                    totalRecords = rf.getNumRecord();
                    lines = new string[totalRecords];
                    int startrecord = rf.getStartRecord();
                    int ivalue = file.getInterval();
                    for (int c = 0; c < totalRecords; c++)
                    {
                        DateTime time = file.GetTimeAt(startrecord);
                        lines[c] = (startrecord + 1).ToString() + "," + time.ToString("yyyy/MM/dd") + "," + time.ToString("HH:mm:ss.fff") + ",";
                        startrecord++;

                    }
                    // Blank name fields over the Record, Date and Time labels of the second header
                    // row.
                    sw.Write(" , , ,");

                }
                // Read here because the min/avg/max branches of file_WorkComplete rely on it once
                // data arrives.
                reportMMA = rf.GetMinMaxAvg();
                PrecisionTable precisiontable = file.GetPrecisionTable();
                // The progress value for ReportProgress; three quantities, for example, give 300.
                // Harmonic mode subtracts 100 and silences file progress until the first quantity
                // is done.
                max = quantityUUIDs.Count * 100;
                if (quantityUUIDs.Count > 1 && quantityUUIDs[1].qualifier == QUALIFIER.HARMONICS)
                {
                    max -= 100;
                    report = false;
                }
                // On a wye connection (type 2), the channel-4 power quantities are dropped. ui is
                // stepped back after each removal so that the entry moved into the freed index is
                // still checked.
                if (file.GetConnection() == 2)
                {
                    for (int ui = 0; ui < quantityUUIDs.Count; ui++)
                    {
                        if (quantityUUIDs[ui].quantity == QUANTITY.WATTS_CH4
                            || quantityUUIDs[ui].quantity == QUANTITY.VA_CH4
                            || quantityUUIDs[ui].quantity == QUANTITY.VAR_CH4
                            || quantityUUIDs[ui].quantity == QUANTITY.PF_CH4)
                        {
                            quantityUUIDs.RemoveAt(ui);
                            ui--;
                        }
                    }
                }

                // For each quantity, request its data and wait, then write its column names and
                // unit labels. Names are written in the same loop order in which the results are
                // appended to the rows.
                foreach (QuantityUUID qs in quantityUUIDs)
                {
                    // Waveforms are fetched one record at a time, requesting File record v + 1 for
                    // loop index v.
                    if (qs.tabtype == TABTYPE.WAVEFORM && qs.qualifier != QUALIFIER.HARMONICS)
                    {
                        startRecord = rf.getStartRecord();
                        int num = startRecord + rf.getNumRecord();
                        for (int v = startRecord; v < num; v++)
                        {
                            // Cleared before each request and polled every 50 ms, with DoEvents
                            // pumping messages between polls, until file_WorkComplete sets it.
                            finished = false;
                            file.getWaveData(qs, v + 1, 1);
                            while (finished == false)
                            {
                                System.Threading.Thread.Sleep(50);
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                    }
                    else if (qs.tabtype == TABTYPE.VOLTAGE_UO ||
                        qs.tabtype == TABTYPE.VOLTAGE_SPIKE ||
                        qs.tabtype == TABTYPE.CURRENT_INRUSH)
                    {
                        // For the voltage RMS of an event, each row gets a time stamp one period
                        // apart, starting 128 periods before the event. At 60 Hz the period is
                        // about 16.67 ms, so the stamps begin about 2.13 s early.
                        if (qs.quantity == QUANTITY.VOLTAGE && qs.second_qualifier == SECOND_QUALIFIER.RMS)
                        {
                            DateTime rmsDate = file.GetEventDate(qs.tabtype, eventNumber);
                            double fPeriod = 1 / file.getFrequency(rmsDate);
                            rmsDate = rmsDate.AddSeconds(-1 * fPeriod * 128); //differences in frequency might cause slight diviations
                            int numRMSSamples = file.getEventRMSSamples(qs.tabtype);
                            for (int recordCount = 0; recordCount < numRMSSamples; recordCount++)
                            {
                                // The leading comma leaves the blank column that separates the
                                // waveform values from the RMS block, under the ",Time," name.
                                lines[recordCount] += "," + rmsDate.ToString("HH:mm:ss.fff") + ",";
                                rmsDate = rmsDate.AddSeconds(fPeriod);
                            }
                        }
                        finished = false;
                        // Event data is requested by 1-based event number, with the same wait as
                        // for waveforms.
                        file.getWaveData(qs, eventNumber + 1, 0);
                        while (finished == false)
                        {
                            System.Threading.Thread.Sleep(50);
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    else if (qs.qualifier == QUALIFIER.HARMONICS)
                    {
                        // Stores the harmonic options in fields because file_WorkComplete reads
                        // them for every record.
                        harmEven = rf.GetHarmOddEven(true);
                        harmOdd = rf.GetHarmOddEven(false);
                        showAngs = rf.ShowAngles();

                        startRecord = rf.getStartRecord();
                        int numRecords = startRecord + rf.getNumRecord();

                        // Uses the same waveform-count reduction as waveform exports. The result
                        // is the record stride in getWaveData and, for interharmonics, the number
                        // of bins per order.
                        int createChunks = file.getNumWave();
                        if (createChunks > 12)
                        {
                            createChunks = createChunks / 10;
                        }
                        int numWaves;
                        if (rf.Interharmonics() == true)
                        {
                            numWaves = createChunks;
                        }
                        else
                        {
                            numWaves = 1;
                        }
                        minCSVHarm = rf.getMinHarm();
                        // A minimum of 0 starts at the first bin above DC, 1/numWaves (for example
                        // 0.1 with 10 bins), and the DC value gets its own column.
                        if (minCSVHarm == 0)
                        {
                            minCSVHarm = (double)1 / numWaves;
                            dcharm = true;
                        }
                        else
                        {
                            dcharm = false;
                        }
                        numCSVWave = numWaves;
                        // The bin count from min to max inclusive, at a step of 1/numWaves. From
                        // 0.1 to 2 with 10 bins, round(1.9 / 0.1) + 1 gives 20; orders 1 to 15
                        // with one bin give 15.
                        numCSVHarm = (int)Math.Round((rf.getMaxHarm() - minCSVHarm) / ((float)1 / (float)numWaves)) + 1;

                        // One request per record, with the first waveform index at v *
                        // createChunks. Cancellation is checked before each request, and the wait
                        // polls every 100 ms.
                        for (int v = startRecord; v < numRecords; v++)
                        {
                            if (CancellationPending == true)
                                break;
                            finished = false;
                            file.getWaveData(qs, v * createChunks, numWaves, minCSVHarm, rf.getMaxHarm(), false);
                            // Reports the same fixed progress value for every record, not a
                            // growing count.
                            ReportProgress(max);
                            while (finished == false)
                            {
                                System.Threading.Thread.Sleep(100);
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                    }
                    else if (qs.qualifier == QUALIFIER.DEMAND)
                    {
                        finished = false;
                        // Demand data is requested one value per integration period. There is no
                        // wait here; the shared wait after the cancellation check covers it.
                        qs.second_qualifier = SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION;
                        file.getRMSData(qs, rf.getNumRecord(), rf.getStartRecord(), interval, true);
                    }
                    else if (qs.qualifier == QUALIFIER.COST)
                    {
                        // Cost data uses the same one-per-period request, with false as the final
                        // argument where demand passes true.
                        qs.second_qualifier = SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION;
                        finished = false;
                        file.getRMSData(qs, rf.getNumRecord(), rf.getStartRecord(), interval, false);
                    }
                    else if(qs.quantity==QUANTITY.TDD)
                    {
                        finished = false;
                        // TDD requests pass the rated current given to the constructor.
                        file.getRMSData(qs, rf.getNumRecord(), rf.getStartRecord(), true, tddI);
                        while (finished == false)
                        {
                            System.Threading.Thread.Sleep(50);
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    else
                    {
                        finished = false;
                        file.getRMSData(qs, rf.getNumRecord(), rf.getStartRecord(), true, null);
                        while (finished == false)
                        {
                            System.Threading.Thread.Sleep(50);
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    // Cancellation stops the loop without waiting for a pending result. The titles
                    // and rows are then not written.
                    if (CancellationPending == true)
                        break;
                    else
                    {
                        while (finished == false)
                        {
                            System.Threading.Thread.Sleep(50);
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    // Column names and unit labels for table quantities. Waveform and event
                    // columns are named elsewhere in this loop or before it.
                    if (qs.tabtype != TABTYPE.WAVEFORM &&
                        qs.tabtype != TABTYPE.CURRENT_INRUSH &&
                        qs.tabtype != TABTYPE.VOLTAGE_SPIKE &&
                        qs.tabtype != TABTYPE.VOLTAGE_UO)
                    {
                        // numChannels stays 0 in this method, so channel labels use c unchanged
                        // and totals read "(1-3)".
                        int numChannels = 0;
                        int total;
                        QuantityUUID mtable = qs;
                        string[] mAvg;
                        // For logger type 2 the unit labels carry no Min/Avg/Max prefix, matching
                        // its single data block per channel.
                        if (file.GetLogger() == 2)
                        {
                            mAvg = new string[3] { "", "", "" };
                        }
                        else
                        {
                            mAvg = new string[3] { "Min", "Avg", "Max" };
                        }

                        // Demand columns: one per selected channel, plus a total for watts and VA.
                        // Line-to-line voltage and channel-4 watts add none.
                        if (mtable.qualifier == QUALIFIER.DEMAND)
                        {

                            switch (mtable.quantity) //demand switch
                            {
                                case QUANTITY.LL_VOLTAGE:
                                    break;
                                case QUANTITY.WATTS_CH4:
                                    break;
                                case QUANTITY.WATTS:
                                    // Four current channels count as three phases here. On wye,
                                    // only the total column appears.
                                    total = file.getNumIChan();
                                    if (total == 4)
                                    {
                                        total -= 1;
                                    }
                                    if (file.GetConnection() != 2)
                                    {
                                        for (int c = 0; c < total; c++)
                                        {
                                            if (reportChannels[c] == true)
                                            {
                                                sw.Write("kWd" + (c + 1) + ",");
                                                titles += "(kWh),";
                                            }
                                        }
                                    }

                                    // The total column is written whatever the selection, matching
                                    // the block that file_WorkComplete always writes last.
                                    sw.Write("kWdT,");
                                    titles += "(kWh),";
                                    break;
                                case QUANTITY.VA:
                                    total = file.getNumIChan();
                                    if (total == 4)
                                    {
                                        total -= 1;
                                    }
                                    if (file.GetConnection() != 2)
                                    {
                                        for (int c = 0; c < total; c++)
                                        {
                                            if (reportChannels[c] == true)
                                            {
                                                sw.Write("kVAd" + (c + 1) + ",");
                                                titles += "(kVAh),";
                                            }
                                        }
                                    }

                                    sw.Write("kVAdT,");
                                    titles += "(kVAh),";
                                    break;
                                case QUANTITY.VOLTAGE:
                                    total = file.getNumVChan();
                                    for (int c = 0; c < total; c++)
                                    {
                                        if (reportChannels[c] == true)
                                        {
                                            sw.Write("Vd" + (c + 1) + ",");
                                            titles += "(V),";
                                        }
                                    }
                                    break;
                                case QUANTITY.CURRENT:
                                    total = file.getNumIChan();
                                    for (int c = 0; c < total; c++)
                                    {
                                        if (reportChannels[c] == true)
                                        {
                                            sw.Write("Id" + (c + 1) + ",");
                                            titles += "(A),";
                                        }
                                    }
                                    break;
                            }
                        }
                        else if (mtable.qualifier == QUALIFIER.COST)
                        {
                            // The cost header follows the row order of the recompute layout:
                            // per-channel cost, total cost, per-channel energy, then total energy.
                            // On wye only the two totals appear.
                            total = file.getNumIChan();
                            if (total == 4)
                            {
                                total -= 1;
                            }
                            if (file.GetConnection() != 2)
                            {
                                for (int c = 0; c < total; c++)
                                {
                                    if (reportChannels[c] == true)
                                    {
                                        sw.Write("Ch" + (c + 1) + " Cost,");
                                        titles += "($),";
                                    }
                                }
                            }
                            titles += "($),";
                            sw.Write("Total Cost,");

                            if (file.GetConnection() != 2)
                            {
                                for (int c = 0; c < total; c++)
                                {
                                    if (reportChannels[c] == true)
                                    {
                                        sw.Write("Ch" + (c + 1) + " Energy,");
                                        titles += "(kWh),";
                                    }
                                }
                            }
                            titles += "(kWh),";
                            sw.Write("Total Energy,");
                        }
                        else
                        {
                            // Other quantities get one column per selected channel and per chosen
                            // Min/Avg/Max. Unit labels come from the precision table, with
                            // GetUnit4 for channel 4.
                            switch (mtable.quantity)
                            {
                                case QUANTITY.VOLTAGE:
                                    // FUND voltage columns are named ac and the others dc. Channel
                                    // 4 is included when Ch4 is on, even if it lies beyond
                                    // GetFakeVChan.
                                    if (mtable.qualifier == QUALIFIER.FUND)
                                    {
                                        total = file.GetFakeVChan();
                                        bool ch4 = file.IsCh4On();
                                        string ch4Unit = precisiontable.GetUnit("V");
                                        for (int c = 1; c <= 4; c++)
                                        {
                                            if (c <= total || (c == 4 && ch4 != false))
                                            {
                                                if (reportChannels[c - 1])
                                                {
                                                    if (c == 4)
                                                    {
                                                        // From channel 4 on, the unit switches to the
                                                        // channel-4 unit, so its label can differ from
                                                        // phases 1 to 3.
                                                        ch4Unit = precisiontable.GetUnit4("V");
                                                    }
                                                    for (int mod = 0; mod < 3; mod++)
                                                    {
                                                        if (reportMMA[mod])
                                                        {
                                                            sw.Write("V" + c + "ac,");
                                                            titles += mAvg[mod] + " (" + ch4Unit + "),";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        string ch4Unit = precisiontable.GetUnit("V");
                                        total = file.GetFakeVChan();
                                        bool ch4 = file.IsCh4On();
                                        for (int c = 1; c <= 4; c++)
                                        {
                                            if (c <= total || (c == 4 && ch4 != false))
                                            {
                                                if (reportChannels[c - 1])
                                                {
                                                    if (c == 4)
                                                    {
                                                        ch4Unit = precisiontable.GetUnit4("V");
                                                    }
                                                    for (int mod = 0; mod < 3; mod++)
                                                    {
                                                        if (reportMMA[mod])
                                                        {
                                                            sw.Write("V" + c + "dc,");
                                                            titles += mAvg[mod] + " (" + ch4Unit + "),";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case QUANTITY.CURRENT:
                                    // The same ac/dc naming for current, counted against
                                    // GetFakeIChan.
                                    if (mtable.qualifier == QUALIFIER.FUND)
                                    {
                                        total = file.GetFakeIChan();
                                        bool ch4 = file.IsCh4On();
                                        string ch4Unit = precisiontable.GetUnit("A");
                                        for (int c = 1; c <= 4; c++)
                                        {
                                            if (c <= total || (c == 4 && ch4 != false))
                                            {
                                                if (reportChannels[c - 1])
                                                {
                                                    if (c == 4)
                                                    {
                                                        ch4Unit = precisiontable.GetUnit4("A");
                                                    }
                                                    for (int mod = 0; mod < 3; mod++)
                                                    {
                                                        if (reportMMA[mod])
                                                        {
                                                            sw.Write("I" + (c + numChannels) + "ac,");
                                                            titles += mAvg[mod] + " (" + ch4Unit + "),";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        total = file.GetFakeIChan();
                                        bool ch4 = file.IsCh4On();
                                        string ch4Unit = precisiontable.GetUnit("A");
                                        for (int c = 1; c <= 4; c++)
                                        {
                                            if (c <= total || (c == 4 && ch4 != false))
                                            {
                                                if (reportChannels[c - 1])
                                                {
                                                    if (c == 4)
                                                    {
                                                        ch4Unit = precisiontable.GetUnit4("A");
                                                    }
                                                    for (int mod = 0; mod < 3; mod++)
                                                    {
                                                        if (reportMMA[mod])
                                                        {
                                                            sw.Write("I" + c + "dc,");
                                                            titles += mAvg[mod] + " (" + ch4Unit + "),";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                // THD columns are labelled in percent for each selected channel
                                // and each chosen Min/Avg/Max.
                                case QUANTITY.THDV:
                                    total = file.GetFakeVChan();
                                    bool Ch4 = file.IsCh4On();
                                    for (int c = 1; c <= 4; c++)
                                    {
                                        if (c <= total || (c == 4 && Ch4 != false))
                                        {
                                            if (reportChannels[c - 1])
                                            {
                                                for (int mod = 0; mod < 3; mod++)
                                                {
                                                    if (reportMMA[mod])
                                                    {
                                                        sw.Write("V" + c + " THD,");
                                                        titles += mAvg[mod] + " (%),";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case QUANTITY.THDI:
                                    total = file.GetFakeIChan();
                                    Ch4 = file.IsCh4On();
                                    for (int c = 1; c <= 4; c++)
                                    {
                                        if (c <= total || (c == 4 && Ch4 != false))
                                        {
                                            if (reportChannels[c - 1])
                                            {
                                                for (int mod = 0; mod < 3; mod++)
                                                {
                                                    if (reportMMA[mod])
                                                    {
                                                        sw.Write("I" + (c + numChannels) + " THD,");
                                                        titles += mAvg[mod] + " (%),";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case QUANTITY.FREQUENCY:
                                    // Single-series quantities get one column per chosen
                                    // Min/Avg/Max.
                                    for (int mod = 0; mod < 3; mod++)
                                    {
                                        if (reportMMA[mod])
                                        {
                                            sw.Write("Freq,");
                                            titles += mAvg[mod] + " (Hz),";
                                        }
                                    }
                                    break;
                                case QUANTITY.UNBAL_V:
                                    for (int mod = 0; mod < 3; mod++)
                                    {
                                        if (reportMMA[mod])
                                        {
                                            sw.Write("VUB,");
                                            titles += mAvg[mod] + " (%),";
                                        }
                                    }
                                    break;
                                case QUANTITY.TDD:
                                    total = file.getNumIChan();
                                    // One column per selected current channel, labelled in
                                    // percent.
                                    for (int c = 0; c < total; c++)
                                    {
                                        if (c <= total)
                                        {
                                            if (reportChannels[c] == true)
                                            {
                                                sw.Write("TDD" + (c + 1) + ",");
                                                titles += "(%),";
                                            }
                                        }
                                    }
                                    break;
                                case QUANTITY.IT:
                                    // The unit switches to the channel-4 unit when index 3 is
                                    // reached.
                                    string ITUnit = precisiontable.GetUnit("A");
                                    total = file.getNumIChan();
                                    for (int c = 0; c < total; c++)
                                    {
                                        if (reportChannels[c] == true)
                                        {
                                            if (c == 3)
                                            {
                                                ITUnit = precisiontable.GetUnit4("A");
                                            }
                                            sw.Write("It" + (c + 1) + ",");
                                            titles += "(" + ITUnit + "),";
                                        }
                                    }
                                    break;
                                case QUANTITY.TIF:
                                    total = file.getNumIChan();
                                    for (int c = 0; c < total; c++)
                                    {
                                        if (c <= total)
                                        {
                                            if (reportChannels[c] == true)
                                            {
                                                sw.Write("TIF" + (c + 1) + ",");
                                                titles += "(%),";
                                            }
                                        }
                                    }
                                    break;
                                case QUANTITY.UNBAL_I:
                                    for (int mod = 0; mod < 3; mod++)
                                    {
                                        if (reportMMA[mod])
                                        {
                                            if (numChannels == 0)
                                            {
                                                sw.Write("IUB (1-3),");
                                            }
                                            else
                                            {
                                                sw.Write("IUB (4-6),");
                                            }
                                            titles += mAvg[mod] + " (%),";
                                        }
                                    }
                                    break;
                                case QUANTITY.WATTS:
                                    // Power columns carry only the average label, mAvg[1]. Phases
                                    // 1 to 3 come first unless on wye, then the total, then
                                    // channel 4 if it is selected and not on wye.
                                    total = file.getNumIChan();
                                    string WattUnit = precisiontable.GetUnit("kW");
                                    if (file.GetConnection() != 2)
                                    {
                                        for (int c = 1; c <= 3; c++)
                                        {
                                            if (c <= total && reportChannels[c - 1])
                                            {
                                                sw.Write("Watts Ch" + (c + numChannels) + ",");
                                                titles += mAvg[1] + " (" + WattUnit + "),";
                                            }
                                        }
                                    }
                                    if (numChannels == 0)
                                    {
                                        sw.Write("Watts Total (1-3),");
                                    }
                                    else
                                    {
                                        sw.Write("Watts Total (4-6),");
                                    }

                                    titles += mAvg[1] + " (" + WattUnit + "),";
                                    if (reportChannels[3] == true && file.GetConnection() != 2)
                                    {
                                        sw.Write("Watts Ch4,");
                                        titles += mAvg[1] + " (" + precisiontable.GetUnit4("kW") + "),";
                                    }
                                    break;
                                case QUANTITY.VA:
                                    total = file.getNumIChan();
                                    string VAUnit = precisiontable.GetUnit("kVA");
                                    if (file.GetConnection() != 2)
                                    {
                                        for (int c = 1; c <= 3; c++)
                                        {
                                            if (c <= total && reportChannels[c - 1])
                                            {
                                                sw.Write("VA" + (c + numChannels) + ",");
                                                titles += mAvg[1] + " (" + VAUnit + "),";
                                            }
                                        }
                                    }
                                    if (numChannels == 0)
                                    {
                                        sw.Write("VAT (1-3),");
                                    }
                                    else
                                    {
                                        sw.Write("VAT (4-6),");
                                    }
                                    titles += mAvg[1] + " (" + VAUnit + "),";
                                    if (reportChannels[3] == true && file.GetConnection() != 2)
                                    {
                                        sw.Write("Ch4 VA,");
                                        titles += mAvg[1] + "(" + precisiontable.GetUnit4("kVA") + "),";
                                    }
                                    break;
                                case QUANTITY.VAR:
                                    total = file.getNumIChan();
                                    string VARUnit = precisiontable.GetUnit("kVar");
                                    if (file.GetConnection() != 2)
                                    {
                                        for (int c = 1; c <= 3; c++)
                                        {
                                            if (c <= total && reportChannels[c - 1])
                                            {
                                                sw.Write("Var" + (c + numChannels) + ",");
                                                titles += mAvg[1] + " (" + VARUnit + "),";
                                            }
                                        }
                                    }
                                    if (numChannels == 0)
                                    {
                                        sw.Write("VarT (1-3),");
                                    }
                                    else
                                    {
                                        sw.Write("VarT (4-6),");
                                    }
                                    titles += mAvg[1] + " (" + VARUnit + "),";
                                    if (reportChannels[3] == true && file.GetConnection() != 2)
                                    {
                                        sw.Write("Ch4 Var,");
                                        titles += mAvg[1] + "(" + precisiontable.GetUnit4("kVar") + "),";
                                    }
                                    break;
                                case QUANTITY.POWER_FACTOR:
                                    // Power factor has no unit, so its label fields are empty.
                                    total = file.getNumIChan();
                                    if (file.GetConnection() != 2)
                                    {
                                        for (int c = 1; c <= 3; c++)
                                        {
                                            if (c <= total && reportChannels[c - 1])
                                            {
                                                sw.Write("PF" + (c + numChannels) + ",");
                                                titles += ",";
                                            }
                                        }
                                    }
                                    if (numChannels == 0)
                                    {
                                        sw.Write("PFT (1-3),");
                                    }
                                    else
                                    {
                                        sw.Write("PFT (4-6),");
                                    }
                                    titles += ",";

                                    if (reportChannels[3] == true && file.IsCh4On() == true && file.GetConnection() != 2)
                                    {
                                        sw.Write("Ch4 PF,");
                                        titles += ",";
                                    }
                                    break;
                                case QUANTITY.PST:
                                    total = file.getNumVChan() - 1; //assumes delta
                                    for (int c = 1; c <= total; c++)
                                    {
                                        if (reportChannels[c - 1] == true)
                                        {
                                            sw.Write("V" + c + " PST,");
                                            titles += " (%),";
                                        }
                                    }
                                    break;
                                case QUANTITY.PLT:
                                    total = file.getNumVChan() - 1; //assumes delta
                                    for (int c = 1; c <= total; c++)
                                    {
                                        if (reportChannels[c - 1] == true)
                                        {
                                            sw.Write("V" + c + " PLT,");
                                            titles += " (%),";
                                        }
                                    }
                                    break;
                                // Line-to-line pairs are V12, V23 and V31; split-phase, connection
                                // type 1, has only V12. A pair is listed only when both of its
                                // channels are selected. first runs 1 to 3 while second wraps from
                                // 3 to 1.
                                case QUANTITY.LL_VOLTAGE:
                                    if (file.GetConnection() == 1)
                                    {
                                        total = 1;
                                    }
                                    else
                                    {
                                        total = 3;
                                    }
                                    string LLUnit = precisiontable.GetUnit("V");
                                    int first = 1;
                                    int second = 2;
                                    for (int c = 0; c < total; c++)
                                    {
                                        for (int mod = 0; mod < 3; mod++)
                                        {
                                            if (reportMMA[mod] && reportChannels[first - 1] && reportChannels[second - 1])
                                            {
                                                sw.Write("V" + first + "" + second + ",");
                                                titles += mAvg[mod] + " (" + LLUnit + "),";
                                            }
                                        }
                                        first++;
                                        second++;
                                        if (second > 3)
                                        {
                                            second = 1;
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else if (qs.qualifier==QUALIFIER.HARMONICS)
                    {


                        // volt and curr record whether the export holds voltage and current
                        // harmonics. When both are present, the voltage pass writes the
                        // interleaved header for both and the current pass writes none.
                        bool volt = false;
                        bool curr = false;


                        for (int q = 0; q < quantityUUIDs.Count; q++)
                        {
                            if (quantityUUIDs[q].quantity == QUANTITY.VOLTAGE)
                            {
                                volt = true;
                            }
                            else if (quantityUUIDs[q].quantity == QUANTITY.CURRENT)
                            {
                                curr = true;
                            }
                        }

                        if (!(qs.quantity == QUANTITY.CURRENT && volt == true))
                        {
                            
                            bool volts = true;
                            string unit = "V";
                            string unit1 = precisiontable.GetUnit("V");
                            string unit2 = precisiontable.GetUnit("A");
                            bool curr1 = false;
                            int sizev = file.GetFakeVChan();
                            int sizei = file.GetFakeIChan();

                            if (qs.quantity == QUANTITY.CURRENT)
                            {
                                volts = false;
                                unit = "I";
                                unit1 = precisiontable.GetUnit("A");
                            }
                            else if (curr == true)
                            {
                                curr1 = true;
                            }
                            // Column names are the harmonic order, with three decimals for
                            // interharmonics.
                            string cframe = "0";
                            if (numCSVWave > 1)
                            {
                                cframe = "0.000";
                            }
                            // DC columns come first, named 0, for each selected index within the
                            // channel count or at index 4.
                            if (dcharm == true)
                            {
                                for (int h = 1; h <= 4; h++)
                                {
                                    if (h <= 4 && reportChannels[h - 1] == true)
                                    {
                                        if (h == 4)
                                        {
                                            unit1 = precisiontable.GetUnit4(unit1);
                                            unit2 = precisiontable.GetUnit4("A");
                                        }
                                        if (h <= sizev || h == 4)
                                        {
                                            titles += unit + h + " (" + unit1 + "),";
                                            sw.Write("0,");
                                        }
                                        if (curr1 == true)
                                        {
                                            if (h <= sizei || h == 4)
                                            {
                                                titles += "I" + h + " (" + unit2 + "),";
                                                sw.Write("0,");
                                            }
                                        }
                                    }
                                }
                            }
                            double decimal1 = minCSVHarm;
                            // Steps from minCSVHarm by 1/numCSVWave. The comparison rounds to
                            // three decimals because repeated addition drifts; adding 0.1 ten
                            // times gives 0.9999999999999999 rather than 1.
                            while (Math.Round(decimal1, 3) <= rf.getMaxHarm())
                            {
                                unit1 = precisiontable.GetUnit(unit1);
                                unit2 = precisiontable.GetUnit(unit2);
                                for (int h = 1; h <= 4; h++)
                                {
                                    if (reportChannels[h - 1] == true)
                                    {
                                        if (h == 4)
                                        {
                                            unit1 = precisiontable.GetUnit(unit1);
                                            unit2 = precisiontable.GetUnit(unit2);
                                        }
                                        // Uses the same even/odd rule as file_WorkComplete;
                                        // interharmonic exports keep every bin.
                                        if (numCSVWave > 1 || ((harmEven == true && decimal1 % 2 == 0) || (harmOdd == true && decimal1 % 2 == 1)))
                                        {
                                            if (h <= sizev || h == 4)
                                            {
                                                titles += unit + h + " (" + unit1 + "),";
                                                sw.Write(decimal1.ToString(cframe) + ",");
                                            }
                                            if (curr1 == true)
                                            {
                                                if (h <= sizei || h == 4)
                                                {
                                                    titles += "I" + h + " (" + unit2 + "),";
                                                    sw.Write(decimal1.ToString(cframe) + ",");
                                                }
                                            }

                                            // Angle columns follow for current, alongside the
                                            // angles the data side writes when showAngs is set.
                                            if (rf.ShowAngles() == true)
                                            {
                                                if (volts == false || curr1 == true)
                                                {
                                                    if (h <= sizei || h == 4)
                                                    {
                                                        titles += "I" + h + " (deg),";
                                                        sw.Write(decimal1.ToString(cframe) + ",");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                decimal1 += 1.0 / numCSVWave;
                            }
                        }
                    }
                    else if (qs.tabtype==TABTYPE.WAVEFORM)
                    {
                        // Waveform column names are V1 to V4 or I1 to I4 for selected channels
                        // within the count. Line-to-line voltage uses the pairs V12, V23 and V31,
                        // with selection index c.
                        string unit = "V";
                        int totalgoo = file.getNumVChan();
                        bool isLL_Volt = false;
                        if(qs.quantity==QUANTITY.CURRENT)
                        {
                            unit = "I";
                            totalgoo = file.getNumIChan();
                        }
                        else if(qs.quantity == QUANTITY.LL_VOLTAGE)
                        {
                            isLL_Volt = true;
                            if (file.GetConnection() == 1)
                            {
                                totalgoo = 1; //Split-Phase
                            }
                            else
                            {
                                totalgoo = 3; //others
                            }
                        }

                        if (isLL_Volt == false)
                        {
                            for (int c = 1; c <= 4; c++)
                            {
                                if (c <= totalgoo)
                                {
                                    if (reportChannels[c - 1] == true)
                                    {
                                        sw.Write(unit + c + ",");
                                    }
                                }
                            }
                        }
                        else
                        {
                            int first = 1;
                            int second = 2;
                            for (int c = 0; c < totalgoo; c++)
                            {
                                if (reportChannels[c] == true)
                                {
                                    sw.Write(unit + first + second + ",");
                                }
                                first++;
                                second++;
                                if (second > 3)
                                {
                                    second = 1;
                                }
                            }
                        }
                    }
                    // From here on, file progress events are forwarded.
                    report = true;
                }
                if (CancellationPending == false)
                {
                    // The second header row holds the unit labels, between line breaks.
                    if (titles.Length > 0)
                    {
                        sw.Write("\n");
                        sw.Write(titles);
                        sw.Write("\n");
                    }

                    // Interleaves the current harmonic rows into the voltage rows token by token,
                    // then replaces lines[c] with the merged row.
                    if (currentString != null)
                    {
                        for (int c = 0; c < lines.Length; c++)
                        {
                            string retString = lines[c];

                            Queue<string> tokenV = Tokenize(lines[c]);
                            Queue<string> tokenC = Tokenize(currentString[c]);

                            // The first four fields of the voltage row are copied unchanged.
                            retString = tokenV.Dequeue();
                            retString += tokenV.Dequeue();
                            retString += tokenV.Dequeue();
                            retString += tokenV.Dequeue();

                            int sizev = file.GetFakeVChan();
                            int sizei = file.GetFakeIChan();

                            // DC values come first: for each selected index, the voltage value and
                            // then the current value. Index 3 always counts as present.
                            if (dcharm == true)
                            {
                                for (int h = 0; h < 4; h++)
                                {
                                    if (reportChannels[h] == true)
                                    {
                                        if (h < sizev || h == 3)
                                        {
                                            retString += tokenV.Dequeue();
                                        }
                                        if (h < sizei || h == 3)
                                        {
                                            retString += tokenC.Dequeue();
                                        }
                                    }
                                }
                            }

                            // Then, per bin, count cycles through 0 to 3. Each step takes a
                            // voltage value, then a current value and, when angles are on, its
                            // angle, until the current tokens run out.
                            int count = 0;
                            while (tokenC.Count > 0)
                            {
                                if (count < sizev || count == 3)
                                {
                                    retString += tokenV.Dequeue();
                                }
                                if (count < sizei || count == 3)
                                {
                                    retString += tokenC.Dequeue();
                                    if (showAngs == true)
                                    {
                                        retString += tokenC.Dequeue();
                                    }
                                }
                                count++;
                                if (count % 4 == 0)
                                {
                                    count = 0;
                                }
                            }
                            lines[c] = retString;
                            ReportProgress(lines.Length, 234); //234 = random number just to inform there is new data
                        }
                    }
                    // Writes every non-empty row with its trailing comma removed. Null rows, such
                    // as unused weekly rows, are skipped.
                    for (int c = 0; c < lines.Length; c++)
                    {
                        if (lines[c] != null && lines[c].Length > 0)
                        {
                            sw.WriteLine(lines[c].Remove(lines[c].Length - 1));
                        }
                    }
                }
            }
            else if (quantityUUIDs.Count > 0)
            {
                // The EVENTS export lists every recorded event of the first entry's type, after
                // its thresholds.
                string prec = "0.0";
                if (quantityUUIDs[0].tabtype == TABTYPE.VOLTAGE_SPIKE)
                {
                    double[] limits = file.getEventLimits(TABTYPE.VOLTAGE_SPIKE);
                    // Spike thresholds: limits[0] is printed for V1 to V3 and limits[1] for V4.
                    sw.Write("\nVoltage Spike\n\nVoltage Transient Thresholds\nV1,V2,V3,V4\n" +
                        limits[0].ToString(prec) + " V," +
                        limits[0].ToString(prec) + " V," +
                        limits[0].ToString(prec) + " V," +
                        limits[1].ToString(prec) + " V" +
                        "\n\nNumber,Date,Time,Type\n");
                    List<VSpike> spikes = file.getSpikes();
                    int count = 1;
                    foreach (VSpike spike in spikes)
                    {
                        // Events are numbered from 1 in list order.
                        sw.Write(count.ToString() + "," + spike.start.ToString("yyyy/MM/dd") + "," + spike.start.ToString("HH:mm:ss.fff") + "," + spike.flag + "\n");
                        count++;
                    }
                }
                else if (quantityUUIDs[0].tabtype == TABTYPE.VOLTAGE_UO)
                {
                    double[] limits = file.getEventLimits(TABTYPE.VOLTAGE_UO);
                    // Eight limits, printed in two rows of four.
                    sw.Write("\nVoltage Over/Under\n\nOver/Under Voltage Thresholds\nV1,V2,V3,V4\n" +
                        limits[0].ToString(prec) + " V," +
                        limits[1].ToString(prec) + " V," +
                        limits[2].ToString(prec) + " V," +
                        limits[3].ToString(prec) + " V\n" +
                        limits[4].ToString(prec) + " V," +
                        limits[5].ToString(prec) + " V," +
                        limits[6].ToString(prec) + " V," +
                        limits[7].ToString(prec) + " V" +
                        "\n\nNumber,Date,Time,Duration,Type,Magnitude\n");


                    List<VSag> rmsEvents = file.getSags();
                    int count = 1;

                    foreach (VSag rms in rmsEvents)
                    {
                        // duration divided by twice the frequency is used as seconds. At 60 Hz,
                        // duration 240 gives 2 s, and duration 30 gives 0.25 s, which the last
                        // case shows as 15 cycles.
                        double freq = (file.getFrequency(rms.start)) * 2f;
                        double numCycles = rms.duration / freq;
                        TimeSpan time = rms.start.AddSeconds(numCycles) - rms.start;

                        string days;
                        // The largest non-zero unit picks the format. Below three whole seconds,
                        // with no minutes, the text falls through to half the duration shown as
                        // cycles.
                        if (time.Days > 0)
                        {
                            days = string.Format("{3:D1} d {0:D1} h {1:D1} m {2:D1} s", time.Hours, time.Minutes, time.Seconds, time.Days);
                        }
                        else if (time.Hours > 0)
                        {
                            days = string.Format("{0:D1} h {1:D1} m {2:D1} s", time.Hours, time.Minutes, time.Seconds);
                        }
                        else if (time.Minutes > 0)
                        {
                            days = string.Format("{0:D1} m {1:D1} s", time.Minutes, time.Seconds);
                        }
                        else if (time.Seconds > 2)
                        {
                            days = string.Format("{0:D1} s", time.Seconds);
                        }
                        else
                        {
                            days = ((float)rms.duration / 2f).ToString() + " cycles";
                        }
                        
                        // From 2 s on, the type text is rewritten. Its first three characters are
                        // kept, and the rest becomes Over if it was Swell, otherwise Under.
                        if (time.TotalSeconds >= 2.0)
                        {
                            string cSagFlag = rms.sagFlag.Substring(3);
                            rms.sagFlag = rms.sagFlag.Substring(0, 3);
                            if (cSagFlag == "Swell")
                            {
                                rms.sagFlag += "Over";
                            }
                            else
                            {
                                rms.sagFlag += "Under";
                            }
                        }
                        sw.Write(count.ToString() + "," + rms.start.ToString("yyyy/MM/dd") + "," + rms.start.ToString("HH:mm:ss.fff") + "," + days + "," + rms.sagFlag + "," + rms.magnitude.ToString(prec) + "\n");
                        count++;
                    }
                }
                else
                {
                    // Inrush thresholds use the same layout as spikes: limits[0] for the first
                    // three and limits[1] for the fourth.
                    double[] limits = file.getEventLimits(TABTYPE.CURRENT_INRUSH);
                    sw.Write("\nCurrent Inrush\n\nCurrent Inrush Thresholds\nV1,V2,V3,V4\n" +
                        limits[0].ToString(prec) + " A," +
                        limits[0].ToString(prec) + " A," +
                        limits[0].ToString(prec) + " A," +
                        limits[1].ToString(prec) + " A" +
                        "\n\nNumber,Date,Time,Type,Magnitude\n");


                    List<CurrentInrush> inrushList = file.getRush();
                    int count = 1;

                    foreach (CurrentInrush inrush in inrushList)
                    {
                        // Peak current is printed with three decimals, the 0.0 format plus 00.
                        sw.Write(count.ToString() + "," + inrush.start.ToString("yyyy/MM/dd") + "," + inrush.start.ToString("HH:mm:ss.fff") + "," + inrush.type + "," + inrush.maxCurrent.ToString(prec + "00") + " A\n");
                        count++;
                    }
                }

                sw.Close();
            }
            // Empties the rows and detaches both handlers. Removing a new delegate for the same
            // instance method matches the one added in the constructor.
            lines = new string[0];
            sw.Dispose();
            file.WorkComplete -= new File.WorkCompleteHandler(file_WorkComplete);
            file.progressToReport -= new File.ReportProgressHandler(file_progressToReport);
        }
        /// <summary>
        /// Splits a row into fields that keep their trailing comma, so concatenating the tokens
        /// rebuilds the row; "1,2.5," gives "1," and "2.5,". The input must be non-null and end
        /// with a comma, as every row built here does.
        /// </summary>
        private Queue<string> Tokenize(string input)
        {
            Queue<string> retVal = new Queue<string>();
            while (input.Length > 0)
            {
                retVal.Enqueue(input.Substring(0, input.IndexOf(",") + 1));
                input = input.Remove(0, input.IndexOf(",") + 1);
            }
            return retVal;
        }
    }
}
