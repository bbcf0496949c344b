namespace PQProFramework.Communication
{
   /// <summary>
   /// Explicit values. Keep these numbers unchanged if they are stored or compared as integers.
   /// </summary>
   public enum PacketStatus
   {
      OK                   = 0,   // Everything OK!
      ERROR_MESSAGE        = 1,
      BAD_PACKET           = 2,   // try again
      CHECKSUM_ERROR       = 3,
      EVENT_OUT_OF_RANGE   = 4,

      // The names a response gives its code: an error code is an error message, any other
      // code that is not OK is a bad packet.
      ERROR                = ERROR_MESSAGE,
      WARNING              = BAD_PACKET
   }
}
