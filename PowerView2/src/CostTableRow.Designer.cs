namespace PowerView2
{
    partial class CostTableRow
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
            this.kwh = new System.Windows.Forms.Label();
            this.percentTotal = new System.Windows.Forms.Label();
            this.rate = new System.Windows.Forms.Label();
            this.cost = new System.Windows.Forms.Label();
            this.colourBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.colourBox)).BeginInit();
            this.SuspendLayout();
            // 
            // kwh
            // 
            this.kwh.AutoSize = true;
            this.kwh.Location = new System.Drawing.Point(43, 2);
            this.kwh.Name = "kwh";
            this.kwh.Size = new System.Drawing.Size(35, 13);
            this.kwh.TabIndex = 0;
            this.kwh.Text = "label1";
            this.kwh.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // percentTotal
            // 
            this.percentTotal.AutoSize = true;
            this.percentTotal.Location = new System.Drawing.Point(98, 2);
            this.percentTotal.Name = "percentTotal";
            this.percentTotal.Size = new System.Drawing.Size(35, 13);
            this.percentTotal.TabIndex = 0;
            this.percentTotal.Text = "label1";
            this.percentTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rate
            // 
            this.rate.AutoSize = true;
            this.rate.Location = new System.Drawing.Point(153, 2);
            this.rate.Name = "rate";
            this.rate.Size = new System.Drawing.Size(35, 13);
            this.rate.TabIndex = 0;
            this.rate.Text = "label1";
            this.rate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cost
            // 
            this.cost.AutoSize = true;
            this.cost.Location = new System.Drawing.Point(208, 2);
            this.cost.Name = "cost";
            this.cost.Size = new System.Drawing.Size(35, 13);
            this.cost.TabIndex = 0;
            this.cost.Text = "label1";
            this.cost.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // colourBox
            // 
            this.colourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colourBox.Location = new System.Drawing.Point(0, 0);
            this.colourBox.Name = "colourBox";
            this.colourBox.Size = new System.Drawing.Size(16, 18);
            this.colourBox.TabIndex = 1;
            this.colourBox.TabStop = false;
            // 
            // CostTableRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colourBox);
            this.Controls.Add(this.cost);
            this.Controls.Add(this.rate);
            this.Controls.Add(this.percentTotal);
            this.Controls.Add(this.kwh);
            this.Name = "CostTableRow";
            this.Size = new System.Drawing.Size(303, 18);
            ((System.ComponentModel.ISupportInitialize)(this.colourBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label kwh;
        private System.Windows.Forms.Label percentTotal;
        private System.Windows.Forms.Label rate;
        private System.Windows.Forms.Label cost;
        private System.Windows.Forms.PictureBox colourBox;
    }
}
