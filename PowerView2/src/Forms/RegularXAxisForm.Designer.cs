namespace PowerView2.Forms
{
    partial class RegularXAxisForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.recordEnd = new NumberTextBox();
            this.recordStart = new NumberTextBox();
            this.timeRecords = new NumberTextBox();
            this.totalEnd = new System.Windows.Forms.Button();
            this.totalStart = new System.Windows.Forms.Button();
            this.totalRecords = new System.Windows.Forms.TextBox();
            this.timeEnd = new System.Windows.Forms.MaskedTextBox();
            this.timeStart = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.recordLabel2 = new System.Windows.Forms.Label();
            this.recordLabel1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.recordEnd);
            this.groupBox1.Controls.Add(this.recordStart);
            this.groupBox1.Controls.Add(this.timeRecords);
            this.groupBox1.Controls.Add(this.totalEnd);
            this.groupBox1.Controls.Add(this.totalStart);
            this.groupBox1.Controls.Add(this.totalRecords);
            this.groupBox1.Controls.Add(this.timeEnd);
            this.groupBox1.Controls.Add(this.timeStart);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.recordLabel2);
            this.groupBox1.Controls.Add(this.recordLabel1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(567, 148);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Time Scale";
            // 
            // recordEnd
            // 
            this.recordEnd.Location = new System.Drawing.Point(296, 66);
            this.recordEnd.Name = "recordEnd";
            this.recordEnd.Size = new System.Drawing.Size(100, 20);
            this.recordEnd.TabIndex = 9;
            this.recordEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // recordStart
            // 
            this.recordStart.Location = new System.Drawing.Point(165, 66);
            this.recordStart.Name = "recordStart";
            this.recordStart.Size = new System.Drawing.Size(100, 20);
            this.recordStart.TabIndex = 7;
            this.recordStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // timeRecords
            // 
            this.timeRecords.Location = new System.Drawing.Point(457, 40);
            this.timeRecords.Name = "timeRecords";
            this.timeRecords.Size = new System.Drawing.Size(46, 20);
            this.timeRecords.TabIndex = 4;
            this.timeRecords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // totalEnd
            // 
            this.totalEnd.Location = new System.Drawing.Point(296, 111);
            this.totalEnd.Name = "totalEnd";
            this.totalEnd.Size = new System.Drawing.Size(149, 23);
            this.totalEnd.TabIndex = 13;
            this.totalEnd.Text = "button1";
            this.totalEnd.UseVisualStyleBackColor = true;
            this.totalEnd.Click += new System.EventHandler(this.totalEnd_Click);
            // 
            // totalStart
            // 
            this.totalStart.Location = new System.Drawing.Point(116, 111);
            this.totalStart.Name = "totalStart";
            this.totalStart.Size = new System.Drawing.Size(149, 23);
            this.totalStart.TabIndex = 11;
            this.totalStart.Text = "button1";
            this.totalStart.UseVisualStyleBackColor = true;
            this.totalStart.Click += new System.EventHandler(this.totalStart_Click);
            // 
            // totalRecords
            // 
            this.totalRecords.BackColor = System.Drawing.SystemColors.Control;
            this.totalRecords.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.totalRecords.Location = new System.Drawing.Point(464, 116);
            this.totalRecords.Name = "totalRecords";
            this.totalRecords.ReadOnly = true;
            this.totalRecords.Size = new System.Drawing.Size(39, 13);
            this.totalRecords.TabIndex = 14;
            this.totalRecords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // timeEnd
            // 
            this.timeEnd.BackColor = System.Drawing.SystemColors.Window;
            this.timeEnd.Location = new System.Drawing.Point(296, 40);
            this.timeEnd.Mask = "0000/00/00 00:00:00";
            this.timeEnd.Name = "timeEnd";
            this.timeEnd.Size = new System.Drawing.Size(149, 20);
            this.timeEnd.TabIndex = 3;
            this.timeEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // timeStart
            // 
            this.timeStart.BackColor = System.Drawing.SystemColors.Window;
            this.timeStart.Location = new System.Drawing.Point(116, 40);
            this.timeStart.Mask = "0000/00/00 00:00:00";
            this.timeStart.Name = "timeStart";
            this.timeStart.Size = new System.Drawing.Size(149, 20);
            this.timeStart.TabIndex = 1;
            this.timeStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(271, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "to:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(271, 43);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(19, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "to:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(271, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(19, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "to:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 116);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Total Survey From:";
            // 
            // recordLabel2
            // 
            this.recordLabel2.AutoSize = true;
            this.recordLabel2.Location = new System.Drawing.Point(506, 116);
            this.recordLabel2.Name = "recordLabel2";
            this.recordLabel2.Size = new System.Drawing.Size(47, 13);
            this.recordLabel2.TabIndex = 15;
            this.recordLabel2.Text = "Records";
            // 
            // recordLabel1
            // 
            this.recordLabel1.AutoSize = true;
            this.recordLabel1.Location = new System.Drawing.Point(506, 43);
            this.recordLabel1.Name = "recordLabel1";
            this.recordLabel1.Size = new System.Drawing.Size(47, 13);
            this.recordLabel1.TabIndex = 5;
            this.recordLabel1.Text = "Records";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(55, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Record #:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(40, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Display From:";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(423, 177);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(504, 177);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // RegularXAxisForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 209);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XAxisSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "X Axis Scaling";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button totalEnd;
        private System.Windows.Forms.Button totalStart;
        private System.Windows.Forms.TextBox totalRecords;
        private System.Windows.Forms.MaskedTextBox timeEnd;
        private System.Windows.Forms.MaskedTextBox timeStart;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label recordLabel2;
        private System.Windows.Forms.Label recordLabel1;
        private System.Windows.Forms.Label label7;
        private NumberTextBox timeRecords;
        private NumberTextBox recordEnd;
        private NumberTextBox recordStart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
