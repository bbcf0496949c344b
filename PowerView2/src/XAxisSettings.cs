/*
 * Lets the user pick the start and end of the x-axis window, either as timestamps snapped to
 * stored records or as fractional cycle counts, and keeps the start, end, count and record-number
 * fields in step with each other. setOriginal stores the full span, the mode and the interval or
 * frequency. A setTimeSpan overload then fills the fields, and may also store the times array of
 * record stamps, counted in days from OLD. Enter or focus loss on any field funnels into
 * timeStart_KeyDown, which recomputes the indices and counts and falls back to the last accepted
 * window when parsing or validation throws. After OK, callers read the selection through the
 * getters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;


namespace PowerView2
{
    /// <summary>
    /// Shown as a popup dialog; okButton_Click sets DialogResult.OK only after its checks pass, so
    /// callers can rely on the getters returning a start earlier than the end.
    /// </summary>
    public class XAxisSettings : PopupForm
    {
        // set in setOriginal Functions
        private DateTime originalStart;
        /// <summary>
        /// The full-span bounds. okButton_Click compares against them to set auto, and
        /// recordStart_LostFocus counts from originalStart when times is null. The five-argument
        /// setTimeSpan overwrites originalEnd with the last stamp plus one sample duration.
        /// </summary>
        private DateTime originalEnd;

        // should be set in constructor
        private DateTime OLD;
        /// <summary>
        /// True shows record numbers and snaps the typed times to the nearest entries in times;
        /// false shows fractional cycle counts measured between the typed times.
        /// </summary>
        private bool dateTimeMode;
        /// <summary>
        /// True only when OK was accepted with both edges equal to the original span.
        /// </summary>
        private bool auto;
        /// <summary>
        /// Seconds between records. It places record n at originalStart + interval*(n-1) when times
        /// is null, and an interval of 1 or more selects the whole-second mask.
        /// </summary>
        private double interval;

        //This variable dictates how many records we sampled
        // Will be 1 if it is postevent
        private double frequency;

        // Should be set with user input
        private DateTime currentStart;
        /// <summary>
        /// The last accepted window; the catch in timeStart_KeyDown restores the text boxes from
        /// these two values.
        /// </summary>
        private DateTime currentEnd;

        // Only set if trend is loaded
        private double[] times;
        /// <summary>
        /// Zero-based index into times of the window start; it is displayed one higher in
        /// recordStart.
        /// </summary>
        private int currStart;
        /// <summary>
        /// Zero-based end index. A value of 0 means no end has been chosen, which makes
        /// timeStart_KeyDown search for the end again instead of reusing the stored index.
        /// </summary>
        private int currEnd;
        // This is how many times sample we take
        private int numWave;

        #region Initialize

        public XAxisSettings()
        {
            InitializeComponent();
            dateTimeMode = true;

            // Base date for every double day offset passed in or stored in times; each conversion
            // uses OLD.AddDays or subtracts OLD and takes TotalDays.
            OLD = new DateTime(1899, 12, 30);

            auto = true;

            timeRecords.SetSettings(false, false);

            // this is used to instantly update the necessary fields when needed
            timeStart.KeyDown += new KeyEventHandler(timeStart_KeyDown);
            timeStart.LostFocus += new EventHandler(timeStart_LostFocus);
            // timeEnd shares timeStart's handlers; timeStart_KeyDown tells which edge changed by
            // comparing sender.
            timeEnd.KeyDown += new KeyEventHandler(timeStart_KeyDown);
            timeEnd.LostFocus += new EventHandler(timeStart_LostFocus);
            timeRecords.KeyDown += new KeyEventHandler(timeRecords_KeyDown);
            timeRecords.LostFocus += new EventHandler(timeRecords_LostFocus);

            recordStart.LostFocus += new EventHandler(recordStart_LostFocus);
            recordStart.KeyDown += new KeyEventHandler(recordStart_KeyDown);
            recordStart.SetSettings(false, false);

            recordEnd.LostFocus += new EventHandler(recordEnd_LostFocus);
            recordEnd.KeyDown += new KeyEventHandler(recordEnd_KeyDown);
            recordEnd.SetSettings(false, false);
        }

        /// <summary>
        /// Enter is handled exactly like leaving the field.
        /// </summary>
        private void recordEnd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                recordEnd_LostFocus(recordEnd, System.EventArgs.Empty);
        }

        /// <summary>
        /// Without times, the record range becomes a count, for example 3 to 7 gives 5, and
        /// timeRecords_LostFocus then derives the end time. With times, the end record is clamped,
        /// its stamp is written to timeEnd, and the end is re-snapped. An empty field only re-runs
        /// the end recompute.
        /// </summary>
        private void recordEnd_LostFocus(object sender, EventArgs e)
        {
            if (recordEnd.Text.Length > 0)
            {
                if (times == null)
                {
                    timeRecords.Text = (recordEnd.getInt() - recordStart.getInt() + 1).ToString();
                    timeRecords_LostFocus(timeRecords, System.EventArgs.Empty);
                }

                else
                {
                    int num = recordEnd.getInt();
                    // Clamps to the range from start+1 to times.Length; for example, with 500
                    // stamps an entry of 600 becomes 500, and entering 4 when start is 4 becomes
                    // 5.
                    if (num > times.Length)
                        recordEnd.Text = times.Length.ToString();
                    else if (num <= recordStart.getInt())
                        recordEnd.Text = (recordStart.getInt() + 1).ToString();
                    // Record numbers are 1-based, so record n reads times[n-1].
                    timeEnd.Text = OLD.AddDays(times[recordEnd.getInt() - 1]).ToString("yyyy/MM/dd HH:mm:ss.fff");
                    // Passing timeEnd as sender makes the recompute search for the end index
                    // rather than the start.
                    timeStart_LostFocus(timeEnd, System.EventArgs.Empty);
                }
            }
            else
                timeStart_LostFocus(timeEnd, System.EventArgs.Empty);
        }

        private void recordStart_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                recordStart_LostFocus(recordStart, System.EventArgs.Empty);
        }

        /// <summary>
        /// Without times, record n starts at originalStart + interval*(n-1) seconds, so interval 2
        /// and record 4 give 6 s past the start. With times, the number is clamped to the range 1
        /// to times.Length before indexing.
        /// </summary>
        private void recordStart_LostFocus(object sender, EventArgs e)
        {
            if (recordStart.Text.Length > 0)
            {
                if (times == null)
                    timeStart.Text = originalStart.AddSeconds(interval * (recordStart.getInt() - 1)).ToString("yyyy/MM/dd HH:mm:ss.fff");
                else
                    timeStart.Text = OLD.AddDays(times[Math.Min(Math.Max(recordStart.getInt(), 1), times.Length) - 1]).ToString("yyyy/MM/dd HH:mm:ss.fff");
                timeStart_LostFocus(timeStart, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Turns the count box into an end time. In record mode with times, the count includes the
        /// start record: currStart 9 and a count of 5 give times[13], which covers records 10 to
        /// 14. An out-of-range count leaves timeEnd as it is, but the re-snap still runs.
        /// </summary>
        private void timeRecords_LostFocus(object sender, EventArgs e)
        {
            double val = timeRecords.getDouble();

            // Counts above 10000 are capped in the computation; the box text itself is left
            // unchanged here.
            if (val > 10000)
                val = 10000;

            // used if the time settings are set to time and date
            if (dateTimeMode)
            {
                if(times != null && val > 0 && currStart + (int)val <= times.Length)
                    timeEnd.Text = OLD.AddDays(times[currStart + (int)val - 1]).ToString("yyyy/MM/dd HH:mm:ss.fff");
                // Re-snapping with timeEnd as sender refreshes currEnd, the record boxes and the
                // normalised count.
                timeStart_KeyDown(timeEnd, new KeyEventArgs(Keys.Return));

            }
            else
            {   // used if the time settings are set to sample number
                if (times != null)
                {
                    if (val > 0 && val < times.Length)
                    {
                        // The remainder is how far, in days, the typed start lies past
                        // times[currStart]. The whole part of val advances the index, and the
                        // fractional part is scaled by the gap to the following stamp. Example:
                        // currStart 10, val 2.5 and a start exactly on a stamp give index 12 plus
                        // half of times[13]-times[12].
                        double remainder = (Convert.ToDateTime(timeStart.Text) - OLD).TotalDays - times[currStart];
                        int index = currStart + (int)Math.Floor(val);
                        // At or past the last sample there is no next gap to interpolate into, so the
                        // end is clamped to the final entry.
                        if (index >= times.Length - 1)
                        {
                            index = times.Length - 1;
                            remainder = 0;
                        }
                        else
                            remainder += (times[index + 1] - times[index]) * (val - Math.Floor(val));
                        // currentEnd and currEnd are accepted here directly, with no pass through
                        // timeStart_KeyDown.
                        this.currentEnd = OLD.AddDays(times[index] + remainder);
                        currEnd = index;
                        timeEnd.Text = currentEnd.ToString("yyyy/MM/dd HH:mm:ss.fff");


                    }
                }
                else
                {
                    // Without times, the end is start + val/frequency seconds; at frequency 60, a
                    // count of 30 gives 0.5 s. When interval equals 1, the upper-bound check
                    // against totalRecords is skipped. A larger positive count is replaced by the
                    // total, and the end time is not recomputed.
                    if ((val > 0 && val <= System.Convert.ToDouble(totalRecords.Text)) || interval == 1)
                    {
                        // Duration of one cycle in seconds.
                        double total = 1 / (double)frequency;
                        timeEnd.Text = Convert.ToDateTime(timeStart.Text).AddSeconds((timeRecords.getDouble()) * total).ToString("yyyy/MM/dd HH:mm:ss.fff");
                    }
                       
                    else if (val > 0)
                        timeRecords.Text = totalRecords.Text;
                }
            }
        }

        private void timeRecords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                timeRecords_LostFocus(timeRecords, System.EventArgs.Empty);
        }

        /// <summary>
        /// Focus loss reuses the Enter path, so typing and tabbing away behave the same.
        /// </summary>
        private void timeStart_LostFocus(object sender, EventArgs e)
        {
            timeStart_KeyDown(sender, new KeyEventArgs(Keys.Return));
        }

        // When the user presses "Enter", it automatically updates all the other fields that
        // rely on the start or end time
        private void timeStart_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers the recompute; Escape is swallowed and changes nothing.
            if (e.KeyCode == Keys.Return)
            {
                // "suppress" to avoig ding noises
                try
                {
                    e.SuppressKeyPress = true;
                    DateTime start, end;
                    start = Convert.ToDateTime(this.timeStart.Text);
                    end = Convert.ToDateTime(this.timeEnd.Text);
                    decimal val = (decimal)interval;
                    // An end that is not after the start jumps to the catch, which puts back the
                    // previous times.
                    if (sender == timeEnd && end <= start)
                        throw new Exception();
                    // Moving the start past the end shifts the end so the previous window width is
                    // kept. currEnd is reset to 0 so that the end index is searched again below.
                    if (sender == timeStart && start > end)
                    {
                        TimeSpan total = currentEnd - currentStart;
                        end = start + total;
                        timeEnd.Text = end.ToString("yyyy/MM/dd HH:mm:ss.fff");
                        currEnd = 0;
                    }

                    int startRecord, endRecord;
                    //This is just a helper variable for below
                    double a, b, one, two, tmp, min;
                    double rem;
                    // Record mode: both edges snap to actual stamps, and the count is a whole
                    // number of records.
                    if (dateTimeMode)
                    {
                        // Interval mode
                        // find valid max, record 
                        startRecord = 0;
                        endRecord = 0;
                        if (sender == timeStart)
                        {
                            // Linear scan for the stamp nearest to the start, assuming times
                            // ascends. It stops at the first index whose next stamp is farther
                            // away. With times {0,1,2,3} and a=1.4, index 0 continues (0.4 is not
                            // greater than 1.4) and index 1 stops (0.6 > 0.4), giving 1. The bound
                            // Length-2 keeps startRecord+1 in range.
                            a = (start - OLD).TotalDays;
                            // finds the optimum recordstart
                            for (; startRecord < times.Length - 2; startRecord++)
                            {
                                one = Math.Abs(a - times[startRecord + 1]);
                                two = Math.Abs(a - times[startRecord]);
                                if (one > two)
                                    break;
                            }
                            start = OLD.AddDays(times[startRecord]);
                            currStart = startRecord;
                            // When only the start moves, the existing end index is reused for the
                            // count.
                            endRecord = currEnd;
                            timeStart.Text = start.ToString("yyyy/MM/dd HH:mm:ss.fff");
                        }
                        // Same as above, but with the 'end' time
                        if (sender == timeEnd || currEnd == 0)
                        {
                            // Backward scan from the last stamp, which stops when the previous
                            // stamp is farther away. With {0,1,2,3} and b=1.6, index 3 continues
                            // (0.4 is not greater than 1.4) and index 2 stops (0.6 > 0.4), giving
                            // 2.
                            endRecord = times.Length - 1;
                            b = (end - OLD).TotalDays;
                            for (; endRecord > 0; endRecord--)
                            {
                                tmp = Math.Abs(b - times[endRecord - 1]);
                                min = Math.Abs(times[endRecord] - b);
                                if (tmp > min)
                                    break;
                            }
                            end = OLD.AddDays(times[endRecord]);

                            currEnd = endRecord;
                            // When only the end was searched, the count uses the stored start
                            // index.
                            startRecord = currStart;
                            timeEnd.Text = end.ToString("yyyy/MM/dd HH:mm:ss.fff");
                        }

                        if (start > end || end < start)
                            throw new Exception();
                        // Inclusive record count: indices 9 to 13 give 5.
                        timeRecords.Text = (endRecord - startRecord + 1).ToString();
                        this.currentStart = start;
                        this.currentEnd = end;
                    }
                    else
                    {
                        //Record mode
                        if (times != null)
                        {
                            // Searching algorithm is partially dependent on the attribute of the file
                            // as well as on the user input
                            // i.e. Different waveform capture will produce different result when searching
                            // for initial record index
                            startRecord = 0;
                            int end1 = currEnd;

                            double epsilon = 0;
                            DateTime holder = Convert.ToDateTime(timeStart.Text);
                            // If an end index is known, the start is searched only up to it, so
                            // the start cannot land after the end.
                            if (currEnd != 0)
                                startRecord = BinarySearch(0, currEnd, (holder - OLD).TotalDays);
                            else
                                startRecord = BinarySearch(0, times.Length - 1, (holder - OLD).TotalDays);
                            start = OLD.AddDays(times[startRecord]);
                            // unrounding stuff
                            if (holder < start)
                                startRecord--;
                            if (holder != start)
                            {
                                // need to move backwards
                                rem = (holder - OLD).TotalDays - times[startRecord];
                                // Negative fraction of the gap already passed; a start a quarter
                                // of the way into the gap gives -0.25.
                                epsilon = (rem / (times[startRecord + 1] - times[startRecord])) * -1;
                            }
                            start = holder;
                            currStart = startRecord;

                            // Same thing as above, but with end record
                            holder = Convert.ToDateTime(timeEnd.Text);
                            // The end is searched from the start index onward.
                            end1 = BinarySearch(currStart, times.Length - 1, (Convert.ToDateTime(timeEnd.Text) - OLD).TotalDays);
                            end = OLD.AddDays(times[end1]);
                            
                            if (holder != end)
                            {
                                // move forward
                                epsilon += (times[end1] - (holder - OLD).TotalDays) / (times[end1] - times[end1 - 1]) * -1;
                            }
                            // Rounded to one decimal to match the "0.0" display of the count.
                            epsilon = Math.Round(epsilon, 1);
                            end = holder;
                            currEnd = end1;

                            // Prevent too many cycles. Currently it automatically changes the record number
                            // It would be more intuitive to give user ok/cancel option, or give an
                            // error message.
                            //
                            // It is displaying the maximum allowed cycles we can show up right now, which is 10,000

                            if ((end1 - startRecord + epsilon) > 10000)
                            {
                                // Over 10000 cycles, the count is forced to 10000 and
                                // timeRecords_LostFocus recomputes the end from it and sets
                                // currentEnd.
                                this.timeRecords.Text = "10000";
                                this.timeRecords_LostFocus(this.timeRecords, System.EventArgs.Empty);
                            }
                            else
                            {
                                this.timeRecords.Text = (end1 - startRecord + epsilon).ToString("0.0");
                                // currentEnd is accepted here only when the count is within the
                                // limit.
                                this.currentEnd = end;
                            }
                            this.currentStart = start;
                        }
                        else
                        {
                            // Without times, the cycle count is the span in seconds times
                            // frequency; 0.5 s at 60 gives 30.0.
                            this.currentStart = start;
                            this.currentEnd = end;
                            this.timeRecords.Text = ((end - start).TotalSeconds / (1 / frequency)).ToString("0.0");
                        }

                    }

                    // Indices are shown 1-based in the record boxes.
                    recordStart.Text = (currStart + 1).ToString();
                    recordEnd.Text = (currEnd + 1).ToString();
                }
                catch (Exception)
                {
                    // Any parse failure or rejected range lands here and restores the last
                    // accepted window.
                    timeStart.Text = currentStart.ToString("yyy/MM/dd HH:mm:ss.fff");
                    timeEnd.Text = currentEnd.ToString("yyy/MM/dd HH:mm:ss.fff");
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Recursive search of times[min..max] for the entry nearest whatToFind, assuming times
        /// ascends. It moves right when the next stamp is closer, moves left when the previous one
        /// is, and otherwise keeps half. Example with {0,1,2,3,4} and 2.9: half 2 moves right to
        /// (3,4); half 3 then keeps 3, because 0.1 is not more than 0.9.
        /// </summary>
        private int BinarySearch(int min, int max, double whatToFind)
        {
            // Lower midpoint: min 3 and max 4 give 3, so half is always below max while max > min.
            int half = min + (int)Math.Floor((double)(max - min) / 2);
            // Computes the equavelent DateTime format of our whatToFind param for debugging
            DateTime tmp = OLD.AddDays(whatToFind);

            // We have a valid size, which means it isn't just having 1 element left and
            // our index is greater than the min index
            if (max - min > 0 && half > 0)
            {
                // In debugging, I was getting some records before the start time, so I decided
                // to leave this piece here. I haven't revisited this case yet to see if it
                // still has the same problem.
                double val = whatToFind - times[half];
                // A positive val means the target lies after times[half]; half+1 stays within max
                // because half < max.
                if (val > 0)
                {
                    double val2 = Math.Abs(whatToFind - times[half + 1]);
                    if (val2 < val)
                        return BinarySearch(half + 1, max, whatToFind);
                }
                // Old case: 5/10/2016 7:55:00 PM and not finding 5/10/2016 7:54:58 PM
                // decided to leave this since it still gives us in bound result
                else if (val < 0)
                {
                    // The guard half > 0 keeps half-1 from going below index 0.
                    double val2 = Math.Abs(whatToFind - times[half - 1]);

                    if (val * -1 > val2)
                        return BinarySearch(min, half - 1, whatToFind);
                }
                return half;
            }

            // This covers the edge case where even when we have reached the end index, algorithm
            // still catches the lesser value than half than the targeted record
            // Old case: When start time is 5/10/2016 8:52:53 PM (time)
            // reported it as 5/10/2016 8:52:52 PM and 52 sec didn't compute
            if (max != min)
            {
                // Reached when the range is a single entry or half is 0; it returns the closer of
                // the two ends, and a tie goes to min.
                if (Math.Abs(times[min] - whatToFind) > Math.Abs(times[max] - whatToFind))
                    return max;
                else
                    return min;
            }

            // Normal case
            return min;

        }


        /// <summary>
        /// Fills both boxes from day offsets and recomputes with timeStart as sender; any times
        /// array stored earlier is kept.
        /// </summary>
        public void setTimeSpan(double start, double end)
        {
            switchModes(this.dateTimeMode);

            DateTime startTime = Convert.ToDateTime(OLD.AddDays(start));
            timeStart.Text = startTime.ToString("yyyy/MM/dd HH:mm:ss.fff");

            DateTime endTime = Convert.ToDateTime(OLD.AddDays(end));
            timeEnd.Text = endTime.ToString("yyyy/MM/dd HH:mm:ss.fff");

            this.timeStart_LostFocus(this.timeStart, System.EventArgs.Empty);

        }

        /// <summary>
        /// Stores the stamps before recomputing, because timeStart_KeyDown indexes times. currEnd
        /// is reset so that no stale end index from an earlier load is reused.
        /// </summary>
        public void setTimeSpan(double start, double end, double[] starts)
        {
            switchModes(this.dateTimeMode);

            DateTime startTime = Convert.ToDateTime(OLD.AddDays(start));
            timeStart.Text = startTime.ToString("yyyy/MM/dd HH:mm:ss.fff");

            DateTime endTime = Convert.ToDateTime(OLD.AddDays(end));
            timeEnd.Text = endTime.ToString("yyyy/MM/dd HH:mm:ss.fff");

            times = starts;
            totalRecords.Text = starts.Length.ToString();
            currEnd = 0;
            this.timeStart_LostFocus(this.timeStart, System.EventArgs.Empty);
        }

        // This is only called when we are visiting waveform from casual user or HPQR
        // This does special computation to expand the starts to include the sample we take
        // This is done because we cannot store starts in the floating point record because it is
        // sacred, so after reading the floating point record, this function turns the starts into
        // the real starts.
        public void setTimeSpan(double start, double end, double[] starts, int numWaves, double lastFreq)
        {
            // Expands each start into numWave evenly spaced stamps, which gives Length*numWave
            // entries in total.
            switchModes(this.dateTimeMode);
            numWave = numWaves;

            DateTime startTime = Convert.ToDateTime(OLD.AddDays(start));
            timeStart.Text = startTime.ToString("yyyy/MM/dd HH:mm:ss.fff");

            DateTime endTime = Convert.ToDateTime(OLD.AddDays(end));
            timeEnd.Text = endTime.ToString("yyyy/MM/dd HH:mm:ss.fff");

            List<double> all = new List<double>();
            for (int i = 0; i < starts.Length - 1; i++)
            {
                double sta = starts[i];
                // Spacing inside one group; starts 10.0 and 10.4 with numWave 4 give 10.0, 10.1,
                // 10.2 and 10.3, and the next start is added by the following iteration.
                double tmp = (starts[i + 1] - sta) / numWave;
                for (int j = 0; j < numWave; j++)
                {
                    all.Add(sta);
                    sta += tmp;
                }
            }

            // The last group has no following start, so its spacing is one period of lastFreq,
            // converted from seconds to days by dividing by 86400. An empty starts array makes
            // starts.Last() throw.
            double last = ((double) 1 / lastFreq) / 86400;
            double ll = starts.Last();
            for (int j = 0; j < numWave; j++)
            {
                all.Add(ll);
                ll += last;
            }

            times = all.ToArray();
            // the end time includes the duration of the last sample
            originalEnd = OLD.AddDays(times.Last() + last);
            // The displayed total end includes the duration of the final sample.
            totalEnd.Text = originalEnd.ToString("yyyy/MM/dd HH:mm:ss.fff");

            // Shows the expanded stamp count, not the number of passed-in starts.
            totalRecords.Text = times.Length.ToString();
            // originally we just set it to totalRecord, but that doesnt work when reloading from
            // the PV2 main menu. if currEnd isnt 0, it leaves it at the last end index
            currEnd = 0;
            this.timeStart_LostFocus(this.timeStart, System.EventArgs.Empty);

        }

        /// <summary>
        /// totalRecords is span/interval + 1 because both ends count; 60 s at interval 2 gives 31.
        /// </summary>
        public void setOriginal(double start, double end, bool timeMode, double timeBetween)
        {
            
            dateTimeMode = timeMode;
            originalStart = Convert.ToDateTime(OLD.AddDays(start));
            originalEnd = Convert.ToDateTime(OLD.AddDays(end));
            interval = timeBetween;
            totalRecords.Text = (((originalEnd - originalStart).TotalSeconds / interval) + 1).ToString();

            // Sub-second intervals show milliseconds, matching the mask that switchModes chooses.
            if (timeBetween < 1)
            {
                totalStart.Text = originalStart.ToString("yyyy/MM/dd HH:mm:ss.fff");
                totalEnd.Text = originalEnd.ToString("yyyy/MM/dd HH:mm:ss.fff");

            }
            else
            {
                totalStart.Text = originalStart.ToString("yyyy/MM/dd HH:mm:ss");
                totalEnd.Text = originalEnd.ToString("yyyy/MM/dd HH:mm:ss");

            }
            // Called after interval is stored, since the mask choice reads it.
            switchModes(timeMode);

        }

        // Called from casual user
        public void setOriginal(double start, double end, bool timeMode, double timeBetween, double freq)
        {

            // Stores frequency for the cycle arithmetic. The total fields are filled only when
            // interval is 0 or the button still carries its designer text, and the count is
            // seconds times frequency, so 2 s at 60 gives 120.0.
            dateTimeMode = timeMode;
            originalStart = Convert.ToDateTime(OLD.AddDays(start));
            originalEnd = Convert.ToDateTime(OLD.AddDays(end));
            interval = timeBetween;
            this.frequency = freq;

            if (interval == 0 || this.totalStart.Text == "button1")
            {
                    totalStart.Text = originalStart.ToString("yyyy/MM/dd HH:mm:ss.fff");
                    totalEnd.Text = originalEnd.ToString("yyyy/MM/dd HH:mm:ss.fff");
                    totalRecords.Text = ((originalEnd - originalStart).TotalSeconds*frequency).ToString("0.0");                    
            }
            switchModes(timeMode);

        }
     
        #endregion

        #region Public VariableGetters
        /// <summary>
        /// Seconds from the first stamp of currStart's group of numWave stamps to the chosen start;
        /// numWave 4 and currStart 10 measure from times[8]. It needs the five-argument setTimeSpan
        /// first, because a numWave of 0 makes the modulo throw.
        /// </summary>
        public double GetOffset()
        {
            // rounds the offset to difference of origin that we search for in PQMV
            return (currentStart - OLD.AddDays(times[currStart - (currStart % numWave)])).TotalSeconds;
        }

        /// <summary>
        /// Checks that start is before end, sets auto, and in cycle mode requires at least 0.1
        /// cycles. Unparsable text raises a FormatException, which is shown as a resource message.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            ResourceManager res = English.ResourceManager;
            try
            {
                DateTime start = Convert.ToDateTime(timeStart.Text), end = Convert.ToDateTime(timeEnd.Text);

                if (start < end)
                {
                    if (start != this.originalStart || end != this.originalEnd)
                        auto = false;
                    else
                        auto = true;
                    if (dateTimeMode || !dateTimeMode && timeRecords.getDouble() >= .1)
                        this.DialogResult = DialogResult.OK;
                    else
                        MessageBox.Show(res.GetString("NumCycleOver01"));
                }
                else
                    MessageBox.Show(res.GetString("EndB4Start"));
            }
            catch (FormatException)
            {
                MessageBox.Show(res.GetString("TimeFormatError"));
            }
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Without milli, returns a day offset from OLD. With milli, returns seconds from
        /// originalStart; in record mode the reference is first moved later by 128 times
        /// 1/(2*frequency) seconds.
        /// </summary>
        public double GetStart(bool milli)
        {
            DateTime start = System.Convert.ToDateTime(this.timeStart.Text);
            if (!milli)
                return (start - OLD).TotalDays;
            if (dateTimeMode)
                return (start - originalStart.AddSeconds((1 / (frequency * 2)) * 128)).TotalMilliseconds / 1000;
            else
                return (start - originalStart).TotalMilliseconds / 1000;
        }

        /// <summary>
        /// Unparsable start text yields the same base date as OLD instead of throwing.
        /// </summary>
        public DateTime GetStartDate()
        {
            try
            {
                return System.Convert.ToDateTime(this.timeStart.Text);
            }
            catch (FormatException)
            {
                return new DateTime(1899, 12, 30);
            }
        }

        /// <summary>
        /// Unlike GetStartDate, unparsable text lets Convert.ToDateTime throw FormatException to
        /// the caller.
        /// </summary>
        public DateTime GetEndDate()
        {
            return System.Convert.ToDateTime(this.timeEnd.Text);
        }

  
        /// <summary>
        /// Frequency sampling based from half wave
        /// badly named. milli only take effect when in cycle mode
        /// </summary>
        /// <param name="milli"></param>
        /// <returns></returns>
        public double GetEnd(bool milli)
        {
            // Same conversions as GetStart, applied to the end box.
            DateTime end = System.Convert.ToDateTime(this.timeEnd.Text);
            if (!milli)
                return (end- OLD).TotalDays;
            if (dateTimeMode)
                return (end - originalStart.AddSeconds((1 / (frequency * 2)) * 128)).TotalMilliseconds / 1000;
            else
                return (end - originalStart).TotalMilliseconds / 1000;
        }

        /// <summary>
        /// Inverse of the day-offset conversion done in setOriginal.
        /// </summary>
        public double GetOriginalStart()
        {
            return  (originalStart - OLD).TotalDays;
        }

        /// <summary>
        /// Day offset of originalEnd, which the five-argument setTimeSpan may have extended.
        /// </summary>
        public double GetOriginalEnd()
        {
            return (originalEnd - OLD).TotalDays;
        }

        public int GetStartRecord() { return this.currStart; }

        /// <summary>
        /// Inclusive count: currStart 9 and currEnd 13 give 5.
        /// </summary>
        public int GetNumRecord() { return currEnd - currStart + 1; }

        /// <summary>
        /// Meaningful only after OK, where it is last assigned.
        /// </summary>
        public bool getAuto() { return auto; }
        #endregion

        #region Formatting
        /// <summary>
        /// A true flag shows the record-number row and record labels and picks mask precision from
        /// interval. A false flag shows cycle labels, always uses a millisecond mask, hides the
        /// record row and moves the total row up to close the gap.
        /// </summary>
        private void switchModes(bool trend)
        {
            ResourceManager res = English.ResourceManager;
            if (trend)
            {
                this.recordLabel1.Text = res.GetString("Records");
                this.recordLabel2.Text = res.GetString("Records");
                this.label8.Text = res.GetString("TotalFrom");
                // An interval of 1 second or more has no fraction, so the mask drops milliseconds.
                if (interval >= 1)
                {
                    timeStart.Mask = "0000/00/00 00:00:00";
                    timeEnd.Mask = "0000/00/00 00:00:00";
                    timeRecords.SetSettings(false, false);
                }
                else
                {
                    timeStart.Mask = "0000/00/00 00:00:00.000";
                    timeEnd.Mask = "0000/00/00 00:00:00.000";
                    timeRecords.SetSettings(true, false);
                }
                this.recordEnd.Visible = true;
                this.recordStart.Visible = true;
                this.label1.Visible = true;
                this.label2.Visible = true;
                // The total row sits below the visible record-number row.
                this.label8.Location = new Point(this.label8.Location.X, 116);
                this.label9.Location = new Point(this.label9.Location.X, 116);
                this.totalRecords.Location = new Point(this.totalRecords.Location.X, 116);
                this.recordLabel2.Location = new Point(this.recordLabel2.Location.X, 116);
                this.totalStart.Location = new Point(this.totalStart.Location.X, 111);
                this.totalEnd.Location = new Point(this.totalEnd.Location.X, 111);

            }
            else
            {
                timeStart.Mask = "0000/00/00 00:00:00.000";
                timeEnd.Mask = "0000/00/00 00:00:00.000";
                this.recordLabel1.Text = res.GetString("Cycles");
                this.recordLabel2.Text = res.GetString("Cycles");
                this.label8.Text = res.GetString("DataFrom");
                timeRecords.SetSettings(true, false);

                this.recordEnd.Visible = false;
                this.recordStart.Visible = false;
                this.label1.Visible = false;
                this.label2.Visible = false;
                // Moves the total row up into the space left by the hidden record row.
                this.label8.Location = new Point(this.label8.Location.X, 76);
                this.label9.Location = new Point(this.label9.Location.X, 76);
                this.totalRecords.Location = new Point(this.totalRecords.Location.X, 76);
                this.recordLabel2.Location = new Point(this.recordLabel2.Location.X, 76);
                this.totalStart.Location = new Point(this.totalStart.Location.X, 71);
                this.totalEnd.Location = new Point(this.totalEnd.Location.X, 71);
            }
        }

        /// <summary>
        /// Changes only the displayed totals, and only in record mode; originalStart and
        /// originalEnd stay as setOriginal left them, so auto still compares against those.
        /// </summary>
        public void setSurveryTime(DateTime start, DateTime end)
        {
            if (dateTimeMode)
            {
                if (interval < 1)
                {
                    this.totalStart.Text = start.ToString("yyyy/MM/dd HH:mm:ss.fff");
                    this.totalEnd.Text = end.ToString("yyyy/MM/dd HH:mm:ss.fff");
                }
                else
                {
                    this.totalStart.Text = start.ToString("yyyy/MM/dd HH:mm:ss");
                    this.totalEnd.Text = end.ToString("yyyy/MM/dd HH:mm:ss");

                }
            }
        }


        /// <summary>
        /// Resets the start to the full-span start shown on the button and recomputes.
        /// </summary>
        private void totalStart_Click(object sender, EventArgs e)
        {
            this.timeStart.Text = totalStart.Text;
            this.timeStart_LostFocus(this.timeStart, System.EventArgs.Empty);
        }

        /// <summary>
        /// Same for the end; passing timeEnd as sender makes the end index get searched.
        /// </summary>
        private void totalEnd_Click(object sender, EventArgs e)
        {
            this.timeEnd.Text = totalEnd.Text;
            this.timeStart_LostFocus(this.timeEnd, System.EventArgs.Empty);
        }
        #endregion

        #region Designer
        #region initialize values
        /// <summary>
        /// Standard form disposal; components is disposed only when it was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.recordEnd = new NumberTextBox();
            this.recordStart = new NumberTextBox();
            this.timeRecords = new NumberTextBox();
            this.totalEnd = new System.Windows.Forms.Button();
            this.totalStart = new System.Windows.Forms.Button();
            this.totalRecords = new System.Windows.Forms.TextBox();
            this.timeEnd = new System.Windows.Forms.MaskedTextBox();
            this.timeStart = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.recordLabel2 = new System.Windows.Forms.Label();
            this.recordLabel1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.recordEnd);
            this.groupBox1.Controls.Add(this.recordStart);
            this.groupBox1.Controls.Add(this.timeRecords);
            this.groupBox1.Controls.Add(this.totalEnd);
            this.groupBox1.Controls.Add(this.totalStart);
            this.groupBox1.Controls.Add(this.totalRecords);
            this.groupBox1.Controls.Add(this.timeEnd);
            this.groupBox1.Controls.Add(this.timeStart);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.recordLabel2);
            this.groupBox1.Controls.Add(this.recordLabel1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(567, 148);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Time Scale";
            // 
            // recordEnd
            // 
            this.recordEnd.Location = new System.Drawing.Point(296, 66);
            this.recordEnd.Name = "recordEnd";
            this.recordEnd.Size = new System.Drawing.Size(100, 20);
            this.recordEnd.TabIndex = 41;
            this.recordEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // recordStart
            // 
            this.recordStart.Location = new System.Drawing.Point(165, 66);
            this.recordStart.Name = "recordStart";
            this.recordStart.Size = new System.Drawing.Size(100, 20);
            this.recordStart.TabIndex = 41;
            this.recordStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // timeRecords
            // 
            this.timeRecords.Location = new System.Drawing.Point(457, 40);
            this.timeRecords.Name = "timeRecords";
            this.timeRecords.Size = new System.Drawing.Size(46, 20);
            this.timeRecords.TabIndex = 40;
            this.timeRecords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // totalEnd
            // 
            this.totalEnd.Location = new System.Drawing.Point(296, 111);
            this.totalEnd.Name = "totalEnd";
            this.totalEnd.Size = new System.Drawing.Size(149, 23);
            this.totalEnd.TabIndex = 32;
            this.totalEnd.Text = "button1";
            this.totalEnd.UseVisualStyleBackColor = true;
            this.totalEnd.Click += new System.EventHandler(this.totalEnd_Click);
            // 
            // totalStart
            // 
            this.totalStart.Location = new System.Drawing.Point(116, 111);
            this.totalStart.Name = "totalStart";
            this.totalStart.Size = new System.Drawing.Size(149, 23);
            this.totalStart.TabIndex = 31;
            this.totalStart.Text = "button1";
            this.totalStart.UseVisualStyleBackColor = true;
            this.totalStart.Click += new System.EventHandler(this.totalStart_Click);
            // 
            // totalRecords
            // 
            this.totalRecords.BackColor = System.Drawing.SystemColors.Control;
            this.totalRecords.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.totalRecords.Location = new System.Drawing.Point(464, 116);
            this.totalRecords.Name = "totalRecords";
            this.totalRecords.ReadOnly = true;
            this.totalRecords.Size = new System.Drawing.Size(39, 13);
            this.totalRecords.TabIndex = 39;
            this.totalRecords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // timeEnd
            // 
            this.timeEnd.BackColor = System.Drawing.SystemColors.Window;
            this.timeEnd.Location = new System.Drawing.Point(296, 40);
            this.timeEnd.Mask = "0000/00/00 00:00:00";
            this.timeEnd.Name = "timeEnd";
            this.timeEnd.Size = new System.Drawing.Size(149, 20);
            this.timeEnd.TabIndex = 30;
            this.timeEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // timeStart
            // 
            this.timeStart.BackColor = System.Drawing.SystemColors.Window;
            this.timeStart.Location = new System.Drawing.Point(116, 40);
            this.timeStart.Mask = "0000/00/00 00:00:00";
            this.timeStart.Name = "timeStart";
            this.timeStart.Size = new System.Drawing.Size(149, 20);
            this.timeStart.TabIndex = 29;
            this.timeStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(271, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 35;
            this.label2.Text = "to:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(271, 43);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(19, 13);
            this.label10.TabIndex = 35;
            this.label10.Text = "to:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(271, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(19, 13);
            this.label9.TabIndex = 34;
            this.label9.Text = "to:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 116);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 13);
            this.label8.TabIndex = 33;
            this.label8.Text = "Total Survey From:";
            // 
            // recordLabel2
            // 
            this.recordLabel2.AutoSize = true;
            this.recordLabel2.Location = new System.Drawing.Point(506, 116);
            this.recordLabel2.Name = "recordLabel2";
            this.recordLabel2.Size = new System.Drawing.Size(47, 13);
            this.recordLabel2.TabIndex = 38;
            this.recordLabel2.Text = "Records";
            // 
            // recordLabel1
            // 
            this.recordLabel1.AutoSize = true;
            this.recordLabel1.Location = new System.Drawing.Point(506, 43);
            this.recordLabel1.Name = "recordLabel1";
            this.recordLabel1.Size = new System.Drawing.Size(47, 13);
            this.recordLabel1.TabIndex = 37;
            this.recordLabel1.Text = "Records";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(55, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Record #:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(40, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 13);
            this.label7.TabIndex = 36;
            this.label7.Text = "Display From:";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(423, 177);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(504, 177);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // XAxisSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 209);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XAxisSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "X Axis Scaling";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button totalEnd;
        private System.Windows.Forms.Button totalStart;
        /// <summary>
        /// Read-only total count; timeRecords_LostFocus parses it as the upper bound for cycle
        /// counts when times is null.
        /// </summary>
        private System.Windows.Forms.TextBox totalRecords;
        private System.Windows.Forms.MaskedTextBox timeEnd;
        /// <summary>
        /// Mask precision is switched in switchModes; the text is parsed with Convert.ToDateTime
        /// wherever it is read.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox timeStart;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label recordLabel2;
        private System.Windows.Forms.Label recordLabel1;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Holds the record or cycle count, read through getInt and getDouble.
        /// </summary>
        private NumberTextBox timeRecords;
        private NumberTextBox recordEnd;
        private NumberTextBox recordStart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// InitializeComponent does not create this, so Dispose's null check keeps it from being
        /// dereferenced.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
