/*
 * Holds a project's documentation build settings and stores them in an XML property file. Save
 * lets XmlSource.Utils.IO.SaveObject write the object. It then appends the API filter tree, the
 * comments XSLT path, a RootFolder marker and the assembly and dependency lists by hand, with
 * paths made relative to the property file's folder. Load does the reverse: it pulls the
 * apiFilter, Assemblies and Dependencies elements out of the document, hands the rest to
 * LoadObject, and sets the extracted values on the new instance with paths made absolute again.
 * Setters raise Changed only on a real change, and BeginEdit, CancelEdit and EndEdit snapshot and
 * restore the settings through a positional buffer.
 */
namespace C1.D2H.Sandcastle {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Implements IEditableObject through a snapshot array. Until a setter or Load changes them,
    /// fields default to framework v2_0, C# plus Visual Basic syntax, the VS2005 style, and public
    /// plus protected visibility for both types and members.
    /// </summary>
    public class SandcastleProperties : System.ComponentModel.IEditableObject {
        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Generation.AssemblyEntry[] _assemblies;
        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Generation.AssemblyEntry[] _dependencies;
        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Generation.FrameworkVersion _frameworkVersion = C1.D2H.Sandcastle.Generation.FrameworkVersion.v2_0;

        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Generation.LanguageSyntax _languageSyntax = C1.D2H.Sandcastle.Generation.LanguageSyntax.CSharp | C1.D2H.Sandcastle.Generation.LanguageSyntax.VisualBasic;

        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Generation.SdkLinkTypes _sdkLinkTypes;

        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Generation.PresentationStyle _presentationStyle = C1.D2H.Sandcastle.Generation.PresentationStyle.VS2005;

        /// <summary>
        /// Shared by reference with callers: unlike Assemblies and Dependencies, the ApiFilters
        /// property neither copies this array nor raises Changed.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Generation.ApiFilter[] _apiFilters;
        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Xml.Transforms.VisibilityFlags _visibilityTypes = C1.D2H.Sandcastle.Xml.Transforms.VisibilityFlags.Public | C1.D2H.Sandcastle.Xml.Transforms.VisibilityFlags.Protected;

        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Xml.Transforms.VisibilityFlags _visibilityMembers = C1.D2H.Sandcastle.Xml.Transforms.VisibilityFlags.Public | C1.D2H.Sandcastle.Xml.Transforms.VisibilityFlags.Protected;
        [System.Xml.Serialization.XmlIgnore]
        private string _commentsXsltPath;
        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Generation.CompanyInfo _companyInfo = C1.D2H.Sandcastle.Generation.CompanyInfo.Empty;
        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Generation.SendingFeedbackInfo _sendingFeedback;
        [System.Xml.Serialization.XmlIgnore]
        private string _headerText;

        [System.Xml.Serialization.XmlIgnore]
        private C1.D2H.Sandcastle.Generation.ExternalComponentsConfig _externalComponentsConfig = C1.D2H.Sandcastle.Generation.ExternalComponentsConfig.Default;
        /// <summary>
        /// Writes the filter tree as one apiFilter element holding filter elements, with each
        /// filter's children nested inside its own element to any depth, and reads it back the same
        /// way.
        /// </summary>
        static class ApiFilterSerializator {
            const string RootElement = "apiFilter";
            const string FilterElement = "filter";

            /// <summary>
            /// A null filter is skipped, so it disappears from the file instead of leaving a
            /// placeholder. Type and Expose are stored as their ToString text so that LoadFilter
            /// can parse them back.
            /// </summary>
            static void SaveFilter(System.Xml.XmlElement container, C1.D2H.Sandcastle.Generation.ApiFilter filter) {
                if(filter == null) {
                    return;
                }

                System.Xml.XmlElement filterElement = container.OwnerDocument.CreateElement(FilterElement);
                filterElement.SetAttribute("type", filter.Type.ToString());
                filterElement.SetAttribute("name", filter.Name);
                // The api attribute is left out when ApiID is null or empty; GetAttribute then
                // reads it back as an empty string, so a null ApiID returns as empty.
                if(!string.IsNullOrEmpty(filter.ApiID))  {

                    filterElement.SetAttribute("api", filter.ApiID);
                }
                filterElement.SetAttribute("expose", filter.Expose.ToString());
                container.AppendChild(filterElement);

                // The recursion places each child inside its parent's element, which is the
                // nesting that LoadFilter walks on the way back.
                var childFilters = filter.Filters;
                if(childFilters != null) {
                    for(int i = 0; i < childFilters.Length; i++) {
                        SaveFilter(filterElement, childFilters[i]);
                    }
                }
            }

