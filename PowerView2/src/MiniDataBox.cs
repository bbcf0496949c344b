/*
 * Shows one timestamp and up to two numeric readings with units as a single row of three labels.
 * Either SetValues overload formats the time and values, then measures the drawn text to place
 * each label just after the one before it and resizes the control to fit. SwitchRight sets the
 * public rightMod from the control's width at the moment of the call, so a later SetValues that
 * changes the width does not update that offset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace PowerView2 {
   public class MiniDataBox : UserControl {
      /// <summary>
      /// Horizontal offset toggled by SwitchRight: either 0 or the negated width minus 40.
      /// </summary>
      public int rightMod;
      private IContainer components;
      private Label date;
      private Label left;
      private Label right;

      #region Constructor/Deconstructor
      public MiniDataBox() {
         InitializeComponent();
      }

      //this is done because the ABHT Power Record stuff is to the right of the normal items
      // the width is variable, but in this case it will always be to the left
      public void SwitchRight() {
         // Toggles between the two values: with Width 225, rightMod becomes -265, and a second
         // call sets it back to 0.
         if (rightMod == 0) {
            rightMod = (this.Width * -1) - 40;
         }
         else {
            rightMod = 0;
         }
      }

      #endregion

      #region Set/Reset
      //overloaded version cuts out microseconds
      public void SetValues(DateTime time, double l, double r, string unitL, string unitR) {
         // Time shown to milliseconds, for example 07:30:45.222.
         date.Text = time.ToString("HH:mm:ss.fff");

         double numL = System.Math.Abs(l); //used to trunk about number of decimal points to display
         // Fewer decimals as the magnitude grows: 1047.4 gives "1047", 523.46 gives "523.5", 52.3
         // gives "52.30" and 5.2 gives "5.200". The bounds are strict, so exactly 100 takes the
         // two-decimal branch and shows "100.00".
         if (numL > 1000) {
            left.Text = l.ToString("0") + " " + unitL;
         }
         else if (numL > 100) {//3 sig digits
            left.Text = l.ToString("0.0") + " " + unitL;
         }
         else if (numL > 10) {
            left.Text = l.ToString("0.00") + " " + unitL;
         }
         else {
            left.Text = l.ToString("0.000") + " " + unitL;
         }

         double numR;
         // An empty right unit blanks the right reading whatever r holds, which makes the control
         // narrower after layout.
         if (unitR != "") {
            numR = System.Math.Abs(r);
            if (numR > 1000) {
               right.Text = r.ToString("0") + " " + unitR;
            }
            else if (numR > 100) {//3 sig digits
               right.Text = r.ToString("0.0") + " " + unitR;
            }
            else if (numR > 10) {//3 sig digits
               right.Text = r.ToString("0.00") + " " + unitR;
            }
            else {//3 sig digits
               right.Text = r.ToString("0.000") + " " + unitR;
            }
         }
         else {
            right.Text = "";
         }

         //locate time
         Graphics g = date.CreateGraphics();
         // Each label starts 5 pixels after the measured, int-truncated width of the previous
         // text, all on the date label's row. The control's Width is then set to end 5 pixels past
         // the right label, so it grows or shrinks with the text.
         SizeF textWidth = g.MeasureString(date.Text, date.Font);
         int tWidth = (int)textWidth.Width;
         left.Location = new Point(date.Location.X + tWidth + 5, date.Location.Y);

         textWidth = g.MeasureString(left.Text, left.Font);
         tWidth = (int)textWidth.Width;
         right.Location = new Point(left.Location.X + tWidth + 5, date.Location.Y);
         tWidth = (int)g.MeasureString(right.Text, right.Font).Width;
         this.Width = right.Location.X + tWidth + 5;
         g.Dispose();
      }

      //Just the same as the first, but shows microseconds
      public void SetValues(DateTime time, double microSecs, double l, double r, string unitL, string unitR) {
         // The seconds fraction is rebuilt from the millisecond field plus microSecs, taken in
         // seconds. 222 ms with 0.000045 gives 0.222045, formatted as ".222045"; the space
         // inserted after the fourth character gives ".222 045", so the label reads 07:30:45.222
         // 045.
         string microString = System.Math.Abs(microSecs + (time.Millisecond / 1000.0)).ToString(
            ".000000");
         microString = microString.Insert(4, " ");

         date.Text = time.ToString("HH:mm:ss") + microString;

         // From here on, the value formatting and label layout are the same as in the millisecond
         // overload.
         double numL = System.Math.Abs(l); //used to trunk about number of decimal points to display
         if (numL > 1000) {
            left.Text = l.ToString("0") + " " + unitL;
         }
         else if (numL > 100) {//3 sig digits
            left.Text = l.ToString("0.0") + " " + unitL;
         }
         else if (numL > 10) {
            left.Text = l.ToString("0.00") + " " + unitL;
         }
         else {
            left.Text = l.ToString("0.000") + " " + unitL;
         }

         double numR;
         if (unitR != "") {
            numR = System.Math.Abs(r);
            if (numR > 1000) {
               right.Text = r.ToString("0") + " " + unitR;
            }
            else if (numR > 100) {//3 sig digits
               right.Text = r.ToString("0.0") + " " + unitR;
            }
            else if (numR > 10) {//3 sig digits
               right.Text = r.ToString("0.00") + " " + unitR;
            }
            else {//3 sig digits
               right.Text = r.ToString("0.000") + " " + unitR;
            }
         }
         else {
            right.Text = "";
         }

         //locate time
         Graphics g = date.CreateGraphics();
         SizeF textWidth = g.MeasureString(date.Text, date.Font);
         int tWidth = (int)textWidth.Width;
         left.Location = new Point(date.Location.X + tWidth + 5, date.Location.Y);

         textWidth = g.MeasureString(left.Text, left.Font);
         tWidth = (int)textWidth.Width;
         right.Location = new Point(left.Location.X + tWidth + 5, date.Location.Y);
         tWidth = (int)g.MeasureString(right.Text, right.Font).Width;
         this.Width = right.Location.X + tWidth + 5;
         g.Dispose();
      }
      #endregion

      protected override void Dispose(bool disposing) {
         if ((disposing) && (this.components != null)) {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component_Designer_generated_code
      /// <summary>
      /// The placeholder texts are replaced on the first SetValues call; AutoSize labels let the
      /// measured text widths drive placement.
      /// </summary>
      private void InitializeComponent() {
         this.date = new System.Windows.Forms.Label();
         this.left = new System.Windows.Forms.Label();
         this.right = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // date
         // 
         this.date.AutoSize = true;
         this.date.Location = new System.Drawing.Point(3, 4);
         this.date.Name = "date";
         this.date.Size = new System.Drawing.Size(91, 13);
         this.date.TabIndex = 0;
         this.date.Text = "07:30:45.222.000";
         // 
         // left
         // 
         this.left.AutoSize = true;
         this.left.Location = new System.Drawing.Point(100, 4);
         this.left.Name = "left";
         this.left.Size = new System.Drawing.Size(56, 13);
         this.left.TabIndex = 1;
         this.left.Text = "1047.4 Hz";
         // 
         // right
         // 
         this.right.AutoSize = true;
         this.right.Location = new System.Drawing.Point(162, 4);
         this.right.Name = "right";
         this.right.Size = new System.Drawing.Size(56, 13);
         this.right.TabIndex = 1;
         this.right.Text = "1047.4 Hz";
         // 
         // MiniDataBox
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.right);
         this.Controls.Add(this.left);
         this.Controls.Add(this.date);
         this.Name = "MiniDataBox";
         this.Size = new System.Drawing.Size(225, 21);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion
   }
}
