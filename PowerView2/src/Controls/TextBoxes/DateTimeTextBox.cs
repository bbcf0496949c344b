/*
 * A MaskedTextBox for a date and time in the fixed layout yyyy/MM/dd HH:mm:ss.fff. Value parses
 * the text with Convert.ToDateTime and writes it back in DateTimeFormat. OnEnter keeps the value
 * held on entry, and OnValidating restores it when the text no longer parses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PowerView2.Controls.TextBoxes
{
    public class DateTimeTextBox : MaskedTextBox
    {
        #region Constants
        /// <summary>
        /// Each 0 is a required digit slot, lined up one to one with the digits of DateTimeFormat
        /// so formatted values fill the mask exactly.
        /// </summary>
        public const string DateTimeMask = @"0000/00/00 00:00:00.000";
        public const string DateTimeFormat = @"yyyy/MM/dd HH:mm:ss.fff";
        #endregion

        #region Fields
        private DateTime Backup;
        private IContainer components;
        #endregion

        #region Properties
        #region Value
        public DateTime Value
        {
            get
            {
                return (Convert.ToDateTime(Text));
            }
            set
            {
                Text = value.ToString(DateTimeFormat);
            }
        }
        #endregion
        #endregion

        #region Constructors
        public DateTimeTextBox()
            : base()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region Methods
        private void Initialize()
        {
            Mask = DateTimeMask;
            // new DateTime() is DateTime.MinValue, so a new box shows 0001/01/01 00:00:00.000.
            Value = new DateTime();
        }
        #endregion

        #region Actions
        #region Validation
        protected override void OnEnter(EventArgs e)
        {
            Backup = Value;

            base.OnEnter(e);
        }

        /// <summary>
        /// Parsing and writing back in finally also reformats accepted text to DateTimeFormat. Text
        /// that fails to parse is replaced by Backup, and this method never sets Cancel.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            var Candidate = new DateTime();

            try
            {
                Candidate = Value;
            }
            catch
            {
                Candidate = Backup;
            }
            finally
            {
                Value = Candidate;
            }

            base.OnValidating(e);
        }
        #endregion

        #region Containers
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
        #endregion
    }
}
