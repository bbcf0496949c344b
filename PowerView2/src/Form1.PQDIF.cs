/*
 * Exports a chosen time segment of the open logger file as a PQDIF file when the menu item is
 * clicked. A dialog picks the segment. The method then builds, through the pqdif COM object, a
 * container, one data source and one settings record. It adds channel and series definitions for
 * each spike, over/under and inrush event that starts inside the segment, an optional whole-file
 * waveform block, and one RMS value-log block. The samples themselves are requested from this.file
 * through getWaveData and getRMSData, each with a small int array naming the target observation
 * and its first series slot. After each request the method polls the shared pqfin flag while
 * pumping Windows messages. The WorkComplete handler swap at the start, the pqfin reset around
 * each request and the lastOne flag before the final read set the order these calls rely on.
 */
using PQDCOM4Lib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
namespace PowerView2
{
public partial class Form1 : System.Windows.Forms.Form{
  /// <summary>
  /// Runs the whole export inside one UI-thread call. It returns before touching handlers, cursor
  /// or the pqdif field if the dialog is not confirmed with OK. Each wait keeps the window alive
  /// with Application.DoEvents instead of returning, so the method only finishes after the last
  /// getRMSData request has been answered.
  /// </summary>
  private void pQDIFToolStripMenuItem_Click(object sender, EventArgs e)
  {
    SaveSegmentForm saveSegmentForm1 = new SaveSegmentForm();
    MyTab myTab = (MyTab) null;
    // Scans every tab. When several are RMSTab instances the last one wins, and its minimum and
    // maximum dates seed the dialog's range.
    for (int index = 0; index < this.myTabs.Count; ++index)
    {
      if (this.myTabs[index].GetType() == typeof (RMSTab))
        myTab = this.myTabs[index];
    }
    // With no RMS tab, the same fixed constant date is passed for both bounds in place of tab
    // dates; the file's start, end, interval and time are passed either way.
    if (myTab == null)
      saveSegmentForm1.setTimes(this.file.getStartTime(), this.file.getEndTime(), this.file.getInterval(), new DateTime(1492, 10, 10), new DateTime(1492, 10, 10), this.file.time);
    else
      saveSegmentForm1.setTimes(this.file.getStartTime(), this.file.getEndTime(), this.file.getInterval(), myTab.getMinDate(), myTab.getMaxDate(), this.file.time);
    if (saveSegmentForm1.ShowDialog() != DialogResult.OK)
      return;
    // Routes this.file's WorkComplete notifications to workCompletePQDIF for the export. In C#,
    // removing a delegate that is not subscribed does nothing, so the -= is harmless on a repeat
    // run.
    this.file.WorkComplete -= new File.WorkCompleteHandler(this.Form1_WorkComplete);
    this.file.WorkComplete += new File.WorkCompleteHandler(this.workCompletePQDIF);
    this.Cursor = Cursors.WaitCursor;
    // The selected tab index may not map to an entry of myTabs, for example -1 with nothing
    // selected. Any exception from this lookup is swallowed so the export still goes ahead.
    try
    {
      this.myTabs[this.graphTab.SelectedIndex].SetCursor(Cursors.WaitCursor);
    }
    catch (Exception)
    {
    }
    // lastOne stays false until just before the final getRMSData request at the end of the method.
    this.lastOne = false;
    // flag1 records whether channel 4 is on. In every section it decides whether an extra Ch 4
    // voltage channel and Ch 4 current channel are defined after the regular ones.
    bool flag1 = this.file.IsCh4On();
    this.pqdif = new PQDCOM4Class();
    PQDIF_Tags pqdifTags = new PQDIF_Tags();
    this.pqdif.New();
    // The container path is the source file name with its last three characters replaced by pqd,
    // so data.log becomes data.pqd. A name shorter than three characters makes String.Remove throw
    // before anything is written. num1 only positions the data-source record that follows.
    int num1 = this.pqdif.RecordCreateContainer3(this.file.fileName.Remove(this.file.fileName.Length - 3) + "pqd", DateTime.Now, 1, 5, 1, 5);
    // The data source is created at the record after the container. Its index num2 is the base
    // from which the settings position and every observation position are computed.
    int num2 = this.pqdif.RecordCreateDataSource2(num1 + 1, ref pqdifTags.ID_DS_TYPE_MEASURE, ref pqdifTags.ID_VENDOR_ALDELIA, ref pqdifTags.ID_EQUIP_ADVANTECH_ADAM4052, this.file.GetLoggerSerial(), "1.5", this.file.GetLoggerName(), "", "", "");
    int num3 = 0;
    // num3 is filled by reference with the data-source handle. Every channel and series definition
    // below is added through num3.
    this.pqdif.RecordRequestDataSource2(num2, ref num3);
    this.pqdif.DataSourceSetEffective(num3, DateTime.Now);
    // Settings go at position num2 + 1. num5 receives the settings handle used by every
    // SettingsAddChannel2 and trigger call, while the Set calls just below take the record index
    // num4 instead.
    int num4 = this.pqdif.RecordCreateSettings2(num2 + 1);
    int num5 = 0;
    this.pqdif.RecordRequestSettings2(num4, ref num5);
    this.pqdif.SettingsSetEffective(num4, DateTime.Now);
    this.pqdif.SettingsSetInstalled(num4, DateTime.Now);
    this.pqdif.SettingsSetUseCalibration(num4, 56);
    this.pqdif.SettingsSetUseTransducer(num4, 23);
    this.pqdif.SettingsSetNominalFrequency(num4, 50.0);
    // nomVolt is read once and used for the per-series nominal calls that use index 1. The event
    // sections also call GetNomVolt(false) again for the value series handle they get back.
    float nomVolt = this.file.GetNomVolt(false);
    // intList1 gathers the RMS-block channel ids in creation order. queue holds five entries per
    // RMS channel: channel id, series count, value-series code, characteristic tag, and a flag
    // that is 0 for value-log and 1 for waveform channels. intQueue1 holds one pair per quantity,
    // the channel count then the series count, for the read loop at the end.
    List<int> intList1 = new List<int>();
    Queue queue = new Queue();
    List<QuantityUUID> quantityUuidList = new List<QuantityUUID>();
    // This list fixes the order of the RMS channels, of the intQueue1 pairs and of the getRMSData
    // calls. Every entry added here reaches a switch case below that enqueues exactly two ints,
    // which keeps intQueue1 in step with the final loop. A new entry must keep that rule.
    quantityUuidList.Add(new QuantityUUID(QUANTITY.VOLTAGE, QUALIFIER.AC));
    quantityUuidList.Add(new QuantityUUID(QUANTITY.CURRENT, QUALIFIER.AC));
    quantityUuidList.Add(new QuantityUUID(QUANTITY.FREQUENCY));
    quantityUuidList.Add(new QuantityUUID(QUANTITY.WATTS, QUALIFIER.POWER));
    quantityUuidList.Add(new QuantityUUID(QUANTITY.POWER_FACTOR));
    quantityUuidList.Add(new QuantityUUID(QUANTITY.VAR, QUALIFIER.POWER));
    quantityUuidList.Add(new QuantityUUID(QUANTITY.VA, QUALIFIER.POWER));
    quantityUuidList.Add(new QuantityUUID(QUANTITY.THDV, QUALIFIER.THD));
    quantityUuidList.Add(new QuantityUUID(QUANTITY.THDI, QUALIFIER.THD));
    quantityUuidList.Add(new QuantityUUID(QUANTITY.UNBAL_V, QUALIFIER.UNBAL));
    quantityUuidList.Add(new QuantityUUID(QUANTITY.UNBAL_I, QUALIFIER.UNBAL));
    // Runs before any data is requested from the file, so every read below sees the state this
    // call leaves.
    this.file.ChangeScaleToFlat();
    // Phase codes indexed by zero-based channel position: channel i is defined with numArray1[i],
    // so the fake channel counts used below must not exceed four. Connection type 2 swaps in a
    // different set of four codes.
    int[] numArray1 = new int[4]{ 1, 2, 3, 4 };
    if (this.file.GetConnection() == 2)
      numArray1 = new int[4]{ 5, 6, 7, 22 };
    Queue<int> intQueue1 = new Queue<int>();
    // Read as high limits at index i and low limits at i + 4, so the array needs at least eight
    // entries. Ch 4 always uses indexes 3 and 7.
    float[] voltageThresholds = this.file.GetVoltageThresholds();
    // The dialog's bounds filter events by start time, inclusive at both ends. numRecord1 and
    // startRecord1 are only used by the RMS part: as the time-series count and by every getRMSData
    // call.
    DateTime startTime1 = saveSegmentForm1.GetStartTime();
    DateTime endTime1 = saveSegmentForm1.GetEndTime();
    int numRecord1 = saveSegmentForm1.getNumRecord();
    int startRecord1 = saveSegmentForm1.getStartRecord();
    double _numsamples1;
    // All three event sections are skipped when the file reports no events. In that case only the
    // optional waveform block and the RMS block are written.
    if (this.file.getNumberOfEvents() > 0)
    {
      List<VSpike> spikes = this.file.getSpikes();
      // num6 is one observation position counter shared by spikes, sags and inrushes. Each
      // exported event is placed at num2 + num6, and the counter then moves on, so events take
      // consecutive positions in the order spikes, sags, inrushes.
      int num6 = 1;
      foreach (VSpike vspike in spikes)
      {
        // Spikes starting outside the segment add no channels and no observation.
        if (vspike.start >= startTime1 && vspike.start <= endTime1)
        {
          float frequency = this.file.getFrequency(vspike.start);
          // num7 is half the spike cycle count, and it cancels in the spacing, which reduces to 1
          // / (1024 * frequency): about 19.53 microseconds at 50 Hz. A cycle count of 4 gives num7
          // = 2 and a middle element of 2048. A cycle count of zero makes the spacing 0 / 0, which
          // is NaN.
          float num7 = this.file.getSpikeCycles() / 2f;
          _numsamples1 = (double) num7 / (double) frequency / (1024.0 * (double) num7);
          // The same three values, 1, the product 1024 * num7, and the spacing, are stored as the
          // series data of every channel in this spike's observation.
          double[] spikeInfo = new double[3]
          {
            1.0,
            (double) (1024f * num7),
            _numsamples1
          };
          // Channel definitions are added to the same data source for each exported spike, so the
          // data source gains a fresh set of channels per event rather than reusing earlier ones.
          int num8 = this.file.GetFakeVChan();
          List<int> intList2 = new List<int>();
          for (int index = 0; index < num8; ++index)
          {
            // Channel names count from 1, while the phase code and the threshold indexes use the
            // zero-based loop index.
            int num9 = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index + 1) + " Spike Voltage Waveform", (int) numArray1[index], 1, ref pqdifTags.ID_QT_WAVEFORM);
            intList2.Add(num9);
            this.pqdif.SettingsSetTriggerHigh(num5, num9, (double) voltageThresholds[index]);
            this.pqdif.SettingsSetTriggerLow(num5, num9, (double) voltageThresholds[index + 4]);
          }
          // Ch 4 gets the fixed phase code 4 and thresholds 3 and 7 rather than values from the
          // loop index.
          if (flag1)
          {
            int num10 = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Spike Voltage Waveform", 4, 1, ref pqdifTags.ID_QT_WAVEFORM);
            intList2.Add(num10);
            this.pqdif.SettingsSetTriggerHigh(num5, num10, (double) voltageThresholds[3]);
            this.pqdif.SettingsSetTriggerLow(num5, num10, (double) voltageThresholds[7]);
          }
          int num11 = this.file.GetFakeIChan();
          for (int index = 0; index < num11; ++index)
          {
            intList2.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index + 1) + " Spike Current Waveform", (int) numArray1[index], 2, ref pqdifTags.ID_QT_WAVEFORM));
          }
          if (flag1)
          {
            intList2.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Spike Current Waveform", 4, 2, ref pqdifTags.ID_QT_WAVEFORM));
          }
          // The channel ids are handed to the observation record as an int array boxed in an
          // object and passed by reference.
          object Data = (object) intList2.ToArray();
          // Start, trigger and creation times are all the spike start. The observation handle is
          // then requested into _Observation1, and that handle is what the channel and series
          // calls use.
          int num14 = this.pqdif.RecordCreateObservation2(num2 + num6, "Spike Data", (object) vspike.start, (object) vspike.start, 1, (object) vspike.start, ref Data);
          ++num6;
          int _Observation1 = 0;
          this.pqdif.RecordRequestObservation2(num14, ref _Observation1);
          int index1 = 0;
          // index1 counts series-data slots in the order channels were added to intList2, so data
          // goes to slots 0, 1, 2 and so on in the same order as the channels.
          foreach (int _SeriesDefn1 in intList2)
          {
            this.pqdif.ObservationAddChannel2(_Observation1, _SeriesDefn1);
            this.pqdif.SettingsSetConnectType(num3, (uint) this.file.GetConnection());
            this.pqdif.SettingsAddChannel2(num5, _SeriesDefn1, 1);
            // Each channel gets two series: a time series with the instantaneous characteristic,
            // and a value series. The handle returned for the value series is used to set its
            // nominal voltage.
            this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn1, 2, ref pqdifTags.ID_SERIES_VALUE_TYPE_TIME, ref pqdifTags.ID_QC_INSTANTANEOUS, 4);
            int _SeriesValueTypeGUID = this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn1, 6, ref pqdifTags.ID_SERIES_VALUE_TYPE_VAL, ref pqdifTags.ID_QC_NONE, 1);
            this.pqdif.DataSourceSetSeriesDefnNominal(_Observation1, _SeriesDefn1, _SeriesValueTypeGUID, (double) this.file.GetNomVolt(false));
            object SeriesValue = (object) spikeInfo;
            this.pqdif.ObservationAddSeriesData(_Observation1, index1, ref SeriesValue);
            ++index1;
            this.pqdif.ObservationSetSeriesBaseQty2(_Observation1, _SeriesDefn1, 1, 1.0);
            this.pqdif.DataSourceSetSeriesDefnNominal(_Observation1, _SeriesDefn1, 1, (double) nomVolt);
            this.pqdif.SettingsSetTriggerHigh(num5, _SeriesDefn1, (double) voltageThresholds[0]);
            this.pqdif.SettingsSetTriggerLow(num5, _SeriesDefn1, (double) voltageThresholds[4]);
          }
          // pqfin is cleared before the request so the wait below cannot end on the value left by
          // an earlier read.
          this.pqfin = false;
          QuantityUUID quantityUuid = new QuantityUUID(TABTYPE.VOLTAGE_SPIKE, QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE);
          // The event number is spikeNum + 1, widened to long and cast back to int. The int array
          // passes, in order, the channel count, the value 1, the observation handle and the first
          // series slot to fill; voltage starts at slot 0.
          this.file.getWaveData(quantityUuid, (int) ((long) vspike.spikeNum + 1L), 0, (object) new int[4]
          {
            this.file.getNumVChan(),
            1,
            _Observation1,
            0
          });
          // Nothing in this method sets pqfin to true. The loop ends only when a handler run
          // during DoEvents sets it, checking every 50 ms while the window keeps processing
          // messages.
          while (!this.pqfin)
          {
            Thread.Sleep(50);
            Application.DoEvents();
          }
          // The current read reuses the same QuantityUUID with only the quantity changed. Its data
          // starts at slot getNumVChan(), right after the voltage series: with 3 voltage channels,
          // current fills slots 3 to 5.
          quantityUuid.quantity = QUANTITY.CURRENT;
          this.file.getWaveData(quantityUuid, (int) ((long) vspike.spikeNum + 1L), 0, (object) new int[4]
          {
            this.file.getNumIChan(),
            1,
            _Observation1,
            this.file.getNumVChan()
          });
          this.pqfin = false;
          while (!this.pqfin)
          {
            Thread.Sleep(50);
            Application.DoEvents();
          }
        }
      }
      // Sags and swells within the segment follow the spike pattern but can add RMS channels as
      // well as waveform channels.
      List<VSag> sags1 = this.file.getSags();
      foreach (VSag vsag in sags1)
      {
        if (vsag.start >= startTime1 && vsag.start <= endTime1)
        {
          float frequency = this.file.getFrequency(vsag.start);
          int sagCycles = this.file.getSagCycles();
          // As for spikes the cycle count cancels, leaving a spacing of 1 / (256 * frequency),
          // which is 78.125 microseconds at 50 Hz. A sag cycle count of 10 gives a middle element
          // of 2560.
          _numsamples1 = (double) sagCycles / (double) frequency / (256.0 * (double) sagCycles);
          double[] numArray2 = new double[3]
          {
            1.0,
            (double) (256 * sagCycles),
            _numsamples1
          };
          double[] numArray3 = new double[this.file.getSagRMSSamples()];
          // The RMS time axis steps by half a cycle, computed in float and then widened. Starting
          // from -129 steps and adding before each store, the first value is -128 steps: at 50 Hz
          // the step is about 0.01 s, giving -1.28, -1.27 and so on. An RMS sample count of zero
          // leaves the array empty.
          _numsamples1 = 1f / (frequency * 2f);
          double num15 = _numsamples1 * -129.0;
          for (int index = 0; index < numArray3.Length; ++index)
          {
            num15 += _numsamples1;
            numArray3[index] = num15;
          }
          List<int> intList3 = new List<int>();
          // intQueue2 mirrors intList3 with two entries per channel: first 1 for waveform or 0 for
          // RMS, then the value-series code, which is 6 for voltage and 7 for current. It must be
          // filled in exactly the same order as intList3, because the loop below dequeues it in
          // step with that list.
          Queue<int> intQueue2 = new Queue<int>();
          int num16 = this.file.GetFakeVChan();
          for (int index = 0; index < num16; ++index)
          {
            int num17 = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index + 1) + "Over/Under Voltage Waveform", (int) numArray1[index], 1, ref pqdifTags.ID_QT_WAVEFORM);
            intList3.Add(num17);
            intQueue2.Enqueue(1);
            intQueue2.Enqueue(6);
            this.pqdif.SettingsSetTriggerHigh(num5, num17, (double) voltageThresholds[index]);
            this.pqdif.SettingsSetTriggerLow(num5, num17, (double) voltageThresholds[index + 4]);
          }
          if (flag1)
          {
            int num18 = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Over/Under Voltage Waveform", 4, 1, ref pqdifTags.ID_QT_WAVEFORM);
            intList3.Add(num18);
            intQueue2.Enqueue(1);
            intQueue2.Enqueue(6);
            this.pqdif.SettingsSetTriggerHigh(num5, num18, (double) voltageThresholds[3]);
            this.pqdif.SettingsSetTriggerLow(num5, num18, (double) voltageThresholds[7]);
          }
          int num19 = this.file.GetFakeIChan();
          for (int index = 0; index < num19; ++index)
          {
            intList3.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index + 1) + "Over/Under Current Waveform", (int) numArray1[index], 2, ref pqdifTags.ID_QT_WAVEFORM));
            intQueue2.Enqueue(1);
            intQueue2.Enqueue(7);
          }
          if (flag1)
          {
            intList3.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Over/Under Current Waveform", 4, 2, ref pqdifTags.ID_QT_WAVEFORM));
            intQueue2.Enqueue(1);
            intQueue2.Enqueue(7);
          }
          // RMS channels, and their queue entries, are only defined when the file has RMS samples
          // for sags. The RMS reads further down use the same test, so channels and reads stay
          // matched.
          if (this.file.getSagRMSSamples() > 0)
          {
            for (int index = 0; index < num16; ++index)
            {
              int num22 = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index + 1) + " Over/Under Voltage RMS", (int) numArray1[index], 1, ref pqdifTags.ID_QT_PHASOR);
              intList3.Add(num22);
              intQueue2.Enqueue(0);
              intQueue2.Enqueue(6);
              this.pqdif.SettingsSetTriggerHigh(num5, num22, (double) voltageThresholds[index]);
              this.pqdif.SettingsSetTriggerLow(num5, num22, (double) voltageThresholds[index + 4]);
            }
            if (flag1)
            {
              int num23 = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch4 Over/Under Voltage RMS", 4, 1, ref pqdifTags.ID_QT_PHASOR);
              intList3.Add(num23);
              intQueue2.Enqueue(0);
              intQueue2.Enqueue(6);
              this.pqdif.SettingsSetTriggerHigh(num5, num23, (double) voltageThresholds[3]);
              this.pqdif.SettingsSetTriggerLow(num5, num23, (double) voltageThresholds[7]);
            }
            int num24 = this.file.GetFakeIChan();
            for (int index = 0; index < num24; ++index)
            {
              intList3.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index + 1) + " Over/Under Current RMS", (int) numArray1[index], 2, ref pqdifTags.ID_QT_PHASOR));
              intQueue2.Enqueue(0);
              intQueue2.Enqueue(7);
            }
            if (flag1)
            {
              intList3.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "Ch4 Over/Under Current RMS", 4, 2, ref pqdifTags.ID_QT_PHASOR));
              intQueue2.Enqueue(0);
              intQueue2.Enqueue(7);
            }
          }
          // All waveform and RMS channels of this event go into one observation at the next shared
          // position.
          object Data = (object) intList3.ToArray();
          int num27 = !vsag.over ? this.pqdif.RecordCreateObservation2(num2 + num6, "Over/Under Data", (object) vsag.start, (object) vsag.start, 1, (object) vsag.start, ref Data) : this.pqdif.RecordCreateObservation2(num2 + num6, "Over/Under Data", (object) vsag.start, (object) vsag.start, 1, (object) vsag.start, ref Data);
          ++num6;
          int _Observation2 = 0;
          this.pqdif.RecordRequestObservation2(num27, ref _Observation2);
          int index2 = 0;
          foreach (int _SeriesDefn2 in intList3)
          {
            this.pqdif.ObservationAddChannel2(_Observation2, _SeriesDefn2);
            this.pqdif.SettingsAddChannel2(num5, _SeriesDefn2, 1);
            // The first dequeue picks the branch and the second, inside the branch, supplies the
            // value-series code. Each branch must consume exactly one more entry, or every later
            // channel reads the wrong pair.
            int num28 = intQueue2.Dequeue();
            if (num28 == 1)
            {
              // Waveform channels get an instantaneous time series and a value series, and take
              // the start, count and spacing triple as data.
              this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn2, 2, ref pqdifTags.ID_SERIES_VALUE_TYPE_TIME, ref pqdifTags.ID_QC_INSTANTANEOUS, 4);
              int _SeriesValueTypeGUID = this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn2, intQueue2.Dequeue(), ref pqdifTags.ID_SERIES_VALUE_TYPE_VAL, ref pqdifTags.ID_QC_NONE, 1);
              this.pqdif.DataSourceSetSeriesDefnNominal(_Observation2, _SeriesDefn2, _SeriesValueTypeGUID, (double) this.file.GetNomVolt(false));
              object SeriesValue = (object) numArray2;
              this.pqdif.ObservationAddSeriesData(_Observation2, index2, ref SeriesValue);
            }
            else
            {
              // RMS channels get an RMS time series and an AVG value series. Their data is the
              // half-cycle time axis built above.
              this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn2, 2, ref pqdifTags.ID_SERIES_VALUE_TYPE_TIME, ref pqdifTags.ID_QC_RMS, 1);
              int _SeriesValueTypeGUID = this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn2, intQueue2.Dequeue(), ref pqdifTags.ID_SERIES_VALUE_TYPE_AVG, ref pqdifTags.ID_QC_RMS, 1);
              this.pqdif.DataSourceSetSeriesDefnNominal(_Observation2, _SeriesDefn2, _SeriesValueTypeGUID, (double) this.file.GetNomVolt(false));
              object SeriesValue = (object) numArray3;
              this.pqdif.ObservationAddSeriesData(_Observation2, index2, ref SeriesValue);
            }
            this.pqdif.ObservationSetSeriesBaseQty2(_Observation2, _SeriesDefn2, 1, 1.0);
            this.pqdif.DataSourceSetSeriesDefnNominal(_Observation2, _SeriesDefn2, 1, (double) nomVolt);
            this.pqdif.SettingsSetTriggerHigh(num5, _SeriesDefn2, (double) voltageThresholds[0]);
            this.pqdif.SettingsSetTriggerLow(num5, _SeriesDefn2, (double) voltageThresholds[4]);
            ++index2;
          }
          this.pqfin = false;
          QuantityUUID quantityUuid = new QuantityUUID(TABTYPE.VOLTAGE_UO, QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE);
          // Voltage waveforms fill slots starting at 0 and current waveforms start at
          // getNumVChan(), as for spikes. The event number is sagNum + 1.
          this.file.getWaveData(quantityUuid, (int) ((long) vsag.sagNum + 1L), 0, (object) new int[4]
          {
            this.file.getNumVChan(),
            1,
            _Observation2,
            0
          });
          while (!this.pqfin)
          {
            Thread.Sleep(50);
            Application.DoEvents();
          }
          this.pqfin = false;
          quantityUuid.quantity = QUANTITY.CURRENT;
          this.file.getWaveData(quantityUuid, (int) ((long) vsag.sagNum + 1L), 0, (object) new int[4]
          {
            this.file.getNumIChan(),
            1,
            _Observation2,
            this.file.getNumVChan()
          });
          while (!this.pqfin)
          {
            Thread.Sleep(50);
            Application.DoEvents();
          }
          // With RMS samples present, RMS voltage follows all waveform series at slot numV + numI,
          // and RMS current follows at 2 * numV + numI. With 3 voltage and 3 current channels the
          // four reads fill slots from 0, 3, 6 and 9.
          if (this.file.getSagRMSSamples() > 0)
          {
            this.pqfin = false;
            quantityUuid.quantity = QUANTITY.VOLTAGE;
            // second_qualifier switches the same QuantityUUID from waveform to RMS, and it keeps
            // that value for the current read that follows.
            quantityUuid.second_qualifier = SECOND_QUALIFIER.RMS;
            this.file.getWaveData(quantityUuid, (int) ((long) vsag.sagNum + 1L), 0, (object) new int[4]
            {
              this.file.getNumVChan(),
              1,
              _Observation2,
              this.file.getNumVChan() + this.file.getNumIChan()
            });
            while (!this.pqfin)
            {
              Thread.Sleep(50);
              Application.DoEvents();
            }
            this.pqfin = false;
            quantityUuid.quantity = QUANTITY.CURRENT;
            this.file.getWaveData(quantityUuid, (int) ((long) vsag.sagNum + 1L), 0, (object) new int[4]
            {
              this.file.getNumIChan(),
              1,
              _Observation2,
              this.file.getNumVChan() * 2 + this.file.getNumIChan()
            });
            while (!this.pqfin)
            {
              Thread.Sleep(50);
              Application.DoEvents();
            }
          }
        }
      }
      // Inrush events within the segment use the same layout as sags, with their own cycle and RMS
      // sample counts.
      List<CurrentInrush> rush = this.file.getRush();
      foreach (CurrentInrush currentInrush in rush)
      {
        if (currentInrush.start >= startTime1 && currentInrush.start <= endTime1)
        {
          float frequency = this.file.getFrequency(currentInrush.start);
          int rushCycles = this.file.getRushCycles();
          // Same cancellation as for sags: spacing 1 / (256 * frequency), with 256 * rushCycles as
          // the middle element.
          _numsamples1 = (double) rushCycles / (double) frequency / (256.0 * (double) rushCycles);
          double[] numArray4 = new double[3]
          {
            1.0,
            (double) (256 * rushCycles),
            _numsamples1
          };
          // The same half-cycle axis as for sags, sized by the inrush RMS sample count and
          // starting at -128 steps.
          double[] numArray5 = new double[this.file.getRushRMSSamples()];
          _numsamples1 = 1f / (frequency * 2f);
          double num29 = _numsamples1 * -129.0;
          for (int index = 0; index < numArray5.Length; ++index)
          {
            num29 += _numsamples1;
            numArray5[index] = num29;
          }
          List<int> intList4 = new List<int>();
          Queue<int> intQueue3 = new Queue<int>();
          int num30 = this.file.GetFakeVChan();
          for (int index = 0; index < num30; ++index)
          {
            int num31 = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index + 1) + " Current Inrush Voltage Waveform", (int) numArray1[index], 1, ref pqdifTags.ID_QT_WAVEFORM);
            intList4.Add(num31);
            intQueue3.Enqueue(1);
            intQueue3.Enqueue(6);
            this.pqdif.SettingsSetTriggerHigh(num5, num31, (double) voltageThresholds[index]);
            this.pqdif.SettingsSetTriggerLow(num5, num31, (double) voltageThresholds[index + 4]);
          }
          if (flag1)
          {
            int num32 = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Current Inrush Voltage Waveform", 1, 1, ref pqdifTags.ID_QT_WAVEFORM);
            intList4.Add(num32);
            intQueue3.Enqueue(1);
            intQueue3.Enqueue(6);
            this.pqdif.SettingsSetTriggerHigh(num5, num32, (double) voltageThresholds[3]);
            this.pqdif.SettingsSetTriggerLow(num5, num32, (double) voltageThresholds[7]);
          }
          int num33 = this.file.GetFakeIChan();
          for (int index = 0; index < num33; ++index)
          {
            intList4.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index + 1) + " Current Inrush Current Waveform", (int) numArray1[index], 2, ref pqdifTags.ID_QT_WAVEFORM));
            intQueue3.Enqueue(1);
            intQueue3.Enqueue(7);
          }
          if (flag1)
          {
            intList4.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Current Inrush Current Waveform", 1, 2, ref pqdifTags.ID_QT_WAVEFORM));
            intQueue3.Enqueue(1);
            intQueue3.Enqueue(7);
          }
          // Unlike sags, inrush RMS channels are always defined, and the RMS reads further down
          // are issued without a sample-count test.
          for (int index = 0; index < num30; ++index)
          {
            int num36 = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index + 1) + " Current Inrush Voltage RMS", (int) numArray1[index], 1, ref pqdifTags.ID_QT_PHASOR);
            intList4.Add(num36);
            intQueue3.Enqueue(0);
            intQueue3.Enqueue(6);
            this.pqdif.SettingsSetTriggerHigh(num5, num36, (double) voltageThresholds[index]);
            this.pqdif.SettingsSetTriggerLow(num5, num36, (double) voltageThresholds[index + 4]);
          }
          if (flag1)
          {
            int num37 = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch4 Current Inrush Voltage RMS", 1, 1, ref pqdifTags.ID_QT_PHASOR);
            intList4.Add(num37);
            intQueue3.Enqueue(0);
            intQueue3.Enqueue(6);
            this.pqdif.SettingsSetTriggerHigh(num5, num37, (double) voltageThresholds[3]);
            this.pqdif.SettingsSetTriggerLow(num5, num37, (double) voltageThresholds[7]);
          }
          int num38 = this.file.GetFakeIChan();
          for (int index = 0; index < num38; ++index)
          {
            intList4.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index + 1) + " Current Inrush Current RMS", (int) numArray1[index], 2, ref pqdifTags.ID_QT_PHASOR));
            intQueue3.Enqueue(0);
            intQueue3.Enqueue(7);
          }
          if (flag1)
          {
            intList4.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "Ch4 Current Inrush Current RMS", 1, 2, ref pqdifTags.ID_QT_PHASOR));
            intQueue3.Enqueue(0);
            intQueue3.Enqueue(7);
          }
          object Data = (object) intList4.ToArray();
          // Stamped with the inrush start for all three times, at the next shared position num2 +
          // num6.
          int num41 = this.pqdif.RecordCreateObservation2(num2 + num6, "Current Inrush Data", (object) currentInrush.start, (object) currentInrush.start, 1, (object) currentInrush.start, ref Data);
          ++num6;
          int _Observation3 = 0;
          this.pqdif.RecordRequestObservation2(num41, ref _Observation3);
          int index3 = 0;
          foreach (int _SeriesDefn3 in intList4)
          {
            this.pqdif.ObservationAddChannel2(_Observation3, _SeriesDefn3);
            this.pqdif.SettingsAddChannel2(num5, _SeriesDefn3, 1);
            // Same two-entry protocol as for sags: the branch flag, then the value-series code
            // dequeued inside the branch.
            int num42 = intQueue3.Dequeue();
            if (num42 == 1)
            {
              this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn3, 2, ref pqdifTags.ID_SERIES_VALUE_TYPE_TIME, ref pqdifTags.ID_QC_INSTANTANEOUS, 4);
              int _SeriesValueTypeGUID = this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn3, intQueue3.Dequeue(), ref pqdifTags.ID_SERIES_VALUE_TYPE_VAL, ref pqdifTags.ID_QC_NONE, 1);
              this.pqdif.DataSourceSetSeriesDefnNominal(_Observation3, _SeriesDefn3, _SeriesValueTypeGUID, (double) this.file.GetNomVolt(false));
              object SeriesValue = (object) numArray4;
              this.pqdif.ObservationAddSeriesData(_Observation3, index3, ref SeriesValue);
            }
            else
            {
              this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn3, 2, ref pqdifTags.ID_SERIES_VALUE_TYPE_TIME, ref pqdifTags.ID_QC_RMS, 1);
              int _SeriesValueTypeGUID = this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn3, intQueue3.Dequeue(), ref pqdifTags.ID_SERIES_VALUE_TYPE_AVG, ref pqdifTags.ID_QC_RMS, 1);
              this.pqdif.DataSourceSetSeriesDefnNominal(_Observation3, _SeriesDefn3, _SeriesValueTypeGUID, (double) this.file.GetNomVolt(false));
              object SeriesValue = (object) numArray5;
              this.pqdif.ObservationAddSeriesData(_Observation3, index3, ref SeriesValue);
            }
            this.pqdif.ObservationSetSeriesBaseQty2(_Observation3, _SeriesDefn3, 1, 1.0);
            this.pqdif.DataSourceSetSeriesDefnNominal(_Observation3, _SeriesDefn3, 1, (double) nomVolt);
            this.pqdif.SettingsSetTriggerHigh(num5, _SeriesDefn3, (double) voltageThresholds[0]);
            this.pqdif.SettingsSetTriggerLow(num5, _SeriesDefn3, (double) voltageThresholds[4]);
            ++index3;
          }
          this.pqfin = false;
          QuantityUUID quantityUuid = new QuantityUUID(TABTYPE.CURRENT_INRUSH, QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE);
          // The event number is currentNum + 1. Voltage waveforms start at slot 0 and current
          // waveforms at getNumVChan().
          this.file.getWaveData(quantityUuid, (int) ((long) currentInrush.currentNum + 1L), 0, (object) new int[4]
          {
            this.file.getNumVChan(),
            1,
            _Observation3,
            0
          });
          while (!this.pqfin)
          {
            Thread.Sleep(50);
            Application.DoEvents();
          }
          this.pqfin = false;
          quantityUuid.quantity = QUANTITY.CURRENT;
          this.file.getWaveData(quantityUuid, (int) ((long) currentInrush.currentNum + 1L), 0, (object) new int[4]
          {
            this.file.getNumIChan(),
            1,
            _Observation3,
            this.file.getNumVChan()
          });
          while (!this.pqfin)
          {
            Thread.Sleep(50);
            Application.DoEvents();
          }
          // RMS voltage and current reads use the same slot offsets as for sags, numV + numI and 2
          // * numV + numI, and run even when getRushRMSSamples() is 0.
          this.pqfin = false;
          quantityUuid.quantity = QUANTITY.VOLTAGE;
          quantityUuid.second_qualifier = SECOND_QUALIFIER.RMS;
          this.file.getWaveData(quantityUuid, (int) ((long) currentInrush.currentNum + 1L), 0, (object) new int[4]
          {
            this.file.getNumVChan(),
            1,
            _Observation3,
            this.file.getNumVChan() + this.file.getNumIChan()
          });
          while (!this.pqfin)
          {
            Thread.Sleep(50);
            Application.DoEvents();
          }
          this.pqfin = false;
          quantityUuid.quantity = QUANTITY.CURRENT;
          this.file.getWaveData(quantityUuid, (int) ((long) currentInrush.currentNum + 1L), 0, (object) new int[4]
          {
            this.file.getNumIChan(),
            1,
            _Observation3,
            this.file.getNumVChan() * 2 + this.file.getNumIChan()
          });
          while (!this.pqfin)
          {
            Thread.Sleep(50);
            Application.DoEvents();
          }
        }
      }
    }
    // A whole-file waveform block is added only when the logging interval is below one second. Its
    // channels go into their own observation, separate from the event observations.
    if ((double) this.file.getInterval() < 1.0)
    {
      int num43 = 1;
      float frequency = this.file.getFrequency(0);
      // Frequency is taken at position 0, and the spacing is one cycle divided by the samples per
      // cycle: 50 Hz with 128 samples gives 156.25 microseconds.
      double num44 = 1.0 / (double) frequency / (double) this.file.getNumSamples();
      // The middle value is computed in integer arithmetic from left to right, so the division by
      // 10 truncates after the first multiplication. For example, 128 samples, 5 waves and 1000
      // records give 128 * 5 / 10 * 1000 = 64000.
      double[] waveInfo = new double[3]
      {
        1.0,
        (double) (this.file.getNumSamples() * this.file.getNumWave() / 10 * this.file.GetNumRecord()),
        num44
      };
      int num45 = this.file.GetFakeVChan();
      List<int> intList5 = new List<int>();
      for (int index = 0; index < num45; ++index)
      {
        int num46 = this.pqdif.DataSourceAddChannelDefn3(num3, "V" + (object) (index + 1) + " Waveform", (int) numArray1[index], 1, ref pqdifTags.ID_QT_WAVEFORM);
        intList5.Add(num46);
        this.pqdif.SettingsSetTriggerHigh(num5, num46, (double) voltageThresholds[index]);
        this.pqdif.SettingsSetTriggerLow(num5, num46, (double) voltageThresholds[index + 4]);
      }
      if (flag1)
      {
        int num47 = this.pqdif.DataSourceAddChannelDefn3(num3, "V4 Waveform", 4, 1, ref pqdifTags.ID_QT_WAVEFORM);
        intList5.Add(num47);
        this.pqdif.SettingsSetTriggerHigh(num5, num47, (double) voltageThresholds[3]);
        this.pqdif.SettingsSetTriggerLow(num5, num47, (double) voltageThresholds[7]);
      }
      int num48 = this.file.GetFakeIChan();
      for (int index = 0; index < num48; ++index)
      {
        intList5.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "I" + (object) (index + 1) + " Waveform", (int) numArray1[index], 2, ref pqdifTags.ID_QT_WAVEFORM));
      }
      if (flag1)
      {
        intList5.Add(this.pqdif.DataSourceAddChannelDefn3(num3, "I4 Waveform", 4, 2, ref pqdifTags.ID_QT_WAVEFORM));
      }
      object Data = (object) intList5.ToArray();
      // This observation sits at position num2 + num43, with num43 starting at 1. It is stamped
      // with the file start time, not the segment start.
      int num51 = this.pqdif.RecordCreateObservation2(num2 + num43, "Spike Data", (object) this.file.getStartTime(), (object) this.file.getStartTime(), 1, (object) this.file.getStartTime(), ref Data);
      ++num43;
      int _Observation4 = 0;
      this.pqdif.RecordRequestObservation2(num51, ref _Observation4);
      int index4 = 0;
      // Every waveform channel gets the same time and value series pair and the same triple as
      // data, in slots 0, 1, 2 and so on in list order.
      foreach (int _SeriesDefn4 in intList5)
      {
        this.pqdif.ObservationAddChannel2(_Observation4, _SeriesDefn4);
        this.pqdif.SettingsSetConnectType(num3, (uint) this.file.GetConnection());
        this.pqdif.SettingsAddChannel2(num5, _SeriesDefn4, 1);
        this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn4, 2, ref pqdifTags.ID_SERIES_VALUE_TYPE_TIME, ref pqdifTags.ID_QC_INSTANTANEOUS, 4);
        int _SeriesValueTypeGUID = this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn4, 6, ref pqdifTags.ID_SERIES_VALUE_TYPE_VAL, ref pqdifTags.ID_QC_NONE, 1);
        this.pqdif.DataSourceSetSeriesDefnNominal(_Observation4, _SeriesDefn4, _SeriesValueTypeGUID, (double) this.file.GetNomVolt(false));
        object SeriesValue = (object) waveInfo;
        this.pqdif.ObservationAddSeriesData(_Observation4, index4, ref SeriesValue);
        ++index4;
        this.pqdif.ObservationSetSeriesBaseQty2(_Observation4, _SeriesDefn4, 1, 1.0);
        this.pqdif.DataSourceSetSeriesDefnNominal(_Observation4, _SeriesDefn4, 1, (double) nomVolt);
        this.pqdif.SettingsSetTriggerHigh(num5, _SeriesDefn4, (double) voltageThresholds[0]);
        this.pqdif.SettingsSetTriggerLow(num5, _SeriesDefn4, (double) voltageThresholds[4]);
      }
      this.pqfin = false;
      QuantityUUID quantityUuid = new QuantityUUID(TABTYPE.WAVEFORM, QUANTITY.VOLTAGE);
      // The read starts at record 0 and covers GetNumRecord() records, the file's full record
      // count. Voltage fills slots from 0.
      this.file.getWaveData(quantityUuid, 0, this.file.GetNumRecord(), (object) new int[4]
      {
        this.file.getNumVChan(),
        1,
        _Observation4,
        0
      });
      while (!this.pqfin)
      {
        Thread.Sleep(50);
        Application.DoEvents();
      }
      // A fresh QuantityUUID for current. Its data goes after the voltage series, at slot
      // getNumVChan().
      quantityUuid = new QuantityUUID(TABTYPE.WAVEFORM, QUANTITY.CURRENT);
      this.file.getWaveData(quantityUuid, 0, this.file.GetNumRecord(), (object) new int[4]
      {
        this.file.getNumIChan(),
        1,
        _Observation4,
        this.file.getNumVChan()
      });
      this.pqfin = false;
      while (!this.pqfin)
      {
        Thread.Sleep(50);
        Application.DoEvents();
      }
    }
    // Defines the RMS value-log channels quantity by quantity in list order. Each case either
    // skips with continue, or appends its channels to intList1, five entries per channel to queue,
    // and one channel count and series count pair to intQueue1. A listed quantity must never hit a
    // skipping case, since the final loop dequeues a pair for every list entry.
    for (int index5 = 0; index5 < quantityUuidList.Count; ++index5)
    {
      switch (quantityUuidList[index5].quantity)
      {
        case QUANTITY.TDD:
        case QUANTITY.IT:
        case QUANTITY.WATTS_CH4:
        case QUANTITY.VA_CH4:
        case QUANTITY.VAR_CH4:
        case QUANTITY.PF_CH4:
        case QUANTITY.PST:
          continue;
        // The voltage channel count is GetFakeVChan() plus one when Ch 4 is on, because
        // Convert.ToInt16(true) is 1: for example 3 + 1 = 4. Each channel has three series.
        case QUANTITY.VOLTAGE:
          int fakeVchan1 = this.file.GetFakeVChan();
          for (int index6 = 0; index6 < fakeVchan1; ++index6)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index6 + 1) + " Voltage AC RMS", (int) numArray1[index6], 1, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 6);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 0);
          }
          if (flag1)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Voltage AC RMS", 4, 1, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 6);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 0);
          }
          intQueue1.Enqueue(fakeVchan1 + Convert.ToInt16(flag1));
          intQueue1.Enqueue(3);
          continue;
        // Always defines three line-to-line channels named 1-2, 2-3 and 3-1, with num53 wrapping
        // from 3 back to 1. numArray1 is replaced with a three-entry array for every case that
        // runs after this one, so those cases must not index past 2.
        case QUANTITY.LL_VOLTAGE:
          int num52 = 3;
          numArray1 = new int[3]{ 5, 6, 7 };
          int num53 = 2;
          for (int index7 = 0; index7 < num52; ++index7)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, (index7 + 1) + "-" + num53 + " Voltage LL RMS", (int) numArray1[index7], 1, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 6);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 0);
            ++num53;
            if (num53 > 3)
              num53 = 1;
          }
          intQueue1.Enqueue(3);
          intQueue1.Enqueue(3);
          continue;
        // Uses the same queue layout and series count as voltage: three series, code 6, and flag
        // 0.
        case QUANTITY.PLT:
          int fakeVchan2 = this.file.GetFakeVChan();
          for (int index8 = 0; index8 < fakeVchan2; ++index8)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index8 + 1) + " Voltage DC RMS", (int) numArray1[index8], 1, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 6);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 0);
          }
          if (flag1)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Voltage DC RMS", 4, 1, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 6);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 0);
          }
          intQueue1.Enqueue(fakeVchan2 + Convert.ToInt16(flag1));
          intQueue1.Enqueue(3);
          continue;
        // Current uses its own local phase array {1, 2, 3, 4}, so it is unaffected by the
        // connection type and by any earlier line-to-line case.
        case QUANTITY.CURRENT:
          int[] numArray6 = new int[4]{ 1, 2, 3, 4 };
          int num54 = this.file.GetFakeIChan();
          for (int index9 = 0; index9 < num54; ++index9)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index9 + 1) + " Current AC RMS", numArray6[index9], 2, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 7);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 0);
          }
          if (flag1)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Current AC RMS", numArray6[3], 2, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 7);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 0);
          }
          intQueue1.Enqueue(num54 + Convert.ToInt16(flag1));
          intQueue1.Enqueue(3);
          continue;
        // Current channels with the same three-series layout, but with value-series code 7 and
        // phase codes from numArray1.
        case QUANTITY.MAX_VALUE:
          int fakeIchan1 = this.file.GetFakeIChan();
          for (int index10 = 0; index10 < fakeIchan1; ++index10)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index10 + 1) + " Current DC RMS", (int) numArray1[index10], 2, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 7);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 0);
          }
          if (flag1)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Current DC RMS", 4, 2, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 7);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 0);
          }
          intQueue1.Enqueue(fakeIchan1 + Convert.ToInt16(flag1));
          intQueue1.Enqueue(3);
          continue;
        // Power quantities define one channel per current channel plus a total channel with phase
        // code 13, each with a single series. The count is GetFakeIChan() + 1, which is 4 for 3
        // channels. Ch 4 gets no separate channel in these cases.
        case QUANTITY.WATTS:
          int num55 = this.file.GetFakeIChan();
          for (int index11 = 0; index11 < num55; ++index11)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index11 + 1) + " Watts RMS", (int) numArray1[index11], 3, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 1);
            queue.Enqueue((object) 9);
            queue.Enqueue((object) pqdifTags.ID_QC_P);
            queue.Enqueue((object) 0);
          }
          int num56 = this.pqdif.DataSourceAddChannelDefn3(num3, "Total Watts RMS", 13, 3, ref pqdifTags.ID_QT_VALUELOG);
          intList1.Add(num56);
          queue.Enqueue((object) num56);
          queue.Enqueue((object) 1);
          queue.Enqueue((object) 9);
          queue.Enqueue((object) pqdifTags.ID_QC_P);
          queue.Enqueue((object) 0);
          intQueue1.Enqueue(num55 + 1);
          intQueue1.Enqueue(1);
          continue;
        case QUANTITY.POWER_FACTOR:
          int num57 = this.file.GetFakeIChan();
          for (int index12 = 0; index12 < num57; ++index12)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index12 + 1) + " PF RMS", (int) numArray1[index12], 3, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 1);
            queue.Enqueue((object) 0);
            queue.Enqueue((object) pqdifTags.ID_QC_PF);
            queue.Enqueue((object) 0);
          }
          // num1 is reused here as a scratch channel id. The container index it held is not read
          // again after the data-source record was created.
          num1 = this.pqdif.DataSourceAddChannelDefn3(num3, "Total PF RMS", 13, 3, ref pqdifTags.ID_QT_VALUELOG);
          intList1.Add(num1);
          queue.Enqueue((object) num1);
          queue.Enqueue((object) 1);
          queue.Enqueue((object) 0);
          queue.Enqueue((object) pqdifTags.ID_QC_PF);
          queue.Enqueue((object) 0);
          intQueue1.Enqueue(num57 + 1);
          intQueue1.Enqueue(1);
          continue;
        case QUANTITY.VAR:
          int num58 = this.file.GetFakeIChan();
          for (int index13 = 0; index13 < num58; ++index13)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index13 + 1) + " Var RMS", (int) numArray1[index13], 3, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 1);
            queue.Enqueue((object) 10);
            queue.Enqueue((object) pqdifTags.ID_QC_Q);
            queue.Enqueue((object) 0);
          }
          num1 = this.pqdif.DataSourceAddChannelDefn3(num3, "Total Var RMS", 13, 3, ref pqdifTags.ID_QT_VALUELOG);
          intList1.Add(num1);
          queue.Enqueue((object) num1);
          queue.Enqueue((object) 1);
          queue.Enqueue((object) 10);
          queue.Enqueue((object) pqdifTags.ID_QC_Q);
          queue.Enqueue((object) 0);
          intQueue1.Enqueue(num58 + 1);
          intQueue1.Enqueue(1);
          continue;
        case QUANTITY.VA:
          int num59 = this.file.GetFakeIChan();
          for (int index14 = 0; index14 < num59; ++index14)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index14 + 1) + " VA RMS", (int) numArray1[index14], 3, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 1);
            queue.Enqueue((object) 8);
            queue.Enqueue((object) pqdifTags.ID_QC_S);
            queue.Enqueue((object) 0);
          }
          num1 = this.pqdif.DataSourceAddChannelDefn3(num3, "Total VA RMS", 13, 3, ref pqdifTags.ID_QT_VALUELOG);
          intList1.Add(num1);
          queue.Enqueue((object) num1);
          queue.Enqueue((object) 1);
          queue.Enqueue((object) 8);
          queue.Enqueue((object) pqdifTags.ID_QC_S);
          queue.Enqueue((object) 0);
          intQueue1.Enqueue(num59 + 1);
          intQueue1.Enqueue(1);
          continue;
        // Waveform channels enter the queue with flag 1, so the drain loop below gives them an
        // instantaneous time series and a value series and attaches no data to them.
        case QUANTITY.TIME_STARTS:
          int fakeVchan3 = this.file.GetFakeVChan();
          for (int index15 = 0; index15 < fakeVchan3; ++index15)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index15 + 1) + " Voltage Waveform", (int) numArray1[index15], 1, ref pqdifTags.ID_QT_WAVEFORM);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 1);
            queue.Enqueue((object) 6);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 1);
          }
          if (flag1)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Voltage Waveform", 5, 1, ref pqdifTags.ID_QT_WAVEFORM);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 1);
            queue.Enqueue((object) 6);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 1);
          }
          intQueue1.Enqueue(fakeVchan3 + Convert.ToInt16(flag1));
          intQueue1.Enqueue(1);
          continue;
        // Every current waveform channel here, including Ch 4, uses phase code 5.
        case QUANTITY.TIF:
          int fakeIchan2 = this.file.GetFakeIChan();
          for (int index16 = 0; index16 < fakeIchan2; ++index16)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index16 + 1) + " Current Waveform", 5, 2, ref pqdifTags.ID_QT_WAVEFORM);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 1);
            queue.Enqueue((object) 7);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 1);
          }
          if (flag1)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 Current Waveform", 5, 2, ref pqdifTags.ID_QT_WAVEFORM);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 1);
            queue.Enqueue((object) 7);
            queue.Enqueue((object) pqdifTags.ID_QC_RMS);
            queue.Enqueue((object) 1);
          }
          intQueue1.Enqueue(fakeIchan2 + Convert.ToInt16(flag1));
          intQueue1.Enqueue(1);
          continue;
        case QUANTITY.THDV:
          int fakeVchan4 = this.file.GetFakeVChan();
          for (int index17 = 0; index17 < fakeVchan4; ++index17)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index17 + 1) + " THDV RMS", (int) numArray1[index17], 1, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 19);
            queue.Enqueue((object) pqdifTags.ID_QC_TOTAL_THD);
            queue.Enqueue((object) 0);
          }
          if (flag1)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 THDV RMS", 4, 1, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 19);
            queue.Enqueue((object) pqdifTags.ID_QC_TOTAL_THD);
            queue.Enqueue((object) 0);
          }
          intQueue1.Enqueue(fakeVchan4 + Convert.ToInt16(flag1));
          intQueue1.Enqueue(3);
          continue;
        case QUANTITY.THDI:
          int fakeIchan3 = this.file.GetFakeIChan();
          for (int index18 = 0; index18 < fakeIchan3; ++index18)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch " + (object) (index18 + 1) + " THDI RMS", (int) numArray1[index18], 2, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 19);
            queue.Enqueue((object) pqdifTags.ID_QC_TOTAL_THD);
            queue.Enqueue((object) 0);
          }
          if (flag1)
          {
            int IChanGUID = this.pqdif.DataSourceAddChannelDefn3(num3, "Ch 4 THDI RMS", 4, 2, ref pqdifTags.ID_QT_VALUELOG);
            intList1.Add(IChanGUID);
            queue.Enqueue((object) IChanGUID);
            queue.Enqueue((object) 3);
            queue.Enqueue((object) 19);
            queue.Enqueue((object) pqdifTags.ID_QC_TOTAL_THD);
            queue.Enqueue((object) 0);
          }
          intQueue1.Enqueue(fakeIchan3 + Convert.ToInt16(flag1));
          intQueue1.Enqueue(3);
          continue;
        // Unbalance channels are single channels with phase code 13, and frequency is a single
        // channel with phase code 0. Each contributes the pair 1, 3 to intQueue1.
        case QUANTITY.UNBAL_V:
          int IChanGUID1 = this.pqdif.DataSourceAddChannelDefn3(num3, "VUB", 13, 1, ref pqdifTags.ID_QT_VALUELOG);
          intList1.Add(IChanGUID1);
          queue.Enqueue((object) IChanGUID1);
          queue.Enqueue((object) 3);
          queue.Enqueue((object) 19);
          queue.Enqueue((object) pqdifTags.ID_QC_AVG_IMBAL);
          queue.Enqueue((object) 0);
          intQueue1.Enqueue(1);
          intQueue1.Enqueue(3);
          continue;
        case QUANTITY.UNBAL_I:
          int IChanGUID2 = this.pqdif.DataSourceAddChannelDefn3(num3, "IUB", 13, 2, ref pqdifTags.ID_QT_VALUELOG);
          intList1.Add(IChanGUID2);
          queue.Enqueue((object) IChanGUID2);
          queue.Enqueue((object) 3);
          queue.Enqueue((object) 19);
          queue.Enqueue((object) pqdifTags.ID_QC_AVG_IMBAL);
          queue.Enqueue((object) 0);
          intQueue1.Enqueue(1);
          intQueue1.Enqueue(3);
          continue;
        case QUANTITY.FREQUENCY:
          int IChanGUID3 = this.pqdif.DataSourceAddChannelDefn3(num3, "Frequency", 0, 1, ref pqdifTags.ID_QT_VALUELOG);
          intList1.Add(IChanGUID3);
          queue.Enqueue((object) IChanGUID3);
          queue.Enqueue((object) 3);
          queue.Enqueue((object) 15);
          queue.Enqueue((object) pqdifTags.ID_QC_FREQUENCY);
          queue.Enqueue((object) 0);
          intQueue1.Enqueue(1);
          intQueue1.Enqueue(3);
          continue;
        default:
          continue;
      }
    }
    // Data1 keeps the channel ids in creation order. Data1[0], the first RMS channel id, is the
    // base for every series-data slot computed below.
    int[] Data1 = intList1.ToArray();
    object Data2 = (object) Data1;
    // All RMS channels share one observation at position num2 + 1, stamped with the segment start
    // time.
    int num60 = this.pqdif.RecordCreateObservation2(num2 + 1, "RMS Data", (object) startTime1, (object) startTime1, 2, (object) startTime1, ref Data2);
    int _Observation5 = 0;
    this.pqdif.RecordRequestObservation2(num60, ref _Observation5);
    // Drains queue five entries at a time in the order they were enqueued. The unboxing casts
    // require the id, count, code and flag entries to be ints, while the fourth entry stays an
    // object and is passed by reference as the series characteristic.
    while (queue.Count > 0)
    {
      int _SeriesDefn = (int) queue.Dequeue();
      int num61 = (int) queue.Dequeue();
      int _SeriesValueTypeGUID1 = (int) queue.Dequeue();
      object obj = queue.Dequeue();
      int Flags = (int) queue.Dequeue();
      this.pqdif.ObservationAddChannel2(_Observation5, _SeriesDefn);
      this.pqdif.SettingsAddChannel2(num5, _SeriesDefn, 2);
      // Value-log channels, with flag 0, get a time series using their own characteristic. They
      // then get MIN, AVG and MAX value series when the count is above 1, or AVG alone when it is
      // 1.
      if (Flags == 0)
      {
        this.pqdif.SettingsSetTriggerHigh(num5, _SeriesDefn, 1.1);
        this.pqdif.SettingsSetTriggerLow(num5, _SeriesDefn, 0.9);
        this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn, 2, ref pqdifTags.ID_SERIES_VALUE_TYPE_TIME, ref obj, 4);
        if (num61 > 1)
        {
          this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn, _SeriesValueTypeGUID1, ref pqdifTags.ID_SERIES_VALUE_TYPE_MIN, ref obj, 1);
          this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn, _SeriesValueTypeGUID1, ref pqdifTags.ID_SERIES_VALUE_TYPE_AVG, ref obj, 1);
          this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn, _SeriesValueTypeGUID1, ref pqdifTags.ID_SERIES_VALUE_TYPE_MAX, ref obj, 1);
        }
        else
          this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn, _SeriesValueTypeGUID1, ref pqdifTags.ID_SERIES_VALUE_TYPE_AVG, ref obj, 1);
        // The time-series data is 1, the selected record count, and the logging interval, for
        // example 1, 600, 1.0. The slot is the channel id minus the first id, which equals the
        // list position only while DataSourceAddChannelDefn3 returns consecutive ids: ids 40, 41
        // and 42 map to slots 0, 1 and 2.
        double[] Data3 = new double[]{ 1.0, (double) numRecord1, (double) this.file.getInterval() };
        object SeriesValue = (object) Data3;
        this.pqdif.ObservationAddSeriesData(_Observation5, _SeriesDefn - Data1[0], ref SeriesValue);
      }
      else
      {
        // Waveform channels, with flag 1, get an instantaneous time series and a value series with
        // code 6, and no data is attached here.
        this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn, 2, ref pqdifTags.ID_SERIES_VALUE_TYPE_TIME, ref pqdifTags.ID_QC_INSTANTANEOUS, 1);
        this.pqdif.DataSourceAddSeriesDefn2(num3, _SeriesDefn, 6, ref pqdifTags.ID_SERIES_VALUE_TYPE_VAL, ref pqdifTags.ID_QC_NONE, 1);
      }
      // Base quantity and nominal voltage are set for series indexes 1 through the count, so a
      // three-series channel sets indexes 1, 2 and 3.
      for (int _Index = 1; _Index <= num61; ++_Index)
      {
        this.pqdif.ObservationSetSeriesBaseQty2(_Observation5, _SeriesDefn, _Index, 1.0);
        this.pqdif.DataSourceSetSeriesDefnNominal(_Observation5, _SeriesDefn, _Index, (double) nomVolt);
      }
      // These trigger calls run for every channel in the queue, and for value-log channels they
      // come after the 1.1 and 0.9 pair set above.
      this.pqdif.SettingsSetTriggerHigh(num5, _SeriesDefn, 1.0000001192092896);
      this.pqdif.SettingsSetTriggerLow(num5, _SeriesDefn, 0.9999979734420776);
    }
    // index19 is the running first series slot of each quantity within the RMS observation.
    int index19 = 0;
    for (int index20 = 0; index20 < quantityUuidList.Count; ++index20)
    {
      int _Observation6 = _Observation5;
      int num62 = intQueue1.Dequeue();
      // After the channel count is dequeued, one remaining entry means this is the last quantity.
      // With 11 quantities that happens on the 11th pass, so lastOne is set before that request is
      // issued.
      if (intQueue1.Count == 1)
        this.lastOne = true;
      File file = this.file;
      QuantityUUID quantityUuid = quantityUuidList[index20];
      int num63 = 0;
      int num64 = num62;
      int num65 = intQueue1.Dequeue();
      int num66 = _Observation6;
      int num67 = index19;
      int num68 = 363;
      // The array passes the channel count, the series count, the RMS observation handle, the
      // first slot and a constant 363. num63 is 0, so the boolean argument is false. Every call
      // reads the same numRecord1 records starting at startRecord1.
      int[] numArray11 = new int[5]{ num64, num65, num66, num67, num68 };
      file.getRMSData(quantityUuid, numRecord1, startRecord1, num63 != 0, (object) numArray11);
      this.pqfin = false;
      while (!this.pqfin)
      {
        Thread.Sleep(50);
        Application.DoEvents();
      }
      // Advances by the channel count. With 4 voltage, 4 current and 1 frequency channel the
      // offsets are 0, 4 and 8, and watts then starts at 9.
      index19 += num62;
    }
  }
}
}
