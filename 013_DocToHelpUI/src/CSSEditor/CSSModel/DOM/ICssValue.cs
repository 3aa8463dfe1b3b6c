/*
 * Any CSS value: its text and how it is held.
 */
namespace CSSEditor.CSSModel.DOM
{
	public interface ICssValue
	{
		string CssText
		{
			get;
			set;
		}

		CssValueUnitType CssValueType
		{
			get;
		}
	}
}
