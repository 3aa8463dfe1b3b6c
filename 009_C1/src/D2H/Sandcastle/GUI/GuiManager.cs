/*
 * Shows the plugin's modal dialogs: the properties editor, file pickers for assemblies and comment
 * files, a GAC browser, and message and info boxes that all share one fixed caption.
 * EditSandcastle wraps the properties form in BeginEdit, then either EndEdit or CancelEdit on the
 * plugin's shared properties object, so the form works on that same instance. The assembly pickers
 * turn the chosen paths or GAC names into AssemblyEntry values. When the user cancels, they return
 * null rather than an empty array.
 */
using System;
using System.Windows.Forms;
using System.IO;

using C1.D2H.Sandcastle.GUI.Controls;
using C1.D2H.Sandcastle.Generation;

namespace C1.D2H.Sandcastle.GUI
{
	internal static class GuiManager
	{
		#region fields ---------------------------------------------------

		private const string TempSubfolder = "GUI";

		#endregion

		#region public ---------------------------------------------------

		public static bool EditSandcastle(SandcastlePlugin sandcastlePluginDocument)
		{
			// A null document throws before any edit starts, so the properties object is never
			// left in an open edit.
			if (sandcastlePluginDocument == null)
				throw new ArgumentNullException();

			SandcastleProperties propertiesInstance = sandcastlePluginDocument.PropertiesInstance;
			// The edit is opened before the form receives the properties, so whatever the form
			// changes can be rolled back by CancelEdit.
			propertiesInstance.BeginEdit();

			SandcastleForm gui = new SandcastleForm();
			gui.Text = "Properties for Generating Reference (Doc-To-Help Plugin for Sandcastle)";
			gui.StartPosition = FormStartPosition.CenterParent;

			gui.DocumentPath = sandcastlePluginDocument.XmlPropFilePath;

			gui.ProjectFolder = sandcastlePluginDocument.Context.ProjectFolder;

			gui.TempFolder = Path.Combine(sandcastlePluginDocument.TempWorkDirectory, TempSubfolder);
			gui.SandcastleProperties = propertiesInstance;

			// Only OK counts as a change; Cancel or closing the window takes the CancelEdit branch
			// and the method returns false.
			bool changed = (DialogResult.OK == gui.ShowDialog());
			if (changed)
			{
				// The form's CommitEdit runs before EndEdit, so anything it writes lands inside
				// the still-open edit.
				gui.CommitEdit();
				propertiesInstance.EndEdit();
			}
			else
				propertiesInstance.CancelEdit();
			gui.Dispose();
			return changed;
		}
		public static AssemblyEntry[] SelectAssembliesFiles(string initialDirectory)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Multiselect = true;
			ofd.Filter = ".NET Assembly Files (*.exe, *.dll)|*.exe;*.dll|All Files (*.*)|*.*";

			// A null directory leaves the dialog's own default start folder.
			if (initialDirectory != null)
				ofd.InitialDirectory = initialDirectory;

			string[] filenames = null;
			if (ofd.ShowDialog() == DialogResult.OK)
				filenames = ofd.FileNames;
			ofd.Dispose();

			// Null here means the dialog was not confirmed, and callers receive null, not an empty
			// array.
			if (filenames == null)
				return null;

			AssemblyEntry[] assemblyEntries = new AssemblyEntry[filenames.Length];
			for (int i = 0; i < filenames.Length; i++)
				assemblyEntries[i] = AssemblyEntry.GetFromFile(filenames[i]);
			return assemblyEntries;
		}
		public static AssemblyEntry[] SelectAssembliesFromGAC()
		{
			string[] filenames = null;
			using (GACBrowserForm gbf = new GACBrowserForm())
				if (DialogResult.OK == gbf.ShowDialog())
				{
					string assemblyName = gbf.SelectedAssemblyName;
					// The GAC browser yields at most one name, and an empty name is treated like a
					// cancel.
					if (!string.IsNullOrEmpty(assemblyName))
						filenames = new string[1] {assemblyName};
				}

			if (filenames == null)
				return null;

			AssemblyEntry[] assemblyEntries = new AssemblyEntry[filenames.Length];
			for (int i = 0; i < filenames.Length; i++)
				assemblyEntries[i] = AssemblyEntry.GetFromGAC(filenames[i]);
			return assemblyEntries;
		}
		public static string[] SelectCommentFile(string initialDirectory)
		{
			OpenFileDialog ofd = new OpenFileDialog();

			ofd.Multiselect = false;
			ofd.Filter = "Source Comment Files (*.xml)|*.xml|All Files (*.*)|*.*";
			
			if (initialDirectory != null)
				ofd.InitialDirectory = initialDirectory;

			string[] filenames = null;
			if (ofd.ShowDialog() == DialogResult.OK)
				filenames = ofd.FileNames;
			ofd.Dispose();

			// Multiselect is off, so the result holds one path, or is null when the dialog was not
			// confirmed.
			return filenames;
		}
		public static DialogResult MessageBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return System.Windows.Forms.MessageBox.Show(
				text,
				"VelteNor Doc-To-Help Plugin for Sandcastle",
				buttons,
				icon);
		}
		public static DialogResult MessageBoxError(string text)
		{
			return MessageBox(text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		public static void ShowInfoBoxWithDetails(string text, string details)
		{
			using (C1.Util.InfoBox ib = new C1.Util.InfoBox())
			{
				ib.DetailsText = details;
				ib.StartPosition = FormStartPosition.CenterScreen;
				ib.Caption = "VelteNor Doc-To-Help Plugin for Sandcastle";
				ib.Show(text);
			}
		}

		#endregion
	}
}
