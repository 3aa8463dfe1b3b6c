/*
 * Print-options dialog that moves three print flags between the application's default settings and
 * three check boxes. LoadData fills the boxes from Properties.Settings.Default, and SaveData
 * writes them back and returns true. The constructor hooks the fit-to-page handler after
 * InitializeComponent has created the controls, then builds a FormSettingsBase keyed by the
 * runtime type name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	public class D2HPrintOptionsForm : DocToHelpUI.D2HBaseForm
	{
		private System.Windows.Forms.Label _lblExtendLastCol;
		private System.Windows.Forms.Label _lblFitToPage;
		private System.Windows.Forms.Label _lblFitToPageWidth;
		private System.Windows.Forms.CheckBox _chkExtendLastCol;
		private System.Windows.Forms.CheckBox _chkFitToPage;
		private System.Windows.Forms.CheckBox _chkFitToPageWidth;

		public D2HPrintOptionsForm()
		{
			InitializeComponent();
			_chkFitToPage.CheckedChanged += new System.EventHandler(this._chkFitToPage_CheckedChanged);
			_settings = new  DocToHelpUI.FormSettingsBase(this);
			// GetType() returns the runtime type, so a derived form gets its own key rather than
			// "DocToHelpUI.D2HPrintOptionsForm".
			_settings.SettingsKey = this.GetType().ToString();
		}
		#region Overrides of BaseForm
		protected override void LoadData()
		{
			DocToHelpUI.Properties.Settings settings = DocToHelpUI.Properties.Settings.Default; 

			// Assigning Checked raises CheckedChanged when the value changes, so loading a true
			// PrintFitToPage also disables the width box and its label.
			_chkFitToPage.Checked = settings.PrintFitToPage;
			_chkFitToPageWidth.Checked = settings.PrintFitToPageWidth;
			_chkExtendLastCol.Checked = settings.PrintExtendLasCol;
		}
		protected override bool SaveData()
		{
			DocToHelpUI.Properties.Settings settings = DocToHelpUI.Properties.Settings.Default; 

			settings.PrintFitToPage = _chkFitToPage.Checked;
			settings.PrintFitToPageWidth= _chkFitToPageWidth.Checked;
			settings.PrintExtendLasCol = _chkExtendLastCol.Checked;
			return true;
		}
		#endregion		

		private void _chkFitToPage_CheckedChanged(object sender, EventArgs e)
		{
			// If fit to page is checked, fit to width does not apply since Fit to page overrides it
			if(_chkFitToPage.Checked)
			{
				// Fit-to-page forces fit-to-width on and locks it.
				_chkFitToPageWidth.Checked = true;
				_chkFitToPageWidth.Enabled = false;
				_lblFitToPageWidth.Enabled = false;
			}
			else
			{
				// Unchecking fit-to-page re-enables the width controls but leaves the width box
				// checked.
				_chkFitToPageWidth.Enabled = true;
				_lblFitToPageWidth.Enabled = true;
			}
		}
		#region Overriden Dispose
		protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
		#endregion

		#region InitializeComponent
		private System.ComponentModel.IContainer components;
		private void InitializeComponent()
		{
			this._lblExtendLastCol = new System.Windows.Forms.Label();
			this._lblFitToPage = new System.Windows.Forms.Label();
			this._lblFitToPageWidth = new System.Windows.Forms.Label();
			this._chkExtendLastCol = new System.Windows.Forms.CheckBox();
			this._chkFitToPage = new System.Windows.Forms.CheckBox();
			this._chkFitToPageWidth = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
			this._splitContainerMain.Panel1.SuspendLayout();
			this._splitContainerMain.Panel2.SuspendLayout();
			this._splitContainerMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.Location = new System.Drawing.Point(496, 277);
			this._btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this._btnOK.TabIndex = 1;
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new System.Drawing.Point(593, 277);
			this._btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this._btnCancel.TabIndex = 2;
			// 
			// _helpLink
			// 
			this._helpLink.Location = new System.Drawing.Point(12, 283);
			this._helpLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this._helpLink.MinimumSize = new System.Drawing.Size(0, 21);
			this._helpLink.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
			this._helpLink.Size = new System.Drawing.Size(76, 21);
			this._helpLink.TabIndex = 3;
			this._helpLink.Text = "Close help";
			// 
			// _helpPanel
			// 
			this._helpPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this._helpPanel.Size = new System.Drawing.Size(278, 251);
			this._helpPanel.TabIndex = 0;
			// 
			// _splitContainerMain
			// 
			this._splitContainerMain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			// 
			// _splitContainerMain.Panel1
			// 
			this._splitContainerMain.Panel1.Controls.Add(this._lblExtendLastCol);
			this._splitContainerMain.Panel1.Controls.Add(this._lblFitToPage);
			this._splitContainerMain.Panel1.Controls.Add(this._lblFitToPageWidth);
			this._splitContainerMain.Panel1.Controls.Add(this._chkExtendLastCol);
			this._splitContainerMain.Panel1.Controls.Add(this._chkFitToPage);
			this._splitContainerMain.Panel1.Controls.Add(this._chkFitToPageWidth);
			this._splitContainerMain.Panel1MinSize = 388;
			this._splitContainerMain.Panel2MinSize = 130;
			this._splitContainerMain.Size = new System.Drawing.Size(672, 253);
			this._splitContainerMain.SplitterDistance = 388;
			// 
			// _lblExtendLastCol
			// 
			this._lblExtendLastCol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._lblExtendLastCol.Location = new System.Drawing.Point(58, 189);
			this._lblExtendLastCol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this._lblExtendLastCol.Name = "_lblExtendLastCol";
			this._lblExtendLastCol.Size = new System.Drawing.Size(312, 46);
			this._lblExtendLastCol.TabIndex = 5;
			this._lblExtendLastCol.Text = "Extend the last column on each printed page.";
			// 
			// _lblFitToPage
			// 
			this._lblFitToPage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._lblFitToPage.Location = new System.Drawing.Point(58, 118);
			this._lblFitToPage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this._lblFitToPage.Name = "_lblFitToPage";
			this._lblFitToPage.Size = new System.Drawing.Size(312, 47);
			this._lblFitToPage.TabIndex = 3;
			this._lblFitToPage.Text = "Scale the grid so it will fit on a single page (rows and columns). ";
			// 
			// _lblFitToPageWidth
			// 
			this._lblFitToPageWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._lblFitToPageWidth.Location = new System.Drawing.Point(58, 48);
			this._lblFitToPageWidth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this._lblFitToPageWidth.Name = "_lblFitToPageWidth";
			this._lblFitToPageWidth.Size = new System.Drawing.Size(312, 47);
			this._lblFitToPageWidth.TabIndex = 1;
			this._lblFitToPageWidth.Text = "Scale the grid so its width will fit on a single page. If the grid is too tall to" +
				" fit on a page, rows spill onto additional pages. ";
			// 
			// _chkExtendLastCol
			// 
			this._chkExtendLastCol.AutoSize = true;
			this._chkExtendLastCol.Location = new System.Drawing.Point(28, 168);
			this._chkExtendLastCol.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this._chkExtendLastCol.Name = "_chkExtendLastCol";
			this._chkExtendLastCol.Size = new System.Drawing.Size(116, 17);
			this._chkExtendLastCol.TabIndex = 4;
			this._chkExtendLastCol.Text = "Extend last &column";
			this._chkExtendLastCol.UseVisualStyleBackColor = true;
			// 
			// _chkFitToPage
			// 
			this._chkFitToPage.AutoSize = true;
			this._chkFitToPage.Location = new System.Drawing.Point(28, 98);
			this._chkFitToPage.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this._chkFitToPage.Name = "_chkFitToPage";
			this._chkFitToPage.Size = new System.Drawing.Size(109, 17);
			this._chkFitToPage.TabIndex = 2;
			this._chkFitToPage.Text = "Fit to &entire page";
			this._chkFitToPage.UseVisualStyleBackColor = true;
			// 
			// _chkFitToPageWidth
			// 
			this._chkFitToPageWidth.AutoSize = true;
			this._chkFitToPageWidth.Location = new System.Drawing.Point(28, 28);
			this._chkFitToPageWidth.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this._chkFitToPageWidth.Name = "_chkFitToPageWidth";
			this._chkFitToPageWidth.Size = new System.Drawing.Size(107, 17);
			this._chkFitToPageWidth.TabIndex = 0;
			this._chkFitToPageWidth.Text = "Fit to page &width";
			this._chkFitToPageWidth.UseVisualStyleBackColor = true;
			// 
			// D2HPrintOptionsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(696, 314);
			this.HelpPanelWidth = 280;
			this.IsHelpPanelVisible = true;
			this.MainPanelMinimumWidth = 10;
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.MinimumSize = new System.Drawing.Size(578, 350);
			this.Name = "D2HPrintOptionsForm";
			this.Text = "Print Options";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this._splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
			this._splitContainerMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
