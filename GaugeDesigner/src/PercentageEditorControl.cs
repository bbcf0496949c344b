/*
 * Drop-down editor for a bounded fractional value, shown through IWindowsFormsEditorService. The
 * integer TrackBar holds the value scaled by 10000, and reads are divided back and rounded to the
 * attribute's Precision. Every change to the bar updates the current-value label and raises the
 * registered changed handlers. A mouse release on any part closes the drop-down.
 */
using System;
using System.Windows.Forms;
using DravoTec.Designer.Gauge.Services;
using System.Windows.Forms.Design;
using DravoTec.Designer.Gauge;
using System.Text;
using System.Runtime.CompilerServices;
using global::System.Drawing.Drawing2D;
using global::System.Drawing;

internal class PercentageEditorControl : UserControl
{
	#region changed events
	
	
	/// <summary>
	/// Delegate field behind AddValueChanged and RemoveValueChanged.
	/// </summary>
	EventHandler changed;
	
	/// <summary>
	/// Synchronized locks the instance, so concurrent add and remove calls do not lose handlers.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddValueChanged(EventHandler value)
	{
		changed += value;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveValueChanged(EventHandler value)
	{
		changed -= value;
	}

	#endregion
	
	readonly IWindowsFormsEditorService editorService;
	readonly IPercentageAttribute percentageAttribute;

	private Label labelMax;
	private Label labelMin;
	private Label labelCurrent;
	private Panel panelTrack;
	private Panel panelCurrent;
	private TrackBar barPercent;
	private Panel panelBottom;
	private Panel panelTop;
	
	/// <summary>
	/// Scale between attribute values and TrackBar integers: Min 0 and Max 1 map to a bar range of
	/// 0 to 10000.
	/// </summary>
	private float minMultiplier = 10000f;

	private System.ComponentModel.IContainer components = null;

	public PercentageEditorControl(IPercentageAttribute attribute, IWindowsFormsEditorService editorService)
	{

		//default values
		InitializeComponent();
		this.editorService = editorService;
		// Must be set before the labels below, because Round reads Precision from this field.
		this.percentageAttribute = attribute;
		
		
		//init from attribute
		this.barPercent.Minimum = (int)Math.Ceiling(attribute.Min * minMultiplier);
		this.barPercent.Maximum = (int)Math.Ceiling(attribute.Max * minMultiplier);
		// Ten tick intervals across the range; a range of 10000 gives a tick every 1000.
		this.barPercent.TickFrequency = (barPercent.Maximum - barPercent.Minimum) / 10;
	   
		labelMin.Text = this.Round(attribute.Min) .ToString();
		labelMax.Text = this.Round(attribute.Max).ToString();

		BackColor = EditorTheme.BackgroundColor;
		barPercent.Cursor = Cursors.Hand;
	}

	private string FormatValue(float value)
	{
		return this.Round(value).ToString();
	}

	private float Round(float value)
	{
		StringBuilder format = new StringBuilder();
		format.Append("0");
		// Builds a format such as "0.00" for Precision 2, so 0.256 becomes "0.26", then 0.26;
		// Precision 0 or less rounds to whole numbers.
		if (percentageAttribute.Precision > 0)
		{
			format.Append(".");
			for (int i = 1; i <= percentageAttribute.Precision; i++)
				format.Append("0");
		}
		return float.Parse(value.ToString(format.ToString()));
	}

	public float GetCurrentValue()
	{
		return Round((float)this.barPercent.Value / (float)this.minMultiplier);
	}

	public void SetCurrentValue(float value)
	{
		// Values outside the bar's range are clamped: with bounds 0 to 10000, 1.5 sets 10000 and
		// 0.25 sets 2500.
		if (this.barPercent.Minimum > value * minMultiplier)
		{
			barPercent.Value = barPercent.Minimum;
		}
		else
		{
			if (this.barPercent.Maximum < value * minMultiplier)
			{
				barPercent.Value = barPercent.Maximum;
			}
			else
			{
				// Setting Value raises the bar's ValueChanged when the value actually changes,
				// which also notifies the changed handlers.
				barPercent.Value = (int)(value * minMultiplier);
			}
		}
		labelCurrent.Text = this.FormatValue(this.GetCurrentValue());
	}

	#region event handlers

	void barPercent_ValueChanged(object sender, EventArgs e)
	{
		this.labelCurrent.Text = this.FormatValue(this.GetCurrentValue());
		if (changed != null)
			changed(this, EventArgs.Empty);
	}

	void Control_MouseUp(object sender, MouseEventArgs e)
	{
		// Each child control routes MouseUp here, so releasing the mouse after dragging the bar
		// commits the value and closes the drop-down.
		this.editorService.CloseDropDown();
	}
	

	void textBoxCurrent_Paint(object sender, PaintEventArgs e)
	{
		IntelliGfx.DrawString(this.labelCurrent.ClientRectangle, this.labelCurrent.Text, base.Font, e.Graphics);
	}


	void pane_Paint(object sender, PaintEventArgs e)
	{
		Panel pane = (Panel)sender;
		using (Brush brush = this.CreateGradientBrush())
		{			
			// Both panes paint with a brush sized to the whole control, so their gradients line up
			// across the split.
			e.Graphics.FillRectangle(brush, pane.ClientRectangle);
		}
	}

	public Brush CreateGradientBrush()
	{
		ColorBlend blend = new ColorBlend();
		blend.Colors = new Color[]{EditorTheme.HighlightColor, EditorTheme.BackgroundColor, EditorTheme.BackgroundColor, EditorTheme.ShadowColor};
		// Highlight fades into background at the bottom of panelTop, stays flat across the
		// trackbar's height, then fades to shadow at the bottom of the control.
		blend.Positions = new float[]{
		                               0f,
										(float)panelTop.Height / (float)ClientSize.Height,
										(float)(panelTop.Height + barPercent.Height) / (float)ClientSize.Height,
										1f
		                              };
		LinearGradientBrush brush = new LinearGradientBrush(Point.Empty, new Point (0, ClientSize.Height), blend.Colors[0], blend.Colors[blend.Colors.Length -1]);
		brush.InterpolationColors = blend;
		// The caller owns and must dispose the returned brush.
		return brush;					
	}


	#endregion	

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	#region designer generated code

	/// <summary>
	/// panelTop and barPercent dock to the top in that order inside panelTrack, which
	/// CreateGradientBrush's stop positions assume.
	/// </summary>
	private void InitializeComponent()
	{
		this.labelMax = new Label();
		this.labelMin = new Label();
		this.labelCurrent = new Label();
		this.panelTrack = new Panel();
		this.panelBottom = new Panel();
		this.barPercent = new TrackBar();
		this.panelTop = new Panel();
		this.panelCurrent = new Panel();
		this.panelTrack.SuspendLayout();
		this.panelBottom.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.barPercent).BeginInit();
		this.panelCurrent.SuspendLayout();
		this.SuspendLayout();
		// 
		// labelMax
		// 
		this.labelMax.AutoSize = true;
		this.labelMax.BackColor = Color.Transparent;
		this.labelMax.Dock = DockStyle.Right;
		this.labelMax.Location = new Point(262, 0);
		this.labelMax.Name = "labelMax";
		this.labelMax.Size = new Size(27, 13);
		this.labelMax.TabIndex = 7;
		this.labelMax.Text = "Max";
		this.labelMax.MouseUp += new MouseEventHandler(this.Control_MouseUp);
		// 
		// labelMin
		// 
		this.labelMin.AutoSize = true;
		this.labelMin.BackColor = Color.Transparent;
		this.labelMin.Dock = DockStyle.Left;
		this.labelMin.Location = new Point(0, 0);
		this.labelMin.Name = "labelMin";
		this.labelMin.Size = new Size(24, 13);
		this.labelMin.TabIndex = 6;
		this.labelMin.Text = "Min";
		this.labelMin.MouseUp += new MouseEventHandler(this.Control_MouseUp);
		// 
		// labelCurrent
		// 
		this.labelCurrent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.labelCurrent.Location = new Point(7, 34);
		this.labelCurrent.Name = "labelCurrent";
		this.labelCurrent.Size = new Size(44, 24);
		this.labelCurrent.TabIndex = 5;
		this.labelCurrent.Text = "Current";
		this.labelCurrent.Paint += new PaintEventHandler(this.textBoxCurrent_Paint);
		this.labelCurrent.MouseUp += new MouseEventHandler(this.Control_MouseUp);
		// 
		// panelTrack
		// 
		this.panelTrack.Controls.Add(this.panelBottom);
		this.panelTrack.Controls.Add(this.barPercent);
		this.panelTrack.Controls.Add(this.panelTop);
		this.panelTrack.Dock = DockStyle.Fill;
		this.panelTrack.Location = new Point(0, 0);
		this.panelTrack.Name = "panelTrack";
		this.panelTrack.Size = new Size(289, 91);
		this.panelTrack.TabIndex = 8;
		this.panelTrack.Paint += new PaintEventHandler(this.pane_Paint);
		this.panelTrack.MouseUp += new MouseEventHandler(this.Control_MouseUp);
		// 
		// panelBottom
		// 
		this.panelBottom.BackColor = Color.Transparent;
		this.panelBottom.Controls.Add(this.labelMax);
		this.panelBottom.Controls.Add(this.labelMin);
		this.panelBottom.Dock = DockStyle.Fill;
		this.panelBottom.Location = new Point(0, 67);
		this.panelBottom.Name = "panelBottom";
		this.panelBottom.Size = new Size(289, 24);
		this.panelBottom.TabIndex = 10;
		this.panelBottom.MouseUp += new MouseEventHandler(this.Control_MouseUp);
		// 
		// barPercent
		// 
		this.barPercent.Dock = DockStyle.Top;
		this.barPercent.Location = new Point(0, 25);
		this.barPercent.Name = "barPercent";
		this.barPercent.Size = new Size(289, 42);
		this.barPercent.TabIndex = 8;
		this.barPercent.TickStyle = TickStyle.TopLeft;
		this.barPercent.ValueChanged += new EventHandler(this.barPercent_ValueChanged);
		this.barPercent.MouseUp += new MouseEventHandler(this.Control_MouseUp);
		// 
		// panelTop
		// 
		this.panelTop.BackColor = Color.Transparent;
		this.panelTop.Dock = DockStyle.Top;
		this.panelTop.Location = new Point(0, 0);
		this.panelTop.Name = "panelTop";
		this.panelTop.Size = new Size(289, 25);
		this.panelTop.TabIndex = 9;
		this.panelTop.MouseUp += new MouseEventHandler(this.Control_MouseUp);
		// 
		// panelCurrent
		// 
		this.panelCurrent.BackColor = Color.Transparent;
		this.panelCurrent.Controls.Add(this.labelCurrent);
		this.panelCurrent.Dock = DockStyle.Right;
		this.panelCurrent.Location = new Point(289, 0);
		this.panelCurrent.Name = "panelCurrent";
		this.panelCurrent.Size = new Size(61, 91);
		this.panelCurrent.TabIndex = 8;
		this.panelCurrent.Paint += new PaintEventHandler(this.pane_Paint);
		this.panelCurrent.MouseUp += new MouseEventHandler(this.Control_MouseUp);
		// 
		// PercentageEditorControl
		// 
		this.Controls.Add(this.panelTrack);
		this.Controls.Add(this.panelCurrent);
		this.Name = "PercentageEditorControl";
		this.Size = new Size(350, 91);
		this.MouseUp += new MouseEventHandler(this.Control_MouseUp);
		this.panelTrack.ResumeLayout(false);
		this.panelTrack.PerformLayout();
		this.panelBottom.ResumeLayout(false);
		this.panelBottom.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.barPercent).EndInit();
		this.panelCurrent.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	#endregion
}
