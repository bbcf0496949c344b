/*
 * Maps a fixed 512-byte header record onto named fields by byte position, so the bytes can be read
 * into this struct, or written from it, through marshaling. The record holds three blocks of
 * per-channel calibration values. They use the suffixes _FQ1, _FQ2 and _FQ3, and each block has
 * the same 168-byte layout, starting at offsets 0, 168 and 336. The blocks are followed by one
 * ushort at 504. Inside a block come 32 short gains, then 32 short offsets, then 32 byte fine
 * shifts, each set ordered by sensor group and then by channel 1 to 4, and the block ends with
 * eight byte coarse phase shifts. The struct has no methods; Length gives its marshaled size.
 */
using System.Runtime.InteropServices;

namespace PQProFramework.Data.HeaderStructs.TSQ
{
    /// <summary>
    /// Explicit layout pins every field to its FieldOffset, so the order of fields in the source
    /// does not matter but each offset does. Moving a field, or changing its type to a wider one,
    /// means checking that it still overlaps no neighbour and that later offsets still line up.
    /// Size = 512 fixes the marshaled size even though the last field ends at byte 505. Bytes 506
    /// to 511 are part of the record but map to no field.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 512)]
    public struct OLDHeader4StructTSQ
    {
        /// <summary>
        /// Gain shorts fill bytes 0 to 63 of the block as eight groups of four channels, in the
        /// order ClampCT1 to ClampCT4, FlexCT1 to FlexCT3, then Spare, numbered as groups 0 to 7. A
        /// field's offset within the block is 2 × (4 × group + channel − 1). For example,
        /// Ch3FlexCT2Gain_FQ1 is group 5, channel 3, giving 2 × (20 + 2) = 44, as declared further
        /// down.
        /// </summary>
        [FieldOffset(0)] public short Ch1ClampCT1Gain_FQ1;
        [FieldOffset(2)] public short Ch2ClampCT1Gain_FQ1;
        [FieldOffset(4)] public short Ch3ClampCT1Gain_FQ1;
        [FieldOffset(6)] public short Ch4ClampCT1Gain_FQ1;

        /// <summary>
        /// ClampCT2 is group 1, so its four gains start at 2 × 4 = 8 and step by the two-byte width
        /// of a short up to 14.
        /// </summary>
        [FieldOffset(8)] public short Ch1ClampCT2Gain_FQ1;
        [FieldOffset(10)] public short Ch2ClampCT2Gain_FQ1;
        [FieldOffset(12)] public short Ch3ClampCT2Gain_FQ1;
        [FieldOffset(14)] public short Ch4ClampCT2Gain_FQ1;

        /// <summary>
        /// ClampCT3 is group 2: 2 × 8 = 16 through 22.
        /// </summary>
        [FieldOffset(16)] public short Ch1ClampCT3Gain_FQ1;
        [FieldOffset(18)] public short Ch2ClampCT3Gain_FQ1;
        [FieldOffset(20)] public short Ch3ClampCT3Gain_FQ1;
        [FieldOffset(22)] public short Ch4ClampCT3Gain_FQ1;

        /// <summary>
        /// ClampCT4 is group 3: 2 × 12 = 24 through 30, the last of the clamp gains.
        /// </summary>
        [FieldOffset(24)] public short Ch1ClampCT4Gain_FQ1;
        [FieldOffset(26)] public short Ch2ClampCT4Gain_FQ1;
        [FieldOffset(28)] public short Ch3ClampCT4Gain_FQ1;
        [FieldOffset(30)] public short Ch4ClampCT4Gain_FQ1;

        /// <summary>
        /// FlexCT1 is group 4, so the flex gains begin at 2 × 16 = 32, directly after the clamp
        /// gains with no gap.
        /// </summary>
        [FieldOffset(32)] public short Ch1FlexCT1Gain_FQ1;
        [FieldOffset(34)] public short Ch2FlexCT1Gain_FQ1;
        [FieldOffset(36)] public short Ch3FlexCT1Gain_FQ1;
        [FieldOffset(38)] public short Ch4FlexCT1Gain_FQ1;

        /// <summary>
        /// FlexCT2 is group 5: 40 through 46.
        /// </summary>
        [FieldOffset(40)] public short Ch1FlexCT2Gain_FQ1;
        [FieldOffset(42)] public short Ch2FlexCT2Gain_FQ1;
        [FieldOffset(44)] public short Ch3FlexCT2Gain_FQ1;
        [FieldOffset(46)] public short Ch4FlexCT2Gain_FQ1;

