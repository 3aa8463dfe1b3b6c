/*
 * Models one table-of-contents node that points to a topic and a parent node, with its children
 * kept in a list. Setting Parent moves the node between parents' child lists and raises
 * ParentChanged. Setting Topic checks that the topic belongs to this node's project and listens
 * for the topic's ProjectChanged. Both links are dropped when either side moves to another
 * project.
 */
using System;

using System.Xml;				// XmlNode, XmlElement

using System.Collections;		// IDictionary, ArrayList
using System.Diagnostics;		// StackTrace


namespace C1.D2H.XmlSource.Import.DOM
{
	public class D2HTocEntry : D2HObject, System.ICloneable
	{
		/// <summary>
		/// Filled and emptied only by the Parent setter of child entries, never directly.
		/// </summary>
		ArrayList _childrens = new ArrayList();
		D2HTopic _topic;
		D2HTocEntry _parent;

		public D2HTocEntry() : base()
		{
		}

		protected override void OnProjectChanged()
		{
			// Assigning null through the properties, not the fields, also removes this entry from
			// the old parent's child list and unhooks the topic handler.
			if (_parent != null && _parent.Project != Project)
				Parent = null;

			if (_topic != null && _topic.Project != Project)
				Topic = null;
		}

		private void OnTopic_ProjectChanged(object sender, EventArgs e)
		{
			// Runs when the linked topic's own project changes; if it no longer matches this
			// entry's project the link is cleared.
			if (_topic.Project != Project)
				Topic = null;
		}

		#region PublicProperties
		/// <summary>
		/// Gets or sets topic associated.
		/// </summary>
		public D2HTopic Topic
		{
			get
			{
				return _topic;
			}
			set
			{
				if (_topic == value)
					return;

				if (value != null && value.Project != Project)
					throw new ArgumentException("Attempt to associate a project object with an object from a different project");
				
				// Unsubscribing from the old topic stops it from clearing this entry's Topic after
				// the link has been replaced.
				if (_topic != null)
					_topic.ProjectChanged -= new EventHandler(OnTopic_ProjectChanged);

				_topic = value;
				
				if (_topic != null)
					_topic.ProjectChanged += new EventHandler(OnTopic_ProjectChanged);
			}
		}

		/// <summary>
		/// Gets or sets parent of the current TOC entry.
		/// </summary>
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

				// Removing from the old list before adding to the new one keeps the entry in at
				// most one parent's children through this setter.
				if (_parent != null) 
					_parent._childrens.Remove(this);

				_parent = value;

				if (_parent != null )
					_parent._childrens.Add(this);

				// Raised only on a real change, after the child lists are updated, and with null
				// event arguments.
				if (ParentChanged != null)
					ParentChanged(this, null);

			}
		}

		/// <summary>
		/// Gets list of childrens.
		/// </summary>
		public System.Collections.ICollection Childrens
		{
			get
			{
				return _childrens;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Fires when the parent has changed.
		/// </summary>
		public event EventHandler ParentChanged;

		#endregion

		#region ICloneable Members
		public object Clone()
		{
			D2HTocEntry tocEntry = new D2HTocEntry();


			return tocEntry;
		}
		#endregion

	}
}
