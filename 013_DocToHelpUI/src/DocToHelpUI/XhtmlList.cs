using System;
using System.Collections.Generic;
using System.Xml;
using C1.Win.C1Editor;
using CSSEditor.CSSModel;
using C1.Win.C1Editor.Internal;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// Encapsulates proccessing of XML representing xHTML lists.
	/// </summary>
	class XhtmlList
	{
		#region Consts
		private const string _orderedListTag = "ol";
		private const string _unorderedListTag = "ul";
		#endregion

		#region Members
		private XHTMLEditor _editor;
		private C1TextRange _selection;
		private ListInfo _listInfo;
		private Pointer _start;
		private Pointer _end;
		private bool? _listEnabled;
		private bool? _indentEnabled;
		private bool? _isOrderedListApplied;
		private bool? _isUnorderedListApplied;
		#endregion

		#region Nested classes
		/// <summary>
		/// Gets and stores information about xHTML list (<ol> or <ul> node).
		/// </summary>
		private class ListInfo
		{
			#region Members
			private XmlNode _node;
			private ListItemInfo _firstChild;
			private ListItemInfo _lastChild;
			private ListItemInfo _parent;
			#endregion

			#region Object model
			/// <summary>
			/// Gets the list node.
			/// </summary>
			public XmlNode Node
			{
				get { return _node; }
			}
			
			/// <summary>
			/// Gets the first node (<li> node) in the list.
			/// </summary>
			public ListItemInfo FirstChild
			{
				get { return _firstChild; }
			}
			
			/// <summary>
			/// Gets the last node (<li> node) in the list.
			/// </summary>
			public ListItemInfo LastChild
			{
				get { return _lastChild; }
			}
			
			/// <summary>
			/// Gets the parent node (<li> node) of the list.
			/// </summary>
			public ListItemInfo Parent
			{
				get { return _parent; }
			}

			/// <summary>
			/// Gets whether the list contains selected items.
			/// </summary>
			public bool HasSelectedChildren
			{
				get 
				{ 
					for (ListItemInfo item = _firstChild; item != null; item = item.NextSibling)
					{
						if (item.Selected)
							return true;
						
						if (item.NestedList != null)
						{
							if (item.NestedList.HasSelectedChildren)
								return true;
						}
					}

					return false; 
				}
			}
			#endregion

			#region Ctor
			public ListInfo(XmlNode node, ListItemInfo parent)
			{
				_node = node;
				_parent = parent;
				_firstChild = null;
				_lastChild = null;
				Parse();
			}
			#endregion

			#region Helpers
			/// <summary>
			/// Builds information about the list.
			/// </summary>
			private void Parse()
			{
				XmlNode child = _node.FirstChild;
				ListItemInfo prev = null;
				while (child != null)
				{
					ListItemInfo info = new ListItemInfo(child, prev);
					if (_firstChild == null)
						_firstChild = info;

					child = child.NextSibling;
					prev = info;
				}

				_lastChild = prev;
			}
			#endregion
		}

		/// <summary>
		/// Gets and stores information about xHTML list item (<li> node).
		/// </summary>
		private class ListItemInfo
		{
			#region Members
			private XmlNode _node;
			private bool _selected;
			private ListItemInfo _nextSibling;
			private ListItemInfo _prevSibling;
			private ListInfo _nestedList;
			#endregion

			#region Object model
			/// <summary>
			/// Gets the list item node.
			/// </summary>
			public XmlNode Node
			{
				get { return _node; }
			}
			
			/// <summary>
			/// Gets or sets whether the item is selected.
			/// </summary>
			public bool Selected
			{
				get { return _selected; }
				set { _selected = value; }
			}

			/// <summary>
			/// Gets the next sibling list item.
			/// </summary>
			public ListItemInfo NextSibling
			{
				get { return _nextSibling; }
			}

			/// <summary>
			/// Gets the previous sibling list item.
			/// </summary>
			public ListItemInfo PrevSibling
			{
				get { return _prevSibling; }
			}
			
			/// <summary>
			/// Gets the nested list.
			/// </summary>
			public ListInfo NestedList
			{
				get { return _nestedList; }
			}
			#endregion

			#region Ctor
			public ListItemInfo(XmlNode node, ListItemInfo prevSibling)
			{
				_node = node;
				_prevSibling = prevSibling;
				if (_prevSibling != null)
					_prevSibling._nextSibling = this;

				Parse();
			}
			#endregion

			#region Helpers
			/// <summary>
			/// Builds information about the list item.
			/// </summary>
			private void Parse()
			{
				foreach (XmlNode child in _node.ChildNodes)
				{
					if (IsList(child))
					{
						_nestedList = new ListInfo(child, this);
						break;
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Stores information about list containing pointer.
		/// </summary>
		private class Pointer
		{
			#region Members
			private XmlNode _node;
			private XmlNode _paragraph;
			private XmlNode _listItem;
			#endregion

			#region Object model
			/// <summary>
			/// Gets the node that is under the pointer.
			/// </summary>
			public XmlNode Node
			{
				get { return _node; }
			}
			
			/// <summary>
			/// Gets the pargraph that contains the pointed node.
			/// </summary>
			public XmlNode Paragraph
			{
				get { return _paragraph; }
			}
			
			/// <summary>
			/// Gets the list item that contains the pointed node.
			/// </summary>
			public XmlNode ListItem
			{
				get { return _listItem; }
			}
			#endregion

			#region Ctor
			public Pointer(XmlNode node, C1Editor editor)
			{
				_node = node;
				while (node != null)
				{
					if (editor.IsParagraphElement(node.Name))
						_paragraph = node;
					if (IsListItem(node))
					{
						_listItem = node;
						break;
					}

					node = node.ParentNode;
				}
			}
			#endregion
		}
		#endregion

		#region Object model
		/// <summary>
		/// Gets whether selection is in xHTML lists.
		/// </summary>
		public bool IsSelectionInsideList
		{
			get { return _listInfo != null; }
		}

		/// <summary>
		/// Gets whether lists commands are enabled.
		/// </summary>
		public bool ListEnabled
		{
			get
			{
				if (!_listEnabled.HasValue)
					_listEnabled = GetListEnabled();
				
				return (bool)_listEnabled;
			}
		}
		
		/// <summary>
		/// Gets whether IncreaseSelectedItemsLevel command is enabled.
		/// </summary>
		public bool IncreaseIndentEnabled
		{
			get 
			{ 
				if (!_indentEnabled.HasValue)
					_indentEnabled = GetIndentEnabled();

				bool enabled = (bool)_indentEnabled;
				if (enabled && _listInfo != null)
					enabled &= (_start.ListItem != null && _start.ListItem.PreviousSibling != null); 
				return enabled;
			}
		}

		/// <summary>
		/// Gets whether DecreaseSelectedItemsLevel command is enabled.
		/// </summary>
		public bool DecreaseIndentEnabled
		{
			get
			{
				if (!_indentEnabled.HasValue)
					_indentEnabled = GetIndentEnabled();

				bool enabled = (bool)_indentEnabled;
				if (enabled && _listInfo != null)
				{
					// Outdenting needs the item's list to sit inside another list item; an item of
					// a top-level list has nowhere to move.
					XmlNode parentItem = (_start.ListItem != null) ? _start.ListItem.ParentNode : null;
					enabled &= (parentItem != null) ? IsListItem(parentItem.ParentNode) : false; 
				}
				return enabled;
			}
		}

		/// <summary>
		/// Gets or sets whether selected items of list are numbered.
		/// </summary>
		/// <remarks>If selection isn't inside any list, regular <ol> list would be applied.</remarks>
		public bool OrderedList
		{
			get
			{
				if (!_isOrderedListApplied.HasValue)
					_isOrderedListApplied = GetOrderedListApplied();

				return (bool)_isOrderedListApplied;
			}
			set
			{
				if (ListEnabled)
				{
					if (_listInfo == null)
					{
						if (value)
						{
							_editor.CallListCommand(_orderedListTag, value);
							return;
						}
					}
					CallListCommand(value, true, null);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether selected items of list are unnumbered.
		/// </summary>
		/// <remarks>If selection isn't inside any list, regular <ul> list would be applied.</remarks>
		public bool UnorderedList
		{
			get
			{
				if (!_isUnorderedListApplied.HasValue)
					_isUnorderedListApplied = GetUnorderedListApplied();
				
				return (bool)_isUnorderedListApplied;
			}
			set
			{
				if (ListEnabled)
				{
					if (_listInfo == null)
					{
						if (value)
						{
							_editor.CallListCommand(_unorderedListTag, value);
							return;
						}
					}
					CallListCommand(value, false, null);
				}
			}
		}

		/// <summary>
		/// Applies selected list style to selected text or to item under the cursor.
		/// If selection is in a list, list style would be applied to selected items only.
		/// </summary>
		/// <remarks>Used only for GeneratedDocumentation list styles.</remarks>
		/// <param name="styleRule">List style.</param>
		public void ApplyListStyle(StyleRule styleRule)
		{
			if (ListEnabled && styleRule.StyleType == CSSEditor.CSSModel.StyleType.List)
			{
				if (_listInfo == null)
					_editor.ApplyStyleImp(styleRule);
				else
				{
					string selector, selectorAttribute;
					CssParseHelper.ParseStyleRuleSelector(styleRule.SelectorText, out selector, out selectorAttribute);
					string listStyle = (styleRule.Style != null) ? styleRule.Style.GetPropertyValue("list-style-type") : null;
					// "orderedList" is true for bullet-like or missing list-style-type values, so
					// it is negated when passed on: such styles produce a ul, any other value
					// (e.g. "decimal") produces an ol.
					bool orderedList = String.IsNullOrEmpty(listStyle) || 
						String.Equals(listStyle, "disc", StringComparison.OrdinalIgnoreCase) ||
						String.Equals(listStyle, "circle", StringComparison.OrdinalIgnoreCase) ||
						String.Equals(listStyle, "square", StringComparison.OrdinalIgnoreCase) ||
						String.Equals(listStyle, "none", StringComparison.OrdinalIgnoreCase);
					CallListCommand(true, !orderedList, selectorAttribute);
				}
			}
		}

		/// <summary>
		/// Removes list style from selected items of the list.
		/// </summary>
		/// <remarks>Used only for GeneratedDocumentation list styles.</remarks>
		public void RemoveListStyle()
		{
			if (ListEnabled && _listInfo != null)
			{
				XmlNode node = _start.ListItem;
				// Items with different parents mean the selection ends inside a nested list, so
				// only the start item is processed.
				bool singleItemSelected = (node.ParentNode != _end.ListItem.ParentNode);
				while (node != null)
				{
					node.Attributes.RemoveNamedItem("class");
					if (singleItemSelected)
						break;
					else if (node == _end.ListItem)
						break;
					node = node.NextSibling;
				}
			}
		}

		/// <summary>
		/// Increases level of selected list items (items become children of previous item of the lists).
		/// </summary>
		public void IncreaseSelectedItemsLevel()
		{
			if (!IsSelectionInsideList)
				return;

			// Both the nested restructuring and the move happen inside one transaction so the
			// whole indent is a single undo step; any exception rolls back every partial DOM
			// change.
			_editor.Editor.BeginTransaction(Resources.sTransactionApplyFormatting);
			try
			{
				IncreaseSelectedItemsLevel(_listInfo);
				_editor.Editor.CommitTransaction();
			}
			catch
			{
				_editor.Editor.RollbackTransaction();
			}
		}

		/// <summary>
		/// Decreases level of selected list items (items become siblings of their parents).
		/// </summary>
		public void DecreaseSelectedItemsLevel()
		{
			if (!IsSelectionInsideList)
				return;

			_editor.Editor.BeginTransaction(Resources.sTransactionApplyFormatting);
			try
			{
				DecreaseSelectedItemsLevel(_listInfo);
				_editor.Editor.CommitTransaction();
			}
			catch
			{
				_editor.Editor.RollbackTransaction();
			}
		}
		#endregion

		#region Ctor
		public XhtmlList(XHTMLEditor editor, C1TextRange selection)
		{
			_editor = editor;
			_selection = selection;
			_listInfo = null;

			// Only a single-range selection is analysed; with more ranges _listInfo stays null and
			// the selection is treated as outside any list.
			if (selection.Count == 1)
				Parse(selection);
		}
		#endregion

		/// <summary>
		/// Analyzes selected range and builds xHTML list structure.
		/// </summary>
		/// <param name="selection">Selection start and end.</param>
		private void Parse(C1TextRange selection)
		{
			_start = new Pointer(selection.Start.Node, _editor.Editor);
			_end = new Pointer(selection.End.Node, _editor.Editor);

			// either list item, or common parent
			XmlNode list = null;

			if (_start.ListItem != null && _end.ListItem != null)
			{
				if (_start.ListItem == _end.ListItem)
					list = _start.ListItem.ParentNode;
				else
				{
					list = XmlNodeHelper.GetCommonParent(_start.ListItem, _end.ListItem);
					if (list == _start.ListItem || list == _end.ListItem)
						list = list.ParentNode;
				}
			}

			if (IsList(list))
			{
				_listInfo = new ListInfo(list, null);
				List<ListItemInfo> items = new List<ListItemInfo>();
				BuildListItems(_listInfo, items);

				// Items are walked in document order (pre-order through nested lists), so every
				// item from the start item through the end item is marked, including items of
				// nested lists in between; items before the start stay unselected.
				bool start_reached = false;
				foreach (ListItemInfo item in items)
				{
					start_reached |= (item.Node == _start.ListItem);
					item.Selected = start_reached;
					if (item.Node == _end.ListItem)
						break;
				}
			}
		}

		#region Helpers
		/// <summary>
		/// Checks whether passed node is list node - <ol> or <ul> node.
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		private static bool IsList(XmlNode node)
		{
			return (node != null && (String.Compare(node.Name, _orderedListTag, true) == 0 ||
				String.Compare(node.Name, _unorderedListTag, true) == 0));
		}

		/// <summary>
		/// Checks whether passed node is list item node - <li> node.
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		private static bool IsListItem(XmlNode node)
		{
			return (node != null && String.Compare(node.Name, "li", true) == 0);
		}

		/// <summary>
		/// Gets the closest list item (<li> node) above the node
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		private XmlNode GetParentListItem(XmlNode node)
		{
			XmlNode item = node;
			while (item != null)
			{
				if (IsListItem(item))
					break;
				item = item.ParentNode;
			}

			return item;
		}

		/// <summary>
		/// Gets the first selected item of the list.
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		private ListItemInfo GetFirstSelected(ListInfo list)
		{
			for (ListItemInfo child = list.FirstChild; child != null; child = child.NextSibling)
			{
				if (child.Selected)
					return child;
			}

			return null;
		}

		/// <summary>
		/// Enumerates items of the list.
		/// </summary>
		/// <param name="list"></param>
		/// <param name="items"></param>
		private void BuildListItems(ListInfo list, List<ListItemInfo> items)
		{
			for (ListItemInfo child = list.FirstChild; child != null; child = child.NextSibling)
			{
				items.Add(child);
				if (child.NestedList != null)
					BuildListItems(child.NestedList, items);
			}
		}
		
		/// <summary>
		/// Creates nested list if it doesn't exist yet or returns existing one.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private XmlNode GetListForAdding(ListItemInfo item)
		{
			XmlNode nestedList = null;
			// An existing nested list is reused only when it is the item's last child; otherwise a
			// new list of the same tag as the outer list is appended, so moved items always land
			// after the item's own content.
			if (item.NestedList != null && item.Node.LastChild == item.NestedList.Node)
				nestedList = item.NestedList.Node;
			else
			{
				XmlDocument doc = _listInfo.Node.OwnerDocument;
				nestedList = doc.CreateElement(_listInfo.Node.Name, doc.DocumentElement.NamespaceURI);
				item.Node.AppendChild(nestedList);
			}

			return nestedList;
		}

		/// <summary>
		/// Gets the last nested list that includes last selected item.
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		private ListInfo GetListEndingWithSelectedItem(ListInfo list)
		{
			ListInfo ending_list = null;

			if (list != null && list.HasSelectedChildren)
			{
				ending_list = list;
				while (ending_list != null)
				{
					// Descends through the last items' nested lists until it reaches a list whose
					// last item is selected, or a last item with no nested list; returns null when
					// nothing in the list is selected.
					if (ending_list.LastChild.Selected)
						break;

					if (ending_list.LastChild.NestedList == null)
						break;

					ending_list = ending_list.LastChild.NestedList;
				}
			}

			return ending_list;
		}

		/// <summary>
		/// Changes level of nested list that is child of selected item.
		/// Non-selected children of the nested list become children 
		/// of parent of the selected item.
		/// </summary>
		/// <param name="item"></param>
		private void KeepNonselectedChildItemsLevelDuringIncreasing(ListItemInfo item)
		{
			// Non-selected children are appended to the item's own list, so they keep their visual
			// level after the item moves one level deeper.
			XmlNode item_parent = item.Node.ParentNode;
			ListItemInfo child = item.NestedList.FirstChild;
			ListItemInfo selected_child = null;
			while (child != null)
			{
				if (child.Selected)
					selected_child = child;
				else
					item_parent.AppendChild(child.Node);

				child = child.NextSibling;
			}

			// Only the last selected child can still own nested children that need the same
			// treatment, so recursion follows it alone.
			if (selected_child != null && selected_child.NestedList != null)
				KeepNonselectedChildItemsLevelDuringIncreasing(selected_child);

			ListInfo nested_list = item.NestedList;
			// A nested list emptied by the moves is removed so no empty ol/ul remains in the
			// document.
			if (!nested_list.Node.HasChildNodes)
				nested_list.Node.ParentNode.RemoveChild(nested_list.Node);
		}

		/// <summary>
		/// Increases level of selected items (items become children of previous items).
		/// </summary>
		/// <param name="list"></param>
		private void IncreaseSelectedItemsLevel(ListInfo list)
		{
			if (list == null)
				return;

			ListItemInfo item = GetFirstSelected(list);
			if (item != null && item.PrevSibling != null)
			{
				ListItemInfo prev = item.PrevSibling;

				XmlNode next = GetListForAdding(prev);
				// Selected items already inside the previous item's nested list are indented
				// first, before the current items are appended after them.
				ListInfo ending_list = GetListEndingWithSelectedItem(prev.NestedList);
				if (ending_list != null)
					IncreaseSelectedItemsLevel(ending_list);

				ListItemInfo cur = item;
				ListItemInfo last_selected = null;
				while (cur != null)
				{
					if (!cur.Selected)
						break;

					// AppendChild moves the node out of its old list; NextSibling still comes from
					// the parsed snapshot, so the walk is unaffected by the move.
					next.AppendChild(cur.Node);
					last_selected = cur;
					cur = cur.NextSibling;
				}

				if (last_selected != null && last_selected.NestedList != null)
					KeepNonselectedChildItemsLevelDuringIncreasing(last_selected);
			}
		}

		/// <summary>
		/// Changes level of nested list that is child of previous (not selected) item start
		/// from selected item to the end of the nested list.
		/// This chain of items become children of parent of the last selected item.
		/// </summary>
		/// <param name="list"></param>
		private void KeepNonselectedChildItemsLevelDuringDecreasing(ListInfo list)
		{
			if (list == null)
				return;

			// Items after the last selected one are moved under it as a nested list, so they stay
			// below it and keep their depth once it moves out.
			ListItemInfo last_selected_item = list.LastChild;
			while (last_selected_item != null && !last_selected_item.Selected)
				last_selected_item = last_selected_item.PrevSibling;

			if (last_selected_item != null && last_selected_item.NextSibling != null)
			{
				XmlNode next = GetListForAdding(last_selected_item);
				for (ListItemInfo item = last_selected_item.NextSibling; item != null; item = item.NextSibling)
					next.AppendChild(item.Node);
			}

			if (last_selected_item != null && last_selected_item.NestedList != null)
				KeepNonselectedChildItemsLevelDuringDecreasing(last_selected_item.NestedList);
		}

		/// <summary>
		/// Decreases level of selected items (items become children of their grand parents).
		/// </summary>
		/// <param name="list"></param>
		private void DecreaseSelectedItemsLevel(ListInfo list)
		{
			if (list == null)
				return;

			XmlNode parentItem = list.Node.ParentNode;
			if (IsListItem(parentItem))
			{
				ListItemInfo item = GetFirstSelected(list);
				if (item != null && item.PrevSibling != null)
				{
					ListInfo ending_list = GetListEndingWithSelectedItem(item.PrevSibling.NestedList);
					if (ending_list != null)
						DecreaseSelectedItemsLevel(ending_list);
				}

				XmlNode prev = parentItem;
				ListItemInfo cur = item;
				while (cur != null)
				{
					if (!cur.Selected)
						break;

					// Each selected item is inserted after the parent item and then after the
					// previously moved one, which keeps the original order.
					parentItem.ParentNode.InsertAfter(cur.Node, prev);
					
					prev = cur.Node;
					cur = cur.NextSibling;
				}

				KeepNonselectedChildItemsLevelDuringDecreasing(list);

				// The list is removed when all its items have moved out.
				if (!list.Node.HasChildNodes)
					list.Node.ParentNode.RemoveChild(list.Node);
			}
		}
		
		/// <summary>
		/// Indicates whether list commands are enabled.
		/// </summary>
		/// <returns></returns>
		private bool GetListEnabled()
		{
			bool enabled = true;
			if (_listInfo != null)
				enabled = (AreOnlyParagraphsWithEqualLevelSelected() || AreOnlyListItemsWithEqualLevelSelected());

			return enabled;
		}

		/// <summary>
		/// Indicates whether indent commands are enabled.
		/// </summary>
		/// <returns></returns>
		private bool GetIndentEnabled()
		{
			bool enabled = true;
			if (_listInfo != null)
				enabled = AreOnlyListItemsWithEqualLevelSelected();

			return enabled;
		}

		/// <summary>
		/// Indicates whether OrderedList command is in effect.
		/// </summary>
		/// <returns></returns>
		private bool GetOrderedListApplied()
		{
			bool applied = (ListEnabled && _selection != null && _selection.IsTagApplied(_orderedListTag));
			if (applied)
				applied = (AreOnlyListItemsWithEqualLevelSelected() && 
					String.Compare(_start.ListItem.ParentNode.Name, _orderedListTag, true) == 0);
			return applied;
		}

		/// <summary>
		/// Indicates whether UnorderedList command is in effect.
		/// </summary>
		/// <returns></returns>
		private bool GetUnorderedListApplied()
		{
			bool applied = (ListEnabled && _selection != null && _selection.IsTagApplied(_unorderedListTag));
			if (applied)
				applied = (AreOnlyListItemsWithEqualLevelSelected() && 
					String.Compare(_start.ListItem.ParentNode.Name, _unorderedListTag, true) == 0);
			return applied;
		}


		/// <summary>
		/// Indicates whether only one paragraph is selected, and paragraph and list aren't mixed.
		/// </summary>
		/// <returns></returns>
		private bool AreOnlyParagraphsWithEqualLevelSelected()
		{
			// This requires the start and end to share one list item and both paragraphs to share
			// one parent; every sibling from start to end paragraph must itself be a paragraph
			// element.
			bool only_paragraphs_selected = (_start.ListItem != null && _start.ListItem == _end.ListItem && 
				_start.Paragraph != null && _end.Paragraph != null && 
				_start.Paragraph.ParentNode == _end.Paragraph.ParentNode);

			if (only_paragraphs_selected)
			{
				XmlNode cur = _start.Paragraph;
				while (cur != null && cur != _end.Paragraph)
				{
					if (!_editor.Editor.IsParagraphElement(cur.Name))
					{
						only_paragraphs_selected = false;
						break;
					}

					cur = cur.NextSibling;
				}
			}

			return only_paragraphs_selected;
		}

		/// <summary>
		/// Indicates whether there is only sinle item in the list or list item( not jus containing text)
		/// with lementn is selected.
		/// </summary>
		/// <returns></returns>
		private bool AreOnlyListItemsWithEqualLevelSelected()
		{
			XmlNode start = _start.ListItem;
			XmlNode end = _end.ListItem;

			bool itemsWithEqualLevelSelected = start != null && end != null;

			// Items at different levels still count when the end item is the last descendant along
			// a chain of last children under the start item.
			if (itemsWithEqualLevelSelected && start.ParentNode == end.ParentNode)
				itemsWithEqualLevelSelected = true;
			else if (itemsWithEqualLevelSelected && end.NextSibling == null && 
				XmlNodeHelper.AreNodesInParentChildRelationship(start, end))
			{
				XmlNode node = end.ParentNode;
				while (node != null)
				{
					if (node.NextSibling != null || !XmlNodeHelper.AreNodesInParentChildRelationship(start, node))
						break;

					node = node.ParentNode;
				}

				itemsWithEqualLevelSelected = (node == start);
			}

			if (itemsWithEqualLevelSelected)
			{
				bool start_selected = FirstItemLineSelected(_start.Paragraph, _start.ListItem);
				bool end_selected = (_start.ListItem == _end.ListItem && FirstItemLineSelected(_end.Paragraph, _end.ListItem));

				// The selection must begin at the first line of the start item and either stay in
				// that same item's first line or reach the last line of the end item.
				itemsWithEqualLevelSelected = start_selected && (end_selected ||
					 LastItemLineSelected(_end.Paragraph, _end.ListItem));
			}

			return itemsWithEqualLevelSelected;
		}
		#endregion

		/// <summary>
		/// Applies or removes list.
		/// </summary>
		/// <param name="apply">True - apply list, false - remove existing list.</param>
		/// <param name="orderedList">True - apply ordered list, false - apply unordered list.</param>
		/// <param name="listStyle">If not null applies selected list style to selected items.</param>
		private void CallListCommand(bool apply, bool orderedList, string listStyle)
		{
			C1Editor editor = _editor.Editor;
			editor.BeginTransaction(apply ? Resources.sTransactionApplyFormatting : Resources.sTransactionRemoveFormatting);
			try
			{
				if (apply)
				{
					if (AreOnlyListItemsWithEqualLevelSelected())
					{
						XmlNode parentList = _start.ListItem.ParentNode;
						// A style alone is applied in place only when the list kind already
						// matches; a kind change always rebuilds the selected items into a new
						// list.
						bool changeListType = (String.Compare(parentList.Name, 
							orderedList ? _orderedListTag : _unorderedListTag, true) != 0);
						if (!changeListType && !String.IsNullOrEmpty(listStyle))
							ApplyListStyleToSelectedItems(listStyle);
						else
							ChangeSelectedItemsListType(orderedList, listStyle);
					}
					else
						ApplyList(orderedList, listStyle);
				}
				else
					RemoveList();

				editor.CommitTransaction();
			}
			catch
			{
				editor.RollbackTransaction();
			}
		}

		/// <summary>
		/// Applies list. If selection isn't in a list creates new one, builds list - converts paragraphs to list items.
		/// </summary>
		/// <param name="orderedList">True - apply ordered list, false - apply unordered list.</param>
		/// <param name="listStyle">If not null applies selected list style to selected items.</param>
		private void ApplyList(bool orderedList, string listStyle)
		{
			// The new list is inserted after the paragraph before the selection, or before the
			// start paragraph when it has no previous sibling.
			XmlNode prev = _start.Paragraph.PreviousSibling;
			XmlDocument doc = _start.Paragraph.OwnerDocument;
			XmlNode list = doc.CreateElement(
				orderedList ? _orderedListTag : _unorderedListTag, doc.DocumentElement.NamespaceURI);
			if (prev != null)
				prev.ParentNode.InsertAfter(list, prev);
			else
				_start.Paragraph.ParentNode.InsertBefore(list, _start.Paragraph);

			List<XmlNode> paragraphsToDelete = new List<XmlNode>();
			XmlNode paragraph = _start.Paragraph;
			while (paragraph != null)
			{
				XmlNode next = paragraph.NextSibling;

				XmlNode item = null;
				// Plain paragraphs are unwrapped into li and deleted afterwards; a paragraph with
				// a class or style is wrapped whole so its formatting survives.
				if (_editor.Editor.IsParagraphElement(paragraph.Name) &&
					paragraph.Attributes.GetNamedItem("class") == null &&
					paragraph.Attributes.GetNamedItem("style") == null)
				{
					item = XmlNodeHelper.EncloseSiblingNodesInElement(paragraph.FirstChild,
						paragraph.LastChild, "li");
					paragraphsToDelete.Add(paragraph);
				}
				else
					item = XmlNodeHelper.EncloseNodeInElement(paragraph, "li");

				if (!String.IsNullOrEmpty(listStyle))
					XmlNodeHelper.SetAttribute(item, "class", listStyle);

				list.AppendChild(item);

				if (paragraph == _end.Paragraph)
					break;

				paragraph = next;
			}

			// Deletion is deferred until the loop ends because the walk still reads NextSibling
			// from these paragraphs.
			foreach (XmlNode paragraph_to_delete in paragraphsToDelete)
			{
				paragraph_to_delete.ParentNode.RemoveChild(paragraph_to_delete);
			}

			MergeListWithNeighboursLists(list);
		}

		/// <summary>
		/// Changes list type of selected items of the list (e.g. ol -> ul, ul -> ol),
		/// optionally applies list style to these items.
		/// </summary>
		/// <param name="orderedList">True - apply ordered list, false - apply unordered list list.</param>
		/// <param name="listStyle">If not null applies selected list style to selected items.</param>
		private void ChangeSelectedItemsListType(bool orderedList, string listStyle)
		{
			XmlNode startItem = _start.ListItem;
			XmlNode parentList = startItem.ParentNode;
			XmlNode prevItem = _start.ListItem.PreviousSibling;
			XmlNode nextItem = _end.ListItem.NextSibling;
			// The new list goes right after the old one when earlier items remain in it, otherwise
			// in the old list's place.
			XmlNode itemBeforeList = (prevItem == null) ? parentList.PreviousSibling : parentList;

			// Selection in the middle splits the old list so the trailing unselected items keep
			// their own list after the new one.
			if (prevItem != null && nextItem != null)
				MoveLastItemsToTheNewList(parentList, nextItem);

			XmlDocument doc = parentList.OwnerDocument;
			XmlNode list = doc.CreateElement(
				orderedList ? _orderedListTag : _unorderedListTag, doc.DocumentElement.NamespaceURI);
			if (itemBeforeList != null)
				itemBeforeList.ParentNode.InsertAfter(list, itemBeforeList);
			else
				parentList.ParentNode.InsertBefore(list, parentList);

			bool singleItemSelected = (_start.ListItem.ParentNode != _end.ListItem.ParentNode);
			while (startItem != null)
			{
				XmlNode this_node = startItem;
				startItem = startItem.NextSibling;

				this_node.Attributes.RemoveNamedItem("class");
				if (!String.IsNullOrEmpty(listStyle))
					XmlNodeHelper.SetAttribute(this_node, "class", listStyle);

				list.AppendChild(this_node);

				if (singleItemSelected || this_node == _end.ListItem)
					break;
			}

			if (!parentList.HasChildNodes)
				parentList.ParentNode.RemoveChild(parentList);

			MergeListWithNeighboursLists(list);
		}

		/// <summary>
		/// Applies list style to selected items.
		/// </summary>
		/// <param name="listStyle">Style name.</param>
		private void ApplyListStyleToSelectedItems(string listStyle)
		{
			XmlNode node = _start.ListItem;
			bool singleItemSelected = (node.ParentNode != _end.ListItem.ParentNode);
			while (node != null)
			{
				XmlNodeHelper.SetAttribute(node, "class", listStyle);
				if (singleItemSelected)
					break;
				else if (node == _end.ListItem)
					break;
				node = node.NextSibling;
			}
		}

		/// <summary>
		/// Deletes list. Converts selected list items to paragrphs.
		/// </summary>
		private void RemoveList()
		{
			XmlNode startItem = _start.ListItem;
			XmlNode parentList = startItem.ParentNode;
			XmlNode prevItem = _start.ListItem.PreviousSibling;
			XmlNode nextItem = _end.ListItem.NextSibling;
			XmlNode itemParagraphsBefore = (prevItem == null) ? parentList.PreviousSibling : parentList;
			XmlDocument doc = parentList.OwnerDocument;
			bool singleItemSelected = (_start.ListItem.ParentNode != _end.ListItem.ParentNode);

			if (prevItem != null && nextItem != null)
				MoveLastItemsToTheNewList(parentList, nextItem);

			List<XmlNode> itemsToRemove = new List<XmlNode>();
			while (startItem != null)
			{
				// Runs of inline children are collected into a new p; block children are moved out
				// as they are. Each result is placed after the previous one to keep order.
				while (startItem.HasChildNodes)
				{
					XmlNode paragraph = null;
					XmlNode firstChild = startItem.FirstChild;
					if (IsInline(firstChild))
					{
						paragraph = doc.CreateElement("p", doc.DocumentElement.NamespaceURI);
						while (firstChild != null && IsInline(firstChild))
						{
							XmlNode this_node = firstChild;
							firstChild = firstChild.NextSibling;
							paragraph.AppendChild(this_node);
						}
					}
					else
						paragraph = firstChild;

					if (itemParagraphsBefore != null)
						itemParagraphsBefore.ParentNode.InsertAfter(paragraph, itemParagraphsBefore);
					else
						parentList.ParentNode.InsertBefore(paragraph, parentList);

					itemParagraphsBefore = paragraph;
				}

				itemsToRemove.Add(startItem);

				if (singleItemSelected || startItem == _end.ListItem)
					break;

				startItem = startItem.NextSibling;
			}

			foreach (XmlNode node in itemsToRemove)
			{
				node.ParentNode.RemoveChild(node);
			}

			if (!parentList.HasChildNodes)
				parentList.ParentNode.RemoveChild(parentList);
		}

		/// <summary>
		/// Cuts list items and creates new list to insert cut items.
		/// </summary>
		/// <param name="list">Selected list.</param>
		/// <param name="startItem">Item starting the range of items to cut.</param>
		private void MoveLastItemsToTheNewList(XmlNode list, XmlNode startItem)
		{
			XmlDocument doc = list.OwnerDocument;
			XmlNode nextList = doc.CreateElement(list.Name, doc.DocumentElement.NamespaceURI);
			list.ParentNode.InsertAfter(nextList, list);
			XmlNode this_node = startItem;
			while (this_node != null)
			{
				XmlNode next_item = this_node;
				this_node = this_node.NextSibling;

				nextList.AppendChild(next_item);
			}
		}

		/// <summary>
		/// Merges list with neighbours lists of the same type.
		/// </summary>
		/// <param name="list"></param>
		private void MergeListWithNeighboursLists(XmlNode list)
		{
			// merge with previous sibling
			XmlNode prevList = list.PreviousSibling;
			if (prevList != null && String.Compare(list.Name, prevList.Name, true) == 0)
			{
				// PrependChild of the last child, repeated, keeps the previous list's items in
				// their original order.
				while (prevList.HasChildNodes)
					list.PrependChild(prevList.LastChild);

				prevList.ParentNode.RemoveChild(prevList);
			}

			// merge with next sibling
			XmlNode nextList = list.NextSibling;
			if (nextList != null && String.Compare(list.Name, nextList.Name, true) == 0)
			{
				while (nextList.HasChildNodes)
					list.AppendChild(nextList.FirstChild);
				nextList.ParentNode.RemoveChild(nextList);
			}
		}

		/// <summary>
		/// Checks whether selected node is inline node - text node or inline element.
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		private bool IsInline(XmlNode node)
		{
			return (node != null && (XmlNodeHelper.IsTextNode(node) ||
				_editor.Editor.IsInlineElement(node.Name) || 
				String.Compare(node.Name, "img", true) == 0 || String.Compare(node.Name, "object", true) == 0));
		}

		/// <summary>
		/// Indicates whether first line of the list item is selected.
		/// </summary>
		/// <param name="paragraph"></param>
		/// <param name="listItem"></param>
		/// <returns></returns>
		private bool FirstItemLineSelected(XmlNode paragraph, XmlNode listItem)
		{
			bool selected = (paragraph == null);
			if (!selected)
			{
				XmlNode parent = paragraph;
				while (parent != null)
				{
					// The paragraph counts as the first line only if it and each ancestor up to
					// the item's first child have no previous sibling, apart from a colgroup.
					if (parent.PreviousSibling != null &&
						String.Compare(parent.PreviousSibling.Name, "colgroup", true) != 0)
						break;
					if (parent == listItem.FirstChild)
						break;

					parent = parent.ParentNode;
				}

				selected = (parent == listItem.FirstChild);
			}

			return selected;
		}
		/// <summary>
		/// Indicates whether last line of the list item is selected.
		/// </summary>
		/// <param name="paragraph"></param>
		/// <param name="listItem"></param>
		/// <returns></returns>
		private bool LastItemLineSelected(XmlNode paragraph, XmlNode listItem)
		{
			XmlNode lastChild = listItem.LastChild;
			if (paragraph != null)
			{
				XmlNode parent = paragraph;
				while (parent != null)
				{
					if (parent.NextSibling != null)
						break;
					if (parent == lastChild)
						break;

					parent = parent.ParentNode;
				}

				return parent == lastChild;
			}

			// Without a paragraph, the selection reaches the item's end when it is empty or ends
			// with inline content.
			if (lastChild == null || IsInline(lastChild))
				return true;

			return false;
		}
	}
}
