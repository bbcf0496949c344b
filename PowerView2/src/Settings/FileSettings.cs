/*
 * Holds the settings for one recorded file as plain auto-properties, with no logic and no checks.
 * The PT and CT values come in two sets of four, and the _4 set is separate from the first.
 * [Serializable] lets a field-based formatter persist the instance as it is.
 */
using PQProFramework.Data.Info;
using System;

namespace PowerView2.Settings
{
    [Serializable]
    public class FileSettings
    {
        public String Title { get; set; }

        public String Notes { get; set; }
        
        public int PT1 { get; set; }
        
        public int PT2 { get; set; }
        
        public int CT1 { get; set; }
        
        public int CT2 { get; set; }
        
        public int PT1_4 { get; set; }
        
        public int PT2_4 { get; set; }
        
        public int CT1_4 { get; set; }
        
        public int CT2_4 { get; set; }
        
        public FileType FileType { get; set; }
        
        public int VAmount { get; set; }
        
        public int IAmount { get; set; }
        
        public ConnectionType ConnectionType { get; set; }
        
        public int CyclesPerRecord { get; set; }
        
        public int SamplesPerCycle { get; set; }
        
        public int Frequency { get; set; }
        
        public double Interval { get; set; }
        
        public Boolean IsContinuous { get; set; }
    }
}
