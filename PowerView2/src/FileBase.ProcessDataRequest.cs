/*
 * Turns one DataRequest into the Y-values for a single display tab of a loaded meter file. It
 * branches on the request's tab type, then on quantity, qualifier and second qualifier. Event and
 * calculated-event tabs return early through helper calculators. Harmonic requests rebuild sample
 * buffers from RMS records and evaluate complex harmonic components, while trend requests read
 * per-record values through ReadRMSRecords callbacks or slice full-file arrays cached in IEC and
 * trend storage. Most paths fill one flat float array of consecutive NumRecord-long blocks, one
 * per channel or value kind, with -999 marking missing points. The m_CancellationPending and
 * DisplayData_Bool fields, read at the end, decide whether a normal or a cancelled result comes
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Constants;
using PQD_Library;
using PowerView2.Files.FileHelpers;
using PowerView2.Files.FileHelpers.Aggregator;
using PowerView2.Framework;
using PowerView2.Extensions;
using PowerView2.RMSRecords;
using PQProFramework.Data.Info;
using PQProFramework.Extensions;
using PQProFramework.Helpers;
using PQProFramework.Mathematics;
using MathHelper = PQProFramework.Helpers.MathHelper;
using PowerView2.Helpers;
using PowerView2.FileHelpers;

namespace PowerView2
{
    /// <summary>
	/// Most of this class is just a collection of the functions for creating arrays of Y-values for different PQDifferential Meters
	/// </summary>
	public abstract partial class FileBase : ICancellable
    {
        #region Data Request Processing

        /// <summary>
        /// Processes a data request
        /// </summary>
        /// <param name="request">The object made to contain all possible request arguments</param>
        /// <returns>A DataRequestResult object containing the Y-values and other information</returns>
        public DataRequestResult ProcessDataRequest(DataRequest request)
        {
            // Every branch below reads its parameters from args. The adjustments made to it in
            // this method (StartRecord clamped, NumRecord defaulted, Harmonics scaled and
            // restored) happen on this object before any record is read, so later steps see the
            // adjusted values.
            DataRequestArgs args = request.Args;
            // Clearing the flag on entry means a cancellation raised during an earlier request
            // does not stop this one. Most loops and every ReadRMSRecords callback below poll the
            // flag and stop early once it is set again while this request runs.
            m_CancellationPending = false;
            // A negative start is clamped to the first record, e.g. StartRecord -5 becomes 0, so
            // record numbers and array offsets derived from StartRecord never go below zero.
            if (args.StartRecord < 0)
                args.StartRecord = 0;

            // Stays null on most paths and is wrapped around YData near the end. Only the vector,
            // aggregation and event paths build a richer result object themselves and assign it
            // here.
            ResultData resData = null;
            // Starts as an empty array so a path that computes nothing still reaches the final
            // checks with a valid, zero-length result. The report-table update at the end is
            // skipped when the array is empty.
            float[] YData = new float[0];
            // Reused by the trend-storage and IEC cases to hold a cached full-file array, laid out
            // as blocks of GetNumRecord values, from which the requested window is sliced.
            float[] qualifier = null;
            // Number of consecutive full-file blocks each channel owns in the stored IEC flicker
            // array. The Pinst, Pst and Plt cases locate a channel's block with (chan *
            // valuesPerChannel + index).
            int valuesPerChannel = 3;
            // Calculated-event tabs are answered entirely by CalculatedEventHelper and return
            // before NumRecord is defaulted or any display flag is consulted.
            if (args.Code.Quantity == QUANTITY.EVENTS && args.Code.TabType == TabType.CALCULATED_EVENTS)
            {
                try
                {
                    // The helper receives the whole file object and the request, so it can read
                    // records and report progress itself; a cancellation inside it surfaces as
                    // OperationCanceledException.
                    resData = CalculatedEventHelper.Calculate(this, request);
                    // This early result passes zero for the rated value and both crop values, and
                    // empty strings for precision, unit and label, so none of the unit lookups
                    // performed at the end run on this path.
                    return new DataRequestResult(resData, args.Code, args.NumRecord, 0, args.StartRecord, string.Empty, string.Empty, string.Empty, args.ExtraInfo, args.Requestor, 0, 0);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation inside the helper is turned into a cancelled result instead of
                    // propagating to the caller. DisplayData_Bool is not touched on this path.
                    return new CancelledDataRequestResult();
                }
            }

            // Continuous-waveform event tabs on the EVENTS quantity are dispatched to one helper
            // per tab type, and the returned event records are wrapped in a
            // CWEventRecordResultData.
            if (args.Code.Quantity == QUANTITY.EVENTS && (args.Code.TabType == TabType.CW_CURRENT_INRUSH ||
                                                          args.Code.TabType == TabType.CW_VOLTAGE_SPIKE ||
                                                          args.Code.TabType == TabType.CW_VOLTAGE_UO))
            {
                try
                {
                    // Each helper returns an array of CWEventRecord and receives the
                    // detailed-progress callback rather than the plain progress callback used by
                    // the trend paths.
                    switch (args.Code.TabType)
                    {
                        case TabType.CW_CURRENT_INRUSH:
                            // Inrush events for current come from their own helper; the result
                            // type is the same for all three tabs.
                            Records.EventRecords.CWEventRecord[] cwCurrentInrushRecords = ProcessCWInrushEventsRequest(args, request.OnDetailedProgress);
                            resData = new CWEventRecordResultData(cwCurrentInrushRecords);
                            break;
                        case TabType.CW_VOLTAGE_SPIKE:
                            Records.EventRecords.CWEventRecord[] cwVoltageSpikeRecords = ProcessCWSpikeEventsRequest(args, request.OnDetailedProgress);
                            resData = new CWEventRecordResultData(cwVoltageSpikeRecords);
                            break;
                        case TabType.CW_VOLTAGE_UO:
                            Records.EventRecords.CWEventRecord[] cwVoltageSagSwellRecords = ProcessCWSagSwellEventsRequest(args, request.OnDetailedProgress);
                            resData = new CWEventRecordResultData(cwVoltageSagSwellRecords);
                            break;
                        // The enclosing condition admits only the three tab types above, so this
                        // case is reached only if that condition and the switch ever fall out of
                        // step; it keeps resData assigned on every path.
                        default:
                            throw new ArgumentException(string.Format("Invalid tab type '{0}' for quantity '{1}'.", args.Code.TabType, args.Code.Quantity));
                    }
                    // Same result shape as the calculated-event path; the handler below maps
                    // cancellation inside any of the three helpers to a cancelled result.
                    return new DataRequestResult(resData, args.Code, args.NumRecord, 0, args.StartRecord, string.Empty, string.Empty, string.Empty, args.ExtraInfo, args.Requestor, 0, 0);
                }
                catch (OperationCanceledException)
                {
                    return new CancelledDataRequestResult();
                }
            }

            // Zero means the whole file: e.g. with a 1,200-record file NumRecord 0 becomes 1,200.
            // The event paths above returned earlier and therefore still see the original value.
            if (args.NumRecord == 0)
                args.NumRecord = HeadersInfoBase.NumberOfRecords;

            // Harmonic requests split by tab: WAVEFORM builds contiguous per-channel sample
            // buffers and passes them to GetHarmonics, TREND and HARM_3D compute values per record
            // and harmonic, and the three non-continuous event tabs go to
            // ProcessEventHarmonicsRequest.
            if (args.Code.Qualifier == QUALIFIER.HARMONICS)
            {
                // The waveform harmonic view stitches RecordsToShow consecutive cycles, starting
                // at StartCycle, out of as many records as needed, then hands the buffers to
                // GetHarmonics as one block.
                if (args.Code.TabType == TabType.WAVEFORM)
                {
                    // Each record holds NumWaveForms cycles, so flooring StartCycle divided by
                    // that count picks the record containing the first requested cycle, e.g.
                    // StartCycle 25 with 10 cycles per record gives record 2. The decimal division
                    // keeps the quotient exact before flooring.
                    int waveFormNum = (int)Math.Floor((decimal)args.StartCycle / (decimal)HeadersInfoBase.NumWaveForms);
                    // The voltage branch gathers up to four phase waveforms; channels 1 to 3 share
                    // vScale and channel 4 is read with v4Scale.
                    if (args.Code.Quantity == QUANTITY.VOLTAGE)
                    {
                        // Each buffer holds RecordsToShow cycles of NumSamplesPerCycle samples,
                        // e.g. 3 cycles of 128 samples is 384 floats. All four buffers are
                        // allocated, but only those for existing channels are added to
                        // shortchannels after the loop.
                        float[] shortchannel1data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];
                        float[] shortchannel2data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];
                        float[] shortchannel3data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];
                        float[] shortchannel4data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];

                        // StartCycle can be fractional, so the product is rounded to a whole
                        // sample index counted from the start of the file.
                        int firstCycleOnFirstWave = (int)Math.Round(args.StartCycle * HeadersInfoBase.NumSamplesPerCycle);
                        // The modulo keeps only the position inside the first record: e.g.
                        // StartCycle 25, 128 samples per cycle and 10 cycles per record gives 3200
                        // samples, and 3200 mod 1280 is 640, the start of the sixth cycle of
                        // record 2.
                        firstCycleOnFirstWave = firstCycleOnFirstWave % (HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms);

                        // Counts down the cycles still to be copied. Each record contributes at
                        // most its NumWaveForms cycles, and fewer on the last record or when
                        // copying starts mid-record.
                        float wavesFoundSoFar = args.RecordsToShow;

                        // record walks forward from the record holding StartCycle, one record per
                        // loop pass.
                        int record = waveFormNum;
                        // rcnt counts cycles already placed and sets the write offset, rcnt *
                        // NumSamplesPerCycle, in every destination buffer. It is a float because
                        // the first record may contribute a fractional number of cycles when the
                        // start sample is not cycle-aligned.
                        float rcnt = 0;
                        var shortchannels = new List<float[]>();
                        while (rcnt < args.RecordsToShow)
                        {
                            // Breaking leaves the buffers partly filled; GetHarmonics still runs
                            // on them, but the final cancellation check turns the outcome into a
                            // cancelled result.
                            if (m_CancellationPending)
                                break;

                            // Fetched once per pass and read for every channel copied in this
                            // pass.
                            RMSRecord rmsRecord = GetRMSRecord(record, true);
                            float wavesInThisRecord = HeadersInfoBase.NumWaveForms;
                            // First limit: never take more cycles than are still needed, e.g. 3
                            // still needed from a 10-cycle record gives 3.
                            if (wavesFoundSoFar < wavesInThisRecord)
                                wavesInThisRecord = wavesFoundSoFar;
                            // Second limit: never read past the end of this record from the start
                            // offset. E.g. 3 cycles wanted with the copy starting 8.5 cycles in
                            // gives 10 - 8.5 = 1.5 cycles here, and the remaining 1.5 come from
                            // the next record.
                            if (((float)firstCycleOnFirstWave / (float)HeadersInfoBase.NumSamplesPerCycle) + wavesInThisRecord > HeadersInfoBase.NumWaveForms)
                                wavesInThisRecord = HeadersInfoBase.NumWaveForms - ((float)firstCycleOnFirstWave / (float)HeadersInfoBase.NumSamplesPerCycle);
                            // What remains after this record drives the first limit on the next
                            // pass.
                            wavesFoundSoFar -= wavesInThisRecord;
                            var voltageScale = vScale;
                            // Copies this record's share of channel 1 from the in-record start
                            // offset to the next free slot of the destination buffer; the sample
                            // count is the cycle count times samples per cycle.
                            Array.Copy(rmsRecord.ReadWaveVoltage(Channel.Ch1, voltageScale, false), firstCycleOnFirstWave,
                                       shortchannel1data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                            // Channels are nested so channel N is read only when at least N
                            // voltage channels exist, matching the order in which shortchannels is
                            // filled after the loop.
                            if (HeadersInfoBase.numVChan > 1)
                            {
                                Array.Copy(rmsRecord.ReadWaveVoltage(Channel.Ch2, voltageScale, false), firstCycleOnFirstWave,
                                           shortchannel2data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                                if (HeadersInfoBase.numVChan > 2)
                                {
                                    Array.Copy(rmsRecord.ReadWaveVoltage(Channel.Ch3, voltageScale, false), firstCycleOnFirstWave,
                                               shortchannel3data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                                    if (HeadersInfoBase.numVChan > 3)
                                    {
                                        // Channel 4 is the only one read with v4Scale instead of
                                        // the shared voltage scale.
                                        Array.Copy(rmsRecord.ReadWaveVoltage(Channel.Ch4, v4Scale, false),
                                                   firstCycleOnFirstWave,
                                                   shortchannel4data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                                    }
                                }
                            }
                            // Advancing rcnt moves the write position for all channels by the same
                            // number of cycles, keeping the buffers aligned sample for sample.
                            rcnt += wavesInThisRecord;
                            // Only the first record starts mid-record; every later record is
                            // copied from its first sample.
                            firstCycleOnFirstWave = 0;
                            record++;
                        }

                        // Unfortunately, how Y harmonics processing is done requires this much awkward and hard-to-support duplication
                        shortchannels.Add(shortchannel1data);
                        // Only buffers for existing channels are passed on, so GetHarmonics
                        // receives one buffer per voltage channel in channel order.
                        if (HeadersInfoBase.numVChan > 1)
                        {
                            shortchannels.Add(shortchannel2data);
                            if (HeadersInfoBase.numVChan > 2)
                            {
                                shortchannels.Add(shortchannel3data);
                                if (HeadersInfoBase.numVChan > 3)
                                {
                                    shortchannels.Add(shortchannel4data);
                                }
                            }
                        }
                        // Channel 1 is always added above, so the list is non-empty and
                        // shortchannels[0] below is valid.
                        if (shortchannels.Count > 0)
                        {
                            // Average RMS values come from the starting record only, not from
                            // every record the buffers span, and are read with I4Mode.Default.
                            var AVGRMSs = GetAVGRMSs((QUANTITY)args.Code.Quantity, GetRMSRecord(waveFormNum, false), I4Mode.Default);
                            // GetHarmonics receives the harmonic range, the cycle count and
                            // samples per cycle that size its transform, the channel buffers, a
                            // reference waveform (here channel 1 itself), the per-channel average
                            // RMS values, the interharmonic flag and the second qualifier. Its
                            // callback reports progress and returns false once cancellation has
                            // been requested.
                            YData = GetHarmonics(args.MinHarm,
                                                 args.MaxHarm,
                                                 args.RecordsToShow,
                                                 HeadersInfoBase.NumSamplesPerCycle,
                                                 shortchannels,
                                                 shortchannels[0],
                                                 AVGRMSs,
                                                 args.WantInterharmonics,
                                                 true,
                                                 args.Code.SecondQualifier,
                                                 (currentStep, totalSteps) =>
                                                 {
                                                     ProgressHelper.ReportProgress(currentStep, totalSteps, request.OnProgress);
                                                     return !m_CancellationPending;
                                                 });
                        }
                    }
                    else if (args.Code.Quantity == QUANTITY.CURRENT)
                    {
                        // The current branch adds a fifth buffer that collects the channel-1
                        // voltage waveform; it is passed to GetHarmonics as the reference waveform
                        // instead of a current channel.
                        float[] shortchannel1data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];
                        float[] shortchannel2data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];
                        float[] shortchannel3data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];
                        float[] shortchannel4data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];
                        float[] shortchannel5data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];

                        // Same start-sample calculation as the voltage branch: rounded to a whole
                        // sample, then reduced to an offset inside the first record.
                        int firstCycleOnFirstWave = (int)Math.Round(args.StartCycle * HeadersInfoBase.NumSamplesPerCycle);
                        firstCycleOnFirstWave = firstCycleOnFirstWave % (HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms);

                        float wavesFoundSoFar = args.RecordsToShow;

                        int record = waveFormNum;
                        float rcnt = 0;
                        var shortchannels = new List<float[]>();
                        // Same stitching loop as the voltage branch, but each pass copies current
                        // channels plus the channel-1 voltage reference.
                        while (rcnt < args.RecordsToShow)
                        {
                            if (m_CancellationPending)
                                break;

                            RMSRecord rmsRecord = GetRMSRecord(record, true);
                            float wavesInThisRecord = HeadersInfoBase.NumWaveForms;
                            if (wavesFoundSoFar < wavesInThisRecord)
                                wavesInThisRecord = wavesFoundSoFar;
                            // Same two limits as in the voltage branch: cycles still needed, and
                            // cycles left in this record after the start offset.
                            if (((float)firstCycleOnFirstWave / (float)HeadersInfoBase.NumSamplesPerCycle) + wavesInThisRecord > HeadersInfoBase.NumWaveForms)
                                wavesInThisRecord = HeadersInfoBase.NumWaveForms - ((float)firstCycleOnFirstWave / (float)HeadersInfoBase.NumSamplesPerCycle);
                            wavesFoundSoFar -= wavesInThisRecord;
                            // Channels 1 to 3 are read with iScale and I4Mode.Default; the
                            // request's I4Mode only affects channel 4 here and the RMS averages
                            // below.
                            Array.Copy(rmsRecord.ReadWaveCurrent(Channel.Ch1, iScale, false, I4Mode.Default), firstCycleOnFirstWave,
                                shortchannel1data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)Math.Round(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                            // The reference is always voltage channel 1, copied at the same
                            // positions as the current samples so both stay aligned.
                            Array.Copy(rmsRecord.ReadWaveVoltage(Channel.Ch1, vScale, false), firstCycleOnFirstWave,
                                       shortchannel5data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                            // Nesting follows numIChan, so a file with fewer current channels than
                            // voltage channels still gets exactly one buffer per current channel.
                            if (HeadersInfoBase.numIChan > 1)
                            {
                                Array.Copy(rmsRecord.ReadWaveCurrent(Channel.Ch2, iScale, false, I4Mode.Default), firstCycleOnFirstWave,
                                    shortchannel2data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)Math.Round(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                                if (HeadersInfoBase.numIChan > 2)
                                {
                                    Array.Copy(rmsRecord.ReadWaveCurrent(Channel.Ch3, iScale, false, I4Mode.Default), firstCycleOnFirstWave,
                                        shortchannel3data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)Math.Round(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                                    if (HeadersInfoBase.numIChan > 3)
                                    {
                                        // Channel 4 current uses i4Scale and the request's I4Mode;
                                        // these are the only sample reads in this branch that
                                        // honour the requested mode.
                                        Array.Copy(rmsRecord.ReadWaveCurrent(Channel.Ch4, i4Scale, false, args.I4Mode),
                                            firstCycleOnFirstWave,
                                                   shortchannel4data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)Math.Round(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                                    }
                                }
                            }
                            rcnt += wavesInThisRecord;
                            // Later records are copied from their first sample, as in the voltage
                            // branch.
                            firstCycleOnFirstWave = 0;
                            record++;
                        }

                        // Unfortunately, how Y harmonics processing is done requires this much awkward and hard-to-support duplication
                        shortchannels.Add(shortchannel1data);
                        if (HeadersInfoBase.numIChan > 1)
                        {
                            shortchannels.Add(shortchannel2data);
                            if (HeadersInfoBase.numIChan > 2)
                            {
                                shortchannels.Add(shortchannel3data);
                                if (HeadersInfoBase.numIChan > 3)
                                {
                                    shortchannels.Add(shortchannel4data);
                                }
                            }
                        }

                        // Channel 1 is always added, so this guard always holds here.
                        if (shortchannels.Count > 0)
                        {
                            // Unlike the voltage branches, the average RMS values are taken with
                            // the request's I4Mode.
                            var AVGRMSs = GetAVGRMSs((QUANTITY)args.Code.Quantity, GetRMSRecord(waveFormNum, false), args.I4Mode);
                            // The arguments match the voltage call except that the collected
                            // voltage buffer, not a current channel, is the reference waveform.
                            YData = GetHarmonics(args.MinHarm,
                                                 args.MaxHarm,
                                                 args.RecordsToShow,
                                                 HeadersInfoBase.NumSamplesPerCycle,
                                                 shortchannels,
                                                 shortchannel5data,
                                                 AVGRMSs,
                                                 args.WantInterharmonics,
                                                 true,
                                                 args.Code.SecondQualifier,
                                                 (currentStep, totalSteps) =>
                                                 {
                                                     // Progress goes to the plain OnProgress callback of
                                                     // the request.
                                                     ProgressHelper.ReportProgress(currentStep, totalSteps, request.OnProgress);
                                                     return !m_CancellationPending;
                                                 });
                        }
                    }
                    else if (args.Code.Quantity == QUANTITY.LL_VOLTAGE)
                    {
                        int numChannels;
                        // For _1P3W, _3P3W and _25E connections only the Ch1-Ch2 pair is used;
                        // every other connection type uses Ch1-Ch2, Ch2-Ch3 and Ch3-Ch1.
                        if (HeadersInfoBase.ConnectionType == ConnectionType._1P3W || HeadersInfoBase.ConnectionType == ConnectionType._3P3W || HeadersInfoBase.ConnectionType == ConnectionType._25E)
                        {
                            numChannels = 1;
                        }
                        else
                        {
                            numChannels = 3;
                        }
                        // Three buffers cover the three possible pairs; the second and third are
                        // used only in the three-pair case.
                        float[] shortchannel1data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];
                        float[] shortchannel2data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];
                        float[] shortchannel3data = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];

                        // Same start-sample calculation as the phase-voltage branch.
                        int firstCycleOnFirstWave = (int)Math.Round(args.StartCycle * HeadersInfoBase.NumSamplesPerCycle);
                        firstCycleOnFirstWave = firstCycleOnFirstWave % (HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms);

                        float wavesFoundSoFar = args.RecordsToShow;

                        int record = waveFormNum;
                        float rcnt = 0;
                        var shortchannels = new List<float[]>();
                        while (rcnt < args.RecordsToShow)
                        {
                            if (m_CancellationPending)
                                break;

                            RMSRecord rmsRecord = GetRMSRecord(record, true);
                            float wavesInThisRecord = HeadersInfoBase.NumWaveForms;
                            if (wavesFoundSoFar < wavesInThisRecord)
                                wavesInThisRecord = wavesFoundSoFar;
                            // Same two limits as in the phase-voltage branch.
                            if (((float)firstCycleOnFirstWave / (float)HeadersInfoBase.NumSamplesPerCycle) + wavesInThisRecord > HeadersInfoBase.NumWaveForms)
                                wavesInThisRecord = HeadersInfoBase.NumWaveForms - ((float)firstCycleOnFirstWave / (float)HeadersInfoBase.NumSamplesPerCycle);
                            wavesFoundSoFar -= wavesInThisRecord;
                            var voltageScale = vScale;
                            // Reads the Ch1-Ch2 line-to-line waveform with the voltage scale and
                            // copies this record's share of it.
                            Array.Copy(rmsRecord.ReadWaveLLVoltage(Channel.Ch1, Channel.Ch2, voltageScale, false), firstCycleOnFirstWave,
                                shortchannel1data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                            // The other two pairs are copied only in the three-pair case, the last
                            // one wrapping from Ch3 back to Ch1.
                            if (numChannels > 1)
                            {
                                Array.Copy(rmsRecord.ReadWaveLLVoltage(Channel.Ch2, Channel.Ch3, voltageScale, false), firstCycleOnFirstWave,
                                    shortchannel2data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                                Array.Copy(rmsRecord.ReadWaveLLVoltage(Channel.Ch3, Channel.Ch1, voltageScale, false), firstCycleOnFirstWave,
                                    shortchannel3data, (int)Math.Round(rcnt * HeadersInfoBase.NumSamplesPerCycle), (int)(wavesInThisRecord * HeadersInfoBase.NumSamplesPerCycle));
                            }
                            rcnt += wavesInThisRecord;
                            // Later records are copied from their first sample.
                            firstCycleOnFirstWave = 0;
                            record++;
                        }

                        // Unfortunately, how Y harmonics processing is done requires this much awkward and hard-to-support duplication
                        shortchannels.Add(shortchannel1data);
                        // Matches the copy above, so the list holds one buffer per pair in pair
                        // order.
                        if (numChannels > 1)
                        {
                            shortchannels.Add(shortchannel2data);
                            shortchannels.Add(shortchannel3data);
                        }
                        if (shortchannels.Count > 0)
                        {
                            // As in the phase-voltage branch, the first pair's buffer doubles as
                            // the reference and RMS values come from the starting record.
                            var AVGRMSs = GetAVGRMSs((QUANTITY)args.Code.Quantity, GetRMSRecord(waveFormNum, false), I4Mode.Default);
                            YData = GetHarmonics(args.MinHarm,
                                                 args.MaxHarm,
                                                 args.RecordsToShow,
                                                 HeadersInfoBase.NumSamplesPerCycle,
                                                 shortchannels,
                                                 shortchannels[0],
                                                 AVGRMSs,
                                                 args.WantInterharmonics,
                                                 true,
                                                 args.Code.SecondQualifier,
                                                 (currentStep, totalSteps) =>
                                                 {
                                                     ProgressHelper.ReportProgress(currentStep, totalSteps, request.OnProgress);
                                                     return !m_CancellationPending;
                                                 });
                        }
                    }
                }
                else if (args.Code.TabType == TabType.TREND || args.Code.TabType == TabType.HARM_3D)
                {
                    // Zero, positive and negative sequence quantities are recognised by
                    // UnbalanceHelper and computed from three phase waveforms of each record.
                    if (Files.FileHelpers.UnbalanceHelper.IsUnbalanceSequence(args.Code))
                    {
                        float[] CH1Data;
                        float[] CH2Data;
                        float[] CH3Data;
                        // Three phases are always read for sequence quantities.
                        int numChannels = 3;
                        // recordsToShow is fixed at one cycle, so each trend point is computed
                        // from a single cycle per record.
                        int recordsToShow = 1;
                        // Number of trend points per harmonic row, taken after NumRecord was
                        // defaulted.
                        int numRecords = args.NumRecord;

                        // With one cycle needed, e.g. 10 cycles per record gives ceil(1/10) = 1,
                        // so exactly one record is read per point.
                        int waveformsPerRecord = (int)Math.Ceiling((double)recordsToShow / HeadersInfoBase.NumWaveForms);
                        // e.g. min(1, 10) * 128 = 128 samples, so only the first cycle of each
                        // record enters the phase lists.
                        int MaximumSamplesPerRecord = Math.Min(recordsToShow, HeadersInfoBase.NumWaveForms) * HeadersInfoBase.NumSamplesPerCycle;

                        // Requested harmonic orders are doubles; they are rounded to ints here for
                        // the unbalance calculation.
                        int[] harmonics = new int[args.Harmonics.Length];
                        var PhaseAList = new List<float>();
                        var PhaseBList = new List<float>();
                        var PhaseCList = new List<float>();

                        // componentIndex selects which of the three components returned by
                        // GetUnbalance is plotted and is set by the switch below.
                        int componentIndex = -1;
                        // Holds the three per-phase fundamentals for the percent-of-fundamental
                        // case.
                        var components = new Complex[numChannels];
                        if (recordsToShow > 1)
                        {
                            for (int i = 0; i < args.Harmonics.Length; i++)
                            {
                                args.Harmonics[i] *= recordsToShow;
                            }
                        }

                        for (int i = 0; i < harmonics.Length; i++)
                        {
                            harmonics[i] = (int)Math.Round(args.Harmonics[i]);
                        }

                        // Zero-sequence quantities use component 0, positive 1 and negative 2, the
                        // same for voltage and current.
                        switch (args.Code.Quantity)
                        {
                            case QUANTITY.VZERO:
                            case QUANTITY.IZERO:
                                componentIndex = 0;
                                break;
                            case QUANTITY.VPOSITIVE:
                            case QUANTITY.IPOSITIVE:
                                componentIndex = 1;
                                break;
                            case QUANTITY.VNEGATIVE:
                            case QUANTITY.INEGATIVE:
                                componentIndex = 2;
                                break;
                        }

                        // Layout is harmonic-major: row i holds NumRecord values for harmonic i,
                        // e.g. with 50 records harmonic index 1 of record 7 lands at 50*1+7 = 57.
                        YData = new float[args.Harmonics.Length * numRecords];

                        // One pass per trend point: read the phase samples, compute the
                        // normalising value if a percentage is wanted, then evaluate every
                        // requested harmonic.
                        for (var curRecord = 0; curRecord < numRecords; curRecord++)
                        {
                            // Trend points map one-to-one onto records starting at StartRecord.
                            int record = args.StartRecord + curRecord;
                            // Caps the read at the end of the file, e.g. at the last record min(1,
                            // 1) = 1.
                            int waveformsInThisRecord = Math.Min(waveformsPerRecord, HeadersInfoBase.NumberOfRecords - record);
                            // The lists are shared across records, so they are emptied before each
                            // read.
                            PhaseAList.Clear();
                            PhaseBList.Clear();
                            PhaseCList.Clear();
                            // The callback runs for each record read and appends only the first
                            // MaximumSamplesPerRecord samples of each phase. CH1Data to CH3Data
                            // are assigned in every non-throwing case before use.
                            ReadRMSRecords(record, waveformsInThisRecord, true, (f, rmsRecord) =>
                            {
                                switch (args.Code.Quantity)
                                {
                                    case QUANTITY.VZERO:
                                    case QUANTITY.VPOSITIVE:
                                    case QUANTITY.VNEGATIVE:
                                        CH1Data = rmsRecord.ReadWaveVoltage(Channel.Ch1, vScale, false);
                                        CH2Data = rmsRecord.ReadWaveVoltage(Channel.Ch2, vScale, false);
                                        CH3Data = rmsRecord.ReadWaveVoltage(Channel.Ch3, vScale, false);
                                        break;
                                    case QUANTITY.IZERO:
                                    case QUANTITY.IPOSITIVE:
                                    case QUANTITY.INEGATIVE:
                                        CH1Data = rmsRecord.ReadWaveCurrent(Channel.Ch1, iScale, false, I4Mode.Default);
                                        CH2Data = rmsRecord.ReadWaveCurrent(Channel.Ch2, iScale, false, I4Mode.Default);
                                        CH3Data = rmsRecord.ReadWaveCurrent(Channel.Ch3, iScale, false, I4Mode.Default);
                                        break;
                                    default:
                                        // Only the six sequence quantities are handled; anything
                                        // else reaching this point throws.
                                        throw new NotSupportedException($"The quantity '{args.Code.Quantity}' is not supported.");
                                }

                                PhaseAList.AddRange(CH1Data.Take(MaximumSamplesPerRecord));
                                PhaseBList.AddRange(CH2Data.Take(MaximumSamplesPerRecord));
                                PhaseCList.AddRange(CH3Data.Take(MaximumSamplesPerRecord));
                                return true;
                            });
                            // Arrays of one cycle per phase, the input for both the fundamental
                            // and the unbalance calculation.
                            var phaseA = PhaseAList.ToArray();
                            var phaseB = PhaseBList.ToArray();
                            var phaseC = PhaseCList.ToArray();

                            float averageFundamental = 0f;
                            // Percent of fundamental divides by the mean fundamental magnitude of
                            // the three phases; percent of RMS divides by the mean of the first
                            // three average RMS values of this record; any other second qualifier
                            // keeps raw magnitudes.
                            switch (args.Code.SecondQualifier)
                            {
                                case SECOND_QUALIFIER.PERCENT_FUN:
                                    // Order equal to the cycle count is harmonic 1 of the buffer,
                                    // so these are the per-phase fundamentals as complex values.
                                    components[0] = MathHelper.CalcComponents(recordsToShow, phaseA.Length, phaseA);
                                    components[1] = MathHelper.CalcComponents(recordsToShow, phaseB.Length, phaseB);
                                    components[2] = MathHelper.CalcComponents(recordsToShow, phaseC.Length, phaseC);

                                    // e.g. fundamentals of 118, 120 and 122 average to 120.
                                    averageFundamental = (float)components.Average(Fundamental => Fundamental.Magnitude());
                                    break;
                                case SECOND_QUALIFIER.PERCENT_RMS:
                                    // The RMS values are those of the current trend record, read
                                    // with the request's I4Mode.
                                    var averageFundamentalRMSs = GetAVGRMSs(args.Code.Quantity, GetRMSRecord(record, false), args.I4Mode);
                                    // Take(numChannels) keeps only the three phase entries even if
                                    // more channels are returned.
                                    averageFundamental = averageFundamentalRMSs.Take(numChannels).Average();
                                    break;
                            }

                            for (int i = 0; i < harmonics.Length; i++)
                            {
                                int h = harmonics[i];
                                // GetUnbalance evaluates harmonic h of the three phase buffers at
                                // NumSamplesPerCycle and returns three complex components;
                                // componentIndex picks the requested one.
                                var val = Files.FileHelpers.UnbalanceHelper.GetUnbalance(phaseA, phaseB, phaseC, HeadersInfoBase.NumSamplesPerCycle, h)[componentIndex];

                                float paData = (float)val.Magnitude();
                                // Both percentage modes share the scaling, e.g. a magnitude of 3
                                // with averageFundamental 120 gives 2.5 percent.
                                if (args.Code.SecondQualifier == SECOND_QUALIFIER.PERCENT_FUN || args.Code.SecondQualifier == SECOND_QUALIFIER.PERCENT_RMS)
                                {
                                    paData = paData / averageFundamental * 100;
                                }
                                // Writes the row for harmonic i at column curRecord, matching the
                                // layout described above.
                                YData[numRecords * i + curRecord] = paData;
                            }

                            // Reports progress once per trend point through the request's
                            // OnProgress.
                            ProgressHelper.ReportProgress(curRecord, numRecords, request.OnProgress);
                        }
                    }
                    else if (args.Mode == HarmonicMode.Normal)
                    {
                        int SamplesPerRecord;
                        int SamplesRemaining;

                        // Channel 4 uses v4Scale for voltage and i4Scale otherwise; channels 1 to
                        // 3 use vScale for voltage and iScale otherwise.
                        float scale = vScale;
                        if (args.HarmChannel == 4)
                        {
                            if (args.Code.Quantity == QUANTITY.VOLTAGE)
                            {
                                scale = v4Scale;
                            }
                            else
                            {
                                scale = i4Scale;
                            }
                        }
                        else if (args.Code.Quantity != QUANTITY.VOLTAGE)
                        {
                            scale = iScale;
                        }

                        // Buffer length in samples, e.g. 128 samples per cycle over 4 cycles is
                        // 512.
                        int doubleVal = HeadersInfoBase.NumSamplesPerCycle * args.RecordsToShow;
                        // Over N cycles harmonic h sits at order h*N, so orders are multiplied,
                        // e.g. harmonic 3 over 4 cycles becomes order 12. The division after the
                        // loop restores them when the loop completes without cancellation.
                        if (args.RecordsToShow > 1)
                        {
                            for (int i = 0; i < args.Harmonics.Length; i++)
                            {
                                args.Harmonics[i] *= args.RecordsToShow;
                            }
                        }

                        // Receives each waveform read inside the callback before its samples are
                        // copied into the per-record buffers.
                        float[] Data = new float[args.NumRecord];
                        // A single requested channel makes the channel loop run once.
                        int startChannel = args.HarmChannel;
                        int endChannel = args.HarmChannel;

                        // Default layout: one row of NumRecord values per requested harmonic, for
                        // magnitudes and angles alike.
                        YData = new float[args.NumRecord * args.Harmonics.Length];
                        TrendHarmonicAngles = new float[args.NumRecord * args.Harmonics.Length];

                        // HarmChannel 5 means every channel: rows become one per voltage or
                        // current channel and the channel loop runs from 1 to the channel count;
                        // the row is then chosen by channel, not by harmonic counter.
                        if (args.HarmChannel == 5)
                        {
                            if (args.Code.Quantity == QUANTITY.VOLTAGE)
                            {
                                YData = new float[args.NumRecord * HeadersInfoBase.numVChan];
                                TrendHarmonicAngles = new float[args.NumRecord * HeadersInfoBase.numVChan];
                                endChannel = HeadersInfoBase.numVChan;
                            }
                            else
                            {
                                YData = new float[args.NumRecord * HeadersInfoBase.numIChan];
                                TrendHarmonicAngles = new float[args.NumRecord * HeadersInfoBase.numIChan];
                                endChannel = HeadersInfoBase.numIChan;
                            }
                            startChannel = 1;
                        }

                        // e.g. 25 cycles with 10 cycles per record reads ceil(2.5) = 3 records.
                        int waveformsPerRecord = (int)Math.Ceiling((double)args.RecordsToShow / (double)HeadersInfoBase.NumWaveForms);
                        // At most one record's worth of cycles is copied from each record, e.g.
                        // min(25, 10) * 128 = 1280 samples.
                        int MaximumSamplesPerRecord = Math.Min(args.RecordsToShow, HeadersInfoBase.NumWaveForms) * HeadersInfoBase.NumSamplesPerCycle;
                        // Rounded after the scaling above, so these are already orders within the
                        // multi-cycle buffer.
                        int[] harmonics = new int[args.Harmonics.Length];
                        for (int i = 0; i < harmonics.Length; i++)
                        {
                            harmonics[i] = (int)Math.Round(args.Harmonics[i]);
                        }

                        // Channels outside, records inside, so in the all-channels mode each
                        // record is read once per channel.
                        for (int channel = startChannel; channel <= endChannel; channel++)
                        {
                            // Column within the current row; restarts for each channel.
                            int indexCounter = 0;
                            for (int record = args.StartRecord; record < args.StartRecord + args.NumRecord; record++)
                            {
                                bool DummyRecord = false;
                                float tempMag = 0f;
                                float recordRMS = 0f;
                                /// <summary>
                                /// waveData collects the analysed channel and voltData the
                                /// channel-1 voltage reference, both RecordsToShow cycles long and
                                /// newly zeroed per record, so a short read near the end of the
                                /// file leaves trailing zeros.
                                /// </summary>
                                var waveData = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];
                                var voltData = new float[args.RecordsToShow * HeadersInfoBase.NumSamplesPerCycle];
                                int index = 0;
                                /// <summary>
                                /// Breaking here leaves later columns at zero and, through the
                                /// check after the loops, skips restoring the harmonic orders.
                                /// </summary>
                                if (m_CancellationPending)
                                    break;

                                /// <summary>
                                /// Limits the read near the end of the file, e.g. 3 records wanted
                                /// with 2 remaining reads 2.
                                /// </summary>
                                int waveformsInThisRecord = Math.Min(waveformsPerRecord, HeadersInfoBase.NumberOfRecords - record);

                                /// <summary>
                                /// Counts down as records are appended so the last record
                                /// contributes only the samples still needed.
                                /// </summary>
                                SamplesRemaining = waveData.Length;

                                /// <summary>
                                /// Average RMS values for percent-of-RMS come from the first record
                                /// of the window, read with the request's I4Mode.
                                /// </summary>
                                float[] AvgRMSs = GetAVGRMSs((QUANTITY)args.Code.Quantity, GetRMSRecord(record, false), args.I4Mode);

                                /// <summary>
                                /// Reads waveformsInThisRecord consecutive records starting at this
                                /// one; each callback appends a slice to both buffers at index.
                                /// </summary>
                                ReadRMSRecords(record, waveformsInThisRecord, true, (a, rec) =>
                                {
                                    // Returning false is how this callback, like every
                                    // ReadRMSRecords callback in this method, responds to
                                    // cancellation.
                                    if (m_CancellationPending)
                                    {
                                        return false;
                                    }
                                    // A filler record anywhere in the window marks the whole point
                                    // as missing, so all its harmonic values stay -999.
                                    if (rec.Filler)
                                    {
                                        DummyRecord = true;
                                    }

                                    // e.g. 1280 per record with 3200 samples wanted: the records
                                    // contribute 1280, 1280 and 640.
                                    SamplesPerRecord = Math.Min(MaximumSamplesPerRecord, SamplesRemaining);
                                    if (args.Code.Quantity == QUANTITY.VOLTAGE)
                                    {
                                        // HarmChannel and the loop channel are 1-based, so
                                        // subtracting one gives the Channel value.
                                        Data = rec.ReadWaveVoltage((Channel)(channel - 1), scale, false);
                                    }
                                    else
                                    {
                                        Data = rec.ReadWaveCurrent((Channel)(channel - 1), scale, false, args.I4Mode);
                                    }
                                    Array.Copy(Data, 0, waveData, index, SamplesPerRecord);
                                    // The reference is channel-1 voltage read with the same scale
                                    // chosen for the analysed channel, for voltage and current
                                    // requests alike.
                                    Data = rec.ReadWaveVoltage(Channel.Ch1, scale, false);
                                    Array.Copy(Data, 0, voltData, index, SamplesPerRecord);
                                    SamplesRemaining -= SamplesPerRecord;
                                    index += SamplesPerRecord;
                                    return true;
                                });

                                /// <summary>
                                /// Normalisers are computed only for real records; for filler
                                /// records tempMag and recordRMS stay zero, but every value of that
                                /// point stays -999 anyway.
                                /// </summary>
                                if (DummyRecord == false)
                                {
                                    if (args.Code.SecondQualifier == SECOND_QUALIFIER.PERCENT_FUN)
                                    {
                                        // Order RecordsToShow over doubleVal samples is harmonic 1
                                        // of the analysed channel.
                                        var currentFundamental = MathHelper.CalcComponents(args.RecordsToShow, doubleVal, waveData);
                                        tempMag = (float)currentFundamental.Magnitude();
                                    }
                                    else if (args.Code.SecondQualifier == SECOND_QUALIFIER.PERCENT_RMS)
                                    {
                                        // Uses the entry of the channel being analysed, e.g.
                                        // channel 3 reads AvgRMSs[2].
                                        recordRMS = AvgRMSs[channel - 1];
                                    }
                                }

                                /// <summary>
                                /// The reference fundamental is computed for every point, filler or
                                /// not.
                                /// </summary>
                                var voltFund = MathHelper.CalcComponents(args.RecordsToShow, doubleVal, voltData);
                                /// <summary>
                                /// Dividing by its own magnitude leaves a unit phasor, so dividing
                                /// a harmonic by it below shifts the harmonic's angle by the
                                /// voltage angle without changing its magnitude.
                                /// </summary>
                                voltFund /= voltFund.Magnitude();
                                for (int harmCounter = 0; harmCounter < args.Harmonics.Length; harmCounter++)
                                {
                                    // Both values start at -999 so filler records produce the
                                    // missing marker for magnitude and angle.
                                    float tempData = -999f;
                                    float tempArg = -999f;
                                    if (DummyRecord == false)
                                    {
                                        // Order 0 stays 0 after scaling and means DC, handled by
                                        // CalculateDCHarmonic with angle 0; other orders use the
                                        // complex component, e.g. harmonic 5 over 2 cycles is
                                        // order 10.
                                        if (harmonics[harmCounter] != 0)
                                        {
                                            var cmplxHarm = MathHelper.CalcComponents(harmonics[harmCounter], doubleVal, waveData);

                                            // The magnitude is taken from the raw component,
                                            // before the reference division.
                                            tempData = (float)cmplxHarm.Magnitude();
                                            var impedance = cmplxHarm / voltFund;
                                            // The relative angle in radians is converted to
                                            // degrees, e.g. pi/2 becomes 90.
                                            tempArg = (float)(impedance.Angle() * 180 / Math.PI);
                                        }
                                        else
                                        {
                                            tempData = CalculateDCHarmonic(waveData);
                                            tempArg = 0;
                                        }

                                        // Percentage scaling applies to DC too: e.g. 4 over a
                                        // fundamental of 200 gives 2 percent, and 4 over a channel
                                        // RMS of 230 gives about 1.74 percent.
                                        if (args.Code.SecondQualifier == SECOND_QUALIFIER.PERCENT_FUN)
                                        {
                                            tempData = tempData / tempMag * 100;
                                        }
                                        else if (args.Code.SecondQualifier == SECOND_QUALIFIER.PERCENT_RMS)
                                        {
                                            tempData = tempData / recordRMS * 100;
                                        }
                                    }

                                    // Row index: the harmonic counter normally, the zero-based
                                    // channel in the all-channels mode, e.g. channel 2 writes row
                                    // 1.
                                    int temp_point = harmCounter;

                                    if (args.HarmChannel == 5)
                                    {
                                        temp_point = channel - 1;
                                    }

                                    // e.g. NumRecord 100, row 2 and column 7 give index 207 in
                                    // both output arrays.
                                    YData[args.NumRecord * temp_point + indexCounter] = tempData;
                                    TrendHarmonicAngles[args.NumRecord * temp_point + indexCounter] = tempArg;
                                }

                                indexCounter++;
                                /// <summary>
                                /// Progress counts records of the current channel, so in the
                                /// all-channels mode it restarts for each channel.
                                /// </summary>
                                ProgressHelper.ReportProgress(indexCounter, args.NumRecord, request.OnProgress);
                            }
                        }

                        // Restores the unscaled orders in args.Harmonics, e.g. 12 back to 3 for 4
                        // cycles.
                        if (!m_CancellationPending)
                        {
                            for (int i = 0; i < args.Harmonics.Length; i++)
                            {
                                args.Harmonics[i] /= args.RecordsToShow;
                            }
                        }
                    }
                    else if (args.Mode == HarmonicMode.Aggregation)
                    {
                        int nominalFrequency = GetNominalFrequency();
                        int allWaves = NumWavesPerRecord();
                        int numSamplesPerCycle = GetNumSamplesPerCycle();

                        // Decides whether min and max series are produced alongside the average
                        // for this mode and period.
                        bool showExtraInfo = AggregationMinMax.IsAvailable(args.Mode, args.Period, args.AllowAggregationMinMax);

                        // Records with more than one wave are cut into windows of 10 cycles at 50
                        // Hz or 12 cycles at 60 Hz, which are both 200 ms; other nominal
                        // frequencies throw. Single-wave records keep a ratio of 1.
                        int waveScaleRatio = 1;
                        if (allWaves > 1)
                        {
                            switch (nominalFrequency)
                            {
                                case 50:
                                    waveScaleRatio = 10;
                                    break;
                                case 60:
                                    waveScaleRatio = 12;
                                    break;
                                default:
                                    throw new NotSupportedException($"Harmonic aggregation not supported for {nominalFrequency} Hz.");
                            }
                        }

                        // For current requests the two scale variables below carry iScale and
                        // i4Scale; only voltage and current are accepted.
                        int channelAmount;
                        float voltageScale;
                        float voltageScale4;
                        switch (args.Code.Quantity)
                        {
                            case QUANTITY.VOLTAGE:
                                channelAmount = GetNumVChan();
                                voltageScale = vScale;
                                voltageScale4 = v4Scale;
                                break;
                            case QUANTITY.CURRENT:
                                channelAmount = GetNumIChan();
                                voltageScale = iScale;
                                voltageScale4 = i4Scale;
                                break;
                            default:
                                throw new NotSupportedException($"Quantity '{args.Code.Quantity}' is not supported.");
                        }

                        // One output per requested harmonic on a single channel, or one per
                        // channel in the all-channels mode, which then uses only the first
                        // harmonic.
                        int outputAmount = args.HarmChannel != 5 ? args.Harmonics.Length : channelAmount;
                        // 3 series (min, average, max) when extra info is allowed, otherwise 1
                        // (average).
                        int numHarmValues = showExtraInfo ? 3 : 1;
                        // e.g. 60 Hz with 60 waves per record gives 5 windows; integer division
                        // drops any leftover cycles.
                        int chunkWaves = allWaves / waveScaleRatio;
                        // e.g. 128 samples per cycle times 12 cycles is 1536 samples per window.
                        int chunkSamples = numSamplesPerCycle * waveScaleRatio;
                        // Per output: lists of the current region's window values and angles,
                        // jagged result arrays with one series per numHarmValues, and an
                        // AggregationSelection collecting chart points.
                        var aggregatedPortions = new List<float>[outputAmount];
                        var aggregatedAngles = new List<float>[outputAmount];
                        var yData = new float[outputAmount][][];
                        var yAngles = new float[outputAmount][][];
                        var selections = new AggregationSelection[outputAmount];
                        for (int i = 0; i < outputAmount; i++)
                        {
                            aggregatedPortions[i] = new List<float>();
                            aggregatedAngles[i] = new List<float>();
                            yData[i] = new float[numHarmValues][];
                            yAngles[i] = new float[numHarmValues][];
                            selections[i] = new AggregationSelection(args.Period);
                            for (int j = 0; j < numHarmValues; j++)
                            {
                                // Pre-filled with -999 so records that no region covers keep the
                                // missing marker.
                                yData[i][j] = ArrayExtension.Create<float>(args.NumRecord, -999f);
                                yAngles[i][j] = ArrayExtension.Create<float>(args.NumRecord, -999f);
                            }
                        }

                        // Final flat layout: numHarmValues consecutive rows of NumRecord per
                        // output, copied from the jagged arrays after the loop.
                        YData = new float[args.NumRecord * numHarmValues * outputAmount];
                        TrendHarmonicAngles = new float[args.NumRecord * numHarmValues * outputAmount];

                        // Per output the window bin, channel and scale are precomputed so the
                        // inner loop only indexes arrays.
                        var orderArray = new int[outputAmount];
                        var channelArray = new Channel[outputAmount];
                        var scaleArray = new float[outputAmount];
                        if (args.HarmChannel != 5)
                        {
                            for (int i = 0; i < outputAmount; i++)
                            {
                                // The harmonic is scaled by the window length in cycles, e.g.
                                // harmonic 5 over 12-cycle windows is bin 60; the cast truncates
                                // fractional harmonics.
                                orderArray[i] = (int)(args.Harmonics[i] * waveScaleRatio);
                                // HarmChannel is 1-based, as in the Normal branch.
                                channelArray[i] = (Channel)(args.HarmChannel - 1);
                                scaleArray[i] = voltageScale;
                                // Channel 4 takes the fourth-channel scale, for voltage and
                                // current alike.
                                if (channelArray[i] == Channel.Ch4)
                                {
                                    scaleArray[i] = voltageScale4;
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < outputAmount; i++)
                            {
                                // Every output uses the first requested harmonic.
                                orderArray[i] = (int)(args.Harmonics[0] * waveScaleRatio);
                                // Output i reads channel value i, the same value HarmChannel i+1
                                // maps to above, so output 0 is channel 1.
                                channelArray[i] = (Channel)i;
                                scaleArray[i] = voltageScale;
                                if (channelArray[i] == Channel.Ch4)
                                {
                                    scaleArray[i] = voltageScale4;
                                }
                            }
                        }

                        // Each region lists the record portions that belong to one aggregation
                        // interval; its window values are reduced to one point per output.
                        foreach (var region in GetAggregationRegions(args, chunkWaves, chunkSamples))
                        {
                            // Breaking here leaves YData unfilled; the completion check after the
                            // loop then skips the copy and resData stays null.
                            if (m_CancellationPending)
                            {
                                break;
                            }

                            // Window lists hold one region at a time, so they are cleared at the
                            // start of each region.
                            for (int i = 0; i < outputAmount; i++)
                            {
                                aggregatedPortions[i].Clear();
                                aggregatedAngles[i].Clear();
                            }

                            foreach (var portion in region.Portions)
                            {
                                int record = portion.RecordNumber;
                                // Each portion reloads its record with samples.
                                var rmsRecord = GetRMSRecord(record, true);
                                // A filler record adds one -999 placeholder per output, which is
                                // filtered out before the region statistics.
                                if (rmsRecord.Filler)
                                {
                                    for (int i = 0; i < outputAmount; i++)
                                    {
                                        aggregatedPortions[i].Add(-999f);
                                        aggregatedAngles[i].Add(-999f);
                                    }
                                }
                                else
                                {
                                    // Average RMS per channel for this record, used by
                                    // percent-of-RMS.
                                    float[] avgRms = GetAVGRMSs(args.Code.Quantity, rmsRecord, args.I4Mode);
                                    for (int i = 0; i < outputAmount; i++)
                                    {
                                        Channel chan = channelArray[i];
                                        float scale = scaleArray[i];

                                        float[] data;
                                        // The analysed waveform of this output's channel, with the
                                        // output's scale; current honours the request's I4Mode.
                                        switch (args.Code.Quantity)
                                        {
                                            case QUANTITY.VOLTAGE:
                                                data = rmsRecord.ReadWaveVoltage(chan, scale, false);
                                                break;
                                            case QUANTITY.CURRENT:
                                                data = rmsRecord.ReadWaveCurrent(chan, scale, false, args.I4Mode);
                                                break;
                                            default:
                                                throw new NotSupportedException($"Quantity '{args.Code.Quantity}' is not supported.");
                                        }

                                        // Channel-1 voltage, read with the output's scale, is the
                                        // phase reference for every window.
                                        float[] voltages = rmsRecord.ReadWaveVoltage(Channel.Ch1, scale, false);

                                        // For each portion the whole record is cut into chunkWaves
                                        // windows and every window's value is added to the
                                        // region's list.
                                        for (int j = 0; j < chunkWaves; j++)
                                        {
                                            var chunk = new float[chunkSamples];
                                            var chunkVoltage = new float[chunkSamples];

                                            // Window j starts at sample chunkSamples * j, e.g.
                                            // window 2 of 1536-sample windows starts at 3072.
                                            Array.Copy(data, chunkSamples * j, chunk, 0, chunkSamples);
                                            Array.Copy(voltages, chunkSamples * j, chunkVoltage, 0, chunkSamples);

                                            int order = orderArray[i];
                                            float magnitudeResult;
                                            float angleResult;
                                            // Bin 0 is DC: magnitude from CalculateDCHarmonic,
                                            // angle 0.
                                            if (order == 0)
                                            {
                                                magnitudeResult = CalculateDCHarmonic(chunk);
                                                angleResult = 0;
                                            }
                                            else
                                            {
                                                // The harmonic is taken at its window bin, e.g. bin
                                                // 60 over a 1536-sample window.
                                                var complexHarm = MathHelper.CalcComponents(order, chunk.Length, chunk);
                                                // Bin waveScaleRatio is harmonic 1 of the window, so
                                                // this is the voltage fundamental.
                                                var p1Impedance = MathHelper.CalcComponents(waveScaleRatio, chunkVoltage.Length, chunkVoltage);
                                                // Reduced to a unit phasor so the division below
                                                // changes only the angle.
                                                p1Impedance /= p1Impedance.Magnitude();

                                                magnitudeResult = (float)complexHarm.Magnitude();
                                                var impedance = complexHarm / p1Impedance;
                                                // Degrees, relative to the voltage fundamental of
                                                // the same window.
                                                angleResult = (float)(impedance.Angle() * 180 / Math.PI);
                                            }

                                            float value;
                                            switch (args.Code.SecondQualifier)
                                            {
                                                case SECOND_QUALIFIER.MAGNITUDE:
                                                    value = magnitudeResult;
                                                    break;
                                                case SECOND_QUALIFIER.PERCENT_FUN:
                                                    // Percent of fundamental uses the analysed channel's
                                                    // own fundamental in the same window, e.g. 6 over
                                                    // 240 gives 2.5 percent.
                                                    var fun = MathHelper.CalcComponents(waveScaleRatio, chunk.Length, chunk);
                                                    float totalFundamental = (float)fun.Magnitude();
                                                    value = magnitudeResult / totalFundamental * 100;
                                                    break;
                                                case SECOND_QUALIFIER.PERCENT_RMS:
                                                    // Indexed by the channel's enum value, which matches
                                                    // the channel order of the RMS array as mapped
                                                    // above.
                                                    float totalRms = avgRms[(int)chan];
                                                    value = magnitudeResult / totalRms * 100;
                                                    break;
                                                default:
                                                    // Any other second qualifier throws.
                                                    throw new NotSupportedException($"Qualifier '{args.Code.SecondQualifier}' is not supported.");
                                            }

                                            float angle = angleResult;

                                            aggregatedPortions[i].Add(value);
                                            aggregatedAngles[i].Add(angle);
                                        }
                                    }
                                }

                                // Progress is the distance of the portion's record from the start
                                // of the request.
                                int processedRecords = portion.RecordNumber - args.StartRecord;
                                ProgressHelper.ReportProgress(processedRecords, args.NumRecord, request.OnProgress);
                            }

                            // Reduces each output's collected window values to region statistics.
                            for (int i = 0; i < outputAmount; i++)
                            {
                                var lastPortion = region.Portions.Last();
                                // Placeholders from filler records are removed before the
                                // statistics.
                                var valuesOfInterest = aggregatedPortions[i].Where(Value => Value != -999f).ToArray();
                                var anglesOfInterest = aggregatedAngles[i].Where(Value => Value != -999f).ToArray();
                                // The point's time is that of the last sample of the last
                                // portion's window, e.g. portion 2 with 1536-sample windows uses
                                // sample 4607, rounded to whole seconds.
                                var date = GetRecordSampleTime(lastPortion.RecordNumber, chunkSamples * (lastPortion.PortionNumber + 1) - 1).Time.RoundToTicks(TimeSpan.TicksPerSecond);

                                float min = -999f;
                                float avg = -999f;
                                float max = -999f;
                                float angleMin = -999f;
                                float angleAvg = -999f;
                                float angleMax = -999f;
                                // A region made only of filler records keeps -999 for all six
                                // statistics.
                                if (valuesOfInterest.Length > 0)
                                {
                                    min = valuesOfInterest.Min();
                                    // The average is the RMS of the window values, e.g. 3 and 4
                                    // give sqrt(12.5) ≈ 3.54.
                                    avg = Calculator.RMS(valuesOfInterest);
                                    max = valuesOfInterest.Max();
                                    // The min and max angles are those of the first window where
                                    // the min or max magnitude occurs; the average angle is the
                                    // arithmetic mean.
                                    angleMin = anglesOfInterest[Array.IndexOf(valuesOfInterest, min)];
                                    angleAvg = anglesOfInterest.Average();
                                    angleMax = anglesOfInterest[Array.IndexOf(valuesOfInterest, max)];
                                }

                                // Every record covered by the region gets the region's values, so
                                // the trend steps once per region.
                                foreach (var portion in region.Portions)
                                {
                                    int processedRecords = portion.RecordNumber - args.StartRecord;
                                    yData[i][0][processedRecords] = avg;
                                    yAngles[i][0][processedRecords] = angleAvg;
                                    if (showExtraInfo)
                                    {
                                        // In min/max mode the first series is overwritten with the
                                        // minimum, and average and maximum go to the second and
                                        // third series.
                                        yData[i][0][processedRecords] = min;
                                        yData[i][1][processedRecords] = avg;
                                        yData[i][2][processedRecords] = max;
                                        yAngles[i][0][processedRecords] = angleMin;
                                        yAngles[i][1][processedRecords] = angleAvg;
                                        yAngles[i][2][processedRecords] = angleMax;
                                    }
                                }

                                // The chart point carries the region, its end time and all six
                                // statistics.
                                var point = new AggregationPoint(region, date, min, avg, max, angleMin, angleAvg, angleMax);
                                selections[i].Points.Add(point);
                            }
                        }

                        // Only a completed run is copied out: output i series j goes to row
                        // numHarmValues*i + j, e.g. output 1 series 2 of 3 goes to row 5.
                        if (!m_CancellationPending)
                        {
                            for (int i = 0; i < outputAmount; i++)
                            {
                                for (int j = 0; j < numHarmValues; j++)
                                {
                                    Array.Copy(yData[i][j], 0, YData, args.NumRecord * (numHarmValues * i + j), args.NumRecord);
                                    Array.Copy(yAngles[i][j], 0, TrendHarmonicAngles, args.NumRecord * (numHarmValues * i + j), args.NumRecord);
                                    // The jagged arrays are released once copied.
                                    yData[i][j] = null;
                                    yAngles[i][j] = null;
                                }
                            }

                            // The selections travel with the values, so the caller gets the region
                            // points as well as the flat series.
                            resData = new AggregationResultData(YData, selections);
                        }
                    }
                }
                else if (args.Code.TabType == TabType.VOLTAGE_SPIKE || args.Code.TabType == TabType.VOLTAGE_UO || args.Code.TabType == TabType.CURRENT_INRUSH)
                {
                    // Harmonics for the non-continuous event tabs are produced by a separate
                    // helper.
                    YData = ProcessEventHarmonicsRequest(args);
                }
            }
            else if (args.Code.TabType == TabType.WAVEFORM)
            {
                // Continuous files with a crop range and a real quantity read the cropped window:
                // CropNumberOfRecords replaces RecordsToShow and CropStartRecord is added to
                // StartRecord.
                if (IsContinuous() && (args.CropNumberOfRecords > 0) && args.Code.Quantity != QUANTITY.NONE)
                {
                    YData = PowerView2.FileHelpers.WaveformDataHelper.ReadWaveformData(args.Code.Quantity, args.Code.Qualifier, this, args.CropNumberOfRecords, args.NumRecord, args.StartRecord + args.CropStartRecord, vScale, v4Scale, iScale, i4Scale, args.I4Mode, request.OnProgress);
                }
                else
                {
                    // Otherwise the plain window of RecordsToShow starting at StartRecord is read;
                    // all four scales and the I4Mode are passed so the helper can read any
                    // channel.
                    YData = PowerView2.FileHelpers.WaveformDataHelper.ReadWaveformData(args.Code.Quantity, args.Code.Qualifier, this, args.RecordsToShow, args.NumRecord, args.StartRecord, vScale, v4Scale, iScale, i4Scale, args.I4Mode, request.OnProgress);
                }
            }
            else if (args.Code.TabType == TabType.VOLTAGE_SPIKE || args.Code.TabType == TabType.VOLTAGE_UO || args.Code.TabType == TabType.CURRENT_INRUSH)
            {
                // Non-harmonic values for the non-continuous event tabs come from their own
                // helper.
                YData = ProcessEventDataRequest(args);
            }
            else if (args.Code.TabType == TabType.CW_VOLTAGE_SPIKE || args.Code.TabType == TabType.CW_VOLTAGE_UO || args.Code.TabType == TabType.CW_CURRENT_INRUSH)
            {
                // Continuous-waveform event tabs reaching this point (not on the EVENTS quantity,
                // which returned earlier) read their values through this helper with progress.
                YData = ProcessCWEventDataRequest(args, request.OnProgress);
            }
            else if (args.Code.TabType == TabType.CALCULATED_EVENTS)
            {
                // Calculated-event values come from the event record attached to the request;
                // quantity NONE leaves an empty array.
                YData = new float[0];
                if (args.Code.Quantity != QUANTITY.NONE)
                {
                    // A quantity different from the attached record's is rejected with an
                    // exception.
                    if (args.Code.Quantity != args.CalculatedEventRecord.Quantity)
                    {
                        throw new ArgumentException(
                            "The requested quantity must be the same as the event record quantity.");
                    }

                    YData = args.CalculatedEventRecord.GetYData();
                }
            }
            else if (args.Code.TabType == TabType.VECTOR)
            {
                // Vector tab: by default sample 0 of the start record is used.
                int startRecord = args.StartRecord;
                int bestSample = 0;
                // For continuous files with GPS time stamps the sample chosen by
                // GetSampleClosestToPoint2Seconds is used, and the start record moves back by the
                // offset it returns.
                if (IsContinuous() && HasGPSTimeStamps)
                {
                    bestSample = GetSampleClosestToPoint2Seconds(args.StartRecord, out int startOffset);
                    startRecord -= startOffset;
                }

                // The vector result object carries its own data, so YData stays empty for this
                // tab.
                resData = GetVectorData(args.VectorChannels, startRecord, bestSample, args.UseZeroRefAngle);
            }
            else
            {
                // Demand and cost requests run the named per-record reading through GetDemand, or
                // GetDemandONE for the DEMAND_ONE_PER_INTEGRATION second qualifier, over
                // IntegrationPeriodMinutes.
                if (args.Code.Qualifier == QUALIFIER.DEMAND || args.Code.Qualifier == QUALIFIER.COST)
                {
                    switch (args.Code.Quantity)
                    {
                        case QUANTITY.WATTS:
                            // Watts is the only quantity that passes ShowImportExport to
                            // GetDemandONE.
                            if (args.Code.SecondQualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION)
                                YData = GetDemand("ReadRPower", args.StartRecord, args.IntegrationPeriodMinutes, args.NumRecord, args.I4Mode);
                            else
                                YData = GetDemandONE("ReadRPower", args.StartRecord, args.IntegrationPeriodMinutes, args.NumRecord, args.I4Mode, args.ShowImportExport);
                            break;
                        case QUANTITY.VA:
                            if (args.Code.SecondQualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION)
                                YData = GetDemand("ReadAPower", args.StartRecord, args.IntegrationPeriodMinutes, args.NumRecord, args.I4Mode);
                            else
                                YData = GetDemandONE("ReadAPower", args.StartRecord, args.IntegrationPeriodMinutes, args.NumRecord, args.I4Mode);
                            break;
                        case QUANTITY.VOLTAGE:
                            if (args.Code.SecondQualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION)
                                YData = GetDemand("ReadACVoltage", args.StartRecord, args.IntegrationPeriodMinutes, args.NumRecord, args.I4Mode);
                            else
                                YData = GetDemandONE("ReadACVoltage", args.StartRecord, args.IntegrationPeriodMinutes, args.NumRecord, args.I4Mode);
                            break;
                        case QUANTITY.CURRENT:
                            if (args.Code.SecondQualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION)
                                YData = GetDemand("ReadACCurrent", args.StartRecord, args.IntegrationPeriodMinutes, args.NumRecord, args.I4Mode);
                            else
                                YData = GetDemandONE("ReadACCurrent", args.StartRecord, args.IntegrationPeriodMinutes, args.NumRecord, args.I4Mode);
                            break;
                        default:
                            // Other quantities leave YData empty.
                            break;
                    }
                }
                else
                {
                    // For every non-demand trend request the IEC flag arrays are loaded from
                    // IECStorage into IECFunctions' static fields, whatever the quantity.
                    IECFunctions.Flag12Record_Array = IECStorage.GetFlagRecords12Cycle();
                    IECFunctions.Flag180Record_Array = IECStorage.GetFlagRecords180Cycle();
                    IECFunctions.Flag10MinRecord_Array = IECStorage.GetFlagRecords10Min();
                    IECFunctions.Flag10SecRecord_Array = IECStorage.GetFlagRecords10Sec();
                    IECFunctions.FlagTwoHourRecord_Array = IECStorage.GetFlagRecords2Hour();
                    IECFunctions.RVCFlags = IECStorage.GetRVCFlags();
                    // The combined flag Y data is stored for the first entry of flag_settings.
                    Storage_Flag_YData = IECStorage.GetY_Flag_Data_Combined(flag_settings[0]);

                    // A null array here is what the IEC harmonic and interharmonic cases treat as
                    // missing data.
                    float[] Flag_Settings = IECStorage.Get_IEC_FlagSettings();

                    // A code for the IEC flicker quantity, used as the storage key by the Pinst,
                    // Pst and Plt cases, which all slice the same stored array.
                    var IEC_Flickr = new QuantityUUID("IEC Flicker");
                    IEC_Flickr.Quantity = QUANTITY.IEC_FLICKER;

                    // Each case sizes YData for its layout and usually fills it through
                    // ReadRMSRecords, whose callback receives the zero-based position in the
                    // window and the record and returns false once cancellation is requested.
                    switch (args.Code.Quantity)
                    {
                        case QUANTITY.VOLTAGE:
                            // Transient summaries are one value per voltage channel per record.
                            if (args.Code.Qualifier == QUALIFIER.TRANSIENTSUMMARY)
                            {
                                YData = new float[args.NumRecord * HeadersInfoBase.numVChan];

                                ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                                {
                                    if (m_CancellationPending)
                                    {
                                        return false;
                                    }
                                    // Transient summaries are read through RMSRecordPQPro, so this
                                    // path expects that record type; any other type throws
                                    // InvalidCastException.
                                    RMSRecordPQPro rmsRecordPQPro = (RMSRecordPQPro)rec;
                                    float[] valueSetVTrans = rmsRecordPQPro.ReadVTransientSummary(vScale, HeadersInfoBase.numVChan, v4Scale);
                                    YData[index] = valueSetVTrans[0];
                                    // Channel k's value goes to block k, e.g. channel 3 of record
                                    // 4 with 100 records lands at 204.
                                    if (HeadersInfoBase.numVChan > 1)
                                    {
                                        YData[args.NumRecord + index] = valueSetVTrans[1];
                                        if (HeadersInfoBase.numVChan > 2)
                                        {
                                            YData[args.NumRecord * 2 + index] = valueSetVTrans[2];

                                            if (HeadersInfoBase.numVChan > 3)
                                            {
                                                YData[args.NumRecord * 3 + index] = valueSetVTrans[3];
                                            }
                                        }
                                    }
                                    // Progress is reported once per record.
                                    ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                    return true;
                                });
                            }
                            else
                            {
                                // Three values per channel, e.g. four channels give twelve blocks
                                // of NumRecord.
                                YData = new float[args.NumRecord * HeadersInfoBase.numVChan * 3];

                                ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                                {
                                    if (m_CancellationPending)
                                    {
                                        return false;
                                    }
                                    float[] valueSetV;
                                    // AC and DC are read with vScale for channels 1 to 3 and
                                    // v4Scale for channel 4; other qualifiers throw.
                                    switch (args.Code.Qualifier)
                                    {
                                        case QUALIFIER.AC:
                                            valueSetV = rec.ReadACVoltage(vScale, HeadersInfoBase.numVChan, v4Scale);
                                            break;
                                        case QUALIFIER.DC:
                                            valueSetV = rec.ReadDCVoltage(vScale, HeadersInfoBase.numVChan, v4Scale);
                                            break;
                                        default:
                                            throw new NotSupportedException($"The qualifier '{args.Code.Qualifier}' is not supported.");
                                    }

                                    // The first three blocks are written unconditionally, so at
                                    // least one channel's triplet is required; each further
                                    // channel adds three blocks.
                                    YData[index] = valueSetV[0];
                                    YData[args.NumRecord + index] = valueSetV[1];
                                    YData[args.NumRecord * 2 + index] = valueSetV[2];
                                    if (HeadersInfoBase.numVChan > 1)
                                    {
                                        YData[args.NumRecord * 3 + index] = valueSetV[3];
                                        YData[args.NumRecord * 4 + index] = valueSetV[4];
                                        YData[args.NumRecord * 5 + index] = valueSetV[5];
                                        if (HeadersInfoBase.numVChan > 2)
                                        {
                                            YData[args.NumRecord * 6 + index] = valueSetV[6];
                                            YData[args.NumRecord * 7 + index] = valueSetV[7];
                                            YData[args.NumRecord * 8 + index] = valueSetV[8];

                                            if (HeadersInfoBase.numVChan > 3)
                                            {
                                                YData[args.NumRecord * 9 + index] = valueSetV[9];
                                                YData[args.NumRecord * 10 + index] = valueSetV[10];
                                                YData[args.NumRecord * 11 + index] = valueSetV[11];
                                            }
                                        }
                                    }
                                    ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                    return true;
                                });
                            }
                            break;
                        case QUANTITY.CURRENT:
                            // With no current channels YData stays empty and nothing is read.
                            if (HeadersInfoBase.numIChan > 0)
                            {
                                if (args.Code.Qualifier == QUALIFIER.TRANSIENTSUMMARY)
                                {
                                    // One transient-summary value per current channel per record,
                                    // with the same block layout as voltage.
                                    YData = new float[args.NumRecord * HeadersInfoBase.numIChan];

                                    ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                                    {
                                        if (m_CancellationPending)
                                        {
                                            return false;
                                        }
                                        // Same record-type expectation as the voltage transient
                                        // summary.
                                        RMSRecordPQPro rmsRecordPQPro = (RMSRecordPQPro)rec;

                                        float[] valueSetITrans = rmsRecordPQPro.ReadITransientSummary(iScale, HeadersInfoBase.numIChan, i4Scale);
                                        YData[index] = valueSetITrans[0];
                                        if (HeadersInfoBase.numIChan > 1)
                                        {
                                            YData[args.NumRecord + index] = valueSetITrans[1];
                                            if (HeadersInfoBase.numIChan > 2)
                                            {
                                                YData[args.NumRecord * 2 + index] = valueSetITrans[2];

                                                if (HeadersInfoBase.numIChan > 3)
                                                {
                                                    YData[args.NumRecord * 3 + index] = valueSetITrans[3];
                                                }
                                            }
                                        }
                                        ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                        return true;
                                    });
                                }
                                else
                                {
                                    // Three values per current channel.
                                    YData = new float[args.NumRecord * HeadersInfoBase.numIChan * 3];

                                    ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                                    {
                                        if (m_CancellationPending)
                                        {
                                            return false;
                                        }
                                        float[] valueSetI;
                                        // Any qualifier other than DC is read as AC, and only the
                                        // AC read takes the request's I4Mode.
                                        if (args.Code.Qualifier == QUALIFIER.DC)
                                        {
                                            valueSetI = rec.ReadDCCurrent(iScale, HeadersInfoBase.numIChan, i4Scale);
                                        }
                                        else
                                        {
                                            valueSetI = rec.ReadACCurrent(iScale, HeadersInfoBase.numIChan, i4Scale, args.I4Mode);
                                        }

                                        // Same triplet layout as AC voltage, e.g. channel 2's
                                        // triplet fills blocks 3, 4 and 5.
                                        YData[index] = valueSetI[0];
                                        YData[args.NumRecord + index] = valueSetI[1];
                                        YData[args.NumRecord * 2 + index] = valueSetI[2];
                                        if (HeadersInfoBase.numIChan > 1)
                                        {
                                            YData[args.NumRecord * 3 + index] = valueSetI[3];
                                            YData[args.NumRecord * 4 + index] = valueSetI[4];
                                            YData[args.NumRecord * 5 + index] = valueSetI[5];
                                            if (HeadersInfoBase.numIChan > 2)
                                            {
                                                YData[args.NumRecord * 6 + index] = valueSetI[6];
                                                YData[args.NumRecord * 7 + index] = valueSetI[7];
                                                YData[args.NumRecord * 8 + index] = valueSetI[8];

                                                if (HeadersInfoBase.numIChan > 3)
                                                {
                                                    YData[args.NumRecord * 9 + index] = valueSetI[9];
                                                    YData[args.NumRecord * 10 + index] = valueSetI[10];
                                                    YData[args.NumRecord * 11 + index] = valueSetI[11];
                                                }
                                            }
                                        }
                                        ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                        return true;
                                    });
                                }
                            }

                            break;
                        case QUANTITY.THDV:
                            // Voltage THD uses three values per channel, laid out like AC voltage.
                            YData = new float[args.NumRecord * (HeadersInfoBase.numVChan * 3)];

                            ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                // THD needs no scale; only the channel count is passed.
                                float[] valueSetThdV = rec.ReadTHDV(HeadersInfoBase.numVChan);
                                YData[index] = valueSetThdV[0];
                                YData[args.NumRecord + index] = valueSetThdV[1];
                                YData[args.NumRecord * 2 + index] = valueSetThdV[2];
                                if (HeadersInfoBase.numVChan > 1)
                                {
                                    YData[args.NumRecord * 3 + index] = valueSetThdV[3];
                                    YData[args.NumRecord * 4 + index] = valueSetThdV[4];
                                    YData[args.NumRecord * 5 + index] = valueSetThdV[5];
                                    if (HeadersInfoBase.numVChan > 2)
                                    {
                                        YData[args.NumRecord * 6 + index] = valueSetThdV[6];
                                        YData[args.NumRecord * 7 + index] = valueSetThdV[7];
                                        YData[args.NumRecord * 8 + index] = valueSetThdV[8];
                                        if (HeadersInfoBase.numVChan > 3)
                                        {
                                            YData[args.NumRecord * 9 + index] = valueSetThdV[9];
                                            YData[args.NumRecord * 10 + index] = valueSetThdV[10];
                                            YData[args.NumRecord * 11 + index] = valueSetThdV[11];
                                        }
                                    }
                                }

                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.THDI:
                            // Current THD is read only when current channels exist, otherwise
                            // YData stays empty.
                            if (HeadersInfoBase.numIChan > 0)
                            {
                                YData = new float[args.NumRecord * (HeadersInfoBase.numIChan * 3)];

                                ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                                {
                                    if (m_CancellationPending)
                                    {
                                        return false;
                                    }
                                    float[] valueSetThdI = rec.ReadTHDI(HeadersInfoBase.numIChan);
                                    YData[index] = valueSetThdI[0];
                                    YData[args.NumRecord + index] = valueSetThdI[1];
                                    YData[args.NumRecord * 2 + index] = valueSetThdI[2];
                                    if (HeadersInfoBase.numIChan > 1)
                                    {
                                        YData[args.NumRecord * 3 + index] = valueSetThdI[3];
                                        YData[args.NumRecord * 4 + index] = valueSetThdI[4];
                                        YData[args.NumRecord * 5 + index] = valueSetThdI[5];
                                        if (HeadersInfoBase.numIChan > 2)
                                        {
                                            YData[args.NumRecord * 6 + index] = valueSetThdI[6];
                                            YData[args.NumRecord * 7 + index] = valueSetThdI[7];
                                            YData[args.NumRecord * 8 + index] = valueSetThdI[8];
                                            if (HeadersInfoBase.numIChan > 3)
                                            {
                                                YData[args.NumRecord * 9 + index] = valueSetThdI[9];
                                                YData[args.NumRecord * 10 + index] = valueSetThdI[10];
                                                YData[args.NumRecord * 11 + index] = valueSetThdI[11];
                                            }
                                        }
                                    }
                                    ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                    return true;
                                });
                            }

                            break;
                        case QUANTITY.FREQUENCY:
                            // Frequency is always three values per record, independent of the
                            // channel count.
                            YData = new float[args.NumRecord * 3];

                            ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                float[] valueSetFreq = rec.ReadFrequency();
                                YData[index] = valueSetFreq[0];
                                YData[args.NumRecord + index] = valueSetFreq[1];
                                YData[args.NumRecord * 2 + index] = valueSetFreq[2];
                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.VA:
                            // One more than the number of current channels, capped at 4, e.g. 3
                            // current channels give 4; _1P3W connections use a single channel.
                            int numChanVA = Math.Min(HeadersInfoBase.numIChan + 1, 4);
                            if (HeadersInfoBase.ConnectionType == ConnectionType._1P3W)
                            {
                                numChanVA = 1;
                            }

                            YData = new float[args.NumRecord * numChanVA];

                            ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                // Each returned value goes to its own block; the loop follows the
                                // returned array's length.
                                float[] valueSetA = rec.ReadAPower(vaScale, numChanVA);
                                for (int i = 0; i < valueSetA.Length; i++)
                                {
                                    YData[args.NumRecord * i + index] = valueSetA[i];
                                }

                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.VAR:
                            // VAR reuses the VA channel-count rule.
                            numChanVA = Math.Min(HeadersInfoBase.numIChan + 1, 4);
                            if (HeadersInfoBase.ConnectionType == ConnectionType._1P3W)
                            {
                                numChanVA = 1;
                            }
                            // With ShowImportExport each channel gets two blocks, positive values
                            // in the first and negative in the second.
                            int BranchAmount = 2;
                            if (args.ShowImportExport){
                                YData = new float[args.NumRecord * numChanVA * BranchAmount];
                            } else {
                                YData = new float[args.NumRecord * numChanVA];
                            }

                            ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                float[] valueSetR = rec.ReadKVAR(varScale, numChanVA);
                                if (args.ShowImportExport)
                                {
                                    for (int i=0; i< valueSetR.Length; i++)
                                    {
                                        float kw = valueSetR[i];
                                        if (kw > 0){
                                            // e.g. channel 1 of 100 records: positive values land
                                            // in the block starting at 200 and negative ones in
                                            // the block starting at 300. The array starts zeroed,
                                            // so each slot receives at most one value and a zero
                                            // reading leaves both at 0.
                                            YData[args.NumRecord * BranchAmount * i + 0 + index] += kw;
                                        }
                                        if (kw < 0){
                                            YData[args.NumRecord * BranchAmount * i + args.NumRecord + index] += kw;
                                        }
                                    }
                                } else {
                                    for (int i=0; i< valueSetR.Length; i++)
                                    {
                                        // Unsplit VAR uses the plain block-per-channel layout.
                                        YData[args.NumRecord * i + index] = valueSetR[i];
                                    }
                                }
                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.POWER_FACTOR:
                            // Power factor uses pfScale and the same channel-count rule as VA.
                            var apowScale = pfScale;
                            int numChanPF = Math.Min(HeadersInfoBase.numIChan + 1, 4);
                            if (HeadersInfoBase.ConnectionType == ConnectionType._1P3W)
                            {
                                numChanPF = 1;
                            }

                            // OneMiddle defaults to true and is turned off when PQDiffExtraInfo
                            // sets NotOneMiddle; it is passed to ReadPowerFactor.
                            var ERDextraInfo = args.ExtraInfo as PQDiffExtraInfo;
                            bool OneMiddle = true;
                            if (ERDextraInfo != null)
                            {
                                OneMiddle = !ERDextraInfo.NotOneMiddle;
                            }

                            YData = new float[args.NumRecord * numChanPF];

                            ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                float[] valueSetPF = rec.ReadPowerFactor(apowScale, numChanPF, OneMiddle);
                                for (int i = 0; i < valueSetPF.Length; i++)
                                {
                                    YData[args.NumRecord * i + index] = valueSetPF[i];
                                }

                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.UNBAL_V:
                            // Voltage unbalance is three values per record, independent of the
                            // channel count.
                            YData = new float[args.NumRecord * 3];

                            ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                float[] valueSetUB = rec.ReadUnbalV();
                                YData[index] = valueSetUB[0];
                                YData[args.NumRecord + index] = valueSetUB[1];
                                YData[args.NumRecord * 2 + index] = valueSetUB[2];
                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.UNBAL_I:
                            // Current unbalance uses the same three-block layout.
                            YData = new float[args.NumRecord * 3];

                            ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                float[] valueSetUB = rec.ReadUnbalI();
                                YData[index] = valueSetUB[0];
                                YData[args.NumRecord + index] = valueSetUB[1];
                                YData[args.NumRecord * 2 + index] = valueSetUB[2];
                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.WATTS:
                            // DC watts are computed here from DC voltage and current rather than
                            // read from the record.
                            if (args.Code.Qualifier == QUALIFIER.DC)
                            {
                                int NumberOfVoltageChannels = HeadersInfoBase.numVChan;
                                int NumberOfCurrentChannels = HeadersInfoBase.numIChan;
                                // Calculate number of resulting watts 
                                // Get the minimum count because a unequal pattern of V/I/W is not a thing
                                int NumberOfWattsChannels = Math.Min(NumberOfVoltageChannels, NumberOfCurrentChannels);

                                // create multipliers
                                var Channel123Multiplier = 1f / 1000f;
                                // Both multipliers start at 1/1000 and, per unit, are multiplied
                                // by 1000 when the voltage or current unit differs from the base
                                // unit and divided by 1000 when the power unit differs from kW;
                                // e.g. a non-base voltage unit alone gives 0.001 × 1000 = 1.
                                var Channel4Multiplier = 1f / 1000f;
                                if (HeadersInfoBase.precision.GetUnit("V") != "V")
                                    Channel123Multiplier *= 1000f;
                                if (HeadersInfoBase.precision.GetUnit("A") != "A")
                                    Channel123Multiplier *= 1000f;
                                if (HeadersInfoBase.precision.GetUnit("kW") != "kW")
                                    Channel123Multiplier /= 1000f;

                                // Channel 4 applies the same rule to its own units from GetUnit4.
                                if (HeadersInfoBase.precision.GetUnit4("V") != "V")
                                    Channel4Multiplier *= 1000f;
                                if (HeadersInfoBase.precision.GetUnit4("A") != "A")
                                    Channel4Multiplier *= 1000f;
                                if (HeadersInfoBase.precision.GetUnit4("kW") != "kW")
                                    Channel4Multiplier /= 1000f;

                                // prepare Data Arrays
                                YData = new float[args.NumRecord * NumberOfWattsChannels];

                                // One pass per record computes every watts channel from the DC
                                // readings.
                                ReadRMSRecords(args.StartRecord, args.NumRecord, false, (Index, Record) =>
                                {
                                    // Local name for the -999 missing marker, not float.NaN.
                                    float NAN = -999f;
                                    if (m_CancellationPending)
                                    {
                                        return false;
                                    }

                                    // DC voltage and current are read as triplets per channel, and
                                    // the middle entry of each channel's triplet is used below.
                                    float[] VAData = Record.ReadDCVoltage(vScale, NumberOfVoltageChannels, v4Scale);
                                    float[] AHData = Record.ReadDCCurrent(iScale, NumberOfCurrentChannels, i4Scale);
                                    float[] WattsData = new float[NumberOfWattsChannels];
                                    for (int i = 0; i < WattsData.Length; ++i)
                                    {
                                        float VADatum;
                                        float AHDatum;

                                        // Outside _1P2W the middle entry of channel i is at 3i+1,
                                        // e.g. channel 2 reads index 7.
                                        if (HeadersInfoBase.ConnectionType != ConnectionType._1P2W)
                                        {
                                            VADatum = VAData[3 * i + 1];
                                            AHDatum = AHData[3 * i + 1];
                                        }
                                        else
                                        {
                                            // For _1P2W the voltage index wraps modulo the voltage
                                            // array length, e.g. index 4 with 3 voltage values
                                            // reads index 1.
                                            VADatum = VAData[(3 * i + 1) % VAData.Length];
                                            AHDatum = AHData[3 * i + 1];
                                        }

                                        // Missing unless both inputs are real values; channel 4 (i
                                        // + 1 == 4) uses its own multiplier.
                                        WattsData[i] = NAN;
                                        if (VADatum != NAN && AHDatum != NAN)
                                            WattsData[i] = (VADatum * AHDatum) *
                                                ((i + 1) != 4 ? Channel123Multiplier : Channel4Multiplier);
                                    }

                                    // Each watts channel goes to its block of NumRecord values.
                                    YData[Index] = WattsData[0];
                                    if (NumberOfWattsChannels > 1)
                                    {
                                        YData[args.NumRecord + Index] = WattsData[1];
                                        if (NumberOfWattsChannels > 2)
                                        {
                                            YData[args.NumRecord * 2 + Index] = WattsData[2];
                                            if (NumberOfWattsChannels > 3)
                                                YData[args.NumRecord * 3 + Index] = WattsData[3];
                                        }
                                    }

                                    ProgressHelper.ReportProgress(Index, args.NumRecord, request.OnProgress);
                                    return true;
                                });
                            }
                            else
                            {
                                // AC watts use the VA channel-count rule.
                                if (HeadersInfoBase.ConnectionType != ConnectionType._1P3W)
                                {
                                    numChanVA = Math.Min(HeadersInfoBase.numIChan + 1, 4);
                                }
                                else
                                {
                                    numChanVA = 1;
                                }

                                // Same import/export split as VAR, with positive and negative
                                // blocks per channel.
                                BranchAmount = 2;
                                if (args.ShowImportExport){
                                    YData = new float[args.NumRecord * numChanVA * BranchAmount];
                                } else {
                                    YData = new float[args.NumRecord * numChanVA];
                                }

                                ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                                {
                                    if (m_CancellationPending)
                                    {
                                        return false;
                                    }
                                    // AC real power is read with kwScale.
                                    float[] valueSetR = rec.ReadRPower(kwScale, numChanVA);
                                    if (args.ShowImportExport)
                                    {
                                        for (int i=0; i< valueSetR.Length; i++)
                                        {
                                            float kw = valueSetR[i];
                                            if (kw > 0){
                                                YData[args.NumRecord * BranchAmount * i + 0 + index] += kw;
                                            }
                                            if (kw < 0){
                                                YData[args.NumRecord * BranchAmount * i + args.NumRecord + index] += kw;
                                            }
                                        }
                                    } else {
                                        for (int i=0; i< valueSetR.Length; i++)
                                        {
                                            YData[args.NumRecord * i + index] = valueSetR[i];
                                        }
                                    }
                                    ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                    return true;
                                });
                                // When the values are not split, the report table has no "import1"
                                // entry and integrationInterval is positive, CalcImportExportKW
                                // derives import/export figures from YData; the last argument is
                                // false here and true for the channel-4 case.
                                if (!args.ShowImportExport && !reportTable.ContainsKey("import1") && integrationInterval > 0)
                                {
                                    CalcImportExportKW(YData, numChanVA, args.NumRecord, args.StartRecord, false);
                                }
                            }

                            break;
                        case QUANTITY.IT:
                            // One value per current channel per record.
                            YData = new float[args.NumRecord * HeadersInfoBase.numIChan];

                            ReadRMSRecords(args.StartRecord, args.NumRecord, true, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                // Every slot starts at -999, so filler records, and records where
                                // cancellation stops the inner loop, keep the marker.
                                for (var i = 0; i < HeadersInfoBase.numIChan; i++)
                                    YData[args.NumRecord * i + index] = -999f;

                                if (!rec.Filler)
                                {
                                    // Per channel, the sum of squared per-harmonic current values,
                                    // each weighted by MathHelper.WEIGHTS[i] for
                                    // MathHelper.HARMONICS[i]; e.g. values 10 and 2 with weights 1
                                    // and 4 give sqrt(100 + 16) ≈ 10.77.
                                    var currentFundamentalValueSquared = new float[HeadersInfoBase.numIChan];
                                    for (int i = 0; i < MathHelper.HARMONICS.Length; i++)
                                    {
                                        if (m_CancellationPending)
                                        {
                                            return false;
                                        }
                                        float[] fundamentals = rec.GetCurrentFundamentals(MathHelper.HARMONICS[i],
                                                                                          iScale, i4Scale, 1,
                                                                                          args.I4Mode);
                                        for (var j = 0; j < HeadersInfoBase.numIChan; j++)
                                            currentFundamentalValueSquared[j] += (float)Math.Pow(fundamentals[j], 2) * MathHelper.WEIGHTS[i];
                                    }

                                    // The square root of the weighted sum is stored per channel.
                                    for (var k = 0; k < HeadersInfoBase.numIChan; k++)
                                        YData[args.NumRecord * k + index] =
                                            (float)Math.Sqrt(currentFundamentalValueSquared[k]);
                                }

                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.TIF:
                            // Same weighted sum as the previous case, divided by each channel's AC
                            // current.
                            YData = new float[args.NumRecord * HeadersInfoBase.numIChan];

                            ReadRMSRecords(args.StartRecord, args.NumRecord, true, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                for (var i = 0; i < HeadersInfoBase.numIChan; i++)
                                    YData[args.NumRecord * i + index] = -999f;

                                if (!rec.Filler)
                                {
                                    var currentFundamentalValueSquared = new float[HeadersInfoBase.numIChan];
                                    // Read with the request's I4Mode; the middle entry of each
                                    // channel's triplet, iData[k*3+1], is the divisor below.
                                    var iData = rec.ReadACCurrent(iScale, HeadersInfoBase.numIChan, i4Scale,
                                                              args.I4Mode);
                                    for (int i = 0; i < MathHelper.HARMONICS.Length; i++)
                                    {
                                        float[] fundamentals = rec.GetCurrentFundamentals(MathHelper.HARMONICS[i],
                                                                                          iScale, i4Scale, 1,
                                                                                          args.I4Mode);
                                        for (var j = 0; j < HeadersInfoBase.numIChan; j++)
                                            currentFundamentalValueSquared[j] += (float)Math.Pow(fundamentals[j], 2) * MathHelper.WEIGHTS[i];
                                    }

                                    // e.g. a weighted sum of 900 and a middle AC value of 10 gives
                                    // sqrt(900)/10 = 3.
                                    for (var k = 0; k < HeadersInfoBase.numIChan; k++)
                                        YData[args.NumRecord * k + index] =
                                            (float)Math.Sqrt(currentFundamentalValueSquared[k]) /
                                            (iData[k * 3 + 1]);
                                }
                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.TDD:
                            YData = new float[args.NumRecord * HeadersInfoBase.numIChan];
                            double ratedI;
                            // Rated current comes from RMSExtraInfo when it is nonzero, otherwise
                            // from autoRatedI.
                            if (args.ExtraInfo is RMSExtraInfo && (args.ExtraInfo as RMSExtraInfo).RatedI != 0)
                            {
                                ratedI = (args.ExtraInfo as RMSExtraInfo).RatedI;
                            }
                            else
                            {
                                ratedI = autoRatedI;
                            }

                            ReadRMSRecords(args.StartRecord, args.NumRecord, true, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                for (var i = 0; i < HeadersInfoBase.numIChan; i++)
                                    YData[args.NumRecord * i + index] = -999f;

                                if (!rec.Filler)
                                {
                                    // The fundamental is taken over all NumWaveForms cycles of the
                                    // record.
                                    float[] fundamentals = rec.GetCurrentFundamentals(1, iScale, i4Scale,
                                                                                      HeadersInfoBase.NumWaveForms,
                                                                                      args.I4Mode);
                                    float[] valueSetThdI = rec.ReadTHDIAvg(HeadersInfoBase.numIChan);
                                    // THD times the fundamental current over the rated current,
                                    // e.g. 5 × 80 / 400 = 1.
                                    for (var i = 0; i < HeadersInfoBase.numIChan; i++)
                                        YData[args.NumRecord * i + index] =
                                            valueSetThdI[i] * fundamentals[i] / (float)ratedI;
                                }
                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.WATTS_CH4:
                            // Channel-4 watts, optionally split into a positive block and a
                            // negative block.
                            BranchAmount = 2;
                            if (args.ShowImportExport){
                                YData = new float[args.NumRecord * BranchAmount];
                            } else {
                                YData = new float[args.NumRecord];
                            }

                            ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                // A single value per record, read with kw4Scale.
                                float valueCH4Kw = rec.ReadR4Power(kw4Scale);
                                if (args.ShowImportExport)
                                {
                                    if (valueCH4Kw > 0)
                                        YData[0 + index] += valueCH4Kw;
                                    if (valueCH4Kw < 0)
                                        YData[args.NumRecord + index] += valueCH4Kw;
                                } else {
                                    YData[index] = valueCH4Kw;
                                }
                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });
                            // The channel-4 import/export calculation checks the "import4" report
                            // key and passes true as its last argument.
                            if (!args.ShowImportExport && !reportTable.ContainsKey("import4") && integrationInterval > 0)
                            {
                                CalcImportExportKW(YData, 1, args.NumRecord, args.StartRecord, true);
                            }
                            break;
                        case QUANTITY.VA_CH4:
                            // Channel-4 VA is a single block read with va4Scale.
                            YData = new float[args.NumRecord];

                            ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                YData[index] = rec.ReadA4Power(va4Scale);
                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.VAR_CH4:
                            // Channel-4 VAR uses the same positive/negative split as channel-4
                            // watts.
                            BranchAmount = 2;
                            if (args.ShowImportExport){
                                YData = new float[args.NumRecord * BranchAmount];
                            } else {
                                YData = new float[args.NumRecord];
                            }

                            ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                var varCh4 = rec.ReadCh4KVAR(var4Scale);
                                if (args.ShowImportExport){
                                    if(varCh4 > 0){
                                        YData[0 + index] += varCh4;
                                    } if (varCh4 < 0){
                                        YData[args.NumRecord + index] += varCh4;
                                    }
                                } else {
                                    YData[index] = varCh4;
                                }
                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });
                            break;
                        case QUANTITY.PF_CH4:
                            // Same OneMiddle rule as the three-phase power factor.
                            ERDextraInfo = args.ExtraInfo as PQDiffExtraInfo;
                            OneMiddle = true;
                            if (ERDextraInfo != null)
                            {
                                OneMiddle = !ERDextraInfo.NotOneMiddle;
                            }

                            YData = new float[args.NumRecord];
                            numChanPF = 1;

                            ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                // Channel-4 power factor is read with pf4Scale.
                                float pf = rec.ReadPF4(pf4Scale, OneMiddle);
                                YData[index] = pf;
                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });
                            break;
                        case QUANTITY.PST:
                            // Continuous files compute PST through GetPST; other files read stored
                            // PST for up to three voltage channels.
                            if (HeadersInfoBase.IsContinuous)
                            {
                                YData = GetPST(args.StartRecord, args.NumRecord, false, request.OnProgress);
                            }
                            else
                            {
                                YData = new float[args.NumRecord * Math.Min(HeadersInfoBase.numVChan, 3)];

                                ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                                {
                                    if (m_CancellationPending)
                                    {
                                        return false;
                                    }
                                    float[] valueSetPST = rec.ReadPST(Math.Min(HeadersInfoBase.numVChan, 3));
                                    for (int i = 0; i < valueSetPST.Length; i++)
                                    {
                                        YData[args.NumRecord * i + index] = valueSetPST[i];
                                    }
                                    ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                    return true;
                                });
                            }
                            break;
                        case QUANTITY.PST_INST:
                            // For continuous files without PST in the data, GetPST is called first
                            // and its return value is not kept.
                            if (HeadersInfoBase.PSTInData == false && HeadersInfoBase.IsContinuous)
                            {
                                GetPST(args.StartRecord, args.NumRecord, false, request.OnProgress);
                            }

                            // The stored instantaneous values are read only if PSTInData is true
                            // at this point or the file is not continuous.
                            if (HeadersInfoBase.PSTInData || !HeadersInfoBase.IsContinuous)
                            {
                                YData = new float[args.NumRecord * HeadersInfoBase.numVChan];

                                ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                                {
                                    if (m_CancellationPending)
                                    {
                                        return false;
                                    }
                                    float[] valueSetPST = rec.ReadPSTInst(HeadersInfoBase.numVChan);
                                    for (int i = 0; i < HeadersInfoBase.numVChan; i++)
                                    {
                                        YData[args.NumRecord * i + index] = valueSetPST[i];
                                    }
                                    ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                    return true;
                                });
                            }

                            break;
                        case QUANTITY.PLT:
                            // Continuous files derive Plt from the PST series computed by GetPST.
                            if (HeadersInfoBase.IsContinuous)
                            {
                                float[] PST = GetPST(args.StartRecord, args.NumRecord, true, request.OnProgress);
                                // The window's start time is truncated to the minute.
                                DateTime StartTime = GetRecordTime((int)args.StartRecord).Time;
                                DateTime dateToTry = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day,
                                                                  StartTime.Hour, StartTime.Minute, 0);
                                DateTime nextTime = dateToTry.AddMinutes(1);
                                int numMin = 10;
                                // nextTime is advanced to the next multiple of ten minutes after
                                // the start, e.g. 10:23:40 gives 10:23, then 10:24, and finally
                                // 10:30.
                                while (nextTime.Minute % numMin != 0)
                                {
                                    nextTime = nextTime.AddMinutes(1);
                                }

                                Queue<int> numTimes = new Queue<int>();
                                int index = 0;

                                // Counts how many records fall into each ten-minute slot: a record
                                // reaching nextTime queues the count so far and restarts counting
                                // at 1.
                                ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index_, recordPQP) =>
                                {
                                    if (m_CancellationPending)
                                    {
                                        return false;
                                    }
                                    if (GetRecordTime(args.StartRecord + index_).Time >= nextTime)
                                    {
                                        nextTime = nextTime.AddMinutes(numMin);
                                        numTimes.Enqueue(index);
                                        index = 1;
                                    }
                                    else
                                    {
                                        index++;
                                    }
                                    ProgressHelper.ReportProgress(index_, args.NumRecord, request.OnProgress);
                                    return true;
                                });
                                // The last, partial slot is queued after the pass, e.g. 3 records
                                // before 10:30 and 5 after give counts 3 and 5.
                                if (index > 0)
                                {
                                    numTimes.Enqueue(index);
                                }

                                index = 0;
                                // Each PST value will look up how many records its slot spans.
                                int[] numTimeArray = new int[numTimes.Count];
                                while (numTimes.Count > 0)
                                {
                                    numTimeArray[index++] = numTimes.Dequeue();
                                }

                                YData = new float[HeadersInfoBase.numVChan * args.NumRecord];
                                // PST values per channel, taking the GetPST result as numVChan
                                // equal blocks.
                                int numRecord = PST.Length / HeadersInfoBase.numVChan;

                                for (int chan = 1; chan <= HeadersInfoBase.numVChan; chan++)
                                {
                                    index = 0;
                                    for (int record = 0; record < numRecord; record++)
                                    {
                                        /// <summary>
                                        /// Plt is the cube root of the sum of cubes of the last 12
                                        /// PST values (fewer at the start) divided by 12, e.g. PST
                                        /// values 1 and 2 with nothing earlier give cbrt(9/12) ≈
                                        /// 0.909.
                                        /// </summary>
                                        double TotalCubePST = 0.0;
                                        for (int recordPST = record; (recordPST >= 0) && (recordPST > (record - 12)); recordPST--)
                                        {
                                            TotalCubePST += Math.Pow(PST[recordPST + ((chan - 1) * numRecord)], 3);
                                        }

                                        TotalCubePST /= 12;
                                        TotalCubePST = Math.Pow(TotalCubePST, 1.0 / 3);
                                        float value = (float)TotalCubePST;
                                        /// <summary>
                                        /// The value is repeated over every record of its slot, so
                                        /// numTimeArray needs an entry for each PST value.
                                        /// </summary>
                                        int numTimesToRepeat = numTimeArray[record];
                                        int index2 = ((chan - 1) * args.NumRecord) + index;
                                        for (int j = index2; j < numTimesToRepeat + index2; j++)
                                        {
                                            YData[j] = value;
                                        }

                                        /// <summary>
                                        /// Moves the write position to the first record of the next
                                        /// slot.
                                        /// </summary>
                                        index += numTimesToRepeat;
                                    }
                                }

                            }

                            else
                            {
                                // Non-continuous files read stored Plt for up to three voltage
                                // channels.
                                YData = new float[args.NumRecord * Math.Min(HeadersInfoBase.numVChan, 3)];

                                ReadRMSRecords(args.StartRecord, args.NumRecord, false, (index, rec) =>
                                {
                                    if (m_CancellationPending)
                                    {
                                        return false;
                                    }
                                    float[] valueSetPST = rec.ReadPLT(Math.Min(HeadersInfoBase.numVChan, 3));
                                    for (int i = 0; i < valueSetPST.Length; i++)
                                    {
                                        YData[args.NumRecord * i + index] = valueSetPST[i];
                                    }
                                    ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                    return true;
                                });
                            }

                            break;
                        case QUANTITY.LL_VOLTAGE:
                            int numChannels;
                            // Three values per line-to-line pair: one pair for _1P3W, _3P3W and
                            // _25E (3 blocks), three pairs otherwise (9 blocks).
                            if (HeadersInfoBase.ConnectionType == ConnectionType._1P3W || HeadersInfoBase.ConnectionType == ConnectionType._3P3W || HeadersInfoBase.ConnectionType == ConnectionType._25E)
                            {
                                YData = new float[args.NumRecord * 3];
                                numChannels = 1;
                            }
                            else
                            {
                                YData = new float[args.NumRecord * 9];
                                numChannels = 3;
                            }

                            ReadRMSRecords(args.StartRecord, args.NumRecord, true, (index, rec) =>
                            {
                                if (m_CancellationPending)
                                {
                                    return false;
                                }
                                Channel v1 = Channel.Ch1;
                                Channel v2 = Channel.Ch2;
                                // channel steps by 3, so it is the first of the current pair's
                                // three blocks.
                                for (int channel = 0; channel < numChannels * 3; channel += 3)
                                {
                                    // PQDIF records compute the values here: per-cycle RMS over
                                    // the line-to-line waveform, keeping min, mean and max over
                                    // NumWaveForms cycles.
                                    if (HeadersInfoBase.FileType == FileType.PQDIF)
                                    {
                                        float[] temp = rec.ReadWaveLLVoltage(v1, v2, vScale, true);

                                        float minRMS = float.MaxValue;
                                        float maxRMS = float.MinValue;
                                        float avgRMS = 0f;
                                        for (int i = 0; i < HeadersInfoBase.NumWaveForms; i++)
                                        {
                                            float[] waveData = new float[HeadersInfoBase.NumSamplesPerCycle];
                                            Array.Copy(temp, i * HeadersInfoBase.NumSamplesPerCycle, waveData, 0, HeadersInfoBase.NumSamplesPerCycle);
                                            float milliseconds = 0;
                                            // Each slice gives sqrt(mean of squares), accumulated
                                            // in milliseconds, e.g. samples 3 and -4 give
                                            // sqrt(25/2) ≈ 3.54.
                                            for (int j = 0; j < HeadersInfoBase.NumSamplesPerCycle; j++)
                                            {
                                                milliseconds += (float)Math.Pow(waveData[j], 2);
                                            }

                                            milliseconds = (float)Math.Sqrt(milliseconds / HeadersInfoBase.NumSamplesPerCycle);
                                            if (milliseconds > maxRMS)
                                                maxRMS = milliseconds;
                                            if (milliseconds < minRMS)
                                                minRMS = milliseconds;
                                            avgRMS += milliseconds;
                                        }

                                        // Filler records write -999 into all three blocks instead
                                        // of the computed values.
                                        if (!rec.Filler)
                                        {
                                            YData[channel * args.NumRecord + index] = minRMS;
                                            YData[(channel + 1) * args.NumRecord + index] = avgRMS / HeadersInfoBase.NumWaveForms;
                                            YData[(channel + 2) * args.NumRecord + index] = maxRMS;
                                        }
                                        else
                                        {
                                            YData[channel * args.NumRecord + index] = -999f;
                                            YData[(channel + 1) * args.NumRecord + index] = -999f;
                                            YData[(channel + 2) * args.NumRecord + index] = -999f;
                                        }
                                    }

                                    // EP600i records supply the three values through their own
                                    // ReadLLVoltage, so the cast ties that file type to its record
                                    // class.
                                    if (HeadersInfoBase.FileType == FileType.EP600i)
                                    {
                                        RMSRecordEP600i rmsRec = (RMSRecordEP600i)rec;
                                        float[] temp = rmsRec.ReadLLVoltage(v1, v2, vScale);
                                        YData[channel * args.NumRecord + index] = temp[0];
                                        YData[(channel + 1) * args.NumRecord + index] = temp[1];
                                        YData[(channel + 2) * args.NumRecord + index] = temp[2];
                                    }

                                    // EPSD records work the same way through their own record
                                    // class.
                                    if (HeadersInfoBase.FileType == FileType.EPSD)
                                    {
                                        Records.RMSRecords.RMSRecordEPSD epsdRec = (Records.RMSRecords.RMSRecordEPSD)rec;
                                        float[] temp = epsdRec.ReadLLVoltage(v1, v2, vScale);
                                        YData[channel * args.NumRecord + index] = temp[0];
                                        YData[(channel + 1) * args.NumRecord + index] = temp[1];
                                        YData[(channel + 2) * args.NumRecord + index] = temp[2];
                                    }

                                    // Advances the pair Ch1-Ch2, then Ch2-Ch3, then Ch3-Ch1: v2
                                    // wraps to Ch1 once v1 reaches Ch3.
                                    v1++;
                                    if (v1 == Channel.Ch3)
                                        v2 = Channel.Ch1;
                                    else
                                        v2++;
                                }
                                ProgressHelper.ReportProgress(index, args.NumRecord, request.OnProgress);
                                return true;
                            });

                            break;
                        case QUANTITY.VOLTAGE_VECTOR_ANGLE:
                            // Vector angles are cached in TrendStorage under the code as full-file
                            // blocks of GetNumRecord per channel.
                            qualifier = TrendStorage.GetYData(args.Code);
                            int numChannelsToAverage = Math.Min(HeadersInfoBase.numVChan, 3);
                            YData = new float[args.NumRecord * numChannelsToAverage];

                            if (qualifier != null)
                            {
                                for (int chan = 0; chan < numChannelsToAverage; chan++)
                                {
                                    // Slices the window from each channel's block, e.g. channel 1
                                    // with 1,000 records and start 200 copies from 1200.
                                    Array.Copy(qualifier, chan * GetNumRecord() + args.StartRecord, YData, chan * args.NumRecord, args.NumRecord);
                                }
                            }
                            else
                            {
                                // Without a cache, angles are computed per record, which needs
                                // continuous data with GPS time stamps.
                                if (IsContinuous() && HasGPSTimeStamps)
                                {
                                    var channelInfoToUse = new ChannelInfo[numChannelsToAverage];
                                    channelInfoToUse[0] = new ChannelInfo(ChannelType.V, Channel.Ch1);
                                    if (numChannelsToAverage > 1)
                                    {
                                        channelInfoToUse[1] = new ChannelInfo(ChannelType.V, Channel.Ch2);
                                        if (numChannelsToAverage > 2)
                                        {
                                            channelInfoToUse[2] = new ChannelInfo(ChannelType.V, Channel.Ch3);
                                        }
                                    }

                                    int currentRecord = 0;
                                    int currentSample = 0;
                                    for (var curPosition = args.StartRecord; curPosition < args.StartRecord + args.NumRecord; curPosition++)
                                    {
                                        if (m_CancellationPending)
                                        {
                                            break;
                                        }
                                        currentRecord = curPosition;
                                        // The sample is chosen by GetSampleClosestToPoint2Seconds
                                        // and the record moves back by the offset it returns.
                                        currentSample = GetSampleClosestToPoint2Seconds(currentRecord, out int sampleDifference);
                                        currentRecord -= sampleDifference;
                                        // The final argument asks for angles with the zero
                                        // reference, and each phase's voltage angle fills its
                                        // block.
                                        var data = GetVectorData(channelInfoToUse, currentRecord, currentSample, true);
                                        for (int chan = 0; chan < numChannelsToAverage; chan++)
                                        {
                                            YData[chan * args.NumRecord + curPosition - args.StartRecord] = data.VoltageAngles[chan];
                                        }

                                        ProgressHelper.ReportProgress(curPosition, args.NumRecord, request.OnProgress);
                                    }
                                    // The result is cached only when the whole file was requested
                                    // and the run was not cancelled, so partial windows never fill
                                    // the cache.
                                    if (!m_CancellationPending && args.StartRecord == 0 && args.NumRecord == GetNumRecord())
                                    {
                                        TrendStorage.SetYData(args.Code, YData);
                                    }
                                }
                                else
                                {
                                    // Other files get a message box and zero-filled YData.
                                    MessageBox.Show("File is not continuous or does not have a GPS timestamp.");
                                }
                            }


                            break;
                        case QUANTITY.CURRENT_VECTOR_ANGLE:
                            // Current angles follow the same cache-or-compute scheme as voltage
                            // angles, with current channels.
                            qualifier = TrendStorage.GetYData(args.Code);
                            int numChannelsToAverageCurrent = Math.Min(HeadersInfoBase.numIChan, 3);
                            YData = new float[args.NumRecord * numChannelsToAverageCurrent];

                            if (qualifier != null)
                            {
                                for (int chan = 0; chan < numChannelsToAverageCurrent; chan++)
                                {
                                    Array.Copy(qualifier, chan * GetNumRecord() + args.StartRecord,
                                               YData, chan * args.NumRecord, args.NumRecord);
                                }
                            }
                            else
                            {
                                if (IsContinuous() && HasGPSTimeStamps)
                                {
                                    var channelInfoToUse = new ChannelInfo[numChannelsToAverageCurrent];
                                    channelInfoToUse[0] = new ChannelInfo(ChannelType.I, Channel.Ch1);
                                    if (numChannelsToAverageCurrent > 1)
                                    {
                                        channelInfoToUse[1] = new ChannelInfo(ChannelType.I, Channel.Ch2);
                                        if (numChannelsToAverageCurrent > 2)
                                        {
                                            channelInfoToUse[2] = new ChannelInfo(ChannelType.I, Channel.Ch3);
                                        }
                                    }

                                    for (var curPosition = args.StartRecord; curPosition < args.StartRecord + args.NumRecord; curPosition++)
                                    {
                                        if (m_CancellationPending)
                                        {
                                            break;
                                        }
                                        int currentRecord = curPosition, currentSample;
                                        int bestSample = currentSample = GetSampleClosestToPoint2Seconds(currentRecord, out int sampleDifference);
                                        currentRecord -= sampleDifference;
                                        var data = GetVectorData(channelInfoToUse, currentRecord, bestSample, true);
                                        for (int chan = 0; chan < numChannelsToAverageCurrent; chan++)
                                        {
                                            // Column curPosition - StartRecord keeps the window
                                            // zero-based within each channel block.
                                            YData[chan * args.NumRecord + curPosition - args.StartRecord] = data.CurrentAngles[chan];
                                        }
                                        ProgressHelper.ReportProgress(curPosition, args.NumRecord, request.OnProgress);
                                    }
                                    // The same full-file condition governs caching.
                                    if (!m_CancellationPending && args.StartRecord == 0 && args.NumRecord == GetNumRecord())
                                    {
                                        TrendStorage.SetYData(args.Code, YData);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("File is not continuous or does not have a GPS timestamp.");
                                }
                            }


                            break;
                        case QUANTITY.WATTHOUR:
                            // Energy quantities fetch the matching power series for the same tab
                            // through GetRMSData and convert it with GetEnergyYData.
                            YData = GetEnergyYData(request, GetRMSData(QuantityUUID.FromShortForm(args.Code.TabType, CODE_SHORT_FORM.WATT), args.NumRecord, args.StartRecord, true, null, I4Mode.Default, false, args.Requestor, request.OnProgress));
                            break;
                        case QUANTITY.WATTHOUR_CH4:
                            YData = GetEnergyYData(request, GetRMSData(QuantityUUID.FromShortForm(args.Code.TabType, CODE_SHORT_FORM.WATT4), args.NumRecord, args.StartRecord, true, null, I4Mode.Default, false, args.Requestor, request.OnProgress));
                            break;
                        case QUANTITY.VAHOUR:
                            YData = GetEnergyYData(request, GetRMSData(QuantityUUID.FromShortForm(args.Code.TabType, CODE_SHORT_FORM.VA), args.NumRecord, args.StartRecord, true, null, I4Mode.Default, false, args.Requestor, request.OnProgress));
                            break;
                        case QUANTITY.VAHOUR_CH4:
                            YData = GetEnergyYData(request, GetRMSData(QuantityUUID.FromShortForm(args.Code.TabType, CODE_SHORT_FORM.VA4), args.NumRecord, args.StartRecord, true, null, I4Mode.Default, false, args.Requestor, request.OnProgress));
                            break;
                        case QUANTITY.VARHOUR:
                            YData = GetEnergyYData(request, GetRMSData(QuantityUUID.FromShortForm(args.Code.TabType, CODE_SHORT_FORM.Var), args.NumRecord, args.StartRecord, true, null, I4Mode.Default, false, args.Requestor, request.OnProgress));
                            break;
                        case QUANTITY.VARHOUR_CH4:
                            YData = GetEnergyYData(request, GetRMSData(QuantityUUID.FromShortForm(args.Code.TabType, CODE_SHORT_FORM.Var4), args.NumRecord, args.StartRecord, true, null, I4Mode.Default, false, args.Requestor, request.OnProgress));
                            break;


                        case QUANTITY.IEC_FLICKER:
                            // IEC cases share a pattern: DisplayData_Bool is set, the stored IEC
                            // array for the code is fetched and sliced from full-file blocks of
                            // GetNumRecord, and a message warns when no checked value differs from
                            // -999. A null array clears DisplayData_Bool and calls OnMissing,
                            // which turns the final return into a cancelled result.
                            DisplayData_Bool = true;
                            qualifier = IECStorage.GetYData(args.Code);

                            if (qualifier != null)
                            {
                                int numberChannels = Math.Min(HeadersInfoBase.numVChan, 3);
                                // Three blocks per channel for up to three voltage channels.
                                YData = new float[args.NumRecord * (numberChannels * 3)];
                                for (int chan = 0; chan < numberChannels * 3; chan++)
                                {
                                    Array.Copy(qualifier, chan * GetNumRecord() + args.StartRecord,
                                               YData, chan * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                // Scans the copied values, stopping at the first one that is not
                                // -999.
                                for (int index = 0; index < args.NumRecord * numberChannels; index++)
                                {
                                    if (YData[index] != -999 ||
                                        YData[index + args.NumRecord] != -999 ||
                                        YData[index + args.NumRecord * 2] != -999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC61000-4-30 10/12 cycle unbalance measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_FLICKER_PINST:
                            DisplayData_Bool = true;
                            // Pinst, Pst and Plt all slice the stored array keyed by IEC_Flickr.
                            qualifier = IECStorage.GetYData(IEC_Flickr);

                            if (qualifier != null)
                            {
                                int numberChannels = Math.Min(HeadersInfoBase.numVChan, 3);
                                int pInstIndex = 1;
                                YData = new float[args.NumRecord * numberChannels];
                                for (int chan = 0; chan < numberChannels; chan++)
                                {
                                    // Each channel owns valuesPerChannel blocks; index 1 selects
                                    // Pinst, e.g. chan 1 with 1,000 records and start 0 copies
                                    // from (1*3+1)*1000 = 4000.
                                    Array.Copy(qualifier, ((chan * valuesPerChannel) + pInstIndex) * GetNumRecord() + args.StartRecord,
                                               YData, chan * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                for (int index = 0; index < args.NumRecord * numberChannels; index++)
                                {
                                    if (YData[index] != -999f)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC 61000-4-30 10/12-cycle flicker measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_FLICKER_PST:
                            DisplayData_Bool = true;
                            qualifier = IECStorage.GetYData(IEC_Flickr);

                            if (qualifier != null)
                            {
                                int numberChannels = Math.Min(HeadersInfoBase.numVChan, 3);
                                int pInstIndex = 2;
                                YData = new float[args.NumRecord * numberChannels];
                                for (int chan = 0; chan < numberChannels; chan++)
                                {
                                    // Index 2 selects Pst within each channel's group of blocks.
                                    Array.Copy(qualifier, ((chan * valuesPerChannel) + pInstIndex) * GetNumRecord() + args.StartRecord,
                                               YData, chan * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                for (int index = 0; index < args.NumRecord * numberChannels; index++)
                                {
                                    if (YData[index] != -999f)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC 61000-4-30 10/12-cycle flicker measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_FLICKER_PLT:
                            DisplayData_Bool = true;
                            qualifier = IECStorage.GetYData(IEC_Flickr);

                            if (qualifier != null)
                            {
                                int numberChannels = Math.Min(HeadersInfoBase.numVChan, 3);
                                int pInstIndex = 0;
                                YData = new float[args.NumRecord * numberChannels];
                                for (int chan = 0; chan < numberChannels; chan++)
                                {
                                    // Index 0 selects Plt within each channel's group of blocks.
                                    Array.Copy(qualifier, (((chan * valuesPerChannel) + pInstIndex) * GetNumRecord() + args.StartRecord), YData, chan * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                for (int index = 0; index < args.NumRecord * numberChannels; index++)
                                {
                                    if (YData[index] != -999f)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC 61000-4-30 10/12-cycle flicker measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }
                            break;
                        case QUANTITY.POWER_FREQUENCY:
                            DisplayData_Bool = true;
                            qualifier = IECStorage.GetYData(args.Code);

                            if (qualifier != null)
                            {
                                // Power frequency is a single block.
                                YData = new float[args.NumRecord];
                                for (int chan = 0; chan < 1; chan++)
                                {
                                    Array.Copy(qualifier, chan * GetNumRecord() + args.StartRecord, YData, chan * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                for (int index = 0; index < args.NumRecord; index++)
                                {
                                    if (YData[index] != -999f)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC61000-4-30 frequency measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }
                            break;
                        case QUANTITY.IEC_MAGNITUDE:
                            qualifier = IECStorage.GetYData(args.Code);
                            DisplayData_Bool = true;
                            if (qualifier != null)
                            {
                                int numChan = Math.Min(HeadersInfoBase.numVChan, 3);
                                // Three blocks per channel for up to three voltage channels.
                                YData = new float[args.NumRecord * (numChan * 3)];
                                for (int i = 0; i < numChan * 3; i++)
                                {
                                    Array.Copy(qualifier, i * GetNumRecord() + args.StartRecord, YData, i * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                for (int index = 0; index < args.NumRecord * numChan; index++)
                                {
                                    if (YData[index] != -999 || YData[index + args.NumRecord] != -999 || YData[index + args.NumRecord] != -999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC61000-4-30 10/12 cycle magnitude measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_VUNBALANCE:
                            DisplayData_Bool = true;
                            qualifier = IECStorage.GetYData(args.Code);

                            if (qualifier != null)
                            {
                                int numberChannels = 6;
                                // Unbalance always uses six blocks, independent of the channel
                                // count.
                                YData = new float[args.NumRecord * numberChannels];
                                for (int chan = 0; chan < numberChannels; chan++)
                                {
                                    Array.Copy(qualifier, chan * GetNumRecord() + args.StartRecord, YData, chan * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                for (int index = 0; index < args.NumRecord * 2; index++)
                                {
                                    if (YData[index] != -999 || YData[index + args.NumRecord] != -999 || YData[index + args.NumRecord * 2] != -999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC61000-4-30 10/12 cycle unbalance measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_RAPIDVCHANGE:
                            DisplayData_Bool = true;
                            qualifier = IECStorage.GetYData(args.Code);
                            // RVC needs continuous data: otherwise a message is shown,
                            // m_RequestQueue is cleared and DisplayData_Bool is cleared, giving a
                            // cancelled result.
                            if (!IsContinuous())
                            {
                                MessageBox.Show("File does not have continuous data. Cannot process IEC61000-4-30 magnitude measurements!");
                                m_RequestQueue.Clear();
                                DisplayData_Bool = false;
                                break;
                            }
                            else
                            {
                                if (qualifier != null)
                                {
                                    int numberChannels = Math.Min(HeadersInfoBase.numVChan, 3);
                                    // One block per channel for up to three voltage channels.
                                    YData = new float[args.NumRecord * numberChannels];
                                    for (int chan = 0; chan < numberChannels; chan++)
                                    {
                                        Array.Copy(qualifier, chan * GetNumRecord() + args.StartRecord,
                                                   YData, chan * args.NumRecord, args.NumRecord);
                                    }

                                    bool nadaFound = true;
                                    for (int index = 0; index < args.NumRecord * numberChannels; index++)
                                    {
                                        if (YData[index] != -999f)
                                        {
                                            if (nadaFound)
                                            {
                                                nadaFound = false;
                                                break;
                                            }
                                        }
                                    }

                                    if (nadaFound)
                                    {
                                        MessageBox.Show("Record too short for IEC61000-4-30 RVC event detection.");
                                    }
                                }
                                else
                                {
                                    DisplayData_Bool = false;
                                    request.OnMissing();
                                }
                            }

                            break;
                        case QUANTITY.IEC_THDV:
                            qualifier = IECStorage.GetYData(args.Code);
                            DisplayData_Bool = true;
                            if (qualifier != null)
                            {
                                int numberVchannels = Math.Min(HeadersInfoBase.numVChan, 3);
                                // Three blocks per channel for up to three voltage channels.
                                YData = new float[args.NumRecord * 3 * numberVchannels];
                                for (int i = 0; i < 3 * numberVchannels; i++)
                                {
                                    Array.Copy(qualifier, i * GetNumRecord() + args.StartRecord,
                                               YData, i * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                for (int index = 0; index < args.NumRecord * numberVchannels; index++)
                                {
                                    if (YData[index] != -999 || YData[index + args.NumRecord] != 999 || YData[index + args.NumRecord * 2] != 999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC 61000-4-30 10/12-cycle harmonics measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_THDI:
                            qualifier = IECStorage.GetYData(args.Code);
                            DisplayData_Bool = true;
                            if (qualifier != null)
                            {
                                int numberIchannels = Math.Min(HeadersInfoBase.numIChan, 3);
                                // Three blocks per channel for up to three current channels.
                                YData = new float[args.NumRecord * 3 * numberIchannels];
                                for (int i = 0; i < 3 * numberIchannels; i++)
                                {
                                    Array.Copy(qualifier, i * GetNumRecord() + args.StartRecord,
                                               YData, i * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                for (int index = 0; index < args.NumRecord * numberIchannels; index++)
                                {
                                    if (YData[index] != -999 || YData[index + args.NumRecord] != 999 || YData[index + args.NumRecord * 2] != 999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC 61000-4-30 10/12-cycle harmonics measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_HARMONICS:
                            DisplayData_Bool = true;
                            // Harmonic data are looked up per harmonic and channel through
                            // GetHarmYData; a null Flag_Settings array counts as missing data.
                            if (Flag_Settings != null)
                            {
                                int numberChannels = 0;
                                bool FullRecord = false;
                                bool nadaFound = false;
                                // The all-channels mode reads the first requested harmonic for
                                // each of up to three voltage channels, each stored array holding
                                // three full-file blocks.
                                if (args.HarmChannel == 5)
                                {
                                    numberChannels = Math.Min(HeadersInfoBase.numVChan, 3);
                                    YData = new float[args.NumRecord * 3 * numberChannels];
                                    int harm = (int)args.Harmonics[0];
                                    for (int i = 0; i < numberChannels; i++)
                                    {
                                        float[] temp = IECStorage.GetHarmYData(args.Code, (int)harm, i + 1);
                                        if (temp == null)
                                        {
                                            FullRecord = true;
                                            break;
                                        }

                                        for (int j = 0; j < 3; j++)
                                        {
                                            // e.g. channel index 1, block 2 with NumRecord 100
                                            // lands at 1*300 + 2*100 = 500.
                                            Array.Copy(temp, j * GetNumRecord() + args.StartRecord,
                                                       YData, i * args.NumRecord * 3 + j * args.NumRecord, args.NumRecord);
                                        }
                                    }
                                }
                                else
                                {
                                    // Otherwise every requested harmonic is read for the selected
                                    // channel; Convert.ToInt32 rounds each harmonic, whereas the
                                    // all-channels path casts the first harmonic.
                                    int[] temp2 = Array.ConvertAll<double, int>(args.Harmonics, Convert.ToInt32);
                                    int harmArrayLength = temp2.Length;
                                    YData = new float[args.NumRecord * 3 * harmArrayLength];
                                    for (int harmcount = 0; harmcount < harmArrayLength; harmcount++)
                                    {
                                        float[] temp = IECStorage.GetHarmYData(args.Code, temp2[harmcount], args.HarmChannel);

                                        if (temp == null)
                                        {
                                            FullRecord = true;
                                            break;
                                        }

                                        for (int index = 0; index < 3; index++)
                                        {
                                            // Each harmonic gets three consecutive blocks of
                                            // NumRecord.
                                            Array.Copy(temp, index * GetNumRecord() + args.StartRecord,
                                                       YData, harmcount * args.NumRecord * 3 + index * args.NumRecord, args.NumRecord);
                                        }
                                    }
                                }

                                // Any missing stored array ends the case through OnMissing and a
                                // cancelled result.
                                if (FullRecord == true)
                                {
                                    DisplayData_Bool = false;
                                    request.OnMissing();
                                    break;
                                }

                                for (int index = 0; index < YData.Length; index++)
                                {
                                    if (YData[index] != -999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC 61000-4-30 10/12-cycle harmonics measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_INTERHARMONICS:
                            DisplayData_Bool = true;
                            // Same lookup and layout as IEC_HARMONICS, for the interharmonic code.
                            if (Flag_Settings != null)
                            {
                                int numberChannels = 0;
                                bool FullRecord = false;
                                bool nadaFound = false;
                                if (args.HarmChannel == 5)
                                {
                                    numberChannels = Math.Min(HeadersInfoBase.numVChan, 3);
                                    YData = new float[args.NumRecord * 3 * numberChannels];
                                    int harm = (int)args.Harmonics[0];
                                    for (int i = 0; i < numberChannels; i++)
                                    {
                                        float[] temp = IECStorage.GetHarmYData(args.Code, (int)harm, i + 1);
                                        if (temp == null)
                                        {
                                            FullRecord = true;
                                            break;
                                        }

                                        for (int j = 0; j < 3; j++)
                                        {
                                            Array.Copy(temp, j * GetNumRecord() + args.StartRecord,
                                                       YData, i * args.NumRecord * 3 + j * args.NumRecord, args.NumRecord);
                                        }
                                    }
                                }
                                else
                                {
                                    int[] temp2 = Array.ConvertAll<double, int>(args.Harmonics, Convert.ToInt32);
                                    int harmArrayLength = temp2.Length;
                                    YData = new float[args.NumRecord * 3 * harmArrayLength];
                                    for (int harmcount = 0; harmcount < harmArrayLength; harmcount++)
                                    {
                                        float[] temp = IECStorage.GetHarmYData(args.Code, temp2[harmcount], args.HarmChannel);

                                        if (temp == null)
                                        {
                                            FullRecord = true;
                                            break;
                                        }

                                        for (int index = 0; index < 3; index++)
                                        {
                                            Array.Copy(temp, index * GetNumRecord() + args.StartRecord,
                                                       YData, harmcount * args.NumRecord * 3 + index * args.NumRecord, args.NumRecord);
                                        }
                                    }
                                }

                                // A missing stored array ends the case in the same way.
                                if (FullRecord == true)
                                {
                                    DisplayData_Bool = false;
                                    request.OnMissing();
                                    break;
                                }

                                for (int index = 0; index < YData.Length; index++)
                                {
                                    if (YData[index] != -999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC 61000-4-30 10/12-cycle harmonics measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_MAINSSIGNALLING:
                            DisplayData_Bool = true;
                            qualifier = IECStorage.GetYData(args.Code);
                            if (qualifier != null)
                            {
                                int numberChannels = 1;
                                // Mains signalling is a single block.
                                YData = new float[args.NumRecord];
                                for (int chan = 0; chan < numberChannels; chan++)
                                {
                                    Array.Copy(qualifier, chan * GetNumRecord() + args.StartRecord, YData, chan * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                for (int index = 0; index < args.NumRecord * numberChannels; index++)
                                {
                                    if (YData[index] != 999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC 61000-4-30 MSV measurements");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_CURRENT_MAGNITUDE:
                            qualifier = IECStorage.GetYData(args.Code);
                            DisplayData_Bool = true;
                            if (qualifier != null)
                            {
                                int numChan = Math.Min(HeadersInfoBase.numIChan, 3);
                                // Three blocks per channel for up to three current channels.
                                YData = new float[args.NumRecord * (numChan * 3)];
                                for (int i = 0; i < numChan * 3; i++)
                                {
                                    Array.Copy(qualifier, i * GetNumRecord() + args.StartRecord, YData, i * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                for (int index = 0; index < args.NumRecord * numChan; index++)
                                {
                                    if (YData[index] != -999 || YData[index + args.NumRecord] != -999 || YData[index + args.NumRecord] != -999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC61000-4-30 10/12 cycle magnitude measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_CURRENT_HARMONICS:
                            DisplayData_Bool = true;
                            // Same lookup and layout as IEC_HARMONICS, with up to three current
                            // channels in the all-channels mode.
                            if (Flag_Settings != null)
                            {
                                int numberChannels = 0;
                                bool FullRecord = false;
                                bool nadaFound = false;
                                if (args.HarmChannel == 5)
                                {
                                    numberChannels = Math.Min(HeadersInfoBase.numIChan, 3);
                                    YData = new float[args.NumRecord * 3 * numberChannels];
                                    int harm = (int)args.Harmonics[0];
                                    for (int i = 0; i < numberChannels; i++)
                                    {
                                        float[] temp = IECStorage.GetHarmYData(args.Code, harm, i + 1);
                                        if (temp == null)
                                        {
                                            FullRecord = true;
                                            break;
                                        }

                                        for (int j = 0; j < 3; j++)
                                        {
                                            Array.Copy(temp, j * GetNumRecord() + args.StartRecord,
                                                       YData, i * args.NumRecord * 3 + j * args.NumRecord, args.NumRecord);
                                        }
                                    }
                                }
                                else
                                {
                                    int[] temp2 = Array.ConvertAll<double, int>(args.Harmonics, Convert.ToInt32);
                                    int harmArrayLength = temp2.Length;
                                    YData = new float[args.NumRecord * 3 * harmArrayLength];
                                    for (int harmcount = 0; harmcount < harmArrayLength; harmcount++)
                                    {
                                        float[] temp = IECStorage.GetHarmYData(args.Code, temp2[harmcount], args.HarmChannel);

                                        if (temp == null)
                                        {
                                            FullRecord = true;
                                            break;
                                        }

                                        for (int index = 0; index < 3; index++)
                                        {
                                            Array.Copy(temp, index * GetNumRecord() + args.StartRecord,
                                                       YData, harmcount * args.NumRecord * 3 + index * args.NumRecord, args.NumRecord);
                                        }
                                    }
                                }

                                if (FullRecord == true)
                                {
                                    DisplayData_Bool = false;
                                    request.OnMissing();
                                    break;
                                }

                                for (int index = 0; index < YData.Length; index++)
                                {
                                    if (YData[index] != -999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC 61000-4-30 10/12-cycle harmonics measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                            DisplayData_Bool = true;
                            // Same lookup and layout again, for current interharmonics.
                            if (Flag_Settings != null)
                            {
                                int numberChannels = 0;
                                bool FullRecord = false;
                                bool nadaFound = false;
                                if (args.HarmChannel == 5)
                                {
                                    numberChannels = Math.Min(HeadersInfoBase.numIChan, 3);
                                    YData = new float[args.NumRecord * 3 * numberChannels];
                                    int harm = (int)args.Harmonics[0];
                                    for (int i = 0; i < numberChannels; i++)
                                    {
                                        float[] temp = IECStorage.GetHarmYData(args.Code, harm, i + 1);
                                        if (temp == null)
                                        {
                                            FullRecord = true;
                                            break;
                                        }

                                        for (int j = 0; j < 3; j++)
                                        {
                                            Array.Copy(temp, j * GetNumRecord() + args.StartRecord,
                                                       YData, i * args.NumRecord * 3 + j * args.NumRecord, args.NumRecord);
                                        }
                                    }
                                }
                                else
                                {
                                    int[] temp2 = Array.ConvertAll<double, int>(args.Harmonics, Convert.ToInt32);
                                    int harmArrayLength = temp2.Length;
                                    YData = new float[args.NumRecord * 3 * harmArrayLength];
                                    for (int harmcount = 0; harmcount < harmArrayLength; harmcount++)
                                    {
                                        float[] temp = IECStorage.GetHarmYData(args.Code, temp2[harmcount], args.HarmChannel);

                                        if (temp == null)
                                        {
                                            FullRecord = true;
                                            break;
                                        }

                                        for (int index = 0; index < 3; index++)
                                        {
                                            Array.Copy(temp, index * GetNumRecord() + args.StartRecord,
                                                       YData, harmcount * args.NumRecord * 3 + index * args.NumRecord, args.NumRecord);
                                        }
                                    }
                                }

                                if (FullRecord == true)
                                {
                                    DisplayData_Bool = false;
                                    request.OnMissing();
                                    break;
                                }

                                for (int index = 0; index < YData.Length; index++)
                                {
                                    if (YData[index] != -999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC 61000-4-30 10/12-cycle harmonics measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                        case QUANTITY.IEC_IUNBALANCE:
                            DisplayData_Bool = true;
                            qualifier = IECStorage.GetYData(args.Code);

                            if (qualifier != null)
                            {
                                int numberChannels = 6;
                                // Current unbalance uses six fixed blocks like voltage unbalance.
                                YData = new float[args.NumRecord * numberChannels];
                                for (int chan = 0; chan < numberChannels; chan++)
                                {
                                    Array.Copy(qualifier, chan * GetNumRecord() + args.StartRecord,
                                               YData, chan * args.NumRecord, args.NumRecord);
                                }

                                bool nadaFound = true;
                                for (int index = 0; index < args.NumRecord * 2; index++)
                                {
                                    if (YData[index] != -999 || YData[index + args.NumRecord] != -999 || YData[index + args.NumRecord * 2] != -999)
                                    {
                                        if (nadaFound)
                                        {
                                            nadaFound = false;
                                            break;
                                        }
                                    }
                                }

                                if (nadaFound)
                                {
                                    MessageBox.Show("Record too short for IEC61000-4-30 10/12 cycle unbalance measurements.");
                                }
                            }
                            else
                            {
                                DisplayData_Bool = false;
                                request.OnMissing();
                            }

                            break;
                    }

                }
            }

            // END OF dataSource FOR QUANTITIES FROM HeadersInfoBase

            if (DisplayData_Bool)
            {
                // Units and labels are resolved from the code on every displayable path.
                string DataUnit, DataLabel;
                GetUnitLabels(args.Code, out DataUnit, out DataLabel);

                // The rated value for the quantity is passed along with the result.
                float ratedValue = GetRatedValue(args.Code.Quantity);

                // The report table is updated only for completed, non-empty, unsplit results with
                // a real quantity.
                if (m_CancellationPending == false && args.Code.Quantity != QUANTITY.NONE && args.ShowImportExport == false && YData.Length > 0)
                {
                    UpdateReportTable(args.Code, YData, args.StartRecord, args.NumRecord, DataUnit);
                }

                // Paths that built no richer result get YData wrapped in a plain ResultData.
                if (resData == null)
                    resData = new ResultData(YData);

                if (m_CancellationPending == false)
                {
                    // Min and max values for the code are updated from YData only after a complete
                    // run.
                    SetMinMaxValues(args.Code, YData);
                }

                // Here is where the Y values are returned
                if (m_CancellationPending == false && DisplayData_Bool == true)
                {
                    // Non-trend harmonic results report RecordsToShow as their length.
                    if (args.Code.TabType != TabType.TREND && args.Code.Qualifier == QUALIFIER.HARMONICS)
                        return new DataRequestResult(resData, args.Code, args.RecordsToShow, ratedValue, args.StartRecord, HeadersInfoBase.precision.GetPrec(DataUnit), DataUnit, DataLabel, args.ExtraInfo, args.Requestor, 0, 0);
                    else if (args.Code.Qualifier == QUALIFIER.DEMAND || args.Code.Qualifier == QUALIFIER.COST)
                    {
                        // Demand and cost results derive the point count from YData's length: one
                        // more than the current channels capped at 4, numVChan for voltage,
                        // numIChan for current, or 1 for _1P3W.
                        int numChan = Math.Min(HeadersInfoBase.numIChan + 1, 4);
                        int dataMult = args.ShowImportExport ? 2 : 1;
                        if (args.Code.Quantity == QUANTITY.VOLTAGE)
                        {
                            numChan = HeadersInfoBase.numVChan;
                        }
                        else if (args.Code.Quantity == QUANTITY.CURRENT)
                        {
                            numChan = HeadersInfoBase.numIChan;
                        }
                        else if (HeadersInfoBase.ConnectionType == ConnectionType._1P3W)
                        {
                            numChan = 1;
                        }
                        // Split results halve the count again, e.g. 960 values over 4 channels and
                        // 2 branches give 120 points.
                        return new DataRequestResult(resData, args.Code, YData.Length / numChan / dataMult, ratedValue, args.StartRecord, HeadersInfoBase.precision.GetPrec(DataUnit), DataUnit, DataLabel, args.ExtraInfo, args.Requestor, 0, 0);
                    }
                    else {
                        // Every other result reports NumRecord and passes the crop start and
                        // length along.
                        return new DataRequestResult(resData, args.Code, args.NumRecord, ratedValue, args.StartRecord, HeadersInfoBase.precision.GetPrec(DataUnit), DataUnit, DataLabel, args.ExtraInfo, args.Requestor, args.CropStartRecord, args.CropNumberOfRecords);
                    }
                }
                else
                    return new CancelledDataRequestResult();
            }
            else
            {
                // A path that cleared DisplayData_Bool (missing IEC data or non-continuous RVC)
                // gives a cancelled result, and the flag is set back to true so the next request
                // starts displayable.
                DisplayData_Bool = true;
                return new CancelledDataRequestResult();
            }
        }
        #endregion
    }
}
