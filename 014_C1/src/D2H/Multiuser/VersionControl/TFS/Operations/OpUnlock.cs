/*
 * Unlocks Files through the owning project. There is no dialog, so configuring only needs at least
 * one file.
 */
using System.Windows.Forms;
using C1.D2H.Multiuser.GUI;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
	/// <summary>
	/// Removes this workspace's locks from Files.
	/// </summary>
	internal class OpUnlock : TFSOperation, IUnlock, IMultiUnlock
	{
		public OpUnlock(TFSVersionControlProject owner, bool isEnabled, string filePath)
			: base(true, isEnabled, owner, filePath)
		{
		}

		public override bool Configure(Form parentForm)
		{
			return Files.Length > 0;
		}

		public override bool DoIt(Form parentForm, frmProgressSimple progress)
		{
			return m_owner.Unlock(parentForm, progress, Files);
		}

		public override string Caption
		{
			get { return Const.Messages.UnlockCaption; }
		}

		public override OperationDirection Direction
		{
			get { return OperationDirection.ToServer; }
		}

		protected override void RefreshEnableState()
		{
			// Enabled only when online and when HasLockFile reports a lock among Files.
			m_Enabled = !m_owner.IsOffline && m_owner.HasLockFile(Files);
		}
	}
}
