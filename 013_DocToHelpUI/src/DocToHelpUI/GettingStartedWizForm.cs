using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The getting started dialog shown when the program starts (while the ShowStartupWizard
	/// setting is on) or from the ribbon: the author picks what to do first. Choosing an action
	/// closes it with OK and SelectedAction; the main window then runs that action and shows the
	/// dialog again when the author goes back.
	/// </summary>
	[ToolboxItem(false)]
	public class GettingStartedWizForm : Form
	{
		/// <summary>
		/// What the author chose to do.
		/// </summary>
		public enum GettingStartedAction
		{
			NewProject,
			OpenProject,
			SampleProject,
			ConvertProject
		}

		private Label _lblTitle;
		private CheckBox _chkShowAtStartup;
		private Button _btnClose;
		private GettingStartedAction _selectedAction;

		public GettingStartedWizForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The action chosen (valid when the dialog returned OK).
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GettingStartedAction SelectedAction
		{
			get { return _selectedAction; }
		}

		private void InitializeComponent()
		{
			this._lblTitle = new Label();
			this._chkShowAtStartup = new CheckBox();
			this._btnClose = new Button();
			this.SuspendLayout();

			this._lblTitle.AutoSize = true;
			this._lblTitle.Font = new Font(C1.Util.UIUtils.GetDefaultFont().FontFamily, 12F, FontStyle.Bold);
			this._lblTitle.Location = new Point(12, 12);
			this._lblTitle.Text = "What would you like to do?";
			this.Controls.Add(this._lblTitle);

			AddAction(GettingStartedAction.NewProject, "Create a new project", null, 0);
			AddAction(GettingStartedAction.OpenProject, "Open an existing project", null, 1);
			AddAction(GettingStartedAction.SampleProject, "Open a sample project", null, 2);
			AddAction(GettingStartedAction.ConvertProject, "Convert a help project", Properties.Resources.Convert_32x32, 3);

			this._chkShowAtStartup.AutoSize = true;
			this._chkShowAtStartup.Location = new Point(16, 240);
			this._chkShowAtStartup.Text = "Show this dialog at startup";
			this._chkShowAtStartup.Checked = Properties.Settings.Default.ShowStartupWizard;
			this.Controls.Add(this._chkShowAtStartup);

			this._btnClose.Text = "Close";
			this._btnClose.Location = new Point(297, 236);
			this._btnClose.DialogResult = DialogResult.Cancel;
			this.Controls.Add(this._btnClose);

			this.CancelButton = this._btnClose;
			this.ClientSize = new Size(384, 272);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Font = C1.Util.UIUtils.GetDefaultFont();
			this.Name = "GettingStartedWizForm";
			this.Text = Properties.Resources.sApplicationName;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void AddAction(GettingStartedAction action, string text, Image image, int index)
		{
			Button button = new Button();
			button.Tag = action;
			button.Text = text;
			button.Image = image;
			button.ImageAlign = ContentAlignment.MiddleLeft;
			button.TextAlign = ContentAlignment.MiddleLeft;
			button.TextImageRelation = TextImageRelation.ImageBeforeText;
			button.Location = new Point(16, 48 + index * 46);
			button.Size = new Size(352, 40);
			button.Click += new EventHandler(this.action_Click);
			this.Controls.Add(button);
		}

		private void action_Click(object sender, EventArgs e)
		{
			_selectedAction = (GettingStartedAction)((Button)sender).Tag;
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Keeps the author's choice of seeing the dialog at startup.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (Properties.Settings.Default.ShowStartupWizard != _chkShowAtStartup.Checked)
			{
				Properties.Settings.Default.ShowStartupWizard = _chkShowAtStartup.Checked;
				Properties.Settings.Default.Save();
			}
			base.OnFormClosed(e);
		}
	}
}
