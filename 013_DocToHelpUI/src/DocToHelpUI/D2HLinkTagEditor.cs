/*
 * A panel that stacks a toolbar over a link tag view and sends add, rename and remove actions to
 * that view. The actions come from the toolbar buttons or from the Insert, F2 and Delete keys. The
 * constructor calls the virtual CreateView before anything else, so a subclass can supply its own
 * view type. The derived editor does this and re-exposes the view with its narrower type. The
 * rename and remove buttons start disabled and then follow the view's selection on every
 * AfterSelect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DocToHelpUI.Properties;
using C1.DocToHelp;

namespace DocToHelpUI
{
    /// <summary>
    /// Implements a panel that displays a <see cref="D2HLinkTagView"/> and 
    /// behaves like a link tag editor.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class D2HLinkTagEditor : Panel
    {
        /// <summary>
        /// Protected so the derived editor's CreateView can assign it; it is set at the very start
        /// of the constructor.
        /// </summary>
        protected D2HLinkTagView _view;
        private ToolStrip _toolStrip;
        private ToolStripButton _addButton;
        private ToolStripButton _modifyButton;
        private ToolStripButton _deleteButton;

        public D2HLinkTagEditor()
        {
            // Must come first, because every later step that configures _view would throw a
            // NullReferenceException if the field were still null.
            CreateView();

            _toolStrip = new ToolStrip();
            _addButton = new ToolStripButton();
            _modifyButton = new ToolStripButton();
            _deleteButton = new ToolStripButton();
            // Layout stays suspended while items and docking are set up and is resumed at the end,
            // so the controls lay out once instead of after each change.
            _toolStrip.SuspendLayout();
            this.SuspendLayout();

            _toolStrip.Items.AddRange(
                new ToolStripItem[] 
                { 
                    _addButton,
                    new ToolStripSeparator(), 
                    _modifyButton,
                    _deleteButton
                }
            );

            //
            // toolstrip
            //
            _toolStrip.Dock = DockStyle.Top;
            _toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            _toolStrip.Renderer = new ToolStripProfessionalRenderer() 
            {
                RoundedEdges = false
            };

            //
            // Add button
            //
            _addButton.Text = Resources.sAddNewLinkTag;
            _addButton.Image = Resources.newlinktag_16x16;
            _addButton.Click += new EventHandler(AddItem);

            //
            // Modify button
            //
            _modifyButton.Enabled = false;
            _modifyButton.Text = Resources.sRenameLinkTag;
            _modifyButton.Image = Resources.Modify;
            // Only the icon is drawn, but Text still feeds the button's automatic tooltip.
            _modifyButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _modifyButton.Click += new EventHandler(ModifyItem);

            //
            // Delete button
            //
            _deleteButton.Enabled = false;
            _deleteButton.Text = Resources.sRemoveLinkTag;
            _deleteButton.Image = Resources.Remove;
            _deleteButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _deleteButton.Click += new EventHandler(DeleteItem);

            //
            // view
            _view.Dock = DockStyle.Fill;
            _view.TreeViewNodeSorter = null;
            _view.BorderStyle = BorderStyle.None;
            _view.KeyDown += new KeyEventHandler(_view_KeyDown);
            _view.AfterSelect += new TreeViewEventHandler(_view_AfterSelect);

            // The add order matters for docking: WinForms docks the last-added control first. The
            // toolstrip, added second, claims the top edge, and the Fill view takes what remains
            // below it.
            this.Controls.Add(_view);
            this.Controls.Add(_toolStrip);

            _toolStrip.ResumeLayout(false);
            _toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        public D2HLinkTagView View
        {
            get 
            { 
                return _view; 
            }
        }

        public ToolStrip ToolStrip
        {
            get 
            { 
                return _toolStrip; 
            }
        }

        /// <summary>
        /// Width is the larger of the view's width and the toolbar's width, where the toolbar's
        /// width is the panel and toolbar horizontal padding plus each item's width and horizontal
        /// margin. Height is the view's height plus panel padding, toolbar margin and height, and
        /// the view margin. For example, a 200x150 view, 120 pixels of items, a 25-pixel toolbar
        /// and no padding or margins give 200x175.
        /// </summary>
        public System.Drawing.Size MeasureContent()
        {
            System.Drawing.Size sz = _view.MeasureContent();

            int width = Padding.Horizontal + _toolStrip.Padding.Horizontal;
            foreach (ToolStripItem item in _toolStrip.Items)
                width += item.Margin.Horizontal + item.Width;

            sz.Width = Math.Max(sz.Width, width);
            sz.Height += Padding.Vertical + _toolStrip.Margin.Vertical + _toolStrip.Height + _view.Margin.Vertical;

            return sz;
        }

        protected virtual void CreateView()
        {
            _view = new D2HLinkTagView();
        }

        private void AddItem(object sender, EventArgs e)
        {
            _view.AddNew();
        }

        private void ModifyItem(object sender, EventArgs e)
        {
            // Does nothing when no node is selected, which covers F2 pressed with no selection.
            if (_view.SelectedNode != null)
                _view.BeginEdit(_view.SelectedNode);
        }

        private void DeleteItem(object sender, EventArgs e)
        {
            if (_view.SelectedNode != null)
            {
                // Removes by the node's text rather than by the node itself. Focus then returns to
                // the view so the Insert, F2 and Delete shortcuts keep working after a toolbar
                // click.
                _view.Remove(_view.SelectedNode.Text);
                _view.Focus();
            }
        }

        private void _view_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A null selection disables both buttons together.
            bool enabled = _view.SelectedNode != null;

            _modifyButton.Enabled = enabled;
            _deleteButton.Enabled = enabled;
        }

        private void _view_KeyDown(object sender, KeyEventArgs e)
        {
            // Only unmodified keys are handled, so combinations such as Shift+Delete or
            // Ctrl+Insert pass through untouched.
            if (e.Modifiers == 0)
            {
                switch (e.KeyCode)
                {
                    case Keys.Insert:
                        AddItem(sender, e);
                        break;

                    case Keys.F2:
                        ModifyItem(sender, e);
                        break;

                    case Keys.Delete:
                        DeleteItem(sender, e);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Implements a panel that displays a <see cref="D2HmlLinkTagView"/> and 
    /// behaves like a link tag editor.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class D2HmlLinkTagEditor : D2HLinkTagEditor
    {
        public D2HmlLinkTagEditor()
            : base()
        {
        }

        /// <summary>
        /// Hides the base property with `new` rather than overriding it, so the narrower type is
        /// only seen through a D2HmlLinkTagEditor reference. The cast succeeds because this class's
        /// CreateView assigns a D2HmlLinkTagView.
        /// </summary>
        public new D2HmlLinkTagView View
        {
            get 
            { 
                return _view as D2HmlLinkTagView; 
            }
        }

        /// <summary>
        /// Runs from inside the base constructor, before this class's constructor body.
        /// </summary>
        protected override void CreateView()
        {
            _view = new D2HmlLinkTagView();
        }
    }
}
