using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Gigasoft.ProEssentials.EventArg;
using Gigasoft.ProEssentials.Enums;

using PowerView2.Controls;
using PowerView2.Elements.Drawing;
using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.Information;
using PowerView2.Interfaces;
using PowerView2.Configurations;
using PowerView2.States.Graph_Controls;
using PowerView2.States.Organizers;

namespace PowerView2.Organizers
{
    /// <summary>
    /// Owns the time-difference markers placed on one graph and the graph annotation slots their
    /// arrows draw into. Each marker takes four slots from a fixed pool, so at most
    /// MaximumDeltaTimes markers exist at once.
    /// </summary>
    public class DeltaTimeOrganizer : ISaveable<DeltaTimeOrganizerState>
    {
        /// <summary>
        /// Ties a placed marker to its node in DeltaTimes and to the four annotation indices its
        /// two arrows use. A marker still being placed has no information object.
        /// </summary>
        private class DeltaTimeInformation
        {
            // A delta time includes 4 arrows.
            public const int ArrowIndicesAmount = 4;

            // At creation, the arrow length is equal to this in pixels.
            public const int InitialArrowLength = 100;

            // Details for the arrows.
            public static readonly AnnotationInFront ArrowInFront = AnnotationInFront.Arrows;
            /// <summary>
            /// The tail is drawn as an outline end only, and it is switched temporarily to
            /// ArrowLinesEnd while its arrow is lifted.
            /// </summary>
            public static readonly GraphAnnotationType ArrowTailType = GraphAnnotationType.ArrowEndOnlyOutline;
            /// <summary>
            /// Graph_PeGraphAnnotHotSpot uses this type to recognise a click on a head. Changing it
            /// to the tail type would make tails liftable too.
            /// </summary>
            public static readonly GraphAnnotationType ArrowHeadType = GraphAnnotationType.ArrowEndStartFillOutline;

            // The delta time's node.
            public LinkedListNode<DeltaTime> Node { get; private set; }

            // Each index of each arrow.
            public int LArrowTailIndex { get; private set; }
            /// <summary>
            /// Indices come from the ticket queue in dequeue order, so each tail index is smaller
            /// than its head index, as Graph_MouseDown asserts.
            /// </summary>
            public int LArrowHeadIndex { get; private set; }
            public int RArrowTailIndex { get; private set; }
            public int RArrowHeadIndex { get; private set; }

            // Basic.
            public DeltaTimeInformation(LinkedListNode<DeltaTime> TheNode, int TheLArrowTailIndex, int TheLArrowHeadIndex, int TheRArrowTailIndex, int TheRArrowHeadIndex)
            {
                // Initialize.
                Node = TheNode;
                LArrowTailIndex = TheLArrowTailIndex;
                LArrowHeadIndex = TheLArrowHeadIndex;
                RArrowTailIndex = TheRArrowTailIndex;
                RArrowHeadIndex = TheRArrowHeadIndex;
            }
        }

        // The graph this organizer works with.
        private MyGraph Graph;

        // A collection of delta times.
        private LinkedList<DeltaTime> DeltaTimes = new LinkedList<DeltaTime>();
        /// <summary>
        /// Creation is refused once DeltaTimes reaches this count, which keeps the ticket queue
        /// from running dry.
        /// </summary>
        private int MaximumDeltaTimes;

        // A queue of arrow indices.
        private int MaximumTickets;
        /// <summary>
        /// The first annotation index in the pool. Indices below it, and those past StartingIndex +
        /// MaximumTickets - 1, are left to other users of the graph's annotations.
        /// </summary>
        private int StartingIndex;
        /// <summary>
        /// Free annotation indices. Every placed marker holds exactly four of them, and
        /// RemoveDeltaTime returns them, so the queue count plus four times DeltaTimes.Count always
        /// equals MaximumTickets.
        /// </summary>
        private Queue<int> Tickets;

        // Why is there an activity delta time? When the user places a delta time, it is, at creation, the activity delta time.
        // Only one can be active at any given time. When the user places a delta time, the activity is made inactive.
        private DeltaTime ActiveDeltaTime;

        // Variables.
        private const double Fraction = 0.0025;
        private const int Multiplier = 10;

        // Why the entered? Keyboard events, which are required for delta time changes, occur on the parent of a child, here the
        // child being Graph.
        private bool Entered;

        // If x- and y-coordinates overlap, how do we know which delta time to select? We cannot use the mouse position, but we
        // can use an annotation index. This is the index of the right arrow. Since we cannot use the mouse position, we also
        // maintain its information here. This allows us to deselect the information, Type.
        private DeltaTimeInformation LiftingInformation;
        /// <summary>
        /// The tail and head indices of whichever of the two arrows is lifted. These are meaningful
        /// only while LiftingInformation is not null.
        /// </summary>
        private int LiftingArrowTailIndex;
        private int LiftingArrowHeadIndex;
        /// <summary>
        /// The cursor is restored from this value when the lift ends.
        /// </summary>
        private Cursor LiftingBackupCursor;

