/*
 * Shows a list of local file paths in a details ListView, filling each column from a provider
 * object stored in that column header's Tag. ColumnManager finds columns by provider type or by
 * index; AddFile and RefreshItems walk the columns and ask each provider for a cell's text.
 * Project must be set before files are added, because the providers, icon lookup and project-file
 * test all read it. Context-menu actions work on the selected rows through the project, and the
 * menu's items are shown according to four visibility flags. Checking or unchecking a row raises
 * CheckedItemsChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	public class ucTFSLocalFileList : UserControl
	{
		public event EventHandler CheckedItemsChanged;

		/// <summary>
		/// Turns a file path into the text of one column; the owning list is passed in so providers
		/// can reach Project and PathRoot.
		/// </summary>
		public interface IColumnDataProvider
		{
			string GetText(ucTFSLocalFileList sender, string file);
		}

		public class FileNameColumn : IColumnDataProvider
		{
			public string GetText(ucTFSLocalFileList sender, string file)
			{
				return UIHelper.GetDisplayString(file, sender.Project.ProjectFullPath);
			}
		}

		public class PendingChangeColumn : IColumnDataProvider
		{
			public string GetText(ucTFSLocalFileList sender, string file)
			{
				return sender.Project.GetStatusString(file);
			}
		}

		public class LockUserColumn : IColumnDataProvider
		{
			public string GetText(ucTFSLocalFileList sender, string file)
			{
				return sender.Project.GetUsers(file);
			}
		}

		public class IsLatestColumn : IColumnDataProvider
		{
			public string GetText(ucTFSLocalFileList sender, string file)
			{
				VersionInfo version = sender.Project.GetVersion(file);
				// A file with no version information counts as latest; only a known, outdated
				// version shows No.
				return (version != null && !version.IsLatest) ? Const.No : Const.Yes;
			}
		}

		public class LastCheckInColumn : IColumnDataProvider
		{
			public string GetText(ucTFSLocalFileList sender, string file)
			{
				VersionInfo version = sender.Project.GetVersion(file);
				return version != null ? version.CheckinDate.ToString() : string.Empty;
			}
		}

		public class FolderColumn : IColumnDataProvider
		{
			public string GetText(ucTFSLocalFileList sender, string file)
			{
				string directory = Path.GetDirectoryName(file);
				// The prefix check ignores case. For example, PathRoot "C:\Work" and file
				// "C:\Work\docs\a.txt" give directory "C:\Work\docs", which becomes "docs"; a
				// directory outside the root, or an empty root, is shown in full.
				return string.IsNullOrEmpty(sender.PathRoot) || !directory.StartsWith(sender.PathRoot, StringComparison.CurrentCultureIgnoreCase) ?
					directory : directory.Substring(sender.PathRoot.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			}
		}

		private UIHelper m_UIHelper = new UIHelper();
		private TFSVersionControlProject m_project;

		/// <summary>
		/// Exposes the ListView's columns through lightweight proxies; every lookup creates a new
		/// proxy over the live header, so nothing is cached.
		/// </summary>
		public class ColumnManager
		{
			public class ColumnProxy
			{
				private ColumnHeader m_header;

				internal ColumnProxy(ColumnHeader header)
				{
					m_header = header;
				}

				public int Width
				{
					set { m_header.Width = value; }
					get { return m_header.Width; }
				}

				public IColumnDataProvider DataProvider
				{
					// Yields null for a header whose Tag was never given a provider.
					get { return (IColumnDataProvider)m_header.Tag; }
				}
			}

			private ucTFSLocalFileList m_owner;

			internal ColumnManager(ucTFSLocalFileList owner)
			{
				m_owner = owner;
			}

			/// <summary>
			/// Returns the first column whose provider is of providerType or a type derived from
			/// it; when no column matches it throws instead of returning null.
			/// </summary>
			public ColumnProxy this[Type providerType]
			{
				get
				{
					foreach (ColumnHeader column in m_owner.fileList.Columns)
						if (column.Tag != null && providerType.IsAssignableFrom(column.Tag.GetType()))
							return new ColumnProxy(column);

					throw new ArithmeticException();
				}
			}

			public ColumnProxy this[int index]
			{
				get { return new ColumnProxy(m_owner.fileList.Columns[index]); }
			}

			public int Count
			{
				get { return m_owner.fileList.Columns.Count; }
			}
		}

		private ColumnManager m_columnManager;
		/// <summary>
		/// Maps each icon object already placed in imageList1 to its image index, so a repeated
		/// icon is added only once.
		/// </summary>
		private System.Collections.Generic.Dictionary<System.Drawing.Icon, int> m_Icons = new Dictionary<System.Drawing.Icon, int>();
		
		private ColumnHeader fileNameColumn;
		private ColumnHeader pendChangeColumn;
		private ColumnHeader userColumn;
		private ColumnHeader latestColumn;
		private ColumnHeader lastCheckInColumn;
		private ColumnHeader folderColumn;
	
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Folder prefix stripped by FolderColumn before display.
		/// </summary>
		public string PathRoot;
		private System.Windows.Forms.ListView fileList;

		/// <summary>
		/// Index of the column that takes up spare list width; -1 turns width recalculation off.
		/// </summary>
		private int m_WideColumn = -1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem compareToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator refreshSeparator;
		private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator propertiesSeparator;
		private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
		
		/// <summary>
		/// True only for a .d2hx file that sits beside the project file. For example,
		/// "C:\p\help.d2hx" matches ProjectFullPath "C:\p\help.d2h"; both comparisons ignore case.
		/// </summary>
		internal bool IsProjectFile(string file)
		{
			bool res = false;
			if (string.Compare(Path.GetExtension(file), ".d2hx", true) == 0)
			{
				string path = Path.ChangeExtension(file, ".d2h");
				if (string.Compare(path, Project.ProjectFullPath, true) == 0)
					res = true;
			}
			return res;
		}

		public ucTFSLocalFileList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The headers exist only after InitializeComponent, and each Tag decides which
			// provider fills that column.
			fileNameColumn.Tag = new FileNameColumn();
			pendChangeColumn.Tag = new PendingChangeColumn();
			userColumn.Tag = new LockUserColumn();
			latestColumn.Tag = new IsLatestColumn();
			lastCheckInColumn.Tag = new LastCheckInColumn();
			folderColumn.Tag = new FolderColumn();
		}
		
		internal TFSVersionControlProject Project
		{
			get
			{
				return m_project;
			}
			set
			{
				m_project = value;
			}
		}
		
		public string[] Files
		{
			set
			{	
				// Every file assigned here is added checked.
				this.fileList.Items.Clear();
				foreach (string file in value)
					AddFile(file, true);
			}
			get
			{
				// With check boxes hidden, every row counts as selected, so every path is
				// returned.
				List<string> l = new List<string>(fileList.Items.Count);
				foreach (ListViewItem item in fileList.Items)
					if(!fileList.CheckBoxes || item.Checked)
						l.Add((string)item.Tag);
				return l.ToArray();
			}
		}

		public int CheckedItemsCount
		{
			get
			{
				// This follows the same rule as the Files getter, so the count matches that
				// array's length.
				return fileList.CheckBoxes ? fileList.CheckedItems.Count : fileList.Items.Count;
			}
		}

		public ColumnManager Columns
		{
			get
			{
				if (m_columnManager == null)
					m_columnManager = new ColumnManager(this);
				return m_columnManager;
			}
		}

		public void HideColumn<T>()
		{
			// The indexer throws when no column holds a provider of type T; a width of 0 hides the
			// column without removing it.
			ColumnManager.ColumnProxy proxy = Columns[typeof(T)];
			if(proxy != null)
				proxy.Width = 0;
		}

		public void ShowColumn<T>(int width)
		{
			ColumnManager.ColumnProxy proxy = Columns[typeof(T)];
			if (proxy != null)
				proxy.Width = width;
		}

		public void AddFile(string file, bool isChecked)
		{
			// One empty string per column makes SubItems line up with column indexes, so the fill
			// loop below can write SubItems[colCounter] directly.
			ListViewItem item = new ListViewItem(new string[this.fileList.Columns.Count]);
			item.Tag = file;
			bool isProjectFile = IsProjectFile(file);

			// A project's .d2hx file shows the .d2h file's icon, so the pair looks like the
			// project itself.
			Icon icon = m_UIHelper.GetIconForPath(isProjectFile ? Path.ChangeExtension(file, ".d2h") : file, Project.IsFolder(file), false);
			if (icon != null)
			{
				int iconIndex;
				if (!m_Icons.TryGetValue(icon, out iconIndex))
				{
					// The index is the image count taken before the Add, which is the slot the new
					// icon will occupy.
					iconIndex = imageList1.Images.Count;
					imageList1.Images.Add(icon);
					m_Icons.Add(icon, iconIndex);
				}
				item.ImageIndex = iconIndex;
			}

			for (int colCounter = 0; colCounter < Columns.Count; colCounter++)
			{
				ColumnManager.ColumnProxy proxy = Columns[colCounter];
				IColumnDataProvider provider = proxy.DataProvider;
				if(provider != null)
					item.SubItems[colCounter].Text = provider.GetText(this, file);
			}

			item.Checked = isChecked;
			// The project file is inserted at the top in bold; all other files are appended in
			// call order.
			if(isProjectFile)
			{
				item.Font = new Font(item.Font, FontStyle.Bold);
				fileList.Items.Insert(0, item);
			}
			else
				fileList.Items.Add(item);
		}

		public void EnsureVisibleCheckedItems()
		{
			// Walking backwards makes the first checked item the last one scrolled to, so it is
			// the one left in view.
			for (int i = fileList.CheckedItems.Count-1; i >=0; i--)
			{
				fileList.CheckedItems[i].EnsureVisible();
			}
		}

		public bool AllowToChangeList
		{
			get
			{
				return fileList.CheckBoxes;
			}
			set
			{
				fileList.CheckBoxes = value;
			}
		}

		[Category("Columns")]
		public int FileNameColumnWidth
		{
			set
			{
				Columns[typeof(FileNameColumn)].Width = value;
			}
			get
			{
				return Columns[typeof(FileNameColumn)].Width;
			}
		}
		[Category("Columns")]
		public int PendingChangeColumnWidth
		{
			set
			{
				Columns[typeof(PendingChangeColumn)].Width = value;
			}
			get
			{
				return Columns[typeof(PendingChangeColumn)].Width;
			}
		}
		[Category("Columns")]
		public int LockUserColumnWidth
		{
			set
			{
				Columns[typeof(LockUserColumn)].Width = value;
			}
			get
			{
				return Columns[typeof(LockUserColumn)].Width;
			}
		}
		[Category("Columns")]
		public int IsLatestColumnWidth
		{
			set
			{
				Columns[typeof(IsLatestColumn)].Width = value;
			}
			get
			{
				return Columns[typeof(IsLatestColumn)].Width;
			}
		}
		[Category("Columns")]
		public int LastCheckInColumnWidth
		{
			set
			{
				Columns[typeof(LastCheckInColumn)].Width = value;
			}
			get
			{
				return Columns[typeof(LastCheckInColumn)].Width;
			}
		}
		[Category("Columns")]
		public int FolderColumnWidth
		{
			set
			{
				Columns[typeof(FolderColumn)].Width = value;
			}
			get
			{
				return Columns[typeof(FolderColumn)].Width;
			}
		}
		[Category("Columns")]
		public int WideColumn
		{
			set
			{
				if (m_WideColumn != value)
				{
					m_WideColumn = value;
					// The widths are recalculated only when the index actually changes.
					RecalcColumnWidths();
				}
			}
			get
			{
				return m_WideColumn;
			}
		}

		private bool m_UndoPendingChangesContextMenuItemVisible;
		[Category("ContextMenu")]
		public bool UndoPendingChangesContextMenuItemVisible
		{
			set { m_UndoPendingChangesContextMenuItemVisible = value; }
			get { return m_UndoPendingChangesContextMenuItemVisible; }
		}

		private bool m_CompareContextMenuItemVisible;
		[Category("ContextMenu")]
		public bool CompareContextMenuItemVisible
		{
			set { m_CompareContextMenuItemVisible = value; }
			get { return m_CompareContextMenuItemVisible; }
		}

		private bool m_RefreshContextMenuItemVisible;
		[Category("ContextMenu")]
		public bool RefreshContextMenuItemVisible
		{
			set { m_RefreshContextMenuItemVisible = value; }
			get { return m_RefreshContextMenuItemVisible; }
		}

		private bool m_PropertiesContextMenuItemVisible;
		[Category("ContextMenu")]
		public bool PropertiesContextMenuItemVisible
		{
			set { m_PropertiesContextMenuItemVisible = value; }
			get { return m_PropertiesContextMenuItemVisible; }
		}


		private void RefreshItems()
		{
			// The project is refreshed first so that the providers read current status when every
			// cell is rebuilt.
			Project.Refresh(this, true, false);
			foreach (ListViewItem item in fileList.Items)
			{
				for (int colCounter = 0; colCounter < Columns.Count; colCounter++)
				{
					ColumnManager.ColumnProxy proxy = Columns[colCounter];
					IColumnDataProvider provider = proxy.DataProvider;
					if (provider != null)
						item.SubItems[colCounter].Text = provider.GetText(this, (string)item.Tag);
				}
			}
		}

		private void ShowError(Exception ex)
		{
			MessageBox.Show(this, ex.Message, Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void RecalcColumnWidths()
		{
			if (m_WideColumn >= 0)
			{
				int totalWidth = 0;
				foreach (ColumnHeader header in fileList.Columns)
				{
					totalWidth += header.Width;					
				}
				// Spare width is the list width minus every column, the scroll bar and the border.
				// With the designer sizes (586 wide, columns 91+102+70+74+96+121 = 554), a
				// 17-pixel scroll bar and a 1-pixel border give 14, which is added to the wide
				// column; a negative result narrows it.
				int delta = fileList.Width - totalWidth - SystemInformation.VerticalScrollBarWidth - SystemInformation.BorderSize.Width;
				if (delta != 0)
				{
					fileList.Columns[m_WideColumn].Width += delta;
				}
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.fileList = new System.Windows.Forms.ListView();
			this.fileNameColumn = new System.Windows.Forms.ColumnHeader();
			this.pendChangeColumn = new System.Windows.Forms.ColumnHeader();
			this.userColumn = new System.Windows.Forms.ColumnHeader();
			this.latestColumn = new System.Windows.Forms.ColumnHeader();
			this.lastCheckInColumn = new System.Windows.Forms.ColumnHeader();
			this.folderColumn = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.compareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.refreshSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.propertiesSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// fileList
			// 
			this.fileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fileNameColumn,
            this.pendChangeColumn,
            this.userColumn,
            this.latestColumn,
            this.lastCheckInColumn,
            this.folderColumn});
			this.fileList.ContextMenuStrip = this.contextMenuStrip1;
			this.fileList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileList.FullRowSelect = true;
			this.fileList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.fileList.Location = new System.Drawing.Point(0, 0);
			this.fileList.Name = "fileList";
			this.fileList.Size = new System.Drawing.Size(586, 306);
			this.fileList.SmallImageList = this.imageList1;
			this.fileList.TabIndex = 0;
			this.fileList.UseCompatibleStateImageBehavior = false;
			this.fileList.View = System.Windows.Forms.View.Details;
			this.fileList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.fileList_ItemChecked);
			// 
			// fileNameColumn
			// 
			this.fileNameColumn.Text = "File";
			this.fileNameColumn.Width = 91;
			// 
			// pendChangeColumn
			// 
			this.pendChangeColumn.Text = "Pending Change";
			this.pendChangeColumn.Width = 102;
			// 
			// userColumn
			// 
			this.userColumn.Text = "User";
			this.userColumn.Width = 70;
			// 
			// latestColumn
			// 
			this.latestColumn.Text = "Latest";
			this.latestColumn.Width = 74;
			// 
			// lastCheckInColumn
			// 
			this.lastCheckInColumn.Text = "Last Check-in";
			this.lastCheckInColumn.Width = 96;
			// 
			// folderColumn
			// 
			this.folderColumn.Text = "Folder";
			this.folderColumn.Width = 121;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.compareToolStripMenuItem,
            this.undoToolStripMenuItem,
            this.refreshSeparator,
            this.refreshToolStripMenuItem,
            this.propertiesSeparator,
            this.propertiesToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(237, 126);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// undoToolStripMenuItem
			// 
			this.undoToolStripMenuItem.Image = global::C1.D2H.Multiuser.VersionControl.TFS.Resources.Undo;
			this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
			this.undoToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
			this.undoToolStripMenuItem.Text = "Undo...";
			this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
			// 
			// compareToolStripMenuItem
			// 
			this.compareToolStripMenuItem.Image = global::C1.D2H.Multiuser.VersionControl.TFS.Resources.compare_16x16;
			this.compareToolStripMenuItem.Name = "compareToolStripMenuItem";
			this.compareToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
			this.compareToolStripMenuItem.Text = "Compare With Latest Version...";
			this.compareToolStripMenuItem.Click += new System.EventHandler(this.compareToolStripMenuItem_Click);
			// 
			// refreshSeparator
			// 
			this.refreshSeparator.Name = "refreshSeparator";
			this.refreshSeparator.Size = new System.Drawing.Size(233, 6);
			// 
			// refreshToolStripMenuItem
			// 
			this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			this.refreshToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
			this.refreshToolStripMenuItem.Text = "Refresh";
			this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
			// 
			// propertiesSeparator
			// 
			this.propertiesSeparator.Name = "propertiesSeparator";
			this.propertiesSeparator.Size = new System.Drawing.Size(233, 6);
			// 
			// propertiesToolStripMenuItem
			// 
			this.propertiesToolStripMenuItem.Image = global::C1.D2H.Multiuser.VersionControl.TFS.Resources.Properties;
			this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
			this.propertiesToolStripMenuItem.Text = "Properties...";
			this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ucTFSLocalFileList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.fileList);
			this.Name = "ucTFSLocalFileList";
			this.Size = new System.Drawing.Size(586, 306);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		private void refreshToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		private void compareToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The compare runs only for a single selection: it maps the local path to its server
			// path, then diffs the latest server version against the local file.
			if (fileList.SelectedItems.Count == 1)
			{
				try
				{
					string localItem = (string)fileList.SelectedItems[0].Tag;
					string ServerItem = m_project.GetWorkspace().GetServerItemForLocalItem(localItem);
					Difference.VisualDiffFiles(m_project.GetVersionControlServer(), ServerItem, VersionSpec.Latest, localItem, null);
				}
				catch (Exception ex)
				{
					ShowError(ex);
				}
			}
		}

		private void undoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (fileList.SelectedItems.Count > 0)
			{
				List<string> items = new List<string>();
				foreach (ListViewItem item in fileList.SelectedItems)
				{
					items.Add((string)item.Tag);
				}
				try
				{
					Operations.OpUndo op = new Operations.OpUndo(m_project, true, (string)fileList.SelectedItems[0].Tag);
					op.Files = items.ToArray();
					op.NeedProgress = true;
					// The list changes only when Execute reports success; any exception is shown
					// in a message box and the rows are left as they were.
					if (m_project.Execute(this.ParentForm, new IVersionControlOperation[] { op }))
					{
						m_project.RefreshFile(items.ToArray());
						// The loop runs backwards so that RemoveAt does not shift rows not yet
						// visited. Rows drop out only if they were among the undone files and no
						// longer have pending changes.
						for (int i = fileList.Items.Count - 1; i >= 0; i--)
						{
							string file = (string)fileList.Items[i].Tag;
							if (items.Contains(file) && !m_project.HasPendingChanges(file))
							{
								// Unchecking while the row is still in the list raises ItemChecked
								// when check boxes are shown, so CheckedItemsChanged listeners see
								// the removal.
								fileList.Items[i].Checked = false;
								fileList.Items.RemoveAt(i);
							}
						}
					}
				}
				catch (Exception ex)
				{
					ShowError(ex);
				}
			}
		}

		private void propertiesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (fileList.SelectedItems.Count == 1)
			{
				string file = (string)fileList.SelectedItems[0].Tag;
				try
				{
					// The properties form is disposed after its modal dialog closes.
					using (TFSPropertiesForm propForm = new TFSPropertiesForm())
					{
						propForm.Project = m_project;
						propForm.File = file;
						propForm.ShowDialog(this);
					}
				}
				catch (Exception ex)
				{
					ShowError(ex);
				}
			}
		}

		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// With all four flags off, the menu is cancelled, so a right-click shows nothing.
			if (!m_UndoPendingChangesContextMenuItemVisible && !m_CompareContextMenuItemVisible && !m_RefreshContextMenuItemVisible && !m_PropertiesContextMenuItemVisible)
				e.Cancel = true;
			else
			{
				// The assignment sets Visible and tests it; an item's Enabled state is updated
				// only when that item is shown.
				if(undoToolStripMenuItem.Visible = m_UndoPendingChangesContextMenuItemVisible)
					undoToolStripMenuItem.Enabled = fileList.SelectedItems.Count > 0;

				// True only when exactly one row is selected.
				bool multipleItems = fileList.SelectedItems.Count == 1;

				VersionInfo version;
				if (compareToolStripMenuItem.Visible = m_CompareContextMenuItemVisible)
				{
					version = multipleItems ? m_project.GetVersion((string)fileList.SelectedItems[0].Tag) : null;
					// Compare is enabled only for a single file with version information whose
					// change type lacks the Add flag.
					compareToolStripMenuItem.Enabled = version != null && (version.ChangeType & ChangeType.Add) != ChangeType.Add;
				}
				if (propertiesToolStripMenuItem.Visible = m_PropertiesContextMenuItemVisible)
					propertiesToolStripMenuItem.Enabled = multipleItems;
				refreshToolStripMenuItem.Visible = m_RefreshContextMenuItemVisible;
				refreshSeparator.Visible = m_RefreshContextMenuItemVisible;
				propertiesSeparator.Visible = m_PropertiesContextMenuItemVisible;
			}
		}

		private void fileList_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (CheckedItemsChanged != null)
			{
				// The event passes the ListView, not this control, as sender.
				CheckedItemsChanged(sender, EventArgs.Empty);
			}
		}
	}
}
