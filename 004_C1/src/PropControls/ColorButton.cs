/*
 * Shows a color swatch and the color's HTML name on a button, and opens a ColorPickerForm under it
 * to change the color. Value holds the color together with a brush for it. Repaint fills and
 * outlines the swatch, then writes the name through base.Text, so the Text override that parses a
 * name into Value is not re-entered. Painting runs from OnPaint and, with FlatStyle.System, again
 * after each native WM_PAINT or WM_ENABLE. A click opens the picker, or closes it if it is already
 * showing, and closing it copies the picked color into Value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using C1.Design;

namespace PropControls
{
	[ComVisible(false)]
	public class ColorButton : Button
	{
		private const int WM_PAINT	 = 0x000F;
		private const int WM_ENABLE	 = 0x000A;

		bool _useTransparent = true;
		private Color _color;
		private SolidBrush _brush;
		public bool AddTransparent2List
		{
			get { return _useTransparent; }
			set { _useTransparent = value; }
		}
		[DefaultValue(false)]
		public bool UseWin32Translator 
		{
			get { return _useWin32Translator; }
			set { _useWin32Translator = value; }
		}
		public Color Value 
		{
			get { return _color; }

			set
			{
				// Assigning an equal color does nothing: no brush is created and no repaint
				// happens.
				if ( _color != value )
				{
					if ( _useWin32Translator )
					{
						// The round trip through a Win32 color value keeps only red, green and
						// blue, giving an opaque color.
						value = ColorTranslator.FromWin32(ColorTranslator.ToWin32(value));
					}
					_color = value;
					_brush = new SolidBrush(value);
					Invalidate ();
				}
			}
		}

		public override string Text	
		{
			get { return base.Text; }
			set { Value = NameToColor(value); Update(); }
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);

			if ( FlatStyle != FlatStyle.System )	return;

			if ( m.Msg != WM_PAINT &&  m.Msg != WM_ENABLE )	return;

			using ( Graphics graphics = Graphics.FromHwnd(m.HWnd))
			{
				Repaint(graphics);
			}
		}

		private void Repaint(Graphics graphics)
		{
			Rectangle rc = ClientRectangle;
			// Shrinks the client area by 4 on each side and lifts it one pixel. When there is
			// text, the swatch becomes 1.5 times as wide as it is tall; for example, a 100x24
			// client area gives a 24x16 swatch at (4, 3).
			rc.Inflate(-4, -4);
			rc.Y--;
			if ( Text.Length > 0 )
			{
				rc.Width = rc.Height * 3 / 2;
			}

			if ( _brush != null )
			{
				graphics.FillRectangle(_brush, rc);
			}

			graphics.DrawRectangle(SystemPens.ControlDarkDark, rc);
			base.Text = ColorToName(_color);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Repaint(e.Graphics);
		}
		private bool _useWin32Translator = false;
		private ColorPickerForm _colorPickerForm = null;

		protected override void OnClick(System.EventArgs e)
		{
			// Closing the open picker raises FormClosed, which stores its color before the click
			// is passed on.
			if(_colorPickerForm != null && _colorPickerForm.Visible)
			{
				_colorPickerForm.Close();
			}
			else
			{
				_colorPickerForm = new ColorPickerForm();
				_colorPickerForm.Color = _color;

				Rectangle rc = ClientRectangle;
				rc = Bounds;
				// Bounds is in the parent's coordinates, so the parent converts it to screen
				// coordinates. The picker then opens just below the button at the same width.
				rc = Parent.RectangleToScreen(rc);

				_colorPickerForm.Location = new Point(rc.X, rc.Y + rc.Height);
				_colorPickerForm.Width = rc.Width;
				_colorPickerForm.FormClosed += new FormClosedEventHandler(_colorPickerForm_FormClosed);
				_colorPickerForm.Show();
			}

			base.OnClick(e);
		}

		private void _colorPickerForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			_colorPickerForm.FormClosed -= new FormClosedEventHandler(_colorPickerForm_FormClosed);
			Value = _colorPickerForm.Color;
		}

		private string ColorToName(Color color)
		{
			return ColorTranslator.ToHtml(color);
		}

		private Color NameToColor(string name)
		{
			return ColorTranslator.FromHtml(name);
		}
    }
}
