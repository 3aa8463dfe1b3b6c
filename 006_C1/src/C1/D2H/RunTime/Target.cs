/*
 * Gives DocToHelp, through COM, one target object for building output: it binds to the engine's
 * project, then exposes theme properties and file helpers such as the RTF font fix, HTML-to-XHTML
 * conversion and directory zipping. Bind must be called before the other members, because they use
 * the stored project, and ThemeProperties stays null until then. Dispose releases the bound
 * project.
 */
using System;
using System.Runtime.InteropServices;
using C1.Util;
using DocToHelp;
using Ionic.Zip;

namespace C1.D2H.RunTime
{
	#region ** Target
	/// <summary>
	/// Summary description for (Java) Target.
	/// </summary>
	[ComVisible(true), ProgId("floRuntimeV2.Target")]
	public class Target
	{
		private Project _project;
        private ThemeProperties _themeProperties;

		/// <summary>
		/// Constructor
		/// </summary>
		public Target()
		{
			_project = null;
			_themeProperties = null;
		}

		// bind to project created in DocToHelp
		public void Bind(object project)
		{
			// Keeps the project, reads its help target's "Theme" string property to build
			// ThemeProperties, and then releases the target COM object, which is no longer needed
			// here.
			_project = (Project)project;
			HelpTarget target = _project.Target;
            _themeProperties = new ThemeProperties(this, (string)target.get_Properties("Theme", (short)PropertyTypeConstants.ptString));

			Utils.ReleaseCom(target);

		}

		/// <summary>
		/// Releasing of resources
		/// </summary> 
		public void Dispose()
		{
			// Releases only the project reference. The ThemeProperties object is not reset.
			Utils.ReleaseCom(_project);
		}

		// Ticket #105810 - Custom May Strip off first two character of Default Font Name in Word 2007
		public void FixForDefaultFontWordBug(string rtfFileName, int charset)
		{
			WinHelp.FixForDefaultFontWordBug( rtfFileName, charset );
		}

		// Convert html file to xhtml
		public void HTML2XHTML(string htmlFileName)
		{
			XHTMLWriter.HTML2XHTML(htmlFileName, _project);
		}

		// Zip directory to zip file
		public bool ZipDirectory(string directoryName, string zipFileName, string zipDirectoryName, string filter)
		{
			// Zips directoryName under the folder zipDirectoryName inside the archive, leaving out
			// the paths listed in filter. Progress and errors go to the project log, and the
			// method returns false on any exception.
			try
			{
                Help3Util util = new Help3Util(); // TFS 97537
                util.CorrectDocuments(directoryName);

				using (ZipFile zip = new ZipFile())
				{
					zip.SaveProgress += new EventHandler<SaveProgressEventArgs>(zipFile_SaveProgress);
					zip.AddDirectory(directoryName, zipDirectoryName); // new settings - TFS 84874

                    // The filter is a semicolon-separated list of paths. Each one is made relative
                    // to directoryName and placed under zipDirectoryName, and its backslashes
                    // become forward slashes to match the entry names. It is removed only if the
                    // archive contains that exact entry.
                    string[] filters = filter.Split(';');
                    foreach (string path in filters)
                    {
                        string removing = C1.Util.IO.IO.GetRelativePath(path, directoryName);
                        removing = System.IO.Path.Combine(zipDirectoryName, removing);
                        removing = removing.Replace('\\', '/');
                        if (zip.EntryFileNames.Contains(removing))
                            zip.RemoveEntry(removing);
                    }

					zip.Save(zipFileName);
					// Closes the progress display only after the archive has been saved.
					_project.LogEndProgress();
					return true;
				}
			}
			catch (Exception e)
			{
				_project.LogError(e.Message, ErrorTypeConstants.mtError);
				return false;
			}
		}

        public ThemeProperties ThemeProperties
        {
            get
            {
                return _themeProperties;
            }
        }

		internal Project Project
		{
			get
			{
				return _project;
			}
		}

		/// <summary>
		/// Forwards the saved and total entry counts from each save event to the project's progress
		/// log.
		/// </summary>
		private void zipFile_SaveProgress(object sender, SaveProgressEventArgs e)
		{
            _project.LogProgress(e.EntriesSaved, e.EntriesTotal);
		}
	}
	#endregion
}
