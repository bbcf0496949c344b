/*
 * Presents calculated events as one tab per measured quantity, and sits between those tab contents
 * and the code that hosts this control. The constructor builds all twelve pages and two maps from
 * quantity to page and to content. SetFile then keeps only the pages whose quantity the loaded
 * recording carries, and records their contents in that order. Changed and Display requests from
 * any content are passed outward with this control as sender. Update requests go through a single
 * pending slot that the host must later clear with SetEventRecordsForUpdating or ResetForUpdating.
 * Settings are saved and restored as an array matched by position to the contents SetFile made
 * available.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;

using PowerView2.Controls;
using PowerView2.Calculators;
using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.Records.EventRecords;
using static PowerView2.Settings.CalculatedEventsTabSettings;

namespace PowerView2.Controls
{
    public class CalculatedEventsContent : UserControl
    {
        /// <summary>
        /// Raised both when the user switches tabs and when any content reports a change, so a
        /// listener cannot tell the two apart from the arguments alone.
        /// </summary>
        public event CalculatedEventsChangedEventHandler Changed;
        /// <summary>
        /// Raised only for an update request that took the pending slot; requests that arrive while
        /// an update is pending never reach this event.
        /// </summary>
        public event UpdateCalculatedEventsEventHandler Update;
        /// <summary>
        /// Carries the content's own arguments unchanged; only the sender is replaced by this
        /// control.
        /// </summary>
        public event DisplayCalculatedEventEventHandler Display;

        /// <summary>
        /// Used only by SetSettings to select the shown page by quantity.
        /// </summary>
        private Dictionary<QUANTITY, TabPage> QToT;
        /// <summary>
        /// Used by the accessors and by the Update handler to find a content from a quantity,
        /// including contents whose tab is currently hidden.
        /// </summary>
        private Dictionary<QUANTITY, ICalculatedEventsQuantityContent> QToC;
        /// <summary>
        /// Rebuilt by every SetFile call. Renew, GetSettings and SetSettings work on this list
        /// only, so hidden contents are never renewed, saved or restored.
        /// </summary>
        private List<ICalculatedEventsQuantityContent> AvailableQuantityContents = new List<ICalculatedEventsQuantityContent>();
        /// <summary>
        /// Null when no update is pending. It is set by the Update handler and cleared by
        /// ResetForUpdating or SetEventRecordsForUpdating.
        /// </summary>
        private ICalculatedEventsQuantityContent UpdatingQuantityContent;

        #region "Constructors"

        public CalculatedEventsContent()
        {
            // This must run first, because Initialize reads the designer-created pages and
            // contents and would find null fields otherwise.
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // Anchoring on all four sides makes the tab control grow and shrink with this user
            // control.
            MainTabControl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

            // Fixed mode is needed for ItemSize to set the size of every tab rather than being
            // ignored.
            MainTabControl.SizeMode = TabSizeMode.Fixed;
            // The tab size is measured over all twelve designer pages, before SetFile removes any.
            // Every tab therefore keeps the width needed by the longest caption.
            MainTabControl.ItemSize = TabSizeCalculator.Calculate(MainTabControl.TabPages.Cast<TabPage>().ToArray());
            // Index 0 is the THDV page at this point, since all twelve designer pages are still
            // present.
            MainTabControl.SelectedIndex = 0;

            // Both maps hold every quantity whether or not the loaded recording has it. Lookups
            // work for hidden tabs too, and those tabs have no file set.
            QToT = new Dictionary<QUANTITY, TabPage>();

            // The page fields come from InitializeComponent, so this map holds the same instances
            // that SetFile later adds back to the tab control.
            QToT.Add(QUANTITY.THDV, THDVTabPage);
            QToT.Add(QUANTITY.THDI, THDITabPage);
            QToT.Add(QUANTITY.WATTS, WattTabPage);
            QToT.Add(QUANTITY.VA, VATabPage);
            QToT.Add(QUANTITY.VAR, VARTabPage);
            QToT.Add(QUANTITY.POWER_FACTOR, PFTabPage);
            QToT.Add(QUANTITY.WATTS_CH4, CH4WattTabPage);
            QToT.Add(QUANTITY.VA_CH4, CH4VATabPage);
            QToT.Add(QUANTITY.VAR_CH4, CH4VARTabPage);
            QToT.Add(QUANTITY.PF_CH4, CH4PFTabPage);
            QToT.Add(QUANTITY.UNBAL_V, VUBTabPage);
            QToT.Add(QUANTITY.UNBAL_I, IUBTabPage);

            QToC = new Dictionary<QUANTITY, ICalculatedEventsQuantityContent>();

            // Each content is stored through the interface, so the PF contents, which are a
            // different class, sit in the same map as the rest.
            QToC.Add(QUANTITY.THDV, THDVCalculatedEventsQuantityContent);
            QToC.Add(QUANTITY.THDI, THDICalculatedEventsQuantityContent);
            QToC.Add(QUANTITY.WATTS, WattCalculatedEventsQuantityContent);
            QToC.Add(QUANTITY.VA, VACalculatedEventsQuantityContent);
            QToC.Add(QUANTITY.VAR, VARCalculatedEventsQuantityContent);
            QToC.Add(QUANTITY.POWER_FACTOR, PFCalculatedEventsPFContent);
            QToC.Add(QUANTITY.WATTS_CH4, CH4WattCalculatedEventsQuantityContent);
            QToC.Add(QUANTITY.VA_CH4, CH4VACalculatedEventsQuantityContent);
            QToC.Add(QUANTITY.VAR_CH4, CH4VARCalculatedEventsQuantityContent);
            QToC.Add(QUANTITY.PF_CH4, CH4PFCalculatedEventsPFContent);
            QToC.Add(QUANTITY.UNBAL_V, VUBCalculatedEventsQuantityContent);
            QToC.Add(QUANTITY.UNBAL_I, IUBCalculatedEventsQuantityContent);
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// For example, GetCode("WATT") gives a code whose Text is the resource string named WATT,
        /// and ResourceManager.GetString returns null when no resource has that name.
        /// </summary>
        private QuantityUUID GetCode(string TheIdentifier)
        {
            // The resource text is what SetFile compares against the recording's codes, so both
            // this and the identifier must stay in step with the resources.
            return new QuantityUUID(TheIdentifier)
            {
                Text = Properties.Resources.ResourceManager.GetString(TheIdentifier)
            };
        }

        #endregion

        #region "Event Handlers"

        protected virtual void OnChanged(CalculatedEventsChangedEventArgs e)
        {
            // Each On method raises its event only when a handler is attached, so a request made
            // with no listener is silently dropped.
            if (Changed != null)
            {
                Changed(this, e);
                return;
            }
        }

        /// <summary>
        /// Because the slot is taken before this is called, a request made with no Update listener
        /// still blocks later requests until ResetForUpdating is called.
        /// </summary>
        protected virtual void OnUpdate(UpdateCalculatedEventsEventArgs e)
        {
            if (Update != null)
            {
                Update(this, e);
                return;
            }
        }

        /// <summary>
        /// Display requests are not gated by the pending slot and pass through at any time.
        /// </summary>
        protected virtual void OnDisplay(DisplayCalculatedEventEventArgs e)
        {
            if (Display != null)
            {
                Display(this, e);
                return;
            }
        }

        #endregion

        #region "Accessors"

        public QUANTITY GetShownQuantity()
        {
            // This assumes the selected page's first child is the quantity content, as the
            // designer lays out each page. It throws when no tab is selected, for example after
            // SetFile found no matching quantities.
            return ((ICalculatedEventsQuantityContent)MainTabControl.SelectedTab.Controls[0]).Quantity;
        }

        /// <summary>
        /// This throws KeyNotFoundException for a quantity that is not one of the twelve mapped
        /// here. The same holds for the other accessors below.
        /// </summary>
        public string[][] GetThresholdTable(QUANTITY TheQuantity)
        {
            return QToC[TheQuantity].GetThresholdTable();
        }

        /// <summary>
        /// TheNumber is passed straight to the content, which decides what it refers to and what
        /// happens when it is out of range.
        /// </summary>
        public CalculatedEventRecord GetEventRecord(QUANTITY TheQuantity, int TheNumber)
        {
            return QToC[TheQuantity].GetEventRecord(TheNumber);
        }

        public CalculatedEventRecord[] GetEventRecords(QUANTITY TheQuantity)
        {
            return QToC[TheQuantity].GetEventRecords();
        }

        /// <summary>
        /// Unlike GetEventRecords, this returns only the records the content reports as selected.
        /// </summary>
        public CalculatedEventRecord[] GetSelectedEventRecords(QUANTITY TheQuantity)
        {
            return QToC[TheQuantity].GetSelectedEventRecords();
        }

        #endregion

        #region "Mutators"

        /// <summary>
        /// Each call replaces the previous layout and content list, so it must come before Renew,
        /// GetSettings or SetSettings for a new recording.
        /// </summary>
        public void SetFile(FileBase TheFile)
        {
            // The twelve codes are built again on every call, so a changed resource string takes
            // effect on the next SetFile.
            QuantityUUID THDVCode = GetCode("THDV");
            QuantityUUID THDICode = GetCode("THDI");
            QuantityUUID WattCode = GetCode("WATT");
            QuantityUUID VACode = GetCode("VA");
            QuantityUUID VARCode = GetCode("VAR");
            QuantityUUID PFCode = GetCode("PF");
            QuantityUUID CH4WattCode = GetCode("WATT4");
            QuantityUUID CH4VACode = GetCode("VA4");
            QuantityUUID CH4VARCode = GetCode("VAR4");
            QuantityUUID CH4PFCode = GetCode("PF4");
            QuantityUUID VUBCode = GetCode("VUB");
            QuantityUUID IUBCode = GetCode("IUB");

            // Each quantity is matched by the resource display text of its code, not by the
            // identifier, so a tab appears only when its GetCode text equals a code text in the
            // recording's map. A missing resource string gives null Text on both sides and never
            // matches any code.
            HashSet<String> TheSet = new HashSet<string>(RMSTab.GetMap(TheFile).Codes.ToArray().Select(Value => Value.Text));

            // The pages are cleared and re-added in the fixed order below, so the tab order and
            // the order of AvailableQuantityContents both follow this sequence rather than the
            // designer's TabIndex values.
            MainTabControl.TabPages.Clear();
            // Clearing the list here keeps contents from the previous recording out of Renew,
            // GetSettings and SetSettings.
            AvailableQuantityContents.Clear();

            // For example, if the recording's code texts include those for THDV and VUB only, two
            // pages are added and the list becomes THDV then VUB, skipping every block in between.
            if (TheSet.Contains(THDVCode.Text))
            {
                MainTabControl.TabPages.Add(THDVTabPage);
                // Only a content whose quantity is present gets the file; each kind of content has
                // its own setter.
                THDVCalculatedEventsQuantityContent.SetForTHDV(TheFile);
                AvailableQuantityContents.Add(THDVCalculatedEventsQuantityContent);
            }

            if (TheSet.Contains(THDICode.Text))
            {
                MainTabControl.TabPages.Add(THDITabPage);
                THDICalculatedEventsQuantityContent.SetForTHDI(TheFile);
                AvailableQuantityContents.Add(THDICalculatedEventsQuantityContent);
            }

            if (TheSet.Contains(WattCode.Text))
            {
                MainTabControl.TabPages.Add(WattTabPage);
                WattCalculatedEventsQuantityContent.SetForWatt(TheFile);
                AvailableQuantityContents.Add(WattCalculatedEventsQuantityContent);
            }

            if (TheSet.Contains(VACode.Text))
            {
                MainTabControl.TabPages.Add(VATabPage);
                VACalculatedEventsQuantityContent.SetForVA(TheFile);
                AvailableQuantityContents.Add(VACalculatedEventsQuantityContent);
            }

            if (TheSet.Contains(VARCode.Text))
            {
                MainTabControl.TabPages.Add(VARTabPage);
                VARCalculatedEventsQuantityContent.SetForVAR(TheFile);
                AvailableQuantityContents.Add(VARCalculatedEventsQuantityContent);
            }

            if (TheSet.Contains(PFCode.Text))
            {
                // The PF page uses the PF content class, so its setter differs from the other
                // quantity contents.
                MainTabControl.TabPages.Add(PFTabPage);
                PFCalculatedEventsPFContent.SetForPF(TheFile);
                AvailableQuantityContents.Add(PFCalculatedEventsPFContent);
            }

            if (TheSet.Contains(CH4WattCode.Text))
            {
                MainTabControl.TabPages.Add(CH4WattTabPage);
                CH4WattCalculatedEventsQuantityContent.SetForCH4Watt(TheFile);
                AvailableQuantityContents.Add(CH4WattCalculatedEventsQuantityContent);
            }

            if (TheSet.Contains(CH4VACode.Text))
            {
                MainTabControl.TabPages.Add(CH4VATabPage);
                CH4VACalculatedEventsQuantityContent.SetForCH4VA(TheFile);
                AvailableQuantityContents.Add(CH4VACalculatedEventsQuantityContent);
            }

            if (TheSet.Contains(CH4VARCode.Text))
            {
                MainTabControl.TabPages.Add(CH4VARTabPage);
                CH4VARCalculatedEventsQuantityContent.SetForCH4VAR(TheFile);
                AvailableQuantityContents.Add(CH4VARCalculatedEventsQuantityContent);
            }

            if (TheSet.Contains(CH4PFCode.Text))
            {
                MainTabControl.TabPages.Add(CH4PFTabPage);
                CH4PFCalculatedEventsPFContent.SetForCH4PF(TheFile);
                AvailableQuantityContents.Add(CH4PFCalculatedEventsPFContent);
            }

            if (TheSet.Contains(VUBCode.Text))
            {
                MainTabControl.TabPages.Add(VUBTabPage);
                VUBCalculatedEventsQuantityContent.SetForVUB(TheFile);
                AvailableQuantityContents.Add(VUBCalculatedEventsQuantityContent);
            }

            if (TheSet.Contains(IUBCode.Text))
            {
                MainTabControl.TabPages.Add(IUBTabPage);
                IUBCalculatedEventsQuantityContent.SetForIUB(TheFile);
                AvailableQuantityContents.Add(IUBCalculatedEventsQuantityContent);
            }
        }

        /// <summary>
        /// This ends the pending update without results. UpdatingQuantityContent must be non-null,
        /// which means an Update request was accepted and not yet finished, or this throws
        /// NullReferenceException.
        /// </summary>
        public void ResetForUpdating()
        {
            // If Reset throws, the next line does not run and the slot stays taken, so later
            // Update requests keep being dropped.
            UpdatingQuantityContent.Reset();
            UpdatingQuantityContent = null;
        }

        /// <summary>
        /// This delivers the results of the pending update to the content that asked for it and
        /// frees the slot for the next request. It throws if no update is pending.
        /// </summary>
        public void SetEventRecordsForUpdating(CalculatedEventRecord[] TheEventRecords)
        {
            // The records go to the content that made the accepted request, whichever tab is shown
            // now.
            UpdatingQuantityContent.SetEventRecords(TheEventRecords);
            UpdatingQuantityContent = null;
        }

        /// <summary>
        /// Progress goes to the content whose update is pending. Unlike the two calls above, this
        /// keeps the slot, so it may be called any number of times before the update finishes.
        /// </summary>
        public void ReportProgressForUpdating(int TheStepCount, int TheStepAmount, string TheMessage)
        {
            // The three values are passed through unchanged, and their meaning is left to the
            // content.
            UpdatingQuantityContent.ReportProgress(TheStepCount, TheStepAmount, TheMessage);
        }

        /// <summary>
        /// Only contents made available by the last SetFile are renewed.
        /// </summary>
        public void Renew()
        {
            foreach (ICalculatedEventsQuantityContent QuantityContent in AvailableQuantityContents)
            {
                QuantityContent.Renew();
            }
        }

        /// <summary>
        /// This returns one entry per available content, in SetFile order. SetSettings relies on
        /// that order to restore them.
        /// </summary>
        public QuantitySettings[] GetSettings(DateTime TheStartTime, DateTime TheFinishTime)
        {
            // Both times are handed unchanged to every content, so all saved entries share the
            // same range.
            List<QuantitySettings> TheResults = new List<QuantitySettings>();

            foreach (ICalculatedEventsQuantityContent QuantityContent in AvailableQuantityContents)
            {
                TheResults.Add(QuantityContent.GetSettings(TheStartTime, TheFinishTime));
            }

            // When SetFile found no matching quantities, this returns an empty array.
            return TheResults.ToArray();
        }

        public void SetSettings(QUANTITY TheShownQuantity, QuantitySettings[] TheQuantities)
        {
            // The saved array must have one entry per available content, in the same order that
            // SetFile built them. For example, a recording with THDV, Watt and VUB expects exactly
            // three entries in that order.
            if (TheQuantities.Length != AvailableQuantityContents.Count)
            {
                // For example, three available contents and two saved entries throw here, before
                // any content is changed.
                throw new ArgumentException("The number of available quantities must match.");
            }

            // Checking and applying happen in one pass, so a mismatch at a later index throws
            // after the earlier contents have already taken their settings.
            for (int Index = 0; Index < AvailableQuantityContents.Count; Index++)
            {
                ICalculatedEventsQuantityContent Content = AvailableQuantityContents[Index];
                QuantitySettings Settings = TheQuantities[Index];

                // An entry with null Arguments leaves that content's settings unchanged, so its
                // quantity cannot be checked against the content.
                if (Settings.Arguments != null)
                {
                    if (Settings.Arguments.Quantity != Content.Quantity)
                    {
                        throw new ArgumentException("The order of quantities must match.");
                    }

                    // Each content receives the whole entry, not only its Arguments.
                    Content.SetSettings(Settings);
                }
            }

            // This throws KeyNotFoundException for a quantity missing from QToT. If the shown
            // quantity's page was not added by SetFile, the page is not in the tab collection and
            // the selection does not land on it.
            MainTabControl.SelectedTab = QToT[TheShownQuantity];
        }

        /// <summary>
        /// Wired to the tab control in InitializeComponent.
        /// </summary>
        private void MainTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires while SetFile clears and re-adds pages. SelectedTab
            // is then null, and there is no quantity to report.
            if (MainTabControl.SelectedTab == null)
            {
                return;
            }

            // The cast relies on each page's first child being a content that implements the
            // interface, as every designer page is built.
            ICalculatedEventsQuantityContent Content = (ICalculatedEventsQuantityContent)
                MainTabControl.SelectedTab.Controls[0];

            QUANTITY TheQuantity = Content.Quantity;
            // The records are fetched only so their count can be reported.
            CalculatedEventRecord[] TheEventRecords = Content.GetEventRecords();

            // This reports the newly selected quantity with its current event count, so listeners
            // can refresh without asking for the records.
            OnChanged(new CalculatedEventsChangedEventArgs(TheQuantity, TheEventRecords.Length));
        }

        #endregion

        #region "CalculatedEventsQuantityContent Events"
        /// <summary>
        /// Forwarding a content's change with this control as sender lets the host listen to one
        /// source for all quantities.
        /// </summary>
        private void CalculatedEventsQuantityContent_Changed(object sender, CalculatedEventsChangedEventArgs e)
        {
            OnChanged(e);
        }

        /// <summary>
        /// The sender is not used, so the request is tied to whichever content QToC holds for
        /// e.Quantity.
        /// </summary>
        private void CalculatedEventsQuantityContent_Update(object sender, UpdateCalculatedEventsEventArgs e)
        {
            // Only one update runs at a time. The first content to ask becomes
            // UpdatingQuantityContent, and later requests are dropped until ResetForUpdating or
            // SetEventRecordsForUpdating clears it.
            if (UpdatingQuantityContent == null)
            {
                // The content is looked up by the quantity in the event, not by the sender. The
                // quantity must therefore be a key of QToC.
                UpdatingQuantityContent = QToC[e.Quantity];

                // Continuing is set before the request is passed on, so the receiver and the
                // requesting content can tell that the update was accepted. A dropped request
                // leaves it unchanged.
                e.Continuing = true;

                // After this returns, the slot stays taken until the host delivers results or
                // resets it.
                OnUpdate(e);
            }
        }

        /// <summary>
        /// Display requests from every content, including hidden ones, are passed outward
        /// unchanged.
        /// </summary>
        private void CalculatedEventsQuantityContent_Display(object sender, DisplayCalculatedEventEventArgs e)
        {
            OnDisplay(e);
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the control and the child controls still in its Controls
            // collection.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainTabControl = new System.Windows.Forms.TabControl();
            this.THDVTabPage = new System.Windows.Forms.TabPage();
            this.THDVCalculatedEventsQuantityContent = new PowerView2.Controls.CalculatedEventsQuantityContent();
            this.THDITabPage = new System.Windows.Forms.TabPage();
            this.THDICalculatedEventsQuantityContent = new PowerView2.Controls.CalculatedEventsQuantityContent();
            this.WattTabPage = new System.Windows.Forms.TabPage();
            this.WattCalculatedEventsQuantityContent = new PowerView2.Controls.CalculatedEventsQuantityContent();
            this.VATabPage = new System.Windows.Forms.TabPage();
            this.VACalculatedEventsQuantityContent = new PowerView2.Controls.CalculatedEventsQuantityContent();
            this.VARTabPage = new System.Windows.Forms.TabPage();
            this.VARCalculatedEventsQuantityContent = new PowerView2.Controls.CalculatedEventsQuantityContent();
            this.PFTabPage = new System.Windows.Forms.TabPage();
            this.PFCalculatedEventsPFContent = new PowerView2.Controls.CalculatedEventsPFContent();
            this.CH4WattTabPage = new System.Windows.Forms.TabPage();
            this.CH4WattCalculatedEventsQuantityContent = new PowerView2.Controls.CalculatedEventsQuantityContent();
            this.CH4VATabPage = new System.Windows.Forms.TabPage();
            this.CH4VACalculatedEventsQuantityContent = new PowerView2.Controls.CalculatedEventsQuantityContent();
            this.CH4VARTabPage = new System.Windows.Forms.TabPage();
            this.CH4VARCalculatedEventsQuantityContent = new PowerView2.Controls.CalculatedEventsQuantityContent();
            this.CH4PFTabPage = new System.Windows.Forms.TabPage();
            this.CH4PFCalculatedEventsPFContent = new PowerView2.Controls.CalculatedEventsPFContent();
            this.VUBTabPage = new System.Windows.Forms.TabPage();
            this.VUBCalculatedEventsQuantityContent = new PowerView2.Controls.CalculatedEventsQuantityContent();
            this.IUBTabPage = new System.Windows.Forms.TabPage();
            this.IUBCalculatedEventsQuantityContent = new PowerView2.Controls.CalculatedEventsQuantityContent();
            this.MainTabControl.SuspendLayout();
            this.THDVTabPage.SuspendLayout();
            this.THDITabPage.SuspendLayout();
            this.WattTabPage.SuspendLayout();
            this.VATabPage.SuspendLayout();
            this.VARTabPage.SuspendLayout();
            this.PFTabPage.SuspendLayout();
            this.CH4WattTabPage.SuspendLayout();
            this.CH4VATabPage.SuspendLayout();
            this.CH4VARTabPage.SuspendLayout();
            this.CH4PFTabPage.SuspendLayout();
            this.VUBTabPage.SuspendLayout();
            this.IUBTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.Add(this.THDVTabPage);
            this.MainTabControl.Controls.Add(this.THDITabPage);
            this.MainTabControl.Controls.Add(this.WattTabPage);
            this.MainTabControl.Controls.Add(this.VATabPage);
            this.MainTabControl.Controls.Add(this.VARTabPage);
            this.MainTabControl.Controls.Add(this.PFTabPage);
            this.MainTabControl.Controls.Add(this.CH4WattTabPage);
            this.MainTabControl.Controls.Add(this.CH4VATabPage);
            this.MainTabControl.Controls.Add(this.CH4VARTabPage);
            this.MainTabControl.Controls.Add(this.CH4PFTabPage);
            this.MainTabControl.Controls.Add(this.VUBTabPage);
            this.MainTabControl.Controls.Add(this.IUBTabPage);
            this.MainTabControl.Location = new System.Drawing.Point(10, 40);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Size = new System.Drawing.Size(834, 374);
            this.MainTabControl.TabIndex = 0;
            this.MainTabControl.SelectedIndexChanged += new System.EventHandler(this.MainTabControl_SelectedIndexChanged);
            // 
            // THDVTabPage
            // 
            this.THDVTabPage.Controls.Add(this.THDVCalculatedEventsQuantityContent);
            this.THDVTabPage.Location = new System.Drawing.Point(4, 22);
            this.THDVTabPage.Name = "THDVTabPage";
            this.THDVTabPage.Size = new System.Drawing.Size(826, 348);
            this.THDVTabPage.TabIndex = 0;
            this.THDVTabPage.Text = "THDV";
            this.THDVTabPage.UseVisualStyleBackColor = true;
            // 
            // THDVCalculatedEventsQuantityContent
            // 
            this.THDVCalculatedEventsQuantityContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.THDVCalculatedEventsQuantityContent.Location = new System.Drawing.Point(0, 0);
            this.THDVCalculatedEventsQuantityContent.Name = "THDVCalculatedEventsQuantityContent";
            this.THDVCalculatedEventsQuantityContent.Size = new System.Drawing.Size(826, 348);
            this.THDVCalculatedEventsQuantityContent.TabIndex = 1;
            this.THDVCalculatedEventsQuantityContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.THDVCalculatedEventsQuantityContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.THDVCalculatedEventsQuantityContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // THDITabPage
            // 
            this.THDITabPage.Controls.Add(this.THDICalculatedEventsQuantityContent);
            this.THDITabPage.Location = new System.Drawing.Point(4, 22);
            this.THDITabPage.Name = "THDITabPage";
            this.THDITabPage.Size = new System.Drawing.Size(826, 348);
            this.THDITabPage.TabIndex = 1;
            this.THDITabPage.Text = "THDI";
            this.THDITabPage.UseVisualStyleBackColor = true;
            // 
            // THDICalculatedEventsQuantityContent
            // 
            this.THDICalculatedEventsQuantityContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.THDICalculatedEventsQuantityContent.Location = new System.Drawing.Point(0, 0);
            this.THDICalculatedEventsQuantityContent.Name = "THDICalculatedEventsQuantityContent";
            this.THDICalculatedEventsQuantityContent.Size = new System.Drawing.Size(826, 348);
            this.THDICalculatedEventsQuantityContent.TabIndex = 0;
            this.THDICalculatedEventsQuantityContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.THDICalculatedEventsQuantityContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.THDICalculatedEventsQuantityContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // WattTabPage
            // 
            this.WattTabPage.Controls.Add(this.WattCalculatedEventsQuantityContent);
            this.WattTabPage.Location = new System.Drawing.Point(4, 22);
            this.WattTabPage.Name = "WattTabPage";
            this.WattTabPage.Size = new System.Drawing.Size(826, 348);
            this.WattTabPage.TabIndex = 4;
            this.WattTabPage.Text = "Watt";
            this.WattTabPage.UseVisualStyleBackColor = true;
            // 
            // WattCalculatedEventsQuantityContent
            // 
            this.WattCalculatedEventsQuantityContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WattCalculatedEventsQuantityContent.Location = new System.Drawing.Point(0, 0);
            this.WattCalculatedEventsQuantityContent.Name = "WattCalculatedEventsQuantityContent";
            this.WattCalculatedEventsQuantityContent.Size = new System.Drawing.Size(826, 348);
            this.WattCalculatedEventsQuantityContent.TabIndex = 0;
            this.WattCalculatedEventsQuantityContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.WattCalculatedEventsQuantityContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.WattCalculatedEventsQuantityContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // VATabPage
            // 
            this.VATabPage.Controls.Add(this.VACalculatedEventsQuantityContent);
            this.VATabPage.Location = new System.Drawing.Point(4, 22);
            this.VATabPage.Name = "VATabPage";
            this.VATabPage.Size = new System.Drawing.Size(826, 348);
            this.VATabPage.TabIndex = 5;
            this.VATabPage.Text = "VA";
            this.VATabPage.UseVisualStyleBackColor = true;
            // 
            // VACalculatedEventsQuantityContent
            // 
            this.VACalculatedEventsQuantityContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VACalculatedEventsQuantityContent.Location = new System.Drawing.Point(0, 0);
            this.VACalculatedEventsQuantityContent.Name = "VACalculatedEventsQuantityContent";
            this.VACalculatedEventsQuantityContent.Size = new System.Drawing.Size(826, 348);
            this.VACalculatedEventsQuantityContent.TabIndex = 0;
            this.VACalculatedEventsQuantityContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.VACalculatedEventsQuantityContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.VACalculatedEventsQuantityContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // VARTabPage
            // 
            this.VARTabPage.Controls.Add(this.VARCalculatedEventsQuantityContent);
            this.VARTabPage.Location = new System.Drawing.Point(4, 22);
            this.VARTabPage.Name = "VARTabPage";
            this.VARTabPage.Size = new System.Drawing.Size(826, 348);
            this.VARTabPage.TabIndex = 6;
            this.VARTabPage.Text = "VAR";
            this.VARTabPage.UseVisualStyleBackColor = true;
            // 
            // VARCalculatedEventsQuantityContent
            // 
            this.VARCalculatedEventsQuantityContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VARCalculatedEventsQuantityContent.Location = new System.Drawing.Point(0, 0);
            this.VARCalculatedEventsQuantityContent.Name = "VARCalculatedEventsQuantityContent";
            this.VARCalculatedEventsQuantityContent.Size = new System.Drawing.Size(826, 348);
            this.VARCalculatedEventsQuantityContent.TabIndex = 0;
            this.VARCalculatedEventsQuantityContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.VARCalculatedEventsQuantityContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.VARCalculatedEventsQuantityContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // PFTabPage
            // 
            this.PFTabPage.Controls.Add(this.PFCalculatedEventsPFContent);
            this.PFTabPage.Location = new System.Drawing.Point(4, 22);
            this.PFTabPage.Name = "PFTabPage";
            this.PFTabPage.Size = new System.Drawing.Size(826, 348);
            this.PFTabPage.TabIndex = 7;
            this.PFTabPage.Text = "PF";
            this.PFTabPage.UseVisualStyleBackColor = true;
            // 
            // PFCalculatedEventsPFContent
            // 
            this.PFCalculatedEventsPFContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PFCalculatedEventsPFContent.Location = new System.Drawing.Point(0, 0);
            this.PFCalculatedEventsPFContent.Name = "PFCalculatedEventsPFContent";
            this.PFCalculatedEventsPFContent.Size = new System.Drawing.Size(826, 348);
            this.PFCalculatedEventsPFContent.TabIndex = 0;
            this.PFCalculatedEventsPFContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.PFCalculatedEventsPFContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.PFCalculatedEventsPFContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // CH4WattTabPage
            // 
            this.CH4WattTabPage.Controls.Add(this.CH4WattCalculatedEventsQuantityContent);
            this.CH4WattTabPage.Location = new System.Drawing.Point(4, 22);
            this.CH4WattTabPage.Name = "CH4WattTabPage";
            this.CH4WattTabPage.Size = new System.Drawing.Size(826, 348);
            this.CH4WattTabPage.TabIndex = 8;
            this.CH4WattTabPage.Text = "CH4 Watt";
            this.CH4WattTabPage.UseVisualStyleBackColor = true;
            // 
            // CH4WattCalculatedEventsQuantityContent
            // 
            this.CH4WattCalculatedEventsQuantityContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CH4WattCalculatedEventsQuantityContent.Location = new System.Drawing.Point(0, 0);
            this.CH4WattCalculatedEventsQuantityContent.Name = "CH4WattCalculatedEventsQuantityContent";
            this.CH4WattCalculatedEventsQuantityContent.Size = new System.Drawing.Size(826, 348);
            this.CH4WattCalculatedEventsQuantityContent.TabIndex = 0;
            this.CH4WattCalculatedEventsQuantityContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.CH4WattCalculatedEventsQuantityContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.CH4WattCalculatedEventsQuantityContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // CH4VATabPage
            // 
            this.CH4VATabPage.Controls.Add(this.CH4VACalculatedEventsQuantityContent);
            this.CH4VATabPage.Location = new System.Drawing.Point(4, 22);
            this.CH4VATabPage.Name = "CH4VATabPage";
            this.CH4VATabPage.Size = new System.Drawing.Size(826, 348);
            this.CH4VATabPage.TabIndex = 9;
            this.CH4VATabPage.Text = "CH4 VA";
            this.CH4VATabPage.UseVisualStyleBackColor = true;
            // 
            // CH4VACalculatedEventsQuantityContent
            // 
            this.CH4VACalculatedEventsQuantityContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CH4VACalculatedEventsQuantityContent.Location = new System.Drawing.Point(0, 0);
            this.CH4VACalculatedEventsQuantityContent.Name = "CH4VACalculatedEventsQuantityContent";
            this.CH4VACalculatedEventsQuantityContent.Size = new System.Drawing.Size(826, 348);
            this.CH4VACalculatedEventsQuantityContent.TabIndex = 0;
            this.CH4VACalculatedEventsQuantityContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.CH4VACalculatedEventsQuantityContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.CH4VACalculatedEventsQuantityContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // CH4VARTabPage
            // 
            this.CH4VARTabPage.Controls.Add(this.CH4VARCalculatedEventsQuantityContent);
            this.CH4VARTabPage.Location = new System.Drawing.Point(4, 22);
            this.CH4VARTabPage.Name = "CH4VARTabPage";
            this.CH4VARTabPage.Size = new System.Drawing.Size(826, 348);
            this.CH4VARTabPage.TabIndex = 10;
            this.CH4VARTabPage.Text = "CH4 VAR";
            this.CH4VARTabPage.UseVisualStyleBackColor = true;
            // 
            // CH4VARCalculatedEventsQuantityContent
            // 
            this.CH4VARCalculatedEventsQuantityContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CH4VARCalculatedEventsQuantityContent.Location = new System.Drawing.Point(0, 0);
            this.CH4VARCalculatedEventsQuantityContent.Name = "CH4VARCalculatedEventsQuantityContent";
            this.CH4VARCalculatedEventsQuantityContent.Size = new System.Drawing.Size(826, 348);
            this.CH4VARCalculatedEventsQuantityContent.TabIndex = 0;
            this.CH4VARCalculatedEventsQuantityContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.CH4VARCalculatedEventsQuantityContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.CH4VARCalculatedEventsQuantityContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // CH4PFTabPage
            // 
            this.CH4PFTabPage.Controls.Add(this.CH4PFCalculatedEventsPFContent);
            this.CH4PFTabPage.Location = new System.Drawing.Point(4, 22);
            this.CH4PFTabPage.Name = "CH4PFTabPage";
            this.CH4PFTabPage.Size = new System.Drawing.Size(826, 348);
            this.CH4PFTabPage.TabIndex = 11;
            this.CH4PFTabPage.Text = "CH4 PF";
            this.CH4PFTabPage.UseVisualStyleBackColor = true;
            // 
            // CH4PFCalculatedEventsPFContent
            // 
            this.CH4PFCalculatedEventsPFContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CH4PFCalculatedEventsPFContent.Location = new System.Drawing.Point(0, 0);
            this.CH4PFCalculatedEventsPFContent.Name = "CH4PFCalculatedEventsPFContent";
            this.CH4PFCalculatedEventsPFContent.Size = new System.Drawing.Size(826, 348);
            this.CH4PFCalculatedEventsPFContent.TabIndex = 0;
            this.CH4PFCalculatedEventsPFContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.CH4PFCalculatedEventsPFContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.CH4PFCalculatedEventsPFContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // VUBTabPage
            // 
            this.VUBTabPage.Controls.Add(this.VUBCalculatedEventsQuantityContent);
            this.VUBTabPage.Location = new System.Drawing.Point(4, 22);
            this.VUBTabPage.Name = "VUBTabPage";
            this.VUBTabPage.Size = new System.Drawing.Size(826, 348);
            this.VUBTabPage.TabIndex = 2;
            this.VUBTabPage.Text = "VUB";
            this.VUBTabPage.UseVisualStyleBackColor = true;
            // 
            // VUBCalculatedEventsQuantityContent
            // 
            this.VUBCalculatedEventsQuantityContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VUBCalculatedEventsQuantityContent.Location = new System.Drawing.Point(0, 0);
            this.VUBCalculatedEventsQuantityContent.Name = "VUBCalculatedEventsQuantityContent";
            this.VUBCalculatedEventsQuantityContent.Size = new System.Drawing.Size(826, 348);
            this.VUBCalculatedEventsQuantityContent.TabIndex = 0;
            this.VUBCalculatedEventsQuantityContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.VUBCalculatedEventsQuantityContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.VUBCalculatedEventsQuantityContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // IUBTabPage
            // 
            this.IUBTabPage.Controls.Add(this.IUBCalculatedEventsQuantityContent);
            this.IUBTabPage.Location = new System.Drawing.Point(4, 22);
            this.IUBTabPage.Name = "IUBTabPage";
            this.IUBTabPage.Size = new System.Drawing.Size(826, 348);
            this.IUBTabPage.TabIndex = 3;
            this.IUBTabPage.Text = "IUB";
            this.IUBTabPage.UseVisualStyleBackColor = true;
            // 
            // IUBCalculatedEventsQuantityContent
            // 
            this.IUBCalculatedEventsQuantityContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IUBCalculatedEventsQuantityContent.Location = new System.Drawing.Point(0, 0);
            this.IUBCalculatedEventsQuantityContent.Name = "IUBCalculatedEventsQuantityContent";
            this.IUBCalculatedEventsQuantityContent.Size = new System.Drawing.Size(826, 348);
            this.IUBCalculatedEventsQuantityContent.TabIndex = 0;
            this.IUBCalculatedEventsQuantityContent.Changed += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventsQuantityContent_Changed);
            this.IUBCalculatedEventsQuantityContent.Update += new PowerView2.Events.Handlers.UpdateCalculatedEventsEventHandler(this.CalculatedEventsQuantityContent_Update);
            this.IUBCalculatedEventsQuantityContent.Display += new PowerView2.Events.Handlers.DisplayCalculatedEventEventHandler(this.CalculatedEventsQuantityContent_Display);
            // 
            // CalculatedEventsContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainTabControl);
            this.Name = "CalculatedEventsContent";
            this.Size = new System.Drawing.Size(854, 444);
            this.MainTabControl.ResumeLayout(false);
            this.THDVTabPage.ResumeLayout(false);
            this.THDITabPage.ResumeLayout(false);
            this.WattTabPage.ResumeLayout(false);
            this.VATabPage.ResumeLayout(false);
            this.VARTabPage.ResumeLayout(false);
            this.PFTabPage.ResumeLayout(false);
            this.CH4WattTabPage.ResumeLayout(false);
            this.CH4VATabPage.ResumeLayout(false);
            this.CH4VARTabPage.ResumeLayout(false);
            this.CH4PFTabPage.ResumeLayout(false);
            this.VUBTabPage.ResumeLayout(false);
            this.IUBTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The designer adds all twelve pages to this control; SetFile later decides which of them
        /// stay.
        /// </summary>
        private TabControl MainTabControl;
        private TabPage THDVTabPage;
        private TabPage THDITabPage;
        private TabPage VUBTabPage;
        private TabPage IUBTabPage;
        private TabPage WattTabPage;
        private TabPage VATabPage;
        private TabPage VARTabPage;
        private TabPage PFTabPage;
        /// <summary>
        /// Declared with concrete classes so the designer can wire their events, and stored through
        /// the interface by Initialize.
        /// </summary>
        private CalculatedEventsQuantityContent THDVCalculatedEventsQuantityContent;
        private CalculatedEventsQuantityContent THDICalculatedEventsQuantityContent;
        private CalculatedEventsQuantityContent VUBCalculatedEventsQuantityContent;
        private CalculatedEventsQuantityContent IUBCalculatedEventsQuantityContent;
        private CalculatedEventsQuantityContent WattCalculatedEventsQuantityContent;
        private CalculatedEventsQuantityContent VACalculatedEventsQuantityContent;
        /// <summary>
        /// The PF contents use a separate class from the other quantity contents, and it also
        /// implements the interface used by QToC.
        /// </summary>
        private CalculatedEventsPFContent PFCalculatedEventsPFContent;
        private CalculatedEventsQuantityContent VARCalculatedEventsQuantityContent;
        /// <summary>
        /// The CH4 pages are handled like the others, with their own codes in SetFile and their own
        /// map entries.
        /// </summary>
        private TabPage CH4WattTabPage;
        private TabPage CH4VATabPage;
        private TabPage CH4VARTabPage;
        private TabPage CH4PFTabPage;
        private CalculatedEventsQuantityContent CH4WattCalculatedEventsQuantityContent;
        private CalculatedEventsQuantityContent CH4VACalculatedEventsQuantityContent;
        private CalculatedEventsQuantityContent CH4VARCalculatedEventsQuantityContent;
        private CalculatedEventsPFContent CH4PFCalculatedEventsPFContent;

        #endregion
    }
}
