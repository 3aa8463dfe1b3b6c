/*
 * Read-only view of a CSS counter: its identifier, list style and separator.
 */
namespace CSSEditor.CSSModel.DOM
{
	public interface ICounter
	{
		string Identifier
		{
			get;
		}

		string ListStyle
		{
			get;
		}

		string Separator
		{
			get;
		}
	}
}
