/*
 * Attribute that controls whether and how a property is exported to XML. Its mode sets the export
 * level, and its optional settings give the XML name, an order, a special name and an error
 * message. The four shared instances let the exporter test a property's mode with
 * AttributeCollection.Contains. Contains matches through Equals, so any attribute with the same
 * mode counts as a match, whatever its other settings are.
 */
namespace DocToHelpUI
{
    using System;

    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class D2HExportAttribute : Attribute
    {
        public static readonly D2HExportAttribute None;
        public static readonly D2HExportAttribute Normal;
        public static readonly D2HExportAttribute Internal;
        public static readonly D2HExportAttribute ForTeamAuthoringOnly;

        static D2HExportAttribute()
        {
            None = new D2HExportAttribute(ExportMode.None);
            Normal = new D2HExportAttribute(ExportMode.Normal);
            Internal = new D2HExportAttribute(ExportMode.Internal);
            ForTeamAuthoringOnly = new D2HExportAttribute(ExportMode.ForTeamAuthoringOnly);
        }

        private ExportMode _mode;
        private string _attributeName;
        /// <summary>
        /// The default is 1073741823, half of Int32.MaxValue, which leaves room for explicit orders
        /// both above and below it.
        /// </summary>
        private int _order = Int32.MaxValue / 2;
        private bool _copyFile;
        private ExportSpecialName _specialName;
        private string _errorMessage;


        /// <summary>
        /// Without arguments the mode is Normal, which CanExport accepts for any property that is
        /// not excluded.
        /// </summary>
        public D2HExportAttribute()
        {
            _mode = ExportMode.Normal;
        }

        public D2HExportAttribute(ExportMode mode)
        {
            _mode = mode;
        }

        public ExportMode Mode
        {
            get { return _mode; }
        }

        /// <summary>
        /// XML name for the property. When set, it takes precedence over an element attribute's
        /// ElementName and over the lower-cased property name.
        /// </summary>
        public string AttributeName
        {
            get { return _attributeName; }
            set { _attributeName = value; }
        }

        public int PropertyOrder
        {
            get { return _order; }
            set { _order = value; }
        }

        public bool CopyFile
        {
            get { return _copyFile; }
            set { _copyFile = value; }
        }

        public ExportSpecialName SpecialName
        {
            get { return _specialName; }
            set { _specialName = value; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// The hash uses only the mode, the same data Equals compares, so attributes that are equal
        /// by mode also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return _mode.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Check reference equality to this instance.
            if (obj == this)
            {
                return true;
            }

            // Try to cast the object to compare to be a D2HExportAttribute
            D2HExportAttribute attr = obj as D2HExportAttribute;
            // If the cast succeeds then compare the data members to determine
            // whether the objects are the same.
            return attr != null && attr.Mode == this.Mode;
        }
    }
}
