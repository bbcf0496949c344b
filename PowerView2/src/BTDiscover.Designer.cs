namespace PowerView2
{
	partial class BTDiscover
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.backDiscover = new System.ComponentModel.BackgroundWorker();
			this.button1 = new System.Windows.Forms.Button();
			this.discButton = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(13, 12);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(169, 108);
			this.listBox1.TabIndex = 0;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
			// 
			// backDiscover
			// 
			this.backDiscover.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backDiscover_DoWork);
			this.backDiscover.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backDiscover_RunWorkerCompleted);
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(100, 126);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "Connect";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.listBox1_DoubleClick);
			// 
			// discButton
			// 
			this.discButton.Location = new System.Drawing.Point(19, 126);
			this.discButton.Name = "discButton";
			this.discButton.Size = new System.Drawing.Size(75, 23);
			this.discButton.TabIndex = 2;
			this.discButton.Text = "Discover";
			this.discButton.UseVisualStyleBackColor = true;
			this.discButton.Click += new System.EventHandler(this.discButton_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(2, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(192, 146);
			this.panel1.TabIndex = 3;
			this.panel1.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(32, 67);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(129, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Connecting, please wait...";
			// 
			// BTDiscover
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(195, 159);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.discButton);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.listBox1);
			this.Icon = Properties.Resources.blueT;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BTDiscover";
			this.ShowInTaskbar = false;
			this.Text = "Discover";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ListBox listBox1;
		private System.ComponentModel.BackgroundWorker backDiscover;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button discButton;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
	}
}
