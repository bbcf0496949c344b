/*
 * Chart layout for a measured quantity is worked out in two steps. First, GetNumSubsetChannels
 * decides how many channel or harmonic-order groups there are. Then GetNumMinMaxAvgSubsetsRMS
 * decides how many series each group has, though the waveform builder fixes that at 1. Each
 * Get*Subsets method computes both counts into its out parameters before its own switch, and then
 * writes labels group by group with the series of one group next to each other. The GetGraphLabel*
 * methods are separate lookups that return one title string, or "?" when no case matches. The
 * class holds no fields, so nothing is shared between calls and no call order is required.
 */
using System;
using System.Linq;
using PQProFramework.Data.Info;
using PowerView2.Extensions;

namespace PowerView2.Helpers
{
    /// <summary>
    /// Maps a measured quantity to chart series counts and labels for the RMS trend,
    /// standards-based power-quality and waveform views. The Get*Subsets methods return one label
    /// per series and report the channel count and per-channel series count through out parameters,
    /// so the labels and the data layout stay in step.
    /// </summary>
    public static class GraphHelper
    {
        /// <summary>
        /// Returns how many series each channel gets. 3 means min, max and avg. 2 means import and
        /// export. 1 means a single averaged series. Any quantity not listed, and any voltage or
        /// current qualifier not listed, falls through to 1.
        /// </summary>
        public static int GetNumMinMaxAvgSubsetsRMS(QuantityUUID code, bool showImportExport,
            Constants.HarmonicMode mode, Constants.AggregationPeriod period, bool allowAggregationMinMax)
        {
            // The switch tests the quantity first and, for the voltage and current families, the
            // qualifier second. The mode, period and allowAggregationMinMax arguments are read
            // only in the two harmonics branches. showImportExport is read only in the power
            // branches.
            switch (code.Quantity)
            {
                // The zero, positive and negative sequence voltages share the plain voltage rules,
                // so their series count also depends on the qualifier. For example, VZERO with the
                // AC qualifier gives 3, and VZERO with DEMAND gives 1.
                case QUANTITY.VOLTAGE:
                case QUANTITY.VZERO:
                case QUANTITY.VPOSITIVE:
                case QUANTITY.VNEGATIVE:
                    switch (code.Qualifier)
                    {
                        // GetSubsetsRMS sizes these label arrays as the channel count times this
                        // value. For example, 4 voltage channels with AC give 12 labels.
                        case QUALIFIER.AC: return 3; //min/max/avg
                        case QUALIFIER.DC: return 3; //min/max/avg
                        // With one series per channel, GetSubsetsRMS builds exactly one Ch label
                        // per channel and does not repeat any label.
                        case QUALIFIER.DEMAND: return 1; //avg only
                        case QUALIFIER.HARMONICS:
                            // Harmonics show min and max only when the aggregation settings allow
                            // it. Otherwise they show average only, so the label arrays built
                            // later must use the same count.
                            return Constants.AggregationMinMax.IsAvailable(mode, period, allowAggregationMinMax) ? 3 : 1; //min/max/avg
                        // One series per channel matches the VT labels, which GetSubsetsRMS passes
                        // to Stretch with this count of 1.
                        case QUALIFIER.TRANSIENTSUMMARY: return 1; //avg only
                    }
                    // Any other voltage qualifier, such as TRANSIENT, leaves the inner switch here
                    // and reaches the final return of 1.
                    break;
                // The current family gives the same count as the voltage family for each
                // qualifier, so the two lists line up case by case.
                case QUANTITY.CURRENT:
                case QUANTITY.IZERO:
                case QUANTITY.IPOSITIVE:
                case QUANTITY.INEGATIVE:
                    switch (code.Qualifier)
                    {
                        case QUALIFIER.AC: return 3; //min/max/avg
                        case QUALIFIER.DC: return 3; //min/max/avg
                        case QUALIFIER.DEMAND: return 1; //avg only
                        case QUALIFIER.HARMONICS:
                            // Uses the same rule as the voltage harmonics branch above. Keep the
                            // two branches in step.
                            return Constants.AggregationMinMax.IsAvailable(mode, period, allowAggregationMinMax) ? 3 : 1; //min/max/avg
                        case QUALIFIER.TRANSIENTSUMMARY: return 1; //avg only
                    }
                    // Unlisted current qualifiers leave here and reach the final return of 1.
                    break;
                // These quantities always give 3, whatever the qualifier or options. GetSubsetsIEC
                // reaches this list with fixed arguments, so its per-channel loops and the fixed
                // six-label unbalance arrays depend on this count.
                case QUANTITY.THDV:
                case QUANTITY.THDI:
                case QUANTITY.UNBAL_V:
                case QUANTITY.UNBAL_I:
                case QUANTITY.LL_VOLTAGE:
                case QUANTITY.FREQUENCY:
                case QUANTITY.IEC_MAGNITUDE:
                case QUANTITY.IEC_VUNBALANCE:
                case QUANTITY.IEC_FLICKER:
                case QUANTITY.IEC_THDV:
                case QUANTITY.IEC_THDI:
                case QUANTITY.IEC_HARMONICS:
                case QUANTITY.IEC_INTERHARMONICS:
                case QUANTITY.IEC_CURRENT_MAGNITUDE:
                case QUANTITY.IEC_CURRENT_HARMONICS:
                case QUANTITY.IEC_CURRENT_INTERHARMONICS: 
                case QUANTITY.IEC_IUNBALANCE:
                    return 3; //min/max/avg
                // Watts is the only quantity whose result reads code.SecondQualifier. The
                // condition needs the option on and a qualifier other than DC. It then also needs
                // either a qualifier that is neither DEMAND nor COST, or the one-per-integration
                // second qualifier. For example, AC watts with the option on give 2, and DC watts
                // always give 1.
                case QUANTITY.WATTS:
                    // Watts split into import and export only when the option is on and the
                    // qualifier is not DC. Demand and cost split only for the one-per-integration
                    // second qualifier. For example, demand watts with the option on and any other
                    // second qualifier give 1.
                    return ((showImportExport && code.Qualifier != QUALIFIER.DC) &&
                            ((code.Qualifier != QUALIFIER.DEMAND && code.Qualifier != QUALIFIER.COST) || code.SecondQualifier == SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION)) ? 2 : 1;
                case QUANTITY.WATTS_CH4:
                case QUANTITY.VAR:
                case QUANTITY.VAR_CH4:
                    // These quantities split into import and export whenever the option is on,
                    // with no qualifier exception.
                    return showImportExport ? 2 : 1;
                // None of these quantities split into import and export, even with
                // showImportExport on, so their label builders write one label per group.
                case QUANTITY.TDD:
                case QUANTITY.IT:
                case QUANTITY.TIF:
                case QUANTITY.VA:
                case QUANTITY.VA_CH4:
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.PF_CH4:
                case QUANTITY.PST:
                case QUANTITY.PLT:
                case QUANTITY.PST_INST:
                case QUANTITY.VOLTAGE_VECTOR_ANGLE:
                case QUANTITY.CURRENT_VECTOR_ANGLE:
                case QUANTITY.WATTHOUR:
                case QUANTITY.WATTHOUR_CH4:
                case QUANTITY.VAHOUR:
                case QUANTITY.VAHOUR_CH4:
                case QUANTITY.VARHOUR:
                case QUANTITY.VARHOUR_CH4:
                case QUANTITY.POWER_FREQUENCY:
                case QUANTITY.IEC_RAPIDVCHANGE:
                case QUANTITY.IEC_MAINSSIGNALLING:
                case QUANTITY.IEC_FLICKER_PINST:
                case QUANTITY.IEC_FLICKER_PST:
                case QUANTITY.IEC_FLICKER_PLT:
                    // Removing a quantity from this list would not change its result, because the
                    // fallback below also returns 1.
                    return 1; //avg only
            }
            // Quantities not named above, and voltage or current with another qualifier, default
            // to a single series.
            return 1; //avg only
        }

