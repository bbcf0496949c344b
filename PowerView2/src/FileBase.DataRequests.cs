/*
 * Turns PT and CT ratio factors into the scale fields that convert raw channel values, and accepts
 * data requests for this file source. SetupScales resets every factor to 1 and calls SetFactors,
 * which rebuilds the precision table and all twelve scales. SynchronizeCH4Units then runs against
 * that table. The ChangeScaleTo... pairs adjust those scales in place and use counters, so only
 * the outermost call of a nested pair changes anything. Async Get...Async methods put a
 * DataRequest on m_RequestQueue under a lock, and ListenForRequests dequeues requests one at a
 * time to run ProcessDataRequest and OnComplete. Synchronous Get... methods skip the queue and
 * call ProcessDataRequest directly.
 */
namespace PowerView2
{
    using Constants;
    using Files.FileHelpers.Aggregator;
    using Framework;
    using PQProFramework;
    using PQProFramework.Data.Info;
    using PQProFramework.Extensions;
    using PQProFramework.Helpers;
    using PQProFramework.Mathematics;
    using RMSRecords;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// A base for all file sources.
    /// </summary>
    public abstract partial class FileBase : ICancellable
    {
        #region Methods

        /// <summary>
        /// Sets the precision table.
        /// </summary>
        /// <param name="factors">The factors.</param>
        public bool SetFactors(int[] factors)
        {
            // The array is read by position as pt1, pt2, ct1, ct2, pt41, pt42, ct41, ct42, so it
            // needs at least eight elements or an IndexOutOfRangeException is thrown before any
            // field changes.
            pt1 = factors[0];
            pt2 = factors[1];
            ct1 = factors[2];
            ct2 = factors[3];
            pt41 = factors[4];
            pt42 = factors[5];
            ct41 = factors[6];
            ct42 = factors[7];

            // Each ratio is numerator over denominator in float, e.g. pt1 = 11000 and pt2 = 110
            // give ptRatio 100. A zero denominator gives infinity or NaN under float division
            // instead of an exception.
            float ptRatio = (float)pt1 / (float)pt2;
            float pt4Ratio = (float)pt41 / (float)pt42;
            float ctRatio = (float)ct1 / (float)ct2;
            float ct4Ratio = (float)ct41 / (float)ct42;
            // The header's external PT and CT ratios are folded into the main voltage and current
            // ratios but not the channel 4 ones. For example, ptRatio 100 with an external 2/1
            // gives vDecimationRatio 200, while v4DecimationRatio stays pt4Ratio alone.
            float extPTRatio = (float)HeadersInfoBase.extPT1 / (float)HeadersInfoBase.extPT2;
            float extCTRatio = (float)HeadersInfoBase.extCT1 / (float)HeadersInfoBase.extCT2;
            float vDecimationRatio = ptRatio * extPTRatio;
            float v4DecimationRatio = pt4Ratio;
            float iDecimationRatio = ctRatio * extCTRatio;
            float i4DecimationRatio = ct4Ratio;

            // The unit lookups below run after this call, so they read the precision table as it
            // leaves it.
            HeadersInfoBase.SetPrecision(vDecimationRatio, iDecimationRatio, v4DecimationRatio, i4DecimationRatio, true);

            // The base scale is the decimal scale over the binary scale, and the float cast makes
            // the division floating point.
            float vScale = (float)HeadersInfoBase.vDecScale / HeadersInfoBase.vBinScale;
            float v4Scale = (float)HeadersInfoBase.v4DecScale / HeadersInfoBase.v4BinScale;
            float iScale = (float)HeadersInfoBase.iDecScale / HeadersInfoBase.iBinScale;
            float i4Scale = (float)HeadersInfoBase.i4DecScale / HeadersInfoBase.i4BinScale;

            // The adjusted scale is the base scale times the full ratio, e.g. vScale 0.01 with
            // vDecimationRatio 200 gives 2.
            float vScaleAdjusted = vScale * vDecimationRatio;
            float v4ScaleAdjusted = v4Scale * v4DecimationRatio;
            float iScaleAdjusted = iScale * iDecimationRatio;
            float i4ScaleAdjusted = i4Scale * i4DecimationRatio;

            // All power-type scales, including the pf ones, start from the header's power scales
            // and are used as they are unless the file is RMSIEC.
            float kwScale = HeadersInfoBase.powScale;
            float kw4Scale = HeadersInfoBase.pow4Scale;
            float vaScale = HeadersInfoBase.powScale;
            float va4Scale = HeadersInfoBase.pow4Scale;
            float varScale = HeadersInfoBase.powScale;
            float var4Scale = HeadersInfoBase.pow4Scale;
            float pfScale = HeadersInfoBase.powScale;
            float pf4Scale = HeadersInfoBase.pow4Scale;

            // For RMSIEC files, current and power scales become pure ratio products and the header
            // base scales are dropped, while voltage keeps its header-based value. For example,
            // vDecimationRatio 200 and iDecimationRatio 50 give kwScale 10000.
            FileType type = GetFileType();
            if (type == FileType.RMSIEC || type == FileType.RMSIEC4)
            {
                iScaleAdjusted = iDecimationRatio;
                i4ScaleAdjusted = i4DecimationRatio;
                kwScale = vDecimationRatio * iDecimationRatio;
                kw4Scale = v4DecimationRatio * i4DecimationRatio;
                vaScale = vDecimationRatio * iDecimationRatio;
                va4Scale = v4DecimationRatio * i4DecimationRatio;
                varScale = vDecimationRatio * iDecimationRatio;
                var4Scale = v4DecimationRatio * i4DecimationRatio;
                pfScale = vDecimationRatio * iDecimationRatio;
                pf4Scale = v4DecimationRatio * i4DecimationRatio;

                // When the precision table reports a unit other than the base name, the scale is
                // divided by 1000 so values come out in that unit. With kwScale 10000 and a unit
                // other than "kW", the result is 10. Voltage and pf scales get no such check here.
                if( HeadersInfoBase.precision.GetUnit("A") != "A" )
                    iScaleAdjusted = iScaleAdjusted / 1000.0f;

                if (HeadersInfoBase.precision.GetUnit4("A") != "A")
                    i4ScaleAdjusted = i4ScaleAdjusted / 1000.0f;

                if (HeadersInfoBase.precision.GetUnit("kW") != "kW")
                    kwScale = kwScale / 1000.0f;

                if (HeadersInfoBase.precision.GetUnit4("kW") != "kW")
                    kw4Scale = kw4Scale / 1000.0f;

                if (HeadersInfoBase.precision.GetUnit("kVA") != "kVA")
                    vaScale = vaScale / 1000.0f;

                if (HeadersInfoBase.precision.GetUnit4("kVA") != "kVA")
                    va4Scale = va4Scale / 1000.0f;

                if (HeadersInfoBase.precision.GetUnit("kVar") != "kVar")
                    varScale = varScale / 1000.0f;

                if (HeadersInfoBase.precision.GetUnit4("kVar") != "kVar")
                    var4Scale = var4Scale / 1000.0f;
            }

            // Computed values are compared with the current fields before overwriting them. The
            // comparison is exact float inequality, so any change at all makes the method return
            // true.
            bool changed = this.vScale != vScaleAdjusted ||
                this.v4Scale != v4ScaleAdjusted ||
                this.iScale != iScaleAdjusted ||
                this.i4Scale != i4ScaleAdjusted ||
                this.kwScale != kwScale ||
                this.kw4Scale != kw4Scale ||
                this.vaScale != vaScale ||
                this.va4Scale != va4Scale ||
                this.varScale != varScale ||
                this.var4Scale != var4Scale ||
                this.pfScale != pfScale ||
                this.pf4Scale != pf4Scale;

            // All twelve scale fields are overwritten. FlatCount, WithoutPTRatioCount and
            // WithoutCTRatioCount are left as they were.
            this.vScale = vScaleAdjusted;
            this.v4Scale = v4ScaleAdjusted;
            this.iScale = iScaleAdjusted;
            this.i4Scale = i4ScaleAdjusted;
            this.kwScale = kwScale;
            this.kw4Scale = kw4Scale;
            this.vaScale = vaScale;
            this.va4Scale = va4Scale;
            this.varScale = varScale;
            this.var4Scale = var4Scale;
            this.pfScale = pfScale;
            this.pf4Scale = pf4Scale;

            return changed;
        }

