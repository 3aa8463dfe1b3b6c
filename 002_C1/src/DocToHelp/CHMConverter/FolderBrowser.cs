/*
 * Lets the user pick a folder: the constructor's title becomes the dialog description, ShowDialog
 * opens the designer folder browser at My Computer, and Path then reads the chosen directory.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace C1.DocToHelp.CHMConverter
{
	internal class FolderBrowser: System.Windows.Forms.Design.FolderNameEditor
	{
		private string _strTitle;
		private FolderNameEditor.FolderBrowser dlg = new FolderNameEditor.FolderBrowser();

		internal FolderBrowser(string strTitle)
		{
			_strTitle = strTitle;
		}

		/// <summary>
		/// Show dialog
		/// </summary>
		internal DialogResult ShowDialog(Form form)
		{
			dlg.StartLocation = FolderNameEditor.FolderBrowserFolder.MyComputer;
			dlg.Description = _strTitle;
			return dlg.ShowDialog(form);
		}

		/// <summary>
		/// Path
		/// </summary>
		internal string Path
		{
			get { return dlg.DirectoryPath; }
		}
	}
}
