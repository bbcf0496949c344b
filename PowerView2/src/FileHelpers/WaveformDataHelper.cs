/*
 * Produces flat float buffers of waveform-derived data from a FileBase for display: voltage,
 * current, line-to-line voltage, transient, instantaneous power and instantaneous energy.
 * ReadWaveformData dispatches on QUANTITY and QUALIFIER. The derived quantities call back into it
 * with QUALIFIER.NONE to get plain voltage and current, then hand the buffers to
 * InstantaneousPowerHelper, InstantaneousEnergyHelper or SimpleTransientHelper. Continuous files
 * are read over a range of records through ReadRMSRecords, with -999 filler past the last record
 * and progress reported through Report. Non-continuous files read only the record at startRecord.
 * Energy reads also store their details in file.Energies under the requested quantity.
 */
using System;
using PowerView2.RMSRecords;
using PowerView2.Constants;
using PQProFramework.Data.Info;
using PowerView2.Helpers;
using System.Runtime.CompilerServices;
using PowerView2.Files.FileHelpers;

namespace PowerView2.FileHelpers
{
    public static class WaveformDataHelper
    {
        /// <summary>
        /// Returns a zero-length array for any quantity without a case. The TRANSIENT qualifier
        /// only changes the voltage and current paths; the other quantities ignore the qualifier.
        /// </summary>
        public static float[] ReadWaveformData(QUANTITY quantity, QUALIFIER qualifier, FileBase file, int recordsToShow, int numRecord, int startRecord, float vScale, float v4Scale, float iScale, float i4Scale, I4Mode i4Mode, Action<int> Report)
        {
            var data = new float[0];
            switch (quantity)
            {
                case QUANTITY.VOLTAGE:
                    if (qualifier != QUALIFIER.TRANSIENT)
                    {
                        data = ReadWaveformDataHelper(file, file.HeadersInfoBase.numVChan, file.HeadersInfoBase.numVChan, recordsToShow, numRecord, startRecord, (record, channel, scale, root2) => ((RMSRecord)record).ReadWaveVoltage(channel, scale, root2), vScale, v4Scale, Report);
                    }
                    else
                    {
                        // ReadTransientDataHelper calls back here with QUALIFIER.NONE, which stops
                        // the call from routing to the transient path again.
                        data = ReadTransientDataHelper(quantity, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
                    }
                    break;
                case QUANTITY.CURRENT:
                    if (qualifier != QUALIFIER.TRANSIENT)
                    {
                        data = ReadWaveformDataHelper(file, file.HeadersInfoBase.numIChan, file.HeadersInfoBase.numIChan, recordsToShow, numRecord, startRecord, (record, channel, scale, root2) => ((RMSRecord)record).ReadWaveCurrent(channel, scale, root2, i4Mode), iScale, i4Scale, Report);
                    }
                    else
                    {
                        data = ReadTransientDataHelper(quantity, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
                    }
                    break;
                case QUANTITY.LL_VOLTAGE:
                    data = ReadWaveformLLVoltageHelper(file, recordsToShow, numRecord, startRecord, vScale, Report);
                    break;
                case QUANTITY.INSTPOWER:
                    data = ReadInstantPowerDataHelper(quantity, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
                    break;
                case QUANTITY.INSTPOWER_CH4:
                    data = ReadCH4InstantPowerDataHelper(quantity, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
                    break;
                case QUANTITY.INSTENERGY:
                    data = ReadInstantEnergyDataHelper(quantity, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
                    break;
                case QUANTITY.INSTENERGY_CH4:
                    data = ReadCH4InstantEnergyDataHelper(quantity, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
                    break;
            }
            return data;
        }

        /// <summary>
        /// The layout depends on HeadersInfoBase.IsContinuous. Continuous files read recordsToShow
        /// records from startRecord. Otherwise only the single record at startRecord is read, and
        /// recordsToShow and numRecord are not used.
        /// </summary>
        private static float[] ReadWaveformDataHelper(FileBase file, int numChan, int fakeChan, int recordsToShow, int numRecord, int startRecord, Func<RMSRecord, Channel, float, bool, float[]> readWaveDataFunction, float scale, float scale4, Action<int> Report)
        {
            if (file.HeadersInfoBase.IsContinuous)
            {
                return ReadWaveformDataHelperContinuous(file, numChan, recordsToShow, numRecord, startRecord, readWaveDataFunction, scale, scale4, Report);
            }
            else
            {
                return ReadWaveformDataHelperNonContinuous(file, numChan, fakeChan, startRecord, readWaveDataFunction, scale, scale4, Report);
            }
        }

        private static float[] ReadWaveformDataHelperContinuous(FileBase file, int numChan, int recordsToShow, int numRecord, int startRecord, Func<RMSRecord, Channel, float, bool, float[]> readWaveDataFunction, float scale, float scale4, Action<int> Report)
        {
            // The layout is channel-major, with records in order inside each channel. With 256
            // samples per channel, recordsToShow = 4 and numChan = 3, the buffer holds 3072
            // floats, and channel 2, record 1 starts at 256*4 + 256 = 1280.
            var YData = new float[file.HeadersInfoBase.NumWaveSamplesPerChannel * recordsToShow * numChan];
            var nines = new short[0];
            // The filler of -999 values is built only when fewer than recordsToShow records remain
            // after startRecord. For example, with numRecord = 10, startRecord = 8 and
            // recordsToShow = 4, indexes 2 and 3 fall past the end.
            if (numRecord - startRecord < recordsToShow)
            {
                nines = new short[file.HeadersInfoBase.NumWaveSamplesPerChannel];
                for (int i = 0; i < nines.Length; i++)
                {
                    nines[i] = -999;
                }
            }
            file.ReadRMSRecords(startRecord, recordsToShow, true, (index, rec) =>
            {
                if (startRecord + index < numRecord)
                {
                    var dataI1 = readWaveDataFunction(rec, Channel.I1, scale, true);
                    var dataI2 = new float[0];
                    var dataI3 = new float[0];
                    var dataI4 = new float[0];
                    if (numChan > 1)
                    {
                        dataI2 = readWaveDataFunction(rec, Channel.I2, scale, true);
                        if (numChan > 2)
                        {
                            dataI3 = readWaveDataFunction(rec, Channel.I3, scale, true);
                            if (numChan > 3)
                            {
                                dataI4 = readWaveDataFunction(rec, Channel.I4, scale4, true);
                            }
                        }
                    }
                    // Offsets here use the length returned by the reader, while the filler branch
                    // uses NumWaveSamplesPerChannel. Both give the same layout only when the
                    // reader returns that many samples.
                    Array.Copy(dataI1, 0, YData, dataI1.Length * index, dataI1.Length);
                    if (numChan > 1)
                    {
                        Array.Copy(dataI2, 0, YData, dataI1.Length * recordsToShow + dataI1.Length * index, dataI1.Length);
                        if (numChan > 2)
                        {
                            Array.Copy(dataI3, 0, YData, dataI1.Length * recordsToShow * 2 + dataI1.Length * index, dataI1.Length);
                            if (numChan > 3)
                            {
                                // (numChan - 1) is 3 here because this branch runs only when
                                // numChan is above 3. The fourth channel also uses scale4.
                                Array.Copy(dataI4, 0, YData, dataI1.Length * recordsToShow * (numChan - 1) + dataI1.Length * index, dataI1.Length);
                            }
                        }
                    }
                }
                else
                {
                    // Filler writes the same block positions that real data would, so gaps show as
                    // -999 in every channel. The short values widen to float in Array.Copy.
                    Array.Copy(nines, 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel * index, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                    if (numChan > 1)
                    {
                        Array.Copy(nines, 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel * recordsToShow + file.HeadersInfoBase.NumWaveSamplesPerChannel * index, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                        if (numChan > 2)
                        {
                            Array.Copy(nines, 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel * recordsToShow * 2 + file.HeadersInfoBase.NumWaveSamplesPerChannel * index, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                            if (numChan > 3)
                            {
                                Array.Copy(nines, 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel * recordsToShow * (numChan - 1) + file.HeadersInfoBase.NumWaveSamplesPerChannel * index, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                            }
                        }
                    }
                }
                // Progress is reported once per callback, for real and filler records alike.
                ProgressHelper.ReportProgress(index, recordsToShow, Report);
                return true;
            });
            return YData;
        }

        private static float[] ReadWaveformDataHelperNonContinuous(FileBase file, int numChan, int fakeChan, int startRecord, Func<RMSRecord, Channel, float, bool, float[]> readWaveDataFunction, float scale, float scale4, Action<int> Report)
        {
            // Sized for one record, one block per channel.
            var YData = new float[file.HeadersInfoBase.NumWaveSamplesPerChannel * numChan];

            RMSRecord rec = file.GetRMSRecord(startRecord, true);

            // For the cqc9334tsq_V2_0 file type nothing is copied, so the buffer comes back as
            // zeros.
            if (file.HeadersInfoBase.FileType != PQProFramework.Data.Info.FileType.cqc9334tsq_V2_0)
            {
                Array.Copy(readWaveDataFunction(rec, Channel.I1, scale, true), YData, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                if (fakeChan > 1)
                {
                    Array.Copy(readWaveDataFunction(rec, Channel.I2, scale, true), 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                    if (fakeChan > 2)
                    {
                        Array.Copy(readWaveDataFunction(rec, Channel.I3, scale, true), 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel * 2, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                        // fakeChan decides which channels are read, and numChan sizes the buffer
                        // and places the fourth block at (numChan - 1). The dispatcher passes the
                        // same value for both, so the numChan > fakeChan condition is false for
                        // those calls.
                        if (fakeChan > 3 || numChan > fakeChan)
                        {
                            Array.Copy(readWaveDataFunction(rec, Channel.I4, scale4, true), 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel * (numChan - 1), file.HeadersInfoBase.NumWaveSamplesPerChannel);
                        }
                    }
                }
            }
            return YData;
        }

        /// <summary>
        /// Same two layouts as the per-channel path, fixed at three line-to-line pairs: V1-V2,
        /// V2-V3 and V3-V1. Continuous files fill a block of three by recordsToShow with -999 past
        /// numRecord. Other files read the single record at startRecord.
        /// </summary>
        private static float[] ReadWaveformLLVoltageHelper(FileBase file, int recordsToShow, int numRecord, int startRecord, float vScale, Action<int> Report)
        {
            var nines = new short[0];
            float[] YData;
            if (file.HeadersInfoBase.IsContinuous)
            {
                YData = new float[file.HeadersInfoBase.NumWaveSamplesPerChannel * recordsToShow * 3];
                if (numRecord - startRecord < recordsToShow)
                {
                    nines = new short[file.HeadersInfoBase.NumWaveSamplesPerChannel];
                    for (int i = 0; i < nines.Length; i++)
                    {
                        nines[i] = -999;
                    }
                }
                file.ReadRMSRecords(startRecord, recordsToShow, true, (index, rec) =>
                  {
                      if (startRecord + index < numRecord)
                      {
                          var dataV12 = rec.ReadWaveLLVoltage(Channel.V1, Channel.V2, vScale, true);
                          var dataV23 = rec.ReadWaveLLVoltage(Channel.V2, Channel.V3, vScale, true);
                          var dataV31 = rec.ReadWaveLLVoltage(Channel.V3, Channel.V1, vScale, true);

                          Array.Copy(dataV12, 0, YData, dataV12.Length * index, dataV12.Length);
                          // The record offset uses dataV12.Length for all three pairs, so the
                          // pairs are assumed to be the same length.
                          Array.Copy(dataV23, 0, YData, dataV23.Length * recordsToShow + dataV12.Length * index, dataV23.Length);
                          Array.Copy(dataV31, 0, YData, dataV31.Length * recordsToShow * 2 + dataV12.Length * index, dataV31.Length);
                      }
                      else
                      {
                          Array.Copy(nines, 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel * index, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                          Array.Copy(nines, 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel * recordsToShow + file.HeadersInfoBase.NumWaveSamplesPerChannel * index, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                          Array.Copy(nines, 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel * recordsToShow * 2 + file.HeadersInfoBase.NumWaveSamplesPerChannel * index, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                      }
                      ProgressHelper.ReportProgress(index, recordsToShow, Report);
                      return true;
                  });
            }
            else
            {
                YData = new float[file.HeadersInfoBase.NumWaveSamplesPerChannel * 3];

                RMSRecord rec = file.GetRMSRecord(startRecord, true);
                Array.Copy(rec.ReadWaveLLVoltage(Channel.V1, Channel.V2, vScale, true), YData, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                Array.Copy(rec.ReadWaveLLVoltage(Channel.V2, Channel.V3, vScale, true), 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel, file.HeadersInfoBase.NumWaveSamplesPerChannel);
                Array.Copy(rec.ReadWaveLLVoltage(Channel.V3, Channel.V1, vScale, true), 0, YData, file.HeadersInfoBase.NumWaveSamplesPerChannel * 2, file.HeadersInfoBase.NumWaveSamplesPerChannel);
            }
            return YData;
        }

        private static float[] ReadInstantPowerDataHelper(QUANTITY quantity, FileBase file, int recordsToShow, int numRecord, int startRecord, float vScale, float v4Scale, float iScale, float i4Scale, I4Mode i4Mode, Action<int> Report)
        {
            // numPoints is the per-channel length passed to the power helper. With 128 samples per
            // cycle, 10 waves per record and a continuous file showing 4 records, it is 128*10*4 =
            // 5120. A non-continuous file counts one record.
            int numRec = file.IsContinuous() ? recordsToShow : 1;
            var numWaves = file.NumWavesPerRecord();
            int numPoints = file.GetNumSamplesPerCycle() * numWaves * numRec;
            // Voltage and current are each read in full, so a continuous file is read twice and
            // ReadProgress runs through two passes.
            var vData = ReadWaveformData(QUANTITY.VOLTAGE, QUALIFIER.NONE, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
            var iData = ReadWaveformData(QUANTITY.CURRENT, QUALIFIER.NONE, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
            return InstantaneousPowerHelper.GetPowerData(file, numPoints, vData, iData);
        }

        private static float[] ReadCH4InstantPowerDataHelper(QUANTITY quantity, FileBase file, int recordsToShow, int numRecord, int startRecord, float vScale, float v4Scale, float iScale, float i4Scale, I4Mode i4Mode, Action<int> Report)
        {
            int numRec = file.IsContinuous() ? recordsToShow : 1;
            var numWaves = file.NumWavesPerRecord();
            int numPoints = file.GetNumSamplesPerCycle() * numWaves * numRec;
            var vData = ReadWaveformData(QUANTITY.VOLTAGE, QUALIFIER.NONE, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
            var iData = ReadWaveformData(QUANTITY.CURRENT, QUALIFIER.NONE, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
            return InstantaneousPowerHelper.GetCH4PowerData(file, numPoints, vData, iData);
        }

        private static float[] ReadInstantEnergyDataHelper(QUANTITY quantity, FileBase file, int recordsToShow, int numRecord, int startRecord, float vScale, float v4Scale, float iScale, float i4Scale, I4Mode i4Mode, Action<int> Report)
        {
            // Same length rules as the power path. Power is computed first, then integrated using
            // the sample duration.
            var nominalFrequency = file.GetNominalFrequency();
            int numRec = file.IsContinuous() ? recordsToShow : 1;
            var numWaves = file.NumWavesPerRecord();
            var samplesPerCycle = file.GetNumSamplesPerCycle();
            var samplesPerSecond = samplesPerCycle * nominalFrequency;

            var numSamples = samplesPerCycle * numWaves * numRec;
            // The sample length is computed in decimal and rounded to whole ticks. With 128
            // samples per cycle at 60 Hz, there are 7680 samples per second, and 10,000,000 / 7680
            // = 1302.08 rounds to 1302 ticks.
            var sampleLength = new TimeSpan((long)Math.Round(TimeSpan.TicksPerSecond * (1.0M / samplesPerSecond)));

            var PData = ReadInstantPowerDataHelper(quantity, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
            var result = InstantaneousEnergyHelper.GetEnergyData(file, numSamples, sampleLength, PData, out var details);
            // The details overwrite any earlier entry for this quantity, so file.Energies holds
            // only the most recent read.
            file.Energies[quantity] = details;
            return result;

        }

        private static float[] ReadCH4InstantEnergyDataHelper(QUANTITY quantity, FileBase file, int recordsToShow, int numRecord, int startRecord, float vScale, float v4Scale, float iScale, float i4Scale, I4Mode i4Mode, Action<int> Report)
        {
            var nominalFrequency = file.GetNominalFrequency();
            int numRec = file.IsContinuous() ? recordsToShow : 1;
            var numWaves = file.NumWavesPerRecord();
            var samplesPerCycle = file.GetNumSamplesPerCycle();
            var samplesPerSecond = samplesPerCycle * nominalFrequency;
            var numSamples = samplesPerCycle * numWaves * numRec;
            var sampleLength = new TimeSpan((long)Math.Round(TimeSpan.TicksPerSecond * (1.0M / samplesPerSecond)));
            // The same steps as the energy path above, using the channel-4 power and energy
            // helpers.
            var PData = ReadCH4InstantPowerDataHelper(quantity, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
            var result = InstantaneousEnergyHelper.GetCH4EnergyData(file, numSamples, sampleLength, PData, out var details);
            file.Energies[quantity] = details;
            return result;
        }

        public static float[] ReadTransientDataHelper(QUANTITY quantity, FileBase file, int recordsToShow, int numRecord, int startRecord, float vScale, float v4Scale, float iScale, float i4Scale, I4Mode i4Mode, Action<int> Report)
        {
            // The plain waveform for the quantity is read first, then reduced by
            // SimpleTransientHelper using the per-channel point count computed the same way as for
            // power.
            int numRec = file.IsContinuous() ? recordsToShow : 1;
            var numWaves = file.NumWavesPerRecord();
            int numPoints = file.GetNumSamplesPerCycle() * numWaves * numRec;
            var data = ReadWaveformData(quantity, QUALIFIER.NONE, file, recordsToShow, numRecord, startRecord, vScale, v4Scale, iScale, i4Scale, i4Mode, Report);
            var dData = SimpleTransientHelper.GetTransient(data, numPoints);
            // GetTransient's double results are narrowed to float so that every path returns
            // float[].
            var fData = Array.ConvertAll(dData, new Converter<double, float>(Convert.ToSingle));
            return fData;
        }
    }
}
