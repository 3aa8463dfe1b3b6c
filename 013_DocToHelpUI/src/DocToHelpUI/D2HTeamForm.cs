using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Starts team authoring: the author either connects to a project shared on a version control
	/// server or shares the project open now (which needs one open).
	/// </summary>
	[ToolboxItem(false)]
	public class D2HTeamForm : Form
	{
		private RadioButton _optConnect;
		private RadioButton _optShare;
		private Button _btnOK;
		private Button _btnCancel;
		private bool _isProjectLoaded;

		public D2HTeamForm()
		{
			this._optConnect = new RadioButton();
			this._optShare = new RadioButton();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this.SuspendLayout();

			this._optConnect.Text = Properties.Resources.sConnect + ": open a project shared by the team";
			this._optConnect.Image = Properties.Resources.teamconnect_32x32;
			this._optShare.Text = Properties.Resources.sShare.Replace("&", string.Empty).TrimEnd('.') + ": share the open project with the team";
			this._optShare.Image = Properties.Resources.teamshare_32x32;
			int top = 12;
			foreach (RadioButton option in new RadioButton[] { _optConnect, _optShare })
			{
				option.ImageAlign = ContentAlignment.MiddleLeft;
				option.TextImageRelation = TextImageRelation.ImageBeforeText;
				option.Location = new Point(16, top);
				option.Size = new Size(380, 40);
				top += 46;
			}
			this._optConnect.Checked = true;
			this._btnOK.Text = "OK";
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(240, top + 8);
			this._btnCancel.Text = "Cancel";
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(321, top + 8);

			this.Controls.AddRange(new Control[] { _optConnect, _optShare, _btnOK, _btnCancel });
			this.AcceptButton = this._btnOK;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(412, top + 44);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Font = C1.Util.UIUtils.GetDefaultFont();
			this.Name = "D2HTeamForm";
			this.Text = Properties.Resources.sTeam;
			this.ResumeLayout(false);
			this.IsProjectLoaded = false;
		}

		/// <summary>
		/// Whether a project is open (only then can it be shared).
		/// </summary>
		[DefaultValue(false)]
		public bool IsProjectLoaded
		{
			get { return _isProjectLoaded; }
			set
			{
				_isProjectLoaded = value;
				_optShare.Enabled = value;
				if (!value)
					_optConnect.Checked = true;
			}
		}

		/// <summary>
		/// True when the author chose to connect to a shared project, false to share the open one.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsConnect
		{
			get { return _optConnect.Checked; }
		}
	}
}
