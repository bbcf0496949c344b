/*
 * Builds the voltage sag/swell event tab from the TSQ file in AppContext and runs its
 * CWSagSwellEventTabContent. Initialize computes nominal voltages for the main and fourth voltage
 * channels from a fixed rating and the PT ratios. It supplies them with 90 percent under- and 105
 * percent over-thresholds and the record times, then wires the content's events. Update requests
 * launch an asynchronous search with progress and a cancel check. Renew refreshes file-dependent
 * settings in place, and exports place this tab in its own argument slot.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Controls.CWEvents;
using PowerView2.Events.Arguments;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Records.EventRecords.SagSwell;
using PQProFramework.Extensions;

namespace PowerView2.Tabs.CWEvents
{
    /// <summary>
    /// A subclass for an PV2Tab that will display CW sag swells.
    /// </summary>
    public class CWSagSwellEventTab : CWEventTab
    {
        private IContainer components = null;

        protected override string FoundEventsName { get { return "sags/swells"; } }
        protected override bool ShowDataButton { get { return true; } }

        public CWSagSwellEventTab(string TheText, MainWindow TheParent) : base(TheText, TheParent) 
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            TSQFile File = (TSQFile)PowerView2.Framework.AppContext.File;

            int StartRecord = 0;
            // The last record read below is NumberRecords - 1, so 200 records end at index 199; at
            // least one record is needed.
            int NumberRecords = File.GetNumRecord();

            var Table = File.GetPrecisionTable();
            int NSamplesPerCycle = File.GetNumSamplesPerCycle();

            string VMeasure = Table.GetUnit("V");
            string VMeasure4 = Table.GetUnit4("V");

            bool VKilo = Table.isKilo(VMeasure);
            bool V4Kilo = Table.isKilo(VMeasure4);

            double PT = File.GetPTRatio();
            double PT4 = File.GetPT4Ratio();

            // The rating is the constant 120 for both channel groups rather than a value from the
            // file headers.
            double Rating = 120.0;
            double Rating4 = 120.0;

            // The nominal is rating times PT ratio, divided by 1000 for a kilo unit: a PT of 100
            // gives 12000, or 12.0 in kilo.
            double NominalV = Rating * PT;
            double NominalV4 = Rating4 * PT4;

            if (VKilo)
                NominalV = NominalV / 1000.0;

            if (V4Kilo)
                NominalV4 = NominalV4 / 1000.0;

            var Events = new CWSagSwellEventTabContent();
            Events.Dock = DockStyle.Fill;
            Events.SupplyPrecisionTable(Table);
            Events.SupplySamplesPerCycle(NSamplesPerCycle);
            Events.SupplyChannels(File.GetNumVChan());
            Events.SupplyNominal(NominalV, VMeasure);
            // Both the main and fourth channels get the same pair of percentages, 90 under and 105
            // over.
            Events.SupplyUnderThresholdPercent(90.0);
            Events.SupplyOverThresholdPercent(105.0);
            Events.SupplyPTRatio(PT);
            Events.SupplyV4Nominal(NominalV4, VMeasure4);
            Events.SupplyV4UnderThresholdPercent(90.0);
            Events.SupplyV4OverThresholdPercent(105.0);
            Events.SupplyV4PTRatio(PT4);
            // Record times as day offsets, the interval, and the times of the first and last
            // records.
            Events.SupplyTimes(File.GetRecordTimesAsDaysOffsets(), File.GetInterval(), File.GetRecordTime(StartRecord).Time.ToDaysOffset(), File.GetRecordTime(StartRecord + NumberRecords - 1).Time.ToDaysOffset());
            Events.Update += new PowerView2.Events.Handlers.UpdateCWSagSwellsEventHandler(SagSwellContent_Update);
            Events.Changed += new PowerView2.Events.Handlers.CountEventHandler(Content_Changed);
            Events.Cancel += new EventHandler(Content_Cancel);
            Events.Display += new PowerView2.Events.Handlers.DisplayCWEventEventHandler(Content_Display);

            // Kept in the base field so Renew and the progress callback address this control.
            Content = Events;

            Controls.Add(Content);

            // The graph starts disabled; Renew waits for it only once GraphEnabled is on.
            SetGraphEnabled(false);
        }

        protected override int DetermineChannelToShow()
        {
            // Parses the second character of the selected event's Flag as the channel number; a
            // non-digit character throws FormatException.
            return Convert.ToInt32((SelectedEvent as CWSagSwellEvent).Flag[1].ToString());
        }

        /// <summary>
        /// Creates the information to generate the CSV file with.
        /// </summary>
        /// <param name="TheDetails">The details to generate the CSV file with.</param>
        protected override void CreateCSV(ReportDetails TheDetails)
        {
            // This tab fills the seventh of eight arguments; the other tab arguments are null.
            MainWindow.CreateCSV(TheDetails, null, null, null, null, null, this, null);
        }

        /// <summary>
        /// Creates the information to generate the PQDIF file with.
        /// </summary>
        protected override void CreatePQDIF()
        {
            // The fourth flag is the only true one, and this tab is the twenty-third of
            // twenty-four arguments.
            MainWindow.CreatePQDIF(false, false, false, true, false, false, Constants.I4Mode.Default, Constants.I4Mode.Default, null, null, Constants.HarmonicMode.None, null, Constants.I4Mode.Default,
                null, false, false, false, null, null, null, null, null, this, null);
        }

        public override PQProFramework.Data.Info.TSQ.EventType GetEventType()
        {
            return PQProFramework.Data.Info.TSQ.EventType.SagSwell;
        }

        public override TabType GetTabType()
        {
            return TabType.CW_VOLTAGE_UO;
        }

        public override void Renew()
        {
            // Keeps the current content and its events; only the precision table, sample rate, PT
            // ratios and units are supplied again.
            TSQFile File = (TSQFile)PowerView2.Framework.AppContext.File;

            var Table = File.GetPrecisionTable();
            int NSamplesPerCycle = File.GetNumSamplesPerCycle();

            string VMeasure = Table.GetUnit("V");
            string VMeasure4 = Table.GetUnit4("V");
            double PT = File.GetPTRatio();
            double PT4 = File.GetPT4Ratio();

            var Content = (CWSagSwellEventTabContent)base.Content;
            Content.SupplyPrecisionTable(Table);
            Content.SupplySamplesPerCycle(NSamplesPerCycle);
            // Receives the PT ratio and unit, not the nominal value Initialize computed.
            Content.UpdateNominal(PT, VMeasure);
            Content.UpdateV4Nominal(PT4, VMeasure4);
            // Thresholds are cleared with nulls before the existing events are re-supplied with
            // the GPS timestamp flag.
            Content.SupplyThresholds(null, null);
            Content.SupplyEvents(Content.GetEvents(), File.HasGPSTimeStamps);

            MakeWantData(false);
            MakeWantData(true);

            if (GraphEnabled)
                WaitForGraphToBeReady();
        }

        private void SagSwellContent_Update(object sender, UpdateCWSagSwellsEventArgs e)
        {
            QuantityUUID Quantity = new QuantityUUID(GetTabType(), QUANTITY.EVENTS);

            // Reset before each search so that an earlier cancel does not end this request.
            CancellationPending = false;

            AppContext.File.GetCWSagSwellEventsAsync(Quantity, e, this, (DataRequestResult Result) =>
            {
                // Invoke runs FileRequestComplete on this control's UI thread.
                Invoke(new Action(() => { FileRequestComplete(Result, false); }));
            },
            (int Steps, int TotalSteps, string Message) =>
            {
                Content.ReportProgress(Steps, TotalSteps, Message);

                // Reports whether the search should continue: true until CancellationPending is
                // set.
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
