/*
 * Draws a button's Image by hand when FlatStyle is System, where the operating system paints the
 * button itself. After each native WM_PAINT or WM_ENABLE, PaintImage places the image according to
 * ImageAlign, offset inward by ImageIndent. While enabled and held down, the image shifts one
 * pixel down and right; when disabled, a greyed copy is drawn instead. Mouse down and up toggle
 * the pressed flag and invalidate, so the shift is redrawn.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace PropControls
{
	[ComVisible(false)]
	public class ButtonWithImage : Button
	{
		private const int WM_PAINT	 = 0x000F;
		private const int WM_ENABLE	 = 0x000A;

		public ButtonWithImage()
		{}

		[DefaultValue(0), Category("Appearance")]
		public int ImageIndent	
		{
			get { return _imageIndent; }
			set { _imageIndent = value; Invalidate(); }
		}

		protected override void WndProc(ref Message m)
		{
			// The native paint must run first so that the image is drawn on top of it.
			base.WndProc (ref m);

			if ( FlatStyle != FlatStyle.System )	return;

			if ( m.Msg == WM_PAINT || m.Msg == WM_ENABLE )
			{
				PaintImage(m);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			_isButtonPressed = true;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			_isButtonPressed = false;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
		}

		protected void PaintImage(Message m)
		{
			Image image = Image;
			if ( image == null )	return;

			int x = 0;
			int y = 0;

			switch ( ImageAlign )
			{
				case ContentAlignment.BottomCenter:
					// ImageIndent moves the image right for left and center alignments and left
					// for right alignments. For example, an 80x24 client area with a 16x16 image,
					// MiddleCenter and indent 4 gives x = 32 + 4 = 36 and y = 4.
					x = (ClientSize.Width - image.Width) / 2 + _imageIndent; 
					y = ClientSize.Height - image.Height; 
					break;
				case ContentAlignment.BottomLeft:
					x = _imageIndent; 
					y = ClientSize.Height - image.Height; 
					break;
				case ContentAlignment.BottomRight:
					x = ClientSize.Width - image.Width - _imageIndent; 
					y = ClientSize.Height - image.Height; 
					break;
				case ContentAlignment.MiddleCenter:
					x = (ClientSize.Width - image.Width) / 2 + _imageIndent; 
					y = (ClientSize.Height - image.Height) / 2; 
					break;
				case ContentAlignment.MiddleLeft:
					x = _imageIndent; 
					y = (ClientSize.Height - image.Height) / 2; 
					break;
				case ContentAlignment.MiddleRight:
					x = ClientSize.Width - image.Width - _imageIndent; 
					y = (ClientSize.Height - image.Height) / 2; 
					break;
				case ContentAlignment.TopCenter:
					x = (ClientSize.Width - image.Width) / 2 + _imageIndent; 
					y = 0; 
					break;
				case ContentAlignment.TopLeft:
					x = _imageIndent; 
					y = 0; 
					break;
				case ContentAlignment.TopRight:
					x = ClientSize.Width - image.Width - _imageIndent; 
					y = 0; 
					break;
			}

			if ( Enabled )
			{
				if ( _isButtonPressed )
				{
					x++;
					y++;
				}
				// Draws directly onto the window handle from the message, outside any
				// PaintEventArgs.
				using ( Graphics graphics = Graphics.FromHwnd(m.HWnd))
				{
					graphics.DrawImage(image, new Point(x, y));
				}
			}
			else
			{
				using ( Graphics graphics = Graphics.FromHwnd(m.HWnd))
				{
					ControlPaint.DrawImageDisabled(graphics, image, x, y, Color.Black);
				}
			}
		}

		private int _imageIndent;
		private bool	_isButtonPressed = false;
    }
}
