/*
 * Handles the results that the open File object reports through its WorkComplete event. Each
 * result is routed by its quantity and tab type to the matching waveform, event, vector or RMS
 * tab, or to housekeeping such as reopening a compressed file. For demand and cost RMS results,
 * the handler first rescales YData in place using period costs from demandForm. Pending tab
 * requests wait in wantsDataQueue as triples of method name, tab and extra info, and each result
 * that does not throw starts at most one of them, so requests run one after another. The form also
 * builds stepped demand x-axis data and re-wires an RMS tab when its type changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using static PowerView2.QuantityUUID;



namespace PowerView2
{
    public partial class Form1 : Form
    {

        #region Events
        /**
         * Event handler for when an instance of File sends a WorkCompleteEventArgs. This is one
         * of the program's fundamentals. This is the result of a lot of events.
         * 
         * @param3 wc : holds the resulting data of the dispatched event
         */ 
        private void Form1_WorkComplete(object sender, WorkCompleteArgs wc)
        {
            // An ERROR result carries its exception in extraInfo and is rethrown here, so the
            // status strip, fileReturned and StartNextCommand at the end of this handler are
            // skipped. An extraInfo that is not an Exception fails at the cast instead.
            if (wc.code.quantity == QUANTITY.ERROR)
            {
                throw (Exception)wc.extraInfo;
            }
            else if (wc.code.tabtype == TABTYPE.WAVEFORM)
            {
                // The result goes to the tab at tabIndex, not the selected tab, so tabIndex must
                // still point at the tab that asked for this data.
                WaveTab wt = (WaveTab)graphTab.TabPages[tabIndex];
                // wantsDataQueue mixes names, tabs and extra info, so Contains is true while
                // another request for this same tab is still queued, and the tab is then told to
                // wait.
                if (wantsDataQueue.Contains(wt))
                {
                    wt.MakeWait();
                }
                // file.time holds day counts from 1899-12-30, so adding the last entry to that
                // base gives its DateTime. The vector branch does the same with the entry at
                // recordNum.
                wt.ChangeYData(right, wc.YData, file.getNumWave(), file.getNumSamples(), file.getCurrentTime(),
                    new DateTime(1899, 12, 30).AddDays(file.time.Last()), file.getInterval(), wc.unit, wc.unit4);
                wt.Cursor = Cursors.Default;
                if (wc.code.qualifier == QUALIFIER.HARMONICS)
                {
                    wt.SetHarmAngles(file.GetHarmAngles(), right);
                }
            }
            else if (wc.code.tabtype == TABTYPE.CURRENT_INRUSH || wc.code.tabtype == TABTYPE.VOLTAGE_UO || wc.code.tabtype == TABTYPE.VOLTAGE_SPIKE)
            {
                EventTab et = (EventTab)graphTab.TabPages[tabIndex];
                if (wantsDataQueue.Contains(et))
                {
                    et.MakeWait();
                }
                et.ChangeYData(wc.YData, wc.code, right, wc.unit, wc.unit4, file.GetNumEventSamples(wc.code.tabtype), wc.channel);
                et.Cursor = Cursors.Default;
                if (wc.code.qualifier == QUALIFIER.HARMONICS)
                {
                    et.SetHarmAngles(file.GetHarmAngles(), right);
                }
            }
            else if (wc.code.tabtype == TABTYPE.VECTOR)
            {
                VectorTab vt = (VectorTab)graphTab.TabPages[tabIndex];
                vt.setVectors(wc.YData, new DateTime(1899, 12, 30).AddDays(file.time[wc.recordNum]));
            }
            else if (wc.code.quantity == QUANTITY.COMPRESS)
            {
                // Both handlers are detached before Close so the old File no longer reaches this
                // form. A new File on the same path is then opened through OpenFiles, and the end
                // of this handler still runs afterwards.
                file.WorkComplete -= Form1_WorkComplete;
                file.progressToReport -= Form1_progressToReport;
                file.Close();
                menuStrip1.Enabled = true;
                graphTab.Enabled = true;
                file = new File(file.path);
                OpenFiles();
            }
            else if (wc.code.quantity == QUANTITY.SEGMENT)
            {
                statusStrip1.Visible = false;
                graphTab.Enabled = true;
            }
            else if (wc.code.quantity == QUANTITY.CANCELLED)
            {
                // Cancellation acts on the selected tab, not on the tab at tabIndex.
                MyTab mt = (MyTab)graphTab.SelectedTab;
                mt.ReverseAllEngines(right);
            }
            else if (wc.code.quantity == QUANTITY.CONT_XAXIS)
            {
                // The file's error text is shown only when it is non-empty and showScrub is set.
                if (file.errorMessage.Length != 0 && showScrub)
                {
                    MessageBox.Show(file.errorMessage);
                }
            }
            else
            {
                statusStrip1.Visible = false;

                Refresh();
                RMSTab rt = (RMSTab)graphTab.TabPages[tabIndex];

                if (wc.code.qualifier == QUALIFIER.DEMAND || wc.code.qualifier == QUALIFIER.COST)
                {
                    rt.SetXAxisLabel(demandForm.getInterval()
                        + "min " + rm.GetString("Integration"));
                    if (wc.code.qualifier == QUALIFIER.COST && wc.code.second_qualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION)
                    {
                        // YData holds GetFakeIChan()+1 channels back to back, each onePlaceOver
                        // points long, so point i of channel c sits at i + c * onePlaceOver.
                        // divisions is the integration length times 60 over the file interval,
                        // rounded; an integration of 15 with an interval of 60 gives 15 points per
                        // period.
                        float constant = wc.YData[0];
                        int index = 0;
                        int divisions = (int)Math.Round(demandForm.getInterval()
                            * 60 / file.getInterval());
                        // When the recording does not start on an integration boundary, the
                        // leading run of values equal to YData[0] is the partial first period.
                        // index ends at the first point whose value differs. If every value equals
                        // the first, the while loop stops at the end of the first channel.
                        if (file.getStartTime().Minute % demandForm.getInterval() != 0)
                        {
                            while (index < wc.YData.Length / (file.GetFakeIChan() + 1) && constant == wc.YData[index])
                            {
                                index++;
                            }
                        }

                        DateTime currentTime = file.getStartTime();
                        int channelsInRMS = file.GetFakeIChan() + 1;
                        int onePlaceOver = wc.YData.Length / channelsInRMS;

                            int integration = demandForm.getInterval();
                            int mlTillNextInterval = integration - (currentTime.Minute % integration);
                            for (int i = 0; i < index; i++) //index is equal to on RMS period
                            {
                                // 60f / mlTillNextInterval is float division. With 8 minutes left
                                // it gives 7.5, so the cost is divided by 7.5.
                                float costPerMinute = demandForm.GetCost(currentTime) / (60f / mlTillNextInterval);
                               
                                for (int channel = 0; channel < channelsInRMS; channel++)
                                {
                                    wc.YData[i + channel * onePlaceOver] *= costPerMinute;
                                }
                            }
                            // The loop above scales the partial first period. When the start is on
                            // a boundary, index stays 0 and the loop does nothing, but currentTime
                            // still moves on by one integration.
                            currentTime = currentTime.AddMinutes(integration);
                        for (int i = index; i < onePlaceOver; i += divisions)
                        {
                            // 60 / integration is integer division: an integration of 15 gives 4,
                            // so each period's cost is divided by 4.
                            float costPerDivisions = demandForm.GetCost(currentTime)
                                / (60 / integration);
                            // Both branches clamp divisions so that the last block ends exactly at
                            // onePlaceOver. Because divisions is also the loop step, i then
                            // reaches onePlaceOver and the loop ends. For example, onePlaceOver
                            // 40, divisions 15 and i at 30 give divisions 10.
                            if (divisions > onePlaceOver)
                            {
                                //if there are more divisions than RMS points, multiply all rms points by constant
                                divisions = onePlaceOver - i;
                            }
                            else if (i + divisions > onePlaceOver) //make sure it won't throw an exception
                            {
                                divisions = onePlaceOver - i;
                            }
                            

                            for (int channel = 0; channel < channelsInRMS; channel++) //for all channels in RMS
                            {
                                for (int j = 0; j < divisions; j++) //for all of the divisions between one integration point and the nex
                                {
                                    wc.YData[i + channel * onePlaceOver + j] *= costPerDivisions;
                                }
                            }
                            currentTime = currentTime.AddMinutes(integration);
                        }
                    }
                }
                if (wc.code.qualifier == QUALIFIER.HARMONICS)
                {
                    rt.ChangeYData(right, wc.YData, wc.ratedValue, wc.unit, wc.unit4, file.getNumSamples(),
                        file.getNumWave(), file.GetNumRecord());
                }
                else if (wc.code.second_qualifier == SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION)
                {
                    if (!(bool)wc.extraInfo)
                    {
                        // Element 0 of the returned list holds the point count of each period, and
                        // element 3 holds one value per period. The points of each period are
                        // scaled in turn by that period's value divided by 60 over the integration
                        // length. An extraInfo of true skips all of this scaling.
                        ArrayList periodsAndLength = demandForm.getTimesRunThroughPeriods(file.getStartTime(), file.getEndTime());
                        List<int> numberOfPoints = (List<int>)periodsAndLength[0];
                        List<float> pointsValue = (List<float>)periodsAndLength[3];
                        int channelsInRMS = file.GetFakeIChan() + 1;
                        int onePlaceOver = wc.YData.Length / channelsInRMS;
                        int integrationLength = demandForm.getInterval();
                        int index = 0; //first plot where you are going from
                        int position = 0; //plot for database
                        int mlTillNextInterval = integrationLength - file.getStartTime().Minute % integrationLength;
                        float costPerMinute = pointsValue[0] / (60f / integrationLength);
                        while (index < numberOfPoints.Count)
                        {
                            for (int i = 0; i < numberOfPoints[index]; i++)
                            {
                                for (int channel = 0; channel < channelsInRMS; channel++)
                                {
                                    wc.YData[position + channel * onePlaceOver] *= costPerMinute;
                                }
                                position++;
                            }
                            index++;
                            // The first rate uses float division and later rates use integer
                            // division. They agree when the integration length divides 60: 15
                            // gives 4 both ways, while 7 gives 8.57 against 8.
                            costPerMinute = pointsValue[index] / (60 / integrationLength);
                        }

                        // When the start minute is on a boundary, mlTillNextInterval equals the
                        // integration length and the factor is 1; minute 30 with 15 gives 15 - 0 =
                        // 15.
                        if (mlTillNextInterval != 0)
                        {
                            for (int channel = 0; channel < channelsInRMS; channel++)
                            {
                                // This scales the first point of each channel by the share of the
                                // first period that is actually recorded, using float division.
                                // For example, 8 / 15 gives a factor of about 0.53.
                                wc.YData[channel * onePlaceOver] *= (float)mlTillNextInterval / integrationLength;
                            }
                        }
                    }
                    // Here the point count passed is the per-channel length of YData, not the
                    // file's record count, and the right-side flag is always false.
                    rt.ChangeYData(false, wc.YData, wc.ratedValue, wc.unit, wc.unit4, file.getNumWave() > 12,
                        wc.YData.Length / (file.GetFakeIChan() + 1));
                }
                else
                {
                    // DoEvents lets pending window messages run, and GC.Collect forces a
                    // collection before the new data is handed to the tab.
                    Application.DoEvents();
                    GC.Collect();
                    if (wantsDataQueue.Contains(rt))
                    {
                        rt.MakeWait();
                    }
                    rt.ChangeYData(right, wc.YData, wc.ratedValue, wc.unit, wc.unit4, file.getNumWave() > 12,
                        file.GetNumRecord());
                }
                if (wc.code.quantity == QUANTITY.TDD)
                {
                    pf.SetAutoRatedI(file.GetAutoRatedI());
                }
                bool doIt = false;
                QuantityUUID leftSide = rt.getLeftSide();
                QuantityUUID rightSide = rt.getRightSide();
                // A side whose quantity and qualifier are both zero can supply the form-wide
                // voltMax, and a plain CURRENT side can supply ampMax. This happens only while
                // that form value is still 0 and the tab reports a positive maximum, so the first
                // such tab fixes each value.
                if ((leftSide.quantity == 0 && leftSide.qualifier == 0) || (rightSide.quantity == 0 && rightSide.qualifier == 0))
                {
                    if (voltMax == 0 && rt.voltMax > 0) { voltMax = rt.voltMax; doIt = true; }
                }
                if ((leftSide.quantity == QUANTITY.CURRENT && leftSide.qualifier == 0) ||
                    (rightSide.quantity == QUANTITY.CURRENT && rightSide.qualifier == 0))
                {
                    if (ampMax == 0 && rt.ampMax > 0) { ampMax = rt.ampMax; doIt = true; }
                }
                if (doIt)
                {
                    // A newly adopted maximum is pushed to every WaveTab, EventTab and VectorTab
                    // whose maxes differ. GetType is compared exactly, so subclasses of these
                    // types are not matched.
                    foreach (MyTab mt in myTabs)
                    {
                        if ((mt.voltMax != voltMax || mt.ampMax != ampMax) && (mt.GetType() == typeof(WaveTab)
                            || mt.GetType() == typeof(EventTab) || mt.GetType() == typeof(VectorTab)))
                        {
                            mt.setMaxes(voltMax, ampMax);
                        }
                    }
                }
            }
            // Reached by every branch that does not throw, including COMPRESS after reopening.
            statusStrip1.Visible = false;
            fileReturned = true;
            StartNextCommand();
        }
        private void StartNextCommand()
        {
            // Items are queued in threes: method name, tab, then extra info. All three are
            // dequeued together, and the named method of this form is invoked with the tab and
            // extra info as its two arguments, so an enqueue that breaks this order or count
            // misaligns every later request.
            if (wantsDataQueue.Count > 0)
            {
                string methodName = (string)wantsDataQueue.Dequeue();
                MyTab tab = (MyTab)wantsDataQueue.Dequeue();
                Type type = GetType();
                object extraInfo = wantsDataQueue.Dequeue();
                type.InvokeMember(methodName, BindingFlags.InvokeMethod, null, this, new object[2] { tab, extraInfo });
            }
        }
        #endregion
        private double[] CreateXAxisForDemand(DateTime start, int integrationLength, int numberOfPeriods)
        {
            // Builds step x values in day units, with each period contributing two equal values.
            // With numberOfPeriods 3 the result is x0, x0, x0+d, x0+d, x0+2d, x0+2d, where x0 is
            // the start in days from 1899-12-30. numberOfPeriods must be at least 1, because
            // xData[0] is written unconditionally.
            double[] xData = new double[numberOfPeriods * 2];
            // Multiplying by this constant is the same as dividing by 1440, so an integration
            // length of 15 gives about 0.0104.
            double integration = integrationLength * 0.0006944444444444445;
            xData[0] = (start - new DateTime(1899, 12, 30)).TotalDays;
            xData[1] = xData[0];
            for (int i = 2; i < numberOfPeriods * 2; i += 2)
            {
                xData[i] = xData[i - 1] + integration;
                xData[i + 1] = xData[i];
            }
            return xData;
        }
        private void EventAnnotation_Click(Object sender, TabChangeTypeArgs tc)
        {
            // tc.index 0 leaves the tab as it is; 1 turns the sender into a waveform tab and 2
            // into an event tab, both reusing the same object. The RMS handlers and tabPage2's
            // Enter handler are detached first, so NewTabSelected is not raised while the tab is
            // moved or removed, and Enter is attached again at the end.
            if (tc.index != 0)
            {
                RMSTab prevTab = (RMSTab)sender;
                prevTab.changeType -= EventAnnotation_Click;
                prevTab.wantsData -= RMS_wantsData;
                tabPage2.Enter -= NewTabSelected;
                int index = graphTab.TabPages.IndexOf(prevTab);
                GetIndexOfLastModified(tc.index);
                if (tc.index == 1)
                {
                    // The cast requires the sender's runtime type to be a WaveTab; otherwise it
                    // throws InvalidCastException.
                    WaveTab wt = (WaveTab)prevTab;
                    wt.wantsData += Wave_wantsData;
                    wt.fileDragDropped += tabPage1_fileDragDropped;
                    wt.wantsFreq += Tab_wantsFreq;
                    wt.WantsUnitChange += myTab_WantsUnitChange;
                    changeOrder(wt, index);
                }
                else if (tc.index == 2)
                {
                    EventTab et = (EventTab)prevTab;
                    et.wantsData += Event_wantsData;
                    et.fileDragDropped += tabPage1_fileDragDropped;
                    et.wantsFreq += Tab_wantsFreq;
                    et.WantsUnitChange += myTab_WantsUnitChange;
                    et.SetHints(pf.IsHintChecked());
                    et.SetGraphSettings(pf.GetGridSettings(),
                       pf.GetDBFont(), pf.GetGraphFont(), pf.GetDBFontColor(), pf.GetGraphFontColor());
                    if (tc.rush + tc.sag + tc.spike > 0)
                    {
                        int numWaves = 0, numRush = 0, numSpike = 0, numSag = 0;
                        // Existing EventTabs are counted by event type: 2 is inrush, 3 is spike
                        // and anything else is sag. All other tabs except VectorTabs count as
                        // waves.
                        foreach (MyTab mt in myTabs)
                        {
                            if (mt.GetType() == typeof(EventTab))
                            {
                                if (mt.getEventType() == 2)
                                    numRush++;
                                else if (mt.getEventType() == 3)
                                    numSpike++;
                                else
                                    numSag++;
                            }
                            else if (mt.GetType() != typeof(VectorTab))
                            {
                                numWaves++;
                            }
                        }
                        // Event indices run inrush, then spike, then sag: with rush 2, spike 1 and
                        // sag 3, indices 0 and 1 are inrush, 2 is spike and 3 to 5 are sag. A
                        // spike is placed after the waves and existing spikes, an inrush after
                        // those and existing inrushes, and a sag after all of them; with 2 waves,
                        // 1 spike and 1 inrush, a new spike goes to position 3 and a new inrush to
                        // 4.
                        if (tc.eventIndex < tc.rush)
                        {
                            et.Text = rm.GetString("Inrush") + " - " + (numRush + 1);
                            changeOrder(et, numWaves + numSpike + numRush);
                        }
                        else if (tc.eventIndex < tc.rush + tc.spike)
                        {
                            et.Text = rm.GetString("Spike") + " - " + (numSpike + 1);
                            changeOrder(et, numWaves + numSpike);
                        }
                        else
                        {
                            et.Text = rm.GetString("Sag") + " - " + (numSag + 1);
                            changeOrder(et, numWaves + numSpike + numRush + numSag);
                        }

                        et.setNumEvents(tc.rush, tc.sag, tc.spike);
                        et.setMaxes(voltMax, ampMax);
                        // Convert.ToBoolean makes any nonzero tc.file true. The RMS handlers are
                        // then attached again to prevTab, which is the same object as et.
                        et.GoToEvent(Convert.ToBoolean(tc.file), tc.eventIndex);
                        prevTab.changeType += EventAnnotation_Click;
                        prevTab.wantsData += RMS_wantsData;
                    }
                    else
                    {
                        changeOrder(et, index);
                    }
                    
                       
                }

                // This check runs for both tab kinds: with all three event counts zero, the sender
                // is removed from graphTab in the waveform case as well as the event case.
                if (tc.spike + tc.rush + tc.sag == 0)
                {
                    graphTab.TabPages.Remove(prevTab);
                    prevTab = null;
                    GC.Collect();
                }
                tabPage2.Enter += NewTabSelected;
            }
        }



    }
}
