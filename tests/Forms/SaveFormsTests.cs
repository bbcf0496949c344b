/*
 * Exercises two save dialogs without showing them: SaveSegmentForm's mapping of a chosen time
 * range onto record indexes, and SFNSaveForm's check and upper-casing of 8.3 file names.
 */
using System;
using System.Linq;
using PowerView2.Forms;
using PQProFramework.Helpers;
using Xunit;

namespace Tests.Forms
{
    public class SaveFormsTests
    {
        [Fact]
        public void SegmentHoldsTheRecordsInsideTheChosenRange()
        {
            DateTime Start = new DateTime(2020, 1, 1, 12, 0, 0);
            RecordTime[] Times = Enumerable.Range(0, 10).Select(i => new RecordTime(false, Start.AddMinutes(i))).ToArray();
            using (var Form = new SaveSegmentForm())
            {
                // Records are a minute apart from 12:00. The range 12:01:30 to 12:05 takes the
                // records at 12:02, 12:03, 12:04 and 12:05, so the start record is 2 and the count
                // is 4.
                Form.setTimes(Start, Start.AddMinutes(9), 60, Start.AddSeconds(90), Start.AddMinutes(5), Times);
                Assert.Equal(2, Form.getStartRecord());
                Assert.Equal(4, Form.getNumRecord());
                Assert.Equal(Start.AddMinutes(5), Form.GetEndTime());

                // A range between two records holds none.
                Form.setTimes(Start, Start.AddMinutes(9), 60, Start.AddSeconds(70), Start.AddSeconds(100), Times);
                Assert.Equal(0, Form.getNumRecord());
            }
        }

        [Fact]
        public void ShortNameSaveAcceptsOnlyEightDotThreeNames()
        {
            using (var Form = new SFNSaveForm())
            {
                Form.FilePath = "/tmp/rec01.cff";
                Assert.True(Form.IsShortName);
                // Only the file name is upper-cased; the folder keeps its case.
                Assert.Equal("/tmp/REC01.CFF", Form.FilePath);
                Form.FilePath = "/tmp/recording.cff";
                Assert.False(Form.IsShortName);
            }
        }
    }
}