            /// <summary>
            /// Parse failures are swallowed. If the type text is not an ApiFilterTypes name, retval
            /// stays null. If only expose is not boolean text, the filter is kept with its name and
            /// api already set and Expose left as the constructor made it.
            /// </summary>
            static C1.D2H.Sandcastle.Generation.ApiFilter LoadFilter(System.Xml.XmlElement container) {
                if(container == null) {
                    return null;
                }

                C1.D2H.Sandcastle.Generation.ApiFilter retval = null;
                try {
                    C1.D2H.Sandcastle.Generation.ApiFilterTypes type;
                    type = (C1.D2H.Sandcastle.Generation.ApiFilterTypes)Enum.Parse(typeof(C1.D2H.Sandcastle.Generation.ApiFilterTypes), container.GetAttribute("type"));
                    retval = new C1.D2H.Sandcastle.Generation.ApiFilter(type);
                    retval.Name = container.GetAttribute("name");
                    retval.ApiID = container.GetAttribute("api");
                    retval.Expose = bool.Parse(container.GetAttribute("expose"));
                }
                catch(Exception) {
                }

                // Only direct filter children are read at this level; deeper levels come from the
                // recursive call, mirroring SaveFilter.
                var filterNodes = container.SelectNodes(FilterElement);
                for(int i = 0; i < filterNodes.Count; i++) {
                    C1.D2H.Sandcastle.Generation.ApiFilter child = LoadFilter(filterNodes[i] as System.Xml.XmlElement);
                    if(child != null) {
                        retval.Add(child);
                    }
                }

                return retval;
            }

            /// <summary>
            /// Writes nothing, not even the apiFilter element, for a null or empty array. An empty
            /// array therefore reads back as null.
            /// </summary>
            public static void Save(System.Xml.XmlElement container, C1.D2H.Sandcastle.Generation.ApiFilter[] filters) {
                if(filters == null || filters.Length == 0) {
                    return;
                }

                System.Xml.XmlElement filtersElement = container.OwnerDocument.CreateElement(RootElement);
                container.AppendChild(filtersElement);

                for(int i = 0; i < filters.Length; i++) {
                    SaveFilter(filtersElement, filters[i]);
                }
            }

            /// <summary>
            /// Uses the first apiFilter element anywhere in the document and reads only its direct
            /// filter children. It returns null when there is no such element, and an empty array
            /// when the element has no filter children.
            /// </summary>
            public static C1.D2H.Sandcastle.Generation.ApiFilter[] LoadAndRemoveInfo(System.Xml.XmlDocument document) {
                System.Xml.XmlElement mainElement = document.SelectSingleNode("//" + RootElement) as System.Xml.XmlElement;
                if(mainElement == null) {
                    return null;
                }

                var filterNodes = mainElement.SelectNodes(FilterElement);
                System.Collections.ArrayList retvalCore = new System.Collections.ArrayList();
                for(int i = 0; i < filterNodes.Count; i++) {
                    C1.D2H.Sandcastle.Generation.ApiFilter child = LoadFilter(filterNodes[i] as System.Xml.XmlElement);
                    if(child != null) {
                        retvalCore.Add(child);
                    }
                }

                // Removing the element here keeps it out of the document that
                // SandcastleProperties.Load later hands to LoadObject.
                if(mainElement.ParentNode != null) {
                    mainElement.ParentNode.RemoveChild(mainElement);
                }

                // ArrayList.ToArray with the element type builds a typed ApiFilter array, so the
                // as cast yields that array.
                return retvalCore.ToArray(typeof(C1.D2H.Sandcastle.Generation.ApiFilter)) as C1.D2H.Sandcastle.Generation.ApiFilter[];
            }
        }


