/*
 * Keeps a project's variables as data rows and finds them with filter expressions on name and
 * condition, which the delete and contains helpers build on. Export writes the sorted variables so
 * that each name becomes one element holding one text child per condition. Import reads that same
 * shape back, making one variable per child and merging it with any existing variable that has the
 * same name and condition.
 */
using System.Xml;



using System.Windows.Forms;
using System.Drawing.Design;
using System.Resources;

using C1.Win.C1FlexGrid;

namespace DocToHelpUI
{
    /// <summary>
    /// Represents variables
    /// </summary>
    [D2HExportClass("variables", CollectionFlag=ExportImportCollections.Variables)]
    public class D2HVariableCollection : D2HCollection<D2HVariable>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public D2HVariableCollection(D2HProject project) : base(project, "variables") { }

        /// <summary>
        /// Create a new variable and add it
        /// </summary>
        public D2HVariable Add(string name, string text, string condition)
        {
            // The row comes from this collection so the wrapper is bound before its fields are
            // set; the variable is inserted only after all three are filled.
            SmartDataRow dr = NewRow();
            D2HVariable variable = new D2HVariable(dr);

            variable.Name = name;
            variable.Text = text;
            variable.Condition = condition;
            Add(variable);

            return variable;
        }

        /// <summary>
        /// Delete a variable
        /// </summary>
        public void Delete(string name)
        {
            // Deletes every variable with this name, whatever its condition.
            foreach (D2HVariable item in this.FindAll(name))
                item.Delete();
        }

        public void Delete(string name, string condition)
        {
            // Deletes at most one match; a null condition makes the search match on name alone.
            D2HVariable variable = Find(name, condition);
            if (variable != null)
                variable.Delete();
        }

        public bool Contains(string name) { return Contains(name, null); }

        public bool Contains(string name, string condition)
        {
            // A null condition is turned into the empty string, so Contains(name) looks only for
            // the entry with an empty condition, unlike Find with null.
            if (condition == null)
                condition = string.Empty;
            return (Find(name, condition) != null);
        }

        /// <summary>
        /// Find all variables with specified name
        /// </summary>
        public D2HVariable [] FindAll(string name)
        {
            return FindAll("[name]='{0}'", name);
        }

        public D2HVariable Find(string name, string condition)
        {
            // With no condition the filter tests the name only, so any variable with that name can
            // be returned.
            if (condition == null)
                return Find("[name]='{0}'", new object[] { name });
            return Find("[name]='{0}' and [condition]='{1}'", name, condition);
        }



        #region Export and Import XML

        /// <summary>
        /// Write this object to XML
        /// </summary>
        public override void ToXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement(D2HExporter.CreateElementName(this.GetType()));

            string strVarName = string.Empty;
            // Sorting puts equal names next to each other, so (A,c1), (A,c2), (B,"") produce two
            // elements: one for A with two text children and one for B.
            foreach (D2HVariable item in this.GetSortedItems())
            {
                if (strVarName != item.Name)
                {
                    // The tracker starts empty, so nothing is closed before the first group is
                    // opened.
                    if (!string.IsNullOrEmpty(strVarName))
                        writer.WriteEndElement();

                    writer.WriteStartElement(D2HExporter.CreateElementName(item.GetType()));
                    writer.WriteAttributeString(D2HExporter.CreatePropertyName(item.GetType(), ExportSpecialName.Key1), item.Name);
                    strVarName = item.Name;
                }
                writer.WriteStartElement(D2HExporter.CreatePropertyName(item.GetType(), ExportSpecialName.Text));
                writer.WriteAttributeString(D2HExporter.CreatePropertyName(item.GetType(), ExportSpecialName.Condition), item.Condition);
                writer.WriteString(item.Text);
                writer.WriteEndElement();
            }

            // Closes the last open group; with no items nothing was opened.
            if (!string.IsNullOrEmpty(strVarName))
                writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Populate this collection from XML
        /// </summary>
        public override D2HVariable FromXmlProcessCollectionItem(D2HImporter importer, XmlNode subNode)
        {
            // Every imported variable element must carry the key attribute, and its value becomes
            // the name of each child entry.
            string strVarName = subNode.Attributes[D2HExporter.CreatePropertyName(typeof(D2HVariable), ExportSpecialName.Key1)].Value;
            D2HVariable variable;
            foreach (XmlNode varTextNode in subNode.ChildNodes)
            {
                // Children without text are reported to the importer and skipped, so no row is
                // made for them.
                if (string.IsNullOrEmpty(varTextNode.InnerText))
                {
                    importer.AddError( Properties.Resources.sVariableTextEmpty);
                    continue;
                }

                variable = new D2HVariable(NewRow());
                // The importer fills the condition from the child node; the name is applied only
                // if the variable is added as new.
                importer.FromXml(variable, varTextNode);

                // An existing name and condition keeps its text unless the Overwrite flag is set;
                // otherwise the freshly made row is never added.
                if (Contains(strVarName, variable.Condition))
                {
                    if ((importer.CollectionFlags & ExportImportCollections.Overwrite) == ExportImportCollections.Overwrite)
                    {
                        variable = Find(strVarName, variable.Condition);
                        variable.Text = varTextNode.InnerText;
                    }
                }
                else
                {
                    variable.Name = strVarName;
                    variable.Text = varTextNode.InnerText;
                    base.Add(variable);
                }
            }

            // Variables are added inside the loop, so the return value carries none of them.
            return null;
        }

        #endregion

        #region Data Protection

        protected override bool TeamSupport { get { return false; } }

        #endregion
    }
}
