namespace PowerView2.Controls.PQS
{
	partial class PQSCalculatedEventSelector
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
			this.MainTabControl = new System.Windows.Forms.TabControl();
			this.THDVTabPage = new System.Windows.Forms.TabPage();
			this.THDVAdvancedButton = new System.Windows.Forms.Button();
			this.THDVCheckBox = new System.Windows.Forms.CheckBox();
			this.THDVPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.THDITabPage = new System.Windows.Forms.TabPage();
			this.THDIAdvancedButton = new System.Windows.Forms.Button();
			this.THDICheckBox = new System.Windows.Forms.CheckBox();
			this.THDIPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.WattTabPage = new System.Windows.Forms.TabPage();
			this.WattAdvancedButton = new System.Windows.Forms.Button();
			this.WattCheckBox = new System.Windows.Forms.CheckBox();
			this.WattPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.VATabPage = new System.Windows.Forms.TabPage();
			this.VAAdvancedButton = new System.Windows.Forms.Button();
			this.VACheckBox = new System.Windows.Forms.CheckBox();
			this.VAPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.VARTabPage = new System.Windows.Forms.TabPage();
			this.VARAdvancedButton = new System.Windows.Forms.Button();
			this.VARCheckBox = new System.Windows.Forms.CheckBox();
			this.VARPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.PFTabPage = new System.Windows.Forms.TabPage();
			this.PFAdvancedButton = new System.Windows.Forms.Button();
			this.PFCheckBox = new System.Windows.Forms.CheckBox();
			this.PFPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.CH4WattTabPage = new System.Windows.Forms.TabPage();
			this.CH4WattAdvancedButton = new System.Windows.Forms.Button();
			this.CH4WattCheckBox = new System.Windows.Forms.CheckBox();
			this.CH4WattPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.CH4VATabPage = new System.Windows.Forms.TabPage();
			this.CH4VAAdvancedButton = new System.Windows.Forms.Button();
			this.CH4VACheckBox = new System.Windows.Forms.CheckBox();
			this.CH4VAPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.CH4VARTabPage = new System.Windows.Forms.TabPage();
			this.CH4VARAdvancedButton = new System.Windows.Forms.Button();
			this.CH4VARCheckBox = new System.Windows.Forms.CheckBox();
			this.CH4VARPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.CH4PFTabPage = new System.Windows.Forms.TabPage();
			this.CH4PFAdvancedButton = new System.Windows.Forms.Button();
			this.CH4PFCheckBox = new System.Windows.Forms.CheckBox();
			this.CH4PFPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.VUBTabPage = new System.Windows.Forms.TabPage();
			this.VUBAdvancedButton = new System.Windows.Forms.Button();
			this.VUBCheckBox = new System.Windows.Forms.CheckBox();
			this.VUBPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.IUBTabPage = new System.Windows.Forms.TabPage();
			this.IUBAdvancedButton = new System.Windows.Forms.Button();
			this.IUBCheckBox = new System.Windows.Forms.CheckBox();
			this.IUBPQSCalculatedEventControl = new PowerView2.Controls.PQS.PQSCalculatedEventControl();
			this.MainTabControl.SuspendLayout();
			this.THDVTabPage.SuspendLayout();
			this.THDITabPage.SuspendLayout();
			this.WattTabPage.SuspendLayout();
			this.VATabPage.SuspendLayout();
			this.VARTabPage.SuspendLayout();
			this.PFTabPage.SuspendLayout();
			this.CH4WattTabPage.SuspendLayout();
			this.CH4VATabPage.SuspendLayout();
			this.CH4VARTabPage.SuspendLayout();
			this.CH4PFTabPage.SuspendLayout();
			this.VUBTabPage.SuspendLayout();
			this.IUBTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainTabControl
			// 
			this.MainTabControl.Controls.Add(this.THDVTabPage);
			this.MainTabControl.Controls.Add(this.THDITabPage);
			this.MainTabControl.Controls.Add(this.WattTabPage);
			this.MainTabControl.Controls.Add(this.VATabPage);
			this.MainTabControl.Controls.Add(this.VARTabPage);
			this.MainTabControl.Controls.Add(this.PFTabPage);
			this.MainTabControl.Controls.Add(this.CH4WattTabPage);
			this.MainTabControl.Controls.Add(this.CH4VATabPage);
			this.MainTabControl.Controls.Add(this.CH4VARTabPage);
			this.MainTabControl.Controls.Add(this.CH4PFTabPage);
			this.MainTabControl.Controls.Add(this.VUBTabPage);
			this.MainTabControl.Controls.Add(this.IUBTabPage);
			this.MainTabControl.Location = new System.Drawing.Point(0, 0);
			this.MainTabControl.Margin = new System.Windows.Forms.Padding(0);
			this.MainTabControl.Name = "MainTabControl";
			this.MainTabControl.SelectedIndex = 0;
			this.MainTabControl.Size = new System.Drawing.Size(850, 400);
			this.MainTabControl.TabIndex = 0;
			// 
			// THDVTabPage
			// 
			this.THDVTabPage.Controls.Add(this.THDVAdvancedButton);
			this.THDVTabPage.Controls.Add(this.THDVCheckBox);
			this.THDVTabPage.Controls.Add(this.THDVPQSCalculatedEventControl);
			this.THDVTabPage.Location = new System.Drawing.Point(4, 22);
			this.THDVTabPage.Name = "THDVTabPage";
			this.THDVTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.THDVTabPage.Size = new System.Drawing.Size(842, 374);
			this.THDVTabPage.TabIndex = 0;
			this.THDVTabPage.Text = "THDV";
			this.THDVTabPage.UseVisualStyleBackColor = true;
			// 
			// THDVAdvancedButton
			// 
			this.THDVAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.THDVAdvancedButton.Name = "THDVAdvancedButton";
			this.THDVAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.THDVAdvancedButton.TabIndex = 1;
			this.THDVAdvancedButton.Text = "Advanced";
			this.THDVAdvancedButton.UseVisualStyleBackColor = true;
			this.THDVAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// THDVCheckBox
			// 
			this.THDVCheckBox.AutoSize = true;
			this.THDVCheckBox.Location = new System.Drawing.Point(12, 12);
			this.THDVCheckBox.Name = "THDVCheckBox";
			this.THDVCheckBox.Size = new System.Drawing.Size(68, 17);
			this.THDVCheckBox.TabIndex = 0;
			this.THDVCheckBox.Text = "Selected";
			this.THDVCheckBox.UseVisualStyleBackColor = true;
			// 
			// THDVPQSCalculatedEventControl
			// 
			this.THDVPQSCalculatedEventControl.AutoSize = true;
			this.THDVPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.THDVPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.THDVPQSCalculatedEventControl.Name = "THDVPQSCalculatedEventControl";
			this.THDVPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.THDVPQSCalculatedEventControl.TabIndex = 2;
			this.THDVPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.THDVPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.THDVPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.THDVPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// THDITabPage
			// 
			this.THDITabPage.Controls.Add(this.THDIAdvancedButton);
			this.THDITabPage.Controls.Add(this.THDICheckBox);
			this.THDITabPage.Controls.Add(this.THDIPQSCalculatedEventControl);
			this.THDITabPage.Location = new System.Drawing.Point(4, 22);
			this.THDITabPage.Name = "THDITabPage";
			this.THDITabPage.Padding = new System.Windows.Forms.Padding(3);
			this.THDITabPage.Size = new System.Drawing.Size(842, 374);
			this.THDITabPage.TabIndex = 1;
			this.THDITabPage.Text = "THDI";
			this.THDITabPage.UseVisualStyleBackColor = true;
			// 
			// THDIAdvancedButton
			// 
			this.THDIAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.THDIAdvancedButton.Name = "THDIAdvancedButton";
			this.THDIAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.THDIAdvancedButton.TabIndex = 1;
			this.THDIAdvancedButton.Text = "Advanced";
			this.THDIAdvancedButton.UseVisualStyleBackColor = true;
			this.THDIAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// THDICheckBox
			// 
			this.THDICheckBox.AutoSize = true;
			this.THDICheckBox.Location = new System.Drawing.Point(12, 12);
			this.THDICheckBox.Name = "THDICheckBox";
			this.THDICheckBox.Size = new System.Drawing.Size(68, 17);
			this.THDICheckBox.TabIndex = 0;
			this.THDICheckBox.Text = "Selected";
			this.THDICheckBox.UseVisualStyleBackColor = true;
			// 
			// THDIPQSCalculatedEventControl
			// 
			this.THDIPQSCalculatedEventControl.AutoSize = true;
			this.THDIPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.THDIPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.THDIPQSCalculatedEventControl.Name = "THDIPQSCalculatedEventControl";
			this.THDIPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.THDIPQSCalculatedEventControl.TabIndex = 2;
			this.THDIPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.THDIPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.THDIPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.THDIPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// WattTabPage
			// 
			this.WattTabPage.Controls.Add(this.WattAdvancedButton);
			this.WattTabPage.Controls.Add(this.WattCheckBox);
			this.WattTabPage.Controls.Add(this.WattPQSCalculatedEventControl);
			this.WattTabPage.Location = new System.Drawing.Point(4, 22);
			this.WattTabPage.Name = "WattTabPage";
			this.WattTabPage.Size = new System.Drawing.Size(842, 374);
			this.WattTabPage.TabIndex = 2;
			this.WattTabPage.Text = "Watt";
			this.WattTabPage.UseVisualStyleBackColor = true;
			// 
			// WattAdvancedButton
			// 
			this.WattAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.WattAdvancedButton.Name = "WattAdvancedButton";
			this.WattAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.WattAdvancedButton.TabIndex = 1;
			this.WattAdvancedButton.Text = "Advanced";
			this.WattAdvancedButton.UseVisualStyleBackColor = true;
			this.WattAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// WattCheckBox
			// 
			this.WattCheckBox.AutoSize = true;
			this.WattCheckBox.Location = new System.Drawing.Point(12, 12);
			this.WattCheckBox.Name = "WattCheckBox";
			this.WattCheckBox.Size = new System.Drawing.Size(68, 17);
			this.WattCheckBox.TabIndex = 0;
			this.WattCheckBox.Text = "Selected";
			this.WattCheckBox.UseVisualStyleBackColor = true;
			// 
			// WattPQSCalculatedEventControl
			// 
			this.WattPQSCalculatedEventControl.AutoSize = true;
			this.WattPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.WattPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.WattPQSCalculatedEventControl.Name = "WattPQSCalculatedEventControl";
			this.WattPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.WattPQSCalculatedEventControl.TabIndex = 2;
			this.WattPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.WattPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.WattPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.WattPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// VATabPage
			// 
			this.VATabPage.Controls.Add(this.VAAdvancedButton);
			this.VATabPage.Controls.Add(this.VACheckBox);
			this.VATabPage.Controls.Add(this.VAPQSCalculatedEventControl);
			this.VATabPage.Location = new System.Drawing.Point(4, 22);
			this.VATabPage.Name = "VATabPage";
			this.VATabPage.Size = new System.Drawing.Size(842, 374);
			this.VATabPage.TabIndex = 3;
			this.VATabPage.Text = "VA";
			this.VATabPage.UseVisualStyleBackColor = true;
			// 
			// VAAdvancedButton
			// 
			this.VAAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.VAAdvancedButton.Name = "VAAdvancedButton";
			this.VAAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.VAAdvancedButton.TabIndex = 1;
			this.VAAdvancedButton.Text = "Advanced";
			this.VAAdvancedButton.UseVisualStyleBackColor = true;
			this.VAAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// VACheckBox
			// 
			this.VACheckBox.AutoSize = true;
			this.VACheckBox.Location = new System.Drawing.Point(12, 12);
			this.VACheckBox.Name = "VACheckBox";
			this.VACheckBox.Size = new System.Drawing.Size(68, 17);
			this.VACheckBox.TabIndex = 0;
			this.VACheckBox.Text = "Selected";
			this.VACheckBox.UseVisualStyleBackColor = true;
			// 
			// VAPQSCalculatedEventControl
			// 
			this.VAPQSCalculatedEventControl.AutoSize = true;
			this.VAPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VAPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.VAPQSCalculatedEventControl.Name = "VAPQSCalculatedEventControl";
			this.VAPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.VAPQSCalculatedEventControl.TabIndex = 2;
			this.VAPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.VAPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.VAPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.VAPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// VARTabPage
			// 
			this.VARTabPage.Controls.Add(this.VARAdvancedButton);
			this.VARTabPage.Controls.Add(this.VARCheckBox);
			this.VARTabPage.Controls.Add(this.VARPQSCalculatedEventControl);
			this.VARTabPage.Location = new System.Drawing.Point(4, 22);
			this.VARTabPage.Name = "VARTabPage";
			this.VARTabPage.Size = new System.Drawing.Size(842, 374);
			this.VARTabPage.TabIndex = 4;
			this.VARTabPage.Text = "VAR";
			this.VARTabPage.UseVisualStyleBackColor = true;
			// 
			// VARAdvancedButton
			// 
			this.VARAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.VARAdvancedButton.Name = "VARAdvancedButton";
			this.VARAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.VARAdvancedButton.TabIndex = 1;
			this.VARAdvancedButton.Text = "Advanced";
			this.VARAdvancedButton.UseVisualStyleBackColor = true;
			this.VARAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// VARCheckBox
			// 
			this.VARCheckBox.AutoSize = true;
			this.VARCheckBox.Location = new System.Drawing.Point(12, 12);
			this.VARCheckBox.Name = "VARCheckBox";
			this.VARCheckBox.Size = new System.Drawing.Size(68, 17);
			this.VARCheckBox.TabIndex = 0;
			this.VARCheckBox.Text = "Selected";
			this.VARCheckBox.UseVisualStyleBackColor = true;
			// 
			// VARPQSCalculatedEventControl
			// 
			this.VARPQSCalculatedEventControl.AutoSize = true;
			this.VARPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VARPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.VARPQSCalculatedEventControl.Name = "VARPQSCalculatedEventControl";
			this.VARPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.VARPQSCalculatedEventControl.TabIndex = 2;
			this.VARPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.VARPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.VARPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.VARPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// PFTabPage
			// 
			this.PFTabPage.Controls.Add(this.PFAdvancedButton);
			this.PFTabPage.Controls.Add(this.PFCheckBox);
			this.PFTabPage.Controls.Add(this.PFPQSCalculatedEventControl);
			this.PFTabPage.Location = new System.Drawing.Point(4, 22);
			this.PFTabPage.Name = "PFTabPage";
			this.PFTabPage.Size = new System.Drawing.Size(842, 374);
			this.PFTabPage.TabIndex = 5;
			this.PFTabPage.Text = "PF";
			this.PFTabPage.UseVisualStyleBackColor = true;
			// 
			// PFAdvancedButton
			// 
			this.PFAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.PFAdvancedButton.Name = "PFAdvancedButton";
			this.PFAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.PFAdvancedButton.TabIndex = 1;
			this.PFAdvancedButton.Text = "Advanced";
			this.PFAdvancedButton.UseVisualStyleBackColor = true;
			this.PFAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// PFCheckBox
			// 
			this.PFCheckBox.AutoSize = true;
			this.PFCheckBox.Location = new System.Drawing.Point(12, 12);
			this.PFCheckBox.Name = "PFCheckBox";
			this.PFCheckBox.Size = new System.Drawing.Size(68, 17);
			this.PFCheckBox.TabIndex = 0;
			this.PFCheckBox.Text = "Selected";
			this.PFCheckBox.UseVisualStyleBackColor = true;
			// 
			// PFPQSCalculatedEventControl
			// 
			this.PFPQSCalculatedEventControl.AutoSize = true;
			this.PFPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.PFPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.PFPQSCalculatedEventControl.Name = "PFPQSCalculatedEventControl";
			this.PFPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.PFPQSCalculatedEventControl.TabIndex = 2;
			this.PFPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.PFPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.PFPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.PFPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// CH4WattTabPage
			// 
			this.CH4WattTabPage.Controls.Add(this.CH4WattAdvancedButton);
			this.CH4WattTabPage.Controls.Add(this.CH4WattCheckBox);
			this.CH4WattTabPage.Controls.Add(this.CH4WattPQSCalculatedEventControl);
			this.CH4WattTabPage.Location = new System.Drawing.Point(4, 22);
			this.CH4WattTabPage.Name = "CH4WattTabPage";
			this.CH4WattTabPage.Size = new System.Drawing.Size(842, 374);
			this.CH4WattTabPage.TabIndex = 6;
			this.CH4WattTabPage.Text = "CH4 Watt";
			this.CH4WattTabPage.UseVisualStyleBackColor = true;
			// 
			// CH4WattAdvancedButton
			// 
			this.CH4WattAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.CH4WattAdvancedButton.Name = "CH4WattAdvancedButton";
			this.CH4WattAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.CH4WattAdvancedButton.TabIndex = 1;
			this.CH4WattAdvancedButton.Text = "Advanced";
			this.CH4WattAdvancedButton.UseVisualStyleBackColor = true;
			this.CH4WattAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// CH4WattCheckBox
			// 
			this.CH4WattCheckBox.AutoSize = true;
			this.CH4WattCheckBox.Location = new System.Drawing.Point(12, 12);
			this.CH4WattCheckBox.Name = "CH4WattCheckBox";
			this.CH4WattCheckBox.Size = new System.Drawing.Size(68, 17);
			this.CH4WattCheckBox.TabIndex = 0;
			this.CH4WattCheckBox.Text = "Selected";
			this.CH4WattCheckBox.UseVisualStyleBackColor = true;
			// 
			// CH4WattPQSCalculatedEventControl
			// 
			this.CH4WattPQSCalculatedEventControl.AutoSize = true;
			this.CH4WattPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CH4WattPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.CH4WattPQSCalculatedEventControl.Name = "CH4WattPQSCalculatedEventControl";
			this.CH4WattPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.CH4WattPQSCalculatedEventControl.TabIndex = 2;
			this.CH4WattPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.CH4WattPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.CH4WattPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.CH4WattPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// CH4VATabPage
			// 
			this.CH4VATabPage.Controls.Add(this.CH4VAAdvancedButton);
			this.CH4VATabPage.Controls.Add(this.CH4VACheckBox);
			this.CH4VATabPage.Controls.Add(this.CH4VAPQSCalculatedEventControl);
			this.CH4VATabPage.Location = new System.Drawing.Point(4, 22);
			this.CH4VATabPage.Name = "CH4VATabPage";
			this.CH4VATabPage.Size = new System.Drawing.Size(842, 374);
			this.CH4VATabPage.TabIndex = 7;
			this.CH4VATabPage.Text = "CH4 VA";
			this.CH4VATabPage.UseVisualStyleBackColor = true;
			// 
			// CH4VAAdvancedButton
			// 
			this.CH4VAAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.CH4VAAdvancedButton.Name = "CH4VAAdvancedButton";
			this.CH4VAAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.CH4VAAdvancedButton.TabIndex = 1;
			this.CH4VAAdvancedButton.Text = "Advanced";
			this.CH4VAAdvancedButton.UseVisualStyleBackColor = true;
			this.CH4VAAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// CH4VACheckBox
			// 
			this.CH4VACheckBox.AutoSize = true;
			this.CH4VACheckBox.Location = new System.Drawing.Point(12, 12);
			this.CH4VACheckBox.Name = "CH4VACheckBox";
			this.CH4VACheckBox.Size = new System.Drawing.Size(68, 17);
			this.CH4VACheckBox.TabIndex = 0;
			this.CH4VACheckBox.Text = "Selected";
			this.CH4VACheckBox.UseVisualStyleBackColor = true;
			// 
			// CH4VAPQSCalculatedEventControl
			// 
			this.CH4VAPQSCalculatedEventControl.AutoSize = true;
			this.CH4VAPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CH4VAPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.CH4VAPQSCalculatedEventControl.Name = "CH4VAPQSCalculatedEventControl";
			this.CH4VAPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.CH4VAPQSCalculatedEventControl.TabIndex = 2;
			this.CH4VAPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.CH4VAPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.CH4VAPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.CH4VAPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// CH4VARTabPage
			// 
			this.CH4VARTabPage.Controls.Add(this.CH4VARAdvancedButton);
			this.CH4VARTabPage.Controls.Add(this.CH4VARCheckBox);
			this.CH4VARTabPage.Controls.Add(this.CH4VARPQSCalculatedEventControl);
			this.CH4VARTabPage.Location = new System.Drawing.Point(4, 22);
			this.CH4VARTabPage.Name = "CH4VARTabPage";
			this.CH4VARTabPage.Size = new System.Drawing.Size(842, 374);
			this.CH4VARTabPage.TabIndex = 8;
			this.CH4VARTabPage.Text = "CH4 VAR";
			this.CH4VARTabPage.UseVisualStyleBackColor = true;
			// 
			// CH4VARAdvancedButton
			// 
			this.CH4VARAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.CH4VARAdvancedButton.Name = "CH4VARAdvancedButton";
			this.CH4VARAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.CH4VARAdvancedButton.TabIndex = 1;
			this.CH4VARAdvancedButton.Text = "Advanced";
			this.CH4VARAdvancedButton.UseVisualStyleBackColor = true;
			this.CH4VARAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// CH4VARCheckBox
			// 
			this.CH4VARCheckBox.AutoSize = true;
			this.CH4VARCheckBox.Location = new System.Drawing.Point(12, 12);
			this.CH4VARCheckBox.Name = "CH4VARCheckBox";
			this.CH4VARCheckBox.Size = new System.Drawing.Size(68, 17);
			this.CH4VARCheckBox.TabIndex = 0;
			this.CH4VARCheckBox.Text = "Selected";
			this.CH4VARCheckBox.UseVisualStyleBackColor = true;
			// 
			// CH4VARPQSCalculatedEventControl
			// 
			this.CH4VARPQSCalculatedEventControl.AutoSize = true;
			this.CH4VARPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CH4VARPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.CH4VARPQSCalculatedEventControl.Name = "CH4VARPQSCalculatedEventControl";
			this.CH4VARPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.CH4VARPQSCalculatedEventControl.TabIndex = 2;
			this.CH4VARPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.CH4VARPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.CH4VARPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.CH4VARPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// CH4PFTabPage
			// 
			this.CH4PFTabPage.Controls.Add(this.CH4PFAdvancedButton);
			this.CH4PFTabPage.Controls.Add(this.CH4PFCheckBox);
			this.CH4PFTabPage.Controls.Add(this.CH4PFPQSCalculatedEventControl);
			this.CH4PFTabPage.Location = new System.Drawing.Point(4, 22);
			this.CH4PFTabPage.Name = "CH4PFTabPage";
			this.CH4PFTabPage.Size = new System.Drawing.Size(842, 374);
			this.CH4PFTabPage.TabIndex = 9;
			this.CH4PFTabPage.Text = "CH4 PF";
			this.CH4PFTabPage.UseVisualStyleBackColor = true;
			// 
			// CH4PFAdvancedButton
			// 
			this.CH4PFAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.CH4PFAdvancedButton.Name = "CH4PFAdvancedButton";
			this.CH4PFAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.CH4PFAdvancedButton.TabIndex = 1;
			this.CH4PFAdvancedButton.Text = "Advanced";
			this.CH4PFAdvancedButton.UseVisualStyleBackColor = true;
			this.CH4PFAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// CH4PFCheckBox
			// 
			this.CH4PFCheckBox.AutoSize = true;
			this.CH4PFCheckBox.Location = new System.Drawing.Point(12, 12);
			this.CH4PFCheckBox.Name = "CH4PFCheckBox";
			this.CH4PFCheckBox.Size = new System.Drawing.Size(68, 17);
			this.CH4PFCheckBox.TabIndex = 0;
			this.CH4PFCheckBox.Text = "Selected";
			this.CH4PFCheckBox.UseVisualStyleBackColor = true;
			// 
			// CH4PFPQSCalculatedEventControl
			// 
			this.CH4PFPQSCalculatedEventControl.AutoSize = true;
			this.CH4PFPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CH4PFPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.CH4PFPQSCalculatedEventControl.Name = "CH4PFPQSCalculatedEventControl";
			this.CH4PFPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.CH4PFPQSCalculatedEventControl.TabIndex = 2;
			this.CH4PFPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.CH4PFPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.CH4PFPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.CH4PFPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// VUBTabPage
			// 
			this.VUBTabPage.Controls.Add(this.VUBAdvancedButton);
			this.VUBTabPage.Controls.Add(this.VUBCheckBox);
			this.VUBTabPage.Controls.Add(this.VUBPQSCalculatedEventControl);
			this.VUBTabPage.Location = new System.Drawing.Point(4, 22);
			this.VUBTabPage.Name = "VUBTabPage";
			this.VUBTabPage.Size = new System.Drawing.Size(842, 374);
			this.VUBTabPage.TabIndex = 10;
			this.VUBTabPage.Text = "VUB";
			this.VUBTabPage.UseVisualStyleBackColor = true;
			// 
			// VUBAdvancedButton
			// 
			this.VUBAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.VUBAdvancedButton.Name = "VUBAdvancedButton";
			this.VUBAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.VUBAdvancedButton.TabIndex = 1;
			this.VUBAdvancedButton.Text = "Advanced";
			this.VUBAdvancedButton.UseVisualStyleBackColor = true;
			this.VUBAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// VUBCheckBox
			// 
			this.VUBCheckBox.AutoSize = true;
			this.VUBCheckBox.Location = new System.Drawing.Point(12, 12);
			this.VUBCheckBox.Name = "VUBCheckBox";
			this.VUBCheckBox.Size = new System.Drawing.Size(68, 17);
			this.VUBCheckBox.TabIndex = 0;
			this.VUBCheckBox.Text = "Selected";
			this.VUBCheckBox.UseVisualStyleBackColor = true;
			// 
			// VUBPQSCalculatedEventControl
			// 
			this.VUBPQSCalculatedEventControl.AutoSize = true;
			this.VUBPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VUBPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.VUBPQSCalculatedEventControl.Name = "VUBPQSCalculatedEventControl";
			this.VUBPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.VUBPQSCalculatedEventControl.TabIndex = 2;
			this.VUBPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.VUBPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.VUBPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.VUBPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// IUBTabPage
			// 
			this.IUBTabPage.Controls.Add(this.IUBAdvancedButton);
			this.IUBTabPage.Controls.Add(this.IUBCheckBox);
			this.IUBTabPage.Controls.Add(this.IUBPQSCalculatedEventControl);
			this.IUBTabPage.Location = new System.Drawing.Point(4, 22);
			this.IUBTabPage.Name = "IUBTabPage";
			this.IUBTabPage.Size = new System.Drawing.Size(842, 374);
			this.IUBTabPage.TabIndex = 11;
			this.IUBTabPage.Text = "IUB";
			this.IUBTabPage.UseVisualStyleBackColor = true;
			// 
			// IUBAdvancedButton
			// 
			this.IUBAdvancedButton.Location = new System.Drawing.Point(368, 8);
			this.IUBAdvancedButton.Name = "IUBAdvancedButton";
			this.IUBAdvancedButton.Size = new System.Drawing.Size(75, 23);
			this.IUBAdvancedButton.TabIndex = 1;
			this.IUBAdvancedButton.Text = "Advanced";
			this.IUBAdvancedButton.UseVisualStyleBackColor = true;
			this.IUBAdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// IUBCheckBox
			// 
			this.IUBCheckBox.AutoSize = true;
			this.IUBCheckBox.Location = new System.Drawing.Point(12, 12);
			this.IUBCheckBox.Name = "IUBCheckBox";
			this.IUBCheckBox.Size = new System.Drawing.Size(68, 17);
			this.IUBCheckBox.TabIndex = 0;
			this.IUBCheckBox.Text = "Selected";
			this.IUBCheckBox.UseVisualStyleBackColor = true;
			// 
			// IUBPQSCalculatedEventControl
			// 
			this.IUBPQSCalculatedEventControl.AutoSize = true;
			this.IUBPQSCalculatedEventControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.IUBPQSCalculatedEventControl.Location = new System.Drawing.Point(12, 36);
			this.IUBPQSCalculatedEventControl.Name = "IUBPQSCalculatedEventControl";
			this.IUBPQSCalculatedEventControl.Size = new System.Drawing.Size(620, 420);
			this.IUBPQSCalculatedEventControl.TabIndex = 2;
			this.IUBPQSCalculatedEventControl.TabChanging += new System.EventHandler(this.CalculatedEventControl_TabChanging);
			this.IUBPQSCalculatedEventControl.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanging);
			this.IUBPQSCalculatedEventControl.TabChanged += new System.EventHandler(this.CalculatedEventControl_TabChanged);
			this.IUBPQSCalculatedEventControl.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.CalculatedEventControl_TabContentChanged);
			// 
			// PQSCalculatedEventSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.MainTabControl);
			this.Name = "PQSCalculatedEventSelector";
			this.Size = new System.Drawing.Size(850, 400);
			this.MainTabControl.ResumeLayout(false);
			this.THDVTabPage.ResumeLayout(false);
			this.THDVTabPage.PerformLayout();
			this.THDITabPage.ResumeLayout(false);
			this.THDITabPage.PerformLayout();
			this.WattTabPage.ResumeLayout(false);
			this.WattTabPage.PerformLayout();
			this.VATabPage.ResumeLayout(false);
			this.VATabPage.PerformLayout();
			this.VARTabPage.ResumeLayout(false);
			this.VARTabPage.PerformLayout();
			this.PFTabPage.ResumeLayout(false);
			this.PFTabPage.PerformLayout();
			this.CH4WattTabPage.ResumeLayout(false);
			this.CH4WattTabPage.PerformLayout();
			this.CH4VATabPage.ResumeLayout(false);
			this.CH4VATabPage.PerformLayout();
			this.CH4VARTabPage.ResumeLayout(false);
			this.CH4VARTabPage.PerformLayout();
			this.CH4PFTabPage.ResumeLayout(false);
			this.CH4PFTabPage.PerformLayout();
			this.VUBTabPage.ResumeLayout(false);
			this.VUBTabPage.PerformLayout();
			this.IUBTabPage.ResumeLayout(false);
			this.IUBTabPage.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TabControl MainTabControl;
		private System.Windows.Forms.TabPage THDVTabPage;
		private System.Windows.Forms.TabPage THDITabPage;
		private System.Windows.Forms.TabPage WattTabPage;
		private System.Windows.Forms.TabPage VATabPage;
		private System.Windows.Forms.TabPage VARTabPage;
		private System.Windows.Forms.TabPage PFTabPage;
		private System.Windows.Forms.TabPage CH4WattTabPage;
		private System.Windows.Forms.TabPage CH4VATabPage;
		private System.Windows.Forms.TabPage CH4VARTabPage;
		private System.Windows.Forms.TabPage CH4PFTabPage;
		private System.Windows.Forms.TabPage VUBTabPage;
		private System.Windows.Forms.TabPage IUBTabPage;
		private PQSCalculatedEventControl THDVPQSCalculatedEventControl;
		private PQSCalculatedEventControl THDIPQSCalculatedEventControl;
		private PQSCalculatedEventControl WattPQSCalculatedEventControl;
		private PQSCalculatedEventControl VAPQSCalculatedEventControl;
		private PQSCalculatedEventControl VARPQSCalculatedEventControl;
		private PQSCalculatedEventControl PFPQSCalculatedEventControl;
		private PQSCalculatedEventControl CH4WattPQSCalculatedEventControl;
		private PQSCalculatedEventControl CH4VAPQSCalculatedEventControl;
		private PQSCalculatedEventControl CH4VARPQSCalculatedEventControl;
		private PQSCalculatedEventControl CH4PFPQSCalculatedEventControl;
		private PQSCalculatedEventControl VUBPQSCalculatedEventControl;
		private PQSCalculatedEventControl IUBPQSCalculatedEventControl;
		private System.Windows.Forms.CheckBox THDVCheckBox;
		private System.Windows.Forms.CheckBox THDICheckBox;
		private System.Windows.Forms.CheckBox WattCheckBox;
		private System.Windows.Forms.CheckBox VACheckBox;
		private System.Windows.Forms.CheckBox VARCheckBox;
		private System.Windows.Forms.CheckBox PFCheckBox;
		private System.Windows.Forms.CheckBox CH4WattCheckBox;
		private System.Windows.Forms.CheckBox CH4VACheckBox;
		private System.Windows.Forms.CheckBox CH4VARCheckBox;
		private System.Windows.Forms.CheckBox CH4PFCheckBox;
		private System.Windows.Forms.CheckBox VUBCheckBox;
		private System.Windows.Forms.CheckBox IUBCheckBox;
		private System.Windows.Forms.Button THDVAdvancedButton;
		private System.Windows.Forms.Button THDIAdvancedButton;
		private System.Windows.Forms.Button WattAdvancedButton;
		private System.Windows.Forms.Button VAAdvancedButton;
		private System.Windows.Forms.Button VARAdvancedButton;
		private System.Windows.Forms.Button PFAdvancedButton;
		private System.Windows.Forms.Button CH4WattAdvancedButton;
		private System.Windows.Forms.Button CH4VAAdvancedButton;
		private System.Windows.Forms.Button CH4VARAdvancedButton;
		private System.Windows.Forms.Button CH4PFAdvancedButton;
		private System.Windows.Forms.Button VUBAdvancedButton;
		private System.Windows.Forms.Button IUBAdvancedButton;
	}
}
