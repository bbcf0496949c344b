/*
 * Wraps a COM-style object created at runtime and forwards every call to it through dynamic
 * dispatch, so member names and argument types are checked only when each call runs. Results pass
 * straight back to the caller. DateTime arguments are first converted with ToCPQDIFTimeStamp and
 * then ToOADate, and only that converted value is forwarded. The RecordRequest methods zero their
 * UInt64 handle and pass it by ref. The Settings, DataSource and Observation methods take a UInt64
 * handle as their first argument.
 */
using System;
using PQD_Library.Constants;
using PQD_Library.Extensions;

namespace PQD_Library.Elements.CPQDIF {
    class CPQDIFNet {
        /// <summary>
        /// Because this field is dynamic, a misspelled member or an argument the object cannot
        /// accept raises a RuntimeBinderException at call time rather than a compile error.
        /// </summary>
        private dynamic Instance;

        public CPQDIFNet() {
            // The type to create is taken from Constants.Library.CPQDIFNet. Each wrapper owns its
            // own instance, and no other member reassigns this field.
            this.Instance = Activator.CreateInstance(Constants.Library.CPQDIFNet);
        }

        /// <summary>
        /// Both accessors read and write the underlying object's property directly, with no caching
        /// or validation.
        /// </summary>
        public string FlatFileName {
            get { return this.Instance.FlatFileName; }
            set { this.Instance.FlatFileName = value; }
        }

        public bool Close() {
            return this.Instance.Close();
        }

        public bool WriteNew() {
            return this.Instance.WriteNew();
        }

        public bool WriteIncremental() {
            return this.Instance.WriteIncremental();
        }

        public bool New() {
            return this.Instance.New();
        }

        /// <summary>
        /// The dynamic result is implicitly converted to int on return. If the underlying call
        /// returns something not convertible, the failure happens here at runtime.
        /// </summary>
        public int SettingsAddChannel2(UInt64 hRecordSettings, int idxChannelDefn, int idTriggerType) {
            return this.Instance.SettingsAddChannel2(hRecordSettings, idxChannelDefn, idTriggerType);
        }

        public bool SettingsSetConnectType(UInt64 hRecordSettings, UInt32 connectionType) {
            return this.Instance.SettingsSetConnectType(hRecordSettings, connectionType);
        }

        public int RecordCreateContainer3(string fileName, DateTime dtCreate, int lMajor, int lMinor, int lCompatMajor, int lCompatMinor) {
             // The extension's result is held as dynamic, so ToOADate is resolved on whatever type
             // ToCPQDIFTimeStamp returns. The resulting OLE Automation date, not the DateTime, is
             // what the object receives.
             dynamic dtCreateASDOUBLE = dtCreate.ToCPQDIFTimeStamp();
             return this.Instance.RecordCreateContainer3(fileName, dtCreateASDOUBLE.ToOADate(), lMajor, lMinor, lCompatMajor, lCompatMinor);
        }

        public int RecordCreateDataSource2(int indexInsert, Guid idDataSourceType, Guid idVendor, Guid idEquipment, string serialNumberDS, string versionDS, string nameDS, string ownerDS, string locationDS, string timeZoneDS) {
            return this.Instance.RecordCreateDataSource2(indexInsert, idDataSourceType, idVendor, idEquipment, serialNumberDS, versionDS, nameDS, ownerDS, locationDS, timeZoneDS);
        }

        public int DataSourceAddChannelDefn3(UInt64 hRecordDS, string name, int idPhase, int idQM, Guid idQuantityType) {
            return this.Instance.DataSourceAddChannelDefn3(hRecordDS, name, idPhase, idQM, idQuantityType);
        }

        /// <summary>
        /// Each of the three DateTime arguments goes through the same two-step conversion before
        /// forwarding. The trigger channel array is passed as is.
        /// </summary>
        public int RecordCreateObservation2(int indexInsert, string name, DateTime timeCreate, DateTime timeStart, int idTriggerMethod, DateTime timeTriggered, uint[] aidxChannelTrigger) {
            dynamic timeCreateASDOUBLE = timeCreate.ToCPQDIFTimeStamp();
            dynamic timeStartASDOUBLE = timeStart.ToCPQDIFTimeStamp();
            dynamic timeTriggeredASDOUBLE = timeTriggered.ToCPQDIFTimeStamp();
            return this.Instance.RecordCreateObservation2(indexInsert, name, timeCreateASDOUBLE.ToOADate(), timeStartASDOUBLE.ToOADate(), idTriggerMethod, timeTriggeredASDOUBLE.ToOADate(), aidxChannelTrigger);
        }

        /// <summary>
        /// The values are passed as an untyped System.Array, so the element type is whatever the
        /// caller built.
        /// </summary>
        public int ObservationAddSeriesData(UInt64 hRecordObserv, int idxChannel, Array arValues) {
            return this.Instance.ObservationAddSeriesData(hRecordObserv, idxChannel, arValues);
        }

