/*
 * Serializable, read-only demand settings: a file string, how the TDD rated current is chosen, and
 * that current's value. Only the constructor sets them.
 */
using System;
using PowerView2.Constants;

namespace PowerView2.Configurations
{
    [Serializable]
    public class DemandConfiguration
    {
        public String File { get; private set; }
        public TDDRatedCurrentMode TDDCurrentMode { get; private set; }
        public Double TDDRatedCurrent { get; private set; }

        public DemandConfiguration(String TheFile,
                                   TDDRatedCurrentMode TheTDDCurrentMode,
                                   Double TheTDDRatedCurrent)
        {
            File = TheFile;
            TDDCurrentMode = TheTDDCurrentMode;
            TDDRatedCurrent = TheTDDRatedCurrent;
        }
    }
}
