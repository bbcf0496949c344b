using System;
using PQProFramework.Data.HeaderStructs.TSQ;

namespace PQProFramework.Data.Info.TSQ
{
	/// <summary>
	/// Represents the header of a TSQ data file.
	/// </summary>
	public partial class HeadersInfoTSQ : HeadersInfoBase
	{
		/// <summary>
		/// These absolute file positions are declared in this file but not read by any code shown
		/// here; changing them alters nothing in this class's methods.
		/// </summary>
		private static readonly long DEFAULT_RUSH_START = 301990912L;
		private static readonly long DEFAULT_SPIKE_START = 341128704L;
		private static readonly long DEFAULT_SAG_START = 380266496L;

		/// <summary>
		/// Reads the clamp DC offset.
		/// </summary>
		/// <param name="freq"> Frequency </param>
		/// <returns> Returns an array of signed 16-bit integers that represent Clamp DC Offsets </returns>
		public short[] ReadClampDCOffset(SystemFreq freq)
		{
			switch (freq)
			{
				case SystemFreq.Freq1:
					// Returns 16 values, four per clamp CT, in channel order Ch1..Ch4 within each
					// CT, so index = (ct - 1) * 4 + (channel - 1). For example, CT3 channel 2 is
					// index 9.
					return new short[]{ HeaderStruct.H4.OLDH4.Ch1ClampCT1Offset_FQ1, HeaderStruct.H4.OLDH4.Ch2ClampCT1Offset_FQ1, HeaderStruct.H4.OLDH4.Ch3ClampCT1Offset_FQ1,			// Cha
										 HeaderStruct.H4.OLDH4.Ch4ClampCT1Offset_FQ1,																																// Chb
										 HeaderStruct.H4.OLDH4.Ch1ClampCT2Offset_FQ1, HeaderStruct.H4.OLDH4.Ch2ClampCT2Offset_FQ1, HeaderStruct.H4.OLDH4.Ch3ClampCT2Offset_FQ1,			// Chc
										 HeaderStruct.H4.OLDH4.Ch4ClampCT2Offset_FQ1,																																// Chd
										 HeaderStruct.H4.OLDH4.Ch1ClampCT3Offset_FQ1, HeaderStruct.H4.OLDH4.Ch2ClampCT3Offset_FQ1, HeaderStruct.H4.OLDH4.Ch3ClampCT3Offset_FQ1,			// Che
										 HeaderStruct.H4.OLDH4.Ch4ClampCT3Offset_FQ1,																																// Chf
										 HeaderStruct.H4.OLDH4.Ch1ClampCT4Offset_FQ1, HeaderStruct.H4.OLDH4.Ch2ClampCT4Offset_FQ1, HeaderStruct.H4.OLDH4.Ch3ClampCT4Offset_FQ1,			// Chg
										 HeaderStruct.H4.OLDH4.Ch4ClampCT4Offset_FQ1																																// Chh
					};
				case SystemFreq.Freq2:
					return new short[]{ HeaderStruct.H4.OLDH4.Ch1ClampCT1Offset_FQ2, HeaderStruct.H4.OLDH4.Ch2ClampCT1Offset_FQ2, HeaderStruct.H4.OLDH4.Ch3ClampCT1Offset_FQ2,			// Cha
										 HeaderStruct.H4.OLDH4.Ch4ClampCT1Offset_FQ2,																																// Chb
										 HeaderStruct.H4.OLDH4.Ch1ClampCT2Offset_FQ2, HeaderStruct.H4.OLDH4.Ch2ClampCT2Offset_FQ2, HeaderStruct.H4.OLDH4.Ch3ClampCT2Offset_FQ2,			// Chc
										 HeaderStruct.H4.OLDH4.Ch4ClampCT2Offset_FQ2,																																// Chd
										 HeaderStruct.H4.OLDH4.Ch1ClampCT3Offset_FQ2, HeaderStruct.H4.OLDH4.Ch2ClampCT3Offset_FQ2, HeaderStruct.H4.OLDH4.Ch3ClampCT3Offset_FQ2,			// Che
										 HeaderStruct.H4.OLDH4.Ch4ClampCT3Offset_FQ2,																																// Chf
										 HeaderStruct.H4.OLDH4.Ch1ClampCT4Offset_FQ2, HeaderStruct.H4.OLDH4.Ch2ClampCT4Offset_FQ2, HeaderStruct.H4.OLDH4.Ch3ClampCT4Offset_FQ2,			// Chg
										 HeaderStruct.H4.OLDH4.Ch4ClampCT4Offset_FQ2																																// Chh
					};
				case SystemFreq.Freq3:
					return new short[]{ HeaderStruct.H4.OLDH4.Ch1ClampCT1Offset_FQ3, HeaderStruct.H4.OLDH4.Ch2ClampCT1Offset_FQ3, HeaderStruct.H4.OLDH4.Ch3ClampCT1Offset_FQ3,			// Cha
										 HeaderStruct.H4.OLDH4.Ch4ClampCT1Offset_FQ3,																																// Chb
										 HeaderStruct.H4.OLDH4.Ch1ClampCT2Offset_FQ3, HeaderStruct.H4.OLDH4.Ch2ClampCT2Offset_FQ3, HeaderStruct.H4.OLDH4.Ch3ClampCT2Offset_FQ3,			// Chc
										 HeaderStruct.H4.OLDH4.Ch4ClampCT2Offset_FQ3,																																// Chd
										 HeaderStruct.H4.OLDH4.Ch1ClampCT3Offset_FQ3, HeaderStruct.H4.OLDH4.Ch2ClampCT3Offset_FQ3, HeaderStruct.H4.OLDH4.Ch3ClampCT3Offset_FQ3,			// Che
										 HeaderStruct.H4.OLDH4.Ch4ClampCT3Offset_FQ3,																																// Chf
										 HeaderStruct.H4.OLDH4.Ch1ClampCT4Offset_FQ3, HeaderStruct.H4.OLDH4.Ch2ClampCT4Offset_FQ3, HeaderStruct.H4.OLDH4.Ch3ClampCT4Offset_FQ3,			// Chg
										 HeaderStruct.H4.OLDH4.Ch4ClampCT4Offset_FQ3																																// Chh
					};
				// Any SystemFreq value other than the three handled ones throws instead of
				// returning an empty array, so callers never get a short or null result.
				default:
					throw new Exception("Invalid Frequency Pointer");
			}
		}

