/*
 * Serializable record of a bubble's text, two coordinate pairs (X1, Y1) and (X2, Y2), and a pair
 * of percentage values. It only holds data and does no checking or conversion.
 */
using System;

namespace PowerView2
{
    [Serializable]
    public class BubbleInfo
    {
        #region Properties
        public string Text
        {
            get;
            set;
        }
        public double X1
        {
            get;
            set;
        }
        public double Y1
        {
            get;
            set;
        }
        public double X2
        {
            get;
            set;
        }
        public double Y2
        {
            get;
            set;
        }
        public double XPercent
        {
            get;
            set;
        }
        public double YPercent
        {
            get;
            set;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Copies each argument straight into the matching property. No value is validated or
        /// derived, so the endpoints and percentages are kept exactly as given.
        /// </summary>
        public BubbleInfo(string text, double x1, double y1, double x2, double y2, double xPercent, double yPercent)
        {
            this.Text = text;
            this.X1 = x1;
            this.Y1 = y1;
            this.X2 = x2;
            this.Y2 = y2;
            this.XPercent = xPercent;
            this.YPercent = yPercent;
        }
        #endregion
    }
}
