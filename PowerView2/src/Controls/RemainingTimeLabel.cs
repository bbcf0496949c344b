/*
 * Shows an estimate of the time left for a job that runs in counted steps. A caller calls Start
 * and then ReportProgress, which records the current step, the total and the elapsed stopwatch
 * time under ProgressLock. A 500 ms forms timer computes the remaining time from the average speed
 * since start and rewrites the text. UpdateLock keeps starting and stopping apart from reporting
 * and ticking. Reset stops everything, clears progress and shows the heading followed by Unknown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace PowerView2.Controls
{
    public class RemainingTimeLabel : Label
    {
        /// <summary>
        /// This is volatile so the unlocked early checks see the latest value; each check is
        /// repeated under UpdateLock.
        /// </summary>
        private volatile Boolean Running;
        private readonly Object ProgressLock = new Object();
        private readonly Object UpdateLock = new Object();
        private readonly Stopwatch Watch = new Stopwatch();

        private Int32 CurrentStep;
        private TimeSpan CurrentTime;
        private Int32 TotalSteps;
        // Property
        private string _Heading = "Time Remaining: ";
        public string Heading
        {
            get { return this._Heading; }
            set { this._Heading = value; }
        }

        public RemainingTimeLabel()
        {
            this.InitializeComponent();
            this.Reset();
        }


        private void SetText(TimeSpan RemainingTime)
        {
            var Format = String.Empty;

            // Infinite, which is minus one millisecond, means that no estimate is available yet.
            if (RemainingTime != Infinite)
            {
                // A unit is shown only when the whole span reaches it, so 3725 s gives "1 h 2 m 5
                // s". Days use the truncated total, and the other units use the component values.
                if (RemainingTime.TotalDays >= 1.0)
                    Format += "{0} d ";
                if (RemainingTime.TotalHours >= 1.0)
                    Format += "{1} h ";
                if (RemainingTime.TotalMinutes >= 1.0)
                    Format += "{2} m ";

                Format += "{3} s ";

                this.Text = this._Heading + String.Format(Format,
                    (Int32)RemainingTime.TotalDays,
                    RemainingTime.Hours,
                    RemainingTime.Minutes,
                    RemainingTime.Seconds);
            }
            else
            {
                this.Text = this._Heading + Unknown;
            }
        }

        private void RecordProgress(Int32 TheCurrentStep, Int32 TheTotalSteps)
        {
            this.CurrentStep = TheCurrentStep;
            // The elapsed time is taken when progress is reported, not when the timer ticks, so
            // the speed reflects the last report.
            this.CurrentTime = this.Watch.Elapsed;
            this.TotalSteps = TheTotalSteps;
        }

        public void ReportProgress(Int32 TheCurrentStep, Int32 TheTotalSteps)
        {
            if (!this.Running)
                return;

            lock (this.UpdateLock)
            {
                // Stop may have run while this call was waiting for the lock.
                if (!this.Running)
                    return;

                lock (this.ProgressLock)
                    this.RecordProgress(TheCurrentStep, TheTotalSteps);
            }
        }



        public void Start()
        {
            // After Stop, Start resumes the stopwatch without clearing it; call Reset to begin
            // timing again.
            if (this.Running)
                return;

            lock (this.UpdateLock)
            {
                this.Watch.Start();
                this.UpdateTimer.Start();

                this.Running = true;
            }
        }

        public void Stop()
        {
            if (!this.Running)
                return;

            lock (this.UpdateLock)
            {
                this.Watch.Stop();
                this.UpdateTimer.Stop();

                this.Running = false;
            }
        }

        public void Reset()
        {
            this.Stop();
            this.Watch.Reset();

            this.RecordProgress(0, 0);
            this.SetText(Infinite);
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            var RemainingSteps = 0;
            var Speed = 0M;
            var RemainingTime = Infinite;

            if (!this.Running)
                return;

            lock (this.UpdateLock)
            {
                if (!this.Running)
                    return;

                lock (this.ProgressLock)
                {
                    // For example, 50 of 200 steps in 10 s (100,000,000 ticks) gives 150 /
                    // 0.0000005 = 300,000,000 ticks, which is 30 s. Zero elapsed ticks or zero
                    // steps leave the value at Infinite.
                    if (this.CurrentTime.Ticks > 0)
                    {
                        RemainingSteps = (this.TotalSteps - this.CurrentStep);
                        Speed = (Decimal)this.CurrentStep / this.CurrentTime.Ticks;
                        if (Speed > 0M)
                            RemainingTime = new TimeSpan((Int64)(RemainingSteps / Speed));
                    }
                }

                this.SetText(RemainingTime);
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
                if (this.components != null)
                    this.components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Interval = 500;
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            this.ResumeLayout(false);
        }

        private static readonly TimeSpan Infinite = new TimeSpan(0, 0, 0, 0, -1);
        private const String Unknown = "Unknown";
        private IContainer components;
        private Timer UpdateTimer;
    }
}
