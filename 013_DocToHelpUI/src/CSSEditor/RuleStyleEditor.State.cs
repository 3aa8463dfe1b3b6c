using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CSSEditor.CSSModel;
using DocToHelpUI;
using DocToHelpUI.Properties;
using StyleType = CSSEditor.CSSModel.StyleType;

namespace CSSEditor
{
	/// <summary>
	/// The editor's state and its entry points: which CSS property each editor control edits, the
	/// style rule being edited, the mode the editor was opened in and its events.
	/// </summary>
	internal partial class RuleStyleEditor : System.Windows.Forms.Form
	{
		#region Fields

		private readonly List<IStylePropertyEditorControl> _stylePropertyEditorControls = new List<IStylePropertyEditorControl>();
		/// <summary>
		/// The CSS property each editor control edits, and the style types it is allowed for.
		/// </summary>
		private readonly Dictionary<IStylePropertyEditorControl, string> _editorControlPropertyNames = new Dictionary<IStylePropertyEditorControl, string>();
		private readonly Dictionary<IStylePropertyEditorControl, StyleType> _editorControlStyleTypes = new Dictionary<IStylePropertyEditorControl, StyleType>();
		private readonly object _noBaseStyleItem = Constants.NoBaseStyle;
		private ErrorProvider _errorProvider;
		private bool _allowUpdate = true;
		private bool _canUpdateGeneralTabControls = true;
		private int _lastStyleTypeIndex = -1;

		#endregion

		#region Events

		/// <summary>
		/// Raised when a style created with the formatting of the selected text is to be applied to it.
		/// </summary>
		public event EventHandler<StyleSavedEventArgs> ApplyStyle;

		/// <summary>
		/// Raised when the style was saved to its style sheet.
		/// </summary>
		internal event EventHandler<StyleSavedEventArgs> StyleCreated;

		/// <summary>
		/// Raised when the form is closed (FormClosed).
		/// </summary>
		public event EventHandler<FormClosedEventArgs> CloseForm
		{
			add { FormClosed += value; }
			remove { FormClosed -= value; }
		}

		#endregion

		#region Constructor

