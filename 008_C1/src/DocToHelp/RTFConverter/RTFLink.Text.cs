using Word = Microsoft.Office.Interop.Word;

namespace C1.DocToHelp.RTFConverter
{
	internal partial class RTFLink
	{
		/// <summary>
		/// Turns the link into D2HML: the visible text takes the link style, and the hidden target
		/// becomes the link's property (tag, group or keyword, with its window).
		/// </summary>
		private void ConvertToText(string property, object style)
		{
			string text = property + _link;
			if (_window != string.Empty)
			{
				text += CHMConverter.Const.PIMWindowProperty + _window;
			}

			_text.Font.Underline = Word.WdUnderline.wdUnderlineNone;
			if (!_appearance)
			{
				_text.Font.Reset();
			}
			_text.Style = style;

			_target.Text = text;
			_target.Style = style;
			_target.Font.Hidden = 1;
		}
	}
}
