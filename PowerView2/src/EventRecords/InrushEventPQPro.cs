/*
 * Decodes one inrush event from a raw byte buffer and exposes its waveform and RMS data as scaled
 * float arrays. Init parses the fixed header struct, checks the buffer's first byte, resolves the
 * start time and channel, and records how many RMS half-cycles to read. The read methods then
 * index straight into the same buffer using sizes taken from the shared HeadersInfoTSQ, so the
 * buffer and the headers must describe the same recording. Line-to-line RMS is not stored in the
 * buffer; it is computed from pairs of waveform channels.
 */
using System;
using System.Linq;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PQProFramework.Data.EventRecordStructs;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Helpers;

namespace PowerView2.EventRecords
{
    public class InrushEventPQPro : InrushEvent
    {
        /// <summary>
        /// Parsed header of the event; filled at the start of Init and read by SetStartTime, so
        /// Init must parse it before calling SetStartTime.
        /// </summary>
        InrushEventStruct m_EventStruct;

        public InrushEventPQPro(byte[] data, HeadersInfoTSQ headersInfo) : base(data, headersInfo) { }

        /// <summary>
        /// Runs from the EventRecord constructor, before this class's constructor body, so every
        /// field it sets is ready once construction ends.
        /// </summary>
        public override void Init()
        {
            m_EventStruct = EndianConverter.BytesToStruct<InrushEventStruct>(m_Data, RealTimeDataApplication.LinuxDSP);

            // The buffer counts as good only when its first byte equals 0x43; the struct is still
            // parsed and the other fields are still set when it does not.
            if (m_Data[0] == 0x43)
                m_IsGood = true;
            else
                m_IsGood = false;

            SetStartTime();
            // Number of RMS half-cycle values read per channel by ReadRMSVoltage and
            // ReadRMSCurrent.
            ActualRMS = (int)m_EventStruct.NumHalfCyclesPerEventRMS;



            switch (m_EventStruct.InrushChannelFlag)
            {
                case InrushChannelFlag.Ch1:
                    type = "I1 Inrush";
                    m_Channel = Channel.I1;
                    break;
                case InrushChannelFlag.Ch2:
                    type = "I2 Inrush";
                    m_Channel = Channel.I2;
                    break;
                case InrushChannelFlag.Ch3:
                    type = "I3 Inrush";
                    m_Channel = Channel.I3;
                    break;
                case InrushChannelFlag.Ch4:
                    type = "I4 Inrush";
                    m_Channel = Channel.I4;
                    break;
                // Combined or unknown flags fall through to default, leaving type and m_Channel
                // unchanged, so the event keeps the channel field's default value.
                case InrushChannelFlag.Ch1 | InrushChannelFlag.Ch2:
                // do nothing
                default:
                    break;
            }
            m_EventNumber = (int)m_EventStruct.WaveformNumber.Value();
        }

        void SetStartTime()
        {
            // GPS time is used only when a file is open and reports GPS stamps; otherwise the
            // struct's own start time is used and marked as not valid GPS time.
            if (AppContext.File != null && AppContext.File.HasGPSTimeStamps)
            {
                DateTime eventStructTime = m_EventStruct.GPSTime.GetDate();
                m_StartTime = TimeHelper.CreateGPSTime(eventStructTime, m_EventStruct.GPS_PPS, m_EventStruct.PPS_Flag, m_EventStruct.GPSMode);
            }
            else
                m_StartTime = new RecordTime(false, m_EventStruct.StartTime.GetDate());
        }

        public override float[] ReadWaveVoltage(Channel channel, float vScale, bool rootTwo)
        {
            float[] ret = new float[m_HeadersInfo.NumRushEventSamplesPerChannel];
            int vBase = m_HeadersInfo.GetRushEventDataVoltageBaseIndex(channel);

            for (int i = 0; i < m_HeadersInfo.NumRushEventSamplesPerChannel; i++)
            {
                // Samples are consecutive signed little-endian 16-bit values; e.g. a raw 1000 with
                // vScale 0.1 gives 100, or about 141.4 when rootTwo is set.
                ret[i] = ByteHelper.ReadInt16LittleEndian(vBase + i * 2, m_Data) * vScale;
                if (rootTwo)
                {
                    ret[i] *= MathHelper.ROOT2;
                }
            }
            return ret;
        }

