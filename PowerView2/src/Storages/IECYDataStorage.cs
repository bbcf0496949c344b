/*
 * Keeps IEC results in memory: one float array per plain quantity, per-channel harmonic and
 * interharmonic series, dips/swells and interrupt flag data, flag record indices and a 15-entry
 * table of checked calculations. Callers write through the Set methods and read through the
 * matching Get methods. Each method picks its field by switching on a QUANTITY value or a small
 * flag number. Nothing is computed here, and unset slots read back as null. Only SetHarmYData
 * copies its input; the other setters keep the caller's array or list.
 */
using PowerView2.Files.IEC;
using System;
using System.Collections.Generic;

namespace PowerView2.Storages
{
    [Serializable]
    public class IECYDataStorage
    {
        /// <summary>
        /// Each of these single-series fields is reached only through one QUANTITY case in GetYData
        /// and SetYData, and it stays null until set.
        /// </summary>
        private float[] IEC_Power_Frequency_YData;
        private float[] IEC_Magnitude_YData;
        private float[] IEC_VUnbalance_YData;
        /// <summary>
        /// The flag methods below select the per-channel list or combined array by flag number, 0
        /// for dips and swells or 1 for interrupts.
        /// </summary>
        private List<float[]> IEC_Dips_Swells_List;
        private List<float[]> IEC_Interrupts_List;
        private float[] IEC_Dips_Swells_Combined;
        private float[] IEC_Interrupts_Combined;

        /// <summary>
        /// This array is stored and returned as given, and nothing in this class reads its
        /// contents.
        /// </summary>
        private float[] IEC_Flag_Settings;
        //Flickers and Rapid Voltage Change Yvalues
        private float [] IEC_Flicker_YData;
        private float[] IEC_RVC_YData;
        private float[] IEC_MSV_YData;
        private float[] IEC_THDV;
        private float[] IEC_THDI;
        private float[] IEC_CURR_MAG;
        private float[] IEC_IUNBAL;
        /// <summary>
        /// Holds one flag per calculation, read by HasIECCalculations. Get_IEC_Checked_Calculations
        /// creates it on first use.
        /// </summary>
        private bool[] IEC_Checked_Calculations;
        //Flags for stat table
        private int[] Flag12Record_Array;
        private int[] Flag180Record_Array;
        private int[] Flag10MinRecord_Array;
        private int[] Flag10SecRecord_Array;
        private int[] FlagTwoHourRecord_Array;

        /// <summary>
        /// These are held by reference like the record arrays. Their getters return null until the
        /// matching setter has run.
        /// </summary>
        private IECRVCFlag[] RVCFlags;
        private int[] IEC10secArray;

