/*
 * A wizard dialog that picks a document type (Word, HTML or XHTML) and whether to convert it to
 * XHTML. It then collects files and folders into a tree and adds them to the project's tree panel.
 * Each Steps value is also a tab index, so Next and Back change _step and select the matching
 * page. Next on the import page runs Import, which first flattens the tree into _auxialaryFiles
 * and _docFiles through GetFiles, then copies or converts each entry and inserts the documents.
 * ValidateImportTo sets _isImportDirValid, which all per-node name checks read, and failures and
 * rename notes go to a DataTable shown on the results page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Globalization;
using C1.D2H;
using C1.Util;
using C1.Util.IO;
using C1.Win.C1Editor;
using System.Xml;

namespace DocToHelpUI
{
	/// <summary>
	/// Wizard form whose pages live in a TabControl with hidden headers. Navigation therefore goes
	/// only through _step and the Next/Back handlers.
	/// </summary>
	public class D2HImportForm : Form
	{
		/// <summary>
		/// Values match the order the tab pages are added to tabWizard (0 document type, 1 Word
		/// options, 2 HTML options, 3 import items, 4 results), so a Steps cast to int is a tab
		/// index.
		/// </summary>
		public enum Steps
		{
			SelectDocType,
			Word,
			Html,
			Import,
			Results
		}

		/// <summary>
		/// The same names label both the grid columns and the DataTable columns, which is how the
		/// bound grid finds its data.
		/// </summary>
		const string					ErrorColumnName			= "Error description";
		const string					CategoryColumnName		= "Category";
		const string					ErrorTableName			= "Errors";

		/// <summary>
		/// Image-list keys. File nodes use their extension as the key instead, and an "_error"
		/// suffix marks the variant with an error overlay.
		/// </summary>
		const string					FolderImageKey			= "folder";
		const string					BlankFileImageKey		= "blank";
		/// <summary>
		/// Current wizard page, changed only by the button handlers and OnLoad.
		/// </summary>
		Steps							_step;
		D2HMainForm						_mainForm;
		/// <summary>
		/// Patterns such as "*.doc" taken from the open-file filter. IsDocumentFile drops the
		/// leading character and compares the rest with a file extension.
		/// </summary>
		string[]						_searchPatterns;
		/// <summary>
		/// Folder the user last browsed to; GetDefaultFolder prefers it over all other start
		/// folders.
		/// </summary>
		string							_lastSelectedFolder;
		D2HErrorsGrid					_grid;
		DataTable						_tblErrors;
		/// <summary>
		/// Maps each non-document source file to the directory it is copied into (its own directory
		/// when files are left in place).
		/// </summary>
		Dictionary<string, string>		_auxialaryFiles			= new Dictionary<string, string>();
		/// <summary>
		/// Maps each document to its converted target file when converting, or to the target
		/// directory when keeping the format.
		/// </summary>
		Dictionary<string, string>		_docFiles				= new Dictionary<string, string>();
		/// <summary>
		/// Lower-cased source path to converted target, handed to every converter in one import
		/// run.
		/// </summary>
		Dictionary<string, string>		_importingDocs			= new Dictionary<string, string>();
		ProgressForm					_progress;

		/// <summary>
		/// Set per add action; AddFolder may switch Default to AllFiles or OnlyDocuments after
		/// asking the user once.
		/// </summary>
		AddingFiles						_whatToAdd;
		bool							_forVariables			= false;
		/// <summary>
		/// Result of the last ValidateImportTo. While false, every name and team check passes, so
		/// nodes are not marked as conflicts against an invalid folder.
		/// </summary>
		bool							_isImportDirValid;
		/// <summary>
		/// Tree panel that receives the imported documents; it is chosen by the ForVariables
		/// setter.
		/// </summary>
		D2HProjectPanel					_projectPanel;

		private System.ComponentModel.IContainer components;
		private Button buttonCancel;
		private Button buttonNext;
		private Button buttonBack;
		private TabPage tpImportItems;
		private TabPage tpKeepOrConvertWord;
		private TabPage tpDocumentType;
		private TabControl tabWizard;
		private Label lblSelectModeTitle;
		private RadioButton rbHTML;
		private RadioButton rbWord;
		private Label lblTitleWhatToDoWord;
		private Label lblSelectObjectsTitle;
		private PictureBox pbHTML;
		private PictureBox pbWord;
		private RadioButton rbXHTML;
		private PictureBox pbXHTML;
		private Label lblDescConvertWord;
		private Label lblConvertWordToXHTML;
		private Label lblKeepWord;
		private RadioButton rbConvertWord;
		private RadioButton rbKeepWord;
		private TreeView tvImport;
		private Button btnRemove;
		private Button btnAddFolder;
		private Button btnAddFiles;
		private CheckBox cbUseStyleMap;
		private Button btnStyleMapBrowse;
		private TextBox txtStyleMapFile;
		private Label lblSelectObjectsDesc;
		private TabPage tpKeepOrConvertHTML;
		private RadioButton rbConvertHTML;
		private Label lblConvertHTMLToXHTML;
		private Label lblKeepHTML;
		private RadioButton rbKeepHTML;
		private Label lblDescConvertHTML;
		private Label lblTitleWhatToDoHTML;
		private Button btnImportToBrowse;
		private TextBox txtImportTo;
		private TabPage tpResults;
		private Label lblSuccess;
		private Label lblSuccessImage;
		private Panel panErrors;
		private Label lblResultsTitle;
		private Label lblResult;
		private ImageList ilFileIcons;
		private ErrorProviderFixed _errProvider;
		private Label lblLeaveFileDesc;
		private RadioButton rbCopyFilesTo;
		private RadioButton rbLeaveFilesInPlace;
		private PictureBox pbWarning;
		private CheckBox chbKeepLocalFormattingWord;
		private CheckBox chbKeepLocalFormattingHTML;
		private Label lblConvertWordToXHTMLCaution;
		private Label lblConvertHTMLToXHTMLCaution;

		/// <summary>
		/// Designer setup comes first, then defaults. _mainForm must be found before ForVariables
		/// is set, because the setter reads panels from it.
		/// </summary>
		public D2HImportForm()
		{
			InitializeComponent();

			this.Font = UIUtils.GetDefaultFont();

			tabWizard.SelectedIndex = 0;
			// Moves the tab strip above the client area so page headers are hidden; OnLoad
			// recomputes this from the real header height.
			tabWizard.Top = -21;

			_mainForm = D2HMainForm.FindMainForm();

			// Prefills the style map box with the default map path.
			this.txtStyleMapFile.Text = XHTMLConverterSupport.GetXHTMLDefaultMap();

			InitErrorGrid();

			// Runs the setter so _projectPanel points at the main project panel by default.
			ForVariables = false;
			// Without Word the Word type cannot be chosen. Checking HTML also fires
			// rbWord_CheckedChanged, which clears the (still empty) tree.
			if (!MSWordUtils.Installed)
			{
				rbWord.Enabled = false;
				rbHTML.Checked = true;
			}

			// Lays out the browse buttons next to their text boxes as pairs, index by index.
			Button[] buttons = new Button[] { this.btnImportToBrowse, this.btnStyleMapBrowse };
			Control[] controls = new Control[] { this.txtImportTo, this.txtStyleMapFile };
			UIUtils.AdjustBrowseButtons(buttons, controls);
		}

		/// <summary>
		/// Picks the target panel: the variables view's project panel when true, the main project
		/// panel otherwise.
		/// </summary>
		public bool ForVariables
		{
			get { return _forVariables; }
			set
			{
				_forVariables = value;
				_projectPanel = _forVariables ? _mainForm.VariablesPage.D2hVariableView.ProjectPanel : _mainForm.ProjectPanel;
			}
		}

		#region Draw

		/// <summary>
		/// Enterprise builds show the full wizard from the document-type page. Other builds jump
		/// straight to the import page with Back hidden, keeping whatever type radio is checked
		/// (Word by default, HTML when Word is missing).
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			D2HMainForm.SetVisualStyle(this);
			tabWizard.Top = -tabWizard.ItemSize.Height;

			if (D2HMainForm.IsEnterprise)
			{
				InitButtonState();
			}
			else
			{
				_step = Steps.Import;

				tabWizard.SelectedIndex = (int)_step;

				// Patterns must exist before any IsDocumentFile call made by InitControlState or
				// the name checks.
				RefreshSearchPatterns();
				InitButtonState();
				InitControlState();

				RefreshImportToFolder();
				CheckIfFilesInProjectFolder();

				buttonBack.Visible = false;
			}

			base.OnLoad(e);
		}

		/// <summary>
		/// Swallows Ctrl+Tab and Ctrl+Shift+Tab, which would otherwise switch tab pages past the
		/// step logic and the validation.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.Tab) || keyData == (Keys.Control | Keys.Shift | Keys.Tab))
				return true;

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// True only when the selected type is Word or HTML and that type's convert option is also
		/// checked; XHTML never counts.
		/// </summary>
		bool ConvertDocuments
		{
			get
			{
				bool convertWord = rbWord.Checked && rbConvertWord.Checked;
				bool convertHTML = rbHTML.Checked && rbConvertHTML.Checked;

				return convertWord || convertHTML;
			}
		}
		/// <summary>
		/// Sets the Next/Back state for the current page. On the import page, HasConflictFileNames
		/// also selects the first conflicting node as a side effect.
		/// </summary>
		void InitButtonState()
		{
			if (tabWizard.SelectedTab == tpImportItems)
			{
				// Import is allowed only when there is at least one item, the style map is valid,
				// the target folder is valid and no node conflicts.
				this.buttonNext.Enabled = (this.tvImport.Nodes.Count > 0) && ValidateMap() && ValidateImportTo()
					&& !HasConflictFileNames();
				this.buttonNext.Text = Properties.Resources.sImportButton;
				this.buttonBack.Enabled = true;
			}
			else if (tabWizard.SelectedTab == tpResults)
			{
				this.buttonNext.Enabled = true;
				this.buttonNext.Text = Properties.Resources.sClose;

				// On the results page Next becomes Close and takes Cancel's place, leaving a
				// single button.
				buttonNext.Location = buttonCancel.Location;
				buttonCancel.Visible = false;

				buttonBack.Visible = false;
			}
			else
			{
				// Back is disabled only on the first page.
				this.buttonNext.Enabled = true;
				this.buttonNext.Text = Properties.Resources.sNext;
				this.buttonBack.Enabled = (this.tabWizard.SelectedIndex > 0);
			}
		}

		/// <summary>
		/// Shows the style-map row only when converting Word. It slides the copy/leave controls up
		/// into the freed space or back down, so they never leave a gap.
		/// </summary>
		void InitControlState()
		{
			bool convertWord = rbConvertWord.Checked && rbWord.Checked;

			txtStyleMapFile.Visible = convertWord;
			cbUseStyleMap.Visible = convertWord;
			btnStyleMapBrowse.Visible = convertWord;

			// With the designer positions txtImportTo is at 261 and txtStyleMapFile at 227, so
			// delta is 34. After one shift both sit at 227 and delta reads 0, which is how the
			// state is detected.
			int delta = txtImportTo.Top - txtStyleMapFile.Top;
			if (!convertWord && delta != 0)
			{
				txtImportTo.Top -= delta;
				rbCopyFilesTo.Top -= delta;
				btnImportToBrowse.Top -= delta;

				rbLeaveFilesInPlace.Top -= delta;
				lblLeaveFileDesc.Top -= delta;
				pbWarning.Top -= delta;

				// Remembers the shift so the restore branch can move the controls back by the same
				// amount.
				rbCopyFilesTo.Tag = delta;
			}
			else if (convertWord && delta == 0)
			{
				// Only reached after a shift, so Tag already holds the int stored above.
				delta = (int)rbCopyFilesTo.Tag;

				txtImportTo.Top += delta;
				rbCopyFilesTo.Top += delta;
				btnImportToBrowse.Top += delta;

				rbLeaveFilesInPlace.Top += delta;
				lblLeaveFileDesc.Top += delta;
				pbWarning.Top += delta;
			}
		}

		/// <summary>
		/// Refreshes Remove and also recomputes the wizard buttons.
		/// </summary>
		private void TreeViewChanged()
		{
			TreeViewChanged(true);
		}

		/// <summary>
		/// Remove is enabled only with a selection. Selection changes pass false because they do
		/// not change the tree's contents.
		/// </summary>
		private void TreeViewChanged(bool refreshButtons)
		{
			this.btnRemove.Enabled = (this.tvImport.SelectedNode != null);
			if (refreshButtons)
			{
				InitButtonState();
			}
		}

		/// <summary>
		/// Recomputes a node's icon and tooltip from its Tag path. Files without an extension share
		/// the "blank" key.
		/// </summary>
		private void RefreshImage(TreeNode node)
		{
			string path = node.Tag.ToString();
			string ext = Path.GetExtension(path);
			SetImage(node, string.IsNullOrEmpty(ext) ? D2HImportForm.BlankFileImageKey : ext, path);
		}

		/// <summary>
		/// Icons are cached per key, so each extension's icon is loaded once, and the error variant
		/// likewise. The node then gets either the plain key or key+"_error" plus a tooltip
		/// explaining the problem.
		/// </summary>
		private void SetImage(TreeNode node, string key, string path)
		{
			if (!this.ilFileIcons.Images.ContainsKey(key))
			{
				ilFileIcons.Images.Add(key, IO.GetFileImage(path));
			}

			Exception error = null;
			// First rule: the team settings refuse the file outright, and the tooltip shows the
			// returned error's message.
			if (!_mainForm.Project.Team.CanAddDocument(path, false, out error))
			{
				key += "_error";
				if (!this.ilFileIcons.Images.ContainsKey(key))
				{
					ilFileIcons.Images.Add(key, Util.CombineImages(IO.GetFileImage(path), Properties.Resources.error_16x16));
				}
				node.ToolTipText = error.Message;
			}
			else if ((ConvertDocuments && IsDocumentFile(path)) || CheckFileName(node))
			{
				// Reached when a converted document gets its own numbered name (so name clashes
				// cannot happen) or when the target name is free. The target folder may still fall
				// outside the team source folders.
				if (!IsValidFileForTeamProject(node))
				{
					key += "_error";
					if (!this.ilFileIcons.Images.ContainsKey(key))
					{
						ilFileIcons.Images.Add(key, Util.CombineImages(IO.GetFileImage(path), Properties.Resources.error_16x16));
					}
					node.ToolTipText = Properties.Resources.sTeamDocOutSource;
				}
				else
				{
					node.ToolTipText = "";
				}
			}
			else
			{
				// Final case: the target name is taken, and the tooltip names the clashing path
				// under the import folder.
				key += "_error";
				if (!this.ilFileIcons.Images.ContainsKey(key))
				{
					ilFileIcons.Images.Add(key, Util.CombineImages(IO.GetFileImage(path), Properties.Resources.error_16x16));
				}
				node.ToolTipText = string.Format(Properties.Resources.sFileInProject, Path.Combine(this.txtImportTo.Text, node.FullPath));
			}

			// Sets both keys so the icon does not change when the node is selected.
			node.ImageKey = key;
			node.SelectedImageKey = key;
		}

		/// <summary>
		/// A node passes when the folder is invalid, or when its target equals its own source path
		/// (leaving in place, compared case-insensitively). Otherwise the target must be free.
		/// </summary>
		private bool CheckFileName(TreeNode node)
		{
			if (!_isImportDirValid)
			{
				return true;
			}

			string path = node.Tag.ToString();
			string filename = GetTargetFileName(node);
			if (string.Compare(path, filename, true) == 0)
			{
				return true;
			}

			return CheckFileName(filename);
		}

		/// <summary>
		/// A name is free only if the project does not list it, no file exists there, and the team
		/// settings allow it.
		/// </summary>
		private bool CheckFileName(string filename)
		{
			if (!_isImportDirValid)
			{
				return true;
			}

			Exception error = null;
			return !_mainForm.Project.Documents.Contains(filename)
				&& !File.Exists(filename)
				&& _mainForm.Project.Team.CanAddDocument(filename, false, out error);
		}

		/// <summary>
		/// Only document files in team-enabled projects are checked; their target directory must be
		/// a team source folder.
		/// </summary>
		private bool IsValidFileForTeamProject(TreeNode node)
		{
			if (!_isImportDirValid)
			{
				return true;
			}

			// we should check for team project only in case when project is team project
			if (!_mainForm.Project.Team.Enabled)
			{
				return true;
			}

			// we should check only for document file
			if (!IsDocumentFile(node.Tag.ToString()))
			{
				return true;
			}

			// document is added to source folder
			string path = Path.GetDirectoryName(GetTargetFileName(node));
			return _mainForm.Project.IsSourceFolder(path, (DocumentType)(-1), false);
		}

		/// <summary>
		/// Target path for a node. When converting and copying, a document gets a numbered XHTML
		/// name in the import folder, mirroring the node's tree path. A copied file keeps its name
		/// under the import folder, and in leave-in-place mode the source path itself is returned.
		/// </summary>
		private string GetTargetFileName(TreeNode node)
		{
			string path = node.Tag.ToString();
			string filename = path;

			// node.FullPath starts with a root node's text, which is only a folder or file name. A
			// file at tree path "Guide\a.doc" with import folder "Docs" maps to
			// "<project>\Docs\Guide\…".
			if (ConvertDocuments && rbCopyFilesTo.Checked && IsDocumentFile(node.FullPath))
			{
				filename = GetTargetFileName(Path.GetDirectoryName(Path.Combine(GetFullPath(this.txtImportTo.Text), node.FullPath)),
					Path.GetFileNameWithoutExtension(node.FullPath));
			}
			else if (rbCopyFilesTo.Checked)
			{
				filename = Path.Combine(GetFullPath(this.txtImportTo.Text), node.FullPath);
			}

			return filename;
		}

		private void CheckFileNames()
		{
			CheckFileNames(tvImport.Nodes);
		}

		/// <summary>
		/// Walks the tree depth-first and refreshes the icon of each node that has no children.
		/// Nothing changes while the import folder is invalid, so icons keep their last state.
		/// </summary>
		private void CheckFileNames(TreeNodeCollection nodes)
		{
			if (!_isImportDirValid)
			{
				return;
			}

			for (int i = 0; i < nodes.Count; i++)
			{
				if (nodes[i].Nodes.Count > 0)
				{
					CheckFileNames(nodes[i].Nodes);
				}
				else
				{
					this.RefreshImage(nodes[i]);
				}
			}
		}

		/// <summary>
		/// Returns the first childless node, depth-first, that fails the name check or the team
		/// source-folder check, or null when every node passes.
		/// </summary>
		private TreeNode GetConflictNode(TreeNodeCollection nodes)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				TreeNode node = null;
				if (nodes[i].Nodes.Count > 0)
				{
					node = GetConflictNode(nodes[i].Nodes);
				}
				else if (!CheckFileName(nodes[i]))
				{
					node = nodes[i];
				}
				else if (!IsValidFileForTeamProject(nodes[i]))
				{
					node = nodes[i];
				}
				if (node != null)
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>
		/// Brings the first conflict into view and selects it, so the user sees why Import is
		/// disabled.
		/// </summary>
		private bool HasConflictFileNames()
		{
			TreeNode node = GetConflictNode(tvImport.Nodes);
			if (node != null)
			{
				node.EnsureVisible();
				tvImport.SelectedNode = node;
			}

			return node != null;
		}
		/// <summary>
		/// Node keys are full paths, so a file already present at this level is skipped. Tag keeps
		/// the full path for every later check.
		/// </summary>
		private void AddFiles(TreeNodeCollection nodes, string[] files)
		{
			if (files == null)
			{
				return;
			}

			for (int i = 0; i < files.Length; i++)
			{
				if (nodes.ContainsKey(files[i]))
				{
					continue;
				}

				TreeNode node = nodes.Add(files[i], Path.GetFileName(files[i]));
				node.Tag = files[i];
				string ext = Path.GetExtension(files[i]);
				this.SetImage(node, string.IsNullOrEmpty(ext) ? D2HImportForm.BlankFileImageKey : ext, files[i]);
			}
		}

		/// <summary>
		/// Merges matches from all patterns without duplicates; a file matched by two patterns
		/// appears once.
		/// </summary>
		private string[] GetDocumentFiles(string dir)
		{
			List<string> files = new List<string>();
			for (int i = 0; i < _searchPatterns.Length; i++)
			{
				string[] docFiles = SafeGetFiles(dir, _searchPatterns[i]);

				foreach (string filename in docFiles)
				{
					if (!files.Contains(filename))
						files.Add(filename);
				}
			}
			return files.ToArray();
		}

		/// <summary>
		/// Adds a folder's subfolders first, recursing into each, then its files to the given
		/// collection. The chosen folder's contents become root nodes, not the folder itself.
		/// </summary>
		private void AddFolder(TreeNodeCollection nodes, string dir)
		{
			// Lets the UI repaint between folders during long scans.
			Application.DoEvents();
			string[] dirs = SafeGetDirectories(dir);

			for (int i = 0; i < dirs.Length; i++)
			{
				if (nodes.ContainsKey(dirs[i]))
				{
					continue;
				}
				TreeNode node = nodes.Add(dirs[i], Path.GetFileName(dirs[i]));
				node.Tag = dirs[i];
				this.SetImage(node, D2HImportForm.FolderImageKey, dirs[i]);

				this.AddFolder(node.Nodes, dirs[i]);
			}

			string[] aFiles = null;
			// In Default mode the user is asked at most once, at the first folder (deepest first,
			// because subfolders are scanned before files) that holds non-document files. The
			// answer then fixes _whatToAdd for the rest of the scan.
			if (_whatToAdd == AddingFiles.Default)
			{
				// we add only sutable files for Word or HTML
				string[] docFiles = GetDocumentFiles(dir);
				string[] allFiles = SafeGetFiles(dir, "*.*");

				if (docFiles.Length != allFiles.Length)
				{
					DialogResult dlgRes = MessageBox.Show(Properties.Resources.sCopyAllFiles, Properties.Resources.sApplicationName,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					if (dlgRes == DialogResult.Yes)
					{
						_whatToAdd = AddingFiles.AllFiles;
						aFiles = allFiles;
					}
					else
					{
						_whatToAdd = AddingFiles.OnlyDocuments;
						aFiles = docFiles;
					}
				}
			}

			// Also covers Default mode when every file in the folder is a document; there "*.*"
			// returns exactly the documents.
			if (aFiles == null)
				aFiles = _whatToAdd != AddingFiles.OnlyDocuments ? SafeGetFiles(dir, "*.*") : GetDocumentFiles(dir);

			this.AddFiles(nodes, aFiles);
		}

		/// <summary>
		/// Rejects the chosen folder when any subfolder not already a root node overlaps a root
		/// node's path, already exists deeper in the tree, or has the same name as a root node.
		/// Only the first problem is reported.
		/// </summary>
		private bool CheckFolder(string dir)
		{
			string[] dirs = Directory.GetDirectories(dir);

			for (int i = 0; i < dirs.Length; i++)
			{
				if (!IsDuplicated(dirs[i]))
				{
					string message = null;
					if (IsParent(dirs[i]))
					{
						message = Properties.Resources.sAddingParentDirectory;
					}
					else if (IsSubdirectory(dirs[i]))
					{
						message = Properties.Resources.sAddingChildDirectory;
					}
					else if (HasNameConfilct(dirs[i]))
					{
						message = Properties.Resources.sAddingConflictDirectory;
					}
					if (!string.IsNullOrEmpty(message))
					{
						MessageBox.Show(message, Properties.Resources.sApplicationName,
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Find with true searches every level by key, and keys are full paths.
		/// </summary>
		private bool IsSubdirectory(string dir)
		{
			TreeNode[] tNodes = tvImport.Nodes.Find(dir, true);
			return (tNodes != null) && tNodes.Length > 0;
		}

		/// <summary>
		/// Searches only the root level.
		/// </summary>
		private bool IsDuplicated(string dir)
		{
			TreeNode[] tNodes = tvImport.Nodes.Find(dir, false);
			return (tNodes != null) && tNodes.Length > 0;
		}

		/// <summary>
		/// True when any root node's path starts with dir, compared case-insensitively.
		/// </summary>
		private bool IsParent(string dir)
		{
			foreach (TreeNode node in tvImport.Nodes)
			{
				string path = node.Tag.ToString();
				if (path.StartsWith(dir, true, CultureInfo.InvariantCulture))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Compares the folder's last name segment with each root node's text; the comparison is
		/// case-sensitive.
		/// </summary>
		private bool HasNameConfilct(string dir)
		{
			foreach (TreeNode node in tvImport.Nodes)
			{
				string path = node.Tag.ToString();
				if (Path.GetFileName(dir).CompareTo(node.Text) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Logs an access error and returns false before copying when the target directory is not
		/// writable or the source is not readable. A failed copy is logged but the method still
		/// returns true.
		/// </summary>
		private bool SafeCopyFileTo(string srcFile, string dstDir)
		{
			string detail = null;

			if (!FilePermissions.CheckFileAccess(dstDir, true))
			{
				detail = dstDir;
			}
			else if (!FilePermissions.CheckFileAccessForReadOnly(srcFile, true))
			{
				detail = srcFile;
			}

			if (!string.IsNullOrEmpty(detail))
			{
				AddError(string.Format(Properties.Resources.sNotEnoughAccessRights, detail), ErrorType.Error);
				return false;
			}

			string dstFile = Path.Combine(dstDir, Path.GetFileName(srcFile));
			try
			{
				// Copying onto the same path (leave in place) is skipped, and an existing target
				// is never overwritten.
				if (string.Compare(srcFile, dstFile, true) != 0)
				{
					File.Copy(srcFile, dstFile, false);
				}
			}
			catch (Exception error)
			{
				string message = string.Format(Properties.Resources.sFileCannotBeCopied, srcFile, error.Message);
				// Trims a doubled final period left when the format text and the exception message
				// both end with one.
				if (message.EndsWith(".."))
				{
					message = message.Remove(message.Length - 1);
				}
				AddError(message, ErrorType.Error);
			}

			return true;
		}

		/// <summary>
		/// Returns an empty list instead of enumerating a folder that cannot be read.
		/// </summary>
		private string[] SafeGetDirectories(string path)
		{
			if (FilePermissions.CheckFileAccessForReadOnly(path, true))
			{
				return Directory.GetDirectories(path);
			}

			return new string[] { };
		}

		private string[] SafeGetFiles(string path, string searchPattern)
		{
			if (FilePermissions.CheckFileAccessForReadOnly(path, true))
			{
				return Directory.GetFiles(path, searchPattern);
			}

			return new string[] { };
		}

		/// <summary>
		/// A path without an extension is never a document. "*.docx" becomes ".docx" and is
		/// compared with the extension ignoring case.
		/// </summary>
		private bool IsDocumentFile(string path)
		{
			if (Path.HasExtension(path))
			{
				string ext = Path.GetExtension(path);

				for (int i = 0; i < _searchPatterns.Length; i++)
				{
					if (string.Compare(_searchPatterns[i].Substring(1), ext, true) == 0)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Clamps both values to 100 because rounding and summing deltas can overshoot.
		/// </summary>
		private void ShowStep(int position, int nextPosition)
		{
			_progress.ShowStatus(position > 100 ? 100 : position);
			_progress.NextPosition = nextPosition > 100 ? 100 : nextPosition;
		}

		/// <summary>
		/// Tries "name" with the XHTML extension, then "name_1", "name_2" and so on until
		/// CheckFileName accepts it. If intro's XHTML file already exists, intro_1 is used.
		/// </summary>
		private string GetTargetFileName(string dstPath, string filename)
		{
			int i = 1;
			string path = Path.Combine(dstPath, Path.ChangeExtension(filename, Const.Extensions.XHTML));
			while (!CheckFileName(path))
			{
				path = Path.Combine(dstPath, Path.ChangeExtension(filename + "_" + (i++), Const.Extensions.XHTML));
			}
			return path;
		}

		/// <summary>
		/// Fills the import maps by walking the tree. Folder nodes create matching directories
		/// under dstPath and recurse, other files become auxiliary copies, and documents get a
		/// target file or directory by mode.
		/// </summary>
		private void GetFiles(TreeNodeCollection nodes, string dstPath)
		{
			if (nodes.Count == 0) return;
			for (int i = 0; i < nodes.Count; i++)
			{
				string path = nodes[i].Tag.ToString();
				if (!this.IsDocumentFile(path))
				{
					DirectoryInfo info = new DirectoryInfo(path);
					// DirectoryInfo reports the Directory attribute only for real folders, which
					// separates folder nodes from non-document files.
					if ((info.Attributes & FileAttributes.Directory) == FileAttributes.Directory) // an aspolutely new item
					{
						string pstr = Path.Combine(dstPath, nodes[i].Text);
						if (!Directory.Exists(pstr))
						{
							Directory.CreateDirectory(pstr);
						}
						GetFiles(nodes[i].Nodes, pstr);
					}
					else
					{
						// Copying sends the file to the mirrored directory, otherwise it stays
						// where it is.
						_auxialaryFiles[path] = (rbCopyFilesTo.Checked) ? dstPath : Path.GetDirectoryName(path);
					}
				}
				else
				{
					bool convertToWord = rbWord.Checked && rbConvertWord.Checked;
					bool convertToHTML = rbHTML.Checked && rbConvertHTML.Checked;
					if (convertToHTML || convertToWord)
					{
						string destFile;

						if (rbCopyFilesTo.Checked)
						{
							// Converted targets go to the mirrored directory when copying, or next
							// to the source when leaving in place, numbered if the name is taken.
							destFile = GetTargetFileName(dstPath, Path.GetFileNameWithoutExtension(path));
						}
						else
						{
							destFile = GetTargetFileName(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
						}

						// The lower-cased key lets the converter find sources regardless of case.
						_importingDocs[path.ToLower()] = destFile;
						_docFiles[path] = destFile;
					}
					else
					{
						// Keep-format documents map to a directory, not a file; Import appends the
						// file name after copying.
						_docFiles[path] = rbCopyFilesTo.Checked ? dstPath : Path.GetDirectoryName(path);
						path = Path.Combine(dstPath, Path.GetFileName(path));
					}
				}
			}
		}

		/// <summary>
		/// Runs the import for the whole tree: clears and rebuilds the maps, copies auxiliary files
		/// first, then converts or copies each document and inserts it into the project panel. A
		/// progress step is shown per file.
		/// </summary>
		private void Import(TreeNodeCollection nodes, string path)
		{
			_importingDocs.Clear();
			_auxialaryFiles.Clear();
			_docFiles.Clear();

			// prepare files list
			GetFiles(nodes, path);

			// XHTML input is re-imported through the converter only when it is copied somewhere
			// else.
			bool convertToWord = rbWord.Checked && rbConvertWord.Checked;
			bool convertToHTML = rbHTML.Checked && rbConvertHTML.Checked;
			bool convertToXHTML = rbXHTML.Checked && rbCopyFilesTo.Checked;

			//handle keeping/removing local formatting options for selected document type (Word or HTML)
			bool isLocalFormattingToSave =
				((convertToWord && this.chbKeepLocalFormattingWord.Checked) ||
				(convertToHTML && this.chbKeepLocalFormattingHTML.Checked)) ? true : convertToXHTML;

			// current step position and value
			float delta = 100f / (_auxialaryFiles.Count + _docFiles.Count);
			// Each file advances progress by 100 divided by the file count; with 3 auxiliary files
			// and 1 document every step is 25.
			float step = 0;
			ShowStep(0, (int)delta);
			// progress for copying files
			foreach (string file in _auxialaryFiles.Keys)
			{
				_progress.ShowStatus(string.Format(Properties.Resources.sImportingDocument, Path.GetFileName(file)));
				string fromPath = _auxialaryFiles[file];

				SafeCopyFileTo(file, fromPath);

				step += delta;
				ShowStep((int)step, (int)(step + delta));
			}


			// Picks the converter input type from the selected branch; XHTML is used when neither
			// conversion applies.
			DocumentType docType = (convertToHTML ? DocumentType.Html : (convertToWord ? DocumentType.Doc : DocumentType.Xml));
			string styleMapFile = convertToWord ? this.txtStyleMapFile.Text : null;

			foreach (string file in _docFiles.Keys)
			{
				_progress.ShowStatus(string.Format(Properties.Resources.sImportingDocument, Path.GetFileName(file)));
				string fromDir = _docFiles[file];
				// For XHTML, destFile is the file's path in its mapped directory. Left in place,
				// this equals the source, so the compare below fails and the plain copy branch
				// runs, which then skips copying the same path.
				string destFile = convertToXHTML ? Path.Combine(fromDir, Path.GetFileName(file)) : fromDir;
				// Word/HTML conversion, or XHTML copied to a new place, goes through the
				// converter; kept Word/HTML files are only copied.
				if (convertToHTML || convertToWord || ((convertToXHTML) && (string.Compare(file, destFile, true) != 0)))
				{
					fromDir = destFile;
					Exception error;
					XHTMLConverterSupport converter = new XHTMLConverterSupport(_mainForm.Project, file, fromDir, docType,
						ConvertingOriginalFileActionMode.Leave, styleMapFile, false, false, null);
					// Every converter gets the full source-to-target map of this run.
					converter.ConvertingDocuments = _importingDocs;
					if (!converter.Convert(true, isLocalFormattingToSave, out error))
					{
						AddError(
							string.Format(Properties.Resources.sFileCannotBeConverted,
								file, error.Message),
							ErrorType.Error);
					}
				}
				else
				{
					SafeCopyFileTo(file, fromDir);
					fromDir = Path.Combine(fromDir, Path.GetFileName(file));
				}

				// Only files that actually exist after conversion or copy are added to the project
				// panel.
				if (File.Exists(fromDir))
				{
					DocProperties prop;
					// Title, style and single-topic flag are read from the file only for HTML and
					// XHTML imports into the main project. Other imports use empty defaults (not
					// single topic).
					if (!ForVariables && (rbXHTML.Checked || rbHTML.Checked))
					{
						prop = DocProperties.GetDefaultProperties(_mainForm.Project, fromDir,
							convertToHTML || rbXHTML.Checked,
							(_projectPanel.SelectedNode != null) ? _projectPanel.SelectedNode.Level + 1 : 1);
					}
					else
					{
						prop = new DocProperties();
					}

					// Multi-topic documents are placed at insert level 1 in the project, or 0 in
					// the variables view; single-topic ones use the default position.
					DocInsertPosition pos = new DocInsertPosition(_projectPanel.TreeView);
					if (!prop.SingleTopic)
					{
						int insertLevel = ForVariables ? 0 : 1;
						pos.Update(insertLevel, _mainForm.Project);
					}

					_projectPanel.TreeView.AddDocuments(new string[] { fromDir }, pos, prop.SingleTopic, prop.Title, prop.Style, false);
				}

				step += delta;
				ShowStep((int)step, (int)(step + delta));
			}
			// Forces the bar to complete even if the step sums fell short.
			ShowStep(100, 100);
		}

		/// <summary>
		/// Disables every action while work runs, keeping Remove off when nothing is selected.
		/// DoEvents repaints at once.
		/// </summary>
		private void ShowWaitCursor(bool show)
		{
			this.Cursor = show ? Cursors.WaitCursor : Cursors.Default;
			buttonBack.Enabled = !show;
			buttonCancel.Enabled = !show;
			buttonNext.Enabled = !show;
			btnAddFiles.Enabled = !show;
			btnAddFolder.Enabled = !show;
			btnRemove.Enabled = !show && (tvImport.SelectedNode != null);
			btnImportToBrowse.Enabled = !show;
			btnStyleMapBrowse.Enabled = !show;

			Application.DoEvents();
		}

		/// <summary>
		/// Filter for the selected type; XHTML is the fallback when neither Word nor HTML is
		/// checked.
		/// </summary>
		private string GetFilter()
		{
			if (rbWord.Checked)
				return Properties.Resources.sFileFilterOnlyWord;
			if (rbHTML.Checked)
				return Properties.Resources.sFileFilterHTML;

			return Properties.Resources.sFileFilterXHTML;
		}

		/// <summary>
		/// Splits the filter into patterns. In "Desc|*.doc;*.docx", odd positions after '|' hold
		/// pattern lists, giving "*.doc" and "*.docx".
		/// </summary>
		private void RefreshSearchPatterns()
		{
			string filter = GetFilter();

			List<string> patterns = new List<string>();

			String[] filtres = filter.Split('|');
			for (int i = 1; i < filtres.Length; i += 2)
			{
				patterns.AddRange(filtres[i].Split(';'));
			}
			_searchPatterns = patterns.ToArray();
		}
		#endregion

		#region ErrorGrid
		/// <summary>
		/// Builds the error grid once; later calls only empty the table.
		/// </summary>
		private void InitErrorGrid()
		{
			if (this._grid != null)
			{
				_tblErrors.Rows.Clear();
				return;
			}

			this._grid = new D2HErrorsGrid();

			this._grid.AutoGenerateColumns = false;
			this._grid.AllowEditing = false;
			this._grid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;

			this._grid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
			this._grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
			this._grid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this._grid.ShowSort = true;
			this._grid.AutoResize = false;
			this._grid.TabIndex = 1;
			this._grid.ShowCellLabels = false;
			this._grid.ExtendLastCol = true;
			this._grid.UseCompatibleTextRendering = true;

			this._grid.Styles.Normal.Trimming = StringTrimming.None;
			this._grid.Styles.Normal.Margins.Bottom += 1;
			this._grid.Styles.Normal.Margins.Top += 1;
			this._grid.Styles.Normal.WordWrap = true;

			this._grid.Styles.EmptyArea.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.None;
			this._grid.Styles[C1.Win.C1FlexGrid.CellStyleEnum.EmptyArea].BackColor = _grid.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Normal].BackColor = SystemColors.Window;

			this._grid.Cols.Count = 0;
			// A zero-height row 0 hides the header row.
			this._grid.Rows[0].Height = 0;

			C1.Win.C1FlexGrid.Column column;
			// The category column shows only an image, looked up by the integer ErrorType value
			// stored in the row.
			column = this._grid.Cols.Add();
			column.Width = 24;
			column.Name = CategoryColumnName;
			column.UserData = Properties.Resources.sCategoryColumnCaption;
			column.Caption = string.Empty;
			column.AllowEditing = false;
			column.AllowResizing = false;
			column.StyleNew.Display = C1.Win.C1FlexGrid.DisplayEnum.ImageOnly;
			column.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
			column.ImageMap = new Dictionary<int, Image>(2);
			((Dictionary<int, Image>)column.ImageMap).Add((int)ErrorType.Error, Properties.Resources.ErrorsFilterButton);
			((Dictionary<int, Image>)column.ImageMap).Add((int)ErrorType.Note, Properties.Resources.Note);

			column = this._grid.Cols.Add();
			column.Width = 200;
			column.Name = ErrorColumnName;
			column.Caption = string.Empty;
			column.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
			column.AllowEditing = false;

			panErrors.Controls.Add(this._grid);
			this._grid.BringToFront();

			// The DataTable is the grid's source; AddError writes to it and the grid follows.
			this._tblErrors = new DataTable(ErrorTableName);

			this._tblErrors.Columns.Add(CategoryColumnName, typeof(int));
			this._tblErrors.Columns.Add(ErrorColumnName, typeof(string));

			this._grid.DataSource = this._tblErrors;
		}

		/// <summary>
		/// Appends one message row and sizes its height to the wrapped text. Redraw is off
		/// meanwhile to avoid flicker.
		/// </summary>
		private void AddError(string error, ErrorType errorType)
		{
			_grid.Redraw = false;

			DataRow row = this._tblErrors.NewRow();
			// Grid rows are offset by one from table rows because row 0 is the hidden header.
			int pos = this._tblErrors.Rows.Count + 1;

			row[ErrorColumnName] = error;
			row[CategoryColumnName] = (int)errorType;

			this._tblErrors.Rows.Add(row);
			this._grid.AutoSizeRow(pos);

			_grid.Redraw = true;
		}
		#endregion

		/// <summary>
		/// Shows or clears an error icon on a text box, narrowing it by the icon's width while the
		/// icon would overlap the browse button and widening it back once the error clears.
		/// </summary>
		private void SetError(TextBox txt, Button btn, string error)
		{
			// correct width to prevent overlap button and warning icon
			if (txt.Left + txt.Width + _errProvider.Icon.Width > btn.Left && !string.IsNullOrEmpty(error))
			{
				txt.Width -= _errProvider.Icon.Width;
			}
			else if (txt.Left + txt.Width + _errProvider.Icon.Width < btn.Left && string.IsNullOrEmpty(error))
			{
				txt.Width += _errProvider.Icon.Width;
			}

			// shift icon to right a little
			_errProvider.SetIconPadding(txt, 3);
			// Icon goes 3 pixels right of the text box, centred vertically.
			_errProvider.SetIconAlignment(txt, ErrorIconAlignment.MiddleRight);

			// set error provider
			_errProvider.SetError(txt, error);
		}

		/// <summary>
		/// Validates the style map only when converting Word with a map; relative paths resolve
		/// against the project folder. In every other case the error is cleared and the map counts
		/// as valid.
		/// </summary>
		private bool ValidateMap()
		{
			if (rbWord.Checked && rbConvertWord.Checked && this.cbUseStyleMap.Checked)
			{
				string file = this.txtStyleMapFile.Text.Trim();
				string errorMessage;
				Exception error;

				if (Util.IsWellFormedPath(file, out error))
				{
					string path = GetFullPath(file);
					errorMessage = File.Exists(path) ? string.Empty : string.Format(Properties.Resources.sXHTMLMapFileNotExists, path);
				}
				else
				{
					errorMessage = error.Message;
				}

				SetError(txtStyleMapFile, btnStyleMapBrowse, errorMessage);

				return string.IsNullOrEmpty(errorMessage);
			}
			else
			{
				_errProvider.SetError(txtStyleMapFile, null);
			}
			return (true);
		}

		/// <summary>
		/// Copy mode needs a well-formed, writable, existing folder, which must also be a source
		/// folder in team projects; the first failing rule sets the message. Leave-in-place mode is
		/// always valid.
		/// </summary>
		private bool ValidateImportTo()
		{
			if (rbCopyFilesTo.Checked)
			{
				string path = this.txtImportTo.Text.Trim();
				string errorMessage = string.Empty;
				Exception error;

				if (Util.IsWellFormedPath(path, out error))
				{
					path = GetFullPath(path);

					if (!FilePermissions.CheckFileAccess(path, true))
					{
						errorMessage = string.Format(Properties.Resources.sNotEnoughAccessRights, path);
					}
					else if (!Directory.Exists(path))
					{
						errorMessage = string.Format(Properties.Resources.sDirectoryNotExist, path);
					}
					else if (_mainForm.Project.Team.Enabled && !_mainForm.Project.IsSourceFolder(path, (DocumentType)(-1)))
					{
						errorMessage = Properties.Resources.sTeamDocOutSource;
					}
				}
				else
				{
					errorMessage = error.Message;
				}

				SetError(txtImportTo, btnImportToBrowse, errorMessage);
				_isImportDirValid = string.IsNullOrEmpty(errorMessage);
			}
			else
			{
				this._errProvider.SetError(txtImportTo, null);
				_isImportDirValid = true;
			}

			return _isImportDirValid;
		}

		/// <summary>
		/// Paths inside the project folder become relative; others stay absolute.
		/// </summary>
		private string GetRelativePath(string path)
		{
			string folder = Path.GetDirectoryName(path);
			if (IO.IsInsideDirectory(this._mainForm.Project.Folder, folder))
			{
				return IO.GetRelativePath(path, this._mainForm.Project.Folder);
			}
			else
			{
				return path;
			}
		}

		private string GetFullPath(string path)
		{
			return IO.GetFullPath(this._mainForm.Project.Folder, path);
		}

		/// <summary>
		/// Climbs to the nearest existing ancestor, returning null or empty when none exists.
		/// </summary>
		private string GetExistingFolder(string path)
		{
			while (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
			{
				path = Path.GetDirectoryName(path);
			}
			return path;
		}

		/// <summary>
		/// Fills the box with the project's document source folder only when it is empty or already
		/// shows that folder, so a folder the user typed is kept.
		/// </summary>
		private void RefreshImportToFolder()
		{
			// Combine(ProjectFolder, sourceFolder)
			string fPath = GetRelativePath(this._mainForm.Project.GetDocumentSourceFolder());
			// importToTextbox
			string tbPath = this.txtImportTo.Text;

			if (string.IsNullOrEmpty(tbPath) || fPath == tbPath)
			{
				this.txtImportTo.Text = fPath;
			}

			ValidateImportTo();
		}

		/// <summary>
		/// A new target changes every node's target path, so icons and button state are recomputed
		/// in this order.
		/// </summary>
		private void ImportToFolderIsChanged()
		{
			ValidateImportTo();
			CheckFileNames();
			InitButtonState();
		}

		/// <summary>
		/// Shows the warning icon and text only in leave-in-place mode when some root node lies
		/// outside the project file's folder.
		/// </summary>
		private void CheckIfFilesInProjectFolder()
		{
			bool showWarning = true;
			// we should control if project file is inside the project, because if project file is outside we can take effect only in case
			// when target folder is inside the project (or is the same one)
			if (rbLeaveFilesInPlace.Checked)
			{
				string projFolder = Path.GetDirectoryName(_mainForm.Project.FileName);
				for (int i = 0; i < tvImport.Nodes.Count; i++)
				{
					string path = tvImport.Nodes[i].Tag.ToString();
					if (!FileWorks.IsPathWithinPath(path, projFolder))
					{
						showWarning = false;
						break;
					}
				}
			}
			this.pbWarning.Visible = !showWarning;
			this.lblLeaveFileDesc.Visible = !showWarning;
		}

		/// <summary>
		/// Start folder for the add dialogs: last browsed folder, then the document source folder
		/// (leave-in-place with a valid folder), then the default projects folder.
		/// </summary>
		private string GetDefaultFolder()
		{
			if (!string.IsNullOrEmpty(_lastSelectedFolder))
				return _lastSelectedFolder;
			if (rbLeaveFilesInPlace.Checked && _isImportDirValid)
				return _mainForm.Project.GetDocumentSourceFolder();

			return Util.GetDefaultProjectsFolder(null);
		}

		#region events
		/// <summary>
		/// Back from Import returns to the option page of the checked type, or to the type page for
		/// XHTML. Results has no case because Back is hidden there.
		/// </summary>
		private void buttonBack_Click(object sender, EventArgs e)
		{
			switch (_step)
			{
				case Steps.Word:
					_step = Steps.SelectDocType;
					break;
				case Steps.Html:
					_step = Steps.SelectDocType;
					break;
				case Steps.Import:
					if (this.rbHTML.Checked)
					{
						_step = Steps.Html;
					}
					else if (this.rbWord.Checked)
					{
						_step = Steps.Word;
					}
					else
					{
						_step = Steps.SelectDocType;
					}
					break;
			}
			tabWizard.SelectedIndex = (int)_step;

			InitButtonState();
		}

		/// <summary>
		/// Moves to the next step. The tab is not switched until the end, so the checks below still
		/// see the page being left: leaving the import page runs the import, and leaving the
		/// results page closes the dialog.
		/// </summary>
		private void buttonNext_Click(object sender, EventArgs e)
		{
			switch (_step)
			{
				case Steps.SelectDocType:
					if (this.rbHTML.Checked)
					{
						_step = Steps.Html;
					}
					else if (this.rbWord.Checked)
					{
						_step = Steps.Word;
					}
					else
					{
						_step = Steps.Import;
					}
					// Patterns are rebuilt only when leaving the type page, the only place the
					// type can change.
					RefreshSearchPatterns();
					break;
				case Steps.Word:
					_step = Steps.Import;
					break;
				case Steps.Html:
					_step = Steps.Import;
					break;
				case Steps.Import:
					_step = Steps.Results;
					break;
			}
			// Entering the import page rechecks every node against the current options.
			if (_step == Steps.Import)
			{
				CheckFileNames();
				CheckIfFilesInProjectFolder();
			}

			if (tabWizard.SelectedTab == tpResults)
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
				return;
			}

			// import files
			if (tabWizard.SelectedTab == tpImportItems)
			{
				// Import runs modally inside a progress form disposed at the end of the block.
				ShowWaitCursor(true);
				using (_progress = new ProgressForm(this, string.Format(Properties.Resources.sImportingDocument, "")))
				{
					string path = GetFullPath(txtImportTo.Text);
					_progress.StepTime = 400;
					if (tvImport.Nodes.Count > 0)
					{
						// Initial progress estimate by root count, replaced once Import knows the
						// real file count.
						ShowStep(0, 100 / tvImport.Nodes.Count);
					}
					Import(tvImport.Nodes, path);
					_progress.ShowStatus(100);
				}

				bool hasErorr = _tblErrors.Rows.Count > 0;
				bool hasNote = false;

				// Rename notes are added only for error-free conversions: one note per document
				// whose target base name differs ignoring case, such as intro becoming intro_1.
				if (!hasErorr && (ConvertDocuments))
				{
					// renaming note
					foreach (string fileFrom in _docFiles.Keys)
					{
						string fileFromName = Path.GetFileNameWithoutExtension(fileFrom).ToLower();
						string fileToName = Path.GetFileNameWithoutExtension(_docFiles[fileFrom]).ToLower();
						if (fileFromName != fileToName)
						{
							AddError(string.Format(Properties.Resources.sFileRenamed, fileFrom, Path.GetFileName(_docFiles[fileFrom])), ErrorType.Note);
						}
					}

					hasNote = _tblErrors.Rows.Count > 0;
					if (hasNote)
					{
						// With notes shown, the success message is centred vertically between the
						// title and the grid.
						int verticalPosition = lblResultsTitle.Bottom + (panErrors.Top - lblResultsTitle.Bottom - lblSuccess.Height) / 2;
						lblSuccessImage.Top = verticalPosition;
						lblSuccess.Top = verticalPosition;
					}
				}


				// The grid panel appears when there are errors or notes; the failure label and the
				// success label with its image are mutually exclusive.
				panErrors.Visible = hasErorr ? true: hasNote;
				lblResult.Visible = hasErorr;
				lblSuccess.Visible = !hasErorr;
				lblSuccessImage.Visible = !hasErorr;
				_grid.Visible = hasErorr ? true : hasNote;

				ShowWaitCursor(false);
			}

			tabWizard.SelectedIndex = (int)_step;
			Application.DoEvents();
			InitButtonState();
			InitControlState();
			RefreshImportToFolder();
		}

		/// <summary>
		/// Adds chosen files at the root level. Only document types are allowed here, and the last
		/// folder is taken from the first selected file.
		/// </summary>
		private void btnAddFiles_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = GetFilter();
				dialog.Multiselect = true;
				dialog.CheckFileExists = true;
				dialog.Title = Properties.Resources.sAddFilesForImportTitle;
				dialog.InitialDirectory = GetDefaultFolder();
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					this.ShowWaitCursor(true);
					_whatToAdd = AddingFiles.OnlyDocuments; // we should add documents only, with specific extensions
					this.AddFiles(this.tvImport.Nodes, dialog.FileNames);
					this.ShowWaitCursor(false);
					this.TreeViewChanged();
					_lastSelectedFolder = Path.GetDirectoryName(dialog.FileName);

					CheckFileNames();
					CheckIfFilesInProjectFolder();
				}
			}
		}

		/// <summary>
		/// Adds the chosen folder's contents after CheckFolder accepts it. A dialog reports when
		/// nothing new arrived, and the folder is remembered even when rejected.
		/// </summary>
		private void btnAddFolder_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.SelectedPath = GetDefaultFolder();
				dialog.ShowNewFolderButton = false;
				dialog.Description = Properties.Resources.sAddFolderForImportDesc;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					if (CheckFolder(dialog.SelectedPath))
					{
						int count = this.tvImport.Nodes.Count;
						ShowWaitCursor(true);
						_whatToAdd = AddingFiles.Default; // when we add a directory, we may add all files or document files only. User can change it
						AddFolder(tvImport.Nodes, dialog.SelectedPath);
						ShowWaitCursor(false);

						TreeViewChanged();
						if (count == tvImport.Nodes.Count)
						{
							MessageBox.Show(Properties.Resources.sNothingIsAdded,
								Properties.Resources.sApplicationName,
								MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
						}
					}
					_lastSelectedFolder = dialog.SelectedPath;

					CheckFileNames();
					CheckIfFilesInProjectFolder();
				}
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			RemoveSelectedNode();
		}

		/// <summary>
		/// Removes the selected node with its whole subtree, then updates buttons and the location
		/// warning.
		/// </summary>
		private void RemoveSelectedNode()
		{
			if (tvImport.SelectedNode != null)
			{
				tvImport.SelectedNode.Remove();
				TreeViewChanged();
				CheckIfFilesInProjectFolder();
			}
		}

		/// <summary>
		/// Starts the dialog in the current map's folder when that path is well formed and exists,
		/// otherwise in the default map's folder. A chosen file inside the project is stored
		/// relative.
		/// </summary>
		private void btnStyleMapBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				this.txtStyleMapFile.Text = txtStyleMapFile.Text.Trim();
				dialog.Title = Properties.Resources.sChooseXHTMLMappingFile;

				string initialDir;

				Exception error;
				if (!string.IsNullOrEmpty(txtStyleMapFile.Text) && Util.IsWellFormedPath(txtStyleMapFile.Text, out error))
				{
					string path = Path.GetDirectoryName(txtStyleMapFile.Text);
					initialDir = path;
					if (!string.IsNullOrEmpty(path) && Directory.Exists(initialDir = path))
					{
						dialog.InitialDirectory = initialDir;
					}
					else
					{
						dialog.InitialDirectory = Path.GetDirectoryName(XHTMLConverterSupport.GetXHTMLDefaultMap());
					}
				}
				else
				{
					dialog.InitialDirectory = Path.GetDirectoryName(XHTMLConverterSupport.GetXHTMLDefaultMap());
				}

				dialog.Filter = Properties.Resources.sFileFilterMap;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					txtStyleMapFile.Text = IO.IsInsideDirectory(_mainForm.Project.Folder, dialog.FileName) ?
						IO.GetRelativePath(dialog.FileName, _mainForm.Project.Folder) : dialog.FileName;
				}
			}
		}
		/// <summary>
		/// Shared by the three type radios. Any type change empties the tree, because its contents
		/// were filtered by the old type; it fires once for the radio unchecked and once for the
		/// one checked.
		/// </summary>
		private void rbWord_CheckedChanged(object sender, EventArgs e)
		{
			tvImport.Nodes.Clear();
			TreeViewChanged();
		}
		private void tvImport_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				RemoveSelectedNode();
			}
		}

		private void tvImport_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeViewChanged(false);
		}

		/// <summary>
		/// Any map edit revalidates and may enable or disable Import.
		/// </summary>
		private void txtStyleMapFile_TextChanged(object sender, EventArgs e)
		{
			ValidateMap();
			InitButtonState();
		}

		/// <summary>
		/// Unchecking the map disables its input and clears any map error.
		/// </summary>
		private void cbUseStyleMap_CheckedChanged(object sender, EventArgs e)
		{
			this.txtStyleMapFile.Enabled = this.cbUseStyleMap.Checked;
			this.btnStyleMapBrowse.Enabled = this.cbUseStyleMap.Checked;
			ValidateMap();
			InitButtonState();
		}

		/// <summary>
		/// Starts browsing at the nearest existing folder of the current path. The chosen folder is
		/// stored relative when inside the project.
		/// </summary>
		private void btnImportToBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				this.txtImportTo.Text = txtImportTo.Text.Trim();
				dialog.Description = Properties.Resources.sSelectImportFolderDesc;

				Exception error;
				string path = this.txtImportTo.Text;
				if (!string.IsNullOrEmpty(path) && Util.IsWellFormedPath(path, out error))
				{
					dialog.SelectedPath = GetExistingFolder(GetFullPath(path));
				}

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					txtImportTo.Text = GetRelativePath(dialog.SelectedPath);
					ImportToFolderIsChanged();
				}
			}
		}
		/// <summary>
		/// Every keystroke revalidates the folder and rechecks all node names.
		/// </summary>
		private void txtImportTo_TextChanged(object sender, EventArgs e)
		{
			ImportToFolderIsChanged();
		}

		/// <summary>
		/// The folder box applies only to copy mode; switching modes changes every node's target
		/// path.
		/// </summary>
		private void rbCopyFilesTo_CheckedChanged(object sender, EventArgs e)
		{
			txtImportTo.Enabled = rbCopyFilesTo.Checked;
			btnImportToBrowse.Enabled = rbCopyFilesTo.Checked;
			ImportToFolderIsChanged();
			CheckIfFilesInProjectFolder();
		}

		/// <summary>
		/// Keep-local-formatting is reset when convert is unchecked, so a stale tick cannot reach
		/// Import.
		/// </summary>
		private void rbConvertWord_CheckedChanged(object sender, EventArgs e)
		{
			bool enabled = this.rbConvertWord.Checked;
			this.chbKeepLocalFormattingWord.Enabled = enabled;
			this.lblConvertWordToXHTMLCaution.Enabled = enabled;

			if (!enabled)
			{
				this.chbKeepLocalFormattingWord.Checked = false;
			}
		}

		private void rbConvertHTML_CheckedChanged(object sender, EventArgs e)
		{
			bool enabled = this.rbConvertHTML.Checked;
			this.chbKeepLocalFormattingHTML.Enabled = enabled;
			this.lblConvertHTMLToXHTMLCaution.Enabled = enabled;

			if (!enabled)
			{
				this.chbKeepLocalFormattingHTML.Checked = false;
			}
		}
		#endregion

		#region Designer code

		/// <summary>
		/// Releases the designer container and the components it owns.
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
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The order of tabWizard.Controls.Add fixes the page indices that Steps
		/// relies on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonBack = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tpImportItems = new System.Windows.Forms.TabPage();
			this.pbWarning = new System.Windows.Forms.PictureBox();
			this.lblLeaveFileDesc = new System.Windows.Forms.Label();
			this.rbCopyFilesTo = new System.Windows.Forms.RadioButton();
			this.rbLeaveFilesInPlace = new System.Windows.Forms.RadioButton();
			this.btnImportToBrowse = new System.Windows.Forms.Button();
			this.txtImportTo = new System.Windows.Forms.TextBox();
			this.lblSelectObjectsDesc = new System.Windows.Forms.Label();
			this.cbUseStyleMap = new System.Windows.Forms.CheckBox();
			this.btnStyleMapBrowse = new System.Windows.Forms.Button();
			this.txtStyleMapFile = new System.Windows.Forms.TextBox();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAddFolder = new System.Windows.Forms.Button();
			this.btnAddFiles = new System.Windows.Forms.Button();
			this.tvImport = new System.Windows.Forms.TreeView();
			this.ilFileIcons = new System.Windows.Forms.ImageList(this.components);
			this.lblSelectObjectsTitle = new System.Windows.Forms.Label();
			this.tpKeepOrConvertWord = new System.Windows.Forms.TabPage();
			this.lblConvertWordToXHTML = new System.Windows.Forms.Label();
			this.lblKeepWord = new System.Windows.Forms.Label();
			this.rbConvertWord = new System.Windows.Forms.RadioButton();
			this.rbKeepWord = new System.Windows.Forms.RadioButton();
			this.lblDescConvertWord = new System.Windows.Forms.Label();
			this.lblTitleWhatToDoWord = new System.Windows.Forms.Label();
			this.tpDocumentType = new System.Windows.Forms.TabPage();
			this.pbXHTML = new System.Windows.Forms.PictureBox();
			this.rbXHTML = new System.Windows.Forms.RadioButton();
			this.pbWord = new System.Windows.Forms.PictureBox();
			this.pbHTML = new System.Windows.Forms.PictureBox();
			this.lblSelectModeTitle = new System.Windows.Forms.Label();
			this.rbHTML = new System.Windows.Forms.RadioButton();
			this.rbWord = new System.Windows.Forms.RadioButton();
			this.tabWizard = new System.Windows.Forms.TabControl();
			this.tpKeepOrConvertHTML = new System.Windows.Forms.TabPage();
			this.rbConvertHTML = new System.Windows.Forms.RadioButton();
			this.lblConvertHTMLToXHTML = new System.Windows.Forms.Label();
			this.lblKeepHTML = new System.Windows.Forms.Label();
			this.rbKeepHTML = new System.Windows.Forms.RadioButton();
			this.lblDescConvertHTML = new System.Windows.Forms.Label();
			this.lblTitleWhatToDoHTML = new System.Windows.Forms.Label();
			this.tpResults = new System.Windows.Forms.TabPage();
			this.lblResult = new System.Windows.Forms.Label();
			this.lblSuccess = new System.Windows.Forms.Label();
			this.lblSuccessImage = new System.Windows.Forms.Label();
			this.panErrors = new System.Windows.Forms.Panel();
			this.lblResultsTitle = new System.Windows.Forms.Label();
			this.lblConvertWordToXHTMLCaution = new System.Windows.Forms.Label();
			this.chbKeepLocalFormattingWord = new System.Windows.Forms.CheckBox();
			this.chbKeepLocalFormattingHTML = new System.Windows.Forms.CheckBox();
			this._errProvider = new C1.Util.ErrorProviderFixed(this.components);
			this.lblConvertHTMLToXHTMLCaution = new System.Windows.Forms.Label();
			this.tpImportItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
			this.tpKeepOrConvertWord.SuspendLayout();
			this.tpDocumentType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbXHTML)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbWord)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHTML)).BeginInit();
			this.tabWizard.SuspendLayout();
			this.tpKeepOrConvertHTML.SuspendLayout();
			this.tpResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._errProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonBack
			// 
			this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBack.Location = new System.Drawing.Point(218, 389);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(91, 25);
			this.buttonBack.TabIndex = 1;
			this.buttonBack.Text = "< &Back";
			this.buttonBack.UseVisualStyleBackColor = true;
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNext.Location = new System.Drawing.Point(315, 389);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(91, 25);
			this.buttonNext.TabIndex = 2;
			this.buttonNext.Text = "&Next >";
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(412, 389);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(91, 25);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// tpImportItems
			// 
			this.tpImportItems.Controls.Add(this.pbWarning);
			this.tpImportItems.Controls.Add(this.lblLeaveFileDesc);
			this.tpImportItems.Controls.Add(this.rbCopyFilesTo);
			this.tpImportItems.Controls.Add(this.rbLeaveFilesInPlace);
			this.tpImportItems.Controls.Add(this.btnImportToBrowse);
			this.tpImportItems.Controls.Add(this.txtImportTo);
			this.tpImportItems.Controls.Add(this.lblSelectObjectsDesc);
			this.tpImportItems.Controls.Add(this.cbUseStyleMap);
			this.tpImportItems.Controls.Add(this.btnStyleMapBrowse);
			this.tpImportItems.Controls.Add(this.txtStyleMapFile);
			this.tpImportItems.Controls.Add(this.btnRemove);
			this.tpImportItems.Controls.Add(this.btnAddFolder);
			this.tpImportItems.Controls.Add(this.btnAddFiles);
			this.tpImportItems.Controls.Add(this.tvImport);
			this.tpImportItems.Controls.Add(this.lblSelectObjectsTitle);
			this.tpImportItems.Location = new System.Drawing.Point(4, 25);
			this.tpImportItems.Name = "tpImportItems";
			this.tpImportItems.Padding = new System.Windows.Forms.Padding(3);
			this.tpImportItems.Size = new System.Drawing.Size(507, 354);
			this.tpImportItems.TabIndex = 2;
			this.tpImportItems.Text = "tabPage1";
			this.tpImportItems.UseVisualStyleBackColor = true;
			// 
			// pbWarning
			// 
			this.pbWarning.Image = Properties.Resources.warning_16x16;
			this.pbWarning.Location = new System.Drawing.Point(26, 315);
			this.pbWarning.Name = "pbWarning";
			this.pbWarning.Size = new System.Drawing.Size(16, 16);
			this.pbWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbWarning.TabIndex = 14;
			this.pbWarning.TabStop = false;
			// 
			// lblLeaveFileDesc
			// 
			this.lblLeaveFileDesc.Location = new System.Drawing.Point(48, 307);
			this.lblLeaveFileDesc.Name = "lblLeaveFileDesc";
			this.lblLeaveFileDesc.Size = new System.Drawing.Size(451, 42);
			this.lblLeaveFileDesc.TabIndex = 13;
			this.lblLeaveFileDesc.Text = "Source documents should be stored in your project's source document folder. Storing them elsewhere is not recommended, because references to external files may be broken in your help targets.";
			// 
			// rbCopyFilesTo
			// 
			this.rbCopyFilesTo.AutoSize = true;
			this.rbCopyFilesTo.Checked = true;
			this.rbCopyFilesTo.Location = new System.Drawing.Point(10, 262);
			this.rbCopyFilesTo.Name = "rbCopyFilesTo";
			this.rbCopyFilesTo.Size = new System.Drawing.Size(85, 17);
			this.rbCopyFilesTo.TabIndex = 8;
			this.rbCopyFilesTo.TabStop = true;
			this.rbCopyFilesTo.Text = "&Copy files to:";
			this.rbCopyFilesTo.UseVisualStyleBackColor = true;
			this.rbCopyFilesTo.CheckedChanged += new System.EventHandler(this.rbCopyFilesTo_CheckedChanged);
			// 
			// rbLeaveFilesInPlace
			// 
			this.rbLeaveFilesInPlace.AutoSize = true;
			this.rbLeaveFilesInPlace.Location = new System.Drawing.Point(10, 288);
			this.rbLeaveFilesInPlace.Name = "rbLeaveFilesInPlace";
			this.rbLeaveFilesInPlace.Size = new System.Drawing.Size(187, 17);
			this.rbLeaveFilesInPlace.TabIndex = 12;
			this.rbLeaveFilesInPlace.Text = "&Leave files at their original location";
			this.rbLeaveFilesInPlace.UseVisualStyleBackColor = true;
			// 
			// btnImportToBrowse
			// 
			this.btnImportToBrowse.Location = new System.Drawing.Point(367, 259);
			this.btnImportToBrowse.Name = "btnImportToBrowse";
			this.btnImportToBrowse.Size = new System.Drawing.Size(29, 23);
			this.btnImportToBrowse.TabIndex = 11;
			this.btnImportToBrowse.Text = "...";
			this.btnImportToBrowse.UseVisualStyleBackColor = true;
			this.btnImportToBrowse.Click += new System.EventHandler(this.btnImportToBrowse_Click);
			// 
			// txtImportTo
			// 
			this.txtImportTo.Location = new System.Drawing.Point(138, 261);
			this.txtImportTo.Name = "txtImportTo";
			this.txtImportTo.Size = new System.Drawing.Size(223, 20);
			this.txtImportTo.TabIndex = 10;
			this.txtImportTo.TextChanged += new System.EventHandler(this.txtImportTo_TextChanged);
			// 
			// lblSelectObjectsDesc
			// 
			this.lblSelectObjectsDesc.Location = new System.Drawing.Point(8, 50);
			this.lblSelectObjectsDesc.Name = "lblSelectObjectsDesc";
			this.lblSelectObjectsDesc.Size = new System.Drawing.Size(491, 33);
			this.lblSelectObjectsDesc.TabIndex = 0;
			this.lblSelectObjectsDesc.Text = "Doc-To-Help will import all files and folders added below.";
			// 
			// cbUseStyleMap
			// 
			this.cbUseStyleMap.AutoSize = true;
			this.cbUseStyleMap.Checked = true;
			this.cbUseStyleMap.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUseStyleMap.Location = new System.Drawing.Point(10, 230);
			this.cbUseStyleMap.Name = "cbUseStyleMap";
			this.cbUseStyleMap.Size = new System.Drawing.Size(124, 17);
			this.cbUseStyleMap.TabIndex = 5;
			this.cbUseStyleMap.Text = "Use Word style &map:";
			this.cbUseStyleMap.UseVisualStyleBackColor = true;
			this.cbUseStyleMap.CheckedChanged += new System.EventHandler(this.cbUseStyleMap_CheckedChanged);
			// 
			// btnStyleMapBrowse
			// 
			this.btnStyleMapBrowse.Location = new System.Drawing.Point(367, 225);
			this.btnStyleMapBrowse.Name = "btnStyleMapBrowse";
			this.btnStyleMapBrowse.Size = new System.Drawing.Size(29, 23);
			this.btnStyleMapBrowse.TabIndex = 7;
			this.btnStyleMapBrowse.Text = "...";
			this.btnStyleMapBrowse.UseVisualStyleBackColor = true;
			this.btnStyleMapBrowse.Click += new System.EventHandler(this.btnStyleMapBrowse_Click);
			// 
			// txtStyleMapFile
			// 
			this.txtStyleMapFile.Location = new System.Drawing.Point(138, 227);
			this.txtStyleMapFile.Name = "txtStyleMapFile";
			this.txtStyleMapFile.Size = new System.Drawing.Size(223, 20);
			this.txtStyleMapFile.TabIndex = 6;
			this.txtStyleMapFile.TextChanged += new System.EventHandler(this.txtStyleMapFile_TextChanged);
			// 
			// btnRemove
			// 
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new System.Drawing.Point(405, 179);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(94, 23);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAddFolder
			// 
			this.btnAddFolder.Location = new System.Drawing.Point(405, 140);
			this.btnAddFolder.Name = "btnAddFolder";
			this.btnAddFolder.Size = new System.Drawing.Size(94, 23);
			this.btnAddFolder.TabIndex = 2;
			this.btnAddFolder.Text = "A&dd folder...";
			this.btnAddFolder.UseVisualStyleBackColor = true;
			this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
			// 
			// btnAddFiles
			// 
			this.btnAddFiles.Location = new System.Drawing.Point(405, 101);
			this.btnAddFiles.Name = "btnAddFiles";
			this.btnAddFiles.Size = new System.Drawing.Size(94, 23);
			this.btnAddFiles.TabIndex = 1;
			this.btnAddFiles.Text = "&Add file(s)...";
			this.btnAddFiles.UseVisualStyleBackColor = true;
			this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
			// 
			// tvImport
			// 
			this.tvImport.HideSelection = false;
			this.tvImport.ImageIndex = 0;
			this.tvImport.ImageList = this.ilFileIcons;
			this.tvImport.Location = new System.Drawing.Point(8, 86);
			this.tvImport.Name = "tvImport";
			this.tvImport.SelectedImageIndex = 0;
			this.tvImport.ShowNodeToolTips = true;
			this.tvImport.Size = new System.Drawing.Size(388, 131);
			this.tvImport.TabIndex = 0;
			this.tvImport.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvImport_AfterSelect);
			this.tvImport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvImport_KeyDown);
			// 
			// ilFileIcons
			// 
			this.ilFileIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilFileIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.ilFileIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblSelectObjectsTitle
			// 
			this.lblSelectObjectsTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSelectObjectsTitle.AutoSize = true;
			this.lblSelectObjectsTitle.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblSelectObjectsTitle.Location = new System.Drawing.Point(6, 6);
			this.lblSelectObjectsTitle.Name = "lblSelectObjectsTitle";
			this.lblSelectObjectsTitle.Size = new System.Drawing.Size(312, 25);
			this.lblSelectObjectsTitle.TabIndex = 0;
			this.lblSelectObjectsTitle.Text = "Select Files or Folders to Import";
			// 
			// tpKeepOrConvertWord
			// 
			this.tpKeepOrConvertWord.Controls.Add(this.lblConvertWordToXHTMLCaution);
			this.tpKeepOrConvertWord.Controls.Add(this.chbKeepLocalFormattingWord);
			this.tpKeepOrConvertWord.Controls.Add(this.lblConvertWordToXHTML);
			this.tpKeepOrConvertWord.Controls.Add(this.lblKeepWord);
			this.tpKeepOrConvertWord.Controls.Add(this.rbConvertWord);
			this.tpKeepOrConvertWord.Controls.Add(this.rbKeepWord);
			this.tpKeepOrConvertWord.Controls.Add(this.lblDescConvertWord);
			this.tpKeepOrConvertWord.Controls.Add(this.lblTitleWhatToDoWord);
			this.tpKeepOrConvertWord.Location = new System.Drawing.Point(4, 25);
			this.tpKeepOrConvertWord.Name = "tpKeepOrConvertWord";
			this.tpKeepOrConvertWord.Padding = new System.Windows.Forms.Padding(3);
			this.tpKeepOrConvertWord.Size = new System.Drawing.Size(507, 354);
			this.tpKeepOrConvertWord.TabIndex = 3;
			this.tpKeepOrConvertWord.Text = "tabPage1";
			this.tpKeepOrConvertWord.UseVisualStyleBackColor = true;
			// 
			// lblConvertWordToXHTML
			// 
			this.lblConvertWordToXHTML.Location = new System.Drawing.Point(41, 201);
			this.lblConvertWordToXHTML.Name = "lblConvertWordToXHTML";
			this.lblConvertWordToXHTML.Size = new System.Drawing.Size(458, 38);
			this.lblConvertWordToXHTML.TabIndex = 8;
			this.lblConvertWordToXHTML.Text = "Doc-To Help will convert your Word file(s) to XHTML so that you can work with them in Doc-To-Help’s editor.";
			// 
			// lblKeepWord
			// 
			this.lblKeepWord.Location = new System.Drawing.Point(41, 134);
			this.lblKeepWord.Name = "lblKeepWord";
			this.lblKeepWord.Size = new System.Drawing.Size(458, 33);
			this.lblKeepWord.TabIndex = 6;
			this.lblKeepWord.Text = "Your files will be added to the project and you can continue working in Word.";
			// 
			// rbConvertWord
			// 
			this.rbConvertWord.AutoSize = true;
			this.rbConvertWord.Location = new System.Drawing.Point(10, 178);
			this.rbConvertWord.Name = "rbConvertWord";
			this.rbConvertWord.Size = new System.Drawing.Size(114, 17);
			this.rbConvertWord.TabIndex = 2;
			this.rbConvertWord.Text = "&Convert to XHTML";
			this.rbConvertWord.UseVisualStyleBackColor = true;
			this.rbConvertWord.CheckedChanged += new System.EventHandler(this.rbConvertWord_CheckedChanged);
			// 
			// rbKeepWord
			// 
			this.rbKeepWord.AutoSize = true;
			this.rbKeepWord.Checked = true;
			this.rbKeepWord.Location = new System.Drawing.Point(10, 110);
			this.rbKeepWord.Name = "rbKeepWord";
			this.rbKeepWord.Size = new System.Drawing.Size(145, 17);
			this.rbKeepWord.TabIndex = 1;
			this.rbKeepWord.TabStop = true;
			this.rbKeepWord.Text = "&Keep my content in Word";
			this.rbKeepWord.UseVisualStyleBackColor = true;
			// 
			// lblDescConvertWord
			// 
			this.lblDescConvertWord.Location = new System.Drawing.Point(8, 57);
			this.lblDescConvertWord.Name = "lblDescConvertWord";
			this.lblDescConvertWord.Size = new System.Drawing.Size(491, 44);
			this.lblDescConvertWord.TabIndex = 0;
			this.lblDescConvertWord.Text = "Doc-To-Help allows you to work in Microsoft® Word or convert the file(s) to XHTML for editing in the built-in editor.";
			// 
			// lblTitleWhatToDoWord
			// 
			this.lblTitleWhatToDoWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitleWhatToDoWord.AutoSize = true;
			this.lblTitleWhatToDoWord.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblTitleWhatToDoWord.Location = new System.Drawing.Point(6, 6);
			this.lblTitleWhatToDoWord.Name = "lblTitleWhatToDoWord";
			this.lblTitleWhatToDoWord.Size = new System.Drawing.Size(249, 25);
			this.lblTitleWhatToDoWord.TabIndex = 0;
			this.lblTitleWhatToDoWord.Text = "Choose an Import Option";
			// 
			// tpDocumentType
			// 
			this.tpDocumentType.Controls.Add(this.pbXHTML);
			this.tpDocumentType.Controls.Add(this.rbXHTML);
			this.tpDocumentType.Controls.Add(this.pbWord);
			this.tpDocumentType.Controls.Add(this.pbHTML);
			this.tpDocumentType.Controls.Add(this.lblSelectModeTitle);
			this.tpDocumentType.Controls.Add(this.rbHTML);
			this.tpDocumentType.Controls.Add(this.rbWord);
			this.tpDocumentType.Location = new System.Drawing.Point(4, 25);
			this.tpDocumentType.Name = "tpDocumentType";
			this.tpDocumentType.Size = new System.Drawing.Size(507, 354);
			this.tpDocumentType.TabIndex = 7;
			this.tpDocumentType.Text = "tabPage1";
			this.tpDocumentType.UseVisualStyleBackColor = true;
			// 
			// pbXHTML
			// 
			this.pbXHTML.Image = Properties.Resources.xhtmldocs_48x48;
			this.pbXHTML.Location = new System.Drawing.Point(10, 212);
			this.pbXHTML.Name = "pbXHTML";
			this.pbXHTML.Size = new System.Drawing.Size(48, 48);
			this.pbXHTML.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbXHTML.TabIndex = 10;
			this.pbXHTML.TabStop = false;
			// 
			// rbXHTML
			// 
			this.rbXHTML.AutoSize = true;
			this.rbXHTML.Location = new System.Drawing.Point(65, 228);
			this.rbXHTML.Name = "rbXHTML";
			this.rbXHTML.Size = new System.Drawing.Size(89, 17);
			this.rbXHTML.TabIndex = 3;
			this.rbXHTML.Text = "&XHTML (.xml)";
			this.rbXHTML.UseVisualStyleBackColor = true;
			this.rbXHTML.CheckedChanged += new System.EventHandler(this.rbWord_CheckedChanged);
			// 
			// pbWord
			// 
			this.pbWord.Image = Properties.Resources.WordDocs;
			this.pbWord.Location = new System.Drawing.Point(10, 74);
			this.pbWord.Name = "pbWord";
			this.pbWord.Size = new System.Drawing.Size(48, 48);
			this.pbWord.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbWord.TabIndex = 8;
			this.pbWord.TabStop = false;
			// 
			// pbHTML
			// 
			this.pbHTML.Image = Properties.Resources.IeDocs;
			this.pbHTML.Location = new System.Drawing.Point(10, 143);
			this.pbHTML.Name = "pbHTML";
			this.pbHTML.Size = new System.Drawing.Size(48, 48);
			this.pbHTML.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbHTML.TabIndex = 7;
			this.pbHTML.TabStop = false;
			// 
			// lblSelectModeTitle
			// 
			this.lblSelectModeTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSelectModeTitle.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblSelectModeTitle.Location = new System.Drawing.Point(6, 6);
			this.lblSelectModeTitle.Name = "lblSelectModeTitle";
			this.lblSelectModeTitle.Size = new System.Drawing.Size(493, 75);
			this.lblSelectModeTitle.TabIndex = 0;
			this.lblSelectModeTitle.Text = "Choose the Type of Document to Import";
			// 
			// rbHTML
			// 
			this.rbHTML.AutoSize = true;
			this.rbHTML.Location = new System.Drawing.Point(65, 159);
			this.rbHTML.Name = "rbHTML";
			this.rbHTML.Size = new System.Drawing.Size(121, 17);
			this.rbHTML.TabIndex = 2;
			this.rbHTML.Text = "&HTML (.htm or .html)";
			this.rbHTML.UseVisualStyleBackColor = true;
			this.rbHTML.CheckedChanged += new System.EventHandler(this.rbWord_CheckedChanged);
			// 
			// rbWord
			// 
			this.rbWord.AutoSize = true;
			this.rbWord.Checked = true;
			this.rbWord.Location = new System.Drawing.Point(65, 90);
			this.rbWord.Name = "rbWord";
			this.rbWord.Size = new System.Drawing.Size(176, 17);
			this.rbWord.TabIndex = 1;
			this.rbWord.TabStop = true;
			this.rbWord.Text = "Microsoft® &Word (.doc or .docx)";
			this.rbWord.UseVisualStyleBackColor = true;
			this.rbWord.CheckedChanged += new System.EventHandler(this.rbWord_CheckedChanged);
			// 
			// tabWizard
			// 
			this.tabWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tabWizard.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabWizard.Controls.Add(this.tpDocumentType);
			this.tabWizard.Controls.Add(this.tpKeepOrConvertWord);
			this.tabWizard.Controls.Add(this.tpKeepOrConvertHTML);
			this.tabWizard.Controls.Add(this.tpImportItems);
			this.tabWizard.Controls.Add(this.tpResults);
			this.tabWizard.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tabWizard.Location = new System.Drawing.Point(0, 0);
			this.tabWizard.Name = "tabWizard";
			this.tabWizard.SelectedIndex = 0;
			this.tabWizard.Size = new System.Drawing.Size(515, 383);
			this.tabWizard.TabIndex = 0;
			this.tabWizard.TabStop = false;
			// 
			// tpKeepOrConvertHTML
			// 
			this.tpKeepOrConvertHTML.Controls.Add(this.lblConvertHTMLToXHTMLCaution);
			this.tpKeepOrConvertHTML.Controls.Add(this.chbKeepLocalFormattingHTML);
			this.tpKeepOrConvertHTML.Controls.Add(this.rbConvertHTML);
			this.tpKeepOrConvertHTML.Controls.Add(this.lblConvertHTMLToXHTML);
			this.tpKeepOrConvertHTML.Controls.Add(this.lblKeepHTML);
			this.tpKeepOrConvertHTML.Controls.Add(this.rbKeepHTML);
			this.tpKeepOrConvertHTML.Controls.Add(this.lblDescConvertHTML);
			this.tpKeepOrConvertHTML.Controls.Add(this.lblTitleWhatToDoHTML);
			this.tpKeepOrConvertHTML.Location = new System.Drawing.Point(4, 25);
			this.tpKeepOrConvertHTML.Name = "tpKeepOrConvertHTML";
			this.tpKeepOrConvertHTML.Size = new System.Drawing.Size(507, 354);
			this.tpKeepOrConvertHTML.TabIndex = 8;
			this.tpKeepOrConvertHTML.Text = "tabPage1";
			this.tpKeepOrConvertHTML.UseVisualStyleBackColor = true;
			// 
			// rbConvertHTML
			// 
			this.rbConvertHTML.AutoSize = true;
			this.rbConvertHTML.Location = new System.Drawing.Point(10, 178);
			this.rbConvertHTML.Name = "rbConvertHTML";
			this.rbConvertHTML.Size = new System.Drawing.Size(114, 17);
			this.rbConvertHTML.TabIndex = 2;
			this.rbConvertHTML.Text = "&Convert to XHTML";
			this.rbConvertHTML.UseVisualStyleBackColor = true;
			this.rbConvertHTML.CheckedChanged += new System.EventHandler(this.rbConvertHTML_CheckedChanged);
			// 
			// lblConvertHTMLToXHTML
			// 
			this.lblConvertHTMLToXHTML.Location = new System.Drawing.Point(41, 201);
			this.lblConvertHTMLToXHTML.Name = "lblConvertHTMLToXHTML";
			this.lblConvertHTMLToXHTML.Size = new System.Drawing.Size(458, 63);
			this.lblConvertHTMLToXHTML.TabIndex = 13;
			this.lblConvertHTMLToXHTML.Text = "Doc-To Help will convert your HTML file(s) to XHTML so that you can work with them in Doc-To-Help’s editor.";
			// 
			// lblKeepHTML
			// 
			this.lblKeepHTML.Location = new System.Drawing.Point(41, 134);
			this.lblKeepHTML.Name = "lblKeepHTML";
			this.lblKeepHTML.Size = new System.Drawing.Size(458, 33);
			this.lblKeepHTML.TabIndex = 12;
			this.lblKeepHTML.Text = "Your files will be added to the project and you can continue working in your HTML editor.";
			// 
			// rbKeepHTML
			// 
			this.rbKeepHTML.AutoSize = true;
			this.rbKeepHTML.Checked = true;
			this.rbKeepHTML.Location = new System.Drawing.Point(10, 110);
			this.rbKeepHTML.Name = "rbKeepHTML";
			this.rbKeepHTML.Size = new System.Drawing.Size(149, 17);
			this.rbKeepHTML.TabIndex = 1;
			this.rbKeepHTML.TabStop = true;
			this.rbKeepHTML.Text = "&Keep my content in HTML";
			this.rbKeepHTML.UseVisualStyleBackColor = true;
			// 
			// lblDescConvertHTML
			// 
			this.lblDescConvertHTML.Location = new System.Drawing.Point(8, 57);
			this.lblDescConvertHTML.Name = "lblDescConvertHTML";
			this.lblDescConvertHTML.Size = new System.Drawing.Size(491, 44);
			this.lblDescConvertHTML.TabIndex = 0;
			this.lblDescConvertHTML.Text = "Doc-To-Help allows you to work in your HTML editor or convert the file(s) to XHTML for editing in the built-in editor.";
			// 
			// lblTitleWhatToDoHTML
			// 
			this.lblTitleWhatToDoHTML.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitleWhatToDoHTML.AutoSize = true;
			this.lblTitleWhatToDoHTML.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblTitleWhatToDoHTML.Location = new System.Drawing.Point(6, 6);
			this.lblTitleWhatToDoHTML.Name = "lblTitleWhatToDoHTML";
			this.lblTitleWhatToDoHTML.Size = new System.Drawing.Size(249, 25);
			this.lblTitleWhatToDoHTML.TabIndex = 0;
			this.lblTitleWhatToDoHTML.Text = "Choose an Import Option";
			// 
			// tpResults
			// 
			this.tpResults.Controls.Add(this.lblResult);
			this.tpResults.Controls.Add(this.lblSuccess);
			this.tpResults.Controls.Add(this.lblSuccessImage);
			this.tpResults.Controls.Add(this.panErrors);
			this.tpResults.Controls.Add(this.lblResultsTitle);
			this.tpResults.Location = new System.Drawing.Point(4, 25);
			this.tpResults.Name = "tpResults";
			this.tpResults.Size = new System.Drawing.Size(507, 354);
			this.tpResults.TabIndex = 9;
			this.tpResults.Text = "tabPage1";
			this.tpResults.UseVisualStyleBackColor = true;
			// 
			// lblResult
			// 
			this.lblResult.Location = new System.Drawing.Point(8, 60);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(491, 30);
			this.lblResult.TabIndex = 1;
			this.lblResult.Text = "Import completed with errors:";
			this.lblResult.UseMnemonic = false;
			// 
			// lblSuccess
			// 
			this.lblSuccess.Location = new System.Drawing.Point(55, 120);
			this.lblSuccess.Name = "lblSuccess";
			this.lblSuccess.Size = new System.Drawing.Size(376, 30);
			this.lblSuccess.TabIndex = 4;
			this.lblSuccess.Text = "The documents have been successfully imported.";
			this.lblSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSuccess.UseMnemonic = false;
			// 
			// lblSuccessImage
			// 
			this.lblSuccessImage.Image = Properties.Resources.inforamation_32x32;
			this.lblSuccessImage.Location = new System.Drawing.Point(12, 120);
			this.lblSuccessImage.Name = "lblSuccessImage";
			this.lblSuccessImage.Size = new System.Drawing.Size(32, 32);
			this.lblSuccessImage.TabIndex = 3;
			// 
			// panErrors
			// 
			this.panErrors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panErrors.Location = new System.Drawing.Point(11, 93);
			this.panErrors.Name = "panErrors";
			this.panErrors.Size = new System.Drawing.Size(488, 247);
			this.panErrors.TabIndex = 2;
			// 
			// lblResultsTitle
			// 
			this.lblResultsTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblResultsTitle.AutoSize = true;
			this.lblResultsTitle.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblResultsTitle.Location = new System.Drawing.Point(6, 6);
			this.lblResultsTitle.Name = "lblResultsTitle";
			this.lblResultsTitle.Size = new System.Drawing.Size(180, 25);
			this.lblResultsTitle.TabIndex = 0;
			this.lblResultsTitle.Text = "Import completed";
			// 
			// lblConvertWordToXHTMLCaution
			// 
			this.lblConvertWordToXHTMLCaution.Enabled = false;
			this.lblConvertWordToXHTMLCaution.Location = new System.Drawing.Point(41, 262);
			this.lblConvertWordToXHTMLCaution.Name = "lblConvertWordToXHTMLCaution";
			this.lblConvertWordToXHTMLCaution.Size = new System.Drawing.Size(455, 37);
			this.lblConvertWordToXHTMLCaution.TabIndex = 10;
			this.lblConvertWordToXHTMLCaution.Text = "CAUTION: If the check box is not selected, converting to XHTML will remove all local formatting (formatting without using styles).";
			// 
			// chbKeepLocalFormattingWord
			// 
			this.chbKeepLocalFormattingWord.AutoSize = true;
			this.chbKeepLocalFormattingWord.Enabled = false;
			this.chbKeepLocalFormattingWord.Location = new System.Drawing.Point(44, 242);
			this.chbKeepLocalFormattingWord.Name = "chbKeepLocalFormattingWord";
			this.chbKeepLocalFormattingWord.Size = new System.Drawing.Size(145, 17);
			this.chbKeepLocalFormattingWord.TabIndex = 3;
			this.chbKeepLocalFormattingWord.Text = "Keep local &formatting";
			this.chbKeepLocalFormattingWord.UseVisualStyleBackColor = true;
			// 
			// chbKeepLocalFormattingHTML
			// 
			this.chbKeepLocalFormattingHTML.AutoSize = true;
			this.chbKeepLocalFormattingHTML.Enabled = false;
			this.chbKeepLocalFormattingHTML.Location = new System.Drawing.Point(44, 242);
			this.chbKeepLocalFormattingHTML.Name = "chbKeepLocalFormattingHTML";
			this.chbKeepLocalFormattingHTML.Size = new System.Drawing.Size(145, 17);
			this.chbKeepLocalFormattingHTML.TabIndex = 3;
			this.chbKeepLocalFormattingHTML.Text = "Keep local &formatting";
			this.chbKeepLocalFormattingHTML.UseVisualStyleBackColor = true;
			// 
			// _errProvider
			// 
			this._errProvider.ContainerControl = this;
			// 
			// lblConvertHTMLToXHTMLCaution
			// 
			this.lblConvertHTMLToXHTMLCaution.Enabled = false;
			this.lblConvertHTMLToXHTMLCaution.Location = new System.Drawing.Point(41, 262);
			this.lblConvertHTMLToXHTMLCaution.Name = "lblConvertHTMLToXHTMLCaution";
			this.lblConvertHTMLToXHTMLCaution.Size = new System.Drawing.Size(455, 37);
			this.lblConvertHTMLToXHTMLCaution.TabIndex = 14;
			this.lblConvertHTMLToXHTMLCaution.Text = "CAUTION: If the check box is not selected, converting to XHTML will remove all local formatting (formatting without using styles).";
			// 
			// D2HImportForm
			// 
			this.AcceptButton = this.buttonNext;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(515, 424);
			this.Controls.Add(this.tabWizard);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = Properties.Resources.DocToHelp;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "D2HImportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Document Import Wizard";
			this.tpImportItems.ResumeLayout(false);
			this.tpImportItems.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
			this.tpKeepOrConvertWord.ResumeLayout(false);
			this.tpKeepOrConvertWord.PerformLayout();
			this.tpDocumentType.ResumeLayout(false);
			this.tpDocumentType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbXHTML)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbWord)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHTML)).EndInit();
			this.tabWizard.ResumeLayout(false);
			this.tpKeepOrConvertHTML.ResumeLayout(false);
			this.tpKeepOrConvertHTML.PerformLayout();
			this.tpResults.ResumeLayout(false);
			this.tpResults.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._errProvider)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Nested types

		/// <summary>
		/// How AddFolder chooses files; Default means ask the user.
		/// </summary>
		enum AddingFiles
		{
			Default, // method determines
			AllFiles, // we should add all files
			OnlyDocuments // we should add only document files
		}

		/// <summary>
		/// Title, style and single-topic flag used when inserting a document. A new instance is
		/// multi-topic with no title or style.
		/// </summary>
		class DocProperties
		{
			private bool _singleTopic = false;
			private D2HStyle _style;
			private string _title;

			public bool SingleTopic
			{
				get { return _singleTopic; }
				set { _singleTopic = value; }
			}

			public D2HStyle Style
			{
				get { return _style; }
				set { _style = value; }
			}

			public string Title
			{
				get { return _title; }
				set { _title = value; }
			}

			/// <summary>
			/// Reads the properties from a file, starting as single topic. Any load or query
			/// failure is ignored and keeps what was found so far.
			/// </summary>
			public static DocProperties GetDefaultProperties(D2HProject project, string filename, bool isXHTML, int documentLevel)
			{
				DocProperties prop = new DocProperties();
				prop.SingleTopic = true;

				// Trying to extract properties from the file
				XmlDocument doc = null;
				try
				{
					if (isXHTML)
					{
						doc = new XmlDocument();
						// A null resolver stops the loader from fetching external DTDs or
						// entities.
						doc.XmlResolver = null;
						doc.Load(filename);
					}
					else
					{
						// HTML goes through the editor's HTML loader with the project styles,
						// giving an XML document to query.
						doc = C1Editor.LoadHtmlFileToXmlDocument(filename, XHTMLEditor.LoadStyles(project.Styles));
					}

					XmlElement root = doc.DocumentElement;
					// Only an html root is inspected; other roots keep the single-topic defaults.
					if (root.Name == "html")
					{
						XmlNamespaceManager nm = new XmlNamespaceManager(doc.NameTable);
						nm.AddNamespace("xhtml", root.NamespaceURI);

						// title tag
						XmlElement tElement = root.SelectSingleNode("//xhtml:head/xhtml:title", nm) as XmlElement;
						// A title of "???" is treated as missing.
						if ((tElement != null) && (tElement.InnerText != "???"))
						{
							prop.Title = tElement.InnerText;
						}

						// Headings h1 to h6 are counted together. A second heading of any level
						// ends the loop and makes the document multi-topic.
						int total = 0;
						// is single topic
						for (int i = 1; i < 7; i++)
						{
							string expression = "//descendant::*/xhtml:h" + i;
							XmlNodeList nodes = root.SelectNodes(expression, nm);
							if (nodes != null)
							{
								total += nodes.Count;
							}
							if (total > 1)
							{
								prop.SingleTopic = false;
								break;
							}
							else if (total == 1 && string.IsNullOrEmpty(prop.Title))
							{
								// With exactly one heading so far and no title, that heading's
								// text becomes the title.
								prop.Title = nodes.Item(0).InnerText;
							}
						}
					}
				}
				catch
				{
					//Ignore any parse errors
				}

				// Single-topic documents fall back to the file name as title and get a style for
				// the insert level.
				if (prop.SingleTopic)
				{
					if (string.IsNullOrEmpty(prop.Title))
					{
						prop.Title = Path.GetFileNameWithoutExtension(filename);
					}

					// Takes the first non-mid-topic style at the level but switches to the first
					// built-in one and stops. With sorted styles A (custom) and B (built-in), A is
					// taken, then B replaces it.
					foreach (D2HStyle style in project.Styles.GetSortedItems())
					{
						if ((!style.MidTopic) && (style.Level == documentLevel))
						{
							if (prop.Style == null || style.BuiltIn != 0)
								prop.Style = style;
							if (style.BuiltIn != 0)
								break;
						}
					}
				}

				return prop;
			}
		}
		#endregion
	}
}