        /// <summary>
        /// Writes the assembly and dependency lists as Assemblies and Dependencies elements of
        /// Entry children. On reading it also accepts an older layout of AssemblyEntry and string
        /// elements, and it turns stored relative paths into absolute ones against a root folder.
        /// </summary>
        static class AssemblyEntriesSerializator {
            /// <summary>
            /// Paths are stored relative to rootFolder: AssemblyFile only for Path entries,
            /// CommentFile for any entry that has one. A GAC entry writes only AssemblyName, a Path
            /// entry only AssemblyFile, and any other location type just its LocationType
            /// attribute.
            /// </summary>
            static void SaveAssemblyEntry(C1.D2H.Sandcastle.Generation.AssemblyEntry entry, System.Xml.XmlElement enriesElement, string rootFolder) {
                if(entry.LocationType == C1.D2H.Sandcastle.Generation.AssemblyLocationType.Path) {
                    if(!string.IsNullOrEmpty(entry.AssemblyFile)) {
                        entry.AssemblyFile = XmlSource.Utils.IO.GetRelativePath(entry.AssemblyFile, rootFolder);
                    }
                }

                if(!string.IsNullOrEmpty(entry.CommentFile)) {
                    entry.CommentFile = XmlSource.Utils.IO.GetRelativePath(entry.CommentFile, rootFolder);
                }

                System.Xml.XmlElement assemblyElement = enriesElement.OwnerDocument.CreateElement("Entry");
                enriesElement.AppendChild(assemblyElement);
                assemblyElement.SetAttribute("LocationType", entry.LocationType.ToString());
                switch(entry.LocationType) {
                    case C1.D2H.Sandcastle.Generation.AssemblyLocationType.GAC:
                        assemblyElement.SetAttribute("AssemblyName", entry.AssemblyName);
                        break;
                    case C1.D2H.Sandcastle.Generation.AssemblyLocationType.Path:
                        assemblyElement.SetAttribute("AssemblyFile", entry.AssemblyFile);
                        break;
                }
                if(!string.IsNullOrEmpty(entry.CommentFile)) {
                    assemblyElement.SetAttribute("CommentFile", entry.CommentFile);
                }
            }

            /// <summary>
            /// Only a LocationType of exactly GAC selects a lookup by assembly name; any other
            /// value, including a missing attribute, is treated as a file path. A missing
            /// CommentFile reads as an empty string.
            /// </summary>
            static C1.D2H.Sandcastle.Generation.AssemblyEntry LoadAssemblyEntry(System.Xml.XmlElement entryElement) {
                C1.D2H.Sandcastle.Generation.AssemblyEntry retval = C1.D2H.Sandcastle.Generation.AssemblyEntry.Empty;

                if(entryElement == null) {
                    return retval;
                }

                string tmp = entryElement.GetAttribute("LocationType");
                if(C1.D2H.Sandcastle.Generation.AssemblyLocationType.GAC.ToString() == tmp) {
                    retval = C1.D2H.Sandcastle.Generation.AssemblyEntry.GetFromGAC(entryElement.GetAttribute("AssemblyName"));
                }
                else {
                    retval = C1.D2H.Sandcastle.Generation.AssemblyEntry.GetFromFile(entryElement.GetAttribute("AssemblyFile"));
                }

                retval.CommentFile = entryElement.GetAttribute("CommentFile");

                return retval;
            }

            static void SaveEntries(C1.D2H.Sandcastle.Generation.AssemblyEntry[] entries, System.Xml.XmlElement enriesElement, string rootFolder) {
                if(entries == null || entries.Length == 0) {
                    return;
                }
                foreach(C1.D2H.Sandcastle.Generation.AssemblyEntry e in entries) {
                    SaveAssemblyEntry(e, enriesElement, rootFolder);
                }
            }

            /// <summary>
            /// The XPath Entry matches only direct children, and entries that come back IsEmpty are
            /// dropped.
            /// </summary>
            static void LoadEntries(System.Xml.XmlElement enriesElement, System.Collections.Generic.List<C1.D2H.Sandcastle.Generation.AssemblyEntry> entriesBuffer) {
                System.Xml.XmlNodeList nodeList = enriesElement.SelectNodes("Entry");

                foreach(System.Xml.XmlElement el in nodeList) {
                    C1.D2H.Sandcastle.Generation.AssemblyEntry tmp = LoadAssemblyEntry(el);
                    if(!tmp.IsEmpty) {
                        entriesBuffer.Add(tmp);
                    }
                }
            }

