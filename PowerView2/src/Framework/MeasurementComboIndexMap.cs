/*
 * Keeps an ordered list of measurement codes for one tab, so that a combo box position maps
 * directly to a list index. Codes are appended through AddMeasurement, shown as labels by
 * GetComboBoxItems, and looked up again by selected index through GetMeasurement.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Framework
{
    public class MeasurementComboIndexMap
    {
        #region Instance Variables

        public List<QuantityUUID> Codes { get; private set; }
        public TabType TabType { get; private set; }

        #endregion

        #region Constructors

        public MeasurementComboIndexMap(TabType tabType)
        {
            TabType = tabType;
            Codes = new List<QuantityUUID>();
        }

        /// <summary>
        /// Builds a new list, so adding codes to one map later does not change the other.
        /// </summary>
        public MeasurementComboIndexMap(MeasurementComboIndexMap other)
        {
            TabType = other.TabType;

            Codes = new List<QuantityUUID>();
            foreach (QuantityUUID code in other.Codes)
            {
                Codes.Add(code);
            }
        }

        #endregion

        #region Instance Methods

        public void AddMeasurement(CODE_SHORT_FORM shortForm)
        {
            // The short form is resolved with this map's tab type. The order in which codes are
            // added is the order of the combo items.
            Codes.Add(QuantityUUID.FromShortForm(TabType, shortForm));
        }

        /// <summary>
        /// The label is written onto each stored code rather than only into the returned array, so
        /// IEC quantities keep the fixed label in Codes after this call. Other quantities keep
        /// their existing Text.
        /// </summary>
        public String[] GetComboBoxItems()
        {
            List<String> items = new List<String>();
            foreach (QuantityUUID code in Codes)
            {
                if (code.Quantity == QUANTITY.POWER_FREQUENCY)
                {
                    code.Text = "IEC Frequency";
                }
                else if (code.Quantity == QUANTITY.IEC_MAGNITUDE)
                {
                    code.Text = "IEC V-Magnitude";
                }
                else if (code.Quantity == QUANTITY.IEC_VUNBALANCE)
                {
                    code.Text = "IEC V-Unbalance";
                }
                else if (code.Quantity == QUANTITY.IEC_FLICKER)
                {
                    code.Text = "IEC Flicker";
                }
                else if (code.Quantity == QUANTITY.IEC_RAPIDVCHANGE)
                {
                    code.Text = "IEC RVC";
                }
                else if (code.Quantity == QUANTITY.IEC_THDV)
                {
                    code.Text = "IEC V-THD";
                }
                else if (code.Quantity == QUANTITY.IEC_THDI)
                {
                    code.Text = "IEC I-THD";
                }
                else if (code.Quantity == QUANTITY.IEC_HARMONICS)
                {
                    code.Text = "IEC V-Harmonics";
                }
                else if (code.Quantity == QUANTITY.IEC_INTERHARMONICS)
                {
                    code.Text = "IEC V-Interharmonics";
                }
                else if (code.Quantity == QUANTITY.IEC_MAINSSIGNALLING)
                {
                    code.Text = "IEC MSV";
                }
                else if (code.Quantity == QUANTITY.IEC_CURRENT_MAGNITUDE)
                {
                    code.Text = "IEC I-Magnitude";
                }
                else if (code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS)
                {
                    code.Text = "IEC I-Harmonics";
                }
                else if (code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                {
                    code.Text = "IEC I-Interharmonics";
                }
                else if (code.Quantity == QUANTITY.IEC_IUNBALANCE)
                {
                    code.Text = "IEC I-Unbalance";
                }
                else if (code.Quantity == QUANTITY.IEC_FLICKER_PINST)
                {
                    code.Text = "IEC Flicker Pinst";
                }
                else if (code.Quantity == QUANTITY.IEC_FLICKER_PST)
                {
                    code.Text = "IEC Flicker Pst";
                }
                else if (code.Quantity == QUANTITY.IEC_FLICKER_PLT)
                {
                    code.Text = "IEC Flicker Plt";
                }
                items.Add(code.Text);
            }
            // Item i of the returned array matches Codes[i], which keeps combo indices and
            // GetMeasurement in step.
            return items.ToArray();
        }

        public QuantityUUID GetMeasurement(int index)
        {
            // A negative index, such as -1, yields a NONE code instead of throwing. An index at or
            // past Codes.Count still throws from the list indexer.
            if (index >= 0)
            {
                return Codes[index];
            }
            return new QuantityUUID(QUANTITY.NONE);
        }

        #endregion
    }
}
