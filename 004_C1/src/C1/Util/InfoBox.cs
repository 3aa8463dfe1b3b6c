/*
 * Shows a modal message dialog with an optional icon, a text label, OK and Cancel buttons and a
 * "don't show again" check box. Every Show overload that takes text ends in the five-argument
 * overload. That overload sets the label, reshapes the buttons and picks the icon before calling
 * ShowDialog. Missing arguments default to no owner, a single OK button and the information icon.
 * Callers read NotShowAgain after the dialog closes to learn whether the box was ticked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Runtime.InteropServices;
using C1.Util.Localization;
using System.Windows.Forms;


namespace C1.Util
{
	[ComVisible(false)]
	internal class InfoBox : System.Windows.Forms.Form
	{
		#region Designer
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.CheckBox checkBox;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label picture;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager resources = new ResourceManager(typeof(InfoBox));
			this.label = new System.Windows.Forms.Label();
			this.checkBox = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.picture = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.FlatStyle = FlatStyle.System;
			this.label.Location = new System.Drawing.Point(60, 8);
			this.label.Name = "label";
			this.label.UseMnemonic = false;
			this.label.Size = new System.Drawing.Size(356, 104);
			this.label.TabIndex = 1;
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox
			// 
			this.checkBox.FlatStyle = FlatStyle.System;
			this.checkBox.Location = new System.Drawing.Point(12, 128);
			this.checkBox.Name = "checkBox";
			this.checkBox.Size = new System.Drawing.Size(236, 24);
			this.checkBox.TabIndex = 4;
			this.checkBox.Text = "&Don\'t show me this again";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(256, 128);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// picture
			// 
			this.picture.Image = ((System.Drawing.Bitmap)(resources.GetObject("picture.Image")));
			this.picture.ImageIndex = 0;
			this.picture.ImageList = this.imageList;
			this.picture.Location = new System.Drawing.Point(12, 24);
			this.picture.Name = "picture";
			this.picture.Size = new System.Drawing.Size(32, 32);
			this.picture.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(336, 128);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// InfoBox
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(426, 160);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonCancel,
																		  this.buttonOK,
																		  this.checkBox,
																		  this.label,
																		  this.picture});
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InfoBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Information";
			this.ResumeLayout(false);

		}
		#endregion

		private const int dhLabelLeft = 52;

		/// <summary>
		/// These strings are looked up once, when the type is first used.
		/// </summary>
		static readonly string Yes = C1Localizer.GetD2HString("Yes");
		static readonly string No = C1Localizer.GetD2HString("No");
		static readonly string Retry = C1Localizer.GetD2HString("Retry");

		public InfoBox()
		{
			// The order matters. Controls must exist before scaling and localization walk them,
			// and AutoScaleMode is set to None before FormScaler.Scale runs.
			InitializeComponent();				
			PostInitializeComponent();
			FormScaler.Scale(this);
			C1Localizer.LocalizeD2HInheritedForm(this, components);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void PostInitializeComponent()
		{
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		}
		#region Properties

		public string Information
		{
			get { return label.Text; }
			set { label.Text = value; }
		}

		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		public bool NotShowAgain
		{
			get { return checkBox.Checked; }
			set { checkBox.Checked = value; }
		}

		public bool NotShowAgainEnabled
		{
			get { return checkBox.Enabled; }
			set { checkBox.Enabled = value; }
		}

		#endregion
		#region Show

		/// <summary>
		/// Shows the dialog as it stands, without changing its text, buttons or icon.
		/// </summary>
		public DialogResult Show(IWin32Window owner)
		{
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
			Information = information;
			SetButtons(buttons);
			SetIcon(icon);
			return ShowDialog(owner);
		}
		#endregion
		/// <summary>
		/// Only OK, RetryCancel and YesNo change the layout; other values keep the designer's OK
		/// and Cancel buttons. These changes are not reverted, so a reused instance keeps them.
		/// </summary>
		private void SetButtons(MessageBoxButtons buttons)
		{
			switch ( buttons )
			{
				case MessageBoxButtons.OK:
				{
					// With a single button, Escape also returns OK, and OK moves into Cancel's
					// place at the right edge.
					buttonCancel.Visible = false;
					CancelButton = buttonOK;
					buttonOK.Left = buttonCancel.Left;
					break;
				}
				case MessageBoxButtons.RetryCancel:
				{
					buttonOK.Text = Retry;
					buttonOK.DialogResult = DialogResult.Retry;
					break;
				}
				case MessageBoxButtons.YesNo:
				{
					buttonOK.Text = Yes;
					buttonOK.DialogResult = DialogResult.Yes;
					buttonCancel.Text = No;
					buttonCancel.DialogResult = DialogResult.No;
					break;
				}
			}
		}

		public void SetIcon(MessageBoxIcon icon)
		{
			int index = -1;
			switch ( icon )
			{
				case MessageBoxIcon.Information:
				{
					index = 0;
					break;
				}
				case MessageBoxIcon.Warning: 
				{
					index = 1;
					break;
				}
				case MessageBoxIcon.Question:
				{
					index = 2;
					break;
				}
				case MessageBoxIcon.Error:
				{
					index = 3;
					break;
				}
			}
			// Icons other than Information, Warning, Question and Error leave the index at -1.
			// That clears the picture and moves the label left over its spot.
			if ( index == -1 )
			{
				label.Left = picture.Left;
			}
			else
			{
				label.Left = dhLabelLeft;
			}
			picture.ImageIndex = index;
			// Stretches the label to the Cancel button's right edge. With the designer sizes this
			// is 416 - 52 = 364 pixels with an icon, or 416 - 12 = 404 without one.
			label.Width = buttonCancel.Right - label.Left;
		}
	}
}
