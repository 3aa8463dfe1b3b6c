/*
 * Edits a link that embeds a movie file in a document. LoadLink parses the link's text as XML,
 * falling back to a placeholder when parsing fails, hands the root element to _dataItem, and
 * LoadData copies its settings into the controls. GetLink reverses this: SaveData writes the
 * controls back, the item rebuilds its XML, and that XML becomes the text of a new Link. LoadLink
 * must run before GetLink, because _linkInfo is only assigned there. The OK button stays disabled
 * until the source box holds non-blank text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using DocToHelp;
using C1.Util;
using C1.Util.Localization;
using HtmlSizeType = C1.Util.Xml.HtmlSizeType;

namespace C1.D2HML.Gui
{
	internal class FlashMovieDialog : Form, ILinkDialog
	{
		#region GUI
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private Label labelBanner;
		private ComboBox _cbxWidthType;
		private ComboBox _cbxHeightType;
		private Label _lblSize;
        private CheckBox _chbLoop;
        private CheckBox _chbAutoplay;
        private TextBox _tbData;
        private PropControls.ButtonWithImage _btnSelectFile;
        private NumericUpDown _tbWidthValue;
        private NumericUpDown _tbHeightValue;
        private Label labelTop;
		private CheckBox _chkWidth;
		private ToolTip toolTip;
		private CheckBox _chkHeight;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlashMovieDialog));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelBanner = new System.Windows.Forms.Label();
            this._cbxWidthType = new System.Windows.Forms.ComboBox();
            this._cbxHeightType = new System.Windows.Forms.ComboBox();
            this._lblSize = new System.Windows.Forms.Label();
            this._chbLoop = new System.Windows.Forms.CheckBox();
            this._chbAutoplay = new System.Windows.Forms.CheckBox();
            this._tbData = new System.Windows.Forms.TextBox();
            this._tbWidthValue = new System.Windows.Forms.NumericUpDown();
            this._tbHeightValue = new System.Windows.Forms.NumericUpDown();
            this.labelTop = new System.Windows.Forms.Label();
            this._chkWidth = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._chkHeight = new System.Windows.Forms.CheckBox();
            this._btnSelectFile = new PropControls.ButtonWithImage();
            ((System.ComponentModel.ISupportInitialize)(this._tbWidthValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._tbHeightValue)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(217, 219);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(96, 24);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(319, 219);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(96, 24);
            this.buttonCancel.TabIndex = 14;
            this.buttonCancel.Text = "Cancel";
            // 
            // labelBanner
            // 
            this.labelBanner.BackColor = System.Drawing.Color.Black;
            this.labelBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelBanner.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelBanner.ForeColor = System.Drawing.Color.White;
            this.labelBanner.Image = ((System.Drawing.Image)(resources.GetObject("labelBanner.Image")));
            this.labelBanner.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelBanner.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelBanner.Location = new System.Drawing.Point(0, 0);
            this.labelBanner.Name = "labelBanner";
            this.labelBanner.Size = new System.Drawing.Size(428, 56);
            this.labelBanner.TabIndex = 0;
            this.labelBanner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _cbxWidthType
            // 
            this._cbxWidthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbxWidthType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._cbxWidthType.FormattingEnabled = true;
            this._cbxWidthType.Location = new System.Drawing.Point(222, 100);
            this._cbxWidthType.Name = "_cbxWidthType";
            this._cbxWidthType.Size = new System.Drawing.Size(75, 21);
            this._cbxWidthType.TabIndex = 6;
            // 
            // _cbxHeightType
            // 
            this._cbxHeightType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbxHeightType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._cbxHeightType.FormattingEnabled = true;
            this._cbxHeightType.Location = new System.Drawing.Point(222, 124);
            this._cbxHeightType.Name = "_cbxHeightType";
            this._cbxHeightType.Size = new System.Drawing.Size(75, 21);
            this._cbxHeightType.TabIndex = 9;
            // 
            // _lblSize
            // 
            this._lblSize.AutoSize = true;
            this._lblSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._lblSize.Location = new System.Drawing.Point(12, 71);
            this._lblSize.Name = "_lblSize";
            this._lblSize.Size = new System.Drawing.Size(66, 13);
            this._lblSize.TabIndex = 1;
            this._lblSize.Text = "Source &URL:";
            // 
            // _chbLoop
            // 
            this._chbLoop.AutoSize = true;
            this._chbLoop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._chbLoop.Location = new System.Drawing.Point(15, 182);
            this._chbLoop.Name = "_chbLoop";
            this._chbLoop.Size = new System.Drawing.Size(55, 18);
            this._chbLoop.TabIndex = 11;
            this._chbLoop.Text = "&Loop";
            this._chbLoop.UseVisualStyleBackColor = true;
            // 
            // _chbAutoplay
            // 
            this._chbAutoplay.AutoSize = true;
            this._chbAutoplay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._chbAutoplay.Location = new System.Drawing.Point(15, 158);
            this._chbAutoplay.Name = "_chbAutoplay";
            this._chbAutoplay.Size = new System.Drawing.Size(75, 18);
            this._chbAutoplay.TabIndex = 10;
            this._chbAutoplay.Text = "&Autoplay";
            this._chbAutoplay.UseVisualStyleBackColor = true;
            // 
            // _tbData
            // 
            this._tbData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbData.BackColor = System.Drawing.SystemColors.Window;
            this._tbData.Location = new System.Drawing.Point(84, 68);
            this._tbData.Name = "_tbData";
            this._tbData.Size = new System.Drawing.Size(301, 21);
            this._tbData.TabIndex = 2;
            this._tbData.TextChanged += new System.EventHandler(this._tbData_TextChanged);
            // 
            // _tbWidthValue
            // 
            this._tbWidthValue.Location = new System.Drawing.Point(121, 100);
            this._tbWidthValue.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._tbWidthValue.Name = "_tbWidthValue";
            this._tbWidthValue.Size = new System.Drawing.Size(95, 21);
            this._tbWidthValue.TabIndex = 5;
            this._tbWidthValue.ThousandsSeparator = true;
            // 
            // _tbHeightValue
            // 
            this._tbHeightValue.Location = new System.Drawing.Point(121, 124);
            this._tbHeightValue.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._tbHeightValue.Name = "_tbHeightValue";
            this._tbHeightValue.Size = new System.Drawing.Size(95, 21);
            this._tbHeightValue.TabIndex = 8;
            this._tbHeightValue.ThousandsSeparator = true;
            // 
            // labelTop
            // 
            this.labelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelTop.Location = new System.Drawing.Point(12, 208);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new System.Drawing.Size(403, 2);
            this.labelTop.TabIndex = 12;
            // 
            // _chkWidth
            // 
            this._chkWidth.AutoSize = true;
            this._chkWidth.Checked = true;
            this._chkWidth.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkWidth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._chkWidth.Location = new System.Drawing.Point(15, 101);
            this._chkWidth.Name = "_chkWidth";
            this._chkWidth.Size = new System.Drawing.Size(102, 18);
            this._chkWidth.TabIndex = 4;
            this._chkWidth.Text = "Specify &width:";
            this._chkWidth.UseVisualStyleBackColor = true;
            // 
            // _chkHeight
            // 
            this._chkHeight.AutoSize = true;
            this._chkHeight.Checked = true;
            this._chkHeight.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkHeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._chkHeight.Location = new System.Drawing.Point(15, 125);
            this._chkHeight.Name = "_chkHeight";
            this._chkHeight.Size = new System.Drawing.Size(106, 18);
            this._chkHeight.TabIndex = 7;
            this._chkHeight.Text = "Specify &height:";
            this._chkHeight.UseVisualStyleBackColor = true;
            // 
            // _btnSelectFile
            // 
            this._btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._btnSelectFile.Image = ((System.Drawing.Image)(resources.GetObject("_btnSelectFile.Image")));
            this._btnSelectFile.Location = new System.Drawing.Point(391, 67);
            this._btnSelectFile.Name = "_btnSelectFile";
            this._btnSelectFile.Size = new System.Drawing.Size(24, 21);
            this._btnSelectFile.TabIndex = 3;
            this.toolTip.SetToolTip(this._btnSelectFile, "Browse...");
            this._btnSelectFile.Click += new System.EventHandler(this._btnSelectFile_Click);
            // 
            // FlashMovieDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 250);
            this.Controls.Add(this._chkHeight);
            this.Controls.Add(this._chkWidth);
            this.Controls.Add(this.labelTop);
            this.Controls.Add(this._tbHeightValue);
            this.Controls.Add(this._tbWidthValue);
            this.Controls.Add(this._cbxWidthType);
            this.Controls.Add(this._cbxHeightType);
            this.Controls.Add(this._lblSize);
            this.Controls.Add(this._chbLoop);
            this.Controls.Add(this._chbAutoplay);
            this.Controls.Add(this._tbData);
            this.Controls.Add(this._btnSelectFile);
            this.Controls.Add(this.labelBanner);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1200, 286);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(325, 286);
            this.Name = "FlashMovieDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Movie in Flash Format";
            ((System.ComponentModel.ISupportInitialize)(this._tbWidthValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._tbHeightValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Field

		/// <summary>
		/// Holds the movie settings; LoadData and SaveData copy them to and from the controls, and
		/// GetLink serializes them.
		/// </summary>
		C1.Util.Xml.HTMLFlashMovieItem _dataItem = new C1.Util.Xml.HTMLFlashMovieItem();
		/// <summary>
		/// Path of the document being edited; it is the starting folder for browsing and the base
		/// URI for relative source paths.
		/// </summary>
		private string _document;

		#endregion // Field

		#region Constructor

		public FlashMovieDialog(string document)
		{
			InitializeComponent();

			C1.Util.Localization.C1Localizer.LocalizeInheritedForm( this, components );

			_document = document;

			LoadSizeFormat(_cbxWidthType);
			LoadSizeFormat(_cbxHeightType);

			// Attached only after the designer has set both boxes to checked, so these handlers
			// run just on later changes.
			_chkWidth.CheckedChanged += new EventHandler(_chkWidth_CheckedChanged);
            _chkHeight.CheckedChanged += new EventHandler(_chkHeight_CheckedChanged);

			// Paired with DialogStorage.Save in OnClosed.
			DialogStorage.Load(this);
		}

		#endregion // Constructor

		#region Methods

		private void LoadSizeFormat(
			ComboBox control
            )
		{
			// Pixels is added at index 0 and Percent at index 1. LoadData and SaveData cast
			// SelectedIndex directly to and from HtmlSizeType, so this order must match that
			// enum's values.
			control.Items.Clear();
			control.Items.Add(UIConst.Name.Pixels);
			control.Items.Add(UIConst.Name.Percent);
		}

		/// <summary>
		/// Get link result
		/// </summary>
		public ID2HMLLink GetLink()
		{
			// The item must reflect the current controls before BuildXml serializes it.
			SaveData();

			_dataItem.BuildXml();

			Link link = new Link();
			// The link text is the whole owner document's inner XML, not just the source node.
			link.Text = _dataItem.SourceNode.OwnerDocument.InnerXml;
			// If any of platform, target or attribute is missing, platform is forced to "htmlany".
			// Passthrough is set to true in every case.
			if(!_linkInfo.Contains("platform") ||
				!_linkInfo.Contains("target") ||
				!_linkInfo.Contains("attribute"))
			{
				_linkInfo["platform"]  = "htmlany";
			}
			_linkInfo["passthrough"]  = "true";
			link.Properties = _linkInfo.PropertiesString();
			link.End = _linkInfo.EndTrim;
			link.AsComment = AsComment;
			link.HideProperties = HideProperties;

			return link;
		}

		/// <summary>
		/// Load link for edit
		/// </summary>
		/// <param name="link">Link for editing</param>
		/// <param name="style">The link style name</param>
		/// <param name="hidden">Hidden link or not</param>
		public void LoadLink(
			ID2HMLLink link,
			string style,
			bool hidden
			)
		{
			_link = link;

			_linkInfo = new LinkInfo(_link.Text, Behavior);

			XmlDocument doc = new XmlDocument();
			try
			{
				// The text held by _linkInfo, not the raw link text, is what gets parsed.
				doc.LoadXml(_linkInfo.Text);
			}
			catch
			{
				// Any parse failure, including empty text, loads a comment followed by an empty
				// object element, which then becomes DocumentElement.
				doc.LoadXml(
					string.Format(
						"<!-- {0} --><object></object>",
						UIConst.Name.FlashName));
			}
			
			_dataItem.LoadXml(doc.DocumentElement);

			LoadData();
		}

        private void LoadData()
        {
            _chkWidth.Checked = _dataItem.UseWidth;
            _chkHeight.Checked = _dataItem.UseHeight;
            // NumericUpDown.Value throws if the item's value falls outside 0 to 1,000,000.
            _tbWidthValue.Value = _dataItem.WidthValue;
            _tbHeightValue.Value = _dataItem.HeightValue;
            _cbxWidthType.SelectedIndex = (int)_dataItem.WidthType;
            _cbxHeightType.SelectedIndex = (int)_dataItem.HeightType;
            _tbData.Text = _dataItem.Data;
            _chbAutoplay.Checked = _dataItem.Autoplay;
            _chbLoop.Checked = _dataItem.Loop;
        }

        private void SaveData()
        {
            _dataItem.UseWidth = _chkWidth.Checked;
            _dataItem.UseHeight = _chkHeight.Checked;
            // DecimalPlaces is left at 0, so the cast drops no visible fraction.
            _dataItem.WidthValue = (int)_tbWidthValue.Value;
            _dataItem.HeightValue = (int)_tbHeightValue.Value;
            _dataItem.WidthType = (HtmlSizeType)_cbxWidthType.SelectedIndex;
            _dataItem.HeightType = (HtmlSizeType)_cbxHeightType.SelectedIndex;
            _dataItem.Data = _tbData.Text;
            _dataItem.Autoplay = _chbAutoplay.Checked;
            _dataItem.Loop = _chbLoop.Checked;
        }

        public bool LoadProjectData()
        {
            return false;
        }

		#endregion // Methods

		#region ILinkDialog Members

		/// <summary>
		/// Every ILinkDialog flag is fixed and its setter ignores the value. The link is always
		/// written as a comment with hidden properties, and GetLink copies these two flags into the
		/// Link.
		/// </summary>
		public bool HideProperties
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public bool ShowAsButton
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public bool AdvancedMode
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public bool AsComment
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public bool OnlyAsComment
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public bool HiddenLink
		{
			get
			{
				return false;
			}
		}

		public SourceType Source
		{
			get
			{
				return SourceType.Word;
			}
		}

		public BehaviorConstants Behavior
		{
			get
			{
				return BehaviorConstants.d2hBehaviorConditionalText;
			}
		}

		public LinkTypeConstants LinkType
		{
			get
			{
				return LinkTypeConstants.d2hLinkDefault;
			}
		}

		// TFS 89232; return Ignored and prohibit user actions
		public DialogResult Browse(IWin32Window source, bool hideOwner)
		{
			// Shows nothing and reports Ignore.
			return DialogResult.Ignore;
		}

		DialogResult ILinkDialog.ShowDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}

		void ILinkDialog.CreateControl()
		{
			this.CreateControl();
		}

		#endregion

		#region Handler

		protected override void OnLoad(EventArgs e)
		{
			// StartPosition is Manual, so the location is set here in code, before the Load event
			// runs.
			C1.Util.FormStorage.AdjustToDesktop(this);
			base.OnLoad( e );
		}

		protected override void OnClosed(EventArgs e)
		{
			DialogStorage.Save(this);
			base.OnClosed(e);
		}

		private void _btnSelectFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog openDialog = new OpenFileDialog();
			openDialog.Filter = UIConst.Name.FlashFilter;
			openDialog.Multiselect = false;
			openDialog.FilterIndex = 1;
			openDialog.InitialDirectory = Path.GetDirectoryName(_document);
			if(openDialog.ShowDialog() == DialogResult.OK)
			{
				// The Uri constructor needs _document to be an absolute path. For example,
				// document C:\docs\a.doc and file C:\docs\media\m.swf give "media/m.swf".
				Uri editDocument = new Uri(_document);
				Uri swfDocument = new Uri(openDialog.FileName);
				_tbData.Text = editDocument.MakeRelativeUri(swfDocument).ToString();

				// [TFS 25614] Auto get size of flash from swf
				C1.Util.Xml.FlashMovieSize size =
					new C1.Util.Xml.FlashMovieSize(openDialog.FileName);
				// The size fields change only when both reported dimensions are positive;
				// otherwise the user's values stay.
				if((size.Width > 0) && (size.Height > 0))
				{
					_chkHeight.Checked = true;
					_chkWidth.Checked = true;
					_tbWidthValue.Value = size.Width;
					_tbHeightValue.Value = size.Height;
					_cbxWidthType.SelectedItem = UIConst.Name.Pixels;
					_cbxHeightType.SelectedItem = UIConst.Name.Pixels;
					// Called directly because setting Checked to the value it already has raises
					// no CheckedChanged event. This forces the enabled state of the size controls
					// to match the boxes.
					_chkWidth_CheckedChanged(this, EventArgs.Empty);
					_chkHeight_CheckedChanged(this, EventArgs.Empty);
				}
			}
		}

		private void _tbData_TextChanged(object sender, EventArgs e)
		{
			// Text made only of whitespace keeps OK disabled.
			buttonOK.Enabled = !string.IsNullOrEmpty(_tbData.Text.Trim());
		}

		private void _chkWidth_CheckedChanged(object sender, EventArgs e)
		{
			_tbWidthValue.Enabled = _chkWidth.Checked;
			_cbxWidthType.Enabled = _chkWidth.Checked;
		}

		private void _chkHeight_CheckedChanged(object sender, EventArgs e)
		{
			_tbHeightValue.Enabled = _chkHeight.Checked;
			_cbxHeightType.Enabled = _chkHeight.Checked;
		}

		#region D2hLink member

		private ID2HMLLink _link = null;
		private LinkInfo _linkInfo;

		#endregion // D2hLink member

		#endregion // Handler
	}
}