        /// <summary>
        /// Must be set through SetConfiguration before any marker is created, because
        /// CreateDeltaTime and CreateArrow read it.
        /// </summary>
        private DataboxConfiguration Configuration;

        // Events.
        public event EventHandler Complete;
        public event EventHandler Lift;
        public event EventHandler Drop;

        // Calculates the time between the two arrow heads from their x-coordinates.
        private TimeSpan CalculateDistance(PointD LArrowHeadChart, PointD RArrowHeadChart)
        {
            // Calculate the difference.
            double xDifference = RArrowHeadChart.X - LArrowHeadChart.X;

            // Either the x-axis is measured in days or in seconds.
            long value;
            switch (Graph.mode)
            {
                case TabType.TREND:
                case TabType.IEC_61000:
                    // TimeSpan counts 100-nanosecond ticks, so 1000 * 10000 ticks make one second;
                    // in these modes the x-axis is in days, so the difference is also multiplied
                    // by 86400. For example, 0.5 days gives 432,000,000,000 ticks, or 12 hours.
                    value = (long)Math.Floor(60.0 * 60 * 24 * 1000 * 10000 * xDifference);
                    break;
                default:
                    // In every other mode the x-axis is in seconds, so 1.5 gives 15,000,000 ticks,
                    // or 1.5 seconds. Math.Floor rounds toward negative infinity, so a right head
                    // left of the left head gives a negative span.
                    value = (long)Math.Floor(1000 * 10000 * xDifference);
                    break;
            }

            // Convert the difference to a TimeSpan object.
            return new TimeSpan(value);
        }

        // If the user presses an "arrow key," we do not move a quarter of a pixel for example. We instead move a quarter of a
        // percentage of the graph for each key press. If the user holds the "Control" key, we move the arrow ten times faster.
        private PointD CalculateAdjust(KeyEventArgs Arguments)
        {
            // Obtain the boundaries.
            BoundariesInformation TheInformation = Graph.Calculator.GetBoundaries();

            // Compute the distance for each axis.
            double xDistance = TheInformation.X.Max - TheInformation.X.Min;
            // Up and down change only the y-coordinate of the head, which has no effect on the
            // displayed time, since that comes from the x difference alone.
            double yDistance = TheInformation.Y.Max - TheInformation.Y.Min;

            // Compute the variant for each axis.
            double xAdjust = xDistance * Fraction;
            double yAdjust = yDistance * Fraction;

            // Compute the adjustment.
            PointD Adjust = PointD.Empty;

            // Check the key code.
            switch (Arguments.KeyCode)
            {
                // Left.
                case Keys.Left:
                    Adjust = new PointD(-xAdjust, 0);
                    break;

                // Right.
                case Keys.Right:
                    Adjust = new PointD(xAdjust, 0);
                    break;

                // Up.
                case Keys.Up:
                    Adjust = new PointD(0, yAdjust);
                    break;

                // Down.
                case Keys.Down:
                    Adjust = new PointD(0, -yAdjust);
                    break;
            }

            // Check if the control key is being held.
            if (Arguments.Control)
            {
                // Any other key leaves Adjust at zero, so scaling it still returns zero.
                Adjust = new PointD(Adjust.X * Multiplier, Adjust.Y * Multiplier);
            }

            return Adjust;
        }

        /// <summary>
        /// The new marker starts hidden, with no information and no arrows. Graph_MouseEnter shows
        /// it, and a left click places it.
        /// </summary>
        private DeltaTime CreateDeltaTime()
        {
            // Create and set initial values for the delta time.
            DeltaTime TheDeltaTime = new DeltaTime();
            TheDeltaTime.Visible = false;
            TheDeltaTime.Supply(TimeSpan.Zero);
            TheDeltaTime.MouseDown += DeltaTime_MouseDown;
            TheDeltaTime.Limit += DeltaTime_Limit;
            TheDeltaTime.Drag += DeltaTime_Drag;

            // Set up and add the delta time to the controls.
            ModifyDeltaTime(TheDeltaTime);
            ModifyDeltaTimeBackground(TheDeltaTime);
            // The marker is a child control of the graph, so its Centre is in graph client
            // coordinates.
            Graph.Controls.Add(TheDeltaTime);
            TheDeltaTime.BringToFront();

            return TheDeltaTime;
        }

