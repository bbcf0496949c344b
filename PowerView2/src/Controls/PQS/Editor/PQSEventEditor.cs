/*
 * Wraps the PQS event selector in a configuration group box and exposes its event list as a
 * PQSEventDetails. The selector's four tab events are wired in the designer to private handlers.
 * Each handler calls the matching protected On method, which raises this control's own event with
 * the same arguments but with this editor as sender. SetTemplate copies template events only when
 * the parent form reports that it has events, so SetForm has to be called first. SetFile,
 * SetTabControl and ResetSelectedIndex pass straight through to the selector.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Events.Handlers;
using PowerView2.Events.Arguments;
using PowerView2.Forms.PQS;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;

namespace PowerView2.Controls.PQS.Editor {
    public partial class PQSEventEditor : UserControl {
        #region Fields (1) 

        private PQSForm Form;

        #endregion Fields 

        #region Events (4) 

        /// <summary>
        /// Re-raised from the selector, so outside code can follow tab changes without reaching the
        /// private selector.
        /// </summary>
        public event EventHandler TabChanging;
        public event CountEventHandler TabContentChanging;
        public event EventHandler TabChanged;
        public event CountEventHandler TabContentChanged;
        #endregion Events 

        #region Properties (2) 

        /// <summary>
        /// Read live from the selector on each access; nothing is cached here.
        /// </summary>
        public bool HasEvents {
            get {
                return MainPQSEventSelector.HasEvents;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSEventDetails EventDetails {
            // Each read wraps the selector's current Events in a new PQSEventDetails object.
            get {
                return new PQSEventDetails() {
                    Events = MainPQSEventSelector.Events
                };
            }
            set {
                this.MainPQSEventSelector.Events = value.Events;
            }
        }
        #endregion Properties 

        #region Constructors (1) 

        public PQSEventEditor() {
            InitializeComponent();

            Initialize();
        }
        #endregion Constructors 

        #region Methods (14) 

        // Private Methods (5) 

        /// <summary>
        /// A metod for one-time initialization.
        /// </summary>
        private void Initialize() {
            MainPanel.Anchor = AnchorStyles.None;
            this.AutoSize = false;
        }

        // Protected Methods (4) 

        protected virtual void OnTabChanging(EventArgs e) {
            // The null check skips raising when nobody has subscribed; the same pattern is used in
            // the three methods below.
            if (this.TabChanging != null) {
                this.TabChanging(this, e);
            }
        }

        protected virtual void OnTabContentChanging(CountEventArgs e) {
            if (this.TabContentChanging != null) {
                this.TabContentChanging(this, e);
            }
        }

        protected virtual void OnTabChanged(EventArgs e) {
            if (this.TabChanged != null) {
                this.TabChanged(this, e);
            }
        }

        protected virtual void OnTabContentChanged(CountEventArgs e) {
            if (this.TabContentChanged != null) {
                this.TabContentChanged(this, e);
            }
        }

        // Public Methods (5) 

        /// <summary>
        /// A method to set the parent.
        /// </summary>
        /// <param name="TheForm">the parent</param>
        public void SetForm(
            PQSForm TheForm
        ) {
            this.Form = TheForm;
        }

        /// <summary>
        /// A method to set the Template.
        /// </summary>
        /// <param name="TheTemplate">the Template</param>
        public void SetTemplate(
            PQSDetails TheTemplate
        ) {
            // TheTemplate.Event is read before the HasEvent check, so a null template throws even
            // when the form has no events. Form is only assigned in SetForm, so calling this
            // method first throws on the null Form.
            PQSEventDetails TheEventDetails = TheTemplate.Event;

            //
            // Set Template
            // 
            if(Form.HasEvent()) {
                this.MainPQSEventSelector.Events = TheEventDetails.Events;
            }
        }


        /// <summary>
        /// A method to set the file.
        /// </summary>
        /// <param name="TheFile">the file</param>
        public void SetFile(
            FileBase TheFile
        ) {
            //
            // Set File
            // 
            this.MainPQSEventSelector.SetFile(TheFile);
        }

        /// <summary>
        /// A method to set the tab control.
        /// </summary>
        /// <param name="TheTabControl">the tab control</param>
        public void SetTabControl(
            TabControl TheTabControl
        ) {
            // Hands the tab control to the selector; this editor keeps no reference to it.
            this.MainPQSEventSelector.SetTabControl(TheTabControl);
        }

        /// <summary>
        /// A method to reset the selected index.
        /// </summary>
        public void ResetSelectedIndex() {
            this.MainPQSEventSelector.ResetSelectedIndex();
        }

        /// <summary>
        /// Designer-wired handler that forwards the selector's event through OnTabChanging,
        /// swapping the sender for this editor; the three handlers below do the same for their own
        /// events.
        /// </summary>
        private void MainPQSEventSelector_TabChanging(object sender, EventArgs e) {
            this.OnTabChanging(e);
        }

        private void MainPQSEventSelector_TabContentChanging(object sender, CountEventArgs e) {
            this.OnTabContentChanging(e);
        }

        private void MainPQSEventSelector_TabChanged(object sender, EventArgs e) {
            this.OnTabChanged(e);
        }

        private void MainPQSEventSelector_TabContentChanged(object sender, CountEventArgs e) {
            this.OnTabContentChanged(e);
        }

        #endregion Methods 

    }
}
