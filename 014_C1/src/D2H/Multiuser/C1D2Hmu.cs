/*
 * Holds in-memory tables of project rows and merges the new local rows of the files table into a
 * remote copy, recording conflicts that block the merge. Table keeps rows in list order, indexes
 * them by the autoincrement id field and treats rows with a nonzero timestamp as new.
 * FilesTable.Merge runs twice with the same MergeConflicts. The first pass only records conflicts
 * and excludes the conflicting rows that aren't ignored. The second pass clones the remaining new
 * rows into the remote table and places documents in its outline by level and order.
 * MergeConflicts keeps one map of conflicts shared by nested collections, and EndFill folds child
 * conflicts under their topmost parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

using Microsoft.Win32;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.VersionControl.Common;


namespace C1.D2H.Multiuser
{
	/// <summary>
	/// Rows live in _rows in list order, and each row's RowNum must equal its index there; AddRow,
	/// AddRowClone and PrepareRows keep that true.
	/// </summary>
	internal class Table
	{
		protected TableName	_tableName;
		protected FieldDef[]		_fieldDefs;
		protected ProjectDb	_projectDb;
		/// <summary>
		/// The autoincrement field, if any; with several, the last one listed wins. When null,
		/// AddRow indexes nothing, so GetRowById finds nothing.
		/// </summary>
		protected FieldDef		_idField = null;
		/// <summary>
		/// Highest id seen by AddRow, starting at 0.
		/// </summary>
		protected int				_newId;
		protected Hashtable		_fieldDefsByName = new Hashtable();
		protected Hashtable		_rowsById = new Hashtable();
		protected ArrayList		_rows = new ArrayList();

		/// <summary>
		/// Numbers each field by its position and indexes it by name; Hashtable.Add throws if two
		/// fields share a name.
		/// </summary>
		internal Table(TableName tableName, ProjectDb projectDb, FieldDef[] fieldDefs)
		{
			_tableName = tableName;
			_projectDb = projectDb;
			_fieldDefs = fieldDefs;
			for (int i = 0; i < _fieldDefs.Length; i++)
			{
				FieldDef fieldDef = _fieldDefs[i];
				fieldDef.Ordinal = i;
				_fieldDefsByName.Add(fieldDef.Name, fieldDef);
				if (fieldDef.Autoincrement)
				{
					_idField = fieldDef;
				}
			}
		}

		/// <summary>
		/// Maps a table to its lower-case name; an unknown value gives an empty string.
		/// </summary>
		static internal string NameString(TableName name)
		{
			switch (name)
			{
				case TableName.Files:
					return "files";
				case TableName.Topics:
					return "topics";
				case TableName.Scripts:
					return "scripts";
				case TableName.Windows:
					return "windows";
				case TableName.Styles:
					return "styles";
				case TableName.Assoc:
					return "assoc";
				case TableName.Attributes:
					return "attributes";
				case TableName.Attrmap:
					return "attrmap";
				case TableName.Groups:
					return "groups";
				case TableName.Index:
					return "index";
				case TableName.Jumps:
					return "jumps";
				case TableName.Keywords:
					return "keywords";
				case TableName.Map:
					return "map";
				case TableName.Related:
					return "related";
				case TableName.Targets:
					return "targets";
				case TableName.Toc:
					return "toc";
				case TableName.Extender:
					return "extender";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Inverse of NameString; the match is case-sensitive, so "Files" gives TableName.Unknown.
		/// </summary>
		static internal TableName StringToTableName(string name)
		{
			switch (name)
			{
				case "files":
					return TableName.Files;
				case "topics":
					return TableName.Topics;
				case "scripts":
					return TableName.Scripts;
				case "windows":
					return TableName.Windows;
				case "styles":
					return TableName.Styles;
				case "assoc":
					return TableName.Assoc;
				case "attributes":
					return TableName.Attributes;
				case "attrmap":
					return TableName.Attrmap;
				case "groups":
					return TableName.Groups;
				case "index":
					return TableName.Index;
				case "jumps":
					return TableName.Jumps;
				case "keywords":
					return TableName.Keywords;
				case "map":
					return TableName.Map;
				case "related":
					return TableName.Related;
				case "targets":
					return TableName.Targets;
				case "toc":
					return TableName.Toc;
				case "extender":
					return TableName.Extender;
				default:
					return TableName.Unknown;
			}
		}

		/// <summary>
		/// Maps a table to the object-type constant used for it; the pairing doesn't follow the
		/// name in every case, e.g. Files gives the document type, Jumps the link-tag type and
		/// Extender the property type.
		/// </summary>
		static internal string TableNameToObjectName(TableName name)
		{
			switch (name)
			{
				case TableName.Files:
					return Const.ObjectTypeDocument;
				case TableName.Topics:
					return Const.ObjectTypeTopic;
				case TableName.Scripts:
					return Const.ObjectTypeScript;
				case TableName.Windows:
					return Const.ObjectTypeWindow;
				case TableName.Styles:
					return Const.ObjectTypeStyle;
				case TableName.Assoc:
					return Const.ObjectTypeAssoc;
				case TableName.Attributes:
					return Const.ObjectTypeAttribute;
				case TableName.Attrmap:
					return Const.ObjectTypeAttrmap;
				case TableName.Groups:
					return Const.ObjectTypeGroup;
				case TableName.Index:
					return Const.ObjectTypeIndex;
				case TableName.Jumps:
					return Const.ObjectTypeLinktag;
				case TableName.Keywords:
					return Const.ObjectTypeKeyword;
				case TableName.Map:
					return Const.ObjectTypeMap;
				case TableName.Related:
					return Const.ObjectTypeRelated;
				case TableName.Targets:
					return Const.ObjectTypeTarget;
				case TableName.Toc:
					return Const.ObjectTypeToc;
				case TableName.Extender:
					return Const.ObjectTypeProperty;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Appends a row loaded as-is (not flagged as a clone). With an id field the row is indexed
		/// by its id, and a duplicate id makes Hashtable.Add throw; _newId keeps the largest id, so
		/// ids 3, 7, 5 leave it at 7.
		/// </summary>
		internal void AddRow(object[] values)
		{
			Row row = new Row(this, values, false);
			row.RowNum = _rows.Count;
			_rows.Add(row);
			if (_idField != null)
			{
				int id = row.GetInteger(_idField);
				_rowsById.Add(id, row);
				if (id > _newId)
				{
					_newId = id;
				}
			}
		}

		/// <summary>
		/// Doesn't reserve the id: it stays max + 1 (8 in the example above, 1 for an empty table)
		/// until a row with that id goes through AddRow.
		/// </summary>
		internal int GetNewId()
		{
			return _newId + 1;
		}

		/// <summary>
		/// Appends a copy of a row from another table, flagged as new, and links the source to it
		/// through Clone so later merge steps can map a new local row to its remote copy. The copy
		/// isn't put in the id index and doesn't move _newId.
		/// </summary>
		internal Row AddRowClone(Row row)
		{
			Row newRow = new Row(this, row.Values, true);
			newRow.RowNum = _rows.Count;
			row.Clone = newRow;
			_rows.Add(newRow);
			return newRow;
		}

		internal FieldDef GetField(string fieldName)
		{
			return _fieldDefsByName[fieldName] as FieldDef;
		}

		/// <summary>
		/// Returns positions in _rows, not ids, of rows with a nonzero timestamp that aren't
		/// excluded; the positions go stale once PrepareRows removes rows. No timestamp field means
		/// no new rows.
		/// </summary>
		internal int[] GetNewRows()
		{
			FieldDef tsField = GetField("timestamp");
			if (tsField == null)
			{
				return new int[0];
			}
			ArrayList newRows = new ArrayList();
			for (int i = 0; i < _rows.Count; i++)
			{
				Row row = (Row)_rows[i];
				if (row.GetInteger(tsField) != 0 && !row.Excluded)
				{
					newRows.Add(i);
				}
			}
			return (int[])newRows.ToArray(typeof(int));
		}

		internal Row GetRowByFieldValue(string fieldName, object val)
		{
			FieldDef fieldDef = GetField(fieldName);
			return GetRowByFieldValue(fieldDef, val);
		}

		/// <summary>
		/// Returns the first row in list order whose field matches, or null. Two strings match
		/// ignoring case, so "A.doc" finds "a.doc"; other values use Equals.
		/// </summary>
		internal Row GetRowByFieldValue(FieldDef fieldDef, object val)
		{
			foreach (Row row in _rows)
			{
				object fieldVal = row.GetObject(fieldDef);
				if (fieldVal is string && val is string)
				{
					if (0 == string.Compare(fieldVal as string, val as string, true))
					{
						return row;
					}
				}
				else if (fieldVal.Equals(val))
				{
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// Every listed field must match by Equals, so strings compare case-sensitively here; an
		/// empty field list matches the first row.
		/// </summary>
		internal Row GetRowByFieldValue(string[] fieldsName, object[] vals)
		{
			foreach (Row row in _rows)
			{
				bool rowIsGood = true;
				for (int i = 0; rowIsGood && i < fieldsName.Length; i++)
				{
					rowIsGood = row.GetObject(fieldsName[i]).Equals(vals[i]);
				}
				if (rowIsGood)
				{
					return row;
				}
			}
			return null;
		}

		internal Row GetRowById(int id)
		{
			return _rowsById[id] as Row;
		}

		internal void ResetRows()
		{
			foreach (Row row in _rows)
			{
				row.Reset();
			}
		}

		/// <summary>
		/// Lets each row prepare itself, then drops excluded rows. Removing from the end keeps the
		/// indexes still to be visited valid, and the rows are renumbered afterwards so RowNum
		/// matches position again.
		/// </summary>
		internal void PrepareRows()
		{
			foreach (Row row in _rows)
			{
				row.Prepare();
			}
			int rowsCount = RowCount;
			for (int i = rowsCount - 1; i >= 0; i--)
			{
				Row row = this[i];
				if (row.Excluded)
				{
					_rows.RemoveAt(i);
				}
			}
			ResetRowNumbers();
		}

		/// <summary>
		/// Applies the relation to every new row and reports whether any of them changed; it
		/// doesn't stop at the first change.
		/// </summary>
		internal bool FixupForeignKeys(Relation rel)
		{
			int[] newRows = GetNewRows();
			bool hasFixup = false;
			for (int i = 0; i < newRows.Length; i++)
			{
				int rowIdx = newRows[i];
				Row row = this[rowIdx];
				if (rel.FixupForeignKey(row))
				{
					hasFixup = true;
				}
			}
			return hasFixup;
		}

		/// <summary>
		/// Hook for subclasses to run before saving; does nothing here.
		/// </summary>
		internal virtual void BeforeSave()
		{
		}

		private void ResetRowNumbers()
		{
			int rowsCount = _rows.Count;
			for (int i = 0; i < rowsCount; i++)
			{
				this[i].RowNum = i;
			}
		}

		internal TableName Name
		{
			get { return _tableName; }
		}

		internal ProjectDb ProjectDb
		{
			get { return _projectDb; }
		}

		internal FieldDef[] FieldDefs
		{
			get { return _fieldDefs; }
		}

		internal int RowCount
		{
			get { return _rows.Count; }
		}

		internal Row this[int rowNum]
		{
			get { return (Row)_rows[rowNum]; }
		}

		/// <summary>
		/// Unlike GetNewRows, this also counts excluded rows.
		/// </summary>
		internal bool HasNewRows
		{
			get
			{
				FieldDef tsField = GetField("timestamp");
				if (tsField == null)
				{
					return false;
				}
				int rowCount = RowCount;
				for (int i = 0; i < rowCount; i++)
				{
					Row row = this[i];
					if (row.GetInteger(tsField) != 0)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Sets the timestamp of each new, non-excluded row to DBNull; returns false when there is
		/// nothing to clear or no timestamp field.
		/// </summary>
		internal bool ClearTimeStampField()
		{
			int[] newRows = GetNewRows();
			if (newRows.Length == 0)
			{
				return false;
			}
			FieldDef tsField = GetField("timestamp");
			if (tsField == null)
			{
				return false;
			}
			for (int i = 0; i < newRows.Length; i++)
			{
				Row row = this[newRows[i]];
				row.SetValue(tsField, DBNull.Value);
			}
			return true;
		}
	}

	/// <summary>
	/// Files table whose document rows form an outline: a row's parent is the nearest earlier
	/// document with a lower level, and the order field gives its place. Rows that IsDocument
	/// rejects (Dot and CSS sources) are skipped when walking the tree.
	/// </summary>
	internal class FilesTable : Table
	{
		internal enum SourceType
		{
			d2hSourceDoc = 0,
			d2hSourceDot = 1,
			d2hSourceRTF = 2,
			d2hSourceHTML = 3,
			d2hSourceCSS = 4,
			d2hSourceXML = 5,
			d2hSourceDitaMap = 6
		}

		private FieldDef _orderField;
		private FieldDef _typeField;
		private FieldDef _levelField;
		private FieldDef _nameField;
		private FieldDef _baseNameField;

		internal FilesTable(TableName tableName, ProjectDb projectDb, FieldDef[] fieldDefs)
			: base(tableName, projectDb, fieldDefs)
		{
			_orderField = GetField("order");
			_levelField = GetField("level");
			_typeField = GetField("type");
			_nameField = GetField("name");
			_baseNameField = GetField("basename");
		}

		/// <summary>
		/// Called once with firstPass true and once with false, with the same conflicts. In the
		/// first pass HandleConflict records each conflict and returns false, so every check runs
		/// and nothing is copied. In the second pass it returns true for a conflict that can't be
		/// or wasn't ignored, and that row is skipped; the rest are cloned into remoteFiles.
		/// </summary>
		internal void Merge(FilesTable remoteFiles, bool firstPass, MergeConflicts conflicts)
		{
			int[] newRowNums = GetNewRows();
			foreach (int rowNum in newRowNums)
			{
				Row localRow = this[rowNum];
				string name = localRow.GetString(_nameField);
				// The name must be a non-empty relative path not starting with "..", "\" or "/";
				// e.g. "..\a.doc" and "\a.doc" fail. The length check comes first so name[0] is
				// never read on an empty string.
				if (!(name.Length > 0 && !Path.IsPathRooted(name) &&
					name.IndexOf("..") != 0  && name[0] != '\\' && name[0] != '/'))
				{
					if (conflicts.HandleConflict(firstPass, localRow, MergeConflictType.NotRelativePath, false, false))
					{
						continue;
					}
				}
				// The lookup ignores case, so "A.doc" clashes with a remote "a.doc".
				Row remoteRow = remoteFiles.GetRowByFieldValue(_nameField, name);
				if (remoteRow != null)
				{
					if (conflicts.HandleConflict(firstPass, localRow, MergeConflictType.FileAlreadyExists, false, false)) 
					{
						continue;
					}
				}
				if (IsDocument(localRow))
				{
					Row remoteParentRow = null;
					Row localParentRow = GetParent(localRow);
					// A parent that already existed remotely must still exist there by id; a new
					// parent has no remote id yet. This is the only ignorable conflict here.
					if (localParentRow != null && !localParentRow.IsNew)
					{
						remoteParentRow = remoteFiles.GetRowById(localParentRow.GetInteger(_idField));
						if (remoteParentRow == null && conflicts.HandleConflict(firstPass, localRow, MergeConflictType.DocumentParentDeleted, false, true))
						{
							continue;
						}
					}

					if (!firstPass)
					{
						// New rows come in row order and a parent precedes its children, so a new
						// parent was already handled by this loop and its clone is the remote
						// parent.
						if (localParentRow != null && localParentRow.IsNew)
						{
							remoteParentRow = localParentRow.Clone;
						}
						// First choice: right after the subtree of the nearest earlier sibling
						// that sits under the same remote parent. If that subtree ends at order
						// 12, the new row gets 13.
						int order = -1;
						for (Row localPrevSibling = GetPrevSibling(localRow); localPrevSibling != null; localPrevSibling = GetPrevSibling(localPrevSibling))
						{
							if (localPrevSibling.IsNew)
							{
								order = GetRemoteTreeOrder(localPrevSibling, remoteFiles);
							}
							else
							{
								Row remotePrevSiblingRow = remoteFiles.GetRowById(localPrevSibling.GetInteger(_idField));
								if (remotePrevSiblingRow != null && (object)remoteFiles.GetParent(remotePrevSiblingRow) == (object)remoteParentRow)
								{
									order = GetRemoteTreeOrder(localPrevSibling, remoteFiles);
								}
							}
							if (order != -1)
							{
								order++;
								break;
							}
						}

						// Second choice: the order of the nearest later sibling already under the
						// same remote parent, so the new row goes just before it.
						if (order == -1)
						{
							for (Row localNextSibling = GetNextSibling(localRow); localNextSibling != null; localNextSibling = GetNextSibling(localNextSibling))
							{
								if (!localNextSibling.IsNew)
								{
									Row remoteNextSiblingRow = remoteFiles.GetRowById(localNextSibling.GetInteger(_idField));
									if (remoteNextSiblingRow != null && (object)remoteFiles.GetParent(remoteNextSiblingRow) == (object)remoteParentRow)
									{
										order = remoteNextSiblingRow.GetInteger(_orderField);
										break;
									}
								}
							}
						}
						// Base names must be unique in the remote table before the copy is made.
						ProjectMerge.MakeFieldValueUnique("basename", localRow, remoteFiles);
						Row clonedRow = remoteFiles.AddRowClone(localRow);
						// Level is one below the remote parent, or 1 at top level; a parent at
						// level 2 gives 3.
						clonedRow.SetValue(_levelField, (remoteParentRow == null ? 0 : remoteParentRow.GetInteger(_levelField)) + 1);
						// Third choice: first child, right after the parent.
						if (order == -1 && remoteParentRow != null)
						{
							order = remoteParentRow.GetInteger(_orderField) + 1;
						}
						// If the chosen order is taken, every document at that order or later
						// moves up by one: with 5, 6, 7 taken and order 5, they become 6, 7, 8.
						// With no choice at all, the row goes after the highest order.
						if (order != -1)
						{
							Row shiftedRow = remoteFiles.FindByOrder(order);
							if (shiftedRow != null)
							{
								remoteFiles.ShiftOrder(order);
							}
						}
						else
						{
							order = remoteFiles.GetMaxOrder() + 1;
						}
						clonedRow.SetValue(_orderField, order);
					}
				}
				else
				{
					// Non-document files have no outline position and are only copied.
					if (!firstPass)
					{
						ProjectMerge.MakeFieldValueUnique("basename", localRow, remoteFiles);
						remoteFiles.AddRowClone(localRow);
					}
				}
			}
		}

		/// <summary>
		/// Scans backwards for the first document with a lower level; null at top level. With
		/// levels 1, 2, 3, 2 in rows 0 to 3, the parent of row 3 is row 0.
		/// </summary>
		internal Row GetParent(Row row)
		{
			int rowLevel = row.GetInteger(_levelField);
			int startRow = row.RowNum - 1;
			for (int i = startRow; i >= 0; i--)
			{
				Row currRow = this[i];
				if (!IsDocument(currRow))
				{
					continue;
				}
				int currLevel = currRow.GetInteger(_levelField);
				if (currLevel < rowLevel)
				{
					return currRow;
				}
			}
			return null;
		}

		/// <summary>
		/// The first child is the next document only if it is deeper; a document at the same or
		/// lower level means there are no children.
		/// </summary>
		private Row GetChild(Row row)
		{
			int rowLevel = row.GetInteger(_levelField);
			for (int i = row.RowNum + 1; i < RowCount; i++)
			{
				Row currRow = this[i];
				if (!IsDocument(currRow))
				{
					continue;
				}
				if (currRow.GetInteger(_levelField) <= rowLevel)
				{
					return null;
				}
				return currRow;
			}
			return null;
		}

		/// <summary>
		/// Skips deeper documents (the row's own descendants) and returns the first document at the
		/// same level if it has the same parent; reaching a lower level ends the parent's children,
		/// so null.
		/// </summary>
		private Row GetNextSibling(Row row)
		{
			Row row1Parent = GetParent(row);
			int row1Level = row.GetInteger(_levelField);
			for (int i = row.RowNum + 1; i < RowCount; i++)
			{
				Row currRow = this[i];
				if (!IsDocument(currRow))
				{
					continue;
				}
				int currLevel = currRow.GetInteger(_levelField);
				if (currLevel <= row1Level)
				{
					if (currLevel < row1Level)
					{
						return null;
					}
					Row currRowParent = GetParent(currRow);
					if ((object)currRowParent == (object)row1Parent)
					{
						return currRow;
					}
					return null;
				}
			}
			return null;
		}

		/// <summary>
		/// Mirror of GetNextSibling, scanning backwards.
		/// </summary>
		private Row GetPrevSibling(Row row)
		{
			Row row1Parent = GetParent(row);
			int row1Level = row.GetInteger(_levelField);
			for (int i = row.RowNum - 1; i >= 0; i--)
			{
				Row currRow = this[i];
				if (!IsDocument(currRow))
				{
					continue;
				}
				int currLevel = currRow.GetInteger(_levelField);
				if (currLevel <= row1Level)
				{
					if (currLevel < row1Level)
					{
						return null;
					}
					Row currRowParent = GetParent(currRow);
					if ((object)currRowParent == (object)row1Parent)
					{
						return currRow;
					}
					return null;
				}
			}
			return null;
		}

		/// <summary>
		/// Doc, RTF, HTML, XML and DitaMap sources count as outline documents; Dot, CSS and any
		/// other type don't.
		/// </summary>
		internal bool IsDocument(Row row)
		{
			short type = row.GetShort(_typeField);
			switch ((SourceType)type)
			{
				case SourceType.d2hSourceDoc:
				case SourceType.d2hSourceHTML:
				case SourceType.d2hSourceRTF:
				case SourceType.d2hSourceXML:
				case SourceType.d2hSourceDitaMap:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Highest order among documents, ignoring negative orders and Int32.MaxValue; 0 when there
		/// are none, so the first appended row gets 1.
		/// </summary>
		private int GetMaxOrder()
		{
			int rowCount = RowCount;
			int max = 0;
			for (int i = 0; i < rowCount; i++)
			{
				Row row = this[i];
				int order = row.GetInteger(_orderField);
				if (order < 0 || order == Int32.MaxValue || !IsDocument(row))
				{
					continue;
				}
				if (order > max)
				{
					max = order;
				}
			}
			return max;
		}

		private Row FindByOrder(int order)
		{
			int rowCount = RowCount;
			for (int i = 0; i < rowCount; i++)
			{
				Row row = this[i];
				if (IsDocument(row) && row.GetInteger(_orderField) == order)
				{
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the same filters as GetMaxOrder; rows outside them keep their order.
		/// </summary>
		private void ShiftOrder(int orderToShift)
		{
			int rowCount = RowCount;
			for (int i = 0; i < rowCount; i++)
			{
				Row row = this[i];
				int order = row.GetInteger(_orderField);
				if (order < 0 || order == Int32.MaxValue || !IsDocument(row))
				{
					continue;
				}
				if (order >= orderToShift)
				{
					row.SetValue(_orderField, order + 1);
				}
			}
		}

		/// <summary>
		/// Collects the row and its descendants in pre-order, which is also row order.
		/// </summary>
		private void FillRowTree(Row row, ArrayList tree)
		{
			tree.Add(row);
			Row child = GetChild(row);
			while (child != null)
			{
				FillRowTree(child, tree);
				child = GetNextSibling(child);
			}
		}

		/// <summary>
		/// Maps the local parent to the remote table: a new parent through its clone, an existing
		/// one by id.
		/// </summary>
		private Row GetRemoteParent(Row row, FilesTable remoteFiles)
		{
			Row localParent = GetParent(row);
			if (localParent == null)
			{
				return null;
			}
			if (localParent.IsNew)
			{
				return localParent.Clone;
			}
			return remoteFiles.GetRowById(localParent.GetInteger(_idField));
		}

		/// <summary>
		/// Gives the remote order of the last row of this subtree that is already placed remotely,
		/// searching from the end: a new row counts if it has a clone, an existing one if its
		/// remote copy has the matching remote parent. Returns -1 if none, so the caller keeps
		/// looking.
		/// </summary>
		private int GetRemoteTreeOrder(Row row, FilesTable remoteFiles)
		{
			ArrayList tree = new ArrayList();
			FillRowTree(row, tree);
			for (int i = tree.Count - 1; i >= 0; i--)
			{
				Row row1 = (Row)tree[i];
				if (row1.IsNew)
				{
					Row cloned = row1.Clone;
					if (cloned != null)
					{
						return cloned.GetInteger(_orderField);
					}
				}
				else
				{
					Row current = GetRemoteParent(row1, remoteFiles);
					Row row2 = remoteFiles.GetRowById(row1.GetInteger(_idField));
					if (row2 != null && (object)remoteFiles.GetParent(row2) == (object)current)
					{
						return row2.GetInteger(_orderField);
					}
				}
			}
			return -1;
		}
	}

	/// <summary>
	/// Conflicts at one nesting level. _allConflicts is shared with the collection that owns the
	/// parent conflict, so every level sees all conflicts by key; _previous is an earlier conflict
	/// set whose Ignore values are copied into matching new conflicts.
	/// </summary>
	internal class MergeConflicts : IEnumerable
	{
		private Hashtable _allConflicts;
		private ArrayList _conflicts = new ArrayList();
		private MergeConflicts _previous;

		internal MergeConflicts(MergeConflict parent, MergeConflicts previous)
		{
			if (parent != null)
			{
				_allConflicts = parent.Owner._allConflicts;
			}
			else
			{
				_allConflicts = new Hashtable();
			}
			_previous = previous;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _conflicts.GetEnumerator();
		}

		/// <summary>
		/// Keeps one conflict per key in the shared map and in this list, replacing the stored one
		/// when the new conflict IsPrimary over it. Always returns true.
		/// </summary>
		internal bool Add(MergeConflict conflict)
		{
			string key = conflict.GetKey();
			if (!_allConflicts.ContainsKey(key))
			{
				_allConflicts.Add(key, conflict);
			}
			else if (conflict.IsPrimary((MergeConflict)_allConflicts[key]))
			{
				_allConflicts[key] = conflict;
			}

			MergeConflict oldChild = null;
			foreach (MergeConflict otherConflict in _conflicts)
			{
				if (otherConflict.GetKey() == key)
				{
					oldChild = otherConflict;
					break;
				}
			}
			if (conflict.IsPrimary(oldChild))
			{
				_conflicts.Add(conflict);
				if (oldChild != null)
				{
					_conflicts.Remove(oldChild);
				}
			}
			return true;
		}

		/// <summary>
		/// Moves each conflict whose parent conflict exists under that parent's topmost ancestor.
		/// Changing the list inside foreach would break the enumerator, so the loop stops after one
		/// move and starts over until nothing moves, then sorts.
		/// </summary>
		internal void EndFill(ProjectDb localDb)
		{
			bool madeChange = true;
			while (madeChange)
			{
				madeChange = false;
				foreach (MergeConflict conflict in _conflicts)
				{
					MergeConflict parent = GetParent(conflict);
					if (parent != null)
					{
						MergeConflict firstParent = parent;
						for (MergeConflict parent2 = GetParent(parent); parent2 != null; parent2 = GetParent(parent2))
						{
							firstParent = parent2;
						}
						firstParent.AddChild(conflict, localDb);
						_conflicts.Remove(conflict);
						madeChange = true;
						break;
					}
				}
			}
			Sort();
		}

		/// <summary>
		/// These overloads fill the unused arguments with empty strings and null.
		/// </summary>
		internal bool HandleConflict(bool firstPass, Row row, MergeConflictType type, bool ignore, bool canIgnore)
		{
			MergeConflict conflict;
			return HandleConflict(firstPass, row, type, string.Empty, ignore, canIgnore, out conflict, string.Empty, null);
		}

		internal bool HandleConflict(bool firstPass, Row row, MergeConflictType type, string foreignKeyField, bool ignore, bool canIgnore)
		{
			MergeConflict conflict;
			return HandleConflict(firstPass, row, type, foreignKeyField, ignore, canIgnore, out conflict, string.Empty, null);
		}

		internal bool HandleConflict(bool firstPass, Row row, MergeConflictType type, string foreignKeyField, bool ignore, bool canIgnore, string foreignKeyHumanName)
		{
			MergeConflict conflict;
			return HandleConflict(firstPass, row, type, foreignKeyField, ignore, canIgnore, out conflict, foreignKeyHumanName, null);
		}

		internal bool HandleConflict(bool firstPass, Row row, MergeConflictType type, string foreignKeyField, bool ignore, bool canIgnore, out MergeConflict conflict)
		{
			return HandleConflict(firstPass, row, type, foreignKeyField, ignore, canIgnore, out conflict, string.Empty, null);
		}

		internal bool HandleConflict(bool firstPass, Row row, MergeConflictType type, string foreignKeyField, bool ignore, bool canIgnore, out MergeConflict conflict, Row primaryRow)
		{
			return HandleConflict(firstPass, row, type, foreignKeyField, ignore, canIgnore, out conflict, string.Empty, primaryRow);
		}

		/// <summary>
		/// First pass: records the conflict, takes Ignore from a same-key conflict of the previous
		/// run, and excludes the row unless ignored, which drops it from GetNewRows; returns false
		/// so the caller keeps checking. Second pass: true tells the caller to skip the row, which
		/// is always so when canIgnore is false.
		/// </summary>
		internal bool HandleConflict(bool firstPass, Row row, MergeConflictType type, string foreignKeyField, bool ignore, bool canIgnore, out MergeConflict conflict, string foreignKeyHumanName, Row primaryRow)
		{
			conflict = null;

			if (firstPass)
			{
				MergeConflict key = new MergeConflict(this, row.Table.Name, foreignKeyField, row.RowNum, type, ignore, canIgnore, foreignKeyHumanName, primaryRow);
				if (Add(key))
				{
					conflict = key;
				}

				if (_previous != null)
				{
					MergeConflict prevConflict = _previous._allConflicts[key.GetKey()] as MergeConflict;
					if (prevConflict != null)
					{
						key.Ignore = prevConflict.Ignore;
					}
				}

				if (!key.Ignore)
				{
					row.Exclude();
				}
				return false;
			}
			else
			{
				if (!canIgnore)
				{
					return true;
				}
				return !IsIgnored(row.Table.Name, row.RowNum);
			}
		}

		/// <summary>
		/// Detaches each conflict at this level.
		/// </summary>
		internal void Detach()
		{
			foreach (MergeConflict conflict in _conflicts)
			{
				conflict.Detach();
			}
		}

		/// <summary>
		/// A row counts as ignored only if no conflict on that table and row, at any level, is left
		/// un-ignored; a row with no conflicts counts as ignored.
		/// </summary>
		private bool IsIgnored(TableName tableName, int rowNum)
		{
			foreach (MergeConflict conflict in _allConflicts.Values)
			{
				if (conflict.TableName == tableName &&
					conflict.RowNum == rowNum && !conflict.Ignore)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Orders conflicts by key with a culture-sensitive string compare; anything that isn't a
		/// MergeConflict compares equal.
		/// </summary>
		class MergeConflictComparer : IComparer
		{
			int IComparer.Compare(object x, object y)
			{
				MergeConflict x1 = x as MergeConflict;
				MergeConflict y1 = y as MergeConflict;
				if (x1 == null || y1 == null)
				{
					return 0;
				}
				return String.Compare(x1.GetKey(), y1.GetKey());

			}
		}

		/// <summary>
		/// Sorts this level by key, then each top-level conflict's children.
		/// </summary>
		private void Sort()
		{
			_conflicts.Sort(new MergeConflictComparer());
			foreach (MergeConflict conflict in _conflicts)
			{
				if (conflict.Children != null)
				{
					conflict.Children.Sort();
				}
			}
		}

		/// <summary>
		/// Looks up the parent conflict in the shared map by table name, "#" and row number; none
		/// when no parent table is set.
		/// </summary>
		private MergeConflict GetParent(MergeConflict conflict)
		{
			if (conflict.ParentTableName.Length == 0)
			{
				return null;
			}
			return _allConflicts[conflict.ParentTableName + "#" + conflict.ParentRowNum] as MergeConflict;
		}

		/// <summary>
		/// Counts only this level, not the children folded in by EndFill.
		/// </summary>
		internal int Count
		{
			get { return _conflicts.Count; }
		}

		internal MergeConflict this[int i]
		{
			get { return _conflicts[i] as MergeConflict; }
		}
	}
}
