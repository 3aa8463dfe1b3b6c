/*
 * Models one node of a project's table of contents: a named entry pointing at a topic and owning
 * an ordered list of child entries. The Parent setter keeps both child lists in step and notifies
 * the project, and import identity is derived from the parent chain rather than stored.
 */
using System;
using System.Collections;
using System.ComponentModel;

using Interop.DocToHelp;

namespace C1.D2H.XmlSource.Import.DOM
{
	public class D2HTocEntry : D2HObject, ITopicContainer, ID2HImported, ICloneable
	{
		public D2HTocEntry(string name, D2HTopic topic)
		{
			_childrens = new ArrayList();
			_childrensWrap = new D2HObjectCollection(_childrens);
			_topic = topic;
			_name = name;
		}

		// refresh after copying
		protected override void OnProjectChanged()
		{
			// A parent left in another project is dropped through the Parent setter; the topic
			// link is cleared on every project change and must be reassigned afterwards.
			if (_parent != null)
			{
				if (_parent.Project != Project)
					Parent = null;
			}
			foreach (D2HTocEntry entry in _childrens)
				entry.Project = Project;
			Topic = null;
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public D2HObjectCollection Childrens
		{
			get
			{
				return _childrensWrap;
			}
		}

		[DefaultValue(-1)]
		public int OrderInParent
		{
			get
			{
				if (_parent != null)
					return _parent._childrens.IndexOf(this);

				if (Project != null)
					return Project.Toc.IndexOf(this);

				return -1; // error
			}
			set
			{
				if (OrderInParent == value)
					return;

				// Swaps with the sibling at the target index instead of shifting: children A, B, C
				// with C set to 0 become C, B, A. Root entries are range-checked and reordered by
				// the project.
				if (_parent != null)
				{
					int old	= _parent._childrens.IndexOf(this);
					_parent._childrens[old]		= _parent._childrens[value];
					_parent._childrens[value]	= this;
				}
				else if (Project != null)
				{
					if (value < 0 || value >= Project.Toc.Count)
						throw new ArgumentOutOfRangeException();
					Project.SetTocEntryOrder(this, value);
				}
			}
		}

		public D2HTocEntry Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				if (_parent == value)
					return;

				// The entry is always appended as the last child of its new parent.
				if (value != null && value.Project != Project)
					Project = value.Project;					// import topic if it is from other project

				if (_parent != null)
					_parent._childrens.Remove(this);

				_parent = value;

				if (_parent != null)
					_parent._childrens.Add(this);

				if (Project != null)
					Project.OnTocEntryParentChanged(this);
			}
		}

		public D2HTopic Topic
		{
			get
			{
				return _topic;
			}
			set
			{
				_topic = value;
			}
		}

		#region ITopicContainer

		int ITopicContainer.TopicsCount
		{
			get
			{
				return _childrens.Count;
			}
		}

		ITopicContainer ITopicContainer.GetTopicAt(int idx)
		{
			return (ITopicContainer)_childrens[idx];
		}

		int ITopicContainer.Id
		{
			get
			{
				return 0;
			}
		}

		int ITopicContainer.ParentId
		{
			get
			{
				// A root entry has no parent and reports 0, the same id every entry reports.
				if (Parent == null)
					return 0;
				return ((ITopicContainer)Parent).Id;
			}
		}

		string ITopicContainer.Title
		{
			get
			{
				return Name;
			}
		}

		#endregion

		#region ID2HImported members

		public int Imported
		{
			get
			{
				// Every chain ends at a root returning 0, so each entry reports 0; assignments are
				// ignored.
				if (Parent == null)
					return 0;
				return Parent.Imported;
			}
			set
			{
			}
		}
		
		public string XmlId
		{
			get
			{
				// Under a parent with id P, the entry at index 2 gets P/2 and its first child
				// P/2/0, so ids change when siblings are reordered.
				if (Parent == null)
					return string.Empty;
				return Parent.XmlId + "/" + OrderInParent.ToString();
			}
			set	{}
		}

		#endregion ID2HImported members

		#region ICloneable members

		public object Clone()
		{
			return new D2HTocEntry(Name, Topic);
		}

		#endregion ICloneable members

		public int Level
		{
			get
			{
				if (Parent == null)
					return 1;
				return Parent.Level + 1;
			}
		}

		private string		_name;
		private D2HTopic	_topic;
		private ArrayList	_childrens;
		private D2HObjectCollection	_childrensWrap;
		private D2HTocEntry	_parent;
	}
}
