using System;
using PowerView2.Framework;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using System.Linq;

namespace PowerView2.EventRecords
{
	/// <summary>
	/// Represents a base inrush event record from the recorder.
	/// </summary>
	public abstract class InrushEvent : EventRecord
	{
		/// <summary>
		/// The actual number of RMS values read for the event.
		/// </summary>
		public int ActualRMS;

		/// <summary>
		/// The magnitude associated with the event.
		/// </summary>
		public float Magnitude;

		/// <summary>
		/// The Relative magnitude associated with the event.
		/// </summary>
		public float RelativeMagnitude;

		/// <summary>
		/// String to display on the graph that indicates the channel.
		/// </summary>
		public string type;

		public InrushEvent(byte[] data, HeadersInfoTSQ headersInfo) : base(data, headersInfo)
		{
		}

		#region Implementation of EventRecord abstract methods

		public override EventType GetEventType()
		{
			return EventType.Inrush;
		}

		public override double GetNumPreTriggerCycles()
		{
			// Pre-trigger length is a quarter of the inrush cycles plus half a cycle; for example
			// 20 cycles gives 5.5.
			return m_HeadersInfo.HeaderStruct.H2.NumCyclesPerIRush * 0.25 + 0.5;
		}

		public override DateTime GetEventTriggerTime()
		{
			return m_StartTime.Time;
		}

		public override string GetDisplayedType()
		{
			return type;
		}

		#endregion

		/// <summary>
		/// Sets the event magnitude.
		/// </summary>
		/// <param name="iScale">the scale for the CT</param>
		/// <param name="i4Scale">the scale for I4</param>
		/// <param name="InternalCTRatio">the internal ratio from the recorder</param>
		/// <param name="InternalCT4Ratio">the internal ratio for I4 from the recorder</param>
		/// <param name="ExternalCTRatio">the external ratio</param>
		public void SetMagnitude(float iScale, float i4Scale, double InternalCTRatio, double InternalCT4Ratio, double ExternalCTRatio)
		{
			double ratio = 1.0;
			// I4 uses only its own internal ratio; other channels combine internal and external CT
			// ratios.
			if (GetChannel() == Channel.I4)
				ratio = InternalCT4Ratio;
			else
				ratio = InternalCTRatio * ExternalCTRatio;

			float[] ivals = new float[m_HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerIRushRMS];
			float[] rmsvals = ReadRMSCurrent(iScale, i4Scale);
			// A channel beyond the available current channels is clamped to the last one before
			// indexing.
			if ((int)GetChannel() + 1 > m_HeadersInfo.numIChan)
			{
				SetChannel((Channel)(m_HeadersInfo.numIChan - 1));
			}
			if ((int)GetChannel() + 1 > 0) // channel number ranges from 0-3 and we add 1 so everything should be > 0
			{
				// The If statement above was always true needed to have a way to tell if we are reading CT1 or CT4
				Array.Copy(rmsvals, ActualRMS * (int)GetChannel(), ivals, 0, ActualRMS);
				Magnitude = ivals.Max();
			}
			else
			{
				Magnitude = rmsvals.Max();
			}

			// Calculate the relative magnitude of the inrush
			if (GetChannel() == Channel.I4)
				RelativeMagnitude = Magnitude - (float)Math.Round(m_HeadersInfo.inrush4 * ratio, 1);
			else
				RelativeMagnitude = Magnitude - (float)Math.Round(m_HeadersInfo.inrush1 * ratio, 1);
		}
	}
}
