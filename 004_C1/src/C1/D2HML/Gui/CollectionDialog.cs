/*
 * Edits one link-style item (group, group link, keyword, keyword link, link tag, context ID or
 * conditional text) in a form whose main view is chosen by behavior: the tree control for keyword
 * behaviors, the condition view for conditional text, and the list control for the rest. The
 * constructor stores source, document, behavior and link type before InitializeMode runs, because
 * the mode steps read those fields. LoadLink parses the link text into a LinkInfo and fills the
 * views, and GetLink writes the view values back into LinkInfo properties and builds a Link from
 * them. When OK is pressed, closing validates context IDs, pushes items to a running DocToHelp
 * instance for FrontPage and DreamWeaver sources, and warns about windows the project lacks.
 * Resize code keeps the minimum size in step with the main view, the advanced panel and the
 * optional info panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using D2HMain = DocToHelp;

namespace C1.D2HML.Gui
{
	[ComVisible(false)]
	public class CollectionDialog : System.Windows.Forms.Form, ILinkDialog, IUserData
    {
		#region Controls

        private C1.D2HML.Gui.LinkTextView linkTextView;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ImageList imageList;
        private C1.D2HML.Gui.ListControl listControl;
        private C1.D2HML.Gui.TreeControl treeControl;
        private C1.D2HML.Gui.ConditionView conditionView;
        private C1.D2HML.Gui.AdvancedView advancedView;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.PictureBox pictureBoxCheckInfo;
        private System.Windows.Forms.Label labelCheckInfo;
        private System.ComponentModel.IContainer components;
        #endregion

		#region Data members

        private string _style;
        private string _document;
        private bool _hiddenLink;
        /// <summary>
        /// True while the keyword info panel is shown; MinHeight and DialogResized then reserve the
        /// panel's height.
        /// </summary>
        private bool _checkBoxesInfo;
        private SourceType _source;
		private LinkInfo _linkInfo = null;
        /// <summary>
        /// One of treeControl, conditionView or listControl; it is cast to IMinimumHeight for
        /// sizing, so each of the three must implement that interface.
        /// </summary>
        private Control _mainView;
        private D2HMain.BehaviorConstants _behavior = 0;
        private D2HMain.LinkTypeConstants _linkType;

        /// <summary>
        /// Base minimum width, multiplied once by the scale factor in ScaleSize; at a factor of
        /// 1.25 it becomes 445.
        /// </summary>
        private int MinWidthNormal = 356;

		#endregion

		#region Dialog init

        /// <summary>
        /// _mainView must be set before InitializeMode, because ScaleSize and UpdateSize read it.
        /// _linkInfo starts as an empty placeholder until LoadLink replaces it with the parsed
        /// link.
        /// </summary>
        public CollectionDialog(SourceType source, string document, D2HMain.BehaviorConstants behavior,
            D2HMain.LinkTypeConstants linkType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The DisplayInItems collection is passed along with the form and its components, so
            // the localizer receives it as well.
            C1.Util.Localization.C1Localizer.LocalizeInheritedForm
                (this, components, new object[] { advancedView.DisplayInItems });

            _source = source;
     		_document = document;
            _behavior = behavior;
            _linkType = linkType;

            _mainView = GetMainView(behavior);
            _linkInfo = new LinkInfo(string.Empty, behavior);

            InitializeButtons();
            InitializeMode();
		}

        /// <summary>
        /// Accept and Cancel are assigned again here; BeforeGroupEdit and AfterGroupEdit later
        /// clear and restore these same two buttons.
        /// </summary>
        private void InitializeButtons()
        {
            advancedView.AddButton(buttonCancel);
            advancedView.AddButton(buttonOK);

            this.CancelButton = buttonCancel;
            this.AcceptButton = buttonOK;
        }

        /// <summary>
        /// Keyword and keyword-link behaviors use the tree, conditional text uses the condition
        /// view, and every other behavior falls through to the list.
        /// </summary>
        private Control GetMainView(D2HMain.BehaviorConstants behavior)
        {
            switch (behavior)
            {
                case D2HMain.BehaviorConstants.d2hBehaviorKeywordLink:
                case D2HMain.BehaviorConstants.d2hBehaviorKeyword:
                    return treeControl;
                case D2HMain.BehaviorConstants.d2hBehaviorConditionalText:
                    return conditionView;
            }
            return listControl;
        }

        /// <summary>
        /// ScaleSize runs first so that MinWidthNormal and the view heights are already scaled when
        /// UpdateSize(0) computes the minimum size. CorrectMode runs after InitializeSource because
        /// it may undo settings made there.
        /// </summary>
        private void InitializeMode()
        {
            ScaleSize();

            InitializeSource();
            InitializeBehavior();
            InitializeLinkType();

            CorrectMode();
            UpdateSize(0);
        }

        /// <summary>
        /// Editor sources hide the apply-as option and FrontPage hides the hide-properties option.
        /// Every source other than Editor defaults to the comment form and relabels the two
        /// choices.
        /// </summary>
        private void InitializeSource()
        {
            listControl.Source = _source;
            conditionView.Source = _source;

            if (_source == SourceType.Editor)
            {
                advancedView.ApplyAsVisible = false;
            }
            if (_source == SourceType.FrontPage)
            {
                advancedView.HidePropertiesVisible = false;
            }
            if (_source != SourceType.Editor)
            {
                AsComment = true;
                advancedView.AsStyleText = UIConst.Name.PropertiesInText;
                advancedView.AsCommentText = UIConst.Name.PropertiesInAttribute;
            }
        }

        /// <summary>
        /// The keyword-link case changes only the info label; it keeps the tree, which the designer
        /// made visible, along with the designer title and icon. A null icon leaves the current
        /// form icon in place.
        /// </summary>
        private void InitializeBehavior()
        {
            Bitmap icon = null;
            
            switch (_behavior)
            {
                case D2HMain.BehaviorConstants.d2hBehaviorKeywordLink:
                    labelCheckInfo.Text = C1.D2H.D2HConst.OnlyChildKeywordInLink;
                    break;

                case D2HMain.BehaviorConstants.d2hBehaviorGroupLink:
                    listControl.Visible = true;
                    treeControl.Visible = false;
                    icon = (Bitmap) imageList.Images[(int) Icons.GroupLink];
                    this.Text = UIConst.Name.GroupLink;
                    break;

                case D2HMain.BehaviorConstants.d2hBehaviorKeyword:
                    treeControl.Behavior = _behavior;
                    treeControl.LabelText = UIConst.Name.Keywords;
                    icon = (Bitmap)imageList.Images[(int)Icons.Keyword];
                    this.Text = UIConst.Name.Keyword;
                    break;

                case D2HMain.BehaviorConstants.d2hBehaviorConditionalText:
                    conditionView.Visible = true;
                    treeControl.Visible = false;
                    icon = (Bitmap)imageList.Images[(int)Icons.Condition];
                    this.Text = UIConst.Name.Conditions;
                    break;

                default:
                    listControl.Visible = true;
                    treeControl.Visible = false;
                    listControl.Behavior = _behavior;
                    FormData data = ParseBehavior(_behavior);
                    icon = (Bitmap) imageList.Images[data.Icon];
                    this.Text = data.Name;
                    break;
            }
            if (icon != null)
            {
                // GetHicon creates a native icon from the image list bitmap, and Icon.FromHandle
                // wraps that handle for the form.
                this.Icon = Icon.FromHandle(icon.GetHicon());
            }
        }

        /// <summary>
        /// With an unknown link type the window, display-in and as-button options are hidden;
        /// UpdateMode also skips its automatic switch to advanced mode in that case.
        /// </summary>
        private void InitializeLinkType()
        {
            listControl.LinkType = _linkType;
            if (_linkType == D2HMain.LinkTypeConstants.d2hLinkUnknown)
            {
                advancedView.DisplayInVisible = false;
                advancedView.AsButtonVisible = false;
                advancedView.WindowVisible = false;
            }
        }

        /// <summary>
        /// Besides returning the caption and icon index, this configures listControl as a side
        /// effect. Every branch assigns both FormData fields, so the struct is fully set when
        /// returned. Context IDs get numeric items and no browse button. For the default branch,
        /// NoItemsText is ItemByText formatted with the group name.
        /// </summary>
        private FormData ParseBehavior(D2HMain.BehaviorConstants behavior)
        {
            FormData data;
            switch (behavior)
            {
                case D2HMain.BehaviorConstants.d2hBehaviorLinkTag:
                    data.Name = UIConst.Name.LinkTag;
                    data.Icon = (int) Icons.LinkTag;
                    listControl.LabelText = UIConst.Name.LinkTags;
                    break;
                case D2HMain.BehaviorConstants.d2hBehaviorContextID:
                    data.Name = UIConst.Name.ContextId;
                    data.Icon = (int) Icons.ContextId;
                    listControl.NumericItems = true;
                    listControl.BrowseVisible = false;
                    listControl.LabelText = 
                        UIConst.Name.ContextIds;
                    break;
                default:
                    data.Name = UIConst.Name.Group;
                    data.Icon = (int) Icons.Group;
                    listControl.LabelText = UIConst.Name.Groups;
                    break;
            }
            listControl.ItemName = data.Name;
            listControl.NoItemsText = string.Format(UIConst.Name.ItemByText, data.Name);

            return data;
        }

        /// <summary>
        /// Caption text and image-list index chosen by ParseBehavior for list-based behaviors.
        /// </summary>
        private struct FormData
        {
            public int Icon;
            public string Name;
        }

        /// <summary>
        /// Values are used directly as indexes into imageList, so their order must match the images
        /// in the stored image stream.
        /// </summary>
        private enum Icons
        {
            GroupLink = 0,
            Group = 1,
            Keyword = 2,
            LinkTag = 3,
            ContextId = 4,
            Condition = 5,
            InvisibleGroup = 6,
            InvisibleKeyword = 7,
            InvisibleLinkTag = 8
        }


        /// <summary>
        /// Applies only to conditional text edited from the Editor source. It re-shows the apply-as
        /// option that InitializeSource hid for Editor and takes the comment setting from the
        /// ApplyConditionMethod option.
        /// </summary>
        private void CorrectMode()
        {
            if (_source != SourceType.Editor) return;
            if (_behavior != D2HMain.BehaviorConstants.d2hBehaviorConditionalText) 
                return;
            advancedView.ApplyAsVisible = true;
            this.AsComment = (Options.ApplyConditionMethod == DisplayProperties.AsComment);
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CollectionDialog));
            this.linkTextView = new C1.D2HML.Gui.LinkTextView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.listControl = new C1.D2HML.Gui.ListControl();
            this.treeControl = new C1.D2HML.Gui.TreeControl();
            this.conditionView = new C1.D2HML.Gui.ConditionView();
            this.advancedView = new C1.D2HML.Gui.AdvancedView();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.labelCheckInfo = new System.Windows.Forms.Label();
            this.pictureBoxCheckInfo = new System.Windows.Forms.PictureBox();
            this.panelInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkTextView
            // 
            this.linkTextView.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.linkTextView.BannerText = "";
            this.linkTextView.Font = new System.Drawing.Font("Tahoma", 8F);
            this.linkTextView.LabelText = "Te&xt:";
            this.linkTextView.LabelWidth = 70;
            this.linkTextView.Name = "linkTextView";
            this.linkTextView.Size = new System.Drawing.Size(378, 84);
            this.linkTextView.TabIndex = 0;
            this.linkTextView.TabStop = false;
            this.linkTextView.TextVisible = true;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(166, 391);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(96, 24);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(269, 391);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(96, 24);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            // 
            // listControl
            // 
            this.listControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.listControl.Behavior = D2HMain.BehaviorConstants.d2hBehaviorGroupLink;
            this.listControl.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listControl.ItemName = "Group";
            this.listControl.LabelText = "Link &To:";
            this.listControl.LinkType = D2HMain.LinkTypeConstants.d2hLinkGroup;
            this.listControl.Location = new System.Drawing.Point(12, 92);
            this.listControl.Name = "listControl";
            this.listControl.NoItemsText = "(Group defined by Text)";
            this.listControl.Size = new System.Drawing.Size(352, 149);
            this.listControl.TabIndex = 2;
            this.listControl.Visible = false;
            this.listControl.AfterItemEdit += new System.Windows.Forms.LabelEditEventHandler(this.AfterGroupEdit);
            this.listControl.Browsed += new C1.D2HML.Gui.BrowseEventHandler(this.Browsed);
            this.listControl.BeforeItemEdit += new System.Windows.Forms.LabelEditEventHandler(this.BeforeGroupEdit);
            // 
            // treeControl
            // 
            this.treeControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.treeControl.Behavior = D2HMain.BehaviorConstants.d2hBehaviorKeywordLink;
            this.treeControl.CheckBoxes = false;
            this.treeControl.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.treeControl.ItemName = "Keyword";
            this.treeControl.LabelText = "Link &To:";
            this.treeControl.LinkType = D2HMain.LinkTypeConstants.d2hLinkKeyword;
            this.treeControl.Location = new System.Drawing.Point(12, 92);
            this.treeControl.Name = "treeControl";
            this.treeControl.NoItemsText = "(Keyword defined by Text)";
            this.treeControl.Size = new System.Drawing.Size(352, 149);
            this.treeControl.TabIndex = 1;
            this.treeControl.Browsed += new C1.D2HML.Gui.BrowseEventHandler(this.Browsed);
            this.treeControl.CheckBoxesChange += new System.EventHandler(this.CheckBoxesChange);
            // 
            // conditionView
            // 
            this.conditionView.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.conditionView.Behavior = D2HMain.BehaviorConstants.d2hBehaviorConditionalText;
            this.conditionView.BrowseVisible = false;
            this.conditionView.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.conditionView.ItemName = "Condition";
            this.conditionView.LabelText = "&Conditions:";
            this.conditionView.Location = new System.Drawing.Point(12, 92);
            this.conditionView.Name = "conditionView";
            this.conditionView.Size = new System.Drawing.Size(352, 149);
            this.conditionView.TabIndex = 3;
            this.conditionView.Visible = false;
            this.conditionView.AsCommentChanged += new System.EventHandler(this.AsCommentChanged);
            this.conditionView.OnlyAsCommentChanged += new System.EventHandler(this.OnlyAsCommentChanged);
            // 
            // advancedView
            // 
            this.advancedView.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.advancedView.DisplayIn = "";
            this.advancedView.DisplayInIndex = -1;
            this.advancedView.Font = new System.Drawing.Font("Tahoma", 8F);
            this.advancedView.Location = new System.Drawing.Point(12, 241);
            this.advancedView.Name = "advancedView";
            this.advancedView.Size = new System.Drawing.Size(352, 180);
            this.advancedView.TabIndex = 5;
            this.advancedView.Window = "";
            this.advancedView.Windows = ((System.Collections.ArrayList)(resources.GetObject("advancedView.Windows")));
            this.advancedView.AsCommentChanged += new System.EventHandler(this.AsCommentChanged);
            this.advancedView.SizeChanged += new System.EventHandler(this.AdjustSize);
            // 
            // panelInfo
            // 
            this.panelInfo.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.panelInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.labelCheckInfo,
                                                                                    this.pictureBoxCheckInfo});
            this.panelInfo.Location = new System.Drawing.Point(12, 210);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(352, 35);
            this.panelInfo.TabIndex = 4;
            this.panelInfo.Visible = false;
            // 
            // labelCheckInfo
            // 
            this.labelCheckInfo.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.labelCheckInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCheckInfo.Location = new System.Drawing.Point(26, 7);
            this.labelCheckInfo.Name = "labelCheckInfo";
            this.labelCheckInfo.Size = new System.Drawing.Size(324, 28);
            this.labelCheckInfo.TabIndex = 0;
            this.labelCheckInfo.Text = "If a parent keyword is unchecked, only its child keywords are associated with th" +
                "is topic.";
            this.labelCheckInfo.UseMnemonic = false;
            // 
            // pictureBoxCheckInfo
            // 
            this.pictureBoxCheckInfo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCheckInfo.Image")));
            this.pictureBoxCheckInfo.Location = new System.Drawing.Point(2, 10);
            this.pictureBoxCheckInfo.Name = "pictureBoxCheckInfo";
            this.pictureBoxCheckInfo.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxCheckInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxCheckInfo.TabIndex = 15;
            this.pictureBoxCheckInfo.TabStop = false;
            // 
            // CollectionDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(376, 422);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panelInfo,
                                                                          this.buttonCancel,
                                                                          this.buttonOK,
                                                                          this.advancedView,
                                                                          this.conditionView,
                                                                          this.listControl,
                                                                          this.linkTextView,
                                                                          this.treeControl});
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(334, 0);
            this.Name = "CollectionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Keyword Link";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DialogKeyDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DialogClosing);
            this.SizeChanged += new System.EventHandler(this.DialogResized);
            this.Load += new System.EventHandler(this.DialogLoad);
            this.Closed += new System.EventHandler(this.DialogClosed);
            this.panelInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The scale factor comes from the form's current scaling. The main view and the advanced
        /// view are rescaled with that same factor, and UpdateSize(0) then reapplies the minimum
        /// size at the new scale.
        /// </summary>
        private void ScaleSize()
        {
            SizeF factor = C1.Util.FormScaler.GetScale(this);

            MinWidthNormal = (int)(MinWidthNormal * factor.Width);
            ((IMinimumHeight)_mainView).Rescale(factor);

            C1.Util.FormScaler.Scale(this);
            advancedView.Rescale(factor);

            UpdateSize(0);
        }


		#endregion

		#region Properties
        public SourceType Source 
        {
            get { return _source; }
        }

        public D2HMain.BehaviorConstants Behavior
        {
            get { return _behavior; }
        }

        public D2HMain.LinkTypeConstants LinkType
        {
            get { return _linkType; }
        }

        /// <summary>
        /// Stored in the condition view; AsCommentChanged copies changes between the condition view
        /// and the advanced view.
        /// </summary>
        public bool AsComment
        {
            get
            {
                return conditionView.AsComment;
            }
            set { conditionView.AsComment = value; }
        }

        public bool OnlyAsComment
        {
            get
            {
                return conditionView.OnlyAsComment;
            }
            set { conditionView.OnlyAsComment = value; }
        }

        /// <summary>
        /// Conditional text may skip the form entirely: with no conditions the add dialog opens
        /// directly, and with exactly one condition its edit dialog opens. Retry is the starting
        /// value, so two or more conditions, or a sub-dialog returning Retry, lead to the full
        /// form.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            if (_behavior != D2HMain.BehaviorConstants.d2hBehaviorConditionalText)
            {
                return base.ShowDialog(owner);
            }

            DialogResult result = DialogResult.Retry;

            if (conditionView.ItemsCount == 0)
                result = conditionView.AddItem(owner);
            else if (conditionView.ItemsCount == 1)
                result = conditionView.ModifyItem(0, owner);

            if (result == DialogResult.Retry)
                return base.ShowDialog(owner);

            // DialogClosed is called by hand because the form never closed. DialogClosed allows
            // this hidden call only for conditional text, which lets DialogStorage.Save still run.
            DialogClosed(this, new EventArgs());
            return result;
        }

        #endregion

		#region UserData
		/// <summary>
		/// User data here is the advanced view's list of windows.
		/// </summary>
		public System.Collections.ArrayList UserData
		{
			get
			{
				return advancedView.Windows;
			}
			set
			{
				advancedView.Windows = value;
			}
		}

        public bool LoadUserData()
        {
            return advancedView.LoadUserWindows(WindowsFileName);
        }

        public bool SaveUserData()
        {
            return advancedView.SaveUserWindows(WindowsFileName);
        }

        /// <summary>
        /// Storage name built from the source value, for example "window.Editor" for the Editor
        /// source.
        /// </summary>
        private string WindowsFileName
        {
            get 
            { return "window" + '.' + _source;}
        }

        #endregion

		#region Set

        /// <summary>
        /// DialogStorage.Load runs after the new LinkInfo exists and before the views are filled
        /// from it. The unescaped link text goes to the text box and to both item views. Window and
        /// DisplayIn are set before UpdateMode, because UpdateMode reads them to decide on advanced
        /// mode.
        /// </summary>
        public void LoadLink(ID2HMLLink link, string style, bool hidden)
        {
            _style = style;
            _hiddenLink = hidden;

            _linkInfo = new LinkInfo(link.Text, _behavior);
            DialogStorage.Load(this);

            linkTextView.Text = _linkInfo.UnescapedText;
            listControl.CheckText = _linkInfo.UnescapedText;
            treeControl.CheckText = _linkInfo.UnescapedText;

            LoadItems();
            this.Keywords = _linkInfo["keyword"];
            this.Window = _linkInfo.Unescaped("window");
            this.DisplayIn = _linkInfo.Unescaped("displayin");
            // The comparison ignores case through ToLower, so "True" also turns the button option
            // on.
            this.ShowAsButton = _linkInfo.Unescaped("displayasbutton").ToLower() == "true";

            UpdateCaption();
            UpdateMode();
        }

        /// <summary>
        /// A non-empty window or display-in value opens advanced mode, except when the link type is
        /// unknown. Hidden links lose the as-button option and can only be stored as style text.
        /// </summary>
        private void UpdateMode()
        {
            if (_linkType != D2HMain.LinkTypeConstants.d2hLinkUnknown)
            {
                if (this.Window != string.Empty) AdvancedMode = true;
                if (this.DisplayIn != string.Empty) AdvancedMode = true;
            }
            if (_hiddenLink)
            {
                advancedView.AsButtonVisible = false;
                advancedView.OnlyAsStyle = true;
            }

            if (Dialogs.IsInvisibleStyle(_style, _source))
            {
                advancedView.AllowShowProperties = false;
            }
            if (!advancedView.CanMore)
            {
                advancedView.AllowMore = false;
            }
        }

        /// <summary>
        /// Runs only for invisible styles. Group, keyword and link tag then get the invisible
        /// caption and icon, and other behaviors keep the caption set earlier.
        /// </summary>
        private void UpdateCaption()
        {
            if (!Dialogs.IsInvisibleStyle(_style, _source))
            {
                return;
            }
            Icons icon;
            switch (_behavior)
            {
                case D2HMain.BehaviorConstants.d2hBehaviorGroup:
                    this.Text = UIConst.Item.InvisibleGroup;
                    icon = Icons.InvisibleGroup;
                    break;
                case D2HMain.BehaviorConstants.d2hBehaviorKeyword:
                    this.Text = UIConst.Item.InvisibleKeyword;
                    icon = Icons.InvisibleKeyword;
                    break;
                case D2HMain.BehaviorConstants.d2hBehaviorLinkTag:
                    this.Text = UIConst.Item.InvisibleLinkTag;
                    icon = Icons.InvisibleLinkTag;
                    break;
                default:
                    return;
            }
            Bitmap bitmap = (Bitmap) imageList.Images[(int) icon];
            this.Icon =  Icon.FromHandle(bitmap.GetHicon()); 
        }

        /// <summary>
        /// Conditional text takes its property string straight from the condition view. Other
        /// behaviors write the items, keywords and escaped window and display-in values back into
        /// LinkInfo, the reverse of the Unescaped reads in LoadLink. displayasbutton is "true" only
        /// for the Editor source with the option checked, and empty otherwise.
        /// </summary>
        public ID2HMLLink GetLink()
        {
            Link linkObject = new Link();

            linkObject.Text = _linkInfo.Text;
            linkObject.End = _linkInfo.EndTrim;

            if (_behavior == D2HMain.BehaviorConstants.d2hBehaviorConditionalText)
            {
                linkObject.Properties = conditionView.GetItems();
            }
            else
            {
                this.GetItems();
                _linkInfo["keyword"] = this.Keywords;
                _linkInfo["window"] = 
                    C1.Util.Decoder.SetEscape(this.Window);
                _linkInfo["displayin"] = 
                    C1.Util.Decoder.SetEscape(this.DisplayIn);
                _linkInfo["displayasbutton"] = 
                    _source == SourceType.Editor ? (this.ShowAsButton ? "true" : "") : "";

                linkObject.Properties = _linkInfo.PropertiesString();
            }
            linkObject.HideProperties = this.HideProperties;
            linkObject.ShowAsButton = this.ShowAsButton;
            linkObject.AsComment = this.AsComment;
            return linkObject;
        }

        /// <summary>
        /// Only context IDs are checked. The link passes if the list has items; otherwise the
        /// trimmed link text must be a valid item, and if it is not, an error naming that text and
        /// the int range is shown.
        /// </summary>
        private bool CheckLink()
        {
            switch (_behavior)
            {
                case D2HMain.BehaviorConstants.d2hBehaviorContextID:
                    if (this.Items != string.Empty) return true;

                    string strIndex = _linkInfo.UnescapedText.Trim();
                    if (listControl.IsValidItem(strIndex)) return true;

                    listControl.ShowError(string.Format(C1.D2H.D2HConst.InvalidContextID, strIndex,
                        int.MinValue, int.MaxValue));
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The LinkInfo key depends on behavior, and every behavior not listed reads "group" into
        /// the list control. GetItems writes to the same keys.
        /// </summary>
        private void LoadItems()
        {
            switch (_behavior)
            {
                case D2HMain.BehaviorConstants.d2hBehaviorLinkTag:
                    this.Items = _linkInfo["linktag"];
                    return;
                case D2HMain.BehaviorConstants.d2hBehaviorContextID:
                    this.Items = _linkInfo["contextid"];
                    return;
                case D2HMain.BehaviorConstants.d2hBehaviorConditionalText:
                    conditionView.SetItems(_linkInfo, true);
                    return;
            }
            this.Items = _linkInfo["group"];
        }

        /// <summary>
        /// Conditional text has no branch here, because GetLink takes its properties from the
        /// condition view and never calls this for that behavior.
        /// </summary>
        private void GetItems()
        {
            switch (_behavior)
            {
                case D2HMain.BehaviorConstants.d2hBehaviorLinkTag:
                    _linkInfo["linktag"] = this.Items;
                    return;
                case D2HMain.BehaviorConstants.d2hBehaviorContextID:
                    _linkInfo["contextid"] = this.Items;
                    return;
            }
            _linkInfo["group"] = this.Items;
        }

		public bool HiddenLink
		{
			get
			{
				return _hiddenLink;
			}
		}

        /// <summary>
        /// A hidden link always reports hidden properties, and the setter ignores any change for
        /// it.
        /// </summary>
        public bool HideProperties
        {
            get
            {
                if (this.HiddenLink) return true;
                return advancedView.HideProperties;
            }
            set
            {
                if (this.HiddenLink) return;
                advancedView.HideProperties = value;
            }
        }

		public bool ShowAsButton
		{
			get
			{
                return advancedView.AsButton;
			}
			set
			{
                advancedView.AsButton = value;
			}
		}
        
        /// <summary>
        /// The list control's items as a single string; the setter passes true as the second
        /// argument to SetItems.
        /// </summary>
        private string Items
		{
			get
			{
				return listControl.GetItems();
			}
			set
			{
				listControl.SetItems(value, true);
			}
		}

		private string Keywords
		{
			get
			{
				return treeControl.GetItems();
			}
			set
			{
				treeControl.SetItems(value, true);
			}
		}

        private string Window
        {
            get { return advancedView.Window; }
            set { advancedView.Window = value; }
        }

        private string DisplayIn
        {
            get { return advancedView.DisplayIn; }
            set { advancedView.DisplayIn = value; }
        }
		#endregion

        public bool LoadProjectData()
        {
            return advancedView.LoadProjectWindows();
        }

		#region Browse
        /// <summary>
        /// Reached through the Ctrl+F handler, browsing with this form as the owner.
        /// </summary>
        private DialogResult Browse()
        {
            return Browse(this, true);
        }

        /// <summary>
        /// A null browse result maps to Cancel. Context IDs and any other unlisted behavior return
        /// Ignore without browsing.
        /// </summary>
        public DialogResult Browse(IWin32Window source, bool hideOwner)
        {
            switch (_behavior)
            {
                case D2HMain.BehaviorConstants.d2hBehaviorGroup:
                case D2HMain.BehaviorConstants.d2hBehaviorGroupLink:
                case D2HMain.BehaviorConstants.d2hBehaviorLinkTag:
                    if (listControl.Browse(source, hideOwner) == null)
                        return DialogResult.Cancel;
                    return DialogResult.OK;
                case D2HMain.BehaviorConstants.d2hBehaviorKeywordLink:
                case D2HMain.BehaviorConstants.d2hBehaviorKeyword:
                    if (treeControl.Browse(source, hideOwner) == null)
                        return DialogResult.Cancel;
                    return DialogResult.OK;
                case D2HMain.BehaviorConstants.d2hBehaviorConditionalText:
                    if (conditionView.Browse(source, hideOwner) == null)
                       return DialogResult.Cancel;
                    return DialogResult.OK;
            }
            return DialogResult.Ignore;
        }
        #endregion

        #region Add items to project

        /// <summary>
        /// Runs only for FrontPage and DreamWeaver sources with a document. DoEvents lets the
        /// cursor change paint before the DocToHelp calls. Only the group, link tag, context ID and
        /// keyword behaviors add items.
        /// </summary>
        private void AddItemsToProject()
        {
            if ((_source != SourceType.FrontPage) && (_source != SourceType.DreamWeaver)) 
                return;

            if (_document == null) 
                return;

            this.Cursor = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();

            switch (_behavior)
            {
                case D2HMain.BehaviorConstants.d2hBehaviorGroup:
                case D2HMain.BehaviorConstants.d2hBehaviorLinkTag:
                case D2HMain.BehaviorConstants.d2hBehaviorContextID:
                    AddListItemsToProject();
                    break;
                case D2HMain.BehaviorConstants.d2hBehaviorKeyword:
                    AddTreeItemsToProject();
                    break;
            }

            this.Cursor = Cursors.Default;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Checked keywords are sent as an array. If there are none, the link text itself is sent,
        /// and if that is empty nothing is added. The instance may be null, and it is disposed
        /// after the single AddKeywords call.
        /// </summary>
        private void AddTreeItemsToProject()
        {
            object itemsObject = null;

            System.Array items = treeControl.GetItemsArray();
            if (items.Length > 0)
            {
                itemsObject = items;
            } 
            else if (_linkInfo.UnescapedText != string.Empty)
            {
                itemsObject = _linkInfo.UnescapedText;
            }
            else
            {
                return;
            }

            D2HMain.DocToHelpInstance instance =  
                D2HMain.DocToHelpInstance.GetRunningDocToHelp(false, this);

            if (instance == null) 
                return;

            instance.AddKeywords(_document, itemsObject);
            instance.Dispose();
        }


        /// <summary>
        /// Same fallback as the keyword version: the list items, then the link text. The behavior
        /// then picks which DocToHelp collection receives them.
        /// </summary>
        private void AddListItemsToProject()
        {
            object itemsObject = null;

            System.Array items = listControl.GetItemsArray();
            if (items.Length > 0)
            {
                itemsObject = items;
            } else if (_linkInfo.UnescapedText != string.Empty)
            {
                itemsObject = _linkInfo.UnescapedText;
            } else 
            {
                return;
            }

            D2HMain.DocToHelpInstance instance =  
                D2HMain.DocToHelpInstance.GetRunningDocToHelp(false, this);

            if (instance == null) return;

            switch (_behavior)
            {
                case D2HMain.BehaviorConstants.d2hBehaviorGroup:
                    instance.AddGroups(_document, itemsObject);
                    break;
                case D2HMain.BehaviorConstants.d2hBehaviorLinkTag:
                    instance.AddLinkTags(_document, itemsObject);
                    break;
                case D2HMain.BehaviorConstants.d2hBehaviorContextID:
                    instance.AddContextIDs(_document, itemsObject);
                    break;
            }

            instance.Dispose();
        }
        #endregion

        #region Resize

        /// <summary>
        /// When shrinking, the minimum size is lowered first so the smaller height is not clamped
        /// by the old minimum. When growing, the height rises before the minimum does, and the form
        /// is then kept on the desktop. For example, -35 lowers the minimum and then removes 35
        /// pixels.
        /// </summary>
        private void UpdateSize(int verticalOffset)
        {
            if (verticalOffset < 0)
            {
                this.MinimumSize = new Size(MinWidth, MinHeight);
                this.Height += verticalOffset;
            }
            else
            {
                this.Height += verticalOffset;
                this.MinimumSize = new Size(MinWidth, MinHeight);
                C1.Util.FormStorage.AdjustBottomToDesktop(this);
            }
        }
    
        private int MinWidth
        {
            get
            {
                return C1.Util.FormStorage.CalculateWidth(this.MinWidthNormal, this);
            }
        }

        /// <summary>
        /// Main view top plus its minimum height, plus the advanced view's active height, plus the
        /// info panel when shown; FormStorage.CalculateHeight then turns the sum into the value
        /// used as the form's minimum height.
        /// </summary>
        private int MinHeight
        {
            get
            {
                int height = _mainView.Top + ((IMinimumHeight)_mainView).MinimumHeight;
                height += advancedView.ActiveHeight;
                if (_checkBoxesInfo)
                {
                    height += panelInfo.Height;
                }
                
                return C1.Util.FormStorage.CalculateHeight(height, this);
            }
        }

        #endregion

        #region Advanced

        public bool AdvancedMode
        {
            get { return !advancedView.LessMode; }
            set { advancedView.LessMode = !value; }
        }

        /// <summary>
        /// Returns early when the value is unchanged, so the panel height is never added or removed
        /// twice. Otherwise the panel is placed under the main view and the form grows or shrinks
        /// by its height.
        /// </summary>
        private bool CheckBoxesInfo
        {
            get
            {
                return _checkBoxesInfo;
            }
            set
            {
                if (_checkBoxesInfo == value) return;
                _checkBoxesInfo = value;
                panelInfo.Visible = value;
                panelInfo.Top = _mainView.Bottom;
                UpdateSize(value ? panelInfo.Height : -panelInfo.Height);
            }
        }


        /// <summary>
        /// Only DynamicLinkData payloads are used. Project windows are reloaded before the browsed
        /// window and display-in index are applied.
        /// </summary>
        private void Browsed(object sender, BrowseEventArgs e)
        {
            D2HMain.DynamicLinkData data = e.Data as D2HMain.DynamicLinkData;
            if (data == null) return;
            LoadProjectData();
            this.Window = data.Window;
            advancedView.DisplayInIndex = data.DisplayIn;
        }
#endregion

        #region Disable Accept/Cancel in edit mode
        /// <summary>
        /// While a list item label is being edited, Enter and Escape should end the edit rather
        /// than close the form, so both form buttons are cleared until AfterGroupEdit restores
        /// them.
        /// </summary>
        private void BeforeGroupEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            this.AcceptButton = null;
            this.CancelButton = null;
        }

        private void AfterGroupEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
        }

        #endregion

        #region Uncheck keyword

        private void CheckBoxesChange(object sender, System.EventArgs e)
        {
            this.CheckBoxesInfo = treeControl.CheckBoxes;
        }
        #endregion

        #region AsComment synchro

        /// <summary>
        /// The sender decides the direction: a change in the advanced view is copied to the
        /// condition view, and any other sender copies the other way.
        /// </summary>
        private void AsCommentChanged(object sender, System.EventArgs e)
        {
            if (sender is AdvancedView)
                conditionView.AsComment = advancedView.AsComment;
            else
               advancedView.AsComment = conditionView.AsComment;
        }

        private void OnlyAsCommentChanged(object sender, System.EventArgs e)
        {
            advancedView.OnlyAsComment = conditionView.OnlyAsComment;
        }
        #endregion

        #region Event handlers
        private void DialogLoad(object sender, System.EventArgs e)
        {
            C1.Util.FormStorage.AdjustToDesktop(this);
        }

        /// <summary>
        /// The main view fills the space down to the advanced view, less the info panel when shown.
        /// With a main view top of 92 and an advanced view top of 241 its height is 149, or 114
        /// with the 35-pixel panel placed at 206.
        /// </summary>
        private void DialogResized(object sender, System.EventArgs e)
        {
            int height = advancedView.Top - _mainView.Top;
            if (_checkBoxesInfo)
            {
                height -= panelInfo.Height;
                panelInfo.Top = advancedView.Top - panelInfo.Height;
            }
            _mainView.Height = height;
        }


        /// <summary>
        /// delta is the gap between the client bottom and the advanced view's active bottom. With a
        /// client height of 422, a top of 241 and an active height of 220, delta is -39, and
        /// UpdateSize(39) grows the form. On framework versions below 2 the advanced view is also
        /// moved by hand.
        /// </summary>
        private void AdjustSize(object sender, System.EventArgs e)
        {
            int delta = ClientSize.Height - (advancedView.Top + advancedView.ActiveHeight);
            if (delta == 0) return;

            C1.Util.WinAPI.LockWindow(this.Handle);
            if (Dialogs.FrameworkVersion.Major < 2)
                advancedView.Top += delta;
            UpdateSize(- delta);
            System.Windows.Forms.Application.DoEvents();
            C1.Util.WinAPI.UnlockWindow();
        }

        private void DialogKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.F:
                    if (e.Modifiers == System.Windows.Forms.Keys.Control)
                        Browse();
                    break;
            }
        }

        /// <summary>
        /// Checks run only for a visible form closing with OK. A failed context ID check keeps the
        /// form open. Items are then sent to the project, and a window missing from the project
        /// brings up a warning whose Cancel, the default button, keeps the form open.
        /// </summary>
        private void DialogClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.Visible) return;

            if (this.DialogResult != System.Windows.Forms.DialogResult.OK) return;
          
            e.Cancel = !CheckLink();
            if (e.Cancel)  return;

          
            this.AddItemsToProject();

            if (_linkType == D2HMain.LinkTypeConstants.d2hLinkUnknown) return;

            if (advancedView.IsProjectWindow(this.Window)) return;

            e.Cancel = (System.Windows.Forms.MessageBox.Show(this.ParentForm,
                string.Format(C1.D2H.D2HConst.MissingWindow, this.Window), UIConst.ProductName, 
                System.Windows.Forms.MessageBoxButtons.OKCancel, 
                System.Windows.Forms.MessageBoxIcon.Warning, 
                System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Cancel);
        }

        /// <summary>
        /// A hidden form is skipped unless it is conditional text, which ShowDialog closes by hand.
        /// Turning the info panel off first removes its height from the form before
        /// DialogStorage.Save records it.
        /// </summary>
        private void DialogClosed(object sender, System.EventArgs e)
        {
            if (!this.Visible && _behavior != D2HMain.BehaviorConstants.d2hBehaviorConditionalText) return;
            CheckBoxesInfo = false;
            DialogStorage.Save(this);
        }


        #endregion

        /// <summary>
        /// Explicit ILinkDialog member that forwards to Control.CreateControl, which creates the
        /// form's controls without showing it.
        /// </summary>
        void ILinkDialog.CreateControl()
        {
            this.CreateControl();
        }
    }
}
