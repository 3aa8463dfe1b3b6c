using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// A panel painted through a back buffer (title bars, gradient backgrounds), which can be
	/// turned off while its contents change.
	/// </summary>
	public class DoubleBufferedPanel : Panel
	{
		public DoubleBufferedPanel()
		{
			DoubleBufferEnabled = true;
		}

		[DefaultValue(true)]
		public bool DoubleBufferEnabled
		{
			get { return DoubleBuffered; }
			set
			{
				DoubleBuffered = value;
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, value);
			}
		}
	}
}
