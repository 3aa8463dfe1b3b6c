using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace C1.D2H.Gui.Themes
{
#if INTERNAL
	internal
# else
	public
#endif
  partial class EditDialog : Form
	{
		private static readonly string Caption = C1.Util.Localization.C1Localizer.GetString("{0} - Theme Properties");
		private static readonly string CreateDataQuestion = C1.Util.Localization.C1Localizer.GetString("Theme properties file is not found:\n{0}\n\nDo you want to create it with default values?");

		public Theme Theme
		{
			get { return _theme; }
		}

		public Button DefaultButton
		{
			get { return btnOK; }
		}

    public FramePosition NavigatorPosition
    {
      get { return (FramePosition)layoutPosition.Tag; }
    }

		public new DialogResult ShowDialog(string themeFolder)
		{
			if (!LoadData(themeFolder))
			{
				return DialogResult.Abort;
			}
      this.Text = string.Format(Caption, Path.GetFileName(themeFolder));
      Application.DoEvents();
			return base.ShowDialog(_parent.Viewer);
		}

		private void FillTreeNodes()
		{
			TreeNode generalNode;
			TreeNode navigatorNode = null;
			if (_theme.Platform != PlatformConstants.d2hPlatformHTML)
			{
        navigatorNode = AddNode(Nodes.Navigator, "Navigator", "Navigator", null);
        _selectedNode = AddNode(Nodes.Background, "Background", backnav, navigatorNode);
        _layoutNode = AddNode(Nodes.Layout, "Layout", layout, navigatorNode);
        AddNode(Nodes.Customize, "Customize", customize, navigatorNode);
			}
			else if (_theme.Platform == PlatformConstants.d2hPlatformHTML)
			{
				generalNode = AddNode(Nodes.General, "Globals", null, null);
        _selectedNode = AddNode(Nodes.Background, "Globals", options, generalNode);
        _layoutNode = _selectedNode;
        navigatorNode = AddNode(Nodes.Toolbars, "Navigator", "Navigator", null);
        AddNode(Nodes.ToolbarsConfiguration.Configuration, "Configuration", configurator, navigatorNode);
				generalNode = AddNode(Nodes.ToolbarsConfiguration.MainToolbar, "MainToolbar", "MainToolbar", navigatorNode);
        AddNode(Nodes.Layout, "Main", generaltoolbar, generalNode);
        AddNode(Nodes.Background, "Main", backtoolbar, generalNode);
        generalNode = AddNode(Nodes.ToolbarsConfiguration.LeftToolbar, "LeftToolbar", "LeftToolbar", navigatorNode);
        AddNode(Nodes.Layout, "Left", generaltoolbar, generalNode);
        AddNode(Nodes.Background, "Left", backtoolbar, generalNode);
        generalNode = AddNode(Nodes.ToolbarsConfiguration.TopicToolbar, "TopicToolbar", "TopicToolbar", navigatorNode);
        AddNode(Nodes.Layout, "Topic", generaltoolbar, generalNode);
        AddNode(Nodes.Background, "Topic", backtoolbar, generalNode);
			}

      generalNode = AddNode(Nodes.Commands, "Commands", null, navigatorNode);
			AddNode(Nodes.Command.Previous, "Previous", navigator, generalNode);
			AddNode(Nodes.Command.Next, "Next", navigator, generalNode);
      if (_theme.Platform == PlatformConstants.d2hPlatformHTML)
      {
        AddNode(Nodes.Command.Contents, "Contents", selector, generalNode);
        AddNode(Nodes.Command.Index, "Index", selector, generalNode);
        AddNode(Nodes.Command.Search, "Search", selector, generalNode);
        AddNode(Nodes.Command.HideNavigationPanel, "HideNavigationPane", selector, generalNode);
        AddNode(Nodes.Command.SyncToc, "SyncToc", syncToc, generalNode);
        AddNode(Nodes.Command.Favorites, "Favorites", selector, generalNode);
        AddNode(Nodes.Command.FavoritesAdd, "FavoritesAdd", selector, generalNode);
        AddNode(Nodes.Command.Email, "Email", selector, generalNode);
        AddNode(Nodes.Command.Print, "Print", selector, generalNode);
        for (int i = 0; i < properties.Command.Count; i++)
        {
          Data.CommandRow row = properties.Command[i];
          if (!row.IsCustomNull() && row.Custom)
          {
            string id = Path.GetFileName(row.Node);
            AddNode(id, id, customCommand, generalNode);
          }
        }
      }
			generalNode = AddNode(Nodes.Main, "Document", "Document", null);
			AddNode(Nodes.Layout, "TopicTextLayout", topicTextLayout, generalNode);
			AddNode(Nodes.Background, "Background", background, generalNode);
			AddNode(Nodes.Customize, "Customize", customize, generalNode);
			AddNode(Nodes.Breadcrumbs, "Breadcrumbs", breadcrumbs, generalNode);
			generalNode = AddNode(Nodes.Popup, "Popup", "Popup", null);
			AddNode(Nodes.Background, "Background", back, generalNode);
			AddNode(Nodes.Customize, "Customize", customize, generalNode);
			generalNode = AddNode(Nodes.Secondary, "Secondary", "Secondary", null);
			AddNode(Nodes.Background, "Background", back, generalNode);
			AddNode(Nodes.Customize, "Customize", customize, generalNode);
			if (_theme.Platform == PlatformConstants.d2hPlatformHTML)
			{
				generalNode = AddNode(Nodes.Contents, "Contents", "Contents", null);
				AddNode(Nodes.Background, "Background", back, generalNode);
				AddNode(Nodes.Command.Topic, "Topic", topic, generalNode);
				generalNode = AddNode(Nodes.Index, "Index", "Index", null);
				AddNode(Nodes.LookupPane, "LookupBackground", back, generalNode);
        AddNode(Nodes.Strings, "Strings", indexStrings, generalNode);
				AddNode(Nodes.ItemListPane, "Background", back, generalNode);
				AddNode(Nodes.Command.Keyword, "Keyword", keyword, generalNode);
				generalNode = AddNode(Nodes.Search, "Search", "Search", null);
				AddNode(Nodes.SearchPane, "LookupBackground", back, generalNode);
        AddNode(Nodes.Strings, "Strings", searchStrings, generalNode);
				AddNode(Nodes.ItemListPane, "Background", back, generalNode);
				AddNode(Nodes.SearchResultItem, "ResultItem", keyword, generalNode);
        AddNode(Nodes.Highlight, "Highlight", highlight, generalNode);
				generalNode = AddNode(Nodes.Favorites, "Favorites", "Favorites", null);
				AddNode(Nodes.FavoritesPane, "Background", back, generalNode);
        AddNode(Nodes.Strings, "Strings", favoritesStrings, generalNode);
				AddNode(Nodes.FavoritesItem, "Item", keyword, generalNode);
				generalNode = AddNode(Nodes.Messages, "Message", "", null);
				AddNode(Nodes.MessageFiles, "Message", messages, generalNode);
        generalNode = AddNode(Nodes.PopupMenu, "PopupMenu", "", null);
        AddNode(Nodes.Command.MenuItemNormal, "ItemNormal", tabMenu, generalNode);
        AddNode(Nodes.Command.MenuItemHover, "ItemHover", tabMenu, generalNode);
        generalNode = AddNode(Nodes.Accessibility, "AltPictureStrings", "", null);
        AddNode(Nodes.AltPictureStrings, "AltPictureStrings", altPictureStrings, generalNode);
        AddNode(Nodes.AltHotspotTitles, "HotSpotTitles", hotSpotTitles, generalNode);
        AddNode(Nodes.AltOtherStrings, "OtherAccessibilityStrings", otherAccessibilityStrings, generalNode);
			}
      if (_theme.Platform == PlatformConstants.d2hPlatformHelp3)
      {
        generalNode = AddNode(Nodes.PopupMenu, "PopupMenu", "", null);
        AddNode(Nodes.Command.MenuItemNormal, "ItemNormal", tabMenu, generalNode);
        AddNode(Nodes.Command.MenuItemHover, "ItemHover", tabMenu, generalNode);
      }
      if (_dataMode == DataMode.Created)
      {
        FillProperties(treePropView.Nodes);
      }
      if (properties.IncludeFile.Count == 0)
      {
        FillCustumizeNodes(treePropView.Nodes);
      }
		}

		private TreeNode AddNode(string text, string name, object tag, TreeNode parent)
		{
			string key;
			TreeNodeCollection nodes;
			int image = GetNodeIcon(tag);
			TreeNode node = new TreeNode(text, image, image);
			if (parent == null)
			{
				key = name;
				nodes = treePropView.Nodes;
			}
			else
			{
				key = Path.Combine(GetNodeKey(parent, name), name);
				nodes = parent.Nodes;
			}
			node.Tag = new TreeNodeTag(key, tag);
			nodes.Add(node);
			return node;
		}

		private string GetNodeKey(TreeNode node, string keyFor)
		{
			return ((TreeNodeTag)node.Tag).GetPseudoKey(keyFor);
		}

		private TabPage GetNodeTabPage(TreeNode node)
		{
      return ((TreeNodeTag)node.Tag).GetTabPage();
    }
    
    private int GetNodeIcon(object tag)
    {
      if (tag == null)
      {
        return 0;
      }
      if (tag.GetType() == typeof(TabPage))
      {
        return 2;
      }
      return 0;
		}

		private TreeNode SelectNode(TreeNode node)
		{
			if (node.FirstNode == null)
			{
				ActivateNode(node);
				return node;
			}
			RefreshCustomCommands(node);
			DeactivateSiblingNodes(node);
			TreeNode activeNode = GetActiveNode(node.Nodes);
			ActivateNode(activeNode);
			return activeNode;
		}

    private void RefreshCustomCommands(TreeNode node)
    {
      TreeNodeTag tag = (TreeNodeTag)node.Tag;
      if (tag.Key == Path.Combine("Navigator", "Commands"))
      {
        for (int i = 0; i < properties.Command.Count; i++)
        {
          Data.CommandRow row = properties.Command[i];
          if (!row.IsCustomNull() && row.Custom)
          {
            bool add = false;
            string id = Path.GetFileName(row.Node);
            for (int n = 0; n < node.Nodes.Count; n++)
            {
              if (node.Nodes[n].Text == id)
              {
                add = true;
                break;
              }
            }
            if (!add)
            {
              AddNode(id, id, customCommand, node);
            }
          }
        }
      }
    }

		private void ActivateNode(TreeNode node)
		{
			DeactivateSiblingNodes(node);
			node.ImageIndex = 3;
			node.SelectedImageIndex = 3;
			node.EnsureVisible();
			node.TreeView.SelectedNode = node;
			ActivateBinding(node);
			ActivateTab(node);
			node.TreeView.Focus();
		}

		private void ActivateTab(TreeNode node)
		{
			TabPage tab = GetNodeTabPage(node);
			if (tabControl.TabPages[0] == tab)
			{
				if (IsCustomizationTab(tab))
				{
					_panels.Update(tab);
				}
				return;
			}
			tabControl.TabPages.Add(tab);
			tabControl.SelectedTab = tab;
			tabControl.TabPages.RemoveAt(0);
			AdjustBrowseButtons();
			_panels.Update(tab);
		}

		private void ActivateBinding(TreeNode node)
		{
			SaveCurrencyData();
			TreeNodeTag tag = (TreeNodeTag)node.Tag;
			string tableName = tag.GetTableName();
			CurrencyManager manager = (CurrencyManager)BindingContext[properties, tableName];
			PropertyDescriptor pName = manager.GetItemProperties()[tag.FieldKey];
			IBindingList list = (IBindingList)manager.List;
			int index = list.Find(pName, tag.Key);
			manager.Position = index;
		}

		private void DeactivateSiblingNodes(TreeNode node)
		{
			if (node.Parent == null)
			{
				return;
			}
			foreach (TreeNode element in node.Parent.Nodes)
			{
				if (element.FirstNode != null)
				{
					element.Collapse();
				}
				else
				{
					element.ImageIndex = 2;
					element.SelectedImageIndex = 2;
				}
			}
		}

		private TreeNode GetActiveNode(TreeNodeCollection nodes)
		{
			foreach (TreeNode element in nodes)
			{
				if (element.ImageIndex == 3)
				{
					return element;
				}
			}
			return nodes[0];
		}

		private void MouseDownNode(object sender, MouseEventArgs e)
		{
			MouseEventNode(e, false);
		}

		private void MouseUpNode(object sender, MouseEventArgs e)
		{
			MouseEventNode(e, true);
		}

		private void MouseEventNode(MouseEventArgs e, bool mustParentNode)
		{
			TreeNode node = treePropView.GetNodeAt(e.X, e.Y);
			if (node == null)
			{
				return;
			}
			bool isParent = node.FirstNode != null;
			if (isParent != mustParentNode)
			{
				return;
			}
			TreeViewEventArgs args = new TreeViewEventArgs(node, TreeViewAction.Unknown);
			AfterSelectNode(treePropView, args);
		}

		private void AfterSelectNode(object sender, TreeViewEventArgs e)
		{
			if (_internalChange)
			{
				return;
			}
			if (e.Action == TreeViewAction.ByMouse)
			{
				return;
			}
			TreeNode node = e.Node;
			if (node.IsExpanded)
			{
				node.Collapse();
				return;
			}
			SelectNode(node);
		}

		private void BeforeExpandNode(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node.Parent != null)
			{
				return;
			}
			foreach (TreeNode item in e.Node.TreeView.Nodes)
			{
				item.Collapse();
			}
    }

    private void AfterExpandNode(object sender, TreeViewEventArgs e)
    {
      e.Node.ImageIndex = 1;
      e.Node.SelectedImageIndex = 1;
    }

    private void AfterCollapseNode(object sender, TreeViewEventArgs e)
    {
      e.Node.ImageIndex = 0;
			e.Node.SelectedImageIndex = 0;
		}

		private void FocusToTree(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.F3)
			{
				return;
			}
			if (treePropView.Focused)
			{
				return;
			}
			treePropView.Select();
			e.Handled = true;
		}

		private void InitializePanels()
		{
			tabControl.Top = -24;
			_panels = new ThemePanels();
			SizePanel size;
			FontPanel font;
			ImagePanel image;
			ColorPanel color = new ColorPanel(backgroundColorHeader, backgroundUseColor, backgroundColor);
			image = new ImagePanel(backgroundPictureHeader, backgroundUsePicture, backgroundRepeat, backgroundRepeatLabel);
			image.Add("Normal", backgroundPictureLabel, backgroundPicturePreview, backgroundPicture, backgroundPictureBrowse);
			BackgroundPanel backgroundPanel = new BackgroundPanel(color, image, backgroundInherit);
			_panels.Add(background, backgroundPanel);
      color = new ColorPanel(backnavColorHeader, backnavUseColor, backnavColor);
      ColorPanel colorBtn = new ColorPanel(null, backnavUseBtnColor, backnavBtnColor);
      image = new ImagePanel(backnavPictureHeader, backnavUsePicture, backnavRepeat, backnavRepeatLabel);
      image.Add("Normal", backnavPictureLabel, backnavPicturePreview, backnavPicture, backnavPictureBrowse);
      backgroundPanel = new BackgroundPanelExt(color, colorBtn, image, backnavInherit, true);
      _panels.Add(backnav, backgroundPanel);
			color = new ColorPanel(backColorHeader, backUseColor, backColor);
			image = new ImagePanel(backPictureHeader, backUsePicture, backRepeat, backRepeatLabel);
			image.Add("Normal", backPictureLabel, backPicturePreview, backPicture, backPictureBrowse);
			backgroundPanel = new BackgroundPanel(color, image);
			_panels.Add(back, backgroundPanel);
			font = new FontPanel(navigatorTextHeader, navigatorStyleSystem, navigatorStylePreviewBox);
			font.Add("Enabled", navigatorStyleEnabledLabel, navigatorStyleEnabled, navigatorStylePreview, fontInfo);
			font.Add("Disabled", navigatorStyleDisabledLabel, navigatorStyleDisabled, navigatorStylePreview, fontInfo);
			font.Add("Rollover", navigatorStyleRolloverLabel, navigatorStyleRollover, navigatorStylePreview, fontInfo);
			image = new ImagePanel(navigatorPictureHeader);
			image.Add("Enabled", navigatorPictureEnabledLabel, navigatorPictureEnabledPreview, navigatorPictureEnabled, navigatorPictureEnabledBrowse);
			image.Add("Disabled", navigatorPictureDisabledLabel, navigatorPictureDisabledPreview, navigatorPictureDisabled, navigatorPictureDisabledBrowse);
			CommandPanel command = new CommandPanel(navigatorStyle, navigatorName, navigatorStyleLabel, navigatorNameLabel, navigatorNameInherit, font, image);
			_panels.Add(navigator, command);
			font = new FontPanel(selectorTextHeader, selectorStyleSystem, selectorStylePreviewBox);
			font.Add("Enabled", selectorStyleSelectedLabel, selectorStyleSelected, selectorStylePreview, fontInfo);
			font.Add("Disabled", selectorStyleUnselectedLabel, selectorStyleUnselected, selectorStylePreview, fontInfo);
			font.Add("Rollover", selectorStyleRolloverLabel, selectorStyleRollover, selectorStylePreview, fontInfo);
			image = new ImagePanel(selectorPictureHeader);
			image.Add("Enabled", selectorPictureSelectedLabel, selectorPictureSelectedPreview, selectorPictureSelected, selectorPictureSelectedBrowse);
			image.Add("Disabled", selectorPictureUnselectedLabel, selectorPictureUnselectedPreview, selectorPictureUnselected, selectorPictureUnselectedBrowse);
			command = new CommandPanel(selectorStyle, selectorName, selectorStyleLabel, selectorNameLabel, selectorNameInherit, font, image);
			_panels.Add(selector, command);
			font = new FontPanel(syncTocTextHeader, syncTocStyleSystem, syncTocStylePreviewBox);
			font.Add("Enabled", syncTocStyleSelectedLabel, syncTocStyleSelected, syncTocStylePreview, fontInfo);
			font.Add("Disabled", syncTocStyleUnselectedLabel, syncTocStyleUnselected, syncTocStylePreview, fontInfo);
			font.Add("Rollover", syncTocStyleRolloverLabel, syncTocStyleRollover, syncTocStylePreview, fontInfo);
			image = new ImagePanel(syncTocPictureHeader);
			image.Add("Enabled", syncTocPictureSelectedLabel, syncTocPictureSelectedPreview, syncTocPictureSelected, syncTocPictureSelectedBrowse);
			image.Add("Disabled", syncTocPictureUnselectedLabel, syncTocPictureUnselectedPreview, syncTocPictureUnselected, syncTocPictureUnselectedBrowse);
			command = new CommandPanel(syncTocStyle, syncTocName, syncTocStyleLabel, syncTocNameLabel, syncTocNameInherit, font, image);
			_panels.Add(syncToc, command);
			font = new FontPanel(keywordTextHeader, keywordStyleSystem, keywordStylePreviewBox);
			font.Add("Unvisited", keywordStyleUnvisitedLabel, keywordStyleUnvisited, keywordStylePreview, fontInfo);
			font.Add("Visited", keywordStyleVisitedLabel, keywordStyleVisited, keywordStylePreview, fontInfo);
			font.Add("Rollover", keywordStyleRolloverLabel, keywordStyleRollover, keywordStylePreview, fontInfo);
			command = new CommandPanel(font);
			_panels.Add(keyword, command);
			StringsPanel strings = new StringsPanel(chbIndexStringsInherit);
			StringPanel str = new StringPanel(lblIndexCaption, tbIndexCaption);
			strings.AddString((string)lblIndexCaption.Tag, str);
      _panels.Add(indexStrings, strings);
			font = new FontPanel(topicTextHeader, topicStyleSystem, topicStylePreviewBox);
			font.Add("Normal", topicStyleNormalLabel, topicStyleNormal, topicStylePreview, fontInfo);
			font.Add("Unvisited", topicStyleUnvisitedLabel, topicStyleUnvisited, topicStylePreview, fontInfo);
			font.Add("Visited", topicStyleVisitedLabel, topicStyleVisited, topicStylePreview, fontInfo);
			font.Add("Rollover", topicStyleRolloverLabel, topicStyleRollover, topicStylePreview, fontInfo);
			image = new ImagePanel(topicPictureHeader);
			image.Add("Closed", topicPictureClosedLabel, topicPictureClosedPreview, topicPictureClosed, topicPictureClosedBrowse);
			image.Add("Opened", topicPictureOpenedLabel, topicPictureOpenedPreview, topicPictureOpened, topicPictureOpenedBrowse);
			image.Add("Normal", topicPictureNormalLabel, topicPictureNormalPreview, topicPictureNormal, topicPictureNormalBrowse);
			command = new CommandPanel(font, image);
			_panels.Add(topic, command);
			size = new SizePanel(layoutSize);
			size.Add(layoutWidthCaption, layoutWidth, layoutWidthType);
			size.Add(layoutHeightCaption, layoutHeight, layoutHeightType);
			color = new ColorPanel(layoutHighlightHeader, layoutHighlight, layoutHighlightColor);
			LayoutPanel layoutPanel = new LayoutPanel(size, color);
			layoutPanel.AddLocation(layoutPositionLabel, layoutPosition);
			layoutPanel.AddBihavior(layoutBehaviourHeader, layoutNonscrolling);
			layoutPanel.AddAppearance(layoutAppearance, layoutIncludeTitle, layoutAlignment, layoutAlignmentCaption);
			_panels.Add(layout, layoutPanel);
			CustomizeThemePanel customizePanel = new CustomizeThemePanel(treePropView, lblCustomizationPageCaption, lvCustScheme, btnCustModify, btnCustClear, lblCustomUnitState, _theme);
			_panels.Add(customize, customizePanel);
      strings = new StringsPanel(chbStringsInherit);
      str = new StringPanel(lblSearchCaption, tbSearchCaption);
      strings.AddString((string)lblSearchCaption.Tag, str);
      str = new StringPanel(lblSearchButtonCaption, tbSearchButtonCaption);
      strings.AddString((string)lblSearchButtonCaption.Tag, str);
      str = new StringPanel(lblCheckboxHighlightText, tbCheckboxHighlightText);
      strings.AddString((string)lblCheckboxHighlightText.Tag, str);
      _panels.Add(searchStrings, strings);
      StringsPanel stringsf = new StringsPanel(chbFavoritesStringsInherit);
      str = new StringPanel(lblFavoritesCaption, tbFavoritesCaption);
      stringsf.AddString((string)lblFavoritesCaption.Tag, str);
      str = new StringPanel(lblFavoritesDelete, tbFavoritesDelete);
      stringsf.AddString((string)lblFavoritesDelete.Tag, str);
      _panels.Add(favoritesStrings, stringsf);
			MessagesThemePanel messagesPanel = new MessagesThemePanel(lvMessages, btnMessageModify, _theme);
			_panels.Add(messages, messagesPanel);
      PopupMenuItemPanel pmi = new PopupMenuItemPanel(treePropView, btnMnuiBgColor, btnMnuiFont, lblMnuiFontString, chbMnuiUseBorder, btnMnuiBorderColor, fontInfo);
      _panels.Add(tabMenu, pmi);
      SearchHighlightPanel shp = new SearchHighlightPanel(cHighlightInitialState, cShowHighlightCheckbox, bcForecolorHighlight, bcBackcolorHighlight);
      _panels.Add(highlight, shp);
      this.ucBreadcrumbs.Platform = _theme.Platform;
		}

		private bool LoadData(string themeFolder)
		{
			_theme = new Theme(themeFolder, properties);
			if (_parent.GetCanCreateData() && !File.Exists(_theme.DataFile))
			{
				return CreateData(_theme.DataFile);
			}
			_mustUpdateViewer = _parent.UpgradeData(themeFolder);
			_theme.LoadData();
			_dataMode = DataMode.Loaded;
			return true;
		}

		private bool CreateData(string fileName)
		{
			MessageBoxIcon icon = MessageBoxIcon.Question;
			MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
			string message = string.Format(CreateDataQuestion, fileName);
			DialogResult result = MessageBox.Show(message, Text, buttons, icon);
			if (result != DialogResult.OK)
			{
				return false;
			}
			_theme.FillData();
			_dataMode = DataMode.Created;
			return true;
		}

    private void FillCustumizeNodes(TreeNodeCollection nodes)
    {
      TabPage tab;
      TreeNodeTag tag;
      foreach (TreeNode node in nodes)
      {
        tag = (TreeNodeTag)node.Tag;
        if (!tag.IsNullTab)
        {
          tab = tag.GetTabPage();
          if (IsCustomizationTab(tab))
          {
            AddCustomizePropertiesRow(node);
          }
        }
        if (node.FirstNode != null)
        {
          FillCustumizeNodes(node.Nodes);
        }
      }
    }

		private void FillProperties(TreeNodeCollection nodes)
		{
			TabPage tab;
      TreeNodeTag tag;
			foreach (TreeNode node in nodes)
			{
        tag = (TreeNodeTag)node.Tag;
        if (!tag.IsNullTab)
				{
          tab = tag.GetTabPage();
          if (tab == null)
          {
            AddWindowRow(node);
          }
          else if (!IsCustomizationTab(tab))
					{
						AddPropertiesRow(node);
					}
				}
				if (node.FirstNode != null)
				{
					FillProperties(node.Nodes);
				}
			}
		}

		private void AddPropertiesRow(TreeNode node)
		{
			TreeNodeTag tag = (TreeNodeTag)node.Tag;
			DataTable table = properties.Tables[tag.GetTableName()];
			DataRow row = table.NewRow();
			row["Node"] = tag.Key;
      if (table == properties.Command)
      {
        row["Name"] = node.Text;
      }
			table.Rows.Add(row);
		}

    private void AddWindowRow(TreeNode node)
    {
      TreeNodeTag tag = (TreeNodeTag)node.Tag;
      properties.Windows.AddWindowsRow(tag.Key, (string)tag.Tab);
    }

    private bool IsCustomizationTab(TabPage tab)
    {
			if (tab == null)
			{
				return false;
			}
			return ((string)(tab.Tag)) == "IncludeFile";
		}

    private void AddCustomizePropertiesRow(TreeNode node)
    {
      TreeNodeTag tag = (TreeNodeTag)node.Tag;
			DataTable table = properties.IncludeFile;
			DataTable positions = properties.IncludeFilePositions;
			foreach (Data.IncludeFilePositionsRow pRow in positions.Rows)
			{
				DataRow row = table.NewRow();
				row["Node"] = tag.Key;
				row["Position"] = pRow.ID;
				table.Rows.Add(row);
			}
    }

    private void SaveCurrencyData()
		{
			foreach (DataTable table in properties.Tables)
			{
				SaveCurrencyData(table.TableName);
			}
		}

		internal void SaveCurrencyData(object sender)
		{
			Control control = (Control)(sender);
      SaveCurrencyData((string)control.Parent.Tag);
		}

		private void SaveCurrencyData(string tableName)
		{
			CurrencyManager manager = (CurrencyManager)BindingContext[properties, tableName];
			manager.EndCurrentEdit();
		}

		private void UpdateTheme(object sender, EventArgs e)
		{
			try
			{
				SaveCurrencyData();
				_theme.SaveData();
				ThemeBuilder builder = new ThemeBuilder();
				builder.BuildTheme(_theme.Folder);
				if (sender.Equals(AcceptButton))
				{
					DialogResult = DialogResult.OK;
				}
				else
				{
					UpdateViewer();
				}
			}
			catch (Exception ex)
			{
				Theme.ShowError(ex);
			}
		}

		private void UpdateViewer()
		{
			if (_parent.Viewer != null)
			{
				_parent.Viewer.SendMessage(74, Handle);
			}
			_mustUpdateViewer = false;
			isUpdated.Invoke(this, null);
		}

		private void PredefinedChanged(object sender, EventArgs e)
		{
			if (_canEditPredefined)
			{
				return;
			}
			bool notPredefined = !predefined.Visible;
			predefinedIcon.Visible = !notPredefined;
			btnOK.Enabled = notPredefined;
			btnApply.Enabled = notPredefined;
		}

		private void AdjustBrowseButtons()
		{
			ucCommandEditor1.AdjustBrowseButtons();
			toolBarBackground.AdjustBrowseButtons();
			Button[] browseButtons = new Button[]
			{
				navigatorPictureEnabledBrowse,
				navigatorPictureDisabledBrowse,
				topicPictureClosedBrowse,
				topicPictureOpenedBrowse,
				topicPictureNormalBrowse,
				syncTocPictureSelectedBrowse,
				syncTocPictureUnselectedBrowse,
        backnavPictureBrowse,
        backPictureBrowse,
				selectorPictureSelectedBrowse,
				selectorPictureUnselectedBrowse,
				backgroundPictureBrowse
			};
			Control[] inputControls = new Control[]
			{
				navigatorPictureEnabled,
				navigatorPictureDisabled,
				topicPictureClosed,
				topicPictureOpened,
				topicPictureNormal,
				syncTocPictureSelected,
				syncTocPictureUnselected,
				backnavPicture,
				backPicture,
				selectorPictureSelected,
				selectorPictureUnselected,
				backgroundPicture
			};
			C1.Util.UIUtils.AdjustBrowseButtons(browseButtons, inputControls);
		}

		internal TreeNode GetCurrentNode()
		{
			return treePropView.SelectedNode;
		}

		internal partial class TreeNodeTag
		{
			private string _key;
			private object _tab;

			public TreeNodeTag(string key, object tab)
			{
				_key = key;
				_tab = tab;
			}

			public string Key
			{
				get { return _key; }
			}

			public string GetPseudoKey(string name)
			{
				return _key;
			}

			public object Tab
			{
				get { return _tab; }
			}

			public bool IsNullTab
			{
				get { return _tab == null; }
			}
		}
  }
}
