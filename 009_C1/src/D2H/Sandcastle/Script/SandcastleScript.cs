/*
 * Finds the Sandcastle topic that each active Doc-To-Help link points to, sets the link's tag from
 * that topic and shortens the link's text. The first call to ProcessActiveLink runs BeforeProcess,
 * which does three things once. It collects topics from pluggable-source documents that have an
 * .apimap file. It hands them to the cache-backed stages of a three-stage search pipeline. It
 * loads a table mapping topics to tags. Each link is then parsed into _formatedLink and run
 * through the stages in order, all sharing one result list, and the first result decides the tag.
 * COM objects taken from the project are released after use.
 */
namespace C1.D2H.Sandcastle.Script {
	using DocToHelp = global::DocToHelp;
	public class SandcastleScript : C1.D2H.Scripts.BaseScript, System.IDisposable
	{
		#region Constructor

		public SandcastleScript()
		{
			// Stays false until BeforeProcess has run, so the setup work happens only once per
			// script instance.
			_beforeProccessRun = false;
			_topicsSearchSequence = null;

			_formatedLink = new SandcastleFormatedLink();

			_tagsByTopics = new System.Collections.Generic.Dictionary<int, string>();
		}

		#endregion // Constructor

		#region Fields

		private bool _beforeProccessRun;
		private ILinkProcessor[] _topicsSearchSequence;

		private SandcastleFormatedLink _formatedLink;

		private System.Collections.Generic.Dictionary<int, string> _tagsByTopics;

		#endregion Fields

		#region Script process

		/// <summary>
		/// The order matters: InitSearchStack needs the buffer that LoadDocuments fills.
		/// </summary>
		private void BeforeProcess()
		{
			if (_beforeProccessRun)
				return;
			_beforeProccessRun = true;

			System.Collections.Generic.List<TopicInfo> topicsBuffer = new System.Collections.Generic.List<TopicInfo>();
			LoadDocuments(topicsBuffer);
			InitSearchStack(topicsBuffer);
			LoadTopicsByTagTable();
		}

		private void LoadDocuments(System.Collections.Generic.List<TopicInfo> topicsBuffer)
		{
			DocToHelp.Documents documents = Project.Documents;
            if (documents == null)
                return;
			System.Collections.IEnumerator documentsEnumerator = documents.GetEnumerator();
            if (documentsEnumerator != null){
                documentsEnumerator.Reset();
                while (documentsEnumerator.MoveNext()){
                    DocToHelp.Document document = (documentsEnumerator.Current as DocToHelp.Document);
                    // Only pluggable-source documents are read, but every document is released,
                    // whether it was read or not.
                    if (document.Type == DocToHelp.SourceTypes.d2hSourcePluggable)
                        LoadDocument(document, topicsBuffer);
                    C1.Util.Com.ReleaseDocument(ref document);
                }
            }

			C1.Util.Com.ReleaseDocuments(ref documents);
		}

		private void LoadDocument(DocToHelp.Document document, System.Collections.Generic.List<TopicInfo> topicsBuffer)
		{
			DocumentInfo documentInfo = new DocumentInfo(document);
			System.Collections.Generic.Dictionary<string, string> xmlIdMap = null;
			// ChangeExtension swaps the extension, for example "Lib.xml" becomes "Lib.apimap". If
			// the map file is missing, xmlIdMap stays null and this document adds no topics.
			string apiMapFilePath = System.IO.Path.ChangeExtension(document.Path, ".apimap");
			if (System.IO.File.Exists(apiMapFilePath))
				xmlIdMap = C1.D2H.Sandcastle.Xml.D2hTopicsToSandcastleApiMaping.LoadTocIdByXmlId(apiMapFilePath);

			DocToHelp.Topics topics = document.Topics;
            if (topics != null) {
				System.Collections.IEnumerator topicsEnumerator = topics.GetEnumerator();
                if (topicsEnumerator != null){
                    topicsEnumerator.Reset();
                    while (topicsEnumerator.MoveNext()){
                        DocToHelp.Topic topic = (topicsEnumerator.Current as DocToHelp.Topic);

                        // In Topic 'System.Object' this property is an empty string, while
                        // we work only with classes than have APIMap file, this behaviour
                        // does not affect our searcher. Right kind of topic will be returned if founded.
                        if (topic != null && xmlIdMap != null && xmlIdMap.ContainsKey(topic.XmlId)) {
                            string sandCastleKey = xmlIdMap[topic.XmlId];
                            // Topics whose mapped key is missing from the reflection dictionary
                            // are not added to the buffer.
                            if (documentInfo.ReflectionDictionary.ContainsElement(sandCastleKey)){ // Remove elements that doesn't have reflaction dictionary item(such element is a silverlight asembly)
                                TopicInfo info = new TopicInfo(sandCastleKey, topic, documentInfo);
                                topicsBuffer.Add(info);
                            }
                        }
                        C1.Util.Com.ReleaseTopic(ref topic);
                    }
                }

				C1.Util.Com.ReleaseTopics(ref topics);
			}

			documentInfo.ResetCachedData();
		}

