/*
 * Bit flags for channels one to four and a total; Channel4 takes bit 0x10, after Total.
 */
using System;
namespace PQProFramework.Communication.Data.ResponseStructs.TSQ
{
   [Flags]
   public enum PowerFlag : byte
   {
      Channel1 = 0x01,
      Channel2 = 0x02,
      Channel3 = 0x04,
      Total = 0x08,
      Channel4 = 0x10
   }
}
