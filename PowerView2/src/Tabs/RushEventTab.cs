/*
 * Lists the current file's inrush events in a table and sizes each event's annotation storage,
 * while the base event tab handles graphing. The constructor and Renew both load events through
 * SetEvents; Renew also reloads limits first and then requests both graph sides again. Both cast
 * the current file to TSQFile, so any other file type throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Constants;
using PowerView2.EventRecords;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Properties;
using PowerView2.States.Organizers;

namespace PowerView2.Tabs
{
    public class RushEventTab : EventTab
    {
        public RushEventTab(String text, MainWindow parent) : base(text, parent)
        {
            var file = (TSQFile)AppContext.File;
            var rushes = file.GetInrushEvents();
            int numCycleRush = file.GetNumEventCycles(GetEventType());
            SetEvents(rushes, numCycleRush, file.HasGPSTimeStamps);
        }

        /// <summary>
        /// The inrush tab is passed in the position CreateCSV reserves for it.
        /// </summary>
        protected override void CreateCSV(ReportDetails TheDetails)
        {
            MainWindow.CreateCSV(TheDetails, null, this, null, null, null, null, null);
        }

        protected override void CreatePQDIF()
        {
            MainWindow.CreatePQDIF(false, false, false, true, false, false, I4Mode.Default, I4Mode.Default, null, null, HarmonicMode.None, null, I4Mode.Default, null, false, true, false, null, this, null, null, null, null, null);
        }

        public override PQProFramework.Data.Info.TSQ.EventType GetEventType()
        {
            return PQProFramework.Data.Info.TSQ.EventType.Inrush;
        }

        public override TabType GetTabType()
        {
            return TabType.CURRENT_INRUSH;
        }

        /// <summary>
        /// Limits must be set before SetEvents, because the relative column of each row is computed
        /// from them.
        /// </summary>
        public override void Renew()
        {
            var file = (TSQFile)AppContext.File;

            SetLimits(file.GetEventLimits(GetEventType()));

            var rushes = file.GetInrushEvents();
            int numCycleRush = file.GetNumEventCycles(GetEventType());
            SetEvents(rushes, numCycleRush, file.HasGPSTimeStamps);

            MakeWantData(false);
            MakeWantData(true);

            if (ShowingGraph)
            {
                WaitForGraphToBeReady();
            }
        }

        /// <summary>
        /// All six annotation arrays get one slot per event and are left with null entries. Column
        /// changes are checked against what the grid already holds, so repeated calls do not add
        /// duplicates. With GPS time stamps, start times show microseconds instead of milliseconds.
        /// </summary>
        private void SetEvents(List<InrushEvent> rushes, int numCycleRush, bool hasGPSTimeStamps)
        {
            String timeFormat = hasGPSTimeStamps ? "yyyy/MM/dd HH:mm:ss.ffffff" : "yyyy/MM/dd HH:mm:ss.fff";

            m_NumWavesInRecord = numCycleRush;

            waveBoxes = new DataBoxInfo[rushes.Count][];
            rmsBoxes = new DataBoxInfo[rushes.Count][];
            waveBubbles = new BubbleInfo[rushes.Count][];
            rmsBubbles = new BubbleInfo[rushes.Count][];

            WaveDeltaTimeOrganizerStates = new DeltaTimeOrganizerState[rushes.Count];
            RMSDeltaTimeOrganizerStates = new DeltaTimeOrganizerState[rushes.Count];

            if (dataGridView1.Columns.Contains(Duration))
            {
                // Inrush rows have no duration, so that column is removed if an earlier layout
                // added it.
                dataGridView1.Columns.Remove(Duration);
            }

            if (!dataGridView1.Columns.Contains(Magnitude))
            {
                dataGridView1.Columns.Add(Magnitude);
            }

            if (!dataGridView1.Columns.Contains(relMag))
            {
                dataGridView1.Columns.Add(relMag);
            }

            dataGridView1.Rows.Clear();

            foreach (var e in rushes)
            {
                // Magnitude is rounded to 3 decimals, and the relative column is the magnitude
                // minus the limit from limits. For example, 12.34567 against a limit of 10 shows
                // 12.346 and 2.346.
                var tmp = new object[]
                        {e.GetEventNumber(), e.GetStartTime().Time.ToString(timeFormat), e.type,
                            Math.Round((double)e.Magnitude, 3),
                            Math.Round((double)(e.Magnitude - limits.GetLimit("")), 3), true};
                dataGridView1.Rows.Add(tmp);
            }

            // Rows are sorted by event number and the trackbar covers 1 to the row count, so each
            // trackbar position matches one row.
            dataGridView1.Sort(Number, System.ComponentModel.ListSortDirection.Ascending);

            resizeDataGrid();

            tb.Minimum = 1;
            tb.Maximum = dataGridView1.Rows.Count;
        }
    }
}
