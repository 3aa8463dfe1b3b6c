/*
 * Drives the dialog that edits a Flash movie element stored as XML. LoadProperties parses _text,
 * falling back to an empty object element if parsing fails, loads it into an HTMLFlashMovieItem
 * and fills the controls from it; SaveProperties reverses this, rebuilds the XML into _text and
 * fills the conditional-text attributes. Browse stores the chosen file as a path relative to
 * _document and presets width and height in pixels from the movie's size. Each size checkbox
 * enables its value and unit controls, and OK stays enabled only while the target text is not
 * empty. The unit combos are cast straight to and from HtmlSizeType, so their item order must
 * match that enum.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#region ** namespaces
using System.Xml;
using C1.Util;
using DocToHelp;
using C1.Util.Xml;
using System.IO;
#endregion

namespace DocToHelpUI
{
    public class D2HmlFlashMovieForm : D2HmlBaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox _txtTarget;
        private System.Windows.Forms.Button _btnBrowse;
        private System.Windows.Forms.CheckBox _chkHeight;
        private System.Windows.Forms.CheckBox _chkWidth;
        private System.Windows.Forms.CheckBox _chbLoop;
        private System.Windows.Forms.CheckBox _chbAutoplay;
        private ToolTip _toolTip;
        private Label _lblTitle;
        private TextBox _txtTitle;
        private NumericUpDown _tbHeightValue;
        private NumericUpDown _tbWidthValue;
        private ComboBox _cbxWidthType;
        private ComboBox _cbxHeightType;
        /// <summary>
        /// Holds the movie settings between LoadProperties and SaveProperties; SaveProperties reads
        /// the rebuilt XML back through its SourceNode.
        /// </summary>
        HTMLFlashMovieItem _dataItem = new HTMLFlashMovieItem();

        //****************************************************************************
        #region ** Constructors

        public D2HmlFlashMovieForm()
        {
            _dialogType = D2HMLDialogType.FlashMove;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            _btnBrowse.Click	+= new EventHandler(_btnBrowse_Click);
            _txtTarget.TextChanged += new EventHandler(_txtTarget_TextChanged);
            _chkWidth.CheckedChanged += new System.EventHandler(_chkWidth_CheckedChanged);
            _chkHeight.CheckedChanged += new System.EventHandler(_chkHeight_CheckedChanged);
        }
        /// <summary>
        /// Runs after the designer controls exist, so the unit combos can be filled and their
        /// Validated handlers attached.
        /// </summary>
        protected override void InitializeForm()
        {
            base.InitializeForm();
            // Pixels become index 0 and percent index 1, the indexes cast to and from HtmlSizeType
            // below.
            LoadSizeFormat(_cbxWidthType);
            LoadSizeFormat(_cbxHeightType);
            _tbWidthValue.Validated += new EventHandler(ValidateNumber);
            _tbHeightValue.Validated += new EventHandler(ValidateNumber);
        }
        #endregion
        //****************************************************************************
        #region ** Help methods

        protected override void LoadProperties(bool loadDefaultPropertyOnly)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(_text);
            }
            catch
            {
                // When _text is empty or not well-formed, a document with a leading comment and an
                // empty object element is used; DocumentElement is still the object element,
                // because a comment is not an element.
                doc.LoadXml(string.Format("<!-- {0} --><object></object>", Properties.Resources.sFlashName));
            }
            _dataItem.LoadXml(doc.DocumentElement);
            _chkWidth.Checked = _dataItem.UseWidth;
            _chkHeight.Checked = _dataItem.UseHeight;
            // The value must lie between 0 and the Maximum of 1,000,000 set in
            // InitializeComponent, or NumericUpDown throws.
            _tbWidthValue.Value = _dataItem.WidthValue;
            _tbHeightValue.Value = _dataItem.HeightValue;
            _cbxWidthType.SelectedIndex = (int)_dataItem.WidthType;
            _cbxHeightType.SelectedIndex = (int)_dataItem.HeightType;
            _txtTarget.Text = _dataItem.Data;
            _chbAutoplay.Checked = _dataItem.Autoplay;
            _chbLoop.Checked = _dataItem.Loop;
            _txtTitle.Text = _dataItem.Title;
        }
        
        protected override void SaveProperties()
        {
            _style = "C1H Conditional";
            _dataItem.UseWidth = _chkWidth.Checked;
            _dataItem.UseHeight = _chkHeight.Checked;
            // Casting the decimal to int drops any fraction; with the default zero decimal places
            // the boxes hold whole numbers.
            _dataItem.WidthValue = (int)_tbWidthValue.Value;
            _dataItem.HeightValue = (int)_tbHeightValue.Value;
            _dataItem.WidthType = (HtmlSizeType)_cbxWidthType.SelectedIndex;
            _dataItem.HeightType = (HtmlSizeType)_cbxHeightType.SelectedIndex;
            _dataItem.Data = _txtTarget.Text;
            _dataItem.Autoplay = _chbAutoplay.Checked;
            _dataItem.Loop = _chbLoop.Checked;
            _dataItem.Title = _txtTitle.Text;
            _dataItem.BuildXml();
            // The whole owner document is written, so any comment sibling, such as the fallback
            // comment, is kept in _text.
            _text = _dataItem.SourceNode.OwnerDocument.InnerXml;
            
            bool	found = false;
            C1.Util.Properties p = new C1.Util.Properties();
            // Each of platform, target and attribute is copied only if present in the parsed link
            // body.
            p.Parse(_linkBody, BehaviorConstants.d2hBehaviorConditionalText);

            if (p.Contains("platform"))
            {
                _attributes["platform"] = p["platform"];
                found = true;
            }
            if (p.Contains("target"))
            {
                _attributes["target"] = p["target"];
                found = true;
            }
            if (p.Contains("attribute"))
            {
                _attributes["attribute"] = p["attribute"];
                found = true;
            }

            // With none of the three present, for example an empty _linkBody, the only condition
            // is platform "htmlany".
            if (!found)
            {
                _attributes["platform"] = "htmlany";
            }

            // Set on every save, whatever conditions were found.
            _attributes["passthrough"] = "true";			
        }

        protected override void SaveDisplayProperties()
        {
            _displayProperties = DisplayProperties.HtmlHide;
        }
        #endregion
        //****************************************************************************
        #region ** Event handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);			
            Button[]	buttons = { _btnBrowse};
            Control[]	textboxes = {_txtTarget};

            UIUtils.AdjustBrowseButtons(buttons, textboxes);
        }

        //****************************************************************************
        private void _btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog d = new OpenFileDialog();
            d.Filter			= Properties.Resources.sFilterFlashMovie;
            d.Multiselect		= false;
            d.FilterIndex		= 1;
            d.InitialDirectory	= Path.GetDirectoryName(_document);
            if (d.ShowDialog()== DialogResult.OK)
            {
                // For a document C:\docs\a.doc and a chosen C:\docs\media\m.swf, the stored target
                // is "media/m.swf".
                _txtTarget.Text = new Uri(_document).MakeRelativeUri(new Uri(d.FileName)).ToString();
                FlashMovieSize size = new FlashMovieSize(d.FileName);

                // Units are reset to pixels on every browse, whatever size is detected.
                _cbxWidthType.SelectedItem = Properties.Resources.sPixels;
                _cbxHeightType.SelectedItem= Properties.Resources.sPixels;
                // Only when both dimensions are positive are the sizes applied; otherwise both
                // checkboxes are cleared and both values set to 0.
                if (size.Width > 0 && size.Height > 0)
                {
                    _chkHeight.Checked = true;
                    _chkWidth.Checked = true;
                    _tbWidthValue.Value = size.Width;
                    _tbHeightValue.Value = size.Height;
                }
                else
                {
                    _chkHeight.Checked = false;
                    _chkWidth.Checked = false;
                    _tbWidthValue.Value = 0;
                    _tbHeightValue.Value = 0;
               
                }
                // Setting Checked to its current value raises no CheckedChanged event, so the
                // handlers are called here to bring the Enabled states into line.
                _chkWidth_CheckedChanged(this, EventArgs.Empty);
                _chkHeight_CheckedChanged(this, EventArgs.Empty);

                
            }
        }
        private void _chkWidth_CheckedChanged(object sender, System.EventArgs e)
        {
            _tbWidthValue.Enabled = _chkWidth.Checked;
            _cbxWidthType.Enabled = _chkWidth.Checked;
        }
       
        private void _chkHeight_CheckedChanged(object sender, System.EventArgs e)
        {
            _tbHeightValue.Enabled = _chkHeight.Checked;
            _cbxHeightType.Enabled = _chkHeight.Checked;
        }

        private void _txtTarget_TextChanged(object sender, EventArgs e) 
        {
            // Also runs when LoadProperties assigns the target, so a saved empty target opens with
            // OK disabled.
            _btnOK.Enabled = _txtTarget.Text != string.Empty;
        }

        /// <summary>
        /// This function uses to update Textbox when the NummericUpDown loses focus. 
        /// </summary>
        protected virtual void ValidateNumber(object sender, EventArgs e)
        {
            // Senders other than NumericUpDown are ignored; rewriting Text from Value makes the
            // box show the value it actually holds.
            NumericUpDown c = sender as NumericUpDown;
            if (c != null)
                c.Text = c.Value.ToString();
        }
        #endregion
        //****************************************************************************
        #region ** Private helpers

        private void LoadSizeFormat(ComboBox control)
        {
            // Clearing first keeps a second call from adding duplicate items that would shift the
            // indexes.
            control.Items.Clear();
            control.Items.Add(Properties.Resources.sPixels);
            control.Items.Add(Properties.Resources.sPercent);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Besides creating this form's controls, it repositions the inherited OK, Cancel and help
        /// controls and hides the inherited options group.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._txtTarget = new System.Windows.Forms.TextBox();
            this._btnBrowse = new System.Windows.Forms.Button();
            this._chkHeight = new System.Windows.Forms.CheckBox();
            this._chkWidth = new System.Windows.Forms.CheckBox();
            this._chbLoop = new System.Windows.Forms.CheckBox();
            this._chbAutoplay = new System.Windows.Forms.CheckBox();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._tbHeightValue = new System.Windows.Forms.NumericUpDown();
            this._tbWidthValue = new System.Windows.Forms.NumericUpDown();
            this._cbxWidthType = new System.Windows.Forms.ComboBox();
            this._cbxHeightType = new System.Windows.Forms.ComboBox();
            this._txtTitle = new System.Windows.Forms.TextBox();
            this._lblTitle = new System.Windows.Forms.Label();
            this._gbOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
            this._splitContainerMain.Panel1.SuspendLayout();
            this._splitContainerMain.Panel2.SuspendLayout();
            this._splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tbHeightValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._tbWidthValue)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.Location = new System.Drawing.Point(467, 204);
            this._btnOK.TabIndex = 13;
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(564, 204);
            this._btnCancel.TabIndex = 14;
            // 
            // _gbOptions
            // 
            this._gbOptions.Location = new System.Drawing.Point(6, 114);
            this._gbOptions.Size = new System.Drawing.Size(372, 68);
            this._gbOptions.TabIndex = 14;
            this._gbOptions.Visible = false;
            // 
            // _lblHotspotText
            // 
            this._lblHotspotText.Location = new System.Drawing.Point(24, 7);
            this._lblHotspotText.Size = new System.Drawing.Size(66, 13);
            this._lblHotspotText.Text = "Source &URL:";
            // 
            // _lblLink
            // 
            this._lblLink.Location = new System.Drawing.Point(75, 7);
            this._lblLink.Size = new System.Drawing.Size(303, 15);
            this._lblLink.Visible = false;
            // 
            // _splitContainerMain.Panel1
            // 
            this._splitContainerMain.Panel1.Controls.Add(this._lblTitle);
            this._splitContainerMain.Panel1.Controls.Add(this._txtTitle);
            this._splitContainerMain.Panel1.Controls.Add(this._tbHeightValue);
            this._splitContainerMain.Panel1.Controls.Add(this._tbWidthValue);
            this._splitContainerMain.Panel1.Controls.Add(this._cbxWidthType);
            this._splitContainerMain.Panel1.Controls.Add(this._cbxHeightType);
            this._splitContainerMain.Panel1.Controls.Add(this._chbLoop);
            this._splitContainerMain.Panel1.Controls.Add(this._chbAutoplay);
            this._splitContainerMain.Panel1.Controls.Add(this._chkHeight);
            this._splitContainerMain.Panel1.Controls.Add(this._btnBrowse);
            this._splitContainerMain.Panel1.Controls.Add(this._chkWidth);
            this._splitContainerMain.Panel1.Controls.Add(this._txtTarget);
            this._splitContainerMain.Panel1MinSize = 381;
            this._splitContainerMain.Size = new System.Drawing.Size(643, 186);
            this._splitContainerMain.SplitterDistance = 381;
            // 
            // _helpPanel
            // 
            this._helpPanel.Size = new System.Drawing.Size(256, 184);
            // 
            // _helpLink
            // 
            this._helpLink.Location = new System.Drawing.Point(9, 209);
            this._helpLink.Size = new System.Drawing.Size(74, 16);
            this._helpLink.Text = "Close help";
            // 
            // _txtTarget
            // 
            this._txtTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtTarget.Location = new System.Drawing.Point(96, 4);
            this._txtTarget.Name = "_txtTarget";
            this._txtTarget.Size = new System.Drawing.Size(249, 21);
            this._txtTarget.TabIndex = 2;
            this._txtTarget.Text = "(Variable defined by Text)";
            // 
            // _btnBrowse
            // 
            this._btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowse.Image = global::DocToHelpUI.Properties.Resources.openfolder_16x16;
            this._btnBrowse.Location = new System.Drawing.Point(351, 3);
            this._btnBrowse.Name = "_btnBrowse";
            this._btnBrowse.Size = new System.Drawing.Size(27, 21);
            this._btnBrowse.TabIndex = 3;
            this._toolTip.SetToolTip(this._btnBrowse, "Browse...");
            this._btnBrowse.UseVisualStyleBackColor = true;
            // 
            // _chkHeight
            // 
            this._chkHeight.AutoSize = true;
            this._chkHeight.Checked = true;
            this._chkHeight.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkHeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._chkHeight.Location = new System.Drawing.Point(6, 87);
            this._chkHeight.Name = "_chkHeight";
            this._chkHeight.Size = new System.Drawing.Size(104, 18);
            this._chkHeight.TabIndex = 9;
            this._chkHeight.Text = "Specify &height:";
            this._chkHeight.UseVisualStyleBackColor = true;
            // 
            // _chkWidth
            // 
            this._chkWidth.AutoSize = true;
            this._chkWidth.Checked = true;
            this._chkWidth.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkWidth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._chkWidth.Location = new System.Drawing.Point(6, 64);
            this._chkWidth.Name = "_chkWidth";
            this._chkWidth.Size = new System.Drawing.Size(100, 18);
            this._chkWidth.TabIndex = 6;
            this._chkWidth.Text = "Specify &width:";
            this._chkWidth.UseVisualStyleBackColor = true;
            // 
            // _chbLoop
            // 
            this._chbLoop.AutoSize = true;
            this._chbLoop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._chbLoop.Location = new System.Drawing.Point(6, 155);
            this._chbLoop.Name = "_chbLoop";
            this._chbLoop.Size = new System.Drawing.Size(55, 18);
            this._chbLoop.TabIndex = 13;
            this._chbLoop.Text = "&Loop";
            this._chbLoop.UseVisualStyleBackColor = true;
            // 
            // _chbAutoplay
            // 
            this._chbAutoplay.AutoSize = true;
            this._chbAutoplay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._chbAutoplay.Location = new System.Drawing.Point(6, 133);
            this._chbAutoplay.Name = "_chbAutoplay";
            this._chbAutoplay.Size = new System.Drawing.Size(75, 18);
            this._chbAutoplay.TabIndex = 12;
            this._chbAutoplay.Text = "Auto&play";
            this._chbAutoplay.UseVisualStyleBackColor = true;
            // 
            // _tbHeightValue
            // 
            this._tbHeightValue.Location = new System.Drawing.Point(101, 85);
            this._tbHeightValue.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._tbHeightValue.Name = "_tbHeightValue";
            this._tbHeightValue.Size = new System.Drawing.Size(95, 21);
            this._tbHeightValue.TabIndex = 10;
            this._tbHeightValue.ThousandsSeparator = true;
            // 
            // _tbWidthValue
            // 
            this._tbWidthValue.Location = new System.Drawing.Point(101, 61);
            this._tbWidthValue.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._tbWidthValue.Name = "_tbWidthValue";
            this._tbWidthValue.Size = new System.Drawing.Size(95, 21);
            this._tbWidthValue.TabIndex = 7;
            this._tbWidthValue.ThousandsSeparator = true;
            // 
            // _cbxWidthType
            // 
            this._cbxWidthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbxWidthType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._cbxWidthType.FormattingEnabled = true;
            this._cbxWidthType.Location = new System.Drawing.Point(202, 61);
            this._cbxWidthType.Name = "_cbxWidthType";
            this._cbxWidthType.Size = new System.Drawing.Size(75, 21);
            this._cbxWidthType.TabIndex = 8;
            // 
            // _cbxHeightType
            // 
            this._cbxHeightType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbxHeightType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._cbxHeightType.FormattingEnabled = true;
            this._cbxHeightType.Location = new System.Drawing.Point(202, 85);
            this._cbxHeightType.Name = "_cbxHeightType";
            this._cbxHeightType.Size = new System.Drawing.Size(75, 21);
            this._cbxHeightType.TabIndex = 11;
            // 
            // _txtTitle
            // 
            this._txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtTitle.Location = new System.Drawing.Point(96, 28);
            this._txtTitle.Name = "_txtTitle";
            this._txtTitle.Size = new System.Drawing.Size(282, 21);
            this._txtTitle.TabIndex = 5;
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = true;
            this._lblTitle.Location = new System.Drawing.Point(5, 31);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(87, 13);
            this._lblTitle.TabIndex = 4;
            this._lblTitle.Text = "&Alternative text:";
            // 
            // D2HmlFlashMovieForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(667, 245);
            this.HelpPanelWidth = 289;
            this.IsHelpPanelVisible = true;
            this.MaximumSize = new System.Drawing.Size(1200, 280);
            this.MinimumSize = new System.Drawing.Size(571, 280);
            this.Name = "D2HmlFlashMovieForm";
            this.Text = "Movie in Flash Format";
            this._gbOptions.ResumeLayout(false);
            this._gbOptions.PerformLayout();
            this._splitContainerMain.Panel1.ResumeLayout(false);
            this._splitContainerMain.Panel1.PerformLayout();
            this._splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
            this._splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._tbHeightValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._tbWidthValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
