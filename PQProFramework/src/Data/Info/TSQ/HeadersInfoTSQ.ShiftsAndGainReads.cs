/*
 * Reads and writes per-frequency calibration values held in the H4.OLDH4 section of the TSQ
 * header: one coarse phase shift for each CT, plus a fine shift and a gain for each of four
 * channels of each CT. The coarse-shift getter and setter take no frequency argument. Both pick
 * their field from the current H1.SystemFreqPointer and H1.PhaseCTFlag, so those two H1 values
 * must be set before either is called. The Read methods instead take the frequency as an argument,
 * ignore PhaseCTFlag, and return a new array covering every clamp or flex CT at once. Every array
 * is CT-major, with four channel values per CT.
 */
using PQProFramework.Data.HeaderStructs.TSQ;

namespace PQProFramework.Data.Info.TSQ {
    public partial class HeadersInfoTSQ : HeadersInfoBase {

        #region CT
        /// <summary>
        /// Returns the coarse phase shift of the one CT named by H1.PhaseCTFlag, at the frequency
        /// named by H1.SystemFreqPointer. The outer switch picks the _FQ1, _FQ2 or _FQ3 set of
        /// fields and the inner switch picks the CT within it. For example, Freq2 with ClampCT3
        /// returns ClampCT3CoarsePhaseShift_FQ2. Eight flag values are handled per frequency, which
        /// gives twenty-four possible fields.
        /// </summary>
        public byte GetCTCoarseShift() {
            // The frequency pointer is read from header state on every call, so changing
            // H1.SystemFreqPointer between two calls sends the second call to a different set of
            // fields.
            switch (HeaderStruct.H1.SystemFreqPointer) {
                case SystemFreq.Freq1:
                    // Each matched case returns at once, so reaching the break below means the
                    // flag matched none of the eight CTs.
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:     return HeaderStruct.H4.OLDH4.ClampCT1CoarsePhaseShift_FQ1;
                        case CTFlag.ClampCT2:     return HeaderStruct.H4.OLDH4.ClampCT2CoarsePhaseShift_FQ1;
                        case CTFlag.ClampCT3:     return HeaderStruct.H4.OLDH4.ClampCT3CoarsePhaseShift_FQ1;
                        case CTFlag.ClampCT4:     return HeaderStruct.H4.OLDH4.ClampCT4CoarsePhaseShift_FQ1;

                        case CTFlag.FlexCT1:      return HeaderStruct.H4.OLDH4.FlexCT1CoarsePhaseShift_FQ1;
                        case CTFlag.FlexCT2:      return HeaderStruct.H4.OLDH4.FlexCT2CoarsePhaseShift_FQ1;
                        case CTFlag.FlexCT3:      return HeaderStruct.H4.OLDH4.FlexCT3CoarsePhaseShift_FQ1;
                        // MIVSpareCT is the flag that selects the FlexCT4 field. There is no
                        // FlexCT4 case in this switch, so the fourth flex slot is reached only
                        // through this flag.
                        case CTFlag.MIVSpareCT:   return HeaderStruct.H4.OLDH4.FlexCT4CoarsePhaseShift_FQ1;
                    }
                    // Leaves the outer switch without a value and drops through to the throw at
                    // the end of the method.
                    break;

                case SystemFreq.Freq2:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:     return HeaderStruct.H4.OLDH4.ClampCT1CoarsePhaseShift_FQ2;
                        case CTFlag.ClampCT2:     return HeaderStruct.H4.OLDH4.ClampCT2CoarsePhaseShift_FQ2;
                        case CTFlag.ClampCT3:     return HeaderStruct.H4.OLDH4.ClampCT3CoarsePhaseShift_FQ2;
                        case CTFlag.ClampCT4:     return HeaderStruct.H4.OLDH4.ClampCT4CoarsePhaseShift_FQ2;

                        case CTFlag.FlexCT1:      return HeaderStruct.H4.OLDH4.FlexCT1CoarsePhaseShift_FQ2;
                        case CTFlag.FlexCT2:      return HeaderStruct.H4.OLDH4.FlexCT2CoarsePhaseShift_FQ2;
                        case CTFlag.FlexCT3:      return HeaderStruct.H4.OLDH4.FlexCT3CoarsePhaseShift_FQ2;
                        case CTFlag.MIVSpareCT:   return HeaderStruct.H4.OLDH4.FlexCT4CoarsePhaseShift_FQ2;
                    }
                    break;

