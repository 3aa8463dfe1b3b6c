using System;
using System.Collections.Generic;
using System.Xml;
using C1.Win.C1Editor;
using C1.Win.C1Editor.Internal;

namespace DocToHelpUI
{
	/// <summary>
	/// Facts about the table that holds a selection: whether the selection covers the whole table
	/// (from its first text to its last) and whether the table has a caption.
	/// </summary>
	public class XHTMLTableHelper
	{
		private readonly XmlElement _table;
		private readonly Selection _selection;

		public XHTMLTableHelper(Selection selection)
		{
			_selection = selection;
			_table = XmlNodeHelper.GetParentWithName(selection.Start.Node, new List<string> { "table" }) as XmlElement;
		}

		public bool WholeTableSelected
		{
			get
			{
				if (_table == null || _selection.IsEmpty)
					return false;
				XmlNodeList texts = _table.SelectNodes(".//text()[normalize-space(.) != '']");
				if (texts.Count == 0)
					return false;
				XmlNode first = texts[0], last = texts[texts.Count - 1];
				C1TextPointer start = _selection.Start, end = _selection.End;
				return (start.Node == first && start.Offset <= first.Value.Length - first.Value.TrimStart().Length) &&
					(end.Node == last && end.Offset >= last.Value.TrimEnd().Length ||
					 XmlNodeHelper.GetParentWithName(end.Node, new List<string> { "table" }) != _table);
			}
		}

		public bool HasCaption
		{
			get { return _table != null && _table.SelectSingleNode("*[local-name()='caption']") != null; }
		}
	}
}
