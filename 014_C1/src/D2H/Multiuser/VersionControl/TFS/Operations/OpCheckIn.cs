/*
 * Checks in the pending changes of Files through the owning project. Without progress, Configure
 * accepts Files as they are, with an empty comment. With progress, it shows TFSCheckInForm listing
 * every pending file change in the project, with Files preselected. DoIt then passes the final
 * files and comment to the owner's CheckIn.
 */
using System.Windows.Forms;
using C1.D2H.Multiuser.GUI;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
	/// <summary>
	/// Checks in the pending changes of Files. Configure lets the user choose the files and write
	/// the comment; without progress the changes go in as they are, with no comment.
	/// </summary>
	internal class OpCheckIn : TFSOperation, ICheckIn, IMultiCheckIn
	{
		private string m_Comment = string.Empty;

		public OpCheckIn(TFSVersionControlProject owner, bool isEnabled, string filePath)
			: base(true, isEnabled, owner, filePath)
		{
		}

		public override bool Configure(Form parentForm)
		{
			if (!NeedProgress)
				return Files.Length > 0;
			TFSCheckInForm form = new TFSCheckInForm();
			form.Project = m_owner;
			form.PathRoot = m_owner.ProjectFolder;
			bool selectedFound = false;
			foreach (PendingChange pendingChange in m_owner.GetWorkspace().GetPendingChanges(m_owner.GetProjectContent(false), RecursionType.Full))
			{
				// Changes without a local path and changes to folders are left out of the list.
				if (pendingChange.LocalItem == null || m_owner.IsFolder(pendingChange.LocalItem))
					continue;
				bool add = false;
				foreach (string item in Files)
					if (string.Compare(pendingChange.LocalItem, item, true) == 0)
					{
						add = true;
						break;
					}
				form.AddFile(pendingChange.LocalItem, add);
				selectedFound |= add;
			}
			// If no file in Files has a pending change, the user is told so and the operation
			// stops.
			if (!selectedFound)
			{
				MessageBox.Show(Const.NoChangesToCheckIn, Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			if (form.ShowDialog(parentForm) != DialogResult.OK)
				return false;
			Files = form.Files;
			m_Comment = form.Comment;
			return true;
		}

		public override bool DoIt(Form parentForm, frmProgressSimple progress)
		{
			return m_owner.CheckIn(parentForm, progress, Files, m_Comment);
		}

		public override string Caption
		{
			get { return Const.Messages.CheckInCaption; }
		}

		public override OperationDirection Direction
		{
			get { return OperationDirection.ToServer; }
		}

		protected override void RefreshEnableState()
		{
			// Enabled only when online, and only when Files contains a folder or at least one file
			// with a pending change.
			m_Enabled = !m_owner.IsOffline && (m_owner.HasFolder(Files) || m_owner.HasAtLeastOnePendingChanges(Files));
		}
	}
}
