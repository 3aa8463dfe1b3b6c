using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace C1.Util
{
	/// <summary>
	/// COM activation by ProgID: a class of the program's own (or a stand-in) that carries the
	/// ProgID is found among the loaded managed types; otherwise the system's registration is used.
	/// </summary>
	internal static class ComActivation
	{
		internal static Type GetTypeFromProgID(string progId)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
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
					ProgIdAttribute attribute = type == null ? null : (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute), false);
					if (attribute != null && string.Compare(attribute.Value, progId, true) == 0)
					{
						return type;
					}
				}
			}

			return Type.GetTypeFromProgID(progId);
		}
	}
}
