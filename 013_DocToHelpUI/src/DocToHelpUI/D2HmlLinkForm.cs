/*
 * Edits one link hotspot by mapping the base form's hotspot text, style and attribute set onto one
 * of seven tab pages and back again. Each page's Tag holds its view and each kind's menu item's
 * Tag holds its page, and ChangeTab, CurrentDataControl and both link-to pickers all work through
 * those two links. LoadProperties picks the page from the style and attributes. The views' select
 * and check events then keep the page's target text current, and SetBtnOkEnabledOrDisabled allows
 * OK only while that text is non-blank. SaveProperties rebuilds the style and attributes from
 * whatever page is selected. LoadProperties selects items in views that only InitializeForm gives
 * a project.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util;
using DocToHelp;

namespace DocToHelpUI
{
	/// <summary>
	/// The link dialog: the hotspot links to a topic (picked by title, or in its document), a
	/// bookmark of a document, a link tag, a glossary term, or to the topics of keywords or groups.
	/// The kind is picked in the "Link to" list (a drop-down button or, for older editors, a combo
	/// box); each kind has its page. OK gives the link style (C1HJump, C1HPopup, C1HKeywordLink,
	/// C1HGroupLink) and its properties (tag, document, bookmark, keyword, group, displayin, window).
	/// </summary>
	public class D2HmlLinkForm : D2HmlBaseForm
	{
		protected Panel _panelLink;
		protected Label label6;
		protected ComboBox _cmbLinkTo;
		protected ToolStrip _tsLinkTo;
		protected ToolStripDropDownButton _cbLinkTo;
		protected ToolStripMenuItem topicTitleToolStripMenuItem;
		protected ToolStripMenuItem documentTopicToolStripMenuItem;
		protected ToolStripMenuItem documentBookmarkToolStripMenuItem;
		protected ToolStripMenuItem keywordToolStripMenuItem;
		protected ToolStripMenuItem groupToolStripMenuItem;
		protected ToolStripMenuItem linkTagToolStripMenuItem;
		protected ToolStripMenuItem glossaryTermToolStripMenuItem;
		protected TextBox _txtLink;
		protected TabControl _tabControl;
		protected TabPage _pgTopicNames;
		protected TabPage _pgTopics;
		protected TabPage _pgBookmarks;
		protected TabPage _pgKeywords;
		protected TabPage _pgGroups;
		protected TabPage _pgLinkTags;
		protected TabPage _pgGlossary;
		protected TextBox _txtTargetTopicTitle;
		protected TextBox _txtTargetKeyword;
		protected TextBox _txtTargetGroup;
		protected TextBox _txtBookmark;
		protected CheckBox _chkShowTargetInPopup;
		protected ComboBox _cbTopicWindow;
		protected ComboBox _cbKeywordWindow;
		protected ComboBox _cbKeywordDisplayIn;
		protected ComboBox _cbGroupWindow;
		protected ComboBox _cbGroupDisplayIn;
		protected ErrorProvider _errorProvider;
		/// <summary>
		/// When false, SetBtnOkEnabledOrDisabled only toggles OK and never puts an error icon on
		/// the tab control.
		/// </summary>
		protected bool _showErrorProvider = true;

		private D2HTopicView _topicNamesView;
		private D2HTopicView _documentTopicsView;
		private D2HTopicView _bookmarkTopicsView;
		private D2HTopicView _glossaryView;
		private D2HDocTopicLinkTagView _linkTagsView;
		private D2HKeywordGroupView _keywordsView;
		private D2HKeywordGroupView _groupsView;
		/// <summary>
		/// Holds the target text for pages without a target box (document topic, bookmark, link
		/// tag, glossary), since CurrentTagText has nowhere else to keep it there.
		/// </summary>
		private string _currentTagText = string.Empty;
		/// <summary>
		/// Starts true to match the designer, which hides _cmbLinkTo and leaves the tool strip
		/// shown.
		/// </summary>
		private bool _useToolStripDropDownButton = true;

		/// <summary>
		/// Index 0, "default", is also the value SaveProperties leaves out, so a link without a
		/// displayin attribute reads back as default.
		/// </summary>
		private static readonly string[] DisplayInValues = { "default", "dialog", "menu" };

		public D2HmlLinkForm()
		{
			_dialogType = D2HMLDialogType.Link;
			InitializeComponent();
			// Read-only, so the text saved from these boxes is always the text copied in from the
			// view through CurrentTagText.
			_txtTargetTopicTitle.ReadOnly = true;
			_txtTargetKeyword.ReadOnly = true;
			_txtTargetGroup.ReadOnly = true;
		}

		#region properties

		/// <summary>
		/// The view of the current page.
		/// </summary>
		internal IForD2HmlLinkForm CurrentDataControl
		{
			// Relies on every page's Tag holding its view, as CreatePage sets it; with no selected
			// tab this throws.
			get { return (IForD2HmlLinkForm)_tabControl.SelectedTab.Tag; }
		}

		/// <summary>
		/// The target text of the current page (the topic title, the checked keywords or groups...).
		/// </summary>
		protected string CurrentTagText
		{
			get
			{
				// Pages with a target box read the box, and other pages return the last value set,
				// so a get always returns what the previous set stored.
				TextBox box = GetTargetTextBox(_tabControl.SelectedTab);
				return box == null ? _currentTagText : box.Text;
			}
			set
			{
				// Null becomes empty, so the Trim in SetBtnOkEnabledOrDisabled never meets null.
				_currentTagText = value ?? string.Empty;
				TextBox box = GetTargetTextBox(_tabControl.SelectedTab);
				if (box != null)
					box.Text = _currentTagText;
			}
		}

		/// <summary>
		/// Whether the kind of link is picked with the drop-down button or the combo box.
		/// </summary>
		protected bool UseToolStripDropDownButton
		{
			get { return _useToolStripDropDownButton; }
			set
			{
				_useToolStripDropDownButton = value;
				_tsLinkTo.Visible = value;
				_cmbLinkTo.Visible = !value;
			}
		}

		protected override BehaviorConstants Behavior
		{
			get
			{
				// C1HPopup, C1HJump and any other style fall through to the topic-link behavior;
				// only keyword and group styles differ.
				if (IsStyle(D2HMLStylesHTML.C1HKeywordLink))
					return BehaviorConstants.d2hBehaviorKeywordLink;
				if (IsStyle(D2HMLStylesHTML.C1HGroupLink))
					return BehaviorConstants.d2hBehaviorGroupLink;
				return BehaviorConstants.d2hBehaviorTopicLink;
			}
		}

		#endregion

		#region the dialog's steps

		protected override void InitializeForm()
		{
			base.InitializeForm();
			// The edited text goes back through SetHotspotText in SaveProperties.
			_txtLink.Text = _text;

			D2HProject project = Project;
			// Only the topic-title and glossary views are switched to alphabetical order; the
			// document views keep their own mode.
			_topicNamesView.TopisViewMode = D2HTopicView.ViewMode.Alphabetical;
			_glossaryView.TopisViewMode = D2HTopicView.ViewMode.Alphabetical;
			// _linkTagsView sits in a D2HTopicView array, so D2HDocTopicLinkTagView must derive
			// from D2HTopicView.
			foreach (D2HTopicView view in new D2HTopicView[] { _topicNamesView, _documentTopicsView, _bookmarkTopicsView, _glossaryView, _linkTagsView })
				view.Project = project;
			_keywordsView.Project = project;
			// Both keyword and group pages use D2HKeywordGroupView; only the groups view has
			// ShowKeywords turned off, and this happens before it gets the project.
			_groupsView.ShowKeywords = false;
			_groupsView.Project = project;

			foreach (ComboBox window in new ComboBox[] { _cbTopicWindow, _cbKeywordWindow, _cbGroupWindow })
			{
				window.Items.Clear();
				// The blank first entry means no window, and SetWindow writes no window attribute
				// for it.
				window.Items.Add(string.Empty);
				if (project != null)
				{
					foreach (D2HWindow w in project.Windows)
						window.Items.Add(w.Name);
				}
			}
			foreach (ComboBox displayIn in new ComboBox[] { _cbKeywordDisplayIn, _cbGroupDisplayIn })
			{
				displayIn.Items.Clear();
				displayIn.Items.AddRange(DisplayInValues);
				// Each list starts at "default"; LoadProperties overrides this only for keyword
				// and group links.
				displayIn.SelectedIndex = 0;
			}
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			string window = _attributes.Contains("window") ? _attributes.Unescaped("window") : string.Empty;

			if (IsStyle(D2HMLStylesHTML.C1HKeywordLink) || IsStyle(D2HMLStylesHTML.C1HGroupLink))
			{
				bool keywords = IsStyle(D2HMLStylesHTML.C1HKeywordLink);
				string name = keywords ? "keyword" : "group";
				ChangeTab(keywords ? keywordToolStripMenuItem : groupToolStripMenuItem, false);
				// A stored keyword or group value goes in as stored, while the bare hotspot text
				// is first passed through Decoder.SetEscape, so SelectItem gets the same form
				// either way.
				CurrentDataControl.SelectItem(_attributes.Contains(name) ? _attributes[name] : Decoder.SetEscape(_text), false);
				SetControlText(keywords ? _cbKeywordDisplayIn : _cbGroupDisplayIn, _attributes.Contains("displayin") ? _attributes.Unescaped("displayin") : DisplayInValues[0]);
				SetControlText(keywords ? _cbKeywordWindow : _cbGroupWindow, window);
			}
			else
			{
				// Without a tag attribute the trimmed hotspot text names the target: a plain
				// hotspot " Setup " opens the topic-title page with the topic "Setup" selected.
				string tag = _attributes.Contains("tag") ? _attributes.Unescaped("tag") : _text.Trim();
				string document = _attributes.Contains("document") ? _attributes.Unescaped("document") : string.Empty;
				D2HLinkTag linkTag = Project == null ? null : Project.FindLinkTag(tag);
				// Order decides the page: the glossary prefix first, then a bookmark attribute,
				// then a known link tag, then a document, then the plain title. A prefixed tag
				// never reaches the link-tag check.
				if (tag.StartsWith(Const.D2HValues.GlossaryTermTopicPrefix, StringComparison.OrdinalIgnoreCase))
				{
					ChangeTab(glossaryTermToolStripMenuItem, false);
					// The prefix is cut off, so the glossary view is searched by the bare term.
					_glossaryView.SelectTopic(tag.Substring(Const.D2HValues.GlossaryTermTopicPrefix.Length), string.Empty);
				}
				else if (_attributes.Contains("bookmark"))
				{
					ChangeTab(documentBookmarkToolStripMenuItem, false);
					_txtBookmark.Text = _attributes.Unescaped("bookmark");
					_bookmarkTopicsView.SelectTopic(tag, document);
				}
				else if (linkTag != null)
				{
					ChangeTab(linkTagToolStripMenuItem, false);
					_linkTagsView.SelectLinkTag(tag);
				}
				else if (document.Length > 0)
				{
					ChangeTab(documentTopicToolStripMenuItem, false);
					_documentTopicsView.SelectTopic(tag, document);
				}
				else
				{
					ChangeTab(topicTitleToolStripMenuItem, false);
					_topicNamesView.SelectTopic(tag, string.Empty);
				}
				// Glossary links are saved as C1HPopup, so the box is checked for them too,
				// although ChangeTab has already disabled it on that page.
				_chkShowTargetInPopup.Checked = IsStyle(D2HMLStylesHTML.C1HPopup);
				SetControlText(_cbTopicWindow, window);
			}
			// Runs after the view has its selection, so the target text matches what was selected.
			CurrentTagText = CurrentDataControl.CurrentTagText;
		}

		protected override void SaveProperties()
		{
			SetHotspotText(_txtLink.Text);
			// A fresh set, so attributes of the old kind of link (a document or bookmark left from
			// a jump, say) never carry over into the new one.
			_attributes = new C1.Util.Properties();
			TabPage page = _tabControl.SelectedTab;
			if (page == _pgKeywords || page == _pgGroups)
			{
				bool keywords = page == _pgKeywords;
				_style = keywords ? D2HMLStylesHTML.C1HKeywordLink : D2HMLStylesHTML.C1HGroupLink;
				// Unlike the topic attributes, the keyword or group list is stored without
				// Decoder.SetEscape; LoadProperties hands it back raw to SelectItem.
				_attributes[keywords ? "keyword" : "group"] = CurrentTagText;
				string displayIn = GetControlText(keywords ? _cbKeywordDisplayIn : _cbGroupDisplayIn);
				// "default" is implied, so only other choices are written.
				if (displayIn != DisplayInValues[0])
					_attributes["displayin"] = displayIn;
				SetWindow(keywords ? _cbKeywordWindow : _cbGroupWindow);
				return;
			}

			// Glossary links are always popups; the other topic pages follow the checkbox.
			_style = _chkShowTargetInPopup.Checked || page == _pgGlossary ? D2HMLStylesHTML.C1HPopup : D2HMLStylesHTML.C1HJump;
			// Null on the link-tag page or when the view's selection is not a topic, in which case
			// no tag is written.
			D2HTopic topic = CurrentDataControl.SelectedItem as D2HTopic;
			if (page == _pgLinkTags)
			{
				D2HLinkTag linkTag = _linkTagsView.SelectedLinkTag;
				// With no link tag selected in the view, the tag falls back to CurrentTagText.
				_attributes["tag"] = Decoder.SetEscape(linkTag != null ? linkTag.Name : CurrentTagText);
			}
			else if (topic != null && page == _pgGlossary)
				_attributes["tag"] = Decoder.SetEscape(Const.D2HValues.GlossaryTermTopicPrefix + topic.Title);
			else if (topic != null)
			{
				_attributes["tag"] = Decoder.SetEscape(topic.Title);
				// Only the document-based pages record the document; a topic-title link is stored
				// by title alone.
				if ((page == _pgTopics || page == _pgBookmarks) && topic.Document != null)
					_attributes["document"] = Decoder.SetEscape(topic.Document.Name);
			}
			// A blank or whitespace-only bookmark writes nothing, which leaves a plain
			// document-topic link.
			if (page == _pgBookmarks && _txtBookmark.Text.Trim().Length > 0)
				_attributes["bookmark"] = Decoder.SetEscape(_txtBookmark.Text.Trim());
			SetWindow(_cbTopicWindow);
		}

		protected override void SetBtnOkEnabledOrDisabled()
		{
			// Only the text is checked, not whether a view item is selected, so whitespace-only
			// text keeps OK off.
			bool ok = CurrentTagText.Trim().Length > 0;
			_btnOK.Enabled = ok;
			if (_showErrorProvider)
				_errorProvider.SetError(_tabControl, ok ? string.Empty : Properties.Resources.sCannotApplyHotspot);
		}

		#endregion

		#region helpers

		/// <summary>
		/// Shows the page of a kind of link (the kind's menu item), optionally focusing its view.
		/// </summary>
		protected void ChangeTab(ToolStripMenuItem item, bool focus)
		{
			// The menu item's Tag is set by CreatePage; if that page is not in the tab control,
			// nothing changes.
			TabPage page = (TabPage)item.Tag;
			if (!_tabControl.TabPages.Contains(page))
				return;
			_tabControl.SelectedTab = page;
			_cbLinkTo.Text = item.Text;
			// The guard avoids setting the combo again when it already shows this item; the
			// handler's own tab check stops the round trip.
			if (_cmbLinkTo.SelectedItem != item)
				_cmbLinkTo.SelectedItem = item;
			bool topicPage = page != _pgKeywords && page != _pgGroups;
			// The popup box applies to the title, document, bookmark and link-tag pages. Keyword
			// and group pages have their own window list, so the topic window list is disabled
			// there.
			_chkShowTargetInPopup.Enabled = topicPage && page != _pgGlossary;
			_cbTopicWindow.Enabled = topicPage;
			CurrentTagText = CurrentDataControl.CurrentTagText;
			if (focus)
				CurrentDataControl.ThisControl.Focus();
		}

		private bool IsStyle(string style)
		{
			// Spaces are stripped and case is ignored, so a stored style written with spaces or in
			// other casing still matches the constant.
			return string.Compare(_style.Replace(" ", ""), style, StringComparison.OrdinalIgnoreCase) == 0;
		}

		private void SetWindow(ComboBox window)
		{
			string name = GetControlText(window);
			if (name.Length > 0)
				_attributes["window"] = Decoder.SetEscape(name);
		}

		private TextBox GetTargetTextBox(TabPage page)
		{
			if (page == _pgTopicNames)
				return _txtTargetTopicTitle;
			if (page == _pgKeywords)
				return _txtTargetKeyword;
			if (page == _pgGroups)
				return _txtTargetGroup;
			return null;
		}

		private void View_Changed(object sender, TreeViewEventArgs e)
		{
			// Events from the views of pages not shown are ignored; only the current view updates
			// the text and OK.
			if (_tabControl.SelectedTab != null && sender == CurrentDataControl)
			{
				CurrentTagText = CurrentDataControl.CurrentTagText;
				SetBtnOkEnabledOrDisabled();
			}
		}

		private void LinkTo_Clicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Focus moves into the chosen page's view, because the user picked the kind from the
			// drop-down.
			ChangeTab((ToolStripMenuItem)e.ClickedItem, true);
			SetBtnOkEnabledOrDisabled();
		}

		private void _cmbLinkTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			ToolStripMenuItem item = _cmbLinkTo.SelectedItem as ToolStripMenuItem;
			// Skips when the page is already shown, which is the case when ChangeTab itself set
			// SelectedItem.
			if (item != null && _tabControl.SelectedTab != item.Tag)
			{
				ChangeTab(item, false);
				SetBtnOkEnabledOrDisabled();
			}
		}

		#endregion

		#region designer

		/// <summary>
		/// Links page.Tag to the view and item.Tag to the page, and adds the item to both pickers,
		/// so the order of CreatePage calls sets both the page order and the menu order.
		/// </summary>
		private TabPage CreatePage(string name, ToolStripMenuItem item, string text, Control view, params Control[] below)
		{
			TabPage page = new TabPage(text);
			page.Name = name;
			page.Tag = view;
			item.Text = text;
			item.Tag = page;
			view.Dock = DockStyle.Fill;
			// Only tree views raise the select and check events that keep the target text and OK
			// current.
			TreeView tree = view as TreeView;
			if (tree != null)
			{
				// With HideSelection off, the selected target stays visible while focus is on
				// another control.
				tree.HideSelection = false;
				tree.AfterSelect += new TreeViewEventHandler(View_Changed);
				tree.AfterCheck += new TreeViewEventHandler(View_Changed);
			}
			page.Controls.Add(view);
			// Controls below the view are placed two per row, label then field, in a two-column
			// table docked at the bottom of the page.
			if (below.Length > 0)
			{
				TableLayoutPanel panel = new TableLayoutPanel();
				panel.AutoSize = true;
				panel.ColumnCount = 2;
				panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
				panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
				panel.Dock = DockStyle.Bottom;
				foreach (Control c in below)
				{
					c.Dock = DockStyle.Fill;
					panel.Controls.Add(c);
				}
				page.Controls.Add(panel);
			}
			_tabControl.TabPages.Add(page);
			_cbLinkTo.DropDownItems.Add(item);
			_cmbLinkTo.Items.Add(item);
			return page;
		}

		private static Label CreateLabel(string text)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Text = text;
			label.TextAlign = ContentAlignment.MiddleLeft;
			return label;
		}

		private static ComboBox CreateComboBox(bool list)
		{
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = list ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			return combo;
		}

		/// <summary>
		/// Ends by showing the topic-title page, so CurrentDataControl has a selected tab before
		/// LoadProperties runs.
		/// </summary>
		private void InitializeComponent()
		{
			this._panelLink = new Panel();
			this.label6 = new Label();
			this._cmbLinkTo = CreateComboBox(true);
			this._tsLinkTo = new ToolStrip();
			this._cbLinkTo = new ToolStripDropDownButton();
			this.topicTitleToolStripMenuItem = new ToolStripMenuItem();
			this.documentTopicToolStripMenuItem = new ToolStripMenuItem();
			this.documentBookmarkToolStripMenuItem = new ToolStripMenuItem();
			this.keywordToolStripMenuItem = new ToolStripMenuItem();
			this.groupToolStripMenuItem = new ToolStripMenuItem();
			this.linkTagToolStripMenuItem = new ToolStripMenuItem();
			this.glossaryTermToolStripMenuItem = new ToolStripMenuItem();
			this._txtLink = new TextBox();
			this._tabControl = new TabControl();
			this._txtTargetTopicTitle = new TextBox();
			this._txtTargetKeyword = new TextBox();
			this._txtTargetGroup = new TextBox();
			this._txtBookmark = new TextBox();
			this._chkShowTargetInPopup = new CheckBox();
			this._cbTopicWindow = CreateComboBox(false);
			this._cbKeywordWindow = CreateComboBox(false);
			this._cbKeywordDisplayIn = CreateComboBox(true);
			this._cbGroupWindow = CreateComboBox(false);
			this._cbGroupDisplayIn = CreateComboBox(true);
			this._errorProvider = new ErrorProvider();
			this._topicNamesView = new D2HTopicView();
			this._documentTopicsView = new D2HTopicView();
			this._bookmarkTopicsView = new D2HTopicView();
			this._glossaryView = new D2HGlossaryView();
			this._linkTagsView = new D2HDocTopicLinkTagView();
			this._keywordsView = new D2HKeywordGroupView();
			this._groupsView = new D2HKeywordGroupView();
			this._panelLink.SuspendLayout();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			// _lblHotspotText, _txtLink: the hotspot text
			this._lblHotspotText.Text = "&Text:";
			this._lblLink.Visible = false;
			this._txtLink.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this._txtLink.Location = new Point(75, 5);
			this._txtLink.Name = "_txtLink";
			this._txtLink.Size = new Size(225, 21);
			// label6, _cmbLinkTo, _tsLinkTo: the kind of link
			this.label6.AutoSize = true;
			this.label6.Location = new Point(4, 7);
			this.label6.Name = "label6";
			this.label6.Text = "Link t&o:";
			this._cmbLinkTo.Location = new Point(75, 3);
			this._cmbLinkTo.Name = "_cmbLinkTo";
			this._cmbLinkTo.Size = new Size(180, 21);
			this._cmbLinkTo.Visible = false;
			this._cmbLinkTo.SelectedIndexChanged += new EventHandler(this._cmbLinkTo_SelectedIndexChanged);
			this._cbLinkTo.Name = "_cbLinkTo";
			this._cbLinkTo.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.LinkTo_Clicked);
			this._tsLinkTo.Dock = DockStyle.None;
			this._tsLinkTo.GripStyle = ToolStripGripStyle.Hidden;
			this._tsLinkTo.Items.Add(this._cbLinkTo);
			this._tsLinkTo.Location = new Point(72, 1);
			this._tsLinkTo.Name = "_tsLinkTo";
			// _tabControl: one page a kind
			this._tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._tabControl.Location = new Point(0, 30);
			this._tabControl.Name = "_tabControl";
			this._tabControl.Size = new Size(300, 200);
			this._chkShowTargetInPopup.AutoSize = true;
			this._chkShowTargetInPopup.Name = "_chkShowTargetInPopup";
			this._chkShowTargetInPopup.Text = "Show target in &popup";
			this._pgTopicNames = CreatePage("_pgTopicNames", topicTitleToolStripMenuItem, "Topic Title", _topicNamesView,
				CreateLabel("Topic:"), _txtTargetTopicTitle);
			this._pgTopics = CreatePage("_pgTopics", documentTopicToolStripMenuItem, "Document Topic", _documentTopicsView);
			this._pgBookmarks = CreatePage("_pgBookmarks", documentBookmarkToolStripMenuItem, "Document Bookmark", _bookmarkTopicsView,
				CreateLabel("&Bookmark:"), _txtBookmark);
			this._pgKeywords = CreatePage("_pgKeywords", keywordToolStripMenuItem, "Keyword", _keywordsView,
				CreateLabel("Keywords:"), _txtTargetKeyword, CreateLabel("&Display in:"), _cbKeywordDisplayIn,
				CreateLabel("&Window:"), _cbKeywordWindow);
			this._pgGroups = CreatePage("_pgGroups", groupToolStripMenuItem, "Group", _groupsView,
				CreateLabel("Groups:"), _txtTargetGroup, CreateLabel("&Display in:"), _cbGroupDisplayIn,
				CreateLabel("&Window:"), _cbGroupWindow);
			this._pgLinkTags = CreatePage("_pgLinkTags", linkTagToolStripMenuItem, "Link Tag", _linkTagsView);
			this._pgGlossary = CreatePage("_pgGlossary", glossaryTermToolStripMenuItem, "Glossary Term", _glossaryView);
			// _panelLink: the kind, its page, and the topic link's popup and window
			TableLayoutPanel topicOptions = new TableLayoutPanel();
			topicOptions.AutoSize = true;
			topicOptions.ColumnCount = 3;
			topicOptions.Dock = DockStyle.Bottom;
			topicOptions.Controls.Add(this._chkShowTargetInPopup);
			topicOptions.Controls.Add(CreateLabel("&Window:"));
			topicOptions.Controls.Add(this._cbTopicWindow);
			this._panelLink.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._panelLink.Controls.Add(this._tabControl);
			this._panelLink.Controls.Add(topicOptions);
			this._panelLink.Controls.Add(this._tsLinkTo);
			this._panelLink.Controls.Add(this._cmbLinkTo);
			this._panelLink.Controls.Add(this.label6);
			this._panelLink.Location = new Point(0, 30);
			this._panelLink.Name = "_panelLink";
			this._panelLink.Size = new Size(300, 265);
			// _gbOptions below the link panel
			this._gbOptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._gbOptions.Location = new Point(0, 300);
			this._splitContainerMain.Panel1.Controls.Add(this._txtLink);
			this._splitContainerMain.Panel1.Controls.Add(this._panelLink);
			// D2HmlLinkForm
			this.ClientSize = new Size(640, 420);
			this.MinimumSize = new Size(560, 420);
			this.Name = "D2HmlLinkForm";
			this.Text = "Link";
			this._panelLink.ResumeLayout(false);
			this._panelLink.PerformLayout();
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
			ChangeTab(topicTitleToolStripMenuItem, false);
		}

		#endregion
	}
}
