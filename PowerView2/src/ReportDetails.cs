using PowerView2.Forms;
using PowerView2.Forms.IEC;

using PowerView2.Interfaces;

using System;
using System.Collections;
using System.Collections.Generic;

namespace PowerView2
{
    /// <summary>
    /// Represents options input by the user when creating a report.
    /// </summary>
    public class ReportDetails : IReport
    {
        #region [ Properties ]

        /// <summary>
        /// Plain holder for report options. The getters below return stored values unchanged, with
        /// no range or ordering checks.
        /// </summary>
        public Hashtable qtable { get; set; }
        /// <summary>
        /// Gets or sets whether the generated charts are used for reporting (true) or user review (false).
        /// </summary>
        public bool IsReport { get; set; }

        /// <summary>
        /// Only the constructor assigns this list, so callers add to it rather than replace it.
        /// </summary>
        public List<QuantityUUID> subs { get; private set; }

        /// <summary>
        /// This getter and the other three harmonic getters without setters always return null
        /// here; only TrendHarmonicsLR can be set.
        /// </summary>
        public HarmonicsForm.Harmonics TrendHarmonicsVI
        {
            get
            {
                return null;
            }
        }

        public SequenceHarmonicsForm.Harmonics TrendHarmonicsZPN
        {
            get
            {
                return null;
            }
        }

        public GraphSettings.Harmonics TrendHarmonicsLR { get; set; }

        public IECReportHarmonicsForm.Harmonics IECHarmonics
        {
            get
            {
                return null;
            }
        }

        public IECReportInterharmonicsForm.Interharmonics IECInterharmonics
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the I4 mode of the L side.
        /// </summary>
        public Constants.I4Mode LI4Mode { get; set; }
        /// <summary>
        /// Gets or sets the I4 mode of the R side.
        /// </summary>
        public Constants.I4Mode RI4Mode { get; set; }
        /// <summary>
        /// Gets or sets the SRSS calculation to use.
        /// </summary>
        public int SRSS { get; set; }
        /// <summary>
        /// Gets or sets the FRFS calculation to use.
        /// </summary>
        public int FRFS { get; set; }
        /// <summary>
        /// Gets or sets the sample number the event starts at.
        /// </summary>
        public int EventStartSample { get; set; }
        /// <summary>
        /// Gets or sets the sample number the event finishes at.
        /// </summary>
        public int EventFinishSample { get; set; }
        /// <summary>
        /// The nominal frequency of the file.
        /// </summary>
        public int Frequency { get; set; }
        /// <summary>
        /// Gets or sets the character used to separate columns in CSV/TXT output.
        /// </summary>
        public Delimiter CSVDelimiter { get; set; }
        /// <summary>
        /// Gets or sets the title of the report.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Gets or sets the notes of the report.
        /// </summary>
        public string Notes { get; set; }
        public bool[] Channels { get; set; }
        /// <summary>
        /// Gets or sets whether the channels' minimum, average, and maximum values should be shown.
        /// </summary>
        public bool[] MAM { get; set; }
        /// <summary>
        /// Gets or sets whether data should be shown within an event.
        /// </summary>
        public bool Precise { get; set; }
        public bool ImportExport { get; set; }
        /// <summary>
        /// Gets or sets the record number where the report starts.
        /// </summary>
        public int StartRecord { get; set; }
        /// <summary>
        /// Gets or sets the amount of records the report contains.
        /// </summary>
        public int RecordAmount { get; set; }
        /// <summary>
        /// Gets or sets the date and time where the report starts.
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// Gets or sets the date and time where the report finishes.
        /// </summary>
        public DateTime FinishTime { get; set; }
        /// <summary>
        /// Gets or sets whether the harmonic report shows interharmonics.
        /// </summary>
        public bool Interharmonics { get; set; }
        /// <summary>
        /// Gets or sets whether the harmonic values are shown as actual frequencies.
        /// </summary>
        public bool Hz { get; set; }
        /// <summary>
        /// Gets or sets whether the harmonic report shows even harmonics.
        /// </summary>
        public bool Even { get; set; }
        /// <summary>
        /// Gets or sets whether the harmonic report shows odd harmonics.
        /// </summary>
        public bool Odd { get; set; }
        /// <summary>
        /// Gets or sets whether the harmonic report shows phase angles.
        /// </summary>
        public bool Angles { get; set; }
        /// <summary>
        /// Gets or sets whether the harmonic report's angle data are relative to one another.
        /// </summary>
        public bool AnglesRelative { get; set; }
        /// <summary>
        /// Gets or sets the amount of cycles the harmonic report shows.
        /// </summary>
        public int Cycles { get; set; }
        /// <summary>
        /// Gets or sets the minimum harmonic to show within the harmonic report.
        /// </summary>
        public double MinimumHarmonic { get; set; }
        /// <summary>
        /// Gets or sets the maximum harmonic to show within the harmonic report.
        /// </summary>
        public double MaximumHarmonic { get; set; }
        /// <summary>
        /// Gets or sets the event number selected in the form.
        /// </summary>
        public int EventNumber { get; set; }

    #endregion

        /// <summary>
        /// Creates an instance of <see cref="ReportDetails"/>.
        /// </summary>
        public ReportDetails()
        {
            // Created here so subs is never null for a new instance.
            subs = new List<QuantityUUID>();
        }
        public Constants.I4Mode GetI4Mode()
        {
            return null;
        }

        /// <summary>
        /// Gets the I4 mode for a given side of the current file ("R" if true, "L" if false).
        /// </summary>
        /// <param name="right"><see cref="bool"/> corresponding to the R side (true) or L side (false).</param>
        /// <returns>The given side's <see cref="Constants.I4Mode"/>.</returns>
        public Constants.I4Mode GetI4Mode(bool right)
        {
            // True selects the R side, false the L side.
            if (right)
                return RI4Mode;
            else
                return LI4Mode;
        }

