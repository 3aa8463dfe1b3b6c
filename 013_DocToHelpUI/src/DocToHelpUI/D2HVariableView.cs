using System.ComponentModel;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The variables page's view: the project's variable documents in a project panel set for
	/// variables (text buttons, no ordering).
	/// </summary>
	[ToolboxItem(false)]
	public class D2HVariableView : UserControl
	{
		private D2HProjectPanel _projectPanel;

		public D2HVariableView(D2HProject project)
		{
			_projectPanel = new D2HProjectPanel();
			_projectPanel.Dock = DockStyle.Fill;
			// set before the project, which hooks the events of the mode it finds
			_projectPanel.ForVariables = true;
			_projectPanel.Project = project;
			Controls.Add(_projectPanel);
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
	}
}
