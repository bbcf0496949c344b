/*
 * Builds the event section of a PQS report, adding pages for the spike, inrush and sag/swell event
 * types. For each checked event type, Add first adds that type's event tables pages. It then
 * gathers the selected event records, the waveform and RMS quantity codes, and the parsed
 * thresholds. For each event it adds graph pages holding up to three non-empty results each, and
 * those results come from GetEventABCResults and GetEventResult. File.IsContinuous decides
 * throughout whether data comes from the TSQ file and the plain event tabs or from the CW event
 * tabs and their records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PowerView2.Controls.PQS;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.Data.Threshold;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Page;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Elements.PQS.Table;
using PowerView2.EventRecords;
using PowerView2.Helpers;
using PowerView2.Records.EventRecords;
using PowerView2.Tabs.CWEvents;
using PQProFramework;
using PQProFramework.Data;
using PQProFramework.Data.Info;
using TSQ = PQProFramework.Data.Info.TSQ;

namespace PowerView2.Elements.PQS.Adder.Specific
{
    /// <summary>
    /// This class represents an instance of a Events result adder.
    /// </summary>
    public class PQSEventsAdder : PQSAdder
    {
        public PQSEventsAdder(FileBase TheFile, TabControl TheTabControl) : base(TheFile, TheTabControl) { }

        /// <summary>
        /// Tab types for files that are not continuous; only these three event types are mapped, so
        /// a lookup with any other type throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<TSQ.EventType, TabType> EventTypeToTabType = new Dictionary<TSQ.EventType, TabType>
        {
            { TSQ.EventType.Spike,      TabType.VOLTAGE_SPIKE       },
            { TSQ.EventType.Inrush,     TabType.CURRENT_INRUSH      },
            { TSQ.EventType.SagSwell,   TabType.VOLTAGE_UO          }
        };

        /// <summary>
        /// Continuous-file counterpart of EventTypeToTabType, with the same three keys, mapping to
        /// the CW tab types.
        /// </summary>
        private static readonly Dictionary<TSQ.EventType, TabType> EventTypeToCWTabType = new Dictionary<TSQ.EventType, TabType>
        {
            { TSQ.EventType.Spike,      TabType.CW_VOLTAGE_SPIKE     },
            { TSQ.EventType.Inrush,     TabType.CW_CURRENT_INRUSH    },
            { TSQ.EventType.SagSwell,   TabType.CW_VOLTAGE_UO        }
        };

        /// <summary>
        /// Only WAVE and RMS have a display mode here, so GetEventCodes with any other second
        /// qualifier throws on a continuous file.
        /// </summary>
        private static readonly Dictionary<SECOND_QUALIFIER, CWEventTab.DisplayMode> QualifierToDisplayMode = new Dictionary<SECOND_QUALIFIER, CWEventTab.DisplayMode>
        {
            { SECOND_QUALIFIER.WAVE,    CWEventTab.DisplayMode.Waveform },
            { SECOND_QUALIFIER.RMS,     CWEventTab.DisplayMode.RMS      }
        };

        //Edited for V3.2.1
        private EventRecords.EventRecord[] GetEventRecords(PQSDetails TheDetails, TSQ.EventType TheType)
        {
            // The cast runs before the branch, so File must be a TSQFile even when the continuous
            // path is taken.
            TSQFile theTSQFile = (TSQFile)File;
            PQSEventSelection.Entry[] entries = TheDetails.Event.Events[TheType].Entries;
            EventRecords.EventRecord[] result;
            if (!File.IsContinuous())
            {
                result = theTSQFile.GetEventRecords(TheType);
            }
            else
            {
                // Continuous files: the events come from the CW event tab of the matching type,
                // found among the MyTab pages of the tab control rather than read from the file.
                result = PQSEventSelector.FindCWEventTab(TabControl.TabPages.Cast<TabPage>().ToArray().Where(TabPage => TabPage is MyTab).Cast<MyTab>().ToArray(), EventTypeToCWTabType[TheType]).GetEvents();
            }

            // Numbers of the checked entries; a number listed twice collapses to one.
            HashSet<int> selected = new HashSet<int>(entries.Where(Entry => Entry.Checked).Select(Entry => Entry.Number));
            // Keeps the source order and drops unchecked events; for example, if entries 2 and 5
            // are checked, only the records numbered 2 and 5 are returned.
            return result.Where(EventRecord => selected.Contains(EventRecord.GetEventNumber())).ToArray();
        }

        //Edited for V3.2.1
        private QuantityUUID[] GetEventCodes(PQSDetails TheDetails, TSQ.EventType TheType, SECOND_QUALIFIER TheSecondQualifier)
        {
            PQSEventSelection eventSelection = TheDetails.Event.Events;
            TabType tabType;
            List<QuantityUUID> codes;

            List<QuantityUUID> result = new List<QuantityUUID>();

            if (!File.IsContinuous())
            {
                tabType = EventTypeToTabType[TheType];
                // Spikes have no RMS codes: for VOLTAGE_SPIKE with RMS nothing is added, so the
                // RMS group for spikes is empty.
                if (tabType != TabType.VOLTAGE_SPIKE || TheSecondQualifier != SECOND_QUALIFIER.RMS)
                {
                    // The boolean asks the map for RMS codes, and each returned code is then
                    // stamped with the requested second qualifier so later steps can tell waveform
                    // codes from RMS codes.
                    codes = EventTab.GetMap(File, tabType, TheSecondQualifier == SECOND_QUALIFIER.RMS).Codes;
                    foreach (QuantityUUID code in codes)
                    {
                        code.SecondQualifier = TheSecondQualifier;
                    }
                    result.AddRange(codes);
                }
            }
            else
            {
                tabType = EventTypeToCWTabType[TheType];
                if (tabType != TabType.CW_VOLTAGE_SPIKE || TheSecondQualifier != SECOND_QUALIFIER.RMS)
                {
                    // Same as the non-continuous branch, but the CW map is keyed by display mode
                    // instead of an RMS flag.
                    codes = CWEventTab.GetMap(File, tabType, QualifierToDisplayMode[TheSecondQualifier]).Codes; 
                    foreach (QuantityUUID code in codes)
                    {
                        code.SecondQualifier = TheSecondQualifier;
                    }
                    result.AddRange(codes);
                }
            }

            // Power, energy and harmonics codes are never graphed on event pages.
            return result
                .Where(Code => Code.Qualifier != QUALIFIER.POWER 
                            && Code.Qualifier != QUALIFIER.ENERGY 
                            && Code.Qualifier != QUALIFIER.HARMONICS)
                .ToArray();
        }

        //Added for V3.2.1
        private QuantityUUID[][] GetEventCodeGroups(PQSDetails TheDetails, TSQ.EventType TheType, out string[] TheGroupLabels)
        {
            // Index 0 is the waveform group and index 1 the RMS group; Add walks codes and labels
            // by the same index, so the two arrays must stay parallel.
            QuantityUUID[] waveformCodes = GetEventCodes(TheDetails, TheType, SECOND_QUALIFIER.WAVE);
            QuantityUUID[] rmsCodes = GetEventCodes(TheDetails, TheType, SECOND_QUALIFIER.RMS);
            TheGroupLabels = new string[] { null, "RMS" }; //No group label for waveform.

            return new QuantityUUID[][] { waveformCodes, rmsCodes };
        }

        //Edited for V3.2.1
        private DataEventThreshold[] GetEventThresholds(PQSDetails TheDetails, TSQ.EventType TheType)
        {
            PQSEventSelection eventSelection = TheDetails.Event.Events;
            PQSEventSelection.Group group = eventSelection[TheType];
            PQProFramework.PrecisionTable precisionTable = File.GetPrecisionTable();

            // Row 0 of the parsed threshold table is the header, and each further row holds one
            // value per header column.
            PQSTable table = PQSTable.CreateTable(group.ThresholdLines, "|", true);
            PQSTableRow headerRow = table.Rows[0];
            PQSTableRow[] minmaxRows = table.Rows.Skip(1).ToArray();
            PQSTableCell minmaxCell;
            int rowIndex;
            double unscaledValue;
            string unscaledUnit;
            string unit;
            DataEventThreshold eachThreshold;
            List<DataEventThreshold> allThreshold = new List<DataEventThreshold>();

            foreach (PQSTableRow eachRow in minmaxRows)
            {
                // Each data row must have at least as many cells as the header row, or the cell
                // lookup throws.
                for (int eachIndex = 0; eachIndex < headerRow.Cells.Count; eachIndex++)
                {
                    PQSTableCell headerCell = headerRow.Cells[eachIndex];
                    minmaxCell = eachRow.Cells[eachIndex];

                    // The header text, minus its first character, must parse as an integer; this
                    // becomes the threshold's row index.
                    rowIndex = Convert.ToInt32(headerCell.Text.Substring(1));
                    string[] data = minmaxCell.Text.Split(' ');
                    unscaledValue = Convert.ToDouble(data[0]);
                    unscaledUnit = data[1];

                    unit = precisionTable.GetUnit(unscaledUnit);
                    // Row index 4 takes its unit from GetUnit4 instead of GetUnit.
                    if (rowIndex == 4) unit = precisionTable.GetUnit4(unscaledUnit);
                    // Only kilo prefixes are rescaled. For example, "1.2" in a kilo unit becomes
                    // 1200 when the target unit has no kilo prefix. If the units differ but both
                    // or neither are kilo, only the unit name changes.
                    if (unscaledUnit != unit)
                    {
                        if (precisionTable.isKilo(unscaledUnit) && !precisionTable.isKilo(unit)) unscaledValue *= 1000.0;
                        if (!precisionTable.isKilo(unscaledUnit) && precisionTable.isKilo(unit)) unscaledValue /= 1000.0;
                        unscaledUnit = unit;
                    }

                    // One threshold is produced per cell, so a table with 2 data rows and 3
                    // columns yields 6 thresholds.
                    eachThreshold = new DataEventThreshold(rowIndex, unscaledValue, unscaledUnit);
                    allThreshold.Add(eachThreshold);
                }
            }

            return allThreshold.ToArray();
        }

        //Edited for V3.2.1
        private DataResult GetEventResult(QuantityUUID TheCode, PQSDetails TheDetails, EventRecords.EventRecord TheEventRecord, DataEventThreshold[] TheEventThresholds, Action<int> Report)
        {
            PQSEventSelection eventSelection = TheDetails.Event.Events;
            // Always true, so FormatEvent is told to disable inrush thresholds for every code.
            bool disableInrushThresholds = true;

            DataEventThreshold[] inrushThresholds = null;
            // Thresholds go only to RMS current codes on inrush tabs and to RMS voltage codes on
            // sag/swell tabs. A code's tab type fits at most one of the two tests, so the ?? below
            // picks whichever was set, or null.
            if ((TheCode.TabType == TabType.CURRENT_INRUSH || TheCode.TabType == TabType.CW_CURRENT_INRUSH)
             && (TheCode.Quantity == QUANTITY.CURRENT && TheCode.SecondQualifier == SECOND_QUALIFIER.RMS))
            {
                inrushThresholds = TheEventThresholds;
            }

            DataEventThreshold[] sagSwellThresholds = null;
            if ((TheCode.TabType == TabType.VOLTAGE_UO || TheCode.TabType == TabType.CW_VOLTAGE_UO)
             && (TheCode.Quantity == QUANTITY.VOLTAGE && TheCode.SecondQualifier == SECOND_QUALIFIER.RMS))
            {
                sagSwellThresholds = TheEventThresholds;
            }

            DataRequestResult theDataRequestResult;
            switch (TheCode.TabType)
            {
                case TabType.VOLTAGE_SPIKE:
                case TabType.CURRENT_INRUSH:
                case TabType.VOLTAGE_UO:
                    {
                        // The file's wave data is indexed from zero, so event number 3 is read at
                        // index 2.
                        theDataRequestResult = File.GetWaveData(TheCode, TheEventRecord.GetEventNumber() - 1, Constants.I4Mode.Default, null, Report);
                        // OnCheck is called once for each result fetched, in both branches.
                        OnCheck(EventArgs.Empty);
                        return Formatter.FormatEvent(File, TheCode, TheEventRecord, inrushThresholds ?? sagSwellThresholds , disableInrushThresholds, theDataRequestResult.Data.YData, theDataRequestResult.RatedValue);
                    }
                case TabType.CW_VOLTAGE_SPIKE:
                case TabType.CW_CURRENT_INRUSH:
                case TabType.CW_VOLTAGE_UO:
                    {
                        // CW events carry their own data, so the record must be a CWEventRecord or
                        // the cast throws.
                        theDataRequestResult = ((CWEventRecord)TheEventRecord).GetRequestResult(TheCode);
                        OnCheck(EventArgs.Empty);
                        return Formatter.FormatEvent(File, TheCode, TheEventRecord, inrushThresholds ?? sagSwellThresholds , disableInrushThresholds, theDataRequestResult.Data.YData, theDataRequestResult.RatedValue);
                    }
                default: throw new NotSupportedException(string.Format("The tab type '{0}' is not supported.", TheCode.TabType));
            }
        }

        //Added for V3.2.1
        private void GetEventABCResults(QuantityUUID[] TheCodes, PQSDetails TheDetails, XImage TheLogo, ref int TheIndex, 
                                        EventRecords.EventRecord TheEventRecord, DataEventThreshold[] TheEventThresholds, string TheGroupLabel,
                                        out DataResult TheResultA, out DataResult TheResultB, out DataResult TheResultC)
        {
            PQSLayoutDetails layout = TheDetails.Layout;
            PQSTitleDetails title = TheDetails.Title;
            PQSEventSelection eventSelection = TheDetails.Event.Events;

            // True when channel 4 is among the event's channels, for any event type.
            bool spikeInNeutral = TheEventRecord.GetChannelNumbers().Contains(4);
            DataResult resultABC;
            bool isAEmpty, isOtherEmpty;
            List<DataResult> resultsABC = new List<DataResult>();

            TheResultA = null;
            TheResultB = null;
            TheResultC = null;

            // Codes are consumed from TheIndex until three non-empty results are found or the
            // codes run out. Because TheIndex is passed by ref, the caller resumes after the last
            // code read. For codes c0 to c5 with c1 empty, the first call yields c0, c2 and c3 and
            // leaves TheIndex at 4; the next call yields c4 and c5, with C left null.
            while (TheIndex < TheCodes.Length && resultsABC.Count < 3)
            {
                if (spikeInNeutral && TheCodes[TheIndex].Quantity == QUANTITY.LL_VOLTAGE)
                {
                    TheIndex++; //Skip negative LL voltage for spikes in neutral
                    continue;
                }

                // Progress from individual data fetches is discarded here; Add reports progress
                // once per event instead.
                resultABC = GetEventResult(TheCodes[TheIndex], TheDetails, TheEventRecord, TheEventThresholds, (int value) => {});
                TheIndex++;

                // Creating the page here only tests whether this single result would be empty.
                // The page itself is discarded, and any empty result is left out of the A/B/C
                // slots.
                PQSEventGraphsPage.Create(  TheLogo, title.Title, layout.PageNumbers, layout.Traces,
                                            TheEventRecord.GetEventNumber(), TheEventRecord.GetDisplayedType(), TheEventRecord.GetEventTriggerTime(),
                                            TheEventRecord.GetChannelNumbers(), TheGroupLabel,
                                            resultABC, null, null,
                                            out isAEmpty, out isOtherEmpty, out isOtherEmpty);

                // Only the first slot's emptiness counts, since resultABC was passed as result A.
                if (!isAEmpty)
                {
                    resultsABC.Add(resultABC);
                }
            }

            // Slots that were not filled stay null. With no non-empty codes left, all three are
            // null and the caller adds no page.
            if (resultsABC.Count >= 1) TheResultA = resultsABC[0];
            if (resultsABC.Count >= 2) TheResultB = resultsABC[1];
            if (resultsABC.Count >= 3) TheResultC = resultsABC[2];
        }

        //Edited for V3.2.1
        public override void Add(PQSCreator TheCreator, PQSDetails TheDetails, XImage TheLogo, Action<int> Report)
        {
            PQSLayoutDetails layout = TheDetails.Layout;
            PQSTitleDetails title = TheDetails.Title;
            PQSEventSelection eventSelection = TheDetails.Event.Events;

            // This fixed array sets the order in which event types appear in the report.
            TSQ.EventType[] sortedEventTypes 
                = new TSQ.EventType[] { TSQ.EventType.Spike, TSQ.EventType.Inrush, TSQ.EventType.SagSwell}; //Events must be sorted by type.

            // Nothing is added unless the layout enables events, and each type also needs its
            // group checked.
            if (layout.Events)
            {
                foreach (TSQ.EventType type in sortedEventTypes)
                {
                    PQSEventSelection.Group group = eventSelection[type];
                    if (group.Checked)
                    {
                        EventRecords.EventRecord[] eventRecords = GetEventRecords(TheDetails, type);
                        QuantityUUID[][] waveRMSCodeGroups = GetEventCodeGroups(TheDetails, type, out string[] groupLabels);
                        DataEventThreshold[] eventThresholds = GetEventThresholds(TheDetails, type);

                        //Create Event Tables Page
                        PQSEventTablesPage[] tablePages = PQSEventTablesPage.Create(TheLogo, title.Title, layout.PageNumbers, group);
                        // Each type's table pages come before all of its graph pages.
                        TheCreator.Pages.AddRange(tablePages);

                        //Edited for V3.2.1
                        //Print pages page for each wave form and RMS groups, and for each event.
                        int eachIndex = 0, eventNumber = eventRecords.Length;
                        foreach (EventRecords.EventRecord eventRecord in eventRecords)
                        {
                            // For each event, all waveform pages come first, followed by all RMS
                            // pages.
                            for (int groupIndex = 0; groupIndex < waveRMSCodeGroups.Length; groupIndex++)
                            {
                                QuantityUUID[] eachRVMSCodes = waveRMSCodeGroups[groupIndex];
                                string eachGroupLabel = groupLabels[groupIndex];

                                //Create pages for each code.
                                int index = 0;
                                // The loop ends because GetEventABCResults always advances index
                                // by at least one while codes remain.
                                while (index < eachRVMSCodes.Length)
                                {
                                    GetEventABCResults(eachRVMSCodes, TheDetails, TheLogo, ref index, eventRecord, 
                                                       eventThresholds, eachGroupLabel, out DataResult waveFormResultA, out DataResult waveFormResultB, out DataResult waveFormResultC);
                                    // A page is added only when at least one slot is filled, so
                                    // codes that all came back empty add no page.
                                    if (waveFormResultA != null || waveFormResultB != null || waveFormResultC != null)
                                    {
                                        PQSEventGraphsPage eventGraph = PQSEventGraphsPage.Create(TheLogo, title.Title, layout.PageNumbers, layout.Traces,
                                                                    eventRecord.GetEventNumber(), eventRecord.GetDisplayedType(), eventRecord.GetEventTriggerTime(),
                                                                    eventRecord.GetChannelNumbers(), eachGroupLabel,
                                                                    waveFormResultA, waveFormResultB, waveFormResultC,
                                                                    out bool isAEmpty, out bool isBEmpty, out bool isCEmpty);
                                        TheCreator.Pages.Add(eventGraph);
                                    }
                                }
                            }

                            // Reports the zero-based index of the finished event against the
                            // total; the count restarts for each event type.
                            ProgressHelper.ReportProgress(eachIndex, eventNumber, Report);
                            eachIndex++;
                        }
                    }
                }
            }
        }
    }
}
