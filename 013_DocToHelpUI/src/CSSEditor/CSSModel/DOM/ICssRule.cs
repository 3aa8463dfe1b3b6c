/*
 * A style-sheet rule: its kind, editable text and owning sheet.
 */
namespace CSSEditor.CSSModel.DOM
{
	public interface ICssRule
	{
		CssRuleTypes Type
		{
			get;
		}

		string CssText
		{
			get;
			set;
		}

		ICssStyleSheet ParentStyleSheet
		{
			get;
		}
	}
}
