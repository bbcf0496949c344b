/*
 * Caches RMS records and spike, inrush and sag/swell events in one shared memory-limited Cache.
 * Each entry is keyed by record number together with record kind, so that different kinds with the
 * same number never collide. Each Add/Get pair builds the same key through GetKey, and Clear drops
 * everything.
 */
using PQProFramework.Caches;
using System;

namespace PowerView2.Framework
{
    public class RecordCache
    {
        /// <summary>
        /// The kinds are distinguished only inside the key text. RMS and RMSWithWaveforms are
        /// separate keys, so one number can have entries under both.
        /// </summary>
        private enum RecordType
        {
            RMS,
            RMSWithWaveforms,
            Spike,
            Inrush,
            SagSwell
        }

        private Cache m_Cache;

        public RecordCache(int memUsagePercent)
        {
            // The percent is passed as a fraction (75 becomes 0.75), together with fixed spans of
            // 5 seconds and 3 minutes.
            m_Cache = new Cache(new TimeSpan(0, 0, 5), memUsagePercent / 100.0, new TimeSpan(0, 3, 0));
        }

        private Cache.Key GetKey(int number, RecordType type)
        {
            Cache.Key key;

            // All five enum members are accepted. Only a value cast from an out-of-range integer
            // reaches the throw.
            if (type == RecordType.RMS || type == RecordType.RMSWithWaveforms || type == RecordType.Spike || type == RecordType.Inrush || type == RecordType.SagSwell)
            {
                // The enum formats as its name, so record 42 as a spike gives the key "42|Spike".
                key = new Cache.Key(number + "|" + type);
            }
            else
            {
                throw new NotSupportedException(String.Format("The type '{0}' is not supported.", type));
            }

            return key;
        }

        public void AddRMSRecord(int number, PowerView2.RMSRecords.RMSRecord record, bool waveforms)
        {
            RecordType type = RecordType.RMS;
            if (waveforms)
                type = RecordType.RMSWithWaveforms;

            Cache.Key key = GetKey(number, type);
            Cache.Value val = new Cache.Value(record);

            // Only the non-waveform kind is written to the cache here.
            if(!waveforms)
                m_Cache[key] = val;
        }

        public void AddSpikeEvent(int number, PowerView2.EventRecords.SpikeEvent record)
        {
            Cache.Key key = GetKey(number, RecordType.Spike);
            Cache.Value val = new Cache.Value(record);

            m_Cache[key] = val;
        }

        public void AddInrushEvent(int number, PowerView2.EventRecords.InrushEvent record)
        {
            Cache.Key key = GetKey(number, RecordType.Inrush);
            Cache.Value val = new Cache.Value(record);

            m_Cache[key] = val;
        }

        public void AddSagSwellEvent(int number, SagSwellEvent record)
        {
            Cache.Key key = GetKey(number, RecordType.SagSwell);
            Cache.Value val = new Cache.Value(record);

            m_Cache[key] = val;
        }

        public PowerView2.RMSRecords.RMSRecord GetRMSRecord(int number, bool waveforms)
        {
            RecordType type = RecordType.RMS;
            if (waveforms)
                type = RecordType.RMSWithWaveforms;

            Cache.Key key = GetKey(number, type);
            Cache.Value val = m_Cache[key];

            PowerView2.RMSRecords.RMSRecord record = null;
            // A null value from the cache indexer means nothing is stored under this key, and null
            // is returned.
            if (val != null)
                record = (PowerView2.RMSRecords.RMSRecord)val.Entity;

            return record;
        }

        public PowerView2.EventRecords.SpikeEvent GetSpikeEvent(int number)
        {
            Cache.Key key = GetKey(number, RecordType.Spike);
            Cache.Value val = m_Cache[key];

            PowerView2.EventRecords.SpikeEvent record = null;
            if (val != null)
                record = (PowerView2.EventRecords.SpikeEvent)val.Entity;

            return record;
        }

        public PowerView2.EventRecords.InrushEvent GetInrushEvent(int number)
        {
            Cache.Key key = GetKey(number, RecordType.Inrush);
            Cache.Value val = m_Cache[key];

            PowerView2.EventRecords.InrushEvent record = null;
            if (val != null)
                record = (PowerView2.EventRecords.InrushEvent)val.Entity;

            return record;
        }

        public SagSwellEvent GetSagSwellEvent(int number)
        {
            Cache.Key key = GetKey(number, RecordType.SagSwell);
            Cache.Value val = m_Cache[key];

            SagSwellEvent record = null;
            if (val != null)
                record = (SagSwellEvent)val.Entity;

            return record;
        }

        public void Clear()
        {
            m_Cache.Clear();
        }
    }
}
