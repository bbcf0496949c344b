/*
 * Internet packet byte sizes: an 8-byte header, a 128-byte error packet, and a cancel packet of
 * size 0.
 */
using System;

namespace PQProFramework.Data.Constant.Internet
{
    
    public static class InternetPacketSizes
    {
        public const Int32 InternetPacketHeaderSize = 8;
        public const Int32 InternetErrorPacketSize = 128;
        public const Int32 InternetCancelPacketSize = 0;       
    }
}
