/*
 * Lists the project's files with pending changes in a dialog. Configure does all the work: it
 * checks each entry in Files, adds each non-folder with pending changes to the dialog, and shows
 * it modally. With no such file it shows a message and returns false, so the operation stops. DoIt
 * does nothing.
 */
using System.Windows.Forms;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.Client;
using C1.D2H.Multiuser.GUI;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
    class OpViewPendingChanges : TFSOperation, IViewPendingChanges
    {
        public OpViewPendingChanges(TFSVersionControlProject owner, bool isEnabled, string filePath) :
            base(true, isEnabled, owner, filePath) { }

        public override bool Configure(Form parentForm)
        {
            // A progress line is written only when the parent is a full progress form.
            if (parentForm is frmProgress)
            {
                ((frmProgress)parentForm).WriteLine(Const.Messages.Preparing, LogLevel.Info);
            }

            TFSViewPendingChangesForm form = new TFSViewPendingChangesForm();
            form.Project = m_owner;
            form.PathRoot = m_owner.ProjectFolder;

            bool has_changes = false;

            foreach(string file in this.Files)
            {
                // Folders are skipped even when they have pending changes.
                if(!m_owner.IsFolder(file) && m_owner.HasPendingChanges(file))
                {
                    form.AddFile(file, true);
                    has_changes = true;
                }
            }

            if (has_changes)
            {
                form.ShowDialog(parentForm);
            }
            else
            {
                MessageBox.Show(Const.NoPendingChanges, Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

		public override bool DoIt(Form parentForm, frmProgressSimple progress)
		{
			// Nothing is left to do, since the dialog was already shown during Configure.
			return true;
		}

		public override string Caption
		{
			get
			{
				return Const.Messages.ViewPendingChangesCaption;
			}
		}
    }
}
