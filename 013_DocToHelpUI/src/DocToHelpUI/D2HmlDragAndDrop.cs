/*
 * Turns a dragged or copied help-project item into link markup and places it in an IDataObject
 * under four formats. The item can be a topic, relation, index entry, keyword, group, document or
 * variable, and may be wrapped in a TreeNode. AddLinksToDataObject works out the item kind, then
 * for each format calls a GenerateLinkText or GenerateLink overload. Those overloads fill a
 * resource template with the display text and a property string from the matching
 * GenerateLinkProperties overload. The text variants strip "c1:" prefixes and keep only the part
 * between the fragment markers, while the HTML variants keep the whole template and prepend an
 * HTML clipboard header whose offsets GenerateHeader computes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace DocToHelpUI
{
	class D2HmlDragAndDrop
	{
		#region Fields (5)

		/// <summary>
		/// Header of the HTML clipboard format. Each offset is padded to ten digits, so the header
		/// has the same length (157 characters) whatever numbers are filled in. The selection
		/// bounds reuse the fragment bounds {2} and {3}.
		/// </summary>
		private const string DataHeaderFmt = "Version:1.0\r\n" +
											 "StartHTML:{0:0000000000}\r\n" +
											 "EndHTML:{1:0000000000}\r\n" +
											 "StartFragment:{2:0000000000}\r\n" +
											 "EndFragment:{3:0000000000}\r\n" +
											 "StartSelection:{2:0000000000}\r\n" +
											 "EndSelection:{3:0000000000}\r\n";
		/// <summary>
		/// Marker pair that every link template must contain; TrimData cuts between them and
		/// GenerateHeader turns their positions into offsets.
		/// </summary>
		internal const string StartFragment = "<!--StartFragment-->";
		internal const string EndFragment = "<!--EndFragment-->";
		/// <summary>
		/// Custom clipboard format names: the Text one receives the trimmed fragment, the plain one
		/// the full header-prefixed markup.
		/// </summary>
		internal const string XHTMLDataFormat = "C1 D2HML";
		internal const string XHTMLTextDataFormat = XHTMLDataFormat + " Text";
		#endregion Fields

		#region Methods (19)

		#region Private Methods (9)

		/// <summary>
		/// Builds the link property string for a topic. Glossary topics are addressed by the
		/// glossary prefix plus the title. Other topics use their title, unless another topic
		/// shares it ignoring case. In that case, if a duplicate sits in the same document, a name
		/// from this topic's non-internal link tags is used; otherwise the document name is added
		/// to tell the topics apart.
		/// </summary>
		private string GenerateLinkProperties(D2HTopic topic)
		{
			if (topic == null)
				return string.Empty;

			D2HProject project = topic.Project;
			string document = string.Empty;
			string tag = string.Empty;

			// Upper-cased once so the duplicate scan compares titles without regard to case.
			string topicTitle = topic.Title.ToUpper();

			List<D2HTopic> dupTopics = new List<D2HTopic>();

			C1.Util.Properties props = new C1.Util.Properties();
			if (topic.IsGlossary)
			{
				props.Add("tag", C1.Util.Decoder.SetEscape(Const.D2HValues.GlossaryTermTopicPrefix + topic.Title));
			}
			else
			{
				// find duplicated topics
				foreach (D2HTopic t in project.Topics)
					if (t != topic && t.Title.ToUpper() == topicTitle)
						dupTopics.Add(t);

				// Example: "Setup" in A.doc and "SETUP" in B.doc give one duplicate in another
				// document, so tag stays empty and the result holds tag=Setup plus document=A.doc.
				if (dupTopics.Count > 0)
				{
					document = topic.Document.Name;

					foreach (D2HTopic t in dupTopics)
					{
						if (t.Document == topic.Document)
						{
							// The scan runs over this topic's own tags. tag keeps the last
							// non-internal name seen, but the loop stops at the first non-internal
							// tag whose style differs from the topic's style.
							foreach (D2HLinkTag tag2 in topic.LinkTags)
							{
								if (!tag2.IsInternal)
								{
									tag = tag2.Name;
									if (tag2.Style != topic.Style)
										break;
								}
							}
						}
					}
				}
				// A link tag name is added as is, while the title fallback goes through SetEscape.
				if (!string.IsNullOrEmpty(tag))
				{
					props.Add("tag", tag);
				}
				else
				{
					props.Add("tag", C1.Util.Decoder.SetEscape(topic.Title, false));
					// document is only set when duplicates exist, so a unique title produces just
					// a tag property.
					if (!string.IsNullOrEmpty(document))
						props.Add("document", C1.Util.Decoder.SetEscape(topic.Document.Name, false));
				}
			}

			return props.ToString(DocToHelp.BehaviorConstants.d2hBehaviorTopicLink);
		}

		/// <summary>
		/// Documents, keywords, groups and variables each yield a single property; the behavior
		/// constant passed to ToString differs per kind, and document links share the topic-link
		/// one.
		/// </summary>
		private string GenerateLinkProperties(D2HDocument document)
		{
			if (document == null)
				return string.Empty;

			C1.Util.Properties props = new C1.Util.Properties();
			props.Add("document", C1.Util.Decoder.SetEscape(document.Name, false));

			return props.ToString(DocToHelp.BehaviorConstants.d2hBehaviorTopicLink);
		}

		private string GenerateLinkProperties(D2HKeyword keyword)
		{
			if (keyword == null)
				return string.Empty;

			C1.Util.Properties props = new C1.Util.Properties();
			props.Add("keyword", D2HKeyword.GetEscapedFullName(keyword, true));

			return props.ToString(DocToHelp.BehaviorConstants.d2hBehaviorKeywordLink);
		}

		private string GenerateLinkProperties(D2HGroup group)
		{
			if (group == null)
				return string.Empty;

			C1.Util.Properties props = new C1.Util.Properties();
			props.Add("group", C1.Util.Decoder.SetEscape(group.Name, false));

			return props.ToString(DocToHelp.BehaviorConstants.d2hBehaviorGroupLink);
		}

		private string GenerateLinkProperties(D2HVariable variable)
		{
			if (variable == null)
				return string.Empty;

			C1.Util.Properties props = new C1.Util.Properties();
			props.Add("variable", C1.Util.Decoder.SetEscape(variable.Name, false));

			return props.ToString(DocToHelp.BehaviorConstants.d2hBehaviorVariable);
		}

		private string GenerateHeader(string data)
		{
			// Formatting with zeros measures the fixed header length of 157 characters, which
			// stays valid for the real values because of the ten-digit padding.
			int headerLength = string.Format(DataHeaderFmt, 0, 0, 0, 0).Length;
			// Offsets count from the start of the header. Example: data of 300 characters with the
			// start marker at 50 and the end marker at 200 gives StartHTML 157, EndHTML 457,
			// StartFragment 157+50+20=227 (the marker is 20 characters) and EndFragment 357.
			return string.Format(DataHeaderFmt, headerLength, headerLength + data.Length,
				headerLength + data.IndexOf(StartFragment) + StartFragment.Length,
				headerLength + data.IndexOf(EndFragment));
		}

		private string TrimData(string data)
		{
			// Returns only the text between the markers, without the markers themselves; if the
			// end marker comes before the computed start, Substring throws.
			int start = data.IndexOf(StartFragment) + StartFragment.Length;
			int end = data.IndexOf(EndFragment);
			return data.Substring(start, end - start);
		}

		private string RemoveC1(string data)
		{
			// Case-sensitive and applied throughout the string, so "<c1:link>" becomes "<link>";
			// only the text variants use it.
			return data.Replace("c1:", string.Empty);
		}

		/// <summary>
		/// Re-reads the UTF-8 bytes through Encoding.Default. When that is a single-byte code page,
		/// each character of the result stands for one byte, so the character offsets
		/// GenerateHeader computes match the byte offsets the HTML clipboard format expects.
		/// </summary>
		private static string ToUTF8(string source) {

			byte[] bytes = Encoding.UTF8.GetBytes(source);
			return Encoding.Default.GetString(bytes);
		}
		#endregion Private Methods

		#region Link Methods (10)

		/// <summary>
		/// In the templates, {0} receives the display text and {1} the property string; glossary
		/// topics use glossTemplate instead of template.
		/// </summary>
		private string GenerateLinkText(D2HTopic topic, string title, string template, string glossTemplate)
		{
			if (topic == null)
				return string.Empty;

			string data = string.Format(topic.IsGlossary ? RemoveC1(glossTemplate) : RemoveC1(template), title, GenerateLinkProperties(topic));
			return TrimData(data);
		}

		private string GenerateLink(D2HTopic topic, string title, string template, string glossTemplate)
		{
			if (topic == null)
				return string.Empty;

			// ToUTF8 must run before GenerateHeader so the offsets are measured on the converted
			// string that the header is prepended to.
			string data = ToUTF8(string.Format(topic.IsGlossary ? glossTemplate : template, title, GenerateLinkProperties(topic)));
			return GenerateHeader(data) + data;
		}

		/// <summary>
		/// Documents are shown by file name without extension (for example "Guide.docx" becomes
		/// "Guide") and reuse the topic link templates.
		/// </summary>
		private string GenerateLinkText(D2HDocument document, string template)
		{
			if (document == null)
				return string.Empty;

			string data = string.Format(RemoveC1(template), Path.GetFileNameWithoutExtension(document.Name), GenerateLinkProperties(document));
			return TrimData(data);
		}

		private string GenerateLink(D2HDocument document, string template)
		{
			if (document == null)
				return string.Empty;

			string data = ToUTF8(string.Format(template, Path.GetFileNameWithoutExtension(document.Name), GenerateLinkProperties(document)));
			return GenerateHeader(data) + data;
		}

		private string GenerateLinkText(D2HKeyword keyword, string template)
		{
			if (keyword == null)
				return string.Empty;

			string data = string.Format(RemoveC1(template), keyword.Name, GenerateLinkProperties(keyword));
			return TrimData(data);
		}

		private string GenerateLink(D2HKeyword keyword, string template)
		{
			if (keyword == null)
				return string.Empty;

			string data = ToUTF8(string.Format(template, keyword.Name, GenerateLinkProperties(keyword)));
			return GenerateHeader(data) + data;
		}

		private string GenerateLinkText(D2HGroup group, string template)
		{
			if (group == null)
				return string.Empty;

			string data = string.Format(RemoveC1(template), group.Name, GenerateLinkProperties(group));
			return TrimData(data);
		}

		private string GenerateLink(D2HGroup group, string template)
		{
			if (group == null)
				return string.Empty;

			string data = ToUTF8(string.Format(template, group.Name, GenerateLinkProperties(group)));
			return GenerateHeader(data) + data;
		}

		private string GenerateLinkText(D2HVariable variable, string template)
		{
			if (variable == null)
				return string.Empty;

			string data = string.Format(RemoveC1(template), variable.Name, GenerateLinkProperties(variable));
			return TrimData(data);
		}

		private string GenerateLink(D2HVariable variable, string template)
		{
			if (variable == null)
				return string.Empty;

			string data = ToUTF8(string.Format(template, variable.Name, GenerateLinkProperties(variable)));
			return GenerateHeader(data) + data;
		}

		#endregion Link Methods
		#endregion Methods

		/// <summary>
		/// Shorthand that creates a new DataObject and uses each topic's own title.
		/// </summary>
		public static IDataObject AddLinksToDataObject(object data)
		{
			return AddLinksToDataObject(data, null, null);
		}

		public static IDataObject AddLinksToDataObject(object data, IDataObject dataObject)
		{
			return AddLinksToDataObject(data, dataObject, null);
		}

		public static IDataObject AddLinksToDataObject(object data, IDataObject dataObject, string title)
		{
			// With nothing to drag, callers get null rather than an empty data object.
			if (data == null)
				return null;

			// The new DataObject wraps the original argument, before any TreeNode unwrapping, so
			// that object stays available in its own format alongside the link formats.
			if (dataObject == null)
				dataObject = new DataObject(data);

			// Tree nodes carry the project item in Tag; an unsupported Tag makes the method return
			// null further down.
			if (data is TreeNode)
				data = (data as TreeNode).Tag;

			// The Generate methods keep no state, so a fresh instance per call is enough.
			D2HmlDragAndDrop gen = new D2HmlDragAndDrop();

			D2HTopic topic = data as D2HTopic;
			bool attr = false;
			// Relations and index entries are dragged as links to the topic they point to.
			if (topic == null)
			{
				D2HRelation rel = data as D2HRelation;
				if (rel != null)
					topic = rel.Related;
			}
			if (topic == null)
			{
				D2HIndexEntry ind = data as D2HIndexEntry;
				if (ind != null)
					topic = ind.Topic;
			}
			
			if (topic != null)
			{
				// A caller-supplied title only replaces the visible link text; the properties
				// still come from the topic.
				if (string.IsNullOrEmpty(title))
					title = topic.Title;
				// Each kind fills the same four formats: plain Text and the XHTML text format get
				// the trimmed fragment, while Html and the XHTML format get header-prefixed
				// markup.
				dataObject.SetData(DataFormats.Text, gen.GenerateLinkText(topic, title, attr ? Properties.Resources.sDragAndDropAttrTopicLinkTemplate : Properties.Resources.sDragAndDropTopicLinkTemplate, attr ? Properties.Resources.sDragAndDropAttrGlossaryLinkTemplate : Properties.Resources.sDragAndDropGlossaryLinkTemplate));
				dataObject.SetData(DataFormats.Html, gen.GenerateLink(topic, title, attr ? Properties.Resources.sDragAndDropAttrTopicLinkTemplate : Properties.Resources.sDragAndDropTopicLinkTemplate, attr ? Properties.Resources.sDragAndDropAttrGlossaryLinkTemplate : Properties.Resources.sDragAndDropGlossaryLinkTemplate));
				dataObject.SetData(XHTMLTextDataFormat, gen.GenerateLinkText(topic, title, attr ? Properties.Resources.sDragAndDropAttrXHTMLTopicLinkTemplate : Properties.Resources.sDragAndDropXHTMLTopicLinkTemplate, attr ? Properties.Resources.sDragAndDropAttrXHTMLGlossaryLinkTemplate : Properties.Resources.sDragAndDropXHTMLGlossaryLinkTemplate));
				dataObject.SetData(XHTMLDataFormat, gen.GenerateLink(topic, title, attr ? Properties.Resources.sDragAndDropAttrXHTMLTopicLinkTemplate : Properties.Resources.sDragAndDropXHTMLTopicLinkTemplate, attr ? Properties.Resources.sDragAndDropAttrXHTMLGlossaryLinkTemplate : Properties.Resources.sDragAndDropXHTMLGlossaryLinkTemplate));
				return dataObject;
			}

			// Kinds are tested in the order topic, keyword, group, document, variable; the first
			// match sets the data and returns.
			D2HKeyword keyword = data as D2HKeyword;
			if (keyword != null)
			{
				dataObject.SetData(DataFormats.Text, gen.GenerateLinkText(keyword, attr ? Properties.Resources.sDragAndDropAttrKeywordLinkTemplate : Properties.Resources.sDragAndDropKeywordLinkTemplate));
				dataObject.SetData(DataFormats.Html, gen.GenerateLink(keyword, attr ? Properties.Resources.sDragAndDropAttrKeywordLinkTemplate : Properties.Resources.sDragAndDropKeywordLinkTemplate));
				dataObject.SetData(XHTMLTextDataFormat, gen.GenerateLinkText(keyword, attr ? Properties.Resources.sDragAndDropAttrXHTMLKeywordLinkTemplate : Properties.Resources.sDragAndDropXHTMLKeywordLinkTemplate));
				dataObject.SetData(XHTMLDataFormat, gen.GenerateLink(keyword, attr ? Properties.Resources.sDragAndDropAttrXHTMLKeywordLinkTemplate : Properties.Resources.sDragAndDropXHTMLKeywordLinkTemplate));
				return dataObject;
			}

			D2HGroup group = data as D2HGroup;
			if (group != null)
			{
				dataObject.SetData(DataFormats.Text, gen.GenerateLinkText(group, attr ? Properties.Resources.sDragAndDropAttrGroupLinkTemplate : Properties.Resources.sDragAndDropGroupLinkTemplate));
				dataObject.SetData(DataFormats.Html, gen.GenerateLink(group, attr ? Properties.Resources.sDragAndDropAttrGroupLinkTemplate : Properties.Resources.sDragAndDropGroupLinkTemplate));
				dataObject.SetData(XHTMLTextDataFormat, gen.GenerateLinkText(group, attr ? Properties.Resources.sDragAndDropAttrXHTMLGroupLinkTemplate : Properties.Resources.sDragAndDropXHTMLGroupLinkTemplate));
				dataObject.SetData(XHTMLDataFormat, gen.GenerateLink(group, attr ? Properties.Resources.sDragAndDropAttrXHTMLGroupLinkTemplate : Properties.Resources.sDragAndDropXHTMLGroupLinkTemplate));
				return dataObject;
			}

			D2HDocument document = data as D2HDocument;
			if (document != null)
			{
				dataObject.SetData(DataFormats.Text, gen.GenerateLinkText(document, attr ? Properties.Resources.sDragAndDropAttrTopicLinkTemplate : Properties.Resources.sDragAndDropTopicLinkTemplate));
				dataObject.SetData(DataFormats.Html, gen.GenerateLink(document, attr ? Properties.Resources.sDragAndDropAttrTopicLinkTemplate : Properties.Resources.sDragAndDropTopicLinkTemplate));
				dataObject.SetData(XHTMLTextDataFormat, gen.GenerateLinkText(document, attr ? Properties.Resources.sDragAndDropAttrXHTMLTopicLinkTemplate : Properties.Resources.sDragAndDropXHTMLTopicLinkTemplate));
				dataObject.SetData(XHTMLDataFormat, gen.GenerateLink(document, attr ? Properties.Resources.sDragAndDropAttrXHTMLTopicLinkTemplate : Properties.Resources.sDragAndDropXHTMLTopicLinkTemplate));
				return dataObject;
			}

			D2HVariable variable = data as D2HVariable;
			if (variable != null)
			{
				dataObject.SetData(DataFormats.Text, gen.GenerateLinkText(variable, attr ? Properties.Resources.sDragAndDropAttrVariableTemplate : Properties.Resources.sDragAndDropVariableTemplate));
				dataObject.SetData(DataFormats.Html, gen.GenerateLink(variable, attr ? Properties.Resources.sDragAndDropAttrVariableTemplate : Properties.Resources.sDragAndDropVariableTemplate));
				dataObject.SetData(XHTMLTextDataFormat, gen.GenerateLinkText(variable, attr ? Properties.Resources.sDragAndDropAttrXHTMLVariableTemplate : Properties.Resources.sDragAndDropXHTMLVariableTemplate));
				dataObject.SetData(XHTMLDataFormat, gen.GenerateLink(variable, attr ? Properties.Resources.sDragAndDropAttrXHTMLVariableTemplate : Properties.Resources.sDragAndDropXHTMLVariableTemplate));
				return dataObject;
			}
			// For an unsupported item, a passed-in dataObject comes back as null, and this method
			// has not set any data on it.
			return null;
		}
	}
}
