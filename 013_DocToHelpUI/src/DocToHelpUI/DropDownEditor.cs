using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace DocToHelpUI
{
    /// <summary>
    /// Drop-down editor control.
    /// </summary>
    [ToolboxItem(false)]
    public class DropDownEditor : ComboBox
    {
        DropDownForm        _form;

        // drop-down dialog
        private class DropDownForm : Form
        {
            DropDownEditor      _owner;
            bool _cancel;
            Control _ctl;

            public DropDownForm(DropDownEditor owner)
            {
                // initialize
                _owner = owner;
                ShowInTaskbar = false;
                KeyPreview = true;
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
            }

            // position the form before showing it
            public new void Show()
            {
                // nothing to drop down until an editor control is assigned
                if (_ctl == null)
                {
                    _owner.DroppedDown = false;
                    return;
                }

                // position control
                UpdateFormBounds();

                // show it
                _owner.DroppedDown = false;
                // Reset on every show so a cancel from the previous opening does not discard this
                // edit.
                _cancel = false;
                base.Show();
            }
            public Control Control
            {
                get { return _ctl; }
                set
                {
                    // replace existing control
                    if (_ctl != null)
                    {
                        // Unhook the old editor so it no longer closes this form after being
                        // replaced.
                        _ctl.VisibleChanged -= _ctl_VisibleChanged;
                    }
                    // The form holds exactly one child, the current editor.
                    Controls.Clear();
                    _ctl = value;
                    if (_ctl != null)
                    {
                        _ctl.VisibleChanged += _ctl_VisibleChanged;
                        Controls.Add(_ctl);
                    }
                }
            }
            void UpdateFormBounds()
            {
                // make sure control is visible
                _ctl.Visible = true;

                // and size form
                Size = _ctl.Size;

                // align to bottom-right of combo
                var pt = new Point(_owner.Width - _ctl.Width, _owner.Height);
                pt = _owner.PointToScreen(pt);

                // fit in screen
                Rectangle rc = Screen.FromControl(_owner).Bounds;
                if (pt.Y + Height > rc.Bottom)
                {
                    // Not enough room below the combo, so flip above it: the form's bottom edge
                    // meets the combo's top, right edges still aligned. Clamped to the screen top
                    // when it fits neither way.
                    pt = new Point(_owner.Width - _ctl.Width, -Height);
                    pt = _owner.PointToScreen(pt);
                    if (pt.Y < rc.Top)
                    {
                        pt.Y = rc.Top;
                    }
                }
                // Shift left so the right edge stays on screen; if the form is wider than the
                // screen, its left edge is pinned to the screen's left instead.
                if (pt.X + Width > rc.Right)
                {
                    pt.X = rc.Right - Width;
                    if (pt.X < rc.Left)
                    {
                        pt.X = rc.Left;
                    }
                }

                // move into place
                Location = pt;
            }
            protected override bool ProcessDialogKey(Keys keyData)
            {
                // alt-f4: cancel editing
                if ((keyData & (Keys.Control | Keys.Alt)) != Keys.None &&
                    (keyData & Keys.KeyCode) == Keys.F4)
                {
                    _cancel = true;
                    Hide();
                    return true;
                }

                // unexpected: process normally
                return base.ProcessDialogKey(keyData);
            }
            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                switch (e.KeyChar)
                {
                    case '\r':  // ENTER -> accept and close
                        Hide();
                        break;
                    case (char)27:  // ESCAPE -> cancel
                        _cancel = true;
                        Hide();
                        break;
                }
                base.OnKeyPress(e);
            }
            protected override void OnDeactivate(EventArgs e)
            {
                // Deactivation is the only place text is copied back, so Enter, clicking elsewhere
                // and the editor hiding itself all commit; only Escape and Ctrl/Alt+F4 set the
                // cancel flag and skip the copy.
                if (!_cancel)
                {
                    // Assumes an editor is attached; with no control this throws when the form
                    // loses focus.
                    _owner.Text = _ctl.Text;
                }
                base.OnDeactivate(e);
                Hide();
                _owner.DroppedDown = false;
            }
            void _ctl_VisibleChanged(object sender, EventArgs e)
            {
                // Lets the editor close the pop-up by hiding itself; the form-visible check
                // ignores changes made while the form is already hidden, including the one caused
                // by UpdateFormBounds.
                if (Visible && !_ctl.Visible)
                {
                    Hide();
                }
            }
        }
        public DropDownEditor(Control control)
        {
            // create drop-down form
            _form = new DropDownForm(this);
            _form.Font = C1.Util.UIUtils.GetDefaultFont();
            _form.Deactivate += _form_Deactivate;

            // initialize control
            _form.Control = control;

            // disable context menu
            ContextMenu = new ContextMenu();

            // variable height items
            DrawMode = DrawMode.OwnerDrawVariable;
            // A one-pixel list keeps the native drop-down from showing anything visible; the
            // pop-up form stands in for it.
            DropDownHeight = 1;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownEditor"/> class.
        /// </summary>
        public DropDownEditor()
            : this(null)
        {
        }

        #region Public members
        /// <summary>
        /// Gets or sets the <see cref="Control"/> that is used as
        /// the drop-down editor.
        /// </summary>
        public Control Control
        {
            get { return _form.Control; }
            set
            {
                _form.Control = value;
                // Keeps the combo's text in step with the newly assigned editor; null clears it.
                Text = value == null ? string.Empty : value.Text;
            }
        }
        /// <summary>
        /// Occurs just before the drop-down becomes visible,
        /// allowing the application to change the drop-down's contents.
        /// </summary>
        public event EventHandler BeforeDropDown;
        #endregion

        #region Base class overrides
        /// <summary>
        /// Disposes the drop-down form before the base class is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_form != null)
            {
                try
                {
                    // A form whose handle was never created is not disposed here; disposal errors
                    // are ignored so the base class still disposes.
                    if (_form.Created)
                    {
                        _form.Dispose();
                    }
                }
                catch
                {
                }
                _form = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handle drop-down keys to re-activate form when alt-down arrow pressed.
        /// Also block all other keys except Home, End, Left and Right.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Typing is blocked: only Home, End, Left and Right reach the base class; Alt+Down and
            // F4 open the pop-up form instead of the native list.
            switch (e.KeyCode)
            {
                case Keys.Down:
                    if (e.Modifiers == Keys.Alt)
                    {
                        OnDropDown(EventArgs.Empty);
                    }
                    e.Handled = true;
                    break;
                case Keys.F4:
                    OnDropDown(EventArgs.Empty);
                    e.Handled = true;
                    break;
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Right:
                    break;
                default:
                    e.Handled = true;
                    break;
            }
            base.OnKeyDown(e);
        }
        /// <summary>
        /// Blocks characters/text editor keyboard commands.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            //HANDLED
            e.Handled = true;
            // Marked handled first so no character reaches the edit portion of the combo.
            base.OnKeyPress(e);
        }
        /// <summary>
        /// avoid reopening the dropdown form when clicking the toggle button while it is visible
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A click while open only closes, so the toggle button does not reopen the form it
            // just dismissed.
            if (DroppedDown)
            {
                DroppedDown = false;
            }
            else
            {
                base.OnMouseDown(e);
            }
        }
        /// <summary>
        /// Raises the <see cref="ComboBox.DropDown"/> event.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            if (BeforeDropDown != null)
            {
                BeforeDropDown(this, e);
            }
            // BeforeDropDown runs first so handlers can swap or fill the editor before it is sized
            // and placed.
            _form.Show();
            base.OnDropDown(e);
        }
        /// <summary>
        /// Method disabled to prevent standard drop-down window from opening.
        /// </summary>
        protected override void OnDropDownClosed(EventArgs e)
        {
            // disable close methods from base class
        }
        /// <summary>
        /// Notify subclasses when the drop down form is deactivated.
        /// </summary>
        protected virtual void OnDropDownDeactivate(EventArgs e)
        {
            // Closed is raised here, when the pop-up loses focus, because the overridden
            // OnDropDownClosed suppresses it.
            base.OnDropDownClosed(e);

            // re-activate the topmost form so it keeps the focus
            // after the drop-down form closes
            FindForm().Activate();
        }
        #endregion

        #region Privats
        void _form_Deactivate(object sender, EventArgs e)
        {
            OnDropDownDeactivate(e);
        }
        #endregion
    }
}
