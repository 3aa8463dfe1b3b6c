/*
 * Reads and writes a help project database over an OLE DB connection, adding topics, files,
 * keywords, groups, TOC entries, targets, styles, windows and project settings. The constructor
 * opens the connection and prepares parameterized commands that are kept in fields and reused.
 * Each insert method fills those parameters, executes, and then reads the new row id through a
 * shared SELECT @@IDENTITY command. Most per-object settings are rows in the extender table keyed
 * by id, name, table and target, which the WriteToExtender methods replace by deleting and then
 * inserting. Fixup must run before the style ids and topic-type ids it caches mean anything, and
 * Dispose releases every command and the connection.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using C1.Util.IO;
using C1.D2H;

namespace C1.DocToHelp.CHMConverter
{
	using C1.Util;

	/// <summary>
	/// Class that opens an OLE DB connection to a help project database and inserts or removes
	/// the topics, keywords and project properties. The connection is opened in the
	/// constructor and closed in Dispose. Command objects which execute SQL queries are 
	/// created in the constructor.
	/// </summary>
	internal class D2HDatabase : IDisposable
	{
		#region fields

		/// <summary>
		/// Supplies TruncateForDB. Every keyword, group, build attribute value and string extender
		/// value passes through it before it is looked up or stored, so a lookup and the insert
		/// that follows it always use the same key.
		/// </summary>
		IFeedback			_feedback;
		/// <summary>
		/// Shared by every command in the class. Set to null by Dispose and by a failed
		/// constructor.
		/// </summary>
		OleDbConnection		_connection;
		/// <summary>
		/// The prepared commands below are created once in the constructor and reused by every
		/// call. Each call sets the parameter values it needs, and a value left by an earlier call
		/// stays on the command until it is set again.
		/// </summary>
		OleDbCommand		_cmdInsertFiles;
		OleDbCommand		_cmdInsertTopics;
		OleDbCommand		_cmdSetTopicInFiles;
		OleDbCommand		_cmdInsertJumps;
		OleDbCommand		_cmdInsertKeywords;
		OleDbCommand		_cmdInsertIndex;
		OleDbCommand		_cmdInsertGroups;
		OleDbCommand		_cmdInsertAssoc;
		OleDbCommand		_cmdInsertTOC;
		OleDbCommand		_cmdDeleteProperties;
		OleDbCommand		_cmdInsertProperties;
		OleDbCommand		_cmdInsertTargets;
		OleDbCommand		_cmdInsertMap;
		OleDbCommand		_cmdDeleteExtender;
		OleDbCommand		_cmdInsertExtenderStr;
		OleDbCommand		_cmdInsertExtenderNum;
		OleDbCommand		_cmdSetAsciiName;
		/// <summary>
		/// Returns the identity value of the last insert made on this connection. Every caller runs
		/// it directly after its own INSERT, because any insert in between would change the id it
		/// returns.
		/// </summary>
		OleDbCommand		_cmdIdentity;
		/// <summary>
		/// The find commands let AddKeyword, AddGroup, AddBuildAttributes and AssignAttribute reuse
		/// existing rows instead of inserting duplicates.
		/// </summary>
		OleDbCommand		_cmdFindKeywords;
		OleDbCommand		_cmdFindIndex;
		OleDbCommand		_cmdFindGroups;
		OleDbCommand		_cmdFindAssoc;
		OleDbCommand		_cmdFindAttrMap;
		OleDbCommand		_cmdFindAttr;
		OleDbCommand		_cmdRenameFile;
		OleDbCommand		_cmdFilesByType;
		/// <summary>
		/// Case-insensitive cache of file base names already in use. It is loaded lazily by the
		/// first CreateFileBaseName call and grows with each name that call hands out.
		/// </summary>
		Hashtable			_baseNames;

		/// <summary>
		/// Full path of the project database, used as the connection's data source.
		/// </summary>
		string				_fileName;
		/// <summary>
		/// Folder that holds the project file. MakeRalativePath and GetAbsPathInSource resolve
		/// paths against it.
		/// </summary>
		string				_directory;

		/// <summary>
		/// Nine slots for the styles rows whose builtin code is 1 to 9. Slot builtin-1 holds that
		/// row's id, and -1 means no such style was found. Fixup fills the slots, and
		/// GetStyleByLevel and GetTopicTypeIdByHeadingLevel index them directly.
		/// </summary>
		int[]				_styleIds = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
		/// <summary>
		/// Id of the styles row with builtin code 29 and explicit set. It stays -1 until Fixup
		/// finds one.
		/// </summary>
		int					_whatsThisStyle = -1;
		/// <summary>
		/// Stays -1 until SetDefaultTarget runs LoadDefaultTarget.
		/// </summary>
		int					_defaultTarget = -1;
		/// <summary>
		/// These topic-type ids are read from the TopicType extender values of heading styles
		/// during Fixup. They stay -1 if Fixup has not run or no value was found.
		/// </summary>
		int					_contentsTopicTypeId = -1;
		int					_conceptualTopicTypeId = -1;
		int					_proceduralTopicTypeId = -1;
		/// <summary>
		/// Despite its name, this holds the id of the styles row with builtin code 15, taken
		/// straight from the styles table in Fixup.
		/// </summary>
		int					_glossaryOfTermsTopicTypeId = -1;
		int					_glossaryHeadingNoAutoLinksStyleId = -1;
		#endregion

		#region object model

		/// <summary>
		/// Opens the database and builds all prepared commands. Any failure here disposes whatever
		/// was created and rethrows, so a constructed instance always has an open connection.
		/// </summary>
		internal D2HDatabase(string fileName, IFeedback feedback)
		{
			_feedback = feedback;
			_fileName = fileName;
			_directory = Path.GetDirectoryName(_fileName);

			// The file path is placed straight into the Data Source part of the connection string.
			_connection = new OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0};", _fileName));
			try
			{
				_connection.Open();

				// Flag columns such as dirty, split and valid are fixed literals in the SQL. Only
				// the values that vary per call are parameters.
				_cmdInsertFiles = _connection.CreateCommand();
				_cmdInsertFiles.CommandText =
					"INSERT INTO [files] ([name], [type], [dirty], [split], [order], [hh_split], [hh_textpopup], [singletopic], [style], [title], [topic], [basename], [level], [valid]) " + 
					" VALUES (@name, @type, -1, -1, @order, 2, 0, @singletopic, @style, @title, 0, @basename, @level, -1)";
				// OLE DB binds parameters by position, not by name. Each array passed to
				// CreateCommandParameters must therefore list the placeholders in the order they
				// appear in the SQL text, and every command here follows that rule.
				CreateCommandParameters(_cmdInsertFiles, new string[] { "@name", "@type", "@order", "@singletopic", "@style", "@title", "@basename", "@level" }); 
				
				_cmdInsertTopics = _connection.CreateCommand();
				_cmdInsertTopics.CommandText =
					"INSERT INTO [topics] ([title], [file], [style], [order], [autojump], [autokeyword], [contentsonly], [parent], [docstyle], [asciinameauto], [guid]) " + 
					" VALUES (@title, @file, @style, @order, -1, -1, 0, @parent, @docstyle, -1, @guid)";
				CreateCommandParameters(_cmdInsertTopics, new string[] { "@title", "@file", "@style", "@order", "@parent", "@docstyle", "@guid" });

				_cmdSetTopicInFiles = _connection.CreateCommand();
				_cmdSetTopicInFiles.CommandText = "UPDATE [files] SET [topic] = @topic WHERE [id] = @id";
				CreateCommandParameters(_cmdSetTopicInFiles, new string[] { "@topic", "@id" });


				_cmdInsertJumps = _connection.CreateCommand();
				_cmdInsertJumps.CommandText =
					"INSERT INTO [jumps] ([name], [style], [script], [topic], [auto]) " + 
					" VALUES (@name, @style, 0, @topic, @auto)";
				CreateCommandParameters(_cmdInsertJumps, new string[] { "@name", "@style", "@topic", "@auto" }); 
			
				_cmdInsertKeywords = _connection.CreateCommand();
				_cmdInsertKeywords.CommandText =
					"INSERT INTO [keywords] ([name], [parent], [style], [script], [auto]) " + 
					" VALUES (@name, @parent, 0, 0, @auto)";
				CreateCommandParameters(_cmdInsertKeywords, new string[] { "@name", "@parent", "@auto" }); 

				_cmdInsertIndex = _connection.CreateCommand();
				_cmdInsertIndex.CommandText = "INSERT INTO [index] ([topic], [keyword], [type]) " + 
					" VALUES (@topic, @keyword, @type)";
				CreateCommandParameters(_cmdInsertIndex, new string[] { "@topic", "@keyword", "@type" }); 

				_cmdInsertGroups = _connection.CreateCommand();
				_cmdInsertGroups.CommandText =
					"INSERT INTO [groups] ([name], [style], [script], [auto]) " + 
					" VALUES (@name, 0, 0, @auto)";
				CreateCommandParameters(_cmdInsertGroups, new string[] { "@name", "@auto" }); 

				_cmdInsertAssoc = _connection.CreateCommand();
				_cmdInsertAssoc.CommandText =
					"INSERT INTO [assoc] ([topic], [group], [type]) " + 
					" VALUES (@topic, @group, @type)";
				CreateCommandParameters(_cmdInsertAssoc, new string[] { "@topic", "@group", "@type" }); 

				_cmdInsertTOC = _connection.CreateCommand();
				_cmdInsertTOC.CommandText =
					"INSERT INTO [toc] ([topic], [parent], [previous], [alias], [book], [target]) " + 
					" VALUES (@topic, @parent, @previous, @alias, @book, @target)";
				CreateCommandParameters(_cmdInsertTOC, new string[] { "@topic", "@parent", "@previous", "@alias", "@book", "@target" }); 
			
				_cmdDeleteProperties = _connection.CreateCommand();
				_cmdDeleteProperties.CommandText = "DELETE FROM [properties] WHERE [name] = @name";
				CreateCommandParameters(_cmdDeleteProperties, new string[] { "@name" }); 

				_cmdInsertProperties = _connection.CreateCommand();
				_cmdInsertProperties.CommandText =
					"INSERT INTO [properties] ([name], [value], [id]) " + 
					" VALUES (@name, @value, @id)";
				CreateCommandParameters(_cmdInsertProperties, new string[] { "@name", "@value", "@id" }); 

				_cmdInsertTargets = _connection.CreateCommand();
				_cmdInsertTargets.CommandText =
					"INSERT INTO [targets] ([name], [type], [dir]) " + 
					" VALUES (@name, @type, @dir)";
				CreateCommandParameters(_cmdInsertTargets, new string[] { "@name", "@type", "@dir" }); 

				_cmdInsertMap = _connection.CreateCommand();
				_cmdInsertMap.CommandText =
					"INSERT INTO [map] ([topic], [value], [auto], [custom]) " + 
					" VALUES (@topic, @value, @auto, -1)";
				CreateCommandParameters(_cmdInsertMap, new string[] { "@topic", "@value", "@auto" }); 

				_cmdDeleteExtender = _connection.CreateCommand();
				// The four columns in this WHERE clause form the key of one extender setting.
				// WriteToExtenderStr and WriteToExtenderNum run this delete before inserting, so
				// each key keeps a single row.
				_cmdDeleteExtender.CommandText =
					"DELETE FROM [extender] WHERE [id] = @id AND [name] = @name AND [table] = @table AND [target] = @target";
				CreateCommandParameters(_cmdDeleteExtender, new string[] { "@id", "@name", "@table", "@target" }); 
			

				_cmdInsertExtenderStr = _connection.CreateCommand();
				_cmdInsertExtenderStr.CommandText =
					"INSERT INTO [extender] ([id], [name], [table], [value], [target], [auto]) " + 
					" VALUES (@id, @name, @table, @value, @target, @auto)";
				CreateCommandParameters(_cmdInsertExtenderStr, new string[] { "@id", "@name", "@table", "@value", "@target", "@auto" }); 

				_cmdInsertExtenderNum = _connection.CreateCommand();
				_cmdInsertExtenderNum.CommandText =
					"INSERT INTO [extender] ([id], [name], [table], [number], [target], [auto]) " + 
					" VALUES (@id, @name, @table, @number, @target, @auto)";
				CreateCommandParameters(_cmdInsertExtenderNum, new string[] { "@id", "@name", "@table", "@number", "@target", "@auto" }); 
			
				// Setting asciinameauto to 0 here marks the name as explicit. AddTopic inserts
				// every topic with asciinameauto -1.
				_cmdSetAsciiName = _connection.CreateCommand();
				_cmdSetAsciiName.CommandText = "UPDATE [topics] SET [asciiname] = @asciiname, [asciinameauto] = 0 WHERE [id] = @id";
				CreateCommandParameters(_cmdSetAsciiName, new string[] { "@asciiname", "@id" }); 

				_cmdIdentity = _connection.CreateCommand();
				_cmdIdentity.CommandText = "SELECT @@IDENTITY";

				_cmdFindKeywords = _connection.CreateCommand();
				_cmdFindKeywords.CommandText = "SELECT [id] FROM [keywords] where [name] = @name AND [parent] = @parent";
				CreateCommandParameters(_cmdFindKeywords, new string[] { "@name", "@parent" }); 
				
				_cmdFindIndex = _connection.CreateCommand();
				_cmdFindIndex.CommandText = "SELECT COUNT(*) FROM [index] where [topic] = @topic AND [keyword] = @keyword";
				CreateCommandParameters(_cmdFindIndex, new string[] { "@topic", "@keyword" }); 

				_cmdFindGroups = _connection.CreateCommand();
				_cmdFindGroups.CommandText = "SELECT [id] FROM [groups] where [name] = @name";
				CreateCommandParameters(_cmdFindGroups, new string[] { "@name" }); 
				
				_cmdFindAssoc = _connection.CreateCommand();
				_cmdFindAssoc.CommandText = "SELECT COUNT(*) FROM [assoc] where [topic] = @topic AND [group] = @group";
				CreateCommandParameters(_cmdFindAssoc, new string[] { "@topic", "@group" }); 
	
				_cmdFindAttrMap = _connection.CreateCommand();
				_cmdFindAttrMap.CommandText = "SELECT COUNT(*) FROM [attrmap] where [attribute] = @attribute AND [target] = @target";
				CreateCommandParameters(_cmdFindAttrMap, new string[] { "@attribute", "@target" }); 

				_cmdFindAttr = _connection.CreateCommand();
				_cmdFindAttr.CommandText = "SELECT [id] FROM [attributes] where [name] = @name AND [value] = @value";
				CreateCommandParameters(_cmdFindAttr, new string[] { "@name", "@value" }); 

				_cmdRenameFile = _connection.CreateCommand();
				_cmdRenameFile.CommandText = "UPDATE [files] SET [name] = @name, [type] = @type WHERE [id] = @id";
				CreateCommandParameters(_cmdRenameFile, new string[] { "@name", "@type", "@id" }); 

				_cmdFilesByType = _connection.CreateCommand();
				_cmdFilesByType.CommandText = "SELECT [id], [name] from [files] where [type] = @type";
				CreateCommandParameters(_cmdFilesByType, new string[] { "@type" }); 
			}
			catch (Exception exception)
			{
				((IDisposable)this).Dispose();
				// Dispose has already cleared the connection, so the object is left with no
				// connection and no commands.
				_connection = null;
				// Only the message of the original exception is carried into the new one,
				// formatted through D2HConst.ErrorReadingD2HFile.
				throw new Exception(string.Format(D2HConst.ErrorReadingD2HFile, exception.Message));
			}
		}

		/// <summary>
		/// Sets _defaultTarget from the id stored on the LastTarget property row. If there is no
		/// such row, it uses the first target of type 2. If neither exists or any query fails,
		/// _defaultTarget keeps its previous value.
		/// </summary>
		void LoadDefaultTarget()
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				// get last target stored in the project properties
				cmd.CommandText = @"SELECT [id] FROM [properties] WHERE [name] = 'LastTarget'";
				object lastTarget = cmd.ExecuteScalar();
				if (lastTarget != null)
				{
					// ExecuteScalar returns null when no LastTarget row exists, which is why the
					// null check comes first. A non-null value must be an Int32 for this cast.
					_defaultTarget = (int)lastTarget;
				}
				else
				{
					// otherwise take the first target with type == 2 (HTML Help)
					ArrayList values = ReadTargets(2);
					if (values.Count != 0)
					{
						_defaultTarget = (int)values[0];
					}
				}
			}
			catch
			{
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}


		/// <summary>
		/// Disposes every prepared command through CommandDispose, which also nulls the fields, and
		/// then closes the connection. Calling it twice does no harm because every reference is
		/// null-checked or already null.
		/// </summary>
		void IDisposable.Dispose()
		{
			CommandDispose(ref _cmdInsertFiles);
			CommandDispose(ref _cmdInsertTopics);
			CommandDispose(ref _cmdSetTopicInFiles);
			CommandDispose(ref _cmdInsertJumps);
			CommandDispose(ref _cmdInsertKeywords);
			CommandDispose(ref _cmdInsertIndex);
			CommandDispose(ref _cmdInsertGroups);
			CommandDispose(ref _cmdInsertAssoc);
			CommandDispose(ref _cmdInsertTOC);
			CommandDispose(ref _cmdIdentity);
			CommandDispose(ref _cmdDeleteProperties);
			CommandDispose(ref _cmdInsertProperties);
			CommandDispose(ref _cmdInsertTargets);
			CommandDispose(ref _cmdInsertMap);
			CommandDispose(ref _cmdDeleteExtender);
			CommandDispose(ref _cmdInsertExtenderStr);
			CommandDispose(ref _cmdInsertExtenderNum);
			CommandDispose(ref _cmdSetAsciiName);
			CommandDispose(ref _cmdFindKeywords);
			CommandDispose(ref _cmdFindIndex);
			CommandDispose(ref _cmdFindGroups);
			CommandDispose(ref _cmdFindAssoc);
			CommandDispose(ref _cmdFindAttrMap);
			CommandDispose(ref _cmdFindAttr);
			CommandDispose(ref _cmdRenameFile);
			CommandDispose(ref _cmdFilesByType);

			if (_connection != null)
			{
				_connection.Close();
				_connection.Dispose();
			}
			_connection = null;
		}

		/// <summary>
		/// Clears the collection first, so a command that is given new SQL, as in SetFileName, does
		/// not keep parameters from its previous text.
		/// </summary>
		internal void CreateCommandParameters(OleDbCommand command, string[] paramArray)
		{
			command.Parameters.Clear();
			foreach (string paramName in paramArray)
			{
				CreateCommandParameter(command, paramName);
			}
		}

		internal void CreateCommandParameter(OleDbCommand command, string paramName)
		{
			CreateCommandParameter(command, paramName, null);
		}

		/// <summary>
		/// With a null value the parameter's Value is left unset, and callers assign it before
		/// executing.
		/// </summary>
		internal void CreateCommandParameter(OleDbCommand command, string paramName, object paramValue)
		{
			OleDbParameter param = command.CreateParameter();
			param.ParameterName = paramName;
			if (paramValue != null)
			{
				param.Value = paramValue;
			}
			command.Parameters.Add(param);
		}

		/// <summary>
		/// Adds heading styles for the deeper levels, caches style ids by builtin code, reads the
		/// topic types of the heading styles, and then applies several fixed corrections to the
		/// project. The style ids and topic-type properties of this class depend on it having run.
		/// </summary>
		internal void Fixup(int tocDepth, StringCollection headingStyleNames)
		{
			// Covers zero-based levels 5 to 8, capped by tocDepth. With tocDepth 7, for example, i
			// takes 5 and 6 and creates styles with builtin codes 6 and 7, but only where
			// headingStyleNames has a non-empty name at that index.
			for (int i = 5; i < 9 && i < tocDepth; i++)
			{
				if ((i < headingStyleNames.Count) && (headingStyleNames[i].Length != 0))
				{
					// Each new style gets level and builtin code i+1 and no topic type. Because it
					// is created before the scan below, it lands in _styleIds.
					CreateStyle(headingStyleNames[i], CreateHeadingStyleHTMLName(i), i + 1, 0, i + 1, -1, 0, 0, -1);
				}
			}

			// Scans every style once. Builtin codes 1 to 9 fill _styleIds, and the codes 29, 15
			// and 55 fill the single-id fields. Rows with other codes are ignored, and a later row
			// with the same code overwrites an earlier one.
			OleDbCommand cmd = _connection.CreateCommand();
			cmd.CommandText = "SELECT [id], [name], [builtin], [explicit] FROM [styles]";
			OleDbDataReader reader = cmd.ExecuteReader();
			try
			{
				while (reader.Read())
				{
					// The casts need non-null Int32 id and builtin values and a Boolean explicit
					// value. Any other value throws out of Fixup after the finally block has
					// closed the reader.
					int id = (int)reader.GetValue(0);
					string name = (string)reader.GetValue(1);
					int builtin = (int)reader.GetValue(2);
					bool isExplicit = (bool)reader.GetValue(3);
					if (builtin >= 1 && builtin <= 9)
					{
						_styleIds[builtin - 1] = id;
					}
					else if (builtin == 29 && isExplicit != false)
					{
						_whatsThisStyle = id;
					}
					else if (builtin == 15)
					{
						_glossaryOfTermsTopicTypeId = id;
					}
					else if (builtin == 55)
					{
						_glossaryHeadingNoAutoLinksStyleId = id;
					}
				}
			}
			finally
			{
				reader.Close();
				cmd.Dispose();
			}

			// Reads the TopicType values already stored on the styles with builtin codes 1, 2 and
			// 4. These reads must come before the loop below, which overwrites every heading
			// style's TopicType.
			_contentsTopicTypeId = GetTopicTypeIdByHeadingLevel(0);
			_conceptualTopicTypeId = GetTopicTypeIdByHeadingLevel(1);
			_proceduralTopicTypeId = GetTopicTypeIdByHeadingLevel(3);

			//set "Conceptual" value for all styles
			if (_conceptualTopicTypeId != -1)
			{
				// Gives every heading style found the conceptual topic type. WriteToExtenderNum
				// replaces any TopicType value the style already had.
				for (int i = 0; i < _styleIds.Length; i++)
				{
					int index = _styleIds[i];
					if (index != -1)
					{
						WriteToExtenderNum(_styleIds[i], "TopicType", "styles", 0, _conceptualTopicTypeId);
					}
				}
			}

			//fix for style sheet file names
			try
			{
				// Each rename looks up a fixed file name and then updates that row by id. If a
				// name is missing, the null scalar makes the cast throw. The catch then silently
				// skips that rename and every step after it, including the target fix.
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [id] FROM [files] WHERE [name] = 'C1H_Source_full.css'";
				int styleFileId = (int)cmd.ExecuteScalar();
				cmd.CommandText = "UPDATE [files] SET [name] = 'C1H_Source_short.css' WHERE [id] = " + styleFileId.ToString();
				cmd.ExecuteNonQuery();
				cmd.CommandText = "SELECT [id] FROM [files] WHERE [name] = 'C1H_HTML_full.css'";
				int styleFileId2 = (int)cmd.ExecuteScalar();
				cmd.CommandText = "UPDATE [files] SET [name] = 'C1H_HTML_short.css' WHERE [id] = " + styleFileId2.ToString();
				cmd.ExecuteNonQuery();
				cmd.CommandText = "SELECT [id] FROM [files] WHERE [name] = 'C1H_Help_full.css'";
				int styleFileId3 = (int)cmd.ExecuteScalar();
				cmd.CommandText = "UPDATE [files] SET [name] = 'C1H_Help_short.css' WHERE [id] = " + styleFileId3.ToString();
				cmd.ExecuteNonQuery();
				cmd.CommandText = "SELECT [id] FROM [files] WHERE [name] = 'C1H_Print_nomargin.css'";
				int styleFileId4 = (int)cmd.ExecuteScalar();
				cmd.CommandText = "UPDATE [files] SET [name] = 'C1H_Print_short.css' WHERE [id] = " + styleFileId4.ToString();
				cmd.ExecuteNonQuery();
				//fix for rules target
				cmd.CommandText = "SELECT [id] FROM [targets] WHERE [type] = " + (int)D2HConst.TargetTypeManual;
				int rulesTarget = (int)cmd.ExecuteScalar();
				cmd.CommandText = "DELETE FROM [extender] WHERE [id] = " + rulesTarget.ToString() + " AND [table] = 'targets' AND [name] = 'Template'";
				cmd.ExecuteNonQuery();
			}
			catch 
			{
			}
			finally
			{
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Inserts a topic row and returns its new id. When singleTopic is true, the file row is
		/// also pointed at this topic. It throws when either write does not affect exactly one row.
		/// </summary>
		internal int AddTopic(string title, int file, int style, int order, int parent, int docStyle, bool singleTopic)
		{
			// An empty title is stored as "(empty)". A null title throws here, before anything is
			// written.
			_cmdInsertTopics.Parameters["@title"].Value = title.Length == 0 ? "(empty)" : title;
			_cmdInsertTopics.Parameters["@file"].Value = file;
			_cmdInsertTopics.Parameters["@style"].Value = style;
			_cmdInsertTopics.Parameters["@order"].Value = order;
			_cmdInsertTopics.Parameters["@parent"].Value = parent;
			_cmdInsertTopics.Parameters["@docstyle"].Value = docStyle;
			// Every topic gets a freshly generated GUID string.
			_cmdInsertTopics.Parameters["@guid"].Value = System.Guid.NewGuid().ToString();
			
			if (_cmdInsertTopics.ExecuteNonQuery() != 1)
			{
				throw new Exception(D2HConst.ErrorWritingToTopics);
			}

			// This identity read must come before the files update, because the topic id is needed
			// there.
			int topic = (int)_cmdIdentity.ExecuteScalar();
			if (singleTopic)
			{
				_cmdSetTopicInFiles.Parameters["@topic"].Value = topic;
				_cmdSetTopicInFiles.Parameters["@id"].Value = file;
				if (_cmdSetTopicInFiles.ExecuteNonQuery() != 1)
				{
					throw new Exception(D2HConst.ErrorWritingToFiles);
				}
			}
			return topic;
		}

		/// <summary>
		/// Creates a target that copies the type, build-attribute assignments and extender settings
		/// of the source target, and gives it its own output folder. It returns the new id, or -1
		/// on any failure. Rows already written before a failure are kept.
		/// </summary>
		internal int AddTarget(string name, string folder, int source)
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [type] FROM [targets] WHERE [id] = " + source.ToString();
				// The type column is read as a 16-bit integer, so the cast fails unless the
				// provider returns Int16. An unknown source id gives a null scalar and also ends
				// in -1.
				short type = (short)cmd.ExecuteScalar();
			
				_cmdInsertTargets.Parameters["@name"].Value = name;
				_cmdInsertTargets.Parameters["@type"].Value = type;
				// An empty folder is replaced by the default folder for the type, and a name
				// already in use gets a numbered suffix.
				_cmdInsertTargets.Parameters["@dir"].Value = GetNewTargetFolder(folder, type);

				if (_cmdInsertTargets.ExecuteNonQuery() != 1)
				{
					throw new Exception(D2HConst.ErrorWritingToTargets);
				}

				// The new target id must be read before the copies, which insert rows of their
				// own.
				int target = (int)_cmdIdentity.ExecuteScalar();
				CopyAttributes(source, target);
				CopyTargetProperties(source, target);
				return target;
			}
			catch
			{
				return -1;
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// Maps a zero-based heading level to an HTML element name. Levels 0 to 5 give H1 to H6.
		/// Deeper levels reuse H6 with a level suffix, so level 7 gives "H6.level8".
		/// </summary>
		private string CreateHeadingStyleHTMLName(int level)
		{
			if (level < 6)
			{
				return "H" + (level + 1).ToString();
			}
			return "H" + (6).ToString() + ".level" + (level + 1).ToString();
		}

        /// <summary>
        /// Returns a folder name no existing target uses, compared case-insensitively. If "NetHelp"
        /// and "NetHelp (2)" are both taken, the loop tries " (3)" next and returns "NetHelp (3)".
        /// </summary>
        private string GetNewTargetFolder(string folder, short type)
        {
            if (folder == string.Empty)
            {
                folder = GetTargetFolder(type);
            }
            Hashtable folders = ReadTargetFolders();
            if (!folders.Contains(folder))
            {
                return folder;
            }
            int i = 2;
            string s1 = string.Format(" ({0})", i.ToString());
            while (folders.Contains(folder + s1))
            {
                s1 = string.Format(" ({0})", (++i).ToString());
            }
            return folder + s1;
        }

		/// <summary>
		/// Default output folder for each target type constant. An unknown type gives an empty
		/// string, which GetNewTargetFolder still checks against existing folders.
		/// </summary>
		private string GetTargetFolder(short type)
		{
			switch (type)
			{
				case D2HConst.TargetTypeHtmlHelp:
					return "HTMLHelp";

				case D2HConst.TargetTypeJavaHelp:
					return "JavaHelp";

				case D2HConst.TargetTypeManual:
					return "Manual";

				case D2HConst.TargetTypeMsHelp:
					return "MSHelp";

				case D2HConst.TargetTypeMsHelpViewer:
					return "MHS";

				case D2HConst.TargetTypeNetHelp:
					return "NetHelp";

				case D2HConst.TargetTypeWinHelp:
					return "Help";


				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Copies every extender row of the source target to the destination, always under target
		/// 0, whatever target value the source row had. All rows are read and the reader is closed
		/// before any write on the same connection starts.
		/// </summary>
		void CopyTargetProperties
     (int source, int destination)
		{
			ArrayList items = new ArrayList();
			//create a list of values to insert
            OleDbCommand cmd = null;
            OleDbDataReader reader = null;
            try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [name], [value], [number] FROM [extender] WHERE [table] = 'targets' AND [id] = " + source.ToString();
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					object name = reader.GetValue(0);
					object value = reader.GetValue(1);
					object number = reader.GetValue(2);
					items.Add(new object[] { name, value, number });
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			// A non-empty string value takes precedence over the number. A row with an empty value
			// and a non-Int32 number, or with a name that is not a non-empty string, is not
			// copied.
			foreach (object[] item in items)
			{
				object name = item[0];
				object value = item[1];
				object number = item[2];
				if (name != null && name.GetType() == typeof(string) && ((string)name).Length != 0)
				{
					if (value != null && value.GetType() == typeof(string) && ((string)value).Length != 0) 
					{
						WriteToExtenderStr(destination, (string)name, "targets", 0, (string)value);
					}
					else
					{
						if (number != null && number.GetType() == typeof(Int32)) 
						{
							WriteToExtenderNum(destination, (string)name, "targets", 0, (int)number);
						}
					}
				}
			}
		}


		/// <summary>
		/// Returns the id of the keyword with this name under this parent, inserting it if needed.
		/// If topic is non-zero, it also links the keyword to that topic in the index with type 2
		/// unless the link exists. An empty keyword returns 0 without any query.
		/// </summary>
		internal int AddKeyword(string keyword, int parent, int topic, int auto)
		{
			int id = 0;
			if (keyword.Length == 0)
			{
				return 0;
			}

			try
			{
				// Both the lookup and the insert use the value returned by TruncateForDB, so a
				// later call with the same text finds the row inserted here.
				string key = _feedback.TruncateForDB(keyword);
				_cmdFindKeywords.Parameters["@name"].Value = key;
				_cmdFindKeywords.Parameters["@parent"].Value = parent;
				object keywordObj = _cmdFindKeywords.ExecuteScalar();
				if (keywordObj != null)
				{
					id = (int)keywordObj;
				}
				else
				{
					id = InsertKeyword(key, parent, auto);
				}

				// A topic of 0 means the caller only wants the keyword id, so no index row is
				// written.
				if (topic != 0)
				{
					_cmdFindIndex.Parameters["@topic"].Value = topic;
					_cmdFindIndex.Parameters["@keyword"].Value = id;
					keywordObj = _cmdFindIndex.ExecuteScalar();

					// The COUNT check keeps each topic and keyword pair to a single index row.
					if (keywordObj == null || (int)keywordObj == 0)
					{
						AddIndex(topic, id, 2);
					}
				}
			}
			catch
			{
			}
			// Errors are swallowed. If the failure happened before the keyword id was known, the
			// result is 0. If it happened in the index step, the keyword id is still returned.
			return id;
		}

		/// <summary>
		/// Finds or inserts a group by name, then associates it with the topic with type 2 unless
		/// that pair already exists. An empty name does nothing, and all errors are swallowed.
		/// </summary>
		internal void AddGroup(string group, int topic, int auto)
		{
			if (group.Length == 0)
			{
				return;
			}

			try
			{
				string grp = _feedback.TruncateForDB(group);
				_cmdFindGroups.Parameters["@name"].Value = grp;

				int groupId;

				object groupObj = _cmdFindGroups.ExecuteScalar();
				if (groupObj != null)
				{
					groupId = (int)groupObj;
				}
				else
				{
					groupId = InsertGroup(grp, auto);
				}
			
				// Unlike AddKeyword, the association is always attempted, even when topic is 0.
				_cmdFindAssoc.Parameters["@topic"].Value = topic;
				_cmdFindAssoc.Parameters["@group"].Value = groupId;
				groupObj = _cmdFindAssoc.ExecuteScalar();

				if (groupObj == null || (int)groupObj == 0)
				{
					AddAssoc(topic, groupId, 2);
				}
			}
			catch
			{
			}
		}

		internal void WriteToExtenderStr(int id, string name, string table, int target, string value)
		{
			WriteToExtenderStr(id, name, table, target, value, 0);
		}

		/// <summary>
		/// Replaces the string setting for one id, name, table and target. The delete and the
		/// insert swallow their errors separately, so when the insert fails after a successful
		/// delete, the setting is simply gone.
		/// </summary>
		internal void WriteToExtenderStr(int id, string name, string table, int target, string value, int auto)
		{
			try
			{
				_cmdDeleteExtender.Parameters["@id"].Value = id;
				_cmdDeleteExtender.Parameters["@name"].Value = name;
				_cmdDeleteExtender.Parameters["@table"].Value = table;
				_cmdDeleteExtender.Parameters["@target"].Value = target;
				_cmdDeleteExtender.ExecuteNonQuery();
			}
			catch
			{
			}
			try
			{
				_cmdInsertExtenderStr.Parameters["@id"].Value = id;
				_cmdInsertExtenderStr.Parameters["@name"].Value = name;
				_cmdInsertExtenderStr.Parameters["@table"].Value = table;
				// Only the value passes through TruncateForDB. The name and table are stored
				// exactly as given.
				_cmdInsertExtenderStr.Parameters["@value"].Value = _feedback.TruncateForDB(value);
				_cmdInsertExtenderStr.Parameters["@target"].Value = target;
				_cmdInsertExtenderStr.Parameters["@auto"].Value = auto;
				_cmdInsertExtenderStr.ExecuteNonQuery();
			}
			catch
			{
			}
		}

		internal void WriteToExtenderNum(int id, string name, string table, int target, int value)
		{
			WriteToExtenderNum(id, name, table, target, value, 0);
		}

		/// <summary>
		/// Numeric counterpart of WriteToExtenderStr. It writes the number column and follows the
		/// same delete-then-insert and error rules.
		/// </summary>
		internal void WriteToExtenderNum(int id, string name, string table, int target, int value, int auto)
		{
			try
			{
				_cmdDeleteExtender.Parameters["@id"].Value = id;
				_cmdDeleteExtender.Parameters["@name"].Value = name;
				_cmdDeleteExtender.Parameters["@table"].Value = table;
				_cmdDeleteExtender.Parameters["@target"].Value = target;
				_cmdDeleteExtender.ExecuteNonQuery();
			}
			catch
			{
			}
			try
			{
				_cmdInsertExtenderNum.Parameters["@id"].Value = id;
				_cmdInsertExtenderNum.Parameters["@name"].Value = name;
				_cmdInsertExtenderNum.Parameters["@table"].Value = table;
				_cmdInsertExtenderNum.Parameters["@number"].Value = value;
				_cmdInsertExtenderNum.Parameters["@target"].Value = target;
				_cmdInsertExtenderNum.Parameters["@auto"].Value = auto;
				_cmdInsertExtenderNum.ExecuteNonQuery();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Topic-level settings are stored with the topic id under table "topics" and target 0. The
		/// auto value is passed through to the row.
		/// </summary>
		internal void SetTopicDisplayTitle(int topic, string displayTitle, int auto)
		{
			WriteToExtenderStr(topic, "DisplayTitle", "topics", 0, displayTitle, auto);
		}

		internal void SetTopicContentsTitle(int topic, string contentsTitle, int auto)
		{
			WriteToExtenderStr(topic, "ContentsTitle", "topics", 0, contentsTitle, auto);
		}

		internal void SetTopicWinHelpMacro(int topic, string winhelpMacro, int auto)
		{
			WriteToExtenderStr(topic, "WinHelpMacro", "topics", 0, winhelpMacro, auto);
		}

		internal void SetTopicCondition(int topic, string condition, int auto)
		{
			WriteToExtenderStr(topic, "Condition", "topics", 0, condition, auto);
		}

		/// <summary>
		/// Unlike the other topic setters, this updates the topics row directly and throws unless
		/// exactly one row changed, so the topic id must already exist.
		/// </summary>
		internal void SetTopicAsciiName(int topic, string asciiName)
		{
			_cmdSetAsciiName.Parameters["@asciiname"].Value = asciiName;
			_cmdSetAsciiName.Parameters["@id"].Value = topic;
			if (_cmdSetAsciiName.ExecuteNonQuery() != 1)
			{
				throw new Exception(D2HConst.ErrorWritingToTopics);
			}
		}
    
		/// <summary>
		/// Rebuilds the Build attributes from the given names and assigns every one of them to
		/// every target. Only the attributes table is cleared first. Existing attrmap rows are not
		/// removed here.
		/// </summary>
		internal void SetBuildAttributes(StringCollection attrs)
		{
			DeleteBuildAttributes();

			Hashtable targetIds = ReadTargetTypes();
			Hashtable attrIds = AddBuildAttributes(attrs);
			
			AssignAttributes(attrIds, targetIds);
		}

		internal void DeleteBuildAttributes()
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "DELETE FROM [attributes] WHERE [name] = 'Build'";
				cmd.ExecuteNonQuery();
			}
			catch
			{
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// Adds or finds one Build attribute and, when assign is true, maps it to every target. The
		/// id is found by matching the name among the returned values. It is 0 when the attribute
		/// could not be found or inserted.
		/// </summary>
		internal int AddBuildAttribute(string name, bool assign)
		{
			StringCollection attrs = new StringCollection();
			attrs.Add(name);
			Hashtable attrIds = AddBuildAttributes(attrs);
			if (assign)
			{
				AssignAttributes(attrIds, ReadTargetTypes());
			}
			foreach (DictionaryEntry entry in attrIds)
			{
				if (entry.Value.Equals(name))
				{
					return (int)entry.Key;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns a table of attribute id to original name for each name, reusing an existing
		/// Build row whose value matches and inserting one otherwise. A failure on one name only
		/// skips that name.
		/// </summary>
		internal Hashtable AddBuildAttributes(StringCollection attrs)
		{
			Hashtable result = new Hashtable();
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText =
					"INSERT INTO [attributes] ([name], [value], [style], [script], [number]) " + 
					" VALUES ('Build', @value, 0, 0, 0)";
				CreateCommandParameters(cmd, new string[] { "@value" });

				// The name parameter is set once for the whole loop because every attribute
				// handled here is named Build.
				_cmdFindAttr.Parameters["@name"].Value = "Build";

				foreach (string attr in attrs)
				{
					try
					{
						string val = _feedback.TruncateForDB(attr);
						_cmdFindAttr.Parameters["@value"].Value = val;
						object attrObj = _cmdFindAttr.ExecuteScalar();
						if (attrObj != null && (int)attrObj != 0)
						{
							// If two input names map to the same stored value, the second Add
							// throws on the duplicate key and is skipped by the inner catch.
							result.Add((int)attrObj, attr);
							continue;
						}

						cmd.Parameters["@value"].Value = val;
						cmd.ExecuteNonQuery();
						// The key is the raw identity object. AddBuildAttribute and
						// AssignAttributes later cast it to int.
						result.Add(_cmdIdentity.ExecuteScalar(), attr);
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Maps each attribute to each target, except that an attribute named HeadersAndFooters,
		/// compared case-insensitively, is never mapped to a TargetTypeManual target. A failure on
		/// one pair does not stop the others.
		/// </summary>
		internal void AssignAttributes(Hashtable attrIds, Hashtable targetIds)
		{
			foreach (DictionaryEntry attrEntry in attrIds)
			{
				int attrId = (int)attrEntry.Key;

				string attr = (string)attrEntry.Value;
				foreach (DictionaryEntry targetEntry in targetIds)
				{
					int targetId = (int)targetEntry.Key;
					// Target types come from ReadTargetTypes as boxed shorts, so the cast is to
					// short and not to int.
					short type = (short)targetEntry.Value;
					if (type == D2HConst.TargetTypeManual && string.Compare(attr, "HeadersAndFooters", true) == 0)
					{
						continue;
					}
					
					try
					{
						AssignAttribute(attrId, targetId);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Inserts an attrmap row only when the same attribute and target pair is not already
		/// present. All errors are swallowed.
		/// </summary>
		internal void AssignAttribute(int attrId, int targetId)
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "INSERT INTO [attrmap] ([attribute], [target]) VALUES (@attribute, @target)";
				CreateCommandParameters(cmd, new string[] { "@attribute", "@target" });

				_cmdFindAttrMap.Parameters["@attribute"].Value = attrId;
				_cmdFindAttrMap.Parameters["@target"].Value = targetId;
				object attrMap = _cmdFindAttrMap.ExecuteScalar();
				if (attrMap != null && (int)attrMap != 0)
				{
					return;
				}

				cmd.Parameters["@attribute"].Value = attrId;
				cmd.Parameters["@target"].Value = targetId;
				cmd.ExecuteNonQuery();
			}
			catch
			{
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// Deletes the mapping row or rows for the pair. A missing pair is not an error.
		/// </summary>
		internal void UnassignAttribute(int attrId, int targetId)
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "DELETE FROM [attrmap] WHERE [attribute] = @attribute AND [target] = @target";
				CreateCommandParameters(cmd, new string[] { "@attribute", "@target" });
				cmd.Parameters["@attribute"].Value = attrId;
				cmd.Parameters["@target"].Value = targetId;
				cmd.ExecuteNonQuery();
			}
			catch
			{
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// Copies the source target's attribute assignments to the destination target. The ids are
		/// all read first and the reader is closed before any insert runs. Each insert fails on its
		/// own without stopping the rest.
		/// </summary>
		void CopyAttributes(int sourceTarget, int destTarget)
		{
			OleDbCommand cmd = _connection.CreateCommand();
			ArrayList attrIds = new ArrayList();
			cmd.CommandText = "SELECT [attribute] FROM [attrmap] WHERE [target] = " + sourceTarget.ToString();
			OleDbDataReader reader = cmd.ExecuteReader();
			try
			{
				while (reader.Read())
				{
					attrIds.Add(reader.GetValue(0));
				}
			}
			finally
			{
				reader.Close();
			}

			cmd.CommandText = "INSERT INTO [attrmap] ([attribute], [target]) VALUES (@attribute, @target)";
			CreateCommandParameters(cmd, new string[] { "@attribute", "@target" });
			foreach (object attrId in attrIds)
			{
				if (attrId == null)
				{
					continue;
				}
				try
				{
					cmd.Parameters["@attribute"].Value = attrId;
					cmd.Parameters["@target"].Value = destTarget;
					cmd.ExecuteNonQuery();
				}
				catch
				{
				}
			}
			cmd.Dispose();
		}

		/// <summary>
		/// Registers the glossary file and records its id as the project's Glossary setting. The
		/// new file id is discarded.
		/// </summary>
		internal bool AddGlossary(string fileName, string baseName, int type, int order)
		{
			int id;
			return AddGlossary(fileName, baseName, type, order, true, out id);
		}

		/// <summary>
		/// Inserts a file row for the glossary and returns true unless any step throws. The id
		/// output keeps 0 unless the identity comes back as an Int32, and it may already be set
		/// when false is returned.
		/// </summary>
		internal bool AddGlossary(string fileName, string baseName, int type, int order, bool setGlossaryProperty, out int id)
		{
			id = 0;
			OleDbCommand cmd = null;
			try
			{
				_cmdInsertFiles.Parameters["@name"].Value = fileName;
				_cmdInsertFiles.Parameters["@type"].Value = type;
				_cmdInsertFiles.Parameters["@order"].Value = order;
				_cmdInsertFiles.Parameters["@singletopic"].Value = 0;
				_cmdInsertFiles.Parameters["@style"].Value = -1;
				_cmdInsertFiles.Parameters["@title"].Value = DBNull.Value;
				// The base name is stored as given. It does not go through CreateFileBaseName, so
				// it is not checked against or added to the _baseNames cache.
				_cmdInsertFiles.Parameters["@basename"].Value = baseName;
				_cmdInsertFiles.Parameters["@level"].Value = 1;

				if (_cmdInsertFiles.ExecuteNonQuery() != 1)
				{
					throw new Exception(D2HConst.ErrorWritingToFiles);
				}
                object scalar = _cmdIdentity.ExecuteScalar();
				if (scalar != null && scalar.GetType() == typeof(int))
				{
                    id = (int)scalar;
				}
				if (setGlossaryProperty && id != 0)
				{
					// Project-level settings use id -1 under table "project".
					WriteToExtenderNum(-1, "Glossary", "project", 0, id);
				}
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// Takes the field by reference so disposing also nulls it. A second Dispose then finds
		/// nothing to release.
		/// </summary>
		void CommandDispose(ref OleDbCommand command)
		{
			if (command != null)
			{
				command.Dispose();
			}
			command = null;
		}

		/// <summary>
		/// Looks up the TopicType number stored on the heading style cached in slot level of
		/// _styleIds, returning -1 if none. A slot of -1 queries id -1. A level outside 0 to 8
		/// throws.
		/// </summary>
		int GetTopicTypeIdByHeadingLevel(int level)
		{
			OleDbCommand cmd = _connection.CreateCommand();
			int result = -1;
			cmd.CommandText = "SELECT [number] FROM [extender] WHERE [id] = " + _styleIds[level].ToString() +
								" AND [table] = 'styles' AND [name] = 'TopicType' AND [target] = 0";
			try
			{
				object obj = cmd.ExecuteScalar();
				if (obj != null)
				{
					result = (int)obj;
				}
			}
			finally
			{
				cmd.Dispose();
			}
			return result;
		}

		/// <summary>
		/// Inserts a paragraph style and returns its id, or -1 if anything fails. Numeric settings
		/// are written into the SQL as integer literals, and only the two names are parameters. A
		/// builtInId of -1 becomes NULL.
		/// </summary>
		internal int CreateStyle(string styleName, string htmlName, int styleType, int topicType, int builtInId, int autobrowse, int window, int privateStyle, int nonscrolling)
		{
			OleDbCommand cmd = null;
			int result = -1;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "INSERT INTO [styles] ([name], [level], [autokeyword], [autojump], [multilink], [autobrowse], [autobuttons], [autonext], [autoindex], [contentsonly], [script], [window], [affectsappearance], [pageref], [untitled], [private], [midtopic], [nonscrolling], [explicit], [popup], [automap], [hidden], [behavior], [htmlname], [builtin]) " +
						"VALUES(@name, " + styleType.ToString() + ", 0, -1, -1, " + autobrowse.ToString() + ", 0, 0, 0, 0, 0, " + window.ToString() +
						", 0, 0, 0, " + privateStyle.ToString() + ", 0, " + nonscrolling.ToString() + ", 0, 0, 0, 0, 0, @htmlname, " +
						((builtInId == -1) ? "NULL" : builtInId.ToString()) + ")";

				CreateCommandParameters(cmd, new string[] { "@name", "@htmlname" });
				cmd.Parameters["@name"].Value = styleName;
				cmd.Parameters["@htmlname"].Value = htmlName;

				cmd.ExecuteNonQuery();
				result = (int)_cmdIdentity.ExecuteScalar();

				// Only a positive topic type is recorded as the style's TopicType extender value.
				if (topicType > 0)
				{
					WriteToExtenderNum(result, "TopicType", "styles", 0, topicType);
				}
			}
			catch
			{
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Inserts a character style, with linkType stored in the level column, and returns its id.
		/// Unlike CreateStyle, errors propagate to the caller.
		/// </summary>
		internal int CreateCharacterStyle(string name, string htmlName, int behavior, int linkType, int affectsAppearance, int hidden)
		{
			OleDbCommand cmd = null;
			int result = -1;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "INSERT INTO [styles] ([name], [level], [multilink], [script], [window], [affectsappearance], [hidden], [behavior], [htmlname]) " +
						"VALUES(@name, " + linkType.ToString() + ", -1, 0, 0, " + affectsAppearance.ToString() +
						", " + hidden.ToString() + ", " + behavior.ToString() + ", @htmlname)";
				CreateCommandParameters(cmd, new string[] { "@name", "@htmlname" });
				cmd.Parameters["@name"].Value = name;
				cmd.Parameters["@htmlname"].Value = htmlName;
				cmd.ExecuteNonQuery();

				result = (int)_cmdIdentity.ExecuteScalar();
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Inserts one TOC node and returns its id. The parent and previous values are ids of
		/// earlier entries, so entries are added parent-first and in sibling order. Any result
		/// other than one row throws.
		/// </summary>
		internal int AddTOCEntry(int topic, int parent, int previous, object alias, bool book, int target)
		{
			_cmdInsertTOC.Parameters["@topic"].Value = topic;
			_cmdInsertTOC.Parameters["@parent"].Value = parent;
			_cmdInsertTOC.Parameters["@previous"].Value = previous;
			_cmdInsertTOC.Parameters["@alias"].Value = alias;
			_cmdInsertTOC.Parameters["@book"].Value = book;
			_cmdInsertTOC.Parameters["@target"].Value = target;
			if (_cmdInsertTOC.ExecuteNonQuery() != 1)
			{
				throw new Exception(D2HConst.ErrorWritingToTOC);
			}
			return (int)_cmdIdentity.ExecuteScalar();
		}

		/// <summary>
		/// Throws unless exactly one index row was written. AddKeyword checks for an existing pair
		/// before calling this.
		/// </summary>
		internal void AddIndex(int topic, int keyword, int type)
		{
			_cmdInsertIndex.Parameters["@topic"].Value = topic;
			_cmdInsertIndex.Parameters["@keyword"].Value = keyword;
			_cmdInsertIndex.Parameters["@type"].Value = type;
			if (_cmdInsertIndex.ExecuteNonQuery() != 1)
			{
				throw new Exception(D2HConst.ErrorWritingToIndex);
			}
		}

		internal void AddAssoc(int topic, int group, int type)
		{
			_cmdInsertAssoc.Parameters["@topic"].Value = topic;
			_cmdInsertAssoc.Parameters["@group"].Value = group;
			_cmdInsertAssoc.Parameters["@type"].Value = type;
			if (_cmdInsertAssoc.ExecuteNonQuery() != 1)
			{
				throw new Exception(D2HConst.ErrorWritingToAssoc);
			}
		}

		/// <summary>
		/// Unlike AddIndex and AddAssoc, a failed map insert is swallowed, so the caller never
		/// learns of it.
		/// </summary>
		internal void AddMap(int topic, int value, int auto)
		{
			_cmdInsertMap.Parameters["@topic"].Value = topic;
			_cmdInsertMap.Parameters["@value"].Value = value;
			_cmdInsertMap.Parameters["@auto"].Value = auto;
			try
			{
				if (_cmdInsertMap.ExecuteNonQuery() != 1)
				{
					throw new Exception(D2HConst.ErrorWritingToMap);
				}
			}
			catch
			{
			}
		}

		internal void AddJump(int topic, string value, int auto)
		{
			AddJump(topic, value, auto, 0);
		}

		/// <summary>
		/// The three-argument overload passes style 0.
		/// </summary>
		internal void AddJump(int topic, string value, int auto, int style)
		{
			_cmdInsertJumps.Parameters["@name"].Value = value;
			_cmdInsertJumps.Parameters["@topic"].Value = topic;
			_cmdInsertJumps.Parameters["@auto"].Value = auto;
			_cmdInsertJumps.Parameters["@style"].Value = style;
			if (_cmdInsertJumps.ExecuteNonQuery() != 1)
			{
				throw new Exception(D2HConst.ErrorWritingToJumps);
			}
		}

		/// <summary>
		/// Removes every property row with this name, whatever its id, and then inserts one new
		/// row. The name therefore ends up with a single row, provided the insert succeeds.
		/// </summary>
		internal int SetProperty(int id, string name, string value)
		{
			try
			{
				_cmdDeleteProperties.Parameters["@name"].Value = name;
				_cmdDeleteProperties.ExecuteNonQuery();
			}
			catch
			{
			}
			return AddProperty(id, name, value);
		}

		/// <summary>
		/// Returns the number of rows inserted. A failure throws from ExecuteNonQuery.
		/// </summary>
		internal int AddProperty(int id, string name, string value)
		{
			_cmdInsertProperties.Parameters["@name"].Value = name;
			_cmdInsertProperties.Parameters["@value"].Value = value;
			_cmdInsertProperties.Parameters["@id"].Value = id;
			return _cmdInsertProperties.ExecuteNonQuery();
		}

		/// <summary>
		/// Inserts a file row and returns its id. An empty title is stored as NULL, and the base
		/// name is made unique through CreateFileBaseName.
		/// </summary>
		internal int AddFile(string name, int type, int order, int singleTopic, int style, string title, string baseName, int level)
		{
			_cmdInsertFiles.Parameters["@name"].Value = name;
			_cmdInsertFiles.Parameters["@type"].Value = type;
			_cmdInsertFiles.Parameters["@order"].Value = order;
			_cmdInsertFiles.Parameters["@singletopic"].Value = singleTopic;
			_cmdInsertFiles.Parameters["@style"].Value = style;
			_cmdInsertFiles.Parameters["@title"].Value = (title.Length != 0) ? (object)title : DBNull.Value;
			_cmdInsertFiles.Parameters["@basename"].Value = CreateFileBaseName(name);
			_cmdInsertFiles.Parameters["@level"].Value = level;
			if (_cmdInsertFiles.ExecuteNonQuery() != 1)
			{
				throw new Exception(D2HConst.ErrorWritingToFiles);
			}
			return (int)_cmdIdentity.ExecuteScalar();
		}

		/// <summary>
		/// Inserts a window with fixed default geometry, colors and flags for both help formats and
		/// returns its id. Only the name comes from the caller.
		/// </summary>
		internal int AddWindow(string name)
		{
			OleDbCommand cmd = null;
			int result;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "INSERT INTO windows ([name], [wh_caption], [wh_left], [wh_top], [wh_width], [wh_height], [wh_colortopic], [wh_colortitle], [wh_buttons], [wh_state], [hh_caption], [hh_left], [hh_top], [hh_width], [hh_height], [hh_buttons], [hh_state], [hh_tab], [hh_style], [hh_exstyle]) " +
								"VALUES (@name, '', 680, 60, 335, 600, " + (0x00e2ffff).ToString() + ", " + (0x00c0c0c0).ToString() + ", 0, 2, '', 700, 10, 315, 500, 0, 2, 0, 0, 0)";
				CreateCommandParameters(cmd, new string[] { "@name" });
				cmd.Parameters["@name"].Value = name;
				if (cmd.ExecuteNonQuery() != 1)
				{
					throw new Exception(D2HConst.ErrorWritingToWindows);
				}
				result = (int)_cmdIdentity.ExecuteScalar();
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}


		/// <summary>
		/// Stores the WinHelp settings of a window as extender rows under table "windows" for the
		/// given target. Null caption and macro strings are stored as empty strings. Each setting
		/// replaces its previous value.
		/// </summary>
		internal void UpdateWinHelpWindow(int id, string caption, Rectangle rectangle,
			int topicColor, int titleColor, int maximized, int backButton, int browseButtons, int contentsButton,
			int findButton, int topicsButton, int indexButton, int optionsButton, int printButton, int onTop, int autoHeight, string macro, int target)
		{
			if (macro == null)
			{
				macro = string.Empty;
			}
			if (caption == null)
			{
				caption = string.Empty;
			}
			string extenderTable = "windows";
			WriteToExtenderStr(id, "Caption", extenderTable, target, caption);
			WriteToExtenderStr(id, "WinHelpMacro", extenderTable, target, macro);
			WriteToExtenderNum(id, "Top", extenderTable, target, rectangle.Top);
			WriteToExtenderNum(id, "Left", extenderTable, target, rectangle.Left);
			WriteToExtenderNum(id, "Width", extenderTable, target, rectangle.Width);
			WriteToExtenderNum(id, "Height", extenderTable, target, rectangle.Height);
			WriteToExtenderNum(id, "TopicColor", extenderTable, target, topicColor);
			// The titleColor argument is stored under the NonscrollingColor setting.
			WriteToExtenderNum(id, "NonscrollingColor", extenderTable, target, titleColor);
			WriteToExtenderNum(id, "Maximized", extenderTable, target, maximized);
			WriteToExtenderNum(id, "ShowBackButton", extenderTable, target, backButton);
			WriteToExtenderNum(id, "ShowBrowseButtons", extenderTable, target, browseButtons);
			WriteToExtenderNum(id, "ShowContentsButton", extenderTable, target, contentsButton);
			WriteToExtenderNum(id, "ShowFindButton", extenderTable, target, findButton);
			WriteToExtenderNum(id, "ShowHelpTopicsButton", extenderTable, target, topicsButton);
			WriteToExtenderNum(id, "ShowIndexButton", extenderTable, target, indexButton);
			WriteToExtenderNum(id, "ShowOptionsButton", extenderTable, target, optionsButton);
			WriteToExtenderNum(id, "ShowPrintButton", extenderTable, target, printButton);
			WriteToExtenderNum(id, "AlwaysOnTop", extenderTable, target, onTop);
			WriteToExtenderNum(id, "AutoSizeHeight", extenderTable, target, autoHeight);
		}

		/// <summary>
		/// Topic types are styles rows with level 99, which ReadTopicTypes selects and
		/// ReadTopicStyles excludes. Each one is inserted as private, and its id is returned.
		/// Errors propagate.
		/// </summary>
		internal int AddTopicType(string name, int autoBrowse, int autoButtons, int contentsOnly, int window, int untitled, int midTopic, int nonscrolling, int suppressEmptyTopic)
		{
			OleDbCommand cmd = null;
			int result;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "INSERT INTO [styles] ([name], [level], [autokeyword], [autojump], [multilink], [autobrowse], [autobuttons], [autonext], [autoindex], [contentsonly], [script], [window], [affectsappearance], [pageref], [untitled], [private], [midtopic], [nonscrolling], [explicit], [popup], [automap], [hidden], [behavior], [suppressemptytopics]) " +
						"VALUES(@name, " + (99).ToString() + ", 0, -1, -1, " + autoBrowse.ToString() + ", " + autoButtons.ToString() + ", 0, 0, " + contentsOnly.ToString() + ", 0, " + window.ToString() + ", 0, 0, " + untitled.ToString() + ", -1, " + midTopic.ToString() + ", " + nonscrolling.ToString() + ", 0, 0, 0, 0, 0, " + suppressEmptyTopic.ToString() + ")";
				CreateCommandParameters(cmd, new string[] { "@name" });
				cmd.Parameters["@name"].Value = name;
				cmd.ExecuteNonQuery();
				result = (int)_cmdIdentity.ExecuteScalar(); 
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Inserts without checking for duplicates. AddKeyword runs the lookup first.
		/// </summary>
		internal int InsertKeyword(string keyword, int parent, int auto)
		{
			_cmdInsertKeywords.Parameters["@name"].Value = keyword;
			_cmdInsertKeywords.Parameters["@parent"].Value = parent;
			_cmdInsertKeywords.Parameters["@auto"].Value = auto;
			if (_cmdInsertKeywords.ExecuteNonQuery() != 1)
			{
				throw new Exception(D2HConst.ErrorWritingToKeywords);
			}
			return (int)_cmdIdentity.ExecuteScalar();
		}

		internal int InsertGroup(string group, int auto)
		{
			_cmdInsertGroups.Parameters["@name"].Value = group;
			_cmdInsertGroups.Parameters["@auto"].Value = auto;
			if (_cmdInsertGroups.ExecuteNonQuery() != 1)
			{
				throw new Exception(D2HConst.ErrorWritingToGroups);
			}
			return (int)_cmdIdentity.ExecuteScalar();
		}

		internal ArrayList ReadTargets()
		{
			return ReadTargets(null);
		}

		/// <summary>
		/// Returns the ids of all targets, or only those of the given type when type is not null.
		/// The type is written into the SQL through its ToString.
		/// </summary>
		internal ArrayList ReadTargets(object type)
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			ArrayList result = new ArrayList();
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [id] FROM [targets]";
				if (type != null)
				{
					cmd.CommandText += " WHERE [type] = " + type.ToString();
				}
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					result.Add(reader.GetValue(0));
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a table of target id to type as boxed shorts. Errors are swallowed, so a partial
		/// or empty table may come back.
		/// </summary>
		internal Hashtable ReadTargetTypes()
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			Hashtable result = new Hashtable();
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [id], [type] FROM [targets]";
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					result.Add(reader.GetValue(0), reader.GetValue(1));
				}
			}
			catch
			{
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a table of output folder to target id. A second target whose folder differs only
		/// in case makes Add throw, and the exception reaches the caller.
		/// </summary>
		private Hashtable ReadTargetFolders()
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			//folder names are compared case-insensitively
			Hashtable result = CollectionsUtil.CreateCaseInsensitiveHashtable();
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [id], [dir] FROM [targets]";
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					result.Add(reader.GetValue(1), reader.GetValue(0));
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns id, name and level arrays for every style with a positive level other than 99,
		/// which marks topic types.
		/// </summary>
		internal ArrayList ReadTopicStyles()
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			ArrayList result = new ArrayList();
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [id], [name], [level] FROM [styles] WHERE [level] > 0 and [level] <> " + 99;
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					object[] values = new object[3];
					reader.GetValues(values);
					result.Add(values);
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Character styles are the rows with level zero or below.
		/// </summary>
		internal ArrayList ReadCharacterStyles()
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			ArrayList result = new ArrayList();
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [name] FROM [styles] WHERE [level] <= 0";
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					result.Add(reader.GetValue(0));
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Each row is copied into a 30-slot array. GetValues fills at most that many columns and
		/// leaves the rest null.
		/// </summary>
		internal ArrayList ReadTopicTypes()
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			ArrayList result = new ArrayList();
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT * FROM [styles] WHERE [level] = " + 99;
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					object[] values = new object[30];
					reader.GetValues(values);
					result.Add(values);
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a table of style id to topic type, keeping only positive values. When a style
		/// has several TopicType rows, the first one read wins.
		/// </summary>
		internal ListDictionary ReadAssignedTopicTypes()
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			ListDictionary result = new ListDictionary();
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [id], [number] FROM [extender] WHERE [table] = 'styles' AND [name] = 'TopicType'";
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					int id = (int)reader.GetValue(0);
					int number = (int)reader.GetValue(1);
					if (number > 0)
					{
						if (!result.Contains(id))
						{
							result.Add(id, number);
						}
					}
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a table of window name to id, compared case-insensitively. Duplicate names throw
		/// from Add.
		/// </summary>
		internal Hashtable ReadWindows()
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			Hashtable result = CollectionsUtil.CreateCaseInsensitiveHashtable();
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [id], [name] FROM [windows]";
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					result.Add(reader.GetValue(1), reader.GetValue(0));
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		internal Hashtable ReadTopics()
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			Hashtable result = new Hashtable();
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [id], [title] FROM [topics]";
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					result.Add(reader.GetValue(0), reader.GetValue(1));
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Files of type 1 are returned as a case-insensitive table of name to id.
		/// </summary>
		internal Hashtable ReadTemplates()
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			Hashtable result = CollectionsUtil.CreateCaseInsensitiveHashtable();
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [name], [id] FROM [files] WHERE [type] = " + 1;
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					result.Add(reader.GetValue(0), reader.GetValue(1));
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}



		/// <summary>
		/// Seeds the _baseNames cache through CreateFileBaseName. The keys are compared
		/// case-insensitively, and a duplicate base name throws from Add.
		/// </summary>
		internal Hashtable ReadFilesBaseNames()
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			Hashtable result = CollectionsUtil.CreateCaseInsensitiveHashtable();
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [basename], [id] FROM [files]";
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					result.Add(reader.GetValue(0), reader.GetValue(1));
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// A null name is looked up as an empty string. When no window matches, ExecuteScalar
		/// returns null and the int cast throws.
		/// </summary>
		internal int GetWindowId(string name)
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT [id] FROM [windows] WHERE [name] = @name";
				CreateCommandParameters(cmd, new string[] { "@name" });
				cmd.Parameters["@name"].Value = (name == null) ? string.Empty : name;
				return (int)cmd.ExecuteScalar();
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// Valid only after Fixup. It returns -1 for a level with no style and throws for a level
		/// outside 0 to 8.
		/// </summary>
		internal int GetStyleByLevel(int level)
		{
			return _styleIds[level];
		}
    
		internal void SetLanguage(int language)
		{
			SetLanguage(language, ReadTargets());
		}

		/// <summary>
		/// Writes the locale, plus the ANSI code page and its charset name when they can be
		/// derived, to each target. For example, 1033 gives code page 1252 and "windows-1252". If
		/// the culture or encoding cannot be created, only Locale is written.
		/// </summary>
		internal void SetLanguage(int language, ArrayList targets)
		{
			int codePage = 0;
			string webName = string.Empty;
			try
			{
                CultureInfo culture = new CultureInfo(language);
				codePage = culture.TextInfo.ANSICodePage;
				Encoding encoding = Encoding.GetEncoding(codePage);
				webName = encoding.WebName;
			}
			catch
			{
			}

			int len = targets.Count;
			for (int i = 0; i < len; i++)
			{
				int target = (int)targets[i];
				WriteToExtenderNum(target, "Locale", "targets", 0, language);
				if (codePage != 0)
				{
					WriteToExtenderNum(target, "CodePage", "targets", 0, codePage);
				}
				if (webName.Length != 0)
				{
					WriteToExtenderStr(target, "Charset", "targets", 0, webName);
				}
			}
		}

		/// <summary>
		/// Writes the same default topic to each target id in the list.
		/// </summary>
		internal void SetDefaultTopic(int topic, ArrayList targets)
		{
			int len = targets.Count;

			for (int i = 0; i < len; i++)
			{
				SetDefaultTopic(topic, (int)targets[i]);
			}
		}

		internal void SetDefaultTopic(int topic, int target)
		{
			WriteToExtenderNum(target, "DefaultTopic", "targets", 0, topic);
		}

		/// <summary>
		/// Topic types are stored in the styles table, so renaming one updates a styles row.
		/// </summary>
		internal void SetTopicTypeName(int id, string name)
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "UPDATE [styles] SET [name] = @name WHERE [id] = " + id.ToString();
				CreateCommandParameters(cmd, new string[] { "@name" });
				cmd.Parameters["@name"].Value = name;
				cmd.ExecuteNonQuery();
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		internal void SetWindowName(int id, string name)
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "UPDATE [windows] SET [name] = @name WHERE [id] = " + id.ToString();
				CreateCommandParameters(cmd, new string[] { "@name" });
				cmd.Parameters["@name"].Value = name;
				cmd.ExecuteNonQuery();
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		internal void SetWindowCaption(int id, string text, int target)
		{
			if (text == null)
			{
				text = string.Empty;
			}
			WriteToExtenderStr(id, "Caption", "windows", target, text);
		}

		internal void SetTargetName(int id, string name)
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "UPDATE [targets] SET [name] = @name WHERE [id] = " + id.ToString();
				CreateCommandParameters(cmd, new string[] { "@name" });
				cmd.Parameters["@name"].Value = name;
				cmd.ExecuteNonQuery();
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// An empty folder leaves the dir column unchanged and renames only. This folder is not
		/// checked for uniqueness the way AddTarget's folder is.
		/// </summary>
		internal void SetTargetName(int id, string name, string folder)
		{
			if (folder == string.Empty)
			{
				SetTargetName(id, name);
				return;
			}
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "UPDATE [targets] SET [name] = @name, [dir] = @dir WHERE [id] = " + id.ToString();
				CreateCommandParameters(cmd, new string[] { "@name", "@dir" });

				cmd.Parameters["@name"].Value = name;
				cmd.Parameters["@dir"].Value = folder;
				cmd.ExecuteNonQuery();
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// Applies the same title to every target, each in whatever form SetTargetTitle uses for
		/// its type.
		/// </summary>
		internal void SetTargetsTitle(string text)
		{
			foreach (DictionaryEntry entry in ReadTargetTypes())
			{
				SetTargetTitle((int)entry.Key, text, (int)(short)entry.Value);
			}
		}

		/// <summary>
		/// Chooses where the title goes by target type: Title for Manual and WinHelp, Caption for
		/// JavaHelp, MsHelp and NetHelp, and both ProductName and ProductBook for MsHelpViewer.
		/// </summary>
		internal void SetTargetTitle(int id, string text, int type)
		{
			switch (type)
			{
				case D2HConst.TargetTypeManual:
				case D2HConst.TargetTypeWinHelp:
					SetTargetTitle(id, text);
					break;

				case D2HConst.TargetTypeJavaHelp:
				case D2HConst.TargetTypeMsHelp:
				case D2HConst.TargetTypeNetHelp:
					SetTargetCaption(id, text);
					break;

				case D2HConst.TargetTypeMsHelpViewer:
					SetTargetProductName(id, text);
					SetTargetProductBook(id, text);
					break;


				// HTML Help targets and unknown types receive no title here.
				case D2HConst.TargetTypeHtmlHelp:
				default:
					return;
			}
		}

		internal void SetTargetCaption(int id, string text)
		{
			WriteToExtenderStr(id, "Caption", "targets", 0, text);
		}

		internal void SetTargetTitle(int id, string text)
		{
			WriteToExtenderStr(id, "Title", "targets", 0, text);
		}

		internal void SetTargetProductName(int id, string text)
		{
			WriteToExtenderStr(id, "ProductName", "targets", 0, text);
		}

		internal void SetTargetProductBook(int id, string text)
		{
			WriteToExtenderStr(id, "ProductBook", "targets", 0, text);
		}

		internal void SetTargetCitation(int id, string text)
		{
			WriteToExtenderStr(id, "Citation", "targets", 0, text);
		}

		internal void SetTargetCopyright(int id, string text)
		{
			WriteToExtenderStr(id, "Copyright", "targets", 0, text);
		}

		internal void SetTargetBaseName(int id, string text)
		{
			WriteToExtenderStr(id, "BaseName", "targets", 0, text);
		}

		internal void SetTargetCompression(int id, int value)
		{
			WriteToExtenderNum(id, "Compression", "targets", 0, value);
		}

		internal void SetTargetTemplate(int id, int template)
		{
			WriteToExtenderNum(id, "Template", "targets", 0, template);
		}

		internal void SetTargetOwnTOC(int id, int value)
		{
			WriteToExtenderNum(id, "OwnTOC", "targets", 0, value);
		}

		internal void SetTargetTOCEdited(int id, int value)
		{
			WriteToExtenderNum(id, "TOCEdited", "targets", 0, value);
		}

		internal void SetTargetBackgroundImage(int id, string value)
		{
			WriteToExtenderStr(id, "BackgroundImage", "targets", 0, value);
		}

		internal void SetTargetBackgroundRepeat(int id, int value)
		{
			WriteToExtenderNum(id, "BackgroundRepeat", "targets", 0, value);
		}

		internal void SetTargetImageFormat(int id, int value)
		{
			WriteToExtenderNum(id, "ImageFormat", "targets", 0, value);
		}

		internal void SetTargetContentsTab(int id, int value)
		{
			WriteToExtenderNum(id, "ContentsTab", "targets", 0, value);
		}

		internal void SetTargetIndexTab(int id, int value)
		{
			WriteToExtenderNum(id, "IndexTab", "targets", 0, value);
		}

		internal void SetTargetSearchTab(int id, int value)
		{
			WriteToExtenderNum(id, "SearchTab", "targets", 0, value);
		}

		internal void SetTargetFavoritesTab(int id, int value)
		{
			WriteToExtenderNum(id, "FavoritesTab", "targets", 0, value);
		}

		internal void SetTargetConcatenate(int id, int value)
		{
			WriteToExtenderNum(id, "Concatenate", "targets", 0, value);
		}

		internal void SetTargetBinaryToc(int id, int value)
		{
			WriteToExtenderNum(id, "BinaryTOC", "targets", 0, value);
		}

		internal void SetTargetShowExpandText(int id, int value)
		{
			WriteToExtenderNum(id, "ShowExpandText", "targets", 0, value);
		}

		internal void SetTargetShowDropdownText(int id, int value)
		{
			WriteToExtenderNum(id, "ShowDropdownText", "targets", 0, value);
		}

		internal void SetTargetAttributeExpression(int id, string text)
		{
			WriteToExtenderStr(id, "AttributeExpression", "targets", 0, text);
		}

        /// <summary>
        /// Each SetString method that takes a table writes its string only to the targets whose
        /// type the method accepts. The table is id to short type, as returned by ReadTargetTypes.
        /// </summary>
        internal void SetStringPrevious(string text, Hashtable targets)
        {
            foreach (DictionaryEntry entry in targets)
            {
                switch((short)entry.Value)
                {
                    case D2HConst.TargetTypeNetHelp:
                    case D2HConst.TargetTypeHtmlHelp:
                    case D2HConst.TargetTypeJavaHelp:
                        WriteToExtenderStr((int)entry.Key, "StringPrevious", "targets", 0, text);
                        break;
                }
            }
        }

		internal void SetStringNext(string text, Hashtable targets)
		{
			foreach (DictionaryEntry entry in targets)
			{
				switch((short)entry.Value)
				{
					case D2HConst.TargetTypeNetHelp:
					case D2HConst.TargetTypeHtmlHelp:
					case D2HConst.TargetTypeJavaHelp:
						WriteToExtenderStr((int)entry.Key, "StringNext", "targets", 0, text);
						break;
				}
			}
		}

        internal void SetStringContents(string text, Hashtable targets)
        {
            foreach (DictionaryEntry entry in targets)
            {
                switch((short)entry.Value)
                {
                    case D2HConst.TargetTypeNetHelp:
                    case D2HConst.TargetTypeManual:
                    case D2HConst.TargetTypeJavaHelp:
                        SetStringContents((int)entry.Key, text);
                        break;
                }
            }
        }

		/// <summary>
		/// Writes the same StringContents key as SetStringContents, but only for Manual targets.
		/// For those targets, whichever of the two methods runs last determines the stored text.
		/// </summary>
		internal void SetStringTableOfContents(string text, Hashtable targets)
		{
			foreach (DictionaryEntry entry in targets)
			{
				short type = (short)entry.Value;
				if (type == D2HConst.TargetTypeManual)
				{
					SetStringContents((int)entry.Key, text);
				}
			}
		}

		internal void SetStringContents(int target, string text)
		{
			WriteToExtenderStr(target, "StringContents", "targets", 0, text);
		}

		internal void SetStringIndex(string text, Hashtable targets)
		{
			foreach (DictionaryEntry entry in targets)
			{
				switch((short)entry.Value)
				{
					case D2HConst.TargetTypeNetHelp:
                    case D2HConst.TargetTypeManual:
                    case D2HConst.TargetTypeJavaHelp:
						SetStringIndex((int)entry.Key, text); 
						break;
				}
			}
		}

		internal void SetStringIndex(int target, string text)
		{
			WriteToExtenderStr(target, "StringIndex", "targets", 0, text);
		}

		internal void SetStringSearch(string text, Hashtable targets)
		{
			foreach (DictionaryEntry entry in targets)
			{
				short type = (short)entry.Value;
				if (type == D2HConst.TargetTypeNetHelp || type == D2HConst.TargetTypeJavaHelp)
				{
					SetStringSearch((int)entry.Key, text); 
				}
			}
		}

		internal void SetStringSearch(int target, string text)
		{
			WriteToExtenderStr(target, "StringSearch", "targets", 0, text);
		}

		internal void SetStringFavorites(int target, string text)
		{
			WriteToExtenderStr(target, "StringFavorites", "targets", 0, text);
		}

		internal void SetStringFoundZero(string text, Hashtable targets)
		{
			foreach (DictionaryEntry entry in targets)
			{
				short type = (short)entry.Value;
				if (type == D2HConst.TargetTypeNetHelp || type == D2HConst.TargetTypeJavaHelp)
				{
					WriteToExtenderStr((int)entry.Key, "StringFoundZero", "targets", 0, text);
				}
			}
		}

		/// <summary>
		/// StringFoundMany and StringFoundOne are written only for JavaHelp targets.
		/// </summary>
		internal void SetStringFoundMany(string text, Hashtable targets)
		{
			foreach (DictionaryEntry entry in targets)
			{
				short type = (short)entry.Value;
				if (type == D2HConst.TargetTypeJavaHelp)
				{
					WriteToExtenderStr((int)entry.Key, "StringFoundMany", "targets", 0, text);
				}
			}
		}

		internal void SetStringFoundOne(string text, Hashtable targets)
		{
			foreach (DictionaryEntry entry in targets)
			{
				short type = (short)entry.Value;
				if (type == D2HConst.TargetTypeJavaHelp)
				{
					WriteToExtenderStr((int)entry.Key, "StringFoundOne", "targets", 0, text);
				}
			}
		}

		internal void SetStringIndexCaption(string text, Hashtable targets)
		{
			foreach (DictionaryEntry entry in targets)
			{
				short type = (short)entry.Value;
				if (type == D2HConst.TargetTypeNetHelp)
				{
					WriteToExtenderStr((int)entry.Key, "StringIndexCaption", "targets", 0, text);
				}
			}
		}

		internal void SetStringSearchCaption(string text, Hashtable targets)
		{
			foreach (DictionaryEntry entry in targets)
			{
				short type = (short)entry.Value;
				if (type == D2HConst.TargetTypeNetHelp)
				{
					WriteToExtenderStr((int)entry.Key, "StringSearchCaption", "targets", 0, text);
				}
			}
		}

		internal void SetStringSearchGo(string text, Hashtable targets)
		{
			foreach (DictionaryEntry entry in targets)
			{
				short type = (short)entry.Value;
				if (type == D2HConst.TargetTypeNetHelp)
				{
					WriteToExtenderStr((int)entry.Key, "StringSearchGo", "targets", 0, text);
				}
			}
		}

		internal void SetStringSyncToc(string text, Hashtable targets)
		{
			foreach (DictionaryEntry entry in targets)
			{
				short type = (short)entry.Value;
				if (type == D2HConst.TargetTypeNetHelp)
				{
					WriteToExtenderStr((int)entry.Key, "StringSyncToc", "targets", 0, text);
				}
			}
		}

		internal void SetDefaultWindow(int target, int id)
		{
			WriteToExtenderNum(target, "DefaultWindow", "targets", 0, id);
		}

		/// <summary>
		/// Looks the window up by name, compared case-insensitively, and records its id as the
		/// target's default window. It returns that id, or 0 when the name is unknown or any error
		/// occurs.
		/// </summary>
		internal int SetDefaultWindow(int target, string name)
		{
			try
			{
				Hashtable windows = ReadWindows();
				if (!windows.Contains(name))
				{
					return 0;
				}
				int id = (int)windows[name];
				SetDefaultWindow(target, id);
				return id;
			}
			catch
			{
			}
			return 0;
		}

		/// <summary>
		/// Stores the id on the single LastTarget property row, then reloads it, so DefaultTarget
		/// returns this id afterwards.
		/// </summary>
		internal void SetDefaultTarget(int id)
		{
			SetProperty(id, "LastTarget", "*");
			LoadDefaultTarget();
		}

		internal void SetStyleName(int id, string name)
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "UPDATE [styles] SET [name] = @name WHERE [id] = " + id.ToString();
				CreateCommandParameters(cmd, new string[] { "@name" });
				cmd.Parameters["@name"].Value = name;
				cmd.ExecuteNonQuery();
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// Renames a file and gives it a fresh unique base name. Its old base name stays in the
		/// _baseNames cache and is not handed out again during this session.
		/// </summary>
		internal void SetFileName(int id, string name)
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "UPDATE [files] SET [name] = @name WHERE [id] = " + id.ToString();
				CreateCommandParameters(cmd, new string[] { "@name" });
				cmd.Parameters["@name"].Value = name;
				cmd.ExecuteNonQuery();

				// The same command is reused with new SQL. CreateCommandParameters clears the old
				// @name parameter first.
				cmd.CommandText = "UPDATE [files] SET [basename] = @basename WHERE [id] = " + id.ToString();
				CreateCommandParameters(cmd, new string[] { "@basename" });
				cmd.Parameters["@basename"].Value = CreateFileBaseName(name);
				cmd.ExecuteNonQuery();
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// Derives a base name from the file name without its extension and makes it unique against
		/// every base name seen so far, ignoring case. If "intro" and "intro1" are taken,
		/// "intro.htm" gets "intro2".
		/// </summary>
		internal string CreateFileBaseName(string name)
		{
			string baseName;
			if (_baseNames == null)
			{
				_baseNames = this.ReadFilesBaseNames();
			}
			baseName = Path.GetFileNameWithoutExtension(name);
			if (_baseNames.ContainsKey(baseName))
			{
				String t_baseName = null;
				Int64 n = 1;
				while (true)
				{
					t_baseName = baseName + n.ToString();
					if (!_baseNames.Contains(t_baseName))
					{
						break;
					}
					n++;
				}
				baseName = t_baseName;
			}
			// Recording the name now makes later calls in the same session avoid it even before
			// the row is written.
			_baseNames[baseName] = null;
			return baseName;
		}

		/// <summary>
		/// Project-wide settings use id -1, table "project" and target 0.
		/// </summary>
		internal void SetProjectSourceType(int type)
		{
			WriteToExtenderNum(-1, "DocumentType", "project", 0, type);
		}

		internal void SetProjectDefaultTemplate(int id)
		{
			WriteToExtenderNum(-1, "DefaultTemplate", "project", 0, id);
		}

		/// <summary>
		/// The property text is inserted into the SQL as the column name, so it must name an
		/// existing styles column. Only the value is a parameter.
		/// </summary>
		internal void UpdateStyleDefaultValue(int id, string property, object value)
		{
			OleDbCommand cmd = null;
			try
			{
				cmd = _connection.CreateCommand();
				cmd.CommandText = "UPDATE [styles] SET [" + property + "] = @value WHERE [id] = " + id.ToString();
				CreateCommandParameters(cmd, new string[] { "@value" });
				cmd.Parameters["@value"].Value = value;
				cmd.ExecuteNonQuery();
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// Throws unless exactly one files row has this id. The base name is not updated here.
		/// </summary>
		internal void RenameFile(int id, string name, int fileType)
		{
			_cmdRenameFile.Parameters["@id"].Value = id;
			_cmdRenameFile.Parameters["@name"].Value = name;
			_cmdRenameFile.Parameters["@type"].Value = fileType;
			if (_cmdRenameFile.ExecuteNonQuery() != 1)
			{
				throw new Exception(D2HConst.ErrorWritingToFiles);
			}
		}

		/// <summary>
		/// Returns a table of file id to name for files of the given type. DataAdapter.Fill names
		/// the first result table "Table".
		/// </summary>
		internal Hashtable GetFilesByType(int fileType)
		{
			Hashtable result = new Hashtable();
			_cmdFilesByType.Parameters["@type"].Value = fileType;
			OleDbDataAdapter adapter = new OleDbDataAdapter(_cmdFilesByType);
			DataSet ds = new DataSet();
			adapter.Fill(ds);
			foreach (DataRow dr in ds.Tables["Table"].Rows)
			{
				result[dr["id"]] = dr["name"];
			}
			return result;

		}
    
		internal void SetWinHelpMacros(int target, string macros)
		{
			WriteToExtenderStr(target, "WinHelpMacro",	"targets", 0, macros);
		}

		/// <summary>
		/// Turns a path into one relative to the project folder when the path lies inside it.
		/// Otherwise the absolute path is returned. A relative input is first resolved under the
		/// Documents folder, so "a.doc" with project folder C:\Proj is returned as
		/// "Documents\a.doc".
		/// </summary>
		internal string MakeRalativePath(string path, int sourceType)
		{
			if (!Path.IsPathRooted(path))
			{
				path = GetAbsPathInSource(path, sourceType);
			}
			if (!IO.IsInsideDirectory(_directory, Path.GetDirectoryName(path)))
			{
				return path;
			}
			string newPath;
			try
			{
				Uri uri1 = new Uri(path, true);
				// The trailing separator makes the URI treat the project folder as a directory.
				// Without it the last folder name would be taken as a file, and the result would
				// wrongly start with that folder.
				Uri uri2 = new Uri(_directory + Path.DirectorySeparatorChar, true);
				string result = uri2.MakeRelative(uri1);
				// MakeRelative returns forward slashes, which are turned back into the platform
				// separator.
				newPath = result.Replace("/", Path.DirectorySeparatorChar.ToString());
			}
			catch
			{
				newPath = path;
			}
			return newPath;
		}

		/// <summary>
		/// Rooted paths are returned unchanged. Relative ones are combined under the Documents
		/// folder next to the project file, and the input is returned unchanged if combining
		/// throws.
		/// </summary>
		internal string GetAbsPathInSource(string path, int sourceType)
		{
			if (Path.IsPathRooted(path))
			{
				return path;
			}
			string folder = "Documents";

			try
			{
				string docsPath = Path.Combine(_directory, folder);
				return Path.Combine(docsPath, path);
			}
			catch
			{
				return path;
			}
		}

		internal OleDbConnection Connection
		{
			get 
			{ return _connection; }
		}

		/// <summary>
		/// Stays -1 until Fixup finds a style with builtin code 29 and explicit set.
		/// </summary>
		internal int WhatsThisStyle
		{
			get 
			{ return _whatsThisStyle; }
		}

		/// <summary>
		/// The topic-type properties are -1 until Fixup reads them.
		/// </summary>
		internal int ContentsTopicType
		{
			get 
			{ return _contentsTopicTypeId; }
		}

		internal int ConceptualTopicType
		{
			get 
			{ return _conceptualTopicTypeId; }
		}

		internal int ProceduralTopicType
		{
			get 
			{ return _proceduralTopicTypeId; }
		}

		internal int GlossaryOfTermsTopicType
		{
			get 
			{ return _glossaryOfTermsTopicTypeId; }
		}

		internal int GlossaryHeadingNoAutoLinksStyle
		{
			get 
			{
                return _glossaryHeadingNoAutoLinksStyleId;
			}
		}

		/// <summary>
		/// -1 until SetDefaultTarget has been called.
		/// </summary>
		internal int DefaultTarget
		{
			get 
			{ return _defaultTarget; }
		}

		internal IFeedback Feedback
		{
			get 
			{ return _feedback; }
		}

		/// <summary>
		/// Builds a name from letters, digits and underscores only. Whitespace and invalid path
		/// characters become '_', and every other character, including any non-ASCII one, is
		/// dropped. For example, "Über Tab|A" becomes "ber_Tab_A".
		/// </summary>
		internal static string ToAscii(string val)
		{
			string result = string.Empty;
			string invalidPathChars = new string(Path.InvalidPathChars);
			for (int i = 0; i < val.Length; i++)
			{
				char ch = val[i];
				// This check runs first, so a space or invalid character contributes exactly one
				// underscore. The test below then adds nothing for it.
				if (Char.IsWhiteSpace(ch) || invalidPathChars.IndexOf(ch) != -1)
				{
					result += '_';
				}

				// Only characters below 128 can be kept, so accented letters vanish instead of
				// becoming underscores.
				if (ch < 128)
				{
					if (Char.IsLetterOrDigit(ch) || ch == '_')
					{
						result += ch;
					}
				}
			}
			return result;
		}
	}
}
#endregion
