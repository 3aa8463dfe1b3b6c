using System;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using System.ComponentModel;

namespace DocToHelpUI
{
	internal class BuilLogPageContextMenu : C1ContextMenuStrip
	{
		private D2HBaseGrid _grid;
		private ToolStripMenuItem _copy;

		public BuilLogPageContextMenu(D2HBaseGrid grid)
		{
			this._grid = grid;
			
			_copy = new ToolStripMenuItem(
				Properties.Resources.sCopy,
				Properties.Resources.Copy,
				new EventHandler(this.Copy_ItemClicked));
			
			this.Items.Add(_copy);
			// Select All stays enabled even when nothing is selected; only Copy depends on the
			// selection.
			this.Items.Add(Properties.Resources.sSelectAll, null, new EventHandler(this.SelectAll_ItemClicked));
		}

		protected override void OnOpening(CancelEventArgs e)
		{
			// Copy is enabled only while at least one row is selected, rechecked each time the
			// menu opens.
			_copy.Enabled = this._grid.Rows.Selected.Count > 0;
			base.OnOpening(e);
		}

		private void Copy_ItemClicked(object sender, EventArgs e)
		{
			string temp = string.Empty;

			// Copies only the first column of each selected row, one per line, each ending in
			// CRLF.
			foreach (Row row in this._grid.Rows.Selected)
			{
				temp += row[0].ToString() + "\r\n";
			}
			try
			{
				// Clipboard errors are swallowed, so a failed copy leaves no trace.
				Clipboard.SetText(temp);
			}
			catch { }
		}

		private void SelectAll_ItemClicked(object sender, EventArgs e)
		{
			// ListBox mode is set first so that several rows can hold the selection at once.
			this._grid.SelectionMode = SelectionModeEnum.ListBox;

			// Starts after the fixed rows so header rows are never selected.
			for (int i = this._grid.Rows.Fixed; i < this._grid.Rows.Count; i++)
			{
				this._grid.Rows[i].Selected = true;
			}
		}
	}
}
