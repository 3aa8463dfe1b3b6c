/*
 * Shows a modal dialog that asks for a new theme name and an existing theme to copy from, and only
 * allows OK once the name is valid. The source list is filled from the subfolders of the
 * platform's theme folder. Each change to the name text re-runs the validation in GetIcon, which
 * drives the OK button, the status icon and the message. NewTheme and SourceTheme give full paths,
 * or empty strings while the input is invalid. On OK, both folders are checked again on disk, and
 * the list is refreshed if they have changed since the dialog opened.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using C1.Util;
using C1.Util.IO;
using C1.Util.Localization;

namespace C1.D2H.Gui.Themes
{
	//------------------------------------------------------------------
	internal class AddDialog : System.Windows.Forms.Form
	{
		#region Constants
		/// <summary>
		/// Messages for the info label, picked by SetInformation according to the validation state.
		/// </summary>
		private static readonly string EnterName = C1Localizer.GetString("Enter new theme name.");
		private static readonly string ThemeExists = C1Localizer.GetString("A theme with such name already exists.");
		private static readonly string ThemeRemoved = C1Localizer.GetString("Cannot copy theme: Source theme not found.");
		private static readonly string ThemesMissing = C1Localizer.GetString("Doc-To-Help Themes folder has no predefined themes. " +
			"You need to reinstall Doc-To-Help to be able to add themes.");
		private static readonly string InvalidTheme = C1Localizer.GetString("Theme name cannot contain following characters: \\ | / < > * : ?");
		private static readonly string NoDotOnlyTheme = C1Localizer.GetString("Theme name cannot consist entirely of dots.");
        private static readonly string ThemeIsDeviceName = C1Localizer.GetString("Theme name identical to a reserved device name is not allowed.");
		#endregion

		#region Icons
		/// <summary>
		/// The numeric values double as indexes into imageList, because UpdateInformation assigns
		/// the cast value straight to icon.ImageIndex; Blank means the input is valid.
		/// </summary>
		private enum Icons
		{
			Blank = 0,
			Information = 1,
			Exclamation = 2,
			Warning = 3,
			Stop = 4,
		}
		#endregion

		#region Variables

		/// <summary>
		/// Set once in the constructor and used to find the platform theme folder each time that
		/// folder is needed.
		/// </summary>
		PlatformConstants _platform;

		#endregion

		#region Controls definition
		private System.Windows.Forms.Label nameCaption;
		private System.Windows.Forms.TextBox name;
		private System.Windows.Forms.ComboBox copyFrom;
		private System.Windows.Forms.Button accept;
		private System.Windows.Forms.Button cancel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label info;
		private System.Windows.Forms.Label icon;
		private System.Windows.Forms.ImageList imageList;
        private Label sourceName;
		#endregion

		#region Constructor and standard methods

		//------------------------------------------------------------------
		public AddDialog(string themeFolder)
		{
			// Must be set before FillDirectories runs, because the folder listing depends on the
			// platform.
			_platform = Theme.GetPlatform(themeFolder);

			InitializeComponent();
			Font = UIUtils.GetDefaultFont();
			C1Localizer.LocalizeInheritedForm(this, components);
			// Runs after InitializeComponent so the combo box exists; UpdateInformation then sets
			// the initial icon, message and OK state.
			FillDirectories();
			UpdateInformation(null, null);
		}

		//------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if ( components != null )
					components.Dispose();
			base.Dispose(disposing);
		}

		//------------------------------------------------------------------
		private void InitializeComponent()
		{ 
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(AddDialog));
			this.nameCaption = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.copyFrom = new System.Windows.Forms.ComboBox();
			this.accept = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.info = new System.Windows.Forms.Label();
			this.icon = new System.Windows.Forms.Label();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.sourceName = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// nameCaption
			// 
			this.nameCaption.Location = new System.Drawing.Point(51, 93);
			this.nameCaption.Name = "nameCaption";
			this.nameCaption.Size = new System.Drawing.Size(80, 20);
			this.nameCaption.TabIndex = 2;
			this.nameCaption.Text = "&Name:";
			this.nameCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// name
			// 
			this.name.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.name.Location = new System.Drawing.Point(137, 94);
			this.name.Name = "name";
			this.name.Size = new System.Drawing.Size(233, 20);
			this.name.TabIndex = 3;
			this.name.TextChanged += new System.EventHandler(this.UpdateInformation);
			// 
			// copyFrom
			// 
			this.copyFrom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.copyFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.copyFrom.Enabled = false;
			this.copyFrom.Location = new System.Drawing.Point(137, 151);
			this.copyFrom.Name = "copyFrom";
			this.copyFrom.Size = new System.Drawing.Size(233, 21);
			this.copyFrom.TabIndex = 5;
			// 
			// accept
			// 
			this.accept.Anchor = (AnchorStyles.Bottom
				| AnchorStyles.Right); 
			this.accept.Enabled = false;
			this.accept.Location = new System.Drawing.Point(232, 243);
			this.accept.Name = "accept";
			this.accept.Size = new System.Drawing.Size(91, 25);
			this.accept.TabIndex = 7;
			this.accept.Text = "OK";
			this.accept.Click += new System.EventHandler(this.AcceptName);
			// 
			// cancel
			// 
			this.cancel.Anchor = (AnchorStyles.Bottom
				| AnchorStyles.Right); 
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(329, 243);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(91, 25);
			this.cancel.TabIndex = 8;
			this.cancel.Text = "Cancel";
			// 
			// info
			// 
			this.info.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.info.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.info.Location = new System.Drawing.Point(74, 16);
			this.info.Name = "info";
			this.info.Size = new System.Drawing.Size(296, 48);
			this.info.TabIndex = 1;
			this.info.Text = "Enter new theme name.";
			this.info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.info.UseMnemonic = false;
			// 
			// icon
			// 
			this.icon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.icon.ImageIndex = 1;
			this.icon.ImageList = this.imageList;
			this.icon.Location = new System.Drawing.Point(48, 16);
			this.icon.Name = "icon";
			this.icon.Size = new System.Drawing.Size(20, 48);
			this.icon.TabIndex = 0;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			// 
			// sourceName
			// 
			this.sourceName.Location = new System.Drawing.Point(51, 152);
			this.sourceName.Name = "sourceName";
			this.sourceName.Size = new System.Drawing.Size(80, 20);
			this.sourceName.TabIndex = 4;
			this.sourceName.Text = "&Source theme:";
			this.sourceName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AddDialog
			// 
			this.AcceptButton = this.accept;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(432, 280);
            this.Controls.Add(this.sourceName);
			this.Controls.Add(this.icon);
			this.Controls.Add(this.info);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.accept);
			this.Controls.Add(this.name);
			this.Controls.Add(this.nameCaption);
			this.Controls.Add(this.copyFrom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add New Theme";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Public methods

		//------------------------------------------------------------------
		public string NewTheme
		{
			get 
			{
				// Empty whenever validation fails; otherwise the trimmed name under the platform
				// folder, so a typed name of "  Blue " gives Path.Combine(platformFolder, "Blue").
				if (GetIcon() != Icons.Blank)
					return String.Empty;
				
				string platformThemeFolder = Theme.GetPlatformFolder(_platform);
				return Path.Combine(platformThemeFolder, this.name.Text.Trim());
			}
		}
		//------------------------------------------------------------------
		public string SourceTheme
		{
			get 
			{
				if (GetIcon() != Icons.Blank)
					return string.Empty;
				// Also empty if nothing is selected; otherwise the selected folder name joined to
				// the platform folder.
				if (this.copyFrom.SelectedItem == null)
					return String.Empty;
				string platformThemeFolder = Theme.GetPlatformFolder(_platform);
				string sourceThemeName = (string)this.copyFrom.SelectedItem;
				return Path.Combine(platformThemeFolder, sourceThemeName);
			}
		}
		#endregion

		#region "Add source theme" section

		//------------------------------------------------------------------
		private void UpdateDirectories()
		{
			// Keeps the user's selected source across a refill, but only if that folder is still
			// listed; otherwise FillDirectories falls back to the first sorted item.
			string currentTheme = null;
			if (copyFrom.SelectedItem != null)
				currentTheme = (string)copyFrom.SelectedItem;
				
			FillDirectories();
			
			if (currentTheme != null && copyFrom.Items.Contains(currentTheme))
				copyFrom.SelectedItem = currentTheme;
			UpdateInformation(null, null);
		}

		//------------------------------------------------------------------
		private void FillDirectories()
		{
			// Lists only the direct subfolders of the platform folder, sorts them, and selects the
			// first one; an empty folder leaves the list empty, which GetIcon reports as Stop.
			copyFrom.Items.Clear();
			// collect the information about sibling folders
			string themesDirectory = Theme.GetPlatformFolder(_platform);
			DirectoryInfo themesRoot = new DirectoryInfo(themesDirectory);
			
			// grant root folders are theme folders - don't search down 
			DirectoryInfo[] themeFolders = themesRoot.GetDirectories();
			// Converts the count to bool, so this returns early when there are zero folders and
			// leaves SelectedIndex untouched.
			if (!Convert.ToBoolean(themeFolders.Length))
				return;
			// Fill
			foreach (DirectoryInfo folder in themeFolders)
				copyFrom.Items.Add(folder.Name);
			// sort items
			copyFrom.Sorted = true;
			// select the first item automatically
			copyFrom.SelectedIndex = 0;			
		}

		//------------------------------------------------------------------
		private void UpdateInformation(object sender, System.EventArgs e)
		{
			Exception fNameException;
			Icons nIconIndex = GetIcon(out fNameException);
			// OK is enabled only in the Blank state; the inputs are disabled only in the Stop
			// state, when there is no source theme to copy.
			accept.Enabled = (nIconIndex == Icons.Blank);

			icon.ImageIndex = (int)nIconIndex;
			Enable(nIconIndex != Icons.Stop);

			SetInformation(nIconIndex, fNameException);
		}

		//------------------------------------------------------------------
		private Icons GetIcon()
		{
			Exception e;
			return GetIcon(out e);
		}

		//------------------------------------------------------------------
		private Icons GetIcon(out Exception e)
		{
			e = null;
			// Checks run in order of severity: no themes (Stop), empty name (Information),
			// malformed name (Warning), name already taken (Exclamation), then valid (Blank).
			if (copyFrom.Items.Count == 0)
				return Icons.Stop;
			string reportName = name.Text.Trim();
			if (reportName == string.Empty)
				return Icons.Information;
			if (!IO.IsWellFormedFileName(reportName, out e))
			{			
				// Dot-only and device-name errors get theme-specific messages, and the specific
				// types are tested before the general ArgumentException; clearing e for that case
				// makes SetInformation show the generic invalid-character message.
				if (e is FileNameConsistsOfDotsException)
					e = new Exception(NoDotOnlyTheme);
				else if (e is FileNameIsDeviceException)
					e = new Exception(ThemeIsDeviceName);
				else if(e is ArgumentException) //name contains `?' simple symbols
					e = null;
				return Icons.Warning;
			}
			if (NameExists(reportName))
				return Icons.Exclamation;
			return Icons.Blank;
		}

		//------------------------------------------------------------------
		private bool NameExists(string name)
		{
			// Case-insensitive match against the listed theme folders, so "blue" clashes with an
			// existing "Blue".
			name = name.ToLower();
			foreach (object item in copyFrom.Items)
				if (name == ((string)item).ToLower())
					return true;
			return false;
		}

		//------------------------------------------------------------------
		private void SetInformation(Icons icon, System.Exception e)
		{
			string message = string.Empty;
			switch (icon)
			{
				case Icons.Information:
					message = EnterName;
					break;
				case Icons.Exclamation:
					message = ThemeExists;
					break;
				case Icons.Warning:
				{
					// A Warning with no exception falls back to the generic invalid-character
					// text.
					message = (e != null)? e.Message : AddDialog.InvalidTheme;
					break;
				}
				case Icons.Stop:
					message = ThemesMissing;
					break;
				case Icons.Blank:
					break;
			}
			this.info.Text = message;
		}

		//------------------------------------------------------------------
		private void Enable(bool state)
		{
			name.Enabled = state;
			copyFrom.Enabled = state;
            sourceName.Enabled = state;
			nameCaption.Enabled = state;
		}

		//------------------------------------------------------------------
		private void AcceptName(object sender, System.EventArgs e)
		{
			// The new name is checked before the source; DialogResult is set only when both pass,
			// so a failed check keeps the dialog open.
			if (!IsValidNewTheme())
				return;
			if (!IsValidSourceTheme())
				return;
			
			DialogResult = DialogResult.OK;
		}

		//------------------------------------------------------------------
		private bool IsValidNewTheme()
		{
			string theme = NewTheme;
			if (theme == string.Empty)
				return false;
			// The folder may have been created after the list was filled; refreshing adds it to
			// the list, so UpdateInformation then shows the name as already existing.
			if (Directory.Exists(theme))
			{
				UpdateDirectories();
				return false;
			}
			return true;
		}

		//------------------------------------------------------------------
		private bool IsValidSourceTheme()
		{
			string theme = SourceTheme;
			// With no source selected there is nothing to check on disk.
			if (theme == string.Empty)
				return true;
			if (Directory.Exists(theme))
				return true;
			// The selected source folder has vanished, so the list is reloaded; if any themes
			// remain, the removal message is shown with the Warning image (index 3), otherwise the
			// refresh has already shown the Stop message.
			UpdateDirectories();
			if (GetIcon() != Icons.Stop)
			{
				info.Text = ThemeRemoved;
				icon.ImageIndex = 3;
			}
			return false;
		}
		#endregion
	}
	//------------------------------------------------------------------
}
