// Stand-in for the build engine's project converter (ProgID DocToHelp.D2HConverter) that the main program's
// "convert an older project" command creates (Tools.ConvertWexTechToD2H): Run asks for the older project file and has
// the main program upgrade it (its UpgradeProject, called by name on the d2h object it hands over, as the help
// project converters call its CreateProject); ProjectName is then the project to open.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DocToHelp.Engine
{
	[ComVisible(true)]
	[ProgId("DocToHelp.D2HConverter")]
	public partial class D2HConverter : MarshalByRefObject
	{
		/// <summary>
		/// Whether the converter opens the converted project itself (the main program sets false: it opens it).
		/// </summary>
		public bool ShowProject { get; set; }

		/// <summary>
		/// The converted project's file; empty when nothing was converted.
		/// </summary>
		public string ProjectName { get; private set; } = string.Empty;

		public void Run(object d2h)
		{
			ProjectName = string.Empty;
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Projects (*.d2h)|*.d2h";
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				if ((bool)d2h.GetType().InvokeMember("UpgradeProject", BindingFlags.InvokeMethod, null, d2h, new object[] { dialog.FileName }))
					ProjectName = dialog.FileName;
			}
		}
	}
}
