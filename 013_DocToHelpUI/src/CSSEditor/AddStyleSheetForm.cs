/*
 * A modal dialog that lets the user either create a new .css style sheet, optionally derived from
 * a base style sheet, or add an existing one, and then registers it through an
 * IStyleSheetsProvider. The file-name box, the FullPath property and CurrentDirectory work
 * together: typed names are resolved against a working directory, the result is shown in a
 * read-only full-path box, and the DirectoryDoesNotExist flag drives the error icon and the OK
 * button. The static AddStyleSheet helpers create, show and dispose the form and return the added
 * sheet, or null when the dialog is not confirmed with OK. On OK the sheet is created or loaded,
 * its type and read-only flag are saved, it is handed to the provider, and the open project, if
 * any, is told about the new document.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Util;

using DocToHelpUI;
using DocToHelpUI.Properties;

using CSSEditor.CSSModel;

using Path = System.IO.Path;
using Const = DocToHelpUI.Const;

namespace CSSEditor
{
	internal class AddStyleSheetForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private Button buttonOK;
        private Button buttonCancel;
        private RadioButton _radioButtonNewStyleSheet;
        private RadioButton _radioButtonExistingStyleSheet;
        private TextBox _textBoxStyleSheetFileName;
        private Label label1;
        private Button _buttonBrowseNew;
        private Label label2;
        private TextBox _textBoxFullPath;
        private GroupBox groupBox1;
        private StyleSheetChooseControl _styleSheetChooseControl;
        private CheckBox _cbReadOnly;
        /// <summary>
        /// Set by the two-argument constructor only when it names an existing directory; when null,
        /// Browse falls back to the project's CSS folder.
        /// </summary>
        private string _initialDirectory;		

		private IStyleSheetsProvider _styleSheetsProvider;
		/// <summary>
		/// New creates (or overwrites) the chosen file; Existing loads a file that must already
		/// exist.
		/// </summary>
		internal enum AddStyleSheetType
		{
			New,
			Existing
		}

		/// <summary>
		/// The dialog's result, filled in by buttonOK_Click with the object returned by the
		/// provider.
		/// </summary>
		private StyleSheet _addedStyleSheet;
		private AddStyleSheetType _addType;
		/// <summary>
		/// Directory against which a bare file name in the text box is resolved; when empty,
		/// CurrentDirectory falls back to the project's CSS folder.
		/// </summary>
		private string _currentDirectory;
		/// <summary>
		/// Re-entrancy guard: stops the FullPath setter and the TextChanged handler from rewriting
		/// the file-name box while it is already being updated.
		/// </summary>
		private bool _isTextBoxStyleSheetFileNameTextChanging;
		private bool _directoryDoesNotExist;

        // settings->expose
        private FormSettingsBase _settings;

		private C1.Util.ErrorProviderFixed _errorProvider = new ErrorProviderFixed();

		#region Constructors and disposer
		private AddStyleSheetForm()
		{
			InitializeComponent();

            this.Font = C1.Util.UIUtils.GetDefaultFont();
			// Overrides the designer value of true, so the base-sheet chooser cannot add sheets of
			// its own from this dialog.
			_styleSheetChooseControl.AllowAddStyleSheet = false;

            // settings->expose
            _settings = new DocToHelpUI.FormSettingsBase(this);
            // Keyed by the runtime type name, so each form class keeps its own saved settings.
            _settings.SettingsKey = this.GetType().ToString();
		}

        public AddStyleSheetForm(IStyleSheetsProvider styleSheetsProvider):
            this()
		{
			_styleSheetsProvider = styleSheetsProvider;
			_styleSheetChooseControl.StyleSheetsProvider = _styleSheetsProvider;
			// Setting AddType checks the New radio button, whose handler runs RefreshGUI and
			// reloads the chooser; this happens after the provider is assigned to the chooser.
			AddType = AddStyleSheetType.New;			 
		}

		public AddStyleSheetForm(IStyleSheetsProvider styleSheetProvider, string initialDirectory): 
			this(styleSheetProvider)			
		{
			_initialDirectory = !string.IsNullOrEmpty(initialDirectory) && Directory.Exists(initialDirectory)
				? initialDirectory
				: null;			
		}

        #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Static helpers

		public static StyleSheet AddStyleSheet(string initialDirectory, StyleSheetTypes styleSheetType)
		{
			IStyleSheetsProvider styleSheetsProvider = new StyleSheetsProvider(false, null);
			return AddStyleSheet(styleSheetsProvider, initialDirectory, null, styleSheetType);
		}

		public static StyleSheet AddStyleSheet(IStyleSheetsProvider styleSheetsProvider, StyleSheetTypes styleSheetType)
		{
			return AddStyleSheet(styleSheetsProvider, null, null, styleSheetType);
		}

		/// <summary>
		/// When baseStyleSheet is given, it is preselected and the Existing option and read-only
		/// box are disabled, so only a new sheet derived from it can be made.
		/// </summary>
		public static StyleSheet AddStyleSheet(IStyleSheetsProvider styleSheetsProvider, string initialDirectory,
			StyleSheet baseStyleSheet, StyleSheetTypes styleSheetType)
		{
			StyleSheet addedStyleSheet = null;
			using (AddStyleSheetForm form = new AddStyleSheetForm(styleSheetsProvider, initialDirectory))
			{
				// Passed through to the chooser before the dialog is shown, so its list matches
				// the requested type.
				form.StyleSheetType = styleSheetType;
				if (baseStyleSheet != null)
				{
					form._styleSheetChooseControl.SelectedStyleSheet = baseStyleSheet;
					form._radioButtonExistingStyleSheet.Enabled = false;
					form._cbReadOnly.Enabled = false;
				}
				if (form.ShowDialog() == DialogResult.OK)
				{
					addedStyleSheet = form.AddedStyleSheet;
				}
			}
			return addedStyleSheet;
		}

		#endregion
        
        #region Open- and close-related methods

        protected override void OnLoad(EventArgs e)
        {
            D2HMainForm.SetVisualStyle(this);

              // settings->expose
            _settings.Load();

            base.OnLoad(e);

            Button[] buttonsAlt = new Button[] { _buttonBrowseNew };
            C1.Util.UIUtils.AdjustBrowseButtons(buttonsAlt, new Control[] { _textBoxStyleSheetFileName });

        }

          protected override void OnClosed(System.EventArgs e)
        {
            // settings->expose
            _settings.Save();

            base.OnClosed(e);
        }


        #endregion
		private void _radioButtonNewStyleSheet_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_radioButtonNewStyleSheet.Checked)
			{
				_addType = AddStyleSheetType.New;
				RefreshGUI();
				// Clears any leftover directory error and re-enables OK after switching back to
				// New.
				DirectoryDoesNotExist = false;
			}
		}

		private void _radioButtonExistingStyleSheet_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_radioButtonExistingStyleSheet.Checked)
			{
				_addType = AddStyleSheetType.Existing;
				RefreshGUI();
			}
		}

		/// <summary>
		/// Both modes clear the file name. In Existing mode the name box is read-only, so a path
		/// can only come from Browse, and the base sheet is locked because it is read from the
		/// loaded file.
		/// </summary>
		private void RefreshGUI()
		{
			switch (_addType)
			{
				case AddStyleSheetType.New:
					_textBoxStyleSheetFileName.Clear();
					_textBoxStyleSheetFileName.ReadOnly = false;

					_styleSheetChooseControl.AllowChangeStyleSheet = true;
					_styleSheetChooseControl.ReloadStyleSheets();

					_cbReadOnly.Checked = false;

					break;
				case AddStyleSheetType.Existing:
					_textBoxStyleSheetFileName.Clear();
					_textBoxStyleSheetFileName.ReadOnly = true;

					_styleSheetChooseControl.AllowChangeStyleSheet = false;
					_styleSheetChooseControl.ReloadStyleSheets();

					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			RefreshErrorProvider();
		}

		#region Button click handlers

		private void _buttonBrowseNew_Click(object sender, System.EventArgs e)
		{
			string filter = "Style Sheets (*.css)|*.css";
			// The extension constant serves as the suggested file name in both dialogs.
			string fileName = Const.Extensions.StyleSheets;
			string directory = _initialDirectory ?? GetUserCssDirectoryName();
			switch (_addType)
			{
				case AddStyleSheetType.New:
					using (SaveFileDialog saveFileDialog = new SaveFileDialog())
					{
						saveFileDialog.Filter = filter;
						saveFileDialog.FileName = fileName;
						saveFileDialog.InitialDirectory = directory;
						// No overwrite prompt here, because buttonOK_Click asks before replacing
						// an existing file.
						saveFileDialog.OverwritePrompt = false;

						if (saveFileDialog.ShowDialog() == DialogResult.OK)
						{
							FullPath = Path.GetFullPath(saveFileDialog.FileName);
						}
					}
					break;
				case AddStyleSheetType.Existing:
					using (OpenFileDialog openFileDialog = new OpenFileDialog())
					{
						openFileDialog.Filter = filter;
						openFileDialog.Multiselect = false;
						openFileDialog.FileName = fileName;
						openFileDialog.InitialDirectory = directory;
						if (openFileDialog.ShowDialog() == DialogResult.OK)
						{
							FullPath = Path.GetFullPath(openFileDialog.FileName);
						}

						// Runs even when the dialog was cancelled, so it reflects whatever
						// FullPath already holds; a sheet that fails to load is ignored and leaves
						// the check box unchanged.
						if (File.Exists(FullPath))
						{
							try
							{
								var styleSheet = StyleSheetManager.Load(FullPath);
								_cbReadOnly.Checked = styleSheet.IsProtected;
							}
							catch { }
						}
					}
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}		

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
		    string styleSheetName;
            switch (_addType)
			{
				case AddStyleSheetType.New:
					styleSheetName = FullPath;
					try
					{
						if (File.Exists(styleSheetName))
						{
							if (MessageBox.Show(string.Format(DocToHelpUI.Properties.Resources.sReplaceFile,
								styleSheetName), Resources.sApplicationName, MessageBoxButtons.YesNo,
								MessageBoxIcon.Warning) == DialogResult.No)
							{
								return;
							}
						}
						// FileMode.Create creates the file or truncates it to zero length; any
						// failure, such as no write access, shows the error and keeps the dialog
						// open.
						var s = File.Open(styleSheetName, FileMode.Create);						
						s.Dispose();
					}
					catch (Exception)
					{
						MessageBox.Show(Constants.CannotSaveStyleSheetMessage, Resources.sApplicationName, MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						return;
					}
					break;
				case AddStyleSheetType.Existing:
                    styleSheetName = FullPath;
                    if (!File.Exists(styleSheetName))
					{
						MessageBox.Show(Constants.StyleSheetDoesNotExistMessage, Resources.sApplicationName, MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						return;
					}
					break;
				default:
				    throw new ArgumentOutOfRangeException();
			}
			try
			{
				if (_addType == AddStyleSheetType.New)
				{
					// Reuses the manager's instance when it already holds a sheet for this path,
					// instead of creating a second object for the same file.
					_addedStyleSheet = StyleSheetManager.ContainsStyleSheet(styleSheetName)
						? StyleSheetManager.GetStyleSheet(styleSheetName)
						: new StyleSheet(styleSheetName);
					_addedStyleSheet.SetParentStyleSheet(_styleSheetChooseControl.SelectedStyleSheet);
				}
				else
				{
					_addedStyleSheet = StyleSheetManager.Load(styleSheetName);
				}
				_addedStyleSheet.Type = StyleSheetType;
				// A new sheet is always saved; an existing one is saved only when the read-only
				// choice differs from what the file had.
				if (_addType == AddStyleSheetType.New || _addedStyleSheet.IsProtected != _cbReadOnly.Checked)
				{
					_addedStyleSheet.IsProtected = _cbReadOnly.Checked;
					StyleSheetManager.Save(_addedStyleSheet);
				}
				// The provider's returned object replaces the local one, so AddedStyleSheet is
				// what the provider registered.
				_addedStyleSheet = _styleSheetsProvider.AddStyleSheet(styleSheetName);
			}
			catch (UnknownPathFormatException)
			{
				MessageBox.Show(Constants.CannotSaveStyleSheetMessage, Resources.sApplicationName, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}
			catch (StyleSheetAlreadyExistsException)
			{
				MessageBox.Show(Constants.StyleSheetAlreadyExistsInDocumentMessage, Resources.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Project notification is skipped when no main form or project is open; the dialog
			// still closes with OK.
			var mainForm = D2HMainForm.FindMainForm();
			var proj = mainForm != null ? mainForm.Project : null;
			if (proj != null)
			{
				proj.RaiseDocumentsChanged();
				proj.Team.AddDocument(_addedStyleSheet.FileName, true);
				proj.SaveChanges(false);
			}

			// Setting DialogResult closes the modal dialog and makes ShowDialog return OK.
			DialogResult = DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
		#endregion
		/// <summary>
		/// Resolves the typed text against the project's CSS folder by temporarily switching the
		/// process current directory, then restoring it. For example, with that folder at C:\P\CSS,
		/// typing sub\a gives C:\P\CSS\sub\a; if C:\P\CSS\sub is missing, the FullPath setter flags
		/// the directory error. Text that GetFullPath rejects clears the path and sets the same
		/// flag.
		/// </summary>
		private void _textBoxStyleSheetFileName_TextChanged(object sender, System.EventArgs e)
		{
			if (_isTextBoxStyleSheetFileNameTextChanging)
			{
				return;
			}
			_isTextBoxStyleSheetFileNameTextChanging = true;
			try
			{
				try
				{
					string currentDirectory = Environment.CurrentDirectory;
					Environment.CurrentDirectory = GetUserCssDirectoryName();
					// ReSharper disable AssignNullToNotNullAttribute
					string fullPath = Path.GetFullPath(_textBoxStyleSheetFileName.Text);
					// ReSharper restore AssignNullToNotNullAttribute
					DirectoryDoesNotExist = false;
					FullPath = string.IsNullOrEmpty(_textBoxStyleSheetFileName.Text) ? string.Empty : fullPath;
					Environment.CurrentDirectory = currentDirectory;
				}
				catch (Exception)
				{
					FullPath = string.Empty;
					DirectoryDoesNotExist = true;
				}
			}
			finally
			{
				_isTextBoxStyleSheetFileNameTextChanging = false;
			}
		}

		#region Private functions

		/// <summary>
		/// The getter keeps only the file-name part of the text box, resolves it against
		/// CurrentDirectory, and appends Const.Extensions.StyleSheetAlt if the name does not
		/// already end with it; blank or invalid text yields an empty string.
		/// </summary>
		private string FullPath
		{
			get
			{
				try
				{
					string fileName = Path.GetFileName(_textBoxStyleSheetFileName.Text.Trim());
					if (string.IsNullOrEmpty(fileName))
					{
						return string.Empty;
					}

					string currentDirectory = Environment.CurrentDirectory;
					Environment.CurrentDirectory = CurrentDirectory;
					// ReSharper disable AssignNullToNotNullAttribute
					fileName = Path.GetFullPath(fileName);
					// ReSharper restore AssignNullToNotNullAttribute
					Environment.CurrentDirectory = currentDirectory;
					if (!fileName.EndsWith(Const.Extensions.StyleSheetAlt))
					{
						fileName += Const.Extensions.StyleSheetAlt;
					}
					return fileName;
				}
				catch (Exception)
				{
					return string.Empty;
				}
			}
			// The setter updates CurrentDirectory from the path's folder and returns early with
			// DirectoryDoesNotExist set when that folder is missing. It leaves the name box alone
			// while its TextChanged handler is running, so the user's typing is not overwritten.
			set
			{
				string fullPath = value;
				if (string.IsNullOrEmpty(fullPath))
				{
					if (!_isTextBoxStyleSheetFileNameTextChanging)
					{
						_textBoxStyleSheetFileName.Text = string.Empty;
					}
					_textBoxFullPath.Text = string.Empty;
				}
				else
				{
					try
					{
						CurrentDirectory = Path.GetDirectoryName(fullPath);
					}
					catch (DirectoryNotFoundException)
					{
						DirectoryDoesNotExist = true;
						return;
					}
					if (!_isTextBoxStyleSheetFileNameTextChanging)
					{
						_isTextBoxStyleSheetFileNameTextChanging = true;
						// ReSharper disable AssignNullToNotNullAttribute
						_textBoxStyleSheetFileName.Text = Path.GetFileName(fullPath);
						// ReSharper restore AssignNullToNotNullAttribute
						_isTextBoxStyleSheetFileNameTextChanging = false;
					}
					// ReSharper disable AssignNullToNotNullAttribute
					_textBoxFullPath.Text = FullPath;
					// ReSharper restore AssignNullToNotNullAttribute
					if (_addType == AddStyleSheetType.Existing)
					{								
						try
                        {
							var styleSheet = StyleSheetManager.Load(fullPath);
							_styleSheetChooseControl.SelectedStyleSheet = styleSheet.ParentStyleSheet as StyleSheet;
						}
						catch (Exception)
						{
							_styleSheetChooseControl.SelectedStyleSheet = null;
						}
					}
				}
				DirectoryDoesNotExist = false;
			}
		}

		/// <summary>
		/// The setter accepts only an existing directory and throws DirectoryNotFoundException
		/// otherwise; the FullPath setter catches this to raise the directory error.
		/// </summary>
		public string CurrentDirectory
		{
			get
			{
				if (string.IsNullOrEmpty(_currentDirectory))
				{
					return GetUserCssDirectoryName();
				}
				return _currentDirectory;
			}
			set
			{
				// ReSharper disable ConditionIsAlwaysTrueOrFalse
				if (Directory.Exists(value))
					_currentDirectory = value;
				else
					throw new DirectoryNotFoundException();
				// ReSharper restore ConditionIsAlwaysTrueOrFalse
			}
		}

		public AddStyleSheetType AddType
		{
			get { return _addType; }
			// _addType is stored before the radio button is checked, so the CheckedChanged handler
			// and RefreshGUI see the new mode.
			set
			{
				_addType = value;
				switch (_addType)
				{
					case AddStyleSheetType.New:
						_radioButtonNewStyleSheet.Checked = true;
						break;
					case AddStyleSheetType.Existing:
						_radioButtonExistingStyleSheet.Checked = true;
						break;
					default:
						throw new ArgumentOutOfRangeException("value");
				}
			}
		}

		public StyleSheet AddedStyleSheet
		{
			get { return _addedStyleSheet; }
		}

		/// <summary>
		/// While true, OK is disabled and the full-path box is cleared.
		/// </summary>
		private bool DirectoryDoesNotExist
		{
			get { return _directoryDoesNotExist; }
			set
			{
				_directoryDoesNotExist = value;				
				RefreshErrorProvider();
				buttonOK.Enabled = !value;
				if (value)
				{
					_textBoxFullPath.Text = string.Empty;
				}
			}
		}

		/// <summary>
		/// The error icon is shown only in New mode. The name box shrinks by the icon's width when
		/// the icon would overlap Browse and grows back once there is room. For example, with Left
		/// 70, Width 294 and a 16-pixel icon, 380 exceeds Browse's Left of 370, so the width
		/// becomes 278.
		/// </summary>
		private void RefreshErrorProvider()
		{
			bool directoryDoesNotExist = DirectoryDoesNotExist && _addType == AddStyleSheetType.New;
			_errorProvider.SetError(_textBoxStyleSheetFileName, directoryDoesNotExist
				? Constants.DirectoryDoesNotExist
				: string.Empty);			
			if (directoryDoesNotExist && _textBoxStyleSheetFileName.Left + _textBoxStyleSheetFileName.Width +
				_errorProvider.Icon.Width > _buttonBrowseNew.Left)
			{
				_textBoxStyleSheetFileName.Width -= _errorProvider.Icon.Width;				
				return;
			}

			if (!directoryDoesNotExist && _textBoxStyleSheetFileName.Left + _textBoxStyleSheetFileName.Width +
				_errorProvider.Icon.Width <= _buttonBrowseNew.Left)
			{
				_textBoxStyleSheetFileName.Width += _errorProvider.Icon.Width;				
			}
		}

		#region "Designer Stuff"

		#region Windows Form Designer generated code


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this._radioButtonNewStyleSheet = new System.Windows.Forms.RadioButton();
			this._radioButtonExistingStyleSheet = new System.Windows.Forms.RadioButton();
			this._buttonBrowseNew = new System.Windows.Forms.Button();
			this._textBoxStyleSheetFileName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this._textBoxFullPath = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._styleSheetChooseControl = new CSSEditor.StyleSheetChooseControl();
			this._cbReadOnly = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom)
															| System.Windows.Forms.AnchorStyles.Right);
			this.buttonOK.Location = new System.Drawing.Point(257, 247);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(91, 25);
			this.buttonOK.TabIndex = 8;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Right);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(354, 247);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(91, 25);
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// _radioButtonNewStyleSheet
			// 
			this._radioButtonNewStyleSheet.AutoSize = true;
			this._radioButtonNewStyleSheet.Location = new System.Drawing.Point(12, 12);
			this._radioButtonNewStyleSheet.Name = "_radioButtonNewStyleSheet";
			this._radioButtonNewStyleSheet.Size = new System.Drawing.Size(100, 17);
			this._radioButtonNewStyleSheet.TabIndex = 0;
			this._radioButtonNewStyleSheet.TabStop = true;
			this._radioButtonNewStyleSheet.Text = "&New style sheet";
			this._radioButtonNewStyleSheet.UseVisualStyleBackColor = true;
			this._radioButtonNewStyleSheet.CheckedChanged += new System.EventHandler(this._radioButtonNewStyleSheet_CheckedChanged);
			// 
			// _radioButtonExistingStyleSheet
			// 
			this._radioButtonExistingStyleSheet.AutoSize = true;
			this._radioButtonExistingStyleSheet.Location = new System.Drawing.Point(12, 35);
			this._radioButtonExistingStyleSheet.Name = "_radioButtonExistingStyleSheet";
			this._radioButtonExistingStyleSheet.Size = new System.Drawing.Size(114, 17);
			this._radioButtonExistingStyleSheet.TabIndex = 1;
			this._radioButtonExistingStyleSheet.TabStop = true;
			this._radioButtonExistingStyleSheet.Text = "&Existing style sheet";
			this._radioButtonExistingStyleSheet.UseVisualStyleBackColor = true;
			this._radioButtonExistingStyleSheet.CheckedChanged += new System.EventHandler(this._radioButtonExistingStyleSheet_CheckedChanged);
			// 
			// _buttonBrowseNew
			// 
			this._buttonBrowseNew.Anchor = System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Right;
			this._buttonBrowseNew.Location = new System.Drawing.Point(370, 71);
			this._buttonBrowseNew.Name = "_buttonBrowseNew";
			this._buttonBrowseNew.Size = new System.Drawing.Size(75, 23);
			this._buttonBrowseNew.TabIndex = 4;
			this._buttonBrowseNew.Text = "&Browse...";
			this._buttonBrowseNew.UseVisualStyleBackColor = true;
			this._buttonBrowseNew.Click += new System.EventHandler(this._buttonBrowseNew_Click);
			// 
			// _textBoxStyleSheetFileName
			// 
			this._textBoxStyleSheetFileName.Anchor = ((System.Windows.Forms.AnchorStyles.Top
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right);
			this._textBoxStyleSheetFileName.Location = new System.Drawing.Point(70, 67);
			this._textBoxStyleSheetFileName.Name = "_textBoxStyleSheetFileName";
			this._textBoxStyleSheetFileName.Size = new System.Drawing.Size(294, 20);
			this._textBoxStyleSheetFileName.TabIndex = 3;
			this._textBoxStyleSheetFileName.TextChanged += new System.EventHandler(this._textBoxStyleSheetFileName_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 70);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(55, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "File &name:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Full &path:";
			// 
			// _textBoxFullPath
			// 
			this._textBoxFullPath.Anchor = ((System.Windows.Forms.AnchorStyles.Top
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right);
			this._textBoxFullPath.Location = new System.Drawing.Point(70, 93);
			this._textBoxFullPath.Name = "_textBoxFullPath";
			this._textBoxFullPath.ReadOnly = true;
			this._textBoxFullPath.Size = new System.Drawing.Size(375, 20);
			this._textBoxFullPath.TabIndex = 6;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Top
													| System.Windows.Forms.AnchorStyles.Left)
													| System.Windows.Forms.AnchorStyles.Right);
			this.groupBox1.Controls.Add(this._styleSheetChooseControl);
			this.groupBox1.Location = new System.Drawing.Point(12, 142);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(433, 83);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Base style sheet";
			// 
			// _styleSheetChooseControl
			// 
			this._styleSheetChooseControl.AllowAddStyleSheet = true;
			this._styleSheetChooseControl.AllowBrowse = true;
			this._styleSheetChooseControl.AllowChangeStyleSheet = true;
			this._styleSheetChooseControl.Anchor = ((System.Windows.Forms.AnchorStyles.Top
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right);
			this._styleSheetChooseControl.Location = new System.Drawing.Point(14, 19);
			this._styleSheetChooseControl.Name = "_styleSheetChooseControl";
			this._styleSheetChooseControl.SelectedStyleSheet = null;
			this._styleSheetChooseControl.ShowNoStyleSheet = true;
			this._styleSheetChooseControl.Size = new System.Drawing.Size(413, 58);
			this._styleSheetChooseControl.StyleSheetsProvider = null;
			this._styleSheetChooseControl.StyleSheetType = CSSEditor.CSSModel.StyleSheetTypes.Source;
			this._styleSheetChooseControl.TabIndex = 0;
			// 
			// _cbReadOnly
			// 
			this._cbReadOnly.AutoSize = true;
			this._cbReadOnly.Location = new System.Drawing.Point(70, 119);
			this._cbReadOnly.Name = "_cbReadOnly";
			this._cbReadOnly.Size = new System.Drawing.Size(74, 17);
			this._cbReadOnly.TabIndex = 10;
			this._cbReadOnly.Text = "&Read-only";
			this._cbReadOnly.UseVisualStyleBackColor = true;
			// 
			// AddStyleSheetForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(457, 286);
			this.Controls.Add(this._cbReadOnly);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this._textBoxFullPath);
			this.Controls.Add(this.label2);
			this.Controls.Add(this._buttonBrowseNew);
			this.Controls.Add(this._radioButtonNewStyleSheet);
			this.Controls.Add(this._textBoxStyleSheetFileName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._radioButtonExistingStyleSheet);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(353, 320);
			this.Name = "AddStyleSheetForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Style Sheet";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Kept on the chooser rather than in a field; the same value is stamped onto the sheet in
        /// buttonOK_Click.
        /// </summary>
        public StyleSheetTypes StyleSheetType
        {
            get { return _styleSheetChooseControl.StyleSheetType; }
            set { _styleSheetChooseControl.StyleSheetType = value; }
        }

        /// <summary>
        /// Uses the main form's open project; returns its CSS subfolder when that folder exists,
        /// otherwise the project folder itself.
        /// </summary>
        private static string GetUserCssDirectoryName()
		{
			var proj = D2HMainForm.FindMainForm().Project;
			string dir = Path.Combine(proj.Folder, C1.D2HGlobals.Folders.CSSFiles);
			if (Directory.Exists(dir))
			{
				return dir;
			}
			return proj.Folder;
		}

		#endregion

		#endregion
    }
}