                case SystemFreq.Freq3:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:     return HeaderStruct.H4.OLDH4.ClampCT1CoarsePhaseShift_FQ3;
                        case CTFlag.ClampCT2:     return HeaderStruct.H4.OLDH4.ClampCT2CoarsePhaseShift_FQ3;
                        case CTFlag.ClampCT3:     return HeaderStruct.H4.OLDH4.ClampCT3CoarsePhaseShift_FQ3;
                        case CTFlag.ClampCT4:     return HeaderStruct.H4.OLDH4.ClampCT4CoarsePhaseShift_FQ3;

                        case CTFlag.FlexCT1:      return HeaderStruct.H4.OLDH4.FlexCT1CoarsePhaseShift_FQ3;
                        case CTFlag.FlexCT2:      return HeaderStruct.H4.OLDH4.FlexCT2CoarsePhaseShift_FQ3;
                        case CTFlag.FlexCT3:      return HeaderStruct.H4.OLDH4.FlexCT3CoarsePhaseShift_FQ3;
                        case CTFlag.MIVSpareCT:   return HeaderStruct.H4.OLDH4.FlexCT4CoarsePhaseShift_FQ3;
                    }
                    break;
            }
            // Reached when the frequency pointer is not Freq1, Freq2 or Freq3, or when the flag is
            // not one of the eight CTs handled above. Callers must either set both H1 values first
            // or catch this exception.
            throw new System.Exception("Invalid Frequency Pointer or PhaseCT Flag");
        }
        /// <summary>
        /// Writes value into the same field that GetCTCoarseShift would read for the current
        /// H1.SystemFreqPointer and H1.PhaseCTFlag. A Set followed by a Get with no H1 change in
        /// between therefore targets the same field. The byte is stored as given, with no range
        /// check.
        /// </summary>
        public void SetCTCoarseShift(byte value) {
            // This method has no throw, unlike the getter. A frequency pointer outside Freq1 to
            // Freq3, or a flag outside the eight handled CTs, falls through both switches and
            // returns with the header unchanged.
            switch (HeaderStruct.H1.SystemFreqPointer) {
                case SystemFreq.Freq1:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:     HeaderStruct.H4.OLDH4.ClampCT1CoarsePhaseShift_FQ1 = value; break;
                        case CTFlag.ClampCT2:     HeaderStruct.H4.OLDH4.ClampCT2CoarsePhaseShift_FQ1 = value; break;
                        case CTFlag.ClampCT3:     HeaderStruct.H4.OLDH4.ClampCT3CoarsePhaseShift_FQ1 = value; break;
                        case CTFlag.ClampCT4:     HeaderStruct.H4.OLDH4.ClampCT4CoarsePhaseShift_FQ1 = value; break;

                        case CTFlag.FlexCT1:      HeaderStruct.H4.OLDH4.FlexCT1CoarsePhaseShift_FQ1 = value; break;
                        case CTFlag.FlexCT2:      HeaderStruct.H4.OLDH4.FlexCT2CoarsePhaseShift_FQ1 = value; break;
                        case CTFlag.FlexCT3:      HeaderStruct.H4.OLDH4.FlexCT3CoarsePhaseShift_FQ1 = value; break;
                        // As in the getter, MIVSpareCT writes the FlexCT4 field for this
                        // frequency.
                        case CTFlag.MIVSpareCT:   HeaderStruct.H4.OLDH4.FlexCT4CoarsePhaseShift_FQ1 = value; break;
                    }
                    // Each inner break only leaves the inner switch. This break then leaves the
                    // outer switch, which ends the method.
                    break;

                case SystemFreq.Freq2:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:     HeaderStruct.H4.OLDH4.ClampCT1CoarsePhaseShift_FQ2 = value; break;
                        case CTFlag.ClampCT2:     HeaderStruct.H4.OLDH4.ClampCT2CoarsePhaseShift_FQ2 = value; break;
                        case CTFlag.ClampCT3:     HeaderStruct.H4.OLDH4.ClampCT3CoarsePhaseShift_FQ2 = value; break;
                        case CTFlag.ClampCT4:     HeaderStruct.H4.OLDH4.ClampCT4CoarsePhaseShift_FQ2 = value; break;

                        case CTFlag.FlexCT1:      HeaderStruct.H4.OLDH4.FlexCT1CoarsePhaseShift_FQ2 = value; break;
                        case CTFlag.FlexCT2:      HeaderStruct.H4.OLDH4.FlexCT2CoarsePhaseShift_FQ2 = value; break;
                        case CTFlag.FlexCT3:      HeaderStruct.H4.OLDH4.FlexCT3CoarsePhaseShift_FQ2 = value; break;
                        case CTFlag.MIVSpareCT:   HeaderStruct.H4.OLDH4.FlexCT4CoarsePhaseShift_FQ2 = value; break;
                    }
                    break;

                case SystemFreq.Freq3:
                    switch (HeaderStruct.H1.PhaseCTFlag) {
                        case CTFlag.ClampCT1:     HeaderStruct.H4.OLDH4.ClampCT1CoarsePhaseShift_FQ3 = value; break;
                        case CTFlag.ClampCT2:     HeaderStruct.H4.OLDH4.ClampCT2CoarsePhaseShift_FQ3 = value; break;
                        case CTFlag.ClampCT3:     HeaderStruct.H4.OLDH4.ClampCT3CoarsePhaseShift_FQ3 = value; break;
                        case CTFlag.ClampCT4:     HeaderStruct.H4.OLDH4.ClampCT4CoarsePhaseShift_FQ3 = value; break;

                        case CTFlag.FlexCT1:      HeaderStruct.H4.OLDH4.FlexCT1CoarsePhaseShift_FQ3 = value; break;
                        case CTFlag.FlexCT2:      HeaderStruct.H4.OLDH4.FlexCT2CoarsePhaseShift_FQ3 = value; break;
                        case CTFlag.FlexCT3:      HeaderStruct.H4.OLDH4.FlexCT3CoarsePhaseShift_FQ3 = value; break;
                        case CTFlag.MIVSpareCT:   HeaderStruct.H4.OLDH4.FlexCT4CoarsePhaseShift_FQ3 = value; break;
                    }
                    // When either switch finds no match, the method simply returns. A caller that
                    // needs to know whether a write landed can call GetCTCoarseShift afterwards,
                    // since it throws for the same unmatched inputs.
                    break;
            }
        }

        #endregion


        /// <summary>
        /// Gathers the sixteen clamp fine-shift bytes for the given frequency into a new array. The
        /// frequency comes from the argument, not from H1.SystemFreqPointer, and H1.PhaseCTFlag
        /// plays no part, so any frequency can be read without changing header state. The elements
        /// are byte values copied out of the header, so writing into the returned array does not
        /// alter the header.
        /// </summary>
        public byte[] ReadClampFineShift(SystemFreq freq) {
            // Only the argument is switched on here, and the header's own frequency pointer may
            // name a different frequency.
            switch (freq) {
                case SystemFreq.Freq1:
                    // The layout is CT-major: index = (CT − 1) × 4 + (channel − 1). For example,
                    // Ch3 of ClampCT2 sits at (2 − 1) × 4 + (3 − 1) = 6, and Ch4 of ClampCT4 sits
                    // at 15, the last slot.
                    return new byte[16] {

                        HeaderStruct.H4.OLDH4.Ch1ClampCT1FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT1FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT1FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT1FineShift_FQ1,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT2FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT2FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT2FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT2FineShift_FQ1,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT3FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT3FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT3FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT3FineShift_FQ1,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT4FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT4FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT4FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT4FineShift_FQ1
                    };
                // Uses the same sixteen-slot order as Freq1, drawn from the _FQ2 fields, so an
                // index means the same channel and CT whatever frequency is read.
                case SystemFreq.Freq2:
                    return new byte[16] {

                        HeaderStruct.H4.OLDH4.Ch1ClampCT1FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT1FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT1FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT1FineShift_FQ2,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT2FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT2FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT2FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT2FineShift_FQ2,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT3FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT3FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT3FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT3FineShift_FQ2,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT4FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT4FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT4FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT4FineShift_FQ2
                    };
                // Same order again, from the _FQ3 fields.
                case SystemFreq.Freq3:
                    return new byte[16] {

                        HeaderStruct.H4.OLDH4.Ch1ClampCT1FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT1FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT1FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT1FineShift_FQ3,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT2FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT2FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT2FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT2FineShift_FQ3,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT3FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT3FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT3FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT3FineShift_FQ3,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT4FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT4FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT4FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT4FineShift_FQ3
                    };
                // Any SystemFreq value other than the three above throws, instead of returning an
                // empty or zero-filled array.
                default: throw new System.Exception("Invalid Frequency Pointer");
            }
        }
        /// <summary>
        /// Gathers the flex fine-shift bytes for the given frequency into a new twelve-byte array,
        /// four channels for each of FlexCT1 to FlexCT3. As with the clamp reader, the frequency
        /// comes from the argument and H1 is not consulted.
        /// </summary>
        public byte[] ReadFlexFineShift(SystemFreq freq) {
            switch (freq) {
                case SystemFreq.Freq1:
                    // Index = (CT − 1) × 4 + (channel − 1), as in the clamp reader but over three
                    // CTs. For example, Ch2 of FlexCT3 is at (3 − 1) × 4 + (2 − 1) = 9. The result
                    // has only twelve elements, so code that shares an index between clamp and
                    // flex arrays must stop at 11.
                    return new byte[12] {
                        HeaderStruct.H4.OLDH4.Ch1FlexCT1FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT1FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT1FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT1FineShift_FQ1,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT2FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT2FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT2FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT2FineShift_FQ1,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT3FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT3FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT3FineShift_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT3FineShift_FQ1
                    };
                case SystemFreq.Freq2:
                    return new byte[12] {
                        HeaderStruct.H4.OLDH4.Ch1FlexCT1FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT1FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT1FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT1FineShift_FQ2,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT2FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT2FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT2FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT2FineShift_FQ2,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT3FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT3FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT3FineShift_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT3FineShift_FQ2
                    };
                // Freq3 set, in the same twelve-slot order.
                case SystemFreq.Freq3:
                    return new byte[12] {
                        HeaderStruct.H4.OLDH4.Ch1FlexCT1FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT1FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT1FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT1FineShift_FQ3,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT2FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT2FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT2FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT2FineShift_FQ3,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT3FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT3FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT3FineShift_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT3FineShift_FQ3
                    };
                // An unknown frequency throws the same exception message as in the other readers.
                default: throw new System.Exception("Invalid Frequency Pointer");
            }
        }



        /// <summary>
        /// Returns the sixteen clamp gains for the given frequency as signed 16-bit values in a new
        /// array. The order is the same CT-major order as ReadClampFineShift, so index i of both
        /// arrays refers to the same channel and CT. Because short is signed, a stored gain can
        /// come back as a negative number, and the method passes it through unchanged.
        /// </summary>
        public short[] ReadClampGain(SystemFreq freq) {
            switch (freq) {
                case SystemFreq.Freq1:
                    // Index example: Ch1 of ClampCT3 is at (3 − 1) × 4 + 0 = 8.
                    return new short[16]{
                        HeaderStruct.H4.OLDH4.Ch1ClampCT1Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT1Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT1Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT1Gain_FQ1,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT2Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT2Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT2Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT2Gain_FQ1,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT3Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT3Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT3Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT3Gain_FQ1,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT4Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT4Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT4Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT4Gain_FQ1

                    };//16
                // Freq2 gains, in the identical order.
                case SystemFreq.Freq2:
                    return new short[16]{
                        HeaderStruct.H4.OLDH4.Ch1ClampCT1Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT1Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT1Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT1Gain_FQ2,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT2Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT2Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT2Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT2Gain_FQ2,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT3Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT3Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT3Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT3Gain_FQ2,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT4Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT4Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT4Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT4Gain_FQ2

                    };//16
                case SystemFreq.Freq3:
                    return new short[16]{
                        HeaderStruct.H4.OLDH4.Ch1ClampCT1Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT1Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT1Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT1Gain_FQ3,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT2Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT2Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT2Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT2Gain_FQ3,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT3Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT3Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT3Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT3Gain_FQ3,

                        HeaderStruct.H4.OLDH4.Ch1ClampCT4Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2ClampCT4Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3ClampCT4Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4ClampCT4Gain_FQ3

                    };//16
                // Throws for any frequency other than the three handled.
                default: throw new System.Exception("Invalid Frequency Pointer");
            }
        }
        /// <summary>
        /// Returns the twelve flex gains for the given frequency, FlexCT1 to FlexCT3 with four
        /// channels each. The order and indexes are the same as ReadFlexFineShift, and the
        /// frequency comes only from the argument.
        /// </summary>
        public short[] ReadFlexGain(SystemFreq freq) {
            switch (freq) {
                case SystemFreq.Freq1:
                    // Index example: Ch4 of FlexCT2 is at (2 − 1) × 4 + 3 = 7.
                    return new short[12]{
                        HeaderStruct.H4.OLDH4.Ch1FlexCT1Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT1Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT1Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT1Gain_FQ1,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT2Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT2Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT2Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT2Gain_FQ1,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT3Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT3Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT3Gain_FQ1,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT3Gain_FQ1
                    };//12
                case SystemFreq.Freq2:
                    return new short[12]{
                        HeaderStruct.H4.OLDH4.Ch1FlexCT1Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT1Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT1Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT1Gain_FQ2,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT2Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT2Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT2Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT2Gain_FQ2,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT3Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT3Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT3Gain_FQ2,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT3Gain_FQ2
                    };//12
                case SystemFreq.Freq3:
                    return new short[12]{
                        HeaderStruct.H4.OLDH4.Ch1FlexCT1Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT1Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT1Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT1Gain_FQ3,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT2Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT2Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT2Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT2Gain_FQ3,

                        HeaderStruct.H4.OLDH4.Ch1FlexCT3Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch2FlexCT3Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch3FlexCT3Gain_FQ3,
                        HeaderStruct.H4.OLDH4.Ch4FlexCT3Gain_FQ3
                    };//12
                // As in the other readers, an unknown frequency throws instead of returning an
                // empty array.
                default: throw new System.Exception("Invalid Frequency Pointer");
            }
        }
    }
}
