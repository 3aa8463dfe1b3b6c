/*
 * Value types that carry plugin settings. AssemblyEntry locates an assembly either by file path or
 * by GAC display name, together with its comment file. CompanyInfo reads back empty strings for
 * unset text. SendingFeedbackInfo and ExternalComponentsConfig supply default values.
 * ExternalComponentsConfig's AfterLoad and BeforeSave turn the paths inside its configuration
 * strings to full or relative form against one folder, so they pair up around loading and saving.
 * Because these are structs, calling those mutating methods on a copy, such as one returned by a
 * property, leaves the original unchanged.
 */
using System.Reflection;
using SandcastleBuilder.Configuration;

namespace C1.D2H.Sandcastle.Generation
{
	/// <summary>
	/// LocationType decides which of AssemblyFile and AssemblyName is meaningful: Path uses the
	/// file, GAC uses the name.
	/// </summary>
	public struct AssemblyEntry
	{
		private AssemblyLocationType _locationType;
		private string _assemblyName;
		private string  _assemblyFile;
		private string _commentFile;

		public AssemblyLocationType LocationType
		{
			get { return _locationType; }
		}
		public string AssemblyName
		{
			get { return _assemblyName; }
			set { _assemblyName = value; }
		}
		public string AssemblyFile
		{
			get { return _assemblyFile; }
			set { _assemblyFile = value; }
		}
		public string CommentFile
		{
			get { return _commentFile; }
			set { _commentFile = value; }
		}
		/// <summary>
		/// IsEmpty also checks the comment file, whereas IsEmptyAssembly ignores it, so an entry
		/// holding only a comment file is not empty yet has an empty assembly.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return  string.IsNullOrEmpty(_assemblyFile) &&
							string.IsNullOrEmpty(_assemblyName) &&
							string.IsNullOrEmpty(_commentFile);
			}
		}
		public bool IsEmptyAssembly
		{
			get { return string.IsNullOrEmpty(_assemblyFile) && string.IsNullOrEmpty(_assemblyName); }
		}

		/// <summary>
		/// File, name and location type are compared with ordinal, case-sensitive string equality;
		/// CommentFile is ignored, so two entries that differ only in comment file count as equal.
		/// </summary>
		public bool EqualsAssembly(AssemblyEntry assemblyEntry)
		{
			bool equals = _assemblyFile == assemblyEntry.AssemblyFile;
			equals &= _assemblyName == assemblyEntry.AssemblyName;
			equals &= _locationType == assemblyEntry.LocationType;
			return equals;
		}
		public string GetAssemblyLocationString()
		{
			if (_locationType == AssemblyLocationType.Path)
				return _assemblyFile;
			return _assemblyName;
		}
		/// <summary>
		/// For Path, GetAssemblyName reads the file's metadata and throws if the file is missing or
		/// is not an assembly; for GAC, the stored display name is only parsed.
		/// </summary>
		public AssemblyName GetAssemblyNameInstance()
		{
			if (_locationType == AssemblyLocationType.Path)
				return System.Reflection.AssemblyName.GetAssemblyName(_assemblyFile);
			return new AssemblyName(_assemblyName);
		}
		public static AssemblyEntry GetFromGAC(string assemblyName)
		{
			// Starting from Empty keeps the other fields null; only the location type and the name
			// are then set.
			AssemblyEntry retVal = AssemblyEntry.Empty;
			retVal._locationType = AssemblyLocationType.GAC;
			retVal.AssemblyName = assemblyName;

			return retVal;
		}
		public static AssemblyEntry GetFromFile(string assemblyFile)
		{
			AssemblyEntry retVal = AssemblyEntry.Empty;
			retVal._locationType = AssemblyLocationType.Path;
			retVal.AssemblyFile = assemblyFile;
			
			return retVal;
		}
		/// <summary>
		/// Sets Path explicitly instead of relying on the enum's zero value; CommentFile is left at
		/// its default null.
		/// </summary>
		public static AssemblyEntry Empty
		{
			get
			{
				return  new AssemblyEntry()
						{
						  _locationType = AssemblyLocationType.Path,
						  AssemblyFile = null,
						  AssemblyName = null,
						};
			}
		}
	}
	public struct CompanyInfo
	{
		private string _name;
		private string _email;
		private string _copyrightText;

		public static CompanyInfo Empty
		{
			get
			{
				return  new CompanyInfo()
						{
							Name = string.Empty,
							EMail = string.Empty,
							CopyrightText = string.Empty
						};
			}
		}

		/// <summary>
		/// Makes every getter return "" for an unset field, so even default(CompanyInfo) never
		/// hands out null.
		/// </summary>
		private static string GetValue(string value)
		{
			if (value == null)
				return string.Empty;
			return value;
		}

		public string Name
		{
			get { return GetValue(_name); }
			set { _name = value; }
		}
		public string EMail
		{
			get { return GetValue(_email); }
			set { _email = value; }
		}
		public string CopyrightText
		{
			get { return GetValue(_copyrightText); }
			set { _copyrightText = value; }
		}
	}
	public struct SendingFeedbackInfo
	{
		public bool Enabled;
		public bool UseSandcastleDefaults;

		/// <summary>
		/// Both flags are true here, unlike default(SendingFeedbackInfo), where both are false.
		/// </summary>
		public static SendingFeedbackInfo Default
		{
			get
			{
				SendingFeedbackInfo retVal;
				retVal.Enabled = true;
				retVal.UseSandcastleDefaults = true;
				return retVal;
			}
		}
	}
	public struct ExternalComponentsConfig
	{
		public bool Enabled;
		public string CodeBlockConfiguration;
		public string PostTransformConfiguration;

		public static ExternalComponentsConfig Default
		{
			get {
				return  new ExternalComponentsConfig()
				{
					Enabled = true,
					CodeBlockConfiguration = ConfigurationHelper.DefaultCodeBlockConfiguration,
					PostTransformConfiguration = ConfigurationHelper.DefaultPostTransformConfiguration,
				};
			}
		}

		/// <summary>
		/// Turns the paths inside both configuration strings into full paths resolved against the
		/// given folder; BeforeSave is the reverse step.
		/// </summary>
		internal void AfterLoad(string xmlDocumentsFolder)
		{
			CodeBlockConfiguration =
				ConfigurationHelper.SetPathsToFullPaths(CodeBlockConfiguration, xmlDocumentsFolder);
			PostTransformConfiguration =
				ConfigurationHelper.SetPathsToFullPaths(PostTransformConfiguration, xmlDocumentsFolder);
		}

		internal void BeforeSave(string xmlDocumentsFolder)
		{
			CodeBlockConfiguration = 
				ConfigurationHelper.SetPathsToRelativePaths(CodeBlockConfiguration, xmlDocumentsFolder);
			PostTransformConfiguration =
				ConfigurationHelper.SetPathsToRelativePaths(PostTransformConfiguration, xmlDocumentsFolder);
		}
	}
}