        /// <summary>
        /// FlexCT3 is group 6 and is the last flex group among the gains; no FlexCT4 gain exists
        /// here, although the coarse phase shifts below do include a FlexCT4 entry.
        /// </summary>
        [FieldOffset(48)] public short Ch1FlexCT3Gain_FQ1;
        [FieldOffset(50)] public short Ch2FlexCT3Gain_FQ1;
        [FieldOffset(52)] public short Ch3FlexCT3Gain_FQ1;
        [FieldOffset(54)] public short Ch4FlexCT3Gain_FQ1;

        /// <summary>
        /// Spare is group 7: 56 through 62, so the last gain occupies bytes 62 and 63 and the gain
        /// set is exactly 64 bytes.
        /// </summary>
        [FieldOffset(56)] public short Ch1SpareGain_FQ1;
        [FieldOffset(58)] public short Ch2SpareGain_FQ1;
        [FieldOffset(60)] public short Ch3SpareGain_FQ1;
        [FieldOffset(62)] public short Ch4SpareGain_FQ1;
        
        /// <summary>
        /// Offsets repeat the gain order exactly, 64 bytes later, so each offset field sits at its
        /// matching gain position + 64. Ch1ClampCT1Offset is at 0 + 64 = 64, and Ch4SpareOffset is
        /// at 62 + 64 = 126.
        /// </summary>
        [FieldOffset(64)] public short Ch1ClampCT1Offset_FQ1;
        [FieldOffset(66)] public short Ch2ClampCT1Offset_FQ1;
        [FieldOffset(68)] public short Ch3ClampCT1Offset_FQ1;
        [FieldOffset(70)] public short Ch4ClampCT1Offset_FQ1;

        /// <summary>
        /// ClampCT2 offsets: gain positions 8 to 14 plus 64 give 72 to 78.
        /// </summary>
        [FieldOffset(72)] public short Ch1ClampCT2Offset_FQ1;
        [FieldOffset(74)] public short Ch2ClampCT2Offset_FQ1;
        [FieldOffset(76)] public short Ch3ClampCT2Offset_FQ1;
        [FieldOffset(78)] public short Ch4ClampCT2Offset_FQ1;

        [FieldOffset(80)] public short Ch1ClampCT3Offset_FQ1;
        [FieldOffset(82)] public short Ch2ClampCT3Offset_FQ1;
        [FieldOffset(84)] public short Ch3ClampCT3Offset_FQ1;
        [FieldOffset(86)] public short Ch4ClampCT3Offset_FQ1;

        [FieldOffset(88)] public short Ch1ClampCT4Offset_FQ1;
        [FieldOffset(90)] public short Ch2ClampCT4Offset_FQ1;
        [FieldOffset(92)] public short Ch3ClampCT4Offset_FQ1;
        [FieldOffset(94)] public short Ch4ClampCT4Offset_FQ1;

        /// <summary>
        /// FlexCT1 offsets: 32 + 64 = 96.
        /// </summary>
        [FieldOffset(96)] public short Ch1FlexCT1Offset_FQ1;
        [FieldOffset(98)] public short Ch2FlexCT1Offset_FQ1;
        [FieldOffset(100)] public short Ch3FlexCT1Offset_FQ1;
        [FieldOffset(102)] public short Ch4FlexCT1Offset_FQ1;

        [FieldOffset(104)] public short Ch1FlexCT2Offset_FQ1;
        [FieldOffset(106)] public short Ch2FlexCT2Offset_FQ1;
        [FieldOffset(108)] public short Ch3FlexCT2Offset_FQ1;
        [FieldOffset(110)] public short Ch4FlexCT2Offset_FQ1;

        /// <summary>
        /// FlexCT3 offsets: 48 + 64 = 112 through 118.
        /// </summary>
        [FieldOffset(112)] public short Ch1FlexCT3Offset_FQ1;
        [FieldOffset(114)] public short Ch2FlexCT3Offset_FQ1;
        [FieldOffset(116)] public short Ch3FlexCT3Offset_FQ1;
        [FieldOffset(118)] public short Ch4FlexCT3Offset_FQ1;

