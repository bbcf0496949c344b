namespace PowerView2.Controls.UDF.Other
{
    partial class UDFPhaseSwapDisplay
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
            this.LFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._1UDFTCBox = new PowerView2.Controls.UDF.UDFTCBox();
            this._2UDFTCBox = new PowerView2.Controls.UDF.UDFTCBox();
            this._3UDFTCBox = new PowerView2.Controls.UDF.UDFTCBox();
            this._4UDFTCBox = new PowerView2.Controls.UDF.UDFTCBox();
            this.RFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._1UDFCTBox = new PowerView2.Controls.UDF.UDFCTBox();
            this._2UDFCTBox = new PowerView2.Controls.UDF.UDFCTBox();
            this._3UDFCTBox = new PowerView2.Controls.UDF.UDFCTBox();
            this._4UDFCTBox = new PowerView2.Controls.UDF.UDFCTBox();
            this.MFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._1UDFLBox = new PowerView2.Controls.UDF.UDFLBox();
            this._2UDFLBox = new PowerView2.Controls.UDF.UDFLBox();
            this._3UDFLBox = new PowerView2.Controls.UDF.UDFLBox();
            this._4UDFLBox = new PowerView2.Controls.UDF.UDFLBox();
            this.LFlowLayoutPanel.SuspendLayout();
            this.RFlowLayoutPanel.SuspendLayout();
            this.MFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // LFlowLayoutPanel
            // 
            this.LFlowLayoutPanel.AutoSize = true;
            this.LFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LFlowLayoutPanel.Controls.Add(this._1UDFTCBox);
            this.LFlowLayoutPanel.Controls.Add(this._2UDFTCBox);
            this.LFlowLayoutPanel.Controls.Add(this._3UDFTCBox);
            this.LFlowLayoutPanel.Controls.Add(this._4UDFTCBox);
            this.LFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.LFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.LFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.LFlowLayoutPanel.Name = "LFlowLayoutPanel";
            this.LFlowLayoutPanel.Size = new System.Drawing.Size(71, 124);
            this.LFlowLayoutPanel.TabIndex = 0;
            this.LFlowLayoutPanel.WrapContents = false;
            // 
            // _1UDFTCBox
            // 
            this._1UDFTCBox.AutoSize = true;
            this._1UDFTCBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._1UDFTCBox.CColour = System.Drawing.Color.White;
            this._1UDFTCBox.Location = new System.Drawing.Point(3, 3);
            this._1UDFTCBox.Name = "_1TCBox";
            this._1UDFTCBox.Size = new System.Drawing.Size(65, 25);
            this._1UDFTCBox.TabIndex = 0;
            this._1UDFTCBox.TText = "X1";
            // 
            // _2UDFTCBox
            // 
            this._2UDFTCBox.AutoSize = true;
            this._2UDFTCBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._2UDFTCBox.CColour = System.Drawing.Color.White;
            this._2UDFTCBox.Location = new System.Drawing.Point(3, 34);
            this._2UDFTCBox.Name = "_2TCBox";
            this._2UDFTCBox.Size = new System.Drawing.Size(65, 25);
            this._2UDFTCBox.TabIndex = 1;
            this._2UDFTCBox.TText = "X2";
            // 
            // _3UDFTCBox
            // 
            this._3UDFTCBox.AutoSize = true;
            this._3UDFTCBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._3UDFTCBox.CColour = System.Drawing.Color.White;
            this._3UDFTCBox.Location = new System.Drawing.Point(3, 65);
            this._3UDFTCBox.Name = "_3TCBox";
            this._3UDFTCBox.Size = new System.Drawing.Size(65, 25);
            this._3UDFTCBox.TabIndex = 2;
            this._3UDFTCBox.TText = "X3";
            // 
            // _4UDFTCBox
            // 
            this._4UDFTCBox.AutoSize = true;
            this._4UDFTCBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._4UDFTCBox.CColour = System.Drawing.Color.White;
            this._4UDFTCBox.Location = new System.Drawing.Point(3, 96);
            this._4UDFTCBox.Name = "_4TCBox";
            this._4UDFTCBox.Size = new System.Drawing.Size(65, 25);
            this._4UDFTCBox.TabIndex = 3;
            this._4UDFTCBox.TText = "X4";
            // 
            // RFlowLayoutPanel
            // 
            this.RFlowLayoutPanel.AutoSize = true;
            this.RFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.RFlowLayoutPanel.Controls.Add(this._1UDFCTBox);
            this.RFlowLayoutPanel.Controls.Add(this._2UDFCTBox);
            this.RFlowLayoutPanel.Controls.Add(this._3UDFCTBox);
            this.RFlowLayoutPanel.Controls.Add(this._4UDFCTBox);
            this.RFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.RFlowLayoutPanel.Location = new System.Drawing.Point(85, 0);
            this.RFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.RFlowLayoutPanel.Name = "RFlowLayoutPanel";
            this.RFlowLayoutPanel.Size = new System.Drawing.Size(146, 124);
            this.RFlowLayoutPanel.TabIndex = 2;
            this.RFlowLayoutPanel.WrapContents = false;
            // 
            // _1UDFCTBox
            // 
            this._1UDFCTBox.AllowDrop = true;
            this._1UDFCTBox.AutoSize = true;
            this._1UDFCTBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._1UDFCTBox.CColour = System.Drawing.Color.White;
            this._1UDFCTBox.Inverted = false;
            this._1UDFCTBox.Location = new System.Drawing.Point(3, 3);
            this._1UDFCTBox.Name = "_1CTBox";
            this._1UDFCTBox.Size = new System.Drawing.Size(140, 25);
            this._1UDFCTBox.TabIndex = 0;
            this._1UDFCTBox.TText = "X1";
            // 
            // _2UDFCTBox
            // 
            this._2UDFCTBox.AllowDrop = true;
            this._2UDFCTBox.AutoSize = true;
            this._2UDFCTBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._2UDFCTBox.CColour = System.Drawing.Color.White;
            this._2UDFCTBox.Inverted = false;
            this._2UDFCTBox.Location = new System.Drawing.Point(3, 34);
            this._2UDFCTBox.Name = "_2CTBox";
            this._2UDFCTBox.Size = new System.Drawing.Size(140, 25);
            this._2UDFCTBox.TabIndex = 1;
            this._2UDFCTBox.TText = "X2";
            // 
            // _3UDFCTBox
            // 
            this._3UDFCTBox.AllowDrop = true;
            this._3UDFCTBox.AutoSize = true;
            this._3UDFCTBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._3UDFCTBox.CColour = System.Drawing.Color.White;
            this._3UDFCTBox.Inverted = false;
            this._3UDFCTBox.Location = new System.Drawing.Point(3, 65);
            this._3UDFCTBox.Name = "_3CTBox";
            this._3UDFCTBox.Size = new System.Drawing.Size(140, 25);
            this._3UDFCTBox.TabIndex = 2;
            this._3UDFCTBox.TText = "X3";
            // 
            // _4UDFCTBox
            // 
            this._4UDFCTBox.AllowDrop = true;
            this._4UDFCTBox.AutoSize = true;
            this._4UDFCTBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._4UDFCTBox.CColour = System.Drawing.Color.White;
            this._4UDFCTBox.Inverted = false;
            this._4UDFCTBox.Location = new System.Drawing.Point(3, 96);
            this._4UDFCTBox.Name = "_4CTBox";
            this._4UDFCTBox.Size = new System.Drawing.Size(140, 25);
            this._4UDFCTBox.TabIndex = 3;
            this._4UDFCTBox.TText = "X4";
            // 
            // MFlowLayoutPanel
            // 
            this.MFlowLayoutPanel.AutoSize = true;
            this.MFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MFlowLayoutPanel.Controls.Add(this._1UDFLBox);
            this.MFlowLayoutPanel.Controls.Add(this._2UDFLBox);
            this.MFlowLayoutPanel.Controls.Add(this._3UDFLBox);
            this.MFlowLayoutPanel.Controls.Add(this._4UDFLBox);
            this.MFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.MFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.MFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MFlowLayoutPanel.Name = "MFlowLayoutPanel";
            this.MFlowLayoutPanel.Size = new System.Drawing.Size(206, 124);
            this.MFlowLayoutPanel.TabIndex = 1;
            this.MFlowLayoutPanel.WrapContents = false;
            // 
            // _1UDFLBox
            // 
            this._1UDFLBox.AutoSize = true;
            this._1UDFLBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._1UDFLBox.Location = new System.Drawing.Point(3, 3);
            this._1UDFLBox.Name = "_1LBox";
            this._1UDFLBox.Size = new System.Drawing.Size(200, 25);
            this._1UDFLBox.TabIndex = 0;
            // 
            // _2UDFLBox
            // 
            this._2UDFLBox.AutoSize = true;
            this._2UDFLBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._2UDFLBox.Location = new System.Drawing.Point(3, 34);
            this._2UDFLBox.Name = "_2LBox";
            this._2UDFLBox.Size = new System.Drawing.Size(200, 25);
            this._2UDFLBox.TabIndex = 1;
            // 
            // _3UDFLBox
            // 
            this._3UDFLBox.AutoSize = true;
            this._3UDFLBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._3UDFLBox.Location = new System.Drawing.Point(3, 65);
            this._3UDFLBox.Name = "_3LBox";
            this._3UDFLBox.Size = new System.Drawing.Size(200, 25);
            this._3UDFLBox.TabIndex = 2;
            // 
            // _4UDFLBox
            // 
            this._4UDFLBox.AutoSize = true;
            this._4UDFLBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._4UDFLBox.Location = new System.Drawing.Point(3, 96);
            this._4UDFLBox.Name = "_4LBox";
            this._4UDFLBox.Size = new System.Drawing.Size(200, 25);
            this._4UDFLBox.TabIndex = 3;
            // 
            // UDFPhaseSwapDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.RFlowLayoutPanel);
            this.Controls.Add(this.LFlowLayoutPanel);
            this.Controls.Add(this.MFlowLayoutPanel);
            this.Name = "UDFPhaseSwapDisplay";
            this.Size = new System.Drawing.Size(231, 124);
            this.LFlowLayoutPanel.ResumeLayout(false);
            this.LFlowLayoutPanel.PerformLayout();
            this.RFlowLayoutPanel.ResumeLayout(false);
            this.RFlowLayoutPanel.PerformLayout();
            this.MFlowLayoutPanel.ResumeLayout(false);
            this.MFlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel LFlowLayoutPanel;
        private UDFTCBox _1UDFTCBox;
        private UDFTCBox _2UDFTCBox;
        private UDFTCBox _3UDFTCBox;
        private UDFTCBox _4UDFTCBox;
        private System.Windows.Forms.FlowLayoutPanel RFlowLayoutPanel;
        private UDFCTBox _1UDFCTBox;
        private UDFCTBox _2UDFCTBox;
        private UDFCTBox _3UDFCTBox;
        private UDFCTBox _4UDFCTBox;
        private System.Windows.Forms.FlowLayoutPanel MFlowLayoutPanel;
        private UDFLBox _1UDFLBox;
        private UDFLBox _2UDFLBox;
        private UDFLBox _3UDFLBox;
        private UDFLBox _4UDFLBox;
    }
}
