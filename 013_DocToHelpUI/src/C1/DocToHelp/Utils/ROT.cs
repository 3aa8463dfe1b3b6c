/*
 * Queries the COM running object table and the process list. GetActiveObjects maps the display
 * name of each registered moniker to its object in a case-insensitive table. GetActiveObject looks
 * up one name in a freshly built table, and GetRunningD2HMonikers keeps the names that resolve to
 * existing local files with a .d2h extension. IsProcessRunning compares process names
 * case-insensitively. Each call re-queries the system, and failures on individual entries are
 * swallowed so one bad entry does not stop the scan.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Specialized; 
using System.IO;

using System.Runtime.InteropServices;

using sy = System;
using sl = System.Collections;

namespace C1.DocToHelp.Utils
{
    internal class ROT
    {
        [DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(int reserved, out UCOMIRunningObjectTable rot);

        [DllImport("ole32.dll")]
        private static extern int CreateBindCtx(int reserved, out UCOMIBindCtx ctx);

        #region ** ROT stuff
        internal static sl.Hashtable GetActiveObjects()
        {
            // With case-insensitive keys, two monikers that differ only in case collapse to one
            // entry, and the later one wins.
            sl.Hashtable hash = CollectionsUtil.CreateCaseInsensitiveHashtable();
            UCOMIRunningObjectTable rot;
            try
            {
                GetRunningObjectTable(0, out rot);
            }
            catch (DllNotFoundException)
            {
                // no running object table here (Mono on Linux): nothing runs
                return hash;
            }
            UCOMIEnumMoniker enumMoniker;
            rot.EnumRunning(out enumMoniker);
            UCOMIBindCtx bindCtx;
            CreateBindCtx(0, out bindCtx);
            int fetched;
            UCOMIMoniker[] moniker = new UCOMIMoniker[1];
            // Fetches one moniker per call; the loop ends when Next stops returning S_OK or
            // returns nothing.
            while (enumMoniker.Next(1, moniker, out fetched) == 0 && fetched == 1)
            {
                try
                {
                    string name;
                    moniker[0].GetDisplayName(bindCtx, null, out name);
                    object objVal;
                    rot.GetObject(moniker[0],out objVal);
                    // A moniker whose name or object cannot be read is skipped by the empty catch.
                    hash[name] = objVal;
                }catch{}
            }
            return hash;
        }
        #endregion
        
        internal static object GetActiveObject(string key)
        {
            sl.Hashtable activeObjs = GetActiveObjects();
            return (activeObjs.ContainsKey(key))?activeObjs[key]:null;
        }

        static internal string[] GetRunningD2HMonikers()
        {
            ArrayList list = new ArrayList();

            try
            {
                sl.Hashtable activeObjs = GetActiveObjects();
                foreach (DictionaryEntry objEntry in activeObjs)
                {
                    try
                    {
                        string moniker = objEntry.Key as string;
                        // Names that are not URIs throw here and are skipped; file URIs yield a
                        // local path that is then checked on disk.
                        Uri uri = new Uri(moniker,true);
                        if (uri.IsFile)
                        {
                            FileInfo fi = new FileInfo(uri.LocalPath);
                            // The extension comparison ignores case, so ".D2H" also matches; files
                            // that no longer exist are dropped.
                            if (fi.Exists && string.Compare(fi.Extension, ".d2h", true) == 0)
                            {
                                list.Add(uri.LocalPath);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch{}
            
            return (string[])list.ToArray(typeof(string));
        }

        static internal bool IsProcessRunning(string name)
        {
            try
            {
                Process[] processList = Process.GetProcesses();
                foreach (Process process in processList)
                {
                    try
                    {
                        // Reading the name can fail for some processes; those are skipped instead
                        // of ending the search.
                        if (string.Compare(process.ProcessName, name, true) == 0)
                            return true;
                    }
                    catch{}
                }
            }
            catch{}

            return false;
        }
    }
}
