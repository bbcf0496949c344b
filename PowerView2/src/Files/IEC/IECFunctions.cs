/*
 * Runs IEC 61000 measurements for a data source. Compute_IEC_Measurement_Checkbox reads the
 * checked calculations and flag settings from storage, decides which results are stale or missing,
 * and counts them for progress. It then runs each calculator in a fixed order and writes the
 * results to storage and the report table. Fields carry state across calls: the settings last
 * computed with, recompute switches, tick arrays built on first need, and flag record arrays that
 * the flag and RVC calculators fill by reference. The private Compute_ methods use the progress
 * form set by that entry point, so the entry point must run first. MergeRVCFlags joins per-channel
 * RVC events, and Compute_IEC_Flag_Duration converts two positions into seconds.
 */
using PowerView2.Files.FileHelpers;
using PowerView2.Files.IEC.Calculators;
using PowerView2.Files.IEC.Helpers;
using PowerView2.Files.IEC.Sources;
using PowerView2.Forms.IEC;
using PowerView2.RMSRecords;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Files.IEC
{
    /// <summary>
    /// One instance serves one data source for its lifetime. The constructor links it back to that
    /// source, and the fields keep settings, switches and cached arrays between runs of the entry
    /// point, so a later run only redoes what an earlier run left stale or missing.
    /// </summary>
    public class IECFunctions
    {
        /// <summary>
        /// Members 0 through 13 have the same numeric values as the matching indices of the
        /// checked-calculations array. Index 14 of that array is I-THD, which is ComputingITHD (15)
        /// here, because MergingFlags takes 14.
        /// </summary>
        public enum ActionType
        {
            ComputingFlags, ComputingFrequency, ComputingVMagnitude, ComputingFlicker,
            ComputingVUnbalance, ComputingVTHD, ComputingVHarmonics, ComputingVInterharmonics,
            ComputingRVC, ComputingMSV, ComputingIMagnitude, ComputingIUnbalance,
            ComputingIHarmonics, ComputingIInterharmonics, MergingFlags, ComputingITHD
        }

        /// <summary>
        /// Set once by the constructor; every storage read and write in this class goes through
        /// this source's Storage.
        /// </summary>
        public IECDataSource DataSource { get; private set; }
        /// <summary>
        /// Recompute switches, set by get_Measurements_to_Recompute and cleared after the matching
        /// step succeeds: 0 flags, 1 RVC, 2 MSV, 3 voltage harmonics, 4 voltage interharmonics, 5
        /// current harmonics, 6 current interharmonics. They start false; the first run sets all
        /// seven true.
        /// </summary>
        private bool[] RecomputeMeasBool_Array = new bool[7];
        public bool[] IECMeasCheckedPublic_Array = new bool[15];
        /// <summary>
        /// Progress and cancellation sink for the current run. It stays null until the entry point
        /// assigns it, and every Compute_ method and calculator call reads it.
        /// </summary>
        private IECProgressForm pf;
        /// <summary>
        /// Flag settings. It first holds the stored ones read by the constructor, and later the
        /// ones handed to the current run. The harmonic and interharmonic order lists are derived
        /// from this array.
        /// </summary>
        private float[] currSettings_Array;
        /// <summary>
        /// Settings that the last completed steps were computed with. It is null until the first
        /// run, and the recompute logic treats null as a first session.
        /// </summary>
        private float[] prevSettings_Array;
        /// <summary>
        /// Built by IECTimeHelper the first time any Compute_ method needs it, then reused; nothing
        /// in this class clears it.
        /// </summary>
        private int[] UTC10MinTicks;
        /// <summary>
        /// Built lazily like UTC10MinTicks, but also passed by reference to the frequency
        /// calculator, and saved to storage after frequency is computed.
        /// </summary>
        private int[] tenSec_Array;
        /// <summary>
        /// Flag records at several interval lengths, written by reference by the flag and RVC
        /// calculators. Flag12Record_Array is also loaded from storage on the first run to tell
        /// whether flags already exist.
        /// </summary>
        public int[] Flag12Record_Array;
        public int[] Flag180Record_Array;
        public int[] Flag10MinRecord_Array;
        public int[] Flag10SecRecord_Array;
        public int[] FlagTwoHourRecord_Array;
        /// <summary>
        /// Per-channel RVC events written by reference by the RVC calculator; MergeRVCFlags takes
        /// such an array and returns combined events.
        /// </summary>
        public IECRVCFlag[] RVCFlags;


        /// <summary>
        /// Registers this instance on the data source. It captures the stored flag settings before
        /// any run, because the first-run check in get_Measurements_to_Recompute compares against
        /// them.
        /// </summary>
        public IECFunctions(IECDataSource TheDataSource)
        {
            DataSource = TheDataSource;
            DataSource.Functions = this;
            currSettings_Array = DataSource.Storage.Get_IEC_FlagSettings();
        }

        /// <summary>
        /// Sets the switches in RecomputeMeasBool_Array from differences between two settings
        /// arrays. Each switch covers a fixed block of setting indices, and a differing value
        /// anywhere in a block marks its group. Outside the first-run branch it only sets switches
        /// to true; clearing is left to the steps that succeed. Example: if only index 10 differs,
        /// switch 1 (RVC) becomes true and the other switches keep their earlier values.
        /// </summary>
        private void get_Measurements_to_Recompute(float[] CurrSettings, float[] PrevSettings)
        {
            // First run: with no previous settings, every group starts out stale.
            if (PrevSettings == null)
            {
                for (int i = 0; i < 7; i++)
                {
                    RecomputeMeasBool_Array[i] = true;
                }
                // Stored flag records mean an earlier session already computed flags. Those flags
                // are reused unless the settings stored with them, which the constructor read into
                // currSettings_Array before the settings form could replace them, differ in 1..7
                // from the current ones. Only switch 0 is decided here; switches 1..6 stay true.
                Flag12Record_Array = DataSource.Storage.GetFlagRecords12Cycle();
                if (Flag12Record_Array != null)
                {
                    RecomputeMeasBool_Array[0] = false;
                    // Only the local parameter is reassigned, to the constructor-read settings;
                    // the prevSettings_Array field is untouched. Example: if stored index 3 is 2.0
                    // and the incoming index 3 is 2.5, switch 0 goes back to true.
                    PrevSettings = currSettings_Array;
                    for (int i = 1; i < 8; i++)
                    {
                        if (CurrSettings[i] != PrevSettings[i])
                        {
                            RecomputeMeasBool_Array[0] = true;
                            return;
                        }
                    }
                    return; //otherwise stop. everything is recomputed and up-to-date
                }
            }
            else
            {
                // Indices 1 to 7 drive switch 0, the flags.
                for (int i = 1; i < 8; i++)
                {
                    if (CurrSettings[i] != PrevSettings[i])
                    {
                        RecomputeMeasBool_Array[0] = true;
                        break;
                    }
                }

                // Indices 9 and 10 drive switch 1, RVC.
                for (int i = 9; i < 11; i++)
                {
                    if (CurrSettings[i] != PrevSettings[i])
                    {
                        RecomputeMeasBool_Array[1] = true;
                        break;
                    }
                }

                // RVC is redone whenever flags are, because Compute_IEC_RVC reads the combined
                // flag data.
                RecomputeMeasBool_Array[1] = RecomputeMeasBool_Array[0] || RecomputeMeasBool_Array[1];

                // Indices 11 to 13 drive switch 2, MSV.
                for (int i = 11; i < 14; i++)
                {
                    if (CurrSettings[i] != PrevSettings[i])
                    {
                        RecomputeMeasBool_Array[2] = true;
                        break;
                    }
                }

                // Indices 14 to 21 mark both voltage and current harmonics, switches 3 and 5.
                for (int i = 14; i < 22; i++)
                {
                    if (CurrSettings[i] != PrevSettings[i])
                    {
                        RecomputeMeasBool_Array[3] = true;
                        RecomputeMeasBool_Array[5] = true;
                        break;
                    }
                }
                // Indices 22 to 29 mark both interharmonic groups, switches 4 and 6. The return
                // inside ends the method just as a break would, since nothing follows this loop.
                for (int i = 22; i < 30; i++)
                {
                    if (CurrSettings[i] != PrevSettings[i])
                    {
                        RecomputeMeasBool_Array[4] = true;
                        RecomputeMeasBool_Array[6] = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Counts the steps the entry point will run, so progress can be reported as a fraction of
        /// them. Each condition copies the matching step's own test. Flags, RVC and MSV use their
        /// checkbox plus a recompute switch. Single quantities use their checkbox plus absence of
        /// stored data. Each harmonic group uses whether any order is missing on any channel. It
        /// must run after the switches are set and after currSettings_Array holds the current
        /// settings. Example: flags checked with switch 0 true, V-magnitude stored, frequency
        /// missing gives 2.
        /// </summary>
        private int GetComputeAmount(bool[] IECMeasChecked_Array)
        {
            int v_amount = DataSource.GetVAmount();
            int i_amount = DataSource.GetIAmount();

            // One key object is reused. Each block overwrites Quantity and Text before the storage
            // lookup, so the text must match what the entry point stores under.
            QuantityUUID UUID = new QuantityUUID("IEC");
            int calc_amount = 0;
            UUID.TabType = TabType.IEC_61000;
            // Flags count only when switch 0 is set, the same test the flag step uses.
            if (IECMeasChecked_Array[0] && RecomputeMeasBool_Array[0]) //compute flags
            {
                calc_amount++;
            }
            // If an entry exists under the key, whatever settings produced it, the step is not
            // counted.
            if (IECMeasChecked_Array[2]) //compute V-Magnitude
            {
                UUID.Quantity = QUANTITY.IEC_MAGNITUDE;
                UUID.Text = "IEC V-Magnitude";
                if (DataSource.Storage.GetYData(UUID) == null)
                {
                    calc_amount++;
                }
            }
            if (IECMeasChecked_Array[10]) //compute I-Magnitude
            {
                UUID.Quantity = QUANTITY.IEC_CURRENT_MAGNITUDE;
                UUID.Text = "IEC Current Magnitude";
                if (DataSource.Storage.GetYData(UUID) == null)
                {
                    calc_amount++;
                }
            }
            if (IECMeasChecked_Array[1]) //compute frequency
            {
                UUID.Quantity = QUANTITY.POWER_FREQUENCY;
                UUID.Text = "IEC Frequency";
                if (DataSource.Storage.GetYData(UUID) == null)
                {
                    calc_amount++;
                }
            }
            if (IECMeasChecked_Array[3]) //compute flicker
            {
                UUID.Quantity = QUANTITY.IEC_FLICKER;
                UUID.Text = "IEC Flicker";
                if (DataSource.Storage.GetYData(UUID) == null)
                {
                    calc_amount++;
                }
            }
            if (IECMeasChecked_Array[4]) //compute V unbalance
            {
                UUID.Quantity = QUANTITY.IEC_VUNBALANCE;
                UUID.Text = "IEC Voltage Unbalance";
                if (DataSource.Storage.GetYData(UUID) == null)
                {
                    calc_amount++;
                }
            }
            if (IECMeasChecked_Array[11]) //compute I unbalance
            {
                UUID.Quantity = QUANTITY.IEC_IUNBALANCE;
                UUID.Text = "IEC Current Unbalance";
                if (DataSource.Storage.GetYData(UUID) == null)
                {
                    calc_amount++;
                }
            }
            if (IECMeasChecked_Array[5]) //compute V thd
            {
                UUID.Quantity = QUANTITY.IEC_THDV;
                UUID.Text = "IEC_THDV";
                if (DataSource.Storage.GetYData(UUID) == null)
                {
                    calc_amount++;
                }
            }
            if (IECMeasChecked_Array[14]) //compute I thd
            {
                UUID.Quantity = QUANTITY.IEC_THDI;
                UUID.Text = "IEC_THDI";
                if (DataSource.Storage.GetYData(UUID) == null)
                {
                    calc_amount++;
                }
            }
            // A harmonic group counts once, however many orders or channels are missing, because
            // the entry point computes the whole group in one step.
            if (IECMeasChecked_Array[6])
            {
                UUID.Quantity = QUANTITY.IEC_HARMONICS;
                UUID.Text = "IEC Voltage Harmonics";

                int[] harm_order_display = (from Value in PowerView2.Files.FileHelpers.IECHarmonicsHelper.GetHarmonicValues(currSettings_Array) select Value.Value).ToArray();

                List<int> toBeComputed = new List<int>();
                // At most the first three channels are checked, numbered from 1. Example: v_amount
                // 4 checks channels 1 to 3; v_amount 0 checks none, so the group is not counted.
                int length = Math.Min(v_amount, 3);
                for (int v = 0; v < length; v++)
                {
                    int channel = v + 1;
                    foreach (int order in harm_order_display)
                    {
                        if (DataSource.Storage.GetHarmYData(UUID, order, channel) == null)
                        {
                            toBeComputed.Add(order);
                        }
                    }
                }
                // Deduplicating and sorting mirror the entry point; only whether the list ends up
                // empty matters here.
                toBeComputed = toBeComputed.Distinct().ToList();
                toBeComputed.Sort();
                if (toBeComputed.Count > 0)
                {
                    calc_amount++;
                }
            }
            if (IECMeasChecked_Array[12])
            {
                UUID.Quantity = QUANTITY.IEC_CURRENT_HARMONICS;
                UUID.Text = "IEC Current Harmonics";

                int[] harm_order_display = (from Value in PowerView2.Files.FileHelpers.IECHarmonicsHelper.GetHarmonicValues(currSettings_Array) select Value.Value).ToArray();

                List<int> toBeComputed = new List<int>();
                int length = Math.Min(i_amount, 3);
                for (int i = 0; i < length; i++)
                {
                    int channel = i + 1;
                    foreach (int order in harm_order_display)
                    {
                        if (DataSource.Storage.GetHarmYData(UUID, order, channel) == null)
                        {
                            toBeComputed.Add(order);
                        }
                    }
                }
                toBeComputed = toBeComputed.Distinct().ToList();
                toBeComputed.Sort();
                if (toBeComputed.Count > 0)
                {
                    calc_amount++;
                }
            }
            if (IECMeasChecked_Array[7])
            {
                UUID.Quantity = QUANTITY.IEC_INTERHARMONICS;
                UUID.Text = "IEC Voltage Interharmonics";

                int[] inter_order_display = (from Value in PowerView2.Files.FileHelpers.IECHarmonicsHelper.GetInterharmonicValues(currSettings_Array) select Value.Value).ToArray();

                List<int> toBeComputed = new List<int>();
                int length = Math.Min(v_amount, 3);
                for (int v = 0; v < length; v++)
                {
                    int channel = v + 1;
                    foreach (int order in inter_order_display)
                    {
                        if (DataSource.Storage.GetHarmYData(UUID, order, channel) == null)
                        {
                            toBeComputed.Add(order);
                        }
                    }
                }
                toBeComputed = toBeComputed.Distinct().ToList();
                toBeComputed.Sort();
                if (toBeComputed.Count > 0)
                {
                    calc_amount++;
                }
            }
            if (IECMeasChecked_Array[13])
            {
                UUID.Quantity = QUANTITY.IEC_CURRENT_INTERHARMONICS;
                UUID.Text = "IEC Current Interharmonics";

                int[] inter_order_display = (from Value in PowerView2.Files.FileHelpers.IECHarmonicsHelper.GetInterharmonicValues(currSettings_Array) select Value.Value).ToArray();

                List<int> toBeComputed = new List<int>();
                int length = Math.Min(i_amount, 3);
                for (int i = 0; i < length; i++)
                {
                    int channel = i + 1;
                    foreach (int order in inter_order_display)
                    {
                        if (DataSource.Storage.GetHarmYData(UUID, order, channel) == null)
                        {
                            toBeComputed.Add(order);
                        }
                    }
                }
                toBeComputed = toBeComputed.Distinct().ToList();
                toBeComputed.Sort();
                if (toBeComputed.Count > 0)
                {
                    calc_amount++;
                }
            }
            // RVC and MSV are counted by their recompute switches rather than by stored data, so a
            // stored result is redone when its settings changed.
            if (IECMeasChecked_Array[8])
            {
                if (RecomputeMeasBool_Array[1])
                {
                    calc_amount++;
                }
            }
            if (IECMeasChecked_Array[9])
            {
                if (RecomputeMeasBool_Array[2])
                {
                    calc_amount++;
                }
            }
            return calc_amount;
        }

        /// <summary>
        /// Builds both tick arrays if needed, then runs the flag calculator. The calculator fills
        /// the five flag record fields by reference and returns the combined flag data, which the
        /// entry point stores in slot 0.
        /// </summary>
        private float[] Compute_Flags(float[] flag_settings)
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            if (tenSec_Array == null)
            {
                tenSec_Array = IECTimeHelper.Get10SecArray(DataSource);
            }
            return IECFlagsCalculator
                .Calculate(DataSource, flag_settings, UTC10MinTicks,
                tenSec_Array, pf,
                ref Flag10SecRecord_Array, ref Flag12Record_Array,
                ref Flag180Record_Array, ref Flag10MinRecord_Array,
                ref FlagTwoHourRecord_Array);
        }

        /// <summary>
        /// The single-quantity and harmonic methods below all follow this lazy pattern: the
        /// 10-minute tick array is built on the first call and shared by every later calculator.
        /// </summary>
        private float[] Compute_IEC_Magnitude()
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            return IECVMagnitudeCalculator
                .Calculate(DataSource, UTC10MinTicks, pf);
        }

        private float[] Compute_IEC_Current_Magnitude()
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            return IECIMagnitudeCalculator
                .Calculate(DataSource, UTC10MinTicks, pf);
        }

        /// <summary>
        /// This method does not build tenSec_Array itself. The calculator receives it by reference
        /// and may fill it, and the entry point then saves it to storage.
        /// </summary>
        private float[] Compute_IEC_Frequency()
        {
            return IECFrequencyCalculator
                .Calculate(DataSource, pf, ref tenSec_Array);
        }

        private float[] Compute_IEC_Flicker()
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            return IECFlickerCalculator
                .Calculate(DataSource, UTC10MinTicks, pf);
        }

        private float[] Compute_IEC_Unbalance()
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            return IECVUnbalanceCalculator
                .Calculate(DataSource, UTC10MinTicks, pf);
        }

        private float[] Compute_IEC_Current_Unbalance()
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            return IECIUnbalanceCalculator
                .Calculate(DataSource, UTC10MinTicks, pf);
        }

        private float[] Compute_IEC_THD()
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            return IECVTHDCalculator
                .Calculate(DataSource, UTC10MinTicks, pf);
        }

        private float[] Compute_IEC_THD_I()
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            return IECITHDCalculator
                .Calculate(DataSource, UTC10MinTicks, pf);
        }

        /// <summary>
        /// The entry point reads the result as one block of recordAmount * 3 values per requested
        /// order, in the order passed in; the three methods below are read the same way.
        /// </summary>
        private float[] Compute_IEC_Harmonics(int[] harm_order_display, int channel)
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            return IECVHarmonicsCalculator
                .Calculate(DataSource, UTC10MinTicks, pf, harm_order_display, channel);
        }

        private float[] Compute_IEC_Current_Harmonics(int[] harm_order_display, int channel)
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            return IECIHarmonicsCalculator
                .Calculate(DataSource, UTC10MinTicks, pf, harm_order_display, channel);
        }

        private float[] Compute_IEC_InterHarmonics(int[] inter_order_display, int channel)
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            return IECVInterharmonicsCalculator
                .Calculate(DataSource, UTC10MinTicks, pf, inter_order_display, channel);
        }

        private float[] Compute_IEC_Current_InterHarmonics(int[] inter_order_display, int channel)
        {
            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            return IECIInterharmonicsCalculator
                .Calculate(DataSource, UTC10MinTicks, pf, inter_order_display, channel);
        }

        /// <summary>
        /// Produces the RVC result. It first recomputes the combined flags itself when none are
        /// stored, or when flags are stale and the flags box was not checked. Progress uses
        /// multiplier 1/iter, with the offset counting passes already done, the same pairing the
        /// harmonic loops use per channel. Returns null if the flag pass is cancelled.
        /// </summary>
        private float[] Compute_IEC_RVC(float[] flag_settings, bool Universal_IECFlag)
        {
            // Slot 0 of the combined flag data, as written by the entry point's flag step.
            float[] Flag_Data_stored = DataSource.Storage.GetY_Flag_Data_Combined(0);
            float backup_marked_percent_loc = 0;
            int weight_offset = 0;
            int iter = 1;

            if (UTC10MinTicks == null)
            {
                UTC10MinTicks = IECTimeHelper.GetUTC10MinTicks(DataSource);
            }
            if (tenSec_Array == null)
            {
                tenSec_Array = IECTimeHelper.Get10SecArray(DataSource);
            }

            // Without a flag pass, iter stays 1 and the RVC pass reports over the whole range.
            pf.SetSpecificMultiplier(1d / iter);

            // Universal_IECFlag is the flags checkbox as captured at the start of the run. When it
            // was checked, the flag step already ran and cleared switch 0, so stale flags reach
            // this branch only when flags were not checked.
            if (Flag_Data_stored == null || (RecomputeMeasBool_Array[0] && !Universal_IECFlag)) // compute flags from 12-cycle intervals
            {
                // Setting 0 is zeroed for this pass and restored once the flags are stored.
                // Example: with setting 0 at 5, the calculator sees 0, and the array holds 5 again
                // before the RVC pass.
                backup_marked_percent_loc = flag_settings[0];
                flag_settings[0] = 0;
                iter++;
                // With a flag pass, iter becomes 2: the flag pass reports at offset 0 and the RVC
                // pass at offset 1, each with multiplier 0.5.
                pf.SetSpecificMultiplier(1d / iter);

                pf.SetSpecificOffset(weight_offset);
                Flag_Data_stored = IECFlagsCalculator
                    .Calculate(DataSource, flag_settings, UTC10MinTicks,
                    tenSec_Array, pf,
                    ref Flag10SecRecord_Array,
                    ref Flag12Record_Array,
                    ref Flag180Record_Array,
                    ref Flag10MinRecord_Array,
                    ref FlagTwoHourRecord_Array);

                // On cancel, this returns before the flags are stored.
                if (pf.Cancelled)
                {
                    return null;
                }

                DataSource.Storage.Set_Flag_Data_Combined(Flag_Data_stored, 0);
                flag_settings[0] = backup_marked_percent_loc;
                // Clearing switch 0 keeps a later flag run from redoing the flags just stored.
                RecomputeMeasBool_Array[0] = false;
                weight_offset++;
            }
            else if (Flag_Data_stored == null || RecomputeMeasBool_Array[1])
            {
                // When stored flags are reused, only switch 1 is cleared here; the entry point
                // clears it again after storing the result.
                RecomputeMeasBool_Array[1] = false;
            }

            pf.SetSpecificOffset(weight_offset);
            float[] rvc_array = IECRVCCalculator
                .Calculate(DataSource, flag_settings, UTC10MinTicks,
                tenSec_Array, pf,
                ref Flag10SecRecord_Array,
                ref Flag12Record_Array,
                ref Flag180Record_Array,
                ref Flag10MinRecord_Array,
                ref FlagTwoHourRecord_Array,
                ref RVCFlags);

            // Reset so later steps report against the whole range again.
            pf.SetSpecificMultiplier(1);
            pf.SetSpecificOffset(0);

            return rvc_array;
        }

        /// <summary>
        /// Only the flag settings and the progress form are passed; neither tick array is used.
        /// </summary>
        private float[] Compute_IEC_MSV(float[] flag_settings)
        {
            return IECMSVCalculator.Calculate(DataSource, flag_settings, pf);
        }

        /// <summary>
        /// Merges per-channel RVC events into events that last while at least one voltage channel
        /// is inside an event. Flags are split into channels 1 to 3 and walked record by record,
        /// with one start cursor and one finish cursor per channel. The cursors only advance, so
        /// each channel's flags are taken in array order. Sample positions are scanned, and a
        /// combined event opens when the first channel activates and closes when the last ends.
        /// Each combined event gets classification -1 and the largest DeltaUMax and DeltaUSS
        /// recorded at channel starts within it.
        /// </summary>
        public IECRVCFlag[] MergeRVCFlags(IECRVCFlag[] TheFlags)
        {
            float[] flag_settings = DataSource.Storage.Get_IEC_FlagSettings();
            int freq = DataSource.GetFrequency();
            // Half of cycle_max is how many cycles before the end an event still open at the end
            // of data gets its time stamp: 50 cycles when the frequency is below 55, otherwise 60.
            int cycle_max = (freq < 55) ? 100 : 120;
            IECRVCFlag[] ch1_array = null, ch2_array = null, ch3_array = null;
            var TrackedFlags = new List<IECRVCFlag>();


            int v_amount = DataSource.GetVAmount();
            int ch1_index = 0, ch1_finish_index = 0;
            float[] max_array = new float[v_amount];
            float[] ss_array = new float[v_amount];

            // The channel 2 and 3 arrays stay null when there are fewer voltage channels. Their
            // lengths then stay 0, so their cursors never match.
            ch1_array = TheFlags.Where(Flag => Flag.Channel == 1).ToArray();
            if (v_amount > 1)
            {
                ch2_array = TheFlags.Where(Flag => Flag.Channel == 2).ToArray();
                if (v_amount > 2)
                {
                    ch3_array = TheFlags.Where(Flag => Flag.Channel == 3).ToArray();
                }
            }
            int l1 = 0, l2 = 0, l3 = 0;
            if (ch1_array != null) { l1 = ch1_array.Length; }
            if (ch2_array != null) { l2 = ch2_array.Length; }
            if (ch3_array != null) { l3 = ch3_array.Length; }
            bool s1 = false, s2 = false, s3 = false;
            // m1 to m3 are true while that channel is inside an event. They carry across records,
            // since an event may span many records.
            bool m1 = s3;
            bool m2 = s3;
            bool m3 = s3;
            bool global_flag = false;
            bool is_starting = false;
            bool is_ending = true;
            int max_record = DataSource.GetRecordAmount();
            int max_sample = DataSource.GetSamplesPerCycle();
            int cycle_amount = DataSource.GetCyclesPerRecord();
            // TheRecordNumber is 1-based like the flag record numbers; TheSampleNumber is the
            // position within the current record.
            int TheRecordNumber = 1, TheSampleNumber = 0, ppsValue = 0, finishPPSValue = 0;
            // ch2_record and ch3_record are the start cursors for channels 2 and 3, starting at 0
            // like ch1_index.
            int ch3_record = ppsValue, ch2_record = ppsValue, ch1_record = ppsValue;
            int ch2_finish_index = 0, ch3_finish_index = 0;
            int TrackedStartRecordNumber = 0;
            int TrackedStartSampleNumber = 0;
            int TrackedStartPPSValue = 0;
            double ch1_start_index = -1, ch2_start_index = -1, ch3_start_index = -1;
            double ch1_end_index = -1, ch2_end_index = -1, ch3_end_index = -1;
            // A record may be passed more than once. After a scan the record number is not
            // advanced, so further starts or finishes in the same record are picked up on the next
            // pass. The record advances only when no channel has a boundary left in it.
            while (TheRecordNumber <= max_record)
            {
                // -1 never equals a sample number, so the scan ignores channels without a boundary
                // in this pass.
                ch1_start_index = -1; ch2_start_index = -1; ch3_start_index = -1;
                ch1_end_index = -1; ch2_end_index = -1; ch3_end_index = -1;
                // At most one start and one finish per channel are taken per pass. The cursor then
                // points past the taken flag, which is why the scan reads element cursor - 1.
                if (ch1_index < l1 && TheRecordNumber == ch1_array[ch1_index].StartRecordNumber)
                {
                    s1 = true;
                    ch1_start_index = ch1_array[ch1_index].StartRecordSampleNumber;
                    ch1_index++;
                }
                if (ch2_record < l2 && TheRecordNumber == ch2_array[ch2_record].StartRecordNumber)
                {
                    s2 = true;
                    ch2_start_index = ch2_array[ch2_record].StartRecordSampleNumber;
                    ch2_record++;
                }
                if (ch3_record < l3 && TheRecordNumber == ch3_array[ch3_record].StartRecordNumber)
                {
                    s3 = true;
                    ch3_start_index = ch3_array[ch3_record].StartRecordSampleNumber;
                    ch3_record++;
                }
                if (ch1_finish_index < l1 && TheRecordNumber == ch1_array[ch1_finish_index].FinishRecordNumber)
                {
                    s1 = true;
                    ch1_end_index = ch1_array[ch1_finish_index].FinishRecordSampleNumber;
                    ch1_finish_index++;
                }
                if (ch2_finish_index < l2 && TheRecordNumber == ch2_array[ch2_finish_index].FinishRecordNumber)
                {
                    s2 = true;
                    ch2_end_index = ch2_array[ch2_finish_index].FinishRecordSampleNumber;
                    ch2_finish_index++;
                }
                if (ch3_finish_index < l3 && TheRecordNumber == ch3_array[ch3_finish_index].FinishRecordNumber)
                {
                    s3 = true;
                    ch3_end_index = ch3_array[ch3_finish_index].FinishRecordSampleNumber;
                    ch3_finish_index++;
                }

                // No boundary is left in this record, so the walk moves to the next record and
                // restarts the scan at sample 0.
                if (!s1 && !s2 && !s3)
                {
                    TheRecordNumber++;
                    TheSampleNumber = 0;
                    continue;
                }
                int event_count = 0;
                // Samples per record is samples per cycle times cycles per record. The scan
                // continues from where the previous pass on this record stopped.
                while (TheSampleNumber < (max_sample * cycle_amount))
                {
                    // Starts are handled before ends, so a channel that starts and ends on the
                    // same sample leaves its active flag false.
                    if (TheSampleNumber == ch1_start_index)
                    {
                        m1 = true;
                        max_array[0] = ch1_array[ch1_index - 1].DeltaUMax;
                        ss_array[0] = ch1_array[ch1_index - 1].DeltaUSS;
                        // When several channels start on the same sample, the later channel's PPS
                        // value is the one the combined start keeps.
                        ppsValue = ch1_array[ch1_index - 1].StartPPSValue;
                    }
                    if (TheSampleNumber == ch2_start_index)
                    {
                        m2 = true;
                        max_array[1] = ch2_array[ch2_record - 1].DeltaUMax;
                        ss_array[1] = ch2_array[ch2_record - 1].DeltaUSS;
                        ppsValue = ch2_array[ch2_record - 1].StartPPSValue;
                    }
                    if (TheSampleNumber == ch3_start_index)
                    {
                        m3 = true;
                        max_array[2] = ch3_array[ch3_record - 1].DeltaUMax;
                        ss_array[2] = ch3_array[ch3_record - 1].DeltaUSS;
                        ppsValue = ch3_array[ch3_record - 1].StartPPSValue;
                    }
                    if (TheSampleNumber == ch1_end_index)
                    {
                        m1 = false;
                        // Each ending channel overwrites finishPPSValue, so at a shared closing
                        // sample channel 3 wins over 2, and 2 over 1.
                        finishPPSValue = ch1_array[ch1_finish_index - 1].FinishPPSValue;
                    }
                    if (TheSampleNumber == ch2_end_index)
                    {
                        m2 = false;
                        finishPPSValue = ch2_array[ch2_finish_index - 1].FinishPPSValue;
                    }
                    if (TheSampleNumber == ch3_end_index)
                    {
                        m3 = false;
                        finishPPSValue = ch3_array[ch3_finish_index - 1].FinishPPSValue;
                    }
                    // Both flags compare the union of the channel states with global_flag, so only
                    // the transitions from none to some and from some to none produce a start or
                    // an end.
                    is_starting = (!global_flag && (m1 || m2 || m3));
                    is_ending = (global_flag && !m1 && !m2 && !m3);
                    if (is_starting)
                    {
                        global_flag = true;
                        TrackedStartRecordNumber = TheRecordNumber;
                        TrackedStartSampleNumber = TheSampleNumber;
                        TrackedStartPPSValue = ppsValue;
                        event_count++;
                    }
                    else if (is_ending)
                    {
                        global_flag = false;
                        // Channels that did not start in this event hold 0 after the previous
                        // clear, so they cannot lower the maximum. They only decide it when every
                        // recorded value is negative. The clear below readies both arrays for the
                        // next event.
                        float max = max_array.Max();
                        float ss = ss_array.Max();
                        Array.Clear(max_array, 0, v_amount);
                        Array.Clear(ss_array, 0, v_amount);

                        var TrackedFinishRecordNumber = TheRecordNumber;
                        var TrackedFinishSampleNumber = TheSampleNumber;
                        var TrackedFinishPPSValue = finishPPSValue;

                        // The time stamp comes from the first flag in TheFlags, of any channel,
                        // whose finish record equals this record. An event only ends at a finish
                        // found in this record, so such a flag exists and First does not throw.
                        var Time = TheFlags
                            .Where(Flag => Flag.FinishRecordNumber == TrackedFinishRecordNumber)
                            .ToArray().First();
                        int TimeRecordNumber = Time.TimeRecordNumber;
                        int TimeRecordSampleNumber = Time.TimeRecordSampleNumber;
                        int TimePPSValue = Time.TimePPSValue;
                        TrackedFlags.Add(new IECRVCFlag(-1,
                            // classification value
                            TrackedStartRecordNumber, // start record number
                            TrackedStartSampleNumber, // start record sample number
                            TrackedStartPPSValue, //start pps value
                            max, // Umax
                            ss, // Uss
                            TimeRecordNumber, // time record number
                            TimeRecordSampleNumber, // time record sample num
                            TimePPSValue,// pps value for time stamp
                            TrackedFinishRecordNumber, // finish record number
                            TrackedFinishSampleNumber, // finish record sample number
                            TrackedFinishPPSValue //finish ppsValue
                        ));
                        event_count++;
                    }
                    TheSampleNumber++;
                    // The scan of the record stops once every start and finish position found in
                    // this record has been passed.
                    if (TheSampleNumber > Math.Max(Math.Max(Math.Max(ch1_start_index, ch2_start_index), Math.Max(ch3_start_index, ch1_end_index)), Math.Max(ch2_end_index, ch3_end_index))) { break; }
                }
                // Clearing the boundary flags makes the next pass look for further boundaries in
                // the same record before the walk advances.
                s1 = false; s2 = false; s3 = false;
            }
            // An event still open after the last record is closed at the last sample of the last
            // record. Its time stamp is placed half of cycle_max cycles earlier, and its PPS
            // values are -1. Example: at 50 Hz, with 12 cycles per record and 128 samples per
            // cycle, 50 cycles back is 4 records and 2 cycles. The time record is then last minus
            // 4, and the sample is 1535 - 256 = 1279.
            if (global_flag)
            {
                float max = max_array.Max();
                float ss = ss_array.Max();
                TrackedFlags.Add(new IECRVCFlag(-1,
                    // classification value
                    TrackedStartRecordNumber, // start record number
                    TrackedStartSampleNumber, // start record sample number
                    TrackedStartPPSValue, //start pps value 
                    max, // Umax
                    ss, // Uss
                    (TheRecordNumber - 1 - (cycle_max / 2 / cycle_amount)), // time record number
                    max_sample * cycle_amount - 1 - (cycle_max / 2 % cycle_amount * max_sample), // time record sample num
                    (-1), // pps value for time stamp
                    TheRecordNumber - 1,   //finish record number
                    max_sample * cycle_amount - 1, // finish record sample number
                    -1 //finish ppsValue
                ));
            }

            return TrackedFlags.ToArray();
        }

        /// <summary>
        /// Entry point for a run, and the order of its steps matters. Recompute switches are
        /// derived from the previous settings before currSettings_Array is replaced, the step count
        /// is taken once, and then each checked step runs in turn. Every step tests cancellation
        /// first. Once cancelled, every later checked box is cleared, as is the box of a step
        /// cancelled mid-way. Results already stored stay, and the saved checked array shows which
        /// steps did not finish.
        /// </summary>
        public void Compute_IEC_Measurement_Checkbox(IECProgressForm progress)
        {
            int v_amount = DataSource.GetVAmount(), i_amount = DataSource.GetIAmount();
            int cycle_amount = DataSource.GetSamplesPerCycle(), cycles_per_second = DataSource.GetCyclesPerRecord();
            int numRecords = DataSource.GetRecordAmount();
            // This same array object is published through IECMeasCheckedPublic_Array, so entries
            // cleared on cancellation are visible there before it is saved.
            bool[] IECMeasChecked_Array = DataSource.Storage.Get_IEC_Checked_Calculations();
            float[] flag_settings = DataSource.Storage.Get_IEC_FlagSettings(); //gets the flag chart settings, as well as the flag settings
            int calcs_performed = 0;
            int calc_amount;
            QuantityUUID uuid = new QuantityUUID("IEC");
            uuid.TabType = TabType.IEC_61000;

            IECMeasCheckedPublic_Array = IECMeasChecked_Array;

            // Must run before currSettings_Array is replaced below: on the first run it compares
            // the incoming settings with the constructor-read ones still held there.
            get_Measurements_to_Recompute(flag_settings, prevSettings_Array);
            if (prevSettings_Array == null)
            {
                // Allocated zero-filled only after that check, so the first run goes through the
                // first-run branch, and the per-group copies below have a target.
                prevSettings_Array = new float[flag_settings.Length];
            }

            pf = progress;
            pf.SetSpecificMultiplier(1);
            pf.SetSpecificOffset(0);

            // Captured before any step can change the array; Compute_IEC_RVC uses it to decide
            // whether it must compute stale flags itself.
            bool Temp = IECMeasChecked_Array[0]; //if IEC checked array flag is true, that means we want to recompute our universal flags

            // From here on, the harmonic order lists come from this run's settings.
            currSettings_Array = flag_settings;

            // calc_amount is the denominator of every progress report below. Each step that
            // increments calcs_performed was also counted there, so the reported fraction reaches
            // 1 when every counted step finishes.
            calc_amount = GetComputeAmount(IECMeasChecked_Array);

            string UOM;
            string UOMType;

            if (IECMeasChecked_Array[0] && RecomputeMeasBool_Array[0] && !pf.Cancelled) //flags
            {
                // The settings are saved before the computation, so they are stored even if it is
                // cancelled.
                DataSource.Storage.Set_IEC_FlagSettings(flag_settings);
                float[] Y = Compute_Flags(flag_settings);
                if (!pf.Cancelled)
                {
                    DataSource.Storage.Set_Flag_Data_Combined(Y, 0);
                    RecomputeMeasBool_Array[0] = false;
                    // Records indices 1 to 7, the block that drives switch 0, as computed.
                    for (int i = 1; i < 8; i++)
                    {
                        prevSettings_Array[i] = flag_settings[i];
                    }
                    calcs_performed++;
                    pf.ReportEntire((double)calcs_performed / calc_amount);
                }
                else
                {
                    // Cancelled mid-way: clearing the box makes the saved checked array show flags
                    // as not done.
                    IECMeasChecked_Array[0] = false;
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[0] = false;
            }
            // Single-quantity steps compute only when storage has nothing under the key, so a
            // stored result is reused even after settings change. The same holds for every step
            // that follows, up to I-THD.
            if (IECMeasChecked_Array[2] && !pf.Cancelled) //V-Magnitude
            {
                uuid.Quantity = QUANTITY.IEC_MAGNITUDE;
                uuid.Text = "IEC V-Magnitude";
                // UOM feeds the report table update after the computation.
                DataSource.GetUnits(uuid, out UOM, out UOMType);
                if (DataSource.Storage.GetYData(uuid) == null)
                {
                    float[] Y = Compute_IEC_Magnitude();
                    if (!pf.Cancelled)
                    {
                        DataSource.Storage.SetYData(uuid, Y);
                        DataSource.UpdateReportTable(uuid, Y, 0, numRecords, UOM);
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[2] = false;
                    }
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[2] = false;
            }
            if (IECMeasChecked_Array[10] && !pf.Cancelled) //I-Magnitude
            {
                uuid.Quantity = QUANTITY.IEC_CURRENT_MAGNITUDE;
                uuid.Text = "IEC Current Magnitude";
                DataSource.GetUnits(uuid, out UOM, out UOMType);
                if (DataSource.Storage.GetYData(uuid) == null)
                {
                    float[] Y = Compute_IEC_Current_Magnitude();
                    if (!pf.Cancelled)
                    {
                        DataSource.Storage.SetYData(uuid, Y);
                        DataSource.UpdateReportTable(uuid, Y, 0, numRecords, UOM);
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[10] = false;
                    }
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[10] = false;
            }
            if (IECMeasChecked_Array[1] && !pf.Cancelled) //frequency
            {
                uuid.Quantity = QUANTITY.POWER_FREQUENCY;
                uuid.Text = "IEC Frequency";
                DataSource.GetUnits(uuid, out UOM, out UOMType);
                if (DataSource.Storage.GetYData(uuid) == null)
                {
                    float[] Y = Compute_IEC_Frequency();
                    if (!pf.Cancelled)
                    {
                        DataSource.Storage.SetYData(uuid, Y);
                        // Frequency also saves tenSec_Array, which its calculator may have filled
                        // by reference.
                        DataSource.Storage.Set_10sec_array(tenSec_Array);
                        DataSource.UpdateReportTable(uuid, Y, 0, numRecords, UOM);
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[1] = false;
                    }
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[1] = false;
            }
            if (IECMeasChecked_Array[3] && !pf.Cancelled) //flicker
            {
                uuid.Quantity = QUANTITY.IEC_FLICKER;
                uuid.Text = "IEC Flicker";
                DataSource.GetUnits(uuid, out UOM, out UOMType);
                if (DataSource.Storage.GetYData(uuid) == null)
                {
                    float[] Y = Compute_IEC_Flicker();
                    if (!pf.Cancelled)
                    {
                        DataSource.Storage.SetYData(uuid, Y);
                        DataSource.UpdateReportTable(uuid, Y, 0, numRecords, UOM);
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[3] = false;
                    }
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[3] = false;
            }
            if (IECMeasChecked_Array[4] && !pf.Cancelled) //V-Unbalance
            {
                uuid.Quantity = QUANTITY.IEC_VUNBALANCE;
                uuid.Text = "IEC Voltage Unbalance";
                DataSource.GetUnits(uuid, out UOM, out UOMType);
                if (DataSource.Storage.GetYData(uuid) == null)
                {
                    float[] Y = Compute_IEC_Unbalance();
                    if (!pf.Cancelled)
                    {
                        DataSource.Storage.SetYData(uuid, Y);
                        DataSource.UpdateReportTable(uuid, Y, 0, numRecords, UOM);
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[4] = false;
                    }
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[4] = false;
            }
            if (IECMeasChecked_Array[11] && !pf.Cancelled) //I-Unbalance
            {
                uuid.Quantity = QUANTITY.IEC_IUNBALANCE;
                uuid.Text = "IEC Current Unbalance";
                DataSource.GetUnits(uuid, out UOM, out UOMType);
                if (DataSource.Storage.GetYData(uuid) == null)
                {
                    float[] Y = Compute_IEC_Current_Unbalance();
                    if (!pf.Cancelled)
                    {
                        DataSource.Storage.SetYData(uuid, Y);
                        DataSource.UpdateReportTable(uuid, Y, 0, numRecords, UOM);
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[11] = false;
                    }
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[11] = false;
            }
            if (IECMeasChecked_Array[5] && !pf.Cancelled) //V-THD
            {
                uuid.Quantity = QUANTITY.IEC_THDV;
                uuid.Text = "IEC_THDV";
                DataSource.GetUnits(uuid, out UOM, out UOMType);
                if (DataSource.Storage.GetYData(uuid) == null)
                {
                    float[] Y = Compute_IEC_THD();
                    if (!pf.Cancelled)
                    {
                        DataSource.Storage.SetYData(uuid, Y);
                        DataSource.UpdateReportTable(uuid, Y, 0, numRecords, UOM);
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[5] = false;
                    }
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[5] = false;
            }
            if (IECMeasChecked_Array[14] && !pf.Cancelled) //I-THD
            {
                uuid.Quantity = QUANTITY.IEC_THDI;
                uuid.Text = "IEC_THDI";
                DataSource.GetUnits(uuid, out UOM, out UOMType);
                if (DataSource.Storage.GetYData(uuid) == null)
                {
                    float[] Y = Compute_IEC_THD_I();
                    if (!pf.Cancelled)
                    {
                        DataSource.Storage.SetYData(uuid, Y);
                        DataSource.UpdateReportTable(uuid, Y, 0, numRecords, UOM);
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[14] = false;
                    }
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[14] = false;
            }
            // Voltage harmonics: orders missing on any of up to three channels are computed
            // together for every one of those channels. Orders already stored on some channels are
            // therefore recomputed and stored again there.
            if (IECMeasChecked_Array[6] && !pf.Cancelled) //V-Harmonics
            {
                uuid.Quantity = QUANTITY.IEC_HARMONICS;
                uuid.Text = "IEC Voltage Harmonics";
                int recordAmount = DataSource.GetRecordAmount();
                // Buffer reused for each store, holding one order's recordAmount * 3 values.
                float[] Yvals = new float[recordAmount * 3]; //storage array for voltage harmonics

                int[] harm_order_display = (from Value in IECHarmonicsHelper.GetHarmonicValues(currSettings_Array) select Value.Value).ToArray();

                List<int> toBeComputed = new List<int>();
                int length = Math.Min(v_amount, 3);
                for (int v = 0; v < length; v++)
                {
                    int channel = v + 1;
                    foreach (int order in harm_order_display)
                    {
                        // One lookup per order and channel; an order joins the list once it is
                        // missing on any channel.
                        if (DataSource.Storage.GetHarmYData(uuid, order, channel) == null)
                        {
                            toBeComputed.Add(order);
                        }
                    }
                }
                toBeComputed = toBeComputed.Distinct().ToList();
                toBeComputed.Sort();

                if (toBeComputed.Count > 0)
                {
                    // Each channel reports over its own 1/length slice of the step's progress,
                    // selected by the offset.
                    pf.SetSpecificMultiplier((double)1 / length);
                    for (int v = 0; v < length; v++)
                    {
                        pf.SetSpecificOffset(v);

                        int channel = v + 1;
                        float[] Y = Compute_IEC_Harmonics(toBeComputed.ToArray(), channel);
                        // A cancelled channel stores nothing; channels finished before it keep
                        // their stored orders.
                        if (pf.Cancelled)
                        {
                            break;
                        }
                        // Y holds one block per order, in toBeComputed order. Example:
                        // recordAmount 100 and orders {3, 5} put order 3 at 0..299 and order 5 at
                        // 300..599. Each block is copied into Yvals and stored under its order and
                        // channel.
                        for (int i = 0; i < toBeComputed.Count; i++)
                        {
                            Array.Copy(Y, recordAmount * 3 * i, Yvals, 0, recordAmount * 3);
                            DataSource.Storage.SetHarmYData(uuid, toBeComputed[i], channel, Yvals);
                        }
                    }
                    if (!pf.Cancelled)
                    {
                        // Only switch 3 is cleared; the step itself runs on missing data, not on
                        // the switch.
                        RecomputeMeasBool_Array[3] = false;
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[6] = false;
                    }

                    // Reset so the following steps report against the whole range.
                    pf.SetSpecificMultiplier(1);
                    pf.SetSpecificOffset(0);
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[6] = false;
            }
            // Current harmonics follow the voltage pattern over the current channels and clear
            // switch 5 on success.
            if (IECMeasChecked_Array[12] && !pf.Cancelled) //I-Harmonics
            {
                uuid.Quantity = QUANTITY.IEC_CURRENT_HARMONICS;
                uuid.Text = "IEC Current Harmonics";
                int recordAmount = DataSource.GetRecordAmount();
                float[] Yvals = new float[recordAmount * 3]; //storage array for current harmonics

                int[] harm_order_display = (from Value in IECHarmonicsHelper.GetHarmonicValues(currSettings_Array) select Value.Value).ToArray();

                List<int> toBeComputed = new List<int>();
                int length = Math.Min(i_amount, 3);
                for (int i = 0; i < length; i++)
                {
                    int channel = i + 1;
                    foreach (int order in harm_order_display)
                    {
                        if (DataSource.Storage.GetHarmYData(uuid, order, channel) == null)
                        {
                            toBeComputed.Add(order);
                        }
                    }
                }
                toBeComputed = toBeComputed.Distinct().ToList();
                toBeComputed.Sort();

                if (toBeComputed.Count > 0)
                {
                    pf.SetSpecificMultiplier((double)1 / length);
                    for (int i = 0; i < length; i++)
                    {
                        pf.SetSpecificOffset(i);
                        int channel = i + 1;
                        float[] Y = Compute_IEC_Current_Harmonics(toBeComputed.ToArray(), channel);
                        if (pf.Cancelled)
                        {
                            break;
                        }
                        for (int j = 0; j < toBeComputed.Count; j++)
                        {
                            Array.Copy(Y, recordAmount * 3 * j, Yvals, 0, recordAmount * 3);
                            DataSource.Storage.SetHarmYData(uuid, toBeComputed[j], channel, Yvals);
                        }
                    }
                    if (!pf.Cancelled)
                    {
                        RecomputeMeasBool_Array[5] = false;
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[12] = false;
                    }

                    pf.SetSpecificMultiplier(1);
                    pf.SetSpecificOffset(0);
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[12] = false;
            }
            // Voltage interharmonics follow the same pattern with the interharmonic orders and
            // clear switch 4.
            if (IECMeasChecked_Array[7] && !pf.Cancelled) //V-Interharmonics
            {
                uuid.Quantity = QUANTITY.IEC_INTERHARMONICS;
                uuid.Text = "IEC Voltage Interharmonics";
                int recordAmount = DataSource.GetRecordAmount();
                float[] Yvals = new float[recordAmount * 3]; //storage array for voltage interharmonics

                int[] inter_order_display = (from Value in IECHarmonicsHelper.GetInterharmonicValues(currSettings_Array) select Value.Value).ToArray();

                List<int> toBeComputed = new List<int>();
                int length = Math.Min(v_amount, 3);
                for (int v = 0; v < length; v++)
                {
                    int channel = v + 1;
                    foreach (int order in inter_order_display)
                    {
                        if (DataSource.Storage.GetHarmYData(uuid, order, channel) == null)
                        {
                            toBeComputed.Add(order);
                        }
                    }
                }
                toBeComputed = toBeComputed.Distinct().ToList();
                toBeComputed.Sort();

                if (toBeComputed.Count > 0)
                {
                    pf.SetSpecificMultiplier((double)1 / length);

                    for (int v = 0; v < length; v++)
                    {
                        pf.SetSpecificOffset(v);
                        int channel = v + 1;

                        float[] Y = Compute_IEC_InterHarmonics(toBeComputed.ToArray(), channel);
                        if (pf.Cancelled)
                        {
                            break;
                        }
                        for (int i = 0; i < toBeComputed.Count; i++)
                        {
                            Array.Copy(Y, recordAmount * 3 * i, Yvals, 0, recordAmount * 3);
                            DataSource.Storage.SetHarmYData(uuid, toBeComputed[i], channel, Yvals);
                        }
                    }
                    if (!pf.Cancelled)
                    {
                        RecomputeMeasBool_Array[4] = false;
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[7] = false;
                    }

                    pf.SetSpecificMultiplier(1);
                    pf.SetSpecificOffset(0);
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[7] = false;
            }
            // Current interharmonics follow the same pattern over the current channels and clear
            // switch 6.
            if (IECMeasChecked_Array[13] && !pf.Cancelled) //I-Interharmonics
            {
                uuid.Quantity = QUANTITY.IEC_CURRENT_INTERHARMONICS;
                uuid.Text = "IEC Current Interharmonics";
                int recordAmount = DataSource.GetRecordAmount();
                float[] Yvals = new float[recordAmount * 3]; //storage array for current interharmonics

                int[] inter_order_display = (from Value in IECHarmonicsHelper.GetInterharmonicValues(currSettings_Array) select Value.Value).ToArray();

                List<int> toBeComputed = new List<int>();
                int length = Math.Min(i_amount, 3);
                for (int i = 0; i < length; i++)
                {
                    int channel = i + 1;
                    foreach (int order in inter_order_display)
                    {
                        if (DataSource.Storage.GetHarmYData(uuid, order, channel) == null)
                        {
                            toBeComputed.Add(order);
                        }
                    }
                }
                toBeComputed = toBeComputed.Distinct().ToList();
                toBeComputed.Sort();

                if (toBeComputed.Count > 0)
                {
                    pf.SetSpecificMultiplier((double)1 / length);

                    for (int i = 0; i < length; i++)
                    {
                        pf.SetSpecificOffset(i);
                        int channel = i + 1;

                        float[] Y = Compute_IEC_Current_InterHarmonics(toBeComputed.ToArray(), channel);
                        if (pf.Cancelled)
                        {
                            break;
                        }
                        for (int j = 0; j < toBeComputed.Count; j++)
                        {
                            Array.Copy(Y, recordAmount * 3 * j, Yvals, 0, recordAmount * 3);
                            DataSource.Storage.SetHarmYData(uuid, toBeComputed[j], channel, Yvals);
                        }
                    }
                    if (!pf.Cancelled)
                    {
                        RecomputeMeasBool_Array[6] = false;
                        calcs_performed++;
                        pf.ReportEntire((double)calcs_performed / calc_amount);
                    }
                    else
                    {
                        IECMeasChecked_Array[13] = false;
                    }

                    pf.SetSpecificMultiplier(1);
                    pf.SetSpecificOffset(0);
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[13] = false;
            }
            // RVC runs only when switch 1 is set, so it is skipped when neither its settings nor
            // the flags changed since its last successful run.
            if (IECMeasChecked_Array[8] && RecomputeMeasBool_Array[1] && !pf.Cancelled) //RVC
            {
                // Computed before the cancellation test below; on cancel, Y may be null and is not
                // stored.
                float[] Y = Compute_IEC_RVC(flag_settings, Temp);
                uuid.Quantity = QUANTITY.IEC_RAPIDVCHANGE;
                uuid.Text = "IEC RVC";
                DataSource.GetUnits(uuid, out UOM, out UOMType);
                if (!pf.Cancelled)
                {
                    DataSource.Storage.SetYData(uuid, Y);
                    DataSource.UpdateReportTable(uuid, Y, 0, numRecords, UOM);
                    RecomputeMeasBool_Array[1] = false;
                    // Records indices 9 and 10, the block that drives switch 1.
                    for (int i = 9; i < 11; i++)
                    {
                        prevSettings_Array[i] = flag_settings[i];
                    }

                    calcs_performed++;
                    pf.ReportEntire((double)calcs_performed / calc_amount);
                }
                else
                {
                    IECMeasChecked_Array[8] = false;
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[8] = false;
            }
            // MSV follows the RVC pattern, with switch 2 and indices 11 to 13.
            if (IECMeasChecked_Array[9] && RecomputeMeasBool_Array[2] && !pf.Cancelled) //MSV
            {
                float[] Y = Compute_IEC_MSV(flag_settings);
                uuid.Quantity = QUANTITY.IEC_MAINSSIGNALLING;
                uuid.Text = "IEC MSV";
                DataSource.GetUnits(uuid, out UOM, out UOMType);
                if (!pf.Cancelled)
                {
                    DataSource.Storage.SetYData(uuid, Y);
                    DataSource.UpdateReportTable(uuid, Y, 0, numRecords, UOM);
                    RecomputeMeasBool_Array[2] = false;
                    for (int i = 11; i < 14; i++)
                    {
                        prevSettings_Array[i] = flag_settings[i];
                    }

                    calcs_performed++;
                    pf.ReportEntire((double)calcs_performed / calc_amount);
                }
                else
                {
                    IECMeasChecked_Array[9] = false;
                }
            }
            else if (pf.Cancelled)
            {
                IECMeasChecked_Array[9] = false;
            }
            // After a full run, the whole settings array becomes the comparison base for the next
            // run. After a cancel, only the blocks of steps that finished were copied.
            if (!pf.Cancelled)
            {
                prevSettings_Array = flag_settings;
            }

            IECMeasCheckedPublic_Array = IECMeasChecked_Array;
            // Persists the checkboxes, including any cleared by cancellation.
            DataSource.Storage.Set_IEC_Checked_Calculations(IECMeasChecked_Array);
        }

        /// <summary>
        /// Returns the seconds between two positions, each given as a 1-based record number and a
        /// sample index within that record. The coarse part is the difference of the two record
        /// timestamps. The fine part comes from each record's PPS counter, moved back from the
        /// record's end by the number of samples after the given index.
        /// </summary>
        public double Compute_IEC_Flag_Duration(int start_record_index, int start_index, int end_record_index, int end_index)
        {
            int samples_per_cycle = DataSource.GetSamplesPerCycle(), cycles_per_record = DataSource.GetCyclesPerRecord();
            RMSRecord start_record, end_record;
            DateTime start_record_timestamp, end_record_timestamp;
            uint[] ppscounter = new uint[2];
            double actual_cycle_time, start_time, end_time;

            // Record numbers are 1-based, so 0, or a number above the record count, falls outside
            // the record arrays.
            start_record = DataSource.GetRecord(start_record_index - 1, false);
            start_record_timestamp = DataSource.RecordTimes[start_record_index - 1].Time;
            ppscounter[0] = start_record.getPPScounter();
            ppscounter[1] = start_record.getPPScounter_prev();
            // A previous counter above the current one is taken as a wrap, and the constant is
            // added before dividing.
            if (ppscounter[1] > ppscounter[0])
            {
                // The divisor uses integer arithmetic. Example: 128 samples per cycle and 12
                // cycles per record give 64 * 12 / 12 = 64.
                actual_cycle_time = (133333333.33333334 + ppscounter[0] - ppscounter[1]) / (samples_per_cycle / 2 * cycles_per_record / 12);
            }
            else
            {
                // Both counters are unsigned here, so this quotient is an integer division, and
                // the fraction is dropped before it becomes a double. A divisor of 0 throws here,
                // while in the wrap branch it yields infinity.
                actual_cycle_time = (ppscounter[0] - ppscounter[1]) / (samples_per_cycle / 2 * cycles_per_record / 12);
            }
            // Example: with index 1000 in a 1536-sample record, the counter is stepped back by 536
            // times actual_cycle_time before scaling by the constant.
            start_time = (ppscounter[0] - actual_cycle_time * (samples_per_cycle * cycles_per_record - start_index)) * 0.0000000075;

            // The end position goes through the same steps on its own record.
            end_record = DataSource.GetRecord(end_record_index - 1, false);
            end_record_timestamp = DataSource.RecordTimes[end_record_index - 1].Time;
            ppscounter[0] = end_record.getPPScounter();
            ppscounter[1] = end_record.getPPScounter_prev();
            if (ppscounter[1] > ppscounter[0])
            {
                actual_cycle_time = (133333333.33333334 + ppscounter[0] - ppscounter[1]) / (samples_per_cycle / 2 * cycles_per_record / 12);
            }
            else
            {
                actual_cycle_time = (ppscounter[0] - ppscounter[1]) / (samples_per_cycle / 2 * cycles_per_record / 12);
            }

            end_time = (ppscounter[0] - actual_cycle_time * (samples_per_cycle * cycles_per_record - end_index)) * 0.0000000075;

            // The timestamp difference is built field by field, counting every year as 365 days,
            // and the PPS-based difference is added to it.
            return (end_record_timestamp.Year - start_record_timestamp.Year) * 365 * 24 * 3600 + (end_record_timestamp.DayOfYear - start_record_timestamp.DayOfYear) * 24 * 3600 + (end_record_timestamp.Hour - start_record_timestamp.Hour) * 3600 + (end_record_timestamp.Minute - start_record_timestamp.Minute) * 60 + (end_record_timestamp.Second - start_record_timestamp.Second) + (end_record_timestamp.Millisecond - start_record_timestamp.Millisecond) / 1000 + (end_time - start_time);
        }
    }
}
