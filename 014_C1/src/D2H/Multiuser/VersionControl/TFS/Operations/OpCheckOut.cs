/*
 * Checks files out of a TFS-backed project. Configure collects the eligible files into a dialog
 * where the user picks files and a lock level. DoIt then performs the check-out with that
 * selection, which replaces Files and m_LockLevel only when Configure ran first. When the project
 * is offline, DoIt only clears the read-only attribute on the local files; otherwise it passes the
 * files and lock level to the owner's CheckOut.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.TeamFoundation.VersionControl.Client;
using C1.D2H.Multiuser.GUI;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
  internal class OpCheckOut : TFSOperation, ICheckOut, IMultiCheckOut
  {
    /// <summary>
    /// Starts as the constructor's lock level and is replaced by the dialog's choice.
    /// </summary>
    private LockLevel m_LockLevel;

    public OpCheckOut( TFSVersionControlProject owner, bool isEnabled, string filePath, LockLevel lockLevel ) : base( true, isEnabled, owner, filePath )
    {
      m_LockLevel = lockLevel;
    }

    public override bool Configure( Form parentForm )
    {
      if( parentForm is frmProgress )
      {
        ((frmProgress)parentForm).WriteLine( Const.Messages.Preparing, LogLevel.Info );
      }

      // When NeedProgress is false, no dialog is shown, and DoIt uses the files and lock level
      // given at construction.
      if( !NeedProgress )
      {
        return true;
      }

      TFSCheckOutForm form         = new TFSCheckOutForm();
      form.Project                 = m_owner;
      form.PathRoot                = m_owner.ProjectFolder;
      form.LockLevel               = m_LockLevel;

      if( parentForm is frmProgress )
      {
        ((frmProgress)parentForm).FileProgress.Maximum = Files.Length;
      }
      // The dialog offers only files that are not folders, are not already checked out by the
      // current user, and are not locked at CheckOut level. Files with no version info are still
      // offered. The progress bar advances only for files that are added, so it stops short of
      // Maximum when any file is skipped.
      foreach( string file in Files )
      {
        if( !m_owner.IsFolder( file ) && !m_owner.IsCheckedOutByCurrentUser( file ) )
        {
          VersionInfo info = m_owner.GetVersion( file );
          if( info == null || !info.IsLocked( LockLevel.CheckOut ) )
          {
            form.AddFile( file );
            if( parentForm is frmProgress )
            {
              ((frmProgress)parentForm).FileProgress.PerformStep();
            }
          }
        }
      }

      // On cancel, Files keeps its previous contents and the operation is abandoned.
      if( form.ShowDialog( parentForm ) != DialogResult.OK )
      {
        return false;
      }

      Files          = form.Files;
      m_LockLevel    = form.LockLevel;

      return true;
    }

    public override bool DoIt( Form parentForm, frmProgressSimple progress )
    {
      if(m_owner.IsOffline)
      {
        foreach( string filename in Files )
        {
          FileAttributes attrs = File.GetAttributes(filename);
          // Only the ReadOnly bit is cleared; every other attribute is written back unchanged.
          if( (attrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
          {
            //Remove just the 'read only' flag, leaving the 'archive' flag
            File.SetAttributes(filename, attrs & ~FileAttributes.ReadOnly);
          }
        }
        return true;
      }
      return m_owner.CheckOut( parentForm, progress, Files, m_LockLevel );
    }

    public override string Caption
    {
      get
      {
        return Const.Messages.CheckOutCaption;
      }
    }

    public override OperationDirection Direction
    {
      get
      {
        return OperationDirection.ToServer;
      }
    }

    /// <summary>
    /// Enabled only when none of Files has pending changes (offline changes when the project is
    /// offline). Having any folder enables the operation regardless.
    /// </summary>
    protected override void RefreshEnableState()
    {
      if(m_owner.IsOffline)
      {
        m_Enabled = !m_owner.HasAtLeastOneOfflineChanges(Files);
      }
      else
        m_Enabled = !m_owner.HasAtLeastOnePendingChanges( Files );

      m_Enabled |= m_HasFolders;
    }

    public bool IsAutoCheckoutNeeded
    {
      get
      {
        return true;
      }
    }
  }
}
