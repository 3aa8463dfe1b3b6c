/*
 * Creates, edits and clears D2HML hotspots, conditional text, DHTML inline links and collapsible
 * sections in the XHTML document of a C1Editor. A static, case-insensitive table maps each D2HML
 * class name to a style descriptor, and every class-name lookup goes through it. EditD2HML first
 * finds existing hotspots in the selection through GetD2HMLSelectedNodes and
 * D2HMLCheckForStyleBehavior. It then gets the new values from a dialog, or takes them as given in
 * Direct mode. Inside one editor transaction it calls CreateHotspot or EditHotspot, and both
 * finish in ApplyHotspot. A hotspot's secondary part is kept either in a "d2hml" attribute or in a
 * trailing span of class C1HSecondaryPart, and each DHTML link is paired with a neighbouring text
 * element that FindDHTMLElement and FindDHTMLLinkElement locate.
 */
namespace DocToHelpUI
{
	using System;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Xml;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Diagnostics;
	using C1.Win.C1FlexGrid;
	using C1.Win.C1Editor;
	using C1.Win.C1Editor.Internal;
	using DocToHelpUI.Properties;
	using System.Web;

	/// <summary>
	/// Each instance holds the editor, the edited file name and the dialog host. The style table
	/// and Mode are static, so every instance shares them.
	/// </summary>
	public class XHTMLSupport
	{
		#region Getting start of the selection inside parent element 

		/// <summary>
		/// GetD2HMLSelectedNodes uses these values to filter the style table. Any keeps only styles
		/// whose conditional flag matches the requested type, SameType keeps styles of the
		/// requested dialog type, and SameStyle keeps the style whose display name equals the
		/// requested one.
		/// </summary>
		private enum SelectionModes
		{
			Any,
			SameType,
			ExceptType,
			SameStyle
		}

		private enum SelectElementsMode
		{
			D2HML,
			ForNewInlineHotspot,
			ForNewBlockHotspot
		}

		private enum D2HMLHotspotCreatePlace
		{
			Replace,
			Inside,
			Outside,
			Apply
		}

		/// <summary>
		/// Name is the display form with spaces, for example "C1H Jump", and HTMLName is the same
		/// text without spaces, used as class or tag name; GetHTMLStyleName turns one into the
		/// other.
		/// </summary>
		private class D2HMLStyle
		{
			/// <summary>
			/// The name of style
			/// </summary>
			public string Name;
			/// <summary>
			/// The name of class
			/// </summary>
			public string HTMLName;
			/// <summary>
			/// Conditional
			/// </summary>
			public bool IsConditional;
			/// <summary>
			/// Type
			/// </summary>
			public D2HMLDialogType Type;
			/// <summary>
			/// Creates an instance of class.
			/// </summary>
			public D2HMLStyle(string name, string htmlName, bool isConditional, D2HMLDialogType type)
			{
				Name = name;
				HTMLName = htmlName;
				IsConditional = isConditional;
				Type = type;
			}
		}

		/// <summary>
		/// CreateHotspot passes this behaviour to C1TextRange.ApplyFormatting. It writes the
		/// hotspot's secondary part and text onto each element the editor formats. For conditional
		/// text it also collects block elements, which CreateHotspot afterwards wraps in a
		/// conditional container.
		/// </summary>
		private class D2HMLApplyStyleBehavior : IApplyStyleBehaviour
		{
			private C1Editor _editor;
			private List<XmlElement> _blockConditionalElements;
			private XHTMLSupport _parent;
			private D2HMLEditModes _mode;
			private string _className;
			/// <summary>
			/// Basic part of hotspot
			/// </summary>
			private string _text;
			private bool _isTextChanged;
			/// <summary>
			/// Secondary part of hotspot for not DHTML hotspots or properties for DHTML hotspots
			/// </summary>
			private string _secondaryPart;
			/// <summary>
			/// Inner Text for temporary span inside expand, popup or dropdown hotspot
			/// </summary>
			private string _dhtmlText;
			/// <summary>
			/// True if DHTML hotspot applied
			/// </summary>
			private bool _isDHTMLHotspot;
			/// <summary>
			/// True if conditional text applied
			/// </summary>
			private bool _isConditional;
			/// <summary>
			/// When the range lies inside a table cell, cells are not collected as block elements,
			/// so conditional text stays inside the cell.
			/// </summary>
			private bool _isRangeWithinCell;
			/// <summary>
			/// True if need to save basic and secondary parts in attribute because D2HML non-standard element will be generated
			/// </summary>
			private bool _storeInAttribute;

			/// <summary>
			/// For DHTML link classes the dialog's Properties hold the popup text rather than a
			/// secondary part. For example, C1HInlinePopup with Properties "x" gives _secondaryPart
			/// "" and _dhtmlText "x".
			/// </summary>
			public D2HMLApplyStyleBehavior(XHTMLSupport parent, D2HMLEditModes mode, D2HMLHotspot hotspot, bool isConditional, bool isRangeWithinCell)
			{
				_parent = parent;
				_mode = mode;
				_editor = parent._editor;
				_className = hotspot.Style;
				_isConditional = isConditional;
				_isRangeWithinCell = isRangeWithinCell;
				_isDHTMLHotspot = IsDHTMLClassName(_className);
				_secondaryPart = _isDHTMLHotspot ? "" : hotspot.Properties;
				_dhtmlText = _isDHTMLHotspot ? hotspot.Properties : "";
				_text = hotspot.Text;
				_isTextChanged = hotspot.IsTextChanged;
				// A tooltip or title display needs the secondary part in the d2hml attribute,
				// because a trailing text span would show up inside the visible text.
				_storeInAttribute = hotspot.DisplayProperties == DisplayProperties.ToolTip || hotspot.DisplayProperties == DisplayProperties.Title;
				_blockConditionalElements = new List<XmlElement>();
			}

			public List<XmlElement> BlockConditionalElements
			{
				get { return _blockConditionalElements; }
			}

			#region IApplyStyleBehaviour Members

			public void BeforeApplying()
			{
			}

			/// <summary>
			/// Conditional text handles block elements itself, and other hotspots must not be
			/// formatted into existing conditional hotspots.
			/// </summary>
			public void StyleApplying(XmlNode node, ref ApplyStyleAction action)
			{
				if (node is XmlElement)
				{
					if (_isConditional)
					{
						// A table cell is collected only when the range does not lie inside a
						// cell.
						if (!_isRangeWithinCell || !XmlUtils.IsTableCellTag(node))
						{
							if (XmlUtils.IsBlockTagName(node.Name) || _editor.IsBlockElement(node.Name))
							{
								// The node is skipped here and wrapped later by CreateHotspot.
								_blockConditionalElements.Add(node as XmlElement);
								action = ApplyStyleAction.SkipNode;
								return;
							}
						}
					}
					// Formatting stops entirely as soon as an element already carries a
					// conditional class. A node whose chain of single children ends in a
					// conditional hotspot is reported as nested.
					if (!_isConditional)
					{
						if (!String.IsNullOrEmpty(GetD2HMLClassName(node as XmlElement, true)))
						{
							action = ApplyStyleAction.SkipAll;
							return;
						}
						if (_parent.HasSinglechildConditionalHotspotInside(node))
						{
							action = ApplyStyleAction.TagIsNested;
						}
					}
				}
			}

			/// <summary>
			/// Non-elements are ignored. The class name is passed as null, so ApplyHotspot writes
			/// no class attribute here and only adds the secondary part and, if the dialog changed
			/// it, the text.
			/// </summary>
			public void StyleApplied(XmlNode node, ApplyStyleAction action)
			{
				XmlElement element = node as XmlElement;
				if (element == null) return;
				_parent.ApplyHotspot(element, null, _secondaryPart, _storeInAttribute, _isTextChanged ? _text : null);
				// Direct mode never creates the paired DHTML text element; only dialog-driven
				// modes do.
				if (_isDHTMLHotspot && _mode != D2HMLEditModes.Direct)
				{
					_parent.CreateDHTMLTextElement(element, _className, _dhtmlText);
				}
			}

			public void OnValidate(ref bool validate)
			{
			}

			public void AfterApplying()
			{
			}
			#endregion
		}

		/// <summary>
		/// IsFormattingApplied calls this behaviour for each node in a range. A null style name
		/// makes it accept any hotspot; otherwise it accepts only elements of that class whose
		/// secondary parts agree. It collects the matches and joins their basic parts.
		/// </summary>
		private class D2HMLCheckForStyleBehavior : ICheckForStyleBehaviour
		{
			private XHTMLSupport _parent;
			/// <summary>
			/// Name of class to look for
			/// </summary>
			private string _neededClassName;
			/// <summary>
			/// String before '|'
			/// </summary>
			private string _basicPart;
			/// <summary>
			/// String after '|'
			/// </summary>
			private string _secondaryPart;
			/// <summary>
			/// Found elements
			/// </summary>
			private List<XmlElement> _foundElements;
			private bool _findAnyHotspot;
			private bool _conditionalOnly;

			public D2HMLCheckForStyleBehavior(XHTMLSupport parent, string styleName, bool conditionalOnly)
			{
				_parent = parent;
				_neededClassName = styleName;
				_basicPart = "";
				_secondaryPart = "";
				// A null style name means any D2HML class counts as a match.
				_findAnyHotspot = styleName == null;
				_conditionalOnly = conditionalOnly;
				_foundElements = new List<XmlElement>();
			}

			public string BasicPart
			{
				get { return _basicPart; }
			}

			public string SecondaryPart
			{
				get { return _secondaryPart; }
			}

			public List<XmlElement> FoundElements
			{
				get { return _foundElements; }
			}

			#region ICheckForStyleBehaviour Members

			public void BeforeCheck()
			{
			}

			/// <summary>
			/// For example, two C1HJump elements "A|t1" and "B|t1" give BasicPart "AB" and
			/// SecondaryPart "|t1". A third element "C|t2" returns false, because its secondary
			/// part differs, ignoring case.
			/// </summary>
			public bool CheckForStyle(XmlNode node)
			{
				if (!(node is XmlElement))
				{
					return false;
				}
				XmlElement element = node as XmlElement;
				string className = GetD2HMLClassName(element, _conditionalOnly);
				if (_findAnyHotspot && !String.IsNullOrEmpty(className))
				{
					_foundElements.Add(node as XmlElement);
					return true;
				}
				// AreEqualD2HMLClassNames treats C1HConditionalBlock and C1HConditional as the
				// same class.
				if (AreEqualD2HMLClassNames(className, _neededClassName))
				{
					string secondaryPart = GetSecondaryPart(element);
					// The first non-empty secondary part becomes the reference, so elements
					// without one never cause a mismatch.
					if (String.IsNullOrEmpty(_secondaryPart))
					{
						_secondaryPart = secondaryPart;
					}
					else if (String.Compare(secondaryPart, _secondaryPart, true) != 0)
					{
						return false;
					}
					_basicPart += _parent.GetBasicPart(element);
					_foundElements.Add(node as XmlElement);
					return true;
				}
				return false;
			}