		/// <summary>
		/// Reads the flex dc offset.
		/// </summary>
		/// <param name="freq"> Frequency </param>
		/// <returns> Returns an array of signed 16-bit integers that represent Flex DC Offsets </returns>
		public short[] ReadFlexDCOffset(SystemFreq freq)
		{
			switch (freq)
			{
				case SystemFreq.Freq1:
					// Returns only 12 values, four per flex CT for CT1..CT3, because CT4 has no
					// offsets. Indexing with the clamp layout beyond index 11 throws
					// IndexOutOfRangeException.
					return new short[]{ HeaderStruct.H4.OLDH4.Ch1FlexCT1Offset_FQ1, HeaderStruct.H4.OLDH4.Ch2FlexCT1Offset_FQ1, HeaderStruct.H4.OLDH4.Ch3FlexCT1Offset_FQ1,			// Cha
										 HeaderStruct.H4.OLDH4.Ch4FlexCT1Offset_FQ1,																																// ChB
										 HeaderStruct.H4.OLDH4.Ch1FlexCT2Offset_FQ1, HeaderStruct.H4.OLDH4.Ch2FlexCT2Offset_FQ1, HeaderStruct.H4.OLDH4.Ch3FlexCT2Offset_FQ1,			// Chc
										 HeaderStruct.H4.OLDH4.Ch4FlexCT2Offset_FQ1,																																// Chd
										 HeaderStruct.H4.OLDH4.Ch1FlexCT3Offset_FQ1, HeaderStruct.H4.OLDH4.Ch2FlexCT3Offset_FQ1, HeaderStruct.H4.OLDH4.Ch3FlexCT3Offset_FQ1,			// Che
										 HeaderStruct.H4.OLDH4.Ch4FlexCT3Offset_FQ1																																	// Chf
										 // Flexible CT 4 does not have offsets
					};
				case SystemFreq.Freq2:
					return new short[]{ HeaderStruct.H4.OLDH4.Ch1FlexCT1Offset_FQ2, HeaderStruct.H4.OLDH4.Ch2FlexCT1Offset_FQ2, HeaderStruct.H4.OLDH4.Ch3FlexCT1Offset_FQ2,			// Cha
										 HeaderStruct.H4.OLDH4.Ch4FlexCT1Offset_FQ2,																																// ChB
										 HeaderStruct.H4.OLDH4.Ch1FlexCT2Offset_FQ2, HeaderStruct.H4.OLDH4.Ch2FlexCT2Offset_FQ2, HeaderStruct.H4.OLDH4.Ch3FlexCT2Offset_FQ2,			// Chc
										 HeaderStruct.H4.OLDH4.Ch4FlexCT2Offset_FQ2,																																// Chd
										 HeaderStruct.H4.OLDH4.Ch1FlexCT3Offset_FQ2, HeaderStruct.H4.OLDH4.Ch2FlexCT3Offset_FQ2, HeaderStruct.H4.OLDH4.Ch3FlexCT3Offset_FQ2,			// Che
										 HeaderStruct.H4.OLDH4.Ch4FlexCT3Offset_FQ2																																	// Chf
										 // Flexible CT 4 does not have offsets
					};
				case SystemFreq.Freq3:
					return new short[]{ HeaderStruct.H4.OLDH4.Ch1FlexCT1Offset_FQ3, HeaderStruct.H4.OLDH4.Ch2FlexCT1Offset_FQ3, HeaderStruct.H4.OLDH4.Ch3FlexCT1Offset_FQ3,			// Cha
										 HeaderStruct.H4.OLDH4.Ch4FlexCT1Offset_FQ3,																																// ChB
										 HeaderStruct.H4.OLDH4.Ch1FlexCT2Offset_FQ3, HeaderStruct.H4.OLDH4.Ch2FlexCT2Offset_FQ3, HeaderStruct.H4.OLDH4.Ch3FlexCT2Offset_FQ3,			// Chc
										 HeaderStruct.H4.OLDH4.Ch4FlexCT2Offset_FQ3,																																// Chd
										 HeaderStruct.H4.OLDH4.Ch1FlexCT3Offset_FQ3, HeaderStruct.H4.OLDH4.Ch2FlexCT3Offset_FQ3, HeaderStruct.H4.OLDH4.Ch3FlexCT3Offset_FQ3,			// Che
										 HeaderStruct.H4.OLDH4.Ch4FlexCT3Offset_FQ3																																	// Chf
										 // Flexible CT 4 does not have offsets
					};
				default:
					throw new Exception("Invalid Frequency Pointer");
			}
		}

