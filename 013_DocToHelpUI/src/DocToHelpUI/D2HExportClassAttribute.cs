/*
 * Class-level attribute that gives the XML element name for a type's export and the collection
 * flag the exporter reads for it. Without it, the exporter uses the type name and the flag None.
 */
using System;

namespace DocToHelpUI
{
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class D2HExportClassAttribute : Attribute
    {
        private string _exportName;
        private ExportImportCollections _collectionFlag;

        public D2HExportClassAttribute(string exportName)
        {
            _exportName = exportName;
        }

        public string ExportName
        {
            get { return _exportName; }
        }

        public ExportImportCollections CollectionFlag
        {
            get { return _collectionFlag; }
            set { _collectionFlag = value; }
        }
    }
}
