/*
 * Shows a drop-down list combo box with one owner-drawn item: the control's text followed by a
 * swatch filled with the current color. Clicking the control opens a separate picker form just
 * below it on screen, seeded with the current color. When that form closes, its color is written
 * back through the Color property, which repaints the control and raises ColorChanged only when
 * the value differs. A second click while the form is visible closes it through the same path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Design
{
    internal class ColorPickerControl : ComboBox
    {
        private ColorPickerForm _colorPickerForm;

        public event EventHandler ColorChanged;

        public ColorPickerControl()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            // Variable owner-draw makes the combo call OnMeasureItem and OnDrawItem, so the single
            // item added next can be custom painted.
            DrawMode = DrawMode.OwnerDrawVariable;
            Items.Add(this.Text);
            this.SelectedIndex = 0;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (e.Index > -1)
            {
                string cs = this.Text;
                Graphics g1 = this.CreateGraphics();
                e.ItemHeight = (int)g1.MeasureString(this.Text, this.Font).Height;
                // The item is never narrower than the control; for example, 40 px of text in a 120
                // px control gives 120.
                e.ItemWidth = Math.Max((int)g1.MeasureString(this.Text, this.Font).Width, this.Width);
            }
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Only the edit portion is custom painted; other draws of the item fall through to the
            // base handler.
            if (e.Index > -1 && (e.State & DrawItemState.ComboBoxEdit) != 0)
            {
                // make up some solid brushes
                SolidBrush Brush1 = null;
                SolidBrush Brush2 = null;

                // define the first brush with the window background color
                Brush1 = new SolidBrush(SystemColors.Window);

                // define the second brush with the window text color
                Brush2 = new SolidBrush(SystemColors.WindowText);

                // fill the background using the first brush
                e.Graphics.FillRectangle(Brush1, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);

                // draw the text using the second brush
                e.Graphics.DrawString(this.Text, this.Font, Brush2, e.Bounds.X, e.Bounds.Y);

                // The swatch starts after a 1 px margin, plus the text width and a 4 px gap when
                // there is text; 30 px of text gives 35.
                int extraWidth = 1;

                if (this.Text.Length > 0)
                {
                    extraWidth += (int)e.Graphics.MeasureString(this.Text, this.Font).Width + 4;
                }

                Brush bkBrush = new SolidBrush(Color);
                Rectangle r = e.Bounds;
                r.X += extraWidth;
                r.Width -= extraWidth;

                ControlPaint.DrawFocusRectangle(e.Graphics, r);
                // Shrinking by one pixel per side keeps the fill inside the focus rectangle.
                r.Inflate(-1, -1);
                e.Graphics.FillRectangle(bkBrush, r);
                bkBrush.Dispose();
            }
            base.OnDrawItem(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // A click while the picker is open acts as a toggle and closes it.
            if (_colorPickerForm != null && _colorPickerForm.Visible)
            {
                _colorPickerForm.Close();
                return;
            }

            _colorPickerForm = new ColorPickerForm();

            _colorPickerForm.Color = _clr;

            Rectangle r = this.ClientRectangle;
            r = this.Bounds;
            // Bounds is in parent coordinates, so it is converted through Parent to screen
            // coordinates.
            r = this.Parent.RectangleToScreen(r);

            _colorPickerForm.Location = new Point(r.X, r.Y + r.Height);
            _colorPickerForm.Width = r.Width;

            _colorPickerForm.FormClosed += _colorPickerForm_FormClosed;
            _colorPickerForm.Show();
        }

        private void _colorPickerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Each click creates a new form, so the handler is detached from the old one.
            _colorPickerForm.FormClosed -= _colorPickerForm_FormClosed;

            Color = _colorPickerForm.Color;

            // Raises DropDownClosed as if a normal drop-down had closed.
            OnDropDownClosed(EventArgs.Empty);
        }

        private Color _clr = Color.Transparent;

        public Color Color
        {
            get
            {
                return _clr;
            }
            set
            {
                if (_clr != value)
                {
                    _clr = value;
                    this.Invalidate();
                    OnColorChanged(EventArgs.Empty);
                }
            }
        }

        protected void OnColorChanged(EventArgs e)
        {
            if (ColorChanged != null)
            {
                ColorChanged(this, e);
            }
        }

        private string _text = string.Empty;

    }

}
