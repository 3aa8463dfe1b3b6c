/*
 * Holds table-of-contents rows of a project database, linked by parent and previous ids into
 * ordered sibling chains. Merge copies rows added locally into a remote TOC. FixupRowIds first
 * moves local ids that clash with remote ones, and GetSiblings groups rows by parent and target
 * and sorts each group by chain position. Each group is then appended after the last remote row of
 * the same group. Before saving, FillChildrenInfo builds child lists in each row's Data so that
 * BeforeSave can set the book flag, and GetTOCPath walks parent links to build a readable path.
 */
using System;
using System.Collections;

namespace C1.D2H.Multiuser
{
	internal class TocTable : Table
	{
		private FieldDef _parentField;
		private FieldDef _previousField;
		private FieldDef _bookField;

		internal TocTable(TableName tableName, ProjectDb projectDb, FieldDef[] fieldDefs) : base(tableName, projectDb, fieldDefs)
		{
			_parentField = GetField("parent");
			_previousField = GetField("previous");
			_bookField = GetField("book");
		}

		/// <summary>
		/// Does nothing on the first pass or when there are no new local rows. In each group,
		/// clones are chained after the remote group's last row, or after 0 if the remote has none.
		/// For example, if that last row has id 12, the first clone gets previous 12 and the second
		/// gets the first clone's id. Excluded rows are skipped without breaking the chain. Only
		/// the first clone in each group gets the previous-field relation added to SkipRelations.
		/// </summary>
		internal void Merge(TocTable remoteToc, bool firstPass, MergeConflicts conflicts)
		{
			if (firstPass)
				return;

			int[] rowsNum = GetNewRows();

			if (rowsNum.Length == 0)
				return;
			
			FixupRowIds(rowsNum, remoteToc);

			Hashtable localSiblings = GetSiblings(rowsNum);
			Hashtable remoteSiblings = remoteToc.GetSiblings();
			
			Relation r = _projectDb.GetRelation(this, this, _previousField);

			foreach (DictionaryEntry siblingEntry in localSiblings)
			{
				bool fixRelation = true;

				SortedList siblingSortedRows = (SortedList) siblingEntry.Value;
				TocRowPosition siblingPos = (TocRowPosition) siblingEntry.Key;
				
				Row remoteLastSiblingRow = GetLastSiblingRow(siblingPos, remoteSiblings);
				int remoteLastSiblingId = (remoteLastSiblingRow == null) ? 0 : remoteLastSiblingRow.GetInteger(_idField);

				for (int i = 0; i < siblingSortedRows.Count; i++)
				{
					Row localRow = (Row) siblingSortedRows.GetByIndex(i);
					if (localRow.Excluded)
						continue;
					
					remoteLastSiblingRow = remoteToc.AddRowClone(localRow);
					remoteLastSiblingRow.SetValue(_previousField, remoteLastSiblingId);
					remoteLastSiblingId = remoteLastSiblingRow.GetInteger(_idField);

					if (!fixRelation) 
						continue;
					
					fixRelation = false;

					if (remoteLastSiblingRow.SkipRelations == null)
						remoteLastSiblingRow.SkipRelations = new ArrayList();
					
					if (!remoteLastSiblingRow.SkipRelations.Contains(r))
						remoteLastSiblingRow.SkipRelations.Add(r);
				}
			}
		}

		private Hashtable GetSiblings()
		{
			return GetSiblings(_rows);
		}

		private Hashtable GetSiblings(int[] rowsNum)
		{
			ArrayList rowsList = new ArrayList();
			foreach(int rowNum in rowsNum)
				rowsList.Add(this[rowNum]);
			
			return GetSiblings(rowsList);
		}

		/// <summary>
		/// The group key is the position copied with id and previous set to 0, so rows sharing
		/// parent and target fall into one group. Inside a group, the SortedList orders rows by
		/// chain position. A row whose parent, previous and target all equal those of a row already
		/// listed counts as present and is dropped.
		/// </summary>
		private Hashtable GetSiblings(ArrayList rows)
		{
			Hashtable siblings = new Hashtable();
			foreach(Row row in rows)
			{
				TocRowPosition pos = new TocRowPosition(row);
				TocRowPosition siblingPos = pos.Copy(0, 0);
				if (!siblings.Contains(siblingPos)) 
					siblings.Add(siblingPos, new SortedList());
				
				SortedList siblingSortedRows = (SortedList) siblings[siblingPos];
				if (!siblingSortedRows.Contains(pos))
					siblingSortedRows.Add(pos, row);
			}
			
			return siblings;
		}
		
