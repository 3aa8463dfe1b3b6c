/*
 * Keeps a most-recent-first list of at most ten recent projects and persists it under a
 * local-machine registry key. The constructor loads entries at once from subkeys named recent0,
 * recent1 and so on. AddProject changes only the in-memory list, and nothing reaches the registry
 * until Save is called. An ArrayList holds the order, while a Hashtable keyed by project path
 * keeps paths unique. For entries not using Windows authentication, user and password are stored
 * encrypted, and the password key includes the decrypted user.
 */
using System;
using System.Collections;
using Microsoft.Win32;

namespace C1.D2H.Multiuser.AdminUtil
{
    internal class RecentProjectsRepository : ICloneable
    {
        #region Private fields

        /// <summary>
        /// Subkey name stem, so entries are stored as recent0, recent1 and so on beneath the master
        /// key.
        /// </summary>
        const string Prefix = "recent";
        const string PATH = "path";
        const string TYPE = "type";
        const string ISWINDOWSAUTHENTICATION = "iswindowsauthentication";
        const string ISSAVEPASSWORD = "issavepassword";
        const string DOMAIN = "domain";
        const string USER = "user";
        const string PASSWORD = "password";
        /// <summary>
        /// Cap applied both when adding and when loading.
        /// </summary>
        const int MaxRecentCount = 10;

        /// <summary>
        /// Entries in display order, with index 0 the most recent.
        /// </summary>
        ArrayList _items = new ArrayList();
        /// <summary>
        /// Maps project path to its entry in _items, so an existing path can be found.
        /// </summary>
        Hashtable _table = new Hashtable();

        string _keyName;
        int _maxItems;

        #endregion

        #region Public Fields

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it bypass the path table.
        /// </summary>
        public ArrayList Items
        {
            get { return _items; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves key and list unset and skips the registry read; Clone relies on this.
        /// </summary>
        protected RecentProjectsRepository()
        {
        }

        /// <summary>
        /// Reads the registry at once; a missing key just yields an empty list.
        /// </summary>
        public RecentProjectsRepository(string key, int maxItems)
        {
            _keyName = key;
            _maxItems = maxItems;

            LoadFromRegistry();
        }


        #endregion

        #region Public methods

        /// <summary>
        /// The new entry goes to the front first. For a known path, the element equal to the stored
        /// entry is removed and the table entry replaced, so the count is unchanged. A new path is
        /// registered and the list is trimmed from the end: ten entries plus one make eleven, and
        /// index 10 is dropped.
        /// </summary>
        public void AddProject(RecentProjectItem item)
        {
            _items.Insert(0, item);
            if (_table.Contains(item.Path))
            {
                _items.Remove(_table[item.Path]);
                _table[item.Path] = item;
                return;
            }
            else
                _table.Add(item.Path, item);

            if (_items.Count > MaxRecentCount)
                _items.RemoveAt(_items.Count - 1);
        }

        /// <summary>
        /// Writes the current list; AddProject alone persists nothing.
        /// </summary>
        public void Save()
        {
            SaveToRegistry();
        }

        #endregion

        #region registry helpers

        void LoadFromRegistry()
        {
            // Both collections are cleared so a reload replaces entries rather than appending.
            _items.Clear();
            _table.Clear();

            using (RegistryKey masterKey = Registry.LocalMachine.OpenSubKey(_keyName))
            {
                if (masterKey != null)
                {
                    string[] names = masterKey.GetSubKeyNames();

                    Hashtable namesTable = new Hashtable();

                    foreach (string name in names)
                    {
                        namesTable.Add(name, string.Empty);
                    }

                    // Reads in index order and stops at the first gap or after ten: with recent0,
                    // recent1 and recent3, only the first two are read.
                    for (int i = 0; namesTable.Contains(Prefix + i); )
                    {
                        if (i >= MaxRecentCount) break;
                        using (RegistryKey key = masterKey.OpenSubKey(Prefix + i))
                        {

                            RecentProjectItem item = new RecentProjectItem();
                            try
                            {
                                // Incremented before any read that can fail, so both continue
                                // paths still move to the next index.
                                i++;
                                item.Path = key.GetValue(PATH) as string;
                                string strtype = key.GetValue(TYPE) as string;
                                // Enum.Parse throws on a null or unknown name, and the catch skips
                                // the entry.
                                item.Type = (RecentProjectType)Enum.Parse(typeof(RecentProjectType), strtype);

                                string ia = key.GetValue(ISWINDOWSAUTHENTICATION) as string;
                                // Only the text True, as SaveToRegistry writes it, means Windows
                                // authentication.
                                item.IsWindowsAuthentication = ia == true.ToString();

                                if (item.Path == null || strtype == null || ia == null)
                                    continue;
                                if (!item.IsWindowsAuthentication)
                                {
                                    item.Domain = key.GetValue(DOMAIN, string.Empty) as string;
                                    String user = key.GetValue(USER, string.Empty) as string;
                                    // The user decrypts with the domain as key, and its result is
                                    // part of the password key below, so this order is required.
                                    item.User = C1.Cryptography.Encryption64.Decrypt(user, item.Domain);

                                    user = (string)key.GetValue(PASSWORD, string.Empty);
                                    item.Password = C1.Cryptography.Encryption64.Decrypt(user, item.User + item.Domain);
                                }
                                
                            }
                            catch
                            {
                                continue;
                            }

                            // For duplicate paths only the first, lowest-numbered entry is kept.
                            if (!_table.Contains(item.Path))
                            {
                                _items.Add(item);
                                _table.Add(item.Path, item);
                            }
                        }
                    }
                }
            }
        }

        void SaveToRegistry()
        {
            using (RegistryKey masterKey = Registry.LocalMachine.OpenSubKey(_keyName, true) ?? Registry.LocalMachine.CreateSubKey(_keyName))
            {
                int i = 0;
                foreach (RecentProjectItem item in _items)
                {
                    // Numbered from recent0 in list order, matching the unbroken sequence the load
                    // loop expects.
                    using (RegistryKey key = masterKey.OpenSubKey(Prefix + i, true) ?? masterKey.CreateSubKey(Prefix + i))
                    {
                        key.SetValue(PATH, item.Path);
                        key.SetValue(TYPE, item.Type.ToString());

                        key.SetValue(ISWINDOWSAUTHENTICATION, item.IsWindowsAuthentication.ToString());
                        if (!item.IsWindowsAuthentication)
                        {
                            key.SetValue(DOMAIN, item.Domain);
                            // Encrypted with the keys the load step decrypts with: domain for
                            // user, user plus domain for password.
                            key.SetValue(USER, C1.Cryptography.Encryption64.Encrypt(item.User, item.Domain));
                            key.SetValue(PASSWORD, C1.Cryptography.Encryption64.Encrypt(item.Password, item.User + item.Domain));
                        }
                        else
                        {
                            // For Windows authentication the credential values are overwritten
                            // with empty text.
                            key.SetValue(ISSAVEPASSWORD, (false).ToString());
                            key.SetValue(USER, string.Empty);
                            key.SetValue(PASSWORD, string.Empty);
                            key.SetValue(DOMAIN, string.Empty);
                        }
                    }
                    i++;
                }
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The protected constructor avoids a registry read; the list copy is shallow, so both
            // share item objects.
            return new RecentProjectsRepository() { _keyName = this._keyName, _maxItems = this._maxItems, _items = (ArrayList)this._items.Clone() };
        }

        #endregion

    }
}
