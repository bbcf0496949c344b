using System;
using System.Windows.Forms;

namespace PowerView2.Interfaces
{
    /// <summary>
    /// Contract for x-axis settings. Callers set it up with a start record, an event record, time
    /// spans, original bounds or survey times, and show it with ShowForm. They then read back the
    /// start, end, dates, record range and auto flag, or convert times to cycles.
    /// </summary>
    public interface IXAxisSettings
    {

        void SetWaveformStartRecord(int startRecord);

        void SetEventRecord(PowerView2.EventRecords.EventRecord record, SECOND_QUALIFIER qualifier);

        void SetTimeSpan(double start, double end);
        /// <summary>
        /// Each SetTimeSpan overload keeps the same start and end, then adds an array of starts,
        /// and finally a wave count and samples per cycle.
        /// </summary>
        void SetTimeSpan(double start, double end, double[] starts);
        void SetTimeSpan(double start, double end, double[] starts, int numWaves, double samplesPerCycle);
        void SetOriginal(double start, double end, bool timeMode, double timeBetween);
        /// <summary>
        /// Same as the overload above, plus a frequency argument.
        /// </summary>
        void SetOriginal(double start, double end, bool timeMode, double timeBetween, double freq);

        double GetStart(bool milli);

        DateTime GetStartDate();

        DateTime GetEndDate();

        double GetEnd(bool milli);


        double GetOriginalStart();

        double GetOriginalEnd();

        int GetStartRecord();


        int GetNumRecord();

        bool GetAuto();

        void SetSurveryTime(DateTime start, DateTime end);

        double GetCycleLimit();

        double ConvertStartTimeToStartCycle(double startTime);

        double ConvertTimeRangeToCycleAmount(double startTime, double endTime );

        DialogResult ShowForm();
    }
}
