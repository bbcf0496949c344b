using System;

namespace PowerView2
{
    /// <summary>
    /// Raised by <see cref="MPK_Calendar"/> when the user picks a date; the date is the calendar's SelectedDate.
    /// </summary>
    public class SelectedDateChangedEventArgs : EventArgs
    {
    }
}
