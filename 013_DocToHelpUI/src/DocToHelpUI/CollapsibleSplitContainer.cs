/*
 * A SplitContainer that shrinks its fixed panel to zero when the splitter is clicked without being
 * dragged, draws optional one-pixel panel borders and a splitter grip, and takes its pens and grip
 * drawing from the main form's renderer. PanelSize reads and writes the fixed panel's extent
 * through SplitterDistance, and Collapsed builds on it, keeping the pre-collapse size in _oldSize
 * for reopening. OnMouseDown records the splitter distance and OnMouseUp compares against it to
 * decide on a toggle. Between ISupportInitialize.BeginInit and EndInit, minimum-size assignments
 * are only buffered, then applied to the base control once EndInit has cleared the flag.
 */
namespace DocToHelpUI
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;

    [ToolboxItem(false)]
    public class CollapsibleSplitContainer : SplitContainer, ISupportInitialize
    {
        public CollapsibleSplitContainer()
        {
            // User painting with double buffering lets OnPaint and Panel_Paint draw the grip and
            // borders without a separate background-erase pass.
            SetStyle(ControlStyles.UserPaint |
                    ControlStyles.SupportsTransparentBackColor |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.OptimizedDoubleBuffer, true);

            // The container starts out unable to take focus itself; the Selectable property below
            // can turn that back on.
            SetStyle(ControlStyles.Selectable, false);

            SplitterMoving += new SplitterCancelEventHandler(SmartSplitContainer_SplitterMoving);
            SplitterMoved += new SplitterEventHandler(SmartSplitContainer_SplitterMoved);
            // Both panels share one handler, which decides from the sender whether that panel gets
            // a border.
            Panel1.Paint += new PaintEventHandler(Panel_Paint);
            Panel2.Paint += new PaintEventHandler(Panel_Paint);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new bool Selectable
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set
            {
                // UpdateStyles is needed so the changed style flag reaches the live control.
                SetStyle(ControlStyles.Selectable, value);
                UpdateStyles();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowGrip
        {
            get { return _showGrip; }
            // Setting this does not invalidate, so the change shows on the next paint or resize.
            set { _showGrip = value; }
        }

        /// <summary>
        /// Unlike Collapsed, this uses the base PanelNCollapsed flags, which hide the panel
        /// outright; with FixedPanel None the getter returns false and the setter does nothing.
        /// </summary>
        public bool FixedPanelCollapsed
        {
            get
            {
                if (FixedPanel == FixedPanel.Panel1)
                    return Panel1Collapsed;
                else if (FixedPanel == FixedPanel.Panel2)
                    return Panel2Collapsed;
                return false;
            }
            set
            {
                if (FixedPanel == FixedPanel.Panel1)
                    Panel1Collapsed = value;
                else if (FixedPanel == FixedPanel.Panel2)
                    Panel2Collapsed = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Collapsed
        {
            // With no fixed panel PanelSize returns -1, so Collapsed reads true, while the setter
            // below ignores any change in that case.
            get { return this.PanelSize <= 0; }
            set
            {
                if (value != this.Collapsed && FixedPanel != FixedPanel.None)
                {
                    if (value) // collapse
                    {
                        // Remembers the current size so reopening can restore it.
                        _oldSize = this.PanelSize;
                        this.PanelSize = 0;
                    }
                    else // open
                    {
                        if (this._oldSize <= 0)
                        {
                            // Used when no earlier size is stored, for example when the panel
                            // started out collapsed: Horizontal orientation with a client height
                            // of 500 gives 100.
                            this._oldSize = this.Orientation == Orientation.Horizontal ? ClientSize.Height / 5 : ClientSize.Width / 5;
                        }
                        this.PanelSize = this._oldSize;
                    }
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PanelSize
        {
            get
            {
                // For Panel1 the panel's own height or width is its size along the split axis.
                if (FixedPanel == FixedPanel.Panel1)
                    return this.Orientation == Orientation.Horizontal ? Panel1.Height : Panel1.Width;
                else if (this.FixedPanel == FixedPanel.Panel2)
                    // Read from the splitter as the setter puts it: a panel squeezed to 0 may keep
                    // reporting its last size (Mono).
                    return this.Orientation == Orientation.Horizontal ? ClientSize.Height - SplitterWidth - SplitterDistance : ClientSize.Width - SplitterWidth - SplitterDistance;
                // -1 marks "no fixed panel", which Collapsed treats as collapsed.
                return -1;
            }
            set
            {
                if (FixedPanel == FixedPanel.Panel1)
                {
                    // Clearing the minimum lets SplitterDistance reach 0; this goes through the
                    // hiding Panel1MinSize property, so during initialization it only replaces the
                    // buffered value.
                    Panel1MinSize = 0;
                    SplitterDistance = value;
                }
                else if (this.FixedPanel == FixedPanel.Panel2)
                {
                    Panel2MinSize = 0;
                    // Example: Horizontal, client height 400, splitter width 4, value 100 gives
                    // SplitterDistance 296, leaving 400 - 4 - 296 = 100 for Panel2.
                    SplitterDistance = this.Orientation == Orientation.Horizontal ? ClientSize.Height - SplitterWidth - value : ClientSize.Width - SplitterWidth - value;
                }
                else
                    throw new NotSupportedException("No fixed panel.");
            }
        }

        [DefaultValue(BorderPanels.None)]
        public BorderPanels BorderPanels
        {
            get { return _borderPanels; }
            set
            {
                // The 1-pixel padding keeps child controls inside the border that Panel_Paint
                // draws on the edge of that panel.
                if (value != _borderPanels)
                {
                    _borderPanels = value;
                    switch (value)
                    {
                        case BorderPanels.None:
                            this.Panel1.Padding = this.Panel2.Padding = Padding.Empty;
                            break;
                        case BorderPanels.Panel1:
                            Panel1.Padding = new Padding(1);
                            Panel2.Padding = Padding.Empty;
                            break;
                        case BorderPanels.Panel2:
                            Panel1.Padding = Padding.Empty;
                            Panel2.Padding = new Padding(1);
                            break;
                        case BorderPanels.Both:
                            Panel1.Padding = Panel2.Padding = new Padding(1);
                            break;
                    }
                    Invalidate();
                }
            }
        }

        [Browsable(false)]
        public Office2007Renderer Renderer
        {
            get
            {
                // The main form is looked up on every read, and DefaultRenderer is used when there
                // is no main form or it has no renderer.
                var main = D2HMainForm.FindMainForm();
                return (main != null && main.Renderer != null)
                    ? main.Renderer
                    : Office2007Renderer.DefaultRenderer;
            }
        }

        public new int Panel1MinSize
        {
            // While initializing, reads return the buffered value rather than the base control's.
            get { return _initializing ? _pane1MinSize : base.Panel1MinSize; }
            set
            {
                if (_initializing)
                {
                    _pane1MinSize = value;
                    _pane1MinSizeSet = true;
                }
                else
                    base.Panel1MinSize = value;
            }
        }

        public new int Panel2MinSize
        {
            get { return _initializing ? _pane2MinSize : base.Panel2MinSize; }
            set
            {
                if (_initializing)
                {
                    _pane2MinSize = value;
                    _pane2MinSizeSet = true;
                }
                else
                    base.Panel2MinSize = value;
            }
        }

        private void SmartSplitContainer_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            // Shows the split cursor while dragging; SplitterMoved puts back the default cursor.
            this.Cursor = Orientation == Orientation.Horizontal ? Cursors.HSplit : Cursors.VSplit;
        }

        private void SmartSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                _initialDistance = SplitterDistance;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // An unchanged distance means a click rather than a drag, so the collapsed state
            // flips; design mode is excluded so clicks in the designer don't collapse the panel.
            if (!DesignMode && e.Button == MouseButtons.Left && SplitterDistance == _initialDistance)
                Collapsed = !Collapsed;   // change collapsed status
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Draws outside a paint event through a temporary Graphics, which the using block
            // disposes.
            if (_showGrip)
                using (var g = CreateGraphics())
                    PaintGrip(g);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_showGrip)
            {
                var g = e.Graphics;
                PaintGrip(g);
            }

            // If the container itself holds focus it passes focus to a panel: Panel2 when Panel1
            // is fixed, otherwise Panel1.
            if (Focused)
            {
                if (this.FixedPanel == FixedPanel.Panel1)
                    Panel2.Focus();
                else
                    Panel1.Focus();
            }

            base.OnPaint(e);
        }

        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            if (_borderPanels == BorderPanels.Both ||
                (_borderPanels == DocToHelpUI.BorderPanels.Panel1 && sender.Equals(Panel1)) ||
                (_borderPanels == DocToHelpUI.BorderPanels.Panel2 && sender.Equals(Panel2)))
            {
                var panel = (SplitterPanel)sender;
                panel.Padding = new Padding(1);
                var r = panel.ClientRectangle;
                // A one-pixel pen draws the right and bottom edges at X+Width and Y+Height, so
                // shrinking by one keeps them inside: a 200x100 client area gives edges at 199 and
                // 99.
                r.Width--;
                r.Height--;
                e.Graphics.DrawRectangle(this.Renderer.GetBorderPen(), r);
            }
        }

        private void PaintGrip(Graphics g)
        {
            var r = this.SplitterRectangle;
            // Nothing is drawn when the splitter rectangle is empty.
            if (r.Width > 0 && r.Height > 0)
            {
                var padding = Panel1.Padding;
                // The grip is shortened by Panel1's top and bottom padding so it lines up inside
                // any border.
                r.Y += padding.Top;
                r.Height -= padding.Top + padding.Bottom;
                bool vertical = this.Orientation == Orientation.Horizontal;
                this.Renderer.RenderNavigationGrip(g, r, vertical, true);
            }
        }
        #region ISupportInitialize Members

        void ISupportInitialize.BeginInit()
        {
            _initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            // The flag must be cleared before the reassignments below; otherwise they would only
            // be buffered again instead of reaching the base properties.
            _initializing = false;
            if (_pane1MinSizeSet)
                this.Panel1MinSize = _pane1MinSize;
            if (_pane2MinSizeSet)
                this.Panel2MinSize = _pane2MinSize;
        }
        #endregion

        /// <summary>
        /// Splitter distance captured at the last left mouse-down, compared on mouse-up.
        /// </summary>
        private int _initialDistance = 0;
        /// <summary>
        /// Fixed-panel size before the last collapse; 0 or less means none is stored and Collapsed
        /// falls back to a fifth of the client size.
        /// </summary>
        private int _oldSize = 0;
        private bool _showGrip = false;
        private BorderPanels _borderPanels = BorderPanels.None;
        private bool _initializing = false;
        private int _pane1MinSize = 0;
        private int _pane2MinSize = 0;
        /// <summary>
        /// Separates "set to 0" from "never set", so EndInit only applies values that were actually
        /// assigned.
        /// </summary>
        private bool _pane1MinSizeSet = false;
        private bool _pane2MinSizeSet = false;
    }
}
