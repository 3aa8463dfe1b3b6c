/*
 * Supplies the settings ChooseFile needs to pick HTML message files, which must live in the
 * theme's message folder. It differs from ChooseIncludeFile only in its texts, its single HTML
 * filter, its root folder and its registry value name.
 */
using System.Windows.Forms;
using C1.Util.Localization;

namespace C1.D2H.Gui.Themes
{
	//------------------------------------------------------------------------
	//Класс для выбора файлов сообщений (кроме пользовательских include файлов)
	internal class ChooseMessageFile : ChooseFile
	{
		#region Static fields

		// titles
		#region Titles for open and save dialogs
		private static readonly string SaveFileTitle	= C1Localizer.GetString("Save message file");
		/// <summary>
		/// Both titles are localized once, when the class is first used.
		/// </summary>
		private static readonly string OpenFileTitle   = C1Localizer.GetString("Choose message file");
		#endregion

		// info about saving message file text
		#region Info about saving message file text
		private static readonly string InfoAboutSaving = C1Localizer.GetString("Only files from the Doc-To-Help {0} folder can be used in themes.\r\nYou will now be prompted to copy this file to the {0} folder.");
		#endregion

		// filter for custom include files
		#region Filter
		private static readonly string FileFilter = C1Localizer.GetString("HTML files (*.htm;*.html)|*.htm; *.html");
		#endregion

		#endregion

		//------------------------------------------------------------------------
		public ChooseMessageFile(Form parent, Theme theme, string strFile)
			: base(parent, theme, strFile)
		{}

		//------------------------------------------------------------------------
		protected override string SaveTitle
		{
			get { return SaveFileTitle; }
		}
		//------------------------------------------------------------------------
		protected override string RootFolder
		{
			// Chosen files are copied into this folder and stored relative to it.
			get { return _theme.RootMessageFolder; }
		}

		//------------------------------------------------------------------------
		protected override string OpenTitle
		{
			get { return OpenFileTitle; }
		}

		//------------------------------------------------------------------------
		protected override string InfoAboutSavingDir
		{
			get { return InfoAboutSaving; }
		}

		//------------------------------------------------------------------------
		protected override string Filter
		{
			// Has a single entry, so a FilterIndex derived from a non-HTML file type has no
			// matching entry here.
			get { return FileFilter; }
		}

		//------------------------------------------------------------------------
		protected override string ExclamationCheckKey
		{
			// Kept separate from the include-file value, so opting out of one notice does not
			// silence the other.
			get { return "NotShowSaveMessageInfo"; }
		}
	}
}
