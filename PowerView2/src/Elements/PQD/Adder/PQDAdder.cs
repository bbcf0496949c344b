/*
 * Base for adders that write one kind of data from a loaded file into a PQD record. Each subclass
 * implements Add, and the protected helpers give per-channel phase codes, nominal voltages and
 * channel numbers read from the same File. OnCheck lets subclasses raise the Check event as they
 * produce results.
 */
using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQD.Details;
using PQD_Library.Elements.PQD;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQD_Library.Elements.PQD.Record;
using PQD_Library.Elements.PQD.Record.Specific;
using System;
using System.Linq;
using A = PowerView2.Elements.PQD.Adder;

namespace PowerView2.Elements.PQD.Adder {
    public abstract class PQDAdder {

        public const int SampleLimit = 100000;
        /// <summary>
        /// Written in place of samples a subclass treats as missing; PQDCalculatedEventAdder uses
        /// it for samples equal to -999.
        /// </summary>
        public const double NullReplaceValue = 0d;

        protected DataFormatter Formatter {
            get;
            private set;
        }
        protected FileBase File {
            get;
            private set;
        }

        public event EventHandler Check;

        #region Constructor

        public PQDAdder(FileBase TheFile) {
            Formatter = new DataFormatter();
            File = TheFile;
        }

        #endregion

        #region Public

        /// <summary>
        /// The record is passed by reference so an implementation can replace it with the newest
        /// object it adds, and the caller then holds that object.
        /// </summary>
        public abstract void Add(PQDCreator TheCreator, PQDDataSource TheDataSource, 
            PQDMonitorSettings TheMonitorSettings, PQDDetails TheDetails, 
            ref PQDRecord TheRecord, Action<int> Report);

        #endregion

        #region Methods

        /// <summary>
        /// Returns one phase code per channel, with index 0 for channel 1; a 3P3W connection
        /// switches to a different set of codes.
        /// </summary>
        protected int[] GetVPhases() {
            int[] phases = new int[] { 1, 2, 3, 4 };

            if (File.HeadersInfoBase.ConnectionType == PQProFramework.Data.Info.ConnectionType._3P3W) {
                phases = new int[] { 5, 6, 7, 22 };
            }

            return phases;
        }

        protected int[] GetIPhases() {
            return new int[] { 1, 2, 3, 4 };
        }

        protected float[] GetVNominals() {
            float nominalP = File.GetNominalVoltage(false);
            float nominalT = File.GetNominalVoltage(true);

            return new float[] { nominalP, nominalP, nominalP, nominalT };
        }

        /// <summary>
        /// Checks the entry's types in the order 1 to 4 and returns the first match, or 0 when none
        /// of the four is present.
        /// </summary>
        protected int GetChannelNumber(DataResultEntry TheEntry) {
            int channel = 0;

            if (TheEntry.Types.Contains(DataEntryType._1)) {
                channel = 1;
            }
            else if (TheEntry.Types.Contains(DataEntryType._2)) {
                channel = 2;
            }
            else if (TheEntry.Types.Contains(DataEntryType._3)) {
                channel = 3;
            }
            else if (TheEntry.Types.Contains(DataEntryType._4)) {
                channel = 4;
            }

            return channel;
        }

        /// <summary>
        /// Raises Check only when a handler is attached.
        /// </summary>
        protected virtual void OnCheck(EventArgs e) {
            if (Check != null) {
                Check(this, e);
            }
        }

        #endregion

    }
}
