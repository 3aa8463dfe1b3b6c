/*
 * Hosts the settings editor for a Sandcastle plugin document. A tree on the left picks a page, and
 * the matching editor control is built on first selection and shown in a tab control whose tab
 * headers are one pixel high, so the tree is the only way to navigate. Editors write most changes
 * straight into the SandcastleProperties object through their change events, and a few values are
 * only pulled back by CommitEdit. Assigning SandcastleProperties discards every built page and
 * reselects the Generation node. A dirty flag makes the element filter's reflection document
 * rebuild only after assemblies, dependencies, visibility or an import have changed.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using C1.D2H.Sandcastle.Generation;
using C1.D2H.Sandcastle.GUI;
using C1.D2H.Sandcastle.GUI.Resources;
using C1.D2H.Sandcastle.GUI.Controls.Dialogs;
using C1.D2H.Sandcastle.GUI.Controls.Reflection;
using C1.D2H.Sandcastle.Convertor;
using C1.Util;

namespace C1.D2H.Sandcastle.GUI.Controls
{
	/// <summary>
	/// Set DocumentPath, ProjectFolder and TempFolder before assigning SandcastleProperties,
	/// because the setter immediately builds the Generation page, which reads ProjectFolder.
	/// </summary>
	public class SandcastleForm : System.Windows.Forms.Form
	{
        #region Nested classes

        /// <summary>
        /// Describes one tree node; Key is also used as the TreeNode name and as the name of the
        /// tab page created for it.
        /// </summary>
        private struct TreeNodeSettings
        {
            public string Key;
            public string ParentKey;
            public string Name;
            public string ResourceImage;
            public string ResourceIcon;

            /// <summary>
            /// Key under which the node's picture is stored in the tree's image list. An image
            /// resource wins over an icon, and null is returned when neither is set. Nodes naming
            /// the same resource share one key, e.g. Assemblies and Dependencies both give
            /// "Assembly.png".
            /// </summary>
            public string ImageKey
            {
                get
                {
                    if (ResourceImage != null)
                        return ResourceImage;
                    else if (ResourceIcon != null)
                        return ResourceIcon;
                    else
                        return null;
                }
            }

            /// <summary>
            /// Loads the picture using the same precedence as ImageKey: image resources are looked
            /// up with an "Icons." prefix, and icon resources are converted to a bitmap for the
            /// image list.
            /// </summary>
            public Image Image
            {
                get
                {
                    if (ResourceImage != null)
                        return ResourceManager.GetImage("Icons." + ResourceImage);
                    else if (ResourceIcon != null)
                        return ResourceManager.GetIcon(ResourceIcon).ToBitmap();
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// Node keys; CreateControl switches on these same constants, so a new page needs a key
        /// here, an entry in CreateTreeSettings and a case in CreateControl.
        /// </summary>
        private static class TreeNodeKeys
        {
            public const string Generation = "Generation";
            public const string GenerationAssebmlies = "GenerationAssebmlies";
            public const string GenerationDependencies = "GenerationDependencies";
            public const string ApiFilter = "ApiFilter";
            public const string VisibilityFilter = "VisibilityFilter";
            public const string Build = "Build";
            public const string Import = "Import";
        }

        #endregion

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView mainTree;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TabControl mainTabControl;
		private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Path of the edited document; only its directory is used, as the folder for the external
        /// components box's XML documents.
        /// </summary>
        string _documentPath;
        /// <summary>
        /// Starting folder for the XSLT and assembly file pickers.
        /// </summary>
        string _projectFolder;
        /// <summary>
        /// Working folder for building the reflection document and for the import's "Convertion"
        /// subfolder.
        /// </summary>
        string _tempFolder;
		
		SandcastleProperties _sandcastleProperties;
		/// <summary>
		/// Node currently highlighted with the control background colour, remembered so its colour
		/// can be restored when another node is picked.
		/// </summary>
		TreeNode _prevSelectedNode;

        /// <summary>
        /// True when the element filter's reflection document may be stale; set by visibility,
        /// assembly, dependency and import changes, and cleared only after a successful rebuild.
        /// Starts true so the first use builds it.
        /// </summary>
        bool _updateReflection = true;

		public SandcastleForm()
		{
            InitializeComponent();
            this.Font = UIUtils.GetDefaultFont();
            InitTree();
            this.Icon = Resources.ResourceManager.SandcastleLogoIcon;
        }

        #region InitTree
        /// <summary>
        /// Entries are returned in display order, Import first and Output last; every entry has a
        /// null ParentKey, so all seven end up as root nodes.
        /// </summary>
        static TreeNodeSettings[] CreateTreeSettings()
        {
            ArrayList items = new ArrayList();

            TreeNodeSettings item;

            item = new TreeNodeSettings();
            item.Key = TreeNodeKeys.Import;
            item.ParentKey = null;
            item.Name = "Import";
            item.ResourceIcon = "d2h2005.ico";
            items.Add(item);
            
            item = new TreeNodeSettings();
            item.Key = TreeNodeKeys.Generation;
            item.ParentKey = null;
            item.Name = "Generation";
            item.ResourceImage = "Generation.png";
            items.Add(item);

            item = new TreeNodeSettings();
            item.Key = TreeNodeKeys.GenerationAssebmlies;
            item.ParentKey = null;
            item.Name = "Assemblies";
            item.ResourceImage = "Assembly.png";
            items.Add(item);
            
            item = new TreeNodeSettings();
            item.Key = TreeNodeKeys.GenerationDependencies;
            item.ParentKey = null;
            item.Name = "Dependencies";
            item.ResourceImage = "Assembly.png";
            items.Add(item);

            item = new TreeNodeSettings();
            item.Key = TreeNodeKeys.ApiFilter;
            item.ParentKey = null;
            item.Name = "Element filter";
            item.ResourceImage = "ElementsFilter.gif";
            items.Add(item);

            item = new TreeNodeSettings();
            item.Key = TreeNodeKeys.VisibilityFilter;
            item.ParentKey = null;
            item.Name = "Visibility filter";
            item.ResourceIcon = "Filter.ico";
            items.Add(item);

            item = new TreeNodeSettings();
            item.Key = TreeNodeKeys.Build;
            item.ParentKey = null;
            item.Name = "Output";
            item.ResourceImage = "Build.png";
            items.Add(item);
            
            return items.ToArray(typeof(TreeNodeSettings)) as TreeNodeSettings[];
        }
        
        /// <summary>
        /// Builds the nodes in two passes. The first adds every node at root level with its image;
        /// the second moves any node whose ParentKey names another node beneath it, which lets an
        /// entry refer to a parent listed after it.
        /// </summary>
        private void InitTree()
        {
            ImageList imageList = new ImageList();
            mainTree.ImageList = imageList;
            TreeNodeSettings[] settings = SandcastleForm.CreateTreeSettings();
            
            TreeNode node;
            foreach (TreeNodeSettings item in settings)
            {
                // Each image is added once per key; a repeated key reuses the existing index.
                if (!imageList.Images.ContainsKey(item.ImageKey))
                    imageList.Images.Add(item.ImageKey, item.Image);

                node = new TreeNode();
                node.Text = item.Name;
                // Name is set to the key so Nodes[key] finds the node and AfterSelect can name the
                // tab page after it.
                node.Name = item.Key;
                node.ImageIndex = imageList.Images.IndexOfKey(item.ImageKey);
                node.SelectedImageIndex = node.ImageIndex;
                mainTree.Nodes.Add(node);
            }
            
            TreeNode childNode;
            TreeNode parentNode;
            foreach (TreeNodeSettings item in settings)
            {
                childNode = mainTree.Nodes[item.Key];
                
                parentNode = null;
                if (!String.IsNullOrEmpty(item.ParentKey))
                    parentNode = mainTree.Nodes[item.ParentKey];
                if (parentNode != null)
                {
                    mainTree.Nodes.Remove(childNode);
                    parentNode.Nodes.Add(childNode);
                }
            }

            mainTree.AfterSelect += new TreeViewEventHandler(this.OnTreeView_AfterSelect);
            mainTree.ExpandAll();
        }
        #endregion

        #region TreeView event handlers

        /// <summary>
        /// Shows the page for the selected node, creating it on the first visit and reusing the
        /// cached tab page afterwards. Edits made on a page therefore survive switching away and
        /// back until SandcastleProperties is reassigned.
        /// </summary>
        void OnTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;

            TabPage tabPage = null;
            if (node != null)
            {
                // Tab pages are named by node key, which makes the tab collection the cache of
                // built pages.
                if (this.mainTabControl.TabPages.ContainsKey(node.Name))
                    tabPage = this.mainTabControl.TabPages[node.Name];
                else
                {
                    Control control = CreateControl(node.Name);
                    control.Dock = DockStyle.Fill;
                    tabPage = new TabPage();
                    tabPage.Name = node.Name;
                    tabPage.Controls.Add(control);
                    this.mainTabControl.TabPages.Add(tabPage);
                }
            }
            this.mainTabControl.SelectedTab = tabPage;
            
            // The tree marks selection with a background colour; the previous node goes back to
            // the tree's own background.
            if (_prevSelectedNode != null)
                _prevSelectedNode.BackColor = this.mainTree.BackColor;
            if (e.Node != null)
                e.Node.BackColor = Color.FromKnownColor(KnownColor.Control);
            _prevSelectedNode = e.Node;

            this.mainTree.Select();
        }

        #endregion

        /// <summary>
        /// Builds the editor for a node key and wires its change events. Returns null when no
        /// properties are loaded or the key has no case. Each editor is seeded from the current
        /// SandcastleProperties, so this must run after that object is assigned.
        /// </summary>
        private Control CreateControl(string key)
        {
            if (_sandcastleProperties == null)
                return null;

            Control control = null;
            switch (key)
            {
                case TreeNodeKeys.Generation:
                    {
                        CommonGenerationBox commonGenBox = new CommonGenerationBox();
                        commonGenBox.Font = this.Font;
                        commonGenBox.FrameworkVersionValue = _sandcastleProperties.FrameworkVersion;
                        commonGenBox.FrameworkVersionValueChanged += new EventHandler(OnFrameworkVersionChanged);
                        commonGenBox.XsltInitialFolder = _projectFolder;
                        commonGenBox.XsltPath = _sandcastleProperties.CommentsXsltPath;
                        commonGenBox.XsltPathChanged += new EventHandler(OnCommentsXsltChanged);
                        control = commonGenBox;
                    }
                    break;
                case TreeNodeKeys.GenerationAssebmlies:
                    {
                        AssemblyEntriesGrid assentries = new AssemblyEntriesGrid();
                        assentries.Font = this.Font;
                        assentries.InitialFolder = _projectFolder;
                        assentries.Assemblies = _sandcastleProperties.Assemblies;
                        assentries.AssembliesChanged += new EventHandler(OnAssembliesChanged);
                        control = assentries;
                    }
                    break;
                case TreeNodeKeys.GenerationDependencies:
                    {
                        AssemblyEntriesGrid assentries = new AssemblyEntriesGrid();
                        assentries.Font = this.Font;
                        assentries.InitialFolder = _projectFolder;
                        // The dependencies grid reuses the assemblies editor with comment files
                        // turned off, and its handler writes to Dependencies instead of
                        // Assemblies.
                        assentries.CommentFilesUse = false;
                        assentries.Assemblies = _sandcastleProperties.Dependencies;
                        assentries.AssembliesChanged += new EventHandler(OnDependecesChanged);
                        control = assentries;
                    }
                    break;
                case TreeNodeKeys.VisibilityFilter:
                    {
                        ReflectionFilterBox refFilterBox = new ReflectionFilterBox();
                        refFilterBox.Font = this.Font;
                        refFilterBox.VisibilityMembers = _sandcastleProperties.VisibilityMembers;
                        refFilterBox.VisibilityTypes = _sandcastleProperties.VisibilityTypes;
                        refFilterBox.VisibilityChanged += new EventHandler(OnVisibilityChanged);
                        control = refFilterBox;
                    }
                    break;
                case TreeNodeKeys.ApiFilter:
                    {
                        // The browser is kept in a field so CommitEdit can read its filters and
                        // the reflection handler can hand it the built document.
                        _filterList = new ApiFiltersBrowser();
                        _filterList.Font = this.Font;
                        _filterList.ApiFilters = _sandcastleProperties.ApiFilters;
                        _filterList.BeforeUsingReflectionDocument += new EventHandler(OnBeforeUsingReflection);

                        control = _filterList;
                    }
                    break;
                case TreeNodeKeys.Build:
                    {
                        // The Output page is itself a tab control with Common, Topics and
                        // Components pages. It is stored so ProcessCmdKey can let Ctrl+Tab switch
                        // among these pages.
                        _outputTabCtrl = new TabControl();
                        _outputTabCtrl.Font = this.Font;
                        _outputTabCtrl.Dock = DockStyle.Fill;
                        control = _outputTabCtrl;

                        // Add tab page with CommonBuildBox
                        CommonBuildBox commonBuildBox = new CommonBuildBox();
                        commonBuildBox.Font = this.Font;
                        commonBuildBox.Dock = DockStyle.Fill;
                        // The build box receives the properties object itself; CommitEdit reads
                        // nothing back from it.
                        commonBuildBox.PropertiesInstance = _sandcastleProperties;
                        TabPage tpCommon = new TabPage("Common");
                        tpCommon.Font = this.Font;
                        tpCommon.Controls.Add(commonBuildBox);
                        _outputTabCtrl.TabPages.Add(tpCommon);

                        // Add tab page with TopicPropBox
                        TopicPropBox topicPropBox = new TopicPropBox();
                        topicPropBox.Font = this.Font;
                        topicPropBox.Dock = DockStyle.Fill;
                        topicPropBox.CompanyInfo = _sandcastleProperties.CompanyInfo;
                        topicPropBox.SendingFeedback = _sandcastleProperties.SendingFeedback;
                        topicPropBox.HeaderText = _sandcastleProperties.HeaderText;
                        // The topic and components boxes get no change handlers here. Their values
                        // reach SandcastleProperties only through CommitEdit, which is why both
                        // are kept in fields.
                        _topicPropBox = topicPropBox;

                       // Add tab page with ExternalComponentsBox
                        ExternalComponentsBox extComponentsBox = new ExternalComponentsBox();
                        extComponentsBox.Font = this.Font;
                        extComponentsBox.Dock = DockStyle.Fill;
                        extComponentsBox.XmlDocumentsFolder = Path.GetDirectoryName(_documentPath);
                        extComponentsBox.ComponentsConfig = _sandcastleProperties.ExternalComponentsConfig;
                        _extComponentsBox = extComponentsBox;

                        TabPage tpTopics = new TabPage("Topics");
                        tpTopics.Font = this.Font;
                        tpTopics.Controls.Add(topicPropBox);
                        _outputTabCtrl.TabPages.Add(tpTopics);

                        TabPage tpComponents = new TabPage("Components");
                        tpComponents.Font = this.Font;
                        tpComponents.Controls.Add(extComponentsBox);
                        _outputTabCtrl.TabPages.Add(tpComponents);
                    }
                    break;
                case TreeNodeKeys.Import:
                    {
                        ImportBox import = new ImportBox();
                        import.Font = this.Font;
                        import.ImportClick += new EventHandler(OnImportClick);
                        control = import;
                    }
                    break;
            }
            
            return control;
        }

        /// <summary>
        /// Like the assembly and dependency handlers below, this copies the edited values into
        /// SandcastleProperties and marks the reflection document stale, since the change alters
        /// which APIs are reflected.
        /// </summary>
        private void OnVisibilityChanged(object sender, EventArgs e)
        {
            ReflectionFilterBox box = sender as ReflectionFilterBox;
            _sandcastleProperties.VisibilityTypes = box.VisibilityTypes;
            _sandcastleProperties.VisibilityMembers = box.VisibilityMembers;
            _updateReflection = true;
        }

        private void OnAssembliesChanged(object sender, EventArgs e)
        {
            _sandcastleProperties.Assemblies = (sender as AssemblyEntriesGrid).Assemblies;
            _updateReflection = true;
        }

        private void OnDependecesChanged(object sender, EventArgs e)
        {
            _sandcastleProperties.Dependencies = (sender as AssemblyEntriesGrid).Assemblies;
            _updateReflection = true;
        }

        /// <summary>
        /// Stores the chosen framework version; Silverlight needs extra checks and also turns off
        /// SDK links.
        /// </summary>
        private void OnFrameworkVersionChanged(object sender, EventArgs e)
        {
            _sandcastleProperties.FrameworkVersion = (sender as CommonGenerationBox).FrameworkVersionValue;
            if (_sandcastleProperties.FrameworkVersion == FrameworkVersion.Silverlight)
            {
                // With no Silverlight folder, the box is set back to v2_0 and the method returns
                // before the SDK link change.
                if (String.IsNullOrEmpty(FrameworkAdapter.GetFrameworkFolder(FrameworkVersion.Silverlight)))
                {
                    GuiManager.MessageBox("Microsoft Silverlight is not installed on the computer.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    (sender as CommonGenerationBox).FrameworkVersionValue = FrameworkVersion.v2_0;
                    return;
                }

                string[] missingFolders;
                FrameworkAdapter.GetAdditionalFrameworkFolders(FrameworkVersion.Silverlight, out missingFolders);
                // Missing XML documentation folders only produce a warning: the first missing
                // folder is named, and Silverlight stays selected.
                if (missingFolders.Length != 0)
                {
                    GuiManager.MessageBox(
                        String.Format("Silverlight XML documentation files are not found.\r\nExpected location: {0}.\r\nInstall Visual Studio or upgrade to the latest version.", missingFolders[0]),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                _sandcastleProperties.SdkLinkTypes = SdkLinkTypes.None;
            }
        }

        private void OnCommentsXsltChanged(object sender, EventArgs e)
        {
            _sandcastleProperties.CommentsXsltPath = (sender as CommonGenerationBox).XsltPath;
        }

        /// <summary>
        /// Raised by the element filter browser before it uses its reflection document. The
        /// document is rebuilt only when _updateReflection says it is stale; otherwise the browser
        /// keeps the one it already has.
        /// </summary>
        private void OnBeforeUsingReflection(object sender, EventArgs e)
        {
            if (!_updateReflection)
                return;

            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            XmlDocument reflectionDoc = null;
            try
            {
                // The build uses the temp folder plus the assemblies, dependencies, visibility
                // settings and framework version. If it throws, the flag stays true, the finally
                // block still restores the cursor and clears the browser's document, and the
                // exception propagates to the browser.
                reflectionDoc = SandcastlePlugin.BuildReflectionXmlDocument(
                    _tempFolder,
                    _sandcastleProperties.Assemblies,
                    _sandcastleProperties.Dependencies,
                    _sandcastleProperties.VisibilityTypes,
                    _sandcastleProperties.VisibilityMembers,
                    _sandcastleProperties.FrameworkVersion);
                _updateReflection = false;
            }
            finally
            {
                Cursor.Current = cur;
                _filterList.ReflectionDocument = reflectionDoc;
            }

            // Comment files are passed in the same order as Assemblies, one per entry. With two
            // assemblies the array holds two paths; with none it is null.
            string[] commentFiles = null;
            AssemblyEntry[] assemblies = _sandcastleProperties.Assemblies;
            if (assemblies != null && assemblies.Length > 0)
            {
                commentFiles = new string[assemblies.Length];
                for (int i = 0; i < assemblies.Length; i++)
                    commentFiles[i] = assemblies[i].CommentFile;
            }
            _filterList.CommentFiles = commentFiles;
        }

        /// <summary>
        /// Imports a Documenter for .NET project into the current properties object, and reports
        /// either success or the exception message in a message box.
        /// </summary>
        private void OnImportClick(object sender, EventArgs e)
        {
            if (_sandcastleProperties == null)
                return;

            ImportBox importBox = sender as ImportBox;
            string documenterFilePath = importBox.DocumenterProjectPath;

            DocumenterProjectConvertor convertor = new DocumenterProjectConvertor();
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The converter works inside a "Convertion" subfolder of the temp folder, which is
                // created on demand.
                convertor.WorkDirectory = Path.Combine(_tempFolder, "Convertion");
                if (!Directory.Exists(convertor.WorkDirectory))
                    Directory.CreateDirectory(convertor.WorkDirectory);
                convertor.RunConvert(documenterFilePath, _sandcastleProperties);

                GuiManager.MessageBox(
                    "Properties of the Sandcastle plugin document are set to those imported from the Documenter for .NET project.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                GuiManager.MessageBoxError(ex.Message);
            }
            finally
            {
                // The finally block runs on success and failure alike, so the next filter use
                // rebuilds the reflection document after any import attempt.
                _updateReflection = true;
                Cursor.Current = Cursors.Default;
            }
            // Reassigning the same object through the setter throws away every built page, so each
            // page is rebuilt from the imported values.
            this.SandcastleProperties = _sandcastleProperties;
        }

        #region Properties

        public string DocumentPath
        {
            get { return _documentPath; }
            set { _documentPath = value; }
        }

        public string ProjectFolder
        {
            get { return _projectFolder; }
            set { _projectFolder = value; }
        }

        public string TempFolder
        {
            get { return _tempFolder; }
            set { _tempFolder = value; }
        }

        /// <summary>
        /// Assigning clears all tab pages and cached editor references so every page is rebuilt
        /// from the new object; assigning null disables the tree.
        /// </summary>
        [Browsable(false)]
        public SandcastleProperties SandcastleProperties
        {
            get
            {
                return _sandcastleProperties;
            }
            set
            {
                _sandcastleProperties = value;
                this.mainTabControl.TabPages.Clear();
                _filterList = null;
                _topicPropBox = null;
                _extComponentsBox = null;
                _outputTabCtrl = null;
                if (_sandcastleProperties == null)
                {
                    this.mainTree.SelectedNode = null;
                    this.mainTree.Enabled = false;
                }
                else
                {
                    // Clearing the selection first makes the next line raise AfterSelect even when
                    // Generation was already selected, so its page is created again.
                    this.mainTree.SelectedNode = null;
                    this.mainTree.SelectedNode = this.mainTree.Nodes[TreeNodeKeys.Generation];
                }
            }
        }

        #endregion

        /// <summary>
        /// Pulls back the values that the editors do not push through events: API filters, topic
        /// texts and the external components configuration. Pages never opened are skipped, since
        /// their fields are null.
        /// </summary>
        public void CommitEdit()
        {
            if (_sandcastleProperties == null)
                return;

            if (_filterList != null)
                _sandcastleProperties.ApiFilters = _filterList.ApiFilters;

            if (_topicPropBox != null)
            {
                _sandcastleProperties.CompanyInfo = _topicPropBox.CompanyInfo;
                _sandcastleProperties.SendingFeedback = _topicPropBox.SendingFeedback;
                _sandcastleProperties.HeaderText = _topicPropBox.HeaderText;
                // The components box is created together with the topic box on the Output page, so
                // it is set whenever _topicPropBox is.
                _sandcastleProperties.ExternalComponentsConfig = this._extComponentsBox.ComponentsConfig;
            }
        }

        #region ScanControls
        /// <summary>
        /// Depth-first search for a control with the given window handle anywhere below parent.
        /// </summary>
        bool ScanControls(Control parent, IntPtr handle)
        {
            foreach (Control child in parent.Controls)
            {
                if (child.Handle == handle)
                    return true;
                if (ScanControls(child, handle))
                    return true;
            }
            return false;
        }
        #endregion

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.Tab) || keyData == (Keys.Control | Keys.Shift | Keys.Tab))
            {
                // Ctrl+Tab and Ctrl+Shift+Tab return true, consuming the key, when there is no
                // Output tab control or the message came from outside it. The main tab control,
                // whose headers are hidden, is therefore never switched by keyboard. Inside the
                // Output page, base processing lets its inner tab control change pages.
                return _outputTabCtrl == null || !ScanControls(this._outputTabCtrl, msg.HWnd) || base.ProcessCmdKey(ref msg, keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.mainTree = new System.Windows.Forms.TreeView();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.mainTabControl = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.mainTabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainTree
			// 
			this.mainTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.mainTree.Location = new System.Drawing.Point(0, 0);
			this.mainTree.Name = "mainTree";
			this.mainTree.Size = new System.Drawing.Size(144, 387);
			this.mainTree.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(528, 393);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(609, 393);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// mainTabControl
			// 
			this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mainTabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.mainTabControl.Controls.Add(this.tabPage2);
			this.mainTabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.mainTabControl.ItemSize = new System.Drawing.Size(0, 1);
			this.mainTabControl.Location = new System.Drawing.Point(146, 0);
			this.mainTabControl.Name = "mainTabControl";
			this.mainTabControl.SelectedIndex = 0;
			this.mainTabControl.Size = new System.Drawing.Size(546, 382);
			this.mainTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.mainTabControl.TabIndex = 1;
			this.mainTabControl.TabStop = false;
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 5);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(538, 373);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(150, 385);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(538, 2);
			this.label1.TabIndex = 6;
			// 
			// SandcastleForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(690, 420);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mainTabControl);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.mainTree);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(620, 250);
			this.Name = "SandcastleForm";
			this.ShowInTaskbar = false;
			this.mainTabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
        /// <summary>
        /// Editors created on demand by CreateControl and reset to null whenever
        /// SandcastleProperties is assigned; null means the page has not been built for the current
        /// object.
        /// </summary>
        ApiFiltersBrowser _filterList;
        TopicPropBox _topicPropBox;
        ExternalComponentsBox _extComponentsBox;
        TabControl _outputTabCtrl;

              }
}
