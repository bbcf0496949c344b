using PowerView2.Files;
using System.Diagnostics;

namespace PowerView2.Helpers
{
    public static class UsedHelper
    {
        /// <summary>
        /// Returns one flag per channel, all true, except that the third channel is cleared when it
        /// holds invalid current data and the quantity is affected by that.
        /// </summary>
        public static bool[] GetChannelUsedDescriptor(FileBase TheFile, QuantityUUID TheCode, int TheChannelAmount)
        {
            var HasInvalidI3 = TheFile.HasInvalidI3();
            // skip I3 if it is known to have garbage data
            // Whatever code is getting passed in is affected by the invalid current detector
            var SkipThirdPhase = AffectedByInvalidCurrentDetector.IsAffected(TheCode) && TheChannelAmount >= 3 &&  HasInvalidI3;
            var Descriptor = new bool[TheChannelAmount];
            for (var i = 0; i < TheChannelAmount; i++) Descriptor[i] = true;
            if (SkipThirdPhase)
            {
                bool SuppressThisI3;
                switch (TheCode.Quantity)
                {
                    // Power quantities only suppress the third channel when there are more than 3 channels
                    case QUANTITY.WATTS:
                    case QUANTITY.VA:
                    case QUANTITY.VAR:
                    case QUANTITY.POWER_FACTOR:
                    case QUANTITY.WATTHOUR:
                    case QUANTITY.VAHOUR:
                    case QUANTITY.VARHOUR:
                    case QUANTITY.INSTPOWER:
                    case QUANTITY.INSTENERGY:
                        // With exactly three channels, power values are kept. For example, 4
                        // channels gives flags {true, true, false, true}.
                        SuppressThisI3 = TheChannelAmount > 3;
                        break;
                    default:
                        // For all other quantities the third channel is always suppressed.
                        SuppressThisI3 = true;
                        break;
                }
                if (SuppressThisI3)
                {
                    var index3 = 3 - 1;
                    Descriptor[index3] = false;
                }

            }
            Trace.Assert(Descriptor.Length == TheChannelAmount);
            return Descriptor;
        }
    }
}
