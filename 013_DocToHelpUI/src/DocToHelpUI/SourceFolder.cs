/*
 * Lets the user edit one source folder of a project in a text box with a browse button, and reads
 * and writes DocumentSourceFolder, XmlSourceFolder or MediaSourceFolder depending on Type. Every
 * instance adds itself to a static list when it is constructed and leaves it in Dispose, so
 * validation can compare each control's folders with all the others. LoadData copies the stored
 * folder into the text box and into its Tag, which later serves as the old value for
 * RemoveOldSourceDirectoriesFromTargets. SaveData writes the trimmed text back. Validation runs
 * after loading, after browsing and when the text box is validated, and it relies on the control
 * sitting in a D2HProjectForm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Util;
using DocToHelpUI.Properties;
using System.Collections.Generic;

namespace DocToHelpUI
{
	/// <summary>
	/// Edits a project source folder with a browse button.
	/// </summary>
	public class SourceFolder : System.Windows.Forms.UserControl
	{
		#region Construction / Destruction
		public SourceFolder()
		{
			_docType = DocumentType.Html;
			_project = null;

			_ellipsisTextFormat = new StringFormat();
			_ellipsisTextFormat.Alignment = StringAlignment.Center;
			_ellipsisTextFormat.LineAlignment = StringAlignment.Center;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// ValidateFolders and DoVaidation iterate over this list; Dispose removes the entry
			// again.
			_sourceFolders.Add(this);
		}

        /// <summary>
        /// Shared by every SourceFolder alive in the process, across all forms.
        /// </summary>
        static List<SourceFolder> _sourceFolders  = new List<SourceFolder>();

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Button[] buttons = new Button[] { _browse };
			UIUtils.AdjustBrowseButtons(buttons, new Control[] { _editor });

		}


		#endregion

		#region Public Methods
		/// <summary>
		/// Gets or sets the type of documents that this control is configured to browse.
		/// </summary>
		public DocumentType Type
		{
			get { return _docType; }
			set { _docType = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="D2HProject"/> that we are editing.
		/// </summary>
		public D2HProject Project
		{
			get { return _project; }
			set { _project = value; }
		}

		/// <summary>
		/// Populates the fields with data
		/// </summary>
		public void LoadData()
		{
			// Html, Unknown and Rtf share one folder, and a type that matches none of the branches
			// leaves the text box untouched. Project must be set before this is called.
			if (_docType == DocumentType.Html ||
				_docType == DocumentType.Unknown ||
				_docType == DocumentType.Rtf)
			{
				// Tag keeps the loaded value so that a later edit can be told apart from the
				// original.
				_editor.Tag = _editor.Text = _project.Properties.DocumentSourceFolder;
			}
			else
			{
				if (_docType == DocumentType.Pluggable)
					_editor.Tag = _editor.Text = _project.Properties.XmlSourceFolder;
				else
					if (_docType == DocumentType.Media)
						_editor.Tag = _editor.Text = _project.Properties.MediaSourceFolder;
			}
			ValidateFolders();
		}

		/// <summary>
		/// Populate the underlying data structures, and do validations
		/// </summary>
		/// <returns>Returns success or failure</returns>
		public bool SaveData()
		{
			// Always reports success; the checks happen in the validation paths instead.
			Save();
			return true;
		}
        /// <summary>
        /// Remove old source directories from targets
        /// </summary>
        public bool RemoveOldSourceDirectoriesFromTargets(Dictionary<string, string> list)
        {
            // Tag is set only by LoadData, so LoadData must run first. Paths that differ only in
            // case or in surrounding spaces count as unchanged, and the method then returns false
            // without asking the validator.
            string newText = _editor.Text.Trim();
            string oldText = ((string)_editor.Tag).Trim();
            if (string.Compare(newText, oldText, true) == 0)
                return false;

            return ((D2HProjectForm)(this.ParentForm)).Validator.RemoveOldSourceDirectoriesFromTargets(oldText, list); ;
        }
		/// <summary>
		/// Sets the specified tooltip on the Textbox associated with this control.
		/// </summary>
		/// <param name="tip">Tooltip to set.</param>
		public void SetToolTip(ToolTip tip)
		{
			tip.SetToolTip(_editor, tip.GetToolTip(this));
		}

        public static bool ValidateFolders()
        {
            bool foldersOk = true;
            foreach (SourceFolder folder in _sourceFolders)
            {
                // Uses &= rather than && so that every control runs its validation and updates its
                // error icon, even after one control has failed.
                foldersOk &= folder.DoVaidation();
            }
            return foldersOk;
        }
		#endregion

		#region Private methods
		bool IsValidData(out string error)
		{
			var validator = ((D2HProjectForm)(this.ParentForm)).Validator;
			string text = _editor.Text;
			// Check may rewrite text, and the rewritten value is written back into the text box.
			var val = validator.Check(_docType, ref text, out error);

			// fix up text but don't generate events
			_editor.Text = text;

			return val;
		}
		void Save()
		{
			if (_docType == DocumentType.Html ||
				_docType == DocumentType.Unknown ||
				_docType == DocumentType.Rtf)
			{
				_project.Properties.DocumentSourceFolder
					= _editor.Text.Trim();
			}
			else if (_docType == DocumentType.Pluggable)
			{
				_project.Properties.XmlSourceFolder
					= _editor.Text.Trim();
			}
            else if (_docType == DocumentType.Media)
            {
                _project.Properties.MediaSourceFolder
                    = _editor.Text.Trim();
            }
		}
		/// <summary>
		/// The dialog receives the text box itself, so re-validating all controls on OK is the only
		/// step left here.
		/// </summary>
		private void _browse_Click(object sender, System.EventArgs e)
		{
            using (SourceFolderEditor dlg = new SourceFolderEditor(_docType, _editor))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ValidateFolders();
                }
            }
		}
		// Draws the ellipsis button using the current font and foreground color
		private void _browse_Paint(object sender, PaintEventArgs e)
		{
			// Centering comes from _ellipsisTextFormat, which the constructor builds.
			using (SolidBrush brush = new SolidBrush(_browse.ForeColor))
			{
				e.Graphics.DrawString(Resources.sBrowseEllipsis, _browse.Font,
					brush, (RectangleF)_browse.ClientRectangle,
					_ellipsisTextFormat);
			}
		}

        /// <summary>
        /// Returns true when any path in the first list also occurs in the second, matched as exact
        /// strings.
        /// </summary>
        private bool CompareFolders(List<string> folders1, List<string> folders2)
        {
            foreach (string s in folders1)
            {
                if (folders2.Contains(s))
                    return true;
            }
            return false;
        }
        private bool DoVaidation()
        {
            var validator = new FolderValidator(Project);
            List<string> fullPathList = validator.GetFullPathFolderList(_editor.Text, true);
            // Each other control's text is expanded to full paths. A single shared path marks this
            // control with the duplicate error and stops before the validator check runs.
            foreach (SourceFolder sourceFolder in _sourceFolders)
            {
                if (sourceFolder != this)
                {
                    List<string> validatedFolders = validator.GetFullPathFolderList(sourceFolder._editor.Text, true);

                    if (CompareFolders(fullPathList, validatedFolders))
                    {
                        _errorProvider.SetError(this, Resources.sDuplicateSourceFolders);
                        return false;
                    }
                }
            }

            string error;
            if (IsValidData(out error))
            {
                _errorProvider.SetError(this, string.Empty);
            }
            else
            {
                // Only a duplicate makes this method return false; a failed Check just shows its
                // message, with null turned into an empty string.
                if (error == null)
                    error = string.Empty;
                _errorProvider.SetError(this, error);
            }
            return true;
        }
		private void _editor_Validated(object sender, EventArgs e)
		{
            ValidateFolders();
		}
		#endregion

		#region Private variables
		private System.Windows.Forms.TextBox _editor;
		private System.Windows.Forms.Button _browse;
		private DocumentType _docType;
		private D2HProject _project;
		private StringFormat _ellipsisTextFormat;
		private C1.Util.ErrorProviderFixed _errorProvider;
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so ValidateFolders never visits a control
			// that has been disposed.
			_sourceFolders.Remove(this);
			base.Dispose(disposing);

		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._editor = new System.Windows.Forms.TextBox();
			this._browse = new System.Windows.Forms.Button();
			this._errorProvider = new C1.Util.ErrorProviderFixed(this.components);
			((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
			this.SuspendLayout();
			// _editor
			// 
			this._editor.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this._editor.Location = new System.Drawing.Point(0, 0);
			this._editor.Name = "_editor";
			this._editor.Size = new System.Drawing.Size(319, 20);
			this._editor.TabIndex = 0;
			this._editor.Validated += new System.EventHandler(this._editor_Validated);
			// 
			// _browse
			// 
			this._browse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._browse.Location = new System.Drawing.Point(319, 0);
			this._browse.Margin = new System.Windows.Forms.Padding(0);
			this._browse.Name = "_browse";
			this._browse.Size = new System.Drawing.Size(29, 23);
			this._browse.TabIndex = 1;
			this._browse.UseVisualStyleBackColor = true;
			this._browse.Paint += new System.Windows.Forms.PaintEventHandler(this._browse_Paint);
			this._browse.Click += new System.EventHandler(this._browse_Click);
			// 
			// _errorProvider
			// 
			this._errorProvider.ContainerControl = this;
			// 
			// SourceFolder
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this._editor);
			this.Controls.Add(this._browse);
			this._errorProvider.SetIconAlignment(this, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			this._errorProvider.SetIconPadding(this, 2);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "SourceFolder";
			this.Size = new System.Drawing.Size(348, 23);
			((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

	}
}
