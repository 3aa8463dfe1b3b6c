/*
 * Gets a chosen version of Files. Configure lets the user pick files, version and get options in
 * TFSGetSpecificVersionForm, and DoIt passes them to the owning project.
 */
using System.Windows.Forms;
using C1.D2H.Multiuser.GUI;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
	/// <summary>
	/// Gets the version of Files that the user picks in TFSGetSpecificVersionForm.
	/// </summary>
	internal class OpGetSpecificVersion : TFSOperation, IGetSpecificVersion, IMultiGetSpecificVersion
	{
		/// <summary>
		/// These defaults apply when no dialog is shown: the latest version with no extra options.
		/// </summary>
		private VersionSpec m_VersionSpec = VersionSpec.Latest;
		private GetOptions m_Options = GetOptions.None;

		public OpGetSpecificVersion(TFSVersionControlProject owner, bool isEnabled, string filePath)
			: base(true, isEnabled, owner, filePath)
		{
		}

		public override bool Configure(Form parentForm)
		{
			if (Files.Length == 0)
				return false;
			// Without progress, the defaults above apply to all of Files.
			if (!NeedProgress)
				return true;
			using (TFSGetSpecificVersionForm form = new TFSGetSpecificVersionForm(m_defaultItem))
			{
				form.PathRoot = m_owner.ProjectFolder;
				// Every file starts selected; on OK, the form's selection replaces Files.
				foreach (string file in Files)
					form.AddFile(file, true);
				if (form.ShowDialog(parentForm) != DialogResult.OK)
					return false;
				Files = form.Files;
				m_VersionSpec = form.VersionSpec;
				m_Options = form.Options;
			}
			return true;
		}

		public override bool DoIt(Form parentForm, frmProgressSimple progress)
		{
			return m_owner.GetSpecificVersion(parentForm, progress, Files, m_VersionSpec, m_Options);
		}

		public override string Caption
		{
			get { return Const.Messages.GetSpecificVersionCaption; }
		}

		public override OperationDirection Direction
		{
			get { return OperationDirection.FromServer; }
		}
	}
}
