/*
 * Builds waveform pages for a PQS report. For each selected record it walks a list of waveform
 * codes chosen by the layout flags, fetches and formats the data for each code, and places the
 * results two to a page. GetWaveformCodes decides which codes are used and in what order.
 * GetWaveformResult fetches one code for one record. GetWaveformABResults gathers up to two kept
 * results while advancing a shared code index. Add turns each pair into a page and reports
 * progress once per record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Drawing;
using PowerView2.Constants;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Page;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Files;
using PowerView2.Helpers;

namespace PowerView2.Elements.PQS.Adder.Specific
{
    public class PQSWaveformsAdder : PQSAdder
    {
        public PQSWaveformsAdder(FileBase TheFile, System.Windows.Forms.TabControl TheTabControl) : base(TheFile, TheTabControl)
        {

        }

        /// <summary>
        /// Returns codes in the order V, VH, I, IH, VLL, VLLH, keeping the plain codes when
        /// Layout.Waveforms is set and the harmonic ones when Layout.Harmonics is set. With both
        /// flags set, all six come back, and each page pairs a waveform with its harmonic code.
        /// </summary>
        private QuantityUUID[] GetWaveformCodes(PQSDetails TheDetails)
        {
            PQSLayoutDetails TheLayoutDetails = TheDetails.Layout;
            PQSWaveformHarmonicSelection TheWaveformHarmonicSelection = TheDetails.Waveform.Harmonics;

            QuantityUUID WaveformCode = QuantityUUID.FromShortForm(TabType.WAVEFORM, CODE_SHORT_FORM.V);
            QuantityUUID WaveformHarmonicCode = QuantityUUID.FromShortForm(TabType.WAVEFORM, CODE_SHORT_FORM.VH);
            QuantityUUID WaveformICode = QuantityUUID.FromShortForm(TabType.WAVEFORM, CODE_SHORT_FORM.I);
            QuantityUUID WaveformHarmonicICode = QuantityUUID.FromShortForm(TabType.WAVEFORM, CODE_SHORT_FORM.IH);
            QuantityUUID WaveformLineCode = QuantityUUID.FromShortForm(TabType.WAVEFORM, CODE_SHORT_FORM.VLL);
            QuantityUUID WaveformHarmonicLineCode = QuantityUUID.FromShortForm(TabType.WAVEFORM, CODE_SHORT_FORM.VLLH);

            List<QuantityUUID> Result = new List<QuantityUUID>();

            // The three harmonic codes carry the selected harmonic type as their second qualifier,
            // set before they go into the list.
            WaveformHarmonicCode.SecondQualifier = TheWaveformHarmonicSelection.Type;
            WaveformHarmonicICode.SecondQualifier = TheWaveformHarmonicSelection.Type;
            WaveformHarmonicLineCode.SecondQualifier = TheWaveformHarmonicSelection.Type;

            if (TheLayoutDetails.Waveforms)
            {
                Result.Add(WaveformCode);
            }
            if (TheLayoutDetails.Harmonics)
            {
                Result.Add(WaveformHarmonicCode);
            }
            if (TheLayoutDetails.Waveforms)
            {
                Result.Add(WaveformICode);
            }
            if (TheLayoutDetails.Harmonics)
            {
                Result.Add(WaveformHarmonicICode);
            }
            if (TheLayoutDetails.Waveforms)
            {
                Result.Add(WaveformLineCode);
            }
            if (TheLayoutDetails.Harmonics)
            {
                Result.Add(WaveformHarmonicLineCode);
            }

            return Result.ToArray();
        }

        /// <summary>
        /// Only waveform-tab codes are supported; any other tab type throws NotSupportedException.
        /// Harmonic codes go through GetWaveHarmonicsData and FormatWaveformHarmonic, and all
        /// others through GetWaveData and FormatWaveform. OnCheck is raised after each data
        /// request, giving listeners a point to stop between fetching and formatting.
        /// </summary>
        private DataResult GetWaveformResult(QuantityUUID TheCode, PQSDetails TheDetails, int TheStartRecord, Action<int> Report)
        {
            DataResult Result;
            int WavesPerRecord = File.NumWavesPerRecord();
            PQSWaveformDetails TheWaveformDetails = TheDetails.Waveform;
            switch (TheCode.TabType)
            {
                case TabType.WAVEFORM:
                    {
                        // Converts the requested cycles to records, rounding up: 10 cycles at 4
                        // waves per record gives ceil(2.5) = 3 records for the plain path.
                        int Cycles = (int)Math.Ceiling((decimal)TheWaveformDetails.Cycles / WavesPerRecord);
                        switch (TheCode.Qualifier)
                        {
                            case QUALIFIER.HARMONICS:
                                {
                                    double Start = TheWaveformDetails.Harmonics.Start;
                                    double Finish = TheWaveformDetails.Harmonics.Finish;
                                    // Widens the harmonic range to whole orders, so a start of 2.5
                                    // and a finish of 7.2 become 2 and 8. The unrounded values
                                    // still go to the formatter.
                                    int TheStartHarmonic = (int)Math.Floor(Start);
                                    int TheEndHarmonic = (int)Math.Ceiling(Finish);
                                    // The harmonic request takes a wave offset, so record 5 at 4
                                    // waves per record starts at wave 20. It also takes the cycle
                                    // count unchanged, not the rounded record count.
                                    DataRequestResult DataRequest = File.GetWaveHarmonicsData(TheCode, WavesPerRecord * TheStartRecord, TheWaveformDetails.Cycles, TheStartHarmonic, TheEndHarmonic, TheWaveformDetails.Interharmonics, true, TheWaveformDetails.I4Mode, null, null);
                                    OnCheck(EventArgs.Empty);
                                    Result = Formatter.FormatWaveformHarmonic(File, TheCode, TheStartRecord, TheWaveformDetails.Cycles, Start, Finish, TheStartHarmonic, TheEndHarmonic, TheWaveformDetails.Interharmonics, TheWaveformDetails.I4Mode, true, DataRequest.Data.YData, DataRequest.RatedValue);
                                }
                                break;
                            default:
                                {
                                    DataRequestResult DataRequest = File.GetWaveData(TheCode, TheStartRecord, Cycles, TheWaveformDetails.I4Mode, null, Report);
                                    OnCheck(EventArgs.Empty);
                                    Result = Formatter.FormatWaveform(File, TheCode, TheStartRecord, TheWaveformDetails.Cycles, TheWaveformDetails.I4Mode, true, DataRequest.Data.YData, DataRequest.RatedValue);
                                }
                                break;
                        }
                    }
                    break;
                default:
                    {
                        throw new NotSupportedException(string.Format("Tab type '{0}' is not supported.", TheCode.TabType));
                    }
            }
            return Result;
        }

        /// <summary>
        /// Fetches results from TheIndex onward until two are kept or the codes run out, advancing
        /// TheIndex by one per fetched code so that Add's loop resumes where this one stopped. Each
        /// result is tried on a throwaway single-result page and kept only when that page reports
        /// FirstPageNumber as false. An output stays null when fewer results were kept.
        /// </summary>
        private void GetWaveformABResults(QuantityUUID[] TheCodes, PQSDetails TheDetails, XImage TheLogo, ref int TheIndex, int TheRecordNumber, out DataResult TheResultA, out DataResult TheResultB)
        {
            PQSLayoutDetails TheLayoutDetails = TheDetails.Layout;
            PQSTitleDetails TheTitleDetails = TheDetails.Title;
            PQSWaveformDetails TheWaveformDetails = TheDetails.Waveform;

            List<DataResult> Results = new List<DataResult>();

            TheResultA = null;
            TheResultB = null;

            while (TheIndex < TheCodes.Length && Results.Count < 2)
            {
                // This progress callback does nothing; progress is reported per record in Add.
                DataResult Result = GetWaveformResult(TheCodes[TheIndex], TheDetails, TheRecordNumber, (a) => { });
                TheIndex++;

                bool FirstPageNumber;
                bool FirstTrace;
                PQSWaveformPage WaveformPage = PQSWaveformPage.Create(TheLogo, TheTitleDetails.Title, TheLayoutDetails.PageNumbers, TheLayoutDetails.Traces, TheRecordNumber, Result, null, out FirstPageNumber, out FirstTrace);

                if (!FirstPageNumber)
                {
                    Results.Add(Result);
                }
            }

            if (Results.Count >= 1)
            {
                TheResultA = Results[0];
            }
            if (Results.Count >= 2)
            {
                TheResultB = Results[1];
            }
        }

        /// <summary>
        /// For every record in Waveform.Records, takes the next pair of results and adds a page
        /// when at least one is present, until all codes are used. Each call advances CodeIndex by
        /// at least one while codes remain, so the inner loop always ends.
        /// </summary>
        public override void Add(PQSCreator TheCreator, PQSDetails TheDetails, XImage TheLogo, Action<int> Report)
        {
            PQSLayoutDetails TheLayoutDetails = TheDetails.Layout;
            PQSTitleDetails TheTitleDetails = TheDetails.Title;
            int[] TheRecords = TheDetails.Waveform.Records;

            QuantityUUID[] TheWaveformCodes = GetWaveformCodes(TheDetails);

            int p = 0;
            int t = TheRecords.Length;

            foreach (int TheRecord in TheRecords)
            {
                int CodeIndex = 0;
                while (CodeIndex < TheWaveformCodes.Length)
                {
                    DataResult ResultA;
                    DataResult ResultB;
                    GetWaveformABResults(TheWaveformCodes, TheDetails, TheLogo, ref CodeIndex, TheRecord, out ResultA, out ResultB);
                    if (ResultA != null || ResultB != null)
                    {
                        bool FirstPageNumber;
                        bool FirstTrace;
                        PQSWaveformPage WaveformPage = PQSWaveformPage.Create(TheLogo, TheTitleDetails.Title, TheLayoutDetails.PageNumbers, TheLayoutDetails.Traces, TheRecord, ResultA, ResultB, out FirstPageNumber, out FirstTrace);
                        TheCreator.Pages.Add(WaveformPage);
                    }
                }

                // Reports p as the number of records completed before this one, running from 0 to
                // the record count minus 1.
                ProgressHelper.ReportProgress(p, t, Report);
                p++;
            }
        }
    }
}
