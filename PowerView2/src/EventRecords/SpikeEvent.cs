using System;
using PowerView2.Properties;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;

namespace PowerView2.EventRecords
{
	/// <summary>
	/// Represents a base Spike event record from the recorder.
	/// </summary>
	public abstract class SpikeEvent : EventRecord
	{
		/// <summary>
		/// String to display on the graph that indicates the channels.
		/// </summary>
		public string flag;

		/// <summary>
		/// The limit associated with the event.
		/// </summary>
		public float Limit;

		public bool rightSpot;

		/// <summary>
		/// Set by subclasses from the record's dirty flag.
		/// </summary>
		public bool dirty;

		/// <summary>
		/// the DateTime of the Trigger that caused the event to capture.  Useful
		/// in enabling us to calculate sample rate values for channel continuons 
		/// waves to be drawn in the grid view.
		/// </summary>
		protected DateTime m_TriggerStartTime;

		public SpikeEvent(byte[] data, HeadersInfoTSQ headersInfo) : base(data, headersInfo)
		{
		}

		#region Implementation of EventRecord abstract methods

		public override EventType GetEventType()
		{
			return EventType.Spike;
		}

		public override double GetNumPreTriggerCycles()
		{
			// Spike records always report one pre-trigger cycle.
			return 1;
		}

		public override DateTime GetEventTriggerTime()
		{
			return m_TriggerStartTime;
		}

		public override string GetDisplayedType()
		{
			return flag;
		}

		/// <summary>
		/// Spike records hold waveforms only, no RMS values.
		/// </summary>
		public override float[] ReadRMSVoltage(float vScale, float v4Scale)
		{
			throw new NotSupportedException("Spike events have no RMS values.");
		}

		public override float[] ReadRMSCurrent(float iScale, float i4Scale)
		{
			throw new NotSupportedException("Spike events have no RMS values.");
		}

		public override float[] ReadRMSLLVoltage(float vScale)
		{
			throw new NotSupportedException("Spike events have no RMS values.");
		}

		#endregion // Implementation of EventRecord abstract methods
	}
}
