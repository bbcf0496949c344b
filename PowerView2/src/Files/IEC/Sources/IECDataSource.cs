/*
 * Defines the contract through which IEC processing reads its data, so the same code can run over
 * one file or several concatenated files. It covers record counts and timestamps, channel counts,
 * scaling, sampling layout, record access, unit lookup and report updates. Implementations may
 * throw NotSupportedException for members they cannot provide.
 */
using PQProFramework.Helpers;
using PowerView2.RMSRecords;
using PowerView2.Storages;
using System;

namespace PowerView2.Files.IEC.Sources
{
    public abstract class IECDataSource
    {
        public abstract bool HasGPSTimeStamps { get; }
        public abstract byte[] FirstRecordData { get; }
        public abstract RecordTime[] RecordTimes { get; }
        public abstract IECYDataStorage Storage { get; }

        public IECFunctions Functions { get; set; }

        public abstract int GetVAmount();
        public abstract int GetIAmount();
        public abstract float GetVScale();
        public abstract float GetIScale();
        public abstract int GetFrequency();
        public abstract int GetSamplesPerCycle();
        public abstract int GetCyclesPerRecord();
        public abstract int GetRecordAmount();
        public abstract bool IsIECOnly();

        public abstract RMSRecord GetRecord(int TheRecordNumber, bool WantWaveforms);
        public abstract void GetRecords(int TheStartRecord, int TheRecordAmount, bool WantWaveforms, Func<int, RMSRecord, bool> TheCallback);
        public abstract void GetUnits(QuantityUUID TheCode, out string TheUnit, out string TheCH4Unit);
        public abstract void UpdateReportTable(QuantityUUID TheCode, float[] TheYData, int TheStartRecord, int TheRecordAmount, string TheUnit);

    }

}
