/*
 * Handles version-control team events, project drag-and-drop, menu, tab and editor events, theme
 * switching and nested locking of the UI for the main form. Team handlers first move themselves
 * onto the UI thread with Invoke. They then decide through e.Cancel whether a command may proceed,
 * close or reopen affected documents, and update editor read-only states, tab icons and loaded
 * stylesheets. BeforeChangeProjectStatus closes the project connection and ProjectStatusChanged
 * reopens it, so the two must run as a pair around a project-level command. BeginUpdate/EndUpdate
 * share the counter _updatingLevel and the _updating flag, which also blocks drag-and-drop and the
 * save-time team refresh.
 */
using C1.Win.C1Ribbon;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using C1.Win.C1Report;
using C1.Win.C1DynamicHelp;
using C1.Win.C1SpellChecker;
using C1.Win.C1FlexGrid;
using C1.D2H.Multiuser.VersionControl;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting;
using CSSEditor.CSSModel;

namespace DocToHelpUI
{
	public partial class D2HMainForm : C1RibbonForm
	{
		private static bool _isEnterprise = true;
		private static bool _isEval = false;
		private static int _remainingDays = 0;

		public delegate int DllStateDelegate();
		public delegate int DllDelegate(int hWnd);

		/// <summary>
		/// The resource callback is marshaled as a native function pointer, so the delegate
		/// instance passed in must stay referenced for as long as native code may call it.
		/// </summary>
		public delegate int Dll1Delegate(int hWnd, [MarshalAs(UnmanagedType.FunctionPtr)]D2HProject.GetResourceStringFunction resourceFunction);

		public delegate int GetProjectVersionDelegate();

		/// <summary>
		/// Delegate signatures mirror the two MsgBox overloads used in this form.
		/// </summary>
		private delegate DialogResult MsgBoxHandler1(string msg, MessageBoxButtons buttons, 
			MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);

		private delegate DialogResult MsgBoxHandler2(string msg, MessageBoxButtons buttons, 
		  MessageBoxIcon icon);

		private delegate bool OpenProjectHandler(string fileName, bool upgradeDatabase, bool silentMode);

