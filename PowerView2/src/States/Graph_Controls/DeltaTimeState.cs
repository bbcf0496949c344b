/*
 * Records the four points of a delta-time marker, a tail and a head for both the left and right
 * arrows. They are fixed at construction because the setters are private.
 */
using PowerView2.Elements.Drawing;
using System;

namespace PowerView2.States.Graph_Controls
{
    /// <summary>
    /// Note: These DeltaTime do not currently store color.  
    /// </summary>
    [Serializable]
    public class DeltaTimeState
    {
        public PointD LArrowTail { get; private set; }
        public PointD LArrowHead { get; private set; }
        public PointD RArrowTail { get; private set; }
        public PointD RArrowHead { get; private set; }
        
        public DeltaTimeState(PointD TheLArrowTail, PointD TheLArrowHead, PointD TheRArrowTail, PointD TheRArrowHead)
        {
            LArrowTail = TheLArrowTail;
            LArrowHead = TheLArrowHead;
            RArrowTail = TheRArrowTail;
            RArrowHead = TheRArrowHead;
        }        
    }
}
