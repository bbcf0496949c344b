using PowerView2.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PowerView2.Helpers
{
    // this class is used to address issues with IO dialogs going to reserved PQ names such as PQPRO
    public static class ReservedHelper
    {
        /// <summary>
        /// Volume labels are matched case-sensitively, so only these exact upper-case labels block
        /// a save.
        /// </summary>
        static readonly HashSet<String> ReservedLabels = new HashSet<string>() { "PQPRO", "ENERGYPRO" };

        /// <summary>
        /// Re-shows the dialog until the user cancels or picks a path whose drive is not reserved.
        /// ResetFilePath runs before every showing, so each retry starts from the values the dialog
        /// was first given.
        /// </summary>
        static DialogResult ShowDialog(Func<String> GetFilePath, Func<DialogResult> ShowDialog, Action ResetFilePath)
        {
            var result = default(DialogResult);

            bool again;

            do
            {
                again = false;
                ResetFilePath();
                result = ShowDialog();

                // Only an OK result is checked; a cancel leaves the loop at once and returns
                // Cancel.
                if (result == DialogResult.OK && IsIllegal(GetFilePath()))
                {
                    ShowIllegalMessage();
                    again = true;
                }
            }
            while (again);

            return result;
        }

        public static Boolean IsIllegal(String TheFilePath)
        {
            // The drive is taken from the path root, so a relative or rootless path cannot be
            // resolved to a volume here. Reading VolumeLabel on a drive that is not ready throws,
            // and the exception reaches the caller.
            var tRoot = Path.GetPathRoot(TheFilePath);
            // A network share has no drive letter and no volume label to compare.
            if (tRoot != null && tRoot.StartsWith(@"\\"))
                return false;
            var tTheDriveInfo = new DriveInfo(tRoot);
            return ReservedLabels.Contains(tTheDriveInfo.VolumeLabel);
        }

        /// <summary>
        /// Displays a message to the user explaining restrictions when writing to a data card.
        /// </summary>
        public static void ShowIllegalMessage()
        {
            MessageBox.Show("Writing to a data card will corrupt the card." + Environment.NewLine + "Please select a different drive.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowDialog(SaveFileDialog TheDialog)
        {
            // These values are captured once, before the first showing, so every retry puts back
            // the caller's starting name and folder rather than the rejected choice.
            var InitialFileName = TheDialog.FileName;
            var InitialDirectory = TheDialog.InitialDirectory;
            return ShowDialog(() => TheDialog.FileName, TheDialog.ShowDialog, () =>
            {
                TheDialog.FileName = InitialFileName;
                TheDialog.InitialDirectory = InitialDirectory;
            });
        }

        public static DialogResult ShowDialog(SFNSaveForm TheDialog)
        {
            // Captured once so each retry restores the original path.
            var InitialFilePath = TheDialog.FilePath;
            return ShowDialog(() => TheDialog.FilePath, TheDialog.ShowDialog, () =>
            {
                TheDialog.FilePath = InitialFilePath;
            });
        }
    }
}