        /// <summary>
        /// Spare offsets end at byte 127, closing the 128 bytes of shorts. Every short in the block
        /// starts on an even offset.
        /// </summary>
        [FieldOffset(120)] public short Ch1SpareOffset_FQ1;
        [FieldOffset(122)] public short Ch2SpareOffset_FQ1;
        [FieldOffset(124)] public short Ch3SpareOffset_FQ1;
        [FieldOffset(126)] public short Ch4SpareOffset_FQ1;

        /// <summary>
        /// Fine shifts are single unsigned bytes, range 0 to 255, in the same group and channel
        /// order. A fine shift's offset within the block is 128 + 4 × group + channel − 1. For
        /// example, Ch4FlexCT3FineShift is group 6, channel 4, giving 128 + 24 + 3 = 155.
        /// </summary>
        [FieldOffset(128)] public byte Ch1ClampCT1FineShift_FQ1;
        [FieldOffset(129)] public byte Ch2ClampCT1FineShift_FQ1;
        [FieldOffset(130)] public byte Ch3ClampCT1FineShift_FQ1;
        [FieldOffset(131)] public byte Ch4ClampCT1FineShift_FQ1;

        [FieldOffset(132)] public byte Ch1ClampCT2FineShift_FQ1;
        [FieldOffset(133)] public byte Ch2ClampCT2FineShift_FQ1;
        [FieldOffset(134)] public byte Ch3ClampCT2FineShift_FQ1;
        [FieldOffset(135)] public byte Ch4ClampCT2FineShift_FQ1;

        /// <summary>
        /// ClampCT3 fine shifts: 128 + 8 = 136 through 139.
        /// </summary>
        [FieldOffset(136)] public byte Ch1ClampCT3FineShift_FQ1;
        [FieldOffset(137)] public byte Ch2ClampCT3FineShift_FQ1;
        [FieldOffset(138)] public byte Ch3ClampCT3FineShift_FQ1;
        [FieldOffset(139)] public byte Ch4ClampCT3FineShift_FQ1;

        [FieldOffset(140)] public byte Ch1ClampCT4FineShift_FQ1;
        [FieldOffset(141)] public byte Ch2ClampCT4FineShift_FQ1;
        [FieldOffset(142)] public byte Ch3ClampCT4FineShift_FQ1;
        [FieldOffset(143)] public byte Ch4ClampCT4FineShift_FQ1;

        /// <summary>
        /// FlexCT1 fine shifts: 128 + 16 = 144.
        /// </summary>
        [FieldOffset(144)] public byte Ch1FlexCT1FineShift_FQ1;
        [FieldOffset(145)] public byte Ch2FlexCT1FineShift_FQ1;
        [FieldOffset(146)] public byte Ch3FlexCT1FineShift_FQ1;
        [FieldOffset(147)] public byte Ch4FlexCT1FineShift_FQ1;

        [FieldOffset(148)] public byte Ch1FlexCT2FineShift_FQ1;
        [FieldOffset(149)] public byte Ch2FlexCT2FineShift_FQ1;
        [FieldOffset(150)] public byte Ch3FlexCT2FineShift_FQ1;
        [FieldOffset(151)] public byte Ch4FlexCT2FineShift_FQ1;

        [FieldOffset(152)] public byte Ch1FlexCT3FineShift_FQ1;
        [FieldOffset(153)] public byte Ch2FlexCT3FineShift_FQ1;
        [FieldOffset(154)] public byte Ch3FlexCT3FineShift_FQ1;
        [FieldOffset(155)] public byte Ch4FlexCT3FineShift_FQ1;

        /// <summary>
        /// Spare fine shifts are group 7: 128 + 28 = 156 through 159, so the fine shifts span 32
        /// bytes.
        /// </summary>
        [FieldOffset(156)] public byte Ch1SpareFineShift_FQ1;
        [FieldOffset(157)] public byte Ch2SpareFineShift_FQ1;
        [FieldOffset(158)] public byte Ch3SpareFineShift_FQ1;
        [FieldOffset(159)] public byte Ch4SpareFineShift_FQ1;
        