            /// <summary>
            /// Reads the older layout. There, Assemblies holds AssemblyEntry elements with
            /// AssemblyFile and CommentFile child elements, and Dependencies holds string elements
            /// that each carry one file path. Results are appended after any entries the new layout
            /// gave, so a file holding both layouts yields both sets.
            /// </summary>
            static void LoadFromOldTags(System.Xml.XmlDocument document, System.Collections.Generic.List<C1.D2H.Sandcastle.Generation.AssemblyEntry> assembliesBuffer, System.Collections.Generic.List<C1.D2H.Sandcastle.Generation.AssemblyEntry> dependenciesBuffer) {
                {
                    System.Xml.XmlNodeList nodeList = document.DocumentElement.SelectNodes("//Assemblies/AssemblyEntry");
                    foreach(System.Xml.XmlElement el in nodeList) {
                        // Each old entry starts as a file entry with an empty path and takes
                        // whichever child elements exist; one that is still empty afterwards is
                        // skipped.
                        C1.D2H.Sandcastle.Generation.AssemblyEntry tmp = C1.D2H.Sandcastle.Generation.AssemblyEntry.GetFromFile(string.Empty);
                        System.Xml.XmlElement node;
                        node = el["AssemblyFile"];
                        if(node != null) {
                            tmp.AssemblyFile = node.InnerText;
                        }
                        node = el["CommentFile"];
                        if(node != null) {
                            tmp.CommentFile = node.InnerText;
                        }
                        if(!tmp.IsEmpty) {
                            assembliesBuffer.Add(tmp);
                        }
                    }
                }
                {
                    System.Xml.XmlNodeList nodeList = document.DocumentElement.SelectNodes("//Dependencies/string");
                    foreach(System.Xml.XmlElement el in nodeList) {

                        C1.D2H.Sandcastle.Generation.AssemblyEntry tmp = C1.D2H.Sandcastle.Generation.AssemblyEntry.GetFromFile(el.InnerText);
                        if(!tmp.IsEmpty) {
                            dependenciesBuffer.Add(tmp);
                        }
                    }
                }
            }

            /// <summary>
            /// Makes the stored paths absolute in place through ref, following the same rules as
            /// SaveAssemblyEntry: AssemblyFile only for Path entries, CommentFile whenever it is
            /// set.
            /// </summary>
            static void CorrectPath(ref C1.D2H.Sandcastle.Generation.AssemblyEntry entry, string rootFolder) {
                if(entry.LocationType == C1.D2H.Sandcastle.Generation.AssemblyLocationType.Path) {
                    if(!string.IsNullOrEmpty(entry.AssemblyFile)) {
                        entry.AssemblyFile = CorrectPath(entry.AssemblyFile, rootFolder);
                    }
                }

                if(!string.IsNullOrEmpty(entry.CommentFile)) {
                    entry.CommentFile = CorrectPath(entry.CommentFile, rootFolder);
                }
            }

            /// <summary>
            /// Path.Combine returns an already rooted path unchanged; otherwise the path is joined
            /// to rootFolder and normalized by GetFullPath. With rootFolder C:\proj, bin\a.dll
            /// becomes C:\proj\bin\a.dll and ..\lib\b.dll becomes C:\lib\b.dll.
            /// </summary>
            static string CorrectPath(string path, string rootFolder) {
                path = System.IO.Path.Combine(rootFolder, path);
                return System.IO.Path.GetFullPath(path);
            }

            /// <summary>
            /// Reads the new layout first and the old one second, both into the same buffers. Only
            /// the first Assemblies and first Dependencies elements are read by LoadEntries. They
            /// are removed only after LoadFromOldTags, because that method queries the same
            /// elements.
            /// </summary>
            public static void Load(System.Xml.XmlDocument document, string rootFolder, out C1.D2H.Sandcastle.Generation.AssemblyEntry[] assemblies, out C1.D2H.Sandcastle.Generation.AssemblyEntry[] dependencies) {
                assemblies = null;
                dependencies = null;

                System.Collections.Generic.List<C1.D2H.Sandcastle.Generation.AssemblyEntry> assemblyBuffer = new System.Collections.Generic.List<Generation.AssemblyEntry>();
                System.Collections.Generic.List<C1.D2H.Sandcastle.Generation.AssemblyEntry> dependenciesBuffer = new System.Collections.Generic.List<Generation.AssemblyEntry>();

                {
                    System.Xml.XmlElement element = document.DocumentElement.SelectSingleNode("//Assemblies") as System.Xml.XmlElement;
                    if(element != null) {
                        LoadEntries(element, assemblyBuffer);
                    }
                }

                {
                    System.Xml.XmlElement element = document.DocumentElement.SelectSingleNode("//Dependencies") as System.Xml.XmlElement;
                    if(element != null) {
                        LoadEntries(element, dependenciesBuffer);
                    }
                }
                LoadFromOldTags(document, assemblyBuffer, dependenciesBuffer);
                {
                    System.Xml.XmlElement element = document.DocumentElement.SelectSingleNode("//Assemblies") as System.Xml.XmlElement;
                    if(element != null) {
                        element.ParentNode.RemoveChild(element);
                    }
                }

                {
                    System.Xml.XmlElement element = document.DocumentElement.SelectSingleNode("//Dependencies") as System.Xml.XmlElement;
                    if(element != null) {
                        element.ParentNode.RemoveChild(element);
                    }
                }

                // Empty buffers become null, so a file without entries gives the same value as a
                // file without the elements.
                assemblies = assemblyBuffer.Count > 0 ? assemblyBuffer.ToArray() : null;
                dependencies = dependenciesBuffer.Count > 0 ? dependenciesBuffer.ToArray() : null;

                // Paths are resolved only after every entry is gathered, so entries from both
                // layouts pass through CorrectPath.
                if(assemblies != null) {
                    for(int i = 0; i < assemblies.Length; i++) {
                        CorrectPath(ref assemblies[i], rootFolder);
                    }
                }

                if(dependencies != null) {
                    for(int i = 0; i < dependencies.Length; i++) {
                        CorrectPath(ref dependencies[i], rootFolder);
                    }
                }
            }

