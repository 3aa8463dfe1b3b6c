using System;

namespace DocToHelp
{
#if OWN_INTEROP_ENUMS // LinkTypeConstants: the built copy is the interop's (Interop.DocToHelp, part 015)
	/// <summary>
	/// Link kinds use negative values, and IndexOnly is 0.
	/// </summary>
	public enum LinkTypeConstants
	{
		d2hLinkDefault = -5,
		d2hLinkKeyword = -4,
		d2hLinkGroup = -3,
		d2hLinkPopup = -2,
		d2hLinkJump = -1,
		d2hLinkIndexOnly = 0,
	}
#endif
	/// <summary>
	/// All marks except Unknown are negative, counting down from -1.
	/// </summary>
	public enum MarkKindConstants
	{
		d2hMarkKindUnknown = 0,
		d2hMarkKindIndexEntry = -1,
		d2hMarkKindCrossReference = -2,
		d2hMarkKindGlossaryTerm = -3,
		d2hMarkKindMarginNote = -4,
		d2hMarkKindDynamicGroup = -5,
		d2hMarkKindDynamicKeyword = -6,
		d2hMarkKindTopicJump = -7,
		d2hMarkKindTopicPopup = -8,
		d2hMarkKindTopicDefault = -9,
	}
#if OWN_INTEROP_ENUMS // BehaviorConstants, DisplayInConstants: the built copies are the interop's (Interop.DocToHelp, part 015)
	/// <summary>
	/// Same order as CharacterStyleBehavior, so the numbers match: 0 is None and 16 is Variable.
	/// </summary>
	public enum BehaviorConstants
	{
		d2hBehaviorNone = 0,
		d2hBehaviorContextIDString = 1,
		d2hBehaviorGroup = 2,
		d2hBehaviorTopicLink = 3,
		d2hBehaviorGroupLink = 4,
		d2hBehaviorKeywordLink = 5,
		d2hBehaviorLinkTag = 6,
		d2hBehaviorContextID = 7,
		d2hBehaviorConditionalText = 8,
		d2hBehaviorContentsTitle = 9,
		d2hBehaviorTopicProperties = 10,
		d2hBehaviorKeyword = 11,
		d2hBehaviorInlineExpand = 12,
		d2hBehaviorInlinePopup = 13,
		d2hBehaviorInlineText = 14,
		d2hBehaviorInlineDropdown = 15,
		d2hBehaviorVariable = 16,
	}
	public enum DisplayInConstants
	{
		d2hDisplayInDefault = 0,
		d2hDisplayInDialog = 1,
		d2hDisplayInMenu = 2,
	}
#endif
}

namespace DocToHelpUI
{
	/// <summary>
	/// AnyType is -1, so the real dialog types start at 0.
	/// </summary>
	public enum D2HMLDialogType
	{
		AnyType = -1,
		Link = 0,
		Keyword,
		Group,
		InlineLink,
		InlineText,
		LinkTag,
		TopicProperties,
		ConditionalText,
		ItemsVisibility,
		HotPictureEditor,
		MakeItemsVisible,
		AboutBox,
		ImageRegionLink,
		Variable,
		AddTopic,
		RenameTopic,
		DeleteTopic,
		FlashMove,
		HtmlHelpControl,
		Table,
		GlossaryTerms,
		CollapsibleSection,
	}
	/// <summary>
	/// Stored as short; the values follow BehaviorConstants one to one.
	/// </summary>
	public enum CharacterStyleBehavior : short
	{
		None,
		ContextString,
		Group,
		TopicLink,
		GroupLink,
		KeywordLink,
		LinkTag,
		ContextID,
		ConditionalText,
		ContentsTitle,
		TopicProperties,
		Keyword,
		InlineExpand,
		InlinePopup,
		InlineText,
		InlineDropdown,
		Variable
	}
	public enum InitialDocument
	{
		None=0,
		MSWord,
		HTML,
		XHTML,
		Import
	}
	public enum XHTMLMode
	{
		None=0,
		Internal,
		InPlace,
		PerOutput,
	}
	public enum LinkType : short
	{
		None,
		Jump,
		Popup
	}
	public enum ProjectDocumentType
	{
		Word,
		Html,
		Both,
	}
	public enum IndexMode
	{
		Keywords,
		Groups,
	}

