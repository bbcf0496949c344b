using System;

namespace PowerView2
{
    /// <summary>
    /// The month and year that <see cref="MPK_Calendar"/> shows after its month changed.
    /// </summary>
    public class MonthChangedArgs : EventArgs
    {
        public int Month;
        public int Year;

        public MonthChangedArgs(int month, int year)
        {
            Month = month;
            Year = year;
        }
    }
}
