using System;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Events.Arguments;
using PowerView2.Extensions;


namespace PowerView2.Controls
{
    partial class DeltaTime
    {
        #region Properties

        private static readonly String Prefix = "Δt = ";

        #endregion

        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            MainLabel = new Label();


            SuspendLayout();


            MainLabel.AutoSize = true;
            MainLabel.Location = new System.Drawing.Point(12, 12);
            MainLabel.Margin = new Padding(12);
            MainLabel.Name = "MainLabel";
            MainLabel.Size = new System.Drawing.Size(13, 13);
            MainLabel.TabIndex = 0;
            MainLabel.Text = "?";
            MainLabel.MouseDown += new MouseEventHandler(MainLabel_MouseDown);
            MainLabel.MouseUp += new MouseEventHandler(MainLabel_MouseUp);
            MainLabel.MouseMove += new MouseEventHandler(MainLabel_MouseMove);


            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(MainLabel);
            Name = "DeltaTime";
            Size = new System.Drawing.Size(37, 37);


            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label MainLabel;
    }
}
