using System;
using System.Drawing;
using System.Windows.Forms;
using PQProFramework.Data.WiFi;

namespace PowerView2.Forms
{
    partial class WiFiForm
    {
        // Form/UserControl Components
        #region Form/UserControl Components

        private System.ComponentModel.IContainer components = null;

        #endregion

        // Iterated Functions
        #region Iterated Functions

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        // Initialize Components
        #region Initialize Components

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WiFiForm));
            this.UpdateButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.NetworkPropertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.NetworkGatewayIPAddressTextBox = new PowerView2.Controls.TextBoxes.IPAddressTextBox();
            this.NetworkGatewayIPAddressLabel = new System.Windows.Forms.Label();
            this.NetworkPasswordTextBox = new System.Windows.Forms.TextBox();
            this.NetworkTypeComboBox = new System.Windows.Forms.ComboBox();
            this.NetworkNameTextBox = new System.Windows.Forms.TextBox();
            this.NetworkNameLabel = new System.Windows.Forms.Label();
            this.NetworkPasswordLabel = new System.Windows.Forms.Label();
            this.NetworkSecurityTypeLabel = new System.Windows.Forms.Label();
            this.PQProIPAddressLabel = new System.Windows.Forms.Label();
            this.PQProPortLabel = new System.Windows.Forms.Label();
            this.PQProPropertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.PQProMACAddressTextBox = new PowerView2.Controls.TextBoxes.PhysicalAddressTextBox();
            this.PQProMACAddressLabel = new System.Windows.Forms.Label();
            this.PQProPortNumberTextBox = new NumberTextBox();
            this.PQProIPAddressTextBox = new PowerView2.Controls.TextBoxes.IPAddressTextBox();
            this.ComputerPropertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.ComputerIPAddressLabel = new System.Windows.Forms.Label();
            this.ComputerPortNumberTextBox = new NumberTextBox();
            this.ComputerPortLabel = new System.Windows.Forms.Label();
            this.ComputerIPAddressTextBox = new PowerView2.Controls.TextBoxes.IPAddressTextBox();
            this.NetworkPropertiesGroupBox.SuspendLayout();
            this.PQProPropertiesGroupBox.SuspendLayout();
            this.ComputerPropertiesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // UpdateButton
            // 
            this.UpdateButton.Location = new System.Drawing.Point(442, 260);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(75, 23);
            this.UpdateButton.TabIndex = 3;
            this.UpdateButton.Text = "Update";
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(523, 260);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 4;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // NetworkPropertiesGroupBox
            // 
            this.NetworkPropertiesGroupBox.Controls.Add(this.NetworkGatewayIPAddressTextBox);
            this.NetworkPropertiesGroupBox.Controls.Add(this.NetworkGatewayIPAddressLabel);
            this.NetworkPropertiesGroupBox.Controls.Add(this.NetworkPasswordTextBox);
            this.NetworkPropertiesGroupBox.Controls.Add(this.NetworkTypeComboBox);
            this.NetworkPropertiesGroupBox.Controls.Add(this.NetworkNameTextBox);
            this.NetworkPropertiesGroupBox.Controls.Add(this.NetworkNameLabel);
            this.NetworkPropertiesGroupBox.Controls.Add(this.NetworkPasswordLabel);
            this.NetworkPropertiesGroupBox.Controls.Add(this.NetworkSecurityTypeLabel);
            this.NetworkPropertiesGroupBox.Location = new System.Drawing.Point(12, 12);
            this.NetworkPropertiesGroupBox.Name = "NetworkPropertiesGroupBox";
            this.NetworkPropertiesGroupBox.Size = new System.Drawing.Size(260, 160);
            this.NetworkPropertiesGroupBox.TabIndex = 0;
            this.NetworkPropertiesGroupBox.TabStop = false;
            this.NetworkPropertiesGroupBox.Text = "Network Properties";
            // 
            // NetworkGatewayIPAddressTextBox
            // 
            this.NetworkGatewayIPAddressTextBox.Location = new System.Drawing.Point(115, 117);
            this.NetworkGatewayIPAddressTextBox.Name = "NetworkGatewayIPAddressTextBox";
            this.NetworkGatewayIPAddressTextBox.Size = new System.Drawing.Size(100, 20);
            this.NetworkGatewayIPAddressTextBox.TabIndex = 7;
            this.NetworkGatewayIPAddressTextBox.Text = "0.0.0.0";
            this.NetworkGatewayIPAddressTextBox.Value = ((System.Net.IPAddress)(resources.GetObject("NetworkGatewayIPAddressTextBox.Value")));
            // 
            // NetworkGatewayIPAddressLabel
            // 
            this.NetworkGatewayIPAddressLabel.AutoSize = true;
            this.NetworkGatewayIPAddressLabel.Location = new System.Drawing.Point(20, 120);
            this.NetworkGatewayIPAddressLabel.Name = "NetworkGatewayIPAddressLabel";
            this.NetworkGatewayIPAddressLabel.Size = new System.Drawing.Size(89, 13);
            this.NetworkGatewayIPAddressLabel.TabIndex = 6;
            this.NetworkGatewayIPAddressLabel.Text = "Default Gateway:";
            // 
            // NetworkPasswordTextBox
            // 
            this.NetworkPasswordTextBox.Location = new System.Drawing.Point(115, 57);
            this.NetworkPasswordTextBox.Name = "NetworkPasswordTextBox";
            this.NetworkPasswordTextBox.PasswordChar = '*';
            this.NetworkPasswordTextBox.Size = new System.Drawing.Size(100, 20);
            this.NetworkPasswordTextBox.TabIndex = 3;
            // 
            // NetworkTypeComboBox
            // 
            this.NetworkTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NetworkTypeComboBox.FormattingEnabled = true;
            this.NetworkTypeComboBox.Location = new System.Drawing.Point(115, 87);
            this.NetworkTypeComboBox.Name = "NetworkTypeComboBox";
            this.NetworkTypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.NetworkTypeComboBox.TabIndex = 5;
            // 
            // NetworkNameTextBox
            // 
            this.NetworkNameTextBox.Location = new System.Drawing.Point(115, 27);
            this.NetworkNameTextBox.Name = "NetworkNameTextBox";
            this.NetworkNameTextBox.Size = new System.Drawing.Size(100, 20);
            this.NetworkNameTextBox.TabIndex = 1;
            // 
            // NetworkNameLabel
            // 
            this.NetworkNameLabel.AutoSize = true;
            this.NetworkNameLabel.Location = new System.Drawing.Point(37, 30);
            this.NetworkNameLabel.Name = "NetworkNameLabel";
            this.NetworkNameLabel.Size = new System.Drawing.Size(72, 13);
            this.NetworkNameLabel.TabIndex = 0;
            this.NetworkNameLabel.Text = "Name (SSID):";
            // 
            // NetworkPasswordLabel
            // 
            this.NetworkPasswordLabel.AutoSize = true;
            this.NetworkPasswordLabel.Location = new System.Drawing.Point(53, 60);
            this.NetworkPasswordLabel.Name = "NetworkPasswordLabel";
            this.NetworkPasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.NetworkPasswordLabel.TabIndex = 2;
            this.NetworkPasswordLabel.Text = "Password:";
            // 
            // NetworkSecurityTypeLabel
            // 
            this.NetworkSecurityTypeLabel.AutoSize = true;
            this.NetworkSecurityTypeLabel.Location = new System.Drawing.Point(34, 90);
            this.NetworkSecurityTypeLabel.Name = "NetworkSecurityTypeLabel";
            this.NetworkSecurityTypeLabel.Size = new System.Drawing.Size(75, 13);
            this.NetworkSecurityTypeLabel.TabIndex = 4;
            this.NetworkSecurityTypeLabel.Text = "Security Type:";
            // 
            // PQProIPAddressLabel
            // 
            this.PQProIPAddressLabel.AutoSize = true;
            this.PQProIPAddressLabel.Location = new System.Drawing.Point(20, 30);
            this.PQProIPAddressLabel.Name = "PQProIPAddressLabel";
            this.PQProIPAddressLabel.Size = new System.Drawing.Size(143, 13);
            this.PQProIPAddressLabel.TabIndex = 0;
            this.PQProIPAddressLabel.Text = "Preferred Private IP Address:";
            // 
            // PQProPortLabel
            // 
            this.PQProPortLabel.AutoSize = true;
            this.PQProPortLabel.Location = new System.Drawing.Point(134, 60);
            this.PQProPortLabel.Name = "PQProPortLabel";
            this.PQProPortLabel.Size = new System.Drawing.Size(29, 13);
            this.PQProPortLabel.TabIndex = 2;
            this.PQProPortLabel.Text = "Port:";
            // 
            // PQProPropertiesGroupBox
            // 
            this.PQProPropertiesGroupBox.Controls.Add(this.PQProMACAddressTextBox);
            this.PQProPropertiesGroupBox.Controls.Add(this.PQProMACAddressLabel);
            this.PQProPropertiesGroupBox.Controls.Add(this.PQProIPAddressLabel);
            this.PQProPropertiesGroupBox.Controls.Add(this.PQProPortNumberTextBox);
            this.PQProPropertiesGroupBox.Controls.Add(this.PQProPortLabel);
            this.PQProPropertiesGroupBox.Controls.Add(this.PQProIPAddressTextBox);
            this.PQProPropertiesGroupBox.Location = new System.Drawing.Point(278, 12);
            this.PQProPropertiesGroupBox.Name = "PQProPropertiesGroupBox";
            this.PQProPropertiesGroupBox.Size = new System.Drawing.Size(320, 130);
            this.PQProPropertiesGroupBox.TabIndex = 1;
            this.PQProPropertiesGroupBox.TabStop = false;
            this.PQProPropertiesGroupBox.Text = "PQPro Properties (Router Connection Only)";
            // 
            // PQProMACAddressTextBox
            // 
            this.PQProMACAddressTextBox.Location = new System.Drawing.Point(169, 87);
            this.PQProMACAddressTextBox.Name = "PQProMACAddressTextBox";
            this.PQProMACAddressTextBox.ReadOnly = true;
            this.PQProMACAddressTextBox.Size = new System.Drawing.Size(125, 20);
            this.PQProMACAddressTextBox.TabIndex = 5;
            this.PQProMACAddressTextBox.Text = "00-00-00-00-00-00";
            // 
            // PQProMACAddressLabel
            // 
            this.PQProMACAddressLabel.AutoSize = true;
            this.PQProMACAddressLabel.Location = new System.Drawing.Point(89, 90);
            this.PQProMACAddressLabel.Name = "PQProMACAddressLabel";
            this.PQProMACAddressLabel.Size = new System.Drawing.Size(74, 13);
            this.PQProMACAddressLabel.TabIndex = 4;
            this.PQProMACAddressLabel.Text = "MAC Address:";
            // 
            // PQProPortNumberTextBox
            // 
            this.PQProPortNumberTextBox.Location = new System.Drawing.Point(169, 57);
            this.PQProPortNumberTextBox.Name = "PQProPortNumberTextBox";
            this.PQProPortNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.PQProPortNumberTextBox.TabIndex = 3;
            this.PQProPortNumberTextBox.Text = "0";
            // 
            // PQProIPAddressTextBox
            // 
            this.PQProIPAddressTextBox.Location = new System.Drawing.Point(169, 27);
            this.PQProIPAddressTextBox.Name = "PQProIPAddressTextBox";
            this.PQProIPAddressTextBox.Size = new System.Drawing.Size(100, 20);
            this.PQProIPAddressTextBox.TabIndex = 1;
            this.PQProIPAddressTextBox.Text = "0.0.0.0";
            this.PQProIPAddressTextBox.Value = ((System.Net.IPAddress)(resources.GetObject("PQProIPAddressTextBox.Value")));
            // 
            // ComputerPropertiesGroupBox
            // 
            this.ComputerPropertiesGroupBox.Controls.Add(this.ComputerIPAddressLabel);
            this.ComputerPropertiesGroupBox.Controls.Add(this.ComputerPortNumberTextBox);
            this.ComputerPropertiesGroupBox.Controls.Add(this.ComputerPortLabel);
            this.ComputerPropertiesGroupBox.Controls.Add(this.ComputerIPAddressTextBox);
            this.ComputerPropertiesGroupBox.Location = new System.Drawing.Point(278, 148);
            this.ComputerPropertiesGroupBox.Name = "ComputerPropertiesGroupBox";
            this.ComputerPropertiesGroupBox.Size = new System.Drawing.Size(320, 100);
            this.ComputerPropertiesGroupBox.TabIndex = 2;
            this.ComputerPropertiesGroupBox.TabStop = false;
            this.ComputerPropertiesGroupBox.Text = "Computer Properties (Hotspot Connection Only)";
            // 
            // ComputerIPAddressLabel
            // 
            this.ComputerIPAddressLabel.AutoSize = true;
            this.ComputerIPAddressLabel.Location = new System.Drawing.Point(20, 30);
            this.ComputerIPAddressLabel.Name = "ComputerIPAddressLabel";
            this.ComputerIPAddressLabel.Size = new System.Drawing.Size(93, 13);
            this.ComputerIPAddressLabel.TabIndex = 0;
            this.ComputerIPAddressLabel.Text = "Public IP Address:";
            // 
            // ComputerPortNumberTextBox
            // 
            this.ComputerPortNumberTextBox.Location = new System.Drawing.Point(119, 57);
            this.ComputerPortNumberTextBox.Name = "ComputerPortNumberTextBox";
            this.ComputerPortNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.ComputerPortNumberTextBox.TabIndex = 3;
            this.ComputerPortNumberTextBox.Text = "0";
            // 
            // ComputerPortLabel
            // 
            this.ComputerPortLabel.AutoSize = true;
            this.ComputerPortLabel.Location = new System.Drawing.Point(84, 60);
            this.ComputerPortLabel.Name = "ComputerPortLabel";
            this.ComputerPortLabel.Size = new System.Drawing.Size(29, 13);
            this.ComputerPortLabel.TabIndex = 2;
            this.ComputerPortLabel.Text = "Port:";
            // 
            // ComputerIPAddressTextBox
            // 
            this.ComputerIPAddressTextBox.Location = new System.Drawing.Point(119, 27);
            this.ComputerIPAddressTextBox.Name = "ComputerIPAddressTextBox";
            this.ComputerIPAddressTextBox.Size = new System.Drawing.Size(100, 20);
            this.ComputerIPAddressTextBox.TabIndex = 1;
            this.ComputerIPAddressTextBox.Text = "0.0.0.0";
            this.ComputerIPAddressTextBox.Value = ((System.Net.IPAddress)(resources.GetObject("ComputerIPAddressTextBox.Value")));
            // 
            // WiFiForm
            // 
            this.AcceptButton = this.UpdateButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(610, 295);
            this.Controls.Add(this.ComputerPropertiesGroupBox);
            this.Controls.Add(this.PQProPropertiesGroupBox);
            this.Controls.Add(this.NetworkPropertiesGroupBox);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.UpdateButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WiFiForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WiFi";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WiFiForm_FormClosing);
            this.Load += new System.EventHandler(this.WiFiForm_Load);
            this.NetworkPropertiesGroupBox.ResumeLayout(false);
            this.NetworkPropertiesGroupBox.PerformLayout();
            this.PQProPropertiesGroupBox.ResumeLayout(false);
            this.PQProPropertiesGroupBox.PerformLayout();
            this.ComputerPropertiesGroupBox.ResumeLayout(false);
            this.ComputerPropertiesGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        // Form/UserControl Variables
        #region Form/UserControl Variables

        private Button UpdateButton;
        private Button QuitButton;
        private GroupBox NetworkPropertiesGroupBox;
        private Label NetworkNameLabel;
        private Label NetworkPasswordLabel;
        private Label NetworkSecurityTypeLabel;
        private Label PQProPortLabel;
        private Label PQProIPAddressLabel;
        private TextBox NetworkNameTextBox;
        private TextBox NetworkPasswordTextBox;
        private ComboBox NetworkTypeComboBox;
        private NumberTextBox PQProPortNumberTextBox;
        private Controls.TextBoxes.IPAddressTextBox PQProIPAddressTextBox;
        private Controls.TextBoxes.IPAddressTextBox NetworkGatewayIPAddressTextBox;
        private Label NetworkGatewayIPAddressLabel;
        private GroupBox PQProPropertiesGroupBox;
        private GroupBox ComputerPropertiesGroupBox;
        private Label ComputerIPAddressLabel;
        private NumberTextBox ComputerPortNumberTextBox;
        private Label ComputerPortLabel;
        private Controls.TextBoxes.IPAddressTextBox ComputerIPAddressTextBox;
        private Label PQProMACAddressLabel;
        private Controls.TextBoxes.PhysicalAddressTextBox PQProMACAddressTextBox;

        #endregion
    }
}
