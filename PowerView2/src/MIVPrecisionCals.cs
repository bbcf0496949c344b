/*
 * Takes the six CT calibration value sets for watts and vars (CT1, CT2 and MBA CT4) from the H3
 * block of a TSQ header when constructed, and exposes them as properties that only the constructor
 * sets.
 */
using System.Windows.Forms;
using PQProFramework.Data.Info;
using PQProFramework.Data;

namespace PowerView2
{
    /// <summary>
    /// This class is used to read the MBA/MIV Precision Factors from the TSQ file
    /// </summary>
    public class MIVPrecisionCals
    {
        #region Properties
        public CTCalibrationValues CT1Watts { get; private set; }
        public CTCalibrationValues CT1Vars { get; private set; }
        public CTCalibrationValues CT2Watts { get; private set; }
        public CTCalibrationValues CT2Vars { get; private set; }
        public CTCalibrationValues MBACT4Watts { get; private set; }
        public CTCalibrationValues MBACT4Vars { get; private set; }
        #endregion

        /// <summary>
        /// Every property is read from TheHeader.HeaderStruct.H3, so a null header throws
        /// NullReferenceException before any property is set.
        /// </summary>
        public MIVPrecisionCals(PQProFramework.Data.Info.TSQ.HeadersInfoTSQ TheHeader)
        {
            CT1Watts = TheHeader.HeaderStruct.H3.CT1Watts;
            CT1Vars = TheHeader.HeaderStruct.H3.CT1Vars;
            CT2Watts = TheHeader.HeaderStruct.H3.CT2Watts;
            CT2Vars = TheHeader.HeaderStruct.H3.CT2Vars;
            MBACT4Watts = TheHeader.HeaderStruct.H3.MBACT4Watts;
            MBACT4Vars = TheHeader.HeaderStruct.H3.MBACT4Vars;
        }
    }
}
