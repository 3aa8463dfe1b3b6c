namespace DocToHelpUI
{
	#region Using directives
	
	using System;
	using System.IO;
    using System.Data;
	using System.Windows.Forms;
	using C1.Util;
	using System.Resources;

    #endregion

	/// <summary>
	/// D2HTopicCollection represents a list of topics in current document.
	/// </summary>
    [D2HExportClass("topics")]
	public class D2HTopicCollection : D2HCollection<D2HTopic>
	{
        /// <summary>
		/// Creates new instance of D2HTopicCollection.
		/// </summary>
        /// <param name="project">The project for the collection.</param>
        public D2HTopicCollection(D2HProject project)
            : base(project, "topics")
		{
        }
		
		/// <summary>
		/// Creates new <see cref="D2HTopic"/> element and adds it to the collection.
		/// </summary>
		/// <param name="document">A document, where topic should be added.</param>
		/// <returns>Created <see cref="D2HTopic"/> element.</returns>
		/// <seealso cref="D2HTopic"/>
		public D2HTopic Add(D2HDocument document)
		{
			// Only single-topic documents that have no topic yet are accepted; any other document
			// throws ArgumentException.
			if (!document.SingleTopic)
			{
				throw new ArgumentException();
			}
			if (document.Topic != null)
			{
				throw new ArgumentException();
			}
			return Add(document.Title, null, document, document.Style, 0);
		}

		/// <summary>
		/// Creates new <see cref="D2HTopic"/> element and adds it to the collection.
		/// </summary>
		/// <param name="document">A document, where topic should be added.</param>
		/// <returns>Created <see cref="D2HTopic"/> element.</returns>
		/// <seealso cref="D2HTopic"/>
		public D2HTopic Add(string title, string altTitle, D2HDocument document, D2HStyle docStyle, int order)
		{
			D2HTopic topic;
			D2HKeyword kw;
			SmartDataRow row = NewRow();

			row["file"] = document.ID;
			row["title"] = title;

			topic = new D2HTopic(row);
			topic.Guid = Guid.NewGuid().ToString();
			topic.DocumentStyle = docStyle;
			topic.Order = order;

			// The topic must be saved before the name and URL are made unique, because the
			// uniqueness checks search the stored rows.
			Add(topic);
						
			// we should save, because ASCII name and URL should be unique in DB
			this.Project.SaveChanges(false);

			// set ASCII name next, base decision on project properties.
			topic.AsciiName = MakeUniqueAsciiName(document.SingleTopic ? document.BaseName : title);
			// move URL set before context IDs and Link tags, because its work depend on URL.
			topic.Url = MakeUniqueUrl(topic, true);

			D2HStyle style = topic.Style;
			if (style != null)
			{
				if (style.AutoContextId)
				{
					topic.ContextIds.AddAuto();
				}
				if (style.AutoLink)
				{
					topic.LinkTags.Add(topic.LinkTags.MakeUniqueTagName(title), style, null, true);
					// The alternate title adds a second link tag only when it differs from the
					// title, ignoring case.
					if (!String.IsNullOrEmpty(altTitle) && (String.Compare(title, altTitle, true) != 0))
					{
						topic.LinkTags.Add(topic.LinkTags.MakeUniqueTagName(altTitle), style, null, true);
					}
				}
				// This checks the document style's AutoKeyword flag, not the topic style's flag,
				// although the keyword itself is created with the topic style.
				if (docStyle.AutoKeyword)
				{
					kw = Project.Keywords.Add(title, style, null, true);
					topic.Keywords.Add(kw, AssociationType.See);
				}
			}

			// update all after current topics order value
			foreach (D2HTopic ta in FindAll(document))
			{
				// Every later topic in the same document moves down one place to make room for the
				// new topic at the given order.
				if (ta != topic && ta.Order >= order)
				{
					ta.Order += 1;
				}
			}

			// update document structure
			Project.Documents.ResetStructure();

			return topic;
		}

		/// <summary>
		/// Deletes topic from the collection.
        /// <para/>
        /// Topic will be automatically marked as purged without removing it from collection
        /// if it is shared and purge_on_delete property is false.
		/// </summary>
		/// <param name="item">The topic to delete.</param>
		/// <returns>true if the topic deleted, false - otherwise.</returns>
        public override bool Delete(D2HTopic item)
		{
            return Delete(item, true);
		}
		
		/// <summary>
        /// Makes unique for collection AsciiName.
		/// </summary>
		/// <param name="text">The initial AsciiName.</param>
		/// <returns>The unique AsciiName.</returns>
		public string MakeUniqueAsciiName(string text)
		{
			string ascii = MakeAsciiName(text);
			string asciiName = ascii;
			int i = 0;
			// Suffixes count up from 1 on the base name, e.g. "intro" taken gives "intro1", then
			// "intro2".
			while (ContainsAsciiName(asciiName))
			{
				asciiName = String.Format("{0}{1}", ascii, ++i);
			}
			return asciiName;
		}

		/// <summary>
        /// Deletes all topics that are marked for purge and are not shared.
		/// </summary>
		/// <param name="hasShared">
        /// Set to true, if some topics marked for purge were kept because they are shared, otherwise set to false.
		/// </param>
		/// <returns>
        /// Number of topics that were marked for purge.
		/// </returns>
		public int Purge(out bool hasShared)
		{
			hasShared = false;
			// Topics marked for purge carry an order of -1.
			D2HTopic[] tps = FindAll("[order]={0}", -1);
			int count = tps.Length;
			if (count != 0)
			{
				// Deletion runs from last to first over a snapshot array of the marked topics.
				for (int i = count - 1; i >= 0; i--)
				{
					// Topics that are not author items are kept and reported through hasShared.
					// The return value still counts them.
					if (tps[i].IsAuthorItem == false)
					{
						hasShared = true;
						continue;
					}
					Delete(tps[i]);
				}
			}
			return count;
		}

		/// <summary>
        /// Updates topic's parent reference in accordance with document structure.
		/// </summary>
		public void UpdateParents()
		{
			Project.Documents.Structure.UpdateTopicsParent();
		}

		/// <summary>
		/// Returns an array of all topics, ordered by its appearence in project 
		/// (maintains document order).
		/// </summary>
		/// <returns>An array of all topics.</returns>
		public D2HTopic[] GetOrderedItems()
		{
			D2HTopic[] items = new D2HTopic[this.Count];

			// Rows are read through the table's default view, so the array follows that view's
			// sort order.
			System.Data.DataView view = _dt.DefaultView;
			for (int i = 0; i < view.Count; i++)
			{
				items[i] = GetWrapper((SmartDataRow)view[i].Row);
			}

			return items;
		}

        /// <summary>
        /// Returns an array of all topics, belonging to the document
        /// and ordered by its appearence in project (maintains document order).
        /// Topics marked for purge, will be excluded.
        /// </summary>
        /// <returns>An array of all topics.</returns>
        public D2HTopic[] GetOrderedItems(D2HDocument document)
        {
            // Negative orders mark purged topics, so the condition order>=0 excludes them.
            return FindAll("[file]={0} and [order]>=0", new object[] { document.ID }, false);
        }

        /// <summary>
        /// Finds all topics, belonging to the document.
        /// </summary>
        /// <param name="document">The owner document.</param>
        /// <returns>An array of topics in the document.</returns>
        public D2HTopic[] FindAll(D2HDocument document)
        {
            return FindAll("[file]={0}", document.ID);
        }

        /// <summary>
        /// Finds all topics by title, document and document style.
        /// </summary>
        /// <param name="title">The topic title.</param>
        /// <param name="document">The document.</param>
        /// <param name="docStyle">The document style.</param>
        /// <returns>An array of topics which meet criteria.</returns>
        public D2HTopic[] FindAll(string title, D2HDocument document, D2HStyle docStyle)
        {
            return FindAll("[title]='{0}' and [docstyle]={1} and [file]={2}", new object[] { title, docStyle.ID, document.ID }, true);
        }

        /// <summary>
        /// Finds all topics with a given style.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <returns>
        /// An array of topics with a specified style.
        /// </returns>
		public D2HTopic[] FindAllByStyle(D2HStyle style)
		{
			return FindAll("[style]={0}", style.ID);
		}

        /// <summary>
        /// Finds all topics with a given document style.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <returns>
        /// An array of topics with a specified style.
        /// </returns>
        public D2HTopic[] FindAllByDocumentStyle(D2HStyle style)
        {
            return FindAll("[docstyle]={0}", style.ID);
        }

        /// <summary>
        /// Finds all topics with a given document style and style.
        /// </summary>
        /// <param name="documentStyle">The document style.</param>
        /// <param name="style">The topic style.</param>
        /// <returns>
        /// An array of topics which meet criteria.
        /// </returns>
        public D2HTopic[] FindAll(D2HStyle documentStyle, D2HStyle style)
        {
            return FindAll("[docstyle]={0} and [style]={1}", documentStyle.ID, style.ID);
        }

        /// <summary>
        /// Finds a topic by title and document.
        /// </summary>
        /// <param name="title">The topic title.</param>
        /// <param name="document">The document. Could be null.</param>
        /// <returns>The topic or null.</returns>
		public D2HTopic Find(string title, D2HDocument document)
		{
			if (document == null)
			{
				return Find("[title]='{0}'", title);
			}
			return Find("[title]='{0}' and [file]={1}", title, document.ID);
        }

        public D2HTopic Find(D2HDocument document, int order)
        {
            return Find("[file]={0} and [order]={1}", document.ID, order);
        }

        /// <summary>
		/// Finds a topic by ascii name.
		/// </summary>
		/// <param name="asciiName">The topic ascii name.</param>
		/// <returns>The topic or null.</returns>
		public D2HTopic FindByAsciiName(string asciiName)
		{
			return Find("[asciiname]='{0}'", asciiName);
		}

        /// <summary>
		/// Finds a topic by url.
		/// </summary>
		/// <param name="url">The topic url.</param>
		/// <returns>The topic or null.</returns>
        public D2HTopic FindByUrl(string url)
        {
            return Find("[url]='{0}'", url);
        }

        public override D2HTopic FindByName(string name)
        {
            // A topic's name is its URL for lookups by name.
            return this.FindByUrl(name);
        }
		                
        #region Clipboard methods

		/// <summary>
		/// Returns the clipboard format name, that used for identification topic collection.
		/// </summary>
		public static string ClipboardFormat
		{
			get { return typeof(D2HTopicCollection).ToString(); }
		}

		/// <summary>
		/// Determines whether Topic collection data is in the Clipboard.
		/// </summary>
		/// <returns>True, if the Clipboard contains Topic collection data, false otherwise.</returns>
		public static bool HasTopicsInClipboard()
		{
			IDataObject dataObj = Clipboard.GetDataObject();
			// Both the multi-topic format and the single-topic format count as topics on the
			// clipboard.
			return dataObj != null && (dataObj.GetDataPresent(ClipboardFormat) || dataObj.GetDataPresent(D2HTopic.ClipboardFormat));
		}

		/// <summary>
		/// Get Topic collections from the Clipboard.
		/// </summary>        
		/// <param name="project">The current project.</param>
		/// <returns>Array of topics, that currently in the Clipboard.</returns>
		public static D2HTopic[] GetTopicsFromClipboard(D2HProject project)
		{
			if (project == null)
			{
				return null;
			}
			IDataObject dataObj = Clipboard.GetDataObject();
			if (dataObj != null && dataObj.GetDataPresent(ClipboardFormat))
			{
				// The multi-topic format stores topic ids. An id with no matching topic in this
				// project leaves a null entry in the result.
				int[] tIDs = (int[])dataObj.GetData(ClipboardFormat);
				D2HTopic[] tps = new D2HTopic[tIDs.Length];
				for (int i = 0; i < tIDs.Length; i++)
				{
					tps[i] = project.Topics.Find((object)tIDs[i]);
				}
				return tps;
			}
			if (dataObj != null && dataObj.GetDataPresent(D2HTopic.ClipboardFormat))
			{
				return new D2HTopic[] { D2HTopic.GetTopicFromClipboard(project) };
			}
			return null;
		}
        #endregion

		#region internal implementation
        /// <summary>
        /// Function generates URL for the topic, taking into account according to the type attributes.
        /// </summary>
        public string MakeUniqueUrl(D2HTopic topic, bool use4TopicCreate)
        {
            // Glossary-term topics get a separate prefix, so their URLs do not collide with
            // ordinary topic URLs.
            bool isGlossaryTerm = Project.Styles.GetGlossaryTermDefinition() == topic.Style;
            // When a topic is being created, no current topic is passed, so its own (empty) URL
            // does not force a number suffix.
            return MakeUniqueUrl(topic, Project.Properties.UrlMode, isGlossaryTerm, use4TopicCreate ? null : topic);
        }

        private string MakeUniqueUrl(D2HTopic topic, UrlMode mode, bool isGlossaryTerm, D2HTopic current)
        {
            string url = MakeUrl(0, topic, mode);
            return MakeUniqueUrl(url, isGlossaryTerm ? Const.D2HValues.GlossaryTermTopicPrefix : String.Empty, current);
        }

		private static string MakeUrl(int original, D2HTopic topic, UrlMode mode)
		{
			string ret, asciiName;
            string title;
			if (topic.Document != null && topic.Document.SingleTopic)
			{
                ret = asciiName = topic.Document.BaseName;
                asciiName = ToAscii(asciiName);
                // to realize old behaviour when we take file name as url, but for single-topic documents
                if (mode == UrlMode.TopicId)
                {
                    mode = UrlMode.ASCIIOnly;
                }
			}
			else
			{
                title = topic.Title;
				ret = MakeLinkTag(title).ToLower();
				// Underscores are removed from the title-based URL, so "Getting_Started" and
				// "Getting Started" give the same base.
				ret = ret.Replace("_", "");
				asciiName = topic.AsciiName.ToLower();
			}
            ret = MakeUrl(mode, ret, asciiName, topic.ID);
			if (original > 0)
			{
				ret += original.ToString();
			}
			ret = System.IO.Path.ChangeExtension(ret, Const.Extensions.HTM);
            // A reserved file name is retried with a growing number suffix, e.g. a base "con"
            // becomes "con1.htm", then "con2.htm" if that is still reserved.
            if (Decoder.IsReservedFileName(ret))
            {
                ret = MakeUrl(++original, topic, mode);
            }
			return ret;
		}

		/// <summary>
		/// Return url sutable for html &lt;a&gt; tag from title sting.
        /// <para/>
        /// Equals to D2HTopic::MakeLinkTag.
		/// </summary>
        public static string MakeLinkTag(string title)
		{
			return D2HLinkTag.FormatName(title);
		}

        private static string MakeUrl(UrlMode mode, string url, string name, int tID)
        {
            if (mode == UrlMode.ASCIIOnly)
            {
                url = name;
            }
            else if (mode == UrlMode.TopicId)
            {
                url = tID.ToString();
            }
            if (String.IsNullOrEmpty(url))
            {
                // An empty URL base falls back to "_" so that a file name always exists before the
                // extension is added.
                url = "_";
            }
            return url;
        }

		private string MakeUniqueUrl(string baseUrl, string prefix, D2HTopic currentTopic)
		{
			string url = baseUrl;
            url = prefix + url;
			string ext = System.IO.Path.GetExtension(url);
			string tmp = url;
			url = System.IO.Path.GetFileNameWithoutExtension(url);
			int i = 0;

            // The loop runs while the candidate equals the current topic's own URL or another
            // topic already holds it, so renaming a topic never keeps its old URL. A reserved name
            // that is already taken is not retried here; MakeUrl has already added a digit to
            // avoid reserved names.
            while (currentTopic != null && String.Compare(currentTopic.Url, tmp, true) == 0
                || ContainsUrl(tmp) && !Decoder.IsReservedFileName(tmp))
            {
                tmp = String.Format("{0}{1}{2}", url, ++i, ext);
            }
			return tmp;
		}

		private static string MakeAsciiName(string text)
		{
			// Whitespace and invalid path characters become underscores, which are later removed,
			// so "My Topic" yields "mytopic".
			string ascii = ToAscii(text.Trim());
            ascii = D2HLinkTag.FormatName(ascii);
			ascii = ascii.Replace("_", String.Empty);
			// A name with no usable characters falls back to "_" so that the ASCII name is never
			// empty.
			if (ascii == String.Empty)
			{
				ascii = "_";
			}
			return ascii.ToLower();
		}

        private bool ContainsAsciiName(string asciiName)
        {
            return FindByAsciiName(asciiName) != null;
        }

        private bool ContainsUrl(string url)
        {
            return FindByUrl(url) != null;
        }

        private static string ToAscii(string text)
        {
            string result = String.Empty;
            string invalid = new string(Path.GetInvalidPathChars());
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (Char.IsWhiteSpace(ch) || invalid.IndexOf(ch) != -1)
                {
                    result += '_';
                }
                // Non-ASCII characters are dropped. A whitespace or invalid path character is
                // replaced by one underscore only; the check below never adds a second one.
                if (ch < 0x80)
                {
                    if (Char.IsLetterOrDigit(ch) || ch == '_')
                    {
                        result += ch;
                    }
                }
            }
            if (result == String.Empty)
            {
                result = "_";
            }
            return result;
        }

		#endregion
	}
}
