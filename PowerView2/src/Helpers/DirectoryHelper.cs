/*
 * Remembers a last-used open directory and a last-used save directory for each file type, and
 * builds file and folder dialogs that start in those folders. Keys are lowercased on every read
 * and write, so "PDF" and "pdf" are the same entry. The Get methods fall back to the user's
 * Personal (Documents) folder when there is no entry or the stored folder no longer exists on
 * disk. The Add methods replace any existing entry and then call Main.SavePVIIConfig whenever Main
 * is set. The dialog builders pass their extension as the lookup key, so a folder is found only
 * under the same extension string it was stored with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PowerView2.Forms;

namespace PowerView2.Helpers
{
    public static class DirectoryHelper
    {
        /// <summary>
        /// May stay null; the Add methods then change only the in-memory dictionaries.
        /// </summary>
        public static MainWindow Main;

        /// <summary>
        /// Paths are stored without any check and are tested with Directory.Exists only when read.
        /// </summary>
        public static Dictionary<string, string> OpenDirs = new Dictionary<string, string>();
        public static Dictionary<string, string> SaveDirs = new Dictionary<string, string>();

        /// <summary>
        /// For example, if "pdf" was stored for a folder that has since been deleted,
        /// GetOpenDir("PDF") lowercases to "pdf", finds the key, fails Directory.Exists and returns
        /// the Personal folder. A null fileType throws on ToLower.
        /// </summary>
        public static string GetOpenDir(string fileType)
        {
            fileType=fileType.ToLower();
            if (OpenDirs.ContainsKey(fileType) && Directory.Exists(OpenDirs[fileType]))
            {
                return OpenDirs[fileType];
            }
            else
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }

        public static void AddOpenDir(string type, string path)
        {
            type=type.ToLower();
            // The old entry is removed first because Dictionary.Add throws when the key already
            // exists.
            if (OpenDirs.ContainsKey(type))
            {
                OpenDirs.Remove(type);
            }
            OpenDirs.Add(type, path);
            if (Main!=null)
            {
                Main.SavePVIIConfig();
            }
        }
        /// <summary>
        /// Works like GetOpenDir, but reads SaveDirs.
        /// </summary>
        public static string GetSaveDir(string fileType)
        {
            fileType=fileType.ToLower();
            if (SaveDirs.ContainsKey(fileType) && Directory.Exists(SaveDirs[fileType]))
            {
                return SaveDirs[fileType];
            }
            else
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }   
        }

        public static void AddSaveDir(string type, string path)
        {
            type=type.ToLower();
            if (SaveDirs.ContainsKey(type))
            {
                SaveDirs.Remove(type);
            }
            SaveDirs.Add(type, path);
            if (Main!=null)
            {
                Main.SavePVIIConfig();
            }
        }

        /// <summary>
        /// The filter reads, for example with "Report" and "pdf", "Report " +
        /// Properties.Resources.Files + "(*.pdf)|*.pdf". A non-empty initialDirectory takes
        /// priority over the remembered save folder. The dialog is returned without being shown.
        /// </summary>
        public static SaveFileDialog GetSaveFileDialog(string description, string extension, string initialFilename = "", string initialDirectory = "")
        {
            SaveFileDialog temp = new SaveFileDialog();
            temp.Filter = description+" "+Properties.Resources.Files+GetFileFilter(extension);
            temp.DefaultExt = extension;
            if (!String.IsNullOrEmpty(initialFilename))
            {
                temp.FileName = initialFilename;
            }
            if (!String.IsNullOrEmpty(initialDirectory))
            {
                temp.InitialDirectory = initialDirectory;
            }
            else
            {
                temp.InitialDirectory = GetSaveDir(extension);
            }
            return temp;
        }

        public static OpenFileDialog GetOpenFileDialog(string description, string extension, string initialDirectory = "")
        {
            OpenFileDialog temp = new OpenFileDialog();
            temp.Filter = description+" "+Properties.Resources.Files+GetFileFilter(extension);
            if (!String.IsNullOrEmpty(initialDirectory))
            {
                temp.InitialDirectory = initialDirectory;
            }
            else
            {
                temp.InitialDirectory = GetOpenDir(extension);
            }
            return temp;
        }

        /// <summary>
        /// The type is looked up in OpenDirs, so folder browsing starts where open dialogs with the
        /// same key start.
        /// </summary>
        public static FolderBrowserDialog GetFolderBrowserDialog(string type)
        {
            FolderBrowserDialog temp = new FolderBrowserDialog();
            temp.SelectedPath = GetOpenDir(type);
            return temp;
        }

        /// <summary>
        /// Path.Combine returns initialFilename unchanged when it is an absolute path, which
        /// ignores the remembered folder.
        /// </summary>
        public static SFNSaveForm GetSFNSaveForm(string extension, string initialFilename)
        {
            SFNSaveForm temp = new SFNSaveForm();
            temp.FilePath = Path.Combine(GetSaveDir(extension), initialFilename);
            return temp;
        }
        /// <summary>
        /// Builds only the pattern half of a filter entry; for example, "csv" gives
        /// "(*.csv)|*.csv". Callers add the label in front.
        /// </summary>
        public static string GetFileFilter(string extension)
        {
            return "(*."+extension+")|*."+extension;
        }
    }
}