        /// <summary>
        /// Changes the scale to flat.
        /// </summary>
        public void ChangeScaleToFlat()
        {
            // FlatCount is a nesting depth, and only the call that finds it at 0 multiplies. For
            // example, Flat, Flat, Dynamic, Dynamic multiplies on the first call (count 0 to 1)
            // and divides on the last (count 1 to 0); the middle calls only move the counter.
            if (FlatCount == 0)
            {
                // A quantity is multiplied by 1000 when its main-channel unit differs from the
                // base name. The channel 4 scale follows the main-channel unit (GetUnit, not
                // GetUnit4), and the pf scales are not touched.
                if (this.HeadersInfoBase.precision.GetUnit("V") != "V")
                {
                    this.vScale = this.vScale * 1000;
                    this.v4Scale = this.v4Scale * 1000;
                }
                if (this.HeadersInfoBase.precision.GetUnit("A") != "A")
                {
                    this.iScale = this.iScale * 1000;
                    this.i4Scale = this.i4Scale * 1000;
                }
                if (this.HeadersInfoBase.precision.GetUnit("kW") != "kW")
                {
                    this.kwScale = this.kwScale * 1000;
                    this.kw4Scale = this.kw4Scale * 1000;
                }
                if (this.HeadersInfoBase.precision.GetUnit("kVA") != "kVA")
                {
                    this.vaScale = this.vaScale * 1000;
                    this.va4Scale = this.va4Scale * 1000;
                }
                if (this.HeadersInfoBase.precision.GetUnit("kVar") != "kVar")
                {
                    this.varScale = this.varScale * 1000;
                    this.var4Scale = this.var4Scale * 1000;
                }
            }

            FlatCount++;
        }

        /// <summary>
        /// Changes the scale to dynamic.
        /// </summary>
        public void ChangeScaleToDynamic()
        {
            // This undoes ChangeScaleToFlat only at the outermost level (FlatCount 1). The units
            // are read again here, so scales return to their earlier values only if the precision
            // table units are the same as at the matching flat call.
            if (FlatCount == 1)
            {
                if (this.HeadersInfoBase.precision.GetUnit("V") != "V")
                {
                    this.vScale = this.vScale / 1000;
                    this.v4Scale = this.v4Scale / 1000;
                }
                if (this.HeadersInfoBase.precision.GetUnit("A") != "A")
                {
                    this.iScale = this.iScale / 1000;
                    this.i4Scale = this.i4Scale / 1000;
                }
                if (this.HeadersInfoBase.precision.GetUnit("kW") != "kW")
                {
                    this.kwScale = this.kwScale / 1000;
                    this.kw4Scale = this.kw4Scale / 1000;
                }
                if (this.HeadersInfoBase.precision.GetUnit("kVA") != "kVA")
                {
                    this.vaScale = this.vaScale / 1000;
                    this.va4Scale = this.va4Scale / 1000;
                }
                if (this.HeadersInfoBase.precision.GetUnit("kVar") != "kVar")
                {
                    this.varScale = this.varScale / 1000;
                    this.var4Scale = this.var4Scale / 1000;
                }
            }

            // The counter stops at zero, so extra Dynamic calls without a matching Flat call do
            // nothing.
            if (FlatCount > 0)
                FlatCount--;
        }

