/*
 * Holds the left and right I4 modes by name only. Each setter stores value.Name, and each getter
 * looks the mode up again with I4Mode.FindMode, so only the two strings are persisted.
 */
using PowerView2.Constants;
using System;

namespace PowerView2.Settings
{
    [Serializable]
    public class I4ModeSettings
    {
        public I4Mode LI4Mode
        {
            get
            {
                return I4Mode.FindMode(LI4ModeName);
            }
            set
            {
                LI4ModeName = value.Name;
            }
        }
        private String LI4ModeName; 

        public I4Mode RI4Mode
        {
            get
            {
                return I4Mode.FindMode(RI4ModeName);
            }
            set
            {
                RI4ModeName = value.Name;
            }
        }
        private String RI4ModeName;
    }    
}
