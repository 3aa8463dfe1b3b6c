/*
 * Writes a loaded project's settings to XML by reflecting over component properties. The entry
 * points open a writer on the project's XHTML-extension file, on a given file or on a stream. The
 * collection-flag overload then writes one root element and asks each selected project collection
 * to write itself. The public ToXml helpers choose the exportable properties, write XML attributes
 * before child elements, and leave out values equal to a property's default. Defaults come from
 * DefaultValueAttribute or from a cached default-constructed instance per component type, and that
 * cache is emptied before and after each export.
 */
namespace DocToHelpUI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Web;
    using System.Xml;

    using CSSEditor.CSSModel;

    internal class D2HExporter
    {
        /// <summary>
        /// Export level read by CanExport. Properties marked Internal or ForTeamAuthoringOnly pass
        /// only when this value matches their mode. It is shared by every export, so set it before
        /// an export starts.
        /// </summary>
        public static ExportMode Mode = ExportMode.Normal;
        /// <summary>
        /// Maps each component type to an instance built with default settings, or to null when
        /// construction failed. The instance is used to find each property's default value.
        /// </summary>
        private static Dictionary<Type, object> s_DefaultInstances = new Dictionary<Type, object>();

        public static bool SettingsToXml(D2HProject project)
        {
            if (project == null || !project.IsLoaded)
            {
                // A missing or unloaded project has nothing to save, and that counts as success.
                return true;
            }

            XmlWriter writer = null;
            try
            {
                // The output path is the project file path with its extension replaced by the
                // XHTML extension.
                string fileName = Path.ChangeExtension(project.FileName, Const.Extensions.XHTML);

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.NewLineOnAttributes = true;
                writer = XmlWriter.Create(fileName, settings);
                
                writer.WriteStartDocument();
                SettingsToXml(project, writer, ExportImportCollections.Attributes | ExportImportCollections.Scripts
                    | ExportImportCollections.Styles | ExportImportCollections.Templates
                    | ExportImportCollections.StyleSheets | ExportImportCollections.Windows | ExportImportCollections.Targets
                    | ExportImportCollections.ProjectProperties | ExportImportCollections.Keywords
                    | ExportImportCollections.Groups | ExportImportCollections.Variables);
                writer.WriteEndDocument();
                writer.Flush();
                return true;
            }
            catch
            {
                // Any exception while creating or writing the file is swallowed, and the caller
                // only learns false.
                return false;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        public static bool SettingsToXml(D2HProject project, string fileName, 
            ExportImportCollections collectionFlags, ref string[] errors)
        {
            return SettingsToXml(project, fileName, null, collectionFlags, ref errors);
        }

        public static bool SettingsToXml(D2HProject project, Stream stream, 
            ExportImportCollections collectionFlags, ref string[] errors)
        {
            return SettingsToXml(project, null, stream, collectionFlags, ref errors);
        }

        private static bool SettingsToXml(D2HProject project, string fileName, Stream stream,
            ExportImportCollections collectionFlags, ref string[] errors)
        {
            if (project == null || !project.IsLoaded)
            {
                return true;
            }

            XmlWriter writer = null;
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.NewLineOnAttributes = true;
                // A given stream takes precedence, and the file name is used only when stream is
                // null.
                writer = stream == null ? 
                    XmlWriter.Create(fileName, settings) : 
                    XmlWriter.Create(stream, settings);
                writer.WriteStartDocument();
                SettingsToXml(project, writer, collectionFlags);
                writer.WriteEndDocument();
                writer.Flush();
                return true;
            }
            catch (Exception ex)
            {
                // On failure, errors is replaced by a one-element array holding the exception
                // message. On success it is left as passed.
                errors = new string[] { ex.Message };
                return false;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        public static void SettingsToXml(D2HProject project, XmlWriter writer, ExportImportCollections collectionFlags)
        {
            // The cache is cleared even before the None check, so no default instance from an
            // earlier call is reused.
            Clear();
            if (collectionFlags == ExportImportCollections.None)
            {
                return;
            }

            // The root element takes the export name from the project type's class attribute, or
            // else the type name, in the D2H namespace.
            writer.WriteStartElement(CreateElementName(project.GetType()), Const.D2HExportImportStrings.D2HNamespace);

            if ((collectionFlags & ExportImportCollections.Attributes) == ExportImportCollections.Attributes)
            {
                project.Attributes.ToXml(writer);
            }

            // The attribute map is written only when both Attributes and Targets are requested;
            // either one alone skips it.
            if ((collectionFlags & (ExportImportCollections.Attributes | ExportImportCollections.Targets)) == (ExportImportCollections.Attributes | ExportImportCollections.Targets))
            {
                D2HAttributeMap.ToXml(project, writer);
            }

            if ((collectionFlags & ExportImportCollections.Windows) == ExportImportCollections.Windows)
            {
                project.Windows.ToXml(writer);
            }

            // Document settings are written whatever the flags. The flags are passed along so the
            // collection can decide which of its own parts to write.
            D2HDocumentCollection.ToXml(project, writer, collectionFlags);

            if ((collectionFlags & ExportImportCollections.Styles) == ExportImportCollections.Styles)
            {
                project.Styles.ToXml(writer);
            }
            
            if ((collectionFlags & ExportImportCollections.Targets) == ExportImportCollections.Targets)
            {
                project.Targets.ToXml(writer);
            }
            
            if ((collectionFlags & ExportImportCollections.ProjectProperties) == ExportImportCollections.ProjectProperties)
            {
                project.Properties.ToXml(writer);
            }
            
            if ((collectionFlags & ExportImportCollections.Scripts) == ExportImportCollections.Scripts)
            {
                project.Scripts.ToXml(writer);
            }

            if ((collectionFlags & ExportImportCollections.Keywords) == ExportImportCollections.Keywords)
            {
                project.Keywords.ToXml(writer);
            }

            if ((collectionFlags & ExportImportCollections.Groups) == ExportImportCollections.Groups)
            {
                project.Groups.ToXml(writer);
            }

            if ((collectionFlags & ExportImportCollections.Variables) == ExportImportCollections.Variables)
            {
                project.Variables.ToXml(writer);
            }

            // The hierarchy and document variables need every bit of All, not just some of them.
            if ((collectionFlags & ExportImportCollections.All) == ExportImportCollections.All)
            {
                project.Documents.ToHierarchyXml(writer);
                project.Documents.ToXmlVariables(writer);
            }

            writer.WriteEndElement();
            // Clearing again at the end releases the default instances built during this export.
            Clear();
        }

        private static void Clear()
        {
            s_DefaultInstances.Clear();
        }
        
        #region Export methods

        /// <summary>
        /// Writes every exportable property of component. Properties that IsElement reports are
        /// held back until the others are written, because XmlWriter rejects attributes once child
        /// content has been written to the current element. exclude may be null.
        /// </summary>
        public static void ToXml(object component, XmlWriter writer, PropertyDescriptorCollection exclude)
        {
            List<PropertyDescriptor> elements = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(component))
            {
                if (D2HExporter.CanExport(property, exclude))
                {
                    if (D2HExporter.IsElement(property))
                    {
                        elements.Add(property);
                    }
                    else
                    {
                        D2HExporter.ToXml(component, property, writer);
                    }
                }
            }

            foreach (PropertyDescriptor item in elements)
            {
                D2HExporter.ToXml(component, item, writer);
            }
        }

        /// <summary>
        /// A property with the array attribute becomes a wrapper element, and any other property
        /// goes through ToXmlValue. Returns false when the value could not be read or was skipped.
        /// </summary>
        public static bool ToXml(object component, PropertyDescriptor property, XmlWriter writer)
        {
            if (property.Attributes[typeof(D2HExportAsArrayAttribute)] != null)
            {
                object value;
                try
                {
                    value = property.GetValue(component);
                }
                catch
                {
                    // When the getter throws, nothing is written, not even the wrapper element.
                    return false;
                }

                D2HExportAsArrayAttribute arrayAttr = (D2HExportAsArrayAttribute)property.Attributes[typeof(D2HExportAsArrayAttribute)];
                writer.WriteStartElement(D2HExporter.CreatePropertyName(property));
                if (arrayAttr.IsFake)
                {
                    // A fake array writes the whole value once inside the wrapper. It is named by
                    // ItemElementName, or by the property's export name when that is empty.
                    D2HExporter.ToXmlValue(component, property, writer, arrayAttr.ItemElementName);
                }
                else
                {
                    // Example: a property Windows with no ItemElementName gives item elements
                    // named windows inside the wrapper.
                    string elementName = string.IsNullOrEmpty(arrayAttr.ItemElementName) ? D2HExporter.ToLowerFirstChar(property.Name) : arrayAttr.ItemElementName;
                    foreach (object item in (IEnumerable)value)
                    {
                        writer.WriteStartElement(elementName);
                        // Each item's own exportable properties are written recursively, with
                        // nothing excluded.
                        ToXml(item, writer, null);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
                return true;
            }

            return ToXmlValue(component, property, writer, null);
        }

        private static bool ToXmlValue(object component, PropertyDescriptor property, XmlWriter writer, string elementName)
        {
            string value = GetValue(component, property);
            if (value == null)
            {
                // Null means the getter threw or the value is IRejectable, so the property is
                // skipped.
                return false;
            }

            if (property.PropertyType == typeof(bool))
            {
                // Boolean.ToString gives True or False, and lowering the first letter turns these
                // into true and false.
                value = D2HExporter.ToLowerFirstChar(value);
            }

            if (string.IsNullOrEmpty(elementName))
            {
                elementName = D2HExporter.CreatePropertyName(property);
            }

            if (D2HExporter.IsElement(property))
            {
                D2HExporter.WriteElementString(component, writer, property, elementName, value);
            }
            else
            {
                D2HExporter.WriteAttributeString(component, writer, property, elementName, value);
            }

            return true;
        }

        /// <summary>
        /// Writes the value as a child element unless it matches the default. Example: with a
        /// default of "0", a value of "0" writes nothing and "5" is written. A null default with an
        /// empty value also writes nothing, while a default of "abc" with an empty value writes an
        /// empty element.
        /// </summary>
        public static void WriteElementString(object component, XmlWriter writer, PropertyDescriptor property, string elementName, string value)
        {
            string valueDef = GetDefValue(component, property);
            if (!string.IsNullOrEmpty(valueDef) || !string.IsNullOrEmpty(value))
            {
                if (valueDef != value)
                {
                    writer.WriteElementString(elementName, value);
                }
            }
        }

        /// <summary>
        /// Gets the default as a string: from DefaultValueAttribute first, else by reading the same
        /// property from a cached default instance of the declaring type. Any failure gives null,
        /// which both writers treat the same as an empty default.
        /// </summary>
        private static string GetDefValue(object component, PropertyDescriptor property)
        {
            string value = null;
            try
            {
                DefaultValueAttribute defValue = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                if (defValue != null)
                {
                    value = Convert.ToString(defValue.Value);
                }
                else
                {
                    object defaultInstance;
                    lock (s_DefaultInstances)
                    {
                        // The lock guards the shared cache. A failed construction is still cached
                        // as null, so it is not retried during the same export.
                        if (!s_DefaultInstances.TryGetValue(property.ComponentType, out defaultInstance))
                        {
                            try
                            {
                                if (component is DataRowWrapper)
                                {
                                    // A data-row wrapper is built around a fresh row from the same
                                    // table, so its values are that table's column defaults. The
                                    // wrapper type needs a constructor that takes the row;
                                    // otherwise creation fails and null is cached.
                                    defaultInstance = Activator.CreateInstance(property.ComponentType, new object[] 
                                    { 
                                        ((DataRowWrapper)component).DataRow.Table.NewRow()
                                    });
                                }
                                else
                                {
                                    defaultInstance = Activator.CreateInstance(property.ComponentType);
                                }
                            }
                            catch
                            {
                                defaultInstance = null;
                            }
                            s_DefaultInstances.Add(property.ComponentType, defaultInstance);
                        }
                    }

                    if (defaultInstance != null)
                    {
                        value = GetValue(defaultInstance, property);
                    }
                }
            }
            catch
            {
            }
            return value;
        }

        /// <summary>
        /// Uses the same default rule as WriteElementString, but writes an XML attribute on the
        /// current element.
        /// </summary>
        public static void WriteAttributeString(object component, XmlWriter writer, PropertyDescriptor property, string elementName, string value)
        {
            string valueDef = GetDefValue(component, property);
            if (!string.IsNullOrEmpty(valueDef) || !string.IsNullOrEmpty(value))
            {
                if (valueDef != value)
                {
                    writer.WriteAttributeString(elementName, value);
                }
            }
        }

        /// <summary>
        /// The checks run in order, and the first one that applies decides. Example: a writable
        /// property marked Internal is rejected when Mode is Normal. When Mode is Internal, it
        /// falls through every check and is accepted. A read-only property without Normal or the
        /// array attribute is rejected, and a writable property with no export attribute is
        /// accepted.
        /// </summary>
        public static bool CanExport(PropertyDescriptor property, PropertyDescriptorCollection exclude)
        {
            // Exclusion takes precedence over every export attribute.
            if (exclude != null && exclude.Contains(property))
            {
                return false;
            }

            AttributeCollection attributes = property.Attributes;
            if (attributes.Contains(D2HExportAttribute.Normal))
            {
                return true;
            }
            else if (attributes.Contains(D2HExportAttribute.ForTeamAuthoringOnly) && 
                     Mode != ExportMode.ForTeamAuthoringOnly)
            {
                return false;
            }
            else if (attributes.Contains(D2HExportAttribute.None))
            {
                return false;
            }
            else if (attributes.Contains(D2HExportAttribute.Internal) && 
                     Mode != ExportMode.Internal)
            {
                return false;
            }
            else if (attributes[typeof(D2HExportAsArrayAttribute)] != null)
            {
                // This is accepted before the read-only test, so a get-only collection property
                // can still be exported.
                return true;
            }
            else if (property.IsReadOnly)
            {
                return false;
            }
            return true;
        }

        public static bool IsElement(PropertyDescriptor property)
        {
            return property.Attributes[typeof(D2HExportAsElementAttribute)] != null;
        }

        public static string ToLowerFirstChar(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            // Only the first character changes; for example, "AutoSize" becomes "autoSize".
            return char.ToLower(name[0]) + name.Substring(1, name.Length - 1);
        }

        /// <summary>
        /// The name comes from D2HExportAttribute.AttributeName first, then from the element
        /// attribute's ElementName, then from the property name with a lower-case first letter.
        /// </summary>
        public static string CreatePropertyName(PropertyDescriptor property)
        {
            D2HExportAttribute d2hAttribute = property.Attributes[typeof(D2HExportAttribute)] as D2HExportAttribute;
            if (d2hAttribute != null && !string.IsNullOrEmpty(d2hAttribute.AttributeName))
            {
                return d2hAttribute.AttributeName;
            }

            D2HExportAsElementAttribute d2hAsElement = property.Attributes[typeof(D2HExportAsElementAttribute)] as D2HExportAsElementAttribute;
            if (d2hAsElement != null && !string.IsNullOrEmpty(d2hAsElement.ElementName))
            {
                return d2hAsElement.ElementName;
            }
            return ToLowerFirstChar(property.Name);
        }

        /// <summary>
        /// Returns the export name of the first property, in descriptor order, whose
        /// D2HExportAttribute has the given special name, or an empty string when none does. An
        /// attribute that never set SpecialName holds the enum's default value, so asking for that
        /// value matches the first such property.
        /// </summary>
        public static string CreatePropertyName(Type type, ExportSpecialName specialName)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(type);
            foreach (PropertyDescriptor property in props)
            {
                D2HExportAttribute attr = property.Attributes[typeof(D2HExportAttribute)] as D2HExportAttribute;
                if (attr != null && attr.SpecialName == specialName)
                {
                    if (!string.IsNullOrEmpty(attr.AttributeName))
                    {
                        return attr.AttributeName;
                    }
                    return ToLowerFirstChar(property.Name);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Only an attribute declared on the type itself counts, because inherit is false; without
        /// one, the plain type name is used.
        /// </summary>
        public static string CreateElementName(Type type)
        {
            D2HExportClassAttribute[] attrs = type.GetCustomAttributes(typeof(D2HExportClassAttribute), false) as D2HExportClassAttribute[];
            if (attrs != null && attrs.Length > 0 && !string.IsNullOrEmpty(attrs[0].ExportName))
            {
                return attrs[0].ExportName;
            }
            return type.Name;
        }

        #endregion Export methods

        /// <summary>
        /// Returns the flag from the class attribute declared directly on the type, or None when
        /// the type has no such attribute.
        /// </summary>
        public static ExportImportCollections GetCollectionFlag(Type type)
        {
            D2HExportClassAttribute[] attrs = type.GetCustomAttributes(typeof(D2HExportClassAttribute), false) as D2HExportClassAttribute[];
            if (attrs != null && attrs.Length > 0)
            {
                return attrs[0].CollectionFlag;
            }

            return ExportImportCollections.None;
        }

        /// <summary>
        /// Follows the chain of base stylesheets, asking CssStyleFactory for the next base at each
        /// step, until it returns null or empty. The result leaves out the starting file and lists
        /// the nearest base first.
        /// </summary>
        public static string[] GetBaseCSSs(string fileName)
        {
            List<string> result = new List<string>();
            while (!string.IsNullOrEmpty(fileName = CssStyleFactory.GetBaseCssFileName(fileName)))
            {
                result.Add(fileName);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Reads a property as a string. It returns null, which means skip, when the getter throws
        /// or the value is IRejectable, and it returns an empty string for a null value. A Color
        /// becomes its ARGB integer, so opaque white gives "-1".
        /// </summary>
        private static string GetValue(object component, PropertyDescriptor property)
        {
            object itemValue = null;
            try
            {
                itemValue = property.GetValue(component);
            }
            catch
            {
                return null;
            }

            if (itemValue == null)
            {
                return string.Empty;
            }

            if (itemValue is IRejectable)
            {
                return null;
            }

            if (property.PropertyType == typeof(System.Drawing.Color))
            {
                itemValue = ((System.Drawing.Color)itemValue).ToArgb();
            }

            return itemValue.ToString();
        }
    }
}
