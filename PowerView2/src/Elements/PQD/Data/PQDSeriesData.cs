/*
 * One series of values, written once under a channel instance in an observation.
 */
using System;
using PQD_Library.Elements.PQD.Instance.Specific;
using PQD_Library.Elements.PQD.Record.Specific;

namespace PowerView2.Elements.PQD.Data
{
    public class PQDSeriesData
    {
        public PQDSeriesInstance Instance { get; private set; }

        public double[] Values { get; set; }

        public PQDSeriesData()
        {

        }

        /// <summary>
        /// A second call throws. Values is passed to the observation as it stands.
        /// </summary>
        public void AddTo(PQDObservation TheObservation, PQDChannelInstance TheChannelInstance)
        {
            if(Instance != null)
            {
                throw new InvalidOperationException("Already added to observation.");
            }

            Instance = TheObservation.AddSeriesInstance(TheChannelInstance, Values);
        }

        /// <summary>
        /// Stores the array reference without copying it, so later changes to the caller's array
        /// show in Values.
        /// </summary>
        public static PQDSeriesData Create(double[] TheValues)
        {
            return new PQDSeriesData()
            {
                Values = TheValues
            };
        }
    }
}
