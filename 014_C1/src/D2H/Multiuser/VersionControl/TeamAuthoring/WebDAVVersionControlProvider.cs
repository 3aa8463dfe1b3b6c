/*
 * Plugs the web repository into the version-control provider list. Its properties supply the id
 * and the text shown to users. LoadProject builds a TAVersionControlProject bound to the parent
 * window's handle, loads the project into it and reports it as open.
 */
using System.Windows.Forms;

namespace C1.D2H.Multiuser.VersionControl.TeamAuthoring
{
	/// <summary>
	/// Summary description for VersionControlProvider.
	/// </summary>
	internal class WebDAVVersionControlProvider : VersionControlProvider
	{
		#region Properties
		
		public override string Id
		{
			get { return ServerLocation.WebDavFolder.ToString(); }
		}

		public override string DisplayName
		{
			get { return Const.WebRepository; }
		}

		public override string ConnectToProjectDescription
		{
			get { return Const.WebRepositoryDescription; }		
		}

        public override string ShareProjectDescription
        {
            get { return Const.WebRepositoryShareDescription; }
        }
		#endregion

		protected override IVersionControlProject LoadProject(ID2HProject project, Control parentForm, bool IsEnterprise, out bool isOpen) 
		{
            isOpen = true;
			// parentForm must not be null, since its Handle is read here.
			TAVersionControlProject manager = new TAVersionControlProject(parentForm.Handle, this);
			manager.Load(project, IsEnterprise);
			return manager;
		}		
	}
}
