/*
 * Models a foreign key from a child table to a parent table across a local and a remote project
 * database, and checks it while merging. CheckIntegrityConstraint reports a conflict when a
 * required key is empty, or when the parent row was excluded locally or is missing remotely, and
 * marks the key as nullified on the row. FixupForeignKey points a clone row's key at the id its
 * new parent's clone actually got. Without a fixed primary table, the parent table is worked out
 * per row from the extender row's fields.
 */
namespace C1.D2H.Multiuser
{
	using System;

	/// <summary>
	/// Represents Foreign Key relationship from foreign (child) table to other table.
	/// </summary>
	internal class Relation
	{
		private Table _localPrimaryTable;
		private Table _remotePrimaryTable;
		private Table _localForeignTable;
		private FieldDef _foreignKeyField;
		private bool _required;
		private int _nullValue;
		private bool _nullValueNull;
		private ProjectDb _localDb;
		private ProjectDb _remoteDb;
		private bool _canIgnore;
		private bool _generateConflict;
		private string _foreignKeyHumanName = string.Empty;

		/// <summary>
		/// Makes optional relations ignorable and always generates conflicts. For example,
		/// required=false gives canIgnore=true.
		/// </summary>
		internal Relation(TableName foreignTableName, TableName primaryTableName, ProjectDb localDb, ProjectDb remoteDb,
			string foreignKeyName, bool required, int nullValue, bool nullValueNull, string foreignKeyHumanName) :
			this(foreignTableName, primaryTableName, localDb, remoteDb, foreignKeyName, required, nullValue, nullValueNull,
				foreignKeyHumanName, !required, true)
		{
		}

		internal Relation(TableName foreignTableName, TableName primaryTableName, ProjectDb localDb, ProjectDb remoteDb,
			string foreignKeyName, bool required, int nullValue, bool nullValueNull, string foreignKeyHumanName,
			bool canIgnore, bool generateConflict)
		{
			// With TableName.Unknown both primary tables stay null and are resolved per row later.
			if (primaryTableName != TableName.Unknown)
			{
				_localPrimaryTable = localDb.GetTable(primaryTableName);
				_remotePrimaryTable = remoteDb.GetTable(primaryTableName);
			}
			_localForeignTable = localDb.GetTable(foreignTableName);
			_foreignKeyField = _localForeignTable.GetField(foreignKeyName);
			_foreignKeyHumanName = foreignKeyHumanName;
			_required = required;
			_nullValue = nullValue;
			_nullValueNull = nullValueNull;
			_localDb = localDb;
			_remoteDb = remoteDb;
			_canIgnore = canIgnore;
			_generateConflict = generateConflict;
		}

