/*
 * A color as three primitive values: red, green and blue.
 */
namespace CSSEditor.CSSModel.DOM
{
	public interface IRGBColor
	{
		ICssPrimitiveValue Red
		{
			get;
		}

		ICssPrimitiveValue Green
		{
			get;
		}

		ICssPrimitiveValue Blue
		{
			get;
		}
	}
}
