/*
 * Holds four padding distances, one for each of left, top, right and bottom. All sets every side
 * at once. It reads back the shared value only when all four sides agree and returns -1 otherwise.
 */
namespace PowerView2.Elements.X
{
    public struct XPadding
    {
        public static readonly XPadding Empty;

        public double Left { get; private set; }
        public double Top { get; private set; }
        public double Right { get; private set; }
        public double Bottom { get; private set; }

        public double All
        {
            get
            {
                double TheAllIfEqual = -1;

                if ((Left == Top) && (Top == Right) && (Right == Bottom))
                {
                    TheAllIfEqual = Left;
                }

                return TheAllIfEqual;
            }
            set
            {
                Left   = value;
                Top    = value;
                Right  = value;
                Bottom = value;
            }
        }

        public XPadding(double TheAll)
        {
            // A struct constructor must assign its auto-property backing fields before calling a
            // setter, and resetting this to default does that; the four-value constructor relies
            // on the same step.
            this = new XPadding();

            All = TheAll;
        }

        public XPadding(double TheLeft, double TheTop, double TheRight, double TheBottom)
        {
            this = new XPadding();

            Left   = TheLeft;
            Top    = TheTop;
            Right  = TheRight;
            Bottom = TheBottom;
        }
    }
}
