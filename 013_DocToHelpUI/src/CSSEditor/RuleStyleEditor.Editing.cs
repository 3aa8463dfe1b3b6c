/*
 * Loads a style rule into the CSS style editor form, keeps the General tab controls and error
 * marks in step with it, and saves it. A rule that its sheet returns for its own selector becomes
 * _originalStyleRule and is edited as a clone, which SaveChanges copies back through
 * ApplyStyleRuleChanges; any other rule is edited directly and added to its sheet on save.
 * _wasInitialized keeps loading from counting as editing. _editorMode decides which controls show,
 * which name checks run and whether a type change is confirmed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.IO;

using CSSEditor.CSSModel;
using CSSEditor.CSSModel.DOM;
using DocToHelpUI;
using DocToHelpUI.Properties;
using StyleType = CSSEditor.CSSModel.StyleType;

namespace CSSEditor
{
	/// <summary>
	/// Provides a set of UI elements to edit property values of CSS styles.
	/// </summary>
	internal partial class RuleStyleEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Initializes the style rule editor.
		/// </summary>
		/// <param name="styleRule">
		/// A <see cref="StyleRule"/> specifying the style rule modeling a CSS style.
		/// </param>
		/// <param name="styleSheetsProvider">
		/// A reference to the object providing information about the CSS style sheets.
		/// </param>
		/// <param name="newStyleCreationMode">
		/// Specifies whether the editor is in the new style creation mode or not.
		/// </param>
		/// <returns>
		/// <b>true</b> if the editor was initialized successfully; <b>false</b> otherwise.
		/// </returns>
		/// <exception cref="ArgumentNullException">
		/// The object specified by the <paramref name="styleRule"/> or
		/// <paramref name="styleSheetsProvider"/> is a null reference.
		/// </exception>
		private bool InitializeEditor(
			StyleRule styleRule,
			IStyleSheetsProvider styleSheetsProvider,
			bool newStyleCreationMode)
		{
			if (styleRule == null)
				throw new ArgumentNullException("styleRule");

			if (styleSheetsProvider == null)
				throw new ArgumentNullException("styleSheetsProvider");

			bool initializationSuccessful = false;

			// When the current rule may not be left, nothing is reset and false is returned.
			if (CanStyleRuleChangeOrClose())
			{
				// Cleared first so that OnPropertyValueChanged and the style sheet handler, which
				// both test it, do not treat the control updates made while loading as edits.
				_wasInitialized = false;
				StyleSheetsProvider = styleSheetsProvider;
				_originalStyleRule = null;

				StyleSheet parentStyleSheet =
					styleRule.ParentStyleSheet as StyleSheet;

				if (parentStyleSheet != null)
				{
					_styleSheetChooseControl.SelectedStyleSheet = parentStyleSheet;

					// Only the very instance the sheet returns for the selector counts as
					// original; a rule that merely has the same selector text is edited as given.
					if (parentStyleSheet.GetStyleRule(styleRule.SelectorText) == styleRule)
						_originalStyleRule = styleRule;
				}

				// The sheet's own rule is never edited directly: its clone collects the changes,
				// and ApplyStyleRuleChanges writes them back on save.
				StyleRule = _originalStyleRule != null ?
					CssStyleFactory.CloneStyleRule(_originalStyleRule) :
					styleRule;

				// Outside new-style creation no generated name is kept, so GetValidStyleName
				// returns an empty name unchanged.
				if (!newStyleCreationMode)
					_uniqueStyleRuleName = null;

				if (_styleRule != null)
					_wasInitialized = true;
				else
					_wasInitialized = false;

				SelectApplyFormattingTo();
				initializationSuccessful = _wasInitialized;

				// A rule that is not yet in a sheet counts as unsaved from the start.
				HasUnappliedChanges =
					!IsStyleInSheet &&
					(_editorMode != StyleEditorMode.OverrideStyle);// No OK/Cancel buttons--all is automatically applied

			}// if can be closed

			return initializationSuccessful;
		}
		private void UpdateFormCaption(StyleRule styleRule)
		{
			// With no rule, or in ad hoc mode, the fixed caption is used without a name.
			if(styleRule == null ||
				_editorMode == StyleEditorMode.CreateNewViaAdHoc)
			{
				this.Text = Constants.StyleEditorFormCaption;
				return;
			}

			// When both the name and tag boxes are empty, the format gets an empty string rather
			// than the rule's display string.
			string sDisplaName = (_textBoxStyleName.Text == String.Empty &&
														_textBoxTag.Text == String.Empty) ?
														"" : styleRule.GetDisplayString();
			
			if (styleRule.IsTag())
				this.Text = String.Format(Constants.TagEditorFormCaptionFormat, sDisplaName);
			else
				this.Text = String.Format(Constants.StyleEditorFormCaptionFormat, sDisplaName);
		}

		private void OnPropertyValueChanged(object sender, EventArgs e)
		{
			if(_wasInitialized)
			{
				// Every edit clears IsRuntime, and ApplyStyleRuleChanges later copies the flag
				// onto the original rule.
				_styleRule.IsRuntime = false; // The style has been edited.

				// Apply 'background-position' property.
				if (sender == _comboBoxStylePropertyControlBackgroundPositionX ||
					sender == _comboBoxStylePropertyControlBackgroundPositionY)
				{
					// The X and Y editors each set their own property, and the combined
					// background-position is rebuilt from both, e.g. left and top give "left top".
					StyleDeclaration styleDeclar = _styleRule.Style as StyleDeclaration;
					string sX = styleDeclar.GetPropertyValue("backgroundPositionX");
					string sY = styleDeclar.GetPropertyValue("backgroundPositionY");
					styleDeclar.SetProperty("background-position".ToLower(), sX + " " + sY, true);
				}

				if (_allowUpdate)
				{
					_ruleStyleParagraphPreviewControl.UpdatePreview();
					_ruleStyleFontPreviewControl.UpdatePreview();
					_ruleStyleListPreviewControl.UpdatePreview();
				}// if _allowUpdate

				// Error marks are recomputed on every edit, so a value that was just cleared loses
				// its mark at once.
				SetErrorToAllControlsWithNotAllowedProperiesSpecified();
				HasUnappliedChanges = true;
			}// if _wasInitialized
		}

		/// <summary>
		/// _lastStyleTypeIndex is updated only at the very end, and not after a No answer, so a
		/// repeated call for the same index does nothing.
		/// </summary>
		private void OnStyleTypeChanged(StyleType styleType)
		{
			// Return if no changes were made.
			if (_comboBoxStyleType.SelectedIndex == _lastStyleTypeIndex)
				return;

			// The apply-to label shows for table types unless the rule is a tag. The apply-to list
			// shows outside EditExisting and OverrideStyle; in those modes a read-only text box
			// shows the choice instead.
			bool bTableStyleType = styleType == StyleType.Table &&
				!_styleRule.IsTag();
			bool bListStyleType = styleType == StyleType.List;
			
			_lblApplyTo.Visible = bTableStyleType;

			bool bTableStyleLevel = bTableStyleType &&
				_editorMode != StyleEditorMode.EditExisting &&
				_editorMode != StyleEditorMode.OverrideStyle;

			_cmbApplyTo.Visible = bTableStyleLevel;
			_txtApplyTo.Visible = bTableStyleType && !bTableStyleLevel;

			if (_editorMode != StyleEditorMode.EditExisting)
			{
				// Outside EditExisting, switching to List fills an empty list-style-type with its
				// first choice, and switching away clears it, so the property follows the type.
				if (styleType == StyleType.List &&
					_comboBoxStylePropertyControlListStyleType.SelectedIndex == -1)
				{
					_comboBoxStylePropertyControlListStyleType.SelectedIndex = 0;
				}
				else if (styleType != StyleType.List &&
					_comboBoxStylePropertyControlListStyleType.SelectedIndex != -1)
				{
					_comboBoxStylePropertyControlListStyleType.SelectedIndex = -1;
				}
			}			
	
			_ruleStyleListPreviewControl.Visible = bListStyleType;
			_ruleStyleParagraphPreviewControl.Visible = !bListStyleType;

			_textBoxStyleType.Text = _comboBoxStyleType.Text;

			if (_wasInitialized)
			{				
				string sPromptMsg = "";
				bool bHasPropsUnsuppByStyleType = HasPropertiesUnsupportedByStyleType();
				MessageBoxIcon icon = MessageBoxIcon.None;
				// && binds before ||, so CreateNew counts here only when it has a base style. For
				// example, a new style without a base whose properties the new type forbids gets
				// the delete-properties warning, while an existing or overridden style always gets
				// the plain warning.
				bool bOverrideOrExisting = _editorMode == StyleEditorMode.EditExisting ||
					_editorMode == StyleEditorMode.OverrideStyle ||
					_editorMode == StyleEditorMode.CreateNew &&
					 BaseStyleRule != null;

				if (bHasPropsUnsuppByStyleType &&
					!bOverrideOrExisting)
				{
					sPromptMsg = Resources.sChangeStyleTypeAndDeleteProps;
					icon = MessageBoxIcon.Warning;
				}
				else if (bOverrideOrExisting)
				{
					sPromptMsg = Resources.sChangeStyleType;
					icon = MessageBoxIcon.Warning;
				}

				// No prompt is shown while _changeStyleTypeWoutPrompt is set, and in that case
				// forbidden properties are not cleared here either.
				if(!_changeStyleTypeWoutPrompt && !String.IsNullOrEmpty(sPromptMsg))
				{
					DialogResult result = MessageBox.Show(sPromptMsg,
						Resources.sApplicationName, MessageBoxButtons.YesNo,
						icon, MessageBoxDefaultButton.Button1);

					if(result == DialogResult.No)
					{
						// A No answer restores the previous type and returns before
						// _lastStyleTypeIndex or the rule is changed.
						_comboBoxStyleType.SelectedIndex = _lastStyleTypeIndex;
						return;
					}

					if (bHasPropsUnsuppByStyleType)
						CrearAllNotAllowedPropertiesSpecified();
				}

				RefreshEditorControlsStyleType();
				SetErrorToAllControlsWithNotAllowedProperiesSpecified();

				if(_styleRule != null)
					_styleRule.StyleType = StyleType;

			}// if(_wasInitialized)

			_lastStyleTypeIndex = _comboBoxStyleType.SelectedIndex;
		}

		bool IsStyleAlreadyExists(string selectorText)
		{
			// Override and ad hoc modes skip the check: an override keeps the name it already has,
			// and FormattingWizardForm has already checked ad hoc names.
			if(_editorMode == StyleEditorMode.OverrideStyle ||
				_editorMode == StyleEditorMode.CreateNewViaAdHoc)
				return false;
		
			// Returns true when the provider rejects the display form of the selector, that is,
			// when the name is taken.
			return !StyleSheetsProvider.CheckStyleName(StyleRule.GetDisplayString(selectorText));
		}

		/// <summary>
		/// Saves property values of a specified style.
		/// </summary>
		/// <param name="shouldBeApplied">
		/// Specifies whether this style should be applied.
		/// </param>
		/// <returns>
		/// <b>true</b> if changes were applied successfully; <b>false</b> otherwise.
		/// </returns>
		private bool SaveChanges(bool shouldBeApplied)
		{
			bool bStyleAlreadyExists = false;
			bool bStyleNameIsValid = true;
			string sStyleNameProblemsDescrition = String.Empty;

			// In ad hoc mode the name, type and sheet come from FormattingWizardForm; cancelling
			// the wizard ends the save with false.
			if (EditorMode == StyleEditorMode.CreateNewViaAdHoc)
			{
				// Show 'New Paragraph Style' form to enter a new style name.
				var newStyleWizardForm = new FormattingWizardForm(_styleRule, _styleSheetsProvider);

				var oldCssFile = _styleRule.ParentStyleSheet as StyleSheet;
				var oldStyleType = _styleRule.StyleType;

				if (newStyleWizardForm.ShowDialog(this) == DialogResult.OK)
				{
					_styleRule = newStyleWizardForm.StyleRule;

					// The new style has been saved to a different CSS file, so need to call update
					// of the file list.
					if (oldCssFile != _styleRule.ParentStyleSheet)
					{
						oldCssFile = _styleRule.ParentStyleSheet as StyleSheet;
						_styleSheetChooseControl.ReloadStyleSheets();
						_styleSheetChooseControl.SelectedStyleSheet = oldCssFile;
					}

					// Set around the type update so that OnStyleTypeChanged applies the wizard's
					// type without asking; forbidden properties are cleared here when the type
					// changed.
					_changeStyleTypeWoutPrompt = true;
					if (oldStyleType != _styleRule.StyleType)
					{
						SelectStyleType(_styleRule.StyleType);
						CrearAllNotAllowedPropertiesSpecified();
					}

					UpdateGeneralTabControls();
					_changeStyleTypeWoutPrompt = false;
				}
				// Cancel this editor form if the user does not want to continue a new style creation.
				else
					return false;
			}

			if (_styleRule != null)
			{
				// Fills the tag box from the base style, or from the table or list choice, before
				// StyleName is read.
				CheckTagAndStyleType();

				string sStyleName = StyleName;

				// The name checks stop at the first failure: empty; invalid, except in
				// EditExisting; reserved, skipped in ad hoc, EditExisting and OverrideStyle; and,
				// in ad hoc mode, a name without a period.
				if (String.IsNullOrEmpty(sStyleName))
				{
					bStyleNameIsValid = false;
					sStyleNameProblemsDescrition = Constants.StyleNameCanNotBeEmptyMessage;
				}
				else if (EditorMode != StyleEditorMode.EditExisting &&
					StyleRule.IsStyleNameInvalid(_textBoxStyleName.Text))
				{
					bStyleNameIsValid = false;
					sStyleNameProblemsDescrition = Constants.StyleInvalidNameMessage;
				}
				else if (EditorMode != StyleEditorMode.CreateNewViaAdHoc &&
							EditorMode != StyleEditorMode.EditExisting &&
							EditorMode != StyleEditorMode.OverrideStyle &&
							StyleRule.IsStyleNameIsReserved(_styleRule.GetDisplayString()))
				{
					bStyleNameIsValid = false;
					sStyleNameProblemsDescrition = Constants.StyleHasReservedNameMessage;
				}
				else if (EditorMode == StyleEditorMode.CreateNewViaAdHoc && sStyleName.Contains(".") == false)
				{
					bStyleNameIsValid = false;
					sStyleNameProblemsDescrition = String.Format(
						Constants.InvalidForAdHocModeParagraphStyleNameFormattedMessage, sStyleName);
				}

				// Any failure switches to the General tab and focuses the name box before showing
				// the message.
				if (!bStyleNameIsValid)
				{
					_dragTabControl.SelectedTab = _tabGeneral;
					_textBoxStyleName.Focus();

					MessageBox.Show(sStyleNameProblemsDescrition,
						Resources.sApplicationName, MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					return false;
				}

				StyleSheet parentStyleSheet = null;

				if (!IsStyleInSheet) // Saving a new style, so get a target style sheet.
				{
					#region Warn if there are some not allowed properties specified.

					// Outside ad hoc mode, forbidden properties are put to the user with Cancel as
					// the default: OK clears them and continues, and Cancel ends the save.
					IStylePropertyEditorControl[] controlsWithNotAllowedPropsSpecified =
						GetControlsWithNotAllowedPropertiesSpecified();

					if (controlsWithNotAllowedPropsSpecified.Length > 0
						&& _editorMode != StyleEditorMode.CreateNewViaAdHoc)
					{
						DialogResult warnUserResult = MessageBox.Show(
							Constants.ThereAreSomeNotAllowedPropertiesSpecifiedMessage,
							Resources.sApplicationName,
							MessageBoxButtons.OKCancel,
							MessageBoxIcon.Question,
							MessageBoxDefaultButton.Button2
						);

						if (warnUserResult == DialogResult.OK)
						{
							CrearAllNotAllowedPropertiesSpecified();
							SetErrorToAllControlsWithNotAllowedProperiesSpecified();
						}
						else if (warnUserResult == DialogResult.Cancel)
						{
							return false;
						}
					}

					#endregion


					parentStyleSheet = _styleSheetChooseControl.SelectedStyleSheet;

					if (parentStyleSheet == null)
					{
						MessageBox.Show(Constants.StyleSheetNotSelectedMessage,
							Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						_dragTabControl.SelectedTab = _tabGeneral;

						return false;
					}

					// The flag is set only when the provider accepts the name, and only with it
					// set does the save below run; a taken name gets the tag or style message
					// instead.
					if(!IsStyleAlreadyExists(_styleRule.SelectorText))
						bStyleAlreadyExists = true;
					else
					{
						MessageBox.Show(_styleRule.IsTag() ? Constants.TagAlreadyExistsMessage :
							Constants.StyleAlreadyExistsMessage,
							Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						_dragTabControl.SelectedTab = _tabGeneral;

						return false;
					}

				}
				else // Changing an existing style, so change this style within its style sheet.
				{
					parentStyleSheet = _styleRule.ParentStyleSheet as StyleSheet;
					bStyleAlreadyExists = true;
				}

				if (parentStyleSheet != null)
				{
					if (bStyleAlreadyExists)
					{
						D2HMainForm mainForm = D2HMainForm.FindMainForm();

						// When the project may not change this sheet, the save ends with false.
						if (!StyleSheetManager.CanModifyStyleSheet(mainForm.Project, parentStyleSheet))
						{
							return false;
						}

						// Outside ad hoc mode, a protected sheet prompts a Yes/No question. Yes
						// replaces the sheet with the one AddStyleSheet returns, and ends the save
						// if it returns none. No selects a writable sheet and ends the save.
						if (EditorMode != StyleEditorMode.CreateNewViaAdHoc && parentStyleSheet.IsProtected)
						{
							DialogResult result = MessageBox.Show(
								String.Format(Resources.sStyleCanNotBeAddedToReadOnlyCSS,
								Path.GetFileName(parentStyleSheet.FileName), _styleRule.GetDisplayString()),
								Resources.sApplicationName, MessageBoxButtons.YesNo,
								MessageBoxIcon.Question);

							if (result == DialogResult.Yes)
							{
								parentStyleSheet = _styleSheetChooseControl.AddStyleSheet(parentStyleSheet);

								if (parentStyleSheet == null)
									return false;
							}
							else
							{
								_styleSheetChooseControl.SelectNonReadOnlyStyleSheet();
								return false;
							}
						}

						ApplyStyleRuleChanges(_styleRule);	// Apply visible properties.
						UpdateGeneralTabControls();

						// The sheet is written after the rule is applied; then StyleSheetSaved
						// fires, and then each editor's SaveCurrentValue is called.
						StyleSheetManager.Save(parentStyleSheet);
						if (StyleSheetSaved != null)
							StyleSheetSaved(this, new StyleSheetSavedEventArgs(parentStyleSheet));

						SaveCurrentEditorControlValues();

						// StyleSaved fires only when shouldBeApplied is true, and StyleCreated
						// fires whenever the editor was initialized. Both carry
						// _originalStyleRule, which ApplyStyleRuleChanges has just set.
						if (StyleSaved != null)
						{
							if (shouldBeApplied)
								StyleSaved(this, new StyleSavedEventArgs(_originalStyleRule));
						}

						if (StyleCreated != null)
						{
							if (_wasInitialized)
								StyleCreated(this, new StyleSavedEventArgs(_originalStyleRule));
						}
					}
				}

				RefreshEditorControlsStyleType();
			}

			return true;
		}


		private void SelectApplyFormattingTo()
		{
			// Applies only to table styles in EditExisting, OverrideStyle and CreateNew. The tag
			// part of the selector picks the apply-to item: table 0, col 1, tr 2, td 3. When a new
			// style has a base, the tag comes from the base style, and any other tag leaves the
			// choice as it is.
			if(_editorMode == StyleEditorMode.EditExisting ||
				_editorMode == StyleEditorMode.OverrideStyle ||
				_editorMode == StyleEditorMode.CreateNew)
			{
				if(StyleType == StyleType.Table)
				{
					string sTagName;
					string sClassName;
					string sBaseTagName;

					if(_editorMode == StyleEditorMode.CreateNew && BaseStyleRule != null)
						sBaseTagName = BaseStyleRule.SelectorText;
					else
						sBaseTagName = _styleRule.SelectorText;

					bool bHasParentTag = CssParseHelper.ParseStyleRuleSelector(
						sBaseTagName, out sTagName, out sClassName);
					
					if(bHasParentTag)
					{
						if(sTagName == "table")
							_cmbApplyTo.SelectedIndex = 0;
						else if(sTagName == "col")
							_cmbApplyTo.SelectedIndex = 1;
						else if(sTagName == "tr")
							_cmbApplyTo.SelectedIndex = 2;
						else if(sTagName == "td")
							_cmbApplyTo.SelectedIndex = 3;
					}
				}
			}
		}

		private void CheckTagAndStyleType()
		{
			// Tags keep their own name. For styles, the tag box is filled from a base style that
			// is a style tag, else from the table apply-to choice, or with li for lists, which is
			// the reverse mapping of SelectApplyFormattingTo.
			if (_styleRule.IsTag())
				return;

			if (BaseStyleRule != null && BaseStyleRule.IsStyleTag())
				SetTagFromBaseStyle();
			else if (StyleType == StyleType.Table)
			{
				if(_cmbApplyTo.SelectedIndex == 0)
					_textBoxTag.Text = "table";
				else if(_cmbApplyTo.SelectedIndex == 1)
					_textBoxTag.Text = "col";
				else if(_cmbApplyTo.SelectedIndex == 2)
					_textBoxTag.Text = "tr";
				else if(_cmbApplyTo.SelectedIndex == 3)
					_textBoxTag.Text = "td";
			}
			else if(StyleType == StyleType.List)
				_textBoxTag.Text = "li";

			RefreshStyleName();
		}

		private void SetTagFromBaseStyle()
		{
			string sTagName = String.Empty;
			string sClassName = String.Empty;
			bool bHasParentTag = CssParseHelper.ParseStyleRuleSelector(
				BaseStyleRule.SelectorText, out sTagName, out sClassName);
			
			// The tag box is left alone when the base selector yields no tag part.
			if(bHasParentTag)
				_textBoxTag.Text = sTagName;
		}

		private void ApplyStyleRuleChanges(StyleRule changedStyleRule)
		{
			if (changedStyleRule == null)
				throw new ArgumentNullException("changedStyleRule");

			if (BaseStyleRule != null)
				BaseStyleRule.IsRuntime = false;

			// An original rule takes the clone's runtime flag, type, overridden properties,
			// selector (except for tags) and declaration in place. A rule with a sheet but no
			// original is added to that sheet and becomes the original. A rule with neither
			// throws.
			if (_originalStyleRule != null)
			{
				_originalStyleRule.IsRuntime = changedStyleRule.IsRuntime;
				_originalStyleRule.StyleType = changedStyleRule.StyleType;

				_originalStyleRule.OverriddenProperties = changedStyleRule.OverriddenProperties;

				if (!changedStyleRule.IsStyleTag() && !changedStyleRule.IsTag())
					_originalStyleRule.SelectorText = StyleName;
				// For tag, we do not need to update a style selector text because we used
				// original tag name for changedStyleRule during initialization. 
				CssStyleFactory.ReplaceStyleDeclaration(_originalStyleRule, changedStyleRule.Style);
			}
			else if(changedStyleRule.ParentStyleSheet != null)
			{
				StyleSheet parentStyleSheet = changedStyleRule.ParentStyleSheet as StyleSheet;
				parentStyleSheet.AddStyleRule(changedStyleRule);
				_originalStyleRule = changedStyleRule;
				_originalStyleRule.ShowInGallery = true;
			}
			else
				throw new InvalidOperationException();

			UpdateFormCaption(_originalStyleRule);

			HasUnappliedChanges = false;
		}

		private void SetErrorToAllControlsWithNotAllowedProperiesSpecified()
		{
			// Every mark is cleared first, so controls that no longer break the rule lose their
			// mark.
			_stylePropertyEditorControls.ForEach(delegate(IStylePropertyEditorControl editorControl)
			{
				_errorProvider.SetError(editorControl as Control, String.Empty);

			});

			IStylePropertyEditorControl[] controlsWithNotAllowedPropsSpecified =
				GetControlsWithNotAllowedPropertiesSpecified();

			foreach (IStylePropertyEditorControl styleEdtControl in controlsWithNotAllowedPropsSpecified)
				_errorProvider.SetError(styleEdtControl as Control,
					Constants.ThisPropertyValueIsNotAllowedForCurrentStyleType);
		}

		private IStylePropertyEditorControl[] GetControlsWithNotAllowedPropertiesSpecified()
		{
			List<IStylePropertyEditorControl> stylePropertyEditorControlsList =
				new List<IStylePropertyEditorControl>(_stylePropertyEditorControls.Count);

			_stylePropertyEditorControls.ForEach(delegate(IStylePropertyEditorControl editorControl)
			{
				// AllowedStyleTypes is a mask of types. A control offends when the mask lacks the
				// current StyleType and the control holds a value, e.g. a mask of Paragraph and
				// List while the type is Character.
				if (((editorControl.AllowedStyleTypes & StyleType) != StyleType) &&
						editorControl.HasValue)
				{
					stylePropertyEditorControlsList.Add(editorControl);
				}
			});

			return stylePropertyEditorControlsList.ToArray();
		}

		private void CrearAllNotAllowedPropertiesSpecified()
		{
			_stylePropertyEditorControls.ForEach(delegate(IStylePropertyEditorControl editorControl)
			{
				// Uses the same test as GetControlsWithNotAllowedPropertiesSpecified and empties
				// each offending value.
				if (((editorControl.AllowedStyleTypes & StyleType) !=
						StyleType) && editorControl.HasValue)
					editorControl.PropertyValue = String.Empty;
			});
		}

		private void SaveCurrentEditorControlValues()
		{
			_stylePropertyEditorControls.ForEach(delegate(IStylePropertyEditorControl editorControl)
			{
				editorControl.SaveCurrentValue();
			});
		}

		private void SelectStyleType(StyleType styleType)
		{
			// The indexes follow the combo's item order, Paragraph, Character, Table, List; any
			// other type throws.
			if(styleType == StyleType.Paragraph)
				_comboBoxStyleType.SelectedIndex = 0;
			else if(styleType == StyleType.Character)
				_comboBoxStyleType.SelectedIndex = 1;
			else if(styleType == StyleType.Table)
				_comboBoxStyleType.SelectedIndex = 2;
			else if(styleType == StyleType.List)
				_comboBoxStyleType.SelectedIndex = 3;
			else
				throw new InvalidOperationException();
		}

		private void UpdateGeneralTabControls()
		{
			if (!_canUpdateGeneralTabControls)
				return;

			// The flag is set while the controls change and is reset in finally, even when an
			// exception is thrown.
			_isUpdatingGeneralTabControls = true;

			try
			{
				// EditExisting shows the original rule's type rather than the clone's.
				if (_editorMode != StyleEditorMode.EditExisting)
					SelectStyleType(_styleRule.StyleType);
				else
					SelectStyleType(_originalStyleRule.StyleType);

				if(_styleRule.IsTag())
					_textBoxTag.Text = _styleRule.GetDisplayString();
				else
					_textBoxStyleName.Text = _styleRule.GetDisplayString();

				bool bIsStyleInSheet = IsStyleInSheet;

				// For a rule already in a sheet, the base list holds only the no-base item and the
				// rule's own parent.
				if (bIsStyleInSheet)
				{
					_comboBoxBaseStyle.Items.Clear();
					_comboBoxBaseStyle.Items.Add(_noBaseStyleItem);
					_comboBoxBaseStyle.SelectedItem = _noBaseStyleItem;
					_textBoxBaseStyle.Text = _noBaseStyleItem.ToString();

					if (_styleRule.ParentStyleRule != null)
					{
						_comboBoxBaseStyle.Items.Add(_styleRule.ParentStyleRule);
						_comboBoxBaseStyle.SelectedItem = _styleRule.ParentStyleRule;
						_textBoxBaseStyle.Text = _styleRule.ParentStyleRule.ToString();
					}
					else
					{
						_comboBoxBaseStyle.SelectedItem = _noBaseStyleItem;
						_textBoxBaseStyle.Text = _noBaseStyleItem.ToString();
					}
				}
				else
				{
					// A new rule shows its own sheet, else the default. The sheet handler may
					// recreate the rule without its parent, so the parent is saved first and put
					// back afterwards.
					_styleSheetChooseControl.SelectedStyleSheet =
						_styleRule.ParentStyleSheet as StyleSheet ?? _styleSheetsProvider.DefaultStyleSheet;

					StyleRule sParentStyleRule = _styleRule.ParentStyleRule as StyleRule;
					_styleSheetChooseControl_OnSelectedStyleSheetChanged(this, EventArgs.Empty);

					_styleRule.ParentStyleRule = sParentStyleRule;
					_comboBoxBaseStyle_SelectedIndexChanged(this, EventArgs.Empty);
				}

				if (_styleRule != null)
				{
					if (_styleRule.ParentStyleRule != null)
					{
						_comboBoxBaseStyle.SelectedItem = _styleRule.ParentStyleRule;
						_textBoxBaseStyle.Text = _styleRule.ParentStyleRule.ToString();
					}
				}
			}
			finally
			{
				_isUpdatingGeneralTabControls = false;
			}

		}

		private static string GetUniqueStyleRuleName(IStyleSheetsProvider styleSheetsProvider)
		{
			if (styleSheetsProvider == null)
				throw new ArgumentNullException("styleSheetsProvider");

			// Tries .style1, .style2 and so on, and returns the first name whose display form the
			// provider accepts. If .style1 and .style2 are taken the result is .style3; if none is
			// free, the last name tried is returned.
			const string STYLE_NAME_PREFIX = ".style";

			string sStyleName = STYLE_NAME_PREFIX;
			for (uint uIndex = 1; uIndex < UInt32.MaxValue; uIndex++)
			{
				sStyleName = STYLE_NAME_PREFIX + uIndex.ToString(CultureInfo.InvariantCulture);

				if (styleSheetsProvider.CheckStyleName(StyleRule.GetDisplayString(sStyleName)))
					return sStyleName;
			}

			return sStyleName;
		}

		private string GetValidStyleName(string styleName)
		{
			// An empty name falls back to the generated unique name when there is one, e.g. an
			// empty name box with .style3 stored gives .style3.
			if (String.IsNullOrEmpty(styleName) && _uniqueStyleRuleName != null)
				return _uniqueStyleRuleName;

			return styleName;
		}

		#region UI element actions

		private void RefreshControlState()
		{
			buttonOK.Enabled = true;

			bool bTag = _styleRule.IsTag();

			_textBoxTag.Visible = bTag;
			_lblTag.Visible = bTag;
			_textBoxStyleName.Visible = !bTag;
			_lblStyleName.Visible = !bTag;

			bool bBaseStyleCombobox = true;
			bool bDisplayStyleType = true;
			bool bStyleNameEditable = true;
			bool bShowStyleSheetProperties = true;

			// A count of two means an earlier call removed Table and List; they are put back so
			// that each call starts from all four items.
			if (_comboBoxStyleType.Items.Count == 2)
			{
				_comboBoxStyleType.Items.Add(_styleTypeItem2);
				_comboBoxStyleType.Items.Add(_styleTypeItem3);
			}

			switch (_editorMode)
			{
				case StyleEditorMode.EditExisting:
					bBaseStyleCombobox = false;
					bStyleNameEditable = false;
					bShowStyleSheetProperties = false;

					if (_styleRule.ParentStyleRule != null)
						_comboBoxBaseStyle.SelectedItem = _styleRule.ParentStyleRule;
					else if (_styleRule.ParentStyleRuleFromBaseFile != null)
						_textBoxBaseStyle.Text = _textBoxStyleName.Text;

					if (_styleRule.ParentStyleSheet.IsProtected)
					{
						buttonOK.Enabled = false;
						_lblWarningReadOnlyIcon.Visible = true;
						_lblWarningReadOnlyText.Visible = true;
					}

					break;
				case StyleEditorMode.CreateNew:
					if (BaseStyleRule != null)
						bShowStyleSheetProperties = false;
					break;
				case StyleEditorMode.CreateNewTag:
					bBaseStyleCombobox = false;
					bDisplayStyleType = false;
					bStyleNameEditable = false;
					break;
				case StyleEditorMode.OverrideStyle:
					bBaseStyleCombobox = false;
					bStyleNameEditable = false;
					bShowStyleSheetProperties = false;
					_textBoxBaseStyle.Text = _textBoxStyleName.Text;
					break;
				case StyleEditorMode.View:
					if (_styleRule.ParentStyleRule != null)
						_comboBoxBaseStyle.SelectedItem = _styleRule.ParentStyleRule;

					bBaseStyleCombobox = false;
					bStyleNameEditable = false;
					bShowStyleSheetProperties = false;
					buttonOK.Enabled = false;
					break;
			}

			// Recomputed after the switch and overriding it: the type list shows when creating a
			// style without a parent, or for a type other than List and Table on a rule that is
			// not a style tag.
			bDisplayStyleType = (_editorMode == StyleEditorMode.CreateNew &&
				  _styleRule.ParentStyleRule == null) ||
				(_styleRule.StyleType != StyleType.List &&
					_styleRule.StyleType != StyleType.Table &&
					!_styleRule.IsStyleTag());

			if (bDisplayStyleType)
			{
				// Where the type must stay Paragraph or Character, Table and List are removed.
				// Index 3 goes first so that index 2 still points at Table.
				if (_editorMode == StyleEditorMode.EditExisting ||
					_editorMode == StyleEditorMode.OverrideStyle ||
					(_editorMode == StyleEditorMode.CreateNew && _styleRule.ParentStyleRule != null))
				{
					_styleTypeItem2 = _comboBoxStyleType.Items[2];
					_styleTypeItem3 = _comboBoxStyleType.Items[3];

					_comboBoxStyleType.Items.RemoveAt(3);
					_comboBoxStyleType.Items.RemoveAt(2);
				}
			}

			// A standard tag fixes the type, except in EditExisting, and the type then shows only
			// as text; a tag that is not standard can choose its type.
			if (bTag)
			{
				XhtmlTag tagType = GetStandardTag(_textBoxTag.Text);

				if(tagType != null && _editorMode != StyleEditorMode.EditExisting)
				{
					SelectStyleType(tagType.TagType);
				}

				bDisplayStyleType = tagType == null;
			}

			_comboBoxBaseStyle.Visible = bBaseStyleCombobox;
			_textBoxBaseStyle.Visible = !bBaseStyleCombobox;
			_comboBoxBaseStyle.Enabled = bBaseStyleCombobox;
			_comboBoxStyleType.Visible = bDisplayStyleType;
			_textBoxStyleType.Visible = !bDisplayStyleType;
			_textBoxStyleName.ReadOnly = !bStyleNameEditable;
			_styleSheetChooseControl.AllowChangeStyleSheet = bShowStyleSheetProperties;

			// Outside EditExisting and View, the sheet handler reruns to rebuild the base list for
			// the chosen sheet.
			if(_editorMode != StyleEditorMode.EditExisting && _editorMode != StyleEditorMode.View)
				_styleSheetChooseControl_OnSelectedStyleSheetChanged(this, EventArgs.Empty);
		}

		private void SetEditorMode()
		{
			// Ad hoc mode drops the General tab, since FormattingWizardForm asks for the name,
			// type and sheet on save, and opens on the Font tab instead.
			if (_editorMode != StyleEditorMode.CreateNewViaAdHoc)
			{
				_dragTabControl.SelectedTab = _tabGeneral;
			}
			else
			{
				_dragTabControl.TabPages.Remove(_tabGeneral);
				_dragTabControl.SelectedTab = _tabFont;
			}

			RefreshControlState();
		}

		private XhtmlTag GetStandardTag(string tag)
		{
			// A case-insensitive linear search of XhtmlTag.Tags; returns null for any tag not
			// listed.
			tag = tag.ToLower();

			for(int i = 0; i < XhtmlTag.Tags.Length; i++)
			{
				if(XhtmlTag.Tags[i].TagName.ToLower() == tag)
					return XhtmlTag.Tags[i];
			}

			return null;
		}

		private void _comboBoxBaseStyle_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground();

			// Index -1, the edit part with no selection, gets only the background.
			StyleRule styleRule = (e.Index == -1) ? null :
				_comboBoxBaseStyle.Items[e.Index] as StyleRule;

			Rectangle layoutRectangle = e.Bounds;

			if (styleRule != null)
			{
				System.Drawing.Image styleImage = styleRule.StyleTypeIcon;

				if (styleImage != null)
				{
					e.Graphics.DrawImage(styleImage, layoutRectangle.Location);

					// The icon is drawn at the left and the text rectangle is shifted by its
					// width. For example, a 16-pixel icon in 150-pixel bounds leaves 134 pixels
					// for the text, starting 16 pixels to the right.
					layoutRectangle.Offset(styleImage.Width, 0);
					layoutRectangle.Size = new Size(
						layoutRectangle.Width - styleImage.Width, layoutRectangle.Height);
				}
			}

			if(e.Index != -1)
			{
				using (Brush textBrush = new SolidBrush(e.ForeColor))
					e.Graphics.DrawString(_comboBoxBaseStyle.Items[e.Index].ToString(), e.Font,
						textBrush, layoutRectangle);
			}
		}

		#endregion

		#region Event handlers
		private void _styleSheetChooseControl_OnSelectedStyleSheetChanged(object sender, EventArgs e)
		{
			StyleSheet selectedStyleSheet = _styleSheetChooseControl.SelectedStyleSheet;

			// For a rule not in a sheet, picking the rule's own sheet does nothing. When a base
			// style is chosen, moving to another sheet asks first, and No puts the old sheet back.
			// Otherwise the chosen sheet becomes the provider's default.
			if (!IsStyleInSheet)
			{
				if (_styleRule != null)
				{
					if (_styleSheetChooseControl.SelectedStyleSheet == _styleRule.ParentStyleSheet)
						return;

					if (_comboBoxBaseStyle.SelectedItem != _noBaseStyleItem &&
							_styleRule != null)
					{
						if (MessageBox.Show(Resources.sChangeStyleSheet,
								Resources.sApplicationName, MessageBoxButtons.YesNo,
								MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
						{
							_styleSheetChooseControl.SelectedStyleSheet =
								_styleRule.ParentStyleSheet as StyleSheet;

							return;
						}
					}
				}

				_styleSheetsProvider.DefaultStyleSheet = selectedStyleSheet;
			}

			_comboBoxBaseStyle.Items.Clear();

			_comboBoxBaseStyle.Items.Add(_noBaseStyleItem);

			// Only an initialized rule that is not yet in a sheet is recreated in the new sheet,
			// keeping its declaration and type; an empty name is replaced by the generated one.
			if (selectedStyleSheet != null && _originalStyleRule == null)
			{
				string sStyleName;

				if (_styleRule != null && _wasInitialized)
				{
					sStyleName = GetValidStyleName(StyleName);
					StyleRule = CssStyleFactory.CreateStyleRule
						(sStyleName, _styleRule.Style, selectedStyleSheet, StyleType);
				}

				D2HMainForm mainForm = D2HMainForm.FindMainForm();
				D2HStyleCollection styles = ((mainForm != null) ? mainForm.Project.Styles : null);

				foreach (StyleRule styleRule in selectedStyleSheet.CssRules)
				{
					D2HStyle style = ((styles != null) ? styles.Find(styleRule.SelectorText, true) : null);
					// Project styles that are built in, at level 0 or below, not deleted and
					// without effect on appearance are kept out of the base list, as are tags.
					if (style != null && style.Level <= 0 && style.Behavior != StylesBehaviors.SberDeleted &&
						style.BuiltIn > 0 && false == style.AffectsAppearance)
					{
						continue;
					}

					if(!styleRule.IsTag())
						_comboBoxBaseStyle.Items.Add(styleRule);
				}
			}

			// Changing the sheet always resets the base style to none.
			_comboBoxBaseStyle.SelectedItem = _noBaseStyleItem;
			_textBoxBaseStyle.Text = _noBaseStyleItem.ToString();
			RefreshRelativeBackgroundPath();
		}

		private void _textBoxStyleName_TextChanged(object sender, System.EventArgs e)
		{
			RefreshStyleName();
		}
		#endregion
	}

}
