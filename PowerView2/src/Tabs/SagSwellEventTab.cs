/*
 * Lists the current file's sag and swell events in a table and sizes each event's annotation
 * storage, while the base event tab handles graphing. The constructor and Renew both fill the
 * table through SetEvents; Renew also reloads the limits and then requests both graph sides again.
 * Both cast the current file to TSQFile, so any other file type throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PQProFramework.Data.Info.TSQ;
using PowerView2.Constants;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Properties;
using PowerView2.States.Organizers;

namespace PowerView2.Tabs
{
    public class SagSwellEventTab : EventTab
    {
        public SagSwellEventTab(String text, MainWindow parent) : base(text, parent)
        {
            var file = (TSQFile) AppContext.File;
            var sags = file.GetSagSwellEvents();
            int numCycleSag = file.GetNumEventCycles(EventType.SagSwell);
            SetEvents(sags, numCycleSag, file.HasGPSTimeStamps);
        }

        /// <summary>
        /// The sag/swell tab is passed in its own position in CreateCSV, which is different from
        /// the inrush tab's.
        /// </summary>
        protected override void CreateCSV(ReportDetails TheDetails)
        {
            MainWindow.CreateCSV(TheDetails, null, null, this, null, null, null, null);
        }

        protected override void CreatePQDIF()
        {
            MainWindow.CreatePQDIF(false, false, false, true, false, false, I4Mode.Default, I4Mode.Default, null, null, HarmonicMode.None, null, I4Mode.Default, null, false, false, true, null, null, this, null, null, null, null);
        }

        public override EventType GetEventType()
        {
            return EventType.SagSwell;
        }

        public override TabType GetTabType()
        {
            return TabType.VOLTAGE_UO;
        }

        /// <summary>
        /// Limits are reloaded before the rows are rebuilt. The rows are built again from the file,
        /// which drops any earlier row state.
        /// </summary>
        public override void Renew()
        {
            var file = (TSQFile) AppContext.File;

            SetLimits(file.GetEventLimits(GetEventType()));

            var sags = file.GetSagSwellEvents();
            int numCycleSag = file.GetNumEventCycles(GetEventType());
            SetEvents(sags, numCycleSag, file.HasGPSTimeStamps);

            MakeWantData(false);
            MakeWantData(true);

            if (ShowingGraph)
            {
                WaitForGraphToBeReady();
            }
        }

        /// <summary>
        /// One slot per event is made in each of the six annotation arrays. The Duration column is
        /// inserted at index 3 only when it is missing, and Magnitude and relMag are appended only
        /// when missing, so repeated calls keep the layout stable. GPS time stamps show six
        /// fractional digits, otherwise three are shown.
        /// </summary>
        private void SetEvents(List<SagSwellEvent> sags, int numCycleSag, bool hasGPSTimeStamps)
        {
            String timeFormat = hasGPSTimeStamps ? "yyyy/MM/dd HH:mm:ss.ffffff" : "yyyy/MM/dd HH:mm:ss.fff";

            m_NumWavesInRecord = numCycleSag;

            waveBoxes = new DataBoxInfo[sags.Count][];
            rmsBoxes = new DataBoxInfo[sags.Count][];
            waveBubbles = new BubbleInfo[sags.Count][];
            rmsBubbles = new BubbleInfo[sags.Count][];

            WaveDeltaTimeOrganizerStates = new DeltaTimeOrganizerState[sags.Count];
            RMSDeltaTimeOrganizerStates = new DeltaTimeOrganizerState[sags.Count];

            if (!dataGridView1.Columns.Contains(Duration))
            {
                dataGridView1.Columns.Insert(3, Duration);
            }

            if (!dataGridView1.Columns.Contains(Magnitude))
            {
                dataGridView1.Columns.Add(Magnitude);
            }

            if (!dataGridView1.Columns.Contains(relMag))
            {
                dataGridView1.Columns.Add(relMag);
            }

            // The start time header is set again on each call, because this tab shares the grid
            // layout with the base class.
            StartTime.HeaderText = Resources.StartTime;

            dataGridView1.Rows.Clear();

            foreach (var e in sags)
            {
                string type, flicker;
                // The event supplies its own type and flicker strings. The flicker value fills
                // index 3, which is where Duration is inserted.
                e.GetFormatted(out type, out flicker);

                // Both the magnitude and the relative magnitude come from the event and are
                // rounded to one decimal; for example, 87.46 shows 87.5.
                var tmp = new object[]
                        { e.GetEventNumber(), e.GetStartTime().Time.ToString(timeFormat),
                            type, flicker,
                            Math.Round((double)e.Magnitude, 1), 
                            Math.Round((double)e.RelativeMagnitude, 1), true};
                dataGridView1.Rows.Add(tmp);
            }

            // Rows are sorted by event number so that trackbar positions 1 to the row count match
            // the rows in order.
            dataGridView1.Sort(Number, System.ComponentModel.ListSortDirection.Ascending);

            resizeDataGrid();

            tb.Minimum = 1;
            tb.Maximum = dataGridView1.Rows.Count;
        }
    }
}
