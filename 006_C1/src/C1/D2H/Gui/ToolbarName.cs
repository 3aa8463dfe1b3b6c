/*
 * Holds constant string names for the Main, Left and Topic toolbars.
 */
using System.Windows.Forms;

namespace C1.D2H.Gui
{
	#region Button Names
	internal class ToolbarName
	{
		public const string Main = "Main";
		public const string Left = "Left";
		public const string Topic = "Topic";
	}
	#endregion
}
