using System;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.VersionControl
{
	/// <summary>
	/// Lists the version control providers as option buttons, each with the description that fits
	/// the task: sharing a project (ShareProject) or connecting to a shared one.
	/// </summary>
	public class ucSelectVersionControlProvider : UserControl
	{
		private bool _shareProject;
		private VersionControlProvider[] _providers = VersionControlProvider.AllProviders;
		private RadioButton[] _buttons;
		private Label[] _descriptions;

		public ucSelectVersionControlProvider()
		{
			SuspendLayout();
			_buttons = new RadioButton[_providers.Length];
			_descriptions = new Label[_providers.Length];
			int top = 0;
			for (int n = 0; n < _providers.Length; n++)
			{
				_buttons[n] = new RadioButton();
				_buttons[n].Text = _providers[n].DisplayName;
				_buttons[n].AutoSize = true;
				_buttons[n].Location = new System.Drawing.Point(0, top);
				_buttons[n].Checked = n == 0;
				_descriptions[n] = new Label();
				_descriptions[n].AutoSize = false;
				_descriptions[n].Location = new System.Drawing.Point(18, top + 22);
				_descriptions[n].Size = new System.Drawing.Size(440, 44);
				_descriptions[n].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				Controls.Add(_buttons[n]);
				Controls.Add(_descriptions[n]);
				top += 72;
			}
			ShareProject = false;
			ResumeLayout(false);
		}

		/// <summary>
		/// True when a project is being shared: the descriptions then tell how it is shared.
		/// </summary>
		public bool ShareProject
		{
			get { return _shareProject; }
			set
			{
				_shareProject = value;
				for (int n = 0; n < _providers.Length; n++)
					_descriptions[n].Text = value ? _providers[n].ShareProjectDescription : _providers[n].ConnectToProjectDescription;
			}
		}

		public VersionControlProvider SelectedProvider
		{
			get
			{
				for (int n = 0; n < _buttons.Length; n++)
					if (_buttons[n].Checked)
						return _providers[n];
				return null;
			}
			set
			{
				for (int n = 0; n < _providers.Length; n++)
					_buttons[n].Checked = value != null && _providers[n].Id == value.Id;
			}
		}
	}
}
