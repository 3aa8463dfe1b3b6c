/*
 * One form serves the add, rename and delete dialog types. For delete the constructor hides the
 * title and style fields, shows the prompt in their place, and picks the caption from the type.
 * InitializeForm fills the style list with the project's paragraph styles only. LoadProperties
 * shows the trimmed hotspot text as the title, or the default new-topic title when adding with
 * empty text. SaveData passes delete straight to the base form. Otherwise it rejects a blank title
 * or one already used in the same document, then writes the title and style back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The topic dialog of the word-processor add-in: a new topic (title and paragraph style) or a
	/// topic renamed (the hotspot's text is the title, its style the style's name), or the removal
	/// of the selected topics confirmed. The add-in then writes the topic (InsertTopic, UpdateTopic).
	/// </summary>
	public class D2HmlTopicForm : D2HmlBaseForm
	{
		private TextBox _txtTitle;
		private Label _lblStyle;
		private ComboBox _cmbStyle;
		private Label _lblPrompt;

		public D2HmlTopicForm(D2HMLDialogType type)
		{
			_dialogType = type;
			_hasAttributes = false;
			InitializeComponent();
			bool delete = type == D2HMLDialogType.DeleteTopic;
			_txtTitle.Visible = !delete;
			_lblHotspotText.Visible = !delete;
			_lblStyle.Visible = !delete;
			_cmbStyle.Visible = !delete;
			_lblPrompt.Visible = delete;
			Text = delete ? Properties.Resources.sD2HMLDeleteTopics :
				type == D2HMLDialogType.AddTopic ? Properties.Resources.sD2HMLAddTopic : "Rename Topic";
		}

		protected override void InitializeForm()
		{
			base.InitializeForm();
			_cmbStyle.Items.Clear();
			if (Project != null)
			{
				foreach (D2HStyle style in Project.Styles)
				{
					if (style.Type == StyleType.Paragraph)
						_cmbStyle.Items.Add(style.Name);
				}
			}
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			_txtTitle.Text = _dialogType == D2HMLDialogType.AddTopic && _text.Trim().Length == 0 ? Properties.Resources.sD2HMLNewTopic : _text.Trim();
			SetControlText(_cmbStyle, _style);
			_lblPrompt.Text = Properties.Resources.sD2HMLDeleteTopicsPromt;
		}

		protected override bool SaveData()
		{
			if (_dialogType == D2HMLDialogType.DeleteTopic)
				return base.SaveData();
			string title = _txtTitle.Text.Trim();
			// A blank title fails without any message.
			if (title.Length == 0)
				return false;
			// a document holds a title once
			D2HDocument document = Project == null ? null : Project.Documents.Find(_document);
			// The check runs for every add, but for a rename only when the title changes beyond
			// case. Renaming "setup" to "Setup" is therefore allowed, although the topic would
			// otherwise match itself.
			if (document != null && (_dialogType == D2HMLDialogType.AddTopic || string.Compare(title, _text.Trim(), true) != 0))
			{
				foreach (D2HTopic topic in Project.Topics)
				{
					if (topic.Document == document && string.Compare(topic.Title, title, true) == 0)
					{
						MessageBox.Show(this, string.Format(Properties.Resources.sD2HmlDoubleTopic, title), Properties.Resources.sApplicationName,
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
			}
			SetHotspotText(title);
			_style = GetControlText(_cmbStyle);
			return base.SaveData();
		}

		private void InitializeComponent()
		{
			this._txtTitle = new TextBox();
			this._lblStyle = new Label();
			this._cmbStyle = new ComboBox();
			this._lblPrompt = new Label();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			this._lblHotspotText.Text = "&Title:";
			this._lblLink.Visible = false;
			// _txtTitle
			this._txtTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this._txtTitle.Location = new Point(75, 5);
			this._txtTitle.Name = "_txtTitle";
			this._txtTitle.Size = new Size(225, 21);
			// _lblStyle, _cmbStyle
			this._lblStyle.AutoSize = true;
			this._lblStyle.Location = new Point(4, 36);
			this._lblStyle.Name = "_lblStyle";
			this._lblStyle.Text = "&Style:";
			this._cmbStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			this._cmbStyle.Location = new Point(75, 33);
			this._cmbStyle.Name = "_cmbStyle";
			this._cmbStyle.Size = new Size(180, 21);
			this._cmbStyle.Sorted = true;
			// _lblPrompt
			this._lblPrompt.Location = new Point(4, 8);
			this._lblPrompt.Name = "_lblPrompt";
			this._lblPrompt.Size = new Size(296, 60);
			this._gbOptions.Visible = false;
			this._splitContainerMain.Panel1.Controls.Add(this._txtTitle);
			this._splitContainerMain.Panel1.Controls.Add(this._lblStyle);
			this._splitContainerMain.Panel1.Controls.Add(this._cmbStyle);
			this._splitContainerMain.Panel1.Controls.Add(this._lblPrompt);
			// D2HmlTopicForm
			this.ClientSize = new Size(600, 160);
			this.Name = "D2HmlTopicForm";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
