/*
 * Windows Forms dialog that edits one help link: a topic, document and bookmark target, or a
 * contents title or glossary term, plus window and display options held in an AdvancedView. The
 * constructor sets up the controls for the given source, behavior and link type. LoadLink then
 * parses the link's properties into the controls, and GetLink writes them back into a new Link.
 * Empty fields show placeholder text, and the Topic and Document properties turn that placeholder
 * back into an empty string. While a check box is cleared, its text boxes keep their values in
 * Tag. On OK, DialogClosing checks the target against lists from the running DocToHelpInstance and
 * asks before closing when something is missing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using C1.Util.Localization;

using DocToHelp;
using Application = System.Windows.Forms.Application;
using C1.D2H;
using C1.Util;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// TopicLinkDialog objects allow the user to edit ID2HMLLink objects
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TopicLinkDialog : Form, ILinkDialog, IUserData
	{
		#region [Window Controls]
		private Button buttonOK;
		private Button buttonCancel;
		protected ImageList imageList;
		private LinkTextView linkTextView;
		private AdvancedView advancedView;
		private BrowseButton buttonBrowseTopic;
		private TextBox textBoxTopic;
		private CheckBox checkBoxTopic;
		private BrowseButton buttonBrowseDocument;
		private TextBox textBoxDocument;
		private CheckBox checkBoxDocument;
		private BrowseButton buttonBrowseBookmark;
		private TextBox textBoxBookmark;
		private Label labelBookmark;
		private Label labelTopic;
		/// <summary>
		/// Each value is used as an index into imageList, so this order must match the order of the
		/// images stored in it.
		/// </summary>
		private enum Icons {PopupLink, ContentsTitle, GlossaryLink};

		#endregion
		private System.ComponentModel.IContainer components;

		#region <private data>
		/// <summary>
		/// Saved by LoadLink and not read again in this class.
		/// </summary>
		private string _style;
		private string _document;
		/// <summary>
		/// Document text captured when textBoxDocument gains focus, so that leaving it can tell
		/// whether the bookmark must be cleared.
		/// </summary>
		private	string _oldDocument;
		/// <summary>
		/// Placeholder shown in textBoxTopic when the topic is empty; the Topic getter maps it back
		/// to an empty string except for glossary links.
		/// </summary>
		private string _defaultText = null;
		private string _defaultDocument;
		private string _initialTopic;
		/// <summary>
		/// Parsed properties of the link being edited; GetTopic and GetLink write into it before it
		/// is turned back into a properties string.
		/// </summary>
		private LinkInfo _linkInfo;
		private SourceType _source;
		private BehaviorConstants _behavior;
		private LinkTypeConstants _linkType;
		private bool _hiddenLink;
		/// <summary>
		/// Caches filled on first use; they stay null while no running instance is found, and null
		/// makes the matching existence check pass.
		/// </summary>
		private string[] _glossaryTerms = null;
		private string[] _documents = null;
		/// <summary>
		/// Bottom of the last visible field row; MaxHeight adds the advanced view's active height
		/// to it.
		/// </summary>
		private int _mainPartBottom = 0;
		private bool _dialogIsLoaded;
		/// <summary>
		/// Set once the user changes the topic text or check box after load; until then, typing a
		/// bookmark with an empty topic clears the topic check box.
		/// </summary>
		private bool _topicWasChecked;

		/// <summary>
		/// Minimum width before scaling; ScaleSize multiplies it once by the horizontal scale
		/// factor.
		/// </summary>
		private int MinWidthNormal = 356;

		#endregion [private data]

		#region Construction
		public TopicLinkDialog(SourceType source, string document, BehaviorConstants behavior, LinkTypeConstants linkType)
		{
			InitializeComponent();
			C1Localizer.LocalizeInheritedForm(this, components);

			_source = source;
			_document = document;
			_behavior = behavior;
			_linkType = linkType;
			_initialTopic = string.Empty;
			_oldDocument = string.Empty;
			_glossaryTerms = null;
			_documents = null;
			_linkInfo = new LinkInfo(string.Empty, behavior);
			_dialogIsLoaded = false;
			_topicWasChecked = false;
			// Buttons must exist before InitializeMode, and the mode steps resize the form from
			// the field layout they set.
			InitializeButtons();
			InitializeMode();
		}

		private void InitializeButtons()
		{
			advancedView.AddButton(buttonCancel);
			advancedView.AddButton(buttonOK);
			CancelButton = buttonCancel;
			AcceptButton = buttonOK;
		}
		private void InitializeMode()
		{
			// Runs first so that the control bounds later read for _mainPartBottom are already
			// scaled.
			ScaleSize();
			InitializeSource();
			InitializeBehavior();
			// Runs after InitializeBehavior, so for popup and glossary links its icon and caption
			// replace the ones set for a contents title.
			InitializeLinkType();
			CorrectMode();
			// With an offset of 0 this only fixes the minimum and maximum sizes to the layout
			// chosen above.
			UpdateSize(0);
		}
		private void InitializeSource()
		{
			if (_source == SourceType.Editor)
				advancedView.ApplyAsVisible = false;
			if (_source == SourceType.FrontPage)
				advancedView.HidePropertiesVisible = false;
			if (_source != SourceType.Editor)
			{
				// Sources other than the editor store properties as a comment by default; the two
				// labels describe the text and attribute choices.
				AsComment = true;
				advancedView.AsStyleText = UIConst.Name.PropertiesInText;
				advancedView.AsCommentText = UIConst.Name.PropertiesInAttribute;
			}
		}
		private void InitializeBehavior()
		{
			buttonBrowseTopic.Behavior = _behavior;	
			_defaultText = UIConst.Name.TagDefaultByText;
			_defaultDocument = UIConst.Name.DocumentDefaultByText;
			// Default layout ends below the bookmark row; HideTopicLinkInfo moves it up to the
			// topic row.
			_mainPartBottom = buttonBrowseBookmark.Bottom;

			if (_behavior == BehaviorConstants.d2hBehaviorContentsTitle)
			{
				buttonBrowseTopic.Visible = false;
				advancedView.WindowVisible = false;
				advancedView.AsButtonVisible = false;
				labelTopic.Text = UIConst.Name.Title;
				_defaultText = UIConst.Name.TitleDefaultByText;
				// The topic browse button is hidden here, so the text box is widened to its right
				// edge.
				textBoxTopic.Width = buttonBrowseTopic.Right-textBoxTopic.Left;
				Bitmap image = (Bitmap)imageList.Images[(int)Icons.ContentsTitle];
				Icon = System.Drawing.Icon.FromHandle(image.GetHicon());
				this.Text = UIConst.Name.ContentsTitle;
				HideTopicLinkInfo();
			}
			textBoxTopic.Text = this._defaultText;
			textBoxDocument.Text = _defaultDocument;
		}
		private void InitializeLinkType()
		{
			buttonBrowseTopic.LinkType = _linkType;
			if (_linkType == LinkTypeConstants.d2hLinkPopup)
			{
				advancedView.WindowVisible = false;
				Bitmap image = (Bitmap)imageList.Images[(int)Icons.PopupLink];
				Icon = System.Drawing.Icon.FromHandle(image.GetHicon());
				this.Text = UIConst.Name.PopupLink;
			}
			else if (_linkType == LinkTypeConstants.d2hLinkGlossaryTerm)
			{
				advancedView.WindowVisible = false;
				Bitmap image = (Bitmap)imageList.Images[(int)Icons.GlossaryLink];
				Icon = System.Drawing.Icon.FromHandle(image.GetHicon());
				this.Text = UIConst.Name.GlossaryTermLink;
				HideTopicLinkInfo();
			}
		}

		private void CorrectMode()
		{
		}

		private void HideTopicLinkInfo()
		{
			labelTopic.Visible = true;
			checkBoxTopic.Visible = false;
			checkBoxDocument.Visible = false;
			textBoxDocument.Visible = false;
			buttonBrowseDocument.Visible = false;
			labelBookmark.Visible = false;
			textBoxBookmark.Visible = false;
			buttonBrowseBookmark.Visible = false;

			// Only the topic row stays visible, so the form height is measured from that row.
			_mainPartBottom = buttonBrowseTopic.Bottom;
		}
		
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}		
		#endregion
		
		#region [Designer generated code]

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TopicLinkDialog));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.linkTextView = new C1.D2HML.Gui.LinkTextView();
			this.advancedView = new C1.D2HML.Gui.AdvancedView();
			this.buttonBrowseTopic = new C1.D2HML.Gui.BrowseButton();
			this.textBoxTopic = new System.Windows.Forms.TextBox();
			this.checkBoxTopic = new System.Windows.Forms.CheckBox();
			this.buttonBrowseDocument = new C1.D2HML.Gui.BrowseButton();
			this.textBoxDocument = new System.Windows.Forms.TextBox();
			this.checkBoxDocument = new System.Windows.Forms.CheckBox();
			this.buttonBrowseBookmark = new C1.D2HML.Gui.BrowseButton();
			this.textBoxBookmark = new System.Windows.Forms.TextBox();
			this.labelBookmark = new System.Windows.Forms.Label();
			this.labelTopic = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(166, 294);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(96, 24);
			this.buttonOK.TabIndex = 11;
			this.buttonOK.Text = "OK";
            // 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(269, 294);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(96, 24);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "Cancel";
			// 
			// linkTextView
			// 
			this.linkTextView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.linkTextView.BannerText = "";
			this.linkTextView.Font = new System.Drawing.Font("Tahoma", 8F);
			this.linkTextView.LabelText = "Te&xt:";
			this.linkTextView.LabelWidth = 70;
			this.linkTextView.Location = new System.Drawing.Point(0, 0);
			this.linkTextView.Name = "linkTextView";
			this.linkTextView.Size = new System.Drawing.Size(378, 84);
			this.linkTextView.TabIndex = 0;
			this.linkTextView.TabStop = false;
			this.linkTextView.TextVisible = true;
			// 
			// advancedView
			// 
			this.advancedView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)); 
			this.advancedView.DisplayIn = "";
			this.advancedView.DisplayInIndex = -1;
			this.advancedView.DisplayInVisible = false;
			this.advancedView.Font = new System.Drawing.Font("Tahoma", 8F);
			this.advancedView.Location = new System.Drawing.Point(12, 172);
			this.advancedView.Name = "advancedView";
			this.advancedView.Size = new System.Drawing.Size(352, 152);
			this.advancedView.TabIndex = 10;
			this.advancedView.Window = "";
			this.advancedView.SizeChanged += new System.EventHandler(this.AdjustSize);
			// 
			// buttonBrowseTopic
			// 
			this.buttonBrowseTopic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top) | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseTopic.BrowseText = "";
			this.buttonBrowseTopic.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonBrowseTopic.Location = new System.Drawing.Point(344, 88);
			this.buttonBrowseTopic.Name = "buttonBrowseTopic";
			this.buttonBrowseTopic.Size = new System.Drawing.Size(24, 21);
			this.buttonBrowseTopic.TabIndex = 3;
			this.buttonBrowseTopic.ToolTip = "Browse topics...";
			this.buttonBrowseTopic.BrowseClick += new System.EventHandler(this.BrowseClickTopics);
			this.buttonBrowseTopic.Browsed += new BrowseEventHandler(this.Browsed);
			this.buttonBrowseTopic.Browsing += new BrowsingEventHandler(this.BrowsingLinkTag);
			// 
			// textBoxTopic
			// 
			this.textBoxTopic.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxTopic.Location = new System.Drawing.Point(88, 88);
			this.textBoxTopic.Name = "textBoxTopic";
			this.textBoxTopic.Size = new System.Drawing.Size(248, 20);
			this.textBoxTopic.TabIndex = 2;
			this.textBoxTopic.Text = "(Link tag defined by Text)";
			this.textBoxTopic.TextChanged += new System.EventHandler(this.textBoxTopic_TextChanged);
			// 
			// checkBoxTopic
			// 
			this.checkBoxTopic.Checked = true;
			this.checkBoxTopic.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxTopic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxTopic.Location = new System.Drawing.Point(8, 88);
			this.checkBoxTopic.Name = "checkBoxTopic";
			this.checkBoxTopic.Size = new System.Drawing.Size(72, 24);
			this.checkBoxTopic.TabIndex = 1;
			this.checkBoxTopic.Text = "&Topic";
			this.checkBoxTopic.CheckedChanged += new System.EventHandler(this.checkBoxTopic_CheckedChanged);
			// 
			// buttonBrowseDocument
			// 
			this.buttonBrowseDocument.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top) | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseDocument.BrowseText = "";
			this.buttonBrowseDocument.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonBrowseDocument.Location = new System.Drawing.Point(344, 120);
			this.buttonBrowseDocument.Name = "buttonBrowseDocument";
			this.buttonBrowseDocument.Size = new System.Drawing.Size(24, 21);
			this.buttonBrowseDocument.TabIndex = 6;
			this.buttonBrowseDocument.ToolTip = "Browse documents...";
			this.buttonBrowseDocument.BrowseClick += new System.EventHandler(this.BrowseClickDocuments);
			this.buttonBrowseDocument.Browsed += new BrowseEventHandler(this.Browsed);
			// 
			// textBoxDocument
			// 
			this.textBoxDocument.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxDocument.Location = new System.Drawing.Point(88, 120);
			this.textBoxDocument.Name = "textBoxDocument";
			this.textBoxDocument.Size = new System.Drawing.Size(248, 20);
			this.textBoxDocument.TabIndex = 5;
			this.textBoxDocument.Text = "";
			this.textBoxDocument.Leave += new System.EventHandler(this.textBoxDocument_Leave);
			this.textBoxDocument.Enter += new System.EventHandler(this.textBoxDocument_Enter);
			// 
			// checkBoxDocument
			// 
			this.checkBoxDocument.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxDocument.Location = new System.Drawing.Point(8, 122);
			this.checkBoxDocument.Name = "checkBoxDocument";
			this.checkBoxDocument.Size = new System.Drawing.Size(78, 16);
			this.checkBoxDocument.TabIndex = 4;
			this.checkBoxDocument.Text = "D&ocument";
			this.checkBoxDocument.CheckedChanged += new System.EventHandler(this.checkBoxDocument_CheckedChanged);
			// 
			// buttonBrowseBookmark
			// 
			this.buttonBrowseBookmark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top) | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseBookmark.BrowseText = "";
			this.buttonBrowseBookmark.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonBrowseBookmark.Location = new System.Drawing.Point(344, 152);
			this.buttonBrowseBookmark.Name = "buttonBrowseBookmark";
			this.buttonBrowseBookmark.Size = new System.Drawing.Size(24, 21);
			this.buttonBrowseBookmark.TabIndex = 9;
			this.buttonBrowseBookmark.ToolTip = "Browse bookmarks...";
			this.buttonBrowseBookmark.BrowseClick += new System.EventHandler(this.BrowseClickDocumentBookmarks);
			this.buttonBrowseBookmark.Browsed += new BrowseEventHandler(this.Browsed);
			// 
			// textBoxBookmark
			// 
			this.textBoxBookmark.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxBookmark.Location = new System.Drawing.Point(88, 152);
			this.textBoxBookmark.Name = "textBoxBookmark";
			this.textBoxBookmark.Size = new System.Drawing.Size(248, 20);
			this.textBoxBookmark.TabIndex = 8;
			this.textBoxBookmark.Text = "";
			this.textBoxBookmark.TextChanged += new System.EventHandler(this.textBoxBookmark_TextChanged);
			// 
			// labelBookmark
			// 
			this.labelBookmark.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelBookmark.Location = new System.Drawing.Point(8, 154);
			this.labelBookmark.Name = "labelBookmark";
			this.labelBookmark.Size = new System.Drawing.Size(72, 16);
			this.labelBookmark.TabIndex = 7;
			this.labelBookmark.Text = "&Bookmark";
			// 
			// labelTopic
			// 
			this.labelTopic.Location = new System.Drawing.Point(8, 90);
			this.labelTopic.Name = "labelTopic";
			this.labelTopic.Size = new System.Drawing.Size(72, 16);
			this.labelTopic.TabIndex = 1;
			this.labelTopic.Text = "Link &To:";
			this.labelTopic.Visible = false;
			// 
			// TopicLinkDialog
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(376, 325);
			this.Controls.Add(this.labelBookmark);
			this.Controls.Add(this.buttonBrowseBookmark);
			this.Controls.Add(this.textBoxBookmark);
			this.Controls.Add(this.buttonBrowseDocument);
			this.Controls.Add(this.textBoxDocument);
			this.Controls.Add(this.checkBoxDocument);
			this.Controls.Add(this.buttonBrowseTopic);
			this.Controls.Add(this.textBoxTopic);
			this.Controls.Add(this.checkBoxTopic);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.advancedView);
			this.Controls.Add(this.linkTextView);
			this.Controls.Add(this.labelTopic);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(800, 600);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(364, 0);
			this.Name = "TopicLinkDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Topic Link";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DialogKeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DialogClosing);
			this.Load += new System.EventHandler(this.DialogLoad);
			this.Closed += new System.EventHandler(this.DialogClosed);
			this.ResumeLayout(false);

		}
		#endregion
				
		private void ScaleSize()
		{
			// The factor is read before FormScaler.Scale(this), and MinWidthNormal is multiplied
			// by it; for example, 356 at a factor of 1.25 gives 445. Calling this twice would
			// scale the width twice.
			SizeF scale = FormScaler.GetScale(this);
			MinWidthNormal = (int)(MinWidthNormal * scale.Width);
			FormScaler.Scale(this);
			advancedView.Rescale(scale);
			UpdateSize(0);
		}
		public SourceType Source
		{
			get { return _source; }
		}
		public BehaviorConstants Behavior
		{
			get { return _behavior; }
		}
		public LinkTypeConstants LinkType
		{
			get { return _linkType; }
		}
		public bool AsComment
		{
			get { return advancedView.AsComment; }
			set { advancedView.AsComment = value; }
		}
		public bool OnlyAsComment
		{
			get { return advancedView.OnlyAsComment; }
			set { advancedView.OnlyAsComment = value; }
		}
		/// <summary>
		/// The user data of this dialog is the AdvancedView's window list, saved and loaded under
		/// WindowsFileName.
		/// </summary>
		public ArrayList UserData
		{
			get { return advancedView.Windows; }
			set { advancedView.Windows = value; }
		}
		public bool LoadUserData()
		{
			return advancedView.LoadUserWindows(WindowsFileName);
		}
		public bool SaveUserData()
		{
			return advancedView.SaveUserWindows(WindowsFileName);
		}
		private string WindowsFileName
		{
			// The enum name is used, for example "window.Editor", so each source type keeps its
			// own window list.
			get { return "window" + '.' + _source; }
		}
		#region Load/Save Link
		public void LoadLink(ID2HMLLink link, string style, bool hidden)
		{
			_style = style;
			_hiddenLink = hidden;
			// Parses the link's text into properties using the dialog's behavior; every later read
			// in this method comes from this object.
			_linkInfo = new LinkInfo(link.Text, _behavior);
			// Restores stored dialog settings before the fields are filled from the link.
			DialogStorage.Load(this);
			linkTextView.Text = _linkInfo.UnescapedText;
			if (_linkType == LinkTypeConstants.d2hLinkGlossaryTerm)
				_defaultText = _linkInfo.UnescapedText;
			LoadTopic();
			Window = _linkInfo.Unescaped("window");
			// The comparison is case-insensitive, so "True" and "TRUE" both turn the button option
			// on; any other value, including empty, turns it off.
			ShowAsButton = _linkInfo.Unescaped("displayasbutton").ToLower() == "true";
			UpdateCaption();
			UpdateMode();
		}
		private void UpdateCaption()
		{
			if (_hiddenLink)
				Text = Text.Insert(0, UIConst.Name.Invisible);
		}
		private void UpdateMode()
		{
			// Any stored window opens the dialog in advanced mode so that the window is visible.
			if (Window != string.Empty)
				AdvancedMode = true;
			if (_hiddenLink)
			{
				// Hidden links cannot be shown as buttons and keep their properties only as style.
				advancedView.AsButtonVisible = false;
				advancedView.OnlyAsStyle = true;
				if (_source == SourceType.Editor)
					advancedView.AllowShowProperties = false;
			}
			if (!advancedView.CanMore)
			{
				advancedView.AllowMore = false;
			}
		}
		public ID2HMLLink GetLink()
		{
			Link link = new Link();
			link.Text = _linkInfo.Text;
			link.End = _linkInfo.EndTrim;
			// GetTopic must run before PropertiesString so that tag, document and bookmark reflect
			// the current fields.
			GetTopic();
			_linkInfo["window"] = Decoder.SetEscape(Window);
			// displayasbutton is written only for Editor sources, and is empty otherwise.
			_linkInfo["displayasbutton"] = _source == SourceType.Editor ? ShowAsButton ? "true" : string.Empty : string.Empty;
			link.Properties = _linkInfo.PropertiesString();
			link.HideProperties = HideProperties;
			link.ShowAsButton = ShowAsButton;
			link.AsComment = AsComment;
			return link;
		}
		private void LoadTopic()
		{
			if (_behavior == BehaviorConstants.d2hBehaviorContentsTitle)
			{
				Topic = _linkInfo.Unescaped("contentstitle");
				return;
			}
			if (_linkType == LinkTypeConstants.d2hLinkGlossaryTerm)
			{
				// A "gloss_" prefix is removed regardless of case; for example, "GLOSS_Widget"
				// shows as "Widget". Tags shorter than the prefix are shown as they are.
				string tag = _linkInfo.Unescaped("tag");
				int length = "gloss_".Length;
				if (tag.Length >= length && tag.Substring(0, length).ToLower().CompareTo("gloss_") == 0)
					tag = tag.Remove(0, length);
				Topic = tag;
				return;
			}
			string topic = _linkInfo.Unescaped("tag");
			string document = _linkInfo.Unescaped("document");
			string bookmark = _linkInfo.Unescaped("bookmark");
			// The topic box is checked when a topic exists or when there is no document target at
			// all; for example, tag "", document "a.doc" and no bookmark leave only Document
			// checked.
			HasTopic = (topic.Length > 0 || (document.Length == 0 && bookmark.Length == 0));
			// HasDocument is set before Document and Bookmark so that their setters write into the
			// text boxes rather than into Tag.
			HasDocument = (document.Length > 0 || bookmark.Length > 0);
			// "d2hmlDefault" in any case marks a target meant to use the default; it is shown as
			// the empty-field placeholder.
			if (String.Compare(topic, "d2hmlDefault", true) == 0)
				topic = "";
			if (String.Compare(document, "d2hmlDefault", true) == 0)
				document = "";
			Topic = topic;
			Document = document;
			Bookmark = bookmark;
			// Remembered so that CompareResult only asks when the user has changed the topic.
			_initialTopic = Topic;
		}
		private void GetTopic()
		{
			if (_behavior == BehaviorConstants.d2hBehaviorContentsTitle)
			{
				_linkInfo["contentstitle"] = Decoder.SetEscape(Topic);
				return;
			}
			if (_linkType == LinkTypeConstants.d2hLinkGlossaryTerm)
			{
				// GetTopic adds the "gloss_" prefix back that LoadTopic strips off, and it clears
				// any document target.
				_linkInfo["tag"] = "gloss_" + Decoder.SetEscape(Topic);
				_linkInfo["document"] = "";
				_linkInfo["bookmark"] = "";
				return;
			}
			string topic = string.Empty;
			string document = string.Empty;
			string bookmark = string.Empty;
			if (HasTopic)
			{
				topic = Decoder.SetEscape(Topic);
				// A checked but empty topic next to a document is written as the "d2hmlDefault"
				// sentinel so the tag is not lost; for example, an empty topic with document
				// "a.doc" gives tag d2hmlDefault and document a.doc.
				if (HasDocument && Topic.Length == 0)
					topic = "d2hmlDefault";
			}
			if (HasDocument)
			{
				document = Decoder.SetEscape(Document);
				bookmark = Decoder.SetEscape(Bookmark);
				// A checked document with no name and no bookmark is also written as the sentinel.
				if (document.Length == 0 && bookmark.Length == 0)
					document = "d2hmlDefault";
			}
			_linkInfo["tag"] = topic;
			_linkInfo["document"] = document;
			_linkInfo["bookmark"] = bookmark;
		}
		#endregion
		public bool HiddenLink { get { return _hiddenLink; } }
		public bool HideProperties 
		{
			get {return advancedView.HideProperties;}
			set {advancedView.HideProperties = value;}
		}
		public bool ShowAsButton
		{
			get {return advancedView.AsButton;}
			set {advancedView.AsButton = value;}
		}
		private string Topic
		{
			get
			{
				string topic = textBoxTopic.Text.Trim();
				// Returns the trimmed text, except that the placeholder counts as empty; for
				// glossary links the placeholder is the link text and is returned as is.
				if (topic.Equals(_defaultText) && _linkType != LinkTypeConstants.d2hLinkGlossaryTerm)
					return string.Empty;
				return topic;
			}
			set
			{
				string topic = value.Trim();
				// Empty or blank values show the placeholder rather than an empty box.
				if (topic == string.Empty)
					topic = _defaultText;
				textBoxTopic.Text = topic;
			}
		}
		private string Document
		{
			get 
			{
				string document = textBoxDocument.Text.Trim();
				if (document.Equals(_defaultDocument))
					return string.Empty;
				return document;
			}
			set 
			{
				string doc = value.Trim();
				if (doc == string.Empty)
					doc = _defaultDocument;
				// While the document box is unchecked, its text box is cleared, so the value is
				// kept in Tag and restored when the box is checked again.
				if (HasDocument)
				{
					// The bookmark is reset only when the document actually changes, because a
					// bookmark belongs to one document.
					if (String.Compare(textBoxDocument.Text, doc) != 0)
					{
						textBoxDocument.Text = doc;
						Bookmark = "";
					}
				}
				else if (String.Compare((string)textBoxDocument.Tag, doc) != 0)
				{
					textBoxDocument.Tag = doc;
					Bookmark = "";
				}
			}
		}
		private string Bookmark
		{
			get {return textBoxBookmark.Text.Trim();}
			set 
			{ 
				// Follows the same Text or Tag rule as Document.
				if (HasDocument)
					textBoxBookmark.Text = value.Trim();
				else
					textBoxBookmark.Tag = value.Trim();
			}
		}
		private bool HasTopic
		{
			get {return checkBoxTopic.Checked;}
			set {checkBoxTopic.Checked = value;}
		}
		private bool HasDocument
		{
			get {return checkBoxDocument.Checked;}
			set {checkBoxDocument.Checked = value;}
		}
		private string Window
		{
			get 
			{
				// Only jump links report a window; for other link types GetLink writes an empty
				// window.
				if (_linkType == LinkTypeConstants.d2hLinkJump)
					return advancedView.Window;
				else
					return string.Empty;
			}
			set 
			{
				advancedView.Window = value;
			}
		}
		private DialogResult CompareResult()
		{
			DialogResult result = DialogResult.No;
			// Asks only when the link has text, the topic was changed, and the new topic equals
			// the link text. Yes clears the topic so the placeholder is used, and Cancel is
			// returned to DialogClosing to keep the dialog open.
			if (_linkInfo.UnescapedText != string.Empty && !Topic.Equals(_initialTopic) && Topic.Equals(_linkInfo.UnescapedText))
				result = MessageBox.Show(this, D2HConst.ItemsEqualsText, UIConst.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
				Topic = string.Empty;
			return result;
		}
		public bool LoadProjectData()
		{
			return advancedView.LoadProjectWindows();
		}
		private DialogResult Browse()
		{
			return Browse(this, true);
		}
		public DialogResult Browse(IWin32Window source, bool hideOwner)
		{
			// A null result from the browse button is reported as Cancel.
			if (buttonBrowseTopic.Browse(source, hideOwner) == null)
				return DialogResult.Cancel;
			return DialogResult.OK;
		}
		private void BrowsingLinkTag(object sender, ref object data)
		{
			if (_linkType == LinkTypeConstants.d2hLinkGlossaryTerm)
				data = ShowGlossaryTermsDialog();
		}
		private void Browsed(object sender, BrowseEventArgs e)
		{
			if (_linkType == LinkTypeConstants.d2hLinkGlossaryTerm)
			{
				// A null term leaves the current topic unchanged.
				if (e.Data != null)
					Topic = (string)e.Data;
			}
			else
			{
				// Jump links reload the project windows before a browsed window is applied.
				if (_linkType == LinkTypeConstants.d2hLinkJump)
					LoadProjectData();
				// For other link types the data is cast to TopicLinkData, and only the fields
				// owned by the button that browsed are copied.
				TopicLinkData data = (TopicLinkData)e.Data;
				if (data != null)
				{
					if ((sender as BrowseButton).Behavior == BehaviorConstants.d2hBehaviorTopicLink)
					{
						Topic = data.Topic;
						Window = data.Window;
						Document = data.Document;
					}
					else if ((sender as BrowseButton).Behavior == BehaviorConstants.d2hBehaviorDialogDocuments)
					{
						Document = data.Document;
					}
					else if ((sender as BrowseButton).Behavior == BehaviorConstants.d2hBehaviorDialogDocumentBookmarks)
					{
						Bookmark = data.Bookmark;
					}
				}
			}
			// Focus goes to the text box of the button that browsed.
			if ((sender as BrowseButton).Behavior == BehaviorConstants.d2hBehaviorDialogDocuments)
				ActivateTextBox(textBoxDocument);
			else if ((sender as BrowseButton).Behavior == BehaviorConstants.d2hBehaviorDialogDocumentBookmarks)
				ActivateTextBox(textBoxBookmark);
			else
				ActivateTextBox(textBoxTopic);
		}

		private bool IsExistingGlossaryTerm()
		{
			GetGlossaryTerms();
			// With no running instance the list stays null and the term is accepted.
			if (_glossaryTerms == null)
				return true;
			string toipc = Topic.ToLower();
			foreach (string glossationTerm in _glossaryTerms)
				if (glossationTerm.Remove(0, 1).ToLower().Equals(toipc))
					return true;
			return false;
		}
		private bool IsExistingDocument()
		{
			string document = Document.ToLower();
			// An empty document always passes, so a link whose document falls back to the default
			// is not checked.
			if (document.Length == 0)
				return true;
			GetDocuments();
			if (_documents == null)
				return true;
			foreach (string doc in _documents)
				if (doc.ToLower().Equals(document))
					return true;
			return false;
		}
		private bool IsExistingBookmark()
		{
			string bookmark = Bookmark.ToLower();
			if (bookmark.Length == 0)
				return true;
			string[] bookmarks = GetBookmarks();
			if (bookmarks == null)
				return true;
			foreach (string b in bookmarks)
				if (b.ToLower().Equals(bookmark))
					return true;
			return false;
		}
		private bool IsXmlDocument()
		{
			DocToHelpInstance docToHelp = DocToHelpInstance.GetRunningDocToHelp(false, this);
			if (docToHelp != null)
			{
				// The first returned element is compared as a string: "0" means no, and any other
				// value means yes. When there is no instance or no reply, the result is false.
				object[] data = docToHelp.GetArray(58650, GetLinkDocument());
				if (data != null && data.GetLength(0) > 0)
					if (data[0].ToString() != "0")
						return true;
					else
						return false;
			}
			return false;
		}
		private bool IsSingleTopicDocument()
		{
			DocToHelpInstance docToHelp = DocToHelpInstance.GetRunningDocToHelp(false, this);
			if (docToHelp != null)
			{
				object[] data = docToHelp.GetArray(58651, GetLinkDocument());
				if (data != null && data.GetLength(0) > 0)
					if (data[0].ToString() != "0")
						return true;
					else
						return false;
			}
			// Unlike IsXmlDocument, the fallback here is true, so the multi-topic check in
			// DialogClosing does not fire without an answer.
			return true;
		}
		private string[] GetGlossaryTerms()
		{
			if (_glossaryTerms == null)
			{
				DocToHelpInstance docToHelp = DocToHelpInstance.GetRunningDocToHelp(false, this);
				if (docToHelp != null)
				{
					// A null reply is stored as an empty array so the cache counts as filled. An
					// empty list then makes every term check fail.
					_glossaryTerms = docToHelp.GetArray(58645);
					if (_glossaryTerms == null)
						_glossaryTerms = new string[0];
				}
			}
			return _glossaryTerms;
		}
		private string[] GetDocuments()
		{
			if (_documents == null)
			{
				DocToHelpInstance docToHelp = DocToHelpInstance.GetRunningDocToHelp(false, this);
				if (docToHelp != null)
				{
					_documents = docToHelp.GetArray(58648);
					if (_documents == null)
						_documents = new string[0];
				}
			}
			return _documents;
		}
		private string[] GetBookmarks()
		{
			string[] bookmarks = null;
			DocToHelpInstance docToHelp = DocToHelpInstance.GetRunningDocToHelp(false, this);
			if (docToHelp != null)
			{
				// Not cached, because the list depends on the current document and topic.
				bookmarks = docToHelp.GetArray(58649, new object[] {GetLinkDocument(), GetLinkTopic()});
				if (bookmarks == null)
					bookmarks = new string[0];
			}
			return bookmarks;
		}
		private string GetLinkTopic()
		{
			// A checked but empty topic falls back to the link's raw text; an unchecked topic
			// returns the current topic value.
			if (Topic.Length > 0 || !HasTopic)
				return Topic;
			return _linkInfo.Text;
		}
		private string GetLinkDocument()
		{
			// A checked but empty document falls back to the document passed to the constructor.
			if (Document.Length > 0 || !HasDocument)
				return Document;
			return _document;
		}
		private object ShowGlossaryTermsDialog()
		{
			GlossaryTermsDialog dialog = new GlossaryTermsDialog(GetGlossaryTerms(), Topic);
			object glossaryTerm = null;
			// The glossary dialog is owned by this form's owner when there is one.
			if (dialog.ShowDialog(Owner == null ? this : Owner) == DialogResult.OK)
				glossaryTerm = dialog.Term;
			return glossaryTerm;
		}
		private void UpdateSize(int verticalOffset)
		{
			// When shrinking, the minimum is lowered before the height changes and the maximum
			// afterwards; when growing, the maximum is raised first. Either way the height is
			// never clamped by the old limit.
			if (verticalOffset < 0)
			{
				MinimumSize = new Size(MinWidth, MinHeight);
				Height += verticalOffset;
				MaximumSize = new Size(MaxWidth, MaxHeight);
				return;
			}
			MaximumSize = new Size(MaxWidth, MaxHeight);
			Height += verticalOffset;
			MinimumSize = new Size(MinWidth, MinHeight);
			// Only growth is followed by AdjustBottomToDesktop.
			FormStorage.AdjustBottomToDesktop(this);
		}
		private int MinWidth
		{
			get { return FormStorage.CalculateWidth(MinWidthNormal, this); }
		}
		private int MaxWidth
		{
			get { return MaximumSize.Width; }
		}
		private int MinHeight
		{
			// Equal to MaxHeight, so the form's height is fixed and only its width can be resized.
			get { return MaxHeight; }
		}
		private int MaxHeight
		{
			get
			{
				// The height is the bottom of the field rows plus the advanced view's active
				// height, passed through FormStorage.CalculateHeight.
				int normalHeight = _mainPartBottom + advancedView.ActiveHeight;
				return FormStorage.CalculateHeight(normalHeight, this); 
			}
		}
		public bool AdvancedMode
		{
			get {return !advancedView.LessMode;}
			set {advancedView.LessMode = !value;}
		}

		private void TopicValidated(object sender, EventArgs e)
		{
			Topic = ((TextBox)sender).Text;
		}
		private void BrowseTopics(object sender, EventArgs e)
		{
			((Button)sender).Invalidate();
			Application.DoEvents();
			Browse();
		}
		private void BrowseClickTopics(object sender, EventArgs e)
		{
			if (buttonBrowseTopic.Behavior == BehaviorConstants.d2hBehaviorTopicLink)
				buttonBrowseTopic.BrowseParametries = new object[1] {HasDocument ? GetLinkDocument() : ""};
		}
		private void BrowseClickDocuments(object sender, EventArgs e)
		{
			buttonBrowseDocument.Behavior = BehaviorConstants.d2hBehaviorDialogDocuments;
			// Document browsing always starts from the document passed to the constructor.
			buttonBrowseDocument.BrowseParametries = new object[1] {_document};
		}
		private void BrowseClickDocumentBookmarks(object sender, EventArgs e)
		{
			buttonBrowseBookmark.Behavior = BehaviorConstants.d2hBehaviorDialogDocumentBookmarks;
			// Bookmarks are listed for the effective document and topic, including their
			// fallbacks.
			buttonBrowseBookmark.BrowseParametries = new object[2] {GetLinkDocument(), GetLinkTopic()};
		}
		private void DialogLoad(object sender, EventArgs e)
		{
			FormStorage.AdjustToDesktop(this);
			ActivateTextBox(textBoxTopic);
			// Runs both handlers once so that enabled states and the Text and Tag values match the
			// values set before the form was shown.
			checkBoxTopic_CheckedChanged(this, null);
			checkBoxDocument_CheckedChanged(this, null);
			// Set last so the handlers above do not count as a user change of the topic.
			_dialogIsLoaded = true;
		}
		private void AdjustSize(object sender, EventArgs e)
		{
			// Gap between the bottom of the client area and the bottom of the advanced view. For
			// example, a client height of 325 with the view at 172 and an active height shrinking
			// to 100 gives 53, so the form shrinks by 53 and the view is moved back to the bottom.
			int offset = this.ClientSize.Height-(advancedView.Top+advancedView.ActiveHeight);
			if (offset == 0)
				return;
			WinAPI.LockWindow(Handle);
			UpdateSize(-offset);
			advancedView.Top = ClientSize.Height-advancedView.ActiveHeight;
			Application.DoEvents();
			WinAPI.UnlockWindow();
		}
		private void DialogKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.F:
					// Only Ctrl alone counts; Ctrl+Shift+F does not open the browser.
					if (e.Modifiers == Keys.Control)
						Browse();
					break;
			}
		}
		private void DialogClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Validation runs only for a visible dialog closing with OK.
			if (!this.Visible)
				return;
			if (DialogResult != DialogResult.OK)
				return;
			// Cancel in the topic-equals-text question keeps the dialog open before any other
			// check runs.
			e.Cancel = CompareResult() == DialogResult.Cancel;
			if (e.Cancel)
				return;
			string error = "";
			if (_linkType == LinkTypeConstants.d2hLinkGlossaryTerm && !IsExistingGlossaryTerm())
				error= string.Format(D2HConst.MissingGlossaryTerm, Topic);
			// Each later check replaces an earlier message, so only one problem is shown; the
			// document checks take priority over the glossary check, and the window is checked
			// only when no document is set.
			if (HasDocument)
			{
				if (!IsExistingDocument())
					error = string.Format(D2HConst.MissingDocument, Document);
				else if (Bookmark.Length > 0 && !HasTopic && IsXmlDocument())
					error = string.Format(D2HConst.MissingTopicForXMLBookmark, Document);
				else if (!HasTopic && HasDocument && Bookmark.Length == 0 && !IsSingleTopicDocument())
					error = string.Format(D2HConst.MissingBookmarkForMultiTopic, Document);
				else if (!IsExistingBookmark())
					error = string.Format(D2HConst.MissingBookmark, Bookmark);
			}
			else if (!advancedView.IsProjectWindow(Window))
				error = string.Format(D2HConst.MissingWindow, Window);
			if (error.Length > 0)
				e.Cancel = MessageBox.Show(Parent, error, UIConst.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel;
		}
		private void DialogClosed(object sender, EventArgs e)
		{
			// Settings are saved only while the form is still visible.
			if (Visible)
				DialogStorage.Save(this);
		}
		private void ActivateTextBox(TextBox textbox)
		{
			textbox.Focus();
			textbox.Select(0, textbox.TextLength);
		}
		
		private void SetButtonOkState()
		{
			// OK is enabled only while a topic or a document target is selected.
			buttonOK.Enabled = (checkBoxTopic.Checked || checkBoxDocument.Checked);
		}

		private void checkBoxTopic_CheckedChanged(object sender, System.EventArgs e)
		{
			bool check = checkBoxTopic.Checked;
			textBoxTopic.Enabled = check;
			buttonBrowseTopic.Enabled = check;
			if (check)
			{
				if (textBoxTopic.Text.Length == 0)
					textBoxTopic.Text = (string)textBoxTopic.Tag;
			}
			else
			{
				// Unchecking moves the text into Tag, and checking an empty box restores it from
				// there.
				textBoxTopic.Tag = textBoxTopic.Text;
				textBoxTopic.Text = "";
			}
			SetButtonOkState();
			// Changes made after load mark the topic as touched by the user.
			if (!_topicWasChecked && _dialogIsLoaded)
				_topicWasChecked = true;
		}
		private void checkBoxDocument_CheckedChanged(object sender, System.EventArgs e)
		{
			bool check = checkBoxDocument.Checked;
			textBoxDocument.Enabled = check;
			buttonBrowseDocument.Enabled = check;
			labelBookmark.Enabled = check;
			textBoxBookmark.Enabled = check;
			buttonBrowseBookmark.Enabled = check;
			if (check)
			{
				if (textBoxDocument.Text.Length == 0)
					textBoxDocument.Text = (string)textBoxDocument.Tag;
				if (textBoxBookmark.Text.Length == 0)
					textBoxBookmark.Text = (string)textBoxBookmark.Tag;
			}
			else
			{
				textBoxDocument.Tag = textBoxDocument.Text;
				textBoxDocument.Text = "";
				textBoxBookmark.Tag = textBoxBookmark.Text;
				textBoxBookmark.Text = "";
			}
			SetButtonOkState();
			SetButtonOkState();
		}
		private void textBoxDocument_Enter(object sender, EventArgs e)
		{
			_oldDocument = (sender as TextBox).Text;
		}
		private void textBoxDocument_Leave(object sender, System.EventArgs e)
		{
			// Leaving the box with a different document clears the bookmark, matching the rule in
			// the Document setter.
			if (String.Compare(_oldDocument, (sender as TextBox).Text) != 0)
				Bookmark = "";
		}

		private void textBoxBookmark_TextChanged(object sender, System.EventArgs e)
		{
			if (!_topicWasChecked && _dialogIsLoaded)
			{
				// Until the user touches the topic, typing a bookmark while the topic box is
				// checked but empty unchecks it, so the link targets only the document and
				// bookmark.
				if (textBoxBookmark.Text != "" && HasTopic && Topic == "")
					HasTopic = false;
			}
		}
		private void textBoxTopic_TextChanged(object sender, System.EventArgs e)
		{
			if (!_topicWasChecked && _dialogIsLoaded)
				_topicWasChecked = true;
		}
		#region ILinkDialog Members
		DialogResult ILinkDialog.ShowDialog(System.Windows.Forms.IWin32Window owner)
		{
			return base.ShowDialog(owner);
		}
		void ILinkDialog.CreateControl()
		{
			this.CreateControl();
		}
		#endregion
	}
}
