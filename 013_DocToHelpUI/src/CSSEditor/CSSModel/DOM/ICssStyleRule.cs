/*
 * A CSS rule that adds a selector, its declarations and a parent style rule.
 */
namespace CSSEditor.CSSModel.DOM
{
	public interface ICssStyleRule : ICssRule
	{
		string SelectorText
		{
			get;
			set;
		}

		ICssStyleDeclaration Style
		{
			get;
		}

		ICssStyleRule ParentStyleRule
		{
			get;
		}
	}
}
