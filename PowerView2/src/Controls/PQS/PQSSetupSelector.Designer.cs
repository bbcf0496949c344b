namespace PowerView2.Controls.PQS
{
    partial class PQSSetupSelector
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
            this.MainFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // MainFlowLayoutPanel
            // 
            this.MainFlowLayoutPanel.AutoScroll = true;
            this.MainFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.MainFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.MainFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainFlowLayoutPanel.Name = "MainFlowLayoutPanel";
            this.MainFlowLayoutPanel.Size = new System.Drawing.Size(740, 250);
            this.MainFlowLayoutPanel.TabIndex = 1;
            this.MainFlowLayoutPanel.WrapContents = false;
            // 
            // PQSSetupSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainFlowLayoutPanel);
            this.Name = "PQSSetupSelector";
            this.Size = new System.Drawing.Size(740, 250);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel MainFlowLayoutPanel;
    }
}
