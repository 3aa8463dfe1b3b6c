/*
 * Wraps one project document row and exposes its stored values (level, order, style, topic, title,
 * flags) as properties that keep related project objects in step. Changing Level or Order resets
 * the project's document structure, and Style and Title are pushed to the document's topic while
 * SingleTopic is set. It maps file extensions to DocumentType, renames the file on disk, and on
 * delete unhooks topics, imported groups and keywords, targets and project defaults. Shared,
 * lazily built image lists are indexed by string keys that GetImageKey and GetTeamImageKey build
 * from type, glossary, error and file state. Hierarchical XML nests child documents and topics,
 * and FromXml numbers Order depth-first through one shared counter.
 */
using System;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1Editor;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	[D2HExportClass("document")]
	[TypeConverter(typeof(D2HDocumentConverter))]
	public class D2HDocument: D2HTemplate
	{
		/// <summary>
		/// Shared by every document and filled once on first use by GetImageList; keys are a base
		/// name followed by a state suffix.
		/// </summary>
		static ImageList _images;
		/// <summary>
		/// Shared team-status icon cache; it starts empty and GetTeamImageKey adds composite images
		/// on demand.
		/// </summary>
		static ImageList _teamImages;

		public D2HDocument():
			base()
		{
		}
		public D2HDocument(SmartDataRow dr):
			base(dr)
		{
		}
		/// <summary>
		/// Only the extension is used, lower-cased, so "Guide.DOCX" and "guide.docx" match alike;
		/// .docx and .docm both collapse to Doc here, and a name with no extension gives Unknown.
		/// </summary>
		static public DocumentType GetDocumentType(string fileName)
		{
			switch(Path.GetExtension(fileName).ToLower())
			{
				case ".css":
					return DocumentType.Css;
				case ".doc":
					return DocumentType.Doc;
				case ".docx":
					return DocumentType.Doc;
				case ".docm":
					return DocumentType.Doc;
				case ".dot":
					return DocumentType.Dot;
				case ".dotx":
					return DocumentType.Dot;
				case ".dotm":
					return DocumentType.Dot;
				case ".htm":
					return DocumentType.Html;
				case ".html":
					return DocumentType.Html;
				case ".rtf":
					return DocumentType.Rtf;
				case ".xml":
					return DocumentType.XHtml;
				case ".xmlprop":
					return DocumentType.Pluggable;
				default:
					return DocumentType.Unknown;
			}
		}
		/// <summary>
		/// Same mapping as GetDocumentType except that .docx and .docm keep their own DocX and DocM
		/// values for callers that must tell the Word formats apart.
		/// </summary>
		static public DocumentType GetDocumentTypeEx(string fileName)
		{
			switch(Path.GetExtension(fileName).ToLower())
			{
				case ".css":
					return DocumentType.Css;
				case ".doc":
					return DocumentType.Doc;
				case ".docx":
					return DocumentType.DocX;
				case ".docm":
					return DocumentType.DocM;
				case ".dot":
					return DocumentType.Dot;
				case ".dotx":
					return DocumentType.Dot;
				case ".dotm":
					return DocumentType.Dot;
				case ".htm":
					return DocumentType.Html;
				case ".html":
					return DocumentType.Html;
				case ".rtf":
					return DocumentType.Rtf;
				case ".xml":
					return DocumentType.XHtml;
				case ".xmlprop":
					return DocumentType.Pluggable;
				default:
					return DocumentType.Unknown;
			}
		}
		[D2HExport(ExportMode.None)]
		public string BaseName
		{
			get
			{
				return (string)GetValue("basename");
			}
		}
		/// <summary>
		/// Renames the file on disk to title with the old folder and extension. It returns false
		/// when the path is unchanged and true after a rename, and FileName is updated only after
		/// every file step succeeds.
		/// </summary>
		public bool SetFileTitle(string title)
		{
			// Whitespace is trimmed first, so a title of only spaces counts as empty and throws.
			title = title.Trim();
			if(title == string.Empty)
				throw new FieldAccessException(string.Format(Resources.sFileNameEmpty));
			string path = System.IO.Path.GetDirectoryName(FileName);
			string ext = Path.GetExtension(FileName);
			// Example: FileName "C:\docs\Intro.docx" and title " Setup " give f =
			// "C:\docs\Setup.docx".
			string f = System.IO.Path.Combine(path, title);
			f = Path.ChangeExtension(f, ext);
			// An exact (case-sensitive) match means nothing would change, so no file is touched.
			if(string.Compare(FileName, f) == 0)
				return false;
			// The existence check is skipped when the names differ only in case, since that target
			// is the same file as the source on a case-insensitive file system.
			if(string.Compare(FileName, f, true) != 0 && File.Exists(f))
				throw new FieldAccessException(string.Format(Resources.sFileExists, f));
				
			string tmpFile = Path.GetTempFileName();
			try
			{
				FileInfo fi = new FileInfo(FileName);
				// The read-only flag is cleared before the file operations and set again on the
				// new file afterwards, so the renamed file keeps the original attribute.
				bool readOnly = fi.IsReadOnly;
				if(readOnly)
					fi.IsReadOnly = false;
				File.Copy(FileName, tmpFile, true);
				File.Move(tmpFile, f);
				File.Delete(tmpFile);
				File.Delete(FileName);
				if(readOnly)
				{
					fi = new FileInfo(f);
					fi.IsReadOnly = true;
				}
			}
			catch(Exception ex)
			{
				// Cleanup runs best-effort and swallows its own errors so that the original
				// exception is the one rethrown; the new file is removed only when it is a
				// different path and the original still exists.
				try
				{
					if(File.Exists(tmpFile))
						File.Delete(tmpFile);
					if(string.Compare(FileName, f, true) != 0 && File.Exists(FileName) && File.Exists(f))
						File.Delete(f);
				}
				catch
				{
				}
				throw ex;
			}
			FileName = f;
			return true;
		}
		/// <summary>
		/// Brings Style in line with SingleTopic and returns true only when it assigned Style. A
		/// single-topic document with no style, or one that fails IsValidDocumentStyle, gets the
		/// style Project.Styles finds for its Level; a multi-topic document has its style cleared.
		/// </summary>
		public bool UpdateStyle()
		{
			bool result = false;
			if(SingleTopic)
			{
				if(Style == null || !Style.IsValidDocumentStyle(this, true))
				{
					Style = Project.Styles.Find(Level, false);
					result = true;
				}
			}
			else
			{
				if(Style != null)
				{
					Style = null;
					result = true;
				}
			}
			return result;
		}
		[D2HExport(ExportMode.None)]
		public int Level
		{
			get{return(int)GetValue("level");}
			// Structure is reset only on a real change, but the value is stored and the style
			// check runs on every set.
			set
			{
				if(value != Level)
					Project.Documents.ResetStructure();
				SetValue("level", value);
				if(SingleTopic)
				{
					// The new level can make the current style invalid, so a single-topic document
					// picks the style Project.Styles finds for that level.
					if(Style == null || !Style.IsValidDocumentStyle(this, true))
						Style = Project.Styles.Find(value, false);
				}					
			}
		}
		[D2HExport(ExportMode.None)]
		public int Order
		{
			get{return(int)GetValue("order");}
			set
			{
				// An equal value returns early, so the project structure is not reset for no-op
				// assignments.
				if(value == Order)
					return;
				SetValue("order", value);
				Project.Documents.ResetStructure();
			}
		}
		[D2HExport(PropertyOrder = 2)]
		public bool SingleTopic
		{
			get{return(bool)GetValue("singletopic");}
			set
			{
				SetValue("singletopic", value);
				// Switching to multi-topic deletes the document's own topic, clears its style and
				// moves it back to level 1; Level's setter then resets the structure if the level
				// was different.
				if(!value)
				{
					if(Topic != null)
						Project.Topics.Delete(Topic);
					Style = null;
					Level = 1;
				}
			}
		}
		/// <summary>
		/// Extender values are stored with a default, here an empty string, which the getter
		/// returns when nothing has been set.
		/// </summary>
		public string Condition
		{
			get{return GetExtenderValue("Condition", string.Empty);}
			set{SetExtenderValue("Condition", value, string.Empty);}
		}
		public bool IsTemplate
		{
			get
			{
				DocumentType type = Type;
				// Only Dot and Css count as templates; these are excluded from hierarchy export
				// and exported as plain templates by ToXml.
				return (type == DocumentType.Dot || type == DocumentType.Css);
			}
		}
		public D2HStyle Style
		{
			get
			{
				// The stored id is -1 for no style, while Topic below uses 0 for none; IsValidID
				// decides which ids are looked up.
				int ID = (int)GetValue("style");
				return IsValidID(ID) ? Project.Styles.Find(ID) : null;
			}
			set
			{
				SetValue("style", value == null ? -1 : value.ID);
				// Keeps the single topic's DocumentStyle matching the document's style;
				// multi-topic documents leave their topics alone.
				if(SingleTopic && Topic != null)
					Topic.DocumentStyle = value;
			}
		}
		public string Title
		{
			get{return(string)GetValue("title", string.Empty);}
			set
			{
				// Repeated assignments of the same title return early, so the topic's title is not
				// rewritten.
				if(value == Title)
					return;
				SetValue("title", value);
				if(SingleTopic && Topic != null)
					Topic.Title = value;
			}
		}
		[D2HExport(ExportMode.None)]
		public D2HTopic Topic
		{
			get
			{
				int ID = (int)GetValue("topic", 0);
				return IsValidID(ID) ? Project.Topics.Find(ID) : null;
			}
			set
			{
				// A null topic is stored as 0.
				SetValue("topic", value == null ? 0 : value.ID);
			}
		}
		[D2HExport(ExportMode.None)]
		public string Editor
		{
			get{return(string)GetValue("editor", null);}
			set{SetValue("editor", value);}
		}
		public string Plugin
		{
			get{return(string)GetValue("plugin", null);}
			set{SetValue("plugin", value);}
		}

		/// <summary>
		/// Clears every reference the project holds to this document before removing its row: its
		/// topics, its imported groups and keywords (only for pluggable documents), target template
		/// and stylesheet links, and the project default template, stylesheet and glossary.
		/// </summary>
		public override void Delete(bool withExtender)
		{
			foreach(D2HTopic topic in Project.Topics.FindAll(this))
				Project.Topics.Delete(topic);
			if(Type == DocumentType.Pluggable)
			{
				foreach(D2HGroup group in Project.Groups.FindImported(this))
				{
					// Auto-created groups belong to the import and are deleted; user-made ones
					// survive with their Imported link cleared.
					if(group.Auto)
						Project.Groups.Delete(group);
					else
						group.Imported = null;
				}
				foreach(D2HKeyword keyword in Project.Keywords.FindImported(this))
				{
					if(keyword.Auto)
						Project.Keywords.Delete(keyword);
					else
						keyword.Imported = null;
				}
				Project.Plugins.DeleteDocument(this);
			}
			foreach(D2HTarget trg in Project.Targets)
			{
				if(trg.Template == this)
					trg.Template = null;
				if(trg.StyleSheet == this)
					trg.StyleSheet = null;
			}
			if(Project.Properties.DefaultTemplate == this)
				Project.Properties.DefaultTemplate = null;
			if(Project.Properties.DefaultStyleSheet == this)
				Project.Properties.DefaultStyleSheet = null;
			if(Project.Properties.Glossary == this)
				Project.Properties.Glossary = null;
			// The structure is reset before the base row is removed so that it is rebuilt without
			// this document.
			Project.Documents.ResetStructure();
			base.Delete (withExtender);
		}
		public bool IsWordSource()
		{
			DocumentType type = Type;
			// Tests only the Doc, Rtf and Dot values.
			return type == DocumentType.Doc || type == DocumentType.Rtf || type == DocumentType.Dot;
		}
		public bool IsHTMLSource()
		{
			DocumentType type = Type;
			return type == DocumentType.Html || type == DocumentType.Css;
		}
		public bool IsXHTMLSource()
		{
			DocumentType type = Type;
			return type == DocumentType.XHtml;
		}
		public bool StyleIsValid()
		{
			if(SingleTopic)
			{
				// A single-topic document needs a style that passes IsValidDocumentStyle; a
				// multi-topic document is always valid.
				if(Style == null)
					return false;
				return Style.IsValidDocumentStyle(this, true);
			}
			return true;
		}
		[D2HExport(ExportMode.None)]
		public bool Variable
		{
			get{return(bool)GetValue("variable", false);}
			set{SetValue("variable", value);}
		}

		[D2HExport(ExportMode.None)]
		public bool Dirty
		{
			get{return(bool)GetValue("dirty", false);}
			set{SetValue("dirty", value);}
		}
		public List<D2HDocumentStructureEntry> GetStructureChildren()
		{
			return Project.Documents.Structure.GetChildren(this);
		}
		[DefaultValue(InheritBool.Inherit)]
		public InheritBool KeepOutlineNumbers
		{
			get{return (InheritBool)GetExtenderValue("KeepOutlineNumbers", (int)InheritBool.Inherit);}
			set{SetExtenderValue("KeepOutlineNumbers", (int)value, (int)InheritBool.Inherit);}
		}
		[D2HExport(ExportMode.None)]
		public InheritBool TextPopups
		{
			get{return (InheritBool)GetExtenderValue("TextPopups", (int)InheritBool.Inherit);}
			set{SetExtenderValue("TextPopups", (int)value, (int)InheritBool.Inherit);}
		}
		public InheritBool KeepPageBreaks
		{
			get{return (InheritBool)GetExtenderValue("KeepPageBreaks", (int)InheritBool.Inherit);}
			set{SetExtenderValue("KeepPageBreaks", (int)value, (int)InheritBool.Inherit);}
		}
		public InheritBool AdjustLeftIndent
		{
			get{return (InheritBool)GetExtenderValue("AdjustLeftIndent", (int)InheritBool.Inherit);}
			set{SetExtenderValue("AdjustLeftIndent", (int)value, (int)InheritBool.Inherit);}
		}
		public bool IsGlossary
		{
			get{return Project.Properties.Glossary == this;}
			set
			{
				// The glossary is one project-wide reference, so setting true replaces any other
				// glossary document and setting false clears it only when this document holds it.
				if(IsGlossary == value)
					return;
				Project.Properties.Glossary = value ? this : null;
			}
		}
		/// <summary>
		/// Copies this document's settings into doc, which must be a Css or Dot document; the type
		/// is checked before doc.Type is overwritten, and a null doc does nothing.
		/// </summary>
		public void CopyTo(D2HDocument doc)
		{
			if(doc == null)
				return;
			if(doc.Type != DocumentType.Css && doc.Type != DocumentType.Dot)
				throw new ArgumentException(doc.Type.ToString());
			doc.Name = Name;
			// This renames doc's file on disk through SetFileTitle, so it can throw when a file
			// with that name already exists.
			doc.SetFileTitle(FileTitle);
			doc.Type = Type;
			doc.Level = Level;
			doc.Order = Order;
			doc.SingleTopic = SingleTopic;
			doc.Condition = Condition;
			doc.Style = Style;
			// An empty title is copied as null.
			doc.Title = string.IsNullOrEmpty(Title) ? null : Title;
			// Topics are matched by AsciiName in doc's own project, so the copy points at that
			// project's topic or at null when none matches.
			doc.Topic = Topic == null ? null : doc.Project.Topics.FindByAsciiName(Topic.AsciiName);
			doc.Editor = Editor;
			doc.Plugin = Plugin;
			doc.Variable = Variable;
			doc.Dirty = Dirty;
			doc.SetValue("valid", GetValue("valid", 0));
		}
		/// <summary>
		/// Internal exports, and any document that is not a template, write the full document;
		/// templates are written as a plain D2HTemplate built over the same data row.
		/// </summary>
		public override void ToXml(XmlWriter writer)
		{
			if(D2HExporter.Mode == ExportMode.Internal || !IsTemplate)
			{
				base.ToXml (writer);
				return;
			}
			new D2HTemplate(_dr).ToXml(writer);
			// Makes this document the row's Wrapper after the temporary D2HTemplate has used the
			// row, so the row stays tied to this instance.
			_dr.Wrapper = this;
		}

		/// <summary>
		/// Keys are one of Doc, Html, HtmlMT, XHtml, XHtmlMT, Pluggable or Glossary followed by "",
		/// Conv, NA, NAConv, CheckOut, CheckOutConv, CheckOutAnother, CheckOutAnotherConv, New,
		/// NewConv or ErrorConv. Conv variants use the shifted base image, and the other suffixes
		/// overlay a warning, check-out, new or error image.
		/// </summary>
		public static ImageList GetImageList()
		{
			if(_images == null)
			{
				_images = new ImageList();
				_images.ColorDepth = ColorDepth.Depth32Bit;
				ImageList.ImageCollection _imcoll = _images.Images;
				_imcoll.Add("Doc", Resources.FileDoc);
				_imcoll.Add("Html", Resources.FileHtml);
				_imcoll.Add("HtmlMT", Resources.FileHtmlMultiTopic);
				_imcoll.Add("XHtml", Resources.FileXHtml);
				_imcoll.Add("XHtmlMT", Resources.FileXHtmlMultiTopic);
				_imcoll.Add("Pluggable", Resources.FilePluggable);
				_imcoll.Add("Glossary", Resources.Glossary);
				_imcoll.Add("DocConv", Util.ShiftImage(Resources.FileDoc));
				_imcoll.Add("HtmlConv", Util.ShiftImage(Resources.FileHtml));
				_imcoll.Add("HtmlMTConv", Util.ShiftImage(Resources.FileHtmlMultiTopic));
				_imcoll.Add("XHtmlConv", Util.ShiftImage(Resources.FileXHtml));
				_imcoll.Add("XHtmlMTConv", Util.ShiftImage(Resources.FileXHtmlMultiTopic));
				_imcoll.Add("PluggableConv", Util.ShiftImage(Resources.FilePluggable));
				_imcoll.Add("GlossaryConv", Util.ShiftImage(Resources.Glossary));
				_imcoll.Add("DocNA", Util.CombineImages(Resources.FileDoc, Resources.Warning));
				_imcoll.Add("HtmlNA", Util.CombineImages(Resources.FileHtml, Resources.Warning));
				_imcoll.Add("HtmlMTNA", Util.CombineImages(Resources.FileHtmlMultiTopic, Resources.Warning));
				_imcoll.Add("XHtmlNA", Util.CombineImages(Resources.FileXHtml, Resources.Warning));
				_imcoll.Add("XHtmlMTNA", Util.CombineImages(Resources.FileXHtmlMultiTopic, Resources.Warning));
				_imcoll.Add("PluggableNA", Util.CombineImages(Resources.FilePluggable, Resources.Warning));
				_imcoll.Add("GlossaryNA", Util.CombineImages(Resources.Glossary, Resources.Warning));
				_imcoll.Add("DocNAConv", Util.CombineImages(Util.ShiftImage(Resources.FileDoc), Resources.Warning));
				_imcoll.Add("HtmlNAConv", Util.CombineImages(Util.ShiftImage(Resources.FileHtml), Resources.Warning));
				_imcoll.Add("HtmlMTNAConv", Util.CombineImages(Util.ShiftImage(Resources.FileHtmlMultiTopic), Resources.Warning));
				_imcoll.Add("XHtmlNAConv", Util.CombineImages(Util.ShiftImage(Resources.FileXHtml), Resources.Warning));
				_imcoll.Add("XHtmlMTNAConv", Util.CombineImages(Util.ShiftImage(Resources.FileXHtmlMultiTopic), Resources.Warning));
				_imcoll.Add("PluggableNAConv", Util.CombineImages(Util.ShiftImage(Resources.FilePluggable), Resources.Warning));
				_imcoll.Add("GlossaryNAConv", Util.CombineImages(Util.ShiftImage(Resources.Glossary), Resources.Warning));
				_imcoll.Add("DocCheckOut", Util.CombineImages(Resources.FileDoc, Resources.FileCheckOut));
				_imcoll.Add("HtmlCheckOut", Util.CombineImages(Resources.FileHtml, Resources.FileCheckOut));
				_imcoll.Add("HtmlMTCheckOut", Util.CombineImages(Resources.FileHtmlMultiTopic, Resources.FileCheckOut));
				_imcoll.Add("XHtmlCheckOut", Util.CombineImages(Resources.FileXHtml, Resources.FileCheckOut));
				_imcoll.Add("XHtmlMTCheckOut", Util.CombineImages(Resources.FileXHtmlMultiTopic, Resources.FileCheckOut));
				_imcoll.Add("PluggableCheckOut", Util.CombineImages(Resources.FilePluggable, Resources.FileCheckOut));
				_imcoll.Add("GlossaryCheckOut", Util.CombineImages(Resources.Glossary, Resources.FileCheckOut));
				_imcoll.Add("DocCheckOutConv", Util.CombineImages(Util.ShiftImage(Resources.FileDoc), Resources.FileCheckOut));
				_imcoll.Add("HtmlCheckOutConv", Util.CombineImages(Util.ShiftImage(Resources.FileHtml), Resources.FileCheckOut));
				_imcoll.Add("HtmlMTCheckOutConv", Util.CombineImages(Util.ShiftImage(Resources.FileHtmlMultiTopic), Resources.FileCheckOut));
				_imcoll.Add("XHtmlCheckOutConv", Util.CombineImages(Util.ShiftImage(Resources.FileXHtml), Resources.FileCheckOut));
				_imcoll.Add("XHtmlMTCheckOutConv", Util.CombineImages(Util.ShiftImage(Resources.FileXHtmlMultiTopic), Resources.FileCheckOut));
				_imcoll.Add("PluggableCheckOutConv", Util.CombineImages(Util.ShiftImage(Resources.FilePluggable), Resources.FileCheckOut));
				_imcoll.Add("GlossaryCheckOutConv", Util.CombineImages(Util.ShiftImage(Resources.Glossary), Resources.FileCheckOut));
				_imcoll.Add("DocCheckOutAnother", Util.CombineImages(Resources.FileDoc, Resources.FileCheckOutAnother));
				_imcoll.Add("HtmlCheckOutAnother", Util.CombineImages(Resources.FileHtml, Resources.FileCheckOutAnother));
				_imcoll.Add("HtmlMTCheckOutAnother", Util.CombineImages(Resources.FileHtmlMultiTopic, Resources.FileCheckOutAnother));
				_imcoll.Add("XHtmlCheckOutAnother", Util.CombineImages(Resources.FileXHtml, Resources.FileCheckOutAnother));
				_imcoll.Add("XHtmlMTCheckOutAnother", Util.CombineImages(Resources.FileXHtmlMultiTopic, Resources.FileCheckOutAnother));
				_imcoll.Add("PluggableCheckOutAnother", Util.CombineImages(Resources.FilePluggable, Resources.FileCheckOutAnother));
				_imcoll.Add("GlossaryCheckOutAnother", Util.CombineImages(Resources.Glossary, Resources.FileCheckOutAnother));
				_imcoll.Add("DocCheckOutAnotherConv", Util.CombineImages(Util.ShiftImage(Resources.FileDoc), Resources.FileCheckOutAnother));
				_imcoll.Add("HtmlCheckOutAnotherConv", Util.CombineImages(Util.ShiftImage(Resources.FileHtml), Resources.FileCheckOutAnother));
				_imcoll.Add("HtmlMTCheckOutAnotherConv", Util.CombineImages(Util.ShiftImage(Resources.FileHtmlMultiTopic), Resources.FileCheckOutAnother));
				_imcoll.Add("XHtmlCheckOutAnotherConv", Util.CombineImages(Util.ShiftImage(Resources.FileXHtml), Resources.FileCheckOutAnother));
				_imcoll.Add("XHtmlMTCheckOutAnotherConv", Util.CombineImages(Util.ShiftImage(Resources.FileXHtmlMultiTopic), Resources.FileCheckOutAnother));
				_imcoll.Add("PluggableCheckOutAnotherConv", Util.CombineImages(Util.ShiftImage(Resources.FilePluggable), Resources.FileCheckOutAnother));
				_imcoll.Add("GlossaryCheckOutAnotherConv", Util.CombineImages(Util.ShiftImage(Resources.Glossary), Resources.FileCheckOutAnother));
				_imcoll.Add("DocNew", Util.CombineImages(Resources.FileDoc, Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("HtmlNew", Util.CombineImages(Resources.FileHtml, Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("HtmlMTNew", Util.CombineImages(Resources.FileHtmlMultiTopic, Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("XHtmlNew", Util.CombineImages(Resources.FileXHtml, Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("XHtmlMTNew", Util.CombineImages(Resources.FileXHtmlMultiTopic, Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("PluggableNew", Util.CombineImages(Resources.FilePluggable, Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("GlossaryNew", Util.CombineImages(Resources.Glossary, Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("DocNewConv", Util.CombineImages(Util.ShiftImage(Resources.FileDoc), Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("HtmlNewConv", Util.CombineImages(Util.ShiftImage(Resources.FileHtml), Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("HtmlMTNewConv", Util.CombineImages(Util.ShiftImage(Resources.FileHtmlMultiTopic), Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("XHtmlNewConv", Util.CombineImages(Util.ShiftImage(Resources.FileXHtml), Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("XHtmlMTNewConv", 
					Util.CombineImages(Util.ShiftImage(Resources.FileXHtmlMultiTopic), Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("PluggableNewConv", 
					Util.CombineImages(Util.ShiftImage(Resources.FilePluggable), Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("GlossaryNewConv", 
					Util.CombineImages(Util.ShiftImage(Resources.Glossary), Resources.FileNew, AnchorStyles.Right));
				_imcoll.Add("DocErrorConv", Util.CombineImages(Util.ShiftImage(Resources.FileDoc), Resources.error_16x16));
				_imcoll.Add("HtmlErrorConv", Util.CombineImages(Util.ShiftImage(Resources.FileHtml), Resources.error_16x16));
				_imcoll.Add("HtmlMTErrorConv", Util.CombineImages(Util.ShiftImage(Resources.FileHtmlMultiTopic), Resources.error_16x16));
				_imcoll.Add("XHtmlErrorConv", Util.CombineImages(Util.ShiftImage(Resources.FileXHtml), Resources.error_16x16));
				_imcoll.Add("XHtmlMTErrorConv", Util.CombineImages(Util.ShiftImage(Resources.FileXHtmlMultiTopic), Resources.error_16x16));
				_imcoll.Add("PluggableErrorConv", Util.CombineImages(Util.ShiftImage(Resources.FilePluggable), Resources.error_16x16));
				_imcoll.Add("GlossaryErrorConv", Util.CombineImages(Util.ShiftImage(Resources.Glossary), Resources.error_16x16));
			}
			return _images;
		}
		public static ImageList GetTeamImageList()
		{
			if(_teamImages == null)
			{
				_teamImages = new ImageList();
				// Width is 28 so that a team state image can sit beside a 16-pixel document icon,
				// joined by GetTeamImageKey.
				_teamImages.ImageSize = new Size(28, 16);
				_teamImages.ColorDepth = ColorDepth.Depth32Bit;
			}
			return _teamImages;
		}
		string _errorIconPostfix = "Error";
		internal string ErrorIconPostfix
		{
			get{return _errorIconPostfix;}
			// Null or empty resets the suffix to "Error", so GetImageKey always appends some text
			// when Error is set.
			set{_errorIconPostfix = string.IsNullOrEmpty(value) ? "Error" : value;}
		}
		/// <summary>
		/// Any non-null value marks the document as failed; it changes the icon suffix and its
		/// ToString is shown in the tooltip.
		/// </summary>
		internal object Error;
		/// <summary>
		/// Builds a key into GetImageList: the base comes from Type and SingleTopic, a glossary
		/// document overrides the base, and then either the error suffix or "NA" is appended.
		/// Example: a multi-topic HTML file that is missing gives "HtmlMTNA". A glossary with Error
		/// set and a postfix of "ErrorConv" gives "GlossaryErrorConv".
		/// </summary>
		public string GetImageKey()
		{
			string key = string.Empty;
			switch(Type)
			{
				case DocumentType.Doc:
				case DocumentType.Rtf:
					key = "Doc";
					break;
				case DocumentType.XHtml:
					key = SingleTopic ? "XHtml" : "XHtmlMT";
					break;
				case DocumentType.Html:
					key = SingleTopic ? "Html" : "HtmlMT";
					break;
				case DocumentType.Pluggable:
					key = "Pluggable";
					break;
			}
			// The glossary check comes after the type switch, so a glossary document shows the
			// glossary icon whatever its type.
			if(this == Project.Properties.Glossary)
				key = "Glossary";
			// An error takes priority over the missing-file and invalid-plugin checks, so a failed
			// document never also gets "NA".
			if(Error != null)
				key += ErrorIconPostfix;
			else if(!File.Exists(FileName) || 
				(Type == DocumentType.Pluggable && !Project.Plugins.IsValidDocument(this)))
				key += "NA";
			return key;
		}
		/// <summary>
		/// Prefixes the plain image key with the team state image's Tag and caches a joined image
		/// under that combined key, so each state and icon pair is built only once.
		/// </summary>
		public string GetTeamImageKey()
		{
			string keyBase = GetImageKey();
			// The Tag of the returned image is used as the key prefix, so the team state image
			// must carry a non-null Tag.
			Image im = Project.Team.GetStateImage(FileName);
			string key = im.Tag.ToString() + keyBase;
			ImageList.ImageCollection colImages = (ImageList.ImageCollection)GetTeamImageList().Images;
			if(!colImages.ContainsKey(key))
			    colImages.Add(key, Util.JoinImages(im, GetImageList().Images[keyBase]));
			return key;
		}
		public string GetToolTipText(bool includeTeamStatus)
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			// Only single-topic HTML or XHTML documents start with their title and, when named,
			// their style, each followed by a line break before the file name.
			if(Type == DocumentType.Html || Type == DocumentType.XHtml)
				if(SingleTopic)
				{
					str.Append(Title);
					if(Style != null && !string.IsNullOrEmpty(Style.Name))
						str.AppendFormat("\r\n{0}", Style.Name);
					str.Append("\r\n");
				}
			str.Append(FileName);
			if(Type == DocumentType.Pluggable)
				str.AppendFormat("\r\n{0} {1}: {2}", '•', Resources.sPluginType, Plugin);
			// Team status is shown only when requested and the team feature is present, enabled
			// and online, and only when it has a non-empty description.
			if(includeTeamStatus && Project.Team != null && Project.Team.Enabled && !Project.Team.IsOffline)
			{
				string str1 = Project.Team.GetStatusDescription(FileName);
				if(!string.IsNullOrEmpty(str1))
					str.AppendFormat(Resources.sTeamStatusTip, "\r\n", '•', str1);
			}
			// Error text always comes last, after any team status.
			if(Error != null)
				str.AppendFormat("\r\n{0}", Error.ToString());
			return str.ToString();
		}
		public Image Image
		{
			get{return GetImageList().Images[GetImageKey()];}
		}

		/// <summary>
		/// Writes this document and its subtree as nested XML; templates and documents missing from
		/// the current structure write nothing.
		/// </summary>
		internal void ToHierarchyXml(XmlWriter writer)
		{
			if(IsTemplate)
				return;
			D2HDocumentStructureEntry e = Project.Documents.Structure.GetDocumentEntry(ID);
			if(e == null)
				return;
			ToHierarchyXml(writer, e);
		}
		/// <summary>
		/// Each element holds the document's exported properties, then a "documents" list of child
		/// entries and a "topics" list; either list is written only when it is non-empty.
		/// </summary>
		static void ToHierarchyXml(XmlWriter writer, D2HDocumentStructureEntry entry)
		{
			if(entry.Document.IsTemplate)
				return;
			writer.WriteStartElement(D2HExporter.CreateElementName(typeof(D2HDocument)));
			D2HExporter.ToXml(entry.Document, writer, null);
			if(entry.Children != null && entry.Children.Count > 0)
			{
				writer.WriteStartElement("documents");
				foreach(D2HDocumentStructureEntry e in entry.Children)
					ToHierarchyXml(writer, e);
				writer.WriteEndElement();
			}
			if(entry.Topics != null && entry.Topics.Count > 0)
			{
				writer.WriteStartElement("topics");
				foreach(D2HTopicStructureEntry te in entry.Topics)
					if(te.Document == entry)
						D2HTopic.ToHierarchyXml(writer, te);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
		/// <summary>
		/// Reads a document and its subtree. level is set as given and children get level + 1.
		/// order is shared by reference across the whole recursion and is incremented before each
		/// child, so Order is numbered depth-first. Example: a root read with order 0, whose two
		/// children each have one child, gives child 1, grandchild 2, child 2 and grandchild 3 for
		/// the second branch, then 4.
		/// </summary>
		public void FromXml(D2HImporter importer, XmlNode node, 
			int level, ref int order)
		{
			// The base properties are read first, so Level and Order from the hierarchy overwrite
			// any values stored in the node.
			base.FromXml (importer, node);
			Level = level;
			Order = order;
			XmlNode topics = importer.NodeByName(node, "topics");
			if(topics != null)
			{
				int ord = 0;
				foreach(XmlNode n in topics.ChildNodes)
				{
					// Each topic node becomes a new row that is added to the project before its
					// own FromXml runs; ord numbers the topics under this document.
					D2HTopic topic = new D2HTopic((SmartDataRow)importer.Project.Topics.DataTable.NewRow());
					importer.Project.Topics.Add(topic);
					topic.FromXml(this, importer, n, null, ref ord);
					ord++;
					// Topic is reassigned for every imported topic, so the last one read is the
					// one that remains linked.
					Topic = topic;
				}
			}
			XmlNode docs = importer.NodeByName(node, "documents");
			if(docs != null)
			{
				foreach(XmlNode n in docs.ChildNodes)
				{
					// Each child node must carry the document key attribute; a child whose name
					// already exists in the project reuses that document instead of creating a new
					// one.
					string name = n.Attributes[D2HExporter.CreatePropertyName(typeof(D2HDocument), ExportSpecialName.Key1)].Value;
					D2HDocument doc = importer.Project.Documents.FindByName(name);
					if(doc == null)
						doc = importer.Project.Documents.Add (name);
					order ++;
					doc.FromXml(importer, n, level + 1, ref order);
				}
			}
		}
	}
}
