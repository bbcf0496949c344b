/*
 * Drop-down editor that shows a value as a number, a date or text and returns the edited value.
 * SetValue remembers the incoming value, fills the input that matches its runtime type and checks
 * the matching radio button; that button's CheckedChanged handler calls ShowEditor, which shows
 * only that input. Each edit of the number box re-parses it with the editor's culture and records
 * the result in _validDecimal, and GetValue uses that flag to choose between the parsed number and
 * the remembered value. Picking a date closes the drop-down through the editor service.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.ComponentModel;

    /// <summary>
    /// Drop-down control used to edit a value as a decimal, a date or text.
    /// </summary>
	internal class ObjectValueEditor : UserControl
	{
        /// <summary>
        /// Gets the object value.
        /// </summary>
        /// <returns>The value.</returns>
        public object GetValue()
        {
            if (radioDecimal.Checked == true)
            {
                if (_validDecimal == true)
                {
                    // This parse uses the editor's culture, the same culture OnDecimalTextChanged
                    // checks with.
                    return double.Parse(textBoxDecimal.Text, _cultureInfo);
                }
                else
                {
                    // When the typed text does not parse, the value from the last SetValue call
                    // comes back with its original type, or null if SetValue was never called.
                    return _originalValue;
                }
            }
            else if (radioDateTime.Checked == true)
            {
                // MaxSelectionCount is 1, so SelectionStart is the single chosen date.
                return calendar.SelectionStart;
            }
            else
            {
                // Any type that is not a number or a date comes back as a string, even if SetValue
                // received another type.
                return textBoxText.Text;
            }
        }

        /// <summary>
        /// Sets the object value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetValue(object value)
        {
            _originalValue = value;

            if (DesignerUtilities.IsNumericType(value.GetType()) == true)
            {
                // The text is set before the radio is checked, so OnDecimalTextChanged has already
                // set _validDecimal. Formatting and parsing share the culture, so 1.5 shown as
                // "1,5" under a comma culture parses back to 1.5.
                textBoxDecimal.Text = string.Format(_cultureInfo, "{0}", value);
                radioDecimal.Checked = true;
            }
            else if (value is DateTime)
            {
                calendar.SelectionStart = (DateTime)value;
                radioDateTime.Checked = true;
            }
            else if (value is string)
            {
                textBoxText.Text = (string)value;
                radioString.Checked = true;
            }
            else
            {
                // Types with no dedicated editor are shown as their culture-formatted string.
                textBoxText.Text = string.Format(_cultureInfo, "{0}", value);
                radioString.Checked = true;
            }
        }

		private readonly IWindowsFormsEditorService _editorService;
		private readonly ErrorProvider _errorProvider;
		private readonly CultureInfo _cultureInfo;
		/// <summary>
		/// Fallback for GetValue when the number text is invalid.
		/// </summary>
		private object _originalValue;
		/// <summary>
		/// Starts false and is updated only by OnDecimalTextChanged, so it reflects the last edit
		/// of the number box.
		/// </summary>
		private bool _validDecimal = false;
		private Panel panelDataEntry;
		private MonthCalendar calendar;
		private TextBox textBoxDecimal;
		private TextBox textBoxText;
		private Panel panelDecimal;
		private Panel panelType;
		private RadioButton radioDecimal;
		private RadioButton radioDateTime;
		private RadioButton radioString;
		private Panel panelBody;
		private Panel panelHeader;
		private IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectValueEditor"/> class.
        /// </summary>
        /// <param name="editorService">The editor service.</param>
        /// <param name="cultureInfo">The culture info.</param>
		public ObjectValueEditor(IWindowsFormsEditorService editorService, CultureInfo cultureInfo)
		{
			InitializeComponent();

			_errorProvider = new ErrorProvider();
			_errorProvider.SetIconAlignment(textBoxDecimal, ErrorIconAlignment.MiddleRight);
			_errorProvider.SetIconPadding(textBoxDecimal, 2);
			_errorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;

			_editorService = editorService;
			_cultureInfo = cultureInfo;

            BackColor = EditorTheme.DefaultTooltipColor;
			
            // Starts with the header hidden, which also stops ShowEditor from resizing the
            // control.
            SetHeaderText(null);
		}

		/// <summary>
		/// Sets the header text.
		/// </summary>
		/// <param name="value">The text.</param>
		public void SetHeaderText(string value)
		{
			// Removing the previous label keeps repeated calls from stacking header labels.
			panelHeader.Controls.Clear();

			// Null, empty and whitespace-only text all count as no header.
			if ((value != null) && (value.Trim() != string.Empty))
			{
				panelHeader.Text = value.Trim();
                panelHeader.Visible = true;

				HeaderLabel hint = new HeaderLabel();
				hint.Text = value;
                hint.Dock = DockStyle.Fill;
				panelHeader.Controls.Add(hint);
			}
			else
			{
				panelHeader.Text = null;
                panelHeader.Visible = false;
			}
		}

		/// <summary>
		/// Called when [calendar on date selected].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DateRangeEventArgs"/> instance containing the event data.</param>
		private void OnCalendarDateSelected(object sender, DateRangeEventArgs e)
		{
			_editorService.CloseDropDown();
		}

		/// <summary>
		/// Called when the decimal text changes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnDecimalTextChanged(object sender, EventArgs e)
		{
			// Assumed valid first; the catch block resets this when parsing throws, including for
			// empty text.
			_validDecimal = true;
			try
			{
				double.Parse(textBoxDecimal.Text, _cultureInfo);
				_errorProvider.SetError(textBoxDecimal, "");
				// A valid number fills the panel again, taking back the space kept for the error
				// icon.
				textBoxDecimal.Dock = DockStyle.Fill;
			}
			catch
			{
				_validDecimal = false;
				textBoxDecimal.Dock = DockStyle.None;
				textBoxDecimal.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
				// Narrows the box so the icon fits at its right; for example, a panel 181 pixels
				// wide and a 16-pixel icon give 181 - 21 = 160.
				textBoxDecimal.Size = new Size(panelDecimal.ClientSize.Width - (_errorProvider.Icon.Size.Width + 5), textBoxDecimal.Size.Height);
				_errorProvider.SetError(textBoxDecimal, "Please enter a decimal value.");
			}
		}

		/// <summary>
		/// Called when [data type decimal changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnDataTypeDecimalChanged(object sender, EventArgs e)
		{
			ShowEditor(panelDecimal);
		}

		/// <summary>
		/// Called when [data type datetime changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnDataTypeDateTimeChanged(object sender, EventArgs e)
		{
			ShowEditor(calendar);
		}

		/// <summary>
		/// Called when [data type string changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnDataTypeStringChanged(object sender, EventArgs e)
		{
			ShowEditor(textBoxText);
		}

		/// <summary>
		/// Shows the editor.
		/// </summary>
		/// <param name="control">The control.</param>
		private void ShowEditor(Control control)
		{
			// Only the input that matches the checked type stays visible.
			textBoxText.Visible = ((control == textBoxText) ? true : false);
			calendar.Visible = ((calendar == control) ? true : false);
			panelDecimal.Visible = ((panelDecimal == control) ? true : false);

			// Resizing happens only while a header is shown.
			if (this.panelHeader.Visible == true)
            {
                // Height is the shown input plus the header, the type panel, the data panel's top
                // offset and the gap below it in the body. With the designer sizes and the number
                // panel shown: 24 + 21 + 88 + 10 + (222 - 201) = 164.
                this.ClientSize = new Size(ClientSize.Width,
                                           control.Size.Height + panelHeader.Height + panelType.Height +
                                           panelDataEntry.Location.Y + (panelBody.Height - panelDataEntry.Height));
            }
		}

		/// <summary>
		/// Called when [body paint].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
		private void OnBodyPaint(object sender, PaintEventArgs e)
		{
			using (Pen pen = new Pen(Color.DarkGray, 1.0f))
			{
				// Draws a one-pixel gray line along the top edge of the body, separating it from
				// the type choices.
				e.Graphics.DrawLine(pen, Point.Empty, new Point(panelBody.ClientSize.Width, 0));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region include generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelDataEntry = new System.Windows.Forms.Panel();
			this.calendar = new System.Windows.Forms.MonthCalendar();
			this.panelDecimal = new System.Windows.Forms.Panel();
			this.textBoxDecimal = new System.Windows.Forms.TextBox();
			this.textBoxText = new System.Windows.Forms.TextBox();
			this.panelType = new System.Windows.Forms.Panel();
			this.radioDecimal = new System.Windows.Forms.RadioButton();
			this.radioDateTime = new System.Windows.Forms.RadioButton();
			this.radioString = new System.Windows.Forms.RadioButton();
			this.panelBody = new System.Windows.Forms.Panel();
			this.panelHeader = new System.Windows.Forms.Panel();
			this.panelDataEntry.SuspendLayout();
			this.panelDecimal.SuspendLayout();
			this.panelType.SuspendLayout();
			this.panelBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDataEntry
			// 
			this.panelDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			|System.Windows.Forms.AnchorStyles.Left) 
			|System.Windows.Forms.AnchorStyles.Right)));
			this.panelDataEntry.Controls.Add(this.calendar);
			this.panelDataEntry.Controls.Add(this.panelDecimal);
			this.panelDataEntry.Controls.Add(this.textBoxText);
			this.panelDataEntry.Location = new System.Drawing.Point(10, 10);
			this.panelDataEntry.Name = "panelDataEntry";
			this.panelDataEntry.Size = new System.Drawing.Size(181, 201);
			this.panelDataEntry.TabIndex = 2;
			// 
			// calendar
			// 
			this.calendar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calendar.Location = new System.Drawing.Point(0, 44);
			this.calendar.MaxSelectionCount = 1;
			this.calendar.Name = "calendar";
			this.calendar.TabIndex = 7;
			this.calendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.OnCalendarDateSelected);
			// 
			// panelDecimal
			// 
			this.panelDecimal.Controls.Add(this.textBoxDecimal);
			this.panelDecimal.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDecimal.Location = new System.Drawing.Point(0, 20);
			this.panelDecimal.Name = "panelDecimal";
			this.panelDecimal.Size = new System.Drawing.Size(181, 24);
			this.panelDecimal.TabIndex = 8;
			// 
			// textBoxDecimal
			// 
			this.textBoxDecimal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxDecimal.Location = new System.Drawing.Point(0, 1);
			this.textBoxDecimal.Name = "textBoxDecimal";
			this.textBoxDecimal.Size = new System.Drawing.Size(161, 20);
			this.textBoxDecimal.TabIndex = 5;
			this.textBoxDecimal.TextChanged += new System.EventHandler(this.OnDecimalTextChanged);
			// 
			// textBoxText
			// 
			this.textBoxText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxText.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxText.Location = new System.Drawing.Point(0, 0);
			this.textBoxText.Name = "textBoxText";
			this.textBoxText.Size = new System.Drawing.Size(181, 20);
			this.textBoxText.TabIndex = 6;
			// 
			// panelType
			// 
			this.panelType.Controls.Add(this.radioDecimal);
			this.panelType.Controls.Add(this.radioDateTime);
			this.panelType.Controls.Add(this.radioString);
			this.panelType.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelType.Location = new System.Drawing.Point(0, 21);
			this.panelType.Name = "panelType";
			this.panelType.Size = new System.Drawing.Size(201, 88);
			this.panelType.TabIndex = 9;
			// 
			// radioDecimal
			// 
			this.radioDecimal.Location = new System.Drawing.Point(8, 9);
			this.radioDecimal.Name = "radioDecimal";
			this.radioDecimal.Size = new System.Drawing.Size(134, 18);
			this.radioDecimal.TabIndex = 0;
			this.radioDecimal.TabStop = true;
			this.radioDecimal.Text = "Decimal";
			this.radioDecimal.CheckedChanged += new System.EventHandler(this.OnDataTypeDecimalChanged);
			// 
			// radioDateTime
			// 
			this.radioDateTime.Location = new System.Drawing.Point(8, 33);
			this.radioDateTime.Name = "radioDateTime";
			this.radioDateTime.Size = new System.Drawing.Size(134, 16);
			this.radioDateTime.TabIndex = 1;
			this.radioDateTime.TabStop = true;
			this.radioDateTime.Text = "DateTime";
			this.radioDateTime.CheckedChanged += new System.EventHandler(this.OnDataTypeDateTimeChanged);
			// 
			// radioString
			// 
			this.radioString.Location = new System.Drawing.Point(8, 55);
			this.radioString.Name = "radioString";
			this.radioString.Size = new System.Drawing.Size(134, 18);
			this.radioString.TabIndex = 2;
			this.radioString.TabStop = true;
			this.radioString.Text = "String";
			this.radioString.CheckedChanged += new System.EventHandler(this.OnDataTypeStringChanged);
			// 
			// panelBody
			// 
			this.panelBody.Controls.Add(this.panelDataEntry);
			this.panelBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBody.Location = new System.Drawing.Point(0, 109);
			this.panelBody.Name = "panelBody";
			this.panelBody.Size = new System.Drawing.Size(201, 222);
			this.panelBody.TabIndex = 3;
			this.panelBody.Paint += new System.Windows.Forms.PaintEventHandler(this.OnBodyPaint);
			// 
			// panelHeader
			// 
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(201, 21);
			this.panelHeader.TabIndex = 3;
			// 
			// ObjectValueEditor
			// 
			this.Controls.Add(this.panelBody);
			this.Controls.Add(this.panelType);
			this.Controls.Add(this.panelHeader);
			this.Name = "ObjectValueEditorControl";
			this.Size = new System.Drawing.Size(201, 331);
			this.panelDataEntry.ResumeLayout(false);
			this.panelDataEntry.PerformLayout();
			this.panelDecimal.ResumeLayout(false);
			this.panelDecimal.PerformLayout();
			this.panelType.ResumeLayout(false);
			this.panelBody.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion
	}
