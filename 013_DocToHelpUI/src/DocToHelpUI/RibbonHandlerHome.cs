using System;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using DocToHelp;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	//==============================================================================
	// Handles the Home tab of the ribbon: the active target (choice, build, view, log), its
	// template, style sheet and theme, and the project's source documents with their condition,
	// template and style sheet.
	public class RibbonHandlerHome
	{
		private D2HMainForm			_mainForm;
		private C1Ribbon			_ribbon;
		private RibbonTab			_tab;
		private RibbonGroup			_groupTargets;
		private RibbonGroup			_groupTargetDesign;
		private RibbonGroup			_groupDocuments;
		private RibbonSplitButton	_btnTarget;
		private RibbonMenu			_menuTargetTemplate;
		private RibbonMenu			_menuTargetCSS;
		private RibbonMenu			_menuSourceTemplate;
		private RibbonMenu			_menuSourceCSS;
		private RibbonSplitButton	_btnTheme;
		private RibbonItem			_btnNewXHtmlDoc;
		private D2HConditionHandler	_condition;
		private bool				_building;

		//------------------------------------------------------------------------
		//
		public RibbonHandlerHome(D2HMainForm mainForm, C1Ribbon ribbon)
		{
			_mainForm = mainForm;
			_ribbon = ribbon;

			ConnectEventHandlers();
		}

		//------------------------------------------------------------------------
		//
		private void ConnectEventHandlers()
		{
			_tab = _ribbon.Tabs["Home"];

			_groupTargets = _tab.Groups["Targets"];
			_groupTargets.DialogLauncherClick += new EventHandler(_targets_Click);
			_btnTarget = (RibbonSplitButton)_groupTargets.Items["ViewTarget"];
			_btnTarget.Click += new EventHandler(_targets_Click);
			_btnTarget.DropDown += new EventHandler(_btnTarget_DropDown);
			foreach (string id in new string[] { "Build", "Rebuild", "ShowTarget", "ViewPDFTarget", "CancelBuild", "ViewBuildLog" })
				_groupTargets.Items[id].Click += new EventHandler(_target_Click);

			_groupTargetDesign = _tab.Groups["TargetDesign"];
			_menuTargetTemplate = (RibbonMenu)_groupTargetDesign.Items["TargetTemplate"];
			_menuTargetCSS = (RibbonMenu)_groupTargetDesign.Items["TargetCSS"];
			_btnTheme = (RibbonSplitButton)_groupTargetDesign.Items["Theme"];
			_btnTheme.Click += new EventHandler(_theme_Click);
			foreach (RibbonItem item in _btnTheme.Items)
				item.Click += new EventHandler(_theme_Click);

			_groupDocuments = _tab.Groups["Documents"];
			_groupDocuments.DialogLauncherClick += new EventHandler(_documentProperties_Click);
			RibbonSplitButton newDoc = (RibbonSplitButton)_groupDocuments.Items["AddNewDoc"];
			newDoc.Click += new EventHandler(_newDoc_Click);
			foreach (RibbonItem item in newDoc.Items)
				item.Click += new EventHandler(_newDoc_Click);
			_btnNewXHtmlDoc = newDoc.Items["NewXHtmlDoc"];
			_groupDocuments.Items["AddNewDocOnlyWord"].Click += new EventHandler(_newDoc_Click);
			_groupDocuments.Items["AddExistingDoc"].Click += new EventHandler(_addExistingDoc_Click);
			_groupDocuments.Items["RemoveDoc"].Click += new EventHandler(_removeDoc_Click);
			_menuSourceTemplate = (RibbonMenu)_groupDocuments.Items["SourceTemplate"];
			_menuSourceCSS = (RibbonMenu)_groupDocuments.Items["SourceCSS"];

			foreach (RibbonMenu menu in new RibbonMenu[] { _menuTargetTemplate, _menuTargetCSS, _menuSourceTemplate, _menuSourceCSS })
			{
				menu.DropDown += new EventHandler(_cssOrTemplate_DropDown);
				foreach (RibbonItem item in menu.Items)
					item.Click += new EventHandler(_cssOrTemplate_Click);
			}

			_condition = new D2HConditionHandler(
				(RibbonConditionComboBox)_groupDocuments.Items["DocumentPlatforms"],
				(RibbonConditionComboBox)_groupDocuments.Items["DocumentTargets"],
				(RibbonConditionComboBox)_groupDocuments.Items["DocumentAttributes"]);
			_condition.ValueChanged += new EventHandler(_condition_ValueChanged);

			Project.FileNameChanged += new EventHandler(Project_Changed);
			Project.ActiveTargetChanged += new EventHandler(Project_Changed);
			Project.TargetsChanged += new EventHandler(Project_TargetsChanged);
			Project.AttributesChanged += new EventHandler(Project_AttributesChanged);
			Project.TargetBuild += new TargetEventHandler(Project_TargetBuild);
			_mainForm.ProjectPanel.AfterDocumentSelect += new TreeViewEventHandler(ProjectPanel_AfterDocumentSelect);

			UpdateState();
		}

		#region Public Interface

		//--------------------------------------------------------------------
		// Makes a target the active one.
		public D2HTarget ActiveTarget
		{
			set
			{
				if (!HasProject || (DataRowWrapper)value == null)
					return;
				Project.ActiveTarget = value;
				Project.SaveChanges();
				UpdateState();
			}
		}

		//--------------------------------------------------------------------
		// Shows the Home tab.
		public void Select()
		{
			_ribbon.SelectedTab = _tab;
		}

		//--------------------------------------------------------------------
		// The template and style sheet menus follow the active target and the project.
		public void UpdateStyleSheets()
		{
			bool loaded = HasProject && !_building;
			D2HTarget target = loaded ? Project.ActiveTarget : null;
			UpdateMenu(_menuTargetTemplate, loaded && target != null, target != null && (DataRowWrapper)target.Template != null);
			UpdateMenu(_menuTargetCSS, loaded && target != null && target.IsHTMLBased(), target != null && (DataRowWrapper)target.StyleSheet != null);
			UpdateMenu(_menuSourceTemplate, loaded, loaded && (DataRowWrapper)Project.Properties.DefaultTemplate != null);
			UpdateMenu(_menuSourceCSS, loaded, loaded && (DataRowWrapper)Project.Properties.DefaultStyleSheet != null);
		}

		//--------------------------------------------------------------------
		// New XHTML documents are offered as the project panel offers them.
		public void UpdateXHTMLSupport()
		{
			_btnNewXHtmlDoc.Visible = XHTMLSupport.Mode != XHTMLMode.PerOutput && D2HMainForm.IsEnterprise;
		}

		#endregion

		#region Ribbon Event Handlers

		//------------------------------------------------------------------------
		// The split button opens the targets dialog; its list chooses the active target.
		private void _targets_Click(object sender, EventArgs e)
		{
			if (!HasProject || _building)
				return;
			using (D2HTargetsForm dlg = new D2HTargetsForm())
				dlg.ShowDialog(_mainForm);
			UpdateState();
		}

		//------------------------------------------------------------------------
		//
		private void _btnTarget_DropDown(object sender, EventArgs e)
		{
			_btnTarget.Items.Clear();
			if (!HasProject)
				return;
			foreach (D2HTarget target in Project.Targets.GetSortedItems())
			{
				RibbonToggleButton item = new RibbonToggleButton();
				item.Text = target.Name;
				item.Tag = target;
				item.Pressed = (DataRowWrapper)target == (DataRowWrapper)Project.ActiveTarget;
				item.Enabled = !_building;
				item.Click += new EventHandler(_targetItem_Click);
				_btnTarget.Items.Add(item);
			}
		}

		//------------------------------------------------------------------------
		//
		private void _targetItem_Click(object sender, EventArgs e)
		{
			ActiveTarget = (D2HTarget)((RibbonItem)sender).Tag;
		}

		//------------------------------------------------------------------------
		//
		private void _target_Click(object sender, EventArgs e)
		{
			string id = ((RibbonItem)sender).ID;
			if (id == "ViewBuildLog")
			{
				_mainForm.ShowOutputPage();
				return;
			}
			if (!HasProject)
				return;
			switch (id)
			{
				case "Build":			_mainForm.BuildActiveTarget(false); break;
				case "Rebuild":			_mainForm.BuildActiveTarget(true); break;
				case "ShowTarget":		_mainForm.ViewActiveTarget(false); break;
				case "ViewPDFTarget":	_mainForm.ViewActiveTarget(true); break;
				case "CancelBuild":		_mainForm.CancelBuild(); break;
			}
		}

		//------------------------------------------------------------------------
		// The theme dialog of the active target: its theme is the one chosen there.
		private void _theme_Click(object sender, EventArgs e)
		{
			D2HTarget target = HasProject ? Project.ActiveTarget : null;
			if (target == null || _building)
				return;
			using (D2HThemePreview dlg = new D2HThemePreview(target))
			{
				string id = ((RibbonItem)sender).ID;
				if (sender != _btnTheme && id == "Theme")
					dlg.AddNewTheme();
				else if (id == "EditTheme")
					dlg.EditCurrentTheme();
				if (dlg.ShowDialog(_mainForm) == DialogResult.OK && dlg.Theme != target.Theme.Value)
				{
					target.Theme.Value = dlg.Theme;
					Project.SaveChanges();
					Project.RaiseTargetPropertiesChanged();
				}
			}
		}

		//------------------------------------------------------------------------
		//
		private void _newDoc_Click(object sender, EventArgs e)
		{
			if (!HasProject || _building)
				return;
			DocumentType type;
			switch (((RibbonItem)sender).ID)
			{
				case "NewXHtmlDoc":	type = DocumentType.XHtml; break;
				case "NewHtmlDoc":	type = DocumentType.Html; break;
				default:			type = DocumentType.Doc; break;
			}
			_mainForm.ProjectPanel.AddNewDocument(type);
		}

		//------------------------------------------------------------------------
		//
		private void _addExistingDoc_Click(object sender, EventArgs e)
		{
			if (HasProject && !_building)
				_mainForm.ProjectPanel.AddExistingDocuments(false);
		}

		//------------------------------------------------------------------------
		//
		private void _documentProperties_Click(object sender, EventArgs e)
		{
			if (HasProject && !_building)
				_mainForm.ProjectPanel.ShowProperties();
		}

		//------------------------------------------------------------------------
		//
		private void _removeDoc_Click(object sender, EventArgs e)
		{
			if (HasProject && !_building)
				_mainForm.ProjectPanel.RemoveSelectedDocument();
		}

		//------------------------------------------------------------------------
		//
		private void _cssOrTemplate_DropDown(object sender, EventArgs e)
		{
			UpdateStyleSheets();
		}

		//------------------------------------------------------------------------
		// Add chooses a file for the target (or the project's source documents), Edit opens the
		// file in use, Remove stops using it.
		private void _cssOrTemplate_Click(object sender, EventArgs e)
		{
			if (!HasProject || _building)
				return;
			RibbonItem item = (RibbonItem)sender;
			RibbonMenu menu = (RibbonMenu)item.Parent;
			bool css = menu == _menuTargetCSS || menu == _menuSourceCSS;
			bool source = menu == _menuSourceTemplate || menu == _menuSourceCSS;
			D2HTarget target = Project.ActiveTarget;
			if (!source && target == null)
				return;
			D2HDocument current = source ? (css ? Project.Properties.DefaultStyleSheet : Project.Properties.DefaultTemplate)
				: (css ? target.StyleSheet : target.Template);

			if (item.ID == "EditCSSorTemplate")
			{
				if ((DataRowWrapper)current == null)
					return;
				if (css)
					_mainForm.OpenCSSFile(current.FileName);
				else
					_mainForm.OpenAuxiliaryFile(current.FileName);
				return;
			}

			D2HDocument doc = null;
			if (item.ID != "RemoveCSSorTemplate")
			{
				using (D2HDocumentComboBox chooser = new D2HDocumentComboBox())
				{
					chooser.IsSource = source;
					chooser.ShowStyleSheets = css;
					chooser.Project = Project;
					doc = chooser.AddDocument();
				}
				if ((DataRowWrapper)doc == null)
					return;
			}
			else if (MessageBox.Show(css ? (source ? Resources.sRemoveSourceCSS : Resources.sRemoveTargetCSS) : (source ? Resources.sRemoveSourceTemplates : Resources.sRemoveTargetTemplates),
				Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			if (source && css)
				Project.Properties.DefaultStyleSheet = doc;
			else if (source)
				Project.Properties.DefaultTemplate = doc;
			else if (css)
				target.StyleSheet = doc;
			else
				target.Template = doc;
			Project.SaveChanges();
			if (css && source)
				Project.RaiseDefaultCSSChanged(doc);
			else
				Project.RaiseTargetPropertiesChanged();
			UpdateStyleSheets();
		}

		//------------------------------------------------------------------------
		// The condition combos edit the condition of the document selected in the project panel.
		private void _condition_ValueChanged(object sender, EventArgs e)
		{
			D2HDocument doc = _mainForm.ProjectPanel.SelectedDocument;
			if ((DataRowWrapper)doc == null)
				return;
			if (!doc.IsAuthorItem)
			{
				MessageBox.Show(Resources.sEditSharedTopicProps, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				_condition.Value = doc.Condition;
				return;
			}
			doc.Condition = _condition.Value;
			Project.SaveChanges();
		}

		#endregion

		#region Project Event Handlers

		private void Project_Changed(object sender, EventArgs e)
		{
			_building = false;
			_condition.Project = HasProject ? Project : null;
			UpdateState();
		}

		private void Project_TargetsChanged(object sender, EventArgs e)
		{
			_condition.UpdateTargetList();
			UpdateState();
		}

		private void Project_AttributesChanged(object sender, EventArgs e)
		{
			_condition.UpdateAttribiteList();
		}

		private void Project_TargetBuild(object sender, TargetEventArgs e)
		{
			_building = true;
			UpdateState();
		}

		private void ProjectPanel_AfterDocumentSelect(object sender, TreeViewEventArgs e)
		{
			UpdateState();
		}

		#endregion

		#region Private Members

		//------------------------------------------------------------------------
		// Enables the groups for a loaded project and shows the active target and the selected
		// document's condition.
		private void UpdateState()
		{
			bool loaded = HasProject;
			D2HTarget target = loaded ? Project.ActiveTarget : null;
			_btnTarget.Text = target != null ? target.Name : Resources.sNone;
			foreach (RibbonItem item in _groupTargets.Items)
				item.Enabled = loaded;
			_groupTargets.Items["CancelBuild"].Enabled = loaded && _building;
			_groupTargets.Items["ViewBuildLog"].Enabled = true;
			_groupTargets.Items["ViewPDFTarget"].Enabled = loaded && target != null && target.Type == TargetType.Manual;
			_groupTargetDesign.Enabled = loaded && !_building;

			D2HDocument doc = loaded ? _mainForm.ProjectPanel.SelectedDocument : null;
			_groupDocuments.Enabled = loaded && !_building;
			foreach (string id in new string[] { "RemoveDoc", "DocumentPlatforms", "DocumentTargets", "DocumentAttributes" })
				_groupDocuments.Items[id].Enabled = (DataRowWrapper)doc != null;
			_condition.Value = (DataRowWrapper)doc != null ? doc.Condition : string.Empty;
			UpdateStyleSheets();
		}

		private static void UpdateMenu(RibbonMenu menu, bool enabled, bool inUse)
		{
			menu.Enabled = enabled;
			foreach (RibbonItem item in menu.Items)
				item.Enabled = enabled && (item.ID != "EditCSSorTemplate" && item.ID != "RemoveCSSorTemplate" || inUse);
		}

		private D2HProject Project
		{
			get { return _mainForm.Project; }
		}

		private bool HasProject
		{
			get { return Project != null && Project.IsLoaded; }
		}

		#endregion
	}
}
