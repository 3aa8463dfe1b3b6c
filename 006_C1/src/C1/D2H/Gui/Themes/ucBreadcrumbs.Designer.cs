namespace C1.D2H.Gui.Themes
{
	partial class ucBreadcrumbs
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label generalSeparator;
		private System.Windows.Forms.Label textSeparator;
		private System.Windows.Forms.Label lblGeneralHeader;
		private System.Windows.Forms.CheckBox cbUseBreadcrumbs;
		private System.Windows.Forms.CheckBox cbLabelInherit;
		private System.Windows.Forms.TextBox txtLabel;
		private System.Windows.Forms.Label lblLabel;
		private System.Windows.Forms.CheckBox cbUseBreadcrumbsSeparator;
		private System.Windows.Forms.Label lblStyleContentsOnly;
		private System.Windows.Forms.Label lblStyleHover;
		private System.Windows.Forms.Label lblStyleNormal;
		private System.Windows.Forms.CheckBox cbUseDefaultStyles;
		private System.Windows.Forms.ToolTip fontInfo;
		private System.Windows.Forms.Label lblTextHeader;
		private System.Windows.Forms.GroupBox gbStylePreviewBox;
		private System.Windows.Forms.Label lblStylePreview;
		private System.Windows.Forms.Label lblStyleSelected;
		private System.Windows.Forms.Label lblLinkSeparator;
		private System.Windows.Forms.Label lblStyleLinkSeparator;
		private System.Windows.Forms.Label lblStyleLabel;
		private PropControls.ButtonWithImage btnStyleContentsOnly;
		private PropControls.ButtonWithImage btnStyleLinkSeparator;
		private PropControls.ButtonWithImage btnStyleLabel;
		private PropControls.ButtonWithImage btnStyleHover;
		private PropControls.ButtonWithImage btnStyleNormal;
		private PropControls.ButtonWithImage btnStyleSelected;
		private System.Windows.Forms.CheckBox cbIncludeCurrentTopic;
		private Data properties;
		private System.Windows.Forms.TextBox txtLinkSeparator;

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

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucBreadcrumbs));
			this.cbUseBreadcrumbs = new System.Windows.Forms.CheckBox();
			this.properties = new Data();
			this.cbLabelInherit = new System.Windows.Forms.CheckBox();
			this.txtLabel = new System.Windows.Forms.TextBox();
			this.lblLabel = new System.Windows.Forms.Label();
			this.lblGeneralHeader = new System.Windows.Forms.Label();
			this.generalSeparator = new System.Windows.Forms.Label();
			this.cbUseBreadcrumbsSeparator = new System.Windows.Forms.CheckBox();
			this.lblStyleContentsOnly = new System.Windows.Forms.Label();
			this.lblStyleHover = new System.Windows.Forms.Label();
			this.gbStylePreviewBox = new System.Windows.Forms.GroupBox();
			this.lblStylePreview = new System.Windows.Forms.Label();
			this.lblStyleNormal = new System.Windows.Forms.Label();
			this.lblStyleSelected = new System.Windows.Forms.Label();
			this.cbUseDefaultStyles = new System.Windows.Forms.CheckBox();
			this.lblTextHeader = new System.Windows.Forms.Label();
			this.textSeparator = new System.Windows.Forms.Label();
			this.fontInfo = new System.Windows.Forms.ToolTip(this.components);
			this.txtLinkSeparator = new System.Windows.Forms.TextBox();
			this.lblLinkSeparator = new System.Windows.Forms.Label();
			this.lblStyleLinkSeparator = new System.Windows.Forms.Label();
			this.lblStyleLabel = new System.Windows.Forms.Label();
			this.btnStyleContentsOnly = new PropControls.ButtonWithImage();
			this.btnStyleLinkSeparator = new PropControls.ButtonWithImage();
			this.btnStyleLabel = new PropControls.ButtonWithImage();
			this.btnStyleHover = new PropControls.ButtonWithImage();
			this.btnStyleNormal = new PropControls.ButtonWithImage();
			this.btnStyleSelected = new PropControls.ButtonWithImage();
			this.cbIncludeCurrentTopic = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.properties)).BeginInit();
			this.gbStylePreviewBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbUseBreadcrumbs
			// 
			this.cbUseBreadcrumbs.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "Breadcrumbs.UseBreadcrumbs", true));
			this.cbUseBreadcrumbs.Location = new System.Drawing.Point(20, 24);
			this.cbUseBreadcrumbs.Name = "cbUseBreadcrumbs";
			this.cbUseBreadcrumbs.Size = new System.Drawing.Size(324, 20);
			this.cbUseBreadcrumbs.TabIndex = 14;
			this.cbUseBreadcrumbs.Text = "&Show breadcrumbs even if not included in Topic toolbar";
			this.cbUseBreadcrumbs.CheckedChanged += new System.EventHandler(this.cbUseBreadcrumbs_CheckedChanged);
			// 
			// properties
			// 
			this.properties.DataSetName = "Data";
			this.properties.Locale = new System.Globalization.CultureInfo("en-US");
			this.properties.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// cbLabelInherit
			// 
			this.cbLabelInherit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "Breadcrumbs.InheritLabel", true));
			this.cbLabelInherit.Location = new System.Drawing.Point(232, 107);
			this.cbLabelInherit.Name = "cbLabelInherit";
			this.cbLabelInherit.Size = new System.Drawing.Size(140, 16);
			this.cbLabelInherit.TabIndex = 13;
			this.cbLabelInherit.Text = "&Inherit from project";
			this.cbLabelInherit.CheckedChanged += new System.EventHandler(this.cbLabelInherit_CheckedChanged);
			// 
			// txtLabel
			// 
			this.txtLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "Breadcrumbs.Label", true));
			this.txtLabel.Location = new System.Drawing.Point(64, 104);
			this.txtLabel.Name = "txtLabel";
			this.txtLabel.Size = new System.Drawing.Size(148, 20);
			this.txtLabel.TabIndex = 12;
			// 
			// lblLabel
			// 
			this.lblLabel.Location = new System.Drawing.Point(20, 107);
			this.lblLabel.Name = "lblLabel";
			this.lblLabel.Size = new System.Drawing.Size(40, 13);
			this.lblLabel.TabIndex = 11;
			this.lblLabel.Text = "&Label:";
			// 
			// lblGeneralHeader
			// 
			this.lblGeneralHeader.Location = new System.Drawing.Point(4, 8);
			this.lblGeneralHeader.Name = "lblGeneralHeader";
			this.lblGeneralHeader.Size = new System.Drawing.Size(52, 16);
			this.lblGeneralHeader.TabIndex = 27;
			this.lblGeneralHeader.Text = "General:";
			// 
			// generalSeparator
			// 
			this.generalSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.generalSeparator.Location = new System.Drawing.Point(64, 16);
			this.generalSeparator.Name = "generalSeparator";
			this.generalSeparator.Size = new System.Drawing.Size(320, 1);
			this.generalSeparator.TabIndex = 28;
			// 
			// cbUseBreadcrumbsSeparator
			// 
			this.cbUseBreadcrumbsSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "Breadcrumbs.UseSeparator", true));
			this.cbUseBreadcrumbsSeparator.Location = new System.Drawing.Point(20, 48);
			this.cbUseBreadcrumbsSeparator.Name = "cbUseBreadcrumbsSeparator";
			this.cbUseBreadcrumbsSeparator.Size = new System.Drawing.Size(272, 20);
			this.cbUseBreadcrumbsSeparator.TabIndex = 31;
			this.cbUseBreadcrumbsSeparator.Text = "Sh&ow separator line under breadcrumbs";
			// 
			// lblStyleContentsOnly
			// 
			this.lblStyleContentsOnly.AutoSize = true;
			this.lblStyleContentsOnly.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.ContentsOnlyStyle", true));
			this.lblStyleContentsOnly.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStyleContentsOnly.Location = new System.Drawing.Point(20, 206);
			this.lblStyleContentsOnly.Name = "lblStyleContentsOnly";
			this.lblStyleContentsOnly.Size = new System.Drawing.Size(94, 13);
			this.lblStyleContentsOnly.TabIndex = 37;
			this.lblStyleContentsOnly.Text = "&ContentsOnly style";
			this.lblStyleContentsOnly.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblStyleHover
			// 
			this.lblStyleHover.AutoSize = true;
			this.lblStyleHover.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.HoverStyle", true));
			this.lblStyleHover.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStyleHover.Location = new System.Drawing.Point(20, 280);
			this.lblStyleHover.Name = "lblStyleHover";
			this.lblStyleHover.Size = new System.Drawing.Size(60, 13);
			this.lblStyleHover.TabIndex = 43;
			this.lblStyleHover.Text = "&Hover style";
			this.lblStyleHover.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gbStylePreviewBox
			// 
			this.gbStylePreviewBox.Controls.Add(this.lblStylePreview);
			this.gbStylePreviewBox.Location = new System.Drawing.Point(196, 232);
			this.gbStylePreviewBox.Name = "gbStylePreviewBox";
			this.gbStylePreviewBox.Size = new System.Drawing.Size(188, 80);
			this.gbStylePreviewBox.TabIndex = 45;
			this.gbStylePreviewBox.TabStop = false;
			this.gbStylePreviewBox.Text = "Preview";
			// 
			// lblStylePreview
			// 
			this.lblStylePreview.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblStylePreview.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStylePreview.Location = new System.Drawing.Point(6, 20);
			this.lblStylePreview.Name = "lblStylePreview";
			this.lblStylePreview.Size = new System.Drawing.Size(176, 56);
			this.lblStylePreview.TabIndex = 0;
			this.lblStylePreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblStyleNormal
			// 
			this.lblStyleNormal.AutoSize = true;
			this.lblStyleNormal.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.NormalStyle", true));
			this.lblStyleNormal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStyleNormal.Location = new System.Drawing.Point(20, 254);
			this.lblStyleNormal.Name = "lblStyleNormal";
			this.lblStyleNormal.Size = new System.Drawing.Size(64, 13);
			this.lblStyleNormal.TabIndex = 41;
			this.lblStyleNormal.Text = "&Normal style";
			this.lblStyleNormal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblStyleSelected
			// 
			this.lblStyleSelected.AutoSize = true;
			this.lblStyleSelected.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.SelectedStyle", true));
			this.lblStyleSelected.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStyleSelected.Location = new System.Drawing.Point(20, 230);
			this.lblStyleSelected.Name = "lblStyleSelected";
			this.lblStyleSelected.Size = new System.Drawing.Size(73, 13);
			this.lblStyleSelected.TabIndex = 39;
			this.lblStyleSelected.Text = "Selec&ted style";
			this.lblStyleSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbUseDefaultStyles
			// 
			this.cbUseDefaultStyles.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "Breadcrumbs.UseDefaultStyles", true));
			this.cbUseDefaultStyles.Location = new System.Drawing.Point(20, 176);
			this.cbUseDefaultStyles.Name = "cbUseDefaultStyles";
			this.cbUseDefaultStyles.Size = new System.Drawing.Size(156, 16);
			this.cbUseDefaultStyles.TabIndex = 36;
			this.cbUseDefaultStyles.Text = "Us&e default styles";
			// 
			// lblTextHeader
			// 
			this.lblTextHeader.Location = new System.Drawing.Point(8, 152);
			this.lblTextHeader.Name = "lblTextHeader";
			this.lblTextHeader.Size = new System.Drawing.Size(52, 16);
			this.lblTextHeader.TabIndex = 34;
			this.lblTextHeader.Text = "Text:";
			// 
			// textSeparator
			// 
			this.textSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textSeparator.Location = new System.Drawing.Point(64, 160);
			this.textSeparator.Name = "textSeparator";
			this.textSeparator.Size = new System.Drawing.Size(320, 1);
			this.textSeparator.TabIndex = 35;
			// 
			// txtLinkSeparator
			// 
			this.txtLinkSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "Breadcrumbs.LinkSeparator", true));
			this.txtLinkSeparator.Location = new System.Drawing.Point(108, 128);
			this.txtLinkSeparator.Name = "txtLinkSeparator";
			this.txtLinkSeparator.Size = new System.Drawing.Size(104, 20);
			this.txtLinkSeparator.TabIndex = 47;
			// 
			// lblLinkSeparator
			// 
			this.lblLinkSeparator.Location = new System.Drawing.Point(20, 130);
			this.lblLinkSeparator.Name = "lblLinkSeparator";
			this.lblLinkSeparator.Size = new System.Drawing.Size(76, 14);
			this.lblLinkSeparator.TabIndex = 46;
			this.lblLinkSeparator.Text = "Lin&k separator:";
			// 
			// lblStyleLinkSeparator
			// 
			this.lblStyleLinkSeparator.AutoSize = true;
			this.lblStyleLinkSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.LinkSeparatorStyle", true));
			this.lblStyleLinkSeparator.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStyleLinkSeparator.Location = new System.Drawing.Point(20, 329);
			this.lblStyleLinkSeparator.Name = "lblStyleLinkSeparator";
			this.lblStyleLinkSeparator.Size = new System.Drawing.Size(98, 13);
			this.lblStyleLinkSeparator.TabIndex = 50;
			this.lblStyleLinkSeparator.Text = "Link se&parator style";
			this.lblStyleLinkSeparator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblStyleLabel
			// 
			this.lblStyleLabel.AutoSize = true;
			this.lblStyleLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.LabelStyle", true));
			this.lblStyleLabel.Location = new System.Drawing.Point(20, 305);
			this.lblStyleLabel.Name = "lblStyleLabel";
			this.lblStyleLabel.Size = new System.Drawing.Size(57, 13);
			this.lblStyleLabel.TabIndex = 52;
			this.lblStyleLabel.Text = "L&abel style";
			// 
			// btnStyleContentsOnly
			// 
			this.btnStyleContentsOnly.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.ContentsOnlyColor", true));
			this.btnStyleContentsOnly.Image = ((System.Drawing.Image)(resources.GetObject("btnStyleContentsOnly.Image")));
			this.btnStyleContentsOnly.Location = new System.Drawing.Point(148, 200);
			this.btnStyleContentsOnly.Name = "btnStyleContentsOnly";
			this.btnStyleContentsOnly.Size = new System.Drawing.Size(28, 24);
			this.btnStyleContentsOnly.TabIndex = 53;
			// 
			// btnStyleLinkSeparator
			// 
			this.btnStyleLinkSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.LinkSeparatorColor", true));
			this.btnStyleLinkSeparator.Image = ((System.Drawing.Image)(resources.GetObject("btnStyleLinkSeparator.Image")));
			this.btnStyleLinkSeparator.Location = new System.Drawing.Point(148, 325);
			this.btnStyleLinkSeparator.Name = "btnStyleLinkSeparator";
			this.btnStyleLinkSeparator.Size = new System.Drawing.Size(28, 24);
			this.btnStyleLinkSeparator.TabIndex = 54;
			// 
			// btnStyleLabel
			// 
			this.btnStyleLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.LabelColor", true));
			this.btnStyleLabel.Image = ((System.Drawing.Image)(resources.GetObject("btnStyleLabel.Image")));
			this.btnStyleLabel.Location = new System.Drawing.Point(148, 300);
			this.btnStyleLabel.Name = "btnStyleLabel";
			this.btnStyleLabel.Size = new System.Drawing.Size(28, 24);
			this.btnStyleLabel.TabIndex = 55;
			// 
			// btnStyleHover
			// 
			this.btnStyleHover.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.HoverColor", true));
			this.btnStyleHover.Image = ((System.Drawing.Image)(resources.GetObject("btnStyleHover.Image")));
			this.btnStyleHover.Location = new System.Drawing.Point(148, 275);
			this.btnStyleHover.Name = "btnStyleHover";
			this.btnStyleHover.Size = new System.Drawing.Size(28, 24);
			this.btnStyleHover.TabIndex = 56;
			// 
			// btnStyleNormal
			// 
			this.btnStyleNormal.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.NormalColor", true));
			this.btnStyleNormal.Image = ((System.Drawing.Image)(resources.GetObject("btnStyleNormal.Image")));
			this.btnStyleNormal.Location = new System.Drawing.Point(148, 250);
			this.btnStyleNormal.Name = "btnStyleNormal";
			this.btnStyleNormal.Size = new System.Drawing.Size(28, 24);
			this.btnStyleNormal.TabIndex = 57;
			// 
			// btnStyleSelected
			// 
			this.btnStyleSelected.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Breadcrumbs.SelectedColor", true));
			this.btnStyleSelected.Image = ((System.Drawing.Image)(resources.GetObject("btnStyleSelected.Image")));
			this.btnStyleSelected.Location = new System.Drawing.Point(148, 225);
			this.btnStyleSelected.Name = "btnStyleSelected";
			this.btnStyleSelected.Size = new System.Drawing.Size(28, 24);
			this.btnStyleSelected.TabIndex = 58;
			// 
			// cbIncludeCurrentTopic
			// 
			this.cbIncludeCurrentTopic.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "Breadcrumbs.IncludeCurrentTopic", true));
			this.cbIncludeCurrentTopic.Location = new System.Drawing.Point(20, 72);
			this.cbIncludeCurrentTopic.Name = "cbIncludeCurrentTopic";
			this.cbIncludeCurrentTopic.Size = new System.Drawing.Size(272, 20);
			this.cbIncludeCurrentTopic.TabIndex = 59;
			this.cbIncludeCurrentTopic.Text = "Incl&ude current topic in breadcrumbs";
			this.cbIncludeCurrentTopic.CheckedChanged += new System.EventHandler(this.cbIncludeCurrentTopic_CheckedChanged);
			// 
			// ucBreadcrumbs
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cbIncludeCurrentTopic);
			this.Controls.Add(this.btnStyleSelected);
			this.Controls.Add(this.btnStyleNormal);
			this.Controls.Add(this.btnStyleHover);
			this.Controls.Add(this.btnStyleLabel);
			this.Controls.Add(this.btnStyleLinkSeparator);
			this.Controls.Add(this.btnStyleContentsOnly);
			this.Controls.Add(this.lblStyleLinkSeparator);
			this.Controls.Add(this.lblStyleLabel);
			this.Controls.Add(this.txtLinkSeparator);
			this.Controls.Add(this.lblLinkSeparator);
			this.Controls.Add(this.lblStyleContentsOnly);
			this.Controls.Add(this.lblStyleHover);
			this.Controls.Add(this.gbStylePreviewBox);
			this.Controls.Add(this.lblStyleNormal);
			this.Controls.Add(this.lblStyleSelected);
			this.Controls.Add(this.cbUseDefaultStyles);
			this.Controls.Add(this.lblTextHeader);
			this.Controls.Add(this.textSeparator);
			this.Controls.Add(this.cbUseBreadcrumbsSeparator);
			this.Controls.Add(this.lblGeneralHeader);
			this.Controls.Add(this.generalSeparator);
			this.Controls.Add(this.cbUseBreadcrumbs);
			this.Controls.Add(this.cbLabelInherit);
			this.Controls.Add(this.txtLabel);
			this.Controls.Add(this.lblLabel);
			this.Name = "ucBreadcrumbs";
			this.Size = new System.Drawing.Size(400, 352);
			this.Load += new System.EventHandler(this.ucBreadcrumbs_Load);
			((System.ComponentModel.ISupportInitialize)(this.properties)).EndInit();
			this.gbStylePreviewBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