		/// <summary>
		/// Reads the flex coarse shift.
		/// </summary>
		/// <param name="freq"> Frequency </param>
		/// <returns> Returns an array of unsigned 8-bit integers that represent the Flex Coarse Phase Shifts</returns>
		public byte[] ReadFlexCoarseShift(SystemFreq freq)
		{
			switch (freq)
			{
				case SystemFreq.Freq1:
					// Returns one byte per flex CT, CT1..CT4, so index = ct - 1. Unlike the flex
					// offsets, CT4 is present here.
					return new byte[]{ HeaderStruct.H4.OLDH4.FlexCT1CoarsePhaseShift_FQ1,
									   HeaderStruct.H4.OLDH4.FlexCT2CoarsePhaseShift_FQ1,
									   HeaderStruct.H4.OLDH4.FlexCT3CoarsePhaseShift_FQ1,
									   HeaderStruct.H4.OLDH4.FlexCT4CoarsePhaseShift_FQ1
					};
				case SystemFreq.Freq2:
					return new byte[]{ HeaderStruct.H4.OLDH4.FlexCT1CoarsePhaseShift_FQ2,
									   HeaderStruct.H4.OLDH4.FlexCT2CoarsePhaseShift_FQ2,
									   HeaderStruct.H4.OLDH4.FlexCT3CoarsePhaseShift_FQ2,
									   HeaderStruct.H4.OLDH4.FlexCT4CoarsePhaseShift_FQ2
					};
				case SystemFreq.Freq3:
					return new byte[]{ HeaderStruct.H4.OLDH4.FlexCT1CoarsePhaseShift_FQ3,
									   HeaderStruct.H4.OLDH4.FlexCT2CoarsePhaseShift_FQ3,
									   HeaderStruct.H4.OLDH4.FlexCT3CoarsePhaseShift_FQ3,
									   HeaderStruct.H4.OLDH4.FlexCT4CoarsePhaseShift_FQ3
					};
				default:
					throw new Exception("Invalid Frequency Pointer");
			}
		}

