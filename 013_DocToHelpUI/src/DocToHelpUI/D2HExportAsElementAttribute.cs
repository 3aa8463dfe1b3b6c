/*
 * Attributes that mark a property to be written as a child XML element instead of an XML
 * attribute, with an optional element name. The array variant adds settings for writing a
 * collection property as a wrapper element with one child per item.
 */
namespace DocToHelpUI
{
    using System;

    internal class D2HExportAsElementAttribute : Attribute
    {
        private string m_ElementName;

        public D2HExportAsElementAttribute() { }

        public D2HExportAsElementAttribute(string elementName)
        {
            m_ElementName = elementName;
        }

        public override int GetHashCode()
        {
            if (!string.IsNullOrEmpty(m_ElementName))
            {
                return m_ElementName.GetHashCode();
            }

            // All null or empty names share one constant hash. Equals still tells null from empty,
            // and equal hashes are allowed for values that are not equal.
            return true.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Check reference equality to this instance.
            if (obj == this)
            {
                return true;
            }

            // Try to cast the object to compare to be a D2HExportAsElementAttribute
            D2HExportAsElementAttribute attr = obj as D2HExportAsElementAttribute;
            // If the cast succeeds then compare the data members to determine
            // whether the objects are the same.
            return attr != null && string.Compare(attr.ElementName, this.ElementName) == 0;
        }

        /// <summary>
        /// The exporter uses this only when the property's D2HExportAttribute has no AttributeName.
        /// When this is also empty, it falls back to the property name with a lower-case first
        /// letter.
        /// </summary>
        public string ElementName
        {
            get { return this.m_ElementName; }
            set { this.m_ElementName = value; }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    internal class D2HExportAsArrayAttribute : D2HExportAsElementAttribute
    {
        private bool m_IsFake;
        private string m_ItemElementName;
        private bool m_CustomImport;


        public D2HExportAsArrayAttribute() { }

        public D2HExportAsArrayAttribute(string collectionElement) : base(collectionElement) { }

        /// <summary>
        /// When set, the property value is written once as text inside the wrapper element, and the
        /// value is not enumerated as a collection.
        /// </summary>
        public bool IsFake
        {
            get { return m_IsFake; }
            set { m_IsFake = value; }
        }

        /// <summary>
        /// Name of each item element. When empty, the exporter uses the property name with a
        /// lower-case first letter.
        /// </summary>
        public string ItemElementName
        {
            get { return m_ItemElementName; }
            set { m_ItemElementName = value; }
        }

        public bool CustomImport
        {
            get { return m_CustomImport; }
            set { m_CustomImport = value; }
        }
    }
}
