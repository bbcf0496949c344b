/*
 * Reads a line-based layout file into sections of row and column entries, and merges those
 * sections for a given recorded file. The constructor parses at once: each non-blank line passes
 * through the TXT, CONFIG and R checks in that order. Each check acts only on its own prefix, so
 * lines with any other start are ignored. The TXT line must come before any CONFIG or R line. Each
 * CONFIG line opens a new typed section, and R lines go into the latest section, or into a global
 * one created when they come before any CONFIG. GetSectionFor then combines the global section
 * with the matching typed section, and the typed entries win cell by cell.
 */
using PowerView2.Extensions;
using PowerView2.Properties;
using PQProFramework.Data;
using PQProFramework.Data.Info;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PowerView2.Elements.CEF
{
    public class CEFEntry
    {
        /// <summary>
        /// Orders by row, then by column within a row; e.g. (1,5) sorts before (2,0), and (2,0)
        /// before (2,3).
        /// </summary>
        public class Comparer : IComparer<CEFEntry>
        {
            public Int32 Compare(CEFEntry x, CEFEntry y)
            {
                Int32 result = x.Row - y.Row;
                if (result == 0)
                    result = x.Column - y.Column;
                return result;
            }
        }

        public Int32 Row { get; private set; }

        public Int32 Column { get; private set; }

        public String Text { get; private set; }

        public CEFEntry(Int32 TheRow, Int32 TheColumn, String TheText)
        {
            Row = TheRow;
            Column = TheColumn;
            Text = TheText;
        }

        /// <summary>
        /// Text wrapped in double quotes is a literal string; HasUserCommands is the exact
        /// negation, so each entry is exactly one of the two kinds.
        /// </summary>
        public Boolean HasUserString()
        {
            return Text.StartsWith("\"") && Text.EndsWith("\"");
        }

        public Boolean HasUserCommands()
        {
            return !HasUserString();
        }

        /// <exception cref = "System.InvalidOperationException"></exception>
        public String GetUserString()
        {
            if (!HasUserString())
                throw new InvalidOperationException();
            // Strips the surrounding quotes, so "Total" becomes Total.
            return Text.Substring(1, Text.Length - 2);
        }

        /// <exception cref = "System.InvalidOperationException"></exception>
        public String[] GetUserCommands()
        {
            if (!HasUserCommands())
                throw new InvalidOperationException();
            // Splits on the underscore and keeps empty parts, e.g. A_B__C gives A, B, an empty
            // string and C.
            return Text.Split(CEFContent.CommandSeparator, StringSplitOptions.None);
        }

        public override String ToString()
        {
            return String.Format("{0}, {1} = {2}", Row, Column, Text);
        }
    }

    public class CEFContent
    {
        /// <summary>
        /// Separates the parts of TXT and CONFIG lines as well as the commands in an entry's text.
        /// </summary>
        public const String CommandSeparator = "_";

        public String FilePath { get; private set; }

        public CEFDelimiter Delimiter { get; private set; }

        public List<CEFSection> Sections { get; private set; }

        /// <exception cref = "System.ArgumentException"/>
        /// <exception cref = "System.IO.IOException"/>
        /// <exception cref = "System.IO.InvalidDataException"/>
        /// <exception cref = "System.NotSupportedException"/>
        public CEFContent(String TheFilePath)
        {
            FilePath = TheFilePath;
            // Stays None when the file has no TXT line; in that case any CONFIG or R line makes
            // parsing fail.
            Delimiter = CEFDelimiter.None;
            Sections = new List<CEFSection>();

            // Parsing runs inside the constructor, so a malformed file makes construction itself
            // throw.
            Parse();
        }

        private CEFSection FindGlobalSection()
        {
            // Only the parameterless CEFSection constructor marks a section global; Parse creates
            // at most one, and only when R lines come before the first CONFIG line.
            return Sections.Find((Section) => Section.IsGlobal);
        }

        private CEFSection FindSection(ConnectionType TheConnectionType, CEFCTType TheCTType)
        {
            // Returns the first match, so a later CONFIG line with the same connection and CT type
            // is never reached here.
            return Sections.Find((Section) => (Section.ConnectionType == TheConnectionType) && (Section.CTType == TheCTType));
        }

        /// <exception cref = "System.IO.InvalidDataException"/>
        /// <exception cref = "System.NotSupportedException"/>
        private void ParseForTXT(String TheLine, ref Boolean Found)
        {
            if (TheLine.StartsWith("TXT"))
            {
                // Found is passed by reference so it carries across lines; a second TXT line
                // anywhere throws.
                if (Found)
                    throw new InvalidDataException("The file type and delimiter have already been previously specified.");

                String[] commands = TheLine.Split(CommandSeparator, StringSplitOptions.None);
                // Needs exactly two parts, e.g. TXT_SEMICOLON splits into TXT and SEMICOLON and
                // sets Semicolon.
                if (commands.Length != 2)
                    throw new InvalidDataException("The number of commands specified is incorrect.");

                String delimiter = commands[1];

                // The verbatim @"\t" matches the two characters backslash and t as written in the
                // file, so a real tab character is rejected as unsupported.
                if ((delimiter == ",") || (delimiter == "COMMA"))
                    Delimiter = CEFDelimiter.Comma;
                else if ((delimiter == ";") || (delimiter == "SEMICOLON"))
                    Delimiter = CEFDelimiter.Semicolon;
                else if ((delimiter == @"\t") || (delimiter == "TAB"))
                    Delimiter = CEFDelimiter.Tab;
                else
                    throw new NotSupportedException(String.Format("The specified delimiter '{0}' is not supported.", delimiter));

                Found = true;
            }
        }

        /// <exception cref = "System.ArgumentException"/>
        /// <exception cref = "System.IO.InvalidDataException"/>
        /// <exception cref = "System.NotSupportedException"/>
        private void ParseForCONFIG(String TheLine, Boolean FoundTXT)
        {
            ConnectionType connectionType = default(ConnectionType);
            CEFCTType ctType = CEFCTType.None;

            if (TheLine.StartsWith("CONFIG"))
            {
                // foundTXT only turns true at the TXT line, so CONFIG needs that line somewhere
                // before it.
                if (!FoundTXT)
                    throw new InvalidDataException("The file must start by specifying the file type and delimiter.");

                String[] commands = TheLine.Split(CommandSeparator, StringSplitOptions.None);
                // E.g. CONFIG_3P4W_Flex splits into CONFIG, 3P4W and Flex, and opens a section for
                // that connection and CT type.
                if (commands.Length != 3)
                    throw new InvalidDataException("The number of commands specified is incorrect.");

                String type = commands[1];

                if (type == "1P2W")
                    connectionType = ConnectionType._1P2W;
                else if (type == "1P3W")
                    connectionType = ConnectionType._1P3W;
                else if (type == "2.5E")
                    connectionType = ConnectionType._25E;
                else if (type == "3P3W")
                    connectionType = ConnectionType._3P3W;
                else if (type == "3P4W")
                    connectionType = ConnectionType._3P4W;
                else
                    throw new NotSupportedException(String.Format("The specified connection type '{0}' is not supported.", type));

                String ct = commands[2];

                if (ct == "Clamp")
                    ctType = CEFCTType.Clamp;
                else if (ct == "Flex")
                    ctType = CEFCTType.Flex;
                else
                    throw new NotSupportedException(String.Format("The specified CT type '{0}' is not supported.", ct));

                // Each CONFIG adds a new section even when the same pair already exists; the R
                // lines that follow fill it.
                Sections.Add(new CEFSection(connectionType, ctType));
            }
        }

        /// <exception cref = "System.ArgumentException"/>
        /// <exception cref = "System.IO.InvalidDataException"/>
        /// <exception cref = "System.NotSupportedException"/>
        private void ParseForRXCX(String TheLine, Boolean FoundTXT)
        {
            // Any line beginning with R is taken as an entry; a TXT or CONFIG line never reaches
            // this branch.
            if (TheLine.StartsWith("R"))
            {
                if (!FoundTXT)
                    throw new InvalidDataException("The file must start by specifying the file type and delimiter.");

                // Splits at the first space only, so the value may hold further spaces: R2:C3
                // "Total kW" gives the cell R2:C3 and, after trimming, the value "Total kW".
                Int32 separatorIndex = TheLine.IndexOf(" ");
                if (separatorIndex < 0)
                    throw new InvalidDataException("The number of parts specified is incorrect.");

                String[] parts = new String[] { TheLine.Substring(0, separatorIndex), TheLine.Remove(0, separatorIndex) };

                String rxcx = parts[0];
                String value = parts[1].Trim();

                // The cell must have exactly one row part and one column part joined by a colon.
                String[] rowColumn = rxcx.Split(":", StringSplitOptions.None);
                if (rowColumn.Length != 2)
                    throw new InvalidDataException("The number of parts specified is incorrect.");

                String row = rowColumn[0];
                String column = rowColumn[1];

                if (!row.StartsWith("R"))
                    throw new InvalidDataException("The character for row is incorrect.");
                if (!column.StartsWith("C"))
                    throw new InvalidDataException("The character for column is incorrect.");

                // R? C?
                Int32 rowNumber;
                if (!Int32.TryParse(row.Substring(1), out rowNumber))
                    throw new InvalidDataException("The row number is in an invalid format.");

                // R1:C1
                Int32 columnNumber;
                // The text after R and C must parse as Int32, so R:C1 fails on its empty row
                // number.
                if (!Int32.TryParse(column.Substring(1), out columnNumber))
                    throw new InvalidDataException("The column number is in an invalid format.");

                // R1:C0
                rowNumber--;
                // Together with the row decrement above, converts one-based file numbers to
                // zero-based ones: R1:C1 is stored as row 0, column 0.
                columnNumber--;

                // Entries before any CONFIG line go into a global section created here; once any
                // section exists, entries join the most recently added one.
                if (Sections.Count == 0)
                    Sections.Add(new CEFSection());

                Sections.Last().Entries.Add(new CEFEntry(rowNumber, columnNumber, value));
            }
        }

        /// <exception cref = "System.ArgumentException"/>
        /// <exception cref = "System.IO.IOException"/>
        /// <exception cref = "System.IO.InvalidDataException"/>
        /// <exception cref = "System.NotSupportedException"/>
        private void Parse()
        {
            String line;
            Int32 lineNumber = 0;

            // Kept across all lines, so the rule that TXT comes first spans the whole file.
            Boolean foundTXT = false;
            CEFEntry.Comparer comparer = new CEFEntry.Comparer();
            try
            {
                using (FileStream stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (StreamReader reader = new StreamReader(stream))
                {
                    // The body also runs for the final null from ReadLine, which
                    // IsNullOrWhiteSpace skips; blank lines are counted but not parsed.
                    do
                    {
                        line = reader.ReadLine();

                        if (!String.IsNullOrWhiteSpace(line))
                        {
                            ParseForTXT(line, ref foundTXT);
                            ParseForCONFIG(line, foundTXT);
                            ParseForRXCX(line, foundTXT);
                        }

                        // Incremented only after a line is parsed, so when a parse fails it still
                        // holds the zero-based index of the failing line.
                        lineNumber++;
                    }
                    while (line != null);
                }

                // Sorted by row and then column once every line is read; List.Sort is unstable, so
                // entries for the same cell may end up in any order.
                foreach (CEFSection section in Sections)
                    section.Entries.Sort(comparer);
            }
            catch (Exception ex)
            {
                throw new InvalidDataException(String.Format("Line {0}: {1}", lineNumber + 1, ex.Message), ex);
            }
        }

        /// <exception cref = "System.ArgumentException"/>
        /// <exception cref = "System.NotSupportedException"/>
        public CEFSection GetSectionFor(FileBase TheFile)
        {
            ConnectionType connectionType = TheFile.HeadersInfoBase.ConnectionType;
            String ctRating = TheFile.GetCTRating();

            CEFCTType ctType;
            // Clamp is tested first, so a rating that contains both texts counts as Clamp.
            if (ctRating.Contains(Resources.Clamp))
                ctType = CEFCTType.Clamp;
            else if (ctRating.Contains(Resources.Flex))
                ctType = CEFCTType.Flex;
            else
                throw new NotSupportedException(String.Format("The CT type of '{0}' is not supported.", ctRating));

            CEFSection globalSection = FindGlobalSection();
            CEFSection section = FindSection(connectionType, ctType);

            // The merged result is a new global-flagged section holding references to the stored
            // entries; the parsed sections are left unchanged.
            CEFSection output = new CEFSection();

            // Three cases follow: only a typed section, only the global one, or both; with
            // neither, the result stays empty.
            if ((globalSection == null) && (section != null))
                output.Entries.AddRange(section.Entries);

            if ((globalSection != null) && (section == null))
                output.Entries.AddRange(globalSection.Entries);

            // With both present, a global entry is kept only if the typed section has nothing at
            // that cell. E.g. global (0,0),(1,0) and typed (1,0) give global (0,0) plus typed
            // (1,0).
            if ((globalSection != null) && (section != null))
            {
                foreach (CEFEntry globalEntry in globalSection.Entries)
                {
                    if (section.FindEntry(globalEntry.Row, globalEntry.Column) == null)
                        output.Entries.Add(globalEntry);
                }

                output.Entries.AddRange(section.Entries);
            }

            CEFEntry.Comparer comparer = new CEFEntry.Comparer();
            // Sorted again because the global and typed entries were appended in two separate
            // runs.
            output.Entries.Sort(comparer);

            return output;
        }
    }

    public class CEFSection
    {
        public Boolean IsGlobal { get; private set; }

        public ConnectionType ConnectionType { get; private set; }

        public CEFCTType CTType { get; private set; }

        public List<CEFEntry> Entries { get; private set; }

        /// <summary>
        /// Marks the section global; Parse uses this for entries before any CONFIG, and
        /// GetSectionFor uses it for its merged result.
        /// </summary>
        public CEFSection()
        {
            IsGlobal = true;
            Entries = new List<CEFEntry>();
        }

        public CEFSection(ConnectionType TheConnectionType, CEFCTType TheCTType)
        {
            IsGlobal = false;
            ConnectionType = TheConnectionType;
            CTType = TheCTType;
            Entries = new List<CEFEntry>();
        }

        public CEFEntry FindEntry(Int32 TheRow, Int32 TheColumn)
        {
            // Linear search that returns the first entry at that cell, or null when there is none.
            return Entries.Find((Entry) => (Entry.Row == TheRow) && (Entry.Column == TheColumn));
        }

        public override String ToString()
        {
            String result = "global";

            if (!IsGlobal)
                result = String.Format("{0}, {1}", ConnectionType, CTType);

            return result;
        }
    }
}
