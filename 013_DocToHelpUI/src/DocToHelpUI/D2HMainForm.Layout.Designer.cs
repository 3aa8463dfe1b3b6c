namespace DocToHelpUI
{
	partial class D2HMainForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.spellChecker = new C1.Win.C1SpellChecker.C1SpellChecker(this.components);
			this._ribbon = new C1.Win.C1Ribbon.C1Ribbon();
			this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
			this.ribbonConfigToolBar1 = new C1.Win.C1Ribbon.RibbonConfigToolBar();
			this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
			this.qatNewProject = new C1.Win.C1Ribbon.RibbonButton();
			this.qatOpenProject = new C1.Win.C1Ribbon.RibbonButton();
			this.qatSaveAll = new C1.Win.C1Ribbon.RibbonButton();
			this.qatUndo = new C1.Win.C1Ribbon.RibbonButton();
			this.qatRedo = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButton5 = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButton6 = new C1.Win.C1Ribbon.RibbonButton();
			this.qatQuickPrint = new C1.Win.C1Ribbon.RibbonButton();
			this.qatPrintPreview = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonTabHome = new C1.Win.C1Ribbon.RibbonTab();
			this.ribbonGroupTargets = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonSplitButtonTarget = new C1.Win.C1Ribbon.RibbonSplitButton();
			this.ribbonSeparatorTarget = new C1.Win.C1Ribbon.RibbonSeparator();
			this.ribbonButtonBuild = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonRebuild = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonViewTarget = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonViewPDF = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonCancelBuild = new C1.Win.C1Ribbon.RibbonButton();
			this.btnTargetBuildLog = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonGroupTargetDesign = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonMenuTargetTemplate = new C1.Win.C1Ribbon.RibbonMenu();
			this.ribbonButtonAddTargetTemplate = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonEditTargetTemplate = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonRemoveTargetTemplate = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonMenuTargetCSS = new C1.Win.C1Ribbon.RibbonMenu();
			this.ribbonButtonAddTargetCSS = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonEditTargetCSS = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonRemoveTargetCSS = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSplitButtonTheme = new C1.Win.C1Ribbon.RibbonSplitButton();
			this.ribbonButtonNewTheme = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonEditTheme = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroupDocuments = new C1.Win.C1Ribbon.RibbonGroup();
			this.btnAddNewDoc = new C1.Win.C1Ribbon.RibbonSplitButton();
			this.ribbonButtonNewXHtmlDoc = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonNewHtmlDoc = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonNewWordDoc = new C1.Win.C1Ribbon.RibbonButton();
			this.btnAddNewDocOnlyWord = new C1.Win.C1Ribbon.RibbonButton();
			this.btnAddExistingDoc = new C1.Win.C1Ribbon.RibbonButton();
			this.btnRemoveDocument = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparatorDocumentCondition = new C1.Win.C1Ribbon.RibbonSeparator();
			this.ribbonLabelDocumentPlatforms = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonLabelDocumentTargets = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonLabelDocumentAttributes = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonComboBoxDocumentPlatforms = new DocToHelpUI.RibbonConditionComboBox();
			this.ribbonComboBoxDocumentTargets = new DocToHelpUI.RibbonConditionComboBox();
			this.ribbonComboBoxDocumentAttributes = new DocToHelpUI.RibbonConditionComboBox();
			this.ribbonSeparatorDocuments = new C1.Win.C1Ribbon.RibbonSeparator();
			this.ribbonMenuSourceTemplate = new C1.Win.C1Ribbon.RibbonMenu();
			this.ribbonButtonAddSourceTemplate = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonEditSourceTemplate = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonRemoveSourceTemplate = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonMenuSourceCSS = new C1.Win.C1Ribbon.RibbonMenu();
			this.SourceCSS = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonEditSourceCSS = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonRemoveSourceCSS = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonTabEditor = new C1.Win.C1Ribbon.RibbonTab();
			this.ribbonGroupClipbooard = new C1.Win.C1Ribbon.RibbonGroup();
			this.btnEditorPaste = new C1.Win.C1Ribbon.RibbonSplitButton();
			this.btnEditorCut = new C1.Win.C1Ribbon.RibbonButton();
			this.btnEditorCopy = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroupFormatting = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonToolBarLists = new C1.Win.C1Ribbon.RibbonToolBar();
			this.btnEditorBullets = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.mnuEditorBulletsList = new C1.Win.C1Ribbon.RibbonMenu();
			this.btnEditorNumbers = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.mnuEditorNumbersList = new C1.Win.C1Ribbon.RibbonMenu();
			this.btnEditorDefinitions = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonSeparatorFontSize = new C1.Win.C1Ribbon.RibbonSeparator();
			this.ribbonToggleButtonBigFont = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonSmallFont = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonSeparatorHorizomtalLine = new C1.Win.C1Ribbon.RibbonSeparator();
			this.ribbonButtonHorizontalLine = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparatorIndent = new C1.Win.C1Ribbon.RibbonSeparator();
			this.ribbonButtonDecreaseIndent = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonIncreaseIndent = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonToolBarFormat = new C1.Win.C1Ribbon.RibbonToolBar();
			this.btnEditorBold = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.btnEditorItalic = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.btnEditorSubscript = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.btnEditorSuperscript = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.menuEditorChangeCase = new C1.Win.C1Ribbon.RibbonMenu();
			this.ribbonSeparatorEditorClearFomatting = new C1.Win.C1Ribbon.RibbonSeparator();
			this.ClearFormat = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparatorLocalFormatting = new C1.Win.C1Ribbon.RibbonSeparator();
			this.btnEditorAllowLocalFormatting = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToolBarLocalFormatting2 = new C1.Win.C1Ribbon.RibbonToolBar();
			this.cbxEditorFontName = new C1.Win.C1Ribbon.RibbonFontComboBox();
			this.cbxEditorFontSize = new C1.Win.C1Ribbon.RibbonComboBox();
			this.ribbonToolBarLocalFormatting1 = new C1.Win.C1Ribbon.RibbonToolBar();
			this.btnEditorUnderline = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.btnStrikethrough = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonSeparator9 = new C1.Win.C1Ribbon.RibbonSeparator();
			this.HighlightColor = new C1.Win.C1Ribbon.RibbonColorPicker();
			this.FontColor = new C1.Win.C1Ribbon.RibbonColorPicker();
			this.ribbonSeparator8 = new C1.Win.C1Ribbon.RibbonSeparator();
			this.btnEditorAlignTextLeft = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.btnEditorAlignTextCenter = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.btnEditorAlignTextRight = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.btnEditorAlignTextJustify = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonGroupStyles = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonLabel1 = new C1.Win.C1Ribbon.RibbonLabel();
			this.StyleGallery = new C1.Win.C1Ribbon.RibbonGallery();
			this.StyleGrid = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.StyleEditor = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonGroupEditing = new C1.Win.C1Ribbon.RibbonGroup();
			this.btnFind = new C1.Win.C1Ribbon.RibbonButton();
			this.btnReplace = new C1.Win.C1Ribbon.RibbonButton();
			this.btnSpell = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonTabD2HML = new C1.Win.C1Ribbon.RibbonTab();
			this.ribbonGroupLinks = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonButton42 = new C1.Win.C1Ribbon.RibbonSplitButton();
			this.ribbonButtonLinkInProject = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonLinkExternal = new C1.Win.C1Ribbon.RibbonButton();
			this.Bookmark = new C1.Win.C1Ribbon.RibbonButton();
			this.Images = new C1.Win.C1Ribbon.RibbonGroup();
			this.InsertImage = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonFlashMove = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroup13 = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonButton47 = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButton50 = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButton51 = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButton52 = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButton55 = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButton58 = new C1.Win.C1Ribbon.RibbonButton();
			this.rbD2HMLVariable = new C1.Win.C1Ribbon.RibbonButton();
			this.rbD2HMLCollapsibleSection = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroup17 = new C1.Win.C1Ribbon.RibbonGroup();
			this.buttonClearCondition = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonClearFormatting = new C1.Win.C1Ribbon.RibbonButton();
			this.menuApplyStyle = new C1.Win.C1Ribbon.RibbonMenu();
			this.buttonApplyC1HJump = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HPopup = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HKeywordLink = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HGroupLink = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparator2 = new C1.Win.C1Ribbon.RibbonSeparator();
			this.buttonApplyC1HInlineExpand = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HInlineDropdown = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HInlinePopup = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparator3 = new C1.Win.C1Ribbon.RibbonSeparator();
			this.buttonApplyC1HExpandText = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HDropdownText = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HPopupText = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparator4 = new C1.Win.C1Ribbon.RibbonSeparator();
			this.buttonApplyC1HIndex = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HIndexInvisible = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HGroup = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HGroupInvisible = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparator5 = new C1.Win.C1Ribbon.RibbonSeparator();
			this.buttonApplyC1HLinkTag = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HLinkTagInvisible = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1HTopicProperties = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparator7 = new C1.Win.C1Ribbon.RibbonSeparator();
			this.buttonApplyC1HConditional = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparator6 = new C1.Win.C1Ribbon.RibbonSeparator();
			this.applyButtonC1HVariable = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonTabTable = new C1.Win.C1Ribbon.RibbonTab();
			this.ribbonGroupTableTable = new C1.Win.C1Ribbon.RibbonGroup();
			this.InsertTable = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonMenuTableSelect = new C1.Win.C1Ribbon.RibbonMenu();
			this.ribbonButtonSelectCell = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonSelectColumn = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonSelectRow = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonSelectTable = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonMenuTableProperties = new C1.Win.C1Ribbon.RibbonMenu();
			this.ribbonButtonCellProperties = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonColumnProperties = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonRowProperties = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonTableProperties = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroupTableRowsColumns = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonMenuTableDelete = new C1.Win.C1Ribbon.RibbonMenu();
			this.ribbonButtonDeleteColumns = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonDeleteRows = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonDeleteTable = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparatorTableDelete = new C1.Win.C1Ribbon.RibbonSeparator();
			this.InsertRowBefore = new C1.Win.C1Ribbon.RibbonButton();
			this.InsertRowAfter = new C1.Win.C1Ribbon.RibbonButton();
			this.InsertColumnBefore = new C1.Win.C1Ribbon.RibbonButton();
			this.InsertColumnAfter = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroupTableHeaders = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonToggleButtonColumnHeader = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonRowHeader = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonGroupTableMerge = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonButtonMergeCells = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonSplitCells = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonSplitTable = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroupTableAlignment = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonToggleGroupAlignTop = new C1.Win.C1Ribbon.RibbonToggleGroup();
			this.ribbonToggleButtonAlignTopLeft = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonAlignTopCenter = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonAlignTopRight = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleGroupAlignCenter = new C1.Win.C1Ribbon.RibbonToggleGroup();
			this.ribbonToggleButtonAlignCenterLeft = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonAlignCenter = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonAlignCenterRight = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleGroupAlignBottom = new C1.Win.C1Ribbon.RibbonToggleGroup();
			this.ribbonToggleButtonAlignBottomLeft = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonAlignBottomCenter = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonAlignBottomRight = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonTabTopics = new C1.Win.C1Ribbon.RibbonTab();
			this.ribbonGroupTopicsView = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonMenuPrintTopics = new C1.Win.C1Ribbon.RibbonMenu();
			this.ribbonButtonPrintTopics = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonPrintPreviewTopics = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonPrintSetupTopics = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonPrintOptionsTopics = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonLabelExport = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonButtonExportExcel = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButtonExportText = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonMenuFilterTopics = new C1.Win.C1Ribbon.RibbonMenu();
			this.ribbonButtonTopicsFilterClear = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparator1 = new C1.Win.C1Ribbon.RibbonSeparator();
			this.ribbonToggleButtonShowDeletedTopics = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonShowOnlyDeletedTopics = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonLabelTopicsWith = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonToggleButtonWithContextIDs = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonWithGroups = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonWithKeywords = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonLabelTopicsWithout = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonToggleButtonWithoutContextIDs = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonWithoutGroups = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonWithoutKeywords = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonSeparatorTopicsView = new C1.Win.C1Ribbon.RibbonSeparator();
			this.ribbonToggleGroupTopicViews = new C1.Win.C1Ribbon.RibbonToggleGroup();
			this.ribbonToggleButtonSyncTOC = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonFilterIndex = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButtonTopicRelations = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonGroupTopicCondition = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonLabelTopicPlatforms = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonLabelTopicTargets = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonLabelTopicAttributes = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonComboBoxTopicPlatforms = new DocToHelpUI.RibbonConditionComboBox();
			this.ribbonComboBoxTopicTargets = new DocToHelpUI.RibbonConditionComboBox();
			this.ribbonComboBoxTopicAttributes = new DocToHelpUI.RibbonConditionComboBox();
			this.ribbonGroupRelatedTopics = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonLabelRelationsLabel = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonEditBoxRelationsLabel = new C1.Win.C1Ribbon.RibbonEditBox();
			this.ribbonCheckBoxAutoRelations = new C1.Win.C1Ribbon.RibbonCheckBox();
			this.ribbonGroupTopicProperties = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonButtonTopicProperties = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroupTopicEditor = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonButtonOpenTopic = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonTabTeam = new C1.Win.C1Ribbon.RibbonTab();
			this.ribbonGroup23 = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonMenuTeamFilter = new C1.Win.C1Ribbon.RibbonMenu();
			this.ribbonToggleTeamFilterDoc = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleTeamFilterAux = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonToggleButton1 = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ribbonButton70 = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroup24 = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonSplitButton2 = new C1.Win.C1Ribbon.RibbonSplitButton();
			this.btnGetLatestVersion = new C1.Win.C1Ribbon.RibbonButton();
			this.btnGetLatestVersionMain = new C1.Win.C1Ribbon.RibbonButton();
			this.btnGetSpecificVersion = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButton76 = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButton77 = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButton78 = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparator12 = new C1.Win.C1Ribbon.RibbonSeparator();
			this.btnProjectGoOnline = new C1.Win.C1Ribbon.RibbonButton();
			this.btnProjectGoOffline = new C1.Win.C1Ribbon.RibbonButton();
			this.btnProjectGoUnrestricted = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroup1 = new C1.Win.C1Ribbon.RibbonGroup();
			this.btnCompare = new C1.Win.C1Ribbon.RibbonButton();
			this.btnViewHistory = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonSeparatorTeamOpenDoc = new C1.Win.C1Ribbon.RibbonSeparator();
			this.ribbonButtonTeamOpenDoc = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonTabProject = new C1.Win.C1Ribbon.RibbonTab();
			this.ProjectGroup = new C1.Win.C1Ribbon.RibbonGroup();
			this.Attributes = new C1.Win.C1Ribbon.RibbonButton();
			this.Windows = new C1.Win.C1Ribbon.RibbonButton();
			this.Styles = new C1.Win.C1Ribbon.RibbonButton();
			this.TopicTypes = new C1.Win.C1Ribbon.RibbonButton();
			this.Variables = new C1.Win.C1Ribbon.RibbonButton();
			this.Index = new C1.Win.C1Ribbon.RibbonGroup();
			this.AutoIndex = new C1.Win.C1Ribbon.RibbonMenu();
			this.ribbonGroupPlugins = new C1.Win.C1Ribbon.RibbonGroup();
			this.Plugins = new C1.Win.C1Ribbon.RibbonMenu();
			this.NewPluginDoc = new C1.Win.C1Ribbon.RibbonButton();
			this.AddExistingPluginDoc = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroupProofing = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonGroup22 = new C1.Win.C1Ribbon.RibbonGroup();
			this.c1StatusBar1 = new C1.Win.C1Ribbon.C1StatusBar();
			this.ribbonStatusLabel = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonProgressBar1 = new C1.Win.C1Ribbon.RibbonProgressBar();
			this.gradientPanel = new DocToHelpUI.DoubleBufferedPanel();
			this.splitContainerMain = new DocToHelpUI.CollapsibleSplitContainer();
			this.splitContainer1 = new DocToHelpUI.CollapsibleSplitContainer();
			this.navigationPane = new DocToHelpUI.NavigationPane();
			this._toolProject = new DocToHelpUI.NavigationPaneItem();
			this.projectPanel = new DocToHelpUI.D2HProjectPanel();
			this._toolToc = new DocToHelpUI.NavigationPaneItem();
			this.tocPanel = new DocToHelpUI.D2HTocPanel();
			this._toolIndex = new DocToHelpUI.NavigationPaneItem();
			this.indexPanel = new DocToHelpUI.D2HIndexPanel();
			this._toolRelations = new DocToHelpUI.NavigationPaneItem();
			this.relationsPanel = new DocToHelpUI.D2HRelationsPanel();
			this._collapsibleSplitContainerCentral = new DocToHelpUI.CollapsibleSplitContainer();
			this.tabControl = new DocToHelpUI.DragTabControl();
			this._styleRulesCollectionDockControl = new CSSEditor.StyleRulesCollectionDockControl();
			this._helpPanel = new DocToHelpUI.D2HDynamicHelpPanel();
			this.ribbonSeparator10 = new C1.Win.C1Ribbon.RibbonSeparator();
			this.buttonApplyC1SectionCollapsed = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1SectionExpanded = new C1.Win.C1Ribbon.RibbonButton();
			this.buttonApplyC1SectionEnd = new C1.Win.C1Ribbon.RibbonButton();
			((System.ComponentModel.ISupportInitialize)(this.spellChecker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._ribbon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1StatusBar1)).BeginInit();
			this.gradientPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.navigationPane.SuspendLayout();
			this._toolProject.SuspendLayout();
			this._toolToc.SuspendLayout();
			this._toolIndex.SuspendLayout();
			this._toolRelations.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._collapsibleSplitContainerCentral)).BeginInit();
			this._collapsibleSplitContainerCentral.Panel1.SuspendLayout();
			this._collapsibleSplitContainerCentral.Panel2.SuspendLayout();
			this._collapsibleSplitContainerCentral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.SuspendLayout();
			// 
			// _ribbon
			// 
			this._ribbon.ApplicationMenuHolder = this.ribbonApplicationMenu1;
			this._ribbon.ConfigToolBarHolder = this.ribbonConfigToolBar1;
			this._ribbon.MinimumHeight = 160;
			this._ribbon.MinimumWidth = 400;
			this._ribbon.Name = "_ribbon";
			this._ribbon.PermanentIDs = true;
			this._ribbon.QatHolder = this.ribbonQat1;
			this._ribbon.QatItemsHolder.Add(this.qatNewProject);
			this._ribbon.QatItemsHolder.Add(this.qatOpenProject);
			this._ribbon.QatItemsHolder.Add(this.qatSaveAll);
			this._ribbon.QatItemsHolder.Add(this.qatUndo);
			this._ribbon.QatItemsHolder.Add(this.qatRedo);
			this._ribbon.QatItemsHolder.Add(this.ribbonButton5);
			this._ribbon.QatItemsHolder.Add(this.ribbonButton6);
			this._ribbon.QatItemsHolder.Add(this.qatQuickPrint);
			this._ribbon.QatItemsHolder.Add(this.qatPrintPreview);
			this._ribbon.Tabs.Add(this.ribbonTabHome);
			this._ribbon.Tabs.Add(this.ribbonTabEditor);
			this._ribbon.Tabs.Add(this.ribbonTabD2HML);
			this._ribbon.Tabs.Add(this.ribbonTabTable);
			this._ribbon.Tabs.Add(this.ribbonTabTopics);
			this._ribbon.Tabs.Add(this.ribbonTabTeam);
			this._ribbon.Tabs.Add(this.ribbonTabProject);
			this._ribbon.ToolTipSettings.MaximumWidth = 250;
			// 
			// ribbonApplicationMenu1
			// 
			this.ribbonApplicationMenu1.DropDownWidth = 460;
			this.ribbonApplicationMenu1.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.ribbonApplicationMenu1.LargeImage = global::DocToHelpUI.Properties.Resources.d2h_ball_32;
			this.ribbonApplicationMenu1.ToolTip = global::DocToHelpUI.Properties.Resources.sAppMenu;
			// 
			// ribbonConfigToolBar1
			// 
			this.ribbonConfigToolBar1.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// ribbonQat1
			// 
			this.ribbonQat1.HotItemLinks.Add(this.qatNewProject);
			this.ribbonQat1.HotItemLinks.Add(this.qatOpenProject);
			this.ribbonQat1.HotItemLinks.Add(this.qatSaveAll);
			this.ribbonQat1.HotItemLinks.Add(this.qatUndo);
			this.ribbonQat1.HotItemLinks.Add(this.qatRedo);
			this.ribbonQat1.HotItemLinks.Add(this.ribbonButton5);
			this.ribbonQat1.HotItemLinks.Add(this.ribbonButton6);
			this.ribbonQat1.HotItemLinks.Add(this.qatQuickPrint);
			this.ribbonQat1.HotItemLinks.Add(this.qatPrintPreview);
			this.ribbonQat1.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.ribbonQat1.ItemLinks.Add(this.qatNewProject);
			this.ribbonQat1.ItemLinks.Add(this.qatOpenProject);
			this.ribbonQat1.ItemLinks.Add(this.qatSaveAll);
			this.ribbonQat1.ItemLinks.Add(this.qatUndo);
			this.ribbonQat1.ItemLinks.Add(this.qatRedo);
			this.ribbonQat1.ItemLinks.Add(this.ribbonButton5);
			this.ribbonQat1.ItemLinks.Add(this.ribbonButton6);
			this.ribbonQat1.ItemLinks.Add(this.qatQuickPrint);
			this.ribbonQat1.ItemLinks.Add(this.qatPrintPreview);
			// 
			// qatNewProject
			// 
			this.qatNewProject.ID = "NewProject";
			this.qatNewProject.SmallImage = global::DocToHelpUI.Properties.Resources.newProject_16x16;
			this.qatNewProject.Text = "New Project";
			this.qatNewProject.ToolTip = "<b>New Project</b><br><div style=margin-left:10>Create a new Doc-To-Help Project" +
				".</div>";
			// 
			// qatOpenProject
			// 
			this.qatOpenProject.ID = "OpenProject";
			this.qatOpenProject.SmallImage = global::DocToHelpUI.Properties.Resources.openproject_16x16;
			this.qatOpenProject.Text = "Open Project";
			this.qatOpenProject.ToolTip = "<b>Open Project</b><br><div style=margin-left:10>Open an existing Doc-To-Help pr" +
				"oject.</div>";
			// 
			// qatSaveAll
			// 
			this.qatSaveAll.ID = "SaveAll";
			this.qatSaveAll.SmallImage = global::DocToHelpUI.Properties.Resources.SaveAll;
			this.qatSaveAll.Text = "Save All";
			this.qatSaveAll.ToolTip = @"<b>Save All</b><br><div style=margin-left:10>Save changes in all documents open in Doc-To-Help.<br>Project documents open in other applications (such as Microsoft Word) must be saved separately.</div>";
			// 
			// qatUndo
			// 
			this.qatUndo.ID = "Undo";
			this.qatUndo.SmallImage = global::DocToHelpUI.Properties.Resources.Undo;
			this.qatUndo.Text = "Undo";
			this.qatUndo.ToolTip = "<b>Undo</b><br><div style=margin-left:10>Undo last action.</div>";
			// 
			// qatRedo
			// 
			this.qatRedo.ID = "Redo";
			this.qatRedo.SmallImage = global::DocToHelpUI.Properties.Resources.Redo;
			this.qatRedo.Text = "Redo";
			this.qatRedo.ToolTip = "<b>Redo</b><br><div style=margin-left:10>Redo last undone action.</div>";
			// 
			// ribbonButton5
			// 
			this.ribbonButton5.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.ribbonButton5.SmallImage = global::DocToHelpUI.Properties.Resources.targets_16x16;
			this.ribbonButton5.Text = "View Target";
			this.ribbonButton5.ToolTip = "<b>View Target</b><br><div style=margin-left:10>Update and view current target.</" +
				"div>";
			this.ribbonButton5.Visible = false;
			// 
			// ribbonButton6
			// 
			this.ribbonButton6.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.ribbonButton6.SmallImage = global::DocToHelpUI.Properties.Resources.pdf_16x16;
			this.ribbonButton6.Text = "View PDF";
			this.ribbonButton6.ToolTip = "<b>View PDF</b><br><div style=margin-left:10>Export project to a PDF file.</div>";
			this.ribbonButton6.Visible = false;
			// 
			// qatQuickPrint
			// 
			this.qatQuickPrint.ID = "QuickPrint";
			this.qatQuickPrint.SmallImage = global::DocToHelpUI.Properties.Resources.quick_print_16x16;
			this.qatQuickPrint.Text = "Quick Print";
			this.qatQuickPrint.ToolTip = "<b>Quick Print</b><br><div style=margin-left:10>Send the document directly to the" +
				" default printer without making changes.</div>";
			// 
			// qatPrintPreview
			// 
			this.qatPrintPreview.ID = "PrintPreview";
			this.qatPrintPreview.SmallImage = global::DocToHelpUI.Properties.Resources.print_preview_16x16;
			this.qatPrintPreview.Text = "Print Preview";
			this.qatPrintPreview.ToolTip = "<b>Print Preview</b><br><div style=margin-left:10>Preview and make changes to pag" +
				"es before printing.</div>";
			// 
			// ribbonTabHome
			// 
			this.ribbonTabHome.Groups.Add(this.ribbonGroupTargets);
			this.ribbonTabHome.Groups.Add(this.ribbonGroupTargetDesign);
			this.ribbonTabHome.Groups.Add(this.ribbonGroupDocuments);
			this.ribbonTabHome.ID = "Home";
			this.ribbonTabHome.Text = "Home";
			// 
			// ribbonGroupTargets
			// 
			this.ribbonGroupTargets.HasLauncherButton = true;
			this.ribbonGroupTargets.ID = "Targets";
			this.ribbonGroupTargets.Image = global::DocToHelpUI.Properties.Resources.targets_group_16x16;
			this.ribbonGroupTargets.Items.Add(this.ribbonSplitButtonTarget);
			this.ribbonGroupTargets.Items.Add(this.ribbonSeparatorTarget);
			this.ribbonGroupTargets.Items.Add(this.ribbonButtonBuild);
			this.ribbonGroupTargets.Items.Add(this.ribbonButtonRebuild);
			this.ribbonGroupTargets.Items.Add(this.ribbonButtonViewTarget);
			this.ribbonGroupTargets.Items.Add(this.ribbonButtonViewPDF);
			this.ribbonGroupTargets.Items.Add(this.ribbonButtonCancelBuild);
			this.ribbonGroupTargets.Items.Add(this.btnTargetBuildLog);
			this.ribbonGroupTargets.Text = "Target";
			this.ribbonGroupTargets.ToolTip = "Show the <b>Help Targets</b> dialog box to create new Help Targets and edit exist" +
				"ing ones.";
			// 
			// ribbonSplitButtonTarget
			// 
			this.ribbonSplitButtonTarget.ID = "ViewTarget";
			this.ribbonSplitButtonTarget.LargeImage = global::DocToHelpUI.Properties.Resources.targets_32x32;
			this.ribbonSplitButtonTarget.SmallImage = global::DocToHelpUI.Properties.Resources.targets_16x16;
			this.ribbonSplitButtonTarget.Text = "Select Target";
			this.ribbonSplitButtonTarget.ToolTip = "<b>Select Target</b><br><div style=margin-left:10>Select current target.</div>";
			// 
			// ribbonSeparatorTarget
			// 
			this.ribbonSeparatorTarget.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// ribbonButtonBuild
			// 
			this.ribbonButtonBuild.ID = "Build";
			this.ribbonButtonBuild.LargeImage = global::DocToHelpUI.Properties.Resources.build_32x32;
			this.ribbonButtonBuild.SmallImage = global::DocToHelpUI.Properties.Resources.build_16x16;
			this.ribbonButtonBuild.Text = "Build";
			this.ribbonButtonBuild.ToolTip = "<b>Build</b><br><div style=margin-left:10>Build the current target.</div>";
			// 
			// ribbonButtonRebuild
			// 
			this.ribbonButtonRebuild.ID = "Rebuild";
			this.ribbonButtonRebuild.LargeImage = global::DocToHelpUI.Properties.Resources.rebuild_32x32;
			this.ribbonButtonRebuild.SmallImage = global::DocToHelpUI.Properties.Resources.rebuild_16x16;
			this.ribbonButtonRebuild.Text = "Rebuild";
			this.ribbonButtonRebuild.ToolTip = "<b>Rebuild</b><br><div style=margin-left:10>Rebuild the current target. When reb" +
				"uilding a Help target, Doc-To-Help empties its output directory and recompiles " +
				"the entire project.</div>";
			// 
			// ribbonButtonViewTarget
			// 
			this.ribbonButtonViewTarget.ID = "ShowTarget";
			this.ribbonButtonViewTarget.LargeImage = global::DocToHelpUI.Properties.Resources.viewtarget_32x32;
			this.ribbonButtonViewTarget.SmallImage = global::DocToHelpUI.Properties.Resources.viewtarget_16x16;
			this.ribbonButtonViewTarget.Text = "View";
			this.ribbonButtonViewTarget.ToolTip = "<b>View</b><br><div style=margin-left:10>View current help target output.</div>";
			// 
			// ribbonButtonViewPDF
			// 
			this.ribbonButtonViewPDF.ID = "ViewPDFTarget";
			this.ribbonButtonViewPDF.SmallImage = global::DocToHelpUI.Properties.Resources.pdf_16x16;
			this.ribbonButtonViewPDF.Text = "View PDF";
			this.ribbonButtonViewPDF.ToolTip = "<b>View PDF</b><br><div style=margin-left:10>View the PDF of the Manual target.<" +
				"/div>";
			this.ribbonButtonViewPDF.Visible = false;
			// 
			// ribbonButtonCancelBuild
			// 
			this.ribbonButtonCancelBuild.ID = "CancelBuild";
			this.ribbonButtonCancelBuild.SmallImage = global::DocToHelpUI.Properties.Resources.CancelBuild;
			this.ribbonButtonCancelBuild.Text = "Cancel Build";
			this.ribbonButtonCancelBuild.ToolTip = "<b>Cancel Build</b><br><div style=margin-left:10>Cancel the current build.</div>";
			// 
			// btnTargetBuildLog
			// 
			this.btnTargetBuildLog.ID = "ViewBuildLog";
			this.btnTargetBuildLog.SmallImage = global::DocToHelpUI.Properties.Resources.BuildLogPage;
			this.btnTargetBuildLog.Text = "Build Log";
			this.btnTargetBuildLog.ToolTip = "<b>Build Log</b><br><div style=margin-left:10>View the <b>Output</b> tab, which" +
				" displays the build log, as well as errors and unresolved links.</div>";
			// 
			// ribbonGroupTargetDesign
			// 
			this.ribbonGroupTargetDesign.ID = "TargetDesign";
			this.ribbonGroupTargetDesign.Image = global::DocToHelpUI.Properties.Resources.targetdesign_group_16x16;
			this.ribbonGroupTargetDesign.Items.Add(this.ribbonMenuTargetTemplate);
			this.ribbonGroupTargetDesign.Items.Add(this.ribbonMenuTargetCSS);
			this.ribbonGroupTargetDesign.Items.Add(this.ribbonSplitButtonTheme);
			this.ribbonGroupTargetDesign.Text = "Target Design";
			// 
			// ribbonMenuTargetTemplate
			// 
			this.ribbonMenuTargetTemplate.ID = "TargetTemplate";
			this.ribbonMenuTargetTemplate.Items.Add(this.ribbonButtonAddTargetTemplate);
			this.ribbonMenuTargetTemplate.Items.Add(this.ribbonButtonEditTargetTemplate);
			this.ribbonMenuTargetTemplate.Items.Add(this.ribbonButtonRemoveTargetTemplate);
			this.ribbonMenuTargetTemplate.SmallImage = global::DocToHelpUI.Properties.Resources.targettemplate_16x16;
			this.ribbonMenuTargetTemplate.Text = "Target Template";
			this.ribbonMenuTargetTemplate.ToolTip = global::DocToHelpUI.Properties.Resources.sTargetTemplate;
			// 
			// ribbonButtonAddTargetTemplate
			// 
			this.ribbonButtonAddTargetTemplate.ID = "TargetTemplate";
			this.ribbonButtonAddTargetTemplate.SmallImage = global::DocToHelpUI.Properties.Resources.AddTargetTemplate_16x16;
			this.ribbonButtonAddTargetTemplate.Text = "Add Template...";
			// 
			// ribbonButtonEditTargetTemplate
			// 
			this.ribbonButtonEditTargetTemplate.ID = "EditCSSorTemplate";
			this.ribbonButtonEditTargetTemplate.SmallImage = global::DocToHelpUI.Properties.Resources.EditTargetTemplate_16x16;
			this.ribbonButtonEditTargetTemplate.Text = "Edit Template...";
			// 
			// ribbonButtonRemoveTargetTemplate
			// 
			this.ribbonButtonRemoveTargetTemplate.ID = "RemoveCSSorTemplate";
			this.ribbonButtonRemoveTargetTemplate.SmallImage = global::DocToHelpUI.Properties.Resources.removetargettemplate_16x16;
			this.ribbonButtonRemoveTargetTemplate.Text = "Remove Template...";
			// 
			// ribbonMenuTargetCSS
			// 
			this.ribbonMenuTargetCSS.ID = "TargetCSS";
			this.ribbonMenuTargetCSS.Items.Add(this.ribbonButtonAddTargetCSS);
			this.ribbonMenuTargetCSS.Items.Add(this.ribbonButtonEditTargetCSS);
			this.ribbonMenuTargetCSS.Items.Add(this.ribbonButtonRemoveTargetCSS);
			this.ribbonMenuTargetCSS.SmallImage = global::DocToHelpUI.Properties.Resources.targetcss_16x16;
			this.ribbonMenuTargetCSS.Text = "Target CSS";
			this.ribbonMenuTargetCSS.ToolTip = global::DocToHelpUI.Properties.Resources.sTargetCSS;
			// 
			// ribbonButtonAddTargetCSS
			// 
			this.ribbonButtonAddTargetCSS.ID = "TargetCSS";
			this.ribbonButtonAddTargetCSS.SmallImage = global::DocToHelpUI.Properties.Resources.addtargetcss_16x16;
			this.ribbonButtonAddTargetCSS.Text = "Add CSS...";
			// 
			// ribbonButtonEditTargetCSS
			// 
			this.ribbonButtonEditTargetCSS.ID = "EditCSSorTemplate";
			this.ribbonButtonEditTargetCSS.SmallImage = global::DocToHelpUI.Properties.Resources.edittargtcss_16x16;
			this.ribbonButtonEditTargetCSS.Text = "Edit CSS...";
			// 
			// ribbonButtonRemoveTargetCSS
			// 
			this.ribbonButtonRemoveTargetCSS.ID = "RemoveCSSorTemplate";
			this.ribbonButtonRemoveTargetCSS.SmallImage = global::DocToHelpUI.Properties.Resources.removetargetcss_16x16;
			this.ribbonButtonRemoveTargetCSS.Text = "Remove CSS...";
			// 
			// ribbonSplitButtonTheme
			// 
			this.ribbonSplitButtonTheme.ID = "Theme";
			this.ribbonSplitButtonTheme.Items.Add(this.ribbonButtonNewTheme);
			this.ribbonSplitButtonTheme.Items.Add(this.ribbonButtonEditTheme);
			this.ribbonSplitButtonTheme.SmallImage = global::DocToHelpUI.Properties.Resources.ThemeEdit;
			this.ribbonSplitButtonTheme.Text = "Theme";
			this.ribbonSplitButtonTheme.ToolTip = "<b>Theme</b><br><div style=margin-left:10>Select and edit the theme (skin) for t" +
				"he current help target.</div>";
			// 
			// ribbonButtonNewTheme
			// 
			this.ribbonButtonNewTheme.ID = "Theme";
			this.ribbonButtonNewTheme.SmallImage = global::DocToHelpUI.Properties.Resources.ThemeNew;
			this.ribbonButtonNewTheme.Text = "Add New Theme...";
			// 
			// ribbonButtonEditTheme
			// 
			this.ribbonButtonEditTheme.ID = "EditTheme";
			this.ribbonButtonEditTheme.SmallImage = global::DocToHelpUI.Properties.Resources.ThemeEdit;
			this.ribbonButtonEditTheme.Text = "Edit Themes...";
			// 
			// ribbonGroupDocuments
			// 
			this.ribbonGroupDocuments.HasLauncherButton = true;
			this.ribbonGroupDocuments.ID = "Documents";
			this.ribbonGroupDocuments.Image = global::DocToHelpUI.Properties.Resources.source_group_16x16;
			this.ribbonGroupDocuments.Items.Add(this.btnAddNewDoc);
			this.ribbonGroupDocuments.Items.Add(this.btnAddNewDocOnlyWord);
			this.ribbonGroupDocuments.Items.Add(this.btnAddExistingDoc);
			this.ribbonGroupDocuments.Items.Add(this.btnRemoveDocument);
			this.ribbonGroupDocuments.Items.Add(this.ribbonSeparatorDocumentCondition);
			this.ribbonGroupDocuments.Items.Add(this.ribbonLabelDocumentPlatforms);
			this.ribbonGroupDocuments.Items.Add(this.ribbonLabelDocumentTargets);
			this.ribbonGroupDocuments.Items.Add(this.ribbonLabelDocumentAttributes);
			this.ribbonGroupDocuments.Items.Add(this.ribbonComboBoxDocumentPlatforms);
			this.ribbonGroupDocuments.Items.Add(this.ribbonComboBoxDocumentTargets);
			this.ribbonGroupDocuments.Items.Add(this.ribbonComboBoxDocumentAttributes);
			this.ribbonGroupDocuments.Items.Add(this.ribbonSeparatorDocuments);
			this.ribbonGroupDocuments.Items.Add(this.ribbonMenuSourceTemplate);
			this.ribbonGroupDocuments.Items.Add(this.ribbonMenuSourceCSS);
			this.ribbonGroupDocuments.Text = "Source";
			this.ribbonGroupDocuments.ToolTip = "Show the <b>Document Properties</b> dialog box to set advanced document options." +
				"";
			// 
			// btnAddNewDoc
			// 
			this.btnAddNewDoc.ID = "AddNewDoc";
			this.btnAddNewDoc.Items.Add(this.ribbonButtonNewXHtmlDoc);
			this.btnAddNewDoc.Items.Add(this.ribbonButtonNewHtmlDoc);
			this.btnAddNewDoc.Items.Add(this.ribbonButtonNewWordDoc);
			this.btnAddNewDoc.SmallImage = global::DocToHelpUI.Properties.Resources.AddNew;
			this.btnAddNewDoc.Text = "New";
			this.btnAddNewDoc.ToolTip = "<b>Create New Document</b><br><div style=margin-left:10>Create a new document in" +
				" the project.</div>";
			// 
			// ribbonButtonNewXHtmlDoc
			// 
			this.ribbonButtonNewXHtmlDoc.ID = "NewXHtmlDoc";
			this.ribbonButtonNewXHtmlDoc.SmallImage = global::DocToHelpUI.Properties.Resources.FileXHtml;
			this.ribbonButtonNewXHtmlDoc.Text = "XHTML Document...";
			// 
			// ribbonButtonNewHtmlDoc
			// 
			this.ribbonButtonNewHtmlDoc.ID = "NewHtmlDoc";
			this.ribbonButtonNewHtmlDoc.SmallImage = global::DocToHelpUI.Properties.Resources.FileHtml;
			this.ribbonButtonNewHtmlDoc.Text = "HTML Document...";
			// 
			// ribbonButtonNewWordDoc
			// 
			this.ribbonButtonNewWordDoc.ID = "NewWordDoc";
			this.ribbonButtonNewWordDoc.SmallImage = global::DocToHelpUI.Properties.Resources.FileDoc;
			this.ribbonButtonNewWordDoc.Text = "Word Document...";
			// 
			// btnAddNewDocOnlyWord
			// 
			this.btnAddNewDocOnlyWord.ID = "AddNewDocOnlyWord";
			this.btnAddNewDocOnlyWord.SmallImage = global::DocToHelpUI.Properties.Resources.AddNew;
			this.btnAddNewDocOnlyWord.Text = "New";
			this.btnAddNewDocOnlyWord.ToolTip = "<b>Create New Document</b><br><div style=margin-left:10>Create a new document in" +
				" the project.</div>";
			this.btnAddNewDocOnlyWord.Visible = false;
			// 
			// btnAddExistingDoc
			// 
			this.btnAddExistingDoc.ID = "AddExistingDoc";
			this.btnAddExistingDoc.SmallImage = global::DocToHelpUI.Properties.Resources.AddExisting;
			this.btnAddExistingDoc.Text = "Add";
			this.btnAddExistingDoc.ToolTip = "<b>Add Existing Documents</b><br><div style=margin-left:10>Add existing documents" +
				" to the project.</div>";
			// 
			// btnRemoveDocument
			// 
			this.btnRemoveDocument.ID = "RemoveDoc";
			this.btnRemoveDocument.SmallImage = global::DocToHelpUI.Properties.Resources.deletedocuments_16x16;
			this.btnRemoveDocument.Text = "Remove";
			this.btnRemoveDocument.ToolTip = "<b>Remove document</b><br><div style=margin-left:10>Remove the selected document" +
				" from the project.</div>";
			// 
			// ribbonSeparatorDocumentCondition
			// 
			this.ribbonSeparatorDocumentCondition.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.ribbonSeparatorDocumentCondition.Visible = false;
			// 
			// ribbonLabelDocumentPlatforms
			// 
			this.ribbonLabelDocumentPlatforms.ID = "DocumentPlatformsLabel";
			this.ribbonLabelDocumentPlatforms.SmallImage = global::DocToHelpUI.Properties.Resources.Platform;
			this.ribbonLabelDocumentPlatforms.Text = "Platforms:";
			this.ribbonLabelDocumentPlatforms.ToolTip = global::DocToHelpUI.Properties.Resources.sDocPlatforms;
			// 
			// ribbonLabelDocumentTargets
			// 
			this.ribbonLabelDocumentTargets.ID = "DocumentTargetsLabel";
			this.ribbonLabelDocumentTargets.SmallImage = global::DocToHelpUI.Properties.Resources.targets_16x16;
			this.ribbonLabelDocumentTargets.Text = "Targets:";
			this.ribbonLabelDocumentTargets.ToolTip = "<b>Targets</b><br><div style=margin-left:10>Set a target-based condition for the" +
				" selected document. The document will be included in all the target(s) selected" +
				".</div>";
			// 
			// ribbonLabelDocumentAttributes
			// 
			this.ribbonLabelDocumentAttributes.ID = "DocumentAttributesLabel";
			this.ribbonLabelDocumentAttributes.SmallImage = global::DocToHelpUI.Properties.Resources.AttributeName;
			this.ribbonLabelDocumentAttributes.Text = "Attributes:";
			this.ribbonLabelDocumentAttributes.ToolTip = global::DocToHelpUI.Properties.Resources.sDocAttributes;
			// 
			// ribbonComboBoxDocumentPlatforms
			// 
			this.ribbonComboBoxDocumentPlatforms.CheckChildrenAlso = false;
			this.ribbonComboBoxDocumentPlatforms.ID = "DocumentPlatforms";
			this.ribbonComboBoxDocumentPlatforms.MaxDropDownItems = 12;
			this.ribbonComboBoxDocumentPlatforms.PropertyId = null;
			this.ribbonComboBoxDocumentPlatforms.ToolTip = global::DocToHelpUI.Properties.Resources.sDocPlatforms;
			this.ribbonComboBoxDocumentPlatforms.Value = null;
			// 
			// ribbonComboBoxDocumentTargets
			// 
			this.ribbonComboBoxDocumentTargets.CheckChildrenAlso = false;
			this.ribbonComboBoxDocumentTargets.ID = "DocumentTargets";
			this.ribbonComboBoxDocumentTargets.MaxDropDownItems = 12;
			this.ribbonComboBoxDocumentTargets.PropertyId = null;
			this.ribbonComboBoxDocumentTargets.ToolTip = "<b>Targets</b><br><div style=margin-left:10>Set a target-based condition for the" +
				" selected document. The document will be included in all the target(s) selected" +
				".</div>";
			this.ribbonComboBoxDocumentTargets.Value = null;
			// 
			// ribbonComboBoxDocumentAttributes
			// 
			this.ribbonComboBoxDocumentAttributes.CheckChildrenAlso = false;
			this.ribbonComboBoxDocumentAttributes.ID = "DocumentAttributes";
			this.ribbonComboBoxDocumentAttributes.MaxDropDownItems = 12;
			this.ribbonComboBoxDocumentAttributes.PropertyId = null;
			this.ribbonComboBoxDocumentAttributes.ToolTip = global::DocToHelpUI.Properties.Resources.sDocAttributes;
			this.ribbonComboBoxDocumentAttributes.Value = null;
			// 
			// ribbonSeparatorDocuments
			// 
			this.ribbonSeparatorDocuments.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.ribbonSeparatorDocuments.Visible = false;
			// 
			// ribbonMenuSourceTemplate
			// 
			this.ribbonMenuSourceTemplate.ID = "SourceTemplate";
			this.ribbonMenuSourceTemplate.Items.Add(this.ribbonButtonAddSourceTemplate);
			this.ribbonMenuSourceTemplate.Items.Add(this.ribbonButtonEditSourceTemplate);
			this.ribbonMenuSourceTemplate.Items.Add(this.ribbonButtonRemoveSourceTemplate);
			this.ribbonMenuSourceTemplate.SmallImage = global::DocToHelpUI.Properties.Resources.template_16x16;
			this.ribbonMenuSourceTemplate.Text = "Source Template";
			this.ribbonMenuSourceTemplate.ToolTip = global::DocToHelpUI.Properties.Resources.sSourceTemplate;
			// 
			// ribbonButtonAddSourceTemplate
			// 
			this.ribbonButtonAddSourceTemplate.ID = "SourceTemplate";
			this.ribbonButtonAddSourceTemplate.SmallImage = global::DocToHelpUI.Properties.Resources.AddTemplate;
			this.ribbonButtonAddSourceTemplate.Text = "Add Template...";
			// 
			// ribbonButtonEditSourceTemplate
			// 
			this.ribbonButtonEditSourceTemplate.ID = "EditCSSorTemplate";
			this.ribbonButtonEditSourceTemplate.SmallImage = global::DocToHelpUI.Properties.Resources.EditTemplate_16x16;
			this.ribbonButtonEditSourceTemplate.Text = "Edit Template...";
			// 
			// ribbonButtonRemoveSourceTemplate
			// 
			this.ribbonButtonRemoveSourceTemplate.ID = "RemoveCSSorTemplate";
			this.ribbonButtonRemoveSourceTemplate.SmallImage = global::DocToHelpUI.Properties.Resources.removetemplate_16x16;
			this.ribbonButtonRemoveSourceTemplate.Text = "Remove Template...";
			// 
			// ribbonMenuSourceCSS
			// 
			this.ribbonMenuSourceCSS.ID = "SourceCSS";
			this.ribbonMenuSourceCSS.Items.Add(this.SourceCSS);
			this.ribbonMenuSourceCSS.Items.Add(this.ribbonButtonEditSourceCSS);
			this.ribbonMenuSourceCSS.Items.Add(this.ribbonButtonRemoveSourceCSS);
			this.ribbonMenuSourceCSS.SmallImage = global::DocToHelpUI.Properties.Resources.css_16x16;
			this.ribbonMenuSourceCSS.Text = "Source CSS";
			this.ribbonMenuSourceCSS.ToolTip = global::DocToHelpUI.Properties.Resources.sSourceCSS;
			// 
			// SourceCSS
			// 
			this.SourceCSS.ID = "SourceCSS";
			this.SourceCSS.SmallImage = global::DocToHelpUI.Properties.Resources.AddCss;
			this.SourceCSS.Text = "Add CSS...";
			// 
			// ribbonButtonEditSourceCSS
			// 
			this.ribbonButtonEditSourceCSS.ID = "EditCSSorTemplate";
			this.ribbonButtonEditSourceCSS.SmallImage = global::DocToHelpUI.Properties.Resources.editcss_16x16;
			this.ribbonButtonEditSourceCSS.Text = "Edit CSS...";
			// 
			// ribbonButtonRemoveSourceCSS
			// 
			this.ribbonButtonRemoveSourceCSS.ID = "RemoveCSSorTemplate";
			this.ribbonButtonRemoveSourceCSS.SmallImage = global::DocToHelpUI.Properties.Resources.removecss_16x16;
			this.ribbonButtonRemoveSourceCSS.Text = "Remove CSS...";
			// 
			// ribbonTabEditor
			// 
			this.ribbonTabEditor.Groups.Add(this.ribbonGroupClipbooard);
			this.ribbonTabEditor.Groups.Add(this.ribbonGroupFormatting);
			this.ribbonTabEditor.Groups.Add(this.ribbonGroupStyles);
			this.ribbonTabEditor.Groups.Add(this.ribbonGroupEditing);
			this.ribbonTabEditor.ID = "Editor";
			this.ribbonTabEditor.Text = "Editor";
			// 
			// ribbonGroupClipbooard
			// 
			this.ribbonGroupClipbooard.ID = "Clipboard";
			this.ribbonGroupClipbooard.Image = global::DocToHelpUI.Properties.Resources.clipboard_group_16x16;
			this.ribbonGroupClipbooard.Items.Add(this.btnEditorPaste);
			this.ribbonGroupClipbooard.Items.Add(this.btnEditorCut);
			this.ribbonGroupClipbooard.Items.Add(this.btnEditorCopy);
			this.ribbonGroupClipbooard.Text = "Clipboard";
			// 
			// btnEditorPaste
			// 
			this.btnEditorPaste.ID = "Paste";
			this.btnEditorPaste.LargeImage = global::DocToHelpUI.Properties.Resources.paste_32x32;
			this.btnEditorPaste.SmallImage = global::DocToHelpUI.Properties.Resources.paste_16x16;
			this.btnEditorPaste.Text = "Paste";
			this.btnEditorPaste.ToolTip = "<b>Paste</b><br><div style=margin-left:10>Paste the contents of the clipboard.</" +
				"div>";
			// 
			// btnEditorCut
			// 
			this.btnEditorCut.ID = "Cut";
			this.btnEditorCut.SmallImage = global::DocToHelpUI.Properties.Resources.Cut;
			this.btnEditorCut.Text = "Cut";
			this.btnEditorCut.ToolTip = "<b>Cut</b><br><div style=margin-left:10>Cut the selection and put it on the clip" +
				"board.</div>";
			// 
			// btnEditorCopy
			// 
			this.btnEditorCopy.ID = "Copy";
			this.btnEditorCopy.SmallImage = global::DocToHelpUI.Properties.Resources.Copy;
			this.btnEditorCopy.Text = "Copy";
			this.btnEditorCopy.ToolTip = "<b>Copy</b><br><div style=margin-left:10>Copy the selection and put it on the cli" +
				"pboard.</div>";
			// 
			// ribbonGroupFormatting
			// 
			this.ribbonGroupFormatting.ID = "Formatting";
			this.ribbonGroupFormatting.Image = global::DocToHelpUI.Properties.Resources.formatting_group_16x16;
			this.ribbonGroupFormatting.Items.Add(this.ribbonToolBarLists);
			this.ribbonGroupFormatting.Items.Add(this.ribbonToolBarFormat);
			this.ribbonGroupFormatting.Items.Add(this.ribbonSeparatorLocalFormatting);
			this.ribbonGroupFormatting.Items.Add(this.btnEditorAllowLocalFormatting);
			this.ribbonGroupFormatting.Items.Add(this.ribbonToolBarLocalFormatting2);
			this.ribbonGroupFormatting.Items.Add(this.ribbonToolBarLocalFormatting1);
			this.ribbonGroupFormatting.Text = "Formatting";
			// 
			// ribbonToolBarLists
			// 
			this.ribbonToolBarLists.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.ribbonToolBarLists.Items.Add(this.btnEditorBullets);
			this.ribbonToolBarLists.Items.Add(this.mnuEditorBulletsList);
			this.ribbonToolBarLists.Items.Add(this.btnEditorNumbers);
			this.ribbonToolBarLists.Items.Add(this.mnuEditorNumbersList);
			this.ribbonToolBarLists.Items.Add(this.btnEditorDefinitions);
			this.ribbonToolBarLists.Items.Add(this.ribbonSeparatorFontSize);
			this.ribbonToolBarLists.Items.Add(this.ribbonToggleButtonBigFont);
			this.ribbonToolBarLists.Items.Add(this.ribbonToggleButtonSmallFont);
			this.ribbonToolBarLists.Items.Add(this.ribbonSeparatorHorizomtalLine);
			this.ribbonToolBarLists.Items.Add(this.ribbonButtonHorizontalLine);
			this.ribbonToolBarLists.Items.Add(this.ribbonSeparatorIndent);
			this.ribbonToolBarLists.Items.Add(this.ribbonButtonDecreaseIndent);
			this.ribbonToolBarLists.Items.Add(this.ribbonButtonIncreaseIndent);
			// 
			// btnEditorBullets
			// 
			this.btnEditorBullets.ID = "Bullets";
			this.btnEditorBullets.SmallImage = global::DocToHelpUI.Properties.Resources.Bullets;
			this.btnEditorBullets.ToolTip = "<b>Bullets</b><br><div style=margin-left:10>Start a bulleted list.</div>";
			// 
			// mnuEditorBulletsList
			// 
			this.mnuEditorBulletsList.ID = "BulletsList";
			// 
			// btnEditorNumbers
			// 
			this.btnEditorNumbers.ID = "Numbering";
			this.btnEditorNumbers.SmallImage = global::DocToHelpUI.Properties.Resources.Numbering;
			this.btnEditorNumbers.ToolTip = "<b>Numbers</b><br><div style=margin-left:10>Start a numbered list.</div>";
			// 
			// mnuEditorNumbersList
			// 
			this.mnuEditorNumbersList.ID = "NumbersList";
			// 
			// btnEditorDefinitions
			// 
			this.btnEditorDefinitions.ID = "Definitions";
			this.btnEditorDefinitions.SmallImage = global::DocToHelpUI.Properties.Resources.definitionlist16x16;
			this.btnEditorDefinitions.ToolTip = "<b>Definitions</b><br><div style=margin-left:10>Start a definition list.</div>";
			this.btnEditorDefinitions.Visible = false;
			// 
			// ribbonSeparatorFontSize
			// 
			this.ribbonSeparatorFontSize.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// ribbonToggleButtonBigFont
			// 
			this.ribbonToggleButtonBigFont.ID = "BigFont";
			this.ribbonToggleButtonBigFont.SmallImage = global::DocToHelpUI.Properties.Resources.bigfont_16x16;
			this.ribbonToggleButtonBigFont.ToolTip = "<b>Big Font</b><br><div style=margin-left:10>Increase the font size.</div>";
			// 
			// ribbonToggleButtonSmallFont
			// 
			this.ribbonToggleButtonSmallFont.ID = "SmallFont";
			this.ribbonToggleButtonSmallFont.SmallImage = global::DocToHelpUI.Properties.Resources.smallfont_16x16;
			this.ribbonToggleButtonSmallFont.ToolTip = "<b>Small Font</b><br><div style=margin-left:10>Decrease the font size.</div>";
			// 
			// ribbonSeparatorHorizomtalLine
			// 
			this.ribbonSeparatorHorizomtalLine.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// ribbonButtonHorizontalLine
			// 
			this.ribbonButtonHorizontalLine.ID = "HorizontalLine";
			this.ribbonButtonHorizontalLine.SmallImage = global::DocToHelpUI.Properties.Resources.horizontalline_16x16;
			this.ribbonButtonHorizontalLine.ToolTip = "<b>Horizontal Line</b><br><div style=margin-left:10>Insert the horizontal line.<" +
				"/div>";
			// 
			// ribbonSeparatorIndent
			// 
			this.ribbonSeparatorIndent.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// ribbonButtonDecreaseIndent
			// 
			this.ribbonButtonDecreaseIndent.ID = "IndentDecrease";
			this.ribbonButtonDecreaseIndent.SmallImage = global::DocToHelpUI.Properties.Resources.DecreaseIndent;
			this.ribbonButtonDecreaseIndent.ToolTip = "<b>Decrease Indent</b><br><div style=margin-left:10>Decreases the indent level o" +
				"f the paragraph.</div>";
			// 
			// ribbonButtonIncreaseIndent
			// 
			this.ribbonButtonIncreaseIndent.ID = "IndentIncrease";
			this.ribbonButtonIncreaseIndent.SmallImage = global::DocToHelpUI.Properties.Resources.IncreaseIndent;
			this.ribbonButtonIncreaseIndent.ToolTip = "<b>Increase Indent</b><br><div style=margin-left:10>Increase the indent level of" +
				" the paragraph.</div>";
			// 
			// ribbonToolBarFormat
			// 
			this.ribbonToolBarFormat.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.ribbonToolBarFormat.Items.Add(this.btnEditorBold);
			this.ribbonToolBarFormat.Items.Add(this.btnEditorItalic);
			this.ribbonToolBarFormat.Items.Add(this.btnEditorSubscript);
			this.ribbonToolBarFormat.Items.Add(this.btnEditorSuperscript);
			this.ribbonToolBarFormat.Items.Add(this.menuEditorChangeCase);
			this.ribbonToolBarFormat.Items.Add(this.ribbonSeparatorEditorClearFomatting);
			this.ribbonToolBarFormat.Items.Add(this.ClearFormat);
			// 
			// btnEditorBold
			// 
			this.btnEditorBold.ID = "Bold";
			this.btnEditorBold.SmallImage = global::DocToHelpUI.Properties.Resources.Bold;
			this.btnEditorBold.ToolTip = "<b>Bold</b><br><div style=margin-left:10>Make the selected text bold.</div>";
			// 
			// btnEditorItalic
			// 
			this.btnEditorItalic.ID = "Italic";
			this.btnEditorItalic.SmallImage = global::DocToHelpUI.Properties.Resources.Italic;
			this.btnEditorItalic.ToolTip = "<b>Italic</b><br><div style=margin-left:10>Italicize the selected text.</div>";
			// 
			// btnEditorSubscript
			// 
			this.btnEditorSubscript.ID = "Subscript";
			this.btnEditorSubscript.SmallImage = global::DocToHelpUI.Properties.Resources.subscript_16x16;
			this.btnEditorSubscript.ToolTip = "<b>Subscript</b><br><div style=margin-left:10>Create small letters below the te" +
				"xt baseline.</div>";
			// 
			// btnEditorSuperscript
			// 
			this.btnEditorSuperscript.ID = "Superscript";
			this.btnEditorSuperscript.SmallImage = global::DocToHelpUI.Properties.Resources.superscript_16x16;
			this.btnEditorSuperscript.ToolTip = "<b>Superscript</b><br><div style=margin-left:10>Create small letters above the " +
				"line of text.</div>";
			// 
			// menuEditorChangeCase
			// 
			this.menuEditorChangeCase.ID = "ChangeCase";
			this.menuEditorChangeCase.SmallImage = global::DocToHelpUI.Properties.Resources.changecase_16x16;
			this.menuEditorChangeCase.ToolTip = "<b>Change Case</b><br><div style=margin-left:10>Change selected text to UPPERCA" +
				"SE, lowercase, or other common capitalizations.</div>";
			// 
			// ribbonSeparatorEditorClearFomatting
			// 
			this.ribbonSeparatorEditorClearFomatting.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// ClearFormat
			// 
			this.ClearFormat.ID = "ClearFormat";
			this.ClearFormat.SmallImage = global::DocToHelpUI.Properties.Resources.clearformatting_16x16;
			this.ClearFormat.ToolTip = "<b>Clear Formatting</b><br><div style=margin-left:10>Clear all formatting from th" +
				"e selection, leaving only the plain text.</div>";
			// 
			// ribbonSeparatorLocalFormatting
			// 
			this.ribbonSeparatorLocalFormatting.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// btnEditorAllowLocalFormatting
			// 
			this.btnEditorAllowLocalFormatting.ID = "AllowLocalFormatting";
			this.btnEditorAllowLocalFormatting.LargeImage = global::DocToHelpUI.Properties.Resources.local_formatting_32x32;
			this.btnEditorAllowLocalFormatting.Text = "Local Formatting";
			this.btnEditorAllowLocalFormatting.ToolTip = global::DocToHelpUI.Properties.Resources.sAllowLocalFormattingTooltip;
			// 
			// ribbonToolBarLocalFormatting2
			// 
			this.ribbonToolBarLocalFormatting2.ID = "ToolBarLocalFormatting2";
			this.ribbonToolBarLocalFormatting2.Items.Add(this.cbxEditorFontName);
			this.ribbonToolBarLocalFormatting2.Items.Add(this.cbxEditorFontSize);
			this.ribbonToolBarLocalFormatting2.Visible = false;
			// 
			// cbxEditorFontName
			// 
			this.cbxEditorFontName.ID = "FontName";
			this.cbxEditorFontName.TextAreaWidth = 120;
			this.cbxEditorFontName.ToolTip = "<b>Font</b><br><div style=margin-left:10>Change the font face.</div>";
			// 
			// cbxEditorFontSize
			// 
			this.cbxEditorFontSize.ID = "FontSize";
			this.cbxEditorFontSize.TextAreaWidth = 30;
			this.cbxEditorFontSize.ToolTip = "<b>Font Size</b><br><div style=margin-left:10>Change the font size.</div>";
			// 
			// ribbonToolBarLocalFormatting1
			// 
			this.ribbonToolBarLocalFormatting1.ID = "ToolBarLocalFormatting1";
			this.ribbonToolBarLocalFormatting1.Items.Add(this.btnEditorUnderline);
			this.ribbonToolBarLocalFormatting1.Items.Add(this.btnStrikethrough);
			this.ribbonToolBarLocalFormatting1.Items.Add(this.ribbonSeparator9);
			this.ribbonToolBarLocalFormatting1.Items.Add(this.HighlightColor);
			this.ribbonToolBarLocalFormatting1.Items.Add(this.FontColor);
			this.ribbonToolBarLocalFormatting1.Items.Add(this.ribbonSeparator8);
			this.ribbonToolBarLocalFormatting1.Items.Add(this.btnEditorAlignTextLeft);
			this.ribbonToolBarLocalFormatting1.Items.Add(this.btnEditorAlignTextCenter);
			this.ribbonToolBarLocalFormatting1.Items.Add(this.btnEditorAlignTextRight);
			this.ribbonToolBarLocalFormatting1.Items.Add(this.btnEditorAlignTextJustify);
			this.ribbonToolBarLocalFormatting1.Visible = false;
			// 
			// btnEditorUnderline
			// 
			this.btnEditorUnderline.ID = "Underline";
			this.btnEditorUnderline.SmallImage = global::DocToHelpUI.Properties.Resources.Underline_16x16;
			this.btnEditorUnderline.ToolTip = "<b>Underline</b><br><div style=margin-left:10>Underline the selected text.</div>";
			// 
			// btnStrikethrough
			// 
			this.btnStrikethrough.ID = "Strikethrough";
			this.btnStrikethrough.SmallImage = global::DocToHelpUI.Properties.Resources.Strikethrough_16x16;
			this.btnStrikethrough.ToolTip = "<b>Strikethrough</b><br><div style=margin-left:10>Draw a line through the middle" +
				" of the selected text.</div>";
			// 
			// ribbonSeparator9
			// 
			this.ribbonSeparator9.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// HighlightColor
			// 
			this.HighlightColor.ID = "HighlightColor";
			this.HighlightColor.SmallImage = global::DocToHelpUI.Properties.Resources.HighlightColor_16x16;
			this.HighlightColor.ToolTip = "<b>Text highlight color</b><br><div style=margin-left:10>Make text look like it" +
				" was marked with a highlighter pen.</div>";
			// 
			// FontColor
			// 
			this.FontColor.ID = "FontColor";
			this.FontColor.SmallImage = global::DocToHelpUI.Properties.Resources.FontColor_16x16;
			this.FontColor.ToolTip = "<b>Font color</b><br><div style=margin-left:10>Change the text color.</div>";
			// 
			// ribbonSeparator8
			// 
			this.ribbonSeparator8.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// btnEditorAlignTextLeft
			// 
			this.btnEditorAlignTextLeft.ID = "AlignTextLeft";
			this.btnEditorAlignTextLeft.SmallImage = global::DocToHelpUI.Properties.Resources.AlignTextLeft_16x16;
			this.btnEditorAlignTextLeft.ToolTip = "<b>Align Text Left</b><br><div style=margin-left:10>Align text to the left.</div" +
				">";
			// 
			// btnEditorAlignTextCenter
			// 
			this.btnEditorAlignTextCenter.ID = "AlignTextCenter";
			this.btnEditorAlignTextCenter.SmallImage = global::DocToHelpUI.Properties.Resources.AlignTextCenter_16x16;
			this.btnEditorAlignTextCenter.ToolTip = "<b>Align Text Center</b><br><div style=margin-left:10>Center text.</div>";
			// 
			// btnEditorAlignTextRight
			// 
			this.btnEditorAlignTextRight.ID = "AlignTextRight";
			this.btnEditorAlignTextRight.SmallImage = global::DocToHelpUI.Properties.Resources.AlignTextRight_16x16;
			this.btnEditorAlignTextRight.ToolTip = "<b>Align Text Right</b><br><div style=margin-left:10>Align text to the right.</d" +
				"iv>";
			// 
			// btnEditorAlignTextJustify
			// 
			this.btnEditorAlignTextJustify.ID = "AlignTextJustify";
			this.btnEditorAlignTextJustify.SmallImage = global::DocToHelpUI.Properties.Resources.AlignTextJustify_16x16;
			this.btnEditorAlignTextJustify.ToolTip = "<b>Align Text Justify</b><br><div style=margin-left:10>Align text to both the le" +
				"ft and right margins, adding extra space between words as necessary.</div>";
			// 
			// ribbonGroupStyles
			// 
			this.ribbonGroupStyles.HasLauncherButton = true;
			this.ribbonGroupStyles.ID = "Styles";
			this.ribbonGroupStyles.Image = global::DocToHelpUI.Properties.Resources.styles_group_16x16;
			this.ribbonGroupStyles.Items.Add(this.ribbonLabel1);
			this.ribbonGroupStyles.Items.Add(this.StyleGallery);
			this.ribbonGroupStyles.Items.Add(this.StyleGrid);
			this.ribbonGroupStyles.Items.Add(this.StyleEditor);
			this.ribbonGroupStyles.Text = "Styles";
			this.ribbonGroupStyles.ToolTip = "Show the <b>Styles</b> dialog box.";
			// 
			// ribbonLabel1
			// 
			this.ribbonLabel1.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.ribbonLabel1.Text = "Style";
			this.ribbonLabel1.Visible = false;
			// 
			// StyleGallery
			// 
			this.StyleGallery.ID = "StyleGallery";
			this.StyleGallery.VisibleItems = 5;
			// 
			// StyleGrid
			// 
			this.StyleGrid.Description = "Show Style List";
			this.StyleGrid.ID = "StyleGrid";
			this.StyleGrid.LargeImage = global::DocToHelpUI.Properties.Resources.changestyles_32x32;
			this.StyleGrid.SmallImage = global::DocToHelpUI.Properties.Resources.changestyles_16x16;
			this.StyleGrid.Text = "Style List";
			this.StyleGrid.ToolTip = "<b>Style List</b><br><div style=margin-left:10>Show the list of available styles" +
				", to modify styles or to select a style to apply to the document.</div>";
			// 
			// StyleEditor
			// 
			this.StyleEditor.Description = "Style Formatting";
			this.StyleEditor.ID = "StyleEditor";
			this.StyleEditor.LargeImage = global::DocToHelpUI.Properties.Resources.formatting_32x32;
			this.StyleEditor.SmallImage = global::DocToHelpUI.Properties.Resources.formatting_16x16;
			this.StyleEditor.Text = "Style Formatting";
			this.StyleEditor.ToolTip = "<b>Style Formatting</b><br><div style=margin-left:10>Open <b>Style Formatting</b" +
				"> editor for Quick Formatting.</div>";
			// 
			// ribbonGroupEditing
			// 
			this.ribbonGroupEditing.ID = "Editing";
			this.ribbonGroupEditing.Image = global::DocToHelpUI.Properties.Resources.editing_group_16x16;
			this.ribbonGroupEditing.Items.Add(this.btnFind);
			this.ribbonGroupEditing.Items.Add(this.btnReplace);
			this.ribbonGroupEditing.Items.Add(this.btnSpell);
			this.ribbonGroupEditing.Text = "Editing";
			// 
			// btnFind
			// 
			this.btnFind.ID = "Find";
			this.btnFind.SmallImage = global::DocToHelpUI.Properties.Resources.Find;
			this.btnFind.Text = "Find";
			this.btnFind.ToolTip = "<b>Find</b><br><div style=margin-left:10>Find text in the document.</div>";
			// 
			// btnReplace
			// 
			this.btnReplace.ID = "Replace";
			this.btnReplace.SmallImage = global::DocToHelpUI.Properties.Resources.replace_16x16;
			this.btnReplace.Text = "Replace";
			this.btnReplace.ToolTip = "<b>Replace</b><br><div style=margin-left:10>Replace text in the document.</div>";
			// 
			// btnSpell
			// 
			this.btnSpell.ID = "Spell";
			this.btnSpell.LargeImage = global::DocToHelpUI.Properties.Resources.Spelling;
			this.btnSpell.SmallImage = global::DocToHelpUI.Properties.Resources.Spelling16;
			this.btnSpell.Text = "Spelling";
			this.btnSpell.ToolTip = "<b>Spelling</b><br><div style=margin-left:10>Check the spelling of the document." +
				"</div>";
			// 
			// ribbonTabD2HML
			// 
			this.ribbonTabD2HML.Groups.Add(this.ribbonGroupLinks);
			this.ribbonTabD2HML.Groups.Add(this.Images);
			this.ribbonTabD2HML.Groups.Add(this.ribbonGroup13);
			this.ribbonTabD2HML.Groups.Add(this.ribbonGroup17);
			this.ribbonTabD2HML.ID = "Insert";
			this.ribbonTabD2HML.Text = "Insert";
			// 
			// ribbonGroupLinks
			// 
			this.ribbonGroupLinks.ID = "Links";
			this.ribbonGroupLinks.Image = global::DocToHelpUI.Properties.Resources.links_group_16x16;
			this.ribbonGroupLinks.Items.Add(this.ribbonButton42);
			this.ribbonGroupLinks.Items.Add(this.Bookmark);
			this.ribbonGroupLinks.Text = "Links";
			// 
			// ribbonButton42
			// 
			this.ribbonButton42.ID = "Link";
			this.ribbonButton42.Items.Add(this.ribbonButtonLinkInProject);
			this.ribbonButton42.Items.Add(this.ribbonButtonLinkExternal);
			this.ribbonButton42.LargeImage = global::DocToHelpUI.Properties.Resources.link_32x32;
			this.ribbonButton42.SmallImage = global::DocToHelpUI.Properties.Resources.link_16x16;
			this.ribbonButton42.Text = "Link";
			this.ribbonButton42.ToolTip = "<b>Link</b><br><div style=margin-left:10>Create or edit a D2HML link to another" +
				" topic.</div>";
			// 
			// ribbonButtonLinkInProject
			// 
			this.ribbonButtonLinkInProject.ID = "LinkInProject";
			this.ribbonButtonLinkInProject.LargeImage = global::DocToHelpUI.Properties.Resources.link_32x32;
			this.ribbonButtonLinkInProject.SmallImage = global::DocToHelpUI.Properties.Resources.link_16x16;
			this.ribbonButtonLinkInProject.Text = "In Project...";
			// 
			// ribbonButtonLinkExternal
			// 
			this.ribbonButtonLinkExternal.ID = "LinkExternal";
			this.ribbonButtonLinkExternal.LargeImage = global::DocToHelpUI.Properties.Resources.hyperlink_32x32;
			this.ribbonButtonLinkExternal.SmallImage = global::DocToHelpUI.Properties.Resources.hyperlink_16x16;
			this.ribbonButtonLinkExternal.Text = "External...";
			// 
			// Bookmark
			// 
			this.Bookmark.ID = "Bookmark";
			this.Bookmark.LargeImage = global::DocToHelpUI.Properties.Resources.bookmark_32x32;
			this.Bookmark.SmallImage = global::DocToHelpUI.Properties.Resources.bookmark_16x16;
			this.Bookmark.Text = "Bookmark";
			this.Bookmark.ToolTip = "<b>Bookmark</b><br><div style=margin-left:10>Insert or edit a bookmark.</div>";
			// 
			// Images
			// 
			this.Images.ID = "Images";
			this.Images.Image = global::DocToHelpUI.Properties.Resources.illustrations_group_16x16;
			this.Images.Items.Add(this.InsertImage);
			this.Images.Items.Add(this.ribbonButtonFlashMove);
			this.Images.Text = "Illustrations";
			this.Images.ToolTip = "Show the <b>Image</b> dialog box to edit image attributes.";
			// 
			// InsertImage
			// 
			this.InsertImage.ID = "InsertImage";
			this.InsertImage.LargeImage = global::DocToHelpUI.Properties.Resources.Picture32;
			this.InsertImage.SmallImage = global::DocToHelpUI.Properties.Resources.Picture16;
			this.InsertImage.Text = "Picture";
			this.InsertImage.ToolTip = "<b>Picture</b><br><div style=margin-left:10>Insert or edit a picture.</div>";
			// 
			// ribbonButtonFlashMove
			// 
			this.ribbonButtonFlashMove.ID = "FlashMove";
			this.ribbonButtonFlashMove.LargeImage = global::DocToHelpUI.Properties.Resources.flashmove_32x32;
			this.ribbonButtonFlashMove.SmallImage = global::DocToHelpUI.Properties.Resources.flashmove_16x16;
			this.ribbonButtonFlashMove.Text = "Flash Movie";
			this.ribbonButtonFlashMove.ToolTip = "<b>Movie in Flash Format</b><br><div style=margin-left:10>Insert or edit a movi" +
				"e in Flash format.</div>";
			// 
			// ribbonGroup13
			// 
			this.ribbonGroup13.ID = "D2HMLStyles";
			this.ribbonGroup13.Image = global::DocToHelpUI.Properties.Resources.d2hmlstyles_group_16x16;
			this.ribbonGroup13.Items.Add(this.ribbonButton47);
			this.ribbonGroup13.Items.Add(this.ribbonButton50);
			this.ribbonGroup13.Items.Add(this.ribbonButton51);
			this.ribbonGroup13.Items.Add(this.ribbonButton52);
			this.ribbonGroup13.Items.Add(this.ribbonButton55);
			this.ribbonGroup13.Items.Add(this.ribbonButton58);
			this.ribbonGroup13.Items.Add(this.rbD2HMLVariable);
			this.ribbonGroup13.Items.Add(this.rbD2HMLCollapsibleSection);
			this.ribbonGroup13.Text = "D2HML Styles";
			// 
			// ribbonButton47
			// 
			this.ribbonButton47.ID = "Expand";
			this.ribbonButton47.LargeImage = global::DocToHelpUI.Properties.Resources.inlinetext_32x32;
			this.ribbonButton47.SmallImage = global::DocToHelpUI.Properties.Resources.inlineexpand_16x16;
			this.ribbonButton47.Text = "Inline Text";
			this.ribbonButton47.ToolTip = "<b>Inline Text</b><br><div style=margin-left:10>Create a hot spot in the online " +
				"Help that displays text when clicked. Text can be expanding, drop-down, or in a" +
				" pop-up.</div>";
			// 
			// ribbonButton50
			// 
			this.ribbonButton50.ID = "Keyword";
			this.ribbonButton50.LargeImage = global::DocToHelpUI.Properties.Resources.keyword_32x32;
			this.ribbonButton50.SmallImage = global::DocToHelpUI.Properties.Resources.keyword_16x16;
			this.ribbonButton50.Text = "Keyword";
			this.ribbonButton50.ToolTip = "<b>Keyword</b><br><div style=margin-left:10>Associate one or more index keyword" +
				"s to this topic.</div>";
			// 
			// ribbonButton51
			// 
			this.ribbonButton51.ID = "Group";
			this.ribbonButton51.LargeImage = global::DocToHelpUI.Properties.Resources.group_32x32;
			this.ribbonButton51.SmallImage = global::DocToHelpUI.Properties.Resources.group_16x16;
			this.ribbonButton51.Text = "Group";
			this.ribbonButton51.ToolTip = "<b>Group</b><br><div style=margin-left:10>Create a link in the online Help asso" +
				"ciating one or more topic groups with this topic.</div>";
			// 
			// ribbonButton52
			// 
			this.ribbonButton52.ID = "LinkTag";
			this.ribbonButton52.LargeImage = global::DocToHelpUI.Properties.Resources.linktag_32x32;
			this.ribbonButton52.SmallImage = global::DocToHelpUI.Properties.Resources.linktag_16x16;
			this.ribbonButton52.Text = "Link Tag";
			this.ribbonButton52.ToolTip = "<b>Link Tag</b><br><div style=margin-left:10>Assign or edit the link tag (unique" +
				" identifier) for this topic.</div>";
			// 
			// ribbonButton55
			// 
			this.ribbonButton55.ID = "TopicProperties";
			this.ribbonButton55.LargeImage = global::DocToHelpUI.Properties.Resources.topicproperties_32x32;
			this.ribbonButton55.SmallImage = global::DocToHelpUI.Properties.Resources.topicproperties_16x16;
			this.ribbonButton55.Text = "Topic Properties";
			this.ribbonButton55.ToolTip = "<b>Topic Properties</b><br><div style=margin-left:10>Assign the properties of th" +
				"is topic, including the Context ID.</div>";
			// 
			// ribbonButton58
			// 
			this.ribbonButton58.ID = "Conditional";
			this.ribbonButton58.LargeImage = global::DocToHelpUI.Properties.Resources.conditionaltext_32x32;
			this.ribbonButton58.SmallImage = global::DocToHelpUI.Properties.Resources.conditionaltext_16x16;
			this.ribbonButton58.Text = "Conditional Text";
			this.ribbonButton58.ToolTip = "<b>Conditional Text</b><br><div style=margin-left:10>Mark the selected text so " +
				"that it will be used in only the specified target, platform, or attribute.</di" +
				"v>";
			// 
			// rbD2HMLVariable
			// 
			this.rbD2HMLVariable.ID = "rbD2HMLVariable";
			this.rbD2HMLVariable.LargeImage = global::DocToHelpUI.Properties.Resources.variable_32x32;
			this.rbD2HMLVariable.SmallImage = global::DocToHelpUI.Properties.Resources.variable_16x16;
			this.rbD2HMLVariable.Text = "Variable";
			this.rbD2HMLVariable.ToolTip = "<b>Variable</b><br><div style=margin-left:10>Insert variable text or content at" +
				" the selected location.</div>";
			// 
			// ribbonGroup17
			// 
			this.ribbonGroup17.ID = "Tools";
			this.ribbonGroup17.Image = global::DocToHelpUI.Properties.Resources.tools_group_16x16;
			this.ribbonGroup17.Items.Add(this.buttonClearCondition);
			this.ribbonGroup17.Items.Add(this.buttonClearFormatting);
			this.ribbonGroup17.Items.Add(this.menuApplyStyle);
			this.ribbonGroup17.Text = "Tools";
			// 
			// buttonClearCondition
			// 
			this.buttonClearCondition.ID = "ClearCondition";
			this.buttonClearCondition.LargeImage = global::DocToHelpUI.Properties.Resources.clearcondition_32x32;
			this.buttonClearCondition.SmallImage = global::DocToHelpUI.Properties.Resources.clearcondition_16x16;
			this.buttonClearCondition.Text = "Clear Condition";
			this.buttonClearCondition.ToolTip = "<b>Clear Condition</b><br><div style=margin-left:10>Remove D2HML condition forma" +
				"tting from the selected text.</div>";
			// 
			// buttonClearFormatting
			// 
			this.buttonClearFormatting.ID = "ClearFormatting";
			this.buttonClearFormatting.LargeImage = global::DocToHelpUI.Properties.Resources.clearformatting_32x32;
			this.buttonClearFormatting.SmallImage = global::DocToHelpUI.Properties.Resources.clearformatting_16x16;
			this.buttonClearFormatting.Text = "Clear D2HML";
			this.buttonClearFormatting.ToolTip = "<b>Clear D2HML</b><br><div style=margin-left:10>Remove all D2HML formatting from" +
				" the selected text.</div>";
			// 
			// menuApplyStyle
			// 
			this.menuApplyStyle.ID = "ApplyStyle";
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HJump);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HPopup);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HKeywordLink);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HGroupLink);
			this.menuApplyStyle.Items.Add(this.ribbonSeparator2);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HInlineExpand);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HInlineDropdown);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HInlinePopup);
			this.menuApplyStyle.Items.Add(this.ribbonSeparator3);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HExpandText);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HDropdownText);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HPopupText);
			this.menuApplyStyle.Items.Add(this.ribbonSeparator4);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HIndex);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HIndexInvisible);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HGroup);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HGroupInvisible);
			this.menuApplyStyle.Items.Add(this.ribbonSeparator5);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HLinkTag);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HLinkTagInvisible);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HTopicProperties);
			this.menuApplyStyle.Items.Add(this.ribbonSeparator7);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1HConditional);
			this.menuApplyStyle.Items.Add(this.ribbonSeparator6);
			this.menuApplyStyle.Items.Add(this.applyButtonC1HVariable);
			this.menuApplyStyle.Items.Add(this.ribbonSeparator10);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1SectionCollapsed);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1SectionExpanded);
			this.menuApplyStyle.Items.Add(this.buttonApplyC1SectionEnd);
			this.menuApplyStyle.SmallImage = global::DocToHelpUI.Properties.Resources.changestyles_16x16;
			this.menuApplyStyle.Text = "Apply Style";
			this.menuApplyStyle.ToolTip = "<b>Apply Style</b><br><div style=margin-left:10>Format the selected text with an" +
				"y of the D2HML styles.</div>";
			// 
			// buttonApplyC1HJump
			// 
			this.buttonApplyC1HJump.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HJump.Text = "C1HJump";
			// 
			// buttonApplyC1HPopup
			// 
			this.buttonApplyC1HPopup.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HPopup.Text = "C1HPopup";
			// 
			// buttonApplyC1HKeywordLink
			// 
			this.buttonApplyC1HKeywordLink.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HKeywordLink.Text = "C1HKeywordLink";
			// 
			// buttonApplyC1HGroupLink
			// 
			this.buttonApplyC1HGroupLink.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HGroupLink.Text = "C1HGroupLink";
			// 
			// ribbonSeparator2
			// 
			this.ribbonSeparator2.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// buttonApplyC1HInlineExpand
			// 
			this.buttonApplyC1HInlineExpand.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HInlineExpand.Text = "C1HInlineExpand";
			// 
			// buttonApplyC1HInlineDropdown
			// 
			this.buttonApplyC1HInlineDropdown.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HInlineDropdown.Text = "C1HInlineDropdown";
			// 
			// buttonApplyC1HInlinePopup
			// 
			this.buttonApplyC1HInlinePopup.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HInlinePopup.Text = "C1HInlinePopup";
			// 
			// ribbonSeparator3
			// 
			this.ribbonSeparator3.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// buttonApplyC1HExpandText
			// 
			this.buttonApplyC1HExpandText.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HExpandText.Text = "C1HExpandText";
			// 
			// buttonApplyC1HDropdownText
			// 
			this.buttonApplyC1HDropdownText.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HDropdownText.Text = "C1HDropdownText";
			// 
			// buttonApplyC1HPopupText
			// 
			this.buttonApplyC1HPopupText.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HPopupText.Text = "C1HPopupText";
			// 
			// ribbonSeparator4
			// 
			this.ribbonSeparator4.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// buttonApplyC1HIndex
			// 
			this.buttonApplyC1HIndex.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HIndex.Text = "C1HIndex";
			// 
			// buttonApplyC1HIndexInvisible
			// 
			this.buttonApplyC1HIndexInvisible.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HIndexInvisible.Text = "C1HIndexInvisible";
			// 
			// buttonApplyC1HGroup
			// 
			this.buttonApplyC1HGroup.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HGroup.Text = "C1HGroup";
			// 
			// buttonApplyC1HGroupInvisible
			// 
			this.buttonApplyC1HGroupInvisible.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HGroupInvisible.Text = "C1HGroupInvisible";
			// 
			// ribbonSeparator5
			// 
			this.ribbonSeparator5.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// buttonApplyC1HLinkTag
			// 
			this.buttonApplyC1HLinkTag.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HLinkTag.Text = "C1HLinkTag";
			// 
			// buttonApplyC1HLinkTagInvisible
			// 
			this.buttonApplyC1HLinkTagInvisible.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HLinkTagInvisible.Text = "C1HLinkTagInvisible";
			// 
			// buttonApplyC1HTopicProperties
			// 
			this.buttonApplyC1HTopicProperties.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HTopicProperties.Text = "C1HTopicProperties";
			// 
			// ribbonSeparator7
			// 
			this.ribbonSeparator7.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// buttonApplyC1HConditional
			// 
			this.buttonApplyC1HConditional.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1HConditional.Text = "C1HConditional";
			// 
			// ribbonSeparator6
			// 
			this.ribbonSeparator6.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// applyButtonC1HVariable
			// 
			this.applyButtonC1HVariable.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.applyButtonC1HVariable.Text = "C1HVariable";
			// 
			// ribbonTabTable
			// 
			this.ribbonTabTable.Groups.Add(this.ribbonGroupTableTable);
			this.ribbonTabTable.Groups.Add(this.ribbonGroupTableRowsColumns);
			this.ribbonTabTable.Groups.Add(this.ribbonGroupTableHeaders);
			this.ribbonTabTable.Groups.Add(this.ribbonGroupTableMerge);
			this.ribbonTabTable.Groups.Add(this.ribbonGroupTableAlignment);
			this.ribbonTabTable.ID = "Table";
			this.ribbonTabTable.Text = "Table";
			// 
			// ribbonGroupTableTable
			// 
			this.ribbonGroupTableTable.ID = "Table";
			this.ribbonGroupTableTable.Image = global::DocToHelpUI.Properties.Resources.table_group_16x16;
			this.ribbonGroupTableTable.Items.Add(this.InsertTable);
			this.ribbonGroupTableTable.Items.Add(this.ribbonMenuTableSelect);
			this.ribbonGroupTableTable.Items.Add(this.ribbonMenuTableProperties);
			this.ribbonGroupTableTable.Text = "Table";
			// 
			// InsertTable
			// 
			this.InsertTable.ID = "InsertTable";
			this.InsertTable.LargeImage = global::DocToHelpUI.Properties.Resources.table_32x32;
			this.InsertTable.SmallImage = global::DocToHelpUI.Properties.Resources.table_16x16;
			this.InsertTable.Text = "Insert";
			this.InsertTable.ToolTip = "<b>Insert Table</b><br><div style=margin-left:10>Insert a table into the documen" +
				"t.</div>";
			// 
			// ribbonMenuTableSelect
			// 
			this.ribbonMenuTableSelect.ID = "SelectTable";
			this.ribbonMenuTableSelect.Items.Add(this.ribbonButtonSelectCell);
			this.ribbonMenuTableSelect.Items.Add(this.ribbonButtonSelectColumn);
			this.ribbonMenuTableSelect.Items.Add(this.ribbonButtonSelectRow);
			this.ribbonMenuTableSelect.Items.Add(this.ribbonButtonSelectTable);
			this.ribbonMenuTableSelect.LargeImage = global::DocToHelpUI.Properties.Resources.select_32x32;
			this.ribbonMenuTableSelect.SmallImage = global::DocToHelpUI.Properties.Resources.select_16x16;
			this.ribbonMenuTableSelect.Text = "Select";
			this.ribbonMenuTableSelect.ToolTip = "<b>Select Table</b><br><div style=margin-left:10>Select the current cell, row, " +
				"column, or entire table.</div>";
			// 
			// ribbonButtonSelectCell
			// 
			this.ribbonButtonSelectCell.ID = "SelectCell";
			this.ribbonButtonSelectCell.SmallImage = global::DocToHelpUI.Properties.Resources.selectcell_16x16;
			this.ribbonButtonSelectCell.Text = "Select Cell";
			// 
			// ribbonButtonSelectColumn
			// 
			this.ribbonButtonSelectColumn.ID = "SelectColumn";
			this.ribbonButtonSelectColumn.SmallImage = global::DocToHelpUI.Properties.Resources.selectcolumn_16x16;
			this.ribbonButtonSelectColumn.Text = "Select Column";
			// 
			// ribbonButtonSelectRow
			// 
			this.ribbonButtonSelectRow.ID = "SelectRow";
			this.ribbonButtonSelectRow.SmallImage = global::DocToHelpUI.Properties.Resources.selectrow_16x16;
			this.ribbonButtonSelectRow.Text = "Select Row";
			// 
			// ribbonButtonSelectTable
			// 
			this.ribbonButtonSelectTable.ID = "SelectTable";
			this.ribbonButtonSelectTable.SmallImage = global::DocToHelpUI.Properties.Resources.selecttable_16x16;
			this.ribbonButtonSelectTable.Text = "Select Table";
			// 
			// ribbonMenuTableProperties
			// 
			this.ribbonMenuTableProperties.ID = "TableProperties";
			this.ribbonMenuTableProperties.Items.Add(this.ribbonButtonCellProperties);
			this.ribbonMenuTableProperties.Items.Add(this.ribbonButtonColumnProperties);
			this.ribbonMenuTableProperties.Items.Add(this.ribbonButtonRowProperties);
			this.ribbonMenuTableProperties.Items.Add(this.ribbonButtonTableProperties);
			this.ribbonMenuTableProperties.LargeImage = global::DocToHelpUI.Properties.Resources.tableproperties_32x32;
			this.ribbonMenuTableProperties.SmallImage = global::DocToHelpUI.Properties.Resources.tableproperties_16x16;
			this.ribbonMenuTableProperties.Text = "Properties";
			this.ribbonMenuTableProperties.ToolTip = "<b>Table Properties</b><br><div style=margin-left:10>Open the Properties dialog" +
				" box to change current cell, row, column, or table properties.</div>";
			// 
			// ribbonButtonCellProperties
			// 
			this.ribbonButtonCellProperties.ID = "CellProperties";
			this.ribbonButtonCellProperties.SmallImage = global::DocToHelpUI.Properties.Resources.cellproperties_16x16;
			this.ribbonButtonCellProperties.Text = "Cell Properties";
			// 
			// ribbonButtonColumnProperties
			// 
			this.ribbonButtonColumnProperties.ID = "ColumnProperties";
			this.ribbonButtonColumnProperties.SmallImage = global::DocToHelpUI.Properties.Resources.columnproperties_16x16;
			this.ribbonButtonColumnProperties.Text = "Column Properties";
			// 
			// ribbonButtonRowProperties
			// 
			this.ribbonButtonRowProperties.ID = "RowProperties";
			this.ribbonButtonRowProperties.SmallImage = global::DocToHelpUI.Properties.Resources.rowproperties_16x16;
			this.ribbonButtonRowProperties.Text = "Row Properties";
			// 
			// ribbonButtonTableProperties
			// 
			this.ribbonButtonTableProperties.ID = "TableProperties";
			this.ribbonButtonTableProperties.SmallImage = global::DocToHelpUI.Properties.Resources.tableproperties_16x16;
			this.ribbonButtonTableProperties.Text = "Table Properties";
			// 
			// ribbonGroupTableRowsColumns
			// 
			this.ribbonGroupTableRowsColumns.ID = "RowsColumns";
			this.ribbonGroupTableRowsColumns.Image = global::DocToHelpUI.Properties.Resources.rows_columns_group_16x16;
			this.ribbonGroupTableRowsColumns.Items.Add(this.ribbonMenuTableDelete);
			this.ribbonGroupTableRowsColumns.Items.Add(this.ribbonSeparatorTableDelete);
			this.ribbonGroupTableRowsColumns.Items.Add(this.InsertRowBefore);
			this.ribbonGroupTableRowsColumns.Items.Add(this.InsertRowAfter);
			this.ribbonGroupTableRowsColumns.Items.Add(this.InsertColumnBefore);
			this.ribbonGroupTableRowsColumns.Items.Add(this.InsertColumnAfter);
			this.ribbonGroupTableRowsColumns.Text = "Rows && Columns";
			this.ribbonGroupTableRowsColumns.ToolTip = "Show the <b>Table</b> dialog box to select table formatting options.";
			// 
			// ribbonMenuTableDelete
			// 
			this.ribbonMenuTableDelete.ID = "DeleteTable";
			this.ribbonMenuTableDelete.Items.Add(this.ribbonButtonDeleteColumns);
			this.ribbonMenuTableDelete.Items.Add(this.ribbonButtonDeleteRows);
			this.ribbonMenuTableDelete.Items.Add(this.ribbonButtonDeleteTable);
			this.ribbonMenuTableDelete.LargeImage = global::DocToHelpUI.Properties.Resources.deletetable_32x32;
			this.ribbonMenuTableDelete.SmallImage = global::DocToHelpUI.Properties.Resources.deletetable_16x16;
			this.ribbonMenuTableDelete.Text = "Delete";
			this.ribbonMenuTableDelete.ToolTip = "<b>Delete Table</b><br><div style=margin-left:10>Delete cells, rows, columns, o" +
				"r the entire table.</div>";
			// 
			// ribbonButtonDeleteColumns
			// 
			this.ribbonButtonDeleteColumns.ID = "DeleteColumns";
			this.ribbonButtonDeleteColumns.SmallImage = global::DocToHelpUI.Properties.Resources.deletecolumn_16x16;
			this.ribbonButtonDeleteColumns.Text = "Delete Columns";
			// 
			// ribbonButtonDeleteRows
			// 
			this.ribbonButtonDeleteRows.ID = "DeleteRows";
			this.ribbonButtonDeleteRows.SmallImage = global::DocToHelpUI.Properties.Resources.deleterow_16x16;
			this.ribbonButtonDeleteRows.Text = "Delete Rows";
			// 
			// ribbonButtonDeleteTable
			// 
			this.ribbonButtonDeleteTable.ID = "DeleteTable";
			this.ribbonButtonDeleteTable.SmallImage = global::DocToHelpUI.Properties.Resources.deletetable_16x16;
			this.ribbonButtonDeleteTable.Text = "Delete Table";
			// 
			// ribbonSeparatorTableDelete
			// 
			this.ribbonSeparatorTableDelete.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// InsertRowBefore
			// 
			this.InsertRowBefore.ID = "InsertRowBefore";
			this.InsertRowBefore.LargeImage = global::DocToHelpUI.Properties.Resources.insertrowabove_32x32;
			this.InsertRowBefore.SmallImage = global::DocToHelpUI.Properties.Resources.InsertRowBefore;
			this.InsertRowBefore.Text = "Insert Above";
			this.InsertRowBefore.ToolTip = "<b>Insert Rows Above</b><br><div style=margin-left:10>Add a new row directly ab" +
				"ove the selected row.</div>";
			// 
			// InsertRowAfter
			// 
			this.InsertRowAfter.ID = "InsertRowAfter";
			this.InsertRowAfter.LargeImage = global::DocToHelpUI.Properties.Resources.insertrowbelow_32x32;
			this.InsertRowAfter.SmallImage = global::DocToHelpUI.Properties.Resources.InsertRowAfter;
			this.InsertRowAfter.Text = "Insert Below";
			this.InsertRowAfter.ToolTip = "<b>Insert Rows Below</b><br><div style=margin-left:10>Add a new row directly bel" +
				"ow the selected row.</div>";
			// 
			// InsertColumnBefore
			// 
			this.InsertColumnBefore.ID = "InsertColumnBefore";
			this.InsertColumnBefore.LargeImage = global::DocToHelpUI.Properties.Resources.insertcolumnleft_32x32;
			this.InsertColumnBefore.SmallImage = global::DocToHelpUI.Properties.Resources.InsertColumnBefore;
			this.InsertColumnBefore.Text = "Insert Left";
			this.InsertColumnBefore.ToolTip = "<b>Insert Columns to the Left</b><br><div style=margin-left:10>Add a new column" +
				" directly to the left of the selected column.</div>";
			// 
			// InsertColumnAfter
			// 
			this.InsertColumnAfter.ID = "InsertColumnAfter";
			this.InsertColumnAfter.LargeImage = global::DocToHelpUI.Properties.Resources.insertcolumnright_32x32;
			this.InsertColumnAfter.SmallImage = global::DocToHelpUI.Properties.Resources.InsertColumnAfter;
			this.InsertColumnAfter.Text = "Insert Right";
			this.InsertColumnAfter.ToolTip = "<b>Insert Columns to the Right</b><br><div style=margin-left:10>Add a new colum" +
				"n directly to the right of the selected column.</div>";
			// 
			// ribbonGroupTableHeaders
			// 
			this.ribbonGroupTableHeaders.ID = "TableHeaders";
			this.ribbonGroupTableHeaders.Items.Add(this.ribbonToggleButtonColumnHeader);
			this.ribbonGroupTableHeaders.Items.Add(this.ribbonToggleButtonRowHeader);
			this.ribbonGroupTableHeaders.Text = "Headers";
			this.ribbonGroupTableHeaders.Visible = false;
			// 
			// ribbonToggleButtonColumnHeader
			// 
			this.ribbonToggleButtonColumnHeader.ID = "ColumnHeader";
			this.ribbonToggleButtonColumnHeader.LargeImage = global::DocToHelpUI.Properties.Resources.columnheader_32x32;
			this.ribbonToggleButtonColumnHeader.Text = "Column";
			this.ribbonToggleButtonColumnHeader.ToolTip = "<b>Column of Headers</b><br><div style=margin-left:10>Column of headers.</div>";
			// 
			// ribbonToggleButtonRowHeader
			// 
			this.ribbonToggleButtonRowHeader.ID = "RowHeader";
			this.ribbonToggleButtonRowHeader.LargeImage = global::DocToHelpUI.Properties.Resources.rowheader_32x32;
			this.ribbonToggleButtonRowHeader.Text = "Row";
			this.ribbonToggleButtonRowHeader.ToolTip = "<b>Row of Headers</b><br><div style=margin-left:10>Row of headers.</div>";
			// 
			// ribbonGroupTableMerge
			// 
			this.ribbonGroupTableMerge.ID = "TableMerge";
			this.ribbonGroupTableMerge.Image = global::DocToHelpUI.Properties.Resources.merge_group_16x16;
			this.ribbonGroupTableMerge.Items.Add(this.ribbonButtonMergeCells);
			this.ribbonGroupTableMerge.Items.Add(this.ribbonButtonSplitCells);
			this.ribbonGroupTableMerge.Items.Add(this.ribbonButtonSplitTable);
			this.ribbonGroupTableMerge.Text = "Merge";
			// 
			// ribbonButtonMergeCells
			// 
			this.ribbonButtonMergeCells.ID = "MergeCells";
			this.ribbonButtonMergeCells.LargeImage = global::DocToHelpUI.Properties.Resources.mergecells_32x32;
			this.ribbonButtonMergeCells.SmallImage = global::DocToHelpUI.Properties.Resources.mergecells_16x16;
			this.ribbonButtonMergeCells.Text = "Merge Cells";
			this.ribbonButtonMergeCells.ToolTip = "<b>Merge Cells</b><br><div style=margin-left:10>Merge selected cells into one ce" +
				"ll.</div>";
			// 
			// ribbonButtonSplitCells
			// 
			this.ribbonButtonSplitCells.ID = "SplitCells";
			this.ribbonButtonSplitCells.LargeImage = global::DocToHelpUI.Properties.Resources.splitcells_32x32;
			this.ribbonButtonSplitCells.SmallImage = global::DocToHelpUI.Properties.Resources.splitcells_16x16;
			this.ribbonButtonSplitCells.Text = "Split Cells";
			this.ribbonButtonSplitCells.ToolTip = "<b>Split Cells</b><br><div style=margin-left:10>Split the selected cells into m" +
				"ultiple new cells.</div>";
			// 
			// ribbonButtonSplitTable
			// 
			this.ribbonButtonSplitTable.ID = "SplitTable";
			this.ribbonButtonSplitTable.LargeImage = global::DocToHelpUI.Properties.Resources.splittable_32x32;
			this.ribbonButtonSplitTable.Text = "Split Table";
			this.ribbonButtonSplitTable.ToolTip = "<b>Split Table</b><br><div style=margin-left:10>Split the table into two tables" +
				".<p>The selected row will become the first row of the new table.</p></div>";
			this.ribbonButtonSplitTable.Visible = false;
			// 
			// ribbonGroupTableAlignment
			// 
			this.ribbonGroupTableAlignment.ID = "TableAlignment";
			this.ribbonGroupTableAlignment.Image = global::DocToHelpUI.Properties.Resources.alignment_group_16x16;
			this.ribbonGroupTableAlignment.Items.Add(this.ribbonToggleGroupAlignTop);
			this.ribbonGroupTableAlignment.Items.Add(this.ribbonToggleGroupAlignCenter);
			this.ribbonGroupTableAlignment.Items.Add(this.ribbonToggleGroupAlignBottom);
			this.ribbonGroupTableAlignment.Text = "Alignment";
			// 
			// ribbonToggleGroupAlignTop
			// 
			this.ribbonToggleGroupAlignTop.ID = "AlignTop";
			this.ribbonToggleGroupAlignTop.Items.Add(this.ribbonToggleButtonAlignTopLeft);
			this.ribbonToggleGroupAlignTop.Items.Add(this.ribbonToggleButtonAlignTopCenter);
			this.ribbonToggleGroupAlignTop.Items.Add(this.ribbonToggleButtonAlignTopRight);
			// 
			// ribbonToggleButtonAlignTopLeft
			// 
			this.ribbonToggleButtonAlignTopLeft.ID = "AlignTopLeft";
			this.ribbonToggleButtonAlignTopLeft.SmallImage = global::DocToHelpUI.Properties.Resources.aligntopleft_16x16;
			this.ribbonToggleButtonAlignTopLeft.ToolTip = "<b>Align Top Left</b><br><div style=margin-left:10>Align text to the top left co" +
				"rner of the cell.</div>";
			// 
			// ribbonToggleButtonAlignTopCenter
			// 
			this.ribbonToggleButtonAlignTopCenter.ID = "AlignTopCenter";
			this.ribbonToggleButtonAlignTopCenter.SmallImage = global::DocToHelpUI.Properties.Resources.aligntopcenter_16x16;
			this.ribbonToggleButtonAlignTopCenter.ToolTip = "<b>Align Top Center</b><br><div style=margin-left:10>Center text and align it to" +
				" the top of the cell.</div>";
			// 
			// ribbonToggleButtonAlignTopRight
			// 
			this.ribbonToggleButtonAlignTopRight.ID = "AlignTopRight";
			this.ribbonToggleButtonAlignTopRight.SmallImage = global::DocToHelpUI.Properties.Resources.aligntopright_16x16;
			this.ribbonToggleButtonAlignTopRight.ToolTip = "<b>Align Top Right</b><br><div style=margin-left:10>Align text to the top right" +
				" corner of the cell.</div>";
			// 
			// ribbonToggleGroupAlignCenter
			// 
			this.ribbonToggleGroupAlignCenter.ID = "AlignCenter";
			this.ribbonToggleGroupAlignCenter.Items.Add(this.ribbonToggleButtonAlignCenterLeft);
			this.ribbonToggleGroupAlignCenter.Items.Add(this.ribbonToggleButtonAlignCenter);
			this.ribbonToggleGroupAlignCenter.Items.Add(this.ribbonToggleButtonAlignCenterRight);
			// 
			// ribbonToggleButtonAlignCenterLeft
			// 
			this.ribbonToggleButtonAlignCenterLeft.ID = "AlignCenterLeft";
			this.ribbonToggleButtonAlignCenterLeft.SmallImage = global::DocToHelpUI.Properties.Resources.aligncenterleft_16x16;
			this.ribbonToggleButtonAlignCenterLeft.ToolTip = "<b>Align Center Left</b><br><div style=margin-left:10>Center text vertically and" +
				" align it to the left side of the cell.</div>";
			// 
			// ribbonToggleButtonAlignCenter
			// 
			this.ribbonToggleButtonAlignCenter.ID = "AlignCenterCenter";
			this.ribbonToggleButtonAlignCenter.SmallImage = global::DocToHelpUI.Properties.Resources.aligncenter_16x16;
			this.ribbonToggleButtonAlignCenter.ToolTip = "<b>Align Center</b><br><div style=margin-left:10>Center text horizontally and ve" +
				"rtically within the cell.</div>";
			// 
			// ribbonToggleButtonAlignCenterRight
			// 
			this.ribbonToggleButtonAlignCenterRight.ID = "AlignCenterRight";
			this.ribbonToggleButtonAlignCenterRight.SmallImage = global::DocToHelpUI.Properties.Resources.aligncenterright_16x16;
			this.ribbonToggleButtonAlignCenterRight.ToolTip = "<b>Align Center Right</b><br><div style=margin-left:10>Center text vertically an" +
				"d align it to the right side of the cell.</div>";
			// 
			// ribbonToggleGroupAlignBottom
			// 
			this.ribbonToggleGroupAlignBottom.ID = "AlignBottom";
			this.ribbonToggleGroupAlignBottom.Items.Add(this.ribbonToggleButtonAlignBottomLeft);
			this.ribbonToggleGroupAlignBottom.Items.Add(this.ribbonToggleButtonAlignBottomCenter);
			this.ribbonToggleGroupAlignBottom.Items.Add(this.ribbonToggleButtonAlignBottomRight);
			// 
			// ribbonToggleButtonAlignBottomLeft
			// 
			this.ribbonToggleButtonAlignBottomLeft.ID = "AlignBottomLeft";
			this.ribbonToggleButtonAlignBottomLeft.SmallImage = global::DocToHelpUI.Properties.Resources.alignbottomleft_16x16;
			this.ribbonToggleButtonAlignBottomLeft.ToolTip = "<b>Align Bottom Left</b><br><div style=margin-left:10>Align text to the bottom le" +
				"ft corner of the cell.</div>";
			// 
			// ribbonToggleButtonAlignBottomCenter
			// 
			this.ribbonToggleButtonAlignBottomCenter.ID = "AlignBottomCenter";
			this.ribbonToggleButtonAlignBottomCenter.SmallImage = global::DocToHelpUI.Properties.Resources.alignbottomcenter_16x16;
			this.ribbonToggleButtonAlignBottomCenter.ToolTip = "<b>Align Bottom Center</b><br><div style=margin-left:10>Center text and align it" +
				" to the bottom of the cell.</div>";
			// 
			// ribbonToggleButtonAlignBottomRight
			// 
			this.ribbonToggleButtonAlignBottomRight.ID = "AlignBottomRight";
			this.ribbonToggleButtonAlignBottomRight.SmallImage = global::DocToHelpUI.Properties.Resources.alignbottomright_16x16;
			this.ribbonToggleButtonAlignBottomRight.ToolTip = "<b>Align Bottom Right</b><br><div style=margin-left:10>Align text to the bottom" +
				" right corner of the cell.</div>";
			// 
			// ribbonTabTopics
			// 
			this.ribbonTabTopics.Groups.Add(this.ribbonGroupTopicsView);
			this.ribbonTabTopics.Groups.Add(this.ribbonGroupTopicCondition);
			this.ribbonTabTopics.Groups.Add(this.ribbonGroupRelatedTopics);
			this.ribbonTabTopics.Groups.Add(this.ribbonGroupTopicProperties);
			this.ribbonTabTopics.Groups.Add(this.ribbonGroupTopicEditor);
			this.ribbonTabTopics.ID = "Topics";
			this.ribbonTabTopics.Text = "Topics";
			// 
			// ribbonGroupTopicsView
			// 
			this.ribbonGroupTopicsView.ID = "TopicsView";
			this.ribbonGroupTopicsView.Image = global::DocToHelpUI.Properties.Resources.view_group_16x16;
			this.ribbonGroupTopicsView.Items.Add(this.ribbonMenuPrintTopics);
			this.ribbonGroupTopicsView.Items.Add(this.ribbonMenuFilterTopics);
			this.ribbonGroupTopicsView.Items.Add(this.ribbonSeparatorTopicsView);
			this.ribbonGroupTopicsView.Items.Add(this.ribbonToggleGroupTopicViews);
			this.ribbonGroupTopicsView.Text = "View";
			this.ribbonGroupTopicsView.ToolTip = "Show <b>Topic Properties</b> dialog box to set advanced options.";
			// 
			// ribbonMenuPrintTopics
			// 
			this.ribbonMenuPrintTopics.ID = "PrintTopics";
			this.ribbonMenuPrintTopics.Items.Add(this.ribbonButtonPrintTopics);
			this.ribbonMenuPrintTopics.Items.Add(this.ribbonButtonPrintPreviewTopics);
			this.ribbonMenuPrintTopics.Items.Add(this.ribbonButtonPrintSetupTopics);
			this.ribbonMenuPrintTopics.Items.Add(this.ribbonButtonPrintOptionsTopics);
			this.ribbonMenuPrintTopics.Items.Add(this.ribbonLabelExport);
			this.ribbonMenuPrintTopics.Items.Add(this.ribbonButtonExportExcel);
			this.ribbonMenuPrintTopics.Items.Add(this.ribbonButtonExportText);
			this.ribbonMenuPrintTopics.LargeImage = global::DocToHelpUI.Properties.Resources.print_32x32;
			this.ribbonMenuPrintTopics.SmallImage = global::DocToHelpUI.Properties.Resources.print_16x16;
			this.ribbonMenuPrintTopics.Text = "Print and Export";
			this.ribbonMenuPrintTopics.ToolTip = "<b>Print and Export</b><br><div style=margin-left:10>Print topic list or export" +
				" to Excel or text file.";
			// 
			// ribbonButtonPrintTopics
			// 
			this.ribbonButtonPrintTopics.ID = "PrintTopics";
			this.ribbonButtonPrintTopics.SmallImage = global::DocToHelpUI.Properties.Resources.print_16x16;
			this.ribbonButtonPrintTopics.Text = "Print";
			// 
			// ribbonButtonPrintPreviewTopics
			// 
			this.ribbonButtonPrintPreviewTopics.ID = "PrintPreviewTopics";
			this.ribbonButtonPrintPreviewTopics.SmallImage = global::DocToHelpUI.Properties.Resources.print_preview_16x16;
			this.ribbonButtonPrintPreviewTopics.Text = "Preview";
			// 
			// ribbonButtonPrintSetupTopics
			// 
			this.ribbonButtonPrintSetupTopics.ID = "PrintSetupTopics";
			this.ribbonButtonPrintSetupTopics.Text = "Page settings";
			// 
			// ribbonButtonPrintOptionsTopics
			// 
			this.ribbonButtonPrintOptionsTopics.ID = "PrintOptionsTopics";
			this.ribbonButtonPrintOptionsTopics.Text = "Print options";
			// 
			// ribbonLabelExport
			// 
			this.ribbonLabelExport.ID = "ExportLabel";
			this.ribbonLabelExport.Text = "Export To...";
			// 
			// ribbonButtonExportExcel
			// 
			this.ribbonButtonExportExcel.ID = "ExportToExcel";
			this.ribbonButtonExportExcel.SmallImage = global::DocToHelpUI.Properties.Resources.excel_file_16x16;
			this.ribbonButtonExportExcel.Text = "Excel";
			// 
			// ribbonButtonExportText
			// 
			this.ribbonButtonExportText.ID = "ExportToText";
			this.ribbonButtonExportText.SmallImage = global::DocToHelpUI.Properties.Resources.text_file_16x16;
			this.ribbonButtonExportText.Text = "Text";
			// 
			// ribbonMenuFilterTopics
			// 
			this.ribbonMenuFilterTopics.ID = "FilterTopics";
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonButtonTopicsFilterClear);
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonSeparator1);
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonToggleButtonShowDeletedTopics);
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonToggleButtonShowOnlyDeletedTopics);
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonLabelTopicsWith);
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonToggleButtonWithContextIDs);
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonToggleButtonWithGroups);
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonToggleButtonWithKeywords);
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonLabelTopicsWithout);
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonToggleButtonWithoutContextIDs);
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonToggleButtonWithoutGroups);
			this.ribbonMenuFilterTopics.Items.Add(this.ribbonToggleButtonWithoutKeywords);
			this.ribbonMenuFilterTopics.LargeImage = global::DocToHelpUI.Properties.Resources.Filter32;
			this.ribbonMenuFilterTopics.SmallImage = global::DocToHelpUI.Properties.Resources.Filter16;
			this.ribbonMenuFilterTopics.Text = "Filter View";
			this.ribbonMenuFilterTopics.ToolTip = "<b>Filter View</b><br><div style=margin-left:10>View topics with or without the" +
				" selected criteria.</div>";
			// 
			// ribbonButtonTopicsFilterClear
			// 
			this.ribbonButtonTopicsFilterClear.ID = "ClearFilter";
			this.ribbonButtonTopicsFilterClear.SmallImage = global::DocToHelpUI.Properties.Resources.FilterClear;
			this.ribbonButtonTopicsFilterClear.Text = "Clear Filter";
			// 
			// ribbonSeparator1
			// 
			this.ribbonSeparator1.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// ribbonToggleButtonShowDeletedTopics
			// 
			this.ribbonToggleButtonShowDeletedTopics.ID = "ShowDeletedTopics";
			this.ribbonToggleButtonShowDeletedTopics.Text = "Show deleted topics";
			// 
			// ribbonToggleButtonShowOnlyDeletedTopics
			// 
			this.ribbonToggleButtonShowOnlyDeletedTopics.ID = "ShowOnlyDeletedTopics";
			this.ribbonToggleButtonShowOnlyDeletedTopics.Text = "Show only deleted topics";
			// 
			// ribbonLabelTopicsWith
			// 
			this.ribbonLabelTopicsWith.ID = "*";
			this.ribbonLabelTopicsWith.Text = "Topics With...";
			// 
			// ribbonToggleButtonWithContextIDs
			// 
			this.ribbonToggleButtonWithContextIDs.ID = "ContextIDs";
			this.ribbonToggleButtonWithContextIDs.SmallImage = global::DocToHelpUI.Properties.Resources.ContextId;
			this.ribbonToggleButtonWithContextIDs.Text = "Context IDs";
			// 
			// ribbonToggleButtonWithGroups
			// 
			this.ribbonToggleButtonWithGroups.ID = "Groups";
			this.ribbonToggleButtonWithGroups.SmallImage = global::DocToHelpUI.Properties.Resources.group_16x16;
			this.ribbonToggleButtonWithGroups.Text = "Groups";
			// 
			// ribbonToggleButtonWithKeywords
			// 
			this.ribbonToggleButtonWithKeywords.ID = "Keywords";
			this.ribbonToggleButtonWithKeywords.SmallImage = global::DocToHelpUI.Properties.Resources.keyword_16x16;
			this.ribbonToggleButtonWithKeywords.Text = "Keywords";
			// 
			// ribbonLabelTopicsWithout
			// 
			this.ribbonLabelTopicsWithout.ID = "**";
			this.ribbonLabelTopicsWithout.Text = "Topics Without...";
			// 
			// ribbonToggleButtonWithoutContextIDs
			// 
			this.ribbonToggleButtonWithoutContextIDs.ID = "ContextIds";
			this.ribbonToggleButtonWithoutContextIDs.SmallImage = global::DocToHelpUI.Properties.Resources.ContextId;
			this.ribbonToggleButtonWithoutContextIDs.Text = "Context IDs";
			// 
			// ribbonToggleButtonWithoutGroups
			// 
			this.ribbonToggleButtonWithoutGroups.ID = "Groups";
			this.ribbonToggleButtonWithoutGroups.SmallImage = global::DocToHelpUI.Properties.Resources.group_16x16;
			this.ribbonToggleButtonWithoutGroups.Text = "Groups";
			// 
			// ribbonToggleButtonWithoutKeywords
			// 
			this.ribbonToggleButtonWithoutKeywords.ID = "Keywords";
			this.ribbonToggleButtonWithoutKeywords.SmallImage = global::DocToHelpUI.Properties.Resources.keyword_16x16;
			this.ribbonToggleButtonWithoutKeywords.Text = "Keywords";
			// 
			// ribbonSeparatorTopicsView
			// 
			this.ribbonSeparatorTopicsView.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// ribbonToggleGroupTopicViews
			// 
			this.ribbonToggleGroupTopicViews.ID = "TopicViews";
			this.ribbonToggleGroupTopicViews.Items.Add(this.ribbonToggleButtonSyncTOC);
			this.ribbonToggleGroupTopicViews.Items.Add(this.ribbonToggleButtonFilterIndex);
			this.ribbonToggleGroupTopicViews.Items.Add(this.ribbonToggleButtonTopicRelations);
			// 
			// ribbonToggleButtonSyncTOC
			// 
			this.ribbonToggleButtonSyncTOC.ID = "SyncTOC";
			this.ribbonToggleButtonSyncTOC.LargeImage = global::DocToHelpUI.Properties.Resources.SyncTOC32;
			this.ribbonToggleButtonSyncTOC.SmallImage = global::DocToHelpUI.Properties.Resources.SyncTOC16;
			this.ribbonToggleButtonSyncTOC.Text = "Contents";
			this.ribbonToggleButtonSyncTOC.ToolTip = "<b>Contents</b><br><div style=margin-left:10>Synchronize Contents pane with the" +
				" selected topic.</div>";
			// 
			// ribbonToggleButtonFilterIndex
			// 
			this.ribbonToggleButtonFilterIndex.ID = "FilterIndex";
			this.ribbonToggleButtonFilterIndex.LargeImage = global::DocToHelpUI.Properties.Resources.filterindex_32x32;
			this.ribbonToggleButtonFilterIndex.SmallImage = global::DocToHelpUI.Properties.Resources.filterindex_16x16;
			this.ribbonToggleButtonFilterIndex.Text = "Index";
			this.ribbonToggleButtonFilterIndex.ToolTip = "<b>Index</b><br><div style=margin-left:10>Display the keywords for the the selec" +
				"ted topic only.</div>";
			// 
			// ribbonToggleButtonTopicRelations
			// 
			this.ribbonToggleButtonTopicRelations.ID = "TopicRelations";
			this.ribbonToggleButtonTopicRelations.LargeImage = global::DocToHelpUI.Properties.Resources.ViewRelations32;
			this.ribbonToggleButtonTopicRelations.SmallImage = global::DocToHelpUI.Properties.Resources.ViewRelations;
			this.ribbonToggleButtonTopicRelations.Text = "Related Topics";
			this.ribbonToggleButtonTopicRelations.ToolTip = "<b>Related Topics</b><br><div style=margin-left:10>Display the Related Topics Pa" +
				"ne for the selected topic only.</div>";
			// 
			// ribbonGroupTopicCondition
			// 
			this.ribbonGroupTopicCondition.ID = "TopicCondition";
			this.ribbonGroupTopicCondition.Image = global::DocToHelpUI.Properties.Resources.conditional_group_16x16;
			this.ribbonGroupTopicCondition.Items.Add(this.ribbonLabelTopicPlatforms);
			this.ribbonGroupTopicCondition.Items.Add(this.ribbonLabelTopicTargets);
			this.ribbonGroupTopicCondition.Items.Add(this.ribbonLabelTopicAttributes);
			this.ribbonGroupTopicCondition.Items.Add(this.ribbonComboBoxTopicPlatforms);
			this.ribbonGroupTopicCondition.Items.Add(this.ribbonComboBoxTopicTargets);
			this.ribbonGroupTopicCondition.Items.Add(this.ribbonComboBoxTopicAttributes);
			this.ribbonGroupTopicCondition.Text = "Condition";
			// 
			// ribbonLabelTopicPlatforms
			// 
			this.ribbonLabelTopicPlatforms.ID = "TopicPlatformsLabel";
			this.ribbonLabelTopicPlatforms.SmallImage = global::DocToHelpUI.Properties.Resources.Platform;
			this.ribbonLabelTopicPlatforms.Text = "Platforms:";
			this.ribbonLabelTopicPlatforms.ToolTip = global::DocToHelpUI.Properties.Resources.sTopicPlatforms;
			// 
			// ribbonLabelTopicTargets
			// 
			this.ribbonLabelTopicTargets.ID = "TopicTargetsLabel";
			this.ribbonLabelTopicTargets.SmallImage = global::DocToHelpUI.Properties.Resources.targets_16x16;
			this.ribbonLabelTopicTargets.Text = "Targets:";
			this.ribbonLabelTopicTargets.ToolTip = "<b>Targets</b><br><div style=margin-left:10>Set a target-based condition for th" +
				"e selected topic. The topic will be included in all the target(s) selected.</d" +
				"iv>";
			// 
			// ribbonLabelTopicAttributes
			// 
			this.ribbonLabelTopicAttributes.ID = "TopicAttributesLabel";
			this.ribbonLabelTopicAttributes.SmallImage = global::DocToHelpUI.Properties.Resources.AttributeName;
			this.ribbonLabelTopicAttributes.Text = "Attributes:";
			this.ribbonLabelTopicAttributes.ToolTip = global::DocToHelpUI.Properties.Resources.sTopicAttributes;
			// 
			// ribbonComboBoxTopicPlatforms
			// 
			this.ribbonComboBoxTopicPlatforms.CheckChildrenAlso = false;
			this.ribbonComboBoxTopicPlatforms.ID = "TopicPlatforms";
			this.ribbonComboBoxTopicPlatforms.MaxDropDownItems = 12;
			this.ribbonComboBoxTopicPlatforms.PropertyId = null;
			this.ribbonComboBoxTopicPlatforms.ToolTip = global::DocToHelpUI.Properties.Resources.sTopicPlatforms;
			this.ribbonComboBoxTopicPlatforms.Value = null;
			// 
			// ribbonComboBoxTopicTargets
			// 
			this.ribbonComboBoxTopicTargets.CheckChildrenAlso = false;
			this.ribbonComboBoxTopicTargets.ID = "TopicTargets";
			this.ribbonComboBoxTopicTargets.MaxDropDownItems = 12;
			this.ribbonComboBoxTopicTargets.PropertyId = null;
			this.ribbonComboBoxTopicTargets.ToolTip = "<b>Targets</b><br><div style=margin-left:10>Set a target-based condition for th" +
				"e selected topic. The topic will be included in all the target(s) selected.</d" +
				"iv>";
			this.ribbonComboBoxTopicTargets.Value = null;
			// 
			// ribbonComboBoxTopicAttributes
			// 
			this.ribbonComboBoxTopicAttributes.CheckChildrenAlso = false;
			this.ribbonComboBoxTopicAttributes.ID = "TopicAttributes";
			this.ribbonComboBoxTopicAttributes.MaxDropDownItems = 12;
			this.ribbonComboBoxTopicAttributes.PropertyId = null;
			this.ribbonComboBoxTopicAttributes.ToolTip = global::DocToHelpUI.Properties.Resources.sTopicAttributes;
			this.ribbonComboBoxTopicAttributes.Value = null;
			// 
			// ribbonGroupRelatedTopics
			// 
			this.ribbonGroupRelatedTopics.ID = "RelatedTopics";
			this.ribbonGroupRelatedTopics.Image = global::DocToHelpUI.Properties.Resources.relatedtopics_group_16x16;
			this.ribbonGroupRelatedTopics.Items.Add(this.ribbonLabelRelationsLabel);
			this.ribbonGroupRelatedTopics.Items.Add(this.ribbonEditBoxRelationsLabel);
			this.ribbonGroupRelatedTopics.Items.Add(this.ribbonCheckBoxAutoRelations);
			this.ribbonGroupRelatedTopics.Text = "Related Topics";
			this.ribbonGroupRelatedTopics.ToolTip = "Show <b>Topic Properties</b> dialog box to set advanced options.";
			// 
			// ribbonLabelRelationsLabel
			// 
			this.ribbonLabelRelationsLabel.ID = "RelationsLabelLabel";
			this.ribbonLabelRelationsLabel.Text = "Related Links Label:";
			this.ribbonLabelRelationsLabel.ToolTip = "<b>Related Links Label</b><br><div style=margin-left:10>This is the label that w" +
				"ill appear above Related (Subtopic) Links.</div>";
			// 
			// ribbonEditBoxRelationsLabel
			// 
			this.ribbonEditBoxRelationsLabel.ID = "RelationsLabel";
			this.ribbonEditBoxRelationsLabel.TextAreaWidth = 115;
			this.ribbonEditBoxRelationsLabel.ToolTip = "<b>Related Links Label</b><br><div style=margin-left:10>Related links label.</div>";
			// 
			// ribbonCheckBoxAutoRelations
			// 
			this.ribbonCheckBoxAutoRelations.ID = "AutoRelations";
			this.ribbonCheckBoxAutoRelations.Text = "Hide subtopic links";
			this.ribbonCheckBoxAutoRelations.ToolTip = "<b>Hide subtopic links (Disable Subtopic Relations)</b><br><div style=margin-lef" +
				"t:10>If check box is selected, all Subtopic Links will be hidden in the selecte" +
				"d parent topic.</div>";
			// 
			// ribbonGroupTopicProperties
			// 
			this.ribbonGroupTopicProperties.ID = "TopicProperties";
			this.ribbonGroupTopicProperties.Image = global::DocToHelpUI.Properties.Resources.properties_group_16x16;
			this.ribbonGroupTopicProperties.Items.Add(this.ribbonButtonTopicProperties);
			this.ribbonGroupTopicProperties.Text = "Properties";
			this.ribbonGroupTopicProperties.ToolTip = "Show <b>Topic Properties</b> dialog box to set advanced options.";
			// 
			// ribbonButtonTopicProperties
			// 
			this.ribbonButtonTopicProperties.ID = "TopicProperties";
			this.ribbonButtonTopicProperties.LargeImage = global::DocToHelpUI.Properties.Resources.topicproperties_32x32;
			this.ribbonButtonTopicProperties.SmallImage = global::DocToHelpUI.Properties.Resources.topicproperties_16x16;
			this.ribbonButtonTopicProperties.Text = "Properties";
			this.ribbonButtonTopicProperties.ToolTip = "Show <b>Topic Properties</b> dialog box to set advanced options.";
			// 
			// ribbonGroupTopicEditor
			// 
			this.ribbonGroupTopicEditor.ID = "TopicEditor";
			this.ribbonGroupTopicEditor.Image = global::DocToHelpUI.Properties.Resources.editor_group_16x16;
			this.ribbonGroupTopicEditor.Items.Add(this.ribbonButtonOpenTopic);
			this.ribbonGroupTopicEditor.Text = "Editor";
			// 
			// ribbonButtonOpenTopic
			// 
			this.ribbonButtonOpenTopic.ID = "OpenTopic";
			this.ribbonButtonOpenTopic.LargeImage = global::DocToHelpUI.Properties.Resources.OpenTopic32;
			this.ribbonButtonOpenTopic.SmallImage = global::DocToHelpUI.Properties.Resources.OpenTopic16;
			this.ribbonButtonOpenTopic.Text = "Open";
			this.ribbonButtonOpenTopic.ToolTip = "<b>Open Topic</b><br><div style=margin-left:10>Open the selected topic for editi" +
				"ng.</div>";
			// 
			// ribbonTabTeam
			// 
			this.ribbonTabTeam.Groups.Add(this.ribbonGroup23);
			this.ribbonTabTeam.Groups.Add(this.ribbonGroup24);
			this.ribbonTabTeam.Groups.Add(this.ribbonGroup1);
			this.ribbonTabTeam.ID = "Team";
			this.ribbonTabTeam.Text = "Team Authoring";
			// 
			// ribbonGroup23
			// 
			this.ribbonGroup23.ID = "TeamView";
			this.ribbonGroup23.Image = global::DocToHelpUI.Properties.Resources.view_group_16x16;
			this.ribbonGroup23.Items.Add(this.ribbonMenuTeamFilter);
			this.ribbonGroup23.Items.Add(this.ribbonButton70);
			this.ribbonGroup23.Text = "View";
			// 
			// ribbonMenuTeamFilter
			// 
			this.ribbonMenuTeamFilter.ID = "TeamFilter";
			this.ribbonMenuTeamFilter.Items.Add(this.ribbonToggleTeamFilterDoc);
			this.ribbonMenuTeamFilter.Items.Add(this.ribbonToggleTeamFilterAux);
			this.ribbonMenuTeamFilter.Items.Add(this.ribbonToggleButton1);
			this.ribbonMenuTeamFilter.LargeImage = global::DocToHelpUI.Properties.Resources.Filter32;
			this.ribbonMenuTeamFilter.SmallImage = global::DocToHelpUI.Properties.Resources.Filter16;
			this.ribbonMenuTeamFilter.Text = "Filter View";
			this.ribbonMenuTeamFilter.ToolTip = "<b>Filter View</b><br><div style=margin-left:10>Filter view.</div>";
			// 
			// ribbonToggleTeamFilterDoc
			// 
			this.ribbonToggleTeamFilterDoc.ID = "TeamFilterDoc";
			this.ribbonToggleTeamFilterDoc.Text = "Documents";
			// 
			// ribbonToggleTeamFilterAux
			// 
			this.ribbonToggleTeamFilterAux.ID = "TeamFilterAux";
			this.ribbonToggleTeamFilterAux.Text = "Auxiliary Files";
			// 
			// ribbonToggleButton1
			// 
			this.ribbonToggleButton1.ID = "TeamPendingChanges";
			this.ribbonToggleButton1.Text = "Only Pending Changes";
			// 
			// ribbonButton70
			// 
			this.ribbonButton70.ID = "TeamRefresh";
			this.ribbonButton70.LargeImage = global::DocToHelpUI.Properties.Resources.teamrefresh_32x32;
			this.ribbonButton70.Text = "Refresh View";
			this.ribbonButton70.ToolTip = "<b>Refresh View</b><br><div style=margin-left:10>Refresh the current view to see" +
				" file status.</div>";
			// 
			// ribbonGroup24
			// 
			this.ribbonGroup24.ID = "TeamVersionControl";
			this.ribbonGroup24.Image = global::DocToHelpUI.Properties.Resources.team_16x16;
			this.ribbonGroup24.Items.Add(this.btnGetLatestVersionMain);
			this.ribbonGroup24.Items.Add(this.ribbonSplitButton2);
			this.ribbonGroup24.Items.Add(this.ribbonButton76);
			this.ribbonGroup24.Items.Add(this.ribbonButton77);
			this.ribbonGroup24.Items.Add(this.ribbonButton78);
			this.ribbonGroup24.Items.Add(this.ribbonSeparator12);
			this.ribbonGroup24.Items.Add(this.btnProjectGoOnline);
			this.ribbonGroup24.Items.Add(this.btnProjectGoOffline);
			this.ribbonGroup24.Items.Add(this.btnProjectGoUnrestricted);
			this.ribbonGroup24.Text = "Version Control";
			// 
			// ribbonSplitButton2
			// 
			this.ribbonSplitButton2.ID = "TeamGetLatest";
			this.ribbonSplitButton2.Items.Add(this.btnGetLatestVersion);
			this.ribbonSplitButton2.Items.Add(this.btnGetSpecificVersion);
			this.ribbonSplitButton2.LargeImage = global::DocToHelpUI.Properties.Resources.getlatestversion_32x32;
			this.ribbonSplitButton2.SmallImage = global::DocToHelpUI.Properties.Resources.getlatestversion_16x16;
			this.ribbonSplitButton2.Text = "Get Latest Version";
			this.ribbonSplitButton2.ToolTip = "<b>Get Latest Version</b><br><div style=margin-left:10>Get the latest version of" +
				" the document from the repository.</div>";
			// 
			// btnGetLatestVersion
			// 
			this.btnGetLatestVersion.ID = "TeamGetLatestDropDown";
			this.btnGetLatestVersion.SmallImage = global::DocToHelpUI.Properties.Resources.getlatestversion_16x16;
			this.btnGetLatestVersion.Text = "Get Latest Version";
			// 
			// btnGetLatestVersionMain
			// 
			this.btnGetLatestVersionMain.ID = "TeamGetLatestMain";
			this.btnGetLatestVersionMain.LargeImage = global::DocToHelpUI.Properties.Resources.getlatestversion_32x32;
			this.btnGetLatestVersionMain.SmallImage = global::DocToHelpUI.Properties.Resources.getlatestversion_16x16;
			this.btnGetLatestVersionMain.Text = "Get Latest Version";
			this.btnGetLatestVersionMain.ToolTip = "<b>Get Latest Version</b><br><div style=margin-left:10>Get the latest version of" +
				" the document from the repository.</div>";
			// 
			// btnGetSpecificVersion
			// 
			this.btnGetSpecificVersion.ID = "TeamGetSpecific";
			this.btnGetSpecificVersion.SmallImage = global::DocToHelpUI.Properties.Resources.getspecificversion_16x16;
			this.btnGetSpecificVersion.Text = "Get Specific Version...";
			// 
			// ribbonButton76
			// 
			this.ribbonButton76.ID = "TeamCheckOut";
			this.ribbonButton76.LargeImage = global::DocToHelpUI.Properties.Resources.checkout_32x32;
			this.ribbonButton76.SmallImage = global::DocToHelpUI.Properties.Resources.checkout_16x16;
			this.ribbonButton76.Text = "Check Out";
			this.ribbonButton76.ToolTip = "<b>Check Out</b><br><div style=margin-left:10>Check document out of the reposito" +
				"ry.</div>";
			// 
			// ribbonButton77
			// 
			this.ribbonButton77.Enabled = false;
			this.ribbonButton77.ID = "TeamUndoCheckOut";
			this.ribbonButton77.LargeImage = global::DocToHelpUI.Properties.Resources.undo_32x32;
			this.ribbonButton77.SmallImage = global::DocToHelpUI.Properties.Resources.Undo;
			this.ribbonButton77.Text = "Undo Pending Changes";
			this.ribbonButton77.ToolTip = "<b>Undo Pending Changes</b><br><div style=margin-left:10>Undo local document cha" +
				"nges.</div>";
			// 
			// ribbonButton78
			// 
			this.ribbonButton78.ID = "TeamCheckIn";
			this.ribbonButton78.LargeImage = global::DocToHelpUI.Properties.Resources.checkin_32x32;
			this.ribbonButton78.SmallImage = global::DocToHelpUI.Properties.Resources.checkin_16x16;
			this.ribbonButton78.Text = "Check In";
			this.ribbonButton78.ToolTip = "<b>Check In</b><br><div style=margin-left:10>Check document into the repository" +
				".</div>";
			// 
			// ribbonSeparator12
			// 
			this.ribbonSeparator12.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// btnProjectGoOnline
			// 
			this.btnProjectGoOnline.ID = "TeamGoOnline";
			this.btnProjectGoOnline.LargeImage = global::DocToHelpUI.Properties.Resources.goonline_32x32;
			this.btnProjectGoOnline.SmallImage = global::DocToHelpUI.Properties.Resources.goonline_16x16;
			this.btnProjectGoOnline.Text = "Go Online";
			this.btnProjectGoOnline.ToolTip = "<b>Go Online</b><br><div style=margin-left:10>Restore connection to the server." +
				"</div>";
			// 
			// btnProjectGoOffline
			// 
			this.btnProjectGoOffline.ID = "TeamGoOffline";
			this.btnProjectGoOffline.LargeImage = global::DocToHelpUI.Properties.Resources.gooffline_32x32;
			this.btnProjectGoOffline.SmallImage = global::DocToHelpUI.Properties.Resources.gooffline_16x16;
			this.btnProjectGoOffline.Text = "Go Offline";
			this.btnProjectGoOffline.ToolTip = "<b>Go Offline</b><br><div style=margin-left:10>Break connection with the server" +
				".</div>";
			// 
			// btnProjectGoUnrestricted
			// 
			this.btnProjectGoUnrestricted.ID = "TeamGoUnrestricted";
			this.btnProjectGoUnrestricted.LargeImage = global::DocToHelpUI.Properties.Resources.gounrestricted_32x32;
			this.btnProjectGoUnrestricted.SmallImage = global::DocToHelpUI.Properties.Resources.gounrestricted_16x16;
			this.btnProjectGoUnrestricted.Text = "Unrestricted Project Editing";
			this.btnProjectGoUnrestricted.ToolTip = "<b>Unrestricted Project Editing</b><br><div style=margin-left:10>Start modifyin" +
				"g project offline without restrictions, regardless of what others do to the proj" +
				"ect on the server while you are offline. When you go back online, you will have " +
				"to check out the project to send your changes to the server.</div>";
			// 
			// ribbonGroup1
			// 
			this.ribbonGroup1.ID = "TeamTools";
			this.ribbonGroup1.Image = global::DocToHelpUI.Properties.Resources.Tools_16x16;
			this.ribbonGroup1.Items.Add(this.btnCompare);
			this.ribbonGroup1.Items.Add(this.btnViewHistory);
			this.ribbonGroup1.Items.Add(this.ribbonSeparatorTeamOpenDoc);
			this.ribbonGroup1.Items.Add(this.ribbonButtonTeamOpenDoc);
			this.ribbonGroup1.Text = "Tools";
			// 
			// btnCompare
			// 
			this.btnCompare.ID = "TeamCompare";
			this.btnCompare.LargeImage = global::DocToHelpUI.Properties.Resources.compare_32x32;
			this.btnCompare.SmallImage = global::DocToHelpUI.Properties.Resources.compare_16x16;
			this.btnCompare.Text = "Compare";
			this.btnCompare.ToolTip = "<b>Compare</b><br><div style=margin-left:10>Compare two versions of the document" +
				".</div>";
			// 
			// btnViewHistory
			// 
			this.btnViewHistory.ID = "TeamHistory";
			this.btnViewHistory.LargeImage = global::DocToHelpUI.Properties.Resources.history_32x32;
			this.btnViewHistory.SmallImage = global::DocToHelpUI.Properties.Resources.history_16x16;
			this.btnViewHistory.Text = "History";
			this.btnViewHistory.ToolTip = "<b>History</b><br><div style=margin-left:10>View history of document changes.</" +
				"div>";
			// 
			// ribbonSeparatorTeamOpenDoc
			// 
			this.ribbonSeparatorTeamOpenDoc.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// ribbonButtonTeamOpenDoc
			// 
			this.ribbonButtonTeamOpenDoc.ID = "TeamOpenDoc";
			this.ribbonButtonTeamOpenDoc.LargeImage = global::DocToHelpUI.Properties.Resources.openfile_32x32;
			this.ribbonButtonTeamOpenDoc.SmallImage = global::DocToHelpUI.Properties.Resources.OpenDoc;
			this.ribbonButtonTeamOpenDoc.Text = "Open";
			this.ribbonButtonTeamOpenDoc.ToolTip = "<b>Open File</b><br><div style=margin-left:10>Open file.</div>";
			// 
			// ribbonTabProject
			// 
			this.ribbonTabProject.Groups.Add(this.ProjectGroup);
			this.ribbonTabProject.Groups.Add(this.Index);
			this.ribbonTabProject.Groups.Add(this.ribbonGroupPlugins);
			this.ribbonTabProject.ID = "Project";
			this.ribbonTabProject.Text = "Project";
			// 
			// ProjectGroup
			// 
			this.ProjectGroup.HasLauncherButton = true;
			this.ProjectGroup.ID = "Project";
			this.ProjectGroup.Image = global::DocToHelpUI.Properties.Resources.project_group_16x16;
			this.ProjectGroup.Items.Add(this.Attributes);
			this.ProjectGroup.Items.Add(this.Windows);
			this.ProjectGroup.Items.Add(this.Styles);
			this.ProjectGroup.Items.Add(this.TopicTypes);
			this.ProjectGroup.Items.Add(this.Variables);
			this.ProjectGroup.Text = "Project";
			this.ProjectGroup.ToolTip = "Show the <b>Project Settings</b> dialog box to set advanced project options.";
			// 
			// Attributes
			// 
			this.Attributes.ID = "Attributes";
			this.Attributes.LargeImage = global::DocToHelpUI.Properties.Resources.attributes_32x32;
			this.Attributes.SmallImage = global::DocToHelpUI.Properties.Resources.attributes_16x16;
			this.Attributes.Text = "Attributes";
			this.Attributes.ToolTip = "<b>Attributes</b><br><div style=margin-left:10>Add or edit project attributes. U" +
				"se these attributes to tag content for conditional builds.</div>";
			// 
			// Windows
			// 
			this.Windows.ID = "Windows";
			this.Windows.LargeImage = global::DocToHelpUI.Properties.Resources.windows_32x32;
			this.Windows.SmallImage = global::DocToHelpUI.Properties.Resources.windows_16x16;
			this.Windows.Text = "Windows";
			this.Windows.ToolTip = "<b>Windows</b><br><div style=margin-left:10>Edit the default window types. Custo" +
				"m windows can also be created.</div>";
			// 
			// Styles
			// 
			this.Styles.ID = "Styles";
			this.Styles.LargeImage = global::DocToHelpUI.Properties.Resources.styles_32x32;
			this.Styles.SmallImage = global::DocToHelpUI.Properties.Resources.styles_16x16;
			this.Styles.Text = "Project Styles";
			this.Styles.ToolTip = "<b>Project Styles</b><br><div style=margin-left:10>Customize the source Paragrap" +
				"h and Character styles. These styles are from the Source Template. You can also" +
				" add new styles.</div>";
			// 
			// TopicTypes
			// 
			this.TopicTypes.ID = "TopicTypes";
			this.TopicTypes.LargeImage = global::DocToHelpUI.Properties.Resources.topictypes_32x32;
			this.TopicTypes.SmallImage = global::DocToHelpUI.Properties.Resources.topictypes_16x16;
			this.TopicTypes.Text = "Topic Types";
			this.TopicTypes.ToolTip = "<b>Topic Types</b><br><div style=margin-left:10>Add or edit Topic Types. A topic" +
				" type is assigned to each topic. You can customize the default topic types or c" +
				"reate new ones.</div>";
			// 
			// Variables
			// 
			this.Variables.ID = "Variables";
			this.Variables.LargeImage = global::DocToHelpUI.Properties.Resources.variable_32x32;
			this.Variables.SmallImage = global::DocToHelpUI.Properties.Resources.variable_16x16;
			this.Variables.Text = "Variables";
			this.Variables.ToolTip = global::DocToHelpUI.Properties.Resources.sVariablesToolTip;
			// 
			// Index
			// 
			this.Index.ID = "Index";
			this.Index.Image = global::DocToHelpUI.Properties.Resources.index_group_16x16;
			this.Index.Items.Add(this.AutoIndex);
			this.Index.Text = "Index";
			// 
			// AutoIndex
			// 
			this.AutoIndex.ID = "AutoIndex";
			this.AutoIndex.LargeImage = global::DocToHelpUI.Properties.Resources.autoindex_32x32;
			this.AutoIndex.SmallImage = global::DocToHelpUI.Properties.Resources.autoindex_16x16;
			this.AutoIndex.Text = "Auto-Index";
			this.AutoIndex.ToolTip = "<b>Auto-Index</b><br><div style=margin-left:10>Automatically create the index ba" +
				"sed on one or more topic types or styles. Open the menu to set preferences.</div" +
				">";
			// 
			// ribbonGroupPlugins
			// 
			this.ribbonGroupPlugins.ID = "Plugins";
			this.ribbonGroupPlugins.Image = global::DocToHelpUI.Properties.Resources.plugins_group_16x16;
			this.ribbonGroupPlugins.Items.Add(this.Plugins);
			this.ribbonGroupPlugins.Text = "Plugins";
			// 
			// Plugins
			// 
			this.Plugins.ID = "Plugins";
			this.Plugins.Items.Add(this.NewPluginDoc);
			this.Plugins.Items.Add(this.AddExistingPluginDoc);
			this.Plugins.LargeImage = global::DocToHelpUI.Properties.Resources.plugins_32x32;
			this.Plugins.SmallImage = global::DocToHelpUI.Properties.Resources.plugins_16x16;
			this.Plugins.Text = "Plugins";
			this.Plugins.ToolTip = "<b>Plugins</b><br><div style=margin-left:10>Add new or existing plugin documents." +
				" For example, Sandcastle plugin allows authors to use reference documentation a" +
				"s part of the Doc-To-Help project.</div>";
			// 
			// NewPluginDoc
			// 
			this.NewPluginDoc.ID = "NewPluginDoc";
			this.NewPluginDoc.SmallImage = global::DocToHelpUI.Properties.Resources.newplugin_16x16;
			this.NewPluginDoc.Text = "Create New Plugin Document...";
			// 
			// AddExistingPluginDoc
			// 
			this.AddExistingPluginDoc.ID = "AddExistingPluginDoc";
			this.AddExistingPluginDoc.SmallImage = global::DocToHelpUI.Properties.Resources.addplugin16;
			this.AddExistingPluginDoc.Text = "Add Existing Plugin Documents...";
			// 
			// ribbonGroupProofing
			// 
			this.ribbonGroupProofing.Name = "ribbonGroupProofing";
			// 
			// ribbonGroup22
			// 
			this.ribbonGroup22.Name = "ribbonGroup22";
			// 
			// c1StatusBar1
			// 
			this.c1StatusBar1.LeftPaneItems.Add(this.ribbonStatusLabel);
			this.c1StatusBar1.Name = "c1StatusBar1";
			this.c1StatusBar1.RightPaneItems.Add(this.ribbonProgressBar1);
			this.c1StatusBar1.RightPaneWidth = 115;
			this.c1StatusBar1.Text = "Ready";
			this.c1StatusBar1.ToolTipSettings.MaximumWidth = 250;
			// 
			// ribbonStatusLabel
			// 
			this.ribbonStatusLabel.Name = "ribbonStatusLabel";
			this.ribbonStatusLabel.Text = "Ready";
			// 
			// ribbonProgressBar1
			// 
			this.ribbonProgressBar1.Name = "ribbonProgressBar1";
			// 
			// gradientPanel
			// 
			this.gradientPanel.Controls.Add(this.splitContainerMain);
			this.gradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientPanel.DoubleBufferEnabled = false;
			this.gradientPanel.Location = new System.Drawing.Point(0, 156);
			this.gradientPanel.Name = "gradientPanel";
			this.gradientPanel.Padding = new System.Windows.Forms.Padding(8);
			this.gradientPanel.Size = new System.Drawing.Size(1019, 350);
			this.gradientPanel.TabIndex = 4;
			this.gradientPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.gradientPanel_Paint);
			// 
			// splitContainerMain
			// 
			this.splitContainerMain.BackColor = System.Drawing.Color.Transparent;
			this.splitContainerMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainerMain.FixedPanelCollapsed = false;
			this.splitContainerMain.Location = new System.Drawing.Point(8, 8);
			this.splitContainerMain.Name = "splitContainerMain";
			// 
			// splitContainerMain.Panel1
			// 
			this.splitContainerMain.Panel1.Controls.Add(this.splitContainer1);
			// 
			// splitContainerMain.Panel2
			// 
			this.splitContainerMain.Panel2.Controls.Add(this._helpPanel);
			this.splitContainerMain.Panel2MinSize = 0;
			this.splitContainerMain.Size = new System.Drawing.Size(1003, 334);
			this.splitContainerMain.SplitterDistance = 791;
			this.splitContainerMain.TabIndex = 1;
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
			this.splitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.FixedPanelCollapsed = false;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.navigationPane);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this._collapsibleSplitContainerCentral);
			this.splitContainer1.Size = new System.Drawing.Size(791, 334);
			this.splitContainer1.SplitterDistance = 197;
			this.splitContainer1.TabIndex = 0;
			// 
			// navigationPane
			// 
			this.navigationPane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.navigationPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navigationPane.FontButtons = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.navigationPane.FontHeader = new System.Drawing.Font("Tahoma", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.navigationPane.FontRightHeader = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.navigationPane.Items.Add(this._toolProject);
			this.navigationPane.Items.Add(this._toolToc);
			this.navigationPane.Items.Add(this._toolIndex);
			this.navigationPane.Items.Add(this._toolRelations);
			this.navigationPane.Location = new System.Drawing.Point(0, 0);
			this.navigationPane.Name = "navigationPane";
			this.navigationPane.Padding = new System.Windows.Forms.Padding(1);
			this.navigationPane.Size = new System.Drawing.Size(197, 334);
			this.navigationPane.TabIndex = 3;
			this.navigationPane.ItemClicked += new System.EventHandler(this.toolStack_ItemClicked);
			// 
			// _toolProject
			// 
			this._toolProject.BackColor = System.Drawing.SystemColors.Window;
			this._toolProject.Controls.Add(this.projectPanel);
			this._toolProject.Dock = System.Windows.Forms.DockStyle.Fill;
			this._toolProject.Image = global::DocToHelpUI.Properties.Resources.documents_24x24;
			this._toolProject.Location = new System.Drawing.Point(1, 24);
			this._toolProject.Name = "_toolProject";
			this._toolProject.ParentRightText = null;
			this._toolProject.ParentText = "Documents";
			this._toolProject.Size = new System.Drawing.Size(195, 190);
			this._toolProject.TabIndex = 2;
			this._toolProject.Text = "Documents";
			this._toolProject.ToolTipText = "Manage the documents in the project.";
			this._toolProject.Visible = false;
			// 
			// projectPanel
			// 
			this.projectPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.projectPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.projectPanel.ExpandAndCollapseButtonsVisible = true;
			this.projectPanel.ForVariables = false;
			this.projectPanel.Location = new System.Drawing.Point(0, 0);
			this.projectPanel.Name = "projectPanel";
			this.projectPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.projectPanel.Project = null;
			this.projectPanel.SelectedDocument = null;
			this.projectPanel.Size = new System.Drawing.Size(195, 190);
			this.projectPanel.TabIndex = 1;
			// 
			// _toolToc
			// 
			this._toolToc.BackColor = System.Drawing.SystemColors.Window;
			this._toolToc.Controls.Add(this.tocPanel);
			this._toolToc.Dock = System.Windows.Forms.DockStyle.Fill;
			this._toolToc.Image = global::DocToHelpUI.Properties.Resources.toc_24x24;
			this._toolToc.Location = new System.Drawing.Point(1, 24);
			this._toolToc.Name = "_toolToc";
			this._toolToc.ParentRightText = null;
			this._toolToc.ParentText = "Contents";
			this._toolToc.Size = new System.Drawing.Size(195, 190);
			this._toolToc.TabIndex = 3;
			this._toolToc.Text = "Contents";
			this._toolToc.ToolTipText = "View and customize the order in which topics are shown.";
			this._toolToc.Visible = false;
			// 
			// tocPanel
			// 
			this.tocPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.tocPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tocPanel.ExpandAndCollapseButtonsVisible = true;
			this.tocPanel.Location = new System.Drawing.Point(0, 0);
			this.tocPanel.Name = "tocPanel";
			this.tocPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.tocPanel.Project = null;
			this.tocPanel.SelectedTopic = null;
			this.tocPanel.Size = new System.Drawing.Size(195, 190);
			this.tocPanel.TabIndex = 2;
			this.tocPanel.Toc = null;
			// 
			// _toolIndex
			// 
			this._toolIndex.BackColor = System.Drawing.SystemColors.Window;
			this._toolIndex.Controls.Add(this.indexPanel);
			this._toolIndex.Dock = System.Windows.Forms.DockStyle.Fill;
			this._toolIndex.Image = global::DocToHelpUI.Properties.Resources.index_24x24;
			this._toolIndex.Location = new System.Drawing.Point(1, 24);
			this._toolIndex.Name = "_toolIndex";
			this._toolIndex.ParentRightText = null;
			this._toolIndex.ParentText = "Index";
			this._toolIndex.Size = new System.Drawing.Size(195, 190);
			this._toolIndex.TabIndex = 4;
			this._toolIndex.Text = "Index and Groups";
			this._toolIndex.ToolTipText = "Associate topics with keywords and groups.";
			this._toolIndex.Visible = false;
			// 
			// indexPanel
			// 
			this.indexPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.indexPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.indexPanel.Location = new System.Drawing.Point(0, 0);
			this.indexPanel.Mode = DocToHelpUI.IndexMode.Keywords;
			this.indexPanel.Name = "indexPanel";
			this.indexPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.indexPanel.Project = null;
			this.indexPanel.Size = new System.Drawing.Size(195, 190);
			this.indexPanel.TabIndex = 0;
			this.indexPanel.Topic = null;
			// 
			// _toolRelations
			// 
			this._toolRelations.BackColor = System.Drawing.SystemColors.Window;
			this._toolRelations.Controls.Add(this.relationsPanel);
			this._toolRelations.Dock = System.Windows.Forms.DockStyle.Fill;
			this._toolRelations.Image = global::DocToHelpUI.Properties.Resources.relations_24x24;
			this._toolRelations.Location = new System.Drawing.Point(1, 24);
			this._toolRelations.Name = "_toolRelations";
			this._toolRelations.ParentRightText = null;
			this._toolRelations.ParentText = "Related Topics";
			this._toolRelations.Size = new System.Drawing.Size(195, 190);
			this._toolRelations.TabIndex = 5;
			this._toolRelations.Text = "Related Topics";
			this._toolRelations.ToolTipText = "View and customize relations between topics.";
			this._toolRelations.Visible = false;
			// 
			// relationsPanel
			// 
			this.relationsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.relationsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.relationsPanel.Location = new System.Drawing.Point(0, 0);
			this.relationsPanel.Name = "relationsPanel";
			this.relationsPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.relationsPanel.Project = null;
			this.relationsPanel.Size = new System.Drawing.Size(195, 190);
			this.relationsPanel.SourceViewMode = DocToHelpUI.D2HRelationsPanel.ViewMode.Topics;
			this.relationsPanel.TabIndex = 3;
			this.relationsPanel.TopicsViewMode = DocToHelpUI.D2HTopicView.ViewMode.Structure;
			// 
			// _collapsibleSplitContainerCentral
			// 
			this._collapsibleSplitContainerCentral.Cursor = System.Windows.Forms.Cursors.Default;
			this._collapsibleSplitContainerCentral.Dock = System.Windows.Forms.DockStyle.Fill;
			this._collapsibleSplitContainerCentral.FixedPanelCollapsed = false;
			this._collapsibleSplitContainerCentral.Location = new System.Drawing.Point(0, 0);
			this._collapsibleSplitContainerCentral.Name = "_collapsibleSplitContainerCentral";
			// 
			// _collapsibleSplitContainerCentral.Panel1
			// 
			this._collapsibleSplitContainerCentral.Panel1.Controls.Add(this.tabControl);
			// 
			// _collapsibleSplitContainerCentral.Panel2
			// 
			this._collapsibleSplitContainerCentral.Panel2.Controls.Add(this._styleRulesCollectionDockControl);
			this._collapsibleSplitContainerCentral.Panel2Collapsed = true;
			this._collapsibleSplitContainerCentral.Size = new System.Drawing.Size(590, 334);
			this._collapsibleSplitContainerCentral.SplitterDistance = 322;
			this._collapsibleSplitContainerCentral.TabIndex = 1;
			// 
			// tabControl
			// 
			this.tabControl.AllowDraggingPages = false;
			this.tabControl.AllowDrop = true;
			this.tabControl.BackColor = System.Drawing.Color.Transparent;
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Margin = new System.Windows.Forms.Padding(0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = -1;
			this.tabControl.ShowCloseButton = false;
			this.tabControl.ShowTabCloseButton = true;
			this.tabControl.Size = new System.Drawing.Size(590, 334);
			this.tabControl.TabIndex = 0;
			this.tabControl.TabPosition = DocToHelpUI.TabPosition.Top;
			this.tabControl.SelectedTabChanged += new System.EventHandler(this.tabControl_SelectedTabChanged);
			this.tabControl.ClickCloseButton += new System.EventHandler(this.tabControl_ClickCloseButton);
			// 
			// _styleRulesCollectionDockControl
			// 
			this._styleRulesCollectionDockControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this._styleRulesCollectionDockControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._styleRulesCollectionDockControl.IsEditorVisible = false;
			this._styleRulesCollectionDockControl.Location = new System.Drawing.Point(0, 0);
			this._styleRulesCollectionDockControl.Name = "_styleRulesCollectionDockControl";
			this._styleRulesCollectionDockControl.Padding = new System.Windows.Forms.Padding(1);
			this._styleRulesCollectionDockControl.ShowActiveStyle = true;
			this._styleRulesCollectionDockControl.Size = new System.Drawing.Size(96, 100);
			this._styleRulesCollectionDockControl.StyleSheetsProvider = null;
			this._styleRulesCollectionDockControl.TabIndex = 0;
			// 
			// _helpPanel
			// 
			this._helpPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this._helpPanel.DefaultWidth = 50;
			this._helpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._helpPanel.Location = new System.Drawing.Point(0, 0);
			this._helpPanel.Name = "_helpPanel";
			this._helpPanel.Padding = new System.Windows.Forms.Padding(1);
			this._helpPanel.Size = new System.Drawing.Size(208, 334);
			this._helpPanel.TabIndex = 0;
			// 
			// rbD2HMLCollapsibleSection
			// 
			this.rbD2HMLCollapsibleSection.ID = "CollapsibleSection";
			this.rbD2HMLCollapsibleSection.LargeImage = global::DocToHelpUI.Properties.Resources.collapsiblesection_32x32;
			this.rbD2HMLCollapsibleSection.SmallImage = global::DocToHelpUI.Properties.Resources.collapsiblesection_16x16;
			this.rbD2HMLCollapsibleSection.Text = "Collapsible Section";
			this.rbD2HMLCollapsibleSection.ToolTip = "<b>Collapsible Section</b><br><div style=margin-left:10>Mark the selected text so" +
				" that it will appear in HTML targets as a collapsible section.</div>";
			// 
			// ribbonSeparator10
			// 
			this.ribbonSeparator10.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// buttonApplyC1SectionCollapsed
			// 
			this.buttonApplyC1SectionCollapsed.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1SectionCollapsed.Text = "C1SectionCollapsed";
			// 
			// buttonApplyC1SectionExpanded
			// 
			this.buttonApplyC1SectionExpanded.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1SectionExpanded.Text = "C1SectionExpanded";
			// 
			// buttonApplyC1SectionEnd
			// 
			this.buttonApplyC1SectionEnd.ID = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			this.buttonApplyC1SectionEnd.Text = "C1SectionEnd";
			// 
			// D2HMainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1019, 528);
			this.Controls.Add(this.gradientPanel);
			this.Controls.Add(this.c1StatusBar1);
			this.Controls.Add(this._ribbon);
			this.Icon = global::DocToHelpUI.Properties.Resources.DocToHelp;
			this.Name = "D2HMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VelteNor Doc-To-Help";
			((System.ComponentModel.ISupportInitialize)(this.spellChecker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._ribbon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1StatusBar1)).EndInit();
			this.gradientPanel.ResumeLayout(false);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
			this.splitContainerMain.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.navigationPane.ResumeLayout(false);
			this.navigationPane.PerformLayout();
			this._toolProject.ResumeLayout(false);
			this._toolToc.ResumeLayout(false);
			this._toolIndex.ResumeLayout(false);
			this._toolRelations.ResumeLayout(false);
			this._collapsibleSplitContainerCentral.Panel1.ResumeLayout(false);
			this._collapsibleSplitContainerCentral.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._collapsibleSplitContainerCentral)).EndInit();
			this._collapsibleSplitContainerCentral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
