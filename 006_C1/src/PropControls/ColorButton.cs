/*
 * Button that shows a colour swatch with the colour's HTML name as its text. A click opens a
 * ColorPickerForm just below the button, and when that form closes its colour becomes Value.
 * Painting goes through OnPaint, and for FlatStyle.System also through WndProc after WM_PAINT and
 * WM_ENABLE, because the native button draws itself in that style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Message = System.Windows.Forms.Message;
using C1.Design;

namespace PropControls
{
	/// <summary>Color button control.</summary>
	[ComVisible(false)]
	public class ColorButton : Button
	{
		private Color _color;
		private SolidBrush _brush;
        private bool _useWin32Translator = false;

        /// <summary>
        /// Only stores _useTransparent, which defaults to true.
        /// </summary>
        public bool AddTransparent2List
        {
            get { return _useTransparent; }
            set { _useTransparent = value;}
        }
        private bool _useTransparent = true;
        private ColorPickerForm _colorPickerForm;

        /// <summary>
        /// When true, Value is rounded through a Win32 COLORREF, which keeps only RGB, so alpha and
        /// known-colour names are lost.
        /// </summary>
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
                // Assigning an equal colour does nothing, so no brush is created and no repaint
                // happens.
                if (_color != value)
                {
                    if (_useWin32Translator)
                        value = ColorTranslator.FromWin32(ColorTranslator.ToWin32(value));

                    _color = value;
                    this._brush = new SolidBrush(value);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Setting parses an HTML colour name into Value and throws on an unrecognized string.
        /// Repaint overwrites the base text with the colour's name.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                Value = NameToColor(value);
                Update();
            }
        }

        protected override void WndProc(ref Message m)
		{	
			base.WndProc(ref m);

			if (FlatStyle != FlatStyle.System)
				return;

			if (m.Msg != (int)Native.WindowsMessage.WM_PAINT &&
				m.Msg != (int)Native.WindowsMessage.WM_ENABLE)
				return;

			using (Graphics g = Graphics.FromHwnd(m.HWnd))
				Repaint(g);
		}

		/// <summary>
		/// The swatch is the client area inset by 4 px and moved up 1 px. When there is text, its
		/// width is 1.5 times its height, e.g. a 75x23 button gives a 22x15 swatch.
		/// </summary>
		private void Repaint(Graphics graphics)
		{
			Rectangle rc = this.ClientRectangle;
			rc.Inflate(-4, -4);
			rc.Y = rc.Y - 1;

			if (this.Text.Length > 0)
				rc.Width = (rc.Height * 3) / 2;

			if (_brush != null)
				graphics.FillRectangle(_brush, rc);

			graphics.DrawRectangle(SystemPens.ControlDarkDark, rc);

            base.Text = ColorToName(_color);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
            base.OnPaint(e);
            Repaint(e.Graphics);			
		}

        /// <summary>
        /// A click while the picker is open closes it, which fires FormClosed and assigns its
        /// colour. Otherwise a new picker form is created each time.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (_colorPickerForm != null && _colorPickerForm.Visible)
            {
                _colorPickerForm.Close();
                base.OnClick(e);
                return;
            }

			_colorPickerForm = new ColorPickerForm();
			_colorPickerForm.Color = _color;
			Rectangle rc = this.ClientRectangle;

			rc = this.Bounds;
			rc = this.Parent.RectangleToScreen(rc);

			_colorPickerForm.Location = new Point(rc.X, rc.Y + rc.Height);
            _colorPickerForm.Width = rc.Width;
			_colorPickerForm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(_colorPickerForm_FormClosed);

			_colorPickerForm.Show();
						
            base.OnClick(e);
		}

		private void _colorPickerForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// The handler is detached so the closed form no longer references this button.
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
