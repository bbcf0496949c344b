/*
 * Stores a short calibration offset into one slot of H4's OLDH4 block, where the slot depends on
 * the channel (one method per channel), the system frequency selected in H1 and the CT type
 * recorded in H1. Each method switches first on H1.SystemFreqPointer (Freq1, Freq2 or Freq3) and
 * then on a CT flag, giving 24 distinct target fields per channel and 96 across the four channels.
 * Channels 1 to 3 read the shared H1.PhaseCTFlag, while channel 4 reads its own H1.Ch4CTFlag. H1
 * must therefore hold the intended frequency and CT flag before any of these setters is called,
 * since they read it at call time and write nothing else. If either switch finds no matching case,
 * the call returns without changing anything and without reporting it.
 */
using PQProFramework.Data.HeaderStructs.TSQ;

namespace PQProFramework.Data.Info.TSQ
{
    public partial class HeadersInfoTSQ : HeadersInfoBase
    {
        #region TSQ H1 H4 W1-4

        /// <summary>
        /// Sets the CT offset in H4 depending on the Ch1 CT and system frequency
        /// </summary>
        private void SetCTCh1Offset(short value)
        {
            // The frequency in H1 chooses which group of fields is written, the _FQ1, _FQ2 or _FQ3
            // set; a SystemFreqPointer value other than the three listed cases falls out of this
            // switch and the offset is dropped.
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                // Freq1 branch: every assignment inside writes a field ending in _FQ1, so the same
                // CT type has three separate offsets, one per frequency, and writing one leaves
                // the other two untouched.
                case SystemFreq.Freq1:
                    {
                        // Channel 1 uses the phase CT flag rather than a channel-specific one, so
                        // changing PhaseCTFlag also redirects where later calls for channels 2 and
                        // 3 write.
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            // Worked case: with Freq1 selected and PhaseCTFlag equal to ClampCT1,
                            // calling SetCTCh1Offset(5) sets Ch1ClampCT1Offset_FQ1 to 5 and leaves
                            // the other 23 channel 1 slots as they were.
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch1ClampCT1Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch1ClampCT2Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch1ClampCT3Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch1ClampCT4Offset_FQ1 = value;
                                break;
                            // Flex CT types have three slots (FlexCT1 to FlexCT3) against four for
                            // clamp CTs, so the inner switch has eight cases in all, including the
                            // spare below.
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch1FlexCT1Offset_FQ1 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch1FlexCT2Offset_FQ1 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch1FlexCT3Offset_FQ1 = value;
                                break;
                            // MIVSpareCT maps to the Spare field, which carries no CT number in
                            // its name; any other flag value matches no case and nothing is
                            // written.
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch1SpareOffset_FQ1 = value;
                                break;
                        }
                        // Ends the outer case after the inner switch; C# forbids falling through
                        // into the Freq2 block, so this break is required and not just style.
                        break;
                    }
                // Freq2 branch mirrors the Freq1 one case for case, differing only in the _FQ2
                // suffix of each target field.
                case SystemFreq.Freq2:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            // Example: Freq2 with ClampCT1 and value 12 writes
                            // Ch1ClampCT1Offset_FQ2 = 12; the _FQ1 and _FQ3 clamp 1 slots keep
                            // their earlier values.
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch1ClampCT1Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch1ClampCT2Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch1ClampCT3Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch1ClampCT4Offset_FQ2 = value;
                                break;
                            // Example: Freq2 with FlexCT1 and value -3 writes Ch1FlexCT1Offset_FQ2
                            // = -3, since the offset is a signed short and negative values are
                            // stored as given.
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch1FlexCT1Offset_FQ2 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch1FlexCT2Offset_FQ2 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch1FlexCT3Offset_FQ2 = value;
                                break;
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch1SpareOffset_FQ2 = value;
                                break;
                        }
                        break;
                    }
                // Freq3 branch: same eight-way mapping onto the _FQ3 fields; no default case
                // exists, so an unlisted frequency ends the method silently.
                case SystemFreq.Freq3:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch1ClampCT1Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch1ClampCT2Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch1ClampCT3Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch1ClampCT4Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch1FlexCT1Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch1FlexCT2Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch1FlexCT3Offset_FQ3 = value;
                                break;
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch1SpareOffset_FQ3 = value;
                                break;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the CT offset in H4 depending on the Ch2 CT and system frequency
        /// </summary>
        private void SetCTCh2Offset(short value)
        {
            // Same two-level dispatch as the channel 1 setter, but every target field carries the
            // Ch2 prefix, so the two methods never write the same slot.
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    {
                        // Channel 2 also keys off PhaseCTFlag, so for one H1 state channels 1, 2
                        // and 3 all resolve to the same CT type and frequency, each in its own
                        // Ch-prefixed field.
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            // With Freq1 and ClampCT1 selected, SetCTCh2Offset(7) sets
                            // Ch2ClampCT1Offset_FQ1 to 7 only.
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch2ClampCT1Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch2ClampCT2Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch2ClampCT3Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch2ClampCT4Offset_FQ1 = value;
                                break;
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch2FlexCT1Offset_FQ1 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch2FlexCT2Offset_FQ1 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch2FlexCT3Offset_FQ1 = value;
                                break;
                            // The spare CT slot for channel 2 at the first frequency; a CT flag
                            // outside the eight handled values leaves all channel 2 fields
                            // unchanged.
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch2SpareOffset_FQ1 = value;
                                break;
                        }
                        break;
                    }
                // Freq2 branch for channel 2, writing _FQ2 fields and otherwise identical to the
                // Freq1 block above.
                case SystemFreq.Freq2:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch2ClampCT1Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch2ClampCT2Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch2ClampCT3Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch2ClampCT4Offset_FQ2 = value;
                                break;
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch2FlexCT1Offset_FQ2 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch2FlexCT2Offset_FQ2 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch2FlexCT3Offset_FQ2 = value;
                                break;
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch2SpareOffset_FQ2 = value;
                                break;
                        }
                        break;
                    }
                // Freq3 branch for channel 2; a new CT type added to CTFlag would need a case here
                // and in every other inner switch, or its offsets would be silently discarded.
                case SystemFreq.Freq3:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch2ClampCT1Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch2ClampCT2Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch2ClampCT3Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch2ClampCT4Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch2FlexCT1Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch2FlexCT2Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch2FlexCT3Offset_FQ3 = value;
                                break;
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch2SpareOffset_FQ3 = value;
                                break;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the CT offset in H4 depending on the Ch3 CT and system frequency
        /// </summary>
        private void SetCTCh3Offset(short value)
        {
            // Channel 3 follows the same pattern, writing Ch3-prefixed fields selected by the
            // current frequency and phase CT flag.
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    {
                        // Like channels 1 and 2, channel 3 reads PhaseCTFlag, so its target slot
                        // moves together with theirs whenever that flag changes.
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch3ClampCT1Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch3ClampCT2Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch3ClampCT3Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch3ClampCT4Offset_FQ1 = value;
                                break;
                            // With Freq1 and FlexCT1, SetCTCh3Offset(20) writes 20 into
                            // Ch3FlexCT1Offset_FQ1 and nothing else.
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch3FlexCT1Offset_FQ1 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch3FlexCT2Offset_FQ1 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch3FlexCT3Offset_FQ1 = value;
                                break;
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch3SpareOffset_FQ1 = value;
                                break;
                        }
                        break;
                    }
                // Freq2 branch for channel 3, mapping the eight CT types onto the _FQ2 fields.
                case SystemFreq.Freq2:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch3ClampCT1Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch3ClampCT2Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch3ClampCT3Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch3ClampCT4Offset_FQ2 = value;
                                break;
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch3FlexCT1Offset_FQ2 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch3FlexCT2Offset_FQ2 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch3FlexCT3Offset_FQ2 = value;
                                break;
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch3SpareOffset_FQ2 = value;
                                break;
                        }
                        break;
                    }
                // Freq3 branch for channel 3; the inner switch has no default, so an unmatched CT
                // flag leaves every Ch3 field unchanged.
                case SystemFreq.Freq3:
                    {
                        switch (HeaderStruct.H1.PhaseCTFlag)
                        {
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch3ClampCT1Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch3ClampCT2Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch3ClampCT3Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch3ClampCT4Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch3FlexCT1Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch3FlexCT2Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch3FlexCT3Offset_FQ3 = value;
                                break;
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch3SpareOffset_FQ3 = value;
                                break;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the CT offset in H4 depending on the Ch4 CT and system frequency
        /// </summary>
        private void SetCTCh4Offset(short value)
        {
            // Channel 4 differs from the other three setters only in the flag it reads: its inner
            // switches test H1.Ch4CTFlag, so its slot can change independently of PhaseCTFlag.
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    {
                        // Because Ch4CTFlag is read here, H1.Ch4CTFlag, not PhaseCTFlag, must hold
                        // the intended CT type before this call, or the offset lands in another
                        // CT's slot or is dropped.
                        switch (HeaderStruct.H1.Ch4CTFlag)
                        {
                            // Example: Freq1 with Ch4CTFlag set to ClampCT1 and PhaseCTFlag set to
                            // FlexCT2 writes Ch4ClampCT1Offset_FQ1; the phase flag plays no part
                            // for channel 4.
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch4ClampCT1Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch4ClampCT2Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch4ClampCT3Offset_FQ1 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch4ClampCT4Offset_FQ1 = value;
                                break;
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch4FlexCT1Offset_FQ1 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch4FlexCT2Offset_FQ1 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch4FlexCT3Offset_FQ1 = value;
                                break;
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch4SpareOffset_FQ1 = value;
                                break;
                        }
                        break;
                    }
                case SystemFreq.Freq2:
                    {
                        // Freq2 branch for channel 4, again selected by Ch4CTFlag and writing the
                        // _FQ2 fields.
                        switch (HeaderStruct.H1.Ch4CTFlag)
                        {
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch4ClampCT1Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch4ClampCT2Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch4ClampCT3Offset_FQ2 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch4ClampCT4Offset_FQ2 = value;
                                break;
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch4FlexCT1Offset_FQ2 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch4FlexCT2Offset_FQ2 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch4FlexCT3Offset_FQ2 = value;
                                break;
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch4SpareOffset_FQ2 = value;
                                break;
                        }
                        break;
                    }
                case SystemFreq.Freq3:
                    {
                        // Freq3 branch for channel 4; together with the two above it covers the
                        // same 24 slot combinations as each of the other channels.
                        switch (HeaderStruct.H1.Ch4CTFlag)
                        {
                            case CTFlag.ClampCT1: HeaderStruct.H4.OLDH4.Ch4ClampCT1Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT2: HeaderStruct.H4.OLDH4.Ch4ClampCT2Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT3: HeaderStruct.H4.OLDH4.Ch4ClampCT3Offset_FQ3 = value;
                                break;
                            case CTFlag.ClampCT4: HeaderStruct.H4.OLDH4.Ch4ClampCT4Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT1: HeaderStruct.H4.OLDH4.Ch4FlexCT1Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT2: HeaderStruct.H4.OLDH4.Ch4FlexCT2Offset_FQ3 = value;
                                break;
                            case CTFlag.FlexCT3: HeaderStruct.H4.OLDH4.Ch4FlexCT3Offset_FQ3 = value;
                                break;
                            // Spare CT slot for channel 4 at the third frequency; like every other
                            // case here it overwrites any offset previously stored in that field.
                            case CTFlag.MIVSpareCT: HeaderStruct.H4.OLDH4.Ch4SpareOffset_FQ3 = value;
                                break;
                        }
                        // Leaves the Freq3 case; after it the method returns with no value, so
                        // callers cannot tell whether a slot was actually written.
                        break;
                    }
            }
        }
        #endregion
    }
}