			public void AfterCheck(bool isApplied)
			{
			}

			#endregion
		}

		#endregion

		/// <summary>
		/// Maps tag indexes to XHTML tag names. Cell and Column share "td|th", and the three anchor
		/// indexes share "a", so the reverse lookup cannot rely on the dictionary alone.
		/// </summary>
		internal static class Tags
		{
			private static Dictionary<XHTMLTagIndexes, string> _dictionary;

			static Tags()
			{
				_dictionary = new Dictionary<XHTMLTagIndexes, string>();
				_dictionary.Add(XHTMLTagIndexes.Image, "img");
				_dictionary.Add(XHTMLTagIndexes.Object, "object");
				_dictionary.Add(XHTMLTagIndexes.Table, "table");
				_dictionary.Add(XHTMLTagIndexes.Cell, "td|th");
				_dictionary.Add(XHTMLTagIndexes.Column, "td|th");
				_dictionary.Add(XHTMLTagIndexes.Row, "tr");
				_dictionary.Add(XHTMLTagIndexes.Link, "a");
				_dictionary.Add(XHTMLTagIndexes.NamedAnchor, "a");
				_dictionary.Add(XHTMLTagIndexes.InnerAnchor, "a");
			}

			internal static string GetTag(XHTMLTagIndexes index)
			{
				return _dictionary[index];
			}

			/// <summary>
			/// td and th map to Cell, col to Column and a to Link before the scan, because several
			/// indexes share those tags. The scan then resolves img, object, table and tr, and any
			/// other tag returns null.
			/// </summary>
			internal static XHTMLTagIndexes? GetIndex(string tag)
			{
				if (XmlUtils.IsTableCellTagName(tag))
				{
					return XHTMLTagIndexes.Cell;
				}
				if (tag.Equals("col"))
				{
					return XHTMLTagIndexes.Column;
				}
				if (tag.Equals("a"))
				{
					return XHTMLTagIndexes.Link;
				}
				foreach (XHTMLTagIndexes index in _dictionary.Keys)
				{
					if (_dictionary[index].Equals(tag)) return index;
				}
				return null;
			}
		}

		/// <summary>
		/// Carriage return and vertical tab stand for paragraph and line breaks in dialog text (see
		/// ConvertDHTMLTextToInnerText), and these are trimmed from description text.
		/// </summary>
		private static char[] _dhtmlTextBoundChars = new char[] { '\r', '\x0B' };

		/// <summary>
		/// A collapsible section can only start on a heading or paragraph, and only these tags can
		/// end one without adding an extra paragraph.
		/// </summary>
		private static List<string> _collapsibleSectionParagraphTags =
			new List<string>(new string[] { "h1", "h2", "h3", "h4", "h5", "h6", "p" });

		private C1Editor _editor;
		private string _fileName;
		private D2HMLDialogs _dialogs;
		private D2HMainForm _mainForm;

		#region Constructors

		public XHTMLSupport(C1Editor editor)
		{
			_editor = editor;
			_dialogs = new D2HMLDialogs();
			// The dialogs are parented to the main form's window only when a main form is found.
			if (MainForm != null)
			{
				_dialogs.SetParentWindow(MainForm.Handle);
			}
			_dialogs.SourceEditor = EditorType.XHTMLSource;
			_dialogs.Editor = editor;
		}

		#endregion

		#region Static initializers

		/// <summary>
		/// The case-insensitive keys let lowercased tag names such as "c1hjump" find their entries.
		/// </summary>
		private static Hashtable _styles = CollectionsUtil.CreateCaseInsensitiveHashtable();

		/// <summary>
		/// Class names and D2HML hotspot names of D2H classes
		/// </summary>
		static XHTMLSupport()
		{
			// Links
			_styles.Add("C1HJump", new D2HMLStyle("C1H Jump", "C1HJump", false, D2HMLDialogType.Link));
			_styles.Add("C1HPopup", new D2HMLStyle("C1H Popup", "C1HPopup", false, D2HMLDialogType.Link));
			_styles.Add("C1HKeywordLink", new D2HMLStyle("C1H Keyword Link", "C1HKeywordLink", false, D2HMLDialogType.Link));
			_styles.Add("C1HGroupLink", new D2HMLStyle("C1H Group Link", "C1HGroupLink", false, D2HMLDialogType.Link));
			// Keywords
			_styles.Add("C1HIndex", new D2HMLStyle("C1H Index", "C1HIndex", false, D2HMLDialogType.Keyword));
			_styles.Add("C1HIndexInvisible", new D2HMLStyle("C1H Index Invisible", "C1HIndexInvisible", false, D2HMLDialogType.Keyword));
			// Groups
			_styles.Add("C1HGroup", new D2HMLStyle("C1H Group", "C1HGroup", false, D2HMLDialogType.Group));
			_styles.Add("C1HGroupInvisible", new D2HMLStyle("C1H Group Invisible", "C1HGroupInvisible", false, D2HMLDialogType.Group));
			// LinkTags
			_styles.Add("C1HLinkTag", new D2HMLStyle("C1H Link Tag", "C1HLinkTag", false, D2HMLDialogType.LinkTag));
			_styles.Add("C1HLinkTagInvisible", new D2HMLStyle("C1H Link Tag Invisible", "C1HLinkTagInvisible", false, D2HMLDialogType.LinkTag));
			// TopicProperties
			_styles.Add("C1HTopicProperties", new D2HMLStyle("C1H Topic Properties", "C1HTopicProperties", false, D2HMLDialogType.TopicProperties));
			// ConditoinalText
			_styles.Add("C1HOnline", new D2HMLStyle("C1H Online", "C1HOnline", true, D2HMLDialogType.ConditionalText));
			_styles.Add("C1HManual", new D2HMLStyle("C1H Manual", "C1HManual", true, D2HMLDialogType.ConditionalText));
			_styles.Add("C1HConditional", new D2HMLStyle("C1H Conditional", "C1HConditional", true, D2HMLDialogType.ConditionalText));
			// The block variant is kept distinct here, but class comparisons treat it as equal to
			// C1HConditional.
			_styles.Add("C1HConditionalBlock", new D2HMLStyle("C1H Conditional Block", "C1HConditionalBlock", true, D2HMLDialogType.ConditionalText));
			// Dynamic links
			_styles.Add("C1HInlineDropdown", new D2HMLStyle("C1H Inline Dropdown", "C1HInlineDropdown", false, D2HMLDialogType.InlineLink));
			_styles.Add("C1HInlineExpand", new D2HMLStyle("C1H Inline Expand", "C1HInlineExpand", false, D2HMLDialogType.InlineLink));
			_styles.Add("C1HInlinePopup", new D2HMLStyle("C1H Inline Popup", "C1HInlinePopup", false, D2HMLDialogType.InlineLink));
			// Dynamic Texts
			_styles.Add("C1HDropdownText", new D2HMLStyle("C1H Dropdown Text", "C1HDropdownText", false, D2HMLDialogType.InlineText));
			_styles.Add("C1HExpandText", new D2HMLStyle("C1H Expand Text", "C1HExpandText", false, D2HMLDialogType.InlineText));
			_styles.Add("C1HPopupText", new D2HMLStyle("C1H Popup Text", "C1HPopupText", false, D2HMLDialogType.InlineText));
			// Variables
			_styles.Add("C1HVariable", new D2HMLStyle("C1H Variable", "C1HVariable", false, D2HMLDialogType.Variable));
			// Collapsible Sections
			_styles.Add("C1SectionCollapsed", new D2HMLStyle("C1 Section Collapsed",
				"C1SectionCollapsed", false, D2HMLDialogType.CollapsibleSection));
			_styles.Add("C1SectionExpanded", new D2HMLStyle("C1 Section Expanded",
				"C1SectionExpanded", false, D2HMLDialogType.CollapsibleSection));
			_styles.Add("C1SectionEnd", new D2HMLStyle("C1 Section End",
				"C1SectionEnd", false, D2HMLDialogType.CollapsibleSection));
		}
		#endregion

		#region Events

		public event EventHandler DocumentChanged;

		public event EventHandler TablePropertiesChanged;

		protected void RaiseDocumentChanged()
		{
			if (DocumentChanged != null)
			{
				DocumentChanged(this, EventArgs.Empty);
			}
		}

		protected virtual void OnTablePropertiesChanged(System.EventArgs e)
		{
			if (TablePropertiesChanged != null)
			{
				TablePropertiesChanged(this, e);
			}
		}

		#endregion

		#region Common

		// Selects corresponded node in C1 Editor control
		public void EditorSelectNode(XmlNode node)
		{
			// Any exception while locating or selecting the node is swallowed, so a node the
			// editor cannot map leaves the selection unchanged.
			try
			{
				C1TextRange range = _editor.CreateRange();
				range.MoveTo(node);
				range.Select();
			}
			catch
			{
			}
		}

		#region D2HMLHotspot

		#region Interface

		/// <summary>
		/// Gets or sets the file name of the edited document.
		/// </summary>
		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}

		/// <summary>
		/// Returns AnyType unless a hotspot is found and the selection is empty or matches the
		/// first found hotspot exactly.
		/// </summary>
		public D2HMLDialogType GetHotSpotType()
		{
			D2HMLDialogType type = D2HMLDialogType.AnyType;
			C1TextRange range = _editor.GetSelectionRanges();
			D2HMLCheckForStyleBehavior findStyleBehaviour = new D2HMLCheckForStyleBehavior(this, null, false);
			if (range.IsFormattingApplied(findStyleBehaviour))
			{
				List<XmlElement> nodesToEdit = new List<XmlElement>();
				nodesToEdit.Add(findStyleBehaviour.FoundElements[0]);
				if (range.IsEmpty || !NodesOutOfRange(nodesToEdit, range))
				{
					string foundClassName = GetD2HMLClassName(nodesToEdit[0], false);
					// The found class name always comes from the style table, so the lookup finds
					// an entry.
					type = ((D2HMLStyle)_styles[foundClassName]).Type;
				}
			}
			return type;
		}

