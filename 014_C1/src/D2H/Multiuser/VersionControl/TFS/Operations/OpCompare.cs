/*
 * Compares two versions of one TFS item. Without a file path, the operation targets the project's
 * own server path. Configure needs exactly one file. For an item with a pending add or branch, or
 * a nonzero deletion id, it shows an error and stops. Otherwise the user picks source and target
 * versions in a dialog, and DoIt hands those versions to the owner's Compare.
 */
using System.Windows.Forms;
using Microsoft.TeamFoundation.VersionControl.Client;
using C1.D2H.Multiuser.GUI;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
	internal class OpCompare : TFSOperation, ICompare
	{
		private VersionSpec m_SourceVersion;
		private VersionSpec m_TargetVersion;

		public OpCompare(TFSVersionControlProject owner, bool isEnabled, string filePath) 
			: base(true, isEnabled, owner, filePath)
		{
			if (string.IsNullOrEmpty(filePath))
				Files = new string[] { m_owner.ProjectVCPath };
		}

		public override bool Configure(Form parentForm)
		{
			if (Files.Length != 1)
				return false;

			TFSCompareForm selectFrm = new TFSCompareForm(m_owner);
			if (Files.Length == 1)
			{
				ExtendedItem[] items = m_owner.GetVersionControlServer().GetExtendedItems(Files[0], DeletedState.NonDeleted, ItemType.Any);
				if (items != null && items.Length > 0 && ((items[0].ChangeType & ChangeType.Add) == ChangeType.Add || (items[0].ChangeType & ChangeType.Branch) == ChangeType.Branch || items[0].DeletionId != 0))
				{
					MessageBox.Show(string.Format(Const.ItemNotExist, items[0].SourceServerItem), Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;                    
				}
			}
			// The dialog is given the local file name that matches the server path.
			selectFrm.FileName = m_owner.ConvertTFSFilenameToLocal(Files[ 0 ]);
			if (selectFrm.ShowDialog(parentForm) == DialogResult.OK)
			{
				m_SourceVersion = selectFrm.SourceVersion;
				m_TargetVersion = selectFrm.TargetVersion;

				return true;
			}
			return false;
		}

		public override bool DoIt(Form parentForm, frmProgressSimple progress)
		{
			return m_owner.Compare(parentForm, Files[0], m_SourceVersion, m_TargetVersion);
		}

		public override string Caption
		{
			get
			{
				return Const.Messages.CompareCaption;
			}
		}

		protected override void RefreshEnableState()
		{
			base.RefreshEnableState();
			if (m_Enabled)
				m_Enabled = Files.Length == 1;
			if (m_Enabled)
			{
				VersionInfo vi = m_owner.GetVersion(Files[0]);
				// The operation stays enabled only for a single versioned item that is not a
				// folder and has a check-in date set, meaning the date is not DateTime.MinValue.
				m_Enabled = vi != null && !vi.IsFolder && vi.CheckinDate != System.DateTime.MinValue;
			}
		}
	}
}
