using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
	/// <summary>
	/// The variable hotspot dialog: the variable whose text (a project variable's) or content (a
	/// variable document's) the hotspot shows when built, chosen in the grid of both (the hotspot's
	/// text names it unless it names one of its own). OK gives the style C1HVariable and
	/// "|variable=name".
	/// </summary>
	public class D2HmlVariableForm : D2HmlBaseForm
	{
		private Label _lblVariable;
		private D2HVariableGrid _grid;

		public D2HmlVariableForm()
		{
			_dialogType = D2HMLDialogType.Variable;
			InitializeComponent();
		}

		protected override void InitializeForm()
		{
			base.InitializeForm();
			// the grid reads Word variable documents through the main window's word processor
			_grid.MainForm = MainForm;
			_grid.Project = Project;
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			_grid.Variable = _attributes.Contains("variable") ? _attributes.Unescaped("variable") : _text.Trim();
		}

		protected override bool SaveData()
		{
			string name = _grid.Variable ?? string.Empty;
			if (name.Length == 0)
			{
				MessageBox.Show(this, Properties.Resources.sD2HmlEmptyVariable, Properties.Resources.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			_style = D2HMLStylesHTML.C1HVariable;
			_attributes = new C1.Util.Properties();
			_attributes["variable"] = Decoder.SetEscape(name);
			return base.SaveData();
		}

		// the grid lets go of the project's events with the dialog
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_grid.Project = null;
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._lblVariable = new Label();
			this._grid = new D2HVariableGrid();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			// _lblVariable
			this._lblVariable.AutoSize = true;
			this._lblVariable.Location = new Point(4, 36);
			this._lblVariable.Name = "_lblVariable";
			this._lblVariable.Text = "&Variable:";
			// _grid: read-only, the variable documents' names and the project's variables
			this._grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._grid.ForD2HML = true;
			this._grid.Location = new Point(75, 33);
			this._grid.Name = "_grid";
			this._grid.Size = new Size(225, 117);
			this._gbOptions.Visible = false;
			this._splitContainerMain.Panel1.Controls.Add(this._lblVariable);
			this._splitContainerMain.Panel1.Controls.Add(this._grid);
			// D2HmlVariableForm
			this.ClientSize = new Size(600, 220);
			this.Name = "D2HmlVariableForm";
			this.Text = "Variable";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
