/*
 * Holds one saved set of viewer settings and writes it to, or reads it from, a stream through a
 * single static BinaryFormatter whose binder is built from a fixed list of types. The constructor
 * sets a marker field that IsValid compares against a fixed value, so an object built with valid
 * false reports itself as not valid. WriteTo and FromStream share that formatter, so a stream
 * written by one is read back by the other.
 */
using PowerView2.Elements;
using PowerView2.Elements.Drawing;
using PowerView2.Events.Arguments;
using PowerView2.Records.EventRecords;
using PowerView2.Records.EventRecords.Inrush;
using PowerView2.Records.EventRecords.SagSwell;
using PowerView2.Records.EventRecords.Spike;
using PowerView2.States.Graph_Controls;
using PowerView2.States.Organizers;
using PowerView2.Storages;
using PowerView2.Tabs.CWEvents;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace PowerView2.Settings
{
    /// <summary>
    /// Serializable lets BinaryFormatter write every field, including MAGIC_NUMBER and the hidden
    /// fields behind the auto-properties, so any type added to these members must itself be
    /// serializable.
    /// </summary>
    [Serializable]
    public class PVIISettings
    {
        // Only the types that settings are written with: these settings, the settings of each kind
        // of tab and what their fields hold.
        private static readonly BinaryFormatter Formatter = new BinaryFormatter()
        {
            Binder = new KnownTypesBinder(
                typeof(PVIISettings), typeof(FileSettings), typeof(FileType), typeof(ConnectionType), typeof(TrendYDataStorage),
                typeof(FileBase.MinMaxQuantity), typeof(FileBase.MinMax), typeof(QuantityUUID), typeof(TabType), typeof(QUANTITY), typeof(QUALIFIER), typeof(SECOND_QUALIFIER),
                typeof(TabSettings), typeof(RMSTabSettings), typeof(WaveTabSettings), typeof(EventTabSettings), typeof(CWEventTabSettings),
                typeof(CalculatedEventsTabSettings), typeof(VectorTabSettings), typeof(IECTabSettings), typeof(Harm3DTabSettings),
                typeof(GraphTabSettings), typeof(MyGraphSettings), typeof(CompleteHarmonicSettings), typeof(HarmonicSettings), typeof(I4ModeSettings), typeof(VectorGraphSettings),
                typeof(DataBoxInfo), typeof(BubbleInfo), typeof(DeltaTimeOrganizerState), typeof(DeltaTimeState), typeof(PointD),
                typeof(EventType), typeof(CWEventTab.DisplayMode), typeof(SummarizedCWEventRecord),
                typeof(SummarizedCWSpikeEvent), typeof(SummarizedCWSagSwellEvent), typeof(SummarizedCWInrushEvent),
                typeof(CWSpikeEventTabSetupSettings), typeof(CWSagSwellEventTabSetupSettings), typeof(CWInrushEventTabSetupSettings),
                typeof(CalculatedEventsTabSettings.QuantitySettings), typeof(UpdateCalculatedEventsEventArgs), typeof(SummarizedCalculatedEventRecord),
                typeof(_3DHarmonicsGraphSettings), typeof(_3DHarmonicsChannelsSettings), typeof(_3DHarmonicsColoursSettings), typeof(_3DHarmonicsTimesSettings),
                typeof(_3DHarmonicsHarmonicsSettings), typeof(_3DHarmonicsMagnitudesSettings), typeof(ColouredHarmonicChannel), typeof(ColouredHarmonic), typeof(Color))
        };

        /// <summary>
        /// BinaryFormatter restores this field from the stream instead of running the constructor,
        /// so a deserialized object is valid only if the marker it was written with matches.
        /// </summary>
        private uint MAGIC_NUMBER;

        public Dictionary<FileBase.MinMaxQuantity, FileBase.MinMax> m_AxisMinMaxes { get; set; }

        public List<String> SourceFilePaths { get; set; }
        
        public FileSettings FileSettings { get; set; }
        
        public List<TabSettings> TabSettings { get; set; }

        public TrendYDataStorage TrendStorage { get; set; }

        /// <summary>
        /// With the default of true, IsValid returns true; passing false stores zero, so IsValid
        /// returns false.
        /// </summary>
        public PVIISettings(Boolean valid = true)
        {
            if (valid)
            {
                MAGIC_NUMBER = 0xdeadbeef;
            }
            else
            {
                MAGIC_NUMBER = 0;
            }            
        }

        public Boolean IsValid()
        {
            return MAGIC_NUMBER == 0xdeadbeef;
        }

        public void WriteTo(Stream TheStream)
        {
            // Writes the whole object graph reachable from this object, including every list,
            // dictionary and tab setting, as one entry at the stream's current position.
            Formatter.Serialize(TheStream, this);
        }

        public static PVIISettings FromStream(Stream TheStream)
        {
            // Reads one object from the stream's current position; the cast throws
            // InvalidCastException if that object is not a PVIISettings, and the result should
            // still be checked with IsValid.
            return (PVIISettings)Formatter.Deserialize(TheStream);
        }
    }
}
