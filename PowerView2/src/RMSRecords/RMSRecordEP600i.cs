/*
 * Reads one record of a TSE data file. Each record is a fixed 224-byte header struct followed by
 * packed 12-bit waveform bytes. Summary reads (RMS min/avg/max, THD, power, unbalance, frequency)
 * scale fields of the decoded struct. Waveform reads decode the byte buffer two samples per three
 * bytes through ByteHelper.ReadTSEInt12. Several reads build on others: power factor comes from
 * ReadRPower and ReadAPower, KVAR from all three, and the channel 4 current waveform is derived
 * from channels 1 to 3. A filler record returns -999 in every output slot, and measurements this
 * format lacks throw NotSupportedException.
 */
using PQProFramework.Data;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSE;
using PQProFramework.Data.RMSRecordStructs.TSE;
using PQProFramework.Helpers;
using System.Collections.Generic;
using System.Linq;
using System;
using PQProFramework.Mathematics;
using PowerView2.Files.FileHelpers;

namespace PowerView2.RMSRecords
{
    // TSE data structure
    // (intended for use with EP600i)
    public class RMSRecordEP600i : RMSRecord
    {
        /// <summary>
        /// A header FileNumber equal to this value marks the record as filler; the constructor sets
        /// Filler from this comparison.
        /// </summary>
        public const ushort FillerIndicator = 0xFFFF;
        /// <summary>
        /// Decoded fixed header of the record, and the source of every summary value returned
        /// below.
        /// </summary>
        public RMSRecordStructTSE m_DataStruct;
        /// <summary>
        /// Raw packed waveform bytes that follow the header; the wave reads decode them and IsGood
        /// scans them.
        /// </summary>
        public byte[] m_WaveFormDataBuffer;
        /// <summary>
        /// Owning file, used for samples per cycle, waves per record, the I4 scale, and for
        /// re-fetching this record by Number in ComputeTHDValues.
        /// </summary>
        public TSEFile m_File;
        public HeadersInfoTSE m_HeadersInfo;

        /// <summary>
        /// data must hold at least 224 bytes, or the first copy throws; any bytes beyond the header
        /// become the waveform buffer.
        /// </summary>
        public RMSRecordEP600i(int number, byte[] data, TSEFile file)
            : base(number, file.HeadersInfo)
        {
            m_File = file;
            m_HeadersInfo = file.HeadersInfo;
            //get the struct information
            byte[] structBytes = new byte[224];
            Array.Copy(data, structBytes, structBytes.Length);
            // The header bytes are turned into the struct using the TSE byte-order conversion, so
            // field values below are already in host order.
            m_DataStruct = EndianConverter.BytesToStruct<RMSRecordStructTSE>(structBytes, RealTimeDataApplication.TSE);
            //get the wave data shape information
            m_WaveFormDataBuffer = new byte[data.Length - structBytes.Length];
            // Everything after the header is copied as waveform data; with exactly 224 input bytes
            // the buffer is empty and IsGood returns false.
            Array.Copy(data, structBytes.Length, m_WaveFormDataBuffer, 0, m_WaveFormDataBuffer.Length);
            //Set filler
            Filler = (m_DataStruct.FileNumber == FillerIndicator);
        }

        #region other

        /// <summary>
        /// Keeps a ratio in the range -1 to 1 and maps NaN to 1; for example 0/0 (NaN) gives 1, 1.3
        /// gives 1 and -4 gives -1.
        /// </summary>
        private float ProcessPowerFactor(float ThePowerFactor)
        {
            float power = ThePowerFactor;
            if (float.IsNaN(power))
                power = 1;

            if (power < -1)
                power = -1;
            if (power > 1)
                power = 1;
            return power;
        }

        /// <summary>
        /// Splits the waveform into NumWavesPerRecord consecutive cycles of GetNumSamplesPerCycle
        /// samples, runs the callback on each, and returns the smallest, mean and largest results.
        /// The waveform must hold cycles × samples values or the copy throws, and zero cycles makes
        /// Min throw on the empty list.
        /// </summary>
        private void ProcessWaveform(float[] TheWaveform, Func<float[], float> TheCallback, out float TheMinimum, out float TheAverage, out float TheMaximum)
        {
            int samplesPerCycle = m_File.GetNumSamplesPerCycle();
            int numCycles = m_File.NumWavesPerRecord();

            // One buffer is reused for every cycle, so a callback that keeps the array sees it
            // overwritten by the next cycle.
            float[] buf = new float[samplesPerCycle];

            List<float> results = new List<float>();
            for (int i = 0; i < numCycles; i++)
            {
                Array.Copy(TheWaveform, samplesPerCycle * i, buf, 0, samplesPerCycle);

                results.Add(TheCallback(buf));
            }

            TheMinimum = results.Min();
            TheAverage = results.Average();
            TheMaximum = results.Max();
        }

