/*
 * Lets running instances of the application coordinate over .NET remoting. Each instance exposes
 * one of these objects and records the server names of its peers. The Main-prefixed methods run an
 * operation on the local instance, then on each peer that GetServers reaches. The per-instance
 * queries and actions read the wrapper's main form. When called from a remoting thread, the form
 * actions re-queue themselves onto the form's thread with BeginInvoke.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace DocToHelpUI
{
	public class IpcObject : MarshalByRefObject, IApplicationWrapper
	{
		#region Private 
			private ApplicationWrapper _appWrapper;
			private List<string> _servers;
			private Guid _id;

        /// <summary>
        /// Three slots that start out null. Only slot 0 is read here, to derive this instance's
        /// server name.
        /// </summary>
        private string[] _projectFileName = new string[3];
		
		#endregion

		#region Constructor
			public IpcObject(ApplicationWrapper appWrapper, Guid id)
			{
				_appWrapper = appWrapper;
				_id = id;

				_servers = new List<string>();
			}
		#endregion

		#region Getting

		public Guid GetId() {
			return _id;
		}

        /// <summary>
        /// Reports whether the given path matches any of the three slots, ignoring case.
        /// </summary>
        public bool TryConnect(string projectFileName) 
        {
            foreach (string prj in _projectFileName)
            {
                if (string.Compare(projectFileName, prj, true) == 0)
                    return true;
            }
            return false;
        }
		
		public void SendDataToTheFirstInstance(string[] args) {
			_appWrapper.StartupNextInstance(args);
		}
		
		public string[] ProjectFileName
		{
			get { return _projectFileName; }
		}
		#endregion

		#region Modification

		/// <summary>
		/// Null, empty and already-listed names are skipped. The duplicate check is case-sensitive.
		/// </summary>
		public void AddServer(string server)
		{
			if (String.IsNullOrEmpty(server))
				return;
			if (!_servers.Contains(server))
				_servers.Add(server);
		}

		public void RefreshRecentProjects() {
			D2HMainForm main = _appWrapper.MainForm;
			if (main == null)
				return;

			// Off the UI thread, the call re-posts itself to the form's thread and returns without
			// waiting for the reload.
			if (main.InvokeRequired)
				main.BeginInvoke(new MethodInvoker(delegate { RefreshRecentProjects(); }));
			else
				main.ReloadRecentProjects();
		}

		public void ReloadOptions() {
			D2HMainForm main = _appWrapper.MainForm;
			if (main == null)
				return;

			if (main.InvokeRequired)
				main.BeginInvoke(new MethodInvoker(delegate { ReloadOptions(); }));
			else {
				main.ReloadOptions();
			}
		}

		public bool IsProjectContainsThisDoc(string doc) {
			D2HMainForm main = _appWrapper.MainForm;
			if (main == null || !main.Project.IsLoaded)
				return false;

			if (main.Project.Documents.Contains(doc))
				return true;
			foreach (D2HTarget t in main.Project.Targets) {
				if (String.Compare(t.FileName, doc, true) == 0)
					return true;
			}
			return false;
		}


		/// <summary>
		/// With no form, or with no build running, building is allowed. During a build it is
		/// allowed only when the wrapper reports the project build as HTML-based.
		/// </summary>
		public bool CanBuild() {
			D2HMainForm main = _appWrapper.MainForm;
			if (main == null)
				return true;

			if (!main.IsBuilding)
				return true;

			return _appWrapper.IsProjectBuildHtmlBased();
		}

		public bool CanEditTheme(string theme) {
			D2HMainForm main = _appWrapper.MainForm;
			if (main == null)
				return true;

			// A theme is editable unless this form is editing the same theme name, compared
			// ignoring case.
			return (String.Compare(main.EditedTheme, theme, true) != 0);
		}

        public void UpdateThemesList(string deletedTheme) 
        {
            D2HMainForm main = _appWrapper.MainForm;
            if (main == null || !main.Project.IsLoaded)
                return;

            // Off the UI thread this raises the theme update with the deleted name. On the UI
            // thread it reloads options instead.
            if (main.InvokeRequired)
                main.BeginInvoke(new MethodInvoker(delegate { main.RaiseUpdateThemes(deletedTheme); }));
            else
            {
                main.ReloadOptions();
            }
        }

		#endregion

		#region Object`s (all) methods

		public void MainRefreshRecentProjects() {
			RefreshRecentProjects();

			foreach (IpcObject ipcObj in GetServers()) {
				ipcObj.RefreshRecentProjects();
			}
		}

		public void MainReloadOptions() {
			ReloadOptions();

			foreach (IpcObject ipcObj in GetServers()) {
				ipcObj.ReloadOptions();
			}
		}
		/// <summary>
		/// Only peer names are checked for duplicates. For example, two peers mapping to the same
		/// server name add one entry, not two.
		/// </summary>
		public string[] MainGetProjectContainedThisDoc(string doc) {
			List<string> projects = new List<string>();
			if (String.IsNullOrEmpty(doc))
				return projects.ToArray();

			if (IsProjectContainsThisDoc(doc))
				projects.Add(_appWrapper.GetIpcServerName(_projectFileName[0]));

			foreach (IpcObject ipcObj in GetServers()) {
				if (ipcObj.IsProjectContainsThisDoc(doc)) {
					string prj = _appWrapper.GetIpcServerName(ipcObj.ProjectFileName[0]);
					if (!projects.Contains(prj))
						projects.Add(prj);
				}
			}
			return projects.ToArray();
		}

		public bool MainCanBuild(){
			if (!CanBuild())
				return false;

			foreach (IpcObject ipcObj in GetServers()) {
				if (!ipcObj.CanBuild())
					return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the first instance blocking the edit, checking the local one first, or null if
		/// none blocks it.
		/// </summary>
		public IpcObject MainCanEditTheme(string theme) {
			if (!CanEditTheme(theme)) {
				return this;
			}

			foreach (IpcObject ipcObj in GetServers()) {
				if (!ipcObj.CanEditTheme(theme)) {
					return ipcObj;
				}
			}
			return null;
		}

        public void MainUpdateThemesList(string deletedTheme, Guid exclude)
        {
			// Any instance whose id equals exclude, local or peer, is skipped.
			if (exclude != _id)
                UpdateThemesList(deletedTheme);

            foreach (IpcObject ipcObj in GetServers()) {
				if (exclude != ipcObj.GetId())
					ipcObj.UpdateThemesList(deletedTheme);
            }
        }

		#endregion

		#region Remaining methods

		/// <summary>
		/// This is a lazy iterator. Names are queued during the loop, because removing them from
		/// _servers inside the foreach would throw. The dead names are pruned only once enumeration
		/// runs to the end, so an early exit such as MainCanBuild returning false keeps them for
		/// the next call.
		/// </summary>
		private IEnumerable<IpcObject> GetServers() {
			List<string> toRemove = new List<string>();

			foreach (string srv in _servers) {
				IpcObject obj = _appWrapper.IpcConnectToIpcObject(srv);
                if(obj != null)
				    yield return obj;
                else
                    toRemove.Add(srv);
			}
            if (toRemove.Count > 0)
            {
                foreach (string srv in toRemove)
                    _servers.Remove(srv);
            }
		}

		/// <summary>
		/// A null lease keeps the remoting object from expiring while the instance runs.
		/// </summary>
		public override object InitializeLifetimeService() {
			return null;
		}
	#endregion
	}
}
