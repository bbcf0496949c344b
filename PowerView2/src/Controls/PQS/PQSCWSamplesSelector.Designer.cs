using System.Windows.Forms;

using PowerView2.Controls.TextBoxes;

namespace PowerView2.Controls.PQS
{
    partial class PQSCWSamplesSelector
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TotalCyclesLabel = new Label();
            this.CyclesButton = new Button();
            this.SelectedCyclesLabel = new Label();
            this.MaximumButton = new Button();
            this.TotalToLabel = new Label();
            this.MinimumButton = new Button();
            this.TotalLabel = new Label();
            this.FinishRecordSampleNumberLabel = new Label();
            this.FinishRecordNumberLabel = new Label();
            this.SampleToLabel = new Label();
            this.StartRecordSampleNumberLabel = new Label();
            this.SelectedToLabel = new Label();
            this.StartRecordNumberLabel = new Label();
            this.SelectedLabel = new Label();
            this.FinishRecordNumberTextBox = new NumberTextBox();
            this.StartSampleDateTimeTextBox = new DateTimeTextBox();
            this.StartRecordSampleNumberTextBox = new NumberTextBox();
            this.CyclesNumberTextBox = new NumberTextBox();
            this.FinishRecordSampleNumberTextBox = new NumberTextBox();
            this.StartRecordNumberTextBox = new NumberTextBox();
            this.FinishSampleDateTimeTextBox = new DateTimeTextBox();
            this.SuspendLayout();
            // 
            // TotalCyclesLabel
            // 
            this.TotalCyclesLabel.AutoSize = true;
            this.TotalCyclesLabel.Location = new System.Drawing.Point(553, 66);
            this.TotalCyclesLabel.Name = "TotalCyclesLabel";
            this.TotalCyclesLabel.Size = new System.Drawing.Size(38, 13);
            this.TotalCyclesLabel.TabIndex = 20;
            this.TotalCyclesLabel.Text = "Cycles";
            // 
            // CyclesButton
            // 
            this.CyclesButton.Enabled = false;
            this.CyclesButton.Location = new System.Drawing.Point(447, 61);
            this.CyclesButton.Name = "CyclesButton";
            this.CyclesButton.Size = new System.Drawing.Size(100, 23);
            this.CyclesButton.TabIndex = 19;
            this.CyclesButton.UseVisualStyleBackColor = true;
            // 
            // SelectedCyclesLabel
            // 
            this.SelectedCyclesLabel.AutoSize = true;
            this.SelectedCyclesLabel.Location = new System.Drawing.Point(553, 6);
            this.SelectedCyclesLabel.Name = "SelectedCyclesLabel";
            this.SelectedCyclesLabel.Size = new System.Drawing.Size(38, 13);
            this.SelectedCyclesLabel.TabIndex = 5;
            this.SelectedCyclesLabel.Text = "Cycles";
            // 
            // MaximumButton
            // 
            this.MaximumButton.Location = new System.Drawing.Point(291, 61);
            this.MaximumButton.Name = "MaximumButton";
            this.MaximumButton.Size = new System.Drawing.Size(150, 23);
            this.MaximumButton.TabIndex = 18;
            this.MaximumButton.UseVisualStyleBackColor = true;
            this.MaximumButton.Click += new System.EventHandler(this.MaximumButton_Click);
            // 
            // TotalToLabel
            // 
            this.TotalToLabel.AutoSize = true;
            this.TotalToLabel.Location = new System.Drawing.Point(269, 66);
            this.TotalToLabel.Name = "TotalToLabel";
            this.TotalToLabel.Size = new System.Drawing.Size(16, 13);
            this.TotalToLabel.TabIndex = 17;
            this.TotalToLabel.Text = "to";
            // 
            // MinimumButton
            // 
            this.MinimumButton.Location = new System.Drawing.Point(113, 61);
            this.MinimumButton.Name = "MinimumButton";
            this.MinimumButton.Size = new System.Drawing.Size(150, 23);
            this.MinimumButton.TabIndex = 16;
            this.MinimumButton.UseVisualStyleBackColor = true;
            this.MinimumButton.Click += new System.EventHandler(this.MinimumButton_Click);
            // 
            // TotalLabel
            // 
            this.TotalLabel.AutoSize = true;
            this.TotalLabel.Location = new System.Drawing.Point(21, 66);
            this.TotalLabel.Name = "TotalLabel";
            this.TotalLabel.Size = new System.Drawing.Size(69, 13);
            this.TotalLabel.TabIndex = 15;
            this.TotalLabel.Text = "Total Range:";
            // 
            // FinishRecordSampleNumberLabel
            // 
            this.FinishRecordSampleNumberLabel.AutoSize = true;
            this.FinishRecordSampleNumberLabel.Location = new System.Drawing.Point(408, 36);
            this.FinishRecordSampleNumberLabel.Name = "FinishRecordSampleNumberLabel";
            this.FinishRecordSampleNumberLabel.Size = new System.Drawing.Size(55, 13);
            this.FinishRecordSampleNumberLabel.TabIndex = 13;
            this.FinishRecordSampleNumberLabel.Text = "Sample #:";
            // 
            // FinishRecordNumberLabel
            // 
            this.FinishRecordNumberLabel.AutoSize = true;
            this.FinishRecordNumberLabel.Location = new System.Drawing.Point(291, 36);
            this.FinishRecordNumberLabel.Name = "FinishRecordNumberLabel";
            this.FinishRecordNumberLabel.Size = new System.Drawing.Size(55, 13);
            this.FinishRecordNumberLabel.TabIndex = 11;
            this.FinishRecordNumberLabel.Text = "Record #:";
            // 
            // SampleToLabel
            // 
            this.SampleToLabel.AutoSize = true;
            this.SampleToLabel.Location = new System.Drawing.Point(269, 36);
            this.SampleToLabel.Name = "SampleToLabel";
            this.SampleToLabel.Size = new System.Drawing.Size(16, 13);
            this.SampleToLabel.TabIndex = 10;
            this.SampleToLabel.Text = "to";
            // 
            // StartRecordSampleNumberLabel
            // 
            this.StartRecordSampleNumberLabel.AutoSize = true;
            this.StartRecordSampleNumberLabel.Location = new System.Drawing.Point(152, 36);
            this.StartRecordSampleNumberLabel.Name = "StartRecordSampleNumberLabel";
            this.StartRecordSampleNumberLabel.Size = new System.Drawing.Size(55, 13);
            this.StartRecordSampleNumberLabel.TabIndex = 8;
            this.StartRecordSampleNumberLabel.Text = "Sample #:";
            // 
            // SelectedToLabel
            // 
            this.SelectedToLabel.AutoSize = true;
            this.SelectedToLabel.Location = new System.Drawing.Point(269, 6);
            this.SelectedToLabel.Name = "SelectedToLabel";
            this.SelectedToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedToLabel.TabIndex = 2;
            this.SelectedToLabel.Text = "to";
            // 
            // StartRecordNumberLabel
            // 
            this.StartRecordNumberLabel.AutoSize = true;
            this.StartRecordNumberLabel.Location = new System.Drawing.Point(35, 36);
            this.StartRecordNumberLabel.Name = "StartRecordNumberLabel";
            this.StartRecordNumberLabel.Size = new System.Drawing.Size(55, 13);
            this.StartRecordNumberLabel.TabIndex = 6;
            this.StartRecordNumberLabel.Text = "Record #:";
            // 
            // SelectedLabel
            // 
            this.SelectedLabel.AutoSize = true;
            this.SelectedLabel.Location = new System.Drawing.Point(3, 6);
            this.SelectedLabel.Name = "SelectedLabel";
            this.SelectedLabel.Size = new System.Drawing.Size(87, 13);
            this.SelectedLabel.TabIndex = 0;
            this.SelectedLabel.Text = "Selected Range:";
            // 
            // FinishRecordNumberTextBox
            // 
            this.FinishRecordNumberTextBox.Location = new System.Drawing.Point(352, 33);
            this.FinishRecordNumberTextBox.Name = "FinishRecordNumberTextBox";
            this.FinishRecordNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.FinishRecordNumberTextBox.TabIndex = 12;
            this.FinishRecordNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishRecordNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishRecordNumberTextBox_Validating);
            // 
            // StartSampleDateTimeTextBox
            // 
            this.StartSampleDateTimeTextBox.Location = new System.Drawing.Point(113, 3);
            this.StartSampleDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.StartSampleDateTimeTextBox.Name = "StartSampleDateTimeTextBox";
            this.StartSampleDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
            this.StartSampleDateTimeTextBox.TabIndex = 1;
            this.StartSampleDateTimeTextBox.Text = "00010101000000000";
            this.StartSampleDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartSampleDateTimeTextBox.Value = new System.DateTime(((long)(0)));
            this.StartSampleDateTimeTextBox.Enter += new System.EventHandler(this.StartSampleDateTimeTextBox_Enter);
            this.StartSampleDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartSampleDateTimeTextBox_Validating);
            // 
            // StartRecordSampleNumberTextBox
            // 
            this.StartRecordSampleNumberTextBox.Location = new System.Drawing.Point(213, 33);
            this.StartRecordSampleNumberTextBox.Name = "StartRecordSampleNumberTextBox";
            this.StartRecordSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.StartRecordSampleNumberTextBox.TabIndex = 9;
            this.StartRecordSampleNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartRecordSampleNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartRecordSampleNumberTextBox_Validating);
            // 
            // CyclesNumberTextBox
            // 
            this.CyclesNumberTextBox.Location = new System.Drawing.Point(447, 3);
            this.CyclesNumberTextBox.Name = "CyclesNumberTextBox";
            this.CyclesNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.CyclesNumberTextBox.TabIndex = 4;
            this.CyclesNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CyclesNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.CyclesNumberTextBox_Validating);
            // 
            // FinishRecordSampleNumberTextBox
            // 
            this.FinishRecordSampleNumberTextBox.Location = new System.Drawing.Point(469, 33);
            this.FinishRecordSampleNumberTextBox.Name = "FinishRecordSampleNumberTextBox";
            this.FinishRecordSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.FinishRecordSampleNumberTextBox.TabIndex = 14;
            this.FinishRecordSampleNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishRecordSampleNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishRecordSampleNumberTextBox_Validating);
            // 
            // StartRecordNumberTextBox
            // 
            this.StartRecordNumberTextBox.Location = new System.Drawing.Point(96, 33);
            this.StartRecordNumberTextBox.Name = "StartRecordNumberTextBox";
            this.StartRecordNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.StartRecordNumberTextBox.TabIndex = 7;
            this.StartRecordNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartRecordNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartRecordNumberTextBox_Validating);
            // 
            // FinishSampleDateTimeTextBox
            // 
            this.FinishSampleDateTimeTextBox.Location = new System.Drawing.Point(291, 3);
            this.FinishSampleDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.FinishSampleDateTimeTextBox.Name = "FinishSampleDateTimeTextBox";
            this.FinishSampleDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
            this.FinishSampleDateTimeTextBox.TabIndex = 3;
            this.FinishSampleDateTimeTextBox.Text = "00010101000000000";
            this.FinishSampleDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishSampleDateTimeTextBox.Value = new System.DateTime(((long)(0)));
            this.FinishSampleDateTimeTextBox.Enter += new System.EventHandler(this.FinishSampleDateTimeTextBox_Enter);
            this.FinishSampleDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishSampleDateTimeTextBox_Validating);
            // 
            // PQSSamplesSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(SelectedLabel);
            this.Controls.Add(TotalCyclesLabel);
            this.Controls.Add(FinishRecordNumberLabel);
            this.Controls.Add(FinishSampleDateTimeTextBox);
            this.Controls.Add(CyclesButton);
            this.Controls.Add(MinimumButton);
            this.Controls.Add(FinishRecordNumberTextBox);
            this.Controls.Add(TotalToLabel);
            this.Controls.Add(StartSampleDateTimeTextBox);
            this.Controls.Add(StartRecordNumberTextBox);
            this.Controls.Add(SampleToLabel);
            this.Controls.Add(SelectedToLabel);
            this.Controls.Add(SelectedCyclesLabel);
            this.Controls.Add(TotalLabel);
            this.Controls.Add(FinishRecordSampleNumberLabel);
            this.Controls.Add(MaximumButton);
            this.Controls.Add(StartRecordSampleNumberTextBox);
            this.Controls.Add(StartRecordSampleNumberLabel);
            this.Controls.Add(CyclesNumberTextBox);
            this.Controls.Add(StartRecordNumberLabel);
            this.Controls.Add(FinishRecordSampleNumberTextBox);
            this.Name = "PQSSamplesSelector";
            this.Size = new System.Drawing.Size(594, 87);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label TotalCyclesLabel;
        private Button CyclesButton;
        private Label SelectedCyclesLabel;
        private NumberTextBox CyclesNumberTextBox;
        private Button MaximumButton;
        private Label TotalToLabel;
        private Button MinimumButton;
        private Label TotalLabel;
        private NumberTextBox FinishRecordSampleNumberTextBox;
        private Label FinishRecordSampleNumberLabel;
        private NumberTextBox FinishRecordNumberTextBox;
        private Label FinishRecordNumberLabel;
        private Label SampleToLabel;
        private NumberTextBox StartRecordSampleNumberTextBox;
        private Label StartRecordSampleNumberLabel;
        private NumberTextBox StartRecordNumberTextBox;
        private DateTimeTextBox FinishSampleDateTimeTextBox;
        private Label SelectedToLabel;
        private DateTimeTextBox StartSampleDateTimeTextBox;
        private Label StartRecordNumberLabel;
        private Label SelectedLabel;
    }
}
