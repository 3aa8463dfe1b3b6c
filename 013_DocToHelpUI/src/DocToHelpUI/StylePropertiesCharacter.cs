using System.ComponentModel;

namespace DocToHelpUI
{
	/// <summary>
	/// The page of a character style: its names, what text in it does (link, group, keyword, ...)
	/// and its condition.
	/// </summary>
	[ToolboxItem(false)]
	public class StylePropertiesCharacter : StylePropertiesPage
	{
		public StylePropertiesCharacter()
		{
			Name = "StylePropertiesCharacter";
			AddGroup("Basic", "Basic", "Name=Name:", "HtmlName=HTML name:");
			AddGroup("Behavior", "Behavior", "Behavior=Behavior:", "LinkType=Link type:", "Replacement=Replacement:", "Script=Script:",
				"AutoIndex=Add the text to the index", "MultiLink=Multiple links", "PageRef=Page reference", "Hidden=Hidden", "OnlineOnly=Online only");
			AddGroup("Condition", "Condition", "Condition=Condition:");
		}
	}
}
