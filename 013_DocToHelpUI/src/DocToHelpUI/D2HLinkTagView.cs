using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DocToHelp;
using C1.Win.C1FlexGrid;
using Drawing = System.Drawing;

namespace DocToHelpUI
{
	/// <summary>Represents the D2HLinkTagView control.</summary>
	[ToolboxItem(false)]
	public class D2HLinkTagView : BaseTreeView
	{
		/// <summary>Initializes a new instance of the D2HLinkTagView class.</summary>
		public D2HLinkTagView()
		{
			// init image list
			ImageList = GetImageList();

			// init drawing mode
			DrawMode = TreeViewDrawMode.OwnerDrawText;
		}
		#region Implementation

		/// <summary>Occurs after an item is added.</summary>
		public event TreeViewEventHandler ItemAdded;

		/// <summary>Occurs after an item is deleted.</summary>
		public event TreeViewEventHandler ItemDeleted;

		/// <summary>Occurs before showing an error message box.</summary>
		public event EventHandler BeforeError;

		/// <summary>Occurs after showing an error message box.</summary>
		public event EventHandler AfterError;
		#endregion

		#region Topic support

		/// <summary>Gets or sets the <see cref="D2HTopic"/> object.</summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual D2HTopic Topic
		{
			get { return _topic; }
			set
			{
				// apply value
				_topic = value;

				// update internal state
				_project = _topic == null ? null : _topic.Project;

				// populate tags
				Populate();
			}
		}

		/// <summary>Populates control nodes.</summary>
		public override bool Populate()
		{
			// CheckPopulate can postpone population; it returns false without touching the nodes.
			if (!CheckPopulate())
				return false;

			// clear nodes
			Nodes.Clear();

			// lock drawing
			BeginUpdate();

			// check the topic
			if (_topic != null)
			{
				// populate tags
				foreach (D2HLinkTag tag in _topic.LinkTags.GetSortedItems())
				{
					// skip internal items
					if (tag.IsInternal)
						continue;

					// create node
					Nodes.Add(CreateNode(tag));
				}
			}

			// unlock drawing
			EndUpdate();

			// control was populated
			_needPopulate = false;

			// update control state
			OnAfterSelect(new TreeViewEventArgs(null));
			return true;
		}
		#endregion

		#region Public interface

		/// <summary>Adds a new item.</summary>
		public virtual string AddNew()
		{
			// make a unique name
			string name = MakeUniqueName(Properties.Resources.sNewLinkTag);

			// create node
			TreeNode node = CreateNode(name);
			Nodes.Add(node);

			// select the node
			SelectedNode = node;

			// call event
			if (ItemAdded != null)
				ItemAdded(this, new TreeViewEventArgs(node));

			// begin edit
			BeginEdit(node);

			// return node name
			return node.Text;
		}

		/// <summary>Removes an item.</summary>
		public virtual bool Remove(string name)
		{
			// find the node
			TreeNode node = FindNodeByText(Nodes, name);
			if (node == null)
				return false;

			// check original item
			D2HLinkTag tag = node.Tag as D2HLinkTag;
			// Only author items may be removed; shared items show a warning and the node stays.
			if (tag != null && !tag.IsAuthorItem)
			{
				// begin error
				if (BeforeError != null)
					BeforeError(this, EventArgs.Empty);

				// display message
				string text = Properties.Resources.sDeleteSharedItem;
				MessageBox.Show(text, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				// end error
				if (AfterError != null)
					AfterError(this, EventArgs.Empty);
				return false;
			}

			// remove the node
			RemoveNode(node);

			// call event
			if (ItemDeleted != null)
				ItemDeleted(this, new TreeViewEventArgs(node));
			return true;
		}

		/// <summary>Saves items to the internal storage.</summary>
		public virtual void SaveChanges()
		{
			// skip empty topic
			if (_topic == null)
				return;

			// check deleted items
			D2HLinkTagCollection tags = _topic.LinkTags;
			// Works on the sorted list rather than on the collection itself, because tags are
			// deleted during the loop.
			foreach (D2HLinkTag tag in tags.GetSortedItems())
			{
				// skip internal items
				if (tag.IsInternal)
					continue;

				// delete tags						
				if (FindNode(tag) == null)
					tags.Delete(tag);
			}

			// save new items
			SaveNodes(_topic, GetNewNodes(), false);
		}
		#endregion

		#region Drawing support

		/// <summary>Raises the DrawNode event.</summary>
		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			TreeNodeTextRender.DrawNodeText(e);
			base.OnDrawNode(e);
		}
		#endregion

