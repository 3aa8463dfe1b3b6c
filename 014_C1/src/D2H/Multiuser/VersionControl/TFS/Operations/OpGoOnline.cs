/*
 * Switches the owning TFS project back to online mode. Configure succeeds only when the owner can
 * return a server object, and DoIt then asks the owner to go online with an empty third argument
 * and always reports success.
 */
using System;
using System.Windows.Forms;
using C1.D2H.Multiuser.GUI;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
  class OpGoOnline : TFSOperation, IGoOnline
	{
    public OpGoOnline(TFSVersionControlProject owner, bool isEnabled) :
      base(false, isEnabled, owner, null) { }

    public override bool Configure(Form parentForm)
    {
        try
        {
            return m_owner.GetServer() != null;
        }
        catch(Exception ex)
        {
            // An exception while obtaining the server is shown to the user and turns into a failed
            // Configure rather than propagating.
            MessageBox.Show(parentForm, ex.Message, Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }

		public override bool DoIt(Form parentForm, frmProgressSimple progress)
		{
			m_owner.GoOnline(parentForm, progress, "");
			return true;
		}

		public override string Caption
		{
			get
			{
				return Const.Messages.GoOnlineCaption;
			}
		}

    public override OperationDirection Direction
    {
      get
      {
        return OperationDirection.Update;
      }
    }
	}
}
