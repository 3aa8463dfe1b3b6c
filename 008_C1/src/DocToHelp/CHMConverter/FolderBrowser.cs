/*
 * Wraps the folder dialog nested in FolderNameEditor, which this class derives from to reach it.
 * Each ShowDialog call starts at My Computer with the stored title, and Path then reads the chosen
 * folder.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace C1.DocToHelp.CHMConverter
{
	internal class FolderBrowser : System.Windows.Forms.Design.FolderNameEditor
	{
		#region Constructor

		internal FolderBrowser(string strTitle)
		{
			_strTitle = strTitle;
		}

		#endregion

		#region Methods

		internal DialogResult ShowDialog( Form form)
		{
			dlg.StartLocation = FolderNameEditor.FolderBrowserFolder.MyComputer;
			dlg.Description = _strTitle;
			return dlg.ShowDialog(form);
		}

		#endregion

		#region Properties

		internal string Path
		{
			get
			{
				return dlg.DirectoryPath;
			}
		}

		#endregion

		#region Fields

		System.Windows.Forms.Design.FolderNameEditor.FolderBrowser dlg = new System.Windows.Forms.Design.FolderNameEditor.FolderBrowser();
		private string _strTitle;

		#endregion
	}
}
