using System.Windows.Forms;

namespace C1.D2H.Gui.Themes
{
	/// <summary>
	/// Platform of a theme, from the first folder under the themes root (NetHelp, CHM, Java, HxS, Help3).
	/// </summary>
	public enum PlatformConstants
	{
		d2hPlatformHTML = 1,
		d2hPlatformHTMLHelp = 2,
		d2hPlatformMSHelp2 = 3,
		d2hPlatformJavaHelp = 5,
		d2hPlatformHelp3 = 6
	}

	/// <summary>
	/// Where a frame stands (Layout.Location; the FramePosition table names these values).
	/// </summary>
	public enum FramePosition
	{
		None = 0,
		Top = 1,
		Bottom = 2,
		DocumentTop = 3,
		DocumentBottom = 4,
		Left = 5
	}

	/// <summary>
	/// Alignment of a button group in its toolbar (ButtonsGroup.Alignment).
	/// </summary>
	public enum GroupAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2
	}

	/// <summary>
	/// Toolbar appearance (ToolBar.Appearance).
	/// </summary>
	public enum ToolBarView
	{
		Classic = 0,
		Modern = 1
	}

	/// <summary>
	/// A toolbar in a frame or at the top of the topic.
	/// </summary>
	public enum ToolBarType
	{
		Frame,
		Topic
	}

	/// <summary>
	/// How a command shows (Command.Style; the CommandStyle table names these values).
	/// </summary>
	public enum CommandStyle
	{
		Text = 0,
		Picture = 1,
		TextPicture = 2,
		Bitmap = 3
	}

	/// <summary>
	/// Kind of an include file: the index of its extension list in CustomDocumentVerifier (HTML pages are
	/// read as files, images become image tags).
	/// </summary>
	public enum IncludeFileType
	{
		Unknown = -1,
		Html = 0,
		HTML = Html,
		File = Html,
		Image = 1
	}

	/// <summary>
	/// Result of checking an include file; the states after NotUsed are faults shown to the author.
	/// </summary>
	public enum IncludeFileState
	{
		Good,
		Empty,
		NotUsed,
		FileNotFound,
		IncorrectFileName,
		UnsupportedFileType
	}

	/// <summary>
	/// A page of the theme editor that refreshes its controls from the theme data.
	/// </summary>
	internal interface IThemePanel
	{
		void Update();
	}

	/// <summary>
	/// A user control of the theme editor that binds its controls to the theme data itself.
	/// </summary>
	internal interface IBindableUserControl
	{
		void SetBindings(BindingContext BC, Data Properties);
	}
}

namespace C1.D2H.Gui.Themes
{
	/// <summary>
	/// Values of ToolBar.Appearance and ToolBar.Position.
	/// </summary>
	internal class ToolBarConstants
	{
		public const int AppearanceClassic = 0;
		public const int AppearanceModern = 1;
		/// <summary>The modern appearance drawn with a gradient (UseGradientBackground).</summary>
		public const int AppearanceModernGradient = AppearanceModern;
		public const int Horizontal = 0;
		public const int Vertical = 1;
	}

	/// <summary>
	/// How a toolbar button behaves (Command.ButtonStyle).
	/// </summary>
	public enum ButtonStyle
	{
		PushedButton = 0,
		ToggleButton = 1
	}

	/// <summary>
	/// Places of include files around the topic (IncludeFile.Position, IncludeFilePositions.ID).
	/// </summary>
	public enum IncludeFilePositions
	{
		TopLeft = 0,
		TopCenter = 1,
		TopRight = 2,
		Left = 3,
		Right = 4,
		BottomLeft = 5,
		BottomCenter = 6,
		BottomRight = 7
	}

	/// <summary>
	/// Place of the topic title and text (TopicTextLayout.Position: 0 top, 1 bottom).
	/// </summary>
	public enum TopicLayoutPosition
	{
		TopLeft = 0,
		BottomLeft = 1
	}
}
