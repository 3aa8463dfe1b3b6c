/*
 * Locks files on a TFS project. Configure opens a TFSLockForm holding the non-folder files and the
 * current lock level, and on OK adopts the file list and level the user chose. DoIt passes both to
 * the owner project's Lock. The operation counts as enabled only while the project is online and
 * HasLockFile reports false for its files.
 */
using System.Windows.Forms;
using C1.D2H.Multiuser.GUI;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
	class OpLock : TFSOperation, ILock, IMultiLock
	{
		#region ILock Members

		public OpLock(TFSVersionControlProject owner, bool isEnabled, string filePath, Microsoft.TeamFoundation.VersionControl.Client.LockLevel lockLevel)
			: base(true, isEnabled, owner, filePath)
		{
			this.m_LockLevel = lockLevel;
		}
		#endregion
		#region ILock Members

		public override bool Configure(Form parentForm)
		{
			if (parentForm is frmProgress)
				(parentForm as frmProgress).WriteLine(Const.Messages.Preparing, LogLevel.Info);

			//show lock pseudo-dialog..:)


			TFSLockForm form = new TFSLockForm();
			form.Project = m_owner;
			form.PathRoot = m_owner.ProjectFolder;
			form.LockLevel = m_LockLevel;
			foreach (string file in Files)
			{
				// Folders are never offered for locking.
				if (!m_owner.IsFolder(file))//skip folders
					form.AddFile(file, true);
			}
			// Cancelling leaves Files and the lock level untouched and reports false.
			if (form.ShowDialog(parentForm) != DialogResult.OK)
				return false;

			this.Files = form.Files;
			this.m_LockLevel = form.LockLevel;

			return true;
		}

		public override bool DoIt(Form parentForm, frmProgressSimple progress)
		{
			return m_owner.Lock(parentForm, progress, Files, m_LockLevel);
		}

		public override string Caption
		{
			get { return Const.Messages.LockCaption; }
		}
		#endregion

		public override OperationDirection Direction
		{
			get
			{
				return OperationDirection.ToServer;
			}
		}

		private LockLevel m_LockLevel;

		protected override void RefreshEnableState()
		{
			// Offline projects, or file sets for which HasLockFile is true, disable the operation.
			m_Enabled = !m_owner.IsOffline && !m_owner.HasLockFile(this.Files);
		}
	}
}
