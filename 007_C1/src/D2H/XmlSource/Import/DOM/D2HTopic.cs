/*
 * Models a help topic in a project's topic tree, carrying its title, content file, document,
 * styles, naming fields and import identity. Children are held in a private list that the Parent
 * setter keeps in step, and ordering, level and the NextTopic walk read that list or, for roots,
 * the project's RootTopics. A change of project detaches the topic from a parent in another
 * project, carries the children along and clears document and styles, since the Document setter
 * rejects a document from another project. Clone copies only the scalar fields, so a clone starts
 * with no parent, children, document or styles.
 */
using System;
using System.Collections;



namespace C1.D2H.XmlSource.Import.DOM
{
	public class D2HTopic : D2HObject, ID2HImported, ICloneable
	{
		public D2HTopic(string title)
		{
			_title = title;
			_childrens = new ArrayList();
			_childrensWrap = new D2HObjectCollection(_childrens);
			_parent = null;
		}

		// update topic after copying
		protected override void OnProjectChanged()
		{
			if (_parent != null)
			{
				if (_parent.Project != Project)
					Parent = null;
			}
			foreach (D2HTopic topic in _childrens)
				topic.Project = Project;
			Document		= null;
			_style			= null;
			_documentStyle	= null;
		}

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		public D2HDocument Document
		{
			get
			{
				return _document;
			}
			set
			{
				if (_document == value)
					return;
				// The project check comes before the field changes, so a rejected document leaves
				// the topic as it was; the event fires before the document is told of the change.
				if (value != null && value.Project != Project)
					throw new ArgumentException("Topic and its parent must belong to the same project");		

				_document = value;
				if (DocumentChanged != null) 
					DocumentChanged(this, null);
				
				if(_document != null)
					_document.OnTopicChangeDocument(this);
			}
		}

		public D2HStyle Style
		{
			get
			{
				return _style;
			}
			set
			{
				// Until a different DocumentStyle is assigned, the two fields move together: with
				// both null, setting Style to S makes both S; after DocumentStyle is set to D,
				// setting Style to T leaves DocumentStyle at D.
				if (_style == value)
					return;

				// change _documentStyle too
				if (_style == _documentStyle)
					_documentStyle = value;
				
				_style = value;
			}
		}

		public D2HStyle DocumentStyle
		{
			get
			{
				return _documentStyle;
			}
			set
			{
				_documentStyle = value;	
			}
		}

		public int OrderInParent
		{
			get
			{
				if (_parent != null)
					return _parent._childrens.IndexOf(this);

				if (Project != null)
					return Project.RootTopics.IndexOf(this);

				return -1; // error
			}
			set
			{
				if (OrderInParent == value)
					return;

				if (_parent != null)
				{
					int old	= _parent._childrens.IndexOf(this);
					// Swaps with the sibling at the target index instead of shifting: children A,
					// B, C with C set to 0 become C, B, A.
					_parent._childrens[old]		= _parent._childrens[value];
					_parent._childrens[value]	= this;
				}
				else if (Project != null)
				{
					if (value < 0 || value >= Project.RootTopics.Count)
						throw new ArgumentOutOfRangeException();
					Project.SetRootTopicOrder(this, value);
				}
			}
		}

		public string Contentfile
		{
			get
			{
				return _contentfile;
			}
			set
			{
				_contentfile = value;
			}
		}

