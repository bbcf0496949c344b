/*
 * Gives the user one tab per calculated power-quality quantity, each with a "Selected" check box,
 * an event-list control and an Advanced button. Initialize ties each quantity to its widgets
 * through a QTracker kept in Trackers. It also links the widgets through Tag properties so one
 * shared handler can serve all twelve. The CalculatedEvents property turns the check boxes and
 * controls into a selection object and can load one back. Events from the child controls are
 * raised again from this selector, and after a Changed event the visible tabs are rebuilt so only
 * quantities with entries stay shown. SetTabControl and SetFile must be called by the owner to
 * supply the outer tab strip and the data file.
 */
namespace PowerView2.Controls.PQS
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using PowerView2.Calculators;
	using PowerView2.Elements.PQS.Selection;
	using PowerView2.Events.Arguments;
	using PowerView2.Events.Handlers;
	using PowerView2.Forms;
	using PowerView2.Helpers;
	using PowerView2.Tabs;
	using Extensions;

	public partial class PQSCalculatedEventSelector : UserControl
	{
		/// <summary>
		/// Sets the order in which every loop here visits quantities, and so the order in which
		/// SetPages adds tabs back. Each value in it must have a Trackers entry, or the dictionary
		/// lookups in those loops throw KeyNotFoundException.
		/// </summary>
		private static readonly QUANTITY[] Quantities = CalculatedEventHelper.Quantities;

		/// <summary>
		/// Filled once in Initialize with one QTracker per quantity.
		/// </summary>
		private Dictionary<QUANTITY, QTracker> Trackers;

		public event EventHandler TabChanging;

		public event CalculatedEventsChangedEventHandler TabContentChanging;

		public event EventHandler TabChanged;

		public event CalculatedEventsChangedEventHandler TabContentChanged;

		/// <summary>
		/// Outer tab control supplied through SetTabControl. SetTabs searches it for the
		/// calculated-events tab.
		/// </summary>
		private TabControl TabControl;

		/// <summary>
		/// Holds the file last passed to SetFile.
		/// </summary>
		private FileBase File;

		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public PQSCalculatedEventSelection CalculatedEvents
		{
			// Builds a new selection on each read. A group counts as checked only if its box is
			// ticked and its control has at least one entry, so a ticked but empty quantity reads
			// as unchecked.
			get
			{
				TabPage TagPage;
				CheckBox CheckBox;
				PQSCalculatedEventControl CalculatedEventControl;

				PQSCalculatedEventSelection.Entry[] Entries;

				PQSCalculatedEventSelection.Group Group;

				Dictionary<QUANTITY, PQSCalculatedEventSelection.Group> GroupsDictionary = new Dictionary<QUANTITY, PQSCalculatedEventSelection.Group>();

				foreach (QUANTITY CalculatedQuantity in Quantities)
				{
					QTracker Tracker = Trackers[CalculatedQuantity];

					TagPage = Tracker.TagPage;
					CheckBox = Tracker.CheckBox;
					CalculatedEventControl = Tracker.CalculatedEventControl;

					Entries = CalculatedEventControl.Entries;

					Group = new PQSCalculatedEventSelection.Group
					(
						(CheckBox.Checked && Entries.Length != 0), 
						TagPage.Text, 
						CalculatedEventControl.GetThresholdLines(),
						CalculatedEventControl.GetEventLines(),
						CalculatedEventControl.Entries
					);

					GroupsDictionary.Add(CalculatedQuantity, Group);
				}

				return new PQSCalculatedEventSelection(GroupsDictionary);
			}

			// Throws if value is null or its Groups lack any quantity in Quantities.
			set
			{
				CheckBox CheckBox;
				PQSCalculatedEventControl CalculatedEventControl;
				PQSCalculatedEventSelection.Entry[] Entries;

				PQSCalculatedEventSelection.Group Group;

				Dictionary<QUANTITY, PQSCalculatedEventSelection.Group> GroupsDictionary = value.Groups;

				foreach (QUANTITY CalculatedQuantity in Quantities)
				{
					QTracker Tracker = Trackers[CalculatedQuantity];

					CheckBox = Tracker.CheckBox;
					CalculatedEventControl = Tracker.CalculatedEventControl;

					Entries = CalculatedEventControl.Entries;

					Group = GroupsDictionary[CalculatedQuantity];

					// The check state is computed from the entries the control holds before the
					// assignment below replaces them with the group's entries.
					CheckBox.Checked = Group.Checked && Entries.Length != 0;

					CalculatedEventControl.Entries = Group.Entries;				
				}
			}
		}

		/// <summary>
		/// True as soon as any one quantity's control has entries. The loop still visits every
		/// quantity.
		/// </summary>
		public bool HasEvents
		{ 
			get
			{
				bool HasEvents = false;
				foreach(QUANTITY CalculatedQuantity in Quantities)
				{
					if(Trackers[CalculatedQuantity].CalculatedEventControl.Entries.Length != 0) HasEvents = true;
				}
				return HasEvents ;
			}
		}

		public PQSCalculatedEventSelector()
		{
			// InitializeComponent must run first, because Initialize reads the designer-created
			// fields.
			InitializeComponent();
			Initialize();
		}

		private void Initialize()
		{
			Trackers = new Dictionary<QUANTITY,QTracker>();
			// Each quantity gets its own AdvancedForm, so the forms' Tag links below stay
			// one-to-one.
			Trackers.Add(QUANTITY.THDV, new QTracker(THDVTabPage, THDVCheckBox, THDVAdvancedButton, THDVPQSCalculatedEventControl, new AdvancedForm()));
			Trackers.Add(QUANTITY.THDI, new QTracker(THDITabPage, THDICheckBox, THDIAdvancedButton, THDIPQSCalculatedEventControl, new AdvancedForm()));
			Trackers.Add(QUANTITY.WATTS, new QTracker(WattTabPage, WattCheckBox, WattAdvancedButton, WattPQSCalculatedEventControl, new AdvancedForm()));
			Trackers.Add(QUANTITY.VA, new QTracker(VATabPage, VACheckBox, VAAdvancedButton, VAPQSCalculatedEventControl, new AdvancedForm()));
			Trackers.Add(QUANTITY.VAR, new QTracker(VARTabPage, VARCheckBox, VARAdvancedButton, VARPQSCalculatedEventControl, new AdvancedForm()));
			Trackers.Add(QUANTITY.POWER_FACTOR, new QTracker(PFTabPage, PFCheckBox, PFAdvancedButton, PFPQSCalculatedEventControl, new AdvancedForm()));
			Trackers.Add(QUANTITY.WATTS_CH4, new QTracker(CH4WattTabPage, CH4WattCheckBox, CH4WattAdvancedButton, CH4WattPQSCalculatedEventControl, new AdvancedForm()));
			Trackers.Add(QUANTITY.VA_CH4, new QTracker(CH4VATabPage, CH4VACheckBox, CH4VAAdvancedButton, CH4VAPQSCalculatedEventControl, new AdvancedForm()));
			Trackers.Add(QUANTITY.VAR_CH4, new QTracker(CH4VARTabPage, CH4VARCheckBox, CH4VARAdvancedButton, CH4VARPQSCalculatedEventControl, new AdvancedForm()));
			Trackers.Add(QUANTITY.PF_CH4, new QTracker(CH4PFTabPage, CH4PFCheckBox, CH4PFAdvancedButton, CH4PFPQSCalculatedEventControl, new AdvancedForm()));
			Trackers.Add(QUANTITY.UNBAL_V, new QTracker(VUBTabPage, VUBCheckBox, VUBAdvancedButton, VUBPQSCalculatedEventControl, new AdvancedForm()));
			Trackers.Add(QUANTITY.UNBAL_I, new QTracker(IUBTabPage, IUBCheckBox, IUBAdvancedButton, IUBPQSCalculatedEventControl, new AdvancedForm()));

			MainTabControl.SizeMode = TabSizeMode.Fixed;
			// Fixed sizing makes every tab header the size TabSizeCalculator returns for the full
			// set of pages.
			MainTabControl.ItemSize = TabSizeCalculator.Calculate(MainTabControl.TabPages.Cast<TabPage>().ToArray());

			// Right-aligns the button with the THDV control. For example, Right 632, width 75 and
			// right margin 3 give X = 554. Point is a value type, so every button gets its own
			// copy.
			Point Location = new Point(THDVPQSCalculatedEventControl.Right - THDVAdvancedButton.Width - THDVAdvancedButton.Margin.Right, THDVAdvancedButton.Location.Y);

			THDVAdvancedButton.Location = Location;
			THDIAdvancedButton.Location = Location;
			WattAdvancedButton.Location = Location;
			VAAdvancedButton.Location = Location;
			VARAdvancedButton.Location = Location;
			PFAdvancedButton.Location = Location;
			CH4WattAdvancedButton.Location = Location;
			CH4VAAdvancedButton.Location = Location;
			CH4VARAdvancedButton.Location = Location;
			CH4PFAdvancedButton.Location = Location;
			VUBAdvancedButton.Location = Location;
			IUBAdvancedButton.Location = Location;

			foreach (QUANTITY CalculatedQuantity in Quantities)
			{
				QTracker Tracker = Trackers[CalculatedQuantity];

				Button Button = Tracker.Button;
				AdvancedForm AdvancedForm = Tracker.AdvancedForm;
				PQSCalculatedEventControl CalculatedEventControl = Tracker.CalculatedEventControl;

				// The click and Advanced handlers below cast these Tag values back. Button leads
				// to its form, the form to its control, and the control to its tracker.
				Button.Tag = AdvancedForm;

				AdvancedForm.Tag = CalculatedEventControl;

				CalculatedEventControl.Tag = Tracker;
				CalculatedEventControl.SetQuantity(CalculatedQuantity);
				
				SetAdvancedHandlers(AdvancedForm);
			}

			// The part of the tab control taken up by headers and borders, found as the outer size
			// minus the page display area.
			Size DifferentialSize = MainTabControl.Size - MainTabControl.DisplayRectangle.Size;

			// Uses the control's left offset as the margin on the right and bottom too. The tab
			// control's display area then fits the control with even spacing.
			MainTabControl.Size = new Size
			(
				THDVPQSCalculatedEventControl.Right + THDVPQSCalculatedEventControl.Left + DifferentialSize.Width, 
				THDVPQSCalculatedEventControl.Bottom + THDVPQSCalculatedEventControl.Left + DifferentialSize.Height
			);
		}

		/// <summary>
		/// Every form gets the same handlers. Each handler finds its target control through the
		/// sending form's Tag.
		/// </summary>
		private void SetAdvancedHandlers(AdvancedForm TheAdvancedForm)
		{
			TheAdvancedForm.CheckAll += AdvancedForm_CheckAll;
			TheAdvancedForm.UncheckAll += AdvancedForm_UncheckAll;
			TheAdvancedForm.UncheckDuplicate += AdvancedForm_UncheckDuplicate;
			TheAdvancedForm.ShowUnchecked += AdvancedForm_ShowUnchecked;
			TheAdvancedForm.HideUnchecked += AdvancedForm_HideUnchecked;
		}

		/// <summary>
		/// Shows only tabs whose control has entries, in Quantities order, and ticks exactly those
		/// tabs. This replaces any ticks the user set. If no control has entries, the tab control
		/// is left with no pages. Cleared pages remain in their trackers and can be added again.
		/// </summary>
		private void SetPages()
		{
			MainTabControl.TabPages.Clear();
			foreach (QUANTITY CalculatedQuantity in Quantities)
			{
				QTracker Tracker = Trackers[CalculatedQuantity];

				TabPage TagPage = Tracker.TagPage;
				CheckBox CheckBox = Tracker.CheckBox;
				PQSCalculatedEventSelection.Entry[] Entries = Tracker.CalculatedEventControl.Entries;

				if (Entries.Length != 0)
				{
					MainTabControl.TabPages.Add(TagPage);
				}

				CheckBox.Checked = (Entries.Length) != 0;
			}
		}

		private void SetTabs()
		{
			// Array.Find returns null if no MyTab reports CALCULATED_EVENTS, and that null is
			// passed to every control. TabControl must already be set through SetTabControl.
			CalculatedEventsTab AssociatedTab = (CalculatedEventsTab)Array.Find(TabControl.TabPages.Cast<TabPage>().ToArray().Where(TabPage => TabPage is MyTab).Cast<MyTab>().ToArray(), (MyTab Tab) => { return Tab.GetTabType() == TabType.CALCULATED_EVENTS;  });

			foreach(QUANTITY CalculatedQuantity in Quantities)
			{
				Trackers[CalculatedQuantity].CalculatedEventControl.SetTab(AssociatedTab);
			}
		}

		/// <summary>
		/// Raises the event with this selector as sender, replacing the child control that sent it.
		/// </summary>
		protected virtual void OnTabChanging(EventArgs e)
		{
			if (TabChanging != null)
			{
				TabChanging(this, e);
			}
		}

		protected virtual void OnTabContentChanging(CalculatedEventsChangedEventArgs e)
		{
			if (TabContentChanging != null)
			{
				TabContentChanging(this, e);
			}
		}

		protected virtual void OnTabChanged(EventArgs e)
		{
			if (TabChanged != null)
			{
				TabChanged(this, e);
			}
		}

		protected virtual void OnTabContentChanged(CalculatedEventsChangedEventArgs e)
		{
			if (TabContentChanged != null)
			{
				TabContentChanged(this, e);
			}
		}

		/// <summary>
		/// Handlers are added to whichever control is passed. The outer tab strip's add and remove
		/// events keep the controls' associated tab current.
		/// </summary>
		public void SetTabControl(TabControl TheTabControl)
		{
			TabControl = TheTabControl;
			
			TabControl.ControlAdded += TabControl_ControlAdded;
			TabControl.ControlRemoved += TabControl_ControlRemoved;
		}

		public void SetFile(FileBase TheFile)
		{
			File = TheFile;

			// Pages are rebuilt from the entries the controls hold at this point, before each
			// control is handed the file.
			SetPages();

			foreach (QUANTITY CalculatedQuantity in Quantities)
			{
				Trackers[CalculatedQuantity].CalculatedEventControl.SetFile(TheFile);
			}
		}

		public void ResetSelectedIndex()
		{
			// The guard is needed because SetPages can leave the tab control with no pages.
			if (MainTabControl.TabPages.Count > 0)
			{
				MainTabControl.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Opens the quantity's own AdvancedForm as a modal dialog, found through the button's Tag.
		/// </summary>
		private void AdvancedButton_Click(object sender, EventArgs e)
		{
			((AdvancedForm)((Button)sender).Tag).ShowDialog();
		}

		private void AdvancedForm_CheckAll(object sender, EventArgs e)
		{
			((PQSCalculatedEventControl)((AdvancedForm)sender).Tag).CheckAll();
		}

		private void AdvancedForm_UncheckAll(object sender, EventArgs e)
		{
			((PQSCalculatedEventControl)((AdvancedForm)sender).Tag).UncheckAll();
		}

		private void AdvancedForm_UncheckDuplicate(object sender, EventArgs e)
		{
			((PQSCalculatedEventControl)((AdvancedForm)sender).Tag).UncheckDuplicate();
		}

		private void AdvancedForm_ShowUnchecked(object sender, EventArgs e)
		{
			((PQSCalculatedEventControl)((AdvancedForm)sender).Tag).ShowUnchecked();
		}

		private void AdvancedForm_HideUnchecked(object sender, EventArgs e)
		{
			((PQSCalculatedEventControl)((AdvancedForm)sender).Tag).HideUnchecked();
		}

		private void TabControl_ControlAdded(object sender, ControlEventArgs e)
		{
			SetTabs();
		}

		private void TabControl_ControlRemoved(object sender, ControlEventArgs e)
		{
			// Queued with BeginInvoke, so SetTabs runs on the UI thread after this removal handler
			// has returned. The added-control case above runs at once.
			TabControl.BeginInvoke(new MethodInvoker(SetTabs));
		}

		private void CalculatedEventControl_TabChanging(object sender, EventArgs e)
		{
			OnTabChanging(e);
		}

		private void CalculatedEventControl_TabContentChanging(object sender, CalculatedEventsChangedEventArgs e)
		{
			OnTabContentChanging(e);
		}

		private void CalculatedEventControl_TabChanged(object sender, EventArgs e)
		{
			// Tabs are rebuilt before listeners are told, so they see a tab set that already
			// matches the new entries.
			SetPages();
			OnTabChanged(e);
		}

		private void CalculatedEventControl_TabContentChanged(object sender, CalculatedEventsChangedEventArgs e)
		{
			SetPages();
			OnTabContentChanged(e);
		}

		/// <summary>
		/// Bundles the widgets and dialog for one quantity. They are set once in the constructor
		/// and only read afterward.
		/// </summary>
		private class QTracker
		{
			public TabPage TagPage { get; private set; }
			public CheckBox CheckBox { get; private set; }
			public Button Button { get; private set; }
			public PQSCalculatedEventControl CalculatedEventControl { get; private set; }
			public AdvancedForm AdvancedForm { get; private set; }

			public QTracker(TabPage TheTagPage, CheckBox TheCheckBox, Button TheButton, PQSCalculatedEventControl TheCalculatedEventControl, AdvancedForm TheAdvancedForm)
			{
				TagPage = TheTagPage;
				CheckBox = TheCheckBox;
				Button = TheButton;
				CalculatedEventControl = TheCalculatedEventControl;
				AdvancedForm = TheAdvancedForm;
			}
		}
	}
}
