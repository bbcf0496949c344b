/*
 * Computes voltage unbalance for three-phase records. For each window of 10 or 12 fundamental
 * cycles, the count depending on whether the frequency is under 55 Hz, it builds a fundamental
 * phasor for each phase from waveforms decimated to 64 samples per cycle, applies
 * IECTransformHelper.Fortesque_Transform and stores two ratios in percent at the record's
 * position. These ratios are also aggregated by root mean square over groups of 15 windows and
 * over blocks whose limits come from record/offset pairs in UTC10MinTicks, and each aggregate is
 * written over the record range it covers. Progress goes to pf after each record, and cancelling
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PowerView2.Framework;
using PQProFramework.Data.Info;
using PowerView2.Files.IEC.Sources;
using PQProFramework.Helpers;
using PowerView2.Files.IEC.Helpers;
using PowerView2.Forms.IEC;
using PowerView2.Extensions;
using PowerView2.RMSRecords;
using PowerView2.Files.FileHelpers;

namespace PowerView2.Files.IEC.Calculators
{
    /// <summary>
    /// Used to calculate V Unbalance values.
    /// </summary>
    public static class IECVUnbalanceCalculator
    {
        /// <summary>
        /// Calculates V Unbalance values based on given data source.
        /// </summary>
        /// <param name="TheDataSource">Data source.</param>
        /// <param name="UTC10MinTicks">Timestamps in ticks divided by 10 minutes for ease of comparison</param>
        /// <param name="pf">Form for reporting progress.</param>
        public static float[] Calculate(IECDataSource TheDataSource, int[] UTC10MinTicks, IECProgressForm pf)
        {
            int TheChannelAmount = TheDataSource.GetVAmount();
            float TheChannelScale = TheDataSource.GetVScale();
            int TheSamplesPerCycle = TheDataSource.GetSamplesPerCycle();
            int TheCyclesPerRecord = TheDataSource.GetCyclesPerRecord();
            int TheRecordAmount = TheDataSource.GetRecordAmount();

            float[] TheDestination;
            int TheEntriesPerChannel = 6;
            // Six blocks of TheRecordAmount values: blocks 0 and 3 take the NER and PER block RMS
            // values, 1 and 4 the per-window ratios, and 2 and 5 the 15-window RMS values.
            TheDestination = new float[TheRecordAmount * TheEntriesPerChannel];

            int TheHarmonicNumber;
            // 10 cycles at 50 Hz and 12 cycles at 60 Hz both span 200 ms, so the 55 Hz split
            // chooses the window length by supply frequency.
            if (TheDataSource.GetFrequency() < 55) { TheHarmonicNumber = 10; } else { TheHarmonicNumber = 12; }
            // Common divisor for all three phasors; the stored ratios do not depend on it, since
            // scaling every phase alike scales every Fortescue part alike.
            int TheSampleAmount = TheHarmonicNumber * TheSamplesPerCycle / 2;

            double[] FortescueParts = new double[3];

            List<float[]> Phasors = new List<float[]>();
            for (int i = 0; i < 3; i++) { Phasors.Add(new float[2]); }

            float SumOfSquares_NER_Each_IEC = 0F;
            float SumOfSquares_PER_Each_IEC = 0F;
            float SumOfSquares_NER = 0F;
            float SumOfSquares_PER = 0F;
            float SumOfSquares_NER_Each_GS = 0F;
            float SumOfSquares_PER_Each_GS = 0F;

            int CurrentIndex = 1;
            int Count_NER = 0;
            int Count_PER = 0;
            int Count_Each = 0;
            int NERStart = 0;
            int PERStart = 0;
            int Index = 0;
            int Remainder = 0;
            int SampleCount = 0;
            bool BlockComplete = false;

            int cycle = 0;
            int rt = 0;
            int Start = 0;
            int End = 0;
            // k is the number of decimated samples per cycle requested from each record, and mult
            // is the factor from the source's sampling down to k; e.g. 256 samples per cycle gives
            // mult 4.
            int k = 64;
            int mult = TheSamplesPerCycle / k;
            List<float> Xa_t = new List<float>();
            List<float> Xb_t = new List<float>();
            List<float> Xc_t = new List<float>();
            List<float[]> alldata;
            float[] Xa;
            float[] Xb;
            float[] Xc;
            // UTC10MinTicks is read as pairs: a record number compared with the 1-based
            // CurrentIndex, and a sample offset in source samples that is divided by mult to match
            // decimated positions. Index points at the current pair.
            int TempWeek = UTC10MinTicks[Index];
            int TempWeek2 = Convert.ToInt16(UTC10MinTicks[Index + 1] / mult); ;
            float[] pftemp = null;
            float[] pftemp2 = null;
            float[] pftemp3 = null;

            bool FirstIteration = true;

            // All six blocks start at -999, so entries that no window or aggregate reaches stay
            // marked; the loop fills blocks 3ii to 3ii+2 for ii of 0 and 1.
            for (int ii = 0; ii < TheEntriesPerChannel / 3; ii++)
            {
                for (int iii = 0; iii < TheRecordAmount; iii++)
                {
                    TheDestination[iii + TheRecordAmount * 3 * ii] = -999f;
                    TheDestination[iii + TheRecordAmount + TheRecordAmount * 3 * ii] = -999f;
                    TheDestination[iii + TheRecordAmount * 2 + TheRecordAmount * 3 * ii] = -999f;
                }
            }

            // Don't exceed 3 channels.
            int min = Math.Min(TheChannelAmount, 3);

            ChannelInfo[] TheChannels = new ChannelInfo[min];
            TheChannels[0] = new ChannelInfo(ChannelType.V, Channel.VA);

            if (min > 1)
            {
                TheChannels[1] = new ChannelInfo(ChannelType.V, Channel.VB);
                if (min > 2)
                {
                    TheChannels[2] = new ChannelInfo(ChannelType.V, Channel.VC);
                }
            }

            // Unbalance needs three phases; with fewer every entry keeps its -999 marker.
            if (min < 3)
            {
                return TheDestination;
            }

            // For each record.
            while (CurrentIndex <= TheRecordAmount)
            {
                #region Start a new 10 minute block
                // A block closes only after a window has reached the boundary pair (BlockComplete)
                // and the pass is either at the boundary record with Start at or past its offset,
                // or beyond that record.
                if ((((CurrentIndex == TempWeek && Start >= TempWeek2) || CurrentIndex > TempWeek) && BlockComplete))
                {
                    // Both block aggregates are root mean squares over the block's Count_PER
                    // windows.
                    SumOfSquares_NER = (float)Math.Sqrt(SumOfSquares_NER / Count_PER);
                    SumOfSquares_PER = (float)Math.Sqrt(SumOfSquares_PER / Count_PER);
                    if (Index + 2 <= UTC10MinTicks.Length)
                    {
                        if (PERStart > 0)
                        {
                            // The block RMS values are written over the range from the previous
                            // boundary record up to two below the current index; nothing is
                            // written until a boundary has set PERStart.
                            for (int inI = PERStart; inI <= CurrentIndex - 2; inI++)
                            {
                                TheDestination[inI] = SumOfSquares_NER;
                                TheDestination[inI + TheRecordAmount * 3] = SumOfSquares_PER;
                            }
                        }

                        // The unfinished 15-window group is handed to the GS sums along with its
                        // count, so windows after the boundary can complete it while the IEC sums
                        // start a new group at the boundary.
                        SumOfSquares_NER_Each_GS = SumOfSquares_NER_Each_IEC;
                        SumOfSquares_PER_Each_GS = SumOfSquares_PER_Each_IEC;
                        Count_Each = Count_NER;
                        SumOfSquares_NER_Each_IEC = SumOfSquares_PER_Each_IEC = Count_NER = 0;
                        Index = Index + 2;
                        // PERStart becomes the boundary record and Start its offset, so the next
                        // block's windows begin at the boundary.
                        PERStart = TempWeek;
                        Start = TempWeek2;
                        TempWeek = UTC10MinTicks[Index];
                        TempWeek2 = Convert.ToInt16(UTC10MinTicks[Index + 1] / mult);
                    }
                    Remainder = 0;
                    Count_PER = 0;
                    SumOfSquares_NER = SumOfSquares_PER = 0F;
                    BlockComplete = false;

                    // The pass steps back to the boundary record, so its samples after the offset
                    // are read again into the new block.
                    if (CurrentIndex > PERStart)
                    {
                        CurrentIndex = PERStart;
                    }
                }
                else
                {
                    // Away from a boundary, each record is read from its first decimated sample.
                    Start = 0;
                }
                #endregion

                // Clear lists to make room for next record.
                Xa_t.Clear();
                Xb_t.Clear();
                Xc_t.Clear();

                // Get decimated data per channel.
                RMSRecord Record = TheDataSource.GetRecord(CurrentIndex - 1, true);
                alldata = new List<float[]>();
                foreach (ChannelInfo Channel in TheChannels)
                {
                    alldata.Add(Record.ReadDecimatedWaveVoltage(Channel.Channel, TheChannelScale, true, k));
                }

                cycle = Start;
                while (cycle < (k * TheCyclesPerRecord) && !BlockComplete)
                {
                    // Remainder holds how many samples of the current window lie past the end of
                    // the previous record: more than a whole record takes all of this record,
                    // otherwise this record's first Remainder samples are taken.
                    if (Remainder > k * TheCyclesPerRecord)
                    {
                        Start = 0;
                        End = k * TheCyclesPerRecord;
                        Remainder = Remainder - k * TheCyclesPerRecord;
                    }
                    else if (Remainder != 0)
                    {
                        Start = 0;
                        End = Remainder;
                        Remainder = 0;
                    }
                    else
                    {
                        // A new window spans TheHarmonicNumber * k samples, 640 for 10 cycles. If
                        // it would pass the record end, e.g. starting at 576 in a 640-sample
                        // record, it is cut at 640 and Remainder becomes 576.
                        SampleCount = Convert.ToInt32(TheHarmonicNumber * k);
                        End = Start + SampleCount;
                        if (End > k * TheCyclesPerRecord)
                        {
                            Remainder = End - k * TheCyclesPerRecord;
                            End = k * TheCyclesPerRecord;
                        }
                        else
                        {
                            Remainder = 0;
                        }

                    }

                    rt = Start;
                    while (rt < End)
                    {
                        // Indexes channels 1 and 2 directly; sources with fewer than three
                        // voltage channels were returned above.
                        Xa_t.Add(alldata[0][rt]);
                        Xb_t.Add(alldata[1][rt]);
                        Xc_t.Add(alldata[2][rt]);
                        rt++;
                    }

                    // Only a completed window is analysed; an incomplete one sets cycle past End,
                    // which leaves this record.
                    if (Remainder == 0)
                    {
                        // A window that reaches the boundary offset in the boundary record, or any
                        // window past that record, completes the block and stops further windows
                        // in this record.
                        if ((CurrentIndex == TempWeek && End >= TempWeek2) || CurrentIndex > TempWeek)
                        {
                            BlockComplete = true;
                        }
                        else
                        {
                            BlockComplete = false;
                        }

                        Xa = Xa_t.ToArray(); ;
                        Xb = Xb_t.ToArray();
                        Xc = Xc_t.ToArray();

                        Xa_t.Clear();
                        Xb_t.Clear();
                        Xc_t.Clear();
                        if (FirstIteration)
                        {
                            pftemp = new float[Xa.Length];
                            Array.Copy(Xa, pftemp, Xa.Length);

                            pftemp2 = new float[Xb.Length];
                            Array.Copy(Xb, pftemp2, Xb.Length);

                            pftemp3 = new float[Xc.Length];
                            Array.Copy(Xc, pftemp3, Xc.Length);

                            FirstIteration = false;
                        }

                        // Sine and cosine sums at the fundamental: TheHarmonicNumber cancels
                        // between the numerator and SampleCount, so the angle advances 360 / k
                        // degrees per sample, 5.625 with k = 64.
                        for (int ind = 0; ind < SampleCount; ind++)
                        {
                            float Delta_Theta = Convert.ToSingle(TheHarmonicNumber * ind * 360) / Convert.ToSingle(SampleCount);
                            double sinDelta_Theta = MathHelper.Sin(Delta_Theta);
                            double cosDelta_Theta = MathHelper.Cos(Delta_Theta);
                            Phasors[0][0] = Phasors[0][0] + (float)(Xa[ind] * sinDelta_Theta); Phasors[0][1] = Phasors[0][1] + (float)(Xa[ind] * cosDelta_Theta);
                            Phasors[1][0] = Phasors[1][0] + (float)(Xb[ind] * sinDelta_Theta); Phasors[1][1] = Phasors[1][1] + (float)(Xb[ind] * cosDelta_Theta);
                            Phasors[2][0] = Phasors[2][0] + (float)(Xc[ind] * sinDelta_Theta); Phasors[2][1] = Phasors[2][1] + (float)(Xc[ind] * cosDelta_Theta);
                        }

                        for (int ind = 0; ind < Phasors.Count; ind++)
                        {
                            Phasors[ind][0] = Phasors[ind][0] / TheSampleAmount;
                            Phasors[ind][1] = Phasors[ind][1] / TheSampleAmount;
                        }

                        // The transform returns three parts; the ratios of part 2 and of part 0 to
                        // part 1 are stored as percentages, each capped at 100.
                        FortescueParts = IECTransformHelper.Fortesque_Transform(Phasors);

                        TheDestination[CurrentIndex - 1 + TheRecordAmount] = Convert.ToSingle(FortescueParts[2] / FortescueParts[1] * 100);
                        if (TheDestination[CurrentIndex - 1 + TheRecordAmount] > 100)
                        {
                            TheDestination[CurrentIndex - 1 + TheRecordAmount] = 100;
                        }
                        TheDestination[CurrentIndex - 1 + TheRecordAmount * 4] = Convert.ToSingle(FortescueParts[0] / FortescueParts[1] * 100);
                        if (TheDestination[CurrentIndex - 1 + TheRecordAmount * 4] > 100)
                        {
                            TheDestination[CurrentIndex - 1 + TheRecordAmount * 4] = 100;
                        }

                        // Each ratio is squared into three running sums: the current 15-window
                        // group (IEC), the current block, and, while Count_Each is nonzero, the
                        // group split by the last boundary (GS).
                        SumOfSquares_NER_Each_IEC = SumOfSquares_NER_Each_IEC + TheDestination[CurrentIndex - 1 + TheRecordAmount] * TheDestination[CurrentIndex - 1 + TheRecordAmount];
                        SumOfSquares_PER_Each_IEC = SumOfSquares_PER_Each_IEC + TheDestination[CurrentIndex - 1 + TheRecordAmount * 4] * TheDestination[CurrentIndex - 1 + TheRecordAmount * 4];

                        SumOfSquares_NER = SumOfSquares_NER + TheDestination[CurrentIndex - 1 + TheRecordAmount] * TheDestination[CurrentIndex - 1 + TheRecordAmount];
                        SumOfSquares_PER = SumOfSquares_PER + TheDestination[CurrentIndex - 1 + TheRecordAmount * 4] * TheDestination[CurrentIndex - 1 + TheRecordAmount * 4];

                        Count_NER++;
                        Count_PER++;

                        if (Count_Each != 0)
                        {
                            SumOfSquares_NER_Each_GS = SumOfSquares_NER_Each_GS + TheDestination[CurrentIndex - 1 + TheRecordAmount] * TheDestination[CurrentIndex - 1 + TheRecordAmount];
                            SumOfSquares_PER_Each_GS = SumOfSquares_PER_Each_GS + TheDestination[CurrentIndex - 1 + TheRecordAmount * 4] * TheDestination[CurrentIndex - 1 + TheRecordAmount * 4];
                            Count_Each = Count_Each + 1;
                        }

                        // After 15 windows (150 or 180 cycles, 3 s at 50 or 60 Hz), the group's
                        // RMS is written over records NERStart through the current one, and the
                        // next group starts at the following record.
                        if (Count_NER == 15)
                        {
                            SumOfSquares_NER_Each_IEC = (float)Math.Sqrt(SumOfSquares_NER_Each_IEC / Count_NER);
                            SumOfSquares_PER_Each_IEC = (float)Math.Sqrt(SumOfSquares_PER_Each_IEC / Count_NER);
                            for (int TempInd = NERStart; TempInd <= CurrentIndex; TempInd++)
                            {
                                TheDestination[TempInd - 1 + TheRecordAmount * 2] = SumOfSquares_NER_Each_IEC;
                                TheDestination[TempInd - 1 + TheRecordAmount * 5] = SumOfSquares_PER_Each_IEC;
                            }
                            NERStart = CurrentIndex + 1;
                            Count_NER = 0;
                            SumOfSquares_NER_Each_IEC = SumOfSquares_PER_Each_IEC = 0F;
                        }

                        else if (Count_Each == 15)
                        {
                            // A group split by a boundary closes once its windows before and after
                            // the boundary total 15; its RMS covers records from NERStart up to
                            // the boundary record.
                            SumOfSquares_NER_Each_GS = (float)Math.Sqrt(SumOfSquares_NER_Each_GS / Count_Each);
                            SumOfSquares_PER_Each_GS = (float)Math.Sqrt(SumOfSquares_PER_Each_GS / Count_Each);
                            for (int Tempx = NERStart; Tempx <= PERStart; Tempx++)
                            {
                                TheDestination[Tempx - 1 + TheRecordAmount * 2] = SumOfSquares_NER_Each_GS;
                                TheDestination[Tempx - 1 + TheRecordAmount * 5] = SumOfSquares_PER_Each_GS;
                            }
                            NERStart = PERStart + 1;
                            SumOfSquares_NER_Each_GS = SumOfSquares_PER_Each_GS = Count_Each = 0;
                        }

                        // The next window starts where this one ended.
                        Start = End;
                        cycle = Start;
                    }
                    else
                    {
                        cycle = End + 1;
                    }
                }  // while cycle

                // Cancelling returns null instead of a partial array.
                if (pf.Cancelled)
                {
                    return null;
                }
                else
                {
                    pf.ReportSpecific((double)CurrentIndex / (double)TheRecordAmount, IECFunctions.ActionType.ComputingVUnbalance);
                }

                CurrentIndex += 1;
            }

			return TheDestination;
		}
    }
}
