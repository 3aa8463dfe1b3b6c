/*
 * Modal message dialog that works like MessageBox. A Show overload sets the message, which makes
 * the form taller when the text needs it, then remaps the fixed OK, No and Cancel buttons for the
 * requested button set, picks an icon from the image list and calls ShowDialog. The ShowException
 * helpers put the exception's stack trace into the collapsible details area and show its message
 * with an Error icon, disposing the box once it closes. The details button and the check box share
 * one spot, and DetailsText or NotShowAgainEnabled decides which of them appears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace C1.Util
{
	using C1.Util.Localization;

	[System.Runtime.InteropServices.ComVisible(false)]
	internal class InfoBox : Form
	{
		/// <summary>
		/// X position of the message label when an icon is shown: the picture ends at 12 + 32 = 44,
		/// leaving an 8 pixel gap.
		/// </summary>
		private const int dhLabelLeft = 52;

		/// <summary>
		/// Localized once, when the type is first used, and applied by SetButtons and the details
		/// pane.
		/// </summary>
		private static readonly string Yes = C1Localizer.GetD2HString("Yes");
		private static readonly string No = C1Localizer.GetD2HString("No");
		private static readonly string Retry = C1Localizer.GetD2HString("Retry");
		private static readonly string Details = C1Localizer.GetD2HString("Details");

		private TextBox _detailsTextBox;
		private bool _detailsShown = false;
		private Label label;
		private CheckBox checkBox;
		private ImageList imageList;
		private Label picture;
		private Button buttonOK;
		private Button buttonCancel;
		private Button buttonNo;
		private Button buttonDetails;
		private IContainer components;

		public static DialogResult ShowException(Form owner, Exception e)
		{
			using(InfoBox box = new InfoBox())
			{
				// A non-empty stack trace makes the Details button visible and hides the check
				// box.
				box.DetailsText = e.StackTrace;
				// With an owner, the dialog takes the owner's title and keeps the designer's
				// CenterParent position; without one it centers on the screen.
				if (owner != null)
					box.Caption = owner.Text;
				else 
					box.StartPosition = FormStartPosition.CenterScreen;
				return box.Show(owner, e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public static DialogResult ShowException(string caption, Exception e)
		{
			using(InfoBox box = new InfoBox())
			{
				box.DetailsText = e.StackTrace;
				box.Caption = caption;
				box.StartPosition = FormStartPosition.CenterScreen;
				return box.Show(null, e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private string _detailsText = string.Empty;

		public InfoBox()
		{
			InitializeComponent();

			// The font is replaced after the designer code runs and before localization, so
			// localization works on controls that already use the final font.
			Font = UIUtils.GetDefaultFont();
			C1Localizer.LocalizeD2HInheritedForm(this, components);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		// ReSharper disable InconsistentNaming
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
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
			this.label.Location = new System.Drawing.Point(52 + 8, 8);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(332 + 24, 104);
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
			this.buttonOK.DialogResult = DialogResult.OK;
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
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(336, 128);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonNo
			// 
			this.buttonNo.DialogResult = DialogResult.No;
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
		// ReSharper restore InconsistentNaming
		#endregion

		public string Information
		{
			get
			{
				return label.Text;
			}
			set
			{
				// Capping the label's width at its current width makes PreferredHeight measure the
				// wrapped text. delta is the room left between the label's bottom and the buttons,
				// keeping a 16 pixel margin. Example: OK top 128, label top 8, preferred height
				// 130 gives delta = 128 - 16 - 138 = -26, so the form grows by 26 and each
				// bottom-row control moves down to 154.
				label.MaximumSize = new Size(label.Width, Height);
				label.Text = value;
				int delta = buttonOK.Top - 16 - (label.PreferredHeight + label.Top);
				if(delta < 0)
				{
					label.Height = label.PreferredHeight;
					Height -= delta;
					buttonOK.Top -= delta;
					buttonNo.Top -= delta;
					buttonDetails.Top -= delta;
					buttonCancel.Top -= delta;
					checkBox.Top -= delta;
				}
			}
		}

		public string Caption
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value;
			}
		}

		public bool NotShowAgain
		{
			get
			{
				return checkBox.Checked;
			}
			set
			{
				checkBox.Checked = value;
			}
		}

		public bool NotShowAgainEnabled
		{
			get
			{
				return checkBox.Enabled;
			}
			set
			{
				if (value)
				{
					checkBox.Visible = true;
					buttonDetails.Visible = false;
				}
				checkBox.Enabled = value;
			}
		}

		public string DetailsText
		{
			get
			{
				return _detailsText;
			}
			set
			{
				// An empty or null value shows the check box in place of the Details button.
				buttonDetails.Visible = !string.IsNullOrEmpty(value);
				checkBox.Visible = string.IsNullOrEmpty(value);
				_detailsText = value;
			}
		}

		public DialogResult Show(IWin32Window owner)
		{
			// Runs the dialog with the text, buttons and icon it already has.
			return ShowDialog(owner);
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
			// The message is set first, so the form height is already final when the dialog opens.
			Information = information;
			SetButtons(buttons);
			SetIcon(icon);
			return ShowDialog(owner);
		}

		private void SetButtons(MessageBoxButtons buttons)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OK:
					// With only OK, Esc also returns OK, and OK moves into Cancel's right-hand
					// slot (x 336).
					buttonCancel.Visible = false;
					CancelButton = buttonOK;
					buttonOK.Left = buttonCancel.Left;
					break;
				case MessageBoxButtons.OKCancel:
				// AbortRetryIgnore keeps the OK/Cancel pair.
				case MessageBoxButtons.AbortRetryIgnore:
					//leave defaults
					break;
				case MessageBoxButtons.RetryCancel:
					buttonOK.Text = Retry;
					buttonOK.DialogResult = DialogResult.Retry;
					break;
				case MessageBoxButtons.YesNo:
					buttonOK.Text = Yes;
					buttonOK.DialogResult = DialogResult.Yes;
					buttonCancel.Text = No;
					// Cancel stays the form's CancelButton, so Esc returns No.
					buttonCancel.DialogResult = DialogResult.No;
					break;
				case MessageBoxButtons.YesNoCancel:
					buttonOK.Text = Yes;
					buttonOK.DialogResult = DialogResult.Yes;
					// OK moves one button width plus the No–Cancel gap to the left of No: 256 - 75
					// - (336 - 331) = 176, giving Yes 176, No 256, Cancel 336.
					buttonOK.Left = buttonNo.Left - buttonNo.Width - (buttonCancel.Left - buttonNo.Right);
					buttonNo.Visible = true;
					buttonNo.Text = No;
					break;
			}
		}

		public void SetIcon(MessageBoxIcon icon)
		{
			// Because enum values are shared, Asterisk, Exclamation, Hand and Stop map the same
			// way as Information, Warning and Error. Any other value, such as None, leaves -1,
			// which shows no image and moves the label left into the icon column.
			int iconIndex = -1;
			switch (icon)
			{
				case MessageBoxIcon.Information:
					iconIndex = 0;
					break;
				case MessageBoxIcon.Warning:
					iconIndex = 1;
					break;
				case MessageBoxIcon.Question:
					iconIndex = 2;
					break;
				case MessageBoxIcon.Error:
					iconIndex = 3;
					break;
			}
			if (iconIndex == -1)
				label.Left = picture.Left;
			else
				label.Left = dhLabelLeft;

			picture.ImageIndex = iconIndex;
			// The label then stretches to Cancel's right edge, for example 411 - 52 = 359 with an
			// icon.
			label.Width = buttonCancel.Right - label.Left;
		}

		private void buttonDetails_Click(object sender, EventArgs e)
		{
			if (_detailsShown)
			{
				// Doubling and then halving gives back the collapsed height, as long as nothing
				// else resizes the form in between.
				Height /= 2;
			}
			else
			{
				Height *= 2;
				// The text box is created on the first expand and kept afterwards. It fills the
				// lower half of the doubled client area, with 10 pixel margins.
				if (_detailsTextBox == null)
				{
					_detailsTextBox = new TextBox();
					_detailsTextBox.Multiline = true;
					_detailsTextBox.ReadOnly = true;
					_detailsTextBox.BackColor = BackColor;
					_detailsTextBox.WordWrap = false;
					_detailsTextBox.Text = Details;
					_detailsTextBox.ScrollBars = ScrollBars.Both;

					Controls.Add(_detailsTextBox);
					_detailsTextBox.Bounds = new Rectangle(10,
						ClientRectangle.Height / 2,
						ClientRectangle.Width - 20, ClientRectangle.Height / 2 - 10);
				}
				_detailsTextBox.Text = _detailsText;
			}
			_detailsShown = !_detailsShown;
			// The arrow image is mirrored on every toggle, so its direction follows the expanded
			// or collapsed state.
			buttonDetails.Image.RotateFlip(RotateFlipType.Rotate180FlipX);
			buttonDetails.Refresh();
		}
	}
}
