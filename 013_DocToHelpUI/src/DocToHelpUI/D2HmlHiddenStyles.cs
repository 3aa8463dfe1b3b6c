/*
 * Shows which kinds of hidden hotspot are visible as a checked list. LoadItems parses the incoming
 * pairs, and OK rebuilds the string in list order with the template flag appended. Only pairs that
 * parse and name a kind from 1 to 8 are listed.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Which kinds of hidden hotspot the editor shows (GetItemsVisibility). The items come and go
	/// as "kind:visible;..." followed by "~" and whether the document's template is updated too,
	/// e.g. "1:0;5:1;~1": invisible keywords hidden, topic properties shown, template updated. OK
	/// leaves that string in Tag.
	/// </summary>
	public class D2HmlHiddenStyles : Form
	{
		// the kinds by their numbers (1 = invisible keyword ... 8 = popup text)
		private static readonly string[] Kinds = { "Invisible keywords", "Invisible groups", "Invisible link tags",
			"Context IDs", "Topic properties", "Expand text", "Drop-down text", "Popup text" };

		private CheckedListBox _lstItems;
		private CheckBox _chkTemplate;
		private Button _btnOK;
		private Button _btnCancel;
		private EditorType _sourceEditor;

		public D2HmlHiddenStyles(EditorType sourceEditor, object[] input)
		{
			_sourceEditor = sourceEditor;
			InitializeComponent();
			// input must hold the style string first and the template flag as a bool second; the
			// casts throw otherwise.
			LoadItems((string)input[0], (bool)input[1]);
		}

		private void LoadItems(string styles, bool isAutoUpdated)
		{
			// Only the part before '~' is read here, because the template flag comes from the
			// second input instead. For "1:0;5:1;~1" the pairs read are "1:0" and "5:1".
			foreach (string pair in (styles ?? string.Empty).Split('~')[0].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = pair.Split(':');
				int kind, visible;
				// Malformed or out-of-range pairs such as "x:1" or "9:1" are skipped without
				// notice, and any non-zero visibility counts as checked.
				if (parts.Length == 2 && int.TryParse(parts[0], out kind) && int.TryParse(parts[1], out visible) && kind >= 1 && kind <= Kinds.Length)
					_lstItems.Items.Add(new KindItem(kind), visible != 0);
			}
			_chkTemplate.Checked = isAutoUpdated;
		}

		private void _btnOK_Click(object sender, EventArgs e)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < _lstItems.Items.Count; i++)
				result.AppendFormat("{0}:{1};", ((KindItem)_lstItems.Items[i]).Kind, _lstItems.GetItemChecked(i) ? 1 : 0);
			result.AppendFormat("~{0}", _chkTemplate.Checked ? 1 : 0);
			Tag = result.ToString();
		}

		private class KindItem
		{
			public readonly int Kind;

			public KindItem(int kind)
			{
				Kind = kind;
			}

			public override string ToString()
			{
				return Kinds[Kind - 1];
			}
		}

		private void InitializeComponent()
		{
			this._lstItems = new CheckedListBox();
			this._chkTemplate = new CheckBox();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this.SuspendLayout();
			// _lstItems
			this._lstItems.CheckOnClick = true;
			this._lstItems.Location = new Point(12, 12);
			this._lstItems.Name = "_lstItems";
			this._lstItems.Size = new Size(260, 130);
			// _chkTemplate
			this._chkTemplate.AutoSize = true;
			this._chkTemplate.Location = new Point(12, 150);
			this._chkTemplate.Name = "_chkTemplate";
			this._chkTemplate.Text = "Apply to &template";
			// _btnOK
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(116, 178);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.Text = "OK";
			this._btnOK.Click += new EventHandler(this._btnOK_Click);
			// _btnCancel
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(197, 178);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.Text = "Cancel";
			// D2HmlHiddenStyles
			this.AcceptButton = this._btnOK;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(284, 213);
			this.Controls.Add(this._lstItems);
			this.Controls.Add(this._chkTemplate);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "D2HmlHiddenStyles";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Hidden Hotspots";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
