using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// The files an operation works on, in a checked list (ucTFSLocalFileList), with the lock level
	/// when the operation takes one, and OK/Cancel. The check-out, lock, undo and pending changes
	/// dialogs are this form with their caption.
	/// </summary>
	public class TFSFileListForm : Form
	{
		private ucTFSLocalFileList _files;
		private ComboBox _lockLevel;
		private static readonly LockLevel[] Levels = { LockLevel.Unchanged, LockLevel.None, LockLevel.Checkout, LockLevel.CheckIn };

		public TFSFileListForm(string caption, bool showLockLevel)
		{
			Font = C1.Util.UIUtils.GetDefaultFont();
			Text = caption;
			ClientSize = new Size(560, 360);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			ShowInTaskbar = false;
			_files = new ucTFSLocalFileList();
			_files.AllowToChangeList = true;
			_files.SetBounds(8, 8, 544, showLockLevel ? 276 : 306);
			_files.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(_files);
			if (showLockLevel)
			{
				_lockLevel = new ComboBox();
				_lockLevel.DropDownStyle = ComboBoxStyle.DropDownList;
				_lockLevel.SetBounds(8, 292, 240, 22);
				_lockLevel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				foreach (LockLevel level in Levels)
					_lockLevel.Items.Add(PendingChange.GetLocalizedStringForLockLevel(level));
				_lockLevel.SelectedIndex = 0;
				Controls.Add(_lockLevel);
			}
			Button ok = new Button();
			ok.SetBounds(396, 326, 75, 26);
			ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ok.Text = caption;
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.SetBounds(477, 326, 75, 26);
			cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancel.Text = Const.Cancel;
			cancel.DialogResult = DialogResult.Cancel;
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		internal TFSVersionControlProject Project
		{
			get { return _files.Project; }
			set { _files.Project = value; }
		}

		public string PathRoot
		{
			get { return _files.PathRoot; }
			set { _files.PathRoot = value; }
		}

		/// <summary>
		/// The checked files.
		/// </summary>
		public string[] Files
		{
			get { return _files.Files; }
			set { _files.Files = value; }
		}

		public void AddFile(string file)
		{
			AddFile(file, true);
		}

		public void AddFile(string file, bool isChecked)
		{
			_files.AddFile(file, isChecked);
		}

		public LockLevel LockLevel
		{
			get { return _lockLevel == null ? LockLevel.Unchanged : Levels[_lockLevel.SelectedIndex]; }
			set
			{
				if (_lockLevel != null)
					_lockLevel.SelectedIndex = Math.Max(0, Array.IndexOf(Levels, value));
			}
		}
	}

	/// <summary>
	/// Files to check out, with the lock to take.
	/// </summary>
	public class TFSCheckOutForm : TFSFileListForm
	{
		public TFSCheckOutForm() : base(Const.Messages.CheckOutCaption, true) { }
	}

	/// <summary>
	/// Files to lock, with the lock level.
	/// </summary>
	public class TFSLockForm : TFSFileListForm
	{
		public TFSLockForm() : base(Const.Messages.LockCaption, true) { }
	}

	/// <summary>
	/// Pending changes to undo.
	/// </summary>
	public class TFSUndoPendingChangesForm : TFSFileListForm
	{
		public TFSUndoPendingChangesForm() : base(Const.Messages.UndoPendingChangesCaption, false) { }
	}

	/// <summary>
	/// The pending changes of the project.
	/// </summary>
	public class TFSViewPendingChangesForm : TFSFileListForm
	{
		public TFSViewPendingChangesForm() : base(Const.Messages.ViewPendingChangesCaption, false) { }
	}
}
