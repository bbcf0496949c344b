/*
 * Writes an export file by opening a creator on the target path and registering one container, one
 * data source and one monitor-settings record. It then runs seven adders in fixed order: trend,
 * trend harmonic, waveform, event, CW event, calculated event and IEC. Cancellation is
 * cooperative: Cancel sets a flag, and each adder's Check event routes to Check, which throws. Any
 * failure deletes the partial file; a cancellation then ends quietly while other exceptions
 * propagate. The file's scale is flat during the write and is set back to dynamic afterwards.
 */
using System;
using PowerView2.Controls;
using PowerView2.Elements.PQD.Adder.Specific;
using PowerView2.Elements.PQD.Details;
using PowerView2.Elements.PQD.Mode;
using PowerView2.Files;
using PowerView2.Framework;
using PQD_Library.Elements.PQD;
using PQD_Library.Elements.PQD.Record;
using PQD_Library.Elements.PQD.Record.Specific;

namespace PowerView2.Elements.PQD
{
    public class PQDGenerator : ICancellable
    {
        /// <summary>
        /// Equipment identifier written into the data source record.
        /// </summary>
        private static readonly Guid ID_EQUIP_DRARINO_PQPRO = new Guid("{ 0x8f6f73dc, 0x8162, 0x48d8, { 0x93, 0x61, 0xaa, 0x6e, 0x2e, 0x1d, 0x7e, 0x25 } }");

        //Cancel
        private volatile bool Cancelling = false;

        //File
        private FileBase File;

        public PQDGenerator(FileBase TheFile)
        {
            File = TheFile;
        }

        /// <summary>
        /// Throws OperationCanceledException once Cancel has set the flag. That exception unwinds
        /// out of whichever adder raised Check and is handled in Write.
        /// </summary>
        private void Check()
        {
            if (Cancelling)
            {
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// One timestamp is taken up front and used for the container, effective and installed
        /// times, so all three match. Report is passed through to every adder.
        /// </summary>
        public void Write(string TheFilePath, PQDDetails TheDetails, Action<int> Report)
        {
            DateTime TheTimestamp = DateTime.Now;

            PQDTrendAdder TrendAdder = new PQDTrendAdder(File);
            PQDTrendHarmonicAdder TrendHarmonicAdder = new PQDTrendHarmonicAdder(File);
            PQDWaveformAdder WaveformAdder = new PQDWaveformAdder(File);
            PQDEventAdder EventAdder = new PQDEventAdder(File);
            PQDCWEventAdder CWEventAdder = new PQDCWEventAdder(File);
            PQDCalculatedEventAdder CalculatedEventAdder = new PQDCalculatedEventAdder(File);
            PQDIECAdder IECAdder = new PQDIECAdder(File);

            // Reset so that a Cancel from an earlier write does not abort this one.
            Cancelling = false;
            try
            {
                // Flat scale stays in force for the whole write; the finally block restores
                // dynamic scale even after a failure or cancel.
                File.ChangeScaleToFlat();

                using (PQD_Library.Elements.PQD.PQDCreator TheCreator = new PQD_Library.Elements.PQD.PQDCreator(TheFilePath))
                {
                    // Routes every adder's Check event to the cancellation test.
                    TrendAdder.Check += Adder_Check;
                    TrendHarmonicAdder.Check += Adder_Check;
                    WaveformAdder.Check += Adder_Check;
                    EventAdder.Check += Adder_Check;
                    CWEventAdder.Check += Adder_Check;
                    CalculatedEventAdder.Check += Adder_Check;
                    IECAdder.Check += Adder_Check;

                    PQDContainer TheContainer = TheCreator.AddContainer(TheTimestamp, 1, 5, 1, 5);
                    PQDDataSource TheDataSource = TheCreator.AddDataSource(TheContainer, PQD_Library.Elements.PQD.PQDCreator.Tags.ID_DS_TYPE_MEASURE, PQD_Library.Elements.PQD.PQDCreator.Tags.ID_VENDOR_NONE, ID_EQUIP_DRARINO_PQPRO, File.GetLoggerSerial(), File.HeadersInfoBase.FirmwareVersion, File.HeadersInfoBase.DeviceName, string.Empty, string.Empty, string.Empty);
                    TheDataSource.SetEffective(TheTimestamp);
                    PQDMonitorSettings TheMonitorSettings = TheCreator.AddMonitorSettings(TheDataSource);
                    TheMonitorSettings.SetEffective(TheTimestamp);
                    TheMonitorSettings.SetInstalled(TheTimestamp);
                    TheMonitorSettings.SetNominalFrequency(File.GetNominalFrequency());

                    // The context starts as the monitor settings and is passed by ref. Any adder
                    // may replace it, and later adders then see the replaced record, so the order
                    // of these Add calls matters.
                    PQDRecord TheMonitorContext = TheMonitorSettings;
                    TrendAdder.Add(TheCreator, TheDataSource, TheMonitorSettings, TheDetails, ref TheMonitorContext, Report);
                    TrendHarmonicAdder.Add(TheCreator, TheDataSource, TheMonitorSettings, TheDetails, ref TheMonitorContext, Report);
                    WaveformAdder.Add(TheCreator, TheDataSource, TheMonitorSettings, TheDetails, ref TheMonitorContext, Report);
                    EventAdder.Add(TheCreator, TheDataSource, TheMonitorSettings, TheDetails, ref TheMonitorContext, Report);
                    CWEventAdder.Add(TheCreator, TheDataSource, TheMonitorSettings, TheDetails, ref TheMonitorContext, Report);
                    CalculatedEventAdder.Add(TheCreator, TheDataSource, TheMonitorSettings, TheDetails, ref TheMonitorContext, Report);
                    IECAdder.Add(TheCreator, TheDataSource, TheMonitorSettings, TheDetails, ref TheMonitorContext, Report);
                }
            }
            catch (Exception e)
            {
                // The exception has already left the using block, so the creator is disposed
                // before this delete runs.
                System.IO.File.Delete(TheFilePath);
                // A cancellation stops here after the file is removed; any other error is rethrown
                // with its stack intact.
                if (!(e is OperationCanceledException))
                {
                    throw;
                }
            }
            finally
            {
                File.ChangeScaleToDynamic();
            }
        }

        /// <summary>
        /// Only sets the flag; the write stops at the next Check an adder raises.
        /// </summary>
        public void Cancel()
        {
            Cancelling = true;
        }

        //Adder Events
        private void Adder_Check(object sender, EventArgs e)
        {
            Check();
        }
    }
}
