/*
 * Pulls a topic's title and visible text out of its HTML page for the search index. HtmlParseTasks
 * creates one HtmlParseTask per topic and runs it at once. The task opens the page, stores the
 * title, and walks the DOM of the topic's text container to gather the text. Element subtrees
 * hidden by their computed style are skipped, and a space is added after each block element. Pages
 * that fail to open are logged as warnings and left without words.
 */
using System;
using System.Collections;
using C1.Util.Localization;

namespace C1.D2H.NetHelp.Search
{
	using DocToHelp = global::DocToHelp;

	/// <summary>
	/// Summary description for HtmlParser.
	/// </summary>
	public class HtmlParseTask
    {
        /// <summary>
        /// Element id looked up first as the topic body; when no element has it, the whole page
        /// body is used.
        /// </summary>
        const string TopicTextID = "nstext";
        /// <summary>
        /// Query string passed to HTMLDocument.Open together with the file path.
        /// </summary>
        const string CshQuery = "?csh=1";
        Topic _topic;
        /// <summary>
        /// Format string for the warning; {0} receives the topic URL as it was before the path was
        /// resolved.
        /// </summary>
        private readonly string FileNotOpenedSoSkipped = C1Localizer.GetString("File {0} was skipped in building index, could not load.");

        public HtmlParseTask(Topic topic)
        {
            _topic = topic;
        }

        /// <summary>
        /// Fills the topic's Title and Words in place. Nothing is returned, and a load failure only
        /// adds a log entry.
        /// </summary>
        public void Run()
        {
            // Forward slashes become backslashes, then GetFullPath resolves a relative URL against
            // the process's current directory.
            string url = _topic.TopicDescriptor.Url.Replace('/', '\\');
            string fullPath = System.IO.Path.GetFullPath(url);
            HTMLDocument doc = new HTMLDocument();
            // Both a successful open and a non-null document are required; otherwise the warning
            // branch runs.
            if (doc.Open(fullPath, CshQuery) && doc.Doc != null)
            {
                _topic.TopicDescriptor.Title = doc.Doc.GetTitle();
                string words = GetTopicText(doc);
                if (words != null)
                {
                    // Words are stored in lower case.
                    _topic.Words = words.ToLower();
                }
            }
            else
            {
                _topic.Platform.Write2Log(String.Format(FileNotOpenedSoSkipped, url), DocToHelp.ErrorTypeConstants.errTypeWarning, -1);
            }
            ((IDisposable)doc).Dispose();
            doc = null;
        }

        /// <summary>
        /// Returns an empty string when neither the "nstext" element nor the body can be reached as
        /// a DOM node.
        /// </summary>
        private string GetTopicText(HTMLDocument doc)
        {
            Native.Html.NativeMethods.IHTMLDOMNode elemTopic = doc.Doc.GetAll().Item(TopicTextID, null) as Native.Html.NativeMethods.IHTMLDOMNode;
            if (elemTopic == null)
            {
                elemTopic = doc.Body as Native.Html.NativeMethods.IHTMLDOMNode;
            }

            if (elemTopic == null)
            {
                return String.Empty;
            }
            return GetText(elemTopic);
        }

        /// <summary>
        /// Depth-first walk that joins text nodes in document order. For example,
        /// &lt;p&gt;Hello&lt;/p&gt;&lt;p&gt;World&lt;/p&gt; gives "Hello World " because each block
        /// element is followed by a space.
        /// </summary>
        private string GetText(Native.Html.NativeMethods.IHTMLDOMNode node)
        {
            string sText = String.Empty;
            Native.Html.NativeMethods.IHTMLDOMChildrenCollection children = node.GetChildNodes();
            int childrenCount = children.GetLength();
            Native.Html.NativeMethods.IHTMLDOMNode child;
            for (int i = 0; i < childrenCount; i++)
            {
                child = children.Item(i);
                if (child == null)
                {
                    continue;
                }
                int nodeType = child.GetNodeType();
                // Node type 1 is an element; every other type is handled as text only if it
                // supports the text-node interface.
                if (nodeType == 1)
                {
                    // element
                    Native.Html.NativeMethods.IHTMLElement elem = child as Native.Html.NativeMethods.IHTMLElement;
                    if (IsVisibleElement(elem))
                    {
                        sText += GetText(child);
                    }
                    // The space is added even when the element itself was hidden, so words on
                    // either side of it never run together.
                    if (IsBlockElement(elem))
                    {
                        sText += " ";
                    }
                }
                else
                {
                    // text
                    Native.Html.NativeMethods.IHTMLDOMTextNode textNode = child as Native.Html.NativeMethods.IHTMLDOMTextNode;
                    if (textNode != null)
                    {
                        sText += textNode.GetData();
                    }
                }
            }
            return sText;
        }

        /// <summary>
        /// Check if element is visible. style.display != "none" && style.visibility != "hidden"
        /// </summary>
        /// <param name="elem">Element</param>
        /// <returns>True, if element is visible, else - false.</returns>
        private bool IsVisibleElement(Native.Html.NativeMethods.IHTMLElement elem)
        {
            // Uses the computed style and compares case-insensitively. A missing style or value
            // returns an empty string, which counts as visible.
            if (String.Compare(GetCurrentStyleAttribute(elem, "visibility"), "hidden", true) == 0)
            {
                return false;
            }
            if (String.Compare(GetCurrentStyleAttribute(elem, "display"), "none", true) == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string at each step that cannot be reached: no IHTMLElement2, no
        /// current style, or no value.
        /// </summary>
        private string GetCurrentStyleAttribute(Native.Html.NativeMethods.IHTMLElement elem, string attribute)
        {
            Native.Html.NativeMethods.IHTMLElement2 elem2 = elem as Native.Html.NativeMethods.IHTMLElement2;
            if (elem2 == null)
            {
                return String.Empty;
            }
            Native.Html.NativeMethods.IHTMLCurrentStyle style = elem2.GetCurrentStyle();
            if (style == null)
            {
                return String.Empty;
            }
            object val = style.GetAttribute(attribute, 0);
            if (val == null)
            {
                return String.Empty;
            }
            return val.ToString();
        }

        /// <summary>
        /// Check if element is large enough to fit some space after it's text (the same as using tag &lt;BR&gt;) 
        /// </summary>
        /// <param name="elem">Element</param>
        /// <returns>True, if element is a block element, else - false.</returns>
        private bool IsBlockElement(Native.Html.NativeMethods.IHTMLElement elem)
        {
            // An element counts as a block when its COM object supports IHTMLBlockElement.
            return !(elem as Native.Html.NativeMethods.IHTMLBlockElement == null);
        }

        private Native.Html.NativeMethods.IHTMLTxtRange GetTextRange(Native.Html.NativeMethods.IHtmlBodyElement body, Native.Html.NativeMethods.IHTMLElement target)
        {
            Native.Html.NativeMethods.IHTMLTxtRange range = body.createTextRange();
            range.MoveToElementText(target);
            return range;
        }
    }

    /// <summary>
    /// Keeps every task it creates in _tasks.
    /// </summary>
    public class HtmlParseTasks
    {
        System.Collections.ArrayList _tasks;

        public HtmlParseTasks()
        {
            _tasks = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Parsing is synchronous: the topic is fully updated when this call returns.
        /// </summary>
        public void Parse(Topic t)
        {
            HtmlParseTask task = new HtmlParseTask(t);
            _tasks.Add(task);
            task.Run();
        }
    }

}
