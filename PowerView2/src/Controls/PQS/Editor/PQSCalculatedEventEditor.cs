/*
 * Wraps a calculated-event selector in a configuration group box and exposes it to the owning PQS
 * form. The selector's four tab events are wired in the designer to handlers that re-raise them as
 * this editor's own events with the same arguments, so listeners subscribe here and see this
 * editor as sender. Events go in through SetTemplate or the CalculatedEventDetails setter and come
 * out in a details object built on each read. SetForm has to be called before SetTemplate, because
 * SetTemplate asks the form whether a calculated event applies.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Forms.PQS;
using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;

namespace PowerView2.Controls.PQS.Editor
{
    public partial class PQSCalculatedEventEditor : UserControl
    {
        #region Member Variables
        /// <summary>
        /// Owning form; null until SetForm runs, and SetTemplate dereferences it.
        /// </summary>
        private PQSForm Form = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Answer comes straight from the selector; this editor keeps no event state of its own.
        /// </summary>
        public Boolean HasEvents
        {
            get { return MainPQSCalculatedEventSelector.HasEvents; }
        }

        /// <summary>
        /// Hidden from the designer so no runtime value is serialized into designer code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSCalculatedEventDetails CalculatedEventDetails
        {
            get
            {
                // Each read builds a new details object, and only its CalculatedEvents member is
                // filled from the selector.
                PQSCalculatedEventDetails Result = new PQSCalculatedEventDetails();

                Result.CalculatedEvents = MainPQSCalculatedEventSelector.CalculatedEvents;

                return Result;
            }
            set
            {
                // The value is dereferenced, so assigning null throws NullReferenceException.
                MainPQSCalculatedEventSelector.CalculatedEvents = value.CalculatedEvents;
            }
        }
        #endregion




        #region Constructors
        public PQSCalculatedEventEditor()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overrides the designer's AutoSize and
            // anchors the panel the designer created.
            Initialize();
        }

     
        #endregion

   
        #region Event Declarations
        public event EventHandler TabChanging;
        public event CalculatedEventsChangedEventHandler TabContentChanging;

        public event EventHandler TabChanged;
        public event CalculatedEventsChangedEventHandler TabContentChanged;
        #endregion

   
        #region Internal Methods
        private void Initialize()
        {
            // With no anchor, the panel keeps its relative position when the editor is resized
            // instead of sticking to the top-left corner.
            MainPanel.Anchor = AnchorStyles.None;
            // Turns off the designer's grow-and-shrink sizing so the editor keeps the size its
            // container gives it.
            AutoSize = false;
        }
        #endregion
   
   
        #region Event Raisers
        /// <summary>
        /// Each raiser skips the call when nobody has subscribed; derived classes can override
        /// them.
        /// </summary>
        protected virtual void OnTabChanging(EventArgs e)
        {
            if (TabChanging != null) TabChanging(this, e);
        }
        protected virtual void OnTabContentChanging(CalculatedEventsChangedEventArgs e)
        {
            if (TabContentChanging != null) TabContentChanging(this, e);
        }

        protected virtual void OnTabChanged(EventArgs e)
        {
            if (TabChanged != null) TabChanged(this, e);
        }
        protected virtual void OnTabContentChanged(CalculatedEventsChangedEventArgs e)
        {
            if (TabContentChanged != null) TabContentChanged(this, e);
        }
        #endregion




        #region Public Methods
        public void SetForm(PQSForm TheForm)
        {
            Form = TheForm;
        }

        public void SetTemplate(PQSDetails TheTemplate)
        {
            // The template's events are copied into the selector only when the form reports a
            // calculated event; otherwise the selector keeps what it already shows.
            PQSCalculatedEventDetails CalculatedEvent = TheTemplate.CalculatedEvent;

            if (Form.HasCalculatedEvent()) MainPQSCalculatedEventSelector.CalculatedEvents = CalculatedEvent.CalculatedEvents;
        }
        public void SetFile(FileBase TheFile)
        {
            MainPQSCalculatedEventSelector.SetFile(TheFile);
        }

        public void SetTabControl(TabControl TheTabControl)
        {
            MainPQSCalculatedEventSelector.SetTabControl(TheTabControl);
        }
        public void ResetSelectedIndex()
        {
            MainPQSCalculatedEventSelector.ResetSelectedIndex();
        }
        #endregion




        #region Control Event Handlers
        /// <summary>
        /// Each forwarding handler passes the selector's arguments on unchanged, so listeners get
        /// the same event data.
        /// </summary>
        private void MainPQSCalculatedEventSelector_TabChanging(object sender, EventArgs e)
        {
            OnTabChanging(e);
        }
        private void MainPQSCalculatedEventSelector_TabContentChanging(object sender, CalculatedEventsChangedEventArgs e)
        {
            OnTabContentChanging(e);
        }

        private void MainPQSCalculatedEventSelector_TabChanged(object sender, EventArgs e)
        {
            OnTabChanged(e);
        }
        private void MainPQSCalculatedEventSelector_TabContentChanged(object sender, CalculatedEventsChangedEventArgs e)
        {
            OnTabContentChanged(e);
        }
        #endregion


 




    }
}
