using System;
using System.Windows.Forms;

namespace Maker.Constants
{
    public static class Library
    {
        public static readonly string DefaultInitialOpenFileName = string.Empty;

        /// <summary>
        /// Runs the work and shows any exception it throws in an error box, so the caller carries
        /// on after a failed step as after a successful one.
        /// </summary>
        public static void Execute(Action Work)
        {
            try
            {
                Work();
            }

            catch (Exception TheException)
            {
                MessageBox.Show(TheException.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
