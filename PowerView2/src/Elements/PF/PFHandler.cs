using System;

namespace PowerView2.Elements.PF
{
    /// <summary>
    /// Power factors are stored in "one middle" form: the distance from unity, negative when
    /// leading and positive when lagging, so 0.95 lagging is stored as 0.05 and 0.95 leading as
    /// -0.05. This turns a stored value back into the power factor and its lead/lag unit.
    /// </summary>
    public static class PFHandler
    {
        public const string Lead = "Lead";
        public const string Lag = "Lag";

        public static float GetValue(float TheStoredValue)
        {
            return 1F - Math.Abs(TheStoredValue);
        }

        public static double GetValue(double TheStoredValue)
        {
            return 1D - Math.Abs(TheStoredValue);
        }

        public static string GetUnit(float TheStoredValue)
        {
            string TheUnit = string.Empty;

            if (TheStoredValue < 0)
            {
                TheUnit = Lead;
            }
            else if (TheStoredValue > 0)
            {
                TheUnit = Lag;
            }

            return TheUnit;
        }
    }
}