        /// <summary>
        /// Gets the SRSS mode to use for calculations.
        /// </summary>
        /// <returns></returns>
        public int GetSRSS()
        {
            return SRSS;
        }

        /// <summary>
        /// Gets the FRFS mode to use for calculations.
        /// </summary>
        /// <returns></returns>
        public int GetFRFS()
        {
            return FRFS;
        }

        public int GetEventStartSample()
        {
            // Start and finish samples are returned as stored; nothing here requires start to be
            // at or before finish.
            return EventStartSample;
        }

        public int GetEventFinishSample()
        {
            return EventFinishSample;
        }

        public int GetNumHarmCycles()
        {
            return Cycles;
        }

        /// <summary>
        /// These details describe a table export, which draws no graphs.
        /// </summary>
        public bool ShowGraphs()
        {
            return false;
        }

        /// <summary>
        /// An empty string means no custom graph was selected.
        /// </summary>
        public string GetCustomGraph()
        {
            return string.Empty;
        }

        /// <summary>
        /// These details carry no report tables; the export writes its own table.
        /// </summary>
        public bool ShowTables()
        {
            return false;
        }

        /// <summary>
        /// Gets the <see cref="Delimiter"/> used in CSV/TXT exporting.
        /// </summary>
        /// <returns>The selected <see cref="Delimiter"/>.</returns>
        public Delimiter GetSelectedDelimiter()
        {
            return CSVDelimiter;
        }

        /// <summary>
        /// Gets all booleans regarding whether to show the minimum, average, and maximum columns in a report.
        /// </summary>
        /// <returns>A array of booleans representing respective values.</returns>
        public bool[] GetMinAvgMax()
        {
            // Returns the stored array itself, so changes made by the caller change these details
            // too. GetChannels behaves the same way.
            return MAM;
        }

        public bool ShowPrecise()
        {
            return Precise;
        }

        public bool ShowImportExport()
        {
            return ImportExport;
        }

        /// <summary>
        /// Gets the title and notes of the report.
        /// </summary>
        /// <returns>A string array containing each respective value.</returns>
        public string[] GetTitleNotes()
        {
            // A new array on every call, always ordered Title first and Notes second.
            return new string[] { Title, Notes };
        }

        /// <summary>
        /// Gets the title of the report.
        /// </summary>
        /// <returns>The title.</returns>
        public string GetTitle()
        {
            return Title;
        }

        /// <summary>
        /// Gets the notes of the report.
        /// </summary>
        /// <returns>The notes.</returns>
        public string GetNotes()
        {
            return Notes;
        }

        /// <summary>
        /// Gets the record amount of the report.
        /// </summary>
        /// <returns>The record amount.</returns>
        public int GetNumRecord()
        {
            // RecordAmount is a count of records, not an end record number.
            return RecordAmount;
        }

        /// <summary>
        /// Gets the minimum harmonic to show in the harmonic report.
        /// </summary>
        /// <returns>The minimum harmonic.</returns>
        public double GetMinHarm()
        {
            // The minimum and maximum harmonic are independent doubles; nothing keeps the minimum
            // at or below the maximum.
            return MinimumHarmonic;
        }

        /// <summary>
        /// Gets the maximum harmonic to show in the harmonic report.
        /// </summary>
        /// <returns>The maximum harmonic.</returns>
        public double GetMaxHarm()
        {
            return MaximumHarmonic;
        }

        /// <summary>
        /// Gets whether harmonics values are shown as actual frequencies.
        /// </summary>
        /// <returns>True/false depending on if the user has chosen to show actual frequencies instead of harmonic values.</returns>
        public bool GetHzChecked()
        {
            return Hz;
        }

        /// <summary>
        /// Gets the record number the report begins with.
        /// </summary>
        /// <returns>The starting record number.</returns>
        public int GetStartRecord()
        {
            return StartRecord;
        }

        /// <summary>
        /// Gets the date the report starts.
        /// </summary>
        /// <returns>The starting date.</returns>
        public DateTime GetStart()
        {
            return StartTime;
        }

        public bool ShowAngles()
        {
            return Angles;
        }

        /// <summary>
        /// Gets the date the report ends.
        /// </summary>
        /// <returns>The ending date.</returns>
        public DateTime GetEnd()
        {
            return FinishTime;
        }

        public bool[] GetChannels()
        {
            return Channels;
        }

        public bool ShowInterharmonics()
        {
            return Interharmonics;
        }

        /// <summary>
        /// Gets if the harmonic report contains even or odd harmonics.
        /// </summary>
        /// <param name="even">Whether or not the user wants even harmonics.</param>
        /// <returns>True/false depending on if the user wants the checked harmonic type.</returns>
        public bool GetHarmOddEven(bool even)
        {
            // False returns the odd setting, true the even setting.
            if (!even)
                return Odd;
            else
                return Even;
        }

        /// <summary>
        /// Gets if the harmonic angles are relative to one another.
        /// </summary>
        /// <returns>True/false depending on if the user wants relative harmonic angles.</returns>
        public bool AreAnglesRelative()
        {
            return AnglesRelative;
        }

        /// <summary>
        /// Gets the event number selected on the disturbance cross reference form.
        /// </summary>
        /// <returns></returns>
        public int GetEventNum()
        {
            return EventNumber;
        }

        /// <summary>
        /// Gets the nominal frequency of the file.
        /// </summary>
        /// <returns>Nominal frequency of the file.</returns>
        public int GetFreq()
        {
            // Returns whatever Frequency was set to; nothing here derives it from the file.
            return Frequency;
        }
    }
}
