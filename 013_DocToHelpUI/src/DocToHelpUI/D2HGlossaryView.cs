/*
 * Topic view that always lists topics alphabetically, showing only glossary topics whose Order is
 * not -1, with no context menu.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DocToHelpUI
{
	[ToolboxItem(false)]
	public class D2HGlossaryView : D2HTopicView
	{
		#region Ctor
		public D2HGlossaryView()
		{
			this.ContextMenuStrip = null;
		}
		#endregion
		#region Operations

		public override bool Populate()
		{
			if (!CheckPopulate())
				return false;
			ShowAlphabetical();
			// Cleared only after a successful fill, so a refused CheckPopulate leaves the view
			// flagged for repopulation.
			_needPopulate = false;
			return true;
		}
		protected override bool ShowTopic(D2HTopic topic)
		{
			return topic.Order > -1 && topic.IsGlossary;
		}
		#endregion
	}
}
