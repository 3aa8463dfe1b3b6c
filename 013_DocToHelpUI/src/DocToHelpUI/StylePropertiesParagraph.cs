using System.ComponentModel;

namespace DocToHelpUI
{
	/// <summary>
	/// The page of a paragraph style: its names and level, the topic type of the topics it starts,
	/// how those topics are navigated and shown, and its condition.
	/// </summary>
	[ToolboxItem(false)]
	public class StylePropertiesParagraph : StylePropertiesPage
	{
		public StylePropertiesParagraph()
		{
			Name = "StylePropertiesParagraph";
			AddGroup("Basic", "Basic", "Name=Name:", "HtmlName=HTML name:", "Level=Level:", "ParagraphType=Paragraph type:", "TopicType=Topic type:", "Preformatted=Preformatted");
			AddGroup("Navigation", "Navigation", "AutoContextId=Automatic context IDs", "AutoKeyword=Automatic keywords", "AutoLink=Automatic links",
				"AutoNavigate=Automatic navigation", "AutoNext=Automatic next", "AutoButtons=Automatic buttons", "ContentsOnly=Contents only",
				"Untitled=Untitled", "MidTopic=Mid-topic", "ExplicitAccess=Explicit access", "SuppressEmptyTopics=Suppress empty topics", "AutoGlossaryLinks=Automatic glossary links");
			AddGroup("Display", "Display", "Window=Window:", "NonScrolling=Non-scrolling region", "Popup=Popup");
			AddGroup("Condition", "Condition", "Condition=Condition:");
		}
	}
}
