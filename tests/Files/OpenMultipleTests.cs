using System;
using System.ComponentModel;
using System.IO;
using PowerView2.Constants;
using PowerView2.Helpers;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.Files
{
    public class OpenMultipleTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "OpenMultipleTests" + Guid.NewGuid().ToString("N"));

        public OpenMultipleTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void RMSModeJoinsTheRecordingsInTimeOrder()
        {
            // Two card recordings of one instrument, the later one listed first.
            string Later = RawTSQ.Write(Directory.CreateDirectory(Path.Combine(Folder, "B")).FullName, Header =>
            {
                Header.H1.DataFileStartTime.SetDate(RawTSQ.Start.AddSeconds(5), false);
                return Header;
            }, 13000, 13100);
            string Earlier = RawTSQ.Write(Folder, 12000, 12100, 11900);
            string ThePath = Path.Combine(Folder, "Merged.TSQ");

            // The files chosen in the Open Multiple dialog, the "RMS" mode and the merged file's name.
            MergeTests.Merge((Main, Chosen, Modes, Opened) => TSQOpenMultipleHelper.Run(Main, Chosen, Modes, new BackgroundWorker(), null, Opened), OpenMultipleMode.RMS, ThePath, Later, Earlier);
            Assert.Equal(ThePath, AppContext.File.FullPath);
            Assert.True(AppContext.File.IsCompressed());
            Assert.Equal(7, AppContext.File.GetNumRecord());
            // The V1 trend (its averages, one a record); the two seconds
            // between the recordings are filler records, shown as no data (-999).
            Assert.Equal(new[] { 120f, 121f, 119f, -999f, -999f, 130f, 131f }, MergeTests.V1(AppContext.File));
            Assert.Equal(RawTSQ.Start.AddSeconds(5), AppContext.File.GetRecordTime(5).Time);
            AppContext.File.Close();
            AppContext.File = null;
        }
    }
}
