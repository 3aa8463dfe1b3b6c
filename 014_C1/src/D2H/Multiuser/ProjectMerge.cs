/*
 * Merges new rows from a local project database into a remote one in two passes over the same
 * sequence of table mergers. Merge stores the dialog callback and calls DoBeforeMerge, which
 * reopens both ProjectDb instances, runs every merger with firstPass true to collect conflicts
 * into _conflicts, and shows a conflicts dialog through the callback when any were found. Only if
 * that returns true does DoMerge run the mergers again with firstPass false, cloning the surviving
 * local rows into remote tables, and then save the remote database. Both passes must call the
 * mergers in the same order with the same key lists.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace C1.D2H.Multiuser{


/// <summary>
/// Owns both ProjectDb instances between DoBeforeMerge and disposal; the conflicts dialog is
/// created lazily and disposed by Merge, not by Dispose.
/// </summary>
public class ProjectMerge : IDisposable
{
	ProjectDb _remoteDb;
	ProjectDb _localDb;
	string _remotePath = string.Empty;
	string _localPath = string.Empty;
	/// <summary>
	/// Replaced by a new MergeConflicts on each DoBeforeMerge call, which receives the previous
	/// instance.
	/// </summary>
	MergeConflicts _conflicts = null;
	/// <summary>
	/// Created by the first DoBeforeMerge call that finds conflicts and reused on later calls.
	/// </summary>
	frmConflicts _dlg = null;
	bool _clearTimeStampMarks = false;
	/// <summary>
	/// Invoked with the dialog as its only argument; its return value must unbox to DialogResult.
	/// </summary>
	Delegate _showDialogHandler;

	/// <summary>
	/// Only stores settings; neither database is opened until DoBeforeMerge.
	/// </summary>
	public ProjectMerge(string remotePath, string localPath, bool clearTimeStampMarks)
	{
		_remotePath = remotePath;
		_localPath = localPath;
		_clearTimeStampMarks = clearTimeStampMarks;
	}

	/// <summary>
	/// Appends an increasing counter to the original value until no remote row holds it, so
	/// suffixes never pile up. Example: local "Intro" against remote "Intro" and "Intro1" tries
	/// "Intro1", then settles on "Intro2". A value with no collision is left unchanged.
	/// </summary>
	internal static void MakeFieldValueUnique(string fieldName, Row localRow, Table remoteTable)
	{
		string oldValue = localRow.GetString(fieldName);
		int tryIndex = 1;

		// Reads the field again each time, so the test sees the value set by the previous
		// iteration.
		while (remoteTable.GetRowByFieldValue(fieldName, localRow.GetString(fieldName)) != null)
		{
			localRow.SetValue(fieldName, oldValue + tryIndex.ToString());
			tryIndex++;
		}
	}

	#region IDisposable Members
	/// <summary>
	/// Nulls each field after disposing it, so a second Dispose call disposes nothing again.
	/// </summary>
	void IDisposable.Dispose()
	{
		if (_localDb != null)
		{
			((IDisposable) _localDb).Dispose();
			_localDb = null;
		}
		if (_remoteDb != null)
		{
			((IDisposable) _remoteDb).Dispose();
			_remoteDb = null;
		}
	}
	#endregion

	/// <summary>
	/// Returns false when the conflicts dialog did not return OK; DoMerge is then skipped and
	/// nothing is saved.
	/// </summary>
	public bool Merge(Delegate showDialog)
	{
		bool merge = false;

		_showDialogHandler = showDialog;
		// The assignment inside the condition keeps the DoBeforeMerge result as the return value.
		if(merge = DoBeforeMerge())
		{
			DoMerge();
		}

		// The dialog is disposed whether or not the merge went ahead, but the field keeps the
		// reference.
		if(_dlg != null)
		{
			_dlg.Dispose();
		}

		return merge;
	}

	// returns 'false' - if we should do a rollback
	internal bool DoBeforeMerge()
	{
		// so this is a new 'merge'
		_conflicts = new MergeConflicts(null, _conflicts);

		// Releases databases opened by an earlier call, so each trial merge starts from freshly
		// opened files.
		if(_remoteDb != null)
		{
			((IDisposable) _remoteDb).Dispose();
		}
		if(_localDb != null)
		{
			((IDisposable) _localDb).Dispose();
		}

		// open project databases
		_remoteDb = new ProjectDb(_remotePath, null, _clearTimeStampMarks);
		// The local database is opened with a reference to the remote one.
		_localDb = new ProjectDb(_localPath, _remoteDb, _clearTimeStampMarks);
		// set all row indices in '_newTable' tables to '0'
		_localDb.ResetRows();
		// ignore the foreign key constraints while merging:
		_localDb.NullifyForeignKeys = true;

		// perform a trial merge
		MergeFiles(true);
		MergeTopics(true);
		MergeScripts(true);
		MergeWindows(true);
		MergeStyles(true);
		MergeJumps(true);
		MergeMap(true);
		MergeKeywords(true);
		// The key field lists given to SimpleTableMerge here must match those in DoMerge.
		SimpleTableMerge(TableName.Index, new string[] {"topic", "keyword"}, true);
		MergeGroups(true);
		MergeTargets(true);
		SimpleTableMerge(TableName.Assoc, new string[] {"topic", "group"}, true);
		MergeAttributes(true);
		SimpleTableMerge(TableName.Attrmap, new string[]{"attribute", "topic", "target"}, true);
		MergeToc(true);
		SimpleTableMerge(TableName.Related, new string[]{"topic", "jump"}, true);
		MergeExtender(true);

		// filter out all that can be restored as 'foreign key' identifiers
		do
		{
		} while(_localDb.CheckIntegrityConstraints(_conflicts));

		// do NOT ignore the foreign key constraints from this point:
		_localDb.NullifyForeignKeys = false;

		// EndFill runs before Count is read, so the count covers everything the trial pass and
		// integrity checks added.
		_conflicts.EndFill(_localDb);
		// Captured before the dialog is created: only the call that creates the dialog shows it,
		// while later calls refill the existing dialog and leave ok true.
		bool dialogToCreate = (_dlg == null);
		if(_conflicts.Count != 0)
		{
			if(dialogToCreate)
			{
				_dlg = new frmConflicts(this);
			}
			_dlg.Fill(_conflicts, _localDb);
		}
		_conflicts.Detach();

		bool ok = true;
		if(dialogToCreate && _conflicts.Count != 0)
		{
			// DynamicInvoke passes the dialog to the stored delegate; any result other than
			// DialogResult.OK cancels the merge.
			ok = ((DialogResult) _showDialogHandler.DynamicInvoke(new object[] {_dlg}) == DialogResult.OK);
		}
		return ok;
	}

	/// <summary>
	/// Relies on DoBeforeMerge having opened both databases and filled _conflicts; calling it first
	/// would find no databases.
	/// </summary>
	public void DoMerge()
	{
		// fill <newPk> attributes in 'zcm' table
		_localDb.PrepareRows();

		// merge
		MergeFiles(false);
		// Runs the mergers in the same order as the trial pass.
		MergeTopics(false);
		MergeScripts(false);
		MergeWindows(false);
		MergeStyles(false);
		MergeJumps(false);
		MergeMap(false);
		MergeKeywords(false);
		// Same key fields as in the trial pass.
		SimpleTableMerge(TableName.Index, new string[] {"topic", "keyword"}, false);
		MergeGroups(false);
		MergeTargets(false);
		SimpleTableMerge(TableName.Assoc, new string[] {"topic", "group"}, false);
		MergeAttributes(false);
		SimpleTableMerge(TableName.Attrmap, new string[]{"attribute", "topic", "target"}, false);
		MergeToc(false);
		SimpleTableMerge(TableName.Related, new string[]{"topic", "jump"}, false);
		MergeExtender(false);

		// apply changes
		_remoteDb.SaveChanges(_localDb);
	}

	/// <summary>
	/// Merges a table whose unique key fields are foreign keys, looking for remote rows with the
	/// same key values. The skip flag only bypasses that duplicate search: a skipped row is still
	/// cloned into the remote table on the second pass. A row is dropped only when a duplicate
	/// exists and HandleConflict returns true. An empty key list means every new row is copied on
	/// the second pass.
	/// </summary>
	void SimpleTableMerge(TableName tableName, string[] uniqueKey, bool firstPass)
	{
		Table localTable = _localDb.GetTable(tableName);
		Table remoteTable = _remoteDb.GetTable(tableName);

		// get local record
		FieldDef[] lFields = new FieldDef[uniqueKey.Length];
		FieldDef[] rFields = new FieldDef[uniqueKey.Length];
		for(int i = 0; i < uniqueKey.Length; i++)
		{
			lFields[i] = localTable.GetField(uniqueKey[i]);
			rFields[i] = remoteTable.GetField(uniqueKey[i]);
		}
		// Holds the key values of the current row and is overwritten for each row.
		int[] lFields_values = new int[uniqueKey.Length];

		foreach(int localRowIndex in localTable.GetNewRows())
		{
			Row localRow = localTable[localRowIndex];
			if(uniqueKey.Length != 0)
			{
				// check if records exists
				bool skipRecord = false;
				for(int i = 0; i < uniqueKey.Length; i++)
				{
					FieldDef lField = lFields[i];
					Relation relation = null;
					// Finds the relation whose foreign key is this field, so the referenced
					// primary row can be looked up.
					foreach(Relation rel in _localDb.Relations)
					{
						if(rel.ForeignTable == localTable && rel.ForeignKeyField == lField)
						{
							relation = rel;
							break;
						}
					}

					lFields_values[i] = localRow.GetInteger(lField);
					if(lFields_values[i] == 0)
					{
						skipRecord = true;
						// A zero in the first key field ends the checks for this row; a zero in a
						// later field is recorded in SkipRelations instead.
						if(i == 0) break;	// foreign key == 0; have to skip
											// record without additional checks
											// zIndex:keyword == 0:X is allowable
											// (actually because of such records
											// we will not break the GetRowById()
											// call if 'Keywords' table will have
											// 'strictForeignKeys' == true)
						if(localRow.SkipRelations == null)
							localRow.SkipRelations = new ArrayList();
						localRow.SkipRelations.Add(relation);
					}
					else
					{
						Row row = relation.PrimaryTable.GetRowById(lFields_values[i]);	// GetRowById() works with matching id and new row index
						// Only keys pointing at existing, non-new primary rows are compared with
						// the remote table; a missing or new target skips the duplicate search.
						if(row == null || row.IsNew)
						{
							skipRecord = true;
						}
					}
				}

				// The threshold is the key length minus two. For Attrmap with attribute 3, topic 0
				// and target 0, two relations are recorded, 2 > 1, so the list is cleared; with
				// only target 0, one entry is kept. For a two-field key, any recorded entry clears
				// the list.
				if(localRow.SkipRelations != null && localRow.SkipRelations.Count > (uniqueKey.Length - 2))
				{
					// zIndex:topic == 0 && zIndex:keyword == 0
					localRow.SkipRelations = null;
					skipRecord = true;
				}

				if(!skipRecord)
				{
					// search for similar records in the remote table:
					bool similarRecordFound = false;
					// Linear scan of all remote rows, stopping at the first row whose key fields
					// all match.
					for(int i = 0; !similarRecordFound &&
						i < remoteTable.RowCount; i++)
					{
						Row remoteRow = remoteTable[i];
						bool keysMatching = true;
						for(int j = 0; keysMatching && j < uniqueKey.Length; j++)
						{
							if (remoteRow.GetInteger(rFields[j]) != lFields_values[j])
							{
								keysMatching = false;
							}
						}
						if (keysMatching)
						{
							similarRecordFound = true;
						}
					}

					// HandleConflict is only called when a duplicate exists; a true result skips
					// the row.
					if(similarRecordFound && _conflicts.HandleConflict(firstPass,
						localRow, MergeConflictType.RecordAlreadyExists,
						false, false))
					{
						// second attempt to resolve conflict:
						// SKIP this record
						continue;
					}
				}
			}

			// original addition
			if(!firstPass)
				remoteTable.AddRowClone(localRow);
		}
	}

	/// <summary>
	/// Conflict handling and copying for files are done by FilesTable.Merge.
	/// </summary>
	void MergeFiles(bool firstPass)
	{
		FilesTable localTable = (FilesTable) _localDb.GetTable(TableName.Files);
		FilesTable remoteTable = (FilesTable) _remoteDb.GetTable(TableName.Files);
		localTable.Merge(remoteTable, firstPass, _conflicts);
	}

	/// <summary>
	/// Topics raise no conflicts, so the trial pass does nothing here.
	/// </summary>
	void MergeTopics(bool firstPass)
	{
		Table localTable = _localDb.GetTable(TableName.Topics);
		Table remoteTable = _remoteDb.GetTable(TableName.Topics);

		foreach(int localRowIndex in localTable.GetNewRows())
		{
			Row localRow = localTable[localRowIndex];

			// merging cannot corrupt database
			if(!firstPass)
			{
				// topics with the same 'asciiname' cannot be displayed correctly
				MakeFieldValueUnique("asciiname", localRow, remoteTable);
				// Added only after asciiname has been made unique against the remote table.
				remoteTable.AddRowClone(localRow);
			}
		}
	}

	/// <summary>
	/// A name clash is reported as a conflict; if the row is not skipped, the second pass renames
	/// it with a numeric suffix before adding it.
	/// </summary>
	void MergeScripts(bool firstPass)
	{
		Table localTable = _localDb.GetTable(TableName.Scripts);
		Table remoteTable = _remoteDb.GetTable(TableName.Scripts);

		foreach(int localRowIndex in localTable.GetNewRows())
		{
			Row localRow = localTable[localRowIndex];

			// Short-circuit evaluation means HandleConflict runs only when the name already exists
			// remotely.
			if(remoteTable.GetRowByFieldValue("name", localRow.GetString("name")) != null &&
				_conflicts.HandleConflict(firstPass, localRow, MergeConflictType.ScriptAlreadyExists,
				true, true))
			{
				// second attempt to resolve conflict:
				// SKIP this record
				continue;
			}
			if(!firstPass)
			{
				// conflict resolved: change field value and add row
				MakeFieldValueUnique("name", localRow, remoteTable);
				remoteTable.AddRowClone(localRow);
			}
		}
	}

	/// <summary>
	/// Same pattern as MergeScripts: a clashing name is reported, then renamed with a numeric
	/// suffix if the row is kept.
	/// </summary>
	void MergeWindows(bool firstPass)
	{
		Table localTable = _localDb.GetTable(TableName.Windows);
		Table remoteTable = _remoteDb.GetTable(TableName.Windows);

		foreach(int localRowIndex in localTable.GetNewRows())
		{
			Row localRow = localTable[localRowIndex];

			if(remoteTable.GetRowByFieldValue("name", localRow.GetString("name")) != null &&
				_conflicts.HandleConflict(firstPass, localRow, MergeConflictType.WindowAlreadyExists,
				true, true))
			{
				// second attempt to resolve conflict:
				// SKIP this record
				continue;
			}
			if(!firstPass)
			{
				// conflict resolved: change field value and add row
				MakeFieldValueUnique("name", localRow, remoteTable);
				remoteTable.AddRowClone(localRow);
			}
		}
	}

	/// <summary>
	/// Checks name and then htmlname; neither is renamed, so a kept row is added with its colliding
	/// values.
	/// </summary>
	void MergeStyles(bool firstPass)
	{
		Table localTable = _localDb.GetTable(TableName.Styles);
		Table remoteTable = _remoteDb.GetTable(TableName.Styles);

		foreach(int localRowIndex in localTable.GetNewRows())
		{
			Row localRow = localTable[localRowIndex];

			// first conflict
			if(remoteTable.GetRowByFieldValue("name", localRow.GetString("name")) != null &&
				_conflicts.HandleConflict(firstPass, localRow, MergeConflictType.StyleAlreadyExists,
				false, false))
			{
				// second attempt to resolve conflict:
				// SKIP this record
				continue;
			}

			// second conflict
			if(remoteTable.GetRowByFieldValue("htmlname", localRow.GetString("htmlname")) != null &&
				_conflicts.HandleConflict(firstPass, localRow, MergeConflictType.StyleHtmlNameAlreadyExists,
				false, false))
			{
				// second attempt to resolve conflict:
				// SKIP this record
				continue;
			}
			
			if(!firstPass)
				remoteTable.AddRowClone(localRow);
		}
	}

	/// <summary>
	/// Checks the name for clashes and adds kept rows with their names unchanged.
	/// </summary>
	void MergeJumps(bool firstPass)
	{
		Table localTable = _localDb.GetTable(TableName.Jumps);
		Table remoteTable = _remoteDb.GetTable(TableName.Jumps);

		foreach(int localRowIndex in localTable.GetNewRows())
		{
			Row localRow = localTable[localRowIndex];

			// ignore private links
			string name = localRow.GetString("name");
			bool auto = localRow.GetBool("auto");
			// Automatic private link tags are never copied, in either pass.
			if(auto && Const.IsPrivateLinktag(name))
			{
				continue;
			}

			if(remoteTable.GetRowByFieldValue("name", name) != null &&
				_conflicts.HandleConflict(firstPass, localRow, MergeConflictType.LinktagAlreadyExists,
				false, false))
			{
				// second attempt to resolve conflict:
				// SKIP this record
				continue;
			}
			
			if(!firstPass)
				remoteTable.AddRowClone(localRow);
		}
	}

	/// <summary>
	/// Context ids are compared as integers in the value field; a kept duplicate is added
	/// unchanged.
	/// </summary>
	void MergeMap(bool firstPass)
	{
		Table localTable = _localDb.GetTable(TableName.Map);
		Table remoteTable = _remoteDb.GetTable(TableName.Map);

		foreach(int localRowIndex in localTable.GetNewRows())
		{
			Row localRow = localTable[localRowIndex];
			int id = localRow.GetInteger("value");

			if(remoteTable.GetRowByFieldValue("value", id) != null &&
				_conflicts.HandleConflict(firstPass, localRow, MergeConflictType.ContextIdAlreadyExists,
				false, false))
			{
				// second attempt to resolve conflict:
				// SKIP this record
				continue;
			}			
			
			if(!firstPass)
				remoteTable.AddRowClone(localRow);
		}
	}

	/// <summary>
	/// Conflict handling and copying for keywords are done by KeywordsTable.Merge.
	/// </summary>
	void MergeKeywords(bool firstPass)
	{
		KeywordsTable localTable = (KeywordsTable) _localDb.GetTable(TableName.Keywords);
		KeywordsTable remoteTable = (KeywordsTable) _remoteDb.GetTable(TableName.Keywords);
		localTable.Merge(remoteTable, firstPass, _conflicts);
	}

	/// <summary>
	/// A kept row with a clashing name is added with the same name.
	/// </summary>
	void MergeGroups(bool firstPass)
	{
		Table localTable = _localDb.GetTable(TableName.Groups);
		Table remoteTable = _remoteDb.GetTable(TableName.Groups);

		foreach(int localRowIndex in localTable.GetNewRows())
		{
			Row localRow = localTable[localRowIndex];

			if(remoteTable.GetRowByFieldValue("name", localRow.GetString("name")) != null &&
				_conflicts.HandleConflict(firstPass, localRow, MergeConflictType.GroupAlreadyExists,
				false, false))
			{
				// second attempt to resolve conflict:
				// SKIP this record
				continue;
			}

			if(!firstPass)
				remoteTable.AddRowClone(localRow);
		}
	}

	/// <summary>
	/// Checks name, then dir; a kept row has both made unique on the second pass.
	/// </summary>
	void MergeTargets(bool firstPass)
	{
		Table localTable = _localDb.GetTable(TableName.Targets);
		Table remoteTable = _remoteDb.GetTable(TableName.Targets);

		foreach(int localRowIndex in localTable.GetNewRows())
		{
			Row localRow = localTable[localRowIndex];

			// first conflict
			if(remoteTable.GetRowByFieldValue("name", localRow.GetString("name")) != null &&
				_conflicts.HandleConflict(firstPass, localRow, MergeConflictType.TargetAlreadyExists,
				true, true))
			{
				// second attempt to resolve conflict:
				// SKIP this record
				continue;
			}

			// second conflict
			if(remoteTable.GetRowByFieldValue("dir", localRow.GetString("dir")) != null &&
				_conflicts.HandleConflict(firstPass, localRow, MergeConflictType.TargetDirAlreadyExists,
				true, true))
			{
				// second attempt to resolve conflict:
				// SKIP this record
				continue;
			}
			
			if(!firstPass)
			{
				// The two fields are made unique independently, each against the current remote
				// rows.
				MakeFieldValueUnique("name", localRow, remoteTable);
				MakeFieldValueUnique("dir", localRow, remoteTable);
				remoteTable.AddRowClone(localRow);
			}
		}
	}

	/// <summary>
	/// A clash is a remote row with the same name and value, compared case-insensitively; a kept
	/// row gets a numeric suffix on its value, while its name stays the same.
	/// </summary>
	void MergeAttributes(bool firstPass)
	{
		Table localTable = _localDb.GetTable(TableName.Attributes);
		Table remoteTable = _remoteDb.GetTable(TableName.Attributes);

		FieldDef nameField = localTable.GetField("name");
		FieldDef valField = localTable.GetField("value");

		foreach(int localRowIndex in localTable.GetNewRows())
		{
			Row localRow = localTable[localRowIndex];
			string name = localRow.GetString(nameField);
			string val = localRow.GetString(valField);

			// ignore '!Platform'
			if(String.Compare(name, "!Platform", true) == 0)
			{
				// !Platform attributes, matched case-insensitively, are never copied.
				continue;
			}

			// first conflict: duplicate name/value pair
			if(GetRowByNameAndValue(remoteTable, name, val) != null &&
				_conflicts.HandleConflict(firstPass, localRow, MergeConflictType.AttributeAlreadyExists,
				true, true))
			{
				// second attempt to resolve conflict:
				// SKIP this record
				continue;
			}

			if(!firstPass)
			{
				// conflict resolved: change field value and add row
				int tryIndex = 1;
				// Example: name "Os" with value "Win" clashing remotely becomes "Win1", then
				// "Win2" if that exists too; the suffix is always added to the original value.
				while(GetRowByNameAndValue(remoteTable, name, localRow.GetString(valField))
					!= null)
				{
					localRow.SetValue(valField, val + tryIndex.ToString());
					tryIndex++;
				}
				remoteTable.AddRowClone(localRow);
			}
		}
	}

	/// <summary>
	/// Conflict handling and copying for the table of contents are done by TocTable.Merge.
	/// </summary>
	void MergeToc(bool firstPass)
	{
		TocTable localTable = (TocTable) _localDb.GetTable(TableName.Toc);
		TocTable remoteTable = (TocTable) _remoteDb.GetTable(TableName.Toc);
		localTable.Merge(remoteTable, firstPass, _conflicts);
	}

	/// <summary>
	/// Copies property rows keyed by id, name, table and target, checking that the target and the
	/// extended row are usable first.
	/// </summary>
	void MergeExtender(bool firstPass)
	{
		Table localTable = _localDb.GetTable(TableName.Extender);
		Table remoteTable = _remoteDb.GetTable(TableName.Extender);

		FieldDef idField = localTable.GetField("id");
		FieldDef nameField = localTable.GetField("name");
		FieldDef tableField = localTable.GetField("table");
		FieldDef targetField = localTable.GetField("target");

		Table targetTable = _localDb.GetTable(TableName.Targets);
		Table remoteTargetTable = _remoteDb.GetTable(TableName.Targets);
		foreach(int localRowIndex in localTable.GetNewRows())
		{
			Row localRow = localTable[localRowIndex];
			int id = localRow.GetInteger(idField);
			string name = localRow.GetString(nameField);
			string tableName = localRow.GetString(tableField);
			int target = localRow.GetInteger(targetField);

			// Target 0 means no target, so the target checks are skipped.
			bool addRecord = (target == 0);
			if(!addRecord)
			{
				Row row = targetTable.GetRowById(target);	// works with matching id and new row index
				if(row == null) continue;
				if(!row.IsNew)
				{
					// An existing local target must also exist remotely, or the row is dropped; a
					// new local target leaves addRecord false, so the conflict check is bypassed
					// and the row is still added.
					if(remoteTargetTable.GetRowById(target) == null) continue;
					// this target is present - we can add the property/data:
					addRecord = true;
				}
			}
			// Rows for the project table skip the extended-row lookup and conflict check.
			if(addRecord && String.Compare(tableName, "project", true) != 0)
			{
				// handle 'TraceLevel' & other obsolete properties
				Table extendedTable = _localDb.GetTable(Table.StringToTableName(tableName));
				// Rows naming a table that cannot be resolved are dropped.
				if(extendedTable == null) continue;
				Row row = extendedTable.GetRowById(id);	// works with matching id and new row index
				// handle conflict
				if(row == null ||
					(!row.IsNew && GetRowByIdNameTableTarget(remoteTable,
						id, name, tableName, target) != null &&
					_conflicts.HandleConflict(firstPass, localRow, MergeConflictType.PropertyValueAlreadyExists,
					false, false)))
				{
					// second attempt to resolve conflict:
					// SKIP this record
					continue;
				}
			}
			
			if(!firstPass)
				remoteTable.AddRowClone(localRow);
		}
	}

	/// <summary>
	/// Returns the first row whose name and value both match case-insensitively, or null; linear in
	/// the row count.
	/// </summary>
	Row GetRowByNameAndValue(Table table,
								string name,
								string val)
	{
		FieldDef nameField = table.GetField("name");
		FieldDef valField = table.GetField("value");

		for(int i = 0; i < table.RowCount; i++)
		{
			Row row = table[i];
			string currName = row.GetString(nameField);
			string currVal = row.GetString(valField);

			if(String.Compare(currName, name, true) == 0 &&
				String.Compare(currVal, val, true) == 0)
			{
				return row;
			}
		}
		return null;
	}

	/// <summary>
	/// Name and table are compared case-insensitively and target exactly.
	/// </summary>
	Row GetRowByIdNameTableTarget(Table table,
									int id,
									string name,
									string tableName,
									int target)
	{
		FieldDef idField = table.GetField("id");
		FieldDef nameField = table.GetField("name");
		FieldDef tableField = table.GetField("table");
		FieldDef targetField = table.GetField("target");

		for(int i = 0; i < table.RowCount; i++)
		{
			Row row = table[i];
			int currId = row.GetInteger(idField);
			string currName = row.GetString(nameField);
			string currTableName = row.GetString(tableField);
			int currTarget = row.GetInteger(targetField);

			if(String.Compare(currName, name, true) == 0 &&
				String.Compare(currTableName, tableName, true) == 0 &&
				currTarget == target)
			{
				// An id of zero or less matches any id.
				if(id <= 0 || id == currId)
				{
					return row;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the conflicts collected by the latest DoBeforeMerge call.
	/// </summary>
	internal MergeConflicts Conflicts
	{
		get {return _conflicts;}
	}
}

}