        /// <summary>
        /// Returns how many channel groups the graph needs. For harmonics with a single channel
        /// selected (harmChannel below 5), the four groups are four harmonic orders, not channels.
        /// A result of 0 means nothing to plot.
        /// </summary>
        public static int GetNumSubsetChannels(QuantityUUID code, int numVChan, int numIChan, ConnectionType connectionType, double[] harmonics, int harmChannel)
        {
            // The result depends on two arguments outside code as well as on code itself:
            // harmChannel, and whether harmonics is null. GetSubsetsWave passes null and 0. With
            // those values, sequence components get 1 group, while trend-tab voltage or current
            // harmonics still get 4.
            switch (code.Quantity)
            {
                // For example, on the trend tab with the harmonics qualifier and harmChannel 2,
                // the result is 4 whatever numVChan is. With harmChannel 5 and 3 voltage channels
                // it is 3. Any other qualifier or tab gives numVChan.
                case QUANTITY.VOLTAGE:
                    // A harmChannel of 5 or more means all channels at one harmonic, so the count
                    // follows numVChan.
                    if (code.TabType == TabType.TREND && code.Qualifier == QUALIFIER.HARMONICS &&
                        harmChannel < 5)
                        return 4;

                    return numVChan;
                // THDV has no harmonic-order mode, so it always follows the voltage channel count.
                // GetSubsetsRMS turns that into numVChan × 3 labels.
                case QUANTITY.THDV:
                    return numVChan;
                // The same trend-harmonics rule as voltage applies, using current channels.
                // Otherwise the count is numIChan, so a fourth current channel gets its own group.
                case QUANTITY.CURRENT:
                    if (code.TabType == TabType.TREND &&
                        code.Qualifier == QUALIFIER.HARMONICS && harmChannel < 5)
                        return 4;

                    return numIChan;
                // These current-derived quantities give one group per current channel. In
                // GetSubsetsRMS, TDD, It and TIF can relabel channel 4 through i4Mode, but THDI
                // cannot.
                case QUANTITY.THDI:
                case QUANTITY.TDD:
                case QUANTITY.IT:
                case QUANTITY.TIF:
                    return numIChan;
                // The channel counts are not read here. With harmonics null the result is 1
                // whatever numVChan is, and any non-null array gives 4, regardless of tab or
                // harmChannel.
                case QUANTITY.VZERO:
                case QUANTITY.VPOSITIVE:
                case QUANTITY.VNEGATIVE:
                    // A non-null harmonics array switches sequence components to four
                    // harmonic-order groups. The label builders then read harmonics[0..3], so the
                    // array needs at least four entries.
                    if (harmonics != null)
                        return 4;

                    return 1;
                // Current sequence components follow the same harmonics-array rule as the voltage
                // ones above.
                case QUANTITY.IZERO:
                case QUANTITY.IPOSITIVE:
                case QUANTITY.INEGATIVE:
                    if (harmonics != null)
                        return 4;

                    return 1;
                // Watt hours share the watts rule, so their Ch1 to Total labels line up with the
                // same group count.
                case QUANTITY.WATTS:
                case QUANTITY.WATTHOUR:
                    // DC power has one series per channel pair that has both voltage and current.
                    if (code.Qualifier == QUALIFIER.DC)
                        return Math.Min(numVChan, numIChan);

                    // AC power on a connection other than split phase gets one group per current channel
                    // plus a total, capped at 4. For example, 3 current channels give 4, and 1
                    // current channel gives 2.
                    if (connectionType != ConnectionType._1P3W)
                        return Math.Min(numIChan + 1, 4);

                    // Split-phase AC power has a single group, which the label builders fill with
                    // only the total text.
                    return 1;
                // These quantities are either a single system value or one fixed channel, so they
                // always give one group.
                case QUANTITY.FREQUENCY:
                case QUANTITY.WATTS_CH4:
                case QUANTITY.VA_CH4:
                case QUANTITY.VAR_CH4:
                case QUANTITY.PF_CH4:
                case QUANTITY.UNBAL_I:
                case QUANTITY.UNBAL_V:
                case QUANTITY.WATTHOUR_CH4:
                case QUANTITY.VAHOUR_CH4:
                case QUANTITY.VARHOUR_CH4:
                case QUANTITY.INSTPOWER_CH4:
                case QUANTITY.INSTENERGY_CH4:
                    return 1;
                // This is the same rule as AC watts but without the DC exception. A DC-qualified
                // VA or var still counts current channels plus a total.
                case QUANTITY.VA:
                case QUANTITY.VAR:
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.VAHOUR:
                case QUANTITY.VARHOUR:
                    if (connectionType != ConnectionType._1P3W)
                        return Math.Min(numIChan + 1, 4);

                    return 1;
                case QUANTITY.LL_VOLTAGE:
                    // Split-phase connections plot one line-to-line voltage (V12). Every
                    // other connection plots V12, V23 and V31.
                    switch (connectionType)
                    {
                        case ConnectionType._1P3W:
                            return 1;

                        default:
                            return 3;
                    }
                // Instantaneous power and energy count channel pairs plus a total, capped at 4.
                // For example, 3 voltage and 4 current channels give min(3, 4) + 1 = 4, and 1 and
                // 1 give 2.
                case QUANTITY.INSTPOWER:
                case QUANTITY.INSTENERGY:
                    return Math.Min(Math.Min(numVChan, numIChan) + 1, 4);
                // Flicker counts are capped at 3 even when a fourth voltage channel exists, so the
                // label builders write at most V1 to V3.
                case QUANTITY.PST:
                case QUANTITY.PLT:
                case QUANTITY.PST_INST:
                    return Math.Min(numVChan, 3);
                // Vector angles use the same cap of 3, for voltage and current channels
                // respectively.
                case QUANTITY.VOLTAGE_VECTOR_ANGLE:
                    return Math.Min(numVChan, 3);
                case QUANTITY.CURRENT_VECTOR_ANGLE:
                    return Math.Min(numIChan, 3);
                // NONE gives 0 groups, and each of the three label builders returns an empty array
                // for it.
                case QUANTITY.NONE:
                    return 0;
                // Power frequency is one system-wide value, so it gives one group.
                case QUANTITY.POWER_FREQUENCY:
                    return 1;
                // The IEC per-channel quantities are capped at three channels. For example, 4
                // voltage channels give 3 groups, and GetSubsetsIEC then writes 9 labels.
                case QUANTITY.IEC_MAGNITUDE:
                    return Math.Min(numVChan, 3);
                case QUANTITY.IEC_FLICKER:
                case QUANTITY.IEC_FLICKER_PINST:
                case QUANTITY.IEC_FLICKER_PST:
                case QUANTITY.IEC_FLICKER_PLT:
                    return Math.Min(numVChan, 3);
                case QUANTITY.IEC_VUNBALANCE:
                case QUANTITY.IEC_IUNBALANCE:
                    // Always 2, for the negative and zero unbalance groups that GetSubsetsIEC
                    // labels.
                    return 2;
                case QUANTITY.IEC_RAPIDVCHANGE:
                    return Math.Min(numVChan, 3);
                case QUANTITY.IEC_THDV:
                    return Math.Min(numVChan, 3);
                // Current THD is capped at 3, so a fourth current channel has no group in the
                // standards-based view.
                case QUANTITY.IEC_THDI:
                    return Math.Min(numIChan, 3);
                case QUANTITY.IEC_HARMONICS:
                case QUANTITY.IEC_INTERHARMONICS:
                    // A single harmonic channel gives four harmonic-order groups. Otherwise there
                    // is one group per voltage channel, up to 3.
                    return harmChannel < 5 ? 4 : Math.Min(numVChan, 3);
                // For example, harmChannel 2 gives 4 harmonic-order groups, while harmChannel 5
                // with 4 current channels gives 3.
                case QUANTITY.IEC_CURRENT_HARMONICS:
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    return harmChannel < 5 ? 4 : Math.Min(numIChan, 3);
                // Mains signalling has a single group, matching the one label that GetSubsetsIEC
                // writes for it.
                case QUANTITY.IEC_MAINSSIGNALLING:
                    return 1;
                case QUANTITY.IEC_CURRENT_MAGNITUDE:
                    return Math.Min(numIChan, 3);
            }
            // Unlisted quantities give no channels.
            return 0;
        }

