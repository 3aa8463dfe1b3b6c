/*
 * Builds a sorted list of assembly display names by scanning global assembly cache folders on disk
 * and shows it in a DialogForm. After OK, SelectedAssemblyName gives the chosen name. Names are
 * made from folder names only, and no assembly is loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace C1.D2H.Sandcastle.GUI.Controls
{
	/// <summary>
	/// Lists the assemblies of the global assembly cache by full name; OK gives the selected one.
	/// </summary>
	public class GACBrowserForm : DialogForm
	{
		private ListBox _list = new ListBox();

		public GACBrowserForm()
		{
			Text = "Global Assembly Cache";
			StartPosition = FormStartPosition.CenterParent;
			_list.Sorted = true;
			_list.DoubleClick += delegate { DialogResult = DialogResult.OK; };
			foreach (string name in GetAssemblyNames())
				_list.Items.Add(name);
			SetContent(_list);
		}

		public string SelectedAssemblyName
		{
			// Null when no item is selected.
			get { return _list.SelectedItem as string; }
		}

		/// <summary>
		/// The cache folders hold Name\[v4.0_]Version_Culture_PublicKeyToken\Name.dll.
		/// </summary>
		private static List<string> GetAssemblyNames()
		{
			List<string> names = new List<string>();
			// A missing windir gives an empty prefix; any root that does not exist is skipped
			// below.
			string windows = Environment.GetEnvironmentVariable("windir") ?? string.Empty;
			// Searches the GAC_MSIL folders under the Windows assembly and Microsoft.NET\assembly
			// folders, and a gac folder beside the folder that holds the core library.
			string[] roots = {
				Path.Combine(windows, @"assembly\GAC_MSIL"), Path.Combine(windows, @"Microsoft.NET\assembly\GAC_MSIL"),
				Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(object).Assembly.Location)), "gac") };
			foreach (string root in roots)
			{
				if (!Directory.Exists(root))
					continue;
				foreach (string nameFolder in Directory.GetDirectories(root))
				{
					foreach (string versionFolder in Directory.GetDirectories(nameFolder))
					{
						string[] parts = Path.GetFileName(versionFolder).Replace("v4.0_", string.Empty).Split('_');
						if (parts.Length == 3)
							names.Add(string.Format("{0}, Version={1}, Culture={2}, PublicKeyToken={3}", Path.GetFileName(nameFolder),
								parts[0], parts[1].Length > 0 ? parts[1] : "neutral", parts[2]));
					}
				}
			}
			return names;
		}
	}
}
