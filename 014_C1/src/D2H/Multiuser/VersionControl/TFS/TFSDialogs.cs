/*
 * Defines the team server dialogs over one base, TFSDialog, a fixed, centered modal form with OK
 * and Cancel at its bottom right and a helper for full-width labels. The derived dialogs fill
 * their controls in the constructor, or, for the properties form, when the form loads. They hand
 * back results through properties read after the dialog closes, or through OK handlers that write
 * to the conflict or settings they were given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// A fixed dialog with OK and Cancel at its bottom right.
	/// </summary>
	public class TFSDialog : Form
	{
		protected Button OkButton;

		public TFSDialog(string caption, int width, int height)
		{
			Font = C1.Util.UIUtils.GetDefaultFont();
			Text = caption;
			ClientSize = new Size(width, height);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			OkButton = new Button();
			// Buttons are placed from the given size. For 420x150, OK sits at (256, 116) and
			// Cancel at (337, 116), each 75 wide, with a 6-pixel gap and an 8-pixel right margin.
			// Derived controls must stay above height - 34.
			OkButton.SetBounds(width - 164, height - 34, 75, 26);
			OkButton.Text = "OK";
			OkButton.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.SetBounds(width - 83, height - 34, 75, 26);
			cancel.Text = Const.Cancel;
			cancel.DialogResult = DialogResult.Cancel;
			Controls.Add(OkButton);
			Controls.Add(cancel);
			AcceptButton = OkButton;
			CancelButton = cancel;
		}

		protected Label AddLabel(string text, int top, int height)
		{
			Label label = new Label();
			label.SetBounds(8, top, ClientSize.Width - 16, height);
			label.Text = text;
			Controls.Add(label);
			return label;
		}
	}

	/// <summary>
	/// Asks whether to check a file out before it is edited, and with which lock.
	/// </summary>
	public class TFSPromptCheckOutForm : TFSDialog
	{
		private RadioButton _checkOut;
		private ComboBox _lockLevel;
		/// <summary>
		/// Combo index i stands for Levels[i], so the combo items are added in this array's order.
		/// </summary>
		private static readonly LockLevel[] Levels = { LockLevel.None, LockLevel.Checkout, LockLevel.CheckIn };

		public TFSPromptCheckOutForm(string filePath) : base(Const.Messages.CheckOutCaption, 420, 150)
		{
			AddLabel(filePath, 8, 18);
			_checkOut = new RadioButton();
			_checkOut.SetBounds(8, 30, 200, 22);
			_checkOut.Text = Const.Messages.CheckOutCaption;
			_checkOut.Checked = true;
			// The second option is not kept in a field; CheckOut being false means it was chosen.
			RadioButton edit = new RadioButton();
			edit.SetBounds(8, 54, 200, 22);
			edit.Text = "Edit without checking out";
			_lockLevel = new ComboBox();
			_lockLevel.DropDownStyle = ComboBoxStyle.DropDownList;
			_lockLevel.SetBounds(214, 30, 196, 22);
			foreach (LockLevel level in Levels)
				_lockLevel.Items.Add(PendingChange.GetLocalizedStringForLockLevel(level));
			_lockLevel.SelectedIndex = 0;
			Controls.AddRange(new Control[] { _checkOut, edit, _lockLevel });
		}

		public bool CheckOut
		{
			get { return _checkOut.Checked; }
		}

		public LockLevel LockLevel
		{
			get { return Levels[_lockLevel.SelectedIndex]; }
			// A level not in Levels gives IndexOf -1, which Math.Max turns into 0, LockLevel.None.
			// The setter thus keeps the index within the list.
			set { _lockLevel.SelectedIndex = Math.Max(0, Array.IndexOf(Levels, value)); }
		}
	}

	/// <summary>
	/// The changes made offline, to pend when going online: the checked ones are pended.
	/// </summary>
	public class GoOnlineForm : TFSDialog
	{
		private ListView _list;

		public GoOnlineForm() : base(Const.Messages.GoOnlineCaption, 520, 300)
		{
			_list = new ListView();
			_list.SetBounds(8, 8, 504, 250);
			_list.View = View.Details;
			_list.CheckBoxes = true;
			_list.Columns.Add("Name", 380);
			_list.Columns.Add("Change", 110);
			Controls.Add(_list);
		}

		internal TFSVersionControlProject Project { get; set; }

		public void AddFile(string file, ChangeType change)
		{
			ListViewItem item = _list.Items.Add(file);
			item.SubItems.Add(PendingChange.GetLocalizedStringForChangeType(change, false));
			// The tag keeps the ChangeType itself, so CheckedItems need not parse the localized
			// text.
			item.Tag = change;
			// New entries start checked, so by default every listed change is pended.
			item.Checked = true;
		}

		public IEnumerable<KeyValuePair<string, ChangeType>> CheckedItems
		{
			get
			{
				// Runs lazily, reading the check boxes when the sequence is enumerated rather than
				// when the property is read.
				foreach (ListViewItem item in _list.Items)
					if (item.Checked)
						yield return new KeyValuePair<string, ChangeType>(item.Text, (ChangeType)item.Tag);
			}
		}
	}

	/// <summary>
	/// The version control state of one file.
	/// </summary>
	public class TFSPropertiesForm : TFSDialog
	{
		private ListView _list;

		public TFSPropertiesForm() : base(Const.Messages.PropertiesCaption, 460, 260)
		{
			_list = new ListView();
			_list.SetBounds(8, 8, 444, 210);
			_list.View = View.Details;
			_list.Columns.Add("Name", 150);
			_list.Columns.Add(string.Empty, 280);
			Controls.Add(_list);
		}

		internal TFSVersionControlProject Project { get; set; }
		public string File { get; set; }

		/// <summary>
		/// The list is built when the form loads, so Project and File must be set before the form
		/// is shown.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			_list.Items.Clear();
			Add("Name", Project.GetDisplayServerItemForLocalItem(File));
			Add("Status", Project.GetStatusString(File));
			Add("Lock", Project.GetLockStatusString(File));
			Add("Version", Project.GetVersionString(File));
			DateTime? date = Project.GetLastCheckinDate(File);
			// A file with no check-in date shows an empty value, and the helper below turns null
			// strings into empty cells.
			Add("Date", date.HasValue ? date.Value.ToString() : string.Empty);
		}

		private void Add(string name, string value)
		{
			_list.Items.Add(name).SubItems.Add(value ?? string.Empty);
		}
	}

	/// <summary>
	/// The changesets of an item, newest first.
	/// </summary>
	public class TFSHistoryForm : TFSDialog
	{
		private ListView _list;

		internal TFSHistoryForm(TFSVersionControlProject project, string item) : base("History", 560, 320)
		{
			_list = new ListView();
			_list.SetBounds(8, 8, 544, 270);
			_list.View = View.Details;
			_list.FullRowSelect = true;
			_list.Columns.Add("Version", 70);
			_list.Columns.Add("User", 110);
			_list.Columns.Add("Date", 130);
			_list.Columns.Add("Comment", 220);
			Controls.Add(_list);
			// The history is queried from the server while the form is constructed, so building
			// the form waits on the server. The call asks for up to int.MaxValue changesets of the
			// item and, with RecursionType.Full, of everything below it, without change details.
			foreach (Changeset changeset in project.GetVersionControlServer().QueryHistory(item, VersionSpec.Latest, 0, RecursionType.Full, null, null, null, int.MaxValue, false, false))
			{
				ListViewItem row = _list.Items.Add(changeset.ChangesetId.ToString());
				row.SubItems.Add(project.GetDisplayName(changeset.Owner));
				row.SubItems.Add(changeset.CreationDate.ToString());
				row.SubItems.Add(changeset.Comment ?? string.Empty);
			}
		}
	}

	/// <summary>
	/// Settles one conflict: keep the local change, take the server's, or merge.
	/// </summary>
	public class TFSResolveForm : TFSDialog
	{
		private Conflict _conflict;
		private TFSVersionControlProject _project;
		private RadioButton _yours;
		private RadioButton _theirs;
		private RadioButton _merge;

		internal TFSResolveForm(TFSVersionControlProject project, Conflict conflict) : base("Resolve Conflict", 420, 170)
		{
			_project = project;
			_conflict = conflict;
			AddLabel(conflict.GetBriefMessage(), 8, 44);
			// Merging is offered only when the conflict's content can be merged. The merge option
			// is preselected when enabled; otherwise keeping the local version is.
			_merge = AddOption("Merge changes", 56, conflict.CanMergeContent);
			_yours = AddOption("Keep local version", 80, true);
			_theirs = AddOption("Take server version", 104, true);
			(_merge.Enabled ? _merge : _yours).Checked = true;
			// This handler runs when OK is clicked, before the dialog closes, so the conflict is
			// resolved in the workspace only on OK.
			OkButton.Click += new EventHandler(OnOk);
		}

		private RadioButton AddOption(string text, int top, bool enabled)
		{
			RadioButton option = new RadioButton();
			option.SetBounds(8, top, 400, 22);
			option.Text = text;
			option.Enabled = enabled;
			Controls.Add(option);
			return option;
		}

		private void OnOk(object sender, EventArgs e)
		{
			// Merge maps to AcceptMerge with the internal merge engine, server version to
			// AcceptTheirs, and anything else to AcceptYours.
			_conflict.Resolution = _merge.Checked ? Resolution.AcceptMerge : _theirs.Checked ? Resolution.AcceptTheirs : Resolution.AcceptYours;
			_conflict.ResolutionOptions.UseInternalEngine = _merge.Checked;
			_project.GetWorkspace().ResolveConflict(_conflict);
		}
	}

	/// <summary>
	/// Edits the team server connection settings.
	/// </summary>
	internal class TFSOptionsForm : TFSDialog
	{
		private TFSSettings _settings;
		private TextBox _remote;

		public TFSOptionsForm(TFSSettings settings) : base(Const.Configure, 460, 100)
		{
			_settings = settings;
			AddLabel(Const.TeamFoundationServer + ":", 8, 18);
			_remote = new TextBox();
			_remote.SetBounds(8, 28, 444, 22);
			_remote.Text = settings.Remote;
			Controls.Add(_remote);
			// The setting is written only when OK is clicked, so Cancel leaves it as it was.
			OkButton.Click += delegate { _settings.Remote = _remote.Text; };
		}
	}

	/// <summary>
	/// Connects to a team server given by its address.
	/// </summary>
	public class TFSAddServerForm : TFSDialog
	{
		private TextBox _address;

		public TFSAddServerForm(Uri uri) : base(Const.TeamFoundationServer, 460, 100)
		{
			AddLabel(Const.TeamFoundationServer + ":", 8, 18);
			_address = new TextBox();
			_address.SetBounds(8, 28, 444, 22);
			// The box is prefilled with the given address as TFSConnection.GetServerUri formats
			// it.
			_address.Text = TFSConnection.GetServerUri(uri);
			Controls.Add(_address);
		}

		/// <summary>
		/// Set only after a successful authentication on OK; otherwise it stays null.
		/// </summary>
		public TeamFoundationServer Server { get; private set; }

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (DialogResult != DialogResult.OK)
				return;
			try
			{
				// A malformed address makes the Uri constructor throw, and the catch below handles
				// this like any failed connection.
				TeamFoundationServer server = TeamFoundationServerFactory.GetServer(RegisteredServers.GetServerForUri(new Uri(_address.Text)), new CredentialsProvider(this));
				server.Authenticate();
				Server = server;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Cancelling the close keeps the dialog open with the address still in place, so
				// the user can correct it and press OK again.
				e.Cancel = true;
			}
		}
	}
}
