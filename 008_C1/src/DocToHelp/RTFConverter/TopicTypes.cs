/*
 * Keeps topic type definitions in a Hashtable and finds them by name. TopicType turns a positional
 * value row into settings, and folds its window name and flags into an integer key. Name lookups
 * scan every stored value with a case-insensitive compare and ignore the table's own keys. Each
 * lookup is therefore linear in the count and returns the first match.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using C1.DocToHelp.CHMConverter;

namespace C1.DocToHelp.RTFConverter
{
    #region TOPICTYPES
    class TopicTypes : Hashtable
    {
        #region access methods
        /// <summary>
        /// This matches on TopicType.Name, not on the hashtable key. A string argument binds here
        /// rather than to Hashtable.Contains(object), which tests keys. Every stored value must be
        /// a TopicType, or the foreach cast throws.
        /// </summary>
        internal bool Contains(string name)
        {
            foreach (TopicType type in this.Values)
                if (string.Compare(type.Name, name, true) == 0)
                    return true;
            return false;
        }
        /// <summary>
        /// Returns null when no name matches. A string argument selects this indexer over the
        /// inherited key indexer, so key lookup by string needs a cast to object.
        /// </summary>
        internal TopicType this[string name]
        {
            get
            {
                foreach (TopicType type in this.Values)
                    if (string.Compare(type.Name, name, true) == 0)
                        return type;
                return null;
            }
        }
        #endregion access methods
    } // TopicTypes
    #endregion TOPICTYPES

    #region TOPICTYPE
    class TopicType
    {
        #region fields
        private int _id;
        private string _name;
        private bool _midTopic;
        private bool _untitled;
        private bool _autoButtons;
        private bool _autoNavigate;
        private bool _contentsOnly;
        private bool _suppressEmpty;
        private bool _explicitAccess;
        /// <summary>
        /// Only the parameterless constructor keeps this true. The row constructor overwrites it
        /// from index 19.
        /// </summary>
        private bool _nonscrolling = true;
        private string _window = string.Empty;
        #endregion fields

        #region constructors
        internal TopicType() {}

        /// <summary>
        /// The row is read by fixed position, so it needs at least 29 entries or indexing throws.
        /// The indexes read are 0, 1, 6, 7, 10, 12, 16, 18, 19, 20 and 28. The other fields keep
        /// their defaults.
        /// </summary>
        internal TopicType(object[] values)
        {
            _id = Convert.ToInt32(values[0]);
            _name = Convert.ToString(values[1]);
            _autoNavigate = Convert.ToBoolean(values[6]);
            _autoButtons = Convert.ToBoolean(values[7]);
            _window = Convert.ToString(values[12]);
            _untitled = Convert.ToBoolean(values[16]);
            _midTopic = Convert.ToBoolean(values[18]);
            _contentsOnly = Convert.ToBoolean(values[10]);
            _nonscrolling = Convert.ToBoolean(values[19]);
            _explicitAccess = Convert.ToBoolean(values[20]);
            _suppressEmpty = Convert.ToBoolean(values[28]);
        }
        #endregion constructors

        #region methods
        internal int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        internal string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        internal string Window
        {
            get { return _window; }
            set { _window = value; }
        }
        internal bool MidTopic
        {
            get { return _midTopic; }
            set { _midTopic = value; }
        }
        internal bool Untitled
        {
            get { return _untitled; }
            set { _untitled = value; }
        }
        internal bool Nonscrolling
        {
            get { return _nonscrolling; }
            set { _nonscrolling = value; }
        }
        internal bool AutoNavigate
        {
            get { return _autoNavigate; }
            set { _autoNavigate = value; }
        }
        internal bool AutoBottons
        {
            get { return _autoButtons; }
            set { _autoButtons = value; }
        }
        internal bool ContentsOnly
        {
            get { return _contentsOnly; }
            set { _contentsOnly = value; }
        }
        internal bool SuppressEmpty
        {
            get { return _suppressEmpty; }
            set { _suppressEmpty = value; }
        }
        internal bool ExplicitAccess
        {
            get { return _explicitAccess; }
            set { _explicitAccess = value; }
        }
        /// <summary>
        /// The lowercased window hash is added to a distinct power of two for each set flag. For
        /// example, window "Main" with Untitled and Nonscrolling set gives hash("main") + 6. Id and
        /// Name are left out, so types that differ only in these share a key. Window must not be
        /// null here.
        /// </summary>
        internal int GenerateKey()
        {
            int iResult = _window.ToLower().GetHashCode();
            if (_midTopic) iResult++;
            if (_untitled) iResult += 2;
            if (_nonscrolling) iResult += 4;
            if (_autoNavigate) iResult += 8;
            if (_autoButtons) iResult += 16;
            if (_suppressEmpty) iResult += 32;
            if (_contentsOnly) iResult += 64;
            if (_explicitAccess) iResult += 128;
            return iResult;
        }
        #endregion methods
    } // TopicType
    #endregion TOPICTYPE
}
