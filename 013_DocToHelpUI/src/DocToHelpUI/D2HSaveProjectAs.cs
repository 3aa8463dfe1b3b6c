/*
 * Lets the user pick an empty folder and copies the whole project folder there. The constructor
 * proposes a folder built from the project's parent folder and name. OK checks the path and saves
 * the project. It then copies the tree with CopyFolder, and only after that sets FileName and
 * closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// Saves a copy of the project: its file and everything in its folder (documents, style sheets,
	/// templates, kept with relative names) go to a new, empty folder. FileName is the copy's
	/// project file after OK.
	/// </summary>
	public class D2HSaveProjectAs : Form
	{
		private readonly D2HProject _project;
		private Label _lblDescription;
		private Label _lblFolder;
		private TextBox _txtFolder;
		private Button _btnBrowse;
		private Button _btnOK;
		private Button _btnCancel;
		private string _fileName;

		public D2HSaveProjectAs(D2HProject project)
		{
			_project = project;
			InitializeComponent();
			string folder = project.Folder.TrimEnd(Path.DirectorySeparatorChar);
			string parent = Path.GetDirectoryName(folder) ?? string.Empty;
			// The trailing separator is trimmed first so GetDirectoryName gives the parent: for
			// C:\Docs\Guide\ the format receives C:\Docs\ and Guide.
			_txtFolder.Text = string.Format(Resources.sDirectoryCopyName, parent.Length > 0 ? parent + Path.DirectorySeparatorChar : parent, Path.GetFileName(folder));
		}

		/// <summary>The copy's project file.</summary>
		public string FileName
		{
			get { return _fileName; }
		}

		private void InitializeComponent()
		{
			_lblDescription = new Label();
			_lblFolder = new Label();
			_txtFolder = new TextBox();
			_btnBrowse = new Button();
			_btnOK = new Button();
			_btnCancel = new Button();
			SuspendLayout();
			_lblDescription.Location = new Point(12, 9);
			_lblDescription.Size = new Size(400, 32);
			_lblDescription.Text = Resources.sSaveProjectAsDialogDesc;
			_lblFolder.AutoSize = true;
			_lblFolder.Location = new Point(12, 50);
			_lblFolder.Text = "Project folder:";
			_txtFolder.Location = new Point(12, 68);
			_txtFolder.Size = new Size(364, 20);
			_btnBrowse.Location = new Point(382, 66);
			_btnBrowse.Size = new Size(30, 23);
			_btnBrowse.Text = "...";
			_btnBrowse.Click += new EventHandler(_btnBrowse_Click);
			_btnOK.Location = new Point(256, 104);
			_btnOK.Text = "OK";
			_btnOK.Click += new EventHandler(_btnOK_Click);
			_btnCancel.DialogResult = DialogResult.Cancel;
			_btnCancel.Location = new Point(337, 104);
			_btnCancel.Text = "Cancel";
			AcceptButton = _btnOK;
			CancelButton = _btnCancel;
			ClientSize = new Size(424, 139);
			Controls.AddRange(new Control[] { _lblDescription, _lblFolder, _txtFolder, _btnBrowse, _btnOK, _btnCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Save Project As";
			ResumeLayout(false);
			PerformLayout();
		}

		private void _btnBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.SelectedPath = _txtFolder.Text;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					_txtFolder.Text = dlg.SelectedPath;
			}
		}

		private void _btnOK_Click(object sender, EventArgs e)
		{
			string folder = _txtFolder.Text.Trim();
			// A blank or relative path is refused before any work is done, and the dialog stays
			// open.
			if (folder.Length == 0 || !Path.IsPathRooted(folder))
			{
				MessageBox.Show(this, Resources.sNotAbsolutePath, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			folder = Path.GetFullPath(folder);
			// An existing folder that holds any file or subfolder is refused; a missing folder is
			// created by CopyFolder.
			if (Directory.Exists(folder) && Directory.GetFileSystemEntries(folder).Length > 0)
			{
				MessageBox.Show(this, Resources.sCannotSaveProjectToNonEmptyFolder, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Cursor = Cursors.WaitCursor;
			try
			{
				// Saving first puts the current changes into the project file the copy takes.
				_project.SaveChanges();
				// The destination is also the skip path, so a copy made inside the project folder
				// is not copied into itself.
				CopyFolder(_project.Folder, folder, folder);
				_fileName = Path.Combine(folder, Path.GetFileName(_project.FileName));
			}
			catch (Exception x)
			{
				// On failure FileName stays unset and the dialog stays open.
				MessageBox.Show(this, Resources.sSavingProjectAsError + Environment.NewLine + x.Message, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			DialogResult = DialogResult.OK;
		}

		/// <summary>Copies a folder's tree; the copy's own folder is skipped when it lies inside the source.</summary>
		private static void CopyFolder(string from, string to, string skip)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string dir in Directory.GetDirectories(from))
				if (!string.Equals(Path.GetFullPath(dir), skip, StringComparison.OrdinalIgnoreCase))
					CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)), skip);
		}
	}
}
