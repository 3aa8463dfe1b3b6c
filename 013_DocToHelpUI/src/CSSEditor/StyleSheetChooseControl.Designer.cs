namespace CSSEditor
{
	partial class StyleSheetChooseControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._textBoxFullPath = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this._comboBoxStyleSheet = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this._textBoxStyleSheet = new System.Windows.Forms.TextBox();
			this._panelCommon = new System.Windows.Forms.Panel();
			this._panelLeft = new System.Windows.Forms.Panel();
			this._panelRight = new System.Windows.Forms.Panel();
			this._buttonBrowse = new System.Windows.Forms.Button();
			this._buttonAddStyleSheet = new System.Windows.Forms.Button();
			this._panelCommon.SuspendLayout();
			this._panelLeft.SuspendLayout();
			this._panelRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// _textBoxFullPath
			// 
			this._textBoxFullPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._textBoxFullPath.Location = new System.Drawing.Point(59, 30);
			this._textBoxFullPath.Name = "_textBoxFullPath";
			this._textBoxFullPath.ReadOnly = true;
			this._textBoxFullPath.Size = new System.Drawing.Size(128, 20);
			this._textBoxFullPath.TabIndex = 3;
			this._textBoxFullPath.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 33);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Full pat&h:";
			// 
			// _comboBoxStyleSheet
			// 
			this._comboBoxStyleSheet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._comboBoxStyleSheet.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._comboBoxStyleSheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboBoxStyleSheet.FormattingEnabled = true;
			this._comboBoxStyleSheet.Location = new System.Drawing.Point(59, 3);
			this._comboBoxStyleSheet.Name = "_comboBoxStyleSheet";
			this._comboBoxStyleSheet.Size = new System.Drawing.Size(128, 21);
			this._comboBoxStyleSheet.Sorted = true;
			this._comboBoxStyleSheet.TabIndex = 1;
			this._comboBoxStyleSheet.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._comboBoxStyleSheet_DrawItem);
			this._comboBoxStyleSheet.SelectedIndexChanged += new System.EventHandler(this._comboBoxStyleSheet_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Nam&e:";
			// 
			// _textBoxStyleSheet
			// 
			this._textBoxStyleSheet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._textBoxStyleSheet.Location = new System.Drawing.Point(59, 4);
			this._textBoxStyleSheet.Name = "_textBoxStyleSheet";
			this._textBoxStyleSheet.ReadOnly = true;
			this._textBoxStyleSheet.Size = new System.Drawing.Size(128, 20);
			this._textBoxStyleSheet.TabIndex = 1;
			// 
			// _panelCommon
			// 
			this._panelCommon.Controls.Add(this._panelLeft);
			this._panelCommon.Controls.Add(this._panelRight);
			this._panelCommon.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelCommon.Location = new System.Drawing.Point(0, 0);
			this._panelCommon.Name = "_panelCommon";
			this._panelCommon.Size = new System.Drawing.Size(294, 53);
			this._panelCommon.TabIndex = 0;
			// 
			// _panelLeft
			// 
			this._panelLeft.Controls.Add(this._textBoxFullPath);
			this._panelLeft.Controls.Add(this.label2);
			this._panelLeft.Controls.Add(this.label3);
			this._panelLeft.Controls.Add(this._comboBoxStyleSheet);
			this._panelLeft.Controls.Add(this._textBoxStyleSheet);
			this._panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelLeft.Location = new System.Drawing.Point(0, 0);
			this._panelLeft.Name = "_panelLeft";
			this._panelLeft.Size = new System.Drawing.Size(189, 53);
			this._panelLeft.TabIndex = 0;
			// 
			// _panelRight
			// 
			this._panelRight.Controls.Add(this._buttonBrowse);
			this._panelRight.Controls.Add(this._buttonAddStyleSheet);
			this._panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._panelRight.Location = new System.Drawing.Point(189, 0);
			this._panelRight.Name = "_panelRight";
			this._panelRight.Size = new System.Drawing.Size(105, 53);
			this._panelRight.TabIndex = 1;
			// 
			// _buttonBrowse
			// 
			this._buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._buttonBrowse.Location = new System.Drawing.Point(26, 2);
			this._buttonBrowse.Name = "_buttonBrowse";
			this._buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this._buttonBrowse.TabIndex = 1;
			this._buttonBrowse.Text = "Bro&wse...";
			this._buttonBrowse.UseVisualStyleBackColor = true;
			this._buttonBrowse.Click += new System.EventHandler(this._buttonBrowse_Click);
			// 
			// _buttonAddStyleSheet
			// 
			this._buttonAddStyleSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._buttonAddStyleSheet.Location = new System.Drawing.Point(3, 2);
			this._buttonAddStyleSheet.Name = "_buttonAddStyleSheet";
			this._buttonAddStyleSheet.Size = new System.Drawing.Size(99, 23);
			this._buttonAddStyleSheet.TabIndex = 0;
			this._buttonAddStyleSheet.Text = "&Add style sheet";
			this._buttonAddStyleSheet.UseVisualStyleBackColor = true;
			this._buttonAddStyleSheet.Click += new System.EventHandler(this._buttonAddStyleSheet_Click);
			// 
			// StyleSheetChooseControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this._panelCommon);
			this.Name = "StyleSheetChooseControl";
			this.Size = new System.Drawing.Size(294, 53);
			this._panelCommon.ResumeLayout(false);
			this._panelLeft.ResumeLayout(false);
			this._panelLeft.PerformLayout();
			this._panelRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TextBox _textBoxFullPath;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox _comboBoxStyleSheet;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox _textBoxStyleSheet;
		private System.Windows.Forms.Panel _panelCommon;
		private System.Windows.Forms.Panel _panelLeft;
		private System.Windows.Forms.Panel _panelRight;
		private System.Windows.Forms.Button _buttonAddStyleSheet;
		private System.Windows.Forms.Button _buttonBrowse;
	}
}
