using System;
using System.Security.Permissions;

namespace C1.D2H.RunTime
{
	/// <summary>
	/// NetHelp project of current version
	/// </summary>
	internal class NetHelpProjectVersion
	{
		/// <summary>
		/// Malform version value
		/// </summary>
		private const int _currentVersion = 1;
		/// <summary>
		/// Mark of very old version, WEB Sockets
		/// </summary>
		public const int DefaultVersionNumber = 0;

		/// <summary>
		/// A new project gets the current version, 1. Version 0 (DefaultVersionNumber) marks the
		/// oldest format.
		/// </summary>
		public NetHelpProjectVersion() : this(_currentVersion){}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ver">set value</param>
		public NetHelpProjectVersion(int ver)
		{
			_value = ver;
		}

		/// <summary>
		/// Version value
		/// </summary>
		public int Value
		{
			get{return _value;}
			set{_value = value;}
		}

		public static int Current
		{
			get{return _currentVersion;}
		}
		/// <summary>
		/// Get version numeric value as string
		/// </summary>
		/// <returns>version numeric value as string</returns>
		public override string ToString()
		{
			return _value.ToString();
		}

		/// <summary>
		/// Equality verification
		/// </summary>
		/// <param name="obj">object to compare with</param>
		/// <returns>true if objects are equal</returns>
		public override bool Equals(object obj)
		{
			// Any non-NetHelpProjectVersion object, including null, is unequal.
			NetHelpProjectVersion ver = obj as NetHelpProjectVersion;
			if(ver == null)
				return false;
			return _value == ver.Value;
		}

		/// <summary>
		/// Retrieve object hash code
		/// </summary>
		/// <returns>hash code</returns>
		public override int GetHashCode()
		{
			// The hash code equals Value, which matches Equals. The value is mutable, so a version
			// used as a hash key must not change.
			return _value;
		}
 
		/// <summary>
		/// Version value
		/// </summary>
		private int _value;
	}
}