        /// <summary>
        /// Takes a placed marker with its information set. It frees the four annotation slots and
        /// returns their indices for reuse, then unlinks and disposes the control.
        /// </summary>
        private void RemoveDeltaTime(DeltaTime DeltaTime)
        {
            // Obtain the information.
            DeltaTimeInformation TheInformation = (DeltaTimeInformation)DeltaTime.Information;

            // Set the types to none.
            Graph.PeAnnotation.Graph.Type[TheInformation.LArrowTailIndex] = (int)GraphAnnotationType.None;
            // Setting the type to None hides the annotation. Its X and Y values stay until the
            // slot is used again.
            Graph.PeAnnotation.Graph.Type[TheInformation.LArrowHeadIndex] = (int)GraphAnnotationType.None;
            Graph.PeAnnotation.Graph.Type[TheInformation.RArrowTailIndex] = (int)GraphAnnotationType.None;
            Graph.PeAnnotation.Graph.Type[TheInformation.RArrowHeadIndex] = (int)GraphAnnotationType.None;

            // Enqueue the tickets.
            Tickets.Enqueue(TheInformation.LArrowTailIndex);
            Tickets.Enqueue(TheInformation.LArrowHeadIndex);
            Tickets.Enqueue(TheInformation.RArrowTailIndex);
            Tickets.Enqueue(TheInformation.RArrowHeadIndex);

            // Remove the delta time from the collection.
            DeltaTimes.Remove(TheInformation.Node);

            // Dispose.
            DeltaTime.Dispose();
        }

        /// <summary>
        /// Applies the current configuration colours and font. The arrows share the border colour.
        /// </summary>
        private void ModifyDeltaTime(DeltaTime DeltaTime)
        {
            // Obtain the information.
            DeltaTimeInformation TheInformation = (DeltaTimeInformation)DeltaTime.Information;

            // Set the colours and font.
            DeltaTime.BodyColour = Configuration.Colour;
            DeltaTime.BorderColour = Configuration.LineColour;
            DeltaTime.TextFontColour = Configuration.FontColour;
            DeltaTime.TextFont = Configuration.Font;

            // Update the arrow colour if it exists. If the delta time is new, this means the information is null. There are no
            // arrows to change the colour of then.
            if (TheInformation != null)
            {
                Graph.PeAnnotation.Graph.Color[TheInformation.LArrowTailIndex] = Configuration.LineColour;
                Graph.PeAnnotation.Graph.Color[TheInformation.LArrowHeadIndex] = Configuration.LineColour;
                Graph.PeAnnotation.Graph.Color[TheInformation.RArrowTailIndex] = Configuration.LineColour;
                Graph.PeAnnotation.Graph.Color[TheInformation.RArrowHeadIndex] = Configuration.LineColour;
            }
        }

        private void UpdateDeltaTimeMessage(DeltaTime DeltaTime)
        {
            // Obtain the information.
            DeltaTimeInformation TheInformation = (DeltaTimeInformation)DeltaTime.Information;

            // Obtain the annotations indices.
            int LArrowHeadIndex = TheInformation.LArrowHeadIndex;
            // The time is measured between the two heads only; the tails stay at the marker
            // itself.
            int RArrowHeadIndex = TheInformation.RArrowHeadIndex;

            // Obtain the annotation points. We must access the object because we do not know what the user entered.
            PointD LArrowHeadChart = new PointD(Graph.PeAnnotation.Graph.X[LArrowHeadIndex], Graph.PeAnnotation.Graph.Y[LArrowHeadIndex]);
            PointD RArrowHeadChart = new PointD(Graph.PeAnnotation.Graph.X[RArrowHeadIndex], Graph.PeAnnotation.Graph.Y[RArrowHeadIndex]);

            // Calculate the distance between the two points.
            TimeSpan Difference = CalculateDistance(LArrowHeadChart, RArrowHeadChart);

            // Supply the delta time with the time span.
            DeltaTime.Supply(Difference);
        }

        private void ModifyDeltaTimeBackground(DeltaTime DeltaTime)
        {
            // Matching the graph background makes the marker blend into the plot.
            DeltaTime.BackColor = Graph.PeColor.GraphBackground;
        }

        // There are two arrows.
        private void CreateArrow(int ArrowTailIndex, int ArrowHeadIndex, PointD ArrowTailChart, PointD ArrowHeadChart)
        {
            // Modify the attributes of the tail arrow.
            Graph.PeAnnotation.Graph.X[ArrowTailIndex] = ArrowTailChart.X;
            Graph.PeAnnotation.Graph.Y[ArrowTailIndex] = ArrowTailChart.Y;
            Graph.PeAnnotation.Graph.Text[ArrowTailIndex] = string.Empty;
            Graph.PeAnnotation.Graph.Color[ArrowTailIndex] = Configuration.LineColour;
            Graph.PeAnnotation.Graph.Type[ArrowTailIndex] = (int)DeltaTimeInformation.ArrowTailType;
            Graph.PeAnnotation.Graph.InFront[ArrowTailIndex] = DeltaTimeInformation.ArrowInFront;

            // Modify the attributes of the head arrow.
            Graph.PeAnnotation.Graph.X[ArrowHeadIndex] = ArrowHeadChart.X;
            Graph.PeAnnotation.Graph.Y[ArrowHeadIndex] = ArrowHeadChart.Y;
            Graph.PeAnnotation.Graph.Text[ArrowHeadIndex] = string.Empty;
            Graph.PeAnnotation.Graph.Color[ArrowHeadIndex] = Configuration.LineColour;
            Graph.PeAnnotation.Graph.Type[ArrowHeadIndex] = (int)DeltaTimeInformation.ArrowHeadType;
            Graph.PeAnnotation.Graph.InFront[ArrowHeadIndex] = DeltaTimeInformation.ArrowInFront;
        }