	public enum SearchType
	{
		JavaScript,
		Java
	}

	public enum UrlMode
	{
		Full,
		ASCIIOnly,
		TopicId
	}
	public enum TargetType : short
	{
		WinHelp,
		NetHelp,
		HtmlHelp,
		Manual,
		Help20,
		JavaHelp,
		OracleHelp,
		Help3,
		Word2Doc,
		None = -1,
	}
	/// <summary>
	/// Unknown is -1, so a DocumentType value is never used as an array index without a check
	/// first.
	/// </summary>
	public enum DocumentType : short
	{
		Unknown = (short)-1,
		Doc = 0,
		Dot = 1,
		Rtf = 2,
		Html = 3,
		Css = 4,
		Xml = 5,
		DitaMap = 6,
		DocX = 7,
		DocM = 8,
		Pluggable = 9,
		XHtml = 10,
		Media = 11,
		Chm = 12,
 	}
	/// <summary>
	/// Severity grows from Note (0) to Fatal (3); BrokenLink is 4 and sits outside that order.
	/// </summary>
	public enum ErrorType : short
	{
		Fatal = 3,
		Error = 2,
		Warning = 1,
		Note = 0,
		BrokenLink = 4
	}
	public enum ScriptType : short
	{
		VB,
		Assembly
	}
	public enum AssociationType : short
	{
		User,
		ParagraphStyle,
		CharacterStyle,
		Script,
		XEField,
		See,
		Undefined = -1,
	}
	public enum TopicListType
	{
		DialogBox,
		PopupMenu,
	}
	/// <summary>
	/// Bit flags that pick which collections to export or import; Overwrite is a mode bit, not a
	/// collection.
	/// </summary>
	[Flags]
		public enum ExportImportCollections
	{
		None = 0,
		Attributes = 0x1,
		Scripts = 0x2,
		Styles = 0x4,
		Templates = 0x8,
		StyleSheets = 0x10,
		Windows	= 0x20,
		Targets	= 0x40,
		ProjectProperties = 0x80,
		Keywords = 0x100,
		Groups = 0x200,
		Variables = 0x400,
		Documents = 0x800,
		Overwrite =0x1000,
		/// <summary>
		/// 0xFFFF sets all low 16 bits, Overwrite among them.
		/// </summary>
		All = 0xFFFF
	};
	public enum ExportMode
	{
		Normal = 0,
		Internal,
		ForTeamAuthoringOnly,
		None
	}
	public enum ExportStyleType : short
	{
		Character = 0,
		TopicType,
		BodyText,
		HeadingText,
		Level1,
		Level2,
		Level3,
		Level4,
		Level5,
		Level6,
		Level7,
		Level8,
		Level9
	}
	public enum ExportSpecialName
	{
		None = 0,
		Key1,
		Key2,
		Text,
		Condition,
		Type,
		Theme,
		BuiltIn,
		WordBuiltIn,
		ExportType
	}

	/// <summary>
	/// Starts at 2, so SectionContinuous is 3, SectionEvenPage 4 and SectionOddPage 5.
	/// </summary>
	public enum SectionBreak
	{
		SectionNextPage = 2,
		SectionContinuous,
		SectionEvenPage,
		SectionOddPage,
	};
	/// <summary>
	/// Positive values are single bits that can be combined; the two negative values are whole
	/// error results, not bits.
	/// </summary>
	public enum UpgradeProjectDatabaseFlags
	{
		NeedToRebuildTOC = 0x00000001,
		VersionIsLowerThan30 = 0x00000002,
		NeedToConvertGUIDs = 0x00000004,
		DBNotExists = 0x00000008,
		DBReadOnly = 0x00000010,
		HigherVersion = 0x00000020,
		ConfirmUpgrade = 0x00000040,
		AllowUpgrade = 0x00000080,
		NonWordDocumentType = 0x00000100,
		HasHTMLDocuments = 0x00000200,
		IsNonEnterprise = 0x00000400,
		RemoveMultiUser = 0x00000800,
		HasTargetDependentProperties = 0x00001000,

