/*
 * Numbers CSS rule kinds, from UnknownRule at 0 to PageRule at 6.
 */
namespace CSSEditor.CSSModel.DOM
{
	public enum CssRuleTypes
	{
		UnknownRule = 0,
		StyleRule = 1,
		CharsetRule = 2,
		ImportRule = 3,
		MediaRule = 4,
		FontFaceRule = 5,
		PageRule = 6,
	}
}