		/// <summary>
		/// The main method to call D2HML dialogs to edit a hotspot.
		/// </summary>
		public bool EditD2HML(D2HMLDialogType type, string styleName, D2HMLEditModes mode)
		{
			// Collapsible sections take a separate path that works on whole paragraphs instead of
			// styled ranges.
			if (type == D2HMLDialogType.CollapsibleSection)
			{
				return EditCollapsibleSection(styleName, mode);
			}

			C1TextRange selectedRange = _editor.GetSelectionRanges();
			// Only for these types may an empty selection go on to create a new element at the
			// caret; in Direct mode that is never allowed.
			bool autoSelectWord = (type == D2HMLDialogType.Group ||
				type == D2HMLDialogType.Keyword ||
				type == D2HMLDialogType.LinkTag ||
				type == D2HMLDialogType.TopicProperties ||
				type == D2HMLDialogType.Link ||
				type == D2HMLDialogType.Variable) && mode != D2HMLEditModes.Direct;
			// Topic properties do not expand a collapsed selection to the word under the caret.
			bool changingD2HMLDisplayPropertiesPossible = type != D2HMLDialogType.TopicProperties;
			// Conditional text keeps the selection's leading and trailing whitespace; all other
			// types trim it.
			bool conditionalTextTrimming = type != D2HMLDialogType.ConditionalText;
			string selectionClassName = null;
			string selectionBasicPart = null;
			string selectionSecondaryPart = null;
			// Existing hotspots are looked up here only for a collapsed selection or the tag bar.
			// Otherwise the search below runs after the selection has been trimmed or expanded.
			List<XmlElement> nodesToEdit = selectedRange.IsEmpty || mode == D2HMLEditModes.TagBar ?
				GetD2HMLSelectedNodes(selectedRange, styleName, type, SelectionModes.SameType,
					out selectionClassName, out selectionBasicPart, out selectionSecondaryPart) : null;

			if (nodesToEdit == null || nodesToEdit.Count == 0)
			{
				bool isSelectionEmpty = selectedRange.IsEmpty;
				if (!isSelectionEmpty)
				{
					if (conditionalTextTrimming)
					{
						selectedRange.Trim();
					}
				}
				if (isSelectionEmpty)
				{
					if (changingD2HMLDisplayPropertiesPossible)
					{
						ExpandToWord(selectedRange, true);
					}
				}
				if (selectedRange.IsEmpty && !autoSelectWord)
				{
					MessageBox.Show(Resources.sNeedSelection, Resources.sApplicationName,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				nodesToEdit = GetD2HMLSelectedNodes(selectedRange, styleName, type, SelectionModes.SameType,
					out selectionClassName, out selectionBasicPart, out selectionSecondaryPart);
				if (nodesToEdit == null || nodesToEdit.Count == 0) // first we find nodes of same type,
				{
					// The fallback looks for any style with the same conditional flag as the
					// requested type.
					nodesToEdit = GetD2HMLSelectedNodes(selectedRange, styleName, type, SelectionModes.Any, 
						out selectionClassName, out selectionBasicPart, out selectionSecondaryPart);
				}
				// Found hotspots are edited only when they span the selection exactly; otherwise a
				// new hotspot is created over the selection.
				if (NodesOutOfRange(nodesToEdit, selectedRange))
				{
					nodesToEdit = null;
				}
			}

			//get selection
			string text = null;
			D2HMLHotspot inputHotspot = new D2HMLHotspot();
			// Direct mode shows no dialog, so the style has to come from the caller.
			if (mode == D2HMLEditModes.Direct)
			{
				inputHotspot.Style = styleName;
			}

			bool creatingNewHotspot = (nodesToEdit == null || nodesToEdit.Count == 0);

			if (creatingNewHotspot)
			{
				text = selectedRange.Text;
				inputHotspot.Text = text; // From selection
			}
			else
			{
				// A d2hml attribute on the first element means the properties were stored for
				// tooltip or title display.
				inputHotspot.DisplayProperties = nodesToEdit[0].HasAttribute("d2hml") ? DisplayProperties.ToolTip : DisplayProperties.None;
				// When the selection is on a DHTML text element, the edit moves to its link
				// element. The properties are read from the text element, and the Inline dialog is
				// used.
				if (IsDHTMLTextClassName(selectionClassName) && mode != D2HMLEditModes.Direct)
				{
					XmlElement linkElement = FindDHTMLLinkElement(_editor, nodesToEdit[0], GetHTMLStyleName(selectionClassName));
					if (linkElement == null) return false;
					D2HMLHotspot hotspot = new D2HMLHotspot(linkElement.InnerText);
					inputHotspot.Text = hotspot.Text;
					inputHotspot.Properties = ConvertDHTMLInnerTextToText(nodesToEdit[0], false);
					inputHotspot.Style = GetDHTMLLinkStyleNameByTextStyleName(selectionClassName).Name;
					nodesToEdit[0] = linkElement;
					type = D2HMLDialogType.InlineLink;
				}
				else
				{
					// The dialog receives the full hotspot text, for example "Topic" + "|target".
					inputHotspot.Text = selectionBasicPart + selectionSecondaryPart;
					if (mode != D2HMLEditModes.Direct)
					{
						inputHotspot.Style = selectionClassName;
					}
					if (IsDHTMLClassName(selectionClassName) && mode != D2HMLEditModes.Direct)
					{
						XmlElement textElement = FindDHTMLElement(_editor, nodesToEdit[0], GetHTMLStyleName(selectionClassName), false) as XmlElement;
						if (textElement != null)
						{
							inputHotspot.Properties = ConvertDHTMLInnerTextToText(textElement, false);
						}
					}
				}
			}
			// From input to get output properties using appropriate hotspot dialog
			D2HMLHotspot outputHotspot = null;

			if (mode == D2HMLEditModes.Direct)
			{
				outputHotspot = inputHotspot;
			}
			else
			{
				outputHotspot = GetD2HMLHotSpot(type, inputHotspot);
			}

			// A null result means the dialog was cancelled or the type has no dialog, and the
			// document stays unchanged.
			if (outputHotspot == null)
			{
				return false;
			}


			#region Transaction

			// All DOM changes happen inside one transaction, so an exception rolls back partial
			// edits before it is rethrown.
			_editor.BeginTransaction(creatingNewHotspot ? Resources.sTransactionNewD2HMLHotspot : Resources.sTransactionEditDTHMLHotspot);

			try
			{
				if (creatingNewHotspot)
				{
					CreateHotspot(selectedRange, outputHotspot, mode, type == D2HMLDialogType.ConditionalText);
				}
				else
				{
					EditHotspot(mode, nodesToEdit, inputHotspot, outputHotspot);
				}
				_editor.CommitTransaction();
			}
			catch
			{
				_editor.RollbackTransaction();
				throw;
			}

			#endregion

			return true;
		}

		/// <summary>
		/// Returns false when the selection holds no hotspot; conditionalOnly limits the search to
		/// conditional text.
		/// </summary>
		public bool ClearSelection(bool conditionalOnly)
		{
			C1TextRange selectedRange = _editor.GetSelectionRanges();
			D2HMLCheckForStyleBehavior findStyleBehaviour = new D2HMLCheckForStyleBehavior(this, null, conditionalOnly);
			selectedRange.IsFormattingApplied(findStyleBehaviour);
			if (findStyleBehaviour.FoundElements.Count == 0) return false;

			#region Transaction

			_editor.BeginTransaction(Resources.sTransactionClearDTHMLHotspots);

			try
			{
				// Collapsible section markers cannot be cleared one at a time, because a start
				// marker without its end marker, or the reverse, would be left behind.
				List<XmlNode> sectionNodes = new List<XmlNode>();
				foreach (XmlElement foundElement in findStyleBehaviour.FoundElements)
				{
					if (IsCollapsibleSection(foundElement, true, true, true))
					{
						sectionNodes.Add(foundElement);
					}
					else
					{
						ClearD2HMLHotspot(foundElement);
					}
				}
				// The second cycle is neede to clear partial selection in a collapsible section
				if (sectionNodes.Count > 0)
				{
					// Expanding start and end of collapsible sections
					XmlNode sectionNode = sectionNodes[0];
					// When the first collected marker is an end marker, the loop walks back
					// through earlier siblings to its start marker and stops at the first marker
					// of any kind.
					if (IsCollapsibleSection(sectionNode, false, false, true))
					{
						// Add all nodes of collapsible section before C1SectionEnd
						sectionNode = sectionNode.PreviousSibling;
						while (sectionNode != null)
						{
							if (IsCollapsibleSection(sectionNode, true, true, false))
							{
								sectionNodes.Insert(0, sectionNode);
							}
							if (IsCollapsibleSection(sectionNode, true, true, true))
							{
								break;
							}
							sectionNode = sectionNode.PreviousSibling;
						}
					}
					// When the last collected marker is a start marker, the loop walks forward to
					// its end marker and adds only end markers.
					sectionNode = sectionNodes[sectionNodes.Count - 1];
					if (IsCollapsibleSection(sectionNode, true, true, false))
					{
						// Add all nodes of collapsible section after C1SectionStart
						sectionNode = sectionNode.NextSibling;
						while (sectionNode != null)
						{
							if (IsCollapsibleSection(sectionNode, false, false, true))
							{
								sectionNodes.Add(sectionNode);
							}
							if (IsCollapsibleSection(sectionNode, true, true, true))
							{
								break;
							}
							sectionNode = sectionNode.NextSibling;
						}
					}
					// Each collected marker loses its section class, and marker-named elements
					// become p.
					foreach (XmlElement sectionElement in sectionNodes)
					{
						RemoveCollapsibleSection(sectionElement, true, true, true);
					}
				}
				_editor.CommitTransaction();
			}
			catch
			{
				_editor.RollbackTransaction();
				throw;
			}

			#endregion

			return true;
		}

		/// <summary>
		/// Gets the first and the last sibling nodes of a collapsible section around the selection.
		/// </summary>
		public bool GetSectionBounds(C1TextRange selection, out XmlNode sectionStart, out XmlNode sectionEnd)
		{
			// Works only for a single range. The start climbs to the nearest heading, paragraph or
			// section marker, and the end climbs to the nearest paragraph element. The bounds
			// count only if both share a parent.
			sectionStart = null;
			sectionEnd = null;
			bool isValid = false;
			if (selection.Count == 1)
			{
				XmlNode startNode = selection.Start.Node;
				while (startNode != null && !_collapsibleSectionParagraphTags.Contains(startNode.Name.ToLower())
					&& !IsCollapsibleSection(startNode, true, true, true))
				{
					startNode = startNode.ParentNode;
				}
				XmlNode endNode = selection.End.Node;
				// The list item and cell are found before the end node climbs, so that a section
				// can also end on a whole list or table.
				XmlNode listItem = XmlNodeHelper.GetParentWithName(endNode, new List<string>(new string[] { "li" }));
				XmlNode cell = XmlNodeHelper.GetParentWithName(endNode, new List<string>(new string[] { "td" }));
				while (endNode != null && !_editor.IsParagraphElement(endNode.Name))
				{
					endNode = endNode.ParentNode;
				}
				// For example, when the selection ends in the last li of a list, the list itself
				// becomes the section end.
				if (endNode == null || (startNode != null && endNode.ParentNode != startNode.ParentNode))
				{
					// Section ends with the last list item
					endNode = listItem != null && listItem.NextSibling == null ? listItem.ParentNode : endNode;
				}
				// The table becomes the end only when the selection ends in the last cell of the
				// last row.
				if (endNode == null || (startNode != null && endNode.ParentNode != startNode.ParentNode))
				{
					// Section ends with the last cell of a table
					endNode = cell != null && cell.NextSibling == null && cell.ParentNode.NextSibling == null ?
						XmlNodeHelper.GetParentWithName(cell, new List<string>(new string[] { "table" })) : endNode;
				}
				isValid = startNode != null && endNode != null && startNode.ParentNode == endNode.ParentNode;
				if (isValid)
				{
					sectionStart = startNode;
					sectionEnd = endNode;
				}
			}
			return isValid;
		}
		#endregion

		/// <summary>
		/// The main form is searched for once and cached; it stays null if none is found and is
		/// searched for again on the next access.
		/// </summary>
		private D2HMainForm MainForm
		{
			get
			{
				if (_mainForm == null)
				{
					_mainForm = D2HMainForm.FindMainForm();
				}

				return _mainForm;
			}
		}

		/// <summary>
		/// Fills the type parameter with some D2HML dialog and gets result from it.
		/// </summary>
		private D2HMLHotspot GetD2HMLHotSpot(D2HMLDialogType type, D2HMLHotspot inputHotspot)
		{
			// The dialogs receive the current document name before each dialog is shown.
			_dialogs.Document = _fileName;

			if (type == D2HMLDialogType.Link)
			{
				return _dialogs.GetLink(inputHotspot);
			}
			if (type == D2HMLDialogType.Keyword)
			{
				return _dialogs.GetKeyword(inputHotspot);
			}
			if (type == D2HMLDialogType.Group)
			{
				return _dialogs.GetGroup(inputHotspot);
			}
			if (type == D2HMLDialogType.LinkTag)
			{
				return _dialogs.GetLinkTag(inputHotspot);
			}
			if (type == D2HMLDialogType.InlineLink)
			{
				return _dialogs.GetInline(inputHotspot);
			}
			if (type == D2HMLDialogType.TopicProperties)
			{
				return _dialogs.GetTopicProperties(inputHotspot);
			}
			if (type == D2HMLDialogType.ConditionalText)
			{
				return _dialogs.GetConditionalText(inputHotspot);
			}
			if (type == D2HMLDialogType.Variable)
			{
				return _dialogs.GetVariable(inputHotspot);
			}
			if (type == D2HMLDialogType.CollapsibleSection)
			{
				return _dialogs.GetCollapsibleSection(inputHotspot);
			}
			return null;
		}

		private bool CanBeCreated(D2HMLDialogType type)
		{
			return type == D2HMLDialogType.Variable ||
				type == D2HMLDialogType.LinkTag ||
				type == D2HMLDialogType.Keyword ||
				type == D2HMLDialogType.Group ||
				type == D2HMLDialogType.TopicProperties;
		}
		#endregion

		#region Common functions

		/// <summary>
		/// Removes attribute "d2hml" or text secondary part from element
		/// </summary>
		internal static void RemoveD2HMLSecondaryPart(XmlElement elem)
		{
			RemoveD2HMLSecondaryPart(elem, false);
		}

		/// <summary>
		/// Removes attribute "d2hml" or text secondary part from element
		/// </summary>
		internal static string RemoveD2HMLSecondaryPart(XmlElement elem, bool removeTextOnly)
		{
			// D2HML style, store secondary part in attribute
			if (!removeTextOnly && elem.HasAttribute("d2hml"))
			{
				// A removed attribute returns "", so callers cannot tell this from "no secondary
				// part".
				elem.RemoveAttribute("d2hml");
				return "";
			}
			// Non-D2HML style, store secondary part in text
			if (String.IsNullOrEmpty(GetD2HMLClassName(elem, false)))
			{
				// Elements that are not hotspots have no text secondary part to strip.
				return "";
			}
            // Properties is the text after the first '|', for example "target" from
            // "Topic|target". The '|' is put back so that the whole "|target" suffix is removed
            // from the markup.
            D2HMLHotspot hotspot = new D2HMLHotspot(elem.InnerText);
			string secondaryPart = hotspot.Properties;
			if (!String.IsNullOrEmpty(secondaryPart))
			{
				if (secondaryPart[0] != '|')
				{
					secondaryPart = secondaryPart.Insert(0, "|");
				}
				RemoveD2HMLSecondaryPart(elem, secondaryPart, 0);
			}
			return secondaryPart;
		}

		/// <summary>
		/// Strips the secondary part from the end of the element's markup, going down through last
		/// children until a node's markup ends with it. For example, with
		/// &lt;c1hjump&gt;Topic&lt;span
		/// class="C1HSecondaryPart"&gt;|target&lt;/span&gt;&lt;/c1hjump&gt; the outer markup ends
		/// with "&lt;/span&gt;", so the span is checked next. Its content "|target" matches and is
		/// cleared, and the empty span is removed.
		/// </summary>
		internal static void RemoveD2HMLSecondaryPart(XmlNode node, string secondaryPart, int level)
		{
			// Below the top level, a nested hotspot is left alone so that its own secondary part
			// is not touched.
			if (level > 0 && !String.IsNullOrEmpty(GetD2HMLClassName(node as XmlElement, false)))
			{
				return;
			}
			// A null node (no last child) ends the descent.
			if (node == null) return;
			string text = node.InnerXml.TrimEnd();
			if (text.EndsWith(secondaryPart))
			{
				node.InnerXml = text.Substring(0, text.Length - secondaryPart.Length);
				// Remove node that was generated before if it is now empty 
				if (level > 0 && node.InnerXml == "")
				{
					XmlNode parent = node.ParentNode;
					if (parent != null)
					{
						parent.RemoveChild(node);
					}
				}
			}
			else
			{
				// The last child may be a text node; GetD2HMLClassName returns "" for it, so the
				// descent continues into it.
				RemoveD2HMLSecondaryPart(node.LastChild, secondaryPart, level + 1);
			}
		}

		/// <summary>
		/// Spaces are stripped first, so both display names and class names are recognised.
		/// </summary>
		internal static bool IsDHTMLClassName(string className)
		{
			string classNameToLook = GetHTMLStyleName(className);
			return String.Compare(classNameToLook, "C1HInlineExpand", true) == 0
				|| String.Compare(classNameToLook, "C1HInlinePopup", true) == 0
				|| String.Compare(classNameToLook, "C1HInlineDropdown", true) == 0;
		}

		/// <summary>
		/// The new text is stored the same way as the old one, in the attribute or in a span; empty
		/// text only removes the old part.
		/// </summary>
		internal static void ReplaceSecondaryPart(XmlElement element, string text)
		{
			bool isD2hmlAttribute = element.HasAttribute("d2hml");
			XHTMLSupport.RemoveD2HMLSecondaryPart(element);
			if (String.IsNullOrEmpty(text))
			{
				return;
			}
			if (isD2hmlAttribute)
			{
				element.SetAttribute("d2hml", text);
			}
			else
			{
				XHTMLSupport.SetTextSecondaryPart(element, "|" + text);
			}
		}

		/// <summary>
		/// Converts original text from Other Info window to internal representation.
		/// </summary>
		/// <param name="text">Original action argument from Other Info window.</param>
		/// <returns>Converted action argument.</returns>
		private string ConvertDHTMLTextToInnerText(string text, bool forDrowdown)
		{
			// For example, "a\rb\x0Bc" becomes "a</p><p>b<br />c", and for a dropdown
			// "<p>a</p><p>b<br />c</p>". ConvertDHTMLInnerTextToText reverses this.
			string invertedText = text.Trim();
			int l = invertedText.Length;
			if (invertedText.Length > 0 && invertedText[l - 1] == '\r')
			{
				invertedText = invertedText.Remove(l - 1);
			}
			// The text is encoded before tags are inserted, so characters typed by the user cannot
			// form markup.
			invertedText = HttpUtility.HtmlEncode(invertedText);
			invertedText = invertedText.Replace("\r", "</p><p>").Replace("\x0B", "<br />");
			return (forDrowdown ? "<p>" + invertedText + "</p>" : invertedText);
		}

		#endregion

		#region Searching hotspots

		private List<XmlElement> GetD2HMLSelectedNodes(C1TextRange range, string styleName, D2HMLDialogType type,
			SelectionModes selectionMode, out string retClassName, out string retBasicPart, out string retSecondaryPart)
		{
			retBasicPart = null;
			retClassName = null;
			retSecondaryPart = null;
			bool conditionalTypeSelected = type == D2HMLDialogType.ConditionalText;
			// The first style whose formatting is found decides the result; Hashtable order
			// decides which style is tried first.
			foreach (D2HMLStyle style in _styles.Values)
			{
				if (selectionMode != SelectionModes.Any ||
					style.IsConditional == conditionalTypeSelected)
				{	// nodes of conditional style only with conditional selection,
					// else only styles with right type (selection mode == SameType)
					// or with right HTML name (selection mode == SameStyle)
					if (selectionMode != SelectionModes.SameType || style.Type == type)
					{
						if (selectionMode != SelectionModes.SameStyle || style.Name == styleName)
						{
							// The display name is returned, not the HTML name.
							retClassName = style.Name;
							D2HMLCheckForStyleBehavior findStyleBehaviour = new D2HMLCheckForStyleBehavior(this, style.HTMLName, false);
							if (range.IsFormattingApplied(findStyleBehaviour))
							{
								retBasicPart = findStyleBehaviour.BasicPart;
								retSecondaryPart = findStyleBehaviour.SecondaryPart;
								return findStyleBehaviour.FoundElements;
							}
						}
					}
				}
			}
			return null;
		}

		#endregion

		/// <summary>
		/// A collapsed caret inserts a new element, named after the lowercased style, that holds
		/// the hotspot text. A real range is formatted in place instead, with block elements under
		/// conditional text wrapped afterwards.
		/// </summary>
		private void CreateHotspot(C1TextRange range, D2HMLHotspot hotspot, D2HMLEditModes mode, bool isConditional)
		{
			// Check if there is no selection
			if (range.IsEmpty && range.Count > 0)
			{
				// Without a document element nothing can be created, and the call does nothing.
				XmlElement documentElement = _editor.Document.DocumentElement;
				if (documentElement == null)
				{
					return;
				}
				// Create new node
				XmlElement element = _editor.Document.CreateElement(hotspot.Style.ToLower(), documentElement.NamespaceURI);
				element.InnerText = hotspot.Text;
				// Block containers and tooltip or title display keep properties in the d2hml
				// attribute; other elements get a trailing span.
				if (_editor.IsBlockContainerElement(element.Name) || hotspot.DisplayProperties == DisplayProperties.ToolTip
					|| hotspot.DisplayProperties == DisplayProperties.Title)
				{
					SetD2HMLAttribute(element, hotspot.Properties);
				}
				else
				{
					XHTMLSupport.SetTextSecondaryPart(element, hotspot.Properties);
				}
				range.SetXmlElement(element);
				// Adds a following node, so the caret can leave the new element.
				AppendExtraNodeIfNeeded(element);
			}
			else
			{
				// Apply hotspot class
				string className = hotspot.Style;
				// The class is lowercased, as it is when the element is created from a collapsed
				// caret.
				string classNameToApply = className.ToLower();
				bool isDHTMLClass = IsDHTMLClassName(className);
				string secondaryPart = isDHTMLClass ? "" : hotspot.Properties;
				bool storeInAttribute = hotspot.DisplayProperties == DisplayProperties.ToolTip
					|| hotspot.DisplayProperties == DisplayProperties.Title;
				D2HMLApplyStyleBehavior applyStyleBehaviour =
					new D2HMLApplyStyleBehavior(this, mode, hotspot, isConditional, IsRangeWithinCell(range));
				// The editor calls back into the behaviour for each node. Block elements kept for
				// conditional text are left in BlockConditionalElements.
				range.ApplyFormatting(classNameToApply, null, applyStyleBehaviour);
				XmlElement currentElement = null;
				XmlElement blockElement = null;
				List<XmlElement> blockElementList = new List<XmlElement>();

				#region Adding p tags if needed

				// Plain conditional text uses the separate block tag when it wraps blocks, for
				// example "c1hconditional" becomes "c1hconditionalblock".
				bool isConditionalBlockStyle = String.Compare(classNameToApply, "C1HConditional", true) == 0;
				string elementName = isConditionalBlockStyle ? (classNameToApply + "block") : classNameToApply;
				foreach (XmlElement element in applyStyleBehaviour.BlockConditionalElements)
				{
					if (_editor.ElementCanContainTag(elementName, element.Name))
					{
						// blockElement holds the node that followed the previously wrapped
						// element. Elements that follow each other therefore share one wrapper:
						// p1, p2 and p3 in a row get one container, and a gap starts a second one.
						if (element != blockElement)
						{
							currentElement = null;
						}
						// The next node is read before the element is moved into the wrapper.
						blockElement = XmlUtils.GetNextXmlNode(element, null, false, true) as XmlElement;
						if (currentElement == null)
						{
							currentElement = element.OwnerDocument.CreateElement(elementName, element.NamespaceURI);
							element.ParentNode.InsertBefore(currentElement, element);
							currentElement.AppendChild(element);
							blockElementList.Add(currentElement);
						}
						else
						{
							currentElement.AppendChild(element);
						}
					}
					else
					{
						// An element that cannot sit inside the wrapper gets the hotspot directly,
						// and the next wrappable element starts a new wrapper.
						currentElement = null;
						// Elements that cannot hold text, such as tables, must keep the secondary
						// part in the attribute.
						bool storeInAttr = storeInAttribute || !_editor.ElementCanContainText(element.Name);
						ApplyHotspot(element, hotspot.Style, secondaryPart, storeInAttr, hotspot.IsTextChanged ? hotspot.Text : null);
					}
				}

				// The class and secondary part go onto the wrappers only after all wrapping is
				// done.
				foreach (XmlElement element in blockElementList)
				{
					ApplyHotspot(element, className, secondaryPart, storeInAttribute, hotspot.IsTextChanged ? hotspot.Text : null);
				}

				#endregion
			}
		}

		/// <summary>
		/// Each element goes through three steps: pairing its DHTML text element with the new
		/// style, deciding on a rename, and rewriting the secondary part and text. Renames run
		/// last.
		/// </summary>
		private void EditHotspot(D2HMLEditModes mode, List<XmlElement> elementsToEdit, D2HMLHotspot oldHotspot, D2HMLHotspot newHotspot)
		{
			string styleName = newHotspot.Style;
			bool isDHTMLClassName = IsDHTMLClassName(newHotspot.Style);
			List<XmlElement> elementsToRename = new List<XmlElement>();

			foreach (XmlElement element in elementsToEdit)
			{
				// The class read here is the element's current one, from its tag, class or d2hml
				// attribute.
				string className = GetD2HMLClassName(element, false);

				// Step 1. Edit or remove inner hidden <span> element for DHTML hotspot types (Expand, Popup, Dropdown)
				if (mode != D2HMLEditModes.Direct)
				{
					if (IsDHTMLClassName(className))
					{	// there is hidden <span> tag that contains hotspot properties for DHTML
						XmlElement textElement = FindDHTMLElement(_editor, element, className, false) as XmlElement;
						if (isDHTMLClassName && textElement == null) // DHTML => DHTML, hidden <span> is missing
						{
							CreateDHTMLTextElement(element, styleName, newHotspot.Properties);
						}
						else if (isDHTMLClassName) // DHTML => DHTML, change hidden <span>
						{
							EditDHTMLTextElement(element, textElement, styleName, newHotspot.Properties);
						}
						else if (textElement != null) // DHTML => not DHTML, remove hidden <span>
						{
							XmlUtils.RemoveNode(textElement, true);
						}
					}
					else if (isDHTMLClassName) // not DHTML => DHTML, create and hide <span>
					{
						CreateDHTMLTextElement(element, styleName, newHotspot.Properties);
					}
				}

				// Step 2. Update node style, remove extra tag if required.
				string elementClassName = GetD2HMLClassName(element.Name, false);
				// When the tag name itself is the hotspot class, the style is carried by renaming
				// the tag. The class name is cleared so that no class attribute is written.
				if (!String.IsNullOrEmpty(elementClassName))
				{	// there is extra tag
					if (!AreEqualD2HMLClassNames(elementClassName, styleName)) // new style is different, need to change
					{
						elementsToRename.Add(element);
					}
					// Set style name as attribute instead of element name later
					className = null;
				}

				// Step 3. Edit attribute or text secondary part
				RemoveD2HMLSecondaryPart(element);
				// The old secondary part was removed just before, so the new part is not appended
				// to it. DHTML styles keep their properties in the text element, so they get none
				// here.
				ApplyHotspot(element, className, isDHTMLClassName ? "" : newHotspot.Properties,
					newHotspot.DisplayProperties == DisplayProperties.ToolTip || newHotspot.DisplayProperties == DisplayProperties.Title,
					newHotspot.IsTextChanged ? newHotspot.Text : null);
			}

			// It is important to rename tags after all other changes,
			// because new tag can be parent or child of an old tag
			// so 'element' variable will be invalid after renaming
			// and all operations with the variable will be wrong
			string newClassName = styleName.ToLower();
			// For example, a new style "C1H Popup" renames the tag to "c1h popup" after
			// lowercasing, with the space kept.
			foreach (XmlElement element in elementsToRename)
			{
				XmlUtils.RenameElement(element, newClassName);
			}
		}

		#region Creating DHTML hotspots

		/// <summary>
		/// The text element is named after the lowercased text style, for example "c1hpopuptext"
		/// for a popup link. It is inserted right after the place FindDHTMLElement returns.
		/// </summary>
		private void CreateDHTMLTextElement(XmlElement linkElement, string className, string text)
		{
			bool isDropdown = IsDropdownClassName(className);
			string dhtmlTextClassName = GetDHTMLTextStyleNameByLinkStyleName(className).HTMLName;
			// Expand and popup text goes right after the link, while dropdown text goes after the
			// enclosing block or after other dropdown text.
			XmlNode parent = FindDHTMLElement(_editor, linkElement, className, true);
			XmlDocument document = linkElement.OwnerDocument;
			XmlElement element = document.CreateElement(dhtmlTextClassName.ToLower(), linkElement.NamespaceURI);
			parent.ParentNode.InsertAfter(element, parent);
			// Dropdown text is wrapped in paragraphs; expand and popup text is not.
			element.InnerXml = ConvertDHTMLTextToInnerText(text, isDropdown);
			AppendExtraNodeIfNeeded(element);
		}

		#endregion

		#region Editing DHTML hotspot

		/// <summary>
		/// Switching between dropdown and expand or popup changes where the text element belongs,
		/// so it is recreated. Otherwise it is edited and renamed in place.
		/// </summary>
		private void EditDHTMLTextElement(XmlElement linkElement, XmlElement textElement, string className, string newText)
		{
			string prevClassName = GetD2HMLClassName(linkElement, false);
			bool needToEditClassName = String.Compare(className, prevClassName, true) != 0;
			// The new text is compared with the element's decoded content, so unchanged text
			// leaves the markup untouched.
			bool needToEditText = newText != ConvertDHTMLInnerTextToText(textElement, false);
			bool needToChangeDirection = IsDropdownClassName(className);
			bool isPrevDropdown = IsDropdownClassName(prevClassName);
			// If editing link changes direction type we need to remove tooltip and create new tooltip
			if (needToChangeDirection != isPrevDropdown)
			{
				// The old element is removed first, and CreateDHTMLTextElement then inserts one at
				// the new place.
				XmlUtils.RemoveNode(textElement, true);
				FindDHTMLElement(_editor, linkElement, className, true);
				string text = needToEditText ? newText : ConvertDHTMLInnerTextToText(textElement, false);
				CreateDHTMLTextElement(linkElement, className, text);
			}
			else
			{
				// The content is rewritten only if the text changed, and the element is renamed
				// only if the link class changed.
				if (needToEditText)
				{
					textElement.InnerXml = ConvertDHTMLTextToInnerText(newText, needToChangeDirection);
				}
				if (needToEditClassName)
				{	// rename tooltip
					XmlUtils.RenameElement(textElement, GetDHTMLTextStyleNameByLinkStyleName(className).HTMLName.ToLower());
				}
			}
		}

		private void ApplyHotspot(XmlElement element, string className, string secondaryPart,
			bool storeInAttribute, string newText)
		{
			// Apply hotspot class
			if (!String.IsNullOrEmpty(className))
			{
				// The existing class decides whether the hotspot class can take over the
				// attribute.
				string prevClassName = element.GetAttribute("class");
				// An empty class, or one that is already a D2HML class, is replaced.
				if (String.IsNullOrEmpty(prevClassName) ||
					!String.IsNullOrEmpty(XHTMLSupport.GetD2HMLClassName(prevClassName, false)))
				{	// class="" or class="C1HExpand"
					if (String.Compare(prevClassName, className, true) != 0)
					{
						element.SetAttribute("class", className);
					}
				}
				else	// class="nonD2H"	
				{	// add className to secondary part because class="..." is used by user's style
					// A user class stays, and the hotspot class goes in front of the secondary
					// part instead. For example, class="note" with C1HJump and "|t" stores
					// "C1HJump|t", which GetD2HMLClassName reads back from the d2hml attribute.
					secondaryPart = secondaryPart.Insert(0, className);
				}
			}
			// Set new text if needed (used in Links and Keywords)
			if (!String.IsNullOrEmpty(newText) &&
				newText != element.InnerText)
			{
				// Setting InnerText replaces all content, so this runs before the secondary part
				// is appended.
				element.InnerText = newText;
			}
			if (!String.IsNullOrEmpty(secondaryPart))
			{
				// Tables, images, objects and tooltip or title display keep the part in the d2hml
				// attribute.
				if (_editor.IsBlockContainerElement(element.Name) || storeInAttribute)
				{	// store in attribute: not tables, images or objects, or if needed to use with tooltips or titles
					SetD2HMLAttribute(element, secondaryPart);
				}
				else
				{
					XHTMLSupport.SetTextSecondaryPart(element, secondaryPart);
				}
			}
			// Adds a following node, so the caret can leave the element.
			AppendExtraNodeIfNeeded(element);
		}

		/// <summary>
		/// Adds a node after the node if it is the last node in a container.
		/// </summary>
		private void AppendExtraNodeIfNeeded(XmlNode node)
		{
			// Whether the element is inline is decided once, for the starting node, and holds
			// while the loop climbs.
			bool isInline = _editor.IsInlineElement(node.Name);
			// The loop climbs only while the current node is the last child of its parent.
			while (node != null && node.NextSibling == null)
			{
				XmlNode parent = node.ParentNode;
				if (parent != null)
				{
					// An inline element at the end of a paragraph gets a no-break space after it,
					// which gives the caret a place outside the hotspot.
					if (isInline && _editor.IsParagraphElement(parent.Name))
					{	// we are inside div/p
						parent.AppendChild(parent.OwnerDocument.CreateTextNode(Char.ConvertFromUtf32(0xa0)));
						return;
					}
					else
					{
						// Inline content at the end of another block, such as a table cell or div,
						// gets nothing.
						if (isInline && _editor.IsBlockElement(parent.Name))
						{	// we are inside table/div
							return;
						}
						// A block element at the end of the body gets a new paragraph holding a
						// no-break space.
						if (!isInline && parent.Name == "body")
						{	// we are the last block element in document - add p without shifting focus
							XmlNode newNode = parent.OwnerDocument.CreateElement("p", parent.OwnerDocument.DocumentElement.NamespaceURI);
							parent.AppendChild(newNode);
							newNode.InnerXml = Char.ConvertFromUtf32(0xa0);
							return;
						}
						else
						{
							node = parent;
						}
					}
				}
			}
		}

		#endregion

		#region Common

		/// <summary>
		/// Appends a span with the secondary part class holding the text
		/// </summary>
		internal static void SetTextSecondaryPart(XmlElement element, string text)
		{
			// Callers pass the text with its leading '|', so it matches what
			// RemoveD2HMLSecondaryPart looks for.
			XmlDocument document = element.OwnerDocument;
			XmlElement dhmlSpan = document.CreateElement("span", document.DocumentElement.NamespaceURI);
			element.AppendChild(dhmlSpan);
			dhmlSpan.SetAttribute("class", "C1HSecondaryPart");
			// InnerText escapes the text, so '|' and other characters are kept as plain text.
			dhmlSpan.InnerText = text;
		}

		/// <summary>
		/// Follows a chain of single element children and returns true at the first conditional
		/// hotspot. For example,
		/// &lt;b&gt;&lt;i&gt;&lt;c1honline&gt;x&lt;/c1honline&gt;&lt;/i&gt;&lt;/b&gt; gives true
		/// for b.
		/// </summary>
		private bool HasSinglechildConditionalHotspotInside(XmlNode node)
		{
			if (node is XmlElement && node.ChildNodes.Count == 1 && node.FirstChild is XmlElement)
			{
				string className = GetD2HMLClassName(node.FirstChild as XmlElement, true);
				if (!String.IsNullOrEmpty(className))
				{
					return true;
				}
				return HasSinglechildConditionalHotspotInside(node.FirstChild);
			}
			return false;
		}

		/// <summary>
		/// Gets basic part of D2HML hotspot (Before the first '|')
		/// </summary>
		private string GetBasicPart(XmlElement element)
		{
            // InnerText includes the secondary span, so "Topic|target" gives "Topic".
            D2HMLHotspot hotspot = new D2HMLHotspot(element.InnerText);
			return hotspot.Text;
		}

		/// <summary>
		/// Gets last class part of D2HML hotspot (After the first '|')
		/// </summary>
		internal static string GetSecondaryPart(XmlElement element)
		{
			// The attribute, when present, takes precedence over the element text.
			string attributeValue = element.GetAttribute("d2hml");
			string text = null;
			if (String.IsNullOrEmpty(attributeValue))
			{	// not d2hml tag have secondary part in text
				// Without the attribute, the element text including its C1HSecondaryPart span is
				// parsed.
				text = element.InnerText;
			}
			else if (attributeValue[0] != '|')
			{
				// An attribute written by SetD2HMLAttribute has no leading '|', for example
				// "target"; adding it back gives "|target".
				text = "|" + attributeValue; // for compatibility with HMTL styles
			}
			else
			{
				text = attributeValue; // normal d2hml style
			}
            D2HMLHotspot hotspot = new D2HMLHotspot(text);
			string properties = hotspot.Properties;
			// The result is "" or the properties with a leading '|'.
			return String.IsNullOrEmpty(properties) ? "" : "|" + properties;
		}

		private void ClearD2HMLHotspot(XmlElement element)
		{
			// The class is read before anything is removed, because the DHTML lookup depends on
			// it.
			string className = GetD2HMLClassName(element, false);

			// Remove inner <c1hExpandText|PopupText|DropdownDDText>
			if (IsDHTMLClassName(className))
			{
				// The paired text element is removed first, while the link still carries the class
				// used to find it.
				XmlElement textElement = FindDHTMLElement(_editor, element, className, false) as XmlElement;
				if (textElement != null)
				{
					XmlUtils.RemoveNode(textElement, true);
				}
			}

			// Remove |secondary\part specified in text
			XHTMLSupport.RemoveD2HMLSecondaryPart(element);

			// Remove class="C1H*" of <a class="C1H*" 
			string classNameAttribute = element.GetAttribute("class");
			// Only a D2HML class is removed; a user class stays.
			if (!String.IsNullOrEmpty(XHTMLSupport.GetD2HMLClassName(classNameAttribute, false)))
			{
				element.RemoveAttribute("class");
			}

			// Remove container tags generated by D2HML
            if (!String.IsNullOrEmpty(GetD2HMLClassName(element.Name, false)) ||
                ((element.Name == "span" || element.Name == "div") && !XmlUtils.ElementHasAttributes(element)))
			{
				// Tags named after a hotspot, and bare span or div wrappers with no attributes
				// left, are removed.
				XmlUtils.RemoveNode(element, false);
			}
		}

		/// <summary>
		/// Checks whether there are differencies between nodesToEdit and range selection
		/// </summary>
		private bool NodesOutOfRange(List<XmlElement> nodesToEdit, C1TextRange range)
		{
			// Null, empty or missing ranges count as out of range. Only the start of the first
			// element and the end of the last element are compared with the selection.
			if (nodesToEdit == null || nodesToEdit.Count == 0 || range.Count == 0)
			{
				return true;
			}
			// One range is reused and moved to the first element, then to the last.
			C1TextRange elementRange = _editor.CreateRange();
			for (int i = 0; i < 2; i++)
			{
				XmlElement element = nodesToEdit[i == 0 ? 0 : nodesToEdit.Count - 1];
				elementRange.MoveTo(element);
				if ((i == 0 && !range.Start.EqualsByTextPosition(elementRange.Start)) ||
					(i == 1 && !range.End.EqualsByTextPosition(elementRange.End)))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Checks whether the cursor has started or ended in table cell
		/// </summary>
		private bool IsRangeWithinCell(C1TextRange range)
		{
			// There is only implementation for cursor in some position
			if (range.Count != 1) return false;
			// The clone is normalized, so the selection itself is not changed.
			C1TextRange startRange = range.Clone();
			startRange.Normalize();
			XmlNode node = startRange.Node;
			return XmlUtils.GetTableCell(node) != null;
		}

		/// <summary>
		/// Sets new value to d2hml atribute of a tag
		/// </summary>
		/// <param name="text">The second part of d2hml text</param>
		private void SetD2HMLAttribute(XmlElement element, string text)
		{
			// For example, "|target" is stored as "target"; GetSecondaryPart adds the '|' back
			// when reading.
			string value = text.StartsWith("|") ? text.Substring(1) : text;
			element.SetAttribute("d2hml", value);
		}
		#endregion

		#region Inline and Collapsible Sections

		/// <summary>
		/// Direct mode applies the named style as a block container. CommandBarAction finds the
		/// section bounds, shows the dialog and marks the header and end. Other modes return false.
		/// </summary>
		private bool EditCollapsibleSection(string styleName, D2HMLEditModes mode)
		{
			C1TextRange selectedRange = _editor.Selection;
			if (mode == D2HMLEditModes.Direct)
			{
				if (String.IsNullOrEmpty(styleName)) return false;

				#region Transaction

				_editor.BeginTransaction(Resources.sTransactionNewD2HMLHotspot);

				try
				{
					// Direct mode needs no bounds; the editor applies the style to the selection.
					selectedRange.ApplyFormatting(styleName.ToLower(), null, C1StyleType.BlockContainer);
					_editor.CommitTransaction();
				}
				catch
				{
					_editor.RollbackTransaction();
					throw;
				}
				#endregion
				return true;
			}

			if (mode == D2HMLEditModes.CommandBarAction)
			{
				XmlNode sectionStart = null;
				XmlNode sectionEnd = null;
				bool isValid = GetSectionBounds(selectedRange, out sectionStart, out sectionEnd);
				if (!isValid) return false;

				string existingSectionStyle;
				// The header's marker is turned into the display name the dialog expects. A header
				// without a start marker gets an empty style, which means a new section.
				if (!IsCollapsibleSection(sectionStart, true, true, false, out existingSectionStyle))
					existingSectionStyle = string.Empty;
				else if (String.Compare(existingSectionStyle, "C1SectionExpanded", true) == 0)
					existingSectionStyle = "C1 Section Expanded";
				else if (String.Compare(existingSectionStyle, "C1SectionCollapsed", true) == 0)
					existingSectionStyle = "C1 Section Collapsed";

				// When only the header is selected, the section body and end marker stay as they
				// are.
				bool onlyHeaderSelected = (sectionStart == sectionEnd);
				D2HMLHotspot inputHotspot = new D2HMLHotspot();
				inputHotspot.Text = sectionStart.InnerText;
				// The dialog shows the text of the section body.
				inputHotspot.Properties = GetCollapsibleSectionText(sectionStart, sectionEnd, onlyHeaderSelected);
				inputHotspot.Style = existingSectionStyle;
				D2HMLHotspot outputHotspot = this.GetD2HMLHotSpot(D2HMLDialogType.CollapsibleSection, inputHotspot);
				if (outputHotspot == null) return false;

				// An empty existing style means a new section, and the transaction is named for
				// that.
				bool styleRemoved = String.IsNullOrEmpty(existingSectionStyle);

				#region Transaction

				_editor.BeginTransaction(styleRemoved ? Resources.sTransactionNewD2HMLHotspot : Resources.sTransactionEditDTHMLHotspot);

				try
				{
					// Markers between the new bounds and the old end marker after them are removed
					// first, so sections do not overlap.
					if (!onlyHeaderSelected)
					{
						RemoveOldCollapsibleSections(sectionStart, sectionEnd);
					}

					// The header is renamed only when its tag differs, ignoring case, from the
					// chosen style.
					if (String.Compare(sectionStart.Name, outputHotspot.Style, true) != 0)
					{
						XmlNodeHelper.ReplaceNode(sectionStart, outputHotspot.Style.ToLower(), true);
					}

					if (!onlyHeaderSelected)
					{
						// A list or table cannot take the end marker. Either an empty paragraph or
						// heading after it, empty or holding only a no-break space, is reused, or
						// a new paragraph is inserted.
						if (!_collapsibleSectionParagraphTags.Contains(sectionEnd.Name.ToLower()) &&
							!IsCollapsibleSection(sectionEnd.NextSibling, true, true, true))
						{
							// Section ends in existing p or h or a new p should be added
							XmlNode extraNode = sectionEnd.NextSibling;
							if (extraNode != null && _collapsibleSectionParagraphTags.Contains(extraNode.Name.ToLower())
								&& (String.IsNullOrEmpty(extraNode.InnerText) || String.Equals(extraNode.InnerText, Common.NBSP)))
							{
								sectionEnd = extraNode;
							}
							else
							{
								XmlDocument doc = sectionEnd.OwnerDocument;
								XmlNode paragraph = doc.CreateElement("p", doc.DocumentElement.NamespaceURI);
								paragraph.AppendChild(doc.CreateTextNode(Common.NBSP));
								sectionEnd.ParentNode.InsertAfter(paragraph, sectionEnd);
								sectionEnd = paragraph;
							}
						}

						// The end node is renamed to the end marker unless it already is a section
						// start.
						if (!IsCollapsibleSection(sectionEnd, true, true, false))
						{
							XmlNodeHelper.ReplaceNode(sectionEnd, "C1SectionEnd".ToLower(), true);
						}
					}
					_editor.CommitTransaction();
				}
				catch
				{
					_editor.RollbackTransaction();
					throw;
				}

				#endregion

				return true;
			}
			return false;
		}

		/// <summary>
		/// Collects the text of the siblings after the header. With only the header selected, it
		/// stops before the next section start or after the end marker.
		/// </summary>
		private string GetCollapsibleSectionText(XmlNode start, XmlNode end, bool onlyHeaderSelected)
		{
			StringBuilder text = new StringBuilder();
			for (XmlNode node = start.NextSibling; node != null; node = node.NextSibling)
			{
				if (onlyHeaderSelected && IsCollapsibleSection(node, true, true, false)) break;
				BuildNodeText(text, node);
				if (node == end || (onlyHeaderSelected && IsCollapsibleSection(node, false, false, true))) break;
			}
			// Trailing paragraph breaks are dropped, for example "a\rb\r" becomes "a\rb".
			while (text.Length > 0 && text[text.Length - 1] == '\r')
			{
				text.Length--;
			}
			return text.ToString();
		}

		/// <summary>
		/// Text nodes add their value. Option, optgroup and colgroup add nothing. Images, objects
		/// and line breaks add a space. Block, table and list item elements add one '\r' after
		/// their content, never two in a row.
		/// </summary>
		private void BuildNodeText(StringBuilder text, XmlNode node)
		{
			string name = node.Name.ToLower();
			if (XmlNodeHelper.IsTextNode(node))
			{
				text.Append(node.Value);
				return;
			}
			if (name == "optgroup" || name == "option" || name == "colgroup")
			{
				return;
			}
			for (int i = 0; i < node.ChildNodes.Count; i++)
			{
				BuildNodeText(text, node.ChildNodes[i]);
			}
			if (name == "img" || name == "object" || name == "br")
			{
				text.Append(' ');
				return;
			}
			// The break is not added at the very start, so a leading empty block adds no '\r'.
			if (text.Length > 0 && text[text.Length - 1] != '\r' &&
				(Common.StandardBlockXHTMLElements.Contains(name) || Common.TableContentXHTMLElements.Contains(name)
					|| Common.ListItemXHTMLElements.Contains(name)))
			{
				text.Append('\r');
			}
		}

		/// <summary>
		/// First clears every marker strictly between start and end. Then it removes end markers
		/// after end, stopping at the next section start, which is left in place.
		/// </summary>
		private void RemoveOldCollapsibleSections(XmlNode start, XmlNode end)
		{
			XmlNode next = null;
			for (XmlNode node = start.NextSibling; node != null; node = next)
			{
				// The next sibling is read before removal, because the node may be replaced.
				next = node.NextSibling;
				if (node == end) break;
				RemoveCollapsibleSection(node, true, true, true);
			}
			for (XmlNode node = end.NextSibling; node != null; node = next)
			{
				next = node.NextSibling;
				bool startFound = IsCollapsibleSection(node, true, true, true);
				RemoveCollapsibleSection(node, false, false, true);
				if (startFound) break;
			}
		}

		/// <summary>
		/// The flags choose which markers count; names are compared ignoring case.
		/// </summary>
		private bool IsCollapsibleSectionName(string name, bool checkCollapsed, bool checkExpanded, bool checkEnd)
		{
			if (checkExpanded && String.Compare(name, "C1SectionExpanded", true) == 0) return true;
			if (checkCollapsed && String.Compare(name, "C1SectionCollapsed", true) == 0) return true;
			if (checkEnd && String.Compare(name, "C1SectionEnd", true) == 0) return true;
			return false;
		}

		private bool IsCollapsibleSection(XmlNode node, bool checkCollapsed,
			bool checkExpanded, bool checkEnd)
		{
			string dummy;
			return IsCollapsibleSection(node, checkCollapsed, checkExpanded, checkEnd, out dummy);
		}

		/// <summary>
		/// The tag name is checked first, then the class attribute; sectionName holds the matched
		/// name, or empty when nothing matches or the node is null.
		/// </summary>
		private bool IsCollapsibleSection(XmlNode node, bool checkCollapsed,
			bool checkExpanded, bool checkEnd, out string sectionName)
		{
			bool result = false;
			sectionName = string.Empty;
			if (node != null)
			{
				sectionName = node.Name;
				result = IsCollapsibleSectionName(sectionName, checkCollapsed, checkExpanded, checkEnd);
				if (!result && node.Attributes != null)
				{
					sectionName = XmlNodeHelper.ReadStringAttribute(node.Attributes, "class", string.Empty);
					result = IsCollapsibleSectionName(sectionName, checkCollapsed, checkExpanded, checkEnd);
				}
				if (!result) sectionName = string.Empty;
			}
			return result;
		}

		private void RemoveCollapsibleSection(XmlNode node, bool removeCollapsed, bool removeExpanded, bool removeEnd)
		{
			// A matching marker class is removed from the attribute.
			if (node != null && node.Attributes != null)
			{
				string attValue = XmlNodeHelper.ReadStringAttribute(node.Attributes, "class", string.Empty);
				if (IsCollapsibleSectionName(attValue, removeCollapsed, removeExpanded, removeEnd))
					node.Attributes.RemoveNamedItem("class");
			}
			// An element whose tag is a matching marker becomes a p.
			if (node != null && IsCollapsibleSectionName(node.Name, removeCollapsed, removeExpanded, removeEnd))
				XmlNodeHelper.ReplaceNode(node, "p", true);
		}
		#endregion
		#endregion

		#region DHTML Support

		/// <summary>
		/// Static, so every instance reads and writes the same mode.
		/// </summary>
		private static XHTMLMode _mode = XHTMLMode.None;

		internal static XHTMLMode Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				_mode = value;
			}
		}

		#region Tooltips

		/// <summary>
		/// Reverses ConvertDHTMLTextToInnerText. Each p adds '\r' before its content and each br
		/// adds '\x0B', or spaces when forDescription is set. For example,
		/// "&lt;p&gt;a&lt;/p&gt;&lt;p&gt;b&lt;/p&gt;" gives "\ra\rb", trimmed to "a\rb".
		/// </summary>
		internal static string ConvertDHTMLInnerTextToText(XmlElement element, bool forDescription)
		{
			string text = "";
			// Text node values are already decoded, so the HTML encoding used when writing is
			// undone.
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Text)
				{
					text += node.Value;
				}
				else if (node.NodeType == XmlNodeType.Element)
				{
					// A p adds its break and then its content, because the br test below falls
					// through to the recursion for p.
					if (node.Name == "p")
					{
						text += (forDescription ? " " : "\r");
					}
					if (node.Name == "br")
					{
						text += (forDescription ? " " : "\x0B");
					}
					else
					{
						text += ConvertDHTMLInnerTextToText(node as XmlElement, forDescription);
					}
				}
			}
			return forDescription ? text.Trim(_dhtmlTextBoundChars) : text.Trim();
		}

