/*
 * Shows the version history of one item. The constructor targets a single path, falling back to
 * the project folder when none is given. Configure does all the work and shows the history dialog,
 * while DoIt only returns true. Before opening the dialog, Configure asks the server about the
 * item and shows an error instead when the item is pending add, is a branch, or is deleted.
 */
using System;
using System.Windows.Forms;
using Microsoft.TeamFoundation.VersionControl.Client;
using C1.D2H.Multiuser.GUI;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
  internal class OpViewHistory : TFSOperation, IViewHistory
  {
    public OpViewHistory( TFSVersionControlProject owner, bool isEnabled, string filePath ) : base( true, isEnabled, owner, filePath )
    {
      // Clearing Files first means only this one path is tracked.
      Files = null;
      if(string.IsNullOrEmpty(filePath))
      {
        // With no path, the project folder becomes both the tracked file and m_defaultItem, which
        // Configure and RefreshEnableState query.
        filePath = m_owner.ProjectFolder;
        m_defaultItem = filePath;
      }
      AddFile( filePath );
      if( m_owner.IsFolder( filePath ) )
      {
        m_HasFolders = true;
      }

      // Called last so that it sees Files and m_HasFolders already set.
      RefreshEnableState();
    }

    public override bool Configure( Form parentForm )
    {
      if(string.IsNullOrEmpty(m_defaultItem))
      {
        return false;
      }
      if( parentForm is frmProgress )
      {
        ((frmProgress)parentForm).WriteLine( C1.D2H.Multiuser.Const.Messages.Preparing, LogLevel.Info );
      }

      using( Workaround.GetWaitCursor( Const.ViewingHistory ) )
      {
        ExtendedItem[] items = m_owner.GetVersionControlServer().GetExtendedItems( m_defaultItem, DeletedState.NonDeleted, ItemType.Any );
        // Only the first returned item is checked. Either the Add or the Branch flag, or a
        // non-zero DeletionId, stops the dialog and reports the item's server path.
        if(items != null && items.Length > 0 && ((items[0].ChangeType & ChangeType.Add) == ChangeType.Add || (items[0].ChangeType & ChangeType.Branch) == ChangeType.Branch || items[0].DeletionId != 0))
        {
          MessageBox.Show(string.Format(Const.ItemNotExist, items[0].SourceServerItem), Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
        using(TFSHistoryForm form = new TFSHistoryForm(m_owner, m_defaultItem))
        {
          form.ShowDialog( parentForm );
        }
      }
      return true;
    }

    public override bool DoIt( Form parentForm, frmProgressSimple progress )
    {
      return true;
    }

    public override string Caption
    {
      get
      {
        return Const.Messages.ViewHistoryCaption;
      }
    }

    /// <summary>
    /// The base check runs first. The project folder itself is always allowed; any other item needs
    /// version info whose CheckinDate is not DateTime.MinValue.
    /// </summary>
    protected override void RefreshEnableState()
    {
      base.RefreshEnableState();
      if(m_Enabled)
      {
        if (!string.IsNullOrEmpty(m_defaultItem))
        {
          if (string.Compare(m_defaultItem, m_owner.ProjectFolder, true) == 0)
          {
            m_Enabled = true;
          }
          else
          {
            VersionInfo info = m_owner.GetVersion(m_defaultItem);
            m_Enabled = (info != null) && (info.CheckinDate != DateTime.MinValue);
          }
        }
      }
    }
  }
}
