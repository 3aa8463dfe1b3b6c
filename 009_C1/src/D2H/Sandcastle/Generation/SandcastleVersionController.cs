/*
 * Checks the installed toolchain by reading the assembly versions of two tool executables under
 * %DXROOT%\ProductionTools. Each version is compared against the inclusive bounds
 * MinSandcastleVersion and MaxSandcastleVersion. The bounds are public static fields that can be
 * reassigned. While the two are equal, only that exact version passes.
 */
using System;
using System.IO;
using System.Reflection;

namespace C1.D2H.Sandcastle.Generation
{
	public class SandcastleVersionController
	{
		#region fields

		public static string MinSandcastleVersion = "2.4.10520.1";
		public static string MaxSandcastleVersion = "2.4.10520.1";
		
		#endregion

		#region private

		public enum CompatibleInfo
		{
			Compatible = 0,
			NotCompatible = 1,
			Incorrect = 2
		}

		/// <summary>
		/// The result follows the order of Assemblies. Any missing file makes the whole result null
		/// instead of a partial array.
		/// </summary>
		public static Version[] GetSandcastleVersion()
		{
			string[] assemblies = Assemblies;
			string assembliesPath = GetSandcastleAssembliesPath();

			Version[] versions = new Version[assemblies.Length];
			for (int idx = 0; idx < assemblies.Length; idx++)
			{
				string assembliesFile = Path.Combine(assembliesPath, assemblies[idx]);
				if (!File.Exists(assembliesFile))
					return null;

				AssemblyName assemblyName = AssemblyName.GetAssemblyName(assembliesFile);
				versions[idx] = assemblyName.Version;
			}

			return versions;
		}
		public static CompatibleInfo VersionIsCompatible(out Version[] versions)
		{
			versions = null;
			try
			{
				Version minVersion = new Version(MinSandcastleVersion);
				Version maxVersion = new Version(MaxSandcastleVersion);

				versions = GetSandcastleVersion();
				// A null array from missing files throws on enumeration, and the catch reports it
				// as Incorrect.
				foreach (Version version in versions)
				{
					if (version == null)
						return CompatibleInfo.Incorrect;
					
					// Both bounds are inclusive. For example, 2.4.10520.0 is below the minimum
					// 2.4.10520.1 and gives NotCompatible.
					if ((version < minVersion) || (maxVersion < version))
						return CompatibleInfo.NotCompatible;
				}
			}
			catch (Exception)
			{
				return CompatibleInfo.Incorrect;
			}
			return CompatibleInfo.Compatible;
		}

		#endregion

		public static string[] Assemblies
		{
			get { return new string[] { "MRefBuilder.exe", "BuildAssembler.exe" }; }
		}
		/// <summary>
		/// If DXROOT is unset, the variable stays as the literal "%DXROOT%" text, and GetFullPath
		/// resolves that relative to the current directory.
		/// </summary>
		public static string GetSandcastleAssembliesPath()
		{
			return Path.GetFullPath(
				Environment.ExpandEnvironmentVariables("%DXROOT%\\ProductionTools"));
		}
	}
}
