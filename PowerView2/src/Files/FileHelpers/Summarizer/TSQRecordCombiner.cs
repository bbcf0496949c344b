/*
 * Merges a set of RMS records into one summary TSQ record image. If any input is marked as a
 * filler, the result is a placeholder carrying only the fixed R value and the record number
 * 0xFFFFFF. Otherwise each measured quantity is folded across all records: the lowest minimum, the
 * rounded mean of the averages and the highest maximum. Channel counts from the first record's
 * headers decide which transient summaries are filled in, and SimpleTransientHelper computes those
 * from waveforms read back out of the records.
 */
using System;
using System.Linq;
using PQProFramework.Data.Info;
using PQProFramework.Data.RMSRecordStructs.TSQ;
using PQProFramework.Extensions;
using RMSRecordPQPro = PowerView2.RMSRecords.RMSRecordPQPro;


namespace PowerView2.Files.FileHelpers.Summarizer
{
    /// <summary>
    /// Stateless holder for the single combining routine, so calls from different places share
    /// nothing.
    /// </summary>
    public static class TSQRecordCombiner
    {
        /// <summary>
        /// Returns a fresh image on each call. TheRecords must be non-null and, unless one entry is
        /// a filler, non-empty: an empty array skips the filler branch, and First then throws
        /// InvalidOperationException. TheTimestamp and IncludeTransients are read only on the
        /// non-filler path.
        /// </summary>
        public static RMSRecordStructTSQ Combine(RMSRecordPQPro[] TheRecords, bool IncludeTransients, DateTime TheTimestamp)
        {
            // A single filler among many records turns the whole combined output into a filler, so
            // the data in the other records is dropped.
            bool IsAFiller = TheRecords.Any(Record => Record.Filler);

            // These are declared here but assigned only in the non-filler branch, because the
            // filler path needs no data from the records.
            RMSRecordStructTSQ[] Structs;
            int NumVChan, NumIChan;

            // Fields not assigned below keep whatever the new image starts with. The filler path
            // relies on this for everything except R and the record number.
            RMSRecordStructTSQ ReturnImage = new RMSRecordStructTSQ();

            if (IsAFiller)
            {
                ReturnImage.R = 82; //Magic number thing - ALWAYS has to be set to this, I guess
                // Only the filler image gets a record number. The non-filler path never sets
                // RecordNumber, so combined records keep the image's initial value.
                ReturnImage.RecordNumber.SetValue(0xFFFFFF);
            }
            else
            {
                // Each record's data struct is pulled out once, so the many aggregations below run
                // over a plain array instead of going back to the records.
                Structs = TheRecords.Select(Record => Record.m_DataStruct).ToArray();

                // Only the first record's headers are read, and its channel counts are used for
                // the whole group. Headers of later records are ignored.
                PQProFramework.Data.Info.HeadersInfoBase TheHeaders = TheRecords.First().m_HeadersInfo;

                NumVChan = TheHeaders.numVChan;
                NumIChan = TheHeaders.numIChan;

                // R gets the same value as in the filler branch, so both kinds of output carry it.
                ReturnImage.R = 82;
                // The timestamp comes from the caller, not from the source records. It is rounded
                // to the whole second through RoundToTicks before it is stored.
                ReturnImage.RecordTime.SetDate(TheTimestamp.RoundToTicks(TimeSpan.TicksPerSecond), false);
                ReturnImage.PeriodCountMax = Structs.Min(S => S.PeriodCountMax);
                // The period-count average is the unweighted mean of the per-record averages,
                // rounded and cast to uint. Each record weighs the same however many periods it
                // covered.
                ReturnImage.PeriodCountAvg = (uint)Math.Round(Structs.Average(S => S.PeriodCountAvg));
                ReturnImage.PeriodCountMin = Structs.Max(S => S.PeriodCountMin);

                // For power, only the largest per-record value for each channel is kept. No
                // minimum or average is carried for these fields.
                ReturnImage.RealPowerCh1 = Structs.Max(S => S.RealPowerCh1);
                ReturnImage.RealPowerCh2 = Structs.Max(S => S.RealPowerCh2);
                ReturnImage.RealPowerCh3 = Structs.Max(S => S.RealPowerCh3);
                ReturnImage.RealPowerCh4 = Structs.Max(S => S.RealPowerCh4);

                ReturnImage.ReactivePowerCh1 = Structs.Max(S => S.ReactivePowerCh1);
                ReturnImage.ReactivePowerCh2 = Structs.Max(S => S.ReactivePowerCh2);
                ReturnImage.ReactivePowerCh3 = Structs.Max(S => S.ReactivePowerCh3);
                ReturnImage.ReactivePowerCh4 = Structs.Max(S => S.ReactivePowerCh4);

                ReturnImage.ApparentPowerCh1 = Structs.Max(S => S.ApparentPowerCh1);
                ReturnImage.ApparentPowerCh2 = Structs.Max(S => S.ApparentPowerCh2);
                ReturnImage.ApparentPowerCh3 = Structs.Max(S => S.ApparentPowerCh3);
                ReturnImage.ApparentPowerCh4 = Structs.Max(S => S.ApparentPowerCh4);

                // Each triple from here on follows one pattern: the smallest minimum, the mean of
                // the averages, and the largest maximum. The mean is rounded with Math.Round's
                // default to-even midpoint rule. For two records with minimums 98 and 100,
                // averages 110 and 113, and maximums 120 and 125, the result is 98, 112 (111.5
                // rounds to the even 112) and 125. Averages 110 and 111 give 110.5, which rounds
                // down to 110.
                ReturnImage.VoltageUnbalanceMin = Structs.Min(S => S.VoltageUnbalanceMin);
                // The mean of ushort values cannot leave the ushort range, so the cast back cannot
                // overflow.
                ReturnImage.VoltageUnbalanceAvg = (ushort)Math.Round(Structs.Average(S => S.VoltageUnbalanceAvg));
                ReturnImage.VoltageUnbalanceMax = Structs.Max(S => S.VoltageUnbalanceMax);

                ReturnImage.CurrentUnbalanceMin = Structs.Min(S => S.CurrentUnbalanceMin);
                ReturnImage.CurrentUnbalanceAvg = (ushort)Math.Round(Structs.Average(S => S.CurrentUnbalanceAvg));
                ReturnImage.CurrentUnbalanceMax = Structs.Max(S => S.CurrentUnbalanceMax);

                ReturnImage.ACVoltageCh1Min = Structs.Min(S => S.ACVoltageCh1Min);
                ReturnImage.ACVoltageCh1Avg = (ushort)Math.Round(Structs.Average(S => S.ACVoltageCh1Avg));
                ReturnImage.ACVoltageCh1Max = Structs.Max(S => S.ACVoltageCh1Max);

                ReturnImage.ACVoltageCh2Min = Structs.Min(S => S.ACVoltageCh2Min);
                ReturnImage.ACVoltageCh2Avg = (ushort)Math.Round(Structs.Average(S => S.ACVoltageCh2Avg));
                ReturnImage.ACVoltageCh2Max = Structs.Max(S => S.ACVoltageCh2Max);

                ReturnImage.ACVoltageCh3Min = Structs.Min(S => S.ACVoltageCh3Min);
                ReturnImage.ACVoltageCh3Avg = (ushort)Math.Round(Structs.Average(S => S.ACVoltageCh3Avg));
                ReturnImage.ACVoltageCh3Max = Structs.Max(S => S.ACVoltageCh3Max);

                ReturnImage.ACVoltageCh4Min = Structs.Min(S => S.ACVoltageCh4Min);
                ReturnImage.ACVoltageCh4Avg = (ushort)Math.Round(Structs.Average(S => S.ACVoltageCh4Avg));
                ReturnImage.ACVoltageCh4Max = Structs.Max(S => S.ACVoltageCh4Max);

                ReturnImage.ACCurrentCh1Min = Structs.Min(S => S.ACCurrentCh1Min);
                ReturnImage.ACCurrentCh1Avg = (ushort)Math.Round(Structs.Average(S => S.ACCurrentCh1Avg));
                ReturnImage.ACCurrentCh1Max = Structs.Max(S => S.ACCurrentCh1Max);

                ReturnImage.ACCurrentCh2Min = Structs.Min(S => S.ACCurrentCh2Min);
                ReturnImage.ACCurrentCh2Avg = (ushort)Math.Round(Structs.Average(S => S.ACCurrentCh2Avg));
                ReturnImage.ACCurrentCh2Max = Structs.Max(S => S.ACCurrentCh2Max);

                ReturnImage.ACCurrentCh3Min = Structs.Min(S => S.ACCurrentCh3Min);
                ReturnImage.ACCurrentCh3Avg = (ushort)Math.Round(Structs.Average(S => S.ACCurrentCh3Avg));
                ReturnImage.ACCurrentCh3Max = Structs.Max(S => S.ACCurrentCh3Max);

                ReturnImage.ACCurrentCh4Min = Structs.Min(S => S.ACCurrentCh4Min);
                ReturnImage.ACCurrentCh4Avg = (ushort)Math.Round(Structs.Average(S => S.ACCurrentCh4Avg));
                ReturnImage.ACCurrentCh4Max = Structs.Max(S => S.ACCurrentCh4Max);

                // DC quantities are signed, so their averages are cast to short, and the mean of
                // short values stays in short range. Negative midpoints also round to even: −10.5
                // becomes −10.
                ReturnImage.DCVoltageCh1Min = Structs.Min(S => S.DCVoltageCh1Min);
                ReturnImage.DCVoltageCh1Avg = (short)Math.Round(Structs.Average(S => S.DCVoltageCh1Avg));
                ReturnImage.DCVoltageCh1Max = Structs.Max(S => S.DCVoltageCh1Max);

                ReturnImage.DCVoltageCh2Min = Structs.Min(S => S.DCVoltageCh2Min);
                ReturnImage.DCVoltageCh2Avg = (short)Math.Round(Structs.Average(S => S.DCVoltageCh2Avg));
                ReturnImage.DCVoltageCh2Max = Structs.Max(S => S.DCVoltageCh2Max);

                ReturnImage.DCVoltageCh3Min = Structs.Min(S => S.DCVoltageCh3Min);
                ReturnImage.DCVoltageCh3Avg = (short)Math.Round(Structs.Average(S => S.DCVoltageCh3Avg));
                ReturnImage.DCVoltageCh3Max = Structs.Max(S => S.DCVoltageCh3Max);

                ReturnImage.DCVoltageCh4Min = Structs.Min(S => S.DCVoltageCh4Min);
                ReturnImage.DCVoltageCh4Avg = (short)Math.Round(Structs.Average(S => S.DCVoltageCh4Avg));
                ReturnImage.DCVoltageCh4Max = Structs.Max(S => S.DCVoltageCh4Max);

                ReturnImage.DCCurrentCh1Min = Structs.Min(S => S.DCCurrentCh1Min);
                ReturnImage.DCCurrentCh1Avg = (short)Math.Round(Structs.Average(S => S.DCCurrentCh1Avg));
                ReturnImage.DCCurrentCh1Max = Structs.Max(S => S.DCCurrentCh1Max);

                ReturnImage.DCCurrentCh2Min = Structs.Min(S => S.DCCurrentCh2Min);
                ReturnImage.DCCurrentCh2Avg = (short)Math.Round(Structs.Average(S => S.DCCurrentCh2Avg));
                ReturnImage.DCCurrentCh2Max = Structs.Max(S => S.DCCurrentCh2Max);

                ReturnImage.DCCurrentCh3Min = Structs.Min(S => S.DCCurrentCh3Min);
                ReturnImage.DCCurrentCh3Avg = (short)Math.Round(Structs.Average(S => S.DCCurrentCh3Avg));
                ReturnImage.DCCurrentCh3Max = Structs.Max(S => S.DCCurrentCh3Max);

                ReturnImage.DCCurrentCh4Min = Structs.Min(S => S.DCCurrentCh4Min);
                ReturnImage.DCCurrentCh4Avg = (short)Math.Round(Structs.Average(S => S.DCCurrentCh4Avg));
                ReturnImage.DCCurrentCh4Max = Structs.Max(S => S.DCCurrentCh4Max);

                // The THD triples for voltage and current follow the same min, mean and max
                // pattern as the AC values above.
                ReturnImage.THDVCh1Min = Structs.Min(S => S.THDVCh1Min);
                ReturnImage.THDVCh1Avg = (ushort)Math.Round(Structs.Average(S => S.THDVCh1Avg));
                ReturnImage.THDVCh1Max = Structs.Max(S => S.THDVCh1Max);

                ReturnImage.THDVCh2Min = Structs.Min(S => S.THDVCh2Min);
                ReturnImage.THDVCh2Avg = (ushort)Math.Round(Structs.Average(S => S.THDVCh2Avg));
                ReturnImage.THDVCh2Max = Structs.Max(S => S.THDVCh2Max);

                ReturnImage.THDVCh3Min = Structs.Min(S => S.THDVCh3Min);
                ReturnImage.THDVCh3Avg = (ushort)Math.Round(Structs.Average(S => S.THDVCh3Avg));
                ReturnImage.THDVCh3Max = Structs.Max(S => S.THDVCh3Max);

                ReturnImage.THDVCh4Min = Structs.Min(S => S.THDVCh4Min);
                ReturnImage.THDVCh4Avg = (ushort)Math.Round(Structs.Average(S => S.THDVCh4Avg));
                ReturnImage.THDVCh4Max = Structs.Max(S => S.THDVCh4Max);

                ReturnImage.THDICh1Min = Structs.Min(S => S.THDICh1Min);
                ReturnImage.THDICh1Avg = (ushort)Math.Round(Structs.Average(S => S.THDICh1Avg));
                ReturnImage.THDICh1Max = Structs.Max(S => S.THDICh1Max);

                ReturnImage.THDICh2Min = Structs.Min(S => S.THDICh2Min);
                ReturnImage.THDICh2Avg = (ushort)Math.Round(Structs.Average(S => S.THDICh2Avg));
                ReturnImage.THDICh2Max = Structs.Max(S => S.THDICh2Max);

                ReturnImage.THDICh3Min = Structs.Min(S => S.THDICh3Min);
                ReturnImage.THDICh3Avg = (ushort)Math.Round(Structs.Average(S => S.THDICh3Avg));
                ReturnImage.THDICh3Max = Structs.Max(S => S.THDICh3Max);

                ReturnImage.THDICh4Min = Structs.Min(S => S.THDICh4Min);
                ReturnImage.THDICh4Avg = (ushort)Math.Round(Structs.Average(S => S.THDICh4Avg));
                ReturnImage.THDICh4Max = Structs.Max(S => S.THDICh4Max);

                // Transient summaries are computed only on request, since each one is handed every
                // record and a waveform reader. When skipped, all transient fields keep their
                // initial values.
                if (IncludeTransients)
                {
                    // Channels beyond the header count are skipped. With NumVChan of 2, only
                    // V1Transient and V2Transient are filled, and V3 and V4 stay as initialised.
                    if (NumVChan >= 1)
                    {
                        // The lambda does not run here. SimpleTransientHelper calls it for the
                        // records it is given, and its result is cast to UInt32 for the image.
                        ReturnImage.V1Transient = (UInt32)SimpleTransientHelper.GetTransientSummary(TheRecords, Record => Record.ReadWaveVoltage(Channel.V1, 1, false));
                    }

                    if (NumVChan >= 2)
                    {
                        ReturnImage.V2Transient = (UInt32)SimpleTransientHelper.GetTransientSummary(TheRecords, Record => Record.ReadWaveVoltage(Channel.V2, 1, false));
                    }

                    if (NumVChan >= 3)
                    {
                        ReturnImage.V3Transient = (UInt32)SimpleTransientHelper.GetTransientSummary(TheRecords, Record => Record.ReadWaveVoltage(Channel.V3, 1, false));
                    }

                    if (NumVChan >= 4)
                    {
                        ReturnImage.V4Transient = (UInt32)SimpleTransientHelper.GetTransientSummary(TheRecords, Record => Record.ReadWaveVoltage(Channel.V4, 1, false));
                    }

                    // Current channels follow the same count rule using NumIChan. They read
                    // waveforms with ReadWaveCurrent and the default I4 mode.
                    if (NumIChan >= 1)
                    {
                        ReturnImage.I1Transient = (UInt32)SimpleTransientHelper.GetTransientSummary(TheRecords, Record => Record.ReadWaveCurrent(Channel.I1, 1, false, Constants.I4Mode.Default));
                    }

                    if (NumIChan >= 2)
                    {
                        ReturnImage.I2Transient = (UInt32)SimpleTransientHelper.GetTransientSummary(TheRecords, Record => Record.ReadWaveCurrent(Channel.I2, 1, false, Constants.I4Mode.Default));
                    }

                    if (NumIChan >= 3)
                    {
                        ReturnImage.I3Transient = (UInt32)SimpleTransientHelper.GetTransientSummary(TheRecords, Record => Record.ReadWaveCurrent(Channel.I3, 1, false, Constants.I4Mode.Default));
                    }

                    if (NumIChan >= 4)
                    {
                        ReturnImage.I4Transient = (UInt32)SimpleTransientHelper.GetTransientSummary(TheRecords, Record => Record.ReadWaveCurrent(Channel.I4, 1, false, Constants.I4Mode.Default));
                    }
                }
            }

            // Either the filler placeholder or the fully combined image reaches the caller through
            // this single return.
            return ReturnImage;
        }
    }
}
