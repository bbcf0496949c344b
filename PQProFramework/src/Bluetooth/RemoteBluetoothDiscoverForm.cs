/*
 * A modal dialog for finding remote devices, connecting to or disconnecting from one, and closing
 * with OK once a device is communicating. The form does no communication itself. Each user action
 * goes through a Request method: it locks the controls through StartRequest and raises one of four
 * events. The subscriber does the work and calls the matching Report method, which updates the
 * device list or status and then calls FinishRequest to unlock the controls. On load the form runs
 * a fast discover and then an ask, pumping messages until each report arrives.
 * ReportConnectionBroken stops those waits and blocks any further request.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using PQProFramework.Delegate;
using PQProFramework.EventArgument;

#endregion

namespace PQProFramework.Bluetooth
{
   public class RemoteBluetoothDiscoverForm : Form
   {
      #region Messages

      private const string ServerCommunicatingFormat = "Server communicating with {0}.";
      private const string ServerNotCommunicatingMessage = "Server not communicating.";

      #endregion

      #region Member Variables

      /// <summary>
      /// Name of the device currently communicating, or null when none is. The status label text
      /// and the Continue button's enabled state are both derived from it.
      /// </summary>
      private string ServerCommunicatingDeviceName;

      /// <summary>
      /// Cleared only by ReportConnectionBroken. Once false, the Request methods raise nothing and
      /// every wait loop exits on its next pass.
      /// </summary>
      private volatile bool ConnectionWorking = true;
      /// <summary>
      /// True from StartRequest until FinishRequest. The wait loop re-reads it on every pass.
      /// </summary>
      private volatile bool RequestPending;

      #endregion

      #region Properties

      #region REQUIRED Properties By Windows Forms Designer

      private System.ComponentModel.IContainer components;

      #endregion

      #region OPTIONAL Properties By Windows Forms Designer

      private System.Windows.Forms.GroupBox DiscoverGroupBox;
      private System.Windows.Forms.ListBox DevicesListBox;
      private System.Windows.Forms.Label DevicesLabel;

      private System.Windows.Forms.Button DiscoverButton;

      private System.Windows.Forms.Button ContinueButton;
      private System.Windows.Forms.Button QuitButton;
      private System.Windows.Forms.Button DisconnectButton;
      private System.Windows.Forms.Button ConnectButton;
      private System.Windows.Forms.GroupBox StatusGroupBox;
      private System.Windows.Forms.Label ServerCommunicationMessageLabel;
      private Controls.DiscoverAnimation MainDiscoverAnimation;

      #endregion

      #endregion

      #region Constructors

      /// <summary>
      /// At this point no name is set and nothing is selected. The label therefore replaces the
      /// designer's placeholder text with the not-communicating message, and Connect and Continue
      /// both start disabled.
      /// </summary>
      public RemoteBluetoothDiscoverForm()
      {
         InitializeComponent();

         Icon = Properties.Resources.bluetooth;

         SetServerCommunicationMessageLabelText();
         SetConnectButtonEnabled();
         SetContinueButtonEnabled();
      }

      #endregion

      #region Methods

      #region Utilities

      private void ShowErrorMessageBox(string Message)
      {
         MessageBox.Show(Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      private void SetServerCommunicationMessageLabelText()
      {
         // For example, a name of Dev1 gives "Server communicating with Dev1."; a null name gives
         // the fixed message.
         ServerCommunicationMessageLabel.Text = (ServerCommunicatingDeviceName != null) ? String.Format(ServerCommunicatingFormat, ServerCommunicatingDeviceName) : ServerNotCommunicatingMessage;
      }

      private void SetConnectButtonEnabled()
      {
         // SelectedIndex is -1 when nothing is selected, so Connect is enabled only while a device
         // is selected.
         ConnectButton.Enabled = DevicesListBox.SelectedIndex >= 0;
      }

      private void SetContinueButtonEnabled()
      {
         ContinueButton.Enabled = (ServerCommunicatingDeviceName != null);
      }

      /// <summary>
      /// Disables every interactive control so no second request can start while one is pending.
      /// The animation is shown only when the caller asks for it, which only the discover request
      /// does.
      /// </summary>
      private void StartRequest(bool ShowDiscoverAnimation)
      {
         RequestPending = true;

         DevicesLabel.Enabled = false;
         DevicesListBox.Enabled = false;

         DiscoverButton.Enabled = false;
         ConnectButton.Enabled = false;
         DisconnectButton.Enabled = false;

         ContinueButton.Enabled = false;
         QuitButton.Enabled = false;

         MainDiscoverAnimation.Visible = ShowDiscoverAnimation;
      }

      /// <summary>
      /// Connect and Continue are re-derived from the current selection and name rather than simply
      /// re-enabled. A connect or disconnect result therefore shows up in which buttons become
      /// usable.
      /// </summary>
      private void FinishRequest()
      {
         RequestPending = false;

         DevicesLabel.Enabled = true;
         DevicesListBox.Enabled = true;

         DiscoverButton.Enabled = true;
         SetConnectButtonEnabled();
         DisconnectButton.Enabled = true;

         SetContinueButtonEnabled();
         QuitButton.Enabled = true;

         MainDiscoverAnimation.Visible = false;
      }

      /// <summary>
      /// Keeps the UI thread processing messages, so report calls can run, until a report clears
      /// RequestPending or the connection is marked broken. It has no time limit, and it returns at
      /// once when nothing is pending.
      /// </summary>
      private void WaitForRequestCompletion()
      {
         while (ConnectionWorking && RequestPending)
         {
            Application.DoEvents();
         }
      }

      #endregion

      #region Requests (Miscellaneous)

      /// <summary>
      /// Fast is passed through unchanged in the event arguments. When the connection is broken,
      /// nothing happens and RequestPending stays false, so a following wait returns at once.
      /// </summary>
      private void RequestServerDiscover(bool Fast)
      {
         if (ConnectionWorking)
         {
            StartRequest(true);
            OnRequestedServerDiscover(Fast);
         }
      }

      private void RequestServerAsk()
      {
         if (ConnectionWorking)
         {
            StartRequest(false);
            OnRequestedServerAsk();
         }
      }

      private void RequestServerConnect(string DeviceName)
      {
         if (ConnectionWorking)
         {
            StartRequest(false);
            OnRequestedServerConnect(DeviceName);
         }
      }

      private void RequestServerDisconnect()
      {
         if (ConnectionWorking)
         {
            StartRequest(false);
            OnRequestedServerDisconnect();
         }
      }

      #endregion

      #region Events (To Be Handled By MainForm)

      public event RequestedServerDiscoverEventHandler RequestedServerDiscover;
      public event RequestedServerAskEventHandler RequestedServerAsk;
      public event RequestedServerConnectEventHandler RequestedServerConnect;
      public event RequestedServerDisconnectEventHandler RequestedServerDisconnect;

      protected void OnRequestedServerDiscover(bool TheFast)
      {
         if (RequestedServerDiscover != null)
         {
            RequestedServerDiscover(this, new RequestedServerDiscoverEventArgs(TheFast));
         }
      }

      protected void OnRequestedServerAsk()
      {
         if (RequestedServerAsk != null)
         {
            RequestedServerAsk(this, new EventArgs());
         }
      }

      protected void OnRequestedServerConnect(string TheDeviceName)
      {
         if (RequestedServerConnect != null)
         {
            RequestedServerConnect(this, new RequestedServerConnectEventArgs(TheDeviceName));
         }
      }

      protected void OnRequestedServerDisconnect()
      {
         if (RequestedServerDisconnect != null)
         {
            RequestedServerDisconnect(this, new EventArgs());
         }
      }

      #endregion

      #region Reporting Results

      /// <summary>
      /// On success the selection is cleared first, then the list is replaced with DeviceNames. On
      /// failure the old list is kept. FinishRequest runs in both cases.
      /// </summary>
      public void ReportServerDiscoverRequestCompleted(bool RequestSuccessful, string[] DeviceNames)
      {
         if (RequestSuccessful)
         {
            DevicesListBox.ClearSelected();
            DevicesListBox.Items.Clear();
            DevicesListBox.Items.AddRange(DeviceNames);
         }
         else
         {
            ShowErrorMessageBox("Discover request failed.");
         }

         FinishRequest();
      }

      /// <summary>
      /// The name from a successful ask becomes the communicating device; if it is null, the status
      /// reads not communicating. A failed ask leaves the previous name.
      /// </summary>
      public void ReportServerAskRequestCompleted(bool RequestSuccessful, string DeviceName)
      {
         if (RequestSuccessful)
         {
            ServerCommunicatingDeviceName = DeviceName;
            SetServerCommunicationMessageLabelText();
            SetContinueButtonEnabled();
         }
         else
         {
            ShowErrorMessageBox("Ask request failed.");
         }

         FinishRequest();
      }

      public void ReportServerConnectRequestCompleted(bool RequestSuccessful)
      {
         if (RequestSuccessful)
         {
            // The list is disabled while a request is pending, so the selected item here is still
            // the name that was passed to the connect request.
            ServerCommunicatingDeviceName = (string)DevicesListBox.SelectedItem;
            SetServerCommunicationMessageLabelText();
            SetContinueButtonEnabled();
         }
         else
         {
            // A failed connect clears the name, leaving no device communicating and Continue
            // disabled.
            ServerCommunicatingDeviceName = null;
            SetServerCommunicationMessageLabelText();
            SetContinueButtonEnabled();
            ShowErrorMessageBox("Connect request failed.");
         }

         FinishRequest();
      }

      public void ReportServerDisconnectRequestCompleted(bool RequestSuccessful)
      {
         if (RequestSuccessful)
         {
            ServerCommunicatingDeviceName = null;
            SetServerCommunicationMessageLabelText();
            SetContinueButtonEnabled();
         }
         else
         {
            // A failed disconnect keeps the current name, so the status still shows the device.
            ShowErrorMessageBox("Disconnect request failed.");
         }

         FinishRequest();
      }

      /// <summary>
      /// Does not call FinishRequest; the controls stay as the last request left them.
      /// </summary>
      public void ReportConnectionBroken()
      {
         ConnectionWorking = false;
      }

      #endregion

      #region Event Handlers

      /// <summary>
      /// Each wait lets its report arrive before the next request starts: the fast discover
      /// finishes before the ask is sent. Focus goes to the device list only after both have
      /// completed.
      /// </summary>
      private void RemoteBluetoothDiscoverForm_Load(object sender, EventArgs e)
      {
         ContinueButton.Select();
         RequestServerDiscover(true);
         WaitForRequestCompletion();
         RequestServerAsk();
         WaitForRequestCompletion();
         DevicesListBox.Select();
      }

      /// <summary>
      /// Holds the close until a pending request has been reported or the connection is marked
      /// broken.
      /// </summary>
      private void RemoteBluetoothDiscoverForm_FormClosing(object sender, FormClosingEventArgs e)
      {
         WaitForRequestCompletion();
         ContinueButton.Select();
      }

      private void DevicesListBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         SetConnectButtonEnabled();
      }

      private void DiscoverButton_Click(object sender, EventArgs e)
      {
         RequestServerDiscover(false);
      }

      private void ConnectButton_Click(object sender, EventArgs e)
      {
         RequestServerConnect((string)DevicesListBox.SelectedItem);
      }

      private void DisconnectButton_Click(object sender, EventArgs e)
      {
         RequestServerDisconnect();
      }

      /// <summary>
      /// Quit needs no handler: the designer gives it DialogResult Cancel and makes it the form's
      /// cancel button.
      /// </summary>
      private void ContinueButton_Click(object sender, EventArgs e)
      {
         DialogResult = DialogResult.OK;
         Close();
      }

      #endregion

      #region Methods Given By Windows Forms Designer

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

      private void InitializeComponent()
      {
          this.DiscoverGroupBox = new System.Windows.Forms.GroupBox();
          this.MainDiscoverAnimation = new PQProFramework.Controls.DiscoverAnimation();
          this.DisconnectButton = new System.Windows.Forms.Button();
          this.ConnectButton = new System.Windows.Forms.Button();
          this.DevicesLabel = new System.Windows.Forms.Label();
          this.DevicesListBox = new System.Windows.Forms.ListBox();
          this.DiscoverButton = new System.Windows.Forms.Button();
          this.ContinueButton = new System.Windows.Forms.Button();
          this.QuitButton = new System.Windows.Forms.Button();
          this.StatusGroupBox = new System.Windows.Forms.GroupBox();
          this.ServerCommunicationMessageLabel = new System.Windows.Forms.Label();
          this.DiscoverGroupBox.SuspendLayout();
          this.StatusGroupBox.SuspendLayout();
          this.SuspendLayout();
          // 
          // DiscoverGroupBox
          // 
          this.DiscoverGroupBox.Controls.Add(this.MainDiscoverAnimation);
          this.DiscoverGroupBox.Controls.Add(this.DisconnectButton);
          this.DiscoverGroupBox.Controls.Add(this.ConnectButton);
          this.DiscoverGroupBox.Controls.Add(this.DevicesLabel);
          this.DiscoverGroupBox.Controls.Add(this.DevicesListBox);
          this.DiscoverGroupBox.Controls.Add(this.DiscoverButton);
          this.DiscoverGroupBox.Location = new System.Drawing.Point(15, 88);
          this.DiscoverGroupBox.Name = "DiscoverGroupBox";
          this.DiscoverGroupBox.Size = new System.Drawing.Size(245, 170);
          this.DiscoverGroupBox.TabIndex = 1;
          this.DiscoverGroupBox.TabStop = false;
          this.DiscoverGroupBox.Text = "Discover";
          // 
          // MainDiscoverAnimation
          // 
          this.MainDiscoverAnimation.BackColor = System.Drawing.SystemColors.Control;
          this.MainDiscoverAnimation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.MainDiscoverAnimation.Location = new System.Drawing.Point(20, 30);
          this.MainDiscoverAnimation.Name = "MainDiscoverAnimation";
          this.MainDiscoverAnimation.Size = new System.Drawing.Size(205, 115);
          this.MainDiscoverAnimation.TabIndex = 4;
          this.MainDiscoverAnimation.TabStop = false;
          this.MainDiscoverAnimation.Visible = false;
          // 
          // DisconnectButton
          // 
          this.DisconnectButton.Location = new System.Drawing.Point(149, 108);
          this.DisconnectButton.Name = "DisconnectButton";
          this.DisconnectButton.Size = new System.Drawing.Size(75, 23);
          this.DisconnectButton.TabIndex = 3;
          this.DisconnectButton.Text = "Disconnect";
          this.DisconnectButton.UseVisualStyleBackColor = true;
          this.DisconnectButton.Click += new System.EventHandler(this.DisconnectButton_Click);
          // 
          // ConnectButton
          // 
          this.ConnectButton.Location = new System.Drawing.Point(149, 79);
          this.ConnectButton.Name = "ConnectButton";
          this.ConnectButton.Size = new System.Drawing.Size(75, 23);
          this.ConnectButton.TabIndex = 2;
          this.ConnectButton.Text = "Connect";
          this.ConnectButton.UseVisualStyleBackColor = true;
          this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
          // 
          // DevicesLabel
          // 
          this.DevicesLabel.AutoSize = true;
          this.DevicesLabel.Location = new System.Drawing.Point(20, 30);
          this.DevicesLabel.Name = "DevicesLabel";
          this.DevicesLabel.Size = new System.Drawing.Size(49, 13);
          this.DevicesLabel.TabIndex = 0;
          this.DevicesLabel.Text = "Devices:";
          // 
          // DevicesListBox
          // 
          this.DevicesListBox.FormattingEnabled = true;
          this.DevicesListBox.Location = new System.Drawing.Point(23, 50);
          this.DevicesListBox.Name = "DevicesListBox";
          this.DevicesListBox.Size = new System.Drawing.Size(120, 95);
          this.DevicesListBox.TabIndex = 0;
          this.DevicesListBox.SelectedIndexChanged += new System.EventHandler(this.DevicesListBox_SelectedIndexChanged);
          // 
          // DiscoverButton
          // 
          this.DiscoverButton.Location = new System.Drawing.Point(149, 50);
          this.DiscoverButton.Name = "DiscoverButton";
          this.DiscoverButton.Size = new System.Drawing.Size(75, 23);
          this.DiscoverButton.TabIndex = 1;
          this.DiscoverButton.Text = "Discover";
          this.DiscoverButton.UseVisualStyleBackColor = true;
          this.DiscoverButton.Click += new System.EventHandler(this.DiscoverButton_Click);
          // 
          // ContinueButton
          // 
          this.ContinueButton.Location = new System.Drawing.Point(106, 270);
          this.ContinueButton.Name = "ContinueButton";
          this.ContinueButton.Size = new System.Drawing.Size(75, 23);
          this.ContinueButton.TabIndex = 2;
          this.ContinueButton.Text = "Continue";
          this.ContinueButton.UseVisualStyleBackColor = true;
          this.ContinueButton.Click += new System.EventHandler(this.ContinueButton_Click);
          // 
          // QuitButton
          // 
          this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.QuitButton.Location = new System.Drawing.Point(187, 270);
          this.QuitButton.Name = "QuitButton";
          this.QuitButton.Size = new System.Drawing.Size(75, 23);
          this.QuitButton.TabIndex = 3;
          this.QuitButton.Text = "Cancel";
          this.QuitButton.UseVisualStyleBackColor = true;
          // 
          // StatusGroupBox
          // 
          this.StatusGroupBox.Controls.Add(this.ServerCommunicationMessageLabel);
          this.StatusGroupBox.Location = new System.Drawing.Point(12, 12);
          this.StatusGroupBox.Name = "StatusGroupBox";
          this.StatusGroupBox.Size = new System.Drawing.Size(250, 70);
          this.StatusGroupBox.TabIndex = 0;
          this.StatusGroupBox.TabStop = false;
          this.StatusGroupBox.Text = "Status";
          // 
          // ServerCommunicationMessageLabel
          // 
          this.ServerCommunicationMessageLabel.AutoSize = true;
          this.ServerCommunicationMessageLabel.Location = new System.Drawing.Point(20, 30);
          this.ServerCommunicationMessageLabel.Name = "ServerCommunicationMessageLabel";
          this.ServerCommunicationMessageLabel.Size = new System.Drawing.Size(209, 13);
          this.ServerCommunicationMessageLabel.TabIndex = 0;
          this.ServerCommunicationMessageLabel.Text = "Server communicating with PQPro-XXXXX.";
          // 
          // RemoteBluetoothDiscoverForm
          // 
          this.AcceptButton = this.ContinueButton;
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.CancelButton = this.QuitButton;
          this.ClientSize = new System.Drawing.Size(275, 305);
          this.Controls.Add(this.StatusGroupBox);
          this.Controls.Add(this.DiscoverGroupBox);
          this.Controls.Add(this.QuitButton);
          this.Controls.Add(this.ContinueButton);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "RemoteBluetoothDiscoverForm";
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
          this.Text = "Discover";
          this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RemoteBluetoothDiscoverForm_FormClosing);
          this.Load += new System.EventHandler(this.RemoteBluetoothDiscoverForm_Load);
          this.DiscoverGroupBox.ResumeLayout(false);
          this.DiscoverGroupBox.PerformLayout();
          this.StatusGroupBox.ResumeLayout(false);
          this.StatusGroupBox.PerformLayout();
          this.ResumeLayout(false);

      }

      #endregion

      #endregion
   }
}
