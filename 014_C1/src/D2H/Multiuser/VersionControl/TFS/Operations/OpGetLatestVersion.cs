/*
 * Gets the latest server version of Files through the owning project, with no dialog of its own.
 */
using System.Windows.Forms;
using C1.D2H.Multiuser.GUI;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
	/// <summary>
	/// Gets the latest version of Files from the server.
	/// </summary>
	internal class OpGetLatestVersion : TFSOperation, IGetLatestVersion, IMultiGetLatestVersion
	{
		public OpGetLatestVersion(TFSVersionControlProject owner, bool isEnabled, string filePath)
			: base(true, isEnabled, owner, filePath)
		{
		}

		public override bool Configure(Form parentForm)
		{
			// Configuring succeeds exactly when there is at least one file.
			return Files.Length > 0;
		}

		public override bool DoIt(Form parentForm, frmProgressSimple progress)
		{
			return m_owner.GetLatestVersion(parentForm, progress, Files);
		}

		public override string Caption
		{
			get { return Const.Messages.GetLatestVersionCaption; }
		}

		public override OperationDirection Direction
		{
			get { return OperationDirection.FromServer; }
		}
	}
}
