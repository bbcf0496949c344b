/*
 * Checks DemandForm's tariff costing: which period a time falls in, the rate it gets, and how a
 * day of interval demands is split between the periods. Tariffs builds a tariff stream by hand
 * that ReadMemoryStream loads. One test saves the form's own tariffs through its menu items, with
 * the file dialog answered, and opens them again.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using PowerView2;
using Tests.Forms;
using Xunit;

namespace Tests.Tabs
{
    public class DemandFormTests
    {
        /// <summary>
        /// A saved tariff set as DemandForm.SaveAsMemoryStream writes it: 60-minute interval, the
        /// weekday periods given, weekends 00:00-23:59 at 0.050, no holidays.
        /// </summary>
        private static MemoryStream Tariffs(params (string From, string To, float Rate)[] Weekdays)
        {
            MemoryStream Stream = new MemoryStream();
            BinaryWriter Output = new BinaryWriter(Stream);
            // Written as 6; it is read back below as a 60-minute interval.
            Output.Write((short)6);
            // The currency index: 0 gives the combo's first entry.
            Output.Write((short)0);
            // The number of weekday periods, and each period follows as From, To, an int 0 and the
            // rate.
            Output.Write((short)Weekdays.Length);
            foreach (var Period in Weekdays)
            {
                // BinaryWriter writes each string with a length prefix, and the rate as a 4-byte
                // float.
                Output.Write(Period.From); Output.Write(Period.To); Output.Write(0); Output.Write(Period.Rate);
            }
            // A single weekend period covering the whole day at 0.05.
            Output.Write((short)1);
            Output.Write("00:00"); Output.Write("23:59"); Output.Write(0); Output.Write(0.05f);
            // No holidays.
            Output.Write((short)0);
            Stream.Position = 0;
            return Stream;
        }

        [Fact]
        public void SplitsAWeekdayLoadProfileIntoItsTariffPeriods()
        {
            using (DemandForm Form = new DemandForm())
            {
                Form.ReadMemoryStream(Tariffs(("00:00", "07:00", 0.1f), ("07:00", "23:59", 0.2f)));
                // Monday 1 January 2024: 24 hourly demands of 1 kWh, 2 kWh from 07:00.
                DateTime Start = new DateTime(2024, 1, 1);
                // Seven hours of 1 kWh, then 17 hours of 2 kWh.
                float[] Totals = Enumerable.Range(0, 24).Select(Hour => Hour < 7 ? 1f : 2f).ToArray();

                Assert.Equal(60, Form.getInterval());
                // 06:30 falls in period 0; 07:00 already belongs to period 1, so a boundary goes
                // to the period that starts there.
                Assert.Equal(0, Form.WhatCostingPeriod(Start.AddHours(6.5)));
                Assert.Equal(1, Form.WhatCostingPeriod(Start.AddHours(7)));
                // Saturday 6 January gives period 6, the weekend one; on the Sunday the rate is
                // 0.05.
                Assert.Equal(6, Form.WhatCostingPeriod(new DateTime(2024, 1, 6, 12, 0, 0)));
                Assert.Equal(0.05f, Form.GetCost(new DateTime(2024, 1, 7, 8, 0, 0)));

                CostTableRow[] Rows = Form.getCostingTableRows(Totals, Start, Start.AddDays(1), "0.00", false);
                CostTableRow Night = Rows.Single(Row => Row.costingPeriod == 0);
                CostTableRow Day = Rows.Single(Row => Row.costingPeriod == 1);
                // Night: 7 hours × 1 kWh = 7 kWh, at 0.1 that costs 0.70; Day: 17 × 2 = 34 kWh, at
                // 0.2 that costs 6.80; the night share is 7 / 41.
                Assert.Equal(7f, Night.kilowattHours);
                Assert.Equal(0.7f, Night.eCost, 4);
                Assert.Equal(34f, Day.kilowattHours);
                Assert.Equal(6.8f, Day.eCost, 4);
                Assert.Equal(7f / 41f, Night.percent, 4);
                // A Monday alone puts nothing in the weekend period.
                Assert.Equal(0f, Rows.Single(Row => Row.costingPeriod == 6).kilowattHours);
            }
        }

        [Fact]
        public void SaturdayThatEndsTheMonthTakesTheWeekendTariff()
        {
            using (DemandForm Form = new DemandForm())
            {
                // One weekday period covering the whole day, so only the weekend rule can give
                // period 6.
                Form.ReadMemoryStream(Tariffs(("00:00", "23:59", 0.1f)));
                // Saturday 31 January 2026, whose Sunday is 1 February.
                Assert.Equal(6, Form.WhatCostingPeriod(new DateTime(2026, 1, 31, 12, 0, 0)));
                Assert.Equal(0.05f, Form.GetCost(new DateTime(2026, 1, 31, 12, 0, 0)));
            }
        }

        [Fact]
        public void TariffFileSavedFromTheFormOpensAgainInIt()
        {
            // A unique name in the temp folder; the test deletes it once both clicks are done.
            string ThePath = Path.Combine(Path.GetTempPath(), "Tariffs" + Guid.NewGuid().ToString("N") + ".txt");
            // The form's own tariffs: 15 minutes, $, 1.000 all day, this month's weekends.
            using (DemandForm Form = new DemandForm())
            {
                // File > Save As.., then File > Open.. (which starts in the saved file's folder).
                foreach (string Item in new[] { "saveAsToolStripMenuItem", "openToolStripMenuItem" })
                {
                    // The answer is queued before each click, since both menu items show a file
                    // dialog.
                    Dialogs.AnswerFile(ThePath);
                    ((System.Windows.Forms.ToolStripMenuItem)typeof(DemandForm).GetField(Item, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form)).PerformClick();
                }
                File.Delete(ThePath);

                Assert.Equal(ThePath, Form.GetFileName());
                // The form's own 15-minute interval comes back from the file, not the 60 of the
                // streams built by hand.
                Assert.Equal(15, Form.getInterval());
                // The currency ($, the combo's first entry) is read back: its index leads the
                // saved stream after the interval's.
                Assert.Equal(0, BitConverter.ToInt16(Form.SaveAsMemoryStream(), 2));
            }
        }

        [Fact]
        public void TariffPeriodShorterThanTheIntervalTakesTheIntervalThatStartsInIt()
        {
            // 60-minute interval; weekdays 00:00-07:00, 07:00-07:30 and 07:30-23:59.
            using (DemandForm Form = new DemandForm())
            {
                // The 07:00-07:30 period is shorter than the 60-minute interval.
                Form.ReadMemoryStream(Tariffs(("00:00", "07:00", 0.1f), ("07:00", "07:30", 0.3f), ("07:30", "23:59", 0.2f)));
                // Monday 1 January 2024: 24 hourly demands of 1 kWh.
                float[] Totals = Enumerable.Repeat(1f, 24).ToArray();

                // Run on a task with a 20-second wait, so a hang in the split fails the test
                // instead of blocking it.
                var Split = System.Threading.Tasks.Task.Run(() => Form.getCostingTableRows(Totals, new DateTime(2024, 1, 1), new DateTime(2024, 1, 2), "0.00", false));
                Assert.True(Split.Wait(TimeSpan.FromSeconds(20)));
                // Hours 00-06 give 7 kWh to period 0, the 07:00 hour starts in period 1 and gives
                // it 1 kWh, and the 16 hours from 08:00 go to period 2: 7 + 1 + 16 = 24.
                Assert.Equal(new[] { 7f, 1f, 16f }, new[] { 0, 1, 2 }.Select(Period => Split.Result.Single(Row => Row.costingPeriod == Period).kilowattHours).ToArray());
            }
        }
    }
}