        private void MakeLClick(Point ThePosition)
        {
            // Simulate a left-click on the graph at the given position.
            Graph_MouseDown(this, new MouseEventArgs(MouseButtons.Left, 1, ThePosition.X, ThePosition.Y, 0));
        }

        protected virtual void OnComplete(EventArgs e)
        {
            if (Complete != null)
            {
                Complete(this, e);
            }
        }

        protected virtual void OnLift(EventArgs e)
        {
            if (Lift != null)
            {
                Lift(this, e);
            }
        }

        protected virtual void OnDrop(EventArgs e)
        {
            if (Drop != null)
            {
                Drop(this, e);
            }
        }

        /// <summary>
        /// TheStartingIndex and 4 * TheMaximumDeltaTimes define the annotation index range used by
        /// this organizer. For example, 5 markers starting at 100 use indices 100 to 119.
        /// </summary>
        public DeltaTimeOrganizer(MyGraph TheGraph, int TheMaximumDeltaTimes, int TheStartingIndex)
        {
            // Instantiate.
            Graph = TheGraph;

            // Intercept each non-annotation event. Each annotation event is handled by the Graph_PeGraphAnnotHotSpot method.
            Graph.MouseEnter += Graph_MouseEnter;
            Graph.MouseLeave += Graph_MouseLeave;
            Graph.MouseMove += Graph_MouseMove;
            Graph.MouseDown += Graph_MouseDown;
            Graph.KeyDown += Graph_KeyDown;
            Graph.PeGraphAnnotHotSpot += Graph_PeGraphAnnotHotSpot;
            Graph.Adjusted += Graph_Adjusted;

            // Instantiate the variables.
            MaximumDeltaTimes = TheMaximumDeltaTimes;
            // Four annotation indices per marker: a tail and a head for each of the two arrows.
            MaximumTickets = 4 * TheMaximumDeltaTimes;
            StartingIndex = TheStartingIndex;

            // Instantiate the queue with the tickets. Starting index and count.
            Tickets = new Queue<int>(Enumerable.Range(StartingIndex, MaximumTickets));
        }

        public void Clear()
        {
            // Disable and complete.
            DisableDeltaTimeCreation();
            // Ends any lift first, because the lift refers to a marker that is about to be
            // removed.
            CompleteDeltaTimeArrowAdjustment();

            // Remove each delta time.
            while (DeltaTimes.Count > 0)
            {
                RemoveDeltaTime(DeltaTimes.First.Value);
            }

            // Assert there are enough tickets.
            Trace.Assert(Tickets.Count == MaximumTickets, "Tickets count is incorrect.");

            // Assert all tickets are distinct.
            Trace.Assert(Tickets.Count == Tickets.Distinct().Count(), "Tickets are not distinct.");

            // Request another repaint.
            Graph.Invalidate();
        }

        public void SetConfiguration(DataboxConfiguration TheConfiguration)
        {
            // Configure the configurations.
            Configuration = TheConfiguration;

            // Configure each delta time.
            foreach (DeltaTime CurrentDeltaTime in DeltaTimes)
            {
                ModifyDeltaTime(CurrentDeltaTime);
            }

            // Request a repaint.
            Graph.Invalidate();
        }

        /// <summary>
        /// Does nothing while a marker is already being placed or when the maximum is reached.
        /// Callers therefore cannot rely on a new marker existing afterwards.
        /// </summary>
        public void EnableDeltaTimeCreation()
        {
            // Check if an active delta time exists. Otherwise, subsequent parts of this if statement are bogus.
            if (ActiveDeltaTime == null)
            {
                // Check if the amount of delta times has reached the maximum.
                if (DeltaTimes.Count < MaximumDeltaTimes)
                {
                    // Set the focus to the graph so that the user can use the keyboard to set the arrow.
                    Graph.Select();

                    // Create a new active delta time.
                    ActiveDeltaTime = CreateDeltaTime();
                }                
            }
        }

        public void DisableDeltaTimeCreation()
        {
            // Check if an active delta time exists. Otherwise, we do nothing.
            if (ActiveDeltaTime != null)
            {
                // Dispose.
                ActiveDeltaTime.Dispose();

                // Reset.
                ActiveDeltaTime = null;
            }
        }

