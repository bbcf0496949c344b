/*
 * Reads and writes calibration values held in the shared HeaderStruct, picking the exact field
 * through selectors stored in H1. SystemFreqPointer picks one of three frequency sets (FQ1 to
 * FQ3), PhaseCTFlag or Ch4CTFlag picks one of eight CT kinds, and a Channel argument picks one of
 * four channels. No method computes anything: each is a fixed lookup table written as nested
 * switches, read fresh on every call. Results therefore follow the H1 selectors as they stand at
 * call time, and a setter writes into whichever set those selectors name at that moment. The
 * voltage and CT gain getters throw on an unmatched selector; the rating and type-string getters
 * return 0 or an empty string instead, and the voltage setters write nothing.
 */
using System;
using PQProFramework.Data.HeaderStructs.TSQ;

namespace PQProFramework.Data.Info.TSQ
{
    public partial class HeadersInfoTSQ : HeadersInfoBase
    {

        #region CT Gain Functions

        /// <summary>
        /// Returns the channel-4 CT rating from H3 by matching Ch4CTFlag against the eight CT
        /// kinds, each of which has its own stored field; for example FlexCT2 reads FlexCT2_4. A
        /// flag outside those eight yields 0 rather than an exception, so a 0 result may mean
        /// either an unmatched flag or a stored rating of 0.
        /// </summary>
        public short GetCT4Rating()
        {
            switch (HeaderStruct.H1.Ch4CTFlag)
            {
                case CTFlag.ClampCT1: { return HeaderStruct.H3.ClampCT1_4; }
                case CTFlag.ClampCT2: { return HeaderStruct.H3.ClampCT2_4; }
                case CTFlag.ClampCT3: { return HeaderStruct.H3.ClampCT3_4; }
                case CTFlag.ClampCT4: { return HeaderStruct.H3.ClampCT4_4; }
                case CTFlag.FlexCT1: { return HeaderStruct.H3.FlexCT1_4; }
                case CTFlag.FlexCT2: { return HeaderStruct.H3.FlexCT2_4; }
                case CTFlag.FlexCT3: { return HeaderStruct.H3.FlexCT3_4; }
                // The MIVSpareCT kind maps to SpareCT4_4, the one field here whose name is not
                // built from the flag name.
                case CTFlag.MIVSpareCT: { return HeaderStruct.H3.SpareCT4_4; }
                default: { return 0; }
            }
        }

        /// <summary>
        /// Sorts the CT named by PhaseCTFlag into a family label: the four clamp kinds give "Clamp"
        /// and the three flex kinds give "Flex". Ch4CTFlag is not consulted, so this label can
        /// differ from the one GetCT4TypeString reports. Unmatched flags return an empty string
        /// rather than throwing.
        /// </summary>
        public string GetCTTypeString()
        {
            switch (HeaderStruct.H1.PhaseCTFlag)
            {
                case CTFlag.ClampCT1:
                case CTFlag.ClampCT2:
                case CTFlag.ClampCT3:
                case CTFlag.ClampCT4:
                    { return "Clamp"; }
                case CTFlag.FlexCT1:
                case CTFlag.FlexCT2:
                case CTFlag.FlexCT3:
                    { return "Flex"; }
                // The spare kind is labelled "MBA" here but "Spare" in GetCT4TypeString, so the
                // same flag value gives different text depending on which CT slot is asked about.
                case CTFlag.MIVSpareCT:
                    { return "MBA"; }
                default: { return ""; }
            }
        }

        /// <summary>
        /// Uses the same grouping as GetCTTypeString but reads Ch4CTFlag, so channel 4 can report a
        /// different CT family than the phase channels. An unmatched flag again gives an empty
        /// string.
        /// </summary>
        public string GetCT4TypeString()
        {
            switch (HeaderStruct.H1.Ch4CTFlag)
            {
                case CTFlag.ClampCT1:
                case CTFlag.ClampCT2:
                case CTFlag.ClampCT3:
                case CTFlag.ClampCT4:
                    { return "Clamp"; }
                case CTFlag.FlexCT1:
                case CTFlag.FlexCT2:
                case CTFlag.FlexCT3:
                    { return "Flex"; }
                case CTFlag.MIVSpareCT:
                    { return "Spare"; }
                default: { return ""; }
            }
        }
        #endregion

