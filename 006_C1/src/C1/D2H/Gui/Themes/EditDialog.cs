/*
 * A partial Windows Forms dialog that edits a theme's settings by pairing a tree of property nodes
 * with tab pages of controls. On load it clears the width and height bindings for HTML themes and
 * binds every nested IBindableUserControl to the shared properties object. It then calls
 * InitializePanels, FillTreeNodes and Loading, in that order. Loading removes every tab page
 * except the one for the selected node, selects the layout node and then the selected node, and
 * refreshes the viewer if asked. The _internalChange flag marks tab changes made by the code
 * itself rather than by the user.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using C1.Util.Localization;
using System.ComponentModel;

namespace C1.D2H.Gui.Themes 
{
	internal partial class EditDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Theme being edited; Platform and OnLoad read it directly, so it must be set before the
		/// form is loaded or Platform is read.
		/// </summary>
		private Theme _theme;
		/// <summary>
		/// Starts as DataMode.Unknown in the constructor; nothing in this part of the class changes
		/// it.
		/// </summary>
		private DataMode _dataMode;
		/// <summary>
		/// Editor that created this dialog, passed to the constructor and stored as given.
		/// </summary>
		private ThemeEditor _parent;
		private ThemePanels _panels;
		/// <summary>
		/// Tree node that Loading selects before _selectedNode, so the layout node is always
		/// selected once first.
		/// </summary>
		private System.Windows.Forms.TreeNode _layoutNode;
		/// <summary>
		/// Node whose tab page survives the pruning in Loading and which ends up selected when the
		/// dialog opens; Loading does not assign it, so it must already be set.
		/// </summary>
		private System.Windows.Forms.TreeNode _selectedNode;
		private bool _canEditPredefined;
		/// <summary>
		/// When true, Loading ends by calling UpdateViewer after the tree is focused and pending
		/// messages have been processed.
		/// </summary>
		private bool _mustUpdateViewer;

		/// <summary>
		/// Backing delegate for IsUpdated; the explicit add and remove accessors only combine and
		/// remove handlers on this field, so anything that raises the event must invoke this field.
		/// </summary>
		private System.EventHandler isUpdated;
		/// <summary>
		/// Subscribers are stored in isUpdated; the accessors add no locking or filtering of their
		/// own.
		/// </summary>
		internal event System.EventHandler IsUpdated
		{
			add 
			{
				isUpdated += value;
			}
			remove
			{
				isUpdated -= value;
			}
		}
				
		/// <summary>
		/// Controls hosted by the form, including the OK, Cancel and Apply buttons, the property
		/// tree, the tab control and its pages, and the editors placed on those pages.
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Property tree whose nodes map to tab pages through GetNodeTabPage; Loading gives it
		/// focus after the initial selection.
		/// </summary>
		private System.Windows.Forms.TreeView treePropView;
		/// <summary>
		/// Container whose components are disposed with the form in Dispose and which is passed to
		/// the localizer in the constructor.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabPage background;
		private System.Windows.Forms.PictureBox backgroundPicturePreview;
		private System.Windows.Forms.CheckBox backgroundUseColor;
		private System.Windows.Forms.Label backgroundPictureHeader;
		private System.Windows.Forms.Label backgroundPictureSeparator;
		private System.Windows.Forms.Label backgroundColorHeader;
		private System.Windows.Forms.CheckBox backgroundInherit;
		private PropControls.ButtonWithImage backgroundPictureBrowse;
		private System.Windows.Forms.TextBox backgroundPicture;
		private System.Windows.Forms.CheckBox backgroundUsePicture;
		private System.Windows.Forms.Label backgroundRepeatLabel;
		private System.Windows.Forms.ComboBox backgroundRepeat;
		private System.Windows.Forms.TabPage layout;
		private System.Windows.Forms.Label layoutBehaviourHeader;
		private System.Windows.Forms.Label layoutBehaviourSeparator;
		private System.Windows.Forms.Label layoutLocationHeader;
		private System.Windows.Forms.Label layoutLocationSeparator;
		private System.Windows.Forms.TabPage selector;
		private System.Windows.Forms.TextBox selectorName;
		private System.Windows.Forms.Label selectorNameLabel;
		private System.Windows.Forms.ComboBox selectorStyle;
		private System.Windows.Forms.Label selectorStyleLabel;
		private System.Windows.Forms.Label selectorGeneralHeader;
		private System.Windows.Forms.Label selectorGeneralSeparator;
		private System.Windows.Forms.PictureBox selectorPictureSelectedPreview;
		private System.Windows.Forms.GroupBox selectorStylePreviewBox;
		private System.Windows.Forms.Label selectorStylePreview;
		private PropControls.ButtonWithImage selectorStyleUnselected;
		private PropControls.ButtonWithImage selectorStyleRollover;
		private PropControls.ButtonWithImage selectorPictureSelectedBrowse;
		private System.Windows.Forms.Label selectorPictureSelectedLabel;
		private System.Windows.Forms.TextBox selectorPictureSelected;
		private System.Windows.Forms.Label selectorPictureHeader;
		private System.Windows.Forms.Label selectorPictureSeparator;
		private System.Windows.Forms.Label selectorStyleUnselectedLabel;
		private System.Windows.Forms.Label selectorStyleSelectedLabel;
		private PropControls.ButtonWithImage selectorStyleSelected;
		private System.Windows.Forms.CheckBox selectorStyleSystem;
		private System.Windows.Forms.Label selectorTextHeader;
		private System.Windows.Forms.Label selectorTextSeparator;
		private System.Windows.Forms.Label selectorStyleRolloverLabel;
		private System.Windows.Forms.TabPage navigator;
		private System.Windows.Forms.TabPage topic;
		private System.Windows.Forms.TabPage keyword;
		private System.Windows.Forms.GroupBox keywordStylePreviewBox;
		private System.Windows.Forms.Label keywordStylePreview;
		private PropControls.ButtonWithImage keywordStyleUnvisited;
		private PropControls.ButtonWithImage keywordStyleRollover;
		private System.Windows.Forms.Label keywordStyleUnvisitedLabel;
		private System.Windows.Forms.Label keywordStyleVisitedLabel;
		private PropControls.ButtonWithImage keywordStyleVisited;
		private System.Windows.Forms.CheckBox keywordStyleSystem;
		private System.Windows.Forms.Label keywordTextHeader;
		private System.Windows.Forms.Label keywordTextSeparator;
		private System.Windows.Forms.Label lineSeparator;
		private System.Windows.Forms.ImageList images;
		private System.Windows.Forms.Label layoutPositionLabel;
		private System.Windows.Forms.ComboBox layoutPosition;
		private System.Windows.Forms.Label keywordStyleRolloverLabel;
		private System.Windows.Forms.Label backgroundColorSeparator;
		private PropControls.ColorButton backgroundColor;
		private System.Windows.Forms.Label backgroundPictureLabel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.TabPage back;
		private System.Windows.Forms.Label backColorHeader;
		private System.Windows.Forms.Label backColorSeparator;
		private System.Windows.Forms.CheckBox backUseColor;
		private PropControls.ColorButton backColor;
		private System.Windows.Forms.Label backPictureHeader;
		private System.Windows.Forms.Label backPictureSeparator;
		private System.Windows.Forms.CheckBox backUsePicture;
		private System.Windows.Forms.Label backRepeatLabel;
		private System.Windows.Forms.ComboBox backRepeat;
		private System.Windows.Forms.PictureBox backPicturePreview;
		private System.Windows.Forms.TextBox backPicture;
		private PropControls.ButtonWithImage backPictureBrowse;
		private System.Windows.Forms.Label backPictureLabel;
		private System.Windows.Forms.Label topicStyleNormalLabel;
		private PropControls.ButtonWithImage topicStyleNormal;
		private System.Windows.Forms.Label topicStyleRolloverLabel;
		private System.Windows.Forms.PictureBox topicPictureOpenedPreview;
		private System.Windows.Forms.PictureBox topicPictureNormalPreview;
		private System.Windows.Forms.Label topicPictureClosedLabel;
		private System.Windows.Forms.PictureBox topicPictureClosedPreview;
		private System.Windows.Forms.TextBox topicPictureClosed;
		private PropControls.ButtonWithImage topicPictureClosedBrowse;
		private System.Windows.Forms.GroupBox topicStylePreviewBox;
		private System.Windows.Forms.Label topicStylePreview;
		private PropControls.ButtonWithImage topicStyleUnvisited;
		private PropControls.ButtonWithImage topicStyleRollover;
		private PropControls.ButtonWithImage topicPictureNormalBrowse;
		private PropControls.ButtonWithImage topicPictureOpenedBrowse;
		private System.Windows.Forms.Label topicPictureNormalLabel;
		private System.Windows.Forms.TextBox topicPictureNormal;
		private System.Windows.Forms.Label topicPictureOpenedLabel;
		private System.Windows.Forms.TextBox topicPictureOpened;
		private System.Windows.Forms.Label topicPictureHeader;
		private System.Windows.Forms.Label topicPictureSeparator;
		private System.Windows.Forms.Label topicStyleUnvisitedLabel;
		private System.Windows.Forms.Label topicStyleVisitedLabel;
		private PropControls.ButtonWithImage topicStyleVisited;
		private System.Windows.Forms.CheckBox topicStyleSystem;
		private System.Windows.Forms.Label topicTextHeader;
		private System.Windows.Forms.Label topicTextSeparator;
		private System.Windows.Forms.Label navigatorStyleRolloverLabel;
		private System.Windows.Forms.TextBox navigatorName;
		private System.Windows.Forms.Label navigatorNameLabel;
		private System.Windows.Forms.ComboBox navigatorStyle;
		private System.Windows.Forms.Label navigatorStyleLabel;
		private System.Windows.Forms.Label navigatorGeneralHeader;
		private System.Windows.Forms.Label navigatorGeneralSeparator;
		private System.Windows.Forms.PictureBox navigatorPictureDisabledPreview;
		private System.Windows.Forms.PictureBox navigatorPictureEnabledPreview;
		private System.Windows.Forms.GroupBox navigatorStylePreviewBox;
		private System.Windows.Forms.Label navigatorStylePreview;
		private PropControls.ButtonWithImage navigatorStyleDisabled;
		private PropControls.ButtonWithImage navigatorStyleRollover;
		private PropControls.ButtonWithImage navigatorPictureDisabledBrowse;
		private PropControls.ButtonWithImage navigatorPictureEnabledBrowse;
		private System.Windows.Forms.Label navigatorPictureDisabledLabel;
		private System.Windows.Forms.TextBox navigatorPictureDisabled;
		private System.Windows.Forms.Label navigatorPictureEnabledLabel;
		private System.Windows.Forms.TextBox navigatorPictureEnabled;
		private System.Windows.Forms.Label navigatorPictureHeader;
		private System.Windows.Forms.Label navigatorPictureSeparator;
		private System.Windows.Forms.Label navigatorStyleDisabledLabel;
		private System.Windows.Forms.Label navigatorStyleEnabledLabel;
		private PropControls.ButtonWithImage navigatorStyleEnabled;
		private System.Windows.Forms.CheckBox navigatorStyleSystem;
		private System.Windows.Forms.Label navigatorTextHeader;
		private System.Windows.Forms.Label navigatorTextSeparator;
		private System.Windows.Forms.TextBox selectorPictureUnselected;
		private System.Windows.Forms.PictureBox selectorPictureUnselectedPreview;
		private PropControls.ButtonWithImage selectorPictureUnselectedBrowse;
		private System.Windows.Forms.Label selectorPictureUnselectedLabel;
		private System.Windows.Forms.CheckBox layoutNonscrolling;
		private System.Windows.Forms.CheckBox layoutIncludeTitle;
		private System.Windows.Forms.Label layoutAppearance;
		private System.Windows.Forms.Label layoutAppearanceSeparator;
		private System.Windows.Forms.ComboBox layoutAlignment;
		private System.Windows.Forms.Label layoutAlignmentCaption;
		private System.Windows.Forms.CheckBox navigatorNameInherit;
		private System.Windows.Forms.CheckBox selectorNameInherit;
		private System.Windows.Forms.CheckBox layoutHighlight;
		private PropControls.ColorButton layoutHighlightColor;
		private System.Windows.Forms.Label layoutSize;
		private System.Windows.Forms.Label layoutWidthCaption;
		private System.Windows.Forms.NumericUpDown layoutWidth;
		private System.Windows.Forms.NumericUpDown layoutHeight;
		private System.Windows.Forms.Label layoutHeightCaption;
		private System.Windows.Forms.ComboBox layoutHeightType;
		private System.Windows.Forms.Label layoutHighlightHeader;
		private System.Windows.Forms.Label layoutHighlightSeparator;
		private System.Windows.Forms.Label layoutSizeSeparator;
		private System.Windows.Forms.ComboBox layoutWidthType;
		private System.Windows.Forms.ToolTip fontInfo;
		private System.Windows.Forms.TabPage backnav;
		private System.Windows.Forms.Label backnavPictureLabel;
		private System.Windows.Forms.CheckBox backnavInherit;
		private System.Windows.Forms.Label backnavColorHeader;
		private System.Windows.Forms.Label backnavColorSeparator;
		private System.Windows.Forms.CheckBox backnavUseColor;
		private PropControls.ColorButton backnavColor;
		private System.Windows.Forms.Label backnavPictureHeader;
		private System.Windows.Forms.Label backnavPictureSeparator;
		private System.Windows.Forms.CheckBox backnavUsePicture;
		private System.Windows.Forms.PictureBox backnavPicturePreview;
		private System.Windows.Forms.TextBox backnavPicture;
		private PropControls.ButtonWithImage backnavPictureBrowse;
		private System.Windows.Forms.Label backnavRepeatLabel;
		private System.Windows.Forms.ComboBox backnavRepeat;
		private System.Windows.Forms.TabPage customize;
		private System.Windows.Forms.Button btnCustClear;
		private System.Windows.Forms.Button btnCustModify;
		private System.Windows.Forms.ListView lvCustScheme;
		private System.Windows.Forms.ColumnHeader lvColPosition;
		private System.Windows.Forms.Label lblCustomizationPageCaption;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ColumnHeader lvColFile;
		private System.Windows.Forms.Label lblCustomUnitState;
		private System.Windows.Forms.Label predefinedIcon;
		private System.Windows.Forms.Label predefined;
		private System.Windows.Forms.TabPage syncToc;
		private System.Windows.Forms.CheckBox syncTocNameInherit;
		private System.Windows.Forms.TextBox syncTocName;
		private System.Windows.Forms.Label syncTocNameLabel;
		private System.Windows.Forms.ComboBox syncTocStyle;
		private System.Windows.Forms.Label syncTocStyleLabel;
		private System.Windows.Forms.Label syncTocGeneralHeader;
		private System.Windows.Forms.Label syncTocGeneralSeparator;
		private System.Windows.Forms.GroupBox syncTocStylePreviewBox;
		private System.Windows.Forms.Label syncTocStylePreview;
		private PropControls.ButtonWithImage syncTocStyleUnselected;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label syncTocStyleUnselectedLabel;
		private System.Windows.Forms.Label syncTocStyleSelectedLabel;
		private PropControls.ButtonWithImage syncTocStyleSelected;
		private System.Windows.Forms.CheckBox syncTocStyleSystem;
		private System.Windows.Forms.Label syncTocTextHeader;
		private System.Windows.Forms.Label syncTocTextSeparator;
		private System.Windows.Forms.Label syncTocStyleRolloverLabel;
		private System.Windows.Forms.PictureBox syncTocPictureUnselectedPreview;
		private System.Windows.Forms.PictureBox syncTocPictureSelectedPreview;
		private PropControls.ButtonWithImage syncTocStyleRollover;
		private PropControls.ButtonWithImage syncTocPictureUnselectedBrowse;
		private PropControls.ButtonWithImage syncTocPictureSelectedBrowse;
		private System.Windows.Forms.Label syncTocPictureUnselectedLabel;
		private System.Windows.Forms.TextBox syncTocPictureUnselected;
		private System.Windows.Forms.Label syncTocPictureSelectedLabel;
		private System.Windows.Forms.TextBox syncTocPictureSelected;
		private System.Windows.Forms.Label syncTocPictureHeader;
		/// <summary>
		/// Tab control whose pages are pruned in Loading until only the selected node's page
		/// remains.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage searchStrings;
		private System.Windows.Forms.TabPage messages;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnMessageModify;
		private System.Windows.Forms.ListView lvMessages;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox tbSearchCaption;
		private System.Windows.Forms.CheckBox chbStringsInherit;
		private System.Windows.Forms.Label lblSearchCaption;
		private System.Windows.Forms.TextBox tbSearchButtonCaption;
		private System.Windows.Forms.Label lblSearchButtonCaption;
		private System.Windows.Forms.TabPage indexStrings;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox tbIndexCaption;
		private System.Windows.Forms.Label lblIndexCaption;
		private System.Windows.Forms.CheckBox chbIndexStringsInherit;
		private System.Windows.Forms.CheckBox backnavUseBtnColor;
		private PropControls.ColorButton backnavBtnColor;
		private System.Windows.Forms.TabPage topicTextLayout;
		private System.Windows.Forms.TabPage tabMenu;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.GroupBox gbMnuiPreview;
		private System.Windows.Forms.Label lblMnuiFontString;
		private PropControls.ButtonWithImage btnMnuiFont;
		private PropControls.ColorButton btnMnuiBgColor;
		private PropControls.ColorButton btnMnuiBorderColor;
		private System.Windows.Forms.Label lblMnuiBorderColor;
		private System.Windows.Forms.CheckBox chbMnuiUseBorder;
		private System.Windows.Forms.Panel pnlMnuiPreview;
		private System.Windows.Forms.TabPage highlight;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox tbCheckboxHighlightText;
		private System.Windows.Forms.Label lblCheckboxHighlightText;
		private System.Windows.Forms.CheckBox cHighlightInitialState;
		private System.Windows.Forms.CheckBox cShowHighlightCheckbox;
		private PropControls.ColorButton bcBackcolorHighlight;
		private PropControls.ColorButton bcForecolorHighlight;
		private System.Windows.Forms.Label lBackcolorHighlight;
		private System.Windows.Forms.Label lForecolorHighlight;
		private System.Windows.Forms.Label PictAltClosedBookWithoutTopicLabel;
		private System.Windows.Forms.TextBox PictAltClosedBookWithoutTopicTextBox;
		private System.Windows.Forms.Label PictAltClosedBookWithTopicLabel;
		private System.Windows.Forms.TextBox PictAltClosedBookWithTopicTextBox;
		private System.Windows.Forms.Label PictAltOpenBookWithoutTopicLabel;
		private System.Windows.Forms.TextBox PictAltOpenBookWithoutTopicTextBox;
		private System.Windows.Forms.Label PictAltTopicLabel;
		private System.Windows.Forms.TextBox PictAltTopicTextBox;
		private System.Windows.Forms.Label PictAltOpenBookWithTopicLabel;
		private System.Windows.Forms.TextBox PictAltOpenBookWithTopicTextBox;
		private System.Windows.Forms.TabPage altPictureStrings;
		private System.Windows.Forms.TabPage hotSpotTitles;
		private System.Windows.Forms.Label dropdownTextTitleLabel;
		private System.Windows.Forms.TextBox dropdownTextTitleTextBox;
		private System.Windows.Forms.Label expandingTextTitleLabel;
		private System.Windows.Forms.TextBox expandingTextTitleTextBox;
		private System.Windows.Forms.Label hotSpotTitlesLabel;
		private System.Windows.Forms.Label textEquivalentForImagesSeparator;
		private System.Windows.Forms.Label textEquivalentForImagesLabel;
		private System.Windows.Forms.Label hotSpotTitlesSeparator;
		private System.Windows.Forms.Label jumpTitleLabel;
		private System.Windows.Forms.TextBox jumpTitleTextBox;
		private System.Windows.Forms.Label popupTitleLabel;
		private System.Windows.Forms.TextBox popupTitleTextBox;
		private System.Windows.Forms.TextBox KeywordFoundManyTopicsTextbox;
		private System.Windows.Forms.Label KeywordFoundManyTopicsLabel;
		private System.Windows.Forms.TabPage otherAccessibilityStrings;
        private System.Windows.Forms.TextBox TopicTextTextBox;
        private System.Windows.Forms.Label TopicTextLabel;
		private System.Windows.Forms.TextBox NavigationPaneTextBox;
		private System.Windows.Forms.Label NavigationPaneLabel;
		private System.Windows.Forms.TextBox BottomTopicNavigationTextBox;
		private System.Windows.Forms.Label BottomTopicNavigationLabel;
		private System.Windows.Forms.TextBox TopTopicNavigationTextBox;
		private System.Windows.Forms.Label TopTopicNavigationLabel;
		private System.Windows.Forms.TextBox TopicNavigationTextBox;
		private System.Windows.Forms.Label TopicNavigationLabel;
		private System.Windows.Forms.Label FrameTitlesLabel;
		private System.Windows.Forms.Label FrameTitlesSeparator;
		private System.Windows.Forms.Label IndexStringsLabel;
		private System.Windows.Forms.Label IndexityStringsSeparator;
		private System.Windows.Forms.TextBox SearchResultListTextBox;
		private System.Windows.Forms.Label SearchResultListLabel;
		private System.Windows.Forms.TextBox SearchLookupPaneTextBox;
		private System.Windows.Forms.Label SearchLookupPaneLabel;
		private System.Windows.Forms.TextBox IndexResultListTextBox;
		private System.Windows.Forms.Label IndexResultListLabel;
		private System.Windows.Forms.TextBox IndexLookupPaneTextBox;
		private System.Windows.Forms.Label IndexLookupPaneLabel;
		private System.Windows.Forms.TabPage configurator;
		private System.Windows.Forms.TabPage backtoolbar;
		private System.Windows.Forms.TabPage generaltoolbar;
		/// <summary>
		/// Toolbar, topic text layout, command, options and breadcrumb editors are user controls;
		/// any that implement IBindableUserControl get their bindings from bindUserControls rather
		/// than being bound one by one.
		/// </summary>
		private ucToolbarConfiguration toolbarConfiguration;
		private ucToolBarBackground toolBarBackground;
		private ucToolBarGeneral toolBarGeneral;
		private System.Windows.Forms.TabPage favoritesStrings;
		private System.Windows.Forms.TextBox tbFavoritesCaption;
		private System.Windows.Forms.Label lblFavoritesCaption;
		private System.Windows.Forms.CheckBox chbFavoritesStringsInherit;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox tbFavoritesDelete;
		private System.Windows.Forms.Label lblFavoritesDelete;
		private ucTopicTextLayout ucTopicTextLayout1;
		private TabPage customCommand;
		private ucCommandEditor ucCommandEditor1;
        private TabPage options;
	    private ucOptions ucOptions1;
	    private Label label10;
	    private Label lblEmail;
	    private Label lblSubject;
	    private TextBox tbEmailSubject;
		private TabPage breadcrumbs;
		private ucBreadcrumbs ucBreadcrumbs;
		/// <summary>
		/// Shared data object that bindUserControls hands to every bindable user control, so those
		/// controls all edit the same instance.
		/// </summary>
		private Data properties;
	    /// <summary>
	    /// True only while Loading removes tab pages, which lets handlers tell those removals apart
	    /// from user actions; it is reset to false before any node is selected.
	    /// </summary>
	    private bool _internalChange = false;

	    /// <summary>
	    /// Stores the parent and sets the data mode before InitializeComponent runs, then applies
	    /// the default UI font after it. That order lets the shared font replace whatever font
	    /// initialization set. Localization runs last, so it sees the fully built form and its
	    /// components container.
	    /// </summary>
	    public EditDialog(ThemeEditor parent) 
		{
			_parent = parent;
			_dataMode = DataMode.Unknown;
			InitializeComponent();
            // Setting the form font after InitializeComponent lets child controls that do not set
            // their own font pick it up through ambient font inheritance.
            Font = C1.Util.UIUtils.GetDefaultFont();
			// Uses the components container as well as the form, so localized text can reach
			// non-control components such as the tooltip and image list.
			C1.Util.Localization.C1Localizer.LocalizeInheritedForm(this, components);
		}//end .ctor

		/// <summary>
		/// Passes the theme's platform straight through; with _theme still null this throws
		/// NullReferenceException.
		/// </summary>
		public PlatformConstants Platform
		{
			get { return _theme.Platform; }
		}
		
		/// <summary>
		/// Prepares the visible state once OnLoad has built the tree. The tab control keeps only
		/// the page returned for _selectedNode, so the dialog shows one page at a time. It then
		/// selects nodes, focuses the tree and optionally updates the viewer.
		/// </summary>
		private void Loading() 
		{
			// Raised before the removals so that selection or tab change handlers triggered by
			// removing pages can see the change is internal.
			_internalChange = true;
			TabPage tab = GetNodeTabPage(_selectedNode);
			// Walks backwards because removing a page shifts the indexes of later pages. For
			// example, with three pages and the kept page at index 1, index 2 is removed, index 1
			// is kept and index 0 is removed, and no page is skipped. If GetNodeTabPage returns
			// null, no page matches and all pages are removed.
			for (int i = tabControl.TabPages.Count - 1; i >= 0; i--) 
			{
				if (tabControl.TabPages[i] != tab) 
				{
					tabControl.TabPages.Remove(tabControl.TabPages[i]);
				}
			}
			_internalChange = false;
	 		
			// Selecting the layout node first and then _selectedNode means the layout node's
			// selection handling always runs at least once. When the two nodes are the same, the
			// second call repeats the first.
			SelectNode(_layoutNode);
			SelectNode(_selectedNode);
			// Gives keyboard focus to the tree so arrow keys move between property nodes straight
			// away.
			treePropView.Select();
			// Processes pending window messages, such as painting and layout caused by the tab
			// removal and node selection, before the viewer is updated.
			System.Windows.Forms.Application.DoEvents();

			// The viewer refresh comes last so it reflects the node selection made above.
			if (_mustUpdateViewer) 
			{
				UpdateViewer();
			}
		}
		
		/// <summary>
		/// Walks the control tree depth first from ctrl. Each child that implements
		/// IBindableUserControl is given the form's BindingContext and the shared properties
		/// object. The walk does not descend into such a child, so a bindable control is
		/// responsible for its own inner controls. Every other child is searched recursively, which
		/// finds bindable controls nested inside tab pages and panels at any depth.
		/// </summary>
		private void bindUserControls(Control ctrl)
		{
			for (int i = 0; i < ctrl.Controls.Count; ++i)
			{
                // The as cast yields null for controls that do not implement the interface, which
                // sends them to the recursive branch instead of the binding call.
                if (ctrl.Controls[i] as IBindableUserControl != null)
				{
                    (ctrl.Controls[i] as IBindableUserControl).SetBindings(this.BindingContext, properties);
                }
				else
					bindUserControls(ctrl.Controls[i]);
			}
		}

		#region load

		/// <summary>
		/// Finishes setting up the dialog after the handle exists and before it is first shown.
		/// Bindings are handled first, then the panels are built and the tree is filled. Loading
		/// runs last because it depends on the tree nodes and tab pages being in place.
		/// </summary>
		protected override void OnLoad(EventArgs e) 
		{
			// The base call raises the Load event before any of the set-up below, so Load handlers
			// see the form before binding and tree filling.
			base.OnLoad (e);

			// For HTML themes the layout width and height spinners lose all their data bindings,
			// so they no longer read or write bound values. Other platforms keep whatever bindings
			// those controls already had.
			if (_theme.Platform == PlatformConstants.d2hPlatformHTML) 
			{
				layoutWidth.DataBindings.Clear();
				layoutHeight.DataBindings.Clear();
			}
			// Binding starts from the form itself, so every bindable user control on every tab
			// page is found. This runs before Loading removes pages from the tab control.
			bindUserControls(this);
			InitializePanels();
			FillTreeNodes();
			// Loading must run after FillTreeNodes, because it resolves and selects tree nodes and
			// prunes tab pages based on them.
			Loading();
		}

		#endregion

		/// <summary>
		/// Follows the standard dispose pattern. The components container is disposed only on an
		/// explicit dispose (disposing true), not during finalization. The base Dispose always
		/// runs, whatever the flag.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are touched only when disposing is true, because during
			// finalization they may already have been finalized.
			if( disposing )
			{
				// The null check covers the case where components was never assigned.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call disposes the form's child controls and releases the window handle, and
			// it runs in both cases.
			base.Dispose( disposing );
		}

	}
}
