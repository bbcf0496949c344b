/*
 * Collects channel data for a whole result, one PQDChannelData per group that PQDDescriptor.Parse
 * yields, and writes them to an observation.
 */
using System;
using System.Collections.Generic;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQD.Descriptor;
using PQD_Library.Elements.PQD.Record.Specific;

namespace PowerView2.Elements.PQD.Data
{
    public class PQDData
    {
        public List<PQDChannelData> ChannelData { get; private set; }

        public PQDData()
        {
            ChannelData = new List<PQDChannelData>();
        }

        /// <summary>
        /// Pairs channel i with descriptor channel i by position. This relies on both being built
        /// by Parse from the same result. If the descriptor has fewer channels, the list indexer
        /// throws.
        /// </summary>
        public void AddTo(PQDObservation TheObservation, PQDDescriptor TheDescriptor)
        {
            for (int i = 0; i < ChannelData.Count; i++)
            {
                ChannelData[i].AddTo(TheObservation, TheDescriptor.ChannelDescriptors[i]);
            }
        }

        /// <summary>
        /// The same frequency and the same mapping functions apply to every channel.
        /// </summary>
        public static PQDData Create(DataResult TheResult, Func<double[], double[]> GetXValues, Func<double[], double[]> GetYValues, double? TheFrequency = null)
        {
            PQDData Data = new PQDData();

            PQDDescriptor.Parse(TheResult, (Entries) =>
            {
                Data.ChannelData.Add(PQDChannelData.Create(Entries, GetXValues, GetYValues, TheFrequency));
            });

            return Data;
        }
    }
}
