/*
 * Dialog that lists the workspace's TFS conflicts for Files. The user can auto-merge every
 * content-mergeable conflict or open TFSResolveForm on selected rows. Load counts the conflicts
 * once into _nConflicts. Each Reload queries again, rebuilds the rows with the Conflict object in
 * each Tag, and shows remaining versus resolved as the difference from that first count. Closing
 * yields OK only when no conflicts remain. Project, PathRoot and Files are read in Load and
 * Reload, so they must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.TeamFoundation.VersionControl.Client;
using System.IO;



namespace C1.D2H.Multiuser.VersionControl.TFS
{
	public class TFSConflictForm : System.Windows.Forms.Form
	{

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.conflictListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this._btnResolve = new System.Windows.Forms.Button();
			this._btnClose = new System.Windows.Forms.Button();
			this._btnAutoMergeAll = new System.Windows.Forms.Button();
			this._lblFiles = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._lblResolvedConflicts = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// conflictListView
			// 
			this.conflictListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.conflictListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader4});
			this.conflictListView.FullRowSelect = true;
			this.conflictListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.conflictListView.HideSelection = false;
			this.conflictListView.Location = new System.Drawing.Point(13, 59);
			this.conflictListView.Name = "conflictListView";
			this.conflictListView.Size = new System.Drawing.Size(594, 274);
			this.conflictListView.TabIndex = 2;
			this.conflictListView.UseCompatibleStateImageBehavior = false;
			this.conflictListView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 180;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Description";
			this.columnHeader3.Width = 233;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Folder";
			this.columnHeader4.Width = 187;
			// 
			// _btnResolve
			// 
			this._btnResolve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnResolve.Location = new System.Drawing.Point(451, 349);
			this._btnResolve.Name = "_btnResolve";
			this._btnResolve.Size = new System.Drawing.Size(75, 23);
			this._btnResolve.TabIndex = 4;
			this._btnResolve.Text = "&Resolve...";
			this._btnResolve.UseVisualStyleBackColor = true;
			this._btnResolve.Click += new System.EventHandler(this._btnResolve_Click);
			// 
			// _btnClose
			// 
			this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnClose.Location = new System.Drawing.Point(532, 349);
			this._btnClose.Name = "_btnClose";
			this._btnClose.Size = new System.Drawing.Size(75, 23);
			this._btnClose.TabIndex = 5;
			this._btnClose.Text = "Close";
			this._btnClose.UseVisualStyleBackColor = true;
			this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
			// 
			// _btnAutoMergeAll
			// 
			this._btnAutoMergeAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnAutoMergeAll.Location = new System.Drawing.Point(353, 349);
			this._btnAutoMergeAll.Name = "_btnAutoMergeAll";
			this._btnAutoMergeAll.Size = new System.Drawing.Size(92, 23);
			this._btnAutoMergeAll.TabIndex = 3;
			this._btnAutoMergeAll.Text = "&Auto Merge All";
			this._btnAutoMergeAll.UseVisualStyleBackColor = true;
			this._btnAutoMergeAll.Click += new System.EventHandler(this.btnAutoMergeAll_Click);
			// 
			// _lblFiles
			// 
			this._lblFiles.AutoSize = true;
			this._lblFiles.Location = new System.Drawing.Point(12, 12);
			this._lblFiles.Name = "_lblFiles";
			this._lblFiles.Size = new System.Drawing.Size(442, 13);
			this._lblFiles.TabIndex = 0;
			this._lblFiles.Text = "Conflicting changes have been detected. To resolve conficts, select item and clic" +
				"k Resolve.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "&Conflicts:";
			// 
			// _lblResolvedConflicts
			// 
			this._lblResolvedConflicts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._lblResolvedConflicts.Location = new System.Drawing.Point(12, 349);
			this._lblResolvedConflicts.Name = "_lblResolvedConflicts";
			this._lblResolvedConflicts.Size = new System.Drawing.Size(337, 23);
			this._lblResolvedConflicts.TabIndex = 6;
			this._lblResolvedConflicts.Text = "0 remaining, 0 resolved";
			// 
			// TFSConflictForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnClose;
			this.ClientSize = new System.Drawing.Size(619, 384);
			this.Controls.Add(this._lblResolvedConflicts);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._lblFiles);
			this.Controls.Add(this._btnAutoMergeAll);
			this.Controls.Add(this._btnResolve);
			this.Controls.Add(this._btnClose);
			this.Controls.Add(this.conflictListView);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(490, 234);
			this.Name = "TFSConflictForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Resolve Conflicts";
			this.Load += new System.EventHandler(this.TFSConflictForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView conflictListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button _btnResolve;
		private System.Windows.Forms.Button _btnClose;
		private System.Windows.Forms.Button _btnAutoMergeAll;
		private System.Windows.Forms.Label _lblFiles;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label _lblResolvedConflicts;
		TFSFormSettings _settings;
		/// <summary>
		/// Baseline from load time; Reload derives the resolved count from it, e.g. 5 at load and 2
		/// still listed gives the format arguments 2 and 3.
		/// </summary>
		int _nConflicts;
		TFSVersionControlProject m_Project;
		internal TFSVersionControlProject Project
		{
			get { return m_Project; }
			set { m_Project = value; }
		}

		string m_PathRoot;
		internal string PathRoot
		{
			get { return m_PathRoot; }
			set { m_PathRoot = value; }
		}

		public TFSConflictForm()
		{
			this.InitializeComponent();
			this.Font = C1.Util.UIUtils.GetDefaultFont();
			_settings = new TFSFormSettings(this);
		}
		public string[] Files;

		private void TFSConflictForm_Load(object sender, EventArgs e)
		{
			_nConflicts = Project.GetWorkspace().QueryConflicts(Files, true).Length;
			Reload();
		}

		private void Reload()
		{
			conflictListView.Items.Clear();
			bool canMerge = false;

			foreach (Conflict conflict in Project.GetWorkspace().QueryConflicts(Files, true))
			{
				// Namespace conflicts and unmergeable content never enable Auto Merge All on their
				// own; one qualifying row is enough.
				if (!conflict.IsNamespaceConflict && conflict.CanMergeContent)
					canMerge = true;

				// The target path is preferred, falling back to the source path.
				string localItem = conflict.TargetLocalItem ?? conflict.SourceLocalItem;
				string name = Path.GetFileName(localItem);
				string folder = Path.GetDirectoryName(localItem);
				// Case-insensitive prefix strip shows the folder relative to PathRoot; folders
				// outside it keep their full path.
				if (!String.IsNullOrEmpty(folder) && folder.StartsWith(PathRoot, StringComparison.CurrentCultureIgnoreCase))
					folder = folder.Substring(PathRoot.Length);

				ListViewItem item = new ListViewItem(new string[] { name, conflict.GetBriefMessage(), folder });
				item.Tag = conflict;

				conflictListView.Items.Add(item);
			}

			_lblResolvedConflicts.Text = String.Format(Const.ResolvedConflicts, conflictListView.Items.Count, _nConflicts - conflictListView.Items.Count);

			if (conflictListView.Items.Count == 0)
			{
				_lblFiles.Text = Const.AllConflictsResolved;
				_btnAutoMergeAll.Enabled = false;
				_btnResolve.Enabled = false;
			}
			else
			{
				// The first row is preselected so Resolve has a target straight away.
				conflictListView.SelectedIndices.Add(0);
			}
			// Final say on Auto Merge All; with no rows canMerge stays false, matching the branch
			// above.
			_btnAutoMergeAll.Enabled = canMerge;
		}

		#region UI

		private void btnAutoMergeAll_Click(object sender, EventArgs e)
		{
			try
			{
				int failed = 0;
				string lastFile = null;
				using (Workaround.GetWaitCursor(Const.Resolving))
				{
					foreach (ListViewItem item in conflictListView.Items)
					{
						Conflict conflict = item.Tag as Conflict;
						// Uses the same mergeability test as Reload and resolves each qualifying
						// conflict separately with the internal merge engine. Failures are
						// counted, and only the first failed file name is kept for the
						// single-failure message.
						if (!conflict.IsNamespaceConflict && conflict.CanMergeContent)
						{
							conflict.Resolution = Resolution.AcceptMerge;
							conflict.ResolutionOptions.UseInternalEngine = true;

							Project.GetWorkspace().ResolveConflict(conflict);

							if (!conflict.IsResolved)
							{
								++failed;
								if (lastFile == null)
									lastFile = Path.GetFileName(conflict.TargetLocalItem ?? conflict.SourceLocalItem);
							}
						}
					}
				}
				if (failed > 0)
				{
					if (failed == 1)
						MessageBox.Show(this, String.Format(Const.AutoMegeAllFiledOne, lastFile), Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					else
						MessageBox.Show(this, String.Format(Const.AutoMegeAllFiledMultiple, failed, conflictListView.Items.Count), Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch { } // ignore

			// Runs even after a swallowed exception, so the list shows whatever was resolved
			// before it.
			Reload();
		}

		private void _btnResolve_Click(object sender, EventArgs e)
		{
			// Each selected row gets its own modal resolve dialog, and the list is rebuilt after
			// each one closes.
			foreach (ListViewItem item in conflictListView.SelectedItems)
			{
				using(TFSResolveForm form = new TFSResolveForm(Project, item.Tag as Conflict))
				{
					form.ShowDialog(this);
					Reload();
				}
			}
		}
		private void _btnClose_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal form; _btnClose is also the CancelButton, so
			// Escape reaches this handler.
			DialogResult = conflictListView.Items.Count == 0 ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel;
		}
		#endregion
	}
}
