/*
 * Maps a 256-byte TSQ calibration block with single-byte packing. It holds two runs of CT values,
 * three frequency entries with their calibration words, per-frequency voltage gain, DC offset and
 * phase-shift sets, and CT watt and var calibration records.
 */
using System;
using System.Runtime.InteropServices;

namespace PQProFramework.Data.HeaderStructs.TSQ
{
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 256)]
    public struct Header3StructTSQ
    {
        /// <summary>
        /// Marshal.SizeOf gives 256 here, the explicit Size.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof(Header3StructTSQ));
        /// <summary>
        /// Two runs of eight Int16 CT values: one at offsets 0 to 15 and, with the _4 suffix, one
        /// at offsets 16 to 31.
        /// </summary>
        [FieldOffset(0)] public Int16 ClampCT1;
        [FieldOffset(2)] public Int16 ClampCT2;
        [FieldOffset(4)] public Int16 ClampCT3;
        [FieldOffset(6)] public Int16 ClampCT4;
        [FieldOffset(8)] public Int16 FlexCT1;
        [FieldOffset(10)] public Int16 FlexCT2;
        [FieldOffset(12)] public Int16 FlexCT3;
        [FieldOffset(14)] public Int16 SpareCT4;
        [FieldOffset(16)] public Int16 ClampCT1_4;
        [FieldOffset(18)] public Int16 ClampCT2_4;
        [FieldOffset(20)] public Int16 ClampCT3_4;
        [FieldOffset(22)] public Int16 ClampCT4_4;
        [FieldOffset(24)] public Int16 FlexCT1_4;
        [FieldOffset(26)] public Int16 FlexCT2_4;
        [FieldOffset(28)] public Int16 FlexCT3_4;
        [FieldOffset(30)] public Int16 SpareCT4_4;
        [FieldOffset(32)] public Int16 Freq1;
        [FieldOffset(34)] public Int16 Freq2;
        [FieldOffset(36)] public Int16 Freq3;

        /// <summary>
        /// Bytes 38 through 69, after Freq3, are mapped by no field.
        /// </summary>
        [FieldOffset(70)] public Int16 FQ1Cal;
        [FieldOffset(72)] public Int16 FQ2Cal;
        [FieldOffset(74)] public Int16 FQ3Cal;
        /// <summary>
        /// Each frequency has a 20-byte block of four Int16 gains, four Int16 DC offsets and four
        /// single-byte phase shifts, starting at 76, 96 and 116. For example, V2Gain_FQ3 sits at
        /// 116 + 2 = 118.
        /// </summary>
        [FieldOffset(76)] public Int16 V1Gain_FQ1;
        [FieldOffset(78)] public Int16 V2Gain_FQ1;
        [FieldOffset(80)] public Int16 V3Gain_FQ1;
        [FieldOffset(82)] public Int16 V4Gain_FQ1;
        [FieldOffset(84)] public Int16 V1DCOffset_FQ1;
        [FieldOffset(86)] public Int16 V2DCOffset_FQ1;
        [FieldOffset(88)] public Int16 V3DCOffset_FQ1;
        [FieldOffset(90)] public Int16 V4DCOffset_FQ1;
        [FieldOffset(92)] public byte V1PhaseShift_FQ1;
        [FieldOffset(93)] public byte V2PhaseShift_FQ1;
        [FieldOffset(94)] public byte V3PhaseShift_FQ1;
        [FieldOffset(95)] public byte V4PhaseShift_FQ1;
        [FieldOffset(96)] public Int16 V1Gain_FQ2;
        [FieldOffset(98)] public Int16 V2Gain_FQ2;
        [FieldOffset(100)] public Int16 V3Gain_FQ2;
        [FieldOffset(102)] public Int16 V4Gain_FQ2;
        [FieldOffset(104)] public Int16 V1DCOffset_FQ2;
        [FieldOffset(106)] public Int16 V2DCOffset_FQ2;
        [FieldOffset(108)] public Int16 V3DCOffset_FQ2;
        [FieldOffset(110)] public Int16 V4DCOffset_FQ2;
        [FieldOffset(112)] public byte V1PhaseShift_FQ2;
        [FieldOffset(113)] public byte V2PhaseShift_FQ2;
        [FieldOffset(114)] public byte V3PhaseShift_FQ2;
        [FieldOffset(115)] public byte V4PhaseShift_FQ2;
        [FieldOffset(116)] public Int16 V1Gain_FQ3;
        [FieldOffset(118)] public Int16 V2Gain_FQ3;
        [FieldOffset(120)] public Int16 V3Gain_FQ3;
        [FieldOffset(122)] public Int16 V4Gain_FQ3;
        [FieldOffset(124)] public Int16 V1DCOffset_FQ3;
        [FieldOffset(126)] public Int16 V2DCOffset_FQ3;
        [FieldOffset(128)] public Int16 V3DCOffset_FQ3;
        [FieldOffset(130)] public Int16 V4DCOffset_FQ3;
        [FieldOffset(132)] public byte V1PhaseShift_FQ3;
        [FieldOffset(133)] public byte V2PhaseShift_FQ3;
        [FieldOffset(134)] public byte V3PhaseShift_FQ3;
        [FieldOffset(135)] public byte V4PhaseShift_FQ3;
        /// <summary>
        /// Six CTCalibrationValues records placed 9 bytes apart from offset 136, the last at 181.
        /// Size = 256 keeps the block length fixed beyond them.
        /// </summary>
        [FieldOffset(136)] public CTCalibrationValues CT1Watts;
        [FieldOffset(145)] public CTCalibrationValues CT1Vars;
        [FieldOffset(154)] public CTCalibrationValues CT2Watts;
        [FieldOffset(163)] public CTCalibrationValues CT2Vars;
        [FieldOffset(172)] public CTCalibrationValues MBACT4Watts;
        [FieldOffset(181)] public CTCalibrationValues MBACT4Vars;
    }
}
