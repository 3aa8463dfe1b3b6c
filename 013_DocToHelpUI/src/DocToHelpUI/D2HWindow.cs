/*
 * Wraps one help-window record from the project data and exposes its settings as typed properties.
 * The window name lives on the record itself, while every other setting is stored once per output
 * target and read or written for whichever target Target currently points at. GetDefaultValue
 * decides, from the target's type and whether the window is the main one, which settings exist and
 * what type and default they have; GetExtenderValue and SetExtenderValue use that default to
 * choose a typed overload, so Target must be set before any per-target property is touched.
 * CopyTo, ToXml and FromXml walk the project's targets, switching Target for each, to copy, write
 * or read every target's settings in turn. Bounds can be stored in a fixed 1024 by 1024 space and
 * scaled to the primary screen through the kernel32 MulDiv call.
 */
namespace DocToHelpUI
{
	using System;
	using System.ComponentModel;
	using System.Resources;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Web;
	using System.Xml;
	using System.Runtime.InteropServices;


	/// <summary>
	/// Wrapper class for help window.
	/// </summary>
	[D2HExportClassAttribute("window")]
	[DefaultProperty("Name")]
	[TypeConverter(typeof(D2HWindowConverter))]
	public class D2HWindow : DataRowWrapper
	{
		/// <summary>
		/// Image key in image list.
		/// </summary>
		public static readonly string ImageKey = "Window";

		/// <summary>
		/// Key strings for the stored settings. They must stay const because GetDefaultValue uses
		/// them as switch case labels.
		/// </summary>
		private class Names
		{
			/// <summary>
			/// Name is read and written through GetValue and SetValue on the record itself; every
			/// other key here is an extender key stored per target.
			/// </summary>
			internal const string Name = "name";
			internal const string Left = "Left";
			internal const string Top = "Top";
			internal const string Width = "Width";
			internal const string Height = "Height";
			internal const string AdjustForScreenSize = "AdjustForScreenSize";
			internal const string AutoSizeHeight = "AutoSizeHeight";
			internal const string Maximized = "Maximized";
			internal const string ShowContentsButton = "ShowContentsButton";
			internal const string ShowIndexButton = "ShowIndexButton";
			internal const string ShowHelpTopicsButton = "ShowHelpTopicsButton";
			internal const string ShowFindButton = "ShowFindButton";
			internal const string ShowPrintButton = "ShowPrintButton";
			internal const string ShowBackButton = "ShowBackButton";
			internal const string ShowOptionsButton = "ShowOptionsButton";
			internal const string ShowBrowseButtons = "ShowBrowseButtons";
			internal const string NonscrollingColor = "NonscrollingColor";
			internal const string TopicColor = "TopicColor";
			internal const string WinHelpMacro = "WinHelpMacro";
			internal const string Caption = "Caption";
			internal const string AlwaysOnTop = "AlwaysOnTop";
			internal const string SaveUserPosition = "SaveUserPosition";
			internal const string ShowHideShowButton = "ShowHideShowButton";
			internal const string ShowLocateButton = "ShowLocateButton";
			internal const string ShowPreviousButton = "ShowPreviousButton";
			internal const string ShowNextButton = "ShowNextButton";
			internal const string ShowForwardButton = "ShowForwardButton";
			internal const string ShowStopButton = "ShowStopButton";
			internal const string ShowRefreshButton = "ShowRefreshButton";
			internal const string ShowHomeButton = "ShowHomeButton";
			internal const string ShowFontButton = "ShowFontButton";
			internal const string ShowJump1Button = "ShowJump1Button";
			internal const string Jump1Caption = "Jump1Caption";
			internal const string Jump1URL = "Jump1URL";
			internal const string ShowJump2Button = "ShowJump2Button";
			internal const string Jump2Caption = "Jump2Caption";
			internal const string Jump2URL = "Jump2URL";
			internal const string TriPaneWindow = "TriPaneWindow";
			internal const string NavigationPaneWidth = "NavigationPaneWidth";
			internal const string SearchTab = "SearchTab";
			internal const string SearchTabAdvanced = "SearchTabAdvanced";
			internal const string FavoritesTab = "FavoritesTab";
			internal const string HideNavigationPane = "HideNavigationPane";
			internal const string AutoHideNavigationPane = "AutoHideNavigationPane";
			internal const string AutoSyncNavigationPane = "AutoSyncNavigationPane";
			internal const string Global = "Global";
		}

		/// <summary>
		/// Target whose extender values every per-target property reads and writes. It stays null
		/// until a caller sets Target, and while it is null GetDefaultValue returns null, so any
		/// per-target property access throws NotSupportedException.
		/// </summary>
		private D2HTarget _target = null;	//!> window target
		/// <summary>
		/// Built lazily by GetImageList and then shared by every D2HWindow instance.
		/// </summary>
		private static ImageList _images = null;
		/// <summary>
		/// Width of the reference space that bounds are stored in when AdjustForScreenSize is on;
		/// RecalculateBounds scales between this space and the primary screen size.
		/// </summary>
		private static readonly int VirtualScreenWidth = 1024;
		private static readonly int VirtualScreenHeight = 1024;

		#region Handles ui updating

		/// <summary>
		/// Occurs when name is changed.
		/// </summary>
		public event EventHandler NameChanged;

		/// <summary>
		/// Occurs when bounds is changed.
		/// </summary>
		public event EventHandler BoundsChanged;

		/// <summary>
		/// Raises NameChanged event.
		/// </summary>
		/// <param name="e">EventArgs with event data.</param>
		protected virtual void OnNameChanged(EventArgs e)
		{
			if(NameChanged != null) NameChanged(this, e);
		}

		/// <summary>
		/// Raises BoundsChanged event.
		/// </summary>
		/// <param name="e">EventArgs with event data.</param>
		protected virtual void OnBoundsChanged(EventArgs e)
		{
			// Each single-coordinate setter raises this once, so code that sets Left, Top, Width
			// and Height one by one, as CopyTo does, raises it four times; the Bounds setter
			// raises it only once.
			if(BoundsChanged != null) BoundsChanged(this, e);
		}

		#endregion

		#region Special window properties