		#region Renaming support

		/// <summary>Raises the BeforeLabelEdit event.</summary>
		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
		{
			if (!e.CancelEdit && LabelEdit)
			{
				// A direct cast, so the node tag must be a D2HLinkTag or null; new, unsaved nodes
				// have a null tag and can always be edited.
				D2HLinkTag tag = (D2HLinkTag)e.Node.Tag;
				// Shared items from other team members cannot be renamed.
				if (tag != null && !tag.IsAuthorItem)
				{
					// begin error
					if (BeforeError != null)
						BeforeError(this, EventArgs.Empty);

					// display message
					string text = Properties.Resources.sEditSharedItem;
					MessageBox.Show(text, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// end error
					if (AfterError != null)
						AfterError(this, EventArgs.Empty); 

					// cancel edit
					e.CancelEdit = true;
				}
			}
			base.OnBeforeLabelEdit(e);
		}

		/// <summary>Raises the AfterLabelEdit event.</summary>
		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			// check new text
			if (e.Label != null)
			{
				// format name
				string name = D2HLinkTag.FormatName(e.Label);
				// Compared after formatting, so an entry that formats back to the current text is
				// treated as no change.
				if (name == e.Node.Text)
					e.CancelEdit = true; // skip the same name
				else if (name.Length == 0)
				{
					// begin error
					string message = Properties.Resources.sInvalidLinkTagName;
					if (BeforeError != null)
						BeforeError(this, EventArgs.Empty);

					// show error message
					MessageBox.Show(message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);

					// end error
					if (AfterError != null)
						AfterError(this, EventArgs.Empty);

					// cancel edit
					e.CancelEdit = true;
				}
				else if (string.Compare(name, e.Node.Text, true) != 0)
				{
					// check if the name already exists
					if (FindNodeByText(Nodes, name) != null)
					{
						// begin error
						string message = string.Format(Properties.Resources.sLinkTagMustBeUnique, name);
						if (BeforeError != null)
							BeforeError(this, EventArgs.Empty);

						// show error message
						MessageBox.Show(message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);

						// end error
						if (AfterError != null)
							AfterError(this, EventArgs.Empty);

						// cancel edit
						e.CancelEdit = true;
					}

					// check if name is valid
					else if (!IsValidName(name))
					{
						// cancel edit
						e.CancelEdit = true;
					}
				}

				// set a new name, reset data
				if (!e.CancelEdit)
				{
					// Cancelling here keeps the tree view from applying the raw label, because the
					// text set below is the formatted name and may differ from what was typed.
					e.CancelEdit = true;

					// Clearing the tag turns the node into a new item, so GetNewNodes returns it
					// and SaveChanges creates a tag under the new name while the old tag, no
					// longer found by FindNode, is deleted.
					e.Node.Tag = null;
					SetNodeText(e.Node, name);

					e.Node.ImageKey = e.Node.SelectedImageKey = DefaultImageKey;
					UpdateNodeInfo(e.Node);
				}
			}
			base.OnAfterLabelEdit(e);
		}
		#endregion

		#region Helper methods

		/// <summary>Gets the default image list.</summary>
		public static ImageList GetImageList()
		{
			// image list initialized
			if (_images != null)
				return _images;

			// initialize image list
			_images = D2HLinkTag.GetImageList();

			// add warning
			_images.Images.Add(WarningImageKey, Properties.Resources.warning_16x16);
			return _images;
		}

		/// <summary>Gets the default image key.</summary>
		protected virtual string DefaultImageKey
		{
			get { return D2HLinkTag.ImageKeyUI; }

		}

		/// <summary>Creates a tree node with the given text.</summary>
		/// <param name="name">The string to display for this node.</param>
		protected virtual TreeNode CreateNode(string name)
		{
			TreeNode node = new TreeNode(name);

			// update node information
			UpdateNodeInfo(node);
			return node;
		}

		/// <summary>Creates a tree node for the given link tag.</summary>
		/// <param name="tag">Link tag object</param>
		protected TreeNode CreateNode(D2HLinkTag tag)
		{
			TreeNode node = new TreeNode(tag.Name);
			node.Tag = tag;

			// update node information
			UpdateNodeInfo(node);
			return node;
		}

