/*
 * Provides a page for a DragTabControl parent: a Panel that fills its parent and starts hidden.
 * Its tab header is an outline path, rebuilt whenever TabBounds changes and drawn by OnPaintTab.
 * The parent supplies selection, fonts, renderer colors and the close button. The page reports
 * back through TabIsInVisibleArea and IsTruncated, which reflect only the latest OnPaintTab call.
 * Changes to Text and TabVisible are passed to the parent through ItemsChanged. A solid back brush
 * for the selected tab is cached, and it is dropped when BackColor or AllowTransparentHeader
 * changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DocToHelpUI
{
    [ToolboxItem(false)]
    public partial class DragTabPage : Panel
    {
        private Rectangle _bounds;
        /// <summary>
        /// Outline built from _bounds; it is replaced and disposed by the TabBounds setter.
        /// </summary>
        private GraphicsPath _graphicsPath;
        private Image _image;
        /// <summary>
        /// Set by OnPaintTab; it is true only if the last paint actually drew the tab.
        /// </summary>
        private bool _tabIsInVisibleArea;
        private bool _tabVisible;
        /// <summary>
        /// Created lazily by GetBackBrush; null means it must be rebuilt on next use.
        /// </summary>
        private Brush _backBrush;
        /// <summary>
        /// Set by OnPaintTab when the text measures wider than the space left after the image and
        /// close button.
        /// </summary>
        private bool _isTruncated;
        private bool _allowTransparentHeader;

        public DragTabPage(string text, Image image)
        {
            Text = text;
            Image = image;
            BackColor = SystemColors.Window;
            Dock = DockStyle.Fill;
            // During construction Parent is null, so turning TabVisible on notifies nobody; the
            // page body is then hidden while the tab stays visible.
            TabVisible = true;
            PageVisible = false;
        }

        public DragTabPage(string text) : this(text, null)
        {
        }

        public DragTabPage() : this("Page", null)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public Rectangle TabBounds
        {
            get { return _bounds; }
            set
            {
                // The path is rebuilt only when the rectangle really changes, so repeated
                // identical assignments allocate nothing.
                if (_bounds != value)
                {
                    _bounds = value;
                    GraphicsPath path = new GraphicsPath();
                    int edge, baseLine, slope;
                    // Bottom tabs are mirrored: the outer edge becomes the rectangle's bottom and
                    // the corner slope points upward.
                    if (Parent != null && ((DragTabControl)Parent).TabPosition == TabPosition.Bottom)
                    {
                        edge = _bounds.Bottom;
                        baseLine = _bounds.Top;
                        slope = -2;
                    }
                    else
                    {
                        edge = _bounds.Top;
                        baseLine = _bounds.Bottom;
                        slope = 2;
                    }
                    // Example for a top tab with X=10, Y=0, Width=50, Height=20: points (-10,20),
                    // (8,2), (12,0), (62,0), (64,2), (64,20). The left side slants across a full
                    // tab height, the right side is vertical, and the path is left open at the
                    // base.
                    Point from = new Point(_bounds.X - _bounds.Height, baseLine);
                    Point to = new Point(_bounds.X - 2, edge + slope);
                    path.AddLine(from, to);
                    from = to;
                    to = new Point(_bounds.X + 2, edge);
                    path.AddLine(from, to);
                    from = to;
                    to = new Point(_bounds.Right + 2, edge);
                    path.AddLine(from, to);
                    from = to;
                    to = new Point(_bounds.Right + 4, edge + slope);
                    path.AddLine(from, to);
                    from = to;
                    to = new Point(_bounds.Right + 4, baseLine);
                    path.AddLine(from, to);
                    // The replaced path is disposed, so a path obtained earlier from the
                    // GraphicsPath property is invalid after TabBounds changes.
                    if (_graphicsPath != null)
                    {
                        _graphicsPath.Dispose();
                    }
                    _graphicsPath = path;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphicsPath GraphicsPath
        {
            get { return _graphicsPath; }
        }

        public void OnPaintTab(Graphics g)
        {
            // Cleared first so that an early return or an off-screen tab leaves the flag false.
            _tabIsInVisibleArea = false;
            DragTabControl tabControl = Parent as DragTabControl;
            if (tabControl == null)
            {
                return;
            }

            bool selected = Equals(tabControl.SelectedTab);
            Font font = selected ? new Font(tabControl.Font, FontStyle.Bold) : tabControl.Font;
            Color foreColor = selected ? ForeColor : tabControl.Renderer.GetForeColor();
            Rectangle tabRectangle = tabControl.TabRectangle;
            Rectangle bounds = TabBounds;

            // The tab is drawn only when its right edge is between 0 and 6 pixels past the strip's
            // right. With strip Right 200, a tab ending at 206 is drawn and one ending at 207 is
            // not.
            if (bounds.Right >= 0 && bounds.Right <= tabRectangle.Right + 6)
            {
                if (selected)
                {
                    g.FillPath(GetBackBrush(), _graphicsPath);
                }
                else
                {
                    using (Brush brush = tabControl.Renderer.GetBackgroundBrushItem(bounds, false, false))
                    {
                        g.FillPath(brush, _graphicsPath);
                    }
                }
                g.DrawPath(tabControl.Renderer.GetBorderPen(), _graphicsPath);

                // The image is vertically centred at the tab's left edge, and the text area then
                // starts one pixel past it.
                if (tabControl.ShowImagesOnTabs && Image != null)
                {
                    Rectangle imageBounds = bounds;
                    imageBounds.Size = Image.Size;
                    imageBounds.Y += (bounds.Height - Image.Height) / 2;
                    g.DrawImage(Image, imageBounds);
                    int offset = imageBounds.Width + 1;
                    bounds.X += offset;
                    bounds.Width -= offset;
                }

                // The close button goes at the right of the selected tab, centred on the tab
                // height, and the text area is cut to end where the button starts.
                if (selected && tabControl.ShowTabCloseButton)
                {
                    Point location = default(Point);
                    Size buttonSize = tabControl.TabCloseButton.Size;
                    location.X = bounds.Right - buttonSize.Width - 1;
                    location.Y = (bounds.Height - buttonSize.Height) / 2;
                    tabControl.TabCloseButton.Location = location;
                    tabControl.TabCloseButton.Visible = true;
                    bounds.Width = location.X - bounds.X;
                }

                TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                TextRenderer.DrawText(g, Text, font, bounds, foreColor, flags);
                // Measured against the already narrowed bounds, so space taken by the image and
                // the button counts toward truncation.
                _isTruncated = bounds.Width < TextRenderer.MeasureText(g, Text, font).Width;
                _tabIsInVisibleArea = true;
                return;
            }

            // When the selected tab is off-screen, the close button is hidden so it does not stay
            // at the position set by an earlier paint.
            if (selected && tabControl.TabCloseButton.Visible)
            {
                tabControl.TabCloseButton.Visible = false;
            }
        }

        [Browsable(false)]
        public bool TabIsInVisibleArea
        {
            get { return _tabIsInVisibleArea; }
        }

        [Browsable(false)]
        public bool IsTruncated
        {
            get { return _isTruncated; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PageVisible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        public bool TabVisible
        {
            get { return _tabVisible; }
            set
            {
                if (_tabVisible != value)
                {
                    // Hiding the tab also hides the page body; showing the tab leaves PageVisible
                    // as it was.
                    if (!value)
                    {
                        PageVisible = false;
                    }
                    _tabVisible = value;
                    // The parent is told only on a real change, and only when the page sits in a
                    // DragTabControl.
                    DragTabControl tabControl = Parent as DragTabControl;
                    if (tabControl != null)
                    {
                        tabControl.ItemsChanged();
                    }
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                DragTabControl tabControl = Parent as DragTabControl;
                return tabControl != null && tabControl.SelectedTab == this;
            }
        }

        public bool AllowTransparentHeader
        {
            get { return _allowTransparentHeader; }
            set
            {
                _allowTransparentHeader = value;
                DisposeBackBrush();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            DragTabControl tabControl = Parent as DragTabControl;
            if (tabControl != null)
            {
                tabControl.ItemsChanged();
            }
        }

        /// <summary>
        /// The cached brush is dropped so that the next GetBackBrush builds one in the new color.
        /// </summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
            DisposeBackBrush();
            base.OnBackColorChanged(e);
        }

        protected Brush GetBackBrush()
        {
            if (_backBrush == null)
            {
                Color color = BackColor;
                // A Transparent BackColor gets full alpha with its RGB kept, so the selected
                // header is always filled opaque.
                if (color == Color.Transparent)
                {
                    color = Color.FromArgb(255, color);
                }
                _backBrush = new SolidBrush(color);
            }
            return _backBrush;
        }

        private void DisposeBackBrush()
        {
            if (_backBrush != null)
            {
                _backBrush.Dispose();
                _backBrush = null;
            }
        }

        /// <summary>
        /// Answers false for any data here; being virtual, derived pages can accept drops.
        /// </summary>
        internal virtual bool AcceptDrop(IDataObject data)
        {
            return false;
        }
    }
}
