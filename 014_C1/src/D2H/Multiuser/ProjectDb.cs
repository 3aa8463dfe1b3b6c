/*
 * Loads each table of a project database file into in-memory Table objects through the Jet OLE DB
 * provider, and records the foreign-key links between them as Relation objects. It also writes
 * changed rows back to the file. The constructor opens the connection, defines and fills every
 * table, and then registers the relations, which may point at a second ProjectDb. Callers use the
 * integrity check and fixup methods, which walk the shared _tables and _relations lists, before
 * SaveChanges turns each row's state into INSERT, UPDATE or DELETE statements and reads back new
 * auto-number keys. Helpers also build display names for rows, read source folder settings from
 * the Extender table, and add or remove multi-author marker rows in the properties table.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using C1.D2H.Multiuser.Log;

namespace C1.D2H.Multiuser
{
	#region ProjectDb

	/// <summary>
	/// Owns one open OleDbConnection and the identity command created from it. Dispose releases
	/// both, so each instance must be disposed when the caller is done with it.
	/// </summary>
	internal class ProjectDb : IDisposable
	{
		#region ** fields

		/// <summary>
		/// Kept so read errors from FillTable can name the file that failed.
		/// </summary>
		private string _fileName = string.Empty;
		private OleDbConnection _connection;
		/// <summary>
		/// Reused after each insert into a table with an auto-number field to read the key the
		/// database just assigned on this same connection.
		/// </summary>
		private OleDbCommand _cmdIdentity;
		/// <summary>
		/// Tables in load order. SaveChanges, the integrity checks and the fixups all walk this
		/// list in that order, so Files is handled first and Extender last.
		/// </summary>
		private ArrayList _tables = new ArrayList();
		private ArrayList _relations = new ArrayList();
		/// <summary>
		/// Starts true and is only exposed through NullifyForeignKeys; nothing in this class reads
		/// it.
		/// </summary>
		private bool _nullifyForeignKeys = true;
		#endregion

		#region ** ctor
		/// <summary>
		/// Same as the three-argument constructor with dontWriteTimeStamp set to true.
		/// </summary>
		internal ProjectDb(string fileName, ProjectDb remoteDb) : this(fileName, remoteDb, true)
		{
		}
		/// <summary>
		/// remoteDb is handed to every Relation built at the end; dontWriteTimeStamp is passed into
		/// each table's timestamp field definition.
		/// </summary>
		internal ProjectDb(string fileName, ProjectDb remoteDb, bool dontWriteTimeStamp)
		{
			// With no second database given, every relation points back at this instance on both
			// sides.
			if (remoteDb == null)
				remoteDb = this;

			_fileName = fileName;

			// The file name is wrapped in double quotes inside the connection string so a path
			// with spaces stays one value.
			_connection = new OleDbConnection(
				string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"{0}\";", _fileName));

			try
			{
				_connection.Open();
			}
			catch (ThreadAbortException) { throw; }
			catch (Exception exc)
			{
				// close the connection anyway (?)
				((IDisposable)this).Dispose();
				_connection = null;
				// The provider's message is carried into the project-file error text, but the
				// caught exception object is not attached.
				throw new Exception(string.Format(D2HConst.ErrorReadingD2HFile, exc.Message));
			}

			// Created only after the open succeeded. Dispose checks it for null because the
			// failure path above runs before this line.
			_cmdIdentity = _connection.CreateCommand();
			_cmdIdentity.CommandText = "SELECT @@IDENTITY";

			// Each table is built from an ordered FieldDef list. That order fixes the SELECT
			// column order in FillTable and the parameter order in SaveChanges. Every table, this
			// one included, has a timestamp field.
			FilesTable tblFiles = new FilesTable(
				TableName.Files, this,
				new FieldDef[]
					{
						new FieldDef("id", true),               //id
						new FieldDef("name", FieldType.String),
						new FieldDef("type", FieldType.Short),
						new FieldDef("dirty", FieldType.Bool, ~0),
						new FieldDef("split", FieldType.Bool),
						new FieldDef("order", FieldType.Integer),
						new FieldDef("hh_split", FieldType.Short),
						new FieldDef("hh_textpopup", FieldType.Bool),
						new FieldDef("singletopic", FieldType.Bool),
						new FieldDef("style", FieldType.Integer),
						new FieldDef("title", FieldType.String),
						new FieldDef("topic", FieldType.Integer),
						new FieldDef("basename", FieldType.String),
						new FieldDef("level", FieldType.Integer),
						new FieldDef("editor", FieldType.String, string.Empty),
						new FieldDef("valid", FieldType.Bool, ~0),
						new FieldDef("haspagerefs", FieldType.Bool, 0),             //haspagerefs
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp),
						new FieldDef("plugin", FieldType.String)
					});
			// Only Files is read with an ORDER BY, on its order column; every other table is
			// filled in whatever order the database returns rows.
			_tables.Add(tblFiles);
			FillTable(tblFiles, "order");

			Table tblTopics = new Table(
				TableName.Topics, this,
				new FieldDef[]
					{
						new FieldDef("id", true),  //id
						new FieldDef("title", FieldType.String),
						new FieldDef("file", FieldType.Integer),
						new FieldDef("style", FieldType.Integer),
						new FieldDef("order", FieldType.Integer),
						new FieldDef("autojump", FieldType.Bool),
						new FieldDef("autokeyword", FieldType.Bool),
						new FieldDef("contentsonly", FieldType.Bool),
						new FieldDef("parent", FieldType.Integer),
						new FieldDef("docstyle", FieldType.Integer),
						new FieldDef("asciiname", FieldType.String),
						new FieldDef("asciinameauto", FieldType.Bool),
						new FieldDef("autoid", FieldType.Integer),
						new FieldDef("xmlid", FieldType.String),
						new FieldDef("xmlseparation", FieldType.Short),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblTopics);
			FillTable(tblTopics);

			Table tblScripts = new Table(
				TableName.Scripts, this,
				new FieldDef[]
					{
						new FieldDef("id", true), //id
						new FieldDef("name", FieldType.String),
						new FieldDef("script", FieldType.Integer),
						new FieldDef("private", FieldType.Bool),
						new FieldDef("suppressdefault", FieldType.Bool),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblScripts);
			FillTable(tblScripts);

			Table tblWindows = new Table(
				TableName.Windows, this,
				new FieldDef[]
					{
						new FieldDef("id", true), //id
						new FieldDef("name", FieldType.String),
						new FieldDef("wh_caption", FieldType.String),
						new FieldDef("wh_left", FieldType.Short),
						new FieldDef("wh_top", FieldType.Short),
						new FieldDef("wh_width", FieldType.Short),
						new FieldDef("wh_height", FieldType.Short),
						new FieldDef("wh_colortopic", FieldType.Integer),
						new FieldDef("wh_colortitle", FieldType.Integer),
						new FieldDef("wh_buttons", FieldType.Integer),
						new FieldDef("wh_state", FieldType.Short),
						new FieldDef("hh_caption", FieldType.String),
						new FieldDef("hh_left", FieldType.Short),
						new FieldDef("hh_top", FieldType.Short),
						new FieldDef("hh_width", FieldType.Short),
						new FieldDef("hh_height", FieldType.Short),
						new FieldDef("hh_buttons", FieldType.Integer),
						new FieldDef("hh_state", FieldType.Integer),
						new FieldDef("hh_tab", FieldType.Short),
						new FieldDef("hh_style", FieldType.Integer),
						new FieldDef("hh_exstyle", FieldType.Integer),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblWindows);
			FillTable(tblWindows);

			Table tblStyles = new Table(
				TableName.Styles, this,
				new FieldDef[]
					{
						new FieldDef("id", true),  //id
						new FieldDef("name", FieldType.String),
						new FieldDef("level", FieldType.Short),
						new FieldDef("autokeyword", FieldType.Bool),
						new FieldDef("autojump", FieldType.Bool),
						new FieldDef("autobrowse", FieldType.Bool),
						new FieldDef("autobuttons", FieldType.Bool),
						new FieldDef("autonext", FieldType.Bool),
						new FieldDef("autoindex", FieldType.Bool),
						new FieldDef("contentsonly", FieldType.Bool),
						new FieldDef("script", FieldType.Integer),
						new FieldDef("window", FieldType.Integer),
						new FieldDef("pageref", FieldType.Bool),
						new FieldDef("replacement", FieldType.String),
						new FieldDef("untitled", FieldType.Bool),
						new FieldDef("private", FieldType.Bool),
						new FieldDef("midtopic", FieldType.Bool),
						new FieldDef("nonscrolling", FieldType.Bool),
						new FieldDef("explicit", FieldType.Bool),
						new FieldDef("popup", FieldType.Bool),
						new FieldDef("automap", FieldType.Bool),
						new FieldDef("multilink", FieldType.Bool),
						new FieldDef("affectsappearance", FieldType.Bool),
						new FieldDef("hidden", FieldType.Bool),
						new FieldDef("behavior", FieldType.Short),
						new FieldDef("htmlname", FieldType.String),
						new FieldDef("condition", FieldType.String),
						new FieldDef("builtin", FieldType.Integer),
						new FieldDef("suppressemptytopics", FieldType.Bool),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblStyles);
			FillTable(tblStyles);

			Table tblAttributes = new Table(
				TableName.Attributes, this,
				new FieldDef[]
					{
						new FieldDef("id", true),   //id
						new FieldDef("name", FieldType.String),
						new FieldDef("value", FieldType.String),
						new FieldDef("style", FieldType.Integer),
						new FieldDef("script", FieldType.Integer),
						new FieldDef("number", FieldType.Integer),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblAttributes);
			FillTable(tblAttributes);

			Table tblGroups = new Table(
				TableName.Groups, this,
				new FieldDef[]
					{
						new FieldDef("id", true),   //id
						new FieldDef("name", FieldType.String),
						new FieldDef("style", FieldType.Integer),
						new FieldDef("script", FieldType.Integer),
						new FieldDef("auto", FieldType.Bool),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblGroups);
			FillTable(tblGroups);

			KeywordsTable tblKeywords = new KeywordsTable(
				TableName.Keywords, this,
				new FieldDef[]
					{
						new FieldDef("id", true),    //id
						new FieldDef("name", FieldType.String),
						new FieldDef("parent", FieldType.Integer),
						new FieldDef("style", FieldType.Integer),
						new FieldDef("script", FieldType.Integer),
						new FieldDef("auto", FieldType.Bool),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblKeywords);
			FillTable(tblKeywords);

			Table tblAssoc = new Table(
				TableName.Assoc, this,
				new FieldDef[]
					{
						new FieldDef("id", true),   //id
						new FieldDef("topic", FieldType.Integer),
						new FieldDef("group", FieldType.Integer),
						new FieldDef("type", FieldType.Short),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblAssoc);
			FillTable(tblAssoc);

			Table tblIndex = new Table(
				TableName.Index, this,
				new FieldDef[]
					{
						new FieldDef("id", true),   //id
						new FieldDef("topic", FieldType.Integer),
						new FieldDef("keyword", FieldType.Integer),
						new FieldDef("type", FieldType.Short),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblIndex);
			FillTable(tblIndex);

			Table tblJumps = new Table(
				TableName.Jumps, this,
				new FieldDef[]
					{
						new FieldDef("id", true),   //id
						new FieldDef("name", FieldType.String),
						new FieldDef("style", FieldType.Integer),
						new FieldDef("script", FieldType.Integer),
						new FieldDef("topic", FieldType.Integer),
						new FieldDef("auto", FieldType.Bool),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblJumps);
			FillTable(tblJumps);

			// Map has no auto-number field, so SaveChanges builds no UPDATE or DELETE for it and
			// only its new rows are ever written.
			Table tblMap = new Table(
				TableName.Map, this,
				new FieldDef[]
					{
						new FieldDef("topic", FieldType.Integer),
						new FieldDef("value", FieldType.Integer),
						new FieldDef("auto", FieldType.Bool),
						new FieldDef("custom", FieldType.Bool),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblMap);
			FillTable(tblMap);

			Table tblRelated = new Table(
				TableName.Related, this,
				new FieldDef[]
					{
						new FieldDef("id", true),   //id
						new FieldDef("topic", FieldType.Integer),
						new FieldDef("jump", FieldType.Integer),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblRelated);
			FillTable(tblRelated);

			Table tblTargets = new Table(
				TableName.Targets, this,
				new FieldDef[]
					{
						new FieldDef("id", true),   //id
						new FieldDef("name", FieldType.String),
						new FieldDef("type", FieldType.Short),
						new FieldDef("dir", FieldType.String),
						new FieldDef("dirty", FieldType.Bool),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblTargets);
			FillTable(tblTargets);

			Table tblAttrmap = new Table(
				TableName.Attrmap, this,
				new FieldDef[]
					{
						new FieldDef("id", true),   //id
						new FieldDef("topic", FieldType.Integer),
						new FieldDef("attribute", FieldType.Integer),
						new FieldDef("target", FieldType.Integer),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblAttrmap);
			FillTable(tblAttrmap);

			TocTable tblToc = new TocTable(
				TableName.Toc, this,
				new FieldDef[]
					{
						new FieldDef("id", true),   //id
						new FieldDef("topic", FieldType.Integer),
						new FieldDef("parent", FieldType.Integer),
						new FieldDef("previous", FieldType.Integer),
						new FieldDef("alias", FieldType.String),
						new FieldDef("book", FieldType.Bool),
						new FieldDef("target", FieldType.Integer),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblToc);
			FillTable(tblToc);

			// Extender's auto-number key is pkid. Its id column is an ordinary integer pointing at
			// a row in the table named by its table column, which GetExtenderObjectName follows.
			Table tblExtender = new Table(
				TableName.Extender, this,
				new FieldDef[]
					{
						new FieldDef("pkid", true),   //pkid
						new FieldDef("id", FieldType.Integer),
						new FieldDef("table", FieldType.String),
						new FieldDef("name", FieldType.String),
						new FieldDef("value", FieldType.String),
						new FieldDef("number", FieldType.Integer),
						new FieldDef("target", FieldType.Integer),
						new FieldDef("auto", FieldType.Bool),
						new FieldDef("timestamp", FieldType.Integer, null, dontWriteTimeStamp)
					});
			_tables.Add(tblExtender);
			FillTable(tblExtender);

			//
			// build the relations
			//

			_relations.Add(new Relation(TableName.Files, TableName.Styles, this, remoteDb, "style", false, -1, false, "style"));
			// Each entry names the referencing table, the referenced table, both databases and the
			// foreign key column, and ends with a text label for the link.
			// CheckIntegrityConstraints and the two fixup methods select entries from this list by
			// ForeignTable and Required.
			_relations.Add(new Relation(TableName.Files, TableName.Topics, this, remoteDb, "topic", false, 0, false, "topic"));
			_relations.Add(new Relation(TableName.Topics, TableName.Files, this, remoteDb, "file", true, 0, false, "document"));
			_relations.Add(new Relation(TableName.Topics, TableName.Styles, this, remoteDb, "style", true, -1, false, "style"));
			_relations.Add(new Relation(TableName.Topics, TableName.Topics, this, remoteDb, "parent", false, 0, false, "parent"));
			_relations.Add(new Relation(TableName.Topics, TableName.Styles, this, remoteDb, "docstyle", false, 0, false, "style"));
			_relations.Add(new Relation(TableName.Styles, TableName.Scripts, this, remoteDb, "script", false, 0, false, "script"));
			_relations.Add(new Relation(TableName.Styles, TableName.Windows, this, remoteDb, "window", false, 0, false, "window"));
			_relations.Add(new Relation(TableName.Attributes, TableName.Styles, this, remoteDb, "style", false, 0, false, "style"));
			_relations.Add(new Relation(TableName.Attributes, TableName.Scripts, this, remoteDb, "script", false, 0, false, "script"));
			_relations.Add(new Relation(TableName.Groups, TableName.Styles, this, remoteDb, "style", false, 0, false, "style"));
			_relations.Add(new Relation(TableName.Groups, TableName.Scripts, this, remoteDb, "script", false, 0, false, "script"));
			_relations.Add(new Relation(TableName.Keywords, TableName.Keywords, this, remoteDb, "parent", false, 0, false, "parent"));
			_relations.Add(new Relation(TableName.Keywords, TableName.Styles, this, remoteDb, "style", false, 0, false, "style"));
			_relations.Add(new Relation(TableName.Keywords, TableName.Scripts, this, remoteDb, "script", false, 0, false, "script"));
			_relations.Add(new Relation(TableName.Assoc, TableName.Topics, this, remoteDb, "topic", true, 0, true, "topic"));
			_relations.Add(new Relation(TableName.Assoc, TableName.Groups, this, remoteDb, "group", true, 0, true, "group"));
			_relations.Add(new Relation(TableName.Index, TableName.Topics, this, remoteDb, "topic", true, 0, true, "topic"));
			_relations.Add(new Relation(TableName.Index, TableName.Keywords, this, remoteDb, "keyword", true, 0, true, "keyword"));
			_relations.Add(new Relation(TableName.Jumps, TableName.Topics, this, remoteDb, "topic", true, 0, true, "topic"));
			_relations.Add(new Relation(TableName.Jumps, TableName.Styles, this, remoteDb, "style", false, 0, false, "style"));
			_relations.Add(new Relation(TableName.Jumps, TableName.Scripts, this, remoteDb, "script", false, 0, false, "script"));
			_relations.Add(new Relation(TableName.Map, TableName.Topics, this, remoteDb, "topic", true, 0, true, "topic"));
			_relations.Add(new Relation(TableName.Related, TableName.Topics, this, remoteDb, "topic", true, 0, true, "topic"));
			_relations.Add(new Relation(TableName.Related, TableName.Topics, this, remoteDb, "jump", true, 0, true, "related topic"));
			_relations.Add(new Relation(TableName.Attrmap, TableName.Attributes, this, remoteDb, "attribute", true, 0, true, "attribute"));
			_relations.Add(new Relation(TableName.Attrmap, TableName.Targets, this, remoteDb, "target", true, 0, true, "target"));
			_relations.Add(new Relation(TableName.Attrmap, TableName.Topics, this, remoteDb, "topic", true, 0, true, "topic"));
			_relations.Add(new Relation(TableName.Toc, TableName.Targets, this, remoteDb, "target", false, 0, false, "target", false, true));
			_relations.Add(new Relation(TableName.Toc, TableName.Toc, this, remoteDb, "parent", false, 0, false, "parent", false, true));
			_relations.Add(new Relation(TableName.Toc, TableName.Toc, this, remoteDb, "previous", false, 0, false, "previous sibling", true, false));
			_relations.Add(new Relation(TableName.Toc, TableName.Topics, this, remoteDb, "topic", false, 0, false, "topic"));
			_relations.Add(new Relation(TableName.Extender, TableName.Targets, this, remoteDb, "target", true, 0, false, "target"));
			// Both Extender entries reference TableName.Unknown because the referenced table is
			// given per row by the table column.
			_relations.Add(new Relation(TableName.Extender, TableName.Unknown, this, remoteDb, "id", true, -1, false, "property value"));
			_relations.Add(new Relation(TableName.Extender, TableName.Unknown, this, remoteDb, "number", true, 0, false, "property value"));
		}
		#endregion

		#region ** IDisposable interface

		/// <summary>
		/// Disposes the identity command, then closes and disposes the connection and clears the
		/// field, so Connection returns null afterwards.
		/// </summary>
		public void Dispose()
		{
			if (_cmdIdentity != null)
				_cmdIdentity.Dispose();
			if (_connection != null)
			{
				_connection.Close();
				_connection.Dispose();
			}
			_connection = null;
		}

		#endregion

		#region ** internals

		internal void FillTable(Table table)
		{
			FillTable(table, string.Empty, false);
		}
		internal void FillTable(Table table, string orderByFieldName)
		{
			FillTable(table, orderByFieldName, false);
		}
		/// <summary>
		/// Builds one SELECT that lists the table's fields in FieldDefs order, so reader column i
		/// lines up with FieldDefs[i] for GetValues. For example, fields id and name with newRows
		/// true produce SELECT [id], [name] FROM [table] WHERE [timestamp] &gt; 0.
		/// </summary>
		internal void FillTable(Table table, string orderByFieldName, bool newRows)
		{
			OleDbCommand cmdTable = null;
			OleDbDataReader rdr = null;

			try
			{
				// The command and reader are released in the finally block whether the read
				// succeeds or throws.
				cmdTable = _connection.CreateCommand();
				string selectedFields = string.Empty;

				foreach (FieldDef head in table.FieldDefs)
					selectedFields += (selectedFields.Length == 0 ? string.Empty : ", ") + "[" + head.Name + "]";

				string s = "SELECT " + selectedFields + " FROM [" + table.Name + "]";

				if (newRows)
				{
					// Rows whose timestamp is NULL or not positive are skipped, so only rows
					// stamped with a positive value load.
					s += " WHERE [timestamp] > 0";
				}

				if (orderByFieldName.Length != 0)
					s += " ORDER BY [" + orderByFieldName + "]";

				cmdTable.CommandText = s;

				// One buffer is reused for every row; each row's values go to AddRow right after
				// they are read.
				object[] valRow = new object[table.FieldDefs.Length];
				rdr = cmdTable.ExecuteReader();
				{
					while (rdr.Read())
					{
						rdr.GetValues(valRow);

						for (int i = 0; i < table.FieldDefs.Length; ++i)
						{
							FieldDef fd = table.FieldDefs[i];
							// A field with a ConstValue ignores the stored column and always loads
							// that value.
							if (fd.ConstValue != null)
								valRow[i] = fd.ConstValue;
						}

						table.AddRow(valRow);
					}
				}
			}
			catch (ThreadAbortException) { throw; }
			catch (Exception exc)
			{
				// Any read failure is rethrown with the table and file names added.
				throw new Exception(string.Format(Const.ErrorReadingTable, table.Name, _fileName, exc.Message));
			}
			finally
			{
				if (rdr != null)
					rdr.Close();

				if (cmdTable != null)
					cmdTable.Dispose();
			}
		}
		/// <summary>
		/// Linear search by enum name. Returns null when no loaded table matches, for example
		/// TableName.Unknown, which no table uses.
		/// </summary>
		internal Table GetTable(TableName tableName)
		{
			foreach (Table t in _tables)
				if (t.Name == tableName)
					return t;

			return null;
		}
		/// <summary>
		/// Forwards to every table in load order.
		/// </summary>
		internal void ResetRows()
		{
			foreach (Table t in _tables)
				t.ResetRows();
		}
		/// <summary>
		/// Forwards to every table in load order.
		/// </summary>
		internal void PrepareRows()
		{
			foreach (Table t in _tables)
				t.PrepareRows();
		}

		/// <summary>
		/// For each table, and each relation whose referencing side is that table, checks only the
		/// rows GetNewRows reports. Rows that list the relation in SkipRelations are skipped.
		/// Returns true if any single check reports a change, and every check still runs after the
		/// first true.
		/// </summary>
		internal bool CheckIntegrityConstraints(MergeConflicts conflicts)
		{
			bool fSomethingFixed = false;

			foreach (Table ft in _tables)
			{
				// find relevant relations: the tables will reference other tables through the relation
				foreach (Relation rel in _relations)
				{
					if (rel.ForeignTable == ft)
					{
						foreach (int rowIndex in ft.GetNewRows())
						{
							// GetNewRows yields row indexes, so each is turned back into its Row
							// through the table indexer.
							Row foreignRow = ft[rowIndex];
							if (foreignRow.SkipRelations != null && foreignRow.SkipRelations.Contains(rel))
								continue;

							if (rel.CheckIntegrityConstraint(foreignRow, conflicts))
								fSomethingFixed = true;
						}
					}
				}
			}

			return fSomethingFixed;
		}

		/// <summary>
		/// Applies only relations marked Required whose referencing table is the given one.
		/// SaveChanges calls it once per table, just before writing that table.
		/// </summary>
		internal bool FixupRequiredForeignKeys(Table table)
		{
			bool fSomethingFixed = false;
			foreach (Relation rel in _relations)
			{
				if (rel.Required)
				{
					if (rel.ForeignTable == table)
					{
						if (table.FixupForeignKeys(rel))
							fSomethingFixed = true;
					}
				}
			}
			return fSomethingFixed;
		}
		/// <summary>
		/// Covers the non-required relations across all tables. A true result makes SaveChanges run
		/// a second write pass.
		/// </summary>
		internal bool FixupOptionalForeignKeys()
		{
			bool fSomethingFixed = false;
			foreach (Table ft in _tables)
			{
				foreach (Relation rel in _relations)
				{
					if (!rel.Required)
						if (rel.ForeignTable == ft)
							if (ft.FixupForeignKeys(rel))
								fSomethingFixed = true;
				}
			}
			return fSomethingFixed;
		}

		internal void SaveChanges(ProjectDb localDb)
		{
			SaveChanges(localDb, false);
		}
		/// <summary>
		/// Writes every table's changed rows through this instance's connection, while foreign key
		/// fixups run on localDb. The first pass fixes required keys table by table just before
		/// each write. After all tables, optional keys are fixed, and if anything changed the whole
		/// save runs once more with secondPass true, which skips the required fixups and cannot
		/// recurse again.
		/// </summary>
		private void SaveChanges(ProjectDb localDb, bool secondPass)
		{
			// distribute new values for all default fields
			foreach (Table t in _tables)
				t.BeforeSave();

			foreach (Table ft in _tables)
			{
				// before storing changes, apply same foreign key relations as in the remote database
				if (!secondPass)
				{
					// The local table is found by the same name, so localDb's matching table is
					// fixed up before this table's rows are written.
					Table lt = localDb.GetTable(ft.Name);
					localDb.FixupRequiredForeignKeys(lt);
				}

				string tn = "[" + Table.NameString(ft.Name) + "]";

				// ------------------------------ //

				// build fields strings

				string fields = string.Empty;
				string qmarks = string.Empty;
				string assigns = string.Empty;
				ArrayList paramNames = new ArrayList();

				// Stays -1 for tables without an auto-number field, such as Map; those get no
				// UPDATE or DELETE command.
				int autoIncIndex = -1;
				for (int i = 0; i < ft.FieldDefs.Length; ++i)
				{
					FieldDef fd = ft.FieldDefs[i];
					// The auto-number field never appears in the INSERT or SET lists because the
					// database assigns it, and DontWrite fields are left out of both as well.
					if (fd.Autoincrement)
						autoIncIndex = i;
					else if (!fd.DontWrite)
					{
						// build fields list for insert and update
						if (fields.Length != 0)
						{
							fields += ", ";
							qmarks += ", ";
							assigns += ", ";
						}

						fields += "[" + fd.Name + "]";
						qmarks += "@" + fd.Name;
						// paramNames mirrors the placeholder order exactly, because OleDb binds
						// parameters by position, not by name.
						paramNames.Add("@" + fd.Name);
						assigns += "[" + fd.Name + "] = @" + fd.Name;
					}
				}

				// Empty when the table has no auto-number field; the length checks below rely on
				// this.
				string idFieldName = autoIncIndex == -1 ? string.Empty : ft.FieldDefs[autoIncIndex].Name;

				OleDbCommand cmdInsert = _connection.CreateCommand();
				cmdInsert.CommandText = "INSERT INTO " + tn + " (" + fields + ") VALUES (" + qmarks + ")";
				// For fields id (auto-number), name and type this gives INSERT INTO [t] ([name],
				// [type]) VALUES (@name, @type) with parameters @name and @type in that order.
				CreateCommandParameters(cmdInsert, (string[])paramNames.ToArray(typeof(string)));

				OleDbCommand cmdDelete = null;
				if (idFieldName.Length != 0)
				{
					cmdDelete = _connection.CreateCommand();
					cmdDelete.CommandText = "DELETE FROM " + tn + " WHERE [" + idFieldName + "] = @" + idFieldName;
					CreateCommandParameters(cmdDelete, new string[] { "@" + idFieldName });
				}

				OleDbCommand cmdUpdate = null;
				if (idFieldName.Length != 0)
				{
					cmdUpdate = _connection.CreateCommand();
					cmdUpdate.CommandText = "UPDATE " + tn + " SET " + assigns + " WHERE [" + idFieldName + "] = @" + idFieldName;
					CreateCommandParameters(cmdUpdate, (string[])paramNames.ToArray(typeof(string)));
					// The WHERE placeholder follows every SET placeholder in the UPDATE text, so
					// positional binding needs the id parameter after all of them.
					CreateCommandParameter(cmdUpdate, "@" + idFieldName); // put it in the last position here
				}

				// enumerate rows and clear changed flags after commit.
				for (int rowIndex = 0; rowIndex < ft.RowCount; ++rowIndex)
				{
					// Every row is visited; SaveRowChanges decides from RowState whether anything
					// is written.
					Row row = ft[rowIndex];
					SaveRowChanges(row, cmdInsert, cmdDelete, cmdUpdate, idFieldName);
				}

				// Commands are rebuilt for each table because each table has its own column list.
				cmdInsert.Dispose();
				if (cmdDelete != null)
					cmdDelete.Dispose();
				if (cmdUpdate != null)
					cmdUpdate.Dispose();
			}

			// Only the first pass asks for optional fixups. The second pass writes whatever rows
			// are not Unmodified at that point.
			if (!secondPass && localDb.FixupOptionalForeignKeys())
			{
				SaveChanges(localDb, true);
			}
		}

		/// <summary>
		/// Without an id field a Modified or Deleted row cannot be addressed, so it is left
		/// untouched and keeps its state. Only New rows are written for such tables.
		/// </summary>
		private void SaveRowChanges(Row row, OleDbCommand cmdInsert, OleDbCommand cmdDelete, OleDbCommand cmdUpdate, string idFieldName)
		{
			if ((row.RowState == RowState.Modified ||
				row.RowState == RowState.Deleted) && idFieldName.Length == 0)
				return;

			FieldDef idFieldDef = null;
			if (idFieldName.Length != 0)
				idFieldDef = row.Table.GetField(idFieldName);

			try
			{
				switch (row.RowState)
				{
					case RowState.Unmodified:
						// nothing to do here
						return;

					case RowState.Deleted:
						if (cmdDelete == null)
							// do not implement delete for history tables
							return;

						// The DELETE has a single parameter, the row's id value.
						cmdDelete.Parameters[0].Value = row.Values[idFieldDef.Ordinal];
						cmdDelete.ExecuteNonQuery();
						break;

					case RowState.New:
						SetCommandParams(row, cmdInsert);
						cmdInsert.ExecuteNonQuery();
						break;

					case RowState.Modified:
						SetCommandParams(row, cmdUpdate);
						// The SET values were already filled by SetCommandParams; this fills the
						// trailing WHERE parameter with the row's id.
						cmdUpdate.Parameters["@" + idFieldName].Value = row.Values[idFieldDef.Ordinal];
						cmdUpdate.ExecuteNonQuery();
						break;
				}

				// After an INSERT into a table with an auto-number key, @@IDENTITY on the same
				// connection returns the key just generated, for example 42. The in-memory row
				// takes that value so later references use it.
				if (row.RowState == RowState.New && idFieldDef != null)
				{
					// refresh automatic key and set it in memory
					int i = (int)_cmdIdentity.ExecuteScalar();
					row.SetValue(idFieldDef, i);
				}
			}
			catch (ThreadAbortException) { throw; }
			catch (Exception)
			{
				throw;
			}

			// Runs only after a write that raised no exception, so a failed row keeps its changed
			// state.
			row.ChangesSaved();
		}

		/// <summary>
		/// Fills every parameter whose name matches a field. Fields without a parameter, such as
		/// the auto-number or DontWrite fields, are skipped because IndexOf returns -1.
		/// </summary>
		private void SetCommandParams(Row row, OleDbCommand cmd)
		{
			foreach (FieldDef fd in row.Table.FieldDefs)
			{
				int paramIndex = cmd.Parameters.IndexOf("@" + fd.Name);
				if (paramIndex != -1)
					cmd.Parameters[paramIndex].Value = row.Values[fd.Ordinal];
			}
		}

		private void CreateCommandParameters(OleDbCommand command, string[] paramArray)
		{
			// Clears first so the command ends up with exactly the listed parameters, in that
			// order.
			command.Parameters.Clear();
			foreach (string p in paramArray)
				CreateCommandParameter(command, p);
		}
		private void CreateCommandParameter(OleDbCommand command, string paramName)
		{
			CreateCommandParameter(command, paramName, null);
		}

		private void CreateCommandParameter(OleDbCommand command, string paramName, object paramValue)
		{
			OleDbParameter param = command.CreateParameter();
			param.ParameterName = paramName;
			// A null value leaves the parameter's Value unset until it is filled before execution.
			if (paramValue != null)
				param.Value = paramValue;
			command.Parameters.Add(param);
		}

		/// <summary>
		/// Joins the object prefix for the row's table column with the property name. Prefix P and
		/// name N give P.N, and an empty prefix gives just N.
		/// </summary>
		internal static string GetExtenderPropertyName(Row row)
		{
			// find the owning row in the correct table
			string tn = row.GetString("table");
			TableName tableName = Table.StringToTableName(tn);
			string tableShortName = Table.TableNameToObjectName(tableName);
			if (tableShortName.Length != 0)
				tableShortName += ".";
			tableShortName += row.GetString("name");

			return tableShortName;
		}
		/// <summary>
		/// Follows the Extender row's id into the table named by its table column and names that
		/// row. A missing row gives an empty string.
		/// </summary>
		internal string GetExtenderObjectName(Row row)
		{
			// find the owning row in the correct table
			int id = row.GetInteger("id");
			string tn = row.GetString("table");
			TableName tableName = Table.StringToTableName(tn);
			Table table = GetTable(tableName);
			Row otherRow = table.GetRowById(id);
			if (otherRow == null)
				return string.Empty;

			return GetObjectName(otherRow, string.Empty);
		}

		/// <summary>
		/// Tables with one identifying column return it directly, Attributes returns name:value,
		/// and Keywords returns its path. Link tables are described as two names placed into fmt,
		/// which defaults to {0} - {1}, and each name is found by calling this method on the
		/// referenced row. For example, an Index row whose topic is titled Intro and whose keyword
		/// path is Setup gives Intro - Setup.
		/// </summary>
		internal string GetObjectName(Row row, string fmt)
		{
			string tn = string.Empty;
			switch (row.Table.Name)
			{
				case TableName.Attributes:
					return row.GetString("name") + ":" + row.GetString("value");

				case TableName.Files:
				case TableName.Groups:
				case TableName.Jumps:
				case TableName.Scripts:
				case TableName.Styles:
				case TableName.Targets:
					tn  = "name";
					break;
				case TableName.Keywords:
					return KeywordsTable.GetKeywordPath(this, row);

				case TableName.Topics:
					tn = "title";
					break;

				case TableName.Windows:
					tn = "name";
					break;
			}

			if (tn.Length != 0)
				return row.GetString(tn);

			if (fmt.Length == 0)
				fmt = "{0} - {1}";

			Table otherTable = null;
			string tableFieldName = string.Empty;
			Table groupTable = null;
			string groupFieldName = string.Empty;
			string name1 = string.Empty;
			string name2 = string.Empty;

			switch (row.Table.Name)
			{
				case TableName.Toc:
					{
						TocTable toc = GetTable(TableName.Toc) as TocTable;
						return toc.GetTOCPath(row);
					}

				case TableName.Index:
					otherTable = GetTable(TableName.Topics);
					tableFieldName = "topic";
					groupTable = GetTable(TableName.Keywords);
					groupFieldName = "keyword";
					break;

				case TableName.Assoc:
					otherTable = GetTable(TableName.Topics);
					tableFieldName = "topic";
					groupTable = GetTable(TableName.Groups);
					groupFieldName = "group";
					break;

				case TableName.Related:
					otherTable = GetTable(TableName.Topics);
					tableFieldName = "topic";
					groupTable = GetTable(TableName.Topics);
					groupFieldName = "jump";
					break;

				// An Attrmap row with a non-zero topic is named against that topic; with topic 0
				// it is named against its target instead.
				case TableName.Attrmap:
					if (row.GetInteger("topic") != 0)
					{
						otherTable = GetTable(TableName.Attributes);
						tableFieldName = "attribute";
						groupTable = GetTable(TableName.Topics);
						groupFieldName = "topic";
					}
					else
					{
						otherTable = GetTable(TableName.Attributes);
						tableFieldName = "attribute";
						groupTable = GetTable(TableName.Targets);
						groupFieldName = "target";
					}
					break;

				case TableName.Map:
					otherTable = GetTable(TableName.Topics);
					tableFieldName = "topic";
					groupTable = null;
					groupFieldName = string.Empty;
					// Map has no second referenced row, so its numeric value fills the second
					// slot, giving for example Intro - 1001.
					name2 = row.GetInteger("value").ToString();
					break;
			}

			// Tables matched by neither switch, such as Extender, reach this line and get an empty
			// name.
			if (otherTable == null || tableFieldName.Length == 0)
				return string.Empty;

			int id1 = row.GetInteger(tableFieldName);
			Row otherRow = otherTable.GetRowById(id1);
			// An id with no matching row leaves that part empty, so the result can be just the
			// separator and one name, for example " - Setup".
			if (otherRow != null)
				name1 = GetObjectName(otherRow, string.Empty);

			if (groupTable != null && groupFieldName.Length != 0)
			{
				int id2 = row.GetInteger(groupFieldName);
				Row groupRow = groupTable.GetRowById(id2);
				if (groupRow != null)
					name2 = GetObjectName(groupRow, string.Empty);
			}

			return string.Format(fmt, name1, name2);
		}

		#endregion

		#region ** internals - properties

		/// <summary>
		/// True as soon as any table reports new rows.
		/// </summary>
		internal bool HasNewRows()
		{
			foreach (Table t in _tables)
				if (t.HasNewRows)
					return true;

			return false;
		}
		/// <summary>
		/// Clears timestamps in memory and then in the file, table by table. Every table defines a
		/// timestamp field, so GetField finds one for each.
		/// </summary>
		internal void ClearTimeStampField()
		{
			foreach (Table t in _tables)
			{
				t.ClearTimeStampField();
				FieldDef fd = t.GetField("timestamp");

				// commit changes to local database
				OleDbCommand cmdClearTS = _connection.CreateCommand();
				// The IS NOT NULL filter limits the UPDATE to rows that still hold a value.
				cmdClearTS.CommandText = string.Format("UPDATE [{0}] SET [{1}]=NULL WHERE [{1}] IS NOT NULL",
					t.Name, fd.Name);
				cmdClearTS.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Matches by reference on all three members; returns null if no relation fits.
		/// </summary>
		internal Relation GetRelation(Table foreignTable, Table primaryTable, FieldDef foreignKeyField)
		{
			foreach (Relation rel in _relations)
				if (rel.ForeignTable == foreignTable && rel.PrimaryTable == primaryTable && rel.ForeignKeyField == foreignKeyField)
					return rel;

			return null;
		}

		#endregion

		#region ** public properties

		internal OleDbConnection Connection
		{
			get { return _connection; }
		}
		internal ArrayList Relations
		{
			get { return _relations; }
		}
		internal bool NullifyForeignKeys
		{
			get { return _nullifyForeignKeys; }
			set { _nullifyForeignKeys = value; }
		}
		#endregion

		#region ** public - source documents

		/// <summary>
		/// Returns five lists, indexed 0 html, 1 word, 2 xml, 3 css and 4 media. Html, Word and Xml
		/// fill only their own slot in one pass, while Mixed loops three times to fill slots 0, 1
		/// and 2. Each of those slots reads the Extender row with table project and the chosen
		/// setting name, falling back to a default folder name.
		/// </summary>
		internal ArrayList[] GetSourceDirs(DocumentType type)
		{
			LogManager tl = D2HMultiAuthor.Logger;

			tl.BeginWrite(this, string.Format("GetSourceDirs(DocumentType = {0})", type));

			Table tbl = GetTable(TableName.Extender);
			string[] names = new string[] { "table", "name" };
			string[] values = new string[] { "project", "DocumentType" };

			// DetectDocumentType
			if (type == DocumentType.Auto)
			{
				tl.BeginWrite("DetectDocumentType");
				// Auto is resolved before the loop: Mixed when IsEnterprise is true, otherwise
				// Html.
				type = D2HMultiAuthor.IsEnterprise ? DocumentType.Mixed : DocumentType.Html;
				tl.WriteString("Document Type = {0}", type);
				tl.EndWrite();
			}

			// html, word, xml, css, media
			ArrayList[] folders = new ArrayList[5];

			int mixedPass = 1;
			string defVal = string.Empty;
			int listIndex = 0;

			tl.BeginWrite("Source folders");
			// A mixedPass of 0 ends the loop. The single types set it to 0 on their only pass;
			// Mixed counts 1, 2 and 3, then sets it to 0.
			while (mixedPass != 0)
			{
				// how to configure
				switch (type)
				{
					case DocumentType.Html:
						values[1] = "DocumentSourceFolder";
						mixedPass = 0;
						defVal = "Documents";
						listIndex = 0;
						break;
					case DocumentType.Word:
						values[1] = "DocumentSourceFolder";
						mixedPass = 0;
						listIndex = 1;
						defVal = "Documents";
						break;
					case DocumentType.Xml:
						values[1] = "XMLSourceFolder";
						mixedPass = 0;
						listIndex = 2;
                        defVal = "XMLDocuments";
						break;
					case DocumentType.Mixed:
						if (mixedPass == 1)
						{
							values[1] = "DocumentSourceFolder";
                            defVal = "Documents";
							listIndex = 0;
						}
						else if (mixedPass == 2)
						{
							// Slot 1 reads the same DocumentSourceFolder setting as slot 0, so in
							// Mixed mode both lists come out equal.
							values[1] = "DocumentSourceFolder";
                            defVal = "Documents";
							listIndex = 1;
						}
						else if (mixedPass == 3)
						{
							values[1] = "XMLSourceFolder";
                            defVal = "XMLDocuments";
							listIndex = 2;
						}

						if (mixedPass == 3)
							mixedPass = 0;
						else
							mixedPass++;

						break;
				}

				// The lookup uses the parallel names and values arrays: table equals project and
				// name equals the setting chosen above.
				Row r = tbl.GetRowByFieldValue(names, values);
				string val = r != null ? r.GetString("value") : defVal;

				folders[listIndex] = new ArrayList();
				tl.WriteString(val);
				// Multiple folders are separated by semicolons, so Docs;Extra gives Docs and
				// Extra. Without a matching row, the single default name is used.
				folders[listIndex].AddRange(val.Split(';'));
			}

			// css and media
			folders[3] = new ArrayList();
			// The CSS and media folders are fixed names, not read from the project.
			folders[3].Add("CSSFiles");
			folders[4] = new ArrayList();
			folders[4].Add("Media");
			tl.EndWrite();

			// Closes the outer log block opened at the start, after the inner Source folders block
			// closed just above.
			tl.EndWrite();
			return folders;
		}
		#endregion

		#region ** public - multiauthor extensions
		/// <summary>
		/// Adds the MultiAuthor property row only when the query finds none. ExecuteScalar returns
		/// null when no row matches, so repeated calls add no duplicate.
		/// </summary>
		internal void RegisterAsMultiuser()
		{
			OleDbCommand cmdInsert = Connection.CreateCommand();
			cmdInsert.CommandType = CommandType.Text;
			cmdInsert.CommandText = "SELECT [name], [value], [id] FROM [properties] WHERE [name] = 'MultiAuthor'";
			if (cmdInsert.ExecuteScalar() == null)
			{
				cmdInsert.CommandText = "INSERT INTO [properties] ([name], [value], [id]) values ('MultiAuthor', '*', 0)";
				cmdInsert.ExecuteNonQuery();
			}
			cmdInsert.Dispose();
		}

		/// <summary>
		/// Static and self-contained: opens its own connection to the given file and deletes both
		/// the MultiAuthor and MultiAuthorControl property rows.
		/// </summary>
		internal static void DetachFromRepository(string localFileName)
		{
			OleDbConnection _connection = new OleDbConnection(
				string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"{0}\";", localFileName));

			try
			{
				_connection.Open();
			}
			catch (ThreadAbortException) { throw; }
			catch (Exception exc)
			{
				// On open failure the connection is disposed and the error is rethrown with the
				// provider's message.
				_connection.Dispose();
				_connection = null;
				throw new Exception(string.Format(D2HConst.ErrorReadingD2HFile, exc.Message));
			}

			using (OleDbCommand cmdDelete = _connection.CreateCommand())
			{
				cmdDelete.CommandType = CommandType.Text;
				cmdDelete.CommandText = "DELETE FROM [properties] WHERE [name]='MultiAuthor'" +
					" or [name]='MultiAuthorControl'";
				cmdDelete.ExecuteScalar();
			}
			// The connection is non-null here whenever the open succeeded, since the failure path
			// throws.
			if (_connection != null) _connection.Dispose();
		}

		#endregion
	}

	#endregion
}
