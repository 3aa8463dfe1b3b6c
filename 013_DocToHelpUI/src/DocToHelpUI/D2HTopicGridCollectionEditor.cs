using System;

namespace DocToHelpUI
{
	/// <summary>
	/// A tree of checkable items edited for the topics selected in a grid (their keywords or
	/// groups) or for a condition: SetCheckedItems checks the items the selection holds, Save
	/// writes the author's checks back.
	/// </summary>
	internal abstract class D2HTopicGridCollectionEditor : ThreeStateTreeView
	{
		protected D2HTopicGridCollectionEditor()
		{
		}

		/// <summary>
		/// Checks the items as the edited objects hold them.
		/// </summary>
		public abstract void SetCheckedItems();

		/// <summary>
		/// Writes the checks back; a tree that is only read by its owner saves nothing.
		/// </summary>
		public virtual void Save()
		{
		}
	}
}