        /// <summary>
        /// Changes the scale to without PT ratio.
        /// </summary>
        public void ChangeScaleToWithoutPTRatio()
        {
            // The PT ratio is removed from voltage and from every power scale, because power
            // scales with voltage; current scales are not touched. For example, vScale 2 with a PT
            // ratio of 100 becomes 0.02. The ratios are fetched on every call even when the
            // counter means no scale changes.
            float pt = (float)this.GetPTRatio();
            float pt4 = (float)this.GetPT4Ratio();

            // As with FlatCount, only the first of several nested calls divides, and the counter
            // records how many calls ChangeScaleToWithPTRatio must balance.
            if (WithoutPTRatioCount == 0)
            {
                this.vScale = this.vScale / pt;
                this.v4Scale = this.v4Scale / pt4;
                this.kwScale = this.kwScale / pt;
                this.kw4Scale = this.kw4Scale / pt4;
                this.vaScale = this.vaScale / pt;
                this.va4Scale = this.va4Scale / pt4;
                this.varScale = this.varScale / pt;
                this.var4Scale = this.var4Scale / pt4;
            }

            WithoutPTRatioCount++;
        }

        /// <summary>
        /// Changes the scale to with PT ratio.
        /// </summary>
        public void ChangeScaleToWithPTRatio()
        {
            float pt = (float)this.GetPTRatio();
            float pt4 = (float)this.GetPT4Ratio();

            // The ratio is multiplied back only when the outermost WithoutPTRatio call is undone.
            // This uses the ratio read now, so it restores the earlier scales only if GetPTRatio
            // returns the same value as before.
            if (WithoutPTRatioCount == 1)
            {
                this.vScale = this.vScale * pt;
                this.v4Scale = this.v4Scale * pt4;
                this.kwScale = this.kwScale * pt;
                this.kw4Scale = this.kw4Scale * pt4;
                this.vaScale = this.vaScale * pt;
                this.va4Scale = this.va4Scale * pt4;
                this.varScale = this.varScale * pt;
                this.var4Scale = this.var4Scale * pt4;
            }

            // The counter stops at zero, so unmatched calls are ignored.
            if (WithoutPTRatioCount > 0)
                WithoutPTRatioCount--;
        }

        /// <summary>
        /// Changes the scale to without CT ratio.
        /// </summary>
        public void ChangeScaleToWithoutCTRatio()
        {
            // The CT ratio is removed from current and from every power scale, because power
            // scales with current; voltage scales are not touched. For example, iScale 5 with a CT
            // ratio of 50 becomes 0.1.
            float ct = (float)this.GetCTRatio();
            float ct4 = (float)this.GetCT4Ratio();

            if (WithoutCTRatioCount == 0)
            {
                this.iScale = this.iScale / ct;
                this.i4Scale = this.i4Scale / ct4;
                this.kwScale = this.kwScale / ct;
                this.kw4Scale = this.kw4Scale / ct4;
                this.vaScale = this.vaScale / ct;
                this.va4Scale = this.va4Scale / ct4;
                this.varScale = this.varScale / ct;
                this.var4Scale = this.var4Scale / ct4;
            }

            WithoutCTRatioCount++;
        }

        /// <summary>
        /// Changes the scale to with CT ratio.
        /// </summary>
        public void ChangeScaleToWithCTRatio()
        {
            float ct = (float)this.GetCTRatio();
            float ct4 = (float)this.GetCT4Ratio();

            // Like the PT case, the ratio is multiplied back only when the counter shows this call
            // closes the outermost WithoutCTRatio call.
            if (WithoutCTRatioCount == 1)
            {
                this.iScale = this.iScale * ct;
                this.i4Scale = this.i4Scale * ct4;
                this.kwScale = this.kwScale * ct;
                this.kw4Scale = this.kw4Scale * ct4;
                this.vaScale = this.vaScale * ct;
                this.va4Scale = this.va4Scale * ct4;
                this.varScale = this.varScale * ct;
                this.var4Scale = this.var4Scale * ct4;
            }

            // The counter never goes below zero.
            if (WithoutCTRatioCount > 0)
                WithoutCTRatioCount--;
        }

        /// <summary>
        /// Sets the integration interval.
        /// </summary>
        /// <param name="interval">The interval.</param>
        public void SetIntegrationInterval(int interval)
        {
            this.integrationInterval = interval;
        }

        /// <summary>
        /// This is the producer side of the queue. The lock keeps the enqueue from overlapping the
        /// listener's dequeue and QueueContainsMoreRequestsForTab's scan. Requests are taken in
        /// first-in, first-out order, and duplicates are not merged.
        /// </summary>
        public void RequestData(DataRequest request)
        {
            lock (m_RequestQueue)
            {
                m_RequestQueue.Enqueue(request);
            }
        }

        /// <summary>
        /// Counts only requests the listener has not yet dequeued, so a request that is being
        /// processed is no longer included.
        /// </summary>
        public bool QueueContainsMoreRequests()
        {
            return m_RequestQueue.Count > 0;
        }

        /// <summary>
        /// The requestor is matched by reference, and casting to object keeps any overloaded == out
        /// of the comparison. The lock is held for the whole scan because a Queue enumerator throws
        /// if the queue changes during enumeration.
        /// </summary>
        public bool QueueContainsMoreRequestsForTab(MyTab tab)
        {
            lock (m_RequestQueue)
            {
                return m_RequestQueue.Where(i => (object)i.Args.Requestor == (object)tab).Count() > 0;
            }
        }

