using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// A window of the output shown in a ViewPort: the button standing for it, whether the user may
    /// drag it, and whether it shows its position and size as text.
    /// </summary>
    public class Controls
    {
        public Control control;
        public bool readOnly;
        public bool showText;
    }

    /// <summary>
    /// What a ViewPort draws and whom it tells: the panel it lies over, the windows on it, the
    /// output resolution and the scale (device pixels per screen pixel).
    /// </summary>
    public class ViewPortSettings
    {
        public Control viewPort;
        public SelectedControlDelegate SelectedControlMethod;
        public ScreenUpdateDelegate ScreenUpdateMethod;
        public Controls[] controls;
        public Point screenRes;
        public int screenScale = 1;
    }

    /// <summary>
    /// A scaled picture of the device's output with its windows (main picture, PIP) on it. A
    /// window not read-only can be dragged (moved) or dragged at its lower right corner (sized);
    /// on release the new rectangle in device pixels goes to settings.ScreenUpdateMethod.
    /// </summary>
    public class ViewPort : Control
    {
        private const int GripSize = 8;

        public ViewPortSettings settings = new ViewPortSettings();

        private bool showInputStandard;
        private string inputFormat = string.Empty;
        private string inputStandard = string.Empty;
        private Control selected;
        private Control dragging;
        private bool sizing;
        private Point dragStart;
        private Rectangle dragStartBounds;
        private int minHorzSize = 1;
        private int maxHorzSize = int.MaxValue;
        private int minVertSize = 1;
        private int maxVertSize = int.MaxValue;

        public ViewPort(bool bShowInputStandard)
        {
            showInputStandard = bShowInputStandard;
            DoubleBuffered = true;
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        public bool ShowInputStandard
        {
            get { return showInputStandard; }
            set { showInputStandard = value; Invalidate(); }
        }

        public string InputFormat
        {
            get { return inputFormat; }
            set { inputFormat = value ?? string.Empty; Invalidate(); }
        }

        public string InputStandard
        {
            get { return inputStandard; }
            set { inputStandard = value ?? string.Empty; Invalidate(); }
        }

        private int ScreenScale
        {
            get { return settings.screenScale > 0 ? settings.screenScale : 1; }
        }

        /// <summary>
        /// The output area in screen pixels, centred in the view port.
        /// </summary>
        private Rectangle OutputArea
        {
            get
            {
                int w = settings.screenRes.X / ScreenScale;
                int h = settings.screenRes.Y / ScreenScale;
                return new Rectangle((Width - w) / 2, (Height - h) / 2, w, h);
            }
        }

        /// <summary>
        /// Takes over the panel's area and its windows and redraws at the current resolution.
        /// </summary>
        public void ViewPortReset()
        {
            if (settings.viewPort != null)
            {
                Size = settings.viewPort.Size;
                Control area = settings.viewPort;
                if (Parent != null && area.Parent != null)
                {
                    Location = area.Parent == Parent ? area.Location : Parent.PointToClient(area.Parent.PointToScreen(area.Location));
                }
            }
            if (settings.controls != null)
            {
                foreach (Controls c in settings.controls)
                {
                    if (c != null && c.control != null && c.control.Parent != this)
                    {
                        c.control.Parent = this;
                        c.control.MouseDown += new MouseEventHandler(Window_MouseDown);
                        c.control.MouseMove += new MouseEventHandler(Window_MouseMove);
                        c.control.MouseUp += new MouseEventHandler(Window_MouseUp);
                    }
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Places a window at a rectangle given in device pixels (X, Y = position, Width, Height =
        /// size); with bNotify the new rectangle also goes to settings.ScreenUpdateMethod.
        /// </summary>
        public void ControlUpdate(Control control, Rectangle rect, bool bNotify)
        {
            if (control == null)
            {
                return;
            }
            Rectangle area = OutputArea;
            control.Bounds = new Rectangle(area.X + rect.X / ScreenScale, area.Y + rect.Y / ScreenScale,
                                           Math.Max(1, rect.Width / ScreenScale), Math.Max(1, rect.Height / ScreenScale));
            Controls c = Find(control);
            if (c != null && c.showText)
            {
                control.Text = string.Format("Pos: {0}, {1}\r\nSize: {2}, {3}", rect.X, rect.Y, rect.Width, rect.Height);
            }
            if (bNotify && settings.ScreenUpdateMethod != null)
            {
                settings.ScreenUpdateMethod(control, rect);
            }
            Invalidate();
        }

        public void DropSelection()
        {
            if (selected != null)
            {
                selected.BackColor = SystemColors.Control;
                selected = null;
            }
        }

        /// <summary>
        /// Marks a window as selected; with bNotify settings.SelectedControlMethod is told first.
        /// </summary>
        public void SelectControl(Control control, bool bNotify)
        {
            if (bNotify && settings.SelectedControlMethod != null)
            {
                settings.SelectedControlMethod(control);
            }
            DropSelection();
            if (control != null)
            {
                selected = control;
                selected.BackColor = Color.LightSteelBlue;
                selected.BringToFront();
            }
        }

        /// <summary>
        /// Sizes (device pixels) a window can be dragged to.
        /// </summary>
        public void SetSizeLimits(int nMinHorz, int nMaxHorz, int nMinVert, int nMaxVert)
        {
            minHorzSize = nMinHorz;
            maxHorzSize = nMaxHorz;
            minVertSize = nMinVert;
            maxVertSize = nMaxVert;
        }

        private Controls Find(Control control)
        {
            if (settings.controls != null)
            {
                foreach (Controls c in settings.controls)
                {
                    if (c != null && c.control == control)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A window's rectangle in device pixels.
        /// </summary>
        private Rectangle ToDevice(Rectangle bounds)
        {
            Rectangle area = OutputArea;
            return new Rectangle((bounds.X - area.X) * ScreenScale, (bounds.Y - area.Y) * ScreenScale, bounds.Width * ScreenScale, bounds.Height * ScreenScale);
        }

        private void Window_MouseDown(object sender, MouseEventArgs e)
        {
            Control control = sender as Control;
            Controls c = Find(control);
            SelectControl(control, true);
            if (c == null || c.readOnly || e.Button != MouseButtons.Left)
            {
                return;
            }
            dragging = control;
            sizing = e.X >= control.Width - GripSize && e.Y >= control.Height - GripSize;
            dragStart = Control.MousePosition;
            dragStartBounds = control.Bounds;
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging == null || dragging != sender)
            {
                return;
            }
            Point now = Control.MousePosition;
            int dx = now.X - dragStart.X;
            int dy = now.Y - dragStart.Y;
            if (sizing)
            {
                int w = Math.Max(Math.Max(1, minHorzSize / ScreenScale), Math.Min(maxHorzSize / ScreenScale, dragStartBounds.Width + dx));
                int h = Math.Max(Math.Max(1, minVertSize / ScreenScale), Math.Min(maxVertSize / ScreenScale, dragStartBounds.Height + dy));
                dragging.Size = new Size(w, h);
            }
            else
            {
                dragging.Location = new Point(dragStartBounds.X + dx, dragStartBounds.Y + dy);
            }
        }

        private void Window_MouseUp(object sender, MouseEventArgs e)
        {
            if (dragging == null || dragging != sender)
            {
                return;
            }
            Control control = dragging;
            dragging = null;
            if (control.Bounds != dragStartBounds)
            {
                ControlUpdate(control, ToDevice(control.Bounds), true);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = OutputArea;
            using (Brush back = new SolidBrush(Color.FromArgb(40, 40, 40)))
            {
                e.Graphics.FillRectangle(back, area);
            }
            e.Graphics.DrawRectangle(Pens.Gray, area);

            string text = string.Format("{0} x {1}", settings.screenRes.X, settings.screenRes.Y);
            if (inputFormat.Length > 0)
            {
                text += "   " + inputFormat;
            }
            if (showInputStandard && inputStandard.Length > 0)
            {
                text += "   " + inputStandard;
            }
            using (Brush fore = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(text, Font, fore, 2, 2);
            }
        }
    }
}