		/// <summary>
		/// After a save with team support on and no build running, the project file is auto-checked
		/// out when needed; otherwise its status is refreshed through an IRefresh operation or a
		/// full team refresh. Errors are shown and not rethrown.
		/// </summary>
		private void _project_ChangesSaved(object sender, EventArgs e)
		{
			if (_project.Team != null && _project.Team.Enabled && !_isBuilding)
			{
				ICheckOut cmd = _project.Team.GetFileOperation<ICheckOut>(_project.FileName, true);
				if (cmd != null && cmd.Enabled && cmd.IsAutoCheckoutNeeded)
				{
					// Progress is turned off so the automatic checkout runs without a progress
					// display.
					cmd.NeedProgress = false;
					try
					{
						_project.Team.Execute(this, new IVersionControlOperation[]{cmd});
					}
					catch (Exception ex)
					{
						MsgBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else if (cmd == null || !cmd.IsAutoCheckoutNeeded)
				{
					IRefresh iref = _project.Team.GetFileOperation<IRefresh>(_project.FileName, false);
					if (iref != null && iref.Enabled)
					{
						iref.NeedProgress = false;
						try
						{
							_project.Team.Execute(this, new IVersionControlOperation[]{iref});
						}
						catch (Exception ex)
						{
							MsgBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					else
					{
						// Fallback when no usable refresh operation exists: a full refresh, then
						// listeners are told the server state changed.
						_project.Team.Refresh(this, false, false);
						VersionControlProvider.FireServerRefreshed(this, EventArgs.Empty);
					}
				}
			}
		}

		// 274173 : 7.0.2 Beta 2: Drag & Drop project to open it

		private void _ribbon_DragDrop(object sender, DragEventArgs e)
		{
			// Opens the path remembered by DragEnter, then clears it so a later drop without a
			// matching enter does nothing.
			if (!_updating && !_isBuilding && !String.IsNullOrEmpty(_draggingProject))
			{
				OpenProject(_draggingProject);
				_draggingProject = null;
			}
		}

		private void _ribbon_DragEnter(object sender, DragEventArgs e)
		{
			IDataObject dataObject = e.Data;
			string[] files = dataObject.GetData(DataFormats.FileDrop) as string[];
			// Only the first dropped file is checked, with a case-insensitive extension match;
			// otherwise Effect stays unchanged and the drop is not accepted.
			if (!_updating && !_isBuilding && files != null && files.Length > 0
				 && String.Compare(Path.GetExtension(files[0]), Const.Extensions.Project, true) == 0)
			{
				_draggingProject = files[0];
				e.Effect = DragDropEffects.Copy;
			}
		}

		/// <summary>
		/// Runs before a team command changes file status and may veto it through e.Cancel, asking
		/// the user before open documents are closed.
		/// </summary>
		private void Team_BeforeChangeFileStatus(object sender, TeamEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new TeamEventHandler(Team_BeforeChangeFileStatus), new object[] { sender, e });
				return;
			}
			List<string> files = new List<string>(e.Files);
			// Delete still continues with no open documents, because added files are about to be
			// removed from disk and need a prompt.
			if (!HasOpenDocuments(files) && e.Command != TeamCommand.Delete)
				return;
			switch (e.Command)
			{
				case TeamCommand.CheckOut:
				case TeamCommand.Get:
					// For CheckOut and Get the documents are reopened after confirmation, and the
					// method returns before the close prompt below.
					if (!ConfirmCloseDocuments(files))
					{
						e.Cancel = true;
						return;
					}
					ReOpenDocuments(files);
					return;
				case TeamCommand.CheckIn:
				case TeamCommand.Delete:
					break;
				default:
					return;
			}
			List<string> items = GetOpenDocuments(files);
			if (e.Command == TeamCommand.Delete)
			{
				List<string> added = GetAddedFiles(e.Files);
				if (added.Count > 0)
				{
					string message = "";
					// One added file is only prompted for when it is a project document; several
					// are always listed, e.g. two files give "\r\n - a.docx\r\n - b.docx" inside
					// the prompt.
					if (added.Count == 1)
					{
						if (_project.Documents.Contains(added[0]))
							message = String.Format(Properties.Resources.sDeleteTeamFilePrompt, added[0]);
					}
					else
					{
						StringBuilder sb = new StringBuilder();
						for (int i = 0; i < added.Count; i++)
						{
							sb.AppendFormat("\r\n - {0}", Path.GetFileName(added[i]));
						}
						message = String.Format(Properties.Resources.sDeleteSomeTeamFilesPrompt, sb.ToString());
					}
					if (!String.IsNullOrEmpty(message))
					{
						e.Cancel = MsgBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
					}
				}
				// Added files are dropped from the open list so they are not asked about a second
				// time; FileStatusChanged closes them itself.
				for (int i = 0; i < added.Count; i++)
				{
					if (items.Contains(added[i]))
					{
						items.Remove(added[i]);
					}
				}
			}
			// The remaining open documents are closed on Yes; all of the command's files are
			// passed to CloseDocuments, and a failed close cancels the command.
			if (items.Count > 0 && !e.Cancel)
			{
				string message = "";
				StringBuilder sb;
				int i;
				if (items.Count == 1)
				{
					message = String.Format(Properties.Resources.sDocumentWillBeClosed, items[0]);
				}
				else
				{
					sb = new StringBuilder();
					for (i = 0; i < items.Count; i++)
					{
						sb.AppendFormat("\r\n - {0}", Path.GetFileName(items[i]));
					}
					message = String.Format(Properties.Resources.sSomeDocumentsWillBeClosed, sb.ToString());
				}
				DialogResult res = MsgBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (res == DialogResult.Yes)
				{
					e.Cancel = !CloseDocuments(files);
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Runs after a team command changes file status. It deletes added files on Delete, then
		/// syncs open editors and loaded stylesheets with the new status.
		/// </summary>
		private void Team_FileStatusChanged(object sender, TeamEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new TeamEventHandler(Team_FileStatusChanged), new object[] { sender, e });
				return;
			}
			List<string> files = new List<string>(e.Files);
			// Delete uncontrolled by team files
			if (e.Command == TeamCommand.Delete)
			{
				D2HDocument doc = null;
				List<string> added = GetAddedFiles(e.Files);
				for (int i = 0; i < added.Count; i++)
				{
					// Each added document and its structure children are closed without prompting
					// before the file is deleted from disk.
					doc = Project.Documents.Find(added[i]);
					if (doc != null)
					{
						List<D2HDocumentStructureEntry> childs = doc.GetStructureChildren();
						CloseDocument(doc, false);
						if (childs != null)
						{
							foreach (D2HDocumentStructureEntry child in childs)
							{
								CloseDocument(child.Document, false);
							}
						}
					}
					try
					{
						// Clear read-only file attribute
						System.IO.File.SetAttributes(added[i],
						  System.IO.File.GetAttributes(added[i]) & (~System.IO.FileAttributes.ReadOnly));
						System.IO.File.Delete(added[i]);
						if (doc != null)
						{
							if (!doc.Variable)
							{
								ProjectPanel.TreeView.RemoveDocument(doc);
							}
							else if (VariablesPage != null)
							{
								VariablesPage.D2hVariableView.ProjectPanel.TreeView.RemoveDocument(doc);
							}
						}
						// Deleted files leave the list so the editor loop below skips them.
						files.Remove(added[i]);
					}
					catch (Exception ex)
					{
						MsgBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
						// A failed deletion leaves added, and i steps back so the next entry is
						// not skipped; added then counts only deleted files, so targets are marked
						// dirty only when something was removed.
						added.Remove(added[i]);
						i--;
					}
				}
				if (added.Count > 0)
				{
					Project.SetDirtyTargets(true);
					Project.SaveChanges(false);
				}
			}
			if (!HasOpenDocuments(files))
				return;
			foreach (string file in files)
			{
				D2HDocument document = Project.Documents.Find(file);
				if (document == null)
					continue;
				// Document pages are found by document ID; an editor is writable only when the
				// current user has the file checked out.
				D2HDocumentPage page = tabControl.TabPages.Find(document.ID) as D2HDocumentPage;
				if (page != null)
				{
					if (Project.Team.IsCheckedOutByCurrentUser(file))
					{
						page.Editor.IsReadOnly = false;
					}
					else
					{
						page.Editor.IsReadOnly = true;
					}
					page.Image = page.Editor.IsReadOnly ? Properties.Resources.filexhtmlreadonly_16x16 : (page.Editor.DocumentDirty ? Properties.Resources.filexhtmlchanged_16x16 : Properties.Resources.FileXHtml);
				}
				else if (document.Type == DocumentType.Css && CSSEditor.CSSModel.StyleSheetManager.ContainsStyleSheet(document.FileName))
				{
					// A CSS file with a loaded stylesheet is cleared and loaded again when
					// NeedReload is set, the default stylesheet also gets styles from the min
					// stylesheet, and open style editors reload; otherwise they only refresh the
					// sheet's rows.
					bool needReload = e.NeedReload;
					StyleSheet sheet = CSSEditor.CSSModel.StyleSheetManager.GetStyleSheet(document.FileName);
					if (needReload)
					{
						CSSEditor.CSSModel.StyleSheetManager.Clear(sheet);
						sheet = CSSEditor.CSSModel.StyleSheetManager.Load(document.FileName, !needReload);
						if (_project.Properties.DefaultStyleSheet == document)
						{
							CSSEditor.CSSModel.StyleSheetManager.AddStylesFromMinStyleSheet(sheet);
						}
						if (CSSEditor.StyleSheetEditorProvider.RunningInstance != null)
						{
							CSSEditor.StyleSheetEditorProvider.RunningInstance.LoadStyles();
						}
						if (CSSEditor.StyleRulesCollectionEditorForm.RunningInstance != null)
						{
							CSSEditor.StyleRulesCollectionEditorForm.RunningInstance.LoadStyles();
						}
					}
					else
					{
						if (CSSEditor.StyleSheetEditorProvider.RunningInstance != null)
						{
							CSSEditor.StyleSheetEditorProvider.RunningInstance.RefreshStyleSheetRows(sheet);
						}
						if (CSSEditor.StyleRulesCollectionEditorForm.RunningInstance != null)
						{
							CSSEditor.StyleRulesCollectionEditorForm.RunningInstance.RefreshStyleSheetRows(sheet);
						}
					}
				}
			}
		}

		/// <summary>
		/// With a reload, CheckOut or Get, every open document must close first, and a refusal
		/// cancels. The connection is then closed, and on reload the project is replaced from the
		/// team backup path.
		/// </summary>
		private void Team_BeforeChangeProjectStatus(object sender, TeamEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new TeamEventHandler(Team_BeforeChangeProjectStatus), new object[] { sender, e });
				return;
			}
			if (e.NeedReload || e.Command == TeamCommand.CheckOut || e.Command == TeamCommand.Get)
			{
				if (HasOpenDocuments())
				{
					DialogResult res = MsgBox(Properties.Resources.sDocumentsWillBeClosed, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (res == DialogResult.Yes)
					{
						e.Cancel = !CloseAllDocuments();
					}
					else
					{
						e.Cancel = true;
					}
					if (e.Cancel)
						return;
				}
			}
			using (new WaitCursor(this, Properties.Resources.sSavingChanges))
			{
				_project.CloseConnection();
			}
			if (e.NeedReload)
			{
				using (new WaitCursor(this, Properties.Resources.sRestoringBackupCopy))
				{
					// NeedReload becomes the negation of ReplaceProject's result, and
					// ProjectStatusChanged reads it to decide whether to load changes.
					e.NeedReload = !ReplaceProject(_project.Team.BackupPath);
				}
			}
		}

		private void Team_ProjectStatusChanged(object sender, TeamEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new TeamEventHandler(Team_ProjectStatusChanged), new object[] { sender, e });
				return;
			}
			// Reopens the connection closed in Team_BeforeChangeProjectStatus.
			_project.OpenConnection();
			if (e.NeedReload)
			{
				using (new WaitCursor(this, Properties.Resources.sLoadingChanges))
				{
					_project.LoadChanges();
					// After a get or a share, the project becomes multi-author and is given a
					// version-control binding. A fake project stands in when no provider returns one,
					// so later Team calls never see null. Errors while binding are ignored.
					if (e.Command == TeamCommand.Get || e.Command == TeamCommand.ShareProject)
					{
						_project.IsMultiAuthor = true;
						_project.SaveChanges(false);
						try
						{
							bool _migrationMode;
							IVersionControlProject vc = VersionControlProvider.OpenProject(_project, this, IsEnterprise, out _migrationMode);
							if (vc == null)
								vc = new FakeVersionControlProject(_project.FileName);
							_project.Team = vc;
						}
						catch
						{
						}
						// the panels and the Team tab follow the new binding
						_project.RaiseFileNameChanged();
					}
					// When the provider Id equals "@TFS" only the project tree's node info is
					// updated; with any other provider, or none, the team status is refreshed.
					VersionControlProvider pr = _project.Team.GetVersionControlProvider();
					if (pr == null || pr.Id != "@TFS")
					{
						_project.Team.Refresh(this, true, false);
					}
					else if (pr != null && pr.Id == "@TFS")
					{
						projectPanel.TreeView.UpdateNodesInfo();
					}
				}
			}
			else
			{
				// Without a reload, undoing the checkout clears the multi-author flag, and
				// reported changes mark the targets dirty.
				if (e.Command == TeamCommand.UndoCheckOut)
				{
					_project.IsMultiAuthor = false;
				}
				if (e.HasChanges)
				{
					_project.SetDirtyTargets(true);
				}
			}
		}

