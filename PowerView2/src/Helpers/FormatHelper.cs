using PQProFramework;
using System;

namespace PowerView2.Helpers
{
    /// <summary>
    /// Formats data into display-friendly strings.
    /// </summary>
    public static class FormatHelper
    {
        #region METHODS

        #region Public Methods

        /// <summary>
        /// Formats frequency data.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <param name="pTable">The presicion table.</param>
        /// <returns>The formatted data.</returns>
        public static string FormatHz(double value, PrecisionTable pTable)
        {
            return value.ToString(pTable.GetPrec("Hz")) + " Hz";
        }

        /// <summary>
        /// Formats percent data.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <param name="pTable">The presicion table.</param>
        /// <returns>The formatted data.</returns>
        public static string FormatPercent(float value, PrecisionTable pTable)
        {
            return value.ToString(pTable.GetPrec("%")) + " %";
        }

        /// <summary>
        /// Formats voltage data.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <param name="pTable">The presicion table.</param>
        /// <returns>The formatted data.</returns>
        public static string FormatVolts(float value, PrecisionTable pTable)
        {
            return value.ToString(pTable.GetPrec("V")) + " V";
        }

        /// <summary>
        /// Formats current data.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <param name="pTable">The presicion table.</param>
        /// <returns>The formatted data.</returns>
        public static string FormatAmps(float value, PrecisionTable pTable)
        {
            return value.ToString(pTable.GetPrec("A")) + " A";
        }

        /// <summary>
        /// Formats power data.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <param name="pTable">The presicion table.</param>
        /// <returns>The formatted data.</returns>
        public static string FormatKW(float value, PrecisionTable pTable)
        {
            return value.ToString(pTable.GetPrec("kW")) + " kW";
        }

        /// <summary>
        /// Formats VAR data.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <param name="pTable">The presicion table.</param>
        /// <returns>The formatted data.</returns>
        public static string FormatKVar(double value, PrecisionTable pTable)
        {
            return value.ToString(pTable.GetPrec("kVar")) + " kVar";
        }

        /// <summary>
        /// Formats VA data.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <param name="pTable">The presicion table.</param>
        /// <returns>The formatted data.</returns>
        public static string FormatKVa(double value, PrecisionTable pTable)
        {
            return value.ToString(pTable.GetPrec("kVA")) + " kVA";
        }

        /// <summary>
        /// Formats power factor data.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <returns>The formatted data.</returns>
        public static string FormatPowerFactor(double value)
        {
            double PowerFactor = Math.Abs(value);
            string PFPostfix = string.Empty;
            
            // A magnitude of 1 or more gets no suffix; below 1, negative means Lead, positive
            // means Lag, and zero gets nothing.
            if (PowerFactor < 1)
            {
                if (value < 0)
                {
                    PFPostfix = " Lead";
                }

                if (value > 0)
                {
                    PFPostfix = " Lag";
                }
            }

            // The sign is dropped and shown as the suffix instead, so -0.85 displays as "0.85
            // Lead".
            return PowerFactor.ToString("0.00") + PFPostfix;
        }

        /// <summary>
        /// Formats file time.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <returns>The formatted data.</returns>
        public static string FormatDateTime(DateTime value)
        {
            // The "yyy" pattern prints at least three year digits, so four-digit years appear in
            // full.
            return value.ToString("yyy/MM/dd HH:mm:ss");
        }

        /// <summary>
        /// Formats degrees data.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <returns>The formatted data.</returns>
        public static string FormatDegrees(float value)
        {
            // Degrees always use one decimal and ignore any precision table.
            return value.ToString("0.0") + "º";
        }

        #endregion

        #endregion
    }
}
