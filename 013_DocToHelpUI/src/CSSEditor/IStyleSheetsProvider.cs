/*
 * Manages the editor's style sheets: add by path or object, remove, reload, a default sheet, a
 * read-only flag, and name and duplicate checks.
 */
using CSSEditor.CSSModel;

namespace CSSEditor
{
	internal interface IStyleSheetsProvider
	{
		StyleSheet AddStyleSheet(string path);

		StyleSheet AddStyleSheet(StyleSheet styleSheet);

		void RemoveStyleSheet(StyleSheet styleSheet);

		StyleSheet[] GetStyleSheets();

		bool CanRemove(StyleSheet styleSheet);

		void ReloadStyleSheets();

		bool CheckStyleName(string displayString);

		bool ReadOnly { get; }

		StyleSheet DefaultStyleSheet { get; set; }

		bool IsStyleRuleDuplicated(StyleRule styleRule);
	}
}
