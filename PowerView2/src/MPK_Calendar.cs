using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2
{
    /// <summary>
    /// Month calendar of the demand form, on the framework's MonthCalendar: the bolded dates are the
    /// weekends and holidays, a click on a date raises SelectedDateChanged and a move to another month
    /// raises MonthChanged. The colour and font settings the designer gives are kept as they are set;
    /// the MonthCalendar draws in its own style.
    /// </summary>
    public class MPK_Calendar : MonthCalendar
    {
        private int shownMonth;
        private int shownYear;

        public event MonthChangedEventHandler MonthChanged;
        public event SelectedDateChangedEventHandler SelectedDateChanged;

        public MPK_Calendar()
        {
            MaxSelectionCount = 1;
            // Mono's MonthCalendar makes a day cell as high as Font.Height and draws no day whose
            // text line is higher than that, as the line of its default 8.25-point font is; an
            // 8-point line fits.
            Font = new Font(Font.FontFamily, 8F);
            shownMonth = SelectionStart.Month;
            shownYear = SelectionStart.Year;
            DateChanged += calendar_DateChanged;
            DateSelected += calendar_DateSelected;
        }

        #region Properties

        public DateTime SelectedDate
        {
            get { return SelectionStart.Date; }
            set { SetDate(value.Date); }
        }

        /// <summary>
        /// The weekends and holidays drawn in bold; null clears them.
        /// </summary>
        public new DateTime[] BoldedDates
        {
            get { return base.BoldedDates; }
            set { base.BoldedDates = value ?? new DateTime[0]; }
        }

        public BorderStyle BorderStyle { get; set; }
        public bool AbbreviateWeekDayHeader { get; set; }
        public Color ActiveMonthColor { get; set; }
        public Font ApptFont { get; set; }
        public Color BackgroundColor { get; set; }
        public Color BoldedDateFontColor { get; set; }
        public bool DisplayWeekendsDarker { get; set; }
        public Color GridColor { get; set; }
        public Color HeaderColor { get; set; }
        public Font HeaderFont { get; set; }
        public Color InactiveMonthColor { get; set; }
        public int intDay { get; set; }
        public int intMonth { get; set; }
        public int intYear { get; set; }
        public Font NoApptFont { get; set; }
        public Color NonselectedDayFontColor { get; set; }
        public Color SelectedDayColor { get; set; }
        public Color SelectedDayFontColor { get; set; }
        public bool ShowCurrentMonthInDay { get; set; }
        public bool ShowGrid { get; set; }
        public bool ShowPrevNextButton { get; set; }

        #endregion

        #region Event Handlers

        private void calendar_DateChanged(object sender, DateRangeEventArgs e)
        {
            if ((e.Start.Month != shownMonth) || (e.Start.Year != shownYear))
            {
                shownMonth = e.Start.Month;
                shownYear = e.Start.Year;
                if (MonthChanged != null)
                    MonthChanged(this, new MonthChangedArgs(shownMonth, shownYear));
            }
        }

        private void calendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            if (SelectedDateChanged != null)
                SelectedDateChanged(this, new SelectedDateChangedEventArgs());
        }

        #endregion
    }
}
