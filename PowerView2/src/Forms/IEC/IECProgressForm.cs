/*
 * Runs the IEC quantity computation on a background worker while this dialog shows an overall bar,
 * a per-step bar and a step label. The caller sets the data source, multiplier and offset, then
 * shows the form, and the Shown event starts the worker. The worker hands this form to the
 * computation, which gives it access to ReportEntire, ReportSpecific and Cancelled. The Report
 * methods store clamped fractions under Lock, and a 50 ms timer on the UI thread copies them out
 * and repaints. Cancel only raises a flag; when the worker ends, the dialog result is OK, or
 * Cancel if the flag was set or the work threw.
 */
using System;
using System.Windows.Forms;
using PowerView2.Files.IEC.Sources;
using PowerView2.Files.IEC;

namespace PowerView2.Forms.IEC
{
    public partial class IECProgressForm : Form
    {
        public bool Cancelled { get { return _Cancelled; } }
        /// <summary>
        /// Volatile because QuitButton_Click writes it on the UI thread while code on the worker
        /// thread may read it through Cancelled.
        /// </summary>
        private volatile bool _Cancelled = false;
        /// <summary>
        /// Guards EntireFraction, SpecificFraction and ActionType, which the Report methods write
        /// and UpdateTimer_Tick reads together.
        /// </summary>
        private readonly Object Lock = new Object();
        private IECDataSource DataSource;
        /// <summary>
        /// Scale and offset used by ReportSpecific; both stay 0 unless set, and a zero multiplier
        /// keeps the specific bar at 0.
        /// </summary>
        private double SpecificMultiplier;
        private int SpecificOffset;
        private double EntireFraction;
        private double SpecificFraction;
        private IECFunctions.ActionType ActionType;

        public IECProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form is shown, because bw_DoWork dereferences DataSource; a
        /// null here ends as e.Error and a Cancel result.
        /// </summary>
        public void SetDataSource(IECDataSource TheDataSource)
        {
            this.DataSource = TheDataSource;
        }
        public void SetSpecificMultiplier(Double TheSpecificMultiplier)
        {
            this.SpecificMultiplier = TheSpecificMultiplier;
        }
        public void SetSpecificOffset(Int32 TheSpecificOffset)
        {
            this.SpecificOffset = TheSpecificOffset;
        }
        /// <summary>
        /// Clamps to [0, 1] so the bar value computed in UpdateTimer_Tick stays within 0..1000; for
        /// example, 1.2 is stored as 1.0.
        /// </summary>
        public void ReportEntire(Double TheEntireFraction)
        {
            lock (Lock)
            {
                this.EntireFraction = TheEntireFraction;
                if (this.EntireFraction < 0.0) { this.EntireFraction = 0.0; }
                if (this.EntireFraction > 1.0) { this.EntireFraction = 1.0; }
            }
        }
        /// <summary>
        /// Maps a step-local fraction onto the specific bar: with offset 2, multiplier 0.25 and
        /// fraction 0.5, (0.5 + 2) * 0.25 = 0.625, which is then clamped to [0, 1]. The action type
        /// is stored under the same lock so the timer reads it paired with its fraction.
        /// </summary>
        public void ReportSpecific(Double TheSpecificFraction, IECFunctions.ActionType TheActionType)
        {
            lock (Lock)
            {
                this.SpecificFraction = (TheSpecificFraction + this.SpecificOffset) * this.SpecificMultiplier;
                this.ActionType = TheActionType;
                if (this.SpecificFraction < 0.0) { this.SpecificFraction = 0.0; }
                if (this.SpecificFraction > 1.0) { this.SpecificFraction = 1.0; }
            }
        }

        /// <summary>
        /// Clears the flag before the worker starts so that work begins uncancelled.
        /// </summary>
        private void IECProgressForm_Shown(object sender, EventArgs e)
        {
            this._Cancelled = false;
            this.bw.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a thread-pool thread and touches no controls; passing the form gives the
        /// computation the locked Report methods and the Cancelled flag.
        /// </summary>
        private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            DataSource.Functions.Compute_IEC_Measurement_Checkbox(this);
        }

        /// <summary>
        /// Raised on the UI thread; setting DialogResult on a form shown with ShowDialog closes it.
        /// An exception from DoWork is not rethrown here and only turns the result into Cancel.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            if (Cancelled || e.Error != null) { this.DialogResult = System.Windows.Forms.DialogResult.Cancel; }
        }

        /// <summary>
        /// Only sets the flag; the worker keeps running until the computation returns, and the
        /// result is decided in bw_RunWorkerCompleted.
        /// </summary>
        private void QuitButton_Click(object sender, EventArgs e)
        {
            _Cancelled = true;
            this.SpecificMessageLabel.Text = "Cancelling...";
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            // Skips all updates once the worker has stopped.
            if (bw.IsBusy)
            {
                Double CopyOfEntireFraction;
                Double CopyOfSpecificFraction;
                IECFunctions.ActionType CopyOfActionType;
                // Copies the values under the lock so the label and bars are updated outside it,
                // and the worker is not held waiting on control updates.
                lock (this.Lock)
                {
                    CopyOfEntireFraction = this.EntireFraction;
                    CopyOfSpecificFraction = this.SpecificFraction;
                    CopyOfActionType = this.ActionType;
                }
                // An action type not listed below leaves the previous label text unchanged.
                if (CopyOfActionType == IECFunctions.ActionType.ComputingFlags) { SpecificMessageLabel.Text = "Computing IEC Flags"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingFrequency) { SpecificMessageLabel.Text = "Computing IEC Frequency"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingVMagnitude) { SpecificMessageLabel.Text = "Computing IEC Voltage Magnitude"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingFlicker) { SpecificMessageLabel.Text = "Computing IEC Flicker"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingVUnbalance) { SpecificMessageLabel.Text = "Computing IEC Voltage Unbalance"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingVTHD) { SpecificMessageLabel.Text = "Computing IEC V-THD"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingVHarmonics) { SpecificMessageLabel.Text = "Computing IEC Voltage Harmonics"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingVInterharmonics) { SpecificMessageLabel.Text = "Computing IEC Voltage Interharmonics"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingRVC) { SpecificMessageLabel.Text = "Computing IEC RVC"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingMSV) { SpecificMessageLabel.Text = "Computing IEC MSV"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingIMagnitude) { SpecificMessageLabel.Text = "Computing IEC Current Magnitude"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingIUnbalance) { SpecificMessageLabel.Text = "Computing IEC Current Unbalance"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingIHarmonics) { SpecificMessageLabel.Text = "Computing IEC Current Harmonics"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingIInterharmonics) { SpecificMessageLabel.Text = "Computing IEC Current Interharmonics"; }
                if (CopyOfActionType == IECFunctions.ActionType.MergingFlags) { SpecificMessageLabel.Text = "Merging IEC Flags"; }
                if (CopyOfActionType == IECFunctions.ActionType.ComputingITHD) { SpecificMessageLabel.Text = "Computing IEC I-THD"; }


                // Fractions become bar values on the 0..1000 scale: 0.4567 * 1000 = 456.7, which
                // is floored to 456.
                EntireLabelledProgressBar.Value = (Int32)Math.Floor(SpecificLabelledProgressBar.Maximum * CopyOfEntireFraction);
                SpecificLabelledProgressBar.Value = (Int32)Math.Floor(SpecificLabelledProgressBar.Maximum * CopyOfSpecificFraction);

                // Requests a repaint of the form with the new values.
                this.Invalidate();
            }
        }
    }
}
