/*
 * Drives an external DocToHelp automation server through late-bound reflection calls, with no
 * compile-time interface to it. The constructor starts the server from its ProgID and keeps the
 * object and its type for the instance methods. The static methods accept any server object and
 * bind against its runtime type, so they can also drive an object that this class did not create.
 * Some failures are turned into exceptions carrying a DocToHelp message, some make a method return
 * false, and some are ignored. Disposal tells the server to quit and then releases the COM
 * reference.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using C1.D2H;

namespace C1.DocToHelp.CHMConverter
{
	//-----------------------------------------------------------------------------
	//	D2HServer
	internal class D2HServer : IDisposable
	{
		const int Success = 0;
		const int d2hLicenseProVersion = 1;
		const int wdStyleHeading1 = -2;
		object _d2hServer;
		Type _d2hType;

		//-----------------------------------------------------------------------------
		// constructor
		internal D2HServer()
		{
			// Any failure in the ProgID lookup or in activation surfaces as the same exception
			// carrying ErrorCannotStartD2H.
			try
			{
				_d2hType = C1.Util.ComActivation.GetTypeFromProgID("DocToHelp.Application");
				_d2hServer = Activator.CreateInstance(_d2hType);
			}
			catch
			{
				throw new Exception(D2HConst.ErrorCannotStartD2H);
			}
		}

		internal void CreateNewProject(object d2h, string path)
		{
			// The project is created through the given object but opened through this instance's
			// own server.
			CreateProject(d2h, path);
			_d2hType.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, _d2hServer, new object[]{path});
		}

		internal static void CreateProject(object d2h, string path)
		{
			try
			{
				Type _type = d2h.GetType();
				object ret = _type.InvokeMember("CreateProject",
					System.Reflection.BindingFlags.InvokeMethod, null,
					d2h, new object[]{path});

				// A false result throws inside the try, so the catch below turns it into the same
				// path-formatted exception as a failed invocation.
				if ((bool)ret == false)
					throw new Exception();
			}
			catch
			{
				throw new Exception(
					string.Format(D2HConst.ErrorDocToHelpProjectNotCreated, path));
			}
		}

		internal void GetHeadingStyleNames(StringCollection styleNames, object d2h)
		{
			// A null argument falls back to the server this instance started.
			if (d2h == null)
			{
				d2h = _d2hServer;
			}
			try
			{
				for (int i=1; i<=9; i++)
				{
					// This runs i from 1 to 9 downward from the constant: i=1 gives -2, i=2 gives
					// -3, and i=9 gives -10.
					int id = wdStyleHeading1 - i + 1;
					Type _type = d2h.GetType();
					string str = (string)_type.InvokeMember(
						"GetBuiltInHeadingStyle",
						System.Reflection.BindingFlags.InvokeMethod,
						null, d2h, new object[]{id});

					if (str == null || str == string.Empty)
						throw new Exception();

					styleNames.Add(str);
				}
			}
			catch
			{
				// Clear drops names from a partly finished loop, and it also drops any entries the
				// caller put in the collection beforehand.
				styleNames.Clear();
				// The fallback yields nine names, "Heading 1" to "Heading 9", as the success
				// path does.
				for(int i=1; i<=9; i++)
				{
					styleNames.Add("Heading " + i.ToString());
				}
			}
		}

		internal int AddStyle(string name, int type)
		{
			// The style is added to the server's Styles collection, and the new style's ID
			// property is returned.
			object styles = _d2hType.InvokeMember("Styles",
				System.Reflection.BindingFlags.GetProperty,
				null, _d2hServer, new object[0]);
			object style = _d2hType.InvokeMember(
				"Add",
				System.Reflection.BindingFlags.InvokeMethod,
				null, styles, new object[]{name, type});

			return (int)_d2hType.InvokeMember(
				"ID",
				System.Reflection.BindingFlags.GetProperty,
				null, style, new object[0]);
		}

		internal void SelectTargetType(int type)
		{
			SelectTargetType(_d2hServer, type);
		}

		internal static void SelectTargetType(object d2h, int type)
		{
			Type _type = d2h.GetType();
			object ht = _type.InvokeMember(
				"HelpTargets",
				System.Reflection.BindingFlags.GetProperty,
				null, d2h, new object[0]);

			// Only the first target whose Platform equals the requested type is selected. If none
			// matches, the method returns without selecting anything and without an error.
			foreach (object o in (IEnumerable)ht)
			{
				object p = _type.InvokeMember(
					"Platform",
					System.Reflection.BindingFlags.GetProperty,
					null, o, new object[0]);

				// Convert.ToInt32 accepts whatever numeric type the boxed Platform value comes
				// back as.
				int pType = Convert.ToInt32(p);

				if (pType == type)
				{
					_type.InvokeMember(
						"Select",
						System.Reflection.BindingFlags.InvokeMethod,
						null, o, new object[0]);

					return;
				}
			}
		}

		internal bool RebuildTOC()
		{
			try
			{
				object project = _d2hType.InvokeMember(
					"ActiveProject",
					System.Reflection.BindingFlags.GetProperty,
					null, _d2hServer, new object[0]);
				int ret = (int)_d2hType.InvokeMember(
					"RebuildTOCNoException",
					System.Reflection.BindingFlags.InvokeMethod,
					null, project, new object[0]);

				// Only a return value of 0 counts as success. Any other code, or any exception,
				// gives false.
				return ret == 0;
			}
			catch
			{
				return false;
			}
		}

		internal bool IsProVersion()
		{
			try
			{
				// The server is asked about license level 1. Any failure during the call reads as
				// "not pro".
				object[] args = new object[]{d2hLicenseProVersion, false};
				bool ret = (bool)_d2hType.InvokeMember(
					"VerifyLicense",
					System.Reflection.BindingFlags.InvokeMethod,
					null, _d2hServer, args);
				return ret;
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
				// Errors raised on closing are swallowed, so Close can be called even when no
				// project is open.
				_d2hType.InvokeMember("Close",
					System.Reflection.BindingFlags.InvokeMethod,
					null, _d2hServer, null);
			}
			catch
			{
			}
		}

		/// <summary>
		/// This overload ignores failures to open, while the path-only overload below lets them
		/// propagate.
		/// </summary>
		internal void OpenProject(object d2h, string path)
		{
			try
			{
				_d2hType.InvokeMember("Open",
					System.Reflection.BindingFlags.InvokeMethod,
					null, d2h, new object[]{path});
			}
			catch
			{
			}
		}

		internal void OpenProject(string path)
		{
			_d2hType.InvokeMember("Open",
				System.Reflection.BindingFlags.InvokeMethod,
				null, _d2hServer, new object[]{path});
		}

		internal static void ConvertToXHTML(object d2h, int type, IDictionary<string, string> convertingDocuments, bool keepLocalFormatting)
		{
			List<string> sources = new List<string>();
			List<string> targets = new List<string>();

			// Both lists are filled in a single enumeration, so sources[k] and targets[k] always
			// come from the same dictionary entry.
			foreach(KeyValuePair<string, string> item in convertingDocuments)
			{
				sources.Add(item.Key);
				targets.Add(item.Value);
			}

			Type _type = d2h.GetType();
			// A false result throws. Exceptions raised by the invocation itself propagate without
			// being wrapped.
			if (
				(bool)_type.InvokeMember(
				"ConvertDocuments",
				System.Reflection.BindingFlags.InvokeMethod,
				null, d2h, new object[]{sources.ToArray(), targets.ToArray(), type, keepLocalFormatting}) == false)
			{
				throw new Exception(Const.ErrorConvertingToXHTMLUnknown);
			}
		}

		#region IDisposable Members

		void IDisposable.Dispose()
		{
			if (_d2hServer != null)
			{
				_d2hType.InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, _d2hServer, null);
				// A server resolved among the managed types is no COM object.
				if (System.Runtime.InteropServices.Marshal.IsComObject(_d2hServer))
					System.Runtime.InteropServices.Marshal.ReleaseComObject(_d2hServer);
			}
			// Clearing the field makes a second Dispose do nothing.
			_d2hServer = null;
		}

		#endregion
	}
}