        /// <summary>
        /// Returns the graph title for the RMS view. "?" marks an unmapped quantity, and a voltage
        /// or current qualifier that isn't listed also ends at "?".
        /// </summary>
        public static string GetGraphLabelRMS(QuantityUUID code, int harmChannel)
        {
            // Each title is a fixed code, except the harmonics titles, which include harmChannel.
            // Channel counts play no part in the result.
            switch (code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    switch (code.Qualifier)
                    {
                        case QUALIFIER.AC:
                            return "VAC";
                        case QUALIFIER.DC:
                            return "VDC";
                        // Demand voltage and demand current share the title "Ch", so the title
                        // alone does not tell them apart.
                        case QUALIFIER.DEMAND:
                            return "Ch";
                        case QUALIFIER.HARMONICS:
                            // harmChannel is put into the title as a raw number, for example
                            // "V2H".
                            return "V" + harmChannel + "H";
                        // The summary title is the same text, "VT", that GetGraphLabelWave returns
                        // for the TRANSIENT qualifier.
                        case QUALIFIER.TRANSIENTSUMMARY:
                            return "VT";
                    }
                    // Other voltage qualifiers leave here and end at the "?" below.
                    break;
                case QUANTITY.CURRENT:
                    switch (code.Qualifier)
                    {
                        case QUALIFIER.AC:
                            return "IAC";
                        case QUALIFIER.DC:
                            return "IDC";
                        case QUALIFIER.DEMAND:
                            return "Ch";
                        // For example, harmChannel 3 gives "I3H".
                        case QUALIFIER.HARMONICS:
                            return "I" + harmChannel + "H";
                        case QUALIFIER.TRANSIENTSUMMARY:
                            return "IT";
                    }
                    break;
                // The qualifier tests run in the order DC, COST, DEMAND. Any other qualifier, AC
                // included, gets the plain total title.
                case QUANTITY.WATTS:
                    if (code.Qualifier == QUALIFIER.DC)
                        return "WDC";

                    if (code.Qualifier == QUALIFIER.COST)
                        return "Wc Total";

                    if (code.Qualifier == QUALIFIER.DEMAND)
                        return "Wd Total";

                    return "Watts Total";
                case QUANTITY.FREQUENCY:
                    return "FRQ";
                // Only the demand qualifier changes the VA title. The RMS label builder uses the
                // same "VAd Total" text for the last demand slot.
                case QUANTITY.VA:
                    return (code.Qualifier == QUALIFIER.DEMAND) ? "VAd Total" : "VA Total";
                // The THDV and THDI titles match the prefixes of the per-channel labels that
                // GetSubsetsRMS builds, such as "THDV1".
                case QUANTITY.THDV:
                    return "THDV";
                case QUANTITY.THDI:
                    return "THDI";
                case QUANTITY.TDD:
                    return "TDD";
                case QUANTITY.IT:
                    return "It";
                case QUANTITY.TIF:
                    return "TIF";
                case QUANTITY.UNBAL_V:
                    return "VUB";
                // Each sequence title equals the group label that GetSubsetsRMS writes when no
                // harmonics array is given.
                case QUANTITY.VZERO:
                    return "Vzero seq";
                case QUANTITY.VPOSITIVE:
                    return "Vpos seq";
                case QUANTITY.VNEGATIVE:
                    return "Vneg seq";
                case QUANTITY.UNBAL_I:
                    return "IUB";
                case QUANTITY.IZERO:
                    return "Izero seq";
                case QUANTITY.IPOSITIVE:
                    return "Ipos seq";
                case QUANTITY.INEGATIVE:
                    return "Ineg seq";
                case QUANTITY.POWER_FACTOR:
                    return "PF";
                // One title covers every line-to-line group. The series labels V12, V23 and V31
                // tell the groups apart.
                case QUANTITY.LL_VOLTAGE:
                    return "LLV";
                // The three channel-4 power quantities share one title, while PF_CH4 has its own.
                case QUANTITY.WATTS_CH4:
                case QUANTITY.VA_CH4:
                case QUANTITY.VAR_CH4:
                    return "Ch4";
                case QUANTITY.PF_CH4:
                    return "Ch4PF";
                // Var uses the title "Ch", while its per-series labels in GetSubsetsRMS end with
                // "Var Total".
                case QUANTITY.VAR:
                    return "Ch";
                case QUANTITY.PST:
                    return "PST V";
                case QUANTITY.PST_INST:
                    return "PSTi V";
                case QUANTITY.PLT:
                    return "PLT V";
                // NONE gives an empty title, which keeps it distinct from the "?" returned for
                // unmapped quantities.
                case QUANTITY.NONE:
                    return "";
                // ANYTHING has a title here, but it has no case in GetNumSubsetChannels or
                // GetSubsetsRMS, so it gets 0 groups and an empty label array.
                case QUANTITY.ANYTHING:
                    return "ANY";
                // Both angle quantities share one title, so the series labels "V1 Angle" and "I1
                // Angle" are what separate them.
                case QUANTITY.VOLTAGE_VECTOR_ANGLE:
                case QUANTITY.CURRENT_VECTOR_ANGLE:
                    return "Degrees";
            }
            // IEC quantities, POWER_FREQUENCY, WATTHOUR, VAHOUR, VARHOUR, INSTPOWER and the other
            // quantities with no case above all land here.
            return "?";
        }

        /// <summary>
        /// Returns the graph title for the standards-based view. Unmapped quantities give "?".
        /// </summary>
        public static string GetGraphLabelIEC(QuantityUUID code, int harmChannel)
        {
            // harmChannel is accepted but not read, so every title here is a fixed string.
            switch (code.Quantity)
            {
                // POWER_FREQUENCY has no case in GetGraphLabelRMS, so this is the only title
                // lookup that returns more than "?" for it.
                case QUANTITY.POWER_FREQUENCY:
                    return "IEC FRQ";
                case QUANTITY.IEC_MAGNITUDE:
                    return "IEC V-MAG";
                case QUANTITY.IEC_CURRENT_MAGNITUDE:
                    return "IEC I-MAG";
                case QUANTITY.IEC_VUNBALANCE:
                    return "IEC V-UNB";
                case QUANTITY.IEC_RAPIDVCHANGE:
                    return "IEC RVC";
                case QUANTITY.IEC_THDV:
                    return "IEC V-THD";
                case QUANTITY.IEC_THDI:
                    return "IEC I-THD";
                case QUANTITY.IEC_HARMONICS:
                    return "IEC V-Gsg";
                case QUANTITY.IEC_INTERHARMONICS:
                    return "IEC V-Cisg";
                case QUANTITY.IEC_MAINSSIGNALLING:
                    return "IEC MSV";
                case QUANTITY.IEC_FLICKER:
                    return "IEC FLK";
                case QUANTITY.IEC_CURRENT_HARMONICS:
                    return "IEC I-Gsg";
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    return "IEC I-Cisg";
                case QUANTITY.IEC_IUNBALANCE:
                    return "IEC I-UNB";
                case QUANTITY.IEC_FLICKER_PINST:
                    return "IEC FLK Pinst";
                case QUANTITY.IEC_FLICKER_PST:
                    return "IEC FLK Pst";
                case QUANTITY.IEC_FLICKER_PLT:
                    return "IEC FLK Plt";
            }
            return "?";
        }

        /// <summary>
        /// Returns the graph title for the waveform view. Unmapped quantities give "?".
        /// </summary>
        public static string GetGraphLabelWave(QuantityUUID code)
        {
            // Waveform titles do not read channel counts. Voltage and current choose their title
            // by qualifier, testing HARMONICS before TRANSIENT.
            switch (code.Quantity)
            {
                // For example, a voltage code with the AC qualifier gives "V". TRANSIENTSUMMARY
                // also gives "V", because only TRANSIENT maps to "VT" here.
                case QUANTITY.VOLTAGE:
                    return code.Qualifier == QUALIFIER.HARMONICS ? "VH"
                        : (code.Qualifier == QUALIFIER.TRANSIENT ? "VT" : "V");
                case QUANTITY.CURRENT:
                    return code.Qualifier == QUALIFIER.HARMONICS ? "IH"
                        : (code.Qualifier == QUALIFIER.TRANSIENT ? "IT" : "I");
                // Line-to-line voltage has no transient title, so any qualifier other than
                // HARMONICS gives "VLL".
                case QUANTITY.LL_VOLTAGE:
                    return code.Qualifier == QUALIFIER.HARMONICS ? "VLLH" : "VLL";
                case QUANTITY.INSTPOWER:
                    return "Power Total";
                // Channel-4 power and channel-4 energy share the title "Ch4", while their series
                // labels differ.
                case QUANTITY.INSTPOWER_CH4:
                    return "Ch4";
                case QUANTITY.INSTENERGY:
                    return "Energy Total";
                case QUANTITY.INSTENERGY_CH4:
                    return "Ch4";
                case QUANTITY.NONE:
                    return "";
            }
            // Quantities with no waveform case, such as VA or FREQUENCY, give "?".
            return "?";
        }

