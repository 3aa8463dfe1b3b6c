/*
 * Turns the formatting gathered in ad hoc editing into a named class style. The constructor
 * preselects the rule's own sheet, or else the provider's default, and maps the rule's type onto
 * the two-item list, where any type other than Character shows as Paragraph. OK runs the name and
 * sheet checks and, if all pass, builds the new rule from the given rule's declaration and closes.
 * Any failure keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CSSEditor.CSSModel;
using DocToHelpUI.Properties;

namespace CSSEditor
{
	/// <summary>
	/// Names the new style that formatting made in the style editor (RuleStyleEditor in its ad hoc
	/// mode) constitutes: its name, type and the style sheet it goes to. On OK, StyleRule is the new
	/// rule, with the formatting's properties, for that style sheet (not added to it yet).
	/// </summary>
	internal class FormattingWizardForm : Form
	{
		private Label _lblMessage;
		private Label _lblStyleName;
		private TextBox _textBoxStyleName;
		private Label _lblStyleType;
		private ComboBox _comboBoxStyleType;
		private GroupBox _groupBoxStyleSheet;
		private StyleSheetChooseControl _styleSheetChooseControl;
		private Button _btnOK;
		private Button _btnCancel;

		private readonly IStyleSheetsProvider _styleSheetsProvider;
		private StyleRule _styleRule;

		public FormattingWizardForm(StyleRule styleRule, IStyleSheetsProvider styleSheetsProvider)
		{
			if (styleRule == null)
				throw new ArgumentNullException("styleRule");
			if (styleSheetsProvider == null)
				throw new ArgumentNullException("styleSheetsProvider");

			InitializeComponent();
			this.Font = C1.Util.UIUtils.GetDefaultFont();

			_styleRule = styleRule;
			_styleSheetsProvider = styleSheetsProvider;
			_styleSheetChooseControl.StyleSheetsProvider = styleSheetsProvider;
			_styleSheetChooseControl.SelectedStyleSheet = styleRule.ParentStyleSheet as StyleSheet ?? styleSheetsProvider.DefaultStyleSheet;
			_comboBoxStyleType.SelectedIndex = styleRule.StyleType == StyleType.Character ? 1 : 0;
		}

		/// <summary>
		/// The style rule: the one given, else (after OK) the new one.
		/// </summary>
		public StyleRule StyleRule
		{
			get { return _styleRule; }
		}

		private StyleType SelectedStyleType
		{
			get { return _comboBoxStyleType.SelectedIndex == 1 ? StyleType.Character : StyleType.Paragraph; }
		}

		private void _btnOK_Click(object sender, EventArgs e)
		{
			string styleName = _textBoxStyleName.Text.Trim();
			string error = null;

			// The checks run in this order and only the first failure is reported, e.g. an empty
			// name is reported before a missing style sheet.
			if (styleName.Length == 0)
				error = Constants.StyleNameCanNotBeEmptyMessage;
			else if (StyleRule.IsStyleNameInvalid(styleName))
				error = Constants.StyleInvalidNameMessage;
			else if (StyleRule.IsStyleNameIsReserved(styleName))
				error = Constants.StyleHasReservedNameMessage;
			else if (_styleSheetChooseControl.SelectedStyleSheet == null)
				error = Constants.StyleSheetNotSelectedMessage;
			else if (!_styleSheetsProvider.CheckStyleName(styleName))
				error = Constants.StyleAlreadyExistsMessage;

			if (error != null)
			{
				MessageBox.Show(error, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				_textBoxStyleName.Focus();
				// Returning without setting DialogResult keeps the dialog open, since the OK
				// button itself carries no DialogResult.
				return;
			}

			// The class selector is made by prefixing a period, so the name note becomes .note.
			// The new rule is given the old rule's declaration and the chosen sheet and type.
			_styleRule = CssStyleFactory.CreateStyleRule("." + styleName, _styleRule.Style,
				_styleSheetChooseControl.SelectedStyleSheet, SelectedStyleType);
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this._lblMessage = new Label();
			this._lblStyleName = new Label();
			this._textBoxStyleName = new TextBox();
			this._lblStyleType = new Label();
			this._comboBoxStyleType = new ComboBox();
			this._groupBoxStyleSheet = new GroupBox();
			this._styleSheetChooseControl = new StyleSheetChooseControl();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this._groupBoxStyleSheet.SuspendLayout();
			this.SuspendLayout();
			// 
			// _lblMessage
			// 
			this._lblMessage.Location = new Point(12, 9);
			this._lblMessage.Name = "_lblMessage";
			this._lblMessage.Size = new Size(400, 70);
			this._lblMessage.TabIndex = 0;
			this._lblMessage.Text = Constants.ApplicationOfStyleFormattingMessage;
			// 
			// _lblStyleName
			// 
			this._lblStyleName.AutoSize = true;
			this._lblStyleName.Location = new Point(12, 88);
			this._lblStyleName.Name = "_lblStyleName";
			this._lblStyleName.TabIndex = 1;
			this._lblStyleName.Text = "Style &name:";
			// 
			// _textBoxStyleName
			// 
			this._textBoxStyleName.Location = new Point(100, 85);
			this._textBoxStyleName.Name = "_textBoxStyleName";
			this._textBoxStyleName.Size = new Size(312, 20);
			this._textBoxStyleName.TabIndex = 2;
			// 
			// _lblStyleType
			// 
			this._lblStyleType.AutoSize = true;
			this._lblStyleType.Location = new Point(12, 115);
			this._lblStyleType.Name = "_lblStyleType";
			this._lblStyleType.TabIndex = 3;
			this._lblStyleType.Text = "Style &type:";
			// 
			// _comboBoxStyleType
			// 
			this._comboBoxStyleType.DropDownStyle = ComboBoxStyle.DropDownList;
			this._comboBoxStyleType.Items.AddRange(new object[] { "Paragraph", "Character" });
			this._comboBoxStyleType.Location = new Point(100, 112);
			this._comboBoxStyleType.Name = "_comboBoxStyleType";
			this._comboBoxStyleType.Size = new Size(150, 21);
			this._comboBoxStyleType.TabIndex = 4;
			// 
			// _groupBoxStyleSheet
			// 
			this._groupBoxStyleSheet.Controls.Add(this._styleSheetChooseControl);
			this._groupBoxStyleSheet.Location = new Point(12, 142);
			this._groupBoxStyleSheet.Name = "_groupBoxStyleSheet";
			this._groupBoxStyleSheet.Size = new Size(400, 70);
			this._groupBoxStyleSheet.TabIndex = 5;
			this._groupBoxStyleSheet.TabStop = false;
			this._groupBoxStyleSheet.Text = "Style sheet";
			// 
			// _styleSheetChooseControl
			// 
			this._styleSheetChooseControl.AllowAddStyleSheet = true;
			this._styleSheetChooseControl.AllowBrowse = false;
			this._styleSheetChooseControl.AllowChangeStyleSheet = true;
			this._styleSheetChooseControl.Dock = DockStyle.Fill;
			this._styleSheetChooseControl.Name = "_styleSheetChooseControl";
			this._styleSheetChooseControl.ShowNoStyleSheet = false;
			this._styleSheetChooseControl.StyleSheetType = StyleSheetTypes.Source;
			this._styleSheetChooseControl.TabIndex = 0;
			// 
			// _btnOK
			// 
			this._btnOK.Location = new Point(256, 224);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.TabIndex = 6;
			this._btnOK.Text = "OK";
			this._btnOK.Click += new EventHandler(this._btnOK_Click);
			// 
			// _btnCancel
			// 
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(337, 224);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.TabIndex = 7;
			this._btnCancel.Text = "Cancel";
			// 
			// FormattingWizardForm
			// 
			this.AcceptButton = this._btnOK;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(424, 259);
			this.Controls.Add(this._lblMessage);
			this.Controls.Add(this._lblStyleName);
			this.Controls.Add(this._textBoxStyleName);
			this.Controls.Add(this._lblStyleType);
			this.Controls.Add(this._comboBoxStyleType);
			this.Controls.Add(this._groupBoxStyleSheet);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormattingWizardForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "New Style";
			this._groupBoxStyleSheet.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
