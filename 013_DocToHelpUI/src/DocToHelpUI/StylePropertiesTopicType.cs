using System.ComponentModel;

namespace DocToHelpUI
{
	/// <summary>
	/// The page of a topic type: its name, how topics of the type are navigated and shown, and its
	/// condition.
	/// </summary>
	[ToolboxItem(false)]
	public class StylePropertiesTopicType : StylePropertiesPage
	{
		public StylePropertiesTopicType()
		{
			Name = "StylePropertiesTopicType";
			AddGroup("Basic", "Basic", "Name=Name:");
			AddGroup("Navigation", "Navigation", "AutoContextId=Automatic context IDs", "AutoKeyword=Automatic keywords", "AutoLink=Automatic links",
				"AutoNavigate=Automatic navigation", "AutoNext=Automatic next", "AutoButtons=Automatic buttons", "ContentsOnly=Contents only",
				"Untitled=Untitled", "ExplicitAccess=Explicit access");
			AddGroup("Display", "Display", "Window=Window:", "NonScrolling=Non-scrolling region", "Popup=Popup");
			AddGroup("Condition", "Condition", "Condition=Condition:");
		}
	}
}