		/// <summary>
		/// Reads the clamp coarse shift.
		/// </summary>
		/// <param name="freq"> Frequency </param>
		/// <returns> Returns an array of unsigned 8-bit integers that represent the Clamp Coarse Phase Shifts</returns>
		public byte[] ReadClampCoarseShift(SystemFreq freq)
		{
			switch (freq)
			{
				case SystemFreq.Freq1:
					// Returns one byte per clamp CT, CT1..CT4, in the same order as
					// ReadFlexCoarseShift.
					return new byte[]{ HeaderStruct.H4.OLDH4.ClampCT1CoarsePhaseShift_FQ1,
									   HeaderStruct.H4.OLDH4.ClampCT2CoarsePhaseShift_FQ1,
									   HeaderStruct.H4.OLDH4.ClampCT3CoarsePhaseShift_FQ1,
									   HeaderStruct.H4.OLDH4.ClampCT4CoarsePhaseShift_FQ1
					};
				case SystemFreq.Freq2:
					return new byte[]{ HeaderStruct.H4.OLDH4.ClampCT1CoarsePhaseShift_FQ2,
									   HeaderStruct.H4.OLDH4.ClampCT2CoarsePhaseShift_FQ2,
									   HeaderStruct.H4.OLDH4.ClampCT3CoarsePhaseShift_FQ2,
									   HeaderStruct.H4.OLDH4.ClampCT4CoarsePhaseShift_FQ2
					};
				case SystemFreq.Freq3:
					return new byte[]{ HeaderStruct.H4.OLDH4.ClampCT1CoarsePhaseShift_FQ3,
									   HeaderStruct.H4.OLDH4.ClampCT2CoarsePhaseShift_FQ3,
									   HeaderStruct.H4.OLDH4.ClampCT3CoarsePhaseShift_FQ3,
									   HeaderStruct.H4.OLDH4.ClampCT4CoarsePhaseShift_FQ3
					};
				default:
					throw new Exception("Invalid Frequency Pointer");
			}
		}

		/// <summary>
		/// Reads the voltage gain.
		/// </summary>
		/// <param name="freq"> Frequency </param>
		/// <returns> Returns an array of signed 16-bit integers that represent the Voltage Gains</returns>
		public short[] ReadVoltageGain(SystemFreq freq)
		{
			switch (freq)
			{
				case SystemFreq.Freq1:
					// Voltage gains come from H3, not the OLDH4 block used for the probe values.
					// The four entries are V1..V4 for the chosen frequency.
					return new short[]{ HeaderStruct.H3.V1Gain_FQ1,
										HeaderStruct.H3.V2Gain_FQ1,
										HeaderStruct.H3.V3Gain_FQ1,
										HeaderStruct.H3.V4Gain_FQ1
					};
				case SystemFreq.Freq2:
					return new short[]{ HeaderStruct.H3.V1Gain_FQ2,
										HeaderStruct.H3.V2Gain_FQ2,
										HeaderStruct.H3.V3Gain_FQ2,
										HeaderStruct.H3.V4Gain_FQ2
					};
				case SystemFreq.Freq3:
					return new short[]{ HeaderStruct.H3.V1Gain_FQ3,
										HeaderStruct.H3.V2Gain_FQ3,
										HeaderStruct.H3.V3Gain_FQ3,
										HeaderStruct.H3.V4Gain_FQ3
					};
				default:
					throw new Exception("Invalid Frequency Pointer");
			}
		}

