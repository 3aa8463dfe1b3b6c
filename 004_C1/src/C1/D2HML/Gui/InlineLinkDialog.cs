/*
 * Provides a Windows Forms dialog that edits the text of an inline expand, popup or dropdown link.
 * The constructor lays out and scales the controls. InitializeMode then sets the title, label,
 * icon and comment check box for the given behavior, and stored placement is restored last. A
 * caller may pass an existing link to LoadLink, which fills the text box. Each edit runs
 * LinkToChanged, which toggles a replace-text warning, enables OK only for nonempty text and, for
 * Word dropdowns, locks the comment check box when the text has more than one line. GetLink then
 * builds a new Link, converting the text box's CR-LF line breaks to the form stored in the link.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DocToHelp;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// Summary description for InlineLinkDialog.
	/// </summary>
	internal class InlineLinkDialog : System.Windows.Forms.Form, ILinkDialog
	{
        // Labels
        private System.Windows.Forms.Label labelSeparator;

        // Buttons
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        // Text boxes
        private C1.D2HML.Gui.LinkTextView linkTextView;

        // Normal mode controls
        private System.Windows.Forms.Label labelLinkTo;
        private System.Windows.Forms.TextBox textBoxLinkTo;        
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.PictureBox pictureBoxWarning;

        // Images
        private System.Windows.Forms.ImageList imageList;

        private System.Windows.Forms.CheckBox checkBoxAsComment;
        private System.ComponentModel.IContainer components;
        private ID2HMLLink  _link;          // Link
        private string      _style;         // Anchor style
        private bool        _allowCr;       // Allow carriage return chars in link text if true.  Used for hiding link properties in dialog.
        private bool        _asComment;     // Show as comment
        private bool        _hiddenLink;    // Link is hidden
        private SourceType      _source;        // Source
        private LinkInfo        _linkInfo;      // Link info
        private BehaviorConstants   _behavior;  // Link behavior
        private LinkTypeConstants   _linkType;  // Link type

        /// <summary>
        /// Pixel sizes at design scale. ScaleSize multiplies them once by the form's scale factor,
        /// so UpdateSize and LinkToChanged must only run after it.
        /// </summary>
        private int SeparatorShift = 9;
        private int MinWidthNormal = 420;
        private int MinHeightNormal = 270;

        /// <summary>
        /// Values are indices into imageList, cast to int when picking the window icon for popup
        /// and dropdown modes.
        /// </summary>
        private enum Icons
        {
            Popup,
            Dropdown
        };

        public InlineLinkDialog(SourceType source, BehaviorConstants behavior, LinkTypeConstants linkType)
        {            
            InitializeComponent();
            C1.Util.Localization.C1Localizer.LocalizeInheritedForm(this, components);

            _allowCr = true;
            _hiddenLink = false;
            // A blank link gives AllowWarning a link to read if the text changes before LoadLink
            // is called.
            _link = new Link();

            // ScaleSize must come before InitializeMode, because InitializeMode ends with
            // UpdateSize, which reads the scaled minimum sizes.
            ScaleSize();
            InitializeMode(source, behavior, linkType);
            DialogStorage.Load(this);
        }

        private void InitializeMode(SourceType source, BehaviorConstants behavior, LinkTypeConstants linkType)
        {
            _source = source;
            _behavior = behavior;
            _linkType = linkType;
            System.Drawing.Bitmap icon = null;
            // Placeholder built from empty text. LoadLink replaces it, and GetLink reads its Text
            // and EndTrim, so a GetLink call without LoadLink reads this empty-text info.
            _linkInfo = new LinkInfo(string.Empty, _behavior);

            switch(_behavior)
            {
                case BehaviorConstants.d2hBehaviorInlineExpand:                    
                    checkBoxAsComment.Text = UIConst.Name.ExpandingInComment;
					if(_source == SourceType.Word)
						checkBoxAsComment.Visible = true;
                    break;

                case BehaviorConstants.d2hBehaviorInlinePopup:
                    Text = UIConst.Name.InlinePopup;
                    labelLinkTo.Text = UIConst.Name.PopupText;
                    icon = (Bitmap)imageList.Images[(int)Icons.Popup];
                    break;

                case BehaviorConstants.d2hBehaviorInlineDropdown:
                    Text = UIConst.Name.InlineDropdown;
                    labelLinkTo.Text = UIConst.Name.DropdownText;
                    icon = (Bitmap)imageList.Images[(int)Icons.Dropdown];
					// Dropdown text is multi-line, so Enter inserts a line break instead of
					// pressing the OK accept button.
					textBoxLinkTo.AcceptsReturn = true;
					// Clears HideProperties so _allowCr is true and LinkedText appends a trailing
					// line break to dropdown text.
					HideProperties = false;
					if(_source == SourceType.Word)
					{
						checkBoxAsComment.Visible = true;
						// The AsComment setter takes effect here because the behavior is not popup
						// and the source is Word, so both the box and the remembered _asComment
						// start checked.
						AsComment = true;
					}
                    break;
            }

            // Inline expand mode picks no icon, so it keeps the one set by InitializeComponent.
            if(icon != null)
                Icon = System.Drawing.Icon.FromHandle(icon.GetHicon());
            UpdateSize();
        }
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InlineLinkDialog));
			this.labelSeparator = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.linkTextView = new C1.D2HML.Gui.LinkTextView();
			this.labelLinkTo = new System.Windows.Forms.Label();
			this.textBoxLinkTo = new System.Windows.Forms.TextBox();
			this.labelWarning = new System.Windows.Forms.Label();
			this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.checkBoxAsComment = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// labelSeparator
			// 
			this.labelSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSeparator.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSeparator.Location = new System.Drawing.Point(14, 294);
			this.labelSeparator.Name = "labelSeparator";
			this.labelSeparator.Size = new System.Drawing.Size(398, 2);
			this.labelSeparator.TabIndex = 4;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(214, 303);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(96, 24);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(317, 303);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(96, 24);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			// 
			// linkTextView
			// 
			this.linkTextView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.linkTextView.BannerText = "";
			this.linkTextView.Font = new System.Drawing.Font("Tahoma", 8F);
			this.linkTextView.LabelText = "Te&xt:";
			this.linkTextView.LabelWidth = 56;
			this.linkTextView.Name = "linkTextView";
			this.linkTextView.Size = new System.Drawing.Size(426, 84);
			this.linkTextView.TabIndex = 0;
			this.linkTextView.TabStop = false;
			this.linkTextView.TextVisible = true;
			// 
			// labelLinkTo
			// 
			this.labelLinkTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelLinkTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLinkTo.Location = new System.Drawing.Point(12, 92);
			this.labelLinkTo.Name = "labelLinkTo";
			this.labelLinkTo.Size = new System.Drawing.Size(400, 18);
			this.labelLinkTo.TabIndex = 1;
			this.labelLinkTo.Text = "Expanding &Text:";
			// 
			// textBoxLinkTo
			// 
			this.textBoxLinkTo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLinkTo.Location = new System.Drawing.Point(12, 118);
			this.textBoxLinkTo.Multiline = true;
			this.textBoxLinkTo.Name = "textBoxLinkTo";
			this.textBoxLinkTo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxLinkTo.Size = new System.Drawing.Size(400, 167);
			this.textBoxLinkTo.TabIndex = 2;
			this.textBoxLinkTo.Text = "";
			this.textBoxLinkTo.TextChanged += new System.EventHandler(this.LinkToChanged);
			// 
			// labelWarning
			// 
			this.labelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelWarning.BackColor = System.Drawing.SystemColors.Control;
			this.labelWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelWarning.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labelWarning.Location = new System.Drawing.Point(36, 245);
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Size = new System.Drawing.Size(376, 40);
			this.labelWarning.TabIndex = 3;
			this.labelWarning.Text = "Warning: If you formatted the linked text manually, your formatting will be lost" + " when you replace the text. To preserve formatting, edit the text manually in t" + "he document.";
			this.labelWarning.UseMnemonic = false;
			this.labelWarning.Visible = false;
			// 
			// pictureBoxWarning
			// 
			this.pictureBoxWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBoxWarning.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWarning.Image")));
			this.pictureBoxWarning.Location = new System.Drawing.Point(12, 249);
			this.pictureBoxWarning.Name = "pictureBoxWarning";
			this.pictureBoxWarning.Size = new System.Drawing.Size(20, 18);
			this.pictureBoxWarning.TabIndex = 21;
			this.pictureBoxWarning.TabStop = false;
			this.pictureBoxWarning.Visible = false;
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// checkBoxAsComment
			// 
			this.checkBoxAsComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxAsComment.BackColor = System.Drawing.SystemColors.Control;
			this.checkBoxAsComment.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxAsComment.Location = new System.Drawing.Point(12, 304);
			this.checkBoxAsComment.Name = "checkBoxAsComment";
			this.checkBoxAsComment.Size = new System.Drawing.Size(196, 20);
			this.checkBoxAsComment.TabIndex = 5;
			this.checkBoxAsComment.Text = "Dropdown Text in &Comment";
			this.checkBoxAsComment.Visible = false;
			// 
			// InlineLinkDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(424, 336);
			this.Controls.Add(this.checkBoxAsComment);
			this.Controls.Add(this.pictureBoxWarning);
			this.Controls.Add(this.labelWarning);
			this.Controls.Add(this.textBoxLinkTo);
			this.Controls.Add(this.labelLinkTo);
			this.Controls.Add(this.linkTextView);
			this.Controls.Add(this.labelSeparator);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(800, 600);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(404, 0);
			this.Name = "InlineLinkDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Inline Expand Link";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DialogClosing);
			this.SizeChanged += new System.EventHandler(this.DialogResized);
			this.Load += new System.EventHandler(this.DialogLoad);
			this.Closed += new System.EventHandler(this.DialogClosed);
			this.ResumeLayout(false);

		}
		#endregion
        #region Autoscaling code

        /// <summary>
        /// Scale the form's size and position.
        /// </summary>
        private void ScaleSize()
        {
            SizeF scale = C1.Util.FormScaler.GetScale(this);
            MinWidthNormal = (int)(MinWidthNormal * scale.Width);
            MinHeightNormal = (int)(MinHeightNormal * scale.Height);
            // SeparatorShift is a vertical gap, so it uses the height factor. For example, a
            // height factor of 1.25 turns 9 into 11 after the int cast truncates 11.25.
            SeparatorShift = (int)(SeparatorShift * scale.Height);

            C1.Util.FormScaler.Scale(this);
        }
        #endregion

        #region Public interface

        /// <summary>
        /// Source of link
        /// </summary>
        public SourceType Source
        {
            get { return _source; }
        }

        /// <summary>
        /// Behavior of link
        /// </summary>
        public BehaviorConstants Behavior
        {
            get { return _behavior; }
        }

        /// <summary>
        /// Type of link
        /// </summary>
        public LinkTypeConstants LinkType
        {
            get { return _linkType; }
        }

        /// <summary>
        /// Show drop down as a comment
        /// </summary>
        public bool AsComment
        {
            get {return checkBoxAsComment.Checked;}
            set
            {
                // Ignored for popups and for non-Word sources, leaving the check box and
                // _asComment unchanged.
                if(Behavior != BehaviorConstants.d2hBehaviorInlinePopup && _source == SourceType.Word)
                {
                    checkBoxAsComment.Checked = value;
                    _asComment = value;
                }
            }
        }

        /// <summary>
        /// Dropdown text can only be a comment.
        /// </summary>
        public bool OnlyAsComment
        {
            // True when UpdateAsComment has disabled the check box because the dropdown text has
            // more than one line. The setter does nothing.
            get {return !checkBoxAsComment.Enabled;}
            set {}
        }

        /// <summary>
        /// Load link properties
        /// </summary>
        /// <param name="link">Link</param>
        /// <param name="style">Identifier of the current anchor style</param>
        /// <param name="hidden">Link is hidden</param>
        public void LoadLink(ID2HMLLink link, string style, bool hidden)
        {
            _link = link;
            _style = style;
            _hiddenLink = hidden;
            // Rebuilt from the loaded link's text so GetLink returns that text. The text view
            // shows the unescaped form.
            _linkInfo = new LinkInfo(_link.Text, _behavior);

            linkTextView.Text = _linkInfo.UnescapedText;
            // AsComment is taken from the link only when it has properties; otherwise the mode
            // default from InitializeMode stays.
            if(_link.Properties != null)
                AsComment = _link.AsComment; 
            // Setting LinkedText also stores the loaded value in textBoxLinkTo.Tag, the baseline
            // AllowWarning compares against. When the text changes, this raises TextChanged and
            // refreshes the warning, the OK button and the check box.
            LinkedText = _link.Properties;        
        }

        /// <summary>
        /// Get link from dialog.
        /// </summary>
        /// <returns>Link data from dialog</returns>
        public ID2HMLLink GetLink()
        {
            // Builds a fresh Link rather than changing the one passed to LoadLink.
            Link l = new Link();
            l.Text = _linkInfo.Text;
            l.End = _linkInfo.EndTrim;
            l.AsComment = AsComment;
            l.Properties = LinkedText;
            l.HideProperties = HideProperties;
            return l;
        }

        /// <summary>
        /// Text that will be linked (Text to replace linked text for dropdowns)
        /// </summary>
        private string LinkedText
        {
            get 
            {
                string text = textBoxLinkTo.Text;
                if(Behavior != BehaviorConstants.d2hBehaviorInlineDropdown)
                    return text.Replace("\r\n", '\v'.ToString());

                // When properties are shown, dropdown text gets a closing line break if it lacks
                // one. For example, "abc" becomes "abc\r\n" and then "abc\r" below, while text
                // already ending in CR or LF is left as is.
                if(_allowCr && text.Equals(text.TrimEnd('\r', '\n')))
                    text += "\r\n";
                // Dropdown text stores each line break as a single CR.
                return text.Replace("\r\n", '\r'.ToString());
            }          
            set 
            {
                // Reverses the stored forms: each CR first becomes a vertical tab, then every
                // vertical tab becomes CR-LF, so both "a\rb" and "a\vb" load as "a\r\nb".
                if(value == null)
                    value = string.Empty;
                value = value.Replace('\r', '\v');
                value = value.Replace('\v'.ToString(), "\r\n");
                // The Tag keeps the loaded text so AllowWarning can tell whether the user changed
                // it.
                textBoxLinkTo.Tag = value;
                textBoxLinkTo.Text = value;
                textBoxLinkTo.SelectionStart = 0;
            }
        }

        /// <summary>
        /// Link is hidden
        /// </summary>
        public bool HiddenLink
        {
            get {return _hiddenLink;}
        }

        /// <summary>
        /// Hide link properties in dialog
        /// </summary>
        public bool HideProperties
        {
            // HideProperties is the inverse of _allowCr. Setting it true stops LinkedText from
            // appending a trailing line break to dropdown text.
            get {return !_allowCr;}

			set 
			{
                _allowCr = !value;
			}
        }

        /// <summary>
        /// Show topic with is displayed as a pushbutton in the source document
        /// </summary>
        public bool ShowAsButton
        {
            // Always false here, and the setter discards values.
            get {return false;}
            set {}
        }

        /// <summary>
        /// Load project data from stored documents.
        /// </summary>
        /// <returns>True if project data was successfully loaded.</returns>
        public bool LoadProjectData()
        {
            // Always reports that no project data was loaded.
            return false;
        }

        /// <summary>
        /// Browse for a link target; not supported by this dialog.
        /// </summary>
        /// <returns>Always DialogResult.Ignore.</returns>
        public DialogResult Browse(IWin32Window source, bool hideOwner)
        {
            return DialogResult.Ignore;
        }

        #endregion

        // Update the size limits.
        private void UpdateSize()
        {
            // The minimum comes from the scaled design sizes via FormStorage. The maximum is
            // reassigned from the current MaximumSize.
            MinimumSize = new Size(MinWidth, MinHeight);
            MaximumSize = new Size(MaxWidth, MaxHeight);
        }

        // Form size properties
        private int MinWidth
        {get {return C1.Util.FormStorage.CalculateWidth(MinWidthNormal, this);}}

        private int MaxWidth
        {get {return MaximumSize.Width;}}

        private int MinHeight
        {get {return C1.Util.FormStorage.CalculateHeight(MinHeightNormal, this);}}

        private int MaxHeight
        {get {return MaximumSize.Height;}}

        public bool AdvancedMode
        {
            get { return false; }
            set {}
        }
        #region Events

        private bool AllowWarning
        {
            get 
            { 
                // Warns only when a non-popup link was loaded with nonempty properties and the
                // text box no longer matches the loaded text held in Tag.
                return Behavior == BehaviorConstants.d2hBehaviorInlinePopup ? false :
                    _link.Properties != null && _link.Properties.Length > 0 &&
                    !textBoxLinkTo.Text.Equals((string)textBoxLinkTo.Tag);
            }
        }

        // Enable OK if there is valid link data.
        private void LinkToChanged(object sender, EventArgs e)
        {
            bool warn = AllowWarning;
            if(labelWarning.Visible != warn)
            {
                labelWarning.Visible = warn;
                pictureBoxWarning.Visible = warn;
                // When the warning shows, the text box shrinks so its bottom sits SeparatorShift
                // pixels above the warning label. When the warning hides, the box grows back to
                // end that far above the separator.
                int labelPos = warn ? labelWarning.Top : labelSeparator.Top;
                textBoxLinkTo.Height = labelPos - SeparatorShift - textBoxLinkTo.Top;
            }

            // OK stays disabled for empty text; InitializeComponent also starts it disabled.
            buttonOK.Enabled = textBoxLinkTo.Text != string.Empty;
            UpdateAsComment();
        }

        // Load dialog.
        private void DialogLoad(object sender, EventArgs e)
        {
            // The Load event occurs before Win32.ShowWindow(), so this is a
            // good time to ensure that the form is within the desktop area.
            C1.Util.FormStorage.AdjustToDesktop(this);
        }        

        // Dialog resized.
        private void DialogResized(object sender, EventArgs e)
        {
            UpdateSize();
        }

        // Validate dialog.
        private void DialogClosing(object sender, CancelEventArgs e)
        {
            // Only an OK close is checked. A message box asks to confirm the text replacement, and
            // choosing Cancel there sets e.Cancel so the dialog stays open.
            if(DialogResult == DialogResult.OK)
            {
                if(AllowWarning)
                    e.Cancel = MessageBox.Show(this, C1.D2H.D2HConst.ReplaceText,
                        UIConst.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel;
            }
        }

        // Dialog closed.
        private void DialogClosed(object sender, EventArgs e)
        {
            // Placement is saved only while the form is still visible.
            if(Visible)
                DialogStorage.Save(this);             
        }

        // Update check box enabled
        private void UpdateAsComment()
        {
            // Only Word dropdowns can change the check box state.
            if(Behavior != BehaviorConstants.d2hBehaviorInlineDropdown)
                return;
			if(_source != SourceType.Word)
				return;
            // LinkedText is tested, not the raw text box, so the appended trailing CR counts. For
            // example, "abc" becomes "abc\r" and passes, while "a\r\nb" becomes "a\rb\r" and
            // fails.
            bool asStyle = CanAsStyle(LinkedText);
            // Acts only when the allowed state changes, so the remembered choice is not
            // overwritten on every keystroke.
            if(asStyle == checkBoxAsComment.Enabled)
                return;
            if(asStyle)
                checkBoxAsComment.Checked = _asComment;
            else
            {
                // Remembers the user's choice before forcing the box checked and disabled. The
                // branch above restores that choice once the text is a single line again.
                _asComment = checkBoxAsComment.Checked;
                checkBoxAsComment.Checked = true;
            }
            checkBoxAsComment.Enabled = asStyle;
        }

        // Return true if the text can be a comment style
        private bool CanAsStyle(string text)
        {
            // Must be one line-with nothing after the carriage return
            string[] split = text.Split('\r');
            // For example, "abc" splits into one part and passes, and "abc\r" splits into "abc"
            // and an empty part and passes. "a\rb" has a nonempty second part and fails, and
            // "a\rb\r" has three parts and fails.
            if(split.Length == 1)
                return true;
            if(split.Length > 2)
                return false;
            return split[1] == string.Empty;
        }

        #endregion
        // Interface methods
        DialogResult ILinkDialog.ShowDialog(IWin32Window owner)
        {
            // Explicit interface members forward to the Form's own ShowDialog and CreateControl.
            return ShowDialog(owner);
        }

        void ILinkDialog.CreateControl()
        {
            CreateControl();
        }
    }
}