		ErrorLoadingLibrary = -2,
		ErrorExecutingLibrary = -1
	};
	public enum ExportImportMode
	{
		XML,
		D2H
	}

	public enum ExportOrImport
	{
		Export,
		Import
	}
	
	public enum TemplateType
	{
		TargetDot,
		TargetCss,
		SourceDot,
		SourceCss
	}

	public enum ShortcutCommand
	{
		Cut,
		Copy,
		Paste,
		Rename,
		Add,
		Delete,
		Open,
		None
	}

	public enum TabPosition
	{
		Top,
		Bottom
	}
	
	#region Common Dialog Classes

	/// <summary>
	/// type is passed as a uint.
	/// </summary>
	internal delegate void ShowMessageHandler(string str, uint type);
		
	internal delegate object RunCommand(D2HMLDialogs.Commands command, object[] args);

	internal delegate object RunFormHandler(D2HMLDialogType type, object inputHotspot);

	public delegate void CopyError(string error);

	internal interface IErrorLog
	{
		void WriteError(ErrorType type, string error, string document, string topic, string style);
	}

	internal delegate void WriteMessageHandler(string str);
	internal delegate void WriteErrorHandler(ErrorType type, string error, string document, string topic, string style, int code);
	internal delegate void ProgressHandler(int delta);
	internal delegate void BeginBuildHandler();
	internal delegate void EndBuildHandler();

	internal interface IBuildLog
	{
		void WriteMessage(string msg);
		void Progress(int step);
	}

	internal interface IBuildProcess
	{
		void BeginBuild();
		void EndBuild();
	}

	/// <summary>
	/// Output window: build events, build log, error log and load/save.
	/// </summary>
	internal interface IOutput : IBuildProcess, IBuildLog, IErrorLog, IPersistMoniker
	{
		void SelectTab(int index);
	}
	internal interface IPersistMoniker
	{
		void Load();
		void Save();
	}
	public enum DisplayLevelType
	{
		Inline,
		BlockContainer
	}

	public enum BorderPanels
	{
		None = 0,
		Panel1 = 1,
		Panel2 = 2,
		Both = 3
	}

	#endregion

	#region D2H Events Related Stuff

	public interface IViewAsStringCollection
	{
		string StringValue { get; set; }
	}

	public interface IRejectable
	{
		void RejectDeleted(DataRowWrapper item, int index);
		void RejectAdded(DataRowWrapper item);
	}

