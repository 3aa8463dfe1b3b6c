/*
 * Adds a Team Foundation Server choice to the version-control provider framework. It supplies a
 * fixed id and display strings. Projects open through a TFS project object only when
 * TFSConfiguration reports Team Explorer installed; otherwise the user is offered permanent
 * removal of version control from the project folder.
 */
using System.Windows.Forms;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
    internal class TFSVersionControlProvider : VersionControlProvider
    {
        public const string ProviderId = "@TFS";
        
        public override string Id
        {
            get
            {
                return ProviderId;
            }
        }
        public override string DisplayName
        {
            get
            {
                return Const.TeamFoundationServer;
            }
        }
        public override string ConnectToProjectDescription
        {
            get
            {
                return Const.TeamFoundationServerDescription;
            }
        }

        public override string ShareProjectDescription
        {
            get
            {
                return Const.TeamFoundationServerShareDescription;
            }
        }

        /// <summary>
        /// isOpen is set on every path. Without Team Explorer the method returns null whatever the
        /// user picks, so callers must read isOpen to tell a removed binding (true) from a declined
        /// prompt (false).
        /// </summary>
        protected override IVersionControlProject LoadProject(ID2HProject project, Control parentForm, bool IsEnterprise, out bool isOpen)
        {
            isOpen = true;

            if (TFSConfiguration.TeamExplorerInstalled)
            {
                return new TFSVersionControlProject(parentForm, project, this, out isOpen);
            }
            else
            {
                // Button2 makes No the default, so pressing Enter keeps the binding untouched.
                if (MessageBox.Show(
                    parentForm,
                    Const.TeamExplorerIsNotInstalledRemoveVC,
                    Workaround.sApplicationName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    isOpen = VersionControlProvider.PermanentlyRemoveVersionControl(project.Folder);
                }
                else
                {
                    isOpen = false;
                }

                if (isOpen)
                {
                    // The DeleteTeamAuthoring event is raised only when the removal reported
                    // success.
                    VersionControlProvider.FireStatusChanged(this, new TeamEventArgs(project.FileName, TeamCommand.DeleteTeamAuthoring), true);
                }

                return null;
            }
        }
    }
}
