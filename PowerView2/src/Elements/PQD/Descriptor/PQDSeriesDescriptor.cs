/*
 * Describes one series (QU, value type, QC, optional nominal) and registers its definition under a
 * channel definition in a data source.
 */
using System;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQD_Library.Elements.PQD.Record.Specific;

namespace PowerView2.Elements.PQD.Descriptor
{
    public class PQDSeriesDescriptor
    {
        public PQDSeriesDefinition Definition { get; private set; }

        public int QU { get; set; }

        public Guid ValueType { get; set; }

        public Guid QC { get; set; }

        public double? Nominal { get; set; }

        public PQDSeriesDescriptor()
        {

        }

        /// <summary>
        /// A second call throws. The last argument to AddSeriesDefinition is fixed at 1, and the
        /// nominal is written only when it has a value.
        /// </summary>
        public void AddTo(PQDDataSource TheDataSource, PQDChannelDefinition TheChannelDefinition)
        {
            if(Definition != null)
            {
                throw new InvalidOperationException("Already added to data source.");
            }

            Definition = TheDataSource.AddSeriesDefinition(TheChannelDefinition, QU, ValueType, QC, 1);
            if(Nominal.HasValue)
            {
                TheDataSource.SetSeriesDefinitionNominal(Definition, Nominal.Value);
            }
        }
    }
}
