/*
 * Holds one help-topic entry that pairs a file path with an alias; its numeric map ID starts unset
 * and is filled in later.
 */
namespace C1.DocToHelp.CHMConverter {
    /// <summary>
    /// Helper class to store Map ID pairs
    /// </summary>
    internal class MapId {
        string _filePath = string.Empty;
        string _alias = string.Empty;
        /// <summary>
        /// -1 means no map ID has been assigned.
        /// </summary>
        int _id = -1;

        internal MapId(string filePath, string alias) {
            _filePath = filePath;
            _alias = alias;
        }

        internal int Id {
            get { return _id; }
            set { _id = value; }
        }

        internal string Alias {
            get { return _alias; }
        }
    }
}
