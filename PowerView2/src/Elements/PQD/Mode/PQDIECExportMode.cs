/*
 * A fixed set of five IEC export modes, each identified by name; the constructor is private, so
 * only the static instances exist. For a given file, GetCodes lists the IEC tab's quantity codes
 * whose calculation is checked for this mode. GetValues returns harmonic or interharmonic orders
 * from the file's flag settings, for the two modes that have them. Dispatch compares Name against
 * the constants, so a new mode needs a constant, an instance, an ExportModes entry and a case in
 * GetQuantityAvailable, which otherwise throws. GetValues yields null for it.
 */
using System;
using System.Linq;
using PowerView2.Files;
using PowerView2.Files.FileHelpers;
using PowerView2.Files.IEC;
using PowerView2.Tabs;

namespace PowerView2.Elements.PQD.Mode
{
    public class PQDIECExportMode
    {
        public const string RegularName = "Regular";
        public const string HarmonicsName = "Harmonics";
        public const string InterharmonicsName = "Interharmonics";
        public const string MSVName = "MSV";
        public const string RVCName = "RVC";

        public static readonly PQDIECExportMode Regular = new PQDIECExportMode(RegularName);
        public static readonly PQDIECExportMode Harmonics = new PQDIECExportMode(HarmonicsName);
        public static readonly PQDIECExportMode Interharmonics = new PQDIECExportMode(InterharmonicsName);
        public static readonly PQDIECExportMode MSV = new PQDIECExportMode(MSVName);
        public static readonly PQDIECExportMode RVC = new PQDIECExportMode(RVCName);

        /// <summary>
        /// Lists all five instances in declaration order.
        /// </summary>
        public static readonly PQDIECExportMode[] ExportModes = { Regular, Harmonics, Interharmonics, MSV, RVC };

        private readonly string _Name;
        public string Name { get { return _Name; } }

        private PQDIECExportMode(string TheName)
        {
            _Name = TheName;
        }

        /// <summary>
        /// The instance helpers forward to the static versions, passing this mode.
        /// </summary>
        public QuantityUUID[] GetCodes(FileBase TheFile)
        {
            return GetCodes(TheFile, this);
        }

        public double[] GetValues(FileBase TheFile)
        {
            return GetValues(TheFile, this);
        }

        /// <summary>
        /// Returning Name lets the mode appear by name wherever it is formatted, such as in the
        /// NotSupportedException message.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Tells whether TheQuantity is enabled for this mode by reading the file's
        /// checked-calculation array and picking the slot tied to that quantity. Quantities not
        /// listed under the mode stay false. For example, IEC_FLICKER_PST reads slot 3 under
        /// Regular but gives false under Harmonics. The array is fetched again on every call, once
        /// per code in GetCodes.
        /// </summary>
        private static bool GetQuantityAvailable(QUANTITY TheQuantity, FileBase TheFile, PQDIECExportMode TheExportMode)
        {
            bool[] IECChecked = TheFile.IECStorage.Get_IEC_Checked_Calculations();
            bool Checked = false;
            switch (TheExportMode.Name)
            {
                case RegularName:
                    //IEC Magnitudes
                    if (TheQuantity == QUANTITY.IEC_MAGNITUDE)
                        Checked = IECChecked[2];
                    if (TheQuantity == QUANTITY.IEC_CURRENT_MAGNITUDE)
                        Checked = IECChecked[10];

                    //IEC Power Frequency
                    if (TheQuantity == QUANTITY.POWER_FREQUENCY)
                        Checked = IECChecked[1];

                    //IEC Flicker
                    if (TheQuantity == QUANTITY.IEC_FLICKER_PINST)
                        Checked = IECChecked[3];
                    if (TheQuantity == QUANTITY.IEC_FLICKER_PST)
                        Checked = IECChecked[3];
                    if (TheQuantity == QUANTITY.IEC_FLICKER_PLT)
                        Checked = IECChecked[3];

                    //IEC Unbalance
                    if (TheQuantity == QUANTITY.IEC_VUNBALANCE)
                        Checked = IECChecked[4];
                    if (TheQuantity == QUANTITY.IEC_IUNBALANCE)
                        Checked = IECChecked[11];

                    //IEC Totals
                    if (TheQuantity == QUANTITY.IEC_THDV)
                        Checked = IECChecked[5];
                    if (TheQuantity == QUANTITY.IEC_THDI)
                        Checked = IECChecked[14];

                    break;
                case HarmonicsName:
                    //IEC Harmonics
                    if (TheQuantity == QUANTITY.IEC_HARMONICS)
                        Checked = IECChecked[6];
                    if (TheQuantity == QUANTITY.IEC_CURRENT_HARMONICS)
                        Checked = IECChecked[12];
                    break;
                case InterharmonicsName:
                    //IEC Interharmonics
                    if (TheQuantity == QUANTITY.IEC_INTERHARMONICS)
                        Checked = IECChecked[7];
                    if (TheQuantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                        Checked = IECChecked[13];

                    break;
                case MSVName:
                    //IEC MSV
                    if (TheQuantity == QUANTITY.IEC_MAINSSIGNALLING)
                        Checked = IECChecked[9];
                    break;
                case RVCName:
                    //IEC RVC
                    if (TheQuantity == QUANTITY.IEC_RAPIDVCHANGE)
                        Checked = IECChecked[8];
                    break;
                // Reached only for a name with no case; each of the five static instances has a
                // matching case.
                default:
                    throw new NotSupportedException(string.Format("Export mode '{0}' is not supported.", TheExportMode));
            }

            return Checked;
        }

        /// <summary>
        /// Keeps the IEC map's codes, in map order, whose quantity is not NONE and is checked for
        /// this mode. NONE is filtered out before the checked lookup runs.
        /// </summary>
        private static QuantityUUID[] GetCodes(FileBase TheFile, PQDIECExportMode TheExportMode)
        {
            //Get tab codes to export
            IECTab.MapType TheMapType;
            return IECTab.GetMap(TheFile, out TheMapType).Codes.Where((Code) =>
            {
                return Code.Quantity != QUANTITY.NONE && GetQuantityAvailable(Code.Quantity, TheFile, TheExportMode);
            }).ToArray();
        }

        /// <summary>
        /// Takes the Value of each helper item and converts each one to double.
        /// </summary>
        private static double[] GetHarmonics(float[] TheSettings)
        {
            return Array.ConvertAll(IECHarmonicsHelper.GetHarmonicValues(TheSettings).Select((Value) => { return Value.Value; }).ToArray(), Convert.ToDouble);
        }

        private static double[] GetInterharmonics(float[] TheSettings)
        {
            return Array.ConvertAll(IECHarmonicsHelper.GetInterharmonicValues(TheSettings).Select((Value) => { return Value.Value; }).ToArray(), Convert.ToDouble);
        }

        /// <summary>
        /// The flag settings are always read, but they become orders only for Harmonics and
        /// Interharmonics. Regular, MSV and RVC return null, so callers must handle a null result.
        /// </summary>
        private static double[] GetValues(FileBase TheFile, PQDIECExportMode TheExportMode)
        {
            float[] TheSettings = TheFile.IECStorage.Get_IEC_FlagSettings();
            double[] Result = null;
            switch (TheExportMode.Name)
            {
                case HarmonicsName:
                    Result = GetHarmonics(TheSettings);
                    break;
                case InterharmonicsName:
                    Result = GetInterharmonics(TheSettings);
                    break;
            }
            return Result;
        }
    }
}
