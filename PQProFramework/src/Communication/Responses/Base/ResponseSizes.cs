/*
 * Response byte counts: Overhead is Start plus Checksum, 2 + 2 = 4, and the three buffer sizes
 * rise from 128 to 4096.
 */
using System;

namespace PQProFramework.Communication.Responses.Base
{
    public static class ResponseSizes
    {

        public const Int32 Start = 2;
        public const Int32 Checksum = 2;
        public const Int32 Overhead = Start + Checksum;

        public const Int32 First = 128;
        public const Int32 Small = 512;
        public const Int32 Large = 4096;
    
    }
}
