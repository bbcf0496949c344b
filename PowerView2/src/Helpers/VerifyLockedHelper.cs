using PowerView2.Properties;
using System.IO;
using System.Windows.Forms;

namespace PowerView2.Helpers
{
    public static class VerifyLockedHelper
    {
        /// <summary>
        /// Displays the SaveFileDialog (window where you choose name and location and click OK).
        /// Once OK is clicked, it then performs another check.  Does the file pass the Locked check?
        /// If not then redisplay the dialog until the file is not locked or they hit the cancel button.
        /// </summary>
        public static DialogResult ShowDialog(SaveFileDialog TheDialog)
        {
            // DialogResult.None is used as the signal to show the dialog again.
            var tTheResult = default(DialogResult);

            do
            {
                tTheResult = ReservedHelper.ShowDialog(TheDialog);

                if (tTheResult == DialogResult.OK)
                {
                    var tTheFullFilePath = TheDialog.FileName;

                    // A locked target is reported, and the dialog reopens on the same folder and
                    // name so the user can choose again.
                    if (PQProFramework.Helpers.FileHelper.IsFileLocked(tTheFullFilePath))
                    {
                        MessageBox.Show(tTheFullFilePath + Resources.FileInUseByOther);
                        tTheResult = DialogResult.None; // Make it repeat
                        TheDialog.InitialDirectory = Path.GetDirectoryName(tTheFullFilePath);
                        TheDialog.FileName = Path.GetFileName(tTheFullFilePath);
                    }
                }
            }
            while (tTheResult == DialogResult.None);

            return tTheResult;
        }
    }
}
