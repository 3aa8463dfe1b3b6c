using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
	/// <summary>
	/// The link tag list of a link tag hotspot (D2HmlLinkTagEditor in D2HmlLinkTagForm): its nodes
	/// are the hotspot's tags, given and taken as one list ("tag1+tag2") rather than read from and
	/// saved to a topic, since the hotspot itself defines the tags when its document is built.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HmlLinkTagView : D2HLinkTagView, IForD2HmlLinkForm
	{
		/// <summary>
		/// The project the new names are checked against.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public D2HProject Project
		{
			get { return _project; }
			set { _project = value; }
		}

		/// <summary>
		/// The nodes come from SelectItem, not from a topic.
		/// </summary>
		public override bool Populate()
		{
			_needPopulate = false;
			return true;
		}

		/// <summary>
		/// Nothing to save: the hotspot holds the tags (CurrentTagText).
		/// </summary>
		public override void SaveChanges()
		{
		}

		#region IForD2HmlLinkForm Members

		public Control ThisControl
		{
			get { return this; }
		}

		/// <summary>
		/// All the tags of the list, escaped and joined ("tag1+tag2").
		/// </summary>
		public string CurrentTagText
		{
			get
			{
				List<string> names = new List<string>();
				foreach (TreeNode node in Nodes)
					names.Add(Decoder.SetEscape(node.Text.Trim()));
				return Decoder.JoinList(names.ToArray());
			}
		}

		public string CurrentDocText
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Replaces the list with the tags of a joined list ("tag1+tag2").
		/// </summary>
		public void SelectItem(object obj, bool savePosition)
		{
			BeginUpdate();
			Nodes.Clear();
			string list = obj as string;
			if (!string.IsNullOrEmpty(list))
			{
				foreach (string name in Decoder.SplitList(list, true))
				{
					if (name.Trim().Length > 0)
						Nodes.Add(CreateNode(name.Trim()));
				}
			}
			EndUpdate();
			if (Nodes.Count > 0)
				SelectedNode = Nodes[0];
		}

		public object SelectedItem
		{
			get { return SelectedNode == null ? null : SelectedNode.Text; }
		}

		#endregion
	}
}
