// Stand-in for the word processor's application object (part of Word's object model, see Word.cs):
// its open documents, the styles it copies between files, its user and templates folder, and the
// one macro of the help-authoring add-in that the project runs in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// The word processor. Documents are read from RTF (a file that isn't RTF as plain text) and saved
	/// as RTF.
	/// </summary>
	public class ApplicationClass : Application, Documents, Options, Selection
	{
		internal readonly List<DocumentClass> DocumentList = new List<DocumentClass>();
		internal RangeClass SelectionRange;

		public ApplicationClass()
		{
			UserName = Environment.UserName;
			UserInitials = UserName.Length > 0 ? UserName.Substring(0, 1).ToUpper() : string.Empty;
		}

		public Documents Documents { get { return this; } }
		public Options Options { get { return this; } }
		public Selection Selection { get { return this; } }
		public string UserName { get; set; }
		public string UserInitials { get; set; }

		/// <summary>
		/// The user's templates folder: the installation's source templates (Templates/User beside this
		/// library), where the help-authoring program's Word templates are.
		/// </summary>
		public string get_DefaultFilePath(WdDefaultFilePath Path)
		{
			return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(ApplicationClass).Assembly.Location), "Templates", "User");
		}

		public int Delete(ref object Unit, ref object Count)
		{
			return SelectionRange == null ? 0 : SelectionRange.Delete(ref Unit, ref Count);
		}

		/// <summary>Removes the characters codes 1-29 (a tab stays); line and paragraph ends become spaces.</summary>
		public string CleanString(string String)
		{
			StringBuilder b = new StringBuilder();
			foreach (char c in String)
			{
				if (c == '\r' || c == '\n' || c == '\v' || c == '\u00A0')
					b.Append(' ');
				else if (c == '\u001E')
					b.Append('-');
				else if (c == '\t' || c >= ' ')
					b.Append(c);
			}
			return b.ToString();
		}

		/// <summary>A file's full path; the project's Windows paths have their backslashes turned round here.</summary>
		internal static string Full(string file)
		{
			return Path.GetFullPath(Path.DirectorySeparatorChar == '/' ? file.Replace('\\', '/') : file);
		}

		DocumentClass OpenOrRead(string file, out bool open)
		{
			string full = Full(file);
			DocumentClass document = DocumentList.Find(d => string.Equals(d.FullName, full, StringComparison.OrdinalIgnoreCase));
			open = document != null;
			return document ?? RtfReader.Read(this, full);
		}

		/// <summary>Copies a style from one file (a template or a document, open or not) to another.</summary>
		public void OrganizerCopy(string Source, string Destination, string Name, WdOrganizerObject Object)
		{
			bool open;
			StyleClass style = OpenOrRead(Source, out open).StyleList.Find(Name);
			if (style == null)
				throw new System.Runtime.InteropServices.COMException("The style " + Name + " is not in " + Source + ".");
			DocumentClass destination = OpenOrRead(Destination, out open);
			StyleClass copy = destination.StyleList.Find(Name);
			if (copy == null)
			{
				object type = style.Type;
				copy = (StyleClass)destination.StyleList.Add(Name, ref type);
			}
			copy.CopyFrom(style);
			if (!open)
				File.WriteAllText(destination.FullName, RtfWriter.Write(destination), Encoding.ASCII);
		}

		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			foreach (DocumentClass document in DocumentList.ToArray())
				document.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
		}

		/// <summary>
		/// Runs a macro. The help-authoring add-in's C1D2HRunWinHelpConverter (data, converter library) makes
		/// the converter's WinHelpConverterStarter from the library, gives the data this word processor, runs
		/// it and returns its warning count; an error comes back in the data's Error.
		/// </summary>
		public object Run(string MacroName, ref object varg1, ref object varg2, ref object varg3, ref object varg4, ref object varg5, ref object varg6, ref object varg7, ref object varg8, ref object varg9, ref object varg10, ref object varg11, ref object varg12, ref object varg13, ref object varg14, ref object varg15, ref object varg16, ref object varg17, ref object varg18, ref object varg19, ref object varg20, ref object varg21, ref object varg22, ref object varg23, ref object varg24, ref object varg25, ref object varg26, ref object varg27)
		{
			if (MacroName != "C1D2HRunWinHelpConverter")
				throw new System.Runtime.InteropServices.COMException("Unable to run the specified macro: " + MacroName);
			object data = varg1;
			Assembly converter = Assembly.LoadFrom((string)varg2);
			object starter = converter.CreateInstance("C1.DocToHelp.RTFConverter.WinHelpConverterStarter");
			try
			{
				data.GetType().GetProperty("Word").SetValue(data, this, null);
				return starter.GetType().GetMethod("Run").Invoke(starter, new object[] { data });
			}
			catch (TargetInvocationException e)
			{
				data.GetType().GetProperty("Error").SetValue(data, e.InnerException.Message, null);
				return 0;
			}
		}

		public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
		{
			DocumentClass document = Template is string ? RtfReader.Read(this, Full((string)Template)) : new DocumentClass(this, string.Empty);
			document.FullName = "Document" + (DocumentList.Count + 1);
			DocumentList.Add(document);
			return document;
		}

		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
		{
			DocumentClass document = RtfReader.Read(this, Full((string)FileName));
			DocumentList.Add(document);
			return document;
		}
	}
}
