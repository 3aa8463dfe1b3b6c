/*
 * Provides a dialog for editing project styles: a tree on the left groups styles under three
 * folder nodes (character, paragraph, topic type), and a properties page on the right edits the
 * selected style. There is one page per type, and only one page is visible at a time. LoadData
 * rebuilds the tree from Project.Styles, maps styles to the documents that use them, and selects a
 * starting node. Each tree selection saves the visible page and then loads the page that matches
 * the new node's type. Add and remove actions change both Project.Styles and the tree, and
 * UpdateProject saves the project and raises a styles-changed notification.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

namespace DocToHelpUI
{
	/// <summary>
	/// Helps to manage project's styles.
	/// </summary>
	public class D2HStylesForm : D2HBaseForm
	{
		#region Private data
		/// <summary>
		/// Designer component container, disposed in Dispose(bool) when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private CollapsibleSplitContainer _splitContainer;
		private BaseTreeView _tree;
		private ToolStrip _toolStrip;
		private ToolStripSplitButton _btnAdd;
		private ToolStripButton _btnRemove;
		private ToolStripMenuItem _btnParagraph;
		private ToolStripMenuItem _btnCharacter;
		private ToolStripMenuItem _btnTopicType;
		private StylePropertiesBase _pageCharacter;
		private StylePropertiesBase _pageParagraph;
		private StylePropertiesBase _pageTopicType;
		/// <summary>
		/// Holds the pages in Character, Paragraph, TopicType order; SaveData and _tree_AfterSelect
		/// scan it to find the page that is currently visible.
		/// </summary>
		private StylePropertiesBase[] _pages;
		/// <summary>
		/// Folder nodes rebuilt by LoadData; their Tag holds a StyleType rather than a D2HStyle,
		/// which is how CurrentType and CanRemoveStyle tell folders from styles.
		/// </summary>
		private TreeNode _tnParagraph;
		private TreeNode _tnCharacter;
		private TreeNode _tnTopicType;
		/// <summary>
		/// Decides which folder InitializeSelection starts from, and is the type CurrentType
		/// returns when no node is selected.
		/// </summary>
		private StyleType _initialType = StyleType.Paragraph;
		/// <summary>
		/// Created on first use by the StylesToDocuments property, so read it through the property
		/// instead of the field.
		/// </summary>
		private Dictionary<D2HStyle, List<D2HDocument>> _stylesToDocuments;
		#endregion
		#region Dispose
		#region Method Dispose(bool)
		/// <summary>
		/// Releases all resources used by this <see cref="D2HStylesForm"/>.
		/// </summary>
		/// <param name="disposing">Whether to release managed resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_splitContainer = new DocToHelpUI.CollapsibleSplitContainer();
			_tree = new DocToHelpUI.BaseTreeView();
			_toolStrip = new System.Windows.Forms.ToolStrip();
			_btnAdd = new System.Windows.Forms.ToolStripSplitButton();
			_btnParagraph = new System.Windows.Forms.ToolStripMenuItem();
			_btnCharacter = new System.Windows.Forms.ToolStripMenuItem();
			_btnTopicType = new System.Windows.Forms.ToolStripMenuItem();
			_btnRemove = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
			this._splitContainerMain.Panel1.SuspendLayout();
			this._splitContainerMain.Panel2.SuspendLayout();
			this._splitContainerMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._splitContainer)).BeginInit();
			this._splitContainer.Panel1.SuspendLayout();
			this._splitContainer.SuspendLayout();
			this._toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.Location = new System.Drawing.Point(658, 388);
			this._btnOK.TabIndex = 1;
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new System.Drawing.Point(755, 388);
			this._btnCancel.TabIndex = 2;
			// 
			// _helpLink
			// 
			this._helpLink.Location = new System.Drawing.Point(12, 394);
			this._helpLink.Size = new System.Drawing.Size(74, 16);
			this._helpLink.Text = "Close help";
			// 
			// _helpPanel
			// 
			this._helpPanel.Size = new System.Drawing.Size(194, 362);
			// 
			// _splitContainerMain
			// 
			// 
			// _splitContainerMain.Panel1
			// 
			this._splitContainerMain.Panel1.Controls.Add(this._splitContainer);
			this._splitContainerMain.Panel1MinSize = 330;
			this._splitContainerMain.Panel2MinSize = 130;
			this._splitContainerMain.Size = new System.Drawing.Size(834, 364);
			this._splitContainerMain.SplitterDistance = 634;
			// 
			// _splitContainer
			// 
			this._splitContainer.BorderPanels = BorderPanels.Panel1;
			this._splitContainer.Cursor = System.Windows.Forms.Cursors.Default;
			this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._splitContainer.FixedPanelCollapsed = false;
			this._splitContainer.Location = new System.Drawing.Point(0, 0);
			this._splitContainer.Name = "_splitContainer";
			// 
			// _splitContainer.Panel1
			// 
			this._splitContainer.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
			this._splitContainer.Panel1.Controls.Add(this._tree);
			this._splitContainer.Panel1.Controls.Add(this._toolStrip);
			this._splitContainer.Panel1.Padding = new System.Windows.Forms.Padding(1);
			// 
			// _splitContainer.Panel2
			// 
			this._splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this._splitContainer.Panel2MinSize = 296;
			this._splitContainer.Size = new System.Drawing.Size(634, 364);
			this._splitContainer.SplitterDistance = 234;
			this._splitContainer.TabIndex = 0;
			// 
			// _tree
			// 
			this._tree.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tree.Location = new System.Drawing.Point(1, 26);
			this._tree.Name = "_tree";
			this._tree.Size = new System.Drawing.Size(232, 337);
			this._tree.TabIndex = 1;
			// 
			// _toolStrip
			// 
			this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnAdd,
            this._btnRemove});
			this._toolStrip.Location = new System.Drawing.Point(1, 1);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.Size = new System.Drawing.Size(232, 25);
			this._toolStrip.TabIndex = 0;
			this._toolStrip.Text = "toolStrip1";
			// 
			// _btnAdd
			// 
			this._btnAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnParagraph,
            this._btnCharacter,
            this._btnTopicType});
			this._btnAdd.Image = global::DocToHelpUI.Properties.Resources.addstyles_16x16;
			this._btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnAdd.Name = "_btnAdd";
			this._btnAdd.Size = new System.Drawing.Size(109, 22);
			this._btnAdd.Text = "Add &New Style";
			this._btnAdd.ButtonClick += new System.EventHandler(this._btnAdd_ButtonClick);
			// 
			// _btnParagraph
			// 
			this._btnParagraph.Image = global::DocToHelpUI.Properties.Resources.StyleParagraph;
			this._btnParagraph.Name = "_btnParagraph";
			this._btnParagraph.Size = new System.Drawing.Size(151, 22);
			this._btnParagraph.Text = "&Paragraph Style";
			this._btnParagraph.Click += new System.EventHandler(this._btnParagraph_Click);
			// 
			// _btnCharacter
			// 
			this._btnCharacter.Image = global::DocToHelpUI.Properties.Resources.StyleCharacter;
			this._btnCharacter.Name = "_btnCharacter";
			this._btnCharacter.Size = new System.Drawing.Size(151, 22);
			this._btnCharacter.Text = "&Character Style";
			this._btnCharacter.Click += new System.EventHandler(this._btnCharacter_Click);
			// 
			// _btnTopicType
			// 
			this._btnTopicType.Image = global::DocToHelpUI.Properties.Resources.StyleTopicType;
			this._btnTopicType.Name = "_btnTopicType";
			this._btnTopicType.Size = new System.Drawing.Size(151, 22);
			this._btnTopicType.Text = "&Topic Type";
			this._btnTopicType.Click += new System.EventHandler(this._btnTopicType_Click);
			// 
			// _btnRemove
			// 
			this._btnRemove.Image = global::DocToHelpUI.Properties.Resources.Remove;
			this._btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnRemove.Name = "_btnRemove";
			this._btnRemove.Size = new System.Drawing.Size(93, 22);
			this._btnRemove.Text = "&Remove Style";
			this._btnRemove.Click += new System.EventHandler(this._btnRemove_Click);
			// 
			// D2HStylesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(858, 425);
			this.HelpPanelWidth = 196;
			this.IsHelpPanelVisible = true;
			this.KeyPreview = true;
			this.MainPanelMinimumWidth = 357;
			this.MinimumSize = new System.Drawing.Size(318, 240);
			this.Name = "D2HStylesForm";
			this.Text = "Project Styles";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
			this._splitContainerMain.ResumeLayout(false);
			this._splitContainer.Panel1.ResumeLayout(false);
			this._splitContainer.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._splitContainer)).EndInit();
			this._splitContainer.ResumeLayout(false);
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#region Initialization
		/// <summary>
		/// All three pages are created hidden and docked into the right panel; _tree_AfterSelect
		/// shows one at a time. OwnerDrawText makes the tree raise DrawNode so node text is drawn
		/// by _tree_DrawNode.
		/// </summary>
		public D2HStylesForm()
		{
			InitializeComponent();
			// Turns off rounded edges on the toolstrip's professional renderer.
			ToolStripProfessionalRenderer renderer = new ToolStripProfessionalRenderer();
			renderer.RoundedEdges = false;
			_toolStrip.Renderer = renderer;			
			_pageCharacter = new StylePropertiesCharacter();
			_pageParagraph = new StylePropertiesParagraph();
			_pageTopicType = new StylePropertiesTopicType();
			InitializePage(_pageCharacter);
			InitializePage(_pageParagraph);
			InitializePage(_pageTopicType);
			_pages = new StylePropertiesBase[]
			{
				_pageCharacter, _pageParagraph, _pageTopicType
			};
			_splitContainer.Selectable = true;
			_tree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			_tree.AfterSelect += _tree_AfterSelect;
			_tree.KeyDown += _tree_KeyDown;
			_tree.DrawNode += _tree_DrawNode;
			_settings = new D2HStylesFormSettings(this);
		}

		/// <summary>
		/// Width of the tree panel of the inner splitter, readable and writable from outside the
		/// form.
		/// </summary>
		public int SplitterDistance
		{
			get { return _splitContainer.SplitterDistance; }
			set { _splitContainer.SplitterDistance = value; }
		}

		public StylePropertiesBase[] Pages
		{
			get { return _pages; }
		}
		
		/// <summary>
		/// Must be set before LoadData runs, because InitializeSelection reads it when choosing the
		/// first selection.
		/// </summary>
		public StyleType InitialType
		{
			get { return _initialType; }
			set { _initialType = value; }
		}
		#endregion
		#region Internal properties
		/// <summary>
		/// Documents collection keyed by style to find documents using a style during
		/// suggestion which styles to remove.
		/// </summary>
		internal Dictionary<D2HStyle, List<D2HDocument>> StylesToDocuments
		{
			get
			{
				if (_stylesToDocuments == null)
				{
					_stylesToDocuments = new Dictionary<D2HStyle, List<D2HDocument>>();
				}
				return _stylesToDocuments;
			}
		}
		#endregion


		#region Private methods
		#region Data Operations
		#region Method LoadData()
		/// <summary>
		/// Clears the tree and rebuilds it. Private character and paragraph styles are skipped,
		/// topic types are listed whether private or not, and Unknown styles are skipped. If
		/// Project is null, only the three empty folders appear and nothing is selected.
		/// </summary>
		protected override void LoadData()
		{
			_tree.Nodes.Clear();
			_tree.ImageList = D2HStyle.GetImageList();
			// NOTE: order of node creation is Character, Paragraph, Topic Type.
			_tnCharacter = new TreeNode();
			_tnCharacter.Tag = StyleType.Character;
			_tree.SetNodeText(_tnCharacter, Properties.Resources.sCharacterStyles);
			_tnCharacter.ImageKey = _tnCharacter.SelectedImageKey = "Folder";
			_tree.Nodes.Add(_tnCharacter);
			//
			_tnParagraph = new TreeNode();
			_tnParagraph.Tag = StyleType.Paragraph;
			_tree.SetNodeText(_tnParagraph, Properties.Resources.sParagraphStyles);
			_tnParagraph.ImageKey = _tnParagraph.SelectedImageKey = "Folder";
			_tree.Nodes.Add(_tnParagraph);
			//
			_tnTopicType = new TreeNode();
			_tnTopicType.Tag = StyleType.TopicType;
			_tree.SetNodeText(_tnTopicType, Properties.Resources.sTopicTypes);
			_tnTopicType.ImageKey = _tnTopicType.SelectedImageKey = "Folder";
			_tree.Nodes.Add(_tnTopicType);
			//
			if (Project != null)
			{
				// Children appear in sorted order here, while styles created later by CreateStyle
				// are appended to the end of their folder.
				foreach (D2HStyle style in Project.Styles.GetSortedItems())
				{
					switch (style.Type)
					{
						case StyleType.Unknown:
							break;
						case StyleType.Character:
							if (!style.Private)
							{
								_tnCharacter.Nodes.Add(CreateNode(style));
							}
							break;
						case StyleType.Paragraph:
							if (!style.Private)
							{
								_tnParagraph.Nodes.Add(CreateNode(style));
							}
							break;
						case StyleType.TopicType:
							_tnTopicType.Nodes.Add(CreateNode(style));
							break;
					}
				}
				InitDocStylesList();
				InitializeSelection();
			}
		}
		#endregion
		#region Method SaveData()
		/// <summary>
		/// Only the visible page is saved, because a page is saved in _tree_AfterSelect when
		/// another page replaces it. The method always reports success.
		/// </summary>
		protected override bool SaveData()
		{
			foreach (StylePropertiesBase page in _pages)
			{
				if (page.Visible)
				{
					page.SaveStyleData();
				}
			}
			return true;
		}
		#endregion
		#region OnKeyDown()
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Ctrl+Tab jumps focus to the tree from anywhere in the form; KeyPreview is enabled so
			// the form receives keys before child controls.
			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Tab)
			{
				_tree.Focus();
			}
			else
			{
				base.OnKeyDown(e);
			}
		}
		#endregion
		#region Protected data operations
		/// <summary>
		/// Called from DataFromUIToProject() if data successfully committed.
		/// Is expected to save data somewhere - Project, XMLs and so on.
		/// </summary>
		protected override void UpdateProject()
		{
			Project.SaveChanges(false);
			Project.RaiseStylesChanged();
		}
		/// <summary>
		/// Used to place exclamation icon by TeamWindow Extensions contract. 
		/// Should be processed like this as form has parent cointainer panels (splitContainer).
		/// </summary>
		protected override Control GetTeamExclamationContainer()
		{
			// The exclamation icon goes into the right panel that hosts the property pages, not
			// onto the form itself.
			return _splitContainer.Panel2;
		}
		/// <summary>
		/// Used to place exclamation icon by TeamWindow Extensions contract. 
		/// Related panel allows to distinguish form and panel.
		/// </summary>
		protected override Control GetTeamExclamationRelatedPanel()
		{
			// The default branch covers TopicType and any other value.
			switch (CurrentType)
			{
				case StyleType.Character:
					return _pageCharacter;
				case StyleType.Paragraph:
					return _pageParagraph;
				default:
					return _pageTopicType;
			}
		}
		#endregion
		#endregion
		#region Method CreateNode(D2HStyle)
		/// <summary>
		/// Creates TreeNode based on Project's D2HStyle.
		/// </summary>
		private TreeNode CreateNode(D2HStyle style)
		{
			// The style itself goes into Tag, which is what separates style nodes from folder
			// nodes.
			TreeNode node = new TreeNode(style.Name);
			node.Tag = style;
			node.ImageKey = node.SelectedImageKey = style.GetImageKey();
			node.ForeColor = D2HTeam.GetItemColor(style);
			return node;
		}
		#endregion
		#region Method InitializePage(StylePropertiesBase)
		private void InitializePage(StylePropertiesBase page)
		{
			page.Visible = false;
			page.Dock = DockStyle.Fill;
			_splitContainer.Panel2.Controls.Add(page);
		}
		#endregion
		#region Method InitializeSelection()
		/// <summary>
		/// Selects the first child of the folder for _initialType, or the folder itself if it is
		/// empty. For example, with _initialType Character and no character styles, the Character
		/// folder node is selected. Any type other than Character or TopicType falls to the
		/// paragraph folder.
		/// </summary>
		private void InitializeSelection()
		{
			// Try to select the first child style node if possible:
			TreeNode node = null;
			switch (_initialType)
			{
				case StyleType.Character:
					node = _tnCharacter;
					break;
				case StyleType.TopicType:
					node = _tnTopicType;
					break;
				default:
					node = _tnParagraph;
					break;
			}
			if (node.Nodes.Count > 0)
			{
				_tree.SelectedNode = node.Nodes[0];
			}
			else
			{
				_tree.SelectedNode = node;
			}
			// Ensure that selection is visible if possible:
			if (_tree.SelectedNode != null)
			{
				_tree.SelectedNode.EnsureVisible();
			}
		}
		#endregion
		#region Method CreateStyle(StyleType)
		/// <summary>
		/// Create new style with given type using default name and suffix numbering 
		/// to avoid names duplication in the same style type.
		/// </summary>
		/// <param name="type">Type of the style to create.</param>
		private D2HStyle CreateStyle(StyleType type)
		{
			// If the default name is taken, a counter is appended with no separator, trying 1, 2,
			// … until a name is free. If the base name and base1 both exist, the new style gets
			// base2.
			string name = type == StyleType.TopicType
				? Properties.Resources.sNewTopicType
				: Properties.Resources.sNewStyleName;
			D2HStyleCollection styles = Project.Styles;
			// Check if the name already exists, add increasing number if it is.
			if (styles.Contains(name))
			{
				int number = 1;
				while (true)
				{
					string numberedName = string.Format("{0}{1}", name, number);
					if (!styles.Contains(numberedName))
					{
						name = numberedName;
						break;
					}
					number++;
				}
			}
			// Creating a style and adding it to a tree.
			D2HStyle style = styles.Add(name, type);
			TreeNode node = CreateNode(style);
			switch (type)
			{
				case StyleType.Character:
					_tnCharacter.Nodes.Add(node);
					break;
				case StyleType.Paragraph:
					_tnParagraph.Nodes.Add(node);
					break;
				case StyleType.TopicType:
					_tnTopicType.Nodes.Add(node);
					break;
			}
			// Select a new node and scroll to it.
			_tree.SelectedNode = node;
			node.EnsureVisible();
			return style;
		}
		#endregion
		#region Method InitDocStylesList()
		/// <summary>
		/// Initialize collection Style -> Documents using the style or its topic type.
		/// </summary>
		private void InitDocStylesList()
		{
			// Each single-topic document is registered under its own style and also under that
			// style's topic type, so one document can appear in two lists.
			foreach (D2HDocument doc in Project.Documents.GetSingleTopics())
			{
				D2HStyle style = doc.Style;
				if (style != null)
				{
					AttachStyleAndDocument(style, doc);
					D2HStyle typeStyle = style.TopicType;
					if (typeStyle != null)
					{
						AttachStyleAndDocument(typeStyle, doc);
					}
				}
			}
		}
		#endregion
		#region Method AttachStyleAndDocument(D2HStyle, D2HDocument)
		/// <summary>
		/// Appends doc to the list for style, creating the list on first use; the same document is
		/// not checked for duplicates.
		/// </summary>
		private void AttachStyleAndDocument(D2HStyle style, D2HDocument doc)
		{
			List<D2HDocument> list;
			if (!StylesToDocuments.TryGetValue(style, out list))
			{
				list = new List<D2HDocument>();
				StylesToDocuments.Add(style, list);
			}
			list.Add(doc);
		}
		#endregion
		#region Property CurrentType
		/// <summary>
		/// A style node yields its style's type, a folder node yields the StyleType in its Tag, and
		/// with no selection the result is _initialType.
		/// </summary>
		private StyleType CurrentType
		{
			get
			{
				StyleType type = _initialType;
				TreeNode node = _tree.SelectedNode;
				if (node != null)
				{
					D2HStyle style = node.Tag as D2HStyle;
					if (style != null)
					{
						type = style.Type;
					}
					else if (node.Tag is StyleType)
					{
						type = (StyleType)node.Tag;
					}
				}
				return type;
			}
		}
		#endregion
		#region Method AddStyle()
		/// <summary>
		/// Handles Add Style button click.
		/// </summary>
		private void AddStyle()
		{
			// The new style joins the group of the current selection, whether a style or a folder
			// is selected.
			CreateStyle(CurrentType);
		}
		#endregion
		#region Method RemoveStyle()
		/// <summary>
		/// Handles Remove Style button click.
		/// </summary>
		private void RemoveStyle()
		{
			// CanRemoveStyle guarantees that the selected node carries a D2HStyle with BuiltIn
			// equal to 0, so style is not null below.
			if (!CanRemoveStyle) return;
			TreeNode node = _tree.SelectedNode;
			D2HStyle style = (D2HStyle)node.Tag;
			// Cannot delete shared styles!
			if (style != null && !style.IsAuthorItem)
			{
				MainForm.MsgBox(Properties.Resources.sDeleteSharedItem, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			string prompt = null;
			List<D2HDocument> list;
			// The "style in use" prompt applies only to paragraph styles and topic types with at
			// least one mapped document. Other style types always get the plain removal prompt.
			if (style != null && (style.Type == StyleType.Paragraph || style.Type == StyleType.TopicType) &&
				StylesToDocuments.TryGetValue(style, out list) && list.Count > 0)
			{
				prompt = String.Format(Properties.Resources.sRemoveUsedStylePrompt, style.Name);
			}
			if (String.IsNullOrEmpty(prompt))
			{
				prompt = String.Format(Properties.Resources.sRemoveStylePrompt, style.Name);
			}
			if (MainForm.MsgBox(prompt, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}
			// Picks the next sibling, else the previous one, before the node is removed. If
			// neither exists, InitializeSelection picks a node based on _initialType, which may be
			// in a different folder.
			TreeNode nextNode = node.NextNode;
			if (nextNode == null)
			{
				nextNode = node.PrevNode;
			}
			node.Remove();
			// Select a new node and scroll to it:
			if (nextNode != null)
			{
				_tree.SelectedNode = nextNode;
				nextNode.EnsureVisible();
			}
			else
			{
				InitializeSelection();
			}
			// Only paragraph styles lose their map entry here; a topic type keeps its document
			// list.
			if (style.Type == StyleType.Paragraph)
			{
				StylesToDocuments.Remove(style);
			}
			// The style is deleted from Project.Styles only when a node is selected and that node
			// no longer carries the removed style.
			if (_tree.SelectedNode != null && !object.Equals(_tree.SelectedNode.Tag, style))
			{
				Project.Styles.Delete(style);
			}
		}
		#endregion
		#region Property CanRemoveStyle
		/// <summary>
		/// Returns false when nothing is selected, when a folder node is selected, or when the
		/// style's BuiltIn value is not 0.
		/// </summary>
		private bool CanRemoveStyle
		{
			get
			{
				TreeNode node = _tree.SelectedNode;
				if (node == null)
				{
					return false;
				}
				D2HStyle style = node.Tag as D2HStyle;
				if (style == null)
				{
					return false;
				}
				return style.BuiltIn == 0;
			}
		}
		#endregion
		#region Method LoadStyleData(StylePropertiesBase)
		/// <summary>
		/// For a null or author style, ShowTeamExclamation(false) is called before the page loads;
		/// for any other style, ShowTeamExclamation(true) is called after the page loads.
		/// </summary>
		private void LoadStyleData(StylePropertiesBase page)
		{
			D2HStyle style = page.Style;
			bool useExclamation = style == null || style.IsAuthorItem;
			if (useExclamation)
			{
				ShowTeamExclamation(false);
			}
			page.LoadStyleData();
			if (!useExclamation)
			{
				ShowTeamExclamation(true);
			}
		}
		#endregion
		#region Events handling
		#region Method _tree_AfterSelect()
		/// <summary>
		/// Picks the page for the new node's type and saves the visible page first, so pending
		/// edits are written to the style that was shown before.
		/// </summary>
		void _tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			StylePropertiesBase pageToShow = null;
			switch (CurrentType)
			{
				case StyleType.Character:
					pageToShow = _pageCharacter;
					break;
				case StyleType.Paragraph:
					pageToShow = _pageParagraph;
					break;
				case StyleType.TopicType:
					pageToShow = _pageTopicType;
					break;
			}
			StylePropertiesBase pageToHide = null;
			foreach (StylePropertiesBase page in _pages)
			{
				if (page.Visible)
				{
					pageToHide = page;
					break;
				}
			}
			if (pageToHide != null)
			{
				pageToHide.SaveStyleData();
			}
			pageToShow.SelectedNode = _tree.SelectedNode;
			// Enabled is decided from the page's Style after SelectedNode has been assigned, so a
			// folder selection can leave the page disabled.
			pageToShow.Enabled = pageToShow.Style != null;
			LoadStyleData(pageToShow);
			pageToShow.Visible = true;
			// When the old and new selections share a type, the same page stays visible and is
			// simply reloaded.
			if (pageToHide != null && pageToHide != pageToShow)
			{
				pageToHide.Visible = false;
			}
			// The Remove button is refreshed on each selection, since folders and built-in styles
			// cannot be removed.
			_btnRemove.Enabled = CanRemoveStyle;
		}
		#endregion
		#region Method _tree_DrawNode()
		private void _tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// Text drawing for every node is handed to TreeNodeTextRender, as required by
			// OwnerDrawText mode.
			TreeNodeTextRender.DrawNodeText(e);
		}
		#endregion
		#region Method _btnRemove_Click()
		void _btnRemove_Click(object sender, EventArgs e)
		{
			RemoveStyle();
		}
		#endregion
		#region Method _btnAdd_ButtonClick()
		void _btnAdd_ButtonClick(object sender, EventArgs e)
		{
			AddStyle();
		}
		#endregion
		#region Method _tree_KeyDown()
		void _tree_KeyDown(object sender, KeyEventArgs e)
		{
			// Insert and Delete act only with no modifier keys, so combinations such as
			// Shift+Delete are ignored here.
			if (e.Modifiers != 0) return;
			switch (e.KeyCode)
			{
				case Keys.Insert:
					AddStyle();
					break;
				case Keys.Delete:
					RemoveStyle();
					break;
			}
		}
		#endregion
		#region Method _btnParagraph_Click()
		/// <summary>
		/// The drop-down items name their type explicitly instead of using CurrentType as the main
		/// Add button does.
		/// </summary>
		void _btnParagraph_Click(object sender, EventArgs e)
		{
			CreateStyle(StyleType.Paragraph);
		}
		#endregion
		#region Method _btnCharacter_Click()
		void _btnCharacter_Click(object sender, EventArgs e)
		{
			CreateStyle(StyleType.Character);
		}
		#endregion
		#region Method _btnTopicType_Click()
		void _btnTopicType_Click(object sender, EventArgs e)
		{
			CreateStyle(StyleType.TopicType);
		}
		#endregion
		#endregion
		#endregion
	}
}
