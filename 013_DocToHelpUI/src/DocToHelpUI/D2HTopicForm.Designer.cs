namespace DocToHelpUI
{
	partial class D2HTopicForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this._page = new DocToHelpUI.TopicProperties();
			this._panel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
			this._splitContainerMain.Panel1.SuspendLayout();
			this._splitContainerMain.Panel2.SuspendLayout();
			this._splitContainerMain.SuspendLayout();
			this._panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.Location = new System.Drawing.Point(468, 452);
			this._btnOK.TabIndex = 1;
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new System.Drawing.Point(565, 452);
			this._btnCancel.TabIndex = 2;
			// 
			// _helpLink
			// 
			this._helpLink.Location = new System.Drawing.Point(12, 458);
			this._helpLink.Size = new System.Drawing.Size(74, 16);
			this._helpLink.Text = "Close help";
			// 
			// _helpPanel
			// 
			this._helpPanel.Size = new System.Drawing.Size(238, 424);
			// 
			// _splitContainerMain
			// 
			// 
			// _splitContainerMain.Panel1
			// 
			this._splitContainerMain.Panel1.Controls.Add(this._panel);
			this._splitContainerMain.Panel1MinSize = 276;
			this._splitContainerMain.Panel2MinSize = 130;
			this._splitContainerMain.Size = new System.Drawing.Size(644, 426);
			this._splitContainerMain.SplitterDistance = 400;
			// 
			// _page
			// 
			this._page.AutoScroll = true;
			this._page.Dock = System.Windows.Forms.DockStyle.Fill;
			this._page.Location = new System.Drawing.Point(0, 0);
			this._page.Name = "_page";
			this._page.Size = new System.Drawing.Size(400, 426);
			this._page.TabIndex = 0;
			// 
			// _panel
			// 
			this._panel.AutoScroll = true;
			this._panel.Controls.Add(this._page);
			this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panel.Location = new System.Drawing.Point(0, 0);
			this._panel.Name = "_panel";
			this._panel.Size = new System.Drawing.Size(400, 426);
			this._panel.TabIndex = 0;
			// 
			// D2HTopicForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(668, 489);
			this.HelpPanelWidth = 240;
			this.IsHelpPanelVisible = true;
			this.MainPanelMinimumWidth = 240;
			this.MinimumSize = new System.Drawing.Size(318, 218);
			this.Name = "D2HTopicForm";
			this.Text = "Topic Properties";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
			this._splitContainerMain.ResumeLayout(false);
			this._panel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Panel _panel;
		private TopicProperties _page;
	}
}
