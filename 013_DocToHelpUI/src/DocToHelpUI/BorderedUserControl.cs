using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// A user control framed by a one pixel border in the colors of the main window's renderer;
	/// the panels of the main window derive from it.
	/// </summary>
	public class BorderedUserControl : UserControl
	{
		public BorderedUserControl()
		{
			// the border is kept free of child controls
			Padding = new Padding(1);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		[Browsable(false)]
		public Office2007Renderer Renderer
		{
			get
			{
				D2HMainForm mainForm = D2HMainForm.FindMainForm();
				// No main form (or none with a renderer yet), as in the designer: the default one.
				if (mainForm == null || mainForm.Renderer == null)
					return Office2007Renderer.DefaultRenderer;
				return mainForm.Renderer;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle r = ClientRectangle;
			e.Graphics.DrawRectangle(Renderer.GetBorderPen(), r.X, r.Y, r.Width - 1, r.Height - 1);
		}
	}
}
