/*
 * A Windows Forms user control that shows an icon label, a banner label, a caption label and a
 * read-only borderless text box, with their layout and content loaded from the class's resources.
 * Setting Text keeps the raw string and shows a cleaned copy, while the other properties pass
 * straight through to the child controls.
 */
namespace C1.D2HML.Gui
{
	using System;
	using System.Windows.Forms; 
	using System.ComponentModel;
	using System.Resources;
	using System.Text;
	using C1.D2HML.Gui;

	/// <summary>
	/// Summary description for TextView.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class LinkTextView : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label labelIcon;
		private System.Windows.Forms.Label labelBanner;
		private System.Windows.Forms.TextBox textBoxText;
		private System.Windows.Forms.Label labelText;

		/// <summary>
		/// Holds the value exactly as assigned, so the Text getter returns it even though the text
		/// box shows an altered copy.
		/// </summary>
		private string _text;


        #region Public
        public LinkTextView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
        }

        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LinkTextView));
			this.labelIcon = new System.Windows.Forms.Label();
			this.labelBanner = new System.Windows.Forms.Label();
			this.textBoxText = new System.Windows.Forms.TextBox();
			this.labelText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelIcon
			// 
			this.labelIcon.AccessibleDescription = ((string)(resources.GetObject("labelIcon.AccessibleDescription")));
			this.labelIcon.AccessibleName = ((string)(resources.GetObject("labelIcon.AccessibleName")));
			this.labelIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelIcon.Anchor")));
			this.labelIcon.AutoSize = ((bool)(resources.GetObject("labelIcon.AutoSize")));
			this.labelIcon.BackColor = System.Drawing.Color.Black;
			this.labelIcon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelIcon.Dock")));
			this.labelIcon.Enabled = ((bool)(resources.GetObject("labelIcon.Enabled")));
			this.labelIcon.Font = ((System.Drawing.Font)(resources.GetObject("labelIcon.Font")));
			this.labelIcon.ForeColor = System.Drawing.Color.White;
			this.labelIcon.Image = ((System.Drawing.Image)(resources.GetObject("labelIcon.Image")));
			this.labelIcon.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelIcon.ImageAlign")));
			this.labelIcon.ImageIndex = ((int)(resources.GetObject("labelIcon.ImageIndex")));
			this.labelIcon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelIcon.ImeMode")));
			this.labelIcon.Location = ((System.Drawing.Point)(resources.GetObject("labelIcon.Location")));
			this.labelIcon.Name = "labelIcon";
			this.labelIcon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelIcon.RightToLeft")));
			this.labelIcon.Size = ((System.Drawing.Size)(resources.GetObject("labelIcon.Size")));
			this.labelIcon.TabIndex = ((int)(resources.GetObject("labelIcon.TabIndex")));
			this.labelIcon.Text = resources.GetString("labelIcon.Text");
			this.labelIcon.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelIcon.TextAlign")));
			this.labelIcon.Visible = ((bool)(resources.GetObject("labelIcon.Visible")));
			// 
			// labelBanner
			// 
			this.labelBanner.AccessibleDescription = ((string)(resources.GetObject("labelBanner.AccessibleDescription")));
			this.labelBanner.AccessibleName = ((string)(resources.GetObject("labelBanner.AccessibleName")));
			this.labelBanner.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelBanner.Anchor")));
			this.labelBanner.AutoSize = ((bool)(resources.GetObject("labelBanner.AutoSize")));
			this.labelBanner.BackColor = System.Drawing.Color.Black;
			this.labelBanner.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelBanner.Dock")));
			this.labelBanner.Enabled = ((bool)(resources.GetObject("labelBanner.Enabled")));
			this.labelBanner.Font = ((System.Drawing.Font)(resources.GetObject("labelBanner.Font")));
			this.labelBanner.ForeColor = System.Drawing.Color.White;
			this.labelBanner.Image = ((System.Drawing.Image)(resources.GetObject("labelBanner.Image")));
			this.labelBanner.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelBanner.ImageAlign")));
			this.labelBanner.ImageIndex = ((int)(resources.GetObject("labelBanner.ImageIndex")));
			this.labelBanner.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelBanner.ImeMode")));
			this.labelBanner.Location = ((System.Drawing.Point)(resources.GetObject("labelBanner.Location")));
			this.labelBanner.Name = "labelBanner";
			this.labelBanner.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelBanner.RightToLeft")));
			this.labelBanner.Size = ((System.Drawing.Size)(resources.GetObject("labelBanner.Size")));
			this.labelBanner.TabIndex = ((int)(resources.GetObject("labelBanner.TabIndex")));
			this.labelBanner.Text = resources.GetString("labelBanner.Text");
			this.labelBanner.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelBanner.TextAlign")));
			this.labelBanner.Visible = ((bool)(resources.GetObject("labelBanner.Visible")));
			// 
			// textBoxText
			// 
			this.textBoxText.AccessibleDescription = ((string)(resources.GetObject("textBoxText.AccessibleDescription")));
			this.textBoxText.AccessibleName = ((string)(resources.GetObject("textBoxText.AccessibleName")));
			this.textBoxText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxText.Anchor")));
			this.textBoxText.AutoSize = ((bool)(resources.GetObject("textBoxText.AutoSize")));
			this.textBoxText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxText.BackgroundImage")));
			this.textBoxText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxText.Dock")));
			this.textBoxText.Enabled = ((bool)(resources.GetObject("textBoxText.Enabled")));
			this.textBoxText.Font = ((System.Drawing.Font)(resources.GetObject("textBoxText.Font")));
			this.textBoxText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxText.ImeMode")));
			this.textBoxText.Location = ((System.Drawing.Point)(resources.GetObject("textBoxText.Location")));
			this.textBoxText.MaxLength = ((int)(resources.GetObject("textBoxText.MaxLength")));
			this.textBoxText.Multiline = ((bool)(resources.GetObject("textBoxText.Multiline")));
			this.textBoxText.Name = "textBoxText";
			this.textBoxText.PasswordChar = ((char)(resources.GetObject("textBoxText.PasswordChar")));
			this.textBoxText.ReadOnly = true;
			this.textBoxText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxText.RightToLeft")));
			this.textBoxText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxText.ScrollBars")));
			this.textBoxText.Size = ((System.Drawing.Size)(resources.GetObject("textBoxText.Size")));
			this.textBoxText.TabIndex = ((int)(resources.GetObject("textBoxText.TabIndex")));
			this.textBoxText.TabStop = false;
			this.textBoxText.Text = resources.GetString("textBoxText.Text");
			this.textBoxText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxText.TextAlign")));
			this.textBoxText.Visible = ((bool)(resources.GetObject("textBoxText.Visible")));
			this.textBoxText.WordWrap = ((bool)(resources.GetObject("textBoxText.WordWrap")));
			// 
			// labelText
			// 
			this.labelText.AccessibleDescription = ((string)(resources.GetObject("labelText.AccessibleDescription")));
			this.labelText.AccessibleName = ((string)(resources.GetObject("labelText.AccessibleName")));
			this.labelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelText.Anchor")));
			this.labelText.AutoSize = ((bool)(resources.GetObject("labelText.AutoSize")));
			this.labelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelText.Dock")));
			this.labelText.Enabled = ((bool)(resources.GetObject("labelText.Enabled")));
			this.labelText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelText.Font = ((System.Drawing.Font)(resources.GetObject("labelText.Font")));
			this.labelText.Image = ((System.Drawing.Image)(resources.GetObject("labelText.Image")));
			this.labelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelText.ImageAlign")));
			this.labelText.ImageIndex = ((int)(resources.GetObject("labelText.ImageIndex")));
			this.labelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelText.ImeMode")));
			this.labelText.Location = ((System.Drawing.Point)(resources.GetObject("labelText.Location")));
			this.labelText.Name = "labelText";
			this.labelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelText.RightToLeft")));
			this.labelText.Size = ((System.Drawing.Size)(resources.GetObject("labelText.Size")));
			this.labelText.TabIndex = ((int)(resources.GetObject("labelText.TabIndex")));
			this.labelText.Text = resources.GetString("labelText.Text");
			this.labelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelText.TextAlign")));
			this.labelText.Visible = ((bool)(resources.GetObject("labelText.Visible")));
			// 
			// LinkTextView
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelIcon,
            this.labelBanner,
            this.textBoxText,
            this.labelText});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "LinkTextView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);
		}
		#endregion

        #region Properties

        /// <summary>
        /// Sets/Gets the text of the TextView
        /// </summary>
        [Browsable(true)]
        public override string Text
		{
			get { return _text; }
			set 
			{
				_text = value;
				// The displayed copy is trimmed, then control character 5 is removed and character
				// 1 is replaced by UIConst.Name.Picture.
				string textTemp = _text.Trim();

                textTemp = textTemp.Replace(((char)5).ToString(), string.Empty);
                textTemp = textTemp.Replace(((char)1).ToString(), UIConst.Name.Picture);

                textBoxText.Text = textTemp;
            }
		}

		/// <summary>
		/// Sets/Gets whether the text and its label are visible
		/// </summary>
		public bool TextVisible
		{
			// Reads only the text box, since the setter keeps it and the caption label in step.
			get{ return textBoxText.Visible; }
			set { labelText.Visible = value; textBoxText.Visible = value; }
		}

		/// <summary>
		/// Sets/Gets the banner text
		/// </summary>
		public string BannerText
		{
			get { return labelBanner.Text; }
			set { labelBanner.Text = value; }
		}

		/// <summary>
		/// Sets/Gets the label text
		/// </summary>
		public string LabelText
		{
			get { return labelText.Text; }
			set { labelText.Text = value; }
		}

		/// <summary>
		/// Sets/Gets the width of the label
		/// </summary>
		[Category("Layout")]
		public int LabelWidth
		{
			get { return labelText.Width; }
			set 
			{
				// The text box moves and shrinks by the same amount so its right edge stays put,
				// e.g. label 100 to 130 gives delta 30, box Left 110 to 140, Width 200 to 170.
				int delta = value - labelText.Width;
				labelText.Width = value;
				textBoxText.Left = textBoxText.Left + delta;
				textBoxText.Width = textBoxText.Width - delta;
			}
		}

		#endregion
	}
}
