using System;
using System.Collections.Generic;
using System.Xml;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// The editor's image dialog: source, alternate text, size and border of the image at the
	/// selection, or of a new image put in place of the selection.
	/// </summary>
	public class ImageEditorForm : XHTMLItemEditorForm
	{
		private readonly System.Windows.Forms.TextBox _txtSource;

		public ImageEditorForm() : base(Resources.sFormatPicture, "img")
		{
			_txtSource = AddFile("Picture:", "src", Resources.sFilterImage);
			AddText("Alternate text:", "alt");
			AddText("Width:", "width");
			AddText("Height:", "height");
			AddText("Border:", "border");
			AddHorizontalAlignment("align");
		}

		protected override bool ValidateItem()
		{
			return _txtSource.Text.Trim().Length > 0;
		}

		protected override XmlElement CreateItem(string selectedText)
		{
			return NewElement("img");
		}

		protected override void SaveItem(XmlElement item)
		{
			// XHTML requires the alternate text
			if (!item.HasAttribute("alt"))
				item.SetAttribute("alt", string.Empty);
		}
	}
}