        /// <summary>
        /// Ends a lift: restores the tail type and the cursor, then refreshes the displayed time.
        /// It is safe to call when nothing is lifted.
        /// </summary>
        public void CompleteDeltaTimeArrowAdjustment()
        {
            // Check if the user was adjusting the delta time arrow.
            if (LiftingInformation != null)
            {
                // Recover the arrow tail type of the arrow the user was adjusting.
                Graph.PeAnnotation.Graph.Type[LiftingArrowTailIndex] = (int)DeltaTimeInformation.ArrowTailType;

                // Recover the cursor.
                Graph.Cursor = LiftingBackupCursor;

                // Update the message of the delta time. Yes, LiftingInformation.Node.Value is a valid expression as the delta
                // time still exists. It just has changed it's lined type.
                UpdateDeltaTimeMessage(LiftingInformation.Node.Value);

                // Reset.
                LiftingInformation = null;
                LiftingBackupCursor = null;

                // Request a repaint.
                Graph.Invalidate();
            }
        }

        public void UpdateDeltaTimesBackgrounds()
        {
            // Update the background of each delta time.
            foreach (DeltaTime CurrentDeltaTime in DeltaTimes)
            {
                ModifyDeltaTimeBackground(CurrentDeltaTime);
            }
        }

        public void ClearDeltaTimeGrabbedStates()
        {
            // Reset each delta time's grab state.
            foreach (DeltaTime CurrentDeltaTime in DeltaTimes)
            {
                CurrentDeltaTime.ClearGrabbedState();
            }
        }

        /// <summary>
        /// Rebuilds the markers from a saved state and appends them to any existing ones. A state
        /// with more markers than tickets remain would make Dequeue throw. A null state is ignored.
        /// </summary>
        public void LoadState(DeltaTimeOrganizerState State)
        {
            // Check if the state is null.
            if (State != null)
            {
                // Clear.
                Graph.Refresh();

                // Create each delta time.
                foreach (DeltaTimeState CurrentDeltaTimeState in State.DeltaTimes)
                {
                    // Create the delta time.
                    DeltaTime TheDeltaTime = CreateDeltaTime();
                    // The marker is centred on the saved left tail, which is also where both tails
                    // are placed.
                    TheDeltaTime.Centre = Graph.Calculator.ConvertChartToClient(CurrentDeltaTimeState.LArrowTail);
                    TheDeltaTime.Visible = true;

                    // Add the delta time to the collection.
                    DeltaTimes.AddLast(TheDeltaTime);

                    // Add the tickets.
                    DeltaTimeInformation TheInformation = new DeltaTimeInformation(DeltaTimes.Last, Tickets.Dequeue(), Tickets.Dequeue(), Tickets.Dequeue(), Tickets.Dequeue());
                    TheDeltaTime.Information = TheInformation;

                    // Update each arrow.
                    CreateArrow(TheInformation.LArrowTailIndex, TheInformation.LArrowHeadIndex, CurrentDeltaTimeState.LArrowTail, CurrentDeltaTimeState.LArrowHead);
                    CreateArrow(TheInformation.RArrowTailIndex, TheInformation.RArrowHeadIndex, CurrentDeltaTimeState.RArrowTail, CurrentDeltaTimeState.RArrowHead);

                    // Update the delta time.
                    UpdateDeltaTimeMessage(TheDeltaTime);
                }

                // Request a repaint.
                Graph.Invalidate();
            }
        }

        /// <summary>
        /// Stores the chart coordinates of all four arrow ends for each placed marker, in
        /// DeltaTimes order. Only those coordinates are saved.
        /// </summary>
        public DeltaTimeOrganizerState SaveState()
        {
            // Create the state and return it.
            DeltaTimeOrganizerState State = new DeltaTimeOrganizerState(DeltaTimes
                    .Select(new Func<DeltaTime, DeltaTimeState>(DeltaTime =>
                    {
                        // Obtain the information.
                        DeltaTimeInformation TheInformation = (DeltaTimeInformation)DeltaTime.Information;
                        return new DeltaTimeState(
                            new PointD(Graph.PeAnnotation.Graph.X[TheInformation.LArrowTailIndex], Graph.PeAnnotation.Graph.Y[TheInformation.LArrowTailIndex]),
                            new PointD(Graph.PeAnnotation.Graph.X[TheInformation.LArrowHeadIndex], Graph.PeAnnotation.Graph.Y[TheInformation.LArrowHeadIndex]),
                            new PointD(Graph.PeAnnotation.Graph.X[TheInformation.RArrowTailIndex], Graph.PeAnnotation.Graph.Y[TheInformation.RArrowTailIndex]),
                            new PointD(Graph.PeAnnotation.Graph.X[TheInformation.RArrowHeadIndex], Graph.PeAnnotation.Graph.Y[TheInformation.RArrowHeadIndex]));
                    }))
                    .ToArray());
            return State;
        }

        private void Graph_MouseEnter(object sender, EventArgs e)
        {
            // Update the flag.
            Entered = true;

            // Check if an active delta time exists. Otherwise, we do nothing in this method.
            if (ActiveDeltaTime != null)
            {
                // Make the active delta time visible.
                ActiveDeltaTime.Visible = true;
            }
        }

