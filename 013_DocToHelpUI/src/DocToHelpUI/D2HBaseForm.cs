using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Base of the program's property dialogs: the dialog's own controls go in the left panel of
	/// _splitContainerMain, the dynamic help in the right one (shown or hidden by the help link),
	/// with OK and Cancel below. OK saves the dialog's data (SaveData) and, unless
	/// UpdateProjectOnClosing is off, updates the project. A warning mark with a tip can be shown
	/// where the data is shared with other authors of a team project.
	/// </summary>
	public class D2HBaseForm : Form, IHelpPanelSupport
	{
		protected CollapsibleSplitContainer _splitContainerMain;
		protected Button _btnOK;
		protected Button _btnCancel;
		protected LinkLabel _helpLink;
		protected D2HDynamicHelpPanel _helpPanel;
		protected FormSettingsBase _settings;
		private PictureBox _teamExclamation;
		private ToolTip _toolTip;
		protected bool _updateProjectOnClising = true;

		public D2HBaseForm()
		{
			InitializeComponent();
		}

		#region properties

		/// <summary>
		/// The main window: the dialog's owner, else the running one.
		/// </summary>
		[Browsable(false)]
		public D2HMainForm MainForm
		{
			get { return Owner as D2HMainForm ?? D2HMainForm.FindMainForm(); }
		}

		[Browsable(false)]
		public D2HProject Project
		{
			get { return MainForm == null ? null : MainForm.Project; }
		}

		/// <summary>
		/// Whether OK updates the project (SaveChanges) after the data is saved.
		/// </summary>
		[Browsable(false), DefaultValue(true)]
		public bool UpdateProjectOnClosing
		{
			get { return _updateProjectOnClising; }
			set { _updateProjectOnClising = value; }
		}

		[DefaultValue(true)]
		public bool IsHelpPanelVisible
		{
			get { return !_splitContainerMain.Panel2Collapsed; }
			set
			{
				_splitContainerMain.Panel2Collapsed = !value;
				_helpLink.Text = value ? "Close help" : "Show help";
			}
		}

		public int HelpPanelWidth
		{
			get { return _splitContainerMain.Panel2.Width; }
			set { _splitContainerMain.SplitterDistance = Math.Max(0, _splitContainerMain.Width - _splitContainerMain.SplitterWidth - value); }
		}

		/// <summary>
		/// The narrowest the dialog's own panel gets.
		/// </summary>
		public int MainPanelMinimumWidth
		{
			get { return _splitContainerMain.Panel1MinSize; }
			set { _splitContainerMain.Panel1MinSize = value; }
		}

		#endregion

		#region data

		/// <summary>
		/// Fills the controls from the data (when the dialog loads).
		/// </summary>
		protected virtual void LoadData()
		{
		}

		/// <summary>
		/// Takes the data from the controls; false keeps the dialog open.
		/// </summary>
		protected virtual bool SaveData()
		{
			return true;
		}

		/// <summary>
		/// Saves the project's changes after OK.
		/// </summary>
		protected virtual void UpdateProject()
		{
			UpdateProject(true);
		}

		/// <summary>
		/// Saves the project's changes (with onlyIfChanged, only when there are some).
		/// </summary>
		protected void UpdateProject(bool onlyIfChanged)
		{
			if (Project != null)
				Project.SaveChanges(onlyIfChanged);
		}

		#endregion

		#region team authoring mark

		/// <summary>
		/// Shows (or hides) the mark telling that the data is shared with other authors.
		/// </summary>
		protected void ShowTeamExclamation(bool show)
		{
			_teamExclamation.Visible = show;
			if (!show)
				return;
			Control container = GetTeamExclamationContainer();
			if (_teamExclamation.Parent != container)
				container.Controls.Add(_teamExclamation);
			// at the top right of the panel the mark is about
			Control related = GetTeamExclamationRelatedPanel() ?? container;
			Point corner = container.PointToClient(related.Parent == null ? related.Location : related.Parent.PointToScreen(related.Location));
			_teamExclamation.Location = new Point(Math.Max(0, corner.X + related.Width - _teamExclamation.Width - 4), Math.Max(0, corner.Y + 2));
			_teamExclamation.BringToFront();
			_toolTip.SetToolTip(_teamExclamation, GetTeamExclamationTip());
		}

		protected virtual Control GetTeamExclamationContainer()
		{
			return _splitContainerMain.Panel1;
		}

		protected virtual Control GetTeamExclamationRelatedPanel()
		{
			return null;
		}

		protected virtual string GetTeamExclamationTip()
		{
			return Properties.Resources.sEditSharedItem;
		}

		#endregion

		#region events

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (DesignMode)
				return;
			LoadData();
			// after the data, so that what LoadData creates (pages, groups) takes the settings too
			if (_settings != null)
				_settings.Load();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (_settings != null && !DesignMode)
				_settings.Save();
			base.OnFormClosed(e);
		}

		private void _btnOK_Click(object sender, EventArgs e)
		{
			if (!SaveData())
				return;
			if (_updateProjectOnClising)
				UpdateProject();
			DialogResult = DialogResult.OK;
		}

		private void _helpLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			IsHelpPanelVisible = !IsHelpPanelVisible;
		}

		#endregion

		#region designer

		private void InitializeComponent()
		{
			this._splitContainerMain = new CollapsibleSplitContainer();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this._helpLink = new LinkLabel();
			this._helpPanel = new D2HDynamicHelpPanel();
			this._teamExclamation = new PictureBox();
			this._toolTip = new ToolTip();
			((ISupportInitialize)(this._splitContainerMain)).BeginInit();
			this._splitContainerMain.Panel2.SuspendLayout();
			this._splitContainerMain.SuspendLayout();
			this.SuspendLayout();
			// _splitContainerMain: the dialog's controls left, the help right (kept its width)
			this._splitContainerMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._splitContainerMain.FixedPanel = FixedPanel.Panel2;
			this._splitContainerMain.Location = new Point(12, 12);
			this._splitContainerMain.Name = "_splitContainerMain";
			this._splitContainerMain.Panel2.Controls.Add(this._helpPanel);
			this._splitContainerMain.Size = new Size(560, 400);
			this._splitContainerMain.SplitterDistance = 320;
			this._splitContainerMain.TabIndex = 0;
			// _helpPanel
			this._helpPanel.Dock = DockStyle.Fill;
			this._helpPanel.Name = "_helpPanel";
			this._helpPanel.TabIndex = 0;
			// _btnOK
			this._btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this._btnOK.Location = new Point(416, 424);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.TabIndex = 1;
			this._btnOK.Text = "OK";
			this._btnOK.Click += new EventHandler(this._btnOK_Click);
			// _btnCancel
			this._btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(497, 424);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.TabIndex = 2;
			this._btnCancel.Text = "Cancel";
			// _helpLink
			this._helpLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this._helpLink.AutoSize = true;
			this._helpLink.Location = new Point(12, 429);
			this._helpLink.Name = "_helpLink";
			this._helpLink.TabIndex = 3;
			this._helpLink.TabStop = true;
			this._helpLink.Text = "Close help";
			this._helpLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this._helpLink_LinkClicked);
			// _teamExclamation
			this._teamExclamation.Image = Properties.Resources.warning_16x16;
			this._teamExclamation.Size = new Size(16, 16);
			this._teamExclamation.Visible = false;
			// D2HBaseForm
			this.AcceptButton = this._btnOK;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(584, 459);
			this.Controls.Add(this._splitContainerMain);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._helpLink);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "D2HBaseForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this._splitContainerMain.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this._splitContainerMain)).EndInit();
			this._splitContainerMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
