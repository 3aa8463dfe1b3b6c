/*
 * Exposes start-page actions to COM callers by forwarding each call to the main form reached
 * through the D2HStartPage passed to the constructor. It also packs the main form's recent-file
 * list into one delimited string.
 */
using System;
using System.Runtime.InteropServices;

using C1.D2HGlobals;
using System.IO;

namespace DocToHelpUI
{
    [ComVisible(true)]
    public class StartPageManager
    {

        private D2HStartPage _page;

        public StartPageManager(D2HStartPage page)
        {
            _page = page;
        }

        public void NewProject()
        {
             _page.MainForm.CreateProject();
        }

        public void OpenProject()
        {
            _page.MainForm.OpenProject();
        }

        // filename with a path
        public void OpenProjectByFileName(string filename)
        {
            _page.MainForm.OpenProject(filename);
        }

        public void ConvertProject()
        {
            _page.MainForm.ConvertProject();
        }

        public void TeamAuthoring()
        {
            _page.MainForm.TeamAuthoring();
        }

        public void ShowHelp()
        {
            _page.MainForm.ShowHelp();
        }


     

        // used to display list of recent projects
        public string GetRecentProjects()
        {
            // get list of RecentFiles from the main form
            string fileName;
            string filePath;

            string recentProjects = string.Empty;

            foreach (PinnableFile pf in _page.MainForm.RecentFiles)
            {
                filePath = pf.FileName;
                fileName = Path.GetFileName(filePath);
                // Each entry is the file name, a '?', the full path with every backslash doubled,
                // then a '|'. For example, C:\Docs\a.d2h gives a.d2h?C:\\Docs\\a.d2h|. An empty
                // list returns an empty string.
                recentProjects += fileName + "?" + filePath.Replace("\\", "\\\\") + "|";
            }

            return recentProjects;
        }

        public bool IsEnterprise()
        {
            return D2HMainForm.IsEnterprise;
        }

        // filename without the path, relative to the installation folder
        public void OpenFile(string filename)
        {
            // Path.Combine returns filename unchanged when it is already rooted, so an absolute
            // path is opened as given rather than under the installation folder.
            filename = Path.Combine(Installation.Path.ToString(), filename);
            _page.MainForm.OpenFile(filename);
        }
    }//end
}//end