        /// <summary>
        /// Blocks the calling thread in a loop until m_Listening is cleared, handling one request
        /// at a time in queue order.
        /// </summary>
        public void ListenForRequests()
        {
            m_Listening = true;

            while (m_Listening)
            {
                DataRequest request = null;

                int count;
                // The lock is held only to read the count and dequeue, never during processing, so
                // RequestData callers are never blocked for long. An empty queue is polled again
                // every 5 ms.
                do
                {
                    lock (m_RequestQueue)
                    {
                        count = m_RequestQueue.Count;
                        if (count > 0)
                            request = m_RequestQueue.Dequeue();
                    }

                    if (count <= 0)
                        Thread.Sleep(5);

                } while (m_Listening && count <= 0);

                // request stays null only when m_Listening was cleared while the queue was empty;
                // the outer loop then ends. OnComplete runs on this listening thread, after
                // ProcessDataRequest returns.
                if (request != null)
                {
                    var result = ProcessDataRequest(request);
                    request.OnComplete(result);
                }
            }
        }

        /// <summary>
        /// Only raises m_CancellationPending. It does not stop ListenForRequests, whose loop
        /// depends on m_Listening.
        /// </summary>
        public void Cancel()
        {
            m_CancellationPending = true;
        }

        /// <summary>
        /// Changes ch4 units when chs are not the same.
        /// </summary>
        private void SynchronizeCH4Units()
        {
            // Every unit is read before any change, so a ChangePrecisionTable call cannot affect
            // the later comparisons. For each quantity whose main-channel unit differs from its
            // channel 4 unit, ChangePrecisionTable is called with the main unit and true.
            PrecisionTable p = this.HeadersInfoBase.precision;
            string v = p.GetUnit("V");
            string i = p.GetUnit("A");
            string kw = p.GetUnit("kW");
            string kva = p.GetUnit("kVA");
            string kvar = p.GetUnit("kVar");
            string v2 = p.GetUnit("V²");
            string i2 = p.GetUnit("A²");
            string v4 = p.GetUnit4("V");
            string i4 = p.GetUnit4("A");
            string kw4 = p.GetUnit4("kW");
            string kva4 = p.GetUnit4("kVA");
            string kvar4 = p.GetUnit4("kVar");
            string v24 = p.GetUnit4("V²");
            string i24 = p.GetUnit4("A²");

            if (v != v4)
                ChangePrecisionTable(v, true);

            if (i != i4)
                ChangePrecisionTable(i, true);

            if (kw != kw4)
                ChangePrecisionTable(kw, true);

            if (kva != kva4)
                ChangePrecisionTable(kva, true);

            if (kvar != kvar4)
                ChangePrecisionTable(kvar, true);

            if (v2 != v24)
                ChangePrecisionTable(v2, true);

            if (i2 != i24)
                ChangePrecisionTable(i2, true);
        }

        /// <summary>
        /// Builds the starting scales from the header, resets all eight ratio factors to 1, and
        /// sets the channel 4 fields to -1 when the header reports fewer than four voltage or
        /// current channels. It then calls SetFactors and SynchronizeCH4Units in that order.
        /// </summary>
        private void SetupScales()
        {
            // The main voltage and current scales include the external PT and CT ratios, and the
            // channel 4 scales do not.
            vScale = HeadersInfoBase.vDecScale / HeadersInfoBase.vBinScale * ((float)HeadersInfoBase.extPT1 / (float)HeadersInfoBase.extPT2);
            v4Scale = (float)HeadersInfoBase.v4DecScale / (float)HeadersInfoBase.v4BinScale;
            iScale = HeadersInfoBase.iDecScale / HeadersInfoBase.iBinScale * ((float)HeadersInfoBase.extCT1 / (float)HeadersInfoBase.extCT2);
            i4Scale = (float)HeadersInfoBase.i4DecScale / (float)HeadersInfoBase.i4BinScale;
            kwScale = HeadersInfoBase.powScale;
            vaScale = HeadersInfoBase.powScale;
            varScale = HeadersInfoBase.powScale;
            pfScale = HeadersInfoBase.powScale;
            kw4Scale = HeadersInfoBase.pow4Scale;
            va4Scale = HeadersInfoBase.pow4Scale;
            var4Scale = HeadersInfoBase.pow4Scale;
            pf4Scale = HeadersInfoBase.pow4Scale;

            pt1 = 1;
            pt2 = 1;
            pt41 = 1;
            pt42 = 1;
            ct1 = 1;
            ct2 = 1;
            ct41 = 1;
            ct42 = 1;

            if (HeadersInfoBase.numVChan < 4)
                v4Scale = -1;

            // A header with fewer than four current channels also sets the four channel 4 power
            // scales to -1, not only i4Scale.
            if (HeadersInfoBase.numIChan < 4)
            {
                i4Scale = -1;
                kw4Scale = -1;
                va4Scale = -1;
                var4Scale = -1;
                pf4Scale = -1;
            }

            // With every factor at 1, the PT and CT ratios are 1, so the decimation ratios reduce
            // to the external ones. For example, an external PT of 2/1 gives vDecimationRatio 2
            // and v4DecimationRatio 1.
            SetFactors( new int[] { pt1, pt2, ct1, ct2, pt41, pt42, ct41, ct42 } );

            // This runs after SetFactors, so the units it compares come from the precision table
            // that SetPrecision just set.
            SynchronizeCH4Units();
        }

