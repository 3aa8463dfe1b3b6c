/*
 * A combo box with a single item whose edit area paints the control's text followed by a swatch of
 * the current color. Each click either opens a new ColorPickerForm just below the control, seeded
 * with the current color, or closes the one already showing. When that form closes, its color is
 * copied back through the Color property. That property repaints and raises ColorChanged only on
 * an actual change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace C1.Design
{
	internal class ColorPickerControl : ComboBox
    {

        private ColorPickerForm _colorPickerForm;
        public event EventHandler ColorChanged;
        Color _clr = Color.Transparent;

        public ColorPickerControl()
            : base()
        {
            // A drop-down list with one selected item makes the edit area owner-drawn through
            // OnDrawItem; the item's own text is never used for drawing.
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawVariable;
            Items.Add(this.Text);
            SelectedIndex=0;
        }


        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (e.Index > -1)
            {
                Graphics graphics = CreateGraphics();
                e.ItemHeight = (int)graphics.MeasureString(Text, Font).Height;
                // Keeps the item at least as wide as the control.
                e.ItemWidth = Math.Max((int)graphics.MeasureString(Text, Font).Width, Width);
            }
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Only the edit portion is custom-painted; list entries fall through to the base
            // drawing.
            if (e.Index > -1 && (e.State & DrawItemState.ComboBoxEdit) != 0)
            {
                SolidBrush highBrush = null;
                SolidBrush textBrush = null;
                highBrush = new SolidBrush(SystemColors.Window);
                textBrush = new SolidBrush(SystemColors.WindowText);
                e.Graphics.FillRectangle(highBrush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                e.Graphics.DrawString(Text, Font, textBrush, (float)(e.Bounds.X), (float)(e.Bounds.Y));
                // Swatch offset: 1 pixel, plus text width and a 4-pixel gap when there is text;
                // text measuring 40 gives 45.
                int width = 1;
                if (Text.Length > 0)
                {
                    width += (int)e.Graphics.MeasureString(Text, Font).Width+4;
                }
                System.Drawing.Brush b = new SolidBrush(this.Color);
                System.Drawing.Rectangle r = e.Bounds;
                r.X += width;
                r.Width -= width;
                // The focus frame marks the swatch area, and the 1-pixel inset keeps the fill from
                // covering it.
                ControlPaint.DrawFocusRectangle(e.Graphics, r);
                r.Inflate(-1, -1);
                e.Graphics.FillRectangle(b, r);
                b.Dispose();
            }
            base.OnDrawItem(e);
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A click while the form is showing acts as a toggle and closes it.
            if (_colorPickerForm != null && _colorPickerForm.Visible)
            {
                _colorPickerForm.Close();
                return;
            }

            _colorPickerForm = new ColorPickerForm();
            _colorPickerForm.Color = _clr;
            Rectangle r = Bounds;
            // Bounds are in parent coordinates, so they are converted to screen coordinates to
            // place the form directly underneath.
            r = Parent.RectangleToScreen(r);
            _colorPickerForm.Location = new Point(r.X, r.Y + r.Height);
            _colorPickerForm.Width = r.Width;
            _colorPickerForm.FormClosed += new FormClosedEventHandler(_colorPickerForm_FormClosed);
            _colorPickerForm.Show();
        }

        void _colorPickerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A fresh form is created on each open, so the handler is detached from the closing
            // one.
            _colorPickerForm.FormClosed -= new FormClosedEventHandler(_colorPickerForm_FormClosed);
            Color = _colorPickerForm.Color;
            OnDropDownClosed(EventArgs.Empty);
        }

        public Color Color
		{
			get
			{
				return _clr;
			}
			set
			{
				// Equal values cause neither a repaint nor a ColorChanged event.
				if (_clr != value)
				{
					_clr = value;
					Invalidate();
					OnColorChanged(EventArgs.Empty);
				}
			}
		}

        protected void OnColorChanged(EventArgs e)
        {
            if (ColorChanged != null)
                ColorChanged(this, e);
        }
    }
}
