using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
	/// <summary>
	/// Condition combo of a form: drops down a tree of the values offered (platforms, targets or
	/// attributes) with check boxes; the box shows the checked captions. D2HConditionHandler
	/// fills it and joins it with its two siblings.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HConditionComboBox : DropDownEditor, IConditionList
	{
		private TreeView _tree;
		private string _propertyId;
		private bool _checkChildrenAlso;
		private bool _useImages;
		private bool _mixed;
		private bool _checking;
		private string _valueBeforeDropDown;
		private ToolTip _toolTip;

		public event EventHandler ValueChanged;

		public D2HConditionComboBox()
			: base(null)
		{
			_tree = new TreeView();
			_tree.CheckBoxes = true;
			_tree.BorderStyle = BorderStyle.FixedSingle;
			_tree.ShowLines = false;
			_tree.Height = 150;
			_tree.AfterCheck += new TreeViewEventHandler(_tree_AfterCheck);
			Control = _tree;
		}

		#region properties

		/// <summary>
		/// Checking a node checks its children too.
		/// </summary>
		[DefaultValue(false)]
		public bool CheckChildrenAlso
		{
			get { return _checkChildrenAlso; }
			set { _checkChildrenAlso = value; }
		}

		/// <summary>
		/// The property of the condition this combo edits (platform, target or attribute).
		/// </summary>
		[DefaultValue(null)]
		public string PropertyId
		{
			get { return _propertyId; }
			set { _propertyId = value; }
		}

		/// <summary>
		/// Nodes show the images of the tree's image list.
		/// </summary>
		[DefaultValue(false)]
		public bool UseImages
		{
			get { return _useImages; }
			set
			{
				_useImages = value;
				if (!value)
					_tree.ImageList = null;
			}
		}

		/// <summary>
		/// The tooltip that shows the whole text of the box.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolTip ToolTip
		{
			get { return _toolTip; }
			set
			{
				_toolTip = value;
				UpdateText();
			}
		}

		/// <summary>
		/// The checked values joined by '+'. Setting a value no node holds adds a node for it,
		/// so the value is kept.
		/// </summary>
		[DefaultValue(null)]
		public string Value
		{
			get
			{
				List<string> values = new List<string>();
				CollectChecked(_tree.Nodes, values);
				return Decoder.JoinList(values.ToArray());
			}
			set
			{
				_checking = true;
				try
				{
					ClearChecks(_tree.Nodes);
					if (!string.IsNullOrEmpty(value))
					{
						foreach (string item in Decoder.SplitList(value))
						{
							if (item.Length == 0)
								continue;
							TreeNode node = FindNode(_tree.Nodes, item);
							if (node == null)
								node = _tree.Nodes.Add(item, item);
							node.Checked = true;
						}
					}
				}
				finally
				{
					_checking = false;
				}
				UpdateText();
			}
		}

		/// <summary>
		/// The items edited together disagree on this value: the box shows nothing checked.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Mixed
		{
			get { return _mixed; }
			set
			{
				_mixed = value;
				UpdateText();
			}
		}

		#endregion

		#region IConditionList

		public void SetItems(IList<KeyValuePair<string, string>> items)
		{
			_tree.BeginUpdate();
			_tree.Nodes.Clear();
			TreeNode parent = null;
			foreach (KeyValuePair<string, string> item in items)
			{
				// "name:value" hangs under the node of "name"
				if (parent != null && item.Key.StartsWith(parent.Name + ":", StringComparison.OrdinalIgnoreCase))
					parent.Nodes.Add(item.Key, item.Value);
				else
					parent = _tree.Nodes.Add(item.Key, item.Value);
			}
			_tree.ExpandAll();
			_tree.EndUpdate();
			UpdateText();
		}

		#endregion

		#region overrides

		protected override void OnDropDown(EventArgs e)
		{
			_valueBeforeDropDown = Value;
			_tree.Width = Math.Max(ClientSize.Width, 150);
			_tree.Text = Text;
			base.OnDropDown(e);
		}

		protected override void OnDropDownDeactivate(EventArgs e)
		{
			// the pop-up copies the tree's text into the box unless Escape cancelled the edit
			if (Text != _tree.Text)
				Value = _valueBeforeDropDown;
			else if (Value != _valueBeforeDropDown)
			{
				UpdateText();
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
			base.OnDropDownDeactivate(e);
		}

		#endregion

		#region private

		private void _tree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (_checking)
				return;
			_checking = true;
			try
			{
				if (_checkChildrenAlso)
					CheckAll(e.Node.Nodes, e.Node.Checked);
			}
			finally
			{
				_checking = false;
			}
			_mixed = false;
			_tree.Text = GetCheckedText();
		}

		private static void CheckAll(TreeNodeCollection nodes, bool check)
		{
			foreach (TreeNode node in nodes)
			{
				node.Checked = check;
				CheckAll(node.Nodes, check);
			}
		}

		private static void ClearChecks(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				node.Checked = false;
				ClearChecks(node.Nodes);
			}
		}

		private static void CollectChecked(TreeNodeCollection nodes, List<string> values)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Checked)
					values.Add(node.Name);
				CollectChecked(node.Nodes, values);
			}
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, string name)
		{
			foreach (TreeNode node in nodes)
			{
				if (string.Compare(node.Name, name, true) == 0)
					return node;
				TreeNode found = FindNode(node.Nodes, name);
				if (found != null)
					return found;
			}
			return null;
		}

		private string GetCheckedText()
		{
			List<string> texts = new List<string>();
			CollectCheckedText(_tree.Nodes, texts);
			return string.Join(", ", texts.ToArray());
		}

		private static void CollectCheckedText(TreeNodeCollection nodes, List<string> texts)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Checked)
					texts.Add(node.Parent == null ? node.Text : node.Parent.Text + ":" + node.Text);
				CollectCheckedText(node.Nodes, texts);
			}
		}

		private void UpdateText()
		{
			Text = _mixed ? string.Empty : GetCheckedText();
			_tree.Text = Text;
			if (_toolTip != null)
				_toolTip.SetToolTip(this, Text);
		}

		#endregion
	}
}
