namespace C1.D2H.Multiuser.VersionControl.TFS
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Microsoft.TeamFoundation.VersionControl.Client;

	/// <summary>
	/// Summary description for TFSChangesetForm.
	/// </summary>
	internal class TFSChangesetForm : Form
	{
		Changeset _changeset = null;

		TFSFormSettings _settings = null;
		

		/// <summary>
		/// Initializes a new instance of the <see cref="TFSChangesetForm"/> class.
		/// </summary>
		/// <param name="manager">The manager.</param>
		/// <param name="changeset">The changeset.</param>
		public TFSChangesetForm(TFSVersionControlProject manager, Changeset changeset)
		{
			InitializeComponent();

			// C1 11403 - truetype font is changed from Microsoft Sans Serif to Tahoma in DEX applications
			this.Font = C1.Util.UIUtils.GetDefaultFont();

			// The changeset may be null; OnLoad then disables the detail control and leaves the
			// title number blank.
			_changeset = changeset;
			
			_settings = new TFSFormSettings(this);

			this.ucChangeset.Project = manager;
			this.ucChangeset.CommentChanged += new EventHandler(changeset_CommentChanged);
			this.btnApply.Click += new EventHandler(btnApply_Click);
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Form.Closing"/> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				// Only a user-initiated close prompts. With unsaved edits, No closes and drops
				// them, Cancel keeps the form open, and Yes closes only if the save succeeds.
				e.Cancel = !UpdateChangeset(MessageBoxButtons.YesNoCancel);
			}

			base.OnFormClosing(e);
		}
		
		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Form.Closed"/> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Save still enabled means an edit was never saved, so the result is Cancel. A form
			// closed with no edit at all also reports OK, since Save starts disabled.
			this.DialogResult = (this.btnApply.Enabled) ? DialogResult.Cancel : DialogResult.OK;			
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Form.Load"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			// Set before base.OnLoad so the changeset is in place before Load handlers run.
			this.ucChangeset.Changeset = _changeset;
			this.ucChangeset.Enabled = _changeset != null;
			// Fills the designer title "Details for Changeset #{0}"; for example, id 42 gives
			// "Details for Changeset #42".
			this.Text = string.Format(this.Text, (_changeset != null) ? _changeset.ChangesetId.ToString() : string.Empty);

			base.OnLoad(e);
		}
		
		#region Event Handling
		
		/// <summary>
		/// Handles the CommentChanged event of the changeset control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void changeset_CommentChanged(object sender, EventArgs e)
		{
			// Save being enabled is the form's only record of unsaved edits; closing and the
			// dialog result both read it.
			this.btnApply.Enabled = true;
		}
		
		/// <summary>
		/// Handles the Click event of the btnApply control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnApply_Click(object sender, EventArgs e)
		{
			UpdateChangeset();
		}
		
		#endregion
		
		#region Constituent Behaviors

		/// <summary>
		/// Updates the changeset.
		/// </summary>
		/// <param name="buttons">The buttons.</param>
		private bool UpdateChangeset(MessageBoxButtons buttons)
		{
			// Prompts only when there are unsaved edits; otherwise the close goes ahead.
			if (this.btnApply.Enabled)
			{
				DialogResult result = MessageBox.Show(this, Const.PromtUpdateChanges, Workaround.sApplicationName, buttons, MessageBoxIcon.Question);
				if (result == DialogResult.No)
				{
					return true;
				}
				if (result == DialogResult.Cancel)
				{
					return false;
				}

				return UpdateChangeset();
			}
			
			return true;
		}

		/// <summary>
		/// Updates the changeset.
		/// </summary>
		/// <returns></returns>
		private bool UpdateChangeset()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				
				this.ucChangeset.UpdateChangeset();
				// Cleared only after the update succeeds, so a failed save keeps the edits marked
				// unsaved.
				this.btnApply.Enabled = false;
				
				return true;
			}
			catch (Exception ex)
			{
				// The failure is reported here and false is returned, which keeps the form open
				// when called while closing.
				MessageBox.Show(this, ex.Message, Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		
		#endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CancelBtn = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.ucChangeset = new C1.D2H.Multiuser.VersionControl.TFS.ucChangeset();
			this.SuspendLayout();
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(499, 369);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnApply.Enabled = false;
			this.btnApply.Location = new System.Drawing.Point(418, 369);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "&Save";
			this.btnApply.UseVisualStyleBackColor = true;
			// 
			// ucChangeset
			// 
			this.ucChangeset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ucChangeset.Location = new System.Drawing.Point(13, 13);
			this.ucChangeset.Name = "ucChangeset";
			this.ucChangeset.Size = new System.Drawing.Size(561, 345);
			this.ucChangeset.TabIndex = 2;
			// 
			// TFSChangesetForm
			// 
			this.AcceptButton = this.btnApply;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(587, 398);
			this.Controls.Add(this.ucChangeset);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.CancelBtn);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(420, 320);
			this.Name = "TFSChangesetForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "";
			this.Text = "Details for Changeset #{0}";
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button btnApply;
		private ucChangeset ucChangeset;
	}
}
