/*
 * Keeps a key to file-path map in a Files.CFG file in the data directory, stored as one "key=path"
 * line per entry. Every indexer read reloads the whole file first, and every write reloads,
 * updates the entry and rewrites the file, so the map is never cached between calls. Paths that no
 * longer exist are dropped both when loading and when saving. Access goes through the single
 * Standard instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PowerView2.Trackers
{
    // Keeps the Files file in the data folder to store past files
    // that the user has looked at for quicker use
    public class FileTracker
    {
        #region Properties

        /// <summary>
        /// The constructor is private, so this shared instance is the only one.
        /// </summary>
        public static readonly FileTracker Standard = new FileTracker();

        /// <summary>
        /// Resolves to a file named Files with the CFG extension inside the data directory.
        /// </summary>
        public static readonly string FilesFilePath = Path.ChangeExtension(Path.Combine(Constants.Software.DataDirectory, "Files"), "CFG");
        private static readonly System.Text.Encoding Encoding = Constants.Software.Encoding;

        private Dictionary<string, string> Entries = new Dictionary<string, string>();

        #endregion

        #region Methods

        /// <summary>
        /// Lines are split on this character; a line with more than one '=' splits into more than
        /// two parts and is skipped on load.
        /// </summary>
        private const char Separator = '=';

        public string this[string Key]
        {
            get
            {
                string value = null;

                // Reloading on every read means a key whose file has been deleted returns null.
                Load();

                if (Entries.ContainsKey(Key))
                    value = Entries[Key];

                return value;
            }

            set
            {
                Load();

                Entries[Key] = value;

                // Saving after every set writes the whole map, including entries loaded by the
                // Load call just before it.
                Save();
            }
        }

        #endregion

        #region Methods

        #region Constructors

        private FileTracker()
        {
        }

        #endregion

        #region LoadAndSave

        private void Load()
        {
            string stringLine = null;
            string[] split = null;
            string keyString = null;
            string valueString = null;

            // Cleared first, so a missing file leaves the map empty rather than holding stale
            // entries.
            Entries.Clear();

            try
            {
                using (FileStream fs = new FileStream(FilesFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding))
                    {
                        do
                        {
                            stringLine = sr.ReadLine();
                            //when stringLine = null, file is read fully
                            if (stringLine != null)
                            {
                                split = stringLine.Split(new char[] { Separator });
                                //makes sure the file is in a correct format
                                if (split.Length == 2)
                                {
                                    keyString = split[0];
                                    valueString = split[1];

                                    if (File.Exists(valueString)) //makes sure that the file that there is a record of is still there to prevent error
                                        Entries[keyString] = valueString;
                                }
                            }
                        } while (stringLine != null);
                    }
                }
            }
            catch (FileNotFoundException)
            {
                //It's ok if the file doesn't exist initially
            }
            catch
            {
                throw;
            }
        }

        private void Save()
        {
            try
            {
                // FileMode.Create truncates the file, so entries removed from the map or skipped
                // below disappear from disk.
                using (FileStream fs = new FileStream(FilesFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding))
                    {
                        foreach (KeyValuePair<string, string> entry in Entries)
                        {
                            string key = entry.Key;
                            string value = entry.Value;

                            if (File.Exists(value)) //only save file paths that exist on the computer
                                sw.WriteLine(key + Separator + value);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion LoadAndSave

        #endregion Methods
    }
}
