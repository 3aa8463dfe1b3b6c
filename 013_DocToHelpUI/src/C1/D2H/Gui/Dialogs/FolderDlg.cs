/*
 * Shows a folder picker that starts at My Computer, using the caption given to the constructor,
 * and returns the chosen folder through Path after ShowDialog.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace C1.D2H.Gui.Dialogs
{
  public class FolderDlg : FolderNameEditor
  {
    /// <summary>
    /// One browser is reused, so Path reports the folder from the most recent ShowDialog call.
    /// </summary>
    FolderBrowser dlg = new FolderBrowser();
    string _strTitle;

    public FolderDlg(string strTitle)
    {
      _strTitle = strTitle;
    }
    public DialogResult ShowDialog(Form form)
    {
      dlg.StartLocation = FolderBrowserFolder.MyComputer;    
      dlg.Description = _strTitle;

      return dlg.ShowDialog(form);
    }

    public string Path
    {
      get { return dlg.DirectoryPath; }
    }
  }
}
