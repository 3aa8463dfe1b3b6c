/*
 * Lets the user edit a list of folders that a caller's text box holds as one path-separator-joined
 * string. The constructor splits and trims that text into the list box, Add opens a folder browser
 * and appends a folder unless it is already listed, and Remove drops the selected entry. OK joins
 * the list back into the same text box. Cancel never writes, so the text box keeps its old value.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// Edits the list of source folders that a source folder box holds (separated by the path
	/// separator): folders are added with a folder browser and removed; OK writes the list back.
	/// </summary>
	public class SourceFolderEditor : Form
	{
		/// <summary>
		/// Chooses which resource captions the dialog and the folder browser show; only Pluggable
		/// differs from the rest.
		/// </summary>
		private readonly DocumentType _docType;
		private readonly TextBox _editor;
		private Label _lblFolders;
		private ListBox _lstFolders;
		private Button _btnAdd;
		private Button _btnRemove;
		private Button _btnOK;
		private Button _btnCancel;

		public SourceFolderEditor(DocumentType docType, TextBox editor)
		{
			_docType = docType;
			_editor = editor;
			InitializeComponent();
			Text = docType == DocumentType.Pluggable ? Resources.sChoosePluginFolders : Resources.sChooseDocumentFolders;
			// Blank pieces are dropped, so with ';' as the separator "a;;b; " gives two entries,
			// "a" and "b".
			foreach (string folder in editor.Text.Split(Path.PathSeparator))
				if (folder.Trim().Length > 0)
					_lstFolders.Items.Add(folder.Trim());
			UpdateButtons();
		}

		private void InitializeComponent()
		{
			_lblFolders = new Label { AutoSize = true, Location = new Point(12, 9), Text = "Source folders:" };
			_lstFolders = new ListBox { Location = new Point(12, 27), Size = new Size(300, 134), IntegralHeight = false };
			_btnAdd = new Button { Location = new Point(320, 27), Text = "Add..." };
			_btnRemove = new Button { Location = new Point(320, 56), Text = "Remove" };
			_btnOK = new Button { Location = new Point(239, 172), Text = "OK", DialogResult = DialogResult.OK };
			_btnCancel = new Button { Location = new Point(320, 172), Text = "Cancel", DialogResult = DialogResult.Cancel };
			_lstFolders.SelectedIndexChanged += delegate { UpdateButtons(); };
			_btnAdd.Click += new EventHandler(_btnAdd_Click);
			_btnRemove.Click += delegate { _lstFolders.Items.RemoveAt(_lstFolders.SelectedIndex); UpdateButtons(); };
			_btnOK.Click += new EventHandler(_btnOK_Click);
			Controls.AddRange(new Control[] { _lblFolders, _lstFolders, _btnAdd, _btnRemove, _btnOK, _btnCancel });
			AcceptButton = _btnOK;
			CancelButton = _btnCancel;
			ClientSize = new Size(407, 207);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Remove needs a selection; this runs again after every change of the list or of its
		/// selection.
		/// </summary>
		private void UpdateButtons()
		{
			_btnRemove.Enabled = _lstFolders.SelectedIndex >= 0;
		}

		private void _btnAdd_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.Description = _docType == DocumentType.Pluggable ? Resources.sChoosePluginSourceFolder : Resources.sChooseDocumentSourceFolder;
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				// Trailing separators are stripped and case is ignored, so "C:\Docs\" and
				// "c:\docs" count as one folder; the warning names the entry already listed.
				foreach (string folder in _lstFolders.Items)
					if (string.Equals(folder.TrimEnd(Path.DirectorySeparatorChar), dlg.SelectedPath.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
					{
						MessageBox.Show(this, string.Format(Resources.sErrorRepeatingFolder, folder), Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				// Items.Add returns the new index, so the added folder becomes selected, which
				// enables Remove through SelectedIndexChanged.
				_lstFolders.SelectedIndex = _lstFolders.Items.Add(dlg.SelectedPath);
			}
		}

		private void _btnOK_Click(object sender, EventArgs e)
		{
			string[] folders = new string[_lstFolders.Items.Count];
			_lstFolders.Items.CopyTo(folders, 0);
			// This runs on Click, before DialogResult.OK closes the form; an empty list writes an
			// empty string.
			_editor.Text = string.Join(Path.PathSeparator.ToString(), folders);
		}
	}
}
