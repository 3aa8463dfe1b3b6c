// Stand-in for the ribbon control library's elements (namespace C1.Win.C1Ribbon): tabs, groups, buttons,
// toggle buttons, menus, combo and edit boxes, galleries, color pickers and their collections. Each
// element keeps its state and shows itself through Windows Forms tool strip items (see RibbonViews.cs).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
	/// <summary>The base of every ribbon element.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class RibbonItem : Component
	{
		internal object _owner;
		internal readonly List<ToolStripItem> _views = new List<ToolStripItem>();
		internal Control _control;
		string _id = "", _text = "", _toolTip;
		Image _small, _large;
		bool _enabled = true, _visible = true;

		public RibbonItem() { }

		/// <summary>The element's key in its collection (Items["ID"]).</summary>
		public string ID { get { return _id; } set { _id = value ?? ""; } }
		public string Name { get; set; }
		public object Tag { get; set; }
		public string Description { get; set; }
		public bool AllowSelection { get; set; } = true;
		public virtual string Text { get { return _text; } set { _text = value ?? ""; UpdateViews(); } }
		public string ToolTip { get { return _toolTip; } set { _toolTip = value; UpdateViews(); } }
		public Image SmallImage { get { return _small; } set { _small = value; UpdateViews(); } }
		public Image LargeImage { get { return _large; } set { _large = value; UpdateViews(); } }
		public bool Enabled { get { return _enabled; } set { _enabled = value; UpdateViews(); } }
		public bool Visible { get { return _visible; } set { if (_visible != value) { _visible = value; UpdateViews(); StructureChanged(); } } }
		public bool IsDisposed { get; private set; }

		/// <summary>The element that holds this one, or null at the top.</summary>
		public RibbonItem Parent { get { return _owner as RibbonItem; } }

		public C1Ribbon Ribbon
		{
			get
			{
				object o = _owner;
				while (o is RibbonItem)
					o = ((RibbonItem)o)._owner;
				return o as C1Ribbon;
			}
		}

		public RibbonTab Tab
		{
			get
			{
				for (RibbonItem i = Parent; i != null; i = i.Parent)
					if (i is RibbonTab)
						return (RibbonTab)i;
				return null;
			}
		}

		public event EventHandler Click;
		public event EventHandler MouseEnter;
		public event EventHandler MouseLeave;

		protected internal virtual void OnClick(EventArgs e)
		{
			if (Click != null)
				Click(this, e);
			RaiseRibbonEvent(RibbonEventType.ItemClicked);
		}

		protected internal virtual void OnMouseEnter(EventArgs e)
		{
			if (MouseEnter != null)
				MouseEnter(this, e);
			RaiseRibbonEvent(RibbonEventType.MouseEnter);
		}

		protected internal virtual void OnMouseLeave(EventArgs e)
		{
			if (MouseLeave != null)
				MouseLeave(this, e);
			RaiseRibbonEvent(RibbonEventType.MouseLeave);
		}

		internal void RaiseRibbonEvent(RibbonEventType type)
		{
			C1Ribbon r = Ribbon;
			if (r != null)
				r.OnRibbonEvent(new RibbonEventArgs(type, this));
		}

		internal void StructureChanged()
		{
			C1Ribbon r = Ribbon;
			if (r != null)
				r.StructureChanged();
		}

		/// <summary>Shows the current state on every tool strip item standing for this element.</summary>
		internal void UpdateViews()
		{
			// a tab shows as a tab page, a group as a panel on it
			if (_control != null && !_control.IsDisposed)
			{
				_control.Enabled = _enabled;
				if (_control is TabPage)
					_control.Text = _text.Length > 0 ? _text : _id;
			}
			foreach (ToolStripItem v in _views.ToArray())
				if (v.IsDisposed)
					_views.Remove(v);
				else
					RibbonViews.Apply(this, v);
		}

		/// <summary>The tool strip item standing for this element, in a ribbon group or in a menu.</summary>
		internal virtual ToolStripItem CreateView(bool inMenu) { return RibbonViews.Create(this, inMenu); }

		/// <summary>The elements directly inside this one.</summary>
		internal virtual IEnumerable<RibbonItem> Children { get { yield break; } }

		protected override void Dispose(bool disposing)
		{
			IsDisposed = true;
			if (disposing)
			{
				foreach (ToolStripItem v in _views.ToArray())
					v.Dispose();
				_views.Clear();
			}
			base.Dispose(disposing);
		}

		public override string ToString() { return GetType().Name + " " + ID; }
	}

	public class RibbonButton : RibbonItem
	{
		public RibbonButton() { }
		public RibbonButton(string text) { Text = text; }
		public RibbonButton(string text, Image smallImage) { Text = text; SmallImage = smallImage; }
		public RibbonButton(string text, Image smallImage, Image largeImage) { Text = text; SmallImage = smallImage; LargeImage = largeImage; }
	}

	/// <summary>A button that stays pressed; within a toggle group pressing one releases the others.</summary>
	public class RibbonToggleButton : RibbonButton
	{
		bool _pressed;
		public RibbonToggleButton() { }
		public RibbonToggleButton(string text) : base(text) { }
		public RibbonToggleButton(Image smallImage) { SmallImage = smallImage; }
		public RibbonToggleButton(string text, Image smallImage) : base(text, smallImage) { }

		public bool Pressed
		{
			get { return _pressed; }
			set
			{
				if (_pressed == value)
					return;
				_pressed = value;
				if (value && Parent is RibbonToggleGroup)
					foreach (RibbonItem i in ((RibbonToggleGroup)Parent).Items)
						if (i != this && i is RibbonToggleButton)
							((RibbonToggleButton)i).Pressed = false;
				UpdateViews();
				if (PressedChanged != null)
					PressedChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler PressedChanged;

		protected internal override void OnClick(EventArgs e)
		{
			// a pressed button of a toggle group stays pressed
			if (!(Pressed && Parent is RibbonToggleGroup))
				Pressed = !Pressed;
			base.OnClick(e);
		}
	}

	public class RibbonCheckBox : RibbonItem
	{
		bool _checked;
		public bool Checked
		{
			get { return _checked; }
			set { _checked = value; UpdateViews(); }
		}
		protected internal override void OnClick(EventArgs e)
		{
			Checked = !Checked;
			base.OnClick(e);
		}
	}

	public class RibbonLabel : RibbonItem
	{
		public RibbonLabel() { }
		public RibbonLabel(string text) { Text = text; }
	}

	public class RibbonSeparator : RibbonItem { }

	public class RibbonProgressBar : RibbonItem
	{
		int _value;
		public int Minimum { get; set; }
		public int Maximum { get; set; } = 100;
		public int Value { get { return _value; } set { _value = Math.Max(Minimum, Math.Min(Maximum, value)); UpdateViews(); } }
	}

	/// <summary>A text box in the ribbon; ChangeCommitted follows Enter or leaving the box after a change.</summary>
	public class RibbonEditBox : RibbonItem
	{
		public int TextAreaWidth { get; set; } = 80;
		public event EventHandler ChangeCommitted;
		protected internal virtual void OnChangeCommitted(EventArgs e)
		{
			if (ChangeCommitted != null)
				ChangeCommitted(this, e);
		}
	}

	/// <summary>An element that opens a list of elements.</summary>
	public class RibbonDropDownBase : RibbonItem
	{
		readonly RibbonItemCollection _items;
		public RibbonDropDownBase() { _items = new RibbonItemCollection(this); }
		public RibbonItemCollection Items { get { return _items; } }
		public event EventHandler DropDown;
		public event EventHandler DropDownClosed;
		internal override IEnumerable<RibbonItem> Children { get { return _items; } }

		protected internal virtual void OnDropDown(EventArgs e)
		{
			if (DropDown != null)
				DropDown(this, e);
			RaiseRibbonEvent(RibbonEventType.DropDownOpened);
		}

		protected internal virtual void OnDropDownClosed(EventArgs e)
		{
			if (DropDownClosed != null)
				DropDownClosed(this, e);
			RaiseRibbonEvent(RibbonEventType.DropDownClosed);
		}
	}

	public class RibbonMenu : RibbonDropDownBase { }

	/// <summary>A button with a menu beside it: the button part raises Click.</summary>
	public class RibbonSplitButton : RibbonDropDownBase
	{
	}

	/// <summary>A combo box: Items are the choices (their Text), MenuItems follow them as commands.</summary>
	public class RibbonComboBox : RibbonDropDownBase
	{
		readonly RibbonItemCollection _menuItems;
		public RibbonComboBox() { _menuItems = new RibbonItemCollection(this); }
		public RibbonItemCollection MenuItems { get { return _menuItems; } }
		public int TextAreaWidth { get; set; } = 80;
		public int MaxDropDownItems { get; set; } = 8;
		public event EventHandler ChangeCommitted;
		internal override IEnumerable<RibbonItem> Children { get { foreach (RibbonItem i in Items) yield return i; foreach (RibbonItem i in _menuItems) yield return i; } }
		protected internal virtual void OnChangeCommitted(EventArgs e)
		{
			if (ChangeCommitted != null)
				ChangeCommitted(this, e);
			RaiseRibbonEvent(RibbonEventType.ComboBoxTextSubmitted);
		}
	}

	/// <summary>A combo box listing the installed font families.</summary>
	public class RibbonFontComboBox : RibbonComboBox
	{
		public RibbonFontComboBox()
		{
			foreach (FontFamily f in FontFamily.Families)
				Items.Add(new RibbonButton(f.Name));
		}
	}

	/// <summary>A color button: the button applies Color, the drop-down picks another color.</summary>
	public class RibbonColorPicker : RibbonItem
	{
		Color _color;
		public Color Color { get { return _color; } set { _color = value; UpdateViews(); } }
		public Color DefaultColor { get { return _color; } set { _color = value; UpdateViews(); } }
		public Color AutomaticColor { get; set; }
		public bool ShowAutomaticColor { get; set; }
		public event EventHandler SelectedColorChanged;
		internal void PickColor(Color c)
		{
			Color = c;
			if (SelectedColorChanged != null)
				SelectedColorChanged(this, EventArgs.Empty);
		}
	}

	public class RibbonGalleryItem : RibbonItem
	{
		public RibbonGalleryItem() { }
		public RibbonGalleryItem(string text, Image image) { Text = text; LargeImage = image; }
		RibbonGallery Gallery { get { return Parent as RibbonGallery; } }
		protected internal override void OnClick(EventArgs e)
		{
			RibbonGallery g = Gallery;
			if (g != null)
				g.SelectedIndex = g.Items.IndexOf(this);
			base.OnClick(e);
		}
	}

	public class GalleryEventArgs : EventArgs
	{
		public GalleryEventArgs(RibbonGalleryItem item) { GalleryItem = item; }
		public RibbonGalleryItem GalleryItem { get; private set; }
	}

	/// <summary>A list of picture items; clicking one selects it and raises its Click.</summary>
	public class RibbonGallery : RibbonDropDownBase
	{
		readonly RibbonGalleryItemCollection _galleryItems;
		readonly RibbonItemCollection _menuItems;
		int _selected = -1;
		public RibbonGallery()
		{
			_galleryItems = new RibbonGalleryItemCollection(this);
			_menuItems = new RibbonItemCollection(this);
		}
		public new RibbonGalleryItemCollection Items { get { return _galleryItems; } }
		public RibbonItemCollection MenuItems { get { return _menuItems; } }
		public Size ItemSize { get; set; } = new Size(64, 48);
		public int VisibleItems { get; set; } = 3;
		public int SelectedIndex
		{
			get { return _selected < _galleryItems.Count ? _selected : -1; }
			set
			{
				if (_selected == value)
					return;
				_selected = value;
				UpdateViews();
			}
		}
		public RibbonGalleryItem SelectedItem { get { int i = SelectedIndex; return i < 0 ? null : _galleryItems[i]; } }
		public event EventHandler<GalleryEventArgs> HighlightedItemChanged;
		internal void OnHighlightedItemChanged(RibbonGalleryItem item)
		{
			if (HighlightedItemChanged != null)
				HighlightedItemChanged(this, new GalleryEventArgs(item));
		}
		internal override IEnumerable<RibbonItem> Children { get { foreach (RibbonItem i in _galleryItems) yield return i; foreach (RibbonItem i in _menuItems) yield return i; } }
	}

	/// <summary>Elements shown side by side as one row.</summary>
	public class RibbonItemContainer : RibbonItem
	{
		readonly RibbonItemCollection _items;
		public RibbonItemContainer() { _items = new RibbonItemCollection(this); }
		public RibbonItemCollection Items { get { return _items; } }
		internal override IEnumerable<RibbonItem> Children { get { return _items; } }
	}

	public class RibbonToolBar : RibbonItemContainer { }

	/// <summary>Toggle buttons of which at most one is pressed.</summary>
	public class RibbonToggleGroup : RibbonItemContainer { }

	/// <summary>The quick access toolbar: ItemLinks are shown, HotItemLinks offered, MenuItems in its menu.</summary>
	public class RibbonQat : RibbonItemContainer
	{
		readonly RibbonItemCollection _hot;
		readonly RibbonItemCollection _menuItems;
		public RibbonQat()
		{
			_hot = new RibbonItemCollection(this, false);
			_menuItems = new RibbonItemCollection(this);
		}
		bool _below;
		/// <summary>Whether the toolbar shows under the tabs instead of in the ribbon's top row.</summary>
		public bool BelowRibbon { get { return _below; } set { _below = value; C1Ribbon r = Ribbon; if (r != null) r.StructureChanged(); } }
		/// <summary>The same collection as Items: the elements shown in the toolbar.</summary>
		public RibbonItemCollection ItemLinks { get { return Items; } }
		public RibbonItemCollection HotItemLinks { get { return _hot; } }
		public RibbonItemCollection MenuItems { get { return _menuItems; } }
	}

	/// <summary>The small toolbar at the right end of the ribbon's top row.</summary>
	public class RibbonConfigToolBar : RibbonItemContainer { }

	/// <summary>A row of the application menu made of several elements (a label and a pin button, say).</summary>
	public class RibbonListItem : RibbonItemContainer
	{
		public RibbonListItem() { }
		public RibbonListItem(RibbonItem item) { Items.Add(item); }
	}

	/// <summary>The application menu: left pane commands, right pane list, bottom pane buttons.</summary>
	public class RibbonApplicationMenu : RibbonDropDownBase
	{
		readonly RibbonItemCollection _left, _right, _bottom;
		public RibbonApplicationMenu()
		{
			_left = new RibbonItemCollection(this);
			_right = new RibbonItemCollection(this);
			_bottom = new RibbonItemCollection(this);
		}
		public RibbonItemCollection LeftPaneItems { get { return _left; } }
		public RibbonItemCollection RightPaneItems { get { return _right; } }
		public RibbonItemCollection BottomPaneItems { get { return _bottom; } }
		public int DropDownWidth { get; set; }
		internal override IEnumerable<RibbonItem> Children
		{
			get { foreach (RibbonItem i in _left) yield return i; foreach (RibbonItem i in _right) yield return i; foreach (RibbonItem i in _bottom) yield return i; }
		}
	}

	/// <summary>A group of elements on a tab, with its caption and an optional dialog launcher.</summary>
	public class RibbonGroup : RibbonItem
	{
		readonly RibbonItemCollection _items;
		public RibbonGroup() { _items = new RibbonItemCollection(this); }
		public RibbonItemCollection Items { get { return _items; } }
		public Image Image { get { return SmallImage; } set { SmallImage = value; } }
		public bool HasLauncherButton { get; set; }
		public event EventHandler DialogLauncherClick;
		internal void OnDialogLauncherClick()
		{
			if (DialogLauncherClick != null)
				DialogLauncherClick(this, EventArgs.Empty);
		}
		internal override IEnumerable<RibbonItem> Children { get { return _items; } }
	}

	public class RibbonTab : RibbonItem
	{
		readonly RibbonGroupCollection _groups;
		public RibbonTab() { _groups = new RibbonGroupCollection(this); }
		public RibbonGroupCollection Groups { get { return _groups; } }
		public bool Selected
		{
			get { C1Ribbon r = Ribbon; return r != null && r.SelectedTab == this; }
			set { C1Ribbon r = Ribbon; if (value && r != null) r.SelectedTab = this; }
		}
		/// <summary>Raised when the tab becomes the selected one.</summary>
		public event EventHandler Select;
		internal void OnSelect()
		{
			if (Select != null)
				Select(this, EventArgs.Empty);
		}
		internal override IEnumerable<RibbonItem> Children { get { foreach (RibbonGroup g in _groups) yield return g; } }
	}

	/// <summary>An ordered list of ribbon elements that knows them by ID too.</summary>
	public class RibbonCollectionBase<T> : Collection<T> where T : RibbonItem
	{
		readonly object _owner;
		readonly bool _adopt;
		int _updating;

		internal RibbonCollectionBase(object owner, bool adopt) { _owner = owner; _adopt = adopt; }

		public T this[string id]
		{
			get
			{
				foreach (T t in this)
					if (t.ID == id || (t.ID.Length == 0 && t.Name == id))
						return t;
				// the elements of a toolbar or toggle group in the collection are found through it
				foreach (T t in this)
				{
					RibbonItemContainer c = t as RibbonItemContainer;
					T found = c != null ? c.Items[id] as T : null;
					if (found != null)
						return found;
				}
				return null;
			}
		}

		public bool Contains(string id) { return this[id] != null; }

		public void BeginUpdate() { _updating++; }

		public void EndUpdate()
		{
			if (--_updating <= 0)
			{
				_updating = 0;
				Changed();
			}
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			if (_adopt && item != null)
				item._owner = _owner;
			Changed();
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			if (_adopt && item != null)
				item._owner = _owner;
			Changed();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			Changed();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			Changed();
		}

		void Changed()
		{
			if (_updating > 0)
				return;
			// a drop-down's menu is built from its items as it opens (RibbonViews.DropDownOf): no rebuild, which
			// would take the open menu's button away from under it
			C1Ribbon r = _owner as C1Ribbon ?? (_owner is RibbonItem ? ((RibbonItem)_owner).Ribbon : null);
			if (r != null && !(_owner is RibbonDropDownBase))
				r.StructureChanged();
			C1StatusBar s = _owner as C1StatusBar;
			if (s != null)
				s.Rebuild();
		}
	}

	public class RibbonItemCollection : RibbonCollectionBase<RibbonItem>
	{
		internal RibbonItemCollection(object owner) : base(owner, true) { }
		internal RibbonItemCollection(object owner, bool adopt) : base(owner, adopt) { }
	}

	public class RibbonGroupCollection : RibbonCollectionBase<RibbonGroup>
	{
		internal RibbonGroupCollection(object owner) : base(owner, true) { }
	}

	public class RibbonTabCollection : RibbonCollectionBase<RibbonTab>
	{
		internal RibbonTabCollection(object owner) : base(owner, true) { }
	}

	public class RibbonGalleryItemCollection : RibbonCollectionBase<RibbonGalleryItem>
	{
		internal RibbonGalleryItemCollection(object owner) : base(owner, true) { }
		/// <summary>Position of an item, -1 when it is not one of this gallery's items.</summary>
		public int IndexOf(RibbonItem item) { return base.IndexOf(item as RibbonGalleryItem); }
	}
}
