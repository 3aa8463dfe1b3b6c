/*
 * Edits an ExternalComponentsConfig with one check box for Enabled and two multi-line text boxes
 * for the code block and post-transform configuration XML, stacked in a one-column table. The
 * ComponentsConfig getter builds a new value from the controls each time, and the setter copies a
 * value into them. XmlDocumentsFolder is only stored here.
 */
using System;
using System.Windows.Forms;
using C1.D2H.Sandcastle.Generation;

namespace C1.D2H.Sandcastle.GUI.Controls.Dialogs
{
	/// <summary>
	/// The Components page of the output settings: whether the code block and post-transform
	/// components run, and their configuration XML.
	/// </summary>
	public class ExternalComponentsBox : UserControl
	{
		private CheckBox _enabled = new CheckBox();
		private TextBox _codeBlock = new TextBox();
		private TextBox _postTransform = new TextBox();
		private string _xmlDocumentsFolder;

		public ExternalComponentsBox()
		{
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 1;
			_enabled.Text = "Use the code block and post-transform components";
			_enabled.AutoSize = true;
			table.Controls.Add(_enabled);
			AddConfig(table, "Code block component configuration:", _codeBlock);
			AddConfig(table, "Post-transform component configuration:", _postTransform);
			Controls.Add(table);
		}

		private static void AddConfig(TableLayoutPanel table, string caption, TextBox textBox)
		{
			Label label = new Label();
			label.Text = caption;
			label.AutoSize = true;
			// Each configuration box scrolls both ways without wrapping, so long XML lines stay on
			// one line.
			textBox.Multiline = true;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.WordWrap = false;
			textBox.Dock = DockStyle.Fill;
			textBox.Height = 100;
			table.Controls.Add(label);
			table.Controls.Add(textBox);
		}

		/// <summary>
		/// The folder of the plug-in document, where relative paths in the configurations start.
		/// </summary>
		public string XmlDocumentsFolder
		{
			get { return _xmlDocumentsFolder; }
			set { _xmlDocumentsFolder = value; }
		}

		public ExternalComponentsConfig ComponentsConfig
		{
			get
			{
				// Declared without new; C# accepts returning it only because the three assignments
				// below cover every field of the struct.
				ExternalComponentsConfig config;
				config.Enabled = _enabled.Checked;
				config.CodeBlockConfiguration = _codeBlock.Text;
				config.PostTransformConfiguration = _postTransform.Text;
				return config;
			}
			set
			{
				_enabled.Checked = value.Enabled;
				// Null configuration strings become empty text.
				_codeBlock.Text = value.CodeBlockConfiguration ?? string.Empty;
				_postTransform.Text = value.PostTransformConfiguration ?? string.Empty;
			}
		}
	}
}
