/*
 * Turns one toolbar's data row and its theme into HTML: a script block of JavaScript settings,
 * then nested tables of button cells. Frame toolbars are wrapped in a body element and the Topic
 * toolbar in a div. Toolbar resolves its colors and pictures in the constructor and lazily builds
 * ToolbarButtonGroup objects, sorted by alignment and then order; each group lazily builds its
 * ToolbarButton objects, sorted by order. Toolbar.GetHTML must run its separator, graphics and
 * common-property steps before emitting markup, because the group and button HTML read the
 * separator classes, border flags and left-margin flag those steps set. Buttons are placed into
 * Left, Center and Right area cells, each opened once as the sorted groups pass.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using C1.Util;
using Data = C1.D2H.Gui.Themes.Data;
using ToolbarGraphics = C1.D2H.Gui.Themes.ToolbarGraphics;

namespace C1.D2H.Gui.Themes
{
	internal class ToolbarUtils
	{
		/// <summary>
		/// Builds a skin image URL with forward slashes, e.g. fileName "a.gif" and toolbar "Left"
		/// for a frame gives ImagesThemeSkin combined with "Left/a.gif", every backslash turned
		/// into "/".
		/// </summary>
		public static string GetSkinPictureFileName (string fileName, string toolbarName, bool isFrame)
		{
			// Topic toolbars get the %REL_DELTADIR% token glued straight onto the folder with no
			// separator, while frame toolbars use the folder as is.
			string relBasePath = isFrame ? "" : "%REL_DELTADIR%";
			return Path.Combine (relBasePath + D2HGlobals.Folders.ImagesThemeSkin, toolbarName + "\\" + fileName).Replace ("\\", "/");
		}
	}

	internal class Toolbar
	{
		#region Members

		/// <summary>
		/// Shared across all Toolbar instances; it holds the last result computed by
		/// HasSyncTOCInToolbars with recalc set and stays false until then.
		/// </summary>
		private static bool _hasSyncTocInToolbars = false;

		private Data.ToolBarRow _rowToolbar = null;
		private Theme _theme = null;
		/// <summary>
		/// Built on first access to ButtonGroups; the constructor already triggers that through
		/// HasGroupsWithButtons.
		/// </summary>
		private ArrayList _buttonGroups = null;
		private ToolBarView _appearance;
		private ToolBarType _type;
		private string _name;
		private string _bodyColor;
		private string _backgroundColor;
		private string _backgroundPicture;
		private string _selectedColor;
		private string _hoverColor;
		private bool _isModern;
		private bool _isFrame;
		private bool _hasWixedWidth;
		/// <summary>
		/// Set only by InitCommonProperties during GetHTML, so it is false for any markup built
		/// before that call.
		/// </summary>
		private bool _needToolbarLeftMargin;
		/// <summary>
		/// Computed once in the constructor, so buttons added to the row afterwards do not change
		/// it.
		/// </summary>
		private bool _hasRightGroupsWithButtons;
		private bool _hasBorder;


		#endregion

		#region Factory
		/// <summary>
		/// Returns null rather than throwing when no toolbar row has the given name.
		/// </summary>
		public static Toolbar GetToolbar (string name, Data.ToolBarDataTable toolbars, Theme theme)
		{
			Data.ToolBarRow row = toolbars.FindByName (name);
			return ( row == null ) ? null : new Toolbar (row, theme);
		}

		public static Toolbar GetToolbar (Data.ToolBarRow row, Theme theme)
		{
			return ( row == null ) ? null : new Toolbar (row, theme);
		}

		/// <summary>
		/// Scans every button row in the table, not one toolbar's buttons, and matches the command
		/// node by exact string equality.
		/// </summary>
		public static bool HasButtonInToolbars (string name, Data.ButtonDataTable buttons)
		{
			foreach ( Data.ButtonRow row in buttons )
				if ( row.CommandRow.Node == name )
					return true;
			return false;
		}

		/// <summary>
		/// With recalc false this returns the cached static value, which is false until a call with
		/// recalc true has run.
		/// </summary>
		public static bool HasSyncTOCInToolbars (Data.ButtonDataTable buttons, bool recalc)
		{
			if ( recalc )
			{
				// Path.Combine inserts the platform directory separator, so the node must be
				// stored with that same separator to match.
				string node = Path.Combine (Path.Combine ("Navigator", "Commands"), "SyncToc");
				_hasSyncTocInToolbars = HasButtonInToolbars (node, buttons);
			}
			return _hasSyncTocInToolbars;
		}

		#endregion

		#region Construction
		/// <summary>
		/// Copies the row's settings and picks colors and pictures by falling back from the row to
		/// the theme; ends by building the button groups.
		/// </summary>
		public Toolbar (Data.ToolBarRow row, Theme theme)
		{
			_rowToolbar = row;
			_name = row.Name;
			// Only the toolbar named "Topic" is a Topic toolbar; every other name is a Frame
			// toolbar, so IsFrame and the name are tied together.
			_type = ( row.Name == "Topic" ? ToolBarType.Topic : ToolBarType.Frame );
			_theme = theme;
			_appearance = (ToolBarView)row.Appearance;
			_isModern = ( _appearance == ToolBarView.Modern );
			_isFrame = ( _type == ToolBarType.Frame );

			// The Topic toolbar uses the theme's topic color when one is set; every other toolbar,
			// and Topic without one, uses the theme body color, which may be null.
			_bodyColor = ( _name == "Topic"  &&  _theme.TopicColor != null ) ? theme.TopicColor : _theme.BodyColor;
			// A row color counts only when its Use flag is on, the column is not null and the
			// string is not empty; otherwise the fallback below runs.
			_backgroundColor = ( row.UseBackgroundColor  &&  ( ! row.IsBackgroundColorNull () )  &&  ( row.BackgroundColor != "" ) ) ? row.BackgroundColor : null;
			// Fallback chain: Left takes the TOC color, Topic the topic color, and any toolbar
			// still without a color takes the body color. For example, Left with no TOC color but
			// body color "#FFFFFF" ends with "#FFFFFF"; if the body color is null too, the value
			// stays null.
			if ( _backgroundColor == null )
				if ( _name == "Left"  &&  _theme.TocColor != null )
					_backgroundColor = _theme.TocColor;
				else
				if ( _name == "Topic"  &&  _theme.TopicColor != null )
					_backgroundColor = _theme.TopicColor;
				else
				if ( _theme.BodyColor != null )
					_backgroundColor = _theme.BodyColor;

			_backgroundPicture = ( row.UseBackgroundPicture  &&  ( ! row.IsBackgroundPictureNull () )  &&  ( row.BackgroundPicture != "" ) ) ? row.BackgroundPicture : null;
			// Unlike the color, the picture has no body-level fallback, so toolbars other than
			// Left and Topic keep null when the row supplies none.
			if ( _backgroundPicture == null )
				if ( _name == "Left"  &&  _theme.TocPicture != null )
					_backgroundPicture = _theme.TocPicture;
				else
				if ( _name == "Topic"  &&  _theme.TopicPicture != null )
					_backgroundPicture = _theme.TopicPicture;

			// Selected and hover colors have no theme fallback; they stay null unless the row
			// enables and fills them.
			_selectedColor = ( row.UseSelectedButtonColor  &&  ( ! row.IsSelectedButtonColorNull () )  &&  ( row.SelectedButtonColor != "" ) ) ? row.SelectedButtonColor : null;
			_hoverColor = ( row.UseHoverColor  &&  ( ! row.IsHoverColorNull () )  &&  ( row.HoverColor != "" ) ) ? row.HoverColor : null;

			// Resetting the list first makes the HasGroupsWithButtons call below build the groups
			// from this row.
			_buttonGroups = null;
			// Same Use flag whose false value makes buttons append a trailing non-breaking space
			// after their text.
			_hasWixedWidth = row.UseFixedButtonWidth;

			_hasRightGroupsWithButtons = HasGroupsWithButtons( GroupAlignment.Right );
			_hasBorder = row.Border;
		}
		#endregion

		#region Public Properties

		/// <remarks>Tolbar name</remarks>
		public string Name
		{
			get { return _name; }
		}

		/// <remarks>Toolbar's type. Frame or Topic</remarks>
		public ToolBarType Type
		{
			get { return _type; }
		}

		public ToolBarView Appearance
		{
            get { return _appearance; }
        }

		/// <remarks>Determines is used modern appearance</remarks>
		public  bool IsModern
		{
			get { return _isModern; }
		}

		public  bool IsFrame
		{
			get { return _isFrame; }
		}

		public string BodyColor
		{
			get { return _bodyColor; }
		}

		public string BackgroundColor
		{
			get { return _backgroundColor; }
		}

		/// <remarks>Determines is used fixed button width</remarks>
		public bool HasWixedWidth
		{
			get { return _hasWixedWidth; }
		}

		/// <remarks>Contains button groups</remarks>
		public ArrayList ButtonGroups
		{
			// Lazy initialization; later calls return the same sorted list, including any
			// separator and border flags set on its groups.
			get
			{
				if ( _buttonGroups == null )
					InitButtonGroups ();
				return _buttonGroups;
			}
		}
		#endregion

		#region Public methods

		/// <remarks>Determine is exist any buttons at the toolbar</remarks>
		public bool HasButtons ()
		{
			foreach ( ToolbarButtonGroup group in ButtonGroups )
				if ( group.Buttons.Count > 0 )
					return true;

			return false;
		}

		/// <remarks>Determine is exist any buttons with the apropriate alignment at the toolbar</remarks>
		public bool HasGroupsWithButtons (GroupAlignment testAlignment)
		{
			// Walks the groups from the last one back; any group with the requested alignment and
			// at least one button gives true.
			int count = ButtonGroups.Count;
			ToolbarButtonGroup group;
			for ( int ii = count - 1; ii >= 0; ii-- )
			{
				group = (ToolbarButtonGroup)ButtonGroups[ii];
				if ( group.Alignment == testAlignment  &&  group.Buttons.Count > 0 )
					return true;
			}
			return false;
		}

		/// <remarks>Contains theme</remarks>
		public Theme Theme
		{
			get { return _theme; }
		}
		#endregion
		#region private methods

		private void InitButtonGroups ()
		{
			// Each group keeps a reference to this toolbar, and ArrayList.Sort uses
			// ToolbarButtonGroup.CompareTo, so the list ends ordered by alignment and then Order.
			_buttonGroups = new ArrayList ();
			Data.ButtonsGroupRow[] groupRows = _rowToolbar.GetButtonsGroupRows ();
			foreach ( Data.ButtonsGroupRow row in groupRows )
				_buttonGroups.Add( new ToolbarButtonGroup (this, row ) );
			_buttonGroups.Sort ();
		}

		/// <summary>
		/// Reads the row's Appearance each time, whereas Appearance returns the value cached in the
		/// constructor.
		/// </summary>
		public ToolBarView View
		{
			get { return (ToolBarView)_rowToolbar.Appearance; }
		}

		#endregion

		/// <remarks>Contains the html code for toolbar generation</remarks>
		public string GetHTML ()
		{
			// Checking for existing
			if ( ! HasButtons () )
				return "";

			// Initializing additional group separators by indication of Special separators.
			InitToolbarGroupSeparators ();

			// Initializing files to build the toolbar
			if ( _isModern )
				InitToobarGraphics ();

			// Initializing additional button separators by indication of Special separators
			// and initializing commom buttons' properties
			InitToolbarButtonSeparators ();
			// Must follow InitToolbarButtonSeparators order-wise only loosely, but must precede
			// every area opening, because CheckToolbarAlignment reads the left-margin flag it
			// sets.
			InitCommonProperties ();

			// The opening markup already opens the Left area cell, so only Center and Right remain
			// to be opened below.
			string htmlCode = GetOpenHTML ();

			// Despite its name, this flag tracks the Center area here; the Left area used its own
			// flag inside GetOpenHTML.
			bool needLeftGenerate = true;
			bool needRightGenerate = true;

			// Generate buttons' html code group by group
			foreach ( ToolbarButtonGroup group in ButtonGroups )
			{
				// Center is checked before Right, so when the first non-Left group is a Right
				// group whose alignment value is at or above Center, an empty Center cell is
				// opened before the Right cell.
				htmlCode += CheckToolbarAlignment ( group.Alignment, GroupAlignment.Center, ref needLeftGenerate );
				htmlCode += CheckToolbarAlignment ( group.Alignment, GroupAlignment.Right, ref needRightGenerate );
				htmlCode += group.GetHTML ();
			}
			// A null alignment forces any area not yet opened, so Center and Right cells exist
			// even when no group uses them; each opening also closes the previous area.
			htmlCode += CheckToolbarAlignment ( null, GroupAlignment.Center, ref needLeftGenerate );
			htmlCode += CheckToolbarAlignment ( null, GroupAlignment.Right, ref needRightGenerate );


			// Adds a 5px spacer after the Right area of the Topic toolbar; since Type is Topic
			// here, the class attribute is always added.
			if ( Type == ToolBarType.Topic  &&  _hasRightGroupsWithButtons )
				htmlCode += String.Format ( "<td{0} nowrap width=\"5px\">&nbsp;</td>", ( Type == ToolBarType.Frame ? "" : " class=\"D2HTopicToolbar\"" ) );

			return htmlCode + GetCloseHTML ();
		}


		/// <summary>
		/// Emits the script settings, the body or div wrapper, the modern skin frame when used, the
		/// tblNavigator table and the opened Left area; GetCloseHTML closes each of these in
		/// reverse.
		/// </summary>
		public string GetOpenHTML ()
		{
			// Modern toolbars pass a skin image path, classic ones the raw row color; the row
			// value is read without the null and empty checks used in the constructor.
			string selButton = _isModern ?
				ToolbarUtils.GetSkinPictureFileName( ToolbarGraphics.Images.ButtonImages.SelectedButton, _name, _isFrame ) :
				_rowToolbar.UseSelectedButtonColor ? _rowToolbar.SelectedButtonColor : "";
			string hvrButton = _isModern ?
				ToolbarUtils.GetSkinPictureFileName( ToolbarGraphics.Images.ButtonImages.HoverButton, _name, _isFrame ) :
				_rowToolbar.UseHoverColor ? _rowToolbar.HoverColor : "";

			// USE_FLAT_BUTTONS is the inverse of Use3DButtons, and HAS_MARGIN_CLASSIC_BORDER is
			// true only for a classic, bordered toolbar whose theme border margin is positive.
			string htmlCode = String.Format ( @"<script language=""JavaScript"">
var USE_FLAT_BUTTONS = {0};
var BTN_SELECTED = ""{1}"";
var BTN_HOVER = ""{2}"";
var IS_MODERN = {3};
var HAS_MARGIN_CLASSIC_BORDER = {4};
</script>
",
				_rowToolbar.Use3DButtons ? "false" : "true",
				selButton,
				hvrButton,
				_isModern ? "true" : "false",
				( ( _theme.BorderMargin > 0  &&  _hasBorder  &&  _appearance == ToolBarView.Classic ) ? "true" : "false" )
				);


			// Frame toolbars are full pages, so they open a body whose onload runs the toolbar
			// handlers; the Topic toolbar is embedded and only opens a div.
			if ( Type == ToolBarType.Frame )
			{
				string onLoad = "";
				if ( _name == "Left" ) onLoad += "d2hRemoveRightBorder();";
				// Type is Frame only when the name is not Topic, so this call is always added
				// here; the Left toolbar also gets d2hRemoveRightBorder before it.
				if ( _name != "Topic" ) onLoad += "d2hCorrectToolbarBorders();";

				htmlCode += String.Format ( @"<body class=""d2hNavigator{0}"" onload=""{1}onLoad();d2hOnLoadToolbar(event);"">
<div id=""nsbanner"" class=""d2hNavigator{0}"">",
					_rowToolbar.Name, onLoad );
			}
			else // ( Type == ToolBarType.Topic )
			{
				htmlCode += @"<div id=""ienav"" class=""d2h_main_ienav"">
";
			}

			// The modern skin surrounds the toolbar with a three-by-three frame of cells whose
			// class names end in "0" when the row has no border.
			if ( _isModern )
				htmlCode += String.Format(
@"<table class=""d2h{0}TbOuter"" cellpadding=""0"" cellspacing=""0"">
<tr class=""d2h{0}TbUpper"">
<td class=""d2h{0}TbUpper1{1}"" />
<td class=""d2h{0}TbUpper2{1}"" />
<td class=""d2h{0}TbUpper3{1}"" />
</tr>
<tr class=""d2h{0}TbBody{1}"">
<td class=""d2h{0}TbLeft{1}"" />
<td class=""d2h{0}TbBody{1}"">
",
								_name,
								_rowToolbar.Border ? "" : "0" );

			// Only frame toolbars stretch to full height; the Topic toolbar gets its outer class
			// instead.
			htmlCode += String.Format(
					@"<table{0} width=100%{1} id=""tblNavigator"" border=""0"" cellpadding=""0"" cellspacing=""0"">
<tr{0}>
",
			( Type == ToolBarType.Frame ? "" : " class=\"D2HTopicToolbarOuter\"" ),
			( Type == ToolBarType.Frame ? " height=100%" : "" ) );

			bool needLeftGenerate = true;
			// A fresh flag with a null alignment always opens the Left area, so every toolbar has
			// a Left cell even without Left groups.
			htmlCode += CheckToolbarAlignment ( null, GroupAlignment.Left, ref needLeftGenerate );

			return htmlCode;
		}


		/// <summary>
		/// Closes the open area cell and its inner table, then tblNavigator, then the modern frame
		/// when used, and last the div or the body and div opened by GetOpenHTML.
		/// </summary>
		public string GetCloseHTML ()
		{
			string closeHtmlCode = @"</td>
<td class=""d2h{0}TbRight"" />
</tr>
<tr class=""d2h{0}TbLower"">
<td class=""d2h{0}TbLower1"" />
<td class=""d2h{0}TbLower2"" />
<td class=""d2h{0}TbLower3"" />
</tr>
</table>
";

			// The borderless variant uses the "0" class names that match the borderless opening
			// frame, and it also ends with a closing div.
			if ( ! _rowToolbar.Border )
				closeHtmlCode = @"</td>
<td class=""d2h{0}TbRight0"" />
</tr>
<tr class=""d2h{0}TbLower"">
<td class=""d2h{0}TbLower10"" />
<td class=""d2h{0}TbLower20"" />
<td class=""d2h{0}TbLower30"" />
</tr>
</table>
</div>
";

			// Closes the row, table and cell of whichever area CheckToolbarAlignment opened last.
			string htmlClosing = "</tr>\r\n</table>\r\n</td>\r\n";

			htmlClosing += "</tr>\r\n</table>\r\n";

			if ( _isModern )
				htmlClosing += String.Format ( closeHtmlCode, _name );

			if ( Type == ToolBarType.Frame )
				htmlClosing += "</div></body>\r\n";
			else
				htmlClosing += "</div>\r\n"; // ( Type == ToolBarType.Topic )

			return htmlClosing;
		}

		#region Service html-generation functions

		/// <summary>
		/// Opens one area cell at most once per flag: it runs only while needToGenerate is true and
		/// then clears it, so later groups of the same area add nothing.
		/// </summary>
		private string CheckToolbarAlignment (object groupAlignment, GroupAlignment areaAlignment, ref bool needToGenerate)
		{
			string htmlCode = "";

			// A null alignment always qualifies; otherwise the group's alignment value is compared
			// numerically with the area's value.
			if ( needToGenerate  &&  ( groupAlignment == null  ||  ( (GroupAlignment)groupAlignment >= areaAlignment ) ) )
			{
				// The Left area is the first one opened, so only later areas must close the area
				// before them.
				if ( areaAlignment != GroupAlignment.Left )
					htmlCode += "</tr>\r\n</table>\r\n</td>\r\n";

				// Only the Topic toolbar's Left area gets a left margin: 22px when the topic title
				// sits top-left, else 4px.
				string leftMargin = ( areaAlignment == GroupAlignment.Left  &&  Type == ToolBarType.Topic ) ? ( " style=\"margin-left:" + ( _needToolbarLeftMargin ? "22" : "4" ) + "px;\"" ) : "";

				htmlCode += String.Format(
					"<td{0} align={1}>\r\n<table{0} cellpadding=\"0\" cellspacing=\"0\"{2}>\r\n<tr{0}>\r\n" ,
					( Type == ToolBarType.Frame ? "" : " class=\"D2HTopicToolbar\"" ),
					// Alignment string
					areaAlignment == GroupAlignment.Right ? "right" : ( areaAlignment == GroupAlignment.Left ? "left" : "center" ),
					leftMargin );

				needToGenerate = false;
			}
			return htmlCode;
		}

		#endregion

		/// <remarks>Generates additional separators by indication of special separators</remarks>
		private void InitToolbarGroupSeparators ()
		{
			// lastLeft holds the last command of the previous non-empty group, and
			// emptyGroupsStack holds empty groups met before any non-empty group.
			ToolbarCommand lastLeft = null;
			ToolbarCommand firstRight = null;
			ToolbarCommand lastRight = null;

			ArrayList emptyGroupsStack = new ArrayList ();

			foreach ( ToolbarButtonGroup group in ButtonGroups )
			{
				// so, group has no buttons...
				if ( group.Buttons.Count == 0 )
				{
					// ... return to previous not empty group
					if ( lastLeft != null )
						group.SeparatorClass = lastLeft.ClassNormal;
					else
						emptyGroupsStack.Add ( group );
					continue;
				}

				// Needs at least one button, which the empty-group check above guarantees.
				firstRight = ( (ToolbarButton)group.Buttons[0] ).Command;
				lastRight = ( (ToolbarButton)group.Buttons[group.Buttons.Count - 1] ).Command;

				// Empty groups at the start take the first button class of the first non-empty
				// group, so their separator matches the buttons that follow.
				foreach ( ToolbarButtonGroup emptyGroup in emptyGroupsStack )
					emptyGroup.SeparatorClass = firstRight.ClassNormal;
				emptyGroupsStack.Clear ();

				// Right groups draw their separator before their buttons, so they take the first
				// button's class; other groups draw it after and take the last button's class.
				if ( group.Alignment == GroupAlignment.Right )
					group.SeparatorClass = firstRight.ClassNormal;
				else
					group.SeparatorClass = lastRight.ClassNormal;

				// An empty group that follows takes the class of the last button of this group.
				lastLeft = lastRight;
			}
		}

		/// <remarks>Generates additional button separators by indication of special separators</remarks>
		private void InitToolbarButtonSeparators ()
		{
			// Example with groups L1, L2, R1, R2, where L1's separator is "|" and R1 has a border:
			// L1 gets only a right border; L2 gets left and right; R1 gets a left border because
			// the alignment changes; R2 gets a left border only if R1 lacks a border, and R1 then
			// gets a right border.
			ToolbarButtonGroup lastGroup = null;
			foreach ( ToolbarButtonGroup group in ButtonGroups )
			{
				// Classic Right separator
				if ( group.Alignment != GroupAlignment.Right )
					group.NeedRightBorder = true;
				else
				if ( group.HasBigButtonSeparator () )
					group.NeedLeftBorder = true;

				// The same-alignment rules apply only between neighbours in the sorted list; the
				// first group of each alignment takes the else branch.
				if ( lastGroup != null  &&  group.Alignment == lastGroup.Alignment )
				{
					// Classic Left separator
					if ( group.Alignment != GroupAlignment.Right && lastGroup.HasBigButtonSeparator ()  ||  ! lastGroup.Border )
						group.NeedLeftBorder = true;
					// Classic Right separator
					if ( lastGroup.Alignment == GroupAlignment.Right )
						lastGroup.NeedRightBorder = true;
				}
				else
				// Classic Left separator
				if ( group.Alignment != GroupAlignment.Left )
					group.NeedLeftBorder = true;

				lastGroup = group;
			}
		}

		/// <summary>
		/// Builds the modern skin images for this toolbar in the theme folder from its colors,
		/// heights and background picture; missing colors become transparent.
		/// </summary>
		private void InitToobarGraphics ()
		{
			// used to colorize images
			Color bodyColor = ( _bodyColor != null ) ? ColorTranslator.FromHtml ( _bodyColor ) : Color.Transparent;
			Color backgroundColor = ( _backgroundColor != null ) ? ColorTranslator.FromHtml ( _backgroundColor ) : Color.Transparent;
			// The picture path is joined to the installation theme image folder, and may come from
			// the theme's TOC or topic picture.
			Bitmap backgroundPicture = ( _backgroundPicture != null ) ? new Bitmap ( Path.Combine ( D2HGlobals.Installation.ThemeImagePath, _backgroundPicture ) ) : null;
			Color selectedColor = ( _selectedColor != null ) ? ColorTranslator.FromHtml ( _selectedColor ) : Color.Transparent;
			Color hoverColor = ( _hoverColor != null ) ? ColorTranslator.FromHtml ( _hoverColor ) : Color.Transparent;

			int toolbarHeight = 0;
			// A missing or non-numeric height becomes 0 instead of stopping generation.
			try { toolbarHeight = Int32.Parse ( _rowToolbar.ToolbarHeight ); }
			catch { toolbarHeight = 0; }

			int buttonHeight = 0;
			try { buttonHeight = Int32.Parse ( _rowToolbar.ButtonHeight ); }
			catch { buttonHeight = 0; }

			ToolbarGraphics.ColorsHelper colorsHelper = new ToolbarGraphics.ColorsHelper ( toolbarHeight, buttonHeight,
				backgroundColor, backgroundPicture, bodyColor, selectedColor, hoverColor );

			// CreateDirectory does nothing when the folder already exists, so repeated generation
			// is allowed.
			string imagesPath = Path.Combine ( _theme.Folder, D2HGlobals.Folders.ImagesSkin + "\\" + _name );
			Directory.CreateDirectory ( imagesPath );

			string bgPicName = ( _rowToolbar.IsBackgroundPictureNull () ) ? "" : _rowToolbar.BackgroundPicture.Trim ();

			bool useBgPic    = ( ( ! _rowToolbar.IsUseBackgroundPictureNull () ) &&  _rowToolbar.UseBackgroundPicture );
			bool useGradient = ( ( ! _rowToolbar.IsUseGradientBackgroundNull () ) &&  _rowToolbar.UseGradientBackground );

			// Simplifies to: draw the gradient unless a named background picture is in use with
			// the gradient turned off. For example, useBgPic true, name "bg.png" and useGradient
			// false gives false; an empty name gives true.
			bool generateGradient = ( ( ( useBgPic ) && ( bgPicName != "" ) && ( useGradient != false ) ) ||
				( bgPicName == "" ) || ( ! useBgPic ) );
			colorsHelper.GenerateImages ( imagesPath, generateGradient );
		}

		/// <remarks>Generates the toolbar's common properties</remarks>
		private void InitCommonProperties ()
		{
			// Reset first so each GetHTML call recomputes the flag.
			_needToolbarLeftMargin = false;

			// Only the Topic toolbar uses the margin, so frame toolbars stop here.
			if ( Type == ToolBarType.Frame )
				return;

			// Only the first topic layout row is consulted; an empty table leaves the flag false.
			Data.TopicTextLayoutRow row = ( _theme.Data.TopicTextLayout.Rows.Count > 0 ) ? (Data.TopicTextLayoutRow)_theme.Data.TopicTextLayout.Rows[0] : null;
			if ( row == null )
				return;

			// Both columns must be non-null before reading them, because typed DataSet accessors
			// throw on null values.
			if ( ( ! row.IsIncludeTitleNull () )  &&  row.IncludeTitle  &&
				 ( ! row.IsPositionNull () )  &&  row.Position == (int)TopicLayoutPosition.TopLeft )
				_needToolbarLeftMargin = true;
		}

	}

	/// <remarks>Represents the toolbar's button group</remarks>
	internal class ToolbarButtonGroup : IComparable
	{
		#region Members
		private Data.ButtonsGroupRow _rowButtonGroup = null;
		private ArrayList _buttons = null;
		private Toolbar _toolbar;
		private string _name;
		private string _separator;
		private string _separatorClass;
		private int _order;
		private bool _border;
		private bool _needLeftBorder;
		private bool _needRightBorder;
		private GroupAlignment _alignment;
		#endregion

		#region Construction
		public ToolbarButtonGroup (Toolbar toolbar, Data.ButtonsGroupRow row)
		{
			_toolbar = toolbar;
			_rowButtonGroup = row;
			_name = row.Name;
			_order = row.Order;
			_alignment = (GroupAlignment)row.Alignment;
			_separator = row.SeparatorString;
			// Stays empty until Toolbar.InitToolbarGroupSeparators runs, so a separator rendered
			// before it has no class.
			_separatorClass = "";
			_border = row.Border;
			_buttons = null;
			_needLeftBorder = false;
			_needRightBorder = false;
		}
		#endregion

		#region Public properties
		/// <remarks>Contains buttons</remarks>
		public ArrayList Buttons
		{
			get
			{
				if ( _buttons == null )
					InitButtons ();
				return _buttons;
			}
		}

		/// <remarks>Button group name</remarks>
		public string Name
		{
			get { return _name; }
		}

		/// <remarks>Contains group alignment</remarks>
		public GroupAlignment Alignment
		{
			get { return _alignment; }
		}

		/// <remarks>Contains order</remarks>
		public int Order
		{
			get { return _order; }
		}

		/// <remarks>Determines is set button group separator</remarks>
		public bool HasSeparator
		{
			// A single space still counts as a separator here, unlike HasBigButtonSeparator.
			get { return ( _separator != "" ); }
		}

		/// <remarks>Determines the is visible group's border</remarks>
		public bool Border
		{
			get { return _border; }
		}

		public string SeparatorClass
		{
			get { return _separatorClass; }
			set { _separatorClass = value; }
		}

		public bool NeedLeftBorder
		{
			get { return _needLeftBorder; }
			set { _needLeftBorder = value; }
		}

		public bool NeedRightBorder
		{
			get { return _needRightBorder; }
			set { _needRightBorder = value; }
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Right groups put their separator on their left and all others on their right, so
		/// separators fall between a group and the center of the toolbar.
		/// </summary>
		public string GetHTML ()
		{
			string htmlCode = "";
			if ( Alignment == GroupAlignment.Right )
				htmlCode += GetSeparatorHTML ();

			if ( Buttons.Count > 0 )
				htmlCode += GetOpenHTML ();

			int count = Buttons.Count;
			int index = 0;
			foreach ( ToolbarButton button in Buttons )
			{
				// Every button except the last is told to add its own separator cell after it.
				htmlCode += button.GetHTML ( index < count - 1 );
				index++;
			}

			if ( Buttons.Count > 0 )
				htmlCode += GetCloseHTML ();

			// The separator cell is emitted even for a group without buttons, which is why empty
			// groups receive a separator class too.
			if ( Alignment != GroupAlignment.Right )
				htmlCode += GetSeparatorHTML ();

			return htmlCode;
		}

		public string GetOpenHTML ()
		{
			return ( _toolbar.IsModern ) ? GetModernOpenHTML () : GetClassicOpenHTML ();
		}

		/// <summary>
		/// With the group border on, the flags set by InitToolbarButtonSeparators choose the type:
		/// both sides give "Outer", right only "Right", left only "Left", neither "Inner".
		/// </summary>
		public string GetClassicOpenHTML ()
		{
			string useBorder = "";
			string borderType = "";
			if ( _rowButtonGroup.Border )
			{
				if ( _needLeftBorder && _needRightBorder )
					borderType = "Outer";
				else if ( !_needLeftBorder && _needRightBorder )
					borderType = "Right";
				else if ( _needLeftBorder && !_needRightBorder )
					borderType = "Left";
				else
					borderType = "Inner";

				// These are custom table attributes; the color comes from GetBorderColor and both
				// attributes are omitted for borderless groups.
				useBorder = string.Format( " useBorder=\"{0}\" borderType=\"{1}\"", GetBorderColor(), borderType );
			}

			return string.Format ( @"<td{0}>
<table{0} cellspacing=""0"" cellpadding=""0""{1}>
<tr{0}>
", ( _toolbar.Type == ToolBarType.Frame ? "" : " class=\"D2HTopicToolbar\"" ), useBorder );
		}

		/// <summary>
		/// Opens a three-by-three skin frame around the group's button row; the hidden image
		/// references the left border skin picture.
		/// </summary>
		public string GetModernOpenHTML ()
		{
			string htmlCode = 
@"<td>
<table cellpadding=""0"" cellspacing=""0"">
<tr class=""d2h{0}TbGroupUpper"">
<td class=""d2h{0}TbGroupUpper1"" />
<td class=""d2h{0}TbGroupUpper2"" />
<td class=""d2h{0}TbGroupUpper3"" />
</tr>
<tr class=""d2h{0}TbGroupBody"">
<td class=""d2h{0}TbGroupLeft"">
<img style=""display:none"" src=""{1}"" width=2 height=1 />
</td>
<td class=""d2h{0}TbGroupBody"">
<table class=""d2h{0}TbButtons"" cellpadding=""0"" cellspacing=""0"">
<tr class=""d2h{0}TbButtons"">
";

			string imageName = ToolbarGraphics.Images.GroupImages.LeftBorder;
			// Borderless groups use the "0" class names and the null border image, matching
			// GetModernCloseHTML.
			if ( ! _rowButtonGroup.Border )
			{
				htmlCode = 
@"<td>
<table cellpadding=""0"" cellspacing=""0"">
<tr class=""d2h{0}TbGroupUpper"">
<td class=""d2h{0}TbGroupUpper10"" />
<td class=""d2h{0}TbGroupUpper20"" />
<td class=""d2h{0}TbGroupUpper30"" />
</tr>
<tr class=""d2h{0}TbGroupBody0"">
<td class=""d2h{0}TbGroupLeft0"">
<img style=""display:none"" src=""{1}"" width=2 height=1 />
</td>
<td class=""d2h{0}TbGroupBody0"">
<table class=""d2h{0}TbButtons"" cellpadding=""0"" cellspacing=""0"">
<tr class=""d2h{0}TbButtons"">
";
				imageName = ToolbarGraphics.Images.GroupImages.LeftBorderNull;
			}

			return String.Format ( htmlCode, 
				_toolbar.Name, 
				ToolbarUtils.GetSkinPictureFileName( imageName, _toolbar.Name, _toolbar.IsFrame ) );
		}

		public string GetCloseHTML ()
		{
			return ( _toolbar.IsModern ) ? GetModernCloseHTML () : GetClassicCloseHTML ();
		}

		private string GetClassicCloseHTML ()
		{
			return "</tr>\r\n</table>\r\n</td>\r\n";
		}

		/// <summary>
		/// Closes the button table and the group frame that GetModernOpenHTML opened, using the
		/// same border test to pick matching class names and image.
		/// </summary>
		private string GetModernCloseHTML ()
		{
			string htmlCode = @"</tr>
</table>
<td class=""d2h{0}TbGroupRight"">
<img style=""display:none"" src=""{1}"" width=2 height=1 />
</td>
</tr>
<tr class=""d2h{0}TbGroupLower"">
<td class=""d2h{0}TbGroupLower1"" />
<td class=""d2h{0}TbGroupLower2"" />
<td class=""d2h{0}TbGroupLower3"" />
</tr>
</table>
</td>
";

			string imageName = ToolbarGraphics.Images.GroupImages.RightBorder;
			if ( ! _rowButtonGroup.Border )
			{
				htmlCode = @"</tr>
</table>
<td class=""d2h{0}TbGroupRight0"">
<img style=""display:none"" src=""{1}"" width=2 height=1 />
</td>
</tr>
<tr class=""d2h{0}TbGroupLower"">
<td class=""d2h{0}TbGroupLower10"" />
<td class=""d2h{0}TbGroupLower20"" />
<td class=""d2h{0}TbGroupLower30"" />
</tr>
</table>
</td>
";
				imageName = ToolbarGraphics.Images.GroupImages.RightBorderNull;
			}

			return String.Format ( htmlCode, 
				_toolbar.Name,
				ToolbarUtils.GetSkinPictureFileName( imageName, _toolbar.Name, _toolbar.IsFrame ) );
		}

		public string GetSeparatorHTML ()
		{
			// An empty separator still renders &nbsp; in the modern skin, which keeps the cell
			// from collapsing.
			return String.Format ( "<td{0} nowrap><span class=\"{1}\" style=\"text-decoration:none\">{2}</span></td>\r\n",
				( _toolbar.Type == ToolBarType.Frame ) ? "" : " class=\"D2HTopicToolbar\"", 
				_separatorClass,
				( _separator != "" ) ? _separator : ( ( _toolbar.IsModern ) ? "&nbsp;" : "" ) );
		}

		/// <summary>
		/// A "big" separator is any text except empty, one space or "&amp;nbsp;"; it drives the
		/// extra left borders in InitToolbarButtonSeparators.
		/// </summary>
		public bool HasBigButtonSeparator ()
		{
			return ( _separator != ""  &&  _separator != " "  &&  _separator != "&nbsp;" );
		}

		#endregion

		/// <summary>
		/// Chooses a contrasting border color from the toolbar background, or the body color when
		/// there is no background.
		/// </summary>
		private string GetBorderColor ()
		{
			string clr = _toolbar.BackgroundColor;
			if ( clr == null )
				clr = _toolbar.BodyColor;

			if ( clr == null )
				return "#999999";

			// GetBrightness returns HSL lightness from 0 to 1: "#FFFFFF" gives 1.0 and so
			// "#999999", while "#000080" gives about 0.25 and so "#FFFFFF".
			return ( ColorTranslator.FromHtml (clr ).GetBrightness () > 0.9 ) ? "#999999" : "#FFFFFF";
		}


		/// <summary>
		/// Builds the group's buttons once and sorts them by Order through ToolbarButton.CompareTo.
		/// </summary>
		private void InitButtons ()
		{
			_buttons = new ArrayList ();
			Data.ButtonRow[] buttonRows = _rowButtonGroup.GetButtonRows();
			foreach ( Data.ButtonRow row in buttonRows )
				_buttons.Add(new ToolbarButton( _toolbar, this, row ) );
			_buttons.Sort ();
		}

		#region IComparable Members
		/// <summary>
		/// Alignment decides first, then Order; ties return 0, and ArrayList.Sort is not stable, so
		/// tied groups may come out in any order.
		/// </summary>
		public int CompareTo (object obj)
		{
			ToolbarButtonGroup secondGroup = (ToolbarButtonGroup)obj;
			if ( Alignment == secondGroup.Alignment )
			{
				if ( Order != secondGroup.Order )
					return ( ( Order > secondGroup.Order ) ? 1 : -1 );
				else
					return  0;
			}
			else
				return ( ( Alignment <= secondGroup.Alignment ) ? -1 : 1 );
		}
		#endregion
	}

	/// <remarks>Represents concrete toolbar's button</remarks>
	internal class ToolbarButton: IComparable
	{
		#region Service members

		private Data.ButtonRow _rowButton = null;
		private ToolbarCommand _command = null;
		private Toolbar _toolbar;
		private ToolbarButtonGroup _group;
		private string _name;
		private int _order;

		#endregion

		#region Construction
		public ToolbarButton (Toolbar toolbar, ToolbarButtonGroup group, Data.ButtonRow row)
		{
			_rowButton = row;
			_command = null;
			_toolbar = toolbar;
			_group = group;
			_name = row.Name;
			_order = row.Order;
		}
		#endregion

		#region Public properties
		/// <remarks>Button's command</remarks>
		public ToolbarCommand Command
		{
			// The command is built on first use and then shared by GetHTML and the name checks.
			get
			{
				if ( _command == null )
					_command = new ToolbarCommand( _rowButton.CommandRow );
				return _command;
			}
		}

		/// <remarks>Button name</remarks>
		public string Name
		{
			get { return _name; }
		}

		/// <remarks>Button order</remarks>
		public int Order
		{
			get { return _order; }
		}
		#endregion

		#region Public methods

		/// <returns>Html code for current button</returns>
		public string GetHTML (bool needSeparator)
		{
			// Same lazy creation as the Command property, so both paths use one instance.
			if ( _command == null )
				_command = new ToolbarCommand( _rowButton.CommandRow );

			// Invalid commands produce no cell, and none of their separator either.
			if ( ! _command.IsValid )
				return "";

			// Relative picture and link paths get the same token prefix as skin images for Topic
			// toolbars.
			string relBasePath = ( _toolbar.Type == ToolBarType.Frame ) ? "" : "%REL_DELTADIR%";
			
			// building img html tag
			string imgTag = "";
			if ( _command.Style == CommandStyle.Picture || _command.Style == CommandStyle.TextPicture )
			{
				// main picture
				string src = _command.IsPreviousOrNext ? _command.ActivePicture : _command.PassivePicture;
				if ( src != "" && FileWorks.IsRelativePath( src ) )
					src = src.Insert( 0, relBasePath );

				// secondary picture
				string altSrc = "";
				// Caption commands get no alternate picture, so altSrc stays empty.
				if ( ! _command.IsCaption )
				{
					altSrc = ! _command.IsPreviousOrNext ? _command.ActivePicture : _command.PassivePicture;
					if ( altSrc != "" && FileWorks.IsRelativePath( altSrc ) )
						altSrc = altSrc.Insert( 0, relBasePath );
				}

				// Only picture-only buttons carry alt text; double quotes become single quotes so
				// they cannot end the attribute.
				imgTag = string.Format( "<img alt=\"{0}\" src=\"{1}\" altSrc=\"{2}\" border=0>", 
					( _command.Style == CommandStyle.Picture ) ? _command.Text.Replace( "\"", "'" ) : "", 
					src, altSrc );
			}

			// For captions the caption attribute holds the text with %Breadcrumbs% removed, while
			// the visible span gets a marker instead.
			string breadcrumbsAttribute = "";
			// building breadcrumbs attribute
			if ( _command.IsCaption )
				breadcrumbsAttribute = string.Format( " caption=\"{0}\"", GetCaptionText( _command.Text ) );

			// building span tag
			string spanTag = "";
			if ( _command.Style == CommandStyle.Text || _command.Style == CommandStyle.TextPicture )
			{
				string spanText;
				if ( _command.IsCaption )
					spanText = GetNormalizedText ( _command.Text );
				else
					spanText = _command.Text;
				
				// Without fixed widths a non-empty label gets a trailing non-breaking space as
				// padding.
				if ( ! _toolbar.HasWixedWidth  &&  spanText.Length > 0 ) spanText += "<span style='text-decoration:none'>&nbsp;</span>";

				spanTag = string.Format( "<span class=\"{0}\">{1}</span>", _command.ClassNormal, spanText );
			}

			// building td
			string tdClass = "d2hCell" + _toolbar.Name;

			// building a
			string aHref = _command.URL;

			// An empty URL leaves the anchor without an href attribute.
			if ( aHref != "" )
			{
				if ( FileWorks.IsRelativePath( aHref ) )
				    aHref = aHref.Insert(0, relBasePath);
				aHref = string.Format( " href=\"{0}\"", aHref );
			}

			//building src
			string aOnClick = ( _command.OnClick == "" ) ? "" : string.Format (" onClick=\"{0}\"", _command.OnClick );
			string aTarget = ( _command.Target == "" ) ? "" : string.Format (" target=\"{0}\"", _command.Target );

			// building a
			string resultHtml = string.Format( "<td class=\"{0}\" id=\"{1}\"{2}{3} nowrap {4}><a{5}{6}{7}>{8}{9}</a></td>{10}\n\r",
			tdClass, _command.ID, aOnClick, breadcrumbsAttribute,
			( _command.Style == CommandStyle.Picture ) ? " style=\"font-size:1px;\"" : "",
			aHref, aTarget,
			( _command.IsBuiltIn || _command.IsCaption ) ? string.Empty : " style=\"display:block;width:100%\"",
			imgTag, spanTag, 
			( needSeparator && ( ! _command.IsCaption ) ) ? GetSeparatorHTML () : string.Empty );


			// wrap with favorites control if necessary
			bool isFavAddButton = false;
			// The assignment runs only when IsTabButton is false, so a tab button keeps
			// isFavAddButton false. For example, "Index" is wrapped in a %URLIndex% condition,
			// while "FavoritesAdd" uses %URLFavorites%, the same condition as the Favorites tab.
			if ( IsTabButton () || ( isFavAddButton = IsFavoritesAddButton() ) )
				resultHtml = string.Format( "<!--#if(%{0}%)-->\r\n{1}\r\n<!--#endif-->", "URL" + ( isFavAddButton ? "Favorites" : Command.Name ), resultHtml );

			return resultHtml;
		}

		/// <returns>The button separator's html code</returns>
		private string GetSeparatorHTML ()
		{
			// Only modern toolbars with a bordered group draw a separator image; all other cases
			// return an empty string.
			if ( _toolbar.IsModern )
				if ( _group.Border )
					return String.Format ( "<td><img src=\"{0}\" width=\"2px\" align=absmiddle /></td>", 
						ToolbarUtils.GetSkinPictureFileName( ToolbarGraphics.Images.GroupImages.Separator, _toolbar.Name, _toolbar.IsFrame ) );
			return "";
		}

		/// <returns>Determines is the given button a help tab button</returns>
		private bool IsTabButton ()
		{
			// These four names are the tab commands whose cells are wrapped in a per-name URL
			// condition.
			string name = Command.Name;
			return ( name == "Contents" || name == "Index" || name == "Search" || name == "Favorites" );
		}

		/// <returns>Determines is the given button the add-to-favorites button</returns>
		private bool IsFavoritesAddButton ()
		{
			string name = Command.Name;
			return ( name == "FavoritesAdd" );
		}


		/// <summary>
		/// Removes every %Breadcrumbs% token from the caption text; text without the token is
		/// returned unchanged.
		/// </summary>
		private string GetCaptionText ( string text )
		{
			return ( text.IndexOf ( "%Breadcrumbs%" ) < 0 ) ? text : text.Replace ( "%Breadcrumbs%", "" );
		}

		private string GetNormalizedText ( string text )
		{
			// In Topic toolbars the token becomes the BREADCRUMBSTOOLBAR comment marker; in frame
			// toolbars it is removed.
			return ( text.IndexOf ( "%Breadcrumbs%" ) < 0 ) ? text : text.Replace ( "%Breadcrumbs%",
				( _toolbar.Type == ToolBarType.Topic ) ? "<!-- BREADCRUMBSTOOLBAR -->" : "" );
		}
		#endregion

		#region IComparable Members
		/// <summary>
		/// Buttons sort by Order alone, ascending; equal orders compare as 0.
		/// </summary>
		public int CompareTo (object obj)
		{
			ToolbarButton anotherButton = (ToolbarButton)obj;
			if ( Order != anotherButton.Order )
				return ( ( Order > anotherButton.Order ) ? 1 : -1 );
			else
				return  0;
		}
		#endregion
	}
}
