namespace C1.D2H.RunTime
{
	/// <summary>
	/// Messages of the runtime.
	/// </summary>
	internal class Const
	{
		// {0} the HTML file, {1} the error.
		internal const string ErrorMessageConvertToXHTML = "Could not convert {0} to XHTML: {1}";

		// {0} the exception's message.
		internal const string ErrorMessage = "NetHelp build error: {0}";

		// Lines of search.cnfg, the list JSIndexer reads: {0} a topic's url; {0} the stop words, blank-separated.
		internal const string SearchConfigFileTopicEntry = "topic={0}\r\n";
		internal const string SearchStopWords = "stopwords={0}\r\n";

		// The stop words the search index leaves out.
		internal const string DefaultStopWords = "a an and are as at be but by for from has have if in into is it its no not of on or such that the their then there these they this to was were will with";

		/// <summary>
		/// The XML documents of a NetHelp project (NetHelpProject.Documents).
		/// </summary>
		internal enum Document { TOC, IDX, AKLinks, SRH, Windows, Project, ProjectMerged }

		/// <summary>
		/// The transforms the builder loads with LoadXml.
		/// </summary>
		internal class XSL
		{
			const string Head = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">";

			// The contents tree (toc/item[@title,@url,@window,@book]) as expanding lists; books open and close on a click.
			internal const string TocNodesDHTML = Head +
				"<xsl:output method=\"html\" omit-xml-declaration=\"yes\"/><xsl:param name=\"bookImg\"/><xsl:param name=\"topicImg\"/>" +
				"<xsl:template match=\"/toc\"><xsl:apply-templates select=\"item\"/></xsl:template>" +
				"<xsl:template match=\"item\"><div class=\"toc-item\">" +
				"<xsl:choose><xsl:when test=\"@book='1'\"><img src=\"{$bookImg}\" onclick=\"d2hToggleBook(this)\"/></xsl:when>" +
				"<xsl:otherwise><img src=\"{$topicImg}\"/></xsl:otherwise></xsl:choose>" +
				"<xsl:choose><xsl:when test=\"@url\"><a href=\"{@url}\" target=\"{@window}\"><xsl:value-of select=\"@title\"/></a></xsl:when>" +
				"<xsl:otherwise><span onclick=\"d2hToggleBook(this)\"><xsl:value-of select=\"@title\"/></span></xsl:otherwise></xsl:choose>" +
				"<xsl:if test=\"item\"><div class=\"toc-book\"><xsl:apply-templates select=\"item\"/></div></xsl:if>" +
				"</div></xsl:template></xsl:stylesheet>";

			// The same tree as plain nested lists.
			internal const string TocNodesHTML = Head +
				"<xsl:output method=\"html\" omit-xml-declaration=\"yes\"/><xsl:param name=\"bookImg\"/><xsl:param name=\"topicImg\"/>" +
				"<xsl:template match=\"/toc\"><ul><xsl:apply-templates select=\"item\"/></ul></xsl:template>" +
				"<xsl:template match=\"item\"><li><xsl:choose><xsl:when test=\"@book='1'\"><img src=\"{$bookImg}\"/></xsl:when>" +
				"<xsl:otherwise><img src=\"{$topicImg}\"/></xsl:otherwise></xsl:choose>" +
				"<xsl:choose><xsl:when test=\"@url\"><a href=\"{@url}\" target=\"{@window}\"><xsl:value-of select=\"@title\"/></a></xsl:when>" +
				"<xsl:otherwise><xsl:value-of select=\"@title\"/></xsl:otherwise></xsl:choose>" +
				"<xsl:if test=\"item\"><ul><xsl:apply-templates select=\"item\"/></ul></xsl:if></li></xsl:template></xsl:stylesheet>";

			// Keyword and group links (aklinks/link[@id,@window,@module] with topic[@url,@window] children) with
			// each topic once.
			internal const string AKLinksTopics = Head +
				"<xsl:template match=\"/aklinks\"><links><xsl:apply-templates select=\"link\"/></links></xsl:template>" +
				"<xsl:template match=\"link\"><link id=\"{@id}\" module=\"{@module}\" window=\"{@window}\">" +
				"<xsl:for-each select=\"topic[not(@url = preceding-sibling::topic/@url)]\"><xsl:copy-of select=\".\"/></xsl:for-each>" +
				"</link></xsl:template></xsl:stylesheet>";

			// The stop words (root/stopwords/word), blank-separated.
			internal const string StopWordsConfig = Head +
				"<xsl:output method=\"text\"/><xsl:template match=\"/\">" +
				"<xsl:for-each select=\"root/stopwords/word\"><xsl:value-of select=\"concat(., ' ')\"/></xsl:for-each>" +
				"</xsl:template></xsl:stylesheet>";

			// windows.js: the help windows (windows/window[@name,@main]) by name.
			internal const string WindowsJS = Head +
				"<xsl:output method=\"text\"/><xsl:template match=\"/\">" +
				"<xsl:text>var _d2hWindows = new Array();&#13;&#10;</xsl:text>" +
				"<xsl:for-each select=\"windows/window\"><xsl:text>_d2hWindows[\"</xsl:text><xsl:value-of select=\"@name\"/>" +
				"<xsl:text>\"] = </xsl:text><xsl:value-of select=\"@main = '1'\"/><xsl:text>;&#13;&#10;</xsl:text></xsl:for-each>" +
				"<xsl:text>var _d2hMainWindow = \"</xsl:text><xsl:value-of select=\"windows/window[@main = '1']/@name\"/><xsl:text>\";&#13;&#10;</xsl:text>" +
				"</xsl:template></xsl:stylesheet>";

			// The glossary terms of the modules (topics/topic[@module]/terms/term[@url]), as links.
			internal const string ModulesTermsHTML = Head +
				"<xsl:output method=\"html\" omit-xml-declaration=\"yes\"/><xsl:template match=\"/\">" +
				"<xsl:for-each select=\"topics/topic[@module]/terms/term\"><p><a href=\"Modules/{../../@module}/{@url}\"><xsl:value-of select=\".\"/></a></p></xsl:for-each>" +
				"</xsl:template></xsl:stylesheet>";

			// _contextIds.js: each context id (topics/topic/contextids/item) to its topic's url, and the main page.
			internal const string ContextIDs = Head +
				"<xsl:output method=\"text\"/><xsl:param name=\"mainPage\"/><xsl:template match=\"/\">" +
				"<xsl:text>var _d2hMainPage = \"</xsl:text><xsl:value-of select=\"$mainPage\"/><xsl:text>\";&#13;&#10;var _d2hContextIds = new Array();&#13;&#10;</xsl:text>" +
				"<xsl:for-each select=\"topics/topic/contextids/item\"><xsl:text>_d2hContextIds[</xsl:text><xsl:value-of select=\".\"/><xsl:text>] = \"</xsl:text>" +
				"<xsl:if test=\"../../@module\"><xsl:value-of select=\"concat('Modules/', ../../@module, '/')\"/></xsl:if>" +
				"<xsl:value-of select=\"../../@url\"/><xsl:text>\";&#13;&#10;</xsl:text></xsl:for-each>" +
				"</xsl:template></xsl:stylesheet>";
		}
	}
}
