using System.Windows.Forms;
namespace C1.D2H.Gui.Dialogs {
	/// <summary>
	/// Constants for HTML editor types.
	/// </summary>
	internal class HtmlEditorAppNames 
	{
		/// <summary>
		/// File name for MS Word.
		/// </summary>
		internal const string Word = "winword.exe";
		/// <summary>
		/// File name for MS Excel.
		/// </summary>
		internal const string Excel = "excel.exe";
		/// <summary>
		/// File name for HTML editor in MS Office suite.
		/// </summary>
		internal const string MSComponent = "msohtmed.exe";
		/// <summary>
		/// File name for Notepad.
		/// </summary>
		internal const string Notepad = "notepad.exe";
		/// <summary>
		/// File name for MS FrontPage.
		/// </summary>
		internal const string FrontPage = "frontpg.exe";
		/// <summary>
		/// File name for Macromedia Dream Weaver.
		/// </summary>
		internal const string Dreamweaver = "dreamweaver.exe";
	}

	/// <summary>
	/// Constants for HTML editor types extensions.
	/// </summary>
	internal class HtmlExtensions
	{
		/// <summary>
		/// HTML file extension.
		/// </summary>
		internal const string HTM = ".htm";
		/// <summary>
		/// HTML file extension style.
		/// </summary>
		internal const string HTML = ".html";
	}

	/// <summary>
	/// Constants for registry entries for HTML files.
	/// </summary>
	internal class HtmlRegistryEntries
	{
		/// <summary>
		/// "FriendlyAppName"
		/// </summary>
		internal const string FriendlyAppName = "FriendlyAppName";
		/// <summary>
		/// "FriendlyCache"
		/// </summary>
		internal const string FriendlyCache = "FriendlyCache";
		/// <summary>
		/// "applications\\{0}"
		/// </summary>
		internal const string Application = @"applications\{0}";
		/// <summary>
		/// "shell\\edit\\command"
		/// </summary>
		internal const string ShellEditCommand = @"shell\edit\command";
		/// <summary>
		/// "shell\\open\\command"
		/// </summary>
		internal const string ShellOpenCommand = @"shell\open\command";
		/// <summary>
		/// "{0}\\shell"
		/// </summary>
		internal const string SubShell = @"{0}\shell";
		/// <summary>
		/// "{0}\\command"
		/// </summary>
		internal const string SubCommand = @"{0}\command";
		/// <summary>
		/// "{0}\\OpenWithList"
		/// </summary>
		internal const string SubOpenWithList = @"{0}\OpenWithList";
		/// <summary>
		/// "Count"
		/// </summary>
		internal const string Count = "Count";
		/// <summary>
		/// "Name"
		/// </summary>
		internal const string Name = "Name";
		/// <summary>
		/// "Command"
		/// </summary>
		internal const string Command = "Command";
		/// <summary>
		/// "Edit"
		/// </summary>
		internal const string Edit = "Edit";
		/// <summary>
		/// "DefaultEditor"
		/// </summary>
		internal const string DefaultEditor = "DefaultEditor";
		/// <summary>
		/// "UseDefaultForAllDocs"
		/// </summary>
		internal const string UseDefaultForAllDocs = "UseDefaultForAllDocs";
		/// <summary>
		/// "Editor-{0}"
		/// </summary>
		internal const string Editor = "Editor-{0}";
	}
}
