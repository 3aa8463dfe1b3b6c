/*
 * Lists a project's non-private scripts in a tree and edits the selected script in a
 * ScriptProperties page next to it. Moving the selection goes through BeforeSelect, which saves
 * the page and cancels the move if saving fails, and then AfterSelect, which loads the new node
 * into the page. Each listed script's NameChanged event is hooked when its node is built and
 * unhooked when the script is removed or the form closes, so node text follows renames. The
 * optional none entry is a node with no Tag, and it maps to a null SelectedScript.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Web;

namespace DocToHelpUI
{
	/// <summary>
	/// Form to display/edit custom C1HScripts.
	/// </summary>
	public class D2HScriptsForm : D2HBaseForm
	{
		/// <summary>
		/// When the none entry is turned off, OnLoad stores the form's settings under this key.
		/// </summary>
		private const string UseEmptyScriptSettingKey = "UseEmptyScript";

		// The components contained by this form.
		private System.ComponentModel.IContainer components;
		private CollapsibleSplitContainer _splitContainer;
		private BaseTreeView _tree;
		private System.Windows.Forms.ToolStrip _toolStrip;
		private System.Windows.Forms.ToolStripButton _btnRemove;
		private System.Windows.Forms.ToolStripButton _btnAdd;

		/// <summary>
		/// The node loaded into the page, or null when the none entry is selected or nothing is.
		/// </summary>
		private System.Windows.Forms.TreeNode _node;
		private ScriptProperties _page;

		private bool _useEmptyScript;

		#region Constructors

		/// <summary>
		/// Initializes a new D2HScriptsForm instance.
		/// </summary>
		public D2HScriptsForm()
		{
			// This call is required by the Windows Forms Designer.
			InitializeComponent();
			_updateProjectOnClising = false;
			ToolStripProfessionalRenderer renderer = new ToolStripProfessionalRenderer();
			renderer.RoundedEdges = false;
			_toolStrip.Renderer = renderer;
			_page = new ScriptProperties();
			_page.Enabled = false;
			_page.Dock = DockStyle.Fill;
			_splitContainer.Panel2.Controls.Add(_page);
			_splitContainer.Selectable = true;
			// Labels are owner-drawn, and _tree_DrawNode hands each one to TreeNodeTextRender.
			_tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
			_tree.DrawNode += new DrawTreeNodeEventHandler(_tree_DrawNode);
			_settings  = new D2HScriptsFormSettings(this);
		}

		#endregion

		#region Object Model

		// Public.

		/// <summary>
		/// Gets a reference to the form page used to edit a script.
		/// </summary>
		public ScriptProperties PropertiesPage
		{
			get { return _page; }
		}
		/// <summary>
		/// Gets or sets the split container's splitter distance.
		/// </summary>
		public int SplitterDistance
		{
			get { return _splitContainer.SplitterDistance; }
			set { _splitContainer.SplitterDistance = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to allow the "none" script.
		/// </summary>
		public bool UseEmptyScript
		{
			get { return _useEmptyScript; }
			set { _useEmptyScript = value; }
		}
		/// <summary>
		/// Gets or sets the selected script.
		/// </summary>
		public D2HScript SelectedScript
		{
			// Gives null for the none node as well, because its Tag is null and the cast fails.
			get
			{
				if (_tree.SelectedNode == null)
				{
					return null;
				}
				return _tree.SelectedNode.Tag as D2HScript;
			}
			set
			{
				// Only top-level nodes are searched: null selects the first untagged node, a
				// script is matched with Equals, and if nothing matches the selection stays the
				// same.
				foreach (TreeNode node in _tree.Nodes)
				{
					if (node.Tag == null)
					{
						if (value == null)
						{
							_tree.SelectedNode = node;
							break;
						}
						continue;
					}
					if (node.Tag.Equals(value))
					{
						_tree.SelectedNode = node;
						break;
					}
				}
			}
		}
		#endregion

		#region Overridden Methods

		protected override void LoadData()
		{
			_tree.Nodes.Clear();
			_tree.ImageList = D2HScript.GetImageList();
			// With no project, the tree is left empty and the Add button stays disabled, as the
			// designer set it.
			if (Project == null)
			{
				// show it in design mode
				return;
			}
			_btnAdd.Enabled = true;
			// The none entry is added first, so it becomes the first node and is selected by
			// default.
			if (_useEmptyScript)
				_tree.Nodes.Add(Properties.Resources.sNone);
			foreach (D2HScript script in Project.Scripts.GetSortedItems())
			{
				// Do not show private (default) scripts because they are controlled using the project properties form.
				if (script.Private)
					continue;
				_tree.Nodes.Add(CreateNode(script));
			}
			// Selecting here raises BeforeSelect and AfterSelect, which load the first node into
			// the page.
			if (_tree.Nodes.Count > 0)
				_tree.SelectedNode = _tree.Nodes[0];
		}

		/// <summary>
		/// The form's save succeeds or fails with the page's script save.
		/// </summary>
		protected override bool SaveData()
		{
			return _page.SaveScriptData();
		}

		protected override Control GetTeamExclamationContainer()
		{
			return _splitContainer.Panel2;
		}

		protected override Control GetTeamExclamationRelatedPanel()
		{
			return _page;
		}

		#endregion

		#region Events

		protected override void OnLoad(EventArgs e)
		{
			// This key is set before base.OnLoad runs, so the base form works with it from the
			// start.
			if (_useEmptyScript == false)
				_settings.SettingsKey = UseEmptyScriptSettingKey;
			base.OnLoad(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			if (Project != null)
			{
				// All project scripts are unhooked, including private ones that never got a node;
				// removing a handler that was never added has no effect in .NET.
				foreach (D2HScript script in Project.Scripts)
				{
					script.NameChanged -= new EventHandler(script_NameChanged);
				}
			}
			base.OnClosed(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// KeyPreview is on, so the form sees Ctrl+Tab first and uses it to move focus to the
			// tree.
			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Tab)
			{
				_tree.Focus();
			}
			else
				base.OnKeyDown(e);
		}

		#endregion

		#region Methods

		private TreeNode CreateNode(D2HScript script)
		{
			TreeNode node = new TreeNode(script.Name);
			node.ImageKey = script.GetImageKey();
			node.ForeColor = D2HTeam.GetItemColor(script);
			node.Tag = script;
			// Every node built here hooks the script, so every removal path must unhook it, as
			// _btnRemove_Click and OnClosed do.
			script.NameChanged += new EventHandler(script_NameChanged);
			return node;
		}

		/// <summary>
		/// The new node goes at the end of the tree rather than in sorted order, and selecting it
		/// saves the page's current script first through BeforeSelect.
		/// </summary>
		private D2HScript CreateScript()
		{
			if (Project == null)
				return null;
			D2HScriptCollection scripts = Project.Scripts;
			string name = CreateUniqueName(scripts);
			D2HScript script = scripts.Add(name);
			TreeNode node = CreateNode(script);
			_tree.Nodes.Add(node);
			_tree.SelectedNode = node;
			node.EnsureVisible();
			return script;
		}

		/// <summary>
		/// Tries the base name, then adds a number starting at 1: if "X" and "X 1" are taken, "X 2"
		/// is returned.
		/// </summary>
		private string CreateUniqueName(D2HScriptCollection scripts)
		{
			string name = Properties.Resources.sNewScriptName;
			if (scripts.Contains(name) == false)
				return name;
			int i = 1;
			while (true)
			{
				string fname = string.Format("{0} {1}", name, i);
				if (scripts.Contains(fname) == false)
					return fname;
				i++;
			}
		}

		private void LoadScripData()
		{
			D2HScript script = _node == null ? null : _node.Tag as D2HScript;
			// The none entry counts as the author's own, so no team notice is shown for it.
			bool mine = script == null || script.IsAuthorItem;
			// For the author's scripts the notice is hidden before the page loads; for others it
			// is shown after the page loads.
			if (mine)
				ShowTeamExclamation(false);
			_page.SelectedNode = _node;
			if (mine == false)
				ShowTeamExclamation(true);
		}

		#endregion

		#region Tree

		private void _tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			TreeNodeTextRender.DrawNodeText(e);
		}

		private void _tree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// Choosing the node already in the page skips saving; a failed save cancels the move,
			// so the page keeps its content.
			if (e.Node != _page.SelectedNode)
				e.Cancel = !_page.SaveScriptData();
		}

		private void _tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			_node = e.Node;
			// The none node is treated as no script, which also disables Remove.
			if (_node.Tag == null)
				_node = null;
			_btnRemove.Enabled = _node != null;

			if (_node != _page.SelectedNode)
			{
				LoadScripData();
			}
		}

		private void _tree_KeyDown(object sender, KeyEventArgs e)
		{
			// Only Insert or Delete pressed on their own act, as Add and Remove.
			if (e.Modifiers != Keys.None)
				return;
			switch (e.KeyCode)
			{
				case Keys.Insert:
					_btnAdd_Click(sender, e);
					break;
				case Keys.Delete:
					_btnRemove_Click(sender, e);
					break;
			}
		}

		#endregion

		#region Toolbar

		private void _btnAdd_Click(object sender, EventArgs e)
		{
			CreateScript();
		}

		private void _btnRemove_Click(object sender, EventArgs e)
		{
			// Does nothing for the none node or an empty selection.
			if (_tree.SelectedNode == null || _tree.SelectedNode.Tag == null)
				return;
			D2HScript script = (D2HScript)_tree.SelectedNode.Tag;
			// Scripts that are not the author's cannot be deleted here; the user is only warned.
			if (script.IsAuthorItem == false)
			{
				MainForm.MsgBox(Properties.Resources.sDeleteSharedItem, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			string msg = string.Format(Properties.Resources.sRemoveScriptPrompt, script.Name);
			if (MainForm.MsgBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;

			// The node is removed and unhooked before the script is deleted, so no rename event
			// can reach a node that is gone.
			_tree.RemoveNode(_tree.SelectedNode);
			script.NameChanged -= new EventHandler(script_NameChanged);
			Project.Scripts.Delete(script);
		}

		private void script_NameChanged(object sender, EventArgs e)
		{
			// Looks up the node whose Tag is the renamed script and updates only its text.
			TreeNode node = _tree.FindNode(sender);
			if (node != null)
				_tree.SetNodeText(node, ((D2HScript)sender).Name);
		}
		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// Do not modify the contents of this method with the
		/// code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._splitContainer = new DocToHelpUI.CollapsibleSplitContainer();
			this._tree = new DocToHelpUI.BaseTreeView();
			this._toolStrip = new System.Windows.Forms.ToolStrip();
			this._btnAdd = new System.Windows.Forms.ToolStripButton();
			this._btnRemove = new System.Windows.Forms.ToolStripButton();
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
			this._btnOK.Location = new System.Drawing.Point(626, 388);
			this._btnOK.TabIndex = 1;
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new System.Drawing.Point(723, 388);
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
			this._helpPanel.Size = new System.Drawing.Size(248, 362);
			// 
			// _splitContainerMain
			// 
			// 
			// _splitContainerMain.Panel1
			// 
			this._splitContainerMain.Panel1.Controls.Add(this._splitContainer);
			this._splitContainerMain.Panel1MinSize = 247;
			this._splitContainerMain.Panel2MinSize = 130;
			this._splitContainerMain.Size = new System.Drawing.Size(802, 364);
			this._splitContainerMain.SplitterDistance = 548;
			// 
			// _splitContainer
			// 
			this._splitContainer.BorderPanels = DocToHelpUI.BorderPanels.Panel1;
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
			this._splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this._splitContainer.Panel2MinSize = 217;
			this._splitContainer.Size = new System.Drawing.Size(548, 364);
			this._splitContainer.SplitterDistance = 213;
			this._splitContainer.TabIndex = 0;
			// 
			// _tree
			// 
			this._tree.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tree.Location = new System.Drawing.Point(1, 26);
			this._tree.Name = "_tree";
			this._tree.Size = new System.Drawing.Size(211, 337);
			this._tree.TabIndex = 1;
			this._tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._tree_AfterSelect);
			this._tree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this._tree_BeforeSelect);
			this._tree.KeyDown += new System.Windows.Forms.KeyEventHandler(this._tree_KeyDown);
			// 
			// _toolStrip
			// 
			this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnAdd,
            this._btnRemove});
			this._toolStrip.Location = new System.Drawing.Point(1, 1);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.Size = new System.Drawing.Size(211, 25);
			this._toolStrip.TabIndex = 0;
			this._toolStrip.Text = "toolStrip1";
			// 
			// _btnAdd
			// 
			this._btnAdd.Enabled = false;
			this._btnAdd.Image = global::DocToHelpUI.Properties.Resources.NewScript;
			this._btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnAdd.Name = "_btnAdd";
			this._btnAdd.Size = new System.Drawing.Size(100, 22);
			this._btnAdd.Text = "Add &New Script";
			this._btnAdd.Click += new System.EventHandler(this._btnAdd_Click);
			// 
			// _btnRemove
			// 
			this._btnRemove.Enabled = false;
			this._btnRemove.Image = global::DocToHelpUI.Properties.Resources.Remove;
			this._btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnRemove.Name = "_btnRemove";
			this._btnRemove.Size = new System.Drawing.Size(96, 22);
			this._btnRemove.Text = "&Remove Script";
			this._btnRemove.Click += new System.EventHandler(this._btnRemove_Click);
			// 
			// D2HScriptsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(826, 425);
			this.HelpPanelWidth = 250;
			this.IsHelpPanelVisible = true;
			this.KeyPreview = true;
			this.MainPanelMinimumWidth = 360;
			this.MinimumSize = new System.Drawing.Size(318, 240);
			this.Name = "D2HScriptsForm";
			this.Text = "Scripts";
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
	}
}
