/*
 * Finds HTML editors in the Windows registry and keeps them in a manager. The manager holds a list
 * and two lookup tables with lowercase keys, saves the chosen set under the current user's
 * registry, and starts a document in a selected editor. HtmlEditorFinder reads the shell verbs of
 * the ProgID registered for .htm and .html and the extension's OpenWithList, and passes each
 * usable executable to HtmlEditorsManager.Add. Add rejects any editor whose name or command is
 * already in either table. The manager's default constructor calls Init before Load, and Load
 * falls back to scanning the system when no saved list is found. Each HtmlEditor keeps a reference
 * to its manager so its setters can update the manager's tables, while ChooseHtmlEditor opens the
 * shell's Open With prompt instead.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;
using DocToHelpUI;
namespace C1.D2H.Gui.Dialogs
{
	public class HtmlEditorFinder
	{
		// look in HKEY_CLASS_ROOT\.htm and HKEY_CLASS_ROOT\.html for HTML editors
		public int FillEditList(HtmlEditorsManager manager, string extension)
		{
			// add editor that begins with path and last key...
			int nRes = 0;
			// The default value of the extension key names the ProgID. Without one there are no
			// shell verbs to scan, so 0 is returned.
			string progID = GetProgIDExtension(extension);
			if(progID == null) return nRes;

			// find a list of found items ...
			using (RegistryKey shell = Registry.ClassesRoot.OpenSubKey(string.Format(@"{0}\shell", progID)))
			{
				if(shell != null)
				{
					string[] commands = shell.GetSubKeyNames();
					for(int i=0; i<commands.GetLength(0); i++)
					{
						string command = commands[i];
						// skip the 'open' command, it is rarely an editor and popular editors
						// don't exist there...
						if(IsEditOperation(command))
						{
							// The default value of each verb's command subkey holds its command
							// line. PathRemoveArgs is applied before the path is checked with
							// File.Exists, so an entry is skipped when the resulting path is not
							// an existing file.
							string progPath = DocToHelpUI.Util.GetRegistryKeyValue(shell.OpenSubKey(string.Format(@"{0}\command", command)));
							if(progPath != null)
							{
								progPath = C1.Util.FileWorks.PathRemoveArgs(progPath);
								// Only a verb named Edit (any case) asks for the editor to become
								// the default. Add returns null for a duplicate name or command,
								// so nRes counts only newly added editors.
								if(!IsBadEditor(progPath) && File.Exists(progPath) && manager.Add(C1.Util.FileWorks.GetFullPath(progPath), string.Compare(command, "Edit", true) == 0) != null)
									nRes++;
							}
						}
					}
				}
			}

			return nRes;
		}

		/// <summary>
		/// Scans HKCR\&lt;extension&gt;\OpenWithList, where each subkey name is an application
		/// name, and returns how many new editors were added. A null manager or an empty extension
		/// returns 0 without touching the registry.
		/// </summary>
		public int FillOpenList(HtmlEditorsManager manager, string extension)
		{
			// add editor that begins with path and last key...
			
			if(manager == null || string.IsNullOrEmpty(extension)) return 0;
			
			int nRes = 0;
			string subKey = string.Format(@"{0}\OpenWithList", extension);
			// find a list of found items ...
			using (RegistryKey soft = Registry.ClassesRoot.OpenSubKey(subKey))
			{
				if(soft != null)
				{
					string[] commands = soft.GetSubKeyNames();
					if(commands != null) 
					{
						for(int i=0, l=commands.GetLength(0); i<l; i++)
						{
							string appName = commands[i];
							using (RegistryKey key = soft.OpenSubKey(appName))
							{
								if(key != null)
								{
									string name;
									string progPath;
									// GetAppInfo leaves both outputs as empty strings when it
									// finds no command, and that is what the checks below test.
									GetAppInfo(key, appName, out name, out progPath);
									if(name != string.Empty && progPath != string.Empty && !IsBadEditor(progPath) && File.Exists(progPath))
									{
										// Editors found through OpenWithList are never made the
										// default.
										if(manager.Add(name, progPath, false) != null)
											nRes++;
									}
								}
							}
						}
					}
				}
			}
			return nRes;
		}
		/// <summary>
		/// Returns the unnamed default value of HKCR\&lt;extension&gt;, or null when the key or its
		/// value is missing.
		/// </summary>
		private static string GetProgIDExtension(string extension)
		{
			string ProgID = null;
			// look for extension ...
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension))
			{
				if(key != null)
				{
					ProgID = (string)key.GetValue(null);
				}
			}
			return ProgID;
		}
		/// <summary>
		/// Returns false only for the fixed set of standard verbs, compared case-insensitively, so
		/// any other verb, such as edit, counts as an edit operation.
		/// </summary>
		private bool IsEditOperation(string value)
		{
			// reject standart file operations
			string[] operations = new string[] 
				{
					"open", 
					"opennew",
					"print", 
					"printto", 
					"explore", 
					"find"
				};
			foreach(string oper in operations)
			{
				if(string.Compare(value, oper, true) == 0)
					return false;
			}
			return true;
		}
		/// <summary>
		/// Only the file-name part of the path is compared against the list, case-insensitively, so
		/// C:\X\WINWORD.EXE is rejected whatever its folder.
		/// </summary>
		private bool IsBadEditor(string command)
		{
			// reject standart html-editors
			// they can't be executed by path/html_file command
			string[] badEditors = new string[]
				{
					"winword.exe",
					"excel.exe",
					// this is very bad prog, it doesn't undertand html, but
					// it lives in HTML files default list
					"msohtmed.exe"
				};
			string name = Path.GetFileName(command);
			foreach(string editor in badEditors) 
			{
				if(string.Compare(name, editor, true) == 0)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Resolves a display name and a full executable path for one OpenWithList entry. It first
		/// tries the entry's own shell\edit\command and uses the raw application name as the
		/// display name. Otherwise it looks under HKCR\applications\&lt;appName&gt; and takes the
		/// name from FriendlyAppName, then FriendlyCache, then the file description, then appName.
		/// </summary>
		private static void GetAppInfo(RegistryKey key, string appName, out string name, out string command)
		{
			name = string.Empty;
			command = string.Empty;
			string progPath = DocToHelpUI.Util.GetRegistryKeyValue(key.OpenSubKey(@"shell\edit\command"));
			if(progPath != null)
			{
				name = appName;
				command = C1.Util.FileWorks.PathRemoveArgs(progPath);
				command = C1.Util.FileWorks.GetFullPath(command);
			}
			else
			{
				using (RegistryKey app = Registry.ClassesRoot.OpenSubKey(@"applications\" + appName))
				{
					if(app != null)
					{
						progPath = DocToHelpUI.Util.GetRegistryKeyValue(app.OpenSubKey(@"shell\edit\command"));
						// For this one application name only, the open verb is used when there is
						// no edit verb.
						if(progPath == null && string.Equals(appName, "dreamweaver.exe", StringComparison.OrdinalIgnoreCase))
						{
							progPath = DocToHelpUI.Util.GetRegistryKeyValue(app.OpenSubKey(@"shell\open\command"));
						}
						if(progPath != null)
						{
							progPath = C1.Util.FileWorks.PathRemoveArgs(progPath);
							string friendlyName = DocToHelpUI.Util.GetRegistryKeyValue(app.OpenSubKey(@"FriendlyAppName"));
							if(friendlyName == null)
								friendlyName = DocToHelpUI.Util.GetRegistryKeyValue(app.OpenSubKey(@"FriendlyCache"));
							if(friendlyName == null)
								friendlyName = C1.Util.FileWorks.GetFileDescription(progPath);
							if(friendlyName == null)
								friendlyName = appName;
							name = friendlyName;
							command = C1.Util.FileWorks.GetFullPath(progPath);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// An editor is a display name plus a command path. The manager reference lets the setters keep
	/// the manager's lowercase lookup tables in step when either value changes.
	/// </summary>
	public class HtmlEditor : global::DocToHelp.HtmlEditor
	{
		private HtmlEditorsManager _manager;
		private string _name;
		private string _command;

		public HtmlEditor(HtmlEditorsManager manager, string name, string command)
		{
			this._manager = manager;
			this._name = name;
			this._command = command;
		}
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				if(this._command != value && this._manager != null)
				{
					// Table keys are lowercase, so the old entry is removed by its lowercased name
					// and the editor is registered again under the new lowercased name.
					this._manager.EditorsByName.Remove(this._name.ToLower());
					this._manager.EditorsByName[value.ToLower()] = this;
				}
				this._name = value;
			}
		}
		public string Command
		{
			get
			{
				return this._command;
			}
			set
			{
				if(this._command != value && this._manager != null)
				{
					this._manager.EditorsByCommand.Remove(this._command.ToLower());
					this._manager.EditorsByCommand[value.ToLower()] = this;
				}
				this._command = value;
			}
		}
		/// <summary>
		/// Returns whether the process could be started, not whether the editor then opened the
		/// document.
		/// </summary>
		public virtual bool Run(string document)
		{
			return this.ExecuteCommand(this.Command, document);
		}
		public bool ExecuteCommand(string command, string document)
		{
			// The document path is wrapped in quotes so a path with spaces stays one argument,
			// except for msohtmed.exe, which gets the path without quotes.
			string parameters = (String.Compare(System.IO.Path.GetFileName(command), "msohtmed.exe", true) == 0) ? document : "\"" + document + "\"";
			try
			{
				System.Diagnostics.Process.Start(command, parameters);
			}
			catch
			{
				// Any exception from Process.Start, such as a missing file, is turned into a false
				// result.
				return false;
			}
			return true;
		}
	}
	// an HTML editor that execute only one command:
	// Rundll32.exe shell32.dll,OpenAs_RunDLL ...
	public class ChooseHtmlEditor: HtmlEditor
	{
		private const string RunDLLString = "Rundll32.exe";
		private const string RunDLLParameters = "shell32.dll,OpenAs_RunDLL {0}";
		public ChooseHtmlEditor(HtmlEditorsManager parent, string name, string command): base (parent, name, command)
		{
		}
		/// <summary>
		/// Ignores the stored command and passes the document path, unquoted, into the {0} of the
		/// parameters for Rundll32.
		/// </summary>
		public override bool Run(string document)
		{
			return this.ExecuteCommand(RunDLLString, string.Format(RunDLLParameters, document));
		}
	}
	/// <summary>
	/// The explicit interface members forward to the public ones. Setting Default through the
	/// interface casts the value to this namespace's HtmlEditor.
	/// </summary>
	public class HtmlEditorsManager : global::DocToHelp.HtmlEditorsManager
	{
		// The interop's view of the manager (the options dialog works through it).
		global::DocToHelp.HtmlEditor global::DocToHelp.HtmlEditorsManager.Default { get { return Default; } set { Default = (HtmlEditor)value; } }
		global::DocToHelp.HtmlEditor global::DocToHelp.HtmlEditorsManager.Item(int index) { return Item(index); }
		global::DocToHelp.HtmlEditor global::DocToHelp.HtmlEditorsManager.Add(string name, string command, bool isDefault) { return Add(name, command, isDefault); }
		bool global::DocToHelp.HtmlEditorsManager.IsDefault(global::DocToHelp.HtmlEditor editor) { return IsDefault(editor as HtmlEditor); }

		// common stuff
		public HtmlEditorsManager() 
		{
			// Init must run first because Load and Add write into the collections it creates.
			this.Init();
			this.Load();
		}
		public HtmlEditorsManager(HtmlEditorsManager manager) 
		{
			this.Init();
			// Re-adds each editor by name and command, so the copy owns new HtmlEditor objects
			// that point back to this manager.
			this.CopyFromManager(manager);
		}
		// properties
		public ArrayList Editors
		{
			get
			{
				return this._editors;
			}
		}
		public System.Collections.Hashtable EditorsByName
		{
			get
			{
				return this._editorsByName;
			}
		}
		public System.Collections.Hashtable EditorsByCommand
		{
			get
			{
				return this._editorsByCommand;
			}
		}
		// methods

		public void CopyFromManager(HtmlEditorsManager manager)
		{
			// RemoveAll also resets the use-default flag to true, and the value is then copied
			// from the source below.
			this.RemoveAll();
			foreach (HtmlEditor editor in manager._editors) 
			{
				this.Add(editor.Name, editor.Command, manager.IsDefault(editor));
			}
			this._useDefaultEditorForAllDocs = manager._useDefaultEditorForAllDocs;
		}
		public int LoadSystemEditors() 
		{
			HtmlEditorFinder editorFinder = new HtmlEditorFinder();
			int nFound = 0;
			// The four scans can meet the same editor twice. Add rejects repeats, so nFound counts
			// each editor once.
			nFound += editorFinder.FillEditList(this, ".htm");
			nFound += editorFinder.FillEditList(this, ".html");
			nFound += editorFinder.FillOpenList(this, ".htm");
			nFound += editorFinder.FillOpenList(this, ".html");

			// adding notepad.exe, standart system editor
			string notepadExe = C1.Util.FileWorks.SearchFile("notepad.exe");
			// notepad is added by its path, with its file description as the display name. An
			// empty search result is treated as not found.
			if (notepadExe != String.Empty && this.Add(notepadExe, false) != null)
				nFound++;

			// When no Edit verb produced a default, the first editor whose executable is named
			// frontpg.exe becomes the default. Otherwise Default stays null.
			if(this.Default == null)
			{
				// set MS frontpage as default
				foreach(HtmlEditor editor in this._editors)
				{
					if(string.Compare(Path.GetFileName(editor.Command), "frontpg.exe", true) == 0)
					{
						this.Default = editor;
						break;
					}
				}
			}


			return nFound;
		}
		public bool Exists(string findString, bool byName) 
		{
			// Both lookups lowercase the search string, so Exists("Notepad", true) and
			// Exists("notepad", true) give the same answer.
			return byName ? this._editorsByName[findString.ToLower()] != null : this._editorsByCommand[findString.ToLower()] != null;
		}																	 
		/// <summary>
		/// Shows a modal file picker but adds nothing itself. On OK, name is the file's description
		/// or else its file name without extension. On cancel, both outputs are empty strings and
		/// false is returned.
		/// </summary>
		public bool ChooseProgram(string initialDir, out string name, out string command)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.InitialDirectory = initialDir;
			dlg.Filter = HtmlEditorsManager.ApplicationFilter;
			dlg.Multiselect = false;
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				command = dlg.FileName;
				name = C1.Util.FileWorks.GetFileDescription(command);
				if(name == null)
					name = Path.GetFileNameWithoutExtension(command);
				return true;
			}

			name = "";
			command = "";
			return false;
		}
		public void Load() 
		{
			// Tries the first key and then a second path under the same HKCU branch. System
			// editors are scanned only when neither key has a Count value that parses.
			bool isLoaded = LoadByRegistryKey(@"SOFTWARE\VelteNor\Doc-To-Help\Editors");
			if(!isLoaded) isLoaded = LoadByRegistryKey(@"SOFTWARE\VelteNor\Doc-To-Help\2005\Editors");
			if(!isLoaded) this.LoadSystemEditors();
		}

		public void Save() 
		{
			try
			{
				// Deleting the whole tree first means no Editor-N subkeys are left over beyond the
				// new count. A missing key or an access error is ignored.
				Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\VelteNor\Doc-To-Help\Editors");
			}
			catch(ArgumentException) {}
			catch(System.Security.SecurityException) {}
			catch(UnauthorizedAccessException) {}

			using (RegistryKey basekey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Editors"))
			{
				int defEditor = -1;
				int count = this._editors.Count;
				// Editor-i subkeys follow list order, so the DefaultEditor index names the same
				// position that LoadByRegistryKey compares with i.
				for(int i=0; i<count; i++) 
				{
					HtmlEditor editor = (HtmlEditor)this._editors[i];
					using (RegistryKey key = basekey.CreateSubKey(string.Format(@"Editor-{0}", i)))
					{
						key.SetValue("Name", editor.Name);
						key.SetValue("Command", editor.Command);
					}
					if(this.IsDefault(editor)) defEditor = i;
				}
				// All three values are stored as strings that LoadByRegistryKey parses back.
				// DefaultEditor is not written when there is no default, and loading then uses -1.
				basekey.SetValue("Count", count.ToString());
				if(defEditor > -1)
					basekey.SetValue("DefaultEditor", defEditor.ToString());
				basekey.SetValue("UseDefaultForAllDocs", this.UseDefaultEditorForAllDocs == true ? "1" : "0");
			}
		}
		public HtmlEditor Default
		{
			get
			{
				return this._defaultEditor;
			}
			set
			{
				this._defaultEditor = value;
			}
		}
		public bool UseDefaultEditorForAllDocs
		{
			get
			{
				return this._useDefaultEditorForAllDocs;
			}
			set
			{
				this._useDefaultEditorForAllDocs = value;
			}
		}
		public bool IsDefault(HtmlEditor editor) 
		{
			// The null check stops a null editor from counting as the default when Default is also
			// null.
			return this.Default != null && editor == this.Default;
		}
		public int Count() 
		{
			return this._editors.Count;
		}
		/// <summary>
		/// An out-of-range index is caught and gives null instead of an exception.
		/// </summary>
		public HtmlEditor Item(int index) 
		{
			try
			{
				return (HtmlEditor)this._editors[index];
			}
			catch { return null; }
		}
		public HtmlEditor Add(string command, bool isDefault) 
		{
			string name = C1.Util.FileWorks.GetFileDescription(command);
			if (name == null)
				name = Path.GetFileNameWithoutExtension(command);
			return this.Add(name, command, isDefault);
		}
		public HtmlEditor Add(string name, string command, bool isDefault) 
		{
			HtmlEditor editor = new HtmlEditor(this, name, command);
			return this.Add(editor, isDefault);
		}
		/// <summary>
		/// Returns null if either the name or the command already exists (case-insensitive), which
		/// keeps both keys unique across the list. On success the editor goes into all three
		/// collections, and isDefault false leaves the current default unchanged.
		/// </summary>
		public HtmlEditor Add(HtmlEditor editor, bool isDefault) 
		{
			// check if it exists...
			if( this.Exists(editor.Name, true) || this.Exists(editor.Command, false))
				return null;
			// if doesn't add and fill collections...
			this._editors.Add(editor);
			this._editorsByName[editor.Name.ToLower()] = editor;
			this._editorsByCommand[editor.Command.ToLower()] = editor;
			// if default, change default reference
			if(isDefault) 
			{
				this._defaultEditor = editor;
			}
			return editor;
		}
		/// <summary>
		/// Removes the editor from the list and both tables, and clears Default if this editor held
		/// it. An invalid index returns false.
		/// </summary>
		public bool Remove(int index) 
		{
			HtmlEditor editor = this.Item(index);
			if(editor == null) return false;
			this._editors.RemoveAt(index);
			this._editorsByName.Remove(editor.Name.ToLower());
			this._editorsByCommand.Remove(editor.Command.ToLower());
			if(this.IsDefault(editor))
				this.Default = null;
			return true;
		}
		public void RemoveAll() 
		{
			this._editors.Clear();
			this._editorsByName.Clear();
			this._editorsByCommand.Clear();
			this._defaultEditor = null;
			this._useDefaultEditorForAllDocs = true;
		}
		/// <summary>
		/// Returns Default, which may be null, when the per-document choice is off or the document
		/// names no editor. Otherwise it looks up the document's editor by lowercased command, and
		/// a command that is not registered gives null.
		/// </summary>
		public HtmlEditor GetDefaultHTMLEditorForDocument(string documentEditor)
		{
			if(this.UseDefaultEditorForAllDocs || string.IsNullOrEmpty(documentEditor))
				return this.Default;
			try 
			{
				return (HtmlEditor)this.EditorsByCommand[documentEditor.ToLower()];
			}
			catch 
			{
				return null;
			}
		}
		private static readonly string ApplicationFilter = DocToHelpUI.Const.LocalizedValues.ApplicationFilter;

		// private stuff
		private void Init()
		{
			this._useDefaultEditorForAllDocs = true;
			this._defaultEditor = null;
			this._editorsByName = new Hashtable();
			this._editorsByCommand = new Hashtable();
			this._editors = new ArrayList();
		}
		/// <summary>
		/// Returns true once Count parses, even if some Editor-i subkeys are missing or lack Name
		/// or Command; those are skipped. UseDefaultForAllDocs is true only for the string "1". For
		/// example, Count 3 and DefaultEditor 1 add Editor-0 to Editor-2, and Editor-1 becomes the
		/// default if Add accepts it.
		/// </summary>
		private bool LoadByRegistryKey(string key)
		{
			bool ret = false;

			using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(key))
			{
				int count;
				if(regKey != null && int.TryParse(DocToHelpUI.Util.GetRegistryKeyValue(regKey, "Count"), out count))
				{
					int def;
					if(!int.TryParse(DocToHelpUI.Util.GetRegistryKeyValue(regKey, "DefaultEditor"), out def)) def = -1;
					this._useDefaultEditorForAllDocs = DocToHelpUI.Util.GetRegistryKeyValue(regKey, "UseDefaultForAllDocs") == "1";
					for(int i=0; i<count; i++)
					{
						using (RegistryKey editorKey = regKey.OpenSubKey(string.Format(@"Editor-{0}", i)))
						{
							if(editorKey != null)
							{

								string name = DocToHelpUI.Util.GetRegistryKeyValue(editorKey, "Name");
								string cmd = DocToHelpUI.Util.GetRegistryKeyValue(editorKey, "Command");
								if(name != null && cmd != null)
								{
									this.Add(name, C1.Util.FileWorks.GetFullPath(cmd), i == def);
								}
							}
						}
					}
					ret = true;
				}
			}

			return ret;
		}

		// fields
		private ArrayList _editors;
		/// <summary>
		/// Both tables map lowercase keys to the same HtmlEditor objects that are held in _editors.
		/// </summary>
		private Hashtable _editorsByName;
		private Hashtable _editorsByCommand;
		private HtmlEditor _defaultEditor;
		private bool _useDefaultEditorForAllDocs;
	}
}
