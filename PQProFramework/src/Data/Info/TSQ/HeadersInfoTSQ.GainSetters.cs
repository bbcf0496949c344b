#define FLEXIBLE_PRZ_ENABLED
using PQProFramework.Data.HeaderStructs.TSQ;
using Microsoft.VisualBasic;
using PQProFramework.Data.HeaderStructs;

namespace PQProFramework.Data.Info.TSQ
{
    public partial class HeadersInfoTSQ:HeadersInfoBase
    {

        private void SetCTCh1Gain(short value)
        {
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    switch (HeaderStruct.H1.PhaseCTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT1Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT2Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT3Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT4Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch1FlexCT1Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch1FlexCT2Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch1FlexCT3Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch1SpareGain_FQ1 = (short)value;
                            break;
                    }
                    break;
                case SystemFreq.Freq2:
                    switch (HeaderStruct.H1.PhaseCTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT1Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT2Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT3Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT4Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch1FlexCT1Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch1FlexCT2Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch1FlexCT3Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch1SpareGain_FQ2 = (short)value;
                            break;
                    }
                    break;
                case SystemFreq.Freq3:
                    switch (HeaderStruct.H1.PhaseCTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT1Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT2Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT3Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch1ClampCT4Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch1FlexCT1Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch1FlexCT2Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch1FlexCT3Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch1SpareGain_FQ3 = (short)value;
                            break;
                    }
                    break;
            }
        }
        private void SetCTCh2Gain(short value)
        {
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    switch (HeaderStruct.H1.PhaseCTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT1Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT2Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT3Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT4Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch2FlexCT1Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch2FlexCT2Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch2FlexCT3Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch2SpareGain_FQ1 = (short)value;
                            break;
                    }
                    break;
                case SystemFreq.Freq2:
                    switch (HeaderStruct.H1.PhaseCTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT1Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT2Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT3Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT4Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch2FlexCT1Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch2FlexCT2Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch2FlexCT3Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch2SpareGain_FQ2 = (short)value;
                            break;
                    }
                    break;
                case SystemFreq.Freq3:
                    switch (HeaderStruct.H1.PhaseCTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT1Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT2Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT3Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch2ClampCT4Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch2FlexCT1Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch2FlexCT2Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch2FlexCT3Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch2SpareGain_FQ3 = (short)value;
                            break;
                    }
                    break;
            }
        }
        private void SetCTCh3Gain(short value)
        {
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    switch (HeaderStruct.H1.PhaseCTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT1Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT2Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT3Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT4Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch3FlexCT1Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch3FlexCT2Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch3FlexCT3Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch3SpareGain_FQ1 = (short)value;
                            break;
                    }
                    break;
                case SystemFreq.Freq2:
                    switch (HeaderStruct.H1.PhaseCTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT1Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT2Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT3Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT4Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch3FlexCT1Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch3FlexCT2Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch3FlexCT3Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch3SpareGain_FQ2 = (short)value;
                            break;
                    }
                    break;
                case SystemFreq.Freq3:
                    switch (HeaderStruct.H1.PhaseCTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT1Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT2Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT3Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch3ClampCT4Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch3FlexCT1Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch3FlexCT2Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch3FlexCT3Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch3SpareGain_FQ3 = (short)value;
                            break;
                    }
                    break;
            }
        }
        private void SetCTCh4Gain(short value)
        {
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    switch (HeaderStruct.H1.Ch4CTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT1Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT2Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT3Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT4Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch4FlexCT1Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch4FlexCT2Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch4FlexCT3Gain_FQ1 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch4SpareGain_FQ1 = (short)value;
                            break;
                    }
                    break;
                case SystemFreq.Freq2:
                    switch (HeaderStruct.H1.Ch4CTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT1Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT2Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT3Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT4Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch4FlexCT1Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch4FlexCT2Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch4FlexCT3Gain_FQ2 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch4SpareGain_FQ2 = (short)value;
                            break;
                    }
                    break;
                case SystemFreq.Freq3:
                    switch (HeaderStruct.H1.Ch4CTFlag)
                    {
                        case CTFlag.ClampCT1:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT1Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.ClampCT2:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT2Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.Tinwhisker50A_Flex25to2500A:
                            break;
                        case CTFlag.ClampCT3:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT3Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.ClampCT4:
                            HeaderStruct.H4.OLDH4.Ch4ClampCT4Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT1:
                            HeaderStruct.H4.OLDH4.Ch4FlexCT1Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT2:
                            HeaderStruct.H4.OLDH4.Ch4FlexCT2Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.FlexCT3:
                            HeaderStruct.H4.OLDH4.Ch4FlexCT3Gain_FQ3 = (short)value;
                            break;
                        case CTFlag.MIVSpareCT:
                            HeaderStruct.H4.OLDH4.Ch4SpareGain_FQ3 = (short)value;
                            break;
                    }
                    break;
            }
        }
#if FLEXIBLE_PRZ_ENABLED
        public void SetCTOffset(Channel channel, short value)
        {
            switch (channel)
            {
                case Channel.Ch1:
                    SetCTCh1Offset(value);
                    break;
                case Channel.Ch2:
                    SetCTCh2Offset(value);
                    break;
                case Channel.Ch3:
                    SetCTCh3Offset(value);
                    break;
                case Channel.Ch4:
                    SetCTCh4Offset(value);
                    break;
            }
        }
#endif


    }

}
