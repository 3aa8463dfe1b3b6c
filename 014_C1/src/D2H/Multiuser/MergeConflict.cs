/*
 * Records one conflict found during a merge: the table and row it concerns, the kind of conflict,
 * and whether it may be and is ignored. Conflicts form a tree. AddChild puts a child into a
 * MergeConflicts collection owned by this conflict and excludes the child's row in the local
 * project database. ToString and GetExplanation look up the conflict's row in a ProjectDb by table
 * and row number, then pick a Const format string by conflict type and fill it in. Ignore and
 * CanIgnore follow the parent chain, so a child can be ignored only while every ancestor is
 * ignored.
 */
namespace C1.D2H.Multiuser
{
	/// <summary>
	/// This type describes a single merge conflict item.
	/// </summary>
	internal class MergeConflict
	{
		private TableName		_tableName;
		private int				_rowNum;
		private MergeConflictType	_type;
		/// <summary>
		/// Raw ignore flag; the Ignore property also requires CanIgnore.
		/// </summary>
		private bool				_ignore;
		private bool				_canIgnore;
		private MergeConflicts	_owner;
		private MergeConflict	_parent;
		private MergeConflicts	_children;
		/// <summary>
		/// An empty name and -1 mean no parent has been recorded yet; SetParent checks the name's
		/// length.
		/// </summary>
		private string			_parentTableName = string.Empty;
		private int				_parentRowNum = -1;
		private string			_foreignKeyField = string.Empty;
		private string			_foreignKeyHumanName = string.Empty;
		/// <summary>
		/// Row named in the primary-key messages of ToString; Detach clears it.
		/// </summary>
		private Row				_primaryRow;

		internal MergeConflict(MergeConflicts owner, TableName tableName, string foreignKeyField, int rowNum, 
			MergeConflictType type, bool ignore, bool canIgnore, string foreignKeyHumanName, Row primaryRow)
		{
			_owner = owner;
			_tableName = tableName;
			_rowNum = rowNum;
			_type = type;
			_ignore = ignore;
			_canIgnore = canIgnore;
			// A conflict that cannot be ignored never starts out ignored, whatever the caller
			// passed.
			if (!_canIgnore)
				_ignore = false;

			// A null or empty field name leaves the empty-string default.
			if (foreignKeyField != null && foreignKeyField.Length > 0)
				_foreignKeyField = foreignKeyField;

			_foreignKeyHumanName = foreignKeyHumanName;
			_primaryRow = primaryRow;
		}

		internal void Detach()
		{
			_primaryRow = null;
		}

		internal string GetKey()
		{
			// The key joins the table's name string and the row number with '#', so row 12 gives
			// "<name>#12".
			return Table.NameString(_tableName) + "#" + _rowNum;
		}

		internal void AddChild(MergeConflict child, ProjectDb localDb)
		{
			// The collection is created on the first child, so Children stays null for a conflict
			// without children.
			if (_children == null)
				_children = new MergeConflicts(this, null);

			_children.Add(child);
			// The back link makes the child's CanIgnore depend on this conflict's Ignore.
			child._parent = this;

			// exclude children from further processing
			Table table			= localDb.GetTable(child.TableName);
			// The child's table must exist in localDb and the row number must be valid for it.
			Row row			= table[child.RowNum];
			row.Exclude();
		}

		internal void SetParent(string parentTableName, int parentRowNum)
		{
			// The first recorded parent wins and later calls change nothing; a call with an empty
			// table name leaves the slot open.
			if (_parentTableName.Length > 0)
				return;

			_parentTableName = parentTableName;
			_parentRowNum = parentRowNum;
		}

