/*
 * CollapsibleGroupBox is a GroupBox that draws a rounded border, a tree-style expand/collapse
 * glyph at the top left and its caption beside the glyph. A left click on the glyph toggles
 * Collapsed. Collapsing stores the current height, disables the children that were enabled and
 * shrinks to the caption height. Expanding re-enables only those children and restores the stored
 * height. When docked Fill it resizes its parent instead, and with AutoSizeParent it shifts the
 * grandparent's height by the same amount. CollapsedChanged fires after each real change, and the
 * designer uses GetGlyphRect so the glyph stays clickable at design time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace DocToHelpUI
{
	/// <summary>
	/// CollapsibleGroupBox class.
	/// </summary>
	/// <remarks>
	/// GroupBox with caption on TOP and border around
	/// </remarks>
	[Designer(typeof(CollapsibleGroupBoxDesigner))]
	[ToolboxItem(false)]
	public class CollapsibleGroupBox : GroupBox
	{
		/// <summary>
		/// Corner radius in pixels for the border.
		/// </summary>
		private const int _radius = 5;
		private EventHandler _collapsedChanged;
		private bool _collapsed;
		private bool _collapsible = true;
		private bool _autoSizeParent;
		/// <summary>
		/// -1 means no height is stored, which is the expanded state.
		/// </summary>
		private int _expandedHeight = -1;
		private Pen _borderPen;
		private Color _textColor;
		private Color _textColorDisabled;
		private Bitmap _bmpClosed;
		private Bitmap _bmpOpen;
		public event EventHandler CollapsedChanged
		{
			// Synchronized accessors lock the instance while handlers are added or removed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _collapsedChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _collapsedChanged -= value; }
		}
		/// <summary>
		/// Only controls disabled by collapsing are re-enabled on expand, so a child that was
		/// already disabled stays disabled.
		/// </summary>
		private List<Control> _disabled = new List<Control>();

		/// <summary>
		/// Constructor
		/// </summary>
		public CollapsibleGroupBox()
		{
			_bmpClosed = this.CreateNodeGlyph(true);
			_bmpOpen = this.CreateNodeGlyph(false);
			// Fallback colors, used when visual styles are off or the group-box elements are
			// undefined.
			_textColor = Color.FromArgb(0, 70, 217);
			_textColorDisabled = SystemColors.GrayText;
			_borderPen = SystemPens.ButtonShadow;
			if (Application.RenderWithVisualStyles)
			{
				VisualStyleElement vse = VisualStyleElement.Button.GroupBox.Normal;
				VisualStyleRenderer vsr;
				if (VisualStyleRenderer.IsElementDefined(vse))
				{
					vsr = new VisualStyleRenderer(vse);
					_textColor = vsr.GetColor(ColorProperty.TextColor);
					_borderPen = new Pen(vsr.GetColor(ColorProperty.BorderColorHint));
				}
				vse = VisualStyleElement.Button.GroupBox.Disabled;
				if (VisualStyleRenderer.IsElementDefined(vse))
				{
					vsr = new VisualStyleRenderer(vse);
					_textColorDisabled = vsr.GetColor(ColorProperty.TextColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the GroupBox can be collapsed.
		/// </summary>
		[DefaultValue(true)]
		public bool Collapsible
		{
			get { return _collapsible; }
			set
			{
				_collapsible = value;
				// Repaints so the glyph appears or disappears at once.
				this.Refresh();
			}
		}
		/// <summary>
		/// Gets or sets whether the GroupBox is collapsed.
		/// </summary>
		[DefaultValue(false)]
		public bool Collapsed
		{
			get { return _collapsed; }
			set
			{
				// Ignored when the box is not collapsible. Setting the current value is a no-op
				// and raises no event.
				if (_collapsible && value != _collapsed)
				{
					// When docked Fill, the box's height follows its parent, so the parent is
					// resized instead.
					Control parent = (Dock == DockStyle.Fill) ? Parent : this;
					int heightOld = parent.Height;
					if (_collapsed)
					{
						foreach (Control c in _disabled)
							c.Enabled = true;
						_disabled.Clear();
						// The public ExpandedHeight can change this value while collapsed, which
						// alters the height restored here.
						parent.Height = _expandedHeight;
						_expandedHeight = -1;
					}
					else
					{
						_disabled.Clear();
						foreach (Control c in this.Controls)
						{
							if (c.Enabled)
							{
								_disabled.Add(c);
								c.Enabled = false;
							}
						}
						_expandedHeight = parent.Height;
						// Example: a font height of 13 with top padding of 3 collapses the box to
						// 16 pixels.
						parent.Height = this.Font.Height + this.Padding.Top;
					}
					_collapsed = value;
					if (_autoSizeParent)
					{
						// Example: a box shrinking from 200 to 16 adds -184 to its parent's
						// parent. That parent must exist when AutoSizeParent is set.
						int heightDelta = this.Height - heightOld;
						parent.Parent.Height += heightDelta;
					}
					if (_collapsedChanged != null)
						_collapsedChanged(this, new EventArgs());
				}
			}
		}

		[DefaultValue(false)]
		public bool AutoSizeParent
		{
			get { return _autoSizeParent; }
			set { _autoSizeParent = value; }
		}

		[DefaultValue(-1)]
		[Browsable(false)]
		public int ExpandedHeight
		{
			get { return _expandedHeight; }
			set { _expandedHeight = value; }
		}

		#region OnPaint Event
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rc = this.ClientRectangle;
			Rectangle rcb = this.DisplayRectangle;
			// Halfway between the client and display rectangles, so the border runs through the
			// caption strip's middle. Example: client (0,0,200,100) and display (3,16,194,81) give
			// (1,8,197,90).
			Rectangle rcfull = new Rectangle(
				 (rc.X + rcb.X) / 2
				, (rc.Y + rcb.Y) / 2
				, (rc.Width + rcb.Width) / 2
				, (rc.Height + rcb.Height) / 2
				);
			if (!this.Collapsed)
				DrawRoundRect(g, _borderPen, rcfull, _radius, _radius);
			else
				g.DrawLine(_borderPen, rcfull.X + _radius, rcfull.Y, rcfull.Right, rcfull.Y);
			rc = GetGlyphRect();
			if (_collapsible)
				g.DrawImage(_collapsed ? _bmpClosed : _bmpOpen, rc);
			if (!String.IsNullOrEmpty(this.Text))
			{
				Color clr = this.Enabled ? _textColor : _textColorDisabled;
				String text = String.Format(" {0} ", this.Text);
				// The caption box starts right of the glyph and spans the strip above the display
				// area. It is four pixels wider than the measured text, and painting with
				// BackColor hides the border line behind it.
				rc = new Rectangle(rc.Right, 0, TextRenderer.MeasureText(this.Text, this.Font).Width + 4, rcb.Y);
				TextRenderer.DrawText(g, text, this.Font, rc, clr, this.BackColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}
		#endregion

		#region OnMouseDown Event
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (_collapsible && e.Button == MouseButtons.Left)
			{
				// Only a left click inside the glyph toggles; the base handler runs for every
				// click.
				if (GetGlyphRect().Contains(e.X, e.Y))
					Collapsed = !Collapsed;
			}
			base.OnMouseDown (e);
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			_bmpClosed.Dispose();
			_bmpOpen.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Centered vertically on half of DisplayRectangle.Y, with X fixed at 7. Example: Y 16 and
		/// a 9x9 glyph give (0,8,0,0), then (-4,4,8,8), then finally (7,4,9,9).
		/// </summary>
		internal Rectangle GetGlyphRect()
		{
			Size d = _bmpOpen.Size;
			Rectangle rc = new Rectangle(0, DisplayRectangle.Y / 2, 0, 0);
			rc.Inflate(d.Width / 2, d.Height / 2);
			rc.X = 7;
			rc.Size = d;
			return rc;
		}
		#endregion

		#region Private methods
		private Bitmap CreateNodeGlyph(bool closed)
		{
			Bitmap img;
			if (System.Windows.Forms.Application.RenderWithVisualStyles)
			{
				img = GetVisualStyleGlyph(closed ? VisualStyleElement.TreeView.Glyph.Closed : VisualStyleElement.TreeView.Glyph.Opened);
				if (img != null) return img;
			}
			// Fallback glyph: a 9x9 bordered box with a minus, plus a vertical bar when closed,
			// making a plus.
			img = new Bitmap(9, 9);
			using (Graphics g = Graphics.FromImage((Image)img))
			{
				g.FillRectangle(SystemBrushes.ControlDark, 0, 0, 9, 9);
				g.FillRectangle(SystemBrushes.ControlLightLight, 1, 1, 7, 7);
				g.FillRectangle(SystemBrushes.ControlText, 2, 4, 5, 1);
				if (closed) g.FillRectangle(SystemBrushes.ControlText, 4, 2, 1, 5);
			}
			return img;
		}

		private Bitmap GetVisualStyleGlyph(VisualStyleElement vse)
		{
			if (System.Windows.Forms.Application.RenderWithVisualStyles && System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsElementDefined(vse))
			{
				// Renders the visual-style part at its drawing size into a bitmap. Returns null
				// when the element is unavailable, and the caller then draws its own glyph.
				using (Graphics g = this.CreateGraphics())
				{
					VisualStyleRenderer renderer = new VisualStyleRenderer(vse);
					Size size = renderer.GetPartSize(g, ThemeSizeType.Draw);
					Bitmap img = new Bitmap(size.Width, size.Height);
					using (Graphics g1 = Graphics.FromImage((Image)img))
					{
						renderer.DrawBackground(g1, new Rectangle(Point.Empty, size));
					}
					return img;
				}
			}
			else
			{
				return null;
			}
		}

		private static void DrawRoundRect(Graphics g, Pen pen, Rectangle rc, int radiusX, int radiusY)
		{
			RoundRect(g, null, pen, rc, radiusX, radiusY);
		}
		private static void FillRoundRect(Graphics g, Brush brush, Rectangle rc, int radiusX, int radiusY)
		{
			RoundRect(g, brush, null, rc, radiusX, radiusY);
		}
		/// <summary>
		/// Radii are clamped to half the width and height, so width 8 with radius 5 uses 4.
		/// Negative sizes draw nothing, and a zero radius falls back to a plain rectangle.
		/// </summary>
		private static void RoundRect(Graphics g, Brush brush, Pen pen, Rectangle rc, int radiusX, int radiusY)
		{
			// check args
			if (radiusX > ((rc.Width) / 2))
				radiusX = rc.Width / 2;
			if (radiusY > ((rc.Height) / 2))
				radiusY = rc.Height / 2;
			if ((rc.Width) < 0 || (rc.Height) < 0)
				return;
			// draw
			if (radiusX > 0 && radiusY > 0)
			{
				try
				{
					using (GraphicsPath gp = new GraphicsPath())
					{
						// top
						gp.AddLine(rc.X + radiusX, rc.Y, (rc.Right) - radiusX, rc.Y);
						// Edges and corner arcs are added clockwise from the top-left, with the
						// arcs starting at 270, 0, 90 and 180 degrees.
						gp.AddArc((rc.Right) - (2 * radiusX), rc.Y, 2 * radiusX, 2 * radiusY, 270, 90);
						// right
						gp.AddLine(rc.Right, rc.Y + radiusY, (rc.Right), rc.Bottom - radiusY);
						gp.AddArc((rc.Right) - (2 * radiusX), (rc.Bottom) - (2 * radiusY), 2 * radiusX, 2 * radiusY, 0, 90);
						// bottom
						gp.AddLine(rc.Right - radiusX, rc.Bottom, rc.X + radiusX, (rc.Bottom));
						gp.AddArc(rc.X, (rc.Bottom) - (2 * radiusY), 2 * radiusX, 2 * radiusY, 90, 90);
						// left
						gp.AddLine(rc.X, (rc.Bottom) - radiusY, rc.X, rc.Y + radiusY);
						gp.AddArc(rc.X, rc.Y, 2 * radiusX, 2 * radiusY, 180, 90);
						// Draw
						if (brush != null)
							g.FillPath(brush, gp);
						if (pen != null)
							g.DrawPath(pen, gp);
					}
					return;
				}
				catch { }
			}
			if (brush != null)
				g.FillRectangle(brush, rc);
			if (pen != null)
				g.DrawRectangle(pen, rc);
		}
		#endregion

	}
}
