/*
 * Adapts one recording file to the IEC data-source contract by forwarding every member to that
 * file. Record numbers pass through unchanged, and batched reads go to the file's own batch reader
 * with the caller's callback. Report updates are written into the file, whereas the multi-file
 * sources do nothing on that call. Storage is the file's own IEC storage, so results stored
 * through this source stay with the file.
 */
using PQProFramework.Helpers;
using PowerView2.RMSRecords;
using PowerView2.Storages;
using System;

namespace PowerView2.Files.IEC.Sources.Specific
{

    public class IECSingleFileDataSource : IECDataSource
    {

        // Fields {

        private FileBase File;

        // }

        // Properties {

        public override bool HasGPSTimeStamps
        {
            get { return File.HasGPSTimeStamps; }
        }
        public override byte[] FirstRecordData
        {
            get { return File.FirstRecordData; }
        }
        public override RecordTime[] RecordTimes
        {
            get { return File.RecordTimes; }
        }
        public override IECYDataStorage Storage
        {
            get { return File.IECStorage; }
        }

        // }

        // Constructor {

        public IECSingleFileDataSource(FileBase TheFile)
        {
            // The file is stored without checks; IEC-only or waveform-less files are not rejected
            // here.
            File = TheFile;
        }

        // }

        // Overriden Methods {

        public override int GetVAmount()
        {
            return File.GetNumVChan();
        }
        public override int GetIAmount()
        {
            return File.GetNumIChan();
        }
        public override float GetVScale()
        {
            var info = File.HeadersInfoBase;
            // Decimal scale over binary scale, multiplied by 1000 when the precision's unit for
            // "V" is not "V"; the current scale below follows the same rule with "A".
            float value = (float)info.vDecScale / info.vBinScale;
            if (info.precision.GetUnit("V") != "V")
                value *= 1000.0f;
            return value;
        }
        public override float GetIScale()
        {
            var info = File.HeadersInfoBase;
            float value = (float)info.iDecScale / info.iBinScale;
            if (info.precision.GetUnit("A") != "A")
                value *= 1000.0f;
            return value;
        }
        public override int GetFrequency()
        {
            return File.GetRefFrequency();
        }
        public override int GetSamplesPerCycle()
        {
            return File.GetNumSamplesPerCycle();
        }
        public override int GetCyclesPerRecord()
        {
            return File.NumWavesPerRecord();
        }
        public override int GetRecordAmount()
        {
            return File.GetNumRecord();
        }
        public override bool IsIECOnly()
        {
            return File.IsIECOnly();
        }

        public override RMSRecord GetRecord(int TheRecordNumber, bool WantWaveforms)
        {
            // Negative numbers are not clamped here, unlike in the multi-file GetRecord; the
            // number reaches the file as given.
            return File.GetRMSRecord(TheRecordNumber,WantWaveforms);
        }
        public override void GetRecords(int TheStartRecord, int TheRecordAmount, bool WantWaveforms, Func<int, RMSRecord, bool> TheCallback)
        {
            // The callback and its return value are handled entirely by the file's reader.
            File.ReadRMSRecords(TheStartRecord, TheRecordAmount, WantWaveforms, TheCallback);
        }
        public override void GetUnits(QuantityUUID TheCode, out string TheUnit, out string TheCH4Unit)
        {
            File.GetUnitLabels(TheCode, out TheUnit, out TheCH4Unit);
        }
        public override void UpdateReportTable(QuantityUUID TheCode, float[] TheYData, int TheStartRecord, int TheRecordAmount, string TheUnit)
        {
            File.UpdateReportTable(TheCode, TheYData, TheStartRecord, TheRecordAmount, TheUnit);
        }

        // }

    }

}
