/*
 * Collects a source help project path, a target folder and a project name, checks them, and
 * converts the project into a new project folder while reporting progress. Run sets the RoboHelp
 * flag and shows ConverterForm. The form writes its text boxes into the CHMConverter through
 * trimming setters, calls Validate, and calls Convert only when Validate returns an empty message.
 * Convert hands CHMProject a wrapping delegate, so every message lands both in Log and in the
 * form's progress display. The form keeps the returned path as Result, which Run passes back to
 * the caller.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace C1.DocToHelp.CHMConverter
{
	/// <summary>
	/// Converts an HTML Help (or RoboHelp HTML) project into a new Doc-To-Help project. The main
	/// program loads this class by name and calls Run.
	/// </summary>
	[ComVisible(false)]
	public class CHMConverter
	{
		bool _isRoboHelp;
		string _projectFile = string.Empty;
		string _location = string.Empty;
		string _name = string.Empty;
		string _log = string.Empty;
		int _warnings;

		/// <summary>
		/// Runs the wizard owned by the caller's window and returns the path of the converted
		/// project, or an empty string when nothing was converted.
		/// </summary>
		public string Run(IntPtr owner, bool isRoboHelp, object d2h)
		{
			// Set before the form is built, because ConverterForm's constructor reads IsRoboHelp
			// to pick its caption and introduction text.
			_isRoboHelp = isRoboHelp;
			using (ConverterForm form = new ConverterForm(this, d2h))
			{
				// A zero handle shows the dialog with no owner; any other handle is wrapped so the
				// dialog is modal to the caller's window.
				form.ShowDialog(owner == IntPtr.Zero ? null : new ParentWindow(owner));
				// Stays empty unless a conversion finished without throwing.
				return form.Result;
			}
		}

		/// <summary>
		/// The setters trim, so " C:\Help\a.hhp " is stored as "C:\Help\a.hhp"; a null value throws
		/// when Trim is called.
		/// </summary>
		internal string ProjectFile { get { return _projectFile; } set { _projectFile = value.Trim(); } }
		internal string Location { get { return _location; } set { _location = value.Trim(); } }
		internal string ProjectName { get { return _name; } set { _name = value.Trim(); } }
		internal bool IsRoboHelp { get { return _isRoboHelp; } set { _isRoboHelp = value; } }
		internal string Log { get { return _log; } }
		internal int Warnings { get { return _warnings; } }

		/// <summary>The HTML Help project: the file chosen, or for RoboHelp the .hhp beside it.</summary>
		internal string HHPFile
		{
			get
			{
				if (!_isRoboHelp)
					return _projectFile;
				// Takes the first *.hhp file listed in the chosen file's folder; when there is
				// none the result is empty and Validate reports it.
				string[] files = Directory.GetFiles(Path.GetDirectoryName(_projectFile), "*" + Const.HHPExtension);
				return files.Length == 0 ? string.Empty : files[0];
			}
		}

		/// <summary>
		/// With Location C:\Out and ProjectName Guide this gives C:\Out\Guide, the folder Convert
		/// creates the project in.
		/// </summary>
		internal string ProjectDir { get { return Path.Combine(_location, _name); } }

		/// <summary>Checks the choices; returns the message to show, or an empty string.</summary>
		internal string Validate()
		{
			// Checks run in order and the first failure wins, so the file checks run before the
			// later calls that work on that path.
			if (_projectFile.Length == 0)
				return Const.CHMFileNotSpecified;
			if (!File.Exists(_projectFile))
				return string.Format(Const.CHMFileNotFound, _projectFile);
			if (HHPFile.Length == 0)
				return Const.CHMFileNotFoundForRoboHelp;
			if (_location.Length == 0)
				return Const.D2HLocationNotSpecified;
			if (_name.Length == 0)
				return Const.D2HProjectNameNotSpecified;
			if (_name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
				return Const.D2HProjectNameInvalid;
			// The trailing separator keeps sibling folders apart. With source C:\Docs\Help\ the
			// target C:\Docs\HelpOut\Guide passes, while C:\Docs\Help\Out\Guide is rejected; the
			// comparison ignores case.
			string source = Path.GetFullPath(Path.GetDirectoryName(_projectFile)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			if (Path.GetFullPath(ProjectDir).StartsWith(source, StringComparison.OrdinalIgnoreCase))
				return Const.D2HProjectNameInsideSourceDir;
			// An existing target folder is refused, not merged into.
			if (Directory.Exists(ProjectDir))
				return string.Format(Const.ErrorD2HDirAlreadyExists, ProjectDir);
			return string.Empty;
		}

		/// <summary>
		/// Converts the project; returns the path of the new project file. Errors are thrown.
		/// </summary>
		internal string Convert(object d2h, FeedbackProvider feedback)
		{
			// Cleared on each call, so Log holds only this run's messages.
			_log = string.Empty;
			// Messages with text are appended to Log; every call, including one with an empty
			// message, is forwarded to the caller's handler when there is one.
			FeedbackProvider log = delegate(int stage, int percentage, string message)
			{
				if (message.Length > 0)
					_log += message + Environment.NewLine;
				if (feedback != null)
					feedback(stage, percentage, message);
			};
			// For RoboHelp the chosen file goes along as the second argument; otherwise that
			// argument is an empty string and only the .hhp file is used.
			CHMProject project = new CHMProject(HHPFile, _isRoboHelp ? _projectFile : string.Empty, true, false, string.Empty, log);
			project.Convert(ProjectDir, _name, d2h, false, false);
			// Read only after Convert returns; if Convert throws, Warnings keeps its previous
			// value and the exception reaches the caller.
			_warnings = project.WarningCount;
			// With Location C:\Out and name Guide this returns C:\Out\Guide\Guide followed by
			// Const.D2HExtension.
			return Path.Combine(ProjectDir, _name + Const.D2HExtension);
		}

		/// <summary>Wraps the caller's window handle as the dialog's owner.</summary>
		internal class ParentWindow : IWin32Window
		{
			/// <summary>
			/// Only passes the caller's handle to WinForms as the owner; it neither owns nor
			/// releases the handle.
			/// </summary>
			IntPtr _handle;

			internal ParentWindow(IntPtr handle)
			{
				_handle = handle;
			}

			public IntPtr Handle
			{
				get { return _handle; }
			}
		}
	}

	/// <summary>The conversion wizard: project to convert, new project's place and name, progress.</summary>
	internal class ConverterForm : Form
	{
		CHMConverter _converter;
		object _d2h;
		string _result = string.Empty;
		TextBox _txtProject = new TextBox();
		TextBox _txtLocation = new TextBox();
		TextBox _txtName = new TextBox();
		TextBox _txtLog = new TextBox();
		Label _lblStage = new Label();
		ProgressBar _progress = new ProgressBar();
		Button _btnConvert = new Button();

		internal ConverterForm(CHMConverter converter, object d2h)
		{
			_converter = converter;
			_d2h = d2h;
			Text = converter.IsRoboHelp ? Const.CaptionRoboHelpProject : Const.CaptionGenericHTMLHelpProject;
			ClientSize = new Size(520, 448);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;

			Label intro = new Label();
			intro.Text = converter.IsRoboHelp ? Const.IntroductionRoboHelpProject : Const.IntroductionGenericHTMLHelpProject;
			intro.SetBounds(10, 10, 500, 130);
			Controls.Add(intro);
			// Rows sit 45 pixels apart; AddRow puts the label at the given top and the text box 17
			// pixels lower.
			AddRow(145, "Project file:", _txtProject, new EventHandler(BrowseProject));
			AddRow(190, Const.LocationDlgCaption + ":", _txtLocation, new EventHandler(BrowseLocation));
			AddRow(235, "Doc-To-Help project name:", _txtName, null);
			_lblStage.SetBounds(10, 268, 500, 18);
			_progress.SetBounds(10, 288, 500, 18);
			_txtLog.Multiline = true;
			_txtLog.ReadOnly = true;
			_txtLog.ScrollBars = ScrollBars.Vertical;
			_txtLog.SetBounds(10, 312, 500, 90);
			_btnConvert.Text = Const.btnNextTextConvert;
			_btnConvert.SetBounds(330, 412, 85, 26);
			_btnConvert.Click += new EventHandler(ConvertClick);
			Button close = new Button();
			close.Text = Const.btnNextTextClose;
			// The Cancel result closes the modal form with no handler, and CancelButton below maps
			// Esc to this button.
			close.DialogResult = DialogResult.Cancel;
			close.SetBounds(425, 412, 85, 26);
			Controls.AddRange(new Control[] { _lblStage, _progress, _txtLog, _btnConvert, close });
			CancelButton = close;
		}

		internal string Result { get { return _result; } }

		void AddRow(int top, string caption, TextBox box, EventHandler browse)
		{
			Label label = new Label();
			label.Text = caption;
			label.SetBounds(10, top, 410, 16);
			box.SetBounds(10, top + 17, 410, 22);
			Controls.Add(label);
			Controls.Add(box);
			// The browse button is optional; the name row passes null and gets none.
			if (browse != null)
			{
				Button button = new Button();
				button.Text = "...";
				button.SetBounds(425, top + 16, 85, 24);
				button.Click += browse;
				Controls.Add(button);
			}
		}

		void BrowseProject(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = _converter.IsRoboHelp ? Const.BrowseForProjectFilterRoboHelp : Const.BrowseForProjectFilterGeneric;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					_txtProject.Text = dlg.FileName;
			}
		}

		void BrowseLocation(object sender, EventArgs e)
		{
			FolderBrowser dlg = new FolderBrowser(Const.LocationDlgCaption);
			if (dlg.ShowDialog(this) == DialogResult.OK)
				_txtLocation.Text = dlg.Path;
		}

		void Feedback(int stage, int percentage, string message)
		{
			// Stages are 1-based, so stage 1 shows StageCaptions[0]; stage 0 or a stage past the
			// end leaves the caption unchanged.
			if (stage > 0 && stage <= Const.StageCaptions.Length)
				_lblStage.Text = Const.StageCaptions[stage - 1];
			// A negative value shows a full bar and values above 100 are capped: -1 and 150 both
			// give 100, while 40 gives 40.
			_progress.Value = percentage < 0 ? 100 : Math.Min(percentage, 100);
			if (message.Length > 0)
				_txtLog.AppendText(message + Environment.NewLine);
			// Convert runs on the UI thread, so pending messages are processed here to repaint the
			// label, bar and log while it works.
			Application.DoEvents();
		}

		void ConvertClick(object sender, EventArgs e)
		{
			// The values pass through the trimming setters before validation sees them.
			_converter.ProjectFile = _txtProject.Text;
			_converter.Location = _txtLocation.Text;
			_converter.ProjectName = _txtName.Text;
			string error = _converter.Validate();
			if (error.Length > 0)
			{
				MessageBox.Show(this, error, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Disabled only after validation passes, and nothing here enables it again, so one
			// dialog runs at most one conversion.
			_btnConvert.Enabled = false;
			_lblStage.Text = Const.StageCaptionInitial;
			try
			{
				_result = _converter.Convert(_d2h, new FeedbackProvider(Feedback));
				MessageBox.Show(this, _converter.Warnings == 0 ? Const.ConversionSuccess : string.Format(Const.ConversionWithWarnings, _converter.Warnings),
					Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception exception)
			{
				// On failure Result keeps its empty value, so Run returns an empty string.
				_lblStage.Text = Const.StageCaptionError;
				string message = string.Format(Const.ErrorInConversion, exception.Message);
				_txtLog.AppendText(message + Environment.NewLine);
				MessageBox.Show(this, message, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
	}
}
