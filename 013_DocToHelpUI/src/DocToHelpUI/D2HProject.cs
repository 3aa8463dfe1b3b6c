using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.VersionControl;
using C1.D2HGlobals;

namespace DocToHelpUI
{
	/// <summary>
	/// The project model: one project database (.d2h) loaded into a SmartDataSet, with the collections that
	/// wrap its tables, the project properties and the events the panels and editors listen to.
	/// </summary>
	public partial class D2HProject : SmartDataSet, ID2HProject
	{
		/// <summary>
		/// The bits UpgradeProjectDatabase returns; a negative result is an error code instead.
		/// </summary>
		[Flags]
		public enum UpgradeResult
		{
			None = 0,
			DocumentNotExists = 1,
			DocumentReadOnly = 2,
			LowerVersion = 4,
			SmallerVersion = 8,
			BiggerVersion = 16,
			SmallerTeamVersion = 32,
			MultiUserProject = 64,
			TocRebuildRequired = 128,
			Version33GUID = 256,
			Version33FTS = 512,
			SGTToMsscci = 1024,
			MsscciToSGT = 2048,
			CommunityToPro = 4096
		}

		public delegate int GetResourceStringFunction(int id, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] StringBuilder buffer, int bufferSize);

		public static readonly string DBWorksDLLName = Installation.DBWorksDLLName;
		public static readonly string DocToHelpEngineEXE = Installation.DocToHelpEngineEXE;

		// the tables a file must hold to be taken for a project
		private static readonly string[] _requiredTables = { "files", "topics", "targets", "styles", "scripts", "groups",
			"keywords", "variables", "windows", "attributes", "jumps", "map", "toc", "linkrefs", "extender", "properties" };

		private string _fileName = string.Empty;
		private int _wordVersion;
		private IVersionControlProject _team;
		private D2HPlugins _plugins;
		private Rejecter _rejecter = new Rejecter();
		private List<string> _cssNotToUpdate = new List<string>();

		private D2HPropertyCollection _properties;
		private D2HExtenderCollection _extenders;
		private D2HDocumentCollection _documents;
		private D2HDocumentCollection _templates;
		private D2HDocumentCollection _styleSheets;
		private D2HTopicCollection _topics;
		private D2HTargetCollection _targets;
		private D2HStyleCollection _styles;
		private D2HScriptCollection _scripts;
		private D2HGroupCollection _groups;
		private D2HKeywordCollection _keywords;
		private D2HVariableCollection _variables;
		private D2HWindowCollection _windows;
		private D2HAttributeCollection _attributes;
		private D2HToc _toc;
		private D2HLinkRefsCollection _linkRefs;

		public D2HProject()
		{
		}

		#region events

		public event EventHandler ChangesSaved;
		public event EventHandler FileNameChanged;
		public event EventHandler PropertiesChanged;
		public event EventHandler ActiveTargetChanged;
		public event EventHandler DocumentsChanged;
		public event EventHandler StylesChanged;
		public event EventHandler OptionsChanged;
		public event EventHandler TargetsChanged;
		public event EventHandler TargetPropertiesChanged;
		public event EventHandler AttributesChanged;
		public event EventHandler VariableDocsChanged;
		public event EventHandler LinkTagsChanged;
		public event TopicEventHandler TopicPropertiesChanged;
		public event IndexEventHandler IndexChanged;
		public event TargetEventHandler TargetBuild;
		public event DocumentEventHandler OnDefaultCSSChanged;
		public event DocumentEventHandler OnTargetCSSChanged;

		public void RaiseFileNameChanged()
		{
			if (FileNameChanged != null)
				FileNameChanged(this, EventArgs.Empty);
		}

		public void RaisePropertiesChanged()
		{
			if (PropertiesChanged != null)
				PropertiesChanged(this, EventArgs.Empty);
		}

		public void RaiseDocumentsChanged()
		{
			if (_documents != null)
				_documents.ResetStructure();
			if (DocumentsChanged != null)
				DocumentsChanged(this, EventArgs.Empty);
		}

