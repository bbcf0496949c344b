/*
 * Holds the form's private helpers: a settings file path, delegate signatures for showing a
 * message box or a parameterless dialog, a wrapper pairing an action with its arguments, and a
 * struct of per-kind tab counters.
 */
using System;
using System.IO;
using System.Windows.Forms;

using PowerView2.Elements;
using PowerView2.Elements.CSV;
using PowerView2.Elements.CSV.Details;
using PowerView2.Events;
using PowerView2.Framework;
using PowerView2.Interfaces;

namespace PowerView2
{
    public partial class MainWindow : Form, ITranslatable
    {
        #region Private Data

        /// <summary>
        /// Resolved once per process under the per-user application data folder, whose path follows
        /// the assembly's company, product and version.
        /// </summary>
        private static readonly string PVIIConfigFilePath = Path.Combine(Application.UserAppDataPath, "PVII.config");

        /// <summary>
        /// Parameter order matches the MessageBox.Show overload taking text, caption, buttons, icon
        /// and default button, so that method can be bound to it.
        /// </summary>
        private delegate DialogResult MBShowSSMMM(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);

        private delegate DialogResult ShowDialogDelegate();

        private class WorkerArgument
        {
            private Action<object[]> _Method;
            public Action<object[]> Method
            {
                get { return _Method; }
            }

            private object[] _MethodArguments;
            public object[] MethodArguments
            {
                get { return _MethodArguments; }
            }

            /// <summary>
            /// The params array is stored as passed, not copied, and a null method is accepted
            /// without a check.
            /// </summary>
            public WorkerArgument(Action<object[]> TheMethod, params object[] TheMethodArguments)
            {
                _Method = TheMethod;
                _MethodArguments = TheMethodArguments;
            }
        }
        #endregion

        /// <summary>
        /// As a struct, a copy is independent, so incrementing a copied field leaves the original
        /// counts unchanged.
        /// </summary>
        private struct TabTypeCounts
        {
            public int NumTrend;
            public int NumWave;
            public int NumVector;
            public int NumRush;
            public int NumSag;
            public int NumSpike;
            public int NumHarm;
            public int NumCalculated;
            public int NumIEC;
        }
    }
}
