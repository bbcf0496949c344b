/*
 * Exports a recorded file's waveforms through the CFF library's configuration and data creators,
 * and reports progress as a percentage. Write fetches voltage and then current waveform data for
 * the selected records and formats each into channel entries. It derives a scale for each channel,
 * writes the configuration and then one data row per sample. Cancel may be called from another
 * thread; it sets a volatile flag that the sample loop checks before each row.
 */
using PowerView2.Constants;
using PowerView2.Elements.CFF.Details;
using PowerView2.Extensions;
using PowerView2.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using CFF_Library.Elements.CFF;
using CFF_Library.Elements.CFF.CFG;
using System.IO;
using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CFF
{
    public class CFFGenerator : ICancellable
    {
        private FileBase File;
        /// <summary>
        /// Volatile so the sample loop in Write sees a Cancel made on another thread.
        /// </summary>
        private volatile bool Cancelling;

        public CFFGenerator(FileBase TheFile)
        {
            File = TheFile;
        }

        public void Cancel()
        {
            Cancelling = true;
        }

        /// <summary>
        /// Writes the voltage and current waveforms of the selected records as a COMTRADE pair
        /// (.CFG and .DAT beside TheFilePath, which must be an 8.3 name). Each channel is scaled
        /// so its largest magnitude fills the 16 bit range; a -999 sample is written as missing.
        /// A cancel or a failure deletes both files.
        /// </summary>
        public void Write(string TheFilePath, CFFDetails TheDetails, Action<int> Report)
        {
            // Largest 16-bit signed value; each channel's peak is scaled to it, and the channel
            // limits are set to plus and minus this value.
            const int Range = 32767;

            string Folder = Path.GetDirectoryName(TheFilePath);
            string Identifier = Path.GetFileName(TheFilePath);
            int Start = TheDetails.Records.Start;
            int Amount = TheDetails.Records.Amount;
            // Number of waveform cycles covering the selected records, passed to FormatWaveform.
            int Cycles = Amount * File.NumWavesPerRecord();
            DataFormatter Formatter = new DataFormatter();
            List<DataResultEntry> Entries = new List<DataResultEntry>();
            // Time of the first sample of the first selected record; it serves as both the first
            // and the trigger timestamp.
            DateTime FirstTimestamp = File.GetRecordSampleTime(Start, 0).Time;

            // Reset on every call, so a Cancel made before Write starts has no effect.
            Cancelling = false;
            try
            {
                // Voltage entries come first and current entries after them, which fixes the
                // channel numbering below.
                foreach (CODE_SHORT_FORM ShortForm in new[] { CODE_SHORT_FORM.V, CODE_SHORT_FORM.I })
                {
                    QuantityUUID Code = QuantityUUID.FromShortForm(TabType.WAVEFORM, ShortForm);
                    DataRequestResult Request = File.GetWaveData(Code, Start, Amount, TheDetails.I4Mode, null, null);
                    Entries.AddRange(Formatter.FormatWaveform(File, Code, Start, Cycles, TheDetails.I4Mode, true, Request.Data.YData, Request.RatedValue).Entries);
                }

                // The first entry's X values set the sample count and the sample times for every
                // channel.
                double[] XData = Entries.First().XData;
                // For each channel: the largest absolute non-missing value, at least 1e-6, divided
                // by Range. E.g. a peak of 327.67 gives 0.01, and a channel with only -999 samples
                // gets 1e-6/32767, so the later division never divides by zero.
                double[] Multipliers = Entries.Select(Entry => Math.Max(Entry.YData.Where(Value => Value != -999).Select(Value => Math.Abs((double)Value)).DefaultIfEmpty(0).Max(), 1e-6) / Range).ToArray();

                using (CFFCreator TheCreator = new CFFCreator(Folder, Identifier))
                {
                    CFFCFGCreator.Details Configuration = new CFFCFGCreator.Details()
                    {
                        StationName = File.HeadersInfoBase.DeviceName ?? string.Empty,
                        RecordingDeviceIdentification = File.GetLoggerSerial() ?? string.Empty,
                        NominalFrequency = File.GetNominalFrequency(),
                        FirstTimestamp = FirstTimestamp,
                        TriggerTimestamp = FirstTimestamp,
                        DataFileType = TheDetails.DataType,
                        TimestampFactor = 1
                    };
                    for (int I = 0; I < Entries.Count; ++I)
                    {
                        Configuration.AnalogChannels.Add(new CFFCFGCreator.AnalogDetails()
                        {
                            Number = I + 1,
                            Identifier = Entries[I].Label,
                            Phase = string.Empty,
                            CircuitComponent = string.Empty,
                            Unit = string.IsNullOrEmpty(Entries[I].Unit) ? "-" : Entries[I].Unit,
                            Multiplier = Multipliers[I],
                            Minimum = -Range,
                            Maximum = Range,
                            Primary = 1,
                            Secondary = 1,
                            PS = CFFCreator.P
                        });
                    }
                    // Samples per second are samples per cycle times nominal frequency, e.g. 256 ×
                    // 50 = 12800; the last sample number equals the count because numbering starts
                    // at 1.
                    Configuration.SamplingRates.Add(new CFFCFGCreator.SamplingDetails()
                    {
                        SamplingRate = File.GetNumSamplesPerCycle() * File.GetNominalFrequency(),
                        LastSampleNumber = XData.Length
                    });
                    TheCreator.CFG.Write(Configuration);

                    for (int Sample = 0; Sample < XData.Length; ++Sample)
                    {
                        // Checked once per row; the exception goes to the catch, which removes the
                        // partly written files.
                        if (Cancelling)
                        {
                            throw new OperationCanceledException();
                        }

                        int?[] Values = new int?[Entries.Count];
                        for (int I = 0; I < Entries.Count; ++I)
                        {
                            float Value = Entries[I].YData[Sample];
                            // A -999 sample becomes a missing value; other samples are divided by
                            // the channel multiplier and rounded, e.g. 100 / 0.01 = 10000.
                            Values[I] = (Value == -999) ? (int?)null : (int)Math.Round(Value / Multipliers[I]);
                        }

                        // Times are XData times one million, rounded, e.g. 0.0005 becomes 500; an
                        // empty array means no digital values are written.
                        TheCreator.DAT.WriteSample(TheDetails.DataType, Sample + 1, (long)Math.Round(XData[Sample] * 1000000), Values, new int[0]);
                        // Integer percent: with 200 samples the first call reports 0 and the last
                        // reports 100.
                        Report((Sample + 1) * 100 / XData.Length);
                    }
                }
            }
            catch (Exception e)
            {
                // Runs after the using block has disposed the creator, so both files are closed
                // before deletion; File.Delete does nothing when a file does not exist.
                System.IO.File.Delete(Path.Combine(Folder, Path.ChangeExtension(Identifier, CFFCFGCreator.Extension)));
                System.IO.File.Delete(Path.Combine(Folder, Path.ChangeExtension(Identifier, CFF_Library.Elements.CFF.DAT.CFFDATCreator.Extension)));
                // A cancel ends quietly with both files removed; any other failure is rethrown
                // after the cleanup.
                if (!(e is OperationCanceledException))
                {
                    throw;
                }
            }
        }

        public static Boolean MeetsRequirements(FileBase TheFile)
        {
            return
                TheFile.HasWaveData() &&
                TheFile.IsContinuous() &&
                (!TheFile.IsIECOnly());
        }
    }
}
