/*
 * Plots the sag events of a TSQ file on a SEMI F47 curve page. GetSEMIF47EventRecords gathers the
 * sag records: from the file's sag/swell records when the file is not continuous, or from the
 * cycle-by-cycle voltage tab's events when it is. GetSEMIF47Curve switches the file to flat
 * scaling without PT ratio and converts each event into a duration and a percentage of nominal
 * voltage, then restores the scaling in a finally block. Add builds the page only when the SEMIF47
 * layout switch is on, and disposes the curve once the page has been created.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using PQProFramework.Data.Info.TSQ;
using PdfSharp.Drawing;
using PowerView2.Constants;
using PowerView2.Controls.PQS;
using PowerView2.EventRecords;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.Properties;
using PowerView2.Records.EventRecords.SagSwell;
using PowerView2.Tabs;
using PowerView2.Tabs.CWEvents;

namespace PowerView2.Elements.PQS.Adder.Specific
{
    public class PQSSEMIF47Adder : PQSAdder
    {
        #region Private Methods

        private PQSSEMIF47Curve GetSEMIF47Curve()
        {
            // These are the supported nominal frequencies as floats; the assert below requires the
            // file's frequency to be one of them.
            float[] NominalFrequencies = Array.ConvertAll(PQSSEMIF47Curve.NominalFrequencies, Convert.ToSingle);

            float VScale, V4Scale;
            float NominalVoltage, NominalVoltage4;
            int NominalFrequency;

            PQSSEMIF47Curve SEMIF47Curve = new PQSSEMIF47Curve();

            try
            {
                // Values are read with flat scaling and without the PT ratio; the finally block
                // switches back to dynamic scaling with PT ratio even if reading or plotting
                // throws.
                File.ChangeScaleToFlat();
                File.ChangeScaleToWithoutPTRatio();

                VScale = File.GetVScale();
                V4Scale = File.GetV4Scale();
                NominalVoltage = File.GetUnscaledNominalVoltage(false);
                NominalVoltage4 = File.GetUnscaledNominalVoltage(true);
                NominalFrequency = File.GetNominalFrequency();

                EventRecord[] EventRecords = PQSSEMIF47Adder.GetSEMIF47EventRecords(File, TabControl);

                Trace.Assert(NominalFrequencies.Contains(NominalFrequency));

                int[] ChannelNumbers;
                bool CH4Selected;
                SagSwellEvent RMSEventRecord;
                CWSagSwellEvent CycleByCycleEventRecord;

                float Duration, Magnitude;

                foreach (EventRecord EventRecord in EventRecords)
                {
                    ChannelNumbers = EventRecord.GetChannelNumbers();
                    CH4Selected = ChannelNumbers.Contains(4);

                    // Events without channel 4 are always used. A channel-4 event is used only
                    // when it also covers another channel, or when channel 4 shares the main
                    // nominal voltage, since the magnitude is divided by NominalVoltage below.
                    if (!CH4Selected || (CH4Selected && ((ChannelNumbers.Length > 1) || (NominalVoltage == NominalVoltage4))))
                    {
                        RMSEventRecord = EventRecord as SagSwellEvent;
                        CycleByCycleEventRecord = EventRecord as CWSagSwellEvent;

                        Duration = 0.0f;
                        Magnitude = 0.0f;

                        // A record of neither type keeps a zero duration and is skipped by the
                        // check below.
                        if (RMSEventRecord != null)
                        {
                            // The duration is halved and then divided by the nominal frequency;
                            // for example, 12 at 60 Hz gives 0.1.
                            Duration = (RMSEventRecord.Duration / 2.0f) / NominalFrequency;
                            Magnitude = RMSEventRecord.Magnitude;
                        }

                        if (CycleByCycleEventRecord != null)
                        {
                            Duration = (CycleByCycleEventRecord.Duration / 2.0f) / NominalFrequency;
                            Magnitude = CycleByCycleEventRecord.GetMagnitude(VScale, V4Scale);
                        }

                        if (Duration > 0)
                        {
                            // The magnitude becomes a percentage of the nominal voltage, so 96
                            // against 120 gives 80.
                            SEMIF47Curve.SetEvent(Duration, (Magnitude / NominalVoltage) * 100.0);
                        }
                    }
                }
            }
            finally
            {
                File.ChangeScaleToDynamic();
                File.ChangeScaleToWithPTRatio();
            }

            return SEMIF47Curve;
        }

        #endregion

        #region Constructor

        public PQSSEMIF47Adder(FileBase TheFile, System.Windows.Forms.TabControl TheTabControl) :
            base(TheFile, TheTabControl)
        {
        }

        #endregion

        #region Public Methods

        public override void Add(PQSCreator TheCreator,
            PQSDetails TheDetails, XImage TheLogo, Action<int> Report)
        {
            PQSLayoutDetails TheLayout = TheDetails.Layout;
            PQSTitleDetails TheTitle = TheDetails.Title;

            if (TheLayout.SEMIF47)
            {
                using (PQSSEMIF47Curve SEMIF47Curve = GetSEMIF47Curve())
                {
                    PQSSEMIF47Page Page = PQSSEMIF47Page.Create(TheLogo,
                        TheTitle.Title, TheLayout.PageNumbers, SEMIF47Curve);
                    TheCreator.Pages.Add(Page);
                }
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Only TSQ files yield events; any other file type gets an empty array. Non-continuous
        /// files filter their sag/swell records by the sag word in sagFlag. Continuous files take
        /// the first MyTab of type CW_VOLTAGE_UO and filter its events by Flag, and they yield
        /// nothing if no such tab is open.
        /// </summary>
        public static EventRecord[] GetSEMIF47EventRecords(FileBase TheFile, TabControl TheTabControl)
        {
            TSQFile TheTSQFile = TheFile as TSQFile;

            CWSagSwellEventTab TheCycleByCycleTab;

            IEnumerable<EventRecord> EventRecords;

            List<EventRecord> Results = new List<EventRecord>();

            if (TheTSQFile != null)
            {
                if (!TheFile.IsContinuous())
                {
                    EventRecords = from EventRecord in TheTSQFile.GetEventRecords(EventType.SagSwell).Cast<SagSwellEvent>()
                                   where EventRecord.sagFlag.Contains(Resources.SagWord)
                                   select EventRecord;

                    Results.AddRange(EventRecords);
                }
                else
                {
                    // Array.Find returns null when no tab matches, and casting that null keeps it
                    // null for the check below.
                    TheCycleByCycleTab = (CWSagSwellEventTab)Array.Find((from TabPage in TheTabControl.TabPages.Cast<TabPage>().ToArray()
                                                                         where TabPage is MyTab
                                                                         select TabPage).Cast<MyTab>().ToArray(), (Tab) =>
                                                                         {
                                                                             return Tab.GetTabType() == TabType.CW_VOLTAGE_UO;
                                                                         });

                    if (TheCycleByCycleTab != null)
                    {
                        EventRecords = from EventRecord in TheCycleByCycleTab.GetEvents().Cast<CWSagSwellEvent>()
                                       where EventRecord.Flag.Contains(Resources.SagWord)
                                       select EventRecord;

                        Results.AddRange(EventRecords);
                    }
                }
            }

            return Results.ToArray();
        }

        #endregion
    }
}
