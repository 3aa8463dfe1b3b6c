using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace DocToHelpUI
{
	/// <summary>
	/// Word, driven through its automation server (ProgID Word.Application, late bound): whether
	/// and which Word is installed, its template folders, and the jobs the program gives it
	/// (open a document or a topic of it, create a blank one, save as HTML, compare, quit). An
	/// instance wraps one Word application (and the document it was bound to, if any).
	/// </summary>
	public class MSWordUtils
	{
		private object _app;
		private object _document;

		private MSWordUtils(object app, object document)
		{
			_app = app;
			_document = document;
		}

		#region installation

		/// <summary>
		/// Word is installed when its automation server is registered with an existing program
		/// file.
		/// </summary>
		public static bool Installed
		{
			get
			{
				string path = GetApplicationPath();
				return !string.IsNullOrEmpty(path) && File.Exists(path);
			}
		}

		/// <summary>
		/// The major version of the installed Word (12 is Word 2007), 0 without Word.
		/// </summary>
		public static int Version
		{
			get
			{
				try
				{
					using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(Const.COMProgID.MSWord + "\\CurVer"))
					{
						string curVer = Util.GetRegistryKeyValue(key);
						int version;
						if (curVer != null && int.TryParse(curVer.Substring(curVer.LastIndexOf('.') + 1), out version))
							return version;
					}
				}
				catch (Exception)
				{
				}
				return 0;
			}
		}

		/// <summary>
		/// The program file of Word's automation server, null when it is not registered.
		/// </summary>
		public static string GetApplicationPath()
		{
			try
			{
				string clsid;
				using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(Const.RegistryEntries.MSWordCLSID))
					clsid = Util.GetRegistryKeyValue(key);
				if (string.IsNullOrEmpty(clsid))
					return null;
				using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(string.Format(Const.RegistryEntries.LocalServer32, clsid)))
				{
					string command = Util.GetRegistryKeyValue(key);
					if (command == null)
						return null;
					// the command line may carry switches after the program file
					int slash = command.IndexOf(" /");
					return (slash > 0 ? command.Substring(0, slash) : command).Trim('"', ' ');
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The user's Word templates folder.
		/// </summary>
		public static string TemplatesPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft\\Templates"); }
		}

		/// <summary>
		/// Word's start-up folder: templates there are loaded with every start of Word.
		/// </summary>
		public static string StartupPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft\\Word\\STARTUP"); }
		}

		#endregion

		#region binding

		/// <summary>
		/// The running Word, null when none runs.
		/// </summary>
		public static MSWordUtils Bind()
		{
			object app = GetRunningApplication();
			return app == null ? null : new MSWordUtils(app, null);
		}

		/// <summary>
		/// The running Word that has the document open, bound to that document; null when no
		/// Word has it open.
		/// </summary>
		public static MSWordUtils Bind(string fileName)
		{
			object app = GetRunningApplication();
			if (app == null)
				return null;
			object document = FindDocument(app, fileName);
			return document == null ? null : new MSWordUtils(app, document);
		}

		/// <summary>
		/// Word (the running one when reuse is set, else a new one), shown when visible is set,
		/// with the document opened when a file name is given. Null when Word can't be started.
		/// </summary>
		public static MSWordUtils Create(string fileName, bool reuse, bool visible)
		{
			try
			{
				object app = reuse ? GetRunningApplication() : null;
				if (app == null)
					app = Activator.CreateInstance(C1.Util.ComActivation.GetTypeFromProgID(Const.COMProgID.MSWord));
				MSWordUtils word = new MSWordUtils(app, null);
				if (visible)
					Set(app, "Visible", true);
				if (!string.IsNullOrEmpty(fileName))
				{
					bool closeDoc = false;
					word.OpenDocument(fileName, ref closeDoc);
				}
				return word;
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static object GetRunningApplication()
		{
			try
			{
				return Marshal.GetActiveObject(Const.COMProgID.MSWord);
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static object FindDocument(object app, string fileName)
		{
			object documents = Get(app, "Documents");
			int count = (int)Get(documents, "Count");
			for (int i = 1; i <= count; i++)
			{
				object document = Invoke(documents, "Item", i);
				if (string.Compare((string)Get(document, "FullName"), Path.GetFullPath(fileName), true) == 0)
					return document;
			}
			return null;
		}

		#endregion

		#region application

		public bool IsRunning()
		{
			try
			{
				Get(_app, "Name");
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool IsVisible
		{
			get { return IsRunning() && (bool)Get(_app, "Visible"); }
		}

		public void Activate()
		{
			Set(_app, "Visible", true);
			Invoke(_document ?? Get(_app, "ActiveDocument"), "Activate");
		}

		/// <summary>
		/// Closes the bound document (saving its changes), or Word itself when it holds no
		/// document of its own any more.
		/// </summary>
		public void Close()
		{
			try
			{
				if (_document != null)
				{
					Invoke(_document, "Close", true);
					_document = null;
				}
				else if ((int)Get(Get(_app, "Documents"), "Count") == 0)
					Quit(false);
			}
			catch (COMException)
			{
			}
		}

		/// <summary>
		/// Quits Word; false when it did not (a dialog box of Word is open, say).
		/// </summary>
		public bool Quit(bool saveChanges)
		{
			try
			{
				Invoke(_app, "Quit", saveChanges);
				_app = null;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#endregion

		#region documents

		/// <summary>
		/// Opens the document (or takes it when Word has it open); closeDoc tells whether it was
		/// opened here, so the caller closes it. Null when Word can't open it.
		/// </summary>
		public object OpenDocument(string fileName, ref bool closeDoc)
		{
			try
			{
				_document = FindDocument(_app, fileName);
				closeDoc = _document == null;
				if (_document == null)
					_document = Invoke(Get(_app, "Documents"), "Open", Path.GetFullPath(fileName));
				return _document;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Opens the topic's document in Word, shown, at the topic's title; false when the title
		/// is not found.
		/// </summary>
		public bool OpenDocumentTopic(D2HTopic topic)
		{
			bool closeDoc = false;
			if (topic.Document == null || OpenDocument(topic.Document.FileName, ref closeDoc) == null)
				return false;
			Activate();
			object selection = Get(_app, "Selection");
			Invoke(selection, "HomeKey", 6);
			return (bool)Invoke(Get(selection, "Find"), "Execute", topic.Title);
		}

		/// <summary>
		/// Makes a blank document on the template (Word's own when null), saves it as the file,
		/// with the project's name in its variables and the style given set to its first
		/// paragraph; shown when visible is set.
		/// </summary>
		public bool CreateBlankDocument(string fileName, string template, DocumentType type, D2HCreateDocumentForm.DocumentRole role, string projectFileName, bool visible, string styleName)
		{
			try
			{
				object documents = Get(_app, "Documents");
				_document = template == null ? Invoke(documents, "Add") : Invoke(documents, "Add", template);
				if (!string.IsNullOrEmpty(styleName))
					Set(Invoke(Get(_document, "Paragraphs"), "Item", 1), "Style", styleName);
				SetVariable("D2HProject", projectFileName);
				SetVariable("D2HRole", role.ToString());
				// Word's formats: 0 a Word 97-2003 document, 12 a Word document, 13 one with macros
				int format = type == DocumentType.DocX ? 12 : type == DocumentType.DocM ? 13 : 0;
				Invoke(_document, "SaveAs", Path.GetFullPath(fileName), format);
				if (visible)
					Set(_app, "Visible", true);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Writes the project's path and default template into the bound document and saves it.
		/// </summary>
		public void SetProjectProperties(string fileName, string projectPath, string defaultTemplate)
		{
			bool closeDoc = false;
			if (_document == null && OpenDocument(fileName, ref closeDoc) == null)
				return;
			SetVariable("D2HProject", projectPath);
			if (defaultTemplate != null)
				Set(_document, "AttachedTemplate", defaultTemplate);
			Invoke(_document, "Save");
		}

		/// <summary>
		/// Saves a copy of the document as filtered HTML in the temporary file.
		/// </summary>
		public bool SaveAsHTML(string fileName, string tempFile)
		{
			return SaveAs(fileName, tempFile, 10);
		}

		/// <summary>
		/// Saves a copy of the Word document as HTML for the XHTML converter.
		/// </summary>
		public bool SaveForXHTMLConverting(string fromFileName, string toFileName)
		{
			return SaveAs(fromFileName, toFileName, 8);
		}

		/// <summary>
		/// The name Word gives its built-in style (a WdBuiltinStyle number) in its language; false
		/// when no Word runs to tell it.
		/// </summary>
		public static bool LookupStyle(int builtIn, ref string name)
		{
			MSWordUtils word = Bind();
			if (word == null)
				return false;
			try
			{
				object document = word.Get("ActiveDocument");
				name = (string)Get(Invoke(Get(document, "Styles"), "Item", builtIn), "NameLocal");
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Word's comparison of two documents, saved as the merged document (team authoring merges
		/// Word sources with it); without a merged document's path, left open in Word for the user.
		/// </summary>
		public static bool WordDocsCompare(string sourceDocPath, string targetDocPath, string mergedDocPath)
		{
			MSWordUtils word = Create(null, true, false);
			if (word == null)
				return false;
			try
			{
				object documents = word.Get("Documents");
				object source = Invoke(documents, "Open", Path.GetFullPath(sourceDocPath));
				object merged = Invoke(word._app, "CompareDocuments", source, Invoke(documents, "Open", Path.GetFullPath(targetDocPath)));
				if (mergedDocPath == null)
				{
					Set(word._app, "Visible", true);
					return true;
				}
				Invoke(merged, "SaveAs", Path.GetFullPath(mergedDocPath));
				Invoke(merged, "Close", false);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private bool SaveAs(string fileName, string toFileName, int format)
		{
			bool closeDoc = false;
			try
			{
				object document = OpenDocument(fileName, ref closeDoc);
				if (document == null)
					return false;
				Invoke(document, "SaveAs", Path.GetFullPath(toFileName), format);
				if (closeDoc)
				{
					Invoke(document, "Close", false);
					_document = null;
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private void SetVariable(string name, string value)
		{
			object variables = Get(_document, "Variables");
			try
			{
				Set(Invoke(variables, "Item", name), "Value", value);
			}
			catch (Exception)
			{
				Invoke(variables, "Add", name, value);
			}
		}

		#endregion

		#region late binding

		private object Get(string property)
		{
			return Get(_app, property);
		}

		private static object Get(object target, string property)
		{
			return target.GetType().InvokeMember(property, BindingFlags.GetProperty, null, target, null);
		}

		private static void Set(object target, string property, object value)
		{
			target.GetType().InvokeMember(property, BindingFlags.SetProperty, null, target, new object[] { value });
		}

		private static object Invoke(object target, string method, params object[] args)
		{
			return target.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, target, args);
		}

		#endregion
	}
}
