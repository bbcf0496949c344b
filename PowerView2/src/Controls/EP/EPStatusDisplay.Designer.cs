using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2.Controls.EP {
    partial class EPStatusDisplay {
        private IContainer components = null;

        private Panel MainPanel;
        private GroupBox ClockGroupBox;
        private TableLayoutPanel ClockTableLayoutPanel;
        private Label ClockEPSDLabel;
        private Label ClockComputerLabel;
        private Label ClockEPSDValueLabel;
        private Label ClockComputerValueLabel;
        private GroupBox StatusGroupBox;
        private TableLayoutPanel StatusTableLayoutPanel;
        private Label StatusSDCardValueLabel;
        private Label StatusSDCardLabel;
        private Label StatusNumberOfRecordsValueLabel;
        private Label StatusNumberOfRecordsLabel;
        private Label StatusStartTimeValueLabel;
        private Label StatusStartTimeLabel;
        private Label StatusRecordingValueLabel;
        private Label StatusRecordingLabel;
        private GroupBox SetupGroupBox;
        private TableLayoutPanel SetupTableLayoutPanel;
        private Label SetupConnectionValueLabel;
        private Label SetupConnectionLabel;
        private Label SetupCTValueLabel;
        private Label SetupCTLabel;
        private Label SetupStorageRateValueLabel;
        private Label SetupStorageRateLabel;
        private Button ToggleRecordingButton;
        private GroupBox ButtonsGroupBox;
        private Button DownloadDataButton;
        private Button FormatCardButton;
        private Button ClockUpdateEPSDTimeButton;
        private Label StatusBatteryLabel;
        private Label StatusBatteryValueLabel;
        private Button SetupChangeButton;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.MainPanel = new Panel();
            this.ButtonsGroupBox = new GroupBox();
            this.FormatCardButton = new Button();
            this.DownloadDataButton = new Button();
            this.ToggleRecordingButton = new Button();
            this.SetupGroupBox = new GroupBox();
            this.SetupTableLayoutPanel = new TableLayoutPanel();
            this.SetupConnectionValueLabel = new Label();
            this.SetupConnectionLabel = new Label();
            this.SetupCTValueLabel = new Label();
            this.SetupCTLabel = new Label();
            this.SetupStorageRateValueLabel = new Label();
            this.SetupStorageRateLabel = new Label();
            this.StatusGroupBox = new GroupBox();
            this.StatusTableLayoutPanel = new TableLayoutPanel();
            this.StatusBatteryValueLabel = new Label();
            this.StatusBatteryLabel = new Label();
            this.StatusSDCardValueLabel = new Label();
            this.StatusSDCardLabel = new Label();
            this.StatusNumberOfRecordsValueLabel = new Label();
            this.StatusNumberOfRecordsLabel = new Label();
            this.StatusStartTimeValueLabel = new Label();
            this.StatusStartTimeLabel = new Label();
            this.StatusRecordingValueLabel = new Label();
            this.StatusRecordingLabel = new Label();
            this.ClockGroupBox = new GroupBox();
            this.ClockTableLayoutPanel = new TableLayoutPanel();
            this.ClockUpdateEPSDTimeButton = new Button();
            this.ClockComputerValueLabel = new Label();
            this.ClockEPSDValueLabel = new Label();
            this.ClockEPSDLabel = new Label();
            this.ClockComputerLabel = new Label();
            this.SetupChangeButton = new Button();
            this.MainPanel.SuspendLayout();
            this.ButtonsGroupBox.SuspendLayout();
            this.SetupGroupBox.SuspendLayout();
            this.SetupTableLayoutPanel.SuspendLayout();
            this.StatusGroupBox.SuspendLayout();
            this.StatusTableLayoutPanel.SuspendLayout();
            this.ClockGroupBox.SuspendLayout();
            this.ClockTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // MainPanel
            //
            this.MainPanel.AutoSize = true;
            this.MainPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.MainPanel.Controls.Add(this.ButtonsGroupBox);
            this.MainPanel.Controls.Add(this.SetupGroupBox);
            this.MainPanel.Controls.Add(this.StatusGroupBox);
            this.MainPanel.Controls.Add(this.ClockGroupBox);
            this.MainPanel.Location = new Point(0, 0);
            this.MainPanel.Margin = new Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new Size(562, 352);
            this.MainPanel.TabIndex = 0;
            //
            // ButtonsGroupBox
            //
            this.ButtonsGroupBox.Controls.Add(this.FormatCardButton);
            this.ButtonsGroupBox.Controls.Add(this.DownloadDataButton);
            this.ButtonsGroupBox.Controls.Add(this.ToggleRecordingButton);
            this.ButtonsGroupBox.Location = new Point(113, 68);
            this.ButtonsGroupBox.Name = "ButtonsGroupBox";
            this.ButtonsGroupBox.Size = new Size(165, 120);
            this.ButtonsGroupBox.TabIndex = 0;
            this.ButtonsGroupBox.TabStop = false;
            //
            // FormatCardButton
            //
            this.FormatCardButton.Location = new Point(20, 51);
            this.FormatCardButton.Name = "FormatCardButton";
            this.FormatCardButton.Size = new Size(125, 23);
            this.FormatCardButton.TabIndex = 1;
            this.FormatCardButton.Text = "Format Card";
            this.FormatCardButton.UseVisualStyleBackColor = true;
            this.FormatCardButton.Click += new System.EventHandler(this.FormatCardButton_Click);
            //
            // DownloadDataButton
            //
            this.DownloadDataButton.Location = new Point(20, 80);
            this.DownloadDataButton.Name = "DownloadDataButton";
            this.DownloadDataButton.Size = new Size(125, 23);
            this.DownloadDataButton.TabIndex = 2;
            this.DownloadDataButton.Text = "Download Data";
            this.DownloadDataButton.UseVisualStyleBackColor = true;
            this.DownloadDataButton.Click += new System.EventHandler(this.DownloadDataButton_Click);
            //
            // ToggleRecordingButton
            //
            this.ToggleRecordingButton.Location = new Point(20, 22);
            this.ToggleRecordingButton.Name = "ToggleRecordingButton";
            this.ToggleRecordingButton.Size = new Size(125, 23);
            this.ToggleRecordingButton.TabIndex = 0;
            this.ToggleRecordingButton.UseVisualStyleBackColor = true;
            this.ToggleRecordingButton.Click += new System.EventHandler(this.ToggleRecordingButton_Click);
            //
            // SetupGroupBox
            //
            this.SetupGroupBox.Controls.Add(this.SetupTableLayoutPanel);
            this.SetupGroupBox.Location = new Point(284, 194);
            this.SetupGroupBox.Name = "SetupGroupBox";
            this.SetupGroupBox.Size = new Size(275, 155);
            this.SetupGroupBox.TabIndex = 3;
            this.SetupGroupBox.TabStop = false;
            this.SetupGroupBox.Text = "Setup";
            //
            // SetupTableLayoutPanel
            //
            this.SetupTableLayoutPanel.AutoSize = true;
            this.SetupTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.SetupTableLayoutPanel.ColumnCount = 2;
            this.SetupTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.SetupTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.SetupTableLayoutPanel.Controls.Add(this.SetupChangeButton, 1, 3);
            this.SetupTableLayoutPanel.Controls.Add(this.SetupConnectionValueLabel, 1, 2);
            this.SetupTableLayoutPanel.Controls.Add(this.SetupConnectionLabel, 0, 2);
            this.SetupTableLayoutPanel.Controls.Add(this.SetupCTValueLabel, 1, 1);
            this.SetupTableLayoutPanel.Controls.Add(this.SetupCTLabel, 0, 1);
            this.SetupTableLayoutPanel.Controls.Add(this.SetupStorageRateValueLabel, 1, 0);
            this.SetupTableLayoutPanel.Controls.Add(this.SetupStorageRateLabel, 0, 0);
            this.SetupTableLayoutPanel.Location = new Point(20, 22);
            this.SetupTableLayoutPanel.Name = "SetupTableLayoutPanel";
            this.SetupTableLayoutPanel.RowCount = 4;
            this.SetupTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.SetupTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.SetupTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.SetupTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.SetupTableLayoutPanel.Size = new Size(235, 120);
            this.SetupTableLayoutPanel.TabIndex = 0;
            //
            // SetupConnectionValueLabel
            //
            this.SetupConnectionValueLabel.Anchor = AnchorStyles.Left;
            this.SetupConnectionValueLabel.AutoSize = true;
            this.SetupConnectionValueLabel.Location = new Point(88, 68);
            this.SetupConnectionValueLabel.Name = "SetupConnectionValueLabel";
            this.SetupConnectionValueLabel.Size = new Size(13, 13);
            this.SetupConnectionValueLabel.TabIndex = 5;
            this.SetupConnectionValueLabel.Text = "_";
            //
            // SetupConnectionLabel
            //
            this.SetupConnectionLabel.Anchor = AnchorStyles.Right;
            this.SetupConnectionLabel.AutoSize = true;
            this.SetupConnectionLabel.Location = new Point(18, 68);
            this.SetupConnectionLabel.Name = "SetupConnectionLabel";
            this.SetupConnectionLabel.Size = new Size(64, 13);
            this.SetupConnectionLabel.TabIndex = 4;
            this.SetupConnectionLabel.Text = "Connection:";
            //
            // SetupCTValueLabel
            //
            this.SetupCTValueLabel.Anchor = AnchorStyles.Left;
            this.SetupCTValueLabel.AutoSize = true;
            this.SetupCTValueLabel.Location = new Point(88, 38);
            this.SetupCTValueLabel.Name = "SetupCTValueLabel";
            this.SetupCTValueLabel.Size = new Size(13, 13);
            this.SetupCTValueLabel.TabIndex = 3;
            this.SetupCTValueLabel.Text = "_";
            //
            // SetupCTLabel
            //
            this.SetupCTLabel.Anchor = AnchorStyles.Right;
            this.SetupCTLabel.AutoSize = true;
            this.SetupCTLabel.Location = new Point(58, 38);
            this.SetupCTLabel.Name = "SetupCTLabel";
            this.SetupCTLabel.Size = new Size(24, 13);
            this.SetupCTLabel.TabIndex = 2;
            this.SetupCTLabel.Text = "CT:";
            //
            // SetupStorageRateValueLabel
            //
            this.SetupStorageRateValueLabel.Anchor = AnchorStyles.Left;
            this.SetupStorageRateValueLabel.AutoSize = true;
            this.SetupStorageRateValueLabel.Location = new Point(88, 8);
            this.SetupStorageRateValueLabel.Name = "SetupStorageRateValueLabel";
            this.SetupStorageRateValueLabel.Size = new Size(13, 13);
            this.SetupStorageRateValueLabel.TabIndex = 1;
            this.SetupStorageRateValueLabel.Text = "_";
            //
            // SetupStorageRateLabel
            //
            this.SetupStorageRateLabel.Anchor = AnchorStyles.Right;
            this.SetupStorageRateLabel.AutoSize = true;
            this.SetupStorageRateLabel.Location = new Point(9, 8);
            this.SetupStorageRateLabel.Name = "SetupStorageRateLabel";
            this.SetupStorageRateLabel.Size = new Size(73, 13);
            this.SetupStorageRateLabel.TabIndex = 0;
            this.SetupStorageRateLabel.Text = "Storage Rate:";
            //
            // StatusGroupBox
            //
            this.StatusGroupBox.Controls.Add(this.StatusTableLayoutPanel);
            this.StatusGroupBox.Location = new Point(284, 3);
            this.StatusGroupBox.Name = "StatusGroupBox";
            this.StatusGroupBox.Size = new Size(275, 185);
            this.StatusGroupBox.TabIndex = 2;
            this.StatusGroupBox.TabStop = false;
            this.StatusGroupBox.Text = "Status";
            //
            // StatusTableLayoutPanel
            //
            this.StatusTableLayoutPanel.AutoSize = true;
            this.StatusTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.StatusTableLayoutPanel.ColumnCount = 2;
            this.StatusTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.StatusTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.StatusTableLayoutPanel.Controls.Add(this.StatusBatteryValueLabel, 1, 4);
            this.StatusTableLayoutPanel.Controls.Add(this.StatusBatteryLabel, 0, 4);
            this.StatusTableLayoutPanel.Controls.Add(this.StatusSDCardValueLabel, 1, 3);
            this.StatusTableLayoutPanel.Controls.Add(this.StatusSDCardLabel, 0, 3);
            this.StatusTableLayoutPanel.Controls.Add(this.StatusNumberOfRecordsValueLabel, 1, 2);
            this.StatusTableLayoutPanel.Controls.Add(this.StatusNumberOfRecordsLabel, 0, 2);
            this.StatusTableLayoutPanel.Controls.Add(this.StatusStartTimeValueLabel, 1, 1);
            this.StatusTableLayoutPanel.Controls.Add(this.StatusStartTimeLabel, 0, 1);
            this.StatusTableLayoutPanel.Controls.Add(this.StatusRecordingValueLabel, 1, 0);
            this.StatusTableLayoutPanel.Controls.Add(this.StatusRecordingLabel, 0, 0);
            this.StatusTableLayoutPanel.Location = new Point(20, 22);
            this.StatusTableLayoutPanel.Name = "StatusTableLayoutPanel";
            this.StatusTableLayoutPanel.RowCount = 5;
            this.StatusTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.StatusTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.StatusTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.StatusTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.StatusTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.StatusTableLayoutPanel.Size = new Size(235, 150);
            this.StatusTableLayoutPanel.TabIndex = 0;
            //
            // StatusBatteryValueLabel
            //
            this.StatusBatteryValueLabel.Anchor = AnchorStyles.Left;
            this.StatusBatteryValueLabel.AutoSize = true;
            this.StatusBatteryValueLabel.Location = new Point(88, 128);
            this.StatusBatteryValueLabel.Name = "StatusBatteryValueLabel";
            this.StatusBatteryValueLabel.Size = new Size(13, 13);
            this.StatusBatteryValueLabel.TabIndex = 9;
            this.StatusBatteryValueLabel.Text = "_";
            //
            // StatusBatteryLabel
            //
            this.StatusBatteryLabel.Anchor = AnchorStyles.Right;
            this.StatusBatteryLabel.AutoSize = true;
            this.StatusBatteryLabel.Location = new Point(39, 128);
            this.StatusBatteryLabel.Name = "StatusBatteryLabel";
            this.StatusBatteryLabel.Size = new Size(43, 13);
            this.StatusBatteryLabel.TabIndex = 8;
            this.StatusBatteryLabel.Text = "Battery:";
            //
            // StatusSDCardValueLabel
            //
            this.StatusSDCardValueLabel.Anchor = AnchorStyles.Left;
            this.StatusSDCardValueLabel.AutoSize = true;
            this.StatusSDCardValueLabel.Location = new Point(88, 98);
            this.StatusSDCardValueLabel.Name = "StatusSDCardValueLabel";
            this.StatusSDCardValueLabel.Size = new Size(13, 13);
            this.StatusSDCardValueLabel.TabIndex = 7;
            this.StatusSDCardValueLabel.Text = "_";
            //
            // StatusSDCardLabel
            //
            this.StatusSDCardLabel.Anchor = AnchorStyles.Right;
            this.StatusSDCardLabel.AutoSize = true;
            this.StatusSDCardLabel.Location = new Point(32, 98);
            this.StatusSDCardLabel.Name = "StatusSDCardLabel";
            this.StatusSDCardLabel.Size = new Size(50, 13);
            this.StatusSDCardLabel.TabIndex = 6;
            this.StatusSDCardLabel.Text = "SD Card:";
            //
            // StatusNumberOfRecordsValueLabel
            //
            this.StatusNumberOfRecordsValueLabel.Anchor = AnchorStyles.Left;
            this.StatusNumberOfRecordsValueLabel.AutoSize = true;
            this.StatusNumberOfRecordsValueLabel.Location = new Point(88, 68);
            this.StatusNumberOfRecordsValueLabel.Name = "StatusNumberOfRecordsValueLabel";
            this.StatusNumberOfRecordsValueLabel.Size = new Size(13, 13);
            this.StatusNumberOfRecordsValueLabel.TabIndex = 5;
            this.StatusNumberOfRecordsValueLabel.Text = "_";
            //
            // StatusNumberOfRecordsLabel
            //
            this.StatusNumberOfRecordsLabel.Anchor = AnchorStyles.Right;
            this.StatusNumberOfRecordsLabel.AutoSize = true;
            this.StatusNumberOfRecordsLabel.Location = new Point(10, 68);
            this.StatusNumberOfRecordsLabel.Name = "StatusNumberOfRecordsLabel";
            this.StatusNumberOfRecordsLabel.Size = new Size(72, 13);
            this.StatusNumberOfRecordsLabel.TabIndex = 4;
            this.StatusNumberOfRecordsLabel.Text = "# of Records:";
            //
            // StatusStartTimeValueLabel
            //
            this.StatusStartTimeValueLabel.Anchor = AnchorStyles.Left;
            this.StatusStartTimeValueLabel.AutoSize = true;
            this.StatusStartTimeValueLabel.Location = new Point(88, 38);
            this.StatusStartTimeValueLabel.Name = "StatusStartTimeValueLabel";
            this.StatusStartTimeValueLabel.Size = new Size(13, 13);
            this.StatusStartTimeValueLabel.TabIndex = 3;
            this.StatusStartTimeValueLabel.Text = "_";
            //
            // StatusStartTimeLabel
            //
            this.StatusStartTimeLabel.Anchor = AnchorStyles.Right;
            this.StatusStartTimeLabel.AutoSize = true;
            this.StatusStartTimeLabel.Location = new Point(24, 38);
            this.StatusStartTimeLabel.Name = "StatusStartTimeLabel";
            this.StatusStartTimeLabel.Size = new Size(58, 13);
            this.StatusStartTimeLabel.TabIndex = 2;
            this.StatusStartTimeLabel.Text = "Start Time:";
            //
            // StatusRecordingValueLabel
            //
            this.StatusRecordingValueLabel.Anchor = AnchorStyles.Left;
            this.StatusRecordingValueLabel.AutoSize = true;
            this.StatusRecordingValueLabel.Location = new Point(88, 8);
            this.StatusRecordingValueLabel.Name = "StatusRecordingValueLabel";
            this.StatusRecordingValueLabel.Size = new Size(13, 13);
            this.StatusRecordingValueLabel.TabIndex = 1;
            this.StatusRecordingValueLabel.Text = "_";
            //
            // StatusRecordingLabel
            //
            this.StatusRecordingLabel.Anchor = AnchorStyles.Right;
            this.StatusRecordingLabel.AutoSize = true;
            this.StatusRecordingLabel.Location = new Point(23, 8);
            this.StatusRecordingLabel.Name = "StatusRecordingLabel";
            this.StatusRecordingLabel.Size = new Size(59, 13);
            this.StatusRecordingLabel.TabIndex = 0;
            this.StatusRecordingLabel.Text = "Recording:";
            //
            // ClockGroupBox
            //
            this.ClockGroupBox.Controls.Add(this.ClockTableLayoutPanel);
            this.ClockGroupBox.Location = new Point(3, 194);
            this.ClockGroupBox.Name = "ClockGroupBox";
            this.ClockGroupBox.Size = new Size(275, 155);
            this.ClockGroupBox.TabIndex = 1;
            this.ClockGroupBox.TabStop = false;
            this.ClockGroupBox.Text = "Clock";
            //
            // ClockTableLayoutPanel
            //
            this.ClockTableLayoutPanel.AutoSize = true;
            this.ClockTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClockTableLayoutPanel.ColumnCount = 2;
            this.ClockTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.ClockTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.ClockTableLayoutPanel.Controls.Add(this.ClockUpdateEPSDTimeButton, 1, 2);
            this.ClockTableLayoutPanel.Controls.Add(this.ClockComputerValueLabel, 1, 1);
            this.ClockTableLayoutPanel.Controls.Add(this.ClockEPSDValueLabel, 1, 0);
            this.ClockTableLayoutPanel.Controls.Add(this.ClockEPSDLabel, 0, 0);
            this.ClockTableLayoutPanel.Controls.Add(this.ClockComputerLabel, 0, 1);
            this.ClockTableLayoutPanel.Location = new Point(20, 22);
            this.ClockTableLayoutPanel.Name = "ClockTableLayoutPanel";
            this.ClockTableLayoutPanel.RowCount = 3;
            this.ClockTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.ClockTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.ClockTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.ClockTableLayoutPanel.Size = new Size(235, 90);
            this.ClockTableLayoutPanel.TabIndex = 0;
            //
            // ClockUpdateEPSDTimeButton
            //
            this.ClockUpdateEPSDTimeButton.Anchor = AnchorStyles.Left;
            this.ClockUpdateEPSDTimeButton.Location = new Point(88, 63);
            this.ClockUpdateEPSDTimeButton.Name = "ClockUpdateEPSDTimeButton";
            this.ClockUpdateEPSDTimeButton.Size = new Size(125, 23);
            this.ClockUpdateEPSDTimeButton.TabIndex = 4;
            this.ClockUpdateEPSDTimeButton.Text = "?";
            this.ClockUpdateEPSDTimeButton.UseVisualStyleBackColor = true;
            this.ClockUpdateEPSDTimeButton.Click += new System.EventHandler(this.ClockUpdateEPSDTimeButton_Click);
            //
            // ClockComputerValueLabel
            //
            this.ClockComputerValueLabel.Anchor = AnchorStyles.Left;
            this.ClockComputerValueLabel.AutoSize = true;
            this.ClockComputerValueLabel.Location = new Point(88, 38);
            this.ClockComputerValueLabel.Name = "ClockComputerValueLabel";
            this.ClockComputerValueLabel.Size = new Size(110, 13);
            this.ClockComputerValueLabel.TabIndex = 3;
            this.ClockComputerValueLabel.Text = "0000/00/00 00:00:00";
            //
            // ClockEPSDValueLabel
            //
            this.ClockEPSDValueLabel.Anchor = AnchorStyles.Left;
            this.ClockEPSDValueLabel.AutoSize = true;
            this.ClockEPSDValueLabel.Location = new Point(88, 8);
            this.ClockEPSDValueLabel.Name = "ClockEPSDValueLabel";
            this.ClockEPSDValueLabel.Size = new Size(110, 13);
            this.ClockEPSDValueLabel.TabIndex = 1;
            this.ClockEPSDValueLabel.Text = "0000/00/00 00:00:00";
            //
            // ClockEPSDLabel
            //
            this.ClockEPSDLabel.Anchor = AnchorStyles.Right;
            this.ClockEPSDLabel.AutoSize = true;
            this.ClockEPSDLabel.Location = new Point(69, 8);
            this.ClockEPSDLabel.Name = "ClockEPSDLabel";
            this.ClockEPSDLabel.Size = new Size(13, 13);
            this.ClockEPSDLabel.TabIndex = 0;
            this.ClockEPSDLabel.Text = "?";
            //
            // ClockComputerLabel
            //
            this.ClockComputerLabel.Anchor = AnchorStyles.Right;
            this.ClockComputerLabel.AutoSize = true;
            this.ClockComputerLabel.Location = new Point(27, 38);
            this.ClockComputerLabel.Name = "ClockComputerLabel";
            this.ClockComputerLabel.Size = new Size(55, 13);
            this.ClockComputerLabel.TabIndex = 2;
            this.ClockComputerLabel.Text = "Computer:";
            //
            // SetupChangeButton
            //
            this.SetupChangeButton.Anchor = AnchorStyles.Left;
            this.SetupChangeButton.Location = new Point(88, 93);
            this.SetupChangeButton.Name = "SetupChangeButton";
            this.SetupChangeButton.Size = new Size(125, 23);
            this.SetupChangeButton.TabIndex = 6;
            this.SetupChangeButton.Text = "Change";
            this.SetupChangeButton.UseVisualStyleBackColor = true;
            this.SetupChangeButton.Click += new System.EventHandler(this.SetupChangeButton_Click);
            //
            // EPStatusDisplay
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "EPStatusDisplay";
            this.Size = new Size(562, 352);
            this.MainPanel.ResumeLayout(false);
            this.ButtonsGroupBox.ResumeLayout(false);
            this.SetupGroupBox.ResumeLayout(false);
            this.SetupGroupBox.PerformLayout();
            this.SetupTableLayoutPanel.ResumeLayout(false);
            this.SetupTableLayoutPanel.PerformLayout();
            this.StatusGroupBox.ResumeLayout(false);
            this.StatusGroupBox.PerformLayout();
            this.StatusTableLayoutPanel.ResumeLayout(false);
            this.StatusTableLayoutPanel.PerformLayout();
            this.ClockGroupBox.ResumeLayout(false);
            this.ClockGroupBox.PerformLayout();
            this.ClockTableLayoutPanel.ResumeLayout(false);
            this.ClockTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
