/*
 * Builds the WinHelp window property panel over the inherited position panel, using the static
 * AddRow, AddCheck, AddGroup, LoadChecks and ClearChecks helpers of WindowPropertiesJavaHelp. The
 * constructor adds a caption row and four checks to the base group, then collapsible Buttons,
 * Color and Advanced groups. LoadWindowData fills every control from the current window. Each
 * color button shows its color as its background and writes a new color to the window as soon as
 * the color dialog is confirmed, so SaveWindowData copies only the caption and the macro. Reset
 * returns every control to empty or to the default button color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Window properties of a WinHelp target: the caption and behaviour of the window, its
	/// position, its buttons, the colors of its regions and the macro it runs.
	/// </summary>
	[ToolboxItem(false)]
	public class WindowPropertiesWinHelp : WindowPropertiesPosition
	{
		private TextBox _txtCaption;
		private CollapsibleGroupBox groupBoxButtons;
		private CollapsibleGroupBox groupBoxColor;
		private CollapsibleGroupBox groupBoxAdvanced;
		private Button _btnNonscrollingColor;
		private Button _btnTopicColor;
		private TextBox _txtMacro;

		public WindowPropertiesWinHelp()
		{
			this.SuspendLayout();
			this._txtCaption = new TextBox();
			WindowPropertiesJavaHelp.AddRow(this.groupBoxBase, "Caption:", this._txtCaption);
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxBase, "Always on top", "AlwaysOnTop");
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxBase, "Maximized", "Maximized");
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxBase, "Adjust for screen size", "AdjustForScreenSize");
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxBase, "Auto-size height", "AutoSizeHeight");

			this.groupBoxButtons = WindowPropertiesJavaHelp.AddGroup(this, "groupBoxButtons", "Buttons");
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxButtons, "Contents", "ShowContentsButton");
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxButtons, "Index", "ShowIndexButton");
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxButtons, "Help Topics", "ShowHelpTopicsButton");
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxButtons, "Find", "ShowFindButton");
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxButtons, "Print", "ShowPrintButton");
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxButtons, "Back", "ShowBackButton");
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxButtons, "Options", "ShowOptionsButton");
			WindowPropertiesJavaHelp.AddCheck(this.groupBoxButtons, "Browse buttons", "ShowBrowseButtons");

			this.groupBoxColor = WindowPropertiesJavaHelp.AddGroup(this, "groupBoxColor", "Color");
			this._btnNonscrollingColor = new Button();
			// Both color buttons share one Click handler, which tells them apart by sender.
			this._btnNonscrollingColor.Click += new EventHandler(this.color_Click);
			WindowPropertiesJavaHelp.AddRow(this.groupBoxColor, "Nonscrolling region:", this._btnNonscrollingColor);
			this._btnTopicColor = new Button();
			this._btnTopicColor.Click += new EventHandler(this.color_Click);
			WindowPropertiesJavaHelp.AddRow(this.groupBoxColor, "Topic region:", this._btnTopicColor);

			this.groupBoxAdvanced = WindowPropertiesJavaHelp.AddGroup(this, "groupBoxAdvanced", "Advanced");
			this._txtMacro = new TextBox();
			WindowPropertiesJavaHelp.AddRow(this.groupBoxAdvanced, "Macro:", this._txtMacro);
			this.ResumeLayout(false);
		}

		#region properties

		/// <summary>
		/// Each of these three properties is hidden from the property grid and from designer
		/// serialization and passes straight through to one group's Collapsed state.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ButtonsGroupCollapsed
		{
			get { return this.groupBoxButtons.Collapsed; }
			set { this.groupBoxButtons.Collapsed = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ColorGroupCollapsed
		{
			get { return this.groupBoxColor.Collapsed; }
			set { this.groupBoxColor.Collapsed = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AdvancedGroupCollapsed
		{
			get { return this.groupBoxAdvanced.Collapsed; }
			set { this.groupBoxAdvanced.Collapsed = value; }
		}

		/// <summary>
		/// True while the controls are filled from the window.
		/// </summary>
		internal bool Loading
		{
			get { return _loading; }
		}

		#endregion

		#region methods

		public override void LoadWindowData()
		{
			base.LoadWindowData();
			// A disabled panel skips this target's fields after the inherited load.
			if (!this.Enabled)
				return;
			_loading = true;
			D2HWindow window = this.Window;
			WindowPropertiesJavaHelp.LoadChecks(this.groupBoxBase, window);
			WindowPropertiesJavaHelp.LoadChecks(this.groupBoxButtons, window);
			this._txtCaption.Text = window.Caption;
			this._txtMacro.Text = window.WinHelpMacro;
			// The button's background is the only place the panel holds each color.
			this._btnNonscrollingColor.BackColor = window.NonscrollingColor;
			this._btnTopicColor.BackColor = window.TopicColor;
			_loading = false;
		}

		public override bool SaveWindowData()
		{
			// Nothing is written when the inherited save refuses, and a null window counts as
			// success. The colors are already on the window from color_Click.
			if (!base.SaveWindowData())
				return false;
			D2HWindow window = this.Window;
			if (window == null)
				return true;
			window.Caption = this._txtCaption.Text;
			window.WinHelpMacro = this._txtMacro.Text;
			return true;
		}

		protected override void Reset()
		{
			base.Reset();
			WindowPropertiesJavaHelp.ClearChecks(this.groupBoxBase);
			WindowPropertiesJavaHelp.ClearChecks(this.groupBoxButtons);
			this._txtCaption.Text = string.Empty;
			this._txtMacro.Text = string.Empty;
			// SystemColors.Control is the standard button face, so a reset button looks uncolored.
			this._btnNonscrollingColor.BackColor = SystemColors.Control;
			this._btnTopicColor.BackColor = SystemColors.Control;
		}

		private void color_Click(object sender, EventArgs e)
		{
			// Without a window there is nowhere to store the color, so no dialog opens.
			D2HWindow window = this.Window;
			if (window == null)
				return;
			Button button = (Button)sender;
			using (ColorDialog dlg = new ColorDialog())
			{
				// The dialog opens on the button's current color. Cancel or any other non-OK close
				// leaves both the button and the window unchanged.
				dlg.Color = button.BackColor;
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				button.BackColor = dlg.Color;
				// Any sender other than the topic button is taken as the nonscrolling button; this
				// holds because only these two buttons use this handler.
				if (button == this._btnTopicColor)
					window.TopicColor = dlg.Color;
				else
					window.NonscrollingColor = dlg.Color;
			}
		}

		#endregion
	}
}
