/*
 * Backup-retention options edited through a user control, read and written by callers through four
 * properties that map straight onto its check boxes and number box. The controls depend on each
 * other: the count and surplus-removal options become usable only after limiting is turned on, and
 * the confirmation option only after surplus removal is also turned on. Setting the properties
 * from code raises the same CheckedChanged handlers as clicking, so the enabled states stay
 * consistent either way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.GUI
{
	public class BackupSettings : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox chbRestrictItemsCount;
		private System.Windows.Forms.NumericUpDown nudLimitCount;
		private System.Windows.Forms.Label lblLimit;
		private System.Windows.Forms.CheckBox chbAllowRemoveSurplus;
		private System.Windows.Forms.CheckBox chbNeedConfirmation;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BackupSettings()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.Font = C1.Util.UIUtils.GetDefaultFont();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chbRestrictItemsCount = new System.Windows.Forms.CheckBox();
			this.nudLimitCount = new System.Windows.Forms.NumericUpDown();
			this.lblLimit = new System.Windows.Forms.Label();
			this.chbAllowRemoveSurplus = new System.Windows.Forms.CheckBox();
			this.chbNeedConfirmation = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.nudLimitCount)).BeginInit();
			this.SuspendLayout();
			// 
			// chbRestrictItemsCount
			// 
			this.chbRestrictItemsCount.Location = new System.Drawing.Point(8, 8);
			this.chbRestrictItemsCount.Name = "chbRestrictItemsCount";
			this.chbRestrictItemsCount.Size = new System.Drawing.Size(304, 24);
			this.chbRestrictItemsCount.TabIndex = 0;
			this.chbRestrictItemsCount.Text = "&Limit the number of backups for each file";
			this.chbRestrictItemsCount.CheckedChanged += new System.EventHandler(this.chbRestrictItemsCount_CheckedChanged);
			// 
			// nudLimitCount
			// 
			this.nudLimitCount.Enabled = false;
			this.nudLimitCount.Location = new System.Drawing.Point(160, 40);
			this.nudLimitCount.Maximum = new System.Decimal(new int[] {
																																 9999999,
																																 0,
																																 0,
																																 0});
			this.nudLimitCount.Name = "nudLimitCount";
			this.nudLimitCount.Size = new System.Drawing.Size(88, 20);
			this.nudLimitCount.TabIndex = 2;
			this.nudLimitCount.Value = new System.Decimal(new int[] {
																																5,
																																0,
																																0,
																																0});
			// 
			// lblLimit
			// 
			this.lblLimit.Enabled = false;
			this.lblLimit.Location = new System.Drawing.Point(8, 40);
			this.lblLimit.Name = "lblLimit";
			this.lblLimit.Size = new System.Drawing.Size(144, 21);
			this.lblLimit.TabIndex = 1;
			this.lblLimit.Text = "&Number of backups kept:";
			// 
			// chbAllowRemoveSurplus
			// 
			this.chbAllowRemoveSurplus.Enabled = false;
			this.chbAllowRemoveSurplus.Location = new System.Drawing.Point(8, 72);
			this.chbAllowRemoveSurplus.Name = "chbAllowRemoveSurplus";
			this.chbAllowRemoveSurplus.Size = new System.Drawing.Size(304, 24);
			this.chbAllowRemoveSurplus.TabIndex = 3;
			this.chbAllowRemoveSurplus.Text = "&Allow users to delete old backups in check-in";
			this.chbAllowRemoveSurplus.CheckedChanged += new System.EventHandler(this.chbAllowRemoveSurplus_CheckedChanged);
			// 
			// chbNeedConfirmation
			// 
			this.chbNeedConfirmation.Enabled = false;
			this.chbNeedConfirmation.Location = new System.Drawing.Point(27, 99);
			this.chbNeedConfirmation.Name = "chbNeedConfirmation";
			this.chbNeedConfirmation.Size = new System.Drawing.Size(280, 24);
			this.chbNeedConfirmation.TabIndex = 4;
			this.chbNeedConfirmation.Text = "Ask user &confirmation to delete backups";
			// 
			// BackupSettings
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.chbNeedConfirmation);
			this.Controls.Add(this.chbAllowRemoveSurplus);
			this.Controls.Add(this.lblLimit);
			this.Controls.Add(this.nudLimitCount);
			this.Controls.Add(this.chbRestrictItemsCount);
			this.Name = "BackupSettings";
			this.Size = new System.Drawing.Size(320, 128);
			((System.ComponentModel.ISupportInitialize)(this.nudLimitCount)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void chbRestrictItemsCount_CheckedChanged(object sender, System.EventArgs e)
		{
			// The chained assignment gives the label, the count box and the surplus check box the
			// same enabled state as the limit check box, so turning limiting off greys out
			// everything below it.
			chbAllowRemoveSurplus.Enabled = lblLimit.Enabled = nudLimitCount.Enabled = chbRestrictItemsCount.Checked;
			// Confirmation is usable only when surplus removal is both enabled and checked; for
			// example, limit on with surplus unchecked leaves it disabled.
			chbNeedConfirmation.Enabled = chbAllowRemoveSurplus.Enabled && chbAllowRemoveSurplus.Checked;
		}

		private void chbAllowRemoveSurplus_CheckedChanged(object sender, System.EventArgs e)
		{
			// The limit check box is not tested here because surplus removal can only be clicked
			// while it is already enabled by that check box.
			chbNeedConfirmation.Enabled = chbAllowRemoveSurplus.Checked;
		}

		public bool UseLimitation
		{
			get
			{
				return chbRestrictItemsCount.Checked;
			}
			set
			{
				// Assigning Checked raises CheckedChanged when the value changes, so the dependent
				// controls are enabled or disabled exactly as on a click.
				chbRestrictItemsCount.Checked = value;
			}
		}

		public bool RemoveSurplusCopies
		{
			get
			{
				return chbAllowRemoveSurplus.Checked;
			}
			set
			{
				chbAllowRemoveSurplus.Checked = value;
			}
		}

		public int Limit
		{
			get
			{
				// NumericUpDown holds a decimal; the cast is lossless because the box has no
				// decimal places and its maximum is 9999999.
				return (int)nudLimitCount.Value;
			}
			set
			{
				// NumericUpDown throws ArgumentOutOfRangeException for values outside its range,
				// which here is 0 to 9999999.
				nudLimitCount.Value = value;
			}
		}

		public bool UseConfirmationToRemove
		{
			get
			{
				return chbNeedConfirmation.Checked;
			}
			set
			{
				chbNeedConfirmation.Checked = value;
			}
		}
	}
}
