/*
 * Implements a navigation pane: a panel with a header label at the top, a vertical tool strip of
 * item buttons at the bottom, and one visible item panel filling the space between.
 * NavigationPaneItemCollection keeps the item list, adds each item's panel to the pane's controls
 * and its button to the tool strip, and calls ItemsChanged after changes so the selection stays on
 * a member. Selecting an item by property, index or button click runs OnSelectedItemChanged, which
 * shows that item, hides and unchecks the rest, and copies its header texts into the labels. The
 * designer makes the tool strip area clickable at design time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design;
using C1.Util;

namespace DocToHelpUI
{
	[Designer(typeof(NavigationPaneDesigner))]
	[ToolboxItem(false)]
	public class NavigationPane : Panel
	{
		/// <summary>
		/// Null when nothing is selected; otherwise always a member of Items, as the SelectedItem
		/// setter enforces.
		/// </summary>
		private	NavigationPaneItem		_selected;
		private NavigationPaneItemCollection _items;
		private Label				    _label;
		/// <summary>
		/// Never added to Controls; its text is drawn inside _label by the renderer, so changes to
		/// it repaint _label.
		/// </summary>
		private Label					_labelRight;
		private ToolStrip               _toolStrip;

		public event EventHandler		SelectedItemChanged;
		public event EventHandler		ItemClicked;

		public NavigationPane()
		{
			_items = new NavigationPaneItemCollection(this);

			_label = new Label();
			_label.Dock = DockStyle.Top;
			_label.Padding = new Padding(3, 1, 3, 1);
			_label.Text = "Label";
			_label.Font = new Font(Font.Name, 12, FontStyle.Bold);
			_label.Paint += new PaintEventHandler(_label_Paint);

			_labelRight = new Label();
			_labelRight.Text = "";
			_labelRight.Font = new Font(Font.Name, 10, FontStyle.Regular);
			_labelRight.TextChanged += new EventHandler(_labelRight_TextChanged);
			_labelRight.FontChanged += new EventHandler(_labelRight_TextChanged);

			Controls.Add(_label);

			_toolStrip = new ToolStrip();
			_toolStrip.Dock = DockStyle.Bottom;
			_toolStrip.Font = new Font("Tahoma", 8.5f, FontStyle.Bold);
			// The renderer is read once here, while OnPaint and the label paint query Renderer
			// each time.
			_toolStrip.Renderer = Renderer;
			_toolStrip.AutoSize = true;
			_toolStrip.GripMargin = Padding.Empty;
			_toolStrip.ImageScalingSize = new Size(24, 24);
			_toolStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			_toolStrip.Padding = Padding.Empty;
			_toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(_toolStrip_ItemClicked);
			Controls.Add(_toolStrip);
			Padding = new Padding(1);
		}

		public Font FontHeader
		{
			get 
			{
				return Label.Font; 
			}
			set 
			{
				Label.Font = value;
				// Example: a font 19 pixels high plus the label's top and bottom padding of 1
				// gives a header 21 pixels high.
				Label.Height = value.Height + Label.Padding.Top + Label.Padding.Bottom;
			}
		}

		public Font FontRightHeader
		{
			get
			{
				return LabelRight.Font;
			}
			set
			{
				LabelRight.Font = value;
			}
		}

		public Font FontButtons
		{
			get
			{
				return ToolStrip.Font;
			}
			set
			{
				ToolStrip.Font = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavigationPaneItemCollection Items
		{
			get { return _items;}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NavigationPaneItem SelectedItem
		{
			get
			{
				return _selected;
			}
			set 
			{
				// Assigning the current item does nothing; a non-null item outside Items throws,
				// and null clears the selection.
				if (_selected != value)
				{
					if (value != null && Items.IndexOf(value) < 0)
						throw new ArgumentException("page is not a member of the tab");
					_selected = value;
					OnSelectedItemChanged(EventArgs.Empty);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get
			{
				return Items.IndexOf(_selected);
			}
			set 
			{
				// A negative index clears the selection; an index past the end throws from the
				// collection indexer.
				SelectedItem = value > -1 ? Items[value] : null; 
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolStrip ToolStrip
		{
			get 
			{ 
				return _toolStrip;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control Label
		{
			get 
			{ 
				return _label;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control LabelRight
		{
			get
			{
				return _labelRight;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ControlCollection Controls
		{
			get
			{
				return base.Controls;
			}
		}

		[Browsable(false)]
		public Office2007Renderer Renderer
		{
			get
			{
				D2HMainForm frm = D2HMainForm.FindMainForm();
				// With no main form or no renderer on it, the default renderer is used.
				if (frm == null || frm.Renderer == null)
					return Office2007Renderer.DefaultRenderer;
				return frm.Renderer;
			}
		}

		protected virtual void OnSelectedItemChanged(EventArgs e)
		{
			NavigationPaneItem newItem = SelectedItem;
			if (newItem != null)
			{
				// The new item is docked into the pane and takes the size of the visible item, the
				// last one if several are visible.
				newItem.Dock = DockStyle.Fill;
				newItem.Parent = this;
				foreach (NavigationPaneItem item in Items)
				{
					if (item.Visible)
						newItem.Size = item.Size;
				}
				newItem.Visible = true;
				newItem.Button.Checked = true;
			}
			// Every other item is hidden and unchecked; with a null selection this hides all
			// items.
			foreach (NavigationPaneItem item in Items)
			{
				if (item != newItem)
				{
					item.Visible = false;
					item.Button.Checked = false;
				}
			}
			 // ParentText falls back to the item's Text, so the header shows the button caption
			 // unless a parent text is set.
			 Label.Text = newItem != null ? newItem.ParentText : string.Empty;
			_labelRight.Text = newItem != null ? newItem.ParentRightText : string.Empty;
			if (SelectedItemChanged != null)
				SelectedItemChanged(this, e);
		}

		protected virtual void OnItemClicked(EventArgs e)
		{
			if (ItemClicked != null)
				ItemClicked(this, e);
		}

		internal void ItemsChanged()
		{
			// If nothing is selected or the selection left the list, the first item is selected,
			// or null when Items is empty.
			if (SelectedItem == null || Items.IndexOf(SelectedItem) < 0)
				SelectedItem = Items.Count > 0 ? Items[0] : null;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Re-shows the selected item if it is hidden when the pane itself becomes visible.
			if (Visible && SelectedItem != null && !SelectedItem.Visible)
				SelectedItem.Visible = true;
			base.OnVisibleChanged(e);
		}

		private void _label_Paint(object sender, PaintEventArgs e)
		{
			Renderer.RenderNavigationLabel(e.Graphics, _label, _labelRight, false, false);
		}

		private void _toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			foreach (NavigationPaneItem item in Items)
			{
				// Maps the clicked tool strip button back to its item; ItemClicked is raised even
				// when no item matched.
				if (e.ClickedItem.Equals(item.Button))
				{
					SelectedItem = item;
					break;
				}
			}
			OnItemClicked(EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// With the pane's Padding of 1, this background shows as a one-pixel frame around the
			// docked children.
			base.BackColor = Renderer.GetForeColor();
			base.OnPaint(e);
		}

		private void _labelRight_TextChanged(object sender, EventArgs e)
		{
			// The right-hand text is painted by _label, so _label is refreshed when that text or
			// its font changes.
			_label.Refresh();
		}
	}

	public class NavigationPaneItemCollection : CollectionBase
	{
		private NavigationPane		_owner;
		/// <summary>
		/// True while Move removes and reinserts an item, so the insert and remove hooks leave its
		/// panel and button in place.
		/// </summary>
		private bool				_moving;

		public NavigationPaneItemCollection(NavigationPane owner)
		{
			_owner = owner;
		}

		public NavigationPaneItem this[int index]
		{
			get 
			{
				return (NavigationPaneItem)List[index]; 
			}
			set 
			{
				List[index] = value; 
			}
		}

		public int IndexOf(NavigationPaneItem item)
		{
			return List.IndexOf(item);
		}

		public int Add(string text)
		{
			return Add(new NavigationPaneItem(text));
		}

		public int Add(NavigationPaneItem page)
		{
			// List.Add raises OnInsertComplete, which hosts the item's panel and button in the
			// pane.
			return List.Add(page);
		}

		public void Insert(int index, NavigationPaneItem item)
		{
			// Unlike Add, Insert rejects an item already in the list.
			if (IndexOf(item) > -1)
				throw new ArgumentException("item is already a member of the stack");
			List.Insert(index, item);
		}

		public void Remove(NavigationPaneItem item)
		{
			// The old selected position is reapplied after removal, clamped to the last item.
			// Example: with 3 items and index 2 selected, removing any one of them ends with index
			// 1 selected.
			int index = _owner.SelectedIndex;
			List.Remove(item);
			if (index > -1 && Count > 0)
				_owner.SelectedIndex = Math.Min(index, Count - 1);
		}

		public void Move(NavigationPaneItem item, int index)
		{
			_moving = true;
			List.Remove(item);
			List.Insert(index, item);
			_moving = false;
			// Rechecks the selection once the item is back in the list.
			_owner.ItemsChanged();
		}
	
		protected override void OnClear()
		{
			// OnClear runs before the list is emptied, so this loop can still reach every item to
			// detach its panel and button.
			base.OnClear();
			foreach (NavigationPaneItem item in this)
			{
				_owner.Controls.Remove(item);
				_owner.ToolStrip.Items.Remove(item.Button);
			}
			_owner.ItemsChanged();
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			if (!_moving)
			{
				NavigationPaneItem item = (NavigationPaneItem)value;
				_owner.Controls.Add(item);
				// Bringing the fill-docked item to the front makes it lay out after the docked
				// label and tool strip, so it fills the remaining space.
				item.BringToFront();
				_owner.ToolStrip.Items.Add(item.Button);
				_owner.ItemsChanged();
			}
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			if (!_moving)
			{
				// Runs before detaching, so a removed selected item is already replaced by the
				// first remaining item.
				_owner.ItemsChanged();
				NavigationPaneItem item = (NavigationPaneItem)value;
				_owner.Controls.Remove(item);
				_owner.ToolStrip.Items.Remove(item.Button);
				// Clamps the removed position to the new last index; it becomes -1 when the
				// collection is empty, which skips reselection.
				index = Math.Min(Count - 1, index);
				if (index > -1 && item == _owner.SelectedItem)
					_owner.SelectedIndex = index;
			}
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
			base.OnSet(index, oldValue, newValue);
			_owner.ItemsChanged();
		}
		}

	[ToolboxItem(false)]
	public class NavigationPaneItem : Panel
	{
		private ToolStripButton _button;
		private string _parentText;
		private string _parentRightText;

		/// <summary>
		/// Items start hidden and fill-docked; the pane shows one at a time. The text and image
		/// live on the tool strip button.
		/// </summary>
		public NavigationPaneItem(string text, Image image)
		{
			BackColor = SystemColors.Window;
			Dock = DockStyle.Fill;
			Visible = false;
			_button = new ToolStripButton(text, image);
			_button.Margin = Padding.Empty;
			_button.Padding = Padding.Empty;
			_button.ImageAlign = ContentAlignment.MiddleLeft;
			_button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
		}

		public NavigationPaneItem(string text)
			: this(text, null)
		{
		}

		public NavigationPaneItem()
			: this("Item", null)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get
			{
				return _button.Text;
			}
			set
			{
				this._button.Text = value;
				NavigationPane owner = this.Parent as NavigationPane;
				// While this item is selected and has no ParentText of its own, the header follows
				// the button text.
				if (owner != null && owner.SelectedItem == this)
				{
					if (string.IsNullOrEmpty(_parentText))
						owner.Label.Text = value;
				}
			}
		}

		public Image Image 
		{
			get 
			{
				return _button.Image;
			}
			set 
			{
				_button.Image = value;
			}
		}

		public string ToolTipText
		{
			get
			{
				return _button.ToolTipText; ;
			}
			set
			{
				_button.ToolTipText = value;
			}
		}

		public ToolStripButton Button
		{ 
			get 
			{ 
				return _button;
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public string ParentText
		{
			get
			{
				// An empty parent text falls back to Text, matching what the header shows.
				if (string.IsNullOrEmpty(_parentText))
					return Text;
				return _parentText;
			}
			set
			{
				_parentText = value;
				NavigationPane owner = this.Parent as NavigationPane;
				// The header changes at once only when this item is the pane's current selection.
				if (owner != null && owner.SelectedItem == this)
					owner.Label.Text = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ParentRightText
		{
			get
			{
				return _parentRightText;
			}
			set
			{
				_parentRightText = value;
				NavigationPane owner = this.Parent as NavigationPane;
				if (owner != null && owner.SelectedItem == this)
					owner.LabelRight.Text = value;
			}
		}
	}

	class NavigationPaneDesigner : ControlDesigner
	{
		/// <summary>
		/// Hit-testing returns true at and below the tool strip's top, so button clicks reach the
		/// pane in the designer; elsewhere the base designer decides.
		/// </summary>
		protected override bool GetHitTest(Point point)
		{
			NavigationPane nav = Control as NavigationPane;
			if (nav != null)
			{
				// GetHitTest receives screen coordinates, so the point is converted before
				// comparing with the tool strip's top.
				point = nav.PointToClient(point);
				if (point.Y >= nav.ToolStrip.Top)
					return true;
			}
			return base.GetHitTest(point);
		}
	}
}
