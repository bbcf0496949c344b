/*
 * Wraps a monitor settings record. The constructor requests a handle for this record index from
 * Creator.Net, and each setter forwards that handle and its value to the matching Net call.
 * Per-channel settings, such as the trigger thresholds and added channels, are keyed by a channel
 * definition's Index rather than by the definition object itself.
 */
using System;
using PQD_Library.Constants;
using PQD_Library.Elements.PQD.Definition.Specific;

namespace PQD_Library.Elements.PQD.Record.Specific
{
    public class PQDMonitorSettings : PQDRecord
    {
        #region Fields

        /// <summary>
        /// This is set only in the constructor, and every setter relies on it having been obtained
        /// there.
        /// </summary>
        private UInt64 Handle;

        #endregion

        #region Constructors

        internal PQDMonitorSettings(PQDCreator TheCreator, int TheIndex) : base(TheCreator, TheIndex)
        {
            Creator.Net.RecordRequestSettings2(Index, out Handle);
        }


        #endregion


        #region Methods
        public void SetEffective(DateTime TheValue)
        {
            Creator.Net.SettingsSetEffective(Handle, TheValue);
        }

        public void SetInstalled(DateTime TheValue)
        {
            Creator.Net.SettingsSetInstalled(Handle, TheValue);
        }

        public void SetConnectType(UInt32 TheValue)
        {
            Creator.Net.SettingsSetConnectType(Handle, TheValue);
        }

        public void SetUseCalibration(bool TheValue)
        {
            Creator.Net.SettingsSetUseCalibration(Handle, TheValue);
        }

        public void SetUseTransducer(bool TheValue)
        {
            Creator.Net.SettingsSetUseTransducer(Handle, TheValue);
        }

        public void SetNominalFrequency(double TheValue)
        {
            Creator.Net.SettingsSetNominalFrequency(Handle, TheValue);
        }

        public void SetTriggerHigh(PQDChannelDefinition TheChannelDefinition, double TheValue)
        {
            // Only the channel definition's Index reaches the Net call; the definition object is
            // not kept.
            Creator.Net.SettingsSetTriggerHigh(Handle, TheChannelDefinition.Index, TheValue);
        }

        public void SetTriggerLow(PQDChannelDefinition TheChannelDefinition, double TheValue)
        {
            Creator.Net.SettingsSetTriggerLow(Handle, TheChannelDefinition.Index, TheValue);
        }

        public void AddChannel(PQDChannelDefinition TheChannelDefinition, int TheValue)
        {
            // TheValue is passed through unchanged alongside the channel index.
            Creator.Net.SettingsAddChannel2(Handle, TheChannelDefinition.Index, TheValue);
        }




        #endregion
    }
}
