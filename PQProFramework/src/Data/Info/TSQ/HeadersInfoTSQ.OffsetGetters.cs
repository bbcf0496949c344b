/*
 * Looks up current-transformer calibration values for each channel from the header's H4 block, and
 * routes gain writes to a setter for each channel. Every getter first reads the system frequency
 * pointer from H1 to pick one of three field groups (suffixes _FQ1, _FQ2, _FQ3). It then reads a
 * CT flag from H1 to pick which of eight stored values in that group to return. Channels 1 to 3
 * share the single PhaseCTFlag, while channel 4 has its own Ch4CTFlag, so a change to the phase
 * flag moves the result for all three phase channels together. The getters only read HeaderStruct,
 * and a frequency or flag outside the handled cases ends in a thrown Exception rather than a
 * default value.
 */
using System;
using PQProFramework.Data.HeaderStructs.TSQ;


namespace PQProFramework.Data.Info.TSQ {
    public partial class HeadersInfoTSQ : HeadersInfoBase {

        #region CT GAIN

        /// <summary>
        /// Returns the channel 4 gain through a two-level lookup: the frequency pointer selects the
        /// _FQ1, _FQ2 or _FQ3 group, and Ch4CTFlag selects the field within it. For example, with
        /// SystemFreqPointer equal to SystemFreq.Freq3 and Ch4CTFlag equal to CTFlag.FlexCT2,
        /// control enters the third group and returns Ch4FlexCT2Gain_FQ3. The stored short is
        /// returned as read, with no scaling or range check.
        /// </summary>
        private short GetCTCh4Gain() {
            // The pointer is read once into a local for the outer switch, while the flag is read
            // from H1 again inside each group.
            var SystemFreqPointer = HeaderStruct.H1.SystemFreqPointer;

            // Only Freq1, Freq2 and Freq3 are handled; any other pointer value matches no case and
            // goes straight to the throw at the end.
            switch (SystemFreqPointer) {
                case SystemFreq.Freq1:
                    // Ch4CTFlag is used here, not PhaseCTFlag, so channel 4 can be set to a
                    // different CT type than the phase channels. The eight cases cover four clamp
                    // CTs, three flex CTs and the spare, and the same case order repeats in every
                    // frequency group.
                    switch (HeaderStruct.H1.Ch4CTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT1Gain_FQ1;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT2Gain_FQ1;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT3Gain_FQ1;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT4Gain_FQ1;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT1Gain_FQ1;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT2Gain_FQ1;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT3Gain_FQ1;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch4SpareGain_FQ1;
                    }
                    // Reached only when the flag matched none of the eight cases; break leaves the
                    // outer switch, so control falls to the throw instead of returning a value.
                    break;
                // Same eight cases as the Freq1 group; only the _FQ2 suffix of each field read
                // differs.
                case SystemFreq.Freq2:
                    switch (HeaderStruct.H1.Ch4CTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT1Gain_FQ2;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT2Gain_FQ2;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT3Gain_FQ2;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT4Gain_FQ2;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT1Gain_FQ2;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT2Gain_FQ2;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT3Gain_FQ2;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch4SpareGain_FQ2;
                    }
                    break;
                // Third group, reading the _FQ3 fields with the same flag cases.
                case SystemFreq.Freq3:
                    switch (HeaderStruct.H1.Ch4CTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT1Gain_FQ3;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT2Gain_FQ3;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT3Gain_FQ3;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT4Gain_FQ3;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT1Gain_FQ3;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT2Gain_FQ3;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT3Gain_FQ3;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch4SpareGain_FQ3;
                    }
                    break;
            }
            // One failure point for both an unknown frequency pointer and an unknown flag, which
            // is why the message names both; a caller gets a plain Exception and cannot tell from
            // its type which selector was out of range.
            throw new Exception("Invalid Frequency Pointer or Ch4CT Flag");
        }

        #endregion

        #region CT OFFSET

        /// <summary>
        /// Public entry point for CT offsets that calls the private getter for one channel. Each
        /// getter reads the current frequency pointer and CT flag from the header on every call, so
        /// the result follows any change to H1 made between calls. Any exception from the chosen
        /// getter passes to the caller unchanged.
        /// </summary>
        public short GetCTOffset(Channel channel) {
            switch (channel) {
                case Channel.Ch1:
                    return GetCTCh1Offset();
                case Channel.Ch2:
                    return GetCTCh2Offset();
                case Channel.Ch3:
                    return GetCTCh3Offset();
                case Channel.Ch4:
                    return GetCTCh4Offset();
                // Any Channel value other than Ch1 to Ch4 throws here, so GetCTOffset never
                // returns a fallback offset.
                default:
                    throw new Exception("Invalid Channel");
            }
        }

