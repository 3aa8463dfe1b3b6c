/*
 * Import turns an XML document into a new D2HProject in three passes. Topics come first and are
 * read recursively, filling a table from xmlid to topic; keywords and then groups follow, and
 * their assoc lists are resolved against that table. Topics must therefore be imported before
 * keywords and groups, or every association would be dropped. Export reverses this: it writes the
 * topic tree from the root topics, the top-level keywords with their children nested, and the
 * groups, rebuilding each assoc from the xmlids of the indexed topics.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

using C1.D2H.XmlSource.Import.DOM;
using C1.D2H.XmlSource.Import.Xml;

namespace C1.D2H.XmlSource.Import.Convertors
{
	/// <summary>
	/// Converts between the XML import format and a D2HProject. The root element (doc) holds a
	/// topics, a keywords and a groups collection. Topics nest in their parent topic; keywords nest
	/// in their parent keyword. A keyword's or group's assoc attribute lists the xmlid values of its
	/// topics, separated by white space.
	/// </summary>
	public static class XmlD2HConvertor
	{
		/// <summary>
		/// Any of these white-space characters separates xmlids; RemoveEmptyEntries drops the empty
		/// pieces that runs such as two spaces produce.
		/// </summary>
		private static readonly char[] AssocSeparators = new char[] { ' ', '\t', '\r', '\n' };

		/// <summary>
		/// Builds the project of an import document: every object is marked as imported by
		/// documentId, and content files are named relative to contentFilesFolder.
		/// </summary>
		public static D2HProject Import(XmlDocument xmlDocument, int documentId, string contentFilesFolder)
		{
			D2HProject project = new D2HProject();
			// Maps xmlid to D2HTopic; filled by ImportTopics and read by AddAssoc for both
			// keywords and groups.
			Hashtable topicsByXmlId = new Hashtable();
			XmlElement root = xmlDocument.DocumentElement;

			// The indexer gives the first child element with that name; a missing collection is
			// skipped, so a document without it yields no objects of that kind.
			XmlElement topics = root[NodeNames.Elements.TopicCollection];
			if (topics != null)
				ImportTopics(project, topics, null, documentId, contentFilesFolder, topicsByXmlId);

			XmlElement keywords = root[NodeNames.Elements.KeywordCollection];
			if (keywords != null)
				ImportKeywords(project, keywords, null, documentId, topicsByXmlId);

			XmlElement groups = root[NodeNames.Elements.GroupCollection];
			if (groups != null)
			{
				foreach (XmlElement element in groups.SelectNodes(NodeNames.Elements.Group))
				{
					string name = element.GetAttribute(NodeNames.GroupAttributes.Name);
					// A second group element with the same name reuses the group already made and
					// adds its topics to it.
					D2HGroup group = project.FindGroup(name);
					if (group == null)
					{
						group = new D2HGroup(name) { Imported = documentId };
						// Only new groups get Project set; a reused group already belongs to the
						// project.
						group.Project = project;
					}
					AddAssoc(group, element.GetAttribute(NodeNames.GroupAttributes.Assoc), topicsByXmlId);
				}
			}
			return project;
		}

		private static void ImportTopics(D2HProject project, XmlElement parentElement, D2HTopic parent, int documentId,
			string contentFilesFolder, Hashtable topicsByXmlId)
		{
			// SelectNodes with a plain name matches only direct topic children; the recursive call
			// handles deeper levels, so the nesting in the XML becomes the Parent chain.
			foreach (XmlElement element in parentElement.SelectNodes(NodeNames.Elements.Topic))
			{
				D2HTopic topic = new D2HTopic(element.GetAttribute(NodeNames.TopicAttributes.Title));
				topic.XmlId = element.GetAttribute(NodeNames.TopicAttributes.XmlId);
				topic.Imported = documentId;
				string contentFile = element.GetAttribute(NodeNames.TopicAttributes.Contentfile);
				// An empty or missing contentfile leaves Contentfile unset; otherwise it is joined
				// to the folder, e.g. folder C:\in and a\t.htm give C:\in\a\t.htm, while a rooted
				// contentfile replaces the folder as Path.Combine does.
				if (!string.IsNullOrEmpty(contentFile))
					topic.Contentfile = string.IsNullOrEmpty(contentFilesFolder) ? contentFile : Path.Combine(contentFilesFolder, contentFile);
				topic.Project = project;
				topic.Parent = parent;
				// When two topics share an xmlid, the first in document order stays in the table,
				// so assoc references resolve to it; the later topic is still imported.
				if (!topicsByXmlId.ContainsKey(topic.XmlId))
					topicsByXmlId.Add(topic.XmlId, topic);
				ImportTopics(project, element, topic, documentId, contentFilesFolder, topicsByXmlId);
			}
		}

		private static void ImportKeywords(D2HProject project, XmlElement parentElement, D2HKeyword parent, int documentId,
			Hashtable topicsByXmlId)
		{
			foreach (XmlElement element in parentElement.SelectNodes(NodeNames.Elements.Keyword))
			{
				string name = element.GetAttribute(NodeNames.KeywordAttributes.Name);
				// A keyword named twice under one parent is one keyword with the topics of both.
				D2HKeyword keyword = parent == null ? project.FindKeyword(name) : parent.FindChildren(name);
				// A new keyword is attached either to the project at the top level or to its
				// parent keyword, never to both.
				if (keyword == null)
				{
					keyword = new D2HKeyword(name) { Imported = documentId };
					if (parent == null)
						keyword.Project = project;
					else
						keyword.Parent = parent;
				}
				// Associations are added even to a reused keyword, so repeated elements merge
				// their topics.
				AddAssoc(keyword, element.GetAttribute(NodeNames.KeywordAttributes.Assoc), topicsByXmlId);
				// This keyword becomes the parent, so nested keyword elements become its children.
				ImportKeywords(project, element, keyword, documentId, topicsByXmlId);
			}
		}

		/// <summary>
		/// An xmlid that names no topic of the document is skipped.
		/// </summary>
		private static void AddAssoc(D2HGroup group, string assoc, Hashtable topicsByXmlId)
		{
			// For example, assoc "t1  t2\n" splits into t1 and t2, and each one found is appended
			// to Index in that order; keywords come through here as D2HGroup.
			foreach (string xmlId in assoc.Split(AssocSeparators, StringSplitOptions.RemoveEmptyEntries))
			{
				D2HTopic topic = topicsByXmlId[xmlId] as D2HTopic;
				if (topic != null)
					group.Index.Add(topic);
			}
		}

		/// <summary>
		/// Writes a project in the import format.
		/// </summary>
		public static XmlDocument Export(D2HProject project)
		{
			// Starts from ImportFileValidator's empty import document, whose root receives the
			// three collections.
			XmlDocument document = ImportFileValidator.CreateEmptyImportedDocument();
			XmlElement root = document.DocumentElement;

			XmlElement topics = document.CreateElement(NodeNames.Elements.TopicCollection);
			root.AppendChild(topics);
			// RootTopics gives the top of the tree; ExportTopics reaches the rest through each
			// topic's Childrens.
			ExportTopics(topics, project.RootTopics);

			XmlElement keywords = document.CreateElement(NodeNames.Elements.KeywordCollection);
			root.AppendChild(keywords);
			foreach (D2HKeyword keyword in project.Keywords)
			{
				// Only keywords without a parent start a subtree here; ExportKeyword writes the
				// others nested beneath their parents.
				if (keyword.Parent == null)
					ExportKeyword(keywords, keyword);
			}

			XmlElement groups = document.CreateElement(NodeNames.Elements.GroupCollection);
			root.AppendChild(groups);
			foreach (D2HGroup group in project.Groups)
			{
				XmlElement element = document.CreateElement(NodeNames.Elements.Group);
				element.SetAttribute(NodeNames.GroupAttributes.Name, group.Name);
				element.SetAttribute(NodeNames.GroupAttributes.Assoc, GetAssoc(group));
				groups.AppendChild(element);
			}
			return document;
		}

		private static void ExportTopics(XmlElement parentElement, ICollection topics)
		{
			foreach (D2HTopic topic in topics)
			{
				XmlElement element = parentElement.OwnerDocument.CreateElement(NodeNames.Elements.Topic);
				element.SetAttribute(NodeNames.TopicAttributes.XmlId, topic.XmlId);
				element.SetAttribute(NodeNames.TopicAttributes.Title, topic.Title);
				// Omitted when empty, as Import leaves Contentfile unset in that case; the stored
				// path is written as is, including any folder prefix added on import.
				if (!string.IsNullOrEmpty(topic.Contentfile))
					element.SetAttribute(NodeNames.TopicAttributes.Contentfile, topic.Contentfile);
				parentElement.AppendChild(element);
				ExportTopics(element, topic.Childrens);
			}
		}

		private static void ExportKeyword(XmlElement parentElement, D2HKeyword keyword)
		{
			XmlElement element = parentElement.OwnerDocument.CreateElement(NodeNames.Elements.Keyword);
			element.SetAttribute(NodeNames.KeywordAttributes.Name, keyword.Name);
			// GetAssoc takes a D2HGroup, so the keyword is passed to it directly.
			element.SetAttribute(NodeNames.KeywordAttributes.Assoc, GetAssoc(keyword));
			parentElement.AppendChild(element);
			foreach (D2HKeyword child in keyword.Childrens)
				ExportKeyword(element, child);
		}

		private static string GetAssoc(D2HGroup group)
		{
			// Each Index entry gives its topic's xmlid, e.g. topics t1 and t2 give "t1 t2"; an
			// empty Index gives an empty string.
			string[] xmlIds = new string[group.Index.Count];
			for (int i = 0; i < xmlIds.Length; i++)
				xmlIds[i] = group.Index[i].Topic.XmlId;
			return string.Join(" ", xmlIds);
		}
	}
}
