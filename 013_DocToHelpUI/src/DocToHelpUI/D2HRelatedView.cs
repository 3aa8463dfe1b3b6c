using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The topics related to the topic (or the group or keyword) chosen in the relations panel.
	/// For a topic: the topics related to it by hand (which can be unrelated here), through its
	/// groups and keywords, and its subtopics when automatic relations are on. For a group or
	/// keyword: the topics it indexes. Topics dropped or pasted on the view are related to the
	/// topic by hand.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HRelatedView : BaseTreeView
	{
		private D2HTopic _topic;
		private D2HGroup _group;

		/// <summary>
		/// Raised with the topic whose relations this view changed.
		/// </summary>
		public event TopicEventHandler RelationsChanged;

		public D2HRelatedView()
		{
			ImageList = D2HTopic.GetImageList();
		}

		#region properties

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public D2HTopic Topic
		{
			get { return _topic; }
			set
			{
				_topic = value;
				_group = null;
				Populate();
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public D2HGroup Group
		{
			get { return _group; }
			set
			{
				_group = value;
				_topic = null;
				Populate();
			}
		}

		/// <summary>
		/// The topic of the selected node.
		/// </summary>
		[Browsable(false)]
		public D2HTopic SelectedRelatedTopic
		{
			get { return SelectedNode == null ? null : GetTopic(SelectedNode); }
		}

		/// <summary>
		/// A relation made by hand is selected, and this author may remove it.
		/// </summary>
		[Browsable(false)]
		public bool CanUnrelate
		{
			get
			{
				D2HRelation relation = SelectedNode == null ? null : SelectedNode.Tag as D2HRelation;
				return relation != null && relation.IsAuthorItem;
			}
		}

		#endregion

		#region filling

		public override bool Populate()
		{
			if (!CheckPopulate())
				return false;
			BeginUpdate();
			try
			{
				Nodes.Clear();
				if (_topic != null && !_topic.IsDeleted)
				{
					foreach (D2HRelation relation in _topic.RelatedTopics)
						AddNode(relation);
					foreach (D2HIndexEntry entry in _topic.RelatedGroups)
						AddNode(entry);
					foreach (D2HIndexEntry entry in _topic.RelatedKeywords)
						AddNode(entry);
					if (_topic.AutoRelatedEnabled)
						foreach (D2HTopicStructureEntry entry in _topic.AutoRelatedTopics)
							AddNode(entry);
				}
				else if (_group != null && !_group.IsDeleted)
				{
					foreach (D2HIndexEntry entry in _group.Index)
						AddNode(entry);
				}
			}
			finally
			{
				EndUpdate();
			}
			_needPopulate = false;
			return true;
		}

		public override void UpdateNodeInfo(TreeNode node)
		{
			D2HTopic topic = GetTopic(node);
			if (topic == null || topic.IsDeleted)
				return;
			node.ImageKey = node.SelectedImageKey = D2HTopic.ImageKey;
			node.ToolTipText = topic.Document == null ? topic.Title : topic.ToolTipText;
			// relations made by hand in the author's color, the others (derived) grayed
			node.ForeColor = node.Tag is D2HRelation ? D2HTeam.GetItemColor((D2HRelation)node.Tag) : SystemColors.GrayText;
			SetNodeText(node, topic.Title);
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			TreeNodeTextRender.DrawNodeText(e);
			base.OnDrawNode(e);
		}

		private void AddNode(object tag)
		{
			D2HTopic topic = GetTopic(tag);
			if (topic == null || topic.IsDeleted)
				return;
			TreeNode node = new TreeNode();
			node.Tag = tag;
			UpdateNodeInfo(node);
			Nodes.Add(node);
		}

		private static D2HTopic GetTopic(TreeNode node)
		{
			return GetTopic(node.Tag);
		}

		private static D2HTopic GetTopic(object tag)
		{
			if (tag is D2HRelation)
				return ((D2HRelation)tag).Related;
			if (tag is D2HIndexEntry)
				return ((D2HIndexEntry)tag).Topic;
			if (tag is D2HTopicStructureEntry)
				return ((D2HTopicStructureEntry)tag).Topic;
			return null;
		}

		#endregion

		#region relating

		/// <summary>
		/// The topic can be related to the shown topic by hand: it is another topic, not related
		/// by hand already.
		/// </summary>
		public bool CanRelate(D2HTopic topic)
		{
			return _topic != null && topic != null && topic != _topic && !_topic.RelatedTopics.Contains(topic);
		}

		public bool CanRelate(D2HTopic[] topics)
		{
			if (topics == null)
				return false;
			foreach (D2HTopic topic in topics)
				if (CanRelate(topic))
					return true;
			return false;
		}

		public void Relate(D2HTopic topic)
		{
			Relate(new D2HTopic[] { topic });
		}

		public void Relate(D2HTopic[] topics)
		{
			bool changed = false;
			foreach (D2HTopic topic in topics)
			{
				if (CanRelate(topic))
				{
					_topic.RelatedTopics.Add(topic);
					changed = true;
				}
			}
			if (changed)
				OnRelationsChanged();
		}

		/// <summary>
		/// Removes the selected relation made by hand.
		/// </summary>
		public void Unrelate()
		{
			if (!CanUnrelate)
				return;
			_topic.RelatedTopics.Delete((D2HRelation)SelectedNode.Tag);
			OnRelationsChanged();
		}

		public bool CanPaste()
		{
			return _topic != null && D2HTopicCollection.HasTopicsInClipboard() && CanRelate(D2HTopicCollection.GetTopicsFromClipboard(_topic.Project));
		}

		public void Paste()
		{
			if (CanPaste())
				Relate(D2HTopicCollection.GetTopicsFromClipboard(_topic.Project));
		}

		private void OnRelationsChanged()
		{
			_topic.Project.SaveChanges();
			Populate();
			if (RelationsChanged != null)
				RelationsChanged(this, new TopicEventArgs(new D2HTopic[] { _topic }));
		}

		#endregion
	}
}
