/*
 * Drives a DocToHelp automation server through late-bound COM calls made with reflection. The
 * constructor starts the server from its ProgID. The instance methods use that server to create
 * and open projects, add styles, pick a help target, rebuild the table of contents and check the
 * license. The static helpers act on whatever DocToHelp object the caller passes in, so they need
 * no instance. Disposing quits the server and releases its COM reference.
 */
using System;
using System.Reflection;
using C1.D2H;
using System.Collections.Specialized;
using System.Collections.Generic;

namespace C1.DocToHelp.CHMConverter
{
    /// <summary>
    /// Dispose is implemented explicitly, so it must be called through IDisposable; Close alone
    /// neither quits nor releases the server.
    /// </summary>
    internal class D2HServer : IDisposable
    {
        internal D2HServer()
        {
            try
            {
                // GetTypeFromProgID returns null when the ProgID is not registered, and
                // CreateInstance then throws, so that case and a failed start both end in the
                // catch below.
                _d2hType = Type.GetTypeFromProgID("DocToHelp.Application");
                _d2hServer = Activator.CreateInstance(_d2hType);
            }
            catch
            {
                // The original exception is dropped; callers only see the fixed start-up message.
                throw new Exception(D2HConst.ErrorCannotStartD2H);
            }
        }

        internal void CreateNewProject(object d2h, string path)
        {
            // The project is created through the caller's object but opened in the server this
            // instance started.
            CreateProject(d2h, path);
            _d2hType.InvokeMember("Open", BindingFlags.InvokeMethod, null, _d2hServer, new object[] { path });
        }

        internal static void CreateProject(object d2h, string path)
        {
            try
            {
                Type type = d2h.GetType();
                // The cast needs a bool result; a false result, a non-bool result or a failed call
                // all reach the catch below.
                if ((bool)type.InvokeMember("CreateProject", BindingFlags.InvokeMethod, null, d2h, new object[] { path }) != true)
                {
                    throw new Exception();
                }
            }
            catch
            {
                // Every failure, including the bare exception thrown above, is rethrown with a
                // message naming the project path.
                throw new Exception(string.Format(D2HConst.ErrorDocToHelpProjectNotCreated, path));
            }
        }

        internal void GetHeadingStyleNames(StringCollection styleNames, object d2h)
        {
            // A null object falls back to the server this instance started.
            if (d2h == null) d2h = _d2hServer;
            try
            {
                for (int i = 1; i <= 9; i++)
                {
                    // Heading level i is sent as -1 - i: level 1 sends -2, level 9 sends -10.
                    int n = -2 - i + 1;
                    Type type = d2h.GetType();
                    string str = (string)type.InvokeMember("GetBuiltInHeadingStyle",
                        BindingFlags.InvokeMethod, null, d2h, new object[] { n });
                    // An empty name counts as a failure, so the list never holds blanks.
                    if (str == null || str == string.Empty)
                    {
                        throw new Exception();
                    }
                    styleNames.Add(str);
                }
            }
            catch
            {
                // Removes the names the loop already added, and anything the caller put in the
                // collection beforehand.
                styleNames.Clear();
                // The fallback list runs from 1 to 9, so it holds nine names, "Heading 1" to
                // "Heading 9".
                for (int n = 1; n <= 9; n++)
                {
                    styleNames.Add("Heading " + n.ToString());
                }
            }
        }

        internal int AddStyle(string name, int type)
        {
            // Failures here are not caught and reach the caller.
            object styles = _d2hType.InvokeMember("Styles", BindingFlags.GetProperty, null, _d2hServer, new object[0]);
            object style = _d2hType.InvokeMember("Add", BindingFlags.InvokeMethod, null, styles, new object[] { name, type });
            return (int)_d2hType.InvokeMember("ID", BindingFlags.GetProperty, null, style, new object[0]);
        }

        internal void SelectTargetType(int type)
        {
            SelectTargetType(_d2hServer, type);
        }

        internal static void SelectTargetType(object d2h, int type)
        {
            Type d2hType = d2h.GetType();
            object helpTargets = d2hType.InvokeMember("HelpTargets", BindingFlags.GetProperty, null, d2h, new object[0]);
            // Only the first target whose Platform equals type is selected; if none matches,
            // nothing happens and no error is raised.
            foreach (object target in (System.Collections.IEnumerable)helpTargets)
            {
                object intType = d2hType.InvokeMember("Platform", BindingFlags.GetProperty, null, target, new object[0]);
                if (Convert.ToInt32(intType) == type)
                {
                    d2hType.InvokeMember("Select", BindingFlags.InvokeMethod, null, target, new object[0]);
                    break;
                }
            }
        }

        internal bool RebuildTOC()
        {
            try
            {
                object project = _d2hType.InvokeMember("ActiveProject", BindingFlags.GetProperty, null, _d2hServer, new object[0]);
                // A return of 0 gives true; any other value, or any exception on the way, gives
                // false.
                int projectType = (int)_d2hType.InvokeMember("RebuildTOCNoException", BindingFlags.InvokeMethod, null, project, new object[0]);
                return projectType == (int)0;
            }
            catch
            {
                return false;
            }
        }

        const int Success = 0;
        const int d2hLicenseProVersion = 1;

        internal bool IsProVersion()
        {
            // The result must cast to bool, or the catch returns false.
            object[] param = { d2hLicenseProVersion, false };
            try
            {
                object obj = _d2hType.InvokeMember("VerifyLicense", BindingFlags.InvokeMethod, null, _d2hServer, param);
                return (bool)obj;
            }
            catch
            {
                return false;
            }
        }

        internal void Close()
        {
            try
            {
                // Any failure is ignored.
                _d2hType.InvokeMember("Close", BindingFlags.InvokeMethod, null, _d2hServer, null);
            }
            catch
            {
            }
        }

        internal void OpenProject(object d2h, string path)
        {
            try
            {
                // Unlike the overload below, failures here are ignored.
                _d2hType.InvokeMember("Open", BindingFlags.InvokeMethod, null, d2h, new object[] { path });
            }
            catch
            {
            }
        }

        internal void OpenProject(string path)
        {
            _d2hType.InvokeMember("Open", BindingFlags.InvokeMethod, null, _d2hServer, new object[] { path });
        }

        internal static void ConvertToXHTML(object d2h, int type, IDictionary<string, string> convertingDocuments, bool keepLocalFormatting)
        {
            // Keys and values are copied in one pass, so ids[i] and paths[i] always come from the
            // same dictionary entry.
            List<string> ids = new List<string>();
            List<string> paths = new List<string>();
            foreach (KeyValuePair<string, string> item in convertingDocuments)
            {
                ids.Add(item.Key);
                paths.Add(item.Value);
            }

            Type d2hType = d2h.GetType();
            // A false result becomes a generic conversion error; exceptions from the call itself
            // pass through unchanged.
            if ((bool)d2hType.InvokeMember("ConvertDocuments",
                BindingFlags.InvokeMethod, null, d2h, new object[] { ids.ToArray(), paths.ToArray(), type, keepLocalFormatting }) != true)
            {
                throw new System.Exception(Const.ErrorConvertingToXHTMLUnknown);
            }
        }

        private object _d2hServer;
        private Type _d2hType;
        #region IDisposable メンバ

        /// <summary>
        /// Quit runs before the reference is released; clearing the field makes a second Dispose do
        /// nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (_d2hServer != null)
            {
                _d2hType.InvokeMember("Quit", BindingFlags.InvokeMethod, null, _d2hServer, null);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_d2hServer);
            }
            _d2hServer = null;
        }

        #endregion
    }
}
