/*
 * A user control for choosing a target's attributes in one of two ways: by checking items in an
 * attribute tree on the first tab, or by building a condition expression on the second tab with
 * Attribute, AND, OR, NOT and Clear buttons. Setting Target loads the tree, fills the Attribute
 * drop-down from the project and copies the target's stored expression into the expression panel.
 * Every edit goes through ModifyExpression, which shows or hides the info panel over the tree and
 * calls UpdateToolStrip. UpdateToolStrip enables a button only if adding its token to the current
 * text still parses. ApplyChangesToTarget writes the result back, and reading Text calls it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using C1.Util;
using C1.D2H;
using C1.Win.C1Editor;
using C1.Win.C1SpellChecker;
using C1.Win.C1Ribbon;
using C1.Win.C1DynamicHelp;

namespace DocToHelpUI
{
	/// <summary>
	/// Summary description for TargetAttributeEditor.
	/// </summary>
	[ToolboxItem(false)]
	public class TargetAttributeEditor : UserControl
	{
		private System.ComponentModel.IContainer components;
		private const int DefaultWidth = 220;
		/// <summary>
		/// Sample operand used only when probing whether a button's token may follow the current
		/// text; it is never added to the expression.
		/// </summary>
		private const string DefaultAttribute = "x:x";
		private DragTabControl dragTabControl1;
		private DragTabPage dragTabPage1;
		private D2HAttributeView _attributeView;
		private DragTabPage dragTabPage2;
		private D2HAdvancedConditionView _panelExpression;
		private ToolStrip _toolStripExpression;
		private ToolStripDropDownButton _btnAttribute;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton _btnAnd;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton _btnOr;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton _btnNot;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton _btnRemove;
		private TableLayoutPanel _panelInfo;
		private Label labelInfoImage;
		private Label labelInfoText;
		/// <summary>
		/// Never below DefaultWidth, because the MinWidth setter clamps it.
		/// </summary>
		private int _minWidth = DefaultWidth;

		public TargetAttributeEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//
			// My Code
			//
			labelInfoText.Text = Properties.Resources.sAttributeExpressionDisabled;

			// The toolbar is drawn with square corners instead of rounded ones.
			ToolStripProfessionalRenderer renderer = new ToolStripProfessionalRenderer();
			renderer.RoundedEdges = false;
			_toolStripExpression.Renderer = renderer;

			// All three controls share one key handler, so Ctrl+Tab and Delete behave the same
			// wherever focus is.
			_attributeView.KeyDown += new KeyEventHandler(control_KeyDown);
			_panelExpression.KeyDown += new KeyEventHandler(control_KeyDown);
			_toolStripExpression.KeyDown += new KeyEventHandler(control_KeyDown);

			_toolStripExpression.ItemClicked += new ToolStripItemClickedEventHandler(_toolStripExpression_ItemClicked);
			_btnAttribute.DropDownItemClicked += new ToolStripItemClickedEventHandler(_btnAttribute_DropDownItemClicked);
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public Office2007Renderer ExpressionRenderer
		{
			get
			{
				return _panelExpression.Renderer;
			}
			set
			{
				_panelExpression.Renderer = value;
			}
		}

		[Browsable(false)]
		public D2HTarget Target
		{
			get
			{
				return _attributeView.Target;
			}
			set
			{
				// Order matters here: Project is read through the attribute view, so it must get
				// the target before InitializeAttributeList. The panel text must be set before the
				// steps below, which all read Expression.
				_attributeView.Target = value;
				InitializeAttributeList();

				_panelExpression.Text = TargetExpression;
                ShowAttributesInfo(!IsEmptyExpression);

				SelectedTab = IsEmptyExpression ? dragTabPage1 : dragTabPage2;

				UpdateToolStrip();
			}
		}

		public string Value
		{
			get
			{
				// The fallback runs from the expression, to the checked tree items, to the sNone
				// resource; with no expression and nothing checked the result is sNone.
				string res = Expression;
				if (string.IsNullOrEmpty(res))
					res = _attributeView.GetCheckedItems();
				if (string.IsNullOrEmpty(res))
					res = Properties.Resources.sNone;
				return res;
			}
		}

		public int MinWidth
		{
			get
			{
				return _minWidth;
			}
			set
			{
				// A request below the floor is raised to it; for example, 150 becomes 220.
				_minWidth = Math.Max(DefaultWidth, value);
				UpdateSize();
			}
		}

		public int MinHeight
		{
			get
			{
				// Four toolbar heights; with the designer's 25-pixel toolbar this is 100.
				return _toolStripExpression.Height * 4;
			}
		}

		public void UpdateSize()
		{
			// Does nothing unless AutoSize is on.
			if (!this.AutoSize)
				return;

			Size size = _attributeView.MeasureContent();
			Padding attrViewPadding = _attributeView.Parent.Padding;
			Size labelSize = TextRenderer.MeasureText(labelInfoText.Text, labelInfoText.Font, labelInfoText.Size, TextFormatFlags.WordBreak);

			// calculate ToolStrip size
			int tsWidth = _toolStripExpression.Padding.Horizontal;
			// Sums item widths and margins, so the width fits every toolbar button on one row.
			foreach (ToolStripItem item in _toolStripExpression.Items)
				tsWidth += item.Width + item.Margin.Horizontal;

			// calculate info block size
			labelSize.Width += labelInfoImage.Width;

			size.Width = Math.Max(size.Width, tsWidth);
			size.Width = Math.Max(size.Width, labelSize.Width);
			size.Height = Math.Max(size.Height, labelSize.Height);

			// add padding to attributes view
			size.Width += attrViewPadding.Horizontal;
			size.Height += attrViewPadding.Vertical;

			// reserved space for tabs
			size.Height += dragTabControl1.TabRectangle.Bottom;

			// bind with MinHeight, MinWidth, MaxHeight
			size.Height = Math.Min(200, Math.Max(MinHeight, size.Height));
			size.Width = Math.Max(MinWidth, size.Width);

			this.ClientSize = size;
		}

		public void ApplyChangesToTarget()
		{
			if (Target == null)
				return;

			// Writes the expression only when it differs from the stored one.
			if (TargetExpression != Expression)
				Target.AttributeExpression = Expression;
			// A non-empty expression clears the tree's checks, so the target keeps only the
			// expression before the view pushes its own state.
			if (!IsEmptyExpression)
				_attributeView.ClearCheckedItems();
			_attributeView.ApplyChangesToTarget();
		}

		public bool IsValidTargetExpression(out Exception exception)
		{ 
			exception = null;

			// Checks the target's stored expression, not the unsaved panel text. An empty
			// expression counts as valid; otherwise it must parse, and every attribute it names
			// must exist in the project.
			string strExpression = TargetExpression;
			if (string.IsNullOrEmpty(strExpression))
				return true;

			AdvancedCondition c = new AdvancedCondition();
			if (!c.TryParse(strExpression, out exception))
				return false;
			if (!IsValidAttributes(c, out exception))
				return false;
			return true;
		}

		public override string Text
		{
			get
			{
				// Reading Text has a side effect: it commits pending edits to the target first.
				// The setter ignores values.
				ApplyChangesToTarget();
				return Value;
			}
			set
			{
			}
		}

		public override void Refresh()
		{
			// Reassigning Target reloads the tree. The panel is emptied and then refilled through
			// ModifyExpression, which clears the panel again when the target's expression is
			// empty.
			_attributeView.Target = Target;
			if (_attributeView.Nodes.Count > 0)
				_attributeView.Nodes[0].EnsureVisible();
			_attributeView.SelectedNode = null;
			_panelExpression.Text = string.Empty;
			ModifyExpression(TargetExpression);
			// An expression picks the Expression tab, and checked items pick the Attributes tab;
			// if there is neither, the current tab stays.
			if (!IsEmptyExpression)
				SelectedTab = dragTabPage2;
			else if (!string.IsNullOrEmpty(_attributeView.GetCheckedItems()))
				SelectedTab = dragTabPage1;

			if (SelectedTab == dragTabPage1)
				_attributeView.Focus();
			else
				_panelExpression.Focus();

			base.Refresh();
		}

		//
		// My Methods
		//
		private void dragTabPage1_EnabledChanged(object sender, EventArgs e)
		{
			// The info panel covers the tree while the page is disabled and moves behind it once
			// the page is enabled.
			if (dragTabPage1.Enabled)
				_panelInfo.SendToBack();
			else
				_panelInfo.BringToFront();
		}

		private void control_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+Tab toggles between the two tabs. Delete on the Expression tab clears the whole
			// expression, not just one token.
			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Tab)
				SelectedTab = SelectedTab == dragTabPage1 ? dragTabPage2 : dragTabPage1;
			else if (SelectedTab == dragTabPage2 && e.KeyCode == Keys.Delete)
				ModifyExpression(null);
		}

		private void _toolStripExpression_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Only AND, OR and NOT carry a string Tag holding their operator text. The Attribute
			// button and separators fall through and do nothing.
			string op = e.ClickedItem.Tag as string;
			if (!string.IsNullOrEmpty(op))
				ModifyExpression(op);
			else if (e.ClickedItem == _btnRemove)
				ModifyExpression(null);
			_panelExpression.Focus();
		}

		private void _btnAttribute_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			D2HAttribute attribute = e.ClickedItem.Tag as D2HAttribute;
			if (attribute != null)
				ModifyExpression(attribute.ToString());
			_panelExpression.Focus();
		}

		private D2HProject Project
		{
			get
			{
				return _attributeView.Project;
			}
		}

		private DragTabPage SelectedTab
		{
			get
			{
				return dragTabControl1.SelectedTab;
			}
			set
			{
				dragTabControl1.SelectedTab = value;
			}
		}

		private string TargetExpression
		{
			get
			{
				if (Target != null)
					return Target.AttributeExpression;
				return string.Empty;
			}
		}

		private string Expression
		{
			get
			{
				return _panelExpression.Text;
			}
		}

		private bool IsEmptyExpression
		{
			get
			{
				return string.IsNullOrEmpty(Expression);
			}
		}

		private void ModifyExpression(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				_panelExpression.Text = string.Empty;
				ShowAttributesInfo(false);
			}
			else
			{
				// Hands the token to the panel, then shows the info panel because the expression
				// is now non-empty.
				_panelExpression.Add(value);
				ShowAttributesInfo(true);
			}

			UpdateToolStrip();
		}

		private bool IsValidExpression(string text, string op, string attribute)
		{
			Exception incorrectToken;
			// Builds the text followed by the operator and operand, separated by spaces; an empty
			// operator leaves a double space. Parsing that string decides whether the token may be
			// added.
			string expression = string.Format("{0} {1} {2}", text, op, attribute);
			AdvancedCondition condition = new AdvancedCondition();
			// Any parse error detail is discarded; only success matters here.
			return condition.TryParse(expression, out incorrectToken);
		}

		private bool IsValidAttributes(AdvancedCondition condition, out Exception exception)
		{
			exception = null;

			D2HAttributeCollection attributes = Project.Attributes;
			C1.D2HML.Gui.AttributeInfo ai;
			// Checks every tag in every group. It stops at the first name that fails to parse as
			// AttributeInfo, or that names no attribute in the project.
			foreach (ArrayList list in condition.Groups)
			{
				foreach (ConditionTag tag in list)
				{
					try { ai = new C1.D2HML.Gui.AttributeInfo(tag.Name); }
					catch (FormatException ex) { exception = ex; return false; }

					if (!attributes.Contains(ai.Name, ai.Value))
					{
						exception = new Exception(string.Format(D2HConst.MissingAttribute, tag.Name));
						return false;
					}
				}
			}
			return true;
		}

		private void UpdateToolStrip()
		{
			string text = Expression;
			_btnRemove.Enabled = !string.IsNullOrEmpty(text);

			// The Attribute button is enabled when an operand with no operator may follow the
			// text.
			_btnAttribute.Enabled = IsValidExpression(text, string.Empty, DefaultAttribute);
			_btnAnd.Enabled = IsValidExpression(text, _btnAnd.Tag.ToString(), DefaultAttribute);
			_btnOr.Enabled = IsValidExpression(text, _btnOr.Tag.ToString(), DefaultAttribute);
			_btnNot.Enabled = IsValidExpression(text, _btnNot.Tag.ToString(), DefaultAttribute);

			// Each value item is checked on its own. Name labels and separators have no
			// D2HAttribute Tag and are left as they are.
			foreach (ToolStripItem item in _btnAttribute.DropDownItems)
			{
				D2HAttribute attribute = item.Tag as D2HAttribute;
				if (attribute != null)
					item.Enabled = IsValidExpression(text, string.Empty, attribute.ToString());
			}
		}

		private void ShowAttributesInfo(bool visible)
		{
			if (visible)
				_panelInfo.BringToFront();
			else
				_panelInfo.SendToBack();
		}

		private void InitializeAttributeList()
		{
			ToolStripItemCollection items = _btnAttribute.DropDownItems;
			// Cleared first so that setting Target again does not duplicate entries; the list
			// stays empty without a loaded project.
			items.Clear();

			if (Project == null || !Project.IsLoaded)
				return;

			string attributeName = string.Empty;
			// Private attributes are skipped. Attributes are grouped by case-insensitive name: a
			// separator before every group except the first, then a bold name label, then one item
			// per value. For example, A:1, A:2, B:1 gives label A, 1, 2, separator, label B, 1.
			foreach (D2HAttribute attribute in Project.Attributes.GetSortedItems())
			{
				if (attribute.IsPrivate)
					continue;

				if (string.Compare(attribute.Name, attributeName, true) != 0)
				{
					if (attributeName != string.Empty)
						items.Add(new ToolStripSeparator());
					attributeName = attribute.Name;
					items.Add(CreateNameItem(attributeName));
				}
				items.Add(CreateValueItem(attribute));
			}
		}

		private ToolStripLabel CreateNameItem(string name)
		{
			ToolStripLabel label = new ToolStripLabel();
			label.Image = Properties.Resources.AttributeName;
			label.Font = new Font(label.Font, FontStyle.Bold);
			label.Text = name;
			return label;
		}

		private ToolStripMenuItem CreateValueItem(D2HAttribute attribute)
		{
			return new ToolStripMenuItem
			{
				Image = Properties.Resources.AttributeValue,
				Text = attribute.Value,
				Tag = attribute
			};
		}

		private Rectangle GetTreeNodeRectangle(TreeNodeCollection nodes, Rectangle rc)
		{
			// Recursively unions the bounds of every node at every depth into rc.
			foreach (TreeNode node in nodes)
			{
				rc = Rectangle.Union(rc, node.Bounds);
				rc = GetTreeNodeRectangle(node.Nodes, rc);
			}
			return rc;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on explicit disposal.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.dragTabControl1 = new DocToHelpUI.DragTabControl();
            this.dragTabPage1 = new DocToHelpUI.DragTabPage();
            this._attributeView = new DocToHelpUI.D2HAttributeView();
            this._panelInfo = new System.Windows.Forms.TableLayoutPanel();
            this.labelInfoImage = new System.Windows.Forms.Label();
            this.labelInfoText = new System.Windows.Forms.Label();
            this.dragTabPage2 = new DocToHelpUI.DragTabPage();
            this._panelExpression = new DocToHelpUI.D2HAdvancedConditionView();
            this._toolStripExpression = new System.Windows.Forms.ToolStrip();
            this._btnAttribute = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._btnAnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._btnOr = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._btnNot = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this._btnRemove = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dragTabControl1)).BeginInit();
            this.dragTabControl1.SuspendLayout();
            this.dragTabPage1.SuspendLayout();
            this._panelInfo.SuspendLayout();
            this.dragTabPage2.SuspendLayout();
            this._toolStripExpression.SuspendLayout();
            this.SuspendLayout();
            // 
            // dragTabControl1
            // 
            this.dragTabControl1.AllowDraggingPages = false;
            this.dragTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dragTabControl1.Location = new System.Drawing.Point(0, 0);
            this.dragTabControl1.Name = "dragTabControl1";
            this.dragTabControl1.SelectedIndex = 0;
            this.dragTabControl1.ShowCloseButton = false;
            this.dragTabControl1.ShowTabSelectionButton = false;
            this.dragTabControl1.Size = new System.Drawing.Size(201, 278);
            this.dragTabControl1.TabIndex = 0;
            this.dragTabControl1.TabPages.Add(this.dragTabPage1);
            this.dragTabControl1.TabPages.Add(this.dragTabPage2);
            this.dragTabControl1.TabPosition = TabPosition.Top;
            // 
            // dragTabPage1
            // 
            this.dragTabPage1.BackColor = System.Drawing.SystemColors.Window;
            this.dragTabPage1.Controls.Add(this._attributeView);
            this.dragTabPage1.Controls.Add(this._panelInfo);
            this.dragTabPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dragTabPage1.Image = null;
            this.dragTabPage1.Location = new System.Drawing.Point(1, 19);
            this.dragTabPage1.Name = "dragTabPage1";
            this.dragTabPage1.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.dragTabPage1.Size = new System.Drawing.Size(199, 258);
            this.dragTabPage1.TabBounds = new System.Drawing.Rectangle(19, 0, 61, 19);
            this.dragTabPage1.TabIndex = 2;
            this.dragTabPage1.TabVisible = true;
            this.dragTabPage1.Text = "Attributes";
            this.dragTabPage1.Visible = false;
            // 
            // _attributeView
            // 
            this._attributeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._attributeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this._attributeView.Location = new System.Drawing.Point(5, 5);
            this._attributeView.Name = "_attributeView";
            this._attributeView.Size = new System.Drawing.Size(194, 253);
            this._attributeView.TabIndex = 0;
            // 
            // _panelInfo
            // 
            this._panelInfo.ColumnCount = 2;
            this._panelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._panelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._panelInfo.Controls.Add(this.labelInfoImage, 0, 0);
            this._panelInfo.Controls.Add(this.labelInfoText, 1, 0);
            this._panelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelInfo.Location = new System.Drawing.Point(5, 5);
            this._panelInfo.Name = "_panelInfo";
            this._panelInfo.RowCount = 1;
            this._panelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._panelInfo.Size = new System.Drawing.Size(194, 253);
            this._panelInfo.TabIndex = 1;
            // 
            // labelInfoImage
            // 
            this.labelInfoImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfoImage.Image = global::DocToHelpUI.Properties.Resources.inforamation_32x32;
            this.labelInfoImage.Location = new System.Drawing.Point(0, 0);
            this.labelInfoImage.Margin = new System.Windows.Forms.Padding(0);
            this.labelInfoImage.Name = "labelInfoImage";
            this.labelInfoImage.Size = new System.Drawing.Size(40, 253);
            this.labelInfoImage.TabIndex = 0;
            // 
            // labelInfoText
            // 
            this.labelInfoText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfoText.Location = new System.Drawing.Point(43, 0);
            this.labelInfoText.Name = "labelInfoText";
            this.labelInfoText.Size = new System.Drawing.Size(151, 253);
            this.labelInfoText.TabIndex = 1;
            this.labelInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dragTabPage2
            // 
            this.dragTabPage2.BackColor = System.Drawing.SystemColors.Window;
            this.dragTabPage2.Controls.Add(this._panelExpression);
            this.dragTabPage2.Controls.Add(this._toolStripExpression);
            this.dragTabPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dragTabPage2.Image = null;
            this.dragTabPage2.Location = new System.Drawing.Point(1, 19);
            this.dragTabPage2.Name = "dragTabPage2";
            this.dragTabPage2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.dragTabPage2.Size = new System.Drawing.Size(199, 258);
            this.dragTabPage2.TabBounds = new System.Drawing.Rectangle(93, 0, 68, 19);
            this.dragTabPage2.TabIndex = 3;
            this.dragTabPage2.TabVisible = true;
            this.dragTabPage2.Text = "Expression";
            this.dragTabPage2.Visible = false;
            // 
            // _panelExpression
            // 
            this._panelExpression.AllowSelection = false;
            this._panelExpression.AutoScroll = true;
            this._panelExpression.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelExpression.Location = new System.Drawing.Point(0, 26);
            this._panelExpression.Name = "_panelExpression";
            this._panelExpression.Padding = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this._panelExpression.Size = new System.Drawing.Size(199, 232);
            this._panelExpression.TabIndex = 1;
            this._panelExpression.TabStop = true;
            // 
            // _toolStripExpression
            // 
            this._toolStripExpression.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStripExpression.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnAttribute,
            this.toolStripSeparator1,
            this._btnAnd,
            this.toolStripSeparator2,
            this._btnOr,
            this.toolStripSeparator3,
            this._btnNot,
            this.toolStripSeparator4,
            this._btnRemove});
            this._toolStripExpression.Location = new System.Drawing.Point(0, 1);
            this._toolStripExpression.Name = "_toolStripExpression";
            this._toolStripExpression.Size = new System.Drawing.Size(199, 25);
            this._toolStripExpression.TabIndex = 0;
            // 
            // _btnAttribute
            // 
            this._btnAttribute.AutoToolTip = false;
            this._btnAttribute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAttribute.Name = "_btnAttribute";
            this._btnAttribute.Size = new System.Drawing.Size(63, 22);
            this._btnAttribute.Text = "A&ttribute";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // _btnAnd
            // 
            this._btnAnd.AutoToolTip = false;
            this._btnAnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._btnAnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAnd.Name = "_btnAnd";
            this._btnAnd.Size = new System.Drawing.Size(32, 22);
            this._btnAnd.Tag = "AND";
            this._btnAnd.Text = "&AND";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // _btnOr
            // 
            this._btnOr.AutoToolTip = false;
            this._btnOr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._btnOr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnOr.Name = "_btnOr";
            this._btnOr.Size = new System.Drawing.Size(26, 22);
            this._btnOr.Tag = "OR";
            this._btnOr.Text = "&OR";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // _btnNot
            // 
            this._btnNot.AutoToolTip = false;
            this._btnNot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._btnNot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnNot.Name = "_btnNot";
            this._btnNot.Size = new System.Drawing.Size(32, 22);
            this._btnNot.Tag = "NOT";
            this._btnNot.Text = "&NOT";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // _btnRemove
            // 
            this._btnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRemove.Image = global::DocToHelpUI.Properties.Resources.Remove;
            this._btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRemove.Name = "_btnRemove";
            this._btnRemove.Size = new System.Drawing.Size(23, 20);
            this._btnRemove.Text = "&Clear";
            // 
            // TargetAttributeEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.dragTabControl1);
            this.Name = "TargetAttributeEditor";
            this.Size = new System.Drawing.Size(201, 278);
            ((System.ComponentModel.ISupportInitialize)(this.dragTabControl1)).EndInit();
            this.dragTabControl1.ResumeLayout(false);
            this.dragTabPage1.ResumeLayout(false);
            this._panelInfo.ResumeLayout(false);
            this.dragTabPage2.ResumeLayout(false);
            this.dragTabPage2.PerformLayout();
            this._toolStripExpression.ResumeLayout(false);
            this._toolStripExpression.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
