/*
 * Shows a fixed-size dialog that collects a name, a channel count of one to four, and for each
 * channel an offset, scale, byte count, signed flag and little-endian flag. The channel-count
 * combo box enables only the group boxes for channels that are in use. OK and Cancel set
 * DialogResult, which closes the dialog. After it closes, callers read the entries through the Get
 * methods, passing a channel number that starts at 1.
 */
namespace PowerView2 {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class GraphAnyDataForm : Form
    {
        private IContainer components;
        private NumberTextBox offset;
        private Label label1;
        private NumberTextBox scale;
        private Label label2;
        private NumberTextBox numBytes;
        private Label label3;
        private Button okButton;
        private Button cancelButton;
        private TextBox name;
        private Label label4;
        private CheckBox signed;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private NumberTextBox offset2;
        private CheckBox signed2;
        private NumberTextBox scale2;
        private NumberTextBox numBytes2;
        private Label label5;
        private Label label6;
        private Label label7;
        private GroupBox groupBox3;
        private NumberTextBox offset3;
        private CheckBox signed3;
        private NumberTextBox scale3;
        private NumberTextBox numBytes3;
        private Label label8;
        private Label label9;
        private Label label10;
        private GroupBox groupBox4;
        private NumberTextBox offset4;
        private CheckBox signed4;
        private NumberTextBox scale4;
        private NumberTextBox numBytes4;
        private Label label11;
        private Label label12;
        private Label label13;
        private ComboBox comboBox1;
        private Label label14;
        private CheckBox littleEndian;
        private CheckBox littleEndian2;
        private CheckBox littleEndian3;
        private CheckBox littleEndian4;

        /// <summary>
        /// SetSettings is called only on the first channel's three number boxes. Setting
        /// SelectedIndex from -1 to 0 raises SelectedIndexChanged, so groups 2 to 4 start out
        /// disabled.
        /// </summary>
        public GraphAnyDataForm()
        {
            this.InitializeComponent();
            this.offset.SetSettings(false, false);
            this.scale.SetSettings(true, true);
            this.numBytes.SetSettings(false, false);
            this.comboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// The combo index runs from 0 to 3, so adding 1 gives the count; for example, index 2
        /// means three channels.
        /// </summary>
        public int GetNumChan()
        {
            return (this.comboBox1.SelectedIndex + 1);
        }

        /// <summary>
        /// ch is 1-based and indexes a four-element array as ch - 1, so a ch outside 1..4 throws
        /// IndexOutOfRangeException. Disabled channels still return whatever their boxes hold; the
        /// remaining per-channel getters follow this same pattern.
        /// </summary>
        public int GetOffset(int ch)
        {
            NumberTextBox[] numberTextBoxArray = new NumberTextBox[] { this.offset, this.offset2, this.offset3, this.offset4 };
            return numberTextBoxArray[ch - 1].getInt();
        }

        public double GetScale(int ch)
        {
            NumberTextBox[] numberTextBoxArray = new NumberTextBox[] { this.scale, this.scale2, this.scale3, this.scale4 };
            return numberTextBoxArray[ch - 1].getDouble();
        }

        public int GetBytes(int ch)
        {
            NumberTextBox[] numberTextBoxArray = new NumberTextBox[] { this.numBytes, this.numBytes2, this.numBytes3, this.numBytes4 };
            return numberTextBoxArray[ch - 1].getInt();
        }

        public string GetName()
        {
            return this.name.Text;
        }

        public bool GetIfSigned(int ch)
        {
            CheckBox[] boxArray = new CheckBox[] { this.signed, this.signed2, this.signed3, this.signed4 };
            return boxArray[ch - 1].Checked;
        }

        public bool GetLittleEndian(int ch)
        {
            CheckBox[] boxArray = new CheckBox[] { this.littleEndian, this.littleEndian2, this.littleEndian3, this.littleEndian4 };
            return boxArray[ch - 1].Checked;
        }

        /// <summary>
        /// On a modal form, setting DialogResult closes the form and returns that value from
        /// ShowDialog.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Each later group is enabled only while the index passes its position; for example, index
        /// 1 (two channels) enables groupBox2 and disables groups 3 and 4.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.groupBox2.Enabled = this.comboBox1.SelectedIndex > 0;
            this.groupBox3.Enabled = this.comboBox1.SelectedIndex > 1;
            this.groupBox4.Enabled = this.comboBox1.SelectedIndex > 2;
        }

