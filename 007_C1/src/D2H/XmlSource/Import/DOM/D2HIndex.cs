using System;
using System.Collections;

namespace C1.D2H.XmlSource.Import.DOM
{
	/// <summary>
	/// Links a group to one topic. Topic becomes null once the two objects belong to different
	/// projects.
	/// </summary>
	public class D2HIndexEntry
	{
		private D2HGroup _group;
		private D2HTopic _topic;

		public D2HIndexEntry ( D2HGroup group, D2HTopic topic )
		{
			_group = group;
			_topic = topic;
		}

		public D2HGroup Group
		{
			get { return _group; }
		}

		public D2HTopic Topic
		{
			get { return _topic; }
		}


		/// <summary>
		/// Validates the project of the multirelated object and the project of the other objects referenced from it.
		/// If the object is from another project then the related object will be set to null.
		/// </summary>
		internal void ValidateProject ()
		{
			if ( _group.Project != _topic.Project )
				_topic = null;
		}
	}

	/// <summary>
	/// Topics of the owner group are stored in a list for their order and a hashtable for lookup by
	/// topic. Both must always change together.
	/// </summary>
	public class D2HIndex : ICollection
	{
		private D2HGroup		_owner;
		private Hashtable		_entriesByTopic = new Hashtable();
		private ArrayList		_entries = new ArrayList();		// caused by ICollection not adding the added objects to the list automatically

		internal D2HIndex ( D2HGroup owner )
		{
			_owner = owner;
			_owner.ProjectChanged += new EventHandler( OnOwner_ProjectChanged );
		}

		/// <summary>
		/// Entries whose topic has moved to another project are dropped from the list and the
		/// hashtable, and the topic's ProjectChanged handler is detached.
		/// </summary>
		private void OnOwner_ProjectChanged ( object sender, EventArgs e )
		{
			// Iterating the list in the reverse order, because the collection can be modified in the inner loop
			for ( int i = _entries.Count - 1; i >= 0; i-- )
			{
				D2HIndexEntry entry = _entries[i] as D2HIndexEntry;

				// Check if the project has been changed
				if ( entry.Topic.Project != _owner.Project )
					Remove( entry.Topic );
			}
		}

		// This method is called when the behavior selected on the several objects of the one project and
		// one of this object is added to the behavior on another object of the another project
		private void OnTopicProjectChanged ( object sender, EventArgs e )
		{
			D2HTopic topic = sender as D2HTopic;
			if ( topic.Project == _owner.Project )
				return;
			// Remove the reference to the item from the behavior
			Remove ( topic );
		}

		/// <summary>
		/// Add the link to the topic from the behavior corresponding to the index.
		/// </summary>
		/// <param name="topic">The topic to be added.</param>
		/// <returns>The new index entry object.</returns>
		public D2HIndexEntry Add ( D2HTopic topic )
		{
			if ( topic == null )
				throw new ArgumentNullException();

			// Check if the topic already has the assosiated object
			if ( _entriesByTopic.ContainsKey ( topic ) )
				return _entriesByTopic[topic] as D2HIndexEntry;

			// Sannity checking 
			if ( topic.Project != _owner.Project )
				throw new ArgumentException ( "Attempt to associate a project object with an object from a different project" );

			// Create the link object
			D2HIndexEntry entry = new D2HIndexEntry ( _owner, topic );
			// Register the link in two collection
			_entries.Add ( entry );
			_entriesByTopic.Add ( topic, entry );
			// Register for changes in the project value in the topic
			topic.ProjectChanged += new EventHandler( OnTopicProjectChanged );

			return entry;
		}

		/// <summary>
		/// Removes the link to the behavior from the topic. THe corresponderen index entry will be deleted.
		/// </summary>
		/// <param name="topic">The index entry to be deleted.</param>
		public void Remove ( D2HTopic topic )
		{
			if ( topic == null )
				throw new ArgumentNullException();

			// Check if the index is registered
			if ( !_entriesByTopic.ContainsKey ( topic ) )
				return;

			// Unregister link in two collection
			D2HIndexEntry entry = _entriesByTopic[topic] as D2HIndexEntry;
			_entries.Remove ( entry );
			_entriesByTopic.Remove ( topic );
			// Unregister for changes in the project value in the topic
			topic.ProjectChanged -= new EventHandler( OnTopicProjectChanged );
		}

		/// <summary>
		/// Clear all the index entries.
		/// </summary>
		public void Clear ()
		{
			// Each topic's handler is detached before the collections are emptied, because after
			// that the topics can no longer be reached.
			foreach ( D2HIndexEntry entry in _entries )
				// Unregister for changes in the project value in the topic
				entry.Topic.ProjectChanged -= new EventHandler( OnTopicProjectChanged );

			// Clear the index collection
			_entries.Clear ();
			_entriesByTopic.Clear ();
		}

		/// <summary>
		/// Checks if the topic is assosiated with the owner.
		/// </summary>
		/// <param name="topic">
		/// The topic to be evaluated with.
		/// </param>
		/// <returns>
		/// True if the topic is assosiated with the group and false otherwise.
		/// </returns>
		public bool ContainsTopic ( D2HTopic topic )
		{
			if ( topic == null )
				return false;
			return _entriesByTopic.ContainsKey ( topic );
		}

		public D2HGroup Owner
		{
			get { return _owner; }
		}

		/// <summary>
		/// Returns null for a topic that is not indexed. A null topic throws from the Hashtable.
		/// </summary>
		public D2HIndexEntry this [ D2HTopic topic ]
		{
			get { return _entriesByTopic[topic] as D2HIndexEntry; }
		}

		public D2HIndexEntry this [ int index ]
		{
			get { return _entries[index] as D2HIndexEntry; }
		}

		// ICollection
		public void CopyTo ( Array array, int index )
		{
			_entries.CopyTo ( array, index );
		}

		public int Count
		{
			get { return _entries.Count; }
		}

		public bool IsSynchronized
		{
			get { return _entries.IsSynchronized; }
		}

		public object SyncRoot
		{
			get { return _entries.SyncRoot; }
		}

		// IEnumerable
		public IEnumerator GetEnumerator ()
		{
			return _entries.GetEnumerator ();
		}
	}
}
