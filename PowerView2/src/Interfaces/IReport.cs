/*
 * Contract for report settings, exposed only as getters and get-only properties, so a consumer can
 * query but not change them. It covers section flags, time and record ranges, harmonic limits,
 * channel selection, title text, the delimiter, and harmonic selections typed by several forms'
 * nested types.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PowerView2.Interfaces
{
    public interface IReport
    {
        bool IsReport { get;  }

        List<QuantityUUID> subs { get;  }

        /// <summary>
        /// qtable is a non-generic Hashtable, so its keys and values come back as object and need
        /// casts.
        /// </summary>
        Hashtable qtable { get; }

        PowerView2.Constants.I4Mode GetI4Mode();

        /// <summary>
        /// This overload adds a bool argument; how it differs from the parameterless one is up to
        /// the implementer.
        /// </summary>
        PowerView2.Constants.I4Mode GetI4Mode(bool right);

        int GetSRSS();

        int GetFRFS();

        PowerView2.Forms.HarmonicsForm.Harmonics TrendHarmonicsVI { get; }

        PowerView2.Forms.SequenceHarmonicsForm.Harmonics TrendHarmonicsZPN { get; }

        GraphSettings.Harmonics TrendHarmonicsLR { get; }

        int GetEventStartSample();

        int GetEventFinishSample();

        int GetNumHarmCycles();

        bool ShowGraphs();

        string GetCustomGraph();

        PowerView2.Forms.IEC.IECReportHarmonicsForm.Harmonics IECHarmonics { get; }

        PowerView2.Forms.IEC.IECReportInterharmonicsForm.Interharmonics IECInterharmonics { get; }

        bool ShowTables();

        Delimiter GetSelectedDelimiter();

        /// <summary>
        /// Returns a bool array whose length and element order this contract does not fix.
        /// </summary>
        bool[] GetMinAvgMax();


        bool ShowPrecise();

        bool ShowImportExport();

        String[] GetTitleNotes();

        String GetTitle();

        String GetNotes();

        int GetNumRecord();

        double GetMinHarm();

        double GetMaxHarm();
        
        bool GetHzChecked();

        int GetStartRecord();

        System.DateTime GetStart();

        bool ShowAngles();

        System.DateTime GetEnd();

        bool[] GetChannels();

        bool ShowInterharmonics();
        
        bool GetHarmOddEven(bool even);

        bool AreAnglesRelative();

        int GetEventNum();

        int GetFreq();
    }
}
