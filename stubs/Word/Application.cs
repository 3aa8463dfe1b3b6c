// Stand-in for the word processor's application object (part of Word's object model, see Word.cs):
// its open documents, the styles it copies between files, its user and templates folder, and the
// one macro of the help-authoring add-in that the project runs in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// The word processor. Documents are read from RTF or Open XML (a file that is neither as plain text)
	/// and saved as RTF, Open XML or HTML. Its program id and class id are the ones the program creates it
	/// by (registered as the README says); the members without ref parameters are the ones the program
	/// calls by name (late bound, as through IDispatch).
	/// </summary>
	[ProgId("Word.Application"), Guid("000209FF-0000-0000-C000-000000000046")]
	public class ApplicationClass : Application, Documents, Options, Selection
	{
		internal readonly List<DocumentClass> DocumentList = new List<DocumentClass>();
		internal RangeClass SelectionRange;
		internal DocumentClass Active;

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
			DocumentList.Add(Active = document);
			return document;
		}

		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
		{
			DocumentClass document = RtfReader.Read(this, Full((string)FileName));
			DocumentList.Add(Active = document);
			return document;
		}

		// The members the program calls by name.

		public bool Visible { get; set; }
		public string Name { get { return "Word"; } }
		public int Count { get { return DocumentList.Count; } }
		public Document Item(int Index) { return DocumentList[Index - 1]; }

		public Document Add() { return Add(Type.Missing); }

		public Document Add(object Template)
		{
			object missing = Type.Missing;
			return Add(ref Template, ref missing, ref missing, ref missing);
		}

		public Document Open(object FileName)
		{
			object m = Type.Missing;
			return Open(ref FileName, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m);
		}

		/// <summary>The document last opened, added or activated that is still open.</summary>
		public Document ActiveDocument
		{
			get
			{
				if (Active == null || !DocumentList.Contains(Active))
					Active = DocumentList.Count > 0 ? DocumentList[DocumentList.Count - 1] : null;
				if (Active == null)
					throw new COMException("This command is not available because no document is open.");
				return Active;
			}
		}

		/// <summary>Moves the selection to the start of the active document (unit 6, the story).</summary>
		public int HomeKey(object Unit)
		{
			SelectionRange = new RangeClass(((DocumentClass)ActiveDocument).Main, 0, 0);
			return 0;
		}

		/// <summary>Finds from the selection on; what is found becomes the selection.</summary>
		public Find Find { get { return (SelectionRange ?? new RangeClass(((DocumentClass)ActiveDocument).Main, 0, 0)).Find; } }

		public void Quit(object SaveChanges)
		{
			object missing = Type.Missing;
			Quit(ref SaveChanges, ref missing, ref missing);
		}

		/// <summary>
		/// A new document of the revised text, its paragraphs that differ from the original's marked:
		/// inserted ones underlined, deleted ones (at their place) struck through.
		/// </summary>
		public Document CompareDocuments(object OriginalDocument, object RevisedDocument)
		{
			DocumentClass original = (DocumentClass)OriginalDocument, revised = (DocumentClass)RevisedDocument;
			List<List<Ch>> a = Paragraphs(original.Main), b = Paragraphs(revised.Main);
			// the longest common run of paragraphs (by their text), from the end
			int[,] common = new int[a.Count + 1, b.Count + 1];
			for (int i = a.Count - 1; i >= 0; i--)
				for (int j = b.Count - 1; j >= 0; j--)
					common[i, j] = Text(a[i]) == Text(b[j]) ? common[i + 1, j + 1] + 1 : Math.Max(common[i + 1, j], common[i, j + 1]);
			DocumentClass result = new DocumentClass(this, "Document" + (DocumentList.Count + 1));
			foreach (StyleClass style in revised.StyleList.List)
				if (result.StyleList.Find(style.NameLocal) == null)
				{
					object type = style.Type;
					((StyleClass)result.StyleList.Add(style.NameLocal, ref type)).CopyFrom(style);
				}
			List<Ch> chars = result.Main.Chars;
			chars.Clear();
			for (int i = 0, j = 0; i < a.Count || j < b.Count; )
			{
				if (i < a.Count && j < b.Count && Text(a[i]) == Text(b[j]))
				{
					Copy(chars, b[j++], null);
					i++;
				}
				else if (j < b.Count && (i == a.Count || common[i, j + 1] >= common[i + 1, j]))
					Copy(chars, b[j++], f => f.Underline = WdUnderline.wdUnderlineSingle);
				else
					Copy(chars, a[i++], f => f.Strike = true);
			}
			if (chars.Count == 0)
				chars.Add(new Ch('\r', new Fmt()) { P = new Para() });
			DocumentList.Add(Active = result);
			return result;
		}

		static List<List<Ch>> Paragraphs(Story story)
		{
			List<List<Ch>> list = new List<List<Ch>>();
			for (int start = 0, i = 0; i < story.Chars.Count; i++)
				if (story.Chars[i].C == '\r')
				{
					list.Add(story.Chars.GetRange(start, i + 1 - start));
					start = i + 1;
				}
			return list;
		}

		static string Text(List<Ch> paragraph)
		{
			StringBuilder b = new StringBuilder();
			foreach (Ch c in paragraph)
				b.Append(c.C);
			return b.ToString();
		}

		static void Copy(List<Ch> to, List<Ch> paragraph, Action<Fmt> mark)
		{
			foreach (Ch c in paragraph)
			{
				Fmt f = c.F.Clone();
				if (mark != null && c.C != '\r')
					mark(f);
				to.Add(new Ch(c.C, f) { P = c.P == null ? null : c.P.Clone(), Picture = c.Picture, Cell = c.Cell });
			}
		}
	}
}
