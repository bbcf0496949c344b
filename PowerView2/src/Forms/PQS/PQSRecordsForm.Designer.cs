namespace PowerView2.Forms.PQS
{
    partial class PQSRecordsForm
    {
        #region [ Members ]

        /// <summary>
        /// Represents the components of this form.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        private NumberTextBox SelectedRecordsNumberTextBox;
        private PowerView2.Controls.TextBoxes.DateTimeTextBox SelectedFinishDateTimeTextBox;
        private System.Windows.Forms.Label SelectedToLabel;
        private System.Windows.Forms.Label SelectedLabel;
        private PowerView2.Controls.TextBoxes.DateTimeTextBox SelectedStartDateTimeTextBox;
        private System.Windows.Forms.Label SelectedRecordsLabel;
        private System.Windows.Forms.Label TotalToLabel;
        private System.Windows.Forms.Button TotalFinishButton;
        private System.Windows.Forms.Button TotalStartButton;
        private System.Windows.Forms.Label TotalLabel;
        private System.Windows.Forms.Button TotalRecordsButton;
        private System.Windows.Forms.Label TotalRecordsLabel;
        private System.Windows.Forms.Label SelectedRecordLabel;
        private NumberTextBox SelectedRecordFinishNumberTextBox;
        private NumberTextBox SelectedRecordStartNumberTextBox;
        private System.Windows.Forms.Label SelectedRecordToLabel;
        private System.Windows.Forms.Label TotalRecordToLabel;
        private System.Windows.Forms.Button TotalRecordFinishButton;
        private System.Windows.Forms.Button TotalRecordStartButton;
        private System.Windows.Forms.Label TotalRecordLabel;

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.RecordsGroupBox = new System.Windows.Forms.GroupBox();
            this.TotalRecordRecordsLabel = new System.Windows.Forms.Label();
            this.SelectedRecordRecordsLabel = new System.Windows.Forms.Label();
            this.TotalRecordToLabel = new System.Windows.Forms.Label();
            this.TotalRecordFinishButton = new System.Windows.Forms.Button();
            this.TotalRecordStartButton = new System.Windows.Forms.Button();
            this.TotalRecordLabel = new System.Windows.Forms.Label();
            this.SelectedRecordFinishNumberTextBox = new NumberTextBox();
            this.SelectedRecordStartNumberTextBox = new NumberTextBox();
            this.SelectedRecordToLabel = new System.Windows.Forms.Label();
            this.SelectedRecordLabel = new System.Windows.Forms.Label();
            this.TotalRecordsLabel = new System.Windows.Forms.Label();
            this.TotalRecordsButton = new System.Windows.Forms.Button();
            this.TotalToLabel = new System.Windows.Forms.Label();
            this.TotalFinishButton = new System.Windows.Forms.Button();
            this.TotalStartButton = new System.Windows.Forms.Button();
            this.TotalLabel = new System.Windows.Forms.Label();
            this.SelectedRecordsLabel = new System.Windows.Forms.Label();
            this.SelectedRecordsNumberTextBox = new NumberTextBox();
            this.SelectedFinishDateTimeTextBox = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
            this.SelectedToLabel = new System.Windows.Forms.Label();
            this.SelectedLabel = new System.Windows.Forms.Label();
            this.SelectedStartDateTimeTextBox = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
            this.RecordsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(526, 185);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(607, 185);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // RecordsGroupBox
            // 
            this.RecordsGroupBox.Controls.Add(this.TotalRecordRecordsLabel);
            this.RecordsGroupBox.Controls.Add(this.SelectedRecordRecordsLabel);
            this.RecordsGroupBox.Controls.Add(this.TotalRecordToLabel);
            this.RecordsGroupBox.Controls.Add(this.TotalRecordFinishButton);
            this.RecordsGroupBox.Controls.Add(this.TotalRecordStartButton);
            this.RecordsGroupBox.Controls.Add(this.TotalRecordLabel);
            this.RecordsGroupBox.Controls.Add(this.SelectedRecordFinishNumberTextBox);
            this.RecordsGroupBox.Controls.Add(this.SelectedRecordStartNumberTextBox);
            this.RecordsGroupBox.Controls.Add(this.SelectedRecordToLabel);
            this.RecordsGroupBox.Controls.Add(this.SelectedRecordLabel);
            this.RecordsGroupBox.Controls.Add(this.TotalRecordsLabel);
            this.RecordsGroupBox.Controls.Add(this.TotalRecordsButton);
            this.RecordsGroupBox.Controls.Add(this.TotalToLabel);
            this.RecordsGroupBox.Controls.Add(this.TotalFinishButton);
            this.RecordsGroupBox.Controls.Add(this.TotalStartButton);
            this.RecordsGroupBox.Controls.Add(this.TotalLabel);
            this.RecordsGroupBox.Controls.Add(this.SelectedRecordsLabel);
            this.RecordsGroupBox.Controls.Add(this.SelectedRecordsNumberTextBox);
            this.RecordsGroupBox.Controls.Add(this.SelectedFinishDateTimeTextBox);
            this.RecordsGroupBox.Controls.Add(this.SelectedToLabel);
            this.RecordsGroupBox.Controls.Add(this.SelectedLabel);
            this.RecordsGroupBox.Controls.Add(this.SelectedStartDateTimeTextBox);
            this.RecordsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.RecordsGroupBox.Name = "RecordsGroupBox";
            this.RecordsGroupBox.Size = new System.Drawing.Size(670, 160);
            this.RecordsGroupBox.TabIndex = 0;
            this.RecordsGroupBox.TabStop = false;
            this.RecordsGroupBox.Text = "Records";
            // 
            // TotalRecordRecordsLabel
            // 
            this.TotalRecordRecordsLabel.AutoSize = true;
            this.TotalRecordRecordsLabel.Location = new System.Drawing.Point(447, 120);
            this.TotalRecordRecordsLabel.Name = "TotalRecordRecordsLabel";
            this.TotalRecordRecordsLabel.Size = new System.Drawing.Size(47, 13);
            this.TotalRecordRecordsLabel.TabIndex = 21;
            this.TotalRecordRecordsLabel.Text = "Records";
            // 
            // SelectedRecordRecordsLabel
            // 
            this.SelectedRecordRecordsLabel.AutoSize = true;
            this.SelectedRecordRecordsLabel.Location = new System.Drawing.Point(447, 90);
            this.SelectedRecordRecordsLabel.Name = "SelectedRecordRecordsLabel";
            this.SelectedRecordRecordsLabel.Size = new System.Drawing.Size(47, 13);
            this.SelectedRecordRecordsLabel.TabIndex = 16;
            this.SelectedRecordRecordsLabel.Text = "Records";
            // 
            // TotalRecordToLabel
            // 
            this.TotalRecordToLabel.AutoSize = true;
            this.TotalRecordToLabel.Location = new System.Drawing.Point(269, 120);
            this.TotalRecordToLabel.Name = "TotalRecordToLabel";
            this.TotalRecordToLabel.Size = new System.Drawing.Size(16, 13);
            this.TotalRecordToLabel.TabIndex = 19;
            this.TotalRecordToLabel.Text = "to";
            // 
            // TotalRecordFinishButton
            // 
            this.TotalRecordFinishButton.Location = new System.Drawing.Point(291, 115);
            this.TotalRecordFinishButton.Name = "TotalRecordFinishButton";
            this.TotalRecordFinishButton.Size = new System.Drawing.Size(150, 23);
            this.TotalRecordFinishButton.TabIndex = 20;
            this.TotalRecordFinishButton.UseVisualStyleBackColor = true;
            this.TotalRecordFinishButton.Click += new System.EventHandler(this.TotalRecordFinishButton_Click);
            // 
            // TotalRecordStartButton
            // 
            this.TotalRecordStartButton.Location = new System.Drawing.Point(113, 115);
            this.TotalRecordStartButton.Name = "TotalRecordStartButton";
            this.TotalRecordStartButton.Size = new System.Drawing.Size(150, 23);
            this.TotalRecordStartButton.TabIndex = 18;
            this.TotalRecordStartButton.UseVisualStyleBackColor = true;
            this.TotalRecordStartButton.Click += new System.EventHandler(this.TotalRecordStartButton_Click);
            // 
            // TotalRecordLabel
            // 
            this.TotalRecordLabel.AutoSize = true;
            this.TotalRecordLabel.Location = new System.Drawing.Point(38, 120);
            this.TotalRecordLabel.Name = "TotalRecordLabel";
            this.TotalRecordLabel.Size = new System.Drawing.Size(69, 13);
            this.TotalRecordLabel.TabIndex = 17;
            this.TotalRecordLabel.Text = "Total Range:";
            // 
            // SelectedRecordFinishNumberTextBox
            // 
            this.SelectedRecordFinishNumberTextBox.Location = new System.Drawing.Point(291, 87);
            this.SelectedRecordFinishNumberTextBox.MaxLength = 24;
            this.SelectedRecordFinishNumberTextBox.Name = "SelectedRecordFinishNumberTextBox";
            this.SelectedRecordFinishNumberTextBox.Size = new System.Drawing.Size(150, 20);
            this.SelectedRecordFinishNumberTextBox.TabIndex = 15;
            this.SelectedRecordFinishNumberTextBox.Text = "0";
            this.SelectedRecordFinishNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SelectedRecordFinishNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SelectedRecordFinishNumberTextBox_Validating);
            // 
            // SelectedRecordStartNumberTextBox
            // 
            this.SelectedRecordStartNumberTextBox.Location = new System.Drawing.Point(113, 87);
            this.SelectedRecordStartNumberTextBox.MaxLength = 24;
            this.SelectedRecordStartNumberTextBox.Name = "SelectedRecordStartNumberTextBox";
            this.SelectedRecordStartNumberTextBox.Size = new System.Drawing.Size(150, 20);
            this.SelectedRecordStartNumberTextBox.TabIndex = 13;
            this.SelectedRecordStartNumberTextBox.Text = "0";
            this.SelectedRecordStartNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SelectedRecordStartNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SelectedRecordStartNumberTextBox_Validating);
            // 
            // SelectedRecordToLabel
            // 
            this.SelectedRecordToLabel.AutoSize = true;
            this.SelectedRecordToLabel.Location = new System.Drawing.Point(269, 90);
            this.SelectedRecordToLabel.Name = "SelectedRecordToLabel";
            this.SelectedRecordToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedRecordToLabel.TabIndex = 14;
            this.SelectedRecordToLabel.Text = "to";
            // 
            // SelectedRecordLabel
            // 
            this.SelectedRecordLabel.AutoSize = true;
            this.SelectedRecordLabel.Location = new System.Drawing.Point(20, 90);
            this.SelectedRecordLabel.Name = "SelectedRecordLabel";
            this.SelectedRecordLabel.Size = new System.Drawing.Size(87, 13);
            this.SelectedRecordLabel.TabIndex = 12;
            this.SelectedRecordLabel.Text = "Selected Range:";
            // 
            // TotalRecordsLabel
            // 
            this.TotalRecordsLabel.AutoSize = true;
            this.TotalRecordsLabel.Location = new System.Drawing.Point(603, 60);
            this.TotalRecordsLabel.Name = "TotalRecordsLabel";
            this.TotalRecordsLabel.Size = new System.Drawing.Size(47, 13);
            this.TotalRecordsLabel.TabIndex = 11;
            this.TotalRecordsLabel.Text = "Records";
            // 
            // TotalRecordsButton
            // 
            this.TotalRecordsButton.Enabled = false;
            this.TotalRecordsButton.Location = new System.Drawing.Point(447, 55);
            this.TotalRecordsButton.Name = "TotalRecordsButton";
            this.TotalRecordsButton.Size = new System.Drawing.Size(150, 23);
            this.TotalRecordsButton.TabIndex = 10;
            this.TotalRecordsButton.UseVisualStyleBackColor = true;
            // 
            // TotalToLabel
            // 
            this.TotalToLabel.AutoSize = true;
            this.TotalToLabel.Location = new System.Drawing.Point(269, 60);
            this.TotalToLabel.Name = "TotalToLabel";
            this.TotalToLabel.Size = new System.Drawing.Size(16, 13);
            this.TotalToLabel.TabIndex = 8;
            this.TotalToLabel.Text = "to";
            // 
            // TotalFinishButton
            // 
            this.TotalFinishButton.Location = new System.Drawing.Point(291, 55);
            this.TotalFinishButton.Name = "TotalFinishButton";
            this.TotalFinishButton.Size = new System.Drawing.Size(150, 23);
            this.TotalFinishButton.TabIndex = 9;
            this.TotalFinishButton.UseVisualStyleBackColor = true;
            this.TotalFinishButton.Click += new System.EventHandler(this.TotalFinishButton_Click);
            // 
            // TotalStartButton
            // 
            this.TotalStartButton.Location = new System.Drawing.Point(113, 55);
            this.TotalStartButton.Name = "TotalStartButton";
            this.TotalStartButton.Size = new System.Drawing.Size(150, 23);
            this.TotalStartButton.TabIndex = 7;
            this.TotalStartButton.UseVisualStyleBackColor = true;
            this.TotalStartButton.Click += new System.EventHandler(this.TotalStartButton_Click);
            // 
            // TotalLabel
            // 
            this.TotalLabel.AutoSize = true;
            this.TotalLabel.Location = new System.Drawing.Point(38, 60);
            this.TotalLabel.Name = "TotalLabel";
            this.TotalLabel.Size = new System.Drawing.Size(69, 13);
            this.TotalLabel.TabIndex = 6;
            this.TotalLabel.Text = "Total Range:";
            // 
            // SelectedRecordsLabel
            // 
            this.SelectedRecordsLabel.AutoSize = true;
            this.SelectedRecordsLabel.Location = new System.Drawing.Point(603, 30);
            this.SelectedRecordsLabel.Name = "SelectedRecordsLabel";
            this.SelectedRecordsLabel.Size = new System.Drawing.Size(47, 13);
            this.SelectedRecordsLabel.TabIndex = 5;
            this.SelectedRecordsLabel.Text = "Records";
            // 
            // SelectedRecordsNumberTextBox
            // 
            this.SelectedRecordsNumberTextBox.Location = new System.Drawing.Point(447, 27);
            this.SelectedRecordsNumberTextBox.MaxLength = 24;
            this.SelectedRecordsNumberTextBox.Name = "SelectedRecordsNumberTextBox";
            this.SelectedRecordsNumberTextBox.Size = new System.Drawing.Size(150, 20);
            this.SelectedRecordsNumberTextBox.TabIndex = 4;
            this.SelectedRecordsNumberTextBox.Text = "0";
            this.SelectedRecordsNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SelectedRecordsNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SelectedRecordsNumberTextBox_Validating);
            // 
            // SelectedFinishDateTimeTextBox
            // 
            this.SelectedFinishDateTimeTextBox.Location = new System.Drawing.Point(291, 27);
            this.SelectedFinishDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.SelectedFinishDateTimeTextBox.Name = "SelectedFinishDateTimeTextBox";
            this.SelectedFinishDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
            this.SelectedFinishDateTimeTextBox.TabIndex = 3;
            this.SelectedFinishDateTimeTextBox.Text = "00010101000000000";
            this.SelectedFinishDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SelectedFinishDateTimeTextBox.Value = new System.DateTime(0L);
            this.SelectedFinishDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SelectedFinishDateTimeTextBox_Validating);
            // 
            // SelectedToLabel
            // 
            this.SelectedToLabel.AutoSize = true;
            this.SelectedToLabel.Location = new System.Drawing.Point(269, 30);
            this.SelectedToLabel.Name = "SelectedToLabel";
            this.SelectedToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedToLabel.TabIndex = 2;
            this.SelectedToLabel.Text = "to";
            // 
            // SelectedLabel
            // 
            this.SelectedLabel.AutoSize = true;
            this.SelectedLabel.Location = new System.Drawing.Point(20, 30);
            this.SelectedLabel.Name = "SelectedLabel";
            this.SelectedLabel.Size = new System.Drawing.Size(87, 13);
            this.SelectedLabel.TabIndex = 0;
            this.SelectedLabel.Text = "Selected Range:";
            // 
            // SelectedStartDateTimeTextBox
            // 
            this.SelectedStartDateTimeTextBox.Location = new System.Drawing.Point(113, 27);
            this.SelectedStartDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.SelectedStartDateTimeTextBox.Name = "SelectedStartDateTimeTextBox";
            this.SelectedStartDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
            this.SelectedStartDateTimeTextBox.TabIndex = 1;
            this.SelectedStartDateTimeTextBox.Text = "00010101000000000";
            this.SelectedStartDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SelectedStartDateTimeTextBox.Value = new System.DateTime(0L);
            this.SelectedStartDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SelectedStartDateTimeTextBox_Validating);
            // 
            // PQSRecordsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(695, 220);
            this.Controls.Add(this.RecordsGroupBox);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PQSRecordsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Records";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PQSRecordsForm_FormClosing);
            this.Load += new System.EventHandler(this.PQSRecordsForm_Load);
            this.RecordsGroupBox.ResumeLayout(false);
            this.RecordsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region [ Members ]

        /// <summary>
        /// Represents the OK button.
        /// </summary>
        protected System.Windows.Forms.Button OKButton;

        /// <summary>
        /// Represents the Cancel button.
        /// </summary>
        protected System.Windows.Forms.Button QuitButton;

        /// <summary>
        /// Represents the records group box.
        /// </summary>
        protected System.Windows.Forms.GroupBox RecordsGroupBox;
        private System.Windows.Forms.Label TotalRecordRecordsLabel;
        private System.Windows.Forms.Label SelectedRecordRecordsLabel;
        #endregion

        #endregion

    }
}