        /// <summary>
        /// Coarse phase shifts have one byte per sensor rather than per channel, eight bytes at 160
        /// to 167. The four clamp sensors come first, then four flex sensors. FlexCT4 appears only
        /// in this set. The block ends at byte 167, which gives the 168-byte block size used to
        /// place the next two blocks.
        /// </summary>
        [FieldOffset(160)] public byte ClampCT1CoarsePhaseShift_FQ1;
        [FieldOffset(161)] public byte ClampCT2CoarsePhaseShift_FQ1;
        [FieldOffset(162)] public byte ClampCT3CoarsePhaseShift_FQ1;
        [FieldOffset(163)] public byte ClampCT4CoarsePhaseShift_FQ1;
        [FieldOffset(164)] public byte FlexCT1CoarsePhaseShift_FQ1;
        [FieldOffset(165)] public byte FlexCT2CoarsePhaseShift_FQ1;
        [FieldOffset(166)] public byte FlexCT3CoarsePhaseShift_FQ1;
        [FieldOffset(167)] public byte FlexCT4CoarsePhaseShift_FQ1;
        //********************************************FQ 2*************************************************
        [FieldOffset(168)] public short Ch1ClampCT1Gain_FQ2;
        /// <summary>
        /// The FQ2 block starts at 168 and repeats the FQ1 layout, so every _FQ2 field sits at its
        /// _FQ1 counterpart + 168. For example, Ch2ClampCT1Gain is at 2 + 168 = 170, and the
        /// unnumbered first field above is at 0 + 168.
        /// </summary>
        [FieldOffset(170)] public short Ch2ClampCT1Gain_FQ2;
        [FieldOffset(172)] public short Ch3ClampCT1Gain_FQ2;
        [FieldOffset(174)] public short Ch4ClampCT1Gain_FQ2;

        [FieldOffset(176)] public short Ch1ClampCT2Gain_FQ2;
        [FieldOffset(178)] public short Ch2ClampCT2Gain_FQ2;
        [FieldOffset(180)] public short Ch3ClampCT2Gain_FQ2;
        [FieldOffset(182)] public short Ch4ClampCT2Gain_FQ2;

        [FieldOffset(184)] public short Ch1ClampCT3Gain_FQ2;
        [FieldOffset(186)] public short Ch2ClampCT3Gain_FQ2;
        [FieldOffset(188)] public short Ch3ClampCT3Gain_FQ2;
        [FieldOffset(190)] public short Ch4ClampCT3Gain_FQ2;

        [FieldOffset(192)] public short Ch1ClampCT4Gain_FQ2;
        [FieldOffset(194)] public short Ch2ClampCT4Gain_FQ2;
        [FieldOffset(196)] public short Ch3ClampCT4Gain_FQ2;
        [FieldOffset(198)] public short Ch4ClampCT4Gain_FQ2;

        [FieldOffset(200)] public short Ch1FlexCT1Gain_FQ2;
        [FieldOffset(202)] public short Ch2FlexCT1Gain_FQ2;
        [FieldOffset(204)] public short Ch3FlexCT1Gain_FQ2;
        [FieldOffset(206)] public short Ch4FlexCT1Gain_FQ2;

        [FieldOffset(208)] public short Ch1FlexCT2Gain_FQ2;
        [FieldOffset(210)] public short Ch2FlexCT2Gain_FQ2;
        [FieldOffset(212)] public short Ch3FlexCT2Gain_FQ2;
        [FieldOffset(214)] public short Ch4FlexCT2Gain_FQ2;

        [FieldOffset(216)] public short Ch1FlexCT3Gain_FQ2;
        [FieldOffset(218)] public short Ch2FlexCT3Gain_FQ2;
        [FieldOffset(220)] public short Ch3FlexCT3Gain_FQ2;
        [FieldOffset(222)] public short Ch4FlexCT3Gain_FQ2;

        [FieldOffset(224)] public short Ch1SpareGain_FQ2;
        [FieldOffset(226)] public short Ch2SpareGain_FQ2;
        [FieldOffset(228)] public short Ch3SpareGain_FQ2;
        [FieldOffset(230)] public short Ch4SpareGain_FQ2;
        
        /// <summary>
        /// FQ2 offsets begin at 168 + 64 = 232.
        /// </summary>
        [FieldOffset(232)] public short Ch1ClampCT1Offset_FQ2;
        [FieldOffset(234)] public short Ch2ClampCT1Offset_FQ2;
        [FieldOffset(236)] public short Ch3ClampCT1Offset_FQ2;
        [FieldOffset(238)] public short Ch4ClampCT1Offset_FQ2;

