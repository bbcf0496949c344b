/*
 * Abstract base for the wait dialogs: a fixed, topmost, borderless-control box showing an
 * animation and a label. Message is protected, so only derived forms can set the label text.
 */
using System;
using System.Windows.Forms;

namespace PQProFramework.Forms.Wait {
    public abstract partial class WaitForm : Form {
        #region Properties
        protected String Message {
            get {
                return (this.MessageLabel.Text);
            }
            set {
                this.MessageLabel.Text = value;
            }
        }
        #endregion

        #region Constructor
        public WaitForm() {
            this.InitializeComponent();
        }
        #endregion
    }
}
