using System;

namespace PQProFramework.Communication
{
    public static class MessageHelper
    {
        /// <summary>
        /// Sums every byte except the last two, which hold the checksum, modulo 65536. A buffer
        /// shorter than 2 bytes gives 0.
        /// </summary>
        public static ushort CalculateCheckSum(byte[] buffer)
        {
            uint sum = 0;

            for (int i = 0; i < buffer.Length - 2; i++)
            {
                sum += buffer[i];
            }

            return (ushort)(sum % 65536u);
        }

        /// <summary>
        /// Trims off the first 2 bytes of data in the passed in buffer
        /// Used for removing the ACK from header packets
        /// </summary>
        public static byte[] TrimPacketHeader(byte[] data)
        {
            // Throws if data is shorter than 2 bytes.
            byte[] ret = new byte[data.Length - 2];
            Array.Copy(data, 2, ret, 0, data.Length - 2);
            return ret;
        }
    }
}
