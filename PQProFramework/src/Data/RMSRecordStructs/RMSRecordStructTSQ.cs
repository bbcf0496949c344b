/*
 * Maps a fixed 512-byte TSQ RMS record onto named fields through explicit byte offsets with
 * one-byte packing, so each field sits at exactly its listed offset. The layout runs from the
 * header and period counts, through per-channel power and four identical 40-byte channel blocks,
 * to unbalance, flicker, the record time, per-channel A/B values, PLL values, apparent power, GPS
 * data and transient values. Some byte ranges between fields belong to no field and are skipped.
 */
using System.Runtime.InteropServices;

namespace PQProFramework.Data.RMSRecordStructs
{
	namespace TSQ
	{
		/// <summary>
		/// Size 512 fixes the struct length even though the last mapped field ends at byte 493;
		/// offsets, not declaration order, decide placement, so reordering fields does not move
		/// them.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 512)]
		public struct RMSRecordStructTSQ
		{
			[FieldOffset(0)]
			public byte R;

			/// <summary>
			/// RecordNumber fills bytes 1 to 3, since the next field starts at 4.
			/// </summary>
			[FieldOffset(1)]
			public ThreeByteUInt RecordNumber;

			[FieldOffset(4)]
			public uint PeriodCountMin;

			[FieldOffset(8)]
			public uint PeriodCountMax;

			[FieldOffset(12)]
			public uint PeriodCountAvg;

			/// <summary>
			/// PowerFlag has only byte 16 before the first power value at 17, so it is at most one
			/// byte wide.
			/// </summary>
			[FieldOffset(16)]
			public PowerFlag PowerFlag;

			/// <summary>
			/// Eight signed 4-byte values from here on alternate real and reactive power for
			/// channels 1 to 4, starting at odd offsets (17, 21, ...) and ending at byte 48.
			/// </summary>
			[FieldOffset(17)]
			public int RealPowerCh1;

			[FieldOffset(21)]
			public int ReactivePowerCh1;

			[FieldOffset(25)]
			public int RealPowerCh2;

			[FieldOffset(29)]
			public int ReactivePowerCh2;

			[FieldOffset(33)]
			public int RealPowerCh3;

			[FieldOffset(37)]
			public int ReactivePowerCh3;

			[FieldOffset(41)]
			public int RealPowerCh4;

			[FieldOffset(45)]
			public int ReactivePowerCh4;

			/// <summary>
			/// The channel 1 block spans bytes 49 to 88 and holds twenty 2-byte values: DC voltage,
			/// AC voltage, voltage angle, voltage THD, DC current, AC current, current angle and
			/// current THD. The DC and angle values are signed and the rest unsigned. Channels 2 to
			/// 4 repeat this block at +40 bytes each, for example DCVoltageCh2Min = 49 + 40 = 89.
			/// </summary>
			[FieldOffset(49)]
			public short DCVoltageCh1Min;

			[FieldOffset(51)]
			public short DCVoltageCh1Max;

			[FieldOffset(53)]
			public short DCVoltageCh1Avg;

			[FieldOffset(55)]
			public ushort ACVoltageCh1Min;

			[FieldOffset(57)]
			public ushort ACVoltageCh1Max;

			[FieldOffset(59)]
			public ushort ACVoltageCh1Avg;

			[FieldOffset(61)]
			public short AngleVoltageCh1;

			[FieldOffset(63)]
			public ushort THDVCh1Min;

			[FieldOffset(65)]
			public ushort THDVCh1Max;

			[FieldOffset(67)]
			public ushort THDVCh1Avg;

			[FieldOffset(69)]
			public short DCCurrentCh1Min;

			[FieldOffset(71)]
			public short DCCurrentCh1Max;

			[FieldOffset(73)]
			public short DCCurrentCh1Avg;

			[FieldOffset(75)]
			public ushort ACCurrentCh1Min;

			[FieldOffset(77)]
			public ushort ACCurrentCh1Max;

			[FieldOffset(79)]
			public ushort ACCurrentCh1Avg;

			[FieldOffset(81)]
			public short AngleCurrentCh1;

			[FieldOffset(83)]
			public ushort THDICh1Min;

			[FieldOffset(85)]
			public ushort THDICh1Max;

			[FieldOffset(87)]
			public ushort THDICh1Avg;

			/// <summary>
			/// Channel 2 block, bytes 89 to 128.
			/// </summary>
			[FieldOffset(89)]
			public short DCVoltageCh2Min;

			[FieldOffset(91)]
			public short DCVoltageCh2Max;

			[FieldOffset(93)]
			public short DCVoltageCh2Avg;

			[FieldOffset(95)]
			public ushort ACVoltageCh2Min;

			[FieldOffset(97)]
			public ushort ACVoltageCh2Max;

			[FieldOffset(99)]
			public ushort ACVoltageCh2Avg;

