using System;
using System.IO;
using System.Xml;

using C1.D2H.Sandcastle.Xml;

namespace C1.D2H.Sandcastle.Script
{
    using DocToHelp = global::DocToHelp;
    /// <summary>
    /// DocumentInfo provides meta data about a D2H document
    /// </summary>
    class DocumentInfo
    {
        private string _docPath;

        /// <summary>
        /// A weak reference lets the GC reclaim the dictionary under memory pressure; the getter
        /// rebuilds it on demand.
        /// </summary>
        private WeakReference _reflectionDictionaryRef;

        /// <summary>
        /// Constructor, note that it accepts a DocToHelp.Document as input.
        /// </summary>
        /// <param name="document">The document to be parsed.</param>
        public DocumentInfo(DocToHelp.Document document)
        {
            // Only the path is kept, so no COM reference to the document is held past
            // construction.
            _docPath = document.Path;
        }

        /// <summary>
        /// Get the ReflectionDictionary data associated with the document.
        /// This is cached with WeakReference to avoid performance problems,
        /// GC will take care of the memory issue.
        /// </summary>
        public ReflectionDictionary ReflectionDictionary
        {
            get
            {
                // The target is copied into a strong local first, so a collection between the
                // check and the return cannot hand back null.
                ReflectionDictionary reflDictionary = null;
                if (_reflectionDictionaryRef != null)
                    reflDictionary = _reflectionDictionaryRef.Target as ReflectionDictionary;
                if (reflDictionary != null)
                    return reflDictionary;

                reflDictionary = new ReflectionDictionary();
    			// The reflection data is expected next to the document with the same name and an
    			// .xml extension.
    			string xmlPath = Path.ChangeExtension(_docPath, ".xml");
				// When the file is missing, an empty dictionary is cached and returned instead of
				// null.
				if (!String.IsNullOrEmpty(xmlPath) && File.Exists(xmlPath))
				{
	    			XmlDocument xmlClassFile = new XmlDocument();
	    			xmlClassFile.Load(xmlPath);
	    			reflDictionary.Reload(xmlClassFile);
				}

                _reflectionDictionaryRef = new WeakReference(reflDictionary);
                return reflDictionary;
            }
        }

        /// <summary>
        /// Clear the cached data, reset it to null
        /// </summary>
        public void ResetCachedData()
        {
            if (_reflectionDictionaryRef != null)
            {
                // Clearing Target as well drops the data right away even if another copy of this
                // reference is held.
                _reflectionDictionaryRef.Target = null;
                _reflectionDictionaryRef = null;
            }
        }
    }
}
