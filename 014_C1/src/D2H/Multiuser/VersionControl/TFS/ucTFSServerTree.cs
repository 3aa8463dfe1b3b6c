/*
 * Shows a team server's version-control items in a TreeView whose folders load lazily. Each folder
 * node starts with one empty placeholder child, and its real children are fetched with GetItems
 * the first time it expands. Every node keeps its full server path in Tag and its kind, Folder or
 * File, in Name, and ServerPath and ServerUri are built from these. Setting ServerUri first
 * reconnects if the server root differs, which rebuilds the tree and raises VersionControlChanged.
 * It then walks down from the root, expanding and matching one path segment at a time. Handlers of
 * OnFileFilter and OnFolderFilter can hide files or grey out folders, and OnSelectNode and
 * OnNodeDoubleClick report the user's choices.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// The folders and files of a team server as a tree. Setting ServerUri connects to the server
	/// in it and selects the item it names; the filters decide which files are listed and which
	/// folders can be chosen.
	/// </summary>
	public class ucTFSServerTree : UserControl
	{
		public enum ServerItemType { Folder, File }

		public class SelectNodeEventArgs : EventArgs
		{
			public ServerItemType ItemType;
			public Uri FullUri;
		}

		public class FileFilterEventArgs : EventArgs
		{
			public string FilePath;
			/// <summary>
			/// A file is listed unless a handler clears this flag, so with no handler every file is
			/// shown.
			/// </summary>
			public bool ShowFile = true;
		}

		public class FolderFilterEventArgs : EventArgs
		{
			public string FolderPath;
			/// <summary>
			/// A cleared flag only draws the folder in grey text; it is still added and can be
			/// expanded. The root "$" is never passed to the filter.
			/// </summary>
			public bool EnableFolder = true;
		}

		public delegate void SelectNodeDelegate(ucTFSServerTree sender, SelectNodeEventArgs args);
		public delegate void FileFilterDelegate(ucTFSServerTree sender, FileFilterEventArgs args);
		public delegate void FolderFilterEventHandler(ucTFSServerTree sender, FolderFilterEventArgs args);

		public event EventHandler OnNodeDoubleClick;
		public event SelectNodeDelegate OnSelectNode;
		public event FileFilterDelegate OnFileFilter;
		public event FolderFilterEventHandler OnFolderFilter;
		public event EventHandler VersionControlChanged;

		private TreeView _tree;
		private Uri _serverRoot;
		private VersionControlServer _versionControl;

		public ucTFSServerTree()
		{
			_tree = new TreeView();
			_tree.Dock = DockStyle.Fill;
			_tree.HideSelection = false;
			_tree.BeforeExpand += new TreeViewCancelEventHandler(OnBeforeExpand);
			_tree.AfterSelect += new TreeViewEventHandler(OnAfterSelect);
			_tree.DoubleClick += new EventHandler(OnTreeDoubleClick);
			Controls.Add(_tree);
		}

		public VersionControlServer VersionControl
		{
			get { return _versionControl; }
		}

		/// <summary>
		/// The server path ("$/...") of the selected item.
		/// </summary>
		public string ServerPath
		{
			// Tag holds the full server path, so this returns null when nothing is selected.
			get { return _tree.SelectedNode == null ? null : (string)_tree.SelectedNode.Tag; }
			set { Select(value); }
		}

		/// <summary>
		/// The selected item's address: the server's root address followed by its path.
		/// </summary>
		public Uri ServerUri
		{
			get
			{
				if (_serverRoot == null)
					return null;
				// With nothing selected, the root "$/" is used. Stripping "$" turns "$/Proj/a.d2h"
				// into the relative reference "/Proj/a.d2h", which is resolved against the root
				// address.
				string path = ServerPath ?? "$/";
				return new Uri(_serverRoot, path.TrimStart('$'));
			}
			set
			{
				Uri root = new Uri(TFSConnection.GetServerUri(value));
				// Uri's != compares addresses by value, so moving around within one server keeps
				// the tree already loaded and only a new root reconnects.
				if (_serverRoot == null || _serverRoot != root)
					Connect(root);
				// Every ".d2hx" in the path is replaced by ".d2h" before the node is looked up.
				Select(TFSConnection.GetPathInServer(value).Replace(".d2hx", ".d2h"));
			}
		}

		private void Connect(Uri root)
		{
			// Authenticate runs before any field changes, so if it throws, the previous root,
			// service and tree stay as they were.
			TeamFoundationServer server = TeamFoundationServerFactory.GetServer(RegisteredServers.GetServerForUri(root), new CredentialsProvider(this));
			server.Authenticate();
			_serverRoot = root;
			_versionControl = (VersionControlServer)server.GetService(typeof(VersionControlServer));
			_tree.Nodes.Clear();
			// The root node shows "$/" but keeps "$" as its Tag. Expanding it here loads the first
			// level at once through OnBeforeExpand.
			TreeNode rootNode = AddNode(_tree.Nodes, "$", ServerItemType.Folder);
			rootNode.Expand();
			// This is raised only after the tree is rebuilt, so handlers can use VersionControl
			// straight away.
			if (VersionControlChanged != null)
				VersionControlChanged(this, EventArgs.Empty);
		}

		private TreeNode AddNode(TreeNodeCollection nodes, string path, ServerItemType type)
		{
			// The label is the last path segment, so "$/Proj/Docs" shows as "Docs".
			TreeNode node = nodes.Add(path == "$" ? "$/" : path.Substring(path.LastIndexOf('/') + 1));
			node.Tag = path;
			node.Name = type.ToString();
			if (type == ServerItemType.Folder)
			{
				FolderFilterEventArgs args = new FolderFilterEventArgs();
				args.FolderPath = path;
				if (OnFolderFilter != null && path != "$")
					OnFolderFilter(this, args);
				if (!args.EnableFolder)
					node.ForeColor = System.Drawing.SystemColors.GrayText;
				// This placeholder has a null Tag. It makes the folder expandable and tells
				// OnBeforeExpand that the real children are not loaded yet.
				node.Nodes.Add(string.Empty);
			}
			return node;
		}

		private void Fill(TreeNode node)
		{
			node.Nodes.Clear();
			string path = (string)node.Tag;
			foreach (Item item in _versionControl.GetItems(path.TrimEnd('/') + "/*").Items)
			{
				if (item.ItemType == ItemType.File)
				{
					FileFilterEventArgs args = new FileFilterEventArgs();
					args.FilePath = item.ServerItem;
					if (OnFileFilter != null)
						OnFileFilter(this, args);
					if (!args.ShowFile)
						continue;
				}
				AddNode(node.Nodes, item.ServerItem, item.ItemType == ItemType.File ? ServerItemType.File : ServerItemType.Folder);
			}
		}

		private void OnBeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Fill runs only while the sole child is the placeholder. A folder already filled, or
			// one whose listing came back empty, is not fetched again.
			if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
				Fill(e.Node);
		}

		private void Select(string serverPath)
		{
			if (string.IsNullOrEmpty(serverPath) || _tree.Nodes.Count == 0)
				return;
			TreeNode node = _tree.Nodes[0];
			// "$/Proj/Docs/" splits into "Proj" and "Docs", which are matched against "$/Proj" and
			// then "$/Proj/Docs". Empty segments from doubled slashes are skipped.
			string[] parts = serverPath.TrimStart('$').Trim('/').Split('/');
			string current = "$";
			foreach (string part in parts)
			{
				if (part.Length == 0)
					continue;
				current = current.TrimEnd('/') + "/" + part;
				// Expanding fills the node through OnBeforeExpand so its children can be searched,
				// which can mean one server call per level.
				node.Expand();
				TreeNode next = null;
				foreach (TreeNode child in node.Nodes)
					if (string.Compare((string)child.Tag, current, true) == 0)
						next = child;
				// If a segment is not found, the walk stops and the deepest folder found is
				// selected instead.
				if (next == null)
					break;
				node = next;
			}
			_tree.SelectedNode = node;
		}

		private void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
			if (OnSelectNode == null)
				return;
			SelectNodeEventArgs args = new SelectNodeEventArgs();
			// The kind is read back from the Name that AddNode gave the node.
			args.ItemType = e.Node.Name == ServerItemType.File.ToString() ? ServerItemType.File : ServerItemType.Folder;
			args.FullUri = ServerUri;
			OnSelectNode(this, args);
		}

		private void OnTreeDoubleClick(object sender, EventArgs e)
		{
			// Double-clicks on folders are ignored; only file nodes raise OnNodeDoubleClick.
			if (OnNodeDoubleClick != null && _tree.SelectedNode != null && _tree.SelectedNode.Name == ServerItemType.File.ToString())
				OnNodeDoubleClick(this, e);
		}
	}
}
