using System;
using System.Collections.Generic;
using System.Xml;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// The editor's hyperlink dialog: address, text, title and target of the link at the selection,
	/// or of a new link made of the selected text.
	/// </summary>
	public class HyperlinkEditorForm : XHTMLItemEditorForm
	{
		private readonly System.Windows.Forms.TextBox _txtText;
		private readonly System.Windows.Forms.TextBox _txtAddress;

		public HyperlinkEditorForm() : base("Hyperlink", "a")
		{
			_txtText = AddText("Text:", null);
			_txtAddress = AddText("Address:", "href");
			AddText("Title:", "title");
			AddChoice("Target:", "target", new string[] { "", "_blank", "_parent", "_self", "_top" },
				new string[] { Resources.sHyperlinkTargetDefault, Resources.sHyperlinkTargetNewWindow, Resources.sHyperlinkTargetParentFrame, Resources.sHyperlinkTargetSameFrame, Resources.sHyperlinkTargetWholePage });
		}

		protected override void LoadItem(XmlElement item)
		{
			_txtText.Text = item != null ? item.InnerText : (Editor != null ? Editor.Selection.Text : string.Empty);
		}

		protected override bool ValidateItem()
		{
			return _txtAddress.Text.Trim().Length > 0;
		}

		protected override XmlElement CreateItem(string selectedText)
		{
			return NewElement("a");
		}

		protected override void SaveItem(XmlElement item)
		{
			// the text replaces the link's content only when it was changed
			string text = _txtText.Text.Length > 0 ? _txtText.Text : GetValue("href");
			if (item.InnerText != text)
				item.InnerText = text;
		}
	}
}
