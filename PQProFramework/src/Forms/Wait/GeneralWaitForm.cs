/*
 * Wait dialog with an empty message, leaving only the animation visible.
 */
using System;
using System.Windows.Forms;

namespace PQProFramework.Forms.Wait {
    public partial class GeneralWaitForm : WaitForm {
        #region Constructor
        public GeneralWaitForm() {
            this.InitializeComponent();

            // Clears the "?" placeholder that the base designer puts in the label.
            this.Initialize();
        }
        #endregion

        #region Methods
        private void Initialize() {
            this.Message = String.Empty;
        }
        #endregion
    }
}
