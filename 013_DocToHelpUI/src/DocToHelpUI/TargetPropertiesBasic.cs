/*
 * Edits the basic settings of a help target: name, base name, self-branded flag, style sheet,
 * template, theme, attributes and output folder, all inside one collapsible group. LoadTargetData
 * copies the current Target into the editors and SaveTargetData writes them back; the theme, base
 * name and self-branded values are saved only when their editors are enabled. When the control
 * gets a parent, OnParentChanged reads the Show* flags, removes each disabled row and pulls the
 * rows below it up. Validating handlers check the name, base name and folder as the user leaves
 * each field. Each time a folder passes validation, the target's temp folder is queued, and
 * RemoveTrashFoldersContent later empties every queued folder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Drawing;

using DocToHelpUI.Properties;
using C1.Util;
using C1.Util.IO;
using C1.Win.C1DynamicHelp;

using IO = System.IO;

namespace DocToHelpUI
{
	public partial class TargetPropertiesBasic : TargetPropertiesBase
	{
		/// <summary>
		/// The centered format is used only by _btnFolderBrowse_Paint to draw the ellipsis in the
		/// middle of the browse button.
		/// </summary>
		public TargetPropertiesBasic()
		{
			_ellipsisTextFormat = new StringFormat();
			_ellipsisTextFormat.Alignment = StringAlignment.Center;
			_ellipsisTextFormat.LineAlignment = StringAlignment.Center;

			InitializeComponent();

            // The handler is attached after InitializeComponent, so the designer's initial Checked
            // = true does not toggle the editors or raise SelfBrandedChanged during construction.
            cbSelfBranded.CheckedChanged += cbSelfBranded_CheckedChanged;
		}

	   
		/// <summary>
		/// Raised after the self-branded box changes and the style sheet, template and theme
		/// editors have been enabled or disabled to match it.
		/// </summary>
		public event EventHandler SelfBrandedChanged;

		/// <summary>
		/// Maps to Enabled, not Visible; a disabled theme row is removed from the layout later, in
		/// OnParentChanged.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowTheme
		{
			get { return _cmbTheme.Enabled; }
			set { _cmbTheme.Enabled = value; }
		}

		[DefaultValue(true)]
		public bool ShowBaseName
		{
			get { return tbBaseName.Enabled; }
			set { tbBaseName.Enabled = value; }
		}

		 [DefaultValue(false)]
		public bool ShowSelfBranded
		{
			get { return cbSelfBranded.Enabled; }
			set { cbSelfBranded.Enabled = value; }
		}

		/// <summary>
		/// Read-only view of the check box, kept out of the designer and out of serialization.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SelfBranded
	    {
            get { return cbSelfBranded.Checked; }
	    }

		/// <summary>
		/// The attribute editor gets a renderer only when a main form is attached; with a null
		/// Target, the editors keep their current contents.
		/// </summary>
		public override void LoadTargetData()
		{
			if (MainForm != null)
				_cmbAttributes.ExpressionRenderer = MainForm.Renderer;

			D2HTarget t = Target;
			if (t != null)
			{
				_txtName.Text			= t.Name;
				_cmbCss.Project			= t.Project;
				_cmbTemplate.Project	= t.Project;
				_cmbCss.SelectedDocument	= t.StyleSheet;
				_cmbTemplate.SelectedDocument = t.Template;
				_cmbAttributes.Target = t;
				_txtFolder.Tag = _txtFolder.Text  = t.Folder;
				// Only enabled editors are loaded and saved. A hidden or disabled field leaves the
				// target's value untouched; the theme is also loaded when the self-branded box,
				// which enables it, is shown.
				if (_cmbTheme.Enabled || cbSelfBranded.Enabled)
					_cmbTheme.Target = t;
				if (tbBaseName.Enabled)
					tbBaseName.Text = t.BaseName;
			    if (cbSelfBranded.Enabled)
			        cbSelfBranded.Checked = t.SelfBranded;
			}
		}

		/// <summary>
		/// Always returns true; field rules are enforced by the Validating handlers, not here.
		/// </summary>
		public override bool SaveTargetData()
		{
		    D2HTarget t = Target;
			if (t != null)
			{
				t.Name				= _txtName.Text;
				t.StyleSheet		= _cmbCss.SelectedDocument;
				t.Template			= _cmbTemplate.SelectedDocument;
				// The attribute editor writes its own changes into the target it was given in
				// LoadTargetData.
				_cmbAttributes.ApplyChangesToTarget();
				t.Folder			= _txtFolder.Text;
				if (_cmbTheme.Enabled)
					t.Theme.Value		= _cmbTheme.Text;
				if (tbBaseName.Enabled)
					t.BaseName      = tbBaseName.Text;
			    if (cbSelfBranded.Enabled)
			        t.SelfBranded   = cbSelfBranded.Checked;
			}

			return true;
		}

		public override bool BasicGroupCollapsed
		{
			get { return _groupBox.Collapsed; }
			set { _groupBox.Collapsed = value; }
		}

		/// <summary>
		/// Hides the label and control, then moves every group child that sits below the control up
		/// by delta and shrinks this control and its parent by the same amount. For example, a
		/// 20-pixel control with a bottom margin of 3, followed by a control whose top margin is 3,
		/// gives a delta of 26. Parent must be non-null, which OnParentChanged checks before
		/// calling this.
		/// </summary>
		private void ShrinkGroup(Control label, Control control, Control nextControl)
		{
			if (label != null)
				label.Visible = false;
			control.Visible = false;

			int delta = control.Height + control.Margin.Bottom + nextControl.Margin.Top;
			foreach (Control c in _groupBox.Controls)
			{
				if (c.Top > control.Top)
					c.Top -= delta;
			}

			this.Height -= delta;
			this.Parent.Height -= delta;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			// Sets the height so the group ends just below the folder row, before any rows are
			// removed.
			ClientSize = new Size(ClientSize.Width, _txtFolder.Bottom + _txtFolder.Margin.Vertical + _groupBox.Padding.Bottom);

			if (Parent != null)
			{
				// Rows are removed only at run time, so the designer still shows the full layout.
				if (Site == null || Site.DesignMode == false)
				{
					if (!tbBaseName.Enabled)
						ShrinkGroup(lblBaseName, tbBaseName, cbSelfBranded);

				    if (!cbSelfBranded.Enabled)
				        ShrinkGroup(null, cbSelfBranded, _cmbCss);

					// The style sheet row is kept only in the enterprise edition.
					if (!D2HMainForm.IsEnterprise)
						ShrinkGroup(_lblCss, _cmbCss, _cmbTemplate);

					if (!_cmbTheme.Enabled)
						ShrinkGroup(_labelTheme, _cmbTheme, _cmbAttributes);
				}
			}

			base.OnParentChanged(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			C1.Util.UIUtils.AdjustBrowseButtons(new Button[] { _btnFolderBrowse }, new Control[] { _txtFolder });

			// The height is recomputed after the browse button has been adjusted next to the
			// folder box.
			ClientSize = new Size(ClientSize.Width, _txtFolder.Bottom + _txtFolder.Margin.Vertical + _groupBox.Padding.Bottom);

			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Finds the appearance group among the parent's property groups; returns null if the
		/// parent is not a TargetPropertiesBase or holds no appearance group.
		/// </summary>
		private TargetPropertiesAppearance GetAppearanceGroup()
		{
			TargetPropertiesBase parentGroup = Parent as TargetPropertiesBase;
			if (parentGroup == null)
				return null;

			foreach (TargetPropertiesBase group in parentGroup.GetPropertiesGroups())
			{
				if (group is TargetPropertiesAppearance)
					return (TargetPropertiesAppearance)group;
			}

			return null;
		}

		/// <summary>
		/// Cancelling keeps the focus in the box. A valid trimmed name is written to the target and
		/// to its tree node at once, without waiting for SaveTargetData.
		/// </summary>
		private void _txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string s = _txtName.Text.Trim();
			if (string.IsNullOrEmpty(s))
			{
				MainForm.MsgBox(Resources.sEmptyTargetName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
				return;
			}

			if (IsNameUnique(s) == false)
			{
				string s2 = string.Format(Resources.sTargetNameMustBeUnique, s);
				MainForm.MsgBox(s2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
				return;
			}

			Target.Name = s;
			C1.Util.UIUtils.SetNodeText(SelectedNode, s);
		}

		private void _cmbTheme_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing the theme-editor entry first saves the appearance group's current values
			// into the target.
			if ( _cmbTheme.Text == Resources.sThemeEditor )
			{ 
                TargetPropertiesAppearance appearanceGroup = GetAppearanceGroup();
                if ( appearanceGroup != null ) 
                    appearanceGroup.SaveTargetData(); 
			}
		}

		private void tbBaseName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !IsValidBaseName();
		}


		/// <summary>
		/// An empty base name skips the file-name check but still goes through CheckBaseName. A
		/// Stop result fails with an error. A Question result asks Yes/No with No as the default,
		/// and No fails. Any other result passes.
		/// </summary>
		private bool IsValidBaseName()
		{
			string baseName = tbBaseName.Text;

			Exception ex;
			if (string.IsNullOrEmpty(baseName) == false && Util.IsWellFormedFileName(baseName, out ex) == false)
			{
				MessageBox.Show(ex.Message, Resources.sApplicationName, 
								MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			ValidationException vex;
			if (D2HTarget.CheckBaseName(Target, baseName, out vex) == false)
			{
				if (vex.Type == ValidationErrorType.Stop)
				{
					MessageBox.Show(vex.Message, Resources.sApplicationName,
									MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				if (vex.Type == ValidationErrorType.Question )
				{
					if (MessageBox.Show(vex.Message, Resources.sApplicationName,
									MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 
                                    MessageBoxDefaultButton.Button2) == DialogResult.No)
						return false;
				}
			}

			return true;
		}

		private void _txtFolder_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// On success, the target's temp folder under the project temp path is queued for
			// RemoveTrashFoldersContent.
			if (IsValidFolder())
			{
				// save folder name to remove 
				MarkFolderToDelete(C1.Util.IO.IO.GetFullPath(MainForm.Project.TempPath, Target.TempFolder));
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Tag must hold the folder string set by LoadTargetData. Text that matches it after
		/// trimming, ignoring case (for example "out " against "Out"), passes without further
		/// checks. Otherwise the first failing check among path form, reserved name and another
		/// target's folder supplies the message.
		/// </summary>
		private bool IsValidFolder()
		{
			string changedText = _txtFolder.Text.Trim();
			string oldText = ((string)(_txtFolder.Tag)).Trim();

			if (string.Compare(changedText, oldText, true) == 0)
				return true;
			
			string errorMessage = string.Empty;

			Exception ex;
			if (Util.IsWellFormedPath(changedText, out ex) == false)
			{
				errorMessage = ex.Message;
			}
			else if (C1.Util.Decoder.IsReservedFileName(changedText))
			{
				errorMessage = Resources.sD2HmlDeviceFileName;
			}
			else if (FolderUsedByAnotherTargets(changedText))
			{
				errorMessage = string.Format(Resources.sFolderUsedByAnotherTargets, changedText);
			}
			
			bool res = string.IsNullOrEmpty(errorMessage);
			if (res)
			{
				// check for allowed path
				string output;
				// IsAllowedTargetFolder can return a suggested folder, which then replaces the
				// text.
				res = IsAllowedTargetFolder(changedText, out output);
				if (res && string.IsNullOrEmpty(output) == false)
					_txtFolder.Text = output;
			}
			else
			{
                MessageBox.Show(errorMessage, Resources.sApplicationName); 
			}

			return res;
		}

		/// <summary>
		/// Accepts the path in three stages. First, a relative path with no leading '.' or '\', no
		/// double backslash and no "..". Second, a path that contains "DocToHelpOutput" as a whole
		/// segment. Otherwise, after the user confirms, it proposes path plus "DocToHelpOutput\"
		/// plus the target's default folder name. For example, "C:\Out" becomes
		/// "C:\Out\DocToHelpOutput\" followed by the default name. An accepted folder that already
		/// has content needs a second Yes.
		/// </summary>
		private bool IsAllowedTargetFolder(string path, out string output)
		{
			output = string.Empty;
			string target = path;
			int targetLength = target.Length;
			bool ok = false;
			int length;

			// не даём создавать папку не в "DocToHelpOutput"
			if (FileWorks.IsRelativePath(target))
			{
				target = target.Replace('/', '\\');

				length = target.Trim().Length;
				// запрещаем папки: начинающиеся на "." (".vssscc"), "\" (лишняя "/"), 
				// с двойным "\\" и двойными точками ("../")
				bool isOK = length > 0 && target[0] != '.' && target[0] != '\\' && target.IndexOf("\\\\") < 0 && target.IndexOf("..") < 0;

				if (isOK)
					ok = true;
			}

			char[] delims = new char[] { '/', '\\' };
			// разрешаем папки, лежащие в папке "DocToHelpOutput"
			if (ok == false)
			{
				int pathLength = "DocToHelpOutput".Length;
				// "C:\Docs\DocToHelpOutput\Web" passes because the match has a separator on both
				// sides; "C:\MyDocToHelpOutput" fails because 'y' precedes it.
				int found = target.IndexOf("DocToHelpOutput");
				if (found >= 0)
				{
					if (found == 0 || target.Substring(found - 1, 1).IndexOfAny(delims) >= 0)
					{
						if (found + pathLength == targetLength || target.Substring(found + pathLength, 1).IndexOfAny(delims) >= 0)
							ok = true;
					}
				}
			}
		
			// если папка не лежит в "DocToHelpOutput", предлагаем её переместить!
			if (ok == false)
			{
				output = path;
				string slash = string.Empty;
				int len = output.Length;
				
				if (len > 0)
					slash = output.Substring(len - 1);
				// A separator is added only when the path is non-empty and does not already end in
				// one; an empty path yields just "DocToHelpOutput\" plus the name.
				if (!string.IsNullOrEmpty(slash) && slash.IndexOfAny(delims) < 0)
				{
					output = output + "\\";
				}				

				string defFolderName = "DocToHelpOutput\\" + Target.DefaultFolderName;
				output = output + defFolderName;

				ok = MessageBox.Show(string.Format(Resources.sPromptTargetFolderOutOfProject, path, defFolderName),
								Resources.sApplicationName,
								MessageBoxButtons.OKCancel,
								MessageBoxIcon.Question) == DialogResult.OK;
			}

			if (!ok )
				return false;

			// check if the folder is empty
			string projDir = MainForm.Project.Folder;
			string fullPath;
			try
			{
				// Uses the suggested folder if one was accepted, otherwise the original path,
				// resolved against the project folder.
				fullPath = C1.Util.IO.IO.GetFullPath(projDir, string.IsNullOrEmpty(output) ? path : output);
			}
			catch
			{
				MessageBox.Show(Resources.sD2HmlInvalidFileName, Resources.sApplicationName);
                return false;
            }
            
			if (C1.Util.IO.IO.DirectoryHasContent(fullPath))
			{
				return MessageBox.Show(string.Format(Resources.sPromptTargetFolderNotEmpty, fullPath),
									Resources.sApplicationName,
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Question) == DialogResult.Yes;
			}

			return true;
		}


		private bool FolderUsedByAnotherTargets(string folder)
		{
			// A match that belongs to this same target is not a conflict.
			D2HTarget foundTarget = MainForm.Project.Targets.FindTargetByFolder(folder);
			return (foundTarget != null) && (foundTarget != Target);
		}

		/// <summary>
		/// Created on first use; the same folder can be queued more than once.
		/// </summary>
		private List<string> _trashFolders;

		private void MarkFolderToDelete(string folder)
		{
			if (_trashFolders == null)
				_trashFolders = new List<string>();

			_trashFolders.Add(folder);
		}

		internal void RemoveTrashFoldersContent()
		{
			if (_trashFolders == null)
				return;

			foreach (string s in _trashFolders)
			{
				FileWorks.RemoveDirectoryContent(s, true, true);
			}
		}

		/// <summary>
		/// The dialog opens at the current folder if it exists under the project folder, otherwise
		/// at the project folder. The chosen path is made relative to the project folder, then
		/// validated as if typed; on failure the old text is restored.
		/// </summary>
		private void _btnTargetPathBrowse_Click(object sender, EventArgs e)
		{
			D2HTarget target = Target;
			if (target != null)
			{
				FolderBrowserDialog dlg = new FolderBrowserDialog();

				dlg.Description = Resources.sChooseTargetFolder;
				string oldFolder = _txtFolder.Text;
				string baseFolder = target.Project.Folder;
                
				string path;
				path = Path.Combine(baseFolder, oldFolder);

				if (!Directory.Exists(path))
					dlg.SelectedPath = baseFolder;
				else
					dlg.SelectedPath = path;
				dlg.ShowNewFolderButton = true;

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					string newFolder = C1.Util.IO.IO.GetRelativePath(dlg.SelectedPath, baseFolder);
					_txtFolder.Text = newFolder;
					if (IsValidFolder())
					{
						// save folder name to remove 
						MarkFolderToDelete(C1.Util.IO.IO.GetFullPath(target.Project.TempPath, target.TempFolder));
					}
					else
						_txtFolder.Text = oldFolder;
				}
			}
		}

		private StringFormat _ellipsisTextFormat;

		/// <summary>
		/// Draws the ellipsis text centered over the button's client area in its fore color.
		/// </summary>
		private void _btnFolderBrowse_Paint(object sender, PaintEventArgs e)
		{
			using (SolidBrush brush = new SolidBrush(_btnFolderBrowse.ForeColor))
			{
				e.Graphics.DrawString(Resources.sBrowseEllipsis, _btnFolderBrowse.Font, 
					brush, _btnFolderBrowse.ClientRectangle, _ellipsisTextFormat);
			}
		}

        private void cbSelfBranded_CheckedChanged(object sender, EventArgs e)
	    {
            // Unchecking disables the style sheet, template and theme editors. A disabled theme is
            // then not saved.
            bool b = ((CheckBox)sender).Checked;

	        _lblCss.Enabled = b;
	        _cmbCss.Enabled = b;
	        label3.Enabled = b;
	        _cmbTemplate.Enabled = b;
            _labelTheme.Enabled = b;
            _cmbTheme.Enabled = b;


            // Raised only after the dependent editors have been updated.
            if (SelfBrandedChanged != null)
                SelfBrandedChanged(this, e);
	    }
	}
}
