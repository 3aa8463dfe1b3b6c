using System;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using C1.D2H.Multiuser.VersionControl;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	//==============================================================================
	// Handles the Team Authoring tab of the ribbon: the view of the team page and the version
	// control operations on the files selected there (or the whole project when its node is
	// selected). The tab is shown for a shared project only.
	public class RibbonHandlerTeam
	{
		private D2HMainForm			_mainForm;
		private C1Ribbon			_ribbon;
		private RibbonTab			_tab;
		private RibbonToggleButton	_btnFilterDoc;
		private RibbonToggleButton	_btnFilterAux;
		private RibbonToggleButton	_btnPendingChanges;
		private RibbonGroup			_groupVersionControl;
		private RibbonGroup			_groupTools;

		//------------------------------------------------------------------------
		//
		public RibbonHandlerTeam(D2HMainForm mainForm, C1Ribbon ribbon)
		{
			_mainForm = mainForm;
			_ribbon = ribbon;

			ConnectEventHandlers();
		}

		//------------------------------------------------------------------------
		//
		private void ConnectEventHandlers()
		{
			_tab = _ribbon.Tabs["Team"];
			_tab.Select += new EventHandler(_tab_Select);

			RibbonGroup groupView = _tab.Groups["TeamView"];
			RibbonMenu filter = (RibbonMenu)groupView.Items["TeamFilter"];
			filter.DropDown += new EventHandler(_filter_DropDown);
			_btnFilterDoc = (RibbonToggleButton)filter.Items["TeamFilterDoc"];
			_btnFilterAux = (RibbonToggleButton)filter.Items["TeamFilterAux"];
			_btnPendingChanges = (RibbonToggleButton)filter.Items["TeamPendingChanges"];
			_btnFilterDoc.Click += new EventHandler(_filter_Click);
			_btnFilterAux.Click += new EventHandler(_filter_Click);
			_btnPendingChanges.Click += new EventHandler(_filter_Click);
			groupView.Items["TeamRefresh"].Click += new EventHandler(_refresh_Click);

			_groupVersionControl = _tab.Groups["TeamVersionControl"];
			_groupTools = _tab.Groups["TeamTools"];
			foreach (RibbonGroup group in new RibbonGroup[] { _groupVersionControl, _groupTools })
				foreach (RibbonItem item in group.Items)
				{
					item.Click += new EventHandler(_operation_Click);
					if (item is RibbonSplitButton)
						foreach (RibbonItem subItem in ((RibbonSplitButton)item).Items)
							subItem.Click += new EventHandler(_operation_Click);
				}
			// no operation of the version control stands for unrestricted editing
			_groupVersionControl.Items["TeamGoUnrestricted"].Enabled = false;
			// Undo Pending Changes runs its operation as the other buttons do (the designer leaves it disabled)
			_groupVersionControl.Items["TeamUndoCheckOut"].Enabled = true;

			Project.FileNameChanged += new EventHandler(Project_FileNameChanged);
		}

		#region Public Interface

		//--------------------------------------------------------------------
		//
		public bool Visible
		{
			set
			{
				_tab.Visible = value;
				foreach (RibbonGroup group in _tab.Groups)
					group.Enabled = value;
			}
			get
			{
				return _tab.Visible;
			}
		}

		#endregion

		#region Ribbon Event Handlers

		//------------------------------------------------------------------------
		//
		private void _tab_Select(object sender, EventArgs e)
		{
			_mainForm.SelectedPage = _mainForm.TeamPage;
		}

		//------------------------------------------------------------------------
		//
		private void _filter_DropDown(object sender, EventArgs e)
		{
			_btnFilterDoc.Pressed = Panel.ShowDocuments;
			_btnFilterAux.Pressed = Panel.ShowAuxiliary;
			_btnPendingChanges.Pressed = Panel.ShowPendingChangesOnly;
		}

		//------------------------------------------------------------------------
		//
		private void _filter_Click(object sender, EventArgs e)
		{
			if (sender == _btnFilterDoc)
				Panel.ShowDocuments = !Panel.ShowDocuments;
			else if (sender == _btnFilterAux)
				Panel.ShowAuxiliary = !Panel.ShowAuxiliary;
			else
				Panel.ShowPendingChangesOnly = !Panel.ShowPendingChangesOnly;
		}

		//------------------------------------------------------------------------
		//
		private void _refresh_Click(object sender, EventArgs e)
		{
			if (!HasTeam)
				return;
			using (new WaitCursor(_mainForm, Resources.sRefreshingServer))
				Project.Team.Refresh(_mainForm, true, true);
		}

		//------------------------------------------------------------------------
		// Each button runs its operation on the whole project when the project node of the team
		// page is selected, else on the selected files (several at once where the version control
		// can), else on the current file.
		private void _operation_Click(object sender, EventArgs e)
		{
			if (!HasTeam)
				return;
			switch (((RibbonItem)sender).ID)
			{
				case "TeamGetLatestMain":
				case "TeamGetLatest":
				case "TeamGetLatestDropDown":
					Run<IGetLatestVersion, IMultiGetLatestVersion>(); break;
				case "TeamGetSpecific":
					Run<IGetSpecificVersion, IMultiGetSpecificVersion>(); break;
				case "TeamCheckOut":
					Run<ICheckOut, IMultiCheckOut>(); break;
				case "TeamUndoCheckOut":
					Run<IUndoCheckOut, IMultiUndoCheckOut>(); break;
				case "TeamCheckIn":
					Run<ICheckIn, IMultiCheckIn>(); break;
				case "TeamGoOnline":
					Project.Team.ExecuteProjectOperation<IGoOnline>(_mainForm, true); break;
				case "TeamGoOffline":
					Project.Team.ExecuteProjectOperation<IGoOffline>(_mainForm, true); break;
				case "TeamCompare":
					RunSingle<ICompare>(); break;
				case "TeamHistory":
					RunSingle<IViewHistory>(); break;
				case "TeamOpenDoc":
					if (!string.IsNullOrEmpty(Panel.SelectedFile))
						Panel.OpenFile(Panel.SelectedFile);
					break;
			}
		}

		#endregion

		#region Private Members

		private void Run<T, TMulti>() where T : class, IVersionControlOperation where TMulti : class, IMultiVersionControlOperation
		{
			if (Panel.IsWholeProjectSelected)
				Project.Team.ExecuteProjectOperation<T>(_mainForm, true);
			else if (Project.Team.SupportMultiFileOperations)
				Project.Team.ExecuteMultiFileOperation<TMulti>(_mainForm, Panel.SelectedPaths, true);
			else if (!string.IsNullOrEmpty(Panel.SelectedFile))
				Project.Team.ExecuteFileOperation<T>(_mainForm, Panel.SelectedFile, true);
		}

		private void RunSingle<T>() where T : class, IVersionControlOperation
		{
			if (Panel.IsWholeProjectSelected)
				Project.Team.ExecuteProjectOperation<T>(_mainForm, true);
			else if (!string.IsNullOrEmpty(Panel.SelectedFile))
				Project.Team.ExecuteFileOperation<T>(_mainForm, Panel.SelectedFile, true);
		}

		//------------------------------------------------------------------------
		// The tab follows the project: shown while a shared project is open.
		private void Project_FileNameChanged(object sender, EventArgs e)
		{
			Visible = HasTeam;
		}

		private D2HProject Project
		{
			get { return _mainForm.Project; }
		}

		private D2HTeamPanel Panel
		{
			get { return _mainForm.TeamPage.Panel; }
		}

		private bool HasTeam
		{
			get { return Project != null && Project.IsLoaded && Project.Team != null && Project.Team.Enabled; }
		}

		#endregion
	}
}
