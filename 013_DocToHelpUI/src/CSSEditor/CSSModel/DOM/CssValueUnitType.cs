/*
 * Tells how a CSS value is held: inherited, primitive, list or custom.
 */
namespace CSSEditor.CSSModel.DOM
{
	public enum CssValueUnitType
	{
		Inherit = 0,
		PrimitiveValue = 1,
		ValueList = 2,
		Custom = 3,
	}
}
