/*
 * Opens a measurement file by choosing the concrete FileBase subclass from the file's extension:
 * TSQ, TSE or TSS. Before construction the optional progress callback is told which kind is being
 * opened, and a false return from it aborts the open. The caller gets null when the extension is
 * not one of the three or when the callback stops the open.
 */
#region NameSpaces

using PowerView2.Delegates;
using PowerView2.Files;
using System.Windows.Forms;

#endregion

namespace PowerView2
{
    /// <summary>
    /// This class contains all the functionality needed to operate files
    /// </summary>
    public abstract partial class FileBase : Framework.ICancellable
    {
    }

    /// <summary>
    /// Creates the file object that matches the extension of the given file
    /// </summary>
    public static class FileFactory
    {
        /// <summary>
        /// Matching is an exact, case-sensitive comparison with uppercase text, so the result
        /// depends on the form ExtensionHelper.GetExtension returns; headerInfoOnly and the
        /// progress callback are passed unchanged to the chosen constructor.
        /// </summary>
        public static FileBase CreateFile(string fileName, bool headerInfoOnly = false, ProgressReporter OnProgress = null)
        {
            string extension = ExtensionHelper.GetExtension(fileName);
            bool Continue = true;
            FileBase file = null;

            if (extension == "TSQ")
            {
                if (OnProgress != null)
                {
                    Continue = OnProgress("Opening TSQ file...");
                }

                if (Continue)
                {
                    // Only the TSQ constructor takes a DialogResult, and it is given
                    // DialogResult.None here.
                    file = new TSQFile(fileName, headerInfoOnly, DialogResult.None, OnProgress);
                }
            }
            else if (extension == "TSE")
            {
                if (OnProgress != null)
                {
                    Continue = OnProgress("Opening TSE file...");
                }

                if (Continue)
                {
                    file = new TSEFile(fileName, headerInfoOnly, OnProgress);
                }
            }
            else if (extension == "TSS")
            {
                if (OnProgress != null)
                {
                    Continue = OnProgress("Opening TSS file...");
                }

                if (Continue)
                {
                    file = new TSSFile(fileName, headerInfoOnly, OnProgress);
                }
            }

            // Null when the extension matched none of the branches or the progress callback
            // returned false.
            return file;
        }
    }
}
