using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.AdminUtil
{
	/// <summary>
	/// Chooses which backup files to delete from the repository: the copies beyond the newest
	/// Limit ones of each file (UseLimit), or all copies older than the barrier date.
	/// </summary>
	internal class frmClearBackup : Form
	{
		private RadioButton _rbLimit;
		private RadioButton _rbDate;
		private NumericUpDown _limit;
		private DateTimePicker _date;

		public frmClearBackup(int limit)
		{
			Font = C1.Util.UIUtils.GetDefaultFont();
			Text = AdminConst.DeleteBackupedFilesInRepositoryCaption;
			ClientSize = new Size(400, 130);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			_rbLimit = new RadioButton();
			_rbLimit.SetBounds(12, 12, 250, 22);
			_rbLimit.Text = "Keep only the newest copies of each file:";
			_rbLimit.Checked = true;
			_limit = new NumericUpDown();
			_limit.SetBounds(270, 12, 60, 22);
			_limit.Minimum = 0;
			_limit.Maximum = 1000;
			_limit.Value = Math.Max(0, limit);
			_rbDate = new RadioButton();
			_rbDate.SetBounds(12, 46, 250, 22);
			_rbDate.Text = "Delete all copies older than:";
			_date = new DateTimePicker();
			_date.SetBounds(270, 46, 118, 22);
			_date.Format = DateTimePickerFormat.Short;
			_date.Value = DateTime.Today.AddMonths(-1);
			Button ok = new Button();
			ok.SetBounds(232, 94, 75, 26);
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.SetBounds(313, 94, 75, 26);
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { _rbLimit, _limit, _rbDate, _date, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public bool UseLimit
		{
			get { return _rbLimit.Checked; }
		}

		public int Limit
		{
			get { return (int)_limit.Value; }
		}

		/// <summary>
		/// Copies saved before this time are deleted.
		/// </summary>
		public DateTime GetBarrierTime()
		{
			return _date.Value.Date;
		}
	}
}