        #region Voltage Gain Functions

        /// <summary>
        /// Picks one channel's voltage gain from H3 in two steps: SystemFreqPointer chooses the
        /// FQ1, FQ2 or FQ3 field set, then the channel chooses V1 to V4 within it. For example,
        /// Freq2 with Ch3 returns V3Gain_FQ2.
        /// </summary>
        public short GetVoltageGain(Channel channel)
        {
            // The frequency pointer is read on every call, so changing it in H1 redirects all
            // later reads and writes to another field set without moving any stored value.
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { return HeaderStruct.H3.V1Gain_FQ1; }
                            case Channel.Ch2: { return HeaderStruct.H3.V2Gain_FQ1; }
                            case Channel.Ch3: { return HeaderStruct.H3.V3Gain_FQ1; }
                            case Channel.Ch4: { return HeaderStruct.H3.V4Gain_FQ1; }
                        }
                        // Reached only when channel is none of Ch1 to Ch4. The break leaves the
                        // outer switch, so control falls through to the throw below.
                        break;
                    }
                case SystemFreq.Freq2:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { return HeaderStruct.H3.V1Gain_FQ2; }
                            case Channel.Ch2: { return HeaderStruct.H3.V2Gain_FQ2; }
                            case Channel.Ch3: { return HeaderStruct.H3.V3Gain_FQ2; }
                            case Channel.Ch4: { return HeaderStruct.H3.V4Gain_FQ2; }
                        }
                        break;
                    }
                case SystemFreq.Freq3:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { return HeaderStruct.H3.V1Gain_FQ3; }
                            case Channel.Ch2: { return HeaderStruct.H3.V2Gain_FQ3; }
                            case Channel.Ch3: { return HeaderStruct.H3.V3Gain_FQ3; }
                            case Channel.Ch4: { return HeaderStruct.H3.V4Gain_FQ3; }
                        }
                        break;
                    }
            }
            // An unmatched frequency pointer and an unmatched channel both end here, and the
            // message does not say which of the two failed.
            throw new Exception("Invalid Frequency Pointer or Channel");
        }

        /// <summary>
        /// Writes value into the same field GetVoltageGain would read for this channel under the
        /// current SystemFreqPointer. A set followed by a get therefore round-trips as long as the
        /// pointer does not change in between. Only the current frequency set is changed; the other
        /// two keep their values.
        /// </summary>
        public void SetVoltageGain(Channel channel, short value)
        {
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { HeaderStruct.H3.V1Gain_FQ1 = value; break; }
                            case Channel.Ch2: { HeaderStruct.H3.V2Gain_FQ1 = value; break; }
                            case Channel.Ch3: { HeaderStruct.H3.V3Gain_FQ1 = value; break; }
                            case Channel.Ch4: { HeaderStruct.H3.V4Gain_FQ1 = value; break; }
                        }
                        // An unmatched channel reaches here and leaves without writing, and an
                        // unmatched frequency pointer skips every case, so unlike the getter this
                        // method never throws.
                        break;
                    }
                case SystemFreq.Freq2:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { HeaderStruct.H3.V1Gain_FQ2 = value; break; }
                            case Channel.Ch2: { HeaderStruct.H3.V2Gain_FQ2 = value; break; }
                            case Channel.Ch3: { HeaderStruct.H3.V3Gain_FQ2 = value; break; }
                            case Channel.Ch4: { HeaderStruct.H3.V4Gain_FQ2 = value; break; }
                        }
                        break;
                    }
                case SystemFreq.Freq3:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { HeaderStruct.H3.V1Gain_FQ3 = value; break; }
                            case Channel.Ch2: { HeaderStruct.H3.V2Gain_FQ3 = value; break; }
                            case Channel.Ch3: { HeaderStruct.H3.V3Gain_FQ3 = value; break; }
                            case Channel.Ch4: { HeaderStruct.H3.V4Gain_FQ3 = value; break; }
                        }
                        break;
                    }
            }
        }
        #endregion

        #region Voltage DCOffset Functions

        /// <summary>
        /// Uses the same two-level lookup as GetVoltageGain, but over the DC offset fields; for
        /// example, Freq1 with Ch4 returns V4DCOffset_FQ1. Each frequency set holds its own
        /// offsets, so switching SystemFreqPointer changes the result without touching the stored
        /// values.
        /// </summary>
        public short GetVoltageDCOffset(Channel channel)
        {
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { return HeaderStruct.H3.V1DCOffset_FQ1; }
                            case Channel.Ch2: { return HeaderStruct.H3.V2DCOffset_FQ1; }
                            case Channel.Ch3: { return HeaderStruct.H3.V3DCOffset_FQ1; }
                            case Channel.Ch4: { return HeaderStruct.H3.V4DCOffset_FQ1; }
                        }
                        break;
                    }
                case SystemFreq.Freq2:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { return HeaderStruct.H3.V1DCOffset_FQ2; }
                            case Channel.Ch2: { return HeaderStruct.H3.V2DCOffset_FQ2; }
                            case Channel.Ch3: { return HeaderStruct.H3.V3DCOffset_FQ2; }
                            case Channel.Ch4: { return HeaderStruct.H3.V4DCOffset_FQ2; }
                        }
                        break;
                    }
                case SystemFreq.Freq3:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { return HeaderStruct.H3.V1DCOffset_FQ3; }
                            case Channel.Ch2: { return HeaderStruct.H3.V2DCOffset_FQ3; }
                            case Channel.Ch3: { return HeaderStruct.H3.V3DCOffset_FQ3; }
                            case Channel.Ch4: { return HeaderStruct.H3.V4DCOffset_FQ3; }
                        }
                        break;
                    }
            }
            // Reached for an unmatched frequency pointer or channel. This getter never falls back
            // to a default offset.
            throw new Exception("Invalid Frequency Pointer or Channel");
        }

        /// <summary>
        /// Mirrors GetVoltageDCOffset: it writes to the field that getter would read under the
        /// current SystemFreqPointer. It ignores an unmatched pointer or channel instead of
        /// throwing, so a caller gets no sign that nothing was stored.
        /// </summary>
        public void SetVoltageDCOffset(Channel channel, short value)
        {
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { HeaderStruct.H3.V1DCOffset_FQ1 = value; break; }
                            case Channel.Ch2: { HeaderStruct.H3.V2DCOffset_FQ1 = value; break; }
                            case Channel.Ch3: { HeaderStruct.H3.V3DCOffset_FQ1 = value; break; }
                            case Channel.Ch4: { HeaderStruct.H3.V4DCOffset_FQ1 = value; break; }
                        }
                        break;
                    }
                case SystemFreq.Freq2:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { HeaderStruct.H3.V1DCOffset_FQ2 = value; break; }
                            case Channel.Ch2: { HeaderStruct.H3.V2DCOffset_FQ2 = value; break; }
                            case Channel.Ch3: { HeaderStruct.H3.V3DCOffset_FQ2 = value; break; }
                            case Channel.Ch4: { HeaderStruct.H3.V4DCOffset_FQ2 = value; break; }
                        }
                        break;
                    }
                case SystemFreq.Freq3:
                    {
                        switch (channel)
                        {
                            case Channel.Ch1: { HeaderStruct.H3.V1DCOffset_FQ3 = value; break; }
                            case Channel.Ch2: { HeaderStruct.H3.V2DCOffset_FQ3 = value; break; }
                            case Channel.Ch3: { HeaderStruct.H3.V3DCOffset_FQ3 = value; break; }
                            case Channel.Ch4: { HeaderStruct.H3.V4DCOffset_FQ3 = value; break; }
                        }
                        break;
                    }
            }
        }

        #endregion
        #region CT Gain Functions
        /// <summary>
        /// Dispatches by channel to a per-channel helper, and each helper then resolves the
        /// frequency set and CT kind itself. The result therefore depends on the channel,
        /// SystemFreqPointer and the CT flag together. An unmatched channel throws here before any
        /// header field is read.
        /// </summary>
        public short GetCTGain(Channel channel)
        {
            switch (channel)
            {
                case Channel.Ch1: { return GetCTCh1Gain(); }
                case Channel.Ch2: { return GetCTCh2Gain(); }
                case Channel.Ch3: { return GetCTCh3Gain(); }
                // Channel 4 goes to GetCTCh4Gain, a separate helper from the three phase-channel
                // helpers below.
                case Channel.Ch4: { return GetCTCh4Gain(); }
                default: { throw new Exception("Invalid Channel"); }
            }
        }

        /// <summary>
        /// Resolves the channel-1 CT gain from H4.OLDH4 as a three-by-eight table.
        /// SystemFreqPointer selects the row (FQ1 to FQ3), and PhaseCTFlag selects the column among
        /// four clamp kinds, three flex kinds and the spare kind. For example, Freq3 with ClampCT2
        /// returns Ch1ClampCT2Gain_FQ3.
        /// </summary>
        private short GetCTCh1Gain()
        {
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: { return HeaderStruct.H4.OLDH4.Ch1ClampCT1Gain_FQ1; }
                            case CTFlag.ClampCT2: { return HeaderStruct.H4.OLDH4.Ch1ClampCT2Gain_FQ1; }
                            case CTFlag.ClampCT3: { return HeaderStruct.H4.OLDH4.Ch1ClampCT3Gain_FQ1; }
                            case CTFlag.ClampCT4: { return HeaderStruct.H4.OLDH4.Ch1ClampCT4Gain_FQ1; }
                            case CTFlag.FlexCT1: { return HeaderStruct.H4.OLDH4.Ch1FlexCT1Gain_FQ1; }
                            case CTFlag.FlexCT2: { return HeaderStruct.H4.OLDH4.Ch1FlexCT2Gain_FQ1; }
                            case CTFlag.FlexCT3: { return HeaderStruct.H4.OLDH4.Ch1FlexCT3Gain_FQ1; }
                            case CTFlag.MIVSpareCT: { return HeaderStruct.H4.OLDH4.Ch1SpareGain_FQ1; }
                        }
                        // Reached when PhaseCTFlag matches none of the eight kinds. The break
                        // drops to the throw after the outer switch.
                        break;
                    }
                case SystemFreq.Freq2:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: { return HeaderStruct.H4.OLDH4.Ch1ClampCT1Gain_FQ2; }
                            case CTFlag.ClampCT2: { return HeaderStruct.H4.OLDH4.Ch1ClampCT2Gain_FQ2; }
                            case CTFlag.ClampCT3: { return HeaderStruct.H4.OLDH4.Ch1ClampCT3Gain_FQ2; }
                            case CTFlag.ClampCT4: { return HeaderStruct.H4.OLDH4.Ch1ClampCT4Gain_FQ2; }
                            case CTFlag.FlexCT1: { return HeaderStruct.H4.OLDH4.Ch1FlexCT1Gain_FQ2; }
                            case CTFlag.FlexCT2: { return HeaderStruct.H4.OLDH4.Ch1FlexCT2Gain_FQ2; }
                            case CTFlag.FlexCT3: { return HeaderStruct.H4.OLDH4.Ch1FlexCT3Gain_FQ2; }
                            case CTFlag.MIVSpareCT: { return HeaderStruct.H4.OLDH4.Ch1SpareGain_FQ2; }
                        }
                        break;
                    }
                case SystemFreq.Freq3:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: { return HeaderStruct.H4.OLDH4.Ch1ClampCT1Gain_FQ3; }
                            case CTFlag.ClampCT2: { return HeaderStruct.H4.OLDH4.Ch1ClampCT2Gain_FQ3; }
                            case CTFlag.ClampCT3: { return HeaderStruct.H4.OLDH4.Ch1ClampCT3Gain_FQ3; }
                            case CTFlag.ClampCT4: { return HeaderStruct.H4.OLDH4.Ch1ClampCT4Gain_FQ3; }
                            case CTFlag.FlexCT1: { return HeaderStruct.H4.OLDH4.Ch1FlexCT1Gain_FQ3; }
                            case CTFlag.FlexCT2: { return HeaderStruct.H4.OLDH4.Ch1FlexCT2Gain_FQ3; }
                            case CTFlag.FlexCT3: { return HeaderStruct.H4.OLDH4.Ch1FlexCT3Gain_FQ3; }
                            case CTFlag.MIVSpareCT: { return HeaderStruct.H4.OLDH4.Ch1SpareGain_FQ3; }
                        }
                        break;
                    }
            }
            // An unmatched frequency pointer and an unmatched CT flag both end here, so callers of
            // GetCTGain get an exception rather than a zero gain.
            throw new Exception("Invalid Frequency Pointer or PhaseCT Flag");
        }

        /// <summary>
        /// Performs the same three-by-eight lookup as GetCTCh1Gain over the Ch2 fields. The CT kind
        /// still comes from PhaseCTFlag, which the channel 1 to 3 helpers all read, so those three
        /// channels always resolve to the same CT kind.
        /// </summary>
        private short GetCTCh2Gain()
        {
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: { return HeaderStruct.H4.OLDH4.Ch2ClampCT1Gain_FQ1; }
                            case CTFlag.ClampCT2: { return HeaderStruct.H4.OLDH4.Ch2ClampCT2Gain_FQ1; }
                            case CTFlag.ClampCT3: { return HeaderStruct.H4.OLDH4.Ch2ClampCT3Gain_FQ1; }
                            case CTFlag.ClampCT4: { return HeaderStruct.H4.OLDH4.Ch2ClampCT4Gain_FQ1; }
                            case CTFlag.FlexCT1: { return HeaderStruct.H4.OLDH4.Ch2FlexCT1Gain_FQ1; }
                            case CTFlag.FlexCT2: { return HeaderStruct.H4.OLDH4.Ch2FlexCT2Gain_FQ1; }
                            case CTFlag.FlexCT3: { return HeaderStruct.H4.OLDH4.Ch2FlexCT3Gain_FQ1; }
                            case CTFlag.MIVSpareCT: { return HeaderStruct.H4.OLDH4.Ch2SpareGain_FQ1; }
                        }
                        break;
                    }
                case SystemFreq.Freq2:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: { return HeaderStruct.H4.OLDH4.Ch2ClampCT1Gain_FQ2; }
                            case CTFlag.ClampCT2: { return HeaderStruct.H4.OLDH4.Ch2ClampCT2Gain_FQ2; }
                            case CTFlag.ClampCT3: { return HeaderStruct.H4.OLDH4.Ch2ClampCT3Gain_FQ2; }
                            case CTFlag.ClampCT4: { return HeaderStruct.H4.OLDH4.Ch2ClampCT4Gain_FQ2; }
                            case CTFlag.FlexCT1: { return HeaderStruct.H4.OLDH4.Ch2FlexCT1Gain_FQ2; }
                            case CTFlag.FlexCT2: { return HeaderStruct.H4.OLDH4.Ch2FlexCT2Gain_FQ2; }
                            case CTFlag.FlexCT3: { return HeaderStruct.H4.OLDH4.Ch2FlexCT3Gain_FQ2; }
                            case CTFlag.MIVSpareCT: { return HeaderStruct.H4.OLDH4.Ch2SpareGain_FQ2; }
                        }
                        break;
                    }
                case SystemFreq.Freq3:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: { return HeaderStruct.H4.OLDH4.Ch2ClampCT1Gain_FQ3; }
                            case CTFlag.ClampCT2: { return HeaderStruct.H4.OLDH4.Ch2ClampCT2Gain_FQ3; }
                            case CTFlag.ClampCT3: { return HeaderStruct.H4.OLDH4.Ch2ClampCT3Gain_FQ3; }
                            case CTFlag.ClampCT4: { return HeaderStruct.H4.OLDH4.Ch2ClampCT4Gain_FQ3; }
                            case CTFlag.FlexCT1: { return HeaderStruct.H4.OLDH4.Ch2FlexCT1Gain_FQ3; }
                            case CTFlag.FlexCT2: { return HeaderStruct.H4.OLDH4.Ch2FlexCT2Gain_FQ3; }
                            case CTFlag.FlexCT3: { return HeaderStruct.H4.OLDH4.Ch2FlexCT3Gain_FQ3; }
                            case CTFlag.MIVSpareCT: { return HeaderStruct.H4.OLDH4.Ch2SpareGain_FQ3; }
                        }
                        break;
                    }
            }
            throw new Exception("Invalid Frequency Pointer or PhaseCT Flag");
        }

        /// <summary>
        /// Channel-3 counterpart of the same table; for example, Freq1 with MIVSpareCT returns
        /// Ch3SpareGain_FQ1. A new CT kind or frequency needs a matching case in every one of these
        /// helpers, or that combination throws for the channels left out.
        /// </summary>
        private short GetCTCh3Gain()
        {
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: { return HeaderStruct.H4.OLDH4.Ch3ClampCT1Gain_FQ1; }
                            case CTFlag.ClampCT2: { return HeaderStruct.H4.OLDH4.Ch3ClampCT2Gain_FQ1; }
                            case CTFlag.ClampCT3: { return HeaderStruct.H4.OLDH4.Ch3ClampCT3Gain_FQ1; }
                            case CTFlag.ClampCT4: { return HeaderStruct.H4.OLDH4.Ch3ClampCT4Gain_FQ1; }
                            case CTFlag.FlexCT1: { return HeaderStruct.H4.OLDH4.Ch3FlexCT1Gain_FQ1; }
                            case CTFlag.FlexCT2: { return HeaderStruct.H4.OLDH4.Ch3FlexCT2Gain_FQ1; }
                            case CTFlag.FlexCT3: { return HeaderStruct.H4.OLDH4.Ch3FlexCT3Gain_FQ1; }
                            case CTFlag.MIVSpareCT: { return HeaderStruct.H4.OLDH4.Ch3SpareGain_FQ1; }
                        }
                        break;
                    }
                case SystemFreq.Freq2:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: { return HeaderStruct.H4.OLDH4.Ch3ClampCT1Gain_FQ2; }
                            case CTFlag.ClampCT2: { return HeaderStruct.H4.OLDH4.Ch3ClampCT2Gain_FQ2; }
                            case CTFlag.ClampCT3: { return HeaderStruct.H4.OLDH4.Ch3ClampCT3Gain_FQ2; }
                            case CTFlag.ClampCT4: { return HeaderStruct.H4.OLDH4.Ch3ClampCT4Gain_FQ2; }
                            case CTFlag.FlexCT1: { return HeaderStruct.H4.OLDH4.Ch3FlexCT1Gain_FQ2; }
                            case CTFlag.FlexCT2: { return HeaderStruct.H4.OLDH4.Ch3FlexCT2Gain_FQ2; }
                            case CTFlag.FlexCT3: { return HeaderStruct.H4.OLDH4.Ch3FlexCT3Gain_FQ2; }
                            case CTFlag.MIVSpareCT: { return HeaderStruct.H4.OLDH4.Ch3SpareGain_FQ2; }
                        }
                        break;
                    }
                case SystemFreq.Freq3:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: { return HeaderStruct.H4.OLDH4.Ch3ClampCT1Gain_FQ3; }
                            case CTFlag.ClampCT2: { return HeaderStruct.H4.OLDH4.Ch3ClampCT2Gain_FQ3; }
                            case CTFlag.ClampCT3: { return HeaderStruct.H4.OLDH4.Ch3ClampCT3Gain_FQ3; }
                            case CTFlag.ClampCT4: { return HeaderStruct.H4.OLDH4.Ch3ClampCT4Gain_FQ3; }
                            case CTFlag.FlexCT1: { return HeaderStruct.H4.OLDH4.Ch3FlexCT1Gain_FQ3; }
                            case CTFlag.FlexCT2: { return HeaderStruct.H4.OLDH4.Ch3FlexCT2Gain_FQ3; }
                            case CTFlag.FlexCT3: { return HeaderStruct.H4.OLDH4.Ch3FlexCT3Gain_FQ3; }
                            case CTFlag.MIVSpareCT: { return HeaderStruct.H4.OLDH4.Ch3SpareGain_FQ3; }
                        }
                        break;
                    }
            }
            // Uses the same failure path as the other channel helpers, so no default gain is ever
            // returned.
            throw new Exception("Invalid Frequency Pointer or PhaseCT Flag");
        }
        #endregion
    }
}
