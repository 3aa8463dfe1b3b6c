/*
 * Lists glossary terms for the user to pick, with the option to hide automatic ones. The first
 * character of each entry carries flags and the rest is the term shown. FillList rebuilds the list
 * whenever the hide box changes and keeps the current term selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util;
using C1.Util.Localization;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// Picks one of the project's glossary terms. Each term arrives with its glossary flags in the
	/// first character (see Const.GlossaryFlags); automatic terms can be hidden.
	/// </summary>
	internal class GlossaryTermsDialog : Form
	{
		private Label labelTerms;
		private ListBox listTerms;
		private CheckBox checkBoxHideAutomatic;
		private Button buttonOK;
		private Button buttonCancel;
		private string[] _terms;

		public GlossaryTermsDialog(string[] terms, string term)
		{
			_terms = terms == null ? new string[0] : terms;
			InitializeComponent();
			C1Localizer.LocalizeInheritedForm(this, null);
			FillList(term);
		}

		/// <summary>The selected term without its flags, or null when none is selected.</summary>
		public string Term
		{
			get { return listTerms.SelectedItem as string; }
		}

		private static bool IsAutomatic(string term)
		{
			// A digit is read as its value and any other character as its character code, so '3'
			// gives 3 and 'A' gives 65; the Auto bit is then tested.
			int flags = char.IsDigit(term[0]) ? term[0] - '0' : term[0];
			return (flags & Const.GlossaryFlags.Auto) != 0;
		}

		private void FillList(string term)
		{
			listTerms.Items.Clear();
			foreach (string entry in _terms)
			{
				// The length check runs first, so IsAutomatic never sees an empty entry; a
				// one-character entry has no term and is skipped.
				if (entry.Length < 2 || (checkBoxHideAutomatic.Checked && IsAutomatic(entry)))
					continue;
				int index = listTerms.Items.Add(entry.Substring(1));
				if (string.Compare(entry.Substring(1), term, true) == 0)
					listTerms.SelectedIndex = index;
			}
			buttonOK.Enabled = listTerms.SelectedIndex >= 0;
		}

		private void InitializeComponent()
		{
			labelTerms = new Label();
			listTerms = new ListBox();
			checkBoxHideAutomatic = new CheckBox();
			buttonOK = new Button();
			buttonCancel = new Button();
			labelTerms.Text = "&Glossary terms:";
			labelTerms.SetBounds(8, 8, 280, 16);
			listTerms.SetBounds(8, 26, 280, 186);
			listTerms.Sorted = true;
			listTerms.SelectedIndexChanged += delegate { buttonOK.Enabled = listTerms.SelectedIndex >= 0; };
			listTerms.DoubleClick += delegate { if (listTerms.SelectedIndex >= 0) DialogResult = DialogResult.OK; };
			checkBoxHideAutomatic.Text = "&Hide automatic terms";
			checkBoxHideAutomatic.SetBounds(8, 216, 280, 20);
			checkBoxHideAutomatic.CheckedChanged += delegate { FillList(Term); };
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(112, 244, 84, 24);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(204, 244, 84, 24);
			Controls.AddRange(new Control[] { labelTerms, listTerms, checkBoxHideAutomatic, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new Size(296, 276);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "GlossaryTermsDialog";
			Text = "Select Glossary Term";
		}
	}
}
