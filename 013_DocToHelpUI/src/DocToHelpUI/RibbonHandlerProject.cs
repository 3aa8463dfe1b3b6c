using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using DocToHelp;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	//==============================================================================
	// Handles the Project tab of the ribbon: the project settings, attributes, windows, styles,
	// topic types and variables of the project, and its plugin documents.
	public class RibbonHandlerProject
	{
		private D2HMainForm		_mainForm;
		private C1Ribbon		_ribbon;
		private RibbonTab		_tab;
		private RibbonGroup		_groupProject;
		private RibbonGroup		_groupPlugins;

		//------------------------------------------------------------------------
		//
		public RibbonHandlerProject(D2HMainForm mainForm, C1Ribbon ribbon)
		{
			_mainForm = mainForm;
			_ribbon = ribbon;

			ConnectEventHandlers();
		}

		//------------------------------------------------------------------------
		//
		private void ConnectEventHandlers()
		{
			_tab = _ribbon.Tabs["Project"];

			_groupProject = _tab.Groups["Project"];
			_groupProject.DialogLauncherClick += new EventHandler(_project_Click);
			_groupProject.Items["Attributes"].Click += new EventHandler(_attributes_Click);
			_groupProject.Items["Windows"].Click += new EventHandler(_windows_Click);
			_groupProject.Items["Styles"].Click += new EventHandler(_styles_Click);
			_groupProject.Items["TopicTypes"].Click += new EventHandler(_styles_Click);
			_groupProject.Items["Variables"].Click += new EventHandler(_variables_Click);

			_groupPlugins = _tab.Groups["Plugins"];
			RibbonMenu plugins = (RibbonMenu)_groupPlugins.Items["Plugins"];
			plugins.Items["NewPluginDoc"].Click += new EventHandler(_plugin_Click);
			plugins.Items["AddExistingPluginDoc"].Click += new EventHandler(_plugin_Click);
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

		//--------------------------------------------------------------------
		// Closes the variables page of the project being closed.
		public void CloseVariables()
		{
			D2HVariablePage page = _mainForm.VariablesPage;
			if (page == null)
				return;
			_mainForm.TabControl.TabPages.Remove(page);
			page.Dispose();
		}

		#endregion

		#region Ribbon Event Handlers

		//------------------------------------------------------------------------
		//
		private void _project_Click(object sender, EventArgs e)
		{
			if (!HasProject)
				return;
			using (D2HProjectForm dlg = new D2HProjectForm())
				dlg.ShowDialog(_mainForm);
		}

		//------------------------------------------------------------------------
		//
		private void _windows_Click(object sender, EventArgs e)
		{
			if (!HasProject)
				return;
			using (D2HWindowsForm dlg = new D2HWindowsForm())
			{
				dlg.SelectedTarget = Project.ActiveTarget;
				dlg.ShowDialog(_mainForm);
			}
		}

		//------------------------------------------------------------------------
		// Project Styles opens the styles dialog on paragraph styles, Topic Types on topic types.
		private void _styles_Click(object sender, EventArgs e)
		{
			if (!HasProject)
				return;
			using (D2HStylesForm dlg = new D2HStylesForm())
			{
				dlg.InitialType = ((RibbonItem)sender).ID == "TopicTypes" ? StyleType.TopicType : StyleType.Paragraph;
				dlg.ShowDialog(_mainForm);
			}
		}

		//------------------------------------------------------------------------
		// The variables page is opened once and selected.
		private void _variables_Click(object sender, EventArgs e)
		{
			if (!HasProject)
				return;
			D2HVariablePage page = _mainForm.VariablesPage;
			if (page == null)
			{
				page = new D2HVariablePage(Project);
				_mainForm.TabControl.TabPages.Add(page);
			}
			_mainForm.SelectedPage = page;
		}

		//------------------------------------------------------------------------
		//
		private void _plugin_Click(object sender, EventArgs e)
		{
			if (!HasProject)
				return;
			bool existing = ((RibbonItem)sender).ID == "AddExistingPluginDoc";
			D2HDocument[] docs = Project.Plugins.AddDocuments(existing);
			if (docs != null && docs.Length > 0)
			{
				Project.SaveChanges();
				Project.RaiseDocumentsChanged();
			}
		}

		//------------------------------------------------------------------------
		// The project's attributes in a tree: names with their values under them.
		private void _attributes_Click(object sender, EventArgs e)
		{
			if (!HasProject)
				return;
			using (Form dlg = new Form())
			{
				D2HAttributeView view = new D2HAttributeView();
				ToolStrip tools = new ToolStrip();
				dlg.Text = ((RibbonItem)sender).Text;
				dlg.Font = _mainForm.Font;
				dlg.ShowInTaskbar = false;
				dlg.MinimizeBox = dlg.MaximizeBox = false;
				dlg.StartPosition = FormStartPosition.CenterParent;
				dlg.Size = new Size(320, 400);
				view.Dock = DockStyle.Fill;
				view.BorderStyle = BorderStyle.FixedSingle;
				tools.GripStyle = ToolStripGripStyle.Hidden;
				tools.Items.Add(Resources.sNewAttributeName, null, delegate { view.CreateAttribute(); Project.SaveChanges(); });
				tools.Items.Add(Resources.sNewAttributeValue, null, delegate
				{
					if (!string.IsNullOrEmpty(view.SelectedAttributeName))
					{
						view.CreateAttribute(view.SelectedAttributeName);
						Project.SaveChanges();
					}
				});
				tools.Items.Add(Resources.sDelete, null, delegate
				{
					D2HAttribute attribute = view.SelectedAttribute;
					bool removed = attribute != null ? view.RemoveAttribute(attribute)
						: !string.IsNullOrEmpty(view.SelectedAttributeName) && view.RemoveAttributes(view.SelectedAttributeName);
					if (removed)
						Project.SaveChanges();
				});
				dlg.Controls.Add(view);
				dlg.Controls.Add(tools);
				view.Project = Project;
				dlg.ShowDialog(_mainForm);
				Project.SaveChanges();
			}
		}

		#endregion

		#region Private Properties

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
