/*
 * Shows one image radio button per ConverterType, built from a table of type, text and image. The
 * checked button's Tag is the chosen type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.D2H;

namespace DocToHelpUI
{
	/// <summary>
	/// Asks which kind of existing help project to convert into a new project. Opened from the
	/// getting started wizard, it has a Back button that returns to the wizard (DialogResult.No).
	/// </summary>
	[ToolboxItem(false)]
	public class D2HConverterForm : Form
	{
		private Label _lblPrompt;
		private RadioButton[] _options;
		private Button _btnBack;
		private Button _btnOK;
		private Button _btnCancel;
		private bool _showBackButton;

		public D2HConverterForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The kind of project chosen.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConverterType ConverterType
		{
			// Returns the Tag of the first checked option, or WexTech if none is checked.
			get
			{
				foreach (RadioButton option in _options)
					if (option.Checked)
						return (ConverterType)option.Tag;
				return ConverterType.WexTech;
			}
			set
			{
				// A value that matches no Tag leaves every option unchecked, so the getter then
				// reports WexTech.
				foreach (RadioButton option in _options)
					option.Checked = (ConverterType)option.Tag == value;
			}
		}

		/// <summary>
		/// Shows the Back button (when opened from the getting started wizard).
		/// </summary>
		[DefaultValue(false)]
		public bool ShowBackButton
		{
			get { return _showBackButton; }
			set
			{
				_showBackButton = value;
				_btnBack.Visible = value;
			}
		}

		/// <summary>
		/// With five options the rows sit at 40 to 200, the buttons at 48 + 5 × 40 = 248, and the
		/// client height is 284.
		/// </summary>
		private void InitializeComponent()
		{
			this._lblPrompt = new Label();
			this._btnBack = new Button();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this.SuspendLayout();

			this._lblPrompt.AutoSize = true;
			this._lblPrompt.Location = new Point(12, 12);
			this._lblPrompt.Text = "Choose the kind of help project to convert:";
			this.Controls.Add(this._lblPrompt);

			object[][] options = new object[][]
			{
				new object[] { ConverterType.WexTech, Properties.Resources.sConvertD2H, Properties.Resources.WexTech_32x32 },
				new object[] { ConverterType.RoboHtml, Properties.Resources.sConvertRHHtml, Properties.Resources.RoboHtml_32x32 },
				new object[] { ConverterType.HtmlHelp, Properties.Resources.sConvertHtml, Properties.Resources.htmlhelp_32x32 },
				new object[] { ConverterType.RoboWord, Properties.Resources.sConvertRHWord, Properties.Resources.RoboHelp_32x32 },
				new object[] { ConverterType.WinHelp, Properties.Resources.sConvertWinHelp, Properties.Resources.winhelp_32x32 },
			};
			this._options = new RadioButton[options.Length];
			for (int i = 0; i < options.Length; i++)
			{
				RadioButton option = new RadioButton();
				option.Tag = options[i][0];
				option.Text = (string)options[i][1];
				option.Image = (Image)options[i][2];
				option.ImageAlign = ContentAlignment.MiddleLeft;
				option.TextImageRelation = TextImageRelation.ImageBeforeText;
				option.Location = new Point(24, 40 + i * 40);
				option.Size = new Size(360, 38);
				option.Checked = i == 0;
				option.DoubleClick += new EventHandler(this.option_DoubleClick);
				this._options[i] = option;
				this.Controls.Add(option);
			}

			int top = 48 + options.Length * 40;
			this._btnBack.Text = "< &Back";
			this._btnBack.Location = new Point(140, top);
			this._btnBack.DialogResult = DialogResult.No;
			this._btnBack.Visible = false;
			this._btnOK.Text = Properties.Resources.sConvert;
			this._btnOK.Location = new Point(221, top);
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnCancel.Text = "Cancel";
			this._btnCancel.Location = new Point(302, top);
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add(this._btnBack);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);

			this.AcceptButton = this._btnOK;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(392, top + 36);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Font = C1.Util.UIUtils.GetDefaultFont();
			this.Name = "D2HConverterForm";
			this.Text = Properties.Resources.sApplicationName;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void option_DoubleClick(object sender, EventArgs e)
		{
			((RadioButton)sender).Checked = true;
			// Setting DialogResult closes a modal dialog, so a double-click both selects and
			// accepts.
			DialogResult = DialogResult.OK;
		}
	}
}
