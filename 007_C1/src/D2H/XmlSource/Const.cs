/*
 * Collects the string constants of the XML source feature in nested static classes: folder and
 * file names, a message box caption, exception and log message templates, dialog titles, a file
 * dialog filter and XML names. Strings holding {0}, {1} or {2} are format templates, so a caller
 * must supply an argument for each index they use.
 */
using System;

namespace C1.D2H.XmlSource
{
	#region Errors messages

	internal static class Const
	{
		internal static class D2H
		{
			public const string XmlSourceFolderProperty = "XMLSourceFolder";

			public const string DefXmlDocumentsFolder = "XMLDocuments";

			public const string PluginsFolder = "Plugins";

			/// <summary>
			/// Holds a bare file name with no folder part.
			/// </summary>
			public const string ManifestInfo = "manifest.info";

			/// <summary>
			/// Both extensions carry the leading dot, so they can be appended straight to a base
			/// name or compared with what Path.GetExtension returns.
			/// </summary>
			public const string XmlExtentsion = ".xml";

			public const string XmlPropExtension = ".xmlprop";

			public const string MessageBoxCaption = "VelteNor Doc-To-Help";

            public const string ScriptsFolder = "Scripts";
        }

		internal static class ExceptionMessages
		{
			/// <summary>
			/// Takes the assembly name first and the plugin name second. For example, P.dll and
			/// Pages give: Assembly 'P.dll' for plugin 'Pages' is not found.
			/// </summary>
			public const string PluginAssemblyNotFound = "Assembly '{0}' for plugin '{1}' is not found";
			public const string PluginTypeNotFound = "Type '{0}' for plugin '{1}' is not found";

			public const string ConnectionNotSet = "Connection is not set";
			public const string DatasetIsNull = "Dataset is null";
			public const string ProjectIsNull = "Project is null";

			public const string OwnerDocProjectEqProject = @"The 'ownerDoc' argument's Project property must be equal to the 'project' argument";

			public const string ObjectMustBeFromTheirProject =
				"Topic and its parent must belong to the same project";

			public const string TopicAlreadyAssociated = "Keyword or group already associated with topic";
            
			public const string TopicMustBeFromTheirProject =
				"Attempt to associate a project object with an object from a different project";

			public const string KeywordNameAlreadyExist = "Keyword '{0}' already exists";
			public const string GroupNameAlreadyExist = "Group '{0}' already exists";

			public const string DuplicateTopicsXmlId = "Duplicate XmlID, assigned to more than one topic: '{0}'";

			/// <summary>
			/// Takes three arguments: the first two are printed joined by a dot and the third
			/// follows 'in'. The 255 is fixed text, not a placeholder.
			/// </summary>
			public const string AttributeValueMore255 = "Attribute {0}.{1} in {2} exceeds 255 characters";
			public const string AttributeValueIsEmpty = "Attribute {0}.{1} in {2} is empty";

			public const string PluginDocumentInstanceIsNull = "Plugin document is null";

            public const string PluginScriptsConflicted = "In project exist script with name '0' but with other folder name";
        }

		internal static class Scripts
		{
			internal static class ExceptionMessages
			{
				public const string ScriptsFolderIsNotFound = "Script folder '{0}' not found";
				public const string ScriptAssemblyNotFound = "Assembly '{0}' for script '{1}' not found";
				public const string ScriptTypeNotFound = "Type '{0}' for script '{1}' not found";
                public const string ScriptStyleNamesIsNull = "Script style list is empty";
                public const string ScriptStyleNameIsNullOrEmpty = "A style name in the script style list is null or empty";
                public const string ScriptStyleNameIsExistAlready = "Style '{0}' already exists in the project. Delete the style before adding the script if you know that the style is not used except by the script.";
            }
		}

		internal static class Messages
		{
			public const string PluginDocumentWasNotAdded = "Error in adding plugin document: {0}";
			public const string GeneratingXmlDocument = "Generating XML source document '{0}'";
			public const string XmlFileIsNotExist = "File {0} does not exist.";
			public const string PluginDocTypesLoadError = "Error loading plugin assembly: {0}";
			public const string HandlerForDocumentNotFound = "Plugin '{0}' for document '{1}' is not found.";
			public const string CannotOpenDocument = "Cannot open document '{0}'.";
			public const string GenerationError = "Error in generation: {0}";
			public const string BuildError = "Error in build: {0}";
			/// <summary>
			/// These four begin with a space, so in a log they print one column further in than
			/// messages without it. CompilingXmlDocument and BuildingTopics each take the document
			/// name.
			/// </summary>
			public const string CompilingXmlDocument = " Compiling XML source document '{0}'...";
			public const string StartImport = " Importing plugin-generated objects to the project";
			public const string EndImport = " Plugin-generated objects imported.";
			public const string BuildingTopics = " Writing topic files for XML source document '{0}'...";
		}

		internal static class Strings
		{
			public const string NewPluginDocumentTitle = "New Plugin Document";
			public const string AddExistPluginDocumentTitle = "Add Existing Plugin Document";
			public const string ChoosePluginTypeTitle = "Choose Plugin Type";
			/// <summary>
			/// File dialog filter in description|pattern form, offering only files with the
			/// extension in XmlPropExtension.
			/// </summary>
			public const string PluginDocFilesFilter = "Plugin Documents (*.xmlprop)|*.xmlprop";
			public const string SuccessGeneration = "XML source document '{0}' successfully generated.";
		}

		#endregion

		/// <summary>
		/// XML names are case-sensitive, so these lowercase values must match the element and
		/// attribute names in the files exactly.
		/// </summary>
		internal static class XML
		{
			internal const string Description = "description";
			internal const string Descriptor = "descriptor";
			internal const string Assembly = "assembly";
			internal const string Type = "type";
			internal const string FromGAC = "fromGAC";

            /// <summary>
            /// Same value as NodeNames.TopicAttributes.Contentfile, so changing one without the
            /// other lets the two names drift apart.
            /// </summary>
            internal const string TopicContentFile = "contentfile";
        }
	};
}
