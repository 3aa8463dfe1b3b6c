/*
 * A Windows Forms user control whose options choose where an item is shown (a combo box), in which
 * window, whether it is applied as a comment or a style, whether properties are hidden and whether
 * it appears as a button, plus a More/Less toggle. Each visibility property shows or hides its
 * controls and calls Adjust, which stacks the visible rows from top to bottom and resizes the
 * control. Adjust uses spacing values that the constructor reads from the designer layout. Less
 * mode shrinks the control to the mode panel. The comment-only and style-only properties exclude
 * each other through the radio buttons' EnabledChanged handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using C1.Util.Localization;

namespace C1.D2HML.Gui {
	internal class AdvancedView : UserControl {
		private System.Windows.Forms.CheckBox checkBoxHide;
		private C1.D2HML.Gui.UserView windowView;
		private System.Windows.Forms.ComboBox comboBoxDisplay;
		private System.Windows.Forms.Label labelDisplay;
		private System.Windows.Forms.RadioButton radioAsStyle;
		private System.Windows.Forms.RadioButton radioAsComment;
		private System.Windows.Forms.CheckBox checkBoxButton;
		private System.Windows.Forms.Panel panelApply;
		private System.Windows.Forms.Label labelTop;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Panel panelMode;
		private PropControls.ButtonWithImage buttonMore;
		private System.Windows.Forms.Label labelBottom;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Full height in More mode, computed by Adjust: the stacked rows plus the mode panel.
		/// </summary>
		private int _moreHeight = 0;
		private int _hideShift = 0;
		private int _hideOffset = 0;
		private int _mainOffset = 0;
		private int _buttonShift = 0;
		private int _addedOffset = 0;
		private enum DisplayInValue {
			Default = 0,
			Dialog,
			Menu
			}

		public AdvancedView() {
			// Required for Windows UserForm Designer support
			InitializeComponent();
			C1Localizer.LocalizeInheritedControl(this, components, null);
			// Spacing comes from the designer positions. With those values alone, _mainOffset is
			// 7, _hideShift is 16, _buttonShift is 220 and _hideOffset is 112-(72+38)=2.
			_mainOffset=labelTop.Top;
			_hideShift=checkBoxHide.Left;
			_buttonShift=checkBoxButton.Left;
			_hideOffset=checkBoxHide.Top-panelApply.Bottom;
			// Lays out the rows so the initial geometry matches the visibility flags.
			Adjust();
			}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
			}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdvancedView));
			this.checkBoxButton = new System.Windows.Forms.CheckBox();
			this.checkBoxHide = new System.Windows.Forms.CheckBox();
			this.windowView = new C1.D2HML.Gui.UserView();
			this.comboBoxDisplay = new System.Windows.Forms.ComboBox();
			this.labelDisplay = new System.Windows.Forms.Label();
			this.panelApply = new System.Windows.Forms.Panel();
			this.radioAsStyle = new System.Windows.Forms.RadioButton();
			this.radioAsComment = new System.Windows.Forms.RadioButton();
			this.labelTop = new System.Windows.Forms.Label();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.panelMode = new System.Windows.Forms.Panel();
			this.buttonMore = new PropControls.ButtonWithImage();
			this.labelBottom = new System.Windows.Forms.Label();
			this.panelApply.SuspendLayout();
			this.panelMode.SuspendLayout();
			this.SuspendLayout();
			// checkBoxButton
			this.checkBoxButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxButton.Location = new System.Drawing.Point(220, 80);
			this.checkBoxButton.Name = "checkBoxButton";
			this.checkBoxButton.Size = new System.Drawing.Size(114, 21);
			this.checkBoxButton.TabIndex = 6;
			this.checkBoxButton.Text = "&Display as Button";
			// checkBoxHide
			this.checkBoxHide.Checked = true;
			this.checkBoxHide.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxHide.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxHide.Location = new System.Drawing.Point(16, 112);
			this.checkBoxHide.Name = "checkBoxHide";
			this.checkBoxHide.Size = new System.Drawing.Size(204, 21);
			this.checkBoxHide.TabIndex = 5;
			this.checkBoxHide.Text = "&Hide Properties in Document";
			// windowView
			this.windowView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.windowView.ButtonCommand = 58634;
			this.windowView.ButtonImage = ((System.Drawing.Bitmap)(resources.GetObject("windowView.ButtonImage")));
			this.windowView.ButtonToolTip = "Manage window list";
			this.windowView.DefaultItem = "(Default)";
			this.windowView.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.windowView.Item = "";
			this.windowView.Label = "&Window:";
			this.windowView.LabelWidth = 74;
			this.windowView.Location = new System.Drawing.Point(0, 44);
			this.windowView.Name = "windowView";
			this.windowView.Size = new System.Drawing.Size(280, 21);
			this.windowView.TabIndex = 3;
			this.windowView.UserData = ((System.Collections.ArrayList)(resources.GetObject("windowView.UserData")));
			// comboBoxDisplay
			this.comboBoxDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDisplay.Items.AddRange(new object[] {
				" (Default)",
				" Dialog box",
				" Popup menu"});
			this.comboBoxDisplay.Location = new System.Drawing.Point(76, 16);
			this.comboBoxDisplay.Name = "comboBoxDisplay";
			this.comboBoxDisplay.Size = new System.Drawing.Size(172, 21);
			this.comboBoxDisplay.TabIndex = 2;
			// labelDisplay
			this.labelDisplay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDisplay.Location = new System.Drawing.Point(0, 19);
			this.labelDisplay.Name = "labelDisplay";
			this.labelDisplay.Size = new System.Drawing.Size(72, 18);
			this.labelDisplay.TabIndex = 1;
			this.labelDisplay.Text = "Display &In:";
			// panelApply
			this.panelApply.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.radioAsStyle,
																	  this.radioAsComment});
			this.panelApply.Location = new System.Drawing.Point(-4, 72);
			this.panelApply.Name = "panelApply";
			this.panelApply.Size = new System.Drawing.Size(204, 38);
			this.panelApply.TabIndex = 4;
			// radioAsStyle
			this.radioAsStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.radioAsStyle.Checked = true;
			this.radioAsStyle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioAsStyle.Location = new System.Drawing.Point(4, 20);
			this.radioAsStyle.Name = "radioAsStyle";
			this.radioAsStyle.Size = new System.Drawing.Size(200, 18);
			this.radioAsStyle.TabIndex = 1;
			this.radioAsStyle.TabStop = true;
			this.radioAsStyle.Text = "Apply as &Style";
			this.radioAsStyle.EnabledChanged += new System.EventHandler(this.OnlyAsCommentChanged);
			// radioAsComment
			this.radioAsComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.radioAsComment.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioAsComment.Location = new System.Drawing.Point(4, 0);
			this.radioAsComment.Name = "radioAsComment";
			this.radioAsComment.Size = new System.Drawing.Size(200, 18);
			this.radioAsComment.TabIndex = 0;
			this.radioAsComment.TabStop = true;
			this.radioAsComment.Text = "A&pply as Comment";
			this.radioAsComment.EnabledChanged += new System.EventHandler(this.OnlyAsStyleChanged);
			this.radioAsComment.CheckedChanged += new System.EventHandler(this.AsCommentChecked);
			// labelTop
			this.labelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTop.Location = new System.Drawing.Point(0, 7);
			this.labelTop.Name = "labelTop";
			this.labelTop.Size = new System.Drawing.Size(352, 2);
			this.labelTop.TabIndex = 0;
			// imageList
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// panelMode
			this.panelMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelMode.Controls.AddRange(new System.Windows.Forms.Control[] {
																	this.buttonMore,
																	this.labelBottom});
			this.panelMode.Location = new System.Drawing.Point(0, 140);
			this.panelMode.Name = "panelMode";
			this.panelMode.Size = new System.Drawing.Size(352, 40);
			this.panelMode.TabIndex = 7;
			// buttonMore
			this.buttonMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMore.Image = ((System.Drawing.Image)(resources.GetObject("buttonMore.Image")));
			this.buttonMore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonMore.ImageIndent = 10;
			this.buttonMore.Location = new System.Drawing.Point(0, 9);
			this.buttonMore.Name = "buttonMore";
			this.buttonMore.Size = new System.Drawing.Size(96, 24);
			this.buttonMore.TabIndex = 1;
			this.buttonMore.Text = "&Less";
			this.buttonMore.Click += new System.EventHandler(this.SwitchMode);
			// labelBottom
			this.labelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelBottom.Name = "labelBottom";
			this.labelBottom.Size = new System.Drawing.Size(352, 2);
			this.labelBottom.TabIndex = 0;
			// AdvancedView
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.panelMode,
																	  this.labelTop,
																	  this.checkBoxButton,
																	  this.checkBoxHide,
																	  this.windowView,
																	  this.comboBoxDisplay,
																	  this.labelDisplay,
																	  this.panelApply});
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Name = "AdvancedView";
			this.Size = new System.Drawing.Size(352, 180);
			this.panelApply.ResumeLayout(false);
			this.panelMode.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// Events
		public event EventHandler ModeChanged;
		/// <summary>
		/// Raised by AsCommentChecked each time the comment radio's checked state changes.
		/// </summary>
		public event EventHandler AsCommentChanged;
		// Public properties
		private bool _allowMore=true;
		private bool _windowVisible=true;
		private bool _applyAsVisible=true;
		private bool _asButtonVisible=true;
		private bool _displayInVisible=true;
		/// <summary>
		/// When this is false, HideProperties is forced off and the hide checkbox is not re-enabled
		/// by AsCommentChecked.
		/// </summary>
		private bool _allowShowProperties=true;
		private bool _hidePropertiesVisible=true;
		[DefaultValue(true)]
		public bool DisplayInVisible {
			get { return _displayInVisible; }
			// An unchanged value returns early, so no relayout happens.
			set {
				if(value==_displayInVisible)
					return;
				_displayInVisible=value;
				labelDisplay.Visible=value;
				comboBoxDisplay.Visible=value;
				Adjust();
				}
			}
		[DefaultValue(true)]
		public bool WindowVisible {
			get { return _windowVisible; }
			set {
				if(value==_windowVisible)
					return;
				_windowVisible=value;
				windowView.Visible=value;
				Adjust();
				}
			}
		[DefaultValue(true)]
		public bool ApplyAsVisible {
			get { return _applyAsVisible; }
			set {
				if(value==_applyAsVisible)
					return;
				_applyAsVisible=value;
				panelApply.Visible=value;
				Adjust();
				}
			}
		[DefaultValue(true)]
		public bool HidePropertiesVisible {
			get { return _hidePropertiesVisible; }
			set {
				if(value==_hidePropertiesVisible)
					return;
				_hidePropertiesVisible=value;
				checkBoxHide.Visible=value;
				Adjust();
				}
			}
		[DefaultValue(true)]
		public bool AsButtonVisible {
			get { return _asButtonVisible; }
			set {
				if(value==_asButtonVisible)
					return;
				_asButtonVisible=value;
				checkBoxButton.Visible=value;
				Adjust();
				}
			}
		// Geometric layout
		public void Rescale(SizeF size) {
			// Each offset is multiplied by the scale factor and truncated, so a second call
			// compounds the scaling. For example, a height factor of 1.25 turns 7 into 8.
			_mainOffset=(int)(size.Height*_mainOffset);
			_hideShift=(int)(size.Width*_hideShift);
			_buttonShift=(int)(size.Width*_buttonShift);
			_hideOffset=(int)(size.Height*_hideOffset);
			Adjust();
			}
		public void Adjust() {
			// bl is the left edge for the button checkbox. It stays 0 unless the apply-as panel or
			// the hide checkbox is shown.
			int bl=0;
			int v=labelTop.Bottom+_mainOffset;
			if(_displayInVisible) {
				comboBoxDisplay.Top=v;
				v+=comboBoxDisplay.Height+_mainOffset;
				}
			if(_windowVisible) {
				windowView.Top=v;
				v+=comboBoxDisplay.Height+_mainOffset;
				}
			if(_applyAsVisible) {
				panelApply.Top=v;
				bl=_buttonShift;
				checkBoxHide.Left=_hideShift;
				// A following hide checkbox gets the smaller _hideOffset gap instead of the normal
				// row gap.
				v+=panelApply.Height+(_hidePropertiesVisible?_hideOffset:_mainOffset);
				// Centers the button checkbox vertically beside the radio panel, which puts it on
				// the same row.
				checkBoxButton.Top=panelApply.Top+(panelApply.Height-checkBoxButton.Height)/2;
				}
			else {
				// Without the radio panel, the hide checkbox moves to the left edge and the button
				// checkbox takes the current row.
				checkBoxHide.Left=0;
				checkBoxButton.Top=v;
				}
			if(_hidePropertiesVisible) {
				checkBoxHide.Top=v;
				bl=_buttonShift;
				v+=checkBoxHide.Height+_mainOffset;
				}
			// Reserves a row for the button checkbox when it stands alone.
			if(_asButtonVisible && !_applyAsVisible && !_hidePropertiesVisible)
				v+=checkBoxHide.Height+_mainOffset;
			checkBoxButton.Left=bl;
			_moreHeight=v+panelMode.Height;
			// In Less mode only _moreHeight is updated. ShowMore calls Adjust again to apply the
			// layout.
			if(_lessMode)
				return;
			panelMode.Top=v;
			// If the height is already equal, it is first bumped by one so that the final
			// assignment is a real size change.
			if(Height==_moreHeight)
				Height=_moreHeight+1;
			Height=_moreHeight;
			}
		[RefreshProperties(RefreshProperties.Repaint),DefaultValue(false)]
		public bool LessMode {
			get { return _lessMode; }
			set {
				if(value==_lessMode)
					return;
				if(!AllowMore)
					return;
				_lessMode=value;
				if(value)
					ShowLess();
				else
					ShowMore();
				if(ModeChanged!=null)
					ModeChanged(this,new EventArgs());
				}
			}
		private bool _lessMode=false;
		[RefreshProperties(RefreshProperties.All),DefaultValue(true)]
		public bool AllowMore {
			get { return _allowMore; }
			set {
				if(value==_allowMore)
					return;
				if(!value)
					LessMode=true;
				_allowMore=value;
				buttonMore.Visible=value;
				}
			}
		public bool CanMore {
			get {
				// Hide properties counts only if showing properties is allowed.
				return _displayInVisible || _windowVisible || _applyAsVisible || _asButtonVisible || (_hidePropertiesVisible && _allowShowProperties);
				}
			}
		private void ShowMore() {
			if(!AllowMore)
				return;
			Adjust();
			buttonMore.Image=DialogStorage.GetImage(this,"buttonLess_Image.png");
			buttonMore.Text=UIConst.Name.Less;
			}
		private void ShowLess() {
			// With the designer values this is 7+40=47. The mode panel moves up to where the top
			// separator starts.
			Height=LessHeigh;
			panelMode.Top=labelTop.Top;
			buttonMore.Image=DialogStorage.GetImage(this,"buttonMore_Image.png");
			buttonMore.Text=UIConst.Name.More;
			}
		// Misc layout property accesors
		[Category("Layout")]
		public int ActiveHeight {
			get {
				// Reports the height of whichever mode is active, for callers that size a host
				// around this control.
				if(_lessMode)
					return LessHeigh;
				return MoreHeight;
				}
			}
		[Category("Layout")]
		public int MoreHeight {
			get { return _moreHeight; }
			}
		[Category("Layout")]
		public int LessHeigh {
			get { return labelTop.Top+panelMode.Height; }
			}
		// Window and Display selection
		public string DisplayIn {
			get {
				// Index 1 maps to "dialog" and index 2 maps to "menu". Index 0 and any other
				// index, including -1 with no selection, return an empty string.
				switch(comboBoxDisplay.SelectedIndex) {
					case (int)DisplayInValue.Dialog:
						return "dialog";
					case (int)DisplayInValue.Menu:
						return "menu";
					default:
						return string.Empty;
					}
				}
			set {
				// Matching trims and ignores case, so " Dialog " selects index 1. Any unknown text
				// selects the default entry.
				switch(value.Trim().ToLower()) {
					case "dialog":
						comboBoxDisplay.SelectedIndex=(int)DisplayInValue.Dialog;
						break;
					case "menu":
						comboBoxDisplay.SelectedIndex=(int)DisplayInValue.Menu;
						break;
					default:
						comboBoxDisplay.SelectedIndex=(int)DisplayInValue.Default;
						break;
					}
				}
			}
		public int DisplayInIndex {
			get { return comboBoxDisplay.SelectedIndex; }
			// Raw index, with no mapping to the string values.
			set { comboBoxDisplay.SelectedIndex=value; }
			}
		public IList DisplayInItems {
			get { return comboBoxDisplay.Items; }
			}
		public string Window {
			get { return windowView.Item; }
			set { windowView.Item=value; }
			}
		public ArrayList Windows {
			get { return windowView.UserData; }
			set { windowView.UserData=value; }
			}
		public bool LoadProjectWindows() {
			// These delegate to windowView and return its result unchanged.
			return windowView.LoadProjectData();
			}
		public bool LoadUserWindows(string fileName) {
			return windowView.LoadUserData(fileName);
			}
		public bool SaveUserWindows(string fileName) {
			return windowView.SaveUserData(fileName);
			}
		public bool IsProjectWindow(string window) {
			return windowView.ProjectItemExists(window);
			}
		[DefaultValue(false)]
		public bool AsComment {
			get { return radioAsComment.Checked; }
			set {
				if(value==AsComment)
					return;
				if(value && OnlyAsStyle)
					return;
				if(!value && OnlyAsComment)
					return;
				radioAsComment.Checked=value;
				}
			}
		[DefaultValue(false)]
		public bool OnlyAsComment {
			get { return !radioAsStyle.Enabled; }
			set {
				if(value==OnlyAsComment)
					return;
				radioAsStyle.Enabled=!value;
				checkBoxButton.Enabled=!value;
				if(value)
					AsButton=false;
				}
			}
		[DefaultValue(false)]
		public bool OnlyAsStyle {
			// Disabling the comment radio fires OnlyAsStyleChanged, which forces style mode.
			get { return !radioAsComment.Enabled; }
			set { radioAsComment.Enabled=!value; }
			}
		[DefaultValue(true)]
		public bool HideProperties {
			get { return checkBoxHide.Checked; }
			set { checkBoxHide.Checked=value; }
			}
		[DefaultValue(true)]
		public bool AllowShowProperties {
			get { return _allowShowProperties; }
			set {
				if(value==_allowShowProperties)
					return;
				_allowShowProperties=value;
				if(!value)
					HideProperties=false;
				// While commenting, the hide checkbox's enabled state is left alone because
				// AsCommentChecked manages it.
				if(!AsComment)
					checkBoxHide.Enabled=value;
				}
			}
		[DefaultValue(false)]
		public bool AsButton {
			get { return checkBoxButton.Checked; }
			set { checkBoxButton.Checked=value; }
			}
		internal string AsCommentText {
			get { return radioAsComment.Text; }
			set { radioAsComment.Text=value; }
			}
		internal string AsStyleText {
			get { return radioAsStyle.Text; }
			set { radioAsStyle.Text=value; }
			}
		private void SwitchMode(object sender,EventArgs e) {
			LessMode=!LessMode;
			}
		private void AsCommentChecked(object sender,EventArgs e) {
			// Keeps the style radio opposite to the comment radio. The hide checkbox is enabled
			// only in style mode, and only if properties may be shown.
			bool v=!AsComment;
			radioAsStyle.Checked=v;
			if(_allowShowProperties)
				checkBoxHide.Enabled=v;
			if(AsCommentChanged!=null)
				AsCommentChanged(this,new EventArgs());
			}
		private void OnlyAsCommentChanged(object sender,EventArgs e) {
			// Runs on every Enabled change but acts only when the style radio has just been
			// disabled.
			if(!OnlyAsComment)
				return;
			// The opposite flag is cleared first. Otherwise the AsComment setter would refuse the
			// change while style-only is set.
			if(OnlyAsStyle)
				OnlyAsStyle=false;
			if(!AsComment)
				AsComment=true;
			}
		private void OnlyAsStyleChanged(object sender,EventArgs e) {
			if(!OnlyAsStyle)
				return;
			// As above: comment-only is cleared first, or the AsComment setter would reject false.
			if(OnlyAsComment)
				OnlyAsComment=false;
			if(AsComment)
				AsComment=false;
			}
		// Buttons Adding
		public void AddButton(Button button) {
			// Buttons are placed right to left with the size and Y of buttonMore, 7 pixels apart.
			// For example, with a width of 352 and a button width of 96, the first button lands at
			// X=256 and the second at X=153. Bottom-right anchoring keeps them in place when the
			// control is resized.
			Rectangle r=buttonMore.Bounds;
			r.X=ClientSize.Width-r.Width-_addedOffset;
			_addedOffset+=r.Width+7;
			button.Parent=panelMode;
			button.SetBounds(r.X,r.Y,r.Width,r.Height);
			button.Anchor=AnchorStyles.Bottom|AnchorStyles.Right;
			}
		}
	}