        /// <summary>
        /// Builds one label per RMS series, laid out channel by channel and then min, max, avg
        /// inside each channel, as the layout comment below shows. The label count must match
        /// numSubsetChannels × numMinMaxAvgSubsets, because the series data is indexed the same
        /// way. Quantities or qualifiers not handled return an empty array.
        /// </summary>
        public static string[] GetSubsetsRMS(QuantityUUID code, int numVChan, int numIChan,
            ConnectionType connectionType, bool showImportExport, double[] harmonics, int harmChannel, Constants.HarmonicMode mode, Constants.AggregationPeriod period, bool allowAggregationMinMax,
            Constants.I4Mode i4Mode, bool i4ComboBoxEnabled, 
            out int numSubsetChannels, out int numMinMaxAvgSubsets)
        {
            //The graph data will be arranged as follows:
            //subset(0) ch1 min
            //subset(1) ch1 max
            //subset(2) ch1 avg
            //subset(3) ch2 min
            //subset(4) ch2 max
            //subset(5) ch2 avg
            //subset(6) ch3 min
            //subset(7) ch3 max
            //subset(8) ch3 avg
            //subset(9) ch4 min
            //subset(10) ch4 max
            //subset(11) ch4 avg

            string[] subsets = new string[0];

            // Both counts are computed before the switch, because the Stretch calls and the watts
            // and var branches size their arrays from them.
            numSubsetChannels = GetNumSubsetChannels(code, numVChan, numIChan, connectionType, harmonics, harmChannel);
            // GetSubsetsIEC calls this same method with fixed arguments, so changing an RMS count
            // for an IEC quantity also changes the IEC layout.
            numMinMaxAvgSubsets = GetNumMinMaxAvgSubsetsRMS(code, showImportExport, mode, period, allowAggregationMinMax);
            // Each case allocates a new array. A quantity with no case keeps the empty array
            // created above, while the out counts still hold the computed values.
            switch (code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    switch (code.Qualifier)
                    {
                        case QUALIFIER.AC:
                            // For example, 3 voltage channels with min, max and avg give 9 labels:
                            // V1 V1 V1 V2 V2 V2 V3 V3 V3.
                            subsets = new string[numVChan * numMinMaxAvgSubsets];
                            // The loop uses numVChan, not numSubsetChannels. For the AC qualifier
                            // the two are equal, because GetNumSubsetChannels only differs from
                            // numVChan for harmonics.
                            for (int ch = 0; ch < numVChan; ch++)
                                for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                                    subsets[ch * numMinMaxAvgSubsets + subset] = "V" + (ch + 1);
                            break;
                       
                        case QUALIFIER.DC:
                            // Slots 0 to 2 are always written, so this branch needs numVChan ×
                            // numMinMaxAvgSubsets to be at least 3. Deeper slots are written only
                            // when the channel count makes them exist.
                            subsets = new string[numVChan * numMinMaxAvgSubsets];
                            subsets[0] = "V1";
                            subsets[1] = "V1";
                            subsets[2] = "V1";
                            if (numVChan > 1)
                            {
                                subsets[3] = "V2";
                                subsets[4] = "V2";
                                subsets[5] = "V2";
                                if (numVChan > 2)
                                {
                                    subsets[6] = "V3";
                                    subsets[7] = "V3";
                                    subsets[8] = "V3";
                                    if (numVChan > 3)
                                    {
                                        subsets[9] = "V4";
                                        subsets[10] = "V4";
                                        subsets[11] = "V4";
                                    }
                                }
                            }
                            break;
                        case QUALIFIER.DEMAND:
                            // Demand has one average series per channel, so there is one label per
                            // channel.
                            subsets = new string[numVChan];
                            // For example, numVChan 2 gives Ch1 and Ch2, which match the demand
                            // title "Ch" from GetGraphLabelRMS.
                            subsets[0] = "Ch1";
                            if (numVChan > 1)
                            {
                                subsets[1] = "Ch2";
                                if (numVChan > 2)
                                {
                                    subsets[2] = "Ch3";
                                    if (numVChan > 3)
                                    {
                                        subsets[3] = "Ch4";
                                    }
                                }
                            }
                            break;
                        // There are two layouts. A harmChannel below 5 means one channel at
                        // several harmonic orders, read from harmonics[0] up to
                        // harmonics[numSubsetChannels - 1]. A value of 5 or more means every
                        // voltage channel at the order in harmonics[0].
                        case QUALIFIER.HARMONICS:
                            // numSubsetChannels is 4 here on the trend tab and numVChan on other
                            // tabs, so harmonics must hold at least that many entries.
                            if (harmChannel < 5)
                            {
                                subsets = new string[numSubsetChannels];
                                // Whole-number orders are printed without decimals, for example
                                // "V1 H5". If any order is fractional, every label gets three
                                // decimals, for example "V1 H5.000", so the labels stay uniform.
                                if (harmonics.All(harmonic => harmonic % 1 == 0.0))
                                    for (int subset = 0; subset < subsets.Length; subset++)
                                        subsets[subset] = "V" + harmChannel + " H" + harmonics[subset].ToString("0");
                                else
                                    for (int subset = 0; subset < subsets.Length; subset++)
                                        subsets[subset] = "V" + harmChannel + " H" + harmonics[subset].ToString("0.000");

                                // Stretch is given the per-channel series count, so each harmonic
                                // label sits over its min, max and avg series.
                                subsets = subsets.Stretch(numMinMaxAvgSubsets);
                            }
                            else
                            {
                                // Every voltage channel is labelled with the same order. For
                                // example, harmonics[0] = 5 with 3 channels gives "V1 H5", "V2 H5"
                                // and "V3 H5". The order is added with default number text, not
                                // with the "0" or "0.000" rule above, so 5.5 shows as its default
                                // text.
                                subsets = new string[numVChan];
                                for (int subset = 0; subset < subsets.Length; subset++)
                                    subsets[subset] = "V" + (subset + 1) + " H" + harmonics[0];

                                subsets = subsets.Stretch(numMinMaxAvgSubsets);
                            }
                            break;

                        // The transient summary labels run VT1 to VTn, one per voltage channel,
                        // matching the single series per channel.
                        case QUALIFIER.TRANSIENTSUMMARY:
                            subsets = new string[numVChan];
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "VT" + (subset + 1);

                            subsets = subsets.Stretch(numMinMaxAvgSubsets);
                            break;
                    }
                    break;
                case QUANTITY.CURRENT:
                    switch (code.Qualifier)
                    {
                        // For example, 4 current channels with 3 series give 12 labels: I1 three
                        // times, I2 three times, I3 three times, then three labels for channel 4.
                        case QUALIFIER.AC:
                            subsets = new string[numIChan * numMinMaxAvgSubsets];

                            // ch0 is the first channel number, so the loop index 0 prints as "I1".
                            int ch0 = 1;
                            for (int ch = 0; ch < numIChan; ch++)
                                for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                                {
                                    subsets[ch * numMinMaxAvgSubsets + subset] = "I" + (ch + ch0);
                                    // When the I4 selector is enabled, the fourth current channel
                                    // takes the label produced by i4Mode.FormatLabel in place of
                                    // "I4".
                                    if (ch + ch0 == 4 && i4ComboBoxEnabled)
                                    {
                                        // Every series slot of channel 4 is written with the same
                                        // replacement text, so its min, max and avg labels stay
                                        // identical.
                                        subsets[ch * numMinMaxAvgSubsets + subset] = i4Mode.FormatLabel("I4");
                                    }
                                }

                            break;

                        case QUALIFIER.DC:
                            // DC current assumes 3 series per channel, matching the DC count of 3
                            // in GetNumMinMaxAvgSubsetsRMS.
                            subsets = new string[numIChan * 3];
                            subsets[0] = "I1";
                            subsets[1] = "I1";
                            subsets[2] = "I1";
                            if (numIChan >= 2)
                            {
                                subsets[3] = "I2";
                                subsets[4] = "I2";
                                subsets[5] = "I2";
                                if (numIChan >= 3)
                                {
                                    subsets[6] = "I3";
                                    subsets[7] = "I3";
                                    subsets[8] = "I3";
                                    if (numIChan >= 4)
                                    {
                                        subsets[9] = "I4";
                                        subsets[10] = "I4";
                                        subsets[11] = "I4";
                                    }
                                }
                            }
                            break;

                        // Current demand labels match voltage demand, except that the fourth label
                        // can be replaced through i4Mode.
                        case QUALIFIER.DEMAND:
                            subsets = new string[numIChan];
                            subsets[0] = "Ch1";
                            if (numIChan > 1)
                            {
                                subsets[1] = "Ch2";
                                if (numIChan > 2)
                                {
                                    subsets[2] = "Ch3";
                                    if (numIChan > 3)
                                    {
                                        subsets[3] = "Ch4";
                                        if (i4ComboBoxEnabled)
                                        {
                                            subsets[3] = i4Mode.FormatLabel("Ch4");
                                        }
                                    }
                                }
                            }
                            break;

                        case QUALIFIER.HARMONICS:
                            if (harmChannel < 5)
                            {
                                subsets = new string[numSubsetChannels];
                                string format;
                                // For example, with harmChannel 2 and whole orders {3, 5, 7, 9},
                                // the labels are "I2 H3", "I2 H5", "I2 H7" and "I2 H9". A single
                                // fractional order switches all four labels to three decimals.
                                if (harmonics.All(harmonic => harmonic % 1 == 0.0))
                                {
                                    format = "0";
                                    for (int subset = 0; subset < subsets.Length; subset++)
                                        subsets[subset] = "I" + harmChannel + " H" + harmonics[subset].ToString(format);
                                }
                                else
                                {
                                    format = "0.000";
                                    for (int subset = 0; subset < subsets.Length; subset++)
                                        subsets[subset] = "I" + harmChannel + " H" + harmonics[subset].ToString(format);
                                }

                                // With channel 4 selected and the I4 selector enabled, every
                                // harmonic label is rebuilt through FormatLabel. It reuses the
                                // same number format chosen above.
                                if (harmChannel == 4 && i4ComboBoxEnabled)
                                {
                                    for (int subset = 0; subset < subsets.Length; subset++)
                                    {
                                        // The text passed in is the same "I4 H…" string built just
                                        // above, so FormatLabel alone decides the final wording
                                        // for these labels.
                                        subsets[subset] = i4Mode.FormatLabel("I4 H" + harmonics[subset].ToString(format));
                                    }
                                }

                                subsets = subsets.Stretch(numMinMaxAvgSubsets);
                            }
                            else
                            {
                                // In the all-channel form, numIChan labels all show the order in
                                // harmonics[0]. The fourth label is replaced when the I4 selector
                                // is enabled.
                                subsets = new string[numIChan];
                                for (int subset = 0; subset < subsets.Length; subset++)
                                {
                                    subsets[subset] = "I" + (subset + 1) + " H" + harmonics[0];
                                    if (subset + 1 == 4 && i4ComboBoxEnabled)
                                    {
                                        subsets[subset] = i4Mode.FormatLabel("I4 H" + harmonics[0]);
                                    }
                                }

                                subsets = subsets.Stretch(numMinMaxAvgSubsets);
                            }

                            break;

                        // The transient summary labels run IT1 to ITn, one per current channel.
                        // IT4 can be replaced through i4Mode.
                        case QUALIFIER.TRANSIENTSUMMARY:
                            subsets = new string[numIChan];
                            for (int subset = 0; subset < subsets.Length; subset++)
                            {
                                subsets[subset] = "IT" + (subset + 1);
                                if (subset + 1 == 4 && i4ComboBoxEnabled)
                                {
                                    subsets[subset] = i4Mode.FormatLabel("IT4");
                                }
                            }

                            subsets = subsets.Stretch(numMinMaxAvgSubsets);
                            break;
                    }
                    break;
                // Watts has four layouts chosen by qualifier. DC uses one label per channel pair.
                // COST, DEMAND and every other qualifier share the Ch1 to Ch3 plus total layout
                // and differ only in the total text.
                case QUANTITY.WATTS:
                    if (code.Qualifier == QUALIFIER.DC)
                    {
                        // DC watts get one average series per channel pair, labelled Ch1 to Ch4.
                        subsets = new string[numSubsetChannels];
                        // numSubsetChannels here is Math.Min(numVChan, numIChan). For example, 3
                        // voltage and 4 current channels give Ch1, Ch2 and Ch3.
                        subsets[0] = "Ch1";
                        if (numSubsetChannels > 1)
                        {
                            subsets[1] = "Ch2";
                            if (numSubsetChannels > 2)
                            {
                                subsets[2] = "Ch3";
                                if (numSubsetChannels > 3)
                                {
                                    subsets[3] = "Ch4";
                                }
                            }
                        }
                    }
                    else if (code.Qualifier == QUALIFIER.COST)
                    {
                        // The last group is always the total. For example, 4 subset channels with
                        // 2 series each give Ch1 Ch1 Ch2 Ch2 Ch3 Ch3 Total Total. Ch2 and Ch3 are
                        // written only when more than 2 or 3 groups exist, so with 2 groups it is
                        // Ch1 then Total.
                        subsets = new string[numMinMaxAvgSubsets * (numSubsetChannels)];
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                        {
                            subsets[0 + subset] = "Ch1";
                            if (numSubsetChannels > 2)
                            {
                                subsets[numMinMaxAvgSubsets + subset] = "Ch2";
                                if (numSubsetChannels > 3)
                                {
                                    subsets[numMinMaxAvgSubsets * 2 + subset] = "Ch3";
                                }
                            }
                            // The total is written last in each pass. When there is only 1 group,
                            // it overwrites the "Ch1" in the same slot.
                            subsets[numMinMaxAvgSubsets * (numSubsetChannels - 1) + subset] = "Wc Total";
                        }
                    }
                    else if (code.Qualifier == QUALIFIER.DEMAND)
                    {
                        // This uses the same layout as the cost branch, with "Wd Total" as the
                        // last group, matching the demand title from GetGraphLabelRMS.
                        subsets = new string[numMinMaxAvgSubsets * (numSubsetChannels)];
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                        {
                            subsets[0 + subset] = "Ch1";
                            if (numSubsetChannels > 2)
                            {
                                subsets[numMinMaxAvgSubsets + subset] = "Ch2";
                                if (numSubsetChannels > 3)
                                {
                                    subsets[numMinMaxAvgSubsets * 2 + subset] = "Ch3";
                                }
                            }
                            subsets[numMinMaxAvgSubsets * (numSubsetChannels - 1) + subset] = "Wd Total";
                        }
                    }
                    else
                    {
                        // This branch covers AC and any other qualifier. For example, 3 groups
                        // with import and export off, so 1 series each, give Ch1, Ch2 and Watts
                        // Total.
                        subsets = new string[numMinMaxAvgSubsets * (numSubsetChannels)];
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                        {
                            subsets[0 + subset] = "Ch1";
                            if (numSubsetChannels > 2)
                            {
                                subsets[numMinMaxAvgSubsets + subset] = "Ch2";
                                if (numSubsetChannels > 3)
                                {
                                    subsets[numMinMaxAvgSubsets * 2 + subset] = "Ch3";
                                }
                            }
                            subsets[numMinMaxAvgSubsets * (numSubsetChannels - 1) + subset] = "Watts Total";
                        }
                    }
                    break;
                // Frequency has one group, so the label count equals the series count: three
                // "Freq" labels for min, max and avg.
                case QUANTITY.FREQUENCY:
                    subsets = new string[numMinMaxAvgSubsets];
                    for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                    {
                        subsets[subset] = "Freq";
                    }
                    break;
                case QUANTITY.VA:
                    if (code.Qualifier == QUALIFIER.DEMAND)
                    {
                        // The last slot always holds the total, which overwrites any channel label
                        // that falls on the final index.
                        subsets = new string[numSubsetChannels];
                        // For example, 4 groups give Ch1, Ch2, Ch3 and VAd Total, 3 groups give
                        // Ch1, Ch2 and VAd Total, and 2 groups give Ch1 and VAd Total.
                        subsets[0] = "Ch1";
                        if (numSubsetChannels > 2)
                        {
                            subsets[1] = "Ch2";
                            if (numSubsetChannels > 3)
                            {
                                subsets[2] = "Ch3";
                            }
                        }
                        subsets[subsets.Length - 1] = "VAd Total";
                    }
                    else
                    {
                        // VA always has one series per group, so the array size is
                        // numSubsetChannels with no repetition.
                        subsets = new string[numSubsetChannels];
                        int ch0 = 1;
                        for (int ch = 0; ch < numSubsetChannels; ch++)
                        {
                            subsets[ch] = "Ch" + (ch + ch0);
                        }
                        // The loop labels every slot, then the last slot is replaced by the total.
                        // For example, 4 groups give Ch1 Ch2 Ch3 "VA Total".
                        subsets[subsets.Length - 1] = "VA Total";
                    }
                    break;
                // THDV uses the same channel-major layout as AC voltage. For example, 3 channels
                // give THDV1, THDV2 and THDV3, each three times.
                case QUANTITY.THDV:
                    subsets = new string[numVChan * numMinMaxAvgSubsets];

                    for (int ch = 0; ch < numVChan; ch++)
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "THDV" + (ch + 1);
                    break;
                // THDI labels every current channel plainly. Unlike TDD, It and TIF, it has no I4
                // replacement.
                case QUANTITY.THDI:
                    subsets = new string[numIChan * numMinMaxAvgSubsets];

                    int ch04 = 1;
                    for (int ch = 0; ch < numIChan; ch++)
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "THDI" + (ch + ch04);
                    break;
                // TDD, It and TIF each have one series per current channel, so each gets one label
                // per channel. Channel 4 is relabelled through i4Mode when the selector is
                // enabled.
                case QUANTITY.TDD:
                    subsets = new string[numIChan];
                    for (int subset = 0; subset < subsets.Length; subset++)
                    {
                        subsets[subset] = "TDD" + (subset + 1);
                        if (subset + 1 == 4 && i4ComboBoxEnabled)
                        {
                            subsets[subset] = i4Mode.FormatLabel("TDD4");
                        }
                    }
                    break;
                case QUANTITY.IT:
                    subsets = new string[numIChan];
                    for (int subset = 0; subset < subsets.Length; subset++)
                    {
                        subsets[subset] = "It" + (subset + 1);
                        if (subset + 1 == 4 && i4ComboBoxEnabled)
                        {
                            subsets[subset] = i4Mode.FormatLabel("It4");
                        }
                    }
                    break;
                case QUANTITY.TIF:
                    subsets = new string[numIChan];
                    for (int subset = 0; subset < subsets.Length; subset++)
                    {
                        subsets[subset] = "TIF" + (subset + 1);
                        if (subset + 1 == 4 && i4ComboBoxEnabled)
                        {
                            subsets[subset] = i4Mode.FormatLabel("TIF4");
                        }
                    }
                    break;
                // Voltage unbalance has one group, so each of its series gets the same "VUB"
                // label. The current unbalance case below works the same way with "IUB".
                case QUANTITY.UNBAL_V:
                    subsets = new string[numMinMaxAvgSubsets];
                    for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                        subsets[subset] = "VUB";
                    break;
                // Sequence components use numSubsetChannels, which is 4 with a harmonics array and
                // 1 without. For example, harmonics {2, 3, 4, 5} give "Vzero seq H2" to "Vzero seq
                // H5", while null gives a single "Vzero seq" group. The positive and negative
                // cases and the three current cases below follow the same pattern.
                case QUANTITY.VZERO:
                    subsets = new string[numSubsetChannels];
                    if (harmonics != null)
                    {
                        if (harmonics.All(harmonic => harmonic % 1 == 0.0))
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Vzero seq H" + harmonics[subset].ToString("0");
                        else
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Vzero seq H" + harmonics[subset].ToString("0.000");
                    }
                    else
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = "Vzero seq";

                    // The series count comes from the voltage qualifier rules, for example 3 with
                    // AC, and Stretch receives it together with the per-group labels.
                    subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    break;
                case QUANTITY.VPOSITIVE:
                    subsets = new string[numSubsetChannels];
                    if (harmonics != null)
                    {
                        if (harmonics.All(harmonic => harmonic % 1 == 0.0))
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Vpos seq H" + harmonics[subset].ToString("0");
                        else
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Vpos seq H" + harmonics[subset].ToString("0.000");
                    }
                    else
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = "Vpos seq";

                    subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    break;
                case QUANTITY.VNEGATIVE:
                    subsets = new string[numSubsetChannels];
                    if (harmonics != null)
                    {
                        if (harmonics.All(harmonic => harmonic % 1 == 0.0))
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Vneg seq H" + harmonics[subset].ToString("0");
                        else
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Vneg seq H" + harmonics[subset].ToString("0.000");
                    }
                    else
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = "Vneg seq";

                    subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    break;
                case QUANTITY.UNBAL_I:
                    subsets = new string[numMinMaxAvgSubsets];
                    for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                        subsets[subset] = "IUB";
                    break;
                case QUANTITY.IZERO:
                    subsets = new string[numSubsetChannels];

                    if (harmonics != null)
                    {
                        if (harmonics.All(harmonic => harmonic % 1 == 0.0))
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Izero seq H" + harmonics[subset].ToString("0");
                        else
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Izero seq H" + harmonics[subset].ToString("0.000");
                    }
                    else
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = "Izero seq";

                    subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    break;
                case QUANTITY.IPOSITIVE:
                    subsets = new string[numSubsetChannels];
                    if (harmonics != null)
                    {
                        if (harmonics.All(harmonic => harmonic % 1 == 0.0))
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Ipos seq H" + harmonics[subset].ToString("0");
                        else
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Ipos seq H" + harmonics[subset].ToString("0.000");
                    }
                    else
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = "Ipos seq";

                    subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    break;
                case QUANTITY.INEGATIVE:
                    subsets = new string[numSubsetChannels];
                    if (harmonics != null)
                    {
                        if (harmonics.All(harmonic => harmonic % 1 == 0.0))
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Ineg seq H" + harmonics[subset].ToString("0");
                        else
                            for (int subset = 0; subset < subsets.Length; subset++)
                                subsets[subset] = "Ineg seq H" + harmonics[subset].ToString("0.000");
                    }
                    else
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = "Ineg seq";

                    subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    break;
                // Power factor has one series per group. The first three slots get PF1 to PF3
                // where they exist, and the last slot is always the total. For example, 3 groups
                // give PF1, PF2 and PF Total.
                case QUANTITY.POWER_FACTOR:
                    subsets = new string[numSubsetChannels];
                    subsets[0] = "PF1";
                    if (numSubsetChannels > 1)
                    {
                        subsets[1] = "PF2";
                        if (numSubsetChannels > 2)
                        {
                            subsets[2] = "PF3";
                        }
                    }
                    // Power factor with 1 group shows only "PF Total", because the total
                    // overwrites "PF1".
                    subsets[subsets.Length - 1] = "PF Total";
                    break;
                // Line-to-line voltage has 1 group on split phase and 3 otherwise, each with min,
                // max and avg, so 3 groups give 9 labels.
                case QUANTITY.LL_VOLTAGE:
                    subsets = new string[numSubsetChannels * numMinMaxAvgSubsets];

                    // Walks the line-to-line pairs 12, 23, 31. num2 wraps from 3 back to 1. With 1
                    // group only "V12" is produced.
                    int num1 = 1, num2 = 2;
                    for (int ch = 0; ch < numSubsetChannels; ch++)
                    {
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "V" + num1 + num2;
                        num1++;
                        num2++;
                        if (num2 > 3)
                            num2 = 1;
                    }
                    break;
                // Channel-4 watts repeats one label for its import and export series, or has a
                // single label when the option is off. Channel-4 var below does the same.
                case QUANTITY.WATTS_CH4:
                    subsets = new string[numMinMaxAvgSubsets];

                    for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                        subsets[subset] = "Ch4 Watts";
                    break;
                case QUANTITY.VA_CH4:
                    // Exactly one label, matching the single average series this quantity always
                    // gets.
                    subsets = new string[1];
                    subsets[0] = "Ch4 VA";
                    break;
                case QUANTITY.VAR_CH4:
                    subsets = new string[numMinMaxAvgSubsets];
                    for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                        subsets[subset] = "Ch4 Var";
                    break;
                // PF_CH4 also gets one fixed label, because its series count is always 1.
                case QUANTITY.PF_CH4:
                    subsets = new string[1];
                    subsets[0] = "Ch4 PF";
                    break;
                case QUANTITY.VAR:
                    // Builds the same channel-then-total layout as the AC watts branches, with
                    // import and export pairs when they are on.
                    subsets = new string[numMinMaxAvgSubsets * (numSubsetChannels)];
                    for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                    {
                        subsets[0 + subset] = "Ch1";
                        if (numSubsetChannels > 2)
                        {
                            subsets[numMinMaxAvgSubsets + subset] = "Ch2";
                            if (numSubsetChannels > 3)
                            {
                                subsets[numMinMaxAvgSubsets * 2 + subset] = "Ch3";
                            }
                        }
                        // With import and export on and 4 groups, this gives Ch1, Ch1, Ch2, Ch2,
                        // Ch3, Ch3, Var Total, Var Total.
                        subsets[numMinMaxAvgSubsets * (numSubsetChannels - 1) + subset] = "Var Total";
                    }
                    break;
                // PST, PSTi and PLT have up to three voltage groups of one series each, labelled
                // by voltage channel.
                case QUANTITY.PST:
                    subsets = new string[numSubsetChannels];
                    subsets[0] = "PST V1";
                    if (numSubsetChannels > 1)
                    {
                        subsets[1] = "PST V2";
                        if (numSubsetChannels > 2)
                        {
                            subsets[2] = "PST V3";
                        }
                    }
                    break;
                case QUANTITY.PST_INST:
                    subsets = new string[numSubsetChannels];
                    subsets[0] = "PSTi V1";
                    if (numSubsetChannels > 1)
                    {
                        subsets[1] = "PSTi V2";
                        if (numSubsetChannels > 2)
                        {
                            subsets[2] = "PSTi V3";
                        }
                    }
                    break;
                case QUANTITY.PLT:
                    subsets = new string[numSubsetChannels];
                    subsets[0] = "PLT V1";
                    if (numSubsetChannels > 1)
                    {
                        subsets[1] = "PLT V2";
                        if (numSubsetChannels > 2)
                        {
                            subsets[2] = "PLT V3";
                        }
                    }
                    break;
                case QUANTITY.NONE:
                    subsets = new string[0];
                    break;
                // Vector angles use the same layout of 1 to 3 groups, with one label each.
                case QUANTITY.VOLTAGE_VECTOR_ANGLE:
                    subsets = new string[numSubsetChannels];
                    subsets[0] = "V1 Angle";
                    if (numSubsetChannels > 1)
                    {
                        subsets[1] = "V2 Angle";
                        if (numSubsetChannels > 2)
                        {
                            subsets[2] = "V3 Angle";
                        }
                    }
                    break;
                case QUANTITY.CURRENT_VECTOR_ANGLE:
                    subsets = new string[numSubsetChannels];
                    subsets[0] = "I1 Angle";
                    if (numSubsetChannels > 1)
                    {
                        subsets[1] = "I2 Angle";
                        if (numSubsetChannels > 2)
                        {
                            subsets[2] = "I3 Angle";
                        }
                    }
                    break;
                // Watt hours count groups the same way as watts but always have one series, so
                // there is one label per group.
                case QUANTITY.WATTHOUR:
                    subsets = new string[numSubsetChannels];
                    subsets[0] = "Ch1";
                    if (numSubsetChannels > 1)
                    {
                        subsets[1] = "Ch2";
                        if (numSubsetChannels > 2)
                        {
                            subsets[2] = "Ch3";
                        }
                    }
                    // The last slot holds the total. With 1 group (split phase), it replaces "Ch1".
                    subsets[subsets.Length - 1] = "Watt Hours Total";
                    break;
                // VA hours and var hours follow the watt-hours layout, each with its own total
                // text.
                case QUANTITY.VAHOUR:
                    subsets = new string[numSubsetChannels];
                    subsets[0] = "Ch1";
                    if (numSubsetChannels > 1)
                    {
                        subsets[1] = "Ch2";
                        if (numSubsetChannels > 2)
                        {
                            subsets[2] = "Ch3";
                        }
                    }
                    subsets[subsets.Length - 1] = "VA Hours Total";
                    break;
                case QUANTITY.VARHOUR:
                    subsets = new string[numSubsetChannels];
                    subsets[0] = "Ch1";
                    if (numSubsetChannels > 1)
                    {
                        subsets[1] = "Ch2";
                        if (numSubsetChannels > 2)
                        {
                            subsets[2] = "Ch3";
                        }
                    }
                    subsets[subsets.Length - 1] = "Var Hours Total";
                    break;
                // Each channel-4 energy quantity has exactly one group and one series, so a
                // one-element array matches.
                case QUANTITY.WATTHOUR_CH4:
                    subsets = new string[] {"Ch4 Watt Hours"};
                    break;
                case QUANTITY.VAHOUR_CH4:
                    subsets = new string[] {"Ch4 VA Hours"};
                    break;
                case QUANTITY.VARHOUR_CH4:
                    subsets = new string[] {"Ch4 Var Hours"};
                    break;
            }

            // Quantities with no case above, including every IEC quantity, POWER_FREQUENCY,
            // INSTPOWER and ANYTHING, return the empty array.
            return subsets;
        }

