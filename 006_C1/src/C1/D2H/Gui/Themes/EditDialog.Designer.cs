using System.Windows.Forms;
using C1.D2H.Gui.Themes;
using PropControls;

namespace C1.D2H.Gui.Themes
{
    partial class EditDialog : Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Several pages bind the same member paths, such as Command.Name and Background.Picture.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDialog));
            tabControl = new System.Windows.Forms.TabControl();
            highlight = new System.Windows.Forms.TabPage();
            lBackcolorHighlight = new System.Windows.Forms.Label();
            lForecolorHighlight = new System.Windows.Forms.Label();
            cShowHighlightCheckbox = new System.Windows.Forms.CheckBox();
            properties = new Data();
            cHighlightInitialState = new System.Windows.Forms.CheckBox();
            bcBackcolorHighlight = new PropControls.ColorButton();
            bcForecolorHighlight = new PropControls.ColorButton();
            label19 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            breadcrumbs = new System.Windows.Forms.TabPage();
            this.ucBreadcrumbs = new C1.D2H.Gui.Themes.ucBreadcrumbs();
            layout = new System.Windows.Forms.TabPage();
            layoutWidthType = new System.Windows.Forms.ComboBox();
            layoutHighlightHeader = new System.Windows.Forms.Label();
            layoutHighlightSeparator = new System.Windows.Forms.Label();
            layoutHeightType = new System.Windows.Forms.ComboBox();
            layoutHeight = new System.Windows.Forms.NumericUpDown();
            layoutHeightCaption = new System.Windows.Forms.Label();
            layoutWidth = new System.Windows.Forms.NumericUpDown();
            layoutWidthCaption = new System.Windows.Forms.Label();
            layoutSize = new System.Windows.Forms.Label();
            layoutSizeSeparator = new System.Windows.Forms.Label();
            layoutHighlight = new System.Windows.Forms.CheckBox();
            layoutHighlightColor = new PropControls.ColorButton();
            layoutAlignment = new System.Windows.Forms.ComboBox();
            layoutAlignmentCaption = new System.Windows.Forms.Label();
            layoutIncludeTitle = new System.Windows.Forms.CheckBox();
            layoutPosition = new System.Windows.Forms.ComboBox();
            layoutPositionLabel = new System.Windows.Forms.Label();
            layoutBehaviourHeader = new System.Windows.Forms.Label();
            layoutBehaviourSeparator = new System.Windows.Forms.Label();
            layoutNonscrolling = new System.Windows.Forms.CheckBox();
            layoutLocationHeader = new System.Windows.Forms.Label();
            layoutLocationSeparator = new System.Windows.Forms.Label();
            layoutAppearance = new System.Windows.Forms.Label();
            layoutAppearanceSeparator = new System.Windows.Forms.Label();
            navigator = new System.Windows.Forms.TabPage();
            navigatorNameInherit = new System.Windows.Forms.CheckBox();
            navigatorStyleRolloverLabel = new System.Windows.Forms.Label();
            navigatorName = new System.Windows.Forms.TextBox();
            navigatorNameLabel = new System.Windows.Forms.Label();
            navigatorStyle = new System.Windows.Forms.ComboBox();
            navigatorStyleLabel = new System.Windows.Forms.Label();
            navigatorGeneralHeader = new System.Windows.Forms.Label();
            navigatorGeneralSeparator = new System.Windows.Forms.Label();
            navigatorPictureDisabledPreview = new System.Windows.Forms.PictureBox();
            navigatorPictureEnabledPreview = new System.Windows.Forms.PictureBox();
            navigatorStylePreviewBox = new System.Windows.Forms.GroupBox();
            navigatorStylePreview = new System.Windows.Forms.Label();
            navigatorStyleDisabled = new PropControls.ButtonWithImage();
            navigatorStyleRollover = new PropControls.ButtonWithImage();
            navigatorPictureDisabledBrowse = new PropControls.ButtonWithImage();
            navigatorPictureEnabledBrowse = new PropControls.ButtonWithImage();
            navigatorPictureDisabledLabel = new System.Windows.Forms.Label();
            navigatorPictureDisabled = new System.Windows.Forms.TextBox();
            navigatorPictureEnabledLabel = new System.Windows.Forms.Label();
            navigatorPictureEnabled = new System.Windows.Forms.TextBox();
            navigatorPictureHeader = new System.Windows.Forms.Label();
            navigatorPictureSeparator = new System.Windows.Forms.Label();
            navigatorStyleDisabledLabel = new System.Windows.Forms.Label();
            navigatorStyleEnabledLabel = new System.Windows.Forms.Label();
            navigatorStyleEnabled = new PropControls.ButtonWithImage();
            navigatorStyleSystem = new System.Windows.Forms.CheckBox();
            navigatorTextHeader = new System.Windows.Forms.Label();
            navigatorTextSeparator = new System.Windows.Forms.Label();
            topicTextLayout = new System.Windows.Forms.TabPage();
            ucTopicTextLayout1 = new C1.D2H.Gui.Themes.ucTopicTextLayout();
            topic = new System.Windows.Forms.TabPage();
            topicStyleNormalLabel = new System.Windows.Forms.Label();
            topicStyleNormal = new PropControls.ButtonWithImage();
            topicStyleRolloverLabel = new System.Windows.Forms.Label();
            topicPictureOpenedPreview = new System.Windows.Forms.PictureBox();
            topicPictureNormalPreview = new System.Windows.Forms.PictureBox();
            topicPictureClosedLabel = new System.Windows.Forms.Label();
            topicPictureClosedPreview = new System.Windows.Forms.PictureBox();
            topicPictureClosed = new System.Windows.Forms.TextBox();
            topicPictureClosedBrowse = new PropControls.ButtonWithImage();
            topicStylePreviewBox = new System.Windows.Forms.GroupBox();
            topicStylePreview = new System.Windows.Forms.Label();
            topicStyleUnvisited = new PropControls.ButtonWithImage();
            topicStyleRollover = new PropControls.ButtonWithImage();
            topicPictureNormalBrowse = new PropControls.ButtonWithImage();
            topicPictureOpenedBrowse = new PropControls.ButtonWithImage();
            topicPictureNormalLabel = new System.Windows.Forms.Label();
            topicPictureNormal = new System.Windows.Forms.TextBox();
            topicPictureOpenedLabel = new System.Windows.Forms.Label();
            topicPictureOpened = new System.Windows.Forms.TextBox();
            topicPictureHeader = new System.Windows.Forms.Label();
            topicPictureSeparator = new System.Windows.Forms.Label();
            topicStyleUnvisitedLabel = new System.Windows.Forms.Label();
            topicStyleVisitedLabel = new System.Windows.Forms.Label();
            topicStyleVisited = new PropControls.ButtonWithImage();
            topicStyleSystem = new System.Windows.Forms.CheckBox();
            topicTextHeader = new System.Windows.Forms.Label();
            topicTextSeparator = new System.Windows.Forms.Label();
            syncToc = new System.Windows.Forms.TabPage();
            syncTocNameInherit = new System.Windows.Forms.CheckBox();
            syncTocStyleRolloverLabel = new System.Windows.Forms.Label();
            syncTocName = new System.Windows.Forms.TextBox();
            syncTocNameLabel = new System.Windows.Forms.Label();
            syncTocStyle = new System.Windows.Forms.ComboBox();
            syncTocStyleLabel = new System.Windows.Forms.Label();
            syncTocGeneralHeader = new System.Windows.Forms.Label();
            syncTocGeneralSeparator = new System.Windows.Forms.Label();
            syncTocPictureUnselectedPreview = new System.Windows.Forms.PictureBox();
            syncTocPictureSelectedPreview = new System.Windows.Forms.PictureBox();
            syncTocStylePreviewBox = new System.Windows.Forms.GroupBox();
            syncTocStylePreview = new System.Windows.Forms.Label();
            syncTocStyleUnselected = new PropControls.ButtonWithImage();
            syncTocStyleRollover = new PropControls.ButtonWithImage();
            syncTocPictureUnselectedBrowse = new PropControls.ButtonWithImage();
            syncTocPictureSelectedBrowse = new PropControls.ButtonWithImage();
            syncTocPictureUnselectedLabel = new System.Windows.Forms.Label();
            syncTocPictureUnselected = new System.Windows.Forms.TextBox();
            syncTocPictureSelectedLabel = new System.Windows.Forms.Label();
            syncTocPictureSelected = new System.Windows.Forms.TextBox();
            syncTocPictureHeader = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            syncTocStyleUnselectedLabel = new System.Windows.Forms.Label();
            syncTocStyleSelectedLabel = new System.Windows.Forms.Label();
            syncTocStyleSelected = new PropControls.ButtonWithImage();
            syncTocStyleSystem = new System.Windows.Forms.CheckBox();
            syncTocTextHeader = new System.Windows.Forms.Label();
            syncTocTextSeparator = new System.Windows.Forms.Label();
            backnav = new System.Windows.Forms.TabPage();
            backnavUseBtnColor = new System.Windows.Forms.CheckBox();
            backnavBtnColor = new PropControls.ColorButton();
            backnavPictureBrowse = new PropControls.ButtonWithImage();
            backnavPictureLabel = new System.Windows.Forms.Label();
            backnavInherit = new System.Windows.Forms.CheckBox();
            backnavColorHeader = new System.Windows.Forms.Label();
            backnavColorSeparator = new System.Windows.Forms.Label();
            backnavUseColor = new System.Windows.Forms.CheckBox();
            backnavColor = new PropControls.ColorButton();
            backnavPictureHeader = new System.Windows.Forms.Label();
            backnavPictureSeparator = new System.Windows.Forms.Label();
            backnavUsePicture = new System.Windows.Forms.CheckBox();
            backnavRepeatLabel = new System.Windows.Forms.Label();
            backnavRepeat = new System.Windows.Forms.ComboBox();
            backnavPicturePreview = new System.Windows.Forms.PictureBox();
            backnavPicture = new System.Windows.Forms.TextBox();
            indexStrings = new System.Windows.Forms.TabPage();
            tbIndexCaption = new System.Windows.Forms.TextBox();
            lblIndexCaption = new System.Windows.Forms.Label();
            chbIndexStringsInherit = new System.Windows.Forms.CheckBox();
            label11 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            images = new System.Windows.Forms.ImageList(components);
            customize = new System.Windows.Forms.TabPage();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            btnCustClear = new System.Windows.Forms.Button();
            btnCustModify = new System.Windows.Forms.Button();
            lvCustScheme = new System.Windows.Forms.ListView();
            lvColPosition = new System.Windows.Forms.ColumnHeader();
            lvColFile = new System.Windows.Forms.ColumnHeader();
            lblCustomizationPageCaption = new System.Windows.Forms.Label();
            lblCustomUnitState = new System.Windows.Forms.Label();
            otherAccessibilityStrings = new System.Windows.Forms.TabPage();
            SearchResultListTextBox = new System.Windows.Forms.TextBox();
            SearchResultListLabel = new System.Windows.Forms.Label();
            SearchLookupPaneTextBox = new System.Windows.Forms.TextBox();
            SearchLookupPaneLabel = new System.Windows.Forms.Label();
            IndexResultListTextBox = new System.Windows.Forms.TextBox();
            IndexResultListLabel = new System.Windows.Forms.Label();
            IndexLookupPaneTextBox = new System.Windows.Forms.TextBox();
            IndexLookupPaneLabel = new System.Windows.Forms.Label();
            TopicTextTextBox = new System.Windows.Forms.TextBox();
            TopicTextLabel = new System.Windows.Forms.Label();
            NavigationPaneTextBox = new System.Windows.Forms.TextBox();
            NavigationPaneLabel = new System.Windows.Forms.Label();
            BottomTopicNavigationTextBox = new System.Windows.Forms.TextBox();
            BottomTopicNavigationLabel = new System.Windows.Forms.Label();
            TopTopicNavigationTextBox = new System.Windows.Forms.TextBox();
            TopTopicNavigationLabel = new System.Windows.Forms.Label();
            TopicNavigationTextBox = new System.Windows.Forms.TextBox();
            TopicNavigationLabel = new System.Windows.Forms.Label();
            FrameTitlesLabel = new System.Windows.Forms.Label();
            FrameTitlesSeparator = new System.Windows.Forms.Label();
            KeywordFoundManyTopicsTextbox = new System.Windows.Forms.TextBox();
            KeywordFoundManyTopicsLabel = new System.Windows.Forms.Label();
            IndexStringsLabel = new System.Windows.Forms.Label();
            IndexityStringsSeparator = new System.Windows.Forms.Label();
            backtoolbar = new System.Windows.Forms.TabPage();
            toolBarBackground = new C1.D2H.Gui.Themes.ucToolBarBackground();
            configurator = new System.Windows.Forms.TabPage();
            toolbarConfiguration = new C1.D2H.Gui.Themes.ucToolbarConfiguration();
            keyword = new System.Windows.Forms.TabPage();
            keywordStyleRolloverLabel = new System.Windows.Forms.Label();
            keywordStylePreviewBox = new System.Windows.Forms.GroupBox();
            keywordStylePreview = new System.Windows.Forms.Label();
            keywordStyleUnvisited = new PropControls.ButtonWithImage();
            keywordStyleRollover = new PropControls.ButtonWithImage();
            keywordStyleUnvisitedLabel = new System.Windows.Forms.Label();
            keywordStyleVisitedLabel = new System.Windows.Forms.Label();
            keywordStyleVisited = new PropControls.ButtonWithImage();
            keywordStyleSystem = new System.Windows.Forms.CheckBox();
            keywordTextHeader = new System.Windows.Forms.Label();
            keywordTextSeparator = new System.Windows.Forms.Label();
            favoritesStrings = new System.Windows.Forms.TabPage();
            tbFavoritesDelete = new System.Windows.Forms.TextBox();
            lblFavoritesDelete = new System.Windows.Forms.Label();
            tbFavoritesCaption = new System.Windows.Forms.TextBox();
            lblFavoritesCaption = new System.Windows.Forms.Label();
            chbFavoritesStringsInherit = new System.Windows.Forms.CheckBox();
            label22 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            hotSpotTitles = new System.Windows.Forms.TabPage();
            dropdownTextTitleLabel = new System.Windows.Forms.Label();
            dropdownTextTitleTextBox = new System.Windows.Forms.TextBox();
            hotSpotTitlesSeparator = new System.Windows.Forms.Label();
            jumpTitleLabel = new System.Windows.Forms.Label();
            jumpTitleTextBox = new System.Windows.Forms.TextBox();
            expandingTextTitleLabel = new System.Windows.Forms.Label();
            expandingTextTitleTextBox = new System.Windows.Forms.TextBox();
            popupTitleLabel = new System.Windows.Forms.Label();
            popupTitleTextBox = new System.Windows.Forms.TextBox();
            hotSpotTitlesLabel = new System.Windows.Forms.Label();
            customCommand = new System.Windows.Forms.TabPage();
            ucCommandEditor1 = new C1.D2H.Gui.Themes.ucCommandEditor();
            back = new System.Windows.Forms.TabPage();
            backColorHeader = new System.Windows.Forms.Label();
            backColorSeparator = new System.Windows.Forms.Label();
            backUseColor = new System.Windows.Forms.CheckBox();
            backColor = new PropControls.ColorButton();
            backPictureHeader = new System.Windows.Forms.Label();
            backPictureSeparator = new System.Windows.Forms.Label();
            backUsePicture = new System.Windows.Forms.CheckBox();
            backRepeatLabel = new System.Windows.Forms.Label();
            backRepeat = new System.Windows.Forms.ComboBox();
            backPicture = new System.Windows.Forms.TextBox();
            backPictureBrowse = new PropControls.ButtonWithImage();
            backPicturePreview = new System.Windows.Forms.PictureBox();
            backPictureLabel = new System.Windows.Forms.Label();
            searchStrings = new System.Windows.Forms.TabPage();
            tbCheckboxHighlightText = new System.Windows.Forms.TextBox();
            lblCheckboxHighlightText = new System.Windows.Forms.Label();
            tbSearchButtonCaption = new System.Windows.Forms.TextBox();
            lblSearchButtonCaption = new System.Windows.Forms.Label();
            tbSearchCaption = new System.Windows.Forms.TextBox();
            lblSearchCaption = new System.Windows.Forms.Label();
            chbStringsInherit = new System.Windows.Forms.CheckBox();
            label1 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            options = new System.Windows.Forms.TabPage();
            ucOptions1 = new C1.D2H.Gui.Themes.ucOptions();
            altPictureStrings = new System.Windows.Forms.TabPage();
            PictAltTopicLabel = new System.Windows.Forms.Label();
            PictAltTopicTextBox = new System.Windows.Forms.TextBox();
            PictAltOpenBookWithTopicLabel = new System.Windows.Forms.Label();
            PictAltOpenBookWithTopicTextBox = new System.Windows.Forms.TextBox();
            textEquivalentForImagesSeparator = new System.Windows.Forms.Label();
            PictAltClosedBookWithoutTopicLabel = new System.Windows.Forms.Label();
            PictAltClosedBookWithoutTopicTextBox = new System.Windows.Forms.TextBox();
            PictAltClosedBookWithTopicLabel = new System.Windows.Forms.Label();
            PictAltClosedBookWithTopicTextBox = new System.Windows.Forms.TextBox();
            PictAltOpenBookWithoutTopicLabel = new System.Windows.Forms.Label();
            PictAltOpenBookWithoutTopicTextBox = new System.Windows.Forms.TextBox();
            textEquivalentForImagesLabel = new System.Windows.Forms.Label();
            selector = new System.Windows.Forms.TabPage();
            selectorNameInherit = new System.Windows.Forms.CheckBox();
            selectorStyleRolloverLabel = new System.Windows.Forms.Label();
            selectorName = new System.Windows.Forms.TextBox();
            selectorNameLabel = new System.Windows.Forms.Label();
            selectorStyle = new System.Windows.Forms.ComboBox();
            selectorStyleLabel = new System.Windows.Forms.Label();
            selectorGeneralHeader = new System.Windows.Forms.Label();
            selectorGeneralSeparator = new System.Windows.Forms.Label();
            selectorPictureUnselectedPreview = new System.Windows.Forms.PictureBox();
            selectorPictureSelectedPreview = new System.Windows.Forms.PictureBox();
            selectorStylePreviewBox = new System.Windows.Forms.GroupBox();
            selectorStylePreview = new System.Windows.Forms.Label();
            selectorStyleUnselected = new PropControls.ButtonWithImage();
            selectorStyleRollover = new PropControls.ButtonWithImage();
            selectorPictureUnselectedBrowse = new PropControls.ButtonWithImage();
            selectorPictureSelectedBrowse = new PropControls.ButtonWithImage();
            selectorPictureUnselectedLabel = new System.Windows.Forms.Label();
            selectorPictureUnselected = new System.Windows.Forms.TextBox();
            selectorPictureSelectedLabel = new System.Windows.Forms.Label();
            selectorPictureSelected = new System.Windows.Forms.TextBox();
            selectorPictureHeader = new System.Windows.Forms.Label();
            selectorPictureSeparator = new System.Windows.Forms.Label();
            selectorStyleUnselectedLabel = new System.Windows.Forms.Label();
            selectorStyleSelectedLabel = new System.Windows.Forms.Label();
            selectorStyleSelected = new PropControls.ButtonWithImage();
            selectorStyleSystem = new System.Windows.Forms.CheckBox();
            selectorTextHeader = new System.Windows.Forms.Label();
            selectorTextSeparator = new System.Windows.Forms.Label();
            messages = new System.Windows.Forms.TabPage();
            tbEmailSubject = new System.Windows.Forms.TextBox();
            lblSubject = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            lblEmail = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            btnMessageModify = new System.Windows.Forms.Button();
            lvMessages = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            label5 = new System.Windows.Forms.Label();
            generaltoolbar = new System.Windows.Forms.TabPage();
            toolBarGeneral = new C1.D2H.Gui.Themes.ucToolBarGeneral();
            background = new System.Windows.Forms.TabPage();
            backgroundPictureLabel = new System.Windows.Forms.Label();
            backgroundInherit = new System.Windows.Forms.CheckBox();
            backgroundColorHeader = new System.Windows.Forms.Label();
            backgroundColorSeparator = new System.Windows.Forms.Label();
            backgroundUseColor = new System.Windows.Forms.CheckBox();
            backgroundColor = new PropControls.ColorButton();
            backgroundPictureHeader = new System.Windows.Forms.Label();
            backgroundPictureSeparator = new System.Windows.Forms.Label();
            backgroundUsePicture = new System.Windows.Forms.CheckBox();
            backgroundRepeatLabel = new System.Windows.Forms.Label();
            backgroundRepeat = new System.Windows.Forms.ComboBox();
            backgroundPicturePreview = new System.Windows.Forms.PictureBox();
            backgroundPicture = new System.Windows.Forms.TextBox();
            backgroundPictureBrowse = new PropControls.ButtonWithImage();
            tabMenu = new System.Windows.Forms.TabPage();
            btnMnuiBorderColor = new PropControls.ColorButton();
            lblMnuiBorderColor = new System.Windows.Forms.Label();
            chbMnuiUseBorder = new System.Windows.Forms.CheckBox();
            gbMnuiPreview = new System.Windows.Forms.GroupBox();
            pnlMnuiPreview = new System.Windows.Forms.Panel();
            lblMnuiFontString = new System.Windows.Forms.Label();
            btnMnuiFont = new PropControls.ButtonWithImage();
            label18 = new System.Windows.Forms.Label();
            btnMnuiBgColor = new PropControls.ColorButton();
            label17 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            treePropView = new System.Windows.Forms.TreeView();
            lineSeparator = new System.Windows.Forms.Label();
            btnApply = new System.Windows.Forms.Button();
            fontInfo = new System.Windows.Forms.ToolTip(components);
            predefinedIcon = new System.Windows.Forms.Label();
            predefined = new System.Windows.Forms.Label();
            tabControl.SuspendLayout();
            highlight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(properties)).BeginInit();
            breadcrumbs.SuspendLayout();
            layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutWidth)).BeginInit();
            navigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(navigatorPictureDisabledPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(navigatorPictureEnabledPreview)).BeginInit();
            navigatorStylePreviewBox.SuspendLayout();
            topicTextLayout.SuspendLayout();
            topic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(topicPictureOpenedPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(topicPictureNormalPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(topicPictureClosedPreview)).BeginInit();
            topicStylePreviewBox.SuspendLayout();
            syncToc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(syncTocPictureUnselectedPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(syncTocPictureSelectedPreview)).BeginInit();
            syncTocStylePreviewBox.SuspendLayout();
            backnav.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(backnavPicturePreview)).BeginInit();
            indexStrings.SuspendLayout();
            customize.SuspendLayout();
            otherAccessibilityStrings.SuspendLayout();
            backtoolbar.SuspendLayout();
            configurator.SuspendLayout();
            keyword.SuspendLayout();
            keywordStylePreviewBox.SuspendLayout();
            favoritesStrings.SuspendLayout();
            hotSpotTitles.SuspendLayout();
            customCommand.SuspendLayout();
            back.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(backPicturePreview)).BeginInit();
            searchStrings.SuspendLayout();
            options.SuspendLayout();
            altPictureStrings.SuspendLayout();
            selector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(selectorPictureUnselectedPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(selectorPictureSelectedPreview)).BeginInit();
            selectorStylePreviewBox.SuspendLayout();
            messages.SuspendLayout();
            generaltoolbar.SuspendLayout();
            background.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(backgroundPicturePreview)).BeginInit();
            tabMenu.SuspendLayout();
            gbMnuiPreview.SuspendLayout();
            pnlMnuiPreview.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl
            // 
            tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            tabControl.Controls.Add(highlight);
            tabControl.Controls.Add(breadcrumbs);
            tabControl.Controls.Add(layout);
            tabControl.Controls.Add(navigator);
            tabControl.Controls.Add(topicTextLayout);
            tabControl.Controls.Add(topic);
            tabControl.Controls.Add(syncToc);
            tabControl.Controls.Add(backnav);
            tabControl.Controls.Add(indexStrings);
            tabControl.Controls.Add(customize);
            tabControl.Controls.Add(otherAccessibilityStrings);
            tabControl.Controls.Add(backtoolbar);
            tabControl.Controls.Add(configurator);
            tabControl.Controls.Add(keyword);
            tabControl.Controls.Add(favoritesStrings);
            tabControl.Controls.Add(hotSpotTitles);
            tabControl.Controls.Add(customCommand);
            tabControl.Controls.Add(back);
            tabControl.Controls.Add(searchStrings);
            tabControl.Controls.Add(options);
            tabControl.Controls.Add(altPictureStrings);
            tabControl.Controls.Add(selector);
            tabControl.Controls.Add(messages);
            tabControl.Controls.Add(generaltoolbar);
            tabControl.Controls.Add(background);
            tabControl.Controls.Add(tabMenu);
            tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            tabControl.ItemSize = new System.Drawing.Size(96, 21);
            tabControl.Location = new System.Drawing.Point(200, 0);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(400, 416);
            tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            tabControl.TabIndex = 0;
            tabControl.TabStop = false;
            tabControl.Tag = "";
            // 
            // highlight
            // 
            highlight.Controls.Add(lBackcolorHighlight);
            highlight.Controls.Add(lForecolorHighlight);
            highlight.Controls.Add(cShowHighlightCheckbox);
            highlight.Controls.Add(cHighlightInitialState);
            highlight.Controls.Add(bcBackcolorHighlight);
            highlight.Controls.Add(bcForecolorHighlight);
            highlight.Controls.Add(label19);
            highlight.Controls.Add(label20);
            highlight.Location = new System.Drawing.Point(4, 25);
            highlight.Name = "highlight";
            highlight.Size = new System.Drawing.Size(392, 387);
            highlight.TabIndex = 19;
            highlight.Tag = "Highlight";
            highlight.Text = "highlight";
            // 
            // lBackcolorHighlight
            // 
            lBackcolorHighlight.AutoSize = true;
            lBackcolorHighlight.Location = new System.Drawing.Point(32, 144);
            lBackcolorHighlight.Name = "lBackcolorHighlight";
            lBackcolorHighlight.Size = new System.Drawing.Size(94, 13);
            lBackcolorHighlight.TabIndex = 16;
            lBackcolorHighlight.Text = "Background color:";
            // 
            // lForecolorHighlight
            // 
            lForecolorHighlight.AutoSize = true;
            lForecolorHighlight.Location = new System.Drawing.Point(32, 96);
            lForecolorHighlight.Name = "lForecolorHighlight";
            lForecolorHighlight.Size = new System.Drawing.Size(90, 13);
            lForecolorHighlight.TabIndex = 15;
            lForecolorHighlight.Text = "Foreground color:";
            // 
            // cShowHighlightCheckbox
            // 
            cShowHighlightCheckbox.AutoSize = true;
            cShowHighlightCheckbox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Highlight.ShowHiglightCheckbox", true));
            cShowHighlightCheckbox.Location = new System.Drawing.Point(8, 40);
            cShowHighlightCheckbox.Name = "cShowHighlightCheckbox";
            cShowHighlightCheckbox.Size = new System.Drawing.Size(199, 17);
            cShowHighlightCheckbox.TabIndex = 14;
            cShowHighlightCheckbox.Text = "&Show check box controlling highlight";
            // 
            // properties
            // 
            properties.DataSetName = "Data";
            properties.Locale = new System.Globalization.CultureInfo("en-US");
            properties.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cHighlightInitialState
            // 
            cHighlightInitialState.AutoSize = true;
            cHighlightInitialState.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Highlight.HighlightInitialState", true));
            cHighlightInitialState.Location = new System.Drawing.Point(8, 8);
            cHighlightInitialState.Name = "cHighlightInitialState";
            cHighlightInitialState.Size = new System.Drawing.Size(170, 17);
            cHighlightInitialState.TabIndex = 13;
            cHighlightInitialState.Text = "Highlight search hits by &default";
            // 
            // bcBackcolorHighlight
            // 
            bcBackcolorHighlight.AddTransparent2List = true;
            bcBackcolorHighlight.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Highlight.BgColor", true));
            bcBackcolorHighlight.Location = new System.Drawing.Point(136, 140);
            bcBackcolorHighlight.Name = "bcBackcolorHighlight";
            bcBackcolorHighlight.Size = new System.Drawing.Size(176, 24);
            bcBackcolorHighlight.TabIndex = 16;
            bcBackcolorHighlight.Text = "window";
            bcBackcolorHighlight.Value = System.Drawing.SystemColors.Window;
            // 
            // bcForecolorHighlight
            // 
            bcForecolorHighlight.AddTransparent2List = true;
            bcForecolorHighlight.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Highlight.ForeColor", true));
            bcForecolorHighlight.Location = new System.Drawing.Point(136, 92);
            bcForecolorHighlight.Name = "bcForecolorHighlight";
            bcForecolorHighlight.Size = new System.Drawing.Size(176, 24);
            bcForecolorHighlight.TabIndex = 15;
            bcForecolorHighlight.Text = "window";
            bcForecolorHighlight.Value = System.Drawing.SystemColors.Window;
            // 
            // label19
            // 
            label19.Location = new System.Drawing.Point(4, 72);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(36, 16);
            label19.TabIndex = 5;
            label19.Text = "Color:";
            // 
            // label20
            // 
            label20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label20.Location = new System.Drawing.Point(60, 80);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(320, 1);
            label20.TabIndex = 6;
            // 
            // breadcrumbs
            // 
            breadcrumbs.Controls.Add(this.ucBreadcrumbs);
            breadcrumbs.Location = new System.Drawing.Point(4, 25);
            breadcrumbs.Name = "breadcrumbs";
            breadcrumbs.Size = new System.Drawing.Size(392, 387);
            breadcrumbs.TabIndex = 29;
            breadcrumbs.Tag = "breadcrumbs";
            breadcrumbs.Text = "breadcrumbs";
            // 
            // ucBreadcrumbs
            // 
            this.ucBreadcrumbs.Location = new System.Drawing.Point(0, 0);
            this.ucBreadcrumbs.Name = "ucBreadcrumbs";
            this.ucBreadcrumbs.Size = new System.Drawing.Size(400, 352);
            this.ucBreadcrumbs.TabIndex = 0;
            // 
            // layout
            // 
            layout.Controls.Add(layoutWidthType);
            layout.Controls.Add(layoutHighlightHeader);
            layout.Controls.Add(layoutHighlightSeparator);
            layout.Controls.Add(layoutHeightType);
            layout.Controls.Add(layoutHeight);
            layout.Controls.Add(layoutHeightCaption);
            layout.Controls.Add(layoutWidth);
            layout.Controls.Add(layoutWidthCaption);
            layout.Controls.Add(layoutSize);
            layout.Controls.Add(layoutSizeSeparator);
            layout.Controls.Add(layoutHighlight);
            layout.Controls.Add(layoutHighlightColor);
            layout.Controls.Add(layoutAlignment);
            layout.Controls.Add(layoutAlignmentCaption);
            layout.Controls.Add(layoutIncludeTitle);
            layout.Controls.Add(layoutPosition);
            layout.Controls.Add(layoutPositionLabel);
            layout.Controls.Add(layoutBehaviourHeader);
            layout.Controls.Add(layoutBehaviourSeparator);
            layout.Controls.Add(layoutNonscrolling);
            layout.Controls.Add(layoutLocationHeader);
            layout.Controls.Add(layoutLocationSeparator);
            layout.Controls.Add(layoutAppearance);
            layout.Controls.Add(layoutAppearanceSeparator);
            layout.Location = new System.Drawing.Point(4, 25);
            layout.Name = "layout";
            layout.Size = new System.Drawing.Size(392, 387);
            layout.TabIndex = 4;
            layout.Tag = "Layout";
            layout.Text = "Layout";
            // 
            // layoutWidthType
            // 
            layoutWidthType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", properties, "Layout.WidthType", true));
            layoutWidthType.DataSource = properties.SizeType;
            layoutWidthType.DisplayMember = "Name";
            layoutWidthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            layoutWidthType.Enabled = false;
            layoutWidthType.Location = new System.Drawing.Point(201, 188);
            layoutWidthType.MaxDropDownItems = 3;
            layoutWidthType.Name = "layoutWidthType";
            layoutWidthType.Size = new System.Drawing.Size(80, 21);
            layoutWidthType.TabIndex = 16;
            layoutWidthType.ValueMember = "Value";
            // 
            // layoutHighlightHeader
            // 
            layoutHighlightHeader.Location = new System.Drawing.Point(6, 218);
            layoutHighlightHeader.Name = "layoutHighlightHeader";
            layoutHighlightHeader.Size = new System.Drawing.Size(54, 16);
            layoutHighlightHeader.TabIndex = 17;
            layoutHighlightHeader.Text = "Highlight:";
            // 
            // layoutHighlightSeparator
            // 
            layoutHighlightSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            layoutHighlightSeparator.Location = new System.Drawing.Point(62, 226);
            layoutHighlightSeparator.Name = "layoutHighlightSeparator";
            layoutHighlightSeparator.Size = new System.Drawing.Size(320, 1);
            layoutHighlightSeparator.TabIndex = 18;
            // 
            // layoutHeightType
            // 
            layoutHeightType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", properties, "Layout.HeightType", true));
            layoutHeightType.DataSource = properties.SizeType;
            layoutHeightType.DisplayMember = "Name";
            layoutHeightType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            layoutHeightType.Enabled = false;
            layoutHeightType.Location = new System.Drawing.Point(200, 160);
            layoutHeightType.MaxDropDownItems = 3;
            layoutHeightType.Name = "layoutHeightType";
            layoutHeightType.Size = new System.Drawing.Size(80, 21);
            layoutHeightType.TabIndex = 13;
            layoutHeightType.ValueMember = "Value";
            // 
            // layoutHeight
            // 
            layoutHeight.DataBindings.Add(new System.Windows.Forms.Binding("Value", properties, "Layout.Height", true));
            layoutHeight.Location = new System.Drawing.Point(115, 161);
            layoutHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            layoutHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            layoutHeight.Name = "layoutHeight";
            layoutHeight.Size = new System.Drawing.Size(67, 20);
            layoutHeight.TabIndex = 12;
            layoutHeight.Tag = "Height";
            layoutHeight.ThousandsSeparator = true;
            layoutHeight.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // layoutHeightCaption
            // 
            layoutHeightCaption.Location = new System.Drawing.Point(20, 163);
            layoutHeightCaption.Name = "layoutHeightCaption";
            layoutHeightCaption.Size = new System.Drawing.Size(92, 16);
            layoutHeightCaption.TabIndex = 11;
            layoutHeightCaption.Text = "&Height:";
            // 
            // layoutWidth
            // 
            layoutWidth.DataBindings.Add(new System.Windows.Forms.Binding("Value", properties, "Layout.Width", true));
            layoutWidth.Location = new System.Drawing.Point(115, 190);
            layoutWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            layoutWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            layoutWidth.Name = "layoutWidth";
            layoutWidth.Size = new System.Drawing.Size(67, 20);
            layoutWidth.TabIndex = 15;
            layoutWidth.Tag = "Width";
            layoutWidth.ThousandsSeparator = true;
            layoutWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // layoutWidthCaption
            // 
            layoutWidthCaption.Location = new System.Drawing.Point(20, 193);
            layoutWidthCaption.Name = "layoutWidthCaption";
            layoutWidthCaption.Size = new System.Drawing.Size(92, 16);
            layoutWidthCaption.TabIndex = 14;
            layoutWidthCaption.Text = "Item &width:";
            // 
            // layoutSize
            // 
            layoutSize.Location = new System.Drawing.Point(6, 137);
            layoutSize.Name = "layoutSize";
            layoutSize.Size = new System.Drawing.Size(52, 16);
            layoutSize.TabIndex = 9;
            layoutSize.Text = "Size:";
            // 
            // layoutSizeSeparator
            // 
            layoutSizeSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            layoutSizeSeparator.Location = new System.Drawing.Point(62, 145);
            layoutSizeSeparator.Name = "layoutSizeSeparator";
            layoutSizeSeparator.Size = new System.Drawing.Size(320, 1);
            layoutSizeSeparator.TabIndex = 10;
            // 
            // layoutHighlight
            // 
            layoutHighlight.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Layout.HighlightUse", true));
            layoutHighlight.Location = new System.Drawing.Point(19, 244);
            layoutHighlight.Name = "layoutHighlight";
            layoutHighlight.Size = new System.Drawing.Size(133, 16);
            layoutHighlight.TabIndex = 19;
            layoutHighlight.Text = "Hover &color";
            // 
            // layoutHighlightColor
            // 
            layoutHighlightColor.AddTransparent2List = true;
            layoutHighlightColor.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Layout.HighlightColor", true));
            layoutHighlightColor.Location = new System.Drawing.Point(203, 240);
            layoutHighlightColor.Name = "layoutHighlightColor";
            layoutHighlightColor.Size = new System.Drawing.Size(176, 24);
            layoutHighlightColor.TabIndex = 20;
            layoutHighlightColor.Value = System.Drawing.SystemColors.Window;
            // 
            // layoutAlignment
            // 
            layoutAlignment.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", properties, "Layout.Alignment", true));
            layoutAlignment.DataSource = properties.Alignment;
            layoutAlignment.DisplayMember = "Name";
            layoutAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            layoutAlignment.Location = new System.Drawing.Point(115, 108);
            layoutAlignment.MaxDropDownItems = 3;
            layoutAlignment.Name = "layoutAlignment";
            layoutAlignment.Size = new System.Drawing.Size(164, 21);
            layoutAlignment.TabIndex = 8;
            layoutAlignment.ValueMember = "Value";
            // 
            // layoutAlignmentCaption
            // 
            layoutAlignmentCaption.Location = new System.Drawing.Point(20, 112);
            layoutAlignmentCaption.Name = "layoutAlignmentCaption";
            layoutAlignmentCaption.Size = new System.Drawing.Size(92, 16);
            layoutAlignmentCaption.TabIndex = 7;
            layoutAlignmentCaption.Text = "&Alignment:";
            // 
            // layoutIncludeTitle
            // 
            layoutIncludeTitle.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Layout.IncludeTitle", true));
            layoutIncludeTitle.Location = new System.Drawing.Point(20, 85);
            layoutIncludeTitle.Name = "layoutIncludeTitle";
            layoutIncludeTitle.Size = new System.Drawing.Size(232, 16);
            layoutIncludeTitle.TabIndex = 6;
            layoutIncludeTitle.Text = "&Include topic title";
            // 
            // layoutPosition
            // 
            layoutPosition.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", properties, "Layout.Location", true));
            layoutPosition.DataSource = properties.FramePosition;
            layoutPosition.DisplayMember = "Name";
            layoutPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            layoutPosition.Location = new System.Drawing.Point(115, 28);
            layoutPosition.MaxDropDownItems = 6;
            layoutPosition.Name = "layoutPosition";
            layoutPosition.Size = new System.Drawing.Size(164, 21);
            layoutPosition.TabIndex = 3;
            layoutPosition.Tag = "Location";
            layoutPosition.ValueMember = "Value";
            // 
            // layoutPositionLabel
            // 
            layoutPositionLabel.Location = new System.Drawing.Point(20, 31);
            layoutPositionLabel.Name = "layoutPositionLabel";
            layoutPositionLabel.Size = new System.Drawing.Size(92, 16);
            layoutPositionLabel.TabIndex = 2;
            layoutPositionLabel.Text = "&Position:";
            // 
            // layoutBehaviourHeader
            // 
            layoutBehaviourHeader.Location = new System.Drawing.Point(4, 270);
            layoutBehaviourHeader.Name = "layoutBehaviourHeader";
            layoutBehaviourHeader.Size = new System.Drawing.Size(52, 16);
            layoutBehaviourHeader.TabIndex = 21;
            layoutBehaviourHeader.Text = "Behavior:";
            // 
            // layoutBehaviourSeparator
            // 
            layoutBehaviourSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            layoutBehaviourSeparator.Location = new System.Drawing.Point(60, 278);
            layoutBehaviourSeparator.Name = "layoutBehaviourSeparator";
            layoutBehaviourSeparator.Size = new System.Drawing.Size(320, 1);
            layoutBehaviourSeparator.TabIndex = 22;
            // 
            // layoutNonscrolling
            // 
            layoutNonscrolling.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Layout.Nonscrolling", true));
            layoutNonscrolling.Location = new System.Drawing.Point(20, 295);
            layoutNonscrolling.Name = "layoutNonscrolling";
            layoutNonscrolling.Size = new System.Drawing.Size(132, 16);
            layoutNonscrolling.TabIndex = 23;
            layoutNonscrolling.Text = "&Nonscrolling";
            // 
            // layoutLocationHeader
            // 
            layoutLocationHeader.Location = new System.Drawing.Point(4, 8);
            layoutLocationHeader.Name = "layoutLocationHeader";
            layoutLocationHeader.Size = new System.Drawing.Size(52, 16);
            layoutLocationHeader.TabIndex = 0;
            layoutLocationHeader.Text = "Location:";
            // 
            // layoutLocationSeparator
            // 
            layoutLocationSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            layoutLocationSeparator.Location = new System.Drawing.Point(60, 16);
            layoutLocationSeparator.Name = "layoutLocationSeparator";
            layoutLocationSeparator.Size = new System.Drawing.Size(320, 1);
            layoutLocationSeparator.TabIndex = 1;
            // 
            // layoutAppearance
            // 
            layoutAppearance.Location = new System.Drawing.Point(4, 59);
            layoutAppearance.Name = "layoutAppearance";
            layoutAppearance.Size = new System.Drawing.Size(68, 16);
            layoutAppearance.TabIndex = 4;
            layoutAppearance.Text = "Appearance:";
            // 
            // layoutAppearanceSeparator
            // 
            layoutAppearanceSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            layoutAppearanceSeparator.Location = new System.Drawing.Point(60, 67);
            layoutAppearanceSeparator.Name = "layoutAppearanceSeparator";
            layoutAppearanceSeparator.Size = new System.Drawing.Size(320, 1);
            layoutAppearanceSeparator.TabIndex = 5;
            // 
            // navigator
            // 
            navigator.Controls.Add(navigatorNameInherit);
            navigator.Controls.Add(navigatorStyleRolloverLabel);
            navigator.Controls.Add(navigatorName);
            navigator.Controls.Add(navigatorNameLabel);
            navigator.Controls.Add(navigatorStyle);
            navigator.Controls.Add(navigatorStyleLabel);
            navigator.Controls.Add(navigatorGeneralHeader);
            navigator.Controls.Add(navigatorGeneralSeparator);
            navigator.Controls.Add(navigatorPictureDisabledPreview);
            navigator.Controls.Add(navigatorPictureEnabledPreview);
            navigator.Controls.Add(navigatorStylePreviewBox);
            navigator.Controls.Add(navigatorStyleDisabled);
            navigator.Controls.Add(navigatorStyleRollover);
            navigator.Controls.Add(navigatorPictureDisabledBrowse);
            navigator.Controls.Add(navigatorPictureEnabledBrowse);
            navigator.Controls.Add(navigatorPictureDisabledLabel);
            navigator.Controls.Add(navigatorPictureDisabled);
            navigator.Controls.Add(navigatorPictureEnabledLabel);
            navigator.Controls.Add(navigatorPictureEnabled);
            navigator.Controls.Add(navigatorPictureHeader);
            navigator.Controls.Add(navigatorPictureSeparator);
            navigator.Controls.Add(navigatorStyleDisabledLabel);
            navigator.Controls.Add(navigatorStyleEnabledLabel);
            navigator.Controls.Add(navigatorStyleEnabled);
            navigator.Controls.Add(navigatorStyleSystem);
            navigator.Controls.Add(navigatorTextHeader);
            navigator.Controls.Add(navigatorTextSeparator);
            navigator.Location = new System.Drawing.Point(4, 25);
            navigator.Name = "navigator";
            navigator.Size = new System.Drawing.Size(392, 387);
            navigator.TabIndex = 6;
            navigator.Tag = "Command";
            navigator.Text = "Navigator";
            // 
            // navigatorNameInherit
            // 
            navigatorNameInherit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Command.InheritName", true));
            navigatorNameInherit.Location = new System.Drawing.Point(240, 54);
            navigatorNameInherit.Name = "navigatorNameInherit";
            navigatorNameInherit.Size = new System.Drawing.Size(140, 20);
            navigatorNameInherit.TabIndex = 6;
            navigatorNameInherit.Text = "&Inherit from project";
            // 
            // navigatorStyleRolloverLabel
            // 
            navigatorStyleRolloverLabel.AutoSize = true;
            navigatorStyleRolloverLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Rollover", true));
            navigatorStyleRolloverLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            navigatorStyleRolloverLabel.Location = new System.Drawing.Point(20, 188);
            navigatorStyleRolloverLabel.Name = "navigatorStyleRolloverLabel";
            navigatorStyleRolloverLabel.Size = new System.Drawing.Size(60, 13);
            navigatorStyleRolloverLabel.TabIndex = 14;
            navigatorStyleRolloverLabel.Text = "&Hover style";
            navigatorStyleRolloverLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // navigatorName
            // 
            navigatorName.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.Name", true));
            navigatorName.Location = new System.Drawing.Point(88, 52);
            navigatorName.Name = "navigatorName";
            navigatorName.Size = new System.Drawing.Size(148, 20);
            navigatorName.TabIndex = 5;
            // 
            // navigatorNameLabel
            // 
            navigatorNameLabel.Location = new System.Drawing.Point(20, 56);
            navigatorNameLabel.Name = "navigatorNameLabel";
            navigatorNameLabel.Size = new System.Drawing.Size(64, 16);
            navigatorNameLabel.TabIndex = 4;
            navigatorNameLabel.Text = "&Text:";
            // 
            // navigatorStyle
            // 
            navigatorStyle.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", properties, "Command.Style", true));
            navigatorStyle.DataSource = properties.CommandStyle;
            navigatorStyle.DisplayMember = "Name";
            navigatorStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            navigatorStyle.Location = new System.Drawing.Point(88, 28);
            navigatorStyle.Name = "navigatorStyle";
            navigatorStyle.Size = new System.Drawing.Size(148, 21);
            navigatorStyle.TabIndex = 3;
            navigatorStyle.ValueMember = "Value";
            // 
            // navigatorStyleLabel
            // 
            navigatorStyleLabel.Location = new System.Drawing.Point(20, 32);
            navigatorStyleLabel.Name = "navigatorStyleLabel";
            navigatorStyleLabel.Size = new System.Drawing.Size(64, 16);
            navigatorStyleLabel.TabIndex = 2;
            navigatorStyleLabel.Text = "Sty&le:";
            // 
            // navigatorGeneralHeader
            // 
            navigatorGeneralHeader.Location = new System.Drawing.Point(4, 8);
            navigatorGeneralHeader.Name = "navigatorGeneralHeader";
            navigatorGeneralHeader.Size = new System.Drawing.Size(52, 16);
            navigatorGeneralHeader.TabIndex = 0;
            navigatorGeneralHeader.Text = "General:";
            // 
            // navigatorGeneralSeparator
            // 
            navigatorGeneralSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            navigatorGeneralSeparator.Location = new System.Drawing.Point(60, 16);
            navigatorGeneralSeparator.Name = "navigatorGeneralSeparator";
            navigatorGeneralSeparator.Size = new System.Drawing.Size(320, 1);
            navigatorGeneralSeparator.TabIndex = 1;
            // 
            // navigatorPictureDisabledPreview
            // 
            navigatorPictureDisabledPreview.Location = new System.Drawing.Point(4, 288);
            navigatorPictureDisabledPreview.Name = "navigatorPictureDisabledPreview";
            navigatorPictureDisabledPreview.Size = new System.Drawing.Size(48, 48);
            navigatorPictureDisabledPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            navigatorPictureDisabledPreview.TabIndex = 51;
            navigatorPictureDisabledPreview.TabStop = false;
            // 
            // navigatorPictureEnabledPreview
            // 
            navigatorPictureEnabledPreview.Location = new System.Drawing.Point(4, 240);
            navigatorPictureEnabledPreview.Name = "navigatorPictureEnabledPreview";
            navigatorPictureEnabledPreview.Size = new System.Drawing.Size(48, 48);
            navigatorPictureEnabledPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            navigatorPictureEnabledPreview.TabIndex = 47;
            navigatorPictureEnabledPreview.TabStop = false;
            navigatorPictureEnabledPreview.Tag = "";
            // 
            // navigatorStylePreviewBox
            // 
            navigatorStylePreviewBox.Controls.Add(navigatorStylePreview);
            navigatorStylePreviewBox.Location = new System.Drawing.Point(192, 128);
            navigatorStylePreviewBox.Name = "navigatorStylePreviewBox";
            navigatorStylePreviewBox.Size = new System.Drawing.Size(188, 80);
            navigatorStylePreviewBox.TabIndex = 17;
            navigatorStylePreviewBox.TabStop = false;
            navigatorStylePreviewBox.Text = "Preview";
            // 
            // navigatorStylePreview
            // 
            navigatorStylePreview.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            navigatorStylePreview.ForeColor = System.Drawing.SystemColors.ControlText;
            navigatorStylePreview.Location = new System.Drawing.Point(6, 20);
            navigatorStylePreview.Name = "navigatorStylePreview";
            navigatorStylePreview.Size = new System.Drawing.Size(176, 56);
            navigatorStylePreview.TabIndex = 0;
            navigatorStylePreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // navigatorStyleDisabled
            // 
            navigatorStyleDisabled.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.UnvisitedColor", true));
            navigatorStyleDisabled.Image = ((System.Drawing.Image)(resources.GetObject("navigatorStyleDisabled.Image")));
            navigatorStyleDisabled.Location = new System.Drawing.Point(148, 160);
            navigatorStyleDisabled.Name = "navigatorStyleDisabled";
            navigatorStyleDisabled.Size = new System.Drawing.Size(28, 24);
            navigatorStyleDisabled.TabIndex = 13;
            // 
            // navigatorStyleRollover
            // 
            navigatorStyleRollover.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.RolloverColor", true));
            navigatorStyleRollover.Image = ((System.Drawing.Image)(resources.GetObject("navigatorStyleRollover.Image")));
            navigatorStyleRollover.Location = new System.Drawing.Point(148, 184);
            navigatorStyleRollover.Name = "navigatorStyleRollover";
            navigatorStyleRollover.Size = new System.Drawing.Size(28, 24);
            navigatorStyleRollover.TabIndex = 15;
            // 
            // navigatorPictureDisabledBrowse
            // 
            navigatorPictureDisabledBrowse.Image = ((System.Drawing.Image)(resources.GetObject("navigatorPictureDisabledBrowse.Image")));
            navigatorPictureDisabledBrowse.Location = new System.Drawing.Point(352, 304);
            navigatorPictureDisabledBrowse.Name = "navigatorPictureDisabledBrowse";
            navigatorPictureDisabledBrowse.Size = new System.Drawing.Size(28, 23);
            navigatorPictureDisabledBrowse.TabIndex = 25;
            // 
            // navigatorPictureEnabledBrowse
            // 
            navigatorPictureEnabledBrowse.Image = ((System.Drawing.Image)(resources.GetObject("navigatorPictureEnabledBrowse.Image")));
            navigatorPictureEnabledBrowse.Location = new System.Drawing.Point(352, 256);
            navigatorPictureEnabledBrowse.Name = "navigatorPictureEnabledBrowse";
            navigatorPictureEnabledBrowse.Size = new System.Drawing.Size(28, 23);
            navigatorPictureEnabledBrowse.TabIndex = 22;
            // 
            // navigatorPictureDisabledLabel
            // 
            navigatorPictureDisabledLabel.AutoSize = true;
            navigatorPictureDisabledLabel.Location = new System.Drawing.Point(56, 288);
            navigatorPictureDisabledLabel.Name = "navigatorPictureDisabledLabel";
            navigatorPictureDisabledLabel.Size = new System.Drawing.Size(86, 13);
            navigatorPictureDisabledLabel.TabIndex = 23;
            navigatorPictureDisabledLabel.Tag = "";
            navigatorPictureDisabledLabel.Text = "Di&sabled picture:";
            // 
            // navigatorPictureDisabled
            // 
            navigatorPictureDisabled.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.ClosePicture", true));
            navigatorPictureDisabled.Location = new System.Drawing.Point(56, 304);
            navigatorPictureDisabled.Name = "navigatorPictureDisabled";
            navigatorPictureDisabled.Size = new System.Drawing.Size(292, 20);
            navigatorPictureDisabled.TabIndex = 24;
            // 
            // navigatorPictureEnabledLabel
            // 
            navigatorPictureEnabledLabel.AutoSize = true;
            navigatorPictureEnabledLabel.Location = new System.Drawing.Point(56, 240);
            navigatorPictureEnabledLabel.Name = "navigatorPictureEnabledLabel";
            navigatorPictureEnabledLabel.Size = new System.Drawing.Size(84, 13);
            navigatorPictureEnabledLabel.TabIndex = 20;
            navigatorPictureEnabledLabel.Tag = "";
            navigatorPictureEnabledLabel.Text = "En&abled picture:";
            // 
            // navigatorPictureEnabled
            // 
            navigatorPictureEnabled.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.OpenPicture", true));
            navigatorPictureEnabled.Location = new System.Drawing.Point(56, 256);
            navigatorPictureEnabled.Name = "navigatorPictureEnabled";
            navigatorPictureEnabled.Size = new System.Drawing.Size(292, 20);
            navigatorPictureEnabled.TabIndex = 21;
            // 
            // navigatorPictureHeader
            // 
            navigatorPictureHeader.Location = new System.Drawing.Point(4, 216);
            navigatorPictureHeader.Name = "navigatorPictureHeader";
            navigatorPictureHeader.Size = new System.Drawing.Size(52, 16);
            navigatorPictureHeader.TabIndex = 18;
            navigatorPictureHeader.Text = "Pictures:";
            // 
            // navigatorPictureSeparator
            // 
            navigatorPictureSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            navigatorPictureSeparator.Location = new System.Drawing.Point(60, 224);
            navigatorPictureSeparator.Name = "navigatorPictureSeparator";
            navigatorPictureSeparator.Size = new System.Drawing.Size(320, 1);
            navigatorPictureSeparator.TabIndex = 19;
            // 
            // navigatorStyleDisabledLabel
            // 
            navigatorStyleDisabledLabel.AutoSize = true;
            navigatorStyleDisabledLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Unvisited", true));
            navigatorStyleDisabledLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            navigatorStyleDisabledLabel.Location = new System.Drawing.Point(20, 164);
            navigatorStyleDisabledLabel.Name = "navigatorStyleDisabledLabel";
            navigatorStyleDisabledLabel.Size = new System.Drawing.Size(72, 13);
            navigatorStyleDisabledLabel.TabIndex = 12;
            navigatorStyleDisabledLabel.Text = "&Disabled style";
            navigatorStyleDisabledLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // navigatorStyleEnabledLabel
            // 
            navigatorStyleEnabledLabel.AutoSize = true;
            navigatorStyleEnabledLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Visited", true));
            navigatorStyleEnabledLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            navigatorStyleEnabledLabel.Location = new System.Drawing.Point(20, 140);
            navigatorStyleEnabledLabel.Name = "navigatorStyleEnabledLabel";
            navigatorStyleEnabledLabel.Size = new System.Drawing.Size(70, 13);
            navigatorStyleEnabledLabel.TabIndex = 10;
            navigatorStyleEnabledLabel.Text = "&Enabled style";
            navigatorStyleEnabledLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // navigatorStyleEnabled
            // 
            navigatorStyleEnabled.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.VisitedColor", true));
            navigatorStyleEnabled.Image = ((System.Drawing.Image)(resources.GetObject("navigatorStyleEnabled.Image")));
            navigatorStyleEnabled.Location = new System.Drawing.Point(148, 136);
            navigatorStyleEnabled.Name = "navigatorStyleEnabled";
            navigatorStyleEnabled.Size = new System.Drawing.Size(28, 24);
            navigatorStyleEnabled.TabIndex = 11;
            // 
            // navigatorStyleSystem
            // 
            navigatorStyleSystem.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Command.UseSystem", true));
            navigatorStyleSystem.Location = new System.Drawing.Point(20, 112);
            navigatorStyleSystem.Name = "navigatorStyleSystem";
            navigatorStyleSystem.Size = new System.Drawing.Size(156, 20);
            navigatorStyleSystem.TabIndex = 9;
            navigatorStyleSystem.Text = "De&fault style";
            // 
            // navigatorTextHeader
            // 
            navigatorTextHeader.Location = new System.Drawing.Point(4, 80);
            navigatorTextHeader.Name = "navigatorTextHeader";
            navigatorTextHeader.Size = new System.Drawing.Size(52, 16);
            navigatorTextHeader.TabIndex = 7;
            navigatorTextHeader.Text = "Text:";
            // 
            // navigatorTextSeparator
            // 
            navigatorTextSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            navigatorTextSeparator.Location = new System.Drawing.Point(60, 88);
            navigatorTextSeparator.Name = "navigatorTextSeparator";
            navigatorTextSeparator.Size = new System.Drawing.Size(320, 1);
            navigatorTextSeparator.TabIndex = 8;
            // 
            // topicTextLayout
            // 
            topicTextLayout.Controls.Add(ucTopicTextLayout1);
            topicTextLayout.Location = new System.Drawing.Point(4, 25);
            topicTextLayout.Name = "topicTextLayout";
            topicTextLayout.Size = new System.Drawing.Size(392, 387);
            topicTextLayout.TabIndex = 17;
            topicTextLayout.Tag = "TopicTextLayout";
            topicTextLayout.Text = "TopicTextLayout";
            // 
            // ucTopicTextLayout1
            // 
            ucTopicTextLayout1.Location = new System.Drawing.Point(8, 8);
            ucTopicTextLayout1.Name = "ucTopicTextLayout1";
            ucTopicTextLayout1.Size = new System.Drawing.Size(378, 256);
            ucTopicTextLayout1.TabIndex = 32;
            // 
            // topic
            // 
            topic.Controls.Add(topicStyleNormalLabel);
            topic.Controls.Add(topicStyleNormal);
            topic.Controls.Add(topicStyleRolloverLabel);
            topic.Controls.Add(topicPictureOpenedPreview);
            topic.Controls.Add(topicPictureNormalPreview);
            topic.Controls.Add(topicPictureClosedLabel);
            topic.Controls.Add(topicPictureClosedPreview);
            topic.Controls.Add(topicPictureClosed);
            topic.Controls.Add(topicPictureClosedBrowse);
            topic.Controls.Add(topicStylePreviewBox);
            topic.Controls.Add(topicStyleUnvisited);
            topic.Controls.Add(topicStyleRollover);
            topic.Controls.Add(topicPictureNormalBrowse);
            topic.Controls.Add(topicPictureOpenedBrowse);
            topic.Controls.Add(topicPictureNormalLabel);
            topic.Controls.Add(topicPictureNormal);
            topic.Controls.Add(topicPictureOpenedLabel);
            topic.Controls.Add(topicPictureOpened);
            topic.Controls.Add(topicPictureHeader);
            topic.Controls.Add(topicPictureSeparator);
            topic.Controls.Add(topicStyleUnvisitedLabel);
            topic.Controls.Add(topicStyleVisitedLabel);
            topic.Controls.Add(topicStyleVisited);
            topic.Controls.Add(topicStyleSystem);
            topic.Controls.Add(topicTextHeader);
            topic.Controls.Add(topicTextSeparator);
            topic.Location = new System.Drawing.Point(4, 25);
            topic.Name = "topic";
            topic.Size = new System.Drawing.Size(392, 387);
            topic.TabIndex = 7;
            topic.Tag = "Command";
            topic.Text = "Topic";
            // 
            // topicStyleNormalLabel
            // 
            topicStyleNormalLabel.AutoSize = true;
            topicStyleNormalLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Normal", true));
            topicStyleNormalLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            topicStyleNormalLabel.Location = new System.Drawing.Point(20, 63);
            topicStyleNormalLabel.Name = "topicStyleNormalLabel";
            topicStyleNormalLabel.Size = new System.Drawing.Size(94, 13);
            topicStyleNormalLabel.TabIndex = 3;
            topicStyleNormalLabel.Text = "&ContentsOnly style";
            topicStyleNormalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topicStyleNormal
            // 
            topicStyleNormal.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.NormalColor", true));
            topicStyleNormal.Image = ((System.Drawing.Image)(resources.GetObject("topicStyleNormal.Image")));
            topicStyleNormal.Location = new System.Drawing.Point(148, 57);
            topicStyleNormal.Name = "topicStyleNormal";
            topicStyleNormal.Size = new System.Drawing.Size(28, 24);
            topicStyleNormal.TabIndex = 4;
            // 
            // topicStyleRolloverLabel
            // 
            topicStyleRolloverLabel.AutoSize = true;
            topicStyleRolloverLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Rollover", true));
            topicStyleRolloverLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            topicStyleRolloverLabel.Location = new System.Drawing.Point(20, 135);
            topicStyleRolloverLabel.Name = "topicStyleRolloverLabel";
            topicStyleRolloverLabel.Size = new System.Drawing.Size(60, 13);
            topicStyleRolloverLabel.TabIndex = 9;
            topicStyleRolloverLabel.Text = "&Hover style";
            topicStyleRolloverLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topicPictureOpenedPreview
            // 
            topicPictureOpenedPreview.Location = new System.Drawing.Point(4, 229);
            topicPictureOpenedPreview.Name = "topicPictureOpenedPreview";
            topicPictureOpenedPreview.Size = new System.Drawing.Size(48, 48);
            topicPictureOpenedPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            topicPictureOpenedPreview.TabIndex = 20;
            topicPictureOpenedPreview.TabStop = false;
            // 
            // topicPictureNormalPreview
            // 
            topicPictureNormalPreview.Location = new System.Drawing.Point(4, 277);
            topicPictureNormalPreview.Name = "topicPictureNormalPreview";
            topicPictureNormalPreview.Size = new System.Drawing.Size(48, 48);
            topicPictureNormalPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            topicPictureNormalPreview.TabIndex = 24;
            topicPictureNormalPreview.TabStop = false;
            // 
            // topicPictureClosedLabel
            // 
            topicPictureClosedLabel.AutoSize = true;
            topicPictureClosedLabel.Location = new System.Drawing.Point(56, 185);
            topicPictureClosedLabel.Name = "topicPictureClosedLabel";
            topicPictureClosedLabel.Size = new System.Drawing.Size(104, 13);
            topicPictureClosedLabel.TabIndex = 15;
            topicPictureClosedLabel.Tag = "";
            topicPictureClosedLabel.Text = "C&losed book picture:";
            // 
            // topicPictureClosedPreview
            // 
            topicPictureClosedPreview.Location = new System.Drawing.Point(4, 181);
            topicPictureClosedPreview.Name = "topicPictureClosedPreview";
            topicPictureClosedPreview.Size = new System.Drawing.Size(48, 48);
            topicPictureClosedPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            topicPictureClosedPreview.TabIndex = 16;
            topicPictureClosedPreview.TabStop = false;
            // 
            // topicPictureClosed
            // 
            topicPictureClosed.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.ClosePicture", true));
            topicPictureClosed.Location = new System.Drawing.Point(56, 201);
            topicPictureClosed.Name = "topicPictureClosed";
            topicPictureClosed.Size = new System.Drawing.Size(292, 20);
            topicPictureClosed.TabIndex = 16;
            // 
            // topicPictureClosedBrowse
            // 
            topicPictureClosedBrowse.Image = ((System.Drawing.Image)(resources.GetObject("topicPictureClosedBrowse.Image")));
            topicPictureClosedBrowse.Location = new System.Drawing.Point(352, 201);
            topicPictureClosedBrowse.Name = "topicPictureClosedBrowse";
            topicPictureClosedBrowse.Size = new System.Drawing.Size(28, 23);
            topicPictureClosedBrowse.TabIndex = 17;
            // 
            // topicStylePreviewBox
            // 
            topicStylePreviewBox.Controls.Add(topicStylePreview);
            topicStylePreviewBox.Location = new System.Drawing.Point(192, 77);
            topicStylePreviewBox.Name = "topicStylePreviewBox";
            topicStylePreviewBox.Size = new System.Drawing.Size(188, 80);
            topicStylePreviewBox.TabIndex = 12;
            topicStylePreviewBox.TabStop = false;
            topicStylePreviewBox.Text = "Preview";
            // 
            // topicStylePreview
            // 
            topicStylePreview.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            topicStylePreview.ForeColor = System.Drawing.SystemColors.ControlText;
            topicStylePreview.Location = new System.Drawing.Point(6, 20);
            topicStylePreview.Name = "topicStylePreview";
            topicStylePreview.Size = new System.Drawing.Size(176, 56);
            topicStylePreview.TabIndex = 0;
            topicStylePreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // topicStyleUnvisited
            // 
            topicStyleUnvisited.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.UnvisitedColor", true));
            topicStyleUnvisited.Image = ((System.Drawing.Image)(resources.GetObject("topicStyleUnvisited.Image")));
            topicStyleUnvisited.Location = new System.Drawing.Point(148, 105);
            topicStyleUnvisited.Name = "topicStyleUnvisited";
            topicStyleUnvisited.Size = new System.Drawing.Size(28, 24);
            topicStyleUnvisited.TabIndex = 8;
            // 
            // topicStyleRollover
            // 
            topicStyleRollover.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.RolloverColor", true));
            topicStyleRollover.Image = ((System.Drawing.Image)(resources.GetObject("topicStyleRollover.Image")));
            topicStyleRollover.Location = new System.Drawing.Point(148, 129);
            topicStyleRollover.Name = "topicStyleRollover";
            topicStyleRollover.Size = new System.Drawing.Size(28, 24);
            topicStyleRollover.TabIndex = 10;
            // 
            // topicPictureNormalBrowse
            // 
            topicPictureNormalBrowse.Image = ((System.Drawing.Image)(resources.GetObject("topicPictureNormalBrowse.Image")));
            topicPictureNormalBrowse.Location = new System.Drawing.Point(352, 297);
            topicPictureNormalBrowse.Name = "topicPictureNormalBrowse";
            topicPictureNormalBrowse.Size = new System.Drawing.Size(28, 23);
            topicPictureNormalBrowse.TabIndex = 23;
            // 
            // topicPictureOpenedBrowse
            // 
            topicPictureOpenedBrowse.Image = ((System.Drawing.Image)(resources.GetObject("topicPictureOpenedBrowse.Image")));
            topicPictureOpenedBrowse.Location = new System.Drawing.Point(352, 249);
            topicPictureOpenedBrowse.Name = "topicPictureOpenedBrowse";
            topicPictureOpenedBrowse.Size = new System.Drawing.Size(28, 23);
            topicPictureOpenedBrowse.TabIndex = 20;
            // 
            // topicPictureNormalLabel
            // 
            topicPictureNormalLabel.AutoSize = true;
            topicPictureNormalLabel.Location = new System.Drawing.Point(56, 281);
            topicPictureNormalLabel.Name = "topicPictureNormalLabel";
            topicPictureNormalLabel.Size = new System.Drawing.Size(72, 13);
            topicPictureNormalLabel.TabIndex = 21;
            topicPictureNormalLabel.Tag = "";
            topicPictureNormalLabel.Text = "&Topic picture:";
            // 
            // topicPictureNormal
            // 
            topicPictureNormal.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.NormalPicture", true));
            topicPictureNormal.Location = new System.Drawing.Point(56, 297);
            topicPictureNormal.Name = "topicPictureNormal";
            topicPictureNormal.Size = new System.Drawing.Size(292, 20);
            topicPictureNormal.TabIndex = 22;
            // 
            // topicPictureOpenedLabel
            // 
            topicPictureOpenedLabel.AutoSize = true;
            topicPictureOpenedLabel.Location = new System.Drawing.Point(56, 233);
            topicPictureOpenedLabel.Name = "topicPictureOpenedLabel";
            topicPictureOpenedLabel.Size = new System.Drawing.Size(98, 13);
            topicPictureOpenedLabel.TabIndex = 18;
            topicPictureOpenedLabel.Tag = "";
            topicPictureOpenedLabel.Text = "&Open book picture:";
            // 
            // topicPictureOpened
            // 
            topicPictureOpened.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.OpenPicture", true));
            topicPictureOpened.Location = new System.Drawing.Point(56, 249);
            topicPictureOpened.Name = "topicPictureOpened";
            topicPictureOpened.Size = new System.Drawing.Size(292, 20);
            topicPictureOpened.TabIndex = 19;
            // 
            // topicPictureHeader
            // 
            topicPictureHeader.Location = new System.Drawing.Point(4, 161);
            topicPictureHeader.Name = "topicPictureHeader";
            topicPictureHeader.Size = new System.Drawing.Size(52, 16);
            topicPictureHeader.TabIndex = 13;
            topicPictureHeader.Text = "Pictures:";
            // 
            // topicPictureSeparator
            // 
            topicPictureSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            topicPictureSeparator.Location = new System.Drawing.Point(60, 169);
            topicPictureSeparator.Name = "topicPictureSeparator";
            topicPictureSeparator.Size = new System.Drawing.Size(320, 1);
            topicPictureSeparator.TabIndex = 14;
            // 
            // topicStyleUnvisitedLabel
            // 
            topicStyleUnvisitedLabel.AutoSize = true;
            topicStyleUnvisitedLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Unvisited", true));
            topicStyleUnvisitedLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            topicStyleUnvisitedLabel.Location = new System.Drawing.Point(20, 111);
            topicStyleUnvisitedLabel.Name = "topicStyleUnvisitedLabel";
            topicStyleUnvisitedLabel.Size = new System.Drawing.Size(64, 13);
            topicStyleUnvisitedLabel.TabIndex = 7;
            topicStyleUnvisitedLabel.Text = "&Normal style";
            topicStyleUnvisitedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topicStyleVisitedLabel
            // 
            topicStyleVisitedLabel.AutoSize = true;
            topicStyleVisitedLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Visited", true));
            topicStyleVisitedLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            topicStyleVisitedLabel.Location = new System.Drawing.Point(20, 87);
            topicStyleVisitedLabel.Name = "topicStyleVisitedLabel";
            topicStyleVisitedLabel.Size = new System.Drawing.Size(73, 13);
            topicStyleVisitedLabel.TabIndex = 5;
            topicStyleVisitedLabel.Text = "&Selected style";
            topicStyleVisitedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topicStyleVisited
            // 
            topicStyleVisited.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.VisitedColor", true));
            topicStyleVisited.Image = ((System.Drawing.Image)(resources.GetObject("topicStyleVisited.Image")));
            topicStyleVisited.Location = new System.Drawing.Point(148, 81);
            topicStyleVisited.Name = "topicStyleVisited";
            topicStyleVisited.Size = new System.Drawing.Size(28, 24);
            topicStyleVisited.TabIndex = 6;
            // 
            // topicStyleSystem
            // 
            topicStyleSystem.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Command.UseSystem", true));
            topicStyleSystem.Location = new System.Drawing.Point(20, 33);
            topicStyleSystem.Name = "topicStyleSystem";
            topicStyleSystem.Size = new System.Drawing.Size(156, 20);
            topicStyleSystem.TabIndex = 2;
            topicStyleSystem.Text = "De&fault style";
            // 
            // topicTextHeader
            // 
            topicTextHeader.Location = new System.Drawing.Point(4, 8);
            topicTextHeader.Name = "topicTextHeader";
            topicTextHeader.Size = new System.Drawing.Size(52, 16);
            topicTextHeader.TabIndex = 0;
            topicTextHeader.Text = "Text:";
            // 
            // topicTextSeparator
            // 
            topicTextSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            topicTextSeparator.Location = new System.Drawing.Point(60, 16);
            topicTextSeparator.Name = "topicTextSeparator";
            topicTextSeparator.Size = new System.Drawing.Size(320, 1);
            topicTextSeparator.TabIndex = 1;
            // 
            // syncToc
            // 
            syncToc.Controls.Add(syncTocNameInherit);
            syncToc.Controls.Add(syncTocStyleRolloverLabel);
            syncToc.Controls.Add(syncTocName);
            syncToc.Controls.Add(syncTocNameLabel);
            syncToc.Controls.Add(syncTocStyle);
            syncToc.Controls.Add(syncTocStyleLabel);
            syncToc.Controls.Add(syncTocGeneralHeader);
            syncToc.Controls.Add(syncTocGeneralSeparator);
            syncToc.Controls.Add(syncTocPictureUnselectedPreview);
            syncToc.Controls.Add(syncTocPictureSelectedPreview);
            syncToc.Controls.Add(syncTocStylePreviewBox);
            syncToc.Controls.Add(syncTocStyleUnselected);
            syncToc.Controls.Add(syncTocStyleRollover);
            syncToc.Controls.Add(syncTocPictureUnselectedBrowse);
            syncToc.Controls.Add(syncTocPictureSelectedBrowse);
            syncToc.Controls.Add(syncTocPictureUnselectedLabel);
            syncToc.Controls.Add(syncTocPictureUnselected);
            syncToc.Controls.Add(syncTocPictureSelectedLabel);
            syncToc.Controls.Add(syncTocPictureSelected);
            syncToc.Controls.Add(syncTocPictureHeader);
            syncToc.Controls.Add(label12);
            syncToc.Controls.Add(syncTocStyleUnselectedLabel);
            syncToc.Controls.Add(syncTocStyleSelectedLabel);
            syncToc.Controls.Add(syncTocStyleSelected);
            syncToc.Controls.Add(syncTocStyleSystem);
            syncToc.Controls.Add(syncTocTextHeader);
            syncToc.Controls.Add(syncTocTextSeparator);
            syncToc.Location = new System.Drawing.Point(4, 25);
            syncToc.Name = "syncToc";
            syncToc.Size = new System.Drawing.Size(392, 387);
            syncToc.TabIndex = 12;
            syncToc.Tag = "Command";
            syncToc.Text = "syncToc";
            // 
            // syncTocNameInherit
            // 
            syncTocNameInherit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Command.InheritName", true));
            syncTocNameInherit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocNameInherit.Location = new System.Drawing.Point(240, 54);
            syncTocNameInherit.Name = "syncTocNameInherit";
            syncTocNameInherit.Size = new System.Drawing.Size(140, 20);
            syncTocNameInherit.TabIndex = 32;
            syncTocNameInherit.Text = "&Inherit from project";
            // 
            // syncTocStyleRolloverLabel
            // 
            syncTocStyleRolloverLabel.AutoSize = true;
            syncTocStyleRolloverLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Rollover", true));
            syncTocStyleRolloverLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocStyleRolloverLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            syncTocStyleRolloverLabel.Location = new System.Drawing.Point(20, 188);
            syncTocStyleRolloverLabel.Name = "syncTocStyleRolloverLabel";
            syncTocStyleRolloverLabel.Size = new System.Drawing.Size(60, 13);
            syncTocStyleRolloverLabel.TabIndex = 40;
            syncTocStyleRolloverLabel.Text = "&Hover style";
            syncTocStyleRolloverLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // syncTocName
            // 
            syncTocName.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.Name", true));
            syncTocName.Location = new System.Drawing.Point(88, 52);
            syncTocName.Name = "syncTocName";
            syncTocName.Size = new System.Drawing.Size(148, 20);
            syncTocName.TabIndex = 31;
            // 
            // syncTocNameLabel
            // 
            syncTocNameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocNameLabel.Location = new System.Drawing.Point(20, 56);
            syncTocNameLabel.Name = "syncTocNameLabel";
            syncTocNameLabel.Size = new System.Drawing.Size(64, 16);
            syncTocNameLabel.TabIndex = 30;
            syncTocNameLabel.Text = "&Text:";
            // 
            // syncTocStyle
            // 
            syncTocStyle.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", properties, "Command.Style", true));
            syncTocStyle.DataSource = properties.CommandStyle;
            syncTocStyle.DisplayMember = "Name";
            syncTocStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            syncTocStyle.Location = new System.Drawing.Point(88, 28);
            syncTocStyle.Name = "syncTocStyle";
            syncTocStyle.Size = new System.Drawing.Size(148, 21);
            syncTocStyle.TabIndex = 29;
            syncTocStyle.ValueMember = "Value";
            // 
            // syncTocStyleLabel
            // 
            syncTocStyleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocStyleLabel.Location = new System.Drawing.Point(20, 32);
            syncTocStyleLabel.Name = "syncTocStyleLabel";
            syncTocStyleLabel.Size = new System.Drawing.Size(64, 16);
            syncTocStyleLabel.TabIndex = 28;
            syncTocStyleLabel.Text = "Sty&le:";
            // 
            // syncTocGeneralHeader
            // 
            syncTocGeneralHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocGeneralHeader.Location = new System.Drawing.Point(4, 8);
            syncTocGeneralHeader.Name = "syncTocGeneralHeader";
            syncTocGeneralHeader.Size = new System.Drawing.Size(52, 16);
            syncTocGeneralHeader.TabIndex = 26;
            syncTocGeneralHeader.Text = "General:";
            // 
            // syncTocGeneralSeparator
            // 
            syncTocGeneralSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            syncTocGeneralSeparator.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocGeneralSeparator.Location = new System.Drawing.Point(60, 16);
            syncTocGeneralSeparator.Name = "syncTocGeneralSeparator";
            syncTocGeneralSeparator.Size = new System.Drawing.Size(320, 1);
            syncTocGeneralSeparator.TabIndex = 27;
            // 
            // syncTocPictureUnselectedPreview
            // 
            syncTocPictureUnselectedPreview.Location = new System.Drawing.Point(4, 288);
            syncTocPictureUnselectedPreview.Name = "syncTocPictureUnselectedPreview";
            syncTocPictureUnselectedPreview.Size = new System.Drawing.Size(48, 48);
            syncTocPictureUnselectedPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            syncTocPictureUnselectedPreview.TabIndex = 50;
            syncTocPictureUnselectedPreview.TabStop = false;
            // 
            // syncTocPictureSelectedPreview
            // 
            syncTocPictureSelectedPreview.Location = new System.Drawing.Point(4, 240);
            syncTocPictureSelectedPreview.Name = "syncTocPictureSelectedPreview";
            syncTocPictureSelectedPreview.Size = new System.Drawing.Size(48, 48);
            syncTocPictureSelectedPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            syncTocPictureSelectedPreview.TabIndex = 45;
            syncTocPictureSelectedPreview.TabStop = false;
            // 
            // syncTocStylePreviewBox
            // 
            syncTocStylePreviewBox.Controls.Add(syncTocStylePreview);
            syncTocStylePreviewBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocStylePreviewBox.Location = new System.Drawing.Point(192, 128);
            syncTocStylePreviewBox.Name = "syncTocStylePreviewBox";
            syncTocStylePreviewBox.Size = new System.Drawing.Size(188, 80);
            syncTocStylePreviewBox.TabIndex = 42;
            syncTocStylePreviewBox.TabStop = false;
            syncTocStylePreviewBox.Text = "Preview";
            // 
            // syncTocStylePreview
            // 
            syncTocStylePreview.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            syncTocStylePreview.ForeColor = System.Drawing.SystemColors.ControlText;
            syncTocStylePreview.Location = new System.Drawing.Point(6, 20);
            syncTocStylePreview.Name = "syncTocStylePreview";
            syncTocStylePreview.Size = new System.Drawing.Size(176, 56);
            syncTocStylePreview.TabIndex = 0;
            syncTocStylePreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // syncTocStyleUnselected
            // 
            syncTocStyleUnselected.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.UnvisitedColor", true));
            syncTocStyleUnselected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocStyleUnselected.Image = ((System.Drawing.Image)(resources.GetObject("syncTocStyleUnselected.Image")));
            syncTocStyleUnselected.Location = new System.Drawing.Point(148, 160);
            syncTocStyleUnselected.Name = "syncTocStyleUnselected";
            syncTocStyleUnselected.Size = new System.Drawing.Size(28, 24);
            syncTocStyleUnselected.TabIndex = 39;
            // 
            // syncTocStyleRollover
            // 
            syncTocStyleRollover.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.RolloverColor", true));
            syncTocStyleRollover.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocStyleRollover.Image = ((System.Drawing.Image)(resources.GetObject("syncTocStyleRollover.Image")));
            syncTocStyleRollover.Location = new System.Drawing.Point(148, 184);
            syncTocStyleRollover.Name = "syncTocStyleRollover";
            syncTocStyleRollover.Size = new System.Drawing.Size(28, 24);
            syncTocStyleRollover.TabIndex = 41;
            // 
            // syncTocPictureUnselectedBrowse
            // 
            syncTocPictureUnselectedBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocPictureUnselectedBrowse.Image = ((System.Drawing.Image)(resources.GetObject("syncTocPictureUnselectedBrowse.Image")));
            syncTocPictureUnselectedBrowse.Location = new System.Drawing.Point(352, 304);
            syncTocPictureUnselectedBrowse.Name = "syncTocPictureUnselectedBrowse";
            syncTocPictureUnselectedBrowse.Size = new System.Drawing.Size(28, 23);
            syncTocPictureUnselectedBrowse.TabIndex = 52;
            // 
            // syncTocPictureSelectedBrowse
            // 
            syncTocPictureSelectedBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocPictureSelectedBrowse.Image = ((System.Drawing.Image)(resources.GetObject("syncTocPictureSelectedBrowse.Image")));
            syncTocPictureSelectedBrowse.Location = new System.Drawing.Point(352, 256);
            syncTocPictureSelectedBrowse.Name = "syncTocPictureSelectedBrowse";
            syncTocPictureSelectedBrowse.Size = new System.Drawing.Size(28, 23);
            syncTocPictureSelectedBrowse.TabIndex = 48;
            // 
            // syncTocPictureUnselectedLabel
            // 
            syncTocPictureUnselectedLabel.AutoSize = true;
            syncTocPictureUnselectedLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocPictureUnselectedLabel.Location = new System.Drawing.Point(56, 288);
            syncTocPictureUnselectedLabel.Name = "syncTocPictureUnselectedLabel";
            syncTocPictureUnselectedLabel.Size = new System.Drawing.Size(99, 13);
            syncTocPictureUnselectedLabel.TabIndex = 49;
            syncTocPictureUnselectedLabel.Tag = "";
            syncTocPictureUnselectedLabel.Text = "U&nselected picture:";
            // 
            // syncTocPictureUnselected
            // 
            syncTocPictureUnselected.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.ClosePicture", true));
            syncTocPictureUnselected.Location = new System.Drawing.Point(56, 304);
            syncTocPictureUnselected.Name = "syncTocPictureUnselected";
            syncTocPictureUnselected.Size = new System.Drawing.Size(292, 20);
            syncTocPictureUnselected.TabIndex = 51;
            // 
            // syncTocPictureSelectedLabel
            // 
            syncTocPictureSelectedLabel.AutoSize = true;
            syncTocPictureSelectedLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocPictureSelectedLabel.Location = new System.Drawing.Point(56, 240);
            syncTocPictureSelectedLabel.Name = "syncTocPictureSelectedLabel";
            syncTocPictureSelectedLabel.Size = new System.Drawing.Size(87, 13);
            syncTocPictureSelectedLabel.TabIndex = 46;
            syncTocPictureSelectedLabel.Tag = "";
            syncTocPictureSelectedLabel.Text = "S&elected picture:";
            // 
            // syncTocPictureSelected
            // 
            syncTocPictureSelected.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.OpenPicture", true));
            syncTocPictureSelected.Location = new System.Drawing.Point(56, 256);
            syncTocPictureSelected.Name = "syncTocPictureSelected";
            syncTocPictureSelected.Size = new System.Drawing.Size(292, 20);
            syncTocPictureSelected.TabIndex = 47;
            // 
            // syncTocPictureHeader
            // 
            syncTocPictureHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocPictureHeader.Location = new System.Drawing.Point(4, 216);
            syncTocPictureHeader.Name = "syncTocPictureHeader";
            syncTocPictureHeader.Size = new System.Drawing.Size(52, 16);
            syncTocPictureHeader.TabIndex = 43;
            syncTocPictureHeader.Text = "Pictures:";
            // 
            // label12
            // 
            label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            label12.Location = new System.Drawing.Point(60, 224);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(320, 1);
            label12.TabIndex = 44;
            // 
            // syncTocStyleUnselectedLabel
            // 
            syncTocStyleUnselectedLabel.AutoSize = true;
            syncTocStyleUnselectedLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Unvisited", true));
            syncTocStyleUnselectedLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocStyleUnselectedLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            syncTocStyleUnselectedLabel.Location = new System.Drawing.Point(20, 164);
            syncTocStyleUnselectedLabel.Name = "syncTocStyleUnselectedLabel";
            syncTocStyleUnselectedLabel.Size = new System.Drawing.Size(85, 13);
            syncTocStyleUnselectedLabel.TabIndex = 38;
            syncTocStyleUnselectedLabel.Text = "&Unselected style";
            syncTocStyleUnselectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // syncTocStyleSelectedLabel
            // 
            syncTocStyleSelectedLabel.AutoSize = true;
            syncTocStyleSelectedLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Visited", true));
            syncTocStyleSelectedLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocStyleSelectedLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            syncTocStyleSelectedLabel.Location = new System.Drawing.Point(20, 140);
            syncTocStyleSelectedLabel.Name = "syncTocStyleSelectedLabel";
            syncTocStyleSelectedLabel.Size = new System.Drawing.Size(73, 13);
            syncTocStyleSelectedLabel.TabIndex = 36;
            syncTocStyleSelectedLabel.Text = "&Selected style";
            syncTocStyleSelectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // syncTocStyleSelected
            // 
            syncTocStyleSelected.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.VisitedColor", true));
            syncTocStyleSelected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocStyleSelected.Image = ((System.Drawing.Image)(resources.GetObject("syncTocStyleSelected.Image")));
            syncTocStyleSelected.Location = new System.Drawing.Point(148, 136);
            syncTocStyleSelected.Name = "syncTocStyleSelected";
            syncTocStyleSelected.Size = new System.Drawing.Size(28, 24);
            syncTocStyleSelected.TabIndex = 37;
            // 
            // syncTocStyleSystem
            // 
            syncTocStyleSystem.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Command.UseSystem", true));
            syncTocStyleSystem.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocStyleSystem.Location = new System.Drawing.Point(20, 112);
            syncTocStyleSystem.Name = "syncTocStyleSystem";
            syncTocStyleSystem.Size = new System.Drawing.Size(156, 20);
            syncTocStyleSystem.TabIndex = 35;
            syncTocStyleSystem.Text = "De&fault style";
            // 
            // syncTocTextHeader
            // 
            syncTocTextHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocTextHeader.Location = new System.Drawing.Point(4, 80);
            syncTocTextHeader.Name = "syncTocTextHeader";
            syncTocTextHeader.Size = new System.Drawing.Size(52, 16);
            syncTocTextHeader.TabIndex = 33;
            syncTocTextHeader.Text = "Text:";
            // 
            // syncTocTextSeparator
            // 
            syncTocTextSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            syncTocTextSeparator.FlatStyle = System.Windows.Forms.FlatStyle.System;
            syncTocTextSeparator.Location = new System.Drawing.Point(60, 88);
            syncTocTextSeparator.Name = "syncTocTextSeparator";
            syncTocTextSeparator.Size = new System.Drawing.Size(320, 1);
            syncTocTextSeparator.TabIndex = 34;
            // 
            // backnav
            // 
            backnav.Controls.Add(backnavUseBtnColor);
            backnav.Controls.Add(backnavBtnColor);
            backnav.Controls.Add(backnavPictureBrowse);
            backnav.Controls.Add(backnavPictureLabel);
            backnav.Controls.Add(backnavInherit);
            backnav.Controls.Add(backnavColorHeader);
            backnav.Controls.Add(backnavColorSeparator);
            backnav.Controls.Add(backnavUseColor);
            backnav.Controls.Add(backnavColor);
            backnav.Controls.Add(backnavPictureHeader);
            backnav.Controls.Add(backnavPictureSeparator);
            backnav.Controls.Add(backnavUsePicture);
            backnav.Controls.Add(backnavRepeatLabel);
            backnav.Controls.Add(backnavRepeat);
            backnav.Controls.Add(backnavPicturePreview);
            backnav.Controls.Add(backnavPicture);
            backnav.Location = new System.Drawing.Point(4, 25);
            backnav.Name = "backnav";
            backnav.Size = new System.Drawing.Size(392, 387);
            backnav.TabIndex = 10;
            backnav.Tag = "Background";
            backnav.Text = "Navigator Background";
            // 
            // backnavUseBtnColor
            // 
            backnavUseBtnColor.Checked = true;
            backnavUseBtnColor.CheckState = System.Windows.Forms.CheckState.Checked;
            backnavUseBtnColor.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Background.UseBtnColor", true));
            backnavUseBtnColor.Location = new System.Drawing.Point(20, 92);
            backnavUseBtnColor.Name = "backnavUseBtnColor";
            backnavUseBtnColor.Size = new System.Drawing.Size(132, 16);
            backnavUseBtnColor.TabIndex = 4;
            backnavUseBtnColor.Text = "Selected b&utton color";
            // 
            // backnavBtnColor
            // 
            backnavBtnColor.AddTransparent2List = true;
            backnavBtnColor.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Background.BtnColor", true));
            backnavBtnColor.Location = new System.Drawing.Point(204, 88);
            backnavBtnColor.Name = "backnavBtnColor";
            backnavBtnColor.Size = new System.Drawing.Size(176, 24);
            backnavBtnColor.TabIndex = 5;
            backnavBtnColor.Value = System.Drawing.SystemColors.Window;
            // 
            // backnavPictureBrowse
            // 
            backnavPictureBrowse.Image = ((System.Drawing.Image)(resources.GetObject("backnavPictureBrowse.Image")));
            backnavPictureBrowse.Location = new System.Drawing.Point(352, 176);
            backnavPictureBrowse.Name = "backnavPictureBrowse";
            backnavPictureBrowse.Size = new System.Drawing.Size(28, 23);
            backnavPictureBrowse.TabIndex = 12;
            // 
            // backnavPictureLabel
            // 
            backnavPictureLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            backnavPictureLabel.Location = new System.Drawing.Point(40, 208);
            backnavPictureLabel.Name = "backnavPictureLabel";
            backnavPictureLabel.Size = new System.Drawing.Size(280, 16);
            backnavPictureLabel.TabIndex = 13;
            backnavPictureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            backnavPictureLabel.UseMnemonic = false;
            // 
            // backnavInherit
            // 
            backnavInherit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Background.OnlyBody", true));
            backnavInherit.Location = new System.Drawing.Point(8, 8);
            backnavInherit.Name = "backnavInherit";
            backnavInherit.Size = new System.Drawing.Size(248, 16);
            backnavInherit.TabIndex = 0;
            backnavInherit.Text = "&Same as Topic Text";
            // 
            // backnavColorHeader
            // 
            backnavColorHeader.Location = new System.Drawing.Point(4, 40);
            backnavColorHeader.Name = "backnavColorHeader";
            backnavColorHeader.Size = new System.Drawing.Size(36, 16);
            backnavColorHeader.TabIndex = 0;
            backnavColorHeader.Text = "Color:";
            // 
            // backnavColorSeparator
            // 
            backnavColorSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            backnavColorSeparator.Location = new System.Drawing.Point(60, 48);
            backnavColorSeparator.Name = "backnavColorSeparator";
            backnavColorSeparator.Size = new System.Drawing.Size(320, 1);
            backnavColorSeparator.TabIndex = 1;
            // 
            // backnavUseColor
            // 
            backnavUseColor.Checked = true;
            backnavUseColor.CheckState = System.Windows.Forms.CheckState.Checked;
            backnavUseColor.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Background.UseColor", true));
            backnavUseColor.Location = new System.Drawing.Point(20, 64);
            backnavUseColor.Name = "backnavUseColor";
            backnavUseColor.Size = new System.Drawing.Size(128, 16);
            backnavUseColor.TabIndex = 2;
            backnavUseColor.Text = "Background &color";
            // 
            // backnavColor
            // 
            backnavColor.AddTransparent2List = true;
            backnavColor.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Background.Color", true));
            backnavColor.Location = new System.Drawing.Point(204, 60);
            backnavColor.Name = "backnavColor";
            backnavColor.Size = new System.Drawing.Size(176, 24);
            backnavColor.TabIndex = 3;
            backnavColor.Value = System.Drawing.SystemColors.Window;
            // 
            // backnavPictureHeader
            // 
            backnavPictureHeader.Location = new System.Drawing.Point(4, 120);
            backnavPictureHeader.Name = "backnavPictureHeader";
            backnavPictureHeader.Size = new System.Drawing.Size(48, 16);
            backnavPictureHeader.TabIndex = 6;
            backnavPictureHeader.Text = "Picture:";
            // 
            // backnavPictureSeparator
            // 
            backnavPictureSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            backnavPictureSeparator.Location = new System.Drawing.Point(60, 128);
            backnavPictureSeparator.Name = "backnavPictureSeparator";
            backnavPictureSeparator.Size = new System.Drawing.Size(320, 1);
            backnavPictureSeparator.TabIndex = 7;
            // 
            // backnavUsePicture
            // 
            backnavUsePicture.Checked = true;
            backnavUsePicture.CheckState = System.Windows.Forms.CheckState.Checked;
            backnavUsePicture.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Background.UsePicture", true));
            backnavUsePicture.Location = new System.Drawing.Point(20, 148);
            backnavUsePicture.Name = "backnavUsePicture";
            backnavUsePicture.Size = new System.Drawing.Size(128, 16);
            backnavUsePicture.TabIndex = 8;
            backnavUsePicture.Text = "Background &picture";
            // 
            // backnavRepeatLabel
            // 
            backnavRepeatLabel.AutoSize = true;
            backnavRepeatLabel.Location = new System.Drawing.Point(168, 148);
            backnavRepeatLabel.Name = "backnavRepeatLabel";
            backnavRepeatLabel.Size = new System.Drawing.Size(101, 13);
            backnavRepeatLabel.TabIndex = 9;
            backnavRepeatLabel.Text = "Background &repeat:";
            // 
            // backnavRepeat
            // 
            backnavRepeat.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", properties, "Background.Repeat", true));
            backnavRepeat.DataSource = properties.BackgroundRepeat;
            backnavRepeat.DisplayMember = "Name";
            backnavRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            backnavRepeat.Location = new System.Drawing.Point(272, 144);
            backnavRepeat.Name = "backnavRepeat";
            backnavRepeat.Size = new System.Drawing.Size(108, 21);
            backnavRepeat.TabIndex = 10;
            backnavRepeat.ValueMember = "Value";
            // 
            // backnavPicturePreview
            // 
            backnavPicturePreview.Location = new System.Drawing.Point(20, 232);
            backnavPicturePreview.Name = "backnavPicturePreview";
            backnavPicturePreview.Size = new System.Drawing.Size(360, 88);
            backnavPicturePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            backnavPicturePreview.TabIndex = 24;
            backnavPicturePreview.TabStop = false;
            // 
            // backnavPicture
            // 
            backnavPicture.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Background.Picture", true));
            backnavPicture.Location = new System.Drawing.Point(20, 176);
            backnavPicture.Name = "backnavPicture";
            backnavPicture.Size = new System.Drawing.Size(328, 20);
            backnavPicture.TabIndex = 11;
            // 
            // indexStrings
            // 
            indexStrings.Controls.Add(tbIndexCaption);
            indexStrings.Controls.Add(lblIndexCaption);
            indexStrings.Controls.Add(chbIndexStringsInherit);
            indexStrings.Controls.Add(label11);
            indexStrings.Controls.Add(label13);
            indexStrings.Controls.Add(label14);
            indexStrings.Controls.Add(label15);
            indexStrings.Location = new System.Drawing.Point(4, 25);
            indexStrings.Name = "indexStrings";
            indexStrings.Size = new System.Drawing.Size(392, 387);
            indexStrings.TabIndex = 16;
            indexStrings.Tag = "Strings";
            indexStrings.Text = "indexStrings";
            // 
            // tbIndexCaption
            // 
            tbIndexCaption.Location = new System.Drawing.Point(96, 104);
            tbIndexCaption.Name = "tbIndexCaption";
            tbIndexCaption.Size = new System.Drawing.Size(272, 20);
            tbIndexCaption.TabIndex = 24;
            tbIndexCaption.Tag = "";
            // 
            // lblIndexCaption
            // 
            lblIndexCaption.Location = new System.Drawing.Point(20, 107);
            lblIndexCaption.Name = "lblIndexCaption";
            lblIndexCaption.Size = new System.Drawing.Size(68, 23);
            lblIndexCaption.TabIndex = 23;
            lblIndexCaption.Tag = "Caption";
            lblIndexCaption.Text = "&Look For:";
            // 
            // chbIndexStringsInherit
            // 
            chbIndexStringsInherit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Strings.InheritName", true));
            chbIndexStringsInherit.Location = new System.Drawing.Point(20, 32);
            chbIndexStringsInherit.Name = "chbIndexStringsInherit";
            chbIndexStringsInherit.Size = new System.Drawing.Size(140, 20);
            chbIndexStringsInherit.TabIndex = 20;
            chbIndexStringsInherit.Text = "&Inherit from project";
            // 
            // label11
            // 
            label11.Location = new System.Drawing.Point(4, 8);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(52, 16);
            label11.TabIndex = 18;
            label11.Text = "General:";
            // 
            // label13
            // 
            label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label13.Location = new System.Drawing.Point(60, 16);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(320, 1);
            label13.TabIndex = 19;
            // 
            // label14
            // 
            label14.Location = new System.Drawing.Point(4, 72);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(52, 16);
            label14.TabIndex = 21;
            label14.Text = "Text:";
            // 
            // label15
            // 
            label15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label15.ImageList = images;
            label15.Location = new System.Drawing.Point(60, 80);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(320, 1);
            label15.TabIndex = 22;
            // 
            // images
            // 
            images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            images.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // customize
            // 
            customize.Controls.Add(label3);
            customize.Controls.Add(label2);
            customize.Controls.Add(btnCustClear);
            customize.Controls.Add(btnCustModify);
            customize.Controls.Add(lvCustScheme);
            customize.Controls.Add(lblCustomizationPageCaption);
            customize.Controls.Add(lblCustomUnitState);
            customize.Location = new System.Drawing.Point(4, 25);
            customize.Name = "customize";
            customize.Size = new System.Drawing.Size(392, 387);
            customize.TabIndex = 11;
            customize.Tag = "IncludeFile";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(8, 49);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(158, 13);
            label3.TabIndex = 5;
            label3.Text = "Include custom HTML or image:";
            // 
            // label2
            // 
            label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label2.Location = new System.Drawing.Point(0, 37);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(388, 1);
            label2.TabIndex = 4;
            // 
            // btnCustClear
            // 
            btnCustClear.Location = new System.Drawing.Point(301, 256);
            btnCustClear.Name = "btnCustClear";
            btnCustClear.Size = new System.Drawing.Size(75, 23);
            btnCustClear.TabIndex = 3;
            btnCustClear.Text = "&Clear";
            // 
            // btnCustModify
            // 
            btnCustModify.Location = new System.Drawing.Point(214, 256);
            btnCustModify.Name = "btnCustModify";
            btnCustModify.Size = new System.Drawing.Size(75, 23);
            btnCustModify.TabIndex = 2;
            btnCustModify.Text = "&Modify";
            // 
            // lvCustScheme
            // 
            lvCustScheme.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { lvColPosition, lvColFile });
            lvCustScheme.FullRowSelect = true;
            lvCustScheme.HideSelection = false;
            lvCustScheme.Location = new System.Drawing.Point(10, 72);
            lvCustScheme.MultiSelect = false;
            lvCustScheme.Name = "lvCustScheme";
            lvCustScheme.Size = new System.Drawing.Size(366, 176);
            lvCustScheme.TabIndex = 1;
            lvCustScheme.UseCompatibleStateImageBehavior = false;
            lvCustScheme.View = System.Windows.Forms.View.Details;
            // 
            // lvColPosition
            // 
            lvColPosition.Text = "Position";
            lvColPosition.Width = 136;
            // 
            // lvColFile
            // 
            lvColFile.Text = "File";
            lvColFile.Width = 226;
            // 
            // lblCustomizationPageCaption
            // 
            lblCustomizationPageCaption.AutoSize = true;
            lblCustomizationPageCaption.Location = new System.Drawing.Point(9, 13);
            lblCustomizationPageCaption.Name = "lblCustomizationPageCaption";
            lblCustomizationPageCaption.Size = new System.Drawing.Size(72, 13);
            lblCustomizationPageCaption.TabIndex = 0;
            lblCustomizationPageCaption.Text = "Customize {0}";
            lblCustomizationPageCaption.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblCustomUnitState
            // 
            lblCustomUnitState.FlatStyle = System.Windows.Forms.FlatStyle.System;
            lblCustomUnitState.ForeColor = System.Drawing.Color.Red;
            lblCustomUnitState.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            lblCustomUnitState.Location = new System.Drawing.Point(8, 288);
            lblCustomUnitState.Name = "lblCustomUnitState";
            lblCustomUnitState.Size = new System.Drawing.Size(376, 48);
            lblCustomUnitState.TabIndex = 7;
            lblCustomUnitState.Visible = false;
            // 
            // otherAccessibilityStrings
            // 
            otherAccessibilityStrings.Controls.Add(SearchResultListTextBox);
            otherAccessibilityStrings.Controls.Add(SearchResultListLabel);
            otherAccessibilityStrings.Controls.Add(SearchLookupPaneTextBox);
            otherAccessibilityStrings.Controls.Add(SearchLookupPaneLabel);
            otherAccessibilityStrings.Controls.Add(IndexResultListTextBox);
            otherAccessibilityStrings.Controls.Add(IndexResultListLabel);
            otherAccessibilityStrings.Controls.Add(IndexLookupPaneTextBox);
            otherAccessibilityStrings.Controls.Add(IndexLookupPaneLabel);
            otherAccessibilityStrings.Controls.Add(TopicTextTextBox);
            otherAccessibilityStrings.Controls.Add(TopicTextLabel);
            otherAccessibilityStrings.Controls.Add(NavigationPaneTextBox);
            otherAccessibilityStrings.Controls.Add(NavigationPaneLabel);
            otherAccessibilityStrings.Controls.Add(BottomTopicNavigationTextBox);
            otherAccessibilityStrings.Controls.Add(BottomTopicNavigationLabel);
            otherAccessibilityStrings.Controls.Add(TopTopicNavigationTextBox);
            otherAccessibilityStrings.Controls.Add(TopTopicNavigationLabel);
            otherAccessibilityStrings.Controls.Add(TopicNavigationTextBox);
            otherAccessibilityStrings.Controls.Add(TopicNavigationLabel);
            otherAccessibilityStrings.Controls.Add(FrameTitlesLabel);
            otherAccessibilityStrings.Controls.Add(FrameTitlesSeparator);
            otherAccessibilityStrings.Controls.Add(KeywordFoundManyTopicsTextbox);
            otherAccessibilityStrings.Controls.Add(KeywordFoundManyTopicsLabel);
            otherAccessibilityStrings.Controls.Add(IndexStringsLabel);
            otherAccessibilityStrings.Controls.Add(IndexityStringsSeparator);
            otherAccessibilityStrings.Location = new System.Drawing.Point(4, 25);
            otherAccessibilityStrings.Name = "otherAccessibilityStrings";
            otherAccessibilityStrings.Size = new System.Drawing.Size(392, 387);
            otherAccessibilityStrings.TabIndex = 22;
            otherAccessibilityStrings.Tag = "OtherAccessibilityStrings";
            otherAccessibilityStrings.Text = "otherAccessibilityStrings";
            // 
            // SearchResultListTextBox
            // 
            SearchResultListTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "OtherAccessibilityStrings.FrameSearchResultList", true));
            SearchResultListTextBox.Location = new System.Drawing.Point(152, 304);
            SearchResultListTextBox.Name = "SearchResultListTextBox";
            SearchResultListTextBox.Size = new System.Drawing.Size(208, 20);
            SearchResultListTextBox.TabIndex = 53;
            SearchResultListTextBox.Tag = "";
            // 
            // SearchResultListLabel
            // 
            SearchResultListLabel.AutoSize = true;
            SearchResultListLabel.Location = new System.Drawing.Point(24, 308);
            SearchResultListLabel.Name = "SearchResultListLabel";
            SearchResultListLabel.Size = new System.Drawing.Size(87, 13);
            SearchResultListLabel.TabIndex = 52;
            SearchResultListLabel.Text = "S&earch result list:";
            // 
            // SearchLookupPaneTextBox
            // 
            SearchLookupPaneTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "OtherAccessibilityStrings.FrameSearchLookupPane", true));
            SearchLookupPaneTextBox.Location = new System.Drawing.Point(152, 278);
            SearchLookupPaneTextBox.Name = "SearchLookupPaneTextBox";
            SearchLookupPaneTextBox.Size = new System.Drawing.Size(208, 20);
            SearchLookupPaneTextBox.TabIndex = 51;
            SearchLookupPaneTextBox.Tag = "";
            // 
            // SearchLookupPaneLabel
            // 
            SearchLookupPaneLabel.AutoSize = true;
            SearchLookupPaneLabel.Location = new System.Drawing.Point(24, 282);
            SearchLookupPaneLabel.Name = "SearchLookupPaneLabel";
            SearchLookupPaneLabel.Size = new System.Drawing.Size(106, 13);
            SearchLookupPaneLabel.TabIndex = 50;
            SearchLookupPaneLabel.Text = "&Search lookup pane:";
            // 
            // IndexResultListTextBox
            // 
            IndexResultListTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "OtherAccessibilityStrings.FrameIndexResultList", true));
            IndexResultListTextBox.Location = new System.Drawing.Point(152, 252);
            IndexResultListTextBox.Name = "IndexResultListTextBox";
            IndexResultListTextBox.Size = new System.Drawing.Size(208, 20);
            IndexResultListTextBox.TabIndex = 49;
            IndexResultListTextBox.Tag = "";
            // 
            // IndexResultListLabel
            // 
            IndexResultListLabel.AutoSize = true;
            IndexResultListLabel.Location = new System.Drawing.Point(24, 256);
            IndexResultListLabel.Name = "IndexResultListLabel";
            IndexResultListLabel.Size = new System.Drawing.Size(51, 13);
            IndexResultListLabel.TabIndex = 48;
            IndexResultListLabel.Text = "In&dex list:";
            // 
            // IndexLookupPaneTextBox
            // 
            IndexLookupPaneTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "OtherAccessibilityStrings.FrameIndexLookupPane", true));
            IndexLookupPaneTextBox.Location = new System.Drawing.Point(152, 226);
            IndexLookupPaneTextBox.Name = "IndexLookupPaneTextBox";
            IndexLookupPaneTextBox.Size = new System.Drawing.Size(208, 20);
            IndexLookupPaneTextBox.TabIndex = 47;
            IndexLookupPaneTextBox.Tag = "";
            // 
            // IndexLookupPaneLabel
            // 
            IndexLookupPaneLabel.AutoSize = true;
            IndexLookupPaneLabel.Location = new System.Drawing.Point(24, 230);
            IndexLookupPaneLabel.Name = "IndexLookupPaneLabel";
            IndexLookupPaneLabel.Size = new System.Drawing.Size(98, 13);
            IndexLookupPaneLabel.TabIndex = 46;
            IndexLookupPaneLabel.Text = "&Index lookup pane:";
            // 
            // TopicTextTextBox
            // 
            TopicTextTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "OtherAccessibilityStrings.FrameTopicText", true));
            TopicTextTextBox.Location = new System.Drawing.Point(152, 200);
            TopicTextTextBox.Name = "TopicTextTextBox";
            TopicTextTextBox.Size = new System.Drawing.Size(208, 20);
            TopicTextTextBox.TabIndex = 45;
            TopicTextTextBox.Tag = "";
            // 
            // TopicTextLabel
            // 
            TopicTextLabel.AutoSize = true;
            TopicTextLabel.Location = new System.Drawing.Point(24, 204);
            TopicTextLabel.Name = "TopicTextLabel";
            TopicTextLabel.Size = new System.Drawing.Size(57, 13);
            TopicTextLabel.TabIndex = 44;
            TopicTextLabel.Text = "Topic te&xt:";
            // 
            // NavigationPaneTextBox
            // 
            NavigationPaneTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "OtherAccessibilityStrings.FrameNavigationPanes", true));
            NavigationPaneTextBox.Location = new System.Drawing.Point(152, 174);
            NavigationPaneTextBox.Name = "NavigationPaneTextBox";
            NavigationPaneTextBox.Size = new System.Drawing.Size(208, 20);
            NavigationPaneTextBox.TabIndex = 43;
            NavigationPaneTextBox.Tag = "";
            // 
            // NavigationPaneLabel
            // 
            NavigationPaneLabel.AutoSize = true;
            NavigationPaneLabel.Location = new System.Drawing.Point(24, 178);
            NavigationPaneLabel.Name = "NavigationPaneLabel";
            NavigationPaneLabel.Size = new System.Drawing.Size(93, 13);
            NavigationPaneLabel.TabIndex = 42;
            NavigationPaneLabel.Text = "&Navigation panes:";
            // 
            // BottomTopicNavigationTextBox
            // 
            BottomTopicNavigationTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "OtherAccessibilityStrings.FrameBottomTopicNavigation", true));
            BottomTopicNavigationTextBox.Location = new System.Drawing.Point(152, 148);
            BottomTopicNavigationTextBox.Name = "BottomTopicNavigationTextBox";
            BottomTopicNavigationTextBox.Size = new System.Drawing.Size(208, 20);
            BottomTopicNavigationTextBox.TabIndex = 41;
            BottomTopicNavigationTextBox.Tag = "";
            // 
            // BottomTopicNavigationLabel
            // 
            BottomTopicNavigationLabel.AutoSize = true;
            BottomTopicNavigationLabel.Location = new System.Drawing.Point(24, 152);
            BottomTopicNavigationLabel.Name = "BottomTopicNavigationLabel";
            BottomTopicNavigationLabel.Size = new System.Drawing.Size(121, 13);
            BottomTopicNavigationLabel.TabIndex = 40;
            BottomTopicNavigationLabel.Text = "Bottom to&pic navigation:";
            // 
            // TopTopicNavigationTextBox
            // 
            TopTopicNavigationTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "OtherAccessibilityStrings.FrameTopTopicNavigation", true));
            TopTopicNavigationTextBox.Location = new System.Drawing.Point(152, 122);
            TopTopicNavigationTextBox.Name = "TopTopicNavigationTextBox";
            TopTopicNavigationTextBox.Size = new System.Drawing.Size(208, 20);
            TopTopicNavigationTextBox.TabIndex = 39;
            TopTopicNavigationTextBox.Tag = "";
            // 
            // TopTopicNavigationLabel
            // 
            TopTopicNavigationLabel.AutoSize = true;
            TopTopicNavigationLabel.Location = new System.Drawing.Point(24, 126);
            TopTopicNavigationLabel.Name = "TopTopicNavigationLabel";
            TopTopicNavigationLabel.Size = new System.Drawing.Size(107, 13);
            TopTopicNavigationLabel.TabIndex = 38;
            TopTopicNavigationLabel.Text = "T&op topic navigation:";
            // 
            // TopicNavigationTextBox
            // 
            TopicNavigationTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "OtherAccessibilityStrings.FrameTopicNavigation", true));
            TopicNavigationTextBox.Location = new System.Drawing.Point(152, 96);
            TopicNavigationTextBox.Name = "TopicNavigationTextBox";
            TopicNavigationTextBox.Size = new System.Drawing.Size(208, 20);
            TopicNavigationTextBox.TabIndex = 37;
            TopicNavigationTextBox.Tag = "";
            // 
            // TopicNavigationLabel
            // 
            TopicNavigationLabel.AutoSize = true;
            TopicNavigationLabel.Location = new System.Drawing.Point(24, 100);
            TopicNavigationLabel.Name = "TopicNavigationLabel";
            TopicNavigationLabel.Size = new System.Drawing.Size(89, 13);
            TopicNavigationLabel.TabIndex = 36;
            TopicNavigationLabel.Text = "&Topic navigation:";
            // 
            // FrameTitlesLabel
            // 
            FrameTitlesLabel.AutoSize = true;
            FrameTitlesLabel.Location = new System.Drawing.Point(4, 76);
            FrameTitlesLabel.Name = "FrameTitlesLabel";
            FrameTitlesLabel.Size = new System.Drawing.Size(63, 13);
            FrameTitlesLabel.TabIndex = 34;
            FrameTitlesLabel.Text = "Frame titles:";
            // 
            // FrameTitlesSeparator
            // 
            FrameTitlesSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            FrameTitlesSeparator.Location = new System.Drawing.Point(77, 83);
            FrameTitlesSeparator.Name = "FrameTitlesSeparator";
            FrameTitlesSeparator.Size = new System.Drawing.Size(296, 1);
            FrameTitlesSeparator.TabIndex = 35;
            // 
            // KeywordFoundManyTopicsTextbox
            // 
            KeywordFoundManyTopicsTextbox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "OtherAccessibilityStrings.StringFoundMany", true));
            KeywordFoundManyTopicsTextbox.Location = new System.Drawing.Point(24, 48);
            KeywordFoundManyTopicsTextbox.Name = "KeywordFoundManyTopicsTextbox";
            KeywordFoundManyTopicsTextbox.Size = new System.Drawing.Size(336, 20);
            KeywordFoundManyTopicsTextbox.TabIndex = 33;
            KeywordFoundManyTopicsTextbox.Tag = "";
            // 
            // KeywordFoundManyTopicsLabel
            // 
            KeywordFoundManyTopicsLabel.AutoSize = true;
            KeywordFoundManyTopicsLabel.Location = new System.Drawing.Point(24, 32);
            KeywordFoundManyTopicsLabel.Name = "KeywordFoundManyTopicsLabel";
            KeywordFoundManyTopicsLabel.Size = new System.Drawing.Size(201, 13);
            KeywordFoundManyTopicsLabel.TabIndex = 32;
            KeywordFoundManyTopicsLabel.Text = "Keyword/group link found &multiple topics:";
            // 
            // IndexStringsLabel
            // 
            IndexStringsLabel.AutoSize = true;
            IndexStringsLabel.Location = new System.Drawing.Point(4, 8);
            IndexStringsLabel.Name = "IndexStringsLabel";
            IndexStringsLabel.Size = new System.Drawing.Size(69, 13);
            IndexStringsLabel.TabIndex = 25;
            IndexStringsLabel.Text = "Index strings:";
            // 
            // IndexityStringsSeparator
            // 
            IndexityStringsSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            IndexityStringsSeparator.Location = new System.Drawing.Point(80, 16);
            IndexityStringsSeparator.Name = "IndexityStringsSeparator";
            IndexityStringsSeparator.Size = new System.Drawing.Size(296, 1);
            IndexityStringsSeparator.TabIndex = 26;
            // 
            // backtoolbar
            // 
            backtoolbar.Controls.Add(toolBarBackground);
            backtoolbar.Location = new System.Drawing.Point(4, 25);
            backtoolbar.Name = "backtoolbar";
            backtoolbar.Size = new System.Drawing.Size(392, 387);
            backtoolbar.TabIndex = 24;
            backtoolbar.Tag = "ToolBar";
            backtoolbar.Text = "BackgroundToolBar";
            // 
            // toolBarBackground
            // 
            toolBarBackground.Location = new System.Drawing.Point(0, 0);
            toolBarBackground.Name = "toolBarBackground";
            toolBarBackground.Size = new System.Drawing.Size(392, 344);
            toolBarBackground.TabIndex = 2;
            // 
            // configurator
            // 
            configurator.Controls.Add(toolbarConfiguration);
            configurator.Location = new System.Drawing.Point(4, 25);
            configurator.Name = "configurator";
            configurator.Size = new System.Drawing.Size(392, 387);
            configurator.TabIndex = 23;
            configurator.Tag = "ToolBar";
            configurator.Text = "configurator";
            // 
            // toolbarConfiguration
            // 
            toolbarConfiguration.Location = new System.Drawing.Point(0, 0);
            toolbarConfiguration.Name = "toolbarConfiguration";
            toolbarConfiguration.Padding = new System.Windows.Forms.Padding(4);
            toolbarConfiguration.Size = new System.Drawing.Size(384, 376);
            toolbarConfiguration.TabIndex = 0;
            // 
            // keyword
            // 
            keyword.Controls.Add(keywordStyleRolloverLabel);
            keyword.Controls.Add(keywordStylePreviewBox);
            keyword.Controls.Add(keywordStyleUnvisited);
            keyword.Controls.Add(keywordStyleRollover);
            keyword.Controls.Add(keywordStyleUnvisitedLabel);
            keyword.Controls.Add(keywordStyleVisitedLabel);
            keyword.Controls.Add(keywordStyleVisited);
            keyword.Controls.Add(keywordStyleSystem);
            keyword.Controls.Add(keywordTextHeader);
            keyword.Controls.Add(keywordTextSeparator);
            keyword.Location = new System.Drawing.Point(4, 25);
            keyword.Name = "keyword";
            keyword.Size = new System.Drawing.Size(392, 387);
            keyword.TabIndex = 8;
            keyword.Tag = "Command";
            keyword.Text = "Keyword";
            // 
            // keywordStyleRolloverLabel
            // 
            keywordStyleRolloverLabel.AutoSize = true;
            keywordStyleRolloverLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Rollover", true));
            keywordStyleRolloverLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            keywordStyleRolloverLabel.Location = new System.Drawing.Point(20, 115);
            keywordStyleRolloverLabel.Name = "keywordStyleRolloverLabel";
            keywordStyleRolloverLabel.Size = new System.Drawing.Size(60, 13);
            keywordStyleRolloverLabel.TabIndex = 7;
            keywordStyleRolloverLabel.Text = "&Hover style";
            keywordStyleRolloverLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // keywordStylePreviewBox
            // 
            keywordStylePreviewBox.Controls.Add(keywordStylePreview);
            keywordStylePreviewBox.Location = new System.Drawing.Point(192, 56);
            keywordStylePreviewBox.Name = "keywordStylePreviewBox";
            keywordStylePreviewBox.Size = new System.Drawing.Size(188, 80);
            keywordStylePreviewBox.TabIndex = 10;
            keywordStylePreviewBox.TabStop = false;
            keywordStylePreviewBox.Text = "Preview";
            // 
            // keywordStylePreview
            // 
            keywordStylePreview.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            keywordStylePreview.ForeColor = System.Drawing.SystemColors.ControlText;
            keywordStylePreview.Location = new System.Drawing.Point(6, 20);
            keywordStylePreview.Name = "keywordStylePreview";
            keywordStylePreview.Size = new System.Drawing.Size(176, 56);
            keywordStylePreview.TabIndex = 0;
            keywordStylePreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // keywordStyleUnvisited
            // 
            keywordStyleUnvisited.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.UnvisitedColor", true));
            keywordStyleUnvisited.Image = ((System.Drawing.Image)(resources.GetObject("keywordStyleUnvisited.Image")));
            keywordStyleUnvisited.Location = new System.Drawing.Point(148, 84);
            keywordStyleUnvisited.Name = "keywordStyleUnvisited";
            keywordStyleUnvisited.Size = new System.Drawing.Size(28, 24);
            keywordStyleUnvisited.TabIndex = 6;
            // 
            // keywordStyleRollover
            // 
            keywordStyleRollover.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.RolloverColor", true));
            keywordStyleRollover.Image = ((System.Drawing.Image)(resources.GetObject("keywordStyleRollover.Image")));
            keywordStyleRollover.Location = new System.Drawing.Point(148, 108);
            keywordStyleRollover.Name = "keywordStyleRollover";
            keywordStyleRollover.Size = new System.Drawing.Size(28, 24);
            keywordStyleRollover.TabIndex = 8;
            // 
            // keywordStyleUnvisitedLabel
            // 
            keywordStyleUnvisitedLabel.AutoSize = true;
            keywordStyleUnvisitedLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Unvisited", true));
            keywordStyleUnvisitedLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            keywordStyleUnvisitedLabel.Location = new System.Drawing.Point(20, 91);
            keywordStyleUnvisitedLabel.Name = "keywordStyleUnvisitedLabel";
            keywordStyleUnvisitedLabel.Size = new System.Drawing.Size(64, 13);
            keywordStyleUnvisitedLabel.TabIndex = 5;
            keywordStyleUnvisitedLabel.Text = "&Normal style";
            keywordStyleUnvisitedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // keywordStyleVisitedLabel
            // 
            keywordStyleVisitedLabel.AutoSize = true;
            keywordStyleVisitedLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Visited", true));
            keywordStyleVisitedLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            keywordStyleVisitedLabel.Location = new System.Drawing.Point(20, 67);
            keywordStyleVisitedLabel.Name = "keywordStyleVisitedLabel";
            keywordStyleVisitedLabel.Size = new System.Drawing.Size(73, 13);
            keywordStyleVisitedLabel.TabIndex = 3;
            keywordStyleVisitedLabel.Text = "&Selected style";
            keywordStyleVisitedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // keywordStyleVisited
            // 
            keywordStyleVisited.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.VisitedColor", true));
            keywordStyleVisited.Image = ((System.Drawing.Image)(resources.GetObject("keywordStyleVisited.Image")));
            keywordStyleVisited.Location = new System.Drawing.Point(148, 60);
            keywordStyleVisited.Name = "keywordStyleVisited";
            keywordStyleVisited.Size = new System.Drawing.Size(28, 24);
            keywordStyleVisited.TabIndex = 4;
            // 
            // keywordStyleSystem
            // 
            keywordStyleSystem.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Command.UseSystem", true));
            keywordStyleSystem.Location = new System.Drawing.Point(20, 36);
            keywordStyleSystem.Name = "keywordStyleSystem";
            keywordStyleSystem.Size = new System.Drawing.Size(156, 20);
            keywordStyleSystem.TabIndex = 2;
            keywordStyleSystem.Text = "De&fault style";
            // 
            // keywordTextHeader
            // 
            keywordTextHeader.Location = new System.Drawing.Point(4, 8);
            keywordTextHeader.Name = "keywordTextHeader";
            keywordTextHeader.Size = new System.Drawing.Size(52, 16);
            keywordTextHeader.TabIndex = 0;
            keywordTextHeader.Text = "Text:";
            // 
            // keywordTextSeparator
            // 
            keywordTextSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            keywordTextSeparator.Location = new System.Drawing.Point(60, 16);
            keywordTextSeparator.Name = "keywordTextSeparator";
            keywordTextSeparator.Size = new System.Drawing.Size(320, 1);
            keywordTextSeparator.TabIndex = 1;
            // 
            // favoritesStrings
            // 
            favoritesStrings.Controls.Add(tbFavoritesDelete);
            favoritesStrings.Controls.Add(lblFavoritesDelete);
            favoritesStrings.Controls.Add(tbFavoritesCaption);
            favoritesStrings.Controls.Add(lblFavoritesCaption);
            favoritesStrings.Controls.Add(chbFavoritesStringsInherit);
            favoritesStrings.Controls.Add(label22);
            favoritesStrings.Controls.Add(label23);
            favoritesStrings.Controls.Add(label24);
            favoritesStrings.Controls.Add(label25);
            favoritesStrings.Location = new System.Drawing.Point(4, 25);
            favoritesStrings.Name = "favoritesStrings";
            favoritesStrings.Size = new System.Drawing.Size(392, 387);
            favoritesStrings.TabIndex = 26;
            favoritesStrings.Tag = "Strings";
            favoritesStrings.Text = "favoritesStrings";
            // 
            // tbFavoritesDelete
            // 
            tbFavoritesDelete.Location = new System.Drawing.Point(100, 136);
            tbFavoritesDelete.Name = "tbFavoritesDelete";
            tbFavoritesDelete.Size = new System.Drawing.Size(272, 20);
            tbFavoritesDelete.TabIndex = 33;
            tbFavoritesDelete.Tag = "";
            // 
            // lblFavoritesDelete
            // 
            lblFavoritesDelete.Location = new System.Drawing.Point(20, 138);
            lblFavoritesDelete.Name = "lblFavoritesDelete";
            lblFavoritesDelete.Size = new System.Drawing.Size(68, 23);
            lblFavoritesDelete.TabIndex = 32;
            lblFavoritesDelete.Tag = "Delete";
            lblFavoritesDelete.Text = "&Delete:";
            // 
            // tbFavoritesCaption
            // 
            tbFavoritesCaption.Location = new System.Drawing.Point(100, 104);
            tbFavoritesCaption.Name = "tbFavoritesCaption";
            tbFavoritesCaption.Size = new System.Drawing.Size(272, 20);
            tbFavoritesCaption.TabIndex = 31;
            tbFavoritesCaption.Tag = "";
            // 
            // lblFavoritesCaption
            // 
            lblFavoritesCaption.Location = new System.Drawing.Point(20, 109);
            lblFavoritesCaption.Name = "lblFavoritesCaption";
            lblFavoritesCaption.Size = new System.Drawing.Size(68, 23);
            lblFavoritesCaption.TabIndex = 30;
            lblFavoritesCaption.Tag = "Caption";
            lblFavoritesCaption.Text = "&Favorites:";
            // 
            // chbFavoritesStringsInherit
            // 
            chbFavoritesStringsInherit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Strings.InheritName", true));
            chbFavoritesStringsInherit.Location = new System.Drawing.Point(20, 32);
            chbFavoritesStringsInherit.Name = "chbFavoritesStringsInherit";
            chbFavoritesStringsInherit.Size = new System.Drawing.Size(140, 20);
            chbFavoritesStringsInherit.TabIndex = 27;
            chbFavoritesStringsInherit.Text = "&Inherit from project";
            // 
            // label22
            // 
            label22.Location = new System.Drawing.Point(4, 8);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(52, 16);
            label22.TabIndex = 25;
            label22.Text = "General:";
            // 
            // label23
            // 
            label23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label23.Location = new System.Drawing.Point(60, 16);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(320, 1);
            label23.TabIndex = 26;
            // 
            // label24
            // 
            label24.Location = new System.Drawing.Point(4, 72);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(52, 16);
            label24.TabIndex = 28;
            label24.Text = "Text:";
            // 
            // label25
            // 
            label25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label25.ImageList = images;
            label25.Location = new System.Drawing.Point(60, 80);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(320, 1);
            label25.TabIndex = 29;
            // 
            // hotSpotTitles
            // 
            hotSpotTitles.Controls.Add(dropdownTextTitleLabel);
            hotSpotTitles.Controls.Add(dropdownTextTitleTextBox);
            hotSpotTitles.Controls.Add(hotSpotTitlesSeparator);
            hotSpotTitles.Controls.Add(jumpTitleLabel);
            hotSpotTitles.Controls.Add(jumpTitleTextBox);
            hotSpotTitles.Controls.Add(expandingTextTitleLabel);
            hotSpotTitles.Controls.Add(expandingTextTitleTextBox);
            hotSpotTitles.Controls.Add(popupTitleLabel);
            hotSpotTitles.Controls.Add(popupTitleTextBox);
            hotSpotTitles.Controls.Add(hotSpotTitlesLabel);
            hotSpotTitles.Location = new System.Drawing.Point(4, 25);
            hotSpotTitles.Name = "hotSpotTitles";
            hotSpotTitles.Size = new System.Drawing.Size(392, 387);
            hotSpotTitles.TabIndex = 21;
            hotSpotTitles.Tag = "HotSpotTitles";
            hotSpotTitles.Text = "hotSpotTitles";
            // 
            // dropdownTextTitleLabel
            // 
            dropdownTextTitleLabel.AutoSize = true;
            dropdownTextTitleLabel.Location = new System.Drawing.Point(24, 152);
            dropdownTextTitleLabel.Name = "dropdownTextTitleLabel";
            dropdownTextTitleLabel.Size = new System.Drawing.Size(98, 13);
            dropdownTextTitleLabel.TabIndex = 44;
            dropdownTextTitleLabel.Tag = "";
            dropdownTextTitleLabel.Text = "&Dropdown text title:";
            // 
            // dropdownTextTitleTextBox
            // 
            dropdownTextTitleTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "HotSpotTitles.DropdownText", true));
            dropdownTextTitleTextBox.Location = new System.Drawing.Point(24, 168);
            dropdownTextTitleTextBox.Name = "dropdownTextTitleTextBox";
            dropdownTextTitleTextBox.Size = new System.Drawing.Size(336, 20);
            dropdownTextTitleTextBox.TabIndex = 45;
            // 
            // hotSpotTitlesSeparator
            // 
            hotSpotTitlesSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            hotSpotTitlesSeparator.Location = new System.Drawing.Point(88, 16);
            hotSpotTitlesSeparator.Name = "hotSpotTitlesSeparator";
            hotSpotTitlesSeparator.Size = new System.Drawing.Size(288, 1);
            hotSpotTitlesSeparator.TabIndex = 43;
            // 
            // jumpTitleLabel
            // 
            jumpTitleLabel.AutoSize = true;
            jumpTitleLabel.Location = new System.Drawing.Point(24, 32);
            jumpTitleLabel.Name = "jumpTitleLabel";
            jumpTitleLabel.Size = new System.Drawing.Size(54, 13);
            jumpTitleLabel.TabIndex = 37;
            jumpTitleLabel.Tag = "";
            jumpTitleLabel.Text = "&Jump title:";
            // 
            // jumpTitleTextBox
            // 
            jumpTitleTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "HotSpotTitles.Jump", true));
            jumpTitleTextBox.Location = new System.Drawing.Point(24, 48);
            jumpTitleTextBox.Name = "jumpTitleTextBox";
            jumpTitleTextBox.Size = new System.Drawing.Size(336, 20);
            jumpTitleTextBox.TabIndex = 38;
            // 
            // expandingTextTitleLabel
            // 
            expandingTextTitleLabel.AutoSize = true;
            expandingTextTitleLabel.Location = new System.Drawing.Point(24, 112);
            expandingTextTitleLabel.Name = "expandingTextTitleLabel";
            expandingTextTitleLabel.Size = new System.Drawing.Size(99, 13);
            expandingTextTitleLabel.TabIndex = 41;
            expandingTextTitleLabel.Tag = "";
            expandingTextTitleLabel.Text = "&Expanding text title:";
            // 
            // expandingTextTitleTextBox
            // 
            expandingTextTitleTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "HotSpotTitles.ExpandingText", true));
            expandingTextTitleTextBox.Location = new System.Drawing.Point(24, 128);
            expandingTextTitleTextBox.Name = "expandingTextTitleTextBox";
            expandingTextTitleTextBox.Size = new System.Drawing.Size(336, 20);
            expandingTextTitleTextBox.TabIndex = 42;
            // 
            // popupTitleLabel
            // 
            popupTitleLabel.AutoSize = true;
            popupTitleLabel.Location = new System.Drawing.Point(24, 72);
            popupTitleLabel.Name = "popupTitleLabel";
            popupTitleLabel.Size = new System.Drawing.Size(60, 13);
            popupTitleLabel.TabIndex = 39;
            popupTitleLabel.Tag = "";
            popupTitleLabel.Text = "&Popup title:";
            // 
            // popupTitleTextBox
            // 
            popupTitleTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "HotSpotTitles.Popup", true));
            popupTitleTextBox.Location = new System.Drawing.Point(24, 88);
            popupTitleTextBox.Name = "popupTitleTextBox";
            popupTitleTextBox.Size = new System.Drawing.Size(336, 20);
            popupTitleTextBox.TabIndex = 40;
            // 
            // hotSpotTitlesLabel
            // 
            hotSpotTitlesLabel.AutoSize = true;
            hotSpotTitlesLabel.Location = new System.Drawing.Point(4, 8);
            hotSpotTitlesLabel.Name = "hotSpotTitlesLabel";
            hotSpotTitlesLabel.Size = new System.Drawing.Size(74, 13);
            hotSpotTitlesLabel.TabIndex = 36;
            hotSpotTitlesLabel.Text = "Hot spot titles:";
            // 
            // customCommand
            // 
            customCommand.Controls.Add(ucCommandEditor1);
            customCommand.Location = new System.Drawing.Point(4, 25);
            customCommand.Name = "customCommand";
            customCommand.Size = new System.Drawing.Size(392, 387);
            customCommand.TabIndex = 27;
            customCommand.Tag = "Command";
            customCommand.Text = "customCommand";
            // 
            // ucCommandEditor1
            // 
            ucCommandEditor1.Location = new System.Drawing.Point(0, 0);
            ucCommandEditor1.Name = "ucCommandEditor1";
            ucCommandEditor1.Size = new System.Drawing.Size(384, 376);
            ucCommandEditor1.TabIndex = 0;
            // 
            // back
            // 
            back.Controls.Add(backColorHeader);
            back.Controls.Add(backColorSeparator);
            back.Controls.Add(backUseColor);
            back.Controls.Add(backColor);
            back.Controls.Add(backPictureHeader);
            back.Controls.Add(backPictureSeparator);
            back.Controls.Add(backUsePicture);
            back.Controls.Add(backRepeatLabel);
            back.Controls.Add(backRepeat);
            back.Controls.Add(backPicture);
            back.Controls.Add(backPictureBrowse);
            back.Controls.Add(backPicturePreview);
            back.Controls.Add(backPictureLabel);
            back.Location = new System.Drawing.Point(4, 25);
            back.Name = "back";
            back.Size = new System.Drawing.Size(392, 387);
            back.TabIndex = 9;
            back.Tag = "Background";
            back.Text = "Background";
            // 
            // backColorHeader
            // 
            backColorHeader.Location = new System.Drawing.Point(4, 8);
            backColorHeader.Name = "backColorHeader";
            backColorHeader.Size = new System.Drawing.Size(36, 16);
            backColorHeader.TabIndex = 14;
            backColorHeader.Text = "Color:";
            // 
            // backColorSeparator
            // 
            backColorSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            backColorSeparator.Location = new System.Drawing.Point(60, 16);
            backColorSeparator.Name = "backColorSeparator";
            backColorSeparator.Size = new System.Drawing.Size(320, 1);
            backColorSeparator.TabIndex = 15;
            // 
            // backUseColor
            // 
            backUseColor.Checked = true;
            backUseColor.CheckState = System.Windows.Forms.CheckState.Checked;
            backUseColor.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Background.UseColor", true));
            backUseColor.Location = new System.Drawing.Point(20, 32);
            backUseColor.Name = "backUseColor";
            backUseColor.Size = new System.Drawing.Size(128, 16);
            backUseColor.TabIndex = 16;
            backUseColor.Text = "Background &color";
            // 
            // backColor
            // 
            backColor.AddTransparent2List = true;
            backColor.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Background.Color", true));
            backColor.Location = new System.Drawing.Point(204, 28);
            backColor.Name = "backColor";
            backColor.Size = new System.Drawing.Size(176, 24);
            backColor.TabIndex = 17;
            backColor.Value = System.Drawing.SystemColors.Window;
            // 
            // backPictureHeader
            // 
            backPictureHeader.Location = new System.Drawing.Point(4, 72);
            backPictureHeader.Name = "backPictureHeader";
            backPictureHeader.Size = new System.Drawing.Size(48, 16);
            backPictureHeader.TabIndex = 18;
            backPictureHeader.Text = "Picture:";
            // 
            // backPictureSeparator
            // 
            backPictureSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            backPictureSeparator.Location = new System.Drawing.Point(60, 80);
            backPictureSeparator.Name = "backPictureSeparator";
            backPictureSeparator.Size = new System.Drawing.Size(320, 1);
            backPictureSeparator.TabIndex = 19;
            // 
            // backUsePicture
            // 
            backUsePicture.Checked = true;
            backUsePicture.CheckState = System.Windows.Forms.CheckState.Checked;
            backUsePicture.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Background.UsePicture", true));
            backUsePicture.Location = new System.Drawing.Point(20, 104);
            backUsePicture.Name = "backUsePicture";
            backUsePicture.Size = new System.Drawing.Size(128, 16);
            backUsePicture.TabIndex = 20;
            backUsePicture.Text = "Background &picture";
            // 
            // backRepeatLabel
            // 
            backRepeatLabel.AutoSize = true;
            backRepeatLabel.Location = new System.Drawing.Point(168, 104);
            backRepeatLabel.Name = "backRepeatLabel";
            backRepeatLabel.Size = new System.Drawing.Size(101, 13);
            backRepeatLabel.TabIndex = 21;
            backRepeatLabel.Text = "Background &repeat:";
            // 
            // backRepeat
            // 
            backRepeat.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", properties, "Background.Repeat", true));
            backRepeat.DataSource = properties.BackgroundRepeat;
            backRepeat.DisplayMember = "Name";
            backRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            backRepeat.Location = new System.Drawing.Point(272, 100);
            backRepeat.Name = "backRepeat";
            backRepeat.Size = new System.Drawing.Size(108, 21);
            backRepeat.TabIndex = 22;
            backRepeat.ValueMember = "Value";
            // 
            // backPicture
            // 
            backPicture.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Background.Picture", true));
            backPicture.Location = new System.Drawing.Point(20, 132);
            backPicture.Name = "backPicture";
            backPicture.Size = new System.Drawing.Size(328, 20);
            backPicture.TabIndex = 25;
            // 
            // backPictureBrowse
            // 
            backPictureBrowse.Image = ((System.Drawing.Image)(resources.GetObject("backPictureBrowse.Image")));
            backPictureBrowse.Location = new System.Drawing.Point(352, 132);
            backPictureBrowse.Name = "backPictureBrowse";
            backPictureBrowse.Size = new System.Drawing.Size(28, 23);
            backPictureBrowse.TabIndex = 26;
            // 
            // backPicturePreview
            // 
            backPicturePreview.Location = new System.Drawing.Point(20, 180);
            backPicturePreview.Name = "backPicturePreview";
            backPicturePreview.Size = new System.Drawing.Size(360, 140);
            backPicturePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            backPicturePreview.TabIndex = 24;
            backPicturePreview.TabStop = false;
            // 
            // backPictureLabel
            // 
            backPictureLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            backPictureLabel.Location = new System.Drawing.Point(52, 160);
            backPictureLabel.Name = "backPictureLabel";
            backPictureLabel.Size = new System.Drawing.Size(280, 16);
            backPictureLabel.TabIndex = 23;
            backPictureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            backPictureLabel.UseMnemonic = false;
            // 
            // searchStrings
            // 
            searchStrings.Controls.Add(tbCheckboxHighlightText);
            searchStrings.Controls.Add(lblCheckboxHighlightText);
            searchStrings.Controls.Add(tbSearchButtonCaption);
            searchStrings.Controls.Add(lblSearchButtonCaption);
            searchStrings.Controls.Add(tbSearchCaption);
            searchStrings.Controls.Add(lblSearchCaption);
            searchStrings.Controls.Add(chbStringsInherit);
            searchStrings.Controls.Add(label1);
            searchStrings.Controls.Add(label6);
            searchStrings.Controls.Add(label7);
            searchStrings.Controls.Add(label8);
            searchStrings.Location = new System.Drawing.Point(4, 25);
            searchStrings.Name = "searchStrings";
            searchStrings.Size = new System.Drawing.Size(392, 387);
            searchStrings.TabIndex = 13;
            searchStrings.Tag = "Strings";
            searchStrings.Text = "searchStrings";
            // 
            // tbCheckboxHighlightText
            // 
            tbCheckboxHighlightText.Location = new System.Drawing.Point(111, 184);
            tbCheckboxHighlightText.Name = "tbCheckboxHighlightText";
            tbCheckboxHighlightText.Size = new System.Drawing.Size(256, 20);
            tbCheckboxHighlightText.TabIndex = 19;
            tbCheckboxHighlightText.Tag = "";
            // 
            // lblCheckboxHighlightText
            // 
            lblCheckboxHighlightText.Location = new System.Drawing.Point(17, 187);
            lblCheckboxHighlightText.Name = "lblCheckboxHighlightText";
            lblCheckboxHighlightText.Size = new System.Drawing.Size(94, 23);
            lblCheckboxHighlightText.TabIndex = 18;
            lblCheckboxHighlightText.Tag = "Highlight";
            lblCheckboxHighlightText.Text = "&Highlight:";
            // 
            // tbSearchButtonCaption
            // 
            tbSearchButtonCaption.Location = new System.Drawing.Point(112, 144);
            tbSearchButtonCaption.Name = "tbSearchButtonCaption";
            tbSearchButtonCaption.Size = new System.Drawing.Size(256, 20);
            tbSearchButtonCaption.TabIndex = 17;
            tbSearchButtonCaption.Tag = "";
            // 
            // lblSearchButtonCaption
            // 
            lblSearchButtonCaption.Location = new System.Drawing.Point(18, 147);
            lblSearchButtonCaption.Name = "lblSearchButtonCaption";
            lblSearchButtonCaption.Size = new System.Drawing.Size(94, 23);
            lblSearchButtonCaption.TabIndex = 16;
            lblSearchButtonCaption.Tag = "Go";
            lblSearchButtonCaption.Text = "&Go:";
            // 
            // tbSearchCaption
            // 
            tbSearchCaption.Location = new System.Drawing.Point(112, 104);
            tbSearchCaption.Name = "tbSearchCaption";
            tbSearchCaption.Size = new System.Drawing.Size(256, 20);
            tbSearchCaption.TabIndex = 15;
            tbSearchCaption.Tag = "";
            // 
            // lblSearchCaption
            // 
            lblSearchCaption.Location = new System.Drawing.Point(18, 107);
            lblSearchCaption.Name = "lblSearchCaption";
            lblSearchCaption.Size = new System.Drawing.Size(94, 23);
            lblSearchCaption.TabIndex = 14;
            lblSearchCaption.Tag = "Caption";
            lblSearchCaption.Text = "&Search for:";
            // 
            // chbStringsInherit
            // 
            chbStringsInherit.AutoSize = true;
            chbStringsInherit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Strings.InheritName", true));
            chbStringsInherit.Location = new System.Drawing.Point(20, 32);
            chbStringsInherit.Name = "chbStringsInherit";
            chbStringsInherit.Size = new System.Drawing.Size(113, 17);
            chbStringsInherit.TabIndex = 11;
            chbStringsInherit.Text = "&Inherit from project";
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(4, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(52, 16);
            label1.TabIndex = 9;
            label1.Text = "General:";
            // 
            // label6
            // 
            label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label6.Location = new System.Drawing.Point(60, 16);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(320, 1);
            label6.TabIndex = 10;
            // 
            // label7
            // 
            label7.Location = new System.Drawing.Point(4, 72);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(52, 16);
            label7.TabIndex = 12;
            label7.Text = "Text:";
            // 
            // label8
            // 
            label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label8.ImageList = images;
            label8.Location = new System.Drawing.Point(60, 80);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(320, 1);
            label8.TabIndex = 13;
            // 
            // options
            // 
            options.Controls.Add(ucOptions1);
            options.Location = new System.Drawing.Point(4, 25);
            options.Name = "options";
            options.Size = new System.Drawing.Size(392, 387);
            options.TabIndex = 28;
            options.Tag = "Globals";
            options.Text = "options";
            // 
            // ucOptions1
            // 
            ucOptions1.Location = new System.Drawing.Point(0, 0);
            ucOptions1.Name = "ucOptions1";
            ucOptions1.Size = new System.Drawing.Size(392, 344);
            ucOptions1.TabIndex = 0;
            // 
            // altPictureStrings
            // 
            altPictureStrings.Controls.Add(PictAltTopicLabel);
            altPictureStrings.Controls.Add(PictAltTopicTextBox);
            altPictureStrings.Controls.Add(PictAltOpenBookWithTopicLabel);
            altPictureStrings.Controls.Add(PictAltOpenBookWithTopicTextBox);
            altPictureStrings.Controls.Add(textEquivalentForImagesSeparator);
            altPictureStrings.Controls.Add(PictAltClosedBookWithoutTopicLabel);
            altPictureStrings.Controls.Add(PictAltClosedBookWithoutTopicTextBox);
            altPictureStrings.Controls.Add(PictAltClosedBookWithTopicLabel);
            altPictureStrings.Controls.Add(PictAltClosedBookWithTopicTextBox);
            altPictureStrings.Controls.Add(PictAltOpenBookWithoutTopicLabel);
            altPictureStrings.Controls.Add(PictAltOpenBookWithoutTopicTextBox);
            altPictureStrings.Controls.Add(textEquivalentForImagesLabel);
            altPictureStrings.Location = new System.Drawing.Point(4, 25);
            altPictureStrings.Name = "altPictureStrings";
            altPictureStrings.Size = new System.Drawing.Size(392, 387);
            altPictureStrings.TabIndex = 20;
            altPictureStrings.Tag = "AltPictureStrings";
            altPictureStrings.Text = "altPictureStrings";
            // 
            // PictAltTopicLabel
            // 
            PictAltTopicLabel.AutoSize = true;
            PictAltTopicLabel.Location = new System.Drawing.Point(24, 192);
            PictAltTopicLabel.Name = "PictAltTopicLabel";
            PictAltTopicLabel.Size = new System.Drawing.Size(37, 13);
            PictAltTopicLabel.TabIndex = 38;
            PictAltTopicLabel.Tag = "";
            PictAltTopicLabel.Text = "&Topic:";
            // 
            // PictAltTopicTextBox
            // 
            PictAltTopicTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "AltPictureStrings.PictAltTopic", true));
            PictAltTopicTextBox.Location = new System.Drawing.Point(24, 208);
            PictAltTopicTextBox.Name = "PictAltTopicTextBox";
            PictAltTopicTextBox.Size = new System.Drawing.Size(336, 20);
            PictAltTopicTextBox.TabIndex = 39;
            // 
            // PictAltOpenBookWithTopicLabel
            // 
            PictAltOpenBookWithTopicLabel.AutoSize = true;
            PictAltOpenBookWithTopicLabel.Location = new System.Drawing.Point(24, 152);
            PictAltOpenBookWithTopicLabel.Name = "PictAltOpenBookWithTopicLabel";
            PictAltOpenBookWithTopicLabel.Size = new System.Drawing.Size(111, 13);
            PictAltOpenBookWithTopicLabel.TabIndex = 32;
            PictAltOpenBookWithTopicLabel.Tag = "";
            PictAltOpenBookWithTopicLabel.Text = "O&pen book with topic:";
            // 
            // PictAltOpenBookWithTopicTextBox
            // 
            PictAltOpenBookWithTopicTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "AltPictureStrings.PictAltOpenBookWithTopic", true));
            PictAltOpenBookWithTopicTextBox.Location = new System.Drawing.Point(24, 168);
            PictAltOpenBookWithTopicTextBox.Name = "PictAltOpenBookWithTopicTextBox";
            PictAltOpenBookWithTopicTextBox.Size = new System.Drawing.Size(336, 20);
            PictAltOpenBookWithTopicTextBox.TabIndex = 33;
            // 
            // textEquivalentForImagesSeparator
            // 
            textEquivalentForImagesSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            textEquivalentForImagesSeparator.Location = new System.Drawing.Point(160, 16);
            textEquivalentForImagesSeparator.Name = "textEquivalentForImagesSeparator";
            textEquivalentForImagesSeparator.Size = new System.Drawing.Size(224, 1);
            textEquivalentForImagesSeparator.TabIndex = 31;
            // 
            // PictAltClosedBookWithoutTopicLabel
            // 
            PictAltClosedBookWithoutTopicLabel.AutoSize = true;
            PictAltClosedBookWithoutTopicLabel.Location = new System.Drawing.Point(24, 32);
            PictAltClosedBookWithoutTopicLabel.Name = "PictAltClosedBookWithoutTopicLabel";
            PictAltClosedBookWithoutTopicLabel.Size = new System.Drawing.Size(132, 13);
            PictAltClosedBookWithoutTopicLabel.TabIndex = 25;
            PictAltClosedBookWithoutTopicLabel.Tag = "";
            PictAltClosedBookWithoutTopicLabel.Text = "&Closed book without topic:";
            // 
            // PictAltClosedBookWithoutTopicTextBox
            // 
            PictAltClosedBookWithoutTopicTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "AltPictureStrings.PictAltClosedBookWithoutTopic", true));
            PictAltClosedBookWithoutTopicTextBox.Location = new System.Drawing.Point(24, 48);
            PictAltClosedBookWithoutTopicTextBox.Name = "PictAltClosedBookWithoutTopicTextBox";
            PictAltClosedBookWithoutTopicTextBox.Size = new System.Drawing.Size(336, 20);
            PictAltClosedBookWithoutTopicTextBox.TabIndex = 26;
            // 
            // PictAltClosedBookWithTopicLabel
            // 
            PictAltClosedBookWithTopicLabel.AutoSize = true;
            PictAltClosedBookWithTopicLabel.Location = new System.Drawing.Point(24, 112);
            PictAltClosedBookWithTopicLabel.Name = "PictAltClosedBookWithTopicLabel";
            PictAltClosedBookWithTopicLabel.Size = new System.Drawing.Size(117, 13);
            PictAltClosedBookWithTopicLabel.TabIndex = 29;
            PictAltClosedBookWithTopicLabel.Tag = "";
            PictAltClosedBookWithTopicLabel.Text = "C&losed book with topic:";
            // 
            // PictAltClosedBookWithTopicTextBox
            // 
            PictAltClosedBookWithTopicTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "AltPictureStrings.PictAltClosedBookWithTopic", true));
            PictAltClosedBookWithTopicTextBox.Location = new System.Drawing.Point(24, 128);
            PictAltClosedBookWithTopicTextBox.Name = "PictAltClosedBookWithTopicTextBox";
            PictAltClosedBookWithTopicTextBox.Size = new System.Drawing.Size(336, 20);
            PictAltClosedBookWithTopicTextBox.TabIndex = 30;
            // 
            // PictAltOpenBookWithoutTopicLabel
            // 
            PictAltOpenBookWithoutTopicLabel.AutoSize = true;
            PictAltOpenBookWithoutTopicLabel.Location = new System.Drawing.Point(24, 72);
            PictAltOpenBookWithoutTopicLabel.Name = "PictAltOpenBookWithoutTopicLabel";
            PictAltOpenBookWithoutTopicLabel.Size = new System.Drawing.Size(126, 13);
            PictAltOpenBookWithoutTopicLabel.TabIndex = 27;
            PictAltOpenBookWithoutTopicLabel.Tag = "";
            PictAltOpenBookWithoutTopicLabel.Text = "&Open book without topic:";
            // 
            // PictAltOpenBookWithoutTopicTextBox
            // 
            PictAltOpenBookWithoutTopicTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "AltPictureStrings.PictAltOpenBookWithoutTopic", true));
            PictAltOpenBookWithoutTopicTextBox.Location = new System.Drawing.Point(24, 88);
            PictAltOpenBookWithoutTopicTextBox.Name = "PictAltOpenBookWithoutTopicTextBox";
            PictAltOpenBookWithoutTopicTextBox.Size = new System.Drawing.Size(336, 20);
            PictAltOpenBookWithoutTopicTextBox.TabIndex = 28;
            // 
            // textEquivalentForImagesLabel
            // 
            textEquivalentForImagesLabel.AutoSize = true;
            textEquivalentForImagesLabel.Location = new System.Drawing.Point(4, 8);
            textEquivalentForImagesLabel.Name = "textEquivalentForImagesLabel";
            textEquivalentForImagesLabel.Size = new System.Drawing.Size(139, 13);
            textEquivalentForImagesLabel.TabIndex = 23;
            textEquivalentForImagesLabel.Text = "Text equivalents for images:";
            // 
            // selector
            // 
            selector.Controls.Add(selectorNameInherit);
            selector.Controls.Add(selectorStyleRolloverLabel);
            selector.Controls.Add(selectorName);
            selector.Controls.Add(selectorNameLabel);
            selector.Controls.Add(selectorStyle);
            selector.Controls.Add(selectorStyleLabel);
            selector.Controls.Add(selectorGeneralHeader);
            selector.Controls.Add(selectorGeneralSeparator);
            selector.Controls.Add(selectorPictureUnselectedPreview);
            selector.Controls.Add(selectorPictureSelectedPreview);
            selector.Controls.Add(selectorStylePreviewBox);
            selector.Controls.Add(selectorStyleUnselected);
            selector.Controls.Add(selectorStyleRollover);
            selector.Controls.Add(selectorPictureUnselectedBrowse);
            selector.Controls.Add(selectorPictureSelectedBrowse);
            selector.Controls.Add(selectorPictureUnselectedLabel);
            selector.Controls.Add(selectorPictureUnselected);
            selector.Controls.Add(selectorPictureSelectedLabel);
            selector.Controls.Add(selectorPictureSelected);
            selector.Controls.Add(selectorPictureHeader);
            selector.Controls.Add(selectorPictureSeparator);
            selector.Controls.Add(selectorStyleUnselectedLabel);
            selector.Controls.Add(selectorStyleSelectedLabel);
            selector.Controls.Add(selectorStyleSelected);
            selector.Controls.Add(selectorStyleSystem);
            selector.Controls.Add(selectorTextHeader);
            selector.Controls.Add(selectorTextSeparator);
            selector.Location = new System.Drawing.Point(4, 25);
            selector.Name = "selector";
            selector.Size = new System.Drawing.Size(392, 387);
            selector.TabIndex = 5;
            selector.Tag = "Command";
            selector.Text = "Selector";
            // 
            // selectorNameInherit
            // 
            selectorNameInherit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Command.InheritName", true));
            selectorNameInherit.Location = new System.Drawing.Point(240, 54);
            selectorNameInherit.Name = "selectorNameInherit";
            selectorNameInherit.Size = new System.Drawing.Size(140, 20);
            selectorNameInherit.TabIndex = 6;
            selectorNameInherit.Text = "&Inherit from project";
            // 
            // selectorStyleRolloverLabel
            // 
            selectorStyleRolloverLabel.AutoSize = true;
            selectorStyleRolloverLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Rollover", true));
            selectorStyleRolloverLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            selectorStyleRolloverLabel.Location = new System.Drawing.Point(20, 188);
            selectorStyleRolloverLabel.Name = "selectorStyleRolloverLabel";
            selectorStyleRolloverLabel.Size = new System.Drawing.Size(60, 13);
            selectorStyleRolloverLabel.TabIndex = 14;
            selectorStyleRolloverLabel.Text = "&Hover style";
            selectorStyleRolloverLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // selectorName
            // 
            selectorName.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.Name", true));
            selectorName.Location = new System.Drawing.Point(88, 52);
            selectorName.Name = "selectorName";
            selectorName.Size = new System.Drawing.Size(148, 20);
            selectorName.TabIndex = 5;
            // 
            // selectorNameLabel
            // 
            selectorNameLabel.Location = new System.Drawing.Point(20, 56);
            selectorNameLabel.Name = "selectorNameLabel";
            selectorNameLabel.Size = new System.Drawing.Size(64, 16);
            selectorNameLabel.TabIndex = 4;
            selectorNameLabel.Text = "&Text:";
            // 
            // selectorStyle
            // 
            selectorStyle.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", properties, "Command.Style", true));
            selectorStyle.DataSource = properties.CommandStyle;
            selectorStyle.DisplayMember = "Name";
            selectorStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            selectorStyle.Location = new System.Drawing.Point(88, 28);
            selectorStyle.Name = "selectorStyle";
            selectorStyle.Size = new System.Drawing.Size(148, 21);
            selectorStyle.TabIndex = 3;
            selectorStyle.ValueMember = "Value";
            // 
            // selectorStyleLabel
            // 
            selectorStyleLabel.Location = new System.Drawing.Point(20, 32);
            selectorStyleLabel.Name = "selectorStyleLabel";
            selectorStyleLabel.Size = new System.Drawing.Size(64, 16);
            selectorStyleLabel.TabIndex = 2;
            selectorStyleLabel.Text = "Sty&le:";
            // 
            // selectorGeneralHeader
            // 
            selectorGeneralHeader.Location = new System.Drawing.Point(4, 8);
            selectorGeneralHeader.Name = "selectorGeneralHeader";
            selectorGeneralHeader.Size = new System.Drawing.Size(52, 16);
            selectorGeneralHeader.TabIndex = 0;
            selectorGeneralHeader.Text = "General:";
            // 
            // selectorGeneralSeparator
            // 
            selectorGeneralSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            selectorGeneralSeparator.Location = new System.Drawing.Point(60, 16);
            selectorGeneralSeparator.Name = "selectorGeneralSeparator";
            selectorGeneralSeparator.Size = new System.Drawing.Size(320, 1);
            selectorGeneralSeparator.TabIndex = 1;
            // 
            // selectorPictureUnselectedPreview
            // 
            selectorPictureUnselectedPreview.Location = new System.Drawing.Point(4, 288);
            selectorPictureUnselectedPreview.Name = "selectorPictureUnselectedPreview";
            selectorPictureUnselectedPreview.Size = new System.Drawing.Size(48, 48);
            selectorPictureUnselectedPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            selectorPictureUnselectedPreview.TabIndex = 24;
            selectorPictureUnselectedPreview.TabStop = false;
            // 
            // selectorPictureSelectedPreview
            // 
            selectorPictureSelectedPreview.Location = new System.Drawing.Point(4, 240);
            selectorPictureSelectedPreview.Name = "selectorPictureSelectedPreview";
            selectorPictureSelectedPreview.Size = new System.Drawing.Size(48, 48);
            selectorPictureSelectedPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            selectorPictureSelectedPreview.TabIndex = 20;
            selectorPictureSelectedPreview.TabStop = false;
            // 
            // selectorStylePreviewBox
            // 
            selectorStylePreviewBox.Controls.Add(selectorStylePreview);
            selectorStylePreviewBox.Location = new System.Drawing.Point(192, 128);
            selectorStylePreviewBox.Name = "selectorStylePreviewBox";
            selectorStylePreviewBox.Size = new System.Drawing.Size(188, 80);
            selectorStylePreviewBox.TabIndex = 17;
            selectorStylePreviewBox.TabStop = false;
            selectorStylePreviewBox.Text = "Preview";
            // 
            // selectorStylePreview
            // 
            selectorStylePreview.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            selectorStylePreview.ForeColor = System.Drawing.SystemColors.ControlText;
            selectorStylePreview.Location = new System.Drawing.Point(6, 20);
            selectorStylePreview.Name = "selectorStylePreview";
            selectorStylePreview.Size = new System.Drawing.Size(176, 56);
            selectorStylePreview.TabIndex = 0;
            selectorStylePreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // selectorStyleUnselected
            // 
            selectorStyleUnselected.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.UnvisitedColor", true));
            selectorStyleUnselected.Image = ((System.Drawing.Image)(resources.GetObject("selectorStyleUnselected.Image")));
            selectorStyleUnselected.Location = new System.Drawing.Point(148, 160);
            selectorStyleUnselected.Name = "selectorStyleUnselected";
            selectorStyleUnselected.Size = new System.Drawing.Size(28, 24);
            selectorStyleUnselected.TabIndex = 13;
            // 
            // selectorStyleRollover
            // 
            selectorStyleRollover.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.RolloverColor", true));
            selectorStyleRollover.Image = ((System.Drawing.Image)(resources.GetObject("selectorStyleRollover.Image")));
            selectorStyleRollover.Location = new System.Drawing.Point(148, 184);
            selectorStyleRollover.Name = "selectorStyleRollover";
            selectorStyleRollover.Size = new System.Drawing.Size(28, 24);
            selectorStyleRollover.TabIndex = 15;
            // 
            // selectorPictureUnselectedBrowse
            // 
            selectorPictureUnselectedBrowse.Image = ((System.Drawing.Image)(resources.GetObject("selectorPictureUnselectedBrowse.Image")));
            selectorPictureUnselectedBrowse.Location = new System.Drawing.Point(352, 304);
            selectorPictureUnselectedBrowse.Name = "selectorPictureUnselectedBrowse";
            selectorPictureUnselectedBrowse.Size = new System.Drawing.Size(28, 23);
            selectorPictureUnselectedBrowse.TabIndex = 25;
            // 
            // selectorPictureSelectedBrowse
            // 
            selectorPictureSelectedBrowse.Image = ((System.Drawing.Image)(resources.GetObject("selectorPictureSelectedBrowse.Image")));
            selectorPictureSelectedBrowse.Location = new System.Drawing.Point(352, 256);
            selectorPictureSelectedBrowse.Name = "selectorPictureSelectedBrowse";
            selectorPictureSelectedBrowse.Size = new System.Drawing.Size(28, 23);
            selectorPictureSelectedBrowse.TabIndex = 22;
            // 
            // selectorPictureUnselectedLabel
            // 
            selectorPictureUnselectedLabel.AutoSize = true;
            selectorPictureUnselectedLabel.Location = new System.Drawing.Point(56, 288);
            selectorPictureUnselectedLabel.Name = "selectorPictureUnselectedLabel";
            selectorPictureUnselectedLabel.Size = new System.Drawing.Size(99, 13);
            selectorPictureUnselectedLabel.TabIndex = 23;
            selectorPictureUnselectedLabel.Tag = "";
            selectorPictureUnselectedLabel.Text = "U&nselected picture:";
            // 
            // selectorPictureUnselected
            // 
            selectorPictureUnselected.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.ClosePicture", true));
            selectorPictureUnselected.Location = new System.Drawing.Point(56, 304);
            selectorPictureUnselected.Name = "selectorPictureUnselected";
            selectorPictureUnselected.Size = new System.Drawing.Size(292, 20);
            selectorPictureUnselected.TabIndex = 24;
            // 
            // selectorPictureSelectedLabel
            // 
            selectorPictureSelectedLabel.AutoSize = true;
            selectorPictureSelectedLabel.Location = new System.Drawing.Point(56, 240);
            selectorPictureSelectedLabel.Name = "selectorPictureSelectedLabel";
            selectorPictureSelectedLabel.Size = new System.Drawing.Size(87, 13);
            selectorPictureSelectedLabel.TabIndex = 20;
            selectorPictureSelectedLabel.Tag = "";
            selectorPictureSelectedLabel.Text = "S&elected picture:";
            // 
            // selectorPictureSelected
            // 
            selectorPictureSelected.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Command.OpenPicture", true));
            selectorPictureSelected.Location = new System.Drawing.Point(56, 256);
            selectorPictureSelected.Name = "selectorPictureSelected";
            selectorPictureSelected.Size = new System.Drawing.Size(292, 20);
            selectorPictureSelected.TabIndex = 21;
            // 
            // selectorPictureHeader
            // 
            selectorPictureHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            selectorPictureHeader.Location = new System.Drawing.Point(4, 216);
            selectorPictureHeader.Name = "selectorPictureHeader";
            selectorPictureHeader.Size = new System.Drawing.Size(52, 16);
            selectorPictureHeader.TabIndex = 18;
            selectorPictureHeader.Text = "Pictures:";
            // 
            // selectorPictureSeparator
            // 
            selectorPictureSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            selectorPictureSeparator.FlatStyle = System.Windows.Forms.FlatStyle.System;
            selectorPictureSeparator.Location = new System.Drawing.Point(60, 224);
            selectorPictureSeparator.Name = "selectorPictureSeparator";
            selectorPictureSeparator.Size = new System.Drawing.Size(320, 1);
            selectorPictureSeparator.TabIndex = 19;
            // 
            // selectorStyleUnselectedLabel
            // 
            selectorStyleUnselectedLabel.AutoSize = true;
            selectorStyleUnselectedLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Unvisited", true));
            selectorStyleUnselectedLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            selectorStyleUnselectedLabel.Location = new System.Drawing.Point(20, 164);
            selectorStyleUnselectedLabel.Name = "selectorStyleUnselectedLabel";
            selectorStyleUnselectedLabel.Size = new System.Drawing.Size(85, 13);
            selectorStyleUnselectedLabel.TabIndex = 12;
            selectorStyleUnselectedLabel.Text = "&Unselected style";
            selectorStyleUnselectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // selectorStyleSelectedLabel
            // 
            selectorStyleSelectedLabel.AutoSize = true;
            selectorStyleSelectedLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.Visited", true));
            selectorStyleSelectedLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            selectorStyleSelectedLabel.Location = new System.Drawing.Point(20, 140);
            selectorStyleSelectedLabel.Name = "selectorStyleSelectedLabel";
            selectorStyleSelectedLabel.Size = new System.Drawing.Size(73, 13);
            selectorStyleSelectedLabel.TabIndex = 10;
            selectorStyleSelectedLabel.Text = "&Selected style";
            selectorStyleSelectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // selectorStyleSelected
            // 
            selectorStyleSelected.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Command.VisitedColor", true));
            selectorStyleSelected.Image = ((System.Drawing.Image)(resources.GetObject("selectorStyleSelected.Image")));
            selectorStyleSelected.Location = new System.Drawing.Point(148, 136);
            selectorStyleSelected.Name = "selectorStyleSelected";
            selectorStyleSelected.Size = new System.Drawing.Size(28, 24);
            selectorStyleSelected.TabIndex = 11;
            // 
            // selectorStyleSystem
            // 
            selectorStyleSystem.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Command.UseSystem", true));
            selectorStyleSystem.Location = new System.Drawing.Point(20, 112);
            selectorStyleSystem.Name = "selectorStyleSystem";
            selectorStyleSystem.Size = new System.Drawing.Size(156, 20);
            selectorStyleSystem.TabIndex = 9;
            selectorStyleSystem.Text = "De&fault style";
            // 
            // selectorTextHeader
            // 
            selectorTextHeader.Location = new System.Drawing.Point(4, 80);
            selectorTextHeader.Name = "selectorTextHeader";
            selectorTextHeader.Size = new System.Drawing.Size(52, 16);
            selectorTextHeader.TabIndex = 7;
            selectorTextHeader.Text = "Text:";
            // 
            // selectorTextSeparator
            // 
            selectorTextSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            selectorTextSeparator.Location = new System.Drawing.Point(60, 88);
            selectorTextSeparator.Name = "selectorTextSeparator";
            selectorTextSeparator.Size = new System.Drawing.Size(320, 1);
            selectorTextSeparator.TabIndex = 8;
            // 
            // messages
            // 
            messages.Controls.Add(tbEmailSubject);
            messages.Controls.Add(lblSubject);
            messages.Controls.Add(label10);
            messages.Controls.Add(lblEmail);
            messages.Controls.Add(label4);
            messages.Controls.Add(btnMessageModify);
            messages.Controls.Add(lvMessages);
            messages.Controls.Add(label5);
            messages.Location = new System.Drawing.Point(4, 25);
            messages.Name = "messages";
            messages.Size = new System.Drawing.Size(392, 387);
            messages.TabIndex = 15;
            messages.Tag = "Message";
            messages.Text = "Messages";
            // 
            // tbEmailSubject
            // 
            tbEmailSubject.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Globals.EMailSubject", true));
            tbEmailSubject.Location = new System.Drawing.Point(72, 213);
            tbEmailSubject.Name = "tbEmailSubject";
            tbEmailSubject.Size = new System.Drawing.Size(296, 20);
            tbEmailSubject.TabIndex = 7;
            // 
            // lblSubject
            // 
            lblSubject.Location = new System.Drawing.Point(21, 216);
            lblSubject.Name = "lblSubject";
            lblSubject.Size = new System.Drawing.Size(48, 23);
            lblSubject.TabIndex = 6;
            lblSubject.Text = "&Subject:";
            // 
            // label10
            // 
            label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            label10.Location = new System.Drawing.Point(48, 192);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(336, 1);
            label10.TabIndex = 5;
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Location = new System.Drawing.Point(6, 184);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(35, 13);
            lblEmail.TabIndex = 4;
            lblEmail.Text = "Email:";
            // 
            // label4
            // 
            label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label4.Location = new System.Drawing.Point(72, 16);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(312, 1);
            label4.TabIndex = 1;
            // 
            // btnMessageModify
            // 
            btnMessageModify.Location = new System.Drawing.Point(304, 152);
            btnMessageModify.Name = "btnMessageModify";
            btnMessageModify.Size = new System.Drawing.Size(75, 23);
            btnMessageModify.TabIndex = 3;
            btnMessageModify.Text = "&Modify";
            // 
            // lvMessages
            // 
            lvMessages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2 });
            lvMessages.FullRowSelect = true;
            lvMessages.HideSelection = false;
            lvMessages.Location = new System.Drawing.Point(10, 32);
            lvMessages.MultiSelect = false;
            lvMessages.Name = "lvMessages";
            lvMessages.Size = new System.Drawing.Size(366, 112);
            lvMessages.TabIndex = 2;
            lvMessages.UseCompatibleStateImageBehavior = false;
            lvMessages.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Message";
            columnHeader1.Width = 186;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "File";
            columnHeader2.Width = 176;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(4, 8);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(58, 13);
            label5.TabIndex = 0;
            label5.Text = "Messages:";
            // 
            // generaltoolbar
            // 
            generaltoolbar.Controls.Add(toolBarGeneral);
            generaltoolbar.Location = new System.Drawing.Point(4, 25);
            generaltoolbar.Name = "generaltoolbar";
            generaltoolbar.Size = new System.Drawing.Size(392, 387);
            generaltoolbar.TabIndex = 25;
            generaltoolbar.Tag = "ToolBar";
            generaltoolbar.Text = "GeneralToolBar";
            // 
            // toolBarGeneral
            // 
            toolBarGeneral.Location = new System.Drawing.Point(8, 8);
            toolBarGeneral.Name = "toolBarGeneral";
            toolBarGeneral.Size = new System.Drawing.Size(378, 328);
            toolBarGeneral.TabIndex = 0;
            // 
            // background
            // 
            background.Controls.Add(backgroundPictureLabel);
            background.Controls.Add(backgroundInherit);
            background.Controls.Add(backgroundColorHeader);
            background.Controls.Add(backgroundColorSeparator);
            background.Controls.Add(backgroundUseColor);
            background.Controls.Add(backgroundColor);
            background.Controls.Add(backgroundPictureHeader);
            background.Controls.Add(backgroundPictureSeparator);
            background.Controls.Add(backgroundUsePicture);
            background.Controls.Add(backgroundRepeatLabel);
            background.Controls.Add(backgroundRepeat);
            background.Controls.Add(backgroundPicturePreview);
            background.Controls.Add(backgroundPicture);
            background.Controls.Add(backgroundPictureBrowse);
            background.Location = new System.Drawing.Point(4, 25);
            background.Name = "background";
            background.Size = new System.Drawing.Size(392, 387);
            background.TabIndex = 3;
            background.Tag = "Background";
            background.Text = "Background";
            // 
            // backgroundPictureLabel
            // 
            backgroundPictureLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            backgroundPictureLabel.Location = new System.Drawing.Point(40, 192);
            backgroundPictureLabel.Name = "backgroundPictureLabel";
            backgroundPictureLabel.Size = new System.Drawing.Size(280, 16);
            backgroundPictureLabel.TabIndex = 10;
            backgroundPictureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            backgroundPictureLabel.UseMnemonic = false;
            // 
            // backgroundInherit
            // 
            backgroundInherit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Background.Inherit", true));
            backgroundInherit.Location = new System.Drawing.Point(8, 8);
            backgroundInherit.Name = "backgroundInherit";
            backgroundInherit.Size = new System.Drawing.Size(248, 16);
            backgroundInherit.TabIndex = 0;
            backgroundInherit.Text = "&Inherit from project";
            // 
            // backgroundColorHeader
            // 
            backgroundColorHeader.Location = new System.Drawing.Point(4, 40);
            backgroundColorHeader.Name = "backgroundColorHeader";
            backgroundColorHeader.Size = new System.Drawing.Size(36, 16);
            backgroundColorHeader.TabIndex = 1;
            backgroundColorHeader.Text = "Color:";
            // 
            // backgroundColorSeparator
            // 
            backgroundColorSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            backgroundColorSeparator.Location = new System.Drawing.Point(60, 48);
            backgroundColorSeparator.Name = "backgroundColorSeparator";
            backgroundColorSeparator.Size = new System.Drawing.Size(320, 1);
            backgroundColorSeparator.TabIndex = 2;
            // 
            // backgroundUseColor
            // 
            backgroundUseColor.Checked = true;
            backgroundUseColor.CheckState = System.Windows.Forms.CheckState.Checked;
            backgroundUseColor.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Background.UseColor", true));
            backgroundUseColor.Location = new System.Drawing.Point(20, 64);
            backgroundUseColor.Name = "backgroundUseColor";
            backgroundUseColor.Size = new System.Drawing.Size(128, 16);
            backgroundUseColor.TabIndex = 3;
            backgroundUseColor.Text = "Background &color";
            // 
            // backgroundColor
            // 
            backgroundColor.AddTransparent2List = true;
            backgroundColor.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Background.Color", true));
            backgroundColor.Location = new System.Drawing.Point(204, 60);
            backgroundColor.Name = "backgroundColor";
            backgroundColor.Size = new System.Drawing.Size(176, 24);
            backgroundColor.TabIndex = 4;
            backgroundColor.Value = System.Drawing.SystemColors.Window;
            // 
            // backgroundPictureHeader
            // 
            backgroundPictureHeader.Location = new System.Drawing.Point(4, 104);
            backgroundPictureHeader.Name = "backgroundPictureHeader";
            backgroundPictureHeader.Size = new System.Drawing.Size(48, 16);
            backgroundPictureHeader.TabIndex = 5;
            backgroundPictureHeader.Text = "Picture:";
            // 
            // backgroundPictureSeparator
            // 
            backgroundPictureSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            backgroundPictureSeparator.Location = new System.Drawing.Point(60, 112);
            backgroundPictureSeparator.Name = "backgroundPictureSeparator";
            backgroundPictureSeparator.Size = new System.Drawing.Size(320, 1);
            backgroundPictureSeparator.TabIndex = 6;
            // 
            // backgroundUsePicture
            // 
            backgroundUsePicture.Checked = true;
            backgroundUsePicture.CheckState = System.Windows.Forms.CheckState.Checked;
            backgroundUsePicture.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Background.UsePicture", true));
            backgroundUsePicture.Location = new System.Drawing.Point(20, 136);
            backgroundUsePicture.Name = "backgroundUsePicture";
            backgroundUsePicture.Size = new System.Drawing.Size(128, 16);
            backgroundUsePicture.TabIndex = 7;
            backgroundUsePicture.Text = "Background &picture";
            // 
            // backgroundRepeatLabel
            // 
            backgroundRepeatLabel.AutoSize = true;
            backgroundRepeatLabel.Location = new System.Drawing.Point(168, 136);
            backgroundRepeatLabel.Name = "backgroundRepeatLabel";
            backgroundRepeatLabel.Size = new System.Drawing.Size(101, 13);
            backgroundRepeatLabel.TabIndex = 8;
            backgroundRepeatLabel.Text = "Background &repeat:";
            // 
            // backgroundRepeat
            // 
            backgroundRepeat.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", properties, "Background.Repeat", true));
            backgroundRepeat.DataSource = properties.BackgroundRepeat;
            backgroundRepeat.DisplayMember = "Name";
            backgroundRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            backgroundRepeat.Location = new System.Drawing.Point(272, 132);
            backgroundRepeat.Name = "backgroundRepeat";
            backgroundRepeat.Size = new System.Drawing.Size(108, 21);
            backgroundRepeat.TabIndex = 9;
            backgroundRepeat.ValueMember = "Value";
            // 
            // backgroundPicturePreview
            // 
            backgroundPicturePreview.Location = new System.Drawing.Point(20, 212);
            backgroundPicturePreview.Name = "backgroundPicturePreview";
            backgroundPicturePreview.Size = new System.Drawing.Size(360, 108);
            backgroundPicturePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            backgroundPicturePreview.TabIndex = 11;
            backgroundPicturePreview.TabStop = false;
            // 
            // backgroundPicture
            // 
            backgroundPicture.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Background.Picture", true));
            backgroundPicture.Location = new System.Drawing.Point(20, 164);
            backgroundPicture.Name = "backgroundPicture";
            backgroundPicture.Size = new System.Drawing.Size(328, 20);
            backgroundPicture.TabIndex = 12;
            // 
            // backgroundPictureBrowse
            // 
            backgroundPictureBrowse.Image = ((System.Drawing.Image)(resources.GetObject("backgroundPictureBrowse.Image")));
            backgroundPictureBrowse.Location = new System.Drawing.Point(352, 164);
            backgroundPictureBrowse.Name = "backgroundPictureBrowse";
            backgroundPictureBrowse.Size = new System.Drawing.Size(28, 23);
            backgroundPictureBrowse.TabIndex = 13;
            // 
            // tabMenu
            // 
            tabMenu.Controls.Add(btnMnuiBorderColor);
            tabMenu.Controls.Add(lblMnuiBorderColor);
            tabMenu.Controls.Add(chbMnuiUseBorder);
            tabMenu.Controls.Add(gbMnuiPreview);
            tabMenu.Controls.Add(btnMnuiFont);
            tabMenu.Controls.Add(label18);
            tabMenu.Controls.Add(btnMnuiBgColor);
            tabMenu.Controls.Add(label17);
            tabMenu.Controls.Add(label9);
            tabMenu.Controls.Add(label16);
            tabMenu.Location = new System.Drawing.Point(4, 25);
            tabMenu.Name = "tabMenu";
            tabMenu.Size = new System.Drawing.Size(392, 387);
            tabMenu.TabIndex = 18;
            tabMenu.Tag = "Menu";
            tabMenu.Text = "tabMenu";
            // 
            // btnMnuiBorderColor
            // 
            btnMnuiBorderColor.AddTransparent2List = true;
            btnMnuiBorderColor.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Menu.BorderColor", true));
            btnMnuiBorderColor.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", properties, "Menu.UseBorder", true));
            btnMnuiBorderColor.Location = new System.Drawing.Point(200, 128);
            btnMnuiBorderColor.Name = "btnMnuiBorderColor";
            btnMnuiBorderColor.Size = new System.Drawing.Size(176, 24);
            btnMnuiBorderColor.TabIndex = 9;
            btnMnuiBorderColor.Value = System.Drawing.SystemColors.Menu;
            // 
            // lblMnuiBorderColor
            // 
            lblMnuiBorderColor.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", properties, "Menu.UseBorder", true));
            lblMnuiBorderColor.Location = new System.Drawing.Point(111, 134);
            lblMnuiBorderColor.Name = "lblMnuiBorderColor";
            lblMnuiBorderColor.Size = new System.Drawing.Size(80, 16);
            lblMnuiBorderColor.TabIndex = 8;
            lblMnuiBorderColor.Text = "Border &Color:";
            // 
            // chbMnuiUseBorder
            // 
            chbMnuiUseBorder.Checked = true;
            chbMnuiUseBorder.CheckState = System.Windows.Forms.CheckState.Checked;
            chbMnuiUseBorder.DataBindings.Add(new System.Windows.Forms.Binding("Checked", properties, "Menu.UseBorder", true));
            chbMnuiUseBorder.Location = new System.Drawing.Point(32, 104);
            chbMnuiUseBorder.Name = "chbMnuiUseBorder";
            chbMnuiUseBorder.Size = new System.Drawing.Size(144, 24);
            chbMnuiUseBorder.TabIndex = 7;
            chbMnuiUseBorder.Text = "&Use Border";
            // 
            // gbMnuiPreview
            // 
            gbMnuiPreview.Controls.Add(pnlMnuiPreview);
            gbMnuiPreview.Location = new System.Drawing.Point(16, 160);
            gbMnuiPreview.Name = "gbMnuiPreview";
            gbMnuiPreview.Size = new System.Drawing.Size(360, 144);
            gbMnuiPreview.TabIndex = 6;
            gbMnuiPreview.TabStop = false;
            gbMnuiPreview.Text = "Preview";
            // 
            // pnlMnuiPreview
            // 
            pnlMnuiPreview.BackColor = System.Drawing.SystemColors.Window;
            pnlMnuiPreview.Controls.Add(lblMnuiFontString);
            pnlMnuiPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMnuiPreview.Location = new System.Drawing.Point(3, 16);
            pnlMnuiPreview.Name = "pnlMnuiPreview";
            pnlMnuiPreview.Size = new System.Drawing.Size(354, 125);
            pnlMnuiPreview.TabIndex = 0;
            // 
            // lblMnuiFontString
            // 
            lblMnuiFontString.BackColor = System.Drawing.SystemColors.Control;
            lblMnuiFontString.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Menu.ForeColor", true));
            lblMnuiFontString.Location = new System.Drawing.Point(72, 48);
            lblMnuiFontString.Name = "lblMnuiFontString";
            lblMnuiFontString.Size = new System.Drawing.Size(184, 24);
            lblMnuiFontString.TabIndex = 2;
            lblMnuiFontString.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnMnuiFont
            // 
            btnMnuiFont.DataBindings.Add(new System.Windows.Forms.Binding("Tag", properties, "Menu.Font", true));
            btnMnuiFont.Image = ((System.Drawing.Image)(resources.GetObject("btnMnuiFont.Image")));
            btnMnuiFont.Location = new System.Drawing.Point(136, 64);
            btnMnuiFont.Name = "btnMnuiFont";
            btnMnuiFont.Size = new System.Drawing.Size(28, 24);
            btnMnuiFont.TabIndex = 5;
            // 
            // label18
            // 
            label18.Location = new System.Drawing.Point(32, 72);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(88, 16);
            label18.TabIndex = 4;
            label18.Text = "&Font:";
            // 
            // btnMnuiBgColor
            // 
            btnMnuiBgColor.AddTransparent2List = true;
            btnMnuiBgColor.DataBindings.Add(new System.Windows.Forms.Binding("Text", properties, "Menu.BgColor", true));
            btnMnuiBgColor.Location = new System.Drawing.Point(136, 32);
            btnMnuiBgColor.Name = "btnMnuiBgColor";
            btnMnuiBgColor.Size = new System.Drawing.Size(176, 24);
            btnMnuiBgColor.TabIndex = 3;
            btnMnuiBgColor.Value = System.Drawing.SystemColors.Menu;
            // 
            // label17
            // 
            label17.Location = new System.Drawing.Point(32, 40);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(96, 16);
            label17.TabIndex = 2;
            label17.Text = "&Background Color:";
            // 
            // label9
            // 
            label9.Location = new System.Drawing.Point(4, 8);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(60, 16);
            label9.TabIndex = 0;
            label9.Text = "&Style:";
            // 
            // label16
            // 
            label16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label16.Location = new System.Drawing.Point(72, 16);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(304, 1);
            label16.TabIndex = 1;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(336, 392);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 5;
            btnOK.Text = "OK";
            btnOK.Click += new System.EventHandler(UpdateTheme);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(420, 392);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Cancel";
            // 
            // treePropView
            // 
            treePropView.ImageIndex = 0;
            treePropView.ImageList = images;
            treePropView.Location = new System.Drawing.Point(8, 8);
            treePropView.Name = "treePropView";
            treePropView.SelectedImageIndex = 0;
            treePropView.ShowLines = false;
            treePropView.ShowPlusMinus = false;
            treePropView.ShowRootLines = false;
            treePropView.Size = new System.Drawing.Size(184, 376);
            treePropView.TabIndex = 0;
            treePropView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(AfterCollapseNode);
            treePropView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(BeforeExpandNode);
            treePropView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(AfterSelectNode);
            treePropView.MouseUp += new System.Windows.Forms.MouseEventHandler(MouseUpNode);
            treePropView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(AfterExpandNode);
            treePropView.MouseDown += new System.Windows.Forms.MouseEventHandler(MouseDownNode);
            // 
            // lineSeparator
            // 
            lineSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lineSeparator.Location = new System.Drawing.Point(204, 382);
            lineSeparator.Name = "lineSeparator";
            lineSeparator.Size = new System.Drawing.Size(388, 1);
            lineSeparator.TabIndex = 2;
            // 
            // btnApply
            // 
            btnApply.Location = new System.Drawing.Point(516, 392);
            btnApply.Name = "btnApply";
            btnApply.Size = new System.Drawing.Size(75, 23);
            btnApply.TabIndex = 7;
            btnApply.Text = "Apply";
            btnApply.Click += new System.EventHandler(UpdateTheme);
            // 
            // predefinedIcon
            // 
            predefinedIcon.Image = ((System.Drawing.Image)(resources.GetObject("predefinedIcon.Image")));
            predefinedIcon.Location = new System.Drawing.Point(8, 392);
            predefinedIcon.Name = "predefinedIcon";
            predefinedIcon.Size = new System.Drawing.Size(20, 16);
            predefinedIcon.TabIndex = 3;
            // 
            // predefined
            // 
            predefined.AutoSize = true;
            predefined.DataBindings.Add(new System.Windows.Forms.Binding("Visible", properties, "Internal.Predefined", true));
            predefined.Location = new System.Drawing.Point(33, 397);
            predefined.Name = "predefined";
            predefined.Size = new System.Drawing.Size(239, 13);
            predefined.TabIndex = 4;
            predefined.Text = "This is a predefined theme. It cannot be modified.";
            predefined.UseMnemonic = false;
            predefined.VisibleChanged += new System.EventHandler(PredefinedChanged);
            // 
            // EditDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(602, 424);
            Controls.Add(predefined);
            Controls.Add(predefinedIcon);
            Controls.Add(btnApply);
            Controls.Add(lineSeparator);
            Controls.Add(treePropView);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(tabControl);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditDialog";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Tag = "Background";
            Text = "Theme Properties";
            KeyDown += new System.Windows.Forms.KeyEventHandler(FocusToTree);
            tabControl.ResumeLayout(false);
            highlight.ResumeLayout(false);
            highlight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(properties)).EndInit();
            breadcrumbs.ResumeLayout(false);
            layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(layoutHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutWidth)).EndInit();
            navigator.ResumeLayout(false);
            navigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(navigatorPictureDisabledPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(navigatorPictureEnabledPreview)).EndInit();
            navigatorStylePreviewBox.ResumeLayout(false);
            topicTextLayout.ResumeLayout(false);
            topic.ResumeLayout(false);
            topic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(topicPictureOpenedPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(topicPictureNormalPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(topicPictureClosedPreview)).EndInit();
            topicStylePreviewBox.ResumeLayout(false);
            syncToc.ResumeLayout(false);
            syncToc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(syncTocPictureUnselectedPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(syncTocPictureSelectedPreview)).EndInit();
            syncTocStylePreviewBox.ResumeLayout(false);
            backnav.ResumeLayout(false);
            backnav.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(backnavPicturePreview)).EndInit();
            indexStrings.ResumeLayout(false);
            indexStrings.PerformLayout();
            customize.ResumeLayout(false);
            customize.PerformLayout();
            otherAccessibilityStrings.ResumeLayout(false);
            otherAccessibilityStrings.PerformLayout();
            backtoolbar.ResumeLayout(false);
            configurator.ResumeLayout(false);
            keyword.ResumeLayout(false);
            keyword.PerformLayout();
            keywordStylePreviewBox.ResumeLayout(false);
            favoritesStrings.ResumeLayout(false);
            favoritesStrings.PerformLayout();
            hotSpotTitles.ResumeLayout(false);
            hotSpotTitles.PerformLayout();
            customCommand.ResumeLayout(false);
            back.ResumeLayout(false);
            back.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(backPicturePreview)).EndInit();
            searchStrings.ResumeLayout(false);
            searchStrings.PerformLayout();
            options.ResumeLayout(false);
            altPictureStrings.ResumeLayout(false);
            altPictureStrings.PerformLayout();
            selector.ResumeLayout(false);
            selector.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(selectorPictureUnselectedPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(selectorPictureSelectedPreview)).EndInit();
            selectorStylePreviewBox.ResumeLayout(false);
            messages.ResumeLayout(false);
            messages.PerformLayout();
            generaltoolbar.ResumeLayout(false);
            background.ResumeLayout(false);
            background.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(backgroundPicturePreview)).EndInit();
            tabMenu.ResumeLayout(false);
            gbMnuiPreview.ResumeLayout(false);
            pnlMnuiPreview.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
