/*
 * Modal dialog that asks what to do with a document before it is opened: check it out, open it
 * read-only, or cancel. The buttons return Retry, Yes and Cancel as the dialog result, which the
 * caller reads after showing the form. Enter picks check-out and Escape cancels.
 */
namespace C1.D2H.Multiuser.GUI
{
	using System.ComponentModel;
	using System.Windows.Forms;

	public class frmOpenDocument : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Label lblSeparator;
		private System.Windows.Forms.Panel pnlBody;
		private System.Windows.Forms.Button btnSpecialAction;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnNo;

		private System.ComponentModel.Container components = null;

		public frmOpenDocument(string fileName)
		{
			InitializeComponent();
			// Set after InitializeComponent so it replaces the designer font on the whole form.
			Font = C1.Util.UIUtils.GetDefaultFont();
			// The file name fills the first placeholder of the message format.
			lblMessage.Text = string.Format(Const.Messages.CheckoutDocumentBeforeOpen, fileName);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblSeparator = new System.Windows.Forms.Label();
			this.pnlBody = new System.Windows.Forms.Panel();
			this.btnSpecialAction = new System.Windows.Forms.Button();
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.pnlBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMessage.Location = new System.Drawing.Point(8, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(398, 62);
			this.lblMessage.TabIndex = 0;
			// 
			// lblSeparator
			// 
			this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSeparator.Location = new System.Drawing.Point(0, 80);
			this.lblSeparator.Name = "lblSeparator";
			this.lblSeparator.Size = new System.Drawing.Size(408, 2);
			this.lblSeparator.TabIndex = 1;
			// 
			// pnlBody
			// 
			this.pnlBody.Controls.Add(this.lblMessage);
			this.pnlBody.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBody.Location = new System.Drawing.Point(0, 0);
			this.pnlBody.Name = "pnlBody";
			this.pnlBody.Padding = new System.Windows.Forms.Padding(8, 16, 2, 2);
			this.pnlBody.Size = new System.Drawing.Size(408, 80);
			this.pnlBody.TabIndex = 2;
			// 
			// btnSpecialAction
			// 
			this.btnSpecialAction.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnSpecialAction.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.btnSpecialAction.Location = new System.Drawing.Point(144, 89);
			this.btnSpecialAction.Name = "btnSpecialAction";
			this.btnSpecialAction.Size = new System.Drawing.Size(75, 23);
			this.btnSpecialAction.TabIndex = 3;
			this.btnSpecialAction.Text = "Check Out";
			// 
			// btnYes
			// 
			this.btnYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.Location = new System.Drawing.Point(224, 89);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(96, 23);
			this.btnYes.TabIndex = 4;
			this.btnYes.Text = "Open Read-Only";
			// 
			// btnNo
			// 
			this.btnNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnNo.Location = new System.Drawing.Point(328, 89);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(75, 23);
			this.btnNo.TabIndex = 5;
			this.btnNo.Text = "Cancel";
			// 
			// frmOpenDocument
			// 
			this.AcceptButton = this.btnSpecialAction;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnNo;
			this.ClientSize = new System.Drawing.Size(408, 119);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.btnSpecialAction);
			this.Controls.Add(this.lblSeparator);
			this.Controls.Add(this.pnlBody);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOpenDocument";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VelteNor Doc-To-Help";
			this.pnlBody.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
