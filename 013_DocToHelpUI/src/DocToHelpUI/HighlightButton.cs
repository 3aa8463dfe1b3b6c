/*
 * Draws a fixed image centered in the control and, while the mouse is over it, first fills the
 * background with a brush from the renderer and outlines the edge. Mouse enter and leave flip the
 * hover flag and invalidate, so OnPaint redraws in the new state. The renderer comes from the main
 * form when one is found and has a renderer, otherwise the default one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
    /// <summary>
    /// Represents a highlight button that supports several states presented just by a highlight image.
    /// </summary>
    [ToolboxItem(false)]
    public class HighlightButton : Control
    {
        private Image _image;
        private bool _hot;

        /// <summary>
        /// The image must not be null, because its size is read here; the control starts exactly as
        /// large as the image.
        /// </summary>
        public HighlightButton(Image image)
        {
            // Paint everything in OnPaint, double buffered, with transparent background support
            
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            _image = image;
            Size = _image.Size;
        }

        #region Properties

        /// <summary>
        /// Gets the renderer.
        /// </summary>
        [Browsable(false)]
        public Office2007Renderer Renderer
        {
            get
            {
                // The renderer is looked up again on every read, so each hot paint uses whatever
                // the main form holds at that moment.
                D2HMainForm form = D2HMainForm.FindMainForm();
                if (form == null || form.Renderer == null)
                {
                    return Office2007Renderer.DefaultRenderer;
                }

                return form.Renderer;
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Raises the MouseEnter event.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            _hot = true;
            Invalidate();
        }

        /// <summary>
        /// Raises the MouseLeave event.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            _hot = false;
            Invalidate();
        }

        /// <summary>
        /// Raises the OnPaint event.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            Rectangle imageRectangle = ClientRectangle;
            if (_hot)
            {
                using (Brush brush = Renderer.GetBackgroundBrushItem(imageRectangle, true, false))
                {
                    graphics.FillRectangle(brush, imageRectangle);
                }

                // Width and height are reduced by one because DrawRectangle covers one extra
                // pixel, which would put the right and bottom edges outside the client area.
                graphics.DrawRectangle(SystemPens.ControlDarkDark, imageRectangle.X, imageRectangle.Y,
                    imageRectangle.Width - 1, imageRectangle.Height - 1);
            }

            // Center picture
            
            imageRectangle = new Rectangle(Point.Empty, _image.Size);
            // For a 24-pixel-wide control and a 16-pixel image the offset is (24 - 16) / 2 = 4; an
            // odd difference such as 9 rounds down to 4.
            imageRectangle.Offset((Width - _image.Width) / 2, (Height - _image.Height) / 2);
            graphics.DrawImage(_image, imageRectangle);
        }

        #endregion Events
    }
}
