/*
 * Lets the user pick a folder on a WebDAV server, starting from the remote folder in the given
 * transport settings. It also reports whether that folder holds a project file. Browse stores the
 * settings and shows the dialog, and the Load handler runs Init. Init checks the start folder and
 * then fills the tree through UpdateTopDirs and RefreshNodes. Subfolders are listed lazily when a
 * node expands, and new folders can be created under the selected node. Each remote operation runs
 * either inside the progress form or inline under a wait cursor. It records its outcome in
 * _lastOpResult, and the tree is only changed through Invoke on the form's thread.
 */
using System.Collections;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.ComponentModel;

using C1.D2H.Multiuser.AdminUtil;
using C1.Util.Localization;
using System.Drawing;

namespace C1.D2H.Multiuser.GUI
{
	/// <summary>
	/// The caller reads SelectedDirectory and SelectedProjectName after Browse returns OK; Abort
	/// means the start folder could not be opened.
	/// </summary>
	internal class frmBrowseWebDavFolder : Form
	{
		/// <summary>
		/// Connection settings passed to Browse; every WebDavDirInfo built here is given them, so
		/// Browse must run before Load.
		/// </summary>
		private TransportSettings _transportSettings;
		/// <summary>
		/// Progress form reused by every operation; it receives log lines and, when visible, owns
		/// the message boxes.
		/// </summary>
		private frmProgress _tracer;
		/// <summary>
		/// Chooses between running operations inside the progress form and running them inline;
		/// while false, every operation runs inline.
		/// </summary>
		private bool _isShowTracer;
		private System.Windows.Forms.TreeView treeDirs;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCreateFolder;
		private System.Windows.Forms.ImageList imageListDirTree;
		private System.Windows.Forms.Label labelPrjName;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Root nodes keyed by the WebDavDirInfo FullName, so UpdateTopDirs can tell which roots
		/// are already shown.
		/// </summary>
		private Hashtable _TopDirs = new Hashtable();

		public frmBrowseWebDavFolder()
		{
			InitializeComponent();
			// A slash separator makes TreeNode.FullPath join root and child names into a remote
			// path, which SelectedDirectory returns.
			treeDirs.PathSeparator = "/";
            Font = C1.Util.UIUtils.GetDefaultFont();
            C1Localizer.LocalizeInheritedForm(this, components, null);
            _tracer = new frmProgress(this);
		}

