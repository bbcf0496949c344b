/*
 * Reads RMS records from the file and derives PST, energy import/export and demand averages from
 * them, and reads, writes or truncates the settings block stored at the end of the file. Record
 * access goes through GetRMSRecord, which checks m_RecordCache and otherwise reads bytes at the
 * RMSRecordAddresses offset under a lock on br, while ReadRMSRecords feeds a range of records to a
 * callback. GetDemand and GetDemandONE call a record method by name through reflection and average
 * its result over clock-aligned integration periods. Every method here that writes to the file
 * first closes br and then recreates it with CreateReader, so br must be replaced before any later
 * read. MinMaxQuantity and MinMax are serializable value pairs, and MinMaxQuantity compares by
 * value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Framework;
using PowerView2.Helpers;
using PowerView2.RMSRecords;
using PowerView2.Settings;
using PQProFramework.Data.Info;
using PQProFramework.Generators;
using PQProFramework.Helpers;
using PQProFramework.Mathematics;
using PQProFramework.Data.HeaderStructs.TSQ;
using RecordCache = PowerView2.Framework.RecordCache;

namespace PowerView2
{
    /// <summary>
    /// Base Class for a File in PowerView.
    /// </summary>
    /// 
    /// <remarks>
    /// This class declares and defines properties that are common to all
    /// PowerView files, such as ScalingFactors and FileInfo.
    /// </remarks>
    /// 
    public abstract partial class FileBase : ICancellable
    {
        /// <summary>
        /// Contains the set of unique quantities and qualifiers.
        /// Not all are present in every file so we need a list.
        /// </summary>
        [Serializable]
        public class MinMaxQuantity
        {
            /// <summary>
            /// The Quantity in a given 0920 record.
            /// </summary>
            public QUANTITY Quantity;
            /// <summary>
            /// The Qualifier of a given 0920 record.
            /// </summary>
            public QUALIFIER Qualifier;
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="quantity"></param>
            /// <param name="qualifier"></param>
            public MinMaxQuantity(QUANTITY quantity, QUALIFIER qualifier)
            {
                Quantity = quantity;
                Qualifier = qualifier;
            }
            /// <summary>
            /// Two instances are equal when both Quantity and Qualifier match; null or an object of
            /// another type compares unequal, so List.Contains or dictionary keys treat distinct
            /// instances holding the same pair as one entry.
            /// </summary>
            public override bool Equals(object obj)
            {
                MinMaxQuantity other = obj as MinMaxQuantity;
                bool equal = false;
                if (other != null)
                {
                    equal = Quantity == other.Quantity && Qualifier == other.Qualifier;
                }
                return equal;
            }
            /// <summary>
            /// The hash is built from the same two fields Equals compares, so equal instances hash
            /// alike, as hash-based collections require.
            /// </summary>
            public override int GetHashCode()
            {
                return HashCodeGenerator.Generate(Quantity, Qualifier);
            }
        }

        /// <summary>
        /// The Min and Max.
        /// </summary>
        [Serializable]
        public class MinMax
        {
            /// <summary>
            /// The minimum value.
            /// </summary>
            public double Min;
            /// <summary>
            /// The maximum value.
            /// </summary>
            public double Max;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="min"></param>
            /// <param name="max"></param>
            public MinMax(double min, double max)
            {
                Min = min;
                Max = max;
            }
        }

        /// <summary>
        ///     Calculates Import and Export into the reportTable.
        /// </summary>
        /// <remarks>
        /// This presumed a 10-min record, such as an EN50160 type of file.
        /// </remarks>
        /// <param name="yData"></param>
        /// <param name="numChan"></param>
        /// <param name="numRec"></param>
        /// <param name="record"></param>
        /// <param name="ch4"></param>
        private void CalcImportExportKW(float[] yData, int numChan, int numRec, int record, Boolean ch4)
        {
            // Per-channel running totals: totalImport takes periods whose summed value is
            // positive, and totalExport takes those whose sum is zero or negative, so export
            // totals stay at or below zero.
            float[] totalImport = new float[numChan];
            float[] totalExport = new float[numChan];
            float[] energy = new float[numChan];
            // yData is channel-major: the value for channel j and record i sits at count * j + i,
            // where count is the number of records per channel.
            int count = yData.Length / numChan;
            Double seconds = 0;

            DateTime dt = GetRecordTime(record).Time;
            // Drops the seconds so that the boundary below is computed on whole minutes.
            dt = dt.AddSeconds(-dt.Second);
            // Moves to the next multiple of integrationInterval minutes after the first record,
            // and a record already on a boundary still gets a full period ahead. Example with a
            // 15-minute interval: 10:07:30 becomes 10:07:00 and then 10:15:00, while 10:15:20
            // becomes 10:30:00.
            dt = dt.AddMinutes(integrationInterval - (dt.Minute % integrationInterval));

            int numRecordsInInterval = 0;
            for (int i = 0; i < numRec; i++)
            {
                // record is advanced on each iteration, so this tests the current record's time.
                // The first record past the boundary closes the period before its own value is
                // added, so it starts the next period.
                if (GetRecordTime(record).Time > dt)
                {
                    for (int j = 0; j < numChan; j++)
                    {
                        if (energy[j] > 0)
                        {
                            // Averages the period's sum over its record count and scales the
                            // result by seconds/3600, the period length in hours. Example: three
                            // 600-second records summing to 300 give 300 / 3 / (3600 / 1800) = 50.
                            totalImport[j] += energy[j] / numRecordsInInterval / (Single)(3600.0 / seconds);
                        }
                        else
                        {
                            totalExport[j] += energy[j] / numRecordsInInterval / (Single)(3600.0 / seconds);
                        }
                    }
                    // Resets the per-period accumulators and advances the boundary by one interval
                    // for the period that the current record starts.
                    energy = new float[numChan];
                    seconds = 0;
                    dt = dt.AddMinutes(integrationInterval);
                    numRecordsInInterval = 0;
                }
                for (int j = 0; j < numChan; j++)
                {
                    energy[j] += yData[count * j + i];
                }
                // Duration is counted as a fixed HeadersInfoBase.Interval per record, not taken
                // from the record timestamps.
                seconds += HeadersInfoBase.Interval;
                record++;
                numRecordsInInterval++;
            }

            // The trailing, unfinished period is added only when it spans more than one record
            // interval, so a lone final record contributes nothing.
            if (seconds > HeadersInfoBase.Interval)
            {
                for (int j = 0; j < numChan; j++)
                {
                    if (energy[j] > 0)
                    {
                        totalImport[j] += energy[j] / numRecordsInInterval / (Single)(3600.0 / seconds);
                    }
                    else
                    {
                        totalExport[j] += energy[j] / numRecordsInInterval / (Single)(3600.0 / seconds);
                    }
                }
            }

            // Without ch4, the first numChan - 1 channels go to keys import1, export1 and onwards,
            // and the last channel goes to importT and exportT. With numChan 4, indexes 0 to 2
            // fill import1 to import3 and index 3 fills importT. With ch4, only channel 0 is
            // stored, under import4 and export4.
            if (!ch4)
            {
                for (int i = 1; i < numChan; i++)
                {
                    reportTable["import" + i] = totalImport[i - 1];
                    reportTable["export" + i] = totalExport[i - 1];
                }
                reportTable["importT"] = totalImport[numChan - 1];
                reportTable["exportT"] = totalExport[numChan - 1];
            }
            else
            {
                reportTable["import4"] = totalImport[0];
                reportTable["export4"] = totalExport[0];
            }
        }

        /// <summary>
        /// Returns PST values for numRecord records from startRecord, either one per record or,
        /// with onePerPeriod, one per 10-minute period. When the header says PST values are stored,
        /// they are read from each record. Otherwise the records are processed with wave data,
        /// values are written back into the file, and PSTInData is set so that later calls read the
        /// stored values directly.
        /// </summary>
        private float[] GetPST(int startRecord, int numRecord, Boolean onePerPeriod, Action<int> onProgress)
        {
            Int32 currentRecord = startRecord;
            // Three channels are used unless the header reports a single voltage channel.
            Int32 numChan = 3;
            if (HeadersInfoBase.numVChan == 1)
                numChan = 1;

            float[] YData = new float[numChan * numRecord];
            List<float> ydata2 = new List<float>();

            if (HeadersInfoBase.PSTInData)
            {
                if (!onePerPeriod)
                {
                    YData = new float[numRecord * numChan];
                    byte[] RecordData = new byte[512];
                    // Each callback copies numChan floats into YData at the record-major position
                    // i * numChan. BlockCopy offsets and lengths are in bytes, hence
                    // sizeof(Single). Returning true keeps ReadRMSRecords going through all
                    // numRecord records, and onProgress gets a 1-based count.
                    this.ReadRMSRecords(startRecord, numRecord, false, (i, rmsRecord) =>
                    {
                        float[] data = rmsRecord.ReadPST(numChan);
                        Buffer.BlockCopy(data, 0, YData, i * numChan * sizeof(Single), numChan * sizeof(Single));
                        onProgress(i + 1);
                        return true;
                    });
                }
                else
                {
                    byte[] RecordData = new byte[512];
                    for (int chan = 0; chan < numChan; chan++)
                    {
                        DateTime record = GetRecordTime(currentRecord).Time;
                        // Truncates to the minute, steps one minute ahead, then walks forward to a
                        // minute divisible by npp. This gives the next 10-minute boundary strictly
                        // after the record: 10:03:40 gives 10:10, and 10:10:00 gives 10:20.
                        DateTime next = new DateTime(record.Year, record.Month, record.Day, record.Hour, record.Minute, 0).AddMinutes(1);
                        int npp = 10;
                        while (next.Minute % npp != 0) next = next.AddMinutes(1);
                        Int32 fromRecord = currentRecord;
                        while (currentRecord < numRecord + fromRecord)
                        {
                            // Advances until the record at currentRecord - 1 is at or after the
                            // boundary, so currentRecord - 1 is the first record of the next
                            // period and currentRecord - 2 is the last record before the boundary.
                            while (record < next && currentRecord < numRecord + fromRecord)
                            {
                                currentRecord++;
                                record = GetRecordTime(currentRecord - 1).Time;
                            }
                            next = next.AddMinutes(npp);
                            // One value is taken per period, from that last record before the
                            // boundary. Values for all periods of one channel are appended before
                            // the next channel begins, so ydata2 is channel-major.
                            RMSRecord rec = GetRMSRecord(currentRecord - 2, false);
                            ydata2.Add(rec.ReadPST(numChan)[chan]);
                        }
                        // Every channel after the first restarts from startRecord.
                        currentRecord = startRecord;
                    }
                }
            }
            else
            {
                //note this is the fix for WQA goofed PSTInData flag.

                byte[] record = new byte[HeadersInfoBase.RecordLength];
                int indx = 0;
                // The number of samples one record contributes per channel, used as the stride
                // when placing samples in inputData.
                int increment = HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms;
                double avgrms = 0;

                DateTime dateTime = this.GetRecordTime(currentRecord).Time;
                // Uses the same boundary rule as the stored-value branch: the next minute
                // divisible by npp strictly after the first record.
                DateTime newDateTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0).AddMinutes(1);
                int npp = 10;
                while (newDateTime.Minute % npp != 0) newDateTime = newDateTime.AddMinutes(1);

                var timeThrough = 0;
                var vscale = this.vScale;

                double[] initialY = new double[12];

                Queue<Int32> numTimesQueue = new Queue<int>();

                // This counts records per 10-minute period from startRecord; each count is queued
                // when a record passes the boundary.
                for (int i = 0; i < numRecord; i++)
                {

                    if (this.GetRecordTime(startRecord + i).Time > newDateTime)
                    {
                        newDateTime = newDateTime.AddMinutes(npp);
                        // The finished period's record count is queued, and the crossing record is
                        // counted as the first record of the new period. Example: records at
                        // 10:01, 10:05, 10:09 and 10:12 with a boundary at 10:10 queue 3 here, and
                        // the final count of 1 is queued after the loop.
                        numTimesQueue.Enqueue(indx);
                        indx = 1;
                    }
                    else
                    {
                        indx++;
                    }
                }

                // Queues the last, possibly partial period; indx is positive here whenever
                // numRecord is at least one.
                if (indx > 0)
                {
                    numTimesQueue.Enqueue(indx);
                }

                indx = 0;

                // Copies the queued counts into an array so that periods can be indexed;
                // numTimesArray[0] is the first period's record count.
                Int32[] numTimesArray = new int[numTimesQueue.Count];

                while (numTimesQueue.Count > 0)
                {
                    numTimesArray[indx] = numTimesQueue.Dequeue();
                    indx++;
                }

                int numThisTime = numTimesArray[0];
                int whatAreWeAt = 0; //record we are currently at regarding sending to PowerView2.
                indx = 0;

                numTimesQueue = null;


                for (int channel = 1; channel <= numChan; channel++)
                {
                    // Sized to hold one record's samples for every record of the first period.
                    Double[] inputData = new double[HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms * numThisTime];

                    // Wave data is requested because Process works from the samples. timeThrough,
                    // indx, whatAreWeAt and initialY are captured by the lambda, so changes made
                    // inside it persist across calls until they are reset after each channel.
                    this.ReadRMSRecords(startRecord, numRecord, true, (i, rmsRecord) =>
                    {
                        rmsRecord.Process(inputData, vScale, channel, 0.0, timeThrough);
                        if (rmsRecord.timeThrough == 1)
                        {
                            indx = 0;
                            int innerLoop = 0;

                            if (rmsRecord.dataLocation != 0 || rmsRecord.dataLocation2 != 0)
                            {
                                while (innerLoop < HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms)
                                {
                                    double this1 = 0;
                                    if (rmsRecord.dataLocation != 0)
                                    {
                                        this1 = inputData[indx];
                                    }

                                    Int32 thisIndx = -1;


                                    // Selects slot 0 when the record at whatAreWeAt past
                                    // startRecord is no earlier than half a second before the
                                    // current record's time; otherwise thisIndx stays -1 and the
                                    // sample is not stored.
                                    if (GetRecordTime(whatAreWeAt + startRecord).Time >= GetRecordTime(startRecord + i).Time.AddSeconds(-0.5))
                                    {
                                        thisIndx = 0;
                                    }

                                    // Keeps writes within the numThisTime record slots that
                                    // inputData was sized for.
                                    if (thisIndx >= 0 && thisIndx < numThisTime)
                                    {
                                        inputData[thisIndx * increment + innerLoop] = this1;
                                    }

                                    if (rmsRecord.dataLocation2 != 0)
                                        initialY[whatAreWeAt + innerLoop] = this1;

                                    innerLoop++;
                                }
                            }

                            // whatAreWeAt advances by one record's sample count after each
                            // processed record.
                            whatAreWeAt += HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms;
                            avgrms += rmsRecord.GetDatum(whatAreWeAt);
                        }

                        // When indx reaches NumWaveSamplesPerChannel the per-period state is reset,
                        // so the next period starts with fresh sums and a new initialY.
                        if (indx == HeadersInfoBase.NumWaveSamplesPerChannel)
                        {
                            //deal with last sample...
                            avgrms += 100.0f;

                            indx = 0;
                            avgrms = 0;
                            numThisTime = numTimesArray[indx];
                            indx++;
                            whatAreWeAt = 0;
                            timeThrough = 1;
                            initialY = new double[12];

                        }

                        // ReadRMSRecords stops once a callback returns false, so each channel pass
                        // ends after the record at startRecord.
                        return false;
                    });
                    // Restores the per-pass state so that each channel starts again from the first
                    // period with empty sums.
                    indx = 0;
                    avgrms = 0;
                    timeThrough = 0;
                    numThisTime = numTimesArray[0];
                    currentRecord = startRecord; // we want to start over again
                    whatAreWeAt = 0;
                    initialY = new double[12];
                }

                // Cached records hold bytes read before the rewrite below, so the cache is cleared
                // to keep later reads from returning them.
                m_RecordCache.Clear();
                br.Close(); // close the file we are coming back a new way soon...

                // FileMode.Open requires the file to exist and writes in place without truncating
                // it.
                BinaryWriter bw = new BinaryWriter(new FileStream(this.FullPath, FileMode.Open));
                for (int i = 0; i < numRecord; i++)
                {
                    // Each value is written at a fixed byte offset past the record's start
                    // address. YData is indexed channel-major here, with channel c of record i at
                    // numRecord * c + i.
                    bw.BaseStream.Seek(RMSRecordAddresses[i], SeekOrigin.Begin);
                    bw.BaseStream.Seek(221, SeekOrigin.Current);
                    // Each value is scaled by 100, truncated to an integer and stored high byte
                    // first: 1.23 becomes 123, written as 0 and 123, and 2.56 becomes 256, written
                    // as 1 and 0.
                    int val = (int)(YData[i] * 100);

                    bw.Write((Byte)(val / 256));

                    bw.Write((Byte)(val % 256));

                    if (numChan > 1)
                    {
                        // Skips two bytes between channel values, so the channel fields start four
                        // bytes apart.
                        bw.BaseStream.Seek(2, SeekOrigin.Current);
                        val = (int)(YData[numRecord + i] * 100);
                        bw.Write((Byte)(val / 256));
                        bw.Write((Byte)(val % 256));

                        if (numChan > 2)
                        {
                            bw.BaseStream.Seek(2, SeekOrigin.Current);
                            val = (int)(YData[numRecord * 2 + i] * 100);
                            bw.Write((Byte)(val / 256));
                            bw.Write((Byte)(val % 256));
                        }
                    }
                    ProgressHelper.ReportProgress(i + 1, numRecord, onProgress);
                }

                // Writes a fixed byte at a fixed header position before the writer is closed.
                bw.BaseStream.Seek(126, SeekOrigin.Begin);
                bw.Write((Byte)56);
                bw.Close();

                // Updates the in-memory header so that later calls take the stored-value branch
                // without processing the records again.
                HeadersInfoBase.PSTInData = true;

                // br was closed before writing, so a fresh reader is needed before any other
                // method reads records.
                br = CreateReader();
            }

            // YData is the per-record result. ydata2 holds per-period values and is filled only by
            // the stored-value onePerPeriod path.
            if (!onePerPeriod)
            {
                return YData;
            }
            else
            {
                return ydata2.ToArray();
            }
        }

        /// <summary>
        ///     Calculates averaged values per integration period, optionally split into import and export.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        private float[] GetDemandONE(String methodName, int record, int integrationPeriodMinutes, int numRecord,
            Constants.I4Mode i4Mode, Boolean showImportExport = false, Func<string, Boolean> OnProgress = null)
        {
            // Averages a per-record value, fetched by calling methodName on each RMSRecord through
            // reflection, over clock-aligned integration periods, and returns one average per
            // channel and period. Records flagged Filler are skipped, and a period with none left
            // yields -999. With showImportExport, each channel gets separate averages of its
            // positive and its negative values. An OnProgress callback that returns false cancels
            // the work by throwing OperationCanceledException.
            int startRecord = record;

            // The import/export split is allowed only for ReadRPower; any other method name throws
            // ArgumentException before any record is read.
            if (showImportExport)
            {
                if (methodName != "ReadRPower")
                {
                    throw new ArgumentException(string.Format("Method '{0}' is not supported for import/export.", methodName));
                }
            }

            if (OnProgress != null && !OnProgress("Calculating demand values."))
            {
                throw new OperationCanceledException();
            }
            // The scale factor passed to the power methods is kwScale by default and vaScale for
            // ReadAPower.
            Single multiplier = this.kwScale;
            if (methodName == "ReadAPower")
            {
                multiplier = this.vaScale;
            }
            // The default channel count is one more than the current channel count, capped at
            // four: 3 current channels give 4, and 4 also give 4. The branches below can narrow
            // it.
            int channelAmount = Math.Min(this.HeadersInfoBase.numIChan + 1, 4);
            Boolean requiresAbsoluteValue = false;
            object[] args;
            // args must match the parameter list of methodName on the record's runtime type, or
            // InvokeMember throws. A single-phase two-wire connection passes one channel and
            // narrows the result to one channel.
            if (methodName == "ReadRPower" || methodName == "ReadAPower")
            {
                if (this.HeadersInfoBase.ConnectionType != ConnectionType._1P2W)
                    args = new object[] {multiplier, Math.Min(this.HeadersInfoBase.numIChan + 1, 4)};
                else
                {
                    args = new object[] {multiplier, 1};
                    channelAmount = 1;
                }
            }
            else if (methodName == "ReadACVoltage")
            {
                // Voltage and current results are strided by three per channel, and
                // requiresAbsoluteValue makes the loops keep only element j * 3 + 1 of each group.
                requiresAbsoluteValue = true;
                args = new object[] {this.vScale, this.HeadersInfoBase.numVChan, this.v4Scale};
                channelAmount = this.HeadersInfoBase.numVChan;
            }
            else if (methodName == "ReadACCurrent")
            {
                requiresAbsoluteValue = true;
                args = new object[] {this.iScale, this.HeadersInfoBase.numIChan, this.i4Scale, i4Mode};
                channelAmount = this.HeadersInfoBase.numIChan;
            }
            else
            {
                args = new object[0];
            }
            // The runtime type of the records, used to look up methodName by name for every
            // record.
            System.Type rmsType = this.GetRMSType();
            RecordTime recordTime = this.RecordTimes[record];
            // Seconds past the top of the hour for the first record, so period alignment is
            // measured from the hour. Example: 10:07:30 gives 450.
            int timeInIntegrationPeriod = recordTime.Time.Minute * 60 + recordTime.Time.Second;
            int integrationPeriodSeconds = integrationPeriodMinutes * 60;
            // Records per full period, at least one. Example: a 15-minute period with 60-second
            // records gives 900 / 60 = 15.
            int recsInIntegrationPeriod = (int)Math.Max(integrationPeriodSeconds / this.HeadersInfoBase.Interval, 1);
            // Records left until the first clock-aligned boundary. Example: 450 seconds past the
            // hour with a 900-second period gives (900 - 450) / 60 = 7.5, truncated to 7. A start
            // exactly on a boundary gives 900 / 60 = 15.
            int recordsInFirstWindow = (int)((integrationPeriodSeconds - timeInIntegrationPeriod % integrationPeriodSeconds) / this.HeadersInfoBase.Interval);
            // A first window equal to a full period means the data already starts on a boundary,
            // so it is set to 0 and all records go to regular periods. One-minute periods with
            // one-minute records are handled the same way.
            if ((integrationPeriodSeconds == 60 && this.HeadersInfoBase.Interval == 60.0) || recordsInFirstWindow == recsInIntegrationPeriod)
            {
                recordsInFirstWindow = 0;
            }
            int numIntervalsInFile = recordsInFirstWindow;
            // The period count, rounded up, bounds the loop below. Example: 100 records in
            // 15-record periods give 7.
            int numberOfIntervalsToProcess = (int)Math.Ceiling((decimal)numRecord / (decimal)recsInIntegrationPeriod);
            Byte[] recordData = new byte[256];

            Single[] returnValueFirstAndLast = new float[channelAmount];

            Queue<Single> returnValueIntegrationQueue = new Queue<float>();

            // A first window longer than the requested range is clipped to the range.
            if (numIntervalsInFile > numRecord)
                numIntervalsInFile = numRecord;

            Single[] importCumulativeTotal = new float[channelAmount];
            Single[] exportCumulativeTotal = new float[channelAmount];
            int numberOfValidRecords = 0;
            // First, partial window: sums the values of non-filler records and counts them in
            // numberOfValidRecords, so the mean ignores fillers.
            for (int i = 0; i < numIntervalsInFile; i++)
            {
                if (OnProgress != null && !OnProgress("Calculating first integration period..."))
                {
                    throw new OperationCanceledException();
                }
                RMSRecord rec = this.GetRMSRecord(record, false);
                if (!rec.Filler)
                {
                    Single[] powerValue = (Single[]) rmsType.InvokeMember(methodName, System.Reflection.BindingFlags.InvokeMethod, (System.Reflection.Binder)null, (object)rec, args);
                    if (requiresAbsoluteValue)
                    {
                        Single[] tempArray = new float[channelAmount];
                        for (int j = 0; j < channelAmount; j++)
                        {
                            tempArray[j] = powerValue[j * 3 + 1];
                        }
                        powerValue = tempArray;
                    }
                    for (int j = 0; j < powerValue.Length; j++)
                    {
                        // Import totals take positive values and export totals take negative ones;
                        // zero values count toward the plain sum only.
                        returnValueFirstAndLast[j] += powerValue[j];
                        if (showImportExport)
                        {
                            Single powerUnit = powerValue[j];
                            if (powerUnit > 0)
                            {
                                importCumulativeTotal[j] += powerUnit;
                            }
                            else
                            {
                                if (showImportExport && powerUnit < 0)
                                {
                                    exportCumulativeTotal[j] += powerUnit;
                                }
                            }
                        }
                    }
                    numberOfValidRecords++;
                }
                record++;
            }

            // Reused first as the starting index of the period loop. It is 1 when a partial first
            // window was emitted, so that window counts as one of numberOfIntervalsToProcess, and
            // 0 otherwise. The loops below then reuse it as their count of non-filler records.
            int numberOfRecordsInFirstWindow = 0;
            if (numIntervalsInFile > 0)
            {
                numberOfRecordsInFirstWindow = 1;
                if (numberOfValidRecords == 0)
                {
                    for (int j = 0; j < channelAmount; j++)
                    {
                        // -999 marks a period whose records were all fillers, standing in place of
                        // an average.
                        returnValueFirstAndLast[j] = -999.0f;
                        if (showImportExport)
                        {
                            importCumulativeTotal[j] = -999;
                            exportCumulativeTotal[j] = -999;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < channelAmount; j++)
                    {
                        returnValueFirstAndLast[j] /= numberOfValidRecords;
                        if (showImportExport)
                        {
                            importCumulativeTotal[j] /= numberOfValidRecords;
                            exportCumulativeTotal[j] /= numberOfValidRecords;
                        }
                    }
                }

                // The queue is ordered period by period, then channel by channel, with import
                // before export when split. The reordering at the end relies on this order.
                for (int j = 0; j < channelAmount; j++)
                {
                    if (showImportExport)
                    {
                        returnValueIntegrationQueue.Enqueue(importCumulativeTotal[j]);
                        returnValueIntegrationQueue.Enqueue(exportCumulativeTotal[j]);
                    }
                    else
                    {
                        returnValueIntegrationQueue.Enqueue(returnValueFirstAndLast[j]);
                    }
                }
            }

            // Intermediate integration periods
            for (int i = numberOfRecordsInFirstWindow; i < numberOfIntervalsToProcess; i++) 
            {
                // The progress text numbers periods from i, and cancellation is checked once per
                // period.
                if (OnProgress != null && !OnProgress(string.Format("Calculating intermediate integration period {0} of {1}...", (i - 1 + 1), (numberOfIntervalsToProcess - 1))))
                {
                    throw new OperationCanceledException();
                }
                for (int j = 0; j < channelAmount; j++)
                {
                    returnValueFirstAndLast[j] = 0;
                    if (showImportExport)
                    {
                        importCumulativeTotal[j] = 0;
                        exportCumulativeTotal[j] = 0;
                    }
                }
                // Counts the non-filler records of this period for its mean.
                numberOfRecordsInFirstWindow = 0;
                // Only full periods are processed here, and a shorter remainder is left for the
                // final loop. Example: 100 records, a 7-record first window and 15-record periods
                // give loop indexes 1 to 6, consuming 90 records up to offset 97; the last 3
                // records form the eighth period. Without a first window, indexes 0 to 5 consume
                // 90 records, index 6 finds only 10 left and is skipped, and those 10 form the
                // seventh period.
                if (numRecord - (record - startRecord) >= recsInIntegrationPeriod)
                {
                    for (int j = 0; j < recsInIntegrationPeriod; j++)
                    {
                        RMSRecord rec = this.GetRMSRecord(record, false);
                        if (!rec.Filler)
                        {
                            Single[] powerValue = (Single[]) rmsType.InvokeMember(methodName, System.Reflection.BindingFlags.InvokeMethod, (System.Reflection.Binder)null, (object)rec, args);
                            if (requiresAbsoluteValue)
                            {
                                Single[] tempArray = new float[channelAmount];
                                for (int k = 0; k < channelAmount; k++)
                                {
                                    tempArray[k] = powerValue[k * 3 + 1];
                                }
                                powerValue = tempArray;
                            }
                            for (int k = 0; k < powerValue.Length; k++)
                            {
                                returnValueFirstAndLast[k] += powerValue[k];
                                if (showImportExport)
                                {
                                    Single powerUnit = powerValue[k];
                                    if (powerUnit > 0)
                                    {
                                        importCumulativeTotal[k] += powerUnit;
                                    }
                                    else
                                    {
                                        if (showImportExport && powerUnit < 0)
                                        {
                                            exportCumulativeTotal[k] += powerUnit;
                                        }
                                    }
                                }
                            }
                            numberOfRecordsInFirstWindow++;
                        }
                        record++;
                    }
                    if (numberOfRecordsInFirstWindow == 0)
                    {
                        for (int j = 0; j < channelAmount; j++)
                        {
                            returnValueFirstAndLast[j] = -999.0f;
                            if (showImportExport)
                            {
                                importCumulativeTotal[j] = -999;
                                exportCumulativeTotal[j] = -999;
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < channelAmount; j++)
                        {
                            returnValueFirstAndLast[j] /= numberOfRecordsInFirstWindow;
                            if (showImportExport)
                            {
                                importCumulativeTotal[j] /= numberOfRecordsInFirstWindow;
                                exportCumulativeTotal[j] /= numberOfRecordsInFirstWindow;
                            }
                        }
                    }
                    for (int j = 0; j < channelAmount; j++)
                    {
                        if (showImportExport)
                        {
                            returnValueIntegrationQueue.Enqueue(importCumulativeTotal[j]);
                            returnValueIntegrationQueue.Enqueue(exportCumulativeTotal[j]);
                        }
                        else
                        {
                            returnValueIntegrationQueue.Enqueue(returnValueFirstAndLast[j]);
                        }
                    }
                }
            }
            // Clears the sums so that the trailing partial period starts from zero.
            for (int j = 0; j < channelAmount; j++)
            {
                returnValueFirstAndLast[j] = 0;
                if (showImportExport)
                {
                    importCumulativeTotal[j] = 0;
                    exportCumulativeTotal[j] = 0;
                }
            }
            // numCount counts every remaining record, fillers included, so a trailing period made
            // only of fillers still emits -999. With no records left, no trailing period is
            // emitted.
            int numCount = 0;
            numberOfRecordsInFirstWindow = 0;
            while (record - startRecord < numRecord)
            {
                if (OnProgress != null && !OnProgress("Calculating last integration period..."))
                {
                    throw new OperationCanceledException();
                }
                numCount++;
                RMSRecord rec = this.GetRMSRecord(record, false);
                if (!rec.Filler)
                {
                    Single[] powerValue = (Single[]) rmsType.InvokeMember(methodName, System.Reflection.BindingFlags.InvokeMethod, (System.Reflection.Binder)null, (object)rec, args);
                    if (requiresAbsoluteValue)
                    {
                        Single[] tempArray = new float[channelAmount];
                        for (int j = 0; j < channelAmount; j++)
                        {
                            tempArray[j] = powerValue[j * 3 + 1];
                        }
                        powerValue = tempArray;
                    }
                    for (int j = 0; j < powerValue.Length; j++)
                    {
                        returnValueFirstAndLast[j] += powerValue[j];

                        if (showImportExport)
                        {
                            Single powerUnit = powerValue[j];
                            if (powerUnit > 0)
                            {
                                importCumulativeTotal[j] += powerUnit;
                            }
                            else
                            {
                                if (showImportExport && powerUnit < 0)
                                {
                                    exportCumulativeTotal[j] += powerUnit;
                                }
                            }
                        }
                    }
                    numberOfRecordsInFirstWindow++;
                }
                record++;
            }
            if (numCount > 0)
            {
                if (numberOfRecordsInFirstWindow == 0)
                {
                    for (int j = 0; j < channelAmount; j++)
                    {
                        returnValueFirstAndLast[j] = -999.0f;
                        if (showImportExport)
                        {
                            importCumulativeTotal[j] = -999;
                            exportCumulativeTotal[j] = -999;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < channelAmount; j++)
                    {
                        returnValueFirstAndLast[j] /= numberOfRecordsInFirstWindow;
                        if (showImportExport)
                        {
                            importCumulativeTotal[j] /= numberOfRecordsInFirstWindow;
                            exportCumulativeTotal[j] /= numberOfRecordsInFirstWindow;
                        }
                    }
                }

                for (int j = 0; j < channelAmount; j++)
                {
                    if (showImportExport)
                    {
                        returnValueIntegrationQueue.Enqueue(importCumulativeTotal[j]);
                        returnValueIntegrationQueue.Enqueue(exportCumulativeTotal[j]);
                    }
                    else
                    {
                        returnValueIntegrationQueue.Enqueue(returnValueFirstAndLast[j]);
                    }
                }
            }

            // The result has as many entries as were queued.
            float[] returnValue = new float[returnValueIntegrationQueue.Count];

            int resolution = 1;
            if (showImportExport)
            {
                resolution = 2;
            }

            // Periods per channel: the total entries divided by the channel count and by one or
            // two values per period.
            int amountOfData = returnValue.Length / channelAmount / resolution;

            for (int j = 0; j < amountOfData; j++)
            {
                for (int k = 0; k < channelAmount; k++)
                {
                    for (int result = 0; result < resolution; result++)
                    {
                        // Turns the period-major queue into channel-major blocks: for each
                        // channel, all import averages then all export averages, or simply all
                        // averages. Example with 2 channels, 3 periods and the split on: channel 0
                        // imports land at 0 to 2 and exports at 3 to 5, and channel 1 imports at 6
                        // to 8 and exports at 9 to 11.
                        returnValue[amountOfData * result + amountOfData * resolution * k + j] =
                            returnValueIntegrationQueue.Dequeue();
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns a float[] of the averaged demand values per record for each channel.
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="record"></param>
        /// <param name="integrationPeriodMinutes"></param>
        /// <param name="numRecord"></param>
        /// <param name="i4Mode"></param>
        /// <returns></returns>
        private float[] GetDemand(String methodName, int record, int integrationPeriodMinutes, int numRecord, Constants.I4Mode i4Mode)
        {
            // Uses the same clock-aligned windowing as GetDemandONE but returns one value per
            // record. Every record, filler or not, receives the average of its period. The result
            // holds numRecord entries per channel in channel-major order, with channel j and
            // record i at numRecord * j + i. There is no import/export split and no progress
            // reporting.
            int startRecord = record;
            Single multiplier = this.kwScale;
            if (methodName == "ReadAPower")
            {
                multiplier = this.vaScale;
            }
            int channelAmount = Math.Min(this.HeadersInfoBase.numIChan + 1, 4);
            Boolean requiresAbsoluteValue = false; //ACData, ACWData, and ACRData requires absolute value
            object[] args;
            if (methodName == "ReadRPower" || methodName == "ReadAPower")
            {
                if(this.HeadersInfoBase.ConnectionType != ConnectionType._1P2W)
                    args = new object[] { multiplier, Math.Min(this.HeadersInfoBase.numIChan + 1, 4) };
                else
                {
                    args = new object[] { multiplier, 1 };
                    channelAmount = 1;
                }
                
            }
            else if (methodName == "ReadACVoltage")
            {
                requiresAbsoluteValue = true;
                args = new object[] { this.vScale, this.HeadersInfoBase.numVChan, this.v4Scale }; //NumVChan, NumVChan4
                channelAmount = this.HeadersInfoBase.numVChan;           
            }
            else if (methodName == "ReadACCurrent")
            {
                requiresAbsoluteValue = true;
                args = new object[] { this.iScale, this.HeadersInfoBase.numIChan, this.i4Scale, i4Mode }; //NumIChan, NumIChan4
                channelAmount = this.HeadersInfoBase.numIChan;
            }
            else
            {
                args = new object[] { };
            }
            System.Type rmsType = this.GetRMSType();
            RecordTime recordTime = this.RecordTimes[record];
            int timeInIntegrationPeriod = recordTime.Time.Minute * 60 + recordTime.Time.Second;
            int integrationPeriodSeconds = integrationPeriodMinutes * 60;
            int recsInIntegrationPeriod = (int)Math.Max(integrationPeriodSeconds / this.HeadersInfoBase.Interval, 1);
            // Same derivation as in GetDemandONE: the number of records from the first record to
            // the next boundary aligned to the top of the hour.
            int recordsInFirstWindow = (int)((integrationPeriodSeconds - timeInIntegrationPeriod % integrationPeriodSeconds) / this.HeadersInfoBase.Interval);
            //if records are every hour on a 1 hour integration period
            if ((integrationPeriodSeconds == 60 && this.HeadersInfoBase.Interval == 60) || recordsInFirstWindow == recsInIntegrationPeriod)
            {
                recordsInFirstWindow = 0;
            }
            int numIntervalsInFile = recordsInFirstWindow;
            int numberOfIntervalsToProcess = (int)Math.Ceiling((decimal)numRecord / (decimal)recsInIntegrationPeriod);
            // The output buffer, in channel-major order.
            Single[] returnValueIntervals = new Single[numRecord * channelAmount];
            Byte[] recordData = new byte[256];

            if (numIntervalsInFile > numRecord)
                numIntervalsInFile = numRecord;

            Single[] returnValue = new float[channelAmount];

            int numberOfValidRecords = 0;
            // Set to 1 when a partial first window exists, so the period loop below treats that
            // window as period 0 and starts at 1.
            int numberOfIntervals = 0;
            if (numIntervalsInFile > 0)
            {
                numberOfIntervals = 1;
                for (int i = 0; i < numIntervalsInFile; i++)
                {
                    RMSRecord rec = this.GetRMSRecord(record, false);
                    if (!rec.Filler)
                    {
                        Single[] powerValue = (Single[])rmsType.InvokeMember(methodName, System.Reflection.BindingFlags.InvokeMethod, null, rec, args);
                        if (requiresAbsoluteValue)
                        {
                            Single[] tempArray = new Single[channelAmount];
                            for (int j = 0; j < channelAmount; j++)
                            {
                                tempArray[j] = powerValue[j * 3 + 1];
                            }
                            powerValue = tempArray;
                        }
                        for (int j = 0; j < powerValue.Length; j++)
                        {
                            returnValue[j] += powerValue[j];
                        }
                        numberOfValidRecords++;
                    }
                    record++;
                }
                if (numberOfValidRecords == 0)
                {
                    for (int j = 0; j < channelAmount; j++)
                    {
                        returnValue[j] = -999.0f;
                    }
                }
                else
                {
                    for (int j = 0; j < channelAmount; j++)
                    {
                        returnValue[j] /= numberOfValidRecords;
                    }
                }
                //fill it up
                for (int i = 0; i < numIntervalsInFile; i++)
                {
                    for (int j = 0; j < channelAmount; j++)
                    {
                        // Copies the first window's average into each of its record slots, so
                        // fillers share the value.
                        returnValueIntervals[numRecord * j + i] = returnValue[j];
                    }
                }
            }

            // Example: 20 records, a 7-record first window and 15-record periods give 2 periods to
            // process. Loop index 1 finds only 13 records left and skips, so slots 0 to 6 hold the
            // first average and slots 7 to 19 hold the trailing average.
            int recordOffset;
            for (int i = numberOfIntervals; i < numberOfIntervalsToProcess; i++)
            {
                // The offset of the period's first record, captured before record advances, so
                // that the fill below lands on this period's slots.
                recordOffset = record - startRecord;
                for (int j = 0; j < channelAmount; j++)
                {
                    returnValue[j] = 0;
                }
                numberOfValidRecords = 0;
                // Only full periods are handled here; any remainder is handled after the loop.
                if (numRecord - (record - startRecord) >= recsInIntegrationPeriod)
                {
                    for (int j = 0; j < recsInIntegrationPeriod; j++)
                    {
                        RMSRecord rec = this.GetRMSRecord(record, false);
                        if (!rec.Filler)
                        {
                            Single[] powerValue = (Single[])rmsType.InvokeMember(methodName, System.Reflection.BindingFlags.InvokeMethod, null, rec, args);
                            if (requiresAbsoluteValue)
                            {
                                Single[] tempArray = new Single[channelAmount];
                                for (int k = 0; k < channelAmount; k++)
                                {
                                    tempArray[k] = powerValue[k * 3 + 1];
                                }
                                powerValue = tempArray;
                            }
                            for (int k = 0; k < powerValue.Length; k++)
                            {
                                returnValue[k] += powerValue[k];
                            }
                            numberOfValidRecords++;
                        }
                        record++;
                    }
                    if (numberOfValidRecords == 0)
                    {
                        for (int j = 0; j < channelAmount; j++)
                        {
                            returnValue[j] = -999.0f;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < channelAmount; j++)
                        {
                            returnValue[j] /= numberOfValidRecords;
                        }
                    }
                    //fill it up
                    for (int j = 0; j < recsInIntegrationPeriod; j++)
                    {
                        for (int k = 0; k < channelAmount; k++)
                        {
                            returnValueIntervals[numRecord * k + recordOffset + j] = returnValue[k];
                        }
                    }
                }
            }

            //reset returnValue
            for (int i = 0; i < channelAmount; i++)
            {
                returnValue[i] = 0;
            }
            numberOfValidRecords = 0;
            numberOfIntervals = 0;
            // The trailing records start here, and numberOfIntervals below counts them one per
            // record, fillers included.
            recordOffset = record - startRecord;
            while ((record - startRecord) < numRecord)
            {
                numberOfIntervals++;
                RMSRecord rec = this.GetRMSRecord((int)record, false);
                if (!rec.Filler)
                {
                    Single[] powerValue = (Single[])rmsType.InvokeMember(methodName, System.Reflection.BindingFlags.InvokeMethod, null, rec, args);
                    if(requiresAbsoluteValue)
                    {
                        Single[] tempArray = new Single[channelAmount];
                        for (int i = 0; i < channelAmount; i++)
                        {
                            tempArray[i] = powerValue[i * 3 + 1];
                        }
                        powerValue = tempArray;
                    }
                    for (int i = 0; i < powerValue.Length; i++)
                    {
                        returnValue[i] += powerValue[i];
                    }
                    numberOfValidRecords++;
                }
                record++;
            }
            if (numberOfIntervals > 0)
            {
                if (numberOfValidRecords == 0)
                {
                    for (int j = 0; j < channelAmount; j++)
                    {
                        returnValue[j] = -999.0f;
                    }
                }
                else
                {
                    for (int j = 0; j < channelAmount; j++)
                    {
                        returnValue[j] /= numberOfValidRecords;
                    }
                }
                //fill it up
                for (int i = 0; i < numberOfIntervals; i++)
                {
                    for (int j = 0; j < channelAmount; j++)
                    {
                        // Each trailing record gets the trailing average, or -999 when all of its
                        // records were fillers.
                        returnValueIntervals[numRecord * j + recordOffset + i] = returnValue[j];
                    }
                }
            }
            return returnValueIntervals;
        }

        public string GetSoftwareVersion()
        {
            return this.HeadersInfoBase.SoftwareVersion;
        }

        /// <summary>
        /// Remove PVII settings from the end of the file, if any
        /// </summary>
        public void CleanPVIISettings()
        {
            // The settings occupy the file from this offset to its end.
            long offset = GetPVIISettingsLocation();

            // The reader holds the file open, so it is closed before the file is reopened for
            // truncation and is recreated afterwards for the other methods that read through br.
            br.Close();

            using (FileStream fs = new FileStream(FullPath, FileMode.Open))
            {
                // Cuts the file at the offset, dropping everything after it.
                fs.SetLength(offset);
            }

            br = CreateReader();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public FileSettings GetFileSettings()
        {
            // A snapshot of the title, the notes, the eight PT and CT factors and header-derived
            // facts about the file; no field comes from the stored settings block.
            FileSettings fileSettings = new FileSettings();

            fileSettings.Title = this.Title;
            fileSettings.Notes = this.Notes;
            fileSettings.PT1 = this.pt1;
            fileSettings.PT2 = this.pt2;
            fileSettings.CT1 = this.ct1;
            fileSettings.CT2 = this.ct2;
            // The _4 properties take pt41, pt42, ct41 and ct42.
            fileSettings.PT1_4 = this.pt41;
            fileSettings.PT2_4 = this.pt42;
            fileSettings.CT1_4 = this.ct41;
            fileSettings.CT2_4 = this.ct42;

            fileSettings.FileType = this.GetFileType();
            fileSettings.VAmount = this.GetNumVChan();
            fileSettings.IAmount = this.GetNumIChan();
            fileSettings.ConnectionType = this.HeadersInfoBase.ConnectionType;
            fileSettings.CyclesPerRecord = NumWavesPerRecord();
            fileSettings.SamplesPerCycle = GetNumSamplesPerCycle();
            fileSettings.Frequency = this.GetNominalFrequency();
            fileSettings.Interval = this.GetInterval();
            fileSettings.IsContinuous = this.IsContinuous();

            return fileSettings;
        }

        public void SetFileSettings(FileSettings settings)
        {
            // Only the eight factors are applied, in the order PT1, PT2, CT1, CT2, then the four
            // _4 values. Title, Notes and the header-derived fields in settings are ignored.
            this.SetFactors(new[]
            {
                settings.PT1, settings.PT2, settings.CT1, settings.CT2, settings.PT1_4, settings.PT2_4, settings.CT1_4,
                settings.CT2_4
            });
        }

        /// <summary>
        /// Reads data in the PQ+ Settings section at the end of the file.
        /// Returns null if this data doesn't exist.
        /// </summary>
        public PVIISettings ReadPVIISettings(bool makeTitle)
        {
            // Stays null unless the file is compressed and extends past the settings offset, so
            // uncompressed files and files without a settings block both return null.
            PVIISettings settings = null;
            long offset = GetPVIISettingsLocation();

            if (this.IsCompressed() && this.br.BaseStream.Length > offset)
            {
                this.br.BaseStream.Seek(offset, SeekOrigin.Begin);

                // Everything from the offset to the end of the stream is treated as the settings
                // block. The read leaves br positioned at the end, but record reads seek before
                // reading.
                int count = (int)(this.br.BaseStream.Length - offset);
                byte[] toReturn = new byte[count];
                br.Read(toReturn, 0, count);
                try
                {
                    // A deserialization failure of any kind is caught and replaced by
                    // PVIISettings(false), so callers get an object rather than an exception.
                    settings = SettingsHelper.GetSettingsObj(toReturn);
                }
                catch
                {
                    settings = new PVIISettings(false);
                }
            }

            if(makeTitle)
            {
                // Title and Notes are copied only from settings that exist, pass IsValid and carry
                // FileSettings.
                if (settings != null && settings.IsValid() && settings.FileSettings != null)
                {
                    this.Title = settings.FileSettings.Title;
                    this.Notes = settings.FileSettings.Notes;
                }
            }
            

            return settings;
        }

        /// <summary>
        /// Writes PQ+ Settings section to the end of the file.
        /// </summary>
        public void WritePVIISettings(PVIISettings settings)
        {
            // The new bytes replace whatever follows this offset.
            long offset = GetPVIISettingsLocation();

            // The settings are serialized before br is closed, so a serialization failure leaves
            // the reader open.
            byte[] data = SettingsHelper.GetSettingsBytes(settings);

            // close and reopen the file we want to edit
            br.Close();

            using (BinaryWriter bw = new BinaryWriter(new FileStream(FullPath, FileMode.Open)))
            {
                // Truncating first ensures that a shorter new block leaves no bytes of the old one
                // behind.
                bw.BaseStream.SetLength(offset);
                bw.BaseStream.Seek(offset, SeekOrigin.Begin);
                bw.Write(data);
            }

            // return to previous state
            br = CreateReader();
        }

        /// <summary>
        /// Save Title and Notes into PVII settings.
        /// </summary>
        public void SaveTitle()
        {
            // makeTitle is false so that the stored title does not overwrite the in-memory Title
            // and Notes about to be saved.
            PVIISettings settings = this.ReadPVIISettings(false);
            if (settings == null)
            {
                // When ReadPVIISettings returns null, a fresh PVIISettings(true) is written.
                // Otherwise the object that was read is kept, and only its FileSettings Title and
                // Notes change.
                settings = new PVIISettings(true);
            }

            if (settings.FileSettings == null)
            {
                settings.FileSettings = new FileSettings();
            }

            settings.FileSettings.Title = this.Title;
            settings.FileSettings.Notes = this.Notes;

            this.WritePVIISettings(settings);
        }

        /// <summary>
        /// Does this file have wave data?
        /// </summary>
        /// <returns></returns>
        public bool HasWaveData()
        {
            return this.HeadersInfoBase.waveLength > 0;
        }

        /// <summary>
        /// Indicates whether or not this PQP file only has one kind of file type in it.
        /// </summary>
        /// <returns></returns>
        public bool IsIECOnly()
        {
            return this.HeadersInfoBase.IECType == IECFlag.IECOnly;
        }

        /*** START: RecordReading ***/

        public void ReadRMSRecords(Int32 startRecord, Int32 numRecords, Boolean needWaveData, Func<Int32, RMSRecord, Boolean> process)
        {
            // Calls process once per record from startRecord, passing the 0-based index within the
            // range. The do-while calls it at least once even when numRecords is 0 or less, and
            // stops early after the first call that returns false.
            Int32 recordIndex = 0;
            Boolean continueReading;

            do
            {
                Int32 recordNumber = recordIndex + startRecord;
                RMSRecord rmsRecord = GetRMSRecord(recordNumber, needWaveData);
                continueReading = process(recordIndex, rmsRecord);
                recordIndex++;
            } while (continueReading && recordIndex < numRecords);
        }


        protected Byte[] GetRMSRecordBytes(Int32 recordNumber, Boolean needsWaveData)
        {
            // Reads the full record when wave samples are needed, and only RecordHeaderLength
            // bytes otherwise.
            int length = needsWaveData ? this.HeadersInfoBase.RecordLength : this.HeadersInfoBase.RecordHeaderLength;

            int lastRecord;
            byte[] array;
            // Seek and read share br's stream position, so the lock keeps concurrent callers on
            // the same file from interleaving them.
            lock(this.br)
            {
                array = new byte[length];
                // When there is no underlying stream, the buffer is returned with only this first
                // byte set.
                array[0] = byte.MaxValue;
                lastRecord = recordNumber;
                if (this.br.BaseStream != null)
                {
                    // In an IEC-only file, record 0 comes from FirstRecordData, which must hold at
                    // least length bytes. Every other record is built by CreateDummyRecordBytes
                    // instead of being read.
                    if (this.IsIECOnly())
                    {
                        if (lastRecord == 0)
                        {
                            Buffer.BlockCopy(this.FirstRecordData, 0, array, 0, array.Length);
                        }
                        else
                        {
                            array = this.CreateDummyRecordBytes(length);
                        }
                    }
                    else
                    {
                        // Seeks to the record's address from RMSRecordAddresses, then reads up to
                        // length bytes.
                        this.SeekToRMSRecord(lastRecord);
                        this.br.Read(array, 0, array.Length);
                    }
                }
            }
            return array;
        }

        public RMSRecord GetRMSRecord(Int32 recordNumber, Boolean needsWaveData)
        {
            RMSRecord rec = m_RecordCache.GetRMSRecord(recordNumber, needsWaveData);

            if (rec != null)
                return rec;

            rec = GetRMSRecordFromDisk(recordNumber, needsWaveData);

            // Only header-only records are added to the cache, so records with wave data are read
            // from disk on every call.
            if (!needsWaveData)
                m_RecordCache.AddRMSRecord(recordNumber, rec, needsWaveData);

            return rec;
        }

        protected RMSRecord GetRMSRecordFromDisk(Int32 recordNumber, Boolean needsWaveData)
        {
            return CreateRMSRecord(recordNumber, GetRMSRecordBytes(recordNumber, needsWaveData));
        }

        public void SeekToRMSRecord(Int32 recordNumber)
        {
            // Negative record numbers are clamped to record 0, and numbers past the end of the
            // address table throw IndexOutOfRangeException.
            if (recordNumber < 0)
                recordNumber = 0;

            br.BaseStream.Seek(RMSRecordAddresses[(int)recordNumber], SeekOrigin.Begin);
        }

        /*** END: RecordReading ***/

    }
}