        public override float[] ReadWaveCurrent(Channel channel, float iScale, bool rootTwo)
        {
            bool invalidI3 = m_HeadersInfo.InvalidI3;
            float[] ret = new float[m_HeadersInfo.NumRushEventSamplesPerChannel];
            int iBase = m_HeadersInfo.GetRushEventDataCurrentBaseIndex(channel);

            // For I3 with InvalidI3 set, the array keeps its full length but stays all zeros.
            if (!(channel == Channel.I3 && invalidI3))
            {
                for (int i = 0; i < m_HeadersInfo.NumRushEventSamplesPerChannel; i++)
                {
                    ret[i] = ByteHelper.ReadInt16LittleEndian(iBase + i * 2, m_Data) * iScale;
                    if (rootTwo)
                    {
                        ret[i] *= MathHelper.ROOT2;
                    }
                }
            }
            return ret;
        }

        public override float[] ReadRMSVoltage(float vScale, float v4Scale)
        {
            int skipCycles = m_HeadersInfo.HeaderStruct.H2.NumCyclesPerIRush;
            int numVChan = m_HeadersInfo.numVChan;
            ushort IRushHalfCycles = m_HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerIRushRMS;
            int scanBase = 0;
            // Skips the waveform area, 8 channels of 16-bit samples per cycle for each waveform
            // cycle, then 512 more bytes; e.g. 128 samples per cycle and 2 cycles give 4096 + 512
            // = 4608.
            scanBase += (m_HeadersInfo.NumSamplesPerCycle * sizeof(short) * 8) * skipCycles;
            scanBase += sizeof(short) * 128 * 2;
            // Output is channel-major: channel k's ActualRMS unsigned values start at index
            // ActualRMS * k, while in the buffer each channel block starts IRushHalfCycles * 2
            // bytes after the previous one.
            float[] retVal = new float[numVChan * ActualRMS];
            for (int i = 0; i < ActualRMS; i++)
                retVal[i] = ByteHelper.ReadUInt16LittleEndian(scanBase + i * sizeof(ushort), m_Data) * vScale;

            if (numVChan > 1)
            {
                for (int i = 0; i < ActualRMS; i++)
                    retVal[ActualRMS + i] = ByteHelper.ReadUInt16LittleEndian((IRushHalfCycles * 2) + scanBase + i * sizeof(ushort), m_Data) * vScale;
                if (numVChan > 2)
                {
                    int voffset = ActualRMS * 2;
                    for (int i = 0; i < ActualRMS; i++)
                        retVal[voffset + i] = ByteHelper.ReadUInt16LittleEndian((IRushHalfCycles * 4) + scanBase + i * sizeof(ushort), m_Data) * vScale;
                }
            }
            // A negative v4Scale skips the fourth block; otherwise that block, at IRushHalfCycles
            // * 6 bytes, fills the last slot at index ActualRMS * (numVChan - 1), so with 4
            // channels it lands in slot 3.
            if (v4Scale >= 0.0f)
            {
                int voffset = ActualRMS * (numVChan - 1);
                for (int i = 0; i < ActualRMS; i++)
                    retVal[voffset + i] = ByteHelper.ReadUInt16LittleEndian((IRushHalfCycles * 6) + scanBase + i * sizeof(ushort), m_Data) * v4Scale;
            }
            return retVal;
        }

