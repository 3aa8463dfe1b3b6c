using System.Linq;
using System.Xml;
using System.ComponentModel;

namespace C1.D2H.Sandcastle.Xml.Transforms
{
	/// <summary>
	/// Filtration of the members by visibility
	/// </summary>
	public class MemberVisibilityFilter : IXmlTransform
	{
		/// <summary>
		/// Defaults used until VisibilityFlags is set: public and protected members are kept, as
		/// are explicit interface implementations.
		/// </summary>
		bool _includePublic = true;
		bool _includeProtected = true;
		bool _includeInternal;
		bool _includePrivate;
		bool _includeProtectedInternal;
		bool _includeExplicitInterfaceImpl;
		VisibilityFlags _visibilityFlags;

		/// <summary>
		/// Flags combination of visibility for all members to be displayed by XmlTransformer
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
				// This flag works the other way round: when NoExplicitInterfaceImplementation is set,
				// explicit interface implementations are dropped.
				_includeExplicitInterfaceImpl = (VisibilityFlags.NoExplicitInterfaceImplementation & value) == 0;
			}
		}

		/// <summary>
		/// Checks, should be given api element inserted in documentation or not
		/// </summary>
		/// <param name="apiElement">Element to be checked</param>
		/// <returns>True if element should be inserted in doc</returns>
		private bool ValidateApiElement(XmlElement apiElement)
		{
			// memberdata element in api element
			XmlElement xmlElement = apiElement["memberdata"];

			// if not exists return true
			if (xmlElement == null)
				return true;

			// visibility
			string visibility = xmlElement.GetAttribute("visibility");

			// return according to visibility
			switch (visibility)
			{
				case "public":
					return _includePublic;
				// "protected", "family" and "family or assembly" all follow the protected flag.
				case "protected":
				case "family":
				case "family or assembly":
					return _includeProtected;
				case "assembly":
					return _includeInternal;
				case "private":

					// check explicit interface methods
					XmlElement procElement = apiElement["proceduredata"];
					// A private member that has proceduredata and is marked virtual counts as an
					// explicit interface implementation. It follows that flag rather than the
					// private flag.
					if (procElement != null
						&& xmlElement.GetAttribute("virtual") == "true")
					{
						return _includeExplicitInterfaceImpl;
					}

					return _includePrivate;
			}

			// An unlisted or empty visibility keeps the member, as does a missing memberdata
			// child.
			return true;
		}

		#region Progress

		private float _progressStep;
		private float _progress;

		/// <summary>
		/// With 4 types, each iteration adds 25 percent. A count of zero gives a step of zero, so
		/// no events are raised.
		/// </summary>
		private void InitProgress(int countIterations)
		{
			_progressStep = countIterations > 0 ? (float)100 / countIterations : 0;
			_progress = 0;
		}

		private void OnIteration()
		{
			int oldProgressPercentage = (int)_progress;
			_progress += _progressStep;
			int newProgressPercentage = (int)_progress;
			// Raised only when the whole percentage changes, so there are at most about 100
			// events.
			if (newProgressPercentage != oldProgressPercentage && ProgressChanged != null)
				ProgressChanged(this, new ProgressChangedEventArgs(newProgressPercentage, null));
		}

		#endregion

		/// <summary>
		/// Apply current filter
		/// </summary>
		/// <param name="xmlReflection"></param>
		public void Apply(XmlDocument xmlReflection)
		{
			// reload cache
			ReflectionDictionary cache = new ReflectionDictionary();
			cache.Reload(xmlReflection);

			// search elements
			XmlNodeList typeList = xmlReflection.SelectNodes(ReflectionFormat.XPath.Types);

			// initialize progress
			InitProgress(typeList.Count);

			foreach (XmlElement tElement in typeList)
			{
				OnIteration();
				XmlNodeList children = tElement.SelectNodes(ReflectionFormat.XPath.ChildElements);
				// The loop walks backwards so removals do not shift the indices of the children
				// not yet visited.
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
