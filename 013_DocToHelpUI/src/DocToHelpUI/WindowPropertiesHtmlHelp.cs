/*
 * Builds the HTML Help window property panel on top of the inherited panel. The constructor adds a
 * caption row and four checks to the inherited base group. It then adds a collapsible Buttons
 * group with twelve button checks and two jump buttons, each with caption and URL rows.
 * LoadWindowData fills these controls from the current window after the inherited load,
 * SaveWindowData copies the five text boxes back, and Reset empties them. Checks are loaded and
 * cleared per group through LoadChecks and ClearChecks rather than through fields, so a new check
 * needs only another AddCheck call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Window properties of an HTML Help target: the caption and behaviour of the window, its
	/// position, its navigation pane and its toolbar buttons (two of them jumping to a URL).
	/// </summary>
	[ToolboxItem(false)]
	public class WindowPropertiesHtmlHelp : WindowPropertiesJavaHelp
	{
		private TextBox _txtCaption;
		private CollapsibleGroupBox groupBoxButtons;
		private TextBox _txtJump1Caption;
		private TextBox _txtJump1URL;
		private TextBox _txtJump2Caption;
		private TextBox _txtJump2URL;

		public WindowPropertiesHtmlHelp()
		{
			// Layout is suspended while the rows are added and resumed with false, so no layout
			// pass runs for each new control or right at the end.
			this.SuspendLayout();
			this._txtCaption = new TextBox();
			AddRow(this.groupBoxBase, "Caption:", this._txtCaption);
			AddCheck(this.groupBoxBase, "Always on top", "AlwaysOnTop");
			AddCheck(this.groupBoxBase, "Maximized", "Maximized");
			AddCheck(this.groupBoxBase, "Remember position", "SaveUserPosition");
			AddCheck(this.groupBoxBase, "Global", "Global");

			this.groupBoxButtons = AddGroup(this, "groupBoxButtons", "Buttons");
			AddCheck(this.groupBoxButtons, "Hide/Show", "ShowHideShowButton");
			AddCheck(this.groupBoxButtons, "Locate", "ShowLocateButton");
			AddCheck(this.groupBoxButtons, "Back", "ShowBackButton");
			AddCheck(this.groupBoxButtons, "Forward", "ShowForwardButton");
			AddCheck(this.groupBoxButtons, "Previous", "ShowPreviousButton");
			AddCheck(this.groupBoxButtons, "Next", "ShowNextButton");
			AddCheck(this.groupBoxButtons, "Stop", "ShowStopButton");
			AddCheck(this.groupBoxButtons, "Refresh", "ShowRefreshButton");
			AddCheck(this.groupBoxButtons, "Home", "ShowHomeButton");
			AddCheck(this.groupBoxButtons, "Font", "ShowFontButton");
			AddCheck(this.groupBoxButtons, "Print", "ShowPrintButton");
			AddCheck(this.groupBoxButtons, "Options", "ShowOptionsButton");
			AddCheck(this.groupBoxButtons, "Jump 1", "ShowJump1Button");
			this._txtJump1Caption = new TextBox();
			AddRow(this.groupBoxButtons, "Jump 1 caption:", this._txtJump1Caption);
			this._txtJump1URL = new TextBox();
			AddRow(this.groupBoxButtons, "Jump 1 URL:", this._txtJump1URL);
			AddCheck(this.groupBoxButtons, "Jump 2", "ShowJump2Button");
			this._txtJump2Caption = new TextBox();
			AddRow(this.groupBoxButtons, "Jump 2 caption:", this._txtJump2Caption);
			this._txtJump2URL = new TextBox();
			AddRow(this.groupBoxButtons, "Jump 2 URL:", this._txtJump2URL);
			// Puts the navigation pane group in front of the Buttons group in the z-order; in
			// Windows Forms the z-order also decides the layout order of docked controls.
			this.groupBoxNavigationPane.BringToFront();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Hidden from the property grid and from designer serialization; it passes straight
		/// through to the Buttons group's Collapsed state, so the caller can keep and restore it.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ButtonsGroupCollapsed
		{
			get { return this.groupBoxButtons.Collapsed; }
			set { this.groupBoxButtons.Collapsed = value; }
		}

		protected override bool HasNavigationPane
		{
			get { return true; }
		}

		public override void LoadWindowData()
		{
			base.LoadWindowData();
			// A disabled panel keeps what the inherited load left and skips this target's fields.
			if (!this.Enabled)
				return;
			// _loading marks the span in which controls are filled from the window; it is cleared
			// only after the last text box is set.
			_loading = true;
			D2HWindow window = this.Window;
			LoadChecks(this.groupBoxBase, window);
			LoadChecks(this.groupBoxButtons, window);
			this._txtCaption.Text = window.Caption;
			this._txtJump1Caption.Text = window.Jump1Caption;
			this._txtJump1URL.Text = window.Jump1URL;
			this._txtJump2Caption.Text = window.Jump2Caption;
			this._txtJump2URL.Text = window.Jump2URL;
			_loading = false;
		}

		public override bool SaveWindowData()
		{
			// If the inherited save refuses, nothing is written and false is passed on. A null
			// window counts as success with nothing to save. Only the text boxes are copied here.
			if (!base.SaveWindowData())
				return false;
			D2HWindow window = this.Window;
			if (window == null)
				return true;
			window.Caption = this._txtCaption.Text;
			window.Jump1Caption = this._txtJump1Caption.Text;
			window.Jump1URL = this._txtJump1URL.Text;
			window.Jump2Caption = this._txtJump2Caption.Text;
			window.Jump2URL = this._txtJump2URL.Text;
			return true;
		}

		protected override void Reset()
		{
			base.Reset();
			ClearChecks(this.groupBoxBase);
			ClearChecks(this.groupBoxButtons);
			foreach (TextBox box in new TextBox[] { _txtCaption, _txtJump1Caption, _txtJump1URL, _txtJump2Caption, _txtJump2URL })
				box.Text = string.Empty;
		}
	}
}