        /// <summary>
        /// Builds the labels for the standards-based view with the same channel-major layout as the
        /// RMS view. Harm_Settings is not read here.
        /// </summary>
        public static string[] GetSubsetsIEC(QuantityUUID code, int numVChan, int numIChan,
            ConnectionType connectionType, double[] harmonics, int harmChannel,
            out int numSubsetChannels, out int numMinMaxAvgSubsets, float[] Harm_Settings)
        {
            //The graph data will be arranged as follows:
            //subset(0) ch1 min
            //subset(1) ch1 max
            //subset(2) ch1 avg
            //subset(3) ch2 min
            //subset(4) ch2 max
            //subset(5) ch2 avg
            //subset(6) ch3 min
            //subset(7) ch3 max
            //subset(8) ch3 avg
            //subset(9) ch4 min
            //subset(10) ch4 max
            //subset(11) ch4 avg

            string[] subsets = new string[0];

            // harmonics and harmChannel decide whether the harmonic quantities get four order
            // groups or one group per channel.
            numSubsetChannels = GetNumSubsetChannels(code, numVChan, numIChan, connectionType, harmonics, harmChannel);
            // The IEC quantities ignore import, export and aggregation, so fixed defaults are
            // passed. The count is 3 for most of them and 1 for frequency, signalling and the
            // flicker sub-values.
            numMinMaxAvgSubsets = GetNumMinMaxAvgSubsetsRMS(code, false, Constants.HarmonicMode.None, null, false);

            // Quantities without a case here, such as VOLTAGE or WATTS, return the empty array,
            // while the out counts still hold their values.
            switch (code.Quantity)
            {
                // Frequency gets one label for its single group and single series.
                case QUANTITY.POWER_FREQUENCY:
                    subsets = new string[1];
                    subsets[0] = "IEC Freq";
                    break;
                // For example, 3 voltage channels give IEC V-MAG1, IEC V-MAG2 and IEC V-MAG3, each
                // three times.
                case QUANTITY.IEC_MAGNITUDE:
                    subsets = new string[numSubsetChannels * numMinMaxAvgSubsets];
                    for (int ch = 0; ch < numSubsetChannels; ch++)
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "IEC V-MAG" + (ch + 1);
                    break;
                case QUANTITY.IEC_VUNBALANCE:
                    // Six fixed labels, made of two groups (negative and zero) of three series
                    // each. This matches the fixed count of 2 from GetNumSubsetChannels and the
                    // min, max and avg count of 3.
                    subsets = new string[6];
                    subsets[0] = "IEC V-NEG";
                    subsets[1] = "IEC V-NEG";
                    subsets[2] = "IEC V-NEG";
                    subsets[3] = "IEC V-ZERO";
                    subsets[4] = "IEC V-ZERO";
                    subsets[5] = "IEC V-ZERO";
                    break;
                // Rapid voltage change gets 1 series from GetNumMinMaxAvgSubsetsRMS, so there is
                // one label per voltage channel, up to 3.
                case QUANTITY.IEC_RAPIDVCHANGE:
                    subsets = new string[numSubsetChannels * numMinMaxAvgSubsets];
                    for (int ch = 0; ch < numSubsetChannels; ch++)
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "IEC RVC" + (ch + 1);
                    break;
                // IEC_FLICKER has 3 series per group. The Pinst, Pst and Plt cases below have 1,
                // so their loops write one label per channel.
                case QUANTITY.IEC_FLICKER:
                    subsets = new string[numSubsetChannels * numMinMaxAvgSubsets];
                    for (int ch = 0; ch < numSubsetChannels; ch++)
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "IEC FLK" + (ch + 1);
                    break;
                case QUANTITY.IEC_FLICKER_PINST:
                    subsets = new string[numSubsetChannels * numMinMaxAvgSubsets];
                    for (int ch = 0; ch < numSubsetChannels; ch++)
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "IEC FLK Pinst" + (ch + 1);
                    break;
                case QUANTITY.IEC_FLICKER_PST:
                    subsets = new string[numSubsetChannels * numMinMaxAvgSubsets];
                    for (int ch = 0; ch < numSubsetChannels; ch++)
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "IEC FLK Pst" + (ch + 1);
                    break;
                case QUANTITY.IEC_FLICKER_PLT:
                    subsets = new string[numSubsetChannels * numMinMaxAvgSubsets];
                    for (int ch = 0; ch < numSubsetChannels; ch++)
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "IEC FLK Plt" + (ch + 1);
                    break;
                // With harmChannel below 5, each of the four groups is one harmonic order on that
                // channel. For example, harmChannel 2 with order 5 gives "Ch2 V-Gsg5". Otherwise
                // each voltage channel, up to 3, shows harmonics[0]. string.Format writes the
                // order with its default number text.
                case QUANTITY.IEC_HARMONICS:
                    if (harmChannel < 5)
                    {
                        subsets = new string[numSubsetChannels];
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = string.Format("Ch{0} V-{1}{2}", harmChannel, "Gsg", harmonics[subset]);
                        subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    }
                    else
                    {
                        subsets = new string[numSubsetChannels];
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = string.Format("Ch{0} V-{1}{2}", subset + 1, "Gsg", harmonics[0]);
                        subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    }
                    break;
                // Interharmonics use the same layout with "Cisg" in place of "Gsg".
                case QUANTITY.IEC_INTERHARMONICS:
                    if (harmChannel < 5)
                    {
                        subsets = new string[numSubsetChannels];
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = string.Format("Ch{0} V-{1}{2}", harmChannel, "Cisg", harmonics[subset]);
                        subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    }
                    else
                    {
                        subsets = new string[numSubsetChannels];
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = string.Format("Ch{0} V-{1}{2}", subset + 1, "Cisg", harmonics[0]);
                        subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    }
                    break;
                // Mains signalling has one group and one series, so it gets one label.
                case QUANTITY.IEC_MAINSSIGNALLING:
                    subsets = new string[1];
                    subsets[0] = "IEC MSV";
                    break;
                case QUANTITY.IEC_THDV:
                    subsets = new string[numSubsetChannels * numMinMaxAvgSubsets];
                    for (int ch = 0; ch < numSubsetChannels; ch++)
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "IEC V-THD" + (ch + 1);
                    break;
                // Current THD mirrors voltage THD, using the current channel count capped at 3.
                case QUANTITY.IEC_THDI:
                    subsets = new string[numSubsetChannels * numMinMaxAvgSubsets];
                    for (int ch = 0; ch < numSubsetChannels; ch++)
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "IEC I-THD" + (ch + 1);
                    break;
                case QUANTITY.IEC_CURRENT_MAGNITUDE:
                    subsets = new string[numSubsetChannels * numMinMaxAvgSubsets];
                    for (int ch = 0; ch < numSubsetChannels; ch++)
                        for (int subset = 0; subset < numMinMaxAvgSubsets; subset++)
                            subsets[ch * numMinMaxAvgSubsets + subset] = "IEC I-MAG" + (ch + 1);
                    break;
                // Current unbalance mirrors voltage unbalance: six fixed labels forming two groups
                // of three series.
                case QUANTITY.IEC_IUNBALANCE:
                    subsets = new string[6];
                    subsets[0] = "IEC I-NEG";
                    subsets[1] = "IEC I-NEG";
                    subsets[2] = "IEC I-NEG";
                    subsets[3] = "IEC I-ZERO";
                    subsets[4] = "IEC I-ZERO";
                    subsets[5] = "IEC I-ZERO";
                    break;
                // Current harmonics and interharmonics mirror the voltage cases with "I-" in the
                // label. The per-channel form is capped at 3 current channels.
                case QUANTITY.IEC_CURRENT_HARMONICS:
                    if (harmChannel < 5)
                    {
                        subsets = new string[numSubsetChannels];
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = string.Format("Ch{0} I-{1}{2}", harmChannel, "Gsg", harmonics[subset]);
                        subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    }
                    else
                    {
                        subsets = new string[numSubsetChannels];
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = string.Format("Ch{0} I-{1}{2}", subset + 1, "Gsg", harmonics[0]);
                        subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    }
                    break;
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    if (harmChannel < 5)
                    {
                        subsets = new string[numSubsetChannels];
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = string.Format("Ch{0} I-{1}{2}", harmChannel, "Cisg", harmonics[subset]);
                        subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    }
                    else
                    {
                        subsets = new string[numSubsetChannels];
                        for (int subset = 0; subset < subsets.Length; subset++)
                            subsets[subset] = string.Format("Ch{0} I-{1}{2}", subset + 1, "Cisg", harmonics[0]);
                        subsets = subsets.Stretch(numMinMaxAvgSubsets);
                    }
                    break;
                case QUANTITY.NONE:
                    subsets = new string[0];
                    break;
            }

            return subsets;
        }

