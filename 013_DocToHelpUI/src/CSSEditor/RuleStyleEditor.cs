/*
 * Declares the state of a Windows Forms dialog for editing one CSS style rule. It holds the
 * designer-created controls spread over draggable tab pages, the events the dialog raises, two
 * static fields shared by every instance, and per-instance editing state. The events come in
 * pairs, a public one and an internal one, for a saved style and for a saved style sheet.
 * FormClosed is declared with new, so it hides Form.FormClosed: code subscribing through a
 * RuleStyleEditor reference gets this event, while code holding a plain Form reference reaches the
 * base one.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;

using DocToHelpUI;


using CSSEditor.CSSModel;

namespace CSSEditor {
    /// <summary>
    /// Control that open form to edit properties of style
    /// </summary>
    /// <remarks>If you create an instance and does not show a form (just create instance) or the form of the instance was closed,</remarks>
    /// <remarks>then you should call Dispose for the instance manually (because it is implement IDisposable interface)</remarks>
    internal partial class RuleStyleEditor : Form {
        #region Designer fields

        /// <summary>
        /// Typed as IContainer, the Windows Forms designer's holder for non-visual components.
        /// </summary>
        private IContainer components;
        private GroupBox groupBox1;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// One of three RuleStylePreviewControl fields, along with the font and list ones further
        /// down; each is its own control instance rather than one shared preview.
        /// </summary>
        private RuleStylePreviewControl _ruleStyleParagraphPreviewControl;
        private DragTabControl _dragTabControl;
        private DragTabPage _tabFont;
        private DragTabPage _tabBackground;
        private GroupBox groupBox4;
        private Button _buttonBrowseBackgroundImage;
        private DragTabPage _tabBorder;
        /// <summary>
        /// Each of the three border same-for-all check boxes (width, style, color) pairs with a
        /// group of four per-side controls declared below: top, left, bottom and right.
        /// </summary>
        private CheckBox _checkBoxSameForAllBorderWidth;
        private CheckBox _checkBoxSameForAllBorderStyle;
        private Label label8;
        private CheckBox _checkBoxSameForAllBorderColor;
        private GroupBox groupBox7;
        private GroupBox groupBox6;
        private GroupBox groupBox5;
        private Label label10;
        private Label label9;
        private Label label7;
        private DragTabPage _tabBox;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private GroupBox groupBox8;
        /// <summary>
        /// Padding and margin likewise each get one same-for-all check box against four per-side
        /// text box controls.
        /// </summary>
        private CheckBox _checkBoxSameForAllPadding;
        private GroupBox groupBox9;
        private CheckBox _checkBoxSameForAllMargin;
        private DragTabPage _tabParagraph;
        private RuleStylePreviewControl _ruleStyleFontPreviewControl;
        private Label label27;
        private DragTabPage _tabPosition;
        /// <summary>
        /// Property controls come in four kinds by type: text box controls for values such as text
        /// indent, padding, margin, font size and background URL; combo box controls for most other
        /// sized and keyword values; color pickers for colors; and check boxes for on/off flags.
        /// </summary>
        private TextBoxStylePropertyControl _textBoxStylePropertyControlTextIndent;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBackgroundPositionX;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBackgroundRepeat;
        private ColorPickerStylePropertyControl _colorPickerStylePropertyControlBackgroundColor;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBackgroundPositionY;
        private TextBoxStylePropertyControl _textBoxStylePropertyControlBackgroundURL;
        private ColorPickerStylePropertyControl _colorPickerStylePropertyControlTextColor;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlLetterSpacing;
        private TextBoxStylePropertyControl _textBoxStylePropertyControlFontSize;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlFontFamily;
        /// <summary>
        /// Per-side fields are not declared in one fixed order: styles run top, left, bottom,
        /// right, while widths run top, bottom, right, left, so match sides by name and not by
        /// position in this list.
        /// </summary>
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBorderStyleTop;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBorderStyleLeft;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBorderStyleBottom;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBorderStyleRight;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBorderTopWidth;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBorderBottomWidth;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBorderRightWidth;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBorderLeftWidth;
        private ColorPickerStylePropertyControl _colorPickerStylePropertyControlBorderTopColor;
        private ColorPickerStylePropertyControl _colorPickerStylePropertyControlBorderLeftColor;
        private ColorPickerStylePropertyControl _colorPickerStylePropertyControlBorderBottomColor;
        private ColorPickerStylePropertyControl _colorPickerStylePropertyControlBorderRightColor;
        private TextBoxStylePropertyControl _textBoxStylePropertyControlTopPadding;
        private TextBoxStylePropertyControl _textBoxStylePropertyControlLeftPadding;
        private TextBoxStylePropertyControl _textBoxStylePropertyControlBottomPadding;
        private TextBoxStylePropertyControl _textBoxStylePropertyControlRightPadding;
        private TextBoxStylePropertyControl _textBoxStylePropertyControlLeftMargin;
        private TextBoxStylePropertyControl _textBoxStylePropertyControlBottomMargin;
        private TextBoxStylePropertyControl _textBoxStylePropertyControlRightMargin;
        private TextBoxStylePropertyControl _textBoxStylePropertyControlTopMargin;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlTextAlign;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlLineHeight;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlWordSpacing;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlPosition;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlLeft;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlBottom;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlRight;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlTop;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlHeight;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlWidth;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlZIndex;
        /// <summary>
        /// Six CheckBoxStylePropertyControl fields for decoration and visibility flags sit next to
        /// a single StateBoxStylePropertyEditor for text decoration, which is a different control
        /// type from the check boxes.
        /// </summary>
        private CheckBoxStylePropertyControl _checkBoxStylePropertyControlBold;
        private CheckBoxStylePropertyControl _checkBoxStylePropertyControlOverline;
        private CheckBoxStylePropertyControl _checkBoxStylePropertyControlItalic;
        private CheckBoxStylePropertyControl _checkBoxStylePropertyControlUnderline;
        private CheckBoxStylePropertyControl _checkBoxStylePropertyControlStrikeout;
        private CheckBoxStylePropertyControl _checkBoxStylePropertyControlInvisible;
        private StateBoxStylePropertyEditor _stateBoxStylePropertyEditorTextDecoration;
        private GroupBox groupBox2;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlTextTransform;
        private CheckBoxStylePropertyControl _checkBoxStylePropertyControlNone;
        private DragTabPage _tabGeneral;
        /// <summary>
        /// Base style, style type and apply-to each have both a ComboBox and a TextBox field
        /// (_textBoxBaseStyle, _textBoxStyleType, _txtApplyTo), so a change to one of these values
        /// should account for both of its controls.
        /// </summary>
        private ComboBox _comboBoxBaseStyle;
        private ComboBox _comboBoxStyleType;
        private Label _lblTag;
        private TextBox _textBoxStyleName;
        private Label label4;
        private Label label2;
        private Label _lblStyleName;
        private GroupBox groupBox3;
        private StyleSheetChooseControl _styleSheetChooseControl;
        private TextBox _textBoxBaseStyle;
        private TextBox _textBoxTag;
        private ComboBox _cmbApplyTo;
        private Label _lblApplyTo;
        private ComboBoxStylePropertyControl _comboBoxStylePropertyControlListStyleType;
        private TextBox _textBoxStyleType;
        private RuleStylePreviewControl _ruleStyleListPreviewControl;
        /// <summary>
        /// The read-only warning is split over two Label fields, one for text and one for the icon,
        /// so showing or hiding it involves both.
        /// </summary>
        private Label _lblWarningReadOnlyText;
        private Label _lblWarningReadOnlyIcon;
        private TextBox _txtApplyTo;
        /// <summary>
        /// Border collapse is a check box property control kept apart from the border tab's
        /// per-side controls above.
        /// </summary>
        private CheckBoxStylePropertyControl _checkBoxStylePropertyControlBorderCollapse;

        #endregion

        #region Public events
        /// <summary>
        /// Raised when style is saved in memory and Settings.IgnoreChanges not set in Control.True.
        /// </summary>
        /// <remarks>If Settings.IgnoreChanges set in Control.True nothing happens (it usefull when you want open save style dialog parent of Control.Form when style was saved)</remarks>
        public event EventHandler<StyleSavedEventArgs> StyleSaved;

        /// <summary>
        /// Raised when style is saved in memory despite value Settings.IgnoreChanges
        /// </summary>
        /// <remarks>Can be use to know about changes</remarks>
        internal event EventHandler<StyleSavedEventArgs> StyleSavedInternal;

        /// <summary>
        /// Raised when form is closed
        /// </summary>
        public new event EventHandler<FormClosedEventArgs> FormClosed;

        /// <summary>
        /// Raised when style sheet was saved and Settings.IgnoreChanges not set in Control.True. 
        /// </summary>
        /// <remarks>If Settings.IgnoreChanges set in Control.True nothing happens (it usefull when you want open save style dialog parent of Control.Form when style was saved)</remarks>
        public event EventHandler<StyleSheetSavedEventArgs> StyleSheetSaved;

        /// <summary>
        /// Raised when style sheet was saved despite value Settings.IgnoreChanges
        /// </summary>
        /// <remarks>Can be use to know about changes</remarks>
        internal event EventHandler<StyleSheetSavedEventArgs> StyleSheetSavedInternal;

        #endregion

        #region Class static data

        /// <summary>
        /// Static, so one value is shared by every RuleStyleEditor instance; it starts as null, so
        /// any reader must handle the case where nothing has been assigned yet.
        /// </summary>
        private static IEnumerable<StylePropertyStandartValueItem> _fontFamilyStandartItems = null;

        /// <summary>
        /// A static field of the form's own type, so it can refer to at most one RuleStyleEditor at
        /// a time across all instances.
        /// </summary>
        private static RuleStyleEditor _runningInstance;

        #endregion

        #region Instance data

        /// <summary>
        /// Each instance keeps two separate StyleRule references, so assigning _styleRule leaves
        /// _originalStyleRule pointing at whatever it held before.
        /// </summary>
        private StyleRule _originalStyleRule;
        private StyleRule _styleRule;
        /// <summary>
        /// None of the bool flags from here to _isUpdatingGeneralTabControls is initialized
        /// explicitly, so each starts as false on every new form.
        /// </summary>
        private bool _hasUnappliedChanges;
        private bool _isFormClosing;
        private bool _wasInitialized;
        private bool _isSettingStyleRule;
        private bool _isTextDecorationCheckBoxCheckedChanging;
        private bool _isUpdatingGeneralTabControls;
        private string _uniqueStyleRuleName;
        /// <summary>
        /// Held through the IStyleSheetsProvider interface, so any implementation of it can be
        /// supplied.
        /// </summary>
        private IStyleSheetsProvider _styleSheetsProvider;
        private StyleEditorMode _editorMode;
        /// <summary>
        /// The explicit false initializer gives the same value a bool field would get by default.
        /// </summary>
        private bool _changeStyleTypeWoutPrompt = false;
        /// <summary>
        /// Typed object, the type a ComboBox item has, so these two fields can hold any item value.
        /// </summary>
        private object _styleTypeItem2;
        private object _styleTypeItem3;
        private FormSettingsBase _settings;

        #endregion
    }
}
