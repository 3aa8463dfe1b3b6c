/*
 * Shows and edits one project document's properties. Each Load method copies a document value into
 * a control and keeps the starting value in that control's Tag or in a field. The Save methods
 * then write back only the values that differ from those starting values. SaveData calls the
 * savers in order and stops at the first that returns false. When single topic is switched off,
 * the order numbers of the document and its descendants in the project tree are shifted as well.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DocToHelp;
namespace DocToHelpUI
{
	public class D2HDocumentForm : D2HBaseForm
	{
		private D2HDocument _document;
		private TargetType _targetType;
		private D2HConditionHandler _condition;
		/// <summary>
		/// The title as loaded. SaveBasicSection compares against this and not against
		/// _docTitle.Tag, because the checkbox handler overwrites that Tag.
		/// </summary>
		private string _defaultTitle;
		/// <summary>
		/// The style as loaded, or the no-style placeholder. It is kept apart from _docStyle.Tag
		/// for the same reason as _defaultTitle.
		/// </summary>
		private object _defaultStyle;
		/// <summary>
		/// Set only while the checkbox handler puts Checked back, so that the change it makes does
		/// not run the handler again.
		/// </summary>
		private bool _dontFireCheckedChanged;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel _scrollableArea;
		private CollapsibleGroupBox gbDocumentInformation;
		private System.Windows.Forms.TextBox _docType;
		private System.Windows.Forms.Label lblDocType;
		private System.Windows.Forms.TextBox _docName;
		private System.Windows.Forms.Label lblDocName;
		private CollapsibleGroupBox gbBasic;
		private System.Windows.Forms.TextBox _fileModified;
		private System.Windows.Forms.Label lblFileModified;
		private System.Windows.Forms.TextBox _fileSize;
		private System.Windows.Forms.Label lblFileSize;
		private System.Windows.Forms.CheckBox _docSingleTopic;
		private System.Windows.Forms.TextBox _docTitle;
		private System.Windows.Forms.Label lblDocTitle;
		private System.Windows.Forms.ComboBox _docStyle;
		private System.Windows.Forms.Label lblDocStyle;
		private CollapsibleGroupBox gbCondition;
		private D2HConditionComboBox _platformsCondition;
		private System.Windows.Forms.Label lblPlatforms;
		private D2HConditionComboBox _attributesCondition;
		private System.Windows.Forms.Label lblAttributes;
		private D2HConditionComboBox _targetsCondition;
		private System.Windows.Forms.Label lblTargets;
		private CollapsibleGroupBox gbAdvanced;
		private System.Windows.Forms.CheckBox _naturalSearch;
		private System.Windows.Forms.ComboBox _adjustLeftIndent;
		private System.Windows.Forms.Label lblAdjustLeftIndent;
		private System.Windows.Forms.ComboBox _keepPageBreaks;
		private System.Windows.Forms.Label lblKeepPageBreaks;
		private System.Windows.Forms.ComboBox _keepOutlineNumbers;
		private System.Windows.Forms.Label lblKeepOutlineNumbers;
		private System.Windows.Forms.ComboBox _plainTextPopups;
		private System.Windows.Forms.Label lblPlainTextPopups;

		public D2HDocumentForm(D2HDocument doc, TargetType type)
		{
			_settings = new D2HDocumentFormSettings(this);

			_document = doc;
			_targetType = type;
			InitializeComponent();
			// Must follow InitializeComponent, because the handler wraps the three condition combo
			// boxes that it creates.
			CreateConditionPanel();

			// The Basic group is shown only in the Enterprise edition. Variable and pluggable
			// documents hide both Basic and Advanced in any edition.
			gbBasic.Visible = D2HMainForm.IsEnterprise;
			if (doc.Variable || doc.Type == DocumentType.Pluggable)
			{
				gbBasic.Visible = false;
				gbAdvanced.Visible = false;
			}
		}

		protected override void LoadData()
		{
			LoadDocumentInfoSection();
			LoadBasicSection();
			LoadConditionsSection();
			LoadOutputOptionsSection();

			// A document that is not an author item can be viewed here but not saved: OK is
			// disabled and the team warning is shown.
			bool somebodyElseEditsDocument = _document != null && !_document.IsAuthorItem;
			ShowTeamExclamation(somebodyElseEditsDocument);
			_btnOK.Enabled = !somebodyElseEditsDocument;
		}

		protected override Control GetTeamExclamationRelatedPanel()
		{
			return _scrollableArea;
		}

		protected override bool SaveData()
		{
			// A false result stops the later sections. Sections already saved keep the changes
			// they wrote to the document.
			if (!SaveDocumentInfoSection())
				return false;
			if (!SaveBasicSection())
				return false;
			if (!SaveConditionsSection())
				return false;
			if (!SaveOutputOptionsSection())
				return false;
			return true;
		}

		protected override void UpdateProject()
		{
			Project.RaiseDocumentsChanged();
			base.UpdateProject();
		}

		internal D2HDocument Document
		{
			get { return _document; }
		}

		internal TargetType TargetType
		{
			get { return _targetType; }
		}

		internal bool DocumentInformationGroupCollapsed
		{
			get { return gbDocumentInformation.Collapsed; }
			set { gbDocumentInformation.Collapsed = value; }
		}

		internal bool BasicGroupCollapsed
		{
			get { return gbBasic.Collapsed; }
			set { gbBasic.Collapsed = value; }
		}

		internal bool ConditionGroupCollapsed
		{
			get { return gbCondition.Collapsed; }
			set { gbCondition.Collapsed = value; }
		}

		internal bool AdvancedGroupCollapsed
		{
			get { return gbAdvanced.Collapsed; }
			set { gbAdvanced.Collapsed = value; }
		}

		private void CreateConditionPanel()
		{
			_condition = new D2HConditionHandler(_platformsCondition, _targetsCondition, _attributesCondition);
			_condition.Project = _document.Project;
		}

		#region Load

		private void LoadDocumentInfoSection()
		{
			_docName.Text = _document.Name;

			switch (_document.Type)
			{
				case DocumentType.Html:
					_docType.Text = DocToHelpUI.Properties.Resources.sHtmlDocument;
					break;
				case DocumentType.XHtml:
					_docType.Text = DocToHelpUI.Properties.Resources.sXHtmlDocument;
					break;
				case DocumentType.Doc:
				case DocumentType.DocX:
				case DocumentType.DocM:
					_docType.Text = DocToHelpUI.Properties.Resources.sWordDocument;
					break;
				default:
					_docType.Text = DocToHelpUI.Properties.Resources.sPluggableDocument;
					break;
			}

			try
			{
				// Any failure, such as a missing file, shows N/A in both fields.
				_fileSize.Text = C1.Util.IO.IO.GetFileSizeAsString(_document.FileName);
				_fileModified.Text = System.IO.File.GetLastWriteTime(_document.FileName).ToLongDateString();
			}
			catch
			{
				_fileSize.Text = _fileModified.Text = DocToHelpUI.Properties.Resources.sNA; // problems with file
			}
		}

		private void LoadBasicSection()
		{
			LoadAvailableStyles();

			// The assignment chain runs right to left, so the Tag, the text box and _defaultTitle
			// all receive the document title.
			_docTitle.Tag = _docTitle.Text = _defaultTitle = _document.Title;
			_docStyle.SelectedItem = _document.Style;
			// If the document's style is null or was left out by LoadAvailableStyles, SelectedItem
			// stays null and the placeholder is selected. That placeholder becomes the baseline
			// for change detection.
			_docStyle.Tag = _defaultStyle = _docStyle.SelectedItem = _docStyle.SelectedItem ?? DocToHelpUI.Properties.Resources.sNoStyle;

			// Checked is assigned before Tag. The CheckedChanged this raises therefore sees a null
			// Tag, which skips the user warnings during loading.
			_docSingleTopic.Tag = _docSingleTopic.Checked = _document.SingleTopic;
			// Only HTML and XHTML documents may switch single topic on or off.
			_docSingleTopic.Enabled = _document.Type == DocumentType.Html || _document.Type == DocumentType.XHtml;
			// A null sender marks a call from code. The warnings are skipped, and only the enabled
			// state and displayed values are synchronised.
			_docSingleTopic_CheckedChanged(null, EventArgs.Empty);
		}

		private void LoadAvailableStyles()
		{
			// Index 0 always holds the placeholder. SaveBasicSection and GetFirstAvailableStyle
			// rely on this.
			_docStyle.Items.Add(DocToHelpUI.Properties.Resources.sNoStyle);
			foreach (D2HStyle s in Project.Styles.GetSortedItems())
				if (s.IsValidDocumentStyle(_document, true))
					_docStyle.Items.Add(s);
		}

		/// <summary>
		/// Returns the first outline style if there is one. Otherwise it returns the first real
		/// style at index 1, or the placeholder when no style qualified.
		/// </summary>
		private object GetFirstAvailableStyle()
		{
			foreach (object o in _docStyle.Items)
			{
				D2HStyle ds = o as D2HStyle;
				if (ds != null && ds.IsOutline)
					return ds;
			}
			if (_docStyle.Items.Count > 1)
				return _docStyle.Items[1];
			return _docStyle.Items[0];
		}

		private void LoadConditionsSection()
		{
			string condition = _document.Condition;
			gbCondition.Tag = condition;
			_condition.Value = condition;
		}

		/// <summary>
		/// Matches the item order of the inherit combo boxes: Inherit is 0, Yes is 1 and No is 2.
		/// </summary>
		private int ConvertInheritBoolToIndex(InheritBool inheritBool)
		{
			if (inheritBool == InheritBool.Yes) return 1;
			if (inheritBool == InheritBool.No) return 2;
			return 0;
		}

		/// <summary>
		/// Any index other than 1 or 2, including -1 for no selection, maps to Inherit.
		/// </summary>
		private InheritBool ConvertIndexToInheritBool(int index)
		{
			if (index == 1) return InheritBool.Yes;
			if (index == 2) return InheritBool.No;
			return InheritBool.Inherit;
		}

		private void LoadOutputOptionsSection()
		{
			_adjustLeftIndent.Tag  = _adjustLeftIndent.SelectedIndex = ConvertInheritBoolToIndex(_document.AdjustLeftIndent);
			_keepOutlineNumbers.Tag  = _keepOutlineNumbers.SelectedIndex = ConvertInheritBoolToIndex(_document.KeepOutlineNumbers);
			// The Tags hold boxed values that SaveOutputOptionsSection unboxes as int or bool.
			_naturalSearch.Tag = _naturalSearch.Checked = _document.GetExtenderValue("SearchEnabled", DefaultValues.SearchEnabled);
			_keepPageBreaks.Tag = _keepPageBreaks.SelectedIndex = ConvertInheritBoolToIndex(_document.KeepPageBreaks);
			_plainTextPopups.Tag = _plainTextPopups.SelectedIndex = ConvertInheritBoolToIndex(_document.TextPopups);
		}

		#endregion

		#region Save

		private bool SaveDocumentInfoSection()
		{
			return true;
		}

		private bool SaveBasicSection()
		{
			// Checks run only for single-topic documents. With no real style selected, Yes sends
			// the user back to the style box, and No saves anyway. An empty title always blocks
			// saving.
			if (_docSingleTopic.Checked)
			{
				D2HStyle docStyle = _docStyle.SelectedItem as D2HStyle;
				if (docStyle == null)
					if (MainForm.MsgBox(DocToHelpUI.Properties.Resources.sWrongDocumentsStylePrompt, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						_docStyle.Focus();
						return false;
					}
				if (string.IsNullOrEmpty(_docTitle.Text))
				{
					MainForm.MsgBox(DocToHelpUI.Properties.Resources.sDocumentTitleEmpty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					_docTitle.Focus();
					return false;
				}
			}

			bool createNewTopic = false;
			bool updateChildren = false;

			if (_docSingleTopic.Checked != (bool)_docSingleTopic.Tag)
			{
				if (_docSingleTopic.Checked)
					createNewTopic = true;
				else
				{
					updateChildren = true;
					// Resetting to the placeholder before the style comparison below clears the
					// document style, unless the baseline was already the placeholder.
					_docStyle.SelectedIndex = 0;
				}
				_document.SingleTopic = _docSingleTopic.Checked;
			}

			// Compares the trimmed title case-sensitively with the title as loaded.
			if (_docSingleTopic.Checked && String.Compare(_defaultTitle, _docTitle.Text.Trim(), false) != 0)
				_document.Title = _docTitle.Text.Trim();
			if (!_defaultStyle.Equals(_docStyle.SelectedItem))
				_document.Style = _docStyle.SelectedItem as D2HStyle;

			if (updateChildren)
				UpdateChildDocuments();

			// The topic is added last, after the new SingleTopic, title and style are stored.
			if (createNewTopic)
				CreateTopic(_document);

			return true;
		}

		private void CreateTopic(D2HDocument document)
		{
			WaitCursor waitobj = null;
			// The wait cursor is used only when a main form exists, and the finally block always
			// disposes of it.
			if (MainForm != null)
				waitobj = new WaitCursor(MainForm, DocToHelpUI.Properties.Resources.sAddingNewTopic);
			try
			{
				document.Topic = Project.Topics.Add(document);
			}
			finally
			{
				if (waitobj != null)
					waitobj.Dispose();
			}
		}

		/// <summary>
		/// Counts all descendants, not the node itself. For example, two children, one of which has
		/// three children, gives 2 + 3 = 5.
		/// </summary>
		private int GetChildrenCount(TreeNode node)
		{
			int result = node.Nodes.Count;
			for (int i = 0; i < node.Nodes.Count; i++)
				result += GetChildrenCount(node.Nodes[i]);
			return result;
		}

		/// <summary>
		/// Walks the tree depth first and subtracts diff from every document whose Order lies in
		/// [start, end]. It stops the whole walk, returning false upward, once a shifted Order
		/// equals end.
		/// </summary>
		private bool ReduceOrder(TreeNodeCollection nodes, int start, int end, int diff)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				D2HDocument doc = nodes[i].Tag as D2HDocument;
				if (doc != null && doc.Order >= start && doc.Order <= end)
				{
					doc.Order -= diff;
					if (doc.Order == end)
						return false;
				}
				if (!ReduceOrder(nodes[i].Nodes, start, end, diff))
					return false;
			}
			return true;
		}

		private void UpdateChildDocuments()
		{
			// Works on the node selected in the project panel and does nothing when no node is
			// selected.
			TreeNode node = MainForm.ProjectPanel.SelectedNode;
			if (node == null)
				return;
			D2HDocument doc = node.Tag as D2HDocument;
			if (doc != null)
			{
				int diff = 0;
				TreeNode n = node;
				while (n.Parent != null)
					n = n.Parent;
				D2HDocument parent = n.Tag as D2HDocument;
				if (parent != null)
				{
					int childrenCount = GetChildrenCount(node) + 1;
					int parentChildrenCount = parent.Order + GetChildrenCount(n) + 1;
					// Example: the root has Order 0 and 5 descendants, so parentChildrenCount is
					// 6. The node has Order 2 and one child, so childrenCount is 2 and diff = 6 -
					// 2 - 2 = 2. Orders 4 and 5 drop by 2, to 2 and 3. The node and its child then
					// rise by 2, to 4 and 5.
					diff = parentChildrenCount - childrenCount - doc.Order;
					ReduceOrder(node.TreeView.Nodes, doc.Order + childrenCount, parentChildrenCount - 1, childrenCount);
				}
				// If the root carries no document, diff stays 0 and only SingleTopic is cleared.
				UpdateChildDocuments(node, diff);
				doc.SingleTopic = false;
				doc.Order += diff;
			}
		}

		/// <summary>
		/// Children are handled before their parent. Every document in the subtree loses
		/// SingleTopic and has its Order shifted by orderDiff.
		/// </summary>
		private void UpdateChildDocuments(TreeNode parent, int orderDiff)
		{
			foreach (TreeNode node in parent.Nodes)
			{
				UpdateChildDocuments(node, orderDiff);
				D2HDocument doc = node.Tag as D2HDocument;
				if (doc != null)
				{
					doc.SingleTopic = false;
					doc.Order += orderDiff;
				}
			}
		}

		private bool SaveConditionsSection()
		{
			string defaultCondition = (string)gbCondition.Tag;
			string condition = _condition.Value;

			// The comparison ignores case, so a condition that differs only in case is not saved.
			if (string.Compare(defaultCondition, condition, true) != 0)
			{
				_document.Condition = condition;
			}

			return true;
		}

		private bool SaveOutputOptionsSection()
		{
			// Each option is written only if its selection differs from the loaded index or flag
			// kept in Tag.
			if (_adjustLeftIndent.SelectedIndex != (int)_adjustLeftIndent.Tag)
				_document.AdjustLeftIndent = ConvertIndexToInheritBool(_adjustLeftIndent.SelectedIndex);
			if (_keepOutlineNumbers.SelectedIndex != (int)_keepOutlineNumbers.Tag)
				_document.KeepOutlineNumbers = ConvertIndexToInheritBool(_keepOutlineNumbers.SelectedIndex);
			if (_naturalSearch.Checked != (bool)_naturalSearch.Tag)
				_document.SetExtenderValue("SearchEnabled", _naturalSearch.Checked, DefaultValues.SearchEnabled);
			if ((int)_keepPageBreaks.Tag != _keepPageBreaks.SelectedIndex)
				_document.KeepPageBreaks = ConvertIndexToInheritBool(_keepPageBreaks.SelectedIndex);
			if ((int)_plainTextPopups.Tag != _plainTextPopups.SelectedIndex)
				_document.TextPopups = ConvertIndexToInheritBool(_plainTextPopups.SelectedIndex);
			return true;
		}

		#endregion

		private void _docSingleTopic_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_dontFireCheckedChanged)
				return;

			if (sender != null) // user event
			{
				// A user may not clear single topic while the document has structure children, and
				// the box is checked again.
				if (_docSingleTopic.Tag != null && !_docSingleTopic.Checked && _document != null && _document.GetStructureChildren().Count > 0)
				{
					MessageBox.Show(DocToHelpUI.Properties.Resources.sDocHasChildrenWarning, DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_dontFireCheckedChanged = true;
					_docSingleTopic.Checked = true;
					_dontFireCheckedChanged = false;
					return;
				}

				// The project glossary may not become a single topic, and the box is cleared
				// again.
				if (_docSingleTopic.Tag != null && _docSingleTopic.Checked && _document != null && Project.Properties.Glossary == _document)
				{
					MessageBox.Show(DocToHelpUI.Properties.Resources.sItsGlossaryWarning, DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_dontFireCheckedChanged = true;
					_docSingleTopic.Checked = false;
					_dontFireCheckedChanged = false;
					return;
				}
			}

			_docTitle.Enabled = _docStyle.Enabled = _docSingleTopic.Checked;
			// DropDown lets the style box display the N/A text, which is not one of its items.
			_docStyle.DropDownStyle = _docSingleTopic.Checked ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;

			if (_docSingleTopic.Checked)
			{
				_docTitle.Text = _docTitle.Tag as string ?? string.Empty;
				// Restores the saved style. If none was saved and the document was not a single
				// topic, the first available style is picked instead.
				_docStyle.SelectedItem = _docStyle.Tag as D2HStyle ?? (!_document.SingleTopic ? GetFirstAvailableStyle() : _docStyle.Tag);
			}
			else
			{
				// The current title and style are kept in the Tags so that checking the box again
				// can bring them back.
				_docTitle.Tag = _docTitle.Text;
				_docStyle.Tag = _docStyle.SelectedItem;
				_docTitle.Text = _docStyle.Text = DocToHelpUI.Properties.Resources.sNA;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// The three Inherit/Yes/No item lists in the Advanced group must keep the order assumed by
		/// ConvertInheritBoolToIndex.
		/// </summary>
		private void InitializeComponent()
		{
			_scrollableArea = new System.Windows.Forms.Panel();
			gbAdvanced = new DocToHelpUI.CollapsibleGroupBox();
			_plainTextPopups = new System.Windows.Forms.ComboBox();
			lblPlainTextPopups = new System.Windows.Forms.Label();
			_adjustLeftIndent = new System.Windows.Forms.ComboBox();
			lblAdjustLeftIndent = new System.Windows.Forms.Label();
			_keepPageBreaks = new System.Windows.Forms.ComboBox();
			lblKeepPageBreaks = new System.Windows.Forms.Label();
			_keepOutlineNumbers = new System.Windows.Forms.ComboBox();
			lblKeepOutlineNumbers = new System.Windows.Forms.Label();
			_naturalSearch = new System.Windows.Forms.CheckBox();
			gbCondition = new DocToHelpUI.CollapsibleGroupBox();
			_attributesCondition = new DocToHelpUI.D2HConditionComboBox();
			lblAttributes = new System.Windows.Forms.Label();
			_targetsCondition = new DocToHelpUI.D2HConditionComboBox();
			lblTargets = new System.Windows.Forms.Label();
			_platformsCondition = new DocToHelpUI.D2HConditionComboBox();
			lblPlatforms = new System.Windows.Forms.Label();
			gbBasic = new DocToHelpUI.CollapsibleGroupBox();
			_docStyle = new System.Windows.Forms.ComboBox();
			lblDocStyle = new System.Windows.Forms.Label();
			_docTitle = new System.Windows.Forms.TextBox();
			lblDocTitle = new System.Windows.Forms.Label();
			_docSingleTopic = new System.Windows.Forms.CheckBox();
			gbDocumentInformation = new DocToHelpUI.CollapsibleGroupBox();
			lblDocName = new System.Windows.Forms.Label();
			_docName = new System.Windows.Forms.TextBox();
			lblFileModified = new System.Windows.Forms.Label();
			_fileModified = new System.Windows.Forms.TextBox();
			lblFileSize = new System.Windows.Forms.Label();
			lblDocType = new System.Windows.Forms.Label();
			_fileSize = new System.Windows.Forms.TextBox();
			_docType = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
			this._splitContainerMain.Panel1.SuspendLayout();
			this._splitContainerMain.Panel2.SuspendLayout();
			this._splitContainerMain.SuspendLayout();
			this._scrollableArea.SuspendLayout();
			this.gbAdvanced.SuspendLayout();
			this.gbCondition.SuspendLayout();
			this.gbBasic.SuspendLayout();
			this.gbDocumentInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.Location = new System.Drawing.Point(406, 467);
			this._btnOK.TabIndex = 1;
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new System.Drawing.Point(503, 467);
			this._btnCancel.TabIndex = 2;
			// 
			// _helpLink
			// 
			this._helpLink.Location = new System.Drawing.Point(12, 472);
			this._helpLink.Size = new System.Drawing.Size(74, 16);
			this._helpLink.Text = "Close help";
			// 
			// _helpPanel
			// 
			this._helpPanel.Size = new System.Drawing.Size(247, 435);
			// 
			// _splitContainerMain
			// 
			this._splitContainerMain.Panel1.Controls.Add(this._scrollableArea);
			this._splitContainerMain.Panel1MinSize = 307;
			this._splitContainerMain.Panel2MinSize = 130;
			this._splitContainerMain.Size = new System.Drawing.Size(583, 437);
			this._splitContainerMain.SplitterDistance = 330;
			// 
			// _scrollableArea
			// 
			this._scrollableArea.AutoScroll = true;
			this._scrollableArea.Controls.Add(this.gbAdvanced);
			this._scrollableArea.Controls.Add(this.gbCondition);
			this._scrollableArea.Controls.Add(this.gbBasic);
			this._scrollableArea.Controls.Add(this.gbDocumentInformation);
			this._scrollableArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this._scrollableArea.Location = new System.Drawing.Point(0, 0);
			this._scrollableArea.Name = "_scrollableArea";
			this._scrollableArea.Padding = new System.Windows.Forms.Padding(4);
			this._scrollableArea.Size = new System.Drawing.Size(330, 437);
			this._scrollableArea.TabIndex = 0;
			// 
			// gbAdvanced
			// 
			this.gbAdvanced.Controls.Add(this._plainTextPopups);
			this.gbAdvanced.Controls.Add(this.lblPlainTextPopups);
			this.gbAdvanced.Controls.Add(this._adjustLeftIndent);
			this.gbAdvanced.Controls.Add(this.lblAdjustLeftIndent);
			this.gbAdvanced.Controls.Add(this._keepPageBreaks);
			this.gbAdvanced.Controls.Add(this.lblKeepPageBreaks);
			this.gbAdvanced.Controls.Add(this._keepOutlineNumbers);
			this.gbAdvanced.Controls.Add(this.lblKeepOutlineNumbers);
			this.gbAdvanced.Controls.Add(this._naturalSearch);
			this.gbAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbAdvanced.Location = new System.Drawing.Point(4, 344);
			this.gbAdvanced.Name = "gbAdvanced";
			this.gbAdvanced.Size = new System.Drawing.Size(322, 153);
			this.gbAdvanced.TabIndex = 3;
			this.gbAdvanced.TabStop = false;
			this.gbAdvanced.Text = "Advanced";
			// 
			// _plainTextPopups
			// 
			this._plainTextPopups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._plainTextPopups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._plainTextPopups.FormattingEnabled = true;
			this._plainTextPopups.Items.AddRange(new object[] {
            "(Inherit from Project Settings)",
            "Yes",
            "No"});
			this._plainTextPopups.Location = new System.Drawing.Point(132, 99);
			this._plainTextPopups.Name = "_plainTextPopups";
			this._plainTextPopups.Size = new System.Drawing.Size(179, 21);
			this._plainTextPopups.TabIndex = 7;
			// 
			// lblPlainTextPopups
			// 
			this.lblPlainTextPopups.AutoSize = true;
			this.lblPlainTextPopups.Location = new System.Drawing.Point(16, 102);
			this.lblPlainTextPopups.Name = "lblPlainTextPopups";
			this.lblPlainTextPopups.Size = new System.Drawing.Size(94, 13);
			this.lblPlainTextPopups.TabIndex = 6;
			this.lblPlainTextPopups.Text = "Plain text popups:";
			// 
			// _adjustLeftIndent
			// 
			this._adjustLeftIndent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._adjustLeftIndent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._adjustLeftIndent.FormattingEnabled = true;
			this._adjustLeftIndent.Items.AddRange(new object[] {
            "(Inherit from Project Settings)",
            "Yes",
            "No"});
			this._adjustLeftIndent.Location = new System.Drawing.Point(133, 72);
			this._adjustLeftIndent.Name = "_adjustLeftIndent";
			this._adjustLeftIndent.Size = new System.Drawing.Size(179, 21);
			this._adjustLeftIndent.TabIndex = 5;
			// 
			// lblAdjustLeftIndent
			// 
			this.lblAdjustLeftIndent.AutoSize = true;
			this.lblAdjustLeftIndent.Location = new System.Drawing.Point(17, 75);
			this.lblAdjustLeftIndent.Name = "lblAdjustLeftIndent";
			this.lblAdjustLeftIndent.Size = new System.Drawing.Size(94, 13);
			this.lblAdjustLeftIndent.TabIndex = 4;
			this.lblAdjustLeftIndent.Text = "Adjust left indent:";
			// 
			// _keepPageBreaks
			// 
			this._keepPageBreaks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._keepPageBreaks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._keepPageBreaks.FormattingEnabled = true;
			this._keepPageBreaks.Items.AddRange(new object[] {
            "(Inherit from Project Settings)",
            "Yes",
            "No"});
			this._keepPageBreaks.Location = new System.Drawing.Point(133, 45);
			this._keepPageBreaks.Name = "_keepPageBreaks";
			this._keepPageBreaks.Size = new System.Drawing.Size(179, 21);
			this._keepPageBreaks.TabIndex = 3;
			// 
			// lblKeepPageBreaks
			// 
			this.lblKeepPageBreaks.AutoSize = true;
			this.lblKeepPageBreaks.Location = new System.Drawing.Point(17, 48);
			this.lblKeepPageBreaks.Name = "lblKeepPageBreaks";
			this.lblKeepPageBreaks.Size = new System.Drawing.Size(97, 13);
			this.lblKeepPageBreaks.TabIndex = 2;
			this.lblKeepPageBreaks.Text = "Keep page breaks:";
			// 
			// _keepOutlineNumbers
			// 
			this._keepOutlineNumbers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._keepOutlineNumbers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._keepOutlineNumbers.FormattingEnabled = true;
			this._keepOutlineNumbers.Items.AddRange(new object[] {
            "(Inherit from Project Settings)",
            "Yes",
            "No"});
			this._keepOutlineNumbers.Location = new System.Drawing.Point(133, 18);
			this._keepOutlineNumbers.Name = "_keepOutlineNumbers";
			this._keepOutlineNumbers.Size = new System.Drawing.Size(179, 21);
			this._keepOutlineNumbers.TabIndex = 1;
			// 
			// lblKeepOutlineNumbers
			// 
			this.lblKeepOutlineNumbers.AutoSize = true;
			this.lblKeepOutlineNumbers.Location = new System.Drawing.Point(17, 21);
			this.lblKeepOutlineNumbers.Name = "lblKeepOutlineNumbers";
			this.lblKeepOutlineNumbers.Size = new System.Drawing.Size(114, 13);
			this.lblKeepOutlineNumbers.TabIndex = 0;
			this.lblKeepOutlineNumbers.Text = "Keep outline numbers:";
			// 
			// _naturalSearch
			// 
			this._naturalSearch.AutoSize = true;
			this._naturalSearch.Location = new System.Drawing.Point(20, 128);
			this._naturalSearch.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
			this._naturalSearch.Name = "_naturalSearch";
			this._naturalSearch.Size = new System.Drawing.Size(254, 17);
			this._naturalSearch.TabIndex = 8;
			this._naturalSearch.Text = "Include in Natural Search and in NetHelp search";
			this._naturalSearch.UseVisualStyleBackColor = true;
			// 
			// gbCondition
			// 
			this.gbCondition.Controls.Add(this._attributesCondition);
			this.gbCondition.Controls.Add(this.lblAttributes);
			this.gbCondition.Controls.Add(this._targetsCondition);
			this.gbCondition.Controls.Add(this.lblTargets);
			this.gbCondition.Controls.Add(this._platformsCondition);
			this.gbCondition.Controls.Add(this.lblPlatforms);
			this.gbCondition.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbCondition.Location = new System.Drawing.Point(4, 238);
			this.gbCondition.Name = "gbCondition";
			this.gbCondition.Size = new System.Drawing.Size(322, 106);
			this.gbCondition.TabIndex = 2;
			this.gbCondition.TabStop = false;
			this.gbCondition.Text = "Condition";
			// 
			// _attributesCondition
			// 
			this._attributesCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._attributesCondition.CheckChildrenAlso = false;
			this._attributesCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._attributesCondition.DropDownHeight = 1;
			this._attributesCondition.FormattingEnabled = true;
			this._attributesCondition.IntegralHeight = false;
			this._attributesCondition.Location = new System.Drawing.Point(133, 78);
			this._attributesCondition.Name = "_attributesCondition";
			this._attributesCondition.PropertyId = null;
			this._attributesCondition.Size = new System.Drawing.Size(179, 22);
			this._attributesCondition.TabIndex = 5;
			this._attributesCondition.UseImages = true;
			this._attributesCondition.Value = null;
			// 
			// lblAttributes
			// 
			this.lblAttributes.AutoSize = true;
			this.lblAttributes.Location = new System.Drawing.Point(10, 81);
			this.lblAttributes.Name = "lblAttributes";
			this.lblAttributes.Size = new System.Drawing.Size(59, 13);
			this.lblAttributes.TabIndex = 4;
			this.lblAttributes.Text = "Attributes:";
			// 
			// _targetsCondition
			// 
			this._targetsCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._targetsCondition.CheckChildrenAlso = false;
			this._targetsCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._targetsCondition.DropDownHeight = 1;
			this._targetsCondition.FormattingEnabled = true;
			this._targetsCondition.IntegralHeight = false;
			this._targetsCondition.Location = new System.Drawing.Point(133, 51);
			this._targetsCondition.Name = "_targetsCondition";
			this._targetsCondition.PropertyId = null;
			this._targetsCondition.Size = new System.Drawing.Size(179, 22);
			this._targetsCondition.TabIndex = 3;
			this._targetsCondition.UseImages = true;
			this._targetsCondition.Value = null;
			// 
			// lblTargets
			// 
			this.lblTargets.AutoSize = true;
			this.lblTargets.Location = new System.Drawing.Point(10, 54);
			this.lblTargets.Name = "lblTargets";
			this.lblTargets.Size = new System.Drawing.Size(48, 13);
			this.lblTargets.TabIndex = 2;
			this.lblTargets.Text = "Targets:";
			// 
			// _platformsCondition
			// 
			this._platformsCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._platformsCondition.CheckChildrenAlso = false;
			this._platformsCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._platformsCondition.DropDownHeight = 1;
			this._platformsCondition.FormattingEnabled = true;
			this._platformsCondition.IntegralHeight = false;
			this._platformsCondition.Location = new System.Drawing.Point(133, 24);
			this._platformsCondition.Name = "_platformsCondition";
			this._platformsCondition.PropertyId = null;
			this._platformsCondition.Size = new System.Drawing.Size(179, 22);
			this._platformsCondition.TabIndex = 1;
			this._platformsCondition.UseImages = true;
			this._platformsCondition.Value = null;
			// 
			// lblPlatforms
			// 
			this.lblPlatforms.AutoSize = true;
			this.lblPlatforms.Location = new System.Drawing.Point(10, 27);
			this.lblPlatforms.Name = "lblPlatforms";
			this.lblPlatforms.Size = new System.Drawing.Size(56, 13);
			this.lblPlatforms.TabIndex = 0;
			this.lblPlatforms.Text = "Platforms:";
			// 
			// gbBasic
			// 
			this.gbBasic.Controls.Add(this._docStyle);
			this.gbBasic.Controls.Add(this.lblDocStyle);
			this.gbBasic.Controls.Add(this._docTitle);
			this.gbBasic.Controls.Add(this.lblDocTitle);
			this.gbBasic.Controls.Add(this._docSingleTopic);
			this.gbBasic.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbBasic.Location = new System.Drawing.Point(4, 132);
			this.gbBasic.Name = "gbBasic";
			this.gbBasic.Size = new System.Drawing.Size(322, 106);
			this.gbBasic.TabIndex = 1;
			this.gbBasic.TabStop = false;
			this.gbBasic.Text = "Basic";
			// 
			// _docStyle
			// 
			this._docStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._docStyle.FormattingEnabled = true;
			this._docStyle.Location = new System.Drawing.Point(133, 74);
			this._docStyle.Name = "_docStyle";
			this._docStyle.Size = new System.Drawing.Size(179, 21);
			this._docStyle.TabIndex = 5;
			// 
			// lblDocStyle
			// 
			this.lblDocStyle.AutoSize = true;
			this.lblDocStyle.Location = new System.Drawing.Point(17, 77);
			this.lblDocStyle.Name = "lblDocStyle";
			this.lblDocStyle.Size = new System.Drawing.Size(35, 13);
			this.lblDocStyle.TabIndex = 4;
			this.lblDocStyle.Text = "Style:";
			// 
			// _docTitle
			// 
			this._docTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._docTitle.Location = new System.Drawing.Point(133, 47);
			this._docTitle.MaxLength = 255;
			this._docTitle.Name = "_docTitle";
			this._docTitle.Size = new System.Drawing.Size(179, 21);
			this._docTitle.TabIndex = 3;
			// 
			// lblDocTitle
			// 
			this.lblDocTitle.AutoSize = true;
			this.lblDocTitle.Location = new System.Drawing.Point(17, 50);
			this.lblDocTitle.Name = "lblDocTitle";
			this.lblDocTitle.Size = new System.Drawing.Size(31, 13);
			this.lblDocTitle.TabIndex = 2;
			this.lblDocTitle.Text = "Title:";
			// 
			// _docSingleTopic
			// 
			this._docSingleTopic.AutoSize = true;
			this._docSingleTopic.Location = new System.Drawing.Point(20, 22);
			this._docSingleTopic.Name = "_docSingleTopic";
			this._docSingleTopic.Size = new System.Drawing.Size(80, 17);
			this._docSingleTopic.TabIndex = 0;
			this._docSingleTopic.Text = "Single topic";
			this._docSingleTopic.UseVisualStyleBackColor = true;
			this._docSingleTopic.CheckedChanged += new System.EventHandler(this._docSingleTopic_CheckedChanged);
			// 
			// gbDocumentInformation
			// 
			this.gbDocumentInformation.Controls.Add(this.lblDocName);
			this.gbDocumentInformation.Controls.Add(this._docName);
			this.gbDocumentInformation.Controls.Add(this.lblFileModified);
			this.gbDocumentInformation.Controls.Add(this._fileModified);
			this.gbDocumentInformation.Controls.Add(this.lblFileSize);
			this.gbDocumentInformation.Controls.Add(this.lblDocType);
			this.gbDocumentInformation.Controls.Add(this._fileSize);
			this.gbDocumentInformation.Controls.Add(this._docType);
			this.gbDocumentInformation.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbDocumentInformation.Location = new System.Drawing.Point(4, 4);
			this.gbDocumentInformation.Name = "gbDocumentInformation";
			this.gbDocumentInformation.Size = new System.Drawing.Size(322, 128);
			this.gbDocumentInformation.TabIndex = 0;
			this.gbDocumentInformation.TabStop = false;
			this.gbDocumentInformation.Text = "Document";
			// 
			// lblDocName
			// 
			this.lblDocName.AutoSize = true;
			this.lblDocName.Location = new System.Drawing.Point(17, 22);
			this.lblDocName.Margin = new System.Windows.Forms.Padding(10, 10, 3, 0);
			this.lblDocName.Name = "lblDocName";
			this.lblDocName.Size = new System.Drawing.Size(38, 13);
			this.lblDocName.TabIndex = 0;
			this.lblDocName.Text = "Name:";
			// 
			// _docName
			// 
			this._docName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._docName.Location = new System.Drawing.Point(133, 19);
			this._docName.Name = "_docName";
			this._docName.ReadOnly = true;
			this._docName.Size = new System.Drawing.Size(179, 21);
			this._docName.TabIndex = 1;
			// 
			// lblFileModified
			// 
			this.lblFileModified.AutoSize = true;
			this.lblFileModified.Location = new System.Drawing.Point(17, 103);
			this.lblFileModified.Margin = new System.Windows.Forms.Padding(10, 10, 3, 0);
			this.lblFileModified.Name = "lblFileModified";
			this.lblFileModified.Size = new System.Drawing.Size(70, 13);
			this.lblFileModified.TabIndex = 6;
			this.lblFileModified.Text = "File modified:";
			// 
			// _fileModified
			// 
			this._fileModified.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._fileModified.Location = new System.Drawing.Point(133, 100);
			this._fileModified.Name = "_fileModified";
			this._fileModified.ReadOnly = true;
			this._fileModified.Size = new System.Drawing.Size(179, 21);
			this._fileModified.TabIndex = 7;
			// 
			// lblFileSize
			// 
			this.lblFileSize.AutoSize = true;
			this.lblFileSize.Location = new System.Drawing.Point(17, 76);
			this.lblFileSize.Margin = new System.Windows.Forms.Padding(10, 10, 3, 0);
			this.lblFileSize.Name = "lblFileSize";
			this.lblFileSize.Size = new System.Drawing.Size(48, 13);
			this.lblFileSize.TabIndex = 4;
			this.lblFileSize.Text = "File size:";
			// 
			// lblDocType
			// 
			this.lblDocType.AutoSize = true;
			this.lblDocType.Location = new System.Drawing.Point(17, 49);
			this.lblDocType.Margin = new System.Windows.Forms.Padding(10, 10, 3, 0);
			this.lblDocType.Name = "lblDocType";
			this.lblDocType.Size = new System.Drawing.Size(35, 13);
			this.lblDocType.TabIndex = 2;
			this.lblDocType.Text = "Type:";
			// 
			// _fileSize
			// 
			this._fileSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._fileSize.Location = new System.Drawing.Point(133, 73);
			this._fileSize.Name = "_fileSize";
			this._fileSize.ReadOnly = true;
			this._fileSize.Size = new System.Drawing.Size(179, 21);
			this._fileSize.TabIndex = 5;
			// 
			// _docType
			// 
			this._docType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._docType.Location = new System.Drawing.Point(133, 46);
			this._docType.Name = "_docType";
			this._docType.ReadOnly = true;
			this._docType.Size = new System.Drawing.Size(179, 21);
			this._docType.TabIndex = 3;
			// 
			// D2HDocumentForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(608, 504);
			this.HelpPanelWidth = 249;
			this.IsHelpPanelVisible = true;
			this.MainPanelMinimumWidth = 330;
			this.MinimumSize = new System.Drawing.Size(319, 218);
			this.Name = "D2HDocumentForm";
			this.Text = "Document Properties";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
			this._splitContainerMain.ResumeLayout(false);
			this._scrollableArea.ResumeLayout(false);
			this.gbAdvanced.ResumeLayout(false);
			this.gbAdvanced.PerformLayout();
			this.gbCondition.ResumeLayout(false);
			this.gbCondition.PerformLayout();
			this.gbBasic.ResumeLayout(false);
			this.gbBasic.PerformLayout();
			this.gbDocumentInformation.ResumeLayout(false);
			this.gbDocumentInformation.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	
	}
}
