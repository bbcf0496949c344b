using PQD_Library;
using PQProFramework.Data;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSS;
using PQProFramework.Data.RMSRecordStructs;
using PQProFramework.Data.RMSRecordStructs.TSS;
using PQProFramework.Helpers;
using PQProFramework.Mathematics;
using PowerView2.Constants;
using PowerView2.Files;
using PowerView2.Files.FileHelpers;
using PowerView2.RMSRecords;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Records.RMSRecords
{
    public class RMSRecordEPSD : RMSRecord
    {
        public const uint FillerIndicator = 0xffffffff;
        public RMSRecordStructTSS m_DataStruct;
        public Byte[] m_WaveFormDataBuffer;
        public TSSFile m_File;
        public HeadersInfoTSS m_HeadersInfo;
        public bool IsMarkerForEnd;

        public RMSRecordEPSD(int number, byte[] data, TSSFile file) : 
            base(number, file.HeadersInfo) 
        {
            m_File = file;
            m_HeadersInfo = file.HeadersInfo;

            // The first 512 bytes are the fixed RMS header, and everything after them is waveform
            // samples. The data passed in must be at least 512 bytes long, or the copy throws.
            var RMSRecordStructBytes = new byte[512];
            Array.Copy(data, RMSRecordStructBytes, RMSRecordStructBytes.Length);
            m_DataStruct = EndianConverter.BytesToStruct<RMSRecordStructTSS>(RMSRecordStructBytes);
            // An all-zero 512-byte header marks the end of the recorded data. This check must read
            // the raw bytes because a zeroed struct cannot be told apart after conversion.
            IsMarkerForEnd = RMSRecordStructBytes.All(Byte => Byte == 0);
            m_WaveFormDataBuffer = new byte[data.Length - RMSRecordStructBytes.Length];
            Array.Copy(data, RMSRecordStructBytes.Length, m_WaveFormDataBuffer, 0, m_WaveFormDataBuffer.Length);
            // A record number of all ones marks filler. Every reader then returns -999 in each
            // slot instead of decoding.
            Filler = m_DataStruct.RecordNumber == FillerIndicator;
        }

        /// <summary>
        /// NaN maps to 1, and values are clamped to [-1, 1] so that rounding in the power ratio
        /// cannot push a factor out of range.
        /// </summary>
        private float ProcessPowerFactor(float ThePowerFactor)
        {
            float TheFinalPowerFactor = ThePowerFactor;
            if (float.IsNaN(TheFinalPowerFactor))
            {
                TheFinalPowerFactor = 1.0f;
            }
            if (TheFinalPowerFactor < -1)
            {
                TheFinalPowerFactor = -1;
            }
            if (TheFinalPowerFactor > 1)
            {
                TheFinalPowerFactor = 1;
            }
            return TheFinalPowerFactor;
        }
        /// <summary>
        /// Splits the waveform into NumWavesPerRecord cycles of GetNumSamplesPerCycle samples each
        /// and reduces every cycle with the callback. The input must hold at least cycles × samples
        /// values. With zero cycles, Min, Average and Max throw on the empty list.
        /// </summary>
        private void ProcessWaveform(float[] TheWaveform, Func<float[], float> TheCallback, out float TheMinimum, out float TheAverage, out float TheMaximum)
        {
            var TheNumberOfSamplesPerCycle = m_File.GetNumSamplesPerCycle();
            var TheNumberOfWaves = m_File.NumWavesPerRecord();
            var TheRawWaveform = new float[TheNumberOfSamplesPerCycle];
            var TheResults = new List<float>();
            for (var TheWave = 0; TheWave < TheNumberOfWaves; TheWave++)
            {
                // One buffer is reused for every cycle, so the callback must not keep the array it
                // is given.
                Array.Copy(TheWaveform, TheNumberOfSamplesPerCycle * TheWave, TheRawWaveform, 0, TheNumberOfSamplesPerCycle);
                TheResults.Add(TheCallback(TheRawWaveform));
            }
            TheMinimum = TheResults.Min();
            TheAverage = TheResults.Average();
            TheMaximum = TheResults.Max();
        }
        private void ComputeTHDValues(Func<RMSRecordEPSD, float[]> GetData, out float TheMinimum, out float TheAverage, out float TheMaximum)
        {
            // The record is fetched again from the file by its own number, and the returned record
            // must be of this type or the cast throws. Only one cycle's THD is computed, so the
            // minimum, average and maximum are all the same value.
            var TheRecord = (RMSRecordEPSD)m_File.GetRMSRecord(Number, true);
            var TheCurrentsPerCycleArray = GetData(TheRecord);
            TheAverage = THDHelper.GetCycleTHD(TheCurrentsPerCycleArray, m_File.GetNumSamplesPerCycle());
            TheMinimum = TheAverage;
            TheMaximum = TheAverage;
        }
        public int GetFileNumber()
        {
            return (int)m_DataStruct.FileNumber;
        }

        // Reads the line to line voltage for a pair of channels (Channel.A, Channel.B, float).
        // Returns the minimum, average and maximum.
        public float[] ReadLLVoltage(Channel FirstChannel, Channel SecondChannel, float VoltageScale)
        {
            float[] TheResult = null;
            if (Filler == false)
            {
                if (FirstChannel == Channel.A && SecondChannel == Channel.B)
                {
                    // Voltage RMS fields are multiplied by the scale directly, with no fixed
                    // divisor, unlike currents.
                    var TheMinimum = m_DataStruct.V12RMS.Min * VoltageScale;
                    var TheAverage = m_DataStruct.V12RMS.Avg * VoltageScale;
                    var TheMaximum = m_DataStruct.V12RMS.Max * VoltageScale;
                    TheResult = new float[] { TheMinimum, TheAverage, TheMaximum };
                }
                else if (FirstChannel == Channel.B && SecondChannel == Channel.C)
                {
                    var TheMinimum = m_DataStruct.V23RMS.Min * VoltageScale;
                    var TheAverage = m_DataStruct.V23RMS.Avg * VoltageScale;
                    var TheMaximum = m_DataStruct.V23RMS.Max * VoltageScale;
                    TheResult = new float[] { TheMinimum, TheAverage, TheMaximum };
                }
                else if (FirstChannel == Channel.C && SecondChannel == Channel.A)
                {
                    var TheMinimum = m_DataStruct.V31RMS.Min * VoltageScale;
                    var TheAverage = m_DataStruct.V31RMS.Avg * VoltageScale;
                    var TheMaximum = m_DataStruct.V31RMS.Max * VoltageScale;
                    TheResult = new float[] { TheMinimum, TheAverage, TheMaximum };
                }
            }
            else
            {
                TheResult = new float[] { -999f, -999f, -999f };
            }
            return TheResult;
        }


        public override bool IsGood()
        {
            // A record counts as good only if at least one waveform byte is non-zero. The header
            // alone is not checked.
            return m_WaveFormDataBuffer.Any(Value => Value != 0);
        }

        // THis is related to 177 file structure ppsCounter and it's always return 0
        public override uint getPPScounter()
        {
            return (uint)0;
        }

        // This is related to 177 file structure ppsCounter and it's always return 0
        public override uint getPPScounter_prev()
        {
            return (uint)0;
        }

        // This is to get the n channel AC voltage information for a record during the time
        // of the 1P capture. The array length will be the number of channels *3 as we need the
        // min max and average.
        //
        // float vScale = the voltage scale for the connection. The scale compensates for the PT (potential transformer)
        // int numChannels = the number of channels is actually from the file header info
        // float i4Scale = not used by this record type
        public override float[] ReadACVoltage(float vScale, int numChannels, float i4Scale)
        {
            // Slots after the third channel stay 0 because only three voltages are stored.
            var RetVals = new float[numChannels * 3]; // We need min, max, average output
            if (Filler == false)
            {
                // Sets the index accordingly
                RetVals[0] = m_DataStruct.V1RMS.Min * vScale;
                RetVals[1] = m_DataStruct.V1RMS.Avg * vScale;
                RetVals[2] = m_DataStruct.V1RMS.Max * vScale;
                if (numChannels > 1)
                {
                    RetVals[3] = m_DataStruct.V2RMS.Min * vScale;
                    RetVals[4] = m_DataStruct.V2RMS.Avg * vScale;
                    RetVals[5] = m_DataStruct.V2RMS.Max * vScale;
                    if (numChannels > 2)
                    {
                        RetVals[6] = m_DataStruct.V3RMS.Min * vScale;
                        RetVals[7] = m_DataStruct.V3RMS.Avg * vScale;
                        RetVals[8] = m_DataStruct.V3RMS.Max * vScale;
                    }
                }
            }
            else
            {
                for (var Index = 0; Index < RetVals.Length; Index++)
                {
                    RetVals[Index] = -999f;
                }
            }
            return RetVals;
        }

        // Analogous to the ReadAVoltage, this is to get the AC Current, except it also has to return
        // a MIN MAX and AVERAGE.
        //
        // float ICale = this is a scale for the arguments. It's mostly used for compensating
        //               the CT (current transformer) voltage
        // int numChannels = the number of channels in current, is from the headers
        // float i4Scale = scaling factor for the fourth channel
        // I4Mode i4Mode = not used by this record type
        public override float[] ReadACCurrent(float iScale, int numChannels, float i4Scale, I4Mode i4Mode)
        {
            var InvalidI3 = m_HeadersInfo.InvalidI3;
            var RetVals = new float[numChannels * 3]; // We need min, max, average output
            if (Filler == false)
            {
                // Sets the index accordingly
                RetVals[0] = (float)m_DataStruct.I1RMS.Min / 100.0f * iScale;
                RetVals[1] = (float)m_DataStruct.I1RMS.Avg / 100.0f * iScale;
                RetVals[2] = (float)m_DataStruct.I1RMS.Max / 100.0f * iScale;
                if (numChannels > 1) // Only two channels have been measured.
                {
                    RetVals[3] = (float)m_DataStruct.I2RMS.Min / 100.0f * iScale;
                    RetVals[4] = (float)m_DataStruct.I2RMS.Avg / 100.0f * iScale;
                    RetVals[5] = (float)m_DataStruct.I2RMS.Max / 100.0f * iScale;
                    if (numChannels > 2) // Channel 3 is configured.
                    {
                        RetVals[6] = (float)m_DataStruct.I3RMS.Min / 100.0f * iScale;
                        RetVals[7] = (float)m_DataStruct.I3RMS.Avg / 100.0f * iScale;
                        RetVals[8] = (float)m_DataStruct.I3RMS.Max / 100.0f * iScale;
                        // An invalid I3 is reported as zeros even though its raw values were read.
                        if (InvalidI3) // Ensures its 0
                        {
                            RetVals[6] = 0;
                            RetVals[7] = 0;
                            RetVals[8] = 0;
                        }
                        if (numChannels > 3)
                        {
                            RetVals[9] = (float)m_DataStruct.I4RMS.Min / 100.0f * i4Scale;
                            RetVals[10] = (float)m_DataStruct.I4RMS.Avg / 100.0f * i4Scale;
                            RetVals[11] = (float)m_DataStruct.I4RMS.Max / 100.0f * i4Scale;
                        }
                    }
                }
            }
            else
            {
                for (var Index = 0; Index < RetVals.Length; Index++)
                {
                    RetVals[Index] = -999f;
                }
            }
            return RetVals;
        }

        // This method reads the THDI across 9 buckets to go towards to display
        // the report
        //
        // int numChannels = picked from the file header.
        public override float[] ReadTHDI(int numChannels)
        {
            var InvalidI3 = m_HeadersInfo.InvalidI3;
            var I4Scale = m_File.GetI4Scale();
            // numChannels * 3 because we need to capture the minimum, average, and maximum
            var RetVals = new float[numChannels * 3];
            if (Filler == false)
            {
                // THD values are stored in tenths of a percent. Example: 35 gives 3.5.
                RetVals[0] = m_DataStruct.I1THD.Min / 10.0f;
                RetVals[1] = m_DataStruct.I1THD.Avg / 10.0f;
                RetVals[2] = m_DataStruct.I1THD.Max / 10.0f;
                if (numChannels > 1)
                {
                    RetVals[3] = m_DataStruct.I2THD.Min / 10.0f;
                    RetVals[4] = m_DataStruct.I2THD.Avg / 10.0f;
                    RetVals[5] = m_DataStruct.I2THD.Max / 10.0f;
                    if (numChannels > 2)
                    {
                        RetVals[6] = m_DataStruct.I3THD.Min / 10.0f;
                        RetVals[7] = m_DataStruct.I3THD.Avg / 10.0f;
                        RetVals[8] = m_DataStruct.I3THD.Max / 10.0f;
                        if (InvalidI3)
                        {
                            RetVals[6] = 0;
                            RetVals[7] = 0;
                            RetVals[8] = 0;
                        }
                        if (numChannels > 3)
                        {
                            float TheMinimum, TheAverage, TheMaximum;
                            // The fourth channel has no stored THD in this record, so it is
                            // derived from the computed neutral waveform.
                            ComputeTHDValues(Record => Record.ReadWaveCurrent(Channel.D, I4Scale, true, I4Mode.Default), out TheMinimum, out TheAverage, out TheMaximum);
                            RetVals[9] = TheMinimum;
                            RetVals[10] = TheAverage;
                            RetVals[11] = TheMaximum;
                        }
                    }
                }
            }
            else
            {
                for (var PhaseIndex = 0; PhaseIndex < RetVals.Length; PhaseIndex++)
                {
                    RetVals[PhaseIndex] = -999f;
                }
            }
            return RetVals;
        }

        // This method reads the THDV assuming 9 buckets to go towards report
        //
        // int numChannels = picked from the file header.
        public override float[] ReadTHDV(int numChannels)
        {
            // numChannels * 3 because we need to capture the minimum, average, and maximum
            var RetVals = new float[numChannels * 3];
            if (Filler == false)
            {
                RetVals[0] = m_DataStruct.V1THD.Min / 10.0f;
                RetVals[1] = m_DataStruct.V1THD.Avg / 10.0f;
                RetVals[2] = m_DataStruct.V1THD.Max / 10.0f;
                if (numChannels > 1)
                {
                    RetVals[3] = m_DataStruct.V2THD.Min / 10.0f;
                    RetVals[4] = m_DataStruct.V2THD.Avg / 10.0f;
                    RetVals[5] = m_DataStruct.V2THD.Max / 10.0f;
                    if (numChannels > 2)
                    {
                        RetVals[6] = m_DataStruct.V3THD.Min / 10.0f;
                        RetVals[7] = m_DataStruct.V3THD.Avg / 10.0f;
                        RetVals[8] = m_DataStruct.V3THD.Max / 10.0f;
                    }
                }
            }
            else
            {
                for (var PhaseIndex = 0; PhaseIndex < RetVals.Length; PhaseIndex++)
                {
                    RetVals[PhaseIndex] = -999f;
                }
            }
            return RetVals;
        }

        public override float[] ReadAPower(float scale, int numChan)
        {
            float[] retVals = new float[numChan];
            if (Filler == false)
            {
                // The layout is per-phase values followed by a total in the last slot. With
                // numChan 2, only phase 1 is read, and slot 1 then gets the total, which equals
                // phase 1. With numChan 4, phases 1–3 fill slots 0–2 and slot 3 holds their sum.
                // With numChan 3, slot 1 is filled and then the total goes into slot 2. A numChan
                // of 1 overwrites slot 0 with itself.
                retVals[0] = (float)(m_DataStruct.kVA1) / 1000.0f * scale;
                float totalKVA = retVals[0];
                if (numChan > 2)
                {
                    retVals[1] = (float)(m_DataStruct.kVA2) / 1000.0f * scale;
                    totalKVA += retVals[1];
                    if (numChan > 3)
                    {
                        retVals[2] = (float)(m_DataStruct.kVA3) / 1000.0f * scale;
                        totalKVA += retVals[2];
                    }
                }
                retVals[numChan - 1] = totalKVA;
            }
            else
            {
                for (int i = 0; i < retVals.Length; ++i) retVals[i] = -999f;
            }
            return retVals;
        }
        public override float[] ReadRPower(float scale, int numChan)
        {
            float[] retVals = new float[numChan];
            if (Filler == false)
            {
                // Same layout as ReadAPower: per-phase real power first, the sum in the last slot,
                // and raw values in thousandths scaled by the caller's factor.
                retVals[0] = m_DataStruct.kW1 / 1000.0f * scale;
                float totalW = retVals[0];
                if (numChan > 2)
                {
                    retVals[1] = m_DataStruct.kW2 / 1000.0f * scale;
                    totalW += retVals[1];
                    if (numChan > 3)
                    {
                        retVals[2] = m_DataStruct.kW3 / 1000.0f * scale;
                        totalW += retVals[2];
                    }
                }
                retVals[numChan - 1] = totalW;
            }
            else
            {
                for (int i = 0; i < retVals.Length; ++i) retVals[i] = -999f;
            }
            return retVals;
        }
        public override float[] ReadPowerFactor(float powScale, int numChan, bool oneMiddle)
        {
            var r = ReadRPower(powScale, numChan);
            var a = ReadAPower(powScale, numChan);
            float[] retVals = new float[numChan];
            if (Filler == false)
            {
                if (oneMiddle == true) //1MIDDLE 2.05
                {
                    for (int i = 0; i < numChan; ++i)
                    {
                        short pf = 0;
                        if (i == 0)
                            pf = m_DataStruct.PF1;
                        else if (i == 1)
                            pf = m_DataStruct.PF2;
                        else if (i == 2)
                            pf = m_DataStruct.PF3;

                        // Raw power factor is stored around 1000, and the sign comes from which
                        // side of 1000 the value lies. Example: 1200 gives 1 - (2 - 1.2) = 0.2,
                        // 800 gives -(1 - 0.8) = -0.2, and exactly 1000 gives 0. The slot holds
                        // the distance from unity, not a cosine.
                        if (pf > 1000.0)
                            retVals[i] = 1.0f - (2.0f - ((float)pf / 1000.0f));
                        else if (pf < 1000)
                            retVals[i] = -1.0f * (1.0f - ((float)pf / 1000.0f));
                        else retVals[i] = 0.0f;
                    }
                    // Only the first numChan - 1 slots are per-phase, and the last slot is
                    // overwritten with the combined value. Slots for phase 3 and up keep their
                    // PF3-based value only when numChan is larger than 3.
                    if (numChan > 1)
                    {
                        // The way the code is structured, we need to reconstruct the numbers.
                        float[] Adjusted = new float[numChan - 1];
                        float[] Active = new float[numChan - 1];
                        float[] TotalA = new float[numChan - 1];
                        for (int i = 0; i < Adjusted.Length; i++)
                        {
                            // The stored slot holds 1 - |PF|, so cosTheta rebuilds |PF|, floored
                            // at 0. Example: a slot of 0.2 gives cosTheta 0.8. Apparent power
                            // times cosTheta is the active part, and the sine part takes the
                            // slot's sign so the total can be signed.
                            float cosTheta = Math.Max(1 - Math.Abs(retVals[i]), 0.0f);
                            Adjusted[i] = (float)(a[i] * cosTheta);
                            Active[i] = (float)(a[i] * Math.Sin(Math.Acos(cosTheta)) * Math.Sign(retVals[i]));
                            TotalA[i] = a[i];
                        }

                        // The total is the sum of active parts over the sum of apparent power
                        // across the phases. It is then turned back into the same 1 - |PF| form
                        // with the sign of the summed sine parts. Example: two phases of 10 kVA at
                        // cosTheta 0.8 and 0.6 give 14/20 = 0.7, which is stored as 0.3. If all
                        // apparent power is zero, the division gives NaN.
                        float TotalAdjusted = Adjusted.Sum() / TotalA.Sum();
                        retVals[retVals.Length - 1] = (float)(1 - Math.Abs(TotalAdjusted)) * Math.Sign(Active.Sum());
                    }
                }
                else
                {
                    // The last slot is the total, computed from the summed real and apparent power
                    // that ReadRPower and ReadAPower put in their last slot.
                    for (int i = 0; i < numChan-1; ++i)
                    {
                        // A zero apparent power gives NaN or infinity here. ProcessPowerFactor
                        // maps NaN to 1 and clamps infinities to ±1.
                        retVals[i] = ProcessPowerFactor(r[i] / a[i]);
                    }
                    retVals[retVals.Length-1] = ProcessPowerFactor(r.Last() / a.Last());
                }
            }
            else
            {
                for (int i = 0; i < retVals.Length; ++i) retVals[i] = -999f;
            }
            return retVals;
        }

        // This is to get the VUB or Unbalance Voltage from the RMS calculation
        public override float[] ReadUnbalV()
        {
            // VUB.Avg output is in 10th of value.
            float[] retVals = new float[3];
            if (Filler == false)
            {
                // Stored in tenths. Example: 12 gives 1.2.
                retVals[0] = m_DataStruct.VUB.Min / 10.0f;
                retVals[1] = m_DataStruct.VUB.Avg / 10.0f;
                retVals[2] = m_DataStruct.VUB.Max / 10.0f;
            }
            else
            {
                for (int i = 0; i < retVals.Length; ++i) retVals[i] = -999f;
            }
            return retVals;
        }

        // This is to get the IUB or Unbalance Current from the RMS calculation
        public override float[] ReadUnbalI()
        {
            // IUB.Avg output is in 10th of value.
            float[] retVals = new float[3];
            if (Filler == false)
            {
                retVals[0] = m_DataStruct.IUB.Min / 10.0f;
                retVals[1] = m_DataStruct.IUB.Avg / 10.0f;
                retVals[2] = m_DataStruct.IUB.Max / 10.0f;
            }
            else
            {
                for (int i = 0; i < retVals.Length; ++i) retVals[i] = -999f;
            }
            return retVals;
        }

        // This method will extract the frequency from the PeriodCount.
        public override float[] ReadFrequency()
        {
            float[] retVals = new float[3];
            if (Filler == false)
            {
                // PeriodCount is in 500 ns ticks, so frequency is 1 / (count * 500e-9). Example: a
                // count of 33333 gives about 60.0 Hz. A larger count means a lower frequency, so
                // Max feeds the minimum slot here and Min feeds the maximum slot below. A zero
                // count gives infinity.
                retVals[0] = 1.0f / (m_DataStruct.PeriodCount.Max * (500e-9f));
                retVals[1] = 1.0f / (m_DataStruct.PeriodCount.Avg * (500e-9f));
                retVals[2] = 1.0f / (m_DataStruct.PeriodCount.Min * (500e-9f));
            }
            else
            {
                for (int i = 0; i < retVals.Length; ++i) retVals[i] = -999f;
            }
            return retVals;
        }


        // This is to read the wave voltage
        // The arguments taken are......
        // 1. A PQProFramework.Data.Info.Channel instance
        // 2. The voltage scalar which has been reduced by the PT (Potential Transformers), which may or
        //    or may not be there.
        // 3. A boolean; when it is false the scale is divided by ROOT2.
        //
        public override float[] ReadWaveVoltage(Channel channel, float vScale, bool factorRoot2)
        {
            // Samples are 16-bit values 2 bytes apart, read from the channel's base offset. The
            // buffer must cover BaseIndex + 2 × NumSamplesPerCycle bytes.
            var BaseIndex = (int)m_HeadersInfo.GetWaveformDataVoltageBaseIndex(channel);
            float[] retVals = new float[m_HeadersInfo.NumSamplesPerCycle];
            if (Filler == false)
            {
                vScale *= ((float)m_HeadersInfo.GetVoltageFactor());
                if (factorRoot2 == false)
                {
                    // Dividing by root 2 converts a peak-scaled value into an RMS-scaled one.
                    vScale /= MathHelper.ROOT2;
                }
                for (int i = 0; i < retVals.Length; ++i)
                {
                    retVals[i] = ByteHelper.ReadTSSInt16(BaseIndex + i * 2, m_WaveFormDataBuffer) * vScale;
                }
            }
            else
            {
                // The filler loop runs over NumWaveSamplesPerChannel while the array is sized by
                // NumSamplesPerCycle, so the two header values must agree.
                for (int i = 0; i < m_HeadersInfo.NumWaveSamplesPerChannel; ++i)
                {
                    retVals[i] = -999f;
                }
            }
            return retVals; // Should be the total number of samples per cycle wide
        }

        // Not supported for this record type.
        public override float[] ReadDecimatedWaveVoltage(Channel channel, float vScale, bool factorRoot2, int decimatedSamplesPerCycle)
        {
            throw new NotSupportedException();
        }


        // This is to read the wave voltage for the line to line, as the difference of the two
        // channels' samples.
        public override float[] ReadWaveLLVoltage(Channel ch1, Channel ch2, float vScale, bool factorRoot2)
        {
            var BaseIndex1 = (int)m_HeadersInfo.GetWaveformDataVoltageBaseIndex(ch1);
            var BaseIndex2 = (int)m_HeadersInfo.GetWaveformDataVoltageBaseIndex(ch2);
            var retVals = new float[m_HeadersInfo.NumSamplesPerCycle];
            if (Filler == false)
            {
                vScale *= ((float)m_HeadersInfo.GetVoltageFactor());
                if (factorRoot2 == false)
                {
                    vScale /= MathHelper.ROOT2;
                }
                // May need to apply a function to compensate for odd samples
                for (int Index = 0; Index < retVals.Length; Index++)
                {
                    // The raw samples are subtracted before scaling, so both channels share the
                    // same factor.
                    var Diffs = (ByteHelper.ReadTSSInt16(BaseIndex1 + Index * 2, m_WaveFormDataBuffer) - ByteHelper.ReadTSSInt16(BaseIndex2 + Index * 2, m_WaveFormDataBuffer));
                    retVals[Index] = Diffs * vScale;
                }
            }
            else
            {

                for (int i = 0; i < m_HeadersInfo.NumWaveSamplesPerChannel; ++i)
                {
                    retVals[i] = -999f;
                }
            }
            return retVals;
        }

        // This is to read the wave current 
        // The arguments taken are......
        // 1. A PQProFramework.Data.Info.Channel instance
        // 2. The current scalar which compensates for the CT (current transformer), which may or
        //    or may not be there.
        // 3. A boolean; when it is false the scale is divided by ROOT2.

        // I4Mode i4Mode = not used by this record type
        public override float[] ReadWaveCurrent(Channel channel, float iScale, bool factorRoot2, I4Mode i4Mode)
        {
            {
                float[] retVals = new float[m_HeadersInfo.NumSamplesPerCycle];
                var InvalidI3 = m_HeadersInfo.InvalidI3;
                if (Filler == false)
                {

                    // This determines whether it's the math channel or not.
                    if (channel == Channel.D)
                    {
                        // Channel D is not sampled. It is rebuilt as the negated sum of A, B and
                        // C, which treats the three phase currents plus the neutral current as
                        // summing to zero. The recursive calls use the same scale and root-2 flag.
                        var WaveCurrentA = ReadWaveCurrent(Channel.A, iScale, factorRoot2, I4Mode.Default);
                        var WaveCurrentB = ReadWaveCurrent(Channel.B, iScale, factorRoot2, I4Mode.Default);
                        var WaveCurrentC = ReadWaveCurrent(Channel.C, iScale, factorRoot2, I4Mode.Default);

                        for (int Index = 0; Index < retVals.Length; Index++)
                        {
                            retVals[Index] = -(WaveCurrentA[Index] + WaveCurrentB[Index] + WaveCurrentC[Index]);
                        }
                        return retVals;
                    }
                    else if (channel == Channel.C && InvalidI3 == true)
                    {
                        // Ensures the result is 0
                    }
                    else
                    {
                        // This factor comes from the record struct, while voltages use a factor
                        // from the file headers.
                        var currentFactor = m_DataStruct.GetCurrentFactor();
                        var BaseIndex = (int)m_HeadersInfo.GetWaveformDataCurrentBaseIndex(channel);

                        if (factorRoot2 == false)
                        {
                            iScale /= MathHelper.ROOT2;
                        }

                        // May need to apply a function to compensate for odd samples
                        for (int Index = 0; Index < retVals.Length; Index++)
                        {
                            retVals[Index] = ByteHelper.ReadTSSInt16(BaseIndex + Index * 2, m_WaveFormDataBuffer) * currentFactor * iScale;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_HeadersInfo.NumWaveSamplesPerChannel; ++i)
                    {
                        retVals[i] = -999f;
                    }
                }
                return retVals;
            }
        }

        // Not supported for this record type.
        public override float[] ReadDecimatedWaveCurrent(Channel channel, float iScale, bool factorRoot2, I4Mode i4Mode, int decimatedSamplesPerCycle)
        {
            throw new NotSupportedException();
        }

        // Method to get the fundamentals for the current based on working with current waveform
        // int harmonic = the value 1
        // float scale = scaling factor for I1 - I3
        // float scale4 = scaling factor for I4
        // int numWaves = not used by this record type
        // I4Mode i4Mode = mode passed on for the fourth channel
        public override float[] GetCurrentFundamentals(int harmonic, float scale, float scale4, int numWaves, I4Mode i4Mode)
        {
            var NumIChan = m_HeadersInfo.numIChan;
            var RetArray = new float[NumIChan];
            if (Filler == false)
            {
                List<float[]> TheInstanceList = new List<float[]>();
                TheInstanceList.Add(ReadWaveCurrent(Channel.A, scale, false, I4Mode.Default));
                if (NumIChan > 1)
                {
                    TheInstanceList.Add(ReadWaveCurrent(Channel.B, scale, false, I4Mode.Default));
                    if (NumIChan > 2)
                    {
                        TheInstanceList.Add(ReadWaveCurrent(Channel.C, scale, false, I4Mode.Default));
                        if (NumIChan > 3)
                        {
                            TheInstanceList.Add(ReadWaveCurrent(Channel.D, scale4, false, i4Mode));
                        }
                    }
                }

                // Here is where we do the harmonics
                var TheComponents = MathHelper.CalcComponents(harmonic, m_HeadersInfo.NumSamplesPerCycle, TheInstanceList);
                for (int IChannelIndex = 0; IChannelIndex < TheComponents.Count; IChannelIndex++)
                {
                    RetArray[IChannelIndex] = (float)TheComponents[IChannelIndex].Magnitude();
                }
            }
            else
            {
                for (int i = 0; i < RetArray.Length; ++i)
                {
                    RetArray[i] = -999f;
                }
            }
            return RetArray;
        }

        // This method reads the average THD of I
        // int numChannels = number of channels from the file headers
        public override float[] ReadTHDIAvg(int numChannels)
        {
            float[] retVals = new float[numChannels];
            if (Filler == false)
            {
                retVals[0] = m_DataStruct.I1THD.Avg / 10.0f;
                if (numChannels > 1)
                {
                    retVals[1] = m_DataStruct.I2THD.Avg / 10.0f;
                    if (numChannels > 2)
                    {
                        retVals[2] = m_DataStruct.I3THD.Avg / 10.0f;
                        if (numChannels > 3)
                        {
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < retVals.Length; ++i) retVals[i] = -999f;
            }
            return retVals;
        }

        // This method extracts the kVAR based on the RMSRecordStructTSS. Scale based on the voltage scale. 
        public override float[] ReadKVAR(float scale, int numChannels)
        {
            float[] retVals = new float[numChannels];
            if (Filler == false)
            {
                // Same layout as ReadAPower: per-phase kVAR first, the sum in the last slot.
                retVals[0] = (float)(m_DataStruct.kVAR1) / 1000.0f * scale;
                float totalKVAR = retVals[0];
                if (numChannels > 2)
                {
                    retVals[1] = (float)(m_DataStruct.kVAR2) / 1000.0f * scale;
                    totalKVAR += retVals[1];
                    if (numChannels > 3)
                    {
                        retVals[2] = (float)(m_DataStruct.kVAR3) / 1000.0f * scale;
                        totalKVAR += retVals[2];
                    }
                }
                retVals[numChannels - 1] = totalKVAR;
            }
            else
            {
                for (int i = 0; i < retVals.Length; ++i) retVals[i] = -999f;
            }
            return retVals;
        }

        public override float[] ReadDCVoltage(float vScale, int numChannels, float v4Scale)
        {
            throw new NotSupportedException();
        }
        public override float[] ReadDCCurrent(float iScale, int numChannels, float i4Scale)
        {
            throw new NotSupportedException();
        }
        public override float ReadCh4KVAR(float scale)
        {
            throw new NotSupportedException();
        }
        public override double[] ReadPeriod()
        {
            throw new NotSupportedException();
        }
        public override float ReadR4Power(float scale)
        {
            throw new NotSupportedException();
        }
        public override float ReadA4Power(float scale)
        {
            throw new NotSupportedException();
        }
        public override float ReadPF4(float scale, bool oneMiddle)
        {
            throw new NotSupportedException();
        }

        public override float[] ReadDCHarmonic(float scale, float scale4, int numChan, bool volt, I4Mode i4Mode)
        {
            float[] retVals = new float[numChan];
            if (Filler == false)
            {
                // The channel index is cast directly to Channel, which relies on A, B, C and D
                // having the values 0 through 3. The average over one cycle gives the DC part.
                for (int i = 0; i < numChan; ++i)
                {
                    float[] readings;
                    if (volt == true)
                    {
                        if (i < 3)
                        {
                            readings = ReadWaveVoltage((Channel)i, scale, true);
                        }
                        else
                        {
                            readings = ReadWaveVoltage((Channel)i, scale4, true);
                        }
                    }
                    else
                    {
                        if (i < 3)
                        {
                            readings = ReadWaveCurrent((Channel)i, scale, true,I4Mode.Default);
                        }
                        else
                        {
                            readings = ReadWaveCurrent((Channel)i, scale4, true, i4Mode);
                        }
                    }
                    float totalVal = 0.0f;
                    for (int j = 0; j < m_HeadersInfo.NumWaveSamplesPerChannel; ++j)
                    {
                        totalVal += readings[j];
                    }
                    retVals[i] = totalVal / m_HeadersInfo.NumWaveSamplesPerChannel;
                }
            }
            else
            {
                for (int i = 0; i < retVals.Length; ++i) retVals[i] = -999f;
            }
            return retVals;
        }

        public override float[] ReadPST(int numChan)
        {
            throw new NotSupportedException();
        }
        public override float[] ReadPSTInst(int numChan)
        {
            throw new NotSupportedException();
        }
        public override float[] ReadPLT(int numChan)
        {
            throw new NotSupportedException();
        }
    }
}