        private void Graph_MouseLeave(object sender, EventArgs e)
        {
            // Update the flag.
            Entered = false;

            // Check if an active delta time exists. Otherwise, we do nothing in this method.
            if (ActiveDeltaTime != null)
            {
                // Make the active delta time invisible.
                ActiveDeltaTime.Visible = false;
            }
        }

        private void Graph_MouseMove(object sender, MouseEventArgs e)
        {
            // Check if an active delta time exists. Otherwise, we do nothing in this method.
            if (ActiveDeltaTime != null)
            {
                // Update it's centre. Nothing special occurs after.
                ActiveDeltaTime.Centre = new Point(e.X, e.Y + ActiveDeltaTime.Height);
            }
        }

        private void Graph_MouseDown(object sender, MouseEventArgs e)
        {
            // Create a size of 100 pixels between each set of arrows.
            Size Extra = new Size(DeltaTimeInformation.InitialArrowLength, 0);

            // If the mouse button was released on an active delta time and it was the left mouse button, then the active delta
            // time was "dropped." No arrow adjustment method should be occurring.
            if ((ActiveDeltaTime != null) && (e.Button == MouseButtons.Left))
            {
                // Obtain the delta time client coordinates.
                Point DeltaTimeCentre = ActiveDeltaTime.Centre;

                // Convert these client coordinates to graph coordinates.
                PointD DeltaTimeChart = Graph.Calculator.ConvertClientToChart(DeltaTimeCentre);

                // Bound the graph coordinates. They might be out-of-bounds currently.
                Point DeltaTimeClient;
                // The drop point is clamped to the plot area, so a marker dropped beside the plot
                // still lands on its edge.
                PointD DeltaTimeBoundChart = Graph.Calculator.BoundChart(DeltaTimeChart);

                // Convert the bounds cart coordinates back to client coordinates as if the coordinates were bound.
                DeltaTimeClient = Graph.Calculator.ConvertChartToClient(DeltaTimeBoundChart);

                // Add the delta time to the collection.
                DeltaTimes.AddLast(ActiveDeltaTime);

                // Obtain the arrow indices and associated an information object with the info property.
                DeltaTimeInformation TheInformation = new DeltaTimeInformation(DeltaTimes.Last, Tickets.Dequeue(), Tickets.Dequeue(), Tickets.Dequeue(), Tickets.Dequeue());

                // Assert each annotation is sorted.
                Trace.Assert(TheInformation.LArrowTailIndex < TheInformation.LArrowHeadIndex, "LArrowTailIndex should be less than LArrowHeadIndex.");
                Trace.Assert(TheInformation.RArrowTailIndex < TheInformation.RArrowHeadIndex, "RArrowTailIndex should be less than RArrowHeadIndex.");

                // Calculate the bounded chart coordinates of both arrows. Both tails start at the delta time, the heads lie
                // to the left and to the right of it.
                PointD LArrowTailChart = DeltaTimeBoundChart;
                // The start points named for each arrow are swapped by the CreateArrow calls
                // below. The left arrow runs from the marker to a point 100 pixels left, and the
                // right arrow runs from the marker to a point 100 pixels right.
                PointD RArrowTailChart = Graph.Calculator.ConvertClientToChart(DeltaTimeClient - Extra);
                RArrowTailChart = Graph.Calculator.BoundChart(RArrowTailChart);
                PointD LArrowHeadChart = DeltaTimeBoundChart;
                PointD RArrowHeadChart = Graph.Calculator.ConvertClientToChart(DeltaTimeClient + Extra);
                RArrowHeadChart = Graph.Calculator.BoundChart(RArrowHeadChart);

                // Create the arrow.
                CreateArrow(TheInformation.LArrowTailIndex, TheInformation.LArrowHeadIndex, LArrowTailChart, RArrowTailChart);
                CreateArrow(TheInformation.RArrowTailIndex, TheInformation.RArrowHeadIndex, LArrowHeadChart, RArrowHeadChart);

                // Apply the information and centre to the delta time.
                ActiveDeltaTime.Information = TheInformation;
                ActiveDeltaTime.Centre = DeltaTimeClient;

                // Update the message.
                UpdateDeltaTimeMessage(ActiveDeltaTime);

                // Clear and return back to normal.
                ActiveDeltaTime = null;
                Graph.Invalidate();

                // Inform how one delta time has been completed.
                OnComplete(new EventArgs());
            }
            else
            {
                // Check if the arrow-adjustment method is in action.
                if (LiftingInformation != null)
                {
                    // Compute the location of the mouse.
                    PointD ArrowHeadChart = Graph.Calculator.ConvertClientToChart(new Point(e.X, e.Y));

                    // Bound.
                    ArrowHeadChart = Graph.Calculator.BoundChart(ArrowHeadChart);

                    // Update the location of the mouse.
                    Graph.PeAnnotation.Graph.X[LiftingArrowHeadIndex] = ArrowHeadChart.X;
                    Graph.PeAnnotation.Graph.Y[LiftingArrowHeadIndex] = ArrowHeadChart.Y;

                    // Complete the arrow adjustment.
                    CompleteDeltaTimeArrowAdjustment();

                    // Inform how the user has completed the arrow-adjustment method.
                    OnDrop(new EventArgs());
                }
            }
        }

