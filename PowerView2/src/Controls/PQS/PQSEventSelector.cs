/*
 * A user control that shows three event groups (Spike, Inrush, SagSwell), each on its own page
 * with a "Selected" checkbox, a PQSEventControl and an Advanced button. SetFile decides which
 * pages appear: for a non-continuous TSQFile a page is shown only when its event count is
 * positive, and otherwise none appear. For a continuous TSQFile, SetTabs links each event control
 * to the matching CW event tab of the outer TabControl given to SetTabControl. The child controls'
 * tab events are relayed outward after the visible pages are rebuilt, and the Events property
 * reads or restores the whole selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PowerView2.Calculators;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.Forms;
using PowerView2.Tabs.CWEvents;

namespace PowerView2.Controls.PQS
{
    public class PQSEventSelector : UserControl
    {
        /// <summary>
        /// Raised by relaying the matching event from any of the three event controls; the Count
        /// variants pass on the child's CountEventArgs unchanged.
        /// </summary>
        public event EventHandler TabChanging;
        public event CountEventHandler TabContentChanging;
        public event EventHandler TabChanged;
        public event CountEventHandler TabContentChanged;

        /// <summary>
        /// Each Advanced form is created once and reused; Initialize stores in its Tag the event
        /// control it acts on.
        /// </summary>
        private readonly AdvancedForm SpikeAdvancedForm = new AdvancedForm();
        private readonly AdvancedForm InrushAdvancedForm = new AdvancedForm();
        private readonly AdvancedForm SagSwellAdvancedForm = new AdvancedForm();

        /// <summary>
        /// Outer tab control supplied by SetTabControl, separate from MainTabControl; it is null
        /// until then.
        /// </summary>
        private TabControl TabControl;
        private FileBase File;
        /// <summary>
        /// These flags record which pages SetPages last showed and are written only there; the
        /// Events setter also uses them to gate the checkboxes.
        /// </summary>
        private bool HasSpikes;
        private bool HasInrushes;
        private bool HasSagSwells;
        private System.ComponentModel.IContainer components;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSEventSelection Events
        {
            get
            {
                PQSEventSelection.Group Spike = new PQSEventSelection.Group(SpikeCheckBox.Checked, SpikeTabPage.Text, SpikePQSEventControl.GetThresholdLines(), SpikePQSEventControl.GetEventLines(), SpikePQSEventControl.Entries);
                PQSEventSelection.Group Inrush = new PQSEventSelection.Group(InrushCheckBox.Checked, InrushTabPage.Text, InrushPQSEventControl.GetThresholdLines(), InrushPQSEventControl.GetEventLines(), InrushPQSEventControl.Entries);
                PQSEventSelection.Group SagSwell = new PQSEventSelection.Group(SagSwellCheckBox.Checked, SagSwellTabPage.Text, SagSwellPQSEventControl.GetThresholdLines(), SagSwellPQSEventControl.GetEventLines(), SagSwellPQSEventControl.Entries);

                return new PQSEventSelection(Spike, Inrush, SagSwell);
            }
            set
            {
                PQSEventSelection.Group Spike = value.Spike;
                PQSEventSelection.Group Inrush = value.Inrush;
                PQSEventSelection.Group SagSwell = value.SagSwell;

                // A checkbox can be restored to checked only if its page is shown; with
                // HasInrushes false, InrushCheckBox stays unchecked even if the saved group was
                // checked.
                SpikeCheckBox.Checked = HasSpikes && Spike.Checked;
                InrushCheckBox.Checked = HasInrushes && Inrush.Checked;
                SagSwellCheckBox.Checked = HasSagSwells && SagSwell.Checked;

                // Entries are copied back for every group, shown or not.
                SpikePQSEventControl.Entries = Spike.Entries;
                InrushPQSEventControl.Entries = Inrush.Entries;
                SagSwellPQSEventControl.Entries = SagSwell.Entries;
            }
        }

        public bool HasEvents
        {
            // True when at least one page was shown by the last SetPages call.
            get { return HasSpikes || HasInrushes || HasSagSwells; }
        }

        public PQSEventSelector()
        {
            InitializeComponent();
            // Initialize must follow InitializeComponent because it reads and moves the
            // designer-created controls.
            Initialize();
        }

        private void Initialize()
        {
            MainTabControl.SizeMode = TabSizeMode.Fixed;
            // ItemSize is computed while all three pages are still in the collection, before
            // SetPages can remove any.
            MainTabControl.ItemSize = TabSizeCalculator.Calculate(MainTabControl.TabPages.Cast<TabPage>().ToArray());

            SpikePQSEventControl.SetupForSpike();
            InrushPQSEventControl.SetupForInrush();
            SagSwellPQSEventControl.SetupForSagSwell();

            // All three buttons share one point, right-aligned to the SagSwell control's right
            // edge with the Y from the designer; for example Right 362, Width 75 and a right
            // margin of 3 give X = 284.
            Point point = new Point(SagSwellPQSEventControl.Right - SpikeAdvancedButton.Width - SpikeAdvancedButton.Margin.Right, SpikeAdvancedButton.Location.Y);
            SpikeAdvancedButton.Location = point;
            InrushAdvancedButton.Location = point;
            SagSwellAdvancedButton.Location = point;

            // The Tag chain (button to form to event control) lets one click handler and one set
            // of form handlers serve all three groups.
            SpikeAdvancedButton.Tag = SpikeAdvancedForm;
            InrushAdvancedButton.Tag = InrushAdvancedForm;
            SagSwellAdvancedButton.Tag = SagSwellAdvancedForm;

            SpikeAdvancedForm.Tag = SpikePQSEventControl;
            InrushAdvancedForm.Tag = InrushPQSEventControl;
            SagSwellAdvancedForm.Tag = SagSwellPQSEventControl;

            SetAdvancedHandlers(SpikeAdvancedForm);
            SetAdvancedHandlers(InrushAdvancedForm);
            SetAdvancedHandlers(SagSwellAdvancedForm);

            // delta is the space the tab strip and borders take outside the display area; for
            // example 500x400 with a 492x374 display gives 8x26. With the control at Left 12,
            // Right 362 and Bottom 431, the result is 382x469, using Left as the margin on the
            // right and bottom.
            Size delta = (MainTabControl.Size - MainTabControl.DisplayRectangle.Size);
            MainTabControl.Size = new Size(SagSwellPQSEventControl.Right + SagSwellPQSEventControl.Left + delta.Width, SagSwellPQSEventControl.Bottom + SagSwellPQSEventControl.Left + delta.Height);
        }

        private void SetAdvancedHandlers(AdvancedForm TheAdvancedForm)
        {
            // Every form gets the same handlers, and each handler finds its event control through
            // the sending form's Tag.
            TheAdvancedForm.CheckAll += AdvancedForm_CheckAll;
            TheAdvancedForm.UncheckAll += AdvancedForm_UncheckAll;
            TheAdvancedForm.UncheckDuplicate += AdvancedForm_UncheckDuplicate;
            TheAdvancedForm.ShowUnchecked += AdvancedForm_ShowUnchecked;
            TheAdvancedForm.HideUnchecked += AdvancedForm_HideUnchecked;
        }

        /// <summary>
        /// Rebuilds the visible pages in the fixed order Spike, Inrush, SagSwell, then resets each
        /// checkbox to whether its page is shown, which overwrites any earlier user choice.
        /// </summary>
        private void SetPages(bool Spikes, bool Inrushes, bool SagSwells)
        {
            HasSpikes = Spikes;
            HasInrushes = Inrushes;
            HasSagSwells = SagSwells;

            MainTabControl.TabPages.Clear();

            if (Spikes)
                MainTabControl.TabPages.Add(SpikeTabPage);

            if (Inrushes)
                MainTabControl.TabPages.Add(InrushTabPage);

            if (SagSwells)
                MainTabControl.TabPages.Add(SagSwellTabPage);

            SpikeCheckBox.Checked = HasSpikes;
            InrushCheckBox.Checked = HasInrushes;
            SagSwellCheckBox.Checked = HasSagSwells;
        }

        private void SetTabs()
        {
            TSQFile file = File as TSQFile;
            // Only continuous TSQ files are linked to outer tabs; for any other file this method
            // does nothing.
            if (file != null && file.IsContinuous())
            {
                MyTab[] MyTabs = TabControl.TabPages.Cast<TabPage>().ToArray().Where((TabPage TabPage) => TabPage is MyTab).Cast<MyTab>().ToArray();

                // FindCWEventTab returns null when no tab of that type is open, so an event
                // control can be given a null tab.
                CWSpikeEventTab spikeTab = (CWSpikeEventTab)FindCWEventTab(MyTabs, TabType.CW_VOLTAGE_SPIKE);
                CWInrushEventTab inrushTab = (CWInrushEventTab)FindCWEventTab(MyTabs, TabType.CW_CURRENT_INRUSH);
                CWSagSwellEventTab sagSwellTab = (CWSagSwellEventTab)FindCWEventTab(MyTabs, TabType.CW_VOLTAGE_UO);

                SpikePQSEventControl.SetTab(spikeTab);
                InrushPQSEventControl.SetTab(inrushTab);
                SagSwellPQSEventControl.SetTab(sagSwellTab);
            }
        }

        protected virtual void OnTabChanging(EventArgs e)
        {
            // Does nothing when no handler is subscribed.
            if (TabChanging != null)
                TabChanging(this, e);
        }

        protected virtual void OnTabContentChanging(CountEventArgs e)
        {
            if (TabContentChanging != null)
                TabContentChanging(this, e);
        }

        protected virtual void OnTabChanged(EventArgs e)
        {
            if (TabChanged != null)
                TabChanged(this, e);
        }

        protected virtual void OnTabContentChanged(CountEventArgs e)
        {
            if (TabContentChanged != null)
                TabContentChanged(this, e);
        }

        public void SetTabControl(TabControl TheTabControl)
        {
            TabControl = TheTabControl;

            // SetTabs runs only through these two handlers, so it never runs before this method
            // has set TabControl.
            TabControl.ControlAdded += TabControl_ControlAdded;
            TabControl.ControlRemoved += TabControl_ControlRemoved;
        }

        public void SetFile(FileBase TheFile)
        {
            TSQFile file = TheFile as TSQFile;

            File = TheFile;
            // All pages are hidden first, so a non-TSQ or continuous file leaves none shown and
            // HasEvents false.
            SetPages(false, false, false);

            if (file != null && !file.IsContinuous())
            {
                int NumSpikeEvents = file.NumSpikeEvents();
                int NumRushEvents = file.NumRushEvents();
                int NumSagSwellEvents = file.NumSagSwellEvents();

                // For example counts 3, 0 and 1 show the Spike and SagSwell pages, both checked,
                // and hide Inrush.
                SetPages(NumSpikeEvents > 0, NumRushEvents > 0, NumSagSwellEvents > 0);
            }

            // Each event control receives the file whether or not its page is shown.
            SpikePQSEventControl.SetFile(TheFile);
            InrushPQSEventControl.SetFile(TheFile);
            SagSwellPQSEventControl.SetFile(TheFile);
        }

        public void ResetSelectedIndex()
        {
            // Does nothing when no page is shown.
            if (MainTabControl.TabPages.Count > 0)
                MainTabControl.SelectedIndex = 0;
        }

        private void SpikePQSEventControl_TabChanging(object sender, EventArgs e)
        {
            OnTabChanging(e);
        }

        private void SpikePQSEventControl_TabContentChanging(object sender, CountEventArgs e)
        {
            OnTabContentChanging(e);
        }

        private void SpikePQSEventControl_TabChanged(object sender, EventArgs e)
        {
            // When a child reports its tab changed, its page is hidden before the event is
            // relayed; SetPages also re-checks the other shown pages.
            SetPages(false, HasInrushes, HasSagSwells);
            OnTabChanged(e);
        }

        private void SpikePQSEventControl_TabContentChanged(object sender, CountEventArgs e)
        {
            // A count of 0 hides the page and unchecks it, while a positive count shows it again.
            SetPages(e.Count > 0, HasInrushes, HasSagSwells);
            OnTabContentChanged(e);
        }

        private void InrushPQSEventControl_TabChanging(object sender, EventArgs e)
        {
            OnTabChanging(e);
        }

        private void InrushPQSEventControl_TabContentChanging(object sender, CountEventArgs e)
        {
            OnTabContentChanging(e);
        }

        private void InrushPQSEventControl_TabChanged(object sender, EventArgs e)
        {
            SetPages(HasSpikes, false, HasSagSwells);
            OnTabChanged(e);
        }

        private void InrushPQSEventControl_TabContentChanged(object sender, CountEventArgs e)
        {
            SetPages(HasSpikes, e.Count > 0, HasSagSwells);
            OnTabContentChanged(e);
        }

        private void SagSwellPQSEventControl_TabChanging(object sender, EventArgs e)
        {
            OnTabChanging(e);
        }

        private void SagSwellPQSEventControl_TabContentChanging(object sender, CountEventArgs e)
        {
            OnTabContentChanging(e);
        }

        private void SagSwellPQSEventControl_TabChanged(object sender, EventArgs e)
        {
            SetPages(HasSpikes, HasInrushes, false);
            OnTabChanged(e);
        }

        private void SagSwellPQSEventControl_TabContentChanged(object sender, CountEventArgs e)
        {
            SetPages(HasSpikes, HasInrushes, e.Count > 0);
            OnTabContentChanged(e);
        }

        private void AdvancedButton_Click(object sender, EventArgs e)
        {
            Button AdvancedButton = (Button)sender;
            AdvancedForm AdvancedForm = (AdvancedForm)AdvancedButton.Tag;

            // The form is shown modally, and its buttons act on the event control stored in its
            // Tag.
            AdvancedForm.ShowDialog();
        }

        private void AdvancedForm_CheckAll(object sender, EventArgs e)
        {
            // The sender is always one of the three forms, because only SetAdvancedHandlers
            // subscribes this handler.
            AdvancedForm AdvancedForm = (AdvancedForm)sender;
            PQSEventControl Control = (PQSEventControl)AdvancedForm.Tag;

            Control.CheckAll();
        }

        private void AdvancedForm_UncheckAll(object sender, EventArgs e)
        {
            AdvancedForm AdvancedForm = (AdvancedForm)sender;
            PQSEventControl Control = (PQSEventControl)AdvancedForm.Tag;

            Control.UncheckAll();
        }

        private void AdvancedForm_UncheckDuplicate(object sender, EventArgs e)
        {
            AdvancedForm AdvancedForm = (AdvancedForm)sender;
            PQSEventControl Control = (PQSEventControl)AdvancedForm.Tag;

            Control.UncheckDuplicate();
        }

        private void AdvancedForm_ShowUnchecked(object sender, EventArgs e)
        {
            AdvancedForm AdvancedForm = (AdvancedForm)sender;
            PQSEventControl Control = (PQSEventControl)AdvancedForm.Tag;

            Control.ShowUnchecked();
        }

        private void AdvancedForm_HideUnchecked(object sender, EventArgs e)
        {
            AdvancedForm AdvancedForm = (AdvancedForm)sender;
            PQSEventControl Control = (PQSEventControl)AdvancedForm.Tag;

            Control.HideUnchecked();
        }

        private void TabControl_ControlAdded(object sender, ControlEventArgs e)
        {
            // A page added to the outer control is linked at once.
            SetTabs();
        }

        private void TabControl_ControlRemoved(object sender, ControlEventArgs e)
        {
            // After a removal, SetTabs is queued on the UI thread through BeginInvoke rather than
            // run inside the removal notification.
            TabControl.BeginInvoke(new MethodInvoker(SetTabs));
        }

        public static CWEventTab FindCWEventTab(MyTab[] TheTabs, TabType TheTabType)
        {
            // Returns the first tab of the given type, or null. A matching tab that is not a
            // CWEventTab makes the cast throw InvalidCastException.
            return (CWEventTab)TheTabs.FirstOrDefault((MyTab Tab) => Tab.GetTabType() == TheTabType);
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the explicit-dispose path, before the base class
            // releases the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates all three pages inside MainTabControl and wires the child events and button
        /// clicks; SetPages later rebuilds the page list from these same page objects.
        /// </summary>
        private void InitializeComponent()
        {
            this.SpikeCheckBox = new System.Windows.Forms.CheckBox();
            this.SpikeAdvancedButton = new System.Windows.Forms.Button();
            this.MainTabControl = new System.Windows.Forms.TabControl();
            this.SpikeTabPage = new System.Windows.Forms.TabPage();
            this.InrushTabPage = new System.Windows.Forms.TabPage();
            this.InrushAdvancedButton = new System.Windows.Forms.Button();
            this.SagSwellTabPage = new System.Windows.Forms.TabPage();
            this.SagSwellAdvancedButton = new System.Windows.Forms.Button();
            this.InrushCheckBox = new System.Windows.Forms.CheckBox();
            this.SagSwellCheckBox = new System.Windows.Forms.CheckBox();
            this.SpikePQSEventControl = new PowerView2.Controls.PQS.PQSEventControl();
            this.InrushPQSEventControl = new PowerView2.Controls.PQS.PQSEventControl();
            this.SagSwellPQSEventControl = new PowerView2.Controls.PQS.PQSEventControl();
            this.MainTabControl.SuspendLayout();
            this.SpikeTabPage.SuspendLayout();
            this.InrushTabPage.SuspendLayout();
            this.SagSwellTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // SpikeCheckBox
            // 
            this.SpikeCheckBox.AutoSize = true;
            this.SpikeCheckBox.Location = new System.Drawing.Point(12, 12);
            this.SpikeCheckBox.Name = "SpikeCheckBox";
            this.SpikeCheckBox.Size = new System.Drawing.Size(68, 17);
            this.SpikeCheckBox.TabIndex = 0;
            this.SpikeCheckBox.Text = "Selected";
            this.SpikeCheckBox.UseVisualStyleBackColor = true;
            // 
            // SpikeAdvancedButton
            // 
            this.SpikeAdvancedButton.Location = new System.Drawing.Point(368, 8);
            this.SpikeAdvancedButton.Name = "SpikeAdvancedButton";
            this.SpikeAdvancedButton.Size = new System.Drawing.Size(75, 23);
            this.SpikeAdvancedButton.TabIndex = 1;
            this.SpikeAdvancedButton.Text = "Advanced";
            this.SpikeAdvancedButton.UseVisualStyleBackColor = true;
            this.SpikeAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.Add(this.SpikeTabPage);
            this.MainTabControl.Controls.Add(this.InrushTabPage);
            this.MainTabControl.Controls.Add(this.SagSwellTabPage);
            this.MainTabControl.ItemSize = new System.Drawing.Size(150, 18);
            this.MainTabControl.Location = new System.Drawing.Point(0, 0);
            this.MainTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Size = new System.Drawing.Size(500, 400);
            this.MainTabControl.TabIndex = 0;
            // 
            // SpikeTabPage
            // 
            this.SpikeTabPage.Controls.Add(this.SpikePQSEventControl);
            this.SpikeTabPage.Controls.Add(this.SpikeAdvancedButton);
            this.SpikeTabPage.Controls.Add(this.SpikeCheckBox);
            this.SpikeTabPage.Location = new System.Drawing.Point(4, 22);
            this.SpikeTabPage.Name = "SpikeTabPage";
            this.SpikeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.SpikeTabPage.Size = new System.Drawing.Size(492, 374);
            this.SpikeTabPage.TabIndex = 0;
            this.SpikeTabPage.Text = "Voltage Spike";
            this.SpikeTabPage.UseVisualStyleBackColor = true;
            // 
            // InrushTabPage
            // 
            this.InrushTabPage.Controls.Add(this.InrushCheckBox);
            this.InrushTabPage.Controls.Add(this.InrushAdvancedButton);
            this.InrushTabPage.Controls.Add(this.InrushPQSEventControl);
            this.InrushTabPage.Location = new System.Drawing.Point(4, 22);
            this.InrushTabPage.Name = "InrushTabPage";
            this.InrushTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.InrushTabPage.Size = new System.Drawing.Size(492, 374);
            this.InrushTabPage.TabIndex = 1;
            this.InrushTabPage.Text = "Current Inrush";
            this.InrushTabPage.UseVisualStyleBackColor = true;
            // 
            // InrushAdvancedButton
            // 
            this.InrushAdvancedButton.Location = new System.Drawing.Point(368, 8);
            this.InrushAdvancedButton.Name = "InrushAdvancedButton";
            this.InrushAdvancedButton.Size = new System.Drawing.Size(75, 23);
            this.InrushAdvancedButton.TabIndex = 1;
            this.InrushAdvancedButton.Text = "Advanced";
            this.InrushAdvancedButton.UseVisualStyleBackColor = true;
            this.InrushAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
            // 
            // SagSwellTabPage
            // 
            this.SagSwellTabPage.Controls.Add(this.SagSwellCheckBox);
            this.SagSwellTabPage.Controls.Add(this.SagSwellAdvancedButton);
            this.SagSwellTabPage.Controls.Add(this.SagSwellPQSEventControl);
            this.SagSwellTabPage.Location = new System.Drawing.Point(4, 22);
            this.SagSwellTabPage.Name = "SagSwellTabPage";
            this.SagSwellTabPage.Size = new System.Drawing.Size(492, 374);
            this.SagSwellTabPage.TabIndex = 2;
            this.SagSwellTabPage.Text = "Voltage Over/Under";
            this.SagSwellTabPage.UseVisualStyleBackColor = true;
            // 
            // SagSwellAdvancedButton
            // 
            this.SagSwellAdvancedButton.Location = new System.Drawing.Point(368, 8);
            this.SagSwellAdvancedButton.Name = "SagSwellAdvancedButton";
            this.SagSwellAdvancedButton.Size = new System.Drawing.Size(75, 23);
            this.SagSwellAdvancedButton.TabIndex = 1;
            this.SagSwellAdvancedButton.Text = "Advanced";
            this.SagSwellAdvancedButton.UseVisualStyleBackColor = true;
            this.SagSwellAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
            // 
            // InrushCheckBox
            // 
            this.InrushCheckBox.AutoSize = true;
            this.InrushCheckBox.Location = new System.Drawing.Point(12, 12);
            this.InrushCheckBox.Name = "InrushCheckBox";
            this.InrushCheckBox.Size = new System.Drawing.Size(68, 17);
            this.InrushCheckBox.TabIndex = 0;
            this.InrushCheckBox.Text = "Selected";
            this.InrushCheckBox.UseVisualStyleBackColor = true;
            // 
            // SagSwellCheckBox
            // 
            this.SagSwellCheckBox.AutoSize = true;
            this.SagSwellCheckBox.Location = new System.Drawing.Point(12, 12);
            this.SagSwellCheckBox.Name = "SagSwellCheckBox";
            this.SagSwellCheckBox.Size = new System.Drawing.Size(68, 17);
            this.SagSwellCheckBox.TabIndex = 0;
            this.SagSwellCheckBox.Text = "Selected";
            this.SagSwellCheckBox.UseVisualStyleBackColor = true;
            // 
            // SpikePQSEventControl
            // 
            this.SpikePQSEventControl.AutoSize = true;
            this.SpikePQSEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.SpikePQSEventControl.Location = new System.Drawing.Point(12, 36);
            this.SpikePQSEventControl.Name = "SpikePQSEventControl";
            this.SpikePQSEventControl.Size = new System.Drawing.Size(350, 395);
            this.SpikePQSEventControl.TabIndex = 2;
            this.SpikePQSEventControl.TabChanging += new System.EventHandler(this.SpikePQSEventControl_TabChanging);
            this.SpikePQSEventControl.TabContentChanging += new PowerView2.Events.Handlers.CountEventHandler(this.SpikePQSEventControl_TabContentChanging);
            this.SpikePQSEventControl.TabChanged += new System.EventHandler(this.SpikePQSEventControl_TabChanged);
            this.SpikePQSEventControl.TabContentChanged += new PowerView2.Events.Handlers.CountEventHandler(this.SpikePQSEventControl_TabContentChanged);
            // 
            // InrushPQSEventControl
            // 
            this.InrushPQSEventControl.AutoSize = true;
            this.InrushPQSEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.InrushPQSEventControl.Location = new System.Drawing.Point(12, 36);
            this.InrushPQSEventControl.Name = "InrushPQSEventControl";
            this.InrushPQSEventControl.Size = new System.Drawing.Size(350, 395);
            this.InrushPQSEventControl.TabIndex = 2;
            this.InrushPQSEventControl.TabChanging += new System.EventHandler(this.InrushPQSEventControl_TabChanging);
            this.InrushPQSEventControl.TabContentChanging += new PowerView2.Events.Handlers.CountEventHandler(this.InrushPQSEventControl_TabContentChanging);
            this.InrushPQSEventControl.TabChanged += new System.EventHandler(this.InrushPQSEventControl_TabChanged);
            this.InrushPQSEventControl.TabContentChanged += new PowerView2.Events.Handlers.CountEventHandler(this.InrushPQSEventControl_TabContentChanged);
            // 
            // SagSwellPQSEventControl
            // 
            this.SagSwellPQSEventControl.AutoSize = true;
            this.SagSwellPQSEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.SagSwellPQSEventControl.Location = new System.Drawing.Point(12, 36);
            this.SagSwellPQSEventControl.Name = "SagSwellPQSEventControl";
            this.SagSwellPQSEventControl.Size = new System.Drawing.Size(350, 395);
            this.SagSwellPQSEventControl.TabIndex = 2;
            this.SagSwellPQSEventControl.TabChanging += new System.EventHandler(this.SagSwellPQSEventControl_TabChanging);
            this.SagSwellPQSEventControl.TabContentChanging += new PowerView2.Events.Handlers.CountEventHandler(this.SagSwellPQSEventControl_TabContentChanging);
            this.SagSwellPQSEventControl.TabChanged += new System.EventHandler(this.SagSwellPQSEventControl_TabChanged);
            this.SagSwellPQSEventControl.TabContentChanged += new PowerView2.Events.Handlers.CountEventHandler(this.SagSwellPQSEventControl_TabContentChanged);
            // 
            // PQSEventSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainTabControl);
            this.Name = "PQSEventSelector";
            this.Size = new System.Drawing.Size(500, 400);
            this.MainTabControl.ResumeLayout(false);
            this.SpikeTabPage.ResumeLayout(false);
            this.SpikeTabPage.PerformLayout();
            this.InrushTabPage.ResumeLayout(false);
            this.InrushTabPage.PerformLayout();
            this.SagSwellTabPage.ResumeLayout(false);
            this.SagSwellTabPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CheckBox SpikeCheckBox;
        private PQSEventControl SpikePQSEventControl;
        private PQSEventControl InrushPQSEventControl;
        private PQSEventControl SagSwellPQSEventControl;
        private Button SpikeAdvancedButton;
        private TabControl MainTabControl;
        /// <summary>
        /// The page fields keep each page reachable while it is removed from MainTabControl, so
        /// SetPages can add it back.
        /// </summary>
        private TabPage SpikeTabPage;
        private TabPage InrushTabPage;
        private TabPage SagSwellTabPage;
        private CheckBox InrushCheckBox;
        private Button InrushAdvancedButton;
        private Button SagSwellAdvancedButton;
        private CheckBox SagSwellCheckBox;
    }
}
