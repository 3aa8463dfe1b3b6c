using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;
using System.Resources;
using System.Security.Permissions;
using C1.Util;
using C1.Util.Localization;

namespace C1.D2H.Gui.Themes
{
	/// <exclude/>
	public class ThemeEditor
	{
		private EditDialog _editor;
		private Utils.parentWindow _viewer;
		private bool _canCreateData;
		private bool _checkNavLayout;
		private bool _topicContansNavigator;

		// Constructors

		public ThemeEditor()
		{
			_editor = null;
			_viewer = null;
			_canCreateData = true;
			_checkNavLayout = false;
			_topicContansNavigator = true;
		}

		// Public Methods

		public IntPtr GetEditorHandle()
		{
			// Returns IntPtr.Zero while no dialog is open or before its window exists, so callers
			// never force handle creation.
			if (_editor == null) return IntPtr.Zero;
			if (!_editor.IsHandleCreated) return IntPtr.Zero;
			return _editor.Handle;
		}

		public bool GetCanCreateData()
		{
			return _canCreateData;
		}

		public void SetCanCreateData(bool value)
		{
			_canCreateData = value;
		}

		/// <summary>
		/// Sets a parent window for Theme Dialogs.
		/// </summary>
		/// <param name="ownerHandle">A new parent window handle.</param>
		public void SetParentWindow(IntPtr ownerHandle)
		{
			_viewer = new Utils.parentWindow(ownerHandle);
		}

		/// <summary>
		/// Starts a Theme Editor for Theme, returns if theme was changed.
		/// </summary>
		/// <param name="themeFolder">a Full path to a build theme root folder.</param>
		public bool Edit(string themeFolder)
		{
			DialogResult res = DialogResult.Cancel;
			try 
			{
				_editor = new EditDialog(this);
				_editor.IsUpdated += new EventHandler(OnUpdate);
				res = _editor.ShowDialog(themeFolder);
			}
			catch (Exception exp) { Theme.ShowError(exp); }
			finally           { _editor = null; }
			return res == DialogResult.OK;
		}

		/// <summary>
		/// Builds new empty copy of Theme.
		/// </summary>
		/// <param name="themeFolder">a Full path to a build theme root folder.</param>
		/// <returns>Returns Name of created theme or <see langword="null"/> is theme wasn't created. </returns>
		public string AddNew(string themeFolder)
		{
			string res = null;
			AddDialog dlg = null;
			try 
			{
				dlg = new AddDialog(themeFolder);
				if (dlg.ShowDialog(_viewer)==DialogResult.OK) 
				{
					// Lets the closed dialog repaint before the theme copy, which may take a
					// while.
					Application.DoEvents();
					res = dlg.NewTheme;
					Theme.Copy(res, dlg.SourceTheme);
					Theme.ResetPredefined(res);
				}
				dlg.Close();
			}
			catch (Exception exp) { Theme.ShowError(exp); }
			return res;
		}

		/// <summary>
		/// Starts a Theme Deleting Dialog. 
		/// </summary>
		/// <param name="themeFolder">a Full path to a build theme root folder.</param>
		public bool Delete(string themeFolder)
		{
			DialogResult res = DialogResult.Cancel;
			try 
			{
				// The second argument is true when new data cannot be created; predefined themes
				// throw, and the message is shown through ShowError.
				if (Theme.IsPredefined(themeFolder,!_canCreateData)) 
					throw new Exception(PredefinedThemeDelete);
				string name = Path.GetFileName(themeFolder);
				res = MessageBox.Show(_viewer, string.Format(DeleteThemeQuestion, name), Theme.ProductName, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (res==DialogResult.Yes) 
				{
					FileWorks.DeleteExistingDirectory(themeFolder, true);
					res = DialogResult.OK;
				}
			}
			catch (Exception exp) { Theme.ShowError(exp); }
			return res == DialogResult.OK;
		}

		/// <summary>
		/// Upgrade one theme.
		/// </summary>
		/// <param name="themeFolder">a Full path to a build theme root folder.</param>
		/// <param name="themeName">The displayed name of the theme.</param>
		/// <param name="messageTitle">The title text of the messages displayed to the user.</param>
		public bool UpgradeTheme(string themeFolder, string themeName, string messageTitle)
		{
			Data props = null;
			// UpgradeProperties returning true means an upgrade is needed, so upgraded starts
			// false; props is filled for the save and the navigator check.
			bool upgraded = !Theme.UpgradeProperties(themeFolder, false, out props);
			if (!upgraded)
			{
				if (MessageBox.Show(Viewer, String.Format(UpgradeThemeQuestion, themeName), 
					messageTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
				{
					Theme.SaveChanges(themeFolder, props);
					ThemeBuilder builder = new ThemeBuilder();
					builder.BuildTheme(themeFolder);
						upgraded = true;
				}
			}
			// Runs even when the user cancels, using the props read above.
			if (_checkNavLayout) 
				_topicContansNavigator = VerifyTopicContansNavigator(props);
			return upgraded;
		}

		/// <summary>
		/// Sets whether to check navigator layout and verify Topic contans Navigator.
		/// </summary>
		public void CheckNavigatorLayout(bool check)
		{
			_checkNavLayout = check;
		}

		/// <summary>
		/// Gets whether Topic contans Navigator frame properly.
		/// </summary>
		public bool TopicContansNavigator()
		{
			return _topicContansNavigator;
		}

		private bool VerifyTopicContansNavigator(Data props)
		{
			// Null props count as containing a navigator, and so does a layout without a navigator
			// row.
			if (props==null) return true; // theme Browser
			string path = System.IO.Path.Combine("Navigator", "Layout");
			Data.LayoutRow row = props.Layout.FindByNode(path);
			if (row==null) return true; // no Navigator frame
			FramePosition loc = (FramePosition)row.Location;
			return loc==FramePosition.DocumentBottom || loc==FramePosition.DocumentTop;
		}

		internal Utils.parentWindow Viewer
		{ 
			get { return _viewer; }
		}

		internal void OnUpdate(object sender, EventArgs e)
		{
			if (IsUpdated != null)  IsUpdated(this, e);
		}

		/// <summary>
		/// Upgrade build theme data.
		/// </summary>
		/// <param name="themeFolder">a Full path to a build theme root folder.</param>
		public bool UpgradeData(string themeFolder)
		{
			if(!Theme.UpgradeProperties(themeFolder)) return false;
			MessageBox.Show(_viewer, ThemeUpgradeConst.UpgradeInformation, ThemeUpgradeConst.UpgradeTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			ThemeBuilder builder = new ThemeBuilder();
			builder.BuildTheme(themeFolder);
				return true;
		}

		/// <summary>
		/// Occurs when theme was updated, i.e returns a modular state changes.
		/// </summary>
		public event EventHandler IsUpdated;

		static readonly string PredefinedThemeDelete = C1Localizer.GetString("This is a predefined theme. It cannot be deleted.");
		static readonly string DeleteThemeQuestion = C1Localizer.GetString("Are you sure you want to delete theme '{0}'?");
		static readonly string UpgradeThemeQuestion = 
			C1Localizer.GetString("Theme {0} was created with an older Doc-To-Help version.\nDo you want to upgrade the theme and continue build?");
	}
}
