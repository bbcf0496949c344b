/*
 * Wraps an observation record using a handle requested from Creator.Net at construction. Channel
 * instances are created from channel definitions. The index each instance returns then addresses
 * both its series data and its frequency, so a channel instance has to exist before either can be
 * set.
 */
using System;
using PQD_Library.Constants;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQD_Library.Elements.PQD.Instance.Specific;

namespace PQD_Library.Elements.PQD.Record.Specific
{
    public class PQDObservation : PQDRecord
    {
        #region Fields

        private UInt64 Handle;

        #endregion

        #region Constructors

        internal PQDObservation(PQDCreator TheCreator, int TheIndex) : base(TheCreator, TheIndex)
        {
            Creator.Net.RecordRequestObservation2(Index, out Handle);
        }


        #endregion

        #region Methods

        public void SetChannelFrequency(PQDChannelInstance TheChannelInstance, double TheValue)
        {
            Creator.Net.ObservationSetChannelFreq(Handle, TheChannelInstance.Index, TheValue);
        }

        public PQDChannelInstance AddChannelInstance(PQDChannelDefinition TheChannelDefinition)
        {
            return new PQDChannelInstance(Creator, Creator.Net.ObservationAddChannel2(Handle, TheChannelDefinition.Index));
        }

        public PQDSeriesInstance AddSeriesInstance(PQDChannelInstance TheChannelInstance, double[] TheValues)
        {
            // The whole values array goes to a single Net call, and the index that call returns
            // becomes the new series instance.
            return new PQDSeriesInstance(Creator, Creator.Net.ObservationAddSeriesData(Handle, TheChannelInstance.Index, TheValues));
        }

        #endregion
    }
}