		public RuleStyleEditor()
		{
			InitializeComponent();

			components = new Container();
			_errorProvider = new ErrorProvider(components);
			_errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			_settings = new FormSettingsBase(this);
			_settings.SettingsKey = GetType().ToString();

			if (_fontFamilyStandartItems == null)
			{
				List<StylePropertyStandartValueItem> fontFamilies = new List<StylePropertyStandartValueItem>();
				foreach (FontFamily fontFamily in FontFamily.Families)
					fontFamilies.Add(new StylePropertyStandartValueItem(fontFamily.Name, fontFamily.Name));
				_fontFamilyStandartItems = fontFamilies;
			}

			_comboBoxStylePropertyControlFontFamily.StandartItems = _fontFamilyStandartItems;
			_comboBoxStylePropertyControlLetterSpacing.StandartItems = _letterSpacingStandartItems;
			_comboBoxStylePropertyControlTextTransform.StandartItems = _textTransformStandartItems;
			_comboBoxStylePropertyControlBackgroundPositionX.StandartItems = _backgroundPositionXStandartItems;
			_comboBoxStylePropertyControlBackgroundPositionY.StandartItems = _backgroundPositionYStandartItems;
			_comboBoxStylePropertyControlBackgroundRepeat.StandartItems = _backgroundRepeatStandartItems;
			_comboBoxStylePropertyControlTextAlign.StandartItems = _textAlignStandartItems;
			_comboBoxStylePropertyControlLineHeight.StandartItems = _lineHeightStandartItems;
			_comboBoxStylePropertyControlWordSpacing.StandartItems = _wordSpacingStandartItems;
			_comboBoxStylePropertyControlPosition.StandartItems = _positionStandartItems;
			_comboBoxStylePropertyControlListStyleType.StandartItems = _listStyleTypeStandartItems;
			foreach (ComboBoxStylePropertyControl control in new ComboBoxStylePropertyControl[] {
				_comboBoxStylePropertyControlBorderStyleTop, _comboBoxStylePropertyControlBorderStyleRight,
				_comboBoxStylePropertyControlBorderStyleBottom, _comboBoxStylePropertyControlBorderStyleLeft })
				control.StandartItems = _borderStyleStandartItems;
			foreach (ComboBoxStylePropertyControl control in new ComboBoxStylePropertyControl[] {
				_comboBoxStylePropertyControlBorderTopWidth, _comboBoxStylePropertyControlBorderRightWidth,
				_comboBoxStylePropertyControlBorderBottomWidth, _comboBoxStylePropertyControlBorderLeftWidth })
				control.StandartItems = _borderWidthStandartItems;
			foreach (ComboBoxStylePropertyControl control in new ComboBoxStylePropertyControl[] {
				_comboBoxStylePropertyControlLeft, _comboBoxStylePropertyControlRight, _comboBoxStylePropertyControlTop,
				_comboBoxStylePropertyControlBottom, _comboBoxStylePropertyControlHeight, _comboBoxStylePropertyControlWidth,
				_comboBoxStylePropertyControlZIndex })
				control.StandartItems = _sizeStandartItems;

			// The keyword each check box puts in its property, and the one unchecking leaves.
			SetCheckBoxValues(_checkBoxStylePropertyControlBold, "bold", "normal");
			SetCheckBoxValues(_checkBoxStylePropertyControlItalic, "italic", "normal");
			SetCheckBoxValues(_checkBoxStylePropertyControlInvisible, "hidden", "visible");
			SetCheckBoxValues(_checkBoxStylePropertyControlUnderline, "underline", "");
			SetCheckBoxValues(_checkBoxStylePropertyControlOverline, "overline", "");
			SetCheckBoxValues(_checkBoxStylePropertyControlStrikeout, "line-through", "");
			SetCheckBoxValues(_checkBoxStylePropertyControlNone, "none", "");
			SetCheckBoxValues(_checkBoxStylePropertyControlBorderCollapse, "collapse", "separate");

			StyleType all = StyleType.CharacterOrParagraph;
			StyleType blocks = StyleType.BlockTypes;

			// Font
			AddEditorControl(_comboBoxStylePropertyControlFontFamily, "font-family", all);
			AddEditorControl(_textBoxStylePropertyControlFontSize, "font-size", all);
			AddEditorControl(_comboBoxStylePropertyControlLetterSpacing, "letter-spacing", all);
			AddEditorControl(_colorPickerStylePropertyControlTextColor, "color", all);
			AddEditorControl(_comboBoxStylePropertyControlTextTransform, "text-transform", all);
			AddEditorControl(_checkBoxStylePropertyControlBold, "font-weight", all);
			AddEditorControl(_checkBoxStylePropertyControlItalic, "font-style", all);
			AddEditorControl(_checkBoxStylePropertyControlInvisible, "visibility", all);
			AddEditorControl(_stateBoxStylePropertyEditorTextDecoration, "text-decoration", all);
			AddEditorControl(_checkBoxStylePropertyControlUnderline, "text-decoration", all);
			AddEditorControl(_checkBoxStylePropertyControlOverline, "text-decoration", all);
			AddEditorControl(_checkBoxStylePropertyControlStrikeout, "text-decoration", all);
			AddEditorControl(_checkBoxStylePropertyControlNone, "text-decoration", all);
			// Background ('background-position' is kept in step with its two parts by OnPropertyValueChanged)
			AddEditorControl(_colorPickerStylePropertyControlBackgroundColor, "background-color", all);
			AddEditorControl(_textBoxStylePropertyControlBackgroundURL, "background-image", all);
			AddEditorControl(_comboBoxStylePropertyControlBackgroundRepeat, "background-repeat", all);
			AddEditorControl(_comboBoxStylePropertyControlBackgroundPositionX, "backgroundPositionX", all);
			AddEditorControl(_comboBoxStylePropertyControlBackgroundPositionY, "backgroundPositionY", all);
			// Border
			AddEditorControl(_comboBoxStylePropertyControlBorderStyleTop, "border-top-style", all);
			AddEditorControl(_comboBoxStylePropertyControlBorderStyleRight, "border-right-style", all);
			AddEditorControl(_comboBoxStylePropertyControlBorderStyleBottom, "border-bottom-style", all);
			AddEditorControl(_comboBoxStylePropertyControlBorderStyleLeft, "border-left-style", all);
			AddEditorControl(_comboBoxStylePropertyControlBorderTopWidth, "border-top-width", all);
			AddEditorControl(_comboBoxStylePropertyControlBorderRightWidth, "border-right-width", all);
			AddEditorControl(_comboBoxStylePropertyControlBorderBottomWidth, "border-bottom-width", all);
			AddEditorControl(_comboBoxStylePropertyControlBorderLeftWidth, "border-left-width", all);
			AddEditorControl(_colorPickerStylePropertyControlBorderTopColor, "border-top-color", all);
			AddEditorControl(_colorPickerStylePropertyControlBorderRightColor, "border-right-color", all);
			AddEditorControl(_colorPickerStylePropertyControlBorderBottomColor, "border-bottom-color", all);
			AddEditorControl(_colorPickerStylePropertyControlBorderLeftColor, "border-left-color", all);
			AddEditorControl(_checkBoxStylePropertyControlBorderCollapse, "border-collapse", StyleType.Table);
			// Box
			AddEditorControl(_textBoxStylePropertyControlTopPadding, "padding-top", blocks);
			AddEditorControl(_textBoxStylePropertyControlRightPadding, "padding-right", blocks);
			AddEditorControl(_textBoxStylePropertyControlBottomPadding, "padding-bottom", blocks);
			AddEditorControl(_textBoxStylePropertyControlLeftPadding, "padding-left", blocks);
			AddEditorControl(_textBoxStylePropertyControlTopMargin, "margin-top", blocks);
			AddEditorControl(_textBoxStylePropertyControlRightMargin, "margin-right", blocks);
			AddEditorControl(_textBoxStylePropertyControlBottomMargin, "margin-bottom", blocks);
			AddEditorControl(_textBoxStylePropertyControlLeftMargin, "margin-left", blocks);
			// Paragraph
			AddEditorControl(_comboBoxStylePropertyControlTextAlign, "text-align", blocks);
			AddEditorControl(_comboBoxStylePropertyControlLineHeight, "line-height", blocks);
			AddEditorControl(_comboBoxStylePropertyControlWordSpacing, "word-spacing", all);
			AddEditorControl(_textBoxStylePropertyControlTextIndent, "text-indent", blocks);
			AddEditorControl(_comboBoxStylePropertyControlListStyleType, "list-style-type", StyleType.List);
			// Position
			AddEditorControl(_comboBoxStylePropertyControlPosition, "position", blocks);
			AddEditorControl(_comboBoxStylePropertyControlLeft, "left", blocks);
			AddEditorControl(_comboBoxStylePropertyControlRight, "right", blocks);
			AddEditorControl(_comboBoxStylePropertyControlTop, "top", blocks);
			AddEditorControl(_comboBoxStylePropertyControlBottom, "bottom", blocks);
			AddEditorControl(_comboBoxStylePropertyControlHeight, "height", blocks);
			AddEditorControl(_comboBoxStylePropertyControlWidth, "width", blocks);
			AddEditorControl(_comboBoxStylePropertyControlZIndex, "z-index", blocks);

			_comboBoxBaseStyle.Items.Add(_noBaseStyleItem);
			_comboBoxBaseStyle.SelectedItem = _noBaseStyleItem;
			_styleSheetChooseControl.SelectedStyleSheetChanged += _styleSheetChooseControl_OnSelectedStyleSheetChanged;
			StyleCreated += OnStyleCreated;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The editor being shown (set when a style is given to edit), or null.
		/// </summary>
		public static RuleStyleEditor RunningInstance
		{
			get { return _runningInstance; }
		}

		/// <summary>
		/// The style rule being edited (a copy of the rule of the style sheet while it isn't saved);
		/// setting it binds the editor controls to its properties.
		/// </summary>
		internal StyleRule StyleRule
		{
			get { return _styleRule; }
			set
			{
				_styleRule = value;
				_isSettingStyleRule = true;
				try
				{
					BindEditorControls();
					UpdateGeneralTabControls();
				}
				finally
				{
					_isSettingStyleRule = false;
				}
				UpdateFormCaption(_styleRule);
			}
		}

		internal IStyleSheetsProvider StyleSheetsProvider
		{
			get { return _styleSheetsProvider; }
			set
			{
				_styleSheetsProvider = value;
				_styleSheetChooseControl.StyleSheetsProvider = value;
			}
		}

		internal StyleEditorMode EditorMode
		{
			get { return _editorMode; }
		}

		/// <summary>
		/// The selector the name boxes give: the tag for a tag, else "tag.name" (".name" without a tag).
		/// </summary>
		private string StyleName
		{
			get
			{
				if (_styleRule != null && _styleRule.IsStyleTag())
					return _styleRule.SelectorText;

				string tag = _textBoxTag.Text.Trim();
				if (_styleRule != null && _styleRule.IsTag())
					return tag.Length > 0 ? tag : _styleRule.SelectorText;

				string name = _textBoxStyleName.Text.Trim();
				return name.Length > 0 ? tag + "." + name : tag;
			}
		}

		/// <summary>
		/// The style the edited style is based on, or null.
		/// </summary>
		private StyleRule BaseStyleRule
		{
			get { return _styleRule != null ? _styleRule.ParentStyleRule as StyleRule : null; }
		}

		/// <summary>
		/// The style type chosen on the General tab (the order of SelectStyleType).
		/// </summary>
		private StyleType StyleType
		{
			get
			{
				switch (_comboBoxStyleType.SelectedIndex)
				{
					case 0:
						return StyleType.Paragraph;
					case 1:
						return StyleType.Character;
					case 2:
						return StyleType.Table;
					case 3:
						return StyleType.List;
					default:
						return _styleRule != null ? _styleRule.StyleType : StyleType.Paragraph;
				}
			}
		}

		private bool HasUnappliedChanges
		{
			get { return _hasUnappliedChanges; }
			set { _hasUnappliedChanges = value; }
		}

		/// <summary>
		/// Whether the edited style is already a rule of its style sheet (else it is a new one).
		/// </summary>
		private bool IsStyleInSheet
		{
			get { return _originalStyleRule != null; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Opens a new style to edit: a paragraph style with a free name in the provider's default
		/// style sheet. With viaAdHoc, the General tab is left out and the name is asked on OK
		/// (FormattingWizardForm); the saved style is then handed on to ApplyStyle.
		/// </summary>
		public bool EditNewStyle(IStyleSheetsProvider styleSheetsProvider, bool viaAdHoc)
		{
			if (styleSheetsProvider == null)
				throw new ArgumentNullException("styleSheetsProvider");

			_editorMode = viaAdHoc ? StyleEditorMode.CreateNewViaAdHoc : StyleEditorMode.CreateNew;
			_uniqueStyleRuleName = GetUniqueStyleRuleName(styleSheetsProvider);
			// The rule gets the style sheet chosen on the General tab (the provider's default at first).
			StyleRule styleRule = CssStyleFactory.CreateStyleRule(_uniqueStyleRuleName, null, StyleType.Paragraph);
			return Edit(styleRule, styleSheetsProvider, true);
		}

		/// <summary>
		/// Opens a style of a style sheet to edit.
		/// </summary>
		public bool EditStyle(StyleRule styleRule, IStyleSheetsProvider styleSheetsProvider)
		{
			_editorMode = StyleEditorMode.EditExisting;
			return Edit(styleRule, styleSheetsProvider, false);
		}

		#endregion

		#region Non-public methods

		private bool Edit(StyleRule styleRule, IStyleSheetsProvider styleSheetsProvider, bool newStyleCreationMode)
		{
			_lastStyleTypeIndex = -1;
			bool initialized = InitializeEditor(styleRule, styleSheetsProvider, newStyleCreationMode);
			if (initialized)
			{
				_lastStyleTypeIndex = _comboBoxStyleType.SelectedIndex;
				RefreshEditorControlsStyleType();
				_runningInstance = this;
			}
			return initialized;
		}

		private void SetCheckBoxValues(CheckBoxStylePropertyControl checkBox, string checkedValue, string uncheckedValue)
		{
			checkBox.PropertyStringValue = checkedValue;
			checkBox.OverriddenPropertyStringValue = uncheckedValue;
		}

		private void AddEditorControl(IStylePropertyEditorControl editorControl, string propertyName, StyleType allowedStyleTypes)
		{
			_stylePropertyEditorControls.Add(editorControl);
			_editorControlPropertyNames[editorControl] = propertyName;
			_editorControlStyleTypes[editorControl] = allowedStyleTypes;
			editorControl.PropertyValueChanged += OnPropertyValueChanged;
		}

		/// <summary>
		/// Binds each editor control to its property of the edited rule (controls of one property
		/// share its wrapper, so they follow each other's changes) and shows the rule in the previews.
		/// </summary>
		private void BindEditorControls()
		{
			_allowUpdate = false;
			try
			{
				Dictionary<string, IStyleProperty> styleProperties = new Dictionary<string, IStyleProperty>();
				foreach (IStylePropertyEditorControl editorControl in _stylePropertyEditorControls)
				{
					IStyleProperty styleProperty = null;
					string propertyName = _editorControlPropertyNames[editorControl];
					if (_styleRule != null && !styleProperties.TryGetValue(propertyName, out styleProperty))
					{
						StylePropertyWrapperType wrapperType = propertyName == "background-image" ?
							StylePropertyWrapperType.Url : StylePropertyWrapperType.None;
						styleProperty = CssStyleFactory.CreateStylePropertyWrapper(_styleRule, propertyName, wrapperType);
						styleProperties[propertyName] = styleProperty;
					}
					editorControl.BindStyleProperty(styleProperty, _editorControlStyleTypes[editorControl]);
				}
			}
			finally
			{
				_allowUpdate = true;
			}

			// The image file is kept with its full path, the box shows it relative to the style sheet.
			string backgroundUrl = _textBoxStylePropertyControlBackgroundURL.PropertyValue;
			StyleSheet styleSheet = _styleRule != null ? _styleRule.ParentStyleSheet as StyleSheet : null;
			_textBoxStylePropertyControlBackgroundURL.Tag = String.IsNullOrEmpty(backgroundUrl) || styleSheet == null ||
				String.IsNullOrEmpty(styleSheet.FileName) ? (object)backgroundUrl :
				Path.GetFullPath(Path.Combine(Path.GetDirectoryName(styleSheet.FileName), backgroundUrl.Replace('/', Path.DirectorySeparatorChar)));

			_ruleStyleParagraphPreviewControl.StyleRule = _styleRule;
			_ruleStyleFontPreviewControl.StyleRule = _styleRule;
			_ruleStyleListPreviewControl.StyleRule = _styleRule;
		}

		/// <summary>
		/// Shows the tabs and controls whose properties the chosen style type allows.
		/// </summary>
		private void RefreshEditorControlsStyleType()
		{
			StyleType styleType = StyleType;
			foreach (DragTabPage tabPage in new DragTabPage[] { _tabFont, _tabBackground, _tabBorder, _tabBox, _tabParagraph, _tabPosition })
			{
				bool allowed = false;
				foreach (IStylePropertyEditorControl editorControl in _stylePropertyEditorControls)
				{
					Control control = editorControl as Control;
					if (control != null && tabPage.Contains(control) && (editorControl.AllowedStyleTypes & styleType) == styleType)
						allowed = true;
				}
				tabPage.TabVisible = allowed;
			}

			_comboBoxStylePropertyControlListStyleType.Visible = styleType == StyleType.List;
			_checkBoxStylePropertyControlBorderCollapse.Visible = styleType == StyleType.Table;
		}

		private bool HasPropertiesUnsupportedByStyleType()
		{
			return GetControlsWithNotAllowedPropertiesSpecified().Length > 0;
		}

		/// <summary>
		/// Asks whether to save the unsaved changes of the style being edited before another one is
		/// edited; false keeps the current one.
		/// </summary>
		private bool CanStyleRuleChangeOrClose()
		{
			if (!_wasInitialized || _styleRule == null || !HasUnappliedChanges)
				return true;

			switch (MessageBox.Show(Constants.StyleNotSavedMessage, Resources.sApplicationName,
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Yes:
					return SaveChanges(false);
				case DialogResult.No:
					CancelUnappliedChanges();
					return true;
				default:
					return false;
			}
		}

		private void OnStyleCreated(object sender, StyleSavedEventArgs e)
		{
			if (_editorMode == StyleEditorMode.CreateNewViaAdHoc && ApplyStyle != null)
				ApplyStyle(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion
	}
}
