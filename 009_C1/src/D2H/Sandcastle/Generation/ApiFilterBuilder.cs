using System;
using System.Xml;
using System.Collections.Generic;
using C1.D2H.Sandcastle.Xml;

namespace C1.D2H.Sandcastle.Generation
{
	/// <summary>
	/// Completes API filter functionality.
	/// </summary>
	public static class ApiFilterBuilder
	{
		private const string ExposeAttribute		= "expose";

		private static void AddFilterTag(XmlElement containerElement, ApiFilter filter)
		{
			if (filter == null) return;
			// The element name is the lower-case enum name, so renaming an ApiFilterTypes member
			// changes the XML written.
			string elementName	= filter.Type.ToString().ToLower();
			XmlElement filterTag = containerElement.OwnerDocument.CreateElement(elementName);
			filterTag.SetAttribute("name", filter.Name);
			// bool.ToString gives "True"/"False"; lowering gives the "true"/"false" form the
			// filter file uses.
			string exposeValue	= filter.Expose.ToString().ToLower();
			filterTag.SetAttribute(ApiFilterBuilder.ExposeAttribute, exposeValue);
			containerElement.AppendChild(filterTag);
			
			ApiFilter[] childFilters = filter.Filters;
			// Recursion writes children inside their parent's element, so the XML nesting mirrors
			// the filter tree.
			if (childFilters != null) foreach (ApiFilter childFilter in childFilters) AddFilterTag(filterTag, childFilter);
		}
		private static bool VerifyFilter(ApiFilter filter, Dictionary<string, string> parentIdsById)
		{
			// If element with such id required by doc. set parent API is't exist return false.
			if (filter.ApiID == null || !parentIdsById.ContainsKey(filter.ApiID)) return false;
			// Return true if it is namespace.
			if (filter.Type == ApiFilterTypes.Namespace) return true;
			// A non-namespace filter with no parent cannot be checked against its expected
			// container, so it counts as unreflected.
			if (filter.ParentFilter != null)
			{
				// The lookup maps a member to its type id and a type to its namespace id.
				string parentApiId = parentIdsById[filter.ApiID];
				// If parent is not equal set parent then return false.
				return filter.ParentFilter.ApiID == parentApiId;
			}
			return false;
		}
		private static void VerifyFilterAndTheirChildrens(ApiFilter filter, Dictionary<string, string> parentIdsById, List<ApiFilter> nonReflectedFiltersBuffer)
		{
			// A filter that fails is still descended into, so its children are reported on their
			// own as well.
			if (!VerifyFilter(filter, parentIdsById)) nonReflectedFiltersBuffer.Add(filter);
			if (filter.FiltersCount == 0) return;
			foreach (ApiFilter childFilter in filter.Filters) VerifyFilterAndTheirChildrens(childFilter, parentIdsById, nonReflectedFiltersBuffer);
		}		
		/// <summary>
		/// Helper routine for calculation of element name by it <paramref name="id"/> and <paramref name="namespaceName"/>.
		/// </summary>
		/// <param name="id">Element id to work with.</param>
		/// <param name="namespaceName">Element namespace name.</param>
		/// <returns>Name of the element.</returns>
		public static string GetFilterNameByElementId(string id, string namespaceName)
		{
			// An id needs a two-character prefix such as "N:" plus at least one more character;
			// shorter ids give an empty name.
			if (String.IsNullOrEmpty(id) || id.Length <= 2) return String.Empty;
			string linksActionType			= id.Substring(0, 2);
			string result					= id.Substring(2);
			switch (linksActionType)
			{
				case "N:":
					return result;
				case "T:":
					// For "T:System.Windows.MessageBox" in namespace "System.Windows" this gives
					// "MessageBox". The match is by prefix only, and the +1 skips the dot after
					// the namespace.
					if (result.IndexOf(namespaceName) == 0) return result.Substring(namespaceName.Length + 1);
					else
					{
						int lastDotPosition	= result.LastIndexOf('.');
						if (lastDotPosition >= 0) result =	result.Substring(lastDotPosition + 1);
					}
					return result;
			}
			// Parameters are cut off, so "M:A.B.Run(System.Int32)" gives "Run"; dots inside
			// parentheses are not taken as name separators.
			int leftParenPosition			= result.IndexOf('(');
			int dotPosition;
			if (leftParenPosition < 0)
			{
				leftParenPosition			= result.Length;
				dotPosition					= result.LastIndexOf('.');
			}
			else
			{
				dotPosition					= result.LastIndexOf('.', leftParenPosition);
			}
			result							= result.Substring(dotPosition + 1, leftParenPosition - dotPosition - 1);
			// '#' appears in ids where a name holds a dot, such as "#ctor"; it is turned back into
			// '.'.
			return result.Replace('#', '.');
		}
		/// <summary>
		/// Builds document with a sandcastle XML API filter specification corresponding to the structure represented by the given <paramref name="rootFilters"/>.
		/// </summary>
		/// <param name="document">Document for which top-level elements will be created.</param>
		/// <param name="rootFilters">Specifies structure of sandcastle XML API filter specification.</param>
		/// <returns>Constructed sandcastle XML API filter specification or null, if root filters is null or empty.</returns>
		public static XmlElement BuildSandcastleApiFilterTag(XmlDocument document, ApiFilter[] rootFilters)
		{
			// Empty input returns null before the document is checked, so a null document with no
			// filters does not throw.
			if (rootFilters == null || rootFilters.Length == 0) return null;
			if (document == null) throw new ArgumentNullException("document");
			XmlElement apiFilterTag					= document.CreateElement("apiFilter");
			// The root exposes everything by default; nested elements then narrow it down.
			apiFilterTag.SetAttribute(ExposeAttribute, "true");
			foreach (ApiFilter rootFilter in rootFilters)
			{
				AddFilterTag(apiFilterTag, rootFilter);
			}
			return apiFilterTag;
		}
		/// <summary>
		/// Verifies API filters against specified XmlDocument.
		/// </summary>		
		/// <param name="reflectionDoc"></param>
		/// <param name="rootFilters"></param>
		/// <param name="nonReflectedFilters"></param>
		public static void VerifyFilters(XmlDocument reflectionDoc, ApiFilter[] rootFilters, out ApiFilter[] nonReflectedFilters)
		{
			// Set before any early return so callers always get a value; it stays null when there
			// are no root filters.
			nonReflectedFilters = null;
			if (reflectionDoc == null) throw new ArgumentNullException("reflectionDoc");
			if (rootFilters == null || rootFilters.Length == 0) return;
			ReflectionApiWrapper	reflectionEditor		= new ReflectionApiWrapper();
			Dictionary<string, string>	parentIDsById		= new Dictionary<string, string>();
			// Build element id's & theirs namespace id's lookup table.
			XmlNodeList apiElements = reflectionDoc.SelectNodes(ReflectionFormat.XPath.ApiElements);
			foreach (XmlElement apiElement in apiElements)
			{
				reflectionEditor.Element		= apiElement;
				string	apiId					= apiElement.GetAttribute("id");
				XmlElement containersElement	= apiElement.SelectSingleNode(ReflectionFormat.XPath.ApiContainer) as XmlElement;
				string	namespaceId				= null;
				// For a type nested in another type, the namespace element next to the type
				// container is used instead, so a type always maps to a namespace id.
				if (containersElement != null && reflectionEditor.IsTypeApi && containersElement.Name == "type")
				{
					containersElement			= (containersElement.ParentNode as XmlElement)["namespace"];
				}
				if (containersElement != null) namespaceId = containersElement.GetAttribute("api");
				// The first entry for an id wins; repeated ids in the reflection data are skipped.
				if (!parentIDsById.ContainsKey(apiId)) parentIDsById.Add(apiId, namespaceId);
			}
			// Build member id/type id association, i.e. to N:System.Windows.MessageBox we try to associate T:System.Windows.MessageBox etc.
			foreach (XmlElement apiElement in apiElements)
			{
				reflectionEditor.Element		= apiElement;
				if (!reflectionEditor.IsTypeApi) continue;
				XmlNodeList members				= apiElement.SelectNodes(".//elements/element");
				foreach	(XmlElement member in members)
				{
					string memberApiId			= member.GetAttribute("api");
					// Members already known from their own api element keep that parent. This pass
					// only fills in members listed under a type but not defined in the file.
					if (parentIDsById.ContainsKey(memberApiId)) continue;
					XmlElement containersElement= member["containers"];
					// This assumes every listed member has a type and a namespace container; a
					// missing one throws NullReferenceException.
					string typeApiId			= containersElement["type"].GetAttribute("api");
					parentIDsById.Add(memberApiId, typeApiId);
					string namespaceApiId		= containersElement["namespace"].GetAttribute("api");
					if (!parentIDsById.ContainsKey(typeApiId)) parentIDsById.Add(typeApiId, namespaceApiId);
					// A namespace maps to null, since VerifyFilter accepts namespaces by presence
					// alone.
					if (!parentIDsById.ContainsKey(namespaceApiId)) parentIDsById.Add(namespaceApiId, null);
				}
			}
			List<ApiFilter> nonRflectedFilters = new List<ApiFilter>();
			foreach (ApiFilter filter in rootFilters) VerifyFilterAndTheirChildrens(filter, parentIDsById, nonRflectedFilters);
			nonReflectedFilters = nonRflectedFilters.ToArray();
		}
	}
}
