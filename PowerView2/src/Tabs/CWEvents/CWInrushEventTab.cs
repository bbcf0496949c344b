/*
 * Builds the current inrush event tab from the TSQ file held in AppContext and drives its
 * CWInrushEventTabContent control. Initialize derives nominal currents for the main and fourth
 * current channels and supplies them to the content, together with 50 percent over-thresholds, CT
 * ratios and the record times. It also wires the content's Update, Changed, Cancel and Display
 * events. An Update starts an asynchronous event search that feeds progress back into the content
 * and marshals its result to the UI thread. Renew re-reads per-file settings into the existing
 * content, and the export methods pass this tab to MainWindow in fixed argument positions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Controls.CWEvents;
using PowerView2.Events.Arguments;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Records.EventRecords.Inrush;
using PQProFramework.Extensions;

namespace PowerView2.Tabs.CWEvents
{
    /// <summary>
    /// A subclass for an PV2Tab that will display continuous waveform current inrush events.
    /// </summary>
    public class CWInrushEventTab : CWEventTab
    {
        private IContainer components = null;

        protected override string FoundEventsName { get { return "inrushes"; } }
        protected override bool ShowDataButton { get { return true; } }

        /// <summary>
        /// Constructs the CWInrushEventTab class.
        /// </summary>
        /// <param name="TheText">The text of thisTab.</param>
        ///  <param name="TheParent">The MainWindow to inherit from.</param>
        public CWInrushEventTab(string TheText, MainWindow TheParent) : base(TheText, TheParent)
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            TSQFile File = (TSQFile)PowerView2.Framework.AppContext.File;

            int StartRecord = 0;
            // Records run from index 0 to NumberRecords - 1, so with 500 records the last time
            // read is record 499; the file needs at least one record.
            int NumberRecords = File.GetNumRecord();

            var Table = File.GetPrecisionTable();
            int NSamplesPerCycle = File.GetNumSamplesPerCycle();

            string IMeasure = Table.GetUnit("A");
            string IMeasure4 = Table.GetUnit4("A");

            // Each current channel group gets its own unit string from the precision table, so the
            // main and fourth channels are scaled independently.
            bool IKilo = Table.isKilo(IMeasure);
            bool I4Kilo = Table.isKilo(IMeasure4);

            double CT = File.GetCTRatio();
            double CT4 = File.GetCT4Ratio();

            double CTRating = File.HeadersInfo.GetCTRating();
            double CT4Rating = File.HeadersInfo.GetCT4Rating();

            // The nominal is CT rating times CT ratio, scaled to the display unit: a rating of 5
            // with a ratio of 200 gives 1000, or 1.0 when the unit is kilo.
            double NominalI = CTRating * CT;
            double NominalI4 = CT4Rating * CT4;

            if (IKilo)
                NominalI = NominalI / 1000.0;

            if (I4Kilo)
                NominalI4 = NominalI4 / 1000.0;

            var Events = new CWInrushEventTabContent();
            Events.Dock = DockStyle.Fill;
            Events.SupplyPrecisionTable(Table);
            Events.SupplySamplesPerCycle(NSamplesPerCycle);
            Events.SupplyChannels(File.GetNumIChan());
            Events.SupplyNominal(NominalI, IMeasure);
            // The main and fourth channels each get a fixed 50 percent over-threshold; no
            // under-threshold is supplied for inrush.
            Events.SupplyOverThresholdPercent(50.0);
            Events.SupplyCTRatio(CT);
            Events.SupplyI4Nominal(NominalI4, IMeasure4);
            Events.SupplyI4OverThresholdPercent(50.0);
            Events.SupplyI4CTRatio(CT4);
            // Passes every record time as a day offset, the record interval, and the first and
            // last record times.
            Events.SupplyTimes(File.GetRecordTimesAsDaysOffsets(), File.GetInterval(), File.GetRecordTime(StartRecord).Time.ToDaysOffset(), File.GetRecordTime(StartRecord + NumberRecords - 1).Time.ToDaysOffset());
            Events.Update += new PowerView2.Events.Handlers.UpdateCWInrushesEventHandler(InrushContent_Update);
            Events.Changed += new PowerView2.Events.Handlers.CountEventHandler(Content_Changed);
            Events.Cancel += new EventHandler(Content_Cancel);
            Events.Display += new PowerView2.Events.Handlers.DisplayCWEventEventHandler(Content_Display);

            // Stored in the base field so that Renew and the progress callback reach this same
            // control.
            Content = Events;

            Controls.Add(Content);

            // The graph starts disabled; Renew waits for it only after GraphEnabled has been
            // turned on.
            SetGraphEnabled(false);
        }

        protected override int DetermineChannelToShow()
        {
            // The channel is the second character of the event's Flag parsed as an integer, so '3'
            // gives 3; a non-digit there makes Convert.ToInt32 throw FormatException.
            return Convert.ToInt32((SelectedEvent as CWInrushEvent).Flag[1].ToString());
        }

        /// <summary>
        /// Creates the information to generate the CSV file with.
        /// </summary>
        /// <param name="TheDetails">The details to generate the CSV file with.</param>
        protected override void CreateCSV(ReportDetails TheDetails)
        {
            // This tab takes the sixth of the eight arguments, and every other tab argument is
            // null.
            MainWindow.CreateCSV(TheDetails, null, null, null, null, this, null, null);
        }

        /// <summary>
        /// Creates the information to generate the PQDIF file with.
        /// </summary>
        protected override void CreatePQDIF()
        {
            // Only the fourth flag is true, and this tab sits in the twenty-second of twenty-four
            // arguments, with the other tab positions null.
            MainWindow.CreatePQDIF(false, false, false, true, false, false, Constants.I4Mode.Default, Constants.I4Mode.Default, null, null, Constants.HarmonicMode.None, null, Constants.I4Mode.Default,
                null, false, false, false, null, null, null, null, this, null, null);
        }

        public override PQProFramework.Data.Info.TSQ.EventType GetEventType()
        {
            return PQProFramework.Data.Info.TSQ.EventType.Inrush;
        }

        /// <summary>
        /// Gets the type of the PV2Tab.
        /// </summary>
        /// <returns>The type of the PV2Tab.</returns>
        public override TabType GetTabType()
        {
            return TabType.CW_CURRENT_INRUSH;
        }

        /// <summary>
        /// Renews the CWInrushTab using the new fileversion.
        /// </summary>
        public override void Renew()
        {
            // Unlike Initialize, this keeps the existing content and its found events and only
            // re-supplies settings that depend on the file.
            TSQFile File = (TSQFile)PowerView2.Framework.AppContext.File;

            var Table = File.GetPrecisionTable();
            int NSamplesPerCycle = File.GetNumSamplesPerCycle();

            string IMeasure = Table.GetUnit("A");
            string IMeasure4 = Table.GetUnit4("A");

            double CT = File.GetCTRatio();
            double CT4 = File.GetCT4Ratio();

            var Content = (CWInrushEventTabContent)base.Content;
            Content.SupplyPrecisionTable(Table);
            Content.SupplySamplesPerCycle(NSamplesPerCycle);
            // UpdateNominal receives the CT ratio and unit rather than the nominal computed in
            // Initialize.
            Content.UpdateNominal(CT, IMeasure);
            Content.UpdateI4Nominal(CT4, IMeasure4);
            // Thresholds are reset with nulls, then the content's own events are handed back to it
            // with the file's GPS timestamp flag.
            Content.SupplyThresholds(null, null);
            Content.SupplyEvents(Content.GetEvents(), File.HasGPSTimeStamps);

            MakeWantData(false);
            MakeWantData(true);

            if (GraphEnabled)
                WaitForGraphToBeReady();
        }

        private void InrushContent_Update(object sender, UpdateCWInrushesEventArgs e)
        {
            QuantityUUID Quantity = new QuantityUUID(GetTabType(), QUANTITY.EVENTS);

            // Cleared before each search so that a cancel left over from an earlier request does
            // not stop this one.
            CancellationPending = false;

            AppContext.File.GetCWInrushEventsAsync(Quantity, e, this, (DataRequestResult Result) =>
            {
                // FileRequestComplete runs through Invoke, so it executes on this control's UI
                // thread whichever thread raises the completion.
                Invoke(new Action(() => { FileRequestComplete(Result, false); }));
            },
            (int Steps, int TotalSteps, string Message) =>
            {
                Content.ReportProgress(Steps, TotalSteps, Message);

                // Returns true until CancellationPending is set, telling the request whether to go
                // on.
                return !CancellationPending;
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