		/// <summary>
		/// Returns a complete self description of the conflict.
		/// </summary>
		internal string ToString(ProjectDb localDb)
		{
			Table table			= localDb.GetTable(_tableName);
			// The row is read by table and row number, so it must still exist in localDb when the
			// text is built.
			Row row			= table[_rowNum];
			Row parentRow		= null;
			string name			= string.Empty;
			string parentName	= string.Empty;

			switch(_type)
			{
				case MergeConflictType.NotRelativePath:
				{
					name = row.GetString("name");
					return string.Format(Const.ConflictNotRelativePath, name);
				}

				case MergeConflictType.FileAlreadyExists:
				{
					name = row.GetString("name");
					return string.Format(Const.ConflictFileAlreadyExists, name);
				}

				case MergeConflictType.DocumentParentDeleted:
				{
					name = row.GetString("name");
					FilesTable filesTable = (FilesTable)localDb.GetTable(TableName.Files);
					parentRow = filesTable.GetParent(row);
					// If the document has no parent row, the message is formatted with an empty
					// parent name.
					if (parentRow != null)
						parentName = parentRow.GetString("name");

					return string.Format(Const.ConflictDocumentParentDeleted, parentName, name);
				}

				case MergeConflictType.ScriptAlreadyExists:
				{
					name = row.GetString("name");
					return string.Format(Const.ConflictScriptAlreadyExists, name);
				}

				case MergeConflictType.WindowAlreadyExists:
				{
					name = row.GetString("name");
					return string.Format(Const.ConflictWindowAlreadyExists, name);
				}

				case MergeConflictType.StyleAlreadyExists:
				{
					name = row.GetString("name");
					return string.Format(Const.ConflictStyleAlreadyExists, name);
				}

				case MergeConflictType.LinktagAlreadyExists:
				{
					name = row.GetString("name");
					return string.Format(Const.ConflictLinktagAlreadyExists, name);
				}

				case MergeConflictType.ContextIdAlreadyExists:
				{
					// Context ids are reported from the integer "value" column, not from a name.
					int value = row.GetInteger("value");
					return string.Format(Const.ConflictContextIdAlreadyExists, value);
				}

				case MergeConflictType.StyleHtmlNameAlreadyExists:
				{
					name = row.GetString("name");
					parentName = row.GetString("htmlname");
					return string.Format(Const.ConflictStyleHtmlNameAlreadyExists, name, parentName);
				}

				case MergeConflictType.KeywordAlreadyExists:
				{
					name = KeywordsTable.GetKeywordPath(localDb, row);
					return string.Format(Const.ConflictKeywordAlreadyExists, name);
				}

				case MergeConflictType.KeywordParentDeleted:
				{
					name = KeywordsTable.GetKeywordPath(localDb, row);
					parentName = KeywordsTable.GetKeywordParent(localDb, row);
					return string.Format(Const.ConflictKeywordParentDeleted, parentName, name);
				}

				case MergeConflictType.GroupAlreadyExists:
				{
					name = row.GetString("name");
					return string.Format(Const.ConflictGroupAlreadyExists, name);
				}

				case MergeConflictType.TargetAlreadyExists:
				{
					name = row.GetString("name");
					return string.Format(Const.ConflictTargetAlreadyExists, name);
				}

				case MergeConflictType.AttributeAlreadyExists:
				{
					name = row.GetString("name");
					parentName = row.GetString("value");
					// Name and value go in as one argument, so name "color" and value "red" give
					// "color:red".
					return string.Format(Const.ConflictAttributeAlreadyExists, name + ":" + parentName);
				}

				case MergeConflictType.TargetDirAlreadyExists:
				{
					name = row.GetString("name");
					parentName = row.GetString("dir");

					return string.Format(Const.ConflictTargetDirAlreadyExists, name, parentName);
				}

				case MergeConflictType.PropertyValueAlreadyExists:
				{
					name = ProjectDb.GetExtenderPropertyName(row);
					parentName = localDb.GetExtenderObjectName(row);

					return string.Format(Const.ConflictPropertyValueAlreadyExists, name, parentName);
				}

				case MergeConflictType.RecordAlreadyExists:
				{
					string recordConflict = string.Empty;

					// Tables other than these four leave recordConflict empty before it is passed
					// to GetObjectName.
					switch(row.Table.Name)
					{
						case TableName.Index:
							recordConflict = Const.ConflictRecordAlreadyExistsIndex;
							break;

						case TableName.Assoc:
							recordConflict = Const.ConflictRecordAlreadyExistsAssoc;
							break;

						case TableName.Related:
							recordConflict = Const.ConflictRecordAlreadyExistsRelated;
							break;

						case TableName.Attrmap:
						{
							int isTopicTarget = row.GetInteger("topic");
							// A nonzero "topic" column selects the topic message; zero selects the
							// target message.
							if (isTopicTarget != 0)		// this is a topic attribute
								recordConflict = Const.ConflictRecordAlreadyExistsAttrmapTopic;
							else
								recordConflict = Const.ConflictRecordAlreadyExistsAssocTarget;
							break;
						}
					}
					return localDb.GetObjectName(row, recordConflict);
				}

				case MergeConflictType.RequiredForeignKeyFieldIsEmpty:
				case MergeConflictType.PrimaryKeyExcluded:
				case MergeConflictType.PrimaryKeyDeleted:
				{
					// Extender rows are described by property and object name; other tables by
					// object-type name and the row's object name, so type X and object Y give "X:
					// 'Y'.".
					if (_tableName == TableName.Extender)
					{
						name = ProjectDb.GetExtenderPropertyName(row);
						parentName = localDb.GetExtenderObjectName(row);
						name = string.Format(Const.ConflictExtenderPropAndObjName, name, parentName);
					}
					else
					{
						name = Table.TableNameToObjectName(_tableName);
						parentName = localDb.GetObjectName(row, string.Empty);
						name = string.Format("{0}: '{1}'.", name, parentName);
					}
					// The foreign-key case returns here with the readable field name given at
					// construction; the other two cases go on to name the primary row.
					if (_type == MergeConflictType.RequiredForeignKeyFieldIsEmpty)
						return string.Format(Const.ConflictRequiredForeignKeyFieldIsEmpty, name, _foreignKeyHumanName);

					// Without a primary row, for example after Detach, the table name in the
					// message is empty.
					string primaryTableName = (_primaryRow == null) ? string.Empty : Table.TableNameToObjectName(_primaryRow.Table.Name);
					string primaryName = localDb.GetObjectName(_primaryRow, string.Empty);
					// The same three arguments fill either template; only the conflict type picks
					// which one.
					return string.Format((_type == MergeConflictType.PrimaryKeyExcluded) ? Const.ConflictPrimaryKeyExcluded : Const.ConflictPrimaryKeyDeleted, name, primaryTableName, primaryName);
				}

				default:
					// Unknown conflict types produce an empty description.
					return string.Empty;
			}
		}

