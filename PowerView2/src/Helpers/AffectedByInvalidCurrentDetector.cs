namespace PowerView2.Helpers
{
    /// <summary>
    /// Helps determine what setup quantities are affected by the invalid current channels.
    /// </summary>
    public static class AffectedByInvalidCurrentDetector
    {
        #region METHODS

        #region Public Methods

        /// <summary>
        /// Gets if the provided setup quantity is affected by the invalid current channels.
        /// </summary>
        /// <param name="TheCode">The quantity.</param>
        /// <returns>True for affected. False otherwise.</returns>
        public static bool IsAffected(QuantityUUID TheCode)
        {
            bool Return = false;

            // Current, harmonic-current, power, energy and power factor quantities all rely on
            // current channels, so they return true; any other quantity falls through and returns
            // false.
            switch (TheCode.Quantity)
            {
                case QUANTITY.CURRENT:
                case QUANTITY.THDI:
                case QUANTITY.TDD:
                case QUANTITY.IT:
                case QUANTITY.TIF:
                case QUANTITY.WATTS:
                case QUANTITY.VA:
                case QUANTITY.VAR:
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.CURRENT_VECTOR_ANGLE:
                case QUANTITY.WATTHOUR:
                case QUANTITY.VAHOUR:
                case QUANTITY.VARHOUR:
                case QUANTITY.INSTPOWER:
                case QUANTITY.INSTENERGY:
                case QUANTITY.IEC_THDI:
                case QUANTITY.IEC_CURRENT_MAGNITUDE:
                case QUANTITY.IEC_CURRENT_HARMONICS:
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:

                    // A new quantity derived from current must be added to this list, or it will
                    // not be reported as affected.
                    Return = true;
                    break;
            }

            return Return;
        }

        #endregion

        #endregion
    }
}
