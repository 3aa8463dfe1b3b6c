/*
 * Shows a modal message dialog with localized button texts, an optional icon, a 'don't show again'
 * check box and an expandable details pane. Every Show overload ends in the five-argument Show,
 * which sets the text and grows the form if needed, then rearranges the buttons, then picks the
 * icon, and only then opens the dialog. Button and layout changes are never reset, so one instance
 * suits one Show call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util.Localization;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace C1.Util
{
	/// <summary>
	/// utility class with message-box displaying
	/// </summary>
	[ComVisible(false)]
	internal class InfoBox : Form
	{
		private const int dhLabelLeft = 52; // Label left position when using picture box

		private static readonly string Yes = C1Localizer.GetD2HString("Yes");
		private static readonly string No = C1Localizer.GetD2HString("No");
		private static readonly string Retry = C1Localizer.GetD2HString("Retry");
		private static readonly string Details = C1Localizer.GetD2HString("Details");

		private TextBox _detailsTextBox;
		private bool _detailsShown;

		private Label label;
		private CheckBox checkBox;
		private ImageList imageList;
		private Label picture;
		private Button buttonOK;
		private Button buttonCancel;
		private Button buttonNo;
		private Button buttonDetails;
		private IContainer components;

		#region Static methods

		public static DialogResult ShowException(Form owner, Exception e)
		{
			using (InfoBox b = new InfoBox())
			{
				b.DetailsText = e.StackTrace;
				// With an owner, its title becomes the caption; without one, CenterParent has
				// nothing to center on, so the dialog is centered on the screen.
				if (owner != null)
					b.Caption = owner.Text;
				else
					b.StartPosition = FormStartPosition.CenterScreen;
				return b.Show(owner, e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public static DialogResult ShowException(string caption, Exception e)
		{
			using (InfoBox b = new InfoBox())
			{
				b.DetailsText = e.StackTrace;
				b.Caption = caption;
				b.StartPosition = FormStartPosition.CenterScreen;
				return b.Show(null, e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion Static methods

		#region Constructor

		public InfoBox()
		{
			InitializeComponent();
			this.Font = UIUtils.GetDefaultFont();
			C1Localizer.LocalizeD2HInheritedForm(this, components);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoBox));
			this.label = new System.Windows.Forms.Label();
			this.checkBox = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.picture = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonNo = new System.Windows.Forms.Button();
			this.buttonDetails = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Location = new System.Drawing.Point(60, 8);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(356, 104);
			this.label.TabIndex = 1;
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label.UseMnemonic = false;
			// 
			// checkBox
			// 
			this.checkBox.Location = new System.Drawing.Point(12, 128);
			this.checkBox.Name = "checkBox";
			this.checkBox.Size = new System.Drawing.Size(236, 24);
			this.checkBox.TabIndex = 5;
			this.checkBox.Text = "&Don't show me this again";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(256, 128);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "information_32x32.png");
			this.imageList.Images.SetKeyName(1, "exclamation_32x32.png");
			this.imageList.Images.SetKeyName(2, "qustion_32x32.png");
			this.imageList.Images.SetKeyName(3, "stop_32x32.png");
			// 
			// picture
			// 
			this.picture.ImageIndex = 0;
			this.picture.ImageList = this.imageList;
			this.picture.Location = new System.Drawing.Point(12, 44);
			this.picture.Name = "picture";
			this.picture.Size = new System.Drawing.Size(32, 32);
			this.picture.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(336, 128);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonNo
			// 
			this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonNo.Location = new System.Drawing.Point(256, 128);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(75, 23);
			this.buttonNo.TabIndex = 3;
			this.buttonNo.Text = "No";
			this.buttonNo.Visible = false;
			// 
			// buttonDetails
			// 
			this.buttonDetails.Image = ((System.Drawing.Image)(resources.GetObject("buttonDetails.Image")));
			this.buttonDetails.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDetails.Location = new System.Drawing.Point(12, 128);
			this.buttonDetails.Name = "buttonDetails";
			this.buttonDetails.Size = new System.Drawing.Size(100, 23);
			this.buttonDetails.TabIndex = 6;
			this.buttonDetails.Text = "&Details";
			this.buttonDetails.Visible = false;
			this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
			// 
			// InfoBox
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(426, 160);
			this.Controls.Add(this.buttonDetails);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkBox);
			this.Controls.Add(this.label);
			this.Controls.Add(this.picture);
			this.Controls.Add(this.buttonNo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InfoBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Information";
			this.ResumeLayout(false);

		}

		#endregion Constructor

		#region Properties

		public string Information
		{
			get { return label.Text; }
			set
			{
				// Capping the width makes PreferredHeight the height of the text wrapped to the
				// label's current width.
				label.MaximumSize = new Size(label.Width, this.Height);
				label.Text = value;
				// w is the room left between the text's bottom and a 16-pixel gap above the
				// buttons. Example: buttonOK.Top 128, label.Top 8 and a preferred height of 130
				// give 128 - 16 - 138 = -26, so the label takes 130 and the form and every bottom
				// control move down 26. A positive w changes nothing, so the form never shrinks.
				int w = buttonOK.Top - 16 - (label.PreferredHeight + label.Top);
				if (w < 0)
				{
					label.Height = label.PreferredHeight;
					this.Height -= w;
					buttonOK.Top -= w;
					buttonNo.Top -= w;
					buttonDetails.Top -= w;
					buttonCancel.Top -= w;
					checkBox.Top -= w;
				}
			}
		}

		public string Caption
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		public bool NotShowAgain
		{
			get { return checkBox.Checked; }
			set { checkBox.Checked = value; }
		}

		public bool NotShowAgainEnabled
		{
			get { return checkBox.Enabled; }
			set
			{
				// The check box and the details button share one spot, so showing one hides the
				// other; passing false only disables the box.
				if (value)
				{
					checkBox.Visible = true;
					buttonDetails.Visible = false;
				}
				checkBox.Enabled = value;
			}
		}

		string _detailsText = string.Empty;
		public string DetailsText
		{
			get
			{
				return _detailsText;
			}

			set
			{
				buttonDetails.Visible = !string.IsNullOrEmpty(value);
				checkBox.Visible = string.IsNullOrEmpty(value);
				_detailsText = value;
			} 
		}

		#endregion Properties

		#region Methods

		public DialogResult Show(IWin32Window owner)
		{
			return this.ShowDialog(owner);
		}

		public DialogResult Show(string information)
		{
			return Show(null, information);
		}

		public DialogResult Show(IWin32Window owner, string information)
		{
			return Show(owner, information, MessageBoxButtons.OK);
		}

		public DialogResult Show(IWin32Window owner, string information, MessageBoxButtons buttons)
		{
			return Show(owner, information, buttons, MessageBoxIcon.Information);
		}

		public DialogResult Show(IWin32Window owner, string information, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Information runs first because it moves the buttons down; SetButtons and SetIcon
			// only change left positions and widths, so that shift stays.
			this.Information = information;
			SetButtons(buttons);
			SetIcon(icon);
			return this.ShowDialog(owner);
		}

		private void SetButtons(MessageBoxButtons buttons)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OK:
					buttonCancel.Visible = false;
					// With OK alone, Cancel is hidden, Esc closes with OK, and OK moves into
					// Cancel's right-hand slot.
					this.CancelButton = buttonOK;
					buttonOK.Left = buttonCancel.Left;
					break;

				case MessageBoxButtons.RetryCancel:
					buttonOK.Text = Retry;
					buttonOK.DialogResult = DialogResult.Retry;
					break;

				// The Cancel button becomes No, so Esc returns No, and the separate No button
				// stays hidden. OKCancel and the remaining values keep the designer's OK and
				// Cancel.
				case MessageBoxButtons.YesNo:
					buttonOK.Text = Yes;
					buttonOK.DialogResult = DialogResult.Yes;
					buttonCancel.Text = No;
					buttonCancel.DialogResult = DialogResult.No;
					break;

				case MessageBoxButtons.YesNoCancel:
					buttonOK.Text = Yes;
					buttonOK.DialogResult = DialogResult.Yes;
					// Places Yes one gap left of No. With the designer layout, 256 - 75 - (336 -
					// 331) = 176, so Yes sits at 176, No at 256 and Cancel at 336, each 5 pixels
					// apart.
					buttonOK.Left = buttonNo.Left - buttonNo.Width - (buttonCancel.Left - buttonNo.Right);
					buttonNo.Visible = true;
					buttonNo.Text = No;
					break;
			}
		}

		public void SetIcon(MessageBoxIcon icon)
		{
			// Values outside the four handled cases, such as None, keep -1. That shows no image
			// and moves the text to the icon's left edge (12). Asterisk, Exclamation and Hand
			// share values with the named cases and map the same way.
			int imageIndex = -1;
			switch (icon)
			{
				case MessageBoxIcon.Information:
					imageIndex = 0;
					break;
				case MessageBoxIcon.Warning:
					imageIndex = 1;
					break;
				case MessageBoxIcon.Question:
					imageIndex = 2;
					break;
				case MessageBoxIcon.Error:
					imageIndex = 3;
					break;
			}

			if (imageIndex == -1)
			{
				label.Left = picture.Left;
			}
			else
			{
				label.Left = dhLabelLeft;
			}
			picture.ImageIndex = imageIndex;

			// The text always stretches to Cancel's right edge, for example 411 - 52 = 359 with an
			// icon.
			label.Width = buttonCancel.Right - label.Left;
		}

		#endregion Methods

		#region GUI events

		private void buttonDetails_Click(object sender, EventArgs e)
		{
			if (_detailsShown)
			{
				this.Height /= 2;
			}
			else
			{
				this.Height *= 2;

				if (_detailsTextBox == null)
				{
					_detailsTextBox = new TextBox();
					_detailsTextBox.Multiline = true;
					_detailsTextBox.ReadOnly = true;
					_detailsTextBox.BackColor = this.BackColor;
					_detailsTextBox.WordWrap = false;
					_detailsTextBox.Text = Details;
					_detailsTextBox.ScrollBars = ScrollBars.Both;
					this.Controls.Add(_detailsTextBox);

					_detailsTextBox.Bounds = new Rectangle(10, this.ClientRectangle.Height / 2, this.ClientRectangle.Width - 20, this.ClientRectangle.Height / 2 - 10);
				}

				_detailsTextBox.Text = _detailsText;

			}
			_detailsShown = !_detailsShown;
			// Rotating 180 degrees and flipping X amounts to a vertical flip, so the arrow image
			// turns over on each toggle.
			buttonDetails.Image.RotateFlip(RotateFlipType.Rotate180FlipX);
			buttonDetails.Refresh();
		}

		#endregion GUI events

	}
}
