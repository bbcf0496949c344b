namespace PowerView2.Forms.IEC
{
    partial class IECProgressForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker bw;
        public System.Windows.Forms.Label SpecificMessageLabel;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.Timer UpdateTimer;
        private PowerView2.Controls.ProgressBars.LabelledProgressBar SpecificLabelledProgressBar;
        private PowerView2.Controls.ProgressBars.LabelledProgressBar EntireLabelledProgressBar;
        public System.Windows.Forms.Label EntireMessageLabel;
        private System.Windows.Forms.Label LineLabel;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bw = new System.ComponentModel.BackgroundWorker();
            this.SpecificMessageLabel = new System.Windows.Forms.Label();
            this.QuitButton = new System.Windows.Forms.Button();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.EntireMessageLabel = new System.Windows.Forms.Label();
            this.LineLabel = new System.Windows.Forms.Label();
            this.EntireLabelledProgressBar = new PowerView2.Controls.ProgressBars.LabelledProgressBar();
            this.SpecificLabelledProgressBar = new PowerView2.Controls.ProgressBars.LabelledProgressBar();
            this.SuspendLayout();
            // 
            // bw
            // 
            this.bw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_DoWork);
            this.bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_RunWorkerCompleted);
            // 
            // SpecificMessageLabel
            // 
            this.SpecificMessageLabel.AutoSize = true;
            this.SpecificMessageLabel.Location = new System.Drawing.Point(12, 105);
            this.SpecificMessageLabel.Name = "SpecificMessageLabel";
            this.SpecificMessageLabel.Size = new System.Drawing.Size(13, 13);
            this.SpecificMessageLabel.TabIndex = 3;
            this.SpecificMessageLabel.Text = "?";
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(187, 175);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 5;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            this.QuitButton.Click += new System.EventHandler(this.QuitButton_Click);
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Enabled = true;
            this.UpdateTimer.Interval = 50;
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // EntireMessageLabel
            // 
            this.EntireMessageLabel.AutoSize = true;
            this.EntireMessageLabel.Location = new System.Drawing.Point(12, 15);
            this.EntireMessageLabel.Name = "EntireMessageLabel";
            this.EntireMessageLabel.Size = new System.Drawing.Size(127, 13);
            this.EntireMessageLabel.TabIndex = 0;
            this.EntireMessageLabel.Text = "Computing IEC Quantities";
            // 
            // LineLabel
            // 
            this.LineLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LineLabel.Location = new System.Drawing.Point(12, 90);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(250, 2);
            this.LineLabel.TabIndex = 2;
            // 
            // EntireLabelledProgressBar
            // 
            this.EntireLabelledProgressBar.Location = new System.Drawing.Point(12, 40);
            this.EntireLabelledProgressBar.Maximum = 1000;
            this.EntireLabelledProgressBar.Name = "EntireLabelledProgressBar";
            this.EntireLabelledProgressBar.Size = new System.Drawing.Size(250, 33);
            this.EntireLabelledProgressBar.TabIndex = 1;
            this.EntireLabelledProgressBar.TextColour = System.Drawing.SystemColors.ControlText;
            this.EntireLabelledProgressBar.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // SpecificLabelledProgressBar
            // 
            this.SpecificLabelledProgressBar.Location = new System.Drawing.Point(12, 130);
            this.SpecificLabelledProgressBar.Maximum = 1000;
            this.SpecificLabelledProgressBar.Name = "SpecificLabelledProgressBar";
            this.SpecificLabelledProgressBar.Size = new System.Drawing.Size(250, 33);
            this.SpecificLabelledProgressBar.TabIndex = 4;
            this.SpecificLabelledProgressBar.TextColour = System.Drawing.SystemColors.ControlText;
            this.SpecificLabelledProgressBar.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // IECProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(275, 210);
            this.Controls.Add(this.LineLabel);
            this.Controls.Add(this.EntireMessageLabel);
            this.Controls.Add(this.EntireLabelledProgressBar);
            this.Controls.Add(this.SpecificLabelledProgressBar);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.SpecificMessageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IECProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IEC Computation Progress";
            this.Shown += new System.EventHandler(this.IECProgressForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
