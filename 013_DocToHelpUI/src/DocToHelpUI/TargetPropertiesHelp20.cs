/*
 * Shows and edits a help target's settings as six sections docked top to bottom: basic,
 * localization, appearance, an "Advanced" group built from this class's own controls, related
 * links, and strings. LoadTargetData passes the selected node to each child section and fills the
 * Advanced controls from the target. SaveTargetData writes the values back in the same way. The
 * localization section goes first and can stop the save. Each collapse property forwards to the
 * section that owns that group.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DocToHelpUI
{
    public class TargetPropertiesHelp20 : TargetPropertiesBase
    {
        TargetPropertiesBasic _propsBasic;
        private CollapsibleGroupBox groupBox2;
        private TextBox _txtCaption;
        private Label label1;
        private Label label3;
        private ComboBox _cmbImageFormat;
        private ComboBox _cmbScaleGraphics;
        private ComboBox _cmbColorReduction;
        private Label label7;
        private Label label6;
        private CheckBox _chkGenerateCss;
        private CheckBox _chkScaleWithFont;
        TargetPropertiesAppearance gbAppearance;
        TargetPropertiesHelp20Strings gbStrings;
        private TextBox tbParentNamespace;
        private Label lblParentNamespace;
        private TextBox tbNamespace;
        private Label lblNamespace;
        TargetPropertiesRelatedLinks gbRelatedLinks;
        private CheckBox _chkGenerateXHTML;
        TargetPropertiesLocalization _propLocalization;
        public TargetPropertiesHelp20()
        {
            InitializeComponent();
        }

        public override void LoadTargetData()
		{
			D2HTarget target = this.Target;;

			// With no target, the controls keep whatever they showed before.
			if (target != null)
			{
                _propsBasic.SelectedNode = this.SelectedNode;
                _propLocalization.SelectedNode = this.SelectedNode;
                gbAppearance.SelectedNode = this.SelectedNode;

				this._txtCaption.Text = target.Caption;

				// Each combo box item's position must match the enum's integer value.
				// SelectedIndex accepts only -1 up to the item count minus one, so a value of 5
				// here would throw.
				this._cmbImageFormat.SelectedIndex = (int)target.ImageFormat;

                this._chkGenerateCss.Checked = target.GenerateCss;

				this._cmbColorReduction.SelectedIndex = (int)target.ColorReduction;

                // Mapped by hand instead of cast. Any value other than NoScale or ScaleInTarget
                // selects index 2, "Scale in build".
                if (target.ScaleGraphics == ScaleGraphics.NoScale)
                    this._cmbScaleGraphics.SelectedIndex = 0;
                else if (target.ScaleGraphics == ScaleGraphics.ScaleInTarget)
                    this._cmbScaleGraphics.SelectedIndex = 1;
                else
                    this._cmbScaleGraphics.SelectedIndex = 2;

                this._chkScaleWithFont.Checked = target.GraphicsScaleWithFonts;

				this._chkGenerateXHTML.Checked = target.GenerateXHTML;

                this.tbNamespace.Text = this.Target.Namespace;
                this.tbParentNamespace.Text = this.Target.ParentNamespace;

                this.gbRelatedLinks.SelectedNode = this.SelectedNode;
                this.gbStrings.SelectedNode = this.SelectedNode;
			}
        }

		public override bool SaveTargetData()
		{
			D2HTarget target = this.Target;

            if (target != null)
			{
                // Localization is saved first. If it reports failure, this method returns false
                // before writing any other field, so the caller can keep the panel open.
                if (!_propLocalization.SaveTargetData())
                    return false;

                // The return values of these section saves are ignored; only localization can
                // cancel.
                _propsBasic.SaveTargetData();
                gbAppearance.SaveTargetData();

				target.Caption = _txtCaption.Text;

                target.ImageFormat = (ImageFormat)this._cmbImageFormat.SelectedIndex;

                target.GenerateCss = this._chkGenerateCss.Checked;

				target.ColorReduction = (ColorReduction)this._cmbColorReduction.SelectedIndex;

                // The reverse of the load mapping. Index 2, or any other index including -1 when
                // nothing is selected, becomes ScaleInBuild.
                if (this._cmbScaleGraphics.SelectedIndex == 0)
                    target.ScaleGraphics = ScaleGraphics.NoScale;
                else if( this._cmbScaleGraphics.SelectedIndex == 1)
                    target.ScaleGraphics = ScaleGraphics.ScaleInTarget;
                else
                    target.ScaleGraphics = ScaleGraphics.ScaleInBuild;

                target.GraphicsScaleWithFonts = this._chkScaleWithFont.Checked;

				target.GenerateXHTML = this._chkGenerateXHTML.Checked;

                this.Target.Namespace = this.tbNamespace.Text;
                this.Target.ParentNamespace = this.tbParentNamespace.Text;

                this.gbRelatedLinks.SaveTargetData();
                this.gbStrings.SaveTargetData();
			}	

			// True also when there is no target, since nothing had to be saved.
			return true;
		}

        #region Collapsible group boxes
        /// <summary>
        /// Apart from the Advanced group, the collapse state lives in the child sections. These
        /// properties only pass values through, so the base class can set every group alike.
        /// </summary>
        public override bool BasicGroupCollapsed
        {
            get { return _propsBasic.BasicGroupCollapsed; }
            set { _propsBasic.BasicGroupCollapsed = value; }
        }
       public override bool LocalizationGroupCollapsed
        {
            get { return _propLocalization.LocalizationGroupCollapsed; }
            set { _propLocalization.LocalizationGroupCollapsed = value; }
        }
        public override bool AdvancedGroupCollapsed
        {
            get { return groupBox2.Collapsed; }
            set { groupBox2.Collapsed = value; }
        }
        public override bool AppearanceGroupCollapsed
        {
            get { return gbAppearance.AppearanceGroupCollapsed; }
            set { gbAppearance.AppearanceGroupCollapsed = value; }
        }
        public override bool RelatedLinksGroupCollapsed
        {
            get { return gbRelatedLinks.RelatedLinksGroupCollapsed; }
            set { gbRelatedLinks.RelatedLinksGroupCollapsed = value; }
        }
        public override bool StringsGroupCollapsed
        {
            get { return gbStrings.StringsGroupCollapsed; }
            set { gbStrings.StringsGroupCollapsed = value; }
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed component container is released here, and only on an explicit
            // dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked-top controls are added in reverse of their visual order. _propsBasic is added
        /// last and ends up topmost at y=5, while gbStrings is added first and ends up at the
        /// bottom at y=791. Reordering the Add calls reorders the sections.
        /// </summary>
        private void InitializeComponent()
        {
            this._txtCaption = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._cmbImageFormat = new System.Windows.Forms.ComboBox();
            this._chkScaleWithFont = new System.Windows.Forms.CheckBox();
            this._propsBasic = new DocToHelpUI.TargetPropertiesBasic();
            this.groupBox2 = new DocToHelpUI.CollapsibleGroupBox();
            this._chkGenerateXHTML = new System.Windows.Forms.CheckBox();
            this.tbParentNamespace = new System.Windows.Forms.TextBox();
            this.lblParentNamespace = new System.Windows.Forms.Label();
            this.tbNamespace = new System.Windows.Forms.TextBox();
            this.lblNamespace = new System.Windows.Forms.Label();
            this._cmbScaleGraphics = new System.Windows.Forms.ComboBox();
            this._cmbColorReduction = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this._chkGenerateCss = new System.Windows.Forms.CheckBox();
            this.gbAppearance = new DocToHelpUI.TargetPropertiesAppearance();
            this.gbStrings = new DocToHelpUI.TargetPropertiesHelp20Strings();
            this.gbRelatedLinks = new DocToHelpUI.TargetPropertiesRelatedLinks();
            this._propLocalization = new DocToHelpUI.TargetPropertiesLocalization();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _txtCaption
            // 
            this._txtCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtCaption.Location = new System.Drawing.Point(133, 19);
            this._txtCaption.MaxLength = 255;
            this._txtCaption.Name = "_txtCaption";
            this._txtCaption.Size = new System.Drawing.Size(187, 20);
            this._txtCaption.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Caption:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Image format:";
            // 
            // _cmbImageFormat
            // 
            this._cmbImageFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbImageFormat.FormattingEnabled = true;
            this._cmbImageFormat.Items.AddRange(new object[] {
            "Original format",
            "JPG always",
            "JPG if transformed",
            "PNG always",
            "PNG if transformed"});
            this._cmbImageFormat.Location = new System.Drawing.Point(133, 72);
            this._cmbImageFormat.Name = "_cmbImageFormat";
            this._cmbImageFormat.Size = new System.Drawing.Size(186, 21);
            this._cmbImageFormat.TabIndex = 5;
            // 
            // _chkScaleWithFont
            // 
            this._chkScaleWithFont.AutoSize = true;
            this._chkScaleWithFont.Location = new System.Drawing.Point(133, 126);
            this._chkScaleWithFont.Name = "_chkScaleWithFont";
            this._chkScaleWithFont.Size = new System.Drawing.Size(144, 17);
            this._chkScaleWithFont.TabIndex = 8;
            this._chkScaleWithFont.Text = "Graphics scale with fonts";
            this._chkScaleWithFont.UseVisualStyleBackColor = true;
            // 
            // _propsBasic
            // 
            this._propsBasic.AutoScroll = true;
            this._propsBasic.Dock = System.Windows.Forms.DockStyle.Top;
            this._propsBasic.Location = new System.Drawing.Point(5, 5);
            this._propsBasic.Margin = new System.Windows.Forms.Padding(0);
            this._propsBasic.Name = "_propsBasic";
            this._propsBasic.Size = new System.Drawing.Size(325, 208);
            this._propsBasic.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._chkGenerateXHTML);
            this.groupBox2.Controls.Add(this.tbParentNamespace);
            this.groupBox2.Controls.Add(this.lblParentNamespace);
            this.groupBox2.Controls.Add(this.tbNamespace);
            this.groupBox2.Controls.Add(this.lblNamespace);
            this.groupBox2.Controls.Add(this._cmbScaleGraphics);
            this.groupBox2.Controls.Add(this._cmbColorReduction);
            this.groupBox2.Controls.Add(this._cmbImageFormat);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this._chkGenerateCss);
            this.groupBox2.Controls.Add(this._chkScaleWithFont);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this._txtCaption);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(5, 423);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(325, 247);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Advanced";
            // 
            // _chkGenerateXHTML
            // 
            this._chkGenerateXHTML.AutoSize = true;
            this._chkGenerateXHTML.Location = new System.Drawing.Point(133, 169);
            this._chkGenerateXHTML.Name = "_chkGenerateXHTML";
            this._chkGenerateXHTML.Size = new System.Drawing.Size(110, 17);
            this._chkGenerateXHTML.TabIndex = 24;
            this._chkGenerateXHTML.Text = "Generate XHTML";
            this._chkGenerateXHTML.UseVisualStyleBackColor = true;
            // 
            // tbParentNamespace
            // 
            this.tbParentNamespace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbParentNamespace.Location = new System.Drawing.Point(133, 218);
            this.tbParentNamespace.Name = "tbParentNamespace";
            this.tbParentNamespace.Size = new System.Drawing.Size(168, 20);
            this.tbParentNamespace.TabIndex = 13;
            // 
            // lblParentNamespace
            // 
            this.lblParentNamespace.AutoSize = true;
            this.lblParentNamespace.Location = new System.Drawing.Point(17, 221);
            this.lblParentNamespace.Name = "lblParentNamespace";
            this.lblParentNamespace.Size = new System.Drawing.Size(101, 13);
            this.lblParentNamespace.TabIndex = 12;
            this.lblParentNamespace.Text = "Parent Namespace:";
            // 
            // tbNamespace
            // 
            this.tbNamespace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNamespace.Location = new System.Drawing.Point(133, 192);
            this.tbNamespace.Name = "tbNamespace";
            this.tbNamespace.Size = new System.Drawing.Size(168, 20);
            this.tbNamespace.TabIndex = 11;
            // 
            // lblNamespace
            // 
            this.lblNamespace.AutoSize = true;
            this.lblNamespace.Location = new System.Drawing.Point(17, 195);
            this.lblNamespace.Name = "lblNamespace";
            this.lblNamespace.Size = new System.Drawing.Size(67, 13);
            this.lblNamespace.TabIndex = 10;
            this.lblNamespace.Text = "Namespace:";
            // 
            // _cmbScaleGraphics
            // 
            this._cmbScaleGraphics.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbScaleGraphics.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbScaleGraphics.FormattingEnabled = true;
            this._cmbScaleGraphics.Items.AddRange(new object[] {
            "Do not scale graphics",
            "Scale in target",
            "Scale in build"});
            this._cmbScaleGraphics.Location = new System.Drawing.Point(133, 99);
            this._cmbScaleGraphics.Name = "_cmbScaleGraphics";
            this._cmbScaleGraphics.Size = new System.Drawing.Size(186, 21);
            this._cmbScaleGraphics.TabIndex = 7;
            // 
            // _cmbColorReduction
            // 
            this._cmbColorReduction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbColorReduction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbColorReduction.FormattingEnabled = true;
            this._cmbColorReduction.Items.AddRange(new object[] {
            "Keep original color format",
            "Reduce to 16 colors",
            "Reduce to 256 colors"});
            this._cmbColorReduction.Location = new System.Drawing.Point(133, 45);
            this._cmbColorReduction.Name = "_cmbColorReduction";
            this._cmbColorReduction.Size = new System.Drawing.Size(186, 21);
            this._cmbColorReduction.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 102);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Graphics scaling:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Color reduction:";
            // 
            // _chkGenerateCss
            // 
            this._chkGenerateCss.AutoSize = true;
            this._chkGenerateCss.Location = new System.Drawing.Point(133, 149);
            this._chkGenerateCss.Name = "_chkGenerateCss";
            this._chkGenerateCss.Size = new System.Drawing.Size(95, 17);
            this._chkGenerateCss.TabIndex = 9;
            this._chkGenerateCss.Text = "Overwrite CSS";
            this._chkGenerateCss.UseVisualStyleBackColor = true;
            // 
            // gbAppearance
            // 
            this.gbAppearance.AutoScroll = true;
            this.gbAppearance.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAppearance.Location = new System.Drawing.Point(5, 317);
            this.gbAppearance.Name = "gbAppearance";
            this.gbAppearance.Size = new System.Drawing.Size(325, 106);
            this.gbAppearance.TabIndex = 2;
            // 
            // gbStrings
            // 
            this.gbStrings.AutoScroll = true;
            this.gbStrings.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbStrings.Location = new System.Drawing.Point(5, 791);
            this.gbStrings.Name = "gbStrings";
            this.gbStrings.Size = new System.Drawing.Size(325, 100);
            this.gbStrings.TabIndex = 5;
            // 
            // gbRelatedLinks
            // 
            this.gbRelatedLinks.AutoScroll = true;
            this.gbRelatedLinks.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbRelatedLinks.Location = new System.Drawing.Point(5, 670);
            this.gbRelatedLinks.Name = "gbRelatedLinks";
            this.gbRelatedLinks.Size = new System.Drawing.Size(325, 121);
            this.gbRelatedLinks.TabIndex = 4;
            // 
            // _propLocalization
            // 
            this._propLocalization.AutoScroll = true;
            this._propLocalization.Dock = System.Windows.Forms.DockStyle.Top;
            this._propLocalization.Location = new System.Drawing.Point(5, 213);
            this._propLocalization.Margin = new System.Windows.Forms.Padding(0);
            this._propLocalization.Name = "_propLocalization";
            this._propLocalization.Size = new System.Drawing.Size(325, 104);
            this._propLocalization.TabIndex = 1;
            // 
            // TargetPropertiesHelp20
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbStrings);
            this.Controls.Add(this.gbRelatedLinks);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbAppearance);
            this.Controls.Add(this._propLocalization);
            this.Controls.Add(this._propsBasic);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TargetPropertiesHelp20";
            this.Size = new System.Drawing.Size(335, 843);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        #endregion
    }
}