			[FieldOffset(101)]
			public short AngleVoltageCh2;

			[FieldOffset(103)]
			public ushort THDVCh2Min;

			[FieldOffset(105)]
			public ushort THDVCh2Max;

			[FieldOffset(107)]
			public ushort THDVCh2Avg;

			[FieldOffset(109)]
			public short DCCurrentCh2Min;

			[FieldOffset(111)]
			public short DCCurrentCh2Max;

			[FieldOffset(113)]
			public short DCCurrentCh2Avg;

			[FieldOffset(115)]
			public ushort ACCurrentCh2Min;

			[FieldOffset(117)]
			public ushort ACCurrentCh2Max;

			[FieldOffset(119)]
			public ushort ACCurrentCh2Avg;

			[FieldOffset(121)]
			public short AngleCurrentCh2;

			[FieldOffset(123)]
			public ushort THDICh2Min;

			[FieldOffset(125)]
			public ushort THDICh2Max;

			[FieldOffset(127)]
			public ushort THDICh2Avg;

			/// <summary>
			/// Channel 3 block, bytes 129 to 168.
			/// </summary>
			[FieldOffset(129)]
			public short DCVoltageCh3Min;

			[FieldOffset(131)]
			public short DCVoltageCh3Max;

			[FieldOffset(133)]
			public short DCVoltageCh3Avg;

			[FieldOffset(135)]
			public ushort ACVoltageCh3Min;

			[FieldOffset(137)]
			public ushort ACVoltageCh3Max;

			[FieldOffset(139)]
			public ushort ACVoltageCh3Avg;

			[FieldOffset(141)]
			public short AngleVoltageCh3;

			[FieldOffset(143)]
			public ushort THDVCh3Min;

			[FieldOffset(145)]
			public ushort THDVCh3Max;

			[FieldOffset(147)]
			public ushort THDVCh3Avg;

			[FieldOffset(149)]
			public short DCCurrentCh3Min;

			[FieldOffset(151)]
			public short DCCurrentCh3Max;

			[FieldOffset(153)]
			public short DCCurrentCh3Avg;

			[FieldOffset(155)]
			public ushort ACCurrentCh3Min;

			[FieldOffset(157)]
			public ushort ACCurrentCh3Max;

			[FieldOffset(159)]
			public ushort ACCurrentCh3Avg;

			[FieldOffset(161)]
			public short AngleCurrentCh3;

			[FieldOffset(163)]
			public ushort THDICh3Min;

			[FieldOffset(165)]
			public ushort THDICh3Max;

			[FieldOffset(167)]
			public ushort THDICh3Avg;

			/// <summary>
			/// Channel 4 block, bytes 169 to 208, ending just before the unbalance values at 209.
			/// </summary>
			[FieldOffset(169)]
			public short DCVoltageCh4Min;

			[FieldOffset(171)]
			public short DCVoltageCh4Max;

			[FieldOffset(173)]
			public short DCVoltageCh4Avg;

			[FieldOffset(175)]
			public ushort ACVoltageCh4Min;

			[FieldOffset(177)]
			public ushort ACVoltageCh4Max;

			[FieldOffset(179)]
			public ushort ACVoltageCh4Avg;

			[FieldOffset(181)]
			public short AngleVoltageCh4;

			[FieldOffset(183)]
			public ushort THDVCh4Min;

			[FieldOffset(185)]
			public ushort THDVCh4Max;

			[FieldOffset(187)]
			public ushort THDVCh4Avg;

			[FieldOffset(189)]
			public short DCCurrentCh4Min;

			[FieldOffset(191)]
			public short DCCurrentCh4Max;

			[FieldOffset(193)]
			public short DCCurrentCh4Avg;

			[FieldOffset(195)]
			public ushort ACCurrentCh4Min;

			[FieldOffset(197)]
			public ushort ACCurrentCh4Max;

			[FieldOffset(199)]
			public ushort ACCurrentCh4Avg;

			[FieldOffset(201)]
			public short AngleCurrentCh4;

			[FieldOffset(203)]
			public ushort THDICh4Min;

			[FieldOffset(205)]
			public ushort THDICh4Max;

			[FieldOffset(207)]
			public ushort THDICh4Avg;

			/// <summary>
			/// Voltage then current unbalance, each as min, max and avg unsigned 2-byte values,
			/// bytes 209 to 220.
			/// </summary>
			[FieldOffset(209)]
			public ushort VoltageUnbalanceMin;

			[FieldOffset(211)]
			public ushort VoltageUnbalanceMax;

			[FieldOffset(213)]
			public ushort VoltageUnbalanceAvg;

			[FieldOffset(215)]
			public ushort CurrentUnbalanceMin;

			[FieldOffset(217)]
			public ushort CurrentUnbalanceMax;

