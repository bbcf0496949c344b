/*
 * Holds one channel's values ready for output: an X series followed by one Y series per entry,
 * plus an optional frequency. Create builds it from a group of result entries. AddTo later writes
 * it under an observation, using the channel definition registered by the matching
 * PQDChannelDescriptor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQD.Descriptor;
using PQD_Library.Elements.PQD.Instance.Specific;
using PQD_Library.Elements.PQD.Record.Specific;

namespace PowerView2.Elements.PQD.Data
{
    public class PQDChannelData
    {
        public PQDChannelInstance Instance { get; private set; }

        public double? Frequency { get; set; }

        public List<PQDSeriesData> SeriesData { get; private set; }

        public PQDChannelData()
        {
            SeriesData = new List<PQDSeriesData>();
        }

        /// <summary>
        /// Writes the channel only once; a second call throws. The descriptor's AddTo must already
        /// have run so that Definition is set. Series are added in list order, X series first.
        /// </summary>
        public void AddTo(PQDObservation TheObservation, PQDChannelDescriptor TheChannelDescriptor)
        {
            if(Instance != null)
            {
                throw new InvalidOperationException("Already added to observation.");
            }

            Instance = TheObservation.AddChannelInstance(TheChannelDescriptor.Definition);
            // The frequency is written only when one was supplied.
            if(Frequency.HasValue)
            {
                TheObservation.SetChannelFrequency(Instance, Frequency.Value);
            }

            foreach (PQDSeriesData SeriesData in SeriesData)
            {
                SeriesData.AddTo(TheObservation, Instance);
            }
        }

        /// <summary>
        /// Needs at least one entry, since First throws on an empty array. Three entries give four
        /// series: the first entry's XData mapped through GetXValues, then each entry's YData
        /// converted to double and mapped through GetYValues.
        /// </summary>
        public static PQDChannelData Create(DataResultEntry[] TheEntries, Func<double[], double[]> GetXValues, Func<double[], double[]> GetYValues, double? TheFrequency = null)
        {
            PQDChannelData ChannelData = new PQDChannelData();
            ChannelData.Frequency = TheFrequency;
            ChannelData.SeriesData.Add(PQDSeriesData.Create(GetXValues(TheEntries.First().XData)));

            foreach (DataResultEntry Entry in TheEntries)
            {
                ChannelData.SeriesData.Add(PQDSeriesData.Create(GetYValues(Array.ConvertAll(Entry.YData, Convert.ToDouble))));
            }

            return ChannelData;
        }
    }
}
