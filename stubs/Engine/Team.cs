// Stand-in for the build engine's project as the team authoring library (014) sees it (C1.D2H.Multiuser.ID2HProject):
// what the engine hands to 014 to open the version control of a shared project for its auxiliary files tab (006).
using System.Collections.Generic;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.VersionControl;

namespace DocToHelp.Engine
{
	public partial class Project : ID2HProject
	{
		string ID2HProject.Folder
		{
			get { return Folder; }
		}

		/// <summary>
		/// The project's document and XML source folders that exist, as full paths.
		/// </summary>
		public IEnumerable<string> GetSourceFolders()
		{
			List<string> folders = new List<string>();
			foreach (string name in new string[] { "HTMLSourceFolder", "XmlSourceFolder" })
				foreach (string folder in SourceFolders(name).Split(';'))
				{
					string full = System.IO.Path.GetFullPath(System.IO.Path.Combine(Folder, folder.Trim()));
					if (folder.Trim().Length > 0 && System.IO.Directory.Exists(full) && !folders.Contains(full))
						folders.Add(full);
				}
			return folders;
		}

		/// <summary>
		/// The engine keeps no version control of its own: its host opens it (VersionControlProvider.OpenProject).
		/// </summary>
		public IVersionControlProject Team
		{
			get { return null; }
		}

		/// <summary>
		/// A project shared by a team has the [properties] row MultiAuthor.
		/// </summary>
		public bool IsMultiAuthor
		{
			get { return Int(Scalar("SELECT count(*) FROM [properties] WHERE [name]='MultiAuthor'")) > 0; }
			set { }
		}

		public bool IsLoaded
		{
			get { return _connection != null; }
		}

		/// <summary>
		/// The engine writes each change to the database at once: nothing is left to save.
		/// </summary>
		public void SaveChanges(bool p)
		{
		}

		public void DeleteAutoTOC()
		{
			Execute("DELETE FROM [toc] WHERE [target]=0");
		}
	}
}
