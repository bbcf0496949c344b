/*
 * Decodes one stored RMS record into scaled channel readings. The record is a 512-byte header
 * struct, followed by raw 16-bit waveform samples. The main constructor splits the bytes and
 * derives per-channel power sign flags from a bit mask. The public Read methods then scale the
 * struct fields by caller-supplied factors, and most of them fill their result with -999 when the
 * record is a filler. When the header marks a voltage or current channel as absent or calculated,
 * its min/avg/max or waveform is rebuilt from the other channels' waveforms through the private
 * Compute and Process helpers, which re-fetch the record from the owning file. Timestamps come
 * from the struct's GPS fields, and a timestamp that fails to decode is logged.
 */
using PowerView2.Constants;
using PowerView2.Extensions;
using PowerView2.Files.FileHelpers;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PQProFramework;
using PQProFramework.Data;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Data.RMSRecordStructs.TSQ;
using PQProFramework.Helpers;
using PQProFramework.Mathematics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Channel = PQProFramework.Data.Info.Channel;

namespace PowerView2.RMSRecords
{
    /// <summary>
    /// Instances hold the decoded struct, the waveform byte tail, the sign flags, and the owning
    /// file and its header info; the Read methods treat these as read-only once the constructor has
    /// run.
    /// </summary>
    public class RMSRecordPQPro : RMSRecord
    {
        #region Constructor

        /// <summary>
        /// Builds a placeholder record from helper-supplied bytes. m_File, m_HeadersInfo,
        /// m_WaveFormDataBuffer and m_PowFlag stay null, so any member that reaches them needs a
        /// record built by the other constructor.
        /// </summary>
        private RMSRecordPQPro(int number) : base(number: number, headersInfoBase: null)
        {
            byte[] rmsRecordBytes = DummyRecordHelper.GetTSQRecordBytes(512);
            m_DataStruct = EndianConverter.BytesToStruct<RMSRecordStructTSQ>(rmsRecordBytes, 0);

            // The record counts as a filler exactly when its record number equals FILLER_FLAG;
            // most Read methods test Filler first and return -999 values instead of reading data.
            Filler = m_DataStruct.RecordNumber.Value() == FILLER_FLAG;
        }

        /// <summary>
        /// data must hold at least 512 bytes, because the first Array.Copy needs that many; a
        /// shorter buffer makes it throw ArgumentException before the waveform buffer is sized.
        /// </summary>
        public RMSRecordPQPro(int number, byte[] data, TSQFile file) : base(number: number, headersInfoBase: file.HeadersInfo)
        {
            m_File = file;
            m_HeadersInfo = file.HeadersInfo;

            // The first 512 bytes are copied into a separate buffer so that BytesToStruct sees
            // exactly one struct's worth of data at offset 0.
            byte[] recordStructBuffer = new byte[512];
            Array.Copy(sourceArray: data, destinationArray: recordStructBuffer, length: recordStructBuffer.Length);
            m_DataStruct = EndianConverter.BytesToStruct<RMSRecordStructTSQ>(recordStructBuffer, 0);

            // Everything after the 512-byte struct is waveform data; an input of exactly 512 bytes
            // yields an empty waveform buffer.
            m_WaveFormDataBuffer = new byte[data.Length - recordStructBuffer.Length];
            Array.Copy(sourceArray: data, sourceIndex: recordStructBuffer.Length, destinationArray: m_WaveFormDataBuffer, destinationIndex: 0, length: m_WaveFormDataBuffer.Length);

            // Each of the five flags starts at +1 and becomes -1 when its bit is set in PowerFlag.
            // Indices 0 to 2 are used per phase, 3 for totals and single-channel results, and 4
            // for channel four.
            m_PowFlag = new int[5];
            m_PowFlag[0] = 1;
            m_PowFlag[1] = 1;
            m_PowFlag[2] = 1;
            m_PowFlag[3] = 1;
            m_PowFlag[4] = 1;

            // Bit n of PowerFlag maps to m_PowFlag[n]. For example, PowerFlag = 5 (bits 0 and 2)
            // gives {-1, 1, -1, 1, 1}.
            if (((int)m_DataStruct.PowerFlag & 1) != 0)
            {
                m_PowFlag[0] = -1;
            }
            if (((int)m_DataStruct.PowerFlag & 2) != 0)
            {
                m_PowFlag[1] = -1;
            }
            if (((int)m_DataStruct.PowerFlag & 4) != 0)
            {
                m_PowFlag[2] = -1;
            }
            if (((int)m_DataStruct.PowerFlag & 8) != 0)
            {
                m_PowFlag[3] = -1;
            }
            if (((int)m_DataStruct.PowerFlag & 16) != 0)
            {
                m_PowFlag[4] = -1;
            }

            Filler = m_DataStruct.RecordNumber.Value() == FILLER_FLAG;
        }

        #endregion

        /// <summary>
        /// Record-number value that marks a filler record (0xFFFFFF).
        /// </summary>
        public const int FILLER_FLAG = 16777215;

        /// <summary>
        /// Fixed 512-byte record struct decoded by the constructor; the scalar Read methods take
        /// their raw values from here.
        /// </summary>
        public RMSRecordStructTSQ m_DataStruct;

        /// <summary>
        /// Raw waveform bytes following the struct; the wave readers index into it with offsets
        /// from the header info, two bytes per sample.
        /// </summary>
        public byte[] m_WaveFormDataBuffer;

        /// <summary>
        /// Sign multipliers, +1 or -1, taken from PowerFlag; they are applied to reactive results
        /// and to power factors in one-middle form.
        /// </summary>
        public int[] m_PowFlag;

        /// <summary>
        /// Owning file; the Compute helpers re-read this record through it, and it also supplies
        /// samples per cycle, waves per record, scales and the precision table.
        /// </summary>
        public TSQFile m_File;

        /// <summary>
        /// Same header info the file holds; it carries the channel-existence flags, sample counts,
        /// THD divider, frequency scales and the interval used by the Read methods.
        /// </summary>
        public HeadersInfoTSQ m_HeadersInfo;

        #region Private Methods

        /// <summary>
        /// Processes the power factor.
        /// </summary>
        /// <param name="ThePowerFactor">Power Factor for Channel.</param>
        /// <param name="TheFlagIndex">Index of Flag Value.</param>
        /// <param name="OneMiddle">One Middle Setting.</param>
        /// <returns>Calculated Power Factor</returns>
        private float ProcessPowerFactor(float ThePowerFactor, int TheFlagIndex, bool OneMiddle)
        {
            // Clamps a real/apparent ratio into [-1, 1] and can convert it to the one-middle form.
            // flagIndex selects m_PowFlag: 0 to 3 from ReadPowerFactor, 4 from ReadPF4.
            float ret = ThePowerFactor;

            // A 0/0 ratio, where both real and apparent power are zero, arrives as NaN and is
            // reported as 1.
            if (Single.IsNaN(ret))
            {
                ret = 1;
            }

            // A nonzero real power over zero apparent power gives ±Infinity, and these clamps turn
            // it into ±1.
            if (ret < -1)
            {
                ret = -1;
            }

            if (ret > 1)
            {
                ret = 1;
            }

            // One-middle form measures the distance from unity and carries the sign flag. For
            // example, 0.8 with flag -1 becomes (1 - 0.8) × -1 = -0.2, and 1.0 becomes 0.
            if (OneMiddle)
            {
                ret = (1F - (float)Math.Abs(ret)) * m_PowFlag[TheFlagIndex];
            }

            return ret;
        }

        /// <summary>
        /// Splits a whole-record waveform into consecutive cycles of the file's samples-per-cycle
        /// length, computes one value per cycle with the callback, and reports the min, mean and
        /// max of those values.
        /// </summary>
        private void ProcessWaveform(float[] TheWaveform, Func<float[], float> TheCallback, out float TheMinimum, out float TheAverage, out float TheMaximum)
        {
            int SampsInCycle = m_File.GetNumSamplesPerCycle();
            int WavesInRecord = (int)m_File.NumWavesPerRecord();
            float[] WaveCycle = new float[SampsInCycle];

            List<float> CycleList = new List<float>();
            for (int j = 0; j < WavesInRecord; j++)
            {
                // Cycle j occupies samples [SampsInCycle*j, SampsInCycle*(j+1)). With 256 samples
                // per cycle and 10 waves, the waveform must hold at least 2560 samples, or
                // Array.Copy throws. WaveCycle is reused, so the callback must not keep the array.
                Array.Copy(TheWaveform, SampsInCycle * j, WaveCycle, 0, SampsInCycle);
                CycleList.Add(TheCallback(WaveCycle));
            }
            // With zero waves per record the list is empty, and Enumerable.Min, Average and Max
            // throw InvalidOperationException.
            TheMinimum = CycleList.Min();
            TheAverage = CycleList.Average();
            TheMaximum = CycleList.Max();
        }

