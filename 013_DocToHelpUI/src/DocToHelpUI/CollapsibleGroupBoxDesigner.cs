using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;

namespace DocToHelpUI
{
	/// <summary>
	/// Designer that lets a design-time click on the glyph reach the control, so the box can be
	/// collapsed in the form designer.
	/// </summary>
	internal class CollapsibleGroupBoxDesigner : ParentControlDesigner
	{
		// a hit test (if false, all events targeted at the container's client area
		// target it instead)
		protected override bool GetHitTest(Point point)
		{
			CollapsibleGroupBox groupBox = this.Control as CollapsibleGroupBox;
			if (groupBox != null && groupBox.Collapsible)
			{
				// The point comes in screen coordinates; the glyph rectangle is in client
				// coordinates.
				point = groupBox.PointToClient(point);
				if (groupBox.GetGlyphRect().Contains(point))
					return true;
			}
			return base.GetHitTest (point);
		}
		/// <summary>
		/// Overridden in order to keep grid painted by container
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaintAdornments(PaintEventArgs pe)
		{
			// Grid is disabled
			if (!DrawGrid)
				return;
			// Paint grid
			Control c = this.Control;
			Rectangle r = this.Control.DisplayRectangle;
			// The grid is grown by one pixel in each direction so its last row and column of dots
			// are drawn too.
			r.Width++; r.Height++;
			ControlPaint.DrawGrid(pe.Graphics, r, GridSize, c.BackColor);
		}
	}
}
