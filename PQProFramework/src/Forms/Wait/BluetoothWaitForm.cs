/*
 * Wait dialog whose message tells the user to ignore Windows Bluetooth connection prompts while it
 * is shown.
 */
using System.Windows.Forms;

namespace PQProFramework.Forms.Wait {
    public partial class BluetoothWaitForm : WaitForm {
        #region Constructor
        public BluetoothWaitForm() {
            this.InitializeComponent();

            // Runs after the designer setup, so this message replaces the placeholder label text.
            this.Initialize();
        }
        #endregion

        #region Methods
        private void Initialize() {
            this.Message = "Ignore any Windows messages relating to Bluetooth connection.";
        }
        #endregion
    }
}
