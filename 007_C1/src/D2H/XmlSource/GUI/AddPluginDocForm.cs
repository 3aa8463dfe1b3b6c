/*
 * Offers a modal picker of plug-in document types. SetPluggableDocuments fills the list box with
 * DocumentType objects, and each one is shown by its Description property. After the dialog closes
 * with OK, the caller reads SelectedType. Double-clicking an item, Enter and the OK button all end
 * the dialog with OK; Escape and Cancel end it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace C1.D2H.XmlSource.GUI
{
	/// <summary>
	/// Lists the loaded plug-in document types by description; SelectedType is the one chosen when
	/// the dialog is closed with OK.
	/// </summary>
	internal class AddPluginDocForm : Form
	{
		private ListBox _types = new ListBox();

		public AddPluginDocForm()
		{
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Dock = DockStyle.Bottom;
			_types.Dock = DockStyle.Fill;
			_types.DisplayMember = "Description";
			// Double-click closes with OK only when an item is selected, so SelectedType is not
			// null on this path.
			_types.DoubleClick += delegate { if (_types.SelectedItem != null) DialogResult = DialogResult.OK; };
			Controls.Add(_types);
			Controls.Add(cancel);
			// OK, added last, docks first and sits at the very bottom with Cancel above it; the
			// list fills the space that is left.
			Controls.Add(ok);
			AcceptButton = ok;
			CancelButton = cancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		public void SetPluggableDocuments(PluggableDocuments pluggableDocuments)
		{
			// Clearing first means a second call replaces the list; a null DocumentTypes leaves it
			// empty and SelectedType null.
			_types.Items.Clear();
			if (pluggableDocuments.DocumentTypes == null)
				return;
			foreach (DocumentType type in pluggableDocuments.DocumentTypes)
				_types.Items.Add(type);
			// The first type is preselected, so pressing OK straight away yields a type.
			if (_types.Items.Count > 0)
				_types.SelectedIndex = 0;
		}

		public DocumentType SelectedType
		{
			// Returns null when nothing is selected.
			get { return _types.SelectedItem as DocumentType; }
		}
	}
}