		/// <summary>
		/// Gets text element from link element depending on class name and parent element.
		/// </summary>
		/// <param name="findPlace">True to find a position to insert node, false to find exact node</param>
		internal static XmlNode FindDHTMLElement(C1Editor editor, XmlElement element, string className, bool findPlace)
		{
			// Expand and popup text sits right after the link. Dropdown text sits after the
			// enclosing block, behind the text of any later dropdown links in that block.
			string textClassName = GetDHTMLTextStyleNameByLinkStyleName(className).HTMLName;
			bool isDropdown = IsDropdownTextClassName(textClassName);
			if (isDropdown)
			{
				// Search forward while block element or D2HMLDropdown class not found
				bool blockElementFound = false;
				XmlElement prevElement = element;
				XmlElement nextElement = element;
				// Counts this link plus every dropdown link after it up to the next block, cell or
				// list item.
				int count = 1; // count of elements before current
				while (!blockElementFound)
				{
					prevElement = nextElement;
					nextElement = XmlUtils.GetNextXmlNode(prevElement, null, true, true) as XmlElement;
					if (nextElement == null)
						break;
					string tagName = nextElement.Name;
					// A block, table cell or list item ends the search.
					if (editor.IsBlockElement(tagName) ||
						XmlUtils.IsTableCellTagName(tagName) || XmlUtils.IsListItemTagName(tagName))
					{
						blockElementFound = true;
					}
					else if (IsDropdownClassName(GetD2HMLClassName(nextElement, false)))
					{
						// Each further dropdown link in the same block adds one to the count.
						count++;
					}
				}
				// Don't need in free place in parent element
				if (count == 1 && findPlace)
				{
					// When this is the last dropdown link in its block, new text goes at the end
					// of the enclosing block.
					return GetNodeToAppendDHTMLTextElement(editor, element);
				}
				// Search for placeholder or exact node to find after the element found
				while (count > 1)
				{
					// Steps over one following node for each later dropdown link in the block.
					prevElement = nextElement;
					count--;
					nextElement = XmlUtils.GetNextXmlNode(prevElement, null, false, true) as XmlElement;
				}
				// With findPlace set, the new text is inserted after this node.
				if (findPlace) return prevElement;
				// If the next nodes are not expand (popup) and text or 
				// there is no text return placeholder (null)
				if (String.Compare(textClassName, GetD2HMLClassName(nextElement, false), true) == 0)
				{
					// Returns the text element only if the node reached has the matching text
					// class; otherwise the result is null.
					return nextElement;
				}
			}
			else
			{
				// For expand or popup, the insertion point is the link itself.
				if (findPlace) return element;
				XmlElement nextElement = XmlUtils.GetNextXmlNode(element, null, false, true) as XmlElement;
				if (nextElement != null && String.Compare(textClassName, GetD2HMLClassName(nextElement, false), true) == 0)
				{
					return nextElement;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets link element from text element depending on class name.
		/// </summary>
		internal static XmlElement FindDHTMLLinkElement(C1Editor editor, XmlElement element, string className)
		{
			// The reverse of FindDHTMLElement: expand and popup links are the node right before
			// the text, and dropdown links are found by counting back.
			string linkClassName = GetDHTMLLinkStyleNameByTextStyleName(className).HTMLName;
			bool isDropdown = IsDropdownClassName(linkClassName);
			if (isDropdown)
			{
				// Search backward while expand (popup) link and text elements 
				// with the same parent element and style are found
				XmlElement prevElement = element;
				XmlElement nextElement = element;
				// Counts this text element plus the dropdown text elements directly before it.
				int count = 1;
				while (true)
				{
					nextElement = prevElement;
					prevElement = XmlUtils.GetPreviousXmlNode(nextElement, null, false, true) as XmlElement;
					if (prevElement == null || !IsDropdownTextClassName(GetD2HMLClassName(prevElement, false))) break;
					count++;
				}
				// Nothing is found when no node comes before the run of text elements.
				if (prevElement == null) return null;
				// Search for exact link element
				XmlElement stopElement = XmlUtils.GetPreviousXmlNode(prevElement, null, false, true) as XmlElement;
				// Walks back until as many dropdown links as counted text elements have been
				// passed; the last one passed is the link.
				while (count > 0)
				{
					nextElement = prevElement;
					if (IsDropdownClassName(GetD2HMLClassName(nextElement, false)))
					{
						count--;
					}
					prevElement = XmlUtils.GetPreviousXmlNode(nextElement, null, true, true) as XmlElement;
					// The walk stops at the start of the document or at the node before the run of
					// text elements.
					if (prevElement == null || prevElement == stopElement) break;
				}
				// A link is returned only when the count reached zero.
				if (count == 0 && nextElement != null) return nextElement;
			}
			else
			{
				// Non-dropdown text belongs only to the node right before it, and only if its
				// class matches.
				XmlElement prevElement = XmlUtils.GetPreviousXmlNode(element, null, false, true) as XmlElement;
				if (prevElement != null && String.Compare(linkClassName, GetD2HMLClassName(prevElement, false), true) == 0)
				{
					return prevElement;
				}
			}
			return null;
		}
		#endregion

		/// <summary>
		/// Returns the canonical class, or "" when the element is null or no D2HML class is found.
		/// </summary>
		internal static string GetD2HMLClassName(XmlElement element, bool conditionalOnly)
		{
			if (element == null) return "";
			// The tag name is checked first, then the class attribute, then the part of the d2hml
			// attribute before '|', where ApplyHotspot puts the hotspot class when a user class is
			// present.
			string className = GetD2HMLClassName(element.Name, conditionalOnly);
			if (!String.IsNullOrEmpty(className))
			{
				return className;
			}
			className = GetD2HMLClassName(element.GetAttribute("class"), conditionalOnly);
			if (!String.IsNullOrEmpty(className))
			{
				return className;
			}
			if (element.HasAttribute("d2hml"))
			{
				string attributeValue = element.GetAttribute("d2hml");
				int index = attributeValue.IndexOf('|');
				if (index >= 0)
				{
					// For example, "C1HJump|t" gives "C1HJump".
					attributeValue = attributeValue.Remove(index).Trim();
					className = GetD2HMLClassName(attributeValue, conditionalOnly);
					if (!String.IsNullOrEmpty(className))
					{
						return className;
					}
				}
			}
			return "";
		}

		/// <summary>
		/// A linear, case-insensitive scan of the style table, so "c1hjump" returns "C1HJump".
		/// </summary>
		internal static string GetD2HMLClassName(string name, bool conditionalOnly)
		{
			if (String.IsNullOrEmpty(name)) return "";
			foreach (D2HMLStyle style in _styles.Values)
			{
				if (String.Compare(style.HTMLName, name, true) == 0)
				{
					// With conditionalOnly set, non-conditional classes give "".
					if (!conditionalOnly || style.IsConditional)
					{
						return style.HTMLName;
					}
				}
			}
			return "";
		}

		/// <summary>
		/// The two conditional names count as equal; all other names are compared ignoring case.
		/// </summary>
		internal static bool AreEqualD2HMLClassNames(string className1, string className2)
		{
			string name1 = (String.Compare(className1, "C1HConditionalBlock", true) == 0) ?
				"C1HConditional" : className1;
			string name2 = (String.Compare(className2, "C1HConditionalBlock", true) == 0) ?
				"C1HConditional" : className2;
			return String.Compare(name1, name2, true) == 0;
		}

		/// <summary>
		/// Exends the range to the whole word if the range is collapsed.
		/// </summary>
		/// <param name="selectRange">True to select changed range</param>
		internal static void ExpandToWord(C1.Win.C1Editor.C1TextRange range, bool selectRange)
		{
			// Works only for a single range.
			if (range.Count == 1)
			{
				string text = range.Text;
				// When the text already ends in whitespace, the end stays put; otherwise it moves
				// to the next word.
				bool isLastSpace = !String.IsNullOrEmpty(text) && Char.IsWhiteSpace(text[text.Length - 1]);
				if (!isLastSpace)
					range.End.Move(MoveUnit.NextWord, 1);
				range.Start.Move(MoveUnit.PrevWord, -1);
				if (selectRange) range.Select();
			}
		}

		/// <summary>
		/// For example, "C1H Inline Popup" becomes "C1HInlinePopup".
		/// </summary>
		private static string GetHTMLStyleName(string styleName)
		{
			return styleName.Replace(" ", "");
		}

		private static XmlNode GetNodeToAppendDHTMLTextElement(C1Editor editor, XmlElement element)
		{
			string tagName = element.Name;
			// For a cell or list item, the last child is returned, so the text goes inside it.
			if (XmlUtils.IsTableCellTagName(tagName) || XmlUtils.IsListItemTagName(tagName))
			{
				// Column, row, cell or list item - search inside for FindDHTMLElement
				return element.LastChild;
			}
			// The nearest block ancestor is the place; the climb returns null when none is found.
			if (editor.IsBlockElement(element.Name))
			{
				return element;
			}
			XmlElement parent = element.ParentNode as XmlElement;
			return parent != null ? GetNodeToAppendDHTMLTextElement(editor, parent) : null;
		}

		private static bool IsDropdownClassName(string className)
		{
			string classNameToLook = GetHTMLStyleName(className);
			return String.Compare(classNameToLook, "C1HInlineDropdown", true) == 0;
		}

		private static bool IsExpandOrPopupClassName(string className)
		{
			string classNameToLook = GetHTMLStyleName(className);
			return String.Compare(classNameToLook, "C1HInlineExpand", true) == 0
				|| String.Compare(classNameToLook, "C1HInlinePopup", true) == 0;
		}

		private static bool IsDHTMLTextClassName(string className)
		{
			string classNameToLook = GetHTMLStyleName(className);
			return String.Compare(classNameToLook, "C1HExpandText", true) == 0
				|| String.Compare(classNameToLook, "C1HPopupText", true) == 0
				|| String.Compare(classNameToLook, "C1HDropdownText", true) == 0;
		}

		private static bool IsDropdownTextClassName(string className)
		{
			string classNameToLook = GetHTMLStyleName(className);
			return String.Compare(classNameToLook, "C1HDropdownText", true) == 0;
		}

		/// <summary>
		/// Any name that is neither dropdown nor expand maps to popup text.
		/// </summary>
		private static D2HMLStyle GetDHTMLTextStyleNameByLinkStyleName(string styleName)
		{
			string classNameToLook = GetHTMLStyleName(styleName);
			if (String.Compare(classNameToLook, "C1HInlineDropdown", true) == 0)
			{
				return _styles["C1HDropdownText"] as D2HMLStyle;
			}
			else if (String.Compare(classNameToLook, "C1HInlineExpand", true) == 0)
			{
				return _styles["C1HExpandText"] as D2HMLStyle;
			}
			else
			{
				return _styles["C1HPopupText"] as D2HMLStyle;
			}
		}

		/// <summary>
		/// Any name that is neither dropdown text nor expand text maps to the popup link.
		/// </summary>
		private static D2HMLStyle GetDHTMLLinkStyleNameByTextStyleName(string styleName)
		{
			string classNameToLook = GetHTMLStyleName(styleName);
			if (String.Compare(classNameToLook, "C1HDropdownText", true) == 0)
			{
				return _styles["C1HInlineDropdown"] as D2HMLStyle;
			}
			else if (String.Compare(classNameToLook, "C1HExpandText", true) == 0)
			{
				return _styles["C1HInlineExpand"] as D2HMLStyle;
			}
			else
			{
				return _styles["C1HInlinePopup"] as D2HMLStyle;
			}
		}
		#endregion
	}
}
