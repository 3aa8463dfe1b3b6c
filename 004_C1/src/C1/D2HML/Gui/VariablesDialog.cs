/*
 * Shows the project's variables in three columns and returns the name of the one picked. Each
 * entry fills one row: its first string is the row text and the rest are subitems. An entry whose
 * name matches the current variable, ignoring case, starts out selected.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using C1.Util.Localization;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// Picks one of the project's variables. Each entry is a string[3]: name, text and condition.
	/// </summary>
	internal class VariablesDialog : Form
	{
		private Label labelVariables;
		private ListView listVariables;
		private Button buttonOK;
		private Button buttonCancel;

		public VariablesDialog(ArrayList variables, string variable)
		{
			InitializeComponent();
			C1Localizer.LocalizeInheritedForm(this, null);
			foreach (string[] entry in variables)
			{
				ListViewItem item = listVariables.Items.Add(new ListViewItem(entry));
				if (string.Compare(entry[0], variable, true) == 0)
				{
					item.Selected = true;
					item.EnsureVisible();
				}
			}
			buttonOK.Enabled = listVariables.SelectedItems.Count > 0;
		}

		/// <summary>The name of the selected variable, or an empty string.</summary>
		public string Variable
		{
			// The row text is the entry's first string, so this returns the variable's name.
			get { return listVariables.SelectedItems.Count == 0 ? string.Empty : listVariables.SelectedItems[0].Text; }
		}

		private void InitializeComponent()
		{
			labelVariables = new Label();
			listVariables = new ListView();
			buttonOK = new Button();
			buttonCancel = new Button();
			labelVariables.Text = "&Variables:";
			labelVariables.SetBounds(8, 8, 380, 16);
			listVariables.SetBounds(8, 26, 380, 200);
			listVariables.View = View.Details;
			listVariables.FullRowSelect = true;
			listVariables.HideSelection = false;
			listVariables.MultiSelect = false;
			listVariables.Columns.Add("Name", 120);
			listVariables.Columns.Add("Text", 150);
			listVariables.Columns.Add("Condition", 106);
			listVariables.SelectedIndexChanged += delegate { buttonOK.Enabled = listVariables.SelectedItems.Count > 0; };
			listVariables.DoubleClick += delegate { if (listVariables.SelectedItems.Count > 0) DialogResult = DialogResult.OK; };
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(212, 234, 84, 24);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(304, 234, 84, 24);
			Controls.AddRange(new Control[] { labelVariables, listVariables, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new Size(396, 266);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "VariablesDialog";
			Text = "Select Variable";
		}
	}
}
