/*
 * Style sheet kinds as single bits: Source 1, Target 2, so both together make 3.
 */
namespace CSSEditor.CSSModel
{
	public enum StyleSheetTypes
	{
		None = 0,
		Source = 1 << 0,
		Target = 1 << 1
	};
}