		/// <summary>
		/// Gets/Sets Name property.
		/// </summary>
		[D2HExportAttribute(ExportMode.None, SpecialName = ExportSpecialName.Key1)]
		public string Name
		{
			get
			{
				// Uses the record value directly, not an extender, so the name does not depend on
				// Target.
				return (string) GetValue(Names.Name, string.Empty);
			}
			set
			{
				// A null name and, after trimming, an empty or all-whitespace name are both
				// rejected with the same ArgumentException message.
				if(value == null)
					throw new ArgumentException(Properties.Resources.sInvalidWindowName);
				value = value.Trim();
				if (value == string.Empty)
					throw new ArgumentException(Properties.Resources.sInvalidWindowName);

				// An exact match returns before the uniqueness check and without raising
				// NameChanged. A change only in letter case, e.g. "help" to "Help", makes the
				// case-insensitive compare zero, so the Project.Windows.Contains test is skipped
				// and a window can recase its own name; any other name already in Project.Windows
				// throws.
				if (value == this.Name)
					return;
				// Check for unique
				if ((string.Compare(value, this.Name, true) != 0) && Project.Windows.Contains(value))
					throw new ArgumentException(string.Format(Properties.Resources.sWindowMustBeUnique, value));

				// The value is stored before NameChanged is raised, so handlers read the new name.
				// Because IsMain compares the name, renaming a window to or from the main window
				// name also changes which default set GetDefaultValue uses.
				SetValue(Names.Name, value);
				OnNameChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets/Sets Target property.
		/// </summary>
		[D2HExportAttribute(SpecialName = ExportSpecialName.Key2)]
		public D2HTarget Target
		{
			get
			{
				// Returns whichever target was selected last; CopyTo and ToXml leave it pointing
				// at the last target they visited.
				return _target;
			}
			set
			{
				// No check or event: this only redirects every per-target property to another
				// target's extender values, and null is accepted.
				_target = value;
			}
		}

		/// <summary>
		/// Gets main flag.
		/// </summary>
		public bool IsMain
		{
			get
			{
				// Case-insensitive, so a window named with any letter case of
				// DefaultValues.MainWindowName counts as main and gets the main-window defaults.
				return string.Compare(this.Name, DefaultValues.MainWindowName, true) == 0;
			}
		}
		#endregion

		#region Backward compatable Properties

		/// <summary>
		/// Gets/Sets Left property.
		/// </summary>
		public int Left
		{
			get
			{
				// Like every per-target getter, this goes through GetExtenderValue and throws
				// NotSupportedException when Target is null or its type has no default for this
				// key; position and size keys have defaults for WinHelp, HtmlHelp, JavaHelp and
				// NetHelp only.
				return (int) GetExtenderValue(Names.Left);
			}
			set
			{
				SetExtenderValue(Names.Left, value);
				// Raised after the value is written, so handlers that read Bounds see the new
				// coordinate.
				OnBoundsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets/Sets Top property.
		/// </summary>
		public int Top
		{
			get
			{
				return (int) GetExtenderValue(Names.Top);
			}
			set
			{
				SetExtenderValue(Names.Top, value);
				OnBoundsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets/Sets Width property.
		/// </summary>
		public int Width
		{
			get
			{
				return (int) GetExtenderValue(Names.Width);
			}
			set
			{
				SetExtenderValue(Names.Width, value);
				OnBoundsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets/Sets Height property.
		/// </summary>
		public int Height
		{
			get
			{
				return (int) GetExtenderValue(Names.Height);
			}
			set
			{
				SetExtenderValue(Names.Height, value);
				OnBoundsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets/Sets Bounds property.
		/// </summary>
		[D2HExportAttribute(ExportMode.None)]
		public Rectangle Bounds
		{
			get
			{
				// Four separate extender reads for the current Target, in the stored coordinate
				// space; no screen scaling is applied here.
				return new Rectangle(Left, Top, Width, Height);
			}
			set
			{
				// Writes through SetExtenderValue rather than the Left/Top/Width/Height setters so
				// that only one BoundsChanged is raised for the whole rectangle.
				SetExtenderValue(Names.Left, value.Left);
				SetExtenderValue(Names.Top, value.Top);
				SetExtenderValue(Names.Width, value.Width);
				SetExtenderValue(Names.Height, value.Height);
				OnBoundsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets/Sets AbsoluteBounds property.
		/// </summary>
		[D2HExportAttribute(ExportMode.None)]
		public Rectangle AbsoluteBounds
		{
			get
			{
				// AdjustForScreenSize has a default only for WinHelp targets; checking the default
				// first makes every other target type, or a null Target, count as false instead of
				// letting the getter throw NotSupportedException.
				bool adjustForScreenSize = GetDefaultValue(Names.AdjustForScreenSize) != null ? AdjustForScreenSize : false;
				if (!adjustForScreenSize)
					return Bounds;

				// Scales stored values by screen over 1024. For example, with a 1920 by 1080
				// primary screen, a stored Left of 512 becomes MulDiv(512, 1920, 1024) = 960 and a
				// stored Top of 256 becomes MulDiv(256, 1080, 1024) = 270.
				return RecalculateBounds(Bounds, false);
			}
			set
			{
				bool adjustForScreenSize = GetDefaultValue(Names.AdjustForScreenSize) != null ? AdjustForScreenSize : false;
				// Reverses the getter's scaling before storing: with a 1920 by 1080 screen, an
				// incoming Left of 960 is stored as MulDiv(960, 1024, 1920) = 512. Without
				// adjustment the rectangle is stored as given.
				Bounds = adjustForScreenSize ? RecalculateBounds(value, true) : value;
			}
		}

		/// <summary>
		/// Gets/Sets Caption property.
		/// </summary>
		public string Caption
		{
			get
			{
				// Caption has an empty-string default for WinHelp and HtmlHelp, so it reads as
				// empty until set; other target types throw NotSupportedException.
				return (string) GetExtenderValue(Names.Caption);
			}
			set
			{
				// SetExtenderValue checks "value is string", which is false for null, so assigning
				// null throws InvalidCastException; use string.Empty to clear it.
				SetExtenderValue(Names.Caption, value);
			}
		}

		/// <summary>
		/// Gets/Sets AlwaysOnTop property.
		/// </summary>
		public bool AlwaysOnTop
		{
			get
			{
				// AlwaysOnTop and Maximized have defaults for both WinHelp and HtmlHelp targets.
				return (bool) GetExtenderValue(Names.AlwaysOnTop);
			}
			set
			{
				SetExtenderValue(Names.AlwaysOnTop, value);
			}
		}

		/// <summary>
		/// Gets/Sets Maximized property.
		/// </summary>
		public bool Maximized
		{
			get
			{
				return (bool) GetExtenderValue(Names.Maximized);
			}
			set
			{
				SetExtenderValue(Names.Maximized, value);
			}
		}
		/// <summary>
		/// Gets/Sets ShowBackButton property.
		/// </summary>
		public bool ShowBackButton
		{
			get
			{
				// ShowBackButton, ShowPrintButton and ShowOptionsButton are among the few button
				// settings with defaults for both WinHelp and HtmlHelp.
				return (bool) GetExtenderValue(Names.ShowBackButton);
			}
			set
			{
				SetExtenderValue(Names.ShowBackButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowOptionsButton property.
		/// </summary>
		public bool ShowOptionsButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowOptionsButton);
			}
			set
			{
				SetExtenderValue(Names.ShowOptionsButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowPrintButton property.
		/// </summary>
		public bool ShowPrintButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowPrintButton);
			}
			set
			{
				SetExtenderValue(Names.ShowPrintButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets AdjustForScreenSize property.
		/// </summary>
		public bool AdjustForScreenSize
		{
			get
			{
				// Only WinHelp targets define this key; the AbsoluteBounds getter and setter read
				// it to decide whether to scale.
				return (bool) GetExtenderValue(Names.AdjustForScreenSize);
			}
			set
			{
				SetExtenderValue(Names.AdjustForScreenSize, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowContentsButton property.
		/// </summary>
		public bool ShowContentsButton
		{
			get
			{
				// ShowContentsButton, ShowIndexButton, ShowHelpTopicsButton, ShowFindButton,
				// ShowBrowseButtons and AutoSizeHeight have defaults only for WinHelp targets; any
				// other target throws NotSupportedException.
				return (bool) GetExtenderValue(Names.ShowContentsButton);
			}
			set
			{
				SetExtenderValue(Names.ShowContentsButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowIndexButton property.
		/// </summary>
		public bool ShowIndexButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowIndexButton);
			}
			set
			{
				SetExtenderValue(Names.ShowIndexButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowHelpTopicsButton property.
		/// </summary>
		public bool ShowHelpTopicsButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowHelpTopicsButton);
			}
			set
			{
				SetExtenderValue(Names.ShowHelpTopicsButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowFindButton property.
		/// </summary>
		public bool ShowFindButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowFindButton);
			}
			set
			{
				SetExtenderValue(Names.ShowFindButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowBrowseButtons property.
		/// </summary>
		public bool ShowBrowseButtons
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowBrowseButtons);
			}
			set
			{
				SetExtenderValue(Names.ShowBrowseButtons, value);
			}
		}

		/// <summary>
		/// Gets/Sets AutoSizeHeight property.
		/// </summary>
		public bool AutoSizeHeight
		{
			get
			{
				return (bool) GetExtenderValue(Names.AutoSizeHeight);
			}
			set
			{
				SetExtenderValue(Names.AutoSizeHeight, value);
			}
		}
	
		/// <summary>
		/// Gets/Sets WinHelpMacro property.
		/// </summary>
		[D2HExportAsElementAttribute]
		public string WinHelpMacro
		{
			get
			{
				// WinHelp only, with an empty-string default; the export attribute writes it as an
				// element rather than an attribute.
				return (string) GetExtenderValue(Names.WinHelpMacro);
			}
			set
			{
				SetExtenderValue(Names.WinHelpMacro, value);
			}
		}

		/// <summary>
		/// Gets/Sets NonscrollingColor property.
		/// </summary>
		public Color NonscrollingColor
		{
			get
			{
                // Stored as a Win32 integer colour, so the extender value must be an int; it is
                // converted back to a Color on every read. WinHelp is the only target type with a
                // default for it.
                return ColorTranslator.FromWin32((int)GetExtenderValue(Names.NonscrollingColor));
			}
			set
			{
				// ToWin32 produces the int form that SetExtenderValue expects, since the WinHelp
				// default for this key is handed over as an int.
				SetExtenderValue(Names.NonscrollingColor, ColorTranslator.ToWin32(value));
			}
		}
		/// <summary>
		/// Gets/Sets TopicColor property.
		/// </summary>
		public Color TopicColor
		{
			get
			{
                return ColorTranslator.FromWin32((int)GetExtenderValue(Names.TopicColor));
			}
			set
			{
				SetExtenderValue(Names.TopicColor, ColorTranslator.ToWin32(value));
			}
		}
	
		/// <summary>
		/// Gets/Sets ShowHideShowButton property.
		/// </summary>
		public bool ShowHideShowButton
		{
			get
			{
				// This and the other browser-style buttons below (Locate, Previous, Next, Forward,
				// Stop, Refresh, Home, Font, both jump buttons) have defaults only for HtmlHelp
				// targets.
				return (bool) GetExtenderValue(Names.ShowHideShowButton);
			}
			set
			{
				SetExtenderValue(Names.ShowHideShowButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowLocateButton property.
		/// </summary>
		public bool ShowLocateButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowLocateButton);
			}
			set
			{
				SetExtenderValue(Names.ShowLocateButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowPreviousButton property.
		/// </summary>
		public bool ShowPreviousButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowPreviousButton);
			}
			set
			{
				SetExtenderValue(Names.ShowPreviousButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowNextButton property.
		/// </summary>
		public bool ShowNextButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowNextButton);
			}
			set
			{
				SetExtenderValue(Names.ShowNextButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowForwardButton property.
		/// </summary>
		public bool ShowForwardButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowForwardButton);
			}
			set
			{
				SetExtenderValue(Names.ShowForwardButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowStopButton property.
		/// </summary>
		public bool ShowStopButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowStopButton);
			}
			set
			{
				SetExtenderValue(Names.ShowStopButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowRefreshButton property.
		/// </summary>
		public bool ShowRefreshButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowRefreshButton);
			}
			set
			{
				SetExtenderValue(Names.ShowRefreshButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowHomeButton property.
		/// </summary>
		public bool ShowHomeButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowHomeButton);
			}
			set
			{
				SetExtenderValue(Names.ShowHomeButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowFontButton property.
		/// </summary>
		public bool ShowFontButton
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowFontButton);
			}
			set
			{
				SetExtenderValue(Names.ShowFontButton, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowJump1Button property.
		/// </summary>
		public bool ShowJump1Button
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowJump1Button);
			}
			set
			{
				SetExtenderValue(Names.ShowJump1Button, value);
			}
		}

		/// <summary>
		/// Gets/Sets Jump1Caption property.
		/// </summary>
		public string Jump1Caption
		{
			get
			{
				// The jump captions and URLs default to empty strings for HtmlHelp; as with
				// Caption, assigning null throws InvalidCastException.
				return (string) GetExtenderValue(Names.Jump1Caption);
			}
			set
			{
				SetExtenderValue(Names.Jump1Caption, value);
			}
		}

		/// <summary>
		/// Gets/Sets Jump1URL property.
		/// </summary>
		public string Jump1URL
		{
			get
			{
				return (string) GetExtenderValue(Names.Jump1URL);
			}
			set
			{
				SetExtenderValue(Names.Jump1URL, value);
			}
		}

		/// <summary>
		/// Gets/Sets ShowJump2Button property.
		/// </summary>
		public bool ShowJump2Button
		{
			get
			{
				return (bool) GetExtenderValue(Names.ShowJump2Button);
			}
			set
			{
				SetExtenderValue(Names.ShowJump2Button, value);
			}
		}

		/// <summary>
		/// Gets/Sets Jump2Caption property.
		/// </summary>
		public string Jump2Caption
		{
			get
			{
				return (string) GetExtenderValue(Names.Jump2Caption);
			}
			set
			{
				SetExtenderValue(Names.Jump2Caption, value);
			}
		}

		/// <summary>
		/// Gets/Sets Jump2URL property.
		/// </summary>
		public string Jump2URL
		{
			get
			{
				return (string) GetExtenderValue(Names.Jump2URL);
			}
			set
			{
				SetExtenderValue(Names.Jump2URL, value);
			}
		}
		
		/// <summary>
		/// Gets/Sets SaveUserPosition property.
		/// </summary>
		public bool SaveUserPosition
		{
			get
			{
				// SaveUserPosition, TriPaneWindow and the search, favourites and navigation pane
				// settings that follow are HtmlHelp-only keys.
				return (bool) GetExtenderValue(Names.SaveUserPosition);
			}
			set
			{
				SetExtenderValue(Names.SaveUserPosition, value);
			}
		}

		/// <summary>
		/// Gets/Sets TriPaneWindow property.
		/// </summary>
		public bool TriPaneWindow
		{
			get
			{
				return (bool) GetExtenderValue(Names.TriPaneWindow);
			}
			set
			{
				SetExtenderValue(Names.TriPaneWindow, value);
			}
		}

		/// <summary>
		/// Gets/Sets SearchTab property.
		/// </summary>
		public bool SearchTab
		{
			get
			{
				return (bool) GetExtenderValue(Names.SearchTab);
			}
			set
			{
				SetExtenderValue(Names.SearchTab, value);
			}
		}

		/// <summary>
		/// Gets/Sets SearchTabAdvanced property.
		/// </summary>
		public bool SearchTabAdvanced
		{
			get
			{
				return (bool) GetExtenderValue(Names.SearchTabAdvanced);
			}
			set
			{
				SetExtenderValue(Names.SearchTabAdvanced, value);
			}
		}

		/// <summary>
		/// Gets/Sets FavoritesTab property.
		/// </summary>
		public bool FavoritesTab
		{
			get
			{
				return (bool) GetExtenderValue(Names.FavoritesTab);
			}
			set
			{
				SetExtenderValue(Names.FavoritesTab, value);
			}
		}

		/// <summary>
		/// Gets/Sets HideNavigationPane property.
		/// </summary>
		public bool HideNavigationPane
		{
			get
			{
				return (bool) GetExtenderValue(Names.HideNavigationPane);
			}
			set
			{
				SetExtenderValue(Names.HideNavigationPane, value);
			}
		}

		/// <summary>
		/// Gets/Sets AutoHideNavigationPane property.
		/// </summary>
		public bool AutoHideNavigationPane
		{
			get
			{
				return (bool) GetExtenderValue(Names.AutoHideNavigationPane);
			}
			set
			{
				SetExtenderValue(Names.AutoHideNavigationPane, value);
			}
		}

		/// <summary>
		/// Gets/Sets AutoSyncNavigationPane property.
		/// </summary>
		public bool AutoSyncNavigationPane
		{
			get
			{
				return (bool) GetExtenderValue(Names.AutoSyncNavigationPane);
			}
			set
			{
				SetExtenderValue(Names.AutoSyncNavigationPane, value);
			}
		}

		/// <summary>
		/// Gets/Sets Global property.
		/// </summary>
		[D2HExportAttribute(ExportMode.Internal)]
		public bool Global
		{
			get
			{
				// HtmlHelp-only setting, marked for internal export mode.
				return (bool) GetExtenderValue(Names.Global);
			}
			set
			{
				SetExtenderValue(Names.Global, value);
			}
		}

		/// <summary>
		/// Gets/Sets NavigationPaneWidth property.
		/// </summary>
		public int NavigationPaneWidth
		{
			get
			{
				// The only integer HtmlHelp setting apart from the position and size values.
				return (int) GetExtenderValue(Names.NavigationPaneWidth);
			}
			set
			{
				SetExtenderValue(Names.NavigationPaneWidth, value);
			}
		}
		#endregion


		/// <summary>
		/// Constructs D2HWindow.
		/// </summary>
		public D2HWindow()
		{
		}

		/// <summary>
		/// Constructs D2HWindow from SmartDataRow.
		/// </summary>
		/// <param name="dr">SmartDataRow instance</param>
		public D2HWindow(SmartDataRow dr) : base(dr)
		{
		}
		
		#region Backward compatable methods

		/// <summary>
		/// Copis itself to specified window.
		/// </summary>
		/// <param name="window">destination D2HWindow instance</param>
		public void CopyTo(D2HWindow window)
		{
			// A null destination is ignored without error.
			if (window == null)
				return;

			// Visits every target of this window's project, so the destination's project must
			// contain a target with each of those names; otherwise window.Target becomes null and
			// the first per-target setter on it throws.
			foreach (D2HTarget target in Project.Targets)
			{
				// Switches this window's own Target as a side effect, which is left on the last
				// target when the loop ends.
				Target = target;
				// The destination target is looked up by name in the destination's own project, so
				// copies between projects match targets by name, not by identity.
				window.Target = window.Project.Targets.FindByName(target.Name);
				// Repeated on every pass; after the first pass the name is already equal, so the
				// setter returns early. On the first pass it can throw if the destination project
				// already holds another window with this name.
				window.Name = Name;

				// Position and size are the only settings copied for JavaHelp and NetHelp; targets
				// of any other type get only the name and target lookup.
				if(target.Type == TargetType.HtmlHelp || 
					target.Type == TargetType.JavaHelp ||
					target.Type == TargetType.NetHelp || 
					target.Type == TargetType.WinHelp)
				{
					// Each assignment raises the destination's BoundsChanged, so this block raises
					// it four times per target.
					window.Height = Height;
					window.Width = Width;
					window.Top = Top;
					window.Left = Left;
				}

				// HtmlHelp and WinHelp copy different key sets, matching the keys GetDefaultValue
				// defines for each; copying a key the target lacks would throw
				// NotSupportedException.
				if(target.Type == TargetType.HtmlHelp)
				{

					window.Caption = Caption;
					window.TriPaneWindow = TriPaneWindow;
					window.AlwaysOnTop = AlwaysOnTop;
					window.Maximized = Maximized;
					window.SaveUserPosition = SaveUserPosition;
					window.Global = Global;

					window.ShowHideShowButton = ShowHideShowButton;
					window.ShowLocateButton = ShowLocateButton;
					window.ShowPreviousButton = ShowPreviousButton;
					window.ShowNextButton = ShowNextButton;
					window.ShowBackButton = ShowBackButton;
					window.ShowForwardButton = ShowForwardButton;
					window.ShowStopButton = ShowStopButton;
					window.ShowRefreshButton = ShowRefreshButton;
					window.ShowHomeButton = ShowHomeButton;
					window.ShowFontButton = ShowFontButton;
					window.ShowPrintButton = ShowPrintButton;
					window.ShowOptionsButton = ShowOptionsButton;
					window.ShowJump1Button = ShowJump1Button;
					window.Jump1Caption = Jump1Caption;
					window.Jump1URL = Jump1URL;
					window.ShowJump2Button = ShowJump2Button;
					window.Jump2Caption = Jump2Caption;
					window.Jump2URL = Jump2URL;
					window.NavigationPaneWidth = NavigationPaneWidth;
					window.SearchTab = SearchTab;
					window.SearchTabAdvanced = SearchTabAdvanced;
					window.FavoritesTab = FavoritesTab;
					window.HideNavigationPane = HideNavigationPane;
					window.AutoHideNavigationPane = AutoHideNavigationPane;
					window.AutoSyncNavigationPane = AutoSyncNavigationPane;
				}
				else if(target.Type == TargetType.WinHelp)
				{
					window.Caption = Caption;
					window.AlwaysOnTop = AlwaysOnTop;
					window.Maximized = Maximized;
					window.AutoSizeHeight = AutoSizeHeight;
					window.AdjustForScreenSize = AdjustForScreenSize;
					window.ShowContentsButton = ShowContentsButton;
					window.ShowIndexButton = ShowIndexButton;
					window.ShowFindButton = ShowFindButton;
					window.ShowHelpTopicsButton = ShowHelpTopicsButton;
					window.ShowBackButton = ShowBackButton;
					window.ShowPrintButton = ShowPrintButton;
					window.ShowOptionsButton = ShowOptionsButton;
					window.ShowBrowseButtons = ShowBrowseButtons;
					// Colours pass through FromWin32 and back to ToWin32, so the stored integer is
					// copied through a Color value.
					window.NonscrollingColor = NonscrollingColor;
					window.TopicColor = TopicColor;
					window.WinHelpMacro = WinHelpMacro;
				}
			}


		}

		#endregion

		/// <summary>
		/// Serializes object to XML.
		/// </summary>
		/// <param name="writer">XmlWriter instance</param>
		public override void ToXml(XmlWriter writer)
		{
			// Create elent with Key1 properies
			writer.WriteStartElement(D2HExporter.CreateElementName(this.GetType()));
			// The DefaultProperty attribute makes this the Name descriptor, so the outer element
			// carries the window name.
			D2HExporter.ToXml(this, TypeDescriptor.GetDefaultProperty(this), writer);

			// Write child elemens
			foreach(D2HTarget target in Project.Targets.GetSortedItems())
			{
				// Help20, Manual and Help3 targets fall to the default branch of GetDefaultValue,
				// which returns null for every key, so any per-target getter would throw for them;
				// they get no child element.
				if(target.Type != TargetType.Help20 && target.Type != TargetType.Manual && target.Type != TargetType.Help3)
				{
					writer.WriteStartElement(D2HExporter.CreateElementName(target.GetType()));
					// Target must point at the target being written so the exporter's property
					// reads return that target's values; Target is left on the last exported
					// target.
					Target = target;
					D2HExporter.ToXml(this, writer, (PropertyDescriptorCollection) null);
					writer.WriteEndElement();
				}
			}

			// Closes the window element; each target child was already closed inside the loop.
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Deserializes object from XML.
		/// </summary>
		/// <param name="importer">Importer instance</param>
		/// <param name="node">Node to deserialize from</param>
		public override void FromXml(D2HImporter importer, XmlNode node)
		{
			// Goes through the Name setter, so an empty or duplicate name in the XML throws
			// ArgumentException before any target settings are read.
			Name = node.Attributes[D2HExporter.CreatePropertyName(typeof(D2HWindow), ExportSpecialName.Key1)].Value;

			if (node.HasChildNodes)
			{
				foreach(XmlNode childNode in node.ChildNodes)
				{
					// Find target specific element
					XmlNode targetNode = childNode.Attributes[D2HExporter.CreatePropertyName(typeof(D2HWindow), ExportSpecialName.Key2)];
					// Every child node must be an element carrying the Key2 attribute that names a
					// target, as ToXml writes it.
					D2HTarget target = Project.Targets.FindByName(targetNode.Value);
					if (target == null)
					{
						// An unknown target name is recorded with the importer and that child is
						// skipped; the import continues with the next child.
						importer.AddError(string.Format(Properties.Resources.sImportErrorTargetNotFound, targetNode.Value, Name));
					}
					else
					{
						// The base reader fills properties from the child element while Target
						// points at the named target, so each child's values land on its own
						// target.
						Target = target;
						base.FromXml(importer, childNode);
					}
				}
			}
		}

		/// <summary>
		/// Deletes dependend objects and calls the base method.
		/// </summary>
		/// <param name="withExtender">Flag identified deleting with associated extender table</param>
		public override void Delete(bool withExtender)
		{
			foreach(D2HStyle style in Project.Styles)
			{
				// Only clears styles that are not paragraph styles or have no topic type; a
				// paragraph style with a topic type keeps its Window reference even when it points
				// here.
				if(style.Type != StyleType.Paragraph || style.TopicType == null)
				{
					if(style.Window == this)
					{
						style.Window = null;
					}
				}
			
			}
			// Targets that use this window as their default are set to no default window, so the
			// references are cleared before base.Delete removes the record.
			foreach(D2HTarget target in Project.Targets)
			{
				if(target.DefaultWindow == this)
				{
					target.DefaultWindow = null;
				}
			}
			// Called last so the references are cleared while this window is still intact.
			base.Delete(withExtender);
		}
	
		/// <summary>
		/// Returns global ImageList.
		/// </summary>
		/// <returns>ImageList instance</returns>
		public static ImageList GetImageList()
		{
			// Built on first call and reused afterwards; every window returns the same list,
			// holding one image under ImageKey.
			if (_images == null)
			{
				_images = new ImageList();
				_images.ColorDepth = ColorDepth.Depth32Bit;
				
				ImageList.ImageCollection images = _images.Images;
				// Stored under ImageKey so that GetImageKey's result indexes this image.
				images.Add(ImageKey, Properties.Resources.Window);
			
			}
			return _images;
		}
	
		/// <summary>
		/// Returns image key.
		/// </summary>
		/// <returns>Image key</returns>
		public virtual string GetImageKey()
		{
			return ImageKey;
		}

		#region Private functions
		
		/// <summary>
		/// Get extender value.
		/// </summary>
		/// <param name="propertyName">Property name</param>
		private object GetExtenderValue(string propertyName)
		{
			// The default serves two roles: its absence (null Target, an unsupported target type
			// or a key the type lacks) means the property does not apply, and its runtime type
			// picks the typed overload for the target's ID.
			object defaultValue = GetDefaultValue(propertyName);
			if (defaultValue == null)
				throw new NotSupportedException();

			// The default's type decides the result's type, so the casts in the property getters
			// hold only when the default matches the property; for example, NonscrollingColor
			// relies on the WinHelp default being an int.
			if (defaultValue is bool)
				return GetExtenderValue(propertyName, _target.ID, (bool) defaultValue);
			
			if (defaultValue is int)
				return GetExtenderValue(propertyName, _target.ID, (int) defaultValue);

			if (defaultValue is string)
				return GetExtenderValue(propertyName, _target.ID, (string) defaultValue);
			
			throw new InvalidCastException();
		}

		/// <summary>
		/// Sets extender value.
		/// </summary>
		/// <param name="propertyName">Property name</param>
		/// <param name="value">Value</param>
		private bool SetExtenderValue(string propertyName, object value)
		{
			// Same lookup as GetExtenderValue, so writing a key the current target does not
			// support throws NotSupportedException before anything is stored.
			object defaultValue = GetDefaultValue(propertyName);
			if (defaultValue == null)
				throw new NotSupportedException();

			// Both the default and the incoming value must share a type; a null string or a
			// mismatched type reaches the final InvalidCastException. The default is passed along
			// with the new value to the typed overload.
			if (defaultValue is bool && value is bool)
				return SetExtenderValue(propertyName, _target.ID, (bool) value, (bool) defaultValue);

			if (defaultValue is int && value is int)
				return SetExtenderValue(propertyName, _target.ID, (int) value, (int) defaultValue);

			if (defaultValue is string && value is string)
				return SetExtenderValue(propertyName, _target.ID, (string) value, (string) defaultValue);
			
			throw new InvalidCastException();
		}

		/// <summary>
		/// Get default extender value.
		/// </summary>
		/// <param name="propertyName">Property name</param>
		private object GetDefaultValue(string propertyName)
		{
			// With no target selected no setting exists, which makes the Get and Set helpers throw
			// NotSupportedException.
			if (_target == null)
				return null;

			// Four target types have defaults here: WinHelp, HtmlHelp, JavaHelp and NetHelp. Each
			// has a main-window set and a set for other windows, chosen through IsMain.
			switch (_target.Type)
			{
				case TargetType.WinHelp:
					// Non-main windows read the plain default set; the else branch gives the main
					// window its own defaults for the same keys.
					if (!IsMain)
						switch (propertyName)
						{
							case Names.Left: return DefaultValues.WinHelpWindow.Left;
							case Names.Top: return DefaultValues.WinHelpWindow.Top;
							case Names.Width: return DefaultValues.WinHelpWindow.Width;
							case Names.Height: return DefaultValues.WinHelpWindow.Height;
							case Names.AdjustForScreenSize: return DefaultValues.WinHelpWindow.AdjustForScreenSize;
							case Names.AlwaysOnTop: return DefaultValues.WinHelpWindow.AlwaysOnTop;
							case Names.Maximized: return DefaultValues.WinHelpWindow.Maximized;
							case Names.AutoSizeHeight: return DefaultValues.WinHelpWindow.AutoSizeHeight;
							case Names.ShowContentsButton: return DefaultValues.WinHelpWindow.ShowContentsButton;
							case Names.ShowIndexButton: return DefaultValues.WinHelpWindow.ShowIndexButton;
							case Names.ShowHelpTopicsButton: return DefaultValues.WinHelpWindow.ShowHelpTopicsButton;
							case Names.ShowFindButton: return DefaultValues.WinHelpWindow.ShowFindButton;
							case Names.ShowPrintButton: return DefaultValues.WinHelpWindow.ShowPrintButton;
							case Names.ShowBackButton: return DefaultValues.WinHelpWindow.ShowBackButton;
							case Names.ShowOptionsButton: return DefaultValues.WinHelpWindow.ShowOptionsButton;
							case Names.ShowBrowseButtons: return DefaultValues.WinHelpWindow.ShowBrowseButtons;
							case Names.NonscrollingColor: return DefaultValues.WinHelpWindow.NonscrollingColor;
							case Names.TopicColor: return DefaultValues.WinHelpWindow.TopicColor;
							// String keys default to an empty string rather than null, so they
							// still count as supported.
							case Names.WinHelpMacro: return string.Empty;
							case Names.Caption: return string.Empty;
							default: return null;
						}
					else
						switch (propertyName)
						{
							case Names.Left: return DefaultValues.WinHelpWindowMain.Left;
							case Names.Top: return DefaultValues.WinHelpWindowMain.Top;
							case Names.Width: return DefaultValues.WinHelpWindowMain.Width;
							case Names.Height: return DefaultValues.WinHelpWindowMain.Height;
							case Names.AdjustForScreenSize: return DefaultValues.WinHelpWindowMain.AdjustForScreenSize;
							case Names.AlwaysOnTop: return DefaultValues.WinHelpWindowMain.AlwaysOnTop;
							case Names.Maximized: return DefaultValues.WinHelpWindowMain.Maximized;
							case Names.AutoSizeHeight: return DefaultValues.WinHelpWindowMain.AutoSizeHeight;
							case Names.ShowContentsButton: return DefaultValues.WinHelpWindowMain.ShowContentsButton;
							case Names.ShowIndexButton: return DefaultValues.WinHelpWindowMain.ShowIndexButton;
							case Names.ShowHelpTopicsButton: return DefaultValues.WinHelpWindowMain.ShowHelpTopicsButton;
							case Names.ShowFindButton: return DefaultValues.WinHelpWindowMain.ShowFindButton;
							case Names.ShowPrintButton: return DefaultValues.WinHelpWindowMain.ShowPrintButton;
							case Names.ShowBackButton: return DefaultValues.WinHelpWindowMain.ShowBackButton;
							case Names.ShowOptionsButton: return DefaultValues.WinHelpWindowMain.ShowOptionsButton;
							case Names.ShowBrowseButtons: return DefaultValues.WinHelpWindowMain.ShowBrowseButtons;
							case Names.NonscrollingColor: return DefaultValues.WinHelpWindowMain.NonscrollingColor;
							case Names.TopicColor: return DefaultValues.WinHelpWindowMain.TopicColor;
							case Names.WinHelpMacro: return string.Empty;
							case Names.Caption: return string.Empty;
							default: return null;
						}

				case TargetType.HtmlHelp:
					if (!IsMain)
						switch (propertyName)
						{
							case Names.Left: return DefaultValues.HTMLHelpWindow.Left;
							case Names.Top: return DefaultValues.HTMLHelpWindow.Top;
							case Names.Width: return DefaultValues.HTMLHelpWindow.Width;
							case Names.Height: return DefaultValues.HTMLHelpWindow.Height;
							case Names.AlwaysOnTop: return DefaultValues.HTMLHelpWindow.AlwaysOnTop;
							case Names.Maximized: return DefaultValues.HTMLHelpWindow.Maximized;
							case Names.SaveUserPosition: return DefaultValues.HTMLHelpWindow.SaveUserPosition;
							case Names.ShowHideShowButton: return DefaultValues.HTMLHelpWindow.ShowHideShowButton;
							case Names.ShowLocateButton: return DefaultValues.HTMLHelpWindow.ShowLocateButton;
							case Names.ShowPreviousButton: return DefaultValues.HTMLHelpWindow.ShowPreviousButton;
							case Names.ShowNextButton: return DefaultValues.HTMLHelpWindow.ShowNextButton;
							case Names.ShowBackButton: return DefaultValues.HTMLHelpWindow.ShowBackButton;
							case Names.ShowForwardButton: return DefaultValues.HTMLHelpWindow.ShowForwardButton;
							case Names.ShowStopButton: return DefaultValues.HTMLHelpWindow.ShowStopButton;
							case Names.ShowRefreshButton: return DefaultValues.HTMLHelpWindow.ShowRefreshButton;
							case Names.ShowHomeButton: return DefaultValues.HTMLHelpWindow.ShowHomeButton;
							case Names.ShowFontButton: return DefaultValues.HTMLHelpWindow.ShowFontButton;
							case Names.ShowPrintButton: return DefaultValues.HTMLHelpWindow.ShowPrintButton;
							case Names.ShowOptionsButton: return DefaultValues.HTMLHelpWindow.ShowOptionsButton;
							case Names.ShowJump1Button: return DefaultValues.HTMLHelpWindow.ShowJump1Button;
							case Names.ShowJump2Button: return DefaultValues.HTMLHelpWindow.ShowJump2Button;
							case Names.TriPaneWindow: return DefaultValues.HTMLHelpWindow.TriPaneWindow;
							case Names.NavigationPaneWidth: return DefaultValues.HTMLHelpWindow.NavigationPaneWidth;
							case Names.SearchTab: return DefaultValues.HTMLHelpWindow.SearchTab;
							case Names.SearchTabAdvanced: return DefaultValues.HTMLHelpWindow.SearchTabAdvanced;
							case Names.FavoritesTab: return DefaultValues.HTMLHelpWindow.FavoritesTab;
							case Names.HideNavigationPane: return DefaultValues.HTMLHelpWindow.HideNavigationPane;
							case Names.AutoHideNavigationPane: return DefaultValues.HTMLHelpWindow.AutoHideNavigationPane;
							case Names.AutoSyncNavigationPane: return DefaultValues.HTMLHelpWindow.AutoSyncNavigationPane;
							case Names.Global: return DefaultValues.HTMLHelpWindow.Global;
							case Names.Caption: return string.Empty;
							case Names.Jump1Caption: return string.Empty;
							case Names.Jump1URL: return string.Empty;
							case Names.Jump2Caption: return string.Empty;
							case Names.Jump2URL: return string.Empty;
							default: return null;
						}
					else
						switch (propertyName)
						{
							case Names.Left: return DefaultValues.HTMLHelpWindowMain.Left;
							case Names.Top: return DefaultValues.HTMLHelpWindowMain.Top;
							case Names.Width: return DefaultValues.HTMLHelpWindowMain.Width;
							case Names.Height: return DefaultValues.HTMLHelpWindowMain.Height;
							case Names.AlwaysOnTop: return DefaultValues.HTMLHelpWindowMain.AlwaysOnTop;
							case Names.Maximized: return DefaultValues.HTMLHelpWindowMain.Maximized;
							case Names.SaveUserPosition: return DefaultValues.HTMLHelpWindowMain.SaveUserPosition;
							case Names.ShowHideShowButton: return DefaultValues.HTMLHelpWindowMain.ShowHideShowButton;
							case Names.ShowLocateButton: return DefaultValues.HTMLHelpWindowMain.ShowLocateButton;
							case Names.ShowPreviousButton: return DefaultValues.HTMLHelpWindowMain.ShowPreviousButton;
							case Names.ShowNextButton: return DefaultValues.HTMLHelpWindowMain.ShowNextButton;
							case Names.ShowBackButton: return DefaultValues.HTMLHelpWindowMain.ShowBackButton;
							case Names.ShowForwardButton: return DefaultValues.HTMLHelpWindowMain.ShowForwardButton;
							case Names.ShowStopButton: return DefaultValues.HTMLHelpWindowMain.ShowStopButton;
							case Names.ShowRefreshButton: return DefaultValues.HTMLHelpWindowMain.ShowRefreshButton;
							case Names.ShowHomeButton: return DefaultValues.HTMLHelpWindowMain.ShowHomeButton;
							case Names.ShowFontButton: return DefaultValues.HTMLHelpWindowMain.ShowFontButton;
							case Names.ShowPrintButton: return DefaultValues.HTMLHelpWindowMain.ShowPrintButton;
							case Names.ShowOptionsButton: return DefaultValues.HTMLHelpWindowMain.ShowOptionsButton;
							case Names.ShowJump1Button: return DefaultValues.HTMLHelpWindowMain.ShowJump1Button;
							case Names.ShowJump2Button: return DefaultValues.HTMLHelpWindowMain.ShowJump2Button;
							case Names.TriPaneWindow: return DefaultValues.HTMLHelpWindowMain.TriPaneWindow;
							case Names.NavigationPaneWidth: return DefaultValues.HTMLHelpWindowMain.NavigationPaneWidth;
							case Names.SearchTab: return DefaultValues.HTMLHelpWindowMain.SearchTab;
							case Names.SearchTabAdvanced: return DefaultValues.HTMLHelpWindowMain.SearchTabAdvanced;
							case Names.FavoritesTab: return DefaultValues.HTMLHelpWindowMain.FavoritesTab;
							case Names.HideNavigationPane: return DefaultValues.HTMLHelpWindowMain.HideNavigationPane;
							case Names.AutoHideNavigationPane: return DefaultValues.HTMLHelpWindowMain.AutoHideNavigationPane;
							case Names.AutoSyncNavigationPane: return DefaultValues.HTMLHelpWindowMain.AutoSyncNavigationPane;
							case Names.Global: return DefaultValues.HTMLHelpWindowMain.Global;
							case Names.Caption: return string.Empty;
							case Names.Jump1Caption: return string.Empty;
							case Names.Jump1URL: return string.Empty;
							case Names.Jump2Caption: return string.Empty;
							case Names.Jump2URL: return string.Empty;
							default: return null;
						}

				// JavaHelp and NetHelp support only position and size; every other key returns
				// null for them.
				case TargetType.JavaHelp:
					if (!IsMain)
						switch (propertyName)
						{
							case Names.Left: return DefaultValues.JavaHelpWindow.Left;
							case Names.Top: return DefaultValues.JavaHelpWindow.Top;
							case Names.Width: return DefaultValues.JavaHelpWindow.Width;
							case Names.Height: return DefaultValues.JavaHelpWindow.Height;
							default: return null;
						}
					else
						switch (propertyName)
						{
							case Names.Left: return DefaultValues.JavaHelpWindowMain.Left;
							case Names.Top: return DefaultValues.JavaHelpWindowMain.Top;
							case Names.Width: return DefaultValues.JavaHelpWindowMain.Width;
							case Names.Height: return DefaultValues.JavaHelpWindowMain.Height;
							default: return null;
						}

				case TargetType.NetHelp:
					if (!IsMain)
						switch (propertyName)
						{
							case Names.Left: return DefaultValues.NetHelpWindow.Left;
							case Names.Top: return DefaultValues.NetHelpWindow.Top;
							case Names.Width: return DefaultValues.NetHelpWindow.Width;
							case Names.Height: return DefaultValues.NetHelpWindow.Height;
							default: return null;
						}
					else
						switch (propertyName)
						{
							case Names.Left: return DefaultValues.NetHelpWindowMain.Left;
							case Names.Top: return DefaultValues.NetHelpWindowMain.Top;
							case Names.Width: return DefaultValues.NetHelpWindowMain.Width;
							case Names.Height: return DefaultValues.NetHelpWindowMain.Height;
							default: return null;
						}

				// Any other target type supports no settings, so every per-target property throws
				// NotSupportedException for it.
				default:
					return null;
			}
		}

		/// <summary>
		/// Recalculates bounds according to AdjustForScreenSize property.
		/// </summary>
		/// <param name="bounds">Bounds before calculations</param>
		/// <param name="adjustForScreenSize">Adjust calculations for screen size</param>
		/// <returns>Recalculated bounds</returns>
        public static Rectangle RecalculateBounds(Rectangle bounds, bool adjustForScreenSize)
        {
            // With false, values are multiplied by screen size and divided by 1024 (stored space
            // to screen); with true, the reverse. For example, with a 1280-wide screen, X 1024
            // maps to 1280 with false, and 1280 maps back to 1024 with true.
            Size numerator = GetNumerator(adjustForScreenSize);
            Size denominator = GetDenominator(adjustForScreenSize);
            return MulDiv(bounds, numerator, denominator);
        }

        private static Size ScreenSize
        {
            get
            {
                // Full bounds of the primary screen only; other monitors are not taken into
                // account.
                return Screen.PrimaryScreen.Bounds.Size;
            }
        }

        private static Size VirtualScreenSize
        {
            get
            {
                return new Size(VirtualScreenWidth, VirtualScreenHeight);
            }
        }

        /// <summary>
        /// Numerator and denominator are always the same pair in opposite order, so the two
        /// directions are inverses apart from rounding.
        /// </summary>
        private static Size GetNumerator(bool adjustFoScreenSize)
        {
            if (!adjustFoScreenSize)
            {
                return ScreenSize;
            }
            else
                return VirtualScreenSize;
        }

        private static Size GetDenominator(bool adjustFoScreenSize)
        {
            if (!adjustFoScreenSize)
                return VirtualScreenSize;
            else
                return ScreenSize;
        }

        /// <summary>
        /// Scales X and Width by the width ratio, and Y and Height by the height ratio,
        /// independently.
        /// </summary>
        private static Rectangle MulDiv(Rectangle rectangel, Size numerator, Size denominator)
        {
            return new Rectangle
            {
                X = MulDiv(rectangel.X, numerator.Width, denominator.Width),
                Y = MulDiv(rectangel.Y, numerator.Height, denominator.Height),
                Width = MulDiv(rectangel.Width, numerator.Width, denominator.Width),
                Height = MulDiv(rectangel.Height, numerator.Height, denominator.Height)
            };
        }

        /// <summary>
        /// The Win32 MulDiv multiplies into a 64-bit intermediate and rounds the quotient, so large
        /// coordinates do not overflow during the multiply; it returns -1 when the denominator is
        /// zero or the result does not fit in an int.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "MulDiv", SetLastError = true)]
        private static extern int MulDiv(int number, int numerator, int denominator);

        #endregion
		
		/// <summary>
		/// Returns class text.
		/// </summary>
		/// <returns>Name</returns>
		public override string ToString()
		{
			// Returns the window name, which is empty when no name has been stored.
			return Name;
		}
	}
}
