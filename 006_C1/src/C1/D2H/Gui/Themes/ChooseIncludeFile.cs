/*
 * Supplies the settings ChooseFile needs to pick include files, HTML or images, that must live in
 * the theme's customize folder. The registry value name keeps this dialog's "don't show again"
 * choice apart from the message-file one.
 */
using System.Windows.Forms;
using C1.Util.Localization;

namespace C1.D2H.Gui.Themes
{
	//------------------------------------------------------------------------
	// Class for choosing custom include files (or all another message files)
	internal class ChooseIncludeFile : ChooseFile
	{
		#region Static fields

		// titles
		#region Titles for open and save dialogs
		private static readonly string SaveCustomUnitTitle	= C1Localizer.GetString("Save include file");
		/// <summary>
		/// The saving notice below uses {0} twice, and both are filled with the same relative
		/// folder path by ShowSaveExclamationInfo.
		/// </summary>
		private static readonly string OpenCustomUnitTitle   = C1Localizer.GetString("Choose include file");
		#endregion

		// info about saving message file text
		#region Info about saving message file text
		private static readonly string InfoAboutSavingCustomUnit  = C1Localizer.GetString("Only files from the Doc-To-Help {0} folder can be used in themes.\r\nYou will now be prompted to copy this file to the {0} folder.");
		#endregion

		// filter for custom include files
		#region Filter
		private static readonly string FileFilter = C1Localizer.GetString("HTML files (*.htm;*.html)|*.htm; *.html" +
			"|Image files (*.gif;*.jpg;*.jpeg;*.png;*.bmp;*.wmf)|*.gif; *.jpg; *.jpeg; *.png; *.bmp; *.wmf");
		#endregion

		#endregion

		//------------------------------------------------------------------------
		public ChooseIncludeFile(Form parent, Theme theme, string strFile)
			: base(parent, theme, strFile)
		{}

		//------------------------------------------------------------------------
		protected override string SaveTitle
		{
			get { return SaveCustomUnitTitle; }
		}
		//------------------------------------------------------------------------
		protected override string RootFolder
		{
			// Chosen files are copied into this folder and stored relative to it.
			get { return _theme.RootCustomizeFolder; }
		}

		//------------------------------------------------------------------------
		protected override string OpenTitle
		{
			get { return OpenCustomUnitTitle; }
		}

		//------------------------------------------------------------------------
		protected override string InfoAboutSavingDir
		{
			get { return InfoAboutSavingCustomUnit; }
		}

		//------------------------------------------------------------------------
		protected override string Filter
		{
			// The filter order matters: GetDestinationPath derives a 1-based FilterIndex from the
			// file type, which selects one of these two entries.
			get { return FileFilter; }
		}

		//------------------------------------------------------------------------
		protected override string ExclamationCheckKey	
		{
			// Name of the per-user registry value that records the opt-out from the saving notice.
			get { return "NotShowSaveCustomizeInfo"; }
		}
	}
}
