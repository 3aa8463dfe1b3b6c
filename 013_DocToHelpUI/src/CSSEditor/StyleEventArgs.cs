using System;
using CSSEditor.CSSModel;

namespace CSSEditor
{
	/// <summary>
	/// Tells which style sheet was saved (StyleSheetManager.StyleSheetSaved) or added.
	/// </summary>
	public class StyleSheetSavedEventArgs : EventArgs
	{
		private readonly StyleSheet _styleSheet;

		public StyleSheetSavedEventArgs(StyleSheet styleSheet)
		{
			_styleSheet = styleSheet;
		}

		public StyleSheet StyleSheet
		{
			get { return _styleSheet; }
		}
	}

	/// <summary>
	/// Tells which style rule was saved, created or applied; an apply without a rule can ask to clear
	/// the formatting instead.
	/// </summary>
	public class StyleSavedEventArgs : EventArgs
	{
		private readonly StyleRule _styleRule;

		public StyleSavedEventArgs(StyleRule styleRule)
		{
			_styleRule = styleRule;
		}

		public StyleRule StyleRule
		{
			get { return _styleRule; }
		}

		public bool ClearFormatting { get; set; }
	}
}
