/*
 * Refreshes a TFS project with no configuration step: DoIt forwards the server flag, scan-changes
 * flag and workspace captured at construction to the owner's Refresh. It passes no file path to
 * the base and turns cancelling off.
 */
using C1.D2H.Multiuser.GUI;
using System.Windows.Forms;
using Microsoft.TeamFoundation.VersionControl.Client;
using C1.D2H.Multiuser.VersionControl.TFS;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
	class OpRefresh : TFSOperation, IRefresh
	{
		bool _server;
		bool _scanChanges;
		Workspace _workspace;
		public OpRefresh(TFSVersionControlProject owner, bool server, bool scanChanges, Workspace workspace):base(true, true, owner, null)
		{
			_server = server;
			_scanChanges = scanChanges;
			_workspace = workspace;
			AllowCancel = false;
		}

		#region IRefresh Members

		public override bool Configure(Form parentForm)
		{
			return true;
		}

		public override bool DoIt(Form parentForm, frmProgressSimple progress)
		{
			return m_owner.Refresh(parentForm, _server, _scanChanges, _workspace);
		}

		public override string Caption
		{
			get { return Const.Refreshing; }
		}

		#endregion
	}
}