        /// <summary>
        /// Builds the waveform labels: one series per channel, with no min and max. This holds even
        /// for harmonics and transients, so harmonics is passed as null and harmChannel as 0.
        /// </summary>
        public static string[] GetSubsetsWave(QuantityUUID code, int numVChan, int numIChan,
            ConnectionType connectionType, Constants.I4Mode i4Mode, bool i4ComboBoxEnabled, out int numSubsetChannels, out int numMinMaxAvgSubsets)
        {
            //The graph data will be arranged as follows:
            //subset(0) ch1 min
            //subset(1) ch1 max
            //subset(2) ch1 avg
            //subset(3) ch2 min
            //subset(4) ch2 max
            //subset(5) ch2 avg
            //subset(6) ch3 min
            //subset(7) ch3 max
            //subset(8) ch3 avg
            //subset(9) ch4 min
            //subset(10) ch4 max
            //subset(11) ch4 avg

            string[] subsets = new string[0];

            // With harmonics null and harmChannel 0, the voltage and current counts depend only on
            // the tab and qualifier of code. Trend-tab harmonics give 4, and anything else gives
            // the channel count.
            numSubsetChannels = GetNumSubsetChannels(code, numVChan, numIChan, connectionType, null, 0);
            // Waveforms have one series per channel. Only NONE below changes this to 0.
            numMinMaxAvgSubsets = 1;
            switch (code.Quantity)
            {
                // Voltage labels run V1 to V4. HARMONICS adds the Properties.Resources.Harmonics
                // text after the channel, and TRANSIENT uses a VT prefix. Only as many slots as
                // numSubsetChannels are written.
                case QUANTITY.VOLTAGE:
                    if (code.Qualifier == QUALIFIER.HARMONICS)
                    {
                        subsets = new string[numSubsetChannels];
                        subsets[0] = "V1 " + Properties.Resources.Harmonics;
                        if (numSubsetChannels > 1)
                        {
                            subsets[1] = "V2 " + Properties.Resources.Harmonics;
                            if (numSubsetChannels > 2)
                            {
                                subsets[2] = "V3 " + Properties.Resources.Harmonics;
                                if (numSubsetChannels > 3)
                                {
                                    subsets[3] = "V4 " + Properties.Resources.Harmonics;
                                }
                            }
                        }
                    }
                    else if (code.Qualifier == QUALIFIER.TRANSIENT)
                    {
                        subsets = new string[numSubsetChannels];
                        subsets[0] = "VT1";
                        if (numSubsetChannels > 1)
                        {
                            subsets[1] = "VT2";
                            if (numSubsetChannels > 2)
                            {
                                subsets[2] = "VT3";
                                if (numSubsetChannels > 3)
                                {
                                    subsets[3] = "VT4";
                                }
                            }
                        }
                    }
                    else
                    {
                        subsets = new string[numSubsetChannels];
                        subsets[0] = "V1";
                        if (numSubsetChannels > 1)
                        {
                            subsets[1] = "V2";
                            if (numSubsetChannels > 2)
                            {
                                subsets[2] = "V3";
                                if (numSubsetChannels > 3)
                                {
                                    subsets[3] = "V4";
                                }
                            }
                        }
                    }
                    break;
                // Current labels mirror voltage, except that channel 4 can be replaced through
                // i4Mode when the I4 selector is enabled.
                case QUANTITY.CURRENT:
                    if (code.Qualifier == QUALIFIER.HARMONICS)
                    {
                        subsets = new string[numSubsetChannels];
                        subsets[0] = "I1 " + Properties.Resources.Harmonics;
                        if (numSubsetChannels > 1)
                        {
                            subsets[1] = "I2 " + Properties.Resources.Harmonics;
                            if (numSubsetChannels > 2)
                            {
                                subsets[2] = "I3 " + Properties.Resources.Harmonics;
                                if (numSubsetChannels > 3)
                                {
                                    // subsets.Length - 1 is index 3 here, because
                                    // GetNumSubsetChannels gives at most 4 current channels for
                                    // waveforms.
                                    subsets[subsets.Length - 1] = "I4 " + Properties.Resources.Harmonics;
                                    if (i4ComboBoxEnabled)
                                    {
                                        subsets[subsets.Length - 1] = i4Mode.FormatLabel("I4 " + Properties.Resources.Harmonics);
                                    }
                                }
                            }
                        }
                    }
                    else if (code.Qualifier == QUALIFIER.TRANSIENT)
                    {
                        subsets = new string[numSubsetChannels];
                        subsets[0] = "IT1";
                        if (numSubsetChannels > 1)
                        {
                            subsets[1] = "IT2";
                            if (numSubsetChannels > 2)
                            {
                                subsets[2] = "IT3";
                                if (numSubsetChannels > 3)
                                {
                                    subsets[subsets.Length - 1] = "IT4";
                                    if (i4ComboBoxEnabled)
                                    {
                                        subsets[subsets.Length - 1] = i4Mode.FormatLabel("IT4");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        subsets = new string[numSubsetChannels];
                        subsets[0] = "I1";
                        if (numSubsetChannels > 1)
                        {
                            subsets[1] = "I2";
                            if (numSubsetChannels > 2)
                            {
                                subsets[2] = "I3";
                                if (numSubsetChannels > 3)
                                {
                                    subsets[subsets.Length - 1] = "I4";
                                    if (i4ComboBoxEnabled)
                                    {
                                        subsets[subsets.Length - 1] = i4Mode.FormatLabel("I4");
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Line-to-line labels follow V12, V23 and V31 as in the RMS builder, here with one
                // series each.
                case QUANTITY.LL_VOLTAGE:
                    subsets = new string[numSubsetChannels];
                    if (code.Qualifier == QUALIFIER.HARMONICS)
                    {
                        subsets[0] = "V12 " + Properties.Resources.Harmonics;
                        if (numSubsetChannels > 1)
                        {
                            subsets[1] = "V23 " + Properties.Resources.Harmonics;
                            // Index 2 is written whenever there is more than 1 group. This relies
                            // on line-to-line voltage giving either 1 or 3 groups.
                            subsets[2] = "V31 " + Properties.Resources.Harmonics;
                        }
                    }
                    else
                    {
                        subsets[0] = "V12";
                        if (numSubsetChannels > 1)
                        {
                            subsets[1] = "V23";
                            subsets[2] = "V31";
                        }
                    }
                    break;
                // Instantaneous power writes Ch1 to Ch3 and then puts the total in the last slot.
                // For example, 4 groups give Ch1, Ch2, Ch3 and Power Total, and 3 groups give Ch1,
                // Ch2 and Power Total.
                case QUANTITY.INSTPOWER:
                    subsets = new string[numSubsetChannels];
                    if (numSubsetChannels >= 1)
                    {
                        subsets[0] = "Ch1";
                        if (numSubsetChannels >= 2)
                        {
                            subsets[1] = "Ch2";
                            if (numSubsetChannels >= 3)
                            {
                                subsets[2] = "Ch3";
                            }
                        }
                    }
                    // The total always takes the last slot. With 1 group, only "Power Total"
                    // remains. numSubsetChannels is at least 2 here for any channel count of 1 or
                    // more.
                    subsets[numSubsetChannels - 1] = "Power Total";
                    break;
                // numSubsetChannels is 1 for this quantity, so the array has one slot.
                case QUANTITY.INSTPOWER_CH4:
                    subsets = new string[numSubsetChannels];
                    subsets[0] = "Ch4 Power";

                    // The Ch4 label is formatted by i4Mode only on the waveform tab. Other tabs
                    // keep the plain text.
                    if (code.TabType == TabType.WAVEFORM)
                    {
                        subsets[0] = i4Mode.FormatLabel("Ch4 Power");
                    }

                    break;
                // Energy follows the power layout, with "Energy Total" as the last label.
                case QUANTITY.INSTENERGY:
                    subsets = new string[numSubsetChannels];
                    if (numSubsetChannels >= 1)
                    {
                        subsets[0] = "Ch1";
                        if (numSubsetChannels >= 2)
                        {
                            subsets[1] = "Ch2";
                            if (numSubsetChannels >= 3)
                            {
                                subsets[2] = "Ch3";
                            }
                        }
                    }
                    subsets[numSubsetChannels - 1] = "Energy Total";
                    break;
                // Channel-4 energy follows the channel-4 power rule and is relabelled through
                // i4Mode only on the waveform tab.
                case QUANTITY.INSTENERGY_CH4:
                    subsets = new string[numSubsetChannels];
                    subsets[0] = "Ch4 Energy";
                    if (code.TabType == TabType.WAVEFORM)
                    {
                        subsets[0] = i4Mode.FormatLabel("Ch4 Energy");
                    }
                    break;
                case QUANTITY.NONE:
                    subsets = new string[0];
                    // NONE sets both counts to 0, so callers allocate no series.
                    numMinMaxAvgSubsets = 0;
                    break;
            }

            // Quantities not handled here, such as FREQUENCY or VA, return the empty array, with
            // numMinMaxAvgSubsets still set to 1.
            return subsets;
        }
    }
}
