extern alias main;

using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using CSSType = main::DocToHelpUI.CSSType;
using D2HProject = main::DocToHelpUI.D2HProject;
using D2HVariableGrid = main::DocToHelpUI.D2HVariableGrid;

namespace D2H.Tests
{
	/// <summary>
	/// The main program's variable grid on a project's variables table: it lists the rows, and an edit made in
	/// a cell goes back to the project and is saved with it (shown in a window under Xvfb).
	/// </summary>
	public class GridTests : IDisposable
	{
		readonly string _dir = Path.Combine(Path.GetTempPath(), "d2h-grid-" + Guid.NewGuid().ToString("N"));
		readonly D2HProject _project = new D2HProject();

		public GridTests()
		{
			Directory.CreateDirectory(_dir);
		}

		public void Dispose()
		{
			_project.Close();
			_project.Dispose();
			Directory.Delete(_dir, true);
		}

		[Fact]
		public void VariableGridShowsTheVariablesAndWritesAnEditBackToTheProject()
		{
			string fileName = Path.Combine(_dir, "Guide.d2h");
			Assert.Equal(1, _project.CreateProjectDatabase(fileName, CSSType.Max));
			_project.Open(fileName);
			_project.Variables.Add("Product", "Widget", "");
			_project.Variables.Add("Company", "Acme", "");
			_project.SaveChanges(false);

			using (Form form = new Form())
			{
				D2HVariableGrid grid = new D2HVariableGrid();
				grid.Dock = DockStyle.Fill;
				form.Controls.Add(grid);
				form.Show();
				grid.Project = _project;

				// one row a variable below the header, sorted by name
				Assert.Equal(3, grid.Rows.Count);
				Assert.Equal("Company", grid[1, "Name"]);
				Assert.Equal("Acme", grid[1, "Text"]);
				Assert.Equal("Product", grid[2, "Name"]);
				Assert.Equal("Widget", grid[2, "Text"]);

				// the Modify command opens the selected cell's editor; the typed text is kept on leaving it
				grid.Variable = "product";
				Assert.Equal("Product", grid.Variable);
				grid.Select(grid.Row, grid.Cols["Text"].Index);
				grid.Modify();
				Assert.NotNull(grid.Editor);
				grid.Editor.Text = "Gadget";
				grid.FinishEditing(false);
				Assert.Equal("Gadget", grid[2, "Text"]);

				// the grid leaves the project before the window closes, as the topics page's grid does when its
				// page leaves the main window
				grid.Project = null;
				Assert.Equal(1, grid.Rows.Count);
			}

			// the grid saved the edit in the project file
			_project.Close();
			_project.Open(fileName);
			Assert.Equal(2, _project.Variables.Count);
			Assert.Equal("Gadget", _project.Variables.Find("Product", "").Text);
			Assert.Equal("Acme", _project.Variables.Find("Company", "").Text);
		}
	}
}
