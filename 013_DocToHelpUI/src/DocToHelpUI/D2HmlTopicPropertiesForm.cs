/*
 * Shows one grid row per name in Names, in fixed order, holding the stored value unescaped. Rows
 * cannot be added or deleted, and the name column is read-only. SaveData ends any open edit first
 * so a cell still being typed counts, keeps only rows whose trimmed value is non-empty, and
 * refuses to save when none is filled. The new set replaces the old one, so clearing a row removes
 * that property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
	/// <summary>
	/// The topic properties hotspot dialog: the properties the hotspot sets on the topic it is in
	/// (URL, ASCII name, titles, button label, comments, condition, context IDs...), one row each;
	/// OK gives the style C1HTopicProperties and "|name=value;..." for the filled rows.
	/// </summary>
	public class D2HmlTopicPropertiesForm : D2HmlBaseForm
	{
		private static readonly string[] Names = { "url", "default", "comments", "asciiname", "buttonlabel", "displaytitle",
			"contentstitle", "searchenabled", "platform", "target", "attribute", "winhelpmacro", "contextid" };

		private DataGridView _grid;

		public D2HmlTopicPropertiesForm()
		{
			_dialogType = D2HMLDialogType.TopicProperties;
			InitializeComponent();
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			_grid.Rows.Clear();
			foreach (string name in Names)
				_grid.Rows.Add(name, _attributes.Contains(name) ? _attributes.Unescaped(name) : string.Empty);
		}

		protected override bool SaveData()
		{
			_grid.EndEdit();
			C1.Util.Properties attributes = new C1.Util.Properties();
			foreach (DataGridViewRow row in _grid.Rows)
			{
				// Convert.ToString turns a never-edited null cell into an empty string, so such
				// rows are skipped instead of throwing.
				string value = Convert.ToString(row.Cells[1].Value).Trim();
				if (value.Length > 0)
					attributes[(string)row.Cells[0].Value] = Decoder.SetEscape(value);
			}
			if (attributes.Count == 0)
			{
				MessageBox.Show(this, Properties.Resources.sD2HmlEmptyTopicPtoperties, Properties.Resources.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			_style = D2HMLStylesHTML.C1HTopicProperties;
			_attributes = attributes;
			return base.SaveData();
		}

		private void InitializeComponent()
		{
			this._grid = new DataGridView();
			((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			// _grid
			this._grid.AllowUserToAddRows = false;
			this._grid.AllowUserToDeleteRows = false;
			this._grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this._grid.Columns.Add("_colProperty", "Property");
			this._grid.Columns.Add("_colValue", "Value");
			this._grid.Columns[0].ReadOnly = true;
			this._grid.Location = new Point(0, 30);
			this._grid.Name = "_grid";
			this._grid.RowHeadersVisible = false;
			this._grid.Size = new Size(300, 260);
			this._gbOptions.Visible = false;
			this._splitContainerMain.Panel1.Controls.Add(this._grid);
			// D2HmlTopicPropertiesForm
			this.ClientSize = new Size(600, 340);
			this.Name = "D2HmlTopicPropertiesForm";
			this.Text = "Topic Properties";
			((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
