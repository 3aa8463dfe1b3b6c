/*
 * Turns HTML into well-formed XHTML by reading it through an SgmlReader with an HTML doctype and
 * writing each node through HtmlWriter, which lowercases names. String conversion can strip the
 * outer html tags for fragments and, when asked, scans the reader's error log for unmatched end
 * tags; if writing throws, the input comes back unchanged with isLoaded false. File conversion
 * writes to a temporary file, loads it into an XmlDocument and applies a fixup delegate, by
 * default Fixup, which adds a missing head, body and title and some required attributes. It then
 * moves the temp file over the target. Instances keep one configured reader for repeated
 * conversions.
 */
using Sgml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Sgml
{
	/// <summary>
	///  Current converter supports:
	///   * plain XHTML transitional converted via XHTML DTD so only valid XHTML elements are leaved
	///   * converting all tags and attributes to lower case
	///   * fixing xml fragment by removing 'html' element
	///  
	/// </summary>
	internal class XHTMLConverter
	{
		/// <summary>
		/// Bit values combined with | and passed as the int flags. Each is tested with &amp;, so
		/// any mix is allowed.
		/// </summary>
		internal class ConvertFlags
		{
			public const int RemoveDocType = 0x02;
			public const int ConvertXmlFragment = 0x04;
			public const int AnalyzeResults = 0x08;
			public const int UseXhtmlDtd = 0x10;
			public const int LeaveTextWithoutConvertingToCDATA = 0x20;
		}

		/// <summary>
		/// Configured once in the constructor and reused by each instance Convert call, which only
		/// swaps in a new input stream.
		/// </summary>
		private SgmlReader			_reader;
		private bool				_convertXmlFragment;
		private bool				_analyzeResults;
		/// <summary>
		/// Result of the last instance Convert call, exposed by HasSignificantChanges.
		/// </summary>
		private bool				_hasSignificantChanges;

		/// <summary>
		/// Reads all five flag bits and builds the reader, so the same settings apply to every
		/// Convert call on this instance.
		/// </summary>
		public XHTMLConverter(int flags)
		{
			_convertXmlFragment            = (flags & ConvertFlags.ConvertXmlFragment) > 0;
			bool removeDocType             = (flags & ConvertFlags.RemoveDocType) > 0;
			bool useXhtmlDtd               = (flags & ConvertFlags.UseXhtmlDtd) > 0;
			bool leaveTextWithoutCDATA     = (flags & ConvertFlags.LeaveTextWithoutConvertingToCDATA) > 0;
			_analyzeResults                = (flags & ConvertFlags.AnalyzeResults) > 0;

			_reader                        = new SgmlReader();
			_reader.DocType                = "HTML";
			_reader.UseXhtmlDtd            = useXhtmlDtd;
			_reader.StripDocType           = removeDocType;
			_reader.LeaveTextWithoutConvertingToCDATA = leaveTextWithoutCDATA;

			_hasSignificantChanges         = false;
		}

		// Converts html text to xhtml text
		public string Convert(string htmlText)
		{
			_hasSignificantChanges = false;
			bool isLoaded = false;
			// isLoaded is discarded here, so callers of this overload cannot tell whether the
			// output is the raw input.
			return ConvertString(_reader, htmlText, _convertXmlFragment, _analyzeResults, out _hasSignificantChanges, out isLoaded);
		}

		public string Convert(string htmlText, out bool isLoaded)
		{
			_hasSignificantChanges = false;
			return ConvertString(_reader, htmlText, _convertXmlFragment, _analyzeResults, out _hasSignificantChanges, out isLoaded);
		}

		public bool HasSignificantChanges
		{
			get { return _hasSignificantChanges; }
		}

		// Converts html text to xhtml text
		internal static string ConvertString(string htmlText)
		{
			bool isSignificant = false;
			bool isLoaded;
			// Flags 0 means no doctype stripping, fragment handling, analysis or XHTML DTD.
			return ConvertString(htmlText, 0, out isSignificant, out isLoaded);
		}

		// Converts html text to xhtml text
		internal static string ConvertString(string htmlText, out bool isLoaded)
		{
			bool isSignificant = false;
			return ConvertString(htmlText, 0, out isSignificant, out isLoaded);
		}

		// Converts html text to xhtml text,
		// flags is a combination of ConvertFlags
		internal static string ConvertString(string htmlText, int flags, out bool isLoaded)
		{
			bool isSignificant = false;
			return ConvertString(htmlText, flags, out isSignificant, out isLoaded);
		}

		// Converts html text to xhtml text,
		// flags is a combination of ConvertFlags
		// Returns isSignificant if element with no matching start tag is detected in sgml file
		internal static string ConvertString(string htmlText, int flags, out bool hasSignificantChanges, out bool isLoaded)
		{
			bool convertXmlFragment        = (flags & ConvertFlags.ConvertXmlFragment) > 0;
			bool removeDocType             = (flags & ConvertFlags.RemoveDocType    ) > 0;
			bool analyzeResults            = (flags & ConvertFlags.AnalyzeResults   ) > 0;
			bool useXhtmlDtd               = (flags & ConvertFlags.UseXhtmlDtd      ) > 0;

			// A fresh reader per call. Unlike the instance constructor, this leaves the
			// text-to-CDATA setting at the reader's default.
			SgmlReader sgmlReader = new SgmlReader();
			sgmlReader.DocType = "HTML";
			sgmlReader.UseXhtmlDtd = useXhtmlDtd;
			sgmlReader.StripDocType = removeDocType;
			return ConvertString(sgmlReader, htmlText, convertXmlFragment, analyzeResults, out hasSignificantChanges, out isLoaded);
		}

		internal static string ConvertString(SgmlReader sgmlReader, string htmlText, bool convertXmlFragment, bool analyzeResults, out bool hasSignificantChanges, out bool isLoaded)
		{
			StringBuilder errorLog = new StringBuilder();
			TextWriter errorWriter;
			// The error log is attached only when analyzing. Otherwise the reader keeps whatever
			// log it already had.
			if (analyzeResults)
			{
				errorWriter = new StringWriter(errorLog);
				sgmlReader.ErrorLog = errorWriter;
			}

			StringReader  sr = new StringReader(htmlText);
			sgmlReader.InputStream = sr;

			StringBuilder sb = new StringBuilder();
			XmlWriter     w  = new HtmlWriter(sb);
			try
			{
				// Any exception from reading or writing lands in the catch below.
				WriteToStream(w, sgmlReader);
				isLoaded = true;
			}
			catch
			{
				// SgmlReader: "Document Type Definition must preceed element content model."
				sb = new StringBuilder(htmlText);
				// The caller still gets text, the untouched input, and isLoaded false marks it.
				isLoaded = false;
			}

			// Fragment mode removes the first html start tag, from <html up to the next >, and
			// every </html>. For example, <html xmlns="x"><p>a</p></html> becomes <p>a</p>. The
			// match is case-sensitive, which fits HtmlWriter's lowercase output.
			if (convertXmlFragment)
			{
				int htmlIdx = 0;
				int htmlPos = -1;
				int htmlLen = -1;
				for (; htmlIdx < sb.Length; htmlIdx++)
				{
					// Requires four characters after the < so the index checks stay in range. Only
					// the first <html sets htmlPos.
					if (htmlPos == -1 && htmlIdx + 4 < sb.Length &&
						sb[htmlIdx] == '<' &&
						sb[htmlIdx + 1] == 'h' &&
						sb[htmlIdx + 2] == 't' &&
						sb[htmlIdx + 3] == 'm' &&
						sb[htmlIdx + 4] == 'l')
					{
						htmlPos = htmlIdx;
					}
					// Once <html is found, the first > after it ends the tag.
					if (htmlPos >= 0 && sb[htmlIdx] == '>')
					{
						htmlLen = htmlIdx - htmlPos + 1;
						break;
					}
				}
				if (htmlPos >= 0 && htmlLen > 0)
				{
					sb = sb.Remove(htmlPos, htmlLen);
				}
				sb = sb.Replace("</html>", "");
			}

			// Only the unmatched-end-tag message counts as significant; other logged errors do
			// not.
			hasSignificantChanges = analyzeResults ? ThereAreSignificantErrors(errorLog) : false;

			return sb.ToString();
		}

		// Converts html file to xhtml file
		internal static void Convert(string htmlFileName, bool needXmlTag, bool needXhtmlNamespace, string rootDirectory)
		{
			// Source and destination are the same path, so the source is not deleted separately
			// and is replaced only by the final delete and move.
			Convert(htmlFileName, htmlFileName, needXmlTag, new FixupDelegate(XHTMLConverter.Fixup), false, false, needXhtmlNamespace, rootDirectory);
		}

		// Converts html file to xhtml file
		internal static void Convert(
			string htmlFileNameFrom, 
			string htmlFileNameTo, 
			bool needXmlTag,
			FixupDelegate Fixup, 
			bool leaveOriginal, 
			bool saveUtf8,
			bool needXhtmlNamespace,
			string rootDirectory)
		{
			string sgmlFileName = null;
			// This encoding reads the source and, unless saveUtf8 is set, also writes the result.
			Encoding utf = C1.Util.XHTMLUtils.GetEncoding(htmlFileNameFrom);

			StreamReader reader = null;
			try
			{
				reader = new StreamReader(htmlFileNameFrom, utf);
				string docText = reader.ReadToEnd();
				reader.Close();
				reader = null;

				StringReader stringReader = new StringReader(docText);
				// Uses the shared static reader, created on first use and pointed at this text on
				// each call.
				InitializeSgmlReader(stringReader);
				sgmlFileName = Path.GetTempFileName();
				XmlWriter writer = new HtmlWriter(sgmlFileName, utf);

				// WriteToStream closes the temp file before it is reloaded below.
				WriteToStream(writer, _sgmlReader);

				XmlDocument xmlDoc = new XmlDocument();
				// Keeps whitespace as written so the fixed-up save does not reformat the document.
				xmlDoc.PreserveWhitespace = true;
				C1.Util.XHTMLUtils.LoadDocument(xmlDoc, sgmlFileName, utf);
				Fixup(xmlDoc, needXhtmlNamespace);
				C1.Util.XHTMLUtils.SaveDocument(xmlDoc, sgmlFileName, saveUtf8 ? Encoding.UTF8 : utf, needXmlTag);
			}
			finally
			{
				// Non-null here only when ReadToEnd failed; otherwise the reader was already
				// closed and set to null.
				if (reader != null)
				{
					reader.Close();
				}
			}

			// Runs only after conversion succeeded, since an exception above skips every file
			// change.
			if (!leaveOriginal && htmlFileNameFrom != htmlFileNameTo)
			{
				File.Delete(htmlFileNameFrom);
			}
			// Clears the target so File.Move can take its name. File.Delete does not throw when
			// the file is absent.
			File.Delete(htmlFileNameTo);
			File.Move(sgmlFileName, htmlFileNameTo);
		}

		/// <summary>
		/// Names written without a closing tag. SetEmptyElements compares them case-sensitively
		/// against node names.
		/// </summary>
		internal static readonly List<string> StandardEmptyXHTMLElements = new System.Collections.Generic.List<string>(new string[] {
			"base", "br", "hr", "img", "link", "meta", "param", 									// XHTML 1.0 strict
			"col", "input"																			// XHTML 1.0 transitional
		});

		internal static void SetEmptyElements(XmlNode node)
		{
			// Every element not in the list gets IsEmpty false, so it is written with a separate
			// end tag even when empty. Setting IsEmpty true on a listed element drops any
			// children.
			if (node as XmlElement != null)
			{
				(node as XmlElement).IsEmpty = StandardEmptyXHTMLElements.IndexOf(node.Name) >= 0;
			}
			foreach (XmlNode childNode in node.ChildNodes)
			{
				SetEmptyElements(childNode);
			}
		}

		internal static void Fixup(XmlDocument xmlDoc, bool useXhtmlNamespace)
		{
			XmlElement rootElement = xmlDoc.DocumentElement;
			if (rootElement == null)
			{
				return;
			}

			SetEmptyElements(rootElement);

			// Binding the xhtml prefix to the root's namespace lets the XPath queries below match
			// elements in whatever namespace the root uses.
			XmlNamespaceManager  namespaceManager = new XmlNamespaceManager(xmlDoc.NameTable);
			namespaceManager.AddNamespace("xhtml", rootElement.NamespaceURI);

			XmlElement htmlElement = rootElement;
			// A root named html in any case is used directly. Otherwise the first html element
			// anywhere below it is used.
			if (string.Compare(htmlElement.Name, "html", true) != 0)
			{
				htmlElement = rootElement.SelectSingleNode("//xhtml:html", namespaceManager) as XmlElement;
			}

			if (htmlElement == null)
			{
				return;
			}

			// Any exception while restructuring is swallowed, keeping the changes already made,
			// and the attribute pass still runs.
			try
			{
				XmlElement headElement = htmlElement.SelectSingleNode("xhtml:head", namespaceManager) as XmlElement;
				XmlElement bodyElement = htmlElement.SelectSingleNode("xhtml:body", namespaceManager) as XmlElement;

				// InsertAfter with a null reference node inserts at the start, so a new head
				// becomes html's first child.
				if (headElement == null && bodyElement == null)
				{
					headElement = xmlDoc.CreateElement("head", rootElement.NamespaceURI);
					htmlElement.InsertAfter(headElement, null);
				}
				else if (headElement == null)
				{
					// remove all nodes before body element, they will become head child elements
					XmlNodeList beforeNodes = bodyElement.SelectNodes("preceding-sibling::*", namespaceManager);
					// preceding-sibling::* selects elements only, so text and comments before body
					// stay in html.
					foreach (XmlNode currNode in beforeNodes)
					{
						htmlElement.RemoveChild(currNode);
					}

					// insert head before body
					headElement = xmlDoc.CreateElement("head", rootElement.NamespaceURI);
					htmlElement.InsertAfter(headElement, null);

					// move the removed nodes into head
					foreach (XmlNode currNode in beforeNodes)
					{
						headElement.AppendChild(currNode);
					}
				}

				if (bodyElement == null)
				{
					// remove all nodes after head element, they will become body child elements
					XmlNodeList afterNodes = headElement.SelectNodes("following-sibling::*", namespaceManager);
					// These are the element siblings after head, including a head created above.
					foreach (XmlNode currNode in afterNodes)
					{
						htmlElement.RemoveChild(currNode);
					}

					// insert body after head
					bodyElement = xmlDoc.CreateElement("body", rootElement.NamespaceURI);
					// Body goes last, after head and any non-element nodes left in html.
					htmlElement.AppendChild(bodyElement);
					foreach (XmlNode currNode in afterNodes)
					{
						bodyElement.AppendChild(currNode);
					}
				}

				// The path begins with //, so a title anywhere in the document counts, not only
				// one inside head.
				XmlElement titleElement = headElement.SelectSingleNode("//xhtml:title", namespaceManager) as XmlElement;
				if (titleElement == null)
				{
					titleElement = xmlDoc.CreateElement("title", rootElement.NamespaceURI);
					headElement.InsertAfter(titleElement, null);
					// A placeholder title becomes head's first child, giving
					// <head><title>???</title>...</head>.
					titleElement.InnerText = "???";
				}
			}
			catch { }

			// The // paths search the whole document, not only inside htmlElement.
			XmlNodeList nodes = htmlElement.SelectNodes("//xhtml:a | //xhtml:applet | //xhtml:form | //xhtml:frame | //xhtml:iframe | //xhtml:img | //xhtml:map | //xhtml:area | //xhtml:script  | //xhtml:style", namespaceManager);
			foreach (XmlNode node in nodes)
			{
				XmlElement elem = node as XmlElement;
				if (elem != null)
				{
					try
					{
						string name = elem.Name;

						// Name checks are case-sensitive against the lowercase names HtmlWriter
						// writes.
						if (name == "script")
						{
							string type = elem.GetAttribute("type");
							if (type == null || type.Length == 0)
							{
								string language = elem.GetAttribute("language");
								// With no type, language supplies it: language="vbscript" gives
								// type text/vbscript, and neither attribute gives text/javascript.
								if (language == null || language.Length == 0) language = "javascript";
								elem.SetAttribute("type", "text/" + language);
							}
						}
						if (name == "style")
						{
							string type = elem.GetAttribute("type");
							if (type == null || type.Length == 0)
							{
								elem.SetAttribute("type", "text/css");
							}
						}
						if (name == "img" || name == "area")
						{
							// Checks for the attribute node, so an existing alt="" is kept and
							// only a missing alt is added as empty.
							if (elem.GetAttributeNode("alt") == null)
							{
								elem.SetAttribute("alt", string.Empty);
							}
						}

						// A non-empty name is copied to id when id is missing or empty, so <a
						// name="top"> gets id="top".
						if (name == "a" || name == "applet" || name == "form" || name == "frame" || name == "iframe" || name == "img" || name == "map")
						{
							string nameValue = elem.GetAttribute("name");
							if (nameValue != null && nameValue.Length > 0)
							{
								string idValue = elem.GetAttribute("id");
								if (idValue == null || idValue.Length == 0)
								{
									elem.SetAttribute("id", nameValue);
								}
							}
						}
					}
					catch { }
				}
			}

			if (useXhtmlNamespace)
			{
				// Only a root with no namespace gets the xmlns attribute; a namespaced root is
				// left as is.
				if (string.IsNullOrEmpty(rootElement.NamespaceURI))
				{
					rootElement.SetAttribute("xmlns", "http://www.w3.org/1999/xhtml");
				}
			}
		}

		/// <summary>
		/// Shared by all static file conversions and kept between calls.
		/// </summary>
		private static SgmlReader _sgmlReader = null;

		private static void InitializeSgmlReader(TextReader reader)
		{
			if (_sgmlReader == null)
			{
				_sgmlReader = new SgmlReader();
				_sgmlReader.DocType = "HTML";
			}
			_sgmlReader.InputStream = reader;
		}

		private static void WriteToStream(XmlWriter xmlWriter, SgmlReader reader)
		{
			try
			{
				// The first Read positions on the first node. WriteNode then writes the current
				// node with its subtree and advances, until EOF.
				reader.Read();
				while (!reader.EOF)
				{
					// write the markup
					xmlWriter.WriteNode(reader, true);
				}
			}
			finally
			{
				// Closing here flushes the output and releases a file-backed writer even when
				// reading fails.
				xmlWriter.Close();
			}
		}

		private static bool ThereAreSignificantErrors(StringBuilder sb)
		{
			string errorLog = sb.ToString();
			// Relies on the exact wording SgmlReader writes to its error log.
			if (errorLog.Contains("No matching start tag for"))
			{
				return true;
			}
			return false;
		}
	}
}