        [FieldOffset(240)] public short Ch1ClampCT2Offset_FQ2;
        [FieldOffset(242)] public short Ch2ClampCT2Offset_FQ2;
        [FieldOffset(244)] public short Ch3ClampCT2Offset_FQ2;
        [FieldOffset(246)] public short Ch4ClampCT2Offset_FQ2;

        [FieldOffset(248)] public short Ch1ClampCT3Offset_FQ2;
        [FieldOffset(250)] public short Ch2ClampCT3Offset_FQ2;
        [FieldOffset(252)] public short Ch3ClampCT3Offset_FQ2;
        [FieldOffset(254)] public short Ch4ClampCT3Offset_FQ2;

        [FieldOffset(256)] public short Ch1ClampCT4Offset_FQ2;
        [FieldOffset(258)] public short Ch2ClampCT4Offset_FQ2;
        [FieldOffset(260)] public short Ch3ClampCT4Offset_FQ2;
        [FieldOffset(262)] public short Ch4ClampCT4Offset_FQ2;

        /// <summary>
        /// FQ2 FlexCT1 offsets: 96 + 168 = 264.
        /// </summary>
        [FieldOffset(264)] public short Ch1FlexCT1Offset_FQ2;
        [FieldOffset(266)] public short Ch2FlexCT1Offset_FQ2;
        [FieldOffset(268)] public short Ch3FlexCT1Offset_FQ2;
        [FieldOffset(270)] public short Ch4FlexCT1Offset_FQ2;

        [FieldOffset(272)] public short Ch1FlexCT2Offset_FQ2;
        [FieldOffset(274)] public short Ch2FlexCT2Offset_FQ2;
        [FieldOffset(276)] public short Ch3FlexCT2Offset_FQ2;
        [FieldOffset(278)] public short Ch4FlexCT2Offset_FQ2;

        [FieldOffset(280)] public short Ch1FlexCT3Offset_FQ2;
        [FieldOffset(282)] public short Ch2FlexCT3Offset_FQ2;
        [FieldOffset(284)] public short Ch3FlexCT3Offset_FQ2;
        [FieldOffset(286)] public short Ch4FlexCT3Offset_FQ2;

        [FieldOffset(288)] public short Ch1SpareOffset_FQ2;
        [FieldOffset(290)] public short Ch2SpareOffset_FQ2;
        [FieldOffset(292)] public short Ch3SpareOffset_FQ2;
        [FieldOffset(294)] public short Ch4SpareOffset_FQ2;

        /// <summary>
        /// FQ2 fine shifts begin at 168 + 128 = 296.
        /// </summary>
        [FieldOffset(296)] public byte Ch1ClampCT1FineShift_FQ2;
        [FieldOffset(297)] public byte Ch2ClampCT1FineShift_FQ2;
        [FieldOffset(298)] public byte Ch3ClampCT1FineShift_FQ2;
        [FieldOffset(299)] public byte Ch4ClampCT1FineShift_FQ2;

        [FieldOffset(300)] public byte Ch1ClampCT2FineShift_FQ2;
        [FieldOffset(301)] public byte Ch2ClampCT2FineShift_FQ2;
        [FieldOffset(302)] public byte Ch3ClampCT2FineShift_FQ2;
        [FieldOffset(303)] public byte Ch4ClampCT2FineShift_FQ2;

        [FieldOffset(304)] public byte Ch1ClampCT3FineShift_FQ2;
        [FieldOffset(305)] public byte Ch2ClampCT3FineShift_FQ2;
        [FieldOffset(306)] public byte Ch3ClampCT3FineShift_FQ2;
        [FieldOffset(307)] public byte Ch4ClampCT3FineShift_FQ2;

        [FieldOffset(308)] public byte Ch1ClampCT4FineShift_FQ2;
        [FieldOffset(309)] public byte Ch2ClampCT4FineShift_FQ2;
        [FieldOffset(310)] public byte Ch3ClampCT4FineShift_FQ2;
        [FieldOffset(311)] public byte Ch4ClampCT4FineShift_FQ2;

