/*
 * Describes one channel (name, phase, QM, QT) and its series, and registers them in a data source:
 * the channel definition first, then each series definition under it. This must run before the
 * matching PQDChannelData.AddTo, which reads Definition.
 */
using System;
using System.Collections.Generic;
using PowerView2.Elements.Data.Result;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQD_Library.Elements.PQD.Record.Specific;

namespace PowerView2.Elements.PQD.Descriptor
{
    public class PQDChannelDescriptor
    {
        public PQDChannelDefinition Definition { get; private set; }

        public string Name { get; set; }

        public int Phase { get; set; }

        public int QM { get; set; }

        public Guid QT { get; set; }

        public List<PQDSeriesDescriptor> SeriesDescriptors { get; private set; }

        public PQDChannelDescriptor()
        {
            SeriesDescriptors = new List<PQDSeriesDescriptor>();
        }

        /// <summary>
        /// A second call throws. Definition is assigned before the series are added because each
        /// series is registered under it.
        /// </summary>
        public void AddTo(PQDDataSource TheDataSource)
        {
            if (Definition != null)
            {
                throw new InvalidOperationException("Already added to data source.");
            }

            Definition = TheDataSource.AddChannelDefinition(Name, Phase, QM, QT);

            foreach (PQDSeriesDescriptor SeriesDescriptor in SeriesDescriptors)
            {
                SeriesDescriptor.AddTo(TheDataSource, Definition);
            }
        }
    }
}
