/*
 * Shows a dialog that lists a project's documents with their local status, where they were changed
 * and a merge action, and lets the user change each row's action and decide whether to also get
 * the project file. The constructor pairs the remote and local version sets by document name,
 * classifies each pair with GetItemBag and keeps rows whose action is not None in the list; the
 * rest wait in _nonMergedItems until "Show all files" is checked. OnLoad then creates one shared
 * MergeActionCombo, sizes the rows to fit it and wires the ListViewEx resize and scroll events, so
 * the combo follows the selected row's last column. After the dialog closes, callers read the
 * chosen actions from GetDocuments and the project choice from LoadProjectFromServer.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Const = C1.D2H.Multiuser.Const;

namespace C1.D2H.Multiuser.GUI
{
	internal class frmGetLatestVersion : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ColumnHeader chFileName;
		private System.Windows.Forms.ColumnHeader chLocalState;
		private System.Windows.Forms.Panel pnlBody;
		private System.Windows.Forms.Panel pnlProject;
		private frmGetLatestVersion.ListViewEx lvDocuments;
		private System.Windows.Forms.Label lblSeparotor2;
		private System.Windows.Forms.Label lblSeparator1;
		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.ColumnHeader chModifiedOn;
		private System.Windows.Forms.ColumnHeader chMergeAction;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Source of the version sets, of each document's FileSynchronizer and, through
		/// GetProjectState, of the project file's own state.
		/// </summary>
		private ProjectSynchronizer _project;
		private CheckBox chbShowAllDocuments;
		/// <summary>
		/// One combo shared by all rows; it is rebound and moved onto whichever row is selected,
		/// never created per item.
		/// </summary>
		private frmGetLatestVersion.MergeActionCombo _mergeActionSwitch;
		private System.Windows.Forms.Label lblProjectState;
		private System.Windows.Forms.Label lblProjectStateCaption;
		private System.Windows.Forms.Label lblProjectContainsModifiedDocuments;
		private System.Windows.Forms.Label lblProjectContainsUnmodifiedDocuments;
		private System.Windows.Forms.Label lblProjectFileBevel;
		private System.Windows.Forms.Label lblSeparator;
		/// <summary>
		/// Its Tag holds the boxed enforce flag from the constructor, which OnLoad and
		/// chbGetLatestProject_CheckedChanged unbox.
		/// </summary>
		private CheckBox chbGetLatestProject;

		/// <summary>
		/// ListViewItems whose merge action is None; they are kept outside lvDocuments and added to
		/// or removed from it by chbShowAllDocuments_CheckedChanged.
		/// </summary>
		private ArrayList _nonMergedItems = new ArrayList();

		public frmGetLatestVersion(bool enforceGLV4Project, ProjectSynchronizer project)
		{
			_project = project;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Reset the default font as it is important to render 
			// the Form like it is displayed in designer
			Font = C1.Util.UIUtils.GetDefaultFont();


			// The first set drives the main loop; the second is matched against it by name, and
			// removals are made on its Clone() result rather than on the collection GetVersions
			// returned.
			Versions remote = _project.GetVersions(true, false, false);
			Versions local = (Versions)_project.GetVersions(false, false, false).Clone();

			this.lvDocuments.BeginUpdate();

			VersionInfo localVer;
			VersionInfo remoteVer;
			
			// Each remote entry is paired with the local entry of the same name, or with null when
			// RemoveDocumentVersion finds none for that name.
			foreach (DictionaryEntry entry in remote)
			{
				remoteVer = (VersionInfo)entry.Value;
				localVer = local.RemoveDocumentVersion(remoteVer.Name);
				AddItem2List(remoteVer.Name, remoteVer, localVer);
			}

			// Adds what is still left in local with a null remote version, so this loop relies on
			// RemoveDocumentVersion having taken out the entries already paired above.
			foreach (DictionaryEntry entry in local)
			{
				localVer = (VersionInfo)entry.Value;
				AddItem2List(localVer.Name, null, localVer);
			}

			// The comparer starts on column 0 with _ascending false, so the first sort returns
			// String.Compare results unchanged.
			lvDocuments.ListViewItemSorter = new ListViewItemComparer();
			lvDocuments.Sort();

			this.lvDocuments.EndUpdate();

			// At this point the list holds only rows that have a merge action, so the first count
			// is those rows and the second is the hidden rows.
			lblProjectContainsModifiedDocuments.Text = string.Format(Const.Messages.ModifiedDocumentsCount, lvDocuments.Items.Count);
			lblProjectContainsUnmodifiedDocuments.Text = string.Format(Const.Messages.UnmodifiedDocumentsCount, _nonMergedItems.Count);

			chbGetLatestProject.Tag = enforceGLV4Project;
		}

		protected override void OnLoad(EventArgs e)
		{
			// list must be visible for creating child YESNO switch
			// because for correct calculating location of switch
			// we must have a valid rectangle for first row, but if
			// list isn't visible at that moment it will be invalid
			// check it before, and after it's needed list will be hidden
			// if was invisible at this moment
			bool needToHideList = (lvDocuments.Items.Count == 0);
			if (needToHideList)
				lvDocuments.Items.Add(string.Empty);

			// will be generated once and will be reused for all item's switchs
			CreateMergeActionSwitch();
			// Must follow CreateMergeActionSwitch because it reads the combo's height, and it
			// needs at least one row, which the placeholder item guarantees.
			AdjustListRowHeight();

			if (needToHideList)
				lvDocuments.Items.Clear();

			// Both handlers call SetMergeActionSwitchBounds, which uses _mergeActionSwitch without
			// a null check.
			lvDocuments.ColumnSizeChanged += new EventHandler(lvDocuments_ColumnSizeChanged);
			lvDocuments.ListScrolled += new EventHandler(lvDocuments_ListScrolled);

			// event handlers must be registered after 
			// YESNO_swicth was created
			base.OnLoad(e);

			ModifiedOn projectState = GetProjectState();
			lblProjectState.Text = GetProjectStateLabel(projectState);

			// Enforced mode always checks the box; otherwise it is checked only when the project
			// file changed on the server, alone or on both sides.
			bool enforceGLV4Project = (bool)chbGetLatestProject.Tag;
			if (enforceGLV4Project)
				chbGetLatestProject.Checked = true;
			else
				chbGetLatestProject.Checked = (projectState == ModifiedOn.Server || projectState == ModifiedOn.ServerAndClient);

			// Selecting the first row raises SelectedIndexChanged, which binds the combo to that
			// row and shows it.
			if (lvDocuments.Items.Count > 0)
				lvDocuments.Items[0].Selected = true;
		}

		/// <summary>
		/// In details view a ListView row is at least as tall as its small images, so a
		/// 1-pixel-wide blank image as tall as the combo stretches every row to the combo's height;
		/// rows already tall enough are left alone.
		/// </summary>
		private void AdjustListRowHeight()
		{
			if (lvDocuments.Items.Count == 0)
				return;

			Rectangle itemRect = lvDocuments.GetItemRect(0, ItemBoundsPortion.ItemOnly);
			if (_mergeActionSwitch.Height > itemRect.Height)
			{
				ImageList imageList = new ImageList();

				imageList.ImageSize = new Size(1, _mergeActionSwitch.Height);
				imageList.Images.Add(new Bitmap(1, _mergeActionSwitch.Height));
				lvDocuments.SmallImageList = imageList;
			}
		}

		/// <summary>
		/// Skips the pair when GetItemBag returns null, which happens only when both versions are
		/// null.
		/// </summary>
		private void AddItem2List(string filename, VersionInfo remoteVer, VersionInfo localVer)
		{
			ItemBag ib = GetItemBag(false, filename, remoteVer, localVer);
			if (ib != null)
				AddItem2List(ib);
		}

		/// <summary>
		/// Classifies one document or, with project true, the project file itself, into LocalState,
		/// ModifiedOn and a default MergeAction. When the working file is missing, fileState is
		/// taken as Modified.Remote, so a pair with both versions becomes Server/Save. Example:
		/// both versions present and IsModified returns Modified.Both gives
		/// ServerAndClient/CopyToTempFolder, but if localVer.VersionControl is false the action is
		/// forced back to None and the row later lands in _nonMergedItems.
		/// </summary>
		private ItemBag GetItemBag(bool project, string filename, VersionInfo remoteVer, VersionInfo localVer)
		{
			if (remoteVer == null && localVer == null) 
				return null;

			ItemBag ib = new ItemBag();
			ib.FileName = filename;

			// get synchronizer for comparison 
			FileSynchronizer localsync;
			if (!project)
			{
				localsync = _project.GetDocument(filename);
			}
			else
			{
				// The assignment compiles only because ProjectSynchronizer is a FileSynchronizer,
				// so the project file goes through the same IsModified comparison as documents.
				localsync = _project;
			}

			// compare working document with the RemoteVersion 
			Modified fileState;
			if (System.IO.File.Exists(localsync.Transport.FullLocalFileName))
			{
				fileState = localsync.IsModified(localVer, remoteVer);
			}
			else
			{
				fileState = Modified.Remote;
			}

			// both version exist
			if ((remoteVer != null) && (localVer != null))
			{
				ib.LocalState = (localVer.VersionControl) ? LocalState.Existing : LocalState.ControlDisabled;

				switch(fileState)
				{
						// files in sync
					case Modified.None:
						ib.ModifiedOn = ModifiedOn.NotModified;
						ib.MergeAction = MergeAction.None;

						break;

						// file modified on client 
					case Modified.Local:
						ib.ModifiedOn = ModifiedOn.Client;
						ib.MergeAction = MergeAction.None;

						break;

						// file modified on server 
					case Modified.Remote:
						ib.ModifiedOn = ModifiedOn.Server;
						ib.MergeAction = MergeAction.Save;

						break;

						// file modified on client and on server
					case Modified.Both:
						ib.ModifiedOn = ModifiedOn.ServerAndClient;
						ib.MergeAction = MergeAction.CopyToTempFolder;

						break;
				}
				// Applied after the switch so that no modification state can give a
				// version-control-disabled file an action other than None.
				if (ib.LocalState == LocalState.ControlDisabled)
					ib.MergeAction = MergeAction.None;
			} // if (remoteVer != null && localVer != null) 

			// item doesn't exists on server 
			else if (localVer != null)
			{
				// Only a local version exists; the checks run in order, so a file with version
				// control off is ControlDisabled whatever its FileState.
				if (!localVer.VersionControl)
				{
					ib.LocalState = LocalState.ControlDisabled;
					ib.ModifiedOn = ModifiedOn.Client;
					ib.MergeAction = MergeAction.None;
				}
					// file added on client 
				else if (localVer.FileState == FileState.Added)
				{
					ib.LocalState = LocalState.AddedLocally;
					ib.ModifiedOn = ModifiedOn.Client;
					ib.MergeAction = MergeAction.None;
				}
					// file deleted on client
				else if (localVer.FileState == FileState.Removed)
				{
					ib.LocalState = LocalState.RemovedLocally;
					ib.ModifiedOn = ModifiedOn.Client;
					ib.MergeAction = MergeAction.None;
				}
				else
				{
					// A version-controlled local file that is neither added nor removed but absent
					// remotely is treated as deleted on the server and proposed for deletion.
					ib.LocalState = LocalState.Existing;
					ib.ModifiedOn = ModifiedOn.ServerDeleted;
					ib.MergeAction = MergeAction.Delete;
				}
			}
				// version doesn't exist in local project 
			else
			{
				// Only a remote version exists, so the document is new on the server and is
				// offered for saving.
				ib.LocalState = LocalState.AddedOnServer;
				ib.ModifiedOn = ModifiedOn.Server;
				ib.MergeAction = MergeAction.Save;

			}
			return ib;

		}

		/// <summary>
		/// Builds the row as the file name plus three subitems, so column indexes 0 to 3 line up
		/// with SubItems for sorting and for the action text at SubItems[3].
		/// </summary>
		private void AddItem2List(ItemBag ib)
		{
			ListViewItem item = new ListViewItem(ib.FileName);

			item.SubItems.Add(GetLabel(ib.LocalState));
			item.SubItems.Add(GetLabel(ib.ModifiedOn));
			item.SubItems.Add(GetLabel(ib.MergeAction));

			MergeActionItem[] availableActions;
			GetAvaibleMergeAction(ib, out availableActions);

			ItemTag tag = new ItemTag(ib);
			tag.AvailableActions = availableActions;

			item.Tag = tag;

			// In lisf should be added only documents with merge actions 
			if (ib.MergeAction != MergeAction.None)
			{
				lvDocuments.Items.Add(item);
			}
			else
				// or in collection of unmerged item that will bee added to items on demand  
				_nonMergedItems.Add(item);
		}

		/// <summary>
		/// A state with no case here, such as RemovedLocally, gets an empty label.
		/// </summary>
		private string GetLabel(LocalState state)
		{
			switch (state)
			{
				case LocalState.AddedLocally:
					return Const.AddedLocally;

				case LocalState.AddedOnServer:
					return Const.AddedOnServer;

				case LocalState.ControlDisabled:
					return Const.ControlDisabled;

				case LocalState.Existing:
					return Const.Existing;
				default:
					return string.Empty;
			}
		}

		private string GetLabel(ModifiedOn val)
		{
			switch (val)
			{
				case ModifiedOn.Client:
					return Const.Client;

				case ModifiedOn.NotModified:
					return Const.NotModified;

				case ModifiedOn.Server:
					return Const.Server;

				case ModifiedOn.ServerAndClient:
					return Const.ServerAndClient;

				case ModifiedOn.ServerDeleted:
					return Const.ServerDeleted;
				default:
					return string.Empty;
			}
		}

		private string GetLabel(MergeAction action)
		{
			switch(action)
			{
				case MergeAction.CopyToTempFolder:
					return Const.CopyToTempFolder;

				case MergeAction.Delete:
					return Const.Delete;

				case MergeAction.None:
					return Const.None;

				case MergeAction.Save:
					return Const.Save;
				case MergeAction.Restore:
					return Const.Restore;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Every list includes the item's default action, so RebindMergeActionSwitch can select it;
		/// a LocalState not listed leaves the array null.
		/// </summary>
		private void GetAvaibleMergeAction(ItemBag ib, out frmGetLatestVersion.MergeActionItem[] availableActions)
		{
			availableActions = null;

			switch(ib.LocalState)
			{
				case LocalState.AddedLocally:
				case LocalState.ControlDisabled:
				{
					availableActions = new frmGetLatestVersion.MergeActionItem[]
										   {
											   new MergeActionItem(GetLabel(MergeAction.None), MergeAction.None)
										   };
					break;
				}
					// server file was deleted while a user edited local
				case LocalState.RemovedLocally:
				{
					// None is offered first so the default action keeps the local removal, with
					// Restore as the alternative.
					availableActions = new frmGetLatestVersion.MergeActionItem[]
										   {
											   new MergeActionItem(GetLabel(MergeAction.None), MergeAction.None),
											   new MergeActionItem(GetLabel(MergeAction.Restore), MergeAction.Restore)
										   };
					break;
				}

				case LocalState.AddedOnServer:
				{
					availableActions = new frmGetLatestVersion.MergeActionItem[]
										   {
											   new MergeActionItem(GetLabel(MergeAction.Save), MergeAction.Save)
										   };
					break;
				}

				case LocalState.Existing:
				{
					switch(ib.ModifiedOn)
					{
						// An existing file deleted on the server can only be kept or deleted, not
						// saved or copied.
						case ModifiedOn.ServerDeleted:
							availableActions = new frmGetLatestVersion.MergeActionItem[]
												   {
													   new MergeActionItem(GetLabel(MergeAction.None), MergeAction.None),
													   new MergeActionItem(GetLabel(MergeAction.Delete),
																		   MergeAction.Delete)
												   };
							break;
						default:
							availableActions = new frmGetLatestVersion.MergeActionItem[]
												   {
													   new MergeActionItem(GetLabel(MergeAction.None), MergeAction.None),
													   new MergeActionItem(GetLabel(MergeAction.Save), MergeAction.Save),
													   new MergeActionItem(GetLabel(MergeAction.CopyToTempFolder),
																		   MergeAction.CopyToTempFolder)
												   };
							break;
					}
					break;
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes only the designer container; the controls are released through
			// base.Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGetLatestVersion));
			this.chFileName = new System.Windows.Forms.ColumnHeader();
			this.chLocalState = new System.Windows.Forms.ColumnHeader();
			this.pnlBody = new System.Windows.Forms.Panel();
			this.lvDocuments = new frmGetLatestVersion.ListViewEx();
			this.chModifiedOn = new System.Windows.Forms.ColumnHeader();
			this.chMergeAction = new System.Windows.Forms.ColumnHeader();
			this.pnlProject = new System.Windows.Forms.Panel();
			this.lblSeparator = new System.Windows.Forms.Label();
			this.lblProjectFileBevel = new System.Windows.Forms.Label();
			this.lblProjectContainsUnmodifiedDocuments = new System.Windows.Forms.Label();
			this.lblProjectContainsModifiedDocuments = new System.Windows.Forms.Label();
			this.chbShowAllDocuments = new System.Windows.Forms.CheckBox();
			this.lblProjectStateCaption = new System.Windows.Forms.Label();
			this.lblProjectState = new System.Windows.Forms.Label();
			this.chbGetLatestProject = new System.Windows.Forms.CheckBox();
			this.lblSeparotor2 = new System.Windows.Forms.Label();
			this.lblSeparator1 = new System.Windows.Forms.Label();
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.pnlBody.SuspendLayout();
			this.pnlProject.SuspendLayout();
			this.pnlHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// chFileName
			// 
			this.chFileName.Text = "File Name";
			this.chFileName.Width = 292;
			// 
			// chLocalState
			// 
			this.chLocalState.Text = "Local Status";
			this.chLocalState.Width = 103;
			// 
			// pnlBody
			// 
			this.pnlBody.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlBody.Controls.Add(this.lvDocuments);
			this.pnlBody.Controls.Add(this.pnlProject);
			this.pnlBody.Location = new System.Drawing.Point(4, 28);
			this.pnlBody.Name = "pnlBody";
			this.pnlBody.Padding = new System.Windows.Forms.Padding(4);
			this.pnlBody.Size = new System.Drawing.Size(648, 384);
			this.pnlBody.TabIndex = 2;
			// 
			// lvDocuments
			// 
			this.lvDocuments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFileName,
            this.chLocalState,
            this.chModifiedOn,
            this.chMergeAction});
			this.lvDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvDocuments.FullRowSelect = true;
			this.lvDocuments.HideSelection = false;
			this.lvDocuments.Location = new System.Drawing.Point(4, 4);
			this.lvDocuments.MultiSelect = false;
			this.lvDocuments.Name = "lvDocuments";
			this.lvDocuments.Size = new System.Drawing.Size(640, 240);
			this.lvDocuments.TabIndex = 1;
			this.lvDocuments.UseCompatibleStateImageBehavior = false;
			this.lvDocuments.View = System.Windows.Forms.View.Details;
			this.lvDocuments.SelectedIndexChanged += new System.EventHandler(this.lvDocuments_SelectedIndexChanged);
			this.lvDocuments.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvDocuments_ColumnClick);
			// 
			// chModifiedOn
			// 
			this.chModifiedOn.Text = "Modified in";
			this.chModifiedOn.Width = 117;
			// 
			// chMergeAction
			// 
			this.chMergeAction.Text = "Merge Action";
			this.chMergeAction.Width = 108;
			// 
			// pnlProject
			// 
			this.pnlProject.Controls.Add(this.lblSeparator);
			this.pnlProject.Controls.Add(this.lblProjectFileBevel);
			this.pnlProject.Controls.Add(this.lblProjectContainsUnmodifiedDocuments);
			this.pnlProject.Controls.Add(this.lblProjectContainsModifiedDocuments);
			this.pnlProject.Controls.Add(this.chbShowAllDocuments);
			this.pnlProject.Controls.Add(this.lblProjectStateCaption);
			this.pnlProject.Controls.Add(this.lblProjectState);
			this.pnlProject.Controls.Add(this.chbGetLatestProject);
			this.pnlProject.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlProject.Location = new System.Drawing.Point(4, 244);
			this.pnlProject.Name = "pnlProject";
			this.pnlProject.Padding = new System.Windows.Forms.Padding(4);
			this.pnlProject.Size = new System.Drawing.Size(640, 136);
			this.pnlProject.TabIndex = 1;
			// 
			// lblSeparator
			// 
			this.lblSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSeparator.Location = new System.Drawing.Point(88, 83);
			this.lblSeparator.Name = "lblSeparator";
			this.lblSeparator.Size = new System.Drawing.Size(550, 2);
			this.lblSeparator.TabIndex = 4;
			this.lblSeparator.Text = "label1";
			// 
			// lblProjectFileBevel
			// 
			this.lblProjectFileBevel.Location = new System.Drawing.Point(4, 76);
			this.lblProjectFileBevel.Name = "lblProjectFileBevel";
			this.lblProjectFileBevel.Size = new System.Drawing.Size(80, 20);
			this.lblProjectFileBevel.TabIndex = 3;
			this.lblProjectFileBevel.Text = "Project File:";
			// 
			// lblProjectContainsUnmodifiedDocuments
			// 
			this.lblProjectContainsUnmodifiedDocuments.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblProjectContainsUnmodifiedDocuments.Location = new System.Drawing.Point(4, 24);
			this.lblProjectContainsUnmodifiedDocuments.Name = "lblProjectContainsUnmodifiedDocuments";
			this.lblProjectContainsUnmodifiedDocuments.Size = new System.Drawing.Size(632, 16);
			this.lblProjectContainsUnmodifiedDocuments.TabIndex = 1;
			this.lblProjectContainsUnmodifiedDocuments.Text = "The project contains # unmodified  files.";
			// 
			// lblProjectContainsModifiedDocuments
			// 
			this.lblProjectContainsModifiedDocuments.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblProjectContainsModifiedDocuments.Location = new System.Drawing.Point(4, 4);
			this.lblProjectContainsModifiedDocuments.Name = "lblProjectContainsModifiedDocuments";
			this.lblProjectContainsModifiedDocuments.Size = new System.Drawing.Size(632, 20);
			this.lblProjectContainsModifiedDocuments.TabIndex = 0;
			this.lblProjectContainsModifiedDocuments.Text = "The project contains # modified files.";
			// 
			// chbShowAllDocuments
			// 
			this.chbShowAllDocuments.Location = new System.Drawing.Point(4, 45);
			this.chbShowAllDocuments.Name = "chbShowAllDocuments";
			this.chbShowAllDocuments.Size = new System.Drawing.Size(224, 16);
			this.chbShowAllDocuments.TabIndex = 2;
			this.chbShowAllDocuments.Text = "Show all files";
			this.chbShowAllDocuments.CheckedChanged += new System.EventHandler(this.chbShowAllDocuments_CheckedChanged);
			// 
			// lblProjectStateCaption
			// 
			this.lblProjectStateCaption.Location = new System.Drawing.Point(24, 96);
			this.lblProjectStateCaption.Name = "lblProjectStateCaption";
			this.lblProjectStateCaption.Size = new System.Drawing.Size(40, 16);
			this.lblProjectStateCaption.TabIndex = 5;
			this.lblProjectStateCaption.Text = "Status:";
			// 
			// lblProjectState
			// 
			this.lblProjectState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblProjectState.Location = new System.Drawing.Point(72, 96);
			this.lblProjectState.Name = "lblProjectState";
			this.lblProjectState.Size = new System.Drawing.Size(554, 16);
			this.lblProjectState.TabIndex = 6;
			// 
			// chbGetLatestProject
			// 
			this.chbGetLatestProject.Location = new System.Drawing.Point(24, 117);
			this.chbGetLatestProject.Name = "chbGetLatestProject";
			this.chbGetLatestProject.Size = new System.Drawing.Size(192, 16);
			this.chbGetLatestProject.TabIndex = 7;
			this.chbGetLatestProject.Text = "Get Latest Version";
			this.chbGetLatestProject.CheckedChanged += new System.EventHandler(this.chbGetLatestProject_CheckedChanged);
			// 
			// lblSeparotor2
			// 
			this.lblSeparotor2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblSeparotor2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSeparotor2.Location = new System.Drawing.Point(1, 416);
			this.lblSeparotor2.Name = "lblSeparotor2";
			this.lblSeparotor2.Size = new System.Drawing.Size(654, 2);
			this.lblSeparotor2.TabIndex = 3;
			// 
			// lblSeparator1
			// 
			this.lblSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSeparator1.Location = new System.Drawing.Point(1, 25);
			this.lblSeparator1.Name = "lblSeparator1";
			this.lblSeparator1.Size = new System.Drawing.Size(654, 2);
			this.lblSeparator1.TabIndex = 4;
			// 
			// pnlHeader
			// 
			this.pnlHeader.Controls.Add(this.lblCaption);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Location = new System.Drawing.Point(1, 1);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Padding = new System.Windows.Forms.Padding(4);
			this.pnlHeader.Size = new System.Drawing.Size(654, 24);
			this.pnlHeader.TabIndex = 1;
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCaption.Location = new System.Drawing.Point(4, 4);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(646, 16);
			this.lblCaption.TabIndex = 0;
			this.lblCaption.Text = "Confirm or change Merge Action for files";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(574, 424);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(489, 424);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			// 
			// frmGetLatestVersion
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(656, 454);
			this.Controls.Add(this.lblSeparotor2);
			this.Controls.Add(this.pnlBody);
			this.Controls.Add(this.lblSeparator1);
			this.Controls.Add(this.pnlHeader);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(406, 326);
			this.Name = "frmGetLatestVersion";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Get Latest Version";
			this.pnlBody.ResumeLayout(false);
			this.pnlProject.ResumeLayout(false);
			this.pnlHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hides the shared combo when no row is selected and otherwise moves and rebinds it to the
		/// newly selected row.
		/// </summary>
		private void lvDocuments_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvDocuments.SelectedItems.Count == 0)
			{
				HideMergeActionSwitch();
				return;
			}

			RebindMergeActionSwitch(lvDocuments.SelectedItems[0]);
		}

		private void HideMergeActionSwitch()
		{
			// Guards calls that come before OnLoad has created the combo.
			if (_mergeActionSwitch == null) return;
			_mergeActionSwitch.Visible = false;
		}

		private void CreateMergeActionSwitch()
		{
			_mergeActionSwitch = new frmGetLatestVersion.MergeActionCombo();
			lvDocuments.Controls.Add(_mergeActionSwitch);
			_mergeActionSwitch.Visible = false;

			// DropDownList stops free text, so SelectedValue is always one of the bound
			// MergeActionItem values.
			_mergeActionSwitch.DropDownStyle = ComboBoxStyle.DropDownList;
			// setting this property for avoiding adding extra space from above the control
			// so it's height must bee exactly the same as item rectangle 
			_mergeActionSwitch.IntegralHeight = false;
		}

		/// <summary>
		/// Sends the Win32 CB_SETITEMHEIGHT message with index -1, which sets the height of the
		/// combo's selection field rather than of its list items.
		/// </summary>
		private void ComboBoxSetHeight(ComboBox combo, int height)
		{
			Utils.parentWindow window = new Utils.parentWindow(combo.Handle);
			window.SendMessage(Const.Win32.CB_SETITEMHEIGHT, new IntPtr(-1), new IntPtr(height));

			combo.Refresh();
		}

		/// <summary>
		/// Order matters: bounds first, then data, then showing it, so the combo never appears at a
		/// stale row or with another row's choices.
		/// </summary>
		private void RebindMergeActionSwitch(ListViewItem item)
		{

			ItemTag tag = item.Tag as ItemTag;
			if (_mergeActionSwitch == null)
				CreateMergeActionSwitch();

			SetMergeActionSwitchBounds(item);

			RebindMergeActionSwitch(tag);

			_mergeActionSwitch.Visible = true;

			_mergeActionSwitch.Refresh();

		}

		/// <summary>
		/// GetBounds already reflects horizontal scrolling, so adding the widths of all columns but
		/// the last places the combo over the Merge Action column. With the designer widths 292 +
		/// 103 + 117 = 512, the combo's Left is the row's X plus 512 and its width is
		/// chMergeAction.Width, 108.
		/// </summary>
		private void SetMergeActionSwitchBounds(ListViewItem item)
		{
			Rectangle itemRect = item.GetBounds(ItemBoundsPortion.Entire);
			/// calculate location in the scrolled list

			int sumClmnWidth = 0;

			// we must skip last column 'cause it could have a width = 0; and we
			// will not see the switch
			for (int i = 0; i < lvDocuments.Columns.Count - 1; i++)
			{
				sumClmnWidth += lvDocuments.Columns[i].Width;
			}
			itemRect.X += sumClmnWidth;

			_mergeActionSwitch.Left = itemRect.X;
			_mergeActionSwitch.Top = itemRect.Y;
			_mergeActionSwitch.Width = chMergeAction.Width;

			// Set ComboBox's height
			ComboBoxSetHeight(_mergeActionSwitch,
				itemRect.Height
				- (2 * (SystemInformation.Border3DSize.Height
				+ SystemInformation.BorderSize.Height)));

		}

		/// <summary>
		/// Detaching before += keeps exactly one subscription however many times rows are rebound,
		/// and keeps the handler off while the data source and selection are replaced.
		/// </summary>
		private void RebindMergeActionSwitch(ItemTag tag)
		{
			_mergeActionSwitch.SelectionChangeCommitted
				-= new EventHandler(_mergeActionSwitch_SelectionChangeCommitted);

			_mergeActionSwitch.DataSource = tag.AvailableActions;

			_mergeActionSwitch.DisplayMember = MergeActionItem.DisplayMember;
			_mergeActionSwitch.ValueMember = MergeActionItem.ValueMember;
			// Selects the item's current action through ValueMember, so the combo shows what the
			// row's Merge Action column already says.
			_mergeActionSwitch.SelectedValue = tag.ItemBag.MergeAction;

			_mergeActionSwitch.SelectionChangeCommitted
				+= new EventHandler(_mergeActionSwitch_SelectionChangeCommitted);
		}

		private void _mergeActionSwitch_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// WORKAROUND: We must check to prevent exception appair after 
			// call lvFiles.Sort in lvDocuments_ColumnClick method
			// because mergeActionSwitch is static object and it raise the SelectedIndexChanged
			// event after we call lvFiles.Sort method(while list is rebinding)
			// and the selected item becomes null
			// Another solution: generate one static child ComboBox for each item
			if (lvDocuments.SelectedItems.Count == 0)
				return;

			// SelectedValue is the Action of the chosen MergeActionItem because ValueMember names
			// that property.
			MergeAction selMergeAction = (MergeAction)_mergeActionSwitch.SelectedValue;
			ItemTag tag = (ItemTag)lvDocuments.SelectedItems[0].Tag;

			// Writes the choice into the shared ItemBag, which GetDocuments reads later, and then
			// updates the visible Merge Action text.
			tag.ItemBag.MergeAction = selMergeAction;
			lvDocuments.SelectedItems[0].SubItems[3].Text = GetLabel(selMergeAction);

			// we must set focus to list in order to move 
			// YESNO itis invisible child-control 
			// but if it still has focus the document pressing Down or Up
			// arrow will move that control instead of list item.
			lvDocuments.Focus();
		}

		/// <summary>
		/// Row item for the combo's data source; DisplayMember and ValueMember hold the property
		/// names used for binding, so renaming Label or Action breaks the binding.
		/// </summary>
		private class MergeActionItem
		{
			private string _label;
			private MergeAction _action;

			internal const string DisplayMember = "Label";
			internal const string ValueMember = "Action";

			public string Label
			{
				get { return _label; }
				set { _label = value; }
			}

			public MergeAction Action
			{
				get { return _action; }
				set { _action = value; }
			}

			internal MergeActionItem(string label, MergeAction action)
			{
				Label = label;
				Action = action;
			}
		}

		private class MergeActionCombo : ComboBox
		{
			internal MergeActionCombo()
			{
				// Not selectable, so the combo is skipped by tabbing and the ListView keeps normal
				// keyboard focus.
				this.SetStyle(ControlStyles.Selectable, false);
			}
			protected override bool ShowFocusCues
			{
				get { return false; }
			}
			protected override void OnKeyDown(KeyEventArgs e)
			{
				base.OnKeyDown(e);

				if (e.KeyCode == Keys.Escape)
				{
					// The parent is lvDocuments because the combo is added to its Controls, so
					// Escape returns focus to the list.
					Parent.Focus();
				}
			}
		}

		/// <summary>
		/// Only repositions the combo; its data and visibility stay as they were.
		/// </summary>
		private void lvDocuments_ColumnSizeChanged(object sender, EventArgs e)
		{
			if (lvDocuments.SelectedItems.Count == 0)
				return;

			// set up YESNO_Switch only if it is must be visible 
			SetMergeActionSwitchBounds(lvDocuments.SelectedItems[0]);
		}

		private void lvDocuments_ListScrolled(object sender, EventArgs e)
		{
			if (lvDocuments.SelectedItems.Count > 0)
			{
				SetMergeActionSwitchBounds(lvDocuments.SelectedItems[0]);
			}
		}

		/// <summary>
		/// Clicking the current sort column flips the order; clicking another column switches to
		/// it, and the Column setter resets the order. The combo is then moved because sorting can
		/// put the selected row at a new position.
		/// </summary>
		private void lvDocuments_ColumnClick(object sender, ColumnClickEventArgs e)
		{

			lvDocuments.BeginUpdate();


			ListViewItemComparer comparer = (ListViewItemComparer)(lvDocuments.ListViewItemSorter);

			if (comparer.Column == e.Column)
				comparer.ChangeSortOrder();
			else
				comparer.Column = e.Column;

			lvDocuments.Sort();

			lvDocuments.EndUpdate();

			if (lvDocuments.SelectedItems.Count > 0)
				SetMergeActionSwitchBounds(lvDocuments.SelectedItems[0]);
		}

		/// <summary>
		/// Compares rows by the text of one subitem; with _ascending false it returns
		/// String.Compare's result unchanged, and true negates it.
		/// </summary>
		private class ListViewItemComparer : IComparer
		{
			private int _column;
			private bool _ascending;

			public ListViewItemComparer()
			{
				_column = 0;
				_ascending = false;
			}

			public ListViewItemComparer(int column)
			{
				_column = column;
				_ascending = false;
			}

			internal int Column
			{
				get { return _column; }
				set
				{
					// Setting the same column again keeps the current order; only a real column
					// change resets _ascending to false.
					if (_column != value)
					{
						_column = value;
						// each time when user changes sort culumn, he sorts in descending order.
						_ascending = false;
					}
				}
			}

			internal void ChangeSortOrder()
			{
				_ascending = !_ascending;
			}

			public int Compare(object x, object y)
			{
				ListViewItem lvi1 = (ListViewItem)x;
				ListViewItem lvi2 = (ListViewItem)y;

				int retVal = 0;

				// Texts are compared as strings, so labels and file names sort by their
				// culture-aware text order.
				retVal = String.Compare(lvi1.SubItems[_column].Text, lvi2.SubItems[_column].Text);

				if (_ascending)
					retVal *= -1;

				return retVal;

			}
		}

		/// <summary>
		/// ListView that raises column-resize and scroll events, which the stock control does not,
		/// so the floating combo can be kept over its row.
		/// </summary>
		private class ListViewEx : ListView
		{
			/// <summary>
			/// Backing delegates for ColumnSizeChanging, ColumnSizeChanged and ListScrolled
			/// respectively; the accessors below are synchronized on the instance.
			/// </summary>
			private EventHandler ac;
			private EventHandler ad;
			private EventHandler ae;

			public event EventHandler ColumnSizeChanging
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					ac += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					ac -= value;
				}
			}

			public event EventHandler ColumnSizeChanged
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					ad += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					ad -= value;
				}
			}

			public event EventHandler ListScrolled
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					ae += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					ae -= value;
				}
			}

			internal ListViewEx()
			{
				// Without EnableNotifyMessage, OnNotifyMessage is not called, and neither column
				// event would fire.
				this.SetStyle(ControlStyles.EnableNotifyMessage, true);
			}


			protected override void OnNotifyMessage(Message m)
			{
				base.OnNotifyMessage (m);
				// Reacts only to messages for this control's own window handle.
				if (m.HWnd != this.Handle)
					return;

				if (m.Msg == Const.Win32.WM_NOTIFY) 
				{
					int wParam = m.WParam.ToInt32();
					// Reads the NMHDR header from lParam to get the notification code sent by the
					// column header.
					Const.Win32.NMHDR nmh = (Const.Win32.NMHDR)m.GetLParam(typeof(Const.Win32.NMHDR));

					// wParam Control identifier of the common control sending the message. However, 
					// if the notification code is HDN_ITEMCHANGED, HDN_ITEMCHANGING, HDN_ITEMDBLCLICK, or 
					// HDN_ITEMCLICK and the header item width is being changed, wParam contains the header item index. 
					// Column width may be changed by drug divider in the header or by calling 
					// SendMessage(hwndHD, HDM_SETITEM, 0, (LPARAM)&hdi);  where hdi.mask  = HDI_WIDTH;
					// so on this moment we don't need to check wParam.

					if (nmh.code == Const.Win32.HDN_ITEMCHANGING) 
					{
						if (ac != null)
							ac (this, EventArgs.Empty);
					} 
					else if (nmh.code == Const.Win32.HDN_ITEMCHANGED) 
					{
						if (ad != null)
							ad(this, EventArgs.Empty);
					}
				}
			}

			/// Handle a messages has been sent by the user or another applications 
			protected override void WndProc(ref Message m)
			{
				// Raises ListScrolled after base processing, so handlers see the list already at
				// its new scroll position.
				base.WndProc (ref m);

				if ((m.Msg == Const.Win32.WM_VSCROLL) || (m.Msg == Const.Win32.WM_HSCROLL)) 
					if (ae != null) 
						ae(this, EventArgs.Empty);
			}
			/// <summary>
			/// Raise the OnMouseWheel event to allow reimplementing synch-buttons
			/// </summary>
			/// <param name="e"></param>
			protected override void OnMouseWheel(MouseEventArgs e)
			{
				base.OnMouseWheel (e);
				// Wheel scrolling raises the same ListScrolled event as scroll-bar messages.
				if (ae != null) 
					ae(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Adds or removes the same ListViewItem objects held in _nonMergedItems, so any action
		/// changed while they were shown is kept in their tags.
		/// </summary>
		private void chbShowAllDocuments_CheckedChanged(object sender, EventArgs e)
		{
			lvDocuments.BeginUpdate();
			this.Cursor = Cursors.WaitCursor;
			if (chbShowAllDocuments.Checked)
			{
				lvDocuments.Items.AddRange( (ListViewItem[])(_nonMergedItems.ToArray(typeof(ListViewItem))));
			}
			else
			{
				foreach (ListViewItem item in _nonMergedItems)
				{
					lvDocuments.Items.Remove(item);
				}
			}
			this.Cursor = Cursors.Default;
			lvDocuments.EndUpdate();
		}

		/// <summary>
		/// Runs GetItemBag in project mode on the project file; when both its versions are null it
		/// reports NotModified.
		/// </summary>
		private ModifiedOn GetProjectState()
		{
			ItemBag bag = GetItemBag(true, _project.FileName, _project.RemoteVersion, _project.LocalVersion);
			if (bag == null)
				return ModifiedOn.NotModified;

			return bag.ModifiedOn;
		}

		/// <summary>
		/// ServerDeleted and NotModified both fall to the default message.
		/// </summary>
		private string GetProjectStateLabel(ModifiedOn state)
		{
			switch (state)
			{
				case ModifiedOn.Server:
					return Const.Messages.ProjectModifiedOnServer;
				case ModifiedOn.Client:
					return Const.Messages.ProjectModifiedOnClient;
				case ModifiedOn.ServerAndClient:
					return Const.Messages.ProjectModifiedOnServerAndClient;
				default:
					return Const.Messages.ProjectNotModifiedOnServerAndClient;
			}
		}

		internal class ItemBag
		{
			internal string FileName = string.Empty;
			internal LocalState LocalState;
			internal ModifiedOn ModifiedOn;
			private MergeAction _mergeAction;

			public MergeAction MergeAction
			{
				get
				{
					return _mergeAction;
				}
				set
				{
					_mergeAction = value;
				}
			}

			public override string ToString()
			{
				return string.Format("{{ FileName: \"{0}\" LocalStatus: \"{1}\" ModifiedIn: = \"{2}\" MergeAction: \"{3}\" }}", FileName, LocalState, ModifiedOn, MergeAction);
			}
		}


		private class ItemTag
		{
			internal ItemBag ItemBag;
			internal MergeActionItem[] AvailableActions;

			internal ItemTag(ItemBag ib)
			{
				ItemBag = ib;
			}
		}


		/// <summary>
		/// Only rows currently in lvDocuments are read, and among them only those whose action is
		/// not None are returned as ItemBag objects.
		/// </summary>
		public System.Collections.ArrayList GetDocuments()
		{
			ArrayList documents = new ArrayList();

			ItemBag ib;
			foreach (ListViewItem item in lvDocuments.Items)
			{
				ib = ((ItemTag)item.Tag).ItemBag;
				if (ib.MergeAction != MergeAction.None)
					documents.Add(ib);
			}
			return documents;
		}

		/// <summary>
		/// When user unchecked the CheckBox - we must prevent it 
		/// if project enfored to be syncrhonized with the Remote 
		/// version
		/// </summary>
		private void chbGetLatestProject_CheckedChanged(object sender, EventArgs e)
		{
			// Setting Checked back to true raises this handler again, but the first test is then
			// false, so the message box is shown once.
			if (!chbGetLatestProject.Checked && ((bool)chbGetLatestProject.Tag))
			{
				chbGetLatestProject.Checked = true;
				MessageBox.Show(this, Const.Messages.ProjectMustSynchronizedWithServer, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Returns true if project checkbox was checked.
		/// It means User wants to synchronize his project with Server version. 
		/// It must be checited before we give him any project files.
		/// </summary>
		public bool LoadProjectFromServer
		{
			get { return chbGetLatestProject.Checked; }
		}
	}
}