		public void RaiseStylesChanged()
		{
			if (StylesChanged != null)
				StylesChanged(this, EventArgs.Empty);
		}

		public void RaiseOptionsChanged()
		{
			if (OptionsChanged != null)
				OptionsChanged(this, EventArgs.Empty);
		}

		public void RaiseTargetsChanged()
		{
			if (TargetsChanged != null)
				TargetsChanged(this, EventArgs.Empty);
		}

		public void RaiseTargetPropertiesChanged()
		{
			if (TargetPropertiesChanged != null)
				TargetPropertiesChanged(this, EventArgs.Empty);
		}

		public void RaiseVariableDocsChanged()
		{
			if (VariableDocsChanged != null)
				VariableDocsChanged(this, EventArgs.Empty);
		}

		public void RaiseTopicPropertiesChanged(D2HTopic[] topics)
		{
			if (TopicPropertiesChanged != null)
				TopicPropertiesChanged(this, new TopicEventArgs(topics));
		}

		public void RaiseIndexChanged(D2HGroup[] groups)
		{
			if (IndexChanged != null)
				IndexChanged(this, new IndexEventArgs(groups));
		}

		public void RaiseTargetBuild(D2HTarget target)
		{
			if (TargetBuild != null)
				TargetBuild(this, new TargetEventArgs(target));
		}

		public void RaiseDefaultCSSChanged(D2HDocument styleSheet)
		{
			if (OnDefaultCSSChanged != null)
				OnDefaultCSSChanged(this, new DocumentEventArgs(styleSheet));
		}

		/// <summary>
		/// A theme is a property of its target (which marks itself dirty when its theme changes), so the
		/// listeners of target properties hear of it.
		/// </summary>
		public void RaiseThemesChanged(D2HTarget target)
		{
			RaiseTargetPropertiesChanged();
		}

		#endregion

		#region properties

		/// <summary>
		/// The project's tables, each one a SmartDataTable.
		/// </summary>
		public new TableCollection Tables
		{
			get { return new TableCollection(base.Tables); }
		}

		public class TableCollection
		{
			private DataTableCollection _tables;

			internal TableCollection(DataTableCollection tables)
			{
				_tables = tables;
			}

			public SmartDataTable this[string name]
			{
				get { return (SmartDataTable)_tables[name]; }
			}

			public int Count
			{
				get { return _tables.Count; }
			}

			public bool Contains(string name)
			{
				return _tables.Contains(name);
			}
		}

		public string FileName
		{
			get { return _fileName; }
		}

		public string Folder
		{
			get { return _fileName.Length > 0 ? Path.GetDirectoryName(_fileName) : string.Empty; }
		}

		public string Title
		{
			get { return Path.GetFileNameWithoutExtension(_fileName); }
		}

		/// <summary>
		/// The project's own work folder; each target keeps its temporary files in a subfolder of it.
		/// </summary>
		public string TempPath
		{
			get { return Path.Combine(Folder, Const.SpecialFolders.Temp); }
		}

		public bool IsLoaded
		{
			get { return _fileName.Length > 0 && _properties != null; }
		}

		public bool IsMultiAuthor
		{
			get { return IsLoaded && _properties.IsMultiAuthor; }
			set { _properties.IsMultiAuthor = value; }
		}

		/// <summary>
		/// True when the loaded project is shared by several authors: its rows then carry timestamps.
		/// </summary>
		public bool IsShared
		{
			get { return IsMultiAuthor; }
		}

		public int WordVersion
		{
			get { return _wordVersion; }
			set { _wordVersion = value; }
		}

		public IVersionControlProject Team
		{
			get { return _team; }
			set { _team = value; }
		}

		/// <summary>
		/// The plug-in manager works on this project: setting it hands the project on.
		/// </summary>
		public D2HPlugins Plugins
		{
			get { return _plugins; }
			set
			{
				_plugins = value;
				if (_plugins != null)
					_plugins.Project = this;
			}
		}

