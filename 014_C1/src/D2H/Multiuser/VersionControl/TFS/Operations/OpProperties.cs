/*
 * Shows the properties dialog for the operation's default item; all the work happens in Configure.
 */
using System.Windows.Forms;
using C1.D2H.Multiuser.GUI;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
	/// <summary>
	/// Shows the version control properties of one file.
	/// </summary>
	internal class OpProperties : TFSOperation, IProperties
	{
		public OpProperties(TFSVersionControlProject owner, bool isEnabled, string filePath)
			: base(false, isEnabled, owner, filePath)
		{
		}

		public override bool Configure(Form parentForm)
		{
			// With no default item there is nothing to show, and the operation does not go ahead.
			if (string.IsNullOrEmpty(m_defaultItem))
				return false;
			using (TFSPropertiesForm form = new TFSPropertiesForm())
			{
				form.Project = m_owner;
				form.File = m_defaultItem;
				form.ShowDialog(parentForm);
			}
			// Returns true however the dialog was closed.
			return true;
		}

		public override bool DoIt(Form parentForm, frmProgressSimple progress)
		{
			// Nothing is left to do after the dialog.
			return true;
		}

		public override string Caption
		{
			get { return Const.Messages.PropertiesCaption; }
		}
	}
}
