using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.OleDb;

namespace C1.D2H
{
	/// <summary>
	/// Provides various support methods
	/// </summary>
	internal class Tools
	{
		static readonly string HTMLDocumentDLL = C1.D2HGlobals.Installation.HTMLDocumentDLL;
		static readonly string CHMConverterDLL = C1.D2HGlobals.Installation.CHMConverterDLL;
		static readonly string RTFConverterDLL = C1.D2HGlobals.Installation.RTFConverterDLL;
		static readonly string DBWorksDLLName  = C1.D2HGlobals.Installation.DBWorksDLLName;
		
		/// <summary>
		/// Parameters are marshalled as wide strings to match the native exports; changing a
		/// delegate signature breaks the call at run time, not at compile time.
		/// </summary>
		delegate int AddCSS([MarshalAs(UnmanagedType.LPWStr)] string docName, [MarshalAs(UnmanagedType.LPWStr)] string cssName, [MarshalAs(UnmanagedType.LPWStr)] string title);
		delegate int ConvertToXHTMLMethod([MarshalAs(UnmanagedType.LPWStr)] string docName, [MarshalAs(UnmanagedType.LPWStr)] string styles);
		delegate int EditHtmlHelpControlMethod(int hInstance, int hWnd, [MarshalAs(UnmanagedType.LPWStr)] string lpszTitle, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpValue);

		[DllImport("kernel32.dll")]
		private static extern int LoadLibrary(string lpFileName);

