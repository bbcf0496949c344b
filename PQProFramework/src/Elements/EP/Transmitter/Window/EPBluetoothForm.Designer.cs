namespace PQProFramework.Elements.EP.Transmitter.Window
{
    partial class EPBluetoothForm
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
            this.RemoveButton = new System.Windows.Forms.Button();
            this.DiscoverButton = new System.Windows.Forms.Button();
            this.ConnectButton = new System.Windows.Forms.Button();
            this.DeviceNamesListBox = new System.Windows.Forms.ListBox();
            this.MainEPDiscoverPicture = new PQProFramework.Elements.EP.Transmitter.Window.Helper.EPDiscoverPicture();
            this.SuspendLayout();
            // 
            // RemoveButton
            // 
            this.RemoveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RemoveButton.Location = new System.Drawing.Point(93, 124);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(75, 35);
            this.RemoveButton.TabIndex = 2;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // DiscoverButton
            // 
            this.DiscoverButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DiscoverButton.Location = new System.Drawing.Point(12, 124);
            this.DiscoverButton.Name = "DiscoverButton";
            this.DiscoverButton.Size = new System.Drawing.Size(75, 35);
            this.DiscoverButton.TabIndex = 1;
            this.DiscoverButton.Text = "Discover";
            this.DiscoverButton.UseVisualStyleBackColor = true;
            this.DiscoverButton.Click += new System.EventHandler(this.DiscoverButton_Click);
            // 
            // ConnectButton
            // 
            this.ConnectButton.Enabled = false;
            this.ConnectButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConnectButton.Location = new System.Drawing.Point(174, 124);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(75, 35);
            this.ConnectButton.TabIndex = 3;
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.UseVisualStyleBackColor = true;
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // DeviceNamesListBox
            // 
            this.DeviceNamesListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeviceNamesListBox.FormattingEnabled = true;
            this.DeviceNamesListBox.ItemHeight = 16;
            this.DeviceNamesListBox.Location = new System.Drawing.Point(12, 12);
            this.DeviceNamesListBox.Name = "DeviceNamesListBox";
            this.DeviceNamesListBox.Size = new System.Drawing.Size(237, 100);
            this.DeviceNamesListBox.TabIndex = 0;
            this.DeviceNamesListBox.SelectedIndexChanged += new System.EventHandler(this.DeviceNamesListBox_SelectedIndexChanged);
            this.DeviceNamesListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DeviceNamesListBox_MouseDoubleClick);
            // 
            // MainEPDiscoverPicture
            // 
            this.MainEPDiscoverPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainEPDiscoverPicture.Location = new System.Drawing.Point(0, 0);
            this.MainEPDiscoverPicture.Name = "MainEPDiscoverPicture";
            this.MainEPDiscoverPicture.Size = new System.Drawing.Size(260, 170);
            this.MainEPDiscoverPicture.TabIndex = 4;
            // 
            // EPBluetoothForm
            // 
            this.AcceptButton = this.ConnectButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 170);
            this.Controls.Add(this.MainEPDiscoverPicture);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.DiscoverButton);
            this.Controls.Add(this.ConnectButton);
            this.Controls.Add(this.DeviceNamesListBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EPBluetoothForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bluetooth";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EPBluetoothForm_FormClosing);
            this.Load += new System.EventHandler(this.EPBluetoothForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EPBluetoothForm_KeyDown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.Button DiscoverButton;
        private System.Windows.Forms.Button ConnectButton;
        private System.Windows.Forms.ListBox DeviceNamesListBox;
        private PQProFramework.Elements.EP.Transmitter.Window.Helper.EPDiscoverPicture MainEPDiscoverPicture;
    }
}
