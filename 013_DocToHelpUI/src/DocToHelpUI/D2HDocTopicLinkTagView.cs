/*
 * Extends the topic tree so that each topic node also lists that topic's visible link tags, and
 * lets callers select and read those link-tag nodes. Populate builds the base tree first and then
 * walks it to add the tag nodes. The Current properties prefer a selected topic and fall back to
 * the topic or document of a selected link tag.
 */
using System.Windows.Forms;
using C1.D2H;

namespace DocToHelpUI
{
	internal class D2HDocTopicLinkTagView : D2HTopicView
	{
		/// <summary>
		/// Copies the link-tag images into this view's image list by key, so the ImageKey values
		/// set on tag nodes in AddLinkTags resolve.
		/// </summary>
		public D2HDocTopicLinkTagView()
		{
			ImageList.ImageCollection col = this.ImageList.Images;
			ImageList.ImageCollection colLinkTag = D2HLinkTag.GetImageList().Images;
			foreach(string key in colLinkTag.Keys)
				col.Add(key, colLinkTag[key]);
		}
	
		/// <summary>
		/// &amp;&amp; stops when the base population fails, so tag nodes are added only to a tree
		/// that was built.
		/// </summary>
		public override bool Populate()
		{	return base.Populate() && AddLinkTags(this.Nodes); }

		public D2HLinkTag SelectedLinkTag {	get	{ return SelectedNode==null?null:SelectedNode.Tag as D2HLinkTag;} }
		public bool SelectLinkTag(string linkTagName)
		{ return SelectLinkTag(this.Nodes, linkTagName); }

		public override D2HTopic CurrentTopic
		{	
			get	
			{
				D2HTopic topic = this.SelectedTopic;
				if (topic != null)		return topic;
				D2HLinkTag linkTag =  this.CurrentLinkTag;
				if (linkTag != null)		return linkTag.Topic;
				return null;
			}
		}

		public override D2HDocument CurrentDocument
		{	
			get	
			{
				D2HDocument doc = base.CurrentDocument;
				if (doc != null) return doc;
				D2HTopic topic = this.SelectedTopic;
				if (topic != null)		return topic.Document;
				D2HLinkTag linkTag =  this.CurrentLinkTag;
				if (linkTag != null)		return linkTag.Topic.Document;
				return null;
			}
		}

		public virtual D2HLinkTag CurrentLinkTag
		{
			get	{ return this.SelectedLinkTag; }
		}

		/// <summary>
		/// Searches depth-first with a case-insensitive name match and selects the first match in
		/// tree order. A null or empty name selects nothing.
		/// </summary>
		private bool SelectLinkTag(TreeNodeCollection startNodes, string linkTagName)
		{
			if (linkTagName == null || linkTagName.Length == 0)
				return false;
			foreach(TreeNode node in startNodes)
			{
				D2HLinkTag linkTag = node.Tag as D2HLinkTag;
				if (linkTag != null && string.Compare(linkTag.Name, linkTagName, true)==0)
				{
					SelectedNode = node;
					return true;
				}
				if (SelectLinkTag(node.Nodes, linkTagName))
					return true;
			}
			return false;
		}

		private bool AddLinkTags(TreeNodeCollection startNode)
		{
			this.BeginUpdate();
			foreach(TreeNode node in startNode)
			{
				// Children are processed before this node's tag nodes are added, so those new
				// nodes are never walked themselves.
				AddLinkTags(node.Nodes);
				D2HTopic topic = node.Tag as D2HTopic;
				if (topic != null)
				{
					TreeNode autoTag = null;
					foreach(D2HLinkTag linkTag in topic.LinkTags)
					{
						if (!linkTag.IsInternal && !linkTag.IsDeleted)
						{
							TreeNode newNode = new TreeNode(linkTag.Name);
							newNode.Tag = linkTag;

							newNode.ImageKey = linkTag.GetImageKey();
							newNode.SelectedImageKey = newNode.ImageKey;
							// Internal and deleted tags are skipped. The first Auto tag goes to
							// index 0 of the topic's children, and any later Auto tags are
							// appended like the others.
							if (autoTag == null && linkTag.Auto)
								autoTag = newNode;
							else
								node.Nodes.Add(newNode);
						}
					}
					if (autoTag != null)
						node.Nodes.Insert(0, autoTag);
				}
			}
			this.EndUpdate();
			return true;
		}

		public override string CurrentTagText
		{	
			get	{ return SelectedLinkTag==null?string.Empty:SelectedLinkTag.Name;	}
		}

		public override string CurrentDocText
		{	
			get	{ return (SelectedTopic==null)?base.CurrentDocText:SelectedTopic.Document.Name;	}
		}

		/// <summary>
		/// Link tags are found by name, so when names repeat, the first match in the tree is
		/// selected, which may belong to another topic.
		/// </summary>
		public override void SelectItem(object obj, bool savePosition)
		{
			if (obj is D2HLinkTag)
				SelectLinkTag((obj as D2HLinkTag).Name);
			else
				base.SelectItem(obj, savePosition);
		}

		public override object SelectedItem
		{
			get
			{
				return this.CurrentLinkTag == null ? base.SelectedItem : this.CurrentLinkTag;
			}
		}
		
	}
}
