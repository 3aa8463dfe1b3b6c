/*
 * Connects the Editor, Table and Insert ribbon tabs to whichever XHTMLEditor is current. The
 * constructor looks up ribbon items by their string IDs and attaches shared handlers. Each handler
 * tells items apart by comparing the sender with the stored fields, then calls the matching editor
 * operation. Setting Editor moves the editor event subscriptions to the new instance, rebuilds the
 * style gallery and calls UpdateState, which writes the selection state back onto item Enabled and
 * Pressed values. The _updatingState flag is shared across the class: while it is set, Pressed
 * changes made from code are not sent back to the editor. The class also keeps the floating style
 * sheet editor and the modal rule style editor in step with their toggles, and draws gallery
 * thumbnails, previewing a hovered style after a timer delay and undoing that preview afterward.
 */
namespace DocToHelpUI
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml;

	using C1.Util;
	using C1.Win.C1Editor;
	using C1.Win.C1Editor.Internal;
	using C1.Win.C1Editor.UICustomization;
	using C1.Win.C1Ribbon;

	using CSSEditor;
	using CSSEditor.CSSModel;

	using DocToHelpUI.Properties;

	using HorizontalAlignment = C1.Win.C1Editor.UICustomization.HorizontalAlignment;

	// Handles Ribbon UI logic for HTML editing.
	public class RibbonHandlerEditor
	{
		// The main form of the application.
		private D2HMainForm _mainForm;

		// The ribbon control.
		private C1.Win.C1Ribbon.C1Ribbon _ribbon;

		// The editor currently being manipulated.
		private XHTMLEditor _editor;

		// The float/modeless style rule editor.
		private RuleStyleEditor _frmStyleEditor;

		// A flag indicating the ribbon is currently updating its state.
		private bool _updatingState;

		// Tracks find and replace actions.
		private D2HFindReplaceSupport _findReplaceSupport;

		// Group 'Editor': QAT and Clipboard group
		// QAT
		private C1.Win.C1Ribbon.RibbonButton _btnUndo;
		private C1.Win.C1Ribbon.RibbonButton _btnRedo;
		private C1.Win.C1Ribbon.RibbonButton _btnSaveAll;
		private C1.Win.C1Ribbon.RibbonButton _btnQuickPrint;
		private C1.Win.C1Ribbon.RibbonButton _btnPrintPreview;

		// Clipboard
		private RibbonSplitButton _btnPaste;
		private RibbonButton _btnCut;
		private RibbonButton _btnCopy;
		private RibbonButton _btnPasteFormatted;
		private RibbonButton _btnPasteUnformatted;

		// Group 'Editor': Formatting group
		private RibbonToggleButton _btnNumbering;
		private RibbonToggleButton _btnBullets;
		private RibbonToggleButton _btnDefinitions;
		private RibbonToggleButton _btnBigFont;
		private RibbonToggleButton _btnSmallFont;
		private RibbonToggleButton _btnBold;
		private RibbonToggleButton _btnItalic;
		private RibbonToggleButton _btnSubscript;
		private RibbonToggleButton _btnSuperscript;
		private RibbonMenu _menuChangeCase;
		private RibbonButton _btnClearFormat;
		private RibbonButton _btnHorizontalLine;
		private RibbonButton _btnIndentIncrease;
		private RibbonButton _btnIndentDecrease;
		private RibbonMenu _mnuBulletsList;
		private RibbonMenu _mnuNumbersList;
		/// <summary>
		/// Pressed state mirrors whether the document's XhtmlType is Transitional;
		/// UpdateLocalFormattingButtons writes it and LocalFormattingAvailabilityChanged reacts to
		/// user clicks.
		/// </summary>
		private RibbonToggleButton _btnAllowLocalFormatting;
		/// <summary>
		/// The items of this toolbar and the next have their Enabled value and the toolbars their
		/// visibility set from whether local formatting is allowed.
		/// </summary>
		private RibbonToolBar _tlbLocalFormatting1;
		private RibbonToolBar _tlbLocalFormatting2;
		private RibbonToggleButton _btnAlignTextLeft;
		private RibbonToggleButton _btnAlignTextCenter;
		private RibbonToggleButton _btnAlignTextRight;
		private RibbonToggleButton _btnAlignTextJustify;
		private RibbonToggleButton _btnUnderline;
		private RibbonToggleButton _btnStrikethrough;
		private RibbonColorPicker _btnHighlightColor;
		private RibbonColorPicker _btnFontColor;
		private RibbonFontComboBox _cbxFontName;
		private RibbonComboBox _cbxFontSize;

		// Group 'Editor':  Styles group
		private RibbonGallery _styleGallery;
		/// <summary>
		/// Pressed state mirrors whether the shared floating style sheet editor is shown for the
		/// current document.
		/// </summary>
		private RibbonToggleButton _btnShowStyleSheetEditor;
		/// <summary>
		/// Pressed state mirrors whether _frmStyleEditor is open; OnCloseForm and
		/// OnStyleEditorLaunched keep the two in step.
		/// </summary>
		private RibbonToggleButton _btnShowStyleEditor;

		// Group 'Editor':  Editing group
		private RibbonButton _btnFind;
		private RibbonButton _btnReplace;
		private RibbonButton _btnSpell;

		// Group 'Table'
		// Insert table sub-group
		private RibbonMenu _mnuSelectTable;
		private RibbonMenu _mnuTableProperties;
		private RibbonMenu _mnuDeleteTable;
		private RibbonButton _btnInsertTable;
		private RibbonButton _btnInsertRowBefore;
		private RibbonButton _btnInsertRowAfter;
		private RibbonButton _btnInsertColumnBefore;
		private RibbonButton _btnInsertColumnAfter;
		private RibbonButton _btnDeleteColumn;
		private RibbonButton _btnDeleteRow;
		private RibbonButton _btnDeleteTable;
		private RibbonButton _btnSelectTable;
		private RibbonButton _btnSelectRow;
		private RibbonButton _btnSelectCells;
		private RibbonButton _btnSelectColumn;
		private RibbonButton _btnTableProperties;
		private RibbonButton _btnColumnProperties;
		private RibbonButton _btnRowProperties;
		private RibbonButton _btnCellProperties;

		// Table headers sub-group
		private RibbonToggleButton _btnColumnHeader;
		private RibbonToggleButton _btnRowHeader;

		// Table merge sub-group
		private RibbonButton _btnMergeCells;
		private RibbonButton _btnSplitCells;
		private RibbonButton _btnSplitTable;

		// Table alignment sub-group
		private RibbonToggleButton _btnAlignTopLeft;
		private RibbonToggleButton _btnAlignTopCenter;
		private RibbonToggleButton _btnAlignTopRight;
		private RibbonToggleButton _btnAlignCenterLeft;
		private RibbonToggleButton _btnAlignCenterCenter;
		private RibbonToggleButton _btnAlignCenterRight;
		private RibbonToggleButton _btnAlignBottomLeft;
		private RibbonToggleButton _btnAlignBottomCenter;
		private RibbonToggleButton _btnAlignBottomRight;

		// Style Preview Image
		private RuleStylePreview _stylePreview;

		// Represents whether a style is currently being previewed.
		private bool _isStylePreviewing;

		// Represents the gallery item being tracked for style preview.
		private RibbonGalleryItem _highlightedItem;

		// For style preview
		System.Windows.Forms.Timer _timer;

		/// <summary>
		///  Initializes a new instance of the RibbonHandlerEditor class.
		/// </summary>
		/// <param name="mainForm">
		/// Main form.
		/// </param>
		/// <param name="ribbon">
		/// Ribbon ui.
		/// </param>
		public RibbonHandlerEditor(D2HMainForm mainForm, C1Ribbon ribbon)
		{
			// ConnectEventHandlers must run before Visible is assigned, because the Visible setter
			// reads _btnSaveAll, _btnQuickPrint and _btnPrintPreview, which are looked up there.
			_mainForm = mainForm;
			_ribbon = ribbon;
			// Gallery thumbnails take their text color and type icon from the ribbon VisualStyle,
			// so a style change redraws them all through PopulateStyleGallery.
			_ribbon.VisualStyleChanged += _ribbon_VisualStyleChanged;

			// Style Preview Setup
			_stylePreview = new RuleStylePreview(PreviewType.SingleLine);
			// A single-line preview with one copy of the preview text; SetStyleRuleForGalleryItem
			// draws these images into the upper band of each gallery thumbnail.
			_stylePreview.PreviewTextQuantity = 1;
			_stylePreview.PreviewText = CSSEditor.Constants.StylePreviewText;
			_isStylePreviewing = false;
			_highlightedItem = null;
			_timer = new System.Windows.Forms.Timer();
			// This is a 500 ms hover delay. The tick handler applies the highlighted style as a
			// preview only after the pointer has rested on a gallery item this long. The handler
			// stops the timer, so it fires once per highlight.
			_timer.Interval = 500;
			_timer.Tick += _timer_Tick;

			// Find and Replace intitialization
			_findReplaceSupport = new D2HFindReplaceSupport(_mainForm, ribbon);

			// Connect event handlers
			ConnectEventHandlers();

			// indicate that the editor tab is not visible
			Visible = false;

			// Initialize SynchronizationHelper.
			InitializeSynchronizationHelper();
		}

		/// <summary>
		/// Raised near the end of an UpdateState pass, after all items have been refreshed, so
		/// listeners see the finished ribbon state.
		/// </summary>
		public event EventHandler StateUpdated;

		public XHTMLEditor Editor
		{
			get
			{
				return _editor;
			}

			// Reassigning the same editor skips the resubscribe and the gallery rebuild, but still
			// re-syncs the style sheet editor toggle and calls UpdateState.
			set
			{
				if (_editor != value)
				{
					// close editors if no more editors are headed
					if (RuleStyleEditor.RunningInstance != null)
					{
						// A running rule style editor is closed when the editor changes.
						// RunningInstance is then read back, and the toggle mirrors whether one is
						// still running.
						CloseForm(RuleStyleEditor.RunningInstance);
						_frmStyleEditor = RuleStyleEditor.RunningInstance;
						_btnShowStyleEditor.Pressed = (_frmStyleEditor != null);
					}

					// unsubscribe events
					if (_editor != null)
					{
						// Unsubscribing before the reassignment stops events from the previous
						// editor from driving this ribbon. SelectionChanged and
						// TablePropertiesChanged both route to the same state refresh.
						_editor.DocumentLoaded -= _editor_DocumentLoaded;
						_editor.SelectionChanged -= _editor_InputPositionChanged;
						_editor.TablePropertiesChanged -= _editor_InputPositionChanged;
						_editor.StyleEditorStateChanged -= _editor_StyleEditorStateChanged;
					}

					// assign editor
					_editor = value;
					EditorFocusSaver.Editor = _editor;

					// attach new event handlers
					if (_editor != null)
					{
						_editor.DocumentLoaded += _editor_DocumentLoaded;
						_editor.SelectionChanged += _editor_InputPositionChanged;
						_editor.TablePropertiesChanged += _editor_InputPositionChanged;
						_editor.StyleEditorStateChanged += _editor_StyleEditorStateChanged;
					}

					// The gallery is rebuilt from the new editor's style sheets; with a null
					// editor it is left as it was.
					PopulateStyleGallery();
				}

				// There are three cases. A visible floating style sheet editor is either pointed
				// at the new document or hidden. With none visible, a document marked as having
				// one open gets it reopened in the design views. Otherwise a pressed toggle is
				// released when the editor has none open.
				if (StyleSheetEditorProvider.RunningInstance != null &&
					StyleSheetEditorProvider.RunningInstance.IsEditorVisible)
				{
					// a float style sheet editor exists

					if (_editor != null && _editor.IsStyleSheetEditorOpened && !String.IsNullOrEmpty(_editor.DocumentFileName))
					{
						// editor provides closed style sheet editor but editor is opened
						// this scenario occurs when user switches from editor tab to editor tab
						_btnShowStyleSheetEditor.Pressed = (StyleSheetEditorProvider.RunningInstance != null &&
							StyleSheetEditorProvider.RunningInstance.IsEditorVisible);
						// The existing floating window is given a provider for the new document's
						// style sheets instead of a second window being created.
						IStyleSheetsProvider floatSsep = new XHTMLEditorStyleSheetsProvider(_editor);
						StyleSheetEditorProvider.RunningInstance.StyleSheetsProvider = floatSsep;
					}
					else
					{
						// editor is closed, so hide style sheet editor
						StyleSheetEditorProvider.HideRunningEditor();
						// The toggle is set from the provider after hiding, so it shows pressed
						// only if a visible editor still remains.
						_btnShowStyleSheetEditor.Pressed = (StyleSheetEditorProvider.RunningInstance != null &&
							StyleSheetEditorProvider.RunningInstance.IsEditorVisible);
					}
				}
				else
				{
					// no float style sheet editor

					if (_editor != null && _editor.IsStyleSheetEditorOpened && !String.IsNullOrEmpty(_editor.DocumentFileName)
						&& (_editor.ViewMode == XHTMLEditorViewModes.Design || _editor.ViewMode == XHTMLEditorViewModes.DesignWithMarkers))
					{
						// editor provides opened style sheet editor but there is no editor
						// this scenario occurs when style sheet editor was opened from File->Documents->Styles menu
						_btnShowStyleSheetEditor.Pressed = true;
						// The click handler is called directly with the toggle already pressed, so
						// the same open path as a user click creates or shows the floating editor
						// and binds it to this document.
						_btnShowStyleGrid_Click(_btnShowStyleSheetEditor, EventArgs.Empty);
					}
					else
					{
						// set value only on clicking
						if (_btnShowStyleSheetEditor.Pressed)
						{
							if (_editor == null || !_editor.IsStyleSheetEditorOpened)
							{
								_btnShowStyleSheetEditor.Pressed = false;
							}
						}
					}
				}

				// This runs even when the editor reference did not change, so reassigning the same
				// editor still refreshes every item state.
				UpdateState();
			}
		}

		/// <summary>
		/// The Editor tab needs only an editor; Table and Insert also need the Design or
		/// DesignWithMarkers view. For example, an editor in Source view enables Editor but
		/// disables Table and Insert. A null editor disables all three and leaves the selected tab
		/// alone.
		/// </summary>
		public void SetTabsEnabled(XHTMLEditor editor, bool selectEditorTab)
		{
			bool enable = editor != null;
			bool isDesign = enable && (editor.ViewMode == XHTMLEditorViewModes.Design
										|| editor.ViewMode == XHTMLEditorViewModes.DesignWithMarkers);

			_ribbon.Tabs["Editor"].Enabled = enable;
			_ribbon.Tabs["Table"].Enabled = enable && isDesign;
			_ribbon.Tabs["Insert"].Enabled = enable && isDesign;

			if (enable)
			{
				if (selectEditorTab)
				{
					_ribbon.SelectedTab = _ribbon.Tabs["Editor"];
				}
			}
		}

		/// <summary>
		/// Items are found by their string IDs in the ribbon layout and cast to concrete types, so
		/// an ID missing from the layout or bound to another item type fails here, at construction.
		/// Related items share one handler that tells them apart by reference, so any field a
		/// handler compares against must be assigned in this method.
		/// </summary>
		private void ConnectEventHandlers()
		{
			// Connect the QAT event handlers
			_btnUndo = (RibbonButton)_ribbon.Qat.Items["Undo"];
			_btnRedo = (RibbonButton)_ribbon.Qat.Items["Redo"];
			_btnSaveAll = (RibbonButton)_ribbon.Qat.Items["SaveAll"];
			_btnQuickPrint = (RibbonButton)_ribbon.Qat.Items["QuickPrint"];
			_btnPrintPreview = (RibbonButton)_ribbon.Qat.Items["PrintPreview"];
			_btnUndo.Click += _btnQAT_Click;
			_btnRedo.Click += _btnQAT_Click;
			_btnSaveAll.Click += _btnQAT_Click;
			_btnQuickPrint.Click += _btnQAT_Click;
			_btnPrintPreview.Click += _btnQAT_Click;

			// Connect Editor tab's 'Clipboard' group
			RibbonTab editTab = _ribbon.Tabs["Editor"];
			RibbonGroup subGroup = editTab.Groups["Clipboard"];
			_btnCut = (RibbonButton)subGroup.Items["Cut"];
			_btnCopy = (RibbonButton)subGroup.Items["Copy"];
			_btnPaste = (RibbonSplitButton)subGroup.Items["Paste"];
			_btnCut.Click += _btnClipboard_Click;
			_btnCopy.Click += _btnClipboard_Click;
			_btnPaste.Click += _btnClipboard_Click;
			// The two Paste dropdown entries are created in code rather than taken from the
			// layout. They and the split button itself all go to _btnClipboard_Click.
			_btnPasteFormatted = new RibbonButton("Paste", Resources.paste_16x16);
			_btnPasteUnformatted = new RibbonButton("Paste as Unformatted Text", Resources.paste_16x16);
			_btnPaste.Items.Add(_btnPasteFormatted);
			_btnPaste.Items.Add(_btnPasteUnformatted);
			_btnPasteFormatted.Click += _btnClipboard_Click;
			_btnPasteUnformatted.Click += _btnClipboard_Click;

			// Connect Editor tab's 'Formatting' group
			subGroup = editTab.Groups["Formatting"];
			_btnBold = (RibbonToggleButton)subGroup.Items["Bold"];
			_btnItalic = (RibbonToggleButton)subGroup.Items["Italic"];
			_btnSubscript = (RibbonToggleButton)subGroup.Items["Subscript"];
			_btnSuperscript = (RibbonToggleButton)subGroup.Items["Superscript"];
			_btnClearFormat = (RibbonButton)subGroup.Items["ClearFormat"];
			_menuChangeCase = (RibbonMenu)subGroup.Items["ChangeCase"];
			_btnBigFont = (RibbonToggleButton)subGroup.Items["BigFont"];
			_btnSmallFont = (RibbonToggleButton)subGroup.Items["SmallFont"];
			_btnHorizontalLine = (RibbonButton)subGroup.Items["HorizontalLine"];
			_btnIndentDecrease = (RibbonButton)subGroup.Items["IndentDecrease"];
			_btnIndentIncrease = (RibbonButton)subGroup.Items["IndentIncrease"];
			// Toggle buttons use PressedChanged rather than Click, so they also fire when
			// UpdateState writes Pressed. _btnFont_Click ignores those changes while
			// _updatingState is set.
			_btnBold.PressedChanged += _btnFont_Click;
			_btnItalic.PressedChanged += _btnFont_Click;
			_btnSubscript.PressedChanged += _btnFont_Click;
			_btnSuperscript.PressedChanged += _btnFont_Click;
			_btnBigFont.PressedChanged += _btnFont_Click;
			_btnSmallFont.PressedChanged += _btnFont_Click;
			_btnClearFormat.Click += _btnFont_Click;
			_btnHorizontalLine.Click += _btnFont_Click;
			_btnIndentDecrease.Click += _btnFont_Click;
			_btnIndentIncrease.Click += _btnFont_Click;
			// Each change-case entry stores its CharCasing name as the item ID. _btnFont_Click
			// parses that ID back into the enum for any plain button that matched no other
			// formatting field.
			AddMenuOption(_menuChangeCase, "&Sentence case.", CharCasing.Normal, _btnFont_Click);
			AddMenuOption(_menuChangeCase, "&lowercase", CharCasing.Lower, _btnFont_Click);
			AddMenuOption(_menuChangeCase, "&UPPERCASE", CharCasing.Upper, _btnFont_Click);
			AddMenuOption(_menuChangeCase, "&Capitalize Each Word", CharCasing.FirstUpper, _btnFont_Click);
			AddMenuOption(_menuChangeCase, "&tOGGLE cASE", CharCasing.UpperLower, _btnFont_Click);

			_btnNumbering = (RibbonToggleButton)subGroup.Items["Numbering"];
			_btnBullets = (RibbonToggleButton)subGroup.Items["Bullets"];
			_btnDefinitions = (RibbonToggleButton)subGroup.Items["Definitions"];
			_mnuBulletsList = (RibbonMenu)subGroup.Items["BulletsList"];
			_mnuNumbersList = (RibbonMenu)subGroup.Items["NumbersList"];
			_btnNumbering.PressedChanged += _btnParagraph_PressedChanged;
			_btnBullets.PressedChanged += _btnParagraph_PressedChanged;
			_btnDefinitions.PressedChanged += _btnParagraph_PressedChanged;
			// The bullet and number menus are filled when they drop down and emptied when they
			// close, so their entries reflect the style sheets and selection at the moment the
			// menu opens.
			_mnuBulletsList.DropDown += ListMenuDropDown;
			_mnuNumbersList.DropDown += ListMenuDropDown;
			_mnuBulletsList.DropDownClosed += ListMenuDropDownClosed;
			_mnuNumbersList.DropDownClosed += ListMenuDropDownClosed;

			// Local formatting
			_btnAllowLocalFormatting = (RibbonToggleButton)subGroup.Items["AllowLocalFormatting"];
			_tlbLocalFormatting1 = (RibbonToolBar)subGroup.Items["ToolBarLocalFormatting1"];
			_tlbLocalFormatting2 = (RibbonToolBar)subGroup.Items["ToolBarLocalFormatting2"];
			_btnAlignTextLeft = (RibbonToggleButton)subGroup.Items["AlignTextLeft"];
			_btnAlignTextCenter = (RibbonToggleButton)subGroup.Items["AlignTextCenter"];
			_btnAlignTextRight = (RibbonToggleButton)subGroup.Items["AlignTextRight"];
			_btnAlignTextJustify = (RibbonToggleButton)subGroup.Items["AlignTextJustify"];
			_btnUnderline = (RibbonToggleButton)subGroup.Items["Underline"];
			_btnStrikethrough = (RibbonToggleButton)subGroup.Items["Strikethrough"];
			_btnHighlightColor = (RibbonColorPicker)subGroup.Items["HighlightColor"];
			_btnFontColor = (RibbonColorPicker)subGroup.Items["FontColor"];
			_btnHighlightColor.Color = Color.Yellow;	// because "HighlightColor" is not predefined in RibbonColorPicker
			_btnHighlightColor.DefaultColor = Color.Yellow;
			_btnFontColor.Color = Color.Red;			// because "FontColor" is not predefined in RibbonColorPicker
			_btnFontColor.DefaultColor = Color.Red;
			// ShowAutomaticColor adds an automatic choice: white for highlighting and black for
			// text.
			_btnHighlightColor.ShowAutomaticColor = true;
			_btnHighlightColor.AutomaticColor = Color.White;
			_btnFontColor.ShowAutomaticColor = true;
			_btnFontColor.AutomaticColor = Color.Black;
			_cbxFontName = (RibbonFontComboBox)subGroup.Items["FontName"];
			_cbxFontSize = (RibbonComboBox)subGroup.Items["FontSize"];
			// These are the preset sizes in points. The combo text, whether picked or typed, is
			// passed as a string to the editor when ChangeCommitted fires.
			int[] fontSizes = new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
			foreach (int s in fontSizes)
			{
				_cbxFontSize.Items.Add(new RibbonButton(s.ToString()));
			}

			// The local formatting items act only while the document is Transitional XHTML, and
			// ApplyLocalFormatting returns early otherwise. The color pickers are wired on both
			// Click and SelectedColorChanged, and either event applies the picker's current color.
			_btnAllowLocalFormatting.Click += LocalFormattingAvailabilityChanged;
			_btnAlignTextLeft.PressedChanged += ApplyLocalFormatting;
			_btnAlignTextCenter.PressedChanged += ApplyLocalFormatting;
			_btnAlignTextRight.PressedChanged += ApplyLocalFormatting;
			_btnAlignTextJustify.PressedChanged += ApplyLocalFormatting;
			_btnUnderline.PressedChanged += ApplyLocalFormatting;
			_btnStrikethrough.PressedChanged += ApplyLocalFormatting;
			_btnHighlightColor.Click += ApplyLocalFormatting;
			_btnFontColor.Click += ApplyLocalFormatting;
			_btnHighlightColor.SelectedColorChanged += ApplyLocalFormatting;
			_btnFontColor.SelectedColorChanged += ApplyLocalFormatting;
			_cbxFontName.ChangeCommitted += ApplyLocalFormatting;
			_cbxFontSize.ChangeCommitted += ApplyLocalFormatting;

			// Connect Editor tab's 'Styles' group
			subGroup = editTab.Groups["Styles"];
			_styleGallery = (RibbonGallery)subGroup.Items["StyleGallery"];
			_btnShowStyleSheetEditor = (RibbonToggleButton)subGroup.Items["StyleGrid"];
			_btnShowStyleSheetEditor.Click += _btnShowStyleGrid_Click;
			_btnShowStyleEditor = (RibbonToggleButton)subGroup.Items["StyleEditor"];
			_btnShowStyleEditor.Click += _btnShowStyleEditor_Click;
			// The Styles group's dialog launcher opens the style sort dialog; an OK result
			// rebuilds the gallery in its new order.
			subGroup.DialogLauncherClick += StyleGroup_DialogLauncherClick;

			// Connect  Editor tab's 'Editing' group
			subGroup = editTab.Groups["Editing"];
			_btnFind = (RibbonButton)subGroup.Items["Find"];
			_btnReplace = (RibbonButton)subGroup.Items["Replace"];
			_btnSpell = (RibbonButton)subGroup.Items["Spell"];
			// Find and Replace share one handler, which passes whether the sender is the Find
			// button.
			_btnFind.Click += _btnFindReplace_Click;
			_btnReplace.Click += _btnFindReplace_Click;
			_btnSpell.Click += _btnSpell_Click;

			// Connect Table tab's 'Table' group
			RibbonTab tableTab = _ribbon.Tabs["Table"];
			subGroup = tableTab.Groups["Table"];
			_btnInsertTable = (RibbonButton)subGroup.Items["InsertTable"];
			_mnuSelectTable = (RibbonMenu)subGroup.Items["SelectTable"];
			// The select, properties and delete menus set their entries' Enabled values when they
			// drop down, from the table selection at that moment, instead of on every UpdateState.
			_mnuSelectTable.DropDown += SelectTableMenu_DropDown;
			_btnSelectTable = (RibbonButton)_mnuSelectTable.Items["SelectTable"];
			_btnSelectRow = (RibbonButton)_mnuSelectTable.Items["SelectRow"];
			_btnSelectCells = (RibbonButton)_mnuSelectTable.Items["SelectCell"];
			_btnSelectColumn = (RibbonButton)_mnuSelectTable.Items["SelectColumn"];
			_mnuTableProperties = (RibbonMenu)subGroup.Items["TableProperties"];
			_mnuTableProperties.DropDown += TablePropertiesMenu_DropDown;
			_btnTableProperties = (RibbonButton)_mnuTableProperties.Items["TableProperties"];
			_btnCellProperties = (RibbonButton)_mnuTableProperties.Items["CellProperties"];
			_btnColumnProperties = (RibbonButton)_mnuTableProperties.Items["ColumnProperties"];
			_btnRowProperties = (RibbonButton)_mnuTableProperties.Items["RowProperties"];

			// Remove the Columns and Rows buttons to a new popup button
			//   Deletions sub-group
			subGroup = tableTab.Groups["RowsColumns"];
			_mnuDeleteTable = (RibbonMenu)subGroup.Items["DeleteTable"];
			_mnuDeleteTable.DropDown += DeleteTableMenu_DropDown;
			_btnDeleteColumn = (RibbonButton)_mnuDeleteTable.Items["DeleteColumns"];
			_btnDeleteRow = (RibbonButton)_mnuDeleteTable.Items["DeleteRows"];
			_btnDeleteTable = (RibbonButton)_mnuDeleteTable.Items["DeleteTable"];
			_btnInsertRowBefore = (RibbonButton)subGroup.Items["InsertRowBefore"];
			_btnInsertRowAfter = (RibbonButton)subGroup.Items["InsertRowAfter"];
			_btnInsertColumnBefore = (RibbonButton)subGroup.Items["InsertColumnBefore"];
			_btnInsertColumnAfter = (RibbonButton)subGroup.Items["InsertColumnAfter"];

			// Connect Table tab's 'Table Headers' group
			subGroup = tableTab.Groups["TableHeaders"];
			_btnColumnHeader = (RibbonToggleButton)subGroup.Items["ColumnHeader"];
			_btnRowHeader = (RibbonToggleButton)subGroup.Items["RowHeader"];

			// Connect Table tab's 'Table Attributes' group
			subGroup = tableTab.Groups["TableMerge"];
			_btnMergeCells = (RibbonButton)subGroup.Items["MergeCells"];
			_btnSplitCells = (RibbonButton)subGroup.Items["SplitCells"];
			_btnSplitTable = (RibbonButton)subGroup.Items["SplitTable"];

			// Connect Table tab's 'Table Attributes' group
			subGroup = tableTab.Groups["TableAlignment"];

			// The nine cell alignment buttons sit in three toggle groups, one for each vertical
			// position, and each group holds left, center and right.
			RibbonToggleGroup alignGroup = (RibbonToggleGroup)subGroup.Items["AlignTop"];
			_btnAlignTopLeft = (RibbonToggleButton)alignGroup.Items["AlignTopLeft"];
			_btnAlignTopCenter = (RibbonToggleButton)alignGroup.Items["AlignTopCenter"];
			_btnAlignTopRight = (RibbonToggleButton)alignGroup.Items["AlignTopRight"];

			alignGroup = (RibbonToggleGroup)subGroup.Items["AlignCenter"];
			_btnAlignCenterLeft = (RibbonToggleButton)alignGroup.Items["AlignCenterLeft"];
			_btnAlignCenterCenter = (RibbonToggleButton)alignGroup.Items["AlignCenterCenter"];
			_btnAlignCenterRight = (RibbonToggleButton)alignGroup.Items["AlignCenterRight"];

			alignGroup = (RibbonToggleGroup)subGroup.Items["AlignBottom"];
			_btnAlignBottomLeft = (RibbonToggleButton)alignGroup.Items["AlignBottomLeft"];
			_btnAlignBottomCenter = (RibbonToggleButton)alignGroup.Items["AlignBottomCenter"];
			_btnAlignBottomRight = (RibbonToggleButton)alignGroup.Items["AlignBottomRight"];

			// All table commands share _btnTable_Click, which compares the sender against these
			// fields to pick the TableAction, the selection call or the alignment pair.
			_btnInsertTable.Click += _btnTable_Click;
			_btnInsertRowBefore.Click += _btnTable_Click;
			_btnInsertRowAfter.Click += _btnTable_Click;
			_btnInsertColumnBefore.Click += _btnTable_Click;
			_btnInsertColumnAfter.Click += _btnTable_Click;
			_btnDeleteColumn.Click += _btnTable_Click;
			_btnDeleteRow.Click += _btnTable_Click;
			_btnDeleteTable.Click += _btnTable_Click;
			_btnSelectTable.Click += _btnTable_Click;
			_btnSelectRow.Click += _btnTable_Click;
			_btnSelectColumn.Click += _btnTable_Click;
			_btnSelectCells.Click += _btnTable_Click;
			_btnSplitTable.Click += _btnTable_Click;
			_btnTableProperties.Click += _btnTable_Click;
			_btnColumnProperties.Click += _btnTable_Click;
			_btnRowProperties.Click += _btnTable_Click;
			_btnCellProperties.Click += _btnTable_Click;
			_btnRowHeader.Click += _btnTable_Click;
			_btnColumnHeader.Click += _btnTable_Click;
			_btnMergeCells.Click += _btnTable_Click;
			_btnSplitCells.Click += _btnTable_Click;
			_btnSplitTable.Click += _btnTable_Click;
			_btnAlignTopLeft.Click += _btnTable_Click;
			_btnAlignTopCenter.Click += _btnTable_Click;
			_btnAlignTopRight.Click += _btnTable_Click;
			_btnAlignCenterLeft.Click += _btnTable_Click;
			_btnAlignCenterCenter.Click += _btnTable_Click;
			_btnAlignCenterRight.Click += _btnTable_Click;
			_btnAlignBottomLeft.Click += _btnTable_Click;
			_btnAlignBottomCenter.Click += _btnTable_Click;
			_btnAlignBottomRight.Click += _btnTable_Click;

			EditorFocusSaver.Connect(_ribbon);
		}

		/// <summary>
		/// This runs after the toggle has changed, so Pressed is the requested state. Released
		/// means switch to Strictly XHTML and strip local formatting; pressed means allow it by
		/// switching to Transitional. _updatingState is held for the whole method so that Pressed
		/// values restored here do not re-enter this handler or reach ApplyLocalFormatting.
		/// </summary>
		private void LocalFormattingAvailabilityChanged(object sender, System.EventArgs e)
		{
			if (_editor != null && !_updatingState)
			{
				_updatingState = true;
				try
				{
					C1.Win.C1Editor.C1Editor editor = _editor.Editor;
					DialogResult choise = DialogResult.OK;

					if (!_btnAllowLocalFormatting.Pressed)
					{
						// A stored value of None means the warning is still shown. Ticking the
						// do-not-show box and confirming stores Yes, so later switches skip the
						// prompt. Cancel presses the toggle again and returns, and the finally
						// block still re-syncs the buttons.
						if (Settings.Default.ShowRemoveLocalFormattingDialog == DialogResult.None)
						{
							using (InfoBox infoBox = new InfoBox())
							{
								infoBox.NotShowAgainEnabled = true;
								infoBox.Caption = Resources.sApplicationName;
								choise = infoBox.Show(
										editor,
										Resources.sRemoveLocalFormattingMessage,
										MessageBoxButtons.OKCancel,
										MessageBoxIcon.Warning);

								if (infoBox.NotShowAgain && choise == DialogResult.OK)
								{
									Settings.Default.ShowRemoveLocalFormattingDialog = DialogResult.Yes;
								}
							}

							if (choise == DialogResult.Cancel)
							{
								_btnAllowLocalFormatting.Pressed = true;
								return;
							}
						}

						// The type is switched before RemoveLocalFormatting runs. If the removal
						// returns false, the type goes back to Transitional and the toggle is
						// pressed again, so document and toggle agree.
						editor.XhtmlType = XhtmlType.Strictly;
						if (!_editor.RemoveLocalFormatting())
						{
							editor.XhtmlType = XhtmlType.Transitional;
							_btnAllowLocalFormatting.Pressed = true;
						}

						// Undo and Redo enablement is read again after the removal attempt.
						UpdateHistoryButtons();
					}
					else
					{
						// This mirrors the branch above for the opposite direction: a stored None
						// shows the prompt, and confirming with do-not-show ticked stores Yes.
						if (Settings.Default.ShowAllowLocalFormattingDialog == DialogResult.None)
						{
							using (InfoBox infoBox = new InfoBox())
							{
								infoBox.NotShowAgainEnabled = true;
								infoBox.Caption = Resources.sApplicationName;
								choise = infoBox.Show(
										editor,
										Resources.sAllowLocalFormattingMessage,
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Warning);

								if (infoBox.NotShowAgain && choise == DialogResult.Yes)
								{
									Settings.Default.ShowAllowLocalFormattingDialog = DialogResult.Yes;
								}
							}

							// Answering No releases the toggle again and leaves the document
							// Strictly typed.
							if (choise == DialogResult.No)
							{
								_btnAllowLocalFormatting.Pressed = false;
								return;
							}
						}

						editor.XhtmlType = XhtmlType.Transitional;
						editor.RaiseOnChanged(new DocumentChangedEventArgs(false));
					}

					// The toolbars follow the type that resulted, which stays Strictly when the
					// user went ahead but can differ from the click when removal failed.
					SetLocalFormattingToolbarsVisibility(editor.XhtmlType == XhtmlType.Transitional);
				}
				finally
				{
					_updatingState = false;
					UpdateLocalFormattingButtons();
				}
			}
		}

		/// <summary>
		/// Releasing an alignment toggle sends TextAlignment.Default rather than another alignment;
		/// for example, pressing Center sets Center and releasing it sets Default. Calls made while
		/// _updatingState is set, such as when UpdateState reads values back into the toggles, are
		/// ignored so the read-back does not rewrite the document.
		/// </summary>
		private void ApplyLocalFormatting(object sender, EventArgs e)
		{
			if (_editor != null && !_updatingState)
			{
				if (_editor.Editor.XhtmlType != XhtmlType.Transitional)
				{
					return;
				}

				if (object.Equals(sender, _btnAlignTextLeft))
				{
					_editor.Alignment = _btnAlignTextLeft.Pressed ? TextAlignment.Left : TextAlignment.Default;
				}
				else if (object.Equals(sender, _btnAlignTextCenter))
				{
					_editor.Alignment = _btnAlignTextCenter.Pressed ? TextAlignment.Center : TextAlignment.Default;
				}
				else if (object.Equals(sender, _btnAlignTextRight))
				{
					_editor.Alignment = _btnAlignTextRight.Pressed ? TextAlignment.Right : TextAlignment.Default;
				}
				else if (object.Equals(sender, _btnAlignTextJustify))
				{
					_editor.Alignment = _btnAlignTextJustify.Pressed ? TextAlignment.Justify : TextAlignment.Default;
				}
				else if (object.Equals(sender, _btnUnderline))
				{
					_editor.Underline = _btnUnderline.Pressed;
				}
				else if (object.Equals(sender, _btnStrikethrough))
				{
					_editor.Strikethrough = _btnStrikethrough.Pressed;
				}
				else if (object.Equals(sender, _btnHighlightColor))
				{
					_editor.HighlightColor = _btnHighlightColor.Color;
				}
				else if (object.Equals(sender, _btnFontColor))
				{
					_editor.FontColor = _btnFontColor.Color;
				}
				else if (object.Equals(sender, _cbxFontName))
				{
					// Font name and size are sent as the combo text, so a typed size such as "13"
					// goes through as typed even though it is not in the preset list.
					_editor.FontName = _cbxFontName.Text;
				}
				else if (object.Equals(sender, _cbxFontSize))
				{
					_editor.FontSize = _cbxFontSize.Text;
				}
			}
		}

		/// <summary>
		/// Only one floating style sheet editor exists, reached through
		/// StyleSheetEditorProvider.RunningInstance. Pressing the toggle opens or reuses it for the
		/// current document. Releasing it closes the window, unless one exists while this editor is
		/// not marked as owning it, in which case the toggle is pressed again.
		/// </summary>
		private void _btnShowStyleGrid_Click(object sender, EventArgs e)
		{
			RibbonToggleButton btn = sender as RibbonToggleButton;
			if (btn != null && btn == _btnShowStyleSheetEditor)
			{
				// if editor is present procedure is the same for all cases: we should set value for
				// an editor and open/show the form itself.
				IStyleSheetEditor styleSheetEditor = StyleSheetEditorProvider.RunningInstance;
				if (_btnShowStyleSheetEditor.Pressed)
				{
					if (_editor != null)
					{
						// The editor is disabled while the style sheet window is prepared and is
						// enabled again once the window is shown.
						_editor.Enabled = false;

						// unsubscribe from style editor events
						RuleStyleEditor styleEditor = RuleStyleEditor.RunningInstance;
						if (styleEditor != null)
						{
							// Any running rule style editor is closed before the style sheet
							// editor is shown.
							styleEditor.Close();
						}

						IStyleSheetsProvider ssp = new XHTMLEditorStyleSheetsProvider(_editor);
						if (styleSheetEditor == null)
						{
							// GetEditor creates new instance of style sheet editor and shows window owned by main window with right parent
							styleSheetEditor = StyleSheetEditorProvider.GetEditor();
						}

						styleSheetEditor.StyleSheetsProvider = ssp;
						// Each handler is removed before it is added, so binding the same window
						// instance again does not attach it twice.
						styleSheetEditor.ApplyStyle -= OnApplyStyle;
						styleSheetEditor.ApplyStyle += OnApplyStyle;
						styleSheetEditor.EditorClosed -= _styleSheetEditor_OnEditorClosed;
						styleSheetEditor.EditorClosed += _styleSheetEditor_OnEditorClosed;
						styleSheetEditor.StyleEditorLaunched -= OnStyleEditorLaunched;
						styleSheetEditor.StyleEditorLaunched += OnStyleEditorLaunched;
						styleSheetEditor.SubscribeForStyleSheetEditorControlEvents();

						styleSheetEditor.ShowOrActivate();
						_editor.IsStyleSheetEditorOpened = true;
						_editor.Enabled = true;
						//// added to make caret visible and re paint whole editor
						//// workaround for C1 problem: when form is closed before first activation there is no caret in c1
						_editor.AfterStyleSheetEditorOpened();
					}
				}
				else
				{
					// no non-float (modal) style sheet editors are allowed
					if (!_editor.IsStyleSheetEditorOpened && styleSheetEditor != null)
					{
						// A style sheet window that this editor did not open is left as it is, and
						// the toggle goes back to pressed.
						_btnShowStyleSheetEditor.Pressed = true;
						return;
					}

					styleSheetEditor.CloseEditor();

					_editor.IsStyleSheetEditorOpened = false;
				}

				styleSheetEditor = null;
			}
		}

		/// <summary>
		/// Method OnEditorClosed event handler for StyleSlectEditor.
		/// </summary>
		/// <param name="sender">
		/// Object sender.
		/// </param>
		/// <param name="e">
		/// Event args.
		/// </param>
		private void _styleSheetEditor_OnEditorClosed(object sender, EventArgs e)
		{
			// Keeps the editor's flag and the toggle in step when the floating window is closed
			// from its own controls rather than from the ribbon.
			if (_editor != null)
				{
					_editor.IsStyleSheetEditorOpened = false;
				}

			_btnShowStyleSheetEditor.Pressed = false;
		}

		/// <summary>
		/// Without any style sheets, the toggle is released and a warning is shown instead of
		/// opening the editor. Pressing the toggle builds a rule editor for a new style and shows
		/// it modally, owned by the main form. Releasing it closes the tracked instance.
		/// </summary>
		private void _btnShowStyleEditor_Click(object sender, EventArgs e)
		{
			RibbonToggleButton btn = sender as RibbonToggleButton;

			if (btn != null && btn == _btnShowStyleEditor && _editor != null) // there is only one toggle button for two editors so check button by instance
			{
				if (_editor.AllStyleSheets.Count == 0)
				{
					_btnShowStyleEditor.Pressed = false;
					MessageBox.Show(Resources.sFormattingNoStyleSheets, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (_btnShowStyleEditor.Pressed)
				{
					try
					{
						// The ribbon and the editor are disabled while the form is built and bound
						// to the document. They are enabled again in finally, even if setup
						// throws, before the modal ShowDialog call.
						_ribbon.Enabled = false;
						_editor.Enabled = false;
						_frmStyleEditor = new RuleStyleEditor();
						_frmStyleEditor.Visible = false;
						_frmStyleEditor.EditNewStyle(new XHTMLEditorStyleSheetsProvider(_editor), true);
						SubscribeForStyleEditorEvents(_frmStyleEditor);
					}
					finally
					{
						_ribbon.Enabled = true;
						_editor.Enabled = true;
					}

					// ShowDialog blocks until the form closes. OnCloseForm, subscribed just above,
					// then clears _frmStyleEditor and releases the toggle.
					_frmStyleEditor.ShowDialog(D2HMainForm.FindMainForm());
					_editor.Focus();
				}
				else
				{
					if (_frmStyleEditor != null)
					{
						CloseForm(_frmStyleEditor);
						_frmStyleEditor = null;
					}
				}
			}
		}

		/// <summary>
		/// Removing each handler before adding it keeps it attached once when the same form is
		/// subscribed again, as can happen through OnStyleEditorLaunched.
		/// </summary>
		private void SubscribeForStyleEditorEvents(RuleStyleEditor styleEditor)
		{
			if (styleEditor != null)
			{
				styleEditor.StyleSaved -= OnStyleSaved;
				styleEditor.StyleSaved += OnStyleSaved;
				styleEditor.ApplyStyle -= OnApplyStyle;
				styleEditor.ApplyStyle += OnApplyStyle;
				styleEditor.CloseForm -= OnCloseForm;
				styleEditor.CloseForm += OnCloseForm;
			}
		}

		/// <summary>
		/// A rule editor launched from the floating style sheet editor becomes _frmStyleEditor, so
		/// its save, apply and close events reach this ribbon and the toggle shows it as open.
		/// </summary>
		private void OnStyleEditorLaunched(object sender, EventArgs e)
		{
			_frmStyleEditor = RuleStyleEditor.RunningInstance;
			if (_frmStyleEditor != null)
			{
				SubscribeForStyleEditorEvents(_frmStyleEditor);
				_btnShowStyleEditor.Pressed = true;
			}
		}

		/// <summary>
		/// A saved rule appears in the floating style sheet editor by reloading its styles; without
		/// an editor or a floating window nothing happens.
		/// </summary>
		private void OnStyleSaved(object sender, StyleSavedEventArgs e)
		{
			if (_editor != null)
			{
				if (StyleSheetEditorProvider.RunningInstance != null)
				{
					StyleSheetEditorProvider.RunningInstance.LoadStyles();
				}
			}
		}

		/// <summary>
		/// A rule in the arguments is applied. Otherwise, when ClearFormatting is set, the current
		/// selection's formatting is cleared. In both cases focus goes back to the document.
		/// </summary>
		private void OnApplyStyle(object sender, StyleSavedEventArgs e)
		{
			if (sender != null && e != null && _editor != null)
			{
				if (e.StyleRule != null)
				{
					StyleRule rule = e.StyleRule;
					_editor.ApplyStyle(rule);
				}
				else if (e.ClearFormatting)
				{
					C1TextRange sel = _editor.Editor.GetSelectionRanges();
					if (sel != null)
					{
						sel.ClearFormatting();
					}
				}

				_editor.Focus();
			}
		}

		private void OnCloseForm(object sender, FormClosedEventArgs e)
		{
			Form formToClose = sender as Form;
			// Matching by reference means a close reported by any other form leaves the tracked
			// editor alone.
			if (formToClose != null && formToClose == _frmStyleEditor)
			{
				_frmStyleEditor = null;
				_btnShowStyleEditor.Pressed = false;
			}
		}

		/// <summary>
		/// When called off the UI thread, the call is re-sent through Invoke and this pass returns.
		/// On the UI thread the form is closed, then disposed if its handle exists and it is not
		/// already disposing or disposed. A null form is ignored.
		/// </summary>
		private static void CloseForm(Form form)
		{
			if (form != null)
			{
				if (form.InvokeRequired)
				{
					form.Invoke(new MethodInvoker(() => { CloseForm(form); }));
					return;
				}

				form.Close();
				if (form.IsHandleCreated && !form.Disposing && !form.IsDisposed)
				{
					form.Dispose();
				}

				form = null;
			}
		}

		/// <summary>
		/// Captures the SynchronizationContext of the constructing thread and the main form. If
		/// both are already set, for example by an earlier instance, they are left unchanged.
		/// </summary>
		private void InitializeSynchronizationHelper()
		{
			// Initialize SynchronizationHelper.
			if (SynchronizationHelper.WindowSynchronizationContext == null || SynchronizationHelper.SynchronizationControl == null)
			{
				SynchronizationHelper.WindowSynchronizationContext = System.Threading.SynchronizationContext.Current;
				SynchronizationHelper.SynchronizationControl = _mainForm;
			}
		}

		/// <summary>
		/// The sort dialog works on the current document's style sheets; an OK result repopulates
		/// the gallery so the new order shows.
		/// </summary>
		private void StyleGroup_DialogLauncherClick(object sender, EventArgs e)
		{
			if (_editor != null)
			{
				using (StyleSortForm sortForm = new StyleSortForm(new XHTMLEditorStyleSheetsProvider(_editor)))
				{
					if (sortForm.ShowDialog(_mainForm) == DialogResult.OK)
					{
						PopulateStyleGallery();
					}
				}
			}
		}

		/// <summary>
		/// For example, CharCasing.Upper gives the ID "Upper", which Enum.Parse in _btnFont_Click
		/// turns back into CharCasing.Upper.
		/// </summary>
		private void AddMenuOption(RibbonMenu menu, string text, CharCasing casing, EventHandler clickEvent)
		{
			RibbonButton item = new RibbonButton(text);
			item.ID = casing.ToString();
			item.Click += clickEvent;
			menu.Items.Add(item);
		}

		// Handles ribbon QAT (quick access toolbar) click event
		private void _btnQAT_Click(object sender, EventArgs e)
		{
			RibbonButton btn = sender as RibbonButton;
			// Save All goes to the main form and works without a current editor; the other QAT
			// commands need one.
			if (btn == _btnSaveAll)
			{
				_mainForm.SaveAllDocuments();
				return;
			}

			if (_editor != null)
			{
				if (btn == _btnUndo)
				{
					_editor.Undo();
				}
				else if (btn == _btnRedo)
				{
					_editor.Redo();
				}
				else if (btn == _btnQuickPrint)
				{
					_editor.Editor.Print(false);
				}
				else if (btn == _btnPrintPreview)
				{
					_editor.Editor.PrintPreview();
				}
			}
		}

		// Handles Ribbon 'Clipboard' group button click event
		private void _btnClipboard_Click(object sender, EventArgs e)
		{
			if (_editor != null)
			{
				// Focus is moved to the editor before the clipboard command runs.
				_editor.Focus();
				RibbonButton btn = sender as RibbonButton;
				// The split button is compared through its own typed variable. Its main part and
				// the formatted Paste entry both do a normal paste.
				RibbonSplitButton btn2 = sender as RibbonSplitButton;
				if (btn == _btnCut)
				{
					_editor.Cut();
				}
				else if (btn == _btnCopy)
				{
					_editor.Copy();
				}
				else if (btn2 == _btnPaste || btn == _btnPasteFormatted)
				{
					_editor.Paste();
				}
				else if (btn == _btnPasteUnformatted)
				{
					_editor.PasteAsUnformattedText();
				}
			}
		}

		// Handles Ribbon 'Formatting' group button click event
		private void _btnFont_Click(object sender, EventArgs e)
		{
			// Nothing is applied when there is no selection range. Toggle buttons pass their new
			// Pressed value straight to the matching editor property. Plain buttons run a one-time
			// command, and a plain button matching none of the named fields is treated as a
			// change-case entry.
			if (_editor != null && !_updatingState)
			{
				// Check if there's a selection to apply to.
				C1.Win.C1Editor.C1TextRange range = _editor.Editor.GetSelectionRanges();
				if (range != null)
				{
					// Synchronize the layout of the XHTMLEditor to the RibbonControl.
					RibbonToggleButton btn = sender as RibbonToggleButton;
					if (btn == _btnBold)
					{
						_editor.FontBold = _btnBold.Pressed;
					}
					else if (btn == _btnItalic)
					{
						_editor.FontItalic = _btnItalic.Pressed;
					}
					else if (btn == _btnSubscript)
					{
						_editor.Subscript = _btnSubscript.Pressed;
					}
					else if (btn == _btnSuperscript)
					{
						_editor.Superscript = _btnSuperscript.Pressed;
					}
					else if (btn == _btnBigFont)
					{
						_editor.FontBig = _btnBigFont.Pressed;
					}
					else if (btn == _btnSmallFont)
					{
						_editor.FontSmall = _btnSmallFont.Pressed;
					}
					else if (sender is RibbonButton)
					{
						RibbonButton normalBtn = sender as RibbonButton;
						if (normalBtn == _btnHorizontalLine)
						{
							_editor.InsertHorizontalLine();
						}
						else if (normalBtn == _btnClearFormat)
						{
							// Clearing acts on the range directly, so UpdateState is called
							// afterward to bring the toggles back in line with the text.
							range.ClearFormatting();
							UpdateState();
						}
						else if (normalBtn == _btnIndentDecrease)
						{
							_editor.IndentDecrease();
						}
						else if (normalBtn == _btnIndentIncrease)
						{
							_editor.IndentIncrease();
						}
						else
						{
							// The ID set by AddMenuOption is parsed back; Enum.Parse throws for an
							// ID that is not a CharCasing name.
							CharCasing casing = (CharCasing)Enum.Parse(typeof(CharCasing), normalBtn.ID);
							_editor.ChangeCase(casing);
						}
					}
				}
			}
		}

		/// <summary>
		/// Each QAT button is touched only if it is still in the QAT item collection. With no
		/// editor, both present buttons are disabled.
		/// </summary>
		private void UpdateHistoryButtons()
		{
			if (_ribbon.Qat.Items.Contains(_btnUndo))
			{
				_btnUndo.Enabled = (_editor != null) && _editor.CanUndo;
			}

			if (_ribbon.Qat.Items.Contains(_btnRedo))
			{
				_btnRedo.Enabled = (_editor != null) && _editor.CanRedo;
			}
		}

		/// <summary>
		/// Numbering and Bullets turn ordered and unordered lists on or off from the new Pressed
		/// value. Changes made during UpdateState are skipped, and nothing happens without a
		/// selection range.
		/// </summary>
		private void _btnParagraph_PressedChanged(object sender, EventArgs e)
		{
			if (_editor != null && !_updatingState)
			{
				// Check if there's a selection to apply to.
				C1TextRange range = _editor.Editor.GetSelectionRanges();
				if (range != null)
				{
					// Synchronize the layout of the C1Editor to the UI control.
					RibbonToggleButton btn = sender as RibbonToggleButton;
					if (btn == _btnNumbering)
					{
						_editor.OrderedList = btn.Pressed;
					}
					else if (btn == _btnBullets)
					{
						_editor.UnorderedList = btn.Pressed;
					}
					else if (sender is RibbonButton)
					{
						RibbonButton normalBtn = sender as RibbonButton;
						if (normalBtn == _btnDefinitions)
						{
							_editor.InsertDefinitionList();
						}
					}
				}
			}
		}

		// Handles ribbon 'Editor' tab 'Editing' group click event
		private void _btnFindReplace_Click(object sender, EventArgs e)
		{
			// Passes true for Find and false for Replace.
			_findReplaceSupport.Show(sender.Equals(_btnFind));
		}

		// Handle spell checking for the main form application.
		// Works with both the editor (WYYIWYG) and source editing panes.
		private void _btnSpell_Click(object sender, EventArgs e)
		{
			if (_editor != null)
			{
				// Invoke the spell check.
				RibbonButton btn = sender as RibbonButton;
				if (btn == _btnSpell)
				{
					_mainForm.SpellCheck();
				}

				// Return focus to the editor, if it is still open (the dialogs pump messages: the project may close meanwhile).
				if (_editor != null)
					_editor.Focus();
			}
		}

		private void _timer_Tick(object sender, EventArgs e)
		{
			// The timer stops itself, so the preview runs once per highlight. The style sheet
			// editor's active-style highlight is switched off while the preview is applied, then
			// switched on again. A successful apply sets _isStylePreviewing so that
			// UndoPreviewStyle reverts it.
			_timer.Stop();
			ShowActiveStyleInStyleList = false;
			if (ApplyStyle(_highlightedItem))
			{
				_isStylePreviewing = true;
			}

			ShowActiveStyleInStyleList = true;
		}

		// Invoked when the highlighted style has changed.
		private void _styleGallery_HighlightedItemChanged(object sender, GalleryEventArgs e)
		{
			// Any earlier preview is undone before the next item's delay starts; a null item only
			// cancels.
			UndoPreviewStyle();
			if (e.GalleryItem != null)
			{
				_highlightedItem = e.GalleryItem;
				_timer.Start();
			}
		}

		// Undo a previewed style, if one is being previewed.
		private void UndoPreviewStyle()
		{
			// Lock to prevent recursion.
			lock (this)
			{
				// Always stop the timer, since we may be completely cancelling the process.
				_timer.Stop();
				ShowActiveStyleInStyleList = false;

				// Undo the style preview.
				if (_isStylePreviewing)
				{
					// The preview is reverted with the editor's Undo; this happens only when the
					// tick handler reported that a style was applied.
					_editor.Undo();
				}

				ShowActiveStyleInStyleList = true;
				_isStylePreviewing = false;
			}
		}

		// Invoked when the a ribbon gallery item has been selected.
		private void item_Click(object sender, EventArgs e)
		{
			// The preview flag is cleared first, so the clicked style stays: a later mouse leave
			// calls UndoPreviewStyle, which then has nothing to undo.
			_isStylePreviewing = false;
			ShowActiveStyleInStyleList = true;
			ApplyStyle(_styleGallery.SelectedItem);
			_editor.Focus();
		}

		// Gets or sets whether the style editor highlights the applied style.
		private bool ShowActiveStyleInStyleList
		{
			get
			{
				// Without a floating style sheet editor, the getter returns false and the setter
				// does nothing.
				IStyleSheetEditor ssHost = StyleSheetEditorProvider.RunningInstance;
				return (ssHost != null && ssHost.ShowActiveStyle);
			}

			set
			{
				IStyleSheetEditor ssHost = StyleSheetEditorProvider.RunningInstance;
				if (ssHost != null)
				{
					ssHost.ShowActiveStyle = value;
				}
			}
		}

		// Applies a style in the gallery.
		private bool ApplyStyle(RibbonGalleryItem item)
		{
			// Returns false when the item carries no StyleRule, as with the empty placeholder, or
			// when the editor's CanApply rejects the rule.
			bool styleApplied = false;
			StyleRule rule = item.Tag as StyleRule;
			if (rule != null && _editor.CanApply(rule))
			{
				_editor.ApplyStyle(rule);
				styleApplied = true;
			}

			return styleApplied;
		}

		// Invoked when the mouse leaves a gallery item.
		// Cancels any ongoing style preview.
		private void item_MouseLeave(object sender, EventArgs e)
		{
			// Leaving an item cancels a pending preview timer and undoes an applied preview.
			UndoPreviewStyle();
		}

		// Handles Ribbon 'Table' group book button click event
		private void _btnTable_Click(object sender, EventArgs e)
		{
			// Commands act on the inner C1Editor. Property buttons open the item editor for the
			// table, column group, row or cell, and alignment buttons pass a horizontal and
			// vertical pair; for example, AlignBottomRight passes Right and Bottom.
			if (_editor != null)
			{
				RibbonButton btn = sender as RibbonButton;
				if (btn == _btnInsertTable)
				{
					_editor.Editor.NewItem(XHTMLTagIndexes.Table);
				}
				else if (btn == _btnDeleteTable)
				{
					_editor.Editor.ProcessTable(TableAction.DeleteTable);
				}
				else if (btn == _btnDeleteRow)
				{
					_editor.Editor.ProcessTable(TableAction.DeleteRow);
				}
				else if (btn == _btnDeleteColumn)
				{
					_editor.Editor.ProcessTable(TableAction.DeleteColumn);
				}
				else if (btn == _btnSelectCells)
				{
					_editor.Editor.Selection.SelectTableCell();
				}
				else if (btn == _btnSelectRow)
				{
					_editor.Editor.Selection.SelectTableRow();
				}
				else if (btn == _btnSelectColumn)
				{
					_editor.Editor.Selection.SelectTableColumn();
				}
				else if (btn == _btnSelectTable)
				{
					_editor.Editor.Selection.SelectTable();
				}
				else if (btn == _btnInsertRowBefore)
				{
					_editor.Editor.ProcessTable(TableAction.InsertRowBefore);
				}
				else if (btn == _btnInsertRowAfter)
				{
					_editor.Editor.ProcessTable(TableAction.InsertRowAfter);
				}
				else if (btn == _btnInsertColumnBefore)
				{
					_editor.Editor.ProcessTable(TableAction.InsertColumnBefore);
				}
				else if (btn == _btnInsertColumnAfter)
				{
					_editor.Editor.ProcessTable(TableAction.InsertColumnAfter);
				}
				else if (btn == _btnTableProperties)
				{
					_editor.Editor.EditItem(XHTMLTagIndexes.Table);
				}
				else if (btn == _btnColumnProperties)
				{
					_editor.Editor.EditItem(XHTMLTagIndexes.TableColgroup);
				}
				else if (btn == _btnRowProperties)
				{
					_editor.Editor.EditItem(XHTMLTagIndexes.TableRow);
				}
				else if (btn == _btnCellProperties)
				{
					_editor.Editor.EditItem(XHTMLTagIndexes.TableCell);
				}
				else if (btn == _btnMergeCells)
				{
					_editor.Editor.ProcessTable(TableAction.MergeCell);
				}
				else if (btn == _btnSplitCells)
				{
					_editor.Editor.ProcessTable(TableAction.SplitCell);
				}
				else if (btn == _btnAlignTopLeft)
				{
					_editor.Editor.ProcessTable(HorizontalAlignment.Left, VerticalAlignment.Top);
				}
				else if (btn == _btnAlignTopCenter)
				{
					_editor.Editor.ProcessTable(HorizontalAlignment.Center, VerticalAlignment.Top);
				}
				else if (btn == _btnAlignTopRight)
				{
					_editor.Editor.ProcessTable(HorizontalAlignment.Right, VerticalAlignment.Top);
				}
				else if (btn == _btnAlignCenterLeft)
				{
					_editor.Editor.ProcessTable(HorizontalAlignment.Left, VerticalAlignment.Center);
				}
				else if (btn == _btnAlignCenterCenter)
				{
					_editor.Editor.ProcessTable(HorizontalAlignment.Center, VerticalAlignment.Center);
				}
				else if (btn == _btnAlignCenterRight)
				{
					_editor.Editor.ProcessTable(HorizontalAlignment.Right, VerticalAlignment.Center);
				}
				else if (btn == _btnAlignBottomLeft)
				{
					_editor.Editor.ProcessTable(HorizontalAlignment.Left, VerticalAlignment.Bottom);
				}
				else if (btn == _btnAlignBottomCenter)
				{
					_editor.Editor.ProcessTable(HorizontalAlignment.Center, VerticalAlignment.Bottom);
				}
				else if (btn == _btnAlignBottomRight)
				{
					_editor.Editor.ProcessTable(HorizontalAlignment.Right, VerticalAlignment.Bottom);
				}
			}
		}

		/// <summary>
		/// Select Table needs only the caret inside a table; each other entry is enabled from the
		/// matching single row, column or cell selection test.
		/// </summary>
		private void SelectTableMenu_DropDown(object sender, EventArgs e)
		{
			if (_editor != null)
			{
				Selection select = _editor.Editor.Selection;
				_btnSelectTable.Enabled = select.IsInsideTable;

				// Enable only if a full row is selected.
				_btnSelectRow.Enabled = select.IsSingleRowSelected;

				// Enable only if a full column is selected.
				_btnSelectColumn.Enabled = select.IsSingleColumnSelected;

				// Enable only if one or more cells are selected (but less than 1 row or 1 column)
				_btnSelectCells.Enabled = select.IsSingleCellSelected;
			}
		}

		/// <summary>
		/// Deleting rows or columns needs a selection made only of cells; deleting the table needs
		/// only the caret inside a table.
		/// </summary>
		private void DeleteTableMenu_DropDown(object sender, EventArgs e)
		{
			if (_editor != null)
			{
				Selection select = _editor.Editor.Selection;

				// Enable only if detected table
				_btnDeleteColumn.Enabled = select.AreOnlyCellsSelected;
				_btnDeleteRow.Enabled = select.AreOnlyCellsSelected;
				_btnDeleteTable.Enabled = select.IsInsideTable;
			}
		}

		/// <summary>
		/// Each properties entry is enabled by the same selection tests as the Select menu, read
		/// when the menu opens.
		/// </summary>
		private void TablePropertiesMenu_DropDown(object sender, EventArgs e)
		{
			if (_editor != null)
			{
				Selection select = _editor.Editor.Selection;
				_btnTableProperties.Enabled = select.IsInsideTable;
				_btnCellProperties.Enabled = select.IsSingleCellSelected;
				_btnColumnProperties.Enabled = select.IsSingleColumnSelected;
				_btnRowProperties.Enabled = select.IsSingleRowSelected;
			}
		}

		/// <summary>
		/// Repopulates the style gallery when the ribbon visual style changes.
		/// </summary>
		/// <param name="sender">
		/// Object sender.
		/// </param>
		/// <param name="e">
		/// EventArgs.
		/// </param>
		private void _ribbon_VisualStyleChanged(object sender, EventArgs e)
		{
			PopulateStyleGallery();
		}

		/// <summary>
		/// Entries from the previous opening are cleared first, even when no editor is set. Non-tag
		/// List styles from all style sheets are kept when their list-style-type fits this menu,
		/// sorted by display string and added as toggles. The Numbers menu also gets restart and
		/// continue commands.
		/// </summary>
		private void ListMenuDropDown(object sender, EventArgs e)
		{
			RibbonMenu menu = sender as RibbonMenu;
			bool isBulletsMenu = menu == _mnuBulletsList;
			menu.Items.Clear();

			if (_editor != null && !_updatingState)
			{
				StyleSheet[] array = new StyleSheet[_editor.AllStyleSheets.Count];
				_editor.AllStyleSheets.CopyTo(array, 0);
				List<StyleRule> styleInList = new List<StyleRule>();
				foreach (StyleRule styleRule in StyleSheetManager.GetFlatStyleList(array))
				{
					if (!styleRule.IsTag() && styleRule.StyleType == CSSEditor.CSSModel.StyleType.List)
					{
						string listStyle = (styleRule.Style != null) ? styleRule.Style.GetPropertyValue("list-style-type") : null;
						// A rule with no list-style-type, or with none, passes both tests and
						// shows in both menus.
						bool isTypeApproapriate = isBulletsMenu ? IsBulletsListStyle(listStyle) : IsNumberListStyle(listStyle);
						if (isTypeApproapriate)
						{
							styleInList.Add(styleRule);
						}
					}
				}

				C1TextRange selection = _editor.Editor.Selection;
				bool styleApplied = false;
				styleInList.Sort(StyleByDisplayStringComparer);
				foreach (StyleRule styleRule in styleInList)
				{
					RibbonToggleButton item = new RibbonToggleButton();

					item.Text = styleRule.GetDisplayString();
					item.Tag = styleRule;
					// Only the first applied style in sorted order is shown pressed. For example,
					// with sorted styles A, B and C where B and C are both applied to the
					// selection, B is pressed and C is not.
					item.Pressed = styleApplied ? false : IsStyleApplied(styleRule, selection);
					styleApplied = styleApplied || item.Pressed; // this ensures that only one item will be marked
					// The handler is attached after Pressed is set, so the initial value does not
					// apply or remove a style.
					item.PressedChanged += ListStyleButtonClick;
					menu.Items.Add(item);
				}

				// Include number items for Numbers, not for Bullets.
				if (!isBulletsMenu)
				{
					menu.Items.Add(new RibbonSeparator());

					RibbonButton restartNumbering = new RibbonButton();
					restartNumbering.Text = Resources.sRestartNumbering;
					restartNumbering.SmallImage = Resources.restart_numbering_16x16;
					restartNumbering.Click += RestartNumberingClick;
					// Both commands are enabled from the selection at opening time; continuing
					// needs a numbered list before the selection.
					restartNumbering.Enabled = IsRestartNumberingEnabled(selection);
					menu.Items.Add(restartNumbering);

					RibbonButton continueNumbering = new RibbonButton();
					continueNumbering.Text = Resources.sContinueNumbering;
					continueNumbering.SmallImage = Resources.continue_numbering_16x16;
					continueNumbering.Click += ContinueNumberingClick;
					continueNumbering.Enabled = IsContinueNumberingEnabled(selection);
					menu.Items.Add(continueNumbering);
				}
			}
		}

		private void ListMenuDropDownClosed(object sender, EventArgs e)
		{
			RibbonMenu menu = sender as RibbonMenu;
			// Entries are discarded on close, and the next drop-down builds them again from
			// current data.
			menu.Items.Clear();
		}

		private void ListStyleButtonClick(object sender, EventArgs e)
		{
			RibbonToggleButton button = sender as RibbonToggleButton;
			if (button != null)
			{
				// Pressing an entry applies its rule when CanApply allows it; releasing it removes
				// the list style rather than applying another one.
				if (button.Pressed)
				{
					StyleRule rule = button.Tag as StyleRule;
					if (rule != null && _editor.CanApply(rule))
					{
						_editor.ApplyStyle(rule);
					}
				}
				else
				{
					_editor.RemoveListStyle();
				}
			}
		}

		/// <summary>
		/// Null or empty counts as a bullet style. "none" is accepted both here and in
		/// IsNumberListStyle.
		/// </summary>
		private bool IsBulletsListStyle(string listStyle)
		{
			// When no list style specified, the default is "disc".
			return
				String.IsNullOrEmpty(listStyle) ||
				String.Equals(listStyle, "disc", StringComparison.OrdinalIgnoreCase) ||
				String.Equals(listStyle, "circle", StringComparison.OrdinalIgnoreCase) ||
				String.Equals(listStyle, "square", StringComparison.OrdinalIgnoreCase) ||
				String.Equals(listStyle, "none", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Names are compared ignoring case, so "Upper-Roman" matches upper-roman.
		/// </summary>
		private bool IsNumberListStyle(string listStyle)
		{
			// When no list style specified, the default is "decimal".
			return
				String.IsNullOrEmpty(listStyle) ||
				String.Equals(listStyle, "decimal", StringComparison.OrdinalIgnoreCase) ||
				String.Equals(listStyle, "lower-roman", StringComparison.OrdinalIgnoreCase) ||
				String.Equals(listStyle, "upper-roman", StringComparison.OrdinalIgnoreCase) ||
				String.Equals(listStyle, "lower-alpha", StringComparison.OrdinalIgnoreCase) ||
				String.Equals(listStyle, "upper-alpha", StringComparison.OrdinalIgnoreCase) ||
				String.Equals(listStyle, "none", StringComparison.OrdinalIgnoreCase);
		}

		private bool IsStyleApplied(StyleRule styleRule, C1TextRange selection)
		{
			bool applied = false;
			string selector;
			string className;
			// The selector text is split into a selector and a class name, and the selection is
			// tested for that class; an unparseable selector counts as not applied.
			bool parsed = CssParseHelper.ParseStyleRuleSelector(styleRule.SelectorText, out selector, out className);
			if (parsed)
			{
				applied = selection.IsClassApplied(className);
			}

			return applied;
		}

		private int StyleByDisplayStringComparer(StyleRule style1, StyleRule style2)
		{
			// Orders by display string using string.CompareTo, which compares by culture rather
			// than ordinally.
			return style1.GetDisplayString().CompareTo(style2.GetDisplayString());
		}

		private void RestartNumberingClick(object sender, System.EventArgs e)
		{
			_editor.RestartNumbering();
		}

		private void ContinueNumberingClick(object sender, System.EventArgs e)
		{
			_editor.ContinueNumbering();
		}

		private bool IsRestartNumberingEnabled(C1TextRange selection)
		{
			return _editor.IsRestartNumberingEnabled(selection);
		}

		private bool IsContinueNumberingEnabled(C1TextRange selection)
		{
			// Continue numbering is offered only when a numbered list exists before the selection.
			return _editor.GetNumberingListBeforeSelection(selection) != null;
		}

		private void _editor_DocumentLoaded(object sender, EventArgs e)
		{
			// A newly loaded document can bring other style sheets, so the gallery is rebuilt
			// before the item states are refreshed.
			PopulateStyleGallery();
			UpdateState();
		}

		private void _editor_InputPositionChanged(object sender, EventArgs e)
		{
			// Selection and table property changes refresh the ribbon, unless a refresh is already
			// running.
			if (_editor != null && !_updatingState)
			{
				UpdateState();
			}
		}

		private void _editor_StyleEditorStateChanged(object sender, EventArgs e)
		{
			// The editor asks for the rule style editor to be toggled. The toggle is flipped in
			// code and the click handler is run, which opens the editor if the toggle became
			// pressed and closes it otherwise.
			_btnShowStyleEditor.Pressed = !_btnShowStyleEditor.Pressed;
			_btnShowStyleEditor_Click(_btnShowStyleEditor, EventArgs.Empty);
		}

		/// <summary>
		/// Gets or sets a value indicating whether Getting or setting visible.
		/// </summary>
		private bool Visible
		{
			get
			{
				// Editor tab visibility stands for all three context tabs, which the setter always
				// changes together.
				return _ribbon.Tabs["Editor"].Visible;
			}

			set
			{
				// Acts only on a real change, so repeated UpdateState calls do not keep
				// reselecting ribbon tabs.
				if (value != Visible)
				{
					/* make tabs VISIBLE */
					DragTabPage selectedTabPage = _mainForm.TabControl.SelectedTab;
					string[] locs = { "Editor", "Table", "Insert" };
					foreach (string loc in locs)
					{
						RibbonTab contextTab = _ribbon.Tabs[loc];
						contextTab.Visible = value;
					}

					// The SelectedTab sets the focus to the tab page.
					// We don't want that for this event, so after selecting the tab, reset to the previous state.
					_mainForm.TabControl.SelectedTab = selectedTabPage;

					// Showing the tabs selects Editor; hiding them returns to Home.
					_ribbon.SelectedTab = _ribbon.Tabs[value ? "Editor" : "Home"];

					// SaveAll is touched only if it is still in the QAT; QuickPrint and
					// PrintPreview are set directly.
					if (_ribbon.Qat.Items.Contains(_btnSaveAll))
					{
						_btnSaveAll.Enabled = value;
					}

					_btnQuickPrint.Enabled = value;
					_btnPrintPreview.Enabled = value;
				}
			}
		}

		/// <summary>
		/// Reads the editor and its selection and writes Enabled and Pressed values for the mapped
		/// items. _updatingState is set around the pass, so the PressedChanged handlers fired by
		/// these writes return without calling the editor, and a nested call returns at once. With
		/// no editor, selection and range are null and each expression stops at its editor, range
		/// or isEditable check, leaving items disabled or released.
		/// </summary>
		private void UpdateState()
		{
			// Update the state.
			if (!_updatingState)
			{
				// Updating state lock; disallow recursion from occurring.
				_updatingState = true;

				try
				{
					// Update history buttons
					UpdateHistoryButtons();

					// Update 'Visible' tab
					Visible = (_editor != null) ? _editor.Enabled : false;

					Selection selection = (_editor != null) ? _editor.Editor.Selection : null;
					C1TextRange range = (_editor != null) ? _editor.Editor.GetSelectionRanges() : null;

					UpdateLocalFormattingButtons();

					// Inside a table caption, the list, definition and indent commands are
					// disabled; for example, a caret in a caption gives isInCaption true and so
					// isEditable false.
					bool isInCaption = (_editor != null) &&
						XmlNodeHelper.GetParentWithName(selection.Node, new List<string>() { "caption" }) != null;
					bool isEditable = (_editor != null) && !selection.IsInsideDefinitionTerm &&
						(!selection.IsInsideTable || !isInCaption);
					_btnNumbering.Enabled = isEditable && _editor.ListEnabled;
					_btnBullets.Enabled = isEditable && _editor.ListEnabled;
					_mnuBulletsList.Enabled = isEditable && _editor.ListEnabled;
					_mnuNumbersList.Enabled = isEditable && _editor.ListEnabled;
					_btnDefinitions.Enabled = isEditable;
					// A horizontal line or a new table can go outside tables, or inside one when a
					// single cell is selected, but not inside a definition term.
					_btnHorizontalLine.Enabled = (_editor != null) && !selection.IsInsideDefinitionTerm &&
						(!selection.IsInsideTable || selection.IsSingleCellSelected);
					_btnIndentDecrease.Enabled = isEditable && _editor.DecreaseIndentEnabled;
					_btnIndentIncrease.Enabled = isEditable && _editor.IncreaseIndentEnabled;

					_btnBold.Pressed = (range != null) && _editor.FontBold;
					_btnItalic.Pressed = (range != null) && _editor.FontItalic;
					_btnSuperscript.Pressed = (range != null) && _editor.Superscript;
					_btnSubscript.Pressed = (range != null) && _editor.Subscript;
					_btnNumbering.Pressed = (range != null) && _editor.OrderedList;
					_btnBullets.Pressed = (range != null) && _editor.UnorderedList;
					_btnDefinitions.Pressed = false;
					_btnBigFont.Pressed = (range != null) && _editor.FontBig;
					_btnSmallFont.Pressed = (range != null) && _editor.FontSmall;

					// table tab
					_btnInsertTable.Enabled = (_editor != null) && !selection.IsInsideDefinitionTerm &&
						(!selection.IsInsideTable || selection.IsSingleCellSelected);

					_btnInsertColumnBefore.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					_btnInsertColumnAfter.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					_btnInsertRowBefore.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					_btnInsertRowAfter.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					// Splitting needs a single spanned cell; merging needs a cell-only selection
					// that is more than one cell.
					_btnSplitCells.Enabled = (_editor != null) && selection.IsSingleSpanedCellSelected;

					_btnMergeCells.Enabled = (_editor != null) && selection.AreOnlyCellsSelected && !selection.IsSingleCellSelected;
					_mnuSelectTable.Enabled = (_editor != null) && selection.IsInsideTable;
					_mnuTableProperties.Enabled = (_editor != null) && selection.IsInsideTable;
					_mnuDeleteTable.Enabled = (_editor != null) && selection.IsInsideTable;

					_btnAlignTopLeft.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					_btnAlignTopCenter.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					_btnAlignTopRight.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					_btnAlignCenterLeft.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					_btnAlignCenterCenter.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					_btnAlignCenterRight.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					_btnAlignBottomLeft.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					_btnAlignBottomCenter.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;
					_btnAlignBottomRight.Enabled = (_editor != null) && selection.AreOnlyCellsSelected;

					_btnAlignTopLeft.Pressed = (_editor != null) && selection.IsAlignEquals(VerticalAlignment.Top, HorizontalAlignment.Left);
					_btnAlignTopCenter.Pressed = (_editor != null) && selection.IsAlignEquals(VerticalAlignment.Top, HorizontalAlignment.Center);
					_btnAlignTopRight.Pressed = (_editor != null) && selection.IsAlignEquals(VerticalAlignment.Top, HorizontalAlignment.Right);
					_btnAlignCenterLeft.Pressed = (_editor != null) && selection.IsAlignEquals(VerticalAlignment.Center, HorizontalAlignment.Left);
					_btnAlignCenterCenter.Pressed = (_editor != null) && selection.IsAlignEquals(VerticalAlignment.Center, HorizontalAlignment.Center);
					_btnAlignCenterRight.Pressed = (_editor != null) && selection.IsAlignEquals(VerticalAlignment.Center, HorizontalAlignment.Right);
					_btnAlignBottomLeft.Pressed = (_editor != null) && selection.IsAlignEquals(VerticalAlignment.Bottom, HorizontalAlignment.Left);
					_btnAlignBottomCenter.Pressed = (_editor != null) && selection.IsAlignEquals(VerticalAlignment.Bottom, HorizontalAlignment.Center);
					_btnAlignBottomRight.Pressed = (_editor != null) && selection.IsAlignEquals(VerticalAlignment.Bottom, HorizontalAlignment.Right);

					// Formatting, Styles, Table and Insert follow the design views. Editing also
					// stays enabled in Source view, while Spell inside it still needs a design
					// view.
					bool isDesignView = (_editor != null) && (_editor.ViewMode == XHTMLEditorViewModes.Design || _editor.ViewMode == XHTMLEditorViewModes.DesignWithMarkers);
					string[] tabIds = new string[] { "Formatting", "Styles" };
					foreach (string id in tabIds)
					{
						RibbonGroup ribbonTab = _ribbon.Tabs["Editor"].Groups[id];
						ribbonTab.Enabled = isDesignView;
					}

					_ribbon.Tabs["Table"].Enabled = isDesignView;
					_ribbon.Tabs["Insert"].Enabled = isDesignView;
					_ribbon.Tabs["Editor"].Groups["Editing"].Enabled = (_editor != null) && (isDesignView || _editor.ViewMode == XHTMLEditorViewModes.Source);

					// design tab
					_btnSpell.Enabled = isDesignView;
					_btnCopy.Enabled = (_editor != null) && _editor.CanCopy;
					_btnCut.Enabled = (_editor != null) && _editor.CanCut;
					// Paste is enabled when either formatted or plain text can be pasted; the
					// unformatted entry needs plain text.
					_btnPaste.Enabled = (_editor != null) && (_editor.CanPaste || _editor.CanPasteText);
					_btnPasteFormatted.Enabled = (_editor != null) && _btnPaste.Enabled;
					_btnPasteUnformatted.Enabled = (_editor != null) && _editor.CanPasteText;

					if (StateUpdated != null)
					{
						StateUpdated(this, EventArgs.Empty);
					}
				}
				finally
				{
					// Done updating the state; allow state updates to occur again.
					_updatingState = false;
				}
			}
		}

		private void SetLocalFormattingToolbarsVisibility(bool visible)
		{
			_tlbLocalFormatting1.Visible = visible;
			_tlbLocalFormatting2.Visible = visible;
		}

		private void UpdateLocalFormattingButtons()
		{
			// The allow toggle mirrors whether the document is Transitional and is enabled only in
			// EditorMode.Normal. When formatting is available in normal mode, the toolbar toggles
			// and combo boxes are read from the editor. Otherwise every toggle in the two toolbars
			// is released.
			bool isLocalFormattingAvailable = (_editor != null) && _editor.Editor.XhtmlType == XhtmlType.Transitional;
			_btnAllowLocalFormatting.Pressed = isLocalFormattingAvailable;
			_btnAllowLocalFormatting.Enabled = (_editor != null) && _editor.Editor.Mode == EditorMode.Normal;
			SetLocalFormattingToolbarsVisibility(isLocalFormattingAvailable);
			foreach (RibbonItem item in _tlbLocalFormatting1.Items)
			{
				item.Enabled = isLocalFormattingAvailable;
			}

			foreach (RibbonItem item in _tlbLocalFormatting2.Items)
			{
				item.Enabled = isLocalFormattingAvailable;
			}

			if (isLocalFormattingAvailable && _editor.Editor.Mode == EditorMode.Normal)
			{
				// Exactly one alignment toggle is pressed for Left, Center, Right or Justify;
				// Default leaves all four released.
				TextAlignment alignment = _editor.Alignment;
				_btnAlignTextLeft.Pressed = alignment == TextAlignment.Left;
				_btnAlignTextCenter.Pressed = alignment == TextAlignment.Center;
				_btnAlignTextRight.Pressed = alignment == TextAlignment.Right;
				_btnAlignTextJustify.Pressed = alignment == TextAlignment.Justify;
				_btnUnderline.Pressed = _editor.Underline;
				_btnStrikethrough.Pressed = _editor.Strikethrough;
				_cbxFontName.Text = _editor.FontName;
				_cbxFontSize.Text = _editor.FontSize;
			}
			else
			{
				foreach (RibbonItem item in _tlbLocalFormatting1.Items)
				{
					if (item is RibbonToggleButton)
					{
						((item as RibbonToggleButton)).Pressed = false;
					}
				}

				foreach (RibbonItem item in _tlbLocalFormatting2.Items)
				{
					if (item is RibbonToggleButton)
					{
						((item as RibbonToggleButton)).Pressed = false;
					}
				}
			}
		}

		#region Style Gallery
		private int StyleComparer(StyleRule style1, StyleRule style2)
		{
			// Orders first by SortOrder, then by display string. For example, SortOrder 1 "Zeta"
			// sorts before SortOrder 2 "Alpha".
			if (style1.SortOrder != style2.SortOrder)
			{
				return style1.SortOrder.CompareTo(style2.SortOrder);
			}

			return style1.GetDisplayString().CompareTo(style2.GetDisplayString());
		}

		private void SetStyleRuleForGalleryItem(RibbonGalleryItem item, StyleRule styleRule)
		{
			// Builds a bitmap the size of a gallery item. The rule preview sits in the band above
			// 32 px, with its bottom edge 2 px above that line; the name, with a type icon at the
			// left, is drawn below. A null rule gives the placeholder: bold text starting at 4,12
			// with no preview.
			item.Tag = styleRule;
			const int ImageUpperHeight = 32;
			Bitmap img = new Bitmap(_styleGallery.ItemSize.Width, _styleGallery.ItemSize.Height);
			Graphics g = Graphics.FromImage(img);

			g.FillRectangle(new SolidBrush(SystemColors.Window), 0, 0, img.Width, img.Height);

			TextFormatFlags format = TextFormatFlags.EndEllipsis;
			string styleName = (styleRule != null) ? styleRule.GetDisplayString() : Resources.sNoGalleryStyle;

			Color textColor;
			Image sampleIcon = null;
			// Text color and icon set follow the three Office2007 VisualStyle values; any other
			// style uses the system window text color and draws no icon.
			switch (_ribbon.VisualStyle)
			{
				case VisualStyle.Office2007Black:
					textColor = Color.FromArgb(255, 70, 70, 70);
					if (styleRule != null)
					{
						if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Paragraph)
						{
							sampleIcon = Resources.styleparagraphblack_6x8;
						}
						else if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.List)
						{
							sampleIcon = Resources.stylelistblack_6x8;
						}
						else if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Table)
						{
							sampleIcon = Resources.styletableblack_7x7;
						}
						else if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Character)
						{
							sampleIcon = Resources.stylecharacterblack_6x8;
						}
					}

					break;

				case VisualStyle.Office2007Blue:
					textColor = Color.FromArgb(255, 0, 21, 110);
					if (styleRule != null)
					{
						if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Paragraph)
						{
							sampleIcon = Resources.styleparagraphblue_6x8;

						}
						else if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.List)
						{
							sampleIcon = Resources.stylelistblue_6x8;

						}
						else if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Table)
						{
							sampleIcon = Resources.styletableblue_7x7;

						}
						else if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Character)
						{
							sampleIcon = Resources.stylecharacterblue_6x8;

						}
					}

					break;

				case VisualStyle.Office2007Silver:
					textColor = Color.FromArgb(255, 76, 83, 92);
					if (styleRule != null)
					{
						if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Paragraph)
						{
							sampleIcon = Resources.styleparagraphsilver_6x8;

						}
						else if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.List)
						{
							sampleIcon = Resources.stylelistsilver_6x8;

						}
						else if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Table)
						{
							sampleIcon = Resources.styletablesilver_7x7;

						}
						else if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Character)
						{
							sampleIcon = Resources.stylecharactersilver_6x8;

						}
					}

					break;

				default:
					textColor = SystemColors.WindowText;
					break;
			}

			string fontName = (Util.IsVista()) ? "Segoe UI" : "Tahoma";
			// For example, at 120 DPI DpiX is over 100, giving 6.5 pt; at 96 DPI the size is 8.25
			// pt.
			float size = (g.DpiX > 100) ? 6.5f : 8.25f;		// 6.5f in high dpi, 8.25f in normal

			Font font = new Font(fontName, size, (styleRule != null) ? FontStyle.Regular : FontStyle.Bold, GraphicsUnit.Point, 0);
			if (styleRule != null)
			{
				Image previewImage = _stylePreview.GetPreviewImage(styleRule, false);
				g.FillRectangle(new SolidBrush(Color.White), 0, ImageUpperHeight, img.Width, img.Height - ImageUpperHeight);
				g.DrawImage(previewImage, 0, ImageUpperHeight - previewImage.Height - 2);
				if (sampleIcon != null)
				{
					// The icon is centered between the 32 px line and 10 px above the bottom edge.
					// For example, with a 60 px item and an 8 px icon, ((60 - 10) + 32 - 8) / 2 =
					// 37; table and character icons move down one more pixel, to 38.
					int posY = ((img.Height - 10) + ImageUpperHeight - sampleIcon.Height) / 2;
					if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Table || styleRule.StyleType == CSSEditor.CSSModel.StyleType.Character)
					{
						posY++;
					}

					g.DrawImage(sampleIcon, 0, posY);
				}

				int iconWidth = (sampleIcon != null) ? sampleIcon.Width : 0;
				// The name starts right of the icon, or at the left edge when no icon was chosen,
				// and is cut with an ellipsis if too long.
				Rectangle nameTextRect = new Rectangle(iconWidth, ImageUpperHeight, img.Width - iconWidth, img.Height - ImageUpperHeight);
				TextRenderer.DrawText(g, styleName, font, nameTextRect, textColor, Color.White, format);
			}
			else
			{
				Rectangle nameTextRect = new Rectangle(4, 12, img.Width - 4, img.Height - 12);
				TextRenderer.DrawText(g, styleName, font, nameTextRect, textColor, Color.White, format);
			}

			// The font and Graphics are disposed, while the bitmap is kept as the item's image and
			// the name doubles as its tooltip.
			font.Dispose();
			g.Dispose();
			item.LargeImage = img;
			item.ToolTip = styleName;
		}

		private RibbonGalleryItem CreateGalleryItem()
		{
			// Items start empty; SetStyleRuleForGalleryItem later sets the tag and image. Click
			// and MouseLeave tie each item into the apply and preview-undo handling.
			RibbonGalleryItem item = new RibbonGalleryItem(null, null);
			item.Click += item_Click;
			item.MouseLeave += item_MouseLeave;
			return item;
		}

		internal void PopulateStyleGallery()
		{
			PopulateStyleGallery(null);
		}

		/// <summary>
		/// Existing items are reused: only the surplus is removed or the shortfall added, then
		/// every item is redrawn with its rule. BeginUpdate and EndUpdate bracket the change, any
		/// exception during the rebuild is caught and dropped, and EndUpdate still runs.
		/// </summary>
		internal void PopulateStyleGallery(StyleRule activeStyle)
		{
			try
			{
				_styleGallery.Items.BeginUpdate();

				// Start by populating the StyleGallery.
				if (_editor != null)
				{
					StyleSheet[] styleSheets = new StyleSheet[_editor.AllStyleSheets.Count];
					_editor.AllStyleSheets.CopyTo(styleSheets, 0);

					List<StyleRule> styleInGallery = new List<StyleRule>();
					foreach (StyleRule style in StyleSheetManager.GetFlatStyleList(styleSheets))
					{
						if (style.ShowInGallery && !style.IsTag())
						{
							styleInGallery.Add(style);
						}
					}

					Array.Clear(styleSheets, 0, styleSheets.Length);

					if (styleInGallery.Count == 0)
					{
						// The gallery is rebuilt only when it is not already the single
						// placeholder whose Tag is null.
						if (_styleGallery.Items.Count != 1 || _styleGallery.Items[0].Tag != null)
						{
							_styleGallery.Items.Clear();

							// We need an empty place-holder.
							_styleGallery.Items.Add(CreateGalleryItem());
							SetStyleRuleForGalleryItem(_styleGallery.Items[0], null);
						}
					}
					else
					{
						// Sort the list.
						styleInGallery.Sort(StyleComparer);

						// Normalize the count of the gallery.
						int remainder = _styleGallery.Items.Count - styleInGallery.Count;
						if (remainder > 0)
						{
							// Too many items, must remove.
							for (int i = 0; i < remainder; i++)
							{
								_styleGallery.Items.RemoveAt(_styleGallery.Items.Count - 1);
							}
						}
						else if (remainder < 0)
						{
							// Not enough items, must add.
							for (int i = 0; i < -remainder; i++)
							{
								_styleGallery.Items.Add(CreateGalleryItem());
							}
						}

						// Update the items to the current styles.
						for (int i = 0; i < styleInGallery.Count; i++)
						{
							SetStyleRuleForGalleryItem(_styleGallery.Items[i], styleInGallery[i]);
						}
					}

					// With no active style, the editor is asked to show its actual style.
					// Otherwise the given selector is passed to the floating editor and to the
					// main form's gallery selection.
					if (activeStyle == null)
					{
						_editor.ShowActualStyle();
					}
					else
					{
						string[] styleNames = new string[] { activeStyle.SelectorText };
						if (StyleSheetEditorProvider.RunningInstance != null)
						{
							StyleSheetEditorProvider.RunningInstance.SetActiveStyle(styleNames);
						}

						if (_mainForm != null)
						{
							_mainForm.SetActiveStyleInGallery(styleNames);
						}

						Array.Clear(styleNames, 0, styleNames.Length);
						styleNames = null;
					}
				}
			}
			catch
			{
			}
			finally
			{
				_styleGallery.Items.EndUpdate();
			}
		}

		internal void SetActiveStyle(string[] styleNames)
		{
			// Picks the first requested name that resolves to a gallery style and selects the
			// gallery item holding that same rule instance. A null name list or editor, or no
			// style sheets, returns without touching the gallery.
			if (styleNames == null || _editor == null)
			{
				return;
			}

			IStyleSheetsProvider styleSheetsProvider = new XHTMLEditorStyleSheetsProvider(_editor);
			StyleSheet[] styleSheets = styleSheetsProvider.GetStyleSheets();
			if (styleSheets == null || styleSheets.Length == 0)
			{
				return;
			}

			StyleRule selectedStyle = null;
			bool found = false;
			// Names are tried in order. For each name, style sheets are searched from last to
			// first and up each parent chain, stopping at a sheet that has no file name.
			for (int j = 0, count = styleNames.Length; !found && j < count; j++)
			{
				// styles are ordered from general to more close
				// need to start search from the closest styles
				for (int i = styleSheets.Length - 1; i >= 0 && !found; i--)
				{
					for (StyleSheet ss = styleSheets[i]; ss != null && !String.IsNullOrEmpty(ss.FileName); ss = ss.ParentStyleSheet as StyleSheet)
					{
						selectedStyle = ss.GetStyleRule(styleNames[j]) as StyleRule;
						if (selectedStyle != null && selectedStyle.ShowInGallery && !selectedStyle.IsTag())
						{
							// found general selector of type p.className
							// we should check if we can select cascading element: e.g. p.className.additional_class or some other
							// for example:  p.class1 span.class1 p.span.class1
							// only span.class1 should be selected, but styles are ordered from general to closest
							// if the current style is p.class1  we should check next styles, otherwise we have no right style
							// to be selected
							bool ignore = false;
							// For example, take the names {"p.note.wide", "p.note"}, where only
							// p.note is a gallery rule and IsStyleTag is true for it. At j = 1 the
							// prefix is "p.note.", and k = 0 matches "p.note.wide", so p.note is
							// skipped.
							if (selectedStyle.IsStyleTag())
							{
								int k = j - 1;
								string diving = selectedStyle.SelectorText + ".";	// e.g. .class1 for .class1 p
								while (k >= 0 && !styleNames[k].StartsWith(diving))
								{
									k--;
								}

								ignore = (k >= 0);
							}

							if (!ignore)
							{
								found = true;
								break;
							}
						}
					}
				}
			}

			// The selection is cleared first, so a lookup that finds no matching item leaves
			// nothing selected.
			_styleGallery.SelectedIndex = -1;
			if (selectedStyle != null)
			{
				for (int i = 0; i < _styleGallery.Items.Count; i++)
				{
					if ((_styleGallery.Items[i].Tag as StyleRule) == selectedStyle)
					{
						_styleGallery.SelectedIndex = i;
						break;
					}
				}
			}

			Array.Clear(styleSheets, 0, styleSheets.Length);
			styleSheets = null;
		}
		#endregion
	}
}
