/*
 * Lists a picture's area hotspots and lets the user edit one at a time with the link dialog.
 * _areas holds the areas in the same order as the list rows, so a row index is also an area index.
 * _changed records each edited index once, and OK turns those indexes into the result in Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The area hotspots of a picture (GetImageHotSpots): lists the areas (link, style,
	/// properties) and edits the link of the one selected with the link dialog. OK leaves in Tag
	/// the areas changed, each as { area number (from 1), style, properties }.
	/// </summary>
	public class D2HmlHotPictureDialog : Form
	{
		private ListView _lvAreas;
		private Button _btnEdit;
		private Button _btnOK;
		private Button _btnCancel;
		private EditorType _sourceEditor;
		private string _document;
		private List<HotArea> _areas = new List<HotArea>();
		private List<int> _changed = new List<int>();

		public D2HmlHotPictureDialog(EditorType sourceEditor, string document, HotAreas areas)
		{
			_sourceEditor = sourceEditor;
			_document = document;
			InitializeComponent();
			foreach (HotArea area in areas.Items)
			{
				_areas.Add(area);
				_lvAreas.Items.Add(new ListViewItem(new string[] { area.Href, area.ClassName, area.Properties }));
			}
			if (_lvAreas.Items.Count > 0)
				_lvAreas.Items[0].Selected = true;
			UpdateButtons();
		}

		private void UpdateButtons()
		{
			_btnEdit.Enabled = _lvAreas.SelectedIndices.Count == 1;
		}

		private void _btnEdit_Click(object sender, EventArgs e)
		{
			// Indexing [0] relies on the button being enabled only when exactly one row is
			// selected.
			int index = _lvAreas.SelectedIndices[0];
			HotArea area = _areas[index];
			using (D2HmlLinkForm dlg = new D2HmlLinkForm())
			{
				dlg.SourceEditor = _sourceEditor;
				dlg.Document = _document;
				// The link dialog gets the link and its properties as one string, plus the class
				// as its style. Cancelling returns before the area or the row is touched.
				dlg.HotspotText = area.Href + (area.Properties ?? string.Empty);
				dlg.Style = area.ClassName;
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				area.ClassName = dlg.Style;
				area.Properties = dlg.HotspotProperties;
			}
			ListViewItem item = _lvAreas.Items[index];
			item.SubItems[1].Text = area.ClassName;
			item.SubItems[2].Text = area.Properties;
			if (!_changed.Contains(index))
				_changed.Add(index);
		}

		private void _btnOK_Click(object sender, EventArgs e)
		{
			object[] result = new object[_changed.Count];
			for (int i = 0; i < _changed.Count; i++)
			{
				HotArea area = _areas[_changed[i]];
				// Area numbers are one-based, so the third row (index 2) is reported as 3.
				result[i] = new object[] { _changed[i] + 1, area.ClassName, area.Properties };
			}
			Tag = result;
		}

		private void InitializeComponent()
		{
			this._lvAreas = new ListView();
			this._btnEdit = new Button();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this.SuspendLayout();
			// _lvAreas
			this._lvAreas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._lvAreas.Columns.Add("Hyperlink", 140);
			this._lvAreas.Columns.Add("Link Type", 100);
			this._lvAreas.Columns.Add("Link To", 160);
			this._lvAreas.FullRowSelect = true;
			this._lvAreas.HideSelection = false;
			this._lvAreas.Location = new Point(12, 12);
			this._lvAreas.MultiSelect = false;
			this._lvAreas.Name = "_lvAreas";
			this._lvAreas.Size = new Size(420, 200);
			this._lvAreas.View = View.Details;
			this._lvAreas.SelectedIndexChanged += delegate { UpdateButtons(); };
			// _btnEdit
			this._btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this._btnEdit.Location = new Point(12, 222);
			this._btnEdit.Name = "_btnEdit";
			this._btnEdit.Size = new Size(100, 23);
			this._btnEdit.Text = "&Define Link...";
			this._btnEdit.Click += new EventHandler(this._btnEdit_Click);
			// _btnOK
			this._btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(276, 222);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.Text = "OK";
			this._btnOK.Click += new EventHandler(this._btnOK_Click);
			// _btnCancel
			this._btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(357, 222);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.Text = "Cancel";
			// D2HmlHotPictureDialog
			this.AcceptButton = this._btnOK;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(444, 257);
			this.Controls.Add(this._lvAreas);
			this.Controls.Add(this._btnEdit);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.MinimizeBox = false;
			this.Name = "D2HmlHotPictureDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Properties.Resources.sDefineAreaHotspots;
			this.ResumeLayout(false);
		}
	}
}
