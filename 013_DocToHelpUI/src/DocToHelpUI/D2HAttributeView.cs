using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;


namespace DocToHelpUI
{
    /// <summary>
    /// Tree-view that supports check boxes and has two states - display project attributes
    /// and display target attributes. It allows adding, editing and deleting items.
    /// </summary>
    [ToolboxItem(false)]
    class D2HAttributeView : ThreeStateTreeView
    {
        /// <summary>
        /// Set through Project, which repopulates the tree whenever the reference changes; Dispose
        /// clears it without a repopulate.
        /// </summary>
        private D2HProject _project;
        private D2HTarget _target;
        /// <summary>
        /// Static and created once per process, so every attribute view and any other tree view
        /// that calls GetImageList shares the same instance.
        /// </summary>
        private static ImageList _images;
        private static readonly string ImageKeyName = "Name";
        private static readonly string ImageKeyValue = "Value";

        /// <summary>
        /// Initializes a new instance of the <see cref="D2HAttributeView"/> class.
        /// </summary>
        public D2HAttributeView()
        {
            // Text is owner drawn in OnDrawNode through TreeNodeTextRender, while images and check
            // boxes stay with the native control.
            DrawMode = TreeViewDrawMode.OwnerDrawText;

            // Because this is a three state tree-view, set the base class states:

            UseThreeStateAutomatically = false;
            // Checking a name node also sets its value nodes, so one click assigns every value of
            // that name to the target.
            CheckChildrenAlso = true;
        }

