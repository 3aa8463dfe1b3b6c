/*
 * Handles user events for the CSS rule editor form: it renames or rebuilds the edited style rule
 * as the user edits, keeps linked controls in step, and runs load, OK, cancel and close. Name and
 * base-style edits go through RefreshStyleName and the base-style handler, which replace StyleRule
 * through CssStyleFactory and then call OnPropertyValueChanged. Flags shared by the handlers
 * (_wasInitialized, _isUpdatingGeneralTabControls, _canUpdateGeneralTabControls,
 * _isTextDecorationCheckBoxCheckedChanging, _isFormClosing) stop a handler from acting during
 * setup, or from re-entering when it changes a control that another handler watches. The
 * text-decoration checkboxes keep None apart from the other keywords, and each same-for-all
 * checkbox copies the top border, padding or margin value to the other three sides. The static
 * arrays at the end pair display strings with CSS keywords.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CSSEditor.CSSModel;
using CSSEditor.CSSModel.DOM;
using DocToHelpUI.Properties;
using Microsoft.Win32;

namespace CSSEditor
{
    internal partial class RuleStyleEditor : Form
    {
        /// <summary>
        /// Writes the name box into the rule's selector, checks the name, and marks the form as
        /// changed. It does nothing while the general tab is being filled in by code, or when the
        /// rule is a style tag, because a tag's selector is not user-named.
        /// </summary>
        private void RefreshStyleName()
        {
            if (_isUpdatingGeneralTabControls == false && _styleRule.IsStyleTag() == false)
            {
                _styleRule.SelectorText = StyleName;
                // Name checks run only when creating a style. When editing an existing one, the
                // name has already been accepted.
                if (_editorMode != StyleEditorMode.EditExisting)                
                {
                    // The checks run in order and the first failure wins: an invalid name is
                    // reported even if it would also clash with an existing style. A null error
                    // clears the error icon.
                    string error = null;

                    if (StyleRule.IsStyleNameInvalid(_textBoxStyleName.Text))
                    {
                        error = Constants.StyleInvalidNameMessage;
                    }
                    else if (StyleRule.IsStyleNameIsReserved(_textBoxStyleName.Text))
                    {
                        error = Constants.StyleHasReservedNameMessage;
                    }
                    else if (IsStyleAlreadyExists(_styleRule.SelectorText))
                    {
                        error = Constants.StyleAlreadyExistsMessage;
                    }

                    // Keeps the name box either as wide as the tag box (no error) or narrower by
                    // exactly the error icon's width (error), so the icon fits beside it. For
                    // example, with a 200px tag box and a 16px icon, the box goes to 184 on error
                    // and back to 200 once the name is valid. The width checks stop repeated calls
                    // from shrinking or growing it twice.
                    if (string.IsNullOrEmpty(error) && _textBoxStyleName.Width < _textBoxTag.Width)
                    {
                        _textBoxStyleName.Width += _errorProvider.Icon.Width;
                    }
                    else if (!string.IsNullOrEmpty(error) && _textBoxStyleName.Width == _textBoxTag.Width)
                    {
                        _textBoxStyleName.Width -= _errorProvider.Icon.Width;
                    }
                    _errorProvider.SetError(_textBoxStyleName, error);
                }
                
                // The caption and the unapplied flag update even when the name is invalid. Saving
                // is what decides whether the name is accepted.
                UpdateFormCaption(_styleRule);
                HasUnappliedChanges = true;
            }
        }

        #region Event handlers
        /// <summary>
        /// Passes the style type now selected in the combo box on to the shared type-change logic.
        /// </summary>
        private void _comboBoxStyleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnStyleTypeChanged(StyleType);
        }

        /// <summary>
        /// Rebuilds the edited rule when the user picks a base style, or clears its parent when the
        /// selection is not a StyleRule. It is ignored until the form has finished initializing, so
        /// programmatic fills of the combo box do not rebuild the rule.
        /// </summary>
        private void _comboBoxBaseStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_wasInitialized)
                return;

            StyleRule baseStyle = _comboBoxBaseStyle.SelectedItem as StyleRule;
            if (baseStyle != null)
            {
                // Picking the base the rule already derives from changes nothing, so the handler
                // returns early and skips OnPropertyValueChanged.
                if (baseStyle.Equals(_styleRule.ParentStyleRule))
                    return;
                if (StyleType != baseStyle.StyleType)
                {
                    // A derived rule must share its base's type. The user is asked before the type
                    // changes. _changeStyleTypeWoutPrompt stays true while SelectStyleType runs,
                    // so any nested run of this handler skips the question. If the user answers
                    // No, the type is left as it is and the rule is still re-derived below.
                    if (_changeStyleTypeWoutPrompt ||
                        MessageBox.Show(Resources.sChangeStyleTypeToBase, Resources.sApplicationName,
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                          MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        _changeStyleTypeWoutPrompt = true;
                        SelectStyleType(baseStyle.StyleType);
                        _changeStyleTypeWoutPrompt = false;
                    }                    
                }
                if (!_isUpdatingGeneralTabControls)
                {
                    // Blocks updates to the general tab while StyleRule is replaced, and turns
                    // them back on once the new rule and its apply-to selection are set.
                    _canUpdateGeneralTabControls = false;
                    // Only non-tag rules carry a separate tag. The tag is copied from a base that
                    // is a style tag and cleared otherwise. The name is then re-validated, because
                    // the selector may now clash.
                    if (!_styleRule.IsTag())
                    {
                        if (baseStyle != null && baseStyle.IsStyleTag())
                        {
                            SetTagFromBaseStyle();
                        }
                        else
                        {
                            _textBoxTag.Text = "";
                        }
                        RefreshStyleName();
                    }
                    string name = GetValidStyleName(StyleName);
                    // Reuses the declarations of the rule currently shown, falling back to the
                    // original _styleRule's declarations. This keeps property edits when the base
                    // changes.
                    ICssStyleDeclaration newStyle = StyleRule != null
                                                                ? StyleRule.Style
                                                                : _styleRule.Style;

                    StyleRule = CssStyleFactory.CreateDerivedStyleRule(name, baseStyle, newStyle);
                    SelectApplyFormattingTo();
                    _canUpdateGeneralTabControls = true;
                }
            }
            else
            {
                _comboBoxStyleType.SelectedIndex = _comboBoxStyleType.SelectedIndex;

                // Having no base matters only if the rule had a parent. In that case it is rebuilt
                // as a standalone rule of the current type in the chosen stylesheet, keeping its
                // declarations.
                if (!_isUpdatingGeneralTabControls && _styleRule.ParentStyleRule != null)
                {
                    _canUpdateGeneralTabControls = false;
                    StyleSheet selectedStyleSheet = _styleSheetChooseControl.SelectedStyleSheet;
                    string name = GetValidStyleName(StyleName);

                    StyleRule = CssStyleFactory.CreateStyleRule(name, _styleRule.Style, selectedStyleSheet, StyleType);
                    _canUpdateGeneralTabControls = true;
                }
            }
            // Both the derive path and the standalone path end here, so dependent views refresh
            // whenever the rule may have been replaced.
            OnPropertyValueChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Mirrors the chosen apply-to entry into the text box as its display text.
        /// </summary>
        private void _cmbApplyTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _txtApplyTo.Text = _cmbApplyTo.SelectedItem.ToString();
        }

        /// <summary>
        /// Disables the buttons and the two name boxes while SaveChanges runs, so another click or
        /// a name edit cannot interleave with the save. The boxes' earlier enabled states are saved
        /// so they can be restored exactly.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            buttonCancel.Enabled = false;
            buttonOK.Enabled = false;
            bool isTextBoxStyleNameEnabled = _textBoxStyleName.Enabled;
            bool isTextBoxTagEnabled = _textBoxTag.Enabled;
            _textBoxStyleName.Enabled = false;
            _textBoxTag.Enabled = false;
            // The flag tells SaveChanges whether this style was created through the ad hoc path.
            // On success a modal form closes by setting DialogResult, and a modeless one closes
            // explicitly. On failure the form stays open with its controls re-enabled.
            if (SaveChanges(_editorMode == StyleEditorMode.CreateNewViaAdHoc))
            {
                if (Modal)
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                else
                    Close();
            }
            _textBoxStyleName.Enabled = isTextBoxStyleNameEnabled;
            _textBoxTag.Enabled = isTextBoxTagEnabled;
            buttonOK.Enabled = true;
            buttonCancel.Enabled = true;
        }

        /// <summary>
        /// Discards pending edits before closing, so the closing handlers see no unapplied changes.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CancelUnappliedChanges();
            Close();
        }

        /// <summary>
        /// Clears the changed flag and the caption, then drops both the working rule and the
        /// original rule. After this the form holds no rule to apply.
        /// </summary>
        private void CancelUnappliedChanges()
        {
            HasUnappliedChanges = false;
            UpdateFormCaption(null);
            _originalStyleRule = null;
            _styleRule = null;
        } 
        #endregion

        /// <summary>
        /// Settings are loaded before base.OnLoad, so Load subscribers see them. SetEditorMode runs
        /// after it, once the form and its controls have loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            DocToHelpUI.D2HMainForm.SetVisualStyle(this);
            _settings.Load();
            base.OnLoad(e);
            SetEditorMode();
        }

        /// <summary>
        /// Processes CTRL+TAB and CTRL+SHIFT+TAB commands.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only Ctrl+Tab and Ctrl+Shift+Tab are handled here; every other key goes to the
            // default processing. Returning true stops the key from reaching the focused control.
            if (keyData == (Keys.Tab | Keys.Control) ||
                keyData == (Keys.Tab | Keys.Shift | Keys.Control))
            {
                // The absence of the Shift bit means forward.
                SelectNextTab(_dragTabControl.SelectedIndex, (keyData & Keys.Shift) == 0);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Moves to the next visible tab in the given direction and wraps past either end. The
        /// empty-bodied loop tries each index in turn and stops at the first one SelectTab accepts.
        /// For example, with four tabs and index 3 forward, nothing lies after it, so the search
        /// restarts at -1 and tries tab 0 first. Going backward from 0, it restarts at Count and
        /// tries the last tab.
        /// </summary>
        private void SelectNextTab(int index, bool forward)
        {
            bool selected = false;
            if (forward)
            {
                for (int i = index + 1; !selected && i < _dragTabControl.TabPages.Count; selected = SelectTab(i), i++) ;
                if (!selected)
                    SelectNextTab(-1, forward);
            }
            else
            {
                for (int i = index - 1; !selected && i >= 0; selected = SelectTab(i), i--) ;
                if (!selected)
                    SelectNextTab(_dragTabControl.TabPages.Count, forward);
            }
        }

        /// <summary>
        /// Selects the tab only if it is visible and reports whether it did, so hidden tabs are
        /// skipped when cycling.
        /// </summary>
        private bool SelectTab(int index)
        {
            bool result = false;
            if (_dragTabControl.TabPages[index].TabVisible)
            {
                _dragTabControl.SelectedTab = _dragTabControl.TabPages[index];
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Closing without going through OK or Cancel still discards pending edits. Once
        /// OnFormClosed has set _isFormClosing, later closes skip this step.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_isFormClosing)
                CancelUnappliedChanges();
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // The _isFormClosing flag makes the FormClosed event run at most once even if it closes the
            // form again.
            _runningInstance = null;
            // _runningInstance is cleared first. Then the public FormClosed event is raised only
            // when a subscriber exists and the event has not already fired.
            if (FormClosed != null && !_isFormClosing)
            {
                _isFormClosing = true;
                FormClosed(this, e);
            }
            // Editor settings are saved on every close, whether the user chose OK or Cancel.
            _settings.Save();
            // Hands focus back to the main window once the editor has gone (user32: not there under Mono).
            try
            {
                C1.Util.WinAPI.SetForegroundWindow(DocToHelpUI.D2HMainForm.FindMainForm().Handle);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
            }
        }

        /// <summary>
        /// The full image path is kept in the text box's Tag, while the box shows that path
        /// relative to the folder of the selected stylesheet. With no stored path the box is
        /// emptied. Backslashes become forward slashes, as a CSS url expects. For example, a
        /// relative result of img\bg.png is shown as img/bg.png.
        /// </summary>
        private void RefreshRelativeBackgroundPath()
        {
            string fullPath = _textBoxStylePropertyControlBackgroundURL.Tag != null
                                  ? _textBoxStylePropertyControlBackgroundURL.Tag.ToString()
                                  : "";
            if (string.IsNullOrEmpty(fullPath))
            {
                _textBoxStylePropertyControlBackgroundURL.TextBox.Text = "";
                return;
            }

            string currentPath = Path.GetDirectoryName(_styleSheetChooseControl.SelectedStyleSheet.FileName);
            string relativePath = C1.Util.FileWorks.GetRelativePath(fullPath, currentPath);
            relativePath = relativePath.Replace("\\", "/");
            _textBoxStylePropertyControlBackgroundURL.TextBox.Text = relativePath;     
        }

        /// <summary>
        /// If the dialog is cancelled, the stored full path and the shown relative path stay
        /// unchanged. If a file is chosen, its full path replaces the Tag, and the text is
        /// recomputed from it.
        /// </summary>
        private void _buttonBrowseBackgroundImage_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "All files|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {                    
                    _textBoxStylePropertyControlBackgroundURL.Tag = dialog.FileName;
                    RefreshRelativeBackgroundPath();                    
                }
            }
        }

        /// <summary>
        /// The tri-state text-decoration control and the individual checkboxes edit the same
        /// property. Changing either one refreshes the other so both show the same value.
        /// </summary>
        private void _checkBoxStylePropertyControlOverline_PropertyValueChanged(object sender, EventArgs e)
        {
            _stateBoxStylePropertyEditorTextDecoration.RefreshControlState();
        }

        private void _stateBoxStylePropertyEditorTextDecoration_PropertyValueChanged(object sender, EventArgs e)
        {
            _checkBoxStylePropertyControlOverline.RefreshControlState();
            _checkBoxStylePropertyControlStrikeout.RefreshControlState();
            _checkBoxStylePropertyControlUnderline.RefreshControlState();
            _checkBoxStylePropertyControlNone.RefreshControlState();
        }

        /// <summary>
        /// This handler reads the changed checkbox from sender rather than a fixed field. It keeps
        /// the decoration keywords consistent with None. _isTextDecorationCheckBoxCheckedChanging
        /// marks that a handler is already changing boxes, so each Checked change it makes on
        /// another box cancels that box's own property write instead of re-running this logic.
        /// </summary>
        private void _checkBoxStylePropertyControlOverline_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (_isTextDecorationCheckBoxCheckedChanging)
            {
                e.PerformPropertyValueChange = false;
                return;
            }

            try
            {
                _isTextDecorationCheckBoxCheckedChanging = true;

                bool noneChecked = _checkBoxStylePropertyControlNone.Checked == CheckState.Checked;
                // True when at least one of overline, strikeout or underline holds a definite
                // checked or unchecked state rather than Indeterminate.
                bool multipleValuesSet =
                    _checkBoxStylePropertyControlOverline.Checked != CheckState.Indeterminate ||
                    _checkBoxStylePropertyControlStrikeout.Checked != CheckState.Indeterminate ||
                    _checkBoxStylePropertyControlUnderline.Checked != CheckState.Indeterminate;

                CheckBoxStylePropertyControl checkBox = sender as CheckBoxStylePropertyControl;

                if (checkBox.Checked == CheckState.Checked)
                {
                    // Checking a keyword while None is set, or while the box has no value yet,
                    // starts a fresh value. The other boxes are cleared, and the value becomes
                    // just this box's keyword, for example "underline".
                    if (noneChecked || String.IsNullOrEmpty(checkBox.PropertyValue))
                    {
                        if (checkBox != _checkBoxStylePropertyControlOverline)
                            _checkBoxStylePropertyControlOverline.Checked = CheckState.Unchecked;
                        if (checkBox != _checkBoxStylePropertyControlStrikeout)
                            _checkBoxStylePropertyControlStrikeout.Checked = CheckState.Unchecked;
                        if (checkBox != _checkBoxStylePropertyControlUnderline)
                            _checkBoxStylePropertyControlUnderline.Checked = CheckState.Unchecked;
                        if (checkBox != _checkBoxStylePropertyControlNone)
                            _checkBoxStylePropertyControlNone.Checked = CheckState.Unchecked;

                        checkBox.PropertyValue = checkBox.PropertyStringValue;

                        _isTextDecorationCheckBoxCheckedChanging = false;
                        return;
                    }
                }

                bool nothingChecked = 
                    _checkBoxStylePropertyControlOverline.Checked == CheckState.Unchecked &&
                    _checkBoxStylePropertyControlStrikeout.Checked == CheckState.Unchecked &&
                    _checkBoxStylePropertyControlUnderline.Checked == CheckState.Unchecked &&
                    _checkBoxStylePropertyControlNone.Checked == CheckState.Unchecked;

                // If the last keyword was just unchecked, None is checked so the property always
                // holds some value. The flag is cleared first only when None's stored value is not
                // yet its keyword. That lets None's own handler run and write it. Otherwise the
                // re-check stays suppressed.
                if (nothingChecked)
                {
                    _checkBoxStylePropertyControlOverline.Checked = CheckState.Unchecked;
                    _checkBoxStylePropertyControlStrikeout.Checked = CheckState.Unchecked;
                    _checkBoxStylePropertyControlUnderline.Checked = CheckState.Unchecked;                    
                    if (_checkBoxStylePropertyControlNone.PropertyStringValue != _checkBoxStylePropertyControlNone.PropertyValue)
                        _isTextDecorationCheckBoxCheckedChanging = false;
                    _checkBoxStylePropertyControlNone.Checked = CheckState.Checked;
                }
                else if (noneChecked)
                {
                    // None is dropped, and the new keyword is appended to the box's value with
                    // None's keyword removed. For example, a value of "none" with None's keyword
                    // "none" and this keyword "underline" becomes " underline". The value is
                    // written directly, so the normal property change is cancelled.
                    if (multipleValuesSet)
                    {
                        _checkBoxStylePropertyControlNone.Checked = CheckState.Unchecked;

                        if (checkBox != null)
                        {
                            string checkBoxValue = checkBox.PropertyValue;
                            checkBoxValue = (checkBoxValue + " " + checkBox.PropertyStringValue).Replace(
                                _checkBoxStylePropertyControlNone.PropertyStringValue,string.Empty);
                        
                            checkBox.PropertyValue = checkBoxValue;
                            e.PerformPropertyValueChange = false;
                            return;
                        }
                    }
                }

                
            }
            finally
            {
                _isTextDecorationCheckBoxCheckedChanging = false;
            }
        }

        /// <summary>
        /// None excludes every other decoration. When None is checked, the three keyword boxes are
        /// cleared and the value becomes None's keyword alone. The value is written directly, so
        /// the normal property change is cancelled.
        /// </summary>
        private void _checkBoxStylePropertyControlNone_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (_isTextDecorationCheckBoxCheckedChanging)
            {
                e.PerformPropertyValueChange = false;
                return;
            }

            try
            {
                _isTextDecorationCheckBoxCheckedChanging = true;

                bool noneChecked = _checkBoxStylePropertyControlNone.Checked == CheckState.Checked;

                if (noneChecked)
                {
                    _checkBoxStylePropertyControlOverline.Checked = CheckState.Unchecked;
                    _checkBoxStylePropertyControlStrikeout.Checked = CheckState.Unchecked;
                    _checkBoxStylePropertyControlUnderline.Checked = CheckState.Unchecked;

                    _checkBoxStylePropertyControlNone.PropertyValue = _checkBoxStylePropertyControlNone.PropertyStringValue;

                    e.PerformPropertyValueChange = false;
                }
                else if (_checkBoxStylePropertyControlNone.Checked == CheckState.Unchecked)
                {
                    _isTextDecorationCheckBoxCheckedChanging = false;
                    _checkBoxStylePropertyControlNone.Checked = CheckState.Checked;
                }
            }
            finally
            {
                _isTextDecorationCheckBoxCheckedChanging = false;
            }
        }

        /// <summary>
        /// With same-for-all on, only the top border-style box stays editable, and its value is
        /// copied to the other sides at once. Turning it off re-enables the sides but keeps their
        /// copied values.
        /// </summary>
        private void _checkBoxSameForAllBorderStyle_CheckedChanged(object sender, EventArgs e)
        {
            bool isSameForAll = _checkBoxSameForAllBorderStyle.Checked;

            _comboBoxStylePropertyControlBorderStyleRight.Enabled = !isSameForAll;
            _comboBoxStylePropertyControlBorderStyleBottom.Enabled = !isSameForAll;
            _comboBoxStylePropertyControlBorderStyleLeft.Enabled = !isSameForAll;

            if (isSameForAll)
                _comboBoxStylePropertyControlBorderStyleTop_PropertyValueChanged(sender, e);
        }

        /// <summary>
        /// Same pattern as border style, for border widths.
        /// </summary>
        private void _checkBoxSameForAllBorderWidth_CheckedChanged(object sender, EventArgs e)
        {
            bool isSameForAll = _checkBoxSameForAllBorderWidth.Checked;

            _comboBoxStylePropertyControlBorderRightWidth.Enabled = !isSameForAll;
            _comboBoxStylePropertyControlBorderBottomWidth.Enabled = !isSameForAll;
            _comboBoxStylePropertyControlBorderLeftWidth.Enabled = !isSameForAll;

            if (isSameForAll)
                _comboBoxStylePropertyControlBorderTopWidth_PropertyValueChanged(sender, e);
        }

        /// <summary>
        /// Same pattern as border style, for border colors.
        /// </summary>
        private void _checkBoxSameForAllBorderColor_CheckedChanged(object sender, EventArgs e)
        {
            bool isSameForAll = _checkBoxSameForAllBorderColor.Checked;

            _colorPickerStylePropertyControlBorderRightColor.Enabled = !isSameForAll;
            _colorPickerStylePropertyControlBorderBottomColor.Enabled = !isSameForAll;
            _colorPickerStylePropertyControlBorderLeftColor.Enabled = !isSameForAll;

            if (isSameForAll)
                _colorPickerStylePropertyControlBorderTopColor_PropertyValueChanged(sender, e);
        }

        /// <summary>
        /// Same pattern as border style, for padding.
        /// </summary>
        private void _checkBoxSameForAllPadding_CheckedChanged(object sender, EventArgs e)
        {
            bool isSameForAll = _checkBoxSameForAllPadding.Checked;

            _textBoxStylePropertyControlRightPadding.Enabled = !isSameForAll;
            _textBoxStylePropertyControlBottomPadding.Enabled = !isSameForAll;
            _textBoxStylePropertyControlLeftPadding.Enabled = !isSameForAll;

            if (isSameForAll)
                _textBoxStylePropertyControlTopPadding_PropertyValueChanged(sender, e);
        }

        /// <summary>
        /// Same pattern as border style, for margins.
        /// </summary>
        private void _checkBoxSameForAllMargin_CheckedChanged(object sender, EventArgs e)
        {
            bool isSameForAll = _checkBoxSameForAllMargin.Checked;

            _textBoxStylePropertyControlRightMargin.Enabled = !isSameForAll;
            _textBoxStylePropertyControlBottomMargin.Enabled = !isSameForAll;
            _textBoxStylePropertyControlLeftMargin.Enabled = !isSameForAll;

            if (isSameForAll)
                _textBoxStylePropertyControlTopMargin_PropertyValueChanged(sender, e);
        }

        /// <summary>
        /// Copies the top value to the right, bottom and left sides while same-for-all is on. It
        /// does nothing before initialization, so values loaded from the rule are not overwritten
        /// by the top side's value.
        /// </summary>
        private void _comboBoxStylePropertyControlBorderStyleTop_PropertyValueChanged(object sender, EventArgs e)
        {
            if (_wasInitialized && _checkBoxSameForAllBorderStyle.Checked)
            {
                string stylePropertyValue = _comboBoxStylePropertyControlBorderStyleTop.StyleProperty.Value;
                _comboBoxStylePropertyControlBorderStyleRight.StyleProperty.Value = stylePropertyValue;
                _comboBoxStylePropertyControlBorderStyleBottom.StyleProperty.Value = stylePropertyValue;
                _comboBoxStylePropertyControlBorderStyleLeft.StyleProperty.Value = stylePropertyValue;
            }
        }

        /// <summary>
        /// Mirrors the top border width to the other sides under the same conditions.
        /// </summary>
        private void _comboBoxStylePropertyControlBorderTopWidth_PropertyValueChanged(object sender, EventArgs e)
        {
            if (_wasInitialized && _checkBoxSameForAllBorderWidth.Checked)
            {
                string stylePropertyValue = _comboBoxStylePropertyControlBorderTopWidth.StyleProperty.Value;
                _comboBoxStylePropertyControlBorderRightWidth.StyleProperty.Value = stylePropertyValue;
                _comboBoxStylePropertyControlBorderBottomWidth.StyleProperty.Value = stylePropertyValue;
                _comboBoxStylePropertyControlBorderLeftWidth.StyleProperty.Value = stylePropertyValue;
            }
        }

        /// <summary>
        /// Mirrors the top border color to the other sides under the same conditions.
        /// </summary>
        private void _colorPickerStylePropertyControlBorderTopColor_PropertyValueChanged(object sender, EventArgs e)
        {
            if (_wasInitialized && _checkBoxSameForAllBorderColor.Checked)
            {
                string stylePropertyValue = _colorPickerStylePropertyControlBorderTopColor.StyleProperty.Value;
                _colorPickerStylePropertyControlBorderRightColor.StyleProperty.Value = stylePropertyValue;
                _colorPickerStylePropertyControlBorderBottomColor.StyleProperty.Value = stylePropertyValue;
                _colorPickerStylePropertyControlBorderLeftColor.StyleProperty.Value = stylePropertyValue;
            }
        }

        /// <summary>
        /// Mirrors the top padding to the other sides under the same conditions.
        /// </summary>
        private void _textBoxStylePropertyControlTopPadding_PropertyValueChanged(object sender, EventArgs e)
        {
            if (_wasInitialized && _checkBoxSameForAllPadding.Checked)
            {
                string stylePropertyValue = _textBoxStylePropertyControlTopPadding.StyleProperty.Value;
                _textBoxStylePropertyControlRightPadding.StyleProperty.Value = stylePropertyValue;
                _textBoxStylePropertyControlBottomPadding.StyleProperty.Value = stylePropertyValue;
                _textBoxStylePropertyControlLeftPadding.StyleProperty.Value = stylePropertyValue;
            }
        }

        /// <summary>
        /// Mirrors the top margin to the other sides under the same conditions.
        /// </summary>
        private void _textBoxStylePropertyControlTopMargin_PropertyValueChanged(object sender, EventArgs e)
        {
            if (_wasInitialized && _checkBoxSameForAllMargin.Checked)
            {
                string stylePropertyValue = _textBoxStylePropertyControlTopMargin.StyleProperty.Value;
                _textBoxStylePropertyControlRightMargin.StyleProperty.Value = stylePropertyValue;
                _textBoxStylePropertyControlBottomMargin.StyleProperty.Value = stylePropertyValue;
                _textBoxStylePropertyControlLeftMargin.StyleProperty.Value = stylePropertyValue;
            }
        }

        #region Variables initialization

        /// <summary>
        /// Each entry pairs a display string from Constants with the CSS keyword it stands for.
        /// These are the horizontal keywords for background-position.
        /// </summary>
        private static readonly IEnumerable<StylePropertyStandartValueItem> _backgroundPositionXStandartItems = new StylePropertyStandartValueItem[] {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemLeft, "left"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemCenter, "center"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemRight, "right")
        };

        /// <summary>
        /// Vertical keywords for background-position. Center appears in both the horizontal and the
        /// vertical list.
        /// </summary>
        private static readonly IEnumerable<StylePropertyStandartValueItem> _backgroundPositionYStandartItems = new StylePropertyStandartValueItem[] {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemTop, "top"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemCenter, "center"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemBottom, "bottom")
        };

        /// <summary>
        /// The four background-repeat choices, from tiling in both directions down to no repeat.
        /// </summary>
        private static readonly IEnumerable<StylePropertyStandartValueItem> _backgroundRepeatStandartItems = new StylePropertyStandartValueItem[] {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemHorizontallyAndVertically ,
                "repeat"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemHorizontally , "repeat-x"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemVertically , "repeat-y"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemNoRepeat, "no-repeat")
        };

        /// <summary>
        /// The border-style keywords, listed alphabetically by keyword.
        /// </summary>
        private static readonly IEnumerable<StylePropertyStandartValueItem> _borderStyleStandartItems = new StylePropertyStandartValueItem[] {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemDashed, "dashed"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemDotted, "dotted"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemDouble, "double"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemGroove, "groove"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemHidden, "hidden"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemInset, "inset"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemNone, "none"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemOutset, "outset"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemRidge,"ridge"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemSolid, "solid")
        };

        /// <summary>
        /// Keyword widths for borders. Numeric widths are not in this list.
        /// </summary>
        private static readonly IEnumerable<StylePropertyStandartValueItem> _borderWidthStandartItems = new StylePropertyStandartValueItem[] {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemThin, "thin"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemMedium, "medium"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemThick, "thick")
        };

        /// <summary>
        /// Normal is the only keyword choice for letter-spacing.
        /// </summary>
        private static readonly IEnumerable<StylePropertyStandartValueItem> _letterSpacingStandartItems = new StylePropertyStandartValueItem[] {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemNormal, "normal")
        };

        private static readonly IEnumerable<StylePropertyStandartValueItem> _lineHeightStandartItems = new StylePropertyStandartValueItem[] {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemNormal, "normal")
        };

        /// <summary>
        /// The position keywords, listed alphabetically.
        /// </summary>
        private static readonly IEnumerable<StylePropertyStandartValueItem> _positionStandartItems = new StylePropertyStandartValueItem[]
        {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemAbsolute,"absolute"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemFixed, "fixed"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemRelative, "relative"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemStatic ,"static")
        };

        /// <summary>
        /// Auto is the only keyword choice for sizes.
        /// </summary>
        private static readonly IEnumerable<StylePropertyStandartValueItem> _sizeStandartItems = new StylePropertyStandartValueItem[]
        {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemAuto, "auto")
        };

        /// <summary>
        /// The text-align keywords. Unlike the background lists, left comes last here.
        /// </summary>
        private static readonly IEnumerable<StylePropertyStandartValueItem> _textAlignStandartItems = new StylePropertyStandartValueItem[] {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemCenter, "center"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemJustify, "justify"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemRight, "right"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemLeft, "left")
        };

        private static readonly IEnumerable<StylePropertyStandartValueItem> _textTransformStandartItems = new StylePropertyStandartValueItem[] {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemCapitalize, "capitalize"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemLowercase, "lowercase"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemUppercase, "uppercase"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemNone, "none")
        };

        private static readonly IEnumerable<StylePropertyStandartValueItem> _wordSpacingStandartItems = new StylePropertyStandartValueItem[] {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemNormal, "normal")
        };

        /// <summary>
        /// The list-style-type markers, bullet shapes first, then numbering styles, then none.
        /// </summary>
        private static readonly IEnumerable<StylePropertyStandartValueItem> _listStyleTypeStandartItems = new StylePropertyStandartValueItem[] {
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemDisc, "disc"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemCircle, "circle"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemSquare, "square"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemDecimal, "decimal"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemLowerRoman, "lower-roman"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemUpperRoman, "upper-roman"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemLowerAlpha, "lower-alpha"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemUpperAlpha, "upper-alpha"),
            new StylePropertyStandartValueItem(Constants.StylePropertyStandartItemNone, "none")
        };

        #endregion
    }
}
