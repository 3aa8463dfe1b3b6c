using System;
using System.Collections.Generic;
using System.Xml;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// The editor's table row dialog: the alignment of the row at the selection.
	/// </summary>
	public class RowEditorForm : XHTMLItemEditorForm
	{
		public RowEditorForm() : base("Row Properties", "tr")
		{
			AddHorizontalAlignment("align");
			AddVerticalAlignment("valign");
		}
	}
}
