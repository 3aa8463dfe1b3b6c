/*
 * Reads a C1DocumenterProject XML file and fills a SandcastleProperties object from it: comment
 * XSLT path, type and member visibility, assembly entries with their comment files, a tree of
 * namespace, type and member ApiFilter objects, and language syntaxes. RunConvert runs these steps
 * in a fixed order, because the filter step builds a Sandcastle reflection document from the
 * assemblies, visibility and WorkDirectory already set. Filters are taken from the project's
 * checked flags and pruned where a child repeats its parent's setting. Their IDs are then matched
 * against reflection data, and members listed under a type they don't belong to are moved under
 * filters for their real namespace and type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using C1.D2H.Sandcastle.Script;
using C1.D2H.Sandcastle.Xml;
using C1.D2H.Sandcastle.Generation;
using C1.D2H.Sandcastle.Xml.Transforms;

namespace C1.D2H.Sandcastle.Convertor
{
    /// <summary>
    /// C1DocumenterProject to Sandcastle convertor.
    /// </summary>
    public class DocumenterProjectConvertor
    {
        // Формат строки для выборки элементов дополнительного поставщика данных объектной модели,
        // содержащих члены, принадлежащие типу, ид которого указан в параметре
        private const string ExternalElementsOfTypeXPath = @"elements/element[not(count(containers)=0)][not(containers/type/@api='{0}')]";
        /// <summary>
        /// Folder passed to the reflection build in ConvertApiFilters; set it through WorkDirectory
        /// before calling RunConvert.
        /// </summary>
        private string _workDirectory;

        /// <summary>
        /// Creates new instance of C1DocumenterProject to Sandcastle convertor
        /// with default settings.
        /// </summary>
        public DocumenterProjectConvertor()
        {
        }
        
        /// <summary>
        /// Builds one AssemblyEntry per ASSEMBLY element, in document order, and replaces
        /// sandcastle.Assemblies with the resulting array.
        /// </summary>
        private static void ConvertAssemblyEntries(SandcastleProperties sandcastle, XmlDocument xmlD2hdotnet, string d2hdotnetFolder)
        {
            XmlNodeList assembliesElements = xmlD2hdotnet.DocumentElement.SelectNodes("ASSEMBLIES/ASSEMBLY");
			AssemblyEntry[] assemblies = new AssemblyEntry[assembliesElements.Count];
			int index = 0;
            
            foreach(XmlElement element in assembliesElements)
			{
				// This is an ordinal comparison with bool.TrueString, so only the exact text True
				// marks a strong name. Such assemblies are fetched from the GAC by name; every
				// other one is resolved as a file relative to the project folder.
				bool strongName = element.GetAttribute("hasStrongName") == bool.TrueString;
				string fileName = element["NAME"].InnerText;
				AssemblyEntry entry;

				if (strongName)
					entry = AssemblyEntry.GetFromGAC(fileName);
				else
				{
					// For example, folder docs with NAME ..\bin\Lib.dll resolves to the absolute
					// path of bin\Lib.dll beside docs.
					string pathToAssembly = Path.Combine(d2hdotnetFolder, fileName);
					pathToAssembly = Path.GetFullPath(pathToAssembly);
					entry = AssemblyEntry.GetFromFile(pathToAssembly);
				}

                // A missing commentsFile attribute reads as an empty string and stays empty; any
                // other value is made absolute against the project folder, the same way as the
                // assembly path.
                entry.CommentFile = element.GetAttribute("commentsFile");
                if (!string.IsNullOrEmpty(entry.CommentFile))
                {
                    entry.CommentFile = Path.Combine(d2hdotnetFolder, entry.CommentFile);
                    entry.CommentFile = Path.GetFullPath(entry.CommentFile);
                }

                assemblies[index] = entry;
				++index;
			}

			sandcastle.Assemblies = assemblies;
        }

        /// <summary>
        /// Needs sandcastle.Assemblies, the visibility flags and _workDirectory set first, since
        /// the reflection document used for every ID check below is built from them.
        /// </summary>
        private void ConvertApiFilters(SandcastleProperties sandcastle, XmlDocument xmlD2hdotnet)
        {
            ReflectionDictionary reflectionDictionary = new ReflectionDictionary();
            XmlDocument reflectionDocument = SandcastlePlugin.BuildReflectionXmlDocument(_workDirectory, sandcastle.Assemblies, null, sandcastle.VisibilityTypes, sandcastle.VisibilityMembers, sandcastle.FrameworkVersion);
            reflectionDictionary.Reload(reflectionDocument);

            // Filters from all assemblies are concatenated into one list of top-level namespace
            // filters.
            XmlNodeList assembliesElements = xmlD2hdotnet.DocumentElement.SelectNodes("ASSEMBLIES/ASSEMBLY");
            List<ApiFilter> allFilters = new List<ApiFilter>();
            foreach (XmlElement assemblyElement in assembliesElements)
            {
                ApiFilter[] assemblyFilters = ConvertAssemblyFilters(assemblyElement, reflectionDictionary);
                if(assemblyFilters != null && assemblyFilters.Length > 0)
                    allFilters.AddRange(assemblyFilters);
            }

            // коррекция групп документируемых "чужеродных" членов
            {
                // Each entry is a two-item array: a member filter taken out of its type filter,
                // and the reflection element for that member, which later supplies its real
                // namespace and type.
                ArrayList membersGroups = new ArrayList();
                // поиск групп
                foreach (ApiFilter filter in allFilters)
                {
                    // Only namespaces that hold type filters, and types that hold member filters,
                    // can contain misplaced members.
                    if (filter.FiltersCount == 0)
                        continue;
                    // групп документируемых "чужеродных" ссылок в одном пространстве имен
                    ApiFilter[] typeFilters = filter.Filters;
                    foreach (ApiFilter typeFilter in typeFilters)
                    {
                        if (typeFilter.FiltersCount == 0)
                            continue;

                        ApiFilter[] memberFilters = typeFilter.Filters;

                        // поиск всех документируемых "чужеродных" ссылок,
                        // этими "чужеродными" ссылками принадлежат к типу typeFilter
                        XmlElement externalElementsOfType = reflectionDictionary[typeFilter.ApiID];
                        Dictionary<string, XmlElement> externalElementsOfTypeCache = new Dictionary<string, XmlElement>();
                        if (externalElementsOfType != null)
                        {
                            // For example, for type T:Ns.Widget the query keeps listed elements
                            // that have containers but no containers/type with api T:Ns.Widget;
                            // Add throws if two of them share an api value.
                            string xpath = string.Format(ExternalElementsOfTypeXPath, typeFilter.ApiID);
                            XmlNodeList xmlElements = externalElementsOfType.SelectNodes(xpath);
                            foreach (XmlElement memberElement in xmlElements)
                            {
                                // типы найденных ссылок стоит кэшировать
                                externalElementsOfTypeCache.Add(memberElement.GetAttribute("api"), memberElement);
                            }
                        }

                        // удаляем "чужеродные" документированные члены, являющиеся членами найденных "чужих" ссылок
                        foreach (ApiFilter memberFilter in memberFilters)
                        {
                            // A member counts as misplaced when it is in the cache, or when
                            // reflection knows it and names a container type other than this one;
                            // members unknown to reflection stay where they are.
                            XmlElement memberExternalElement = null;
                            if (externalElementsOfTypeCache.ContainsKey(memberFilter.ApiID))
                                memberExternalElement = externalElementsOfTypeCache[memberFilter.ApiID];
                            else {
                                if (false == reflectionDictionary.ContainsElement(memberFilter.ApiID))
                                    continue;

                                memberExternalElement = reflectionDictionary[memberFilter.ApiID];
                                XmlElement memberTypeContainerElement = memberExternalElement.SelectSingleNode(ReflectionFormat.XPath.ApiContainer) as XmlElement;
                                string memberTypeContainerElementIdApi = memberTypeContainerElement.GetAttribute("api");
                                if (memberTypeContainerElementIdApi == typeFilter.ApiID)
                                    continue;
                            }
                            typeFilter.Remove(memberFilter);
                            membersGroups.Add(new object[] { memberFilter, memberExternalElement });
                        }
                    }
                }

                // выполняем разнесение "чужеродных" документируемых членов по типам, пространствам имен
                {
                    Dictionary<string, ApiFilter> filterDictionary = new Dictionary<string, ApiFilter>();
                    // помещаем текущие фильтры в словарь
                    {
                        // Flattens every filter reachable from allFilters into a dictionary keyed
                        // by ApiID using an explicit stack; when two filters share an ID, the
                        // first one popped wins.
                        Stack<ApiFilter> filters = new Stack<ApiFilter>();
                        foreach (ApiFilter filter in allFilters)
                            filters.Push(filter);
                        while (filters.Count > 0)
                        {
                            ApiFilter filter = filters.Pop();
                            // в текущий момент временно игнорируем заполненные вручную фильтры
                            if (filter.ApiID != null && !filterDictionary.ContainsKey(filter.ApiID))
                                filterDictionary.Add(filter.ApiID, filter);
                            // если у данного "родового" фильтра есть фильтры дочерние,
                            // добавляем дочернии в очередь
                            if (filter.FiltersCount > 0)
                            {
                                foreach (ApiFilter childFilter in filter.Filters)
                                    filters.Push(childFilter);
                            }
                        }

                        // обработав всю иерархию фильтров оставш. на данный момент времени фильтры являются
                        // фильтрами типов
                        foreach (object[] pair in membersGroups)
                        {
                            ApiFilter groupMemberFilter = pair[0] as ApiFilter;
                            XmlElement groupMemberExternalElement = pair[1] as XmlElement;

                            // A moved member is dropped from the output when its ID already
                            // appears in the tree or its reflection element has no containers
                            // child. The same happens to a second pair with the same ID, because
                            // the first pair registers that ID in filterDictionary.
                            if (groupMemberFilter.ApiID != null && !filterDictionary.ContainsKey(groupMemberFilter.ApiID))
                            {
                                XmlElement element = groupMemberExternalElement["containers"];
                                if (element != null)
                                {
                                    string namespaceID = element["namespace"].GetAttribute("api");
                                    ApiFilter namespaceFilter;
                                    // создаем фильтр для пространства имен, если такого фильтра не существует/
                                    if (filterDictionary.ContainsKey(namespaceID))
                                        namespaceFilter = filterDictionary[namespaceID];
                                    else
                                    {
                                        // The first two characters are dropped as the ID prefix,
                                        // so N:Ns.Tools gets the name Ns.Tools. New filters are
                                        // exposed so the moved member gets documented.
                                        string namespaceName = namespaceID.Substring(2);
                                        namespaceFilter = new ApiFilter(ApiFilterTypes.Namespace, namespaceName, namespaceID);
                                        namespaceFilter.Expose = true;
                                        filterDictionary.Add(namespaceID, namespaceFilter);
                                    }

                                    string typeID = element["type"].GetAttribute("api");
                                    ApiFilter typeFilter;
                                    if (filterDictionary.ContainsKey(typeID))
                                        typeFilter = filterDictionary[typeID];
                                    else
                                    {
                                        // создаем фильтр для типа, если такого фильтра не существует
                                        string typeName = typeID.Substring(typeID.LastIndexOf(".") + 1);
                                        // The name is the text after the last dot, so
                                        // T:Ns.Tools.Widget gives Widget and an ID with no dot
                                        // keeps its whole text. A type filter that already existed
                                        // is not re-added, so it stays under its current parent.
                                        typeFilter = new ApiFilter(ApiFilterTypes.Type, typeName, typeID);
                                        typeFilter.Expose = true;
                                        filterDictionary.Add(typeID, typeFilter);
                                        // добавляем фильтр типа к фильтру пространства имен
                                        namespaceFilter.Add(typeFilter);
                                    }

                                    typeFilter.Add(groupMemberFilter);

                                    filterDictionary.Add(groupMemberFilter.ApiID, groupMemberFilter);
                                }
                            }
                        }

                        // добавляем "базовые" фильтры с сформированной иерархией
                        foreach (ApiFilter filter in filterDictionary.Values)
                        {
                            // Appends the namespace filters created above; namespaces already in
                            // allFilters are skipped by the Contains check.
                            if (filter.Type == ApiFilterTypes.Namespace && !allFilters.Contains(filter))
                                allFilters.Add(filter);
                        }


                        sandcastle.ApiFilters = allFilters.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Turns one ASSEMBLY element into its namespace filters after pruning redundant children
        /// and resolving IDs against reflection.
        /// </summary>
        private static ApiFilter[] ConvertAssemblyFilters(XmlElement assemblyElement, ReflectionDictionary reflectionDictionary)
        {
			XmlNodeList namespaceElements = assemblyElement.SelectNodes("NAMESPACES/NAMESPACE");
            List<ApiFilter> namespaceFilters = new List<ApiFilter>();
			foreach(XmlElement namespaceElement in namespaceElements)
			{
                ApiFilter namespaceFilter = ConvertNamespaceFilter(namespaceElement);
                if(namespaceFilter != null)
                    namespaceFilters.Add(namespaceFilter);
            }

            // Records how many leading list entries are namespaces before the rest of the
            // hierarchy is appended to the same list.
            int countOfNamespaces = namespaceFilters.Count;
            {
                int index;
                ApiFilter filter;
                ApiFilter[] filters;
                // The list grows while it is being walked, so it ends up breadth-first: all
                // namespaces, then their types, then all members, with each filter placed after
                // its parent.
                for (index = 0; index < namespaceFilters.Count; index++)
                {
                    filter = namespaceFilters[index];
                    filters = filter.Filters;
                    if (filters != null && filters.Length > 0)
                        namespaceFilters.AddRange(filter.Filters);
                }
            }

            {
                int index;
                ApiFilter filter;
                // Walking backward checks members before their types and types before their
                // namespaces, so removals from a filter happen before that filter is checked. For
                // example, a checked namespace with checked type A and unchecked type B keeps only
                // B.
                for (index = namespaceFilters.Count - 1; index >= 0; index--)
                {
                    filter = namespaceFilters[index];
                    ApiFilter parentFilter = filter.ParentFilter;
                    // A childless filter whose Expose matches its parent's adds nothing the parent
                    // doesn't already state, so it is removed from both the list and the parent.
                    if (parentFilter != null) {
                        // Если текущий фильтр не содержит дочерних фильтров, родительский фильтр имеет то же состояние атрибута Expose для текущего фильтра,
                        if (filter.FiltersCount == 0 && parentFilter.Expose == filter.Expose)
                        {
                            // удаляем текущий
                            namespaceFilters.RemoveAt(index);
                            // и из родительского фильтра
                            parentFilter.Remove(filter);
                        }
                    }
                    else if (filter.FiltersCount == 0 && filter.Expose)
                    {
                        // Если это элемент первого уровня, не содержит дочерних фильтров, атрибут Expose равен True,
                        // удаляем текущий фильтр
                        namespaceFilters.RemoveAt(index);
                        // A checked top-level namespace with no children is removed; an unchecked
                        // one is kept. Decrementing the count keeps the count aligned with the
                        // namespace block at the front of the list.
                        countOfNamespaces--;
                    }
                }
            }



            // Runs on the flattened, parent-first list, so a type's ID is corrected before its
            // members look that type up as their parent.
            ResolveFilterApiIdenties(namespaceFilters, reflectionDictionary);

            // Removals below the original count only shift namespaces, so the first
            // countOfNamespaces entries are the remaining namespace filters; the clamp keeps
            // CopyTo in range.
            if (countOfNamespaces > namespaceFilters.Count)
                countOfNamespaces = namespaceFilters.Count;

            {
                ApiFilter[] outFilters = new ApiFilter[countOfNamespaces];
                namespaceFilters.CopyTo(0, outFilters, 0, countOfNamespaces);
                return outFilters;
            }
        }

        /// <summary>
        /// Namespace, type and member filters are built from NAMESPACE, DOCTYPE and MEMBER
        /// elements; every child is added whatever its checked flag, and pruning happens later in
        /// ConvertAssemblyFilters.
        /// </summary>
        private static ApiFilter ConvertNamespaceFilter(XmlElement namespaceElement)
		{
			ApiFilter filter = new ApiFilter(ApiFilterTypes.Namespace);
            ConvertFilterProperties(filter, namespaceElement);

			XmlNodeList typeElements = namespaceElement.SelectNodes("TYPES/DOCTYPE");
			foreach(XmlElement typeElement in typeElements)
			{
				ApiFilter typeFilter = ConvertTypeFilter(typeElement);
				if(typeFilter != null)
					filter.Add(typeFilter);
			}

			return filter;
		}

        private static ApiFilter ConvertTypeFilter(XmlElement typeElement)
		{
			ApiFilter filter = new ApiFilter(ApiFilterTypes.Type);
            ConvertFilterProperties(filter, typeElement);

            XmlNodeList memberElements = typeElement.SelectNodes("MEMBERS/MEMBER");
			foreach(XmlElement memberElement in memberElements)
			{
				ApiFilter memberFilter = ConvertMember(memberElement);
				if(memberFilter != null)
					filter.Add(memberFilter);
			}

			return filter;
		}

        private static ApiFilter ConvertMember(XmlElement memberElement)
        {
            ApiFilter filter = new ApiFilter(ApiFilterTypes.Member);
            ConvertFilterProperties(filter, memberElement);
			return filter;
		}

        private static void ConvertFilterProperties(ApiFilter filter, XmlElement element)
        {
            // A NAME of (no namespace), compared case-insensitively, becomes an empty name. The
            // index attribute becomes the ApiID with all spaces removed, so
            // M:Ns.W.Draw(System.Int32, System.String) becomes
            // M:Ns.W.Draw(System.Int32,System.String).
            string memberShortName = element["NAME"].InnerText;
            filter.Name = 0 == string.Compare(memberShortName, "(no namespace)", true) ? string.Empty : memberShortName;
            filter.Expose = GetNodeCheckedValue(element);
            filter.ApiID = element.GetAttribute("index");
            if (filter.ApiID != null)
                filter.ApiID = filter.ApiID.Replace(" ", string.Empty);
        }

        private static bool GetNodeCheckedValue(XmlElement element)
		{
			// bool.Parse accepts only true or false in any letter case, so a missing checked
			// attribute, read as an empty string, throws FormatException and stops the conversion.
			return bool.Parse(element.GetAttribute("checked"));
        }

        /// <summary>
        /// Repairs IDs unknown to reflection by searching the IDs listed by the parent's reflection
        /// element; a filter with no parent, no parent element or no match keeps its ID.
        /// </summary>
        private static void ResolveFilterApiIdenties(List<ApiFilter> allFilters, C1.D2H.Sandcastle.Xml.ReflectionDictionary reflectionDictionary)
        {
            C1.D2H.Sandcastle.Xml.ReflectionApiWrapper refElementValue = new C1.D2H.Sandcastle.Xml.ReflectionApiWrapper();
            foreach (ApiFilter filter in allFilters)
            {
                string id = filter.ApiID;
                if (!string.IsNullOrEmpty(id) && false == reflectionDictionary.ContainsElement(id) 
                    && null != filter.ParentFilter)
                {
                    XmlElement parentElement = reflectionDictionary[filter.ParentFilter.ApiID];
                    if (null != parentElement)
                    {
                        refElementValue.Element = parentElement;
                        string[] ids = refElementValue.GetElementIDs();
                        if (ids != null && ids.Length > 0)
                        {
                            // The short name is matched as a suffix, and the first listed ID that
                            // ends with it wins. For example, Ns.W.Draw(System.Int32) gives
                            // Draw(System.Int32), which matches M:Ns.W.Draw(System.Int32).
                            id = GetShortNameByDocumenterApiID(id);
                            foreach (string reflectionApi in ids)
                            {
                                if (reflectionApi.EndsWith(id))
                                {
                                    filter.ApiID = reflectionApi;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the text after the last dot that comes before any opening parenthesis, so dots
        /// inside a parameter list are ignored. For example, T:Ns.Widget gives Widget and
        /// M:Ns.W.Draw(A.B) gives Draw(A.B). An ID without such a dot is returned whole, and one
        /// ending in that dot gives an empty string.
        /// </summary>
        static string GetShortNameByDocumenterApiID(string id)
        {
            if (string.IsNullOrEmpty(id))
                return id;
            int foundLastPointIndex = -1;
            for (int index = 0; index < id.Length; index++)
            {
                if (id[index] == '(') 
                //found method or something like
                {
                    break;
                }

                if (id[index] == '.')
                {
                    foundLastPointIndex = index;
                }
            }
            if (foundLastPointIndex < 0)
                return id;

            if (foundLastPointIndex >= id.Length - 1)
                return string.Empty;

            return id.Substring(foundLastPointIndex + 1);
        }

        private static void ConvertVisibility(SandcastleProperties sandcastle, XmlDocument xmlD2hdotnet)
		{
			// Without a FILTERS element, both visibility properties keep their current values.
			XmlElement filtersElement = xmlD2hdotnet.DocumentElement.SelectSingleNode("FILTERS") as XmlElement;
			if(filtersElement == null)
				return;

            // A missing TYPEFILTERS or MEMBERFILTERS child falls back to Public | Protected in
            // ConvertVisibilityValue.
            sandcastle.VisibilityTypes = ConvertVisibilityValue(filtersElement.SelectSingleNode("TYPEFILTERS") as XmlElement);
            sandcastle.VisibilityMembers = ConvertVisibilityValue(filtersElement.SelectSingleNode("MEMBERFILTERS") as XmlElement);
		}

        private static VisibilityFlags ConvertVisibilityValue(XmlElement filtersContainer)
		{
            if (filtersContainer == null)
                return VisibilityFlags.Public | VisibilityFlags.Protected;

            // ORs together the flag of each FILTER whose text parses as true. Unknown names are
            // ignored, a container with no true FILTER yields no flags, and non-boolean text
            // throws from bool.Parse. For example, Public=True, Private=True and Internal=False
            // give Public | Private.
            int intFlags = 0;
            foreach (XmlElement filterElement in filtersContainer.SelectNodes("FILTER"))
			{
                string name = filterElement.GetAttribute("name");
                string innerText = filterElement.InnerText;
                bool parsedValue = bool.Parse(innerText);
                if (parsedValue)
                {
                    switch (name)
                    {
                        case "Public":
                            intFlags |= (int)VisibilityFlags.Public;
                            break;
                        case "Protected":
                            intFlags |= (int)VisibilityFlags.Protected;
                            break;
                        case "ProtectedInternal":
                            intFlags |= (int)VisibilityFlags.ProtectedInternal;
                            break;
                        case "Internal":
                            intFlags |= (int)VisibilityFlags.Internal;
                            break;
                        case "Private":
                            intFlags |= (int)VisibilityFlags.Private;
                            break;
                    }
                }
			}
            return (VisibilityFlags)intFlags;
		}

        private static void ConvertLanguageSyntaxes(SandcastleProperties sandcastle, XmlDocument xmlD2hdotnet)
		{
            const int csBit = 1;

            // C# plus Visual Basic is the default. It stays in place when LANGUAGES is missing,
            // when its text fails to parse or overflows an int, or when neither bit below is set.
            sandcastle.LanguageSyntax = LanguageSyntax.CSharp | LanguageSyntax.VisualBasic;
            XmlElement languagesElement = xmlD2hdotnet.DocumentElement["LANGUAGES"];
            if (languagesElement == null)
                return;

            try
            {
                // The value is read as bits: 1 selects C# and 2 selects Visual Basic. So 1 gives
                // C#, 2 gives Visual Basic, 3 gives both, and 4 keeps the default.
                int langFlags = int.Parse(languagesElement.InnerText);
                int checkBit = csBit;
                int resultValue = 0;
                if ((langFlags & checkBit) != 0)
                    resultValue = (int)LanguageSyntax.CSharp;

                // checkBit is now 2, the Visual Basic bit.
                checkBit <<= 1;
                if ((langFlags & checkBit) != 0)
                    resultValue |= (int)LanguageSyntax.VisualBasic;

                if(resultValue != 0)
                    sandcastle.LanguageSyntax = (LanguageSyntax)resultValue;
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Defines the working directory pathname.
        /// </summary>
        public string WorkDirectory
        {
            get { return _workDirectory; }
            set { _workDirectory = value; }
        }

        /// <summary>
        /// Converts specified C1DocumenterProject configuration file into the 
        /// Sandcastle configuration.
        /// </summary>
        /// <param name="d2hdotnetFile">Full path to the C1DocumenterProject configuration file.</param>
        /// <param name="sandcastle">Sandcastle config to fill.</param>
        /// <returns><see langword="true"/> if configuration is converted, <see langword="false"/> otherwise.</returns>
        public bool RunConvert(string d2hdotnetFile, SandcastleProperties sandcastle)
        {
			XmlDocument xmlD2hdotnet = new XmlDocument();
			// With no resolver, external DTDs and entities named in the project file are not
			// fetched.
			xmlD2hdotnet.XmlResolver = null;
			xmlD2hdotnet.Load(d2hdotnetFile);
			// All relative paths in the project file, meaning the XSLT, the assemblies and the
			// comment files, are resolved against this folder.
			string d2hdotnetFolder = Path.GetDirectoryName(d2hdotnetFile);

            XmlElement xsltElement = xmlD2hdotnet.DocumentElement.SelectSingleNode("XSLTFILE") as XmlElement;
            // A missing XSLTFILE leaves CommentsXsltPath untouched; an empty one sets it to an
            // empty string, and a non-empty one makes it absolute.
            if (xsltElement != null)
            {
                string xsltFileName = xsltElement.InnerText;
                if (!string.IsNullOrEmpty(xsltFileName))
                {
                    xsltFileName = Path.Combine(d2hdotnetFolder, xsltFileName);
                    xsltFileName = Path.GetFullPath(xsltFileName);
                }
                sandcastle.CommentsXsltPath = xsltFileName;
            }

            // Visibility and assemblies must be filled before ConvertApiFilters, which builds its
            // reflection document from them.
            ConvertVisibility(sandcastle, xmlD2hdotnet);
            ConvertAssemblyEntries(sandcastle, xmlD2hdotnet, d2hdotnetFolder);
            ConvertApiFilters(sandcastle, xmlD2hdotnet);
            ConvertLanguageSyntaxes(sandcastle, xmlD2hdotnet);

            // Returns true whenever the steps finish; failures arrive as exceptions from the steps
            // above.
            return true;
        }
    }
}