		[DllImport("kernel32.dll")]
		private static extern int FreeLibrary(int module);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling=true)]
		private static extern int GetProcAddress(int hModule, String procName);

		internal static string ConvertToD2H(IntPtr ownerForm, ConverterType type, object d2h)
		{
			switch (type)
			{
				case ConverterType.WexTech : return ConvertWexTechToD2H(d2h);
				case ConverterType.RoboHtml: return ConvertHtmlHelpToD2H(ownerForm, true, d2h);
				case ConverterType.HtmlHelp: return ConvertHtmlHelpToD2H(ownerForm, false, d2h);
				case ConverterType.RoboWord: return ConvertWinHelpToD2H(ownerForm, true, d2h);
				case ConverterType.WinHelp : return ConvertWinHelpToD2H(ownerForm, false, d2h);
			}
			
			// Converter types without a case return an empty string instead of a project name.
			return string.Empty;
		}

		internal static string ConvertWexTechToD2H(object d2h)
		{
			Type t = C1.Util.ComActivation.GetTypeFromProgID(C1.D2HGlobals.ProgIDs.D2HConverter);
			object conv = Activator.CreateInstance(t);
			// The project property is set to false before Run is invoked.
			t.InvokeMember("ShowProject", BindingFlags.SetProperty, null, conv, new object[] {false});
			t.InvokeMember("Run", BindingFlags.InvokeMethod, null, conv, new object[] {d2h});

			object obj = t.InvokeMember("ProjectName", BindingFlags.GetProperty, null, conv, null);
			// A result that is not a string comes back as null.
			return obj as string;
		}

		internal static string ConvertHtmlHelpToD2H(IntPtr ownerForm, bool isRoboHelp, object d2h)
		{
			Assembly a = Assembly.LoadFrom(CHMConverterDLL);
			Type t = a.GetType(C1.D2HGlobals.TypeNames.CHMConverter);
			object conv = Activator.CreateInstance(t);
			return t.InvokeMember("Run", BindingFlags.InvokeMethod, null, conv, new object[] {ownerForm, isRoboHelp, d2h}) as string;
		}

		internal static string ConvertWinHelpToD2H(IntPtr ownerForm, bool isRoboHelp, object d2h)
		{
			Assembly a = Assembly.LoadFrom(RTFConverterDLL);
			Type t = a.GetType(C1.D2HGlobals.TypeNames.WinHelpConverter);
			object conv = Activator.CreateInstance(t);
			return t.InvokeMember("Run", BindingFlags.InvokeMethod, null, conv, new object[] {ownerForm, isRoboHelp, d2h}) as string;
		}

		internal static void CompactDatabase(string fileName)
		{
			string tempFile = System.IO.Path.GetTempFileName();
			// GetTempFileName creates the file; it is deleted so that the compaction can create
			// the target itself under the reserved unique name.
			System.IO.File.Delete(tempFile);

			Type t = Type.GetTypeFromProgID(C1.D2HGlobals.ProgIDs.JetEngine);
			object comp = Activator.CreateInstance(t);
			t.InvokeMember("CompactDatabase", BindingFlags.InvokeMethod, null, comp, new object[] {
				string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", fileName),
				string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Engine Type=5", tempFile)});

			// The compacted copy overwrites the original only after CompactDatabase returns; if it
			// throws, the original file is left untouched.
			System.IO.File.Copy(tempFile, fileName, true);
			System.IO.File.Delete(tempFile);
		}

		/// <summary>
		/// Creates a new, empty project database: the file starts empty and the statements of the schema script
		/// shipped beside the program (Schema\D2HProject.sql) make its tables.
		/// </summary>
		public static void CreateDatabase(string fileName)
		{
			StringBuilder script = new StringBuilder();
			foreach (string line in System.IO.File.ReadAllLines(System.IO.Path.Combine(
				System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Schema", "D2HProject.sql")))
			{
				if (!line.TrimStart().StartsWith("--"))
					script.AppendLine(line);
			}
			System.IO.File.WriteAllBytes(fileName, new byte[0]);
			using (OleDbConnection connection = new OleDbConnection(
				string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"{0}\";", fileName)))
			{
				connection.Open();
				foreach (string statement in script.ToString().Split(';'))
				{
					if (statement.Trim().Length == 0)
						continue;
					using (OleDbCommand command = new OleDbCommand(statement, connection))
						command.ExecuteNonQuery();
				}
			}
		}

		public static bool AttachCSS(string filePath, string cssPath, string title)
		{
			// Stays -1 unless the native call (or, where the library can't load, its work done
			// here) runs and returns, so a missing export or any exception make the method return
			// false; only a result of 0 counts as success.
			int result = -1;
			int HMod = LoadHTMLDocumentDLL();
			
			if (HMod > 0)
			{
				try
				{
					// GetProcAddress binds by exact ANSI name, so this string must match the
					// export name in the library exactly.
					int entryPoint = GetProcAddress(HMod, "AddCSS");
					AddCSS method = (AddCSS)Marshal.GetDelegateForFunctionPointer((IntPtr)entryPoint, typeof(AddCSS));
					result = method(filePath, cssPath, title);
				}
				catch
				{
				}
				
				// The library is freed after the try block, whether the native call succeeded or
				// threw, so each LoadLibrary here is paired with one FreeLibrary.
				FreeLibrary(HMod);
			}
			else
				result = AddCSSToDocument(filePath, cssPath, title);
			
			return result == 0;
		}

		/// <summary>
		/// The library, or 0 where it can't be loaded (also where there is no kernel32, as under Mono on Linux).
		/// </summary>
		static int LoadHTMLDocumentDLL()
		{
			try
			{
				return LoadLibrary(HTMLDocumentDLL);
			}
			catch (EntryPointNotFoundException)
			{
				return 0;
			}
			catch (DllNotFoundException)
			{
				return 0;
			}
		}

		/// <summary>
		/// The work of the library's AddCSS: links the style sheet, relative to the document, in the document's
		/// head under the title, in place of a link of that title or to that sheet; 0 when done.
		/// </summary>
		static int AddCSSToDocument(string docName, string cssName, string title)
		{
			string text;
			Encoding encoding;
			using (System.IO.StreamReader reader = new System.IO.StreamReader(docName, Encoding.Default, true))
			{
				text = reader.ReadToEnd();
				encoding = reader.CurrentEncoding;
			}
			string href = new Uri(docName).MakeRelativeUri(new Uri(cssName)).ToString();
			string link = string.Format("<link rel=\"stylesheet\" type=\"text/css\" href=\"{0}\" title=\"{1}\" />", href, title);
			Match old = Regex.Match(text, string.Format("<link[^>]*(title=\"{0}\"|href=\"{1}\")[^>]*>", Regex.Escape(title), Regex.Escape(href)), RegexOptions.IgnoreCase);
			Match head = Regex.Match(text, "</head\\s*>", RegexOptions.IgnoreCase);
			if (old.Success)
				text = text.Remove(old.Index, old.Length).Insert(old.Index, link);
			else if (head.Success)
				text = text.Insert(head.Index, link + Environment.NewLine);
			else
				return -1;
			System.IO.File.WriteAllText(docName, text, encoding);
			return 0;
		}

		/// <summary>
		/// The work of the library's ConvertToXHTML: the word processor's HTML rewritten in place as XHTML, each element
		/// whose class is a style of the map (rows after its two header lines: the style's name, its name, its HTML name
		/// "tag", "tag.class" or ".class", ...) given the style's HTML name; the word processor's class of a style is
		/// its name without spaces and signs. 0 when done.
		/// </summary>
		static int ConvertWordHtmlToXHTML(string fileName, string styles)
		{
			System.Xml.XmlDocument doc = C1.Win.C1Editor.C1Editor.LoadHtmlFileToXmlDocument(fileName, null);
			string[] rows = styles.Split('\n');
			for (int i = 2; i < rows.Length; i++)
			{
				string[] columns = rows[i].Split('\t');
				if (columns.Length < 3 || columns[2].Length == 0)
					continue;
				string wordClass = Regex.Replace(columns[0], "[^A-Za-z0-9_]", string.Empty);
				string tag = columns[2].Split('.')[0], htmlClass = columns[2].Contains(".") ? columns[2].Substring(columns[2].IndexOf('.') + 1) : null;
				foreach (System.Xml.XmlElement element in doc.SelectNodes(string.Format("//*[@class='{0}']", wordClass)))
				{
					System.Xml.XmlElement renamed = element;
					if (tag.Length > 0 && tag != element.LocalName)
					{
						renamed = doc.CreateElement(tag, element.NamespaceURI);
						while (element.HasChildNodes)
							renamed.AppendChild(element.FirstChild);
						foreach (System.Xml.XmlAttribute attribute in element.Attributes)
							renamed.SetAttribute(attribute.Name, attribute.Value);
						element.ParentNode.ReplaceChild(renamed, element);
					}
					if (htmlClass == null)
						renamed.RemoveAttribute("class");
					else
						renamed.SetAttribute("class", htmlClass);
				}
			}
			doc.Save(fileName);
			return 0;
		}

		public static bool ConvertToXHTML(string fileName, string styles)
		{
			// Same pattern as AttachCSS: -1 means the library, the export or the call failed, and
			// only a native result of 0 returns true.
			int result = -1;
			int HMod = LoadHTMLDocumentDLL();

			if (HMod <= 0)
				result = ConvertWordHtmlToXHTML(fileName, styles);
			else
			{
				try
				{
					int entryPoint = GetProcAddress(HMod, "ConvertToXHTML");
					ConvertToXHTMLMethod method = (ConvertToXHTMLMethod)Marshal.GetDelegateForFunctionPointer((IntPtr)entryPoint, typeof(ConvertToXHTMLMethod));
					result = method(fileName, styles);
				}
				catch
				{
				}

				FreeLibrary(HMod);
			}

			return result == 0;
		}

		public static string EditHtmlHelpControl(IntPtr hInstance, IntPtr hWnd, string title)
		{
			string dialogData = string.Empty;
			int HMod = LoadLibrary(DBWorksDLLName);
			
			if (HMod > 0)
			{
				try
				{
					int entryPoint = GetProcAddress(HMod, "EditHtmlHelpControl");
					EditHtmlHelpControlMethod method = (EditHtmlHelpControlMethod)Marshal.GetDelegateForFunctionPointer((IntPtr)entryPoint, typeof(EditHtmlHelpControlMethod));
					// The native side writes the dialog data into this buffer, which is sized at
					// 2048 characters.
					StringBuilder builder = new StringBuilder(2048);

					// Unlike the other native calls, a nonzero result means success here; on zero
					// or on any failure the method returns an empty string.
					if (method(hInstance.ToInt32(), hWnd.ToInt32(), title, builder) != 0)
					{
						dialogData = builder.ToString();
					}
				}
				catch
				{
				}

				FreeLibrary(HMod);
			}

			return dialogData;
		}
	}
}
