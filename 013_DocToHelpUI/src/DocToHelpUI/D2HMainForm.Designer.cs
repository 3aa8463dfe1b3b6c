using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using C1.Win.C1Ribbon;
using System.Runtime.InteropServices;
using C1.Win.C1Editor;
using C1.D2H.Gui;
using C1.D2H.Gui.Dialogs;
using C1.Win.C1SpellChecker;
using CSSEditor;
using System.Drawing.Drawing2D;

namespace DocToHelpUI
{
	public partial class D2HMainForm : C1RibbonForm
	{
		#region the stuff

		[DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
		private static extern int LoadLibrary (string lpFileName);
		[DllImport("kernel32.dll", EntryPoint = "LoadLibraryEx")]
		private static extern int LoadLibraryEx (string lpFileName, IntPtr hFile, int dwFlags);
		[DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
		private static extern int FreeLibrary (int module);
		[DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
		private static extern int GetProcAddress (int hModule, string procName);
		const int LOAD_LIBRARY_AS_DATAFILE = 2;

		private System.ComponentModel.IContainer components;

		#endregion

		#region controls
		private DragTabControl tabControl;
		private D2HProjectPanel projectPanel;

		private NavigationPane navigationPane;
		private NavigationPaneItem _toolProject;

		private NavigationPaneItem _toolToc;
		private D2HTocPanel tocPanel;
		private NavigationPaneItem _toolIndex;
		private NavigationPaneItem _toolRelations;
		private D2HRelationsPanel relationsPanel;
		private CollapsibleSplitContainer splitContainer1;
		private D2HIndexPanel indexPanel;
		private CollapsibleSplitContainer splitContainerMain;
		public D2HDynamicHelpPanel _helpPanel;
		private C1.Win.C1SpellChecker.C1SpellChecker spellChecker;
		private C1.Win.C1Ribbon.C1Ribbon _ribbon;

		#endregion

		#region fields


		D2HProject				_project;
		D2HStartPage			_startPage;
		D2HOutputPage			_outputPage;
		D2HTopicsPage			_topicsPage;
		D2HTeamPage				_teamPage;
		D2HEngine				_engine;
		HtmlEditorsManager		_htmlEditorsManager;
		MSWordUtils				_WordEditor;
		private  bool			_dontRun;

		RibbonHandlerAppMenu	_ribbonHandlerAppMenu;
		RibbonHandlerEditor		_ribbonHandlerEditor;
		RibbonHandlerHome		_ribbonHandlerHome;
		RibbonHandlerD2HML		_ribbonHandlerD2HML;
		RibbonHandlerTopics		_ribbonHandlerTopics;
		RibbonHandlerTeam		_ribbonHandlerTeam;
		RibbonHandlerProject	_ribbonHandlerProject;

		RecentFilesManager		_recentFiles;
		Office2007Renderer		_renderer;

		private bool			_updating;
		private int				_updatingLevel;
		private System.Globalization.CultureInfo _systemCulture;
		private bool			_newD2HVersion;
		private ApplicationWrapper _appWrapper;
		internal string			EditedTheme;
		private string			_draggingProject;
		private bool			_openingDocument;
		private System.EventHandler _handler1;
		private System.EventHandler _handler2;
		private System.EventHandler _handler3;
		private bool			_isEditorFocusedBeforeRibbonEnter;
		private System.EventHandler _handler4;

		#endregion

		#region destruction

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region misc obsolete


		private C1.Win.C1Ribbon.RibbonGroup ribbonGroup17;
		private C1.Win.C1Ribbon.RibbonButton buttonClearCondition;
		private C1.Win.C1Ribbon.RibbonMenu menuApplyStyle;
		private C1.Win.C1Ribbon.RibbonTab ribbonTabTopics;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroupTopicsView;
		private C1.Win.C1Ribbon.RibbonTab ribbonTabTeam;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroup22;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton70;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroup23;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroup24;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton76;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton77;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton78;
		private C1.Win.C1Ribbon.RibbonToggleButton btnTargetBuildLog;
		private C1.Win.C1Ribbon.RibbonButton btnGetSpecificVersion;
		private C1.Win.C1Ribbon.RibbonButton btnGetLatestVersion;
		private C1.Win.C1Ribbon.RibbonButton btnGetLatestVersionMain;
		private C1.Win.C1Ribbon.RibbonLabel ribbonLabel1;
		private C1.Win.C1Ribbon.RibbonButton btnRemoveDocument;
		private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparatorDocuments;
		private C1.Win.C1Ribbon.RibbonSplitButton ribbonSplitButtonTheme;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonViewPDF;
		private C1.Win.C1Ribbon.RibbonMenu ribbonMenuTargetTemplate;
		private C1.Win.C1Ribbon.RibbonMenu ribbonMenuTargetCSS;
		private C1.Win.C1Ribbon.RibbonButton btnAddExistingDoc;
		private C1.Win.C1Ribbon.RibbonSplitButton btnAddNewDoc;
		private C1.Win.C1Ribbon.RibbonMenu ribbonMenuSourceTemplate;
		private C1.Win.C1Ribbon.RibbonMenu ribbonMenuSourceCSS;
		private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparatorDocumentCondition;
		private RibbonConditionComboBox ribbonComboBoxDocumentPlatforms;
		private RibbonConditionComboBox ribbonComboBoxDocumentTargets;
		private RibbonConditionComboBox ribbonComboBoxDocumentAttributes;
		private C1.Win.C1Ribbon.RibbonLabel ribbonLabelDocumentPlatforms;
		private C1.Win.C1Ribbon.RibbonLabel ribbonLabelDocumentTargets;
		private C1.Win.C1Ribbon.RibbonLabel ribbonLabelDocumentAttributes;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroupTopicCondition;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroupTopicEditor;
		private C1.Win.C1Ribbon.RibbonMenu ribbonMenuPrintTopics;
		private C1.Win.C1Ribbon.RibbonMenu ribbonMenuFilterTopics;
		private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparatorTopicsView;
		private C1.Win.C1Ribbon.RibbonToggleGroup ribbonToggleGroupTopicViews;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonSyncTOC;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonFilterIndex;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonTopicRelations;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonOpenTopic;
		private C1.Win.C1Ribbon.RibbonLabel ribbonLabelTopicPlatforms;
		private C1.Win.C1Ribbon.RibbonLabel ribbonLabelTopicTargets;
		private C1.Win.C1Ribbon.RibbonLabel ribbonLabelTopicAttributes;
		private RibbonConditionComboBox ribbonComboBoxTopicPlatforms;
		private RibbonConditionComboBox ribbonComboBoxTopicTargets;
		private RibbonConditionComboBox ribbonComboBoxTopicAttributes;
		private C1.Win.C1Ribbon.RibbonCheckBox ribbonCheckBoxAutoRelations;
		private C1.Win.C1Ribbon.RibbonEditBox ribbonEditBoxRelationsLabel;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroupRelatedTopics;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonNewTheme;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonAddTargetTemplate;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonAddTargetCSS;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonAddSourceTemplate;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonNewWordDoc;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonNewHtmlDoc;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonNewXHtmlDoc;
		private C1.Win.C1Ribbon.RibbonLabel ribbonLabelRelationsLabel;
		private C1.Win.C1Ribbon.RibbonLabel ribbonLabelTopicsWith;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonWithContextIDs;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonWithGroups;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonWithKeywords;
		private C1.Win.C1Ribbon.RibbonLabel ribbonLabelTopicsWithout;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonWithoutContextIDs;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonWithoutGroups;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonWithoutKeywords;

		#endregion

		#region members: ribbon


		// D2HMainForm-owned controls
		private C1.Win.C1Ribbon.C1StatusBar c1StatusBar1;
		private C1.Win.C1Ribbon.RibbonButton qatNewProject;
		private C1.Win.C1Ribbon.RibbonButton qatOpenProject;
		private C1.Win.C1Ribbon.RibbonButton qatSaveAll;
		private C1.Win.C1Ribbon.RibbonButton qatUndo;
		private C1.Win.C1Ribbon.RibbonButton qatRedo;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton5;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton6;
		private C1.Win.C1Ribbon.RibbonTab ribbonTabHome;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroupTargets;
		private C1.Win.C1Ribbon.RibbonSplitButton ribbonSplitButtonTarget;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonBuild;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonRebuild;
		private C1.Win.C1Ribbon.RibbonButton ribbonButtonCancelBuild;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroupDocuments;
		private C1.Win.C1Ribbon.RibbonTab ribbonTabEditor;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroupClipbooard;
		private C1.Win.C1Ribbon.RibbonSplitButton btnEditorPaste;
		private C1.Win.C1Ribbon.RibbonButton btnEditorCut;
		private C1.Win.C1Ribbon.RibbonButton btnEditorCopy;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroupFormatting;
		private C1.Win.C1Ribbon.RibbonToolBar ribbonToolBarFormat;
		private C1.Win.C1Ribbon.RibbonToggleButton btnEditorBold;
		private C1.Win.C1Ribbon.RibbonToggleButton btnEditorItalic;
		private C1.Win.C1Ribbon.RibbonToggleButton btnEditorSubscript;
		private C1.Win.C1Ribbon.RibbonToggleButton btnEditorSuperscript;
		private C1.Win.C1Ribbon.RibbonMenu menuEditorChangeCase;
		private C1.Win.C1Ribbon.RibbonToolBar ribbonToolBarLists;
		private C1.Win.C1Ribbon.RibbonToggleButton btnEditorBullets;
		private C1.Win.C1Ribbon.RibbonToggleButton btnEditorNumbers;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroupStyles;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroupEditing;
		private C1.Win.C1Ribbon.RibbonButton btnFind;
		private C1.Win.C1Ribbon.RibbonButton btnReplace;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroupProofing;
		private C1.Win.C1Ribbon.RibbonButton btnSpell;
		private C1.Win.C1Ribbon.RibbonTab ribbonTabD2HML;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroup13;
		private C1.Win.C1Ribbon.RibbonSplitButton ribbonButton42;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton47;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton50;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton51;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton52;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton55;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton58;
		private DoubleBufferedPanel				gradientPanel;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonShowDeletedTopics;
		private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator1;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonShowOnlyDeletedTopics;
		private C1.Win.C1Ribbon.RibbonButton rbD2HMLVariable;

		private bool			_isBuilding;
		private string			_startupProject;

		private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
		private C1.Win.C1Ribbon.RibbonConfigToolBar ribbonConfigToolBar1;

		private IntPtr			_clipboardViewerNext ;

		#endregion

		#region members: task C1D2HMacros


		private C1.Win.C1Ribbon.RibbonQat ribbonQat1;
		private C1.Win.C1Ribbon.RibbonButton SourceCSS;

        private C1.Win.C1Ribbon.RibbonButton ribbonButtonEditSourceCSS;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonRemoveSourceCSS;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonEditTargetCSS;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonRemoveTargetCSS;
        private C1.Win.C1Ribbon.RibbonMenu ribbonMenuTeamFilter;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleTeamFilterDoc;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleTeamFilterAux;
        private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparatorTeamOpenDoc;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonTeamOpenDoc;
        #endregion

        #region members: task D2HThemeEditor



        private C1.Win.C1Ribbon.RibbonGroup Images;
        private C1.Win.C1Ribbon.RibbonButton InsertImage;


        private C1.Win.C1Ribbon.RibbonButton Bookmark;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroupLinks;

        private C1.Win.C1Ribbon.RibbonToggleButton StyleGrid;

        private C1.Win.C1Ribbon.RibbonToggleButton StyleEditor;


        private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparatorEditorClearFomatting;
        private C1.Win.C1Ribbon.RibbonButton ClearFormat;

        private C1.Win.C1Ribbon.RibbonTab ribbonTabTable;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroupTableTable;
        private C1.Win.C1Ribbon.RibbonMenu ribbonMenuTableSelect;
        private C1.Win.C1Ribbon.RibbonButton InsertTable;
        private C1.Win.C1Ribbon.RibbonMenu ribbonMenuTableProperties;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroupTableRowsColumns;
        private C1.Win.C1Ribbon.RibbonMenu ribbonMenuTableDelete;
        private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparatorTableDelete;
        private C1.Win.C1Ribbon.RibbonButton InsertRowBefore;
        private C1.Win.C1Ribbon.RibbonButton InsertRowAfter;
        private C1.Win.C1Ribbon.RibbonButton InsertColumnBefore;
        private C1.Win.C1Ribbon.RibbonButton InsertColumnAfter;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroupTableMerge;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonMergeCells;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonSplitCells;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonSplitTable;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroupTableAlignment;
        private C1.Win.C1Ribbon.RibbonToggleGroup ribbonToggleGroupAlignTop;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonAlignTopLeft;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonAlignTopCenter;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonAlignTopRight;
        private C1.Win.C1Ribbon.RibbonToggleGroup ribbonToggleGroupAlignCenter;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonAlignCenterLeft;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonAlignCenter;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonAlignCenterRight;
        private C1.Win.C1Ribbon.RibbonToggleGroup ribbonToggleGroupAlignBottom;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonAlignBottomLeft;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonAlignBottomCenter;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonAlignBottomRight;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroupTableHeaders;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonColumnHeader;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonRowHeader;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonSelectCell;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonSelectColumn;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonSelectRow;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonSelectTable;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonCellProperties;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonColumnProperties;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonRowProperties;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonTableProperties;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonDeleteColumns;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonDeleteRows;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonDeleteTable;
        private C1.Win.C1Ribbon.RibbonToggleButton btnEditorDefinitions;

        private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparatorHorizomtalLine;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonBigFont;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButtonSmallFont;
        private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparatorFontSize;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonFlashMove;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonHorizontalLine;
        #endregion

        #region members: task D2HMainForm



        private C1.Win.C1Ribbon.RibbonTab ribbonTabProject;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroupPlugins;
        private C1.Win.C1Ribbon.RibbonGroup Index;
        private C1.Win.C1Ribbon.RibbonMenu AutoIndex;
        private C1.Win.C1Ribbon.RibbonGroup ProjectGroup;
        private C1.Win.C1Ribbon.RibbonButton Attributes;
        private C1.Win.C1Ribbon.RibbonButton Windows;
        private C1.Win.C1Ribbon.RibbonButton Styles;
        private C1.Win.C1Ribbon.RibbonButton TopicTypes;
        private C1.Win.C1Ribbon.RibbonButton Variables;
        private C1.Win.C1Ribbon.RibbonMenu Plugins;
        private C1.Win.C1Ribbon.RibbonButton NewPluginDoc;
        private C1.Win.C1Ribbon.RibbonButton AddExistingPluginDoc;
        private CollapsibleSplitContainer _collapsibleSplitContainerCentral;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonEditTheme;
        private C1.Win.C1Ribbon.RibbonButton buttonApplyC1HJump;
        private RibbonButton buttonApplyC1HPopup;
        private RibbonButton buttonApplyC1HKeywordLink;
        private RibbonButton buttonApplyC1HGroupLink;
        private RibbonSeparator ribbonSeparator2;
        private RibbonButton buttonApplyC1HInlineExpand;
        private RibbonButton buttonApplyC1HInlineDropdown;
        private RibbonButton buttonApplyC1HInlinePopup;
        private RibbonSeparator ribbonSeparator3;
        private RibbonButton buttonApplyC1HExpandText;
        private RibbonButton buttonApplyC1HDropdownText;
        private RibbonButton buttonApplyC1HPopupText;
        private RibbonSeparator ribbonSeparator4;
        private RibbonButton buttonApplyC1HIndex;
        private RibbonButton buttonApplyC1HIndexInvisible;
        private RibbonButton buttonApplyC1HGroup;
        private RibbonButton buttonApplyC1HGroupInvisible;
        private RibbonSeparator ribbonSeparator5;
        private RibbonButton buttonApplyC1HLinkTag;
        private RibbonButton buttonApplyC1HLinkTagInvisible;
        private RibbonButton buttonApplyC1HTopicProperties;
        private RibbonSeparator ribbonSeparator7;
        private RibbonButton buttonApplyC1HConditional;
        private RibbonSeparator ribbonSeparator6;
        private RibbonButton applyButtonC1HVariable;
        private CSSEditor.StyleRulesCollectionDockControl _styleRulesCollectionDockControl;
        private RibbonGroup ribbonGroupTopicProperties;
        private RibbonButton ribbonButtonTopicProperties;
        private RibbonButton btnAddNewDocOnlyWord;
        private RibbonButton ribbonButtonEditTargetTemplate;
        private RibbonButton ribbonButtonRemoveTargetTemplate;
        private RibbonButton ribbonButtonEditSourceTemplate;
        private RibbonButton ribbonButtonRemoveSourceTemplate;
        private RibbonButton buttonClearFormatting;
        private RibbonGallery StyleGallery;
        private RibbonGroup ribbonGroupTargetDesign;
        private RibbonSeparator ribbonSeparatorTarget;
        private RibbonButton ribbonButtonViewTarget;
        private RibbonToggleButton btnEditorAlignTextLeft;
        private RibbonToggleButton btnEditorAlignTextCenter;
        private RibbonToggleButton btnEditorAlignTextRight;
        private RibbonToggleButton btnEditorAlignTextJustify;
        private RibbonToggleButton btnEditorUnderline;
        private RibbonToggleButton btnStrikethrough;
        private RibbonSeparator ribbonSeparator9;
        private RibbonColorPicker HighlightColor;
        private RibbonColorPicker FontColor;
        private RibbonSeparator ribbonSeparatorIndent;
        private RibbonButton ribbonButtonIncreaseIndent;
        private RibbonButton ribbonButtonDecreaseIndent;
        private RibbonButton qatQuickPrint;
        private RibbonButton qatPrintPreview;
        private RibbonSeparator ribbonSeparatorLocalFormatting;
        private RibbonToggleButton btnEditorAllowLocalFormatting;
        private RibbonToolBar ribbonToolBarLocalFormatting1;
        private RibbonToolBar ribbonToolBarLocalFormatting2;
        private RibbonButton btnViewHistory;
        private RibbonButton btnCompare;
        private RibbonButton ribbonButtonLinkInProject;
        private RibbonButton ribbonButtonLinkExternal;
        private RibbonMenu mnuEditorBulletsList;
        private RibbonMenu mnuEditorNumbersList;
        private RibbonSeparator ribbonSeparator8;
        private RibbonFontComboBox cbxEditorFontName;
        private RibbonComboBox cbxEditorFontSize;
        private RibbonButton ribbonButtonTopicsFilterClear;
        private RibbonSeparator ribbonSeparator12;
        private RibbonButton btnProjectGoOnline;
        private RibbonButton btnProjectGoOffline;
        private RibbonButton btnProjectGoUnrestricted;
        private RibbonProgressBar ribbonProgressBar1;
        private RibbonLabel ribbonStatusLabel;
        private RibbonSplitButton ribbonSplitButton2;
        private RibbonButton rbD2HMLCollapsibleSection;
        private RibbonGroup ribbonGroup1;
        private RibbonToggleButton ribbonToggleButton1;
        private RibbonSeparator ribbonSeparator10;
        private RibbonButton buttonApplyC1SectionCollapsed;
        private RibbonButton buttonApplyC1SectionExpanded;
        private RibbonButton buttonApplyC1SectionEnd;
        #endregion


        private C1.Win.C1Ribbon.RibbonButton ribbonButtonPrintTopics;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonPrintPreviewTopics;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonPrintSetupTopics;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonPrintOptionsTopics;
        private C1.Win.C1Ribbon.RibbonLabel ribbonLabelExport;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonExportExcel;
        private C1.Win.C1Ribbon.RibbonButton ribbonButtonExportText;

		#region "members: misc" //////////

		private  static CopyError copyError;

		#endregion
	}

}
