using PQProFramework.Data.Info;

namespace PowerView2.Helpers
{
    public class VLLHelper
    {
        public static bool HasVLL(int TheVAmount, ConnectionType TheConnectionType)
        {
            // SingleZ and Unknown connections never have line-to-line voltages.
            if (TheConnectionType != ConnectionType.SingleZ && TheConnectionType != ConnectionType.Unknown)
            {
                // Three or more voltages always qualify. Exactly two qualify only for TwoHalfY,
                // WYE or ThreePhaseNeutral, and fewer than two never qualify.
                if (TheVAmount < 3)
                {
                    if (TheVAmount >= 2)
                    {
                        switch (TheConnectionType)
                        {
                            case ConnectionType.TwoHalfY:
                            case ConnectionType.WYE:
                                return true;
                        }

                        return TheConnectionType == ConnectionType.ThreePhaseNeutral;
                    }

                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
