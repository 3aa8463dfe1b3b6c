using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;

namespace C1.D2H.Sandcastle.Generation
{
	/// <summary>
	/// Represent an API filter.
	/// </summary>
	
	public class ApiFilter: IEditableObject, IComparable
	{
		private ApiFilter	_parent;
		private string		_apiID;
		private string		_name;
		private ApiFilterTypes _type;
		private ArrayList	_filters;
		private bool		_expose = true;
		private object[] _editBuffer;

		/// <summary>
		/// Initializes a new instance of the <see cref="ApiFilter"/> class with the <paramref name="type"/>.
		/// </summary>
		/// <param name="type">API filter type.</param>
		public ApiFilter(ApiFilterTypes type)
		{
			_type = type;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ApiFilter"/> class with the <paramref name="type"/>
		/// and <paramref name="name"/>.
		/// </summary>
		/// <param name="type">API filter type.</param>
		/// <param name="name">Name to use in a tree view.</param>
		public ApiFilter(ApiFilterTypes type, string name)
		{
			_name = name;
			_type = type;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ApiFilter"/> class with the <paramref name="type"/>,
		/// <paramref name="name"/> and <paramref name="apiID"/>.
		/// </summary>
		/// <param name="type">API filter type.</param>
		/// <param name="name">Name to use in a tree view.</param>
		/// <param name="apiID">API identifier.</param>
		public ApiFilter(ApiFilterTypes type, string name, string apiID)
		{
			_name	= name;
			_type	= type;
			_apiID	= apiID;
		}
		/// <summary>
		/// API filter type.
		/// </summary>
		public ApiFilterTypes Type { get { return _type; } }
		/// <summary>
		/// API identifier.
		/// </summary>
		public string ApiID { get { return _apiID; } set { _apiID = value; } }
		/// <summary>
		/// Name to use in a tree view.
		/// </summary>
		public string Name { get { return _name; } set { _name = value; } }
		/// <summary>
		/// Indicates whether APIs has be exposed.
		/// </summary>
		/// <remarks>
		/// If API has <see cref="Expose"/> set to true its children also use this value.
		/// If value is not set Sandcastle use parent <see cref="ApiFilter"/> <c>Expose</c> value.
		/// </remarks>
		public bool Expose { get { return _expose; } set { _expose = value; } }
		/// <summary>
		/// Child API filters (e.g. method filters for type filter)
		/// </summary>
		public ApiFilter[] Filters { get { return _filters == null ? null : _filters.ToArray(typeof(ApiFilter)) as ApiFilter[]; } }
		/// <summary>
		/// Gets count of child API filters.
		/// </summary>
		public int FiltersCount { get { return _filters != null ? _filters.Count : 0; } }
		/// <summary>
		/// Parent <see cref="ApiFilter"/>.
		/// </summary>
		public ApiFilter ParentFilter { get { return _parent; } }

		/// <summary>
		/// Returns a short string that represents the current object.
		/// </summary>
		/// <returns>Short string.</returns>
		public override string ToString()
		{
			return	_apiID;
		}

		/// <summary>
		/// Add filter (apiFilter node's subtree).
		/// </summary>
		/// <param name="filter">API filter to add (API filter can't be null).</param>
		/// <remarks>
		/// If added filter has parent filter it will be removed from its original parent and be child of <c>this</c>.
		/// If filter level is less then <c>this</c> level exception occured.
		/// </remarks>
		public void Add(ApiFilter filter)
		{
			// A null filter is ignored rather than rejected, so callers may pass optional children
			// without checking.
			if (filter == null) return;
			// Children must be of the same or a deeper level than this node, by the order of
			// ApiFilterTypes; a shallower child throws.
			if (filter.Type < _type) throw new ArgumentException();
			if (filter.ParentFilter == this) return;
			// Detaching from the old parent first keeps a filter in only one child list, so the
			// tree never shares a node.
			if (filter.ParentFilter != null) filter.ParentFilter.Remove(filter);
			if (_filters == null) _filters = new ArrayList();
			_filters.Add(filter);
			filter._parent = this;
		}
		/// <summary>
		/// Remove filter (apiFilter node's subtree).
		/// </summary>
		/// <param name="filter"></param>
		public void Remove(ApiFilter filter)
		{
			if (filter == null) return;
			// Only a direct child is removed; for any other filter this does nothing, which also
			// keeps _filters from being touched while it is still null.
			if (filter.ParentFilter != this) return;
			_filters.Remove(filter);
			filter._parent = null;
		}
		/// <summary>
		/// Remove all children filters (apiFilters node).
		/// </summary>
		public void Clear()
		{
			if (_filters == null) return;
			// Parents are cleared before the list is emptied so no removed child still points back
			// here.
			foreach (ApiFilter filter in _filters) filter._parent = null;
			_filters.Clear();
		}
		/// <summary>
		/// Remove this filter from parent.
		/// </summary>
		public void ResetParent()
		{
			if (_parent == null) return;
			_parent.Remove(this);
		}
		/// <summary>
		/// Sort child API filters by id.
		/// </summary>
		public void SortFilters()
		{
			if (_filters == null) return;
			// Sorting uses CompareTo, so every child must be an ApiFilter; a null ApiID compares
			// as smaller than any other string.
			_filters.Sort();
		}
		/// <summary>
		/// IEditableObject implementation.
		/// </summary>
		public void BeginEdit()
		{
			// Filters returns a fresh array, so the snapshot keeps the current set of children
			// even if the live list changes during the edit.
			ApiFilter[] copyFilters = Filters;
			_editBuffer = new Object[] { _apiID, _name, _expose, copyFilters, };
			if (copyFilters != null)
				for (int i = 0; i < copyFilters.Length; i++) copyFilters[i].BeginEdit();
		}
		/// <summary>
		/// IEditableObject implementation.
		/// </summary>
		public void CancelEdit()
		{
			if (_editBuffer == null) return;
			_apiID = _editBuffer[0] as string;
			_name = _editBuffer[1] as string;
			_expose = (bool)_editBuffer[2];
			// The current children are detached first so that any added during the edit are
			// dropped and the saved order is restored.
			Clear();
			ApiFilter[] oldFilters = _editBuffer[3] as ApiFilter[];
			if (oldFilters != null)
			{
				for (int i = 0; i < oldFilters.Length; i++)
				{
					ApiFilter filter = oldFilters[i];
					Add(filter);
					// Reattached first, then rolled back, so each child restores its own subtree
					// under this parent.
					filter.CancelEdit();
				}
			}
			_editBuffer = null;
		}
		/// <summary>
		/// IEditableObject implementation.
		/// </summary>
		public void EndEdit()
		{
			if (_editBuffer == null) return;
			ApiFilter[] copyFilters = _editBuffer[3] as ApiFilter[];
			if (copyFilters != null)
				for (int i = 0; i < copyFilters.Length; i++) copyFilters[i].EndEdit();
			_editBuffer = null;
		}
		
		/// <summary>
		/// IComparable implementation (compares by API identifier).
		/// </summary>
		public int CompareTo(object obj)
		{
			return String.Compare(ApiID, ((ApiFilter) obj).ApiID);
		}
	}
}
