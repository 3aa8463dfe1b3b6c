/*
 * Provides the base user control for the style property panels in the styles form. Assigning
 * SelectedNode also sets Style from the node's Tag, and the StylesForm and MainForm properties
 * reach the host forms through the top-level control. The load, save and group-collapse members
 * here do nothing, and subclasses override them. The helpers check whether a name is unique among
 * the project's styles and ask for confirmation before a style that documents use is changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
    [ToolboxItem(false)]
    public class StylePropertiesBase : UserControl
    {
        #region Private data fields

        /// <summary>
        /// The current tree node; _style is normally derived from its Tag through SelectedNode, but
        /// Style can also be assigned directly.
        /// </summary>
        private TreeNode _node = null;
        D2HStyle _style = null;
        #endregion

        #region Disposing and other housekeeping

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StylePropertiesBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "StylePropertiesBase";
            this.Size = new System.Drawing.Size(318, 342);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;

        public StylePropertiesBase()
        {
            InitializeComponent();
        }
        #endregion

        #region Public properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public D2HStylesForm StylesForm
        {
            // Null while the control has no D2HStylesForm as its top-level window, for example
            // before it is parented.
            get { return TopLevelControl as D2HStylesForm; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public D2HMainForm MainForm
        {
            get 
            { 
                // Casting to the base form type accepts any D2HBaseForm host; null is returned
                // when there is none.
                D2HBaseForm f = TopLevelControl as D2HBaseForm;
                if (f == null)
                    return null;
                return f.MainForm;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNode SelectedNode
        {
            get { return _node; }
            set 
            { 
                _node = value;
                // A null node, or a node whose Tag is not a D2HStyle, leaves Style null.
                Style = (value != null) ? value.Tag as D2HStyle : null; 
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public D2HStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        #region Group defaults

        /// <summary>
        /// These defaults report expanded and ignore writes, so panels without such a group need no
        /// override.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool BasicGroupCollapsed
        {
            get { return false; }
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool NavigationGroupCollapsed
        {
            get { return false; }
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DisplayGroupCollapsed
        {
            get { return false; }
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool BehaviorGroupCollapsed
        {
            get { return false; }
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ConditionGroupCollapsed
        {
            get { return false; }
            set { }
        }
        #endregion
        #endregion

        #region Public methods

        /// <summary>
        /// Style must be set, because its Project supplies the list; the current style is skipped
        /// so its own name never counts as a clash. The comparison ignores case, so "Heading1"
        /// against an existing "heading1" returns false. htmlName chooses whether HtmlName or Name
        /// is compared.
        /// </summary>
        public bool IsNameUnique(string name, bool htmlName)
        {
            foreach (D2HStyle style in Style.Project.Styles)
            {
                if (style != Style)
                {
                    if (htmlName)
                    {
                        if (String.Compare(name, style.HtmlName, true) == 0)
                            return false;
                    }
                    else if (String.Compare(name, style.Name, true) == 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #region Style loading/saving

        /// <summary>
        /// Empty hooks; derived panels move data between their controls and Style here.
        /// </summary>
        public virtual void LoadStyleData()
        {
        }

        public virtual void SaveStyleData()
        {
        }
        #endregion
        #endregion

        #region Helper methods

        /// <summary>
        /// The host must be a D2HStylesForm. If the style maps to no documents, or to an empty
        /// list, true is returned without asking. Otherwise a Yes/No prompt is shown, and only Yes
        /// returns true.
        /// </summary>
        protected bool MajorDocumentPropertiesChanged()
        {
            List<D2HDocument> documents;
            if (this.StylesForm.StylesToDocuments.TryGetValue(this.Style, out documents) &&
                documents.Count > 0)
            {
            return MessageBox.Show(this, DocToHelpUI.Properties.Resources.sPromptChangeStyleProperties,
                DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }
            return true;
        }
        #endregion
    }
}