        /// <summary>
        /// FQ2 FlexCT1 fine shifts: 144 + 168 = 312.
        /// </summary>
        [FieldOffset(312)] public byte Ch1FlexCT1FineShift_FQ2;
        [FieldOffset(313)] public byte Ch2FlexCT1FineShift_FQ2;
        [FieldOffset(314)] public byte Ch3FlexCT1FineShift_FQ2;
        [FieldOffset(315)] public byte Ch4FlexCT1FineShift_FQ2;

        [FieldOffset(316)] public byte Ch1FlexCT2FineShift_FQ2;
        [FieldOffset(317)] public byte Ch2FlexCT2FineShift_FQ2;
        [FieldOffset(318)] public byte Ch3FlexCT2FineShift_FQ2;
        [FieldOffset(319)] public byte Ch4FlexCT2FineShift_FQ2;

        [FieldOffset(320)] public byte Ch1FlexCT3FineShift_FQ2;
        [FieldOffset(321)] public byte Ch2FlexCT3FineShift_FQ2;
        [FieldOffset(322)] public byte Ch3FlexCT3FineShift_FQ2;
        [FieldOffset(323)] public byte Ch4FlexCT3FineShift_FQ2;

        [FieldOffset(324)] public byte Ch1SpareFineShift_FQ2;
        [FieldOffset(325)] public byte Ch2SpareFineShift_FQ2;
        [FieldOffset(326)] public byte Ch3SpareFineShift_FQ2;
        [FieldOffset(327)] public byte Ch4SpareFineShift_FQ2;

        /// <summary>
        /// FQ2 coarse phase shifts occupy 168 + 160 = 328 through 335, the last byte of the second
        /// block.
        /// </summary>
        [FieldOffset(328)] public byte ClampCT1CoarsePhaseShift_FQ2;
        [FieldOffset(329)] public byte ClampCT2CoarsePhaseShift_FQ2;
        [FieldOffset(330)] public byte ClampCT3CoarsePhaseShift_FQ2;
        [FieldOffset(331)] public byte ClampCT4CoarsePhaseShift_FQ2;
        [FieldOffset(332)] public byte FlexCT1CoarsePhaseShift_FQ2;
        [FieldOffset(333)] public byte FlexCT2CoarsePhaseShift_FQ2;
        [FieldOffset(334)] public byte FlexCT3CoarsePhaseShift_FQ2;
        [FieldOffset(335)] public byte FlexCT4CoarsePhaseShift_FQ2;
        //********************************************FQ 3*************************************************
        [FieldOffset(336)] public short Ch1ClampCT1Gain_FQ3;
        /// <summary>
        /// The FQ3 block starts at 2 × 168 = 336, so every _FQ3 field sits at its _FQ1 counterpart
        /// + 336. Ch2ClampCT1Gain_FQ3 is at 2 + 336 = 338.
        /// </summary>
        [FieldOffset(338)] public short Ch2ClampCT1Gain_FQ3;
        [FieldOffset(340)] public short Ch3ClampCT1Gain_FQ3;
        [FieldOffset(342)] public short Ch4ClampCT1Gain_FQ3;

        [FieldOffset(344)] public short Ch1ClampCT2Gain_FQ3;
        [FieldOffset(346)] public short Ch2ClampCT2Gain_FQ3;
        [FieldOffset(348)] public short Ch3ClampCT2Gain_FQ3;
        [FieldOffset(350)] public short Ch4ClampCT2Gain_FQ3;

        [FieldOffset(352)] public short Ch1ClampCT3Gain_FQ3;
        [FieldOffset(354)] public short Ch2ClampCT3Gain_FQ3;
        [FieldOffset(356)] public short Ch3ClampCT3Gain_FQ3;
        [FieldOffset(358)] public short Ch4ClampCT3Gain_FQ3;

        [FieldOffset(360)] public short Ch1ClampCT4Gain_FQ3;
        [FieldOffset(362)] public short Ch2ClampCT4Gain_FQ3;
        [FieldOffset(364)] public short Ch3ClampCT4Gain_FQ3;
        [FieldOffset(366)] public short Ch4ClampCT4Gain_FQ3;

        [FieldOffset(368)] public short Ch1FlexCT1Gain_FQ3;
        [FieldOffset(370)] public short Ch2FlexCT1Gain_FQ3;
        [FieldOffset(372)] public short Ch3FlexCT1Gain_FQ3;
        [FieldOffset(374)] public short Ch4FlexCT1Gain_FQ3;