            /// <summary>
            /// Always appends both the Assemblies and Dependencies elements to the root, leaving
            /// them empty when the matching array is null or empty.
            /// </summary>
            public static void Save(System.Xml.XmlDocument document, string rootFolder, C1.D2H.Sandcastle.Generation.AssemblyEntry[] assemblies, C1.D2H.Sandcastle.Generation.AssemblyEntry[] dependencies) {
                {
                    System.Xml.XmlElement assembliesElement = document.CreateElement("Assemblies");
                    document.DocumentElement.AppendChild(assembliesElement);
                    SaveEntries(assemblies, assembliesElement, rootFolder);
                }

                {
                    System.Xml.XmlElement dependenciesElement = document.CreateElement("Dependencies");
                    document.DocumentElement.AppendChild(dependenciesElement);
                    SaveEntries(dependencies, dependenciesElement, rootFolder);
                }
            }
        }

        /// <summary>
        /// Compares element by element with Equals. The array setters use it to skip storing and
        /// raising Changed when the new array matches the old one. Null matches only null, and
        /// arrays of different length never match.
        /// </summary>
        static bool CompareArrays(Array a, Array b) {
            if(a == null && b == null) {
                return true;
            }
            else if(a != null && b != null) {
                if(a.Length != b.Length) {
                    return false;
                }
                for(int i = 0; i < a.Length; i++) {
                    object va, vb;
                    va = a.GetValue(i);
                    vb = b.GetValue(i);
                    if(va == null && vb != null) {
                        return false;
                    }
                    if(vb == null) {
                        return false;
                    }
                    if(!va.Equals(vb)) {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        [System.Xml.Serialization.XmlIgnore]
        public C1.D2H.Sandcastle.Generation.AssemblyEntry[] Assemblies {
            // Returns a shallow copy of the array, so replacing items in the returned array does
            // not change the stored entries.
            get {
                if(_assemblies == null) {
                    return null;
                }
                return _assemblies.Clone() as C1.D2H.Sandcastle.Generation.AssemblyEntry[];
            }
            // Stores a copy of value, or null, and raises Changed only when CompareArrays finds a
            // difference.
            set {
                if(CompareArrays(_assemblies, value)) {
                    return;
                }

                _assemblies = value;
                if(value != null) {
                    _assemblies = value.Clone() as C1.D2H.Sandcastle.Generation.AssemblyEntry[];
                }
                RaiseChanged("Assemblies");
            }
        }
        /// <summary>
        /// Follows the same copying and change rules as Assemblies.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public C1.D2H.Sandcastle.Generation.AssemblyEntry[] Dependencies {
            get {
                if(_dependencies == null) {
                    return null;
                }
                return _dependencies.Clone() as C1.D2H.Sandcastle.Generation.AssemblyEntry[];
            }
            set {
                if(CompareArrays(_dependencies, value)) {
                    return;
                }

                _dependencies = value;
                if(value != null) {
                    _dependencies = value.Clone() as C1.D2H.Sandcastle.Generation.AssemblyEntry[];
                }

                RaiseChanged("Dependencies");
            }
        }


        /// <summary>
        /// This setter and the ones that follow, ApiFilters excepted, return early on an equal
        /// value, so Changed fires only on a real change and carries the matching PropertyNames
        /// string.
        /// </summary>
        public C1.D2H.Sandcastle.Generation.FrameworkVersion FrameworkVersion {
            get { return _frameworkVersion; }

            set {
                if(_frameworkVersion == value) {
                    return;
                }

                _frameworkVersion = value;
                RaiseChanged("FrameworkVersion");
            }
        }

        public C1.D2H.Sandcastle.Generation.LanguageSyntax LanguageSyntax {
            get { return _languageSyntax; }
            set {
                if(_languageSyntax == value) {
                    return;
                }

                _languageSyntax = value;
                RaiseChanged("LanguageSyntax");
            }
        }

        public C1.D2H.Sandcastle.Generation.SdkLinkTypes SdkLinkTypes {
            get { return _sdkLinkTypes; }
            set {
                if(_sdkLinkTypes == value) {
                    return;
                }

                _sdkLinkTypes = value;
                RaiseChanged("SdkLinkTypes");
            }
        }

        public C1.D2H.Sandcastle.Generation.PresentationStyle PresentationStyle {
            get { return _presentationStyle; }
            set {
                if(_presentationStyle == value) {
                    return;
                }

                _presentationStyle = value;
                RaiseChanged("PresentationStyle");
            }
        }

        public Xml.Transforms.VisibilityFlags VisibilityMembers {
            get { return _visibilityMembers; }
            set {
                if(_visibilityMembers == value) {
                    return;
                }

                _visibilityMembers = value;
                RaiseChanged("VisibilityMembers");
            }
        }

        public Xml.Transforms.VisibilityFlags VisibilityTypes {
            get { return _visibilityTypes; }
            set {
                if(_visibilityTypes == value) {
                    return;
                }

                _visibilityTypes = value;
                RaiseChanged("VisibilityTypes");
            }
        }

        /// <summary>
        /// Unlike the other settings, this setter neither compares values nor raises Changed, and
        /// it keeps the array by reference.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public C1.D2H.Sandcastle.Generation.ApiFilter[] ApiFilters {
            get { return _apiFilters; }
            set {
                _apiFilters = value;
            }
        }

        /// <summary>
        /// Held as an absolute path in memory. Save writes it relative to the property file's
        /// folder, and Load resolves it against the root folder it chooses.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CommentsXsltPath {
            get { return _commentsXsltPath; }
            set {
                if(_commentsXsltPath == value) {
                    return;
                }

                _commentsXsltPath = value;
                RaiseChanged("CommentsXsltPath");
            }
        }

        /// <summary>
        /// Compared with Equals, so the CompanyInfo type's own equality decides whether Changed
        /// fires.
        /// </summary>
        public C1.D2H.Sandcastle.Generation.CompanyInfo CompanyInfo {
            get { return _companyInfo; }
            set {
                if(_companyInfo.Equals(value)) {
                    return;
                }

                _companyInfo = value;
                RaiseChanged("CompanyInfo");
            }
        }

        public C1.D2H.Sandcastle.Generation.SendingFeedbackInfo SendingFeedback {
            get { return _sendingFeedback; }
            set {
                if(_sendingFeedback.Equals(value)) {
                    return;
                }

                _sendingFeedback = value;
                RaiseChanged("SendingFeedback");
            }
        }
        public string HeaderText {
            get { return _headerText; }
            set {
                if(_headerText == value) {
                    return;
                }

                _headerText = value;
                RaiseChanged("HeaderText");
            }
        }

        public C1.D2H.Sandcastle.Generation.ExternalComponentsConfig ExternalComponentsConfig {
            get { return _externalComponentsConfig; }
            set {
                if(_externalComponentsConfig.Equals(value)) {
                    return;
                }
                _externalComponentsConfig = value;
                RaiseChanged("ExternalComponentsConfig");
            }
        }

        /// <summary>
        /// Builds the whole file in memory before writing it. Every relative path is taken against
        /// the folder of propFilePath, and RootFolder is written as Current so that Load resolves
        /// paths against that same folder.
        /// </summary>
        public void Save(string propFilePath, string projectFolder) {

            System.Xml.XmlDocument document = new System.Xml.XmlDocument();

            // The value is captured before BeforeSave runs with the property file's folder, and it
            // is reassigned to the field once SaveObject has written the object.
            var externConfig = _externalComponentsConfig;
            _externalComponentsConfig.BeforeSave(System.IO.Path.GetDirectoryName(propFilePath));

            using(System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
                // SaveObject writes this instance to a memory stream, which is reloaded as an
                // XmlDocument so the hand-written elements can be appended to its root.
                XmlSource.Utils.IO.SaveObject(this, stream);
                stream.Position = 0;
                document.Load(stream);
            }
            _externalComponentsConfig = externConfig;

            System.Xml.XmlElement documentElement = document.DocumentElement;

            ApiFilterSerializator.Save(documentElement, _apiFilters);

            {
                string pluginFolder = System.IO.Path.GetDirectoryName(propFilePath);

                // Written only when a path is set; for a file without this element, Load leaves
                // CommentsXsltPath null.
                if(!string.IsNullOrEmpty(_commentsXsltPath)) {
                    System.Xml.XmlElement commentsXsltPath = documentElement.OwnerDocument.CreateElement("CommentsXsltPath");
                    commentsXsltPath.InnerText = XmlSource.Utils.IO.GetRelativePath(_commentsXsltPath, pluginFolder);
                    documentElement.AppendChild(commentsXsltPath);
                }

                {
                    System.Xml.XmlElement rootFolder = document.CreateElement("RootFolder");
                    // Always marked Current, because every path written below is relative to the
                    // property file's folder.
                    rootFolder.InnerText = "Current";
                    documentElement.AppendChild(rootFolder);

                    AssemblyEntriesSerializator.Save(document, pluginFolder, _assemblies, _dependencies);


                    document.Save(propFilePath);
                }
            }
        }

        /// <summary>
        /// Parses the file, takes the filter tree and the assembly lists out of the document, hands
        /// the remaining XML to LoadObject, and sets the extracted values on the result. Returns
        /// null when LoadObject does not yield a SandcastleProperties.
        /// </summary>
        public static SandcastleProperties Load(string propFilePath, string projectFolder) {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.Load(propFilePath);

            C1.D2H.Sandcastle.Generation.ApiFilter[] apiFilters = ApiFilterSerializator.LoadAndRemoveInfo(document);
            // A RootFolder element reading Current, which Save always writes, makes relative paths
            // resolve against the property file's folder. In a file without it, they resolve
            // against projectFolder.
            string rootFolder = projectFolder;
            {
                System.Xml.XmlElement rootFolderElement = document.DocumentElement["RootFolder"];
                if(rootFolderElement != null && rootFolderElement.InnerText == "Current") {
                    rootFolder = System.IO.Path.GetDirectoryName(propFilePath);
                }
            }

            C1.D2H.Sandcastle.Generation.AssemblyEntry[] assemblies, dependencies;
            // Runs before LoadObject so that the Assemblies and Dependencies elements are already
            // gone from the document it reads, just as the apiFilter element was removed above.
            AssemblyEntriesSerializator.Load(document, rootFolder, out assemblies, out dependencies);

            SandcastleProperties retval = null;
            using(System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
                document.Save(stream);
                stream.Position = 0;
                retval = XmlSource.Utils.IO.LoadObject(typeof(SandcastleProperties), stream) as SandcastleProperties;
            }
            if(retval == null) {
                return null;
            }

            {
                System.Xml.XmlElement commentsXsltPath = document.DocumentElement.SelectSingleNode("CommentsXsltPath") as System.Xml.XmlElement;
                // Reset first, so a file without the element leaves the property null. A stored
                // relative path is combined with rootFolder and normalized the same way as the
                // assembly paths.
                retval.CommentsXsltPath = null;
                if(commentsXsltPath != null) {
                    retval.CommentsXsltPath = commentsXsltPath.InnerText;
                    if(!string.IsNullOrEmpty(retval.CommentsXsltPath)) {
                        retval.CommentsXsltPath = System.IO.Path.Combine(rootFolder, retval.CommentsXsltPath);
                        retval.CommentsXsltPath = System.IO.Path.GetFullPath(retval.CommentsXsltPath);
                    }
                }
                // ApiFilters is assigned by reference, while the Assemblies and Dependencies
                // setters store copies of the loaded arrays.
                retval.ApiFilters = apiFilters;
                retval.Assemblies = assemblies;
                retval.Dependencies = dependencies;

                // AfterLoad receives the property file's folder, the same folder that Save passes
                // to BeforeSave.
                retval._externalComponentsConfig.AfterLoad(System.IO.Path.GetDirectoryName(propFilePath));

                return retval;
            }
        }

        System.ComponentModel.PropertyChangedEventHandler _changed;

        /// <summary>
        /// The accessors are marked Synchronized, so add and remove lock on this instance while
        /// they update the delegate.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler Changed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this._changed += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this._changed -= value; }
        }
        /// <summary>
        /// Passes the property name, which matches a PropertyNames constant, to the attached
        /// handlers.
        /// </summary>
        void RaiseChanged(string propertyName) {
            if(this._changed != null) {
                _changed(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Snapshot taken by BeginEdit. CancelEdit and EndEdit read it by fixed index, so its order
        /// must stay in step with both methods.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private object[] _editBuffer;

        /// <summary>
        /// Assemblies and Dependencies are read through their getters, which copy the arrays, while
        /// _apiFilters is kept by reference and each filter snapshots its own state through
        /// BeginEdit. A second call before EndEdit replaces the earlier snapshot.
        /// </summary>
        public void BeginEdit() {
            _editBuffer = new object[]{
                Assemblies,Dependencies, FrameworkVersion, LanguageSyntax, SdkLinkTypes, VisibilityTypes, VisibilityMembers, _apiFilters, CommentsXsltPath, _companyInfo, _sendingFeedback, _headerText, _externalComponentsConfig, PresentationStyle
            };

            if(_apiFilters != null) {
                foreach(C1.D2H.Sandcastle.Generation.ApiFilter filter in _apiFilters) {
                    if(filter != null) {
                        filter.BeginEdit();
                    }
                }
            }
        }
        /// <summary>
        /// Restores from the snapshot without clearing it, so it can run again until EndEdit.
        /// Indexes 0 to 6 and 13 go through setters and raise Changed for values that differ;
        /// indexes 7 to 12 are written straight to fields and raise nothing.
        /// </summary>
        public void CancelEdit() {
            if(_editBuffer == null) {
                return;
            }

            Assemblies = _editBuffer[0] as C1.D2H.Sandcastle.Generation.AssemblyEntry[];
            Dependencies = _editBuffer[1] as C1.D2H.Sandcastle.Generation.AssemblyEntry[];
            FrameworkVersion = (C1.D2H.Sandcastle.Generation.FrameworkVersion)_editBuffer[2];
            LanguageSyntax = (C1.D2H.Sandcastle.Generation.LanguageSyntax)_editBuffer[3];
            SdkLinkTypes = (C1.D2H.Sandcastle.Generation.SdkLinkTypes)_editBuffer[4];
            VisibilityTypes = (Xml.Transforms.VisibilityFlags)_editBuffer[5];
            VisibilityMembers = (Xml.Transforms.VisibilityFlags)_editBuffer[6];
            // Restores the filter array reference, then lets each of its filters undo its own
            // edits through CancelEdit.
            _apiFilters = _editBuffer[7] as C1.D2H.Sandcastle.Generation.ApiFilter[];
            if(_apiFilters != null) {
                foreach(C1.D2H.Sandcastle.Generation.ApiFilter filter in _apiFilters) {
                    if(filter != null) {
                        filter.CancelEdit();
                    }
                }
            }
            _commentsXsltPath = _editBuffer[8] as string;
            _companyInfo = (Generation.CompanyInfo)_editBuffer[9];
            _sendingFeedback = (Generation.SendingFeedbackInfo)_editBuffer[10];
            _headerText = _editBuffer[11] as string;
            _externalComponentsConfig = (C1.D2H.Sandcastle.Generation.ExternalComponentsConfig)_editBuffer[12];
            PresentationStyle = (C1.D2H.Sandcastle.Generation.PresentationStyle)_editBuffer[13];
        }
        /// <summary>
        /// Commits by discarding the snapshot. EndEdit is sent to the filters of the array held at
        /// BeginEdit, which may differ from _apiFilters if that array was replaced in the meantime.
        /// </summary>
        public void EndEdit() {
            if(_editBuffer == null) {
                return;
            }
            C1.D2H.Sandcastle.Generation.ApiFilter[] filters = _editBuffer[7] as C1.D2H.Sandcastle.Generation.ApiFilter[];
            if(filters != null) {
                foreach(C1.D2H.Sandcastle.Generation.ApiFilter filter in filters) {
                    if(filter != null) {
                        filter.EndEdit();
                    }
                }
            }
            _editBuffer = null;
        }


        /// <summary>
        /// Holds the names sent in Changed events, one for each property whose setter raises it.
        /// ApiFilters has none, because its setter raises no event.
        /// </summary>
        public static class PropertyNames {
            public const string Assemblies = "Assemblies";
            public const string Dependencies = "Dependencies";
            public const string FrameworkVersion = "FrameworkVersion";
            public const string LanguageSyntax = "LanguageSyntax";
            public const string SdkLinkTypes = "SdkLinkTypes";
            public const string PresentationStyle = "PresentationStyle";
            public const string VisibilityTypes = "VisibilityTypes";
            public const string VisibilityMembers = "VisibilityMembers";
            public const string CommentsXsltPath = "CommentsXsltPath";
            public const string CompanyInfo = "CompanyInfo";
            public const string SendingFeedback = "SendingFeedback";
            public const string HeaderText = "HeaderText";
            public const string ExternalComponentsConfig = "ExternalComponentsConfig";
        }
    }
}
