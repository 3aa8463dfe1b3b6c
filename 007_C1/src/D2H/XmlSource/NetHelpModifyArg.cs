/*
 * Builds, for each table-of-contents entry, the HTML pieces to inject into that topic: head
 * scripts, link elements, body attributes, a navigation DIV and a body script. GetModifyArgs loads
 * an embedded XML template, then for each entry copies template parts into a reused document
 * fragment. It rewrites their URLs relative to the topic's folder and stores the resulting markup
 * on a new argument object. GetRelativePath turns template URLs, taken as relative to the worker
 * directory, into topic-relative paths with forward slashes.
 */
using System;
using System.Xml;
using System.Collections.Generic;			// List<>
using System.Collections.Specialized;		// StringDictionary
using System.Reflection;					// Assembly
using System.IO;							// Stream
using System.Diagnostics;					// StackFrame
using System.Text;							// StringBuilder

using C1.Util.IO;

namespace C1.D2H.XmlSource
{
	/// <summary>
	/// The only standard modifing scheme. Modififes .Net and help 2.0 
	/// style topics.
	/// </summary>
	public class NetHelpModifyArg : TopicModifyArg
	{
		#region Private fields
		/// <summary>
		/// These four strings are assigned only inside GetModifyArgs, once per topic.
		/// </summary>
		string _JScriptsInHead;
		string _JScriptsInBody;
		string _DivInBody;
		string _Links;

		StringDictionary _bodyAttributes = new StringDictionary();
		#endregion

		#region Constructors
		/// <summary>
		/// Private, so instances come only from GetModifyArgs.
		/// </summary>
		private NetHelpModifyArg(string topicXmlId, string topicUrl)
            : base(topicXmlId, topicUrl)
		{
		}
		#endregion

		#region Public properties	
		/// <summary>
		/// Gets script to be inserted in HEAD section of every topic.
		/// </summary>
		public string JScriptsInHead
		{
			get
			{
				return _JScriptsInHead;
			}
		}

		/// <summary>
		/// Gets attributes to be inserted in BODY elem of every topic.
		/// </summary>
		public StringDictionary BodyAttributes
		{
			get
			{
				return _bodyAttributes;
			}
		}

		/// <summary>
		/// Gets script to be inserted in BODY section of every topic.
		/// </summary>
		public string JScriptsInBody
		{
			get
			{
				return _JScriptsInBody;
			}
		}

		/// <summary>
		/// Gets DIV element to be inserted in BODY section of every topic.
		/// </summary>
		public string DivInBody
		{
			get
			{
				return _DivInBody;
			}
		}

		/// <summary>
		/// Gets LINK elements to be inserted in HEAD section of every topic.
		/// </summary>
		public string Links
		{
			get
			{
				return _Links;
			}
		}
		#endregion

		#region Internal methods
		private static string GetRelativePath(string url, PluggableDocument document, string topicUrl)
        {
			// An empty result is written back as-is by callers, so an empty LINK href stays empty.
			if (string.IsNullOrEmpty(url))
				return string.Empty;

			string rootDir = Path.Combine(document.WorkerDirectory, topicUrl);
			// The topic's own directory is the base the URL is made relative to; for topicUrl
			// "a/b.htm" it is the worker directory plus "a".
			rootDir = Path.GetDirectoryName(rootDir);

			// The template uses forward slashes; they are converted to backslashes for Path APIs
			// and back again for HTML.
			url = url.Replace("/", "\\");
			url = Path.Combine(document.WorkerDirectory, url);

			url = IO.GetRelativePath(url, rootDir);
			return url.Replace("\\", "/");
		}

		internal static TopicModifyArg[] GetModifyArgs(PluggableDocument document, 
			TopicTocInfo[] toc)
		{
			// Callers get null, not an empty array, when there are no entries.
			if (toc == null || toc.Length == 0)
				return null;

			List<TopicModifyArg> result = new List<TopicModifyArg>();
            
			XmlDocument xmlDocument = new XmlDocument();
			using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(
				"C1.D2H.XmlSource.Pluggable.TopcisModifying.NetHelpHtmls.xml"))
				xmlDocument.Load(s);