		public Rejecter Rejecter
		{
			get { return _rejecter; }
		}

		/// <summary>
		/// Local style sheets the author chose not to refresh from their newer defaults while the project is open.
		/// </summary>
		public List<string> CssNotToUpdate
		{
			get { return _cssNotToUpdate; }
		}

		public D2HPropertyCollection Properties { get { return _properties; } }
		public D2HExtenderCollection Extenders { get { return _extenders; } }
		public D2HDocumentCollection Documents { get { return _documents; } }
		public D2HDocumentCollection Templates { get { return _templates; } }
		public D2HDocumentCollection StyleSheets { get { return _styleSheets; } }
		public D2HTopicCollection Topics { get { return _topics; } }
		public D2HTargetCollection Targets { get { return _targets; } }
		public D2HStyleCollection Styles { get { return _styles; } }
		public D2HScriptCollection Scripts { get { return _scripts; } }
		public D2HGroupCollection Groups { get { return _groups; } }
		public D2HKeywordCollection Keywords { get { return _keywords; } }
		public D2HVariableCollection Variables { get { return _variables; } }
		public D2HWindowCollection Windows { get { return _windows; } }
		public D2HAttributeCollection Attributes { get { return _attributes; } }
		public D2HToc Toc { get { return _toc; } }
		public D2HLinkRefsCollection LinkRefs { get { return _linkRefs; } }

		/// <summary>
		/// The target last worked on; it is kept in the project properties.
		/// </summary>
		public D2HTarget ActiveTarget
		{
			get { return IsLoaded ? _properties.ActiveTarget : null; }
			set
			{
				if (value == ActiveTarget)
					return;
				_properties.ActiveTarget = value;
				if (ActiveTargetChanged != null)
					ActiveTargetChanged(this, EventArgs.Empty);
			}
		}

		#endregion

		#region open, save, close

		/// <summary>
		/// Creates a new project database from the schema with its starting content: the project ID, one target of
		/// each kind and, for the Max and Min types, the default style sheet. The project loaded in this instance is
		/// left as it is. Returns 1 on success, -1 when the database could not be made.
		/// </summary>
		public int CreateProjectDatabase(string fileName, CSSType cssType)
		{
			try
			{
				C1.D2H.Tools.CreateDatabase(fileName);

				D2HProject project = new D2HProject();
				try
				{
					project.Open(fileName);
					project.FillNewProject(cssType);
					project.SaveChanges(false);
				}
				finally
				{
					project.Close();
					project.Dispose();
				}
				return 1;
			}
			catch
			{
				if (File.Exists(fileName))
					File.Delete(fileName);
				return -1;
			}
		}

		private void FillNewProject(CSSType cssType)
		{
			SmartDataRow row = (SmartDataRow)Tables["properties"].NewRow();
			row["name"] = "id";
			row["value"] = Guid.NewGuid().ToString("B").ToUpper();
			Tables["properties"].Rows.Add(row);

			_targets.Add(Const.PlatformNames.HTML, TargetType.NetHelp);
			_targets.Add(Const.PlatformNames.HTMLHelp, TargetType.HtmlHelp);
			_targets.Add(Const.PlatformNames.Manual, TargetType.Manual);
			_targets.Add(Const.PlatformNames.JavaHelp, TargetType.JavaHelp);
			_targets.Add(Const.PlatformNames.MSHelp, TargetType.Help20);
			_targets.Add(Const.PlatformNames.Help3, TargetType.Help3);
			_targets.Add(Const.PlatformNames.WinHelp, TargetType.WinHelp);
			_properties.ActiveTarget = _targets[0];

			string css = null;
			if (cssType == CSSType.Max)
				css = "C1H_Source_full.css";
			else if (cssType == CSSType.Min)
				css = "C1H_Source_short.css";
			if (css != null)
			{
				D2HDocument styleSheet = _styleSheets.Add(Path.Combine(Installation.DefaultCSSFilesPath, css));
				_properties.DefaultStyleSheet = styleSheet;
				GetStyleSheetPath(styleSheet.FileName, true, true, false);
			}
		}

