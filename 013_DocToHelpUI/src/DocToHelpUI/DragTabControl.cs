/*
 * A Panel-based tab strip that draws its own tab captions, lets the user reorder tabs by dragging
 * them, and shows one page body at a time. The page collection passes every insert, remove, set,
 * clear and move back to the control's ItemsChanged. ItemsChanged rebuilds the visible-tab list,
 * reruns UpdateLayout and repairs the selection. UpdateLayout measures captions, assigns each
 * tab's TabBounds from left to right, places the close and list buttons, scrolls the strip, and
 * sets Padding so a docked page fills the area beside the strip. BeginUpdate/EndUpdate and
 * ISupportInitialize hold off layout and selection until batching or initialization ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using C1.Util;
using DocToHelpUI.Properties;
namespace DocToHelpUI
{
	#region DragTabControl
	/// <summary>
	/// DragTabControl replicates the tab control in Excel, i.e. it allows reordering of 
	/// TabPages (<see cref="DragTabPage"/>) within the bounds of the control via drag and drop.
	/// </summary>
	/// <exclude />
	[ToolboxItem(false)]
	[Designer(typeof(DragTabControlDesigner))]
	public class DragTabControl : Panel, ISupportInitialize
	{
		#region fields

		/// <summary>
		/// The thickness of the pen used to outline the unselected tabs
		/// </summary>
		internal const int	PEN_WIDTH = 1;
		/// <summary>
		/// Added to the measured content height of every tab; UpdateLayout also subtracts it again
		/// when computing the gap before the next tab.
		/// </summary>
		internal const int	EXTRA_HEIGHT = 6;
		/// <summary>
		/// Spacing between a caption and its image or close button, and the right-hand margin for
		/// the close and list buttons.
		/// </summary>
		internal const int EXTRA_WIDTH = 3;

		private DragTabPageCollection _pages;	// a collection of DragTabPages
		/// <summary>
		/// Pages whose TabVisible is set, in collection order; rebuilt only by ItemsChanged and
		/// used for layout, painting, hit testing, mnemonics and the list menu.
		/// </summary>
		private List<DragTabPage> _visiblePages;
		private DragTabPage _selected;			// = SelectedTab;
		private HighlightButton _btnClose;
		private HighlightButton _btnList;
		private bool _dragging;

		private bool _showTabCloseButton;

		/// <summary>
		/// Nesting depth of BeginUpdate calls; while it is positive, UpdateLayout and OnPaint
		/// return at once.
		/// </summary>
		private int _updating;
		private bool _initializing;
		/// <summary>
		/// SelectedIndex assigned between BeginInit and EndInit, kept here because the pages may
		/// not have been added yet.
		/// </summary>
		private int _cachedSelected;
		private TabPosition _tabPosition;
		private ToolTipCloseButton _btnTabClose;
		private ToolTip _toolTip;
		#endregion

		#region events
		/// <summary>
		/// Raised when the close button on the selected tab is clicked.
		/// </summary>
		/// <remarks>
		/// The <see cref="SelectedTab"/> is NOT removed from the <see cref="TabPages"/> by default.
		/// Handle this event and remove the selected tab from the collection manually or
		/// call <see cref="DragTabPageCollection.Remove"/> to remove it.
		/// </remarks>
		public event EventHandler ClickCloseButton;

		/// <summary>
		/// Occurs after the <see cref="SelectedIndex"/> or <see cref="SelectedTab"/> property changes.
		/// </summary>
		public event EventHandler SelectedTabChanged;
		#endregion

		#region ctors
		/// <summary>
		/// Both header buttons become child controls here; the per-tab close button starts hidden
		/// and shares the click handler, so either button raises ClickCloseButton.
		/// </summary>
		public DragTabControl()
		{
			_initializing = false;
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			_pages = new DragTabPageCollection(this);
			_visiblePages = new List<DragTabPage>();

			_btnClose = new HighlightButton(Resources.DragTabBtnClose);
			Controls.Add(_btnClose);
			_btnClose.Click += new EventHandler(_btnClose_Click);

			_btnList = new HighlightButton(Resources.DragTabBtnList);
			_btnList.Click += new EventHandler(_btnList_Click);

			Controls.Add(_btnList);

			_btnTabClose = new ToolTipCloseButton(this);
			_btnTabClose.Visible = false;
			_btnTabClose.Anchor = AnchorStyles.None;
			_btnTabClose.Click += new EventHandler(_btnClose_Click);
		}
		#endregion

		#region public

		/// <summary>
		/// Gets the collection of TabPages in this DragTabControl.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DragTabPageCollection TabPages
        {
            get { return _pages; }
        }

		/// <summary>
		/// When false, OnSelectedTabChanged still docks, shows and hides pages and relays out, but
		/// does not raise SelectedTabChanged.
		/// </summary>
		[DefaultValue(true)]
		public bool RaiseSelectedTabChanged
		{
			get { return _raiseSelectedTabChanged; }
			set { _raiseSelectedTabChanged = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public DragTabPage SelectedTab
		{
			get { return _selected; }
			set 
			{
                // Assigning the current tab does nothing; null clears the selection; a page
                // outside TabPages throws before any state changes.
                if( _selected!=value)
                {
					if (value != null && TabPages.IndexOf(value) < 0)
					{
						throw new ArgumentException("page is not a member of the tab");
					}
                    _selected = value;
                    OnSelectedTabChanged(EventArgs.Empty);
                }
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int SelectedIndex
		{
			// -1 when no tab is selected.
			get { return TabPages.IndexOf(_selected); }
			set
			{
				// During initialization the value is only stored, because TabPages may still be
				// empty; EndInit replays it through this setter.
				if (_initializing)
				{
					_cachedSelected = value;
					return;
				}
				// Any negative value clears the selection; a positive index is looked up in
				// TabPages, so it must be below its count.
				SelectedTab = (value > -1) ? TabPages[value] : null;
			}
		}

		/// <summary>
		/// Gets a rectangle representing the area of the tab control that contains the tab captions.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rectangle TabRectangle
		{
			get
			{
				Rectangle rect = this.ClientRectangle;

				// All tabs share one height after UpdateLayout, so the first visible tab supplies
				// it; with no tabs a sample caption plus EXTRA_HEIGHT keeps a strip of sensible
				// height.
				rect.Height = (_visiblePages.Count > 0) ? 
					_visiblePages[0].TabBounds.Height :
                    TextRenderer.MeasureText("Page 1", this.Font).Height + EXTRA_HEIGHT;

				// The strip ends half a tab height before the list button, e.g. height 22 and list
				// button at x=300 give width 289; it depends on the button's last layout.
				rect.Width = _btnList.Left - (rect.Height / 2);

				if (_tabPosition == TabPosition.Bottom)
				{
					// At the bottom the strip sits one pixel above the client bottom edge.
					rect.Y = this.ClientRectangle.Bottom - rect.Height - 1;
				}

				return rect;
			}
		}

		/// <summary>
		/// Gets or sets whether the close button is displayed.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowCloseButton
        {
            get { return _showCloseButton; }
            set 
			{
				if (_showCloseButton != value)
				{
					_showCloseButton = value;
					UpdateLayout();
				}
			}
        }

		[DefaultValue(false)]
		public bool ShowTabCloseButton
		{
			get { return _showTabCloseButton; }
			set 
			{
				if (_showTabCloseButton != value)
				{
					_showTabCloseButton = value;
					_btnTabClose.Visible = value;
					UpdateLayout();
				}
			}
		}

		[DefaultValue(true)]
		public bool TruncateTabs
		{
			get { return _truncateTabs; }
			set
			{
				if (_truncateTabs != value)
				{
					_truncateTabs = value;
					UpdateLayout();
				}
			}
		}

		[DefaultValue(true)]
		public bool ShowToolTip
		{
			get { return _showToolTip; }
			set { _showToolTip = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolTipCloseButton TabCloseButton
		{
			get { return _btnTabClose; }
		}

		/// <summary>
		/// Gets or sets whether the list of visible tabs is displayed.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowTabSelectionButton
        {
            get { return _showTabSelectionButton; }
            set 
			{ 
				if(_showTabSelectionButton != value)
				{
					_showTabSelectionButton = value;
					UpdateLayout();
				}
			}
        }

		/// <summary>
		/// Gets or sets whether to draw images on the individual tabs.
		/// </summary>
		[DefaultValue(true)]
        public bool ShowImagesOnTabs
		{
			get { return _showImagesOnTabs; }
			set 
			{
				if (_showImagesOnTabs != value)
				{
					_showImagesOnTabs = value;
					UpdateLayout();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether individual <see cref="DragTabPage"/>s can be drag-and-dropped
		/// </summary>
		[DefaultValue(true)]
		public bool AllowDraggingPages
		{
			get { return _allowDragging; }
			set { _allowDragging = value; }
		}

		public TabPosition TabPosition
		{
			get { return _tabPosition; }
			set
			{
				if (_tabPosition != value)
				{
					_tabPosition = value;
					UpdateLayout();
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public Padding Padding
		{
			get { return base.Padding; }
			set { base.Padding = value; }
		}

		public void BeginUpdate()
		{
			_updating++;
		}

		/// <summary>
		/// Extra EndUpdate calls are clamped to zero; layout reruns each time the count is zero
		/// after decrementing.
		/// </summary>
		public void EndUpdate()
		{
			_updating--;
			if (_updating <= 0)
			{
				_updating = 0;
				this.UpdateLayout();
			}
		}

		/// <summary>
		/// Returns the tab under the point
		/// </summary>
		public DragTabPage HitTest(int x, int y)
		{
			// The selected tab is tested first because it is painted last, on top of its
			// neighbours; the rest are searched from right to left.
			if (this.SelectedTab != null && this.SelectedTab.GraphicsPath.IsVisible(x, y))
			{
				return this.SelectedTab;
			}
			for (int i = _visiblePages.Count - 1; i >= 0; i--)
			{
				DragTabPage tab = _visiblePages[i];
										  
				if(tab.GraphicsPath.IsVisible(x, y))
				{
					return tab;
				}
			}
			return null;
		}
		#endregion

		#region internal
		[Browsable(false)]
		public Office2007Renderer Renderer
		{
			get
			{
				// Falls back to DefaultRenderer when no main form or renderer is found.
				D2HMainForm mainForm = D2HMainForm.FindMainForm();
				// this value should be null, while the designer loads the actual Office2007Renderer
				if (mainForm == null || mainForm.Renderer == null)
				{
					return Office2007Renderer.DefaultRenderer;
				}
				return mainForm.Renderer;
			}
		}

		/// <summary>
		/// Walks forward from the current index, wrapping to 0 after the last page, and selects the
		/// first TabVisible page; e.g. 4 pages, selected 2, page 3 hidden: i=3 is skipped, i wraps
		/// to 0, page 0 is selected. With no selection it returns at the wrap.
		/// </summary>
		public void NextPage()
		{
			for (int i = SelectedIndex + 1; i != SelectedIndex; i++)
			{
				if (i > TabPages.Count - 1)
				{
					if (SelectedIndex < 0)
					{
						return;
					}
					i = 0;
				}
				if (TabPages[i].TabVisible)
				{
					SelectedIndex = i;
					return;
				}
			}
		}
		/// <summary>
		/// Mirror of NextPage: walks backward, wrapping to the last page, and selects the first
		/// TabVisible page found.
		/// </summary>
		public void PreviousPage()
		{
			for (int i = SelectedIndex - 1; i != SelectedIndex; i--)
			{
				if (i < 0)
				{
					if (TabPages.Count == 0)
					{
						return;
					}
					i = TabPages.Count - 1;
				}
				if (TabPages[i].TabVisible)
				{
					SelectedIndex = i;
					return;
				}
			}
		}

		#endregion

		#region overrides / eventhandlers

		internal void ItemsChanged()
		{
			Logger.WriteLog(string.Format("DragTabControl({0}).ItemsChanged - begin", GetType()));

			// The selected tab's position among visible tabs is noted before the rebuild, so a
			// hidden or removed selection passes to the tab now at that position. E.g. visible
			// A,B,C with B selected, B hidden: index 1, new list A,C, so C is chosen. Out-of-range
			// positions are clamped.
			int index = _visiblePages.IndexOf(SelectedTab);
			
			_visiblePages.Clear();

			foreach (DragTabPage page in TabPages)
			{
				if (page.TabVisible)
				{
					_visiblePages.Add(page);
				}
			}

			// The selection repair comes after layout; assigning SelectedTab goes through
			// OnSelectedTabChanged, which lays out again.
			UpdateLayout();

			if (SelectedTab == null || _visiblePages.IndexOf(SelectedTab) < 0)
			{
				SelectedTab = 
					(_visiblePages.Count > 0) 
					? 
					_visiblePages[
					((index < 0) ? 0 : (index > _visiblePages.Count - 1) ? _visiblePages.Count - 1 : index)] 
					: 
					null;
			}
			Logger.WriteLog("DragTabControl.ItemsChanged - end");
		}

		private void UpdateLayout()
		{
			Logger.WriteLog(string.Format("DragTabControl({0}).UpdateLayout - begin", GetType()));

			if (_updating > 0)
			{
				Logger.WriteLog("DragTabControl.UpdateLayout - no updating");

				return;
			}

			// Captions are measured in a bold copy of the control font, so widths fit bold text.
			Font font = new Font(this.Font, FontStyle.Bold);
			// One common height is used: the tallest caption, image (if images are shown) or, for
			// the selected tab, close button.
			int height = 0;
			foreach (DragTabPage page in _visiblePages)
			{
				height = Math.Max(height, TextRenderer.MeasureText(page.Text, font).Height);

				if (_showImagesOnTabs && page.Image != null)
				{
					height = Math.Max(height, page.Image.Height);
				}

				if (_showTabCloseButton && page == this.SelectedTab)
				{
					height = Math.Max(height, _btnTabClose.Size.Height);
				}
			}
			Rectangle rect = this.TabRectangle;

			int spaceWidth = rect.Width;
			int hPos = 0;

			// Tabs start at y=0, or for bottom tabs at the client bottom minus the full tab height
			// and one pixel.
			int vPos = (TabPosition == TabPosition.Bottom) ?
				this.ClientRectangle.Bottom - height - EXTRA_HEIGHT - 1 : 0;

			int count = 0;

			foreach (DragTabPage tab in _visiblePages)
			{
				Logger.WriteLog(string.Format("DragTabControl.UpdateLayout - for page {0}", tab));
				rect = new Rectangle(hPos, vPos, 0, height);
				Size size = TextRenderer.MeasureText(tab.Text, font);
				rect.Width = size.Width;

				if (_showImagesOnTabs && tab.Image != null)
				{
					rect.Width += tab.Image.Width + EXTRA_WIDTH;
				}

				if (_showTabCloseButton && tab == SelectedTab)
				{
					rect.Width += (_btnTabClose.Size.Width + EXTRA_WIDTH);
				}

				// With truncation on, each tab is capped by GetMaxTabWidth, which gets the width
				// still left to the right of hPos; count advances only in this branch.
				if (_truncateTabs)
				{
					rect.Width = Math.Min(rect.Width, GetMaxTabWidth(count++, spaceWidth - hPos, height, font));
				}

				rect.Height += EXTRA_HEIGHT;

				tab.TabBounds = rect;

				// The next tab starts one content height past this one's right edge, e.g. right
				// edge 80 and height 16+6 give hPos 96.
				hPos = rect.Right + rect.Height - EXTRA_HEIGHT;
			}

			// The close button goes at the far right, EXTRA_WIDTH in from the edge; the list
			// button takes the next slot to its left when the close button is shown, or the same
			// slot when it is not. Both are one pixel shorter than a tab.
			Rectangle btnLoc = new Rectangle(Point.Empty, _btnClose.Size);
			if (_visiblePages.Count > 0)
			{
				btnLoc.Height = _visiblePages[0].TabBounds.Height - 1;

				if (TabPosition == TabPosition.Bottom)
				{
					vPos += 2;
				}

				btnLoc.Location = new Point(this.ClientSize.Width - btnLoc.Width - EXTRA_WIDTH, vPos);
				_btnClose.Bounds = btnLoc;
				if (_showCloseButton)
				{
					btnLoc.Offset(-btnLoc.Width - EXTRA_WIDTH, 0);
				}

				_btnClose.Visible = _showCloseButton;

				_btnList.Bounds = btnLoc;
				_btnList.Visible = _showTabSelectionButton;
			}
			else
			{
				_btnClose.Visible = false;
				_btnList.Visible = false;
			}

			if (_visiblePages.Count > 0)
			{
				// The first tab is brought into view first, undoing any earlier scroll, and then
				// the selected tab, so the selected tab has the final say over the offset.
				EnsureTabVisible(_visiblePages[0]);
				EnsureTabVisible(SelectedTab);

				if (SelectedTab != null && !SelectedTab.PageVisible)
				{
					SelectedTab.PageVisible = true;
				}
			}

			if (_visiblePages.Count > 0)
			{
				var barHeight = _visiblePages[0].TabBounds.Height;
				// The tab side of Padding reserves the strip height and the other sides one pixel,
				// so a page docked with Fill stays inside the border drawn in OnPaint; Padding is
				// only assigned when it differs.
				var newPadding = new Padding(
					1,
					TabPosition != TabPosition.Bottom ? barHeight : 1,
					1,
					TabPosition == TabPosition.Bottom ? barHeight : 1
					);

				if (Padding != newPadding)
				{
					Padding = newPadding;
				}
			}
			this.Invalidate();
			Logger.WriteLog("DragTabControl.UpdateLayout - end");
		}

		/// <summary>
		/// Shares the remaining width equally among tabs index..end after taking one gap of the
		/// given height per tab, but never narrower than the widest 'first letter + ...' caption
		/// among them, with image and close button added. E.g. 400 px, height 16, 3 tabs:
		/// (400-48)/3 = 117. An index past the list returns the whole space.
		/// </summary>
		private int GetMaxTabWidth(int index, int speceWidth, int height, Font font)
		{
			int max = 0;
			int tabWidth = speceWidth;

			if (index < _visiblePages.Count)
			{
				int count = _visiblePages.Count - index;
				tabWidth = (speceWidth - height * count) / count;

				for (int i = index; i < _visiblePages.Count; i++)
				{
					DragTabPage page = _visiblePages[i];
					string text = string.IsNullOrEmpty(page.Text) ? 
						string.Empty : page.Text.Substring(0, 1) + "...";
					int w = TextRenderer.MeasureText(text, font).Width;
					if (_showImagesOnTabs && page.Image != null)
					{
						w += page.Image.Width + EXTRA_WIDTH;
					}
					if (_showTabCloseButton && page == this.SelectedTab)
					{
						w += _btnTabClose.Size.Width + EXTRA_WIDTH;
					}

					if (w > max)
					{
						max = w;
					}
				}
			}

			if (max > tabWidth)
			{
				tabWidth = max;
			}

			return tabWidth;
		}

		/// <summary>
		/// If the tab's path bounds do not fit in the strip widened by 2*EXTRA_HEIGHT, it is
		/// shifted left until its right edge fits, then right if its left edge went below zero, so
		/// the left edge wins. That same offset is applied to every visible tab's TabBounds,
		/// scrolling the whole strip.
		/// </summary>
		private void EnsureTabVisible(DragTabPage tab)
		{
			if (tab != null)
			{
				Logger.WriteLog(string.Format("DragTabControl({0}).EnsureTabVisible ({1}) - begin", GetType(), tab));

				Rectangle rect = this.TabRectangle;
				rect.Width += EXTRA_HEIGHT * 2;
				Rectangle tabRect = Rectangle.Truncate(tab.GraphicsPath.GetBounds());

				if (!rect.Contains(tabRect))
				{
					int offset = tabRect.X;

					if (tabRect.Right > rect.Right)
					{
						tabRect.Offset(rect.Right - tabRect.Right, 0);
					}
					if (tabRect.X < 0)
					{
						tabRect.Offset(-tabRect.X, 0);
					}

					offset = tabRect.X - offset;

					if (offset != 0)
					{
						// tab doesn't fit totally or it is on the left
						if (tab.IsSelected && _visiblePages.IndexOf(tab) > 0)
						{
							// A selected tab other than the first is moved one close-button width
							// further in the same direction.
							offset += _btnTabClose.Size.Width * ((offset < 0) ? -1 : 1);
						}
						foreach (DragTabPage t in _visiblePages)
						{
							tabRect = t.TabBounds;
							tabRect.Offset(offset, 0);
							t.TabBounds = tabRect;
						}
					}
				}
				Logger.WriteLog("DragTabControl.EnsureTabVisible - end");
			}
		}

		/// <summary>
		/// A new menu is built on each click from the visible pages, each item tagged with its
		/// page; it opens under the button and is not shown when there are no visible pages.
		/// </summary>
		void _btnList_Click(object sender, EventArgs e)
		{
			ContextMenuStrip _menu = new C1ContextMenuStrip();

			foreach (DragTabPage page in _visiblePages)
			{
				ToolStripItem item = _menu.Items.Add(page.Text, page.Image);

				item.Tag = page;
				item.Click += new EventHandler(item_Click);
			}
			if (_menu.Items.Count > 0)
			{
				_menu.Show(_btnList, new Point(0, _btnList.Height));
			}
		}

		void item_Click(object sender, EventArgs e)
		{
			ToolStripItem item = sender as ToolStripItem;
			if (item != null && item.Tag is DragTabPage)
			{
				this.SelectedTab = ((DragTabPage)item.Tag);
			}
		}

		/// <summary>
		/// Only raises ClickCloseButton; removing the page is left to the handler.
		/// </summary>
		void _btnClose_Click(object sender, EventArgs e)
		{
			if (ClickCloseButton != null)
			{
				ClickCloseButton(this, e);
			}
		}

		/// <summary>
		/// Walks up the parent chain; a disabled or hidden control anywhere on it blocks mnemonics.
		/// </summary>
		private bool CanProcessMnemonic(Control control)
		{
			if (!control.Enabled || !control.Visible)
			{
				return false;
			}
			else if (control.Parent != null)
			{
				return CanProcessMnemonic(control.Parent);
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// A tooltip with the full caption appears only over a tab that is in the visible area and
		/// truncated; the tooltip is created on first use and cleared when the pointer leaves such
		/// a tab.
		/// </summary>
		private void SetToolTip(Point point)
		{
			DragTabPage tab = HitTest(point.X, point.Y);
			if (tab != null && tab.TabIsInVisibleArea && tab.IsTruncated)
			{
				if (_toolTip == null)
				{
					_toolTip = new ToolTip();
				}
				if (_toolTip.GetToolTip(this) != tab.Text)
				{
					// When the text changes, the tooltip is cleared before the new caption is set.
					_toolTip.SetToolTip(this, string.Empty);
					_toolTip.SetToolTip(this, tab.Text);
				}
			}
			else if (_toolTip != null)
			{
				_toolTip.SetToolTip(this, string.Empty);
			}
		}

		/// <summary>
		/// Ctrl+Tab and Ctrl+Shift+Tab cycle through visible pages and are consumed here.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Tab | Keys.Control))
			{
				NextPage();
				return true;
			}
			else if (keyData == (Keys.Tab | Keys.Shift | Keys.Control))
			{
				PreviousPage();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		/// <summary>
		/// The form or other container that the control is parented to has changed.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			UpdateLayout();
		}

		/// <summary>
		/// Raises the <see cref="SelectedTabChanged"/> event.
		/// </summary>
		protected virtual void OnSelectedTabChanged(EventArgs e)
		{
			Logger.WriteLog(string.Format("DragTabControl({0}).OnSelectedTabChanged - begin", GetType()));

			// The event is raised before the page is docked and the other pages are hidden.
			if (_raiseSelectedTabChanged && SelectedTabChanged != null)
			{
				SelectedTabChanged(this, e);
			}
			
			DragTabPage tab = SelectedTab;
			if (tab != null)
			{
				// The new selection is made a filling child, marked TabVisible and shown, and
				// every other page's body is hidden.
				tab.Dock = DockStyle.Fill;
				tab.Parent = this;
				tab.TabVisible = true;
				tab.PageVisible = true;
                
                foreach (DragTabPage t in TabPages)
				{
					if (t != tab)
					{
						t.PageVisible = false;
					}
				}
				EnsureTabVisible(tab);
			}
			UpdateLayout();
			this.Invalidate();
			Logger.WriteLog("DragTabControl.OnSelectedTabChanged - end");
		}
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (this.Visible)
			{
				UpdateLayout();
			}
			base.OnVisibleChanged(e);
		}
		protected override void OnResize(EventArgs eventargs)
		{
			UpdateLayout();
			base.OnResize(eventargs);
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			UpdateLayout();
			base.OnSizeChanged(e);
		}
		/// <summary>
		/// Unselected tabs are painted first, then the border, then the selected tab, so the
		/// selected tab draws over its neighbours and the border.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (_updating > 0)
			{
				return;
			}
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			foreach (DragTabPage tab in _visiblePages)
			{
				if (tab != SelectedTab)
				{
					tab.OnPaintTab(e.Graphics);
				}
			}

            Rectangle clientRectangle = this.ClientRectangle;
            
            // DrawRectangle draws one pixel beyond the width and height given, so shrinking by one
            // keeps the right and bottom edges inside the client area.
            clientRectangle.Width -= 1;
            clientRectangle.Height -= 1;


			if (_visiblePages.Count > 0)
			{
				// The border starts one pixel inside the strip, so tab outlines and border share a
				// line.
				int height = _visiblePages[0].TabBounds.Height - 1;
				if (_tabPosition != TabPosition.Bottom)
				{
					clientRectangle.Y = height;
				}
				clientRectangle.Height -= height;
			}
			e.Graphics.DrawRectangle(Renderer.GetBorderPen(), clientRectangle);

            

			if (SelectedTab != null)
			{
				SelectedTab.OnPaintTab(e.Graphics);
			}

			if (_visiblePages.Count == 0)
			{
				_btnTabClose.Visible = false;
			}

			base.OnPaint(e);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Focus is taken so that Ctrl+Tab reaches ProcessCmdKey; a drag starts only when a
			// left press lands on a tab.
			Focus();
			if (e.Button == MouseButtons.Left)
			{
				DragTabPage tab = this.HitTest(e.X, e.Y);
				if (tab != null)
				{
					SelectedTab = tab;

					if (this._allowDragging)
					{
						_dragging = true;
					}
				}
			}
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_dragging)
			{
				DragTabPage tab = this.HitTest(e.X, e.Y);
				if (tab != null && tab != SelectedTab)
				{
					int source = this.SelectedIndex;
					int dest = this.TabPages.IndexOf(tab);

					// The dragged tab jumps only once the pointer crosses the target's midpoint in
					// the drag direction; e.g. source 0, target 2 at x=100 with width 60: midpoint
					// 130, so the move happens at x>130. Move calls ItemsChanged, so later
					// comparisons use the new order.
					int midpoint = tab.TabBounds.X + tab.TabBounds.Width / 2;
					bool hitMidPoint = (dest > source && e.X > midpoint) || (dest < source && e.X < midpoint);
					if (hitMidPoint)
					{
						int index = this.TabPages.IndexOf(tab);
						this.TabPages.Move(SelectedTab, index);
					}
				}
			}
			if (_showToolTip)
			{
				SetToolTip(e.Location);
			}
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_dragging = false;
		}
		/// <summary>
		/// Losing mouse capture ends a drag even when no mouse-up arrives.
		/// </summary>
		protected override void OnMouseCaptureChanged(EventArgs e)
		{
			base.OnMouseCaptureChanged(e);
			if (!this.Capture)
			{
				_dragging = false;
			}
		}
		/// <summary>
		/// Dragging outside data over a tab that accepts it selects that tab and allows at most
		/// Copy; anywhere else the drop is refused.
		/// </summary>
		protected override void OnDragOver(DragEventArgs drgevent)
		{
			if (drgevent.Data != null)
			{
				Point point = PointToClient(new Point(drgevent.X, drgevent.Y));

				DragTabPage tab = HitTest(point.X, point.Y);
				if (tab != null && tab.AcceptDrop(drgevent.Data))
				{
					drgevent.Effect = drgevent.AllowedEffect & DragDropEffects.Copy;

					if (tab != SelectedTab)
					{
						this.SelectedTab = tab;
					}
				}
				else
				{ 
					drgevent.Effect = DragDropEffects.None;
				}
			}
			base.OnDragOver(drgevent);
		}

		/// <summary>
		/// Every visible tab whose mnemonic matches is selected in turn, so the last match wins;
		/// returning false lets the key carry on to other controls.
		/// </summary>
		protected override bool ProcessMnemonic(char charCode)
		{
			if (CanProcessMnemonic(this))
			{
				foreach (DragTabPage tab in _visiblePages)
				{
					if (Control.IsMnemonic(charCode, tab.Text))
					{
						this.SelectedTab = tab;
					}
				}
			}
			return false;
		}

		#endregion

		#region private
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public ControlCollection Controls
		{
			get { return base.Controls; }
		}

		#region ISupportInitialize
		void ISupportInitialize.BeginInit()
		{
			_initializing = true;
		}
		/// <summary>
		/// The stored index, 0 unless one was set during initialization, is applied through the
		/// normal SelectedIndex setter.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			_initializing = false;
			SelectedIndex = _cachedSelected;
		}
		#endregion

		private bool _showImagesOnTabs = true;
		private bool _showCloseButton = true;
		private bool _showTabSelectionButton = true;
		private bool _allowDragging = true;

		private bool _raiseSelectedTabChanged = true;
		private bool _truncateTabs = true;
		private bool _showToolTip = true;
		#endregion
	}
	#endregion

	#region DragTabPageCollection

	/// <exclude />
	public class DragTabPageCollection : CollectionBase
	{
		#region ctors
		/// <summary>
		/// The owner is called back after each change, so pages must only be changed through this
		/// collection.
		/// </summary>
		public DragTabPageCollection(DragTabControl owner)
		{
			_owner = owner;
		}
		#endregion

		#region public
		public DragTabPage this[int index]
		{
			get { return ((DragTabPage)(List[index])); }
			set { List[index] = value; }
		}

		public int IndexOf(DragTabPage page)
		{
			return List.IndexOf(page);
		}

		public int Add(string text)
		{
			return this.Add(new DragTabPage(text));
		}

		public int Add(DragTabPage page)
		{
			return List.Add(page);
		}

		/// <summary>
		/// Rejects a page that is already in the list.
		/// </summary>
		public void Insert(int index, DragTabPage page)
		{
			if (IndexOf(page) > -1)
			{
				throw new ArgumentException("page is already a member of the tab");
			}
			List.Insert(index, page);
		}

		public void Remove(DragTabPage page)
		{
			// The new selection is searched from the selected tab's new position, or from the
			// removed tab's old slot if it was the selected one, clamped to the last index. It
			// goes left first, then right. E.g. A,B,C with B selected, remove B: start at 1, C is
			// visible, so C is selected.
			int selected = _owner.SelectedIndex;
			DragTabPage selectedTab = _owner.SelectedTab;
			List.Remove(page);
			if (page != selectedTab)
			{
				selected = IndexOf(selectedTab);
			}

			selected = Math.Min(selected, this.Count - 1);

			for (int i = selected; i > -1; i--)
			{
				if (this[i].TabVisible)
				{
					_owner.SelectedIndex = i;

					return;
				}
			}

			for (int i = selected; i < this.Count - 1; i++)
			{
				if (this[i].TabVisible)
				{
					_owner.SelectedIndex = i;

					return;
				}
			}
		}

		/// <summary>
		/// While _moving is set, the insert and remove hooks skip adding or removing the child
		/// control and reselecting. One ItemsChanged runs afterwards. The index applies to the list
		/// after the page was taken out.
		/// </summary>
		public void Move(DragTabPage page, int index)
		{
			_moving = true;

			List.Remove(page);
			List.Insert(index, page);
            
			_moving = false;
			_owner.ItemsChanged();
		}

		/// <summary>
		/// Searches the TabPages collection for a DragTabPage whose Tag contains the specified object.
		/// </summary>
		/// <param name="tag">The object to look for in the Tag of each page</param>
		public DragTabPage Find(object tag)
		{
			foreach (DragTabPage page in this)
			{
				// object.Equals also matches a null tag to a page whose Tag is null.
				if (object.Equals(tag, page.Tag))
				{
					return page;
				}
			}
			return null;
		}
		#endregion

		#region protected overrides

		/// <summary>
		/// OnClear runs before the list is emptied, so the pages can still be enumerated and
		/// removed as child controls.
		/// </summary>
		protected override void OnClear()
		{
			base.OnClear();
			foreach (DragTabPage page in this)
			{
				_owner.Controls.Remove(page);
			}
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			_owner.ItemsChanged();
		}

		/// <summary>
		/// A newly inserted page becomes a child control before the visible list is rebuilt.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			Logger.WriteLog(string.Format("DragTabControl({0}).OnInsertComplete - begin", GetType()));
			base.OnInsertComplete(index, value);
			if (!_moving)
			{
				DragTabPage page = (DragTabPage)value;
				Logger.WriteLog(string.Format("DragTabControl.OnInsertComplete - adding page: {0}", page));

				_owner.Controls.Add(page);
				Logger.WriteLog("DragTabControl.OnInsertComplete - ItemsChanged");

				_owner.ItemsChanged();
			}
			Logger.WriteLog("DragTabControl.OnInsertComplete - end");
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			if (!_moving)
			{
				// The visible list is rebuilt before the page leaves Controls; if the removed page
				// is still selected, the page now at that index, clamped to the last one, is
				// selected. E.g. removing index 2 of 3 selects index 1.
				_owner.ItemsChanged();

				DragTabPage page = (DragTabPage)value;
				_owner.Controls.Remove(page);

				// make a new selection
				index = Math.Min(this.Count - 1, index);
				if (index > -1 && page == _owner.SelectedTab)
				{
					_owner.SelectedIndex = index;
				}
			}
		}

		/// <summary>
		/// Replacing a page by index only rebuilds the visible list and layout.
		/// </summary>
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			base.OnSet(index, oldValue, newValue);
			_owner.ItemsChanged();
		}
		#endregion

		#region private
		// the parent DragTabControl
		private DragTabControl _owner;
		/// <summary>
		/// Set only inside Move.
		/// </summary>
		private bool _moving;
		#endregion
	}
	#endregion

	#region DragTabControlDesigner

	/// <exclude />
	internal class DragTabControlDesigner : ControlDesigner
	{
		/// <summary>
		/// The point arrives in screen coordinates; reporting a hit over any tab makes the designer
		/// pass the click to the control, so tabs can be selected at design time.
		/// </summary>
		protected override bool GetHitTest(Point point)
		{
			DragTabControl tabControl = Control as DragTabControl;

			if (tabControl != null)
			{
				point = tabControl.PointToClient(point);

				if (tabControl.HitTest(point.X, point.Y) != null)
				{
					return true;
				}
			}

			return base.GetHitTest(point);
		}
	}
	#endregion
}
