// Stand-in for the system's text editor (notepad.exe), which the main program (013 D2HMainForm.OpenDocument) starts on
// an HTML document when no HTML editor is chosen: "notepad.exe file". A plain text window showing the file's text;
// File > Save (Ctrl+S) writes it back in the encoding it was read in, and closing with unsaved changes asks first.
// A file that doesn't exist opens empty and is created by Save.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

// the name the main program lists it by among the HTML editors (its file description)
[assembly: System.Reflection.AssemblyTitle("Notepad")]

public class Notepad : Form
{
	private readonly string _file;
	private readonly TextBox _text = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, AcceptsTab = true };
	private Encoding _encoding = new UTF8Encoding(false);
	private bool _changed;

	[STAThread]
	public static void Main(string[] args)
	{
		Application.EnableVisualStyles();
		Application.Run(new Notepad(args.Length > 0 ? string.Join(" ", args).Trim('"').Replace('\\', '/') : null));
	}

	public Notepad(string file)
	{
		_file = file;
		Text = (file == null ? "Untitled" : Path.GetFileName(file)) + " - Notepad";
		Size = new System.Drawing.Size(700, 500);
		_text.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10);
		if (file != null && File.Exists(file))
			using (StreamReader reader = new StreamReader(file, _encoding, true))
			{
				_text.Text = reader.ReadToEnd();
				_encoding = reader.CurrentEncoding;
			}
		_text.TextChanged += delegate { _changed = true; };
		MenuStrip menu = new MenuStrip();
		ToolStripMenuItem fileMenu = new ToolStripMenuItem("&File");
		fileMenu.DropDownItems.Add(new ToolStripMenuItem("&Save", null, delegate { Save(); }, Keys.Control | Keys.S) { Enabled = file != null });
		fileMenu.DropDownItems.Add(new ToolStripMenuItem("E&xit", null, delegate { Close(); }));
		menu.Items.Add(fileMenu);
		Controls.Add(_text);
		Controls.Add(menu);
		MainMenuStrip = menu;
	}

	private bool Save()
	{
		try
		{
			File.WriteAllText(_file, _text.Text, _encoding);
			_changed = false;
			return true;
		}
		catch (Exception e)
		{
			MessageBox.Show(this, e.Message, "Notepad", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}
	}

	protected override void OnFormClosing(FormClosingEventArgs e)
	{
		if (_changed && _file != null)
		{
			DialogResult answer = MessageBox.Show(this, "Do you want to save changes to " + _file + "?", "Notepad", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			e.Cancel = answer == DialogResult.Cancel || (answer == DialogResult.Yes && !Save());
		}
		base.OnFormClosing(e);
	}
}
