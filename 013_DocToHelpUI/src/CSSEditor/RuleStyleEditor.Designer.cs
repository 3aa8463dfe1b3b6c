namespace CSSEditor
{
    internal partial class RuleStyleEditor
    {
        private void InitializeComponent()
        {
            buttonOK = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            label11 = new System.Windows.Forms.Label();
            _ruleStyleParagraphPreviewControl = new RuleStylePreviewControl();
            _dragTabControl = new DocToHelpUI.DragTabControl();
            _tabGeneral = new DocToHelpUI.DragTabPage();
            _txtApplyTo = new System.Windows.Forms.TextBox();
            _lblApplyTo = new System.Windows.Forms.Label();
            _comboBoxBaseStyle = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            groupBox3 = new System.Windows.Forms.GroupBox();
            _styleSheetChooseControl = new StyleSheetChooseControl();
            _lblTag = new System.Windows.Forms.Label();
            _lblStyleName = new System.Windows.Forms.Label();
            _textBoxBaseStyle = new System.Windows.Forms.TextBox();
            _cmbApplyTo = new System.Windows.Forms.ComboBox();
            _textBoxTag = new System.Windows.Forms.TextBox();
            _textBoxStyleName = new System.Windows.Forms.TextBox();
            _textBoxStyleType = new System.Windows.Forms.TextBox();
            _comboBoxStyleType = new System.Windows.Forms.ComboBox();
            _comboBoxStylePropertyControlListStyleType = new ComboBoxStylePropertyControl();
            _tabFont = new DocToHelpUI.DragTabPage();
            groupBox2 = new System.Windows.Forms.GroupBox();
            _checkBoxStylePropertyControlNone = new CheckBoxStylePropertyControl();
            _stateBoxStylePropertyEditorTextDecoration = new StateBoxStylePropertyEditor();
            _checkBoxStylePropertyControlOverline = new CheckBoxStylePropertyControl();
            _checkBoxStylePropertyControlStrikeout = new CheckBoxStylePropertyControl();
            _checkBoxStylePropertyControlUnderline = new CheckBoxStylePropertyControl();
            _comboBoxStylePropertyControlTextTransform = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlFontFamily = new ComboBoxStylePropertyControl();
            _textBoxStylePropertyControlFontSize = new TextBoxStylePropertyControl();
            _comboBoxStylePropertyControlLetterSpacing = new ComboBoxStylePropertyControl();
            _colorPickerStylePropertyControlTextColor = new ColorPickerStylePropertyControl();
            _ruleStyleFontPreviewControl = new RuleStylePreviewControl();
            label27 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            _checkBoxStylePropertyControlBold = new CheckBoxStylePropertyControl();
            _checkBoxStylePropertyControlInvisible = new CheckBoxStylePropertyControl();
            _checkBoxStylePropertyControlItalic = new CheckBoxStylePropertyControl();
            _tabBackground = new DocToHelpUI.DragTabPage();
            _colorPickerStylePropertyControlBackgroundColor = new ColorPickerStylePropertyControl();
            groupBox4 = new System.Windows.Forms.GroupBox();
            _textBoxStylePropertyControlBackgroundURL = new TextBoxStylePropertyControl();
            _comboBoxStylePropertyControlBackgroundRepeat = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlBackgroundPositionY = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlBackgroundPositionX = new ComboBoxStylePropertyControl();
            _buttonBrowseBackgroundImage = new System.Windows.Forms.Button();
            _tabBorder = new DocToHelpUI.DragTabPage();
            _checkBoxStylePropertyControlBorderCollapse = new CheckBoxStylePropertyControl();
            groupBox7 = new System.Windows.Forms.GroupBox();
            _colorPickerStylePropertyControlBorderLeftColor = new ColorPickerStylePropertyControl();
            _checkBoxSameForAllBorderColor = new System.Windows.Forms.CheckBox();
            _colorPickerStylePropertyControlBorderTopColor = new ColorPickerStylePropertyControl();
            _colorPickerStylePropertyControlBorderRightColor = new ColorPickerStylePropertyControl();
            _colorPickerStylePropertyControlBorderBottomColor = new ColorPickerStylePropertyControl();
            groupBox6 = new System.Windows.Forms.GroupBox();
            _comboBoxStylePropertyControlBorderLeftWidth = new ComboBoxStylePropertyControl();
            _checkBoxSameForAllBorderWidth = new System.Windows.Forms.CheckBox();
            _comboBoxStylePropertyControlBorderBottomWidth = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlBorderTopWidth = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlBorderRightWidth = new ComboBoxStylePropertyControl();
            groupBox5 = new System.Windows.Forms.GroupBox();
            _comboBoxStylePropertyControlBorderStyleLeft = new ComboBoxStylePropertyControl();
            _checkBoxSameForAllBorderStyle = new System.Windows.Forms.CheckBox();
            _comboBoxStylePropertyControlBorderStyleTop = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlBorderStyleRight = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlBorderStyleBottom = new ComboBoxStylePropertyControl();
            label10 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            _tabBox = new DocToHelpUI.DragTabPage();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            groupBox9 = new System.Windows.Forms.GroupBox();
            _checkBoxSameForAllMargin = new System.Windows.Forms.CheckBox();
            _textBoxStylePropertyControlLeftMargin = new TextBoxStylePropertyControl();
            _textBoxStylePropertyControlTopMargin = new TextBoxStylePropertyControl();
            _textBoxStylePropertyControlBottomMargin = new TextBoxStylePropertyControl();
            _textBoxStylePropertyControlRightMargin = new TextBoxStylePropertyControl();
            groupBox8 = new System.Windows.Forms.GroupBox();
            _textBoxStylePropertyControlLeftPadding = new TextBoxStylePropertyControl();
            _textBoxStylePropertyControlBottomPadding = new TextBoxStylePropertyControl();
            _checkBoxSameForAllPadding = new System.Windows.Forms.CheckBox();
            _textBoxStylePropertyControlRightPadding = new TextBoxStylePropertyControl();
            _textBoxStylePropertyControlTopPadding = new TextBoxStylePropertyControl();
            _tabParagraph = new DocToHelpUI.DragTabPage();
            _comboBoxStylePropertyControlLineHeight = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlWordSpacing = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlTextAlign = new ComboBoxStylePropertyControl();
            _textBoxStylePropertyControlTextIndent = new TextBoxStylePropertyControl();
            _tabPosition = new DocToHelpUI.DragTabPage();
            _comboBoxStylePropertyControlLeft = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlBottom = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlRight = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlTop = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlHeight = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlWidth = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlZIndex = new ComboBoxStylePropertyControl();
            _comboBoxStylePropertyControlPosition = new ComboBoxStylePropertyControl();
            _ruleStyleListPreviewControl = new RuleStylePreviewControl();
            _lblWarningReadOnlyText = new System.Windows.Forms.Label();
            _lblWarningReadOnlyIcon = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(_dragTabControl)).BeginInit();
            _dragTabControl.SuspendLayout();
            _tabGeneral.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlListStyleType)).BeginInit();
            _tabFont.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_checkBoxStylePropertyControlNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_stateBoxStylePropertyEditorTextDecoration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_checkBoxStylePropertyControlOverline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_checkBoxStylePropertyControlStrikeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_checkBoxStylePropertyControlUnderline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlTextTransform)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlFontFamily)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_textBoxStylePropertyControlFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlLetterSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_colorPickerStylePropertyControlTextColor)).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_checkBoxStylePropertyControlBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_checkBoxStylePropertyControlInvisible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_checkBoxStylePropertyControlItalic)).BeginInit();
            _tabBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_colorPickerStylePropertyControlBackgroundColor)).BeginInit();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_textBoxStylePropertyControlBackgroundURL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBackgroundRepeat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBackgroundPositionY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBackgroundPositionX)).BeginInit();
            _tabBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_checkBoxStylePropertyControlBorderCollapse)).BeginInit();
            groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_colorPickerStylePropertyControlBorderLeftColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_colorPickerStylePropertyControlBorderTopColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_colorPickerStylePropertyControlBorderRightColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_colorPickerStylePropertyControlBorderBottomColor)).BeginInit();
            groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBorderLeftWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBorderBottomWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBorderTopWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBorderRightWidth)).BeginInit();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBorderStyleLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBorderStyleTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBorderStyleRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBorderStyleBottom)).BeginInit();
            _tabBox.SuspendLayout();
            groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_textBoxStylePropertyControlLeftMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_textBoxStylePropertyControlTopMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_textBoxStylePropertyControlBottomMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_textBoxStylePropertyControlRightMargin)).BeginInit();
            groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_textBoxStylePropertyControlLeftPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_textBoxStylePropertyControlBottomPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_textBoxStylePropertyControlRightPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_textBoxStylePropertyControlTopPadding)).BeginInit();
            _tabParagraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlLineHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlWordSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlTextAlign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_textBoxStylePropertyControlTextIndent)).BeginInit();
            _tabPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlZIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboBoxStylePropertyControlPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(391, 468);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(91, 25);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(488, 468);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(91, 25);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Tahoma", 8F);
            label11.Location = new System.Drawing.Point(9, 287);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(102, 13);
            label11.TabIndex = 1;
            label11.Text = "Paragraph preview:";
            // 
            // _ruleStyleParagraphPreviewControl
            // 
            this._ruleStyleParagraphPreviewControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ruleStyleParagraphPreviewControl.Location = new System.Drawing.Point(12, 303);
            this._ruleStyleParagraphPreviewControl.Name = "_ruleStyleParagraphPreviewControl";
            this._ruleStyleParagraphPreviewControl.Padding = new System.Windows.Forms.Padding(1);
            this._ruleStyleParagraphPreviewControl.PreviewTextQuantity = 6;
            this._ruleStyleParagraphPreviewControl.PreviewType = CSSEditor.PreviewType.Paragraph;
            this._ruleStyleParagraphPreviewControl.Size = new System.Drawing.Size(567, 157);
            this._ruleStyleParagraphPreviewControl.StyleRule = null;
            this._ruleStyleParagraphPreviewControl.TabIndex = 2;
            this._ruleStyleParagraphPreviewControl.TabStop = false;
            // 
            // _dragTabControl
            // 
            this._dragTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._dragTabControl.Location = new System.Drawing.Point(0, 0);
            this._dragTabControl.Name = "_dragTabControl";
            this._dragTabControl.SelectedIndex = 1;
            this._dragTabControl.ShowCloseButton = false;
            this._dragTabControl.ShowTabSelectionButton = false;
            this._dragTabControl.Size = new System.Drawing.Size(591, 284);
            this._dragTabControl.TabIndex = 0;
            this._dragTabControl.TabPages.Add(this._tabGeneral);
            this._dragTabControl.TabPages.Add(this._tabFont);
            this._dragTabControl.TabPages.Add(this._tabBackground);
            this._dragTabControl.TabPages.Add(this._tabBorder);
            this._dragTabControl.TabPages.Add(this._tabBox);
            this._dragTabControl.TabPages.Add(this._tabParagraph);
            this._dragTabControl.TabPages.Add(this._tabPosition);
            this._dragTabControl.TabPosition = DocToHelpUI.TabPosition.Top;
            // 
            // _tabGeneral
            // 
            this._tabGeneral.AllowTransparentHeader = false;
            this._tabGeneral.BackColor = System.Drawing.SystemColors.Window;
            this._tabGeneral.Controls.Add(this._txtApplyTo);
            this._tabGeneral.Controls.Add(this._lblApplyTo);
            this._tabGeneral.Controls.Add(this._comboBoxBaseStyle);
            this._tabGeneral.Controls.Add(this.label4);
            this._tabGeneral.Controls.Add(this.label2);
            this._tabGeneral.Controls.Add(this.groupBox3);
            this._tabGeneral.Controls.Add(this._lblTag);
            this._tabGeneral.Controls.Add(this._lblStyleName);
            this._tabGeneral.Controls.Add(this._textBoxBaseStyle);
            this._tabGeneral.Controls.Add(this._cmbApplyTo);
            this._tabGeneral.Controls.Add(this._textBoxTag);
            this._tabGeneral.Controls.Add(this._textBoxStyleName);
            this._tabGeneral.Controls.Add(this._textBoxStyleType);
            this._tabGeneral.Controls.Add(this._comboBoxStyleType);
            this._tabGeneral.Controls.Add(this._comboBoxStylePropertyControlListStyleType);
            this._tabGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabGeneral.Image = null;
            this._tabGeneral.Location = new System.Drawing.Point(1, 19);
            this._tabGeneral.Name = "_tabGeneral";
            this._tabGeneral.Size = new System.Drawing.Size(589, 264);
            this._tabGeneral.TabBounds = new System.Drawing.Rectangle(19, 0, 51, 19);
            this._tabGeneral.TabIndex = 0;
            this._tabGeneral.TabVisible = true;
            this._tabGeneral.Text = "General";
            this._tabGeneral.Visible = false;
            // 
            // _txtApplyTo
            // 
            this._txtApplyTo.Location = new System.Drawing.Point(244, 74);
            this._txtApplyTo.Name = "_txtApplyTo";
            this._txtApplyTo.ReadOnly = true;
            this._txtApplyTo.Size = new System.Drawing.Size(138, 20);
            this._txtApplyTo.TabIndex = 9;
            // 
            // _lblApplyTo
            // 
            this._lblApplyTo.AutoSize = true;
            this._lblApplyTo.Location = new System.Drawing.Point(241, 57);
            this._lblApplyTo.Name = "_lblApplyTo";
            this._lblApplyTo.Size = new System.Drawing.Size(97, 13);
            this._lblApplyTo.TabIndex = 6;
            this._lblApplyTo.Text = "Apply &formatting to:";
            // 
            // _comboBoxBaseStyle
            // 
            this._comboBoxBaseStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._comboBoxBaseStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this._comboBoxBaseStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxBaseStyle.FormattingEnabled = true;
            this._comboBoxBaseStyle.Location = new System.Drawing.Point(244, 28);
            this._comboBoxBaseStyle.Name = "_comboBoxBaseStyle";
            this._comboBoxBaseStyle.Size = new System.Drawing.Size(334, 21);
            this._comboBoxBaseStyle.Sorted = true;
            this._comboBoxBaseStyle.TabIndex = 3;
            this._comboBoxBaseStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._comboBoxBaseStyle_DrawItem);
            this._comboBoxBaseStyle.SelectedIndexChanged += new System.EventHandler(this._comboBoxBaseStyle_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(241, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "&Base style:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Style &type:";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this._styleSheetChooseControl);
            this.groupBox3.Location = new System.Drawing.Point(11, 127);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(567, 85);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Style sheet";
            // 
            // _styleSheetChooseControl
            // 
            this._styleSheetChooseControl.AllowAddStyleSheet = true;
            this._styleSheetChooseControl.AllowBrowse = false;
            this._styleSheetChooseControl.AllowChangeStyleSheet = true;
            this._styleSheetChooseControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._styleSheetChooseControl.Location = new System.Drawing.Point(6, 19);
            this._styleSheetChooseControl.Name = "_styleSheetChooseControl";
            this._styleSheetChooseControl.SelectedStyleSheet = null;
            this._styleSheetChooseControl.ShowNoStyleSheet = false;
            this._styleSheetChooseControl.Size = new System.Drawing.Size(555, 55);
            this._styleSheetChooseControl.StyleSheetsProvider = null;
            this._styleSheetChooseControl.StyleSheetType = CSSModel.StyleSheetTypes.Source;
            this._styleSheetChooseControl.TabIndex = 0;
            // 
            // _lblTag
            // 
            this._lblTag.AutoSize = true;
            this._lblTag.Location = new System.Drawing.Point(11, 13);
            this._lblTag.Name = "_lblTag";
            this._lblTag.Size = new System.Drawing.Size(29, 13);
            this._lblTag.TabIndex = 0;
            this._lblTag.Text = "&Tag:";
            // 
            // _lblStyleName
            // 
            this._lblStyleName.AutoSize = true;
            this._lblStyleName.Location = new System.Drawing.Point(11, 13);
            this._lblStyleName.Name = "_lblStyleName";
            this._lblStyleName.Size = new System.Drawing.Size(62, 13);
            this._lblStyleName.TabIndex = 0;
            this._lblStyleName.Text = "Style &name:";
            // 
            // _textBoxBaseStyle
            // 
            this._textBoxBaseStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._textBoxBaseStyle.Location = new System.Drawing.Point(244, 28);
            this._textBoxBaseStyle.Name = "_textBoxBaseStyle";
            this._textBoxBaseStyle.ReadOnly = true;
            this._textBoxBaseStyle.Size = new System.Drawing.Size(335, 20);
            this._textBoxBaseStyle.TabIndex = 3;
            this._textBoxBaseStyle.Visible = false;
            // 
            // _cmbApplyTo
            // 
            this._cmbApplyTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbApplyTo.FormattingEnabled = true;
            this._cmbApplyTo.Items.AddRange(new object[] {
            "Entire table",
            "Column",
            "Row",
            "Cell"});
            this._cmbApplyTo.Location = new System.Drawing.Point(244, 73);
            this._cmbApplyTo.Name = "_cmbApplyTo";
            this._cmbApplyTo.Size = new System.Drawing.Size(137, 21);
            this._cmbApplyTo.TabIndex = 7;
            this._cmbApplyTo.SelectedIndexChanged += new System.EventHandler(this._cmbApplyTo_SelectedIndexChanged);
            // 
            // _textBoxTag
            // 
            this._textBoxTag.Location = new System.Drawing.Point(11, 28);
            this._textBoxTag.Name = "_textBoxTag";
            this._textBoxTag.ReadOnly = true;
            this._textBoxTag.Size = new System.Drawing.Size(203, 20);
            this._textBoxTag.TabIndex = 1;
            // 
            // _textBoxStyleName
            // 
            this._textBoxStyleName.Location = new System.Drawing.Point(11, 28);
            this._textBoxStyleName.Name = "_textBoxStyleName";
            this._textBoxStyleName.Size = new System.Drawing.Size(203, 20);
            this._textBoxStyleName.TabIndex = 1;
            this._textBoxStyleName.TextChanged += new System.EventHandler(this._textBoxStyleName_TextChanged);
            // 
            // _textBoxStyleType
            // 
            this._textBoxStyleType.Location = new System.Drawing.Point(11, 74);
            this._textBoxStyleType.Name = "_textBoxStyleType";
            this._textBoxStyleType.ReadOnly = true;
            this._textBoxStyleType.Size = new System.Drawing.Size(203, 20);
            this._textBoxStyleType.TabIndex = 5;
            this._textBoxStyleType.Visible = false;
            // 
            // _comboBoxStyleType
            // 
            this._comboBoxStyleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxStyleType.FormattingEnabled = true;
            this._comboBoxStyleType.Items.AddRange(new object[] {
            "Paragraph",
            "Character",
            "Table",
            "List"});
            this._comboBoxStyleType.Location = new System.Drawing.Point(11, 73);
            this._comboBoxStyleType.Name = "_comboBoxStyleType";
            this._comboBoxStyleType.Size = new System.Drawing.Size(203, 21);
            this._comboBoxStyleType.TabIndex = 5;
            this._comboBoxStyleType.SelectedIndexChanged += new System.EventHandler(this._comboBoxStyleType_SelectedIndexChanged);
            // 
            // _comboBoxStylePropertyControlListStyleType
            // 
            this._comboBoxStylePropertyControlListStyleType.AllowCustomValue = false;
            this._comboBoxStylePropertyControlListStyleType.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlListStyleType.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlListStyleType.Location = new System.Drawing.Point(223, 57);
            this._comboBoxStylePropertyControlListStyleType.Name = "_comboBoxStylePropertyControlListStyleType";
            this._comboBoxStylePropertyControlListStyleType.PropertyName = "&List style:";
            this._comboBoxStylePropertyControlListStyleType.PropertyValue = null;
            this._comboBoxStylePropertyControlListStyleType.Size = new System.Drawing.Size(158, 40);
            this._comboBoxStylePropertyControlListStyleType.StandartItems = null;
            this._comboBoxStylePropertyControlListStyleType.TabIndex = 7;
            // 
            // _tabFont
            // 
            this._tabFont.AllowTransparentHeader = false;
            this._tabFont.BackColor = System.Drawing.SystemColors.Window;
            this._tabFont.Controls.Add(this.groupBox2);
            this._tabFont.Controls.Add(this._comboBoxStylePropertyControlTextTransform);
            this._tabFont.Controls.Add(this._comboBoxStylePropertyControlFontFamily);
            this._tabFont.Controls.Add(this._textBoxStylePropertyControlFontSize);
            this._tabFont.Controls.Add(this._comboBoxStylePropertyControlLetterSpacing);
            this._tabFont.Controls.Add(this._colorPickerStylePropertyControlTextColor);
            this._tabFont.Controls.Add(this._ruleStyleFontPreviewControl);
            this._tabFont.Controls.Add(this.label27);
            this._tabFont.Controls.Add(this.groupBox1);
            this._tabFont.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabFont.Image = null;
            this._tabFont.Location = new System.Drawing.Point(1, 19);
            this._tabFont.Name = "_tabFont";
            this._tabFont.Size = new System.Drawing.Size(589, 264);
            this._tabFont.TabBounds = new System.Drawing.Rectangle(83, 0, 32, 19);
            this._tabFont.TabIndex = 0;
            this._tabFont.TabVisible = true;
            this._tabFont.Text = "Font";
            this._tabFont.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._checkBoxStylePropertyControlNone);
            this.groupBox2.Controls.Add(this._stateBoxStylePropertyEditorTextDecoration);
            this.groupBox2.Controls.Add(this._checkBoxStylePropertyControlOverline);
            this.groupBox2.Controls.Add(this._checkBoxStylePropertyControlStrikeout);
            this.groupBox2.Controls.Add(this._checkBoxStylePropertyControlUnderline);
            this.groupBox2.Location = new System.Drawing.Point(11, 54);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(129, 102);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "       Text decoration";
            // 
            // _checkBoxStylePropertyControlNone
            // 
            this._checkBoxStylePropertyControlNone.AllowNegativeNumbers = true;
            this._checkBoxStylePropertyControlNone.Checked = System.Windows.Forms.CheckState.Unchecked;
            this._checkBoxStylePropertyControlNone.DisplayStateBox = false;
            this._checkBoxStylePropertyControlNone.Location = new System.Drawing.Point(6, 76);
            this._checkBoxStylePropertyControlNone.Name = "_checkBoxStylePropertyControlNone";
            this._checkBoxStylePropertyControlNone.OverriddenPropertyStringValue = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
            this._checkBoxStylePropertyControlNone.PropertyName = "&None";
            this._checkBoxStylePropertyControlNone.PropertyStringValue = null;
            this._checkBoxStylePropertyControlNone.PropertyValue = null;
            this._checkBoxStylePropertyControlNone.Size = new System.Drawing.Size(88, 16);
            this._checkBoxStylePropertyControlNone.TabIndex = 4;
            this._checkBoxStylePropertyControlNone.CheckedChanged += new System.EventHandler<CSSEditor.CheckedChangedEventArgs>(this._checkBoxStylePropertyControlNone_CheckedChanged);
            this._checkBoxStylePropertyControlNone.PropertyValueChanged += new System.EventHandler(this._checkBoxStylePropertyControlOverline_PropertyValueChanged);
            // 
            // _stateBoxStylePropertyEditorTextDecoration
            // 
            this._stateBoxStylePropertyEditorTextDecoration.AllowNegativeNumbers = true;
            this._stateBoxStylePropertyEditorTextDecoration.AutoSize = true;
            this._stateBoxStylePropertyEditorTextDecoration.Location = new System.Drawing.Point(6, -1);
            this._stateBoxStylePropertyEditorTextDecoration.Name = "_stateBoxStylePropertyEditorTextDecoration";
            this._stateBoxStylePropertyEditorTextDecoration.PropertyValue = null;
            this._stateBoxStylePropertyEditorTextDecoration.Size = new System.Drawing.Size(19, 19);
            this._stateBoxStylePropertyEditorTextDecoration.TabIndex = 0;
            this._stateBoxStylePropertyEditorTextDecoration.TabStop = false;
            this._stateBoxStylePropertyEditorTextDecoration.PropertyValueChanged += new System.EventHandler(this._stateBoxStylePropertyEditorTextDecoration_PropertyValueChanged);
            // 
            // _checkBoxStylePropertyControlOverline
            // 
            this._checkBoxStylePropertyControlOverline.AllowNegativeNumbers = true;
            this._checkBoxStylePropertyControlOverline.Checked = System.Windows.Forms.CheckState.Unchecked;
            this._checkBoxStylePropertyControlOverline.DisplayStateBox = false;
            this._checkBoxStylePropertyControlOverline.Location = new System.Drawing.Point(6, 16);
            this._checkBoxStylePropertyControlOverline.Name = "_checkBoxStylePropertyControlOverline";
            this._checkBoxStylePropertyControlOverline.OverriddenPropertyStringValue = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
            this._checkBoxStylePropertyControlOverline.PropertyName = "&Overline";
            this._checkBoxStylePropertyControlOverline.PropertyStringValue = null;
            this._checkBoxStylePropertyControlOverline.PropertyValue = null;
            this._checkBoxStylePropertyControlOverline.Size = new System.Drawing.Size(88, 16);
            this._checkBoxStylePropertyControlOverline.TabIndex = 1;
            this._checkBoxStylePropertyControlOverline.CheckedChanged += new System.EventHandler<CSSEditor.CheckedChangedEventArgs>(this._checkBoxStylePropertyControlOverline_CheckedChanged);
            this._checkBoxStylePropertyControlOverline.PropertyValueChanged += new System.EventHandler(this._checkBoxStylePropertyControlOverline_PropertyValueChanged);
            // 
            // _checkBoxStylePropertyControlStrikeout
            // 
            this._checkBoxStylePropertyControlStrikeout.AllowNegativeNumbers = true;
            this._checkBoxStylePropertyControlStrikeout.Checked = System.Windows.Forms.CheckState.Unchecked;
            this._checkBoxStylePropertyControlStrikeout.DisplayStateBox = false;
            this._checkBoxStylePropertyControlStrikeout.Location = new System.Drawing.Point(6, 36);
            this._checkBoxStylePropertyControlStrikeout.Name = "_checkBoxStylePropertyControlStrikeout";
            this._checkBoxStylePropertyControlStrikeout.OverriddenPropertyStringValue = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
            this._checkBoxStylePropertyControlStrikeout.PropertyName = "Stri&keout";
            this._checkBoxStylePropertyControlStrikeout.PropertyStringValue = null;
            this._checkBoxStylePropertyControlStrikeout.PropertyValue = null;
            this._checkBoxStylePropertyControlStrikeout.Size = new System.Drawing.Size(88, 16);
            this._checkBoxStylePropertyControlStrikeout.TabIndex = 2;
            this._checkBoxStylePropertyControlStrikeout.CheckedChanged += new System.EventHandler<CSSEditor.CheckedChangedEventArgs>(this._checkBoxStylePropertyControlOverline_CheckedChanged);
            this._checkBoxStylePropertyControlStrikeout.PropertyValueChanged += new System.EventHandler(this._checkBoxStylePropertyControlOverline_PropertyValueChanged);
            // 
            // _checkBoxStylePropertyControlUnderline
            // 
            this._checkBoxStylePropertyControlUnderline.AllowNegativeNumbers = true;
            this._checkBoxStylePropertyControlUnderline.Checked = System.Windows.Forms.CheckState.Unchecked;
            this._checkBoxStylePropertyControlUnderline.DisplayStateBox = false;
            this._checkBoxStylePropertyControlUnderline.Location = new System.Drawing.Point(6, 56);
            this._checkBoxStylePropertyControlUnderline.Name = "_checkBoxStylePropertyControlUnderline";
            this._checkBoxStylePropertyControlUnderline.OverriddenPropertyStringValue = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
            this._checkBoxStylePropertyControlUnderline.PropertyName = "&Underline";
            this._checkBoxStylePropertyControlUnderline.PropertyStringValue = null;
            this._checkBoxStylePropertyControlUnderline.PropertyValue = null;
            this._checkBoxStylePropertyControlUnderline.Size = new System.Drawing.Size(88, 16);
            this._checkBoxStylePropertyControlUnderline.TabIndex = 3;
            this._checkBoxStylePropertyControlUnderline.CheckedChanged += new System.EventHandler<CSSEditor.CheckedChangedEventArgs>(this._checkBoxStylePropertyControlOverline_CheckedChanged);
            this._checkBoxStylePropertyControlUnderline.PropertyValueChanged += new System.EventHandler(this._checkBoxStylePropertyControlOverline_PropertyValueChanged);
            // 
            // _comboBoxStylePropertyControlTextTransform
            // 
            this._comboBoxStylePropertyControlTextTransform.AllowCustomValue = false;
            this._comboBoxStylePropertyControlTextTransform.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlTextTransform.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlTextTransform.Location = new System.Drawing.Point(453, 102);
            this._comboBoxStylePropertyControlTextTransform.Name = "_comboBoxStylePropertyControlTextTransform";
            this._comboBoxStylePropertyControlTextTransform.PropertyName = "Text &transform:";
            this._comboBoxStylePropertyControlTextTransform.PropertyValue = null;
            this._comboBoxStylePropertyControlTextTransform.Size = new System.Drawing.Size(121, 42);
            this._comboBoxStylePropertyControlTextTransform.StandartItems = null;
            this._comboBoxStylePropertyControlTextTransform.TabIndex = 6;
            // 
            // _comboBoxStylePropertyControlFontFamily
            // 
            this._comboBoxStylePropertyControlFontFamily.AllowCustomValue = true;
            this._comboBoxStylePropertyControlFontFamily.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlFontFamily.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlFontFamily.Location = new System.Drawing.Point(17, 12);
            this._comboBoxStylePropertyControlFontFamily.Name = "_comboBoxStylePropertyControlFontFamily";
            this._comboBoxStylePropertyControlFontFamily.PropertyName = "Font &family:";
            this._comboBoxStylePropertyControlFontFamily.PropertyValue = null;
            this._comboBoxStylePropertyControlFontFamily.Size = new System.Drawing.Size(257, 42);
            this._comboBoxStylePropertyControlFontFamily.StandartItems = null;
            this._comboBoxStylePropertyControlFontFamily.TabIndex = 0;
            // 
            // _textBoxStylePropertyControlFontSize
            // 
            this._textBoxStylePropertyControlFontSize.AllowNegativeNumbers = false;
            this._textBoxStylePropertyControlFontSize.CanBeNumeric = true;
            this._textBoxStylePropertyControlFontSize.DefaultUnitType = UnitType.pt;
            this._textBoxStylePropertyControlFontSize.DisplayPropertyName = true;
            this._textBoxStylePropertyControlFontSize.Location = new System.Drawing.Point(291, 12);
            this._textBoxStylePropertyControlFontSize.Name = "_textBoxStylePropertyControlFontSize";
            this._textBoxStylePropertyControlFontSize.PropertyName = "&Size:";
            this._textBoxStylePropertyControlFontSize.PropertyValue = null;
            this._textBoxStylePropertyControlFontSize.Size = new System.Drawing.Size(283, 39);
            this._textBoxStylePropertyControlFontSize.TabIndex = 3;
            // 
            // _comboBoxStylePropertyControlLetterSpacing
            // 
            this._comboBoxStylePropertyControlLetterSpacing.AllowCustomValue = true;
            this._comboBoxStylePropertyControlLetterSpacing.AllowNegativeNumbers = true;
            this._comboBoxStylePropertyControlLetterSpacing.CanBeNumeric = true;
            this._comboBoxStylePropertyControlLetterSpacing.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlLetterSpacing.Location = new System.Drawing.Point(291, 54);
            this._comboBoxStylePropertyControlLetterSpacing.Name = "_comboBoxStylePropertyControlLetterSpacing";
            this._comboBoxStylePropertyControlLetterSpacing.PropertyName = "&Letter spacing:";
            this._comboBoxStylePropertyControlLetterSpacing.PropertyValue = null;
            this._comboBoxStylePropertyControlLetterSpacing.Size = new System.Drawing.Size(283, 42);
            this._comboBoxStylePropertyControlLetterSpacing.StandartItems = null;
            this._comboBoxStylePropertyControlLetterSpacing.TabIndex = 4;
            // 
            // _colorPickerStylePropertyControlTextColor
            // 
            this._colorPickerStylePropertyControlTextColor.AllowNegativeNumbers = true;
            this._colorPickerStylePropertyControlTextColor.DefaultColor = System.Drawing.Color.Black;
            this._colorPickerStylePropertyControlTextColor.DisplayPropertyName = true;
            this._colorPickerStylePropertyControlTextColor.Location = new System.Drawing.Point(291, 102);
            this._colorPickerStylePropertyControlTextColor.Name = "_colorPickerStylePropertyControlTextColor";
            this._colorPickerStylePropertyControlTextColor.PropertyName = "Text &color:";
            this._colorPickerStylePropertyControlTextColor.PropertyValue = null;
            this._colorPickerStylePropertyControlTextColor.Size = new System.Drawing.Size(156, 42);
            this._colorPickerStylePropertyControlTextColor.TabIndex = 5;
            // 
            // _ruleStyleFontPreviewControl
            // 
            this._ruleStyleFontPreviewControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ruleStyleFontPreviewControl.Location = new System.Drawing.Point(11, 175);
            this._ruleStyleFontPreviewControl.Name = "_ruleStyleFontPreviewControl";
            this._ruleStyleFontPreviewControl.Padding = new System.Windows.Forms.Padding(1);
            this._ruleStyleFontPreviewControl.PreviewTextQuantity = 1;
            this._ruleStyleFontPreviewControl.PreviewType = CSSEditor.PreviewType.SingleLine;
            this._ruleStyleFontPreviewControl.Size = new System.Drawing.Size(567, 74);
            this._ruleStyleFontPreviewControl.StyleRule = null;
            this._ruleStyleFontPreviewControl.TabIndex = 8;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label27.Location = new System.Drawing.Point(11, 159);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(74, 13);
            this.label27.TabIndex = 7;
            this.label27.Text = "Font preview:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._checkBoxStylePropertyControlBold);
            this.groupBox1.Controls.Add(this._checkBoxStylePropertyControlInvisible);
            this.groupBox1.Controls.Add(this._checkBoxStylePropertyControlItalic);
            this.groupBox1.Location = new System.Drawing.Point(167, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(105, 102);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Effects";
            // 
            // _checkBoxStylePropertyControlBold
            // 
            this._checkBoxStylePropertyControlBold.AllowNegativeNumbers = true;
            this._checkBoxStylePropertyControlBold.Checked = System.Windows.Forms.CheckState.Unchecked;
            this._checkBoxStylePropertyControlBold.DisplayStateBox = true;
            this._checkBoxStylePropertyControlBold.Location = new System.Drawing.Point(6, 27);
            this._checkBoxStylePropertyControlBold.Name = "_checkBoxStylePropertyControlBold";
            this._checkBoxStylePropertyControlBold.OverriddenPropertyStringValue = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
            this._checkBoxStylePropertyControlBold.PropertyName = "&Bold";
            this._checkBoxStylePropertyControlBold.PropertyStringValue = null;
            this._checkBoxStylePropertyControlBold.PropertyValue = null;
            this._checkBoxStylePropertyControlBold.Size = new System.Drawing.Size(88, 16);
            this._checkBoxStylePropertyControlBold.TabIndex = 0;
            // 
            // _checkBoxStylePropertyControlInvisible
            // 
            this._checkBoxStylePropertyControlInvisible.AllowNegativeNumbers = true;
            this._checkBoxStylePropertyControlInvisible.Checked = System.Windows.Forms.CheckState.Unchecked;
            this._checkBoxStylePropertyControlInvisible.DisplayStateBox = true;
            this._checkBoxStylePropertyControlInvisible.Location = new System.Drawing.Point(6, 67);
            this._checkBoxStylePropertyControlInvisible.Name = "_checkBoxStylePropertyControlInvisible";
            this._checkBoxStylePropertyControlInvisible.OverriddenPropertyStringValue = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
            this._checkBoxStylePropertyControlInvisible.PropertyName = "In&visible";
            this._checkBoxStylePropertyControlInvisible.PropertyStringValue = null;
            this._checkBoxStylePropertyControlInvisible.PropertyValue = null;
            this._checkBoxStylePropertyControlInvisible.Size = new System.Drawing.Size(88, 16);
            this._checkBoxStylePropertyControlInvisible.TabIndex = 2;
            // 
            // _checkBoxStylePropertyControlItalic
            // 
            this._checkBoxStylePropertyControlItalic.AllowNegativeNumbers = true;
            this._checkBoxStylePropertyControlItalic.Checked = System.Windows.Forms.CheckState.Unchecked;
            this._checkBoxStylePropertyControlItalic.DisplayStateBox = true;
            this._checkBoxStylePropertyControlItalic.Location = new System.Drawing.Point(6, 47);
            this._checkBoxStylePropertyControlItalic.Name = "_checkBoxStylePropertyControlItalic";
            this._checkBoxStylePropertyControlItalic.OverriddenPropertyStringValue = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
            this._checkBoxStylePropertyControlItalic.PropertyName = "&Italic";
            this._checkBoxStylePropertyControlItalic.PropertyStringValue = null;
            this._checkBoxStylePropertyControlItalic.PropertyValue = null;
            this._checkBoxStylePropertyControlItalic.Size = new System.Drawing.Size(88, 16);
            this._checkBoxStylePropertyControlItalic.TabIndex = 1;
            // 
            // _tabBackground
            // 
            this._tabBackground.AllowTransparentHeader = false;
            this._tabBackground.BackColor = System.Drawing.SystemColors.Window;
            this._tabBackground.Controls.Add(this._colorPickerStylePropertyControlBackgroundColor);
            this._tabBackground.Controls.Add(this.groupBox4);
            this._tabBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabBackground.Image = null;
            this._tabBackground.Location = new System.Drawing.Point(1, 19);
            this._tabBackground.Name = "_tabBackground";
            this._tabBackground.Size = new System.Drawing.Size(589, 264);
            this._tabBackground.TabBounds = new System.Drawing.Rectangle(128, 0, 75, 19);
            this._tabBackground.TabIndex = 0;
            this._tabBackground.TabVisible = true;
            this._tabBackground.Text = "Background";
            this._tabBackground.Visible = false;
            // 
            // _colorPickerStylePropertyControlBackgroundColor
            // 
            this._colorPickerStylePropertyControlBackgroundColor.AllowNegativeNumbers = true;
            this._colorPickerStylePropertyControlBackgroundColor.DefaultColor = System.Drawing.Color.White;
            this._colorPickerStylePropertyControlBackgroundColor.DisplayPropertyName = true;
            this._colorPickerStylePropertyControlBackgroundColor.Location = new System.Drawing.Point(17, 13);
            this._colorPickerStylePropertyControlBackgroundColor.Name = "_colorPickerStylePropertyControlBackgroundColor";
            this._colorPickerStylePropertyControlBackgroundColor.PropertyName = "Background &color:";
            this._colorPickerStylePropertyControlBackgroundColor.PropertyValue = null;
            this._colorPickerStylePropertyControlBackgroundColor.Size = new System.Drawing.Size(184, 38);
            this._colorPickerStylePropertyControlBackgroundColor.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this._textBoxStylePropertyControlBackgroundURL);
            this.groupBox4.Controls.Add(this._comboBoxStylePropertyControlBackgroundRepeat);
            this.groupBox4.Controls.Add(this._comboBoxStylePropertyControlBackgroundPositionY);
            this.groupBox4.Controls.Add(this._comboBoxStylePropertyControlBackgroundPositionX);
            this.groupBox4.Controls.Add(this._buttonBrowseBackgroundImage);
            this.groupBox4.Location = new System.Drawing.Point(11, 57);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(567, 165);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Image";
            // 
            // _textBoxStylePropertyControlBackgroundURL
            // 
            this._textBoxStylePropertyControlBackgroundURL.AllowNegativeNumbers = false;
            this._textBoxStylePropertyControlBackgroundURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._textBoxStylePropertyControlBackgroundURL.DisplayPropertyName = true;
            this._textBoxStylePropertyControlBackgroundURL.Location = new System.Drawing.Point(6, 19);
            this._textBoxStylePropertyControlBackgroundURL.Name = "_textBoxStylePropertyControlBackgroundURL";
            this._textBoxStylePropertyControlBackgroundURL.PropertyName = "File &name:";
            this._textBoxStylePropertyControlBackgroundURL.PropertyValue = null;
            this._textBoxStylePropertyControlBackgroundURL.Size = new System.Drawing.Size(474, 39);
            this._textBoxStylePropertyControlBackgroundURL.TabIndex = 0;
            // 
            // _comboBoxStylePropertyControlBackgroundRepeat
            // 
            this._comboBoxStylePropertyControlBackgroundRepeat.AllowCustomValue = false;
            this._comboBoxStylePropertyControlBackgroundRepeat.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlBackgroundRepeat.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlBackgroundRepeat.Location = new System.Drawing.Point(285, 64);
            this._comboBoxStylePropertyControlBackgroundRepeat.Name = "_comboBoxStylePropertyControlBackgroundRepeat";
            this._comboBoxStylePropertyControlBackgroundRepeat.PropertyName = "&Repeat:";
            this._comboBoxStylePropertyControlBackgroundRepeat.PropertyValue = null;
            this._comboBoxStylePropertyControlBackgroundRepeat.Size = new System.Drawing.Size(187, 42);
            this._comboBoxStylePropertyControlBackgroundRepeat.StandartItems = null;
            this._comboBoxStylePropertyControlBackgroundRepeat.TabIndex = 4;
            // 
            // _comboBoxStylePropertyControlBackgroundPositionY
            // 
            this._comboBoxStylePropertyControlBackgroundPositionY.AllowCustomValue = true;
            this._comboBoxStylePropertyControlBackgroundPositionY.AllowNegativeNumbers = true;
            this._comboBoxStylePropertyControlBackgroundPositionY.CanBeNumeric = true;
            this._comboBoxStylePropertyControlBackgroundPositionY.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlBackgroundPositionY.Location = new System.Drawing.Point(6, 112);
            this._comboBoxStylePropertyControlBackgroundPositionY.Name = "_comboBoxStylePropertyControlBackgroundPositionY";
            this._comboBoxStylePropertyControlBackgroundPositionY.PropertyName = "Position &Y:";
            this._comboBoxStylePropertyControlBackgroundPositionY.PropertyValue = null;
            this._comboBoxStylePropertyControlBackgroundPositionY.Size = new System.Drawing.Size(260, 42);
            this._comboBoxStylePropertyControlBackgroundPositionY.StandartItems = null;
            this._comboBoxStylePropertyControlBackgroundPositionY.TabIndex = 3;
            // 
            // _comboBoxStylePropertyControlBackgroundPositionX
            // 
            this._comboBoxStylePropertyControlBackgroundPositionX.AllowCustomValue = true;
            this._comboBoxStylePropertyControlBackgroundPositionX.AllowNegativeNumbers = true;
            this._comboBoxStylePropertyControlBackgroundPositionX.CanBeNumeric = true;
            this._comboBoxStylePropertyControlBackgroundPositionX.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlBackgroundPositionX.Location = new System.Drawing.Point(6, 64);
            this._comboBoxStylePropertyControlBackgroundPositionX.Name = "_comboBoxStylePropertyControlBackgroundPositionX";
            this._comboBoxStylePropertyControlBackgroundPositionX.PropertyName = "Position &X:";
            this._comboBoxStylePropertyControlBackgroundPositionX.PropertyValue = null;
            this._comboBoxStylePropertyControlBackgroundPositionX.Size = new System.Drawing.Size(260, 42);
            this._comboBoxStylePropertyControlBackgroundPositionX.StandartItems = null;
            this._comboBoxStylePropertyControlBackgroundPositionX.TabIndex = 2;
            // 
            // _buttonBrowseBackgroundImage
            // 
            this._buttonBrowseBackgroundImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonBrowseBackgroundImage.Location = new System.Drawing.Point(486, 33);
            this._buttonBrowseBackgroundImage.Name = "_buttonBrowseBackgroundImage";
            this._buttonBrowseBackgroundImage.Size = new System.Drawing.Size(75, 23);
            this._buttonBrowseBackgroundImage.TabIndex = 1;
            this._buttonBrowseBackgroundImage.Text = "&Browse...";
            this._buttonBrowseBackgroundImage.UseVisualStyleBackColor = true;
            this._buttonBrowseBackgroundImage.Click += new System.EventHandler(this._buttonBrowseBackgroundImage_Click);
            // 
            // _tabBorder
            // 
            this._tabBorder.AllowTransparentHeader = false;
            this._tabBorder.BackColor = System.Drawing.SystemColors.Window;
            this._tabBorder.Controls.Add(this._checkBoxStylePropertyControlBorderCollapse);
            this._tabBorder.Controls.Add(this.groupBox7);
            this._tabBorder.Controls.Add(this.groupBox6);
            this._tabBorder.Controls.Add(this.groupBox5);
            this._tabBorder.Controls.Add(this.label10);
            this._tabBorder.Controls.Add(this.label9);
            this._tabBorder.Controls.Add(this.label7);
            this._tabBorder.Controls.Add(this.label8);
            this._tabBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabBorder.Image = null;
            this._tabBorder.Location = new System.Drawing.Point(1, 19);
            this._tabBorder.Name = "_tabBorder";
            this._tabBorder.Size = new System.Drawing.Size(589, 264);
            this._tabBorder.TabBounds = new System.Drawing.Rectangle(216, 0, 44, 19);
            this._tabBorder.TabIndex = 0;
            this._tabBorder.TabVisible = true;
            this._tabBorder.Text = "Border";
            this._tabBorder.Visible = false;
            // 
            // _checkBoxStylePropertyControlBorderCollapse
            // 
            this._checkBoxStylePropertyControlBorderCollapse.AllowNegativeNumbers = true;
            this._checkBoxStylePropertyControlBorderCollapse.Checked = System.Windows.Forms.CheckState.Unchecked;
            this._checkBoxStylePropertyControlBorderCollapse.DisplayStateBox = true;
            this._checkBoxStylePropertyControlBorderCollapse.Location = new System.Drawing.Point(31, 194);
            this._checkBoxStylePropertyControlBorderCollapse.Name = "_checkBoxStylePropertyControlBorderCollapse";
            this._checkBoxStylePropertyControlBorderCollapse.OverriddenPropertyStringValue = "";
            this._checkBoxStylePropertyControlBorderCollapse.PropertyName = "&Cells have shared borders";
            this._checkBoxStylePropertyControlBorderCollapse.PropertyStringValue = null;
            this._checkBoxStylePropertyControlBorderCollapse.PropertyValue = null;
            this._checkBoxStylePropertyControlBorderCollapse.Size = new System.Drawing.Size(171, 16);
            this._checkBoxStylePropertyControlBorderCollapse.TabIndex = 8;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this._colorPickerStylePropertyControlBorderLeftColor);
            this.groupBox7.Controls.Add(this._checkBoxSameForAllBorderColor);
            this.groupBox7.Controls.Add(this._colorPickerStylePropertyControlBorderTopColor);
            this.groupBox7.Controls.Add(this._colorPickerStylePropertyControlBorderRightColor);
            this.groupBox7.Controls.Add(this._colorPickerStylePropertyControlBorderBottomColor);
            this.groupBox7.Location = new System.Drawing.Point(437, 16);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(133, 156);
            this.groupBox7.TabIndex = 6;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Border &color";
            // 
            // _colorPickerStylePropertyControlBorderLeftColor
            // 
            this._colorPickerStylePropertyControlBorderLeftColor.AllowNegativeNumbers = true;
            this._colorPickerStylePropertyControlBorderLeftColor.DefaultColor = System.Drawing.Color.White;
            this._colorPickerStylePropertyControlBorderLeftColor.DisplayPropertyName = false;
            this._colorPickerStylePropertyControlBorderLeftColor.Location = new System.Drawing.Point(6, 123);
            this._colorPickerStylePropertyControlBorderLeftColor.Name = "_colorPickerStylePropertyControlBorderLeftColor";
            this._colorPickerStylePropertyControlBorderLeftColor.PropertyName = "";
            this._colorPickerStylePropertyControlBorderLeftColor.PropertyValue = null;
            this._colorPickerStylePropertyControlBorderLeftColor.Size = new System.Drawing.Size(121, 22);
            this._colorPickerStylePropertyControlBorderLeftColor.TabIndex = 4;
            // 
            // _checkBoxSameForAllBorderColor
            // 
            this._checkBoxSameForAllBorderColor.AutoSize = true;
            this._checkBoxSameForAllBorderColor.Location = new System.Drawing.Point(28, 19);
            this._checkBoxSameForAllBorderColor.Name = "_checkBoxSameForAllBorderColor";
            this._checkBoxSameForAllBorderColor.Size = new System.Drawing.Size(81, 17);
            this._checkBoxSameForAllBorderColor.TabIndex = 0;
            this._checkBoxSameForAllBorderColor.Text = "Sam&e for all";
            this._checkBoxSameForAllBorderColor.UseVisualStyleBackColor = true;
            this._checkBoxSameForAllBorderColor.CheckedChanged += new System.EventHandler(this._checkBoxSameForAllBorderColor_CheckedChanged);
            // 
            // _colorPickerStylePropertyControlBorderTopColor
            // 
            this._colorPickerStylePropertyControlBorderTopColor.AllowNegativeNumbers = true;
            this._colorPickerStylePropertyControlBorderTopColor.DefaultColor = System.Drawing.Color.White;
            this._colorPickerStylePropertyControlBorderTopColor.DisplayPropertyName = false;
            this._colorPickerStylePropertyControlBorderTopColor.Location = new System.Drawing.Point(6, 42);
            this._colorPickerStylePropertyControlBorderTopColor.Name = "_colorPickerStylePropertyControlBorderTopColor";
            this._colorPickerStylePropertyControlBorderTopColor.PropertyName = "";
            this._colorPickerStylePropertyControlBorderTopColor.PropertyValue = null;
            this._colorPickerStylePropertyControlBorderTopColor.Size = new System.Drawing.Size(121, 22);
            this._colorPickerStylePropertyControlBorderTopColor.TabIndex = 1;
            this._colorPickerStylePropertyControlBorderTopColor.PropertyValueChanged += new System.EventHandler(this._colorPickerStylePropertyControlBorderTopColor_PropertyValueChanged);
            // 
            // _colorPickerStylePropertyControlBorderRightColor
            // 
            this._colorPickerStylePropertyControlBorderRightColor.AllowNegativeNumbers = true;
            this._colorPickerStylePropertyControlBorderRightColor.DefaultColor = System.Drawing.Color.White;
            this._colorPickerStylePropertyControlBorderRightColor.DisplayPropertyName = false;
            this._colorPickerStylePropertyControlBorderRightColor.Location = new System.Drawing.Point(6, 69);
            this._colorPickerStylePropertyControlBorderRightColor.Name = "_colorPickerStylePropertyControlBorderRightColor";
            this._colorPickerStylePropertyControlBorderRightColor.PropertyName = "";
            this._colorPickerStylePropertyControlBorderRightColor.PropertyValue = null;
            this._colorPickerStylePropertyControlBorderRightColor.Size = new System.Drawing.Size(121, 22);
            this._colorPickerStylePropertyControlBorderRightColor.TabIndex = 2;
            // 
            // _colorPickerStylePropertyControlBorderBottomColor
            // 
            this._colorPickerStylePropertyControlBorderBottomColor.AllowNegativeNumbers = true;
            this._colorPickerStylePropertyControlBorderBottomColor.DefaultColor = System.Drawing.Color.White;
            this._colorPickerStylePropertyControlBorderBottomColor.DisplayPropertyName = false;
            this._colorPickerStylePropertyControlBorderBottomColor.Location = new System.Drawing.Point(6, 96);
            this._colorPickerStylePropertyControlBorderBottomColor.Name = "_colorPickerStylePropertyControlBorderBottomColor";
            this._colorPickerStylePropertyControlBorderBottomColor.PropertyName = "";
            this._colorPickerStylePropertyControlBorderBottomColor.PropertyValue = null;
            this._colorPickerStylePropertyControlBorderBottomColor.Size = new System.Drawing.Size(121, 22);
            this._colorPickerStylePropertyControlBorderBottomColor.TabIndex = 3;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this._comboBoxStylePropertyControlBorderLeftWidth);
            this.groupBox6.Controls.Add(this._checkBoxSameForAllBorderWidth);
            this.groupBox6.Controls.Add(this._comboBoxStylePropertyControlBorderBottomWidth);
            this.groupBox6.Controls.Add(this._comboBoxStylePropertyControlBorderTopWidth);
            this.groupBox6.Controls.Add(this._comboBoxStylePropertyControlBorderRightWidth);
            this.groupBox6.Location = new System.Drawing.Point(196, 16);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(235, 156);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Border &width";
            // 
            // _comboBoxStylePropertyControlBorderLeftWidth
            // 
            this._comboBoxStylePropertyControlBorderLeftWidth.AllowCustomValue = true;
            this._comboBoxStylePropertyControlBorderLeftWidth.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlBorderLeftWidth.CanBeNumeric = true;
            this._comboBoxStylePropertyControlBorderLeftWidth.DisplayPropertyName = false;
            this._comboBoxStylePropertyControlBorderLeftWidth.Location = new System.Drawing.Point(6, 123);
            this._comboBoxStylePropertyControlBorderLeftWidth.Name = "_comboBoxStylePropertyControlBorderLeftWidth";
            this._comboBoxStylePropertyControlBorderLeftWidth.PropertyName = "__PROPERTY NAME:";
            this._comboBoxStylePropertyControlBorderLeftWidth.PropertyValue = null;
            this._comboBoxStylePropertyControlBorderLeftWidth.Size = new System.Drawing.Size(219, 22);
            this._comboBoxStylePropertyControlBorderLeftWidth.StandartItems = null;
            this._comboBoxStylePropertyControlBorderLeftWidth.TabIndex = 4;
            // 
            // _checkBoxSameForAllBorderWidth
            // 
            this._checkBoxSameForAllBorderWidth.AutoSize = true;
            this._checkBoxSameForAllBorderWidth.Location = new System.Drawing.Point(27, 19);
            this._checkBoxSameForAllBorderWidth.Name = "_checkBoxSameForAllBorderWidth";
            this._checkBoxSameForAllBorderWidth.Size = new System.Drawing.Size(81, 17);
            this._checkBoxSameForAllBorderWidth.TabIndex = 0;
            this._checkBoxSameForAllBorderWidth.Text = "Sa&me for all";
            this._checkBoxSameForAllBorderWidth.UseVisualStyleBackColor = true;
            this._checkBoxSameForAllBorderWidth.CheckedChanged += new System.EventHandler(this._checkBoxSameForAllBorderWidth_CheckedChanged);
            // 
            // _comboBoxStylePropertyControlBorderBottomWidth
            // 
            this._comboBoxStylePropertyControlBorderBottomWidth.AllowCustomValue = true;
            this._comboBoxStylePropertyControlBorderBottomWidth.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlBorderBottomWidth.CanBeNumeric = true;
            this._comboBoxStylePropertyControlBorderBottomWidth.DisplayPropertyName = false;
            this._comboBoxStylePropertyControlBorderBottomWidth.Location = new System.Drawing.Point(6, 96);
            this._comboBoxStylePropertyControlBorderBottomWidth.Name = "_comboBoxStylePropertyControlBorderBottomWidth";
            this._comboBoxStylePropertyControlBorderBottomWidth.PropertyName = "__PROPERTY NAME:";
            this._comboBoxStylePropertyControlBorderBottomWidth.PropertyValue = null;
            this._comboBoxStylePropertyControlBorderBottomWidth.Size = new System.Drawing.Size(219, 22);
            this._comboBoxStylePropertyControlBorderBottomWidth.StandartItems = null;
            this._comboBoxStylePropertyControlBorderBottomWidth.TabIndex = 3;
            // 
            // _comboBoxStylePropertyControlBorderTopWidth
            // 
            this._comboBoxStylePropertyControlBorderTopWidth.AllowCustomValue = true;
            this._comboBoxStylePropertyControlBorderTopWidth.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlBorderTopWidth.CanBeNumeric = true;
            this._comboBoxStylePropertyControlBorderTopWidth.DisplayPropertyName = false;
            this._comboBoxStylePropertyControlBorderTopWidth.Location = new System.Drawing.Point(6, 42);
            this._comboBoxStylePropertyControlBorderTopWidth.Name = "_comboBoxStylePropertyControlBorderTopWidth";
            this._comboBoxStylePropertyControlBorderTopWidth.PropertyName = "__PROPERTY NAME:";
            this._comboBoxStylePropertyControlBorderTopWidth.PropertyValue = null;
            this._comboBoxStylePropertyControlBorderTopWidth.Size = new System.Drawing.Size(219, 22);
            this._comboBoxStylePropertyControlBorderTopWidth.StandartItems = null;
            this._comboBoxStylePropertyControlBorderTopWidth.TabIndex = 1;
            this._comboBoxStylePropertyControlBorderTopWidth.PropertyValueChanged += new System.EventHandler(this._comboBoxStylePropertyControlBorderTopWidth_PropertyValueChanged);
            // 
            // _comboBoxStylePropertyControlBorderRightWidth
            // 
            this._comboBoxStylePropertyControlBorderRightWidth.AllowCustomValue = true;
            this._comboBoxStylePropertyControlBorderRightWidth.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlBorderRightWidth.CanBeNumeric = true;
            this._comboBoxStylePropertyControlBorderRightWidth.DisplayPropertyName = false;
            this._comboBoxStylePropertyControlBorderRightWidth.Location = new System.Drawing.Point(6, 69);
            this._comboBoxStylePropertyControlBorderRightWidth.Name = "_comboBoxStylePropertyControlBorderRightWidth";
            this._comboBoxStylePropertyControlBorderRightWidth.PropertyName = "__PROPERTY NAME:";
            this._comboBoxStylePropertyControlBorderRightWidth.PropertyValue = null;
            this._comboBoxStylePropertyControlBorderRightWidth.Size = new System.Drawing.Size(219, 22);
            this._comboBoxStylePropertyControlBorderRightWidth.StandartItems = null;
            this._comboBoxStylePropertyControlBorderRightWidth.TabIndex = 2;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this._comboBoxStylePropertyControlBorderStyleLeft);
            this.groupBox5.Controls.Add(this._checkBoxSameForAllBorderStyle);
            this.groupBox5.Controls.Add(this._comboBoxStylePropertyControlBorderStyleTop);
            this.groupBox5.Controls.Add(this._comboBoxStylePropertyControlBorderStyleRight);
            this.groupBox5.Controls.Add(this._comboBoxStylePropertyControlBorderStyleBottom);
            this.groupBox5.Location = new System.Drawing.Point(55, 16);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(135, 156);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Border &style";
            // 
            // _comboBoxStylePropertyControlBorderStyleLeft
            // 
            this._comboBoxStylePropertyControlBorderStyleLeft.AllowCustomValue = false;
            this._comboBoxStylePropertyControlBorderStyleLeft.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlBorderStyleLeft.DisplayPropertyName = false;
            this._comboBoxStylePropertyControlBorderStyleLeft.Location = new System.Drawing.Point(6, 123);
            this._comboBoxStylePropertyControlBorderStyleLeft.Name = "_comboBoxStylePropertyControlBorderStyleLeft";
            this._comboBoxStylePropertyControlBorderStyleLeft.PropertyName = "";
            this._comboBoxStylePropertyControlBorderStyleLeft.PropertyValue = null;
            this._comboBoxStylePropertyControlBorderStyleLeft.Size = new System.Drawing.Size(123, 22);
            this._comboBoxStylePropertyControlBorderStyleLeft.StandartItems = null;
            this._comboBoxStylePropertyControlBorderStyleLeft.TabIndex = 4;
            // 
            // _checkBoxSameForAllBorderStyle
            // 
            this._checkBoxSameForAllBorderStyle.AutoSize = true;
            this._checkBoxSameForAllBorderStyle.Location = new System.Drawing.Point(27, 19);
            this._checkBoxSameForAllBorderStyle.Name = "_checkBoxSameForAllBorderStyle";
            this._checkBoxSameForAllBorderStyle.Size = new System.Drawing.Size(81, 17);
            this._checkBoxSameForAllBorderStyle.TabIndex = 0;
            this._checkBoxSameForAllBorderStyle.Text = "S&ame for all";
            this._checkBoxSameForAllBorderStyle.UseVisualStyleBackColor = true;
            this._checkBoxSameForAllBorderStyle.CheckedChanged += new System.EventHandler(this._checkBoxSameForAllBorderStyle_CheckedChanged);
            // 
            // _comboBoxStylePropertyControlBorderStyleTop
            // 
            this._comboBoxStylePropertyControlBorderStyleTop.AllowCustomValue = false;
            this._comboBoxStylePropertyControlBorderStyleTop.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlBorderStyleTop.DisplayPropertyName = false;
            this._comboBoxStylePropertyControlBorderStyleTop.Location = new System.Drawing.Point(6, 42);
            this._comboBoxStylePropertyControlBorderStyleTop.Name = "_comboBoxStylePropertyControlBorderStyleTop";
            this._comboBoxStylePropertyControlBorderStyleTop.PropertyName = "";
            this._comboBoxStylePropertyControlBorderStyleTop.PropertyValue = null;
            this._comboBoxStylePropertyControlBorderStyleTop.Size = new System.Drawing.Size(123, 22);
            this._comboBoxStylePropertyControlBorderStyleTop.StandartItems = null;
            this._comboBoxStylePropertyControlBorderStyleTop.TabIndex = 1;
            this._comboBoxStylePropertyControlBorderStyleTop.PropertyValueChanged += new System.EventHandler(this._comboBoxStylePropertyControlBorderStyleTop_PropertyValueChanged);
            // 
            // _comboBoxStylePropertyControlBorderStyleRight
            // 
            this._comboBoxStylePropertyControlBorderStyleRight.AllowCustomValue = false;
            this._comboBoxStylePropertyControlBorderStyleRight.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlBorderStyleRight.DisplayPropertyName = false;
            this._comboBoxStylePropertyControlBorderStyleRight.Location = new System.Drawing.Point(6, 69);
            this._comboBoxStylePropertyControlBorderStyleRight.Name = "_comboBoxStylePropertyControlBorderStyleRight";
            this._comboBoxStylePropertyControlBorderStyleRight.PropertyName = "";
            this._comboBoxStylePropertyControlBorderStyleRight.PropertyValue = null;
            this._comboBoxStylePropertyControlBorderStyleRight.Size = new System.Drawing.Size(123, 22);
            this._comboBoxStylePropertyControlBorderStyleRight.StandartItems = null;
            this._comboBoxStylePropertyControlBorderStyleRight.TabIndex = 2;
            // 
            // _comboBoxStylePropertyControlBorderStyleBottom
            // 
            this._comboBoxStylePropertyControlBorderStyleBottom.AllowCustomValue = false;
            this._comboBoxStylePropertyControlBorderStyleBottom.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlBorderStyleBottom.DisplayPropertyName = false;
            this._comboBoxStylePropertyControlBorderStyleBottom.Location = new System.Drawing.Point(6, 96);
            this._comboBoxStylePropertyControlBorderStyleBottom.Name = "_comboBoxStylePropertyControlBorderStyleBottom";
            this._comboBoxStylePropertyControlBorderStyleBottom.PropertyName = "";
            this._comboBoxStylePropertyControlBorderStyleBottom.PropertyValue = null;
            this._comboBoxStylePropertyControlBorderStyleBottom.Size = new System.Drawing.Size(123, 22);
            this._comboBoxStylePropertyControlBorderStyleBottom.StandartItems = null;
            this._comboBoxStylePropertyControlBorderStyleBottom.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(20, 143);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(28, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Left:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Bottom:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Right:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 62);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Top:";
            // 
            // _tabBox
            // 
            this._tabBox.AllowTransparentHeader = false;
            this._tabBox.BackColor = System.Drawing.SystemColors.Window;
            this._tabBox.Controls.Add(this.label12);
            this._tabBox.Controls.Add(this.label13);
            this._tabBox.Controls.Add(this.label14);
            this._tabBox.Controls.Add(this.label15);
            this._tabBox.Controls.Add(this.groupBox9);
            this._tabBox.Controls.Add(this.groupBox8);
            this._tabBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabBox.Image = null;
            this._tabBox.Location = new System.Drawing.Point(1, 19);
            this._tabBox.Name = "_tabBox";
            this._tabBox.Size = new System.Drawing.Size(589, 264);
            this._tabBox.TabBounds = new System.Drawing.Rectangle(273, 0, 28, 19);
            this._tabBox.TabIndex = 0;
            this._tabBox.TabVisible = true;
            this._tabBox.Text = "Box";
            this._tabBox.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(20, 143);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(28, 13);
            this.label12.TabIndex = 4;
            this.label12.Text = "Left:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(5, 116);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(43, 13);
            this.label13.TabIndex = 3;
            this.label13.Text = "Bottom:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 89);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "Right:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(19, 62);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 13);
            this.label15.TabIndex = 1;
            this.label15.Text = "Top:";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this._checkBoxSameForAllMargin);
            this.groupBox9.Controls.Add(this._textBoxStylePropertyControlLeftMargin);
            this.groupBox9.Controls.Add(this._textBoxStylePropertyControlTopMargin);
            this.groupBox9.Controls.Add(this._textBoxStylePropertyControlBottomMargin);
            this.groupBox9.Controls.Add(this._textBoxStylePropertyControlRightMargin);
            this.groupBox9.Location = new System.Drawing.Point(304, 16);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(233, 157);
            this.groupBox9.TabIndex = 5;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "&Margins";
            // 
            // _checkBoxSameForAllMargin
            // 
            this._checkBoxSameForAllMargin.AutoSize = true;
            this._checkBoxSameForAllMargin.Location = new System.Drawing.Point(28, 19);
            this._checkBoxSameForAllMargin.Name = "_checkBoxSameForAllMargin";
            this._checkBoxSameForAllMargin.Size = new System.Drawing.Size(81, 17);
            this._checkBoxSameForAllMargin.TabIndex = 0;
            this._checkBoxSameForAllMargin.Text = "Sam&e for all";
            this._checkBoxSameForAllMargin.UseVisualStyleBackColor = true;
            this._checkBoxSameForAllMargin.CheckedChanged += new System.EventHandler(this._checkBoxSameForAllMargin_CheckedChanged);
            // 
            // _textBoxStylePropertyControlLeftMargin
            // 
            this._textBoxStylePropertyControlLeftMargin.AllowNegativeNumbers = false;
            this._textBoxStylePropertyControlLeftMargin.CanBeNumeric = true;
            this._textBoxStylePropertyControlLeftMargin.DisplayPropertyName = false;
            this._textBoxStylePropertyControlLeftMargin.Location = new System.Drawing.Point(6, 124);
            this._textBoxStylePropertyControlLeftMargin.Name = "_textBoxStylePropertyControlLeftMargin";
            this._textBoxStylePropertyControlLeftMargin.PropertyName = "";
            this._textBoxStylePropertyControlLeftMargin.PropertyValue = null;
            this._textBoxStylePropertyControlLeftMargin.Size = new System.Drawing.Size(217, 22);
            this._textBoxStylePropertyControlLeftMargin.TabIndex = 4;
            // 
            // _textBoxStylePropertyControlTopMargin
            // 
            this._textBoxStylePropertyControlTopMargin.AllowNegativeNumbers = false;
            this._textBoxStylePropertyControlTopMargin.CanBeNumeric = true;
            this._textBoxStylePropertyControlTopMargin.DisplayPropertyName = false;
            this._textBoxStylePropertyControlTopMargin.Location = new System.Drawing.Point(6, 43);
            this._textBoxStylePropertyControlTopMargin.Name = "_textBoxStylePropertyControlTopMargin";
            this._textBoxStylePropertyControlTopMargin.PropertyName = "";
            this._textBoxStylePropertyControlTopMargin.PropertyValue = null;
            this._textBoxStylePropertyControlTopMargin.Size = new System.Drawing.Size(217, 22);
            this._textBoxStylePropertyControlTopMargin.TabIndex = 1;
            this._textBoxStylePropertyControlTopMargin.PropertyValueChanged += new System.EventHandler(this._textBoxStylePropertyControlTopMargin_PropertyValueChanged);
            // 
            // _textBoxStylePropertyControlBottomMargin
            // 
            this._textBoxStylePropertyControlBottomMargin.AllowNegativeNumbers = false;
            this._textBoxStylePropertyControlBottomMargin.CanBeNumeric = true;
            this._textBoxStylePropertyControlBottomMargin.DisplayPropertyName = false;
            this._textBoxStylePropertyControlBottomMargin.Location = new System.Drawing.Point(6, 97);
            this._textBoxStylePropertyControlBottomMargin.Name = "_textBoxStylePropertyControlBottomMargin";
            this._textBoxStylePropertyControlBottomMargin.PropertyName = "";
            this._textBoxStylePropertyControlBottomMargin.PropertyValue = null;
            this._textBoxStylePropertyControlBottomMargin.Size = new System.Drawing.Size(217, 22);
            this._textBoxStylePropertyControlBottomMargin.TabIndex = 3;
            // 
            // _textBoxStylePropertyControlRightMargin
            // 
            this._textBoxStylePropertyControlRightMargin.AllowNegativeNumbers = false;
            this._textBoxStylePropertyControlRightMargin.CanBeNumeric = true;
            this._textBoxStylePropertyControlRightMargin.DisplayPropertyName = false;
            this._textBoxStylePropertyControlRightMargin.Location = new System.Drawing.Point(6, 70);
            this._textBoxStylePropertyControlRightMargin.Name = "_textBoxStylePropertyControlRightMargin";
            this._textBoxStylePropertyControlRightMargin.PropertyName = "";
            this._textBoxStylePropertyControlRightMargin.PropertyValue = null;
            this._textBoxStylePropertyControlRightMargin.Size = new System.Drawing.Size(217, 22);
            this._textBoxStylePropertyControlRightMargin.TabIndex = 2;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this._textBoxStylePropertyControlLeftPadding);
            this.groupBox8.Controls.Add(this._textBoxStylePropertyControlBottomPadding);
            this.groupBox8.Controls.Add(this._checkBoxSameForAllPadding);
            this.groupBox8.Controls.Add(this._textBoxStylePropertyControlRightPadding);
            this.groupBox8.Controls.Add(this._textBoxStylePropertyControlTopPadding);
            this.groupBox8.Location = new System.Drawing.Point(55, 16);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(233, 157);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "&Padding";
            // 
            // _textBoxStylePropertyControlLeftPadding
            // 
            this._textBoxStylePropertyControlLeftPadding.AllowNegativeNumbers = false;
            this._textBoxStylePropertyControlLeftPadding.CanBeNumeric = true;
            this._textBoxStylePropertyControlLeftPadding.DisplayPropertyName = false;
            this._textBoxStylePropertyControlLeftPadding.Location = new System.Drawing.Point(5, 124);
            this._textBoxStylePropertyControlLeftPadding.Name = "_textBoxStylePropertyControlLeftPadding";
            this._textBoxStylePropertyControlLeftPadding.PropertyName = "";
            this._textBoxStylePropertyControlLeftPadding.PropertyValue = null;
            this._textBoxStylePropertyControlLeftPadding.Size = new System.Drawing.Size(217, 22);
            this._textBoxStylePropertyControlLeftPadding.TabIndex = 4;
            // 
            // _textBoxStylePropertyControlBottomPadding
            // 
            this._textBoxStylePropertyControlBottomPadding.AllowNegativeNumbers = false;
            this._textBoxStylePropertyControlBottomPadding.CanBeNumeric = true;
            this._textBoxStylePropertyControlBottomPadding.DisplayPropertyName = false;
            this._textBoxStylePropertyControlBottomPadding.Location = new System.Drawing.Point(5, 97);
            this._textBoxStylePropertyControlBottomPadding.Name = "_textBoxStylePropertyControlBottomPadding";
            this._textBoxStylePropertyControlBottomPadding.PropertyName = "";
            this._textBoxStylePropertyControlBottomPadding.PropertyValue = null;
            this._textBoxStylePropertyControlBottomPadding.Size = new System.Drawing.Size(217, 22);
            this._textBoxStylePropertyControlBottomPadding.TabIndex = 3;
            // 
            // _checkBoxSameForAllPadding
            // 
            this._checkBoxSameForAllPadding.AutoSize = true;
            this._checkBoxSameForAllPadding.Location = new System.Drawing.Point(27, 19);
            this._checkBoxSameForAllPadding.Name = "_checkBoxSameForAllPadding";
            this._checkBoxSameForAllPadding.Size = new System.Drawing.Size(81, 17);
            this._checkBoxSameForAllPadding.TabIndex = 0;
            this._checkBoxSameForAllPadding.Text = "S&ame for all";
            this._checkBoxSameForAllPadding.UseVisualStyleBackColor = true;
            this._checkBoxSameForAllPadding.CheckedChanged += new System.EventHandler(this._checkBoxSameForAllPadding_CheckedChanged);
            // 
            // _textBoxStylePropertyControlRightPadding
            // 
            this._textBoxStylePropertyControlRightPadding.AllowNegativeNumbers = false;
            this._textBoxStylePropertyControlRightPadding.CanBeNumeric = true;
            this._textBoxStylePropertyControlRightPadding.DisplayPropertyName = false;
            this._textBoxStylePropertyControlRightPadding.Location = new System.Drawing.Point(5, 70);
            this._textBoxStylePropertyControlRightPadding.Name = "_textBoxStylePropertyControlRightPadding";
            this._textBoxStylePropertyControlRightPadding.PropertyName = "";
            this._textBoxStylePropertyControlRightPadding.PropertyValue = null;
            this._textBoxStylePropertyControlRightPadding.Size = new System.Drawing.Size(217, 22);
            this._textBoxStylePropertyControlRightPadding.TabIndex = 2;
            // 
            // _textBoxStylePropertyControlTopPadding
            // 
            this._textBoxStylePropertyControlTopPadding.AllowNegativeNumbers = false;
            this._textBoxStylePropertyControlTopPadding.CanBeNumeric = true;
            this._textBoxStylePropertyControlTopPadding.DisplayPropertyName = false;
            this._textBoxStylePropertyControlTopPadding.Location = new System.Drawing.Point(5, 43);
            this._textBoxStylePropertyControlTopPadding.Name = "_textBoxStylePropertyControlTopPadding";
            this._textBoxStylePropertyControlTopPadding.PropertyName = "";
            this._textBoxStylePropertyControlTopPadding.PropertyValue = null;
            this._textBoxStylePropertyControlTopPadding.Size = new System.Drawing.Size(217, 22);
            this._textBoxStylePropertyControlTopPadding.TabIndex = 1;
            this._textBoxStylePropertyControlTopPadding.PropertyValueChanged += new System.EventHandler(this._textBoxStylePropertyControlTopPadding_PropertyValueChanged);
            // 
            // _tabParagraph
            // 
            this._tabParagraph.AllowTransparentHeader = false;
            this._tabParagraph.BackColor = System.Drawing.SystemColors.Window;
            this._tabParagraph.Controls.Add(this._comboBoxStylePropertyControlLineHeight);
            this._tabParagraph.Controls.Add(this._comboBoxStylePropertyControlWordSpacing);
            this._tabParagraph.Controls.Add(this._comboBoxStylePropertyControlTextAlign);
            this._tabParagraph.Controls.Add(this._textBoxStylePropertyControlTextIndent);
            this._tabParagraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabParagraph.Image = null;
            this._tabParagraph.Location = new System.Drawing.Point(1, 19);
            this._tabParagraph.Name = "_tabParagraph";
            this._tabParagraph.Size = new System.Drawing.Size(589, 264);
            this._tabParagraph.TabBounds = new System.Drawing.Rectangle(314, 0, 65, 19);
            this._tabParagraph.TabIndex = 0;
            this._tabParagraph.TabVisible = true;
            this._tabParagraph.Text = "Paragraph";
            this._tabParagraph.Visible = false;
            // 
            // _comboBoxStylePropertyControlLineHeight
            // 
            this._comboBoxStylePropertyControlLineHeight.AllowCustomValue = true;
            this._comboBoxStylePropertyControlLineHeight.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlLineHeight.CanBeNumeric = true;
            this._comboBoxStylePropertyControlLineHeight.DefaultUnitType = UnitType.Percentage;
            this._comboBoxStylePropertyControlLineHeight.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlLineHeight.Location = new System.Drawing.Point(11, 104);
            this._comboBoxStylePropertyControlLineHeight.Name = "_comboBoxStylePropertyControlLineHeight";
            this._comboBoxStylePropertyControlLineHeight.PropertyName = "Line &height:";
            this._comboBoxStylePropertyControlLineHeight.PropertyValue = null;
            this._comboBoxStylePropertyControlLineHeight.Size = new System.Drawing.Size(260, 40);
            this._comboBoxStylePropertyControlLineHeight.StandartItems = null;
            this._comboBoxStylePropertyControlLineHeight.TabIndex = 2;
            // 
            // _comboBoxStylePropertyControlWordSpacing
            // 
            this._comboBoxStylePropertyControlWordSpacing.AllowCustomValue = true;
            this._comboBoxStylePropertyControlWordSpacing.AllowNegativeNumbers = true;
            this._comboBoxStylePropertyControlWordSpacing.CanBeNumeric = true;
            this._comboBoxStylePropertyControlWordSpacing.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlWordSpacing.Location = new System.Drawing.Point(11, 58);
            this._comboBoxStylePropertyControlWordSpacing.Name = "_comboBoxStylePropertyControlWordSpacing";
            this._comboBoxStylePropertyControlWordSpacing.PropertyName = "Word &spacing:";
            this._comboBoxStylePropertyControlWordSpacing.PropertyValue = null;
            this._comboBoxStylePropertyControlWordSpacing.Size = new System.Drawing.Size(260, 40);
            this._comboBoxStylePropertyControlWordSpacing.StandartItems = null;
            this._comboBoxStylePropertyControlWordSpacing.TabIndex = 1;
            // 
            // _comboBoxStylePropertyControlTextAlign
            // 
            this._comboBoxStylePropertyControlTextAlign.AllowCustomValue = false;
            this._comboBoxStylePropertyControlTextAlign.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlTextAlign.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlTextAlign.Location = new System.Drawing.Point(11, 12);
            this._comboBoxStylePropertyControlTextAlign.Name = "_comboBoxStylePropertyControlTextAlign";
            this._comboBoxStylePropertyControlTextAlign.PropertyName = "Text &align:";
            this._comboBoxStylePropertyControlTextAlign.PropertyValue = null;
            this._comboBoxStylePropertyControlTextAlign.Size = new System.Drawing.Size(136, 40);
            this._comboBoxStylePropertyControlTextAlign.StandartItems = null;
            this._comboBoxStylePropertyControlTextAlign.TabIndex = 0;
            // 
            // _textBoxStylePropertyControlTextIndent
            // 
            this._textBoxStylePropertyControlTextIndent.AllowNegativeNumbers = true;
            this._textBoxStylePropertyControlTextIndent.CanBeNumeric = true;
            this._textBoxStylePropertyControlTextIndent.DisplayPropertyName = true;
            this._textBoxStylePropertyControlTextIndent.Location = new System.Drawing.Point(11, 150);
            this._textBoxStylePropertyControlTextIndent.Name = "_textBoxStylePropertyControlTextIndent";
            this._textBoxStylePropertyControlTextIndent.PropertyName = "Text &indent:";
            this._textBoxStylePropertyControlTextIndent.PropertyValue = null;
            this._textBoxStylePropertyControlTextIndent.Size = new System.Drawing.Size(260, 38);
            this._textBoxStylePropertyControlTextIndent.TabIndex = 3;
            // 
            // _tabPosition
            // 
            this._tabPosition.AllowTransparentHeader = false;
            this._tabPosition.BackColor = System.Drawing.SystemColors.Window;
            this._tabPosition.Controls.Add(this._comboBoxStylePropertyControlLeft);
            this._tabPosition.Controls.Add(this._comboBoxStylePropertyControlBottom);
            this._tabPosition.Controls.Add(this._comboBoxStylePropertyControlRight);
            this._tabPosition.Controls.Add(this._comboBoxStylePropertyControlTop);
            this._tabPosition.Controls.Add(this._comboBoxStylePropertyControlHeight);
            this._tabPosition.Controls.Add(this._comboBoxStylePropertyControlWidth);
            this._tabPosition.Controls.Add(this._comboBoxStylePropertyControlZIndex);
            this._tabPosition.Controls.Add(this._comboBoxStylePropertyControlPosition);
            this._tabPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabPosition.Image = null;
            this._tabPosition.Location = new System.Drawing.Point(1, 19);
            this._tabPosition.Name = "_tabPosition";
            this._tabPosition.Size = new System.Drawing.Size(589, 264);
            this._tabPosition.TabBounds = new System.Drawing.Rectangle(392, 0, 52, 19);
            this._tabPosition.TabIndex = 0;
            this._tabPosition.TabVisible = true;
            this._tabPosition.Text = "Position";
            this._tabPosition.Visible = false;
            // 
            // _comboBoxStylePropertyControlLeft
            // 
            this._comboBoxStylePropertyControlLeft.AllowCustomValue = true;
            this._comboBoxStylePropertyControlLeft.AllowNegativeNumbers = true;
            this._comboBoxStylePropertyControlLeft.CanBeNumeric = true;
            this._comboBoxStylePropertyControlLeft.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlLeft.Location = new System.Drawing.Point(297, 150);
            this._comboBoxStylePropertyControlLeft.Name = "_comboBoxStylePropertyControlLeft";
            this._comboBoxStylePropertyControlLeft.PropertyName = "&Left:";
            this._comboBoxStylePropertyControlLeft.PropertyValue = null;
            this._comboBoxStylePropertyControlLeft.Size = new System.Drawing.Size(260, 40);
            this._comboBoxStylePropertyControlLeft.StandartItems = null;
            this._comboBoxStylePropertyControlLeft.TabIndex = 7;
            // 
            // _comboBoxStylePropertyControlBottom
            // 
            this._comboBoxStylePropertyControlBottom.AllowCustomValue = true;
            this._comboBoxStylePropertyControlBottom.AllowNegativeNumbers = true;
            this._comboBoxStylePropertyControlBottom.CanBeNumeric = true;
            this._comboBoxStylePropertyControlBottom.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlBottom.Location = new System.Drawing.Point(297, 101);
            this._comboBoxStylePropertyControlBottom.Name = "_comboBoxStylePropertyControlBottom";
            this._comboBoxStylePropertyControlBottom.PropertyName = "&Bottom:";
            this._comboBoxStylePropertyControlBottom.PropertyValue = null;
            this._comboBoxStylePropertyControlBottom.Size = new System.Drawing.Size(260, 40);
            this._comboBoxStylePropertyControlBottom.StandartItems = null;
            this._comboBoxStylePropertyControlBottom.TabIndex = 6;
            // 
            // _comboBoxStylePropertyControlRight
            // 
            this._comboBoxStylePropertyControlRight.AllowCustomValue = true;
            this._comboBoxStylePropertyControlRight.AllowNegativeNumbers = true;
            this._comboBoxStylePropertyControlRight.CanBeNumeric = true;
            this._comboBoxStylePropertyControlRight.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlRight.Location = new System.Drawing.Point(297, 55);
            this._comboBoxStylePropertyControlRight.Name = "_comboBoxStylePropertyControlRight";
            this._comboBoxStylePropertyControlRight.PropertyName = "&Right:";
            this._comboBoxStylePropertyControlRight.PropertyValue = null;
            this._comboBoxStylePropertyControlRight.Size = new System.Drawing.Size(260, 40);
            this._comboBoxStylePropertyControlRight.StandartItems = null;
            this._comboBoxStylePropertyControlRight.TabIndex = 5;
            // 
            // _comboBoxStylePropertyControlTop
            // 
            this._comboBoxStylePropertyControlTop.AllowCustomValue = true;
            this._comboBoxStylePropertyControlTop.AllowNegativeNumbers = true;
            this._comboBoxStylePropertyControlTop.CanBeNumeric = true;
            this._comboBoxStylePropertyControlTop.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlTop.Location = new System.Drawing.Point(297, 9);
            this._comboBoxStylePropertyControlTop.Name = "_comboBoxStylePropertyControlTop";
            this._comboBoxStylePropertyControlTop.PropertyName = "&Top:";
            this._comboBoxStylePropertyControlTop.PropertyValue = null;
            this._comboBoxStylePropertyControlTop.Size = new System.Drawing.Size(260, 40);
            this._comboBoxStylePropertyControlTop.StandartItems = null;
            this._comboBoxStylePropertyControlTop.TabIndex = 4;
            // 
            // _comboBoxStylePropertyControlHeight
            // 
            this._comboBoxStylePropertyControlHeight.AllowCustomValue = true;
            this._comboBoxStylePropertyControlHeight.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlHeight.CanBeNumeric = true;
            this._comboBoxStylePropertyControlHeight.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlHeight.Location = new System.Drawing.Point(11, 150);
            this._comboBoxStylePropertyControlHeight.Name = "_comboBoxStylePropertyControlHeight";
            this._comboBoxStylePropertyControlHeight.PropertyName = "&Height:";
            this._comboBoxStylePropertyControlHeight.PropertyValue = null;
            this._comboBoxStylePropertyControlHeight.Size = new System.Drawing.Size(260, 40);
            this._comboBoxStylePropertyControlHeight.StandartItems = null;
            this._comboBoxStylePropertyControlHeight.TabIndex = 3;
            // 
            // _comboBoxStylePropertyControlWidth
            // 
            this._comboBoxStylePropertyControlWidth.AllowCustomValue = true;
            this._comboBoxStylePropertyControlWidth.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlWidth.CanBeNumeric = true;
            this._comboBoxStylePropertyControlWidth.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlWidth.Location = new System.Drawing.Point(11, 104);
            this._comboBoxStylePropertyControlWidth.Name = "_comboBoxStylePropertyControlWidth";
            this._comboBoxStylePropertyControlWidth.PropertyName = "&Width:";
            this._comboBoxStylePropertyControlWidth.PropertyValue = null;
            this._comboBoxStylePropertyControlWidth.Size = new System.Drawing.Size(260, 40);
            this._comboBoxStylePropertyControlWidth.StandartItems = null;
            this._comboBoxStylePropertyControlWidth.TabIndex = 2;
            // 
            // _comboBoxStylePropertyControlZIndex
            // 
            this._comboBoxStylePropertyControlZIndex.AllowCustomValue = true;
            this._comboBoxStylePropertyControlZIndex.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlZIndex.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlZIndex.Location = new System.Drawing.Point(11, 58);
            this._comboBoxStylePropertyControlZIndex.Name = "_comboBoxStylePropertyControlZIndex";
            this._comboBoxStylePropertyControlZIndex.PropertyName = "&Z index:";
            this._comboBoxStylePropertyControlZIndex.PropertyValue = null;
            this._comboBoxStylePropertyControlZIndex.Size = new System.Drawing.Size(136, 40);
            this._comboBoxStylePropertyControlZIndex.StandartItems = null;
            this._comboBoxStylePropertyControlZIndex.TabIndex = 1;
            // 
            // _comboBoxStylePropertyControlPosition
            // 
            this._comboBoxStylePropertyControlPosition.AllowCustomValue = false;
            this._comboBoxStylePropertyControlPosition.AllowNegativeNumbers = false;
            this._comboBoxStylePropertyControlPosition.DisplayPropertyName = true;
            this._comboBoxStylePropertyControlPosition.Location = new System.Drawing.Point(11, 12);
            this._comboBoxStylePropertyControlPosition.Name = "_comboBoxStylePropertyControlPosition";
            this._comboBoxStylePropertyControlPosition.PropertyName = "&Position:";
            this._comboBoxStylePropertyControlPosition.PropertyValue = null;
            this._comboBoxStylePropertyControlPosition.Size = new System.Drawing.Size(136, 40);
            this._comboBoxStylePropertyControlPosition.StandartItems = null;
            this._comboBoxStylePropertyControlPosition.TabIndex = 0;
            // 
            // _ruleStyleListPreviewControl
            // 
            this._ruleStyleListPreviewControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ruleStyleListPreviewControl.Location = new System.Drawing.Point(12, 303);
            this._ruleStyleListPreviewControl.Name = "_ruleStyleListPreviewControl";
            this._ruleStyleListPreviewControl.Padding = new System.Windows.Forms.Padding(1);
            this._ruleStyleListPreviewControl.PreviewTextQuantity = 6;
            this._ruleStyleListPreviewControl.PreviewType = CSSEditor.PreviewType.List;
            this._ruleStyleListPreviewControl.Size = new System.Drawing.Size(567, 157);
            this._ruleStyleListPreviewControl.StyleRule = null;
            this._ruleStyleListPreviewControl.TabIndex = 6;
            this._ruleStyleListPreviewControl.TabStop = false;
            // 
            // _lblWarningReadOnlyText
            // 
            this._lblWarningReadOnlyText.AutoSize = true;
            this._lblWarningReadOnlyText.Location = new System.Drawing.Point(36, 474);
            this._lblWarningReadOnlyText.Name = "_lblWarningReadOnlyText";
            this._lblWarningReadOnlyText.Size = new System.Drawing.Size(319, 13);
            this._lblWarningReadOnlyText.TabIndex = 9;
            this._lblWarningReadOnlyText.Text = "This style belongs to a read-only style sheet. It cannot be modified.";
            this._lblWarningReadOnlyText.Visible = false;
            // 
            // _lblWarningReadOnlyIcon
            // 
            this._lblWarningReadOnlyIcon.Image = global::DocToHelpUI.Properties.Resources.warning_16x16;
            this._lblWarningReadOnlyIcon.Location = new System.Drawing.Point(9, 473);
            this._lblWarningReadOnlyIcon.Name = "_lblWarningReadOnlyIcon";
            this._lblWarningReadOnlyIcon.Size = new System.Drawing.Size(16, 16);
            this._lblWarningReadOnlyIcon.TabIndex = 10;
            this._lblWarningReadOnlyIcon.Visible = false;
            // 
            // RuleStyleEditor
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(591, 505);
            this.Controls.Add(this._lblWarningReadOnlyIcon);
            this.Controls.Add(this._lblWarningReadOnlyText);
            this.Controls.Add(this._ruleStyleListPreviewControl);
            this.Controls.Add(this._ruleStyleParagraphPreviewControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this._dragTabControl);
            this.Controls.Add(label11);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(599, 505);
            this.Name = "RuleStyleEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Style Formatting";
            base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._dragTabControl)).EndInit();
            this._dragTabControl.ResumeLayout(false);
            this._tabGeneral.ResumeLayout(false);
            this._tabGeneral.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlListStyleType)).EndInit();
            this._tabFont.ResumeLayout(false);
            this._tabFont.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxStylePropertyControlNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._stateBoxStylePropertyEditorTextDecoration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxStylePropertyControlOverline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxStylePropertyControlStrikeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxStylePropertyControlUnderline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlTextTransform)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlFontFamily)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxStylePropertyControlFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlLetterSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._colorPickerStylePropertyControlTextColor)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxStylePropertyControlBold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxStylePropertyControlInvisible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxStylePropertyControlItalic)).EndInit();
            this._tabBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._colorPickerStylePropertyControlBackgroundColor)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._textBoxStylePropertyControlBackgroundURL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBackgroundRepeat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBackgroundPositionY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBackgroundPositionX)).EndInit();
            this._tabBorder.ResumeLayout(false);
            this._tabBorder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxStylePropertyControlBorderCollapse)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._colorPickerStylePropertyControlBorderLeftColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._colorPickerStylePropertyControlBorderTopColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._colorPickerStylePropertyControlBorderRightColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._colorPickerStylePropertyControlBorderBottomColor)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBorderLeftWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBorderBottomWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBorderTopWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBorderRightWidth)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBorderStyleLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBorderStyleTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBorderStyleRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBorderStyleBottom)).EndInit();
            this._tabBox.ResumeLayout(false);
            this._tabBox.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxStylePropertyControlLeftMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxStylePropertyControlTopMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxStylePropertyControlBottomMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxStylePropertyControlRightMargin)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxStylePropertyControlLeftPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxStylePropertyControlBottomPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxStylePropertyControlRightPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxStylePropertyControlTopPadding)).EndInit();
            this._tabParagraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlLineHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlWordSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlTextAlign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxStylePropertyControlTextIndent)).EndInit();
            this._tabPosition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlZIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboBoxStylePropertyControlPosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
