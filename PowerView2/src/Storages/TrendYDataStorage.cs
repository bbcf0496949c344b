/*
 * Holds y-value arrays for two quantities, VOLTAGE_VECTOR_ANGLE and CURRENT_VECTOR_ANGLE. Any
 * other quantity reads as null and is ignored on set, and arrays are stored and returned by
 * reference.
 */
using System;

namespace PowerView2.Storages
{
    [Serializable]
    public class TrendYDataStorage
    {
        private float[] VSynchrophasorYData;
        private float[] ISynchrophasorYData;

        public TrendYDataStorage()
        {

        }

        public float[] GetYData(QuantityUUID Code)
        {
            float[] YData = null;
            switch(Code.Quantity)
            {
                case QUANTITY.VOLTAGE_VECTOR_ANGLE:
                    YData = VSynchrophasorYData;
                    break;
                case QUANTITY.CURRENT_VECTOR_ANGLE:
                    YData = ISynchrophasorYData;
                    break;
            }
            return YData;
        }

        /// <summary>
        /// Passing null clears the stored array, after which GetYData returns null for that
        /// quantity.
        /// </summary>
        public void SetYData(QuantityUUID Code, float[] YData)
        {
            switch(Code.Quantity)
            {
                case QUANTITY.VOLTAGE_VECTOR_ANGLE:
                    VSynchrophasorYData = YData;
                    break;
                case QUANTITY.CURRENT_VECTOR_ANGLE:
                    ISynchrophasorYData = YData;
                    break;
            }
        }
    }
}