        /// <summary>
        /// Releases the designer's component container when disposing, then lets the base form free
        /// its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this sets okButton as AcceptButton, so Enter confirms, and
        /// cancelButton as CancelButton, so Escape cancels.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.name = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.signed = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.offset = new PowerView2.NumberTextBox();
            this.scale = new PowerView2.NumberTextBox();
            this.numBytes = new PowerView2.NumberTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.offset2 = new PowerView2.NumberTextBox();
            this.signed2 = new System.Windows.Forms.CheckBox();
            this.scale2 = new PowerView2.NumberTextBox();
            this.numBytes2 = new PowerView2.NumberTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.offset3 = new PowerView2.NumberTextBox();
            this.signed3 = new System.Windows.Forms.CheckBox();
            this.scale3 = new PowerView2.NumberTextBox();
            this.numBytes3 = new PowerView2.NumberTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.offset4 = new PowerView2.NumberTextBox();
            this.signed4 = new System.Windows.Forms.CheckBox();
            this.scale4 = new PowerView2.NumberTextBox();
            this.numBytes4 = new PowerView2.NumberTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.littleEndian = new System.Windows.Forms.CheckBox();
            this.littleEndian2 = new System.Windows.Forms.CheckBox();
            this.littleEndian3 = new System.Windows.Forms.CheckBox();
            this.littleEndian4 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0x16, 0x16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x26, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Offset:";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0x16, 0x30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x25, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Scale:";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 0x4a);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x3a, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "# of Bytes:";
            this.okButton.Location = new System.Drawing.Point(0x116, 0x175);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(0x4b, 0x17);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(0x167, 0x175);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(0x4b, 0x17);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.name.Location = new System.Drawing.Point(0x51, 20);
            this.name.Name = "name";
            this.name.Size = new System.Drawing.Size(100, 20);
            this.name.TabIndex = 1;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0x19, 0x17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0x26, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Name:";
            this.signed.AutoSize = true;
            this.signed.Location = new System.Drawing.Point(0x4d, 0x61);
            this.signed.Name = "signed";
            this.signed.Size = new System.Drawing.Size(0x3b, 0x11);
            this.signed.TabIndex = 6;
            this.signed.Text = "Signed";
            this.signed.UseVisualStyleBackColor = true;
            this.groupBox1.Controls.Add(this.littleEndian);
            this.groupBox1.Controls.Add(this.offset);
            this.groupBox1.Controls.Add(this.signed);
            this.groupBox1.Controls.Add(this.scale);
            this.groupBox1.Controls.Add(this.numBytes);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(0x1c, 0x37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 0x99);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Value 1";
            this.offset.Location = new System.Drawing.Point(0x4d, 0x13);
            this.offset.Name = "offset";
            this.offset.Size = new System.Drawing.Size(100, 20);
            this.offset.TabIndex = 1;
            this.scale.Location = new System.Drawing.Point(0x4d, 0x2d);
            this.scale.Name = "scale";
            this.scale.Size = new System.Drawing.Size(100, 20);
            this.scale.TabIndex = 3;
            this.numBytes.Location = new System.Drawing.Point(0x4d, 0x47);
            this.numBytes.Name = "numBytes";
            this.numBytes.Size = new System.Drawing.Size(100, 20);
            this.numBytes.TabIndex = 5;
            this.groupBox2.Controls.Add(this.littleEndian2);
            this.groupBox2.Controls.Add(this.offset2);
            this.groupBox2.Controls.Add(this.signed2);
            this.groupBox2.Controls.Add(this.scale2);
            this.groupBox2.Controls.Add(this.numBytes2);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(0xea, 0x37);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 0x99);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Value 2";
            this.offset2.Location = new System.Drawing.Point(0x4d, 0x13);
            this.offset2.Name = "offset2";
            this.offset2.Size = new System.Drawing.Size(100, 20);
            this.offset2.TabIndex = 1;
            this.signed2.AutoSize = true;
            this.signed2.Location = new System.Drawing.Point(0x4d, 0x61);
            this.signed2.Name = "signed2";
            this.signed2.Size = new System.Drawing.Size(0x3b, 0x11);
            this.signed2.TabIndex = 6;
            this.signed2.Text = "Signed";
            this.signed2.UseVisualStyleBackColor = true;
            this.scale2.Location = new System.Drawing.Point(0x4d, 0x2d);
            this.scale2.Name = "scale2";
            this.scale2.Size = new System.Drawing.Size(100, 20);
            this.scale2.TabIndex = 3;
            this.numBytes2.Location = new System.Drawing.Point(0x4d, 0x47);
            this.numBytes2.Name = "numBytes2";
            this.numBytes2.Size = new System.Drawing.Size(100, 20);
            this.numBytes2.TabIndex = 5;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0x16, 0x16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0x26, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Offset:";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0x16, 0x30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0x25, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Scale:";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(1, 0x4a);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0x3a, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "# of Bytes:";
            this.groupBox3.Controls.Add(this.littleEndian3);
            this.groupBox3.Controls.Add(this.offset3);
            this.groupBox3.Controls.Add(this.signed3);
            this.groupBox3.Controls.Add(this.scale3);
            this.groupBox3.Controls.Add(this.numBytes3);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Location = new System.Drawing.Point(0x1c, 0xd6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(200, 0x99);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Value 3";
            this.offset3.Location = new System.Drawing.Point(0x4d, 0x13);
            this.offset3.Name = "offset3";
            this.offset3.Size = new System.Drawing.Size(100, 20);
            this.offset3.TabIndex = 1;
            this.signed3.AutoSize = true;
            this.signed3.Location = new System.Drawing.Point(0x4d, 0x61);
            this.signed3.Name = "signed3";
            this.signed3.Size = new System.Drawing.Size(0x3b, 0x11);
            this.signed3.TabIndex = 6;
            this.signed3.Text = "Signed";
            this.signed3.UseVisualStyleBackColor = true;
            this.scale3.Location = new System.Drawing.Point(0x4d, 0x2d);
            this.scale3.Name = "scale3";
            this.scale3.Size = new System.Drawing.Size(100, 20);
            this.scale3.TabIndex = 3;
            this.numBytes3.Location = new System.Drawing.Point(0x4d, 0x47);
            this.numBytes3.Name = "numBytes3";
            this.numBytes3.Size = new System.Drawing.Size(100, 20);
            this.numBytes3.TabIndex = 5;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0x16, 0x16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(0x26, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Offset:";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0x16, 0x30);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(0x25, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Scale:";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(1, 0x4a);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(0x3a, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "# of Bytes:";
            this.groupBox4.Controls.Add(this.littleEndian4);
            this.groupBox4.Controls.Add(this.offset4);
            this.groupBox4.Controls.Add(this.signed4);
            this.groupBox4.Controls.Add(this.scale4);
            this.groupBox4.Controls.Add(this.numBytes4);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Location = new System.Drawing.Point(0xea, 0xd6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(200, 0x99);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Value 4";
            this.offset4.Location = new System.Drawing.Point(0x4d, 0x13);
            this.offset4.Name = "offset4";
            this.offset4.Size = new System.Drawing.Size(100, 20);
            this.offset4.TabIndex = 1;
            this.signed4.AutoSize = true;
            this.signed4.Location = new System.Drawing.Point(0x4d, 0x61);
            this.signed4.Name = "signed4";
            this.signed4.Size = new System.Drawing.Size(0x3b, 0x11);
            this.signed4.TabIndex = 6;
            this.signed4.Text = "Signed";
            this.signed4.UseVisualStyleBackColor = true;
            this.scale4.Location = new System.Drawing.Point(0x4d, 0x2d);
            this.scale4.Name = "scale4";
            this.scale4.Size = new System.Drawing.Size(100, 20);
            this.scale4.TabIndex = 3;
            this.numBytes4.Location = new System.Drawing.Point(0x4d, 0x47);
            this.numBytes4.Name = "numBytes4";
            this.numBytes4.Size = new System.Drawing.Size(100, 20);
            this.numBytes4.TabIndex = 5;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(0x16, 0x16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(0x26, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Offset:";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(0x16, 0x30);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(0x25, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Scale:";
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(1, 0x4a);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(0x3a, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "# of Bytes:";
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] { "1", "2", "3", "4" });
            this.comboBox1.Location = new System.Drawing.Point(0x163, 20);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(0x4f, 0x15);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(0x111, 0x17);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(0x4c, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "# of Channels:";
            this.littleEndian.AutoSize = true;
            this.littleEndian.Location = new System.Drawing.Point(0x4d, 120);
            this.littleEndian.Name = "littleEndian";
            this.littleEndian.Size = new System.Drawing.Size(0x54, 0x11);
            this.littleEndian.TabIndex = 7;
            this.littleEndian.Text = "Little Endian";
            this.littleEndian.UseVisualStyleBackColor = true;
            this.littleEndian2.AutoSize = true;
            this.littleEndian2.Location = new System.Drawing.Point(0x4d, 120);
            this.littleEndian2.Name = "littleEndian2";
            this.littleEndian2.Size = new System.Drawing.Size(0x54, 0x11);
            this.littleEndian2.TabIndex = 7;
            this.littleEndian2.Text = "Little Endian";
            this.littleEndian2.UseVisualStyleBackColor = true;
            this.littleEndian3.AutoSize = true;
            this.littleEndian3.Location = new System.Drawing.Point(0x4d, 120);
            this.littleEndian3.Name = "littleEndian3";
            this.littleEndian3.Size = new System.Drawing.Size(0x54, 0x11);
            this.littleEndian3.TabIndex = 7;
            this.littleEndian3.Text = "Little Endian";
            this.littleEndian3.UseVisualStyleBackColor = true;
            this.littleEndian4.AutoSize = true;
            this.littleEndian4.Location = new System.Drawing.Point(0x4d, 120);
            this.littleEndian4.Name = "littleEndian4";
            this.littleEndian4.Size = new System.Drawing.Size(0x54, 0x11);
            this.littleEndian4.TabIndex = 7;
            this.littleEndian4.Text = "Little Endian";
            this.littleEndian4.UseVisualStyleBackColor = true;
            base.AcceptButton = this.okButton;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.cancelButton;
            base.ClientSize = new System.Drawing.Size(0x1c4, 0x19b);
            base.Controls.Add(this.comboBox1);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.name);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.label14);
            base.Controls.Add(this.label4);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "GraphAnyDataForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Graph Any Data";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
