/*
 * Builds a case-insensitive lookup from help files to alias names and numeric map IDs. Callers
 * register alias files, map files or raw lines, then call Process. Process reads every file into
 * the line lists, turns each "alias = path" line into a MapId, and then assigns IDs from "#define
 * alias id" lines. Both hashtables hold the same MapId objects, so an ID set through the alias
 * table is also seen by FindByPath. Map lines only affect aliases that are already registered,
 * which is why alias lines are processed first.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace C1.DocToHelp.CHMConverter {
    /// <summary>
    /// Helper class to collect map IDs from alias and map files
    /// </summary>
    internal class MapIds {
        CHMProject _chmProject;
        /// <summary>
        /// Keys are upper-cased paths or aliases, and the values are shared MapId instances.
        /// </summary>
        Hashtable _mapIdsByPath = new Hashtable();
        Hashtable _mapIdsByAlias = new Hashtable();
        ArrayList _aliasFiles = new ArrayList();
        ArrayList _mapFiles = new ArrayList();
        ArrayList _aliasLines = new ArrayList();
        ArrayList _mapLines = new ArrayList();

        internal MapIds(CHMProject chmProject) {
            _chmProject = chmProject;
        }

        internal void AddAliasFile(string path) {
            try {
                // Relative paths resolve against the project directory; a path that Combine
                // rejects is silently dropped.
                _aliasFiles.Add(System.IO.Path.Combine(_chmProject.ProjectDir, path));
            }
            catch {
            }
        }

        internal void AddMapFile(string path) {
            try {
                _mapFiles.Add(System.IO.Path.Combine(_chmProject.ProjectDir, path));
            }
            catch {
            }
        }

        internal void AddAliasLine(string line) {
            // Lines added here are processed together with those read from alias files when
            // Process runs.
            _aliasLines.Add(line);
        }

        internal void AddMapLine(string line) {
            _mapLines.Add(line);
        }

        internal MapId FindByPath(string filePath) {
            if (filePath == null) {
                return null;
            }
            // all comparisons are case-insensitive
            return _mapIdsByPath[filePath.ToUpper()] as MapId;
        }

        internal MapId FindByAlias(string alias) {
            if (alias == null) {
                return null;
            }
            // all comparisons are case-insensitive
            return _mapIdsByAlias[alias.ToUpper()] as MapId;
        }

        internal void ProcessAliasLine(string line) {
            // "alias" = Path
            Regex reg1 = new Regex(@"^\s*(?<alias>.{1,}?)\s*=\s*(?<path>.{1,}?)\s*$",
                RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Lazy groups stop at the first '=' and leave out the surrounding spaces, so "
            // IDH_Intro = intro.htm " gives alias "IDH_Intro" and path "intro.htm"; any quotes
            // stay in the alias. Lines without '=' are ignored.
            Match matchLine1 = reg1.Match(line);
            if (matchLine1.Success) {
                string alias = matchLine1.Groups["alias"].Captures[0].Value;
                string path = matchLine1.Groups["path"].Captures[0].Value;
                Add(path, alias);
            }
        }

        internal void ProcessMapLine(string line) {
            // #define alias id
            Regex reg1 = new Regex(@"^\s*#define\s{1,}(?<alias>.{1,}?)\s{1,}(?<id>[0-9a-fA-Fx]{1,})",
                RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Match matchLine1 = reg1.Match(line);
            if (matchLine1.Success) {
                string alias = matchLine1.Groups["alias"].Captures[0].Value;
                string id = matchLine1.Groups["id"].Captures[0].Value;
                // Stays -1 when parsing fails, so such lines are skipped.
                int iId = -1;
                try {
                    id = id.Trim().ToLower();
                    // "0x1A" lowercases to "0x1a" and parses as hex 26, while "42" parses as
                    // decimal. A bare "0x", an unprefixed hex string like "1a" or an overflowing
                    // value throws, and the exception is swallowed.
                    if (id.StartsWith("0x") && id.Length > 2) {
                        iId = Int32.Parse(id.Substring(2), NumberStyles.AllowHexSpecifier);
                    }
                    else {
                        iId = Int32.Parse(id);
                    }
                }
                catch {
                }
                // Hex values with the top bit set, like "0xFFFFFFFF", parse to negative numbers
                // and are rejected here along with failed parses. Unknown aliases are ignored, and
                // a later define for the same alias overwrites the ID.
                if (iId >= 0) {
                    MapId mapId = FindByAlias(alias);
                    if (mapId != null) {
                        mapId.Id = iId;
                    }
                }
            }
        }

        internal void Process() {
            // "alias" = Path
            Regex regex =
                new Regex(
                    @"^\s*(?<alias>.{1,}?)\s*=\s*(?<path>.{1,}?)\s*$",
                    RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // #define alias id
            Regex regex2 =
                new Regex(
                    @"^\s*#define\s{1,}(?<alias>.{1,}?)\s*(?<id>[0-9]{1,})",
                    RegexOptions.IgnoreCase | RegexOptions.Compiled);

            // Step 1. read all alias lines
            foreach (string path in _aliasFiles) {
                StreamReader reader1 = null;
                try {
                    // A missing or unreadable file throws out of Process, but the finally block
                    // still closes the reader.
                    reader1 = new StreamReader(path, Encoding.Default);
                    string lineRead1;
                    while ((lineRead1 = reader1.ReadLine()) != null) {
                        AddAliasLine(lineRead1);
                    }
                }
                finally {
                    if (reader1 != null) {
                        reader1.Close();
                    }
                }
            }
            // read all map lines
            foreach (string path in this._mapFiles) {
                StreamReader reader1 = null;
                try {
                    reader1 = new StreamReader(path, Encoding.Default);
                    string lineRead1;
                    while ((lineRead1 = reader1.ReadLine()) != null) {
                        AddMapLine(lineRead1);
                    }
                }
                finally {
                    if (reader1 != null) {
                        reader1.Close();
                    }
                }
            }

            // Step 2. populate entries
            foreach (string line in _aliasLines) {
                ProcessAliasLine(line);
            }

            // Step 3. collect IDs
            foreach (string line in _mapLines) {
                ProcessMapLine(line);
            }
        }

        void Add(string filePath, string alias) {
            if (filePath == null || filePath.Length == 0 || alias == null || alias.Length == 0) {
                return;
            }
            // all comparisons are case-insensitive
            if (_mapIdsByPath.Contains(filePath.ToUpper())) {
                return;
            }
            if (_mapIdsByAlias.Contains(alias.ToUpper())) {
                return;
            }
            MapId mi = new MapId(filePath, alias);
            _mapIdsByPath.Add(filePath.ToUpper(), mi);
            _mapIdsByAlias.Add(alias.ToUpper(), mi);
        }
    }
}
