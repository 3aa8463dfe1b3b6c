using System;
using System.Collections.Generic;
using System.Xml;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// The editor's table cell dialog: size, alignment and spans of the cell at the selection.
	/// </summary>
	public class CellEditorForm : XHTMLItemEditorForm
	{
		public CellEditorForm() : base("Cell Properties", "td", "th")
		{
			AddText("Width:", "width");
			AddText("Height:", "height");
			AddHorizontalAlignment("align");
			AddVerticalAlignment("valign");
			AddText("Columns spanned:", "colspan");
			AddText("Rows spanned:", "rowspan");
		}
	}
}
