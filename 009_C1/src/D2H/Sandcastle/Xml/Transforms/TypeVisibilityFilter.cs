using System.Xml;
using System.ComponentModel;

namespace C1.D2H.Sandcastle.Xml.Transforms
{
	/// <summary>
	/// Filtration of the types by visibility
	/// </summary>
	public class TypeVisibilityFilter : IXmlTransform
	{
		/// <summary>
		/// Defaults used until VisibilityFlags is set: public and protected types and attribute
		/// data are kept, everything else is dropped.
		/// </summary>
		bool _includePublic = true;
		bool _includeProtected = true;
		bool _includeInternal;
		bool _includePrivate;
		bool _includeProtectedInternal;
		bool _includeAttributes = true;
		VisibilityFlags _visibilityFlags;

		/// <summary>
		/// Flags combination of visibility for all types to be displayed by XmlTransformer
		/// </summary>
		public VisibilityFlags VisibilityFlags
		{
			get { return _visibilityFlags; }
			set
			{
				_visibilityFlags = value;
				_includePublic = (VisibilityFlags.Public & value) != 0;
				_includeInternal = (VisibilityFlags.Internal & value) != 0;
				_includeProtected = (VisibilityFlags.Protected & value) != 0;
				_includePrivate = (VisibilityFlags.Private & value) != 0;
				_includeProtectedInternal = (VisibilityFlags.ProtectedInternal & value) != 0;
				// This flag works the other way round: when NoAttribute is set, Apply strips
				// attribute data. When it is clear, attribute data is kept.
				_includeAttributes = (VisibilityFlags.NoAttribute & value) == 0;
			}
		}

		/// <summary>
		/// Checks, should be given api element inserted in documentation or not
		/// </summary>
		/// <param name="apiElement">Element to be checked</param>
		/// <returns>True if element should be inserted in doc</returns>
		private bool ValidateApiElement(XmlElement apiElement)
		{
			// typedata element in api element
			XmlElement xmlElement = apiElement["typedata"];

			// if not exists return true
			if (xmlElement == null)
				return true;

			// visibility
			string visibility = xmlElement.GetAttribute("visibility");

			// return according to visibility
			switch (visibility)
			{
				// An unlisted or empty visibility string keeps the element, as does a missing
				// typedata child.
				case "public":
					return _includePublic;
				case "assembly":
					return _includeInternal;
				case "private":
					return _includePrivate;
				case "family":
				// Protected internal ("family or assembly") follows the protected flag.
				case "family or assembly":
					return _includeProtected;
				default:
					return true;
			}
		}


		private float _progressStep;
		private float _progress;

		/// <summary>
		/// Each iteration adds 100 / count percent. For example, 4 namespaces give steps of 25,
		/// reported as 25, 50, 75 and 100. A count of zero gives a step of zero, so no events are
		/// raised.
		/// </summary>
		private void InitProgress(int countIterations)
		{
			_progressStep = countIterations > 0 ? (float)100 / countIterations : 0;
			_progress = 0;
		}

		/// <summary>
		/// The event fires only when the integer part changes, so there are at most about 100
		/// events however many iterations run.
		/// </summary>
		private void OnIteration()
		{
			int oldProgressPercentage = (int)_progress;
			_progress += _progressStep;
			int newProgressPercentage = (int)_progress;
			if (newProgressPercentage != oldProgressPercentage && ProgressChanged != null)
				ProgressChanged(this, new ProgressChangedEventArgs(newProgressPercentage, null));
		}

		/// <summary>
		/// Apply current filter
		/// </summary>
		/// <param name="xmlReflection"></param>
		public void Apply(XmlDocument xmlReflection)
		{
			// remove attribuets information from api xml-doc 
			if (!_includeAttributes)
			{
				XmlNode apis = xmlReflection.SelectSingleNode("reflection/apis");
				if (apis != null)
				{
					XmlNodeList attrList = apis.SelectNodes("api/attributes");
					for (int i = 0; i < attrList.Count; i++)
						attrList[i].ParentNode.RemoveChild(attrList[i]);
				}
			}


			// reload cache
			ReflectionDictionary cache = new ReflectionDictionary();
			// The cache is built after attribute data is removed, so lookups see the stripped
			// document.
			cache.Reload(xmlReflection);

			// search elements
			XmlNodeList namespaceList = xmlReflection.SelectNodes(ReflectionFormat.XPath.Namespaces);

			// initialize progress
			InitProgress(namespaceList.Count);

			foreach (XmlElement eElement in namespaceList)
			{
				// Progress is reported on entering a namespace, before its children are filtered.
				OnIteration();				
				XmlNodeList children = eElement.SelectNodes(ReflectionFormat.XPath.ChildElements);
				// The loop walks backwards so that removing a child never shifts the indices of
				// the children still to visit.
				for (int i = children.Count - 1; i >= 0; i--)
				{
					XmlElement element = children[i] as XmlElement;
					XmlElement apiElement = cache.GetApiElementByElementTag(element);
					if (!ValidateApiElement(apiElement))
						element.ParentNode.RemoveChild(element);
				}
			}
		}

		/// <summary>
		/// Event to be generated when progress is changed
		/// </summary>
		public event ProgressChangedEventHandler ProgressChanged;
	}
}