        /// <summary>
        /// Groups (record, portion) pairs from StartRecord over NumRecord records into regions.
        /// With "None", each record becomes one region holding all of its portions. With a time
        /// period, portions are grouped by the period each one ends in.
        /// </summary>
        private AggregationRegion[] GetAggregationRegions(DataRequestArgs TheArgument, int ThePortionsPerRecord, int TheSamplesPerPortion)
        {
            int startRecord = TheArgument.StartRecord;
            int numberOfRecords = TheArgument.NumRecord;
            AggregationPeriod period = TheArgument.Period;

            int recordIndex;
            int portionIndex;
            DateTime previousPeriodTime;
            TimeSpan difference;
            TimeSpan previousDifference;
            AggregationPortion portion;
            AggregationRegion region = null;

            var result = new List<AggregationRegion>();

            // Period names are matched as exact strings, and any other name reaches the default
            // case and throws NotSupportedException.
            switch (period.Name)
            {
                case "None":
                    {
                        // Ignore aggregation, simply use all samples available.
                        for (recordIndex = 0; recordIndex < numberOfRecords; recordIndex++)
                        {
                            int record = startRecord + recordIndex;

                            region = new AggregationRegion();
                            for (int i = 0; i < ThePortionsPerRecord; i++)
                            {
                                portionIndex = i;
                                portion = new AggregationPortion(record, portionIndex);
                                region.Portions.Add(portion);
                            }
                            result.Add(region);
                        }
                    }
                    break;
                case "3 seconds":
                case "1 minute":
                case "10 minutes":
                    {
                        // Aggregate data.
                        DateTime time = GetRecordSampleTime(startRecord, 0).Time;
                        TimeSpan length = period.Length;
                        previousPeriodTime = time.CeilToTicks(length.Ticks);
                        difference = time - previousPeriodTime;
                        previousDifference = difference.Duration();

                        for (recordIndex = 0; recordIndex < numberOfRecords; recordIndex++)
                        {
                            int record = startRecord + recordIndex;

                            for (portionIndex = 0; portionIndex < ThePortionsPerRecord; portionIndex++)
                            {
                                portion = new AggregationPortion(record, portionIndex);
                                // Each portion is timed by its last sample. With 256 samples per
                                // portion, portion 2 ends at sample 256 * 3 - 1 = 767.
                                var time1 = GetRecordSampleTime(record, TheSamplesPerPortion * (portionIndex + 1) - 1).Time;

                                // region is null only before the first portion, so the first
                                // region is added to result here.
                                if (region == null)
                                {
                                    // Region from the last check was not created, so, create it.
                                    region = new AggregationRegion();
                                    result.Add(region);
                                }

                                // This is the distance from the portion's end to the previous
                                // portion's boundary. It is used only when the two boundaries
                                // differ.
                                difference = (time1 - previousPeriodTime).Duration();

                                TimeSpan length1 = period.Length;
                                DateTime currentPeriodTime = time1.CeilToTicks(length1.Ticks);

                                if (currentPeriodTime == previousPeriodTime)
                                {
                                    // Last check and this check are in the same period.
                                    // We simply add in the current portion.
                                    region.Portions.Add(portion);
                                }
                                else
                                {
                                    // This check is in another period.
                                    // Time difference between this check and the last check...
                                    if ((previousDifference < difference))
                                    {
                                        // ...is greater than to the last check after create new region.
                                        region = new AggregationRegion();
                                        result.Add(region);
                                        region.Portions.Add(portion);
                                    }
                                    else
                                    {
                                        // ...is smaller than to the last check.
                                        // So, add it to the last region before create new region.
                                        region.Portions.Add(portion);
                                        region = new AggregationRegion();
                                        result.Add(region);
                                    }
                                }

                                // previousDifference becomes the distance from this portion's end
                                // to its own boundary, and the next portion's crossing test
                                // compares against it.
                                previousPeriodTime = currentPeriodTime;
                                difference = time1 - currentPeriodTime;
                                previousDifference = difference.Duration();
                            }
                        }
                    }
                    break;
                default:
                    throw new NotSupportedException(string.Format("Period '{0}' is not supported.", period.Name));
            }

            return result.ToArray();
        }

