/*
 * A modeless find and replace window that mirrors the options of a shared D2HFindReplaceSupport
 * object. Show copies the support's pattern and flags into the controls. Each button copies the
 * controls back into the support through Execute and then runs FindNext, Replace or ReplaceAll.
 * SetButtonsState combines a flag from outside with a non-empty pattern to decide which buttons
 * are enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The modeless find and replace dialog of the topic editor. It hands its fields to
	/// D2HFindReplaceSupport, which searches the open document (and, when asked, all the project's
	/// XHTML documents); in find mode the replace fields are hidden.
	/// </summary>
	public class FindReplaceForm : Form
	{
		private readonly D2HFindReplaceSupport _support;
		private Label _lblFind;
		private TextBox _txtFind;
		private Label _lblReplace;
		private TextBox _txtReplace;
		private CheckBox _chkMatchCase;
		private CheckBox _chkWholeWord;
		private CheckBox _chkSearchUp;
		private CheckBox _chkAllDocuments;
		private Button _btnFindNext;
		private Button _btnReplace;
		private Button _btnReplaceAll;
		private Button _btnClose;
		/// <summary>
		/// The last flag passed to SetButtonsState. The TextChanged handler reuses it, so typing
		/// re-checks the pattern without undoing an outside disable.
		/// </summary>
		private bool _canSearch = true;

		public FindReplaceForm(D2HFindReplaceSupport support)
		{
			_support = support;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			_lblFind = new Label { AutoSize = true, Location = new Point(12, 15), Text = "Find what:" };
			_txtFind = new TextBox { Location = new Point(100, 12), Size = new Size(220, 20) };
			_lblReplace = new Label { AutoSize = true, Location = new Point(12, 41), Text = "Replace with:" };
			_txtReplace = new TextBox { Location = new Point(100, 38), Size = new Size(220, 20) };
			_chkMatchCase = new CheckBox { AutoSize = true, Location = new Point(12, 70), Text = "Match case" };
			_chkWholeWord = new CheckBox { AutoSize = true, Location = new Point(12, 93), Text = "Match whole word" };
			_chkSearchUp = new CheckBox { AutoSize = true, Location = new Point(12, 116), Text = "Search up" };
			_chkAllDocuments = new CheckBox { AutoSize = true, Location = new Point(12, 139), Text = "Search through all documents" };
			_btnFindNext = new Button { Location = new Point(335, 10), Size = new Size(90, 23), Text = "Find Next" };
			_btnReplace = new Button { Location = new Point(335, 37), Size = new Size(90, 23), Text = "Replace" };
			_btnReplaceAll = new Button { Location = new Point(335, 64), Size = new Size(90, 23), Text = "Replace All" };
			_btnClose = new Button { Location = new Point(335, 91), Size = new Size(90, 23), Text = "Close" };
			_txtFind.TextChanged += delegate { SetButtonsState(_canSearch); };
			_btnFindNext.Click += delegate { Execute(_support.FindNext); };
			_btnReplace.Click += delegate { Execute(_support.Replace); };
			_btnReplaceAll.Click += delegate { Execute(_support.ReplaceAll); };
			_btnClose.Click += delegate { Close(); };
			Controls.AddRange(new Control[] { _lblFind, _txtFind, _lblReplace, _txtReplace, _chkMatchCase, _chkWholeWord, _chkSearchUp, _chkAllDocuments, _btnFindNext, _btnReplace, _btnReplaceAll, _btnClose });
			AcceptButton = _btnFindNext;
			ClientSize = new Size(437, 165);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Find and Replace";
		}

		/// <summary>Shows the dialog with the support's current options, in find or in replace mode.</summary>
		public void Show(IWin32Window owner, bool startWithFindDialog)
		{
			_txtFind.Text = _support.SearchPattern ?? string.Empty;
			_txtReplace.Text = _support.ReplacePattern ?? string.Empty;
			_chkMatchCase.Checked = _support.MatchCase;
			_chkWholeWord.Checked = _support.MatchWholeWord;
			_chkSearchUp.Checked = _support.SearchUp;
			_chkAllDocuments.Checked = _support.ThroughAllDocuments;
			// Find mode only hides the replace controls. Their Enabled state still follows
			// SetButtonsState.
			_lblReplace.Visible = _txtReplace.Visible = _btnReplace.Visible = _btnReplaceAll.Visible = !startWithFindDialog;
			Text = startWithFindDialog ? "Find" : "Find and Replace";
			if (!Visible)
			{
				Form owned = owner as Form;
				// The owner is reassigned only while the form is hidden, and only when it differs
				// from the current one.
				if (owned != null && Owner != owned)
					Owner = owned;
				Show();
			}
			Activate();
			_txtFind.Focus();
			_txtFind.SelectAll();
		}

		/// <summary>Enables the search buttons when the editor can be searched (not in preview) and there is a pattern.</summary>
		public void SetButtonsState(bool enabled)
		{
			_canSearch = enabled;
			bool search = enabled && _txtFind.Text.Length > 0;
			_btnFindNext.Enabled = _btnReplace.Enabled = _btnReplaceAll.Enabled = search;
		}

		private void Execute(Action action)
		{
			// All options are copied before every action, so the support never acts on values
			// older than what the dialog shows.
			_support.SearchPattern = _txtFind.Text;
			_support.ReplacePattern = _txtReplace.Text;
			_support.MatchCase = _chkMatchCase.Checked;
			_support.MatchWholeWord = _chkWholeWord.Checked;
			_support.SearchUp = _chkSearchUp.Checked;
			_support.ThroughAllDocuments = _chkAllDocuments.Checked;
			action();
			// a search may have read a new pattern from the selection
			if (_support.SearchPattern != _txtFind.Text)
				_txtFind.Text = _support.SearchPattern ?? string.Empty;
		}
	}
}