        /// <summary>
        /// The given array is kept as is, and GET_10sec_array returns the same reference.
        /// </summary>
        public void Set_10sec_array(int[] IEC10secArray_aux)
        {
            IEC10secArray = IEC10secArray_aux;
        }
        public int[] GET_10sec_array()
        {
            return IEC10secArray;
        }
        /// <summary>
        /// If the stored array is null, a new all-false 15-element array is created, so this never
        /// returns null. The stored array itself is returned, so writing into it changes the stored
        /// flags.
        /// </summary>
        public bool[] Get_IEC_Checked_Calculations()
        {
            if(IEC_Checked_Calculations == null)
            {
                IEC_Checked_Calculations = new bool[15];
            }
            return IEC_Checked_Calculations;
        }
        /// <summary>
        /// Any length is accepted. HasIECCalculations then reads indices 0 to 14, so a shorter
        /// array makes it throw IndexOutOfRangeException, and entries past 14 are never read.
        /// </summary>
        public void Set_IEC_Checked_Calculations(bool[] IEC_Input_Checked_Calculations)
        {
            IEC_Checked_Calculations = IEC_Input_Checked_Calculations;
        }
        /// <summary>
        /// Returns the OR of entries 0 to 14, checking every index with no early exit. For example,
        /// only array[7] true gives true, and a fresh all-false array gives false.
        /// </summary>
        public bool HasIECCalculations()
        {
            bool[] array = Get_IEC_Checked_Calculations();
            bool exists = false;
            if(array[0]==true)
                exists = true;
            if(array[1]==true)
                exists = true;
            if(array[2]==true)
                exists = true;
            if(array[3]==true)
                exists = true;
            if(array[4]==true)
                exists = true;
            if(array[5]==true)
                exists = true;
            if(array[6]==true)
                exists = true;
            if(array[7]==true)
                exists = true;
            if(array[8]==true)
                exists = true;
            if(array[9]==true)
                exists = true;
            if(array[10]==true)
                exists = true;
            if(array[11]==true)
                exists = true;
            if(array[12]==true)
                exists = true;
            if(array[13]==true)
                exists = true;
            if(array[14] == true)
                exists = true;

            return exists;
        }
        public float[] Get_IEC_FlagSettings()
        {
            return IEC_Flag_Settings;
        }
        public void Set_IEC_FlagSettings(float[] iec_settings_array)
        {
            IEC_Flag_Settings = iec_settings_array;
        }
        /// <summary>
        /// The record getters return the stored arrays themselves, or null before the matching
        /// setter has run.
        /// </summary>
        public int[] GetFlagRecords12Cycle()
        {
            return Flag12Record_Array;
        }
        public int[] GetFlagRecords180Cycle()
        {
            return Flag180Record_Array;
        }
        public int[] GetFlagRecords10Min()
        {
            return Flag10MinRecord_Array;
        }
        public int[] GetFlagRecords10Sec()
        {
            return Flag10SecRecord_Array;
        }
        public int[] GetFlagRecords2Hour()
        {
            return FlagTwoHourRecord_Array;
        }
        public IECRVCFlag[] GetRVCFlags()
        {
            return RVCFlags;
        }
        public void SetFlagRecords12Cycle(int[] Flag_Records_12Cycle)
        {
            Flag12Record_Array = Flag_Records_12Cycle;
        }
        public void SetFlagRecords180Cycle(int[] Flag_Records_180Cycle)
        {
            Flag180Record_Array = Flag_Records_180Cycle;
        }
        public void SetFlagRecords10Min(int[] Flag_Records_10Min)
        {
            Flag10MinRecord_Array = Flag_Records_10Min;
        }
        public void SetFlagRecords10Sec(int[] Flag_Records_10Sec)
        {
            Flag10SecRecord_Array = Flag_Records_10Sec;
        }
        public void SetFlagRecords2Hour(int[] Flag_Records_2Hour)
        {
            FlagTwoHourRecord_Array = Flag_Records_2Hour;
        }
        public void SetRVCFlags(IECRVCFlag[] TheRVCFlags)
        {
            RVCFlags = TheRVCFlags;
        }

        //50 harmonics supported
        private float[][] IECVHarmYDataCh1 = new float[50][];
        private float[][] IECVHarmYDataCh2 = new float[50][];
        private float[][] IECVHarmYDataCh3 = new float[50][];
        private float[][] IECIHarmYDataCh1 = new float[50][];
        private float[][] IECIHarmYDataCh2 = new float[50][];
        private float[][] IECIHarmYDataCh3 = new float[50][];
        private float[][] IECVInterHarmYDataCh1 = new float[50][];
        private float[][] IECVInterHarmYDataCh2 = new float[50][];
        private float[][] IECVInterHarmYDataCh3 = new float[50][];
        private float[][] IECIInterHarmYDataCh1 = new float[50][];
        private float[][] IECIInterHarmYDataCh2 = new float[50][];
        private float[][] IECIInterHarmYDataCh3 = new float[50][];

        /// <summary>
        /// Nothing is done beyond the field initializers, which allocate the 50-slot outer harmonic
        /// arrays. Every other field starts null.
        /// </summary>
        public IECYDataStorage()
        {

        }