        /// <summary>
        /// For each requested channel, reads one waveform cycle starting at startSample from
        /// recordNum, plus the next record when needed. It returns per-type lists of magnitudes and
        /// angles from IECTransformHelper.DFT, with angles measured against channel 1 voltage
        /// unless zeroRefAngle is set.
        /// </summary>
        private VectorResultData GetVectorData(ChannelInfo[] vectorChannels, int recordNum, int startSample, bool zeroRefAngle)
        {
            List<float> angleV = new List<float>();
            List<float> angleI = new List<float>();
            List<float> angleVV = new List<float>();
            List<float> magV = new List<float>();
            List<float> magI = new List<float>();
            List<float> magVV = new List<float>();

            var SamplesPerRecord = GetSamplesPerRecord();

            // A second record is read when the cycle would run past one record's NumWaveForms
            // cycles. For example, with 256 samples per cycle and 10 waveforms, startSample 2400 +
            // 256 = 2656 > 2560, so two records are read.
            var numRecords = startSample + HeadersInfoBase.NumSamplesPerCycle > (HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms) ? 2 : 1;
            // These buffers are shared by all channels and overwritten on each pass of the loop.
            var RequiredData = new float[SamplesPerRecord * numRecords];
            var V1RequiredData = new float[SamplesPerRecord * numRecords];

            foreach (ChannelInfo channelInfo in vectorChannels)
            {
                float[] data = null;
                float[] V1Data = null;

                // Count gives the position of each record inside the buffers, so the second record
                // is copied after the first. Channel 1 voltage is read again for every channel so
                // that V1RequiredData matches the records just read.
                ReadRMSRecords(
                    recordNum,
                    numRecords,
                    true,
                    (Count, Record) =>
                    {
                        V1Data = Record.ReadWaveVoltage(Channel.Ch1, vScale, false);
                        if (channelInfo.Type == ChannelType.V)
                        {
                            data = Record.ReadWaveVoltage(channelInfo.Channel, vScale, false);
                        }
                        else if (channelInfo.Type == ChannelType.I)
                        {
                            data = Record.ReadWaveCurrent(channelInfo.Channel, iScale, false, I4Mode.Default);
                        }
                        else if (channelInfo.Type == ChannelType.LL)
                        {
                            ChannelInfoLL ch = channelInfo as ChannelInfoLL;
                            data = Record.ReadWaveLLVoltage(ch.Channel, ch.Channel2, vScale, false);
                        }
                        Array.Copy(data, 0, RequiredData, SamplesPerRecord * Count, SamplesPerRecord);
                        Array.Copy(V1Data, 0, V1RequiredData, SamplesPerRecord * Count, SamplesPerRecord);
                        return true;
                    });

                var samples = new float[HeadersInfoBase.NumSamplesPerCycle];
                var V1samples = new float[HeadersInfoBase.NumSamplesPerCycle];

                // The same window of NumSamplesPerCycle samples is cut from both the channel's
                // buffer and channel 1's buffer, so the two transforms cover the same cycle.
                Array.Copy(RequiredData, startSample, samples, 0, HeadersInfoBase.NumSamplesPerCycle);
                Array.Copy(V1RequiredData, startSample, V1samples, 0, HeadersInfoBase.NumSamplesPerCycle);

                Complex position = Files.IEC.Helpers.IECTransformHelper.DFT(samples, 1);
                Complex V1Position = Files.IEC.Helpers.IECTransformHelper.DFT(V1samples, 1);

                // CalcAngle gets channel 1 voltage's angle as its second argument, or 0 when
                // zeroRefAngle is true. Each channel's angle is therefore taken against channel 1
                // voltage unless absolute angles were requested.
                float angle = MathHelper.CalcAngle(V1Position, 0);
                float difference = MathHelper.CalcAngle(position, zeroRefAngle ? 0f : angle);
                float magnitude = (float)position.Magnitude();

                // Results are grouped by channel type, keeping the order of vectorChannels within
                // each list.
                if (channelInfo.Type == ChannelType.V)
                {
                    angleV.Add(difference);
                    magV.Add(magnitude);
                }
                else if (channelInfo.Type == ChannelType.I)
                {
                    angleI.Add(difference);
                    magI.Add(magnitude);
                }
                else if (channelInfo.Type == ChannelType.LL)
                {
                    angleVV.Add(difference);
                    magVV.Add(magnitude);
                }
            }

            return new VectorResultData(angleV, magV, angleI, magI, angleVV, magVV);
        }

        /// <summary>
        /// Requests every record from record 0. Null progress and missing callbacks are replaced
        /// with no-op lambdas so the processor can call them without checks.
        /// </summary>
        public void GetRMSDataAsync(QuantityUUID code, DataRequestExtraInfo extraInfo, I4Mode TheI4Mode, MyTab requestor, Action<DataRequestResult> onComplete, Action onMissing = null, Action<int> onProgress = null)
        {
            RequestData(new DataRequest(new DataRequestArgs()
            {
                Code = code,
                NumRecord = HeadersInfoBase.NumberOfRecords,
                StartRecord = 0,
                ExtraInfo = extraInfo,
                I4Mode = TheI4Mode,
                Requestor = requestor
            }, (onProgress != null ?  onProgress : (a) => { }), onComplete, (onMissing != null ? onMissing : () => { })));
        }

        /// <summary>
        /// Covers all records of the file; Harmonics, RecordsToShow, Mode and Period are passed
        /// through as given.
        /// </summary>
        public void GetRMSHarmonicsDataAsync(QuantityUUID code, int channel, double[] harms, int cycles, HarmonicMode mode, AggregationPeriod period, bool allowAggregationMinMax, I4Mode TheI4Mode, MyTab requestor, Action<DataRequestResult> onComplete, Action onMissing, Action<int> onProgress = null)
        {
            RequestData(new DataRequest(new DataRequestArgs()
            {
                Code = code,
                HarmChannel = channel,
                Harmonics = harms,
                NumRecord = HeadersInfoBase.NumberOfRecords,
                RecordsToShow = cycles,
                Mode = mode,
                Period = period,
                AllowAggregationMinMax = allowAggregationMinMax,
                I4Mode = TheI4Mode,
                Requestor = requestor
            }, onProgress != null ? onProgress : a => { }, onComplete, onMissing != null ? onMissing : () => { }));
        }

        /// <summary>
        /// Uses the VECTOR tab type as the quantity code, and StartRecord carries the record whose
        /// waveform is analysed. The missing callback is always a no-op.
        /// </summary>
        public void GetVectorDataAsync(int recordNum, ChannelInfo[] vectorChannels, bool useZeroRefAngle, MyTab requestor, Action<DataRequestResult> onComplete, Action<int> onProgress = null)
        {
            RequestData(new DataRequest(new DataRequestArgs()
            {
                Code = new QuantityUUID(TabType.VECTOR),
                StartRecord = recordNum,
                VectorChannels = vectorChannels,
                UseZeroRefAngle = useZeroRefAngle,
                NumRecord = HeadersInfoBase.NumberOfRecords,
                Requestor = requestor
            }, onProgress != null ? onProgress : progress => { }, onComplete, () => { }));
        }

