/*
 * Returns the opened document's text with every CR LF pair removed and ends trimmed, or an empty
 * string when nothing is open or reading fails.
 */
namespace C1.D2H.Gui.Themes
{
	internal class MessageDocumentEditor : DocumentEditor
	{
		public override string GetHtmlSource()
		{
			string strResult = string.Empty;
            if (_nDocType != IncludeFileType.Unknown && _htmlDoc != null)
                try
                {
			        strResult = _htmlDoc.ReadToEnd();
			        strResult = strResult.Replace("\r\n","").Trim();
                }
                catch { }

			return strResult;
		}
	}
}