        /// <summary>
        /// Fetches this record again from the file by its Number, takes one array from it through
        /// GetData and computes a single THD with the file's samples per cycle, so minimum, average
        /// and maximum all come back equal.
        /// </summary>
        private void ComputeTHDValues(Func<RMSRecordEP600i, float[]> GetData, out float TheMinimum, out float TheAverage, out float TheMaximum)
        {
            RMSRecordEP600i record = (RMSRecordEP600i)m_File.GetRMSRecord(Number, true);

            float[] arr = GetData(record);

            TheAverage = THDHelper.GetCycleTHD(arr, m_File.GetNumSamplesPerCycle());

            TheMinimum = TheAverage;
            TheMaximum = TheAverage;
        }

        #endregion

        #region RMSRecord Overrides

        public int GetFileNumber()
        {
            return m_DataStruct.FileNumber;
        }

        /// <summary>
        /// Returns {min, avg, max} line-to-line RMS for the three ordered pairs 1-2, 2-3 and 3-1
        /// only; any other pair, including a reversed one such as Ch2 then Ch1, returns null for a
        /// non-filler record.
        /// </summary>
        public float[] ReadLLVoltage(Channel FirstChannel, Channel SecondChannel, float VoltageScale)
        {
            float[] LLRMS = null;
            if (Filler == false)
            {
                //there are only 3 possible LL configurations of the TSE channels
                if (FirstChannel == Channel.Ch1 && SecondChannel == Channel.Ch2)
                {
                    LLRMS = new float[] { m_DataStruct.LLV12Min * VoltageScale, m_DataStruct.LLV12Avg * VoltageScale, m_DataStruct.LLV12Max * VoltageScale };
                }
                else if (FirstChannel == Channel.Ch2 && SecondChannel == Channel.Ch3)
                {
                    LLRMS = new float[] { m_DataStruct.LLV23Min * VoltageScale, m_DataStruct.LLV23Avg * VoltageScale, m_DataStruct.LLV23Max * VoltageScale };
                }
                else if (FirstChannel == Channel.Ch3 && SecondChannel == Channel.Ch1)
                {
                    LLRMS = new float[] { m_DataStruct.LLV31Min * VoltageScale, m_DataStruct.LLV31Avg * VoltageScale, m_DataStruct.LLV31Max * VoltageScale };
                }
            }
            else
            {
                LLRMS = new float[] { -999f, -999f, -999f };
            }
            return LLRMS;
        }

        /// <summary>
        /// A record counts as good when at least one waveform byte is nonzero.
        /// </summary>
        public override bool IsGood() //Check to see if the record has good data or not
        {
            return m_WaveFormDataBuffer.Any(Value => Value != 0);
        }

        /// <summary>
        /// This format supplies no counter here; both counter reads return 0.
        /// </summary>
        public override uint getPPScounter()
        {
            return 0;
        }

        public override uint getPPScounter_prev()
        {
            return 0;
        }

        /// <summary>
        /// Output holds min, avg, max per channel in that order (channel 1 at 0-2, channel 2 at
        /// 3-5, channel 3 at 6-8); slots for a fourth channel stay 0. numChannels must be at least
        /// 1 since slot 0 is always written.
        /// </summary>
        public override float[] ReadACVoltage(float vScale, int numChannels, float i4Scale)
        {
            float[] rList = new float[numChannels * 3];
            if (Filler == false)
            {
                rList[0] = m_DataStruct.ACVoltageCh1Min * vScale;
                rList[1] = m_DataStruct.ACVoltageCh1Avg * vScale;
                rList[2] = m_DataStruct.ACVoltageCh1Max * vScale;

                if (numChannels > 1)
                {
                    rList[3] = m_DataStruct.ACVoltageCh2Min * vScale;
                    rList[4] = m_DataStruct.ACVoltageCh2Avg * vScale;
                    rList[5] = m_DataStruct.ACVoltageCh2Max * vScale;
                    if (numChannels > 2)
                    {
                        rList[6] = m_DataStruct.ACVoltageCh3Min * vScale;
                        rList[7] = m_DataStruct.ACVoltageCh3Avg * vScale;
                        rList[8] = m_DataStruct.ACVoltageCh3Max * vScale;
                    }

                }
            }
            else
            {
                for (int i = 0; i < rList.Length; i++)
                {
                    rList[i] = -999f;
                }
            }

            return rList;
        }

