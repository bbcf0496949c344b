/*
 * Checks that CLArguments parses the arguments that a launch passes. A -trend_range option with
 * the Range's ToString text, then a file path, must give back the path and the range's name and
 * bounds. A path alone must leave TrendRange null.
 */
using System;
using PowerView2;
using Xunit;

namespace Tests.PowerView
{
    public class CLArgumentsTests
    {
        // ProgramHelper.Launch writes: -trend_range "<Range.ToString()>" "<file path>".
        [Fact]
        public void ReadsTheFilePathAndTrendRangeThatALaunchWrites()
        {
            // The name holds a semicolon and a space, and the start has 678 ms, so the equality
            // checks below need both to survive the text form.
            var Sent = new CLArguments.Range("Sag; phase A", new DateTime(2020, 1, 2, 3, 4, 5, 678), new DateTime(2020, 1, 2, 4, 0, 0));

            var Read = new CLArguments(new[] { "-trend_range", Sent.ToString(), @"C:\Data\Q0001p.TSQ" });

            Assert.Equal(@"C:\Data\Q0001p.TSQ", Read.FilePath);
            Assert.Equal(Sent.Name, Read.TrendRange.Name);
            Assert.Equal(Sent.Minimum, Read.TrendRange.Minimum);
            Assert.Equal(Sent.Maximum, Read.TrendRange.Maximum);
        }

        [Fact]
        public void AFileAloneGivesNoTrendRange()
        {
            var Read = new CLArguments(new[] { "Q0001p.TSQ" });

            Assert.Equal("Q0001p.TSQ", Read.FilePath);
            Assert.Null(Read.TrendRange);
        }
    }
}
