/*
 * A dockable help pane that wraps a dynamic help control with a custom-painted title bar and close
 * button, plus a toolbar for back, forward, external Search, Index and Contents, and a pin button.
 * Init must be called to set the resolver, start a two-second timer that refreshes the topic map
 * while the pane is visible, and hook the browser's navigation events that enable back and
 * forward. On load, the pane uses an embedded topic map when no ".xml" file sits beside the help
 * file, and the title shows " *" while the map has unsaved changes. D2HDynamicHelpPanel ties
 * Visible to collapsing the enclosing CollapsibleSplitContainer panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Diagnostics;
using C1.Win.C1DynamicHelp;
using DocToHelpUI.Properties;
using C1.D2HGlobals;
using C1.Win.C1Ribbon;

namespace DocToHelpUI
{
	[ToolboxItem(false)]
	public class DynamicHelp : BorderedUserControl
	{
		HighlightButton _btnClose;
		Timer _timer;
		/// <summary>
		/// The panel subclass moves the splitter by this many pixels when the pane is shown too
		/// narrow.
		/// </summary>
		int _defaultWidth = 50;

		private IContainer components;
		private DoubleBufferedPanel _titleBar;
		private ToolStrip _toolStrip;
		private ToolStripButton helpSearch;
		private ToolStripButton helpIndex;
		private ToolStripButton helpContents;
		private Label _titleLabel;
		public C1.Win.C1DynamicHelp.C1DynamicHelp c1DynamicHelp1;
		private ToolStripButton back;
		private ToolStripButton forward;
		private ToolStripButton pinDown;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;

		public DynamicHelp()
		{
			InitializeComponent();

			_toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(_toolStrip_ItemClicked);

			// make a title label look exact title label from Visual Studio DockTabs 
			_titleBar.Text = _titleLabel.Text;
			// The title bar paints its own Text and Font in _titleBar_Paint. The label is hidden
			// but still supplies the base title for the saved and changed handlers.
			_titleBar.Font = _titleLabel.Font;
			_titleLabel.Visible = false;

			_btnClose = new HighlightButton(Properties.Resources.DragTabBtnClose);
			_btnClose.BackColor = Color.Transparent;
			_btnClose.Dock = DockStyle.Right;
			_titleBar.Controls.Add(_btnClose);
			_btnClose.Click += _btnClose_Click;
		}

		public ToolStrip ToolStrip
		{
			get { return _toolStrip; }
		}

		public bool HelpIsVisible
		{
			get
			{
				// A pane with zero width or height counts as not showing even when Visible is
				// true, as happens inside a collapsed panel.
				if (Visible && ClientSize.Width > 0 && ClientSize.Height > 0)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// See Document.AuthoringMode property
		/// </summary>
		public bool SwitchAuthoringModeOnKeyboard(Keys keyData)
		{
			switch (keyData)
			{
				// Only these two exact key combinations are handled and return true; any other
				// keys, including A or R with fewer modifiers, return false.
				case Keys.Control | Keys.Alt | Keys.Shift | Keys.A:
					c1DynamicHelp1.AuthoringMode = true;
					return true;
				case Keys.Control | Keys.Alt | Keys.Shift | Keys.R:
					c1DynamicHelp1.AuthoringMode = false;
					return true;
			}
			return false;
		}

		/// <summary>
		/// Save topic map when user going to close form.
		/// </summary>
		public void SaveIfNeed()
		{
			// Prompts only when there are unsaved changes; answering No just skips the save.
			if (c1DynamicHelp1.TopicMap.HasChanges)
			{
				string msg = Properties.Resources.sSaveChangesToTopicMap;
				string caption = Properties.Resources.sApplicationName;
				if (MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					c1DynamicHelp1.TopicMap.Save();
				}
			}
		}

		public int DefaultWidth
		{
			get
			{
				return _defaultWidth;
			}
			set
			{
				_defaultWidth = value;
			}
		}

		public void Init()
		{
			// Init timer
			_timer = new Timer();
			_timer.Interval = 2000;
			_timer.Tick += new EventHandler(_timer_Tick);
			// Until Init runs, there is no refresh timer and the back and forward buttons stay
			// disabled, because nothing updates their Enabled state.
			_timer.Enabled = true;

			// Init c1DynamicHelp1
			c1DynamicHelp1.Resolver = new D2HControlResolver();

			// Event handlers
			c1DynamicHelp1.Browser.CanGoBackChanged += new EventHandler(Browser_CanGoBackChanged);
			c1DynamicHelp1.Browser.CanGoForwardChanged += new EventHandler(Browser_CanGoForwardChanged);

		}


		public void ShowOnlyIconsInToolbar()
		{
			for (int i = 0; i < _toolStrip.Items.Count; i++)
			{
				// Separators are included as well, so every item shows its image only.
				_toolStrip.Items[i].DisplayStyle = ToolStripItemDisplayStyle.Image;
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams p = base.CreateParams;
				// Composited painting double-buffers the whole child tree, which keeps the custom
				// title bar and docked children from flickering.
				p.ExStyle |= 0x02000000;    // WS_EX_COMPOSITED 
				return p;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			c1DynamicHelp1.HelpSource = Installation.HelpFile;

			// For example, a HelpFile of "X.chm" is checked as "X.chm.xml". If that file is
			// missing, the topic map is parsed from an embedded XML resource.
			if (!File.Exists(Installation.HelpFile + ".xml"))
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(Resources.VelteNor_Doc_To_Help_chm);
				c1DynamicHelp1.TopicMap.XmlSource = doc;
			}

			c1DynamicHelp1.TopicMap.TopicMapChanged += TopicMap_TopicMapChanged;
			c1DynamicHelp1.TopicMap.TopicMapSaved += TopicMap_TopicMapSaved;
		}

		event EventHandler dm;
		/// <summary>
		/// The custom accessors store handlers in the private delegate dm, which only
		/// OnClickCloseButton invokes.
		/// </summary>
		public event
		 EventHandler ClickCloseButton
		{
			add { dm += value; }
			remove { dm -= value; }
		}
		/// <summary>
		/// Virtual so that the panel subclass can hide itself before the handlers run.
		/// </summary>
		protected virtual void OnClickCloseButton(EventArgs e)
		{
			if (dm != null)
				dm(this, e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			Debug.WriteLine(string.Concat("Size: [", ClientSize.Width, "x", ClientSize.Height, "], Visible: ", Visible, ", HelpIsVisible: ", HelpIsVisible));
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			Debug.WriteLine(string.Concat("Size: [", ClientSize.Width, "x", ClientSize.Height, "], Visible: ", Visible, ", HelpIsVisible: ", HelpIsVisible));
		}

		private void ShowExternalHelp(HelpTab tab)
		{
			try
			{
				// Opens nothing when the provider's source file is missing. A Win32Exception with
				// file-not-found is ignored, and any other Win32 error is rethrown.
				if (File.Exists(c1DynamicHelp1.Provider.Source))
					c1DynamicHelp1.Provider.ShowExternalHelp(tab);
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				if (ex.NativeErrorCode != Win32ErrorCodes.ERROR_FILE_NOT_FOUND)
					throw;
			}
		}

		void _toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// pinDown is not handled here; CheckOnClick toggles it, and pinDown_CheckedChanged
			// reacts.
			if (e.ClickedItem == helpSearch) ShowExternalHelp(HelpTab.Search);
			else if (e.ClickedItem == helpIndex) ShowExternalHelp(HelpTab.Index);
			else if (e.ClickedItem == helpContents) ShowExternalHelp(HelpTab.Contents);

			else if (e.ClickedItem == back) c1DynamicHelp1.Browser.GoBack();
			else if (e.ClickedItem == forward) c1DynamicHelp1.Browser.GoForward();
		}

		private void pinDown_CheckedChanged(object sender, EventArgs e)
		{
			c1DynamicHelp1.IsPinnedDown = pinDown.Checked;

			// The image and tooltip follow the checked state, so they show whether the contents
			// are currently locked.
			pinDown.Image = pinDown.Checked ? Resources.pinned : Resources.unpinned;
			pinDown.ToolTipText = pinDown.Checked ? Resources.sContentsLocked : Resources.sLockContents;
		}

		void Browser_CanGoForwardChanged(object sender, EventArgs e)
		{
			forward.Enabled = c1DynamicHelp1.Browser.CanGoForward;
		}

		void Browser_CanGoBackChanged(object sender, EventArgs e)
		{
			back.Enabled = c1DynamicHelp1.Browser.CanGoBack;
		}

		#region Handlers to make panel look exact Visual Studio tool window

		private void _titleBar_Paint(object sender, PaintEventArgs e)
		{
			Renderer.RenderNavigationLabel(e.Graphics, _titleBar, false, false);
		}

		private void _btnClose_Click(object sender, EventArgs e)
		{
			OnClickCloseButton(EventArgs.Empty);
		}

		private void TopicMap_TopicMapSaved(object sender, EventArgs e)
		{
			_titleBar.Text = _titleLabel.Text;
			_titleBar.Refresh();
		}

		private void TopicMap_TopicMapChanged(object sender, EventArgs e)
		{
			// The " *" marks unsaved topic map changes; TopicMap_TopicMapSaved restores the plain
			// title.
			_titleBar.Text = _titleLabel.Text + " *";
			_titleBar.Refresh();
		}
		#endregion

		void _timer_Tick(object sender, EventArgs e)
		{
			// Checks Visible only, not HelpIsVisible, so the refresh still runs while the pane
			// sits in a zero-size panel.
			if (Visible)
			{
				// refresh transparent topics
				c1DynamicHelp1.TopicMap.Refresh();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The help control is added first and the title bar last, so by reverse z-order docking
		/// the title bar takes the top, the toolbar (docked to the top by default) sits below it,
		/// and the help control fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this._titleBar = new DoubleBufferedPanel();
			this._titleLabel = new Label();
			this._toolStrip = new ToolStrip();
			this.back = new ToolStripButton();
			this.forward = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.helpSearch = new ToolStripButton();
			this.helpIndex = new ToolStripButton();
			this.helpContents = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.pinDown = new ToolStripButton();
			this.c1DynamicHelp1 = new C1.Win.C1DynamicHelp.C1DynamicHelp();
			this._titleBar.SuspendLayout();
			this._toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// _titleBar
			// 
			this._titleBar.Controls.Add(this._titleLabel);
			this._titleBar.Dock = DockStyle.Top;
			this._titleBar.Location = new Point(0, 0);
			this._titleBar.Name = "_titleBar";
			this._titleBar.Padding = new Padding(3, 0, 0, 0);
			this._titleBar.Size = new Size(269, 20);
			this._titleBar.TabIndex = 0;
			this._titleBar.Paint += new PaintEventHandler(this._titleBar_Paint);
			// 
			// _titleLabel
			// 
			this._titleLabel.BackColor = Color.Transparent;
			this._titleLabel.Dock = DockStyle.Left;
			this._titleLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this._titleLabel.Location = new Point(3, 0);
			this._titleLabel.Name = "_titleLabel";
			this._titleLabel.Size = new Size(130, 20);
			this._titleLabel.TabIndex = 0;
			this._titleLabel.Text = "Dynamic Help";
			this._titleLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// _toolStrip
			// 
			this._toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new ToolStripItem[] {
				this.back,
				this.forward,
				this.toolStripSeparator1,
				this.helpSearch,
				this.helpIndex,
				this.helpContents,
				this.toolStripSeparator2,
				this.pinDown});
			this._toolStrip.Location = new Point(0, 20);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.Size = new Size(269, 25);
			this._toolStrip.TabIndex = 2;
			this._toolStrip.Text = "toolStrip1";
			// 
			// back
			// 
			this.back.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.back.Enabled = false;
			this.back.Image = Resources.back_16x16;
			this.back.ImageTransparentColor = Color.Magenta;
			this.back.Name = "back";
			this.back.Size = new Size(23, 22);
			this.back.Text = "Back";
			// 
			// forward
			// 
			this.forward.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.forward.Enabled = false;
			this.forward.Image = Resources.forward_16x16;
			this.forward.ImageTransparentColor = Color.Magenta;
			this.forward.Name = "forward";
			this.forward.Size = new Size(23, 22);
			this.forward.Text = "Forward";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 25);
			// 
			// helpSearch
			// 
			this.helpSearch.Image = Resources.Search;
			this.helpSearch.ImageTransparentColor = Color.Magenta;
			this.helpSearch.Name = "helpSearch";
			this.helpSearch.Size = new Size(62, 22);
			this.helpSearch.Text = "&Search";
			// 
			// helpIndex
			// 
			this.helpIndex.Image = Resources.index_16x16;
			this.helpIndex.ImageTransparentColor = Color.Magenta;
			this.helpIndex.Name = "helpIndex";
			this.helpIndex.Size = new Size(55, 22);
			this.helpIndex.Text = "&Index";
			// 
			// helpContents
			// 
			this.helpContents.Image = Resources.TOC16;
			this.helpContents.ImageTransparentColor = Color.Magenta;
			this.helpContents.Name = "helpContents";
			this.helpContents.Size = new Size(75, 22);
			this.helpContents.Text = "&Contents";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 25);
			// 
			// pinDown
			// 
			this.pinDown.CheckOnClick = true;
			this.pinDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.pinDown.Image = Resources.unpinned;
			this.pinDown.ImageTransparentColor = Color.Magenta;
			this.pinDown.Name = "pinDown";
			this.pinDown.Size = new Size(23, 20);
			this.pinDown.Text = "Lock contents";
			this.pinDown.CheckedChanged += new EventHandler(this.pinDown_CheckedChanged);
			// 
			// c1DynamicHelp1
			// 
			this.c1DynamicHelp1.BorderStyle = BorderStyle.None;
			this.c1DynamicHelp1.Dock = DockStyle.Fill;
			this.c1DynamicHelp1.Location = new Point(0, 45);
			this.c1DynamicHelp1.MouseHoverDelay = 400;
			this.c1DynamicHelp1.Name = "c1DynamicHelp1";
			this.c1DynamicHelp1.Size = new Size(269, 345);
			this.c1DynamicHelp1.TabIndex = 3;
			// 
			// DynamicHelp
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this.c1DynamicHelp1);
			this.Controls.Add(this._toolStrip);
			this.Controls.Add(this._titleBar);
			this.Name = "DynamicHelp";
			this.Size = new Size(269, 391);
			this._titleBar.ResumeLayout(false);
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

	[ToolboxItem(false)]
	public class D2HDynamicHelpPanel : DynamicHelp
	{
		public D2HDynamicHelpPanel() : base()
		{
			ParentChanged += new EventHandler(D2HDynamicHelpPanel_ParentChanged);
		}

		public Form MainForm { get { return TopLevelControl as Form; } }

		#region C1ChildPanel
		/// <summary>
		/// Declared with new rather than override, so only calls made through a D2HDynamicHelpPanel
		/// reference run this collapse logic; setting Visible through a Control reference bypasses
		/// it.
		/// </summary>
		public new bool Visible
		{
			get { return base.Visible; }
			set
			{
				CollapsibleSplitContainer parent = ParentSplitContainer;
				if (base.Visible != value)
					base.Visible = value; // may be not as simple as this
				if (parent == null)
					return;
				// With no fixed panel, the specific panel containing the pane is collapsed;
				// otherwise the container's own Collapsed property is set.
				if (parent.FixedPanel == FixedPanel.None)
				{
					SplitterPanel cp = ParentPanel;
					if (parent != null && cp != null)
					{
						if (parent.Panel1 == cp)
							parent.Panel1Collapsed = !value;
						else
							parent.Panel2Collapsed = !value;
					}
				}
				else
					parent.Collapsed = !value;
				// This paragraph is neccessary for moving Splitter while showing and hiding panel
				if (value == true)
				{
					// For example, with SplitterDistance 600 and DefaultWidth 50, the distance
					// becomes 550, giving Panel2 another 50 pixels when the pane is in Panel2.
					if ((Visible && !HelpIsVisible) || Width < DefaultWidth)
					{
						parent.SplitterDistance -= DefaultWidth;
					}
				}
			}
		}

		protected override void OnClickCloseButton(EventArgs e)
		{
			// Hiding first means subscribers to ClickCloseButton see the pane already collapsed.
			Visible = false;
			base.OnClickCloseButton(e);
		}

		private SplitterPanel ParentPanel
		{
			get
			{
				// PARENT here may be not immediately, find it:
				Control P = Parent;
				// Walks up through the ancestors and returns the nearest SplitterPanel, which is
				// the innermost one when containers are nested.
				while (P != null)
				{
					if (P is SplitterPanel)
						return (SplitterPanel)P;
					P = P.Parent;
				}
				return null;
			}
		}
		private CollapsibleSplitContainer ParentSplitContainer
		{
			get
			{
				// PARENT here may be not immediately, find it:
				Control P = Parent;
				while (P != null)
				{
					if (P is CollapsibleSplitContainer)
						return P as CollapsibleSplitContainer;
					P = P.Parent;
				}
				return null;
			}
		}
		/// <summary>
		/// Bind to SplitContainer for reshow this control when splitter moved
		/// </summary>
		private void D2HDynamicHelpPanel_ParentChanged(object sender, EventArgs e)
		{
			CollapsibleSplitContainer parent = ParentSplitContainer;
			// The handler is attached on each parent change for which a container is found.
			if (parent != null)
				parent.SplitterMoved += new SplitterEventHandler(parent_SplitterMoved);
		}

		private void parent_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Dragging the splitter open gives the pane's panel width again, so a hidden pane is
			// made visible (a hidden pane keeps its last width, also once its panel is collapsed).
			if (ParentPanel.Width > 0 && !base.Visible)
				base.Visible = true;
		} 
		#endregion

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// D2HDynamicHelpPanel
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Name = "D2HDynamicHelpPanel";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