		/// <summary>
		/// Returns the last entry in sort order, which is the row furthest along its chain; a tie
		/// goes to the higher id.
		/// </summary>
		private Row GetLastSiblingRow(TocRowPosition siblingPos, Hashtable siblings)
		{
			if (!siblings.Contains(siblingPos))
				return null;

			SortedList sortedSiblings = (SortedList) siblings[siblingPos];
			if ((sortedSiblings == null) || (sortedSiblings.Count == 0))
				return null;
			
			return (Row) sortedSiblings.GetByIndex(sortedSiblings.Count - 1);
		}

		/// <summary>
		/// Because sometimes rows might be added on both sides simultaneously, the ids of the 
		/// two sets of rows might collide. We want to get rid of the collisions before merging.
		/// </summary>
		private void FixupRowIds(int[] rowsNum, TocTable remoteToc)
		{
			ArrayList localIds = new ArrayList(_rowsById.Keys);
			ArrayList remoteIds = new ArrayList(remoteToc._rowsById.Keys);

			foreach (int rowNum in rowsNum)
			{
				Row row = this[rowNum];
				int oldId = row.GetInteger(_idField);
				if (remoteIds.Contains(oldId)) 
				{
					int newId = CreateUniqueId(oldId, localIds, remoteIds);
					// Parent and previous links are rewritten in every local row, since existing
					// rows may also have been moved under a new row.
					ChangeRelatedIds(oldId, newId);
					row.SetValue(_idField, newId);
					_rowsById.Add(newId, row);
					_rowsById.Remove(oldId);
				}
			}
		}

		/// <summary>
		/// Example: for id 5 with remote ids 5, 6, 7 and local id 8, the loop stops at 7 and ++
		/// gives 8. Because 8 is local, the method recurses and returns 9. The new id is added to
		/// both lists so later rows in the same pass cannot receive it.
		/// </summary>
		private int CreateUniqueId(int id, ArrayList localIds, ArrayList remoteIds)
		{
			while(remoteIds.Contains(id + 1))
				id++;
			
			if (localIds.Contains(++id))
				return CreateUniqueId(id, localIds, remoteIds);
			
			remoteIds.Add(id);
			localIds.Add(id);
			return id;
		}

		private void ChangeRelatedIds(int oldId, int newId)
		{
			foreach (Row row in _rows)
			{
				if (row.GetInteger(_parentField) == oldId)
					row.SetValue(_parentField, newId);

				if (row.GetInteger(_previousField) == oldId)
					row.SetValue(_previousField, newId);
			}
		}

		/// <summary>
		/// Book is set exactly when a non-excluded row has non-excluded children, and it is written
		/// only when the stored value differs.
		/// </summary>
		internal override void BeforeSave()
		{
			base.BeforeSave ();
			FillChildrenInfo();

			foreach(Row row in _rows)
			{
				if (row.Excluded)
					continue;
				
				TocRowInfo rowInfo = (TocRowInfo) row.Data;
				bool hasChildren = (rowInfo.Children != null) && (rowInfo.Children.Count > 0);
				bool hasBook = row.GetBool(_bookField);
				
				if (hasChildren != hasBook)
					row.SetValue(_bookField, hasChildren);
			}
		}

		/// <summary>
		/// Captions are gathered from the row up to the root and then reversed, so a row "Setup"
		/// under "Guide" yields "Guide - Setup".
		/// </summary>
		internal string GetTOCPath(Row row)
		{
			ArrayList pathList = new ArrayList();
			AddToTOCPath(pathList, row);
			pathList.Reverse();
			string path = String.Empty;
			foreach(string item in pathList)
				path = path + ((path.Length == 0) ? String.Empty : " - ") + item;
			
			return path;
		}

		/// <summary>
		/// "row" belongs to this table!
		/// </summary>
		private void AddToTOCPath(ArrayList pathList, Row row)
		{
			string caption = row.GetString("alias");
			if(caption.Length == 0)
			{
				int topicId = row.GetInteger("topic");
				Table topicTable = this.ProjectDb.GetTable(TableName.Topics);
				Row topicRow = topicTable.GetRowById(topicId);
				if(topicRow != null)
					caption = topicRow.GetString("title");
			}

			if ((caption.Length != 0))
				pathList.Add(caption);

			int parentId = row.GetInteger("parent");
			Row parentRow = GetRowById(parentId);
			if (parentRow != null)
				AddToTOCPath(pathList, parentRow);
		}

