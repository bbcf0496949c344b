using PQProFramework.Data.Info;

namespace PowerView2.Helpers
{
    public class VLLHelper
    {
        public static bool HasVLL(int TheVAmount, ConnectionType TheConnectionType)
        {
            // Single-phase two-wire connections never have line-to-line voltages.
            if (TheConnectionType != ConnectionType._1P2W)
            {
                // Three or more voltages always qualify. Exactly two qualify only for 2.5 element,
                // wye or split phase, and fewer than two never qualify.
                if (TheVAmount < 3)
                {
                    if (TheVAmount >= 2)
                    {
                        switch (TheConnectionType)
                        {
                            case ConnectionType._25E:
                            case ConnectionType._3P4W:
                                return true;
                        }

                        return TheConnectionType == ConnectionType._1P3W;
                    }

                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