        private void Graph_KeyDown(object sender, KeyEventArgs e)
        {
            // Convert the position of the cursor to client coordinates. The mouse is in the graph if the user pressed a key.
            Point Location = Graph.PointToClient(Cursor.Position);

            // If the user has selected an active delta time, the keyboard can be pressed if the user is in the graph, and the
            // user is pressing the enter key, only the enter key of the keyboard is applicable.
            if ((ActiveDeltaTime != null) && Entered)
            {
                // Check which key was pressed.
                switch (e.KeyCode)
                {   
                    // Enter.
                    case Keys.Return:

                        // Make the left-click at the mouse position.
                        MakeLClick(Location);
                        break;
                }
            }

            // If the user is adjusting an arrow, the arrow keys move its head and the enter key drops it.
            else if (LiftingInformation != null)
            {
                // Check which key was pressed.
                switch (e.KeyCode)
                {
                    // Enter.
                    case Keys.Return:
                        // Drop the head where the keyboard left it.
                        CompleteDeltaTimeArrowAdjustment();
                        OnDrop(new EventArgs());
                        break;

                    // Left.
                    case Keys.Left:

                    // Right.
                    case Keys.Right:

                    // Up.
                    case Keys.Up:

                    // Down.
                    case Keys.Down:

                        // Compute the adjust.
                        PointD ArrowHeadAdjust = CalculateAdjust(e);

                        // Obtain the head arrow position of the arrow. CalculateAdjust can return a zero point, making the
                        // distance zero where the location does not change.
                        PointD ArrowHeadChart = new PointD(Graph.PeAnnotation.Graph.X[LiftingArrowHeadIndex], Graph.PeAnnotation.Graph.Y[LiftingArrowHeadIndex]);

                        // Compute the new location.
                        PointD NewArrowHeadChart = new PointD(ArrowHeadChart.X + ArrowHeadAdjust.X, ArrowHeadChart.Y + ArrowHeadAdjust.Y);

                        // Modify the arrow.
                        Graph.PeAnnotation.Graph.X[LiftingArrowHeadIndex] = NewArrowHeadChart.X;
                        Graph.PeAnnotation.Graph.Y[LiftingArrowHeadIndex] = NewArrowHeadChart.Y;

                        // Update the message.
                        UpdateDeltaTimeMessage(LiftingInformation.Node.Value);

                        break;
                }

                // Request a repaint.
                Graph.Invalidate();
            }
        }

        /// <summary>
        /// A click on an annotation does not raise the graph's own MouseDown, so placement and drop
        /// clicks are passed on here.
        /// </summary>
        private void Graph_PeGraphAnnotHotSpot(object sender, GraphAnnotHotSpotEventArgs e)
        {
            // Compute the position of the user.
            Point Location = Graph.PointToClient(Control.MousePosition);

            // If the active delta time exists or the user is adjusting the position of the arrow, a left-click should occur at
            // the mouse's position.
            if ((ActiveDeltaTime != null) || (LiftingInformation != null))
            {
                // Left-click.
                MakeLClick(Location);
            }

            // The user can adjust the arrow only by clicking on the head of the arrow. If the user clicks on the head of the
            // arrow and no conditions are violated, we being the adjustment process.
            else if (Graph.PeAnnotation.Graph.Type[e.AnnotationIndex] == (int)DeltaTimeInformation.ArrowHeadType)
            {
                // Declare.
                DeltaTimeInformation TheInformation;

                // Iterate over the collection, determining which arrow was clicked.
                foreach (DeltaTime TheDeltaTime in DeltaTimes)
                {
                    // Get the delta time's information.
                    TheInformation = (DeltaTimeInformation)TheDeltaTime.Information;

                    // Check if the left arrow head index is this annotation's index. If so, modify the values. Else, try the
                    // right arrow head index.
                    if (TheInformation.LArrowHeadIndex == e.AnnotationIndex)
                    {
                        // Set the appropriate variables.
                        LiftingInformation = TheInformation;
                        LiftingArrowTailIndex = TheInformation.LArrowTailIndex;
                        LiftingArrowHeadIndex = TheInformation.LArrowHeadIndex;
                    }
                    else if (TheInformation.RArrowHeadIndex == e.AnnotationIndex)
                    {
                        // Set the appropriate variables.
                        LiftingInformation = TheInformation;
                        LiftingArrowTailIndex = TheInformation.RArrowTailIndex;
                        LiftingArrowHeadIndex = TheInformation.RArrowHeadIndex;
                    }
                }

                // Iterating over the collection may not always return a match. If so, nothing occurs here.
                if (LiftingInformation != null)
                {
                    // Announce to the user what is occurring by opening the arrow's head.
                    Graph.PeAnnotation.Graph.Type[LiftingArrowTailIndex] = (int)GraphAnnotationType.ArrowLinesEnd;

                    // Store the previous cursor for later recovery. Modify the cursor's shape to Hand.
                    LiftingBackupCursor = Graph.Cursor;
                    Graph.Cursor = Cursors.Hand;

                    // Request a repaint.
                    Graph.Invalidate();

                    // Inform how the user has applied the hot spot.
                    OnLift(new EventArgs());
                }
            }
        }

