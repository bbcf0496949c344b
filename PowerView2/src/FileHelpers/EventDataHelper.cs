/*
 * Builds flat float buffers of one event record's waveform samples for the quantity being shown:
 * per-channel voltage or current, line-to-line voltage, or instantaneous power. ReadEventWaveData
 * is the entry point and dispatches on QUANTITY. The private helpers size the buffer from the
 * header's per-channel sample count for the record's event type and copy each channel into its own
 * contiguous block. The power paths call back into ReadEventWaveData for voltage and current and
 * pass both buffers to InstantaneousPowerHelper together with AppContext.File.
 */
using PowerView2.EventRecords;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using System;

namespace PowerView2.FileHelpers
{
    public static class EventDataHelper
    {
        /// <summary>
        /// A quantity not matched by the switch leaves data as a zero-length array, so callers get
        /// an empty buffer rather than null.
        /// </summary>
        public static float[] ReadEventWaveData(EventRecord eventRecord, QUANTITY quantity, HeadersInfoTSQ headersInfo, float vScale, float v4Scale, float iScale, float i4Scale)
        {
            var data = new float[0];
            switch (quantity)
            {
                case QUANTITY.VOLTAGE:
                    // Voltage and current share one channel-walking helper; the lambda only picks
                    // the reader, and the I1..I4 channel values it receives are passed straight to
                    // ReadWaveVoltage.
                    data = ReadEventDataHelper(eventRecord, headersInfo, vScale, v4Scale, headersInfo.numVChan, (record, channel, scale, root2) => record.ReadWaveVoltage(channel, scale, root2));
                    break;
                case QUANTITY.CURRENT:
                    data = ReadEventDataHelper(eventRecord, headersInfo, iScale, i4Scale, headersInfo.numIChan, (record, channel, scale, root2) => record.ReadWaveCurrent(channel, scale, root2));
                    break;
                case QUANTITY.LL_VOLTAGE:
                    data = ReadEventDataHelperLLVoltage(eventRecord, headersInfo, vScale);
                    break;
                case QUANTITY.INSTPOWER:
                    data = ReadInstantPowerDataHelper(eventRecord, quantity, headersInfo, vScale, v4Scale, iScale, i4Scale);
                    break;
                case QUANTITY.INSTPOWER_CH4:
                    data = ReadCH4InstantPowerDataHelper(eventRecord, quantity, headersInfo, vScale, v4Scale, iScale, i4Scale);
                    break;
            }
            return data;
        }

        /// <summary>
        /// Output is channel-major: channel k occupies [k*oneChan, (k+1)*oneChan). With oneChan =
        /// 512 and numChan = 3 the buffer holds 1536 floats, with the second channel at 512 and the
        /// third at 1024. Channels above numChan are not read.
        /// </summary>
        private static float[] ReadEventDataHelper(EventRecord record, HeadersInfoTSQ headersInfo, float scale, float scale4, int numChan, Func<EventRecord, Channel, float, bool, float[]> readEventDataFunction)
        {
            var oneChan = headersInfo.GetNumEventSamplesPerChannel(record.GetEventType());
            var YData = new float[oneChan * numChan];

            Array.Copy(readEventDataFunction(record, Channel.I1, scale, true), YData, oneChan);
            if (numChan > 1)
            {
                Array.Copy(readEventDataFunction(record, Channel.I2, scale, true), 0, YData, oneChan, oneChan);
                if (numChan > 2)
                {
                    Array.Copy(readEventDataFunction(record, Channel.I3, scale, true), 0, YData, oneChan * 2, oneChan);
                    if (numChan > 3)
                    {
                        // Only the fourth channel uses scale4; the first three share scale.
                        Array.Copy(readEventDataFunction(record, Channel.I4, scale4, true), 0, YData, oneChan * 3, oneChan);
                    }
                }
            }

            return YData;
        }

        /// <summary>
        /// Always three blocks, in the order V1-V2, V2-V3, V3-V1, each oneChan long, whatever the
        /// channel count in the header.
        /// </summary>
        private static float[] ReadEventDataHelperLLVoltage(EventRecord record, HeadersInfoTSQ headersInfo, float vScale)
        {
            var oneChan = headersInfo.GetNumEventSamplesPerChannel(record.GetEventType());
            var YData = new float[oneChan * 3];

            Array.Copy(record.ReadWaveLLVoltage(Channel.V1, Channel.V2, vScale, true), YData, oneChan);
            Array.Copy(record.ReadWaveLLVoltage(Channel.V2, Channel.V3, vScale, true), 0, YData, oneChan, oneChan);
            Array.Copy(record.ReadWaveLLVoltage(Channel.V3, Channel.V1, vScale, true), 0, YData, oneChan * 2, oneChan);

            return YData;
        }

        /// <summary>
        /// numPoints is the per-channel sample count rather than the buffer length. vData and iData
        /// are complete channel-major buffers produced by the voltage and current paths above.
        /// </summary>
        private static float[] ReadInstantPowerDataHelper(EventRecord eventRecord, QUANTITY quantity, HeadersInfoTSQ headersInfo, float vScale, float v4Scale, float iScale, float i4Scale)
        {
            var numPoints = headersInfo.GetNumEventSamplesPerChannel(eventRecord.GetEventType());
            var vData = ReadEventWaveData(eventRecord, QUANTITY.VOLTAGE, headersInfo, vScale, v4Scale, iScale, i4Scale);
            var iData = ReadEventWaveData(eventRecord, QUANTITY.CURRENT, headersInfo, vScale, v4Scale, iScale, i4Scale);
            return Files.FileHelpers.InstantaneousPowerHelper.GetPowerData(AppContext.File, numPoints, vData, iData);
        }

        private static float[] ReadCH4InstantPowerDataHelper(EventRecord eventRecord, QUANTITY quantity, HeadersInfoTSQ headersInfo, float vScale, float v4Scale, float iScale, float i4Scale)
        {
            var numPoints = headersInfo.GetNumEventSamplesPerChannel(eventRecord.GetEventType());
            var voltage = ReadEventWaveData(eventRecord, QUANTITY.VOLTAGE, headersInfo, vScale, v4Scale, iScale, i4Scale);
            var current = ReadEventWaveData(eventRecord, QUANTITY.CURRENT, headersInfo, vScale, v4Scale, iScale, i4Scale);
            return Files.FileHelpers.InstantaneousPowerHelper.GetCH4PowerData(AppContext.File, numPoints, voltage, current);
        }
    }
}
