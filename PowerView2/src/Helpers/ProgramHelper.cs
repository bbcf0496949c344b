using PQProFramework.Data.Info.TSQ;
using PowerView2.Files;
using PowerView2.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Helpers
{
    /// <summary>
    /// Launches external instances of PV with the specified args. 
    /// </summary>
    public static class ProgramHelper
    {
        #region NESTED

        /// <summary>
        /// The range to be applied to the file(s).
        /// </summary>
        public class Range
        {
            #region FIELDS

            private readonly string _Name;
            private readonly DateTime _Minimum;
            private readonly DateTime _Maximum;
            private readonly bool _Deliver;

            #endregion

            #region PROPERTIES

            /// <summary>
            /// The name of the range.
            /// </summary>
            public string Name
            {
                get
                {
                    return _Name;
                }
            }
            
            /// <summary>
            /// The minimum of the range.
            /// </summary>
            public DateTime Minimum
            {
                get
                {
                    return _Minimum;
                }
            }

            /// <summary>
            /// The maximum of the range.
            /// </summary>
            public DateTime Maximum
            {
                get
                {
                    return _Maximum;
                }
            }

            /// <summary>
            /// True to set the trend range. False otherwise.
            /// </summary>
            public bool Deliver
            {
                get
                {
                    return _Deliver;
                }
            }

            #endregion

            #region CONSTRUCTORS

            /// <summary>
            /// Initializes instance data.
            /// </summary>
            /// <param name="TheName">The range name.</param>
            /// <param name="TheMinimum">The minimum time.</param>
            /// <param name="TheMaximum">The maximum time.</param>
            /// <param name="TheDeliver">True to apply the range to the file's trend range. False otherwise.</param>
            public Range(string TheName, DateTime TheMinimum, DateTime TheMaximum, bool TheDeliver)
            {
                _Name = TheName;
                _Minimum = TheMinimum;
                _Maximum = TheMaximum;
                _Deliver = TheDeliver;
            }

            #endregion
        }
        #endregion

        #region CONSTANTS

        private const string Key = @"LAUNCH";

        #endregion

        #region FIELDS

        private static readonly RequestForm Form = new RequestForm();

        #endregion

        #region METHODS
        
        #region Public Methods

        /// <summary>
        /// Launches an application with the given TSQFile file path name and range.
        /// </summary>
        /// <param name="TheFilePath">The TSQ file path to open.</param>
        /// <param name="TheRange">The range.</param>
        public static void Launch(string TheFilePath, Range TheRange)
        {
            string ExeName;
            // The range is always serialized, but only passed on when Deliver is set.
            string FileArgument = new CLArguments.Range(TheRange.Name, TheRange.Minimum, TheRange.Maximum).ToString();
            string Arguments = string.Empty;

            if (TheRange.Deliver)
            {
                Arguments += @"-trend_range """ + FileArgument + @""" ";
            }

            // The path is quoted so paths containing spaces stay a single argument.
            Arguments += "\"" + TheFilePath + "\"";

            // This program's own file (not the process's, which under Mono is the runtime and
            // under a debugger its host); Mono starts a managed .exe with itself.
            ExeName = Application.ExecutablePath;

            ProcessStartInfo PSI = new ProcessStartInfo();
            // The full path is passed, so the new process does not depend on where a bare name
            // would be looked for.
            PSI.FileName = ExeName;
            PSI.Arguments = Arguments;
            
            Process p = new Process { StartInfo = PSI };
            p.Start();
            // Blocks until the new instance's UI is idle before the next launch.
            p.WaitForInputIdle();
        }

        /// <summary>
        /// Launches an application with the given TSQFile file path names.
        /// <para>The files will be checked that their date range fall within the given range.</para>
        /// </summary>
        /// <param name="TheFilePaths">The TSQ file paths to open.</param>
        /// <param name="TheRange">The range.</param>
        public static void Launch(string[] TheFilePaths, Range TheRange)
        {
            HeadersInfoTSQ heads;
            int numRecords;
            double approxInterval;
            DateTime dfTime, lastTime;
            List<string> FileNamesList = new List<string>();

            foreach (string filename in TheFilePaths)
            {
                // One missing file stops the whole batch before anything is launched.
                if (!File.Exists(filename))
                {
                    throw new FileNotFoundException(string.Format(@"The file '{0}' could not be found.", filename));
                }

                TSQFile tsqfile = new TSQFile(filename, true, DialogResult.None, null);
                heads = tsqfile.HeadersInfo;
                numRecords = heads.NumberOfRecords;
                approxInterval = Math.Round(tsqfile.GetApproximateInterval(), 1);
                dfTime = heads.DataFileStartTime;
                // The end time is estimated as start plus interval times (records - 1), using the
                // interval rounded to 0.1 s.
                lastTime = dfTime.AddSeconds(approxInterval * (numRecords - 1));

                // Check if approximate date range of this file falls within the given range.
                if (TheRange.Minimum < lastTime && dfTime < TheRange.Maximum)
                {
                    FileNamesList.Add(filename);
                }

                tsqfile.Close();
            }

            foreach (string filename in FileNamesList)
            {
                Launch(filename, TheRange);
            }
        }

        /// <summary>
        /// Launches an application with a GUI and the given TSQFile file path names.
        /// <para>The files will be checked that their date range fall within the given range.</para>
        /// </summary>
        /// <param name="TheFilePaths">The TSQ file paths to open.</param>
        /// <param name="TheRange">The range.</param>
        public static void LaunchWithGUI(string[] TheFilePaths, Range TheRange)
        {
            // Works on a copy, so redirected paths never change the caller's array.
            string[] localFilePaths = (string[])TheFilePaths.Clone();
            bool result;
            int iteration = 0;

            do
            {
                result = false;

                try
                {
                    Launch(localFilePaths, TheRange);
                }
                catch (FileNotFoundException)
                {
                    // Only the first failure offers a folder picker; if files are still missing
                    // after relocating, an error is shown and the loop ends.
                    if (iteration == 0)
                    {
                        Form.SetFileNames(localFilePaths.Select(Path.GetFileName).ToArray());

                        if (Form.ShowDialog() == DialogResult.OK)
                        {
                            using (FolderBrowserDialog dialog = DirectoryHelper.GetFolderBrowserDialog(Key))
                            {
                                if (dialog.ShowDialog() == DialogResult.OK)
                                {
                                    DirectoryHelper.AddOpenDir(Key, dialog.SelectedPath);

                                    for (int i = 0; i < localFilePaths.Length; i++)
                                    {
                                        // Keeps each file name but moves it into the chosen
                                        // folder, then retries.
                                        localFilePaths[i] = Path.Combine(dialog.SelectedPath, Path.GetFileName(localFilePaths[i]));
                                    }

                                    result = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(@"The required files are not all present in the selected folder.", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (IOException IOException)
                {
                    MessageBox.Show(IOException.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                iteration++;
            }
            while (result);
        }

        #endregion

        #endregion
    }
}
