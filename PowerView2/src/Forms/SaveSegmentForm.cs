using System;
using System.Windows.Forms;
using PQProFramework.Extensions;
using PQProFramework.Helpers;

namespace PowerView2.Forms
{
    /// <summary>
    /// Chooses a time range of a recording; the records whose times fall inside it form the segment.
    /// The export forms derive from it for their own range.
    /// </summary>
    public partial class SaveSegmentForm : Form
    {
        /// <summary>
        /// The times of the recording's records, in order.
        /// </summary>
        private RecordTime[] m_RecordTimes = new RecordTime[0];

        public SaveSegmentForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Offers the whole recording as the range.
        /// </summary>
        public void setTimes(DateTime TheStart, DateTime TheEnd, double TheInterval, RecordTime[] TheRecordTimes)
        {
            setTimes(TheStart, TheEnd, TheInterval, TheStart, TheEnd, TheRecordTimes);
        }

        /// <summary>
        /// Limits the range to the recording's start and end and preselects the range from
        /// TheMinDate to TheMaxDate (such as the part a trend tab shows).
        /// </summary>
        public void setTimes(DateTime TheStart, DateTime TheEnd, double TheInterval, DateTime TheMinDate, DateTime TheMaxDate, RecordTime[] TheRecordTimes)
        {
            m_RecordTimes = TheRecordTimes;
            StartDateTimePicker.MinDate = EndDateTimePicker.MinDate = DateTimePicker.MinimumDateTime;
            StartDateTimePicker.MaxDate = EndDateTimePicker.MaxDate = DateTimePicker.MaximumDateTime;
            StartDateTimePicker.Value = Clamp(TheMinDate, TheStart, TheEnd);
            EndDateTimePicker.Value = Clamp(TheMaxDate, TheStart, TheEnd);
            StartDateTimePicker.MinDate = EndDateTimePicker.MinDate = TheStart;
            StartDateTimePicker.MaxDate = EndDateTimePicker.MaxDate = TheEnd;
        }

        private static DateTime Clamp(DateTime TheValue, DateTime TheMinimum, DateTime TheMaximum)
        {
            return TheValue < TheMinimum ? TheMinimum : (TheValue > TheMaximum ? TheMaximum : TheValue);
        }

        /// <summary>
        /// Index of the first record at or after the chosen start.
        /// </summary>
        public int getStartRecord()
        {
            int Record = Array.FindIndex(m_RecordTimes, Time => Time.Time >= StartDateTimePicker.Value);
            return Record < 0 ? m_RecordTimes.Length : Record;
        }

        /// <summary>
        /// Number of records from the start record up to the last record at or before the chosen
        /// end; 0 when the range holds no record.
        /// </summary>
        public int getNumRecord()
        {
            int Last = Array.FindLastIndex(m_RecordTimes, Time => Time.Time <= EndDateTimePicker.Value);
            return Math.Max(0, Last - getStartRecord() + 1);
        }

        /// <summary>
        /// Time of the start record, as a days offset.
        /// </summary>
        public double GetStart()
        {
            return GetStartTime().ToDaysOffset();
        }

        /// <summary>
        /// Time of the last record of the segment, as a days offset.
        /// </summary>
        public double GetEnd()
        {
            return GetEndTime().ToDaysOffset();
        }

        public DateTime GetStartTime()
        {
            return m_RecordTimes[getStartRecord()].Time;
        }

        public DateTime GetEndTime()
        {
            return m_RecordTimes[getStartRecord() + getNumRecord() - 1].Time;
        }

        /// <summary>
        /// OK is refused while the range holds no record.
        /// </summary>
        private void SaveSegmentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && getNumRecord() == 0)
            {
                MessageBox.Show("No records lie between the start and end times.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
    }
}
