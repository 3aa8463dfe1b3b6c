using System;
using System.IO;
using System.Windows.Forms;
using C1.D2H.Gui.H20CtxtStrings;
using C1.D2H.Gui.MainGUI;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.VersionControl;
using C1.Util;

namespace EngineDialogsExample
{
	/// <summary>
	/// Does the build engine's part for its dialogs and no more: opens the project named on the command line through
	/// the engine's application object (DocToHelp.Application) and shows on it, in turn, the variables tab, the
	/// auxiliary files tab (with the project's team, when the project is shared) and the context string editor for
	/// its first topic.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.WriteLine("usage: EngineDialogsExample <project.d2h>");
				return;
			}
			System.Windows.Forms.Application.EnableVisualStyles();
			DocToHelp.Application d2h = (DocToHelp.Application)ComActivation.CreateInstance(typeof(DocToHelp.ApplicationClass));
			d2h.Open(Path.GetFullPath(args[0]));

			VariablesTab variables = new VariablesTab();
			variables.Init(d2h, null);
			Show("Variables", variables);

			using (Form owner = new Form())
			{
				bool open;
				object team = VersionControlProvider.OpenProject((ID2HProject)d2h.ActiveProject, owner, true, out open);
				if (team == null)
					Console.WriteLine("Auxiliary files: the project is not shared.");
				else
				{
					AuxiliaryFilesTab files = new AuxiliaryFilesTab();
					files.Init(d2h, team);
					files.HandleCreated += delegate { files.RefreshView(false, true); };
					Show("Auxiliary files", files);
				}
			}

			foreach (DocToHelp.Topic topic in d2h.ActiveProject.Topics)
			{
				ContextEditor editor = new ContextEditor();
				string context = editor.Show(d2h.ActiveProject, IntPtr.Zero, topic.ID, string.Empty);
				Console.WriteLine("Context strings of " + topic.Title + ": " + (editor.cancelled() ? "unchanged" : context));
				break;
			}
			d2h.Quit();
		}

		static void Show(string title, Control control)
		{
			using (Form form = new Form())
			{
				form.Text = title;
				form.Size = new System.Drawing.Size(800, 500);
				control.Dock = DockStyle.Fill;
				form.Controls.Add(control);
				form.ShowDialog();
			}
		}
	}
}