		/// <summary>
		/// Returns a complete self description of the conflict along with advice on how to solve it.
		/// </summary>
		internal string GetExplanation(ProjectDb localDb)
		{
			Table table = localDb.GetTable(_tableName);
			Row row = table[_rowNum];
			string name = string.Empty;

			// Most types map to fixed advice text; only the foreign-key and primary-key cases
			// format in a name.
			switch(_type)
			{
				case MergeConflictType.NotRelativePath:
					return Const.ExplanationNotRelativePath;

				case MergeConflictType.FileAlreadyExists:
					return Const.ExplanationFileAlreadyExists;

				case MergeConflictType.DocumentParentDeleted:
					return Const.ExplanationDocumentParentDeleted;

				case MergeConflictType.ScriptAlreadyExists:
					return Const.ExplanationScriptAlreadyExists;

				case MergeConflictType.WindowAlreadyExists:
					return Const.ExplanationWindowAlreadyExists;

				case MergeConflictType.StyleAlreadyExists:
					return Const.ExplanationStyleAlreadyExists;

				case MergeConflictType.LinktagAlreadyExists:
					return Const.ExplanationLinktagAlreadyExists;

				case MergeConflictType.ContextIdAlreadyExists:
					return Const.ExplanationContextIdAlreadyExists;

				case MergeConflictType.StyleHtmlNameAlreadyExists:
					return Const.ExplanationStyleHtmlNameAlreadyExists;

				case MergeConflictType.KeywordAlreadyExists:
					return Const.ExplanationKeywordAlreadyExists;

				case MergeConflictType.KeywordParentDeleted:
					return Const.ExplanationKeywordParentDeleted;

				case MergeConflictType.GroupAlreadyExists:
					return Const.ExplanationGroupAlreadyExists;

				case MergeConflictType.TargetAlreadyExists:
					return Const.ExplanationTargetAlreadyExists;

				case MergeConflictType.AttributeAlreadyExists:
					return Const.ExplanationAttributeAlreadyExists;

				case MergeConflictType.TargetDirAlreadyExists:
					return Const.ExplanationTargetDirAlreadyExists;

				case MergeConflictType.PropertyValueAlreadyExists:
					return Const.ExplanationPropertyValueAlreadyExists;

				case MergeConflictType.RecordAlreadyExists:
					return Const.ExplanationRecordAlreadyExists;

				case MergeConflictType.RequiredForeignKeyFieldIsEmpty:
				{
					if (_tableName == TableName.Extender)
					{
						name = ProjectDb.GetExtenderPropertyName(row);
						return string.Format(Const.ExplanationRequiredForeignKeyFieldIsEmptyExtender, name);
					}
					
					name = Table.TableNameToObjectName(_tableName);
					return string.Format(Const.ExplanationRequiredForeignKeyFieldIsEmpty, name);
				}

				case MergeConflictType.PrimaryKeyExcluded:
				case MergeConflictType.PrimaryKeyDeleted:
				{
					if (_tableName == TableName.Extender)
					{
						name = ProjectDb.GetExtenderPropertyName(row);
						return string.Format(Const.ExplanationNoPrimaryKeyExtender, name);
					}
					
					name = Table.TableNameToObjectName(_tableName);
					// The Ignore property, which checks the parent chain, picks the ignore variant
					// of the advice.
					return string.Format((Ignore) ? Const.ExplanationNoPrimaryKeyIgnore : Const.ExplanationNoPrimaryKey, name);
				}

				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Decides whether this conflict ranks above another. A null other gives true; an other
		/// that cannot be ignored gives false; otherwise the result is true only when this
		/// conflict's own flag forbids ignoring. For example, a non-ignorable conflict compared
		/// with an ignorable one gives true. The other conflict's CanIgnore follows its parent
		/// chain, but this conflict's own _canIgnore flag does not.
		/// </summary>
		internal bool IsPrimary(MergeConflict conflict)
		{
			if (conflict == null)
				return true;

			if (!conflict.CanIgnore)
				return false;

			return !_canIgnore;
		}

		#region Properties

		internal TableName TableName
		{
			get {return _tableName;}
		}

		internal int RowNum
		{
			get {return _rowNum;}
		}

		internal string ParentTableName
		{
			get {return _parentTableName;}
		}

		internal int ParentRowNum
		{
			get {return _parentRowNum;}
		}

		internal MergeConflictType Type
		{
			get {return _type;}
		}

		internal bool Ignore
		{
			// The setter stores the raw value, so setting true on a conflict that cannot be
			// ignored has no visible effect through this getter.
			get {return _ignore && this.CanIgnore;}
			set {_ignore = value;}
		}

		internal bool CanIgnore
		{
			// Parent.Ignore calls the parent's CanIgnore in turn, so the check runs up to the
			// root; if any ancestor is not ignored, the answer is false.
			get {return _canIgnore && ((_parent == null) || _parent.Ignore);}
		}

		internal MergeConflicts Owner
		{
			get {return _owner;}
		}

		internal MergeConflict Parent
		{
			get {return _parent;}
		}

		internal MergeConflicts Children
		{
			get {return _children;}
		}

		#endregion
	}
}
