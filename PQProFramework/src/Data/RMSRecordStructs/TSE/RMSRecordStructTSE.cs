/*
 * Maps one fixed 224-byte little-endian RMS record onto named fields by explicit byte offsets, and
 * supplies factors for turning raw voltage and current counts into values. Voltages, THD and
 * unbalance are 16-bit, while currents and power are 32-bit; real power is signed and apparent
 * power unsigned. Several offset ranges, such as 72 to 83 and 90 to 119, carry no field and are
 * not read through this struct.
 */
using System;
using System.Runtime.InteropServices;
using PQProFramework.Helpers;

namespace PQProFramework.Data.RMSRecordStructs.TSE
{
    [StructLayout(LayoutKind.Explicit, Size = 224, Pack = 1)]
    [Endianness(Endianness.LittleEndian)]
    public struct RMSRecordStructTSE
    {
        [FieldOffset(0)]
        public UInt16 ACVoltageCh1Min;

        [FieldOffset(2)]
        public UInt16 ACVoltageCh1Max;

        [FieldOffset(4)]
        public UInt16 ACVoltageCh1Avg;

        [FieldOffset(6)]
        public UInt16 ACVoltageCh2Min;

        [FieldOffset(8)]
        public UInt16 ACVoltageCh2Max;

        [FieldOffset(10)]
        public UInt16 ACVoltageCh2Avg;

        [FieldOffset(12)]
        public UInt16 ACVoltageCh3Min;

        [FieldOffset(14)]
        public UInt16 ACVoltageCh3Max;

        [FieldOffset(16)]
        public UInt16 ACVoltageCh3Avg;

        /// <summary>
        /// Currents take four bytes each, so the Min/Max/Avg of channels 1 and 2 fill bytes 18 to
        /// 41. Channels 3 and 4 sit apart at bytes 194 to 217.
        /// </summary>
        [FieldOffset(18)]
        public UInt32 ACCurrentCh1Min;

        [FieldOffset(22)]
        public UInt32 ACCurrentCh1Max;

        [FieldOffset(26)]
        public UInt32 ACCurrentCh1Avg;

        [FieldOffset(30)]
        public UInt32 ACCurrentCh2Min;

        [FieldOffset(34)]
        public UInt32 ACCurrentCh2Max;

        [FieldOffset(38)]
        public UInt32 ACCurrentCh2Avg;

        /// <summary>
        /// The order here is Max, Min, Avg, unlike the Min, Max, Avg order of the voltage fields,
        /// so match by name and not by position.
        /// </summary>
        [FieldOffset(42)]
        public UInt16 PeriodCountMax;

        [FieldOffset(44)]
        public UInt16 PeriodCountMin;

        [FieldOffset(46)]
        public UInt16 PeriodCountAvg;

        [FieldOffset(48)]
        public Int32 RealPowerCh1;

        [FieldOffset(52)]
        public Int32 RealPowerCh2;

        [FieldOffset(56)]
        public Int32 RealPowerCh3;

        [FieldOffset(60)]
        public UInt32 ApparentPowerCh1;

        [FieldOffset(64)]
        public UInt32 ApparentPowerCh2;

        [FieldOffset(68)]
        public UInt32 ApparentPowerCh3;

        /// <summary>
        /// Power factors are signed 16-bit values at 84 to 89, after a gap following apparent
        /// power.
        /// </summary>
        [FieldOffset(84)]
        public Int16 PowerFactorCh1;

        [FieldOffset(86)]
        public Int16 PowerFactorCh2;

        [FieldOffset(88)]
        public Int16 PowerFactorCh3;

        [FieldOffset(120)]
        public UInt16 FileNumber;

        [FieldOffset(128)]
        public UInt16 LLV12Min;

        [FieldOffset(130)]
        public UInt16 LLV12Max;

        [FieldOffset(132)]
        public UInt16 LLV12Avg;

        [FieldOffset(134)]
        public UInt16 LLV23Min;

        [FieldOffset(136)]
        public UInt16 LLV23Max;

