/*
 * Builds a delimited text export from a template: each template line names a row and column cell
 * and a command, which becomes literal text, a file or range property, a per-record number or time
 * column, or a placeholder for a logged quantity. The constructor parses the template into rc and
 * the list of quantities, requests each quantity's data and hands the result to
 * FileRequestComplete. That method scales cost data by tariff rates and copies the chosen values
 * into the csv grid. The grid is then written to a file the user picks, with csv cells taking
 * precedence over rc text.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;
using Maker;

using PowerView2.Constants;
using PowerView2.Helpers;

#endregion

namespace PowerView2
{
    internal class CustomCSV
    {
        /// <summary>
        /// These hold the largest row and column numbers seen in the template, which size the csv
        /// grid and bound the output loops; both stay -1 until a line is parsed.
        /// </summary>
        private int maxCol = -1;
        private int maxRow = -1;
        private readonly StreamReader sr;
        private readonly StreamWriter sw;
        private readonly List<QuantityUUID> whatToShow;
        private readonly FileBase file;
        /// <summary>
        /// Template cells are keyed by Point(column, row) and hold their text: literals, record
        /// numbers and times, or quantity placeholders that FileRequestComplete later matches
        /// against each result's code.
        /// </summary>
        private readonly Hashtable rc;
        /// <summary>
        /// It is cleared before each data request and set by FileRequestComplete on both success
        /// and failure, so the constructor's wait loop can end.
        /// </summary>
        private bool finished = true;
        private readonly DateTime start;
        private readonly DateTime end;
        private readonly int numRec;
        private readonly int startRec;
        private readonly List<string> codes;
        /// <summary>
        /// Values are indexed [column, row], and index 0 in either dimension is never written out;
        /// rows reach numRec past the last template row because placeholders fill one row per
        /// record downward.
        /// </summary>
        private readonly string[,] csv;
        private readonly char delim;
        private readonly int integrationPeriod;
        private readonly string fileType;
        private readonly DemandForm demandForm;

        public CustomCSV(string inputFile, FileBase f, DateTime st, DateTime en, int numRecord, int startRecord, DemandForm df)
        {
            try
            {
                demandForm = df;
                start = st;
                end = en;
                sr = new StreamReader(inputFile);
                // The first template line holds the output extension in its first three characters
                // and the delimiter at index 4, so "CSV ,..." gives "CSV" and ','.
                string first = sr.ReadLine();
                fileType = first.Substring(0, 3);
                delim = first[4];
                file = f;
                rc = new Hashtable();
                numRec = numRecord;
                startRec = startRecord;
                whatToShow = new List<QuantityUUID>();
                codes = new List<string>();
                // Every remaining line is parsed before the grid is allocated, since its size
                // comes from maxRow and maxCol.
                while (!sr.EndOfStream)
                {
                    TokenizeLine(sr.ReadLine());
                }
                csv = new string[maxCol + 1, maxRow + numRec + 1];

                integrationPeriod = demandForm.getInterval();

                // Each quantity is requested once: demand and cost quantities go through the
                // costing request with the form's integration period, others through the plain RMS
                // request, and the result goes straight to FileRequestComplete.
                foreach (QuantityUUID q in whatToShow)
                {
                    finished = false;
                    if (q.Qualifier == QUALIFIER.DEMAND || q.Qualifier == QUALIFIER.COST)
                    {
                        FileRequestComplete(file.GetRMSCostingData(q, numRecord, startRecord, integrationPeriod, new CustomCSVExtraInfo { Cost = true }, I4Mode.Default, false, null, null));
                    }
                    else
                    {
                        FileRequestComplete(file.GetRMSData(q, numRecord, startRec, true, null, I4Mode.Default, false, null, null));
                    }

                    // This pumps UI messages in 50 ms steps until finished is set again.
                    while (!finished)
                    {
                        Thread.Sleep(50);
                        Application.DoEvents();
                    }
                }

                // The suggested name replaces the last three characters of the logged file's name
                // with the template's extension in lower case.
                SaveFileDialog saveFileDialog = DirectoryHelper.GetSaveFileDialog(fileType.ToUpper(), fileType.ToLower(), file.Filename.Substring(0, file.Filename.Length - 3) + fileType.ToLower(), "");
                if (ReservedHelper.ShowDialog(saveFileDialog) == DialogResult.OK)
                {
                    sw = new StreamWriter(saveFileDialog.FileName);
                    // Rows and columns start at 1, and every cell, empty or not, is followed by
                    // the delimiter, so each line ends with one.
                    for (int i = 1; i <= maxRow + numRec; i++)
                    {
                        for (int j = 1; j <= maxCol; j++)
                        {
                            if (csv[j, i] != null)
                            {
                                sw.Write(csv[j, i] + delim);
                            }
                            else
                            {
                                // A cell with no data value gets its template text; for a quoted
                                // literal only the leading quote character is removed.
                                string value = (string)rc[new Point(j, i)];
                                if (value != null && value.StartsWith("\""))
                                {
                                    value = value.Substring(1, value.Length - 1);
                                }

                                sw.Write(value + delim.ToString());
                            }
                        }
                        sw.WriteLine("");
                    }
                    sw.Close();
                }
                sr.Close();
            }
            catch
            {
                if (sw != null)
                {
                    sw.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
                MessageBox.Show(@"An error has occurred in writing");
            }
        }

        /// <summary>
        /// Takes one request result, converts cost readings to money where needed, and copies
        /// values into csv for every template cell whose placeholder names this result's quantity.
        /// </summary>
        private void FileRequestComplete(DataRequestResult result)
        {
            try
            {
                // Cost data, unless it is already one value per integration, is multiplied in
                // place by demandForm.GetCost for each period's time. YData stores the channels
                // one after another, so channel i's record j sits at j + i * numRecords.
                if (result.Code.Qualifier == QUALIFIER.COST && result.Code.SecondQualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION)
                {
                    int nextStart;
                    float current;

                    current = result.Data.YData[0];

                    //Calculate how many readings are under the integration period
                    int underReadings = (int)Math.Round(integrationPeriod * 60 / file.GetInterval());

                    // When the log does not start on a period boundary, the leading readings equal
                    // to the first one form a partial first period; startLoc counts them, limited
                    // to the first channel's length.
                    int startLoc = 0;
                    if (file.GetStartTime().Time.Minute % integrationPeriod != 0)
                    {
                        while (startLoc < result.Data.YData.Length / (file.GetNumIChan() + 1) && current == result.Data.YData[startLoc])
                        {
                            startLoc++;
                        }
                    }
                    nextStart = startLoc;

                    DateTime Time = file.GetStartTime().Time;
                    int numChannels = file.GetNumIChan() + 1;
                    int numRecords = result.Data.YData.Length / numChannels;
                    int intPeriod = integrationPeriod;
                    // This gives the minutes left in that partial period, e.g. a 10:07 start with
                    // a 15-minute period gives 15 - 7 = 8.
                    int subPm = intPeriod - (Time.Minute % intPeriod);

                    for (int j = 0; j < nextStart; j++)
                    {
                        // The partial interval gets subPm sixtieths of GetCost, so 8 gives eight
                        // sixtieths.
                        float cost = (demandForm.GetCost(Time)) * subPm / 60f;
                        for (int i = 0; i < numChannels; i++)
                        {
                            result.Data.YData[j + i * numRecords] *= cost;
                        }
                    }

                    // Each full period covers underReadings records, e.g. 15 * 60 / 300 = 3 when
                    // GetInterval returns 300. Its rate is GetCost at that period's time divided
                    // by the integer 60 / intPeriod, so 15 divides by 4.
                    Time = Time.AddMinutes(intPeriod);
                    int n = nextStart;
                    while (n < numRecords)
                    {
                        float cost = (demandForm.GetCost(Time)) / (60 / intPeriod);
                        // The block is clipped to the records left, so the last period stops at
                        // the end of the channel.
                        if (underReadings > numRecords)
                        {
                            underReadings = numRecords - n;
                        }
                        else if ((n + underReadings) > numRecords)
                        {
                            underReadings = numRecords - n;
                        }

                        for (int i = 0; i < numChannels; i++)
                        {
                            for (int j = 0; j < underReadings; j++)
                            {
                                result.Data.YData[n + i * numRecords + j] *= cost;
                            }
                        }
                        Time = Time.AddMinutes(intPeriod);
                        n += underReadings;
                    }
                }

                // A cell matches when its text equals the quantity code, or when its part before
                // the first underscore does.
                foreach (Point p in rc.Keys)
                {
                    string rrr = (string)rc[p];
                    if (((rrr.Contains("_")) && (rrr.Substring(0, rrr.IndexOf("_")) == result.Code.Text)) || rrr == result.Code.Text)
                    {
                        int numRecords = result.NumRecords;
                        int phase = 0;
                        int harmonic = 1;
                        int num = rrr.IndexOf('_');
                        int valuesPerRecord;
                        try
                        {
                            // The report table's minmax flag sets the values per record: false
                            // gives 1, while true gives 0, which becomes 3. A lookup that throws
                            // is reported and also gives 3.
                            valuesPerRecord = Convert.ToInt16(!(bool)file.GetReportTable()[result.Code.Text + "minmax?"]);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, result.Code.Text);
                            valuesPerRecord = 0;
                        }
                        if (valuesPerRecord == 0)
                        {
                            valuesPerRecord = 3;
                        }
                        // This is the channels per result, e.g. 900 values over 100 records at 3
                        // values each gives 3.
                        int numChan = result.Data.YData.Length / numRecords / valuesPerRecord;

                        // Only placeholders with an underscore after the code are filled. The next
                        // character picks the channel, '1' to '4' by digit or 'T' for the last
                        // one, and when more follows, num moves two places to the next part.
                        if (num > 0)
                        {
                            char temp = rrr[num + 1];
                            if (temp >= '1' && temp <= '4')
                            {
                                harmonic = Convert.ToInt16(temp.ToString());
                                if (rrr.Length > num + 3)
                                {
                                    temp = rrr[num + 3];
                                    num += 2;
                                }
                            }
                            else if (temp == 'T' || temp == 't')
                            {
                                harmonic = numChan;
                                if (rrr.Length > num + 3)
                                {
                                    temp = rrr[num + 3];
                                    num += 2;
                                }
                            }

                            // The last part picks the value block: a leading 'A' gives 1;
                            // otherwise a second letter 'I' gives 0 and anything else 2, so
                            // _1_MIN, _1_AVG and _1_MAX give 0, 1 and 2.
                            if (rrr.Length > num + 3)
                            {
                                if (temp == 'A' || temp == 'a')
                                {
                                    phase = 1;
                                }
                                else
                                {
                                    temp = rrr[num + 2];

                                    if (temp == 'i' || temp == 'I')
                                    {
                                        phase = 0;
                                    }
                                    else
                                    {
                                        phase = 2;
                                    }
                                }
                            }

                            // Reading starts at the chosen channel's block plus the chosen value
                            // block, e.g. 100 records, 3 values per record, channel 2 and block 1
                            // give 300 + 100 = 400. numRecords consecutive values then go down
                            // column p.X from row p.Y.
                            int xLoc = p.X;

                            // skip over the records that don't apply
                            int sp = numRecords * valuesPerRecord * (harmonic - 1) + numRecords * phase;
                            for (int y = p.Y; y < p.Y + numRecords; y++)
                            {
                                csv[xLoc, y] = result.Data.YData[sp].ToString(result.Precision);
                                sp++;
                            }
                        }
                    }
                }
                finished = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, @"Fatal Error");
                if (sr != null)
                {
                    sr.Close();
                }
                if (sw != null)
                {
                    sw.Close();
                }
                // Emptying whatToShow stops further requests; because the constructor is
                // enumerating that list, its loop then throws and ends in the constructor's catch.
                whatToShow.Clear();
                finished = true;
            }
        }

        /// <summary>
        /// Turns a single-cell command into its text; quantity commands also register the quantity
        /// for fetching and come back as the placeholder that FileRequestComplete matches.
        /// </summary>
        private string GetCommand(string cmd)
        {
            if (cmd.StartsWith("\""))
            {
                return cmd;
            }

            string format = "";

            // Time commands take a format string from index 4 on, after one separator character,
            // or default to HH:mm:ss. F commands read the logged file's start or end, D commands
            // the start and end passed to the constructor.
            if (cmd.StartsWith("FST") || cmd.StartsWith("FET") || cmd.StartsWith("DST") || cmd.StartsWith("DET"))
            {
                if (cmd.Length > 3)
                {
                    format = cmd.Substring(4);
                }
                else
                {
                    format = "HH:mm:ss";
                }

                if (cmd.StartsWith("FET"))
                {
                    return file.GetEndTime().Time.ToString(format);
                }
                if (cmd.StartsWith("FST"))
                {
                    return file.GetStartTime().Time.ToString(format);
                }
                if (cmd.StartsWith("DET"))
                {
                    return end.ToString(format);
                }
                return start.ToString(format);
            }
            if (cmd.StartsWith("FED") || cmd.StartsWith("DSD") || cmd.StartsWith("DED") || cmd.StartsWith("FSD"))
            {
                if (cmd.Length > 3)
                {
                    // In date formats every 'm' becomes 'M', so a lower-case pattern yields
                    // months, not minutes.
                    format = cmd.Substring(4).Replace("m", "M");
                }
                else
                {
                    format = "yyyy/MM/dd";
                }

                if (cmd.StartsWith("FED"))
                {
                    return file.GetEndTime().Time.ToString(format);
                }
                if (cmd.StartsWith("FSD"))
                {
                    return file.GetStartTime().Time.ToString(format);
                }
                if (cmd.StartsWith("DED"))
                {
                    return end.ToString(format);
                }
                return start.ToString(format);
            }
            // "SN", "SI" and "CT" give the serial number, interval and CT rating, while a bare
            // "RN", "RT" or "RD" returns itself.
            switch (cmd)
            {
                case "SN":
                    return file.SerialNumber;
                case "SI":
                    return file.GetInterval().ToString();
                case "CT":
                    return file.GetCTRating();
                default:
                {
                    if (cmd == "RN")
                    {
                        return "RN";
                    }
                    if (cmd == "RT")
                    {
                        return "RT";
                    }
                    if (cmd == "RD")
                    {
                        return "RD";
                    }

                    // The quantity code is everything before the first underscore; a command with
                    // no underscore throws when the index passes its end, and TokenizeLine reports
                    // it.
                    string q = "";
                    int pos = 0;
                    while (cmd[pos] != '_')
                    {
                        q += cmd[pos];
                        pos++;
                    }

                    // For WATT, VA (other than VAC) and PF codes, a '4' in the command selects the
                    // code with '4' appended. Every '4' in the command then becomes '1', and a '4'
                    // is inserted two characters before its end.
                    if (cmd.Contains("4"))
                    {
                        if (q.StartsWith("WATT") || (q.StartsWith("VA") && q != "VAC") || q == "PF")
                        {
                            q += '4';
                            cmd = cmd.Replace("4", "1");
                            cmd = cmd.Insert(cmd.Length - 2, "4");
                        }
                    }

                    // codes keeps each quantity to one request; an unsupported quantity is
                    // reported and its cell gets the literal "???".
                    if (!codes.Contains(q))
                    {
                        QuantityUUID qu = new QuantityUUID(q);
                        if (qu.IsSupported((int)file.GetFileType()))
                        {
                            whatToShow.Add(new QuantityUUID(q));
                            codes.Add(q);
                        }
                        else
                        {
                            MessageBox.Show(q + " is not supported by the " + file.LoggerString);
                            return "\"???\"";
                        }
                    }

                    return cmd;
                }
            }
        }

        /// <summary>
        /// Parses one line of the form: one leading character, row number, ':', one skipped
        /// character, column number, a space, then the command. For example, "R3: 2 SN" gives row
        /// 3, column 2 and SN; empty lines are ignored.
        /// </summary>
        private void TokenizeLine(string line)
        {
            if (line.Length > 0)
            {
                string rowS = "";
                int n = 1;
                while (line[n] != ':')
                {
                    rowS += line[n];
                    n++;
                }
                int row = Convert.ToInt16(rowS);
                if (row > maxRow)
                {
                    maxRow = row;
                }
                n++;
                n++;
                string colS = "";
                while (line[n] != ' ')
                {
                    colS += line[n];
                    n++;
                }
                int col = Convert.ToInt16(colS);
                if (col > maxCol)
                {
                    maxCol = col;
                }

                n++;

                string command = line.Substring(n);

                // Any error is shown and the line skipped, including a cell reused by overlapping
                // commands, since Hashtable.Add throws on an existing key.
                try
                {
                    // Multi-row commands fill numRec rows downward from the given row. RN numbers
                    // them from startRec + 1, STR repeats the text after its first underscore, and
                    // RT or RD write each record's time or date starting at record startRec.
                    if (command == "RN")
                    {
                        int count = startRec + 1;
                        for (int i = row; i < numRec + row; i++)
                        {
                            rc.Add(new Point(col, i), count.ToString());
                            count++;
                        }
                    }
                    else if (command.StartsWith("STR"))
                    {
                        string s = command.Substring(command.IndexOf("_") + 1);
                        for (int i = row; i < numRec + row; i++)
                        {
                            rc.Add(new Point(col, i), s);
                        }
                    }
                    else if (command.StartsWith("RT") || command.StartsWith("RD"))
                    {
                        string format = "HH:mm:ss";
                        if (command.StartsWith("RD"))
                        {
                            format = "yyyy/MM/dd";
                        }

                        // A format may follow from index 3; otherwise times use HH:mm:ss and dates
                        // use yyyy/MM/dd.
                        if (command.Length > 3)
                        {
                            format = command.Substring(3);
                        }
                        int count = startRec;
                        for (int i = row; i < numRec + row; i++)
                        {
                            rc.Add(new Point(col, i), file.GetRecordTime(count).Time.ToString(format));
                            count++;
                        }
                    }
                    else
                    {
                        rc.Add(new Point(col, row), GetCommand(command));
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }
    }
}
