/*
 * A modal Windows Forms dialog that edits one condition on a link: a platform, a help target or an
 * attribute, chosen through a left-hand list of three criteria. LoadLink parses the link text into
 * a LinkInfo, LoadProperties pushes its values into the controls, and SelectView picks the
 * criterion to show. GetLink reads the active criterion back and builds a Link. When a running
 * DocToHelp instance is found, ShowDialog hands off to Browse, which sends the current properties
 * to that instance's dialog and loads its answer. Each selection change ends in EnableComands,
 * which sets whether OK and the passthrough checkbox are enabled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using C1.Util;
using C1.Util.Localization;
using DocToHelp;

namespace C1.D2HML.Gui
{
	class ConditionDialog : Form, ILinkDialog, IUserData
	{
		/// <summary>
		/// Values double as indexes into listView.Items, so their order must match the order the
		/// criteria items are added in InitializeComponent: Platforms 0, Targets 1, Attributes 2.
		/// </summary>
		private enum Item
		{
			Platform,
			Target,
			Attribute
		}

		#region Inicialization
		
		/// <summary>
		/// InitializeComponent must run before the field setup, because _view is taken from
		/// listView.Items[0]. _info starts as the not-found mask until DialogLoad counts running
		/// instances.
		/// </summary>
		public ConditionDialog(
			SourceType source,
			BehaviorConstants behavior,
			LinkTypeConstants linkType)
		{
            InitializeComponent();

			_platform = null;
			_hiddenLink = false;
			_advancedMode = true;
			_hideProperties = true;
			// Starting on the Platforms item means SelectedView.Tag always has a value before any
			// view change happens.
			_view = listView.Items[0];
			_info = C1.D2H.D2HConst.DocToHelpNotFoundMask;

			FormScaler.Scale(this);
			InitializeMode(source, behavior, linkType);
			DialogStorage.Load(this);
			imageList.TransparentColor = Const.Image.TealArgb;
            // listView.Items is passed along so the criteria captions get localized together with
            // the form's controls.
            C1Localizer.LocalizeInheritedForm(this, components, new object[] { this.listView.Items });
		}

		/// <summary>
		/// Hides the controls that do not apply to this source and behavior, and resizes the layout
		/// to fill the space they leave.
		/// </summary>
		private void InitializeMode(
			SourceType source,
			BehaviorConstants behavior,
			LinkTypeConstants linkType)
		{
			_source = source;
			_behavior = behavior;
			_linkType = linkType;
			_linkInfo = new LinkInfo(string.Empty, _behavior);

			// The as-comment option only exists for conditional text.
			if (_behavior != BehaviorConstants.d2hBehaviorConditionalText)
			{
				checkBoxAsComment.Visible = false;
			}

			if (_source != SourceType.Editor)
			{
				checkBoxPassthrough.Visible = false;
				// The platform list grows by the passthrough checkbox's height to take over the
				// space it leaves.
				listPlatforms.Height += checkBoxPassthrough.Height;
				checkBoxAsComment.Text = UIConst.Name.PropertiesInAttribute; 
			}
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The Tag strings set here are the keys the rest of the class compares against:
		/// "platform", "target" and "attribute" for the criteria, and the lower-case platform tags,
		/// which are the values written into the link. The platform list sorts itself, so lookups
		/// go by Tag, not by position. The Advanced button closes the dialog with
		/// DialogResult.Retry.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConditionDialog));

			ListViewItem viewPlatforms = new ListViewItem(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(null, "Platforms", SystemColors.HighlightText, SystemColors.AppWorkspace,
					new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))))}, 0);
			ListViewItem viewTargets = new ListViewItem(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(null, "Help Targets", SystemColors.HighlightText, SystemColors.AppWorkspace,
					new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))))}, 1);
			ListViewItem viewAttributes = new ListViewItem(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(null, "Attributes", SystemColors.HighlightText, SystemColors.AppWorkspace,
					new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))))}, 2);

			ListViewItem platformHtmlAny = new ListViewItem(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(null, "HTML (Any)", SystemColors.WindowText, SystemColors.Window,
					new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))))}, -1);
			ListViewItem platformHtmlHelp = new ListViewItem(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(null, "HTML Help 1.x", SystemColors.WindowText, SystemColors.Window,
					new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))))}, -1);
			ListViewItem platformJavaHelp = new ListViewItem(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(null, "JavaHelp", SystemColors.WindowText, SystemColors.Window,
					new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))))}, -1);
			ListViewItem platformMsHelp = new ListViewItem(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(null, "Microsoft Help 2.0", SystemColors.WindowText, SystemColors.Window,
					new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))))}, -1);
			ListViewItem platformNetHelp = new ListViewItem(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(null, "NetHelp", SystemColors.WindowText, SystemColors.Window,
					new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))))}, -1);
			ListViewItem platformOnline = new ListViewItem(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(null, "Online Help", SystemColors.WindowText, SystemColors.Window,
					new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))))}, -1);
			ListViewItem platformManual = new ListViewItem(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(null, "Printed Manual", SystemColors.WindowText, SystemColors.Window,
					new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))))}, -1);
			ListViewItem platformWinHelp = new ListViewItem(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(null, "WinHelp 4.0", SystemColors.WindowText, SystemColors.Window,
					new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))))}, -1);

			this.listView = new ListView();
			this.imageList = new ImageList(this.components);
			this.listPlatforms = new ListView();
			this.columnHeader = new ColumnHeader();
			this.buttonCancel = new Button();
			this.buttonOK = new Button();
			this.checkBoxPassthrough = new CheckBox();
			this.labelView = new Label();
			this.labelInfo = new Label();
			this.pictureInfo = new PictureBox();
			this.userViewTargets = new UserView();
			this.userViewAttributes = new UserView();
			this.buttonAdvanced = new Button();
			this.checkBoxAsComment = new CheckBox();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.listView.BackColor = SystemColors.AppWorkspace;
			this.listView.Cursor = Cursors.Hand;
			viewPlatforms.Tag = "platform";
			viewTargets.Tag = "target";
			viewAttributes.Tag = "attribute";
			this.listView.Items.AddRange(new ListViewItem[] {
				viewPlatforms,
				viewTargets,
				viewAttributes});
			this.listView.LargeImageList = this.imageList;
			this.listView.Location = new Point(5, 36);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Scrollable = false;
			this.listView.Size = new Size(88, 317);
			this.listView.TabIndex = 5;
			this.listView.SelectedIndexChanged += new EventHandler(this.ViewChanged);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new Size(32, 32);
			this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = Color.Teal;
			// 
			// listPlatforms
			// 
			this.listPlatforms.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listPlatforms.Columns.AddRange(new ColumnHeader[] {
				this.columnHeader});
			this.listPlatforms.FullRowSelect = true;
			this.listPlatforms.HideSelection = false;
			platformHtmlAny.Tag = "htmlany";
			platformHtmlHelp.Tag = "htmlhelp";
			platformJavaHelp.Tag = "javahelp";
			platformMsHelp.Tag = "mshelp";
			platformNetHelp.Tag = "nethelp";
			platformOnline.Tag = "online";
			platformManual.Tag = "manual";
			platformWinHelp.Tag = "winhelp";
			this.listPlatforms.Items.AddRange(new ListViewItem[] {
				platformHtmlAny,
				platformHtmlHelp,
				platformJavaHelp,
				platformMsHelp,
				platformNetHelp,
				platformOnline,
				platformManual,
				platformWinHelp});
			this.listPlatforms.Location = new Point(99, 7);
			this.listPlatforms.MultiSelect = false;
			this.listPlatforms.Name = "listPlatforms";
			this.listPlatforms.Size = new Size(450, 293);
			this.listPlatforms.Sorting = SortOrder.Ascending;
			this.listPlatforms.TabIndex = 0;
			this.listPlatforms.View = View.Details;
			this.listPlatforms.DoubleClick += new EventHandler(this.PlatformsDoubleClick);
			this.listPlatforms.SelectedIndexChanged += new EventHandler(this.PlatformChanged);
			this.listPlatforms.Resize += new EventHandler(this.PlatformResize);
			// 
			// columnHeader
			// 
			this.columnHeader.Text = "Platform";
			this.columnHeader.Width = 446;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.FlatStyle = FlatStyle.System;
			this.buttonCancel.Location = new Point(474, 330);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.FlatStyle = FlatStyle.System;
			this.buttonOK.Location = new Point(390, 330);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			// 
			// checkBoxPassthrough
			// 
			this.checkBoxPassthrough.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.checkBoxPassthrough.BackColor = SystemColors.Control;
			this.checkBoxPassthrough.FlatStyle = FlatStyle.System;
			this.checkBoxPassthrough.Location = new Point(99, 307);
			this.checkBoxPassthrough.Name = "checkBoxPassthrough";
			this.checkBoxPassthrough.Size = new Size(155, 20);
			this.checkBoxPassthrough.TabIndex = 6;
			this.checkBoxPassthrough.Text = "&HTML passthrough code";
			// 
			// labelView
			// 
			this.labelView.BackColor = SystemColors.Control;
			this.labelView.FlatStyle = FlatStyle.System;
			this.labelView.Location = new Point(26, 11);
			this.labelView.Name = "labelView";
			this.labelView.Size = new Size(51, 16);
			this.labelView.TabIndex = 4;
			this.labelView.Text = "&Criteria:";
			// 
			// labelInfo
			// 
			this.labelInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelInfo.BackColor = SystemColors.Control;
			this.labelInfo.FlatStyle = FlatStyle.System;
			this.labelInfo.Location = new Point(136, 36);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new Size(400, 60);
			this.labelInfo.TabIndex = 1;
			this.labelInfo.UseMnemonic = false;
			this.labelInfo.Visible = false;
			// 
			// pictureInfo
			// 
			this.pictureInfo.Image = ((Bitmap)(resources.GetObject("pictureInfo.Image")));
			this.pictureInfo.Location = new Point(99, 36);
			this.pictureInfo.Name = "pictureInfo";
			this.pictureInfo.Size = new Size(32, 32);
			this.pictureInfo.TabIndex = 7;
			this.pictureInfo.TabStop = false;
			this.pictureInfo.Visible = false;
			// 
			// userViewTargets
			// 
			this.userViewTargets.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.userViewTargets.ButtonCommand = 0;
			this.userViewTargets.ButtonImage = ((Bitmap)(resources.GetObject("userViewTargets.ButtonImage")));
			this.userViewTargets.ButtonToolTip = "Manage help target list";
			this.userViewTargets.DefaultItem = "(None)";
			this.userViewTargets.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.userViewTargets.Item = "";
			this.userViewTargets.Label = "Help &Target:";
			this.userViewTargets.LabelWidth = 94;
			this.userViewTargets.Location = new Point(108, 166);
			this.userViewTargets.Name = "userViewTargets";
			this.userViewTargets.Size = new Size(356, 21);
			this.userViewTargets.TabIndex = 2;
			this.userViewTargets.UserData = ((ArrayList)(resources.GetObject("userViewTargets.UserData")));
			this.userViewTargets.Visible = false;
			this.userViewTargets.ItemChanged += new EventHandler(this.UserItemChanged);
			// 
			// userViewAttributes
			// 
			this.userViewAttributes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.userViewAttributes.ButtonCommand = 0;
			this.userViewAttributes.ButtonImage = ((Bitmap)(resources.GetObject("userViewAttributes.ButtonImage")));
			this.userViewAttributes.ButtonToolTip = "Manage attribute list";
			this.userViewAttributes.DefaultItem = "(None)";
			this.userViewAttributes.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.userViewAttributes.Item = "";
			this.userViewAttributes.Label = "&Attribute:";
			this.userViewAttributes.LabelWidth = 94;
			this.userViewAttributes.Location = new Point(108, 166);
			this.userViewAttributes.Name = "userViewAttributes";
			this.userViewAttributes.Size = new Size(356, 21);
			this.userViewAttributes.TabIndex = 3;
			this.userViewAttributes.UserData = ((ArrayList)(resources.GetObject("userViewAttributes.UserData")));
			this.userViewAttributes.Visible = false;
			this.userViewAttributes.BeforeItemAdd += new CancelEventHandler(this.BeforeAttributeItemAdd);
			this.userViewAttributes.ItemChanged += new EventHandler(this.UserItemChanged);
			// 
			// buttonAdvanced
			// 
			this.buttonAdvanced.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonAdvanced.DialogResult = DialogResult.Retry;
			this.buttonAdvanced.FlatStyle = FlatStyle.System;
			this.buttonAdvanced.Location = new Point(288, 330);
			this.buttonAdvanced.Name = "buttonAdvanced";
			this.buttonAdvanced.Size = new Size(92, 23);
			this.buttonAdvanced.TabIndex = 8;
			this.buttonAdvanced.Text = "Advanced... ";
			// 
			// checkBoxAsComment
			// 
			this.checkBoxAsComment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.checkBoxAsComment.BackColor = SystemColors.Control;
			this.checkBoxAsComment.FlatStyle = FlatStyle.System;
			this.checkBoxAsComment.Location = new Point(99, 331);
			this.checkBoxAsComment.Name = "checkBoxAsComment";
			this.checkBoxAsComment.Size = new Size(155, 20);
			this.checkBoxAsComment.TabIndex = 7;
			this.checkBoxAsComment.Text = "A&pply as Comment";
			// 
			// ConditionDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new Size(5, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(555, 361);
			this.Controls.AddRange(new Control[] {
				this.checkBoxAsComment,
				this.buttonAdvanced,
				this.userViewAttributes,
				this.userViewTargets,
				this.pictureInfo,
				this.labelInfo,
				this.labelView,
				this.checkBoxPassthrough,
				this.buttonOK,
				this.buttonCancel,
				this.listPlatforms,
				this.listView});
			this.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConditionDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Condition";
			this.Closing += new CancelEventHandler(this.DialogClosing);
			this.Load += new EventHandler(this.DialogLoad);
			this.DoubleClick += new EventHandler(this.PlatformsDoubleClick);
			this.ResumeLayout(false);
		}

		#endregion

		#region Public

		//--------------------------------------------------------------
		public SourceType Source
		{
			get { return _source; }
		}
		//--------------------------------------------------------------
		public BehaviorConstants Behavior
		{
			get { return _behavior; }
		}
		//--------------------------------------------------------------
		public LinkTypeConstants LinkType
		{
			get { return _linkType; }
		}
		//--------------------------------------------------------------
		public bool HideProperties
		{
			get { return _hideProperties; }
			set { _hideProperties = value; }
		}
		//--------------------------------------------------------------
		public bool ShowAsButton
		{
			// Always false, and the setter ignores its value.
			get { return false; }
			set {}
		}
		//--------------------------------------------------------------
		public bool HiddenLink
		{
			get { return _hiddenLink; }
		}
		//--------------------------------------------------------------
		public bool AsComment
		{
			get { return checkBoxAsComment.Checked; }
			set { checkBoxAsComment.Checked = value; }
		}
		//--------------------------------------------------------------
		public bool OnlyAsComment
		{
			// "Only as comment" is stored as the checkbox being disabled. Setting it to true also
			// forces the box to checked.
			get { return !checkBoxAsComment.Enabled; }
			set
			{
				checkBoxAsComment.Enabled = !value;
				if (value)
				{
					AsComment = true;
				};
			}
		}
		//--------------------------------------------------------------
		public bool AdvancedMode
		{
			get { return _advancedMode; }
			set
			{
				// Returns early so the layout below is not recomputed when nothing changed.
				if (_advancedMode == value)
				{
					return;
				}
				_advancedMode = value;
				buttonAdvanced.Visible = value;
				if (_behavior != BehaviorConstants.d2hBehaviorConditionalText)
				{
					return;
				}

				checkBoxAsComment.Visible = value;
				if (_source != SourceType.Editor)
				{
					return;
				}
				// margin is the gap under the OK button. At designer sizes it is 361 - (330 + 23)
				// = 8. Passthrough then sits at 331 - 4 - 20 = 307 and the list height becomes 307
				// - 8 - 7 = 292. When advanced mode is off, passthrough moves to 331 and the list
				// grows to 316.
				int margin = ClientSize.Height - buttonOK.Bottom;
				checkBoxPassthrough.Top = !value ? checkBoxAsComment.Top
					: checkBoxAsComment.Top - margin / 2 - checkBoxPassthrough.Height;
				listPlatforms.Height = checkBoxPassthrough.Top - margin - listPlatforms.Top;
			}
		}
		//--------------------------------------------------------------
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			// The instance is only probed here and disposed right away. Browse looks it up again
			// with its own flag.
			DocToHelpInstance docToHelp = DocToHelpInstance.GetRunningDocToHelp(false, owner);
			if (docToHelp == null)
			{
				return base.ShowDialog(owner);
			}
			docToHelp.Dispose();
			return Browse(owner, true);
		}
		//--------------------------------------------------------------
		public ArrayList UserData
		{
			// The order is targets, then attributes, and the setter reads index 0 and index 1 in
			// that same order.
			get 
			{
				ArrayList arrayList = new ArrayList();
				arrayList.Add(userViewTargets.UserData);
				arrayList.Add(userViewAttributes.UserData);
				return arrayList;
			}

			set 
			{
				userViewTargets.UserData = (System.Collections.ArrayList)value[0];
				userViewAttributes.UserData = (System.Collections.ArrayList)value[1];
			}
		}
		//--------------------------------------------------------------
		public bool LoadUserData()
		{
			// Both lists are loaded. The value returned is the result of the attributes load.
			bool result = userViewTargets.LoadUserData(TargetsFileName);
			result = userViewAttributes.LoadUserData(AttributesFileName);
			return result;
		}
		//--------------------------------------------------------------
		public bool SaveUserData()
		{
			// Both lists are saved. The value returned is the result of the attributes save.
			bool result = userViewTargets.SaveUserData(TargetsFileName);
			result = userViewAttributes.SaveUserData(AttributesFileName);
			return result;
		}
		//--------------------------------------------------------------
		private string TargetsFileName
		{
			// The source type's name goes into the file name, for example "target.Editor",
			// so each source keeps its own list.
			get	{ return "target" + '.' + _source; }
		}
		//--------------------------------------------------------------
		private string AttributesFileName
		{
			get
			{ 
				return "attribute" + '.' + _source;
			}
		}
		//--------------------------------------------------------------
		public void LoadLink(ID2HMLLink link, string style, bool hidden)
		{
			_style = style;
			_hiddenLink = hidden;
			// The link text is parsed according to the behavior given at construction.
			_linkInfo = new LinkInfo(link.Text, _behavior);
			LoadProperties(_linkInfo);
		}
		//--------------------------------------------------------------
		public ID2HMLLink GetLink()
		{
			Link link = new Link();
			link.Text = _linkInfo.Text;
			link.End  = _linkInfo.EndTrim;
			// The Platform, Target and Attribute getters return empty unless their criterion is
			// the selected view. Only the active criterion is written, and the other two are
			// stored as empty.
			_linkInfo["platform"] = Platform;
			// The target is escaped here. The attribute is escaped inside GetAttribute.
			_linkInfo["target"] = Decoder.SetEscape(Target);
			_linkInfo["attribute"] = GetAttribute(false);
			_linkInfo["passthrough"] = Passthrough;
			link.Properties = _linkInfo.PropertiesString();
			link.HideProperties = HideProperties;
			link.AsComment = AsComment;
			return link;
		}
		//--------------------------------------------------------------

		#endregion

		#region Load
		//--------------------------------------------------------------
		private void LoadProperties(LinkInfo linkInfo)
		{
			Platform = linkInfo["platform"];
			Target = linkInfo["target"];
			Attribute = linkInfo["attribute"];
			Passthrough = linkInfo["passthrough"];
			// Runs after all values are set. SelectView chooses the criterion view and then
			// refreshes the enabled state.
			SelectView(linkInfo);
		}
		//--------------------------------------------------------------
		private string Platform
		{
			get
			{
				// A platform is reported only while the Platforms criterion is the active view.
				if (!((string)SelectedView.Tag).Equals("platform"))
				{
					return string.Empty;
				}
				if (_platform == null)
				{
					return string.Empty;
				}
				return (string)_platform.Tag;
			}
			set
			{
				// Clearing first means an empty or unknown value leaves no platform selected. Only
				// the first entry of a list is used.
				_platform = null;
				listPlatforms.SelectedItems.Clear();
				string[] platform = Decoder.SplitList(value, true);
				if (platform.Length == 0)
				{
					return;
				}
				ListViewItem item = GetPlatformItem(platform[0]);
				if (item == null)
				{
					return;
				}
				// Selecting the item raises PlatformChanged, which also updates _platform and the
				// enabled state.
				item.Selected = true;
				item.EnsureVisible();
				_platform = item;
			}
		}
		//--------------------------------------------------------------
		private string Target
		{
			get
			{
				return GetUserItem(userViewTargets, "target");
			}
			set
			{
				SetUserItem(userViewTargets, "target", value);
			}
		}
		//--------------------------------------------------------------
		private string Attribute
		{
			get
			{
				return GetUserItem(userViewAttributes, "attribute");
			}
			set
			{
				SetUserItem(userViewAttributes, "attribute", value);
			}
		}
		//--------------------------------------------------------------
		private string Passthrough
		{
			get
			{
				if (checkBoxPassthrough.Visible)
				{
					return string.Empty;
				}
				if (!checkBoxPassthrough.Enabled)
				{
					return string.Empty;
				}
				// A checked box yields "true". Otherwise the value is empty and the property is
				// effectively left out.
				return !checkBoxPassthrough.Checked ? string.Empty 
					: true.ToString().ToLower();
			}
			set
			{
				bool v;
				// An unparseable value counts as false.
				if (!Decoder.GetBoolValue(value, out v))
				{
					v = false;
				}
				checkBoxPassthrough.Checked = v;
			}
		}
		//--------------------------------------------------------------
		private string GetAttribute(bool showError)
		{
			// The attribute text is parsed by AttributeInfo and returned as an escaped
			// "name:value" pair. A parse failure returns empty, and shows the exception's message
			// only when showError is set.
			if (Attribute == string.Empty)
			{
				return string.Empty;
			}
			try
			{
				AttributeInfo info = new AttributeInfo(Attribute);
				return Decoder.SetEscape(info.Name) + ':' 
					+ Decoder.SetEscape(info.Value);
			}
			catch(System.Exception e)
			{
				if (showError)
				{
					MessageBox.Show(this, e.Message, UIConst.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return string.Empty;
			}
		}
		//--------------------------------------------------------------
		private string GetUserItem(UserView userView, string property)
		{
			// Shared by Target and Attribute: the stored item counts only while its criterion is
			// the selected view.
			if (!((string)SelectedView.Tag).Equals(property))
			{
				return string.Empty;
			}
			return userView.Item;
		}
		//--------------------------------------------------------------
		private void SetUserItem(UserView userView, string property, string value)
		{
			// Only the first list entry is kept. An empty list clears the item.
			string[] items = Decoder.SplitList(value, true);
			if (items.Length == 0)
			{
				userView.Item = string.Empty;
				return;
			}
			userView.Item = items[0];
		}
		//--------------------------------------------------------------
		private ListViewItem GetPlatformItem(string platform)
		{
			// Normalizes the name, for example " NetHelp " becomes "nethelp", so it matches the
			// lower-case tags.
			platform = platform.Trim().ToLower();
			foreach(ListViewItem item in listPlatforms.Items)
			{
				if (((string)item.Tag).Equals(platform))
				{
					return item;
				}
			}
			return null;
		}
		//--------------------------------------------------------------
		public static bool PlatformSupportedPassthrough(string platform)
		{
			// The match is case-sensitive against the lower-case tags. Any name not listed,
			// including unknown ones, returns true.
			switch (platform)
			{
				case "online":
				case "manual":
				case "winhelp":
					return false;
			}
			return true;
		}
		//--------------------------------------------------------------
		public bool LoadProjectData()
		{
			return false;
		}
		#endregion

		#region Browse
		//--------------------------------------------------------------
		private DialogResult Browse()
		{
			return Browse(this, true);
		}
		//--------------------------------------------------------------
		public DialogResult Browse(IWin32Window source, bool hideOwner)
		{
			// Returns Ignore when no instance is found, so callers can tell that case apart from
			// Cancel.
			DocToHelpInstance docToHelp = 
				DocToHelpInstance.GetRunningDocToHelp(true, source);
			if (docToHelp == null)
			{
				return DialogResult.Ignore;
			}
			try
			{
				object properties = docToHelp.ShowDialog(
					this._behavior,
					this._linkType,
					this._source,
					this.AdvancedMode,
					source, GetPropertiesArray());
				// A null reply from the DocToHelp dialog is treated as a cancel.
				if (properties == null)
				{
					return DialogResult.Cancel;
				}
				Array propertiesArray = (Array)properties;
				DialogResult result = DialogResult.OK;

				// The first element is either "advanced", mapped to Retry like the Advanced
				// button, or the condition properties. Those are prefixed with '|' before LinkInfo
				// parses them.
				string conditionAttributes = (string)propertiesArray.GetValue(0);
				if (conditionAttributes.Equals("advanced"))
				{
					result = DialogResult.Retry;
				}
				else
				{
					LinkInfo linkInfo = new LinkInfo(
						'|' + conditionAttributes, _behavior);
					LoadProperties(linkInfo);
				}

				bool asComment;
				Decoder.GetBoolValue((string)propertiesArray.GetValue(1), out asComment);
				this.checkBoxAsComment.Checked = asComment;
				return result;
			}
			catch (System.Exception e)
			{
				// Any failure is shown to the user and reported as Abort. The finally block
				// disposes the instance on every path.
				MessageBox.Show(source, e.Message, UIConst.ProductName, 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return System.Windows.Forms.DialogResult.Abort;
			}
			finally
			{
				docToHelp.Dispose();
			}
		}
		//--------------------------------------------------------------
		private object GetPropertiesArray()
		{
			// The layout is: as-comment flag, whether that flag may be changed, then name/value
			// entries for a single criterion. For example, target "X" gives
			// ["false","true","target","X"].
			ArrayList arrayList = new ArrayList();
			arrayList.Add(this.AsComment.ToString().ToLower());
			arrayList.Add((!this.OnlyAsComment).ToString().ToLower());
		
		
			// The getters are empty for criteria that are not selected, so at most one branch
			// applies. An attribute is sent as three entries: its key, name and value.
			if (Target != string.Empty)
			{
				arrayList.Add("target");
				arrayList.Add(Target);
			}
			else if (Platform != string.Empty)
			{
				arrayList.Add("platform");
				arrayList.Add(Platform);
				if (Passthrough != string.Empty)
				{
					arrayList.Add("passthrough");
					arrayList.Add(Passthrough);
				}
			}
			else if (GetAttribute(false) != string.Empty)
			{
				AttributeInfo info = new AttributeInfo(Attribute);
				arrayList.Add("attribute");
				arrayList.Add(info.Name);
				arrayList.Add(info.Value);
			}
			return arrayList.ToArray();
		}
		//--------------------------------------------------------------
		#endregion

		#region Dialog activation
		//--------------------------------------------------------------
		private void SelectView(LinkInfo linkInfo)
		{
			// The default is Platforms. A target takes precedence over an attribute when the link
			// holds both.
			Item fisrtItem = 0;
			if (linkInfo.Contains("target"))
			{
				fisrtItem = Item.Target;
			}
			else if (linkInfo.Contains("attribute"))
			{
				fisrtItem = Item.Attribute;
			}
			_view = listView.Items[(int)fisrtItem];
			// Setting Selected raises ViewChanged, which switches the visible controls.
			_view.Selected = true;
			EnableComands();
		}
		//--------------------------------------------------------------
		private ListViewItem SelectedView
		{
			get
			{
				return _view;
			}
		}
		//--------------------------------------------------------------
		private struct Can
		{
			/// <summary>
			/// Accept enables OK. Passthrough enables the passthrough checkbox.
			/// </summary>
			public bool Accept;
			public bool Passthrough;
		}
		//--------------------------------------------------------------
		private Can GetCan()
		{
			// Accept depends only on the active criterion. Passthrough depends on the chosen
			// platform, whichever view is shown.
			Can can = new Can();
			switch ((string)SelectedView.Tag)
			{
				case "platform":
					can.Accept = (Platform != string.Empty);
					break;
				case "target":
					can.Accept = (Target != string.Empty);
					break;
				case "attribute":
					can.Accept = (Attribute != string.Empty);
					break;
			}

			if (_platform != null)
			{
				can.Passthrough = PlatformSupportedPassthrough(
					(string)_platform.Tag);
			}

			return can;
		}

		//--------------------------------------------------------------
		#endregion

		#region Events
		//--------------------------------------------------------------
		private void EnableComands()
		{
			Can can = GetCan();
			buttonOK.Enabled = can.Accept;
			
			checkBoxPassthrough.Enabled = can.Passthrough;
		}
		//--------------------------------------------------------------
		private void ViewChanged(object sender, EventArgs e)
		{
			// SelectedIndexChanged also fires on deselection, with no items selected. Ignoring
			// that keeps the last view active.
			if (listView.SelectedItems.Count == 0)
			{
				return;
			}
			_view = listView.SelectedItems[0];
			string tag = (string)_view.Tag;
			listPlatforms.Visible = tag.Equals("platform");
			pictureInfo.Visible = !tag.Equals("platform");
			labelInfo.Visible = !tag.Equals("platform");
			userViewTargets.Visible = tag.Equals("target");
			userViewAttributes.Visible = tag.Equals("attribute");
			// _info is a format mask whose placeholder takes the criterion's caption.
			labelInfo.Text = string.Format(_info, _view.Text);
			// Only the editor with conditional text toggles passthrough per view. Otherwise the
			// checkbox keeps the visibility set by InitializeMode or AdvancedMode.
			if (this.Source == SourceType.Editor 
				&& this._behavior == BehaviorConstants.d2hBehaviorConditionalText)
			{
				checkBoxPassthrough.Visible = tag.Equals("platform");
			}
			EnableComands();
		}
		//--------------------------------------------------------------
		private void PlatformResize(object sender, EventArgs e)
		{
			// Keeps the single column sized to the list's client width.
			this.columnHeader.Width = this.columnHeader.ListView.ClientSize.Width - 2;
		}
		//--------------------------------------------------------------
		private void PlatformChanged(object sender, EventArgs e)
		{
			if (listPlatforms.SelectedItems.Count == 0)
			{
				_platform = null;
			}
			else
			{
				_platform = listPlatforms.SelectedItems[0];
			}
			EnableComands();
		}
		//--------------------------------------------------------------
		private void PlatformsDoubleClick(object sender, EventArgs e)
		{
			// Double-clicking closes with OK only when the current choice could be accepted.
			if (!(GetCan().Accept))
			{
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		//--------------------------------------------------------------
		private void UserItemChanged(object sender, EventArgs e)
		{
			EnableComands();
		}
		//--------------------------------------------------------------
		private void BeforeAttributeItemAdd(object sender, CancelEventArgs e)
		{
			// Blocks adding an attribute that does not parse, and shows the parse error.
			e.Cancel = (GetAttribute(true) == string.Empty);
		}
		//--------------------------------------------------------------
		private void DialogLoad(object sender, EventArgs e)
		{
			// Counts running instances to choose the message shown for target and attribute views:
			// none found, or more than one open.
			DocToHelpInstance head = new DocToHelpInstance();
			int count = head.LoadRunning();
			if (count == 0)
			{
				_info = C1.D2H.D2HConst.DocToHelpNotFoundMask;
			}
			else
			{
				_info = C1.D2H.D2HConst.DocToHelpTooManyOpenMask;
			}
			head.Dispose();
		}
		//--------------------------------------------------------------
		private void DialogClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// On OK, an attribute that fails to parse shows a warning and keeps the dialog open.
			if (this.DialogResult == DialogResult.OK 
				&& Attribute != string.Empty)
			{
				e.Cancel = (GetAttribute(true) == string.Empty);
			}
			// save dialog store size and position
			if (!e.Cancel && this.Visible)
			{
                DialogStorage.Save(this);
			}
		}
		void ILinkDialog.CreateControl()
		{
			this.CreateControl();
		}
		//--------------------------------------------------------------
		#endregion

		#region fields
		private Button buttonCancel;
		private Button buttonOK;
		private ImageList imageList;
		private ListView listView;
		private CheckBox checkBoxPassthrough;
		private Label labelView;
		private ColumnHeader columnHeader;
		private ListView listPlatforms;
		private Label labelInfo;
		private PictureBox pictureInfo;
		private UserView userViewTargets;
		private UserView userViewAttributes;
		private Button buttonAdvanced;
		private CheckBox checkBoxAsComment;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The criteria item currently shown. It is never null after construction.
		/// </summary>
		private ListViewItem _view;
		/// <summary>
		/// The selected platform item, or null when none is selected.
		/// </summary>
		private ListViewItem _platform;
		/// <summary>
		/// The parsed link, created empty in InitializeMode and replaced by LoadLink. GetLink
		/// writes the condition back into it.
		/// </summary>
		private LinkInfo _linkInfo;
		private SourceType _source;
		private BehaviorConstants _behavior;
		private LinkTypeConstants _linkType;
		private bool _hideProperties;
		private bool _advancedMode;
		private bool _hiddenLink;
		private string _style;
		/// <summary>
		/// The format mask for labelInfo, chosen in DialogLoad.
		/// </summary>
		private string _info;
		#endregion
	}
}
