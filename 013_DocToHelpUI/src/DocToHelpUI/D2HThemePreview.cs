/*
 * Shows a generated preview of a help target's theme in an embedded web browser and lets the user
 * pick, add, edit or delete themes. The constructor builds the preview engine from target and
 * project properties, fills the theme combo, and gives the browser's ActiveX object its own client
 * site. Toolbar buttons, form keys and browser keys all pass through CheckThemeDirectoryAccess
 * before reaching AddNewTheme, EditTheme or DeleteTheme, which refresh the combo and notify the
 * project. The main form's UpdateThemes event, subscribed in OnLoad and removed in OnClosed,
 * brings theme deletions into UpdateThemes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using C1.Util;
using C1.D2H;
using C1.D2H.Gui.Themes;
using Native.Html;

using Res = DocToHelpUI.Properties.Resources;

namespace DocToHelpUI
{
	public partial class D2HThemePreview : Form
	{
		#region Fields

		private D2HProject _project;
		private D2HTarget _target;
		private D2HTargetTheme _targetTheme;

		private ThemeEditor _themeEditor;
		/// <summary>
		/// Generates the preview pages the browser navigates to; it is closed in
		/// ThemePreview_FormClosed.
		/// </summary>
		private ThemePreview _themePreviewEngine;
		private FormSettingsBase _settings;
		private NativeMethods.IOleObject _oleObject;

		/// <summary>
		/// Stays false until the first preview in ThemePreview_Load, so combo selection changes
		/// made while the dialog is being built do not regenerate the preview.
		/// </summary>
		private bool isLoaded;

		#endregion

		#region Construction

		/// <summary>
		/// Creates a new instance of D2HThemePreview.
		/// </summary>
		public D2HThemePreview(D2HProject project, D2HTarget target, string currentTheme)
		{
			isLoaded = false;
			_project = project;
			_target = target;
			_targetTheme = _target.Theme;
			_themeEditor = null;
			_themePreviewEngine = new ThemePreview();
			// CreateThemeProperties reads _target and _project, so both must be assigned before
			// this call.
			_themePreviewEngine.Init(CreateThemeProperties());

			InitializeComponent();
			
			// Runs after InitializeComponent because it needs the combo; any selection change it
			// causes is ignored because isLoaded is still false.
			InitThemeList(currentTheme);
			this.Font = UIUtils.GetDefaultFont();
			ToolStripProfessionalRenderer tspr = new ToolStripProfessionalRenderer();
			tspr.RoundedEdges = false;
			toolStripTheme.Renderer = tspr;

			webBrowserThemePreview.PreviewKeyDown += new PreviewKeyDownEventHandler(webBrowserThemePreview_PreviewKeyDown);
			browserPanel.Paint += new PaintEventHandler(browserPanel_Paint);

			_settings = new FormSettingsBase(this);

			try
			{
				// The as cast yields null when the instance is not an IOleObject, and the null
				// check below then skips setting the client site.
				_oleObject = webBrowserThemePreview.ActiveXInstance as NativeMethods.IOleObject;
			}
			catch (NotSupportedException)
			{
				// a browser that is no ActiveX control has no client site to set
			}
			if (_oleObject != null)
				_oleObject.SetClientSite(new HTMLDocumentSite(webBrowserThemePreview));
		}

		/// <summary>
		/// Creates a new instance of D2HThemePreview with project's info.
		/// </summary>
		public D2HThemePreview(D2HTarget target) : this(target.Project, target, target.Theme.Value)
		{
		}

		#endregion

		#region Public Properties/Methods

		public string Theme
		{
			// Falls back to the target's stored theme when nothing is selected, for example when
			// InitThemeList found no match.
			get { return (string.IsNullOrEmpty(toolStripThemeListComboBox.Text)) ? _targetTheme.Value : toolStripThemeListComboBox.Text; }
		}

		public string AddNewTheme()
		{
			return AddNewTheme(_targetTheme.GetFullThemePath(Theme));
		}

		public bool EditCurrentTheme()
		{
			return EditTheme(_targetTheme.GetFullThemePath(Theme));
		}

		/// <summary>
		/// Returns true only when the theme path is accessible; on failure the rights message is
		/// shown only when CheckForAdminRole returns true, and false is returned either way.
		/// </summary>
		public bool CheckThemeDirectoryAccess()
		{
			string themeDir = _targetTheme.GetFullThemePath(Theme);
			if (FilePermissions.CheckFileAccess(themeDir, true))
				return true;
			if (!Permissions.CheckForAdminRole())
				return false;
			MessageBox.Show(string.Format(D2HConst.NotEnoughRights, themeDir), D2HConst.D2HProductName,
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return false;
		}

		#endregion

		#region Protected Overrided Methods

		/// <summary>
		/// KeyPreview is set, so the form sees these keys before its child controls; only
		/// unmodified Insert, F2 and Delete are handled, and Insert adds a theme without opening
		/// the editor.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.Modifiers == Keys.None)
			{
				switch (e.KeyCode)
				{
					case Keys.Insert:
						if (CheckThemeDirectoryAccess())
							AddNewTheme();
						break;
					case Keys.F2:
						if (CheckThemeDirectoryAccess())
							EditTheme(_targetTheme.GetFullThemePath(Theme));
						break;
					case Keys.Delete:
						if (CheckThemeDirectoryAccess())
							DeleteTheme(_targetTheme.GetFullThemePath(Theme), Theme);
						break;
				}
			}
			base.OnKeyDown(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			D2HMainForm.FindMainForm().UpdateThemes += new EventHandler(D2HThemePreview_UpdateThemes);
			D2HMainForm.SetVisualStyle(this);

			_settings.SettingsKey = this.GetType().ToString();
			_settings.Load();
			
			base.OnLoad(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			_settings.Save();

			// Delegate removal matches on target and method, so a new delegate instance still
			// unsubscribes the handler added in OnLoad.
			D2HMainForm.FindMainForm().UpdateThemes -= new EventHandler(D2HThemePreview_UpdateThemes);

			base.OnClosed(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);

			// release COM-object
			if (_oleObject != null)
				Marshal.ReleaseComObject(_oleObject);
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Selects the first theme equal to currentValue, or the first theme in the list when
		/// currentValue is empty. With themes A, B, C: "" selects A, "B" selects B, "X" leaves the
		/// text empty. A null currentValue throws on Length.
		/// </summary>
		private void InitThemeList(string currentValue)
		{
			bool isFound = false;
			string fullPath = string.Empty;
			
			toolStripThemeListComboBox.Items.Clear();
			foreach (string theme in _targetTheme.ThemeList)
			{
				toolStripThemeListComboBox.Items.Add(theme);
				if (!isFound)
				{
					if (currentValue.Length == 0 || theme == currentValue)
					{
						fullPath = theme;
						isFound = true;
					}
				}
			}
			toolStripThemeListComboBox.Text = fullPath;
		}

		/// <summary>
		/// A null or empty result from the editor means nothing was added; otherwise the list is
		/// rebuilt with the new theme's short path so it becomes the selection.
		/// </summary>
		private string AddNewTheme(string baseTheme)
		{
			if (_themeEditor == null)
				_themeEditor = new ThemeEditor();

			string newTheme = _themeEditor.AddNew(baseTheme);
			if (newTheme != null && newTheme.Length > 0)
			{
				InitThemeList(_targetTheme.GetShortThemePath(newTheme));
				_project.RaiseThemesChanged(_target);

				D2HMainForm.FindMainForm().AppWrapper.UpdateThemesList(string.Empty);
			}

			return newTheme;
		}

		private bool EditTheme(string theme)
		{
			D2HMainForm mf = D2HMainForm.FindMainForm();
			bool isPredefined;
			try
			{
				// IsPredefined throws for a folder without theme properties; that error is shown
				// and nothing is edited.
				isPredefined = C1.D2H.Gui.Themes.Theme.IsPredefined(theme);
			}
			catch (Exception exception)
			{
				// A folder without theme properties (a theme this kind of target doesn't have) is
				// not edited: its error is shown as the preview shows it.
				C1.D2H.Gui.Themes.Theme.ShowError(exception);
				return false;
			}
			// Predefined themes skip the lock check; a user theme that cannot be edited here
			// brings the other instance to the front instead.
			if (!isPredefined && !mf.AppWrapper.CanEditTheme(theme))
			{
				MessageBox.Show(Res.sThemeBeingEdited, Res.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				mf.AppWrapper.ActivateTheFirstInstance();
				return false;
			}

			// EditedTheme is set only for the duration of the modal Edit call and cleared
			// afterwards.
			mf.EditedTheme = theme;

			if (_themeEditor == null)
				_themeEditor = new ThemeEditor();

			_themeEditor.IsUpdated += new EventHandler(OnThemeUpdate);
			bool result = _themeEditor.Edit(theme);

			mf.EditedTheme = null;
			PreviewCurrentTheme();

			return result;
		}

		/// <summary>
		/// Predefined themes are silently left alone; in a shared project a theme used by any
		/// target of this target's type is not deleted.
		/// </summary>
		private void DeleteTheme(string theme, string name)
		{
			if (C1.D2H.Gui.Themes.Theme.IsPredefined(theme))
				return;

			D2HMainForm mf = D2HMainForm.FindMainForm();
			if (!mf.AppWrapper.CanEditTheme(theme))
			{
				MessageBox.Show(Res.sThemeBeingEdited, Res.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				mf.AppWrapper.ActivateTheFirstInstance();
				return;
			}

			if (_project.IsShared && IsThemeUsed(name))
			{
				MessageBox.Show(Res.sDeleteSharedTheme, Res.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (_themeEditor == null)
				_themeEditor = new ThemeEditor();

			if (_themeEditor.Delete(theme))
			{
				UpdateThemes(name);
				D2HMainForm.FindMainForm().AppWrapper.UpdateThemesList(name);
			}
		}

		/// <summary>
		/// When the selected theme was deleted, the default theme is chosen if it is still listed,
		/// otherwise the empty value makes InitThemeList pick the first entry. Example: deleting
		/// selected "B" with default "A" listed selects "A"; deleting unselected "C" keeps "B".
		/// </summary>
		private void UpdateThemes(string deletedTheme)
		{
			string theme;
			if (deletedTheme == Theme)
			{
				if (toolStripThemeListComboBox.FindStringExact(_targetTheme.GetDefaultTheme()) < 0)
					theme = string.Empty;
				else
					theme = _targetTheme.GetDefaultTheme();
			}
			else
				theme = Theme;

			InitThemeList(theme);

			// Writes the resulting selection back to the target so it matches what is previewed.
			_targetTheme.Value = Theme;
			PreviewCurrentTheme();
			_project.RaiseThemesChanged(_target);
		}

		private void PreviewTheme(string theme)
		{
			// Stops any navigation still loading before the engine regenerates the pages.
			webBrowserThemePreview.Stop();
			_themePreviewEngine.GeneratePreview(theme);
			webBrowserThemePreview.Navigate(_themePreviewEngine.GetMainPage());

			bool isPredefined = C1.D2H.Gui.Themes.Theme.IsPredefined(theme);
			toolStripThemeDeleteButton.Enabled = !isPredefined;

			toolStripThemeOpenButton.Text = isPredefined ? Const.LocalizedValues.ThemeViewCaption
														 : Const.LocalizedValues.ThemeEditCaption;
			// Strips the ampersand mnemonic markers so the tooltip shows plain text.
			toolStripThemeOpenButton.ToolTipText = toolStripThemeOpenButton.Text.Replace("&", string.Empty);
		}

		/// <summary>
		/// On a failed preview the selection advances to the next theme and retries until one works
		/// or the list ends; only the first error is kept and shown once. Example: A fails, B
		/// succeeds, so B is shown along with A's error.
		/// </summary>
		private void PreviewCurrentTheme()
		{
			Exception exception = null;
			while (true)
			{
				try
				{
					PreviewTheme(_targetTheme.GetFullThemePath(Theme));
				}
				catch (Exception err)
				{
					if (exception == null)
						exception = err;

					if (toolStripThemeListComboBox.SelectedIndex < toolStripThemeListComboBox.Items.Count - 1)
						toolStripThemeListComboBox.SelectedIndex++;
					else
						break; // inifinite loop finished
					continue;
				}
				break; // inifinite loop finished
			}

			if (exception != null)
				C1.D2H.Gui.Themes.Theme.ShowError(exception);
		}

		private bool IsThemeUsed(string theme)
		{
			foreach (D2HTarget target in _project.Targets)
			{
				if (target.Type == _target.Type && target.Theme.Value == theme)
					return true;
			}

			return false;
		}

		private Hashtable CreateThemeProperties()
		{
			Hashtable options = new Hashtable();

			// initialize the properties
			_target.FillThemeProperties(ref options);
			_project.FillThemeProperties(ref options);
			// Set after both fills, so it overrides whatever they put under this key.
			options["IsWordSource"] = false;

			return options;
		}
		
		#endregion

		#region Event Handling

		private void toolStripThemeAddButton_Click(object sender, EventArgs e)
		{
			if (!CheckThemeDirectoryAccess())
				return;

			string newTheme = AddNewTheme(_targetTheme.GetFullThemePath(Theme));
			if (!string.IsNullOrEmpty(newTheme))
				EditTheme(newTheme);
		}

		private void toolStripThemeOpenButton_Click(object sender, EventArgs e)
		{
			if (!CheckThemeDirectoryAccess())
				return;
			EditTheme(_targetTheme.GetFullThemePath(Theme));
		}

		private void toolStripThemeDeleteButton_Click(object sender, EventArgs e)
		{
			if (!CheckThemeDirectoryAccess())
				return;
			DeleteTheme(_targetTheme.GetFullThemePath(Theme), Theme);
		}

		private void toolStripThemeListComboBox_TextChanged(object sender, EventArgs e)
		{
			if (isLoaded)
				PreviewCurrentTheme();
		}

		private void ThemePreview_FormClosing(object sender, FormClosingEventArgs e)
		{
			// For targets that are not author items, OK shows a warning and cancels the close, so
			// only Cancel closes the dialog.
			if (DialogResult == DialogResult.OK && !_target.IsAuthorItem)
			{
				MessageBox.Show(Res.sEditSharedTheme, Res.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
		}
		
		private void ThemePreview_Load(object sender, EventArgs e)
		{
			// The first preview runs before isLoaded is set, so the combo handler starts reacting
			// only after it.
			PreviewCurrentTheme();
			isLoaded = true;
		}

		private void ThemePreview_FormClosed(object sender, FormClosedEventArgs e)
		{
			_themePreviewEngine.Close();
		}

		private void OnThemeUpdate(object sender, EventArgs e)
		{
			PreviewCurrentTheme();
		}
		
		private void browserPanel_Paint(object sender, PaintEventArgs e)
		{
			Rectangle rect = browserPanel.ClientRectangle;
			// DrawRectangle draws one pixel past the width and height, so a 695 by 297 client area
			// becomes a 694 by 296 rectangle to stay inside; the panel's one-pixel bottom padding
			// keeps the browser off the bottom edge.
			rect.Width--;
			rect.Height--;
			e.Graphics.DrawRectangle(Office2007Renderer.DefaultRenderer.GetBorderPen(), rect);
		}

		/// <summary>
		/// Mirrors OnKeyDown for keys pressed while the browser has focus, and adds Alt+T to reach
		/// the combo, matching the label's mnemonic.
		/// </summary>
		private void webBrowserThemePreview_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.Modifiers == Keys.None)
			{
				switch (e.KeyCode)
				{
					case Keys.Insert:
						if (CheckThemeDirectoryAccess())
							AddNewTheme();
						return;
					case Keys.F2:
						if (CheckThemeDirectoryAccess())
							EditTheme(_targetTheme.GetFullThemePath(Theme));
						return;
					case Keys.Delete:
						if (CheckThemeDirectoryAccess())
							DeleteTheme(_targetTheme.GetFullThemePath(Theme), Theme);
						return;
				}
			}
			else if ((e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.T))
				toolStripThemeListComboBox.Focus();
		}

		void D2HThemePreview_UpdateThemes(object sender, EventArgs e)
		{
			// The sender carries the deleted theme name; a sender that is not a string throws
			// InvalidCastException here.
			UpdateThemes((string)sender);
		}
		#endregion
	}
}
