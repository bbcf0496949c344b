/*
 * Lists the open file's voltage spike events in the inherited event table, one row per spike.
 * Renew reloads the file's limits and spikes and rebuilds that table, the per-spike graph slots
 * and the slider range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PQProFramework.Data.Info.TSQ;

namespace PowerView2.Tabs
{
	public class SpikeEventTab : EventTab
	{
		public SpikeEventTab(string text, MainWindow parent) : base(text, parent)
		{
			// The cast assumes the current file is a TSQ file; any other file type throws
			// InvalidCastException here.
			TSQFile file = (TSQFile)Framework.AppContext.File;
			SetEvents(file.GetSpikeEvents(), file.GetNumEventCycles(PQProFramework.Data.Info.TSQ.EventType.Spike), file.HasGPSTimeStamps);
		}

		protected override void CreateCSV(ReportDetails TheDetails)
		{
			MainWindow.CreateCSV(TheDetails, this, null, null, null, null, null, null);
		}

		protected override void CreatePQDIF()
		{
			MainWindow.CreatePQDIF(false, false, false, true, false, false, Constants.I4Mode.Default, Constants.I4Mode.Default, null, null, Constants.HarmonicMode.None, null, Constants.I4Mode.Default, null, true, false, false, this, null, null, null, null, null, null);
		}

		public override PQProFramework.Data.Info.TSQ.EventType GetEventType()
		{
			return PQProFramework.Data.Info.TSQ.EventType.Spike;
		}

		public override TabType GetTabType()
		{
			return TabType.VOLTAGE_SPIKE;
		}

		public override void Renew()
		{
			TSQFile file = (TSQFile)Framework.AppContext.File;
			SetLimits(file.GetEventLimits(GetEventType()));
			SetEvents(file.GetSpikeEvents(), file.GetNumEventCycles(GetEventType()), file.HasGPSTimeStamps);
			MakeWantData(false);
			MakeWantData(true);
			if (ShowingGraph)
				WaitForGraphToBeReady();
		}

		private void SetEvents(List<EventRecords.SpikeEvent> spikes, int numHalfCycleSpike, bool hasGPSTimeStamps)
		{
			// GPS-stamped files show six fractional digits of a second and others three, e.g.
			// 12:00:01.123456 against 12:00:01.123.
			string format = hasGPSTimeStamps? "yyyy/MM/dd HH:mm:ss.ffffff" : "yyyy/MM/dd HH:mm:ss.fff";

			// Event length arrives in half cycles, so 5 half cycles gives 2.5 waves.
			m_NumWavesInRecord = ((double)numHalfCycleSpike)/2;

			waveBoxes = new DataBoxInfo[spikes.Count][];
			// Spikes get wave slots only; the RMS arrays are left empty.
			rmsBoxes = new DataBoxInfo[0][];

			waveBubbles = new BubbleInfo[spikes.Count][];
			rmsBubbles = new BubbleInfo[0][];

			WaveDeltaTimeOrganizerStates = new States.Organizers.DeltaTimeOrganizerState[spikes.Count];
			RMSDeltaTimeOrganizerStates = new States.Organizers.DeltaTimeOrganizerState[0];

			DataGridView eventTable = dataGridView1;
			// Each column is removed only if it is still present, so a second call from Renew does
			// not fail.
			if (dataGridView1.Columns.Contains(relMag))
				dataGridView1.Columns.Remove(relMag);
			if (dataGridView1.Columns.Contains(Duration))
				dataGridView1.Columns.Remove(Duration);
			if (dataGridView1.Columns.Contains(Magnitude))
				dataGridView1.Columns.Remove(Magnitude);
			StartTime.HeaderText = Properties.Resources.Time;

			eventTable.Rows.Clear();
			foreach (EventRecords.SpikeEvent i in spikes)
			{
				object[] newRow = {
						   i.GetEventNumber(),
						   i.GetStartTime().Time.ToString(format),
						   i.flag,
							true
								   };
				eventTable.Rows.Add(newRow);
			}

            dataGridView1.Sort(Number, System.ComponentModel.ListSortDirection.Ascending);
            resizeDataGrid();
			// Slider positions run from 1 to the number of rows, one per listed spike.
			tb.Minimum = 1;
			tb.Maximum = eventTable.Rows.Count;
		}
	}
}