        /// <summary>
        /// Get 3D harmonics data asyncronously.
        /// </summary>
        public void Get3DHarmonicsDataAsync(QuantityUUID Quantity, int HarmonicChannel, int StartRecord, int NumberOfRecords, double MinimumHarmonic, double MaximumHarmonic, int NumberOfWaves, MyTab Requestor, Action<DataRequestResult> OnComplete, Action<int> OnProgress = null)
        {
            // Harmonic orders are spaced 1/NumberOfWaves apart. For example, with 10 waves,
            // minimum 1 and maximum 3, minimum becomes 10 and Harms = 30 - 10 + 1 = 21, giving
            // orders 1.0, 1.1 up to 3.0.
            var minimum = (int)Math.Round(NumberOfWaves * MinimumHarmonic);
            var Harms = (int)Math.Round(NumberOfWaves * MaximumHarmonic) - minimum + 1;
            var dataRequest = new DataRequestArgs();
            dataRequest.Code = Quantity;
            dataRequest.HarmChannel = HarmonicChannel;
            // The incoming StartRecord is reduced by one, so a caller passing 1 requests record 0.
            dataRequest.StartRecord = StartRecord - 1;
            dataRequest.NumRecord = NumberOfRecords;

            dataRequest.Harmonics = new double[Harms];
            for (int i = 0; i < dataRequest.Harmonics.Length; i++)
                dataRequest.Harmonics[i] = (MinimumHarmonic + ((double)i / (double)NumberOfWaves));
            dataRequest.RecordsToShow = NumberOfWaves;
            dataRequest.Mode = HarmonicMode.Normal;


            RequestData(new DataRequest(dataRequest, (OnProgress != null ? OnProgress : progress => { }), OnComplete, () => { }));
        }

        /// <summary>
        /// Runs on the caller's thread, bypassing the queue, and passes a null completion callback
        /// because the result is returned.
        /// </summary>
        public DataRequestResult GetRMSData(QuantityUUID code, int numRecord, int startRecord, bool indy4, DataRequestExtraInfo extraInfo, I4Mode TheI4Mode, bool showImportExport, MyTab requestor, Action<int> onProgress = null)
        {
            DataRequestArgs args = new DataRequestArgs()
            {
                Code = code,
                NumRecord = numRecord,
                StartRecord = startRecord,
                ExtraInfo = extraInfo,
                I4Mode = TheI4Mode,
                ShowImportExport = showImportExport,
                Requestor = requestor
            };
            // When indy4 is set, ChangeCh4Scale(true) is applied only for the duration of this
            // request and reversed after it.
            if (indy4)
            {
                ChangeCh4Scale(true);
            }

            var result = ProcessDataRequest(new DataRequest(args, onProgress != null ? onProgress : a => { }, null, () => { }));

            if (indy4)
            {
                ChangeCh4Scale(false);
            }

            return result;
        }

        /// <summary>
        /// Synchronous counterpart of GetRMSHarmonicsDataAsync, except that the caller chooses the
        /// start record and record count and may pass extraInfo.
        /// </summary>
        public DataRequestResult GetRMSHarmonicsData(QuantityUUID code, int channel, double[] harms, int startRecord, int numRecord, int cycles, HarmonicMode mode, AggregationPeriod period, bool allowAggregationMinMax, DataRequestExtraInfo extraInfo, I4Mode TheI4Mode, MyTab requestor, Action<int> onProgress = null)
        {
            return ProcessDataRequest(new DataRequest(new DataRequestArgs()
            {
                Code = code,
                HarmChannel = channel,
                Harmonics = harms,
                StartRecord = startRecord,
                NumRecord = numRecord,
                RecordsToShow = cycles,
                Mode = mode,
                Period = period,
                AllowAggregationMinMax = allowAggregationMinMax,
                ExtraInfo = extraInfo,
                I4Mode = TheI4Mode,
                Requestor = requestor
            }, onProgress != null ? onProgress : a => { }, null, () => { }));
        }

        /// <summary>
        /// IntegrationPeriodMinutes is passed through for the costing calculation, and the missing
        /// callback is a no-op.
        /// </summary>
        public void GetRMSCostingDataAsync(QuantityUUID code, int numRecord, int startRecord, int integrationPeriod, DataRequestExtraInfo extraInfo, I4Mode TheI4Mode, MyTab requestor, Action<DataRequestResult> onComplete, Action<int> onProgress = null)
        {
            RequestData(new DataRequest(new DataRequestArgs()
            {
                Code = code,
                NumRecord = numRecord,
                StartRecord = startRecord,
                IntegrationPeriodMinutes = integrationPeriod,
                ExtraInfo = extraInfo,
                I4Mode = TheI4Mode,
                Requestor = requestor
            }, (onProgress != null ? onProgress : progress => { }), onComplete, () => { }));
        }

        /// <summary>
        /// Synchronous costing request, which also carries showImportExport.
        /// </summary>
        public DataRequestResult GetRMSCostingData(QuantityUUID code, int numRecord, int startRecord, int integrationPeriod, DataRequestExtraInfo extraInfo, I4Mode TheI4Mode, bool showImportExport, MyTab requestor, Action<int> onProgress = null)
        {
            DataRequestArgs args = new DataRequestArgs()
            {
                Code = code,
                NumRecord = numRecord,
                StartRecord = startRecord,
                IntegrationPeriodMinutes = integrationPeriod,
                ExtraInfo = extraInfo,
                I4Mode = TheI4Mode,
                ShowImportExport = showImportExport,
                Requestor = requestor
            };

            return ProcessDataRequest(new DataRequest(args, onProgress != null ? onProgress : a => { }, null, () => { }));
        }