		public string AsciiName
		{
			get
			{
				return _asciiName;
			}
			set
			{
				// Null is accepted; only strings longer than 255 characters are rejected, as for
				// Url, Guid and XmlId.
				if (value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException();
				_asciiName = value;
			}
		}

		public bool AsciiNameAuto
		{
			get
			{
				return _asciiNameAuto;
			}
			set
			{
				_asciiNameAuto = value;
			}
		}

		public string Url
		{
			get
			{
				return _url;
			}
			set
			{
				if (value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException();
				_url = value;
			}
		}

		public bool UrlAuto
		{
			get
			{
				return _urlAuto;
			}
			set
			{
				_urlAuto = value;
			}
		}

		public string Guid
		{
			get
			{
				return _guid;
			}
			set
			{
				if (value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException();
				_guid = value;
			}
		}

		public D2HTopic Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				if (_parent == value)
					return;

				// The topic is appended as the last child of its new parent, and the project is
				// notified before ParentChanged is raised.
				if (value != null && value.Project != Project)
					Project = value.Project;					// import topic if it is from other project

				if (_parent != null)
					_parent._childrens.Remove(this);

				_parent = value;

				if (_parent != null)
					_parent._childrens.Add(this);

				if (Project != null)
					Project.OnTopicParentChanged(this);

				if (ParentChanged != null) 
					ParentChanged(this, null);
			}
		}

		public D2HObjectCollection Childrens
		{
			get
			{
				return _childrensWrap;
			}
		}

		// next root topic in project
		public D2HTopic NextTopic
		{
			get
			{
				// Walks the tree in preorder: first child, else the next sibling of this topic or
				// of the nearest ancestor that has one. With roots R1 (children A, B) and R2, B
				// has no next sibling, so the loop climbs to R1 and returns R2; the last topic of
				// the last root returns null.
				if (_childrens.Count > 0)
					return _childrens[0] as D2HTopic;					// first child

				for (D2HTopic cur = this; cur != null; cur = cur._parent)
				{
					D2HObjectCollection coll = null;
					
					if (cur._parent != null)
						coll = cur._parent.Childrens;
					else if (cur.Project != null)
						coll = cur.Project.RootTopics;					// root topic
					
					if (coll == null)
						break;

					int i = coll.IndexOf(cur) + 1;						// next topic
					if (i < coll.Count)									// the "next topic"
						return coll[i] as D2HTopic;

					if (cur._parent == null)
						break;											// after the last child of the last root
				}

				return null;
			}
		}

		public int Level
		{
			get
			{
				if (_parent == null)
					return 1;
				return _parent.Level + 1;
			}
		}

		public D2HIndexEntry[] GetIndexEtries()
		{
			// Reads Project directly, so the topic must belong to a project; entries from groups
			// come before those from keywords.
			ArrayList list = new ArrayList(Project.Groups.Count + Project.Keywords.Count);	// groups and keywords

			D2HIndexEntry entry;
			foreach (D2HGroup group in Project.Groups)
			{
				entry = group.Index[this];
				if (entry != null)
					list.Add(entry);
			}
			foreach (D2HKeyword keyword in Project.Keywords)
			{
				entry = keyword.Index[this];
				if (entry != null)
					list.Add(entry);
			}
			
			D2HIndexEntry[] arr = new D2HIndexEntry[list.Count];
			list.CopyTo(arr);
			list.Clear();
			return arr;
		}

		#region ID2HImported members

		public int Imported
		{
			get
			{
				return _imported;
			}
			set
			{
				if (_imported == value)
					return;

				_imported = value;
			}
		}

		
		public string XmlId
		{
			get
			{
				return _xmlId;
			}
			set
			{
				if (_xmlId == value)
					return;

				if (value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException();
				_xmlId = value;
			}
		}

		#endregion

		#region Event
		
		public event EventHandler DocumentChanged;

		public event EventHandler ParentChanged;

		#endregion Event

		#region ICloneable members

		public object Clone()
		{
			return new D2HTopic(Title)
			{
				AsciiName		= AsciiName,
				AsciiNameAuto	= AsciiNameAuto,
				Contentfile		= Contentfile,
				Imported		= Imported,
				XmlId			= XmlId,
				Url				= Url,
				UrlAuto			= UrlAuto,
				Guid			= Guid
			};
		}

		#endregion ICloneable members

		private string				_title;
		private D2HStyle			_documentStyle; //  DocToHelp style - set (only) by Import
		private D2HStyle			_style; //  style set by user
		private D2HDocument			_document;
		private string				_contentfile;
		private string				_asciiName;
		private bool				_asciiNameAuto;
		private string				_url;	
		private bool				_urlAuto;
		private string				_xmlId;
		private int					_imported;
		private string				_guid;
		private	D2HTopic			_parent;
		private	ArrayList			_childrens;
		private D2HObjectCollection	_childrensWrap;
	}
}
