/*
 * Dialog that collects a display name and a program file path, and lets the user pick the program
 * through the manager passed to the constructor. OK closes the dialog only after Verify accepts
 * both trimmed fields. Verify checks that each field is non-empty and, when a manager is present,
 * that it does not clash with an existing entry. The ProgramName and ProgramFile setters record
 * the starting values, so an entry being edited is not reported as a duplicate of itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;


namespace C1.D2H.Gui.Dialogs
{
	using DocToHelp = global::DocToHelp; // the engine interop, not the namespace C1.DocToHelp
	public class frmChooseProgram : System.Windows.Forms.Form 
	{
		/// <summary>
		/// May be null: Verify then shows the identifier/URI messages and skips both duplicate
		/// checks, and Browse does nothing.
		/// </summary>
		private DocToHelp.HtmlEditorsManager _programManager;
		public frmChooseProgram( DocToHelp.HtmlEditorsManager manager )
		{
			_programManager = manager;
			InitializeComponent();
			// Set after InitializeComponent so that the controls it creates already exist when the
			// font and localized texts are applied.
			this.Font = C1.Util.UIUtils.GetDefaultFont();
			C1.Util.Localization.C1Localizer.LocalizeInheritedForm(this, this.components);
		}

		protected internal static readonly string NameCannotBeEmpty
			= C1.Util.Localization.C1Localizer.GetString("Name cannot be empty.");
		protected internal static readonly string ProgramCannotBeEmpty
			= C1.Util.Localization.C1Localizer.GetString("Program file name cannot be empty.");
		protected internal static readonly string EditorWithNameAlreadyExist
			= C1.Util.Localization.C1Localizer.GetString("HTML Editor '{0}' already exists in the list.");
		protected internal static readonly string EditorWithProgramAlreadyExist
			= C1.Util.Localization.C1Localizer.GetString("HTML Editor program '{0}' already exists in the list.");
		protected internal static readonly string Uri
			= C1.Util.Localization.C1Localizer.GetString("&URI:");
		protected internal static readonly string Id
			= C1.Util.Localization.C1Localizer.GetString("&Identifier:");
		protected internal static readonly string PublicId
			= C1.Util.Localization.C1Localizer.GetString("&Public Identifier:");
		protected internal static readonly string SystemId
			= C1.Util.Localization.C1Localizer.GetString("&System Identifier:");
		protected internal static readonly string ModifyEntry
			= C1.Util.Localization.C1Localizer.GetString("Modify Catalog Entry");
		protected internal static readonly string IdCannotBeEmpty
			= C1.Util.Localization.C1Localizer.GetString("Identifier cannot be empty.");
		protected internal static readonly string UriCannotBeEmpty
			= C1.Util.Localization.C1Localizer.GetString("URI cannot be empty.");
		protected internal static readonly string IdExist
			= C1.Util.Localization.C1Localizer.GetString("Identifier '{0}' already exists in the list.");
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TextBox tbProgramFile;
		private System.Windows.Forms.Label lblErrStateFile;
		private System.Windows.Forms.Label lblErrorFile;
		private System.Windows.Forms.Panel panelId;
		private System.Windows.Forms.RadioButton rbSystem;
		private System.Windows.Forms.RadioButton rbPublic;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Written only by the property setters. While they stay empty, any non-empty typed value
		/// differs from them, so the duplicate lookup always runs for a new entry.
		/// </summary>
		private string _strNameOriginal = string.Empty;
		private string _strCommandOriginal = string.Empty;
		public string ProgramName
		{
			get
			{
				// Trimmed like the value Verify checks, so callers read exactly what was
				// validated.
				return tbName.Text.Trim();
			}
			set
			{
				tbName.Text = value;
				_strNameOriginal = value;
			}
		}
		public string ProgramFile
		{
			get
			{
				return tbProgramFile.Text.Trim();
			}
			set
			{
				tbProgramFile.Text = value;
				_strCommandOriginal = value;
			}
		}

		/// <summary>
		/// Checks run in a fixed order: empty name, duplicate name, empty program file, duplicate
		/// program file. The first failure shows a message, focuses the offending box and returns
		/// false. The comparison with the original ignores case, so if the original was "Notepad"
		/// and the user typed "notepad", Compare returns 0 and the manager is not asked. The name
		/// lookup passes true to Exists and the file lookup passes false.
		/// </summary>
		private bool Verify()
		{
			string strName = tbName.Text.Trim();
			if (strName.Length == 0)
			{
				string strMsg = (_programManager != null ) ? NameCannotBeEmpty : IdCannotBeEmpty;
				MessageBox.Show(this, strMsg, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				tbName.Focus();
				return false;
			}
			else if (( _programManager != null ) && 
				     ( string.Compare( _strNameOriginal, strName, true ) != 0 ) && 
				     ( _programManager.Exists( strName, true ) == true ) )
			{
				MessageBox.Show( this, string.Format(EditorWithNameAlreadyExist, strName), 
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				tbName.Focus();
				return false;
			}

			string strProgramFile = tbProgramFile.Text.Trim();
			if (strProgramFile.Length == 0)
			{
				string strMsg = ( _programManager != null ) ? ProgramCannotBeEmpty : UriCannotBeEmpty;
				MessageBox.Show(this, strMsg, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				tbProgramFile.Focus();
				return false;
			}
			else if ( ( _programManager != null ) && 
				      ( string.Compare( _strCommandOriginal, strProgramFile, true ) != 0 ) && 
				      ( _programManager.Exists( strProgramFile, false ) == true ) )
			{
				MessageBox.Show( this, string.Format(EditorWithProgramAlreadyExist, strProgramFile), 
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				tbProgramFile.Focus();
				return false;
			}

			return true;
		}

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

		#region Event handling methods

		/// <summary>
		/// Closes the dialog with Cancel when the Escape key is pressed.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData) 
		{
			// Sets Cancel and then still hands the key to the base class, so normal dialog key
			// handling continues.
			if( ( keyData == Keys.Escape  ) )
			{
				DialogResult = DialogResult.Cancel;
			}
			return base.ProcessDialogKey (keyData);
		}

		#endregion //Event handling methods

		#region Web Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseProgram));
			this.label1 = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.tbProgramFile = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblErrStateFile = new System.Windows.Forms.Label();
			this.lblErrorFile = new System.Windows.Forms.Label();
			this.panelId = new System.Windows.Forms.Panel();
			this.rbSystem = new System.Windows.Forms.RadioButton();
			this.rbPublic = new System.Windows.Forms.RadioButton();
			this.panelId.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(10, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Name:";
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(24, 40);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(416, 20);
			this.tbName.TabIndex = 2;
			// 
			// tbProgramFile
			// 
			this.tbProgramFile.Location = new System.Drawing.Point(24, 104);
			this.tbProgramFile.Name = "tbProgramFile";
			this.tbProgramFile.Size = new System.Drawing.Size(416, 20);
			this.tbProgramFile.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(10, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "&Program file:";
			// 
			// btnBrowse
			// 
			this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBrowse.Location = new System.Drawing.Point(365, 136);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 7;
			this.btnBrowse.Text = "&Browse..";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(4, 168);
			this.label3.Name = "label3";
			this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.label3.Size = new System.Drawing.Size(440, 1);
			this.label3.TabIndex = 8;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(365, 178);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(280, 178);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 9;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblErrStateFile
			// 
			this.lblErrStateFile.Image = ((System.Drawing.Image)(resources.GetObject("lblErrStateFile.Image")));
			this.lblErrStateFile.Location = new System.Drawing.Point(9, 138);
			this.lblErrStateFile.Name = "lblErrStateFile";
			this.lblErrStateFile.Size = new System.Drawing.Size(20, 20);
			this.lblErrStateFile.TabIndex = 5;
			this.lblErrStateFile.Visible = false;
			// 
			// lblErrorFile
			// 
			this.lblErrorFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblErrorFile.Location = new System.Drawing.Point(32, 141);
			this.lblErrorFile.Name = "lblErrorFile";
			this.lblErrorFile.Size = new System.Drawing.Size(324, 16);
			this.lblErrorFile.TabIndex = 6;
			this.lblErrorFile.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// panelId
			// 
			this.panelId.Controls.Add(this.rbSystem);
			this.panelId.Controls.Add(this.rbPublic);
			this.panelId.Location = new System.Drawing.Point(136, 8);
			this.panelId.Name = "panelId";
			this.panelId.Size = new System.Drawing.Size(164, 28);
			this.panelId.TabIndex = 1;
			this.panelId.TabStop = true;
			this.panelId.Visible = false;
			// 
			// rbSystem
			// 
			this.rbSystem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbSystem.Location = new System.Drawing.Point(88, 4);
			this.rbSystem.Name = "rbSystem";
			this.rbSystem.Size = new System.Drawing.Size(68, 24);
			this.rbSystem.TabIndex = 1;
			this.rbSystem.Text = "&System";
			// 
			// rbPublic
			// 
			this.rbPublic.Checked = true;
			this.rbPublic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbPublic.Location = new System.Drawing.Point(7, 4);
			this.rbPublic.Name = "rbPublic";
			this.rbPublic.Size = new System.Drawing.Size(68, 24);
			this.rbPublic.TabIndex = 0;
			this.rbPublic.TabStop = true;
			this.rbPublic.Text = "&Public";
			// 
			// frmChooseProgram
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(448, 207);
			this.Controls.Add(this.panelId);
			this.Controls.Add(this.lblErrStateFile);
			this.Controls.Add(this.lblErrorFile);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.tbProgramFile);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChooseProgram";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Choose Program";
			this.panelId.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			string strHelpName = string.Empty;
			string strHelpCommand = string.Empty;
			string strProgramFile = tbProgramFile.Text.Trim();
			// When the text names an existing file, the picker starts in that file's folder;
			// otherwise the trimmed text is passed unchanged, even if empty.
			string strInitDir = strProgramFile;
			if ( File.Exists( strInitDir ) )
			{
				strInitDir = Path.GetDirectoryName( strInitDir );
			}

			// Both boxes are overwritten only when ChooseProgram returns true. Setting Text
			// directly leaves the recorded originals untouched, so Verify still runs the duplicate
			// checks against the values first assigned.
			if( ( _programManager != null ) && 
				  _programManager.ChooseProgram( strInitDir, out strHelpName, out strHelpCommand ) )
			{
				tbName.Text = strHelpName;
				tbProgramFile.Text = strHelpCommand;
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if( Verify() )
			{
				// btnOk has no DialogResult of its own, so a failed Verify leaves the modal dialog
				// open for correction.
				DialogResult =  DialogResult.OK;
			}
		}
	}
}