        [FieldOffset(376)] public short Ch1FlexCT2Gain_FQ3;
        [FieldOffset(378)] public short Ch2FlexCT2Gain_FQ3;
        [FieldOffset(380)] public short Ch3FlexCT2Gain_FQ3;
        [FieldOffset(382)] public short Ch4FlexCT2Gain_FQ3;

        [FieldOffset(384)] public short Ch1FlexCT3Gain_FQ3;
        [FieldOffset(386)] public short Ch2FlexCT3Gain_FQ3;
        [FieldOffset(388)] public short Ch3FlexCT3Gain_FQ3;
        [FieldOffset(390)] public short Ch4FlexCT3Gain_FQ3;

        [FieldOffset(392)] public short Ch1SpareGain_FQ3;
        [FieldOffset(394)] public short Ch2SpareGain_FQ3;
        [FieldOffset(396)] public short Ch3SpareGain_FQ3;
        [FieldOffset(398)] public short Ch4SpareGain_FQ3;
        
        /// <summary>
        /// FQ3 offsets begin at 336 + 64 = 400.
        /// </summary>
        [FieldOffset(400)] public short Ch1ClampCT1Offset_FQ3;
        [FieldOffset(402)] public short Ch2ClampCT1Offset_FQ3;
        [FieldOffset(404)] public short Ch3ClampCT1Offset_FQ3;
        [FieldOffset(406)] public short Ch4ClampCT1Offset_FQ3;

        [FieldOffset(408)] public short Ch1ClampCT2Offset_FQ3;
        [FieldOffset(410)] public short Ch2ClampCT2Offset_FQ3;
        [FieldOffset(412)] public short Ch3ClampCT2Offset_FQ3;
        [FieldOffset(414)] public short Ch4ClampCT2Offset_FQ3;

        [FieldOffset(416)] public short Ch1ClampCT3Offset_FQ3;
        [FieldOffset(418)] public short Ch2ClampCT3Offset_FQ3;
        [FieldOffset(420)] public short Ch3ClampCT3Offset_FQ3;
        [FieldOffset(422)] public short Ch4ClampCT3Offset_FQ3;

        [FieldOffset(424)] public short Ch1ClampCT4Offset_FQ3;
        [FieldOffset(426)] public short Ch2ClampCT4Offset_FQ3;
        [FieldOffset(428)] public short Ch3ClampCT4Offset_FQ3;
        [FieldOffset(430)] public short Ch4ClampCT4Offset_FQ3;

        /// <summary>
        /// FQ3 FlexCT1 offsets: 96 + 336 = 432.
        /// </summary>
        [FieldOffset(432)] public short Ch1FlexCT1Offset_FQ3;
        [FieldOffset(434)] public short Ch2FlexCT1Offset_FQ3;
        [FieldOffset(436)] public short Ch3FlexCT1Offset_FQ3;
        [FieldOffset(438)] public short Ch4FlexCT1Offset_FQ3;

        [FieldOffset(440)] public short Ch1FlexCT2Offset_FQ3;
        [FieldOffset(442)] public short Ch2FlexCT2Offset_FQ3;
        [FieldOffset(444)] public short Ch3FlexCT2Offset_FQ3;
        [FieldOffset(446)] public short Ch4FlexCT2Offset_FQ3;

        [FieldOffset(448)] public short Ch1FlexCT3Offset_FQ3;
        [FieldOffset(450)] public short Ch2FlexCT3Offset_FQ3;
        [FieldOffset(452)] public short Ch3FlexCT3Offset_FQ3;
        [FieldOffset(454)] public short Ch4FlexCT3Offset_FQ3;

        [FieldOffset(456)] public short Ch1SpareOffset_FQ3;
        [FieldOffset(458)] public short Ch2SpareOffset_FQ3;
        [FieldOffset(460)] public short Ch3SpareOffset_FQ3;
        [FieldOffset(462)] public short Ch4SpareOffset_FQ3;

        /// <summary>
        /// FQ3 fine shifts begin at 336 + 128 = 464.
        /// </summary>
        [FieldOffset(464)] public byte Ch1ClampCT1FineShift_FQ3;
        [FieldOffset(465)] public byte Ch2ClampCT1FineShift_FQ3;
        [FieldOffset(466)] public byte Ch3ClampCT1FineShift_FQ3;
        [FieldOffset(467)] public byte Ch4ClampCT1FineShift_FQ3;

