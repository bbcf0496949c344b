/*
 * Builds a PDF report from a measurement file, picking the report kind from the first entry of the
 * report form's quantity list: costing, demand, events, limits, or trend and IEC 61000.
 * WriteReport copies and normalises that list, then requests data from the file and hands each
 * result to a handler that either collects graphs or draws pages straight into a PdfDocument. The
 * document is then saved to fileName. The cancellation flag is reset when a run starts and is
 * checked between requests and before each save; if it is set at the end, any file at fileName is
 * deleted. The chart object pesgo1 lives for one WriteReport call and is disposed in its finally
 * block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PQProFramework.Data.Info;
using PQProFramework.Extensions;
using PowerView2.Constants;
using PowerView2.Controls;
using static PowerView2.Controls.HarmonicsSelector;
using PowerView2.Files.IEC;
using PowerView2.Forms;
using PowerView2.Forms.IEC;
using PowerView2.Framework;
using PowerView2.Helpers;
using PowerView2.Helpers.DrawingHelpers;
using PowerView2.Interfaces;
using PowerView2.Properties;
using ChannelMode = PowerView2.Controls.HarmonicsSelector.ChannelMode;
using Page = PdfSharp.Pdf.PdfPage;

namespace PowerView2 {
    internal partial class ReportWriter : ICancellable {
        /// <summary>
        /// Source of every data request, record time and report table used below.
        /// </summary>
        FileBase file;
        /// <summary>
        /// Supplies the integration interval in minutes and the tariff runs used for costing.
        /// </summary>
        DemandForm demandForm;

        /// <summary>
        /// Output path; it is written by doc.Save and deleted again if the run ends cancelled.
        /// </summary>
        public string fileName;
        /// <summary>
        /// Filled from rf.GetChannels() at the start of each WriteReport call.
        /// </summary>
        bool[] reportChannels;
        /// <summary>
        /// Only allocated when the form asks for graphs, so it stays null when graphs are off.
        /// </summary>
        List<Bitmap> bmps;
        Size bmpSize;
        /// <summary>
        /// Reset to false at the start of WriteReport; every request loop and every save checks it
        /// first.
        /// </summary>
        bool m_CancellationPending;

        /// <summary>
        /// Report form that supplies the quantity list, record range, channels, display options and
        /// harmonic selections.
        /// </summary>
        IReport rf;
        Bitmap custGraph;
        /// <summary>
        /// Progress upper bound. In the demand branch it is subs.Count*100 plus one step per
        /// integration per quantity; for example, 2 quantities over 1440 minutes at a 15-minute
        /// interval give 200 + 96*2 = 392.
        /// </summary>
        int Max;
        ArrayList dog;
        /// <summary>
        /// Chart control created fresh in each WriteReport call and disposed in its finally block.
        /// </summary>
        Gigasoft.ProEssentials.Pesgo pesgo1;

        Bitmap logo;

        int numPrevAnnotations;

        /// <summary>
        /// Only stores its arguments; no data is read until WriteReport runs.
        /// </summary>
        public ReportWriter(string filename, FileBase File, DemandForm df, Size bmpsize, Bitmap customGraph, IReport reportForm, float tddRatedI, Bitmap Logo) {
            file         = File;
            demandForm   = df;
            fileName     = filename;
            bmpSize      = bmpsize;
            custGraph    = customGraph;
            rf           = reportForm;
            logo         = Logo;

            // The graph list exists only when graphs are wanted.
            if (rf.ShowGraphs()) {
                bmps = new List<Bitmap>();
            }
        }

        /// <summary>
        /// Receives each finished data request. The result is dropped when cancellation is pending,
        /// and also when graphs are off; in the trend path the tables come from
        /// file.GetReportTable() instead of from this result.
        /// </summary>
        private void FileRequestComplete(DataRequestResult result) {
            if (m_CancellationPending) {
                return;
            }
            if (rf.ShowGraphs()) {
                FileRequestComplete_ShowGraph(result);
            }
        }

        /// <summary>
        /// Produces an inclusive record range. For example, start 10 with 50 records gives
        /// EndRecords 59, so EndRecords - StartRecords + 1 gives back the count 50 used by the
        /// costing and demand requests.
        /// </summary>
        private void CalculateRecords(out int StartRecords, out int EndRecords) {
            StartRecords = rf.GetStartRecord();                      //start is always the start
            EndRecords   = rf.GetStartRecord() + rf.GetNumRecord() - 1; //end is never past total length
        }

        /// <summary>
        /// Runs synchronously and passes onProgress to every file request. At least one quantity
        /// must be selected, because each branch test reads subs[0].
        /// </summary>
        public void WriteReport(Action<int> onProgress) {
            try {
                m_CancellationPending = false;
                // A new chart object for this run; the finally block disposes it even when an
                // exception escapes.
                pesgo1 = new Gigasoft.ProEssentials.Pesgo();

                int StartRecords, EndRecords;

                var subs = new List<QuantityUUID>();

                // Drains rf.subs into the local list, so the form's list is empty afterwards and
                // only subs is used from here on.
                while (rf.subs.Count > 0) {
                    var qt = rf.subs[0];
                    rf.subs.RemoveAt(0);

                    // For IEC entries, the display text is looked up with the original entry's
                    // ToString before the entry is swapped for one built from a string key. Only
                    // Text is carried across to the new object.
                    if (qt.TabType == TabType.IEC_61000) {
                        string text = Resources.ResourceManager.GetString(qt.ToString());

                        if (qt.Quantity == QUANTITY.POWER_FREQUENCY) {
                            qt = new QuantityUUID("PFREQ");
                        }
                        if (qt.Quantity == QUANTITY.IEC_FLICKER) {
                            qt = new QuantityUUID("IEC_FLICKER");
                        }
                        if (qt.Quantity == QUANTITY.IEC_FLICKER_PINST) {
                            qt = new QuantityUUID("IEC_FLICKER_PINST");
                        }
                        if (qt.Quantity == QUANTITY.IEC_FLICKER_PST) {
                            qt = new QuantityUUID("IEC_FLICKER_PST");
                        }
                        if (qt.Quantity == QUANTITY.IEC_FLICKER_PLT) {
                            qt = new QuantityUUID("IEC_FLICKER_PLT");
                        }
                        if (qt.Quantity == QUANTITY.IEC_VUNBALANCE) {
                            qt = new QuantityUUID("IEC_VUNBAL");
                        }
                        if (qt.Quantity == QUANTITY.IEC_IUNBALANCE) {
                            qt = new QuantityUUID("IEC_IUNBALANCE");
                        }
                        if (qt.Quantity == QUANTITY.IEC_FLAGS) {
                            qt = new QuantityUUID("IEC Flags");
                        }
                        if (qt.Quantity == QUANTITY.IEC_MAGNITUDE) {
                            qt = new QuantityUUID("IEC_MAG");
                        }
                        if (qt.Quantity == QUANTITY.IEC_CURRENT_MAGNITUDE) {
                            qt = new QuantityUUID("IEC_CURRENT_MAGNITUDE");
                        }
                        if (qt.Quantity == QUANTITY.IEC_RAPIDVCHANGE) {
                            qt = new QuantityUUID("IEC_RAPIDVCHANGE");
                        }
                        if (qt.Quantity == QUANTITY.IEC_HARMONICS) {
                            qt = new QuantityUUID("IEC_HARMONICS");
                        }
                        if (qt.Quantity == QUANTITY.IEC_CURRENT_HARMONICS) {
                            qt = new QuantityUUID("IEC_CURRENT_HARMONICS");
                        }
                        if (qt.Quantity == QUANTITY.IEC_INTERHARMONICS) {
                            qt = new QuantityUUID("IEC_INTERHARMONICS");
                        }
                        if (qt.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS) {
                            qt = new QuantityUUID("IEC_CURRENT_INTERHARMONICS");
                        }
                        if (qt.Quantity == QUANTITY.IEC_THDV) {
                            qt = new QuantityUUID("IEC_THDV");
                        }
                        if (qt.Quantity == QUANTITY.IEC_THDI) {
                            qt = new QuantityUUID("IEC_THDI");
                        }
                        if (qt.Quantity == QUANTITY.IEC_MAINSSIGNALLING) {
                            qt = new QuantityUUID("IEC_MAINSSIGNALLING");
                        }

                        // Copies the resource text onto the entry, whether it was swapped or not;
                        // GetString returns null when the key is missing.
                        qt.Text = text;
                    }

                    subs.Add(qt);
                }

                reportChannels = rf.GetChannels();
                CalculateRecords(out StartRecords, out EndRecords);

                // Only the first entry decides the report kind; a COST qualifier produces the
                // costing report.
                if (subs[0].Qualifier == QUALIFIER.COST) {
                    int interval = demandForm.getInterval();
                    string period = null;

                    // Any other second qualifier leaves period null, and string.Format writes null
                    // as an empty string in the title.
                    switch (subs[0].SecondQualifier) {
                        case SECOND_QUALIFIER.INTERVAL: period = "Hourly"; break;
                        case SECOND_QUALIFIER.DAILY: period = "Daily"; break;
                        case SECOND_QUALIFIER.WEEKLY: period = "Weekly"; break;
                    }

                    PdfDocument doc = MakePDFTitle(rf.GetCustomGraph(), rf, string.Format("Costing Report - {0} Summary", period), new string[] { string.Format("{0} Minute Integration Period", interval) });
                    var info = new ReportCostingExtraInfo();

                    // Costing always requests the watts demand with one value per integration,
                    // whatever quantities were picked. The record count is
                    // EndRecords-StartRecords+1, and the last record's time bounds the tables.
                    // FileRequestCompleteCosting saves the document itself.
                    FileRequestCompleteCosting(file.GetRMSCostingData(new QuantityUUID(TabType.TREND, QUANTITY.WATTS, QUALIFIER.DEMAND, SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION), EndRecords-StartRecords+1, StartRecords, demandForm.getInterval(), info, I4Mode.Default, false, null, onProgress), subs[0].SecondQualifier, file.GetRecordTime(EndRecords).Time, doc);
                } else if (subs[0].SecondQualifier == SECOND_QUALIFIER.INTERVAL || subs[0].SecondQualifier == SECOND_QUALIFIER.DAILY || subs[0].SecondQualifier == SECOND_QUALIFIER.WEEKLY) {
                    int start = rf.GetStartRecord();
                    int interval = demandForm.getInterval();
                    // Captured before the loop, because the loop overwrites each entry's
                    // SecondQualifier.
                    SECOND_QUALIFIER secondQualifier = subs[0].SecondQualifier;
                    string period = null;

                    switch (secondQualifier) {
                        case SECOND_QUALIFIER.INTERVAL: period = "Interval"; break;
                        case SECOND_QUALIFIER.DAILY: period = "Daily"; break;
                        case SECOND_QUALIFIER.WEEKLY: period = "Weekly"; break;
                    }

                    var doc = MakePDFTitle(rf.GetCustomGraph(), rf, string.Format("Demand Report - {0} Summary", period), new string[] { string.Format("{0} Minute Integration Period", interval) });

                    try {
                        Max = subs.Count * 100 + (int) (file.GetEndTime().Time - file.GetStartTime().Time).TotalMinutes / demandForm.getInterval() * subs.Count;
                        // On 3P4W connections, channel-4 power entries are removed. Here i-- keeps
                        // the index on the element that slides into the removed slot; for example,
                        // with [W_CH4, VA_CH4, X], removing at 0 moves VA_CH4 to 0, and i goes
                        // back to 0 to test it.
                        if (file.HeadersInfoBase.ConnectionType == ConnectionType._3P4W) {
                            for (int i = 0; i < subs.Count; i++) {
                                if (subs[i].Quantity == QUANTITY.WATTS_CH4 || subs[i].Quantity == QUANTITY.VA_CH4 || subs[i].Quantity == QUANTITY.VAR_CH4) {
                                    subs.RemoveAt(i);
                                    i--;
                                }
                            }
                        }
                        foreach (QuantityUUID sub in subs) {
                            if (!m_CancellationPending) {
                                // The request asks for one value per integration; the grouping
                                // period is passed separately as secondQualifier.
                                sub.SecondQualifier = SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION;
                                FileRequestCompleteDemand(file.GetRMSCostingData(sub, EndRecords - StartRecords + 1, StartRecords, demandForm.getInterval(), null, I4Mode.Default, false, null, onProgress), secondQualifier, file.GetRecordTime(EndRecords).Time, doc);
                            }
                        }
                        if (!m_CancellationPending) {
                            // The document is saved only if no cancellation arrived during the
                            // requests.
                            doc.Save(fileName);
                        }
                    } catch (NotImplementedException e) {
                        MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } catch (Exception) {
                        MessageBox.Show("The file does not contain sufficient data for 1 demand period");
                    }
                } else if (subs[0].TabType == TabType.VOLTAGE_UO || subs[0].TabType == TabType.VOLTAGE_SPIKE || subs[0].TabType == TabType.CURRENT_INRUSH) {
                    // Only TSQFile sources produce an event report; other file types leave this
                    // branch with nothing written.
                    if (file is TSQFile) {
                        int num;
                        // After the loop, type holds the value for the last entry in subs, and
                        // that single type is what AddEventPDFBody receives.
                        var type = PQProFramework.Data.Info.TSQ.EventType.Inrush;

                        foreach (QuantityUUID sub in subs) {
                            if (sub.TabType == TabType.VOLTAGE_SPIKE) {
                                num = (file as TSQFile).NumSpikeEvents();
                                type = PQProFramework.Data.Info.TSQ.EventType.Spike;
                            }
                            else if (sub.TabType == TabType.CURRENT_INRUSH) {
                                num = (file as TSQFile).NumRushEvents();
                                type = PQProFramework.Data.Info.TSQ.EventType.Inrush;
                            }
                            else {
                                num = (file as TSQFile).NumSagSwellEvents();
                                type = PQProFramework.Data.Info.TSQ.EventType.SagSwell;
                            }

                            // Waveforms are requested per event index from 0 to num-1, and only
                            // when graphs are shown.
                            if (rf.ShowGraphs()) {
                                for (int i = 0; i < num; i++) {
                                    if (!m_CancellationPending) {
                                        DataRequestResult result = file.GetWaveData(sub, i, I4Mode.Default, null, onProgress);
                                        FileRequestComplete(result);
                                    }
                                }
                            }
                        }
                        if (!m_CancellationPending) {
                            PdfDocument doc = MakePDFTitle(rf.GetCustomGraph(), rf, "Events Report");
                            doc = AddEventPDFBody(doc, type, rf.ShowTables());

                            doc.Save(fileName);
                        }
                    }
                } else if (subs[0].Quantity == QUANTITY.LIMITS) {
                    PdfDocument doc = MakePDFTitle(rf.GetCustomGraph(), rf, "Limits Report");
                    doc.AddPage();

                    // Removes the LIMITS marker. The rest of the list is read in groups of three:
                    // a quantity, then its low limit text, then its high limit text.
                    subs.RemoveAt(0);
                    Max = subs.Count * 100;
                    while (subs.Count > 0 && !m_CancellationPending) {
                        if (!m_CancellationPending) {
                            QuantityUUID sub = subs[0];
                            subs.RemoveAt(0);

                            // After the quantity is removed, the two limit entries are at indexes
                            // 0 and 1. For example, a group [VOLTAGE, "207", "253"] gives Low 207
                            // and High 253. Convert.ToSingle parses with the current culture and
                            // throws on text it cannot parse.
                            float Low = Convert.ToSingle(subs[0].Text);
                            float High = Convert.ToSingle(subs[1].Text);

                            subs.RemoveAt(0);
                            subs.RemoveAt(0);
                            // Unlike the trend branch, the text is replaced unconditionally, so a
                            // missing resource key leaves Text null.
                            sub.Text = Resources.ResourceManager.GetString(sub.Text);

                            DataRequestResult result = file.GetRMSData(sub, rf.GetNumRecord(), rf.GetStartRecord(), false, null, I4Mode.Default, false, null, onProgress);
                            FileRequestCompleteLimits(result, Low, High, doc);
                        }
                    }
                    if (!m_CancellationPending) {
                        doc.Save(fileName);
                    }
                } else {
                    // The default path is the trend report, retitled when the first entry is an
                    // IEC 61000 quantity.
                    string s = "Trend Report";
                    if (subs[0].TabType == TabType.IEC_61000) {
                        s = "IEC61000-4-30 Report";
                    }

                    // For a partial record range, the file's report table is cleared so the
                    // requests below fill it from empty; the matching clear after saving removes
                    // the partial-range rows again.
                    if (rf.GetNumRecord() != file.GetNumRecord()) {
                        file.ClearReportTable();
                    }
                    if (file.HeadersInfoBase.ConnectionType == ConnectionType._3P4W) {
                        for (int i = 0; i < subs.Count; i++) {
                            if (subs[i].Quantity == QUANTITY.WATTS_CH4 || subs[i].Quantity == QUANTITY.VA_CH4 || subs[i].Quantity == QUANTITY.VAR_CH4) {
                                subs.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                    foreach (QuantityUUID sub in subs) {
                        // The text is translated only when a resource exists, so unknown keys keep
                        // their original text.
                        if (Resources.ResourceManager.GetString(sub.Text) != null) {
                            sub.Text = Resources.ResourceManager.GetString(sub.Text);
                        }
                        // IEC_FLAGS entries get no request, but they stay in subs, which is passed
                        // to AddPDFBody.
                        if (!m_CancellationPending && sub.Quantity != QUANTITY.IEC_FLAGS) {
                            //Harmonic cases
                            if (sub.TabType == TabType.TREND && sub.Qualifier == QUALIFIER.HARMONICS) {
                                // Only VOLTAGE and CURRENT select a state; any other quantity with
                                // the HARMONICS qualifier leaves state null, and state.Number then
                                // throws.
                                var harmonics = rf.TrendHarmonicsVI;
                                State state = null;

                                switch (sub.Quantity) {
                                    case QUANTITY.VOLTAGE: state = harmonics.VState; break;
                                    case QUANTITY.CURRENT: state = harmonics.IState; break;
                                }

                                int fundamental = state.Number;
                                // In All mode, the fixed value 5 is passed instead of the selected
                                // channel number.
                                if (state.Mode == ChannelMode.All) {
                                    fundamental = 5;
                                }

                                // Empty selector slots are skipped; the remaining harmonic orders
                                // become the requested list.
                                double[] harmonicNumbers = state.Selections.Where(selection => selection != null).Select(selection => selection.Harmonic).ToArray();
                                int cycles = state.Resolution.Cycles;

                                // With interharmonics unchecked, the request asks for aggregated
                                // values rather than normal ones.
                                HarmonicMode mode = HarmonicMode.Normal;
                                if (!state.Interharmonics) {
                                    mode = HarmonicMode.Aggregation;
                                }
                                
                                AggregationPeriod period = state.Period;

                                DataRequestResult result = file.GetRMSHarmonicsData(sub, fundamental, harmonicNumbers, rf.GetStartRecord(), rf.GetNumRecord(), cycles, mode, period, false, null, I4Mode.Default, null, onProgress);
                                FileRequestComplete(result);
                            } else if (sub.TabType == TabType.IEC_61000) {
                                #region IEC
                                //Harmonic / Interharmonic Cases

                                switch (sub.Quantity) {
                                    // IEC harmonics follow the trend pattern, but each non-null
                                    // selection holds a nullable value. It is unwrapped and
                                    // converted to double for GetIECData.
                                    case QUANTITY.IEC_HARMONICS:
                                    case QUANTITY.IEC_CURRENT_HARMONICS: {
                                        var harmonics = rf.IECHarmonics;
                                        IECHarmonicsSelector.State state = null;

                                        if (sub.Quantity == QUANTITY.IEC_HARMONICS) {
                                            state = harmonics.VState;
                                        }
                                        if (sub.Quantity == QUANTITY.IEC_CURRENT_HARMONICS) {
                                            state = harmonics.IState;
                                        }

                                        int fundamental = state.Number;
                                        if (state.Mode == IECHarmonicsSelector.ChannelMode.All) {
                                            fundamental = 5;
                                        }

                                        var harmonicNumbers = state.Selections.Where(selection => selection != null).Select(selection => selection.Value.Value).ToArray();
                                        var doubleHarmonicNumbers = harmonicNumbers.Select(value => (double) value).ToArray();

                                        var result = file.GetIECData(sub, rf.GetNumRecord(), rf.GetStartRecord(), fundamental, doubleHarmonicNumbers, null, onProgress);
                                        FileRequestComplete(result);

                                        break;
                                    }
                                    // Interharmonics use their own selector, with the same
                                    // voltage/current choice and the same All-mode substitution.
                                    case QUANTITY.IEC_INTERHARMONICS:
                                    case QUANTITY.IEC_CURRENT_INTERHARMONICS: {
                                        var interharmonics = rf.IECInterharmonics;
                                        IECInterharmonicsSelector.State state = null;

                                        if (sub.Quantity == QUANTITY.IEC_INTERHARMONICS) {
                                            state = interharmonics.VState;
                                        }
                                        if (sub.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS) {
                                            state = interharmonics.IState;
                                        }

                                        int fundamental = state.Number;
                                        if (state.Mode == IECInterharmonicsSelector.ChannelMode.All) {
                                            fundamental = 5;
                                        }

                                        var harmonicNumbers = state.Selections.Where(selection => selection != null).Select(selection => selection.Value.Value).ToArray();
                                        var doubleHarmonicNumbers = harmonicNumbers.Select(value => (double) value).ToArray();

                                        var result = file.GetIECData(sub, rf.GetNumRecord(), rf.GetStartRecord(), fundamental, doubleHarmonicNumbers, null, onProgress);
                                        FileRequestComplete(result);

                                        break;
                                    }
                                    // Every other IEC quantity is requested with fundamental 0 and
                                    // no harmonic list.
                                    default: {
                                        var res = file.GetIECData(sub, rf.GetNumRecord(), rf.GetStartRecord(), 0, null, null, onProgress);
                                        FileRequestComplete(res);

                                        break;
                                    }
                                }

                                #endregion
                            } else if (sub.Quantity != QUANTITY.WATTS && sub.Quantity != QUANTITY.TDD) {
                                DataRequestResult result = file.GetRMSData(sub, rf.GetNumRecord(), rf.GetStartRecord(), false, null, I4Mode.Default, false, null, onProgress);
                                FileRequestComplete(result);
                            } else if (sub.Quantity == QUANTITY.TDD) {
                                DataRequestResult result = file.GetRMSData(sub, rf.GetNumRecord(), rf.GetStartRecord(), false, null, I4Mode.Default, false, null, onProgress);
                                FileRequestComplete(result);
                            } else {
                                file.SetIntegrationInterval(demandForm.getInterval());
                                DataRequestResult result = file.GetRMSData(sub, rf.GetNumRecord(), rf.GetStartRecord(), false, null, I4Mode.Default, false, null, onProgress);
                                FileRequestComplete(result);
                            }
                        }
                    }

                    // Title and body are built only after all requests finish; the body tables
                    // come from the report table those requests filled.
                    if (!m_CancellationPending) {
                        PdfDocument doc = MakePDFTitle(rf.GetCustomGraph(), rf, s);
                        doc = AddPDFBody(doc, subs, file.GetReportTable(), rf.ShowTables());

                        doc.Save(fileName);
                    }

                    if (rf.GetNumRecord() != file.GetNumRecord()) {
                        file.ClearReportTable();
                    }
                }

                // A cancelled run removes any file at fileName, including one the costing handler
                // saved before the flag was set.
                if (m_CancellationPending && File.Exists(fileName)) {
                    File.Delete(fileName);
                }
            } finally {
                if (pesgo1 != null) {
                    pesgo1.Dispose();
                    pesgo1 = null;
                }
            }
            return;
        }

        /// <summary>
        /// Turns per-integration demand values into energy and cost tables grouped by hour
        /// (INTERVAL), day or week, with an optional graph page first. Energy per record is
        /// demand*interval/60; for example, 12 kW over a 15-minute interval gives 3 kWh, and at a
        /// rate of 0.2 that is 0.60 dollars. The handler saves the document itself.
        /// </summary>
        private void FileRequestCompleteCosting(DataRequestResult result, SECOND_QUALIFIER secondQualifier, DateTime endTime, PdfDocument doc) {
            DateTime weekStart = default(DateTime);
            DateTime weekEnd = default(DateTime);

            bool graphs = rf.ShowGraphs();

            XGraphics gfx;
            XFont font   = new XFont("Courier New", 10, PdfSharp.Drawing.XFontStyleEx.Regular);
            XPen pen     = XPens.Black;
            XBrush brush = XBrushes.Black;
            XPoint pt    = new XPoint(20, 20);

            int interval;
            DateTime startTime;
            DateTime fullEndTime;
            DateTime startDate;
            DateTime endRangeDate;

            // YData holds one block of NumRecords values per channel; the last block is the one
            // copied below. For example, 384 values over 96 records give 4 channels, and the copy
            // starts at index 288.
            int channels = result.Data.YData.Length / result.NumRecords;

            List<float> charges = new List<float>();
            List<int> multiplicativeOffsets = new List<int>();

            int i = 0;

            int charDeleter = 0;
            float charget = 0F;

            DateTime point1;

            if (m_CancellationPending) {
                return;
            }

            interval  = demandForm.getInterval();
            startTime = file.GetRecordTime(result.RecordNum).Time.FloorToTicks(((long) interval) * TimeSpan.TicksPerMinute); //Round down to the start of the integration period holding the first record
            fullEndTime = endTime.CeilToTicks(((long) interval) * TimeSpan.TicksPerMinute); //Round it up to the next integration period

            // For example, with a 15-minute interval and an end time of 23:52, fullEndTime is
            // 00:00 the next day; stepping back gives 23:45, so endRangeDate stays on the last
            // measured day.
            startDate    = startTime.Date;
            endRangeDate = (fullEndTime.AddMinutes(-interval)).Date; //the last period ends on the next boundary, so step back one period to get its date

            // point1 walks the start of each integration period, advancing by interval for every
            // record consumed.
            point1 = startTime;

            // Index 0 of the result holds the length of each tariff run and index 3 its rate.
            // charDeleter counts records in the current run, and charget is the active rate.
            var rates = demandForm.getTimesRunThroughPeriods(startTime, fullEndTime);
            charges = (List<float>) rates[3];
            multiplicativeOffsets = (List<int>) rates[0];
            charDeleter = 0;
            charget = charges[0];

            float[] dubs = new float[result.NumRecords];
            Array.Copy(result.Data.YData, result.NumRecords * (channels - 1), dubs, 0, result.NumRecords);
            string unit = "Total";
            Color SeriesColor = Color.Green;

            switch (secondQualifier) {
                // Starts a new page for each day, with one row per clock hour.
                case SECOND_QUALIFIER.INTERVAL: {
                    if (graphs) {
                        Page page = doc.AddPage();
                        gfx = XGraphics.FromPdfPage(page);

                        // The graph is drawn at 85% of the page width, with its height scaled to
                        // keep the bitmap's aspect ratio.
                        var bmp = DrawPESGO(result.Code, dubs, false, unit, false, result.Unit, startTime, fullEndTime, SeriesColor, -999F, -999F);
                        double imgWidth = (double) page.Width * 0.85;
                        double imgHeight = ((double) bmp.Height / bmp.Width) * imgWidth;

                        gfx.DrawImage(bmp.ToXImage(), new XRect(pt, new XSize(imgWidth, imgHeight)));
                    }

                    while (i < result.NumRecords) {
                        DayOfWeek day = point1.DayOfWeek;

                        // A fresh page and drawer for each day; the loop below stops at the first
                        // record whose start falls on another weekday.
                        gfx = XGraphics.FromPdfPage(doc.AddPage());
                        TableDrawer drawer = new TableDrawer(gfx, font, pen, brush);

                        var lines = new List<string>();
                        lines.Add(TableDrawer.Format("Total Energy", "", ""));
                        lines.Add(TableDrawer.Format(point1.ToString("yyyy/MM/dd"), "", ""));
                        lines.Add(TableDrawer.Format("Time", "kWh", "$"));

                        while (i < result.NumRecords && point1.DayOfWeek == day) {
                            float kWh = 0F;
                            float dollars = 0F;
                            // CeilToTicks returns point1 unchanged when it already sits on the
                            // hour. For example, 09:00 would give an empty 09:00 to 09:00 row
                            // without the extra hour, while 09:15 gives 10:00.
                            DateTime hourEnd = point1.CeilToTicks(TimeSpan.TicksPerHour);

                            if (point1 == hourEnd) {
                                hourEnd = hourEnd.AddHours(1);
                            }

                            var cells = new List<object>();

                            cells.Add(point1.ToString("HH:mm:ss"));

                            while (i < result.NumRecords && point1 < hourEnd) {
                                try {
                                    float integrationValue = dubs[i] * interval / 60;
                                    kWh     += integrationValue;
                                    dollars += integrationValue * charget;
                                    charDeleter ++;
                                    // The rate is applied before the count is checked, so a run
                                    // whose stored length is 3 prices 4 records before moving on
                                    // to the next rate.
                                    if (charDeleter > multiplicativeOffsets[0]) {
                                        charDeleter = 0;
                                        multiplicativeOffsets.RemoveAt(0);
                                        charges.RemoveAt(0);
                                        charget = charges[0];
                                    }
                                    i ++;
                                    point1 = point1.AddMinutes(interval);
                                } catch {
                                    break;
                                }
                            }

                            cells.Add(kWh.ToString("0.00"));
                            cells.Add(dollars.ToString("0.00"));

                            lines.Add(TableDrawer.Format(cells.ToArray()));
                        }

                        drawer.Draw(lines.ToArray(), pt);
                    }

                    break;
                }
                // Draws one table page with a row per calendar day; a row closes when point1
                // crosses midnight into the next weekday.
                case SECOND_QUALIFIER.DAILY: {
                    if (graphs) {
                        Page page = doc.AddPage();
                        gfx = XGraphics.FromPdfPage(page);

                        var bmp = DrawPESGO(result.Code, dubs, false, unit, false, result.Unit, startTime, fullEndTime, SeriesColor, -999F, -999F);
                        double imgWidth = (double) page.Width * 0.85;
                        double imgHeight = ((double) bmp.Height / bmp.Width) * imgWidth;

                        gfx.DrawImage(bmp.ToXImage(), new XRect(pt, new XSize(imgWidth, imgHeight)));
                    }

                    gfx = XGraphics.FromPdfPage(doc.AddPage());
                    TableDrawer drawer = new TableDrawer(gfx, font, pen, brush);
                    
                    var lines = new List<string>();
                    lines.Add(TableDrawer.Format("Total Energy", "", ""));
                    lines.Add(TableDrawer.Format("Date", "kWh", "$"));


                    while (i < result.NumRecords) {
                        float kWh = 0F;
                        float dollars = 0F;
                        DayOfWeek day = point1.DayOfWeek;

                        var cells = new List<object>();

                        cells.Add(point1.ToString("yyyy/MM/dd"));

                        while (i < result.NumRecords && point1.DayOfWeek == day) {
                            try {
                                float integrationValue = dubs[i] * interval / 60;
                                kWh     += integrationValue;
                                dollars += integrationValue * charget;
                                charDeleter ++;
                                if (charDeleter > multiplicativeOffsets[0]) {
                                    charDeleter = 0;
                                    multiplicativeOffsets.RemoveAt(0);
                                    charges.RemoveAt(0);
                                    charget = charges[0];
                                }
                                i ++;
                                point1 = point1.AddMinutes(interval);
                            } catch {
                                break;
                            }
                        }

                        cells.Add(kWh.ToString("0.00"));
                        cells.Add(dollars.ToString("0.00"));

                        lines.Add(TableDrawer.Format(cells.ToArray()));
                    }

                    drawer.Draw(lines.ToArray(), pt);

                    break;
                }
                // Draws one table page with a row per week.
                case SECOND_QUALIFIER.WEEKLY: {
                    if (graphs) {
                        Page page = doc.AddPage();
                        gfx = XGraphics.FromPdfPage(page);

                        var bmp = DrawPESGO(result.Code, dubs, false, unit, false, result.Unit, startTime, fullEndTime, SeriesColor, -999F, -999F);
                        double imgWidth = (double) page.Width * 0.85;
                        double imgHeight = ((double) bmp.Height / bmp.Width) * imgWidth;

                        gfx.DrawImage(bmp.ToXImage(), new XRect(pt, new XSize(imgWidth, imgHeight)));
                    }

                    gfx = XGraphics.FromPdfPage(doc.AddPage());
                    TableDrawer drawer = new TableDrawer(gfx, font, pen, brush);

                    var lines = new List<string>();
                    lines.Add(TableDrawer.Format("Total Energy", "", ""));
                    lines.Add(TableDrawer.Format("Week", "kWh", "$"));

                    while (i < result.NumRecords) {
                        float kWh = 0F;
                        float dollars = 0F;

                        // 1440 is the number of minutes in a day, so this is one day of records;
                        // for example, a 15-minute interval gives 96. Integer division truncates
                        // intervals that do not divide 1440.
                        int tickCounter = 1440 / interval;

                        var cells = new List<object>();

                        // The week bounds around point1 are clamped to the report's first and last
                        // dates, so partial weeks show only the measured span.
                        point1.ObtainWeekends(out weekStart, out weekEnd);
                        if (weekStart < startDate) {
                            weekStart = startDate;
                        }
                        if (weekEnd > endRangeDate) {
                            weekEnd = endRangeDate;
                        }

                        cells.Add($"{weekStart.ToString("yyyy/MM/dd")} to {weekEnd.ToString("yyyy/MM/dd")}");

                        int numberOfTicks = 0;
                        // A row takes at least one day of records and then continues until point1
                        // reaches a Sunday. For example, a start at Sunday 00:00 runs through to
                        // the next Sunday 00:00 instead of stopping at once.
                        while (i < result.NumRecords && (numberOfTicks < tickCounter || point1.DayOfWeek != DayOfWeek.Sunday)) {
                            try {
                                float integrationValue = dubs[i] * interval / 60;
                                kWh     += integrationValue;
                                dollars += integrationValue * charget;
                                charDeleter ++;
                                if (charDeleter > multiplicativeOffsets[0]) {
                                    charDeleter = 0;
                                    multiplicativeOffsets.RemoveAt(0);
                                    charges.RemoveAt(0);
                                    charget = charges[0];
                                }
                                i ++;
                                numberOfTicks++;
                                point1 = point1.AddMinutes(interval);
                            } catch {
                                break;
                            }
                        }

                        cells.Add(kWh.ToString("0.00"));
                        cells.Add(dollars.ToString("0.00"));

                        lines.Add(TableDrawer.Format(cells.ToArray()));
                    }

                    drawer.Draw(lines.ToArray(), pt);

                    break;
                }
            }

            // This save is the only one for costing, because the costing branch of WriteReport
            // does not save the document.
            if (!m_CancellationPending) {
                doc.Save(fileName);
            }
        }
    }
}
