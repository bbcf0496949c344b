using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

using PowerView2.Elements.CSV.Column;
using PowerView2.Elements.CSV.Region;

namespace PowerView2.Elements.CSV.Table
{
    /// <summary>
    /// Collects cells by location in memory and writes them all at once on dispose, in Windows-1252
    /// encoding.
    /// </summary>
    public class CSVTable : IDisposable
    {
        // Variables
        private static readonly Encoding Encoding = Encoding.GetEncoding("Windows-1252");

        // Variables
        private Stream Stream;
        private string Separator;

        // Properties
        public bool Disposed { get; private set; }
        private List<CSVTableEntry> Entries = new List<CSVTableEntry>();
        
        // Constructors
        public CSVTable(string TheFilePath)
        {
            // FileMode.Create truncates an existing file; FileShare.None keeps others from opening
            // it until disposal.
            Stream = new FileStream(TheFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
        }

        // Methods
        /// <summary>
        /// Reverse iterates the entries to prevent duplicate locations.
        /// </summary>
        private List<CSVTableEntry> GetLatest()
        {
            // Variables
            HashSet<Point> RetrievedLocations = new HashSet<Point>();

            // Variables
            List<CSVTableEntry> Latest = new List<CSVTableEntry>();

            // Check every entry in reverse order
            for (int Index = Entries.Count - 1; Index >= 0; Index--)
            {
                // Variables
                CSVTableEntry Entry = Entries[Index];

                // Add to the latest entries if not there yet
                if (RetrievedLocations.Add(Entry.Location))
                    Latest.Add(Entry);
            }

            // Return the list
            return Latest;
        }

        // Methods
        private void SetText(string TheText, Point TheLocation)
        {
            // Add the new entry
            Entries.Add(new CSVTableEntry(TheLocation, TheText));
        }

        // Methods
        private string Quote(string TheText)
        {
            // Wrap the text in quotes when it holds the separator, a quote or a line break
            if (TheText == null || (TheText.IndexOfAny(new[] { '"', '\r', '\n' }) < 0 && (string.IsNullOrEmpty(Separator) || !TheText.Contains(Separator))))
                return TheText;
            return "\"" + TheText.Replace("\"", "\"\"") + "\"";
        }

        // Methods
        private void Write()
        {
            // Variables
            List<CSVTableEntry> Latest = GetLatest();
            // Row and column start at zero, so cells before the first entry are filled with blank
            // lines and separators.
            int Column = 0;
            int Row = 0;

            // Sort based on row & column
            Latest.Sort(new CSVTableEntry.Comparer());

            // Initialize the writer
            using (StreamWriter Writer = new StreamWriter(Stream, Encoding, 4096, true))
            {
                // Write each entry
                foreach (CSVTableEntry Entry in Latest)
                {
                    // While new row
                    while (Row != Entry.Location.Y)
                    {
                        // Go to next row
                        Writer.WriteLine();

                        // Reset Column & Increment Row
                        Column = 0;
                        // Entries are sorted, so Y never falls below Row and this loop always
                        // ends; a negative location would never be reached.
                        Row++;
                    }

                    // While new column
                    while (Column != Entry.Location.X)
                    {
                        // Go to next column
                        Writer.Write(Separator);

                        // Increment Column
                        Column++;
                    }

                    // Write the item to the file
                    Writer.Write(Quote(Entry.Text));
                }
            }
        }

        // Methods
        protected virtual void Dispose(bool disposing)
        {
            // Check dispose is not called
            if (!Disposed)
            {
                // Check managed objects can be disposed
                if (disposing && Stream != null)
                {
                    // Write the content
                    Write();

                    // Dispose of the stream
                    Stream.Dispose();
                    // Clearing the stream stops a second dispose from writing the content again.
                    Stream = null;
                }
            }

            // Set the boolean
            Disposed = true;
        }

        // Methods
        public void SetDelimiter(Delimiter TheDelimiter)
        {
            // Switch between the delimiters
            switch (TheDelimiter)
            {
                // An unknown delimiter leaves the separator unchanged, which is null if never set,
                // and null writes nothing.
                default:
                    break;
                case Delimiter.Tab:
                    Separator = "\t";
                    break;
                case Delimiter.Semicolon:
                    Separator = ";";
                    break;
                case Delimiter.Comma:
                    Separator = ",";
                    break;
            }
        }
        /// <summary>
        /// Copies each non-null cell at its offset from the location; null cells keep any earlier
        /// text at that point.
        /// </summary>
        public void SetRegion(CSVRegion TheRegion, Point TheLocation)
        {
            for (int Y = 0; Y < TheRegion.YLength; Y++)
            {
                for (int X = 0; X < TheRegion.XLength; X++)
                {
                    string TheText = TheRegion[X, Y];
                    if (TheText != null)
                        SetText(TheText, new Point(TheLocation.X + X, TheLocation.Y + Y));
                }
            }
        }
        public void SetColumn(CSVColumn TheColumn, Point TheLocation)
        {
            // Column entries are added after earlier ones, so at a shared location they win over
            // older text.
            Entries.AddRange(TheColumn.GetEntries(TheLocation));
        }

        // Methods
        public void Dispose()
        {
            // Dispose
            Dispose(true);
        }
        public void Close()
        {
            // Dispose
            Dispose();
        }
    }
}