			// A single fragment is reused: each InnerXml assignment replaces its contents, so
			// every piece is captured with OuterXml before the next assignment.
			XmlDocumentFragment xmlFragment = xmlDocument.CreateDocumentFragment();

			XmlNode headSection = xmlDocument.SelectSingleNode("HTML/HEAD");

			XmlElement bodySection = (XmlElement)xmlDocument.SelectSingleNode("HTML/BODY");
			// The body SCRIPT markup is a string.Format template: {0} receives the previous flag
			// and {1} the next flag, and any literal braces in it must be doubled or Format
			// throws.
			string bodyScriptTmp = bodySection["SCRIPT"].OuterXml;
			for (int i = 0; i < toc.Length; i++)
            {
				TopicTocInfo tocInfo = toc[i];

				NetHelpModifyArg arg = new NetHelpModifyArg(tocInfo.XmlId, tocInfo.Url);

				//link to update tree with jscript
				string nodeUrl = Path.Combine(document.Context.OutputFolder, tocInfo.Url);
				nodeUrl = Path.GetDirectoryName(nodeUrl);
				// The output folder with a trailing backslash is passed where GetRelativePath
				// passes the target URL, and the topic's directory where it passes the base; the
				// result goes into the relPart attribute with forward slashes.
				string relPart = IO.GetRelativePath(document.Context.OutputFolder + @"\", nodeUrl);
				relPart = relPart.Replace(@"\", "/");
				arg.BodyAttributes.Add("relPart", relPart);
				// The onload handler is copied from the template body unchanged for every topic.
				arg.BodyAttributes.Add("onload", bodySection.GetAttribute("onload"));

				xmlFragment.InnerXml = bodySection["DIV"].OuterXml;
				XmlElement prevAnchor = xmlFragment.SelectSingleNode("//A[@id='D2HPreviousAnchor']") as XmlElement;
				// With no previous topic the anchor is removed entirely instead of being left
				// without a link.
				if (tocInfo.PrevTopicUrl == null)
					prevAnchor.ParentNode.RemoveChild(prevAnchor);
                else
                {
					string url = GetRelativePath(tocInfo.PrevTopicUrl, document, tocInfo.Url);
					prevAnchor.SetAttribute("href", url);
				}

				XmlElement nextAnchor = xmlFragment.SelectSingleNode("//A[@id='D2HNextAnchor']") as XmlElement;
				if (tocInfo.NextTopicUrl == null)
					nextAnchor.ParentNode.RemoveChild(nextAnchor);
                else
                {
					string url = GetRelativePath(tocInfo.NextTopicUrl, document, tocInfo.Url);
					nextAnchor.SetAttribute("href", url);
				}

				arg._DivInBody = xmlFragment.OuterXml;
			
				//script
				string prev = tocInfo.PrevTopicUrl == null ? "false" : "true";
				string next = tocInfo.NextTopicUrl == null ? "false" : "true";

				arg._JScriptsInBody = string.Format(bodyScriptTmp, prev, next);

				// Only the children of the SCRIPTS wrapper are copied, so the wrapper element
				// itself never reaches the output.
				xmlFragment.InnerXml = headSection["SCRIPTS"].InnerXml;
				foreach (XmlElement elem in xmlFragment.SelectNodes("SCRIPT"))
				{
					string url = elem.GetAttribute("src");
					// Inline scripts without src are left untouched.
					if (!string.IsNullOrEmpty(url))
                    {
						url = GetRelativePath(url, document, tocInfo.Url);
						elem.SetAttribute("src", url);
					}
				}

				arg._JScriptsInHead = xmlFragment.OuterXml;
				
				//links
				xmlFragment.InnerXml = headSection["LINKS"].InnerXml;
				foreach (XmlElement elem in xmlFragment.SelectNodes("LINK"))
				{
					string url = elem.GetAttribute("href");
					url = GetRelativePath(url, document, tocInfo.Url);
					elem.SetAttribute("href", url);
				}

				arg._Links = xmlFragment.OuterXml;

                result.Add(arg);
            }

			// The array has one argument per entry, in table-of-contents order.
			return result.ToArray();
		}
		#endregion
	}
}