		private void Plugins_Error(object sender, System.IO.ErrorEventArgs e)
		{
			MsgBox(e.GetException().Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		#region Menu handlers
		private void _recentFiles_RecentFilesChanged(object sender, EventArgs e)
		{
			_startPage.UpdateContent();
		}

		/// <summary>
		/// The TOC, Index and Relations items each show the topics page when a project is open; the
		/// project item does nothing.
		/// </summary>
		private void toolStack_ItemClicked(object sender, EventArgs e)
		{
			if (navigationPane.SelectedItem == _toolProject)
			{
			}
			else if (navigationPane.SelectedItem == _toolToc)
			{
				if (Project != null)
				{
					_topicsPage.TabVisible = true;
				}
			}
			else if (navigationPane.SelectedItem == _toolIndex)
			{
				if (Project != null)
				{
					_topicsPage.TabVisible = true;
				}
			}
			else if (navigationPane.SelectedItem == _toolRelations)
			{
				if (Project != null)
				{
					_topicsPage.TabVisible = true;
				}
			}
		}

		private void _openRecentFile(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item != null)
			{
				string fileName = item.Tag as string;
				if (fileName != null)
				{
					OpenProject(fileName);
				}
			}
		}

		private void editor_Changed(object sender, EventArgs e)
		{
			// Picks the tab icon from the editor state: read-only wins over dirty, and multi-topic
			// documents (found and not single-topic) get their own icon set.
			XHTMLEditor editor = sender as XHTMLEditor;
			DragTabPage page = editor.Parent as DragTabPage;
			if (page != null)
			{
				D2HDocument doc = Project.Documents.Find(editor.DocumentFileName);
				bool multiTopic = doc != null && !doc.SingleTopic;
				Image newImage = page.Image;
				if (editor.IsReadOnly)
				{
					newImage = multiTopic ? Properties.Resources.FileXHtmlMultiTopic_readonly_16x16 : Properties.Resources.filexhtmlreadonly_16x16;
				}
				else if (editor.DocumentDirty)
				{
					newImage = multiTopic ? Properties.Resources.FileXHtmlMultiTopic_changed_16x16 : Properties.Resources.filexhtmlchanged_16x16;
				}
				else if (!editor.DocumentDirty)
				{
					newImage = multiTopic ? Properties.Resources.FileXHtmlMultiTopic : Properties.Resources.FileXHtml;
				}
				// The tab strip is repainted only when the icon actually changes, not on every
				// change event.
				if (!page.Image.Equals(newImage))
				{
					page.Image = newImage;
					page.Parent.Invalidate();
				}
			}
		}

		private void tabControl_ClickCloseButton(object sender, EventArgs e)
		{
			DragTabPage page = tabControl.SelectedTab;
			if (page != null)
			{
				if (page is D2HDocumentPage && Project != null)
				{
					// Document page tags hold the document ID; such pages close through
					// CloseDocument, while any other page, or a document not found, is just
					// hidden.
					D2HDocument document = Project.Documents.Find((int)page.Tag);
					if (document != null)
					{
						CloseDocument(document, true);
						return;
					}
				}
				page.TabVisible = false;
			}
		}

		private void tabControl_SelectedTabChanged(object sender, EventArgs e)
		{
			UpdateRibbonEditorState(true);
		}
		#endregion

		#region Themes
		public enum OpenDocumentModes
		{
			Default = 0,
			External = 2,
			AsXHTML = 3
		}

		/// <summary>
		/// Applies only a different renderer, pushes it through the whole control tree, and matches
		/// the ribbon style to it, with Blue for any renderer that is neither Silver nor Black.
		/// </summary>
		public Office2007Renderer Renderer
		{
			get { return _renderer; }
			set
			{
				if (_renderer != value)
				{
					_renderer = value;
					SetRenderer(this, value);
					if (_renderer is Office2007SilverRenderer)
					{
						_ribbon.VisualStyle = C1.Win.C1Ribbon.VisualStyle.Office2007Silver;
					}
					else if (value is Office2007BlackRenderer)
					{
						_ribbon.VisualStyle = C1.Win.C1Ribbon.VisualStyle.Office2007Black;
					}
					else
					{
						_ribbon.VisualStyle = C1.Win.C1Ribbon.VisualStyle.Office2007Blue;
					}
				}
			}
		}

		public void UpdateVisualStyle(Control control)
		{
			SetRenderer(control, Renderer);
		}

		/// <summary>
		/// Children are handled first and depth-first; ToolStrips take the renderer, and FlexGrids
		/// take a visual style chosen from the _renderer field rather than the parameter.
		/// </summary>
		private void SetRenderer(Control control, Office2007Renderer renderer)
		{
			foreach (Control child in control.Controls)
			{
				SetRenderer(child, renderer);
			}
			ToolStrip strip = control as ToolStrip;
			if (strip != null)
			{
				strip.Renderer = renderer;
			}
			else
			{
				C1.Win.C1FlexGrid.C1FlexGrid grid = control as C1.Win.C1FlexGrid.C1FlexGrid;
				if (grid != null)
				{
					if (_renderer is Office2007SilverRenderer)
					{
						grid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2007Silver;
					}
					else if (_renderer is Office2007BlackRenderer)
					{
						grid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2007Black;
					}
					else
					{
						grid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2007Blue;
					}
				}
			}
			control.Invalidate();
		}
		#endregion

		#region Locking the updates

		/// <summary>
		/// Sets the nesting counter to 1 so one end-update step brings it to zero, the state in
		/// which D2HMainForm_EndUpdate re-enables the UI, however deep the nesting was.
		/// </summary>
		internal void ForceEnableUI()
		{
			_updatingLevel = 1;
			OnEndUpdate(EventArgs.Empty);
		}

		private void gradientPanel_Paint(object sender, PaintEventArgs e)
		{
			Rectangle rect = this.ClientRectangle;
			// Assumes the top-level control is the main form, and fills the client area with its
			// renderer's work-area background.
			D2HMainForm mainForm = this.TopLevelControl as D2HMainForm;
			using (Brush b = mainForm.Renderer.GetBackgroundWorkArea(rect))
			{
				e.Graphics.FillRectangle(b, rect);
			}
		}

		private void _timerActivate_Tick(object sender, System.EventArgs e)
		{
			// One-shot timer: it stops itself and turns off the panel's double buffering.
			_timerActivate.Stop();
			gradientPanel.DoubleBufferEnabled = false;
		}

		#endregion // Locking the updates

		#region BeginUpdate/EndUpdate

		private void D2HMainForm_BeginUpdate(object sender, EventArgs e)
		{
			// Post-increment means only the outermost call locks: the first call moves 0 to 1 and
			// disables the ribbon and non-editor tabs, while a nested call moves 1 to 2 and does
			// nothing.
			if (_updatingLevel++ == 0)
			{
				_updating = true;
				// 471673 : 9.0 When D2H has finished building output the application freezes
				gradientPanel.DoubleBufferEnabled = true;
				foreach (DragTabPage tabPage in tabControl.TabPages)
				{
					if (!(tabPage is D2HEditorPage))
					{
						tabPage.Enabled = false;
					}
				}
				_ribbon.Enabled = false;
				foreach (RibbonTab ribbonTab in _ribbon.Tabs)
				{
					ribbonTab.Enabled = false;
				}
			}
		}

		private void D2HMainForm_EndUpdate(object sender, EventArgs e)
		{
			// Pre-decrement mirrors BeginUpdate: 2 to 1 does nothing, 1 to 0 re-enables the UI, so
			// each BeginUpdate needs exactly one EndUpdate.
			if (--_updatingLevel == 0)
			{
				foreach (RibbonTab ribbonTab in _ribbon.Tabs)
				{
					ribbonTab.Enabled = true;
				}
				_ribbon.Enabled = true;
				foreach (DragTabPage tabPage in tabControl.TabPages)
				{
					if (!(tabPage is D2HEditorPage))
					{

						tabPage.Enabled = true;
					}
				}
				// 471673 : 9.0 When D2H has finished building output the application freezes
				gradientPanel.DoubleBufferEnabled = false;
				_updating = false;
			}
		}

		#endregion // BeginUpdate/EndUpdate

		/// <summary>
		/// Returns the first open D2HMainForm, or null when none is open; exceptions while checking
		/// a form are ignored.
		/// </summary>
		public static D2HMainForm FindMainForm()
		{
			foreach (Form form in Application.OpenForms)
			{
				try
				{
					D2HMainForm mdiForm = form as D2HMainForm;
					if (mdiForm != null)
						return mdiForm;
				}
				catch
				{
				}
			}
			return null;
		}

		/// <summary>
		/// Does nothing when no main form is open; otherwise applies the current renderer to the
		/// control and its children.
		/// </summary>
		public static void SetVisualStyle(Control control)
		{
			D2HMainForm mainForm = FindMainForm();
			if (mainForm != null)
			{
				mainForm.UpdateVisualStyle(control);
			}
		}
	}
}
