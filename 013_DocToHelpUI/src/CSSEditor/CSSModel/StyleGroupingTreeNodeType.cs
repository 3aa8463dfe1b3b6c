/*
 * Tells whether a grouping tree node is a single rule or a group.
 */
namespace CSSEditor.CSSModel
{
	public enum StyleGroupingTreeNodeType
	{
		StyleRule,
		StyleGroup
	};
}
