using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace C1.Util
{
	/// <summary>
	/// Reading and writing (X)HTML files in their own encoding: the byte order mark, else the encoding the
	/// XML declaration or a meta tag names, else the system's ANSI code page.
	/// </summary>
	internal static class XHTMLUtils
	{
		private static readonly Regex DeclaredEncoding = new Regex(
			@"<\?xml[^>]*\bencoding\s*=\s*[""']([\w.:-]+)|<meta[^>]*\bcharset\s*=\s*[""']?([\w.:-]+)", RegexOptions.IgnoreCase);

		public static Encoding GetEncoding(string fileName)
		{
			byte[] head = new byte[4096];
			int count;
			using (FileStream stream = File.OpenRead(fileName))
				count = stream.Read(head, 0, head.Length);
			if (count >= 3 && head[0] == 0xEF && head[1] == 0xBB && head[2] == 0xBF)
				return new UTF8Encoding(true);
			if (count >= 2 && head[0] == 0xFF && head[1] == 0xFE)
				return Encoding.Unicode;
			if (count >= 2 && head[0] == 0xFE && head[1] == 0xFF)
				return Encoding.BigEndianUnicode;
			Match m = DeclaredEncoding.Match(Encoding.ASCII.GetString(head, 0, count));
			if (m.Success)
			{
				try
				{
					return Encoding.GetEncoding(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
				}
				catch (ArgumentException)
				{
				}
			}
			return Encoding.Default;
		}

		public static void LoadDocument(XmlDocument doc, string fileName)
		{
			LoadDocument(doc, fileName, GetEncoding(fileName));
		}

		public static void LoadDocument(XmlDocument doc, string fileName, Encoding encoding)
		{
			using (StreamReader reader = new StreamReader(fileName, encoding, true))
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.DtdProcessing = DtdProcessing.Ignore;
				settings.XmlResolver = null;
				using (XmlReader xml = XmlReader.Create(reader, settings))
					doc.Load(xml);
			}
		}

		/// <summary>
		/// Writes the document in the encoding given; the XML declaration is written only when needXmlTag.
		/// </summary>
		public static void SaveDocument(XmlDocument doc, string fileName, Encoding encoding, bool needXmlTag)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = encoding;
			settings.OmitXmlDeclaration = !needXmlTag;
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
			{
				foreach (XmlNode node in doc.ChildNodes)
				{
					if (node.NodeType != XmlNodeType.XmlDeclaration)
						node.WriteTo(writer);
				}
			}
		}
	}
}
