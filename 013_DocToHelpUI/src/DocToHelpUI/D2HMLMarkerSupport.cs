/*
 * Shows marker images beside help-authoring tags in an HTML editor's design view, with a hover
 * tooltip that describes each tag and a context menu that selects, edits or deletes it. LoadStyles
 * builds a table of marker descriptions keyed by tag name from the style set plus three fixed
 * section tags, and BuildGlyphsString turns that table into the glyph XML the editor draws,
 * recording each marker image's size along the way. Once a document loads, this object is
 * registered as its edit designer, and PostHandleEvent hit-tests mouse events against those image
 * sizes. A hit stores the element id and marker, then starts a timer whose tick loads and shows
 * the owner-drawn tooltip. The tooltip's Popup handler measures it and its Draw handler paints it.
 * The context menu actions read the same stored id, so LoadStyles and Active = true must come
 * before any marker is found.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using C1.Win.C1Editor;
using C1.Win.C1Editor.Internal;
using C1.Win.C1Editor.Internal.HTML;
using C1.Util;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// Only PostHandleEvent does any work among the four edit designer methods; every one of them
	/// returns ContinueDefaultAction, so the editor's own handling of each event still runs.
	/// </summary>
	public class D2HMLMarkerSupport : IHTMLEditDesigner, IDisposable
	{
		/// <summary>
		/// Describes one marker tag. A style-backed instance reads Name, ClassName, Behavior,
		/// LinkType, BuiltIn, Hidden and IsBlockTag from its D2HStyle each time they are asked for,
		/// so later edits to the style show through. A fixed instance returns the values given to
		/// its constructor. TagName, NameSpace and the two image file names are always the stored
		/// values.
		/// </summary>
		private class D2HMLMarkerInfo
		{
			/// <summary>
			/// Filled by BuildGlyphsString from the image files. Each size stays Empty when its
			/// file name is null, and becomes 0x0 when the file is missing; InsideMarker reads
			/// OpenMarkerSize for block tags.
			/// </summary>
			public Size OpenMarkerSize = Size.Empty;
			public Size CloseMarkerSize = Size.Empty;
			
			private D2HStyle _style;
			private string _name;
			private string _tagName;
			private string _className;
			private CharacterStyleBehavior _behavior;
			private bool _hidden;
			private bool _isBlockTag;
			private int _builtin = -1;
			public LinkType _linkType;
			private string _nameSpace;
			private string _openMarkerFileName;
			private string _closeMarkerFileName;

			/// <summary>
			/// Used for styles; the per-style fields stay unset because every property that needs
			/// them reads the style instead.
			/// </summary>
			public D2HMLMarkerInfo(D2HStyle style, string tagName, string nameSpace, string openMarkerFileName, string closeMarkerFileName)
			{
				_style = style;
				_tagName = tagName;

				_nameSpace = nameSpace;

				_openMarkerFileName = openMarkerFileName;
				_closeMarkerFileName = closeMarkerFileName;
			}

			/// <summary>
			/// Used for the built-in section tags, which have no D2HStyle behind them.
			/// </summary>
			public D2HMLMarkerInfo(string name, string className, string tagName, string nameSpace, string openMarkerFileName, string closeMarkerFileName, CharacterStyleBehavior behavior, bool isBlockTag, bool hidden, LinkType linkType, int builtin)
			{
				_name = name;
				_tagName = tagName;
				_className = className;
				_behavior = behavior;
				_isBlockTag = isBlockTag;
				_hidden = hidden;
				_linkType = linkType;
				_builtin = builtin;

				_nameSpace = nameSpace;

				_openMarkerFileName = openMarkerFileName;
				_closeMarkerFileName = closeMarkerFileName;
			}

			public string Name
			{
				get { return (_style == null) ? _name : _style.Name; }
			}

			public string TagName
			{
				get { return _tagName; }
			}

			public string ClassName
			{
				get { return (_style == null) ? _className : _style.ClassName; }
			}

			public CharacterStyleBehavior Behavior
			{
				get { return (_style == null) ? _behavior : _style.Behavior; }
			}

			public LinkType LinkType
			{
				get { return (_style == null) ? _linkType : _style.LinkType; }
			}

			public int BuiltIn
			{
				get { return (_style == null) ? _builtin : _style.BuiltIn; }
			}

			public bool Hidden
			{
				get { return (_style == null) ? _hidden : _style.Hidden; }
			}

			public string NameSpace
			{
				get { return _nameSpace; }
			}

			public bool IsBlockTag
			{
				get 
				{ 
					// A style counts as a block tag when it is a paragraph style or its display
					// level is BlockContainer; this choice sets how InsideMarker measures the hit
					// area.
					return (_style == null) ? _isBlockTag : _style.Type == StyleType.Paragraph || _style.DisplayLevel == DisplayLevelType.BlockContainer; 
				}
			}

			public string OpenMarkerFileName
			{
				get { return _openMarkerFileName; }
			}

			public string CloseMarkerFileName
			{
				get { return _closeMarkerFileName; }
			}
		}

		/// <summary>
		/// Replaces the editor's context menu while the pointer is over a marker. Its caption label
		/// shows the marker name set by PostHandleEvent, and each item calls back into the owner,
		/// which acts on the element id saved during hovering.
		/// </summary>
		private class D2HMLMarkerContextMenu : C1ContextMenuStrip
		{
			private D2HMLMarkerSupport _owner;
			private ToolStripMenuItem _btnSelect;
			private ToolStripMenuItem _btnProperties;
			private ToolStripMenuItem _btnDelete;
			
			private ToolStripLabel _lblCaption;
			private ToolStripSeparator _sepCaption;
			
			public D2HMLMarkerContextMenu(D2HMLMarkerSupport owner)
			{
				_owner = owner;
				
				_lblCaption = new ToolStripLabel();
				// The caption is drawn two points smaller than the default and in a dim system
				// colour, so it reads as a heading rather than a command.
				_lblCaption.Font = new Font(_lblCaption.Font.FontFamily, _lblCaption.Font.Size-2f, FontStyle.Regular);
				_lblCaption.ForeColor = SystemColors.ControlDarkDark;
				Items.Add(_lblCaption);
				
				_sepCaption = new ToolStripSeparator();
				Items.Add(_sepCaption);

				// The casts rely on the Add(string, Image) overload creating menu items for a
				// context menu strip.
				_btnSelect = (ToolStripMenuItem)Items.Add(Resources.sHotspotSelect, Resources.select_32x32);
				_btnProperties = (ToolStripMenuItem)Items.Add(Resources.sHotspotProperties, Resources.Properties);
				_btnDelete = (ToolStripMenuItem)Items.Add(Resources.sHotspotDelete, Resources.Remove);
			}

			protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
			{
				base.OnOpening (e);
			}

			protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
			{
				// The base call comes first so that ItemClicked subscribers still run; the items
				// are then matched by reference against the three stored buttons.
				base.OnItemClicked(e);
				if (e.ClickedItem == _btnSelect)
					_owner.HotspotSelect();
				else if (e.ClickedItem == _btnProperties)
					_owner.HotspotProperties();
				else if (e.ClickedItem == _btnDelete)
					_owner.HotspotDelete();
			}
			
			public void SetCaption(string caption)
			{
				_lblCaption.Text = caption;
			}
		}

		/// <summary>
		/// Owner-drawn tooltip reused for every marker. Load replaces its type label, style name,
		/// image, hidden flag and property rows, Measure gives the size for the Popup event, and
		/// DrawToolTip paints the same layout that Measure sizes.
		/// </summary>
		private class D2HMLToolTip : ToolTip
		{
			private int _roundRadius = 3;
			private bool _hidden = false;
			private Image _image = null;
			private string _type = string.Empty;
			private string _style = string.Empty;
			/// <summary>
			/// This margin both pads the content and, through its Bottom value, sets the gap above
			/// the property block and above the hidden footer.
			/// </summary>
			private Padding _margine = new Padding(3);
			private Font _font  = SystemFonts.MenuFont;
			/// <summary>
			/// Maps localized labels to display values; insertion order is the order in which the
			/// rows are drawn.
			/// </summary>
			private OrderedDictionary _props = new OrderedDictionary();
			private C1.Win.C1Editor.C1Editor _htmlEditor;
			
			public D2HMLToolTip(C1.Win.C1Editor.C1Editor editor)
			{
				OwnerDraw = true;
				_htmlEditor = editor;
			}

			public Font Font
			{
				get { return _font; }
				set { _font = value; }
			}

			public Padding Margin
			{
				get { return _margine; }
				set { _margine = value; }
			}

			public int RoundRadius
			{
				get { return _roundRadius; }
				set { _roundRadius = value; }
			}

			public void Load(XmlElement element, D2HMLMarkerInfo marker)
			{
				// The hotspot source is the element's text, then the d2hml attribute, with a '|'
				// added between them unless the attribute already begins with one. For example,
				// text "Setup" with attribute "tag=intro" gives "Setup|tag=intro", and the
				// attribute "|tag=intro" gives the same string.
				string innerText = element.InnerText;
				string d2hmlText = element.GetAttribute("d2hml");
				if(!string.IsNullOrEmpty(d2hmlText))
				{
					if(d2hmlText[0] != '|')
						innerText += '|';
					innerText += d2hmlText;
				}
				
				D2HMLHotspot hotspot = new D2HMLHotspot(innerText);
				
				CharacterStyleBehavior behavior = marker.Behavior;
				
				C1.Util.Properties props = new C1.Util.Properties();
				// The behavior is passed as an int because C1.Util.Properties takes it as a number
				// when parsing and sorting.
				props.Parse(hotspot.Properties, (int)behavior);

				_style = marker.Name;
				// _hidden must be set before GetImage runs, because the keyword, group and link
				// tag images depend on it.
				_hidden = marker.Hidden;
				_type = GetType(behavior, marker.LinkType, props, marker.BuiltIn);
				_image = GetImage(behavior, marker.LinkType, props, marker.BuiltIn);
				// ConvertProperties fills the list first, and each Insert(0, ...) below pushes
				// earlier rows down. The final top-down order is therefore: description text,
				// inline link text, inline text, then the converted properties.
				_props = ConvertProperties(props, behavior);

				string inlineText = GetInlineText(behavior, element, marker.ClassName);
				string inlineTextDescription = GetInlineTextDescription(behavior);
				if(!string.IsNullOrEmpty(inlineText))
				{
					if (!string.IsNullOrEmpty(inlineTextDescription))
					{
						_props.Insert(0, inlineTextDescription, TruncateLongString(inlineText));
					}
				}
				
				string inlineLinkText = GetInlineLinkText(behavior, element, marker.ClassName);
				string inlineLinkTextDescription = GetInlineLinkTextDescription(marker.ClassName);
				if(!string.IsNullOrEmpty(inlineLinkText))
				{
					if (!string.IsNullOrEmpty(inlineLinkTextDescription))
					{
						_props.Insert(0, inlineLinkTextDescription, inlineLinkText);
					}
				}

				if(!string.IsNullOrEmpty(hotspot.Text))
				{
					// For InlineText markers the text comes from the element's rendered DHTML text
					// rather than from the hotspot text; both forms are cleaned and cut by
					// TruncateLongString.
					_props.Insert(0, Resources.sD2HMLDesctiptionText, TruncateLongString((behavior == CharacterStyleBehavior.InlineText) ? XHTMLSupport.ConvertDHTMLInnerTextToText(element, true) : hotspot.Text));
				}
				
				if (!string.IsNullOrEmpty(_type) && !string.IsNullOrEmpty(_style))
				{
					ToolTipTitle = string.Format(Resources.sD2HMLDesctiptionType, _type, _style);
				}
			}
			
			/// <summary>
			/// The owner's renderer may be null, in which case the default Office 2007 renderer is
			/// used.
			/// </summary>
			public void DrawToolTip(Office2007Renderer renderer, DrawToolTipEventArgs e)
			{
				if(renderer == null)
					renderer = Office2007Renderer.DefaultRenderer;
				
				Rectangle rect = e.Bounds;
				// The bounds are shrunk by one pixel so that the right and bottom border lines
				// fall inside the area the tooltip paints.
				rect.Width -= 1;
				rect.Height -= 1;
				
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					GraphicsPath path = GetRoundedRect(rect, _roundRadius);
				using(Brush brush = renderer.GetBackgroundGradientBrush(rect))
					e.Graphics.FillPath(brush, path);
				e.Graphics.DrawPath(renderer.GetBorderPen(), path);
				
				Color foreColor = renderer.GetForeColor();
				
				Point point = new Point(_margine.Left, _margine.Top);
				
				Font typeFont, propFont, footerFont;
				GetFonts(out typeFont, out propFont, out footerFont);

				// Each Draw method returns its part's measured height, which moves the next part
				// down. Because these are the same sizes Measure adds up, the painted content fits
				// the size reported in Popup.
				point.Y += DrawTitle(e.Graphics, typeFont, _font, point, foreColor).Height;
				point.Y += DrawProperties(e.Graphics, propFont, _font, point, foreColor).Height;
				DrawFooter(e.Graphics, footerFont, point, foreColor);
				
				// All three fonts are created for each call by GetFonts, so both this method and
				// Measure dispose them.
				footerFont.Dispose();
				propFont.Dispose();
				typeFont.Dispose();
			}
			
			/// <summary>
			/// The width is the widest of the three parts plus the horizontal margin, and the
			/// height is their sum plus the vertical margin. For example, a title of 120x16,
			/// properties of 180x40, no footer and a margin of 3 give 186x62.
			/// </summary>
			public Size Measure()
			{
				Font typeFont, propFont, footerFont;
				GetFonts(out typeFont, out propFont, out footerFont);
				
				Size titleSize = MeasureTitle(typeFont, _font);
				Size propsSize = MeasureProperties(propFont, _font);
				Size footerSize = MeasureFooter(footerFont);
				
				footerFont.Dispose();
				propFont.Dispose();
				typeFont.Dispose();
				
				Size size = Size.Empty;
				size.Width = Math.Max(titleSize.Width, propsSize.Width);
				size.Width = Math.Max(size.Width, footerSize.Width) + _margine.Horizontal;
				size.Height = titleSize.Height + propsSize.Height + footerSize.Height + _margine.Vertical;
				
				return size;
			}
			
			/// <summary>
			/// Gives a plain-text form of the rows for ToolTip.Show. Each key and value are joined
			/// with nothing between them, and a hidden line is added at the end when the style is
			/// hidden.
			/// </summary>
			public string Text
			{
				get 
				{
					StringBuilder builder = new StringBuilder();
					foreach (DictionaryEntry item in _props)
						builder.AppendLine((string)item.Key + (string)item.Value);
					if (_hidden)
						builder.AppendLine(Resources.sD2HMLDesctiptionHidden);
					return builder.ToString(); 
				}
			}
			
			/// <summary>
			/// Picks the type label for the title. TopicLink depends on the link type, and a popup
			/// link whose "tag" starts with the glossary prefix (matched in lower case) counts as a
			/// glossary link. InlineText is chosen by built-in id. Any other case gives an empty
			/// string, which also stops Load from setting ToolTipTitle.
			/// </summary>
			private string GetType(CharacterStyleBehavior behavior, LinkType linkType, C1.Util.Properties props, int builtinIndex)
			{
				switch (behavior)
				{
					case CharacterStyleBehavior.TopicLink:
               switch(linkType)
               {
               	case LinkType.Jump:
               		return Resources.sD2HMLDesctiptionTypeJump;
               	case LinkType.Popup: {
               		// The indexer may return null when the tag is absent, so it is replaced by an
               		// empty string before the prefix test.
               		string topicLink = props["tag"] ?? string.Empty;
               		if(topicLink.ToLower().StartsWith(Const.D2HValues.GlossaryTermTopicPrefix))
               			return Resources.sD2HMLDesctiptionTypeGlossaryLink;
               		return Resources.sD2HMLDesctiptionTypePopup;
               		}
               }
               break;
					case CharacterStyleBehavior.KeywordLink:
						return Resources.sD2HMLDesctiptionTypeKeywordLink;
					case CharacterStyleBehavior.GroupLink:
						return Resources.sD2HMLDesctiptionTypeGroupLink;
					case CharacterStyleBehavior.Keyword:
						return Resources.sD2HMLDesctiptionTypeKeyword;
					case CharacterStyleBehavior.Group:
						return Resources.sD2HMLDesctiptionTypeGroup;
					case CharacterStyleBehavior.LinkTag:
						return Resources.sD2HMLDesctiptionTypeLinkTag;
					case CharacterStyleBehavior.InlineDropdown:
						return Resources.sD2HMLDesctiptionTypeDropdownTextLink;
					case CharacterStyleBehavior.InlineExpand:
						return Resources.sD2HMLDesctiptionTypeExpandTextLink;
					case CharacterStyleBehavior.InlinePopup:
						return Resources.sD2HMLDesctiptionTypePopupTextLink;
					case CharacterStyleBehavior.ConditionalText:
						return Resources.sD2HMLDesctiptionTypeConditionalText;
					case CharacterStyleBehavior.Variable:
						return Resources.sD2HMLDesctiptionTypeVariable;
					case CharacterStyleBehavior.TopicProperties:
						return Resources.sD2HMLDesctiptionTypeTopicProperties;
					case CharacterStyleBehavior.InlineText:
               if(builtinIndex == InlineDropdownTextId)
               	return Resources.sD2HMLDesctiptionTypeDropdownText;
               if(builtinIndex == InlineExpandTextId)
               	return Resources.sD2HMLDesctiptionTypeExpandText;
               if(builtinIndex == InlinePopupTextId)
               	return Resources.sD2HMLDesctiptionTypePopupText;
               break;
				}
				return string.Empty;
			}

			/// <summary>
			/// Chooses the title icon by the same cases as GetType. It returns null when nothing
			/// matches, and DrawTitle then leaves no room for an image.
			/// </summary>
			private Image GetImage(CharacterStyleBehavior behavior, LinkType linkType, C1.Util.Properties props, int builtinIndex)
			{
				switch(behavior)
				{
					case CharacterStyleBehavior.TopicLink:
						switch(linkType)
						{
							case LinkType.Jump:
								return Resources.topiclink_16x16;
							case LinkType.Popup: {
								string topicLink = props["tag"] ?? string.Empty;
								if(topicLink.ToLower().StartsWith(Const.D2HValues.GlossaryTermTopicPrefix))
									return Resources.glossarylink_16x16;
								return Resources.popuplink_16x16;
								}
						}
						break;
					case CharacterStyleBehavior.KeywordLink:
						return Resources.keywordlink_16x16;
					case CharacterStyleBehavior.GroupLink:
						return Resources.grouplink_16x16;
					case CharacterStyleBehavior.Keyword:
						return _hidden ? Resources.invisiblekeyword_16x16 : Resources.keyword_16x16;
					case CharacterStyleBehavior.Group:
						return _hidden ? Resources.invisiblegroup_16x16 : Resources.group_16x16;
					case CharacterStyleBehavior.LinkTag:
						return _hidden ? Resources.invisiblelinktag_16x16 : Resources.linktag_16x16;
					case CharacterStyleBehavior.InlineDropdown:
						return Resources.inlinedropdown_16x16;
					case CharacterStyleBehavior.InlineExpand:
						return Resources.inlineexpand_16x16;
					case CharacterStyleBehavior.InlinePopup:
						return Resources.inlinepopup_16x16;
					case CharacterStyleBehavior.ConditionalText:
						return Resources.conditionaltext_16x16;
					case CharacterStyleBehavior.Variable:
						return Resources.variable_16x16;
					case CharacterStyleBehavior.TopicProperties:
						return Resources.topicproperties_16x16;
					case CharacterStyleBehavior.InlineText:
						if(builtinIndex == InlineDropdownTextId)
							return Resources.dropdowntext_16x16;
						if(builtinIndex == InlineExpandTextId)
							return Resources.expandingtext_16x16;
						if(builtinIndex == InlinePopupTextId)
							return Resources.popuptext_16x16;
						break;
				}
				return null;
			}
			
			private OrderedDictionary ConvertProperties(C1.Util.Properties props, CharacterStyleBehavior behavior)
			{
				OrderedDictionary dictionary = new OrderedDictionary();
				// Rows follow the order returned by Properties.Sort for the behavior. Each name is
				// mapped to a localized label and a display value.
				string[] sortedProps = props.Sort((int)behavior);
				foreach (string name in sortedProps)
					dictionary.Add(GetPropertyKey(name, behavior), GetPropertyValue(name, props));

				// When the behavior has a default property that the hotspot doesn't set, a
				// placeholder row holding sD2HMLDesctiptionDefinedByText goes at the top. The
				// Contains check on the key keeps Insert from adding a key that is already
				// present, which OrderedDictionary rejects with an exception.
				string defaultName = C1.Util.Properties.GetDefaultProperty((int)behavior);
				string defaultKey = GetPropertyKey(defaultName, behavior);
				if(!string.IsNullOrEmpty(defaultName) && !props.Contains(defaultName) && !dictionary.Contains(defaultKey))
					dictionary.Insert(0, defaultKey, Resources.sD2HMLDesctiptionDefinedByText);
				
				return dictionary;
			}
			
			/// <summary>
			/// Matches lower-case property names exactly. "tag" and "topic", and "group" or
			/// "keyword" on their link behaviors, all share the LinkTo label. Unknown names get an
			/// empty label.
			/// </summary>
			private string GetPropertyKey(string name, CharacterStyleBehavior behavior)
			{
				switch(name)
				{
					case "asciiname":
						return Resources.sD2HMLDesctiptionAsciiName;
					case "attribute":
						return Resources.sD2HMLDesctiptionAttribute;
					case "bookmark":
						return Resources.sD2HMLDesctiptionBookmark;
					case "buttonlabel":
						return Resources.sD2HMLDesctiptionButtonLabel;
					case "comments":
						return Resources.sD2HMLDesctiptionComments;
					case "contentstitle":
						return Resources.sD2HMLDesctiptionContentsTitle;
					case "contextid":
						return Resources.sD2HMLDesctiptionContextID;
					case "default":
						return Resources.sD2HMLDesctiptionDefault;
					case "displayin":
						return Resources.sD2HMLDesctiptionKeywordGroupDisplayIn;
					case "displayasbutton":
						return Resources.sD2HMLDesctiptionDisplayAsButton;
					case "displaytitle":
						return Resources.sD2HMLDesctiptionDisplayTitle;
					case "document":
						return Resources.sD2HMLDesctiptionDocument;
					case "group":
						return (behavior != CharacterStyleBehavior.GroupLink)
								? Resources.sD2HMLDesctiptionGroup
								: Resources.sD2HMLDesctiptionLinkTo;
					case "keyword":
						return (behavior != CharacterStyleBehavior.KeywordLink)
								? Resources.sD2HMLDesctiptionKeyword
								: Resources.sD2HMLDesctiptionLinkTo;
					case "linktag":
						return Resources.sD2HMLDesctiptionLinkTag;
					case "platform":
						return Resources.sD2HMLDesctiptionPlatform;
					case "searchenabled":
						return Resources.sD2HMLDesctiptionSearchEnabled;
					case "tag":
						return Resources.sD2HMLDesctiptionLinkTo;
					case "topic":
						return Resources.sD2HMLDesctiptionLinkTo;
					case "target":
						return Resources.sD2HMLDesctiptionTarget;
					case "url":
						return Resources.sD2HMLDesctiptionURL;
					case "variable":
						return Resources.sD2HMLDesctiptionVariable;
					case "window":
						return Resources.sD2HMLDesctiptionWindow;
					case "winhelpmacro":
						return Resources.sD2HMLDesctiptionWinHelpMacro;
					default:
						return string.Empty;
				}
			}
			
			private string GetPropertyValue(string name, C1.Util.Properties props)
			{
				// An absent property shows as an empty value instead of being looked up.
				if(!props.Contains(name))
					return string.Empty;
				switch(name)
				{
					case "comments":
					case "winhelpmacro":
						return TruncateLongString(props.Unescaped(name));
					case "default":
					case "searchenabled":
					case "displayasbutton":
						return GetBooleanDescription(props.Unescaped(name));
					case "tag":
						string topicLink = props.Unescaped(name);
						// A tag that starts with the glossary prefix, in any letter case, loses
						// that many leading characters; the rest keeps its original case.
						if(topicLink.ToLower().StartsWith(Const.D2HValues.GlossaryTermTopicPrefix))
							topicLink = topicLink.Remove(0, Const.D2HValues.GlossaryTermTopicPrefix.Length);
						return topicLink;
					case "displayin":
						// Only "dialog" and "menu" are recognized, in any case; any other value
						// shows as empty.
						string displayIn = props.Unescaped(name).ToLower();
						if(displayIn == "dialog")
							return Resources.sD2HMLDesctiptionKeywordGroupDisplayInDialog;
						if(displayIn == "menu")
							return Resources.sD2HMLDesctiptionKeywordGroupDisplayInMenu;
						return string.Empty;
					default:
						return props.Unescaped(name);
				}
			}
			
			/// <summary>
			/// Only the three inline link behaviors have a related DHTML element holding their
			/// hidden text. The element is found through XHTMLSupport and converted to plain text,
			/// and anything else yields an empty string.
			/// </summary>
			private string GetInlineText(CharacterStyleBehavior behavior, XmlElement element, string className)
			{
				switch(behavior)
				{
					case CharacterStyleBehavior.InlineExpand:
					case CharacterStyleBehavior.InlinePopup:
					case CharacterStyleBehavior.InlineDropdown:
						XmlElement dhtmlElement = XHTMLSupport.FindDHTMLElement(_htmlEditor, element, className, false) as XmlElement;
						if(dhtmlElement != null)
							return XHTMLSupport.ConvertDHTMLInnerTextToText(dhtmlElement, true);
						break;
				}
				return string.Empty;
			}
			
			private string GetInlineTextDescription(CharacterStyleBehavior behavior)
			{
				switch(behavior)
				{
					case CharacterStyleBehavior.InlineDropdown:
						return Resources.sD2HMLDesctiptionInlineDropdownText;
					case CharacterStyleBehavior.InlineExpand:
						return Resources.sD2HMLDesctiptionInlineExpandText;
					case CharacterStyleBehavior.InlinePopup:
						return Resources.sD2HMLDesctiptionInlinePopupText;
					default:
						return "";
				}
			}
			
			/// <summary>
			/// The class name must match one of the three names exactly, case included; otherwise
			/// no label is returned and Load skips the inline link row.
			/// </summary>
			private string GetInlineLinkTextDescription(string styleName)
			{
				switch(styleName)
				{
					case "C1HDropdownText":
						return Resources.sD2HMLDesctiptionInlineDropdown;
					case "C1HExpandText":
						return Resources.sD2HMLDesctiptionInlineExpand;
					case "C1HPopupText":
						return Resources.sD2HMLDesctiptionInlinePopup;
				}
				return "";
			}
			
			/// <summary>
			/// For InlineText markers this returns the raw text of the matching link element.
			/// Unlike the other rows, this text is not passed through TruncateLongString.
			/// </summary>
			private string GetInlineLinkText(CharacterStyleBehavior behavior, XmlElement element, string className)
			{
				switch(behavior)
				{
					case CharacterStyleBehavior.InlineText:
						XmlElement linkElement = XHTMLSupport.FindDHTMLLinkElement(_htmlEditor, element, className);
						if(linkElement != null)
							return linkElement.InnerText;
						break;
				}
				return string.Empty;
			}
			
			private string GetBooleanDescription(string value)
			{
				return value.ToLower() == "true"
						? Resources.sYes
						: Resources.sNo;
			}
			
			/// <summary>
			/// Whitespace is trimmed, tabs and line breaks become spaces (a CRLF turns into two
			/// spaces), and any result of 50 or more characters keeps its first 50 followed by
			/// "...". A 60-character value thus becomes 53 characters, and an exactly 50-character
			/// value also gains the ellipsis.
			/// </summary>
			private string TruncateLongString(string value)
			{
				int maxLength = 50;
				
				// Clear values from unnecessary spaces
				
				// Treat leading and trailing whitespace
				value = value.Trim();
				
				// Handle tabs, new lines, and carriage returns
				value = value.Replace('\t', ' ');
				value = value.Replace('\n', ' ');
				value = value.Replace('\r', ' ');
				
				// Trunkate values that are too long
				if (value.Length >= maxLength)
					return value.Substring(0, maxLength) + "...";
				else
					return value;
			}

			/// <summary>
			/// The type title uses bold, property labels italic and the hidden footer bold italic,
			/// all derived from _font; the caller owns and disposes the three fonts.
			/// </summary>
			private void GetFonts(out Font type, out Font prop, out Font footer)
			{
				type = new Font(_font, FontStyle.Bold);
				prop = new Font(_font, FontStyle.Italic);
				footer = new Font(_font, FontStyle.Bold | FontStyle.Italic);
			}

			/// <summary>
			/// Draws the icon at the origin, the type label to its right and the formatted style
			/// name after the type label's measured width.
			/// </summary>
			private Size DrawTitle(Graphics graphics, Font typeFont, Font styleFont, Point point, Color color)
			{
				if(_image != null)
					graphics.DrawImageUnscaled(_image, point);
				Point newPoint = new Point(point.X + (_image != null ? _image.Size.Width : 0), point.Y);
				TextRenderer.DrawText(graphics, _type, typeFont, newPoint, color);
				newPoint = new Point(newPoint.X + TextRenderer.MeasureText(_type, typeFont).Width, newPoint.Y);
				TextRenderer.DrawText(graphics, string.Format(Resources.sD2HMLDesctiptionStyleName, _style), styleFont, newPoint, color);
				
				return MeasureTitle(typeFont, styleFont);
			}
			
			private Size MeasureTitle(Font typeFont, Font styleFont)
			{
				Size typeSize = TextRenderer.MeasureText(_type, typeFont);
				Size styleSize = TextRenderer.MeasureText(string.Format(Resources.sD2HMLDesctiptionStyleName, _style), styleFont);
				// The title width adds up the icon, type and style widths; its height is the
				// tallest of the three.
				return new Size((_image != null ? _image.Size.Width : 0) + typeSize.Width + styleSize.Width,
				                Math.Max(_image != null ? _image.Size.Height : 0, Math.Max(typeSize.Height, styleSize.Height)));
			}

			/// <summary>
			/// When there are rows, they start one bottom margin lower and each row moves down by
			/// its own height. MeasureProperties adds the same margin only when the result is not
			/// empty, so the two stay in step.
			/// </summary>
			private Size DrawProperties(Graphics graphics, Font nameFont, Font valueFont, Point point, Color color)
			{
				Point newPoint = point;
				if(_props.Count != 0)
				{
					newPoint.Y += _margine.Bottom;
					foreach(DictionaryEntry entry in _props)
						newPoint.Y += DrawProperty(graphics, entry, nameFont, valueFont, newPoint, color).Height;
				}
				return MeasureProperties(nameFont, valueFont);
			}
			
			private Size MeasureProperties(Font nameFont, Font valueFont)
			{
				Size size = Size.Empty;
				Size propSize;
				foreach(DictionaryEntry entry in _props)
				{
					propSize = MeasureProperty(entry, nameFont, valueFont);
					size.Width = Math.Max(size.Width, propSize.Width);
					size.Height += propSize.Height;
				}
				if(!size.IsEmpty)
					size.Height += _margine.Bottom;
				return size;
			}

			/// <summary>
			/// The label is drawn in the italic font and the value follows directly at the label's
			/// measured width, in the tooltip's base font.
			/// </summary>
			private Size DrawProperty(Graphics graphics, DictionaryEntry entry, Font nameFont, Font valueFont, Point point, Color color)
			{
				TextRenderer.DrawText(graphics, (string)entry.Key, nameFont, point, color);
				Point newPoint = new Point(point.X + TextRenderer.MeasureText((string)entry.Key, nameFont).Width, point.Y);
				TextRenderer.DrawText(graphics, (string)entry.Value, valueFont, newPoint, color);
				return MeasureProperty(entry, nameFont, valueFont);
			}
			
			private Size MeasureProperty(DictionaryEntry entry, Font nameFont, Font valueFont)
			{
				Size keySize = TextRenderer.MeasureText((string)entry.Key, nameFont);
				Size valueSize = TextRenderer.MeasureText((string)entry.Value, valueFont);
				return new Size(keySize.Width + valueSize.Width, Math.Max(keySize.Height, valueSize.Height));
			}

			/// <summary>
			/// The footer is drawn only for hidden styles, one bottom margin below the properties;
			/// MeasureFooter includes the same gap and gives 0x0 otherwise.
			/// </summary>
			private Size DrawFooter(Graphics graphics, Font font, Point point, Color color)
			{
				if(_hidden)
				{
					point = new Point(point.X, point.Y+_margine.Bottom);
					TextRenderer.DrawText(graphics, Resources.sD2HMLDesctiptionHidden, font, point, color);
				}
				return MeasureFooter(font);
			}
			
			private Size MeasureFooter(Font font)
			{
				Size size = Size.Empty;
				if(_hidden)
				{
					size = TextRenderer.MeasureText(Resources.sD2HMLDesctiptionHidden, font);
					size.Height += _margine.Bottom;
				}
				return size;
			}
			
			/// <summary>
			/// Adds four quarter-circle arcs clockwise from the top-left corner, and CloseFigure
			/// joins them with straight edges. With radius 3 and a 100x40 rectangle at the origin,
			/// the 6x6 arc boxes sit at (0,0), (94,0), (94,34) and (0,34).
			/// </summary>
			private GraphicsPath GetRoundedRect(Rectangle rect, int radius)
			{
				int diameter = radius * 2;
				Size size = new Size(diameter, diameter);
				Rectangle arc = new Rectangle(rect.Location, size);
				GraphicsPath path = new GraphicsPath();

				path.AddArc(arc, 180, 90);
				arc.X = rect.Right - diameter;
				path.AddArc(arc, 270, 90);
				arc.Y = rect.Bottom - diameter;
				path.AddArc(arc, 0, 90);
				arc.X = rect.Left;
				path.AddArc(arc, 90, 90);
				path.CloseFigure();

				return path;
			}
		}

		/// <summary>
		/// One entry per marker, holding the namespaced tag name and the open and close image file
		/// names. A null file name formats as empty, which leaves that side without an image.
		/// </summary>
		private const string _glyphTemplate =
			 "<glyph>"
			+ "<tag-name>{0}</tag-name>"
			+ "<open-tag-image>{1}</open-tag-image>"
			+ "<close-tag-image>{2}</close-tag-image>"
			+ "</glyph>";

		/// <summary>
		/// BuiltIn values of the three inline text styles, compared both when choosing marker
		/// images and in the tooltip labels.
		/// </summary>
		private const int InlineDropdownTextId = 54;
		private const int InlineExpandTextId = 51;
		private const int InlinePopupTextId = 52;

		/// <summary>
		/// Event ids compared against inEvtDispId in PostHandleEvent; ContinueDefaultAction is the
		/// return value of every designer method.
		/// </summary>
		private const int MouseMoveEvent = -606;
		private const int MouseUpEvent = -607;
		private const int DoubleClickEvent = -601;
		private const int ContinueDefaultAction = 1;

		private XHTMLEditor _owner;
		private C1WebBrowserBase _browser;
		private C1Editor _htmlEditor;
		/// <summary>
		/// Maps a tag name without its namespace to its D2HMLMarkerInfo; a later entry with the
		/// same name replaces an earlier one.
		/// </summary>
		private Hashtable _markersInfo = new Hashtable();

		private bool _active;
		
		private D2HMLToolTip _toolTip;
		private Timer _toolTipTimer;
		
		/// <summary>
		/// Hover state shared by PostHandleEvent, the timer tick, the mouse-leave handler and the
		/// context menu actions: the element id under the pointer, the last pointer position and
		/// the matched marker.
		/// </summary>
		private IWin32Window _toolTipWindow;
		private string _currentElementId = string.Empty;
		private int _currentX = 0;
		private int _currentY = 0;
		private D2HMLMarkerInfo _currentMarkerInfo;
		
		private ContextMenuStrip _mainContextMenu;
		private D2HMLMarkerContextMenu _d2hmlContextMenu;
		
		public D2HMLMarkerSupport(XHTMLEditor owner, C1Editor htmlEditor, ContextMenuStrip mainContextMenu)
		{
			_owner = owner;
			_htmlEditor = htmlEditor;
			_browser = _htmlEditor.Design;

			// The tooltip is shown relative to the browser's design control, and its size and
			// painting come from the Popup and Draw handlers.
			_toolTip = new D2HMLToolTip(_htmlEditor);
			_toolTip.Popup += new PopupEventHandler(_toolTip_Popup);
			_toolTip.Draw += new DrawToolTipEventHandler(_toolTip_Draw);
			_toolTipWindow = _browser;
			
			_toolTipTimer = new Timer();
			// Delay in milliseconds between reaching a new marker and the tooltip appearing.
			_toolTipTimer.Interval = 500;
			_toolTipTimer.Tick += new EventHandler(_toolTipTimer_Tick);
			
			_mainContextMenu = mainContextMenu;
			_d2hmlContextMenu = new D2HMLMarkerContextMenu(this);

			// A designer is registered again on each document load, because the browser replaces
			// its document.
			_browser.OnDocumentLoaded += new EventHandler(_browser_OnDocumentLoaded);
			_browser.MouseLeave += new EventHandler(OnBrowserMouseLeave);
		}
		
		public bool Active
		{
			get { return _active; }
			// Also switches the editor's glyph display. Turning it off hides the tooltip and stops
			// any pending show, while turning it on does not rebuild the glyph list.
			set
			{
				_active = value;
				_htmlEditor.Glyphs.Active = _active;
				if(!_active)
				{
					HideToolTip();
				}
			}
		}

		public void LoadStyles(D2HStyleCollection styles)
		{
			// Deactivates first, so the caller has to set Active again after loading. Clearing
			// Glyphs.Info stops the editor from drawing markers of the old style set meanwhile.
			Active = false;
			_markersInfo.Clear();
			_htmlEditor.Glyphs.Info = string.Empty;

			string fullHtmlName = null;
			string spaceDocToHelpNamespace = null;
			string name = null;
			string spaceHtmlNamespace = null;
			string parsedHtmlName = null;
			foreach (D2HStyle style in styles)
			{
				// Only character and paragraph styles that have an HTML name and a known marker
				// image are registered; every one of them gets the same close image.
				if ((style.Type == StyleType.Character)
						|| (style.Type == StyleType.Paragraph))
				{
					fullHtmlName = style.HtmlName;
					string imageName = GetMarkerImageName(style);
					if (!string.IsNullOrEmpty(fullHtmlName) && !string.IsNullOrEmpty(imageName))
					{
						// The four ref variables are reused across loop passes, and only name is
						// used, as both the table key and the tag name.
						XmlUtils.ParseHTMLName(fullHtmlName, ref spaceDocToHelpNamespace, ref spaceHtmlNamespace, ref name, ref parsedHtmlName);		// set just only to use name
						_markersInfo[name] = new D2HMLMarkerInfo(style, name, "c1:", imageName, "d2hmlClose.png");
					}
				}
			}
			
			//we add three built in styles which we are not stored in the styleSet
			_markersInfo["c1sectionexpanded"] = new D2HMLMarkerInfo("C1 Section Expanded", ".C1SectionExpanded", "c1sectionexpanded", "c1:", "d2hmlSectionExpanded.png", null, CharacterStyleBehavior.None, true, false, LinkType.Jump, -1);
			_markersInfo["c1sectioncollapsed"] = new D2HMLMarkerInfo("C1 Section Collapsed", ".C1SectionCollapsed", "c1sectioncollapsed", "c1:", "d2hmlSectionCollapsed.png", null, CharacterStyleBehavior.None, true, false, LinkType.Jump, -1);
			_markersInfo["c1sectionend"] = new D2HMLMarkerInfo("C1 Section End", ".C1SectionEnd", "c1sectionend", "c1:", null, "d2hmlClose.png", CharacterStyleBehavior.None, true, false, LinkType.Jump, -1);

			BuildGlyphsString();
		}

		private void OnBrowserMouseLeave(object sender, EventArgs e)
		{
			// Hover state is cleared only while no editor context menu is showing. Otherwise,
			// opening the marker menu would empty _currentElementId, and its Select, Properties
			// and Delete items would find no element.
			if(_active && !string.IsNullOrEmpty(_currentElementId))
			{
				if(_htmlEditor.ContextMenuStrip == null || !_htmlEditor.ContextMenuStrip.Visible)
				{
					HideToolTip();
					_currentElementId = string.Empty;
					_htmlEditor.ContextMenuStrip = _mainContextMenu;
				}
			}
		}

		private void _browser_OnDocumentLoaded(object sender, EventArgs e)
		{
			Common.RegisterDesigner(_browser.Document, this);
		}

		private void _toolTipTimer_Tick(object sender, EventArgs e)
		{
			// The tooltip appears 20 pixels below the last recorded pointer position, and the
			// timer stops so it fires only once per hover.
			ShowToolTip(_currentX, _currentY+20);
			_toolTipTimer.Stop();
		}

		private void _toolTip_Popup(object sender, PopupEventArgs e)
		{
			// Sets the tooltip size from Measure, so the owner-drawn content is not clipped to the
			// size of the plain text.
			e.ToolTipSize = ((D2HMLToolTip)sender).Measure();
		}

		private void _toolTip_Draw(object sender, DrawToolTipEventArgs e)
		{
			((D2HMLToolTip)sender).DrawToolTip(_owner.Renderer, e);
		}
		
		private void BuildGlyphsString()
		{
			string directory = Const.Paths.D2HMLMarkerImagesDirectory;
			// File names in the glyph XML are relative to this directory, and image sizes are read
			// from the same place here so that InsideMarker can use them.
			_htmlEditor.Glyphs.Path = directory;
			StringBuilder builder = new StringBuilder();
			builder.Append("<glyphs>");
			// Hashtable enumeration order is unspecified, so the glyph entries come out in no
			// fixed order.
			foreach (D2HMLMarkerInfo markerInfo in _markersInfo.Values)
			{
				if (markerInfo.OpenMarkerFileName != null)
					markerInfo.OpenMarkerSize = GetImageSize(Path.Combine(directory, markerInfo.OpenMarkerFileName));
				if (markerInfo.CloseMarkerFileName != null)
					markerInfo.CloseMarkerSize = GetImageSize(Path.Combine(directory, markerInfo.CloseMarkerFileName));
				builder.AppendFormat(_glyphTemplate, markerInfo.NameSpace + markerInfo.TagName, markerInfo.OpenMarkerFileName, markerInfo.CloseMarkerFileName);
			}
			builder.Append("</glyphs>");
			_htmlEditor.Glyphs.Info = builder.ToString();
		}

		private string GetMarkerImageName(D2HStyle style)
		{
			// An empty result keeps LoadStyles from registering the style. This happens for
			// behaviors not listed, TopicLink with another link type, and InlineText with another
			// built-in id. ContextID, ContentsTitle and TopicProperties share one image.
			string result = string.Empty;
		  switch (style.Behavior)
		  {
			  case CharacterStyleBehavior.ConditionalText:
				  result = "d2hmlConditionalText.png";
				  break;
			  case CharacterStyleBehavior.Group:
			  	if(style.Hidden)
			  		result = "d2hmlInvisibleGroup.png";
			  	else
			  		result = "d2hmlGroup.png";
			  	break;
			  case CharacterStyleBehavior.GroupLink:
				  result = "d2hmlGroupLink.png";
				  break;
			  case CharacterStyleBehavior.InlineDropdown:
				  result = "d2hmlInlineDropdown.png";
				  break;
			  case CharacterStyleBehavior.InlineExpand:
				  result = "d2hmlInlineExpand.png";
				  break;
			  case CharacterStyleBehavior.InlinePopup:
				  result = "d2hmlInlinePopup.png";
				  break;
			  case CharacterStyleBehavior.InlineText:
				  if (style.BuiltIn == InlineDropdownTextId)
					  result = "d2hmlDropdownText.png";
				  else if (style.BuiltIn == InlineExpandTextId)
					  result = "d2hmlExpandingText.png";
				  else if (style.BuiltIn == InlinePopupTextId)
					  result = "d2hmlPopupText.png";
				  break;
			  case CharacterStyleBehavior.Keyword:
			  	if(style.Hidden)
			  		result = "d2hmlInvisibleKeyword.png";
			  	else
			  		result = "d2hmlKeyword.png";
			  	break;
			  case CharacterStyleBehavior.KeywordLink:
				  result = "d2hmlKeywordLink.png";
				  break;
			  case CharacterStyleBehavior.LinkTag:
			  	if(style.Hidden)
			  		result = "d2hmlInvisibleLinkTag.png";
			  	else
				  	result = "d2hmlLinkTag.png";
				  break;
			  case CharacterStyleBehavior.TopicLink:
				 if (style.LinkType == LinkType.Jump)
					result = "d2hmlTopicLink.png";
				 else if (style.LinkType == LinkType.Popup)
				 	result = "d2hmlPopupLink.png";
				 break;
			  case CharacterStyleBehavior.ContextID:
			  case CharacterStyleBehavior.ContentsTitle:
			  case CharacterStyleBehavior.TopicProperties:
				  result = "d2hmlTopicProperties.png";
				  break;
			  case CharacterStyleBehavior.Variable:
				  result = "d2hmlVariable.png";
				  break;
		  }
		  return result;
		}
		
		private Size GetImageSize(string fileName)
		{
			if(File.Exists(fileName))
			{
				// The using block disposes the image, so Image.FromFile does not keep the file
				// locked; a missing file gives 0x0.
				using(Image img = Image.FromFile(fileName))
					return img.Size;
			}
			return new Size(0,0);
		}
		
		/// <summary>
		/// Sets _currentMarkerInfo as a side effect: it holds the first marker whose tag name
		/// matches, ignoring case, or null when none does. The element's left edge is summed along
		/// the offsetParent chain up to body, and each element wrapper is released once its parent
		/// has been fetched.
		/// </summary>
		private bool InsideMarker(IHTMLEventObj pIEventObj)
		{
			foreach(D2HMLMarkerInfo markerInfo in _markersInfo.Values)
			{
				if(string.Compare(pIEventObj.SrcElement.tagName, markerInfo.TagName, true) == 0)
				{
					_currentMarkerInfo = markerInfo;
					int x = 0;
					int y = 0;
					IHTMLElement pElem = pIEventObj.SrcElement;
					while(pElem != null && string.Compare(pElem.tagName, "body", true) != 0)
					{
						x += pElem.offsetLeft;
						y += pElem.offsetTop;
						IHTMLElement tmp = pElem;
						pElem = pElem.offsetParent;
						Common.ReleaseComObject(tmp);
					}
					
					// For a block tag, a hit lies between the page's left side and the end of the
					// open image. With a left edge of 40 and a 16-pixel image, any ClientX below
					// 56 counts. For an inline tag, only positions left of the summed left edge
					// count.
					if(_currentMarkerInfo.IsBlockTag)
						return (pIEventObj.ClientX < x+_currentMarkerInfo.OpenMarkerSize.Width);
					return pIEventObj.ClientX < x;
				}
			}
			_currentMarkerInfo = null;
			return false;
		}
		
		private void ShowToolTip(int x, int y)
		{
			// The element is looked up by id in the editor's XML document, and nothing is shown if
			// it or the marker is missing. Load runs before Show so that Text reflects this
			// element.
			XmlElement element = Common.GetXmlElementById(_htmlEditor.Document, _currentElementId);
			if(element == null || _currentMarkerInfo == null)
				return;
			_toolTip.Load(element, _currentMarkerInfo);
			_toolTip.Show(_toolTip.Text, _toolTipWindow, x, y);
		}
		
		private void HideToolTip()
		{
			// Stopping the timer here also cancels a tooltip that is scheduled but not yet shown.
			_toolTipTimer.Stop();
			_toolTip.Hide(_toolTipWindow);
		}
		
		private void HotspotSelect()
		{
			XmlElement element = Common.GetXmlElementById(_htmlEditor.Document, _currentElementId);
			if(element != null)
				_owner.TagSelect(element);
		}

		private void HotspotProperties()
		{
			XmlElement element = Common.GetXmlElementById(_htmlEditor.Document, _currentElementId);
			// Properties is offered only for element names that the owner has a dialog type for.
			// The element is selected first, and the dialog then opens in TagBar mode.
			if(element != null && _owner.DialogTypes.ContainsKey(element.Name))
			{
				_owner.TagSelect(element);
				_owner.EditD2HML(_owner.DialogTypes[element.Name], null, D2HMLEditModes.TagBar);
			}
		}
		
		private void HotspotDelete()
		{
			XmlElement element = Common.GetXmlElementById(_htmlEditor.Document, _currentElementId);
			if(element != null)
			{
				// The element is selected before it is removed.
				_owner.TagSelect(element);
				_owner.TagRemove(element);
			}
		}

		private string GetBooleanDescription(string value)
		{
			return value.ToLower() == "true"
					? Resources.sYes
					: Resources.sNo;
		}

		/// <summary>
		/// Unlike the tooltip's version, this one does not trim or replace whitespace; it only cuts
		/// values of 50 or more characters to 50 plus "...".
		/// </summary>
		private string TruncateLongString(string value)
		{
			int maxLength = 50;
			if (value.Length >= maxLength)
				return value.Substring(0, maxLength) + "...";
			else
				return value;
		}

		#region IHTMLEditDesigner
		int IHTMLEditDesigner.PostHandleEvent(int inEvtDispId, IHTMLEventObj pIEventObj)
		{
			// All events are ignored while inactive or when there is no source element.
			if(_active && pIEventObj.SrcElement != null)
			{
				if(inEvtDispId == MouseMoveEvent)
				{
					_currentX = pIEventObj.ClientX;
					_currentY = pIEventObj.ClientY;
					// On a marker, the caption and context menu are swapped in on every move. The
					// cursor override, tooltip reset and timer restart happen only when the
					// element id changes (compared without case), so moving within one marker
					// doesn't restart the delay.
					if(InsideMarker(pIEventObj))
					{
						_d2hmlContextMenu.SetCaption(_currentMarkerInfo.Name);
						_htmlEditor.ContextMenuStrip = _d2hmlContextMenu;
						string id = pIEventObj.SrcElement.id;
						if(string.Compare(id, _currentElementId, true) != 0)
						{
							_browser.Cursor = Cursors.Arrow;
							Common.ExecuteCommand(_browser.Document, MSHTML_COMMAND_IDS.IDM_OVERRIDE_CURSOR, true);
							HideToolTip();
							_currentElementId = id;
							_toolTipTimer.Start();
						}
					}
					else
					{
						// Off any marker, the cursor override is released, the tooltip is hidden
						// and the main menu is restored.
						Common.ExecuteCommand(_browser.Document, MSHTML_COMMAND_IDS.IDM_OVERRIDE_CURSOR, false);
						HideToolTip();
						_currentElementId = string.Empty;
						_htmlEditor.ContextMenuStrip = _mainContextMenu;
					}
				}
				else if(inEvtDispId == MouseUpEvent)
				{
					HideToolTip();
				}
				else if(inEvtDispId == DoubleClickEvent)
				{
					// A double click on a marker sets the current id directly, because a tooltip
					// may not have been scheduled for it yet, and then opens its properties
					// dialog.
					if(InsideMarker(pIEventObj))
					{
						_currentElementId = pIEventObj.SrcElement.id;
						HotspotProperties();
					}
				}
			}
			return ContinueDefaultAction;
		}

		int IHTMLEditDesigner.PreHandleEvent(int inEvtDispId, IHTMLEventObj pIEventObj)
		{
			return ContinueDefaultAction;
		}

		int IHTMLEditDesigner.TranslateAccelerator(int inEvtDispId, IHTMLEventObj pIEventObj)
		{
			return ContinueDefaultAction;
		}

		int IHTMLEditDesigner.PostEditorEventNotify(int inEvtDispId, IHTMLEventObj pIEventObj)
		{
			return ContinueDefaultAction;
		}
		#endregion
		
		#region IDisposable
		/// <summary>
		/// Releases the tooltip and the marker context menu that the constructor created.
		/// </summary>
		public void Dispose()
		{
			if(_toolTip != null)
				_toolTip.Dispose();
			if(_d2hmlContextMenu != null)
				_d2hmlContextMenu.Dispose();
		}
		#endregion
	}
}
