using System;
using System.Collections.Generic;
using System.Xml;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// The editor's bookmark dialog: the name of the named anchor at the selection, or of a new one
	/// around the selected text. A name must be a valid XML name and unique in the document.
	/// </summary>
	public class BookmarkEditorForm : XHTMLItemEditorForm
	{
		private readonly System.Windows.Forms.TextBox _txtName;

		public BookmarkEditorForm() : base("Bookmark", "a")
		{
			_txtName = AddText("Bookmark name:", "name");
		}

		protected override bool ValidateItem()
		{
			string name = _txtName.Text.Trim();
			string message = null;
			try
			{
				XmlConvert.VerifyName(name);
			}
			catch (XmlException)
			{
				message = Resources.sInvalidBookmarkName;
			}
			catch (ArgumentNullException)
			{
				message = Resources.sInvalidBookmarkName;
			}
			if (message == null && Editor != null)
				foreach (XmlElement a in Editor.Document.GetElementsByTagName("a", Editor.Document.DocumentElement.NamespaceURI))
					if (a != Item && a.GetAttribute("name") == name)
						message = Resources.sBookmarkExists;
			if (message != null)
				System.Windows.Forms.MessageBox.Show(this, message, Resources.sApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			return message == null;
		}

		protected override XmlElement CreateItem(string selectedText)
		{
			XmlElement a = NewElement("a");
			a.InnerText = selectedText;
			return a;
		}
	}
}
