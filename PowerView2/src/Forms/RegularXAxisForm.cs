/*
 * Lets the user choose the visible time window of a chart's x axis as start and end times, as
 * record numbers, or as a record or cycle count, and keeps those views in step. Callers first set
 * the full range, mode and spacing with SetOriginal, then pass the current window, optionally with
 * an array of record times, through one of the SetTimeSpan overloads. After the dialog closes they
 * read the result with GetStart, GetEnd, GetStartRecord, GetNumRecord and GetAuto. Most edits end
 * in timeStart_KeyDown, which parses both time boxes, snaps or interpolates them against times,
 * and rewrites the count and record boxes. The fields times, currStart and currEnd are shared by
 * all handlers and hold the chosen window as indexes into times.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PowerView2.Framework;
using PowerView2.Interfaces;
using PQProFramework.Extensions;

namespace PowerView2.Forms
{
    public partial class RegularXAxisForm : PopupForm,IXAxisSettings
    {
        /// <summary>
        /// Full range given by SetOriginal; snapping clamps to it, and auto compares the chosen
        /// window with it.
        /// </summary>
        DateTime originalStart, originalEnd;
        /// <summary>
        /// True for record (trend) data and false for cycle data; every handler branches on it.
        /// </summary>
        Boolean dateTimeMode;
        /// <summary>
        /// True only while the chosen window equals the original range; recomputed by each
        /// SetTimeSpan overload and on OK.
        /// </summary>
        Boolean auto;

        /// <summary>
        /// Seconds between records, from SetOriginal; at 1 or more the time masks drop
        /// milliseconds.
        /// </summary>
        double interval;
        /// <summary>
        /// Set only by the five-argument SetOriginal; 1 / frequency is the cycle period used to
        /// turn a time span into a cycle count.
        /// </summary>
        double frequency;

        /// <summary>
        /// Last accepted window; written on success by timeStart_KeyDown, whose catch restores the
        /// text boxes from it.
        /// </summary>
        DateTime currentStart;
        DateTime currentEnd;

        /// <summary>
        /// Record times in the units of TimeHelper.FromDaysOffset, scanned as ascending values;
        /// null when the window was set without record times, which makes the handlers use interval
        /// or frequency arithmetic instead.
        /// </summary>
        double[] times;

        /// <summary>
        /// Zero-based indexes into times of the window's first and last record, shown plus one in
        /// the record boxes. A currEnd of 0 tells timeStart_KeyDown to search the end over the
        /// whole array.
        /// </summary>
        int currStart;
        int currEnd;

        /// <summary>
        /// How many sub-records each entry of starts is split into by the five-argument
        /// SetTimeSpan.
        /// </summary>
        int numWave;

        /// <summary>
        /// Starts in record mode with auto set. Both time boxes share one pair of handlers, which
        /// use the sender to tell which end changed; the KeyDown hooks let Return commit a value
        /// without leaving the box.
        /// </summary>
        public RegularXAxisForm() : base()
        {
            InitializeComponent();
            
            dateTimeMode = true;
            auto = true;
            
            timeRecords.SetSettings(false, false);

            timeStart.KeyDown += timeStart_KeyDown;
            timeStart.LostFocus += timeStart_LostFocus;

            timeEnd.KeyDown += timeStart_KeyDown;
            timeEnd.LostFocus += timeStart_LostFocus;

            timeRecords.KeyDown += timeRecords_KeyDown;
            timeRecords.LostFocus += timeRecords_LostFocus;

            recordStart.LostFocus += new EventHandler(recordStart_LostFocus);
            recordStart.KeyDown += new KeyEventHandler(recordStart_KeyDown);
            recordStart.SetSettings(false, false);

            recordEnd.LostFocus += new EventHandler(recordEnd_LostFocus);
            recordEnd.KeyDown += new KeyEventHandler(recordEnd_KeyDown);
            recordEnd.SetSettings(false, false);
        }

        /// <summary>
        /// Return commits the end record the same way leaving the box does.
        /// </summary>
        void recordEnd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                recordEnd_LostFocus(this.recordEnd, EventArgs.Empty);
        }

        /// <summary>
        /// Turns a one-based end record into an end time. Without record times it sets the count to
        /// end minus start plus one instead, so records 3 to 7 give 5, and lets
        /// timeRecords_LostFocus derive the end time.
        /// </summary>
        void recordEnd_LostFocus(object sender, EventArgs e)
        {
            if (recordEnd.Text.Length > 0)
            {
                if (times == null)
                {
                    timeRecords.Text = (recordEnd.getInt() - recordStart.getInt() + 1).ToString();
                    timeRecords_LostFocus(this.timeRecords, EventArgs.Empty);
                    return;
                }

                // Values beyond the array are cut to its length, and values at or before the start
                // record become one past it, so start 4 with end 2 gives 5.
                int numRec = recordEnd.getInt();

                if (numRec > times.Length)
                    recordEnd.Text = times.Length.ToString();

                else if (numRec <= recordStart.getInt())
                    recordEnd.Text = (recordStart.getInt() + 1).ToString();

                // Record n reads times[n - 1]; the time is then snapped and checked as if typed
                // into timeEnd.
                timeEnd.Text = PQProFramework.Helpers.TimeHelper.FromDaysOffset(times[recordEnd.getInt() - 1]).ToString("yyyy/MM/dd HH:mm:ss.fff");
                timeStart_LostFocus(this.timeEnd, EventArgs.Empty);
            }
            else
                timeStart_LostFocus(this.timeEnd, EventArgs.Empty);
        }

        void recordStart_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                recordStart_LostFocus(this.recordStart, EventArgs.Empty);
        }

        /// <summary>
        /// Turns a one-based start record into a start time and checks it as if typed.
        /// </summary>
        void recordStart_LostFocus(object sender, EventArgs e)
        {
            if (recordStart.Text.Length > 0)
            {
                // Without record times, record n lies n - 1 intervals after the original start, so
                // with a 60 s interval record 3 is 120 s in.
                if (times == null)
                    timeStart.Text = originalStart.AddSeconds(interval * (recordStart.getInt() - 1)).ToString("yyyy/MM/dd HH:mm:ss.fff");
                else
                    timeStart.Text = PQProFramework.Helpers.TimeHelper.FromDaysOffset(times[Math.Max(0, Math.Min(recordStart.getInt(), times.Length) - 1)]).ToString("yyyy/MM/dd HH:mm:ss.fff");
                timeStart_LostFocus(this.timeStart, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Moves the end time so the window spans the typed count, capped at 10000; the branch
        /// depends on the mode and on whether record times are known.
        /// </summary>
        private void timeRecords_LostFocus(object sender, EventArgs e)
        {
            double tmp = timeRecords.getDouble();

            if (tmp > 10000)
                tmp = 10000;

            // Record mode: the end goes to index currStart + count - 1, limited to the last
            // record, so currStart 10 with count 5 picks times[14]. A count of zero or of at least
            // times.Length leaves the end box alone; either way the end is then snapped by
            // timeStart_KeyDown.
            if(dateTimeMode)
            {
                if (times != null && tmp > 0 && tmp < times.Length)
                    timeEnd.Text = PQProFramework.Helpers.TimeHelper.FromDaysOffset(times[Math.Min(this.currStart + (int)tmp - 1, times.Length - 1)]).ToString("yyyy/MM/dd HH:mm:ss.fff");

                timeStart_KeyDown(this.timeEnd, new KeyEventArgs(Keys.Return));
            }
            else if((dateTimeMode == false)&&(times != null))
            {
                if (tmp > 0 && tmp < times.Length)
                {
                    // Cycle mode with record times allows fractional counts. diff is how far the
                    // start lies past times[currStart]; the whole part steps that many records on
                    // and the fraction adds that share of the following gap, so 2.5 from index 0
                    // lands halfway between times[2] and times[3], plus the start's own offset.
                    double diff = Convert.ToDateTime(timeStart.Text).ToDaysOffset() - times[currStart];
                    int ind = currStart + (int)Math.Floor(tmp);
                    // At or past the last record there is no following gap, so the end sits
                    // exactly on the last time.
                    if (ind >= times.Length)
                    {
                        ind = times.Length - 1;
                        diff = 0;
                    }
                    else if (ind == times.Length - 1)
                        diff = 0;
                    else
                        diff += ((times[ind + 1] - times[ind])*(tmp - Math.Floor(tmp)));
                    currentEnd = PQProFramework.Helpers.TimeHelper.FromDaysOffset(times[ind] + diff);
                    currEnd = ind;
                    timeEnd.Text = currentEnd.ToString("yyyy/MM/dd HH:mm:ss.fff");
                }
            }
            else // dateTimeMode = false
            {
                // Cycle mode without record times: the end is the start plus count cycle periods,
                // so 120 cycles at 60 Hz add 2 s. Taken when the count lies within the total, or
                // whenever interval is 1.
                if (((tmp > 0) && (tmp <= Convert.ToDouble(totalRecords.Text))) || (interval == 1))
                {
                    double period = 1 / frequency;
                    timeEnd.Text = Convert.ToDateTime(timeStart.Text).AddSeconds(timeRecords.getDouble() * period).ToString("yyyy/MM/dd HH:mm:ss.fff");
                    return;
                }

                // A positive count above the total is replaced by the total without moving the
                // end.
                if (tmp > 0)
                    timeRecords.Text = totalRecords.Text;
            }
        }

        private void timeRecords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                timeRecords_LostFocus(this.timeRecords, EventArgs.Empty);
        }

        /// <summary>
        /// Leaving a time box is handled exactly like pressing Return in it.
        /// </summary>
        private void timeStart_LostFocus(object sender, EventArgs e)
        {
            timeStart_KeyDown(sender, new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// Checks the window after any change: parses both time boxes, snaps or interpolates them
        /// against times, then rewrites the count, the record boxes and currentStart and
        /// currentEnd. Any exception, whether thrown on purpose for a reversed window or from
        /// parsing, lands in the catch.
        /// </summary>
        private void timeStart_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Suppressing the key stops Return from reaching the masked box.
                    e.SuppressKeyPress = true;
                    DateTime start = Convert.ToDateTime(timeStart.Text);
                    DateTime end = Convert.ToDateTime(timeEnd.Text);

                    decimal seconds = (decimal)interval;

                    // An end typed at or before the start is rejected.
                    if ((sender == timeEnd) && (end <= start))
                        throw new Exception();

                    // A start moved past the end drags the end along, keeping the previous window
                    // length, and clears currEnd so the end is searched again below.
                    if((sender == timeStart) && (start > end))
                    {
                        TimeSpan tmp = (currentEnd - currentStart);
                        end = start + tmp;
                        timeEnd.Text = end.ToString("yyyy/MM/dd HH:mm:ss.fff");
                        currEnd = 0;
                    }

                    if (dateTimeMode)
                    {
                        int x = 0;
                        int y = 0;

                        // The forward scan stops at the first record whose next neighbour is
                        // farther from the typed start, which is the nearest record for ascending
                        // times; x never passes times.Length - 2.
                        if (sender == timeStart)
                        {
                            double startSeconds = start.ToDaysOffset();
                            while (x < (times.Length - 2))
                            {
                                double right = Math.Abs(startSeconds - times[x + 1]);
                                double left = Math.Abs(startSeconds - times[x]);

                                if (right > left)
                                    break;
                                else
                                    ++x;
                            }

                            // The snapped start is never earlier than originalStart.
                            start = PQProFramework.Helpers.TimeHelper.FromDaysOffset(times[x]);
                            if (start < originalStart)
                                start = originalStart;

                            currStart = x;

                            // y keeps the current end so the count stays right when only the start
                            // moved.
                            y = currEnd;
                            timeStart.Text = start.ToString("yyyy/MM/dd HH:mm:ss.fff");

                        }

                        // The end is searched when the end box changed or currEnd is 0. The
                        // backward scan from the last record stops where the previous record is
                        // farther away than the current one, giving the nearest record, then
                        // clamps to originalEnd.
                        if ((sender == timeEnd) || (currEnd == 0))
                        {
                            y = times.Length - 1;
                            double endSeconds = end.ToDaysOffset();

                            while (y > 0)
                            {
                                double left = Math.Abs(endSeconds - times[y - 1]);
                                double right = Math.Abs(times[y] - endSeconds);

                                if (left > right)
                                    break;
                                else
                                    --y;
                            }

                            end = PQProFramework.Helpers.TimeHelper.FromDaysOffset(times[y]);
                            if (end > originalEnd)
                                end = originalEnd;

                            currEnd = y;
                            // x takes currStart so the count stays right when only the end moved.
                            x = currStart;

                            timeEnd.Text = end.ToString("yyyy/MM/dd HH:mm:ss.ffffff");
                        }


                        if ((start > end)||(end < start))
                            throw new Exception();

                        // The count is inclusive: indexes 3 to 7 show 5.
                        timeRecords.Text = ((y - x) + 1).ToString();
                        this.currentStart = start;
                        this.currentEnd = end;
                    }
                    else if (times != null)
                    {
                        // Cycle mode with record times keeps the typed times and expresses the
                        // window as whole record steps plus a fractional extra.
                        int x = 0;
                        int y = currEnd;
                        double extra = 0;

                        DateTime tmpStart = Convert.ToDateTime(timeStart.Text);
                        // With a known end index the start search covers only records up to it.
                        if (currEnd != 0)
                            x = BinarySearch.SearchReturnClosestMatch(times, 0, currEnd, tmpStart.ToDaysOffset(), delegate(double[] c, int index) { return c[index]; });
                        else
                            x = BinarySearch.SearchReturnClosestMatch(times, 0, (times.Length - 1), tmpStart.ToDaysOffset(), delegate(double[] c, int index) { return c[index]; });

                        start = PQProFramework.Helpers.TimeHelper.FromDaysOffset(times[x]);
                        // Steps back so x is the record at or before the typed start.
                        if ((tmpStart < start) && (x > 0))
                            --x;

                        // The start's place within its gap, as a share of that gap, is subtracted
                        // from the count: a start a quarter into the gap gives extra -0.25.
                        if (tmpStart != start)
                        {
                            extra = tmpStart.ToDaysOffset() - times[x];
                            extra = extra / (times[x + 1] - times[x]) * -1;
                        }
                        start = tmpStart;
                        currStart = x;

                        tmpStart = Convert.ToDateTime(timeEnd.Text);
                        // The end search begins at currStart, so the end index is not before the
                        // start index.
                        y = BinarySearch.SearchReturnClosestMatch(times, currStart, (times.Length - 1), tmpStart.ToDaysOffset(), delegate(double[] c, int index) { return c[index]; });
                        end = PQProFramework.Helpers.TimeHelper.FromDaysOffset(times[y]);

                        // An end lying before its matched record subtracts that distance as a
                        // share of the previous gap (the next gap at index 0), so a quarter gap
                        // early removes 0.25.
                        if (tmpStart != end)
                        {
                            if (y > 0)
                                extra += ((times[y] - tmpStart.ToDaysOffset()) / (times[y] - times[y - 1])) * -1;
                            else
                                extra += ((times[y] - tmpStart.ToDaysOffset()) / (times[y + 1] - times[y])) * -1;
                        }
                        // Rounded to one decimal to match the 0.0 count display.
                        extra = Math.Round(extra, 1);

                        end = tmpStart;
                        currEnd = y;
                        // Counts above 10000 are set to 10000 and handed to timeRecords_LostFocus,
                        // which recomputes the end from the start when 10000 is below
                        // times.Length.
                        if ((y - x + extra) > 10000)
                        {
                            timeRecords.Text = "10000";
                            timeRecords_LostFocus(timeRecords, EventArgs.Empty);
                        }
                        else
                        {
                            timeRecords.Text = ((y - x) + extra).ToString("0.0");
                            this.currentEnd = end;
                        }
                        this.currentStart = start;
                        
                    }
                    else
                    {
                        // Without record times the count is the span in cycle periods, so 0.5 s at
                        // 50 Hz shows 25.0.
                        this.currentStart = start;
                        this.currentEnd = end;
                        timeRecords.Text = (((( end - start ).TotalSeconds)/(1/frequency))).ToString("0.0");
                    }
                    // The record boxes show currStart and currEnd one-based.
                    recordStart.Text = (this.currStart + 1).ToString();
                    recordEnd.Text = (this.currEnd + 1).ToString();
                }
                catch
                {
                    
                    // Puts back the last accepted window so a bad entry is undone instead of kept.
                    timeStart.Text = currentStart.ToString("yyy/MM/dd HH:mm:ss.fff");
                    timeEnd.Text = currentEnd.ToString("yyy/MM/dd HH:mm:ss.fff");
                    
                }
            }
            else if (e.KeyCode == Keys.Escape)
                e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Waveform start records are not handled by this dialog; the call throws.
        /// </summary>
        public void SetWaveformStartRecord(int startRecord)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Event records are not handled by this dialog either.
        /// </summary>
        public void SetEventRecord(EventRecords.EventRecord record, SECOND_QUALIFIER qualifier)
        {
            //not supported
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets a window without record times; clearing times makes the handlers use interval or
        /// frequency arithmetic. switchModes runs first so the masks fit the text written next.
        /// </summary>
        public void SetTimeSpan(double start, double end)
        {
            switchModes(dateTimeMode);

            times = null;

            DateTime tmpStart = PQProFramework.Helpers.TimeHelper.FromDaysOffset(start);
            timeStart.Text = tmpStart.ToString("yyyy/MM/dd HH:mm:ss.fff");

            DateTime tmpEnd = PQProFramework.Helpers.TimeHelper.FromDaysOffset(end);
            timeEnd.Text = tmpEnd.ToString("yyyy/MM/dd HH:mm:ss.fff");

            if ((tmpStart != originalStart) || (tmpEnd != originalEnd))
                auto = false;
            else
                auto = true;

            // Checks the new window and fills the count and record boxes.
            timeStart_LostFocus(timeStart, EventArgs.Empty);
        }

        public void SetTimeSpan(double start, double end, double[] starts)
        {
            switchModes(dateTimeMode);

            DateTime tmpStart = PQProFramework.Helpers.TimeHelper.FromDaysOffset(start);
            timeStart.Text = tmpStart.ToString("yyyy/MM/dd HH:mm:ss.fff");

            DateTime tmpEnd = PQProFramework.Helpers.TimeHelper.FromDaysOffset(end);
            timeEnd.Text = tmpEnd.ToString("yyyy/MM/dd HH:mm:ss.fff");

            if ((tmpStart != originalStart) || (tmpEnd != originalEnd))
                auto = false;
            else
                auto = true;

            // Keeps the caller's record times; resetting currEnd to 0 makes the end be searched
            // over the whole array.
            this.times = starts;
            totalRecords.Text = starts.Length.ToString();
            currEnd = 0;

            timeStart_LostFocus(timeStart, EventArgs.Empty);
        }

        /// <summary>
        /// Splits each record into numWaves evenly spaced sub-records and uses those as times.
        /// </summary>
        public void SetTimeSpan(double start, double end, double[] starts, int numWaves, double samplesPerCycle)
        {
            switchModes(dateTimeMode);

            numWave = numWaves;

            double[] extended;

            DateTime tmpStart = PQProFramework.Helpers.TimeHelper.FromDaysOffset(start);
            timeStart.Text = tmpStart.ToString("yyyy/MM/dd HH:mm:ss.fff");

            DateTime tmpEnd = PQProFramework.Helpers.TimeHelper.FromDaysOffset(end);
            timeEnd.Text = tmpEnd.ToString("yyyy/MM/dd HH:mm:ss.fff");

            if ((tmpStart != originalStart) || (tmpEnd != originalEnd))
                auto = false;
            else
                auto = true;


            int index = this.numWave;
            double diff = 0;
            extended = new double[(starts.Length * index) + 1];
            int y = 0;

            for (int x = 0; x < starts.Length; x++)
            {
                double original = starts[x];
                // Spacing is the gap from the previous record, or to the next one for the first.
                // The points start one spacing back, shifted by one sub-spacing over
                // samplesPerCycle: records 10 and 20 with numWaves 2 and samplesPerCycle 5 give
                // spacing 10, diff 5, shift 1, so record 20 yields 11 and 16.
                double spacing = ((x > 0) ? (original - starts[x - 1]) : (starts[x + 1] - original));
                diff = spacing / index;
                double wavespacing = diff / samplesPerCycle;
                double startSpacing = (original + wavespacing) - spacing;

                for (int z = 0; z < index; z++)
                {
                    double tdelay = (startSpacing + (z * diff));

                    extended[y] = tdelay;
                    y++;
                }
            }

            // One closing point a sub-spacing after the last fills the spare slot and becomes
            // originalEnd.
            double tfive = extended[y - 1] + diff;
            extended[y] = tfive;
            y++;

            this.times = extended;
            originalEnd = PQProFramework.Helpers.TimeHelper.FromDaysOffset(this.times.Last<double>());
            totalEnd.Text = originalEnd.ToString("yyyy/MM/dd HH:mm:ss.fff");
            // The closing point is left out of the record total.
            totalRecords.Text = (times.Length - 1).ToString();
            currEnd = 0;

            timeStart_LostFocus(timeStart, EventArgs.Empty);
        }

        /// <summary>
        /// Stores the full range, spacing and mode; must come before SetTimeSpan, whose auto test
        /// and clamping read these fields. The total is span over interval plus one, so one hour at
        /// 60 s gives 61; sub-second intervals show milliseconds on the total buttons.
        /// </summary>
        public void SetOriginal(double start, double end, bool timeMode, double timeBetween)
        {
            this.dateTimeMode = timeMode;
            originalStart = PQProFramework.Helpers.TimeHelper.FromDaysOffset(start);
            originalEnd = PQProFramework.Helpers.TimeHelper.FromDaysOffset(end);
            this.interval = timeBetween;
            totalRecords.Text = (((originalEnd - originalStart).TotalSeconds / this.interval) + 1).ToString();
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

            switchModes(timeMode);
        }

        /// <summary>
        /// Cycle-mode variant: also stores the frequency, and the total becomes the span in cycles,
        /// so 2 s at 60 Hz gives 120.0.
        /// </summary>
        public void SetOriginal(double start, double end, bool timeMode, double timeBetween, double freq)
        {
            this.dateTimeMode = timeMode;
            originalStart = PQProFramework.Helpers.TimeHelper.FromDaysOffset(start);
            originalEnd = PQProFramework.Helpers.TimeHelper.FromDaysOffset(end);
            this.interval = timeBetween;
            this.frequency = freq;
            totalStart.Text = originalStart.ToString("yyyy/MM/dd HH:mm:ss.fff");
            totalEnd.Text = originalEnd.ToString("yyyy/MM/dd HH:mm:ss.fff");
            totalRecords.Text = ((originalEnd-originalStart).TotalSeconds * frequency).ToString("0.0");

            switchModes(timeMode);
        }

        public double GetOffset()
        {
            return(0);
        }

        /// <summary>
        /// Closes with OK only when start is strictly before end and, in cycle mode, the count is
        /// at least 0.1. auto is recomputed here so GetAuto reflects the final choice; unparsable
        /// text shows a format message and keeps the dialog open.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime start = Convert.ToDateTime(timeStart.Text);
                DateTime end = Convert.ToDateTime(timeEnd.Text);

                if (start < end)
                {
                    if ((start != originalStart) || (end != originalEnd))
                        auto = false;
                    else
                        auto = true;

                    if (dateTimeMode || (!dateTimeMode && (this.timeRecords.getDouble() >= 0.1)))	
                        this.DialogResult = DialogResult.OK;
                    else
                        MessageBox.Show(PowerView2.Properties.Resources.NumCycleOver01);
                }
                else
                    MessageBox.Show(PowerView2.Properties.Resources.EndB4Start);
            }
            catch (FormatException ex) { MessageBox.Show(PowerView2.Properties.Resources.TimeFormatError); }

        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// With milli set, returns seconds from the original start; in record mode that reference
        /// is first moved later by 127 × 1 / (2 × frequency) seconds. Otherwise returns the start
        /// as a ToDaysOffset value.
        /// </summary>
        public double GetStart(bool milli)
        {
            DateTime start = Convert.ToDateTime(timeStart.Text);

            if (milli)
            {
                if (dateTimeMode)
                {
                    return (start - originalStart.AddSeconds(1.0 / (frequency * 2) * 127)).TotalMilliseconds / 1000;
                }
                else
                {
                    return (start - originalStart).TotalMilliseconds / 1000;
                }
            }
            else
                return (start.ToDaysOffset());
        }

        /// <summary>
        /// Falls back to TimeHelper.BASE_DATE when the start box cannot be parsed; GetEndDate has
        /// no fallback.
        /// </summary>
        public DateTime GetStartDate()
        {
            try
            {
                return Convert.ToDateTime(timeStart.Text);
            }
            catch (FormatException ex)
            {
                return PQProFramework.Helpers.TimeHelper.BASE_DATE;
            }
        }

        public DateTime GetEndDate()
        {
            return Convert.ToDateTime(timeEnd.Text);
        }
        

        /// <summary>
        /// Same conversion as GetStart, applied to the end box.
        /// </summary>
        public double GetEnd(bool milli)
        {
            DateTime end = Convert.ToDateTime(timeEnd.Text);

            if (milli)
            {
                if (dateTimeMode)
                {
                    return (end - originalStart.AddSeconds(1.0 / (frequency * 2) * 127)).TotalMilliseconds / 1000;
                }
                else
                {
                    return (end - originalStart).TotalMilliseconds / 1000;
                }
            }
            else
                return (end.ToDaysOffset());
        }

        public double GetOriginalStart()
        {
            return (originalStart.ToDaysOffset());
        }

        public double GetOriginalEnd()
        {  
            return originalEnd.ToDaysOffset();
        }

        public int GetStartRecord()
        {
            return currStart;
        }

        /// <summary>
        /// Inclusive count, so indexes 3 to 7 give 5.
        /// </summary>
        public int GetNumRecord()
        {
            return (currEnd - currStart) + 1;
        }

        public bool GetAuto()
        {
            return auto;
        }

        /// <summary>
        /// Reconfigures the dialog for record or cycle data. Record mode shows milliseconds only
        /// for sub-second intervals; cycle mode always does, hides the record-number row and moves
        /// the total row up from 116 to 76 (buttons 111 to 71) so no gap is left.
        /// </summary>
        private void switchModes(bool trend)
        {
            if (trend)
            {
                recordLabel1.Text = PowerView2.Properties.Resources.Records;
                recordLabel2.Text = PowerView2.Properties.Resources.Records;
                label8.Text = PowerView2.Properties.Resources.TotalFrom;
                if (this.interval >= 1)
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

                recordEnd.Visible = true;
                recordStart.Visible = true;

                label1.Visible = true;
                label2.Visible = true;

                label8.Location = new Point(label8.Location.X, 116);
                label9.Location = new Point(label9.Location.X, 116);
                totalRecords.Location = new Point(totalRecords.Location.X, 116);
                recordLabel2.Location = new Point(recordLabel2.Location.X, 116);
                totalStart.Location = new Point(totalStart.Location.X, 111);
                totalEnd.Location = new Point(totalEnd.Location.X, 111);

            }
            else
            {
                timeStart.Mask = "0000/00/00 00:00:00.000";
                timeEnd.Mask = "0000/00/00 00:00:00.000";

                recordLabel1.Text = PowerView2.Properties.Resources.Cycles;
                recordLabel2.Text = PowerView2.Properties.Resources.Cycles;
                label8.Text = PowerView2.Properties.Resources.DataFrom;
                this.timeRecords.SetSettings(true, false);

                this.recordEnd.Visible = false;
                this.recordStart.Visible = false;

                this.label1.Visible = false;
                this.label2.Visible = false;

                label8.Location = new Point(label8.Location.X, 76);
                label9.Location = new Point(label9.Location.X, 76);
                totalRecords.Location = new Point(totalRecords.Location.X, 76);
                recordLabel2.Location = new Point(recordLabel2.Location.X, 76);
                totalStart.Location = new Point(totalStart.Location.X, 71);
                totalEnd.Location = new Point(totalEnd.Location.X, 71);
            }
        }

        /// <summary>
        /// Changes only the total buttons' text, and only in record mode, using SetOriginal's
        /// millisecond rule; the original range fields stay as they are.
        /// </summary>
        public void SetSurveryTime(DateTime start, DateTime end)
        {
            if (this.dateTimeMode)
            {
                if (this.interval < 1)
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
        /// The cycle conversions are not used by this dialog and return 0.
        /// </summary>
        public double GetCycleLimit()
        {
            return 0;
        }

        public double ConvertStartTimeToStartCycle(double startTime)
        {
            return 0;
        }

        public double ConvertTimeRangeToCycleAmount(double startTime, double endTime)
        {
            return 0;
        }

        /// <summary>
        /// Shows the dialog through ShowPopUpForm and returns its result.
        /// </summary>
        public DialogResult ShowForm()
        {
            return ShowPopUpForm();
        }

        /// <summary>
        /// Copies the full-range start into the start box and checks it like a typed value.
        /// </summary>
        private void totalStart_Click(object sender, EventArgs e)
        {
            timeStart.Text = totalStart.Text;
            timeStart_LostFocus(this.timeStart, EventArgs.Empty);
        }

        /// <summary>
        /// Copies the full-range end into the end box and checks it like a typed value.
        /// </summary>
        private void totalEnd_Click(object sender, EventArgs e)
        {
            timeEnd.Text = totalEnd.Text;
            timeStart_LostFocus(this.timeEnd, EventArgs.Empty);
        }
    }
}