		/// <summary>
		/// The same name searcher is both the first stage and the type searcher inside the argument
		/// filter, so argument types are looked up against the same loaded topics. The stages run
		/// in this order: by name, by arguments, by style.
		/// </summary>
		private void InitSearchStack(System.Collections.Generic.ICollection<TopicInfo> topics)
		{
			TopicSeacherByName searcherByName = new TopicSeacherByName();

			TopicFilterByArguments argumetnFilter = new TopicFilterByArguments();
			argumetnFilter.ArgumentsTypeSearcher = searcherByName;

			_topicsSearchSequence = new ILinkProcessor[] {
				searcherByName,
				argumetnFilter,
				new TopicFilterByStyle(),
			};

			// Only stages that implement ITopicsCache receive the topic buffer.
			foreach (ILinkProcessor stage in _topicsSearchSequence)
				if (stage is ITopicsCache)
					(stage as ITopicsCache).Reload(topics);
		}

		private void LoadTopicsByTagTable()
		{
			// The table is cleared and rebuilt each time this runs.
			_tagsByTopics.Clear();
		    if (Project.TagTopicRelationsFirst())
                do
                {
                    int topicID = Project.TagTopicRelationsCurrentTopic();
                    string tag = Project.TagTopicRelationsCurrentTag();

                    // First tag is the most relevan(Remarks and overloads have higher priority than
                    // other documentation options like example or exceptions)
                    if (!_tagsByTopics.ContainsKey(topicID))
                        _tagsByTopics.Add(topicID, tag);
                } while (Project.TagTopicRelationsNext());
			// Dispose is called whether or not any relations were found.
			Project.TagTopicRelationsDispose();
		}

		private TopicInfo SelectSingleTopic(System.Collections.Generic.List<TopicInfo> topics)
		{
			// An empty result gives null. Otherwise the first match wins.
			if (topics.Count == 0)
				return null;

			return topics[0];
		}

		/// <summary>
		/// Unless the link is marked with an exclamation sign or has scoped text, the text is cut
		/// after the last dot that comes before the first '(' or '&lt;', or before the plus-symbol
		/// position. For example, in "Ns.Class.Method(int)" the dot at index 8 is the last one
		/// before '(', so the text becomes "Method(int)".
		/// </summary>
		private void FormatLinkText(DocToHelp.Link activeLink)
		{
			FormatingInfo parseInfo = _formatedLink.Formating;
			string text = parseInfo.TextWithoutSpecialSymbols;

			if (!parseInfo.IsMarkedByExclamationSign && (parseInfo.ScopedTextLength == 0)) {
				int dotSymbol = -1;
				for (int i = 0; i < text.Length; i++) {
					bool exitChecker = false;
					switch (text[i]) {
						case '.': dotSymbol = i; break;
						case '(':
						case '<': exitChecker = true; break;
					}

					if (exitChecker || (i == parseInfo.PlusSymbolPosition))
						break;
				}

				// A dot at index 0 is left in place. A dot at the very end leaves the link with
				// empty text.
				if (dotSymbol > 0) {
					if ((dotSymbol < (text.Length - 1)))
						text = text.Substring(dotSymbol + 1);
					else
						text = string.Empty;
				}
			}

			activeLink.Text = text;
		}

		#endregion // Script process

		#region Base interface

		protected override void OnOpen()
		{
		}

		public override string[] GetStyleNames()
		{
			return ScriptStylesTextUtil.GetStyleNames();
		}

		public override void ProcessActiveLink()
		{
			BeforeProcess();

			// BeforeProcess has already run, even when there is no active link to process.
			DocToHelp.Link activeLink = this.Project.ActiveLink;
			if (activeLink == null)
				return;

			LinkInfo linkInfo = LinkInfo.GetFromLink(activeLink);
			_formatedLink.Parse(linkInfo);

			System.Collections.Generic.List<TopicInfo> foundedTargets = new System.Collections.Generic.List<TopicInfo>();
			// All stages share one list, so each later stage sees what the earlier stages left in
			// it.
			foreach (ILinkProcessor stage in _topicsSearchSequence)
				stage.ProcessLink(_formatedLink, foundedTargets);

			TopicInfo selectedTopic = this.SelectSingleTopic(foundedTargets);
			if (selectedTopic != null) {
				int topicID = selectedTopic.ID;
				// If the topic has no tag entry, the link's existing tag is left unchanged.
				if (_tagsByTopics.ContainsKey(topicID))
					activeLink.Tag = _tagsByTopics[topicID];
			}

			// The text is shortened even when no topic was found.
			FormatLinkText(activeLink);

			C1.Util.Com.ReleaseLink(ref activeLink);
		}

		/// <summary>
		/// Show properties item
		/// </summary>
		public override void Properties()
		{
		}

		#endregion // Base interface

		#region IDisposable

		/// <summary>
		/// Release resources by disposing object instance.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion // IDisposable
	}

	/// <summary>
	/// Holds a copy of a link's text and style name. Both stay null when the link is null, and the
	/// style name stays null when the link has no style.
	/// </summary>
	internal struct LinkInfo
	{
		private string _styleName;
		private string _text;

		public static LinkInfo GetFromLink(DocToHelp.Link link)
		{
			LinkInfo result = new LinkInfo();
			result._text = null;
			result._styleName = null;

			if (link != null) {
				result._text = link.Text;

				DocToHelp.Style style = link.Style;
				if (style != null) {
					result._styleName = style.Name;
					// The style COM object is released as soon as its name has been read.
					C1.Util.Com.ReleaseStyle(ref style);
				}
			}

			return result;
		}

		public string Text { get { return _text; } }

		public string StyleName { get { return _styleName; } }
	}
} // namespace C1.D2H.Sandcastle.Script
