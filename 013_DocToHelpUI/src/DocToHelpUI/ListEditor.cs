/*
 * A panel that pairs a one-column list view with Add, Modify and Delete buttons so users can edit
 * a list of text entries in place. The same three commands also run from the Insert, F2 and Delete
 * keys, and each one starts an in-place label edit or removes an item. Hosts fill the list with
 * LoadItem and read it back with GetItems. They can handle BeforeAddItem to preset a new item, and
 * AfterEditItem to change or reject edited text before it is stored. Modify and Delete are enabled
 * while the list has a selection, and the list view is resized to sit above the tool strip.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
    /// <summary />
    [ToolboxItem(false)]
    public class ListEditor : Panel
    {
        /// <summary>
        /// Backs the KeyDown event that hides the panel's own. Handlers get the list view's key
        /// presses, which _listView_KeyDown forwards with the panel as the sender.
        /// </summary>
        private KeyEventHandler KeyDownEvent;
        private ItemAddEventHandler BeforeAddItemEvent;
        private ItemEditEventHandler AfterEditItemEvent;
        protected ListView _listView;
        // fixed controls
        private ToolStrip _toolStrip;
        private ToolStripButton _modifyButton;
        private ToolStripButton _deleteButton;

        /// <summary />
        public new event KeyEventHandler KeyDown
        {
            add { KeyDownEvent = (KeyEventHandler)Delegate.Combine(KeyDownEvent, value); }
            remove { KeyDownEvent = (KeyEventHandler)Delegate.Remove(KeyDownEvent, value); }
        }

        /// <summary />
        public event ItemAddEventHandler BeforeAddItem
        {
            add { BeforeAddItemEvent = (ItemAddEventHandler)Delegate.Combine(BeforeAddItemEvent, value); }
            remove { BeforeAddItemEvent = (ItemAddEventHandler)Delegate.Remove(BeforeAddItemEvent, value); }
        }

        /// <summary />
        public event ItemEditEventHandler AfterEditItem
        {
            add { AfterEditItemEvent = (ItemEditEventHandler)Delegate.Combine(AfterEditItemEvent, value); }
            remove { AfterEditItemEvent = (ItemEditEventHandler)Delegate.Remove(AfterEditItemEvent, value); }
        }


        // ------------------------------------------------------------------------------------------------------
        // ctor

        public ListEditor()
        {
            // fixed controls

            _listView = new ListView();
            // In-place label editing is the only way text is entered or changed;
            // _listView_AfterLabelEdit decides what text is finally kept.
            _listView.LabelEdit = true;
            _listView.View = View.Details;
            _listView.Dock = DockStyle.Top;
            _listView.FullRowSelect = true;
            _listView.ShowItemToolTips = true;
            // Ascending sort reorders items as they are added, so an item's index does not reflect
            // insertion order.
            _listView.Sorting = SortOrder.Ascending;
            _listView.BorderStyle = BorderStyle.None;
            // There is one column and its header is hidden, so Details view looks like a plain
            // list; _listView_ClientSizeChanged stretches the column to the full width.
            _listView.Columns.Add(new ColumnHeader());
            _listView.HeaderStyle = ColumnHeaderStyle.None;
            _listView.KeyDown += new KeyEventHandler(_listView_KeyDown);
            _listView.ClientSizeChanged += new EventHandler(_listView_ClientSizeChanged);
            _listView.AfterLabelEdit += new LabelEditEventHandler(_listView_AfterLabelEdit);
            _listView.SelectedIndexChanged += new EventHandler(_listView_SelectedIndexChanged);
            Controls.Add(_listView);

            _toolStrip = new ToolStrip();
            // The strip is docked at the bottom while the list view is docked at the top, and
            // OnClientSizeChanged sets the list's height to fill the space between them.
            _toolStrip.Dock = DockStyle.Bottom;
            _toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            ToolStripProfessionalRenderer renderer = new ToolStripProfessionalRenderer();
            renderer.RoundedEdges = false;
            _toolStrip.Renderer = renderer;
            ToolStripButton addButton = new ToolStripButton();
            addButton.Text = Properties.Resources.sAdd;
            addButton.Image = Properties.Resources.Add;
            addButton.Click += new EventHandler(AddItem);
            _toolStrip.Items.Add(addButton);

            _modifyButton = new ToolStripButton();
            // Modify and Delete start disabled because nothing is selected yet.
            _modifyButton.Enabled = false;
            _modifyButton.Text = Properties.Resources.sModify;
            _modifyButton.Image = Properties.Resources.Modify;
            _modifyButton.Click += new EventHandler(ModifyItem);
            _toolStrip.Items.Add(_modifyButton);

            _deleteButton = new ToolStripButton();
            _deleteButton.Enabled = false;
            _deleteButton.Text = Properties.Resources.sDelete;
            _deleteButton.Image = Properties.Resources.Remove;
            _deleteButton.Click += new EventHandler(DeleteItem);
            _toolStrip.Items.Add(_deleteButton);
            Controls.Add(_toolStrip);
        }


        // ------------------------------------------------------------------------------------------------------
        // operations

        public ImageList ImageList
        {
            get { return _listView.SmallImageList; }
            set { _listView.SmallImageList = value; }
        }

        /// <summary />
        public void ClearItems()
        {
            _listView.Items.Clear();
            // The selection handler is called directly so the buttons are disabled once the list
            // is empty.
            _listView_SelectedIndexChanged(this, new EventArgs());
            
        }

        /// <summary />
        public void LoadItem(string text)
        {
            // The tooltip repeats the text so entries cut off by the column width can still be
            // read in full.
            _listView.Items.Add(text).ToolTipText = text;
        }

        public void LoadItem(string text, string imageKey)
        {
            _listView.Items.Add(text, imageKey).ToolTipText = text;
        }

        /// <summary />
        public StringCollection GetItems()
        {
            StringCollection iList = new StringCollection();
            foreach (ListViewItem item in _listView.Items)
            {
                iList.Add(item.Text);
            }
            return iList;
        }

        /// <summary />
        public bool ContainsItem(string text)
        {
            foreach (ListViewItem item in _listView.Items)
            {
                // The comparison ignores case, so "Foo" matches an item "foo".
                if (String.Compare(item.Text, text, true) == 0) { return true; }
            }
            return false;
        }

        /// <summary />
        public void SelectFirstItem()
        {
            if (_listView.Items.Count > 0) { _listView.Items[0].Selected = true; }
        }


        // ------------------------------------------------------------------------------------------------------
        // properties

        /// <summary />
        public int ClientWidth
        {
            get { return ClientSize.Width; }
            set
            {
                int h = ClientSize.Height;
                // Width is clamped to just past the Delete button's right edge so all three
                // buttons stay visible. For example, if that edge is at 150 and the requested
                // width is 100, the width becomes 151. Height is kept.
                int w = _deleteButton.Bounds.Right + 1;
                ClientSize = new Size(value > w ? value : w, h);
            }
        }

        /// <summary />
        public new Font Font
        {
            // Font and the two colours apply only to the list view; the tool strip keeps its own
            // look.
            get { return _listView.Font; }
            set { _listView.Font = value; }
        }

        /// <summary />
        public new Color BackColor
        {
            get { return _listView.BackColor; }
            set { _listView.BackColor = value; }
        }

        /// <summary />
        public new Color ForeColor
        {
            get { return _listView.ForeColor; }
            set { _listView.ForeColor = value; }
        }


        // ------------------------------------------------------------------------------------------------------
        // overrides

        /// <summary />
        protected override void OnClientSizeChanged(EventArgs e)
        {
            // The list ends where the tool strip begins, so the strip never covers the last rows.
            _listView.Height = _toolStrip.Top;
            base.OnClientSizeChanged(e);
        }


        // ------------------------------------------------------------------------------------------------------
        // callbacks

        /// <summary />
        private void _listView_SelectedIndexChanged(object sender, EventArgs e)
        {
             // True when at least one item is selected.
             bool b = !(_listView.SelectedItems.Count == 0);
             _modifyButton.Enabled = b;
            _deleteButton.Enabled = b;
        }

        /// <summary />
        private void _listView_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcuts fire only without modifier keys, so Shift+Delete or Ctrl+Insert are not
            // treated as commands. The key is forwarded to KeyDown subscribers in every case.
            if (e.Modifiers == Keys.None)
            {
                switch (e.KeyCode)
                {
                    case Keys.Insert: AddItem(sender, e); break;
                    case Keys.Delete: DeleteItem(sender, e); break;
                    case Keys.F2: ModifyItem(sender, e); break;
                }
            }
            if (KeyDownEvent != null) { KeyDownEvent(this, e); }
        }

        /// <summary />
        private void _listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Label is null when the user cancelled the edit or left the text unchanged, so
            // nothing is stored.
            if (e.Label == null) return;
            ListViewItem item = _listView.Items[e.Item];
            // A change of case only is accepted without raising AfterEditItem. The control's own
            // edit is not cancelled here, so renaming "foo" to "Foo" is stored as typed.
            if (String.Compare(item.Text, e.Label, true) == 0)
            {
                item.ToolTipText = e.Label;
                return;
            }
            // Handlers may set CancelEdit to keep the old text, or set Text to store something
            // other than what was typed.
            ItemEditEventArgs ieea = new ItemEditEventArgs(e.Item, e.Label);
            if (AfterEditItemEvent != null)
            {
                AfterEditItemEvent(this, ieea);
            }
            if (!ieea.CancelEdit)
            {
                item.Text = ieea.Text;
                item.ToolTipText = ieea.Text;
            }
            // The control's own commit is always cancelled because the text was already assigned
            // above or rejected. Letting it commit would overwrite item.Text with e.Label and
            // discard a handler's replacement.
            e.CancelEdit = true;

        }

        /// <summary />
        private void _listView_ClientSizeChanged(object sender, EventArgs e)
        {
            _listView.Columns[0].Width = _listView.ClientSize.Width;
        }

        /// <summary />
        private void AddItem(object sender, EventArgs e)
        {
            // The new item starts with empty text, and BeforeAddItem handlers can fill in its text
            // or image before it is inserted.
            ListViewItem item = new ListViewItem();
            if (BeforeAddItemEvent != null)
            {
                BeforeAddItemEvent(this, new ItemAddEventArgs(item));
            }
            item.ToolTipText = item.Text;
            // After insertion the item is selected and put into edit mode, so its final text
            // passes through _listView_AfterLabelEdit like any other edit.
            _listView.Items.Add(item);
            item.Selected = true;
            item.BeginEdit();
        }

        /// <summary />
        private void ModifyItem(object sender, EventArgs e)
        {
            if (_listView.SelectedItems.Count == 0) return;
            // Only the first selected item is edited, even when several are selected.
            _listView.SelectedItems[0].BeginEdit();
        }

        /// <summary />
        private void DeleteItem(object sender, EventArgs e)
        {
            if (_listView.SelectedItems.Count == 0) return;
            ListViewItem item = _listView.SelectedItems[0];
            // After removal, the item now at the same index is selected, or the new last item if
            // the removed one was last. With 5 items, deleting index 1 selects index 1, which is
            // the next item moved up. Deleting index 4 selects index 3. Deleting the only item
            // selects nothing.
            int i = item.Index;
            item.Remove();
            int j = _listView.Items.Count - 1;
            if (j >= 0) _listView.Items[j > i ? i : j].Selected = true;
        }
    }

    /// <summary />
    public class ItemAddEventArgs : EventArgs
    {
        /// <summary>
        /// This is the new item before it is inserted; handlers change it directly rather than
        /// returning a value.
        /// </summary>
        private ListViewItem _item;

        public ItemAddEventArgs(ListViewItem item)
        {
            _item = item;
        }

        /// <summary />
        public ListViewItem Item
        {
            get { return _item; }
        }
    }

    /// <summary />
    public class ItemEditEventArgs : LabelEditEventArgs
    {
        private string _text = string.Empty;

        /// <summary />
        public ItemEditEventArgs(int item, string label)
            : base(item, label)
        {
            // Text starts as the typed label; a handler that overwrites it changes what
            // _listView_AfterLabelEdit stores.
            _text = label;
        }

        /// <summary />
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
    }

}