			[FieldOffset(219)]
			public ushort CurrentUnbalanceAvg;

			/// <summary>
			/// Short-term and long-term flicker alternate for V1 to V3, six 2-byte values ending at
			/// byte 232.
			/// </summary>
			[FieldOffset(221)]
			public ushort FlickerPSTV1;

			[FieldOffset(223)]
			public ushort FlickerPLTV1;

			[FieldOffset(225)]
			public ushort FlickerPSTV2;

			[FieldOffset(227)]
			public ushort FlickerPLTV2;

			[FieldOffset(229)]
			public ushort FlickerPSTV3;

			[FieldOffset(231)]
			public ushort FlickerPLTV3;

			/// <summary>
			/// RecordTime has bytes 233 to 239 before BatteryVoltage at 240, so a larger DateStruct
			/// would overlap it.
			/// </summary>
			[FieldOffset(233)]
			public DateStruct RecordTime;

			[FieldOffset(240)]
			public ushort BatteryVoltage;

			[FieldOffset(242)]
			public ushort Vps;

			/// <summary>
			/// Sixteen signed 2-byte A/B pairs run in the order V1 to V3, I1 to I3, then V4 and I4,
			/// bytes 244 to 275; channel 4 comes after the channel 3 currents, not after V3.
			/// </summary>
			[FieldOffset(244)]
			public short V1A;

			[FieldOffset(246)]
			public short V1B;

			[FieldOffset(248)]
			public short V2A;

			[FieldOffset(250)]
			public short V2B;

			[FieldOffset(252)]
			public short V3A;

			[FieldOffset(254)]
			public short V3B;

			[FieldOffset(256)]
			public short I1A;

			[FieldOffset(258)]
			public short I1B;

			[FieldOffset(260)]
			public short I2A;

			[FieldOffset(262)]
			public short I2B;

			[FieldOffset(264)]
			public short I3A;

			[FieldOffset(266)]
			public short I3B;

			[FieldOffset(268)]
			public short V4A;

			[FieldOffset(270)]
			public short V4B;

			[FieldOffset(272)]
			public short I4A;

			[FieldOffset(274)]
			public short I4B;

			[FieldOffset(276)]
			public short PST1_Inst;

			[FieldOffset(278)]
			public short PST2_Inst;

			[FieldOffset(280)]
			public short PST3_Inst;

			/// <summary>
			/// Three unsigned 4-byte PLL values, bytes 282 to 293.
			/// </summary>
			[FieldOffset(282)]
			public uint PLLAvgError;

			[FieldOffset(286)]
			public uint PLLError;

			[FieldOffset(290)]
			public uint PLLComp;

			/// <summary>
			/// Apparent power is unsigned, unlike the signed real and reactive values, and spans
			/// bytes 294 to 309.
			/// </summary>
			[FieldOffset(294)]
			public uint ApparentPowerCh1;

			[FieldOffset(298)]
			public uint ApparentPowerCh2;

			[FieldOffset(302)]
			public uint ApparentPowerCh3;

			[FieldOffset(306)]
			public uint ApparentPowerCh4;

			/// <summary>
			/// Bytes 310 to 313 belong to no field; GPSTime then has bytes 314 to 322, at most
			/// nine, before GPS_PPS.
			/// </summary>
			[FieldOffset(314)]
			public RMSGPSDateStruct GPSTime;

			[FieldOffset(323)]
			public uint GPS_PPS;

			/// <summary>
			/// Bytes 327 to 338, after GPS_PPS, belong to no field.
			/// </summary>
			[FieldOffset(339)]
			public GPSMode GPSMode;

			[FieldOffset(340)]
			public PPS_Flag PPS_Flag;

			/// <summary>
			/// PPSValues has bytes 347 to 446, at most 100, before SamplingPeriodCount.
			/// </summary>
			[FieldOffset(347)]
			public CWPPSValues PPSValues;

			[FieldOffset(447)]
			public uint SamplingPeriodCount;

			/// <summary>
			/// Bytes 451 to 459 belong to no field; PLL has two bytes before V1Transient.
			/// </summary>
			[FieldOffset(460)]
			public PLLFlag PLL;

			/// <summary>
			/// Eight unsigned 4-byte transient values, voltages V1 to V4 then currents I1 to I4,
			/// fill bytes 462 to 493; bytes 494 to 511 are padding from Size.
			/// </summary>
			[FieldOffset(462)]
			public uint V1Transient;

			[FieldOffset(466)]
			public uint V2Transient;

			[FieldOffset(470)]
			public uint V3Transient;

			[FieldOffset(474)]
			public uint V4Transient;

			[FieldOffset(478)]
			public uint I1Transient;

			[FieldOffset(482)]
			public uint I2Transient;

			[FieldOffset(486)]
			public uint I3Transient;

			[FieldOffset(490)]
			public uint I4Transient;
		}
	}
}