        public override float[] ReadRMSCurrent(float iScale, float i4Scale)
        {
            bool invalidI3 = m_HeadersInfo.InvalidI3;
            int skipCycles = m_HeadersInfo.HeaderStruct.H2.NumCyclesPerIRush;
            int numIChan = m_HeadersInfo.numIChan;
            ushort IRushHalfCycles = m_HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerIRushRMS;
            int scanBase = 0;
            // Current blocks follow the four voltage RMS blocks, so their start is the voltage
            // start plus IRushHalfCycles * 2 * 4 bytes.
            scanBase += IRushHalfCycles * sizeof(short) * 4;
            scanBase += m_HeadersInfo.NumSamplesPerCycle * sizeof(short) * 8 * skipCycles;
            scanBase += sizeof(short) * 128 * 2;
            float[] retVal = new float[numIChan * ActualRMS];
            for (int i = 0; i < ActualRMS; i++)
                retVal[i] = ByteHelper.ReadUInt16LittleEndian(scanBase + i * sizeof(ushort), m_Data) * iScale;
            if (numIChan > 1)
            {
                for (int i = 0; i < ActualRMS; i++)
                    retVal[ActualRMS + i] = ByteHelper.ReadUInt16LittleEndian((IRushHalfCycles * 2) + scanBase + i * sizeof(ushort), m_Data) * iScale;
                // When InvalidI3 is set the third slot is left at zero.
                if (numIChan > 2 && !invalidI3)
                {
                    int ioffset = ActualRMS * 2;
                    for (int i = 0; i < ActualRMS; i++)
                        retVal[ioffset + i] = ByteHelper.ReadUInt16LittleEndian((IRushHalfCycles * 4) + scanBase + i * sizeof(ushort), m_Data) * iScale;
                }
            }
            if (i4Scale >= 0.0f)
            {
                // Same placement rule as the fourth voltage block: the last slot, skipped when
                // i4Scale is negative.
                int ioffset = ActualRMS * (numIChan - 1);
                for (int i = 0; i < ActualRMS; i++)
                    retVal[ioffset + i] = ByteHelper.ReadUInt16LittleEndian((IRushHalfCycles * 6) + scanBase + i * sizeof(ushort), m_Data) * i4Scale;
            }
            return retVal;
        }

        public override float[] ReadWaveLLVoltage(Channel ch1, Channel ch2, float vScale, bool factorRoot2)
        {
            float[] arrayForAB = new float[m_HeadersInfo.NumRushEventSamplesPerChannel];
            // LLVolts are Wave Channel I - Wave Channel J; This generally means A - B, B - C, C - A
            float[] wave1Voltages = ReadWaveVoltage(ch1, vScale, factorRoot2);
            float[] wave2Voltages = ReadWaveVoltage(ch2, vScale, factorRoot2);
            // Both inputs have NumRushEventSamplesPerChannel entries, so the index stays in range
            // for each.
            for (int i = 0; i < arrayForAB.Length; i++)
                arrayForAB[i] = wave1Voltages[i] - wave2Voltages[i];
            return arrayForAB;
        }

        public override float[] ReadRMSLLVoltage(float vScale)
        {
            //first, read in all three channels as wave voltages
            //then, do the RMS calculation
            int count = m_HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerIRushRMS;
            // Three channel pairs of count values each; the -999 fill marks slots that no window
            // reaches.
            float[] arrayForLLVoltage = new float[count * 3];
            for (int i = 0; i < arrayForLLVoltage.Length; i++)
                arrayForLLVoltage[i] = -999.0f;

            for (int i = 0; i < 3; i++)
            {
                // Pairs Channel values 0 with 1, 1 with 2 and 2 with 0; waveforms are always
                // scaled by root two here.
                float[] readWaveForm = ReadWaveLLVoltage((Channel)i, (Channel)((i + 1) % 3), vScale, true);
                // square each sample
                for (int k = 0; k < readWaveForm.Length; k++)
                {
                    readWaveForm[k] *= readWaveForm[k];
                }

                int offset = 0;
                int j = 0;
                // Windows of one cycle start every half cycle; e.g. 1024 samples at 128 per cycle
                // run while offset is below 895, giving 14 windows at offsets 0 to 832.
                while (offset < readWaveForm.Length - m_HeadersInfo.NumSamplesPerCycle - 1)
                {
                    float[] tempArr = new float[m_HeadersInfo.NumSamplesPerCycle];
                    Array.Copy(readWaveForm, offset, tempArr, 0, m_HeadersInfo.NumSamplesPerCycle);
                    // Square root of the mean of the squares over the window.
                    arrayForLLVoltage[count * i + j] = (float)System.Math.Sqrt(tempArr.Sum() / m_HeadersInfo.NumSamplesPerCycle);
                    // Advancing by half a cycle makes each window overlap the previous one by
                    // half.
                    offset += m_HeadersInfo.NumSamplesPerCycle / 2;
                    j++;
                }

            }

            return arrayForLLVoltage;
        }
    }
}