        /// <summary>
        /// Computes RMS min/avg/max for a channel whose stored values must be rebuilt. The caller
        /// supplies a selector that reads that channel's waveform from a record.
        /// </summary>
        private void ComputeACValues(Func<RMSRecordPQPro, float[]> GetData, out float TheMinimum, out float TheAverage, out float TheMaximum)
        {
            float[] WaveForm;
            // The record is fetched again from the file by its number and cast to this type, so
            // the file must return an RMSRecordPQPro here or the cast throws.
            RMSRecordPQPro TheReadRecord = (RMSRecordPQPro)m_File.GetRMSRecord(Number, true);
            WaveForm = GetData(TheReadRecord);
            // Continuous files give per-cycle statistics; otherwise one RMS over the whole
            // waveform is used for all three outputs.
            if (m_File.IsContinuous())
            {
                ProcessWaveform(WaveForm, Calculator.RMS, out TheMinimum, out TheAverage, out TheMaximum);
            }
            else
            {
                TheAverage = Calculator.RMS(WaveForm);
                TheMinimum = TheAverage;
                TheMaximum = TheAverage;
            }
        }

        /// <summary>
        /// Same flow as ComputeACValues, but each cycle's value is the arithmetic mean of its
        /// samples, the DC level, instead of its RMS.
        /// </summary>
        private void ComputeDCValues(Func<RMSRecordPQPro, float[]> GetData, out float TheMinimum, out float TheAverage, out float TheMaximum)
        {
            float[] WaveForm;
            RMSRecordPQPro TheReadRecord = (RMSRecordPQPro)m_File.GetRMSRecord(Number, true);
            WaveForm = GetData(TheReadRecord);
            if (m_File.IsContinuous())
            {
                ProcessWaveform(WaveForm, (Waveform) => Waveform.Average(), out TheMinimum, out TheAverage, out TheMaximum);
            }
            else
            {
                TheAverage = WaveForm.Average();
                TheMinimum = TheAverage;
                TheMaximum = TheAverage;
            }
        }

        /// <summary>
        /// Same flow as ComputeACValues, but each value comes from THDHelper.GetCycleTHD with the
        /// file's samples per cycle; the non-continuous case passes the whole waveform in one call.
        /// </summary>
        private void ComputeTHDValues(Func<RMSRecordPQPro, float[]> GetData, out float TheMinimum, out float TheAverage, out float TheMaximum)
        {
            float[] WaveForm;
            RMSRecordPQPro TheReadRecord = (RMSRecordPQPro)m_File.GetRMSRecord(Number, true);
            WaveForm = GetData(TheReadRecord);
            if (m_File.IsContinuous())
            {
                ProcessWaveform(WaveForm, (Waveform) => THDHelper.GetCycleTHD(Waveform, m_File.GetNumSamplesPerCycle()), out TheMinimum, out TheAverage, out TheMaximum);
            }
            else
            {
                TheAverage = THDHelper.GetCycleTHD(WaveForm, m_File.GetNumSamplesPerCycle());
                TheMinimum = TheAverage;
                TheMaximum = TheAverage;
            }
        }

        #endregion

        /// <summary>
        /// Phase-lock-loop enable is bit 0x80 of the struct's PLL byte.
        /// </summary>
        public bool EnabledPhaseLockLoop()
        {
            return ((int)m_DataStruct.PLL & 0x80) != 0;
        }

        /// <summary>
        /// Example: SamplingPeriodCount = 1000 gives 1 / (1000 × 7.5e-9) ≈ 133333.3; with 512
        /// samples per cycle this is halved to about 66666.7, and with 1024 it is unchanged.
        /// </summary>
        public float ReadSamplingFrequency()
        {
            // referred to as fQ in PQView.
            float rmsSamplingFrequency = 1.0F / (m_DataStruct.SamplingPeriodCount * 7.5e-9F);

            // The sampling frequency is scaled relative to 1024 samples per cycle.
            int numSamples = m_HeadersInfo.NumSamplesPerCycle;
            // Header sample counts other than 512 or 1024 leave the raw value unscaled.
            if (numSamples == 512 || numSamples == 1024)
            {
                rmsSamplingFrequency = rmsSamplingFrequency * (m_HeadersInfo.NumSamplesPerCycle / 1024.0F);
            }

            return rmsSamplingFrequency;
        }

        /// <summary>
        /// A record is valid when the struct's R field equals 0x52.
        /// </summary>
        public override bool IsGood()
        {
            return m_DataStruct.R == 0x52;
        }

        /// <summary>
        /// Current PPS counter, taken from the struct's PPS24 value; getPPScounter_prev returns
        /// PPS23.
        /// </summary>
        public override uint getPPScounter()
        {
            return m_DataStruct.PPSValues.PPS24;
        }

        public override uint getPPScounter_prev()
        {
            return m_DataStruct.PPSValues.PPS23;
        }

        /// <summary>
        /// Returns min, avg, max triples per channel in channel order, so the array length is
        /// numChannels × 3. Channel four uses v4Scale. A channel count of zero or less is not
        /// guarded: zero makes the writes to index 0 throw.
        /// </summary>
        public override float[] ReadACVoltage(float vScale, int numChannels, float v4Scale)
        {
            bool NonExistentV31AndI2 = m_HeadersInfo.NonExistentV31AndI2;
            float ThirdMin, ThirdAvg, ThirdMax;

            float[] VACs = new float[numChannels * 3];
            // The nesting fills only as many triples as numChannels allows; channels above four
            // are left at zero.
            if (!Filler)
            {
                VACs[0] = m_DataStruct.ACVoltageCh1Min * vScale;
                VACs[1] = m_DataStruct.ACVoltageCh1Avg * vScale;
                VACs[2] = m_DataStruct.ACVoltageCh1Max * vScale;

                // Each deeper level needs one more channel, so numChannels = 2 writes indices 0 to
                // 5 only.
                if (numChannels > 1)
                {
                    VACs[3] = m_DataStruct.ACVoltageCh2Min * vScale;
                    VACs[4] = m_DataStruct.ACVoltageCh2Avg * vScale;
                    VACs[5] = m_DataStruct.ACVoltageCh2Max * vScale;

                    if (numChannels > 2)
                    {
                        VACs[6] = m_DataStruct.ACVoltageCh3Min * vScale;
                        VACs[7] = m_DataStruct.ACVoltageCh3Avg * vScale;
                        VACs[8] = m_DataStruct.ACVoltageCh3Max * vScale;

                        // If V3 is non-existent, the PQ-D has calculated the negative addition of V1 and V2, so we have to count the peaks and RMS values ourselves.
                        if (NonExistentV31AndI2)
                        {
                            // When the header says V3 is absent, the stored channel-three values
                            // are replaced by RMS statistics from the rebuilt channel-C waveform,
                            // read with the same vScale and the root-2 factor.
                            ComputeACValues((Record) => Record.ReadWaveVoltage(Channel.CHANNEL_C, vScale, true),
                                out ThirdMin, out ThirdAvg, out ThirdMax);
                            VACs[6] = ThirdMin;
                            VACs[7] = ThirdAvg;
                            VACs[8] = ThirdMax;
                        }

                        if (numChannels > 3)
                        {
                            // Channel four is written relative to the end of the array; with
                            // numChannels = 4 that is indices 9 to 11.
                            VACs[VACs.Length - 3] = m_DataStruct.ACVoltageCh4Min * v4Scale;
                            VACs[VACs.Length - 2] = m_DataStruct.ACVoltageCh4Avg * v4Scale;
                            VACs[VACs.Length - 1] = m_DataStruct.ACVoltageCh4Max * v4Scale;
                        }
                    }
                }
            }
            else
            {
                // A filler record returns -999 in every slot instead of data.
                for (int i = 0; i < VACs.Length; ++i)
                {
                    VACs[i] = -999;
                }
            }

            return VACs;
        }

