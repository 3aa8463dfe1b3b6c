using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	partial class D2HThemePreview
	{
		#region Fields

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ToolStrip toolStripTheme;
		private System.Windows.Forms.ToolStripComboBox toolStripThemeListComboBox;
		private System.Windows.Forms.ToolStripLabel toolStripThemeLabel;
		private System.Windows.Forms.ToolStripButton toolStripThemeAddButton;
		private System.Windows.Forms.ToolStripButton toolStripThemeOpenButton;
		private System.Windows.Forms.ToolStripButton toolStripThemeDeleteButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.Panel browserPanel;
		private System.Windows.Forms.WebBrowser webBrowserThemePreview;

		#endregion

		#region Form initialization

		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.toolStripTheme = new System.Windows.Forms.ToolStrip();
			this.toolStripThemeLabel = new System.Windows.Forms.ToolStripLabel();
			this.toolStripThemeListComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripThemeAddButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripThemeOpenButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripThemeDeleteButton = new System.Windows.Forms.ToolStripButton();
			this.browserPanel = new System.Windows.Forms.Panel();
			this.webBrowserThemePreview = new System.Windows.Forms.WebBrowser();
			this.toolStripTheme.SuspendLayout();
			this.browserPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(592, 337);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(91, 25);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(495, 337);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(91, 25);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// toolStripTheme
			// 
			this.toolStripTheme.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStripTheme.Items.AddRange(new ToolStripItem[] {
            this.toolStripThemeLabel,
            this.toolStripThemeListComboBox,
            this.toolStripSeparator1,
            this.toolStripThemeAddButton,
            this.toolStripThemeOpenButton,
            this.toolStripThemeDeleteButton});
			this.toolStripTheme.Location = new System.Drawing.Point(0, 0);
			this.toolStripTheme.Name = "toolStripTheme";
			this.toolStripTheme.Size = new System.Drawing.Size(695, 25);
			this.toolStripTheme.TabIndex = 0;
			this.toolStripTheme.TabStop = true;
			this.toolStripTheme.Text = "toolStrip1";
			// 
			// toolStripThemeLabel
			// 
			this.toolStripThemeLabel.Name = "toolStripThemeLabel";
			this.toolStripThemeLabel.Size = new System.Drawing.Size(43, 22);
			this.toolStripThemeLabel.Text = "&Theme:";
			// 
			// toolStripThemeListComboBox
			// 
			this.toolStripThemeListComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.toolStripThemeListComboBox.FlatStyle = FlatStyle.Standard;
			this.toolStripThemeListComboBox.Name = "toolStripThemeListComboBox";
			this.toolStripThemeListComboBox.Size = new System.Drawing.Size(121, 25);
			this.toolStripThemeListComboBox.SelectedIndexChanged += new System.EventHandler(this.toolStripThemeListComboBox_TextChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripThemeAddButton
			// 
			this.toolStripThemeAddButton.Image = global::DocToHelpUI.Properties.Resources.ThemeNew;
			this.toolStripThemeAddButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripThemeAddButton.Name = "toolStripThemeAddButton";
			this.toolStripThemeAddButton.Size = new System.Drawing.Size(105, 22);
			this.toolStripThemeAddButton.Text = "Add &New Theme";
			this.toolStripThemeAddButton.Click += new System.EventHandler(this.toolStripThemeAddButton_Click);
			// 
			// toolStripThemeOpenButton
			// 
			this.toolStripThemeOpenButton.Image = global::DocToHelpUI.Properties.Resources.ThemeEdit;
			this.toolStripThemeOpenButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripThemeOpenButton.Name = "toolStripThemeOpenButton";
			this.toolStripThemeOpenButton.Size = new System.Drawing.Size(120, 22);
			this.toolStripThemeOpenButton.Text = "&Edit Current Theme";
			this.toolStripThemeOpenButton.Click += new System.EventHandler(this.toolStripThemeOpenButton_Click);
			// 
			// toolStripThemeDeleteButton
			// 
			this.toolStripThemeDeleteButton.Image = global::DocToHelpUI.Properties.Resources.Remove;
			this.toolStripThemeDeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripThemeDeleteButton.Name = "toolStripThemeDeleteButton";
			this.toolStripThemeDeleteButton.Size = new System.Drawing.Size(133, 22);
			this.toolStripThemeDeleteButton.Text = "&Delete Current Theme";
			this.toolStripThemeDeleteButton.Click += new System.EventHandler(this.toolStripThemeDeleteButton_Click);
			// 
			// browserPanel
			// 
			this.browserPanel.Controls.Add(this.webBrowserThemePreview);
			this.browserPanel.Dock = DockStyle.Fill;
			this.browserPanel.Location = new System.Drawing.Point(0, 25);
			this.browserPanel.Name = "browserPanel";
			this.browserPanel.Padding = new Padding(0, 0, 0, 1);
			this.browserPanel.Size = new System.Drawing.Size(695, 297);
			this.browserPanel.TabIndex = 1;
			this.browserPanel.TabStop = true;
			// 
			// webBrowserThemePreview
			// 
			this.webBrowserThemePreview.AllowWebBrowserDrop = false;
			this.webBrowserThemePreview.Dock = DockStyle.Fill;
			this.webBrowserThemePreview.IsWebBrowserContextMenuEnabled = false;
			this.webBrowserThemePreview.Location = new System.Drawing.Point(0, 0);
			this.webBrowserThemePreview.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserThemePreview.Name = "webBrowserThemePreview";
			this.webBrowserThemePreview.ScriptErrorsSuppressed = true;
			this.webBrowserThemePreview.Size = new System.Drawing.Size(695, 296);
			this.webBrowserThemePreview.TabIndex = 0;
			this.webBrowserThemePreview.WebBrowserShortcutsEnabled = false;
			// 
			// D2HThemePreview
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(695, 372);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.browserPanel);
			this.Controls.Add(this.toolStripTheme);
			this.HelpButton = true;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(310, 184);
			this.Name = "D2HThemePreview";
			this.Padding = new Padding(0, 0, 0, 50);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Theme Preview";
			this.FormClosed += new FormClosedEventHandler(this.ThemePreview_FormClosed);
			this.FormClosing += new FormClosingEventHandler(this.ThemePreview_FormClosing);
			this.Load += new System.EventHandler(this.ThemePreview_Load);
			this.toolStripTheme.ResumeLayout(false);
			this.toolStripTheme.PerformLayout();
			this.browserPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
