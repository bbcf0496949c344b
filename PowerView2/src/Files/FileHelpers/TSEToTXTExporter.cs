/*
 * Converts every TSE file in a folder into a delimited text file whose layout comes from a CEF
 * template. Export compresses each source file into a temporary copy, reopens that copy, sets its
 * automatic rated current, and passes it to Write. Write walks the template section chosen for the
 * file: literal user strings become single cells, and user commands go to HandleUserCommands,
 * which adds either one metadata cell or a column holding one value per record. Trend data for a
 * quantity is kept in TrackedIdentifier/TrackedResult so that consecutive commands for the same
 * quantity fetch it only once. WriteTable keeps the last text added for each cell, sorts cells by
 * row and then column, and writes separators and line breaks to reach each one.
 */
using PowerView2.Constants;
using PowerView2.Elements.CEF;
using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;
using PowerView2.Framework;
using PowerView2.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace PowerView2.Files.FileHelpers
{
    /// <summary>
    /// One instance carries mutable cache and cancel state across calls. Write resets the cache for
    /// each file, and Export clears it again when it finishes.
    /// </summary>
    public class TSEToTXTExporter : ICancellable
    {
        /// <summary>
        /// Volatile so that a Cancel call from another thread is seen by the thread running the
        /// export. Only Cancel assigns it, and it only ever sets it to true.
        /// </summary>
        private volatile bool Cancelling;

        /// <summary>
        /// Quantity identifier whose trend data is currently held in TrackedResult. Null means
        /// nothing is cached.
        /// </summary>
        private string TrackedIdentifier;

        /// <summary>
        /// Formatted trend result for TrackedIdentifier, reused while consecutive commands ask for
        /// the same identifier.
        /// </summary>
        private DataResult TrackedResult;

        /// <summary>
        /// A single formatter instance is reused for every trend request made by this exporter.
        /// </summary>
        private DataFormatter Formatter = new PowerView2.Elements.Data.DataFormatter();

        public TSEToTXTExporter()
        {
        }

        /// <summary>
        /// Cancellation point. It throws OperationCanceledException once Cancel has been called,
        /// and that exception unwinds through the finally blocks in Export.
        /// </summary>
        private void Check()
        {
            if (this.Cancelling)
            {
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Reads RMS data for one quantity over the given record range and turns it into a
        /// DataResult. The same I4Mode and flag values go to both the request and the formatter so
        /// that the formatted entries match the data that was read.
        /// </summary>
        private DataResult GetTrendResult(TSEFile TheFile, QuantityUUID TheCode, int TheStartRecord, int TheRecordAmount, Action<int> Report)
        {
            I4Mode i4Mode = I4Mode.Default;
            bool flag = false;
            DataRequestExtraInfo dataRequestExtraInfo = null;
            // Only the TDD quantity gets extra request info, which carries the rated current from
            // the preferences. Every other quantity passes null.
            if (TheCode.Quantity == QUANTITY.TDD)
            {
                dataRequestExtraInfo = new RMSExtraInfo()
                {
                    RatedI = Preferences.GetRatedI()
                };
            }
            DataRequestResult rMSData = TheFile.GetRMSData(TheCode, TheRecordAmount, TheStartRecord, true, dataRequestExtraInfo, i4Mode, flag, null, Report);
            // The cancellation check sits between the data read and the formatting, so a cancel
            // raised during the read stops the work before formatting starts.
            this.Check();
            // The formatter gets the raw Y data and the rated value returned by the request,
            // together with the same record window that was requested.
            DataResult dataResult = this.Formatter.FormatTrend(TheFile, TheCode, TheStartRecord, TheRecordAmount, i4Mode, flag, true, false, rMSData.Data.YData, rMSData.RatedValue);
            return dataResult;
        }

        /// <summary>
        /// Turns one template command into table cells anchored at the entry's column and row. The
        /// first token selects the command, and the remaining tokens are its arguments. The tests
        /// are separate ifs, but every first token is distinct, so at most one branch runs. An
        /// unknown first token adds no cells and raises no error.
        /// </summary>
        private void HandleUserCommands(TSEFile TheFile, CEFEntry TheEntry, string[] TheUserCommands, TSEToTXTExporter.TXTTable TheTable, Action<int> Report)
        {
            // These are assigned inside the quantity branches and captured by the Array.Find
            // lambdas, which then match result entries against them.
            DataEntryType channelType;
            DataEntryType mamType;
            // Default formats for the date and time commands. An optional second token replaces
            // them, for example "FSD","dd.MM.yyyy".
            string dateFormat = "yyyy/MM/dd";
            string timeFormat = "HH:mm:ss";
            string serialNumber = TheFile.SerialNumber;
            // File start and end times come from the file header accessors. The data start and end
            // times below come from the first and last record timestamps.
            DateTime fileStartTime = TheFile.GetStartTime().Time;
            DateTime fileEndTime = TheFile.GetEndTime().Time;
            // The record window always starts at record 0 and covers every record, so each
            // per-record column has numRecord rows.
            int startRecord = 0;
            int numRecord = TheFile.GetNumRecord();
            DateTime dataStartTime = TheFile.GetRecordTime(startRecord).Time;
            // The last record index is numRecord - 1. For example, with 100 records it reads
            // record 99.
            DateTime dataEndTime = TheFile.GetRecordTime(startRecord + numRecord - 1).Time;
            TSEToTXTExporter.TXTTableEntry tableEntry = null;
            // SN takes no arguments. Any second token raises a FormatException.
            if (TheUserCommands[0] == "SN")
            {
                if (TheUserCommands.Length > 1)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row), serialNumber);
                TheTable.Entries.Add(tableEntry);
            }
            // The date and time commands accept at most one format argument, so three or more
            // tokens throw. The format string is applied through DateTime.ToString.
            if (TheUserCommands[0] == "FSD")
            {
                if (TheUserCommands.Length > 1)
                {
                    dateFormat = TheUserCommands[1];
                }
                if (TheUserCommands.Length > 2)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row), fileStartTime.ToString(dateFormat));
                TheTable.Entries.Add(tableEntry);
            }
            if (TheUserCommands[0] == "FST")
            {
                if (TheUserCommands.Length > 1)
                {
                    timeFormat = TheUserCommands[1];
                }
                if (TheUserCommands.Length > 2)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row), fileStartTime.ToString(timeFormat));
                TheTable.Entries.Add(tableEntry);
            }
            if (TheUserCommands[0] == "FED")
            {
                if (TheUserCommands.Length > 1)
                {
                    dateFormat = TheUserCommands[1];
                }
                if (TheUserCommands.Length > 2)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row), fileEndTime.ToString(dateFormat));
                TheTable.Entries.Add(tableEntry);
            }
            if (TheUserCommands[0] == "FET")
            {
                if (TheUserCommands.Length > 1)
                {
                    timeFormat = TheUserCommands[1];
                }
                if (TheUserCommands.Length > 2)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row), fileEndTime.ToString(timeFormat));
                TheTable.Entries.Add(tableEntry);
            }
            if (TheUserCommands[0] == "DSD")
            {
                if (TheUserCommands.Length > 1)
                {
                    dateFormat = TheUserCommands[1];
                }
                if (TheUserCommands.Length > 2)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row), dataStartTime.ToString(dateFormat));
                TheTable.Entries.Add(tableEntry);
            }
            if (TheUserCommands[0] == "DST")
            {
                if (TheUserCommands.Length > 1)
                {
                    timeFormat = TheUserCommands[1];
                }
                if (TheUserCommands.Length > 2)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row), dataStartTime.ToString(timeFormat));
                TheTable.Entries.Add(tableEntry);
            }
            if (TheUserCommands[0] == "DED")
            {
                if (TheUserCommands.Length > 1)
                {
                    dateFormat = TheUserCommands[1];
                }
                if (TheUserCommands.Length > 2)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row), dataEndTime.ToString(dateFormat));
                TheTable.Entries.Add(tableEntry);
            }
            if (TheUserCommands[0] == "DET")
            {
                if (TheUserCommands.Length > 1)
                {
                    timeFormat = TheUserCommands[1];
                }
                if (TheUserCommands.Length > 2)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row), dataEndTime.ToString(timeFormat));
                TheTable.Entries.Add(tableEntry);
            }
            // Writes record numbers down the column, counting from 1. Record 0 goes at Row with
            // the text "1", record 1 goes at Row+1 with "2", and so on.
            if (TheUserCommands[0] == "RN")
            {
                if (TheUserCommands.Length > 1)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                for (int i = 0; i < numRecord; i++)
                {
                    int record = startRecord + i;
                    tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row + i), string.Concat(record + 1));
                    TheTable.Entries.Add(tableEntry);
                }
            }
            // RD and RT read each record's own timestamp. They put one cell per record in
            // consecutive rows below the entry.
            if (TheUserCommands[0] == "RD")
            {
                if (TheUserCommands.Length > 1)
                {
                    dateFormat = TheUserCommands[1];
                }
                if (TheUserCommands.Length > 2)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                for (int j = 0; j < numRecord; j++)
                {
                    int record = startRecord + j;
                    DateTime recordTime = TheFile.GetRecordTime(record).Time;
                    tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row + j), recordTime.ToString(dateFormat));
                    TheTable.Entries.Add(tableEntry);
                }
            }
            if (TheUserCommands[0] == "RT")
            {
                if (TheUserCommands.Length > 1)
                {
                    timeFormat = TheUserCommands[1];
                }
                if (TheUserCommands.Length > 2)
                {
                    throw new FormatException(string.Format("There are too many commands provided.", new object[0]));
                }
                for (int k = 0; k < numRecord; k++)
                {
                    int record = startRecord + k;
                    DateTime recordTime = TheFile.GetRecordTime(record).Time;
                    tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row + k), recordTime.ToString(timeFormat));
                    TheTable.Entries.Add(tableEntry);
                }
            }
            // These quantities need exactly three tokens: the quantity, a channel from "1" to "4",
            // and a statistic of MIN, AVG or MAX. For example, VAC 2 MAX selects the entry tagged
            // with both _2 and Maximum.
            if (TheUserCommands[0] == "VAC" || TheUserCommands[0] == "IAC" || TheUserCommands[0] == "THDV" || TheUserCommands[0] == "THDI")
            {
                if (TheUserCommands.Length != 3)
                {
                    throw new FormatException(string.Format("The number of commands provided is incorrect.", new object[0]));
                }
                string identifier = TheUserCommands[0];
                // The quantity code is built from the command token itself. Its display text is
                // looked up in the resources under the same key.
                QuantityUUID quantityCode = new QuantityUUID(identifier);
                quantityCode.Text = Resources.ResourceManager.GetString(identifier);
                // The cache is reused only when this identifier matches the previous command's
                // identifier. A sequence of VAC, IAC, VAC therefore fetches three times, while
                // VAC, VAC fetches once.
                DataResult result = this.TrackedResult;
                if (identifier != this.TrackedIdentifier)
                {
                    result = this.GetTrendResult(TheFile, quantityCode, startRecord, numRecord, Report);
                    this.TrackedIdentifier = identifier;
                    this.TrackedResult = result;
                }
                // Maps the channel token to an entry type. Any other token throws
                // NotSupportedException before any cell is added.
                if (TheUserCommands[1] == "1")
                {
                    channelType = DataEntryType._1;
                }
                else if (TheUserCommands[1] == "2")
                {
                    channelType = DataEntryType._2;
                }
                else if (TheUserCommands[1] == "3")
                {
                    channelType = DataEntryType._3;
                }
                else if (TheUserCommands[1] == "4")
                {
                    channelType = DataEntryType._4;
                }
                else
                {
                    throw new NotSupportedException(string.Format("The type '{0}' is not supported.", TheUserCommands[1]));
                }
                if (TheUserCommands[2] == "MIN")
                {
                    mamType = DataEntryType.Minimum;
                }
                else if (TheUserCommands[2] == "AVG")
                {
                    mamType = DataEntryType.Average;
                }
                else if (TheUserCommands[2] == "MAX")
                {
                    mamType = DataEntryType.Maximum;
                }
                else
                {
                    throw new NotSupportedException(string.Format("The type '{0}' is not supported.", TheUserCommands[2]));
                }
                // Array.Find returns the first entry whose Types contain both the channel and the
                // statistic, or null when there is none.
                DataResultEntry resultEntry = Array.Find<DataResultEntry>(result.Entries, (DataResultEntry ResultEntry) => {
                    if (!ResultEntry.Types.Contains(channelType))
                    {
                        return false;
                    }
                    return ResultEntry.Types.Contains(mamType);
                });
                if (resultEntry == null)
                {
                    throw new ArgumentException(string.Format("The requested data of {0} {1} {2} could not be found.", TheUserCommands[0], TheUserCommands[1], TheUserCommands[2]));
                }
                for (int l = 0; l < numRecord; l++)
                {
                    int record = startRecord + l;
                    // YData is indexed by absolute record number, and each value is formatted
                    // using the entry's Precision.
                    tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row + l), resultEntry.YData[record].ToString(resultEntry.Precision));
                    TheTable.Entries.Add(tableEntry);
                }
            }
            // VLL takes exactly two tokens. The phase pairs "12", "23" and "31" map to _1, _2 and
            // _3.
            if (TheUserCommands[0] == "VLL")
            {
                if (TheUserCommands.Length != 2)
                {
                    throw new FormatException(string.Format("The number of commands provided is incorrect.", new object[0]));
                }
                string identifier = TheUserCommands[0];
                QuantityUUID quantityCode = new QuantityUUID(identifier);
                quantityCode.Text = Resources.ResourceManager.GetString(identifier);
                DataResult result = this.TrackedResult;
                if (identifier != this.TrackedIdentifier)
                {
                    result = this.GetTrendResult(TheFile, quantityCode, startRecord, numRecord, Report);
                    this.TrackedIdentifier = identifier;
                    this.TrackedResult = result;
                }
                if (TheUserCommands[1] == "12")
                {
                    channelType = DataEntryType._1;
                }
                else if (TheUserCommands[1] == "23")
                {
                    channelType = DataEntryType._2;
                }
                else if (TheUserCommands[1] == "31")
                {
                    channelType = DataEntryType._3;
                }
                else
                {
                    throw new NotSupportedException(string.Format("The type '{0}' is not supported.", TheUserCommands[1]));
                }
                // Only the channel is matched here, so the first entry carrying that channel is
                // used whatever its statistic type.
                DataResultEntry resultEntry = Array.Find<DataResultEntry>(result.Entries, (DataResultEntry ResultEntry) => ResultEntry.Types.Contains(channelType));
                if (resultEntry == null)
                {
                    throw new ArgumentException(string.Format("The requested data of {0} {1} could not be found.", TheUserCommands[0], TheUserCommands[1]));
                }
                for (int m = 0; m < numRecord; m++)
                {
                    int record = startRecord + m;
                    tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row + m), resultEntry.YData[record].ToString(resultEntry.Precision));
                    TheTable.Entries.Add(tableEntry);
                }
            }
            // TDD takes a channel from "1" to "4" and no statistic. Its trend request is the one
            // that gets the rated-current extra info in GetTrendResult.
            if (TheUserCommands[0] == "TDD")
            {
                if (TheUserCommands.Length != 2)
                {
                    throw new FormatException(string.Format("The number of commands provided is incorrect.", new object[0]));
                }
                string identifier = TheUserCommands[0];
                QuantityUUID quantityCode = new QuantityUUID(identifier);
                quantityCode.Text = Resources.ResourceManager.GetString(identifier);
                DataResult result = this.TrackedResult;
                if (identifier != this.TrackedIdentifier)
                {
                    result = this.GetTrendResult(TheFile, quantityCode, startRecord, numRecord, Report);
                    this.TrackedIdentifier = identifier;
                    this.TrackedResult = result;
                }
                if (TheUserCommands[1] == "1")
                {
                    channelType = DataEntryType._1;
                }
                else if (TheUserCommands[1] == "2")
                {
                    channelType = DataEntryType._2;
                }
                else if (TheUserCommands[1] == "3")
                {
                    channelType = DataEntryType._3;
                }
                else if (TheUserCommands[1] == "4")
                {
                    channelType = DataEntryType._4;
                }
                else
                {
                    throw new NotSupportedException(string.Format("The type '{0}' is not supported.", TheUserCommands[1]));
                }
                DataResultEntry resultEntry = Array.Find<DataResultEntry>(result.Entries, (DataResultEntry ResultEntry) => ResultEntry.Types.Contains(channelType));
                if (resultEntry == null)
                {
                    throw new ArgumentException(string.Format("The requested data of {0} {1} could not be found.", TheUserCommands[0], TheUserCommands[1]));
                }
                for (int n = 0; n < numRecord; n++)
                {
                    int record = startRecord + n;
                    tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row + n), resultEntry.YData[record].ToString(resultEntry.Precision));
                    TheTable.Entries.Add(tableEntry);
                }
            }
            // Power quantities take a channel token where "T" selects _4 in place of "4". The
            // match is on the channel only.
            if (TheUserCommands[0] == "WATT" || TheUserCommands[0] == "VA" || TheUserCommands[0] == "VAR" || TheUserCommands[0] == "PF")
            {
                if (TheUserCommands.Length != 2)
                {
                    throw new FormatException(string.Format("The number of commands provided is incorrect.", new object[0]));
                }
                string identifier = TheUserCommands[0];
                QuantityUUID quantityCode = new QuantityUUID(identifier);
                quantityCode.Text = Resources.ResourceManager.GetString(identifier);
                DataResult result = this.TrackedResult;
                if (identifier != this.TrackedIdentifier)
                {
                    result = this.GetTrendResult(TheFile, quantityCode, startRecord, numRecord, Report);
                    this.TrackedIdentifier = identifier;
                    this.TrackedResult = result;
                }
                if (TheUserCommands[1] == "1")
                {
                    channelType = DataEntryType._1;
                }
                else if (TheUserCommands[1] == "2")
                {
                    channelType = DataEntryType._2;
                }
                else if (TheUserCommands[1] == "3")
                {
                    channelType = DataEntryType._3;
                }
                else if (TheUserCommands[1] == "T")
                {
                    channelType = DataEntryType._4;
                }
                else
                {
                    throw new NotSupportedException(string.Format("The type '{0}' is not supported.", TheUserCommands[1]));
                }
                DataResultEntry resultEntry = Array.Find<DataResultEntry>(result.Entries, (DataResultEntry ResultEntry) => ResultEntry.Types.Contains(channelType));
                if (resultEntry == null)
                {
                    throw new ArgumentException(string.Format("The requested data of {0} {1} could not be found.", TheUserCommands[0], TheUserCommands[1]));
                }
                for (int o = 0; o < numRecord; o++)
                {
                    int record = startRecord + o;
                    tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row + o), resultEntry.YData[record].ToString(resultEntry.Precision));
                    TheTable.Entries.Add(tableEntry);
                }
            }
            // These quantities take no channel. The single argument is the statistic, and the
            // first entry carrying that statistic is used.
            if (TheUserCommands[0] == "FRQ" || TheUserCommands[0] == "VUB" || TheUserCommands[0] == "IUB")
            {
                if (TheUserCommands.Length != 2)
                {
                    throw new FormatException(string.Format("The number of commands provided is incorrect.", new object[0]));
                }
                string identifier = TheUserCommands[0];
                QuantityUUID quantityCode = new QuantityUUID(identifier);
                quantityCode.Text = Resources.ResourceManager.GetString(identifier);
                DataResult result = this.TrackedResult;
                if (identifier != this.TrackedIdentifier)
                {
                    result = this.GetTrendResult(TheFile, quantityCode, startRecord, numRecord, Report);
                    this.TrackedIdentifier = identifier;
                    this.TrackedResult = result;
                }
                if (TheUserCommands[1] == "MIN")
                {
                    mamType = DataEntryType.Minimum;
                }
                else if (TheUserCommands[1] == "AVG")
                {
                    mamType = DataEntryType.Average;
                }
                else if (TheUserCommands[1] == "MAX")
                {
                    mamType = DataEntryType.Maximum;
                }
                else
                {
                    throw new NotSupportedException(string.Format("The type '{0}' is not supported.", TheUserCommands[1]));
                }
                DataResultEntry resultEntry = Array.Find<DataResultEntry>(result.Entries, (DataResultEntry ResultEntry) => ResultEntry.Types.Contains(mamType));
                if (resultEntry == null)
                {
                    throw new ArgumentException(string.Format("The requested data of {0} {1} could not be found.", TheUserCommands[0], TheUserCommands[1]));
                }
                for (int p = 0; p < numRecord; p++)
                {
                    int record = startRecord + p;
                    tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(TheEntry.Column, TheEntry.Row + p), resultEntry.YData[record].ToString(resultEntry.Precision));
                    TheTable.Entries.Add(tableEntry);
                }
            }
        }

        /// <summary>
        /// Exports every TSE file found in TheOpenFolderPath to a TXT file with the same name in
        /// TheSaveFolderPath. No file may be open in AppContext when this is called. That guard
        /// runs before the outer try, so when it throws, the finally does not clear the open file.
        /// </summary>
        public void Export(CEFContent TheCEF, string TheOpenFolderPath, string TheSaveFolderPath, DemandForm TheDemandForm, Action<int> Report)
        {
            string extension = "TSE";
            // Directory.GetFiles runs before the guard, so a missing folder raises its own
            // exception first.
            string[] files = Directory.GetFiles(TheOpenFolderPath, string.Concat("*.", extension));
            if (PowerView2.Framework.AppContext.File != null)
            {
                throw new InvalidOperationException("The current file must be closed before running the exporter.");
            }
            try
            {
                // An empty folder raises ArgumentException. Because this throw is inside the try,
                // the finally still resets the cache and AppContext.File.
                if (files.Length == 0)
                {
                    throw new ArgumentException(string.Format("The folder '{0}' does not contain any {1} files.", TheOpenFolderPath, extension));
                }
                for (int i = 0; i < files.Length; i++)
                {
                    TSEFile tSEFile = new TSEFile(files[i], false, null);
                    string fileName = Path.GetFileName(files[i]);
                    string tempFilePath = Path.Combine(Path.GetTempPath(), fileName);
                    // The output path keeps the source name and changes its extension. For
                    // example, "A.TSE" becomes "A.TXT" in the save folder.
                    string saveFilePath = Path.ChangeExtension(Path.Combine(TheSaveFolderPath, fileName), "TXT");
                    // Copies records 0 through the source's record count into a temporary file
                    // named like the source. The export then reads from that copy, not from the
                    // original file.
                    PowerView2.FileHelpers.FileCompressor fileCompressor = new PowerView2.FileHelpers.FileCompressor(tempFilePath, 0, tSEFile.GetNumRecord(), false, false, null, false);
                    fileCompressor.Compress(tSEFile, Report);
                    // The source file is closed before the copy is opened. Setting the variable to
                    // null keeps the inner finally from closing the source a second time if
                    // reopening fails.
                    tSEFile.Close();
                    tSEFile = null;
                    try
                    {
                        tSEFile = new TSEFile(tempFilePath, false, null);
                        // The automatic rated current of the copy is set to its maximum demand
                        // current, computed over the interval chosen in the demand form, before
                        // Write reads data from it.
                        tSEFile.SetAutoRatedI(tSEFile.CalculateMaximumDemandCurrent(TheDemandForm.getInterval(), null));
                        this.Write(TheCEF, tSEFile, saveFilePath, Report);
                    }
                    finally
                    {
                        // The copy is closed and the temporary file is deleted even when Write
                        // throws or is cancelled.
                        if (tSEFile != null)
                        {
                            tSEFile.Close();
                        }
                        File.Delete(tempFilePath);
                    }
                }
            }
            finally
            {
                // Clears the cache and the application's current file whether the export
                // completed, failed or was cancelled.
                this.TrackedIdentifier = null;
                this.TrackedResult = null;
                PowerView2.Framework.AppContext.File = null;
            }
        }

        /// <summary>
        /// Builds the cell table for one file from its template section and writes it out. Entries
        /// are handled in section order. An entry can have both a user string and commands; its
        /// command cells are added later, so at the same location they replace the string.
        /// </summary>
        private void Write(CEFContent TheCEF, TSEFile TheFile, string TheSaveFilePath, Action<int> Report)
        {
            CEFDelimiter delimiter = TheCEF.Delimiter;
            // The template section is chosen per file, so files in one folder can be laid out
            // differently.
            CEFSection sectionFor = TheCEF.GetSectionFor(TheFile);
            TSEToTXTExporter.TXTTableEntry tableEntry = null;
            TSEToTXTExporter.TXTTable tXTTable = new TSEToTXTExporter.TXTTable();
            // The cache belongs to the previous file's data. It is cleared here so a matching
            // identifier cannot reuse another file's result.
            this.TrackedIdentifier = null;
            this.TrackedResult = null;
            foreach (CEFEntry current in sectionFor.Entries)
            {
                if (current.HasUserString())
                {
                    tableEntry = new TSEToTXTExporter.TXTTableEntry(new System.Drawing.Point(current.Column, current.Row), current.GetUserString());
                    tXTTable.Entries.Add(tableEntry);
                }
                if (current.HasUserCommands())
                {
                    this.HandleUserCommands(TheFile, current, current.GetUserCommands(), tXTTable, Report);
                }
            }
            this.WriteTable(TheSaveFilePath, tXTTable, delimiter);
        }

        /// <summary>
        /// Only raises the flag. The running export stops the next time Check runs, which happens
        /// after each trend data read.
        /// </summary>
        public void Cancel()
        {
            this.Cancelling = true;
        }

        /// <summary>
        /// Writes the table as delimited text, starting from a cursor at row 0, column 0. For cells
        /// (0,0)"A", (2,0)"B" and (1,2)"C" with a comma delimiter, the output is "A,,B", an empty
        /// line, then ",C". The column is not advanced after writing text, so the number of
        /// separators always equals the target column. No line break follows the last cell.
        /// </summary>
        private void WriteTable(string TheSaveFilePath, TSEToTXTExporter.TXTTable TheTable, CEFDelimiter TheDelimiter)
        {
            string separator;
            // Duplicates are removed before sorting, so no two cells share a location. Sorting
            // then lets the cursor only move forward through rows and columns.
            List<TSEToTXTExporter.TXTTableEntry> latest = TheTable.GetLatest();
            int column = 0;
            int row = 0;
            latest.Sort(new TSEToTXTExporter.TXTTableEntry.Comparer());
            // Comma, semicolon and tab are the only delimiters handled. Any other value throws
            // before the output file is created.
            if (TheDelimiter == CEFDelimiter.Comma)
            {
                separator = ",";
            }
            else if (TheDelimiter == CEFDelimiter.Semicolon)
            {
                separator = ";";
            }
            else
            {
                if (TheDelimiter != CEFDelimiter.Tab)
                {
                    throw new NotSupportedException(string.Format("The delimiter '{0}' is not supported.", TheDelimiter));
                }
                separator = "\t";
            }
            // FileMode.Create replaces any existing output file. FileShare.None keeps other
            // handles off the file while it is being written.
            using (FileStream fileStream = new FileStream(TheSaveFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (StreamWriter streamWriter = new StreamWriter(fileStream))
                {
                    foreach (TSEToTXTExporter.TXTTableEntry txtTableEntry in latest)
                    {
                        // Each row step writes one line break and resets the column, so skipped
                        // rows appear as empty lines.
                        while (row != txtTableEntry.Location.Y)
                        {
                            streamWriter.WriteLine();
                            column = 0;
                            row++;
                        }
                        while (column != txtTableEntry.Location.X)
                        {
                            streamWriter.Write(separator);
                            column++;
                        }
                        // Cell text is written exactly as produced, with no quoting or escaping.
                        streamWriter.Write(txtTableEntry.Text);
                    }
                }
            }
        }

        /// <summary>
        /// One cell of the output table: Location.X is the column and Location.Y is the row, both
        /// counted from 0. Both properties can be set only in the constructor.
        /// </summary>
        private class TXTTableEntry
        {
            public System.Drawing.Point Location
            {
                get;
                private set;
            }

            public string Text
            {
                get;
                private set;
            }

            public TXTTableEntry(System.Drawing.Point TheLocation, string TheText)
            {
                this.Location = TheLocation;
                this.Text = TheText;
            }

            /// <summary>
            /// Orders cells by row first and by column within a row, which matches the order
            /// WriteTable writes them in. For example, (5,0) sorts before (0,1).
            /// </summary>
            public class Comparer : System.Collections.Generic.Comparer<TSEToTXTExporter.TXTTableEntry>
            {
                public override int Compare(TSEToTXTExporter.TXTTableEntry x, TSEToTXTExporter.TXTTableEntry y)
                {
                    int difference = x.Location.Y - y.Location.Y;
                    if (difference == 0)
                    {
                        difference = x.Location.X - y.Location.X;
                    }
                    return difference;
                }
            }
        }

        /// <summary>
        /// Collects cells in insertion order and keeps duplicates for the same location. GetLatest
        /// resolves them so that the most recently added cell wins.
        /// </summary>
        private class TXTTable
        {
            public List<TSEToTXTExporter.TXTTableEntry> Entries
            {
                get;
                private set;
            }

            public TXTTable()
            {
                this.Entries = new List<TSEToTXTExporter.TXTTableEntry>();
            }

            /// <summary>
            /// Walks the list backwards and keeps the first cell seen for each location, which is
            /// the last one added. For example, (0,0)"x" added before (0,0)"y" leaves only "y". The
            /// result is in reverse insertion order, so WriteTable sorts it afterwards.
            /// </summary>
            public List<TSEToTXTExporter.TXTTableEntry> GetLatest()
            {
                HashSet<System.Drawing.Point> points = new HashSet<System.Drawing.Point>();
                List<TSEToTXTExporter.TXTTableEntry> tXTTableEntries = new List<TSEToTXTExporter.TXTTableEntry>();
                for (int i = this.Entries.Count - 1; i >= 0; i--)
                {
                    TSEToTXTExporter.TXTTableEntry item = this.Entries[i];
                    if (points.Add(item.Location))
                    {
                        tXTTableEntries.Add(item);
                    }
                }
                return tXTTableEntries;
            }
        }
    }
}
