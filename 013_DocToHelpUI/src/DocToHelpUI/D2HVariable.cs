/*
 * Wraps one data row as a named variable whose text can differ by condition, keeping name, text
 * and condition in the row's "name", "text" and "condition" columns. The export attributes mark
 * the name as the key, the text as element content and the condition as a condition value.
 * Variables order by one combined string, so sorting groups them by name first, then condition,
 * then text.
 */
using System;



using System.Windows.Forms;
using System.Drawing.Design;
using System.Resources;

using C1.Win.C1FlexGrid;

namespace DocToHelpUI
{
    /// <summary>
    /// Represents a variable
    /// </summary>
    [D2HExportClass("variable")]
    public class D2HVariable : DataRowWrapper, IComparable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public D2HVariable() : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        public D2HVariable(SmartDataRow dr) : base(dr) { }

        /// <summary>
        /// Variable name
        /// </summary>
        [D2HExport(PropertyOrder = 0, SpecialName = ExportSpecialName.Key1)]
        public string Name 
        {
            // The stored column value is cast to string, so the row must hold a string or null for
            // this field.
            get { return (string)GetValue("name"); }
            set { SetValue("name", value); }
        }

        /// <summary>
        /// Variable value
        /// </summary>
        [D2HExportAsElement]
        [D2HExport(SpecialName = ExportSpecialName.Text)]
        public string Text
        {
            get { return (string)GetValue("text"); }
            set { SetValue("text", value); }
        }

        /// <summary>
        /// Variable condition
        /// </summary>
        [D2HExport(SpecialName = ExportSpecialName.Condition)]
        public string Condition
        {
            get { return (string)GetValue("condition"); }
            set { SetValue("condition", value); }
        }

        #region Internal stuff

        public override string ToString()
        {
            return Name;
        }

        private string FullVariableString
        {
            // The fields are joined in name, condition, text order, so a variable named "A" with
            // condition "x" and text "t" gives "A|x|t" and sorts before any variable named "B".
            get { return this.Name + '|' + this.Condition + '|' + this.Text; }
        }

        int IComparable.CompareTo(object item)
        {
            // Anything that is not a variable, including null, compares as the empty string; the
            // combined string always has at least "||", so this variable sorts after such items.
            return this.FullVariableString.CompareTo((item is D2HVariable) ? (item as D2HVariable).FullVariableString : string.Empty);
        }

        #endregion

    }
}
