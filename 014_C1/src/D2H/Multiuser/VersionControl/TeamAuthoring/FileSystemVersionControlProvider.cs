/*
 * Provides the shared-folder repository type. Its Id, the SharedFolder enum name, is what a
 * project's TeamSettings repositorytype must hold to select it. Loading a project hands it to a
 * TAVersionControlProject.
 */
using System.Windows.Forms;
using C1.D2H.Multiuser;

namespace C1.D2H.Multiuser.VersionControl.TeamAuthoring
{
    /// <summary>
	/// Shared folder based version control provider which uses TeamAuthoring library
	/// </summary>
	class FileSystemVersionControlProvider : VersionControlProvider
	{
		#region Public Properties
		/// <exclude/>
		public override string Id
		{
			get { return ServerLocation.SharedFolder.ToString(); }
		}

		/// <exclude/>
		public override string DisplayName
		{
			get { return Const.FileSystemRepository; }
		}

		/// <exclude/>
		public override string ConnectToProjectDescription
		{
			get { return Const.FileSystemRepositoryDescription; }
		}

		/// <exclude/>
		public override string ShareProjectDescription
		{
			get { return Const.FileSystemRepositoryShareDescription; }
		}
		#endregion

		protected override IVersionControlProject LoadProject(ID2HProject project, Control parentForm, bool IsEnterprise, out bool isOpen)
		{
			// isOpen is always true for this provider. parentForm must be non-null, because its
			// window handle is passed to the project before Load runs.
			isOpen = true;
			TAVersionControlProject prj = new TAVersionControlProject(parentForm.Handle, this);
			prj.Load(project, IsEnterprise);
			return prj;
		}
	}
}
