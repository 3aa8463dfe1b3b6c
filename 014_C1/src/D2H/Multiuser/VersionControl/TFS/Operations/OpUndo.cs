/*
 * Undo operation that inherits all of OpUndoCheckOut's work and replaces its configuration with a
 * Yes/No confirmation box. Only a Yes answer lets the operation go ahead.
 */
using System.Windows.Forms;
using C1.D2H.Multiuser.GUI;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
  class OpUndo : OpUndoCheckOut
  {
    public OpUndo( TFSVersionControlProject owner, bool isEnabled, string filePath ) : base(owner, isEnabled, filePath)
    {
    }

    public override bool Configure( Form parentForm )
    {
      DialogResult result = MessageBox.Show(Const.PromptForUndo, Workaround.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      return (result == DialogResult.Yes);
    }
  }
}