		/// <summary>
		/// The first pass indexes non-excluded rows by id, and a duplicate id makes Hashtable.Add
		/// throw. The second pass appends each row to its parent's list. A row whose parent is
		/// excluded or missing is attached to nothing.
		/// </summary>
		private void FillChildrenInfo()
		{
			Hashtable rowsById = new Hashtable();

			foreach(Row row in _rows)
			{
				if (row.Excluded)
					continue;
				
				// Data is created anew on every pass, so child lists start empty.
				row.Data = new TocRowInfo();

				int rowId = row.GetInteger(_idField);
				rowsById.Add(rowId, row);
			}

			foreach(Row row in _rows)
			{
				if (row.Excluded)
					continue;
				
				Row parentRow = GetParentRow(row, rowsById);
				if (parentRow != null)
				{
					TocRowInfo rowInfo = (TocRowInfo) parentRow.Data;
					if (rowInfo.Children == null)
						rowInfo.Children = new ArrayList();
				
					rowInfo.Children.Add(row);
				}
			}
		}

		private Row GetParentRow(Row row, Hashtable rowsById)
		{
			// A parent id of 0 marks a top-level row.
			int parentId = row.GetInteger(_parentField);
			if (parentId == 0)
				return null;
			
			return rowsById[parentId] as Row;
		}

		private class TocRowInfo
		{
			internal ArrayList Children;
		}
		
		/// <summary>
		/// Key and sort order for TOC rows: the key made from id, parent, previous and target, the order
		/// from the row's place in its sibling chain.
		/// </summary>
		private class TocRowPosition : System.IComparable
		{
			private int _id;
			private int _parentId;
			private int _previousId;
			private int _targetId;
			private int _order;

			/// <summary>
			/// Example: if C's previous is B, B's previous is A and A's previous finds no row, C
			/// gets order 3. The count stops once it passes the table's RowCount, which ends a
			/// cyclic chain.
			/// </summary>
			internal TocRowPosition(Row row) : this(row.GetInteger("id"),
													row.GetInteger("parent"),
													row.GetInteger("previous"),
													row.GetInteger("target"))
			{
				// The row's place among its siblings: the rows reached through "previous", itself included.
				for (Row r = row; r != null && _order <= row.Table.RowCount; r = row.Table.GetRowById(r.GetInteger("previous")))
					_order++;
			}

			internal TocRowPosition(int id, int parentId, int previousId, int targetId)
			{
				_id = id;
				_parentId = parentId;
				_previousId = previousId;
				_targetId = targetId;
			}

			internal int Id
			{
				get
				{
					return _id;
				}
			}

			internal int ParentId
			{
				get
				{
					return _parentId;
				}
			}

			internal int PreviousId
			{
				get
				{
					return _previousId;
				}
			}

			internal int TargetId
			{
				get
				{
					return _targetId;
				}
			}

			internal TocRowPosition Copy(int id, int previousId) 
			{
				return new TocRowPosition(id, _parentId, previousId, _targetId);
			}

			/// <summary>
			/// An XOR of the same three fields that Equals compares, so equal positions hash alike.
			/// </summary>
			public override int GetHashCode()
			{
				return _parentId ^ _previousId ^ _targetId;
			}

			public override bool Equals(object obj)
			{
				if (!(obj is TocRowPosition))
					return base.Equals(obj);
				
				// Equality compares parent, previous and target; id is left out, as in the hash.
				TocRowPosition other = (TocRowPosition) obj;
				return (_parentId == other._parentId) && (_previousId == other._previousId) && (_targetId == other._targetId);
			}

			/// <summary>
			/// Positions that are Equals compare as 0 even when their order differs, which is why
			/// the sibling SortedList treats them as duplicates.
			/// </summary>
			public int CompareTo(object obj)
			{
				if (this.Equals(obj))
					return 0;
				
				// Sorts by the place among the siblings, then by id.
				TocRowPosition other = (TocRowPosition) obj;
				if (_order != other._order)
					return _order.CompareTo(other._order);

				return _id.CompareTo(other._id);
			}
		}
	}
}
