/*
 * Holds a time-of-use demand tariff as six weekday rows and six weekend-or-holiday rows, plus an
 * integration period, a currency and a calendar of dates that use the weekend rates. Calendar
 * weekends are added month by month into the shared holidays set, and foundWeekends records which
 * months have been scanned so they are not added again. Costing lookups turn a timestamp into a
 * period number, 0-5 for weekday rows and 6-11 for weekend rows. Each lookup picks the row set
 * from holidays and then walks the rows' running lengths; GetCost, numMinutes and the export
 * methods all use this numbering. The settings go to and from a binary stream and a text file
 * whose layouts match their readers.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PQProFramework;
using PQD_Library;
using PowerView2.Properties;
using PowerView2.Helpers;

namespace PowerView2 {
    public class DemandForm : PopupForm {

        #region Private Fields

        /// <summary>
        /// Rows are in on-screen order, so index i here is period i (weekday) and period i + 6 in
        /// the weekend array; both arrays are assigned in the constructor.
        /// </summary>
        tariffCosting[] week; //weekday tariffs
        tariffCosting[] weekend; //weekend tariffs

        /// <summary>
        /// The day of the last costing lookup. WhatCostingPeriod and nextDay set it, and
        /// GetNumberOfCostingPeriods reads it to choose the row set.
        /// </summary>
        DateTime currentDate;
        /// <summary>
        /// Every date that takes weekend rates: the Saturdays and Sundays found automatically plus
        /// the dates the user toggled. Lookups use time.Date, so an entry carrying a time of day
        /// would not match.
        /// </summary>
        HashSet<DateTime> holidays;
        /// <summary>
        /// Precision text from the latest getCostingTableRows call, passed unchanged to each
        /// CostTableRow.
        /// </summary>
        private string prec;

        /// <summary>
        /// Path of the text file last opened or saved; it is null before either and empty after a
        /// failed read.
        /// </summary>
        private string demandFileName;
        /// <summary>
        /// Set by edits to the rows, the combos or the calendar; okButton_Click uses it to offer a
        /// save, and saving or opening clears it.
        /// </summary>
        public bool changed = false;

        /// <summary>
        /// Months whose weekends have been added, keyed by the month then the year as text; March
        /// 2024 is "32024". A month in this set is not scanned again, so weekend dates the user
        /// unbolded there stay removed.
        /// </summary>
        HashSet<string> foundWeekends;

        private delegate void weekendFind(DateTime today);

        #endregion

        #region Contructor

        /// <summary>
        /// The calendar handlers are attached only after the initial date is set and the first
        /// month is scanned, so setting SelectedDate here does not toggle today as a holiday.
        /// </summary>
        public DemandForm() {
            InitializeComponent();
            holidays = new HashSet<DateTime>();

            monthCalendar1.SelectedDate = DateTime.Now;
            monthCalendar1.BorderStyle = BorderStyle.FixedSingle;

            foundWeekends = new HashSet<string>();

            // Find the first weekend for the selected month
            findWeekend(monthCalendar1.SelectedDate.Month, monthCalendar1.SelectedDate.Year);

            // Add handlers
            monthCalendar1.MonthChanged += monthCalendar1_MonthChanged;
            monthCalendar1.SelectedDateChanged += monthCalendar1_DateSelectedChanged;

            // default to 15 minutes and dollars
            integrationCombo.SelectedIndex = 3;
            currencyCombo.SelectedIndex = 0;

            // Initialize weekday and weekend pricing
            week = new tariffCosting[] { weekday1, weekday2, weekday3, weekday4, weekday5, weekday6 };
            weekend = new tariffCosting[] { weekend1, weekend2, weekend3, weekend4, weekend5, weekend6 };

            // Make sure the combo boxes are IDropDownStyle
            integrationCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            currencyCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            // First entry should look like this        00:00      to      23:59      $1.000
            weekday1.setAsFirst();
            weekend1.setAsFirst();

            // Attach the respective functions
            weekday1.TextChanged += weekday_TextChanged; // handler
            weekend1.TextChanged += weekend_TextChanged; // handler

            // Disable all other weekday entries 
            for(int a=1; a<6; a++) {
                week[a].Disable();
                week[a].TextChanged += weekday_TextChanged; // handler
                week[a].changed = false;
                weekend[a].Disable();
                weekend[a].TextChanged += weekend_TextChanged; // handler
                weekend[a].changed = false;
            }
            
        }

        #endregion

        #region Public Methods
        // Return the array of tariff times and weekday/weekend type
        public tariffCosting[] GetTariffTimes() {
            // The result holds the same row objects, not copies, in period order: slots 0-5 are
            // weekday rows and slots 6-11 are weekend rows.
            tariffCosting[] list = new tariffCosting[12];
            // Provide weekday and weekend tariffs for the lookup table
            Array.Copy(week, list, 6);
            Array.Copy(weekend, 0, list, 6, 6);
            return list;
        }

        // Overriden dialog to allow for Changed check
        public new DialogResult ShowDialog() {
            // Reset the changed flags
            foreach(tariffCosting tariffTime in week)
                tariffTime.changed = false;
            foreach(tariffCosting tariffTime in weekend)
                tariffTime.changed = false;

            return base.ShowDialog();
        }

        // Set the month based on the given file start time 
        public void SetCalendarMonth(DateTime fileStart){
            // Detached while the date is set from code; otherwise the handler would toggle the
            // file's start date in or out of holidays and mark the form changed.
            monthCalendar1.SelectedDateChanged -= monthCalendar1_DateSelectedChanged;
            monthCalendar1.SelectedDate = fileStart;
            findWeekend(
                monthCalendar1.SelectedDate.Month,
                monthCalendar1.SelectedDate.Year);
            monthCalendar1.SelectedDateChanged += monthCalendar1_DateSelectedChanged;
        }

        #endregion

        #region Event Handling

        // When the month changes, locate at most 5 weekends in that month
        private void monthCalendar1_MonthChanged(object sender, MonthChangedArgs e) {
            // Scans only months not yet seen; findWeekend repeats the same check.
            if(!foundWeekends.Contains(e.Month.ToString() + e.Year.ToString()))
                findWeekend(e.Month, e.Year);
        }

        // Add the selected date to a list of holidays and bold it
        private void monthCalendar1_DateSelectedChanged(object sender, SelectedDateChangedEventArgs e) {
            // Selecting a date toggles it. An unbolded date becomes a weekend-rate day, and a
            // bolded one, including an automatically added Saturday or Sunday, goes back to
            // weekday rates.
            changed = true;
            if(!holidays.Contains(monthCalendar1.SelectedDate)) {
                holidays.Add(monthCalendar1.SelectedDate);
            } else holidays.Remove(monthCalendar1.SelectedDate);
            monthCalendar1.BoldedDates = holidays.ToArray();
            monthCalendar1.Refresh();
        }

        //weekend tariff time changed
        private void weekend_TextChanged(object sender, EventArgs e) {
            // Find the index in the array is where this text
            // box is
            int index = Array.IndexOf(weekend, sender);

            tariffCosting t = weekend[index];
            changed = true;
            // Disable the remaining entries if this time ends at 23:59
            if(t.dayOver())
                for(int i = index + 1; i < 6; i++)
                    weekend[i].Disable();
            else {
                // Unless this is last one
                if(index < 5) {
                    weekend[index + 1].Enable();
                    weekend[index+1].SetStartTime(
                        weekend[index].getEndText());
                }
            }
        }

        //weekday tariff time changed
        private void weekday_TextChanged(object sender, EventArgs e) {
            // Find the index in the array is where this text
            // box is
            int index = Array.IndexOf(week, sender);

            tariffCosting t = week[index];
            changed = true;
            // Disable the remaining entries if this time ends at 23:59
            if(t.dayOver())
                for(int i = index + 1; i < 6; i++)
                    week[i].Disable();
            else {
                // Unless this is last one
                if(index < 5) {
                    week[index + 1].Enable();
                    week[index+1].SetStartTime(
                        week[index].getEndText());
                }
            }
        }

        // return integration period in minutes
        public int getInterval() {
            // Parses the selected item's text as whole minutes, e.g. "15" gives 15. An empty Text
            // with nothing selected throws FormatException.
            return Convert.ToInt16(integrationCombo.Text);
        }

        #endregion

        #region Get Costing Information

        // Get the costing period that this date occurs in
        public int WhatCostingPeriod(DateTime time) {
            // Recorded so that GetNumberOfCostingPeriods answers for this same day.
            currentDate = time;
            // If it's a date in the next month
            if(!foundWeekends.Contains(time.Month.ToString() + time.Year.ToString()))
                findWeekend(time.Month, time.Year);
            
            // How many minutes is this time into the day
            double minutes = time.Hour * 60 + time.Minute;
            double mins = 0;
            // The rows are walked in order with a running total of their lengths, and the first
            // row whose total passes the time of day is returned. Example: weekday rows of 420 and
            // 720 minutes give totals of 420 and 1140, so 08:30 (510) falls in period 1 and 06:59
            // (419) in period 0. On a weekend or holiday date the same walk returns 6 plus the row
            // index.
            if(!holidays.Contains(time.Date)) // if it's a weekday
                for(int a = 0; a < 6; a++) {
                    mins = week[a].getMinutes() + mins;
                    if(minutes < mins) return a;
                } else // or a weekend
                    for(int a = 0; a < 6; a++) {
                        mins = weekend[a].getMinutes() + mins;
                        if(minutes < mins) return 6 + a;
                    }
            
            return 0;
        }

        // What is the costing of this time period
        public float GetCost(DateTime time) {
            // Goes through WhatCostingPeriod, so it also updates currentDate and may scan a new
            // month's weekends.
            int period = WhatCostingPeriod(time);
            return GetCost(period);
        }

        // What is the costing of the time period number
        public float GetCost(int period) {
            // Valid periods are 0-11; periods 6 and above index the weekend rows.
            if(period < 6)
                return week[period].getCost();
            else return weekend[period - 6].getCost();
        }

        // Return the number of costing periods available for this day
        public int GetNumberOfCostingPeriods() {
            // Are we using weekday or weekend tariffs
            int numPeriods = 0;
            // For a weekend or holiday day the count starts at 6, so three enabled weekend rows
            // give 9, matching the 6-based weekend numbering. A weekday gives just the count of
            // enabled weekday rows.
            if(!holidays.Contains(currentDate.Date)) // if weekday
                foreach(tariffCosting t in week) {
                    if(t.IsEnabled())
                        numPeriods++;
                } else {
                    numPeriods = 6;
                    foreach(tariffCosting t in weekend) {
                        if(t.IsEnabled())
                            numPeriods++;
                    }
                }
            return numPeriods;
        }

        // Returns the number of cost periods for the week or weekend tariff set
        private int GetNumberOfCostingPeriods(bool weekDay) {
            // Counts the enabled rows of one set with no offset; the binary save writes these
            // counts ahead of each row block.
            int numPeriods = 0;

            if(weekDay)
                foreach(tariffCosting t in week) {
                    if(t.IsEnabled())
                        numPeriods++;
                } else {
                foreach(tariffCosting t in weekend) {
                    if(t.IsEnabled())
                        numPeriods++;
                }
            }
            return numPeriods;
        }
        
        // return the length in minutes of the given costing period
        public int numMinutes(int costPeriod) {
            // The length comes from the row itself, using the same 0-5 weekday and 6-11 weekend
            // split as the other lookups.
            if (costPeriod < 6)
                return week[costPeriod].getMinutes();
            else
                return weekend[costPeriod - 6].getMinutes();
        }

        private Color getColour(int period) {
            if(period < 6)
                return week[period].getColour();
            else return weekend[period - 6].getColour();
        }

        // Get a costing header for the given start to end times, includes the numbers of minutes for each period,
        // the colours used, the periods and the costs of each period
        public ArrayList getTimesRunThroughPeriods(DateTime start, DateTime end) {
            // Walks from start in interval steps and groups consecutive steps that fall in the
            // same period. Each group adds four parallel entries: the step count, the row colour,
            // the period number and its rate. They are returned as one ArrayList in that order.
            int period, numMins;
            int interval = getInterval();
            DateTime temp = start;
            List<Color> top = new List<Color>();
            List<int> bottom = new List<int>();
            List<int> tops = new List<int>();
            List<float> rate = new List<float>();
            // Because this is a do-while, a start at or after end still produces one group with a
            // count of 0.
            do {
                period = WhatCostingPeriod(temp);
                // numMins counts interval steps, not minutes: with 15-minute steps, 07:00 to 08:00
                // within one period adds 4.
                numMins = 0;
                // How long is the rest of this period
                while(WhatCostingPeriod(temp)==period && temp < end) {
                    numMins++;
                    temp = temp.AddMinutes(interval);
                }

                bottom.Add(numMins);
                top.Add(getColour(period));
                tops.Add(period);
                rate.Add(GetCost(period));
                // start the next period at the start of this one
                period = WhatCostingPeriod(temp);
            } while(temp < end);
            return new ArrayList { bottom, top, tops, rate };
        }

        /// <summary>
        /// Moves currentDate on by one day and returns the first period number of that day's row
        /// set: 6 for a weekend or holiday date, 0 otherwise. Months are scanned only when the new
        /// day is the 1st, so the starting day's month must already have been scanned, as
        /// WhatCostingPeriod does.
        /// </summary>
        public int nextDay() {
            currentDate = currentDate.AddDays(1);
            // New month?
            if(currentDate.Day == 1) {
                if(!foundWeekends.Contains(currentDate.Month.ToString() +
                        currentDate.Year.ToString()))
                    findWeekend(currentDate.Month, currentDate.Year);
            }
            // Return the costing period for the start of this day
            if(holidays.Contains(currentDate.Date))
                return 6;
            else return 0;
        }
        #endregion

        #region Private Methods
        // Added until the end of the month found
        // or 5 weekends
        private void findWeekend(int month, int year) {
            if(!foundWeekends.Contains(month.ToString() + year.ToString())) {
                DateTime calendarDate = new DateTime(year, month, 1);
                // DayOfWeek runs from Sunday 0 to Saturday 6, so day becomes the date of the
                // month's first Sunday. A month starting on a Wednesday (3) gives 1-3 = -2, which
                // is reset to 1+7-3 = 5. A month starting on a Sunday keeps day 1.
                int day = (calendarDate.Day - (int) calendarDate.DayOfWeek);
                // Go to the first date this month of the given weekend 
                if(day < 1)
                    day = calendarDate.Day + (7 - (int) calendarDate.DayOfWeek);
                // and go back the first date
                if(day > 7)
                    do {
                        day -= 7;
                    } while(day > 7);
                
                // Add dates for each weekend in the month - Saturday and Sunday
                for(; day <= DateTime.DaysInMonth(calendarDate.Year, calendarDate.Month) + 1; day += 7) {
                    // The loop runs one day past the month end so a Saturday on the last day is
                    // added; its Sunday, the next month's 1st, is left to that month's scan.
                    if(day <= DateTime.DaysInMonth(calendarDate.Year, calendarDate.Month))
                        holidays.Add(
                        new DateTime(calendarDate.Year, calendarDate.Month, day));
                    // Each step adds a Sunday and the Saturday before it. The day > 1 test skips
                    // the Saturday before a month that starts on a Sunday, because that date lies
                    // in the previous month.
                    if(day > 1)
                        holidays.Add(
                        new DateTime(calendarDate.Year, calendarDate.Month, day - 1));
                }
                // HashSet.Add ignores dates already present, so holidays the user picked in this
                // month are not duplicated.
                monthCalendar1.BoldedDates = holidays.ToArray();
                monthCalendar1.Refresh();
                // The month is marked after its dates are added, so later calls for the same month
                // leave the set alone even if the user has since unbolded some of these weekends.
                foundWeekends.Add(month.ToString() + year.ToString());
            }
        }

        // Return the start of the costing period
        private DateTime GetPeriodStart(int period) {
            if(period<6)
                return Convert.ToDateTime(
                    week[period].getStart());
            else return Convert.ToDateTime(
                    weekend[period - 6].getStart());
        }

        #endregion

        #region Preparing Costing Data for Export

        // gets the table that is used for exporting the costing data
        public CostTableRow[] getCostingTableRows(
            float[] totals, DateTime start, DateTime end, string precision, bool cost) {
            // totals holds one value per integration interval from start onward. Each value is
            // summed into its period's slot in periodTotals. Rows are then built for every enabled
            // tariff row, including its share of the grand total.
            prec = precision;
            float[] periodTotals = new float[12];
            int interval = Convert.ToInt16(integrationCombo.Text);
            // Rounds start down to an interval boundary by its minutes only: 10:07 with 15-minute
            // steps gives 10:00.
            DateTime temp = start.AddMinutes(
                (start.Minute % interval) * -1);

            WhatCostingPeriod(temp); // find if Weekday costing or Weekend for this point in time

            // The walk gives each period a whole block of values at once, numMinutes/interval of
            // them, and then moves temp past the block. Example: a 420-minute row at 15 minutes
            // takes 28 values and moves temp on by 7 hours.
            if(!cost) // show amount of months data in each period
                for(int i=0;i<totals.Length;) {
                    // Fill weekday or weekend period
                    int period = WhatCostingPeriod(temp);

                    // Each period consumes whole intervals only; a period shorter than the
                    // interval still takes the one interval that starts in it.
                    int numCounts = Math.Max(1, numMinutes(period) / interval); // can be from 1 to n
                    for(int count = 0; count < numCounts && i < totals.Length; i++, count++)
                        periodTotals[period] += totals[i] ;
                                
                    temp = temp.AddMinutes(interval * numCounts);
                } else // show amount spent on the demand in each period
                for(int i=0;i<totals.Length;) {
                    int period = WhatCostingPeriod(temp);
                    float rate = GetCost(period);
                    int numCounts = Math.Max(1, numMinutes(period) / interval); // can be from 1 to n
                    try {
                        for(int count = 0; count < numCounts; count++) {
                            periodTotals[period] += totals[i] / rate;
                            i++;
                        }
                    } catch {
                        break;
                    }
                    temp = temp.AddMinutes(interval * numCounts);
                }

            // Construct CostTableRow 
            List<CostTableRow> list = new List<CostTableRow>();

            // Calculate sum of enabled tariffs
            float sum = 0;
            // sum covers only the enabled rows, and each row's share is its total over sum. With
            // sum at 0, float division gives NaN rather than throwing.
            for(int i = 0; i < 12; i++)
                if(((i < 6) && week[i].IsEnabled()) ||
                    ((i >= 6) && weekend[i - 6].IsEnabled()))
                    sum += periodTotals[i];
            // Rows come out interleaved by position: weekday 0, weekend 6, weekday 1, weekend 7
            // and so on, with disabled rows skipped.
            for(int i = 0; i < 6; i++) {
                // Add the active weekday tariffs
                if(week[i].IsEnabled()) {
                    CostTableRow row = new CostTableRow(i);
                    // The amount column is the row's rate times its period total.
                    row.setValues(
                        week[i].getColour(), 
                        periodTotals[i], 
                        periodTotals[i] / sum, 
                        week[i].getCost(), 
                        week[i].getCost() * periodTotals[i],
                        prec);
                    list.Add(row);
                }
                // Add the active weekend tariffs
                if(weekend[i].IsEnabled()) {
                    CostTableRow row = new CostTableRow(i + 6);
                    row.setValues(
                        weekend[i].getColour(), 
                        periodTotals[6 + i],
                        periodTotals[6 + i] / sum, 
                        weekend[i].getCost(), 
                        weekend[i].getCost() * periodTotals[6 + i],
                        prec);
                    list.Add(row);
                }
            }
            return list.ToArray();
        }
        #endregion

        #region Saving and Retrieving Demand Tariff Files

        public byte[] SaveAsMemoryStream() {
            // Binary layout, in order: two Int16 combo indexes, then an Int16 weekday row count.
            // Each enabled row follows as its start and end strings (length-prefixed by
            // BinaryWriter), its colour as an ARGB Int32 and its cost as a Single. The weekend
            // rows follow in the same form. Last come an Int16 holiday count and one Int32 day
            // offset from TimeHelper.BASE_DATE per holiday. ReadMemoryStream reads the fields in
            // exactly this order.
            MemoryStream stream = new MemoryStream();
            BinaryWriter output = new BinaryWriter(stream);

            // Idx to combo box for interval and currency
            // Update 14-09-2012: Use index to raw array
            output.Write((short) integrationCombo.SelectedIndex);
            output.Write((short) currencyCombo.SelectedIndex);

            // Get the number of weekday tariffs and write that information along
            output.Write((short) GetNumberOfCostingPeriods(true));
            for(int a = 0; a < 6; a++) {
                if(week[a].IsEnabled()) {
                    output.Write(week[a].getStart());
                    output.Write(week[a].getEnd());
                    output.Write(week[a].getColour().ToArgb());
                    output.Write(week[a].getCost());
                }
            }

            output.Write((short) GetNumberOfCostingPeriods(false));
            for(int a = 0; a < 6; a++) {
                if(weekend[a].IsEnabled()) {
                    output.Write(weekend[a].getStart());
                    output.Write(weekend[a].getEnd());
                    output.Write(weekend[a].getColour().ToArgb());
                    output.Write(weekend[a].getCost());
                }
            }

            output.Write((short) holidays.Count);
            foreach(DateTime date in holidays) {
                // Only whole days are stored; any time of day on a holiday is dropped.
                output.Write((date - PQProFramework.Helpers.TimeHelper.BASE_DATE).Days);
            }

            output.Close();

            // GetBuffer returns the whole internal buffer, which can be longer than the bytes
            // written. The reader stops by the stored counts, so trailing bytes are never read.
            return stream.GetBuffer();
        }

        // Read the Demand tariff file located at the given file name
        public void ReadMemoryStream(Stream stream) {
            // Rows are filled from index 0 up to each stored count; this method leaves any later
            // rows as they were. holidays is replaced but foundWeekends is not cleared, so months
            // already scanned are not scanned again.
            try {
                BinaryReader input = new BinaryReader(stream);

                // An index outside a combo's item range throws ArgumentOutOfRangeException. The
                // catch resets both combos to index 0, and the rest of the stream is not read.
                // Other exceptions, such as those from a short stream, pass to the caller.
                integrationCombo.SelectedIndex = input.ReadInt16();
                currencyCombo.SelectedIndex = input.ReadInt16();

                int weekdayRates = input.ReadInt16();
                for(int a = 0; a < weekdayRates; a++) {
                    // From
                    week[a].SetStartTime(input.ReadString());
                    // To
                    week[a].SetEndTime(input.ReadString());
                    // Colour
                    week[a].SetColour(input.ReadInt32());
                    // Cost
                    week[a].SetCost(input.ReadSingle());
                }

                int weekendRates = input.ReadInt16();
                for(int a = 0; a < weekendRates; a++) {
                    // From
                    weekend[a].SetStartTime(input.ReadString());
                    // To
                    weekend[a].SetEndTime(input.ReadString());
                    // Colour
                    weekend[a].SetColour(input.ReadInt32());
                    // Cost
                    weekend[a].SetCost(input.ReadSingle());
                }

                int holidayCount = input.ReadInt16();
                
                holidays.Clear();
                for(int a=0;a<holidayCount;a++) {
                    // Read as Int32 to match the writer, then widened to double for
                    // FromDaysOffset; .Date drops any time part so that lookups by time.Date
                    // match.
                    double daysOffset = input.ReadInt32();
                    holidays.Add(PQProFramework.Helpers.TimeHelper.FromDaysOffset(daysOffset).Date);
                }

                monthCalendar1.BoldedDates = holidays.ToArray();
            } catch(ArgumentOutOfRangeException) {
                integrationCombo.SelectedIndex = 0;
                currencyCombo.SelectedIndex = 0;
            }
        }


        private void okButton_Click(object sender, EventArgs e) {
            // A save is offered only when something changed; declining still closes with OK,
            // because setting DialogResult ends the modal ShowDialog.
            if(changed)
                if(MessageBox.Show("Save your changes to a file?", "Save?", MessageBoxButtons.YesNo)
                    == DialogResult.Yes) {
                        saveButton_Click(this, EventArgs.Empty);
                }
            // Cleared even when the user declines to save.
            changed = false;
            DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e) {
            // The designer also sets this button's DialogResult to Cancel, so the dialog closes
            // either way.
            DialogResult = DialogResult.Cancel;
        }

        // produces the TXT data for creating the demand tariff file
        public string SaveAsTXT() {
            // Builds the text layout that ReadTXT parses: an integration-period line, a currency
            // line and a blank line, then weekday rows, weekend rows and holidays, each under its
            // resource header. The weekday and weekend sections end with a blank line. A row reads
            // start, the "to" word, end, the cost with three decimals and then the colour.
            string data = "";
            data = Resources.IntegrationPeriod + " " + integrationCombo.Text + " " + Resources.Minutes + Environment.NewLine;
            data += Resources.Currency + " " + currencyCombo.Text+Environment.NewLine+Environment.NewLine;
            data += Resources.WeekdayRates + Environment.NewLine;
            foreach(tariffCosting t in week) {
                if(t.IsEnabled()) {
                    data = data + t.getStart() + " " + Resources.to + " " + t.getEnd() +
                        " " + t.getCost().ToString("0.000") + " ";
                    // Known colour names can be read back through Color.FromName in ReadTXT; any
                    // other colour is written as its ARGB number.
                    if(t.getColour().IsKnownColor)
                        data += t.getColour().ToKnownColor().ToString() + Environment.NewLine;
                    else
                        data += t.getColour().ToArgb().ToString() + Environment.NewLine;
                }
            }

            data += Environment.NewLine + Resources.WeekendRates + Environment.NewLine;
            foreach(tariffCosting t in weekend) {
                if(t.IsEnabled()) {
                    data = data + t.getStart() + " " + Resources.to + " " + t.getEnd() +
                        " " + t.getCost().ToString("0.000") + " ";
                    if(t.getColour().IsKnownColor)
                        data += t.getColour().ToKnownColor().ToString() + Environment.NewLine;
                    else
                        data += t.getColour().ToArgb().ToString() + Environment.NewLine;
                }
            }

            data += Environment.NewLine + Resources.Holidays + Environment.NewLine;
            // Dates use the current culture's full month names, so Convert.ToDateTime in ReadTXT
            // reads them back only under a matching culture.
            foreach(DateTime date in holidays)
                data += date.ToString(@"MMMM dd, yyyy")+Environment.NewLine;

            return data;
        }

        // Reads just the integration period from the specified .CST file
        public static int ReadIntegrationPeriod(string fileName) {
            // Returns 0 when the name is empty, the file is missing or the line cannot be parsed;
            // a parse failure also shows a message box.
            int result = 0;
            if(fileName.Length > 0 && File.Exists(fileName)) {
                StreamReader input = new StreamReader(fileName);
                string line = input.ReadLine();
                try {
                    // If no line starts with the header, ReadLine eventually returns null, and the
                    // resulting NullReferenceException lands in the catch.
                    while(!line.StartsWith(Resources.IntegrationPeriod))
                        line = input.ReadLine();

                    // Takes three characters from the first space at or after position 18.
                    // Convert.ToInt16 allows surrounding whitespace, so " 5 " and " 60" both
                    // parse.
                    result = Convert.ToInt16(line.Substring(
                        line.IndexOf(" ", 18), 3));
                } catch(Exception ex) {
                    MessageBox.Show(ex.Message, Resources.IncorrectFormat);
                } finally {
                    input.Close();
                }
            }
            return result;
        }

        // Read the Demand tariff file located at the given file name
        public void ReadTXT(string fileName) {
            // Reads the SaveAsTXT layout section by section, writing into the combos, rows and
            // holidays as it goes. Any exception shows its message and resets the file label and
            // path, while anything already loaded stays in place.
            if(fileName.Length > 0 && File.Exists(fileName)) {
                fileLabel.Text = Path.GetFileName(fileName);
                fileLabel.ForeColor = Color.Green;
                demandFileName = fileName;

                StreamReader input = new StreamReader(fileName);

                string line = input.ReadLine();
                try {
                    while(!line.StartsWith(Resources.IntegrationPeriod))
                        line = input.ReadLine();

                    int interval = Convert.ToInt16(line.Substring(
                        line.IndexOf(" ", 18), 3));
                    // The number goes back to text because the combo items are strings, and
                    // SelectedItem matches by equality.
                    integrationCombo.SelectedItem = interval.ToString();

                    line = input.ReadLine();
                    while(line.Length == 0)
                        line = input.ReadLine();

                    // The currency is the single character after the first space.
                    string currency = line.Substring(line.IndexOf(" ") + 1, 1);
                    currencyCombo.SelectedItem = currency;

                    // this is the format of the line:
                    // "WEEKDAY TARIFFS:"

                    // find the weekday tariffs:
                    while(!line.StartsWith(Resources.WeekdayRates))
                        line = input.ReadLine();

                    line = input.ReadLine();
                    // reset to absorb a second blank line in some saved files
                    while(line.Length == 0)
                        line = input.ReadLine();

                    // example line of .CST file:
                    // 00:00 To 23:59 $1.000
                    int i = 0;
                    // Fixed offsets follow the saved row shape: start at 0, end at 9 and cost from
                    // 15, which assumes five-character times around a two-character word. The cost
                    // ends at the next space found before the last two characters. The colour is
                    // the last word: a name that Color.FromName knows, otherwise an ARGB integer.
                    // A seventh row indexes past the array and is reported as a format error.
                    while(line.Length > 0) {
                        week[i].SetStartTime(line.Substring(0, 5));
                        week[i].SetEndTime(line.Substring(9, 5));
                        week[i].SetCost(Convert.ToSingle(line.Substring(15, line.IndexOf(" ", 15, line.Length - 16) - 15)));
                        string colour = line.Substring(line.LastIndexOf(" ") + 1);
                        Color c = Color.FromName(colour);
                        if(c.IsKnownColor) {
                            week[i].SetColour(c.ToArgb());
                        } else {
                            week[i].SetColour(Convert.ToInt32(colour));
                        }

                        i++;
                        line = input.ReadLine();
                    }

                    // find the weekend tariffs:
                    while(!line.StartsWith(Resources.WeekendRates))
                        line = input.ReadLine();

                    line = input.ReadLine();
                    // reset to absorb a second blank line in some saved files
                    while(line.Length == 0)
                        line = input.ReadLine();

                    // example line of .CST file:
                    // 00:00 To 23:59 $1.000
                    i = 0;
                    while(line.Length > 0) {
                        weekend[i].SetStartTime(line.Substring(0, 5));
                        weekend[i].SetEndTime(line.Substring(9, 5));
                        weekend[i].SetCost(Convert.ToSingle(line.Substring(15, line.IndexOf(" ", 15, line.Length - 16) - 15)));
                        string colour = line.Substring(line.LastIndexOf(" ") + 1);
                        Color c = Color.FromName(colour);
                        if(c.IsKnownColor) {
                            weekend[i].SetColour(c.ToArgb());
                        } else {
                            weekend[i].SetColour(Convert.ToInt32(colour));
                        }
                        i++;
                        line = input.ReadLine();
                    }

                    // Attempt to find the holidays
                    // put the holidays into the calendar
                    i = 0;
                    while(!line.StartsWith(Resources.Holidays))
                        line = input.ReadLine();

                    line = input.ReadLine();
                    // reset to absorb a second blank line in some saved files
                    while(line.Length == 0)
                        line = input.ReadLine();

                    // Clearing foundWeekends and then marking every month that has a listed date
                    // keeps exactly the file's dates for those months. findWeekend below adds
                    // weekends for the calendar's month only when the file listed none in it.
                    foundWeekends.Clear();
                    holidays.Clear();
                    while(line.Length > 0) {
                        DateTime holidayDate = Convert.ToDateTime(line);
                        string foundWeekend = holidayDate.Month.ToString() + holidayDate.Year.ToString();

                        // Have we found a correct weekend date for this month?
                        if(!foundWeekends.Contains(foundWeekend))
                            foundWeekends.Add(holidayDate.Month.ToString() + 
                                holidayDate.Year.ToString());

                        holidays.Add(holidayDate);
                        // Stops at the end of the file; holidays are the last section, so without
                        // a trailing blank line the next ReadLine would return null and
                        // line.Length would throw.
                        if(input.EndOfStream) break;
                        line = input.ReadLine();
                    }
                    
                    input.Close();
                    findWeekend(monthCalendar1.SelectedDate.Month, 
                        monthCalendar1.SelectedDate.Year);
                    monthCalendar1.BoldedDates = holidays.ToArray();
                    monthCalendar1.Refresh();
                } catch(Exception ex) {
                    input.Close();
                    MessageBox.Show(ex.Message, Resources.IncorrectFormat);
                    fileLabel.Text = Resources.NoFileSpecified;
                    demandFileName = "";
                    fileLabel.ForeColor = Color.Red;
                }
            } else if(fileName.Length > 0) {
                // A non-empty name that does not exist is reported; an empty name leaves the form
                // unchanged.
                System.Windows.Forms.MessageBox.Show(Resources.TariffFileNotExist, Resources.IOError);
                fileLabel.Text = Resources.NoFileSpecified;
                fileLabel.ForeColor = Color.Red;
                demandFileName = "";
            }
        }

        // Displays a save dialog and saves a TXT representation of the demand tariffs
        private void saveButton_Click(object sender, EventArgs e) {
            // On OK, writes SaveAsTXT's text to the chosen file, shows its name in green and
            // remembers the path. Clearing changed stops okButton_Click from asking again.
            SaveFileDialog save = DirectoryHelper.GetSaveFileDialog("Text", "txt", "", 
                Application.StartupPath + "\\Demand and Costing");
            if(ReservedHelper.ShowDialog(save) == DialogResult.OK) {
                StreamWriter output = new StreamWriter(save.FileName);
                output.Write(SaveAsTXT());
                output.Close();
                fileLabel.Text = Path.GetFileName(save.FileName);
                fileLabel.ForeColor = Color.Green;
                demandFileName = save.FileName;
                changed = false;
            }
        }

        // Displays an open dialog and opens a TXT demand tariff file
        private void openButton_Click(object sender, EventArgs e) {
            OpenFileDialog open = DirectoryHelper.GetOpenFileDialog("Text", "txt", "");
            // Starts in the folder of the last file when one is known.
            if(demandFileName != null)
                open.InitialDirectory = Path.GetDirectoryName(demandFileName);
            if(open.ShowDialog() == DialogResult.OK)
                ReadTXT(open.FileName);
            // Cleared whether the dialog was confirmed or cancelled.
            changed = false;
        }

        public string GetFileName() {
            // Null before any open or save, and empty after a failed read.
            return demandFileName;
        }

        #endregion                

        private void integrationCombo_SelectedIndexChanged(object sender, EventArgs e) {
            // This also fires when the constructor or a stream read sets the index, so those mark
            // the form changed too.
            changed = true;
        }

        private void currencyCombo_SelectedIndexChanged(object sender, EventArgs e) {
            changed = true;
        }

        #region Windows Components

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox integrationCombo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox currencyCombo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private tariffCosting weekday1;
        private tariffCosting weekday2;
        private tariffCosting weekday3;
        private tariffCosting weekday4;
        private tariffCosting weekday5;
        private tariffCosting weekday6;
        /// <summary>
        /// Weekend rows are declared out of order here; the period numbering comes from the
        /// constructor's arrays, not from this list.
        /// </summary>
        private tariffCosting weekend1;
        private tariffCosting weekend3;
        private tariffCosting weekend5;
        private tariffCosting weekend2;
        private tariffCosting weekend4;
        private tariffCosting weekend6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private MPK_Calendar monthCalendar1;
        private System.Windows.Forms.Label fileLabel;
        private System.Windows.Forms.Label label5;

        // Clean up any resources being used
        protected override void Dispose(bool disposing) {
            if(disposing&&(components!=null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The order of the integration items matters beyond display:
        /// the constructor selects index 3 ("15") and SaveAsMemoryStream stores the index.
        /// </summary>
        private void InitializeComponent() {
            this.integrationCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.currencyCombo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.monthCalendar1 = new MPK_Calendar();
            this.weekend6 = new PowerView2.tariffCosting();
            this.weekday6 = new PowerView2.tariffCosting();
            this.weekend4 = new PowerView2.tariffCosting();
            this.weekday4 = new PowerView2.tariffCosting();
            this.weekend2 = new PowerView2.tariffCosting();
            this.weekday2 = new PowerView2.tariffCosting();
            this.weekend5 = new PowerView2.tariffCosting();
            this.weekday5 = new PowerView2.tariffCosting();
            this.weekend3 = new PowerView2.tariffCosting();
            this.weekday3 = new PowerView2.tariffCosting();
            this.weekend1 = new PowerView2.tariffCosting();
            this.weekday1 = new PowerView2.tariffCosting();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // integrationCombo
            // 
            this.integrationCombo.FormattingEnabled = true;
            this.integrationCombo.Items.AddRange(new object[] {
            "1",
            "5",
            "10",
            "15",
            "20",
            "30",
            "60"});
            this.integrationCombo.Location = new System.Drawing.Point(120, 89);
            this.integrationCombo.Name = "integrationCombo";
            this.integrationCombo.Size = new System.Drawing.Size(58, 21);
            this.integrationCombo.TabIndex = 4;
            this.integrationCombo.SelectedIndexChanged += new System.EventHandler(this.integrationCombo_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Integration Period";
            // 
            // currencyCombo
            // 
            this.currencyCombo.FormattingEnabled = true;
            this.currencyCombo.Items.AddRange(new object[] {
            "$"});
            this.currencyCombo.Location = new System.Drawing.Point(120, 116);
            this.currencyCombo.Name = "currencyCombo";
            this.currencyCombo.Size = new System.Drawing.Size(58, 21);
            this.currencyCombo.TabIndex = 7;
            this.currencyCombo.SelectedIndexChanged += new System.EventHandler(this.currencyCombo_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(55, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Currency";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(89, 243);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(167, 13);
            this.label15.TabIndex = 9;
            this.label15.Text = "Tariffs Time and Cost (Weekdays)";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(306, 243);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(232, 13);
            this.label17.TabIndex = 16;
            this.label17.Text = "Tariffs Time and Cost (Weekends and Holidays)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(184, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "min";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(382, 433);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 23;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(463, 433);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 24;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(565, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsToolStripMenuItem,
            this.openToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.saveAsToolStripMenuItem.Text = "Save As..";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.openToolStripMenuItem.Text = "Open..";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openButton_Click);
            // 
            // fileLabel
            // 
            this.fileLabel.AutoSize = true;
            this.fileLabel.ForeColor = System.Drawing.Color.Red;
            this.fileLabel.Location = new System.Drawing.Point(44, 38);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(87, 13);
            this.fileLabel.TabIndex = 2;
            this.fileLabel.Text = "No File Specified";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "File:";
            this.label5.Visible = false;
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.AbbreviateWeekDayHeader = true;
            this.monthCalendar1.ActiveMonthColor = System.Drawing.Color.White;
            this.monthCalendar1.ApptFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.monthCalendar1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.monthCalendar1.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.monthCalendar1.BoldedDateFontColor = System.Drawing.Color.Red;
            this.monthCalendar1.BoldedDates = null;
            this.monthCalendar1.DisplayWeekendsDarker = false;
            this.monthCalendar1.GridColor = System.Drawing.Color.Black;
            this.monthCalendar1.HeaderColor = System.Drawing.Color.LightSteelBlue;
            this.monthCalendar1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.monthCalendar1.InactiveMonthColor = System.Drawing.Color.Silver;
            this.monthCalendar1.intDay = 24;
            this.monthCalendar1.intMonth = 1;
            this.monthCalendar1.intYear = 2011;
            this.monthCalendar1.Location = new System.Drawing.Point(288, 27);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.NoApptFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.monthCalendar1.NonselectedDayFontColor = System.Drawing.Color.Black;
            this.monthCalendar1.SelectedDate = new System.DateTime(2011, 1, 24, 14, 24, 42, 674);
            this.monthCalendar1.SelectedDayColor = System.Drawing.Color.White;
            this.monthCalendar1.SelectedDayFontColor = System.Drawing.Color.Black;
            this.monthCalendar1.ShowCurrentMonthInDay = false;
            this.monthCalendar1.ShowGrid = true;
            this.monthCalendar1.ShowPrevNextButton = true;
            this.monthCalendar1.Size = new System.Drawing.Size(250, 204);
            this.monthCalendar1.TabIndex = 8;
            // 
            // weekend6
            // 
            this.weekend6.Location = new System.Drawing.Point(309, 399);
            this.weekend6.Name = "weekend6";
            this.weekend6.Size = new System.Drawing.Size(230, 20);
            this.weekend6.TabIndex = 22;
            // 
            // weekday6
            // 
            this.weekday6.Location = new System.Drawing.Point(54, 399);
            this.weekday6.Name = "weekday6";
            this.weekday6.Size = new System.Drawing.Size(230, 20);
            this.weekday6.TabIndex = 15;
            // 
            // weekend4
            // 
            this.weekend4.Location = new System.Drawing.Point(309, 347);
            this.weekend4.Name = "weekend4";
            this.weekend4.Size = new System.Drawing.Size(230, 20);
            this.weekend4.TabIndex = 20;
            // 
            // weekday4
            // 
            this.weekday4.Location = new System.Drawing.Point(54, 347);
            this.weekday4.Name = "weekday4";
            this.weekday4.Size = new System.Drawing.Size(230, 20);
            this.weekday4.TabIndex = 13;
            // 
            // weekend2
            // 
            this.weekend2.Location = new System.Drawing.Point(309, 295);
            this.weekend2.Name = "weekend2";
            this.weekend2.Size = new System.Drawing.Size(230, 20);
            this.weekend2.TabIndex = 18;
            // 
            // weekday2
            // 
            this.weekday2.Location = new System.Drawing.Point(54, 295);
            this.weekday2.Name = "weekday2";
            this.weekday2.Size = new System.Drawing.Size(230, 20);
            this.weekday2.TabIndex = 11;
            // 
            // weekend5
            // 
            this.weekend5.Location = new System.Drawing.Point(309, 373);
            this.weekend5.Name = "weekend5";
            this.weekend5.Size = new System.Drawing.Size(230, 20);
            this.weekend5.TabIndex = 21;
            // 
            // weekday5
            // 
            this.weekday5.Location = new System.Drawing.Point(54, 373);
            this.weekday5.Name = "weekday5";
            this.weekday5.Size = new System.Drawing.Size(230, 20);
            this.weekday5.TabIndex = 14;
            // 
            // weekend3
            // 
            this.weekend3.Location = new System.Drawing.Point(309, 321);
            this.weekend3.Name = "weekend3";
            this.weekend3.Size = new System.Drawing.Size(230, 20);
            this.weekend3.TabIndex = 19;
            // 
            // weekday3
            // 
            this.weekday3.Location = new System.Drawing.Point(54, 321);
            this.weekday3.Name = "weekday3";
            this.weekday3.Size = new System.Drawing.Size(230, 20);
            this.weekday3.TabIndex = 12;
            // 
            // weekend1
            // 
            this.weekend1.Location = new System.Drawing.Point(309, 269);
            this.weekend1.Name = "weekend1";
            this.weekend1.Size = new System.Drawing.Size(230, 20);
            this.weekend1.TabIndex = 17;
            // 
            // weekday1
            // 
            this.weekday1.Location = new System.Drawing.Point(54, 269);
            this.weekday1.Name = "weekday1";
            this.weekday1.Size = new System.Drawing.Size(230, 20);
            this.weekday1.TabIndex = 10;
            // 
            // DemandForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(565, 466);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.monthCalendar1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.weekend6);
            this.Controls.Add(this.weekday6);
            this.Controls.Add(this.weekend4);
            this.Controls.Add(this.weekday4);
            this.Controls.Add(this.weekend2);
            this.Controls.Add(this.weekday2);
            this.Controls.Add(this.weekend5);
            this.Controls.Add(this.weekday5);
            this.Controls.Add(this.weekend3);
            this.Controls.Add(this.weekday3);
            this.Controls.Add(this.weekend1);
            this.Controls.Add(this.weekday1);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.currencyCombo);
            this.Controls.Add(this.integrationCombo);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DemandForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Demand and Costing";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
               
        #endregion
    }
}