		/// <summary>
		/// Returns true only when handling a conflict ended with the row excluded. Returns false
		/// otherwise, including when there was no conflict or conflicts are turned off.
		/// </summary>
		internal bool CheckIntegrityConstraint(Row row, MergeConflicts conflicts)
		{
			if (!_generateConflict)
				return false;
			if (row.Excluded)
				return false;
			int foreignKeyValue = row.GetInteger(_foreignKeyField);
			// Zero and negative keys count as empty, since GetInteger maps DBNull to 0.
			if (foreignKeyValue <= 0)
			{
				// lack of hokacategory and presentationstyle foreign key in extender's row can be ignored
				if (_localForeignTable.Name == TableName.Extender)
					return false;
				if (_required)
				{
					conflicts.HandleConflict(true, row, MergeConflictType.RequiredForeignKeyFieldIsEmpty,
						_foreignKeyField.Name, false, false, _foreignKeyHumanName);
					// HandleConflict may exclude the row. Only then does the caller learn of it
					// through true.
					if (row.Excluded)
						return true;
				}
			}
			else
			{
				Table localPrimaryTable = _localPrimaryTable;
				Table remotePrimaryTable = _remotePrimaryTable;
				if (localPrimaryTable == null)
				{
					// Unknown here, for example from an extender row whose table is "project",
					// skips the check.
					TableName tableName = GetExtenderPrimaryTableName(row);
					if (tableName == TableName.Unknown)
						return false;
					localPrimaryTable = _localDb.GetTable(tableName);
					remotePrimaryTable = _remoteDb.GetTable(tableName);
				}
				string tableNameString = Table.NameString(localPrimaryTable.Name);
				bool need_unexclude_primary = false;
				Row localPrimaryRow = localPrimaryTable.GetRowById(foreignKeyValue);
				// A key that points at no local parent row is nullified quietly, with no conflict.
				if (localPrimaryRow == null)
				{
					row.NullifyForeignKey(this);
					return false;
				}
				else
				{
					int rowNum = localPrimaryRow.RowNum;
					// When the parent is not new, the conflict is that the remote side lacks it
					// (PrimaryKeyDeleted). When it is new, the conflict is that it was excluded
					// locally (PrimaryKeyExcluded).
					if (!localPrimaryRow.IsNew)
						need_unexclude_primary = true;
					// Example: a parent that is not new but has no row with that id in the remote
					// table gives PrimaryKeyDeleted. A new parent that is excluded gives
					// PrimaryKeyExcluded. A new parent that is not excluded gives no conflict.
					bool excludedRow = !need_unexclude_primary && localPrimaryRow.Excluded;
					bool removedRow = need_unexclude_primary && remotePrimaryTable.GetRowById(foreignKeyValue) == null;
					if (excludedRow || removedRow)
					{
						// The key is marked nullified before the conflict is handled, so GetObject
						// reads it as DBNull while the database's NullifyForeignKeys is on.
						row.NullifyForeignKey(this);
						MergeConflict conflict;
						conflicts.HandleConflict(true, row,
							excludedRow ? MergeConflictType.PrimaryKeyExcluded : MergeConflictType.PrimaryKeyDeleted,
							_foreignKeyField.Name, _canIgnore, _canIgnore, out conflict, localPrimaryRow);
						// Links the conflict to the parent row by table name and row number.
						if (conflict != null)
							conflict.SetParent(tableNameString, rowNum);
						if (row.Excluded)
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Works on the row's clone. If the key points at a new local parent whose clone has a
		/// different id, the clone's key is changed to that id and true is returned. Example: key 5
		/// and parent clone id 12 set the clone's key to 12.
		/// </summary>
		internal bool FixupForeignKey(Row localRow)
		{
			if (localRow.Excluded)
				return false;
			Row localRowClone = localRow.Clone;
			if (localRowClone == null)
				return false;
			// Relations listed in the clone's SkipRelations are left alone.
			if (localRowClone.SkipRelations != null && localRowClone.SkipRelations.Contains(this))
				return false;
			int foreignKeyValue = localRowClone.GetInteger(_foreignKeyField);
			if (foreignKeyValue <= 0)
				return false;
			Table localPrimaryTable = _localPrimaryTable;
			if (localPrimaryTable == null)
				localPrimaryTable = _localDb.GetTable(GetExtenderPrimaryTableName(localRow));
			if (localPrimaryTable == null)
				return false;
			Row localPrimaryRow = localPrimaryTable.GetRowById(foreignKeyValue);
			if (localPrimaryRow == null || !localPrimaryRow.IsNew)
				return false;
			Row localPrimaryRowClone = localPrimaryRow.Clone;
			int tmp = localPrimaryRowClone.GetInteger("id");
			if (tmp != foreignKeyValue)
			{
				localRowClone.SetValue(_foreignKeyField, tmp);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each entry is {table, name, target table}. An extender row whose table and name fields
		/// match the first two, ignoring case, points to the third. An empty first entry matches an
		/// empty or null table field.
		/// </summary>
		private readonly static string[][] ExtenderNumberTypeMap = new[]
		{
			new[] {"", "Glossary", "files"}, new[] {"styles", "TopicType", "styles"}, new[] {"topics", "Window", "windows"},
			new[] {"targets", "ButtonLabelStyle", "styles"}, new[] {"", "DefaultTemplate", "files"}, new[] {"targets", "ButtonStyle", "styles"},
			new[] {"targets", "Template", "files"}, new[] {"targets", "DefaultWindow", "windows"}
		};

		/// <summary>
		/// When nothing matches, the empty name is passed to StringToTableName.
		/// </summary>
		private TableName GetExtenderPrimaryTableNameByNumber(Row row)
		{
			Table extender = row.Table;
			string table = row.GetString("table");
			string name = row.GetString("name");
			string tableName = string.Empty;
			for (int i = 0; i < ExtenderNumberTypeMap.Length; i++)
			{
				if (string.Compare(ExtenderNumberTypeMap[i][0], table, true) == 0 &&
					string.Compare(ExtenderNumberTypeMap[i][1], name, true) == 0)
				{
					tableName = ExtenderNumberTypeMap[i][2];
					break;
				}
			}
			return Table.StringToTableName(tableName);
		}

		private TableName GetExtenderPrimaryTableName(Row row)
		{
			// When the key field is id, the row's table field names the parent table directly.
			// "project", in any case, gives Unknown.
			if (_foreignKeyField.Name == "id")
			{
				string table = row.GetString("table");
				if (string.Compare(table, "project", true) == 0)
					return TableName.Unknown;
				return Table.StringToTableName(table);
			}
			else
				return GetExtenderPrimaryTableNameByNumber(row);
		}

		internal Table PrimaryTable
		{
			get { return _localPrimaryTable; }
		}

		internal Table ForeignTable
		{
			get { return _localForeignTable; }
		}

		internal FieldDef ForeignKeyField
		{
			get { return _foreignKeyField; }
		}

		internal bool Required
		{
			get { return _required; }
		}

		/// <summary>
		/// Value that Row.Prepare writes into a nullified key: the configured integer, or DBNull
		/// when nullValueNull was set.
		/// </summary>
		internal object NullValue
		{
			get
			{
				if (!_nullValueNull)
					return _nullValue;
				return DBNull.Value;
			}
		}
	}
}
