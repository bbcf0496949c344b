namespace PowerView2
{
    partial class VectorScaling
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.leftMax = new PowerView2.NumberTextBox();
            this.leftMan = new System.Windows.Forms.RadioButton();
            this.leftAuto = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.rightMax = new PowerView2.NumberTextBox();
            this.rightMan = new System.Windows.Forms.RadioButton();
            this.rightAuto = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.leftMax);
            this.groupBox1.Controls.Add(this.leftMan);
            this.groupBox1.Controls.Add(this.leftAuto);
            this.groupBox1.Location = new System.Drawing.Point(11, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 90);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Voltage Scaling";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(109, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Max:";
            // 
            // leftMax
            // 
            this.leftMax.Location = new System.Drawing.Point(142, 35);
            this.leftMax.Name = "leftMax";
            this.leftMax.ReadOnly = true;
            this.leftMax.Size = new System.Drawing.Size(74, 20);
            this.leftMax.TabIndex = 3;
            // 
            // leftMan
            // 
            this.leftMan.AutoSize = true;
            this.leftMan.Location = new System.Drawing.Point(34, 51);
            this.leftMan.Name = "leftMan";
            this.leftMan.Size = new System.Drawing.Size(60, 17);
            this.leftMan.TabIndex = 1;
            this.leftMan.Text = "Manual";
            this.leftMan.UseVisualStyleBackColor = true;
            // 
            // leftAuto
            // 
            this.leftAuto.AutoSize = true;
            this.leftAuto.Checked = true;
            this.leftAuto.Location = new System.Drawing.Point(34, 28);
            this.leftAuto.Name = "leftAuto";
            this.leftAuto.Size = new System.Drawing.Size(47, 17);
            this.leftAuto.TabIndex = 0;
            this.leftAuto.TabStop = true;
            this.leftAuto.Text = "Auto";
            this.leftAuto.UseVisualStyleBackColor = true;
            this.leftAuto.CheckedChanged += new System.EventHandler(this.leftAuto_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.rightMax);
            this.groupBox2.Controls.Add(this.rightMan);
            this.groupBox2.Controls.Add(this.rightAuto);
            this.groupBox2.Location = new System.Drawing.Point(10, 108);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(250, 90);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Current Scaling";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(109, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Max:";
            // 
            // rightMax
            // 
            this.rightMax.Location = new System.Drawing.Point(142, 35);
            this.rightMax.Name = "rightMax";
            this.rightMax.ReadOnly = true;
            this.rightMax.Size = new System.Drawing.Size(74, 20);
            this.rightMax.TabIndex = 3;
            // 
            // rightMan
            // 
            this.rightMan.AutoSize = true;
            this.rightMan.Location = new System.Drawing.Point(34, 51);
            this.rightMan.Name = "rightMan";
            this.rightMan.Size = new System.Drawing.Size(60, 17);
            this.rightMan.TabIndex = 1;
            this.rightMan.Text = "Manual";
            this.rightMan.UseVisualStyleBackColor = true;
            // 
            // rightAuto
            // 
            this.rightAuto.AutoSize = true;
            this.rightAuto.Checked = true;
            this.rightAuto.Location = new System.Drawing.Point(34, 28);
            this.rightAuto.Name = "rightAuto";
            this.rightAuto.Size = new System.Drawing.Size(47, 17);
            this.rightAuto.TabIndex = 0;
            this.rightAuto.TabStop = true;
            this.rightAuto.Text = "Auto";
            this.rightAuto.UseVisualStyleBackColor = true;
            this.rightAuto.CheckedChanged += new System.EventHandler(this.rightAuto_CheckedChanged);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(104, 216);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(185, 216);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // VectorScaling
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(272, 251);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VectorScaling";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VectorScaling";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private PowerView2.NumberTextBox leftMax;
        private System.Windows.Forms.RadioButton leftMan;
        private System.Windows.Forms.RadioButton leftAuto;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private PowerView2.NumberTextBox rightMax;
        private System.Windows.Forms.RadioButton rightMan;
        private System.Windows.Forms.RadioButton rightAuto;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
