/*
 * A WinForms user control edits the background of toolbar rows in a theme data set: a color, a
 * selected-button color, and a picture with a repeat mode and a gradient option.
 * InitializeComponent binds each editor to the designer's own Data instance. SetBindings then
 * moves those bindings onto the caller's Data and subscribes to the CurrencyManager of the ToolBar
 * table, so record changes call ToolbarChanged. GradientChanged keeps the repeat combo and the
 * previewer in step with the gradient checkbox. Until SetBindings has run, manager, previewer and
 * repeatModes are null and the record-dependent steps do nothing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using PropControls;
namespace C1.D2H.Gui.Themes
{
	/// <summary>
	/// Background settings of a toolbar.
	/// </summary>
	public class ucToolBarBackground : System.Windows.Forms.UserControl, IBindableUserControl
	{
		private System.Windows.Forms.Label	backnavColorSeparator;
		private System.Windows.Forms.Label	backnavPictureSeparator;
		private Data						properties;
		private System.Windows.Forms.CheckBox cbUseSelectedButtonColor;
		private PropControls.ColorButton btnSelectedButtonColor;
		private PropControls.ButtonWithImage btnPictureBrowse;
		private System.Windows.Forms.CheckBox cbUseColor;
		private PropControls.ColorButton btnColor;
		private System.Windows.Forms.CheckBox cbUsePicture;
		private System.Windows.Forms.PictureBox pbPicturePreview;
		private System.Windows.Forms.TextBox txtPicture;
		private System.Windows.Forms.CheckBox cbSameAsTopicText;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label lblColorHeader;
		private System.Windows.Forms.Label lblPictureHeader;
		private System.Windows.Forms.Label lblPictureLabel;
		private System.Windows.Forms.OpenFileDialog ofdSelectPicture;
		private BackgroundPanelExt backgroundPanel;
		private System.Windows.Forms.ComboBox cbRepeat;
		private System.Windows.Forms.CurrencyManager manager;
		private System.Windows.Forms.Label lblRepeat;
		private System.Windows.Forms.CheckBox cbIsGradient;
		private Hashtable repeatModes;
		private ImagePreviewer previewer;

		public ucToolBarBackground()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Walks every descendant control. Each binding whose source is the current properties
		/// field is replaced by one with the same property name and member path on Properties. The
		/// backward loop leaves lower indices valid after RemoveAt, and the added binding lands
		/// past j, so it is not visited again.
		/// </summary>
		private void setBindings(Control ctrl, Data Properties)
		{			
			for (int i = 0; i < ctrl.Controls.Count; i++)
			{
				Control ctrlLocal = ctrl.Controls[i];
				
				for (int j = ctrlLocal.DataBindings.Count - 1; j >= 0; j--)
				{
					if ( ctrlLocal.DataBindings[j].DataSource == properties )
					{	
						string propertyName		= ctrlLocal.DataBindings[j].PropertyName;
						string bindingMemberName	= ctrlLocal.DataBindings[j].BindingMemberInfo.BindingMember;
						
						ctrlLocal.DataBindings.RemoveAt(j);
						ctrlLocal.DataBindings.Add(new Binding(propertyName, Properties, bindingMemberName));
					}
				}
				
				setBindings(ctrlLocal, Properties);
			}
			
			return;
		}

  
		/// <devdoc>
		/// Sets the databindings for this control.
		/// </devdoc>
		/// <param name="BC">BindingContext for this control.</param>
		/// <param name="Properties">Data set to use as the bindingsource.</param>
		/// <returns>None.</returns>
		public void SetBindings(BindingContext BC, Data Properties)
		{
			// With no toolbar rows the method returns before binding anything, and the handlers
			// stay inactive.
			if (Properties.ToolBar.Count < 1)
				return;

			ColorPanel normalBGColor = new ColorPanel(lblColorHeader,
				cbUseColor, btnColor);
			ColorPanel selectedButtonColor = new ColorPanel(lblColorHeader,
				cbUseSelectedButtonColor, btnSelectedButtonColor);
			ImagePanel normalBGImage = new ImagePanel(
				lblPictureHeader, cbUsePicture, cbRepeat, lblRepeat);
			normalBGImage.Add("Normal", lblPictureLabel, pbPicturePreview, 
				txtPicture, btnPictureBrowse, true);
			backgroundPanel = new BackgroundPanelExt(normalBGColor, selectedButtonColor,
				normalBGImage, cbSameAsTopicText, true);
			// The repeat value of this previewer is kept in step with the combo by
			// GradientChanged.
			previewer = normalBGImage.GetPreviewer("Normal");

			// This context is set first so that the CurrencyManager fetched below comes from the
			// caller's context.
			this.BindingContext = BC;

			setBindings(this, Properties);

			// This is assigned only after setBindings, which matches bindings against the old
			// value of this field (the designer's instance).
			properties = Properties;
			cbRepeat.DataSource = (Data.BackgroundRepeatDataTable)Properties.BackgroundRepeat.Copy();

			string tableName = properties.ToolBar.TableName;
			manager = (CurrencyManager)this.BindingContext[properties, tableName];
			manager.PositionChanged += new EventHandler(manager_PositionChanged);
			manager.ItemChanged += new ItemChangedEventHandler(manager_ItemChanged);
			// Maps each repeat value to its combo index by selecting every item in turn, then
			// restores the original selection. If "repeat-x" is the second item,
			// repeatModes["repeat-x"] is 1.
			repeatModes = new Hashtable(4);
			int selectedRepeat = cbRepeat.SelectedIndex;
			for (int i = 0; i < cbRepeat.Items.Count; i++)
			{
				cbRepeat.SelectedIndex = i;
				repeatModes[cbRepeat.SelectedValue] = i;
			}
			cbRepeat.SelectedIndex = selectedRepeat;
			ToolbarChanged();
			GradientChanged();
		}

        internal void AdjustBrowseButtons()
		{
			Button[] btns = new Button[] {btnPictureBrowse};
			C1.Util.UIUtils.AdjustBrowseButtons(btns, new Control[] { txtPicture });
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucToolBarBackground));
			this.properties = new C1.D2H.Gui.Themes.Data();
			this.cbUseSelectedButtonColor = new System.Windows.Forms.CheckBox();
			this.btnSelectedButtonColor = new PropControls.ColorButton();
			this.btnPictureBrowse = new PropControls.ButtonWithImage();
			this.lblPictureLabel = new System.Windows.Forms.Label();
			this.cbSameAsTopicText = new System.Windows.Forms.CheckBox();
			this.lblColorHeader = new System.Windows.Forms.Label();
			this.backnavColorSeparator = new System.Windows.Forms.Label();
			this.cbUseColor = new System.Windows.Forms.CheckBox();
			this.btnColor = new PropControls.ColorButton();
			this.lblPictureHeader = new System.Windows.Forms.Label();
			this.backnavPictureSeparator = new System.Windows.Forms.Label();
			this.cbUsePicture = new System.Windows.Forms.CheckBox();
			this.pbPicturePreview = new System.Windows.Forms.PictureBox();
			this.txtPicture = new System.Windows.Forms.TextBox();
			this.ofdSelectPicture = new System.Windows.Forms.OpenFileDialog();
			this.cbRepeat = new System.Windows.Forms.ComboBox();
			this.lblRepeat = new System.Windows.Forms.Label();
			this.cbIsGradient = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPicturePreview)).BeginInit();
			this.SuspendLayout();
			// 
			// properties
			// 
			this.properties.DataSetName = "Data";
			this.properties.Locale = new System.Globalization.CultureInfo("en-US");
			this.properties.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// cbUseSelectedButtonColor
			// 
			this.cbUseSelectedButtonColor.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "ToolBar.UseSelectedButtonColor", true));
			this.cbUseSelectedButtonColor.Location = new System.Drawing.Point(24, 88);
			this.cbUseSelectedButtonColor.Name = "cbUseSelectedButtonColor";
			this.cbUseSelectedButtonColor.Size = new System.Drawing.Size(132, 24);
			this.cbUseSelectedButtonColor.TabIndex = 30;
			this.cbUseSelectedButtonColor.Text = "Selected b&utton color";
			// 
			// btnSelectedButtonColor
			// 
			this.btnSelectedButtonColor.AddTransparent2List = true;
			this.btnSelectedButtonColor.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "ToolBar.SelectedButtonColor", true));
			this.btnSelectedButtonColor.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.properties, "ToolBar.UseSelectedButtonColor", true));
			this.btnSelectedButtonColor.Location = new System.Drawing.Point(208, 88);
			this.btnSelectedButtonColor.Name = "btnSelectedButtonColor";
			this.btnSelectedButtonColor.Size = new System.Drawing.Size(176, 24);
			this.btnSelectedButtonColor.TabIndex = 31;
			this.btnSelectedButtonColor.Text = "window";
			this.btnSelectedButtonColor.Value = System.Drawing.SystemColors.Window;
			// 
			// btnPictureBrowse
			// 
			this.btnPictureBrowse.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.properties, "ToolBar.UseBackgroundPicture", true));
			this.btnPictureBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnPictureBrowse.Image")));
			this.btnPictureBrowse.Location = new System.Drawing.Point(360, 194);
			this.btnPictureBrowse.Name = "btnPictureBrowse";
			this.btnPictureBrowse.Size = new System.Drawing.Size(28, 23);
			this.btnPictureBrowse.TabIndex = 39;
			// 
			// lblPictureLabel
			// 
			this.lblPictureLabel.Location = new System.Drawing.Point(32, 223);
			this.lblPictureLabel.Name = "lblPictureLabel";
			this.lblPictureLabel.Size = new System.Drawing.Size(320, 28);
			this.lblPictureLabel.TabIndex = 40;
			this.lblPictureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblPictureLabel.UseMnemonic = false;
			// 
			// cbSameAsTopicText
			// 
			this.cbSameAsTopicText.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "ToolBar.SameAsBody", true));
			this.cbSameAsTopicText.Location = new System.Drawing.Point(16, 8);
			this.cbSameAsTopicText.Name = "cbSameAsTopicText";
			this.cbSameAsTopicText.Size = new System.Drawing.Size(248, 16);
			this.cbSameAsTopicText.TabIndex = 26;
			this.cbSameAsTopicText.Text = "&Same as Topic Text";
			// 
			// lblColorHeader
			// 
			this.lblColorHeader.Location = new System.Drawing.Point(8, 40);
			this.lblColorHeader.Name = "lblColorHeader";
			this.lblColorHeader.Size = new System.Drawing.Size(36, 16);
			this.lblColorHeader.TabIndex = 25;
			this.lblColorHeader.Text = "Color:";
			// 
			// backnavColorSeparator
			// 
			this.backnavColorSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.backnavColorSeparator.Location = new System.Drawing.Point(64, 48);
			this.backnavColorSeparator.Name = "backnavColorSeparator";
			this.backnavColorSeparator.Size = new System.Drawing.Size(320, 1);
			this.backnavColorSeparator.TabIndex = 27;
			// 
			// cbUseColor
			// 
			this.cbUseColor.Checked = true;
			this.cbUseColor.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUseColor.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "ToolBar.UseBackgroundColor", true));
			this.cbUseColor.Location = new System.Drawing.Point(24, 56);
			this.cbUseColor.Name = "cbUseColor";
			this.cbUseColor.Size = new System.Drawing.Size(128, 24);
			this.cbUseColor.TabIndex = 28;
			this.cbUseColor.Text = "Background &color";
			// 
			// btnColor
			// 
			this.btnColor.AddTransparent2List = true;
			this.btnColor.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "ToolBar.BackgroundColor", true));
			this.btnColor.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.properties, "ToolBar.UseBackgroundColor", true));
			this.btnColor.Location = new System.Drawing.Point(208, 56);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(176, 24);
			this.btnColor.TabIndex = 29;
			this.btnColor.Text = "window";
			this.btnColor.Value = System.Drawing.SystemColors.Window;
			// 
			// lblPictureHeader
			// 
			this.lblPictureHeader.Location = new System.Drawing.Point(8, 120);
			this.lblPictureHeader.Name = "lblPictureHeader";
			this.lblPictureHeader.Size = new System.Drawing.Size(48, 16);
			this.lblPictureHeader.TabIndex = 32;
			this.lblPictureHeader.Text = "Picture:";
			// 
			// backnavPictureSeparator
			// 
			this.backnavPictureSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.backnavPictureSeparator.Location = new System.Drawing.Point(64, 128);
			this.backnavPictureSeparator.Name = "backnavPictureSeparator";
			this.backnavPictureSeparator.Size = new System.Drawing.Size(320, 1);
			this.backnavPictureSeparator.TabIndex = 33;
			// 
			// cbUsePicture
			// 
			this.cbUsePicture.Checked = true;
			this.cbUsePicture.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUsePicture.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "ToolBar.UseBackgroundPicture", true));
			this.cbUsePicture.Location = new System.Drawing.Point(24, 144);
			this.cbUsePicture.Name = "cbUsePicture";
			this.cbUsePicture.Size = new System.Drawing.Size(128, 16);
			this.cbUsePicture.TabIndex = 34;
			this.cbUsePicture.Text = "Background &picture";
			this.cbUsePicture.CheckedChanged += new System.EventHandler(this.cbUsePicture_CheckedChanged);
			// 
			// pbPicturePreview
			// 
			this.pbPicturePreview.Location = new System.Drawing.Point(24, 254);
			this.pbPicturePreview.Name = "pbPicturePreview";
			this.pbPicturePreview.Size = new System.Drawing.Size(360, 79);
			this.pbPicturePreview.TabIndex = 40;
			this.pbPicturePreview.TabStop = false;
			// 
			// txtPicture
			// 
			this.txtPicture.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "ToolBar.BackgroundPicture", true));
			this.txtPicture.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.properties, "ToolBar.UseBackgroundPicture", true));
			this.txtPicture.Location = new System.Drawing.Point(24, 194);
			this.txtPicture.Name = "txtPicture";
			this.txtPicture.Size = new System.Drawing.Size(328, 20);
			this.txtPicture.TabIndex = 38;
			// 
			// cbRepeat
			// 
			this.cbRepeat.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.properties, "ToolBar.BackgroundRepeat", true));
			this.cbRepeat.DataSource = this.properties.BackgroundRepeat;
			this.cbRepeat.DisplayMember = "Name";
			this.cbRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRepeat.Location = new System.Drawing.Point(216, 160);
			this.cbRepeat.Name = "cbRepeat";
			this.cbRepeat.Size = new System.Drawing.Size(136, 21);
			this.cbRepeat.TabIndex = 36;
			this.cbRepeat.ValueMember = "Value";
			this.cbRepeat.EnabledChanged += new System.EventHandler(this.cbRepeat_EnabledChanged);
			// 
			// lblRepeat
			// 
			this.lblRepeat.AutoSize = true;
			this.lblRepeat.Location = new System.Drawing.Point(160, 165);
			this.lblRepeat.Name = "lblRepeat";
			this.lblRepeat.Size = new System.Drawing.Size(45, 13);
			this.lblRepeat.TabIndex = 35;
			this.lblRepeat.Text = "&Repeat:";
			// 
			// cbIsGradient
			// 
			this.cbIsGradient.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "ToolBar.UseGradientBackground", true));
			this.cbIsGradient.Location = new System.Drawing.Point(56, 160);
			this.cbIsGradient.Name = "cbIsGradient";
			this.cbIsGradient.Size = new System.Drawing.Size(80, 24);
			this.cbIsGradient.TabIndex = 37;
			this.cbIsGradient.Text = "&Gradient";
			this.cbIsGradient.CheckedChanged += new System.EventHandler(this.cbIsGradient_CheckedChanged);
			// 
			// ucToolBarBackground
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cbIsGradient);
			this.Controls.Add(this.lblRepeat);
			this.Controls.Add(this.cbRepeat);
			this.Controls.Add(this.cbUseSelectedButtonColor);
			this.Controls.Add(this.btnSelectedButtonColor);
			this.Controls.Add(this.btnPictureBrowse);
			this.Controls.Add(this.lblPictureLabel);
			this.Controls.Add(this.cbSameAsTopicText);
			this.Controls.Add(this.lblColorHeader);
			this.Controls.Add(this.backnavColorSeparator);
			this.Controls.Add(this.cbUseColor);
			this.Controls.Add(this.btnColor);
			this.Controls.Add(this.lblPictureHeader);
			this.Controls.Add(this.backnavPictureSeparator);
			this.Controls.Add(this.cbUsePicture);
			this.Controls.Add(this.pbPicturePreview);
			this.Controls.Add(this.txtPicture);
			this.Name = "ucToolBarBackground";
			this.Size = new System.Drawing.Size(392, 336);
			this.Load += new System.EventHandler(this.ucToolBarBackground_Load);
			((System.ComponentModel.ISupportInitialize)(this.properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPicturePreview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void ucToolBarBackground_Load(object sender, System.EventArgs e)
		{
			ToolbarChanged();
		}

		private void ToolbarChanged()
		{
			// A position of -1 means there is no current toolbar row.
			if (manager != null && manager.Position != -1)
			{
				Data.ToolBarRow toolbar = properties.ToolBar[manager.Position];
				if (!toolbar.IsToolbarHeightNull())
				{
					// The height is stored as text, and int.Parse throws if it is not an integer.
					pbPicturePreview.Height = int.Parse(toolbar.ToolbarHeight);
				}
				
				cbIsGradient.Enabled = cbUsePicture.Checked;
				// Upper-casing makes the match case-insensitive. For main or left toolbars the
				// checkbox is cleared and locked; for any other name it is unlocked.
				string name = toolbar.Name.ToUpper();
				if ( name == "MAIN" || name == "LEFT" )
				{
					cbSameAsTopicText.Checked = false;
					cbSameAsTopicText.Enabled = false;
				}
				else 
					cbSameAsTopicText.Enabled = true;
			}
		}

		private void manager_PositionChanged(object sender, EventArgs e)
		{
			ToolbarChanged();
		}

		private void manager_ItemChanged(object sender, ItemChangedEventArgs e)
		{
			ToolbarChanged();
		}

		private void cbUsePicture_CheckedChanged(object sender, System.EventArgs e)
		{
			// The gradient option can be changed only while a background picture is used.
			cbIsGradient.Enabled = cbUsePicture.Checked;
			GradientChanged();
		}

		private void cbIsGradient_CheckedChanged(object sender, System.EventArgs e)
		{
			GradientChanged();
		}

		// only change repeat setting when needed
		private void GradientChanged()
		{
			// Gradient on forces "repeat-x" and disables the combo. The disable comes last because
			// the combo's EnabledChanged handler cancels any enable while gradient is checked.
			if (!cbIsGradient.Checked)
				cbRepeat.Enabled = true;
			lblRepeat.Enabled = !cbIsGradient.Checked;
			cbRepeat.Tag = cbIsGradient.Checked;
			if (previewer != null && repeatModes != null)
				if (cbIsGradient.Checked)
				{
					int i = (int)repeatModes["repeat-x"];
					// If "repeat-x" is already selected, setting the index again does not raise a
					// change, so the previewer's repeat value is set here directly.
					if (cbRepeat.SelectedIndex == i)
						previewer.Repeat = cbRepeat.SelectedValue.ToString();
					cbRepeat.SelectedIndex = i;
				}
				else
					previewer.Repeat = cbRepeat.SelectedValue.ToString();
			if (cbIsGradient.Checked)
				cbRepeat.Enabled = false;
		}

		private void cbRepeat_EnabledChanged(object sender, System.EventArgs e)
		{
			// Any attempt to enable the combo or label while gradient is checked is undone. If
			// this turns Enabled off, the event fires once more, and the value stays false, so the
			// handler does not recurse further.
			cbRepeat.Enabled &= !cbIsGradient.Checked;
			lblRepeat.Enabled &= !cbIsGradient.Checked;
		}
	}
}
