/*
 * Reads a device header that arrives as four packets and merges them into one response. Packet 0
 * goes to the base, which sizes PacketSizes and stores the response. Packets 1 to 3 copy their
 * parsed header parts into that stored response.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.TSQ;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class HeaderReadCommandTSQ : Command
    {
        /// <summary>
        /// A data length of 0 makes the base use its default checksum span of 130 bytes.
        /// </summary>
        public HeaderReadCommandTSQ(Mode mode) : base(mode, CommandType.HEADER_READ, 0)
        {
        }

        public override void ProcessResponse(CommandResponse response, int packetNum)
        {
            switch (packetNum)
            {
                case  0:
                    base.ProcessResponse(response, packetNum);
                    break;
                case  1:
                    // Relies on packet 0 having been processed first, so that Response is set. If
                    // either object is not the expected response type, the cast throws
                    // InvalidCastException.
                    HeaderReadResponseTSQ headerReadResponse = (HeaderReadResponseTSQ)Response;
                    Header123ReadResponseTSQ header123ReadResponse = (Header123ReadResponseTSQ) response;

                    headerReadResponse.H123Struct = header123ReadResponse.H123Struct;
                    break;
                case  2:
                    HeaderReadResponseTSQ headerReadResponse2 = (HeaderReadResponseTSQ)Response;
                    Header4ReadResponseTSQ header4ReadResponse = (Header4ReadResponseTSQ)response;

                    headerReadResponse2.H4Struct = header4ReadResponse.H4Struct;
                    break;
                case  3:
                    HeaderReadResponseTSQ headerReadResponse3 = (HeaderReadResponseTSQ)Response;
                    Header5ReadResponseTSQ header5ReadResponse = (Header5ReadResponseTSQ)response;
                    headerReadResponse3.H5Struct = header5ReadResponse.H5Struct;
                    break;
            }
        }
    }
}
