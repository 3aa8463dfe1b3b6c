/*
 * Shows a dialog that edits the properties of one topic link. LoadLink parses the link text into a
 * LinkInfo and copies each property into text boxes and check boxes. GetLink writes the edited
 * values back into that same LinkInfo and builds a new Link from it. A text field left empty shows
 * the UIConst.Name.Default placeholder: the Enter and Validated handlers swap it in and out, and
 * the property getters turn it back into an empty string. Closing with OK checks the ASCII name
 * and the URL, and a failure keeps the dialog open.
 */
using  System;
using  System.Drawing;
using  System.ComponentModel;
using  System.Windows.Forms;
using  System.Resources;

using C1.D2H;
using C1.Util;
using C1.Util.Localization;

namespace C1.D2HML.Gui
{
    /// <summary>
    /// Implements ILinkDialog, but several of its members here return fixed values and ignore their
    /// setters, so this dialog has no comment, button or advanced mode.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class TopicPropertiesDialog : System.Windows.Forms.Form, ILinkDialog
    {
        private Label labelSeparator;
        private Button buttonOK;
        private Button buttonCancel;
        private LinkTextView linkTextView;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageAppearance;
        private System.Windows.Forms.TabPage tabPageCondition;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxURL;
        private System.Windows.Forms.Label labelURL;
        private System.Windows.Forms.CheckBox checkBoxDefault;
        private System.Windows.Forms.TextBox textBoxComments;
        private System.Windows.Forms.Label labelComments;
        private System.Windows.Forms.TextBox textBoxContentsTitle;
        private System.Windows.Forms.Label labelContentsTitle;
        private System.Windows.Forms.TextBox textBoxDisplayTitle;
        private System.Windows.Forms.Label labelDisplayTitle;
        private System.Windows.Forms.TextBox textBoxButtonLabel;
        private System.Windows.Forms.Label labelButtonLabel;
        private System.Windows.Forms.CheckBox checkBoxSearchEnabled;
        private C1.D2HML.Gui.ConditionView conditionView;
        private System.Windows.Forms.Label labelNatural;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private string _style;
        private bool _hiddenLink;
        private SourceType _source;
        /// <summary>
        /// Holds the parsed properties of the link being edited. GetLink changes this object in
        /// place instead of copying it.
        /// </summary>
        private LinkInfo _linkInfo;
        private global::DocToHelp.BehaviorConstants _behavior;
        private global::DocToHelp.LinkTypeConstants _linkType;

        /// <summary>
        /// Layout sizes in pixels at the design scale, multiplied once by ScaleSize. For example,
        /// at a vertical scale of 1.25 the height 370 becomes (int)462.5 = 462.
        /// </summary>
        private int MinWidthNormal = 326;
        private int MinHeightNormal = 370;

        /// <summary>
        /// ScaleSize must run before InitializeMode, because InitializeMode reads MinHeightNormal
        /// for the client height. DialogStorage.Load runs last, so anything it applies comes after
        /// these defaults.
        /// </summary>
        public TopicPropertiesDialog(SourceType source, global::DocToHelp.BehaviorConstants behavior, global::DocToHelp.LinkTypeConstants linkType)
		{
            InitializeComponent();
            C1Localizer.LocalizeInheritedForm(this, components);
            _hiddenLink = false;
            ScaleSize();
            InitializeMode(source, behavior, linkType);
            DialogStorage.Load(this);
        }

        private void InitializeMode(SourceType source, global::DocToHelp.BehaviorConstants behavior, global::DocToHelp.LinkTypeConstants linkType)
        {
            _source = source;
            _behavior = behavior;
            _linkType = linkType;
            conditionView.Source = _source;
            // Starts from an empty LinkInfo so that GetLink has an object to fill even if LoadLink
            // is never called.
            _linkInfo = new LinkInfo("", _behavior);
            UpdateSize();
            // Keeps the current width and sets the client height to the scaled design height.
            ClientSize = new System.Drawing.Size(ClientSize.Width, MinHeightNormal);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ResourceManager resources = new ResourceManager(typeof(TopicPropertiesDialog));
            this.labelSeparator = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.linkTextView = new C1.D2HML.Gui.LinkTextView();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.textBoxComments = new System.Windows.Forms.TextBox();
            this.labelComments = new System.Windows.Forms.Label();
            this.checkBoxDefault = new System.Windows.Forms.CheckBox();
            this.textBoxURL = new System.Windows.Forms.TextBox();
            this.labelURL = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.tabPageAppearance = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.labelNatural = new System.Windows.Forms.Label();
            this.checkBoxSearchEnabled = new System.Windows.Forms.CheckBox();
            this.textBoxButtonLabel = new System.Windows.Forms.TextBox();
            this.labelButtonLabel = new System.Windows.Forms.Label();
            this.textBoxDisplayTitle = new System.Windows.Forms.TextBox();
            this.labelDisplayTitle = new System.Windows.Forms.Label();
            this.textBoxContentsTitle = new System.Windows.Forms.TextBox();
            this.labelContentsTitle = new System.Windows.Forms.Label();
            this.tabPageCondition = new System.Windows.Forms.TabPage();
            this.conditionView = new C1.D2HML.Gui.ConditionView();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageAppearance.SuspendLayout();
            this.tabPageCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSeparator
            // 
            this.labelSeparator.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSeparator.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelSeparator.Location = new System.Drawing.Point(14, 328);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Size = new System.Drawing.Size(350, 2);
            this.labelSeparator.TabIndex = 2;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(166, 337);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(96, 24);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(269, 337);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(96, 24);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            // 
            // linkTextView
            // 
            this.linkTextView.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right;
            this.linkTextView.Font = new System.Drawing.Font("Tahoma", 8F);
            this.linkTextView.Name = "linkTextView";
            this.linkTextView.Size = new System.Drawing.Size(378, 84);
            this.linkTextView.TabIndex = 0;
            this.linkTextView.TabStop = false;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabPageGeneral,
            this.tabPageAppearance,
            this.tabPageCondition});
            this.tabControl.ItemSize = new System.Drawing.Size(90, 18);
            this.tabControl.Location = new System.Drawing.Point(12, 92);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(352, 226);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 1;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.textBoxComments,
            this.labelComments,
            this.checkBoxDefault,
            this.textBoxURL,
            this.labelURL,
            this.textBoxName,
            this.labelName});
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Size = new System.Drawing.Size(344, 200);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // textBoxComments
            // 
            this.textBoxComments.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.textBoxComments.Location = new System.Drawing.Point(104, 96);
            this.textBoxComments.Multiline = true;
            this.textBoxComments.Name = "textBoxComments";
            this.textBoxComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxComments.Size = new System.Drawing.Size(232, 48);
            this.textBoxComments.TabIndex = 5;
            this.textBoxComments.Text = "";
            // 
            // labelComments
            // 
            this.labelComments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelComments.Location = new System.Drawing.Point(8, 112);
            this.labelComments.Name = "labelComments";
            this.labelComments.Size = new System.Drawing.Size(72, 18);
            this.labelComments.TabIndex = 4;
            this.labelComments.Text = "&Comments:";
            // 
            // checkBoxDefault
            // 
            this.checkBoxDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxDefault.Location = new System.Drawing.Point(8, 165);
            this.checkBoxDefault.Name = "checkBoxDefault";
            this.checkBoxDefault.Size = new System.Drawing.Size(116, 20);
            this.checkBoxDefault.TabIndex = 6;
            this.checkBoxDefault.Text = "&Default Topic";
            // 
            // textBoxURL
            // 
            this.textBoxURL.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.textBoxURL.Location = new System.Drawing.Point(104, 56);
            this.textBoxURL.Name = "textBoxURL";
            this.textBoxURL.Size = new System.Drawing.Size(232, 21);
            this.textBoxURL.TabIndex = 3;
            this.textBoxURL.Text = "(Default)";
            this.textBoxURL.Validated += new System.EventHandler(this.TextValidated);
            this.textBoxURL.Enter += new System.EventHandler(this.TextEnter);
            // 
            // labelURL
            // 
            this.labelURL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelURL.Location = new System.Drawing.Point(8, 60);
            this.labelURL.Name = "labelURL";
            this.labelURL.Size = new System.Drawing.Size(72, 18);
            this.labelURL.TabIndex = 2;
            this.labelURL.Text = "&URL:";
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.textBoxName.Location = new System.Drawing.Point(104, 16);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(232, 21);
            this.textBoxName.TabIndex = 1;
            this.textBoxName.Text = "(Default)";
            this.textBoxName.Validated += new System.EventHandler(this.TextValidated);
            this.textBoxName.Enter += new System.EventHandler(this.TextEnter);
            // 
            // labelName
            // 
            this.labelName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelName.Location = new System.Drawing.Point(8, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(72, 18);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Ascii &Name:";
            // 
            // tabPageAppearance
            // 
            this.tabPageAppearance.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1,
            this.labelNatural,
            this.checkBoxSearchEnabled,
            this.textBoxButtonLabel,
            this.labelButtonLabel,
            this.textBoxDisplayTitle,
            this.labelDisplayTitle,
            this.textBoxContentsTitle,
            this.labelContentsTitle});
            this.tabPageAppearance.Location = new System.Drawing.Point(4, 22);
            this.tabPageAppearance.Name = "tabPageAppearance";
            this.tabPageAppearance.Size = new System.Drawing.Size(344, 200);
            this.tabPageAppearance.TabIndex = 1;
            this.tabPageAppearance.Text = "Appearance";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(8, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "Natural Search:";
            // 
            // labelNatural
            // 
            this.labelNatural.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.labelNatural.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelNatural.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelNatural.Location = new System.Drawing.Point(104, 147);
            this.labelNatural.Name = "labelNatural";
            this.labelNatural.Size = new System.Drawing.Size(232, 2);
            this.labelNatural.TabIndex = 7;
            // 
            // checkBoxSearchEnabled
            // 
            this.checkBoxSearchEnabled.Checked = true;
            this.checkBoxSearchEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSearchEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxSearchEnabled.Location = new System.Drawing.Point(8, 165);
            this.checkBoxSearchEnabled.Name = "checkBoxSearchEnabled";
            this.checkBoxSearchEnabled.Size = new System.Drawing.Size(128, 20);
            this.checkBoxSearchEnabled.TabIndex = 6;
            this.checkBoxSearchEnabled.Text = "&Search Enabled";
            // 
            // textBoxButtonLabel
            // 
            this.textBoxButtonLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.textBoxButtonLabel.Location = new System.Drawing.Point(104, 96);
            this.textBoxButtonLabel.Name = "textBoxButtonLabel";
            this.textBoxButtonLabel.Size = new System.Drawing.Size(232, 21);
            this.textBoxButtonLabel.TabIndex = 5;
            this.textBoxButtonLabel.Text = "(Default)";
            this.textBoxButtonLabel.Validated += new System.EventHandler(this.TextValidated);
            this.textBoxButtonLabel.Enter += new System.EventHandler(this.TextEnter);
            // 
            // labelButtonLabel
            // 
            this.labelButtonLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelButtonLabel.Location = new System.Drawing.Point(8, 100);
            this.labelButtonLabel.Name = "labelButtonLabel";
            this.labelButtonLabel.Size = new System.Drawing.Size(84, 18);
            this.labelButtonLabel.TabIndex = 4;
            this.labelButtonLabel.Text = "&Button Label:";
            // 
            // textBoxDisplayTitle
            // 
            this.textBoxDisplayTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.textBoxDisplayTitle.Location = new System.Drawing.Point(104, 56);
            this.textBoxDisplayTitle.Name = "textBoxDisplayTitle";
            this.textBoxDisplayTitle.Size = new System.Drawing.Size(232, 21);
            this.textBoxDisplayTitle.TabIndex = 3;
            this.textBoxDisplayTitle.Text = "(Default)";
            this.textBoxDisplayTitle.Validated += new System.EventHandler(this.TextValidated);
            this.textBoxDisplayTitle.Enter += new System.EventHandler(this.TextEnter);
            // 
            // labelDisplayTitle
            // 
            this.labelDisplayTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDisplayTitle.Location = new System.Drawing.Point(8, 60);
            this.labelDisplayTitle.Name = "labelDisplayTitle";
            this.labelDisplayTitle.Size = new System.Drawing.Size(84, 18);
            this.labelDisplayTitle.TabIndex = 2;
            this.labelDisplayTitle.Text = "&Display Title:";
            // 
            // textBoxContentsTitle
            // 
            this.textBoxContentsTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.textBoxContentsTitle.Location = new System.Drawing.Point(104, 16);
            this.textBoxContentsTitle.Name = "textBoxContentsTitle";
            this.textBoxContentsTitle.Size = new System.Drawing.Size(232, 21);
            this.textBoxContentsTitle.TabIndex = 1;
            this.textBoxContentsTitle.Text = "(Default)";
            this.textBoxContentsTitle.Validated += new System.EventHandler(this.TextValidated);
            this.textBoxContentsTitle.Enter += new System.EventHandler(this.TextEnter);
            // 
            // labelContentsTitle
            // 
            this.labelContentsTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelContentsTitle.Location = new System.Drawing.Point(8, 20);
            this.labelContentsTitle.Name = "labelContentsTitle";
            this.labelContentsTitle.Size = new System.Drawing.Size(84, 18);
            this.labelContentsTitle.TabIndex = 0;
            this.labelContentsTitle.Text = "&Contents Title:";
            // 
            // tabPageCondition
            // 
            this.tabPageCondition.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.conditionView});
            this.tabPageCondition.Location = new System.Drawing.Point(4, 22);
            this.tabPageCondition.Name = "tabPageCondition";
            this.tabPageCondition.Size = new System.Drawing.Size(344, 200);
            this.tabPageCondition.TabIndex = 2;
            this.tabPageCondition.Text = "Condition";
            // 
            // conditionView
            // 
            this.conditionView.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.conditionView.Behavior = global::DocToHelp.BehaviorConstants.d2hBehaviorTopicProperties;
            this.conditionView.BrowseVisible = false;
            this.conditionView.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.conditionView.LabelText = "&Conditions:";
            this.conditionView.Location = new System.Drawing.Point(8, 14);
            this.conditionView.Name = "conditionView";
            this.conditionView.Size = new System.Drawing.Size(328, 166);
            this.conditionView.TabIndex = 0;
            // 
            // TopicPropertiesDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(376, 370);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabControl,
            this.labelSeparator,
            this.buttonOK,
            this.buttonCancel,
            this.linkTextView});
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.HelpButton = true;
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(334, 0);
            this.Name = "TopicPropertiesDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Topic Properties";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DialogClosing);
            this.SizeChanged += new System.EventHandler(this.DialogResized);
            this.Load += new System.EventHandler(this.DialogLoad);
            this.Closed += new System.EventHandler(this.DialogClosed);
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageAppearance.ResumeLayout(false);
            this.tabPageCondition.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void ScaleSize()
        {
            // The scale factor is applied to the minimum sizes before FormScaler.Scale resizes the
            // form itself. The int casts truncate any fraction.
            SizeF f = FormScaler.GetScale(this);
            MinWidthNormal = (int)(MinWidthNormal * f.Width);
            MinHeightNormal = (int)(MinHeightNormal * f.Height);
            FormScaler.Scale(this);
        }

        public SourceType Source
        {
            get
            {
                return _source;
            }
        }

        public global::DocToHelp.BehaviorConstants Behavior
        {
            get
            {
                return _behavior;
            }
        }

        public global::DocToHelp.LinkTypeConstants LinkType
        {
            get
            {
                return _linkType;
            }
        }

        public bool AsComment
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public bool OnlyAsComment
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Each property is read by its key name. The setters trim the value and show the
        /// placeholder when it is empty. The link text view is hidden when the unescaped text is
        /// empty.
        /// </summary>
        public void LoadLink(ID2HMLLink link, string style, bool hidden)
        {
            _style = style;
            _hiddenLink = hidden;

            _linkInfo = new LinkInfo(link.Text, _behavior);
            linkTextView.Text = _linkInfo.UnescapedText;
            linkTextView.TextVisible = linkTextView.Text != "";
            Url = _linkInfo.Unescaped("url");
            Comments = _linkInfo.Unescaped("comments");
            AssciiName = _linkInfo.Unescaped("asciiname");
            DefaultTopic = _linkInfo.Unescaped("default");
            ButtonLabel = _linkInfo.Unescaped("buttonlabel");
            DisplayTitle = _linkInfo.Unescaped("displaytitle");
            SearchEnabled = _linkInfo.Unescaped("searchenabled");
            ContentsTitle = _linkInfo.Unescaped("contentstitle");
            conditionView.SetItems(_linkInfo, true);
        }

        /// <summary>
        /// Text and End are copied from the LinkInfo before its properties are changed.
        /// PropertiesString is built only after every key and the condition items have been
        /// written. The text fields are escaped with Decoder.SetEscape. The two flags are not
        /// escaped, because they hold only "", "true" or "false".
        /// </summary>
        public ID2HMLLink GetLink()
        {
            Link link = new Link();
            link.Text = _linkInfo.Text;
            link.End = _linkInfo.EndTrim;
            _linkInfo["default"] = DefaultTopic;
            _linkInfo["searchenabled"] = SearchEnabled;
            _linkInfo["url"] = Decoder.SetEscape(Url);
            _linkInfo["comments"] = Decoder.SetEscape(Comments);
            _linkInfo["asciiname"] = Decoder.SetEscape(AssciiName);
            _linkInfo["buttonlabel"] = Decoder.SetEscape(ButtonLabel);
            _linkInfo["displaytitle"] = Decoder.SetEscape(DisplayTitle);
            _linkInfo["contentstitle"] = Decoder.SetEscape(ContentsTitle);
            conditionView.GetItems(_linkInfo);
            link.Properties = _linkInfo.PropertiesString();
            // HideProperties always returns true, so every link built here hides its properties.
            link.HideProperties = HideProperties;
            return link;
        }

        public bool HiddenLink
        {
            get
            {
                return _hiddenLink;
            }
        }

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

        private string AssciiName
        {
            get
            {
                return GetStringValue(textBoxName);
            }
            set
            {
                SetStringValue(textBoxName, value);
            }
        }

        private string Url
        {
            get
            {
                return GetStringValue(textBoxURL);
            }
            set
            {
                SetStringValue(textBoxURL, value);
            }
        }

        private string ContentsTitle
        {
            get
            {
                return GetStringValue(textBoxContentsTitle);
            }
            set
            {
                SetStringValue(textBoxContentsTitle, value);
            }
        }

        private string DisplayTitle
        {
            get
            {
                return GetStringValue(textBoxDisplayTitle);
            }
            set
            {
                SetStringValue(textBoxDisplayTitle, value);
            }
        }

        private string ButtonLabel
        {
            get
            {
                return GetStringValue(textBoxButtonLabel);
            }
            set
            {
                SetStringValue(textBoxButtonLabel, value);
            }
        }

        /// <summary>
        /// False is the default, so an unchecked box is stored as "" and a checked box as "true".
        /// </summary>
        private string DefaultTopic
        {
            get
            {
                return BoolToString(checkBoxDefault.Checked, false);
            }
            set
            {
                checkBoxDefault.Checked = StringToBool(value, false);
            }
        }

        /// <summary>
        /// True is the default, so the stored value is inverted compared with DefaultTopic: checked
        /// gives "" and unchecked gives "false".
        /// </summary>
        private string SearchEnabled
        {
            get
            {
                return BoolToString(checkBoxSearchEnabled.Checked, true);
            }
            set
            {
                checkBoxSearchEnabled.Checked = StringToBool(value, true);
            }
        }

        /// <summary>
        /// Each CR and each LF becomes a space, so the stored comment stays on one line. "a\r\nb"
        /// becomes "a  b", with two spaces. Unlike the other text fields, this one never uses the
        /// placeholder.
        /// </summary>
        private string Comments
        {
            get
            {
                string value = textBoxComments.Text.Trim();
                value = value.Replace('\r', ' ');
                value = value.Replace('\n', ' ');
                return value;
            }
            set
            {
                textBoxComments.Text = value.Trim();
            }
        }

        /// <summary>
        /// Text that, once trimmed, equals the placeholder counts as empty. This also applies if
        /// the user types the placeholder text themselves.
        /// </summary>
        private string GetStringValue(TextBox textBox)
        {
            string s = textBox.Text.Trim();
            if (s.Equals(UIConst.Name.Default))
            {
                return "";
            }
            return s;
        }

        /// <summary>
        /// An empty or whitespace-only value shows the placeholder, so the box never looks blank.
        /// </summary>
        private void SetStringValue(TextBox textBox, string value)
        {
            string s = value.Trim();
            if (s == "")
            {
                s = UIConst.Name.Default;
            }
            textBox.Text = s;
        }

        /// <summary>
        /// Returns "" when the value equals the default, so only values that differ from the
        /// default are stored. For example, (true, false) gives "true" and (false, false) gives "".
        /// </summary>
        private string BoolToString(bool data, bool defaultValue)
        {
            if (data == defaultValue)
            {
                return "";
            }
            return data.ToString().ToLower();
        }

        /// <summary>
        /// Empty or unparseable text falls back to the default. For example, "" with default true
        /// gives true.
        /// </summary>
        private bool StringToBool(string data, bool defaultValue)
        {
            bool val;
            if (!Decoder.GetBoolValue(data, out val))
            {
                return defaultValue;
            }
            return val;
        }

        /// <summary>
        /// This dialog loads no project data and has no browse window, so both return fixed values.
        /// </summary>
        public bool LoadProjectData()
        {
            return false;
        }

        public DialogResult Browse(IWin32Window source, bool hideOwner)
        {
            return DialogResult.Ignore;
        }

        /// <summary>
        /// MaxWidth returns the current maximum width, so the width limit never changes. The
        /// maximum height is computed the same way as the minimum height, so the height is fixed
        /// and only the width can be resized.
        /// </summary>
        private void UpdateSize()
        {
            MinimumSize = new System.Drawing.Size(MinWidth, MinHeight);
            MaximumSize = new System.Drawing.Size(MaxWidth, MaxHeight);
        }

        private int MinWidth
        {
            get 
            { 
                return FormStorage.CalculateWidth(MinWidthNormal, this);
            }
        }

        private int MaxWidth
        {
            get 
            { 
                return MaximumSize.Width;
            }
        }

        private int MinHeight
        {
            get 
            { 
                return FormStorage.CalculateHeight(MinHeightNormal, this);
            }
        }

        private int MaxHeight
        {
            get 
            { 
                return FormStorage.CalculateHeight(MinHeightNormal, this);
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

        /// <summary>
        /// Clears the placeholder when the box gets focus, so the user starts typing into an empty
        /// field.
        /// </summary>
        private void TextEnter(object sender, System.EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (tb.Text.Trim().Equals(UIConst.Name.Default))
            {
                tb.Text = "";
            }
        }

        /// <summary>
        /// Puts the placeholder back if the user leaves the field empty.
        /// </summary>
        private void TextValidated(object sender, System.EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (tb.Text.Trim() == "")
            {
                tb.Text = UIConst.Name.Default;
            }
        }

        /// <summary>
        /// Called from DialogClosing. The placeholder means "no name" and is accepted; any other
        /// text must pass Decoder.IsAscii, or the close is cancelled and a warning is shown.
        /// </summary>
        private void AsciiNameValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (textBoxName.Text.Trim().Equals(UIConst.Name.Default))
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = !Decoder.IsAscii(textBoxName.Text);
                if (e.Cancel)
                {
                    InvalidateTextBox(textBoxName, D2HConst.InvalidAsciiText);
                }
            }
        }

        /// <summary>
        /// Starts with Cancel set to true and clears it only after both the bad-name check and the
        /// reserved-name check pass. The bad-name check runs first, so it decides which message
        /// appears.
        /// </summary>
        private void UrlValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (textBoxURL.Text.Trim().Equals(UIConst.Name.Default))
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
                string v = textBoxURL.Text;
                if (Decoder.IsBadFileName(v, true))
                {
                    InvalidateTextBox(textBoxURL, D2HConst.InvalidFileName);
                }
                else if (Decoder.IsReservedFileName(v))
                {
                    InvalidateTextBox(textBoxURL, D2HConst.ReservedFileName);
                }
                else
                {
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// Switches to the General tab first, because both fields checked here are on that tab, and
        /// a control on a hidden tab cannot be focused.
        /// </summary>
        private void InvalidateTextBox(TextBox textBox, string message)
        {
            tabControl.SelectedTab = tabPageGeneral;
            textBox.Focus();
            textBox.SelectAll();
            MessageBox.Show(this, message, UIConst.ProductName, 
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void DialogLoad(object sender, System.EventArgs e)
        {
            FormStorage.AdjustToDesktop(this);
        }

        private void DialogResized(object sender, System.EventArgs e)
        {
            UpdateSize();
        }

        /// <summary>
        /// Validation runs only for OK; Cancel closes the dialog without any checks. The URL check
        /// is skipped once the name check has cancelled, so at most one warning appears per
        /// attempt.
        /// </summary>
        private void DialogClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            if (!e.Cancel)
            {
                AsciiNameValidating(sender, e);
            }
            if (!e.Cancel)
            {
                UrlValidating(sender, e);
            }
        }

        private void DialogClosed(object sender, System.EventArgs e)
        {
            // Saves the dialog's stored settings only if the form is still visible when Closed
            // fires.
            if (Visible)
            {
                DialogStorage.Save(this);
            }
        }

        /// <summary>
        /// Explicit interface members forward to the inherited Form methods.
        /// </summary>
        DialogResult ILinkDialog.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        void ILinkDialog.CreateControl()
        {
            base.CreateControl();
        }
    }
}