		/// <summary>
		/// Reads the DC offset.
		/// </summary>
		/// <param name="freq"> Frequency </param>
		/// <returns> Returns an array of signed 16-bit integers that represent the DC Offsets</returns>
		public short[] ReadDCOffset(SystemFreq freq)
		{
			switch (freq)
			{
				case SystemFreq.Freq1:
					// DC offsets are read from H3 and are indexed V1..V4, in the same order as
					// ReadVoltageGain.
					return new short[]{ HeaderStruct.H3.V1DCOffset_FQ1,
										HeaderStruct.H3.V2DCOffset_FQ1,
										HeaderStruct.H3.V3DCOffset_FQ1,
										HeaderStruct.H3.V4DCOffset_FQ1
					};
				case SystemFreq.Freq2:
					return new short[]{ HeaderStruct.H3.V1DCOffset_FQ2,
										HeaderStruct.H3.V2DCOffset_FQ2,
										HeaderStruct.H3.V3DCOffset_FQ2,
										HeaderStruct.H3.V4DCOffset_FQ2
					};
				case SystemFreq.Freq3:
					return new short[]{ HeaderStruct.H3.V1DCOffset_FQ3,
										HeaderStruct.H3.V2DCOffset_FQ3,
										HeaderStruct.H3.V3DCOffset_FQ3,
										HeaderStruct.H3.V4DCOffset_FQ3
					};
				default:
					throw new Exception("Invalid Frequency Pointer");
			}
		}

		/// <summary>
		/// Reads the voltage phase shift.
		/// </summary>
		/// <param name="freq"> Frequency </param>
		/// <returns> Returns an array of signed 16-bit integers that represent the Voltage Phase Shifts</returns>
		public short[] ReadVoltagePhaseShift(SystemFreq freq)
		{
			switch (freq)
			{
				case SystemFreq.Freq1:
					// Phase shifts are read from H3 and are indexed V1..V4, in the same order as
					// ReadVoltageGain.
					return new short[]{ HeaderStruct.H3.V1PhaseShift_FQ1,
										HeaderStruct.H3.V2PhaseShift_FQ1,
										HeaderStruct.H3.V3PhaseShift_FQ1,
										HeaderStruct.H3.V4PhaseShift_FQ1
					};
				case SystemFreq.Freq2:
					return new short[]{ HeaderStruct.H3.V1PhaseShift_FQ2,
										HeaderStruct.H3.V2PhaseShift_FQ2,
										HeaderStruct.H3.V3PhaseShift_FQ2,
										HeaderStruct.H3.V4PhaseShift_FQ2
					};
				case SystemFreq.Freq3:
					return new short[]{ HeaderStruct.H3.V1PhaseShift_FQ3,
										HeaderStruct.H3.V2PhaseShift_FQ3,
										HeaderStruct.H3.V3PhaseShift_FQ3,
										HeaderStruct.H3.V4PhaseShift_FQ3
					};
				default:
					throw new Exception("Invalid Frequency Pointer");
			}
		}

		/// <summary>
		/// Returns the starting byte index for the Channel's voltage waveform in the file.
		/// </summary>
		/// <param name="channel"></param>
		/// <returns></returns>
		public int GetWaveformDataVoltageBaseIndex(Channel channel)
		{
			// Each sample takes 2 bytes and voltage channels are stored back to back from offset
			// 0. For example, with 256 samples per channel, channel 2 starts at 256 * 2 * 2 =
			// 1024.
			return NumWaveSamplesPerChannel*2*(int)channel;
		}

		/// <summary>
		/// Returns the starting byte index for the Channel's current waveform in the file.
		/// </summary>
		/// <param name="channel"> Channel </param>
		/// <returns> Returns the index in the file where the specified Channel's current data can be found </returns>
		public int GetWaveformDataCurrentBaseIndex(Channel channel)
		{
			// Current channels follow all stored voltage channels, so the index is offset by
			// numVChanStored channels rather than by numVChan. With 256 samples and 4 stored
			// voltage channels, current channel 0 starts at 2048.
			return NumWaveSamplesPerChannel*2*((int)channel + numVChanStored);
		}

		/// <summary>
		/// Returns the starting byte index for the Channel's timecard voltage event data in the file.
		/// </summary>
		/// <param name="channel"> Channel </param>
		/// <returns> Returns the index in the file where the specified Channel's voltage data can be found </returns>
		public int GetRushEventDataVoltageBaseIndex(Channel channel)
		{
			// Each channel block is followed by one extra 2-byte word, which adds 2 * channel, and
			// the data starts at byte 498. With 100 samples, channel 1 starts at 200 + 2 + 498 =
			// 700.
			return (NumRushEventSamplesPerChannel*2*(int)channel) + (2*(int)channel) + 498;
		}

