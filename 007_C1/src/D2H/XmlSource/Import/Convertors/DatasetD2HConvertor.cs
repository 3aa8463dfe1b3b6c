/*
 * Converts between a DataSet of named tables and the in-memory D2H object model of one project, in
 * both directions. Two hashtables map each data row to its object and each object back to its row.
 * These maps stay on the instance and are exposed through properties, so repeated imports and
 * exports reuse the same objects and rows. ImportFromDataset runs in passes: it creates objects
 * table by table, then sets their fields and cross-references, then keywords, then fills the
 * reverse map, then child order. ExportToDataset first drops rows of objects that left the
 * project, then adds rows for new objects, then writes every field, so foreign keys can resolve to
 * rows that already exist.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Specialized;

using C1.D2H.XmlSource.Import.DOM;
using C1.D2H.XmlSource.Utils;

namespace C1.D2H.XmlSource.Import.Convertors
{
	internal class DatasetD2HConvertor
	{
		/// <summary>
		/// Keys into the dataset's Tables collection, both for lookups here and for the sort and
		/// default settings in CreateD2HDataset.
		/// </summary>
		public static class Tables
		{
			public const string Styles = "styles";
			public const string Files = "files";
			public const string Topics = "topics";
			public const string Keywords = "keywords";
			public const string Groups = "groups";
			public const string Assoc = "assoc";
			public const string Index = "index";
			public const string Toc = "toc";
			public const string Extender = "extender";
			public const string Jumps = "jumps";
		}
		#region Support classes
		/// <summary>
		/// Pairs a table name with the D2H type stored in it; the static constructor indexes these
		/// pairs both by name and by type.
		/// </summary>
		private class TableTypeRelation
		{
			public readonly string TableName;
			public readonly Type Type;

			public TableTypeRelation(string tableName, Type type)
			{
				TableName = tableName;
				Type = type;
			}
		}
		/// <summary>
		/// Tracks jump names already in use so generated link names stay unique; StringDictionary
		/// compares keys case-insensitively, so "Intro" and "intro" collide.
		/// </summary>
		private class LinkTagNameGenerator
		{
			StringDictionary _names = new StringDictionary();

			/// <summary>
			/// Null or empty input gives "_"; otherwise the trimmed text keeps letters and digits,
			/// turns space, '-', '.', ':' and '_' into "_", and drops everything else. For example
			/// "Getting Started: v2.0!" becomes "Getting_Started__v2_0", while "!!!" or all-blank
			/// text becomes an empty string.
			/// </summary>
			private string FormatName(string text)
			{
				if (string.IsNullOrEmpty(text))
				{
					return "_";
				}
				text = text.Trim();
				string result = string.Empty;
				foreach (char ch in text)
				{
					switch (ch)
					{
						case ' ':
						case '-':
						case '.':
						case ':':
						case '_':
							result += "_";
							break;
						default:
							if (char.IsLetterOrDigit( ch ))
								result += ch.ToString();
							break;
					}
				}
				return result;
			}

			public void RemoveName(string name)
			{
				if (_names.ContainsKey( name ))
					_names.Remove( name );
			}

			/// <summary>
			/// Rebuilds the used-name set from every jump row that is not detached or deleted; Add
			/// throws if two live rows share a name, compared case-insensitively.
			/// </summary>
			public void UpdateNamesTable(DataTable jumpsTable)
			{
				_names.Clear();
				foreach (DataRow row in jumpsTable.Rows)
					switch (row.RowState)
					{
						case DataRowState.Detached:
						case DataRowState.Deleted:
							break;
						default:
							_names.Add( row["name"] as string , null );
							break;
					}
			}

			/// <summary>
			/// Returns the formatted name if it is free; otherwise it keeps deriving candidates
			/// through Text.GenerateUninameByAddNumber until one is unused. Every returned name is
			/// recorded, so later calls in the same export avoid it.
			/// </summary>
			public string GenerateNewName( string name_prototype )
			{
				string name = FormatName( name_prototype );
				if (!_names.ContainsKey( name ))
				{
					_names.Add( name , null );
					return name;
				}
				do
				{
					name = Text.GenerateUninameByAddNumber( name, 255 );
				}
				while (_names.ContainsKey( name ));
				_names.Add( name , null );
				return name;
			}
		}
		/// <summary>
		/// Stored as a short in the jumps table's importtype column.
		/// </summary>
		private enum LinkTagImportType
		{
			None,
			ByTitle,
			ByXmlid,
		}
		#endregion

		#region Constructor
		private static readonly Hashtable _relationsByTableName;
		private static readonly Hashtable _relationsByType;
		/// <summary>
		/// Only these six tables hold D2H objects; index, assoc, jumps and extender rows are
		/// written as side effects. Lookups by type use the exact runtime type, so a subclass not
		/// listed here gets no row.
		/// </summary>
		static DatasetD2HConvertor()
		{
			TableTypeRelation[] relations =
				new TableTypeRelation[] 
				{
					new TableTypeRelation( Tables.Topics , typeof( D2HTopic ) ),
					new TableTypeRelation( Tables.Keywords , typeof( D2HKeyword ) ),
					new TableTypeRelation( Tables.Groups , typeof( D2HGroup ) ),
					new TableTypeRelation( Tables.Styles , typeof( D2HStyle ) ),
					new TableTypeRelation( Tables.Files , typeof( D2HDocument ) ),
					new TableTypeRelation( Tables.Toc , typeof( D2HTocEntry ) ),
				};
			_relationsByTableName = new Hashtable();
			_relationsByType = new Hashtable();
			foreach (TableTypeRelation rel in relations)
			{
				_relationsByTableName.Add( rel.TableName , rel );
				_relationsByType.Add( rel.Type , rel );
			}
		}
		#endregion

		public DatasetD2HConvertor()
		{
		}

		#region Private utilities
		/// <summary>
		/// The value -1 and a null column map to each other, so a -1 passed to SetImportedField
		/// comes back as -1 from GetImportedField.
		/// </summary>
		private static int GetImportedField( DataRow row )
		{
			if (!row.IsNull( "imported" ))
				return Convert.ToInt32( row["imported"] );
			return -1;
		}

		private static void SetImportedField( DataRow row, int value )
		{
			row["imported"] = value >= 0 ? (object) value : DBNull.Value;
		}

		/// <summary>
		/// Resolves a topic id to its object. It returns null for null or DBNull, for an id with no
		/// row, and for a row that has no object yet. That is why references are resolved only
		/// after all objects have been created.
		/// </summary>
		private D2HTopic FindTopic( object rowKey )
		{
			if (rowKey == null)
				return null;
			if (rowKey == DBNull.Value)
				return null;
			DataTable topTable = _dataset.Tables[Tables.Topics];
			DataRow row = topTable.Rows.Find( rowKey );
			if (row == null)
				return null;
			return _objectsByRow[row] as D2HTopic;
		}

		/// <summary>
		/// Returns 0 as the "no reference" value for a null row, a table without a primary key, or
		/// a deleted row; otherwise it returns the first primary-key column.
		/// </summary>
		private object GetRowKey( DataRow row )
		{
			if (row == null)
				return 0;
			if (row.Table.PrimaryKey == null || row.Table.PrimaryKey.Length == 0)
				return 0;
			if (row.RowState == DataRowState.Deleted)
				return 0;
			return row[row.Table.PrimaryKey[0]];
		}

		/// <summary>
		/// An object without a mapped row yields 0, so rows must exist for every referenced object
		/// before SetRow writes its foreign keys.
		/// </summary>
		private object GetRowKey( D2HObject d2hObject )
		{
			if (d2hObject == null)
				return 0;
			return GetRowKey( _rowsByObject[d2hObject] as DataRow );
		}

		private static DataRow SelectRow( DataTable table, string expression )
		{
			DataRow[] rows = table.Select( expression );
			if (rows == null || rows.Length <= 0)
				return null;
			return rows[0];
		}

		/// <summary>
		/// Detach child rows from the row and remove the row
		/// </summary>
		/// <param name="row">Target row to remove</param>
		private void DeleteRow( DataRow row )
		{
			// Each child row is unlinked first, which clears its foreign-key columns, so the child
			// stays in its table instead of depending on how the relation handles a parent delete.
			foreach (DataRelation rel in row.Table.ChildRelations)
			{
				DataRow[] childRows = row.GetChildRows( rel );
				foreach (DataRow childRow in childRows)
				{
					childRow.SetParentRow( null, rel );
				}
			}
			row.Delete();
		}

		/// <summary>
		/// Already detached or deleted rows are skipped. Dependent extender, index, assoc and jumps
		/// rows go first, because reading topicRow["id"] after the topic row is deleted would
		/// throw.
		/// </summary>
		private void DeleteTopicRow( DataRow topicRow )
		{
			switch (topicRow.RowState)
			{
				case DataRowState.Detached:
				case DataRowState.Deleted:
					return;
			}
			string expression;

			// clear extender section if exists
			expression = "table='{0}' AND id={1}";
			expression = string.Format( expression, Tables.Topics, topicRow["id"] );
			foreach (DataRow extensionRow in _dataset.Tables[Tables.Extender].Select( expression ))
			{
				DeleteRow( extensionRow );
			}

			// clear index table
			expression = "topic={0}";
			expression = string.Format( expression, topicRow["id"] );
			foreach (DataRow row in _dataset.Tables[Tables.Index].Select( expression ))
			{
				DeleteRow( row );
			}

			// clear assoc table
			foreach (DataRow row in _dataset.Tables[Tables.Assoc].Select( expression ))
			{
				DeleteRow( row );
			}

			// clear jumps table
			expression = "topic={0}";
			expression = string.Format( expression, topicRow["id"] );
			foreach (DataRow row in _dataset.Tables[Tables.Jumps].Select( expression ))
			{
				DeleteRow( row );
			}

			// remove topic itself
			DeleteRow( topicRow );
		}
		#endregion

		#region Dataset -> Object
		/// <summary>
		/// A row that already has an object from an earlier import keeps it, so object identity
		/// survives a re-import; rows of tables CreateObject does not handle are skipped.
		/// </summary>
		private void CreateFromTable( DataTable table )
		{
			foreach (DataRow row in table.Rows)
			{
				D2HObject obj = _objectsByRow[row] as D2HObject;
				if (obj == null)
					obj = CreateObject( row );
				if (obj == null)
					continue;
				_objectsByRow[row] = obj;
			}
		}

		private void SetProperties( DataTable table )
		{
			// Keywords are configured by SetKeywords, which also needs their parent links.
			if (table.TableName == Tables.Keywords)
				return;
			foreach (DataRow row in table.Rows)
			{
				D2HObject obj = _objectsByRow[row] as D2HObject;
				if (obj == null)
					continue;
				SetProperties( obj, row );
			}
		}

		/// <summary>
		/// Styles read the id column with an int cast, which throws for any other stored type.
		/// Keywords get no Project here; SetKeywords assigns it only to root keywords.
		/// </summary>
		private D2HObject CreateObject( DataRow row )
		{
			switch (row.Table.TableName)
			{
				case Tables.Styles:
					int id = (int) row["id"];
					string name = row["name"] as string;
					int level = Convert.ToInt32( row["level"] );
					bool autoJump = Convert.ToBoolean( row["autojump"] );
					return new D2HStyle( id, name, level, autoJump ){
						Project = _project
					};

				case Tables.Files:
					name = row["name"] as string;
					return new D2HDocument( name ){
						Project = _project
					};

				case Tables.Topics:
					string title = row["title"] as string;
					return new D2HTopic( title ){
						Project = _project
					};

				case Tables.Keywords:
					name = row["name"] as string;
					return new D2HKeyword( name );

				case Tables.Groups:
					name = row["name"] as string;
					return new D2HGroup( name ){
						Project = _project
					};

				case Tables.Toc:
					return new D2HTocEntry(){
						Project = _project
					};
			}
			return null;
		}

		/// <summary>
		/// Styles and documents match no branch, so they keep only the values given at
		/// construction.
		/// </summary>
		private void SetProperties( D2HObject d2hObject, DataRow row )
		{
			if (d2hObject is D2HTopic)
			{
				SetTopic( d2hObject as D2HTopic, row );
				return;
			}
			if (d2hObject is D2HGroup)
			{
				SetGroup( d2hObject as D2HGroup, row );
				return;
			}
			if (d2hObject is D2HTocEntry)
			{
				SetTocEntry( d2hObject as D2HTocEntry, row );
				return;
			}
		}

		/// <summary>
		/// Document is reset to null before the file lookup, while Style and DocumentStyle keep
		/// their previous values when no matching style row is found.
		/// </summary>
		private void SetTopic( D2HTopic topic, DataRow row )
		{
			topic.Parent = FindTopic( row["parent"] );
			topic.AsciiName = row["asciiname"] as string;
			topic.AsciiNameAuto = Convert.ToBoolean( row["asciinameauto"] );
			topic.XmlId = row["xmlid"] as string;
			topic.Guid = row["guid"] as string;
			topic.Imported = GetImportedField( row );
			topic.Url = row["url"] as string;

			object styleId = row["style"];
			if (styleId != null)
			{
				DataRow styleRow = _dataset.Tables[Tables.Styles].Rows.Find( styleId );
				if (styleRow != null)
					topic.Style = _objectsByRow[styleRow] as D2HStyle;
			}

			styleId = row["docstyle"];
			if (styleId != null)
			{
				DataRow styleRow = _dataset.Tables[Tables.Styles].Rows.Find( styleId );
				if (styleRow != null)
					topic.DocumentStyle = _objectsByRow[styleRow] as D2HStyle;
			}

			topic.Document = null;
			object fileId = row["file"];
			if (fileId != null)
			{
				DataRow fileRow = _dataset.Tables[Tables.Files].Rows.Find( fileId );
				if (fileRow != null)
				{
					topic.Document = _objectsByRow[fileRow] as D2HDocument;
				}
			}
		}

		/// <summary>
		/// Runs in three passes over the keywords table: parents first, then Project on root
		/// keywords only, once every parent is known, then index entries built from index rows that
		/// carry this keyword's id.
		/// </summary>
		private void SetKeywords()
		{
			DataTable kTable = _dataset.Tables[Tables.Keywords];
			foreach (DataRow row in kTable.Rows)
			{
				D2HKeyword kw = _objectsByRow[row] as D2HKeyword;
				if (kw == null)
					continue;
				kw.Imported = GetImportedField( row );
				kw.Parent = null;
				object parentId = row["parent"];
				if (parentId != null)
				{
					DataRow parentKw = kTable.Rows.Find( parentId );
					if (parentKw != null)
					{
						kw.Parent = _objectsByRow[parentKw] as D2HKeyword;
					}
				}
			}
			foreach (DataRow row in kTable.Rows)
			{
				D2HKeyword kw = _objectsByRow[row] as D2HKeyword;
				if (kw != null && kw.Parent == null)
					kw.Project = _project;
			}
			// set index
			DataTable indexTable = _dataset.Tables[Tables.Index];
			foreach (DataRow row in kTable.Rows)
			{
				D2HKeyword keyword = _objectsByRow[row] as D2HKeyword;
				if (keyword == null)
					continue;
				DataRow[] indexRows = indexTable.Select( string.Format( "keyword={0}", row["id"] ) );
				foreach (DataRow indexRow in indexRows)
				{
					D2HTopic topic = FindTopic( indexRow["topic"] );
					if (topic != null)
						keyword.Index.Add( topic );
				}
			}
		}

		/// <summary>
		/// Topics listed in the assoc table under this group's id are added to its Index.
		/// </summary>
		private void SetGroup( D2HGroup group, DataRow row )
		{
			group.Imported = GetImportedField( row );
			group.Auto = Convert.ToBoolean( row["auto"] );
			object styleId = row["style"];
			group.Style = null;
			if (styleId != null)
			{
				DataRow styleRow = _dataset.Tables[Tables.Styles].Rows.Find( styleId );
				if(styleRow!=null) 
					group.Style = _objectsByRow[styleRow] as D2HStyle;
			}
			if (group != null)
			{
				DataTable assocTable = _dataset.Tables[Tables.Assoc];
				string filter = string.Format("group={0}", row["id"]);
				DataRow[] assocRows = assocTable.Select(filter);
				foreach (DataRow assocRow in assocRows)
				{
					D2HTopic topic = FindTopic( assocRow["topic"] );
					if (topic != null)
						group.Index.Add( topic );
				}
			}
		}

		/// <summary>
		/// The parent is looked up in the same toc table; a missing parent row leaves Parent null.
		/// </summary>
		private void SetTocEntry( D2HTocEntry tocEntry, DataRow row )
		{
			tocEntry.Topic = FindTopic( row["topic"] );
			tocEntry.Parent = null;
			if (row["parent"] == null)
				return;
			DataRow parentRow = row.Table.Rows.Find( row["parent"] );
			if (parentRow == null)
				return;
			tocEntry.Parent = _objectsByRow[parentRow] as D2HTocEntry;
		}

		/// <summary>
		/// Numbers the root topics and then each topic's children, so every sibling list gets its
		/// own 0-based sequence.
		/// </summary>
		private void SetTopicsOrder()
		{
			SetTopicsOrder( _project.RootTopics );
			foreach (D2HTopic topic in _project.AllTopics)
			{
				SetTopicsOrder( topic.Childrens );
			}
		}

		/// <summary>
		/// Sorts siblings by their row's order column, where null counts as 0, then numbers them
		/// 0..n-1. For stored orders 5, null and 2, the null topic becomes 0, the 2 becomes 1 and
		/// the 5 becomes 2. ArrayList.Sort is not stable, so ties may come out in any order.
		/// </summary>
		private void SetTopicsOrder( D2HObjectCollection topics )
		{
			ArrayList topicsInOrder = new ArrayList( topics.Count );
			foreach (D2HTopic t in topics)
			{
				DataRow row = _rowsByObject[t] as DataRow;
				// check if order's value is set
				int order = row.IsNull( "order" ) ? 0 : Convert.ToInt32( row["order"] );
				topicsInOrder.Add( new object[]{order,t} );
			}
			topicsInOrder.Sort( new ObjectPairComparer() );
			{
				int i = 0;
				foreach (object[] pair in topicsInOrder)
				{
					D2HTopic t = pair[1] as D2HTopic;
					t.OrderInParent = i++;
				}
			}
		}

		/// <summary>
		/// Compares only the first element of each pair (the boxed order) with the
		/// invariant-culture comparer.
		/// </summary>
		private class ObjectPairComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				object firstX = ( x as object[] )[0];
				object firstY = ( y as object[] )[0];
				return Comparer.DefaultInvariant.Compare( firstX, firstY );
			}
		}
		#endregion

		#region Object -> Dataset
		/// <summary>
		/// Skips nulls, objects that already have a row, and types with no table. InitRow fills the
		/// name or title columns before the row is added to its table.
		/// </summary>
		private void CreateRows( ICollection collection )
		{
			foreach (D2HObject obj in collection)
			{
				if (obj == null)
					continue;
				if (_rowsByObject.ContainsKey( obj ))
					continue;
				Type type = obj.GetType();
				TableTypeRelation rel = _relationsByType[type] as TableTypeRelation;
				if (rel == null)
					continue;
				DataTable table = _dataset.Tables[rel.TableName];
				DataRow row = table.NewRow();
				InitRow( row, obj );
				table.Rows.Add( row );
				_rowsByObject.Add( obj, row );
			}
		}

		private void SetRows( ICollection collection )
		{
			foreach (D2HObject obj in collection)
			{
				if (obj == null)
					continue;
				DataRow row = _rowsByObject[obj] as DataRow;
				if (row == null)
					continue;
				SetRow( row, obj );
			}
		}

		private void InitRow( DataRow row, D2HObject d2hObject )
		{
			if (d2hObject is D2HDocument)
			{
				D2HDocument doc = d2hObject as D2HDocument;
				row["name"] = doc.Name;
				return;
			}
			if (d2hObject is D2HStyle)
			{
				D2HStyle style = d2hObject as D2HStyle;
				row["name"] = style.Name;
				row["level"] = style.Level;
				return;
			}
			if (d2hObject is D2HTopic)
			{
				D2HTopic topic = d2hObject as D2HTopic;
				row["title"] = topic.Title;
				return;
			}
			if (d2hObject is D2HKeyword)
			{
				D2HKeyword keyword = d2hObject as D2HKeyword;
				row["name"] = keyword.Name;
				return;
			}
			if (d2hObject is D2HGroup)
			{
				D2HGroup group = d2hObject as D2HGroup;
				row["name"] = group.Name;
				return;
			}
		}

		/// <summary>
		/// A topic's empty XmlId is written as null. Its references go through GetRowKey, so a
		/// missing target is stored as 0.
		/// </summary>
		private void SetRow( DataRow row, D2HObject d2hObject )
		{
			if (d2hObject is ID2HImported)
			{
				ID2HImported importedObject = d2hObject as ID2HImported;
				SetImportedField( row, importedObject.Imported );
			}
			if (d2hObject is D2HTopic)
			{
				D2HTopic topic = d2hObject as D2HTopic;
				row["title"] = topic.Title;
				row["asciiname"] = topic.AsciiName;
				row["asciinameauto"] = topic.AsciiNameAuto;
				row["xmlid"] = string.IsNullOrEmpty( topic.XmlId ) ? null : topic.XmlId;
				row["parent"] = GetRowKey( topic.Parent );
				row["style"] = GetRowKey( topic.Style );
				row["docstyle"] = GetRowKey( topic.DocumentStyle );
				row["file"] = GetRowKey( topic.Document );
				row["contentfile"] = topic.Contentfile;
				row["url"] = topic.Url;
				row["guid"] = topic.Guid;

				SetJumpRowsForTopic( topic, row );
				return;
			}
			if (d2hObject is D2HGroup)
			{
				D2HGroup group = d2hObject as D2HGroup;
				row["name"] = group.Name;
				row["auto"] = group.Auto;
				row["script"] = 0;
				// Keywords additionally store their parent keyword; CreateAssocs then writes them
				// to the index table instead of assoc.
				if (d2hObject is D2HKeyword)
				{
					D2HKeyword keyword = d2hObject as D2HKeyword;
					row["parent"] = GetRowKey( keyword.Parent );
				}
				CreateAssocs( row, d2hObject as D2HGroup );
				return;
			}
			if (d2hObject is D2HTocEntry)
			{
				D2HTocEntry tocEntry = d2hObject as D2HTocEntry;
				row["topic"] = GetRowKey( tocEntry.Topic );
				row["parent"] = GetRowKey( tocEntry.Parent );
				return;
			}
		}

		/// <summary>
		/// Topics with Imported of 0 or less keep their jump rows untouched. Names of this topic's
		/// existing auto jumps are released first, so regenerating the same name reuses the old
		/// row. For example, with XmlId "intro" and an existing "intro" row, that row is updated.
		/// If XmlId changes to "start", a "start" row is added and the "intro" row is deleted.
		/// </summary>
		private void SetJumpRowsForTopic( D2HTopic topic, DataRow topicRow )
		{
			// do not import links for the nonimported topics
			if (topic.Imported <= 0)
				return;
			string name;
			Hashtable oldLinkTags = new Hashtable();
			DataTable linkTable = _dataset.Tables[Tables.Jumps];
			foreach (DataRow child in linkTable.Select( string.Format( "topic={0} and auto=true", topicRow["id"] ) ))
			{
				name = child["name"] as string;
				oldLinkTags.Add( name, child );
				_linkTagNameGenerator.RemoveName( name );
			}
			ArrayList linkTagNames = new ArrayList( 2 );
			// A null or empty XmlId formats to "_", so it still yields a name.
			name = _linkTagNameGenerator.GenerateNewName( topic.XmlId );
			if (!string.IsNullOrEmpty( name ))
				linkTagNames.Add( new object[]{ name,LinkTagImportType.ByXmlid } );
			// A title-based link is added only when the topic's style has AutoLink set.
			if (topic.Style != null && topic.Style.AutoLink)
			{
				name = _linkTagNameGenerator.GenerateNewName( topic.Title );
				if (!string.IsNullOrEmpty( name ))
					linkTagNames.Add( new object[]{ name,LinkTagImportType.ByTitle } );
			}
			foreach (object[] pair in linkTagNames)
			{
				string linkName = pair[0] as string;
				LinkTagImportType linkType = (LinkTagImportType) pair[1];
				DataRow row = null;
				if (oldLinkTags.ContainsKey( linkName ))
				{
					row = oldLinkTags[linkName] as DataRow;
					oldLinkTags.Remove( linkName );
				}
				else
				{
					row = linkTable.NewRow();
					row["name"] = linkName;
					row["topic"] = topicRow["id"];
				}
				row["style"] = 0;
				row["script"] = 0;
				row["auto"] = true;
				row["importtype"] = (short) linkType;
				SetImportedField( row, topic.Imported );
				if (row.RowState == DataRowState.Detached)
					linkTable.Rows.Add( row );
			}
			// Old auto jumps whose names were not regenerated are deleted.
			foreach (DataRow deletedRow in oldLinkTags.Values)
			{
				deletedRow.Delete();
			}
		}

		/// <summary>
		/// Keywords map to the index table through the keyword column, other groups to the assoc
		/// table through the group column. A row is added only when no row with this key and topic
		/// exists; rows are never removed here.
		/// </summary>
		private void CreateAssocs( DataRow row, D2HGroup group )
		{
			object keyId = GetRowKey( row );
			DataTable aTable = (group is D2HKeyword) ? _dataset.Tables[Tables.Index] : _dataset.Tables[Tables.Assoc];
			string keyColumn = (group is D2HKeyword) ? "keyword" : "group";
			foreach (D2HIndexEntry entry in group.Index)
			{
				DataRow indexRow = SelectRow( aTable, string.Format( "{0}={1} AND topic={2}", keyColumn, keyId, GetRowKey( entry.Topic ) ) );
				if (indexRow == null)
				{
					indexRow = aTable.NewRow();
					indexRow[keyColumn] = GetRowKey( group );
					indexRow["topic"] = GetRowKey( entry.Topic );
					aTable.Rows.Add( indexRow );
				}
			}
		}

		/// <summary>
		/// Walks the NextTopic chain from the first root topic and gives consecutive order values
		/// only to topics in file fileId. With fileId 3 and a chain A(file 3), B(file 5), C(file
		/// 3), A gets 0 and C gets 1. A fileId of -1 changes nothing.
		/// </summary>
		private void SetTopicRowOrders( int fileId )
		{
			if (_project.RootTopics.Count == 0)
				return;
			D2HTopic t = _project.RootTopics[0] as D2HTopic;
			int order = 0;
			while (t != null)
			{
				DataRow row = _rowsByObject[t] as DataRow;
				if (fileId >= 0 && (int) row["file"] == fileId)
					row["order"] = order++;
				t = t.NextTopic;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Dataset and Project must both be set or this throws. Every table is created before any
		/// is configured, so references resolve whatever the table order.
		/// </summary>
		public void ImportFromDataset()
		{
			if (_dataset == null)
				throw new Exception( "Dataset is null" );
			if (_project == null)
				throw new Exception( "Project is null" );
			// initial creation D2HObjects from the dataset
			{
				string[] tableNames = new string[]{
					Tables.Styles,
					Tables.Files,
					Tables.Topics,
					Tables.Keywords,
					Tables.Groups,
					Tables.Toc,
												  };
				foreach (string name in tableNames)
				{
					CreateFromTable( _dataset.Tables[name] );
				}
				foreach (string name in tableNames)
				{
					SetProperties( _dataset.Tables[name] );
				}
			}
			SetKeywords();
			// Adds a reverse entry only for objects not already mapped, keeping mappings from
			// earlier runs.
			foreach (DictionaryEntry entry in _objectsByRow)
			{
				if (entry.Value == null)
					continue;
				if (_rowsByObject.ContainsKey( entry.Value ))
					continue;
				_rowsByObject.Add( entry.Value, entry.Key );
			}
			SetTopicsOrder();
		}

		public void ExportToDataset()
		{
			ExportToDataset( -1 );
		}
		
		/// <summary>
		/// reflects D2H project into the dataset
		/// </summary>
		/// <param name="fileId">id of the file whose topic rows get their order renumbered; -1 leaves the topic order unchanged</param>
		public void ExportToDataset( int fileId )
		{
			ArrayList keysToDelete = new ArrayList();
			foreach (DictionaryEntry entry in _objectsByRow)
			{
				D2HObject obj = entry.Value as D2HObject;
				DataRow row = entry.Key as DataRow;
				if (obj.Project == _project)
					continue;
					if(obj is D2HTopic)
						DeleteTopicRow(row);
					else if(!(obj is D2HTocEntry))
						DeleteRow(row);
				keysToDelete.Add( entry );
			}
			// Removal is deferred because a Hashtable cannot change while it is being enumerated;
			// each entry's Key is the row and its Value the object.
			foreach (DictionaryEntry pair in keysToDelete)
			{
				_objectsByRow.Remove( pair.Key );
				_rowsByObject.Remove( pair.Value );
			}
			keysToDelete = null;
			// Initialize link tag names
			_linkTagNameGenerator.UpdateNamesTable( _dataset.Tables[Tables.Jumps] );
			{
				// create rows for collections
				ICollection[] collections =
					new ICollection[]{
												 _project.Styles,
												 _project.Documents,
												 _project.AllTopics,
												 _project.Keywords,
												 _project.Groups,
												 _project.Toc,
											 };
				foreach( ICollection col in collections )
				{
					// All rows are created before any are filled, so GetRowKey finds rows for
					// objects referenced across collections.
					CreateRows( col );
				}
				foreach (ICollection col in collections)
				{
					SetRows( col );
				}
				SetTopicRowOrders( fileId );
			}
		}
		#endregion

		#region Initial of dataset
		/// <summary>
		/// Loads the table layout from an embedded schema resource, then sets default view sorts
		/// and column defaults on the tables this converter and its callers use.
		/// </summary>
		public static DataSet CreateD2HDataset()
		{
			DataSet result = new DataSet();
			using (System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream( "C1.D2H.XmlSource.XmlImport.Convertors.D2hDatasetSchema.txsd" ))
			{
				result.ReadXmlSchema( stream );
			}
			{
				DataTableCollection tables = result.Tables;

				DataTable table;
				DataColumnCollection columns;

				// Table FILES
				table = tables[Tables.Files];
				{
					columns = table.Columns;
					table.DefaultView.Sort = "order";
					columns["dirty"].DefaultValue = -1;
					columns["split"].DefaultValue = (int) 0;
					// New file rows default to order -1, while new topic rows default to order 0.
					columns["order"].DefaultValue = (int) -1;
					columns["hh_split"].DefaultValue = (int) 2;
					columns["hh_textpopup"].DefaultValue = (int) 0;
					columns["singletopic"].DefaultValue = (int) 0;
					columns["style"].DefaultValue = (int)-1;
					columns["topic"].DefaultValue = (int) 0;
					columns["level"].DefaultValue = (int) 1;
					columns["valid"].DefaultValue = (int) 1;
					columns["haspagerefs"].DefaultValue = (int) 0;
				}

				// Table TOPICS
				table = tables[Tables.Topics];
				{
					columns = table.Columns;
					table.DefaultView.Sort = "file,order";
					columns["order"].DefaultValue = (int) 0;
					columns["autojump"].DefaultValue = -1;
					columns["autokeyword"].DefaultValue = -1;
					columns["contentsonly"].DefaultValue = (int) 0;
					columns["parent"].DefaultValue = (int) 0;
					columns["asciinameauto"].DefaultValue = -1;
					columns["autoid"].DefaultValue = -1;
					columns["xmlseparation"].DefaultValue = (int) 0;
					columns["urlauto"].DefaultValue = -1;
				}
				
				// Table MAP
				table = tables["map"];
				table.DefaultView.Sort = "value";

				// Table KEYWORDS
				table = tables[Tables.Keywords];
				table.DefaultView.Sort = "parent,name";

				// Table GROUPS
				table = tables[Tables.Groups];
				table.DefaultView.Sort = "name";

				// Table TOC
				table = tables[Tables.Toc];
				columns = table.Columns;
				table.DefaultView.Sort = "parent,previous";
				columns["parent"].DefaultValue = (int) 0;
				columns["target"].DefaultValue = (int) 0;
				columns["previous"].DefaultValue = (int) 0;
				columns["book"].DefaultValue = (int) 0;

				// Table EXTENDER
				table = tables[Tables.Extender];
				columns = table.Columns;
				columns["auto"].DefaultValue = (int) 0;
				columns["target"].DefaultValue = (int) 0;

				// Table PROPERTIES
				table = tables["properties"];
				columns = table.Columns;
				columns["name"].DefaultValue = "New";
				columns["value"].DefaultValue = "*";
				columns["id"].DefaultValue = (int) 0;

				// Table STYLES
				table = tables[Tables.Styles];
				columns = table.Columns;
				columns["multilink"].DefaultValue = (bool) true;
				columns["autojump"].DefaultValue = true;

				// Table MAP
				table = tables["map"];
				columns = table.Columns;
				// Turns off auto-increment on the map table's value column, which is also its
				// default view sort key.
				columns["value"].AutoIncrement = false;
				columns["auto"].DefaultValue = (bool) false;
				columns["custom"].DefaultValue = (bool) true;

				return result;
			}
		}
		#endregion
		#region Public properties
		/// <summary>
		/// Replacing a map here carries object-row links between converter instances; RowsByObject
		/// and ObjectsByRow must remain inverses of each other.
		/// </summary>
		public System.Collections.Hashtable RowsByObject
		{
			set
			{
				_rowsByObject = value;
			}
			get
			{
				return _rowsByObject;
			}
		}
		public System.Collections.Hashtable ObjectsByRow
		{
			set
			{
				_objectsByRow = value;
			}
			get
			{
				return _objectsByRow;
			}
		}
		public System.Data.DataSet Dataset
		{
			set
			{
				_dataset = value;
			}
			get
			{
				return _dataset;
			}
		}
		public C1.D2H.XmlSource.Import.DOM.D2HProject Project
		{
			set
			{
				_project = value;
			}
			get
			{
				return _project;
			}
		}
		#endregion

		/// <summary>
		/// Shared by every SetJumpRowsForTopic call in one export; ExportToDataset refills it
		/// before any rows are written.
		/// </summary>
		private DatasetD2HConvertor.LinkTagNameGenerator _linkTagNameGenerator = new LinkTagNameGenerator();
		private System.Collections.Hashtable _rowsByObject = new System.Collections.Hashtable();
		private System.Collections.Hashtable _objectsByRow = new System.Collections.Hashtable();
		private System.Data.DataSet _dataset;
		private C1.D2H.XmlSource.Import.DOM.D2HProject _project;
	}
}