        /// <summary>
        /// Disposes any managed or unmanaged resources used by the view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _project = null;
            base.Dispose(disposing);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the associated project.
        /// </summary>
        [DefaultValue(null),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public D2HProject Project
        {
            get { return _project; }
            set
            {
                // Check if project changed
                
                if (_project != value)
                {
                    // Set new project
                    
                    _project = value;
                    // Populate also reapplies the target check boxes, so the else branch below
                    // only needs to do that when the project is unchanged.
                    Populate();
                }
                else
                {
                    // Same project, just apply check boxes of target

                    if (Target != null)
                    {
                        // Showing check boxes drops the name/value images, so the view is either
                        // the project view (images) or the target view (check boxes).
                        this.CheckBoxes = true;
                        this.ImageList = null;
                        ApplyCheckBoxes();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the associated target.
        /// </summary>
        [DefaultValue(null),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public D2HTarget Target
        {
            get { return _target; }
            set
            {
                // A target belongs to exactly one project, so setting it also sets Project; with
                // the same project this takes the branch that just refreshes the check boxes.
                if (_target != value)
                {
                    // Set target
                    
                    _target = value;

                    // Make sure project is synced with target

                    if (_target != null)
                    {
                        this.Project = _target.Project;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the selected attribute (non-null in on in value mode) or null (in name mode).
        /// </summary>
        public D2HAttribute SelectedAttribute
        {
            get
            {
                if (SelectedNode == null)
                {
                    return null;
                }

                // Only value nodes carry a D2HAttribute in Tag, so on a name node this returns
                // null.
                return SelectedNode.Tag as D2HAttribute;
            }
        }

        /// <summary>
        /// Gets the selected attribute name (both in name mode and in value mode).
        /// </summary>
        public string SelectedAttributeName
        {
            get
            {
                if (ActiveNameNode == null)
                {
                    // Returns an empty string rather than null when nothing is selected.
                    return string.Empty;
                }

                return ActiveNameNode.Text;
            }
        }

        private TreeNode ActiveNameNode
        {
            get { return GetAttributeNameNode(SelectedNode); }
        }

        #endregion Properties

        #region Interface

        /// <summary>
        /// Creates new attribute.
        /// </summary>
        /// <returns>New D2H attribute.</returns>
        public D2HAttribute CreateAttribute()
        {
            // For example, if the new-attribute name is already taken, MakeUniqueName yields
            // another name, so each call adds a new name node rather than a value under an
            // existing one.
            string name = Project.Attributes.MakeUniqueName(Properties.Resources.sNewAttributeName);
            return CreateAttribute(name);
        }

        /// <summary>
        /// Creates new attribute with specified name.
        /// </summary>
        /// <param name="name">Attribute name.</param>
        /// <returns>New D2H attribute.</returns>
        public D2HAttribute CreateAttribute(string name)
        {
            string value = Project.Attributes.MakeUniqueValue(name, Properties.Resources.sNewAttributeValue);
            return CreateAttribute(name, value);
        }

        /// <summary>
        /// Creates new attribute with specified name and value.
        /// </summary>
        /// <param name="name">Attribute name.</param>
        /// <param name="value">Attribute value.</param>
        /// <returns>New D2H attribute.</returns>
        public D2HAttribute CreateAttribute(string name, string value)
        {
            D2HAttribute attribute = Project.Attributes.Add(name, value);
            AddNode(attribute);
            return attribute;
        }

        /// <summary>
        /// Removes the attributes from the view.
        /// </summary>
        /// <param name="name">Attribute name to remove.</param>
        ///<returns>True if remove is successful. False if the user cnacels the remove of
        ///author item(s).</returns>
        public bool RemoveAttributes(string name)
        {
            // Confirm deletion of author (shared) item
            
            if (!Project.Attributes.IsAuthorItems(name))
            {
                // Project.Attributes is checked before anything is deleted, so a refused remove
                // leaves both the project and the tree unchanged.
                MessageBox.Show(Properties.Resources.sDeleteSharedItem, Properties.Resources.sApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Remove from project attributes
            
            Project.Attributes.Delete(name);

            // Remove from tree-view
            
            TreeNode node = GetNode(name);
            // By now the project entries are already deleted, so false here does not mean nothing
            // was removed.
            if (node == null)
            {
                return false;
            }

            RemoveNode(node);
            return true;
        }

        /// <summary>
        /// Removes the attribute from the view.
        /// </summary>
        /// <param name="attribute">Attribute to remove.</param>
        /// <returns>True if remove is successful. False if the user cnacels the remove of
        /// an author item.</returns>
        public bool RemoveAttribute(D2HAttribute attribute)
        {
            // Confirm deletion of author (shared) item
            
            if (!attribute.IsAuthorItem)
            {
                MessageBox.Show(Properties.Resources.sDeleteSharedItem, Properties.Resources.sApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
                    
            // Remove from project attributes

            Project.Attributes.Delete(attribute);
                    
            // Remove from tree-view

            TreeNode node = FindNode(attribute);
            if (node == null)
            {
                return false;
            }

            RemoveNode(node);
            return true;
        }

        /// <summary>
        /// Gets the node of the named attribute. Its Tag is null.
        /// </summary>
        public TreeNode GetNode(string attributeName)
        {
            // Only first-level nodes are searched, so this matches name nodes only, and the match
            // is case sensitive.
            foreach (TreeNode node in Nodes)
            {
                if (node.Text == attributeName)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the node of the specified attribute.
        /// </summary>
        public TreeNode GetNode(D2HAttribute attribute)
        {
            return FindNode(attribute);
        }

        /// <summary>
        /// Populates the tree-view.
        /// </summary>
        public override bool Populate()
        {
            // Save selected node
            
            SaveSelectedNode();

            // Clear nodes
            
            Nodes.Clear();

            // Check if any record loaded
            
            if (Project != null && Project.IsLoaded)
            {
                // Display project attributes
                
                CheckBoxes = false;
                // The project view starts with images and no check boxes; the block below switches
                // to check boxes if a target is set.
                ImageList = GetImageList();

                // Create the first level nodes - one for each attribute name
                // Use a hashtable to determine the attribute name node of an attribute

                Hashtable hashtable = new Hashtable();
                TreeNode node;
                // Sorted order matters because name nodes are created in the order their first
                // value is met, and value nodes keep the order they are added in.
                foreach (D2HAttribute attribute in Project.Attributes.GetSortedItems())
                {
                    // Make sure attribute is not private, such as file attribute
                    
                    if (!attribute.IsPrivate)
                    {
                        // The hashtable avoids a linear GetNode lookup for each attribute while
                        // values of the same name are grouped under one name node.
                        node = hashtable[attribute.Name] as TreeNode;
                        if( node == null )
                        {
                            // Create name node and add to hastable
                            
                            node = CreateNameNode(attribute);
                            Nodes.Add(node);
                            hashtable[attribute.Name] = node;
                        }

                        // Create value node
                        
                        node.Nodes.Add(CreateValueNode(attribute));
                    }
                }
            }

            // Apply check boxes if target associated

            if (Target != null && Target.DataRow.RowState != DataRowState.Detached)
            {
                // A target whose DataRow has been detached from its table is no longer part of the
                // project, so its assignments are not shown.
                this.CheckBoxes = true;
                this.ImageList = null;
                ApplyCheckBoxes();
            }

            // Restore selected node

            RestoreSelectedNode();

            // No need to populate
            
            _needPopulate = false;
            // Clearing _needPopulate stops any pending deferred repopulate from building the tree
            // again.
            return true;
        }

        /// <summary>
        /// Gets attributes that are selected in a string: name:value, name:value, etc.
        /// </summary>
        public string GetCheckedItems()
        {
            StringBuilder sb = new StringBuilder();
            TreeNode nameNode;
            D2HAttribute attribute;
            foreach(TreeNode node in Nodes)
            {
                nameNode = node;
                foreach (ThreeStateTreeNode valueNode in nameNode.Nodes)
                {
                    // Only value nodes are checked here, so a name node's own state (possibly
                    // indeterminate) never adds an entry; output looks like "A:x, B:y".
                    if (valueNode.State == CheckState.Checked)
                    {
                        attribute = valueNode.Tag as D2HAttribute;
                        if (sb.Length > 0)
                        {
                            sb.Append(", ");
                        }
                        sb.AppendFormat("{0}:{1}", attribute.Name, attribute.Value);
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Applies changes to target based on check boxes.
        /// </summary>
        public void ApplyChangesToTarget()
        {
            if (Target != null)
            {
                D2HAttributeMap attributeMap = Target.Attributes;

                ThreeStateTreeNode nameNode;
                D2HAttribute attribute;
                foreach (TreeNode node in Nodes)
                {
                    // This cast throws if a first-level node is not a ThreeStateTreeNode;
                    // CreateNameNode always creates one.
                    nameNode = (ThreeStateTreeNode)node;
                    foreach (ThreeStateTreeNode valueNode in nameNode.Nodes)
                    {
                        // Map's enumeration returns entries
                        
                        attribute = valueNode.Tag as D2HAttribute;

                        // Select or unselect
                        
                        if (valueNode.State == CheckState.Checked)
                        {
                            // Every value node is written, checked or not, so after this call the
                            // target's map matches the check boxes for every attribute shown.
                            attributeMap.Add(attribute);
                        }
                        else
                        {
                            attributeMap.Delete(attribute);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears checked items.
        /// </summary>
        public void ClearCheckedItems()
        {
            // Note: this resets all nodes, many target may be unselected
            
            SetCheckBoxes(Nodes, false);
        }

        #endregion Interface

        #region Events

        /// <summary>
        /// Raises the <see cref="E:BeforeLabelEdit"/> event.
        /// </summary>
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            // Don't edit author items
            
            if (!e.CancelEdit && this.LabelEdit && !IsAuthorNode(e.Node))
            {
                // Shared items are locked only while LabelEdit is on and no earlier handler has
                // cancelled the edit.
                MessageBox.Show(Properties.Resources.sEditSharedItem, Properties.Resources.sApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.CancelEdit = true;
            }

            base.OnBeforeLabelEdit(e);
        }

        /// <summary>
        /// Raises the <see cref="E:AfterLabelEdit"/> event.
        /// </summary>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            // Check for null since it is null even if not edited

            if (e.Label != null)
            {
                // Don't set e.Node.Text yet
                
                e.CancelEdit = true;

                // Names

                TreeNode nameNode = e.Node;
                // Inner spaces are removed as well as leading and trailing ones, so "my attr"
                // becomes "myattr". Tabs and other white space are kept.
                string newName = e.Label.Trim();

                // Remove white-space characters

                while (newName.Contains(" "))
                {
                    newName = newName.Replace(" ", string.Empty);
                }

                D2HAttribute attribute = nameNode.Tag as D2HAttribute;
                D2HAttributeCollection attributes = Project.Attributes;

                // A null Tag means a name node: renaming it renames every attribute listed under
                // it.
                if (attribute == null)
                {
                    // We are editing name node - validate name before sending edit to project
                    
                    if(newName == string.Empty)
                    {
                        string message = Properties.Resources.sInvalidAttributeName;
                        MessageBox.Show(message, Properties.Resources.sApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if(string.Compare(nameNode.Text, newName, true) != 0 && attributes.ContainsName(newName))
                    {
                        string message = String.Format(Properties.Resources.sAttributeNameMustBeUnique, newName);
                        MessageBox.Show(message, Properties.Resources.sApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // Set name of all child attributes

                        foreach (TreeNode valueNode in nameNode.Nodes)
                        {
                            // The direct cast is fine because every child of a name node is a
                            // value node with a D2HAttribute in Tag.
                            attribute = (D2HAttribute)valueNode.Tag;
                            attribute.Name = newName;
                        }

                        // Update node text and color
                        
                        SetNodeText(nameNode, newName);
                    }
                }
                else
                {
                    // We are editing value node - validate value before sending edit to project
                    
                    if (newName == string.Empty)
                    {
                        string message = Properties.Resources.sInvalidAttributeValue;
                        MessageBox.Show(message, Properties.Resources.sApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (string.Compare(nameNode.Text, newName, true) != 0 && attributes.Contains(attribute.Name, newName))
                    {
                        string nameValue = D2HAttribute.ToString(attribute.Name, newName);
                        string message = String.Format(Properties.Resources.sAttributeMustBeUnique, nameValue);
                        MessageBox.Show(message, Properties.Resources.sApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // Update attribute value - its name does not change

                        attribute.Value = newName;

                        // Update node text and color

                        SetNodeText(nameNode, newName);
                    }
                }
            }

            base.OnAfterLabelEdit(e);
        }

        /// <summary>
        /// Raises the <see cref="E:DrawNode"/> event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // The base call comes after custom drawing so DrawNode subscribers still receive the
            // event.
            TreeNodeTextRender.DrawNodeText(e);
            base.OnDrawNode(e);
        }

        /// <summary>
        /// Removes the specified node along with its empty parent from the tree-view.
        /// </summary>
        public override void RemoveNode(TreeNode node)
        {
            TreeNode selectNode = null;

            TreeNode parent = node.Parent;

            // Keep track of whether AfterSelect event will be raised
            
            bool applyAfterSelectEvent = (SelectedNode != null);

            // The next sibling is preferred and the previous one used only at the end of the list,
            // so after a delete the selection stays nearby.
            if (node.IsSelected)
            {
                selectNode = node.NextNode ?? node.PrevNode;
            }

            // Remove node and select the next node (different than base class)
            
            node.Remove();

            if (selectNode != null)
            {
                SelectedNode = selectNode;
            }

            // Remove parent name node if it has no more children attribute nodes
            
            if (parent != null && parent.Nodes.Count == 0)
            {
                // Recursion removes a name node once its last value is gone; a name node with no
                // values never stays in the tree.
                this.RemoveNode(parent);
            }

            // Raise the AfterSelect event if will be raised but not by base class
            
            if (applyAfterSelectEvent && SelectedNode == null)
            {
                // When the last selectable node goes, the control may clear the selection without
                // raising AfterSelect; this raise lets listeners see the empty selection.
                OnAfterSelect(new TreeViewEventArgs(null));
            }
        }

        #endregion Events

        #region Misc

        private void _populate(object sender, EventArgs e)
        {
            Populate();
        }

        #endregion Misc

        #region Node functions

        /// <summary>
        /// Adds a value node for the specified attribute, creating its name node if needed.
        /// </summary>
        private TreeNode AddNode(D2HAttribute attribute)
        {
            // BeginUpdate and EndUpdate are paired with no try/finally, so an exception in between
            // leaves drawing suspended.
            BeginUpdate();

            // Find name node, create if needed
            
            TreeNode nameNode = GetNode(attribute.Name);
            if (nameNode == null)
            {
                nameNode = CreateNameNode(attribute);
                Nodes.Add(nameNode);
            }

            // Find value node, create if needed
            
            TreeNode valueNode = FindNode(nameNode.Nodes, attribute);
            if (valueNode == null)
            {
                valueNode = CreateValueNode(attribute);
                nameNode.Nodes.Add(valueNode);
            }

            EndUpdate();
            return valueNode;
        }

        /// <summary>
        /// Creates the name node.
        /// </summary>
        /// <returns>New first level node that holds an attribute value child.</returns>
        private TreeNode CreateNameNode(D2HAttribute attribute)
        {
            ThreeStateTreeNode node = new ThreeStateTreeNode(attribute.Name);
            UpdateNodeInfo(node);
            return node;
        }

        /// <summary>
        /// Creates the value node.
        /// </summary>
        /// <returns>The value node - attribute.</returns>
        private TreeNode CreateValueNode(D2HAttribute attribute)
        {
            ThreeStateTreeNode node = new ThreeStateTreeNode(attribute.Value);
            node.Tag = attribute;
            UpdateNodeInfo(node);
            return node;
        }

        private void ApplyCheckBoxes()
        {
            // Start by clearing all checkboxes

            ExpandAll();
            // Existing check marks are cleared first so attributes removed from the target do not
            // stay checked.
            SetCheckBoxes(Nodes, false);
            
            // Then, check target's nodes

            TreeNode node;
            foreach (D2HAttributeMapEntry entry in Target.Attributes)
            {
                // The Attribute found is shared by many targets, so we need the node of the
                // exact attribute. That is why Find operates by tag and not by name and value.

                node = FindNode(entry.Attribute);
                if (node != null)
                {
                    // Setting Checked on a value node lets the three-state base class update the
                    // parent name node's state.
                    node.Checked = true;
                }
            }
        }

        /// <summary>
        /// Sets check boxes to specified state for all children nodes of specified nodes.
        /// </summary>
        private void SetCheckBoxes(TreeNodeCollection nodes, bool checkFlag)
        {
            CheckState state = checkFlag ? CheckState.Checked : CheckState.Unchecked;
            foreach (ThreeStateTreeNode node in nodes)
            {
                node.State = state;
                SetCheckBoxes(node.Nodes, checkFlag);
            }
        }

        /// <summary>
        /// Determines whether the specified node is an author node.
        /// </summary>
        private bool IsAuthorNode(TreeNode node)
        {
            if (node == null)
            {
                return false;
            }

            // With no loaded project, nothing counts as an author node, so label edits are not
            // blocked.
            if (_project == null || !_project.IsLoaded)
            {
                return false;
            }
            
            // Check if node is value node (has tag of type Attribute)
            
            D2HAttribute attribute = node.Tag as D2HAttribute;
            if (attribute != null)
            {
                return attribute.IsAuthorItem;
            }

            // This is a name node, check if the a record with that name is an author item
            
            return this._project.Attributes.IsAuthorItems(node.Text);
        }

        /// <summary>
        /// Gets the one instance of image list (of name/value images).
        /// Shared with other tree views that show attributes.
        /// </summary>
        public static ImageList GetImageList()
        {
            // Create on demand

            if (_images == null)
            {
                _images = new ImageList();
                _images.ColorDepth = ColorDepth.Depth32Bit;

                ImageList.ImageCollection array = _images.Images;
                array.Add(ImageKeyName, Properties.Resources.AttributeName);
                array.Add(ImageKeyValue, Properties.Resources.AttributeValue);

            }

            return _images;
        }

        /// <summary>
        /// Returns the node that holds or is the attribute name based on specified node.
        /// </summary>
        private TreeNode GetAttributeNameNode(TreeNode node)
        {
            if (node == null)
            {
                return null;
            }

            // Name node has no tag value
            // Value node (child) has tag (attribute)

            if (node.Tag == null)
            {
                return node;
            }

            // Return the parent - attribute name node

            return node.Parent;
        }

        /// <summary>
        /// Updates the node text and color depending on node type and author type.
        /// </summary>
        public override void UpdateNodeInfo(TreeNode node)
        {
            // Make sure to show author items in separate color
            
            D2HAttribute attribute = node.Tag as D2HAttribute;
            if (attribute != null)
            {
                node.ImageKey = node.SelectedImageKey = ImageKeyValue;
                node.ForeColor = D2HTeam.GetItemColor(attribute);
            }
            else
            {
                node.ImageKey = node.SelectedImageKey = ImageKeyName;

                // Author node has a value in attribute - two or more author items can have the same name but different values

                bool isSharedProject = _project != null && _project.IsLoaded && _project.IsShared;
                // Author color on a name node is used only for shared projects, while value nodes
                // always take their color from D2HTeam.GetItemColor.
                node.ForeColor = (isSharedProject && _project.Attributes.IsAuthorItems(node.Text)) ? D2HTeam.AuthorColor : Color.Empty;
            }
        }

        #endregion Node functions
    }
}