		/// <summary>
		/// Returns the starting byte index for the Channel's timecard current event data in the file.
		/// </summary>
		/// <param name="channel"> Channel </param>
		/// <returns> Returns the index in the file where the specified Channel's current data can be found </returns>
		public int GetRushEventDataCurrentBaseIndex(Channel channel)
		{
			// Current data sits after four voltage channel slots, however many voltage channels
			// the wiring actually uses.
			int cBaseIndex = 4;
			// The base here is 506 rather than the 498 used for voltage. With 100 samples, channel
			// 0 starts at 100 * 2 * 4 + 0 + 506 = 1306.
			return (NumRushEventSamplesPerChannel*2*((int)channel + cBaseIndex)) + (2*(int)channel) + 506;
		}

		/// <summary>
		/// Returns the starting byte index for the Channel's sag/swell voltage event data in the file.
		/// </summary>
		/// <param name="channel"> Channel </param>
		/// <returns> Returns the index in the file where the specified Channel's voltage data can be found </returns>
		public int GetSagSwellEventDataVoltageBaseIndex(Channel channel)
		{
			// This uses the same layout as the rush event voltage index, but with the sag/swell
			// sample count.
			return (NumSagSwellEventSamplesPerChannel * 2 * (int)channel) + (2 * (int)channel) + 498;
		}

		/// <summary>
		/// Returns the starting byte index for the Channel's sag/swell current event data in the file.
		/// </summary>
		/// <param name="channel"> Channel </param>
		/// <returns> Returns the index in the file where the specified Channel's current data can be found </returns>
		public int GetSagSwellEventDataCurrentBaseIndex(Channel channel)
		{
			int cBaseIndex = 4;
			// This uses the same layout as the rush event current index: four voltage slots, then
			// a base of 506.
			return (NumSagSwellEventSamplesPerChannel * 2 * ((int)channel + cBaseIndex)) + (2 * (int)channel) + 506;
		}

		/// <summary>
		/// Returns the starting byte index for the Channel's spike voltage event data in the file.
		/// </summary>
		/// <param name="channel"> Channel </param>
		/// <returns> Returns the index in the file where the specified Channel's voltage data can be found </returns>
		public int GetSpikeEventDataVoltageBaseIndex(Channel channel)
		{
			// This uses the same layout as the rush event voltage index, but with the spike sample
			// count.
			return (NumSpikeEventSamplesPerChannel * 2 *  (int)channel) + (2 * (int)channel) + 498;
		}

		/// <summary>
		/// Returns the starting byte index for the Channel's spike current event data in the file.
		/// </summary>
		/// <param name="channel"> Channel </param>
		/// <returns> Returns the index in the file where the specified Channel's current data can be found </returns>
		public int GetSpikeEventDataCurrentBaseIndex(Channel channel)
		{
			int cBaseIndex = 4;
			// This uses the same layout as the rush event current index, but with the spike sample
			// count.
			return (NumSpikeEventSamplesPerChannel * 2 * ((int)channel + cBaseIndex)) + (2 * (int)channel) + 506;
		}

		/// <summary>
		/// Gets the number of event samples in each Channel of a data file
		/// </summary>
		/// <param name="eventType"> Which event type is being requested? </param>
		/// <returns> Returns the number of samples in each Channel </returns>
		public int GetNumEventSamplesPerChannel(EventType eventType)
		{
			switch (eventType)
			{
				case EventType.Inrush:
					return NumRushEventSamplesPerChannel;
				case EventType.SagSwell:
					return NumSagSwellEventSamplesPerChannel;
				case EventType.Spike:
					return NumSpikeEventSamplesPerChannel;
				default:
					// Event types other than the three handled ones throw; this method never
					// returns 0.
					throw new Exception("Invalid event type");
			}
		}

