/*
 * Keeps the project's help windows as rows of the "windows" table. Each new window is created on a
 * fresh row, and windows are looked up by name.
 */
using System;

namespace DocToHelpUI
{
	/// <summary>
	/// The project's help windows (table windows).
	/// </summary>
	[D2HExportClass("windows", CollectionFlag = ExportImportCollections.Windows)]
	public class D2HWindowCollection : D2HCollection<D2HWindow>
	{
		public D2HWindowCollection(D2HProject project)
			: base(project, "windows")
		{
		}

		public D2HWindow Add(string name)
		{
			D2HWindow window = new D2HWindow(NewRow());
			window.Name = name;
			Add(window);
			return window;
		}

		public bool Contains(string name)
		{
			return FindByName(name) != null;
		}

		public override D2HWindow FindByName(string name)
		{
			// The name goes into a quoted row filter, and Contains relies on this returning null
			// when no row matches.
			return Find("[name]='{0}'", name);
		}
	}
}
