/*
 * Fixed byte sizes: record headers take 512 bytes for TSQ and TSS but 224 for TSE, and event
 * headers take 512 bytes.
 */
using System;

namespace PQProFramework.Data
{
    public static class StructureSizes
    {
        public const Int32 RECORD_HEADER_SIZE_TSQ = 512;
        public const Int32 RECORD_HEADER_SIZE_TSE = 224;
        public const Int32 RECORD_HEADER_SIZE_TSS = 512;

        public const Int32 RUSH_EVENT_HEADER_SIZE = 512;
        public const Int32 SPIKE_EVENT_HEADER_SIZE = 512;
        public const Int32 SAGSWELL_EVENT_HEADER_SIZE = 512;

        /// <summary>
        /// The ALT event header sizes are 64 bytes each, one eighth of the 512-byte sizes.
        /// </summary>
        public const Int32 RUSH_EVENT_HEADER_SIZE_ALT = 64;
        public const Int32 SPIKE_EVENT_HEADER_SIZE_ALT = 64;
        public const Int32 SAGSWELL_EVENT_HEADER_SIZE_ALT = 64;

    }
}
