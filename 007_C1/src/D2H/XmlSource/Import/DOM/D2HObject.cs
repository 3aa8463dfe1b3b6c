/*
 * Defines the base class for objects owned by a D2HProject, along with the groups and keywords
 * built on it. Assigning Project first runs the subclass hook, then raises ProjectChanged, then
 * tells the new project about the object so it can index it. The old project learns that the
 * object left through its ProjectChanged subscription. Keywords also form a tree: setting Parent
 * moves a keyword between parents' child lists, keeps names unique among siblings and gives the
 * keyword its parent's project.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace C1.D2H.XmlSource.Import.DOM
{
	public abstract class D2HObject
	{
		private D2HProject _project;

		#region events
		public event EventHandler ProjectChanged;
		protected virtual void OnProjectChanged() 
		{}
		#endregion

		public D2HProject Project
		{
			get { return _project; }
			// The order matters: subclasses update first (keywords move their children), then
			// listeners are notified, then the new project registers the object.
			set
			{
				if (_project == value) return;
				_project = value;
				OnProjectChanged();
				if (ProjectChanged != null)
					ProjectChanged(this, null);
				if (_project != null)
					_project.OnObjectEnterToProject(this);
			}
		}

		protected D2HObject()
		{}
	}

	public class D2HGroup : D2HObject, ID2HImported, ICloneable
	{
		private string _name;
		private bool _auto = false;
		private int _imported;

		private D2HStyle _style;
		private D2HIndex _index;

		/// <summary>
		/// Auto starts as true for every constructed group, overriding the field initializer.
		/// </summary>
		public D2HGroup(string name)
		{
			if (name == null) 
				throw new ArgumentNullException();
			_name = name;
			_index = new D2HIndex(this);
			_auto = true;
		}

		public string Name { get { return _name; } }
		public bool Auto { get { return _auto; } set { _auto = value; } }

		public D2HStyle Style { get { return _style; } set { _style = value; } }

		public D2HIndex Index { get { return _index; } }

		public int Imported { get { return _imported; } set { if (_imported == value) return; _imported = value; } }
		public string XmlId { get { return _name; } }

		/// <summary>
		/// Copies only the name, Auto and Imported. The clone has no style, no project and a new
		/// index.
		/// </summary>
		public object Clone()
		{
			return new D2HGroup(Name) { Auto = Auto, Imported = Imported };
		}
	}

	public class D2HKeyword : D2HGroup, ICloneable, ID2HImported
	{
		private D2HKeyword _parent = null;
		private ArrayList _childrens;
		private Hashtable _childrensByName;
		
		public event EventHandler ParentChanged;

		public D2HKeyword(string name) : base(name)
		{
			_childrens = new ArrayList();
			_childrensByName = new Hashtable();
		}

		/// <summary>
		/// If this keyword's parent is in a different project, the keyword is detached from it.
		/// Every child follows this keyword into the new project.
		/// </summary>
		protected override void OnProjectChanged()
		{
			if (_parent != null && _parent.Project != Project)
				Parent = null;
			for(int i = 0 ; i < _childrens.Count ; i++)
				(_childrens[i] as D2HKeyword).Project = Project;
		}

		#region properties

		public D2HKeyword Parent
		{
			get { return _parent; }
			// A duplicate name among the new parent's children is rejected before anything
			// changes. If the new parent is in another project, the keyword first leaves its
			// current project. It is then moved from the old parent's lists to the new parent's
			// lists and takes that parent's project.
			set
			{
				if (_parent == value) return;
				if (value != null && value._childrensByName.ContainsKey(Name)) throw new Exception(string.Format("Keyword '{0}' already exists", Name));
				// adjust project
				if(value != null && Project != value.Project) 
					Project = null;

				if (_parent != null) 
				{
					_parent._childrens.Remove(this); 
					_parent._childrensByName.Remove(Name);
				}
				_parent = value;
				if(_parent != null) 
				{
					_parent._childrens.Add(this); 
					_parent._childrensByName.Add(Name, this);
					Project = _parent.Project;
				}
				if (ParentChanged != null)
					ParentChanged(this, null);
			}
		}
		public System.Collections.ICollection Childrens { get { return _childrens;} }
		/// <summary>
		/// Names are joined with dots from root to leaf: keyword a under b under c gives c.b.a.
		/// </summary>
		public string FullName 
		{ 
			get
			{
				string longName = Name; 
				for(D2HKeyword parent = _parent; parent != null; parent = parent.Parent) 
					longName = parent.Name + "." + longName;
				return longName;
			}
		}

		/// <summary>
		/// Names are ordered leaf first, the reverse of FullName: a under b under c gives a, b, c.
		/// </summary>
		public string[] LongName
		{
			get
			{
				int length = 1;
				D2HKeyword tmp;
				for(tmp = _parent; tmp != null; tmp = tmp._parent) length++;
				string[] lst = new string[length];
				tmp = this;
				for(int i = 0; i < length; i++) 
				{
					lst[i] = tmp.Name;
					tmp = tmp._parent;
				}
				return lst;
			}
		}

		#endregion
		#region methods
		public D2HKeyword FindChildren(string name)
		{
			if (name == null) return null;
			return _childrensByName[name] as D2HKeyword;
		}
		public bool ContainsChildren(string name)
		{
			if (name == null) return false;
			return _childrensByName.ContainsKey(name);
		}
		#endregion


		#region implementation of ICloneable
		public object Clone()
		{
			return new D2HKeyword(Name) { Imported = Imported };
		}
		#endregion

		#region implementation of ID2HImported
		int ID2HImported.Imported
		{
			get { return Imported; } 
		}

		/// <summary>
		/// Through the interface, a keyword reports its dotted full name. The public XmlId
		/// inherited from D2HGroup gives only its own name.
		/// </summary>
		string ID2HImported.XmlId
		{
			get { return FullName; }
		}
		#endregion
	}
}
