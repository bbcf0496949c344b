/*
 * A button that paints itself and opens an attached ContextMenuStrip below its bottom edge on a
 * left mouse-down or on the Space key. Focus, mouse and enabled changes, and the menu's own Opened
 * and Closed events, all go through SetState, which picks one PushButtonState and invalidates.
 * OnPaint then draws the face, the centered text and a drop-down arrow from that state. SkipOpen
 * links Menu_Closed to OnMouseDown: when the menu closes with the cursor over the button, the next
 * left mouse-down there does not reopen it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace PQProFramework.Controls
{
    public class MenuButton : Button
    {
        /// <summary>
        /// True between OnEnter and OnLeave. It makes SetState choose Default and makes DrawButton
        /// draw a focus rectangle.
        /// </summary>
        private bool Entered;
        private PushButtonState State;
        private ContextMenuStrip _Menu;
        private bool MenuOpened;
        /// <summary>
        /// Set by Menu_Closed when the cursor is over the button. It blocks ShowMenu until a
        /// mouse-down or a mouse-leave clears it.
        /// </summary>
        private bool SkipOpen;

        [DefaultValue(null)]
        public ContextMenuStrip Menu
        {
            get
            {
                return _Menu;
            }
            // Moves the Opened and Closed handlers from the previous menu to the new one, so only
            // the current menu drives MenuOpened; assigning null just detaches them.
            set
            {
                ContextMenuStrip OldMenu = Menu;
                _Menu = value;
                
                if (OldMenu != null)
                {
                    OldMenu.Opened -= new System.EventHandler(this.Menu_Opened);
                    OldMenu.Closed -= new ToolStripDropDownClosedEventHandler(this.Menu_Closed);
                }
                
                if (Menu != null)
                {
                    Menu.Opened += new System.EventHandler(this.Menu_Opened);
                    Menu.Closed += new ToolStripDropDownClosedEventHandler(this.Menu_Closed);
                }
            }
        }

        public MenuButton()
        {
            InitializeComponent();
        }

        private bool HasCursor()
        {
            // Cursor.Position is in screen coordinates, so it is converted before it is tested
            // against the client area.
            return ClientRectangle.Contains(PointToClient(Cursor.Position));
        }

        private void SetState()
        {
            // Later checks override earlier ones, giving Pressed over Hot over Default over
            // Normal. For example, an entered button with the cursor over it and its menu open
            // ends as Pressed.
            State = PushButtonState.Disabled;
            if (Enabled)
            {
                State = PushButtonState.Normal;
                if (Entered)
                {
                    State = PushButtonState.Default;
                }
                if (HasCursor())
                {
                    State = PushButtonState.Hot;
                }
                if (MenuOpened)
                {
                    State = PushButtonState.Pressed;
                }
            }
            Invalidate();
        }

        private void DrawButton(Graphics TheGraphics)
        {
            // Inset for the focus rectangle: with a 3D border width of 2 the margin is 2 * 2 - 1 =
            // 3, so the rectangle sits 3 pixels inside each edge.
            int ButtonMargin = SystemInformation.Border3DSize.Width * 2 - 1;
            Rectangle ButtonBorder = new Rectangle(ButtonMargin, ButtonMargin, ClientRectangle.Width - ButtonMargin * 2, ClientRectangle.Height - ButtonMargin * 2);

            ButtonRenderer.DrawParentBackground(TheGraphics, ClientRectangle, this);
            ButtonRenderer.DrawButton(TheGraphics, ClientRectangle, State);

            // Without visual styles, the default button gets a 2-pixel outline in the fore color.
            if (IsDefault && !Application.RenderWithVisualStyles)
            {
                using (Pen ButtonBorderPen = new Pen(ForeColor, 2))
                {
                    TheGraphics.DrawRectangle(ButtonBorderPen, ClientRectangle);
                }
            }

            if (Entered && ShowFocusCues)
            {
                ControlPaint.DrawFocusRectangle(TheGraphics, ButtonBorder);
            }
        }

        private void DrawText(Graphics TheGraphics)
        {
            StringFormat TheFormat = new StringFormat();
            TheFormat.Alignment = StringAlignment.Center;
            TheFormat.LineAlignment = StringAlignment.Center;

            if (Enabled)
            {
                using (Brush ButtonTextBrush = new SolidBrush(ForeColor))
                {
                    TheGraphics.DrawString(Text, Font, ButtonTextBrush, ClientRectangle, TheFormat);
                }
            }
            else
            {
                ControlPaint.DrawStringDisabled(TheGraphics, Text, Font, BackColor, ClientRectangle, TheFormat);
            }
        }

        private void ShowMenu()
        {
            if (Menu != null && !SkipOpen)
            {
                // Opens at the button's bottom-left corner, in client coordinates.
                Menu.Show(this, 0, Height);
            }
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            this.SetState();
            base.OnEnabledChanged(e);
        }

        protected override void OnEnter(System.EventArgs e)
        {
            this.Entered = true;
            this.SetState();
            base.OnEnter(e);
        }

        protected override void OnLeave(System.EventArgs e)
        {
            this.Entered = false;
            this.SetState();
            base.OnLeave(e);
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            this.SetState();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            this.SetState();
            base.OnLostFocus(e);
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            this.SetState();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            // Leaving clears SkipOpen so that a later press opens the menu again.
            this.SkipOpen = false;
            this.SetState();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left)
            {
                this.ShowMenu();
            }
            // Cleared after the check, so only one mouse-down is swallowed.
            this.SkipOpen = false;
            base.OnMouseDown(mevent);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs kevent)
        {
            // Space also honors SkipOpen, which only a mouse-down or a mouse-leave clears.
            if (kevent.KeyCode == Keys.Space)
            {
                this.ShowMenu();
            }
            base.OnKeyDown(kevent);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
        {
            // The arrow sits in a Height-by-Height square at the right edge. For Width 100 and
            // Height 24, the square spans x 76 to 100 and its center is (88, 12), so the triangle
            // points are (85, 11), (92, 11) and (88, 15).
            RectangleF DropDownRectangle = new RectangleF(Width - Height, 0, Height, Height);

            PointF DropDownCenter = new PointF(DropDownRectangle.Left + DropDownRectangle.Width / 2, DropDownRectangle.Top + DropDownRectangle.Height / 2);

            Brush ArrowBrush = SystemBrushes.ButtonShadow;
            PointF ArrowPointLeft = new PointF(DropDownCenter.X - 3, DropDownCenter.Y - 1);
            PointF ArrowPointRight = new PointF(DropDownCenter.X + 4, DropDownCenter.Y - 1);
            PointF ArrowPointBottom = new PointF(DropDownCenter.X, DropDownCenter.Y + 3);
            if (Enabled)
            {
                ArrowBrush = SystemBrushes.ControlText;
            }

            using (Brush ButtonTextBrush = new SolidBrush(ForeColor))
            {
                // Background and face are drawn first, then the text, then the arrow on top.
                DrawButton(pevent.Graphics);
                DrawText(pevent.Graphics);
                pevent.Graphics.FillPolygon(ArrowBrush, new PointF[] { ArrowPointLeft, ArrowPointRight, ArrowPointBottom });
            }
        }

        private void Menu_Opened(object sender, System.EventArgs e)
        {
            this.MenuOpened = true;
            this.SetState();
        }

        private void Menu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            this.MenuOpened = false;
            // If the menu closed with the cursor over the button, the mouse-down that follows is
            // kept from reopening it.
            this.SkipOpen = this.HasCursor();
            this.SetState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
