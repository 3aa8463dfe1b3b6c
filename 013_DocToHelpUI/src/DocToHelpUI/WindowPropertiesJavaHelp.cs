using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Window properties of a JavaHelp or NetHelp target: the name and the position of the window.
	/// The navigation pane group is shown by the HTML Help page, whose windows have one.
	/// </summary>
	[ToolboxItem(false)]
	public class WindowPropertiesJavaHelp : WindowPropertiesPosition
	{
		/// <summary>
		/// The navigation pane of a tri-pane window.
		/// </summary>
		protected CollapsibleGroupBox groupBoxNavigationPane;

		/// <summary>
		/// The width of the navigation pane.
		/// </summary>
		protected NumericUpDown _updownNavigationPaneWidth;

		public WindowPropertiesJavaHelp()
		{
			this.SuspendLayout();
			this.groupBoxNavigationPane = AddGroup(this, "groupBoxNavigationPane", "Navigation Pane");
			AddCheck(this.groupBoxNavigationPane, "Tri-pane window", "TriPaneWindow");
			AddCheck(this.groupBoxNavigationPane, "Search tab", "SearchTab");
			AddCheck(this.groupBoxNavigationPane, "Advanced search", "SearchTabAdvanced");
			AddCheck(this.groupBoxNavigationPane, "Favorites tab", "FavoritesTab");
			AddCheck(this.groupBoxNavigationPane, "Hide navigation pane", "HideNavigationPane");
			AddCheck(this.groupBoxNavigationPane, "Auto-hide navigation pane", "AutoHideNavigationPane");
			AddCheck(this.groupBoxNavigationPane, "Synchronize navigation pane", "AutoSyncNavigationPane");
			this._updownNavigationPaneWidth = new NumericUpDown();
			this._updownNavigationPaneWidth.Maximum = 10000;
			this._updownNavigationPaneWidth.Name = "_updownNavigationPaneWidth";
			this._updownNavigationPaneWidth.ValueChanged += new EventHandler(this._updownNavigationPaneWidth_ValueChanged);
			AddRow(this.groupBoxNavigationPane, "Pane width:", this._updownNavigationPaneWidth);
			this.groupBoxNavigationPane.Visible = HasNavigationPane;
			this.ResumeLayout(false);
		}

		#region properties

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NavigationPaneGroupCollapsed
		{
			get { return this.groupBoxNavigationPane.Collapsed; }
			set { this.groupBoxNavigationPane.Collapsed = value; }
		}

		/// <summary>
		/// Whether the windows of the target have a navigation pane.
		/// </summary>
		protected virtual bool HasNavigationPane
		{
			get { return false; }
		}

		#endregion

		#region methods

		public override void LoadWindowData()
		{
			base.LoadWindowData();
			if (!this.Enabled || !HasNavigationPane)
				return;
			_loading = true;
			LoadChecks(this.groupBoxNavigationPane, this.Window);
			this._updownNavigationPaneWidth.Value = Math.Min(this._updownNavigationPaneWidth.Maximum, Math.Max(0, this.Window.NavigationPaneWidth));
			_loading = false;
		}

		protected override void Reset()
		{
			base.Reset();
			ClearChecks(this.groupBoxNavigationPane);
			this._updownNavigationPaneWidth.Value = 0;
		}

		private void _updownNavigationPaneWidth_ValueChanged(object sender, EventArgs e)
		{
			if (!_loading && _window != null && HasNavigationPane)
				_window.NavigationPaneWidth = (int)this._updownNavigationPaneWidth.Value;
		}

		#endregion

		#region group building (shared by the window pages)

		/// <summary>
		/// Adds a collapsible group below the page's groups.
		/// </summary>
		internal static CollapsibleGroupBox AddGroup(Control page, string name, string text)
		{
			CollapsibleGroupBox group = new CollapsibleGroupBox();
			group.Name = name;
			group.Text = text;
			group.Dock = DockStyle.Top;
			group.Height = 22;
			page.Controls.Add(group);
			group.BringToFront();
			return group;
		}

		/// <summary>
		/// Adds a check box for a true/false property of the window (named in its Tag); a click
		/// sets the property at once.
		/// </summary>
		internal static CheckBox AddCheck(CollapsibleGroupBox group, string text, string property)
		{
			CheckBox check = new CheckBox();
			check.AutoSize = true;
			check.Text = text;
			check.Tag = property;
			check.Name = "_chk" + property;
			check.CheckedChanged += new EventHandler(check_CheckedChanged);
			AddRow(group, null, check);
			return check;
		}

		/// <summary>
		/// Adds a control (with a label before it) on a new row of a group.
		/// </summary>
		internal static void AddRow(CollapsibleGroupBox group, string label, Control control)
		{
			int top = group.Height - 2;
			if (label != null)
			{
				Label lbl = new Label();
				lbl.AutoSize = true;
				lbl.Text = label;
				lbl.Location = new Point(17, top + 3);
				group.Controls.Add(lbl);
				control.Location = new Point(133, top);
				control.Width = Math.Max(80, group.Width - 140);
				control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			}
			else
				control.Location = new Point(17, top);
			group.Controls.Add(control);
			group.Height = top + 26;
		}

		/// <summary>
		/// Fills the check boxes of a group from the window.
		/// </summary>
		internal static void LoadChecks(Control group, D2HWindow window)
		{
			foreach (Control control in group.Controls)
			{
				CheckBox check = control as CheckBox;
				if (check != null && check.Tag is string)
					check.Checked = (bool)Property(check).GetValue(window, null);
			}
		}

		internal static void ClearChecks(Control group)
		{
			foreach (Control control in group.Controls)
				if (control is CheckBox)
					((CheckBox)control).Checked = false;
		}

		private static PropertyInfo Property(CheckBox check)
		{
			return typeof(D2HWindow).GetProperty((string)check.Tag);
		}

		private static void check_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox check = (CheckBox)sender;
			WindowPropertiesBase page = FindPage(check);
			if (page == null || page.Window == null || !page.Enabled || IsLoading(page))
				return;
			Property(check).SetValue(page.Window, check.Checked, null);
		}

		private static WindowPropertiesBase FindPage(Control control)
		{
			while (control != null && !(control is WindowPropertiesBase))
				control = control.Parent;
			return (WindowPropertiesBase)control;
		}

		private static bool IsLoading(WindowPropertiesBase page)
		{
			WindowPropertiesJavaHelp java = page as WindowPropertiesJavaHelp;
			if (java != null)
				return java._loading;
			WindowPropertiesWinHelp win = page as WindowPropertiesWinHelp;
			return win != null && win.Loading;
		}

		#endregion
	}
}
