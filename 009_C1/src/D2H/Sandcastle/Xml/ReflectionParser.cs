/*
 * Reads the reflection XML, whose api elements each describe one API by id. ReflectionParser finds
 * a single element with an XPath query. ReflectionApiWrapper caches an api element's apidata,
 * typedata and memberdata children and reads its group, subgroup, name, visibility and the ids of
 * related APIs. ReflectionDictionary indexes the elements picked by
 * ReflectionFormat.XPath.ApiElements by their id attribute on Reload, so later lookups avoid
 * repeated XPath searches. It also resolves container and reference tags back to api elements.
 * Callers usually look an element up in the dictionary and then wrap it to read its data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

//Sandcastle Pipe Assembly Parser
namespace C1.D2H.Sandcastle.Xml
{
	/// <summary>
	/// Helper class which opens XmlElemment containing assembly data via RefelectionID
	/// </summary>
	public static class ReflectionParser
	{
		/// <param name="reflectionDoc">
		/// Xml document containing reflection data
		/// </param>
		/// <param name="id">
		/// Assembly reflection Id 
		/// </param>
		/// <returns>
		/// If opening is failed - return null, otherwise returns assembly element.
		/// </returns>
		public static XmlElement FindApiElement(XmlDocument reflectionDoc, string id)
		{
			// A null or empty id returns null without querying. Otherwise the first match in
			// document order is returned, or null if there is none.
			if (string.IsNullOrEmpty(id))
				return null;
			return reflectionDoc.SelectSingleNode(string.Format(".//api[@id='{0}']", id)) as XmlElement;
		}
	}

	public class ReflectionApiWrapper
	{
		#region Fields ---------------------------------------------------

		private XmlElement _apiElement;
		private XmlElement _apidataElement;
		private XmlElement _typedataElement;
		private XmlElement _memberdataElement;

		#endregion

		#region Public ---------------------------------------------------

		public XmlElement Element
		{
			get { return _apiElement; }
			set 
			{
				// The three child elements are cached at assignment, so reassigning Element
				// refreshes all of them and null clears them.
				_apiElement = value;
				if (_apiElement != null)
				{
					_apidataElement = _apiElement["apidata"];
					_typedataElement = _apiElement["typedata"];
					_memberdataElement = _apiElement["memberdata"];
				}
				else
				{
					_apidataElement = null;
					_typedataElement = null;
					_memberdataElement = null;
				}
			}
		}
		/// <summary>
		/// CDATA internal representation of reflection id
		/// "T:C1.D2H.TestAssembly.Class1`2.InternalStruct"
		/// "M:C1.D2H.TestAssembly.Class1`2`2.InternalDelegate(`0,`1)"
		/// </summary>
		public string Id
		{
			get
			{
				// Falls back to the "api" attribute so the wrapper also works on reference tags
				// that carry an api attribute instead of an id.
				string id = _apiElement.GetAttribute("id");
				if (string.IsNullOrEmpty(id))
					id = _apiElement.GetAttribute("api");
				return id;
			}
		}
		/// <summary>
		/// CDATA intellisense representation of reflection name.
		/// "C1.D2H.TestAssembly.Class1(TType1,TType2).InternalStruct"
		/// "C1.D2H.TestAssembly.Class1(TType1,TType2).InternalDelegate(TType1,TType2)"
		/// </summary>
		public string Name
		{
			get
			{
				// For the "members" group, the lower-cased subgroup is appended; e.g. name
				// "Widget" with subgroup "Properties" gives "Widget properties".
				string name = _apidataElement.GetAttribute("name");
				if (Group == "members")
					name += " " + Subgroup.ToLowerInvariant(); //for "type-members" group
				return name;
			}
		}
		public string Group
		{
			get { return _apidataElement.GetAttribute("group"); }
		}
		public string Subgroup
		{
			get { return _apidataElement.GetAttribute("subgroup"); }
		}
		public string SubSubgroup
		{
			get { return _apidataElement.GetAttribute("subsubgroup"); }
		}
		public bool IsImitationApi //i.e is service
		{
			get 
			{
				// The "root" and "members" groups describe generated listing entries rather than
				// real APIs, so both count as imitations.
				switch (Group)
				{
					case "root":
					case "members":
						return true;
				}
				return false;
			}
		}
		public bool IsProjectApi
		{
			get { return Group == "root"; }
		}
		public bool IsTypeApi
		{
			get { return Group == "type"; }
		}
		public bool IsMemberApi
		{
			get { return Group == "member"; }
		}
		public bool IsNestedType //is constructed via "containers" element
		{
			get
			{ 
				// A type is nested when its last container's id starts with "T:", meaning that
				// container is a type rather than a namespace.
				if (!IsTypeApi)
					return false;

				string id = GetSingleContainerID();
				return !string.IsNullOrEmpty(id) && id.StartsWith("T:");
			}
		}
		public string Visibility
		{
			get
			{
				// Members read memberdata and types read typedata. Other groups return null, and a
				// missing attribute gives "".
				XmlElement dataElement = null;
				switch (Group)
				{
					case "member":
						dataElement = _memberdataElement;
						break;
					case "type":
						dataElement =  _typedataElement;
						break;
				}
				if (dataElement != null)
					return dataElement.GetAttribute("visibility");
				return null;
			}
		}
		/// <summary>
		/// Returns the api attribute of each listed element in document order; a tag without that
		/// attribute contributes "".
		/// </summary>
		public string[] GetElementIDs()
		{
			XmlNodeList list = _apiElement.SelectNodes("elements/element");
			if (list == null)
				return new string[0];

			string[] strings = new string[list.Count];
			int i = 0;
			foreach (XmlElement xmlElement in list)
				strings[i++] = xmlElement.GetAttribute("api");

			return strings;
		}
		public string[] GetAncestorsIDs()
		{
			XmlNodeList list = _apiElement.SelectNodes("family/ancestors/type");
			if (list == null)
				return new string[0];

			string[] strings = new string[list.Count];
			int i = 0;
			foreach (XmlElement xmlElement in list)
				strings[i++] = xmlElement.GetAttribute("api");

			return strings;
		}
		public string[] GetImplementTypesIDs()
		{
			XmlNodeList list = _apiElement.SelectNodes("implements/type");
			if (list == null)
				return new string[0];

			string[] strings = new string[list.Count];
			int i = 0;
			foreach (XmlElement xmlElement in list)
				strings[i++] = xmlElement.GetAttribute("api");

			return strings;
		}
		/// <summary>
		/// Only the first implements/member is read, and null means the API implements no member.
		/// </summary>
		public string GetImplementedMemberID()
		{
			XmlElement memberElem = _apiElement.SelectSingleNode("implements/member") as XmlElement;
			if (memberElem == null)
				return null;
			return memberElem.GetAttribute("api");
		}
		public string GetImplementedMemberTypeID()
		{
			XmlElement type = _apiElement.SelectSingleNode("implements/member/type") as XmlElement;
			if (type == null)
				return null;
			return type.GetAttribute("api");
		}
		public string GetSingleContainerID()
		{
			// Namespaces return null without looking at any containers; otherwise the api of the
			// last child of containers is used.
			if (Group == "namespace")
				return null;
			XmlElement barrierElement = _apiElement.SelectSingleNode("containers/*[last()]") as XmlElement;
			if (barrierElement == null)
				return null;
			return barrierElement.GetAttribute("api");
		}
		/// <summary>
		/// Produces new CDATA that is shorter then Id
		/// Needed to have small text for debug
		/// </summary>
		public string ToShortString()
		{
			// Types with a '`' in the id get their template names appended, e.g. name "C" with
			// templates T and U becomes "C<T,U>", or "C<>" with no template elements. Members get
			// the text after the last '.' of the name plus the id's argument list, e.g.
			// "Do(System.Int32)". Other groups return Name unchanged.
			string shortString = Id;

			string name = Name;
			string templatesString = string.Empty;
			switch (Group)
			{
				case "type":
					bool isTemplate = shortString.Contains("`");
					if (!isTemplate)
						break;
					//eval template part
					templatesString = string.Empty;
					foreach (XmlElement templateElement in _apiElement.SelectNodes("templates/template"))
					{
						templatesString += templateElement.GetAttribute("name");
						templatesString += ",";
					}
					//remove last ','
					if (templatesString.Length > 0)
						templatesString = templatesString.Remove(templatesString.Length - 1);
					templatesString = string.Format("<{0}>", templatesString);
					break;
				case "member":
					//strip off type from the name
					int dotIndex = name.LastIndexOf('.');
					if (dotIndex >= 0)
						name = name.Substring(dotIndex + 1);

					//strip off arguments from the shortstring
					int begArgsIndex = shortString.IndexOf('(');
					if (begArgsIndex >= 0)
					{
						int endArgsIndex = shortString.LastIndexOf(')');
						if (endArgsIndex > begArgsIndex)
							templatesString = shortString.Substring(begArgsIndex, endArgsIndex - begArgsIndex + 1);
					}
					break;
			}
			//finish
			return name + templatesString;
		}

		#endregion
	}


	#region ReflectionDictionary ------------------------------------------

	/// <summary>
	/// Description of the assembly ids with pointers to its XmlElements
	/// </summary>
	public class ReflectionDictionary
	{
		#region fields

		private XmlDocument _reflectionDoc; //reflection doc
		/// <summary>
		/// Keyed by each element's id attribute and rebuilt from scratch on every Reload.
		/// </summary>
		private Dictionary<string, XmlElement> _elementsById;

		#endregion

		#region construction

		public ReflectionDictionary()
		{
			_elementsById = new Dictionary<string, XmlElement>();
		}

		#endregion

		#region public ---------------------------------------------------

		public XmlDocument ReflectionDoc
		{
			get { return _reflectionDoc; }
		}

		public XmlElement this[string id]
		{
			get
			{
				// A missing id returns null instead of throwing, but a null id still makes
				// ContainsKey throw ArgumentNullException.
				if (!_elementsById.ContainsKey(id))
					return null;
				return _elementsById[id];
			}
		}

		public int Count
		{
			get	{ return _elementsById.Count; }
		}

		public Dictionary<string, XmlElement>.ValueCollection Elements
		{
			// A live view of the values, so it reflects any later Reload.
			get { return _elementsById.Values; } //collection of xml-elements
		}

		#region Construction

		public void Reload()
		{
			// Re-reads the current document, picking up api elements added or removed since the
			// last load.
			Reload(_reflectionDoc);
		}
		public void Reload(XmlDocument reflectionDoc)
		{
			_reflectionDoc = reflectionDoc;
			_elementsById.Clear();
			// A null document leaves the dictionary empty, and every lookup then returns null.
			if (_reflectionDoc == null)
				return;

			//fill by all reflection elements
			XmlNodeList elements = _reflectionDoc.SelectNodes(ReflectionFormat.XPath.ApiElements);
			foreach (XmlElement element in elements)
			{
				string id = element.GetAttribute("id");
				// For duplicate ids the first element in document order is kept, and elements
				// without an id share the single "" key.
				if (!_elementsById.ContainsKey(id))
					_elementsById.Add(id, element);
			}
		}

		#endregion

		public XmlElement GetSingleContainer(string id)
		{
			// An unknown id yields null here, which makes the overload below throw
			// ArgumentNullException.
			XmlElement childElement = this[id];
			return GetSingleContainer(childElement);
		}
		public XmlElement GetSingleContainer(XmlElement apiElement)
		{
			// Returns null when there are no containers, when the last container has no api
			// attribute, or when that id is not indexed.
			if (apiElement == null)
				throw new ArgumentNullException();

			XmlElement barrierElement = apiElement.SelectSingleNode("containers/*[last()]") as XmlElement;
			if (barrierElement == null)
				return null;


			string containerId = barrierElement.GetAttribute("api");
			if (string.IsNullOrEmpty(containerId))
				return null;

			return this[containerId];
		}
		public XmlElement[] GetContainers(XmlElement apiElement)
		{
			if (apiElement == null)
				throw new ArgumentNullException();

			ArrayList list = new ArrayList();
			// Containers come back in document order; tags without an api attribute or with an
			// unindexed id are skipped, and none gives an empty array.
			foreach (XmlElement containerTag in apiElement.SelectNodes("containers/*"))
			{
				string containerId = containerTag.GetAttribute("api");
				if (string.IsNullOrEmpty(containerId))
					continue;

				XmlElement containerElement = this[containerId];
				if (containerElement != null)
					list.Add(containerElement);
			}

			return (XmlElement[])list.ToArray(typeof(XmlElement));
		}
		public bool ContainsElement(string id)
		{
			return _elementsById.ContainsKey(id);
		}
		public XmlElement GetApiElementByElementTag(XmlElement elementTag)
		{
			// A tag that has an apidata child is already an api element and comes back as is.
			// Otherwise it is treated as a reference and resolved through its api attribute, which
			// may give null.
			if (elementTag["apidata"] == null)
			{
				string id = elementTag.GetAttribute("api");
				return this[id];
			}
			return elementTag;
		}

		#endregion


	}

	#endregion
}
