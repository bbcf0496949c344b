/*
 * Maps a TSQ real-time data response onto fixed byte offsets, so the received bytes can be read
 * field by field. Channels 1 to 3 each take a 40-byte block of DC, AC, angle and THD values, with
 * unmapped gaps inside each block. From byte 169 the same bytes can be read either as
 * main-application data or as meter-application data, and the common fields resume at 233. The
 * last field lies well beyond the device fields, at offset 500.
 */
using System;
using System.Runtime.InteropServices;
using PQProFramework.Data;
using PQProFramework.Communication.Data.Text;
using PQProFramework.Data.RMSRecordStructs.TSQ;

namespace PQProFramework.Communication.Data.ResponseStructs.TSQ
{
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct RealTimeDataResponseStructTSQ
    {

        #region C - Common Fields

        [FieldOffset(0)]
        public byte R;

        /// <summary>
        /// Takes three bytes, offsets 1 to 3, so the Int32 fields can start at offset 4.
        /// </summary>
        [FieldOffset(1)]
        public ThreeByteUInt RecordNumber;

        /// <summary>
        /// Min, max and average period counts sit back to back at 4, 8 and 12, ending at byte 15.
        /// </summary>
        [FieldOffset(4)]
        public Int32 PeriodCountMin;

        [FieldOffset(8)]
        public Int32 PeriodCountMax;

        [FieldOffset(12)]
        public Int32 PeriodCountAvg;

        /// <summary>
        /// One byte at 16 whose bits, defined by PowerFlag, mark the leading channels and the
        /// total; it pushes the power block onto odd offsets.
        /// </summary>
        [FieldOffset(16)]
        public PowerFlag PowerFlag;


        /// <summary>
        /// Real and reactive power alternate per channel at 8 bytes per channel, so channel 4's
        /// reactive value ends at byte 48; bytes 49 to 52 are not mapped.
        /// </summary>
        [FieldOffset(17)]
        public Int32 RealPowerCh1;

        [FieldOffset(21)]
        public Int32 ReactivePowerCh1;

        [FieldOffset(25)]
        public Int32 RealPowerCh2;

        [FieldOffset(29)]
        public Int32 ReactivePowerCh2;

        [FieldOffset(33)]
        public Int32 RealPowerCh3;

        [FieldOffset(37)]
        public Int32 ReactivePowerCh3;

        [FieldOffset(41)]
        public Int32 RealPowerCh4;

        [FieldOffset(45)]
        public Int32 ReactivePowerCh4;

        /// <summary>
        /// Each channel block starts 40 bytes after the previous one (53, 93, 133) and has unmapped
        /// gaps, for example 55 to 58 here; channel 4's block continues the pattern at 169 + 4 =
        /// 173 inside MainApplicationData.
        /// </summary>
        [FieldOffset(53)]
        public Int16 DCVoltageCh1;

        [FieldOffset(59)]
        public UInt16 ACVoltageCh1;

        [FieldOffset(61)]
        public Int16 AngleVoltageCh1;


        /// <summary>
        /// THD fields leave gaps too: bytes 63 to 66 before THDVCh1 and 69 to 72 after it.
        /// </summary>
        [FieldOffset(67)]
        public UInt16 THDVCh1;

        [FieldOffset(73)]
        public Int16 DCCurrentCh1;

        [FieldOffset(79)]
        public UInt16 ACCurrentCh1;

        [FieldOffset(81)]
        public Int16 AngleCurrentCh1;

        [FieldOffset(87)]
        public UInt16 THDICh1;

        [FieldOffset(93)]
        public Int16 DCVoltageCh2;

        [FieldOffset(99)]
        public UInt16 ACVoltageCh2;

        [FieldOffset(101)]
        public Int16 AngleVoltageCh2;


        [FieldOffset(107)]
        public UInt16 THDVCh2;

        [FieldOffset(113)]
        public Int16 DCCurrentCh2;

        [FieldOffset(119)]
        public UInt16 ACCurrentCh2;

        [FieldOffset(121)]
        public Int16 AngleCurrentCh2;

        [FieldOffset(127)]
        public UInt16 THDICh2;

        [FieldOffset(133)]
        public Int16 DCVoltageCh3;

        [FieldOffset(139)]
        public UInt16 ACVoltageCh3;

        [FieldOffset(141)]
        public Int16 AngleVoltageCh3;


        [FieldOffset(147)]
        public UInt16 THDVCh3;

        [FieldOffset(153)]
        public Int16 DCCurrentCh3;

        [FieldOffset(159)]
        public UInt16 ACCurrentCh3;

        [FieldOffset(161)]
        public Int16 AngleCurrentCh3;

        [FieldOffset(167)]
        public UInt16 THDICh3;

        #endregion

        #region TSQ - Main Application Fields

        /// <summary>
        /// Both sub-structs start at 169 and overlap, so one set of bytes is read through whichever
        /// view fits, and writing a field in one view changes the bytes the other reads. The main
        /// data reaches byte 232 (FlickerPLTV3 at 169 + 62), just before PresentTime.
        /// </summary>
        [FieldOffset(169)]
        public RealTimeDataTSQMainData MainApplicationData;

        #endregion

        #region TSQ - Meter Application Fields

        /// <summary>
        /// The meter fields end at 169 + 55 = 224, so bytes 225 to 232 are read only through the
        /// main view.
        /// </summary>
        [FieldOffset(169)]
        public RealTimeDataTSQMeterData MeterApplicationData;

        #endregion
       
        #region C - Common Fields (continued)

        /// <summary>
        /// Seven-byte slot, bytes 233 to 239, before the battery reading at 240.
        /// </summary>
        [FieldOffset(233)]
        public DateStruct PresentTime; // Time stamp of sample

        [FieldOffset(240)]
        public Int16 BatteryVoltage;

        [FieldOffset(242)]
        public Int16 Vps;

        /// <summary>
        /// Sixteen Int16 values follow in pairs per voltage and current channel, from byte 244 to
        /// 275, with channel 4 placed after channel 3.
        /// </summary>
        [FieldOffset(244)]
        public Int16 V1A;

        [FieldOffset(246)]
        public Int16 V1B;

        [FieldOffset(248)]
        public Int16 V2A;

        [FieldOffset(250)]
        public Int16 V2B;

        [FieldOffset(252)]
        public Int16 V3A;

        [FieldOffset(254)]
        public Int16 V3B;

        [FieldOffset(256)]
        public Int16 I1A;

        [FieldOffset(258)]
        public Int16 I1B;

        [FieldOffset(260)]
        public Int16 I2A;

        [FieldOffset(262)]
        public Int16 I2B;

        [FieldOffset(264)]
        public Int16 I3A;

        [FieldOffset(266)]
        public Int16 I3B;

        [FieldOffset(268)]
        public Int16 V4A;

        [FieldOffset(270)]
        public Int16 V4B;

        [FieldOffset(272)]
        public Int16 I4A;

        [FieldOffset(274)]
        public Int16 I4B;

        [FieldOffset(276)]
        public Int16 PST1_Inst;

        [FieldOffset(278)]
        public Int16 PST2_Inst;

        [FieldOffset(280)]
        public Int16 PST3_Inst;

        /// <summary>
        /// Three UInt32 values at 282, 286 and 290.
        /// </summary>
        [FieldOffset(282)]
        public UInt32 PLLAvgError;

        [FieldOffset(286)]
        public UInt32 PLLError;

        [FieldOffset(290)]
        public UInt32 PLLComp;

        /// <summary>
        /// Apparent power for channels 1 to 4 ends at byte 309; bytes 310 to 314 are not mapped.
        /// </summary>
        [FieldOffset(294)]
        public int ApparentPowerCh1;

        [FieldOffset(298)]
        public int ApparentPowerCh2;

        [FieldOffset(302)]
        public int ApparentPowerCh3;

        [FieldOffset(306)]
        public int ApparentPowerCh4;

        /// <summary>
        /// Nine-byte slot, bytes 315 to 323, before the timer counter at 324.
        /// </summary>
        [FieldOffset(315)]
        public DateStruct3 GPSTime;

        [FieldOffset(324)]
        public UInt32 TIMER3_COUNTER;

        /// <summary>
        /// Lies far past the counter's last byte at 327, so bytes 328 to 499 stay unmapped and the
        /// struct spans at least 500 bytes plus this field.
        /// </summary>
        [FieldOffset(500)]
        public DateStruct3 ReceiveTime; // Time when the response was decoded in PQPro

        #endregion

    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct RealTimeDataTSQMainData
    {

        [FieldOffset(4)]
        public Int16 DCVoltageCh4;

        [FieldOffset(10)]
        public UInt16 ACVoltageCh4;

        [FieldOffset(12)]
        public Int16 AngleVoltageCh4;

        [FieldOffset(18)]
        public UInt16 THDVCh4;

        [FieldOffset(24)]
        public Int16 DCCurrentCh4;

        [FieldOffset(30)]
        public UInt16 ACCurrentCh4;

        [FieldOffset(32)]
        public Int16 AngleCurrentCh4;

        [FieldOffset(38)]
        public UInt16 THDICh4;

        [FieldOffset(44)]
        public UInt16 VoltageUnbalance;

        [FieldOffset(50)]
        public UInt16 CurrentUnbalance;

        [FieldOffset(52)]
        public UInt16 FlickerPSTV1;

        [FieldOffset(54)]
        public UInt16 FlickerPLTV1;

        [FieldOffset(56)]
        public UInt16 FlickerPSTV2;

        [FieldOffset(58)]
        public UInt16 FlickerPLTV2;

        [FieldOffset(60)]
        public UInt16 FlickerPSTV3;

        [FieldOffset(62)]
        public UInt16 FlickerPLTV3;

    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct RealTimeDataTSQMeterData
    {

        [FieldOffset(0)]
        public UInt16 PulseCount;
        

        [FieldOffset(2)]
        public Int64 WattSecondsCh1;

        [FieldOffset(10)]
        public Int64 VASecondsCh1;

        [FieldOffset(18)]
        public Int64 WattSecondsCh2;

        [FieldOffset(26)]
        public Int64 VASecondsCh2;

        [FieldOffset(34)]
        public Int64 WattSecondsCh3;

        [FieldOffset(42)]
        public Int64 VASecondsCh3;


        [FieldOffset(50)]
        public UInt16 ACCurrentCh4;

        [FieldOffset(52)]
        public UInt16 Ch4Scaling;

        [FieldOffset(54)]
        public Byte SDCardSize;

        [FieldOffset(55)]
        public Byte MeterFlag;

    }

}
