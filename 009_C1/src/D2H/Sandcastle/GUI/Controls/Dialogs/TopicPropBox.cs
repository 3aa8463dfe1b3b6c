using System;
using System.Windows.Forms;
using C1.D2H.Sandcastle.Generation;

namespace C1.D2H.Sandcastle.GUI.Controls.Dialogs
{
	/// <summary>
	/// The Topics page of the output settings: company information, the send-feedback option and
	/// the header text written into each topic.
	/// </summary>
	public class TopicPropBox : UserControl
	{
		private TextBox _name = new TextBox();
		private TextBox _email = new TextBox();
		private TextBox _copyright = new TextBox();
		private CheckBox _feedback = new CheckBox();
		private CheckBox _feedbackDefaults = new CheckBox();
		private TextBox _header = new TextBox();

		public TopicPropBox()
		{
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			AddRow(table, "Company name:", _name);
			AddRow(table, "E-mail:", _email);
			AddRow(table, "Copyright text:", _copyright);
			_feedback.Text = "Send feedback link";
			_feedbackDefaults.Text = "Use default feedback text";
			// The check boxes get an empty caption so they line up in the editor column.
			AddRow(table, string.Empty, _feedback);
			AddRow(table, string.Empty, _feedbackDefaults);
			AddRow(table, "Header text:", _header);
			Controls.Add(table);
		}

		private static void AddRow(TableLayoutPanel table, string caption, Control control)
		{
			Label label = new Label();
			label.Text = caption;
			label.AutoSize = true;
			control.Dock = DockStyle.Fill;
			// RowCount serves as the next free row: both controls go into that row before it is
			// raised, so successive calls fill rows 0, 1, 2 in call order.
			table.Controls.Add(label, 0, table.RowCount);
			table.Controls.Add(control, 1, table.RowCount);
			table.RowCount++;
		}

		public CompanyInfo CompanyInfo
		{
			get
			{
				CompanyInfo info = CompanyInfo.Empty;
				info.Name = _name.Text;
				info.EMail = _email.Text;
				info.CopyrightText = _copyright.Text;
				return info;
			}
			set
			{
				_name.Text = value.Name;
				_email.Text = value.EMail;
				_copyright.Text = value.CopyrightText;
			}
		}

		public SendingFeedbackInfo SendingFeedback
		{
			get
			{
				// Declared without new; both fields are assigned before it is returned, as C#
				// requires for a struct local.
				SendingFeedbackInfo info;
				info.Enabled = _feedback.Checked;
				info.UseSandcastleDefaults = _feedbackDefaults.Checked;
				return info;
			}
			set
			{
				_feedback.Checked = value.Enabled;
				_feedbackDefaults.Checked = value.UseSandcastleDefaults;
			}
		}

		public string HeaderText
		{
			get { return _header.Text; }
			// Null becomes empty text.
			set { _header.Text = value ?? string.Empty; }
		}
	}
}
