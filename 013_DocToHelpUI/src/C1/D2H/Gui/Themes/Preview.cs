/*
 * ThemePanels maps each tab page to a helper panel and, when asked to update a tab, calls Update
 * on that panel if it implements IThemePanel. LayoutPanel, CommandPanel and BackgroundPanel (with
 * BackgroundPanelExt) each keep references to controls on an EditDialog. They enable or disable
 * those controls from the dialog's navigator frame position, its theme platform, the selected
 * combo values and the current tree node. Each panel finds its EditDialog through FindForm on a
 * control it is given, so those controls must already sit on the dialog when the panel is wired.
 * Event handlers attached during wiring rerun the same enabling logic whenever the user changes a
 * relevant control.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace C1.D2H.Gui.Themes
{
	/// <summary>
	/// Summary description for ThemePanels.
	/// </summary>
	// Additional windows panels that update controls on tabs 
	// when something is changed
	internal class ThemePanels
	{
		/// <summary>
		/// Keyed by TabPage. Values are stored as plain objects, and only those implementing
		/// IThemePanel are ever updated.
		/// </summary>
		Hashtable _panels;
		public ThemePanels()
		{
			_panels = new Hashtable();
		}
		public void Add(TabPage key, object panel)
		{
			// Hashtable.Add throws ArgumentException on a duplicate key, so each tab page can be
			// registered only once.
			_panels.Add(key, panel);
		}
		public void Update(TabPage key)
		{
			// A tab with no registered panel is a no-op, and so is a registered value that is not
			// an IThemePanel.
			if(!_panels.ContainsKey(key))
				return;
			IThemePanel panel = _panels[key] as IThemePanel;
			if(panel != null)
				panel.Update();
		}
	}

	
	// --- LayoutPanel ---

	/// <summary>
	/// Summary description for LayoutPanel.
	/// </summary>
	internal class LayoutPanel : IThemePanel
	{
		EditDialog _form;
		ComboBox _position;
		Label _positionCaption;
		ComboBox _alignment;
		CheckBox _includeTitle;
		Label _alignmentCaption;
		Label _appearanceHeader, _behaviorHeader;
		CheckBox _nonscrolling;
		SizePanel _size;
		ColorPanel _highlight;

		/// <summary>
		/// Either panel may be null; Update checks each one before touching it.
		/// </summary>
		public LayoutPanel(SizePanel size, ColorPanel highlight)
		{
			this._size = size;
			this._highlight = highlight;
		}
		public void AddBihavior(Label header, CheckBox nonscrolling)
		{
			this._behaviorHeader = header;
			this._nonscrolling = nonscrolling;
		}
		/// <summary>
		/// Must run before Update, which reads _position and its Tag without a null check. The
		/// combo must already be on an EditDialog, because the form is found from it and cast.
		/// </summary>
		public void AddLocation(Label caption, ComboBox position)
		{
			this._position = position;
			this._positionCaption = caption;
			_form = (EditDialog)_position.FindForm();
			// Tag keeps the last known position, starting at DocumentTop, so Update has a value
			// before the user picks one.
			_position.Tag = FramePosition.DocumentTop;

			_positionCaption.Click += new EventHandler(this.SelectPosition);
			_position.SelectedValueChanged += new EventHandler(this.ChangePosition);
		}
		public void AddAppearance(Label header, CheckBox inclideTitle, ComboBox alignment, Label alignmentCaption)
		{
			this._alignment = alignment;
			this._appearanceHeader = header;
			this._includeTitle = inclideTitle;
			this._alignmentCaption = alignmentCaption;

			_alignmentCaption.Click += new EventHandler(this.SelectAlignment);
			_alignment.EnabledChanged += new EventHandler(this.EnableAlignment);
		}
		public void Update()
		{
			int curPosition;
			if(_position.SelectedValue == null)
				curPosition = (int)_position.Tag;	//user didn't select position yet, using old value
			else
				curPosition = (int)_position.SelectedValue;
			// Storing the resolved value means a later null SelectedValue falls back to the last
			// real selection.
			_position.Tag = curPosition;
			FramePosition position = (FramePosition)curPosition;
			// For None, every dependent control is disabled. For a position where
			// Theme.IsSeparateFrame is true, size and highlight are enabled while include-title
			// and nonscrolling are disabled. For any other position the reverse holds.
			bool documentPosition = position != FramePosition.None;
			bool navigatorPosition = !Theme.IsSeparateFrame(position);

			if(_alignment != null) _alignment.Enabled = documentPosition;
			if(_behaviorHeader != null) _behaviorHeader.Enabled = documentPosition;
			if(_size != null) _size.Enabled = documentPosition && !navigatorPosition;
			if(_highlight != null) _highlight.Enbaled = documentPosition && !navigatorPosition;
			if(_includeTitle != null) _includeTitle.Enabled = documentPosition && navigatorPosition;
			if(_nonscrolling != null) 
			{
				// JavaHelp always disables nonscrolling, whatever the position.
				if(_form.Theme.Platform == PlatformConstants.d2hPlatformJavaHelp)
					_nonscrolling.Enabled = false;
				else
					_nonscrolling.Enabled = documentPosition && navigatorPosition;
			}
		}
		void SelectPosition(object sender, EventArgs e)
		{
			_position.Select();
		}
		void SelectAlignment(object sender, EventArgs e)
		{
			_alignment.Select();
		}
		void ChangePosition(object sender, EventArgs e)
		{
			this.Update();
		}
		/// <summary>
		/// Wired to the alignment combo's EnabledChanged, so the Enabled change made in Update
		/// cascades to the caption and the appearance header.
		/// </summary>
		void EnableAlignment(object sender, EventArgs e)
		{
			bool enable = _alignment.Enabled;
			_alignmentCaption.Enabled = enable;
			_appearanceHeader.Enabled = enable;
		}
	}

	// --- CommandPanel ---

	/// <summary>
	/// Summary description for CommandPanel.
	/// </summary>
	internal class CommandPanel : IThemePanel
	{
		/// <summary>
		/// Passed to the image panel as the folder its image picker starts in.
		/// </summary>
		const string InitialSubDirectory = "ButtonsAndIcons";
		bool _canInherit;
		TextBox _name;
		ComboBox _style;
		EditDialog _form;
		CheckBox _inherit;
		Label _nameCaption, _styleCaption;
		FontPanel _fontPanel;
		ImagePanel _imagePanel;

		/// <summary>
		/// Without the inherit checkbox, _form stays null, Update returns at once and no control
		/// events are wired.
		/// </summary>
		public CommandPanel(FontPanel fontPanel)
		{
			this.Initialize(null, null, null, null, null, fontPanel, null);
		}
		public CommandPanel(FontPanel fontPanel, ImagePanel imagePanel)
		{
			this.Initialize(null, null, null, null, null, fontPanel, imagePanel);
		}
		public CommandPanel(
			  ComboBox style
			, TextBox name
			, Label styleCaption
			, Label nameCaption
			, CheckBox inherit
			, FontPanel fontPanel
			, ImagePanel imagePanel)
		{
			this.Initialize(style, name, styleCaption, nameCaption, inherit, fontPanel, imagePanel);
		}
		void Initialize(
			  ComboBox style
			, TextBox name
			, Label styleCaption
			, Label nameCaption
			, CheckBox inherit
			, FontPanel fontPanel
			, ImagePanel imagePanel)
		{
			_canInherit = true;
			_name = name;
			_style = style;
			_inherit = inherit;
			_fontPanel = fontPanel;
			_imagePanel = imagePanel;
			_nameCaption = nameCaption;
			_styleCaption = styleCaption;
			// The dialog is reached only through the inherit checkbox.
			if(_inherit != null)
				_form = (EditDialog)_inherit.FindForm();
			if(_imagePanel != null)
				_imagePanel.SetInitialSubDirectory(InitialSubDirectory);
			this.SetEvents();
		}
		private void SetEvents()
		{
			if(_style != null) _style.SelectedIndexChanged += new EventHandler(this.ChangeStyle);
			if(_nameCaption != null) _nameCaption.Click += new EventHandler(this.SelectName);
			if(_styleCaption != null) _styleCaption.Click += new EventHandler(this.SelectStyle);
			if(_inherit != null) _inherit.CheckedChanged += new EventHandler(this.ChangeInherit);
			if(_name != null)
			{
				_name.TextChanged += new EventHandler(this.ChangeName);
				// EnabledChanged is routed here too, so when ChangeInherit toggles the name box,
				// its caption and the font panel follow.
				_name.EnabledChanged += new EventHandler(this.ChangeName);
			}
		}
		public void Update()
		{
			if(_form == null)
				return;
			// Inheritance is allowed when the current tree node's key has the file name "SyncToc"
			// (for example "Buttons\SyncToc"), compared case-sensitively. It is also allowed when
			// the navigator position is anything but None.
			FramePosition curType = _form.NavigatorPosition;
			TreeNode curNode = _form.GetCurrentNode();
			_canInherit = false;
			if(curNode != null && curNode.Tag != null && curNode.Tag is EditDialog.TreeNodeTag)
			{
				EditDialog.TreeNodeTag tag = (EditDialog.TreeNodeTag)curNode.Tag;
				string key = tag.Key;
				key = Path.GetFileName(key);
				_canInherit = (string.Compare(key, "SyncToc") == 0);
			}
			if(!_canInherit)
				_canInherit = (curType != FramePosition.None);
			// The style combo follows _canInherit, and so do the previewers registered under
			// "Disabled" in the font and image panels.
			_style.Enabled = _canInherit;
			if(_fontPanel != null)
			{
				FontPreviewer disabled = _fontPanel["Disabled"];
				if(disabled != null)
					disabled.CanEnable = _canInherit;
			}
			if(_imagePanel != null)
			{
				ImagePreviewer disabledImg = _imagePanel["Disabled"];
				if(disabledImg != null)
					disabledImg.CanEnable = _canInherit;
			}
			// Called directly with null arguments to recompute the font and image panels from the
			// new enabled state.
			this.ChangeStyle(_style, null);
		}
		void SelectStyle(object sender, EventArgs e)
		{
			_style.Select();
		}
		void SelectName(object sender, EventArgs e)
		{
			_name.Select();
		}
		void ChangeInherit(object sender, EventArgs e)
		{
			if(_canInherit)
				_name.Enabled = !_inherit.Checked;
		}
		void ChangeName(object sender, EventArgs e)
		{
			bool enable = _name.Enabled;
			_nameCaption.Enabled = enable;
			// The font panel needs a selected style other than 1 (image only) and a non-empty
			// name.
			_fontPanel.Enabled = (_style.SelectedValue != null && (int)_style.SelectedValue != 1 && _name.Text != string.Empty);
		}
		void ChangeStyle(object sender, EventArgs e)
		{
			// With nothing selected yet, the panels keep their current state.
			if(_style.SelectedValue == null)
				return;
			bool hasFont = false;
			bool hasImage = false;
			// A disabled style combo leaves both flags false and disables both panels. Example:
			// style 2 with name "Print" enables font and image; the same style with an empty name
			// enables only the image panel. Values other than 0–2 disable both.
			bool enable = _style.Enabled;
			_styleCaption.Enabled = enable;
			if(enable)
			{
				// value == 0 - Text Only
				// value == 1 - Image Only
				// value == 2 - Images and Text
				switch((int)_style.SelectedValue)
				{
					case 0:
						hasFont = true;
						break;
					case 1:
						hasImage = true;
						break;
					case 2:
						hasFont = true;
						hasImage = true;
						break;
				}
			}
			_fontPanel.Enabled = hasFont && _name.Text != string.Empty;
			if(_imagePanel != null)
				_imagePanel.Enabled = hasImage;
		}
		void EnableInherit(bool state)
		{
			if(_inherit == null)
				return;
			// A request to enable is reduced to whether inheritance is currently possible.
			if(state)
				state = _canInherit;
			_inherit.Enabled = state;
		}
		void EnableName(bool state)
		{
			if(_name == null)
				return;
			// When inheritance is possible, enabling the name box only succeeds while the inherit
			// checkbox is unchecked.
			if(state && _canInherit)
				state = !_inherit.Checked;
			_name.Enabled = state;
		}
	}
	
	// --- BackgroundPanel ---

	/// <summary>
	/// Summary description for BackgroundPanel.
	/// </summary>
	internal class BackgroundPanel : IThemePanel
	{
		/// <summary>
		/// Passed to the image panel as the folder its image picker starts in.
		/// </summary>
		const string InitialSubDirectory = "Backgrounds";
		/// <summary>
		/// The two shorter constructors set this to false, which makes Update return immediately.
		/// </summary>
		bool _canUpdate;
		protected EditDialog _form;
		CheckBox _inherit;
		ColorPanel _color;
		protected ImagePanel _image;

		public BackgroundPanel(ColorPanel color, ImagePanel image)
		{
			this.Initialize(color, image, null, false);
		}
		public BackgroundPanel(ColorPanel color, ImagePanel image, CheckBox inherit)
		{
			this.Initialize(color, image, inherit, false);
		}
		public BackgroundPanel(ColorPanel color, ImagePanel image, CheckBox inherit, bool canUpdate)
		{
			this.Initialize(color, image, inherit, canUpdate);
		}
		void Initialize(ColorPanel color, ImagePanel image, CheckBox inherit, bool canUpdate)
		{
			_color = color;
			_image = image;
			_inherit = inherit;
			_canUpdate = canUpdate;
			// The image panel is dereferenced unconditionally, so it must not be null.
			_image.SetInitialSubDirectory(InitialSubDirectory);
			if(_inherit != null)
			{
				_form = (EditDialog)_inherit.FindForm();
				_inherit.CheckedChanged += new EventHandler(this.ChangeInherit);
			}
		}
		/// <summary>
		/// Checks run in order: updating allowed, inherit checkbox present, navigator position not
		/// None, platform not JavaHelp. Only if all pass does it move on to the inherit logic.
		/// </summary>
		public virtual void Update()
		{
			//ignore update if we can't update
			if(!_canUpdate)
				return;

			if(_inherit == null)
				return;
			if(_form.NavigatorPosition == FramePosition.None)
			{
				Disable();
				return;
			}
			if(_form.Theme.Platform == PlatformConstants.d2hPlatformJavaHelp)
			{
				Disable();
				return;
			}
			UpdateInherit();
		}
		protected virtual void ChangeInherit(object sender, EventArgs e)
		{
			// A disabled inherit checkbox leaves color and image editable whatever its check
			// state. An enabled one makes them editable only while unchecked.
			bool enable = true;
			if(_inherit.Enabled)
				enable = !_inherit.Checked;
			_color.Enbaled = enable;
			_image.Enabled = enable;
		}
		protected virtual void Disable()
		{
			_color.Enbaled = false;
			_image.Enabled = false;
			_inherit.Enabled = false;
		}
		void UpdateInherit()
		{
			// Inheriting is offered unless Theme.IsNonDocumentFrame reports the navigator
			// position. ChangeInherit then reapplies the color and image state.
			_inherit.Enabled = !Theme.IsNonDocumentFrame(_form.NavigatorPosition);
			this.ChangeInherit(_inherit, null);
		}
	}

	// --- BackgroundPanelExt ---

	/// <summary>
	/// Summary description for BackgroundPanelExt.
	/// </summary>
	internal class BackgroundPanelExt : BackgroundPanel
	{
		ColorPanel _btnColor;
		public BackgroundPanelExt(ColorPanel color, ColorPanel btnColor, ImagePanel image, CheckBox inherit, bool canUpdate) : base(color, image, inherit, canUpdate)
		{
			_btnColor = btnColor;
		}
		/// <summary>
		/// Runs after base.Update, so this assignment sets the final state of the button color,
		/// even after Disable has cleared it. Only Left, Top and Bottom positions enable it.
		/// </summary>
		public override void Update()	// Enhance color for toc entries
		{
			base.Update();
			_btnColor.Enbaled = (_form.NavigatorPosition == FramePosition.Left) 
				|| (_form.NavigatorPosition == FramePosition.Top) 
				|| (_form.NavigatorPosition == FramePosition.Bottom);
		}
		protected override void ChangeInherit(object sender, EventArgs e)
		{
			base.ChangeInherit (sender, e);
		}
		protected override void Disable()
		{
			base.Disable ();
			_btnColor.Enbaled = false;
		}
	}
}
