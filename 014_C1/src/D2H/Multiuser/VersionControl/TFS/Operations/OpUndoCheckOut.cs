/*
 * Undoes pending changes for a set of files. Configure lets the user confirm which pending changes
 * to undo, DoIt hands the resulting Files list to the owning project, and RefreshEnableState
 * decides whether the command is available.
 */
using System.Windows.Forms;
using C1.D2H.Multiuser.GUI;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
	internal class OpUndoCheckOut : TFSOperation, IUndoCheckOut, IMultiUndoCheckOut
	{
		public OpUndoCheckOut( TFSVersionControlProject owner, bool isEnabled, string filePath )
			: base( true, isEnabled, owner, filePath )
		{
		}

		#region IUndoCheckOut Members

		public override string Caption
		{
			get
			{
				return Const.Messages.UndoPendingChangesCaption;
			}
		}

		public override bool DoIt( System.Windows.Forms.Form parentForm, frmProgressSimple progress )
		{
			return m_owner.UndoCheckOut( parentForm, progress, Files );
		}

		public override bool Configure( System.Windows.Forms.Form parentForm )
		{
			TFSUndoPendingChangesForm f = new TFSUndoPendingChangesForm();
			f.Project = m_owner;
			f.PathRoot = m_owner.ProjectFolder;

			bool add = false;
			bool selectedFound = false;

			// Lists every pending change under the project content recursively. Folders and
			// changes with no local path are skipped, and each file is added pre-checked when it
			// matches an entry in Files, ignoring case.
			foreach ( Microsoft.TeamFoundation.VersionControl.Client.PendingChange pendingChange in m_owner.GetWorkspace().GetPendingChanges( 
				m_owner.GetProjectContent( false ), Microsoft.TeamFoundation.VersionControl.Client.RecursionType.Full ) )
			{
				if ( pendingChange.LocalItem == null || m_owner.IsFolder( pendingChange.LocalItem ) )
					continue;
				add = false;
				foreach ( string item in Files )
					if ( string.Compare( pendingChange.LocalItem, item, true ) == 0 )
					{
						add = true;
						break;
					}

				f.AddFile( pendingChange.LocalItem, add );
				if ( add )
					selectedFound = true;
				
			}

			// When none of Files has a pending change, the short-circuit means the dialog is never
			// shown; the user gets a message and the operation is cancelled.
			if ( !selectedFound || f.ShowDialog( parentForm ) != DialogResult.OK )
			{
				if ( !selectedFound )
					MessageBox.Show( C1.D2H.Multiuser.Const.NoChangesToUndo, Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information );
				return false;
			}

			Files = f.Files;
			return true;
		}

		protected override void RefreshEnableState()
		{
			// Disabled while offline; otherwise enabled when Files contains a folder or a file
			// with pending changes.
			m_Enabled = !m_owner.IsOffline && ( m_owner.HasFolder( Files ) || m_owner.HasPendingChanges( Files ) );
		}

		#endregion
	}
}