        [FieldOffset(138)]
        public UInt16 LLV23Avg;

        [FieldOffset(140)]
        public UInt16 LLV31Min;

        [FieldOffset(142)]
        public UInt16 LLV31Max;

        [FieldOffset(144)]
        public UInt16 LLV31Avg;

        [FieldOffset(146)]
        public UInt16 THDVCh1Min;

        [FieldOffset(148)]
        public UInt16 THDVCh1Max;

        [FieldOffset(150)]
        public UInt16 THDVCh1Avg;

        [FieldOffset(152)]
        public UInt16 THDICh1Min;

        [FieldOffset(154)]
        public UInt16 THDICh1Max;

        [FieldOffset(156)]
        public UInt16 THDICh1Avg;

        [FieldOffset(158)]
        public UInt16 THDVCh2Min;

        [FieldOffset(160)]
        public UInt16 THDVCh2Max;

        [FieldOffset(162)]
        public UInt16 THDVCh2Avg;

        [FieldOffset(164)]
        public UInt16 THDICh2Min;

        [FieldOffset(166)]
        public UInt16 THDICh2Max;

        [FieldOffset(168)]
        public UInt16 THDICh2Avg;

        [FieldOffset(170)]
        public UInt16 THDVCh3Min;

        [FieldOffset(172)]
        public UInt16 THDVCh3Max;

        [FieldOffset(174)]
        public UInt16 THDVCh3Avg;

        [FieldOffset(176)]
        public UInt16 THDICh3Min;

        [FieldOffset(178)]
        public UInt16 THDICh3Max;

        [FieldOffset(180)]
        public UInt16 THDICh3Avg;

        /// <summary>
        /// The unbalance groups are stored as Min, Avg, Max.
        /// </summary>
        [FieldOffset(182)]
        public UInt16 VoltageUnbalanceMin;

        [FieldOffset(184)]
        public UInt16 VoltageUnbalanceAvg;

        [FieldOffset(186)]
        public UInt16 VoltageUnbalanceMax;

        [FieldOffset(188)]
        public UInt16 CurrentUnbalanceMin;

        [FieldOffset(190)]
        public UInt16 CurrentUnbalanceAvg;

        [FieldOffset(192)]
        public UInt16 CurrentUnbalanceMax;

        [FieldOffset(194)]
        public UInt32 ACCurrentCh3Min;

        [FieldOffset(198)]
        public UInt32 ACCurrentCh3Max;

        [FieldOffset(202)]
        public UInt32 ACCurrentCh3Avg;

        [FieldOffset(206)]
        public UInt32 ACCurrentCh4Min;

        [FieldOffset(210)]
        public UInt32 ACCurrentCh4Max;

        [FieldOffset(214)]
        public UInt32 ACCurrentCh4Avg;

        /// <summary>
        /// A single byte at 218 that selects the factor in GetCurrentFactor. The bytes after it, up
        /// to the declared size of 224, have no field.
        /// </summary>
        [FieldOffset(218)]
        public Byte CurrentScaling;

        /// <summary>
        /// Returns the constant 16 whatever the record holds.
        /// </summary>
        public float GetVoltageFactor()
        {
            return 8f * 2;
        }

        public float GetCurrentFactor()
        {
            float factor = 1;

            // Codes 1 to 12 each map to a factor, and some codes share one (4 and 7 both give
            // 0.3). Any other code, including 0, keeps the default of 1. Example: CurrentScaling 6
            // gives 3.0.
            switch (CurrentScaling)
            {
                case 1: factor = 0.01f; break;
                case 2: factor = 0.1f; break;
                case 3: factor = 0.2f; break;
                case 4: factor = 0.3f; break;
                case 5: factor = 1.0f; break;
                case 6: factor = 3.0f; break;
                case 7: factor = 0.3f; break;
                case 8: factor = 1.0f; break;
                case 9: factor = 3.0f; break;
                case 10: factor = 0.02f; break;
                case 11: factor = 0.2f; break;
                case 12: factor = 2.0f; break;
            }

            return factor;
        }
    }
}
