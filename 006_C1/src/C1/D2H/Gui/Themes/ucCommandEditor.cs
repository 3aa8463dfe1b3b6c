/*
 * A WinForms user control edits one command's settings: style, text, action, the font style for
 * each state and the selected and unselected pictures. Its controls are first bound to a
 * placeholder Data dataset. SetBindings moves each of those bindings onto the caller's dataset and
 * then wires FontPanel, ImagePanel and CommandPanel over the controls. IconStrip draws image files
 * into numbered 16x16 slots of one white bitmap, which can then be saved as a BMP.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using PropControls;
using C1.D2H;
using C1.Util;

namespace C1.D2H.Gui.Themes
{
	public class ucCommandEditor : System.Windows.Forms.UserControl, IBindableUserControl
	{
		/// <summary>
		/// Placeholder dataset created in InitializeComponent, which all designer bindings target.
		/// setBindings finds the bindings to move by comparing against this instance, so it is
		/// replaced only after the walk.
		/// </summary>
		Data properties;
		private System.Windows.Forms.Label selectorGeneralSeparator;
		private System.Windows.Forms.Label selectorPictureSeparator;
		private System.Windows.Forms.Label selectorTextSeparator;
		private System.Windows.Forms.CheckBox cbNameInherit;
		private System.Windows.Forms.TextBox txtAction;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.Label lblStyleRollover;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.ComboBox cbStyle;
		private System.Windows.Forms.Label lblStyle;
		private System.Windows.Forms.Label lblGeneralHeader;
		private System.Windows.Forms.PictureBox pbPictureUnselectedPreview;
		private PropControls.ButtonWithImage biStyleUnselected;
		private PropControls.ButtonWithImage biStyleRollover;
		private PropControls.ButtonWithImage biPictureUnselectedBrowse;
		private System.Windows.Forms.TextBox txtPictureUnselected;
		private System.Windows.Forms.Label lblPictureHeader;
		private System.Windows.Forms.Label lblStyleUnselected;
		private System.Windows.Forms.CheckBox cbStyleSystem;
		private System.Windows.Forms.Label lblTextHeader;
		private System.Windows.Forms.Label lblPictureUnselected;
		private System.Windows.Forms.GroupBox gbStylePreviewBox;
		private System.Windows.Forms.Label lblStylePreview;
		/// <summary>
		/// Stays null until SetBindings gets past its ToolBar check.
		/// </summary>
		private CommandPanel commandPanel = null;
		private System.Windows.Forms.ToolTip fontInfo;
		private PropControls.ButtonWithImage biStyleSelected;
		private System.Windows.Forms.Label lblStyleSelected;
		private System.Windows.Forms.TextBox txtPictureSelected;
		private System.Windows.Forms.Label lblPictureSelected;
		private System.Windows.Forms.PictureBox pbPictureSelectedPreview;
		private PropControls.ButtonWithImage biPictureSelectedBrowse;
		private System.ComponentModel.IContainer components;

		// METHODS //////////////////////////////////////////////////////////
		#region Methods - private
		private void setBindings(Control ctrl, Data Properties)
		{
			for( int iC = 0; iC < ctrl.Controls.Count; iC++ )
			{
				Control c = ctrl.Controls[iC];

				// this is workaround for UITypeEditor bug (in VSSteel)
				if( c is ComboBox )
				{
					ComboBox cb = (ComboBox)c;
					// Combo data sources are matched by table index, so the old and new datasets
					// must list their tables in the same order.
					for( int iT = 0; iT < this.properties.Tables.Count; iT++ )
						if( cb.DataSource == this.properties.Tables[iT] )
						{
							cb.DataSource = Properties.Tables[iT];
							break;
						}
				}

				// The loop runs backwards because RemoveAt shifts later bindings down. The
				// replacement is added at the end, above iB, so it is not visited again.
				for( int iB = c.DataBindings.Count - 1; iB >= 0; iB-- )
					if( c.DataBindings[iB].DataSource == this.properties )
					{
						string prop = c.DataBindings[iB].PropertyName;
						string path = c.DataBindings[iB].BindingMemberInfo.BindingMember;
						c.DataBindings.RemoveAt(iB);
						c.DataBindings.Add(new Binding(prop, Properties, path));
					}
				// Recursion reaches nested controls, such as lblStylePreview inside
				// gbStylePreviewBox.
				setBindings(c, Properties);
			}
		}
		#endregion

		// IBindableUserControl
		#region Methods (implements IBindableUserControl)
		public void SetBindings(BindingContext BC, Data Properties)
		{
			// With no ToolBar rows the method returns early. The controls stay bound to the
			// placeholder and commandPanel stays null.
			if (Properties.ToolBar.Count < 1)
				return;

			this.BindingContext = BC;
			setBindings(this, Properties);
			// This must come after setBindings, which still needs the old instance to recognise
			// the bindings it moves.
			this.properties = Properties;

			FontPanel fp = new FontPanel(lblTextHeader, cbStyleSystem, gbStylePreviewBox);
			fp.Add("Selected", lblStyleSelected, biStyleSelected, lblStylePreview, fontInfo);
			fp.Add("Unselected", lblStyleUnselected, biStyleUnselected, lblStylePreview, fontInfo);
			fp.Add("Rollover", lblStyleRollover, biStyleRollover, lblStylePreview, fontInfo);

			ImagePanel ip = new ImagePanel(lblPictureHeader);
			ip.Add(
				"Selected",
				lblPictureSelected,
				pbPictureSelectedPreview,
				txtPictureSelected,
				biPictureSelectedBrowse);
			ip.Add(
				"Unselected",
				lblPictureUnselected,
				pbPictureUnselectedPreview,
				txtPictureUnselected,
				biPictureUnselectedBrowse);
			// Takes the font and image panels, so they are built first.
			this.commandPanel = new CommandPanel(cbStyle, txtName, lblStyle, lblName, cbNameInherit, fp, ip);
		}
		#endregion

		internal void AdjustBrowseButtons()
		{
			Button[] btns = {
								biPictureSelectedBrowse,
								biPictureUnselectedBrowse,
							};
			// Buttons and text boxes are paired by array position, selected first and then
			// unselected.
			C1.Util.UIUtils.AdjustBrowseButtons(btns, new Control[] { txtPictureSelected, txtPictureUnselected });
		}
		public ucCommandEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCommandEditor));
			this.properties = new Data();
			this.txtAction = new System.Windows.Forms.TextBox();
			this.lblAction = new System.Windows.Forms.Label();
			this.cbNameInherit = new System.Windows.Forms.CheckBox();
			this.lblStyleRollover = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.cbStyle = new System.Windows.Forms.ComboBox();
			this.lblStyle = new System.Windows.Forms.Label();
			this.lblGeneralHeader = new System.Windows.Forms.Label();
			this.selectorGeneralSeparator = new System.Windows.Forms.Label();
			this.pbPictureUnselectedPreview = new System.Windows.Forms.PictureBox();
			this.gbStylePreviewBox = new System.Windows.Forms.GroupBox();
			this.lblStylePreview = new System.Windows.Forms.Label();
			this.biStyleUnselected = new PropControls.ButtonWithImage();
			this.biStyleRollover = new PropControls.ButtonWithImage();
			this.biPictureUnselectedBrowse = new PropControls.ButtonWithImage();
			this.lblPictureUnselected = new System.Windows.Forms.Label();
			this.txtPictureUnselected = new System.Windows.Forms.TextBox();
			this.lblPictureHeader = new System.Windows.Forms.Label();
			this.selectorPictureSeparator = new System.Windows.Forms.Label();
			this.lblStyleUnselected = new System.Windows.Forms.Label();
			this.cbStyleSystem = new System.Windows.Forms.CheckBox();
			this.lblTextHeader = new System.Windows.Forms.Label();
			this.selectorTextSeparator = new System.Windows.Forms.Label();
			this.fontInfo = new System.Windows.Forms.ToolTip(this.components);
			this.pbPictureSelectedPreview = new System.Windows.Forms.PictureBox();
			this.lblPictureSelected = new System.Windows.Forms.Label();
			this.txtPictureSelected = new System.Windows.Forms.TextBox();
			this.biStyleSelected = new PropControls.ButtonWithImage();
			this.lblStyleSelected = new System.Windows.Forms.Label();
			this.biPictureSelectedBrowse = new PropControls.ButtonWithImage();
			((System.ComponentModel.ISupportInitialize)(this.properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPictureUnselectedPreview)).BeginInit();
			this.gbStylePreviewBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbPictureSelectedPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// properties
			// 
			this.properties.DataSetName = "Data";
			this.properties.Locale = new System.Globalization.CultureInfo("en-US");
			this.properties.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// txtAction
			// 
			this.txtAction.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "Command.Action", true));
			this.txtAction.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.properties, "Command.Custom", true));
			this.txtAction.Location = new System.Drawing.Point(88, 76);
			this.txtAction.Name = "txtAction";
			this.txtAction.Size = new System.Drawing.Size(148, 20);
			this.txtAction.TabIndex = 7;
			// 
			// lblAction
			// 
			this.lblAction.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.properties, "Command.Custom", true));
			this.lblAction.Location = new System.Drawing.Point(16, 80);
			this.lblAction.Name = "lblAction";
			this.lblAction.Size = new System.Drawing.Size(64, 16);
			this.lblAction.TabIndex = 6;
			this.lblAction.Text = "&Action:";
			// 
			// cbNameInherit
			// 
			this.cbNameInherit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "Command.InheritName", true));
			this.cbNameInherit.Location = new System.Drawing.Point(240, 52);
			this.cbNameInherit.Name = "cbNameInherit";
			this.cbNameInherit.Size = new System.Drawing.Size(140, 20);
			this.cbNameInherit.TabIndex = 5;
			this.cbNameInherit.Text = "&Inherit from project";
			this.cbNameInherit.Visible = false;
			// 
			// lblStyleRollover
			// 
			this.lblStyleRollover.AutoSize = true;
			this.lblStyleRollover.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Command.Rollover", true));
			this.lblStyleRollover.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStyleRollover.Location = new System.Drawing.Point(20, 212);
			this.lblStyleRollover.Name = "lblStyleRollover";
			this.lblStyleRollover.Size = new System.Drawing.Size(60, 13);
			this.lblStyleRollover.TabIndex = 13;
			this.lblStyleRollover.Text = "&Hover style";
			this.lblStyleRollover.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtName
			// 
			this.txtName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "Command.Name", true));
			this.txtName.Location = new System.Drawing.Point(88, 52);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(148, 20);
			this.txtName.TabIndex = 4;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(20, 56);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(64, 16);
			this.lblName.TabIndex = 3;
			this.lblName.Text = "&Text:";
			// 
			// cbStyle
			// 
			this.cbStyle.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.properties, "Command.Style", true));
			this.cbStyle.DataSource = this.properties.CommandStyle;
			this.cbStyle.DisplayMember = "Name";
			this.cbStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStyle.Location = new System.Drawing.Point(88, 28);
			this.cbStyle.Name = "cbStyle";
			this.cbStyle.Size = new System.Drawing.Size(148, 21);
			this.cbStyle.TabIndex = 2;
			this.cbStyle.ValueMember = "Value";
			// 
			// lblStyle
			// 
			this.lblStyle.Location = new System.Drawing.Point(20, 32);
			this.lblStyle.Name = "lblStyle";
			this.lblStyle.Size = new System.Drawing.Size(64, 16);
			this.lblStyle.TabIndex = 1;
			this.lblStyle.Text = "Sty&le:";
			// 
			// lblGeneralHeader
			// 
			this.lblGeneralHeader.Location = new System.Drawing.Point(4, 8);
			this.lblGeneralHeader.Name = "lblGeneralHeader";
			this.lblGeneralHeader.Size = new System.Drawing.Size(52, 16);
			this.lblGeneralHeader.TabIndex = 32;
			this.lblGeneralHeader.Text = "General:";
			// 
			// selectorGeneralSeparator
			// 
			this.selectorGeneralSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.selectorGeneralSeparator.Location = new System.Drawing.Point(60, 16);
			this.selectorGeneralSeparator.Name = "selectorGeneralSeparator";
			this.selectorGeneralSeparator.Size = new System.Drawing.Size(320, 1);
			this.selectorGeneralSeparator.TabIndex = 33;
			// 
			// pbPictureUnselectedPreview
			// 
			this.pbPictureUnselectedPreview.Location = new System.Drawing.Point(4, 312);
			this.pbPictureUnselectedPreview.Name = "pbPictureUnselectedPreview";
			this.pbPictureUnselectedPreview.Size = new System.Drawing.Size(48, 48);
			this.pbPictureUnselectedPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbPictureUnselectedPreview.TabIndex = 56;
			this.pbPictureUnselectedPreview.TabStop = false;
			// 
			// gbStylePreviewBox
			// 
			this.gbStylePreviewBox.Controls.Add(this.lblStylePreview);
			this.gbStylePreviewBox.Location = new System.Drawing.Point(192, 152);
			this.gbStylePreviewBox.Name = "gbStylePreviewBox";
			this.gbStylePreviewBox.Size = new System.Drawing.Size(188, 80);
			this.gbStylePreviewBox.TabIndex = 48;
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
			// biStyleUnselected
			// 
			this.biStyleUnselected.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Command.UnvisitedColor", true));
			this.biStyleUnselected.Image = ((System.Drawing.Image)(resources.GetObject("biStyleUnselected.Image")));
			this.biStyleUnselected.Location = new System.Drawing.Point(148, 184);
			this.biStyleUnselected.Name = "biStyleUnselected";
			this.biStyleUnselected.Size = new System.Drawing.Size(28, 24);
			this.biStyleUnselected.TabIndex = 12;
			// 
			// biStyleRollover
			// 
			this.biStyleRollover.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Command.RolloverColor", true));
			this.biStyleRollover.Image = ((System.Drawing.Image)(resources.GetObject("biStyleRollover.Image")));
			this.biStyleRollover.Location = new System.Drawing.Point(148, 208);
			this.biStyleRollover.Name = "biStyleRollover";
			this.biStyleRollover.Size = new System.Drawing.Size(28, 24);
			this.biStyleRollover.TabIndex = 13;
			// 
			// biPictureUnselectedBrowse
			// 
			this.biPictureUnselectedBrowse.Image = ((System.Drawing.Image)(resources.GetObject("biPictureUnselectedBrowse.Image")));
			this.biPictureUnselectedBrowse.Location = new System.Drawing.Point(352, 328);
			this.biPictureUnselectedBrowse.Name = "biPictureUnselectedBrowse";
			this.biPictureUnselectedBrowse.Size = new System.Drawing.Size(28, 23);
			this.biPictureUnselectedBrowse.TabIndex = 19;
			// 
			// lblPictureUnselected
			// 
			this.lblPictureUnselected.Location = new System.Drawing.Point(56, 312);
			this.lblPictureUnselected.Name = "lblPictureUnselected";
			this.lblPictureUnselected.Size = new System.Drawing.Size(292, 16);
			this.lblPictureUnselected.TabIndex = 17;
			this.lblPictureUnselected.Tag = "";
			this.lblPictureUnselected.Text = "U&nselected picture:";
			// 
			// txtPictureUnselected
			// 
			this.txtPictureUnselected.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "Command.ClosePicture", true));
			this.txtPictureUnselected.Location = new System.Drawing.Point(56, 328);
			this.txtPictureUnselected.Name = "txtPictureUnselected";
			this.txtPictureUnselected.Size = new System.Drawing.Size(292, 20);
			this.txtPictureUnselected.TabIndex = 18;
			// 
			// lblPictureHeader
			// 
			this.lblPictureHeader.Location = new System.Drawing.Point(4, 240);
			this.lblPictureHeader.Name = "lblPictureHeader";
			this.lblPictureHeader.Size = new System.Drawing.Size(52, 16);
			this.lblPictureHeader.TabIndex = 49;
			this.lblPictureHeader.Text = "Pictures:";
			// 
			// selectorPictureSeparator
			// 
			this.selectorPictureSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.selectorPictureSeparator.Location = new System.Drawing.Point(60, 248);
			this.selectorPictureSeparator.Name = "selectorPictureSeparator";
			this.selectorPictureSeparator.Size = new System.Drawing.Size(320, 1);
			this.selectorPictureSeparator.TabIndex = 50;
			// 
			// lblStyleUnselected
			// 
			this.lblStyleUnselected.AutoSize = true;
			this.lblStyleUnselected.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Command.Unvisited", true));
			this.lblStyleUnselected.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStyleUnselected.Location = new System.Drawing.Point(20, 188);
			this.lblStyleUnselected.Name = "lblStyleUnselected";
			this.lblStyleUnselected.Size = new System.Drawing.Size(85, 13);
			this.lblStyleUnselected.TabIndex = 11;
			this.lblStyleUnselected.Text = "&Unselected style";
			this.lblStyleUnselected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbStyleSystem
			// 
			this.cbStyleSystem.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "Command.UseSystem", true));
			this.cbStyleSystem.Location = new System.Drawing.Point(20, 136);
			this.cbStyleSystem.Name = "cbStyleSystem";
			this.cbStyleSystem.Size = new System.Drawing.Size(156, 20);
			this.cbStyleSystem.TabIndex = 8;
			this.cbStyleSystem.Text = "De&fault style";
			// 
			// lblTextHeader
			// 
			this.lblTextHeader.Location = new System.Drawing.Point(4, 104);
			this.lblTextHeader.Name = "lblTextHeader";
			this.lblTextHeader.Size = new System.Drawing.Size(52, 16);
			this.lblTextHeader.TabIndex = 39;
			this.lblTextHeader.Text = "Text:";
			// 
			// selectorTextSeparator
			// 
			this.selectorTextSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.selectorTextSeparator.Location = new System.Drawing.Point(60, 112);
			this.selectorTextSeparator.Name = "selectorTextSeparator";
			this.selectorTextSeparator.Size = new System.Drawing.Size(320, 1);
			this.selectorTextSeparator.TabIndex = 40;
			// 
			// pbPictureSelectedPreview
			// 
			this.pbPictureSelectedPreview.Location = new System.Drawing.Point(4, 264);
			this.pbPictureSelectedPreview.Name = "pbPictureSelectedPreview";
			this.pbPictureSelectedPreview.Size = new System.Drawing.Size(48, 48);
			this.pbPictureSelectedPreview.TabIndex = 67;
			this.pbPictureSelectedPreview.TabStop = false;
			// 
			// lblPictureSelected
			// 
			this.lblPictureSelected.Location = new System.Drawing.Point(56, 264);
			this.lblPictureSelected.Name = "lblPictureSelected";
			this.lblPictureSelected.Size = new System.Drawing.Size(292, 16);
			this.lblPictureSelected.TabIndex = 14;
			this.lblPictureSelected.Tag = "";
			this.lblPictureSelected.Text = "S&elected picture:";
			// 
			// txtPictureSelected
			// 
			this.txtPictureSelected.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "Command.OpenPicture", true));
			this.txtPictureSelected.Location = new System.Drawing.Point(56, 280);
			this.txtPictureSelected.Name = "txtPictureSelected";
			this.txtPictureSelected.Size = new System.Drawing.Size(292, 20);
			this.txtPictureSelected.TabIndex = 15;
			// 
			// biStyleSelected
			// 
			this.biStyleSelected.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Command.VisitedColor", true));
			this.biStyleSelected.Image = ((System.Drawing.Image)(resources.GetObject("biStyleSelected.Image")));
			this.biStyleSelected.Location = new System.Drawing.Point(148, 158);
			this.biStyleSelected.Name = "biStyleSelected";
			this.biStyleSelected.Size = new System.Drawing.Size(28, 24);
			this.biStyleSelected.TabIndex = 10;
			// 
			// lblStyleSelected
			// 
			this.lblStyleSelected.AutoSize = true;
			this.lblStyleSelected.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.properties, "Command.Visited", true));
			this.lblStyleSelected.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStyleSelected.Location = new System.Drawing.Point(21, 164);
			this.lblStyleSelected.Name = "lblStyleSelected";
			this.lblStyleSelected.Size = new System.Drawing.Size(73, 13);
			this.lblStyleSelected.TabIndex = 9;
			this.lblStyleSelected.Text = "&Selected style";
			this.lblStyleSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// biPictureSelectedBrowse
			// 
			this.biPictureSelectedBrowse.Image = ((System.Drawing.Image)(resources.GetObject("biPictureSelectedBrowse.Image")));
			this.biPictureSelectedBrowse.Location = new System.Drawing.Point(352, 280);
			this.biPictureSelectedBrowse.Name = "biPictureSelectedBrowse";
			this.biPictureSelectedBrowse.Size = new System.Drawing.Size(28, 23);
			this.biPictureSelectedBrowse.TabIndex = 16;
			// 
			// ucCommandEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.biPictureSelectedBrowse);
			this.Controls.Add(this.biStyleSelected);
			this.Controls.Add(this.lblStyleSelected);
			this.Controls.Add(this.pbPictureSelectedPreview);
			this.Controls.Add(this.lblPictureSelected);
			this.Controls.Add(this.txtPictureSelected);
			this.Controls.Add(this.txtAction);
			this.Controls.Add(this.lblAction);
			this.Controls.Add(this.cbNameInherit);
			this.Controls.Add(this.lblStyleRollover);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.cbStyle);
			this.Controls.Add(this.lblStyle);
			this.Controls.Add(this.lblGeneralHeader);
			this.Controls.Add(this.selectorGeneralSeparator);
			this.Controls.Add(this.pbPictureUnselectedPreview);
			this.Controls.Add(this.gbStylePreviewBox);
			this.Controls.Add(this.biStyleUnselected);
			this.Controls.Add(this.biStyleRollover);
			this.Controls.Add(this.biPictureUnselectedBrowse);
			this.Controls.Add(this.lblPictureUnselected);
			this.Controls.Add(this.txtPictureUnselected);
			this.Controls.Add(this.lblPictureHeader);
			this.Controls.Add(this.selectorPictureSeparator);
			this.Controls.Add(this.lblStyleUnselected);
			this.Controls.Add(this.cbStyleSystem);
			this.Controls.Add(this.lblTextHeader);
			this.Controls.Add(this.selectorTextSeparator);
			this.Name = "ucCommandEditor";
			this.Size = new System.Drawing.Size(384, 376);
			((System.ComponentModel.ISupportInitialize)(this.properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPictureUnselectedPreview)).EndInit();
			this.gbStylePreviewBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbPictureSelectedPreview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

	#region class IconStrip

	/// <summary>
	/// The strip is Count slots wide: 9 × 16 = 144 by 16 pixels.
	/// </summary>
	internal class IconStrip
	{
		private const int Count = 9;
		private const int ItemWidth = 16;
		private const int ItemHeight = 16;

		private Bitmap _bitmap;
		private Graphics _graphics;

		public IconStrip()
		{
			_bitmap = new Bitmap(ItemWidth * Count, ItemHeight);
			_graphics = Graphics.FromImage(_bitmap);
			_graphics.Clear(Color.White);
		}

		public void Save(string fileName)
		{
			_bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
		}

		public void Add(Item item, string fileName)
		{
			// The image is opened from disk on each call and is never disposed here.
			Image image = Image.FromFile(fileName);
			float scaleX = ItemWidth / (float)image.Width;
			float scaleY = ItemHeight / (float)image.Height;
			// The smaller ratio keeps the aspect. Example: a 32x24 image gives 0.5 and 0.667, so
			// scale is 0.5 and the drawn size is 16x12.
			float scale = (scaleX < scaleY) ? scaleX : scaleY;
			// Capping at 1 means small images are never enlarged. An 8x8 image is drawn at 8x8,
			// offset 4 pixels in each direction.
			scale = (scale < 1) ? scale : 1;
			int width = Convert.ToInt32(image.Width * scale);
			int height = Convert.ToInt32(image.Height * scale);
			// The enum value picks the slot. For the 16x12 case with Item.Open, x = 16 + 0 and y =
			// 2, so the image is centred in slot 1.
			int x = ((int)item) * ItemWidth + (ItemWidth - width) / 2;
			int y = (ItemHeight - height) / 2;
			_graphics.DrawImage(image, x, y, width, height);
		}

		public enum Item
		{
			Closed = 0,
			Open = 1,
			/// <summary>
			/// Normal takes the last slot, x 128 to 143. Slots 2 to 7 have no Item name.
			/// </summary>
			Normal = 8,
		}
	}

	#endregion
}
