using System;

namespace DocToHelpUI
{
	/// <summary>
	/// Represents TOC for the project or build target.
	/// </summary>
	public class D2HToc : D2HCollection<D2HTocEntry>
	{
		/// <summary>
		/// This is null for the project-wide TOC, whose rows use target id 0.
		/// </summary>
		private D2HTarget _target;

		/// <summary>
		/// Initializes new instance of D2HToc class based on project.
		/// </summary>
		/// <param name="project">The project that consists of TOC entries.</param>
		public D2HToc(D2HProject project)
			: base(project, null)
		{
			TrackChanges = false;
			_dt = (SmartDataTable)_project.Tables["toc"];
			// Target id 0 selects the project's own TOC rows.
			Fill("[target]={0}", new object[] { 0 }, false);
		}


		/// <summary>
		/// Initializes new instance of D2HToc class based on specified build target.
		/// </summary>
		/// <param name="target"></param>
		public D2HToc(D2HTarget target)
			: base(null, null)
		{
			TrackChanges = false;
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			_target = target;
			_project = target.Project;
			_dt = (SmartDataTable)_project.Tables["toc"];
			Fill("[target]={0}", new object[] { target.ID }, false);
		}

		/// <summary>
		/// Gets D2HTarget this TOC belongs to.
		/// </summary>
		public D2HTarget Target
		{
			get
			{
				return _target;
			}
		}

		/// <summary>
		/// Copies data to other TOC.
		/// </summary>
		public void Copy(D2HToc toc)
		{
            // The destination is emptied first. Entries are rebuilt under the destination's target
            // id with new ids, and the parent and previous links are remapped to those ids.
            toc.Clear();
            int previous = 0;
            int id = (toc.Target != null) ? toc.Target.ID : 0;
            for (D2HTocEntry entry = Root; entry != null; entry = GetNext(entry))
            {
                previous = Copy(toc, entry, id, 0, previous);
            }
		}

        /// <summary>
        /// Copies one entry and its subtree, and returns the new id. The caller passes it as the
        /// previous id of the next sibling, which preserves order; 0 marks a first entry.
        /// </summary>
        private int Copy(D2HToc toc, D2HTocEntry entry, int target, int parent, int previous)
        {
            SmartDataRow row = NewRow();
            row["target"] = target;
            row["parent"] = parent;
            row["previous"] = previous;
            row["topic"] = entry.TopicId;
            row["alias"] = entry.Alias;
            row["book"] = entry.IsBook;
            D2HTocEntry newEntry = new D2HTocEntry(row );
            toc.Add(newEntry);
            // The new id is read after Add, which assumes Add is what assigns the row its id.
            int current = newEntry.ID;

            int prev = 0;
            for (D2HTocEntry child = GetChild(entry); child != null; child = GetNext(child))
            {
                prev = Copy(toc, child, target, current, prev);
            }
            return current;
        }

		/// <summary>
		/// Adds new D2HTocEntry assigning the specified topic to it.
		/// </summary>
		/// <param name="topic"></param>
		/// <returns>Added TOC entry.</returns>
		public D2HTocEntry Add(D2HTopic topic)
		{
			SmartDataRow row = this.NewRow();
			D2HTocEntry entry = new D2HTocEntry(row);
			entry.Topic = topic;
			entry.Target = _target;
			base.Add(entry);
			return entry;
		}

		/// <summary>
		/// Clears collecion
		/// </summary>
		public void Clear()
		{
			this.ClearItems();
		}

		/// <summary>
		/// Gets first entry for this TOC.
		/// </summary>
		public D2HTocEntry Root
		{
			get
			{
				// The root is the only top-level entry with no predecessor: both parent and
				// previous are 0.
				return this.Find( "[target]={0} and [parent]={1} and [previous]={2}", new object[] { _target != null ? _target.ID : 0, 0, 0 } );
			}
		}

		/// <summary>
		/// Gets the entry that follows the specified entry.
		/// </summary>
		public D2HTocEntry GetNext(D2HTocEntry entry)
		{
			// Siblings form a singly linked list through previous. An entry is followed by the one
			// whose previous equals its id.
			return this.Find("[previous]={0}", new object[] { entry.ID });
		}

		/// <summary>
		/// Gets the first child entry of the specified entry.
		/// </summary>
		public D2HTocEntry GetChild(D2HTocEntry entry)
		{
			return this.Find("[parent]={0} and [previous]={1}", new object[] { entry.ID, 0 });
		}

		/// <summary>
		/// Deletes the specified entry.
		/// </summary>
		public override bool Delete(D2HTocEntry entry)
		{
			D2HTocEntry child, next;
			// The next child is taken before the child is deleted, because deleting removes it
			// from the list.
			for(child = GetChild(entry); child != null;)
			{
				next = GetNext(child);
				Delete(child);
				child = next;
			}
			
			next = GetNext(entry);
			if(next != null)
			{
				// The chain is relinked before removal, so the following sibling takes over the
				// deleted entry's place.
				next.Previous = entry.Previous;
			}
			return base.Delete(entry);
		}

		protected override void RemoveItem(int index)
		{
			D2HTocEntry item = RemoveFromList(index);
			// Deleting only the rows that are still live avoids deleting a row twice when Delete
			// already removed it.
			if(!item.IsDeleted )
			{
				item.Delete();
			}
		}
	}
}