        /// <summary>
        /// Will return YData stored in Harmonic/Interharmonic associated with a QuantityUUID.  
        /// </summary>
        /// <param name="harm_order">Base 1 for Harmonics, base 0 for Interharmonics</param>
        public float[] GetHarmYData(QuantityUUID Code, int harm_order, int chanNum)
        {
            // The result stays null when chanNum is not 1, 2 or 3, when the quantity has no case
            // below, or when the chosen slot was never set.
            float[] ret = null;
            switch(Code.Quantity)
            {
                case QUANTITY.IEC_HARMONICS:
                    if(chanNum == 1)
                    {
                        // The order is shifted down by one, so IEC_HARMONICS order 3 on channel 1
                        // reads IECVHarmYDataCh1[2]. Order 0 or anything above 50 throws
                        // IndexOutOfRangeException.
                        ret = IECVHarmYDataCh1[harm_order - 1];
                    }
                    else if(chanNum == 2)
                    {
                        ret = IECVHarmYDataCh2[harm_order - 1];
                    }
                    else if(chanNum == 3)
                    {
                        ret = IECVHarmYDataCh3[harm_order - 1];
                    }
                    break;
                // Current harmonics use the same order - 1 shift as the case above.
                case QUANTITY.IEC_CURRENT_HARMONICS:
                    if(chanNum == 1)
                    {
                        ret = IECIHarmYDataCh1[harm_order - 1];
                    }
                    else if(chanNum == 2)
                    {
                        ret = IECIHarmYDataCh2[harm_order - 1];
                    }
                    else if(chanNum == 3)
                    {
                        ret = IECIHarmYDataCh3[harm_order - 1];
                    }
                    break;
                case QUANTITY.IEC_INTERHARMONICS:
                    if(chanNum == 1)
                    {
                        // Interharmonic orders index directly, so order 3 reads slot 3. The valid
                        // range is 0 to 49, and order 50 throws.
                        ret = IECVInterHarmYDataCh1[harm_order];
                    }
                    else if(chanNum == 2)
                    {
                        ret = IECVInterHarmYDataCh2[harm_order];
                    }
                    else if(chanNum == 3)
                    {
                        ret = IECVInterHarmYDataCh3[harm_order];
                    }
                    break;
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    if(chanNum == 1)
                    {
                        ret = IECIInterHarmYDataCh1[harm_order];
                    }
                    else if(chanNum == 2)
                    {
                        ret = IECIInterHarmYDataCh2[harm_order];
                    }
                    else if(chanNum == 3)
                    {
                        ret = IECIInterHarmYDataCh3[harm_order];
                    }
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Uses the same quantity, order and channel mapping as GetHarmYData, but copies YData into
        /// a fresh array, so the caller's later edits do not reach the store. A null YData throws
        /// on YData.Length only when a case and channel match. An unmatched quantity or channel
        /// changes nothing.
        /// </summary>
        public void SetHarmYData(QuantityUUID Code, int harm_order, int chanNum, float[] YData)
        {
            switch(Code.Quantity)
            {
                case QUANTITY.IEC_HARMONICS:
                    if(chanNum == 1)
                    {
                        // The new array is allocated before Array.Copy, so the slot never aliases
                        // the caller's array. Writing the same order again replaces the earlier
                        // slot.
                        IECVHarmYDataCh1[harm_order - 1] = new float[YData.Length];
                        Array.Copy(YData, IECVHarmYDataCh1[harm_order - 1], YData.Length);
                    }
                    else if(chanNum == 2)
                    {
                        IECVHarmYDataCh2[harm_order - 1] = new float[YData.Length];
                        Array.Copy(YData, IECVHarmYDataCh2[harm_order - 1], YData.Length);
                    }
                    else if(chanNum == 3)
                    {
                        IECVHarmYDataCh3[harm_order - 1] = new float[YData.Length];
                        Array.Copy(YData, IECVHarmYDataCh3[harm_order - 1], YData.Length);
                    }
                    break;
                case QUANTITY.IEC_CURRENT_HARMONICS:
                    if(chanNum == 1)
                    {
                        IECIHarmYDataCh1[harm_order - 1] = new float[YData.Length];
                        Array.Copy(YData, IECIHarmYDataCh1[harm_order - 1], YData.Length);
                    }
                    else if(chanNum == 2)
                    {
                        IECIHarmYDataCh2[harm_order - 1] = new float[YData.Length];
                        Array.Copy(YData, IECIHarmYDataCh2[harm_order - 1], YData.Length);
                    }
                    else if(chanNum == 3)
                    {
                        IECIHarmYDataCh3[harm_order - 1] = new float[YData.Length];
                        Array.Copy(YData, IECIHarmYDataCh3[harm_order - 1], YData.Length);
                    }
                    break;
                case QUANTITY.IEC_INTERHARMONICS:
                    if(chanNum == 1)
                    {
                        // Interharmonic slots again use harm_order directly, matching the read
                        // side.
                        IECVInterHarmYDataCh1[harm_order] = new float[YData.Length];
                        Array.Copy(YData, IECVInterHarmYDataCh1[harm_order], YData.Length);
                    }
                    else if(chanNum == 2)
                    {
                        IECVInterHarmYDataCh2[harm_order] = new float[YData.Length];
                        Array.Copy(YData, IECVInterHarmYDataCh2[harm_order], YData.Length);
                    }
                    else if(chanNum == 3)
                    {
                        IECVInterHarmYDataCh3[harm_order] = new float[YData.Length];
                        Array.Copy(YData, IECVInterHarmYDataCh3[harm_order], YData.Length);
                    }
                    break;
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    if(chanNum == 1)
                    {
                        IECIInterHarmYDataCh1[harm_order] = new float[YData.Length];
                        Array.Copy(YData, IECIInterHarmYDataCh1[harm_order], YData.Length);
                    }
                    else if(chanNum == 2)
                    {
                        IECIInterHarmYDataCh2[harm_order] = new float[YData.Length];
                        Array.Copy(YData, IECIInterHarmYDataCh2[harm_order], YData.Length);
                    }
                    else if(chanNum == 3)
                    {
                        IECIInterHarmYDataCh3[harm_order] = new float[YData.Length];
                        Array.Copy(YData, IECIInterHarmYDataCh3[harm_order], YData.Length);
                    }
                    break;
            }
        }

        /// <summary>
        /// Will Return YData associated with a QuantityUUID.  
        /// </summary>
        public float[] GetYData(QuantityUUID Code)
        {
            // The stored array itself is returned, not a copy. A quantity with no case here,
            // including the harmonic quantities held in the jagged arrays, gives null.
            float[] YData = null;
            switch(Code.Quantity)
            {
                case QUANTITY.POWER_FREQUENCY:
                    YData = IEC_Power_Frequency_YData;
                    break;
                case QUANTITY.IEC_FLICKER:
                    YData = IEC_Flicker_YData;
                    break;
                case QUANTITY.IEC_MAGNITUDE:
                    YData = IEC_Magnitude_YData;
                    break;
                case QUANTITY.IEC_VUNBALANCE:
                    YData = IEC_VUnbalance_YData;
                    break;
                case QUANTITY.IEC_RAPIDVCHANGE:
                    YData = IEC_RVC_YData;
                    break;
                case QUANTITY.IEC_MAINSSIGNALLING:
                    YData = IEC_MSV_YData;
                    break;
                case QUANTITY.IEC_THDV:
                    YData = IEC_THDV;
                    break;
                case QUANTITY.IEC_THDI:
                    YData = IEC_THDI;
                    break;
                case QUANTITY.IEC_CURRENT_MAGNITUDE:
                    YData = IEC_CURR_MAG;
                    break;
                case QUANTITY.IEC_IUNBALANCE:
                    YData = IEC_IUNBAL;
                    break;
            }
            return YData;
        }
        /// <summary>
        /// Flag number 0 gives the dips and swells list, 1 gives the interrupts list, and anything
        /// else gives null. The list is returned by reference.
        /// </summary>
        public List<float[]> GetY_Flag_Data_Channel(int flag_type)
        {
            List<float[]> YData = null;
            switch(flag_type)
            {
                case 0:
                    YData = IEC_Dips_Swells_List;
                    break;
                case 1:
                    YData = IEC_Interrupts_List;
                    break;
                default:
                    YData = null;
                    break;

            }
            return YData;
        }
        /// <summary>
        /// Here the flag number arrives as a float, and Convert.ToInt32 rounds it to the nearest
        /// integer, with halves going to the even one. So 0.4 gives 0 and dips/swells, 0.6 gives 1
        /// and interrupts, and 1.5 gives 2 and null.
        /// </summary>
        public float[] GetY_Flag_Data_Combined(float flag_type)
        {
            int flag_int = Convert.ToInt32(flag_type);
            float[] YData = null;
            switch(flag_int)
            {
                case 0:
                    YData = IEC_Dips_Swells_Combined;
                    break;
                case 1:
                    YData = IEC_Interrupts_Combined;
                    break;
                default:
                    YData = null;
                    break;
            }
            return YData;
        }

        /// <summary>
        /// Sets the YData of the Quantity.  
        /// </summary>
        public void SetYData(QuantityUUID Code, float[] YData)
        {
            // The caller's array is stored by reference, unlike in SetHarmYData. Null is accepted
            // and clears the quantity, and a quantity with no case is ignored.
            switch(Code.Quantity)
            {
                case QUANTITY.POWER_FREQUENCY:
                    IEC_Power_Frequency_YData = YData;
                    break;
                case QUANTITY.IEC_FLICKER:
                    IEC_Flicker_YData = YData;
                    break;
                case QUANTITY.IEC_MAGNITUDE:
                    IEC_Magnitude_YData = YData;
                    break;
                case QUANTITY.IEC_VUNBALANCE:
                    IEC_VUnbalance_YData = YData;
                    break;
                case QUANTITY.IEC_RAPIDVCHANGE:
                    IEC_RVC_YData = YData;
                    break;
                case QUANTITY.IEC_MAINSSIGNALLING:
                    IEC_MSV_YData = YData;
                    break;
                case QUANTITY.IEC_THDV:
                    IEC_THDV = YData;
                    break;
                case QUANTITY.IEC_THDI:
                    IEC_THDI = YData;
                    break;
                case QUANTITY.IEC_CURRENT_MAGNITUDE:
                    IEC_CURR_MAG = YData;
                    break;
                case QUANTITY.IEC_IUNBALANCE:
                    IEC_IUNBAL = YData;
                    break;
            }
        }
        /// <summary>
        /// flag_type is rounded the same way as in GetY_Flag_Data_Combined, so a value that reads a
        /// slot writes that same slot. Results other than 0 or 1 are ignored.
        /// </summary>
        public void Set_Flag_Data_Combined(float[] YData, float flag_type)
        {
            int flag_int = Convert.ToInt32(flag_type);
            switch(flag_int)
            {
                case 0:
                    IEC_Dips_Swells_Combined = YData;
                    break;
                case 1:
                    IEC_Interrupts_Combined = YData;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The list itself is stored, so items the caller later adds or removes show up through
        /// GetY_Flag_Data_Channel. flag_type is rounded as in the combined setter.
        /// </summary>
        public void Set_Flag_Data_List(List<float[]> YData, float flag_type)
        {
            int flag_int = Convert.ToInt32(flag_type);
            switch(flag_int)
            {
                case 0:
                    IEC_Dips_Swells_List = YData;
                    break;
                case 1:
                    IEC_Interrupts_List = YData;
                    break;
                default:
                    break;
            }
        }
    }
}