        /// <summary>
        /// Same layout as ReadACVoltage, but it reads the DC fields and works on local copies of
        /// the scales multiplied by root 2.
        /// </summary>
        public override float[] ReadDCVoltage(float vScale, int numChannels, float v4Scale)
        {
            bool NonExistentV31AndI2 = m_HeadersInfo.NonExistentV31AndI2;

            // these are only used when the third channel is missing and has to be computed from the waveforms.
            float ThirdMin, ThirdAvg, ThirdMax;
            // Result is laid out as min/avg/max triples per channel, with numChannels × 3 entries.
            float[] VDCs = new float[numChannels * 3];
            if (!Filler)
            {
                // All DC values here are multiplied by SQRT(2).
                vScale *= (float)MathHelper.ROOT2;
                v4Scale *= (float)MathHelper.ROOT2;

                VDCs[0] = m_DataStruct.DCVoltageCh1Min * vScale;
                VDCs[1] = m_DataStruct.DCVoltageCh1Avg * vScale;
                VDCs[2] = m_DataStruct.DCVoltageCh1Max * vScale;

                if (numChannels > 1)
                {
                    VDCs[3] = m_DataStruct.DCVoltageCh2Min * vScale;
                    VDCs[4] = m_DataStruct.DCVoltageCh2Avg * vScale;
                    VDCs[5] = m_DataStruct.DCVoltageCh2Max * vScale;

                    if (numChannels > 2)
                    {
                        VDCs[6] = m_DataStruct.DCVoltageCh3Min * vScale;
                        VDCs[7] = m_DataStruct.DCVoltageCh3Avg * vScale;
                        VDCs[8] = m_DataStruct.DCVoltageCh3Max * vScale;

                        // If V3 is non-existent, the PQ-D has calculated the negative addition of V1 and V2, so we have to count the peaks and RMS values ourselves.
                        if (NonExistentV31AndI2)
                        {
                            // vScale has already been multiplied by root 2 here, so
                            // ReadWaveVoltage is not asked to apply root 2 again.
                            ComputeDCValues((Record) => Record.ReadWaveVoltage(Channel.CHANNEL_C, vScale, false),
                                out ThirdMin, out ThirdAvg, out ThirdMax);
                            VDCs[6] = ThirdMin;
                            VDCs[7] = ThirdAvg;
                            VDCs[8] = ThirdMax;
                        }

                        if (numChannels > 3)
                        {
                            VDCs[VDCs.Length - 3] = m_DataStruct.DCVoltageCh4Min * v4Scale;
                            VDCs[VDCs.Length - 2] = m_DataStruct.DCVoltageCh4Avg * v4Scale;
                            VDCs[VDCs.Length - 1] = m_DataStruct.DCVoltageCh4Max * v4Scale;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < VDCs.Length; ++i)
                {
                    VDCs[i] = -999;
                }
            }

            return VDCs;
        }

        /// <summary>
        /// Returns min/avg/max triples per current channel. Rebuilt I2 and I4 values replace stored
        /// ones when the header or i4Mode calls for it, and an invalid I3 is forced to zero.
        /// </summary>
        public override float[] ReadACCurrent(float iScale, int numChannels, float i4Scale, I4Mode i4Mode)
        {
            bool NonExistentV31AndI2 = m_HeadersInfo.NonExistentV31AndI2;
            bool InvalidI3 = m_HeadersInfo.InvalidI3;

            float ChannelXMin, ChannelXAvg, ChannelXMax;

            float[] IACs = new float[numChannels * 3];

            // With numChannels of zero the empty array is returned, without even the filler fill.
            if (numChannels > 0)
            {
                if (!Filler)
                {
                    IACs[0] = m_DataStruct.ACCurrentCh1Min * iScale;
                    IACs[1] = m_DataStruct.ACCurrentCh1Avg * iScale;
                    IACs[2] = m_DataStruct.ACCurrentCh1Max * iScale;

                    if (numChannels > 1)
                    {
                        IACs[3] = m_DataStruct.ACCurrentCh2Min * iScale;
                        IACs[4] = m_DataStruct.ACCurrentCh2Avg * iScale;
                        IACs[5] = m_DataStruct.ACCurrentCh2Max * iScale;

                        // If I2 is non-existent, the PQ-D has calculated the negative addition of I1 and I3, so we have to count the peaks and RMS values ourselves.
                        if (NonExistentV31AndI2)
                        {
                            // For a missing I2, RMS statistics come from the rebuilt channel-B
                            // waveform, which ReadWaveCurrent forms as the negated sum of channels
                            // A and C.
                            ComputeACValues((Record) => Record.ReadWaveCurrent(Channel.CHANNEL_B, iScale, true, I4Mode.Default),
                                out ChannelXMin, out ChannelXAvg, out ChannelXMax);
                            IACs[3] = ChannelXMin;
                            IACs[4] = ChannelXAvg;
                            IACs[5] = ChannelXMax;
                        }

                        if (numChannels > 2)
                        {
                            IACs[6] = m_DataStruct.ACCurrentCh3Min * iScale;
                            IACs[7] = m_DataStruct.ACCurrentCh3Avg * iScale;
                            IACs[8] = m_DataStruct.ACCurrentCh3Max * iScale;
                            // An invalid I3 overrides the stored channel-three triple with zeros.
                            if (InvalidI3)
                            {
                                IACs[6] = 0;
                                IACs[7] = 0;
                                IACs[8] = 0;
                            }
                            // If I4 is calculated or non-existent, it is the negative addition of I1, I2 and I3, so we count the values ourselves.
                            if (numChannels > 3)
                            {
                                IACs[IACs.Length - 3] = m_DataStruct.ACCurrentCh4Min * i4Scale;
                                IACs[IACs.Length - 2] = m_DataStruct.ACCurrentCh4Avg * i4Scale;
                                IACs[IACs.Length - 1] = m_DataStruct.ACCurrentCh4Max * i4Scale;
                                // When I4 is calculated or absent, the stored channel-four values
                                // are replaced by RMS statistics of the channel-D waveform, read
                                // with i4Scale and the caller's i4Mode.
                                if (i4Mode == I4Mode.Calculated || m_HeadersInfo.NonExistentI4)
                                {
                                    ComputeACValues((Record) => Record.ReadWaveCurrent(Channel.CHANNEL_D, i4Scale, true, i4Mode),
                                        out ChannelXMin, out ChannelXAvg, out ChannelXMax);
                                    IACs[IACs.Length - 3] = ChannelXMin;
                                    IACs[IACs.Length - 2] = ChannelXAvg;
                                    IACs[IACs.Length - 1] = ChannelXMax;
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < IACs.Length; ++i)
                    {
                        IACs[i] = -999;
                    }
                }
            }
            return IACs;
        }

        /// <summary>
        /// DC counterpart of ReadACCurrent. It scales by root 2, rebuilds a missing I2 from
        /// waveform means, and zeroes an invalid I3; channel four always comes from the stored
        /// fields here.
        /// </summary>
        public override float[] ReadDCCurrent(float iScale, int numChannels, float i4Scale)
        {
            bool NonExistentV31AndI2 = m_HeadersInfo.NonExistentV31AndI2;
            bool InvalidI3 = m_HeadersInfo.InvalidI3;
            float ChannelXMin, ChannelXAvg, ChannelXMax;

            float[] IDCs = new float[numChannels * 3];
            if (!Filler)
            {
                // DC values are multiplied by SQRT(2) for proper representation.
                iScale *= (float)MathHelper.ROOT2;
                i4Scale *= (float)MathHelper.ROOT2;

                IDCs[0] = m_DataStruct.DCCurrentCh1Min * iScale;
                IDCs[1] = m_DataStruct.DCCurrentCh1Avg * iScale;
                IDCs[2] = m_DataStruct.DCCurrentCh1Max * iScale;

                if (numChannels > 1)
                {
                    IDCs[3] = m_DataStruct.DCCurrentCh2Min * iScale;
                    IDCs[4] = m_DataStruct.DCCurrentCh2Avg * iScale;
                    IDCs[5] = m_DataStruct.DCCurrentCh2Max * iScale;

                    // If I2 is non-existent, the PQ-D has calculated the negative addition of I1 and I3, so we have to count the peaks and RMS values ourselves.
                    if (NonExistentV31AndI2)
                    {
                        // iScale already carries root 2 at this point, so the waveform is read
                        // without applying it again.
                        ComputeDCValues((Record) => Record.ReadWaveCurrent(Channel.CHANNEL_B, iScale, false, I4Mode.Default),
                            out ChannelXMin, out ChannelXAvg, out ChannelXMax);
                        IDCs[3] = ChannelXMin;
                        IDCs[4] = ChannelXAvg;
                        IDCs[5] = ChannelXMax;
                    }

                    if (numChannels > 2)
                    {
                        IDCs[6] = m_DataStruct.DCCurrentCh3Min * iScale;
                        IDCs[7] = m_DataStruct.DCCurrentCh3Avg * iScale;
                        IDCs[8] = m_DataStruct.DCCurrentCh3Max * iScale;
                        if (InvalidI3)
                        {
                            IDCs[6] = 0;
                            IDCs[7] = 0;
                            IDCs[8] = 0;
                        }

                        if (numChannels > 3)
                        {
                            IDCs[IDCs.Length - 3] = m_DataStruct.DCCurrentCh4Min * i4Scale;
                            IDCs[IDCs.Length - 2] = m_DataStruct.DCCurrentCh4Avg * i4Scale;
                            IDCs[IDCs.Length - 1] = m_DataStruct.DCCurrentCh4Max * i4Scale;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < IDCs.Length; ++i)
                {
                    IDCs[i] = -999;
                }
            }
            return IDCs;
        }

        /// <summary>
        /// Current THD as min/avg/max triples per channel. Stored values are integers divided by
        /// the header's THD divider; a missing I2 is recomputed per cycle and an invalid I3 is
        /// zeroed.
        /// </summary>
        public override float[] ReadTHDI(int numChannels)
        {
            bool NonExistentV31AndI2 = m_HeadersInfo.NonExistentV31AndI2;
            bool InvalidI3 = m_HeadersInfo.InvalidI3;
            float IScale = m_File.GetIScale();
            float ChannelXMin, ChannelXAvg, ChannelXMax;

            // Example: THDICh1Avg = 250 with Divider = 100 gives 2.5. The float cast before
            // dividing keeps the fraction.
            int Divider = m_HeadersInfo.THDDivider;
            float[] Data = new float[numChannels * 3];

            if (!Filler)
            {
                Data[0] = (float)m_DataStruct.THDICh1Min / Divider;
                Data[1] = (float)m_DataStruct.THDICh1Avg / Divider;
                Data[2] = (float)m_DataStruct.THDICh1Max / Divider;

                if (numChannels > 1)
                {
                    Data[3] = (float)m_DataStruct.THDICh2Min / Divider;
                    Data[4] = (float)m_DataStruct.THDICh2Avg / Divider;
                    Data[5] = (float)m_DataStruct.THDICh2Max / Divider;

                    if (NonExistentV31AndI2)
                    {
                        // Recomputed THD reads the channel-B waveform with the file's own current
                        // scale instead of a caller-supplied scale.
                        ComputeTHDValues((Record) => Record.ReadWaveCurrent(Channel.CHANNEL_B, IScale, true, I4Mode.Default),
                            out ChannelXMin, out ChannelXAvg, out ChannelXMax);
                        Data[3] = ChannelXMin;
                        Data[4] = ChannelXAvg;
                        Data[5] = ChannelXMax;
                    }

                    if (numChannels > 2)
                    {
                        Data[6] = (float)m_DataStruct.THDICh3Min / Divider;
                        Data[7] = (float)m_DataStruct.THDICh3Avg / Divider;
                        Data[8] = (float)m_DataStruct.THDICh3Max / Divider;
                        if (InvalidI3)
                        {
                            Data[6] = 0;
                            Data[7] = 0;
                            Data[8] = 0;
                        }

                        if (numChannels > 3)
                        {
                            Data[Data.Length - 3] = (float)m_DataStruct.THDICh4Min / Divider;
                            Data[Data.Length - 2] = (float)m_DataStruct.THDICh4Avg / Divider;
                            Data[Data.Length - 1] = (float)m_DataStruct.THDICh4Max / Divider;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }
            return Data;
        }

        /// <summary>
        /// Extracts only the average of each channel from ReadTHDI, which sits at index 3k+1 for
        /// channel k.
        /// </summary>
        public override float[] ReadTHDIAvg(int numChannels)
        {
            float[] THDs, Data = new float[numChannels];

            if (!Filler)
            {
                THDs = ReadTHDI(numChannels);
                Data[0] = THDs[1]; // Avg
                if (numChannels > 1)
                {
                    Data[1] = THDs[4]; // Avg
                    if (numChannels > 2)
                    {
                        Data[2] = THDs[7]; // Avg
                        if (numChannels > 3)
                        {
                            // With four channels the last slot takes index 10, the average of the
                            // fourth triple.
                            Data[Data.Length - 1] = THDs[10];
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }

            return Data;
        }

        /// <summary>
        /// Voltage THD triples built like ReadTHDI. A missing V3 is recomputed per cycle from the
        /// rebuilt channel-C waveform using the file's voltage scale; no channel is zeroed here.
        /// </summary>
        public override float[] ReadTHDV(int numChannels)
        {
            bool NonExistentV31AndI2 = m_HeadersInfo.NonExistentV31AndI2;
            float VScale = m_File.GetVScale();
            float ChannelXMin, ChannelXAvg, ChannelXMax;

            int Divider = m_HeadersInfo.THDDivider;
            float[] Data = new float[numChannels * 3];

            if (!Filler)
            {
                Data[0] = (float)m_DataStruct.THDVCh1Min / Divider;
                Data[1] = (float)m_DataStruct.THDVCh1Avg / Divider;
                Data[2] = (float)m_DataStruct.THDVCh1Max / Divider;

                if (numChannels > 1)
                {
                    Data[3] = (float)m_DataStruct.THDVCh2Min / Divider;
                    Data[4] = (float)m_DataStruct.THDVCh2Avg / Divider;
                    Data[5] = (float)m_DataStruct.THDVCh2Max / Divider;

                    if (numChannels > 2)
                    {
                        Data[6] = (float)m_DataStruct.THDVCh3Min / Divider;
                        Data[7] = (float)m_DataStruct.THDVCh3Avg / Divider;
                        Data[8] = (float)m_DataStruct.THDVCh3Max / Divider;

                        // For a missing V3, the THD is computed from the waveform.
                        if (NonExistentV31AndI2)
                        {
                            ComputeTHDValues((Record) => Record.ReadWaveVoltage(Channel.CHANNEL_C, VScale, true),
                                out ChannelXMin, out ChannelXAvg, out ChannelXMax);
                            Data[6] = ChannelXMin;
                            Data[7] = ChannelXAvg;
                            Data[8] = ChannelXMax;
                        }

                        if (numChannels > 3)
                        {
                            Data[Data.Length - 3] = (float)m_DataStruct.THDVCh4Min / Divider;
                            Data[Data.Length - 2] = (float)m_DataStruct.THDVCh4Avg / Divider;
                            Data[Data.Length - 1] = (float)m_DataStruct.THDVCh4Max / Divider;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }

            return Data;
        }

        /// <summary>
        /// Returns one value per phase plus a total in the last slot, or a single total when
        /// numChan is 1. ReadKVAR and ReadPowerFactor use these results as apparent power.
        /// </summary>
        public override float[] ReadAPower(float scale, int numChan)
        {
            float[] Data = new float[numChan];

            if (!Filler)
            {
                // Without reactive power in the data, the values come straight from the struct's
                // ReactivePowerChN fields. With it, they are derived from real and reactive power.
                if (!m_HeadersInfo.KVarInData)
                {
                    // Example with numChan = 4: {Ch1, Ch2, Ch3, Ch1+Ch2+Ch3}. With numChan = 3:
                    // {Ch1, Ch2, Ch1+Ch2}, so the last slot sums only the phases that were
                    // written.
                    if (numChan > 1)
                    {
                        Data[0] = m_DataStruct.ReactivePowerCh1 * scale;
                        if (numChan > 2)
                        {
                            Data[1] = m_DataStruct.ReactivePowerCh2 * scale;

                            if (numChan > 3)
                            {
                                Data[2] = m_DataStruct.ReactivePowerCh3 * scale;
                            }
                        }

                        // The last slot starts at zero from array creation, so this loop leaves it
                        // as the sum of all slots before it.
                        for (int i = 0; i < numChan - 1; ++i)
                        {
                            Data[numChan - 1] += Data[i];
                        }
                    }
                    else
                    {
                        // A single-slot result is the sum of all three phase fields, regardless of
                        // how many channels exist. numChan of zero reaches this branch and throws
                        // on the empty array.
                        float Calculation = 0;
                        Calculation += m_DataStruct.ReactivePowerCh1 * scale;
                        Calculation += m_DataStruct.ReactivePowerCh2 * scale;
                        Calculation += m_DataStruct.ReactivePowerCh3 * scale;
                        Data[0] = Calculation;
                    }
                }
                else
                {
                    // ReadKVAR takes its own KVarInData branch here and does not call back into
                    // ReadAPower, so the two methods do not recurse into each other.
                    float[] RPowers = ReadRPower(scale, numChan);
                    float[] KVARs = ReadKVAR(scale, numChan);

                    // The data holds KVAR rather than apparent power, so use a2+b2=c2 to determine the apparent power.
                    for (int i = 0; i < numChan; ++i)
                    {
                        // Apparent power is the hypotenuse of real and reactive power; for
                        // example, real 3 and reactive 4 give 5. The result is never negative, so
                        // reactive sign flags do not carry through.
                        Data[i] = (float)Math.Sqrt(Math.Pow(RPowers[i], 2) + Math.Pow(KVARs[i], 2));
                    }
                }
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }
            return Data;
        }

        /// <summary>
        /// Same slot layout as ReadAPower but from the RealPowerChN fields: per phase plus a total
        /// for numChan &gt; 1, a three-phase sum for numChan = 1.
        /// </summary>
        public override float[] ReadRPower(float scale, int numChan)
        {
            float[] Data = new float[numChan];
            if (!Filler)
            {
                if (numChan > 1)
                {
                    Data[0] = m_DataStruct.RealPowerCh1 * scale;
                    if (numChan > 2)
                    {
                        Data[1] = m_DataStruct.RealPowerCh2 * scale;
                        if (numChan > 3)
                        {
                            Data[2] = m_DataStruct.RealPowerCh3 * scale;
                        }
                    }

                    // The total is the sum of the earlier slots; the last slot was never assigned,
                    // so it starts from zero.
                    for (int i = 0; i < numChan - 1; ++i)
                    {
                        Data[numChan - 1] += Data[i];
                    }
                }
                else
                {
                    // Single-slot case: the three phase real powers are summed into one value.
                    float Calculation = 0;
                    Calculation += m_DataStruct.RealPowerCh1 * scale;
                    Calculation += m_DataStruct.RealPowerCh2 * scale;
                    Calculation += m_DataStruct.RealPowerCh3 * scale;
                    Data[0] = Calculation;
                }
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }
            return Data;
        }

        /// <summary>
        /// Channel-four real power is a separate scalar, scaled by the caller, or -999 for a
        /// filler.
        /// </summary>
        public override float ReadR4Power(float scale)
        {
            if (!Filler)
            {
                return m_DataStruct.RealPowerCh4 * scale;
            }
            else
            {
                return -999;
            }
        }

        /// <summary>
        /// Channel-four apparent power comes from ReactivePowerCh4 when the data has no reactive
        /// power, and from the ApparentPowerCh4 field when it does.
        /// </summary>
        public override float ReadA4Power(float scale)
        {
            if (!Filler && !m_HeadersInfo.KVarInData)
            {
                return m_DataStruct.ReactivePowerCh4 * scale;
            }
            else if (!Filler)
            {
                return (float)m_DataStruct.ApparentPowerCh4 * scale;
            }
            else
            {
                return -999;
            }
        }

        /// <summary>
        /// Unbalance values are stored in tenths; for example, a stored 25 becomes 2.5. The result
        /// always has three entries: min, avg, max.
        /// </summary>
        public override float[] ReadUnbalV()
        {
            float[] VUnbal = new float[3];
            if (!Filler)
            {
                VUnbal[0] = m_DataStruct.VoltageUnbalanceMin / 10.0F;
                VUnbal[1] = m_DataStruct.VoltageUnbalanceAvg / 10.0F;
                VUnbal[2] = m_DataStruct.VoltageUnbalanceMax / 10.0F;
            }
            else
            {
                for (int i = 0; i < VUnbal.Length; ++i)
                {
                    VUnbal[i] = -999;
                }
            }
            return VUnbal;
        }

        /// <summary>
        /// Current unbalance uses the same tenths scaling and three-entry min/avg/max layout as
        /// ReadUnbalV.
        /// </summary>
        public override float[] ReadUnbalI()
        {
            float[] IUnbal = new float[3];

            if (!Filler)
            {
                IUnbal[0] = m_DataStruct.CurrentUnbalanceMin / 10.0F;
                IUnbal[1] = m_DataStruct.CurrentUnbalanceAvg / 10.0F;
                IUnbal[2] = m_DataStruct.CurrentUnbalanceMax / 10.0F;
            }
            else
            {
                for (int i = 0; i < IUnbal.Length; ++i)
                {
                    IUnbal[i] = -999;
                }
            }
            return IUnbal;
        }

        /// <summary>
        /// Frequency is a constant over the period count, so the smallest count, Data[0], gives the
        /// highest frequency, and Data[2] the lowest.
        /// </summary>
        public override float[] ReadFrequency()
        {
            float[] Data = new float[3];
            // The numerator is the product of the header's binary and decimal frequency scales. It
            // is read before the filler check, so it needs m_HeadersInfo to be set.
            float FQValue = m_HeadersInfo.fQBinScale * m_HeadersInfo.fQDecScale;
            if (!Filler)
            {
                Data[0] = FQValue / m_DataStruct.PeriodCountMin;
                Data[1] = FQValue / m_DataStruct.PeriodCountAvg;
                Data[2] = FQValue / m_DataStruct.PeriodCountMax;
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }
            return Data;
        }

        /// <summary>
        /// Periods are in double precision: count × 7.5e-9. For example, a count of 2222222 gives
        /// about 0.0166667.
        /// </summary>
        public override double[] ReadPeriod()
        {
            double[] Data = new double[3];
            double TimeStamp = 7.5 * Math.Pow(10, -9);
            if (!Filler)
            {
                Data[0] = m_DataStruct.PeriodCountMin * TimeStamp;
                Data[1] = m_DataStruct.PeriodCountAvg * TimeStamp;
                Data[2] = m_DataStruct.PeriodCountMax * TimeStamp;
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }
            return Data;
        }

        /// <summary>
        /// Gets the sample offset, if you go to the end of a record - the record will get
        /// samples from the next record to fill.
        /// </summary>
        /// <param name="desiredSampleNum">The desired sample number.</param>
        /// <returns>A safe Sample number, not at the end of the record, as to not get samples from the next record</returns>
        public override int GetSafeSampleOffset(int desiredSampleNum)
        {
            // Clamps a start sample so that one full cycle fits before the end of the record.
            // Example: with 128 samples per cycle and 10 waveforms, 1280 samples in all, 1200
            // becomes 1152, while 1152 stays as it is.
            int safeSampleNumber = desiredSampleNum;
            if (desiredSampleNum + m_HeadersInfo.NumSamplesPerCycle > m_HeadersInfo.NumSamplesPerCycle * m_HeadersInfo.NumWaveForms)
            {
                safeSampleNumber = m_HeadersInfo.NumSamplesPerCycle * m_HeadersInfo.NumWaveForms - m_HeadersInfo.NumSamplesPerCycle;
            }
            return safeSampleNumber;
        }

        /// <summary>
        /// Returns one channel's waveform, sized by the header's samples per channel, scaled by
        /// vScale and optionally by root 2, or filled with -999 for a filler.
        /// </summary>
        public override float[] ReadWaveVoltage(Channel channel, float vScale, bool factorRoot2)
        {
            bool NonExistentV31AndI2 = m_HeadersInfo.NonExistentV31AndI2;

            float[] waveVoltage = new float[m_HeadersInfo.NumWaveSamplesPerChannel];
            if (!Filler)
            {
                // If V3 is non-existent, it is constituted by the negative addition of V1 and V2.
                if (channel == Channel.CHANNEL_C && NonExistentV31AndI2)
                {
                    // V3 rebuilt as -(V1 + V2) sample by sample. The recursive calls ask for
                    // channels A and B, so they take the stored-data branch and cannot loop.
                    float[] Channel1Voltages = ReadWaveVoltage(Channel.CHANNEL_A, vScale, factorRoot2);
                    float[] Channel2Voltages = ReadWaveVoltage(Channel.CHANNEL_B, vScale, factorRoot2);

                    for (int i = 0; i < waveVoltage.Length; ++i)
                    {
                        waveVoltage[i] = -((Channel1Voltages[i]) + (Channel2Voltages[i]));
                    }
                }
                else
                {
                    // The header maps the channel to a byte offset in the waveform buffer; sample
                    // i is the signed 16-bit little-endian value at offset + 2i.
                    int integerIndex = m_HeadersInfo.GetWaveformDataVoltageBaseIndex(channel);
                    for (int i = 0; i < m_HeadersInfo.NumWaveSamplesPerChannel; ++i)
                    {
                        // Example: a raw sample of 1000 with vScale 0.01 gives 10.0, or about
                        // 14.14 when factorRoot2 is set.
                        waveVoltage[i] = ByteHelper.ReadInt16LittleEndian(integerIndex + (i * 2), m_WaveFormDataBuffer) * vScale;
                        if (factorRoot2)
                        {
                            waveVoltage[i] = waveVoltage[i] * (float)MathHelper.ROOT2;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_HeadersInfo.NumWaveSamplesPerChannel; ++i)
                {
                    waveVoltage[i] = -999;
                }
            }
            return waveVoltage;
        }

        /// <summary>
        /// Reduces the waveform to decimatedSamplesPerCycle points per cycle by keeping every n-th
        /// sample, starting at offset 0. Example: 512 samples per cycle and a target of 128 give a
        /// factor of 4; a target of 100 throws, because 512 % 100 = 12. A target of 0 throws
        /// DivideByZeroException from the modulo.
        /// </summary>
        public override float[] ReadDecimatedWaveVoltage(Channel channel, float vScale, bool factorRoot2, int decimatedSamplesPerCycle)
        {
            int sampsPerCycle = m_File.GetNumSamplesPerCycle();

            if (sampsPerCycle % decimatedSamplesPerCycle != 0)
                throw new ArgumentException("The decimated samples/cycle must divide the original samples/cycle evenly.");

            int decimator = sampsPerCycle / decimatedSamplesPerCycle;
            float[] data = ReadWaveVoltage(channel, vScale, factorRoot2);
            return data.Decimate(decimator, 0);
        }

        /// <summary>
        /// Returns one current channel's waveform. Depending on the header and i4Mode it is zero
        /// for an invalid I3, rebuilt for a missing I2, calculated for I4, or read from the buffer
        /// with an optional inversion of channel D.
        /// </summary>
        public override float[] ReadWaveCurrent(Channel channel, float iScale, bool factorRoot2, I4Mode i4Mode)
        {
            bool NonExistentV31AndI2 = m_HeadersInfo.NonExistentV31AndI2;
            bool NonExistentI4 = m_HeadersInfo.NonExistentI4;
            bool InvalidI3 = m_HeadersInfo.InvalidI3;

            float[] waveCurrent = new float[m_HeadersInfo.NumWaveSamplesPerChannel];
            if (!Filler)
            {
                // The non-short-circuit | evaluates both sides but gives the same result as ||; a
                // channel-C request with InvalidI3 skips every branch and returns the zeroed
                // array.
                if (channel != Channel.CHANNEL_C | !InvalidI3) // an invalid I3 leaves its waveform at zero.
                {
                    // Like the voltage method, a missing I2 is constituted by the negative addition of I1 and I3.
                    if (channel == Channel.CHANNEL_B && NonExistentV31AndI2)
                    {
                        // I2 rebuilt as -(I1 + I3). The channel-C call reaches the else branch
                        // below, where it is redirected to the channel-B data slot.
                        float[] Channel1Currents = ReadWaveCurrent(Channel.CHANNEL_A, iScale, factorRoot2, I4Mode.Default);
                        float[] Channel3Currents = ReadWaveCurrent(Channel.CHANNEL_C, iScale, factorRoot2, I4Mode.Default);

                        for (int i = 0; i < waveCurrent.Length; ++i)
                        {
                            waveCurrent[i] = -((Channel1Currents[i]) + (Channel3Currents[i]));
                        }
                    }
                    // There are two cases where channel d will be calculated, if "I4" is nonexistent or it's mathematically not there in the case of computed I4 anyway.
                    else if (channel == Channel.CHANNEL_D && (i4Mode == I4Mode.Calculated || NonExistentI4))
                    {
                        // The precision table gives the line and neutral current units, which
                        // decide the unit conversion applied to the calculated neutral below.
                        PrecisionTable precisionTable = m_File.GetPrecisionTable();
                        string LineUnit = precisionTable.GetUnit("A");
                        string NeutralUnit = precisionTable.GetUnit4("A");

                        // The three phases are read with the file's current scale, and the iScale
                        // argument is not used in this branch.
                        float IScale = m_File.GetIScale();
                        float[] waveA = ReadWaveCurrent(Channel.CHANNEL_A, IScale, factorRoot2, I4Mode.Default);
                        float[] waveB = ReadWaveCurrent(Channel.CHANNEL_B, IScale, factorRoot2, I4Mode.Default);
                        float[] waveC = ReadWaveCurrent(Channel.CHANNEL_C, IScale, factorRoot2, I4Mode.Default);
                        float waveN;

                        for (int i = 0; i < waveCurrent.Length; ++i)
                        {
                            waveN = -(waveA[i] + waveB[i] + waveC[i]);

                            // When the neutral unit differs from the line unit, the sum is divided
                            // by 1000 if the neutral unit is a kilo unit and multiplied by 1000
                            // otherwise. For example, a phase sum of -1500 becomes 1500 in line
                            // units, then 1.5 in a kilo neutral unit.
                            if (LineUnit != NeutralUnit)
                            {
                                if (precisionTable.isKilo(NeutralUnit))
                                    waveN /= 1000.0F;
                                else
                                    waveN *= 1000.0F;
                            }

                            waveCurrent[i] = waveN;
                        }
                    }
                    else
                    {
                        // With V3/I2 absent, a channel-C request reads the samples stored at the
                        // channel-B base index.
                        if (channel == Channel.CHANNEL_C && NonExistentV31AndI2)
                        {
                            channel = Channel.CHANNEL_B;
                        }
                        int integerIndex = m_HeadersInfo.GetWaveformDataCurrentBaseIndex(channel);
                        for (int i = 0; i < m_HeadersInfo.NumWaveSamplesPerChannel; ++i)
                        {
                            waveCurrent[i] = ByteHelper.ReadInt16LittleEndian(integerIndex + (i * 2), m_WaveFormDataBuffer) * iScale;
                            if (factorRoot2)
                            {
                                waveCurrent[i] = waveCurrent[i] * (float)MathHelper.ROOT2;
                            }

                            // MeasuredInverted flips the sign of each stored channel-D sample; the
                            // other modes leave stored samples as read.
                            if (channel == Channel.CHANNEL_D && i4Mode == I4Mode.MeasuredInverted)
                            {
                                waveCurrent[i] = -waveCurrent[i];
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_HeadersInfo.NumWaveSamplesPerChannel; ++i)
                {
                    waveCurrent[i] = -999;
                }
            }
            return waveCurrent;
        }

        /// <summary>
        /// Current counterpart of ReadDecimatedWaveVoltage, with the same divisibility rule and
        /// exceptions, passing i4Mode through to ReadWaveCurrent.
        /// </summary>
        public override float[] ReadDecimatedWaveCurrent(Channel channel, float iScale, bool factorRoot2, I4Mode i4Mode, int decimatedSamplesPerCycle)
        {
            int sampsPerCycle = m_File.GetNumSamplesPerCycle();

            if (sampsPerCycle % decimatedSamplesPerCycle != 0)
                throw new ArgumentException("The decimated samples/cycle must divide the original samples/cycle evenly.");

            int decimator = sampsPerCycle / decimatedSamplesPerCycle;
            float[] data = ReadWaveCurrent(channel, iScale, factorRoot2, i4Mode);
            return data.Decimate(decimator, 0);
        }

        /// <summary>
        /// Line-to-line waveform as ch1 minus ch2, sample by sample. For example, 100 and -50 give
        /// 150. Absent channels are rebuilt inside ReadWaveVoltage first.
        /// </summary>
        public override float[] ReadWaveLLVoltage(Channel ch1, Channel ch2, float vScale, bool factorRoot2)
        {
            float[] waveLLVoltage = new float[m_HeadersInfo.NumWaveSamplesPerChannel];
            if (!Filler)
            {
                float[] ch1Wave = ReadWaveVoltage(ch1, vScale, factorRoot2);
                float[] ch2Wave = ReadWaveVoltage(ch2, vScale, factorRoot2);

                for (int i = 0; i < waveLLVoltage.Length; ++i)
                {
                    waveLLVoltage[i] = ch1Wave[i] - ch2Wave[i];
                }
            }
            else
            {
                for (int i = 0; i < waveLLVoltage.Length; ++i)
                {
                    waveLLVoltage[i] = -999;
                }
            }
            return waveLLVoltage;
        }

        /// <summary>
        /// Chooses the first record's time and reports which GPS timestamp type the struct holds
        /// through the out parameter.
        /// </summary>
        public RecordTime CalculateFirstRecordTime(out TimeHelper.GPSTimestampType TheGPSTimestampType)
        {
            RecordTime RetVal = null;

            // GPSTime.GetDate is called whenever the type is not None, including the
            // InvalidExtended case whose result is then discarded.
            TheGPSTimestampType = TimeHelper.GetGPSTimestampType(m_DataStruct);

            if (TheGPSTimestampType != TimeHelper.GPSTimestampType.None)
            {
                RMSGPSDateStruct GPSTime = m_DataStruct.GPSTime;
                DateTime ActualTime = GPSTime.GetDate();

                // InvalidExtended records do not use the GPS time; they, like type None, fall
                // through to the struct's plain RecordTime, marked non-GPS.
                if (TheGPSTimestampType != TimeHelper.GPSTimestampType.InvalidExtended)
                {
                    RetVal = TimeHelper.CreateGPSTime(ActualTime, m_DataStruct.GPS_PPS,
                        m_DataStruct.PPS_Flag, m_DataStruct.GPSMode);
                }
            }

            if (RetVal == null)
            {
                RetVal = new RecordTime(false, m_DataStruct.RecordTime.GetDate());
            }

            return RetVal;
        }

        /// <summary>
        /// Works out this record's time from the previous record's time. Fillers and undecodable
        /// GPS stamps become prevTime plus the header interval in seconds; files without GPS stamps
        /// use the struct's own time.
        /// </summary>
        public RecordTime CalculateRecordTime(DateTime prevTime)
        {
            // The GPS check, log stream and counter come from the application's current file, not
            // from m_File.
            FileBase thisFile = AppContext.File;

            RecordTime TheRecordTime;

            // Example: a filler with a previous time of 12:00:00 and an interval of 60 gets
            // 12:01:00, flagged as non-GPS.
            if (Filler)
            {
                TheRecordTime = new RecordTime(false,
                    prevTime.AddSeconds(m_HeadersInfo.Interval));
            }
            else
            {
                if (thisFile.HasGPSTimeStamps)
                {
                    try
                    {
                        // Any exception from decoding the GPS date or building the GPS time lands
                        // in the catch below, because it catches everything.
                        TheRecordTime = TimeHelper.CreateGPSTime(m_DataStruct.GPSTime.GetDate(),
                            m_DataStruct.GPS_PPS, m_DataStruct.PPS_Flag, m_DataStruct.GPSMode);
                    }
                    // A corrupted GPS timestamp falls back to the previous time plus the interval and is logged.
                    catch
                    {
                        TheRecordTime = new RecordTime(false,
                            prevTime.AddSeconds(m_HeadersInfo.Interval));

                        if (thisFile.TerribleRecordsLogStream == null)
                        {
                            // The log stream is created once per file and kept on the file object.
                            // It is named after the data file without its extension, and
                            // Path.GetFileNameWithoutExtension drops the directory, so it lands in
                            // the current directory. FileMode.Create overwrites an existing log.
                            thisFile.TerribleRecordsLogStream = new FileStream(Path.GetFileNameWithoutExtension(thisFile.FullPath) + " - log.txt", FileMode.Create, FileAccess.Write, FileShare.None);
                        }

                        thisFile.TerribleRecordsCount += 1;

                        // leaveOpen is true so that disposing the writer flushes it without
                        // closing the shared log stream, which later bad records keep appending
                        // to.
                        using (StreamWriter file = new StreamWriter(thisFile.TerribleRecordsLogStream, Encoding.ASCII, 4096, true))
                        {
                            RMSGPSDateStruct GpsTime = m_DataStruct.GPSTime;
                            uint GpsPPs = m_DataStruct.GPS_PPS;
                            file.WriteLine();
                            file.WriteLine("Record Count: {0}", thisFile.TerribleRecordsCount);
                            file.WriteLine("Record Index: {0}", Number);
                            // The corrupted stamp is printed from its raw fields, with the
                            // PPS-derived millisecond value multiplied by 1000 and padded to six
                            // digits.
                            file.WriteLine("Corrupted Timestamp: {0:0000}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}.{6:000000}", GpsTime.Year, GpsTime.Month, GpsTime.Day,
                                GpsTime.Hour, GpsTime.Minute, GpsTime.Second, TimeHelper.GetGPSMilliseconds(GpsPPs) * 1000.0);
                            file.WriteLine("Corrected Timestamp: {0}", TheRecordTime.Time.ToString("yyyy/MM/dd HH:mm:ss.ffffff"));
                            file.WriteLine();
                            file.WriteLine(new string('-', 85));
                        }

                        // Flushing after each entry keeps the log file up to date even though the
                        // stream stays open.
                        thisFile.TerribleRecordsLogStream.Flush();
                    }
                }
                else
                {
                    // Without GPS stamps the struct's own record time is used, and the previous
                    // time is ignored.
                    TheRecordTime = new RecordTime(false, this.m_DataStruct.RecordTime.GetDate());
                }
            }
            return TheRecordTime;
        }

        public GPSMode GetGPSMode()
        {
            return this.m_DataStruct.GPSMode;
        }

        /// <summary>
        /// Power factor per slot as real over apparent power, using the same slot layout as
        /// ReadRPower and ReadAPower, then clamped and optionally converted to one-middle form.
        /// </summary>
        public override float[] ReadPowerFactor(float powScale, int numChan, bool oneMiddle)
        {
            float[] PowerFactor = new float[numChan];
            if (!Filler)
            {
                float[] Rpowers = ReadRPower(powScale, numChan);
                float[] Apowers = ReadAPower(powScale, numChan);
                // The phase slots use sign flags 0 to numChan - 2; the last slot always uses flag
                // 3. With numChan = 2, slot 0 uses flag 0 and slot 1 uses flag 3.
                for (int i = 0; i < numChan - 1; ++i)
                {
                    PowerFactor[i] = (float)ProcessPowerFactor(Rpowers[i] / Apowers[i], i, oneMiddle);
                }
                PowerFactor[numChan - 1] = (float)ProcessPowerFactor(Rpowers.Last() / Apowers.Last(), 3, oneMiddle);
            }
            else
            {
                for (int i = 0; i < PowerFactor.Length; ++i)
                {
                    PowerFactor[i] = -999;
                }
            }
            return PowerFactor;
        }

        /// <summary>
        /// Channel-four power factor uses sign flag index 4. Zero apparent power gives a NaN or
        /// infinite ratio, which ProcessPowerFactor turns into 1 or ±1.
        /// </summary>
        public override float ReadPF4(float scale, bool oneMiddle)
        {
            if (!Filler)
            {
                float Apower = ReadA4Power(scale);
                float Rpower = ReadR4Power(scale);
                return ProcessPowerFactor(Rpower / Apower, 4, oneMiddle);
            }
            else
            {
                return -999;
            }
        }

        /// <summary>
        /// Computes per-channel current magnitudes at a harmonic over numWaves cycles. The number
        /// of channels is taken from the header's current-channel count, not from the caller.
        /// </summary>
        public override float[] GetCurrentFundamentals(int harmonic, float scale, float scale4, int numWaves, I4Mode i4Mode)
        {
            // The result length is fixed by the header, so at most that many magnitudes can be
            // written.
            int numWavesToUse = m_HeadersInfo.numIChan;
            float[] currentFundamentals = new float[numWavesToUse];

            if (!Filler)
            {
                List<float[]> waves = new List<float[]>();

                waves.Add(ReadWaveCurrent(Channel.CHANNEL_A, scale, false, I4Mode.Default));

                if (numWavesToUse > 1)
                {
                    waves.Add(ReadWaveCurrent(Channel.CHANNEL_B, scale, false, I4Mode.Default));
                    if (numWavesToUse > 2)
                    {
                        waves.Add(ReadWaveCurrent(Channel.CHANNEL_C, scale, false, I4Mode.Default));

                        if (numWavesToUse > 3)
                        {
                            waves.Add(ReadWaveCurrent(Channel.CHANNEL_D, scale4, false, i4Mode));
                        }
                    }
                }

                // The first argument scales the harmonic by the cycle count, and the second is the
                // total sample count. For example, harmonic 1, 10 waves and 256 samples per cycle
                // give 10 and 2560.
                List<Complex> comp = MathHelper.CalcComponents(numWaves * harmonic, numWaves * m_HeadersInfo.NumSamplesPerCycle, waves);

                // The loop follows the component count, which must not exceed the header's
                // current-channel count or the write goes out of range.
                for (int i = 0; i < comp.Count; ++i)
                {
                    currentFundamentals[i] = (float)comp[i].Magnitude();
                }
            }
            else
            {
                // The filler path reallocates the array at the same length before filling it with
                // -999.
                currentFundamentals = new float[m_HeadersInfo.numIChan];
                for (int i = 0; i < m_HeadersInfo.numIChan; ++i)
                {
                    currentFundamentals[i] = -999;
                }
            }
            return currentFundamentals;
        }

        /// <summary>
        /// Reactive power per phase plus a total, or a single value for one channel. Without
        /// reactive power in the data it is derived from apparent and real power; otherwise it is
        /// read from the struct.
        /// </summary>
        public override float[] ReadKVAR(float scale, int numChannels)
        {
            float[] KVAR = new float[numChannels];
            if (!Filler)
            {
                if (!m_HeadersInfo.KVarInData)
                {
                    // In this branch ReadAPower returns the stored fields and does not call
                    // ReadKVAR, so there is no recursion.
                    float[] rPowers = ReadRPower(scale, numChannels);
                    float[] aPowers = ReadAPower(scale, numChannels);

                    // This is the math to turn Apparent + Real into KVAR.
                    // Note that Real cannot be greater than apparent.
                    for (int i = 0; i < rPowers.Length - 1; ++i)
                    {
                        float didItWork = rPowers[i];
                        float THELARGERVALUE = aPowers[i];
                        if (didItWork < THELARGERVALUE)
                        {
                            // Reactive power is sqrt(A² - R²) with phase i's sign flag. For
                            // example, A = 5, R = 3 and flag -1 give -4. When R is not below A the
                            // phase gets 0.
                            KVAR[i] = (float)Math.Sqrt(Math.Abs(THELARGERVALUE * THELARGERVALUE - didItWork * didItWork)) * m_PowFlag[i];
                        }
                        else { KVAR[i] = 0; }
                        // The total slot accumulates the signed phase results. It is not
                        // recomputed from the total apparent and real values that ReadAPower and
                        // ReadRPower put in that slot.
                        KVAR[numChannels - 1] += KVAR[i];
                    }
                    // With one channel the loop above runs zero times, so the single value is
                    // derived here from the summed powers and sign flag 3.
                    if (numChannels == 1)
                    {
                        float didItWork = rPowers[0];
                        float THELARGERVALUE = aPowers[0];
                        if (didItWork < THELARGERVALUE)
                        {
                            KVAR[0] = (float)Math.Sqrt(Math.Abs(THELARGERVALUE * THELARGERVALUE - didItWork * didItWork)) * m_PowFlag[3];
                        }
                        else { KVAR[0] = 0; }
                    }
                }
                else if (numChannels > 1)
                {
                    // The stored reactive fields use the same slot layout as ReadAPower: phases
                    // first, then a total summed in the loop below.
                    KVAR[0] = m_DataStruct.ReactivePowerCh1 * scale;
                    if (numChannels > 2)
                    {
                        KVAR[1] = m_DataStruct.ReactivePowerCh2 * scale;
                        if (numChannels > 3)
                        {
                            KVAR[2] = m_DataStruct.ReactivePowerCh3 * scale;
                        }
                    }

                    for (int i = 0; i < numChannels - 1; ++i)
                    {
                        KVAR[numChannels - 1] += KVAR[i];
                    }
                }
                else
                {
                    // The single-channel case sums all three phase fields.
                    float sum = 0;
                    sum += m_DataStruct.ReactivePowerCh1 * scale;
                    sum += m_DataStruct.ReactivePowerCh2 * scale;
                    sum += m_DataStruct.ReactivePowerCh3 * scale;
                    KVAR[0] = sum;
                }
            }
            else
            {
                for (int i = 0; i < KVAR.Length; ++i)
                {
                    KVAR[i] = -999;
                }
            }
            return KVAR;
        }

        /// <summary>
        /// Channel-four reactive power. Whether it is derived or stored depends on the header's
        /// KVarAtBeginningFlag, not on KVarInData.
        /// </summary>
        public override float ReadCh4KVAR(float scale)
        {
            if (!Filler)
            {
                if (this.m_HeadersInfo.HeaderStruct.H1.KVarAtBeginningFlag != 1)
                {
                    float aPower = ReadA4Power(scale);
                    float rPower = ReadR4Power(scale);
                    // Derived value is sqrt(|A² - R²|) with the last sign flag, index 4. For
                    // example, A = 5 and R = 3 give 4, or -4 when bit 4 of PowerFlag is set.
                    return (float)Math.Sqrt(Math.Abs(aPower * aPower - rPower * rPower)) * m_PowFlag.Last();
                }
                else return m_DataStruct.ReactivePowerCh4 * scale;
            }
            else return -999;
        }

        /// <summary>
        /// DC component of each channel as the mean of its waveform, read with the root-2 factor.
        /// Index i is cast to Channel, so it relies on the enum value for each index.
        /// </summary>
        public override float[] ReadDCHarmonic(float scale, float scale4, int numChan, bool volt, I4Mode i4Mode)
        {
            float[] RetVal = new float[numChan];
            if (!Filler)
            {
                for (int i = 0; i < numChan; ++i)
                {
                    float[] Waveform;
                    if (volt)
                    {
                        if (i < 3)
                        {
                            // Indices 0 to 2 use scale; index 3 onward uses scale4, and for
                            // currents also the caller's i4Mode.
                            Waveform = ReadWaveVoltage((Channel)i, scale, true);
                        }
                        else
                        {
                            Waveform = ReadWaveVoltage((Channel)i, scale4, true);
                        }
                    }
                    else
                    {
                        if (i < 3)
                        {
                            Waveform = ReadWaveCurrent((Channel)i, scale, true, I4Mode.Default);
                        }
                        else
                        {
                            Waveform = ReadWaveCurrent((Channel)i, scale4, true, i4Mode);
                        }
                    }

                    float ArSum = 0;
                    for (int j = 0; j < m_HeadersInfo.NumWaveSamplesPerChannel; ++j)
                    {
                        ArSum += Waveform[j];
                    }
                    // Example: samples summing to 512 over 256 samples per channel give a DC level
                    // of 2.0.
                    RetVal[i] = ArSum / m_HeadersInfo.NumWaveSamplesPerChannel;
                }
            }
            else
            {
                for (int i = 0; i < RetVal.Length; ++i)
                {
                    RetVal[i] = -999;
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Short-term flicker values are stored in hundredths; for example, 85 becomes 0.85. Only
        /// the first three channels are read.
        /// </summary>
        public override float[] ReadPST(int numChan)
        {
            float[] Data = new float[numChan];
            if (!Filler)
            {
                Data[0] = m_DataStruct.FlickerPSTV1 / 100f;
                if (numChan > 1)
                {
                    Data[1] = m_DataStruct.FlickerPSTV2 / 100f;
                    if (numChan > 2)
                    {
                        Data[2] = m_DataStruct.FlickerPSTV3 / 100f;
                    }
                }
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }
            return Data;
        }

        /// <summary>
        /// Instantaneous short-term flicker, using the same hundredths scaling and three-channel
        /// limit as ReadPST.
        /// </summary>
        public override float[] ReadPSTInst(int numChan)
        {
            float[] Data = new float[numChan];
            if (!Filler)
            {
                Data[0] = m_DataStruct.PST1_Inst / 100f;
                if (numChan > 1)
                {
                    Data[1] = m_DataStruct.PST2_Inst / 100f;
                    if (numChan > 2)
                    {
                        Data[2] = m_DataStruct.PST3_Inst / 100f;
                    }
                }
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }
            return Data;
        }

        /// <summary>
        /// Long-term flicker, using the same hundredths scaling and three-channel limit as ReadPST.
        /// </summary>
        public override float[] ReadPLT(int numChan)
        {
            float[] Data = new float[numChan];
            if (!Filler)
            {
                Data[0] = m_DataStruct.FlickerPLTV1 / 100f;
                if (numChan > 1)
                {
                    Data[1] = m_DataStruct.FlickerPLTV2 / 100f;
                    if (numChan > 2)
                    {
                        Data[2] = m_DataStruct.FlickerPLTV3 / 100f;
                    }
                }
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }
            return Data;
        }

        /// <summary>
        /// Each channel's transient value is multiplied by the square of its scale and by 2. For
        /// example, 100 with vScale 0.5 gives 100 × 0.25 × 2 = 50.
        /// </summary>
        public float[] ReadVTransientSummary(float vScale, int numChannels, float v4Scale)
        {
            float[] Data = new float[numChannels * 3];
            if (!Filler)
            {
                // Values go to consecutive indices 0 to 3, one per channel, so the rest of the
                // numChannels × 3 array stays zero.
                Data[0] = m_DataStruct.V1Transient * vScale * vScale * 2.0F;
                if (numChannels > 1)
                {
                    Data[1] = m_DataStruct.V2Transient * vScale * vScale * 2.0F;
                    if (numChannels > 2)
                    {
                        Data[2] = m_DataStruct.V3Transient * vScale * vScale * 2.0F;
                        if (numChannels > 3)
                        {
                            Data[3] = m_DataStruct.V4Transient * v4Scale * v4Scale * 2.0F;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }
            return Data;
        }

        /// <summary>
        /// Current transient summary, using the same squared-scale-times-2 rule and index layout as
        /// ReadVTransientSummary, with i4Scale for channel four.
        /// </summary>
        public float[] ReadITransientSummary(float iScale, int numChannels, float i4Scale)
        {
            float[] Data = new float[numChannels * 3];
            if (!Filler)
            {
                Data[0] = m_DataStruct.I1Transient * iScale * iScale * 2.0F;
                if (numChannels > 1)
                {
                    Data[1] = m_DataStruct.I2Transient * iScale * iScale * 2.0F;
                    if (numChannels > 2)
                    {
                        Data[2] = m_DataStruct.I3Transient * iScale * iScale * 2.0F;
                        if (numChannels > 3)
                        {
                            Data[3] = m_DataStruct.I4Transient * i4Scale * i4Scale * 2.0F;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Data.Length; ++i)
                {
                    Data[i] = -999;
                }
            }
            return Data;
        }

        /// <summary>
        /// Returns a record built by the placeholder constructor, with no file or header info
        /// attached.
        /// </summary>
        public static RMSRecordPQPro CreateDummyRecord(int number)
        {
            return new RMSRecordPQPro(number);
        }
    }
}
