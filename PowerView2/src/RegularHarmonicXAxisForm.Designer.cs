namespace PowerView2
{
    partial class RegularHarmonicXAxisForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.totalWave = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.minButt = new System.Windows.Forms.Button();
            this.maxButt = new System.Windows.Forms.Button();
            this.startWave = new PowerView2.NumberTextBox();
            this.resolution = new PowerView2.NumberTextBox();
            this.numWave = new PowerView2.NumberTextBox();
            this.end = new PowerView2.NumberTextBox();
            this.start = new PowerView2.NumberTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Harmonic #:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(228, 125);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "to";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(164, 200);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(245, 200);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.button2_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(34, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Cycles per Record:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(39, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Start Cycle Offset:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Number of Cycles:";
            // 
            // totalWave
            // 
            this.totalWave.Location = new System.Drawing.Point(152, 6);
            this.totalWave.Name = "totalWave";
            this.totalWave.Size = new System.Drawing.Size(48, 20);
            this.totalWave.TabIndex = 3;
            this.totalWave.Text = "1";
            this.totalWave.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(108, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Harmonic Resolution:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 153);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(127, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Display Harmonic Range:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(228, 153);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(16, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "to";
            // 
            // minButt
            // 
            this.minButt.Location = new System.Drawing.Point(152, 148);
            this.minButt.Name = "minButt";
            this.minButt.Size = new System.Drawing.Size(70, 23);
            this.minButt.TabIndex = 5;
            this.minButt.Text = "button1";
            this.minButt.UseVisualStyleBackColor = true;
            this.minButt.Click += new System.EventHandler(this.minButt_Click);
            // 
            // maxButt
            // 
            this.maxButt.Location = new System.Drawing.Point(250, 148);
            this.maxButt.Name = "maxButt";
            this.maxButt.Size = new System.Drawing.Size(70, 23);
            this.maxButt.TabIndex = 5;
            this.maxButt.Text = "128";
            this.maxButt.UseVisualStyleBackColor = true;
            this.maxButt.Click += new System.EventHandler(this.maxButt_Click);
            // 
            // startWave
            // 
            this.startWave.Location = new System.Drawing.Point(152, 30);
            this.startWave.Name = "startWave";
            this.startWave.Size = new System.Drawing.Size(48, 20);
            this.startWave.TabIndex = 4;
            this.startWave.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // resolution
            // 
            this.resolution.Location = new System.Drawing.Point(152, 80);
            this.resolution.Name = "resolution";
            this.resolution.Size = new System.Drawing.Size(48, 20);
            this.resolution.TabIndex = 4;
            this.resolution.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.resolution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.resolution_KeyDown);
            this.resolution.Leave += new System.EventHandler(this.resolution_Leave);
            // 
            // numWave
            // 
            this.numWave.Location = new System.Drawing.Point(152, 54);
            this.numWave.Name = "numWave";
            this.numWave.Size = new System.Drawing.Size(48, 20);
            this.numWave.TabIndex = 4;
            this.numWave.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // end
            // 
            this.end.BackColor = System.Drawing.Color.White;
            this.end.Location = new System.Drawing.Point(250, 118);
            this.end.Name = "end";
            this.end.Size = new System.Drawing.Size(70, 20);
            this.end.TabIndex = 1;
            this.end.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // start
            // 
            this.start.Location = new System.Drawing.Point(152, 118);
            this.start.Name = "start";
            this.start.Size = new System.Drawing.Size(70, 20);
            this.start.TabIndex = 1;
            this.start.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // RegularHarmonicXAxisForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 235);
            this.Controls.Add(this.maxButt);
            this.Controls.Add(this.minButt);
            this.Controls.Add(this.startWave);
            this.Controls.Add(this.resolution);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numWave);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.totalWave);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.end);
            this.Controls.Add(this.start);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Name = "RegularHarmonicXAxisForm";
            this.Text = "Set X Axis";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private NumberTextBox start;
        private NumberTextBox end;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private NumberTextBox numWave;
        private NumberTextBox startWave;
        private System.Windows.Forms.Label totalWave;
        private System.Windows.Forms.Label label6;
        private NumberTextBox resolution;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button minButt;
        private System.Windows.Forms.Button maxButt;
    }
}
