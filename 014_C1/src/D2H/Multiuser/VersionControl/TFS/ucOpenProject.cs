/*
 * Lets the user type or browse for the address of a project on the team server, using a label, a
 * text box and a "..." button. The text box is the only place the location is stored, so
 * ProjectLocation reads and writes its text directly. Every change to that text raises
 * ProjectLoactionChanged, whether it was typed, set in code or copied from the browse dialog.
 */
using System;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// The address of a project on the team server: typed, or picked with TFSSelectProjectForm.
	/// </summary>
	public class ucOpenProject : UserControl
	{
		private Label _label;
		private TextBox _location;
		private Button _browse;

		public event EventHandler ProjectLoactionChanged;

		public ucOpenProject()
		{
			_label = new Label();
			_label.Text = Const.TeamFoundationServer + ":";
			_label.AutoSize = true;
			_label.Location = new System.Drawing.Point(0, 4);
			_location = new TextBox();
			_location.Location = new System.Drawing.Point(0, 24);
			_location.Width = 400;
			_location.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			// Because ProjectLocation writes this text box, setting the property in code or from
			// the browse dialog raises ProjectLoactionChanged just as typing does.
			_location.TextChanged += new EventHandler(OnLocationChanged);
			_browse = new Button();
			_browse.Text = "...";
			_browse.Size = new System.Drawing.Size(30, 22);
			// The button sits 6 pixels right of the 400-pixel box (0 + 400 + 6 = 406). Anchoring
			// the box to both sides and the button to the right keeps that gap when the control is
			// resized.
			_browse.Location = new System.Drawing.Point(406, 23);
			_browse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_browse.Click += new EventHandler(OnBrowse);
			Controls.Add(_label);
			Controls.Add(_location);
			Controls.Add(_browse);
		}

		public string ProjectLocation
		{
			get { return _location.Text; }
			set { _location.Text = value; }
		}

		private void OnLocationChanged(object sender, EventArgs e)
		{
			if (ProjectLoactionChanged != null)
				ProjectLoactionChanged(this, e);
		}

		private void OnBrowse(object sender, EventArgs e)
		{
			using (TFSSelectProjectForm form = new TFSSelectProjectForm())
			{
				// The dialog opens on the current text. A cancelled dialog leaves the location
				// unchanged, and the using block disposes the form either way.
				form.SelectedProject = ProjectLocation;
				if (form.ShowDialog(this) == DialogResult.OK)
					ProjectLocation = form.SelectedProject;
			}
		}
	}
}