        /// <summary>
        /// Returns the channel 1 offset with the same frequency-then-flag lookup as the gain
        /// getter, but PhaseCTFlag selects the CT. For example, Freq1 with ClampCT3 yields
        /// Ch1ClampCT3Offset_FQ1.
        /// </summary>
        private short GetCTCh1Offset() {
            // Read once per call; the offset groups follow the same Freq1, Freq2, Freq3 order as
            // the gain getter.
            var SystemFreqPointer = HeaderStruct.H1.SystemFreqPointer;

            switch (SystemFreqPointer) {
                case SystemFreq.Freq1:
                    // PhaseCTFlag is shared by channels 1, 2 and 3, so for a given header their
                    // three getters always pick the same CT type; only the Ch1, Ch2 or Ch3 prefix
                    // of the field differs.
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT1Offset_FQ1;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT2Offset_FQ1;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT3Offset_FQ1;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT4Offset_FQ1;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch1FlexCT1Offset_FQ1;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch1FlexCT2Offset_FQ1;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch1FlexCT3Offset_FQ1;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch1SpareOffset_FQ1;
                    }
                    // An unmatched PhaseCTFlag breaks out here and reaches the throw below.
                    break;
                case SystemFreq.Freq2:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT1Offset_FQ2;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT2Offset_FQ2;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT3Offset_FQ2;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT4Offset_FQ2;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch1FlexCT1Offset_FQ2;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch1FlexCT2Offset_FQ2;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch1FlexCT3Offset_FQ2;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch1SpareOffset_FQ2;
                    }
                    break;
                // Third frequency group, reading the Ch1 _FQ3 fields.
                case SystemFreq.Freq3:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT1Offset_FQ3;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT2Offset_FQ3;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT3Offset_FQ3;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch1ClampCT4Offset_FQ3;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch1FlexCT1Offset_FQ3;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch1FlexCT2Offset_FQ3;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch1FlexCT3Offset_FQ3;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch1SpareOffset_FQ3;
                    }
                    break;
            }
            // Thrown for an unhandled frequency pointer or PhaseCTFlag; the message names PhaseCT
            // because that is the flag consulted for channel 1.
            throw new Exception("Invalid Frequency Pointer or PhaseCT Flag");
        }

        /// <summary>
        /// Channel 2 counterpart of GetCTCh1Offset, with identical selection over the Ch2-prefixed
        /// fields; for example, Freq2 with FlexCT1 yields Ch2FlexCT1Offset_FQ2. The case lists of
        /// the three phase-channel getters need to stay in step, because a case added to one but
        /// not the others would make the same header return a value for one channel and throw for
        /// another.
        /// </summary>
        private short GetCTCh2Offset() {
            var SystemFreqPointer = HeaderStruct.H1.SystemFreqPointer;

            switch (SystemFreqPointer) {
                case SystemFreq.Freq1:
                    // The same PhaseCTFlag as channels 1 and 3, so all three phase channels
                    // resolve to the same CT type.
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT1Offset_FQ1;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT2Offset_FQ1;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT3Offset_FQ1;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT4Offset_FQ1;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch2FlexCT1Offset_FQ1;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch2FlexCT2Offset_FQ1;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch2FlexCT3Offset_FQ1;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch2SpareOffset_FQ1;
                    }
                    break;
                case SystemFreq.Freq2:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT1Offset_FQ2;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT2Offset_FQ2;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT3Offset_FQ2;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT4Offset_FQ2;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch2FlexCT1Offset_FQ2;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch2FlexCT2Offset_FQ2;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch2FlexCT3Offset_FQ2;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch2SpareOffset_FQ2;
                    }
                    break;
                case SystemFreq.Freq3:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT1Offset_FQ3;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT2Offset_FQ3;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT3Offset_FQ3;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch2ClampCT4Offset_FQ3;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch2FlexCT1Offset_FQ3;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch2FlexCT2Offset_FQ3;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch2FlexCT3Offset_FQ3;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch2SpareOffset_FQ3;
                    }
                    break;
            }
            // Failure for channel 2 when either selector matches no case.
            throw new Exception("Invalid Frequency Pointer or PhaseCT Flag");
        }

        /// <summary>
        /// Channel 3 counterpart, reading Ch3-prefixed fields; for example, Freq3 with MIVSpareCT
        /// yields Ch3SpareOffset_FQ3, the spare field, whose name carries no CT number unlike the
        /// other cases.
        /// </summary>
        private short GetCTCh3Offset() {
            var SystemFreqPointer = HeaderStruct.H1.SystemFreqPointer;

            switch (SystemFreqPointer) {
                case SystemFreq.Freq1:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT1Offset_FQ1;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT2Offset_FQ1;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT3Offset_FQ1;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT4Offset_FQ1;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch3FlexCT1Offset_FQ1;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch3FlexCT2Offset_FQ1;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch3FlexCT3Offset_FQ1;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch3SpareOffset_FQ1;
                    }
                    break;
                case SystemFreq.Freq2:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT1Offset_FQ2;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT2Offset_FQ2;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT3Offset_FQ2;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT4Offset_FQ2;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch3FlexCT1Offset_FQ2;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch3FlexCT2Offset_FQ2;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch3FlexCT3Offset_FQ2;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch3SpareOffset_FQ2;
                    }
                    break;
                case SystemFreq.Freq3:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT1Offset_FQ3;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT2Offset_FQ3;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT3Offset_FQ3;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch3ClampCT4Offset_FQ3;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch3FlexCT1Offset_FQ3;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch3FlexCT2Offset_FQ3;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch3FlexCT3Offset_FQ3;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch3SpareOffset_FQ3;
                    }
                    break;
            }
            // Failure for channel 3 when either selector matches no case, with the same message as
            // channels 1 and 2.
            throw new Exception("Invalid Frequency Pointer or PhaseCT Flag");
        }

        /// <summary>
        /// Channel 4 offset, selected by Ch4CTFlag rather than PhaseCTFlag, matching GetCTCh4Gain.
        /// For a header whose Ch4CTFlag is FlexCT1 and whose pointer is Freq1, it returns
        /// Ch4FlexCT1Offset_FQ1 whatever PhaseCTFlag holds.
        /// </summary>
        private short GetCTCh4Offset() {
            var SystemFreqPointer = HeaderStruct.H1.SystemFreqPointer;

            switch (SystemFreqPointer) {
                case SystemFreq.Freq1:
                    // The inner switch reads the channel 4 flag, and each frequency group repeats
                    // this read.
                    switch (HeaderStruct.H1.Ch4CTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT1Offset_FQ1;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT2Offset_FQ1;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT3Offset_FQ1;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT4Offset_FQ1;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT1Offset_FQ1;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT2Offset_FQ1;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT3Offset_FQ1;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch4SpareOffset_FQ1;
                    }
                    break;
                case SystemFreq.Freq2:
                    switch (HeaderStruct.H1.Ch4CTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT1Offset_FQ2;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT2Offset_FQ2;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT3Offset_FQ2;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT4Offset_FQ2;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT1Offset_FQ2;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT2Offset_FQ2;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT3Offset_FQ2;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch4SpareOffset_FQ2;
                    }
                    break;
                case SystemFreq.Freq3:
                    switch (HeaderStruct.H1.Ch4CTFlag) {
                        case CTFlag.ClampCT1:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT1Offset_FQ3;
                        case CTFlag.ClampCT2:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT2Offset_FQ3;
                        case CTFlag.ClampCT3:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT3Offset_FQ3;
                        case CTFlag.ClampCT4:
                            return HeaderStruct.H4.OLDH4.Ch4ClampCT4Offset_FQ3;
                        case CTFlag.FlexCT1:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT1Offset_FQ3;
                        case CTFlag.FlexCT2:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT2Offset_FQ3;
                        case CTFlag.FlexCT3:
                            return HeaderStruct.H4.OLDH4.Ch4FlexCT3Offset_FQ3;
                        case CTFlag.MIVSpareCT:
                            return HeaderStruct.H4.OLDH4.Ch4SpareOffset_FQ3;
                    }
                    break;
            }
            // Thrown when the frequency pointer or Ch4CTFlag matches no case; the message names
            // Ch4CT, which sets it apart from the phase-channel failures.
            throw new Exception("Invalid Frequency Pointer or Ch4CT Flag");
        }

        #endregion

        /// <summary>
        /// Routes a gain value, passed as given, to the setter for channel Ch1, Ch2, Ch3 or Ch4.
        /// Unlike GetCTOffset this switch has no default, so any other Channel value calls no
        /// setter and the method returns without throwing.
        /// </summary>
        public void SetCTGain(Channel channel, short value) {
            switch (channel) {
                case Channel.Ch1:
                    SetCTCh1Gain(value);
                    break;
                case Channel.Ch2:
                    SetCTCh2Gain(value);
                    break;
                case Channel.Ch3:
                    SetCTCh3Gain(value);
                    break;
                case Channel.Ch4:
                    SetCTCh4Gain(value);
                    break;
            }
        }
    }
}
