using System.ComponentModel;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The variables page's view: the project's text variables in a grid with its commands above,
	/// and the variable documents (rich content variables) in a project panel set for variables
	/// (text buttons, no ordering) below.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HVariableView : UserControl
	{
		private D2HProjectPanel _projectPanel;
		private D2HVariableGrid _grid;

		public D2HVariableView(D2HProject project)
		{
			_projectPanel = new D2HProjectPanel();
			_projectPanel.Dock = DockStyle.Fill;
			// set before the project, which hooks the events of the mode it finds
			_projectPanel.ForVariables = true;
			_projectPanel.Project = project;

			_grid = new D2HVariableGrid();
			_grid.Dock = DockStyle.Fill;
			_grid.Project = project;
			ToolStrip tools = new ToolStrip();
			tools.GripStyle = ToolStripGripStyle.Hidden;
			tools.Items.Add("Add Variable", null, delegate { _grid.Add(); });
			tools.Items.Add("Add Text with Condition", null, delegate { _grid.AddCondition(); });
			tools.Items.Add(Properties.Resources.sModify, null, delegate { _grid.Modify(); });
			tools.Items.Add(Properties.Resources.sDelete, null, delegate { _grid.Delete(); });

			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			split.Orientation = Orientation.Horizontal;
			split.Panel1.Controls.Add(_grid);
			split.Panel1.Controls.Add(tools);
			split.Panel2.Controls.Add(_projectPanel);
			Controls.Add(split);
		}

		public D2HVariableGrid Grid
		{
			get { return _grid; }
		}

		public D2HProjectPanel ProjectPanel
		{
			get { return _projectPanel; }
		}

		public void UpdateXHTMLSupport()
		{
			_projectPanel.UpdateXHTMLSupport();
		}

		public void UpdateToolbarState()
		{
			_projectPanel.UpdateToolbarState();
		}

		// The page is closed with its project: the panel and the grid let go of the project's events, or the next
		// project loaded would fill them after they are disposed.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_projectPanel.Project = null;
				_grid.Project = null;
			}
			base.Dispose(disposing);
		}
	}
}
