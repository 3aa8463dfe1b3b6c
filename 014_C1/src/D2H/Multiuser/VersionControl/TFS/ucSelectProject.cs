/*
 * Holds a team server folder in a text box and a check box for whether to create a folder named
 * after the project. Both values live only in the child controls and are read and written through
 * ProjectLocation and CreateDirectoryForProject. Any change to the text, typed or set in code,
 * raises ProjectLoactionChanged with this control as sender.
 */
using System;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// The team server folder a project is shared to, and whether a folder named after the project
	/// is created in it.
	/// </summary>
	public class ucSelectProject : UserControl
	{
		private Label _label;
		private TextBox _location;
		private CheckBox _createDirectory;

		public event EventHandler ProjectLoactionChanged;

		public ucSelectProject()
		{
			_label = new Label();
			_label.Text = Const.TeamFoundationServer + ":";
			_label.AutoSize = true;
			_label.Location = new System.Drawing.Point(0, 4);
			_location = new TextBox();
			_location.Location = new System.Drawing.Point(0, 24);
			// 436 equals the text box plus browse button of ucOpenProject (406 + 30), so both
			// panels line up. The anchors stretch the box with the control.
			_location.Width = 436;
			_location.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_location.TextChanged += new EventHandler(OnLocationChanged);
			_createDirectory = new CheckBox();
			_createDirectory.Text = "Create folder for the project";
			_createDirectory.AutoSize = true;
			_createDirectory.Location = new System.Drawing.Point(0, 54);
			Controls.Add(_label);
			Controls.Add(_location);
			Controls.Add(_createDirectory);
		}

		public string ProjectLocation
		{
			get { return _location.Text; }
			set { _location.Text = value; }
		}

		public bool CreateDirectoryForProject
		{
			get { return _createDirectory.Checked; }
			set { _createDirectory.Checked = value; }
		}

		private void OnLocationChanged(object sender, EventArgs e)
		{
			// The original EventArgs of TextChanged are passed on unchanged.
			if (ProjectLoactionChanged != null)
				ProjectLoactionChanged(this, e);
		}
	}
}
