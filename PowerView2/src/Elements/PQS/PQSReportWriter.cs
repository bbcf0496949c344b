/*
 * Builds a multi-section report by running eleven section adders against one PQSCreator in a fixed
 * order, then calling WriteAll. The adders and the creator each raise a Check event that goes to
 * Adder_Check. Adder_Check throws OperationCanceledException once Cancel has set the shared flag,
 * so another thread can stop the run at the next check point. On any failure the file at the
 * target path is deleted. A cancellation then ends quietly, while other exceptions are rethrown.
 * SetTabs only forwards to the customs adder.
 */
using System;
using System.IO;
using System.Windows.Forms;

using PowerView2.Elements.PQS.Adder.Specific;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Framework;

using PdfSharp.Drawing;

namespace PowerView2.Elements.PQS {
    public class PQSReportWriter : ICancellable {
        
        /// <summary>
        /// Volatile so that a Cancel call from another thread is seen by the thread running Write
        /// without any locking.
        /// </summary>
        private volatile Boolean Cancelling;

        private PQSTitleAdder TitleAdder;
        private PQSCustomsAdder CustomsAdder;
        private PQSResultsAdder ResultsAdder;
        private PQSDemandsAdder DemandsAdder;
        private PQSWaveformsAdder WaveformsAdder;
        private PQSLimitsAdder LimitsAdder;
        private PQSEventsAdder EventsAdder;
        private PQSCalculatedEventsAdder CalculatedEventsAdder;
        private PQSITICAdder ITICAdder;
        private PQSSEMIF47Adder SEMIF47Adder;
        private PQSSetupAdder SetupAdder;

        public PQSReportWriter(FileBase TheFile, TabControl TheTabControl, DemandForm TheDemandForm) {
            this.TitleAdder = new PQSTitleAdder(TheFile, TheTabControl);
            this.CustomsAdder = new PQSCustomsAdder(TheFile, TheTabControl);
            this.ResultsAdder = new PQSResultsAdder(TheFile, TheTabControl);
            this.DemandsAdder = new PQSDemandsAdder(TheFile, TheTabControl, TheDemandForm);
            this.WaveformsAdder = new PQSWaveformsAdder(TheFile, TheTabControl);
            this.LimitsAdder = new PQSLimitsAdder(TheFile, TheTabControl);
            this.EventsAdder = new PQSEventsAdder(TheFile, TheTabControl);
            this.CalculatedEventsAdder = new PQSCalculatedEventsAdder(TheFile, TheTabControl);
            this.ITICAdder = new PQSITICAdder(TheFile, TheTabControl);
            this.SEMIF47Adder = new PQSSEMIF47Adder(TheFile, TheTabControl);
            this.SetupAdder = new PQSSetupAdder(TheFile, TheTabControl);

            // All eleven adders are subscribed once, here, to the same handler, so any of them can
            // abort a later Write.
            this.TitleAdder.Check += this.Adder_Check;
            this.CustomsAdder.Check += this.Adder_Check;
            this.ResultsAdder.Check += this.Adder_Check;
            this.DemandsAdder.Check += this.Adder_Check;
            this.WaveformsAdder.Check += this.Adder_Check;
            this.LimitsAdder.Check += this.Adder_Check;
            this.EventsAdder.Check += this.Adder_Check;
            this.CalculatedEventsAdder.Check += this.Adder_Check;
            this.ITICAdder.Check += this.Adder_Check;
            this.SEMIF47Adder.Check += this.Adder_Check;
            this.SetupAdder.Check += this.Adder_Check;
        } 

        /// <summary>
        /// The exception unwinds out of whichever adder or creator call raised Check, up to the
        /// catch block in Write.
        /// </summary>
        private void Check() {
            if(this.Cancelling)
                throw new OperationCanceledException();
        }

        public void SetTabs(PQSDetails TheDetails) {
            this.CustomsAdder.SetTabs(TheDetails);
        }

        public void Write(String TheFilePath, PQSDetails TheDetails, Action<int> Report) {
            PQSLayoutDetails layout = TheDetails.Layout;
            try {
                // Reset at the start so that a Cancel from an earlier run does not abort this one;
                // a Cancel issued before this line therefore has no effect.
                this.Cancelling = false;
                using (PQSCreator creator = new PQSCreator(TheFilePath)) {
                    //subscribe
                    creator.Check += this.Adder_Check;
                    // The logo stays null when the layout disables it, and the same image object
                    // is handed to every adder.
                    XImage logo = null;
                    if(layout.Logo)
                        logo = XImage.FromFile(layout.LogoPath);
                    
                    // Sections are added to the creator in the order of these calls.
                    this.TitleAdder.Add(creator, TheDetails, logo, Report);
                    this.CustomsAdder.Add(creator, TheDetails, logo, Report);
                    this.ResultsAdder.Add(creator, TheDetails, logo, Report);
                    this.DemandsAdder.Add(creator, TheDetails, logo, Report);
                    this.WaveformsAdder.Add(creator, TheDetails, logo, Report);
                    this.LimitsAdder.Add(creator, TheDetails, logo, Report);
                    this.EventsAdder.Add(creator, TheDetails, logo, Report);
                    this.CalculatedEventsAdder.Add(creator, TheDetails, logo, Report);
                    this.ITICAdder.Add(creator, TheDetails, logo, Report);
                    this.SEMIF47Adder.Add(creator, TheDetails, logo, Report);
                    this.SetupAdder.Add(creator, TheDetails, logo, Report);
                    // Runs only after every adder has finished, with the same progress callback.
                    creator.WriteAll(Report);
                } 
            } catch(Exception ex) {
                // By this point the using block has already disposed the creator. Note that the
                // layout is read before the try, so a failure there does not delete anything.
                File.Delete(TheFilePath);
                // Cancellation returns normally, so the caller cannot tell it from success through
                // this method alone.
                if(!(ex is OperationCanceledException))
                    throw;
            }
        }

        public void Cancel() {
            this.Cancelling = true;
        }

        private void Adder_Check(Object sender, EventArgs e) {
            this.Check();
        }

    }

}