		/// <summary>Updates image on the node.</summary>
		public override void UpdateNodeInfo(TreeNode node)
		{
			// cast tag
			D2HLinkTag tag = node.Tag as D2HLinkTag;

			// update node image
			if (tag == null)
			{
				node.ImageKey = node.SelectedImageKey = DefaultImageKey;
				// Unsaved nodes take the author colour only in shared projects.
				node.ForeColor = _project != null && _project.IsShared ? D2HTeam.AuthorColor : Drawing.Color.Empty;
			}
			else
			{
				node.ImageKey = node.SelectedImageKey = tag.GetImageKey();
				node.ForeColor = D2HTeam.GetItemColor(tag);
			}
		}

		/// <summary>Gets the collection of new nodes.</summary>
		protected List<TreeNode> GetNewNodes()
		{
			List<TreeNode> list = new List<TreeNode>();
			foreach (TreeNode node in Nodes)
			{
				// skip saved nodes
				if (node.Tag != null)
					continue;

				// store node
				list.Add(node);
			}
			return list;
		}

		/// <summary>Saves the collection of nodes.</summary>
		protected void SaveNodes(D2HTopic topic, List<TreeNode> nodes, bool auto)
		{
			// check topic
			if (topic == null || nodes == null)
				return;

			// save changes
			D2HLinkTagCollection tags = topic.LinkTags;
			foreach (TreeNode node in nodes)
			{
				// get the current tag
				string name = node.Text;
				// A tag found by this name already in the target topic is reused, so saving twice
				// never creates a duplicate.
				D2HLinkTag oldTag = tags.Find(name);

				// delete duplicates
				if (oldTag != null)
				{
					// check node tag
					if (oldTag.Topic == topic)
					{
						node.Tag = oldTag;
						continue;
					}

					// delete old tag					
					if (tags.Topic == oldTag.Topic)
						tags.Delete(oldTag);
					else
						oldTag.Topic.LinkTags.Delete(oldTag);
				}

				// update item
				if (tags.Topic == topic)
					node.Tag = tags.Add(name, null, null, auto);
				else
					node.Tag = topic.LinkTags.Add(name, null, null, auto);
			}
		}
		#endregion

		#region Internal methods

		/// <summary>Checks if link tag is valid.</summary>
		protected virtual bool IsValidName(string name)
		{
			// check project
			if (_project == null)
				return true;

			// global check
			D2HLinkTag other = _project.FindLinkTag(name);
			// The name is free across the project.
			if (other == null)
				return true;

			// no topic instance
			if (_topic == null)
			{
				// begin error
				string message = string.Format(Properties.Resources.sLinkTagMustBeUnique, name);
				if (BeforeError != null)
					BeforeError(this, EventArgs.Empty);

				// show error message
				MessageBox.Show(message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);

				// end error
				if (AfterError != null)
					AfterError(this, EventArgs.Empty);
				return false;
			}

			// local check
			if (_topic != other.Topic)
			{
				// try to overwrite item
				string topicName = other.Topic == null ? string.Empty : other.Topic.Title;
				string text = string.Format(Properties.Resources.sLinkTagOverwritePrompt, name, topicName);

				// begin error
				if (BeforeError != null)
					BeforeError(this, EventArgs.Empty);

				// show message
				DialogResult result = MessageBox.Show(text, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				// end error
				if (AfterError != null)
					AfterError(this, EventArgs.Empty);

				// check result
				if (result == DialogResult.No)
					return false;
			}
			return true;
		}

		/// <summary>Generates next valid  name.</summary>
		private string MakeUniqueName(string text)
		{
			int i = 0;
			string name = text;
			// Tries the base text first, then text_1, text_2 and so on; with "New" and "New" and
			// "New_1" taken, it returns "New_2".
			while (ContainsName(name))
				name = string.Format("{0}_{1}", text, (++i).ToString());
			return name;
		}

		/// <summary>Checks if the name exists.</summary>
		private bool ContainsName(string name)
		{
			// check nodes
			if (FindNodeByText(Nodes, name) != null)
				return true;

			// check project
			if (_project == null)
				return false;

			// global check
			D2HLinkTag other = _project.FindLinkTag(name);
			if (other == null)
				return false;

			// no topic
			if (_topic == null)
				return true;

			// check topic
			return other.Topic != _topic;
		}
		#endregion

		#region Private variables
		protected D2HTopic _topic;
		protected D2HProject _project;

		static ImageList _images;

		// images
		protected static string WarningImageKey = "warning";
		#endregion
	}
}
