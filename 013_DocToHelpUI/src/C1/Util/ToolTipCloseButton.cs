/*
 * Draws a close button onto a parent control by hooking the parent's paint, mouse, resize and
 * dispose events instead of being a control itself. The mouse handlers feed hover and pressed
 * flags into Update, which invalidates the parent only when the derived Normal, Hot or Pressed
 * state changes. Paint then draws either the themed tooltip close element or a gradient box with a
 * drawn cross. Click fires on a left-button release inside the bounds after a press that began
 * there. Parent resizes shift the button by its anchor, and every hook is removed when the parent
 * is disposed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;


namespace C1.Util
{
	/// <summary>
	/// Provides tooltip close button with theme support
	/// </summary>
	public class ToolTipCloseButton
	{
		#region ** fields

		private Control _parent;
		private bool _visible = true;
		/// <summary>
		/// Last known client size, used as the baseline for resize deltas.
		/// </summary>
		private Size _parentSize = Size.Empty;
		/// <summary>
		/// Starts empty, so the button cannot be hit until Location is set; its size is captured
		/// only when Location changes.
		/// </summary>
		private Rectangle _bounds = Rectangle.Empty;
		private AnchorStyles _anchor = AnchorStyles.Top | AnchorStyles.Right;
		private bool _mousePressed = false;
		private bool _mouseEnter = false;

		#endregion

		#region ** constructors

		public ToolTipCloseButton(Control parent) {
			_parent = parent;
			if (parent != null) {
				_parent.Paint += new PaintEventHandler(_parent_Paint);
				_parent.MouseMove += new MouseEventHandler(_parent_MouseMove);
				_parent.MouseLeave += new EventHandler(_parent_MouseLeave);
				_parent.MouseDown += new MouseEventHandler(_parent_MouseDown);
				_parent.MouseUp += new MouseEventHandler(_parent_MouseUp);
				_parent.ClientSizeChanged += new EventHandler(_parent_ClientSizeChanged);
				_parent.Disposed += new EventHandler(_parent_Disposed);
				_parentSize = _parent.ClientSize;
			}
		}

		#endregion

		#region ** events

		/// <summary>
		/// Occurs when the close button is clicked.
		/// </summary>
		public event EventHandler Click;

		/// <summary>
		/// Raises the <see cref="Click"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnClick(EventArgs e) {
			if (Click != null) {
				Click(this, e);
			}
		}

		#endregion

		#region ** Parent event handlers

		private void _parent_Paint(object sender, PaintEventArgs e) {
			if (_visible) {
				if (UseVisualStyles) {
					Renderer.DrawBackground(e.Graphics, _bounds);
				} else {
					DrawBackground(e.Graphics, _bounds);
				}
			}
		}

		private void _parent_MouseMove(object sender, MouseEventArgs e) {
			// Hover counts only with no button held, or while a press that began on the button is
			// in progress, so dragging in with a button down does not light it.
			Update((_mousePressed || e.Button == MouseButtons.None) && _bounds.Contains(e.Location), _mousePressed);
		}

		private void _parent_MouseLeave(object sender, EventArgs e) {
			Update(false, _mousePressed);
		}

		private void _parent_MouseDown(object sender, MouseEventArgs e) {
			// Pressed is set only for a left press inside a visible button; hover is kept as it
			// is.
			Update(_mouseEnter, _visible && _bounds.Contains(e.Location) && e.Button == MouseButtons.Left);
		}

		private void _parent_MouseUp(object sender, MouseEventArgs e) {
			if (_visible && _mousePressed && _bounds.Contains(e.Location)) {
				this.OnClick(EventArgs.Empty);
			}
			// Lets pending messages run, including any caused by Click handlers, which may dispose
			// the parent; hence the check before touching it again.
			Application.DoEvents();
			if (_parent.IsDisposed) {
				return;
			}
			// Re-derives hover from the real cursor position and ends the press.
			Update(_bounds.Contains(_parent.PointToClient(Control.MousePosition)), false);
		}

		private void _parent_ClientSizeChanged(object sender, EventArgs e) {
			Point loc = _bounds.Location;
			Size size = _parent.ClientSize;
			if (_anchor != AnchorStyles.None) {
				// Example with Top|Right and a width going from 200 to 250: X moves by 50. With
				// Left|Right it moves by half, 25, and with Left alone it stays put.
				if ((_anchor & AnchorStyles.Left) == AnchorStyles.Left && (_anchor & AnchorStyles.Right) == AnchorStyles.Right) {
					loc.X += (size.Width - _parentSize.Width) / 2;
				} else if ((_anchor & AnchorStyles.Right) == AnchorStyles.Right) {
					loc.X += size.Width - _parentSize.Width;
				}
				if ((_anchor & AnchorStyles.Top) == AnchorStyles.Top && (_anchor & AnchorStyles.Bottom) == AnchorStyles.Bottom) {
					loc.Y += (size.Height - _parentSize.Height) / 2;
				} else if ((_anchor & AnchorStyles.Bottom) == AnchorStyles.Bottom) {
					loc.Y += size.Height - _parentSize.Height;
				}
			}
			_parentSize = size;
			// Goes through the setter so the parent repaints when the button moves.
			Location = loc;
		}

		private void _parent_Disposed(object sender, EventArgs e) {
			_parent.Paint -= new PaintEventHandler(_parent_Paint);
			_parent.MouseMove -= new MouseEventHandler(_parent_MouseMove);
			_parent.MouseLeave -= new EventHandler(_parent_MouseLeave);
			_parent.MouseDown -= new MouseEventHandler(_parent_MouseDown);
			_parent.MouseUp -= new MouseEventHandler(_parent_MouseUp);
			_parent.ClientSizeChanged -= new EventHandler(_parent_ClientSizeChanged);
			_parent.Disposed -= new EventHandler(_parent_Disposed);
		}

		#endregion

		#region ** public

		/// <summary>
		/// Gets the parent control.
		/// </summary>
		public Control Parent {
			get { return _parent; }
		}

		/// <summary>
		/// Gets or sets the coordinates of the close button relative to the upper-left corner of the parent control.
		/// </summary>
		public Point Location {
			get { return _bounds.Location; }
			set {
				if (_bounds.Location != value) {
					// Size is re-read on every move, which recomputes the themed part size.
					_bounds = new Rectangle(value, this.Size);
					if (_visible && _parent != null) {
						_parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how the close button is anchored to its parent.
		/// </summary>
		public AnchorStyles Anchor {
			get { return _anchor; }
			set { _anchor = value; }
		}

		/// <summary>
		/// Gets the size of the close button.
		/// </summary>
		public Size Size {
			get {
				if (_parent == null) {
					return Size.Empty;
				}

				if (!UseVisualStyles) {
					return new Size(17, 16);
				}

				using (Graphics graphics = _parent.CreateGraphics()) {
					return Renderer.GetPartSize(graphics, ThemeSizeType.True);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the close button is displayed.
		/// </summary>
		public bool Visible {
			get { return _visible; }
			set {
				if (value != _visible) {
					_visible = value;
					// Update invalidates only on a state change, and it never does while hidden,
					// so showing or hiding otherwise forces the repaint here.
					if (_parent != null && !Update(_mouseEnter, _mousePressed)) {
						_parent.Invalidate();
					}
				}
			}
		}

		#endregion

		#region ** private

		private enum State { Normal, Hot, Pressed }

		private bool UseVisualStyles {
			get {
				// All three close-button states must be defined; otherwise the hand-drawn fallback
				// is used.
				return Application.RenderWithVisualStyles && VisualStyleRenderer.IsElementDefined(VisualStyleElement.ToolTip.Close.Normal)
					&& VisualStyleRenderer.IsElementDefined(VisualStyleElement.ToolTip.Close.Hot) && VisualStyleRenderer.IsElementDefined(VisualStyleElement.ToolTip.Close.Pressed);
			}
		}

		private State CurrentState {
			get {
				// Pressed requires the cursor to still be over the button; a press dragged outside
				// shows Hot.
				if (_mousePressed && _mouseEnter) {
					return State.Pressed;
				}
				if (_mousePressed || _mouseEnter) {
					return State.Hot;
				}
				return State.Normal;
			}
		}

		private VisualStyleRenderer Renderer {
			get {
				// A disabled parent always shows the normal look.
				if (!_parent.Enabled) {
					return new VisualStyleRenderer(VisualStyleElement.ToolTip.Close.Normal);
				}
				switch (CurrentState) {
					case State.Hot: {
							return new VisualStyleRenderer(VisualStyleElement.ToolTip.Close.Hot);
						}
					case State.Pressed: {
							return new VisualStyleRenderer(VisualStyleElement.ToolTip.Close.Pressed);
						}
					default: {
							return new VisualStyleRenderer(VisualStyleElement.ToolTip.Close.Normal);
						}
				}
			}
		}

		private Pen GetCrossPen() {
			if (!_parent.Enabled) {
				return new Pen(Color.Gray);
			}
			switch (CurrentState) {
				// Hot and Pressed share one cross color; every other state uses gray.
				case State.Hot: {
						return new Pen(Color.FromArgb(0xb6, 0x3c, 0x3d));
					}
				case State.Pressed: {
						return new Pen(Color.FromArgb(0xb6, 0x3c, 0x3d));
					}
				default: {
						return new Pen(Color.Gray);
					}
			}
		}

		private LinearGradientBrush GetBackgroundBrush(Rectangle bounds) {
			// Pressed reverses the gradient direction.
			if (CurrentState == State.Pressed) {
				return new LinearGradientBrush(bounds, Color.Gainsboro, Color.White, LinearGradientMode.ForwardDiagonal);
			}
			return new LinearGradientBrush(bounds, Color.White, Color.Gainsboro, LinearGradientMode.ForwardDiagonal);
		}

		private bool Update(bool mouseEnter, bool mousePressed) {
			// The state is captured before the flags change so that a transition can be detected.
			State currState = this.CurrentState;
			_mouseEnter = mouseEnter;
			_mousePressed = mousePressed;
			if (_visible && currState != this.CurrentState) {
				_parent.Invalidate();
				return true;
			}
			return false;
		}

		private void DrawBackground(Graphics graphics, Rectangle rect) {
			Rectangle bounds = new Rectangle(rect.Location, rect.Size);
			// Shrunk by 1 because DrawRectangle paints one pixel past the width and height, which
			// keeps the outline inside the bounds.
			bounds.Width -= 1;
			bounds.Height -= 1;
			if (_parent.Enabled && this.CurrentState != State.Normal) {
				using (LinearGradientBrush brush = GetBackgroundBrush(bounds)) {
					graphics.FillRectangle(brush, bounds);
				}
				using (Pen pen = new Pen(Color.Gray)) {
					graphics.DrawRectangle(pen, bounds);
				}
				using (Pen pen = new Pen(Color.WhiteSmoke)) {
					// Short WhiteSmoke diagonals at each corner soften the square outline.
					graphics.DrawLine(pen, new Point(bounds.X, bounds.Y), new Point(bounds.X + 1, bounds.Y + 1));
					graphics.DrawLine(pen, new Point(bounds.Right, bounds.Y), new Point(bounds.Right - 1, bounds.Y + 1));
					graphics.DrawLine(pen, new Point(bounds.X, bounds.Bottom), new Point(bounds.X + 1, bounds.Bottom - 1));
					graphics.DrawLine(pen, new Point(bounds.Right, bounds.Bottom), new Point(bounds.Right - 1, bounds.Bottom - 1));
				}
			}
			SmoothingMode oldMode = graphics.SmoothingMode;
			// Smoothing is turned off so the cross lines stay pixel-crisp, and the caller's mode
			// is restored afterward.
			graphics.SmoothingMode = SmoothingMode.None;
			using (Pen pen = GetCrossPen()) {
				for (int i = 0; i < 3; i++) {
					// Three one-pixel lines offset by i form a thick X. With bounds (0,0,16,15),
					// the first stroke runs (4,4)→(10,11), (5,4)→(11,11) and (6,4)→(12,11).
					graphics.DrawLines(pen, new Point[] { new Point(bounds.X + 4 + i, bounds.Y + 4), new Point(bounds.Right - 6 + i, bounds.Bottom - 4) });
					graphics.DrawLines(pen, new Point[] { new Point(bounds.Right - 6 + i, bounds.Y + 4), new Point(bounds.X + 4 + i, bounds.Bottom - 4) });
				}
			}
			graphics.SmoothingMode = oldMode;
		}

		#endregion
	}
}
