using System;
using System.Collections.Generic;
using System.Xml;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// The editor's Flash movie dialog: the movie file and size of the object at the selection, or of
	/// a new object; the movie parameter follows the object's data.
	/// </summary>
	public class FlashMovieEditorForm : XHTMLItemEditorForm
	{
		private const string FlashType = "application/x-shockwave-flash";
		private readonly System.Windows.Forms.TextBox _txtMovie;

		public FlashMovieEditorForm() : base("Flash Movie", "object")
		{
			_txtMovie = AddFile("Movie:", "data", Resources.sFilterFlashMovie);
			AddText("Width:", "width");
			AddText("Height:", "height");
		}

		protected override bool ValidateItem()
		{
			return _txtMovie.Text.Trim().Length > 0;
		}

		protected override XmlElement CreateItem(string selectedText)
		{
			XmlElement movie = NewElement("object");
			movie.SetAttribute("type", FlashType);
			return movie;
		}

		protected override void SaveItem(XmlElement item)
		{
			XmlElement param = null;
			foreach (XmlNode n in item.ChildNodes)
				if (n is XmlElement && n.LocalName == "param" && ((XmlElement)n).GetAttribute("name") == "movie")
					param = (XmlElement)n;
			if (param == null)
			{
				param = NewElement("param");
				param.SetAttribute("name", "movie");
				item.PrependChild(param);
			}
			param.SetAttribute("value", item.GetAttribute("data"));
		}
	}
}
