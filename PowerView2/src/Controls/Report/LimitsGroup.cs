/*
 * A user control shows nineteen quantity rows inside one group box, each row a check box with a
 * min and a max number box. The ReportForm constructor builds parallel arrays over those rows and
 * keeps the parent form. Init may then disable and hide some rows by file type. SetDefaults uses
 * the parent's qtable to tick and fill the rows that match two given quantities, and GetQuantities
 * reads every enabled, ticked row back as a flat QuantityUUID list that starts with a LIMITS
 * marker. The All On/Off button sets every row's check box to one shared state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PQProFramework.Data.Info;

namespace PowerView2.Controls.Report
{
	public class LimitsGroup : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Source of qtable, which SetDefaults uses to map a control's Name to a QuantityUUID; it
		/// is set only by the ReportForm constructor.
		/// </summary>
		private ReportForm m_Parent;
		private System.Windows.Forms.GroupBox limitGroup;
		/// <summary>
		/// Indexed 0 to 18 in the order the constructor lists them, and GetQuantities emits
		/// selected rows in that same order.
		/// </summary>
		private CheckBox[] m_Boxes;
		private NumberTextBox[] m_Mins;
		private NumberTextBox[] m_Maxes;
		/// <summary>
		/// The state the All On/Off button last applied to every box; false until the first click.
		/// </summary>
		private bool m_AllOn;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private NumberTextBox IUBmax;
		private NumberTextBox PLTmax;
		private NumberTextBox TIFmax;
		private NumberTextBox IUBmin;
		private NumberTextBox PLTmin;
		private NumberTextBox TIFmin;
		private NumberTextBox VUBmax;
		private NumberTextBox PSTmax;
		private NumberTextBox ITmax;
		private NumberTextBox VUBmin;
		private NumberTextBox PSTmin;
		private NumberTextBox ITmin;
		private NumberTextBox FRQmax;
		private NumberTextBox TDDmax;
		private NumberTextBox FRQmin;
		private NumberTextBox TDDmin;
		private NumberTextBox PFmax;
		private NumberTextBox IDCmax;
		private NumberTextBox PFmin;
		private NumberTextBox IDCmin;
		private NumberTextBox VARmax;
		private NumberTextBox VDCmax;
		private NumberTextBox VARmin;
		private NumberTextBox VDCmin;
		private NumberTextBox THDImax;
		private NumberTextBox VAmax;
		private NumberTextBox IACmax;
		private NumberTextBox THDImin;
		private NumberTextBox VAmin;
		private NumberTextBox IACmin;
		private NumberTextBox THDVmax;
		private NumberTextBox THDVmin;
		private NumberTextBox WATTmax;
		private NumberTextBox WATTmin;
		private NumberTextBox VACmax;
		private NumberTextBox VACmin;
		private System.Windows.Forms.Button allOnOffButton;
		private System.Windows.Forms.CheckBox IUB;
		private System.Windows.Forms.CheckBox PLT;
		private System.Windows.Forms.CheckBox PST;
		private System.Windows.Forms.CheckBox VAR;
		private System.Windows.Forms.CheckBox TIF;
		private System.Windows.Forms.CheckBox IT;
		private System.Windows.Forms.CheckBox TDD;
		private System.Windows.Forms.CheckBox WATT;
		private System.Windows.Forms.CheckBox THDI;
		private System.Windows.Forms.CheckBox VUB;
		private System.Windows.Forms.CheckBox THDV;
		private System.Windows.Forms.CheckBox FRQ;
		private System.Windows.Forms.CheckBox VA;
		private System.Windows.Forms.CheckBox PF;
		private System.Windows.Forms.CheckBox IDC;
		private System.Windows.Forms.CheckBox IAC;
		private System.Windows.Forms.CheckBox VDC;
		private System.Windows.Forms.CheckBox VAC;
		private NumberTextBox WATTDCmax;
		private NumberTextBox WATTDCmin;
		private System.Windows.Forms.CheckBox WATTDC;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This constructor leaves m_Parent and the row arrays unset, so SetDefaults, GetQuantities
		/// and the All On/Off button need the ReportForm constructor.
		/// </summary>
		public LimitsGroup()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public LimitsGroup(ReportForm parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_Parent = parent;
			// The three arrays are parallel: index i in m_Boxes, m_Mins and m_Maxes must be the
			// same quantity, because GetQuantities pairs them by index. Add or reorder rows in all
			// three together.
			m_Boxes = new CheckBox[]{VAC, IAC, VDC, IDC, WATT, WATTDC, VA, VAR, PF, FRQ, THDV, THDI, VUB, IUB, TDD, TIF, IT, PST, PLT};
			m_Mins = new NumberTextBox[]{VACmin, IACmin, VDCmin, IDCmin, WATTmin, WATTDCmin, VAmin, VARmin, PFmin, FRQmin, THDVmin, THDImin, VUBmin, IUBmin, TDDmin, TIFmin, ITmin, PSTmin, PLTmin};
			m_Maxes = new NumberTextBox[]{VACmax, IACmax, VDCmax, IDCmax, WATTmax, WATTDCmax, VAmax, VARmax, PFmax, FRQmax, THDVmax, THDImax, VUBmax, IUBmax, TDDmax, TIFmax, ITmax, PSTmax, PLTmax};

		}

		/// <summary>
		/// Only EVTABLE and TDTABLE files change the panel. For those, the DC voltage, DC current,
		/// IT, TIF, PST and PLT rows are both disabled and hidden. Disabling is what removes them
		/// from GetQuantities. Any other file type leaves all rows as they are.
		/// </summary>
		public void Init(PQProFramework.Data.Info.FileType fileType)
		{
			// Init only ever disables and hides, so a later call with another file type does not
			// bring these rows back.
			if(fileType ==  PQProFramework.Data.Info.FileType.EVTABLE || 
				fileType ==  PQProFramework.Data.Info.FileType.TDTABLE)
			{
				this.VDC.Enabled    = false;
				this.IDC.Enabled    = false;
				this.IT.Enabled     = false;
				this.TIF.Enabled    = false;
				this.PST.Enabled    = false;
				this.PLT.Enabled    = false;
				this.VDCmin.Enabled = false;
				this.IDCmin.Enabled = false;
				this.ITmin.Enabled  = false;
				this.TIFmin.Enabled = false;
				this.PSTmin.Enabled = false;
				this.PLTmin.Enabled = false;
				this.VDCmax.Enabled = false;
				this.IDCmax.Enabled = false;
				this.ITmax.Enabled  = false;
				this.TIFmax.Enabled = false;
				this.PSTmax.Enabled = false;
				this.PLTmax.Enabled = false;
				this.VDC.Visible    = false;
				this.IDC.Visible    = false;
				this.IT.Visible     = false;
				this.TIF.Visible    = false;
				this.PST.Visible    = false;
				this.PLT.Visible    = false;
				this.VDCmin.Visible = false;
				this.IDCmin.Visible = false;
				this.ITmin.Visible  = false;
				this.TIFmin.Visible = false;
				this.PSTmin.Visible = false;
				this.PLTmin.Visible = false;
				this.VDCmax.Visible = false;
				this.IDCmax.Visible = false;
				this.ITmax.Visible  = false;
				this.TIFmax.Visible = false;
				this.PSTmax.Visible = false;
				this.PLTmax.Visible = false;
			}
		}

		/// <summary>
		/// regions holds four values: [0] and [1] are the min and max for left, [2] and [3] for
		/// right. A pair that is both zero is skipped, so no row is ticked for that side.
		/// </summary>
		public void SetDefaults(QuantityUUID left, QuantityUUID right, double [] regions)
		{
			// Controls are looked up by Name; Hashtable.Add throws if two controls share a name.
			System.Collections.Hashtable table = new System.Collections.Hashtable();
			// This first pass indexes every child of the group, labels and the button included, so
			// the second pass can reach a row's min and max boxes by name.
			foreach(Control tempControl in this.limitGroup.Controls)
			{
				table.Add(tempControl.Name, tempControl);
			}
			foreach(Control tempControl in this.limitGroup.Controls)
			{
				// Every child is looked up in qtable, not just check boxes. The CheckBox cast
				// below is reached only for a control whose entry equals left or right. The
				// min/max lookup needs that quantity's ToString to equal the control's base name,
				// e.g. "VAC" finds "VACmin" and "VACmax".
				QuantityUUID tempUUID = (QuantityUUID)m_Parent.qtable[tempControl.Name];
				// When a side applies, its quantity's box is ticked and its limits are written
				// with three decimals, e.g. 2.5 becomes "2.500".
				if( regions[0] != 0 || regions[1] != 0 )
					if( left.Equals(tempUUID))
					{
						((CheckBox)tempControl).Checked = true;
						((NumberTextBox)table[tempUUID.ToString() + "min"]).Text = regions[0].ToString("0.000");
						((NumberTextBox)table[tempUUID.ToString() + "max"]).Text = regions[1].ToString("0.000");
					}
				// The right side is handled after the left, so when both name the same quantity
				// the right values win: regions {1, 2, 3, 4} leaves min "3.000" and max "4.000".
				// regions must hold four entries, because indexes 0 and 2 are read for every
				// control.
				if( regions[2] != 0 || regions[3] != 0 )
					if( right.Equals(tempUUID))
					{
						((CheckBox)tempControl).Checked = true;
						((NumberTextBox)table[tempUUID.ToString() + "min"]).Text = regions[2].ToString("0.000");
						((NumberTextBox)table[tempUUID.ToString() + "max"]).Text = regions[3].ToString("0.000");
					}
			}
		}

		/// <summary>
		/// Returns a LIMITS marker followed by one triple per selected row: the check box name,
		/// then the min text, then the max text. If nothing is selected, the list holds only the
		/// marker.
		/// </summary>
		public System.Collections.Generic.List<QuantityUUID> GetQuantities()
		{
			System.Collections.Generic.List<QuantityUUID> list = new System.Collections.Generic.List<QuantityUUID>();
			// The marker is added before the loop, so it is first in every returned list.
			list.Add(new QuantityUUID(QUANTITY.LIMITS));
			for(int i = 0; i < m_Boxes.Length; i++)
			{
				// A row counts only when it is both enabled and checked, so rows disabled by Init
				// are left out even if they are still ticked.
				if(m_Boxes[i].Enabled && m_Boxes[i].Checked)
				{
					// The check box Name, e.g. "VAC", identifies the row. Ticking VAC and PF
					// yields seven entries: the marker, then the VAC triple, then the PF triple,
					// in array order rather than the order the boxes were ticked.
					list.Add(new QuantityUUID(m_Boxes[i].Name));
					// The min and max are passed as raw text, not parsed numbers.
					list.Add(new QuantityUUID(m_Mins[i].Text));
					list.Add(new QuantityUUID(m_Maxes[i].Text));
				}
			}
			return list;
		}

		/// <summary>
		/// This handler is wired to the button's Click in InitializeComponent and works over
		/// m_Boxes, so it needs the arrays the ReportForm constructor builds.
		/// </summary>
		private void allOnOffButton_Click(object sender, System.EventArgs e)
		{
			// m_AllOn starts false, so the first click ticks every box. It is not updated by
			// manual ticks, so a click may set the boxes to the same state they already show.
			m_AllOn = !m_AllOn;
			foreach(CheckBox box in m_Boxes)
			{
				// Hidden and disabled boxes are toggled too; GetQuantities still ignores them.
				box.Checked = m_AllOn;
			}
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components and can be null when the designer added
			// none, so it is disposed only when present and only on an explicit dispose.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			// The base call disposes the child controls, limitGroup and the rows inside it
			// included.
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.limitGroup = new System.Windows.Forms.GroupBox();
			this.WATTDCmax = new PowerView2.NumberTextBox();
			this.WATTDCmin = new PowerView2.NumberTextBox();
			this.WATTDC = new System.Windows.Forms.CheckBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.IUBmax = new PowerView2.NumberTextBox();
			this.PLTmax = new PowerView2.NumberTextBox();
			this.TIFmax = new PowerView2.NumberTextBox();
			this.IUBmin = new PowerView2.NumberTextBox();
			this.PLTmin = new PowerView2.NumberTextBox();
			this.TIFmin = new PowerView2.NumberTextBox();
			this.VUBmax = new PowerView2.NumberTextBox();
			this.PSTmax = new PowerView2.NumberTextBox();
			this.ITmax = new PowerView2.NumberTextBox();
			this.VUBmin = new PowerView2.NumberTextBox();
			this.PSTmin = new PowerView2.NumberTextBox();
			this.ITmin = new PowerView2.NumberTextBox();
			this.FRQmax = new PowerView2.NumberTextBox();
			this.TDDmax = new PowerView2.NumberTextBox();
			this.FRQmin = new PowerView2.NumberTextBox();
			this.TDDmin = new PowerView2.NumberTextBox();
			this.PFmax = new PowerView2.NumberTextBox();
			this.IDCmax = new PowerView2.NumberTextBox();
			this.PFmin = new PowerView2.NumberTextBox();
			this.IDCmin = new PowerView2.NumberTextBox();
			this.VARmax = new PowerView2.NumberTextBox();
			this.VDCmax = new PowerView2.NumberTextBox();
			this.VARmin = new PowerView2.NumberTextBox();
			this.VDCmin = new PowerView2.NumberTextBox();
			this.THDImax = new PowerView2.NumberTextBox();
			this.VAmax = new PowerView2.NumberTextBox();
			this.IACmax = new PowerView2.NumberTextBox();
			this.THDImin = new PowerView2.NumberTextBox();
			this.VAmin = new PowerView2.NumberTextBox();
			this.IACmin = new PowerView2.NumberTextBox();
			this.THDVmax = new PowerView2.NumberTextBox();
			this.THDVmin = new PowerView2.NumberTextBox();
			this.WATTmax = new PowerView2.NumberTextBox();
			this.WATTmin = new PowerView2.NumberTextBox();
			this.VACmax = new PowerView2.NumberTextBox();
			this.VACmin = new PowerView2.NumberTextBox();
			this.allOnOffButton = new System.Windows.Forms.Button();
			this.IUB = new System.Windows.Forms.CheckBox();
			this.PLT = new System.Windows.Forms.CheckBox();
			this.PST = new System.Windows.Forms.CheckBox();
			this.VAR = new System.Windows.Forms.CheckBox();
			this.TIF = new System.Windows.Forms.CheckBox();
			this.IT = new System.Windows.Forms.CheckBox();
			this.TDD = new System.Windows.Forms.CheckBox();
			this.WATT = new System.Windows.Forms.CheckBox();
			this.THDI = new System.Windows.Forms.CheckBox();
			this.VUB = new System.Windows.Forms.CheckBox();
			this.THDV = new System.Windows.Forms.CheckBox();
			this.FRQ = new System.Windows.Forms.CheckBox();
			this.VA = new System.Windows.Forms.CheckBox();
			this.PF = new System.Windows.Forms.CheckBox();
			this.IDC = new System.Windows.Forms.CheckBox();
			this.IAC = new System.Windows.Forms.CheckBox();
			this.VDC = new System.Windows.Forms.CheckBox();
			this.VAC = new System.Windows.Forms.CheckBox();
			this.limitGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// limitGroup
			// 
			this.limitGroup.Controls.Add(this.WATTDCmax);
			this.limitGroup.Controls.Add(this.WATTDCmin);
			this.limitGroup.Controls.Add(this.WATTDC);
			this.limitGroup.Controls.Add(this.label14);
			this.limitGroup.Controls.Add(this.label13);
			this.limitGroup.Controls.Add(this.label6);
			this.limitGroup.Controls.Add(this.label5);
			this.limitGroup.Controls.Add(this.IUBmax);
			this.limitGroup.Controls.Add(this.PLTmax);
			this.limitGroup.Controls.Add(this.TIFmax);
			this.limitGroup.Controls.Add(this.IUBmin);
			this.limitGroup.Controls.Add(this.PLTmin);
			this.limitGroup.Controls.Add(this.TIFmin);
			this.limitGroup.Controls.Add(this.VUBmax);
			this.limitGroup.Controls.Add(this.PSTmax);
			this.limitGroup.Controls.Add(this.ITmax);
			this.limitGroup.Controls.Add(this.VUBmin);
			this.limitGroup.Controls.Add(this.PSTmin);
			this.limitGroup.Controls.Add(this.ITmin);
			this.limitGroup.Controls.Add(this.FRQmax);
			this.limitGroup.Controls.Add(this.TDDmax);
			this.limitGroup.Controls.Add(this.FRQmin);
			this.limitGroup.Controls.Add(this.TDDmin);
			this.limitGroup.Controls.Add(this.PFmax);
			this.limitGroup.Controls.Add(this.IDCmax);
			this.limitGroup.Controls.Add(this.PFmin);
			this.limitGroup.Controls.Add(this.IDCmin);
			this.limitGroup.Controls.Add(this.VARmax);
			this.limitGroup.Controls.Add(this.VDCmax);
			this.limitGroup.Controls.Add(this.VARmin);
			this.limitGroup.Controls.Add(this.VDCmin);
			this.limitGroup.Controls.Add(this.THDImax);
			this.limitGroup.Controls.Add(this.VAmax);
			this.limitGroup.Controls.Add(this.IACmax);
			this.limitGroup.Controls.Add(this.THDImin);
			this.limitGroup.Controls.Add(this.VAmin);
			this.limitGroup.Controls.Add(this.IACmin);
			this.limitGroup.Controls.Add(this.THDVmax);
			this.limitGroup.Controls.Add(this.THDVmin);
			this.limitGroup.Controls.Add(this.WATTmax);
			this.limitGroup.Controls.Add(this.WATTmin);
			this.limitGroup.Controls.Add(this.VACmax);
			this.limitGroup.Controls.Add(this.VACmin);
			this.limitGroup.Controls.Add(this.allOnOffButton);
			this.limitGroup.Controls.Add(this.IUB);
			this.limitGroup.Controls.Add(this.PLT);
			this.limitGroup.Controls.Add(this.PST);
			this.limitGroup.Controls.Add(this.VAR);
			this.limitGroup.Controls.Add(this.TIF);
			this.limitGroup.Controls.Add(this.IT);
			this.limitGroup.Controls.Add(this.TDD);
			this.limitGroup.Controls.Add(this.WATT);
			this.limitGroup.Controls.Add(this.THDI);
			this.limitGroup.Controls.Add(this.VUB);
			this.limitGroup.Controls.Add(this.THDV);
			this.limitGroup.Controls.Add(this.FRQ);
			this.limitGroup.Controls.Add(this.VA);
			this.limitGroup.Controls.Add(this.PF);
			this.limitGroup.Controls.Add(this.IDC);
			this.limitGroup.Controls.Add(this.IAC);
			this.limitGroup.Controls.Add(this.VDC);
			this.limitGroup.Controls.Add(this.VAC);
			this.limitGroup.Location = new System.Drawing.Point(0, 0);
			this.limitGroup.Margin = new System.Windows.Forms.Padding(0);
			this.limitGroup.Name = "limitGroup";
			this.limitGroup.Size = new System.Drawing.Size(471, 271);
			this.limitGroup.TabIndex = 0;
			this.limitGroup.TabStop = false;
			this.limitGroup.Tag = "6,10,15,5,5,15,5,5,16,2";
			this.limitGroup.Text = "Limits";
			// 
			// WATTDCmax
			// 
			this.WATTDCmax.Location = new System.Drawing.Point(395, 36);
			this.WATTDCmax.Name = "WATTDCmax";
			this.WATTDCmax.Size = new System.Drawing.Size(49, 20);
			this.WATTDCmax.TabIndex = 36;
			this.WATTDCmax.Tag = "5,1";
			this.WATTDCmax.Text = "0.0";
			this.WATTDCmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// WATTDCmin
			// 
			this.WATTDCmin.Location = new System.Drawing.Point(340, 36);
			this.WATTDCmin.Name = "WATTDCmin";
			this.WATTDCmin.Size = new System.Drawing.Size(49, 20);
			this.WATTDCmin.TabIndex = 35;
			this.WATTDCmin.Tag = "4,1";
			this.WATTDCmin.Text = "0.0";
			this.WATTDCmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// WATTDC
			// 
			this.WATTDC.AutoSize = true;
			this.WATTDC.Location = new System.Drawing.Point(247, 39);
			this.WATTDC.Name = "WATTDC";
			this.WATTDC.Size = new System.Drawing.Size(72, 17);
			this.WATTDC.TabIndex = 34;
			this.WATTDC.Tag = "3,1";
			this.WATTDC.Text = "Watts DC";
			this.WATTDC.UseVisualStyleBackColor = true;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(395, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(49, 17);
			this.label14.TabIndex = 3;
			this.label14.Tag = "5,0";
			this.label14.Text = "Max";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(340, 16);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(49, 17);
			this.label13.TabIndex = 2;
			this.label13.Tag = "4,0";
			this.label13.Text = "Min";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(167, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(49, 17);
			this.label6.TabIndex = 1;
			this.label6.Tag = "2,0";
			this.label6.Text = "Max";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(112, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(49, 17);
			this.label5.TabIndex = 0;
			this.label5.Tag = "1,0";
			this.label5.Text = "Min";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// IUBmax
			// 
			this.IUBmax.Location = new System.Drawing.Point(395, 212);
			this.IUBmax.Name = "IUBmax";
			this.IUBmax.Size = new System.Drawing.Size(49, 20);
			this.IUBmax.TabIndex = 60;
			this.IUBmax.Tag = "5,9";
			this.IUBmax.Text = "0.0";
			this.IUBmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// PLTmax
			// 
			this.PLTmax.Location = new System.Drawing.Point(395, 168);
			this.PLTmax.Name = "PLTmax";
			this.PLTmax.Size = new System.Drawing.Size(49, 20);
			this.PLTmax.TabIndex = 54;
			this.PLTmax.Tag = "5,7";
			this.PLTmax.Text = "0.0";
			this.PLTmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TIFmax
			// 
			this.TIFmax.Location = new System.Drawing.Point(167, 168);
			this.TIFmax.Name = "TIFmax";
			this.TIFmax.Size = new System.Drawing.Size(49, 20);
			this.TIFmax.TabIndex = 24;
			this.TIFmax.Tag = "2,7";
			this.TIFmax.Text = "0.0";
			this.TIFmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// IUBmin
			// 
			this.IUBmin.Location = new System.Drawing.Point(340, 212);
			this.IUBmin.Name = "IUBmin";
			this.IUBmin.Size = new System.Drawing.Size(49, 20);
			this.IUBmin.TabIndex = 59;
			this.IUBmin.Tag = "4,9";
			this.IUBmin.Text = "0.0";
			this.IUBmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// PLTmin
			// 
			this.PLTmin.Location = new System.Drawing.Point(340, 168);
			this.PLTmin.Name = "PLTmin";
			this.PLTmin.Size = new System.Drawing.Size(49, 20);
			this.PLTmin.TabIndex = 53;
			this.PLTmin.Tag = "4,7";
			this.PLTmin.Text = "0.0";
			this.PLTmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TIFmin
			// 
			this.TIFmin.Location = new System.Drawing.Point(112, 168);
			this.TIFmin.Name = "TIFmin";
			this.TIFmin.Size = new System.Drawing.Size(49, 20);
			this.TIFmin.TabIndex = 23;
			this.TIFmin.Tag = "1,7";
			this.TIFmin.Text = "0.0";
			this.TIFmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// VUBmax
			// 
			this.VUBmax.Location = new System.Drawing.Point(395, 190);
			this.VUBmax.Name = "VUBmax";
			this.VUBmax.Size = new System.Drawing.Size(49, 20);
			this.VUBmax.TabIndex = 57;
			this.VUBmax.Tag = "5,8";
			this.VUBmax.Text = "0.0";
			this.VUBmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// PSTmax
			// 
			this.PSTmax.Location = new System.Drawing.Point(395, 146);
			this.PSTmax.Name = "PSTmax";
			this.PSTmax.Size = new System.Drawing.Size(49, 20);
			this.PSTmax.TabIndex = 51;
			this.PSTmax.Tag = "5,6";
			this.PSTmax.Text = "0.0";
			this.PSTmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// ITmax
			// 
			this.ITmax.Location = new System.Drawing.Point(167, 146);
			this.ITmax.Name = "ITmax";
			this.ITmax.Size = new System.Drawing.Size(49, 20);
			this.ITmax.TabIndex = 21;
			this.ITmax.Tag = "2,6";
			this.ITmax.Text = "0.0";
			this.ITmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// VUBmin
			// 
			this.VUBmin.Location = new System.Drawing.Point(340, 190);
			this.VUBmin.Name = "VUBmin";
			this.VUBmin.Size = new System.Drawing.Size(49, 20);
			this.VUBmin.TabIndex = 56;
			this.VUBmin.Tag = "4,8";
			this.VUBmin.Text = "0.0";
			this.VUBmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// PSTmin
			// 
			this.PSTmin.Location = new System.Drawing.Point(340, 146);
			this.PSTmin.Name = "PSTmin";
			this.PSTmin.Size = new System.Drawing.Size(49, 20);
			this.PSTmin.TabIndex = 50;
			this.PSTmin.Tag = "4,6";
			this.PSTmin.Text = "0.0";
			this.PSTmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// ITmin
			// 
			this.ITmin.Location = new System.Drawing.Point(112, 146);
			this.ITmin.Name = "ITmin";
			this.ITmin.Size = new System.Drawing.Size(49, 20);
			this.ITmin.TabIndex = 20;
			this.ITmin.Tag = "1,6";
			this.ITmin.Text = "0.0";
			this.ITmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// FRQmax
			// 
			this.FRQmax.Location = new System.Drawing.Point(395, 124);
			this.FRQmax.Name = "FRQmax";
			this.FRQmax.Size = new System.Drawing.Size(49, 20);
			this.FRQmax.TabIndex = 48;
			this.FRQmax.Tag = "5,5";
			this.FRQmax.Text = "0.0";
			this.FRQmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TDDmax
			// 
			this.TDDmax.Location = new System.Drawing.Point(167, 124);
			this.TDDmax.Name = "TDDmax";
			this.TDDmax.Size = new System.Drawing.Size(49, 20);
			this.TDDmax.TabIndex = 18;
			this.TDDmax.Tag = "2,5";
			this.TDDmax.Text = "0.0";
			this.TDDmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// FRQmin
			// 
			this.FRQmin.Location = new System.Drawing.Point(340, 124);
			this.FRQmin.Name = "FRQmin";
			this.FRQmin.Size = new System.Drawing.Size(49, 20);
			this.FRQmin.TabIndex = 47;
			this.FRQmin.Tag = "4,5";
			this.FRQmin.Text = "0.0";
			this.FRQmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TDDmin
			// 
			this.TDDmin.Location = new System.Drawing.Point(112, 124);
			this.TDDmin.Name = "TDDmin";
			this.TDDmin.Size = new System.Drawing.Size(49, 20);
			this.TDDmin.TabIndex = 17;
			this.TDDmin.Tag = "1,5";
			this.TDDmin.Text = "0.0";
			this.TDDmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// PFmax
			// 
			this.PFmax.Location = new System.Drawing.Point(395, 102);
			this.PFmax.Name = "PFmax";
			this.PFmax.Size = new System.Drawing.Size(49, 20);
			this.PFmax.TabIndex = 45;
			this.PFmax.Tag = "5,4";
			this.PFmax.Text = "0.0";
			this.PFmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// IDCmax
			// 
			this.IDCmax.Location = new System.Drawing.Point(167, 102);
			this.IDCmax.Name = "IDCmax";
			this.IDCmax.Size = new System.Drawing.Size(49, 20);
			this.IDCmax.TabIndex = 15;
			this.IDCmax.Tag = "2,4";
			this.IDCmax.Text = "0.0";
			this.IDCmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// PFmin
			// 
			this.PFmin.Location = new System.Drawing.Point(340, 102);
			this.PFmin.Name = "PFmin";
			this.PFmin.Size = new System.Drawing.Size(49, 20);
			this.PFmin.TabIndex = 44;
			this.PFmin.Tag = "4,4";
			this.PFmin.Text = "0.0";
			this.PFmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// IDCmin
			// 
			this.IDCmin.Location = new System.Drawing.Point(112, 102);
			this.IDCmin.Name = "IDCmin";
			this.IDCmin.Size = new System.Drawing.Size(49, 20);
			this.IDCmin.TabIndex = 14;
			this.IDCmin.Tag = "1,4";
			this.IDCmin.Text = "0.0";
			this.IDCmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// VARmax
			// 
			this.VARmax.Location = new System.Drawing.Point(395, 80);
			this.VARmax.Name = "VARmax";
			this.VARmax.Size = new System.Drawing.Size(49, 20);
			this.VARmax.TabIndex = 42;
			this.VARmax.Tag = "5,3";
			this.VARmax.Text = "0.0";
			this.VARmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// VDCmax
			// 
			this.VDCmax.Location = new System.Drawing.Point(167, 80);
			this.VDCmax.Name = "VDCmax";
			this.VDCmax.Size = new System.Drawing.Size(49, 20);
			this.VDCmax.TabIndex = 12;
			this.VDCmax.Tag = "2,3";
			this.VDCmax.Text = "0.0";
			this.VDCmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// VARmin
			// 
			this.VARmin.Location = new System.Drawing.Point(340, 80);
			this.VARmin.Name = "VARmin";
			this.VARmin.Size = new System.Drawing.Size(49, 20);
			this.VARmin.TabIndex = 41;
			this.VARmin.Tag = "4,3";
			this.VARmin.Text = "0.0";
			this.VARmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// VDCmin
			// 
			this.VDCmin.Location = new System.Drawing.Point(112, 80);
			this.VDCmin.Name = "VDCmin";
			this.VDCmin.Size = new System.Drawing.Size(49, 20);
			this.VDCmin.TabIndex = 11;
			this.VDCmin.Tag = "1,3";
			this.VDCmin.Text = "0.0";
			this.VDCmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// THDImax
			// 
			this.THDImax.Location = new System.Drawing.Point(167, 215);
			this.THDImax.Name = "THDImax";
			this.THDImax.Size = new System.Drawing.Size(49, 20);
			this.THDImax.TabIndex = 30;
			this.THDImax.Tag = "2,9";
			this.THDImax.Text = "0.0";
			this.THDImax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// VAmax
			// 
			this.VAmax.Location = new System.Drawing.Point(395, 58);
			this.VAmax.Name = "VAmax";
			this.VAmax.Size = new System.Drawing.Size(49, 20);
			this.VAmax.TabIndex = 39;
			this.VAmax.Tag = "5,2";
			this.VAmax.Text = "0.0";
			this.VAmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// IACmax
			// 
			this.IACmax.Location = new System.Drawing.Point(167, 58);
			this.IACmax.Name = "IACmax";
			this.IACmax.Size = new System.Drawing.Size(49, 20);
			this.IACmax.TabIndex = 9;
			this.IACmax.Tag = "2,2";
			this.IACmax.Text = "0.0";
			this.IACmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// THDImin
			// 
			this.THDImin.Location = new System.Drawing.Point(112, 215);
			this.THDImin.Name = "THDImin";
			this.THDImin.Size = new System.Drawing.Size(49, 20);
			this.THDImin.TabIndex = 29;
			this.THDImin.Tag = "1,9";
			this.THDImin.Text = "0.0";
			this.THDImin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// VAmin
			// 
			this.VAmin.Location = new System.Drawing.Point(340, 58);
			this.VAmin.Name = "VAmin";
			this.VAmin.Size = new System.Drawing.Size(49, 20);
			this.VAmin.TabIndex = 38;
			this.VAmin.Tag = "4,2";
			this.VAmin.Text = "0.0";
			this.VAmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// IACmin
			// 
			this.IACmin.Location = new System.Drawing.Point(112, 58);
			this.IACmin.Name = "IACmin";
			this.IACmin.Size = new System.Drawing.Size(49, 20);
			this.IACmin.TabIndex = 8;
			this.IACmin.Tag = "1,2";
			this.IACmin.Text = "0.0";
			this.IACmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// THDVmax
			// 
			this.THDVmax.Location = new System.Drawing.Point(167, 193);
			this.THDVmax.Name = "THDVmax";
			this.THDVmax.Size = new System.Drawing.Size(49, 20);
			this.THDVmax.TabIndex = 27;
			this.THDVmax.Tag = "2,8";
			this.THDVmax.Text = "0.0";
			this.THDVmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// THDVmin
			// 
			this.THDVmin.Location = new System.Drawing.Point(112, 193);
			this.THDVmin.Name = "THDVmin";
			this.THDVmin.Size = new System.Drawing.Size(49, 20);
			this.THDVmin.TabIndex = 26;
			this.THDVmin.Tag = "1,8";
			this.THDVmin.Text = "0.0";
			this.THDVmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// WATTmax
			// 
			this.WATTmax.Location = new System.Drawing.Point(167, 237);
			this.WATTmax.Name = "WATTmax";
			this.WATTmax.Size = new System.Drawing.Size(49, 20);
			this.WATTmax.TabIndex = 33;
			this.WATTmax.Tag = "5,1";
			this.WATTmax.Text = "0.0";
			this.WATTmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// WATTmin
			// 
			this.WATTmin.Location = new System.Drawing.Point(112, 237);
			this.WATTmin.Name = "WATTmin";
			this.WATTmin.Size = new System.Drawing.Size(49, 20);
			this.WATTmin.TabIndex = 32;
			this.WATTmin.Tag = "4,1";
			this.WATTmin.Text = "0.0";
			this.WATTmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// VACmax
			// 
			this.VACmax.Location = new System.Drawing.Point(167, 36);
			this.VACmax.Name = "VACmax";
			this.VACmax.Size = new System.Drawing.Size(49, 20);
			this.VACmax.TabIndex = 6;
			this.VACmax.Tag = "2,1";
			this.VACmax.Text = "0.0";
			this.VACmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// VACmin
			// 
			this.VACmin.Location = new System.Drawing.Point(112, 36);
			this.VACmin.Name = "VACmin";
			this.VACmin.Size = new System.Drawing.Size(49, 20);
			this.VACmin.TabIndex = 5;
			this.VACmin.Tag = "1,1";
			this.VACmin.Text = "0.0";
			this.VACmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// allOnOffButton
			// 
			this.allOnOffButton.Location = new System.Drawing.Point(397, 242);
			this.allOnOffButton.Name = "allOnOffButton";
			this.allOnOffButton.Size = new System.Drawing.Size(68, 23);
			this.allOnOffButton.TabIndex = 61;
			this.allOnOffButton.Tag = "-1,-1";
			this.allOnOffButton.Text = "All On/Off";
			this.allOnOffButton.UseVisualStyleBackColor = true;
			this.allOnOffButton.Click += new System.EventHandler(this.allOnOffButton_Click);
			// 
			// IUB
			// 
			this.IUB.AutoSize = true;
			this.IUB.Location = new System.Drawing.Point(247, 215);
			this.IUB.Name = "IUB";
			this.IUB.Size = new System.Drawing.Size(91, 17);
			this.IUB.TabIndex = 58;
			this.IUB.Tag = "3,9";
			this.IUB.Text = "Current Unbal";
			this.IUB.UseVisualStyleBackColor = true;
			// 
			// PLT
			// 
			this.PLT.AutoSize = true;
			this.PLT.Location = new System.Drawing.Point(247, 171);
			this.PLT.Name = "PLT";
			this.PLT.Size = new System.Drawing.Size(46, 17);
			this.PLT.TabIndex = 52;
			this.PLT.Tag = "3,7";
			this.PLT.Text = "PLT";
			this.PLT.UseVisualStyleBackColor = true;
			// 
			// PST
			// 
			this.PST.AutoSize = true;
			this.PST.Location = new System.Drawing.Point(247, 149);
			this.PST.Name = "PST";
			this.PST.Size = new System.Drawing.Size(47, 17);
			this.PST.TabIndex = 49;
			this.PST.Tag = "3,6";
			this.PST.Text = "PST";
			this.PST.UseVisualStyleBackColor = true;
			// 
			// VAR
			// 
			this.VAR.AutoSize = true;
			this.VAR.Location = new System.Drawing.Point(247, 83);
			this.VAR.Name = "VAR";
			this.VAR.Size = new System.Drawing.Size(42, 17);
			this.VAR.TabIndex = 40;
			this.VAR.Tag = "3,3";
			this.VAR.Text = "Var";
			this.VAR.UseVisualStyleBackColor = true;
			// 
			// TIF
			// 
			this.TIF.AutoSize = true;
			this.TIF.Location = new System.Drawing.Point(27, 171);
			this.TIF.Name = "TIF";
			this.TIF.Size = new System.Drawing.Size(42, 17);
			this.TIF.TabIndex = 22;
			this.TIF.Tag = "0,7";
			this.TIF.Text = "TIF";
			this.TIF.UseVisualStyleBackColor = true;
			// 
			// IT
			// 
			this.IT.AutoSize = true;
			this.IT.Location = new System.Drawing.Point(27, 149);
			this.IT.Name = "IT";
			this.IT.Size = new System.Drawing.Size(32, 17);
			this.IT.TabIndex = 19;
			this.IT.Tag = "0,6";
			this.IT.Text = "It";
			this.IT.UseVisualStyleBackColor = true;
			// 
			// TDD
			// 
			this.TDD.AutoSize = true;
			this.TDD.Location = new System.Drawing.Point(27, 127);
			this.TDD.Name = "TDD";
			this.TDD.Size = new System.Drawing.Size(49, 17);
			this.TDD.TabIndex = 16;
			this.TDD.Tag = "0,5";
			this.TDD.Text = "TDD";
			this.TDD.UseVisualStyleBackColor = true;
			// 
			// WATT
			// 
			this.WATT.AutoSize = true;
			this.WATT.Location = new System.Drawing.Point(27, 237);
			this.WATT.Name = "WATT";
			this.WATT.Size = new System.Drawing.Size(54, 17);
			this.WATT.TabIndex = 31;
			this.WATT.Tag = "3,1";
			this.WATT.Text = "Watts";
			this.WATT.UseVisualStyleBackColor = true;
			// 
			// THDI
			// 
			this.THDI.AutoSize = true;
			this.THDI.Location = new System.Drawing.Point(27, 215);
			this.THDI.Name = "THDI";
			this.THDI.Size = new System.Drawing.Size(52, 17);
			this.THDI.TabIndex = 28;
			this.THDI.Tag = "0,9";
			this.THDI.Text = "THDI";
			this.THDI.UseVisualStyleBackColor = true;
			// 
			// VUB
			// 
			this.VUB.AutoSize = true;
			this.VUB.Location = new System.Drawing.Point(247, 193);
			this.VUB.Name = "VUB";
			this.VUB.Size = new System.Drawing.Size(93, 17);
			this.VUB.TabIndex = 55;
			this.VUB.Tag = "3,8";
			this.VUB.Text = "Voltage Unbal";
			this.VUB.UseVisualStyleBackColor = true;
			// 
			// THDV
			// 
			this.THDV.AutoSize = true;
			this.THDV.Location = new System.Drawing.Point(27, 193);
			this.THDV.Name = "THDV";
			this.THDV.Size = new System.Drawing.Size(56, 17);
			this.THDV.TabIndex = 25;
			this.THDV.Tag = "0,8";
			this.THDV.Text = "THDV";
			this.THDV.UseVisualStyleBackColor = true;
			// 
			// FRQ
			// 
			this.FRQ.AutoSize = true;
			this.FRQ.Location = new System.Drawing.Point(247, 127);
			this.FRQ.Name = "FRQ";
			this.FRQ.Size = new System.Drawing.Size(76, 17);
			this.FRQ.TabIndex = 46;
			this.FRQ.Tag = "3,5";
			this.FRQ.Text = "Frequency";
			this.FRQ.UseVisualStyleBackColor = true;
			// 
			// VA
			// 
			this.VA.AutoSize = true;
			this.VA.Location = new System.Drawing.Point(247, 61);
			this.VA.Name = "VA";
			this.VA.Size = new System.Drawing.Size(40, 17);
			this.VA.TabIndex = 37;
			this.VA.Tag = "3,2";
			this.VA.Text = "VA";
			this.VA.UseVisualStyleBackColor = true;
			// 
			// PF
			// 
			this.PF.AutoSize = true;
			this.PF.Location = new System.Drawing.Point(247, 105);
			this.PF.Name = "PF";
			this.PF.Size = new System.Drawing.Size(89, 17);
			this.PF.TabIndex = 43;
			this.PF.Tag = "3,4";
			this.PF.Text = "Power Factor";
			this.PF.UseVisualStyleBackColor = true;
			// 
			// IDC
			// 
			this.IDC.AutoSize = true;
			this.IDC.Location = new System.Drawing.Point(27, 105);
			this.IDC.Name = "IDC";
			this.IDC.Size = new System.Drawing.Size(78, 17);
			this.IDC.TabIndex = 13;
			this.IDC.Tag = "0,4";
			this.IDC.Text = "Current DC";
			this.IDC.UseVisualStyleBackColor = true;
			// 
			// IAC
			// 
			this.IAC.AutoSize = true;
			this.IAC.Location = new System.Drawing.Point(27, 61);
			this.IAC.Name = "IAC";
			this.IAC.Size = new System.Drawing.Size(77, 17);
			this.IAC.TabIndex = 7;
			this.IAC.Tag = "0,2";
			this.IAC.Text = "Current AC";
			this.IAC.UseVisualStyleBackColor = true;
			// 
			// VDC
			// 
			this.VDC.AutoSize = true;
			this.VDC.Location = new System.Drawing.Point(27, 83);
			this.VDC.Name = "VDC";
			this.VDC.Size = new System.Drawing.Size(80, 17);
			this.VDC.TabIndex = 10;
			this.VDC.Tag = "0,3";
			this.VDC.Text = "Voltage DC";
			this.VDC.UseVisualStyleBackColor = true;
			// 
			// VAC
			// 
			this.VAC.AutoSize = true;
			this.VAC.Location = new System.Drawing.Point(27, 39);
			this.VAC.Name = "VAC";
			this.VAC.Size = new System.Drawing.Size(79, 17);
			this.VAC.TabIndex = 4;
			this.VAC.Tag = "0,1";
			this.VAC.Text = "Voltage AC";
			this.VAC.UseVisualStyleBackColor = true;
			// 
			// LimitsGroup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.limitGroup);
			this.Name = "LimitsGroup";
			this.Size = new System.Drawing.Size(471, 271);
			this.limitGroup.ResumeLayout(false);
			this.limitGroup.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