        /// <summary>
        /// Raw currents are stored in hundredths; for example a raw 1234 with iScale 2 gives 12.34
        /// × 2 = 24.68. Channels 1 to 3 use iScale and channel 4 uses i4Scale, with the same
        /// min/avg/max layout as ReadACVoltage.
        /// </summary>
        public override float[] ReadACCurrent(float iScale, int numChannels, float i4Scale, PowerView2.Constants.I4Mode i4Mode)
        {
            // When the header flags InvalidI3, channel 3's three values are forced to 0 after
            // being read.
            bool isOpenCT = m_HeadersInfo.InvalidI3;

            float[] rList = new float[numChannels * 3];

            if (Filler == false)
            {
                rList[0] = (float)m_DataStruct.ACCurrentCh1Min / 100.00f * iScale;
                rList[1] = (float)m_DataStruct.ACCurrentCh1Avg / 100.00f * iScale;
                rList[2] = (float)m_DataStruct.ACCurrentCh1Max / 100.00f * iScale;

                if (numChannels > 1)
                {
                    rList[3] = (float)m_DataStruct.ACCurrentCh2Min / 100.00f * iScale;
                    rList[4] = (float)m_DataStruct.ACCurrentCh2Avg / 100.00f * iScale;
                    rList[5] = (float)m_DataStruct.ACCurrentCh2Max / 100.00f * iScale;
                    if (numChannels > 2)
                    {
                        rList[6] = (float)m_DataStruct.ACCurrentCh3Min / 100.00f * iScale;
                        rList[7] = (float)m_DataStruct.ACCurrentCh3Avg / 100.00f * iScale;
                        rList[8] = (float)m_DataStruct.ACCurrentCh3Max / 100.00f * iScale;

                        if (isOpenCT)
                        {
                            rList[6] = 0;
                            rList[7] = 0;
                            rList[8] = 0;
                        }

                        if (numChannels > 3)
                        {
                            rList[9] = (float)m_DataStruct.ACCurrentCh4Min / 100.00f * i4Scale;
                            rList[10] = (float)m_DataStruct.ACCurrentCh4Avg / 100.00f * i4Scale;
                            rList[11] = (float)m_DataStruct.ACCurrentCh4Max / 100.00f * i4Scale;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < rList.Length; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        /// <summary>
        /// Channels 1 to 3 come from the struct in tenths (raw 57 gives 5.7); channel 4 is computed
        /// from its waveform instead, and InvalidI3 zeroes channel 3 as in ReadACCurrent.
        /// </summary>
        public override float[] ReadTHDI(int numChannels)
        {
            bool isOpenCT = m_HeadersInfo.InvalidI3;
            // The channel 4 scale is read on every call, even when numChannels is 3 or less and it
            // goes unused.
            float I4Scale = m_File.GetI4Scale();

            float theMinimum;
            float theAverage;
            float theMaximum;

            float[] rList = new float[numChannels * 3];

            if (Filler == false)
            {
                rList[0] = (float)m_DataStruct.THDICh1Min / 10f;
                rList[1] = (float)m_DataStruct.THDICh1Avg / 10f;
                rList[2] = (float)m_DataStruct.THDICh1Max / 10f;

                if (numChannels > 1)
                {
                    rList[3] = (float)m_DataStruct.THDICh2Min / 10f;
                    rList[4] = (float)m_DataStruct.THDICh2Avg / 10f;
                    rList[5] = (float)m_DataStruct.THDICh2Max / 10f;
                    if (numChannels > 2)
                    {
                        rList[6] = (float)m_DataStruct.THDICh3Min / 10f;
                        rList[7] = (float)m_DataStruct.THDICh3Avg / 10f;
                        rList[8] = (float)m_DataStruct.THDICh3Max / 10f;

                        if (isOpenCT)
                        {
                            rList[6] = 0;
                            rList[7] = 0;
                            rList[8] = 0;
                        }

                        if (numChannels > 3)
                        {
                            // The channel 4 waveform is the negative sum of channels 1 to 3, so
                            // its THD is derived entirely from those channels, and min, avg and
                            // max are the same value.
                            ComputeTHDValues(Record => Record.ReadWaveCurrent(Channel.Ch4, I4Scale, true, PowerView2.Constants.I4Mode.Default), out theMinimum, out theAverage, out theMaximum);

                            rList[9] = theMinimum;
                            rList[10] = theAverage;
                            rList[11] = theMaximum;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < rList.Length; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        /// <summary>
        /// Same tenths decoding and min/avg/max layout as ReadTHDI, but only channels 1 to 3 are
        /// filled; any further slots stay 0.
        /// </summary>
        public override float[] ReadTHDV(int numChannels)
        {
            float[] rList = new float[numChannels * 3];
            if (Filler == false)
            {
                rList[0] = (float)m_DataStruct.THDVCh1Min / 10f;
                rList[1] = (float)m_DataStruct.THDVCh1Avg / 10f;
                rList[2] = (float)m_DataStruct.THDVCh1Max / 10f;

                if (numChannels > 1)
                {
                    rList[3] = (float)m_DataStruct.THDVCh2Min / 10f;
                    rList[4] = (float)m_DataStruct.THDVCh2Avg / 10f;
                    rList[5] = (float)m_DataStruct.THDVCh2Max / 10f;
                    if (numChannels > 2)
                    {
                        rList[6] = (float)m_DataStruct.THDVCh3Min / 10f;
                        rList[7] = (float)m_DataStruct.THDVCh3Avg / 10f;
                        rList[8] = (float)m_DataStruct.THDVCh3Max / 10f;
                    }
                }
            }
            else
            {
                for (int i = 0; i < rList.Length; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        /// <summary>
        /// The last slot always holds the total of the per-phase values written: numChan 2 gives
        /// [Ch1, Ch1], 3 gives [Ch1, Ch2, Ch1+Ch2], and 4 gives [Ch1, Ch2, Ch3, sum]. Raw values
        /// are in thousandths, so raw 2500 with scale 1 gives 2.5.
        /// </summary>
        public override float[] ReadAPower(float scale, int numChan)
        {
            float[] rList = new float[numChan];
            if (Filler == false)
            {
                // positive ones are 1, 2 and 3
                rList[0] = (float)m_DataStruct.ApparentPowerCh1 / 1000f * scale;
                // The total accumulates only the phases actually written, in step with the nested
                // channel checks.
                float total = rList[0];

                if (numChan > 2)
                {
                    rList[1] = (float)m_DataStruct.ApparentPowerCh2 / 1000f * scale;
                    total += rList[1];
                    if (numChan > 3)
                    {
                        rList[2] = (float)m_DataStruct.ApparentPowerCh3 / 1000f * scale;
                        total += rList[2];
                    }
                }

                // Written last, this overwrites slot numChan-1; with numChan 1 that is slot 0,
                // which already equals the total.
                rList[numChan - 1] = total;
            }
            else
            {
                for (int i = 0; i < rList.Length; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        /// <summary>
        /// Same layout and thousandths scaling as ReadAPower, using real power instead of apparent
        /// power.
        /// </summary>
        public override float[] ReadRPower(float scale, int numChan)
        {
            float[] rList = new float[numChan];
            if (Filler == false)
            {
                // positive ones are 1, 2 and 3
                rList[0] = m_DataStruct.RealPowerCh1 / 1000f * scale;
                float total = rList[0];

                if (numChan > 2)
                {
                    rList[1] = m_DataStruct.RealPowerCh2 / 1000f * scale;
                    total += rList[1];
                    if (numChan > 3)
                    {
                        rList[2] = m_DataStruct.RealPowerCh3 / 1000f * scale;
                        total += rList[2];
                    }
                }

                rList[numChan - 1] = total;
            }
            else
            {
                for (int i = 0; i < rList.Length; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        /// <summary>
        /// With oneMiddle false, each slot is real over apparent power clamped by
        /// ProcessPowerFactor, the last slot being total over total. With oneMiddle true, each slot
        /// is decoded from the struct's encoded factor as a signed distance from unity, and the
        /// last slot combines the phases weighted by apparent power. Both power arrays are read
        /// before the filler check, so a filler record still does those reads.
        /// </summary>
        public override float[] ReadPowerFactor(float powScale, int numChan, bool oneMiddle)
        {
            float[] rList = ReadRPower(powScale, numChan);
            float[] aList = ReadAPower(powScale, numChan);
            float[] retList = new float[numChan];
            if (Filler == false)
            {
                if (oneMiddle == false)
                {
                    for (int i = 0; i < numChan - 1; i++)
                    {
                        // A zero apparent power gives NaN for 0/0, which becomes 1, or ±Infinity,
                        // which clamps to ±1.
                        retList[i] = ProcessPowerFactor(rList[i] / aList[i]);
                    }
                    // Last() is the total slot of each power array, so this pairs total real power
                    // with total apparent power.
                    retList[retList.Length - 1] = ProcessPowerFactor(rList.Last() / aList.Last());
                }
                else
                {
                    for (int i = 0; i < numChan; i++)
                    {
                        float corrFact = 0;
                        if (i == 0)
                        {
                            corrFact = m_DataStruct.PowerFactorCh1;
                        }
                        else if (i == 1)
                        {
                            corrFact = m_DataStruct.PowerFactorCh2;
                        }
                        else if (i == 2)
                        {
                            corrFact = m_DataStruct.PowerFactorCh3;
                        }

                        // Encoded values sit around 1000: 1200 gives 1200/1000 - 1 = 0.2, 800
                        // gives -(1 - 0.8) = -0.2, and exactly 1000 gives 0. A channel index above
                        // 2 keeps corrFact 0 and so gets -1 unless the total later overwrites it.
                        if (corrFact > 1000)
                        {
                            retList[i] = 1 - (2 - (corrFact / 1000));
                        }
                        else if (corrFact < 1000)
                        {
                            retList[i] = -1 * (1 - (corrFact / 1000));
                        }
                        else
                        {
                            retList[i] = 0;
                        }
                    }
                    //calculate total PF from vector sums
                    if (numChan > 1)
                    {
                        float[] PFInstList = new float[numChan - 1];
                        float[] PInstList = new float[numChan - 1];
                        float[] SInstList = new float[numChan - 1];

                        for (int i = 0; i < PFInstList.Length; i++)
                        {
                            // The stored value is read back as 1 minus the factor's magnitude, so
                            // 0.2 recovers 0.8; Math.Max keeps the result at 0 or above when the
                            // magnitude exceeds 1.
                            float recoveredPF = (float)Math.Max(1 - Math.Abs(retList[i]), 0);

                            PFInstList[i] = (float)(aList[i] * recoveredPF);
                            // Each phase's apparent power times sin(acos(pf)) gives the reactive
                            // share, signed by that phase's encoded sign, so the sum's sign
                            // decides the total's sign.
                            PInstList[i] = (float)(aList[i] * Math.Sin(Math.Acos(recoveredPF)) * Math.Sign(retList[i]));
                            SInstList[i] = (float)(aList[i]);
                        }

                        // Weighted mean of the recovered factors. Example with phases S = 10 and
                        // 10 and stored -0.4 and 0.2: recovered 0.6 and 0.8, weighted sum 6 + 8 =
                        // 14, and 14 / 20 = 0.7.
                        float totalPVal = PFInstList.Sum() / SInstList.Sum();
                        // The total is returned in the same encoding as the phases; in the example
                        // the reactive sum is 10×0.8×(-1) + 10×0.6 = -2, giving (1 - 0.7) × -1 =
                        // -0.3. A zero reactive sum gives Math.Sign 0, so the total becomes 0.
                        retList[retList.Length - 1] = (float)((1 - Math.Abs(totalPVal)) * Math.Sign(PInstList.Sum()));
                    }
                }
            }
            else
            {
                for (int i = 0; i < retList.Length; i++)
                {
                    retList[i] = -999f;
                }
            }
            return retList;
        }

        /// <summary>
        /// Unbalance is stored in tenths and returned as {min, avg, max}; raw 15 gives 1.5.
        /// </summary>
        public override float[] ReadUnbalV()
        {
            float[] rList = new float[3];
            if (Filler == false)
            {
                rList[0] = m_DataStruct.VoltageUnbalanceMin / 10f;
                rList[1] = m_DataStruct.VoltageUnbalanceAvg / 10f;
                rList[2] = m_DataStruct.VoltageUnbalanceMax / 10f;
            }
            else
            {
                for (int i = 0; i < rList.Length; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        public override float[] ReadUnbalI()
        {
            float[] rList = new float[3];
            if (Filler == false)
            {
                rList[0] = m_DataStruct.CurrentUnbalanceMin / 10f;
                rList[1] = m_DataStruct.CurrentUnbalanceAvg / 10f;
                rList[2] = m_DataStruct.CurrentUnbalanceMax / 10f;
            }
            else
            {
                for (int i = 0; i < rList.Length; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        /// <summary>
        /// Each period count is multiplied by 0.0000005 s and inverted, so a count of 33333 gives
        /// about 60.0 Hz; a zero count gives infinity rather than throwing.
        /// </summary>
        public override float[] ReadFrequency()
        {
            float[] rList = new float[3];
            if (Filler == false)
            {
                rList[0] = 1 / (m_DataStruct.PeriodCountMin * 0.0000005f);
                rList[1] = 1 / (m_DataStruct.PeriodCountAvg * 0.0000005f);
                rList[2] = 1 / (m_DataStruct.PeriodCountMax * 0.0000005f);
            }
            else
            {
                for (int i = 0; i < rList.Length; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        /// <summary>
        /// The buffer holds one block of numBytesPerRecord per channel: the voltage samples first,
        /// then the current samples at 1.5 bytes per sample, so 256 samples take 384 bytes and the
        /// block 768. Reading positions run offset+j, and offset gains one more after every second
        /// sample, so sample pairs start 3 bytes apart (0, 3, 6 …), while the flag tells
        /// ReadTSEInt12 which half of the 3-byte pair to unpack.
        /// </summary>
        public override float[] ReadWaveVoltage(Channel channel, float vScale, bool factorRoot2)
        {
            //computes the number of bytes for 256 encoded samples, in 2 sample packets of 3 bytes
            //2 packets consist of 3 bytes
            //1 packet in 3 bytes contains vs-1[11:4], vs0[7:4],vs0[11:8],vs-1[3:0], vs-1[7:4]
            //2 packet in 3 bytes contains vs1[11:8],vs1[3:0], vs1[7:4]. The vs1[11:8],vs[3:0],vs1[7:4] is a packed together 2 byte number, 3 bytes
            //Thus each packet is 3 bytes
            //n packets is equal to [12 packets * nsamples/16]
            //Then for each pack, it consists of three bytes repacked as 2 bytes
            //thus a packte of two wave samples is compressed into three bytes.
            int numBytesPerChannel = 12 * m_HeadersInfo.NumWaveSamplesPerChannel / 8;
            int numBytesPerRecord = 2 * numBytesPerChannel;

            float[] rList = new float[m_HeadersInfo.NumSamplesPerCycle];
            //CH1 Vrms [15][14][13][12] [11][10][09][08] {11][10][09][08][07][06][05][04] 
            int offset = (int)channel * numBytesPerRecord;
            bool incBytePtr = true; //Since we use 12 bit values, 2 of them fit in 3 bytes, but we must switch pointer after we read packets

            if (Filler == false)
            {
                // The caller's scale is multiplied by the record's voltage factor, and divided by
                // ROOT2 unless factorRoot2 is set; the local copy changes, not the caller's value.
                vScale *= m_DataStruct.GetVoltageFactor();
                if (factorRoot2 == false)
                    vScale /= MathHelper.ROOT2;

                for (int j = 0; j < rList.Length; j++)
                {
                    rList[j] = ByteHelper.ReadTSEInt12(offset + j, incBytePtr, m_WaveFormDataBuffer) * vScale;
                    if ((j + 1) % 2 == 0) //increment every odd loop cycle since we read 2 position each. (2 *12 = 24)
                        offset += 1;

                    incBytePtr = !incBytePtr;
                }
            }
            else
            {
                for (int i = 0; i < m_HeadersInfo.NumWaveSamplesPerChannel; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        /// <summary>
        /// Decimated waveforms are not available for this format, so any caller gets
        /// NotSupportedException.
        /// </summary>
        public override float[] ReadDecimatedWaveVoltage(Channel channel, float vScale, bool factorRoot2, int decimatedSamplesPerCycle)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both channels are decoded at the same positions and sample-by-sample differences are
        /// taken on the raw 12-bit values, so one scale multiply applies to the difference. Scaling
        /// and byte stepping match ReadWaveVoltage.
        /// </summary>
        public override float[] ReadWaveLLVoltage(Channel ch1, Channel ch2, float vScale, bool factorRoot2)
        {
            //computes the number of bytes for 256 encoded samples, in 2 sample packets of 3 bytes
            //2 packets consist of 3 bytes
            //1 packet in 3 bytes contains vs-1[11:4], vs0[7:4],vs0[11:8],vs-1[3:0], vs-1[7:4]
            //2 packet in 3 bytes contains vs1[11:8],vs1[3:0], vs1[7:4]. The vs1[11:8],vs[3:0],vs1[7:4] is a packed together 2 byte number, 3 bytes
            //Thus each packet is 3 bytes
            //n packets is equal to [12 packets * nsamples/16]
            //Then for each pack, it consists of three bytes repacked as 2 bytes
            //thus a packte of two wave samples is compressed into three bytes.                        
            int numBytesPerChannel = 12 * m_HeadersInfo.NumWaveSamplesPerChannel / 8;
            int numBytesPerRecord = 2 * numBytesPerChannel;

            float[] rList = new float[m_HeadersInfo.NumSamplesPerCycle];
            //CH1 Vrms [15][14][13][12] [11][10][09][08] {11][10][09][08][07][06][05][04] 

            int offset1 = (int)ch1 * numBytesPerRecord;
            int offset2 = (int)ch2 * numBytesPerRecord;
            bool incBytePtr = true; //Since we use 12 bit values, 2 of them fit in 3 bytes, but we must switch pointer after we read packets

            if (Filler == false)
            {
                vScale *= m_DataStruct.GetVoltageFactor();
                if (factorRoot2 == false)
                    vScale /= MathHelper.ROOT2;

                for (int j = 0; j < rList.Length; j++)
                {
                    rList[j] = ByteHelper.ReadTSEInt12(offset1 + j, incBytePtr, m_WaveFormDataBuffer) - ByteHelper.ReadTSEInt12(offset2 + j, incBytePtr, m_WaveFormDataBuffer);
                    rList[j] = rList[j] * vScale;
                    if ((j + 1) % 2 == 0) //increment every odd loop cycle since we read 2 position each. (2 *12 = 24)
                    {
                        offset1 += 1;
                        offset2 += 1;
                    }

                    incBytePtr = !incBytePtr;
                }
            }
            else
            {
                for (int i = 0; i < m_HeadersInfo.NumWaveSamplesPerChannel; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        /// <summary>
        /// Channels 1 to 3 are read from the current half of their channel block; for 256 samples,
        /// Ch2 starts at 384 + 1 × 768 = 1152. Channel 4 is not stored; it is rebuilt as the
        /// negative sum of channels 1 to 3, each read with the same scale and root-2 setting.
        /// </summary>
        public override float[] ReadWaveCurrent(Channel channel, float iScale, bool factorRoot2, PowerView2.Constants.I4Mode i4Mode)
        {
            bool isOpenCT = m_HeadersInfo.InvalidI3;
            //computes the number of bytes for 256 encoded samples, in 2 sample packets of 3 bytes
            //2 packets consist of 3 bytes
            //1 packet in 3 bytes contains vs-1[11:4], vs0[7:4],vs0[11:8],vs-1[3:0], vs-1[7:4]
            //2 packet in 3 bytes contains vs1[11:8],vs1[3:0], vs1[7:4]. The vs1[11:8],vs[3:0],vs1[7:4] is a packed together 2 byte number, 3 bytes
            //Thus each packet is 3 bytes
            //n packets is equal to [12 packets * nsamples/16]
            //Then for each pack, it consists of three bytes repacked as 2 bytes
            //thus a packte of two wave samples is compressed into three bytes.                       

            int voltageBytes = 12 * m_HeadersInfo.NumWaveSamplesPerChannel / 8;
            int numBytesPerChannel = 12 * m_HeadersInfo.NumWaveSamplesPerChannel / 8;
            int numBytesPerRecord = 2 * numBytesPerChannel;

            float[] rList = new float[m_HeadersInfo.NumSamplesPerCycle];

            if (Filler == false)
            {
                if (channel == Channel.Ch4)
                {
                    float[] ch1Wave = ReadWaveCurrent(Channel.Ch1, iScale, factorRoot2, PowerView2.Constants.I4Mode.Default);
                    float[] ch2Wave = ReadWaveCurrent(Channel.Ch2, iScale, factorRoot2, PowerView2.Constants.I4Mode.Default);
                    float[] ch3Wave = ReadWaveCurrent(Channel.Ch3, iScale, factorRoot2, PowerView2.Constants.I4Mode.Default);

                    for (int i = 0; i < rList.Length; i++)
                    {
                        rList[i] = -(ch1Wave[i] + ch2Wave[i] + ch3Wave[i]);
                    }
                }
                else
                {
                    // With InvalidI3 set, reading channel 3 returns all zeros, so a rebuilt
                    // channel 4 then equals -(Ch1 + Ch2).
                    bool isSingleCT = isOpenCT && (channel == Channel.Ch3);

                    if (isSingleCT == false)
                    {
                        //CH1 Vrms [15][14][13][12] [11][10][09][08] {11][10][09][08][07][06][05][04] 
                        int offset = voltageBytes + (int)channel * numBytesPerRecord;
                        bool incBytePtr = true; //Since we use 12 bit values, 2 of them fit in 3 bytes, but we must switch pointer after we read packets

                        // The record's current factor is applied separately from iScale, so only
                        // iScale takes the root-2 division.
                        float ampFactor = m_DataStruct.GetCurrentFactor();
                        if (factorRoot2 == false)
                            iScale /= MathHelper.ROOT2;
                        for (int j = 0; j < rList.Length; j++)
                        {
                            rList[j] = ByteHelper.ReadTSEInt12(offset + j, incBytePtr, m_WaveFormDataBuffer) * ampFactor * iScale;

                            incBytePtr = !incBytePtr; //read 2 12 bit representations before swapping on the 2nd byte we read
                            // Toggling before the offset step still gives the 3-bytes-per-pair
                            // stepping used in the voltage reads.
                            if ((j + 1) % 2 == 0) //switch pointer on the 2nd. We do it at the end, in case the file ends unexpectedly
                                offset += 1;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_HeadersInfo.NumWaveSamplesPerChannel; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        public override float[] ReadDecimatedWaveCurrent(Channel channel, float iScale, bool factorRoot2, PowerView2.Constants.I4Mode i4Mode, int decimatedSamplesPerCycle)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// One magnitude is returned per current channel from the header's numIChan. Each waveform
        /// is read without the root-2 factor; channel 4 uses scale4. MathHelper.CalcComponents
        /// returns one complex value per waveform for the requested harmonic over the samples per
        /// cycle, and its magnitudes fill the result.
        /// </summary>
        public override float[] GetCurrentFundamentals(int harmonic, float scale, float scale4, int numWaves, PowerView2.Constants.I4Mode i4Mode)
        {
            int numChans = this.HeadersInfoBase.numIChan;
            float[] retValues = new float[numChans];

            if (Filler == false)
            {
                List<float[]> values = new List<float[]>();

                values.Add(ReadWaveCurrent(Channel.Ch1, scale, false, PowerView2.Constants.I4Mode.Default));
                if (numChans > 1)
                {
                    values.Add(ReadWaveCurrent(Channel.Ch2, scale, false, PowerView2.Constants.I4Mode.Default));
                    if (numChans > 2)
                    {
                        values.Add(ReadWaveCurrent(Channel.Ch3, scale, false, PowerView2.Constants.I4Mode.Default));
                        if (numChans > 3)
                        {
                            values.Add(ReadWaveCurrent(Channel.Ch4, scale4, false, i4Mode));
                        }
                    }
                }

                // The result list is expected to have no more entries than numChans, since each
                // entry is stored by index into retValues.
                List<Complex> values1 = MathHelper.CalcComponents(harmonic, this.HeadersInfoBase.NumSamplesPerCycle, values);

                for (int i = 0; i < values1.Count; i++)
                    retValues[i] = (float)values1[i].Magnitude();
            }
            else
            {
                for (int i = 0; i < retValues.Length; i++)
                {
                    retValues[i] = -999f;
                }
            }
            return retValues;
        }

        /// <summary>
        /// Returns only the average THD per channel in tenths, one slot per channel rather than
        /// three.
        /// </summary>
        public override float[] ReadTHDIAvg(int numChannels)
        {
            float[] rList = new float[numChannels];
            if (Filler == false)
            {
                rList[0] = (float)m_DataStruct.THDICh1Avg / 10f;
                if (numChannels > 1)
                {
                    rList[1] = (float)m_DataStruct.THDICh2Avg / 10f;
                    if (numChannels > 2)
                    {
                        rList[2] = (float)m_DataStruct.THDICh3Avg / 10f;
                        if (numChannels > 3)
                        {
                            // rList[3] is VCH4-NEUTRAL, and cannot be computed from the TSE file format w/o waveform data
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < rList.Length; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        /// <summary>
        /// Each phase's KVAR is sqrt(|S² - P²|), negated when the oneMiddle power factor is
        /// negative, and added into the last slot. For example S = 5 and P = 4 give 3, or -3 with a
        /// negative factor.
        /// </summary>
        public override float[] ReadKVAR(float scale, int numChannels)
        {
            float[] rList = new float[numChannels];
            if (Filler == false)
            {
                float[] R = ReadRPower(scale, numChannels);
                float[] A = ReadAPower(scale, numChannels);
                float[] PF = ReadPowerFactor(scale, numChannels, true);
                // The loop covers every slot but the total, and runs once for slot 0 when there is
                // only one slot; that slot is then not added to itself.
                for (int i = 0; i < R.Length - 1 || (i == 0); i++)
                {
                    rList[i] = (float)Math.Sqrt(Math.Abs((A[i] * A[i]) - (R[i] * R[i])));
                    if (PF[i] < 0)
                    {
                        rList[i] = rList[i] * -1;
                    }
                    if (numChannels > 1)
                    {
                        rList[numChannels - 1] += rList[i];
                    }
                }
            }
            else
            {
                for (int i = 0; i < rList.Length; i++)
                {
                    rList[i] = -999f;
                }
            }
            return rList;
        }

        /// <summary>
        /// This format stores no DC values, so the DC reads throw NotSupportedException.
        /// </summary>
        public override float[] ReadDCVoltage(float vScale, int numChannels, float v4Scale)
        {
            throw new NotSupportedException();
        }

        public override float[] ReadDCCurrent(float iScale, int numChannels, float i4Scale)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The channel 4 power reads below also throw, since only phases 1 to 3 are in the struct.
        /// </summary>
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

        /// <summary>
        /// The DC level is the mean of one channel's waveform, read with the root-2 factor applied
        /// so nothing is divided by ROOT2. Indexes 0 to 2 use scale and index 3 uses scale4. Each
        /// read must hold at least NumWaveSamplesPerChannel values, because the sum runs over that
        /// many samples.
        /// </summary>
        public override float[] ReadDCHarmonic(float scale, float scale4, int numChan, bool volt, PowerView2.Constants.I4Mode i4Mode)
        {
            float[] retValues = new float[numChan];

            if (Filler == false)
            {
                for (int i = 0; i < numChan; i++)
                {
                    float[] readVal;
                    if (volt) { if (i < 3) { readVal = ReadWaveVoltage((Channel)i, scale, true); } else { readVal = ReadWaveVoltage((Channel)i, scale4, true); } }
                    else { if (i < 3) { readVal = ReadWaveCurrent((Channel)i, scale, true, PowerView2.Constants.I4Mode.Default); } else { readVal = ReadWaveCurrent((Channel)i, scale4, true, i4Mode); } }

                    float val = 0;
                    for (int j = 0; j < this.HeadersInfoBase.NumWaveSamplesPerChannel; j++)
                    {
                        val = val + readVal[j];
                    }
                    retValues[i] = val / this.HeadersInfoBase.NumWaveSamplesPerChannel;
                }
            }
            else
            {
                for (int i = 0; i < retValues.Length; i++)
                {
                    retValues[i] = -999f;
                }
            }
            return retValues;
        }

        /// <summary>
        /// Flicker values are not in this format, so the PST and PLT reads throw
        /// NotSupportedException.
        /// </summary>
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

        #endregion
    }
}