        public bool ObservationSetChannelFreq(UInt64 hRecordObs, int idxChannel, double freq) {
            return this.Instance.ObservationSetChannelFreq(hRecordObs, idxChannel, freq);
        }

        public int DataSourceAddSeriesDefn2(UInt64 hRecordDS, int idxChannelDefn, int idQuantityUnits, Guid idValueType, Guid idCharacteristicType, int idStorageMethod) {
            return this.Instance.DataSourceAddSeriesDefn2(hRecordDS, idxChannelDefn, idQuantityUnits, idValueType, idCharacteristicType, idStorageMethod);
        }

        /// <summary>
        /// An out parameter must be definitely assigned before it can be passed by ref. The zero is
        /// what the caller sees unless the underlying call writes through the reference.
        /// </summary>
        public bool RecordRequestDataSource2(int index, out UInt64 hRecordDS) {
            hRecordDS = 0;
            return this.Instance.RecordRequestDataSource2(index, ref hRecordDS);
        }

        public int RecordCreateSettings2(int indexInsert) {
            return this.Instance.RecordCreateSettings2(indexInsert);
        }

        /// <summary>
        /// Same zero-then-ref pattern as RecordRequestDataSource2. The bool result and the handle
        /// are independent, so callers should check the bool before using the handle.
        /// </summary>
        public bool RecordRequestSettings2(int idxRecord, out UInt64 hRecordSettings) {
            hRecordSettings = 0;
            return this.Instance.RecordRequestSettings2(idxRecord, ref hRecordSettings);
        }

        /// <summary>
        /// Same zero-then-ref pattern, here yielding an observation handle.
        /// </summary>
        public bool RecordRequestObservation2(int index, out UInt64 hRecordObserv) {
            hRecordObserv = 0;
            return this.Instance.RecordRequestObservation2(index, ref hRecordObserv);
        }

        public int ObservationAddChannel2(ulong hRecordObserv, int idxChannelDefn) {
            return this.Instance.ObservationAddChannel2(hRecordObserv, idxChannelDefn);
        }

        /// <summary>
        /// The low and high trigger setters differ only in the member they call. Both take a
        /// channel index and a double threshold.
        /// </summary>
        public bool SettingsSetTriggerLow(ulong hRecordSettings, int idxChannel, Double dblValue) {
            return this.Instance.SettingsSetTriggerLow(hRecordSettings, idxChannel, dblValue);
        }

        public bool SettingsSetTriggerHigh(ulong hRecordSettings, int idxChannel, Double dblValue) {

            return this.Instance.SettingsSetTriggerHigh(hRecordSettings, idxChannel, dblValue);
        }

        public bool SettingsSetNominalFrequency(ulong hRecordSettings, Double dblValue) {

            return this.Instance.SettingsSetNominalFrequency(hRecordSettings, dblValue);
        }

        public bool SettingsSetUseCalibration(ulong hRecordSettings, bool value) {

            return this.Instance.SettingsSetUseCalibration(hRecordSettings, value);
        }

        public bool SettingsSetUseTransducer(ulong hRecordSettings, bool value) {

            return this.Instance.SettingsSetUseTransducer(hRecordSettings, value);
        }

        /// <summary>
        /// Converted the same way as in RecordCreateContainer3 before forwarding.
        /// </summary>
        public bool SettingsSetEffective(ulong hRecordSettings, DateTime dtVal) {

            dynamic dtValASDOUBLE = dtVal.ToCPQDIFTimeStamp();
            return this.Instance.SettingsSetEffective(hRecordSettings, dtValASDOUBLE.ToOADate());
        }

        /// <summary>
        /// Uses the same timestamp conversion as SettingsSetEffective.
        /// </summary>
        public bool SettingsSetInstalled(ulong hRecordSettings, DateTime dtVal) {

            dynamic dtValASDOUBLE = dtVal.ToCPQDIFTimeStamp();
            return this.Instance.SettingsSetInstalled(hRecordSettings, dtValASDOUBLE.ToOADate());
        }

        /// <summary>
        /// Same conversion as the Settings date setters, applied to a data-source handle.
        /// </summary>
        public bool DataSourceSetEffective(ulong hRecordDS, DateTime dtVal) {

            dynamic dtValASDOUBLE = dtVal.ToCPQDIFTimeStamp();
            return this.Instance.DataSourceSetEffective(hRecordDS, dtValASDOUBLE.ToOADate());
        }

        /// <summary>
        /// Both the channel index and the series index are forwarded unchanged alongside the
        /// nominal value.
        /// </summary>
        public bool DataSourceSetSeriesDefnNominal(ulong hRecordDS, int idxChannel, int idxSeries, Double value) {

            return this.Instance.DataSourceSetSeriesDefnNominal(hRecordDS, idxChannel, idxSeries, value);
        }

    }
}
