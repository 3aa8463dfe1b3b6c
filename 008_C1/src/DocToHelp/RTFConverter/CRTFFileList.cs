using System.Collections;
using C1.DocToHelp.RTFConverter;

namespace C1.DocToHelp.RTFConverter
{
	/// <summary>
	/// A collection of D2H properties
	/// </summary>
	internal class Attributes : IEnumerable
	{
		/// <summary>
		/// Keyed by attribute name; keys are case sensitive.
		/// </summary>
		private Hashtable _items;

		/// <summary>
		/// Constructs a new attribute collection.
		/// </summary>
		public Attributes()
		{
			_items = new Hashtable();
		}

		/// <summary>
		/// Returns the number of attributes.
		/// </summary>
		internal int Count
		{
			get {return _items.Count;}
		}

		/// <summary>
		/// Gets the attribute contained in a collection based on its name.
		/// </summary>
		internal Attribute this[string name]
		{
			// Returns null for an unknown name.
			get {return (Attribute) _items[name];}
		}

		/// <summary>
		/// Required by the IEnumerable interface.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() 
		{
			// Enumerates the values, so each item is an Attribute; Hashtable order is not defined.
			return _items.Values.GetEnumerator();
		}

		/// <summary>
		/// Determines whether a collection contains the specified key.
		/// </summary>
		internal bool Contains(string name)
		{
			return _items.Contains(name);
		}

		/// <summary>
		/// Adds an attribute into a collection.
		/// </summary>
		/// <param name="attribute">An attribute.</param>
		internal void Add(Attribute attribute)
		{
			// Throws ArgumentException when an attribute with the same name is already present.
			_items.Add(attribute.Name, attribute);
		}
	}

	/// <summary>
	/// Represents a D2H property.
	/// </summary>
	internal class Attribute
	{
		#region fields
		private int _id;
		private string _name = string.Empty;
		private bool _enabled;
		#endregion

		/// <summary>
		/// Constructs a new attribute instance.
		/// </summary>
		/// <param name="name">The name of the attribute.</param>
		/// <param name="enabled">True if the attribute is selected.</param>
		internal Attribute(string name, bool enabled)
		{
			// The id starts at 0 and can be set later through Id.
			Initialize(name, enabled, 0);
		}

		/// <summary>
		/// Constructs a new attribute instance.
		/// </summary>
		/// <param name="name">The name of the attribute.</param>
		/// <param name="enabled">True if the attribute is selected.</param>
		/// <param name="id">The ID of the attribute.</param>
		internal Attribute(string name, bool enabled, int id)
		{
			Initialize(name, enabled, id);
		}

		private void Initialize(string name, bool enabled, int id)
		{
			_id = id;
			_name = name;
			_enabled = enabled;
		}

		/// <summary>
		/// Gets the name of the attribute.
		/// </summary>
		internal string Name
		{
			get {return _name;}
		}

		/// <summary>
		/// Gets or sets the ID of the attribute.
		/// </summary>
		internal int Id
		{
			get {return _id;}
			set {_id = value;}
		}

		/// <summary>
		/// Gets or sets a flag used to determine whether the attribute is selected.
		/// </summary>
		internal bool Enabled
		{
			get {return _enabled;}
			set {_enabled = value;}
		}

	}
}
