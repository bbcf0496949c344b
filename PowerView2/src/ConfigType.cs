/*
 * Names five connection configurations, valued 0 to 4, marked as flags.
 */
using System;

namespace PowerView2
{
    [Flags]
    public enum ConfigType
    {
        oneP2W=0,
        oneP3W=1,
        twoP3W=2,
        threeP4W=3,
        twoE=4
    }
}
