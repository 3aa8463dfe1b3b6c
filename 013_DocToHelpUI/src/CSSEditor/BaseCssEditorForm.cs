using System;
using DocToHelpUI;

namespace CSSEditor
{
	/// <summary>
	/// Base of the CSS editor's dialogs: the program's dialog layout (D2HBaseForm: the dialog's
	/// controls in the left panel of _splitContainerMain, the help in the right one, OK and Cancel),
	/// where OK saves the dialog's data to the style sheets (SaveData). The project itself is left
	/// as it is.
	/// </summary>
	public class BaseCssEditorForm : D2HBaseForm
	{
		public BaseCssEditorForm()
		{
			UpdateProjectOnClosing = false;
			_btnOK.Click += new EventHandler(_btnOK_Click);
		}

		/// <summary>
		/// Saves what the dialog changed (when OK is pressed).
		/// </summary>
		protected new virtual void SaveData()
		{
		}

		private void _btnOK_Click(object sender, EventArgs e)
		{
			SaveData();
		}
	}
}
