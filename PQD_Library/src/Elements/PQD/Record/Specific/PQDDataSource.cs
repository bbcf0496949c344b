/*
 * Wraps a data source record. The constructor asks Creator.Net for a handle for this record index,
 * and each method passes that handle to a Net call. Channel definitions are added first, and their
 * indexes feed series definitions. A series definition's channel index and its own index together
 * locate it when its nominal value is set.
 */
using System;
using PQD_Library.Constants;
using PQD_Library.Elements.PQD.Definition.Specific;

namespace PQD_Library.Elements.PQD.Record.Specific
{
    public class PQDDataSource : PQDRecord
    {
        #region Fields

        /// <summary>
        /// The constructor fills this once through an out parameter, and every later call uses it.
        /// </summary>
        private UInt64 Handle;


        #endregion

        #region Constructors

        internal PQDDataSource(PQDCreator TheCreator, int TheIndex) : base(TheCreator, TheIndex)
        {
            Creator.Net.RecordRequestDataSource2(Index, out Handle);
        }


        #endregion

        #region Methods

        public void SetEffective(DateTime TheValue)
        {
            Creator.Net.DataSourceSetEffective(Handle, TheValue);
        }

        public void SetSeriesDefinitionNominal(PQDSeriesDefinition TheSeriesDefinition, double TheValue)
        {
            Creator.Net.DataSourceSetSeriesDefnNominal(Handle, TheSeriesDefinition.ChannelDefinition.Index, TheSeriesDefinition.Index, TheValue);
        }

        public PQDChannelDefinition AddChannelDefinition(string TheName, int ThePhase, int TheQM, Guid TheQuantityType)
        {
            return new PQDChannelDefinition(Creator, Creator.Net.DataSourceAddChannelDefn3(Handle, TheName, ThePhase, TheQM, TheQuantityType));
        }

        public PQDSeriesDefinition AddSeriesDefinition(PQDChannelDefinition TheChannelDefinition, int TheQuantityUnits, Guid TheValueType, Guid TheCharacteristicType, int TheStorageMethod)
        {
            // The new series keeps its channel definition, which SetSeriesDefinitionNominal later
            // reads to get the channel index.
            return new PQDSeriesDefinition(Creator, Creator.Net.DataSourceAddSeriesDefn2(Handle, TheChannelDefinition.Index, TheQuantityUnits, TheValueType, TheCharacteristicType, TheStorageMethod), TheChannelDefinition);
        }

        #endregion
    }
}