        /// <summary>
        /// Leaves RecordsToShow, I4Mode and the crop fields at their DataRequestArgs defaults.
        /// </summary>
        public void GetWaveDataAsync(QuantityUUID code, int startRecord, MyTab requestor, Action<DataRequestResult> onComplete, Action<int> onProgress = null)
        {
            RequestData(new DataRequest(new DataRequestArgs()
            {
                Code = code,
                StartRecord = startRecord,
                Requestor = requestor
            }, (onProgress != null ? onProgress : progress => { }), onComplete, () => { }));
        }

        /// <summary>
        /// Asks for exactly one record of waveform starting at startRecord.
        /// </summary>
        public DataRequestResult GetWaveData(QuantityUUID code, int startRecord, I4Mode TheI4Mode, MyTab requestor, Action<int> onProgress = null)
        {
            DataRequestArgs args = new DataRequestArgs()
            {
                Code = code,
                StartRecord = startRecord,
                RecordsToShow = 1,
                I4Mode = TheI4Mode,
                Requestor = requestor
            };

            return ProcessDataRequest(new DataRequest(args, onProgress != null ? onProgress : a => { }, null, () => { }));
        }

        /// <summary>
        /// The crop fields select part of the records being shown and are passed through unchanged.
        /// </summary>
        public void GetWaveDataAsync(QuantityUUID code, int startRecord, int recordsToShow, int cropStartRecord, int cropNumberOfRecords, I4Mode TheI4Mode, MyTab requestor, Action<DataRequestResult> onComplete, Action<int> onProgress = null)
        {
            RequestData(new DataRequest(new DataRequestArgs()
            {
                Code = code,
                StartRecord = startRecord,
                RecordsToShow = recordsToShow,
                CropStartRecord = cropStartRecord,
                CropNumberOfRecords = cropNumberOfRecords,
                I4Mode = TheI4Mode,
                Requestor = requestor
            }, (onProgress != null ? onProgress : progress => { }), onComplete, () => { }));
        }

        /// <summary>
        /// The crop covers the whole range shown: it starts at 0 and spans recordsToShow records.
        /// </summary>
        public DataRequestResult GetWaveData(QuantityUUID code, int startRecord, int recordsToShow, I4Mode TheI4Mode, MyTab requestor, Action<int> onProgress = null)
        {
            DataRequestArgs args = new DataRequestArgs()
            {
                Code = code,
                StartRecord = startRecord,
                RecordsToShow = recordsToShow,
                CropStartRecord = 0,
                CropNumberOfRecords = recordsToShow,
                I4Mode = TheI4Mode,
                Requestor = requestor
            };

            return ProcessDataRequest(new DataRequest(args, onProgress != null ? onProgress : a => { }, null, () => { }));
        }

        public void GetWaveHarmonicsDataAsync(QuantityUUID code, double startCycle, int numHarmWave, double minH, double maxH, bool wantInterharmonics, bool DC, I4Mode TheI4Mode, MyTab requestor, Action<DataRequestResult> onComplete, Action<int> onProgress = null)
        {
            // Decimal division avoids binary rounding before the floor. For example, startCycle
            // 25.5 with 10 waveforms per record gives StartRecord 2, while StartCycle keeps the
            // exact cycle.
            RequestData(new DataRequest(new DataRequestArgs()
            {
                Code = code,
                StartRecord = (int)Math.Floor((decimal)startCycle / (decimal)HeadersInfoBase.NumWaveForms),
                StartCycle = startCycle,
                NumRecord = HeadersInfoBase.NumberOfRecords,
                RecordsToShow = numHarmWave,
                MinHarm = minH,
                MaxHarm = maxH,
                WantInterharmonics = wantInterharmonics,
                ShowDC = DC,
                I4Mode = TheI4Mode,
                Requestor = requestor
            }, (onProgress != null ? onProgress : progress => { }), onComplete, () => { }));
        }

        public DataRequestResult GetWaveHarmonicsData(QuantityUUID code, double startCycle, int numHarmWave, double minH, double maxH, bool wantInterharmonics, bool DC, I4Mode TheI4Mode, MyTab requestor, Action<int> onProgress = null)
        {
            // Computes StartRecord the same way as GetWaveHarmonicsDataAsync, but returns the
            // result directly instead of queueing.
            DataRequestArgs args = new DataRequestArgs()
            {
                Code = code,
                StartRecord = (int)Math.Floor((decimal)startCycle / (decimal)HeadersInfoBase.NumWaveForms),
                StartCycle = startCycle,
                NumRecord = HeadersInfoBase.NumberOfRecords,
                RecordsToShow = numHarmWave,
                MinHarm = minH,
                MaxHarm = maxH,
                WantInterharmonics = wantInterharmonics,
                ShowDC = DC,
                I4Mode = TheI4Mode,
                Requestor = requestor
            };

            return ProcessDataRequest(new DataRequest(args, onProgress != null ? onProgress : a => { }, null, () => { }));
        }

        /// <summary>
        /// Synchronous request using only the code, harmonic channel, harmonic list and record
        /// range.
        /// </summary>
        public DataRequestResult GetIECData(QuantityUUID code, int numRecord, int startRecord, int harmChannel, double[] harmonics, MyTab requestor, Action<int> onProgress = null)
        {
            DataRequestArgs args = new DataRequestArgs()
            {
                Code = code,
                HarmChannel = harmChannel,
                Harmonics = harmonics,
                NumRecord = numRecord,
                StartRecord = startRecord,
                Requestor = requestor
            };

            return ProcessDataRequest(new DataRequest(args, onProgress != null ? onProgress : a => { }, null, () => { }));
        }
        #endregion
    }
}
