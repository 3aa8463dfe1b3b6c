using System;
using System.Collections.Generic;
using System.Xml;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// The editor's table column dialog: width and alignment, read from the cell at the selection
	/// and written to every cell of its column (the cell at the same place in each row).
	/// </summary>
	public class ColumnEditorForm : XHTMLItemEditorForm
	{
		public ColumnEditorForm() : base("Column Properties", "td", "th")
		{
			AddText("Width:", "width");
			AddHorizontalAlignment("align");
			AddVerticalAlignment("valign");
		}

		protected override IEnumerable<XmlElement> GetTargets(XmlElement item)
		{
			List<XmlElement> cells = new List<XmlElement>();
			XmlElement table = item.ParentNode != null ? item.ParentNode.ParentNode as XmlElement : null;
			if (table != null && table.LocalName != "table")
				table = table.ParentNode as XmlElement;
			if (table == null)
				return new XmlElement[] { item };
			int index = CellIndex(item);
			foreach (XmlNode row in table.SelectNodes("*[local-name()='tr'] | */*[local-name()='tr']"))
			{
				int i = 0;
				foreach (XmlNode cell in row.ChildNodes)
					if (cell is XmlElement && (cell.LocalName == "td" || cell.LocalName == "th") && i++ == index)
						cells.Add((XmlElement)cell);
			}
			return cells;
		}

		private static int CellIndex(XmlElement cell)
		{
			int index = 0;
			for (XmlNode n = cell.PreviousSibling; n != null; n = n.PreviousSibling)
				if (n is XmlElement && (n.LocalName == "td" || n.LocalName == "th"))
					index++;
			return index;
		}
	}
}
