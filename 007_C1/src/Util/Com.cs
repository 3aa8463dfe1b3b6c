/*
 * Releases the runtime-callable wrappers of DocToHelp automation objects. Each typed method takes
 * the caller's variable by ref and does nothing when it is null. Otherwise it passes the object to
 * ReleaseObject and then sets the caller's variable to null, so it is not released twice through
 * that variable. ReleaseObject swallows any exception, so these methods never throw to their
 * callers.
 */
using DocToHelp;

namespace C1.Util
{
	/// <summary>
	/// Helper class for easy access to most important COM objects.
	/// </summary>
	internal class Com
	{
		public static void ReleaseApplication(ref Application application)
		{
			if (application == null)
				return;

			ReleaseObject(application);
			// Nulling the ref parameter clears the caller's own variable, not a copy, so a later
			// call with it returns early.
			application = null;
		}

		public static void ReleaseProject(ref Project project)
		{
			if (project == null)
				return;

			ReleaseObject(project);
			project = null;
		}

		public static void ReleaseTarget(ref HelpTarget target)
		{
			if (target == null)
				return;

			ReleaseObject(target);
			target = null;
		}


		public static void ReleaseDocument(ref Document document)
		{
			if (document == null)
				return;

			ReleaseObject(document);
			document = null;
		}

		public static void ReleaseDocuments(ref Documents documents)
		{
			if (documents == null)
				return;

			ReleaseObject(documents);
			documents = null;
		}

		public static void ReleaseLink(ref Link link)
		{
			if (link == null)
				return;

			ReleaseObject(link);
			link = null;
		}

		public static void ReleaseStyle(ref Style style)
		{
			if (style == null)
				return;

			ReleaseObject(style);
			style = null;
		}

		public static void ReleaseTopic(ref Topic topic)
		{
			if (topic == null)
				return;

			ReleaseObject(topic);
			topic = null;
		}

		public static void ReleaseTopics(ref Topics topics)
		{
			if (topics == null)
				return;

			ReleaseObject(topics);
			topics = null;
		}

		public static void ReleaseGroup(ref Group group)
		{
			if (group == null)
				return;

			ReleaseObject(group);
			group = null;
		}

		public static void ReleaseKeyword(ref Keyword keyword)
		{
			if (keyword == null)
				return;

			ReleaseObject(keyword);
			keyword = null;
		}

		/// <summary>
		/// Without a using for System, Attribute here resolves to the DocToHelp type, not
		/// System.Attribute.
		/// </summary>
		public static void ReleaseAttribute(ref Attribute attribute)
		{
			if (attribute == null)
				return;

			ReleaseObject(attribute);
			attribute = null;
		}

		public static void ReleaseTargets(ref HelpTargets targets)
		{
			if (targets == null)
				return;

			ReleaseObject(targets);
			targets = null;
		}


		public static void ReleaseGroups(ref Groups groups)
		{
			if (groups == null)
				return;

			ReleaseObject(groups);
			groups = null;
		}

		public static void ReleaseKeywords(ref Keywords keywords)
		{
			if (keywords == null)
				return;

			ReleaseObject(keywords);
			keywords = null;
		}

		public static void ReleaseStyles(ref Styles styles)
		{
			if (styles == null)
				return;

			ReleaseObject(styles);
			styles = null;
		}

		public static void ReleaseAttributes(ref Attributes attributes)
		{
			if (attributes == null)
				return;

			ReleaseObject(attributes);
			attributes = null;
		}

		public static void ReleaseTocNode(ref TocNode tocNode)
		{
			if (tocNode == null)
				return;

			ReleaseObject(tocNode);
			tocNode = null;
		}

		public static void ReleaseVariables(ref Variables variables)
		{
			if (variables == null)
				return;

			ReleaseObject(variables);
			variables = null;
		}

		public static void ReleaseVariable(ref Variable variable)
		{
			if (variable == null)
				return;

			ReleaseObject(variable);
			variable = null;
		}

		public static void ReleaseRichTextVariables(ref RichTextVariables variables)
		{
			if (variables == null)
				return;

			ReleaseObject(variables);
			variables = null;
		}



		/// <summary>
		/// Callable directly for COM types that have no typed helper here; it does not null the
		/// caller's reference.
		/// </summary>
		public static void ReleaseObject(object obj)
		{
			try
			{
				// ReleaseComObject decrements the wrapper's reference count by one; a wrapper
				// obtained several times can keep the COM object alive after a single release.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
			}
			catch
			{
			}
		}
	}
}