		/// <summary>
		/// Sets up Voltage and Current Channels
		/// </summary>
		/// <param name="type"> The connection type for this data file </param>
		public override void SetConnectionType(ConnectionType type)
		{
			// Set header
			SetHeaderConnectionType(type);

			// Continuous files keep whatever channel counts they already have, and only the header
			// connection type is updated.
			if (IsContinuous)
				return;

			// Set local variables
			switch (type)
			{
				case ConnectionType._1P2W:
					numVChan = 1;
					numIChan = 3;
					break;
				case ConnectionType._1P3W:
					numVChan = 2;
					numIChan = MaxChan;
					// The I3 flag is set here but never cleared by this method, so switching the
					// wiring type afterwards leaves it set.
					InvalidI3 = true;
					break;
				case ConnectionType._3P3W:
					// For 3P3W, both counts are capped at the number of channels actually stored,
					// so later index math stays inside stored data. The other wiring types here
					// are not capped.
					numVChan = MaxChan;
					numIChan = MaxChan;
					// Make sure we don't go over the stored capacity
					if (numVChan > numVChanStored)
						numVChan = numVChanStored;
					if (numIChan > numIChanStored)
						numIChan = numIChanStored;
					break;
				case ConnectionType._3P4W:
					numVChan = MaxChan;
					numIChan = MaxChan;
					break;
				case ConnectionType._25E:
					numVChan = MaxChan;
					numIChan = MaxChan;
					break;
			}
		}

		/// <summary>
		/// Determines if the TSQ data read is OLD header or NEW header
		/// </summary>
		/// <param name="TheH1"> H1 struct </param>
		/// <returns> True if using OLD header; false if using NEW header </returns>
		public static bool IsUsingOLDHeader(Header1StructTSQ TheH1)
		{
			string Firmware = TheH1.FirmwareVersion();
			bool FWIsOLD_1 = Helpers.FirmwareVerifier.IsOLDBeta(Firmware);
			bool FWIsNew = Helpers.FirmwareVerifier.IsGreaterThanOrEqualTo(Firmware, "03.00.00"); // FW 3.00.00 introduced a new way of storing header data
			// The header counts as NEW only when the firmware is 03.00.00 or later and is not an
			// OLD beta. Every other case, including older firmware, is treated as OLD.
			return !(!FWIsOLD_1 & FWIsNew);
		}

		/// <summary>
		/// Determines if the TSQ packet read is OLD header or NEW header
		/// </summary>
		/// <param name="TheH4PacketBytes"> H4 Packet Bytes </param>
		/// <returns> True if using OLD header; false if using NEW header </returns>
		public static bool IsUsingOLDHeader(byte[] TheH4PacketBytes)
		{
			// An H4 packet shorter than the NEW H4 struct is taken as the OLD layout.
			return TheH4PacketBytes.Length < Header4StructTSQ.Length;
		}

		/// <summary>
		/// Returns the length of the read in file for this TSQ instrument
		/// </summary>
		/// <param name="UsingOLDHeader"> Are we reading an OLD or a NEW header? </param>
		/// <returns> Returns length of the header in the file for the specific header read </returns>
		public static int GetLengthInFile(bool UsingOLDHeader)
		{
			int H1Length = Header1StructTSQ.Length;
			int H2Length = Header2StructTSQ.Length;
			int H3Length = Header3StructTSQ.Length;
			int OLDH4Length = OLDHeader4StructTSQ.Length;
			int H4Length = Header4StructTSQ.Length;
			int H5Length = Header5StructTSQ.Length;

			// The OLD layout is H1 + H2 + H3 + the OLD H4. The NEW layout uses the full struct
			// length, which includes H4 and H5.
			return UsingOLDHeader ? H1Length + H2Length + H3Length + OLDH4Length : HeaderStructTSQ.Length;
		}

		/// <summary>
		/// Returns the length of the read in file for this TSQ instrument
		/// </summary>
		/// <param name="TheStream"> Data file stream </param>
		/// <returns> Returns length of the header in the file </returns>
		public static int GetLengthInFile(System.IO.Stream TheStream)
		{
			// Get H1 Bytes
			byte[] H1bytes = new byte[Header1StructTSQ.Length];
			// The position is reset to the start because H1 is always at offset 0. The stream is
			// left just after H1 when this returns.
			TheStream.Seek(0, System.IO.SeekOrigin.Begin);
			TheStream.Read(H1bytes, 0, H1bytes.Length);

			// Determine if we're dealing with the OLD or NEW header
			bool UsingOLDHeader = IsUsingOLDHeader(Helpers.EndianConverter.BytesToStruct<Header1StructTSQ>(H1bytes, Helpers.RealTimeDataApplication.Main));

			// Return the left over
			return GetLengthInFile(UsingOLDHeader);
		}
	}
}
