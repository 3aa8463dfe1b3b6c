using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace C1.Util
{
	/// <summary>
	/// COM activation by ProgID or CLSID, standing for the system's registration: a class of the program's own
	/// (or a stand-in) that carries the ProgID/CLSID is found among the loaded managed types, else in the
	/// installed engine file (C1D2HE.exe in the installation folder, else beside the programs), else, for a
	/// ProgID, in the managed file registered as its server (HKCR\ProgID\CLSID, HKCR\CLSID\{..}\LocalServer32);
	/// otherwise the system's registration is used. A class found so is handed out as a Dispatch.DispatchType, which calls
	/// members by name on whichever of its objects it is given, as IDispatch does.
	/// </summary>
	internal static class ComActivation
	{
		internal static Type GetTypeFromProgID(string progId)
		{
			Predicate<Type> match = delegate(Type t)
			{
				ProgIdAttribute attribute = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute), false);
				return attribute != null && string.Compare(attribute.Value, progId, true) == 0;
			};
			Type type = Find(match) ?? FindRegistered(progId, match);
			return type != null ? new Dispatch.DispatchType(type) : Type.GetTypeFromProgID(progId);
		}

		static Type FindRegistered(string progId, Predicate<Type> match)
		{
			try
			{
				using (RegistryKey clsid = Registry.ClassesRoot.OpenSubKey(progId + "\\CLSID"))
				using (RegistryKey server = clsid == null ? null : Registry.ClassesRoot.OpenSubKey("CLSID\\" + clsid.GetValue("") + "\\LocalServer32"))
				{
					string file = server == null ? null : ((string)server.GetValue("") ?? string.Empty).Trim('"', ' ');
					return File.Exists(file) ? Find(Assembly.LoadFrom(file), match) : null;
				}
			}
			catch (BadImageFormatException)
			{
				// a native server
				return null;
			}
		}

		/// <summary>
		/// What creating the coclass comClass (a ComImport class: new ApplicationClass()) does: an object of the
		/// managed class with its CLSID, seen through Dispatch as the coclass's interfaces.
		/// </summary>
		internal static object CreateInstance(Type comClass)
		{
			Type type = Find(delegate(Type t) { return !t.IsImport && t.IsClass && t.IsDefined(typeof(GuidAttribute), false) && t.GUID == comClass.GUID; });
			return type != null ? Dispatch.Wrap(Activator.CreateInstance(type)) : Activator.CreateInstance(comClass);
		}

		static Type Find(Predicate<Type> match)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = Find(assembly, match);
				if (type != null)
					return type;
			}
			string file = C1.D2HGlobals.Installation.DocToHelpEngineEXE;
			if (!File.Exists(file))
				file = Path.Combine(Path.GetDirectoryName(typeof(ComActivation).Assembly.Location), Path.GetFileName(file));
			return File.Exists(file) ? Find(Assembly.LoadFrom(file), match) : null;
		}

		static Type Find(Assembly assembly, Predicate<Type> match)
		{
			Type[] types;
			try
			{
				types = assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				types = e.Types;
			}

			foreach (Type type in types)
			{
				if (type != null && match(type))
				{
					return type;
				}
			}
			return null;
		}
	}
}
