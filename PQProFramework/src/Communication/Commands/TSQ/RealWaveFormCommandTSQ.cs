/*
 * Builds a REAL_WAVE_FORM request with a Flag byte and a Cycles byte, and copies the single data
 * packet of the reply. Initialize lets the base class prepare Data from null args, then writes the
 * flag at offset 5 and the cycle count at offset 6.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.TSQ;
using System;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class RealWaveFormCommandTSQ : Command
    {
        public const int FlagOffset = 5;
        public const int CyclesOffset = 6;
        public RealWaveFormCommandTSQ(Mode mode, RealWaveFormArgs args) : base(mode, CommandType.REAL_WAVE_FORM, 0, args) { }
        protected override void Initialize(CommandArgs args)
        {
            base.Initialize(null);
            RealWaveFormArgs parsedArgs = args as RealWaveFormArgs;
            Data[FlagOffset] = (byte) parsedArgs.Flag;
            Data[CyclesOffset] = (byte) parsedArgs.Cycles;
        }

        public override void ProcessResponse(CommandResponse response, int packetNum)
        {
            if (packetNum == 0)
            {
                base.ProcessResponse(response, packetNum);
                return;
            }

            if (packetNum == 1)
            {
                RealWaveFormResponseTSQ CumResponse = Response as RealWaveFormResponseTSQ;
                RealWaveFormDataResponseTSQ NewResponse = response as RealWaveFormDataResponseTSQ;
                // Packet 1 replaces Data with a fresh copy of the packet's bytes; later packets
                // are ignored.
                CumResponse.Data = new byte[NewResponse.Data.Length];
                NewResponse.Data.CopyTo(CumResponse.Data, 0);
            }
        }

        /// <summary>
        /// Each member has its own bit, so members can be OR-ed into one byte: V1 | I1 gives 0x11,
        /// and all eight give 0xFF.
        /// </summary>
        public enum Flag
        {
            V1 = 0x01, V2 = 0x02, V3 = 0x04, V4 = 0x08,
            I1 = 0x10, I2 = 0x20, I3 = 0x40, I4 = 0x80
        }

        /// <summary>
        /// ONE is the only value defined here, and it is written as byte 1.
        /// </summary>
        public enum Cycles
        {
            ONE = 1
        }

        public class RealWaveFormArgs : CommandArgs
        {
            public Flag Flag;
            public Cycles Cycles;

            public RealWaveFormArgs(Flag flag, Cycles cycles)
            {
                this.Flag = flag;
                this.Cycles = cycles;
            }
        }
    }
}