	public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);
	public delegate void ItemAddEventHandler(object sender, ItemAddEventArgs e);
	public delegate void ItemEditEventHandler(object sender, ItemEditEventArgs e);
	public delegate void TopicEventHandler(object sender, TopicEventArgs e);
	public delegate void IndexEventHandler(object sender, IndexEventArgs e);
	public delegate void TargetEventHandler(object sender, TargetEventArgs e);

	#endregion

	#region Attribute Editor
	public enum CSSType
	{
		None,
		Max,
		Min,
		Custom
	}
	#endregion

	internal interface IForD2HmlLinkForm
	{
		System.Windows.Forms.Control ThisControl { get; }
		string CurrentTagText { get; }
		string CurrentDocText { get; }

		void SelectItem(object obj, bool savePosition);
		object SelectedItem { get; }
	}

	#region Style DataGrid
	/// <summary>
	/// Yes is -1, as with a COM true value; Inherit means the value comes from the base style.
	/// </summary>
	public enum InheritBool
	{
		Yes = -1,
		No = 0,
		Inherit = 1
	}
	internal enum TextAlignment
	{
		Default = 0,
		Left = 1,
		Right = 2,
		Center = 3,
		Justify = 4
	}
	public enum BackgroundRepeat
	{
		None,
		Tiled,
		Horizontal,
		Vertical
	}
	#endregion

	/// <summary>
	/// Not the same as CSSEditor.CSSModel.StyleType: these values are plain numbers, not bits.
	/// </summary>
	public enum StyleType
	{
		Character = 0x0,
		Paragraph = 0x1,		
		TopicType = 0x2,		
		Unknown = 0x3
	}

	public enum XHTMLEditorViewModes
	{
		Source,
		Design,
		Preview,
		DesignWithMarkers,
	}

	public enum ImageFormat
	{
		KeepOriginal				= 0
		,
		JpgAlways					= 1
		,
		JpgIfTransformed			= 2
		,
		PngAlways					= 3
		,
		PngIfTransformed			= 4
	}

	#region Project Schema File

	public enum ScaleGraphics
	{
		NoScale = 0,
		ScaleInTarget = 0x1,
		/// <summary>
		/// ScaleInBuild is -1 and ScaleInTarget is +1, so the sign chooses where scaling happens.
		/// </summary>
		ScaleInBuild = -0x1
	}

	public enum Compression
	{
		None						= 0
		,
		Best						= 1
		,
		Phrase						= 2
		,
		Hall						= 3
		,
		Zeck						= 4
		,
		ZeckPhrase					= 5
		,
		ZeckHall					= 6
	}

	public enum ColorReduction
	{
		None						= 0
		,
		Reduce16					= 1
		,
		Reduce256					= 2
	}

	public enum WordOutputFormat
	{
		Word2000 = 0,
		Word2007 = 1,
	}

	#endregion

	public enum ValidationErrorType
	{
		Stop			= 0
		,
		Exclamation		= 1
		,
		Question		= 2
		,
		Note			= 3
	}

	#region CollectionEditor

	internal interface IConditionEditor
	{
		string PropertyId { get; set; }
	
		System.Collections.Generic.Dictionary<object, C1.Util.Properties> Value { get; set; }

		bool CheckChildrenAlso { get; set; }

		void UpdateData();
	
		void ClearItems();
	
		void AddItemLabel(string text, System.Drawing.Image image, System.Drawing.Color foreColor);
	
		void AddItem(string text, string value, System.Drawing.Image image, System.Drawing.Color foreColor);

		event System.EventHandler ValueChanged;
	}

	#endregion

	#region Help panel
	public interface IHelpPanelSupport
	{
		bool IsHelpPanelVisible
		{
			get;set;
		}

		int HelpPanelWidth
		{
			get;set;
		}
	}
	#endregion

	#region Cursor Management
	public interface IDropdownManager
	{		
		bool CanCloseDropdown { get; }
	}
	#endregion

	#region  Options
	internal enum ConvertingOriginalFileActionMode
	{
		Leave,
		Backup,
		Remove
	}

	public enum FixLists
	{
		Never						= 0
		,
		Always						= 1
		,
		Word2000					= 2
	}

	#endregion

	public enum ZoomModeEnum
	{ 
		WholePage,
		PageWidth,
		TwoPages,
		Custom
	}

	public enum TopicProperty
	{
		Title,
		WinHelpMacro,
		TopicType,
		StyleUI,
		StyleID,
		Comments,
		ButtonLabel,
		SearchEnabled,
		Condition,
		Keywords,
		Groups,
		ContextIds,
		AsciiName,
		LinkTags,
		Order,
		URL,
		DefaultTopic,
		ContentsTitle,
		DisplayTitle,
		MergeContents,
		MergeFile,
		MergeTitle,
		ContextString,
		IsInTOC,
		DisableAutoRelations
	}

	#region Topic Tree Mode
	public enum AccessibilityMode
	{
		Normal,
		Section508
	}
	#endregion

	#region ContextID Mode
	public enum ContextIDMode
	{
		AutomaticCustom,
		Automatic,
		Custom		
	}
	#endregion

	#region D2HMLEditBox 
	
	public enum D2HMLEditModes {Editor,TagBar, Direct, CommandBarAction}
		#endregion
}
