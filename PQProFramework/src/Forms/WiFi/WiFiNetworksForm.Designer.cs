namespace PQProFramework.Forms.WiFi {
    partial class WiFiNetworksForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }

                if (this.Handler != null) {
                    this.Handler.Dispose();
					this.Handler = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.ActButton = new System.Windows.Forms.Button();
			this.EnumerateButton = new System.Windows.Forms.Button();
			this.EntriesListBox = new System.Windows.Forms.ListBox();
			this.EnumerateBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.CleanButton = new System.Windows.Forms.Button();
			this.MainDiscoverAnimation = new PQProFramework.Controls.DiscoverAnimation();
			this.SuspendLayout();
			// 
			// ActButton
			// 
			this.ActButton.Location = new System.Drawing.Point(187, 120);
			this.ActButton.Name = "ActButton";
			this.ActButton.Size = new System.Drawing.Size(75, 23);
			this.ActButton.TabIndex = 3;
			this.ActButton.Text = "?";
			this.ActButton.UseVisualStyleBackColor = true;
			this.ActButton.Click += new System.EventHandler(this.ActButton_Click);
			// 
			// EnumerateButton
			// 
			this.EnumerateButton.Location = new System.Drawing.Point(25, 120);
			this.EnumerateButton.Name = "EnumerateButton";
			this.EnumerateButton.Size = new System.Drawing.Size(75, 23);
			this.EnumerateButton.TabIndex = 1;
			this.EnumerateButton.Text = "Discover";
			this.EnumerateButton.UseVisualStyleBackColor = true;
			this.EnumerateButton.Click += new System.EventHandler(this.EnumerateButton_Click);
			// 
			// EntriesListBox
			// 
			this.EntriesListBox.FormattingEnabled = true;
			this.EntriesListBox.Location = new System.Drawing.Point(12, 12);
			this.EntriesListBox.Name = "EntriesListBox";
			this.EntriesListBox.Size = new System.Drawing.Size(250, 95);
			this.EntriesListBox.TabIndex = 0;
			this.EntriesListBox.SelectedIndexChanged += new System.EventHandler(this.EntriesListBox_SelectedIndexChanged);
			this.EntriesListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.EntriesListBox_MouseDoubleClick);
			// 
			// EnumerateBackgroundWorker
			// 
			this.EnumerateBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.EnumerateBackgroundWorker_DoWork);
			this.EnumerateBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.EnumerateBackgroundWorker_RunWorkerCompleted);
			// 
			// CleanButton
			// 
			this.CleanButton.Location = new System.Drawing.Point(106, 120);
			this.CleanButton.Name = "CleanButton";
			this.CleanButton.Size = new System.Drawing.Size(75, 23);
			this.CleanButton.TabIndex = 2;
			this.CleanButton.Text = "Remove";
			this.CleanButton.UseVisualStyleBackColor = true;
			this.CleanButton.Click += new System.EventHandler(this.CleanButton_Click);
			// 
			// MainDiscoverAnimation
			// 
			this.MainDiscoverAnimation.BackColor = System.Drawing.SystemColors.Control;
			this.MainDiscoverAnimation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.MainDiscoverAnimation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainDiscoverAnimation.Location = new System.Drawing.Point(0, 0);
			this.MainDiscoverAnimation.Name = "MainDiscoverAnimation";
			this.MainDiscoverAnimation.Size = new System.Drawing.Size(275, 155);
			this.MainDiscoverAnimation.TabIndex = 4;
			this.MainDiscoverAnimation.Visible = false;
			// 
			// WiFiNetworksForm
			// 
			this.AcceptButton = this.ActButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(275, 155);
			this.Controls.Add(this.MainDiscoverAnimation);
			this.Controls.Add(this.CleanButton);
			this.Controls.Add(this.ActButton);
			this.Controls.Add(this.EnumerateButton);
			this.Controls.Add(this.EntriesListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WiFiNetworksForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WiFi";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WiFiNetworksForm_FormClosing);
			this.Load += new System.EventHandler(this.WiFiNetworksForm_Load);
			this.Shown += new System.EventHandler(this.WiFiNetworksForm_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WiFiNetworksForm_KeyDown);
			this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.Button ActButton;
		private System.Windows.Forms.Button EnumerateButton;
		private System.Windows.Forms.ListBox EntriesListBox;
		private System.ComponentModel.BackgroundWorker EnumerateBackgroundWorker;
		private System.Windows.Forms.Button CleanButton;
		private Controls.DiscoverAnimation MainDiscoverAnimation;
	}
}