		/// <summary>
		/// Loads the project database; throws when the file is not a project.
		/// </summary>
		public void Open(string fileName)
		{
			Unload();

			ConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"{0}\";", fileName);
			try
			{
				Fill();
				foreach (string table in _requiredTables)
				{
					if (!Tables.Contains(table))
						throw new InvalidDataException(string.Format("{0}: {1}", DocToHelpUI.Properties.Resources.sInvalidProjectFile, fileName));
				}
			}
			catch
			{
				Reset();
				ConnectionString = string.Empty;
				throw;
			}

			_fileName = Path.GetFullPath(fileName);
			CreateCollections();
		}

		private void CreateCollections()
		{
			_properties = new D2HPropertyCollection(this);
			_extenders = new D2HExtenderCollection(this);
			_documents = new D2HDocumentCollection(this);
			_templates = new D2HDocumentCollection(this, DocumentType.Dot);
			_styleSheets = new D2HDocumentCollection(this, DocumentType.Css);
			_topics = new D2HTopicCollection(this);
			_targets = new D2HTargetCollection(this);
			_styles = new D2HStyleCollection(this);
			_scripts = new D2HScriptCollection(this);
			_groups = new D2HGroupCollection(this);
			_keywords = new D2HKeywordCollection(this);
			_variables = new D2HVariableCollection(this);
			_windows = new D2HWindowCollection(this);
			_attributes = new D2HAttributeCollection(this);
			_toc = new D2HToc(this);
			_linkRefs = new D2HLinkRefsCollection(this);

			_rejecter.Clear();
			_cssNotToUpdate.Clear();

			Tables["attributes"].RowChanged += new DataRowChangeEventHandler(Attributes_RowChanged);
			Tables["attributes"].RowDeleted += new DataRowChangeEventHandler(Attributes_RowChanged);
			Tables["jumps"].RowChanged += new DataRowChangeEventHandler(Jumps_RowChanged);
			Tables["jumps"].RowDeleted += new DataRowChangeEventHandler(Jumps_RowChanged);
		}

		private void Attributes_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (AttributesChanged != null)
				AttributesChanged(this, EventArgs.Empty);
		}

		private void Jumps_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (LinkTagsChanged != null)
				LinkTagsChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Reloads the project from its file, after another process (the help builder) or a copy changed it.
		/// </summary>
		public void LoadChanges()
		{
			if (!IsLoaded)
				return;
			Open(_fileName);
			RaiseFileNameChanged();
		}

		public void SaveChanges()
		{
			SaveChanges(true);
		}

		/// <summary>
		/// Writes the changes to the project database. With onlyIfChanged false ChangesSaved is raised even when
		/// nothing changed.
		/// </summary>
		public void SaveChanges(bool onlyIfChanged)
		{
			if (!IsLoaded)
				return;
			if (onlyIfChanged && !HasChanges())
				return;

			OpenConnection();
			Update();
			_rejecter.Clear();

			if (ChangesSaved != null)
				ChangesSaved(this, EventArgs.Empty);
		}

		/// <summary>
		/// Undoes the unsaved changes: the collections get their items back, then the rows their values.
		/// </summary>
		public override void RejectChanges()
		{
			_rejecter.Reject();
			base.RejectChanges();
		}

		/// <summary>
		/// Unloads the project; the panels hear of it first through FileNameChanged, as the project now has no
		/// file, and let go of its rows while these still hold their data.
		/// </summary>
		public void Close()
		{
			bool wasLoaded = IsLoaded;
			_fileName = string.Empty;
			if (wasLoaded)
				RaiseFileNameChanged();
			Unload();
		}

		private void Unload()
		{
			if (Tables.Count > 0 || IsConnectionOpen())
				Reset();
			ConnectionString = string.Empty;
			_fileName = string.Empty;

			_properties = null;
			_extenders = null;
			_documents = null;
			_templates = null;
			_styleSheets = null;
			_topics = null;
			_targets = null;
			_styles = null;
			_scripts = null;
			_groups = null;
			_keywords = null;
			_variables = null;
			_windows = null;
			_attributes = null;
			_toc = null;
			_linkRefs = null;

			_rejecter.Clear();
		}

		/// <summary>
		/// Checks a project file before it is opened and returns UpgradeResult bits: a missing or read-only file,
		/// and a project shared by several authors. The schema the program ships is the only version there is,
		/// so there is nothing to convert. A file that is not a project database is left for Open to refuse.
		/// </summary>
		public int UpgradeProjectDatabase(string fileName, bool checkOnly)
		{
			if (!File.Exists(fileName))
				return (int)UpgradeResult.DocumentNotExists;
			if ((File.GetAttributes(fileName) & FileAttributes.ReadOnly) != 0)
				return (int)UpgradeResult.DocumentReadOnly;

			int result = 0;
			try
			{
				using (OleDbConnection connection = new OleDbConnection(
					string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"{0}\";", fileName)))
				{
					connection.Open();
					using (OleDbCommand command = new OleDbCommand("SELECT COUNT(*) FROM [properties] WHERE [name] = ?", connection))
					{
						command.Parameters.AddWithValue("name", "MultiAuthor");
						if (Convert.ToInt32(command.ExecuteScalar()) > 0)
							result |= (int)UpgradeResult.MultiUserProject;
					}
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Copies the settings of another project into this new one. A glossary that comes with them needs no
		/// new glossary document.
		/// </summary>
		public void CopyFromProject(string fileName, CopyError onError, ref bool needGlossary)
		{
			string[] errors = null;
			D2HImporter.CopyProject(this, fileName, ExportImportCollections.All, ExportOrImport.Import, ref errors);
			if (errors != null && onError != null)
			{
				foreach (string error in errors)
					onError(error);
			}
			if (_properties.Glossary != null)
				needGlossary = false;
		}

		/// <summary>
		/// Sets the templates and style sheets the new-project wizard chose: the design ones become the project
		/// defaults, the manual ones belong to the printed-manual target.
		/// </summary>
		public void UpdateTemplates(string designTemplate, string designCSS, string manualTemplate, string manualCSS)
		{
			D2HDocument template = GetDocument(_templates, designTemplate);
			if (template != null)
				_properties.DefaultTemplate = template;
			D2HDocument styleSheet = GetDocument(_styleSheets, designCSS);
			if (styleSheet != null)
				_properties.DefaultStyleSheet = styleSheet;

			D2HTarget manual = _targets.FindTargetByType(TargetType.Manual);
			if (manual != null)
			{
				template = GetDocument(_templates, manualTemplate);
				if (template != null)
					manual.Template = template;
				styleSheet = GetDocument(_styleSheets, manualCSS);
				if (styleSheet != null)
					manual.StyleSheet = styleSheet;
			}
		}

		private static D2HDocument GetDocument(D2HDocumentCollection documents, string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				return null;
			D2HDocument document = documents.Find(fileName);
			return document ?? documents.Add(fileName);
		}

		/// <summary>
		/// Deletes the project's automatically built table of contents (the rows of no target); it is built again
		/// from the documents.
		/// </summary>
		public void DeleteAutoTOC()
		{
			if (!IsLoaded)
				return;
			DeleteRows("toc", "[target]={0}", new object[] { 0 });
			_toc = new D2HToc(this);
		}

		/// <summary>
		/// Marks every target (or none) as needing a rebuild.
		/// </summary>
		public void SetDirtyTargets(bool dirty)
		{
			if (!Tables.Contains("targets"))
				return;
			foreach (DataRow row in Tables["targets"].Rows)
			{
				if (row.RowState != DataRowState.Deleted && !object.Equals(row["dirty"], dirty))
					row["dirty"] = dirty;
			}
		}

		#endregion
	}
}
