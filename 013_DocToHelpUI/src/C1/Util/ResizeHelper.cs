/*
 * Draws a themed status-bar size grip in the bottom-right corner of a host control and turns
 * left-button drags that start on it into DoResize events carrying the mouse movement since the
 * previous move. SizeGripper hooks the host's paint, mouse and cursor-change events in its
 * constructor. MouseDown on the grip arms dragging, each MouseMove then reports a non-empty delta
 * and updates the cursor, and MouseUp disarms it. The host's own cursor is remembered so the
 * diagonal resize cursor can be shown over the grip and swapped back elsewhere. Without visual
 * styles the grip has empty bounds, so nothing is drawn and no drag can begin.
 */
#region Imports

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

#endregion

namespace C1.Util
{
    internal delegate void DoResizeEventHadler(object sender, DoResizeEventArgs e);

    internal class DoResizeEventArgs : EventArgs
    {
        private Point _offset = Point.Empty;

        public DoResizeEventArgs(Point offset)
        {
            _offset = offset;
        }

        /// <summary>
        /// Movement in client pixels since the previous report; positive X is rightward and
        /// positive Y is downward.
        /// </summary>
        public Point Offset
        {
            get { return _offset; }
        }
    }

    internal class SizeGripper
    {
        private Cursor _cursor;
        private Control _parent;
        private bool _mousePressed;
        private bool _canRiseDoResize;
        /// <summary>
        /// Cleared while ChangeCursor sets the resize cursor so that _parent_CursorChanged does not
        /// record it as the host's own cursor, which RestorCursor later puts back.
        /// </summary>
        private bool _canSaveCursor = true;
        private Point _mouseLocation;
        private Point _offset = Point.Empty;

        public event DoResizeEventHadler DoResize;

        public SizeGripper(Control parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException();
            }

            _parent = parent;
            _cursor = parent.Cursor;

            _parent.Paint += new PaintEventHandler(_parent_Paint);
            _parent.MouseMove += new MouseEventHandler(_parent_MouseMove);
            _parent.MouseLeave += new EventHandler(_parent_MouseLeave);
            _parent.MouseDown += new MouseEventHandler(_parent_MouseDown);
            _parent.MouseUp += new MouseEventHandler(_parent_MouseUp);
            _parent.CursorChanged += new EventHandler(_parent_CursorChanged);
        }

        /// <summary>
        /// Shifts the grip away from the bottom-right corner; setting it invalidates the host so
        /// the grip is repainted at the new place.
        /// </summary>
        public Point Offset
        {
            get { return _offset; }
            set
            {
                _offset = value;
                _parent.Invalidate();
            }
        }

        public Rectangle Bounds
        {
            get
            {
                if (!UseVisualStyles)
                {
                    return Rectangle.Empty;
                }

                Rectangle r = _parent.ClientRectangle;
                // With a 100x50 client area, a 12x12 grip and a zero offset, the grip spans from
                // (88,38) to (100,50).
                return new Rectangle(r.Right - Size.Width + _offset.X, r.Bottom - Size.Height + _offset.Y, Size.Width, Size.Height);
            }
        }

        #region Event Handlers

        private void _parent_Paint(object sender, PaintEventArgs e)
        {
            if (UseVisualStyles)
            {
                Renderer.DrawBackground(e.Graphics, Bounds);
            }
        }

        private void _parent_MouseMove(object sender, MouseEventArgs e)
        {
            if (_canRiseDoResize)
            {
                RaiseDoResize(e);
            }
            UpdateCursor(e);
        }

        private void _parent_MouseLeave(object sender, EventArgs e)
        {
            // During a drag the resize cursor stays in place when the pointer leaves the host.
            if (!_canRiseDoResize)
            {
                RestorCursor();
            }
        }

        private void _parent_MouseDown(object sender, MouseEventArgs e)
        {
            // Presses outside the grip are ignored, so a drag can only start on it. Right or
            // middle presses on the grip set _mousePressed, which keeps the resize cursor, but
            // they do not arm DoResize.
            if (!Bounds.Contains(e.Location))
            {
                return;
            }

            _mousePressed = true;

            if (e.Button == MouseButtons.Left)
            {
                _canRiseDoResize = true;
                // Starting point from which RaiseDoResize measures the first delta.
                _mouseLocation = e.Location;
            }
        }

        private void _parent_MouseUp(object sender, MouseEventArgs e)
        {
            // A release of any button ends the drag, even when it happens outside the grip.
            _mousePressed = false;
            _canRiseDoResize = false;
        }

        private void _parent_CursorChanged(object sender, EventArgs e)
        {
            if (_canSaveCursor)
            {
                _cursor = _parent.Cursor;
            }
        }
        #endregion
        #region Helpers

        private bool UseVisualStyles
        {
            get
            {
                return System.Windows.Forms.Application.RenderWithVisualStyles &&
                    System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsElementDefined(System.Windows.Forms.VisualStyles.VisualStyleElement.Status.Gripper.Normal);
            }
        }

        private VisualStyleRenderer Renderer
        {
            get
            {
                return new VisualStyleRenderer(VisualStyleElement.Status.Gripper.Normal);
            }
        }

        /// <summary>
        /// Measured afresh on each read, creating a Graphics and a renderer every time; Bounds
        /// reads it twice per call.
        /// </summary>
        private Size Size
        {
            get
            {
                using (System.Drawing.Graphics g = _parent.CreateGraphics())
                {
                    return Renderer.GetPartSize(g, ThemeSizeType.True);
                }
            }
        }

        private void RaiseDoResize(MouseEventArgs e)
        {
            // The delta is taken from the last seen location. For example, a previous point of
            // (10,10) and a current one of (13,8) give (3,-2). The stored location then advances,
            // so each event reports only new movement.
            Point offset = Point.Subtract(e.Location, new Size(_mouseLocation));
            _mouseLocation = e.Location;
            if (!offset.IsEmpty && DoResize != null)
            {
                DoResize(this, new DoResizeEventArgs(offset));
            }
        }

        private void UpdateCursor(MouseEventArgs e)
        {
            if (!Bounds.Contains(e.Location))
            {
                RestorCursor();
                return;
            }

            // Over the grip, the resize cursor shows when hovering with no button down or while a
            // press that began on the grip is held. Moving in from elsewhere with a button already
            // down restores the saved cursor instead.
            if (_mousePressed || e.Button == MouseButtons.None)
            {
                ChangeCursor(Cursors.SizeNWSE);
            }
            else
            {
                RestorCursor();
            }
        }

        private void ChangeCursor(Cursor cursor)
        {
            _canSaveCursor = false;
            _parent.Cursor = cursor;
            _canSaveCursor = true;
        }

        private void RestorCursor()
        {
            _parent.Cursor = _cursor;
        }
        #endregion
    }
}
