using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Editor;
using C1.Win.C1Editor.Internal;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// Base of the XHTML editor's item dialogs (link, bookmark, image, movie, table, row, column,
	/// cell). The editor shows one modally for the item at its selection: the dialog reads the item's
	/// attributes into its fields, and OK writes them back, or inserts a new item, in one undoable
	/// transaction. An empty field removes its attribute.
	/// </summary>
	public class XHTMLItemEditorForm : Form
	{
		private readonly string[] _tagNames;
		private readonly TableLayoutPanel _layout;
		private readonly Dictionary<string, Control> _fields = new Dictionary<string, Control>();
		private readonly Button _btnOK;
		private readonly Button _btnCancel;
		private C1Editor _editor;
		private string _folder;
		private XmlElement _item;

		protected XHTMLItemEditorForm(string caption, params string[] tagNames)
		{
			_tagNames = tagNames;
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Padding = new Padding(8);
			_layout = new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Dock = DockStyle.Fill };
			_layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220));
			_layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
			_btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			_btnOK.Click += OnOKClick;
			FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
			buttons.Controls.Add(_btnCancel);
			buttons.Controls.Add(_btnOK);
			Controls.Add(_layout);
			Controls.Add(buttons);
			AcceptButton = _btnOK;
			CancelButton = _btnCancel;
		}

		/// <summary>The editor whose item is edited: the main window's active editor, else one in the owner.</summary>
		protected C1Editor Editor
		{
			get { return _editor; }
		}

		/// <summary>The element edited, or null when a new one is to be inserted.</summary>
		protected XmlElement Item
		{
			get { return _item; }
		}

		#region Fields
		protected TextBox AddText(string label, string attribute)
		{
			TextBox box = new TextBox { Dock = DockStyle.Fill };
			AddField(label, attribute, box, null);
			return box;
		}

		/// <summary>A text field with a browse button that picks a file name (its relative path is stored).</summary>
		protected TextBox AddFile(string label, string attribute, string filter)
		{
			TextBox box = new TextBox { Dock = DockStyle.Fill };
			Button browse = new Button { Text = "...", AutoSize = true };
			browse.Click += delegate
			{
				using (OpenFileDialog dlg = new OpenFileDialog { Filter = filter })
					if (dlg.ShowDialog(this) == DialogResult.OK)
						box.Text = RelativePath(dlg.FileName);
			};
			AddField(label, attribute, box, browse);
			return box;
		}

		/// <summary>A list of attribute values shown by texts (the first value is usually the empty one: no attribute).</summary>
		protected ComboBox AddChoice(string label, string attribute, string[] values, string[] texts)
		{
			ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, Tag = values };
			box.Items.AddRange(texts);
			box.SelectedIndex = 0;
			AddField(label, attribute, box, null);
			return box;
		}

		protected ComboBox AddHorizontalAlignment(string attribute)
		{
			return AddChoice("Alignment:", attribute, new string[] { "", "left", "center", "right" },
				new string[] { Resources.sAlignmentDefault, Resources.sAlignmentLeft, Resources.sAlignmentCenter, Resources.sAlignmentRight });
		}

		protected ComboBox AddVerticalAlignment(string attribute)
		{
			return AddChoice("Vertical alignment:", attribute, new string[] { "", "top", "middle", "bottom" },
				new string[] { Resources.sAlignmentDefault, Resources.sAlignmentTop, Resources.sAlignmentMiddle, Resources.sAlignmentBottom });
		}

		private void AddField(string label, string attribute, Control field, Control extra)
		{
			int row = _layout.RowCount++;
			_layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			_layout.Controls.Add(field, 1, row);
			if (extra != null)
				_layout.Controls.Add(extra, 2, row);
			if (attribute != null)
				_fields[attribute] = field;
		}

		protected string GetValue(string attribute)
		{
			Control field = _fields[attribute];
			ComboBox box = field as ComboBox;
			if (box != null && box.Tag is string[])
				return ((string[])box.Tag)[Math.Max(0, box.SelectedIndex)];
			return field.Text.Trim();
		}

		private void SetValue(Control field, string value)
		{
			ComboBox box = field as ComboBox;
			if (box != null && box.Tag is string[])
				box.SelectedIndex = Math.Max(0, Array.IndexOf((string[])box.Tag, value));
			else
				field.Text = value;
		}
		#endregion

		#region Overridables
		/// <summary>The item at the selection: the nearest element of the dialog's tag names.</summary>
		protected virtual XmlElement FindItem(C1Editor editor)
		{
			return XmlNodeHelper.GetParentWithName(editor.Selection.Start.Node, new List<string>(_tagNames)) as XmlElement;
		}

		/// <summary>Reads what the attributes don't hold (the base reads nothing).</summary>
		protected virtual void LoadItem(XmlElement item)
		{
		}

		/// <summary>False keeps the dialog open (the field in error shows why).</summary>
		protected virtual bool ValidateItem()
		{
			return true;
		}

		/// <summary>The element to insert at the selection when there is no item; null inserts nothing.</summary>
		protected virtual XmlElement CreateItem(string selectedText)
		{
			return null;
		}

		/// <summary>The elements the fields are written to: the item itself.</summary>
		protected virtual IEnumerable<XmlElement> GetTargets(XmlElement item)
		{
			return new XmlElement[] { item };
		}

		/// <summary>Writes what the attributes don't hold (the base writes nothing).</summary>
		protected virtual void SaveItem(XmlElement item)
		{
		}

		protected XmlElement NewElement(string name)
		{
			return _editor.Document.CreateElement(name, _editor.Document.DocumentElement.NamespaceURI);
		}
		#endregion

		/// <summary>The dialog is made once and shown again for each item: it reads the item each time it shows.</summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!Visible)
				return;
			_editor = FindEditor();
			_item = _editor != null ? FindItem(_editor) : null;
			foreach (KeyValuePair<string, Control> field in _fields)
				SetValue(field.Value, _item != null ? _item.GetAttribute(field.Key) : string.Empty);
			LoadItem(_item);
		}

		private void OnOKClick(object sender, EventArgs e)
		{
			if (!ValidateItem())
			{
				DialogResult = DialogResult.None;
				return;
			}
			if (_editor == null)
				return;
			_editor.BeginTransaction(Text);
			try
			{
				XmlElement item = _item;
				if (item == null)
				{
					item = CreateItem(_editor.Selection.Text);
					if (item != null)
						_editor.Selection.SetXmlElement(item);
				}
				if (item != null)
				{
					foreach (XmlElement target in GetTargets(item))
						foreach (KeyValuePair<string, Control> field in _fields)
						{
							string value = GetValue(field.Key);
							if (value.Length == 0)
								target.RemoveAttribute(field.Key);
							else
								target.SetAttribute(field.Key, value);
						}
					SaveItem(item);
				}
			}
			finally
			{
				_editor.CommitTransaction();
			}
		}

		/// <summary>A path relative to the edited file's folder when the file lies below it.</summary>
		private string RelativePath(string fileName)
		{
			string folder = _folder;
			if (!string.IsNullOrEmpty(folder) && fileName.StartsWith(folder + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
				return fileName.Substring(folder.Length + 1).Replace('\\', '/');
			return fileName;
		}

		private C1Editor FindEditor()
		{
			D2HMainForm mainForm = D2HMainForm.FindMainForm();
			XHTMLEditor active = mainForm != null ? mainForm.GetActiveEditor() : null;
			if (active != null)
			{
				_folder = string.IsNullOrEmpty(active.DocumentFileName) ? null : System.IO.Path.GetDirectoryName(active.DocumentFileName);
				return active.Editor;
			}
			return Owner != null ? FindEditor(Owner) : null;
		}

		private static C1Editor FindEditor(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				C1Editor editor = c as C1Editor ?? FindEditor(c);
				if (editor != null)
					return editor;
			}
			return null;
		}
	}
}
