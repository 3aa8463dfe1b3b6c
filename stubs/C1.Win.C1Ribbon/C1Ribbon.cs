// Stand-in for the ribbon control library's controls: C1Ribbon (the ribbon bar: application menu,
// quick access toolbar, configuration toolbar, and tabs whose groups show their elements), C1RibbonForm
// (the form that carries a ribbon) and C1StatusBar (a status bar of ribbon elements), on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
	public enum RibbonEventType { ItemClicked, ItemSelected, MouseEnter, MouseLeave, DropDownOpened, DropDownClosed, FocusIn, FocusOut, ComboBoxTextSubmitted, ButtonTextSubmitted }
	public enum VisualStyle { Office2007Blue, Office2007Silver, Office2007Black }

	public class RibbonEventArgs : EventArgs
	{
		public RibbonEventArgs(RibbonEventType type, RibbonItem item) { EventType = type; Item = item; }
		public RibbonEventType EventType { get; private set; }
		public RibbonItem Item { get; private set; }
	}

	public delegate void RibbonEventHandler(object sender, RibbonEventArgs e);

	public class ToolTipSettings
	{
		public int MaximumWidth { get; set; }
	}

	/// <summary>A form whose ribbon docks at its top.</summary>
	public class C1RibbonForm : Form
	{
	}

	/// <summary>
	/// Built from standard ToolStrip, TabControl and panel controls rather than the library's own
	/// drawn ribbon, so sizes and layout differ. A group here never shrinks its elements to smaller
	/// or collapsed forms when space runs short, as the library's groups do.
	/// </summary>
	public class C1Ribbon : Control, ISupportInitialize
	{
		readonly RibbonTabCollection _tabs;
		readonly RibbonItemCollection _qatItemsHolder;
		readonly ToolStrip _top = new ToolStrip();
		readonly ToolStrip _qatBelow = new ToolStrip();
		readonly TabControl _tabControl = new TabControl();
		readonly ToolTipSettings _toolTipSettings = new ToolTipSettings();
		RibbonApplicationMenu _appMenu;
		RibbonConfigToolBar _config;
		RibbonQat _qat;
		RibbonTab _selected;
		bool _minimized, _pending, _initializing, _building;
		VisualStyle _visualStyle;

		public C1Ribbon()
		{
			_tabs = new RibbonTabCollection(this);
			_qatItemsHolder = new RibbonItemCollection(this);
			ApplicationMenuHolder = new RibbonApplicationMenu();
			ConfigToolBarHolder = new RibbonConfigToolBar();
			QatHolder = new RibbonQat();
			Dock = DockStyle.Top;
			_top.GripStyle = ToolStripGripStyle.Hidden;
			_top.Dock = DockStyle.Top;
			_tabControl.Dock = DockStyle.Fill;
			_tabControl.SelectedIndexChanged += TabControl_SelectedIndexChanged;
			_tabControl.MouseDoubleClick += (s, e) => Minimized = !Minimized;
			_qatBelow.GripStyle = ToolStripGripStyle.Hidden;
			_qatBelow.Dock = DockStyle.Bottom;
			Controls.Add(_tabControl);
			Controls.Add(_qatBelow);
			Controls.Add(_top);
			Height = 140;
		}

		public RibbonTabCollection Tabs { get { return _tabs; } }
		public RibbonApplicationMenu ApplicationMenu { get { return _appMenu; } }
		public RibbonConfigToolBar ConfigToolBar { get { return _config; } }
		public RibbonQat Qat { get { return _qat; } }
		public RibbonApplicationMenu ApplicationMenuHolder { get { return _appMenu; } set { _appMenu = value; Adopt(value); } }
		public RibbonConfigToolBar ConfigToolBarHolder { get { return _config; } set { _config = value; Adopt(value); } }
		public RibbonQat QatHolder { get { return _qat; } set { _qat = value; Adopt(value); } }
		/// <summary>The elements that can be placed on the quick access toolbar.</summary>
		public RibbonItemCollection QatItemsHolder { get { return _qatItemsHolder; } }
		public bool PermanentIDs { get; set; }
		public int MinimumHeight { get; set; }
		public int MinimumWidth { get; set; }
		public ToolTipSettings ToolTipSettings { get { return _toolTipSettings; } }

		/// <summary>The IDs of the elements on the quick access toolbar, separated by commas.</summary>
		public string QatItemNames
		{
			get
			{
				List<string> ids = new List<string>();
				foreach (RibbonItem i in _qat.Items)
					ids.Add(i.ID);
				return string.Join(",", ids.ToArray());
			}
			set
			{
				if (value == null)
					return;
				List<RibbonItem> all = new List<RibbonItem>(_qat.Items);
				all.AddRange(_qatItemsHolder);
				_qat.Items.Clear();
				foreach (string id in value.Split(','))
				{
					RibbonItem found = all.Find(i => i.ID == id.Trim() && id.Trim().Length > 0);
					if (found != null && !_qat.Items.Contains(found))
						_qat.Items.Add(found);
				}
			}
		}

		public VisualStyle VisualStyle
		{
			get { return _visualStyle; }
			// Only stores the style and raises VisualStyleChanged. Nothing in this stub repaints,
			// so the ribbon keeps the standard Windows Forms look, whereas the library recolours
			// the ribbon to the chosen Office theme.
			set
			{
				if (_visualStyle == value)
					return;
				_visualStyle = value;
				if (VisualStyleChanged != null)
					VisualStyleChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>A minimized ribbon shows only its top row and the tab names.</summary>
		public bool Minimized
		{
			get { return _minimized; }
			set { _minimized = value; Height = value ? _top.Height + _tabControl.ItemSize.Height + 6 + (_qatBelow.Visible ? _qatBelow.Height : 0) : 140; }
		}

		public RibbonTab SelectedTab
		{
			get
			{
				if (_selected != null && _tabs.Contains(_selected) && _selected.Visible)
					return _selected;
				foreach (RibbonTab t in _tabs)
					if (t.Visible)
						return t;
				return null;
			}
			set
			{
				if (value == _selected)
					return;
				_selected = value;
				foreach (TabPage p in _tabControl.TabPages)
					if (p.Tag == value)
						_tabControl.SelectedTab = p;
				if (value != null)
					value.OnSelect();
				if (SelectedTabChanged != null)
					SelectedTabChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler SelectedTabChanged;
		public event EventHandler VisualStyleChanged;
		public event RibbonEventHandler RibbonEvent;

		internal void OnRibbonEvent(RibbonEventArgs e)
		{
			if (RibbonEvent != null)
				RibbonEvent(this, e);
		}

		/// <summary>The element that owns a text box of the ribbon (that of an edit or combo box), or null.</summary>
		public static RibbonItem GetHostRibbonItem(Control control)
		{
			RibbonItem item;
			return control != null && RibbonViews.Hosts.TryGetValue(control, out item) ? item : null;
		}

		/// <summary>The element under a point of the ribbon (client coordinates), or null.</summary>
		public RibbonItem GetItemAt(Point pt)
		{
			if (_pending)
				Rebuild();
			Control c = this;
			Point p = pt;
			while (true)
			{
				Control child = c.GetChildAtPoint(p);
				if (child == null)
					break;
				p = new Point(p.X - child.Left, p.Y - child.Top);
				c = child;
			}
			ToolStrip ts = c as ToolStrip;
			if (ts != null)
			{
				ToolStripItem v = ts.GetItemAt(p);
				if (v != null)
					return v.Tag as RibbonItem;
			}
			GroupPanel gp = c as GroupPanel ?? c.Parent as GroupPanel;
			return gp != null ? gp.Group : null;
		}

		void Adopt(RibbonItem item)
		{
			if (item != null)
				item._owner = this;
			StructureChanged();
		}

		/// <summary>Tabs, groups or elements were added or removed: the ribbon is rebuilt once things settle.</summary>
		internal void StructureChanged()
		{
			if (_pending || _building)
				return;
			_pending = true;
			if (IsHandleCreated && !_initializing)
				BeginInvoke(new MethodInvoker(Rebuild));
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Rebuild();
		}

		void ISupportInitialize.BeginInit() { _initializing = true; }

		void ISupportInitialize.EndInit()
		{
			_initializing = false;
			if (IsHandleCreated)
				Rebuild();
		}

		void TabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_building || _tabControl.SelectedTab == null)
				return;
			SelectedTab = _tabControl.SelectedTab.Tag as RibbonTab;
		}

		/// <summary>Builds the tool strips of the top row and of every visible tab from the elements.</summary>
		internal void Rebuild()
		{
			_pending = false;
			if (IsDisposed)
				return;
			_building = true;
			SuspendLayout();
			try
			{
				RibbonViews.Clear(_top.Items);
				if (_appMenu != null)
				{
					_top.Items.Add(_appMenu.CreateView(false));
				}
				RibbonViews.Clear(_qatBelow.Items);
				_qatBelow.Visible = _qat != null && _qat.BelowRibbon;
				if (_qat != null)
					foreach (RibbonItem i in _qat.Items)
						(_qat.BelowRibbon ? _qatBelow : _top).Items.Add(i.CreateView(false));
				if (_config != null)
					foreach (RibbonItem i in _config.Items)
					{
						ToolStripItem v = i.CreateView(false);
						v.Alignment = ToolStripItemAlignment.Right;
						_top.Items.Add(v);
					}
				RibbonTab sel = SelectedTab;
				foreach (TabPage old in _tabControl.TabPages)
					old.Dispose();
				_tabControl.TabPages.Clear();
				foreach (RibbonTab tab in _tabs)
				{
					if (!tab.Visible)
						continue;
					TabPage page = new TabPage(tab.Text.Length > 0 ? tab.Text : tab.ID);
					page.Tag = tab;
					tab._control = page;
					page.Enabled = tab.Enabled;
					FlowLayoutPanel flow = new FlowLayoutPanel();
					flow.Dock = DockStyle.Fill;
					flow.WrapContents = false;
					flow.AutoScroll = true;
					foreach (RibbonGroup g in tab.Groups)
						if (g.Visible)
							flow.Controls.Add(new GroupPanel(g));
					page.Controls.Add(flow);
					_tabControl.TabPages.Add(page);
					if (tab == sel)
						_tabControl.SelectedTab = page;
				}
			}
			finally
			{
				_building = false;
				ResumeLayout();
			}
		}

		/// <summary>A group on a tab: its elements in a tool strip above its caption.</summary>
		class GroupPanel : Panel
		{
			internal readonly RibbonGroup Group;

			internal GroupPanel(RibbonGroup group)
			{
				Group = group;
				group._control = this;
				Enabled = group.Enabled;
				BorderStyle = BorderStyle.FixedSingle;
				Margin = new Padding(2);
				ToolStrip strip = new ToolStrip();
				strip.GripStyle = ToolStripGripStyle.Hidden;
				strip.LayoutStyle = ToolStripLayoutStyle.Flow;
				strip.Dock = DockStyle.Fill;
				strip.BackColor = SystemColors.Control;
				AddItems(strip, group.Items);
				Label caption = new Label();
				caption.Text = group.Text;
				caption.Dock = DockStyle.Bottom;
				caption.TextAlign = ContentAlignment.MiddleCenter;
				caption.Height = 16;
				if (group.HasLauncherButton)
				{
					Button launcher = new Button();
					launcher.Text = "...";
					launcher.FlatStyle = FlatStyle.Flat;
					launcher.Dock = DockStyle.Right;
					launcher.Width = 18;
					launcher.Click += (s, e) => group.OnDialogLauncherClick();
					caption.Controls.Add(launcher);
				}
				Controls.Add(strip);
				Controls.Add(caption);
				int width = 8;
				foreach (ToolStripItem i in strip.Items)
					width += i.Visible || i.Available ? i.GetPreferredSize(Size.Empty).Width + i.Margin.Horizontal : 0;
				using (Graphics gr = CreateGraphics())
					width = Math.Max(width, (int)gr.MeasureString(group.Text, Font).Width + 24);
				Size = new Size(Math.Min(Math.Max(width / 2 + 20, 60), 420), 88);
			}

			static void AddItems(ToolStrip strip, RibbonItemCollection items)
			{
				foreach (RibbonItem i in items)
				{
					if (i is RibbonToolBar || i is RibbonToggleGroup)
						AddItems(strip, ((RibbonItemContainer)i).Items);
					else
						strip.Items.Add(i.CreateView(false));
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				List<Control> gone = new List<Control>();
				foreach (KeyValuePair<Control, RibbonItem> p in RibbonViews.Hosts)
					if (p.Value.Ribbon == this)
						gone.Add(p.Key);
				foreach (Control c in gone)
					RibbonViews.Hosts.Remove(c);
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>A status bar showing ribbon elements: the left pane from the left, the right pane at the right.</summary>
	public class C1StatusBar : Control, ISupportInitialize
	{
		readonly StatusStrip _strip = new StatusStrip();
		readonly RibbonItemCollection _left, _right;
		readonly ToolTipSettings _toolTipSettings = new ToolTipSettings();
		bool _initializing;

		public C1StatusBar()
		{
			_left = new RibbonItemCollection(this);
			_right = new RibbonItemCollection(this);
			Dock = DockStyle.Bottom;
			_strip.Dock = DockStyle.Fill;
			_strip.SizingGrip = false;
			Controls.Add(_strip);
			Height = 23;
		}

		public RibbonItemCollection LeftPaneItems { get { return _left; } }
		public RibbonItemCollection RightPaneItems { get { return _right; } }
		/// <summary>
		/// Stored only: Rebuild lets the right pane take the natural width of its items after a
		/// spring label, while the library gives the right pane this width.
		/// </summary>
		public int RightPaneWidth { get; set; }
		public ToolTipSettings ToolTipSettings { get { return _toolTipSettings; } }

		void ISupportInitialize.BeginInit() { _initializing = true; }
		void ISupportInitialize.EndInit() { _initializing = false; Rebuild(); }

		internal void Rebuild()
		{
			if (_initializing)
				return;
			RibbonViews.Clear(_strip.Items);
			foreach (RibbonItem i in _left)
				_strip.Items.Add(i.CreateView(false));
			_strip.Items.Add(new ToolStripStatusLabel { Spring = true });
			foreach (RibbonItem i in _right)
				_strip.Items.Add(i.CreateView(false));
		}
	}
}
