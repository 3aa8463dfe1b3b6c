using System.Collections.Generic;
using C1.D2H.Multiuser.VersionControl;

namespace C1.D2H.Multiuser
{
    /// <summary>
    /// Interface for paths, that have a real location
    /// </summary>
    public interface ID2HProject
    {
        /// <summary>
        /// Full path of the project file.
        /// </summary>
        string FileName { get; }
        string Folder { get; }
        IEnumerable<string> GetSourceFolders();
        /// <summary>
        /// The version control project for this project.
        /// </summary>
        IVersionControlProject Team { get; }

        /// <summary>
        /// True when the project is shared by several authors.
        /// </summary>
        bool IsMultiAuthor { get; set; }
        bool IsLoaded { get; }

        /// <summary>
        /// Save projects changes and hide it from MultiAuthor navigator
        /// </summary>
        void SaveChanges(bool p);
        /// <summary>
        /// Deletes the automatically built table of contents.
        /// </summary>
        void DeleteAutoTOC();
    }
}
