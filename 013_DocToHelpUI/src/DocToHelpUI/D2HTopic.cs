/*
 * Wraps one project data row as a help topic, exposing its columns and extender values as typed
 * properties, some of them kept per active target. Changing the title runs Update, which can
 * regenerate the ascii name, URL, title link tags and title keyword. A topic's Style falls back to
 * the style of its document, and changing the document style carries that fallback along. Delete
 * removes automatic groups and keywords that only this topic uses, renumbers sibling topics and
 * clears every collection. ToHierarchyXml and FromXml write and read nested topic trees, and
 * related topics are resolved in a second, deferred pass.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Windows.Forms;

namespace DocToHelpUI
{
	[D2HExportClass("topic")]
	[TypeConverter(typeof(D2HTopicConverter))]
	public class D2HTopic : DataRowWrapper, IComparable
	{
		/// <summary>
		/// These collections are created on first access by their properties and are bound to this
		/// topic.
		/// </summary>
		private D2HContextIdCollection _contextIds;
		private D2HLinkTagCollection _linkTags;
		private D2HRelationCollection _related;
		private D2HIndex _keywords;
		private D2HIndex _groups;
		/// <summary>
		/// Has the same signature as PostImportFromXml so the importer can queue that method as a
		/// deferred action.
		/// </summary>
		private delegate void PostImportFromXmlDelegate(D2HImporter importer, XmlNode node);
		/// <summary>
		/// The "deleted" image keys are built by appending ImageKeyDeleted to these keys, for
		/// example "Topic" + "Deleted".
		/// </summary>
		public static readonly string ImageKey = "Topic";
		public static readonly string ImageKeyWithRelations = "TopicWithRelations";
		public static readonly string ImageKeyDeleted = "Deleted";
		#region Create, Init
		public D2HTopic()
		{
		}
		public D2HTopic(SmartDataRow dr)
			: base(dr)
		{
		}
		#endregion
		#region Properties
		[D2HExport(PropertyOrder = 0)]
		public string Title
		{
			get { return (string)GetValue("title"); }
			set
			{
				if (value == Title)
					return;
				// Passing true, true asks Update to add a title link tag and refresh the title
				// keyword, while the ascii name and URL are regenerated only if their Auto flags
				// are set; altTitle is null here, so only one link tag is added.
				Update(value, null, DocumentStyle, AsciiNameAuto, UrlAuto, true, true);
			}
		}
		public string ContentsTitle
		{
			get
			{
				return GetExtenderValue("contentstitle", String.Empty);
			}
			set
			{
				SetExtenderValue("contentstitle", value, String.Empty);
			}
		}
		public string DisplayTitle
		{
			get
			{
				return GetExtenderValue("displaytitle", String.Empty);
			}
			set
			{
				SetExtenderValue("displaytitle", value, String.Empty);
			}
		}
		[D2HExport(ExportMode.None)]
		public string ButtonLabel
		{
			get
			{
				return GetExtenderValue("buttonlabel", DefaultValues.ButtonLabel);
			}
			set
			{
				SetExtenderValue("buttonlabel", value, DefaultValues.ButtonLabel);
			}
		}
		[DefaultValue(true)]
		public bool SearchEnabled
		{
			get
			{
				return GetExtenderValue("searchenabled", DefaultValues.SearchEnabled);
			}
			set
			{
				SetExtenderValue("searchenabled", value, DefaultValues.SearchEnabled);
			}
		}
		[D2HExport(ExportMode.None)]
		public string WinHelpMacro
		{
			get { return GetExtenderValue("winhelpmacro", string.Empty); }
			set { SetExtenderValue("winhelpmacro", value, string.Empty); }
		}
		public string MergeTitle
		{
			// These Merge values are stored under the active target's ID, so each target keeps its
			// own value and an active target must exist.
			get { return GetExtenderValue("mergetitle", Project.ActiveTarget.ID, string.Empty); }
			set { SetExtenderValue("mergetitle", Project.ActiveTarget.ID, value, string.Empty); }
		}
		public string MergeFile
		{
			get { return GetExtenderValue("mergefile", Project.ActiveTarget.ID, string.Empty); }
			set { SetExtenderValue("mergefile", Project.ActiveTarget.ID, value, string.Empty); }
		}
		public string MergeContents
		{
			get { return GetExtenderValue("mergecontents", Project.ActiveTarget.ID, string.Empty); }
			set { SetExtenderValue("mergecontents", Project.ActiveTarget.ID, value, string.Empty); }
		}
		[D2HExport(ExportMode.None)]
		public D2HDocument Document
		{
			get
			{
				int fileID = (int)base.GetValue("file", 0);
				// When the stored file ID is not valid, Document is null; DocumentId returns the
				// raw stored value instead, which defaults to -1.
				if (IsValidID(fileID) == false)
					return null;
				return Project.Documents.Find(fileID);
			}
			set
			{
				// A null document is stored as -1.
				base.SetValue("file", ((DataRowWrapper)value == null) ? -1 : value.ID);
			}
		}
		public int DocumentId
		{
			get
			{
				return (int)base.GetValue("file", -1);
			}
		}
		[D2HExport(AttributeName = "style")]
		public D2HStyle DocumentStyle
		{
			get
			{
				int styleID = (int)base.GetValue("docstyle", 0);
				if (IsValidID(styleID) == false)
					return null;
				return Project.Styles.Find(styleID);
			}
			set
			{
				// When the new document style equals the current one, the method returns at once,
				// so Style and the structure are left alone.
				if ((DataRowWrapper)value == (DataRowWrapper)DocumentStyle)
					return;
				// Style is treated as following the document when it equals the document style or
				// that style's TopicType; an unset style also counts, because the Style getter
				// falls back to DocumentStyle. Only then is Style moved to the new style's
				// TopicType. For example, if Style is A.TopicType and DocumentStyle changes from A
				// to B, Style becomes B.TopicType.
				bool style2changed = (((DataRowWrapper)Style == (DataRowWrapper)DocumentStyle)
					|| (((DataRowWrapper)Style == (DataRowWrapper)((DataRowWrapper)DocumentStyle == null ? null : DocumentStyle.TopicType))));
				int styleID = ((DataRowWrapper)value == (DataRowWrapper)null) ? -1 : value.ID;
				base.SetValue("docstyle", styleID);
				if (style2changed)
					Style = ((DataRowWrapper)value == (DataRowWrapper)null) ? null : value.TopicType;
				// Resets the project's document structure so it reflects the new document style.
				Project.Documents.ResetStructure();
			}
		}
		[D2HExport(AttributeName = "type")]
		public D2HStyle Style
		{
			get
			{
				int styleID = (int)base.GetValue("style", 0);
				if (IsValidID(styleID) == false)
					return DocumentStyle;
				return Project.Styles.Find(styleID);
			}
			set
			{
				// Assigning null does not clear the column; it stores the document style's ID, and
				// stores -1 only when there is no document style either.
				if ((DataRowWrapper)value == (DataRowWrapper)null) value = DocumentStyle;
				base.SetValue("style", ((DataRowWrapper)value == (DataRowWrapper)null) ? -1 : value.ID);
			}
		}
		[D2HExport(ExportMode.None)]
		public int StyleID
		{
			get
			{
				int style = (int)GetValue("style", 0);
				int docStyle = (int)GetValue("docstyle", 0);
				// Returns -1 when the topic uses its document style or when the stored style is
				// not found, so -1 means "inherit". The setter maps -1 back to the document
				// style's ID.
				if (style == docStyle || Project.Styles.Find(style) == null)
					return -1;
				return style;
			}
			set
			{
				if (value == -1)
				{
					D2HStyle style = DocumentStyle;
					value = (style == null) ? -1 : style.ID;
				}
				SetValue("style", value);
			}
		}
		[D2HExport(ExportMode.None)]
		public int Order
		{
			get { return (int)GetValue("order"); }
			set { SetValue("order", value); }
		}
		[D2HExport(SpecialName = ExportSpecialName.Key1)]
		public string AsciiName
		{
			get { return (string)GetValue("asciiname", string.Empty); }
			set { SetValue("asciiname", value); }
		}
		[Browsable(false)]
		public bool AsciiNameAuto
		{
			get { return (bool)GetValue("asciinameauto"); }
			set { SetValue("asciinameauto", value); }
		}
		[D2HExport(PropertyOrder = 1)]
		[Browsable(false)]
		public string Url
		{
			get { return (string)GetValue("url", string.Empty); }
			set { SetValue("url", value); }
		}
		[Browsable(false)]
		public string Guid
		{
			get { return (string)GetValue("guid", string.Empty); }
			set { SetValue("guid", value); }
		}
		[Browsable(false)]
		public bool UrlAuto
		{
			get { return (bool)GetValue("urlauto"); }
			set { SetValue("urlauto", value); }
		}
		[Browsable(false)]
		public string Condition
		{
			get
			{
				return GetExtenderValue("Condition", string.Empty);
			}
			set
			{
				SetExtenderValue("Condition", value, string.Empty);
			}
		}
		[D2HExport(ExportMode.None)]
		[Browsable(false)]
		public D2HTopic Parent
		{
			get
			{
				int parentTopicID = ParentId;
				return IsValidID(parentTopicID) ? Project.Topics.Find(parentTopicID) : null;
			}
			set
			{
				// A null parent is stored as 0, which is also the default that ParentId returns.
				SetValue("parent", value == null ? 0 : value.ID);
			}
		}
		public int ParentId
		{
			get
			{
				return (int)GetValue("parent", 0);
			}
		}

		[Browsable(false)]
		[D2HExport(ExportMode.None)]
		public string RealtionsLabel
		{
			get
			{
				return GetExtenderValue("ButtonLabel", Const.LocalizedDefaultValues.ButtonLabel);
			}
			set
			{
				SetExtenderValue("ButtonLabel", value, Const.LocalizedDefaultValues.ButtonLabel);
			}
		}
		[D2HExport(AttributeName="autoRelated")]
		public bool AutoRelatedEnabled
		{
			get
			{
				// Auto-related topics are disabled only when the stored value is Disabled; setting
				// true writes Undefined, which equals the default.
				return GetExtenderValue("RelatedJumps", (int)RelatedJumps.Undefined) != (int)RelatedJumps.Disabled;
			}
			set
			{
				SetExtenderValue("RelatedJumps", value ? (int)RelatedJumps.Undefined : (int)RelatedJumps.Disabled, (int)RelatedJumps.Undefined);
			}
		}
		[D2HExportAsElement]
		public string Comments
		{
			get
			{
				return GetExtenderValue("Comments", string.Empty);
			}
			set
			{
				SetExtenderValue("Comments", value, String.Empty);
			}
		}
		/// <summary>
		/// The single context string is exported as an array of contextString elements.
		/// </summary>
		[D2HExportAsArray("contextStrings", IsFake = true, ItemElementName = "contextString")]
		public string ContextString
		{
			get
			{
				return GetExtenderValue("ContextString", string.Empty);
			}
			set
			{
				SetExtenderValue("ContextString", value, String.Empty);
			}
		}
		[D2HExportAsArray("contextIds", ItemElementName = "contextId", CustomImport = true)]
		public D2HContextIdCollection ContextIds
		{
			get
			{
				if (_contextIds == null)
					_contextIds = new D2HContextIdCollection(this);
				return _contextIds;
			}
		}
		public D2HIndex Keywords
		{
			get
			{
				if (_keywords == null)
				{
					// Keywords are built with true and Groups with false as the first D2HIndex
					// argument; that flag is all that separates the two indexes here.
					_keywords = new D2HIndex(true, this);
				}
				return _keywords;
			}
		}
		public D2HIndex Groups
		{
			get
			{
				if (_groups == null)
				{
					_groups = new D2HIndex(false, this);
				}
				return _groups;
			}
		}
		[D2HExportAsArray("linkTags", ItemElementName = "linkTag")]
		public D2HLinkTagCollection LinkTags
		{
			get
			{
				if (_linkTags == null)
					_linkTags = new D2HLinkTagCollection(this);
				return _linkTags;
			}
		}
		public List<D2HTopicStructureEntry> GetStructureChildren()
		{
			return Project.Documents.Structure.GetChildren(this);
		}
		[D2HExportAsArray("relatedTopics", ItemElementName = "topicRef")]
		public D2HRelationCollection RelatedTopics
		{
			get
			{
				if (_related == null)
					_related = new D2HRelationCollection(this);
				return _related;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// For each group of this topic that has AutoRelation, every other topic in that group's
		/// index is listed. A topic sharing two groups appears twice; GetAllRelatedTopics removes
		/// the duplicates.
		/// </summary>
		public List<D2HIndexEntry> RelatedGroups
		{
			get
			{
				List<D2HIndexEntry> list = new List<D2HIndexEntry>();
				foreach (D2HIndexEntry entry in Groups)
					AddRelatedIndex(entry.Group, list);
				return list;
			}
		}
		public List<D2HIndexEntry> RelatedKeywords
		{
			get
			{
				List<D2HIndexEntry> list = new List<D2HIndexEntry>();
				foreach (D2HIndexEntry entry in Keywords)
					AddRelatedIndex(entry.Keyword, list);
				return list;
			}
		}
		/// <summary>
		/// Lists the structure children whose resolved style has AutoButtons set; a child with no
		/// style is skipped.
		/// </summary>
		public List<D2HTopicStructureEntry> AutoRelatedTopics
		{
			get
			{
				List<D2HTopicStructureEntry> list = new List<D2HTopicStructureEntry>();
				List<D2HTopicStructureEntry> children = GetStructureChildren();
				if (children != null)
				{
					foreach (D2HTopicStructureEntry entry in children)
					{
						D2HStyle style = entry.Topic.Style;
						if (style != null && style.AutoButtons)
							list.Add(entry);
					}
				}
				return list;
			}
		}
		/// <summary>
		/// Explicit relations come first, then topics related by group, then by keyword, then
		/// subtopics if auto-related topics are enabled. AddReatedTopic drops nulls and keeps only
		/// the first occurrence of a topic.
		/// </summary>
		public List<D2HTopic> GetAllRelatedTopics()
		{
			List<D2HTopic> list = new List<D2HTopic>();
			foreach (D2HRelation related in RelatedTopics)
				AddReatedTopic(related.Related, list);
			foreach (D2HIndexEntry related in RelatedGroups)
				AddReatedTopic(related.Topic, list);
			foreach (D2HIndexEntry related in RelatedKeywords)
				AddReatedTopic(related.Topic, list);
			if (AutoRelatedEnabled)
			{
				foreach (D2HTopicStructureEntry related in AutoRelatedTopics)
					AddReatedTopic(related.Topic, list);
			}
			return list;
		}
		public void Update(string title, string altTitle, D2HStyle docStyle, bool asciiName, bool url, bool linkTag, bool keyword)
		{
			SetValue("title", title);
			// DocumentStyle is set before the link tags and keyword are built, because its setter
			// may change Style, and those entries take the updated Style.
			DocumentStyle = docStyle;
			{
				// The existing title link tags lose their Auto flag before any new tag is added;
				// GetTitleLinkTags returns an array, so tags added later are not in this loop.
				foreach (D2HLinkTag linkTag2 in GetTitleLinkTags())
					linkTag2.Auto = false;
				// Topics of single-topic documents keep their ascii name; the field is emptied
				// first and then set to a name that MakeUniqueAsciiName makes unique.
				if (asciiName && Document != null && !Document.SingleTopic)
				{
					AsciiName = String.Empty;
					AsciiName = Project.Topics.MakeUniqueAsciiName(title);
				}
				if (url && CanChangeTopicUrl())
				{
					Url = String.Empty;
					Url = Project.Topics.MakeUniqueUrl(this, false);
				}
				if (linkTag)
				{
					LinkTags.Add(LinkTags.MakeUniqueTagName(title), Style, null, true);
					// A second tag is added for the alternate title only when it is non-empty and
					// differs from the title ignoring case.
					if (!String.IsNullOrEmpty(altTitle) && String.Compare(title, altTitle, true) != 0)
						LinkTags.Add(LinkTags.MakeUniqueTagName(altTitle), Style, null, true);
				}
				if (keyword)
				{
					// Only the top-level title keyword found by GetTitleKeyword is renamed and
					// restyled; when there is none, no keyword is created.
					D2HKeyword kw = GetTitleKeyword();
					if (kw != null)
					{
						kw.Name = title;
						kw.Style = Style;
					}
				}
			}
		}
		public static string ClipboardFormat
		{
			get { return typeof(D2HTopic).ToString(); }
		}
		public static D2HTopic GetTopicFromClipboard(D2HProject project)
		{
			if (project == null) return null;
			IDataObject data = Clipboard.GetDataObject();
			if (data != null && data.GetDataPresent(ClipboardFormat))
			{
				// The clipboard carries only the topic's integer ID under the type-name format,
				// and that ID is looked up in the given project.
				int id = (int)data.GetData(ClipboardFormat);
				return project.Topics.Find(id);
			}
			return null;
		}
		public string IsInTOC
		{
			get
			{
				D2HTarget target = Project.ActiveTarget;
				if (target != null)
				{
					D2HToc toc = target.Toc;
					// A target with its own TOC filters by its own ID; otherwise it matches TOC
					// rows stored with target 0.
					int targetID = (target.OwnToc) ? target.ID : 0;
					if (toc != null)
					{
						// Returns localized yes/no text for display rather than a bool.
						if (toc.Find("([topic] = {0}) and ([target] = {1})", ID, targetID) != null)
							return Properties.Resources.sYes;
					}
				}
				return Properties.Resources.sNo;
			}
		}
		public bool IsGlossary
		{
			get { return Style != null && Style.Script != null && Style.Script.Name == "D2HGlossaryTerm"; }
		}
		public override void Delete(bool withExtender)
		{
			{
				foreach (D2HGroup group in GetAutoGroups())
				{
					// An automatic group is deleted only when this topic is its sole index entry.
					if (group.Index.Count == 1)
						Project.Groups.Delete(group);
				}
				List<D2HKeyword> list = GetAutoKeywords();
				foreach (D2HKeyword keyword in list)
				{
					// CanDeleteAutoKeyword requires the keyword and all of its descendants to be
					// automatic and used only by this topic. Child keywords are removed through
					// their parent's Children collection, and top-level ones through the project.
					if (CanDeleteAutoKeyword(keyword, list) == false)
						continue;
					if (keyword.Parent != null)
						keyword.Parent.Children.Delete(keyword);
					else
						Project.Keywords.Delete(keyword);
				}
				foreach (D2HTarget target in Project.Targets)
				{
					// Clears this topic as the default topic of any target that points to it.
					if (target.DefaultTopic == this)
						target.DefaultTopic = null;
				}
				if (Document != null)
				{
					// Order is read before Document.Topic is cleared. Later siblings then shift
					// down by one: with orders 0, 1, 2, 3 and topic 1 deleted, 2 becomes 1 and 3
					// becomes 2.
					int order = Order;
					Document.Topic = null;
					if (order >= 0)
					{
						foreach (D2HTopic topic in Project.Topics.FindAll(Document))
						{
							if (topic.Order > order)
								--topic.Order;
						}
					}
				}
				// All index, tag, context and relation rows are cleared before the base row is
				// deleted, and the structure is reset.
				Keywords.Clear();
				Groups.Clear();
				LinkTags.Clear();
				ContextIds.Clear();
				RelatedTopics.Clear();
				Project.Documents.ResetStructure();
				base.Delete(withExtender);
			}
		}
		public override string ToString()
		{
			return Title;
		}
		private static ImageList _images = null;
		/// <summary>
		/// Builds one static 32-bit image list on first call with four keys: plain, with relations,
		/// and a deleted variant of each.
		/// </summary>
		public static ImageList GetImageList()
		{
			if (_images == null)
			{
				_images = new ImageList();
				_images.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
				ImageList.ImageCollection col = _images.Images;
				col.Add(ImageKey, Properties.Resources.Topic);
				col.Add(ImageKeyWithRelations, Properties.Resources.TopicWithRelations);
				col.Add(ImageKey + ImageKeyDeleted, Properties.Resources.topicdeleted_16x16);
				col.Add(ImageKeyWithRelations + ImageKeyDeleted, Properties.Resources.topic_with_relations_deleted_16x16);
			}
			return _images;
		}
		public string ToolTipText
		{
			get
			{
				return String.Format("{0} ({1})", Title, Document.FileTitle);
			}
		}
		public string GetToolTipWithRelationsInfo(int relatedCount)
		{
			StringBuilder sb = new StringBuilder(ToolTipText);
			sb.AppendLine();
			// The first bullet line always shows the relation count; a second bullet appears only
			// when AutoRelationsInfo is non-empty, meaning subtopic relations are disabled.
			sb.AppendFormat("{0} {1}", '•', D2HRelation.FormatCountText(relatedCount));
			string autoRelations = AutoRelationsInfo;
			if (!String.IsNullOrEmpty(autoRelations))
			{
				sb.AppendLine();
				sb.AppendFormat("{0} {1}", '•', autoRelations);
			}
			return sb.ToString();
		}
		public string AutoRelationsInfo
		{
			get
			{
				if (AutoRelatedEnabled == false)
					return Properties.Resources.sSubtopicRelationsDisabledByUser;
				return String.Empty;
			}
		}
		public string GetImageKeyUseRelationsInfo(int relatedCount)
		{
			// A related count of zero picks the plain icon; any other count picks the icon with
			// relations.
			if (relatedCount == 0)
				return ImageKey;
			return ImageKeyWithRelations;
		}
		public bool IsValidAsciiName(string text, out Exception e)
		{
			return Project.IsValidAsciiName(text, this, out e);
		}
		#endregion
		public bool CanChangeTopicUrl()
		{
			// The URL can be regenerated only in ASCII-only URL mode, only while UrlAuto is set,
			// and not for a topic of a single-topic document.
			if (Project.Properties.UrlMode != UrlMode.ASCIIOnly || !UrlAuto)
				return false;
			if (Document != null && Document.SingleTopic)
				return false;
			return true;
		}
		public bool IsValidUrl(string text, out Exception e)
		{
			return Project.IsValidUrl(text, this, out e);
		}
		#region Implements
		/// <summary>
		/// Returns the first automatic, non-custom context ID whose value equals the collection's
		/// current auto value, or null.
		/// </summary>
		private D2HContextId GetAutoContextID()
		{
			D2HContextIdCollection col = ContextIds;
			int autoValue = col.GetAutoValue();
			foreach (D2HContextId contextId in col)
			{
				if (contextId.Auto && !contextId.Custom && contextId.Value == autoValue)
					return contextId;
			}
			return null;
		}
		/// <summary>
		/// Title link tags are tags that are not internal, have no script, and whose style is a
		/// paragraph or topic-type style.
		/// </summary>
		private D2HLinkTag[] GetTitleLinkTags()
		{
			List<D2HLinkTag> tags = new List<D2HLinkTag>();
			{
				foreach (D2HLinkTag linkTag in LinkTags)
				{
					if (linkTag.IsInternal == false && linkTag.Script == null && linkTag.Style != null)
					{
						if (linkTag.Style.Type == StyleType.Paragraph || linkTag.Style.Type == StyleType.TopicType)
							tags.Add(linkTag);
					}
				}
			}
			{
				D2HLinkTag[] tagsArray = new D2HLinkTag[tags.Count];
				tags.CopyTo(tagsArray);
				return tagsArray;
			}
		}
		/// <summary>
		/// The title keyword is the first top-level keyword associated by paragraph style that has
		/// no script and a paragraph or topic-type style.
		/// </summary>
		private D2HKeyword GetTitleKeyword()
		{
			foreach (D2HIndexEntry keywordEntry in Keywords)
			{
				if (keywordEntry.AssociationType == AssociationType.ParagraphStyle)
				{
					D2HKeyword kw = keywordEntry.Keyword;
					if (kw != null && kw.Parent == null && kw.Script == null && kw.Style != null)
					{
						if (kw.Style.Type == StyleType.Paragraph || kw.Style.Type == StyleType.TopicType)
							return kw;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Collects automatic keywords whose index entry has a defined association type; manually
		/// added entries with Undefined are excluded.
		/// </summary>
		private List<D2HKeyword> GetAutoKeywords()
		{
			List<D2HKeyword> list = new List<D2HKeyword>();
			foreach (D2HIndexEntry keywordEntry in Keywords)
			{
				if (keywordEntry.AssociationType != AssociationType.Undefined)
				{
					D2HKeyword keyword = keywordEntry.Keyword;
					if (keyword != null && keyword.Auto)
						list.Add(keyword);
				}
			}
			return list;
		}
		private List<D2HGroup> GetAutoGroups()
		{
			List<D2HGroup> list = new List<D2HGroup>();
			{
				foreach (D2HIndexEntry groupEntry in Groups)
				{
					if (groupEntry.AssociationType != AssociationType.Undefined)
					{
						D2HGroup group = groupEntry.Group;
						if (group != null && group.Auto)
							list.Add(group);
					}
				}
			}
			return list;
		}
		private bool CanDeleteAutoKeyword(D2HKeyword keyword, List<D2HKeyword> autoKeywords)
		{
			// The recursion fails as soon as any keyword in the subtree is not in this topic's
			// automatic list or is indexed by more than one topic, so a shared child keeps its
			// parent alive.
			if (autoKeywords.Contains(keyword) == false)
				return false;
			if (keyword.Index.Count != 1)
				return false;
			foreach (D2HKeyword childKeyword in keyword.Children)
			{
				if (CanDeleteAutoKeyword(childKeyword, autoKeywords) == false)
					return false;
			}
			return true;
		}
		private void AddRelatedIndex(D2HGroup group, List<D2HIndexEntry> list)
		{
			// Groups without AutoRelation add nothing, and this topic's own entry is excluded from
			// the list.
			if (group == null || !group.AutoRelation)
				return;
			foreach (D2HIndexEntry entry in group.Index)
			{
				D2HTopic topic = entry.Topic;
				if (topic != null && !topic.Equals(this))
					list.Add(entry);
			}
		}
		private void AddReatedTopic(D2HTopic topic, List<D2HTopic> list)
		{
			if (topic != null && !list.Contains(topic))
				list.Add(topic);
		}
		#endregion
		#region Import/Export
		static internal void ToHierarchyXml(XmlWriter writer, D2HTopicStructureEntry entry)
		{
			// Child topics are nested under "topics" only when they belong to the same document.
			// Groups and keywords are written as name references without a type attribute, which
			// FromXml accepts as optional.
			writer.WriteStartElement(D2HExporter.CreateElementName(typeof(D2HTopic)));
			D2HExporter.ToXml(entry.Topic, writer, null);
			if (entry.Children != null && entry.Children.Count > 0)
			{
				writer.WriteStartElement("topics");
				foreach (D2HTopicStructureEntry childEntry in entry.Children)
				{
					if (childEntry.Document == entry.Document)
						ToHierarchyXml(writer, childEntry);
				}
				writer.WriteEndElement();
			}
			if (entry.Topic.Groups != null && entry.Topic.Groups.Count > 0)
			{
				writer.WriteStartElement("groups");
				foreach (D2HIndexEntry indexEntry in entry.Topic.Groups)
				{
					writer.WriteStartElement("groupRef");
					writer.WriteAttributeString("name", indexEntry.Group.Name);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			if (entry.Topic.Keywords != null && entry.Topic.Keywords.Count > 0)
			{
				writer.WriteStartElement("keywords");
				foreach (D2HIndexEntry indexEntry in entry.Topic.Keywords)
				{
					writer.WriteStartElement("keywordRef");
					writer.WriteAttributeString("name", indexEntry.Keyword.Name);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
		internal void FromXml(D2HDocument d2HDocument, D2HImporter importer, XmlNode node, D2HTopic parent, ref int order)
		{
			// Base columns are read first; Document, Parent and Order are then set from the
			// caller, not from the XML.
			base.FromXml(importer, node);
			Document = d2HDocument;
			Parent = parent;
			Order = order;
			XmlNode topics = importer.NodeByName(node, "topics");
			if (topics != null)
			{
				foreach (XmlNode child in topics.ChildNodes)
				{
					if (child.NodeType != XmlNodeType.Element)
						continue;
					if (child.LocalName != "topic")
						continue;
					// Each child row is created and added to the project's topics before its
					// FromXml runs.
					D2HTopic t = new D2HTopic((SmartDataRow)importer.Project.Topics.DataTable.NewRow());
					importer.Project.Topics.Add(t);
					// The shared counter advances before each child is read, so the tree is
					// numbered depth first. For example, a root gets 0, its first child 1, that
					// child's child 2, and the root's second child 3.
					++order;
					t.FromXml(d2HDocument, importer, child, this, ref order);
				}
			}
			{
				XmlNode groups = importer.NodeByName(node, "groups");
				if (groups != null)
				{
					foreach (XmlNode child in groups.ChildNodes)
					{
						if (child.NodeType != XmlNodeType.Element)
							continue;
						if (child.LocalName != "groupRef")
							continue;
						XmlElement r = (XmlElement)child;
						// Groups are found by name, and keywords below by a global name search. A
						// non-empty type attribute must be an AssociationType member name, because
						// Enum.Parse throws otherwise.
						D2HGroup g = importer.Project.Groups.FindByName(r.GetAttribute("name"));
						string s = r.GetAttribute("type");
						if (String.IsNullOrEmpty(s))
							Groups.Add(g);
						else
						{
							AssociationType type = (AssociationType)Enum.Parse(typeof(AssociationType), s);
							Groups.Add(g, type);
						}
					}
				}
				{
					XmlNode keywords = importer.NodeByName(node, "keywords");
					if (keywords != null)
					{
						foreach (XmlNode child in keywords.ChildNodes)
						{
							if (child.NodeType != XmlNodeType.Element)
								continue;
							if (child.LocalName != "keywordRef")
								continue;
							XmlElement r = (XmlElement)child;
							D2HKeyword kw = importer.Project.Keywords.GlobalFind(r.GetAttribute("name"));
							string s = r.GetAttribute("type");
							if (String.IsNullOrEmpty(s))
								Keywords.Add(kw);
							else
							{
								AssociationType type = (AssociationType)Enum.Parse(typeof(AssociationType), s);
								Keywords.Add(kw, type);
							}
						}
					}
					{
						XmlNode contextIds = importer.NodeByName(node, "contextIds");
						if (contextIds != null)
						{
							foreach (XmlNode child in contextIds.ChildNodes)
							{
								if (child.NodeType != XmlNodeType.Element)
									continue;
								if (child.LocalName != "contextId")
									continue;
								// A temporary context ID row is used only to parse the element;
								// only its Value is added to the collection.
								D2HContextId ctxt = new D2HContextId((SmartDataRow)ContextIds.DataTable.NewRow());
								ctxt.FromXml(importer, child);
								ContextIds.Add(ctxt.Value);
							}
						}
						// Related topics are resolved later through the importer's post-import
						// actions, so a topicRef can name a topic that appears later in the XML.
						importer.AddPostImportAction(new PostImportFromXmlDelegate(PostImportFromXml), new object[] { importer, node });
					}
				}
			}
		}
		private void PostImportFromXml(D2HImporter importer, XmlNode node)
		{
			XmlNode rel = importer.NodeByName(node, "relatedTopics");
			if (rel != null)
			{
				foreach (XmlNode child in rel.ChildNodes)
				{
					if (child.NodeType != XmlNodeType.Element)
						continue;
					if (child.LocalName != "topicRef")
						continue;
					string an = ((XmlElement)child).GetAttribute("asciiname");
					// Targets are found by ascii name, and the result is added to RelatedTopics as
					// returned.
					D2HTopic t = importer.Project.Topics.FindByAsciiName(an);
					RelatedTopics.Add(t);
				}
			}
		}
		#endregion
	}
}