        /// <summary>
        /// After the view changes, each marker is moved back onto its left tail. A marker is shown
        /// only when that tail is still inside the plot bounds.
        /// </summary>
        private void Graph_Adjusted(object sender, EventArgs e)
        {
            // Check if at least one delta time exists.
            if (DeltaTimes.Count > 0)
            {
                // Clear.
                Graph.Refresh();

                // Hide each delta time outside of bounds, and show it otherwise.
                foreach (DeltaTime TheDeltaTime in DeltaTimes)
                {
                    // Obtain the delta time's information object and the arrow head's index.
                    DeltaTimeInformation TheInformation = (DeltaTimeInformation)TheDeltaTime.Information;
                    // Despite its name, this holds the left tail index, which is where the marker
                    // sits.
                    int ArrowHeadIndex = TheInformation.LArrowTailIndex;

                    // Obtain the chart coordinates.
                    PointD LArrowTailChart = new PointD(Graph.PeAnnotation.Graph.X[ArrowHeadIndex], Graph.PeAnnotation.Graph.Y[ArrowHeadIndex]);

                    // If the point is out of bounds, the bounded point will not be equal to the tail's chart coordinates. Else, it
                    // will.
                    PointD LArrowTailBoundChart = Graph.Calculator.BoundChart(LArrowTailChart);

                    // Check if the bound arrow tail chart point is the same as the arrow tail point.
                    TheDeltaTime.Centre = Graph.Calculator.ConvertChartToClient(LArrowTailBoundChart);

                    // Modify the visibility depending on the result of the previous if statement.
                    TheDeltaTime.Visible = (LArrowTailBoundChart == LArrowTailChart);
                }
            }
        }

        /// <summary>
        /// A right click removes the marker after confirmation. No is the default button.
        /// </summary>
        private void DeltaTime_MouseDown(object sender, MouseEventArgs e)
        {
            // If the user has right-clicked their mouse on the delta time, pop up a message box confirming the user's decision.
            if ((e.Button == MouseButtons.Right) && (MessageBox.Show("Do you wish to close this delta time?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
            {
                // End any lift of this delta time before it is removed.
                if ((LiftingInformation != null) && (LiftingInformation.Node.Value == sender))
                {
                    CompleteDeltaTimeArrowAdjustment();
                    OnDrop(new EventArgs());
                }

                // Remove the delta time. Request a repaint.
                RemoveDeltaTime((DeltaTime)sender);
                Graph.Invalidate();
            }
        }

        /// <summary>
        /// Clamps a proposed drag position to the plot area before the marker moves there.
        /// </summary>
        private void DeltaTime_Limit(object sender, LimitEventArgs e)
        {
            // Obtain the delta time.
            DeltaTime TheDeltaTime = (DeltaTime)sender;
            DeltaTimeInformation TheInformation = (DeltaTimeInformation)TheDeltaTime.Information;

            // Compute the location with respect to the graph and bound it.
            PointD Chart = Graph.Calculator.ConvertClientToChart(e.Location);
            Chart = Graph.Calculator.BoundChart(Chart);

            // Modify the arguments location.
            e.Location = Graph.Calculator.ConvertChartToClient(Chart);
        }

        private void DeltaTime_Drag(object sender, EventArgs e)
        {
            // Obtain the involved information.
            DeltaTime TheDeltaTime = (DeltaTime)sender;
            DeltaTimeInformation TheInformation = (DeltaTimeInformation)TheDeltaTime.Information;

            // Compute the new location, related to the graph, of the arguments. The modification is done here, as mouse clicks on
            // the graph can push the delta time as well, making it the same as the left arrow tail.
            PointD Chart = Graph.Calculator.ConvertClientToChart(TheDeltaTime.Centre);
            Graph.PeAnnotation.Graph.X[TheInformation.LArrowTailIndex] = Chart.X;
            Graph.PeAnnotation.Graph.Y[TheInformation.LArrowTailIndex] = Chart.Y;
            Graph.PeAnnotation.Graph.X[TheInformation.RArrowTailIndex] = Chart.X;
            Graph.PeAnnotation.Graph.Y[TheInformation.RArrowTailIndex] = Chart.Y;

            // Request a repaint.
            Graph.Invalidate();
        }
    }
}