		/// <summary>
		/// Init reads _withProjectFile during Load, so both fields are set before ShowDialog
		/// triggers it.
		/// </summary>
		public DialogResult Browse(TransportSettings settings, bool withProjectFile)
		{
			_transportSettings = settings;

			_withProjectFile = withProjectFile;

			return ShowDialog();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBrowseWebDavFolder));
            this.treeDirs = new System.Windows.Forms.TreeView();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.bCreateFolder = new System.Windows.Forms.Button();
            this.imageListDirTree = new System.Windows.Forms.ImageList(this.components);
            this.labelPrjName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // treeDirs
            // 
            this.treeDirs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeDirs.ImageIndex = 0;
            this.treeDirs.ImageList = this.imageListDirTree;
            this.treeDirs.Location = new System.Drawing.Point(16, 16);
            this.treeDirs.Name = "treeDirs";
            this.treeDirs.SelectedImageIndex = 0;
            this.treeDirs.Size = new System.Drawing.Size(376, 320);
            this.treeDirs.Sorted = true;
            this.treeDirs.TabIndex = 1;
            this.treeDirs.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeDirs_AfterCollapse);
            this.treeDirs.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeFiles_BeforeExpand);
            this.treeDirs.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeDirs_BeforeCollapse);
            this.treeDirs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFiles_AfterSelect);
            // 
            // imageListDirTree
            // 
            this.imageListDirTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDirTree.ImageStream")));
            this.imageListDirTree.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(320, 376);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.Location = new System.Drawing.Point(232, 376);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 2;
            this.bOk.Text = "OK";
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCreateFolder
            // 
            this.bCreateFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCreateFolder.Location = new System.Drawing.Point(16, 376);
            this.bCreateFolder.Name = "bCreateFolder";
            this.bCreateFolder.Size = new System.Drawing.Size(96, 23);
            this.bCreateFolder.TabIndex = 2;
            this.bCreateFolder.Text = "Create &Folder...";
            this.bCreateFolder.Click += new System.EventHandler(this.bCreateFolder_Click);
            // 
            // labelPrjName
            // 
            this.labelPrjName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPrjName.Location = new System.Drawing.Point(16, 352);
            this.labelPrjName.Name = "labelPrjName";
            this.labelPrjName.Size = new System.Drawing.Size(376, 16);
            this.labelPrjName.TabIndex = 3;
            // 
            // frmBrowseWebDavFolder
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(408, 414);
            this.Controls.Add(this.labelPrjName);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.treeDirs);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.bCreateFolder);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(312, 296);
            this.Name = "frmBrowseWebDavFolder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Browse Web Folders";
            this.Load += new System.EventHandler(this.frmBrowseWebDavFolder_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns true only when InitOperation ended with Done; the Load handler turns false into
		/// DialogResult.Abort.
		/// </summary>
		internal bool Init()
		{
			if (!_withProjectFile)
			{
				// With no project file to show, the tree grows down to the label's bottom edge and
				// takes the space of the hidden label.
				treeDirs.Height = labelPrjName.Bottom - treeDirs.Top;
				labelPrjName.Visible = false;
			}

			if (_tracer != null && _isShowTracer)
			{
				_tracer.Text = Const.msgLoadInitialFolder;
				_tracer.SetOperation(new OperationHandler(InitOperation));
				_tracer.SetFinished(new CancelEventHandler(OperationFinished));
				_tracer.ShowDialog();
			}
			else
			{
				// Inline path: exceptions that escape InitOperation, such as a rethrown
				// WebException, are shown here, and the cursor is restored in every case.
				Cursor _oldCursor = Cursor;
				try
				{
					Cursor = Cursors.WaitCursor;
					InitOperation();
				}
				catch (Exception ex)
				{
					MessageBox.Show(GetMsgBoxOwner(), ex.Message, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					Cursor = _oldCursor;
				}
			}
			UpdateActionsState();

			return _lastOpResult == OpResult.Done;
		}

		/// <summary>
		/// Registered through SetFinished: on success or abort the progress form is hidden; after
		/// an error it stays open with a close button so the log can be read.
		/// </summary>
		public void OperationFinished(object sender, CancelEventArgs e)
		{
			if (_lastOpResult != OpResult.Error)
			{
				_tracer.HideDialog();
				return;
			}
			_tracer.SetButtonClose();
		}

		/// <summary>
		/// Checks the start folder in stages (exists, is a directory, listing not Forbidden) and
		/// adds it as a root. Each failure shows a message and sets _lastOpResult to Error before
		/// returning.
		/// </summary>
		private void InitOperation()
		{
			string folder = string.Empty;
			try
			{
				if (_tracer != null)
					_tracer.WriteLine(Const.msgCheckExistingProjectFolder, LogLevel.Info);
                folder = _transportSettings.RemoteFolder;
				WebDavDirInfo dir = new WebDavDirInfo(folder, _transportSettings, _tracer);
				// If the progress log already holds an error, that error is shown rather than the
				// generic "folder does not exist" text.
				if (!dir.Exists)
				{
					if (_tracer != null && _tracer.HasErrors())
						MessageBox.Show(GetMsgBoxOwner(), _tracer.GetLastError(false).Message, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					else
					{
						if (_tracer != null)
							_tracer.WriteLine(String.Format(Const.errFolderNotExist, folder), LogLevel.Info);
						MessageBox.Show(GetMsgBoxOwner(), String.Format(Const.errFolderNotExist, folder), Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					_lastOpResult = OpResult.Error;
					return;
				}

				// Properties are loaded before IsDirectory is read.
				dir.GetProperties();
				if (!dir.IsDirectory)
				{
					if (_tracer != null && _tracer.HasErrors())
						MessageBox.Show(GetMsgBoxOwner(), _tracer.GetLastError(false).Message, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					else
					{
						if (_tracer != null)
							_tracer.WriteLine(String.Format(Const.msgNotDirectory, folder), LogLevel.Info);

						MessageBox.Show(GetMsgBoxOwner(), String.Format(Const.msgNotDirectory, folder), Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					_lastOpResult = OpResult.Error;
					return;
				}

				if (dir.GetFileStatus() == System.Net.HttpStatusCode.Forbidden)
				{
					MessageBox.Show(GetMsgBoxOwner(), Const.ViewDirectoryNotSupported, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					_lastOpResult = OpResult.Error;
					return;
				}

                // Passed as a one-element array with ';' as separator, so a RemoteFolder holding
                // several ';'-separated paths yields several roots.
                Invoke(new UpdateTopDirsDelegate(UpdateTopDirs), new object[] { new String[] { _transportSettings.RemoteFolder }, new char[] { ';' }, _transportSettings });
				_lastOpResult = OpResult.Done;
			}
			catch (WebException ex)
			{
				// Set first so every branch below, including the rethrow, leaves Error behind.
				_lastOpResult = OpResult.Error;
				// Only 401 and 404 protocol errors get their own messages; any other protocol
				// error is rethrown out of this method.
				if (ex.Status == WebExceptionStatus.ProtocolError)
				{
					if (((HttpWebResponse) ex.Response).StatusCode == HttpStatusCode.Unauthorized)
					{
						if (_tracer != null)
							_tracer.WriteLine(Const.errNotAuthorized, LogLevel.Info);

						MessageBox.Show(GetMsgBoxOwner(), Const.errNotAuthorized, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						_lastOpResult = OpResult.Error;
						return;
					}
					else if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.NotFound)
					{
						if (_tracer != null)
							_tracer.WriteLine(String.Format(Const.errFolderNotExist, folder), LogLevel.Info);

						MessageBox.Show(GetMsgBoxOwner(), String.Format(Const.errFolderNotExist, folder), Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						_lastOpResult = OpResult.Error;
						return;
					}
					else
						throw;
				}
				else if (ex.Status == WebExceptionStatus.NameResolutionFailure)
				{
					// A host name that cannot be resolved gets its own message, and any other
					// transport failure gets the generic open-folder text.
					MessageBox.Show(GetMsgBoxOwner(), String.Format(Const.Messages.ProjectLocationHostNotFound, folder), Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
					MessageBox.Show(GetMsgBoxOwner(), String.Format(Const.errOpenFolder, ex.Message), Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (ThreadAbortException ex)
			{
				// The runtime rethrows a ThreadAbortException at the end of this block, so only
				// the Abort result and log line survive.
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				if (_tracer != null)
					_tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
				_lastOpResult = OpResult.Abort;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				String msg = string.Format(Const.errOpenFolder, ex.Message);
				if (_tracer != null)
					_tracer.WriteLine(msg, LogLevel.Error);
				MessageBox.Show(GetMsgBoxOwner(), msg, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				_lastOpResult = OpResult.Error;
			}
		}

		/// <summary>
		/// Indexes into imageListDirTree: SourceDir marks root nodes, Dir and OpenDir mark
		/// subfolders when unselected and selected.
		/// </summary>
		private enum DirTreeIcon
		{
			SourceDir = 0,
			Dir,
			OpenDir,
			Project,
			Versions
		}

		/// <summary>
		/// Pairs a root folder with its tree node so that node can be found again by the folder's
		/// FullName.
		/// </summary>
		private class DirItem
		{
			public WebDavDirInfo Dir;
			public TreeNode Node;
			public DirItem(WebDavDirInfo dir, TreeNode node)
			{
				this.Dir = dir;
				this.Node = node;
			}
		}

		private delegate void UpdateTopDirsDelegate(string[] top_dirs, char[] split, TransportSettings _settings);

		/// <summary>
		/// Reconciles the root nodes with the listed paths. It splits each entry on the separators,
		/// trims the parts and skips empty ones. Paths that do not exist are ignored, and roots no
		/// longer listed are removed. New ones are added, and then the whole tree is refreshed.
		/// </summary>
		public void UpdateTopDirs(string[] top_dirs, char[] split, TransportSettings _settings)
		{
			Hashtable removedItems = new Hashtable();
			ArrayList newItems = new ArrayList();

			foreach (string a in top_dirs)
			{
				string[] matches = a.Split(split);
				foreach (string s in matches)
				{
					string path = s.Trim();
					if (path.Length > 0)
					{
						WebDavDirInfo item = new WebDavDirInfo(path, _settings, _tracer);
						if (item.Exists)
						{
							// Despite its name, removedItems collects the existing root nodes that
							// are still listed and must be kept.
							DirItem diritem = (DirItem)_TopDirs[item.FullName];
							if (diritem != null)
							{
								if (!removedItems.Contains(diritem.Node))
									removedItems.Add(diritem.Node, diritem);
							}
							else
								newItems.Add(item);
						}
					}
				}
			}

			ArrayList deleteItems = new ArrayList();
			// Root nodes not found among the kept ones lose both their node and their _TopDirs
			// entry.
			foreach (TreeNode node in treeDirs.Nodes)
				if (GetNodeTag(node).Type == DirTreeItemType.DirPtr)
					if (!removedItems.Contains(node))
					{
						_TopDirs.Remove(GetNodeTag(node).Dir.FullName);
						deleteItems.Add(node);
					}

			// Removal waits until after the loop because a node collection cannot be changed while
			// it is being enumerated.
			foreach (TreeNode node in deleteItems)
				node.Remove();

			// A path listed twice appears twice in newItems; the _TopDirs check skips the second
			// copy, since the first adds its key.
			foreach (WebDavDirInfo dir in newItems)
				if (!_TopDirs.Contains(dir.FullName))
				{
					dir.GetDirectories();
					// The trailing slash is trimmed so FullPath does not produce a double slash
					// when child names are appended.
					TreeNode node = treeDirs.Nodes.Add(dir.FullName.TrimEnd('/'));
					node.Tag = new DirTreeItemTag(dir);
					node.ImageIndex = (int) DirTreeIcon.SourceDir;
					_TopDirs.Add(dir.FullName, new DirItem(dir, node));
				}

			// Selecting the first root raises AfterSelect, which expands it and fills the project
			// label.
			if (treeDirs.SelectedNode == null && treeDirs.Nodes.Count > 0)
				treeDirs.SelectedNode = treeDirs.Nodes[0];

			RefreshTree();
		}

		//========================================================
		// Internal
		//========================================================

		/// <summary>
		/// Update tree view ('Read from disk', update all expanded nodes)
		/// </summary>
		public void RefreshTree()
		{
			RefreshNodes(treeDirs.Nodes, null, true);
		}

		/// <summary>
		/// Reconciles one level of nodes with a fresh folder listing and recurses. A null dirs
		/// skips reconciliation, which the root level uses. is_open forces children to be fetched
		/// even for collapsed nodes.
		/// </summary>
		internal void RefreshNodes(TreeNodeCollection nodes, WebDavDirInfo[] dirs, bool is_open)
		{
			Hashtable new_names = null;
			if (dirs != null)
			{
				new_names = new Hashtable();
				// Hashtable.Add throws on a repeated key, so a listing with two folders of the
				// same Name fails the operation.
				foreach (WebDavDirInfo dir in dirs)
					new_names.Add(dir.Name, dir);
			}

			// Remove non-actual items
			ArrayList items_for_remove = new ArrayList();
			foreach (TreeNode node in nodes)
			{
				DirTreeItemTag item_tag = GetNodeTag(node);
				if (item_tag.Type == DirTreeItemType.DirPtr)
				{
					WebDavDirInfo dir = item_tag.Dir;
					// Names found in the listing are removed from new_names, so after this loop it
					// holds only folders with no node yet.
					if (new_names != null)
						if (!new_names.Contains(dir.Name))
						{
							items_for_remove.Add(node);
							continue;
						}
						else
							new_names.Remove(dir.Name);

					// Children are passed node.IsExpanded as is_open. From RefreshTree, a
					// collapsed root fetches its children but not their children.
					if (node.IsExpanded || is_open)
					{
						if (_tracer != null)
							_tracer.WriteLine(String.Format(Const.msgGetDirsList, dir.FullName), LogLevel.Info);
						WebDavDirInfo[] child_dirs = dir.GetDirectories();
						RefreshNodes(node.Nodes, child_dirs, node.IsExpanded);
					}
				}
			}

			foreach (TreeNode node in items_for_remove)
				node.Remove();

			// Sorted is set on the tree, so Add places each new node alphabetically.
			if (new_names != null)
				foreach (WebDavDirInfo dir in new_names.Values)
				{
					// Create new nodes
					TreeNode node = nodes.Add(dir.Name);
					node.ImageIndex = (int)DirTreeIcon.Dir;
					node.SelectedImageIndex = (int)DirTreeIcon.OpenDir;
					node.Tag = new DirTreeItemTag(dir);
					// Fetching one level below a new node gives it children of its own, so it
					// shows an expand sign before it is opened.
					if (is_open)
					{
						if (_tracer != null)
							_tracer.WriteLine(String.Format(Const.msgGetDirsList, dir.FullName), LogLevel.Info);

						WebDavDirInfo[] child_dirs = dir.GetDirectories();
						RefreshNodes(node.Nodes, child_dirs, false);
					}
				}
		}


		private delegate void RefreshNodesDelegate(TreeNodeCollection nodes, WebDavDirInfo[] dirs, bool is_open);

		/// <summary>
		/// Runs RefreshTree on the form's thread; when called from that thread, Invoke runs it
		/// directly.
		/// </summary>
		private void RefreshOperation()
		{
			try
			{
				Invoke(new OperationHandler(RefreshTree));
				_lastOpResult = OpResult.Done;
			}
			catch (ThreadAbortException ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				if (_tracer != null)
					_tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
				_lastOpResult = OpResult.Abort;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
				string msg = String.Format(Const.errOpenFolder, ex.Message);
				if (_tracer != null)
					_tracer.WriteLine(msg, LogLevel.Error);
				MessageBox.Show(GetMsgBoxOwner(), msg, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				_lastOpResult = OpResult.Error;
			}
		}

		/// <summary>
		/// Same shape as Init: inside the progress form when allowed and not already shown,
		/// otherwise inline under a wait cursor.
		/// </summary>
		private void RefreshActionExecute()
		{
			if (_tracer != null && !_tracer.Visible && _isShowTracer)
			{
				_tracer.Text = Const.taskRefresh;
				_tracer.SetOperation(new OperationHandler(RefreshOperation));
				_tracer.SetFinished(new CancelEventHandler(OperationFinished));
				_tracer.ShowDialog();
			}
			else
			{
				Cursor _oldCursor = Cursor;
				try
				{
					if (_tracer == null || (_tracer != null && !_tracer.Visible))
						Cursor = Cursors.WaitCursor;
					RefreshOperation();
				}
				finally
				{
					Cursor = _oldCursor;
				}
			}
			UpdateActionsState();
		}

		private enum OpResult
		{
			Done,
			Abort,
			Error,
		}

		/// <summary>
		/// Outcome of the latest operation, read by Init and by OperationFinished to decide whether
		/// the progress form closes.
		/// </summary>
		private OpResult _lastOpResult;

		/// <summary>
		/// Returns true after the node's children have been reconciled, and false after an abort or
		/// a failure that has already been reported.
		/// </summary>
		private bool OnExpandDirOperation(TreeNode node)
		{
			try
			{
				DirTreeItemTag item_tag = GetNodeTag(node);
				WebDavDirInfo dir = item_tag.Dir;
				if (_tracer != null)
					_tracer.WriteLine(String.Format(Const.msgGetDirsList, dir.FullName), LogLevel.Info);
				// GetDirectories runs on the calling thread before Invoke; only RefreshNodes, and
				// the listings it fetches for each child, run on the form's thread.
				Invoke(new RefreshNodesDelegate(RefreshNodes), new object[] { node.Nodes, dir.GetDirectories(), true });
				_lastOpResult = OpResult.Done;
				return true;
			}
			catch (ThreadAbortException ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				if (_tracer != null)
					_tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
				_lastOpResult = OpResult.Abort;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				string msg = String.Format(Const.errOpenFolder, ex.Message);
				if (_tracer != null)
					_tracer.WriteLine(msg, LogLevel.Error);
				MessageBox.Show(GetMsgBoxOwner(), msg, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				_lastOpResult = OpResult.Error;
			}
			return false;
		}

		/// <summary>
		/// Carries the node into a parameterless OperationHandler and keeps its result for reading
		/// after the progress form closes.
		/// </summary>
		private class OnExpandDirOperationClass
		{
			private frmBrowseWebDavFolder Parent;
			private TreeNode Node;
			public bool IsSuccess;

			public OnExpandDirOperationClass(frmBrowseWebDavFolder parent, TreeNode node)
			{
				this.Parent = parent;
				this.Node = node;
			}
			public void Action()
			{
				IsSuccess = Parent.OnExpandDirOperation(Node);
			}
		}

		/// <summary>
		/// Returns whether the expansion succeeded so the BeforeExpand handler can cancel it;
		/// UpdateActionsState runs on both paths.
		/// </summary>
		private bool OnExpandDirActionExecute(TreeNode node)
		{
			if (_tracer != null && !_tracer.Visible && _isShowTracer)
			{
				OnExpandDirOperationClass dirOper = new OnExpandDirOperationClass(this, node);
				_tracer.Text = Const.taskExpandFolder;
				_tracer.SetOperation(new OperationHandler(dirOper.Action));
				_tracer.SetFinished(new CancelEventHandler(OperationFinished));
				_tracer.ShowDialog();
				UpdateActionsState();
				return dirOper.IsSuccess;
			}
			else
			{
				Cursor _oldCursor = Cursor;
				try
				{
					if (_tracer == null || (_tracer != null && !_tracer.Visible))
						Cursor = Cursors.WaitCursor;
					bool res = OnExpandDirOperation(node);
					UpdateActionsState();
					return res;
				}
				finally
				{
					Cursor = _oldCursor;
				}
			}
		}

		/// <summary>
		/// Creates the folder remotely, then adds and selects a node for it. Returns false if
		/// CreateSubdirectory gives null or an error was reported.
		/// </summary>
		private bool CreateDirOperation(TreeNode node, string new_folder_name)
		{
			try
			{
				if (_tracer != null)
					_tracer.WriteLine(String.Format(Const.msgCreateNewFolder, new_folder_name), LogLevel.Info);
				WebDavDirInfo dir = GetNodeTag(node).Dir.CreateSubdirectory(new_folder_name);
				if (dir != null)
				{
					TreeNode created_node = new TreeNode(dir.Name);
					created_node.Tag = new DirTreeItemTag(dir);
					created_node.ImageIndex = (int)DirTreeIcon.Dir;
					created_node.SelectedImageIndex = (int)DirTreeIcon.OpenDir;
					// Adding through Invoke keeps the tree change on the form's thread; the sorted
					// tree places the node by name.
					Invoke(new AddTreeNodeDelegate(node.Nodes.Add), new object[] { created_node });
					treeDirs.SelectedNode = created_node;
					treeDirs.Focus();
					return true;
				}
				return false;
			}
			catch (ThreadAbortException ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				if (_tracer != null)
					_tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
				_lastOpResult = OpResult.Abort;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				string msg = String.Format(Const.ErrorCreatingFolderEx, ex.Message);
				if (_tracer != null)
					_tracer.WriteLine(msg, LogLevel.Error);
				MessageBox.Show(GetMsgBoxOwner(), msg, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				_lastOpResult = OpResult.Error;
			}
			return false;
		}

		/// <summary>
		/// Carries the node and new name into a parameterless OperationHandler and keeps its
		/// result.
		/// </summary>
		private class CreateDirOperationClass
		{
			private frmBrowseWebDavFolder Parent;
			private TreeNode Node;
			public bool IsSuccess;
			private string SubName = string.Empty;
			public CreateDirOperationClass(frmBrowseWebDavFolder parent, TreeNode node, string sub_name)
			{
				Parent = parent;
				Node = node;
				SubName = sub_name;
			}
			public void Action()
			{
				IsSuccess = Parent.CreateDirOperation(Node, SubName);
			}
		}
		/// <summary>
		/// Focus returns to the tree after the progress form closes, so the new node shows as
		/// selected.
		/// </summary>
		private bool CreateDirActionExecute(TreeNode node, string sub_name)
		{
			if (_tracer != null && !_tracer.Visible && _isShowTracer)
			{
				CreateDirOperationClass dirOper = new CreateDirOperationClass(this, node, sub_name);
				_tracer.Text = Const.CreateFolderCaption;
				_tracer.SetOperation(new OperationHandler(dirOper.Action));
				_tracer.SetFinished(new CancelEventHandler(OperationFinished));
				_tracer.ShowDialog();
				treeDirs.Focus();
				UpdateActionsState();
				return dirOper.IsSuccess;
			}
			else
			{
				Cursor _oldCursor = Cursor;
				try
				{
					if (_tracer == null || (_tracer != null && !_tracer.Visible))
						Cursor = Cursors.WaitCursor;
					bool res = CreateDirOperation(node, sub_name);
					UpdateActionsState();
					return res;
				}
				finally
				{
					Cursor = _oldCursor;
				}
			}
		}
		private void UpdateActionsState()
		{
		}
		private delegate int AddTreeNodeDelegate(TreeNode node);

		private enum DirTreeItemType
		{
			DirPtr,
			Project,
			Versions
		}

		/// <summary>
		/// Every node added here gets a DirPtr tag holding its folder; the type-only constructor
		/// leaves Dir null.
		/// </summary>
		private class DirTreeItemTag
		{
			public WebDavDirInfo Dir;
			public DirTreeItemType Type;
			public DirTreeItemTag(WebDavDirInfo dir)
			{
				this.Dir = dir;
				this.Type = DirTreeItemType.DirPtr;
			}
			public DirTreeItemTag(DirTreeItemType type)
			{
				this.Type = type;
			}
		}
		/// <summary>
		/// Casts the node's Tag, so a node without a DirTreeItemTag tag would fail here or where
		/// the result is used.
		/// </summary>
		private DirTreeItemTag GetNodeTag(TreeNode node)
		{
			return (DirTreeItemTag)node.Tag;
		}
		/// <summary>
		/// A failed listing cancels the expansion, so the node stays collapsed instead of showing
		/// stale children.
		/// </summary>
		private void treeFiles_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			if (!OnExpandDirActionExecute(e.Node))
				e.Cancel = true;
		}
		private string _selectedDirectory = String.Empty;
		/// <summary>
		/// Always ends with a slash: a selected path of "R/sub" is returned as "R/sub/".
		/// </summary>
		internal string SelectedDirectory
		{
			get
			{
				if (!_selectedDirectory.EndsWith("/"))
				    return _selectedDirectory + '/';
				else
				    return _selectedDirectory;
			}
		}
		private string _selectedProjectName = String.Empty;
		internal string SelectedProjectName
		{
			get { return _selectedProjectName; }
		}
		/// <summary>
		/// Expands the selected node, records its path and project file, and sets the label text.
		/// </summary>
		private void treeFiles_AfterSelect(object sender, TreeViewEventArgs e)
		{
			labelPrjName.Text = String.Empty;
			// Collapsing a parent can move the selection to it; skipping Expand during a collapse
			// keeps that collapse from being undone.
			if (!_isCollapseProcessed)
				e.Node.Expand();
			if (treeDirs.SelectedNode != null)
				_selectedDirectory = treeDirs.SelectedNode.FullPath;
			DirTreeItemTag item_tag = GetNodeTag(e.Node);
			WebDavDirInfo dir = item_tag.Dir;
			// An empty project file name selects the "no project" text.
			_selectedProjectName = dir.D2HProjectFileName;
			if (dir.D2HProjectFileName.Length == 0)
				labelPrjName.Text = Const.NoProjectInFolder;
			else
				labelPrjName.Text = Const.ProjectInFolder + _selectedProjectName;
		}

		/// <summary>
		/// True only between BeforeCollapse and AfterCollapse.
		/// </summary>
		private bool _isCollapseProcessed;

		private void treeDirs_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			_isCollapseProcessed = true;
		}
		private void treeDirs_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			_isCollapseProcessed = false;
		}
		#region Bottom buttons
		/// <summary>
		/// A failed Init sets DialogResult to Abort, which closes the dialog before it is used.
		/// </summary>
		private void frmBrowseWebDavFolder_Load(object sender, EventArgs e)
		{
			if (!Init())
				DialogResult = DialogResult.Abort;
		}

		/// <summary>
		/// Defaults to true; Browse overwrites it before the form loads.
		/// </summary>
		private bool _withProjectFile = true;

		private void bOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}
		#endregion

		/// <summary>
		/// Asks for a name until the selected node has no child with that text, then creates it.
		/// Cancel or an empty name ends without creating anything.
		/// </summary>
		private void bCreateFolder_Click(object sender, EventArgs e)
		{
			if (treeDirs.SelectedNode == null)
				return;
			string name = string.Empty;
			do
			{
				// The rejected name is offered again as the default, so the user can edit it.
				name = frmPrompt.Prompt(Const.msgNewFolder, name);
				if (name == null || name.Length == 0)
					return;
				if (!IsNodeContainsChild(treeDirs.SelectedNode, name))
					break;
				else
					MessageBox.Show(GetMsgBoxOwner(), Const.msgFolderExist, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			while (true);
			CreateDirActionExecute(treeDirs.SelectedNode, name);
		}

		/// <summary>
		/// Compares with ==, so the check is case-sensitive and only covers child nodes already
		/// loaded.
		/// </summary>
		private bool IsNodeContainsChild(TreeNode parent, string child)
		{
			foreach (TreeNode node in parent.Nodes)
				if (node.Text == child)
					return true;
			return false;
		}

		/// <summary>
		/// Message boxes are owned by the progress form while it is visible, so they appear above
		/// it; otherwise by whichever form is active.
		/// </summary>
		private Form GetMsgBoxOwner()
		{
			if (_tracer != null && _tracer.Visible)
				return _tracer;
			else
				return Form.ActiveForm;
		}

	}
}
