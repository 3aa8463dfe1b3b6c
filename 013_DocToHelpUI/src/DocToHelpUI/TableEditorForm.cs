using System;
using System.Collections.Generic;
using System.Xml;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// The editor's table dialog: width, border, spacing, alignment and summary of the table at the
	/// selection (new tables are inserted by the editor itself).
	/// </summary>
	public class TableEditorForm : XHTMLItemEditorForm
	{
		public TableEditorForm() : base("Table Properties", "table")
		{
			AddText("Width:", "width");
			AddText("Border:", "border");
			AddText("Cell padding:", "cellpadding");
			AddText("Cell spacing:", "cellspacing");
			AddHorizontalAlignment("align");
			AddText("Summary:", "summary");
		}
	}
}