        [FieldOffset(468)] public byte Ch1ClampCT2FineShift_FQ3;
        [FieldOffset(469)] public byte Ch2ClampCT2FineShift_FQ3;
        [FieldOffset(470)] public byte Ch3ClampCT2FineShift_FQ3;
        [FieldOffset(471)] public byte Ch4ClampCT2FineShift_FQ3;

        [FieldOffset(472)] public byte Ch1ClampCT3FineShift_FQ3;
        [FieldOffset(473)] public byte Ch2ClampCT3FineShift_FQ3;
        [FieldOffset(474)] public byte Ch3ClampCT3FineShift_FQ3;
        [FieldOffset(475)] public byte Ch4ClampCT3FineShift_FQ3;

        [FieldOffset(476)] public byte Ch1ClampCT4FineShift_FQ3;
        [FieldOffset(477)] public byte Ch2ClampCT4FineShift_FQ3;
        [FieldOffset(478)] public byte Ch3ClampCT4FineShift_FQ3;
        [FieldOffset(479)] public byte Ch4ClampCT4FineShift_FQ3;

        /// <summary>
        /// FQ3 FlexCT1 fine shifts: 144 + 336 = 480.
        /// </summary>
        [FieldOffset(480)] public byte Ch1FlexCT1FineShift_FQ3;
        [FieldOffset(481)] public byte Ch2FlexCT1FineShift_FQ3;
        [FieldOffset(482)] public byte Ch3FlexCT1FineShift_FQ3;
        [FieldOffset(483)] public byte Ch4FlexCT1FineShift_FQ3;

        [FieldOffset(484)] public byte Ch1FlexCT2FineShift_FQ3;
        [FieldOffset(485)] public byte Ch2FlexCT2FineShift_FQ3;
        [FieldOffset(486)] public byte Ch3FlexCT2FineShift_FQ3;
        [FieldOffset(487)] public byte Ch4FlexCT2FineShift_FQ3;

        [FieldOffset(488)] public byte Ch1FlexCT3FineShift_FQ3;
        [FieldOffset(489)] public byte Ch2FlexCT3FineShift_FQ3;
        [FieldOffset(490)] public byte Ch3FlexCT3FineShift_FQ3;
        [FieldOffset(491)] public byte Ch4FlexCT3FineShift_FQ3;

        [FieldOffset(492)] public byte Ch1SpareFineShift_FQ3;
        [FieldOffset(493)] public byte Ch2SpareFineShift_FQ3;
        [FieldOffset(494)] public byte Ch3SpareFineShift_FQ3;
        [FieldOffset(495)] public byte Ch4SpareFineShift_FQ3;
        
        /// <summary>
        /// FQ3 coarse phase shifts occupy 336 + 160 = 496 through 503.
        /// </summary>
        [FieldOffset(496)] public byte ClampCT1CoarsePhaseShift_FQ3;
        [FieldOffset(497)] public byte ClampCT2CoarsePhaseShift_FQ3;
        [FieldOffset(498)] public byte ClampCT3CoarsePhaseShift_FQ3;
        [FieldOffset(499)] public byte ClampCT4CoarsePhaseShift_FQ3;
        [FieldOffset(500)] public byte FlexCT1CoarsePhaseShift_FQ3;
        [FieldOffset(501)] public byte FlexCT2CoarsePhaseShift_FQ3;
        [FieldOffset(502)] public byte FlexCT3CoarsePhaseShift_FQ3;
        /// <summary>
        /// This is byte 503, the end of the three blocks (3 × 168 = 504 bytes). RTCCalIndex follows
        /// as a two-byte ushort at 504 and 505. It is the only field outside the blocks, and it is
        /// unsigned, unlike the signed short gains and offsets.
        /// </summary>
        [FieldOffset(503)] public byte FlexCT4CoarsePhaseShift_FQ3;
        
        //********************************************General*************************************************
        [FieldOffset(504)] public ushort RTCCalIndex;
       

        /// <summary>
        /// Marshal.SizeOf returns the marshaled size, which the Size = 512 setting fixes at 512
        /// rather than the 506 bytes the fields reach. It is computed once when the type is first
        /// used, so it follows the attribute if Size is changed. Being static, Length is not stored
        /// in the 512 bytes of an instance.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof(OLDHeader4StructTSQ));
    }
}
