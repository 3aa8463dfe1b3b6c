/*
 * Draws the button's Image on top of the native rendering when FlatStyle is System. WndProc lets
 * the base control paint first, then PaintImage overlays the image on paint and enable messages.
 * The image position comes from ImageAlign, moved inward by ImageIndent. The mouse handlers keep
 * the pressed flag and force repaints so the image shifts while the button is held.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace PropControls
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ButtonWithImage : Button
    {
        /// <summary>
        /// Offset in pixels, applied horizontally only, toward the centre for left and right
        /// alignments and to the right for centre alignments.
        /// </summary>
        private int _imageIndent;
        /// <summary>
        /// Set by mouse down and cleared by mouse up; PaintImage reads it to nudge the image.
        /// </summary>
        private bool _isButtonPressed;

        public ButtonWithImage() : base() { }

        #region Properties

        [DefaultValue(0)]
        [Category("Appearance")]
        public int ImageIndent
        {
            get { return _imageIndent; }
            set 
            { 
                _imageIndent = value;
                // Repaints so the new indent shows at once.
                this.Invalidate();
            }
        }

        #endregion

        #region Events

        protected override void WndProc(ref Message m)
        {
            // The base call must run first so the native paint does not cover the overlaid image.
            base.WndProc(ref m);

            // Other flat styles are drawn by managed code that already renders Image, so no
            // overlay is needed.
            if (this.FlatStyle != FlatStyle.System) return;
            switch (m.Msg)
            {
                case 0xF://WM_PAINT
                case 0xA://WM_ENABLE
                    PaintImage(m);
                    break;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            _isButtonPressed = true;
            // Invalidate triggers a paint message, so the image is redrawn with its pressed
            // offset.
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            _isButtonPressed = false;
            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        #endregion

        #region Some helper methods
        /// <summary>
        /// Takes the message only for its window handle, which gives the surface to draw on.
        /// </summary>
        protected void PaintImage(Message m)
        {
            Image img = this.Image;

            if (img==null) return;

            int x = 0;
            int y = 0;

            // Example with client width 100, image width 20 and indent 5: MiddleCenter gives x =
            // 40 + 5 = 45, while MiddleRight gives x = 100 - 20 - 5 = 75.
            switch (this.ImageAlign)
            {
                case ContentAlignment.BottomCenter:
                    x = (this.ClientSize.Width - img.Width) / 2 + _imageIndent;
                    y = this.ClientSize.Height - img.Height;
                    break;
                case ContentAlignment.BottomLeft:
                    x = _imageIndent;
                    y = this.ClientSize.Height - img.Height;
                    break;
                case ContentAlignment.BottomRight:
                    x = this.ClientSize.Width - img.Width - _imageIndent;
                    y = this.ClientSize.Height - img.Height;
                    break;
                case ContentAlignment.MiddleCenter:
                    x = (this.ClientSize.Width - img.Width) / 2 + _imageIndent;
                    y = (this.ClientSize.Height - img.Height) / 2;
                    break;
                case ContentAlignment.MiddleLeft:
                    x = _imageIndent;
                    y = (this.ClientSize.Height - img.Height) / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    x = this.ClientSize.Width - img.Width - _imageIndent;
                    y = (this.ClientSize.Height - img.Height) / 2;
                    break;
                case ContentAlignment.TopCenter:
                    x = (this.ClientSize.Width - img.Width) / 2 + _imageIndent;
                    y = 0;
                    break;
                case ContentAlignment.TopLeft:
                    x = _imageIndent;
                    y = 0;
                    break;
                case ContentAlignment.TopRight:
                    x = this.ClientSize.Width - img.Width - _imageIndent;
                    y = 0;
                    break;
            }

            if (this.Enabled)
            {
                if (_isButtonPressed)
                {
                    // A one-pixel shift down and right follows the pressed look of the button
                    // face.
                    x++;
                    y++;
                }

                using (Graphics gr = Graphics.FromHwnd(m.HWnd))
                {
                    gr.DrawImage(img, new Point(x, y));
                }
            }
            else
            {
                using (Graphics gr = Graphics.FromHwnd(m.HWnd))
                {
                    // Draws a greyed copy at the same position, without the pressed offset.
                    ControlPaint.DrawImageDisabled(gr, img, x, y, Color.Black);
                }
            }
        }

        #endregion
    }
}
