// The parts of the theme data set (typed DataSet "Data", schema http://veltenor.com/Data.xsd) that its other
// files use and do not hold: the data set itself, its tables, rows, relations and row events.
namespace C1.D2H.Gui.Themes {
    
    
    public partial class Data : global::System.Data.DataSet {
        private PropertiesDataTable tableProperties;
        private InternalDataTable tableInternal;
        private GlobalsDataTable tableGlobals;
        private WindowsDataTable tableWindows;
        private MessageDataTable tableMessage;
        private LayoutDataTable tableLayout;
        private BackgroundDataTable tableBackground;
        private CommandDataTable tableCommand;
        private ToolBarDataTable tableToolBar;
        private ButtonsGroupDataTable tableButtonsGroup;
        private ButtonDataTable tableButton;
        private StringsDataTable tableStrings;
        private StringValueDataTable tableStringValue;
        private IncludeFilePositionsDataTable tableIncludeFilePositions;
        private IncludeFileDataTable tableIncludeFile;
        private TopicTextLayoutDataTable tableTopicTextLayout;
        private MenuDataTable tableMenu;
        private HighlightDataTable tableHighlight;
        private BreadcrumbsDataTable tableBreadcrumbs;
        private AltPictureStringsDataTable tableAltPictureStrings;
        private HotSpotTitlesDataTable tableHotSpotTitles;
        private OtherAccessibilityStringsDataTable tableOtherAccessibilityStrings;
        private FramePositionDataTable tableFramePosition;
        private SizeTypeDataTable tableSizeType;
        private AlignmentDataTable tableAlignment;
        private BackgroundRepeatDataTable tableBackgroundRepeat;
        private CommandStyleDataTable tableCommandStyle;
        private global::System.Data.DataRelation relationToolBarButtonsGroup;
        private global::System.Data.DataRelation relationCommandButtons;
        private global::System.Data.DataRelation relationButtonsGroupButtons;
        private global::System.Data.DataRelation relationStringsStringValue;
        private global::System.Data.DataRelation relationIncludeFilePositionsIncludeFile;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Data() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PropertiesDataTable Properties {
            get {
                return this.tableProperties;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public InternalDataTable Internal {
            get {
                return this.tableInternal;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public GlobalsDataTable Globals {
            get {
                return this.tableGlobals;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public WindowsDataTable Windows {
            get {
                return this.tableWindows;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public MessageDataTable Message {
            get {
                return this.tableMessage;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LayoutDataTable Layout {
            get {
                return this.tableLayout;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BackgroundDataTable Background {
            get {
                return this.tableBackground;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CommandDataTable Command {
            get {
                return this.tableCommand;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ToolBarDataTable ToolBar {
            get {
                return this.tableToolBar;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ButtonsGroupDataTable ButtonsGroup {
            get {
                return this.tableButtonsGroup;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ButtonDataTable Button {
            get {
                return this.tableButton;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public StringsDataTable Strings {
            get {
                return this.tableStrings;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public StringValueDataTable StringValue {
            get {
                return this.tableStringValue;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public IncludeFilePositionsDataTable IncludeFilePositions {
            get {
                return this.tableIncludeFilePositions;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public IncludeFileDataTable IncludeFile {
            get {
                return this.tableIncludeFile;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TopicTextLayoutDataTable TopicTextLayout {
            get {
                return this.tableTopicTextLayout;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public MenuDataTable Menu {
            get {
                return this.tableMenu;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public HighlightDataTable Highlight {
            get {
                return this.tableHighlight;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BreadcrumbsDataTable Breadcrumbs {
            get {
                return this.tableBreadcrumbs;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AltPictureStringsDataTable AltPictureStrings {
            get {
                return this.tableAltPictureStrings;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public HotSpotTitlesDataTable HotSpotTitles {
            get {
                return this.tableHotSpotTitles;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public OtherAccessibilityStringsDataTable OtherAccessibilityStrings {
            get {
                return this.tableOtherAccessibilityStrings;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FramePositionDataTable FramePosition {
            get {
                return this.tableFramePosition;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SizeTypeDataTable SizeType {
            get {
                return this.tableSizeType;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AlignmentDataTable Alignment {
            get {
                return this.tableAlignment;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BackgroundRepeatDataTable BackgroundRepeat {
            get {
                return this.tableBackgroundRepeat;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CommandStyleDataTable CommandStyle {
            get {
                return this.tableCommandStyle;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            Data cln = ((Data)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tableProperties = ((PropertiesDataTable)(base.Tables["Properties"]));
            if ((this.tableProperties != null)) {
                this.tableProperties.InitVars();
            }
            this.tableInternal = ((InternalDataTable)(base.Tables["Internal"]));
            if ((this.tableInternal != null)) {
                this.tableInternal.InitVars();
            }
            this.tableGlobals = ((GlobalsDataTable)(base.Tables["Globals"]));
            if ((this.tableGlobals != null)) {
                this.tableGlobals.InitVars();
            }
            this.tableWindows = ((WindowsDataTable)(base.Tables["Windows"]));
            if ((this.tableWindows != null)) {
                this.tableWindows.InitVars();
            }
            this.tableMessage = ((MessageDataTable)(base.Tables["Message"]));
            if ((this.tableMessage != null)) {
                this.tableMessage.InitVars();
            }
            this.tableLayout = ((LayoutDataTable)(base.Tables["Layout"]));
            if ((this.tableLayout != null)) {
                this.tableLayout.InitVars();
            }
            this.tableBackground = ((BackgroundDataTable)(base.Tables["Background"]));
            if ((this.tableBackground != null)) {
                this.tableBackground.InitVars();
            }
            this.tableCommand = ((CommandDataTable)(base.Tables["Command"]));
            if ((this.tableCommand != null)) {
                this.tableCommand.InitVars();
            }
            this.tableToolBar = ((ToolBarDataTable)(base.Tables["ToolBar"]));
            if ((this.tableToolBar != null)) {
                this.tableToolBar.InitVars();
            }
            this.tableButtonsGroup = ((ButtonsGroupDataTable)(base.Tables["ButtonsGroup"]));
            if ((this.tableButtonsGroup != null)) {
                this.tableButtonsGroup.InitVars();
            }
            this.tableButton = ((ButtonDataTable)(base.Tables["Button"]));
            if ((this.tableButton != null)) {
                this.tableButton.InitVars();
            }
            this.tableStrings = ((StringsDataTable)(base.Tables["Strings"]));
            if ((this.tableStrings != null)) {
                this.tableStrings.InitVars();
            }
            this.tableStringValue = ((StringValueDataTable)(base.Tables["StringValue"]));
            if ((this.tableStringValue != null)) {
                this.tableStringValue.InitVars();
            }
            this.tableIncludeFilePositions = ((IncludeFilePositionsDataTable)(base.Tables["IncludeFilePositions"]));
            if ((this.tableIncludeFilePositions != null)) {
                this.tableIncludeFilePositions.InitVars();
            }
            this.tableIncludeFile = ((IncludeFileDataTable)(base.Tables["IncludeFile"]));
            if ((this.tableIncludeFile != null)) {
                this.tableIncludeFile.InitVars();
            }
            this.tableTopicTextLayout = ((TopicTextLayoutDataTable)(base.Tables["TopicTextLayout"]));
            if ((this.tableTopicTextLayout != null)) {
                this.tableTopicTextLayout.InitVars();
            }
            this.tableMenu = ((MenuDataTable)(base.Tables["Menu"]));
            if ((this.tableMenu != null)) {
                this.tableMenu.InitVars();
            }
            this.tableHighlight = ((HighlightDataTable)(base.Tables["Highlight"]));
            if ((this.tableHighlight != null)) {
                this.tableHighlight.InitVars();
            }
            this.tableBreadcrumbs = ((BreadcrumbsDataTable)(base.Tables["Breadcrumbs"]));
            if ((this.tableBreadcrumbs != null)) {
                this.tableBreadcrumbs.InitVars();
            }
            this.tableAltPictureStrings = ((AltPictureStringsDataTable)(base.Tables["AltPictureStrings"]));
            if ((this.tableAltPictureStrings != null)) {
                this.tableAltPictureStrings.InitVars();
            }
            this.tableHotSpotTitles = ((HotSpotTitlesDataTable)(base.Tables["HotSpotTitles"]));
            if ((this.tableHotSpotTitles != null)) {
                this.tableHotSpotTitles.InitVars();
            }
            this.tableOtherAccessibilityStrings = ((OtherAccessibilityStringsDataTable)(base.Tables["OtherAccessibilityStrings"]));
            if ((this.tableOtherAccessibilityStrings != null)) {
                this.tableOtherAccessibilityStrings.InitVars();
            }
            this.tableFramePosition = ((FramePositionDataTable)(base.Tables["FramePosition"]));
            if ((this.tableFramePosition != null)) {
                this.tableFramePosition.InitVars();
            }
            this.tableSizeType = ((SizeTypeDataTable)(base.Tables["SizeType"]));
            if ((this.tableSizeType != null)) {
                this.tableSizeType.InitVars();
            }
            this.tableAlignment = ((AlignmentDataTable)(base.Tables["Alignment"]));
            if ((this.tableAlignment != null)) {
                this.tableAlignment.InitVars();
            }
            this.tableBackgroundRepeat = ((BackgroundRepeatDataTable)(base.Tables["BackgroundRepeat"]));
            if ((this.tableBackgroundRepeat != null)) {
                this.tableBackgroundRepeat.InitVars();
            }
            this.tableCommandStyle = ((CommandStyleDataTable)(base.Tables["CommandStyle"]));
            if ((this.tableCommandStyle != null)) {
                this.tableCommandStyle.InitVars();
            }
            this.relationToolBarButtonsGroup = this.Relations["ToolBarButtonsGroup"];
            this.relationCommandButtons = this.Relations["CommandButtons"];
            this.relationButtonsGroupButtons = this.Relations["ButtonsGroupButtons"];
            this.relationStringsStringValue = this.Relations["StringsStringValue"];
            this.relationIncludeFilePositionsIncludeFile = this.Relations["IncludeFilePositionsIncludeFile"];
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "Data";
            this.Prefix = "";
            this.Namespace = "http://veltenor.com/Data.xsd";
            this.EnforceConstraints = true;
            this.tableProperties = new PropertiesDataTable();
            base.Tables.Add(this.tableProperties);
            this.tableInternal = new InternalDataTable();
            base.Tables.Add(this.tableInternal);
            this.tableGlobals = new GlobalsDataTable();
            base.Tables.Add(this.tableGlobals);
            this.tableWindows = new WindowsDataTable();
            base.Tables.Add(this.tableWindows);
            this.tableMessage = new MessageDataTable();
            base.Tables.Add(this.tableMessage);
            this.tableLayout = new LayoutDataTable();
            base.Tables.Add(this.tableLayout);
            this.tableBackground = new BackgroundDataTable();
            base.Tables.Add(this.tableBackground);
            this.tableCommand = new CommandDataTable();
            base.Tables.Add(this.tableCommand);
            this.tableToolBar = new ToolBarDataTable();
            base.Tables.Add(this.tableToolBar);
            this.tableButtonsGroup = new ButtonsGroupDataTable();
            base.Tables.Add(this.tableButtonsGroup);
            this.tableButton = new ButtonDataTable();
            base.Tables.Add(this.tableButton);
            this.tableStrings = new StringsDataTable();
            base.Tables.Add(this.tableStrings);
            this.tableStringValue = new StringValueDataTable();
            base.Tables.Add(this.tableStringValue);
            this.tableIncludeFilePositions = new IncludeFilePositionsDataTable();
            base.Tables.Add(this.tableIncludeFilePositions);
            this.tableIncludeFile = new IncludeFileDataTable();
            base.Tables.Add(this.tableIncludeFile);
            this.tableTopicTextLayout = new TopicTextLayoutDataTable();
            base.Tables.Add(this.tableTopicTextLayout);
            this.tableMenu = new MenuDataTable();
            base.Tables.Add(this.tableMenu);
            this.tableHighlight = new HighlightDataTable();
            base.Tables.Add(this.tableHighlight);
            this.tableBreadcrumbs = new BreadcrumbsDataTable();
            base.Tables.Add(this.tableBreadcrumbs);
            this.tableAltPictureStrings = new AltPictureStringsDataTable();
            base.Tables.Add(this.tableAltPictureStrings);
            this.tableHotSpotTitles = new HotSpotTitlesDataTable();
            base.Tables.Add(this.tableHotSpotTitles);
            this.tableOtherAccessibilityStrings = new OtherAccessibilityStringsDataTable();
            base.Tables.Add(this.tableOtherAccessibilityStrings);
            this.tableFramePosition = new FramePositionDataTable();
            base.Tables.Add(this.tableFramePosition);
            this.tableSizeType = new SizeTypeDataTable();
            base.Tables.Add(this.tableSizeType);
            this.tableAlignment = new AlignmentDataTable();
            base.Tables.Add(this.tableAlignment);
            this.tableBackgroundRepeat = new BackgroundRepeatDataTable();
            base.Tables.Add(this.tableBackgroundRepeat);
            this.tableCommandStyle = new CommandStyleDataTable();
            base.Tables.Add(this.tableCommandStyle);
            this.relationToolBarButtonsGroup = new global::System.Data.DataRelation("ToolBarButtonsGroup", new global::System.Data.DataColumn[] {
                        this.tableToolBar.NameColumn}, new global::System.Data.DataColumn[] {
                        this.tableButtonsGroup.ToolbarColumn}, false);
            this.Relations.Add(this.relationToolBarButtonsGroup);
            this.relationCommandButtons = new global::System.Data.DataRelation("CommandButtons", new global::System.Data.DataColumn[] {
                        this.tableCommand.NodeColumn}, new global::System.Data.DataColumn[] {
                        this.tableButton.NameColumn}, false);
            this.Relations.Add(this.relationCommandButtons);
            this.relationButtonsGroupButtons = new global::System.Data.DataRelation("ButtonsGroupButtons", new global::System.Data.DataColumn[] {
                        this.tableButtonsGroup.NameColumn}, new global::System.Data.DataColumn[] {
                        this.tableButton.GroupColumn}, false);
            this.Relations.Add(this.relationButtonsGroupButtons);
            this.relationStringsStringValue = new global::System.Data.DataRelation("StringsStringValue", new global::System.Data.DataColumn[] {
                        this.tableStrings.NameColumn}, new global::System.Data.DataColumn[] {
                        this.tableStringValue.NodeColumn}, false);
            this.Relations.Add(this.relationStringsStringValue);
            this.relationIncludeFilePositionsIncludeFile = new global::System.Data.DataRelation("IncludeFilePositionsIncludeFile", new global::System.Data.DataColumn[] {
                        this.tableIncludeFilePositions.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIncludeFile.PositionColumn}, false);
            this.Relations.Add(this.relationIncludeFilePositionsIncludeFile);
        }

        public partial class PropertiesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            private PropertiesRowChangeEventHandler PropertiesRowChangingEvent;
            private PropertiesRowChangeEventHandler PropertiesRowChangedEvent;
            private PropertiesRowChangeEventHandler PropertiesRowDeletingEvent;
            private PropertiesRowChangeEventHandler PropertiesRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesDataTable() {
                this.TableName = "Properties";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertiesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesRow this[int index] {
                get {
                    return ((PropertiesRow)(this.Rows[index]));
                }
            }
            public event PropertiesRowChangeEventHandler PropertiesRowChanging {
                add {
                    this.PropertiesRowChangingEvent += value;
                }
                remove {
                    this.PropertiesRowChangingEvent -= value;
                }
            }
            public event PropertiesRowChangeEventHandler PropertiesRowChanged {
                add {
                    this.PropertiesRowChangedEvent += value;
                }
                remove {
                    this.PropertiesRowChangedEvent -= value;
                }
            }
            public event PropertiesRowChangeEventHandler PropertiesRowDeleting {
                add {
                    this.PropertiesRowDeletingEvent += value;
                }
                remove {
                    this.PropertiesRowDeletingEvent -= value;
                }
            }
            public event PropertiesRowChangeEventHandler PropertiesRowDeleted {
                add {
                    this.PropertiesRowDeletedEvent += value;
                }
                remove {
                    this.PropertiesRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPropertiesRow(PropertiesRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesRow AddPropertiesRow(string Name, string Value) {
                PropertiesRow rowPropertiesRow = ((PropertiesRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Name,
                        Value};

                rowPropertiesRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPropertiesRow);
                return rowPropertiesRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesRow FindByName(string Name) {
                return ((PropertiesRow)(this.Rows.Find(new object[] {
                            Name})));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                PropertiesDataTable cln = ((PropertiesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PropertiesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKProperties", new global::System.Data.DataColumn[] {
                            this.columnName}, true));
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesRow NewPropertiesRow() {
                return ((PropertiesRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PropertiesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PropertiesRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PropertiesRowChangingEvent != null)) {
                    this.PropertiesRowChangingEvent(this, new PropertiesRowChangeEvent(((PropertiesRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PropertiesRowChangedEvent != null)) {
                    this.PropertiesRowChangedEvent(this, new PropertiesRowChangeEvent(((PropertiesRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PropertiesRowDeletingEvent != null)) {
                    this.PropertiesRowDeletingEvent(this, new PropertiesRowChangeEvent(((PropertiesRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PropertiesRowDeletedEvent != null)) {
                    this.PropertiesRowDeletedEvent(this, new PropertiesRowChangeEvent(((PropertiesRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePropertiesRow(PropertiesRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void PropertiesRowChangeEventHandler(object sender, PropertiesRowChangeEvent e);

        public class PropertiesRowChangeEvent : global::System.EventArgs {
            private PropertiesRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesRowChangeEvent(PropertiesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class InternalDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnPredefined;
            private InternalRowChangeEventHandler InternalRowChangingEvent;
            private InternalRowChangeEventHandler InternalRowChangedEvent;
            private InternalRowChangeEventHandler InternalRowDeletingEvent;
            private InternalRowChangeEventHandler InternalRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InternalDataTable() {
                this.TableName = "Internal";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InternalDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PredefinedColumn {
                get {
                    return this.columnPredefined;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InternalRow this[int index] {
                get {
                    return ((InternalRow)(this.Rows[index]));
                }
            }
            public event InternalRowChangeEventHandler InternalRowChanging {
                add {
                    this.InternalRowChangingEvent += value;
                }
                remove {
                    this.InternalRowChangingEvent -= value;
                }
            }
            public event InternalRowChangeEventHandler InternalRowChanged {
                add {
                    this.InternalRowChangedEvent += value;
                }
                remove {
                    this.InternalRowChangedEvent -= value;
                }
            }
            public event InternalRowChangeEventHandler InternalRowDeleting {
                add {
                    this.InternalRowDeletingEvent += value;
                }
                remove {
                    this.InternalRowDeletingEvent -= value;
                }
            }
            public event InternalRowChangeEventHandler InternalRowDeleted {
                add {
                    this.InternalRowDeletedEvent += value;
                }
                remove {
                    this.InternalRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddInternalRow(InternalRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InternalRow AddInternalRow(bool Predefined) {
                InternalRow rowInternalRow = ((InternalRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Predefined};

                rowInternalRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowInternalRow);
                return rowInternalRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                InternalDataTable cln = ((InternalDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new InternalDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPredefined = base.Columns["Predefined"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPredefined = new global::System.Data.DataColumn("Predefined", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPredefined);
                this.columnPredefined.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InternalRow NewInternalRow() {
                return ((InternalRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InternalRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(InternalRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.InternalRowChangingEvent != null)) {
                    this.InternalRowChangingEvent(this, new InternalRowChangeEvent(((InternalRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.InternalRowChangedEvent != null)) {
                    this.InternalRowChangedEvent(this, new InternalRowChangeEvent(((InternalRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.InternalRowDeletingEvent != null)) {
                    this.InternalRowDeletingEvent(this, new InternalRowChangeEvent(((InternalRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.InternalRowDeletedEvent != null)) {
                    this.InternalRowDeletedEvent(this, new InternalRowChangeEvent(((InternalRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveInternalRow(InternalRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void InternalRowChangeEventHandler(object sender, InternalRowChangeEvent e);

        public class InternalRowChangeEvent : global::System.EventArgs {
            private InternalRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InternalRowChangeEvent(InternalRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InternalRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class GlobalsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnBodyBackgroundColor;
            private global::System.Data.DataColumn columnUseBodyBackgroundColor;
            private global::System.Data.DataColumn columnEMailSubject;
            private global::System.Data.DataColumn columnBorderMargin;
            private global::System.Data.DataColumn columnTopicMargin;
            private GlobalsRowChangeEventHandler GlobalsRowChangingEvent;
            private GlobalsRowChangeEventHandler GlobalsRowChangedEvent;
            private GlobalsRowChangeEventHandler GlobalsRowDeletingEvent;
            private GlobalsRowChangeEventHandler GlobalsRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GlobalsDataTable() {
                this.TableName = "Globals";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GlobalsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BodyBackgroundColorColumn {
                get {
                    return this.columnBodyBackgroundColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseBodyBackgroundColorColumn {
                get {
                    return this.columnUseBodyBackgroundColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EMailSubjectColumn {
                get {
                    return this.columnEMailSubject;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BorderMarginColumn {
                get {
                    return this.columnBorderMargin;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TopicMarginColumn {
                get {
                    return this.columnTopicMargin;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GlobalsRow this[int index] {
                get {
                    return ((GlobalsRow)(this.Rows[index]));
                }
            }
            public event GlobalsRowChangeEventHandler GlobalsRowChanging {
                add {
                    this.GlobalsRowChangingEvent += value;
                }
                remove {
                    this.GlobalsRowChangingEvent -= value;
                }
            }
            public event GlobalsRowChangeEventHandler GlobalsRowChanged {
                add {
                    this.GlobalsRowChangedEvent += value;
                }
                remove {
                    this.GlobalsRowChangedEvent -= value;
                }
            }
            public event GlobalsRowChangeEventHandler GlobalsRowDeleting {
                add {
                    this.GlobalsRowDeletingEvent += value;
                }
                remove {
                    this.GlobalsRowDeletingEvent -= value;
                }
            }
            public event GlobalsRowChangeEventHandler GlobalsRowDeleted {
                add {
                    this.GlobalsRowDeletedEvent += value;
                }
                remove {
                    this.GlobalsRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddGlobalsRow(GlobalsRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GlobalsRow AddGlobalsRow(string BodyBackgroundColor, bool UseBodyBackgroundColor, string EMailSubject, long BorderMargin, long TopicMargin) {
                GlobalsRow rowGlobalsRow = ((GlobalsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        BodyBackgroundColor,
                        UseBodyBackgroundColor,
                        EMailSubject,
                        BorderMargin,
                        TopicMargin};

                rowGlobalsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowGlobalsRow);
                return rowGlobalsRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                GlobalsDataTable cln = ((GlobalsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new GlobalsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBodyBackgroundColor = base.Columns["BodyBackgroundColor"];
                this.columnUseBodyBackgroundColor = base.Columns["UseBodyBackgroundColor"];
                this.columnEMailSubject = base.Columns["EMailSubject"];
                this.columnBorderMargin = base.Columns["BorderMargin"];
                this.columnTopicMargin = base.Columns["TopicMargin"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBodyBackgroundColor = new global::System.Data.DataColumn("BodyBackgroundColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBodyBackgroundColor);
                this.columnUseBodyBackgroundColor = new global::System.Data.DataColumn("UseBodyBackgroundColor", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseBodyBackgroundColor);
                this.columnEMailSubject = new global::System.Data.DataColumn("EMailSubject", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnEMailSubject);
                this.columnBorderMargin = new global::System.Data.DataColumn("BorderMargin", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBorderMargin);
                this.columnTopicMargin = new global::System.Data.DataColumn("TopicMargin", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTopicMargin);
                this.columnBodyBackgroundColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseBodyBackgroundColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnEMailSubject.Namespace = "http://veltenor.com/Data.xsd";
                this.columnBorderMargin.Namespace = "http://veltenor.com/Data.xsd";
                this.columnTopicMargin.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GlobalsRow NewGlobalsRow() {
                return ((GlobalsRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new GlobalsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(GlobalsRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.GlobalsRowChangingEvent != null)) {
                    this.GlobalsRowChangingEvent(this, new GlobalsRowChangeEvent(((GlobalsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.GlobalsRowChangedEvent != null)) {
                    this.GlobalsRowChangedEvent(this, new GlobalsRowChangeEvent(((GlobalsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.GlobalsRowDeletingEvent != null)) {
                    this.GlobalsRowDeletingEvent(this, new GlobalsRowChangeEvent(((GlobalsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.GlobalsRowDeletedEvent != null)) {
                    this.GlobalsRowDeletedEvent(this, new GlobalsRowChangeEvent(((GlobalsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveGlobalsRow(GlobalsRow row) {
                this.Rows.Remove(row);
            }
        }

        public partial class GlobalsRow : global::System.Data.DataRow {
            private GlobalsDataTable tableGlobals;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GlobalsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGlobals = ((GlobalsDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BodyBackgroundColor {
                get {
                    try {
                        return ((string)(this[this.tableGlobals.BodyBackgroundColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BodyBackgroundColor\' in table \'Globals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobals.BodyBackgroundColorColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseBodyBackgroundColor {
                get {
                    try {
                        return ((bool)(this[this.tableGlobals.UseBodyBackgroundColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseBodyBackgroundColor\' in table \'Globals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobals.UseBodyBackgroundColorColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EMailSubject {
                get {
                    try {
                        return ((string)(this[this.tableGlobals.EMailSubjectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EMailSubject\' in table \'Globals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobals.EMailSubjectColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long BorderMargin {
                get {
                    try {
                        return ((long)(this[this.tableGlobals.BorderMarginColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BorderMargin\' in table \'Globals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobals.BorderMarginColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long TopicMargin {
                get {
                    try {
                        return ((long)(this[this.tableGlobals.TopicMarginColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TopicMargin\' in table \'Globals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobals.TopicMarginColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBodyBackgroundColorNull() {
                return this.IsNull(this.tableGlobals.BodyBackgroundColorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBodyBackgroundColorNull() {
                this[this.tableGlobals.BodyBackgroundColorColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseBodyBackgroundColorNull() {
                return this.IsNull(this.tableGlobals.UseBodyBackgroundColorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseBodyBackgroundColorNull() {
                this[this.tableGlobals.UseBodyBackgroundColorColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEMailSubjectNull() {
                return this.IsNull(this.tableGlobals.EMailSubjectColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEMailSubjectNull() {
                this[this.tableGlobals.EMailSubjectColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBorderMarginNull() {
                return this.IsNull(this.tableGlobals.BorderMarginColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBorderMarginNull() {
                this[this.tableGlobals.BorderMarginColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTopicMarginNull() {
                return this.IsNull(this.tableGlobals.TopicMarginColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTopicMarginNull() {
                this[this.tableGlobals.TopicMarginColumn] = global::System.Convert.DBNull;
            }
        }

        public delegate void GlobalsRowChangeEventHandler(object sender, GlobalsRowChangeEvent e);

        public class GlobalsRowChangeEvent : global::System.EventArgs {
            private GlobalsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GlobalsRowChangeEvent(GlobalsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GlobalsRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class WindowsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            private WindowsRowChangeEventHandler WindowsRowChangingEvent;
            private WindowsRowChangeEventHandler WindowsRowChangedEvent;
            private WindowsRowChangeEventHandler WindowsRowDeletingEvent;
            private WindowsRowChangeEventHandler WindowsRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WindowsDataTable() {
                this.TableName = "Windows";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WindowsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WindowsRow this[int index] {
                get {
                    return ((WindowsRow)(this.Rows[index]));
                }
            }
            public event WindowsRowChangeEventHandler WindowsRowChanging {
                add {
                    this.WindowsRowChangingEvent += value;
                }
                remove {
                    this.WindowsRowChangingEvent -= value;
                }
            }
            public event WindowsRowChangeEventHandler WindowsRowChanged {
                add {
                    this.WindowsRowChangedEvent += value;
                }
                remove {
                    this.WindowsRowChangedEvent -= value;
                }
            }
            public event WindowsRowChangeEventHandler WindowsRowDeleting {
                add {
                    this.WindowsRowDeletingEvent += value;
                }
                remove {
                    this.WindowsRowDeletingEvent -= value;
                }
            }
            public event WindowsRowChangeEventHandler WindowsRowDeleted {
                add {
                    this.WindowsRowDeletedEvent += value;
                }
                remove {
                    this.WindowsRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddWindowsRow(WindowsRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WindowsRow AddWindowsRow(string Name, string Value) {
                WindowsRow rowWindowsRow = ((WindowsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Name,
                        Value};

                rowWindowsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowWindowsRow);
                return rowWindowsRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WindowsRow FindByName(string Name) {
                return ((WindowsRow)(this.Rows.Find(new object[] {
                            Name})));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                WindowsDataTable cln = ((WindowsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new WindowsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKWindows", new global::System.Data.DataColumn[] {
                            this.columnName}, true));
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WindowsRow NewWindowsRow() {
                return ((WindowsRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WindowsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(WindowsRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.WindowsRowChangingEvent != null)) {
                    this.WindowsRowChangingEvent(this, new WindowsRowChangeEvent(((WindowsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.WindowsRowChangedEvent != null)) {
                    this.WindowsRowChangedEvent(this, new WindowsRowChangeEvent(((WindowsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.WindowsRowDeletingEvent != null)) {
                    this.WindowsRowDeletingEvent(this, new WindowsRowChangeEvent(((WindowsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.WindowsRowDeletedEvent != null)) {
                    this.WindowsRowDeletedEvent(this, new WindowsRowChangeEvent(((WindowsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveWindowsRow(WindowsRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void WindowsRowChangeEventHandler(object sender, WindowsRowChangeEvent e);

        public class WindowsRowChangeEvent : global::System.EventArgs {
            private WindowsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WindowsRowChangeEvent(WindowsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WindowsRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class MessageDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnWindows;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnCaption;
            private global::System.Data.DataColumn columnValue;
            private MessageRowChangeEventHandler MessageRowChangingEvent;
            private MessageRowChangeEventHandler MessageRowChangedEvent;
            private MessageRowChangeEventHandler MessageRowDeletingEvent;
            private MessageRowChangeEventHandler MessageRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageDataTable() {
                this.TableName = "Message";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MessageDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WindowsColumn {
                get {
                    return this.columnWindows;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CaptionColumn {
                get {
                    return this.columnCaption;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageRow this[int index] {
                get {
                    return ((MessageRow)(this.Rows[index]));
                }
            }
            public event MessageRowChangeEventHandler MessageRowChanging {
                add {
                    this.MessageRowChangingEvent += value;
                }
                remove {
                    this.MessageRowChangingEvent -= value;
                }
            }
            public event MessageRowChangeEventHandler MessageRowChanged {
                add {
                    this.MessageRowChangedEvent += value;
                }
                remove {
                    this.MessageRowChangedEvent -= value;
                }
            }
            public event MessageRowChangeEventHandler MessageRowDeleting {
                add {
                    this.MessageRowDeletingEvent += value;
                }
                remove {
                    this.MessageRowDeletingEvent -= value;
                }
            }
            public event MessageRowChangeEventHandler MessageRowDeleted {
                add {
                    this.MessageRowDeletedEvent += value;
                }
                remove {
                    this.MessageRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddMessageRow(MessageRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageRow AddMessageRow(string Windows, string Name, string Caption, string Value) {
                MessageRow rowMessageRow = ((MessageRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Windows,
                        Name,
                        Caption,
                        Value};

                rowMessageRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowMessageRow);
                return rowMessageRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                MessageDataTable cln = ((MessageDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new MessageDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnWindows = base.Columns["Windows"];
                this.columnName = base.Columns["Name"];
                this.columnCaption = base.Columns["Caption"];
                this.columnValue = base.Columns["Value"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnWindows = new global::System.Data.DataColumn("Windows", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWindows);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnCaption = new global::System.Data.DataColumn("Caption", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCaption);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnWindows.Namespace = "http://veltenor.com/Data.xsd";
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnCaption.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageRow NewMessageRow() {
                return ((MessageRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MessageRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(MessageRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.MessageRowChangingEvent != null)) {
                    this.MessageRowChangingEvent(this, new MessageRowChangeEvent(((MessageRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.MessageRowChangedEvent != null)) {
                    this.MessageRowChangedEvent(this, new MessageRowChangeEvent(((MessageRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.MessageRowDeletingEvent != null)) {
                    this.MessageRowDeletingEvent(this, new MessageRowChangeEvent(((MessageRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.MessageRowDeletedEvent != null)) {
                    this.MessageRowDeletedEvent(this, new MessageRowChangeEvent(((MessageRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveMessageRow(MessageRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void MessageRowChangeEventHandler(object sender, MessageRowChangeEvent e);

        public class MessageRowChangeEvent : global::System.EventArgs {
            private MessageRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageRowChangeEvent(MessageRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class LayoutDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnNode;
            private global::System.Data.DataColumn columnLocation;
            private global::System.Data.DataColumn columnHeight;
            private global::System.Data.DataColumn columnHeightType;
            private global::System.Data.DataColumn columnNonscrolling;
            private global::System.Data.DataColumn columnAlignment;
            private global::System.Data.DataColumn columnIncludeTitle;
            private global::System.Data.DataColumn columnWidth;
            private global::System.Data.DataColumn columnWidthType;
            private global::System.Data.DataColumn columnHighlightUse;
            private global::System.Data.DataColumn columnHighlightColor;
            private LayoutRowChangeEventHandler LayoutRowChangingEvent;
            private LayoutRowChangeEventHandler LayoutRowChangedEvent;
            private LayoutRowChangeEventHandler LayoutRowDeletingEvent;
            private LayoutRowChangeEventHandler LayoutRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LayoutDataTable() {
                this.TableName = "Layout";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LayoutDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NodeColumn {
                get {
                    return this.columnNode;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LocationColumn {
                get {
                    return this.columnLocation;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HeightColumn {
                get {
                    return this.columnHeight;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HeightTypeColumn {
                get {
                    return this.columnHeightType;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NonscrollingColumn {
                get {
                    return this.columnNonscrolling;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AlignmentColumn {
                get {
                    return this.columnAlignment;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IncludeTitleColumn {
                get {
                    return this.columnIncludeTitle;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WidthColumn {
                get {
                    return this.columnWidth;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WidthTypeColumn {
                get {
                    return this.columnWidthType;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HighlightUseColumn {
                get {
                    return this.columnHighlightUse;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HighlightColorColumn {
                get {
                    return this.columnHighlightColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LayoutRow this[int index] {
                get {
                    return ((LayoutRow)(this.Rows[index]));
                }
            }
            public event LayoutRowChangeEventHandler LayoutRowChanging {
                add {
                    this.LayoutRowChangingEvent += value;
                }
                remove {
                    this.LayoutRowChangingEvent -= value;
                }
            }
            public event LayoutRowChangeEventHandler LayoutRowChanged {
                add {
                    this.LayoutRowChangedEvent += value;
                }
                remove {
                    this.LayoutRowChangedEvent -= value;
                }
            }
            public event LayoutRowChangeEventHandler LayoutRowDeleting {
                add {
                    this.LayoutRowDeletingEvent += value;
                }
                remove {
                    this.LayoutRowDeletingEvent -= value;
                }
            }
            public event LayoutRowChangeEventHandler LayoutRowDeleted {
                add {
                    this.LayoutRowDeletedEvent += value;
                }
                remove {
                    this.LayoutRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddLayoutRow(LayoutRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LayoutRow AddLayoutRow(string Node, int Location, string Height, string HeightType, bool Nonscrolling, string Alignment, bool IncludeTitle, string Width, string WidthType, bool HighlightUse, string HighlightColor) {
                LayoutRow rowLayoutRow = ((LayoutRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Node,
                        Location,
                        Height,
                        HeightType,
                        Nonscrolling,
                        Alignment,
                        IncludeTitle,
                        Width,
                        WidthType,
                        HighlightUse,
                        HighlightColor};

                rowLayoutRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowLayoutRow);
                return rowLayoutRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LayoutRow FindByNode(string Node) {
                return ((LayoutRow)(this.Rows.Find(new object[] {
                            Node})));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                LayoutDataTable cln = ((LayoutDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new LayoutDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnNode = base.Columns["Node"];
                this.columnLocation = base.Columns["Location"];
                this.columnHeight = base.Columns["Height"];
                this.columnHeightType = base.Columns["HeightType"];
                this.columnNonscrolling = base.Columns["Nonscrolling"];
                this.columnAlignment = base.Columns["Alignment"];
                this.columnIncludeTitle = base.Columns["IncludeTitle"];
                this.columnWidth = base.Columns["Width"];
                this.columnWidthType = base.Columns["WidthType"];
                this.columnHighlightUse = base.Columns["HighlightUse"];
                this.columnHighlightColor = base.Columns["HighlightColor"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnNode = new global::System.Data.DataColumn("Node", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNode);
                this.columnLocation = new global::System.Data.DataColumn("Location", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLocation);
                this.columnHeight = new global::System.Data.DataColumn("Height", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHeight);
                this.columnHeightType = new global::System.Data.DataColumn("HeightType", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHeightType);
                this.columnNonscrolling = new global::System.Data.DataColumn("Nonscrolling", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNonscrolling);
                this.columnAlignment = new global::System.Data.DataColumn("Alignment", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAlignment);
                this.columnIncludeTitle = new global::System.Data.DataColumn("IncludeTitle", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnIncludeTitle);
                this.columnWidth = new global::System.Data.DataColumn("Width", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWidth);
                this.columnWidthType = new global::System.Data.DataColumn("WidthType", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWidthType);
                this.columnHighlightUse = new global::System.Data.DataColumn("HighlightUse", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHighlightUse);
                this.columnHighlightColor = new global::System.Data.DataColumn("HighlightColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHighlightColor);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKLayout", new global::System.Data.DataColumn[] {
                            this.columnNode}, true));
                this.columnNode.AllowDBNull = false;
                this.columnNode.Unique = true;
                this.columnNode.Namespace = "http://veltenor.com/Data.xsd";
                this.columnLocation.Namespace = "http://veltenor.com/Data.xsd";
                this.columnHeight.Namespace = "http://veltenor.com/Data.xsd";
                this.columnHeightType.Namespace = "http://veltenor.com/Data.xsd";
                this.columnNonscrolling.Namespace = "http://veltenor.com/Data.xsd";
                this.columnAlignment.Namespace = "http://veltenor.com/Data.xsd";
                this.columnIncludeTitle.Namespace = "http://veltenor.com/Data.xsd";
                this.columnWidth.Namespace = "http://veltenor.com/Data.xsd";
                this.columnWidthType.Namespace = "http://veltenor.com/Data.xsd";
                this.columnHighlightUse.Namespace = "http://veltenor.com/Data.xsd";
                this.columnHighlightColor.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LayoutRow NewLayoutRow() {
                return ((LayoutRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LayoutRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(LayoutRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.LayoutRowChangingEvent != null)) {
                    this.LayoutRowChangingEvent(this, new LayoutRowChangeEvent(((LayoutRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.LayoutRowChangedEvent != null)) {
                    this.LayoutRowChangedEvent(this, new LayoutRowChangeEvent(((LayoutRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.LayoutRowDeletingEvent != null)) {
                    this.LayoutRowDeletingEvent(this, new LayoutRowChangeEvent(((LayoutRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.LayoutRowDeletedEvent != null)) {
                    this.LayoutRowDeletedEvent(this, new LayoutRowChangeEvent(((LayoutRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveLayoutRow(LayoutRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void LayoutRowChangeEventHandler(object sender, LayoutRowChangeEvent e);

        public class LayoutRowChangeEvent : global::System.EventArgs {
            private LayoutRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LayoutRowChangeEvent(LayoutRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LayoutRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class BackgroundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnNode;
            private global::System.Data.DataColumn columnInherit;
            private global::System.Data.DataColumn columnUseColor;
            private global::System.Data.DataColumn columnColor;
            private global::System.Data.DataColumn columnUsePicture;
            private global::System.Data.DataColumn columnPicture;
            private global::System.Data.DataColumn columnRepeat;
            private global::System.Data.DataColumn columnOnlyBody;
            private global::System.Data.DataColumn columnUseBtnColor;
            private global::System.Data.DataColumn columnBtnColor;
            private BackgroundRowChangeEventHandler BackgroundRowChangingEvent;
            private BackgroundRowChangeEventHandler BackgroundRowChangedEvent;
            private BackgroundRowChangeEventHandler BackgroundRowDeletingEvent;
            private BackgroundRowChangeEventHandler BackgroundRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundDataTable() {
                this.TableName = "Background";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BackgroundDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NodeColumn {
                get {
                    return this.columnNode;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InheritColumn {
                get {
                    return this.columnInherit;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseColorColumn {
                get {
                    return this.columnUseColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColorColumn {
                get {
                    return this.columnColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UsePictureColumn {
                get {
                    return this.columnUsePicture;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PictureColumn {
                get {
                    return this.columnPicture;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RepeatColumn {
                get {
                    return this.columnRepeat;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OnlyBodyColumn {
                get {
                    return this.columnOnlyBody;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseBtnColorColumn {
                get {
                    return this.columnUseBtnColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BtnColorColumn {
                get {
                    return this.columnBtnColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRow this[int index] {
                get {
                    return ((BackgroundRow)(this.Rows[index]));
                }
            }
            public event BackgroundRowChangeEventHandler BackgroundRowChanging {
                add {
                    this.BackgroundRowChangingEvent += value;
                }
                remove {
                    this.BackgroundRowChangingEvent -= value;
                }
            }
            public event BackgroundRowChangeEventHandler BackgroundRowChanged {
                add {
                    this.BackgroundRowChangedEvent += value;
                }
                remove {
                    this.BackgroundRowChangedEvent -= value;
                }
            }
            public event BackgroundRowChangeEventHandler BackgroundRowDeleting {
                add {
                    this.BackgroundRowDeletingEvent += value;
                }
                remove {
                    this.BackgroundRowDeletingEvent -= value;
                }
            }
            public event BackgroundRowChangeEventHandler BackgroundRowDeleted {
                add {
                    this.BackgroundRowDeletedEvent += value;
                }
                remove {
                    this.BackgroundRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddBackgroundRow(BackgroundRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRow AddBackgroundRow(string Node, bool Inherit, bool UseColor, string Color, bool UsePicture, string Picture, string Repeat, bool OnlyBody, bool UseBtnColor, string BtnColor) {
                BackgroundRow rowBackgroundRow = ((BackgroundRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Node,
                        Inherit,
                        UseColor,
                        Color,
                        UsePicture,
                        Picture,
                        Repeat,
                        OnlyBody,
                        UseBtnColor,
                        BtnColor};

                rowBackgroundRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowBackgroundRow);
                return rowBackgroundRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRow FindByNode(string Node) {
                return ((BackgroundRow)(this.Rows.Find(new object[] {
                            Node})));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                BackgroundDataTable cln = ((BackgroundDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new BackgroundDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnNode = base.Columns["Node"];
                this.columnInherit = base.Columns["Inherit"];
                this.columnUseColor = base.Columns["UseColor"];
                this.columnColor = base.Columns["Color"];
                this.columnUsePicture = base.Columns["UsePicture"];
                this.columnPicture = base.Columns["Picture"];
                this.columnRepeat = base.Columns["Repeat"];
                this.columnOnlyBody = base.Columns["OnlyBody"];
                this.columnUseBtnColor = base.Columns["UseBtnColor"];
                this.columnBtnColor = base.Columns["BtnColor"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnNode = new global::System.Data.DataColumn("Node", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNode);
                this.columnInherit = new global::System.Data.DataColumn("Inherit", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInherit);
                this.columnUseColor = new global::System.Data.DataColumn("UseColor", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseColor);
                this.columnColor = new global::System.Data.DataColumn("Color", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnColor);
                this.columnUsePicture = new global::System.Data.DataColumn("UsePicture", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUsePicture);
                this.columnPicture = new global::System.Data.DataColumn("Picture", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPicture);
                this.columnRepeat = new global::System.Data.DataColumn("Repeat", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRepeat);
                this.columnOnlyBody = new global::System.Data.DataColumn("OnlyBody", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnOnlyBody);
                this.columnUseBtnColor = new global::System.Data.DataColumn("UseBtnColor", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseBtnColor);
                this.columnBtnColor = new global::System.Data.DataColumn("BtnColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBtnColor);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKBackground", new global::System.Data.DataColumn[] {
                            this.columnNode}, true));
                this.columnNode.AllowDBNull = false;
                this.columnNode.Unique = true;
                this.columnNode.Namespace = "http://veltenor.com/Data.xsd";
                this.columnInherit.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUsePicture.Namespace = "http://veltenor.com/Data.xsd";
                this.columnPicture.Namespace = "http://veltenor.com/Data.xsd";
                this.columnRepeat.Namespace = "http://veltenor.com/Data.xsd";
                this.columnOnlyBody.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseBtnColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnBtnColor.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRow NewBackgroundRow() {
                return ((BackgroundRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BackgroundRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(BackgroundRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.BackgroundRowChangingEvent != null)) {
                    this.BackgroundRowChangingEvent(this, new BackgroundRowChangeEvent(((BackgroundRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.BackgroundRowChangedEvent != null)) {
                    this.BackgroundRowChangedEvent(this, new BackgroundRowChangeEvent(((BackgroundRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.BackgroundRowDeletingEvent != null)) {
                    this.BackgroundRowDeletingEvent(this, new BackgroundRowChangeEvent(((BackgroundRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.BackgroundRowDeletedEvent != null)) {
                    this.BackgroundRowDeletedEvent(this, new BackgroundRowChangeEvent(((BackgroundRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveBackgroundRow(BackgroundRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void BackgroundRowChangeEventHandler(object sender, BackgroundRowChangeEvent e);

        public class BackgroundRowChangeEvent : global::System.EventArgs {
            private BackgroundRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRowChangeEvent(BackgroundRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class CommandDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnNode;
            private global::System.Data.DataColumn columnStyle;
            private global::System.Data.DataColumn columnUseSystem;
            private global::System.Data.DataColumn columnVisited;
            private global::System.Data.DataColumn columnUnvisited;
            private global::System.Data.DataColumn columnRollover;
            private global::System.Data.DataColumn columnOpenPicture;
            private global::System.Data.DataColumn columnClosePicture;
            private global::System.Data.DataColumn columnNormalPicture;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnVisitedColor;
            private global::System.Data.DataColumn columnUnvisitedColor;
            private global::System.Data.DataColumn columnRolloverColor;
            private global::System.Data.DataColumn columnNormal;
            private global::System.Data.DataColumn columnNormalColor;
            private global::System.Data.DataColumn columnInheritName;
            private global::System.Data.DataColumn columnButtonStyle;
            private global::System.Data.DataColumn columnCustom;
            private global::System.Data.DataColumn columnAction;
            private CommandRowChangeEventHandler CommandRowChangingEvent;
            private CommandRowChangeEventHandler CommandRowChangedEvent;
            private CommandRowChangeEventHandler CommandRowDeletingEvent;
            private CommandRowChangeEventHandler CommandRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandDataTable() {
                this.TableName = "Command";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CommandDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NodeColumn {
                get {
                    return this.columnNode;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StyleColumn {
                get {
                    return this.columnStyle;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseSystemColumn {
                get {
                    return this.columnUseSystem;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VisitedColumn {
                get {
                    return this.columnVisited;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UnvisitedColumn {
                get {
                    return this.columnUnvisited;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RolloverColumn {
                get {
                    return this.columnRollover;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OpenPictureColumn {
                get {
                    return this.columnOpenPicture;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClosePictureColumn {
                get {
                    return this.columnClosePicture;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NormalPictureColumn {
                get {
                    return this.columnNormalPicture;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VisitedColorColumn {
                get {
                    return this.columnVisitedColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UnvisitedColorColumn {
                get {
                    return this.columnUnvisitedColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RolloverColorColumn {
                get {
                    return this.columnRolloverColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NormalColumn {
                get {
                    return this.columnNormal;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NormalColorColumn {
                get {
                    return this.columnNormalColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InheritNameColumn {
                get {
                    return this.columnInheritName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ButtonStyleColumn {
                get {
                    return this.columnButtonStyle;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CustomColumn {
                get {
                    return this.columnCustom;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ActionColumn {
                get {
                    return this.columnAction;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRow this[int index] {
                get {
                    return ((CommandRow)(this.Rows[index]));
                }
            }
            public event CommandRowChangeEventHandler CommandRowChanging {
                add {
                    this.CommandRowChangingEvent += value;
                }
                remove {
                    this.CommandRowChangingEvent -= value;
                }
            }
            public event CommandRowChangeEventHandler CommandRowChanged {
                add {
                    this.CommandRowChangedEvent += value;
                }
                remove {
                    this.CommandRowChangedEvent -= value;
                }
            }
            public event CommandRowChangeEventHandler CommandRowDeleting {
                add {
                    this.CommandRowDeletingEvent += value;
                }
                remove {
                    this.CommandRowDeletingEvent -= value;
                }
            }
            public event CommandRowChangeEventHandler CommandRowDeleted {
                add {
                    this.CommandRowDeletedEvent += value;
                }
                remove {
                    this.CommandRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCommandRow(CommandRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRow AddCommandRow(string Node, int Style, bool UseSystem, string Visited, string Unvisited, string Rollover, string OpenPicture, string ClosePicture, string NormalPicture, string Name, string VisitedColor, string UnvisitedColor, string RolloverColor, string Normal, string NormalColor, bool InheritName, int ButtonStyle, bool Custom, string Action) {
                CommandRow rowCommandRow = ((CommandRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Node,
                        Style,
                        UseSystem,
                        Visited,
                        Unvisited,
                        Rollover,
                        OpenPicture,
                        ClosePicture,
                        NormalPicture,
                        Name,
                        VisitedColor,
                        UnvisitedColor,
                        RolloverColor,
                        Normal,
                        NormalColor,
                        InheritName,
                        ButtonStyle,
                        Custom,
                        Action};

                rowCommandRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCommandRow);
                return rowCommandRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRow FindByNode(string Node) {
                return ((CommandRow)(this.Rows.Find(new object[] {
                            Node})));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CommandDataTable cln = ((CommandDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CommandDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnNode = base.Columns["Node"];
                this.columnStyle = base.Columns["Style"];
                this.columnUseSystem = base.Columns["UseSystem"];
                this.columnVisited = base.Columns["Visited"];
                this.columnUnvisited = base.Columns["Unvisited"];
                this.columnRollover = base.Columns["Rollover"];
                this.columnOpenPicture = base.Columns["OpenPicture"];
                this.columnClosePicture = base.Columns["ClosePicture"];
                this.columnNormalPicture = base.Columns["NormalPicture"];
                this.columnName = base.Columns["Name"];
                this.columnVisitedColor = base.Columns["VisitedColor"];
                this.columnUnvisitedColor = base.Columns["UnvisitedColor"];
                this.columnRolloverColor = base.Columns["RolloverColor"];
                this.columnNormal = base.Columns["Normal"];
                this.columnNormalColor = base.Columns["NormalColor"];
                this.columnInheritName = base.Columns["InheritName"];
                this.columnButtonStyle = base.Columns["ButtonStyle"];
                this.columnCustom = base.Columns["Custom"];
                this.columnAction = base.Columns["Action"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnNode = new global::System.Data.DataColumn("Node", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNode);
                this.columnStyle = new global::System.Data.DataColumn("Style", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStyle);
                this.columnUseSystem = new global::System.Data.DataColumn("UseSystem", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseSystem);
                this.columnVisited = new global::System.Data.DataColumn("Visited", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnVisited);
                this.columnUnvisited = new global::System.Data.DataColumn("Unvisited", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUnvisited);
                this.columnRollover = new global::System.Data.DataColumn("Rollover", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRollover);
                this.columnOpenPicture = new global::System.Data.DataColumn("OpenPicture", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnOpenPicture);
                this.columnClosePicture = new global::System.Data.DataColumn("ClosePicture", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnClosePicture);
                this.columnNormalPicture = new global::System.Data.DataColumn("NormalPicture", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNormalPicture);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnVisitedColor = new global::System.Data.DataColumn("VisitedColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnVisitedColor);
                this.columnUnvisitedColor = new global::System.Data.DataColumn("UnvisitedColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUnvisitedColor);
                this.columnRolloverColor = new global::System.Data.DataColumn("RolloverColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRolloverColor);
                this.columnNormal = new global::System.Data.DataColumn("Normal", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNormal);
                this.columnNormalColor = new global::System.Data.DataColumn("NormalColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNormalColor);
                this.columnInheritName = new global::System.Data.DataColumn("InheritName", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInheritName);
                this.columnButtonStyle = new global::System.Data.DataColumn("ButtonStyle", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnButtonStyle);
                this.columnCustom = new global::System.Data.DataColumn("Custom", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCustom);
                this.columnAction = new global::System.Data.DataColumn("Action", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAction);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKCommand", new global::System.Data.DataColumn[] {
                            this.columnNode}, true));
                this.columnNode.AllowDBNull = false;
                this.columnNode.Unique = true;
                this.columnNode.Namespace = "http://veltenor.com/Data.xsd";
                this.columnStyle.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseSystem.Namespace = "http://veltenor.com/Data.xsd";
                this.columnVisited.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUnvisited.Namespace = "http://veltenor.com/Data.xsd";
                this.columnRollover.Namespace = "http://veltenor.com/Data.xsd";
                this.columnOpenPicture.Namespace = "http://veltenor.com/Data.xsd";
                this.columnClosePicture.Namespace = "http://veltenor.com/Data.xsd";
                this.columnNormalPicture.Namespace = "http://veltenor.com/Data.xsd";
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnVisitedColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUnvisitedColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnRolloverColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnNormal.Namespace = "http://veltenor.com/Data.xsd";
                this.columnNormalColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnInheritName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnButtonStyle.Namespace = "http://veltenor.com/Data.xsd";
                this.columnCustom.Namespace = "http://veltenor.com/Data.xsd";
                this.columnAction.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRow NewCommandRow() {
                return ((CommandRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CommandRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CommandRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.CommandRowChangingEvent != null)) {
                    this.CommandRowChangingEvent(this, new CommandRowChangeEvent(((CommandRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.CommandRowChangedEvent != null)) {
                    this.CommandRowChangedEvent(this, new CommandRowChangeEvent(((CommandRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.CommandRowDeletingEvent != null)) {
                    this.CommandRowDeletingEvent(this, new CommandRowChangeEvent(((CommandRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.CommandRowDeletedEvent != null)) {
                    this.CommandRowDeletedEvent(this, new CommandRowChangeEvent(((CommandRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCommandRow(CommandRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void CommandRowChangeEventHandler(object sender, CommandRowChangeEvent e);

        public class CommandRowChangeEvent : global::System.EventArgs {
            private CommandRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRowChangeEvent(CommandRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class ToolBarDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnAppearance;
            private global::System.Data.DataColumn columnPosition;
            private global::System.Data.DataColumn columnToolbarHeight;
            private global::System.Data.DataColumn columnButtonHeight;
            private global::System.Data.DataColumn columnButtonWidth;
            private global::System.Data.DataColumn columnBorder;
            private global::System.Data.DataColumn columnBackgroundColor;
            private global::System.Data.DataColumn columnBackgroundPicture;
            private global::System.Data.DataColumn columnSelectedButtonColor;
            private global::System.Data.DataColumn columnUseBackgroundPicture;
            private global::System.Data.DataColumn columnUseBackgroundColor;
            private global::System.Data.DataColumn columnUseSelectedButtonColor;
            private global::System.Data.DataColumn columnUseHoverColor;
            private global::System.Data.DataColumn columnHoverColor;
            private global::System.Data.DataColumn columnSameAsBody;
            private global::System.Data.DataColumn columnNode;
            private global::System.Data.DataColumn columnUse3DButtons;
            private global::System.Data.DataColumn columnUseFixedButtonWidth;
            private global::System.Data.DataColumn columnBackgroundRepeat;
            private global::System.Data.DataColumn columnUseGradientBackground;
            private ToolBarRowChangeEventHandler ToolBarRowChangingEvent;
            private ToolBarRowChangeEventHandler ToolBarRowChangedEvent;
            private ToolBarRowChangeEventHandler ToolBarRowDeletingEvent;
            private ToolBarRowChangeEventHandler ToolBarRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarDataTable() {
                this.TableName = "ToolBar";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ToolBarDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AppearanceColumn {
                get {
                    return this.columnAppearance;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PositionColumn {
                get {
                    return this.columnPosition;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ToolbarHeightColumn {
                get {
                    return this.columnToolbarHeight;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ButtonHeightColumn {
                get {
                    return this.columnButtonHeight;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ButtonWidthColumn {
                get {
                    return this.columnButtonWidth;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BorderColumn {
                get {
                    return this.columnBorder;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BackgroundColorColumn {
                get {
                    return this.columnBackgroundColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BackgroundPictureColumn {
                get {
                    return this.columnBackgroundPicture;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SelectedButtonColorColumn {
                get {
                    return this.columnSelectedButtonColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseBackgroundPictureColumn {
                get {
                    return this.columnUseBackgroundPicture;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseBackgroundColorColumn {
                get {
                    return this.columnUseBackgroundColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseSelectedButtonColorColumn {
                get {
                    return this.columnUseSelectedButtonColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseHoverColorColumn {
                get {
                    return this.columnUseHoverColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoverColorColumn {
                get {
                    return this.columnHoverColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SameAsBodyColumn {
                get {
                    return this.columnSameAsBody;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NodeColumn {
                get {
                    return this.columnNode;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Use3DButtonsColumn {
                get {
                    return this.columnUse3DButtons;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseFixedButtonWidthColumn {
                get {
                    return this.columnUseFixedButtonWidth;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BackgroundRepeatColumn {
                get {
                    return this.columnBackgroundRepeat;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseGradientBackgroundColumn {
                get {
                    return this.columnUseGradientBackground;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarRow this[int index] {
                get {
                    return ((ToolBarRow)(this.Rows[index]));
                }
            }
            public event ToolBarRowChangeEventHandler ToolBarRowChanging {
                add {
                    this.ToolBarRowChangingEvent += value;
                }
                remove {
                    this.ToolBarRowChangingEvent -= value;
                }
            }
            public event ToolBarRowChangeEventHandler ToolBarRowChanged {
                add {
                    this.ToolBarRowChangedEvent += value;
                }
                remove {
                    this.ToolBarRowChangedEvent -= value;
                }
            }
            public event ToolBarRowChangeEventHandler ToolBarRowDeleting {
                add {
                    this.ToolBarRowDeletingEvent += value;
                }
                remove {
                    this.ToolBarRowDeletingEvent -= value;
                }
            }
            public event ToolBarRowChangeEventHandler ToolBarRowDeleted {
                add {
                    this.ToolBarRowDeletedEvent += value;
                }
                remove {
                    this.ToolBarRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddToolBarRow(ToolBarRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarRow AddToolBarRow(string Name, int Appearance, int Position, string ToolbarHeight, string ButtonHeight, string ButtonWidth, bool Border, string BackgroundColor, string BackgroundPicture, string SelectedButtonColor, bool UseBackgroundPicture, bool UseBackgroundColor, bool UseSelectedButtonColor, bool UseHoverColor, string HoverColor, bool SameAsBody, string Node, bool Use3DButtons, bool UseFixedButtonWidth, string BackgroundRepeat, bool UseGradientBackground) {
                ToolBarRow rowToolBarRow = ((ToolBarRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Name,
                        Appearance,
                        Position,
                        ToolbarHeight,
                        ButtonHeight,
                        ButtonWidth,
                        Border,
                        BackgroundColor,
                        BackgroundPicture,
                        SelectedButtonColor,
                        UseBackgroundPicture,
                        UseBackgroundColor,
                        UseSelectedButtonColor,
                        UseHoverColor,
                        HoverColor,
                        SameAsBody,
                        Node,
                        Use3DButtons,
                        UseFixedButtonWidth,
                        BackgroundRepeat,
                        UseGradientBackground};

                rowToolBarRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowToolBarRow);
                return rowToolBarRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarRow FindByName(string Name) {
                return ((ToolBarRow)(this.Rows.Find(new object[] {
                            Name})));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ToolBarDataTable cln = ((ToolBarDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ToolBarDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnAppearance = base.Columns["Appearance"];
                this.columnPosition = base.Columns["Position"];
                this.columnToolbarHeight = base.Columns["ToolbarHeight"];
                this.columnButtonHeight = base.Columns["ButtonHeight"];
                this.columnButtonWidth = base.Columns["ButtonWidth"];
                this.columnBorder = base.Columns["Border"];
                this.columnBackgroundColor = base.Columns["BackgroundColor"];
                this.columnBackgroundPicture = base.Columns["BackgroundPicture"];
                this.columnSelectedButtonColor = base.Columns["SelectedButtonColor"];
                this.columnUseBackgroundPicture = base.Columns["UseBackgroundPicture"];
                this.columnUseBackgroundColor = base.Columns["UseBackgroundColor"];
                this.columnUseSelectedButtonColor = base.Columns["UseSelectedButtonColor"];
                this.columnUseHoverColor = base.Columns["UseHoverColor"];
                this.columnHoverColor = base.Columns["HoverColor"];
                this.columnSameAsBody = base.Columns["SameAsBody"];
                this.columnNode = base.Columns["Node"];
                this.columnUse3DButtons = base.Columns["Use3DButtons"];
                this.columnUseFixedButtonWidth = base.Columns["UseFixedButtonWidth"];
                this.columnBackgroundRepeat = base.Columns["BackgroundRepeat"];
                this.columnUseGradientBackground = base.Columns["UseGradientBackground"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnAppearance = new global::System.Data.DataColumn("Appearance", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAppearance);
                this.columnPosition = new global::System.Data.DataColumn("Position", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPosition);
                this.columnToolbarHeight = new global::System.Data.DataColumn("ToolbarHeight", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnToolbarHeight);
                this.columnButtonHeight = new global::System.Data.DataColumn("ButtonHeight", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnButtonHeight);
                this.columnButtonWidth = new global::System.Data.DataColumn("ButtonWidth", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnButtonWidth);
                this.columnBorder = new global::System.Data.DataColumn("Border", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBorder);
                this.columnBackgroundColor = new global::System.Data.DataColumn("BackgroundColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBackgroundColor);
                this.columnBackgroundPicture = new global::System.Data.DataColumn("BackgroundPicture", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBackgroundPicture);
                this.columnSelectedButtonColor = new global::System.Data.DataColumn("SelectedButtonColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSelectedButtonColor);
                this.columnUseBackgroundPicture = new global::System.Data.DataColumn("UseBackgroundPicture", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseBackgroundPicture);
                this.columnUseBackgroundColor = new global::System.Data.DataColumn("UseBackgroundColor", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseBackgroundColor);
                this.columnUseSelectedButtonColor = new global::System.Data.DataColumn("UseSelectedButtonColor", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseSelectedButtonColor);
                this.columnUseHoverColor = new global::System.Data.DataColumn("UseHoverColor", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseHoverColor);
                this.columnHoverColor = new global::System.Data.DataColumn("HoverColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHoverColor);
                this.columnSameAsBody = new global::System.Data.DataColumn("SameAsBody", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSameAsBody);
                this.columnNode = new global::System.Data.DataColumn("Node", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNode);
                this.columnUse3DButtons = new global::System.Data.DataColumn("Use3DButtons", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUse3DButtons);
                this.columnUseFixedButtonWidth = new global::System.Data.DataColumn("UseFixedButtonWidth", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseFixedButtonWidth);
                this.columnBackgroundRepeat = new global::System.Data.DataColumn("BackgroundRepeat", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBackgroundRepeat);
                this.columnUseGradientBackground = new global::System.Data.DataColumn("UseGradientBackground", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseGradientBackground);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKToolBar", new global::System.Data.DataColumn[] {
                            this.columnName}, true));
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnAppearance.Namespace = "http://veltenor.com/Data.xsd";
                this.columnPosition.Namespace = "http://veltenor.com/Data.xsd";
                this.columnToolbarHeight.Namespace = "http://veltenor.com/Data.xsd";
                this.columnButtonHeight.Namespace = "http://veltenor.com/Data.xsd";
                this.columnButtonWidth.Namespace = "http://veltenor.com/Data.xsd";
                this.columnBorder.Namespace = "http://veltenor.com/Data.xsd";
                this.columnBackgroundColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnBackgroundPicture.Namespace = "http://veltenor.com/Data.xsd";
                this.columnSelectedButtonColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseBackgroundPicture.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseBackgroundColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseSelectedButtonColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseHoverColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnHoverColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnSameAsBody.Namespace = "http://veltenor.com/Data.xsd";
                this.columnNode.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUse3DButtons.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseFixedButtonWidth.Namespace = "http://veltenor.com/Data.xsd";
                this.columnBackgroundRepeat.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseGradientBackground.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarRow NewToolBarRow() {
                return ((ToolBarRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ToolBarRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ToolBarRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ToolBarRowChangingEvent != null)) {
                    this.ToolBarRowChangingEvent(this, new ToolBarRowChangeEvent(((ToolBarRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ToolBarRowChangedEvent != null)) {
                    this.ToolBarRowChangedEvent(this, new ToolBarRowChangeEvent(((ToolBarRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ToolBarRowDeletingEvent != null)) {
                    this.ToolBarRowDeletingEvent(this, new ToolBarRowChangeEvent(((ToolBarRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ToolBarRowDeletedEvent != null)) {
                    this.ToolBarRowDeletedEvent(this, new ToolBarRowChangeEvent(((ToolBarRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveToolBarRow(ToolBarRow row) {
                this.Rows.Remove(row);
            }
        }

        public partial class ToolBarRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUse3DButtonsNull() {
                return this.IsNull(this.tableToolBar.Use3DButtonsColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUse3DButtonsNull() {
                this[this.tableToolBar.Use3DButtonsColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseFixedButtonWidthNull() {
                return this.IsNull(this.tableToolBar.UseFixedButtonWidthColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseFixedButtonWidthNull() {
                this[this.tableToolBar.UseFixedButtonWidthColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBackgroundRepeatNull() {
                return this.IsNull(this.tableToolBar.BackgroundRepeatColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBackgroundRepeatNull() {
                this[this.tableToolBar.BackgroundRepeatColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseGradientBackgroundNull() {
                return this.IsNull(this.tableToolBar.UseGradientBackgroundColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseGradientBackgroundNull() {
                this[this.tableToolBar.UseGradientBackgroundColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow[] GetButtonsGroupRows() {
                return ((ButtonsGroupRow[])(this.GetChildRows(this.Table.ChildRelations["ToolBarButtonsGroup"])));
            }
        }

        public delegate void ToolBarRowChangeEventHandler(object sender, ToolBarRowChangeEvent e);

        public class ToolBarRowChangeEvent : global::System.EventArgs {
            private ToolBarRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarRowChangeEvent(ToolBarRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class ButtonsGroupDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnToolbar;
            private global::System.Data.DataColumn columnOrder;
            private global::System.Data.DataColumn columnAlignment;
            private global::System.Data.DataColumn columnSeparatorString;
            private global::System.Data.DataColumn columnBorder;
            private ButtonsGroupRowChangeEventHandler ButtonsGroupRowChangingEvent;
            private ButtonsGroupRowChangeEventHandler ButtonsGroupRowChangedEvent;
            private ButtonsGroupRowChangeEventHandler ButtonsGroupRowDeletingEvent;
            private ButtonsGroupRowChangeEventHandler ButtonsGroupRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupDataTable() {
                this.TableName = "ButtonsGroup";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ButtonsGroupDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ToolbarColumn {
                get {
                    return this.columnToolbar;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OrderColumn {
                get {
                    return this.columnOrder;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AlignmentColumn {
                get {
                    return this.columnAlignment;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SeparatorStringColumn {
                get {
                    return this.columnSeparatorString;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BorderColumn {
                get {
                    return this.columnBorder;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow this[int index] {
                get {
                    return ((ButtonsGroupRow)(this.Rows[index]));
                }
            }
            public event ButtonsGroupRowChangeEventHandler ButtonsGroupRowChanging {
                add {
                    this.ButtonsGroupRowChangingEvent += value;
                }
                remove {
                    this.ButtonsGroupRowChangingEvent -= value;
                }
            }
            public event ButtonsGroupRowChangeEventHandler ButtonsGroupRowChanged {
                add {
                    this.ButtonsGroupRowChangedEvent += value;
                }
                remove {
                    this.ButtonsGroupRowChangedEvent -= value;
                }
            }
            public event ButtonsGroupRowChangeEventHandler ButtonsGroupRowDeleting {
                add {
                    this.ButtonsGroupRowDeletingEvent += value;
                }
                remove {
                    this.ButtonsGroupRowDeletingEvent -= value;
                }
            }
            public event ButtonsGroupRowChangeEventHandler ButtonsGroupRowDeleted {
                add {
                    this.ButtonsGroupRowDeletedEvent += value;
                }
                remove {
                    this.ButtonsGroupRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddButtonsGroupRow(ButtonsGroupRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow AddButtonsGroupRow(string Name, ToolBarRow parentToolBarRowByToolBarButtonsGroup, int Order, int Alignment, string SeparatorString, bool Border) {
                ButtonsGroupRow rowButtonsGroupRow = ((ButtonsGroupRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Name,
                        null,
                        Order,
                        Alignment,
                        SeparatorString,
                        Border};
                if ((parentToolBarRowByToolBarButtonsGroup != null)) {
                    columnValuesArray[1] = parentToolBarRowByToolBarButtonsGroup[0];
                }
                rowButtonsGroupRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowButtonsGroupRow);
                return rowButtonsGroupRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow FindByName(string Name) {
                return ((ButtonsGroupRow)(this.Rows.Find(new object[] {
                            Name})));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ButtonsGroupDataTable cln = ((ButtonsGroupDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ButtonsGroupDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnToolbar = base.Columns["Toolbar"];
                this.columnOrder = base.Columns["Order"];
                this.columnAlignment = base.Columns["Alignment"];
                this.columnSeparatorString = base.Columns["SeparatorString"];
                this.columnBorder = base.Columns["Border"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnToolbar = new global::System.Data.DataColumn("Toolbar", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnToolbar);
                this.columnOrder = new global::System.Data.DataColumn("Order", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnOrder);
                this.columnAlignment = new global::System.Data.DataColumn("Alignment", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAlignment);
                this.columnSeparatorString = new global::System.Data.DataColumn("SeparatorString", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSeparatorString);
                this.columnBorder = new global::System.Data.DataColumn("Border", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBorder);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKButtonsGroup", new global::System.Data.DataColumn[] {
                            this.columnName}, true));
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnToolbar.Namespace = "http://veltenor.com/Data.xsd";
                this.columnOrder.Namespace = "http://veltenor.com/Data.xsd";
                this.columnAlignment.Namespace = "http://veltenor.com/Data.xsd";
                this.columnSeparatorString.Namespace = "http://veltenor.com/Data.xsd";
                this.columnBorder.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow NewButtonsGroupRow() {
                return ((ButtonsGroupRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ButtonsGroupRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ButtonsGroupRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ButtonsGroupRowChangingEvent != null)) {
                    this.ButtonsGroupRowChangingEvent(this, new ButtonsGroupRowChangeEvent(((ButtonsGroupRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ButtonsGroupRowChangedEvent != null)) {
                    this.ButtonsGroupRowChangedEvent(this, new ButtonsGroupRowChangeEvent(((ButtonsGroupRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ButtonsGroupRowDeletingEvent != null)) {
                    this.ButtonsGroupRowDeletingEvent(this, new ButtonsGroupRowChangeEvent(((ButtonsGroupRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ButtonsGroupRowDeletedEvent != null)) {
                    this.ButtonsGroupRowDeletedEvent(this, new ButtonsGroupRowChangeEvent(((ButtonsGroupRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveButtonsGroupRow(ButtonsGroupRow row) {
                this.Rows.Remove(row);
            }
        }

        public partial class ButtonsGroupRow : global::System.Data.DataRow {
            private ButtonsGroupDataTable tableButtonsGroup;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ButtonsGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableButtonsGroup = ((ButtonsGroupDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableButtonsGroup.NameColumn]));
                }
                set {
                    this[this.tableButtonsGroup.NameColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Toolbar {
                get {
                    try {
                        return ((string)(this[this.tableButtonsGroup.ToolbarColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Toolbar\' in table \'ButtonsGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableButtonsGroup.ToolbarColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Order {
                get {
                    try {
                        return ((int)(this[this.tableButtonsGroup.OrderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Order\' in table \'ButtonsGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableButtonsGroup.OrderColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Alignment {
                get {
                    try {
                        return ((int)(this[this.tableButtonsGroup.AlignmentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Alignment\' in table \'ButtonsGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableButtonsGroup.AlignmentColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SeparatorString {
                get {
                    try {
                        return ((string)(this[this.tableButtonsGroup.SeparatorStringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SeparatorString\' in table \'ButtonsGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableButtonsGroup.SeparatorStringColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Border {
                get {
                    try {
                        return ((bool)(this[this.tableButtonsGroup.BorderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Border\' in table \'ButtonsGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableButtonsGroup.BorderColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsToolbarNull() {
                return this.IsNull(this.tableButtonsGroup.ToolbarColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetToolbarNull() {
                this[this.tableButtonsGroup.ToolbarColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrderNull() {
                return this.IsNull(this.tableButtonsGroup.OrderColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrderNull() {
                this[this.tableButtonsGroup.OrderColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlignmentNull() {
                return this.IsNull(this.tableButtonsGroup.AlignmentColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAlignmentNull() {
                this[this.tableButtonsGroup.AlignmentColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSeparatorStringNull() {
                return this.IsNull(this.tableButtonsGroup.SeparatorStringColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSeparatorStringNull() {
                this[this.tableButtonsGroup.SeparatorStringColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBorderNull() {
                return this.IsNull(this.tableButtonsGroup.BorderColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBorderNull() {
                this[this.tableButtonsGroup.BorderColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarRow ToolBarRow {
                get {
                    return ((ToolBarRow)(this.GetParentRow(this.Table.ParentRelations["ToolBarButtonsGroup"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ToolBarButtonsGroup"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonRow[] GetButtonRows() {
                return ((ButtonRow[])(this.GetChildRows(this.Table.ChildRelations["ButtonsGroupButtons"])));
            }
        }

        public delegate void ButtonsGroupRowChangeEventHandler(object sender, ButtonsGroupRowChangeEvent e);

        public class ButtonsGroupRowChangeEvent : global::System.EventArgs {
            private ButtonsGroupRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRowChangeEvent(ButtonsGroupRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class ButtonDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnGroup;
            private global::System.Data.DataColumn columnOrder;
            private ButtonRowChangeEventHandler ButtonRowChangingEvent;
            private ButtonRowChangeEventHandler ButtonRowChangedEvent;
            private ButtonRowChangeEventHandler ButtonRowDeletingEvent;
            private ButtonRowChangeEventHandler ButtonRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonDataTable() {
                this.TableName = "Button";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ButtonDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupColumn {
                get {
                    return this.columnGroup;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OrderColumn {
                get {
                    return this.columnOrder;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonRow this[int index] {
                get {
                    return ((ButtonRow)(this.Rows[index]));
                }
            }
            public event ButtonRowChangeEventHandler ButtonRowChanging {
                add {
                    this.ButtonRowChangingEvent += value;
                }
                remove {
                    this.ButtonRowChangingEvent -= value;
                }
            }
            public event ButtonRowChangeEventHandler ButtonRowChanged {
                add {
                    this.ButtonRowChangedEvent += value;
                }
                remove {
                    this.ButtonRowChangedEvent -= value;
                }
            }
            public event ButtonRowChangeEventHandler ButtonRowDeleting {
                add {
                    this.ButtonRowDeletingEvent += value;
                }
                remove {
                    this.ButtonRowDeletingEvent -= value;
                }
            }
            public event ButtonRowChangeEventHandler ButtonRowDeleted {
                add {
                    this.ButtonRowDeletedEvent += value;
                }
                remove {
                    this.ButtonRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddButtonRow(ButtonRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonRow AddButtonRow(CommandRow parentCommandRowByCommandButtons, ButtonsGroupRow parentButtonsGroupRowByButtonsGroupButtons, int Order) {
                ButtonRow rowButtonRow = ((ButtonRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        null,
                        Order};
                if ((parentCommandRowByCommandButtons != null)) {
                    columnValuesArray[0] = parentCommandRowByCommandButtons[0];
                }
                if ((parentButtonsGroupRowByButtonsGroupButtons != null)) {
                    columnValuesArray[1] = parentButtonsGroupRowByButtonsGroupButtons[0];
                }
                rowButtonRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowButtonRow);
                return rowButtonRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ButtonDataTable cln = ((ButtonDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ButtonDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnGroup = base.Columns["Group"];
                this.columnOrder = base.Columns["Order"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnGroup = new global::System.Data.DataColumn("Group", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnGroup);
                this.columnOrder = new global::System.Data.DataColumn("Order", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnOrder);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnGroup.Namespace = "http://veltenor.com/Data.xsd";
                this.columnOrder.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonRow NewButtonRow() {
                return ((ButtonRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ButtonRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ButtonRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ButtonRowChangingEvent != null)) {
                    this.ButtonRowChangingEvent(this, new ButtonRowChangeEvent(((ButtonRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ButtonRowChangedEvent != null)) {
                    this.ButtonRowChangedEvent(this, new ButtonRowChangeEvent(((ButtonRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ButtonRowDeletingEvent != null)) {
                    this.ButtonRowDeletingEvent(this, new ButtonRowChangeEvent(((ButtonRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ButtonRowDeletedEvent != null)) {
                    this.ButtonRowDeletedEvent(this, new ButtonRowChangeEvent(((ButtonRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveButtonRow(ButtonRow row) {
                this.Rows.Remove(row);
            }
        }

        public partial class ButtonRow : global::System.Data.DataRow {
            private ButtonDataTable tableButton;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ButtonRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableButton = ((ButtonDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableButton.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Button\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableButton.NameColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Group {
                get {
                    try {
                        return ((string)(this[this.tableButton.GroupColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Group\' in table \'Button\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableButton.GroupColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Order {
                get {
                    try {
                        return ((int)(this[this.tableButton.OrderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Order\' in table \'Button\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableButton.OrderColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableButton.NameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableButton.NameColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupNull() {
                return this.IsNull(this.tableButton.GroupColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupNull() {
                this[this.tableButton.GroupColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrderNull() {
                return this.IsNull(this.tableButton.OrderColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrderNull() {
                this[this.tableButton.OrderColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRow CommandRow {
                get {
                    return ((CommandRow)(this.GetParentRow(this.Table.ParentRelations["CommandButtons"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CommandButtons"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow ButtonsGroupRow {
                get {
                    return ((ButtonsGroupRow)(this.GetParentRow(this.Table.ParentRelations["ButtonsGroupButtons"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ButtonsGroupButtons"]);
                }
            }
        }

        public delegate void ButtonRowChangeEventHandler(object sender, ButtonRowChangeEvent e);

        public class ButtonRowChangeEvent : global::System.EventArgs {
            private ButtonRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonRowChangeEvent(ButtonRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class StringsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnInheritName;
            private StringsRowChangeEventHandler StringsRowChangingEvent;
            private StringsRowChangeEventHandler StringsRowChangedEvent;
            private StringsRowChangeEventHandler StringsRowDeletingEvent;
            private StringsRowChangeEventHandler StringsRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsDataTable() {
                this.TableName = "Strings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal StringsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InheritNameColumn {
                get {
                    return this.columnInheritName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsRow this[int index] {
                get {
                    return ((StringsRow)(this.Rows[index]));
                }
            }
            public event StringsRowChangeEventHandler StringsRowChanging {
                add {
                    this.StringsRowChangingEvent += value;
                }
                remove {
                    this.StringsRowChangingEvent -= value;
                }
            }
            public event StringsRowChangeEventHandler StringsRowChanged {
                add {
                    this.StringsRowChangedEvent += value;
                }
                remove {
                    this.StringsRowChangedEvent -= value;
                }
            }
            public event StringsRowChangeEventHandler StringsRowDeleting {
                add {
                    this.StringsRowDeletingEvent += value;
                }
                remove {
                    this.StringsRowDeletingEvent -= value;
                }
            }
            public event StringsRowChangeEventHandler StringsRowDeleted {
                add {
                    this.StringsRowDeletedEvent += value;
                }
                remove {
                    this.StringsRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddStringsRow(StringsRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsRow AddStringsRow(string Name, bool InheritName) {
                StringsRow rowStringsRow = ((StringsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Name,
                        InheritName};

                rowStringsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowStringsRow);
                return rowStringsRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsRow FindByName(string Name) {
                return ((StringsRow)(this.Rows.Find(new object[] {
                            Name})));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                StringsDataTable cln = ((StringsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new StringsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnInheritName = base.Columns["InheritName"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnInheritName = new global::System.Data.DataColumn("InheritName", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInheritName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKStrings", new global::System.Data.DataColumn[] {
                            this.columnName}, true));
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnInheritName.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsRow NewStringsRow() {
                return ((StringsRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new StringsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(StringsRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.StringsRowChangingEvent != null)) {
                    this.StringsRowChangingEvent(this, new StringsRowChangeEvent(((StringsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.StringsRowChangedEvent != null)) {
                    this.StringsRowChangedEvent(this, new StringsRowChangeEvent(((StringsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.StringsRowDeletingEvent != null)) {
                    this.StringsRowDeletingEvent(this, new StringsRowChangeEvent(((StringsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.StringsRowDeletedEvent != null)) {
                    this.StringsRowDeletedEvent(this, new StringsRowChangeEvent(((StringsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveStringsRow(StringsRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void StringsRowChangeEventHandler(object sender, StringsRowChangeEvent e);

        public class StringsRowChangeEvent : global::System.EventArgs {
            private StringsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsRowChangeEvent(StringsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class StringValueDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnNode;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            private StringValueRowChangeEventHandler StringValueRowChangingEvent;
            private StringValueRowChangeEventHandler StringValueRowChangedEvent;
            private StringValueRowChangeEventHandler StringValueRowDeletingEvent;
            private StringValueRowChangeEventHandler StringValueRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringValueDataTable() {
                this.TableName = "StringValue";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal StringValueDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NodeColumn {
                get {
                    return this.columnNode;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringValueRow this[int index] {
                get {
                    return ((StringValueRow)(this.Rows[index]));
                }
            }
            public event StringValueRowChangeEventHandler StringValueRowChanging {
                add {
                    this.StringValueRowChangingEvent += value;
                }
                remove {
                    this.StringValueRowChangingEvent -= value;
                }
            }
            public event StringValueRowChangeEventHandler StringValueRowChanged {
                add {
                    this.StringValueRowChangedEvent += value;
                }
                remove {
                    this.StringValueRowChangedEvent -= value;
                }
            }
            public event StringValueRowChangeEventHandler StringValueRowDeleting {
                add {
                    this.StringValueRowDeletingEvent += value;
                }
                remove {
                    this.StringValueRowDeletingEvent -= value;
                }
            }
            public event StringValueRowChangeEventHandler StringValueRowDeleted {
                add {
                    this.StringValueRowDeletedEvent += value;
                }
                remove {
                    this.StringValueRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddStringValueRow(StringValueRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringValueRow AddStringValueRow(StringsRow parentStringsRowByStringsStringValue, string Name, string Value) {
                StringValueRow rowStringValueRow = ((StringValueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        Name,
                        Value};
                if ((parentStringsRowByStringsStringValue != null)) {
                    columnValuesArray[0] = parentStringsRowByStringsStringValue[0];
                }
                rowStringValueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowStringValueRow);
                return rowStringValueRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                StringValueDataTable cln = ((StringValueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new StringValueDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnNode = base.Columns["Node"];
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnNode = new global::System.Data.DataColumn("Node", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNode);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnNode.Namespace = "http://veltenor.com/Data.xsd";
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringValueRow NewStringValueRow() {
                return ((StringValueRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new StringValueRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(StringValueRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.StringValueRowChangingEvent != null)) {
                    this.StringValueRowChangingEvent(this, new StringValueRowChangeEvent(((StringValueRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.StringValueRowChangedEvent != null)) {
                    this.StringValueRowChangedEvent(this, new StringValueRowChangeEvent(((StringValueRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.StringValueRowDeletingEvent != null)) {
                    this.StringValueRowDeletingEvent(this, new StringValueRowChangeEvent(((StringValueRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.StringValueRowDeletedEvent != null)) {
                    this.StringValueRowDeletedEvent(this, new StringValueRowChangeEvent(((StringValueRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveStringValueRow(StringValueRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void StringValueRowChangeEventHandler(object sender, StringValueRowChangeEvent e);

        public class StringValueRowChangeEvent : global::System.EventArgs {
            private StringValueRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringValueRowChangeEvent(StringValueRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringValueRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class IncludeFilePositionsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnID;
            private global::System.Data.DataColumn columnName;
            private IncludeFilePositionsRowChangeEventHandler IncludeFilePositionsRowChangingEvent;
            private IncludeFilePositionsRowChangeEventHandler IncludeFilePositionsRowChangedEvent;
            private IncludeFilePositionsRowChangeEventHandler IncludeFilePositionsRowDeletingEvent;
            private IncludeFilePositionsRowChangeEventHandler IncludeFilePositionsRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFilePositionsDataTable() {
                this.TableName = "IncludeFilePositions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IncludeFilePositionsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFilePositionsRow this[int index] {
                get {
                    return ((IncludeFilePositionsRow)(this.Rows[index]));
                }
            }
            public event IncludeFilePositionsRowChangeEventHandler IncludeFilePositionsRowChanging {
                add {
                    this.IncludeFilePositionsRowChangingEvent += value;
                }
                remove {
                    this.IncludeFilePositionsRowChangingEvent -= value;
                }
            }
            public event IncludeFilePositionsRowChangeEventHandler IncludeFilePositionsRowChanged {
                add {
                    this.IncludeFilePositionsRowChangedEvent += value;
                }
                remove {
                    this.IncludeFilePositionsRowChangedEvent -= value;
                }
            }
            public event IncludeFilePositionsRowChangeEventHandler IncludeFilePositionsRowDeleting {
                add {
                    this.IncludeFilePositionsRowDeletingEvent += value;
                }
                remove {
                    this.IncludeFilePositionsRowDeletingEvent -= value;
                }
            }
            public event IncludeFilePositionsRowChangeEventHandler IncludeFilePositionsRowDeleted {
                add {
                    this.IncludeFilePositionsRowDeletedEvent += value;
                }
                remove {
                    this.IncludeFilePositionsRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddIncludeFilePositionsRow(IncludeFilePositionsRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFilePositionsRow AddIncludeFilePositionsRow(int ID, string Name) {
                IncludeFilePositionsRow rowIncludeFilePositionsRow = ((IncludeFilePositionsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        Name};

                rowIncludeFilePositionsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowIncludeFilePositionsRow);
                return rowIncludeFilePositionsRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFilePositionsRow FindByID(int ID) {
                return ((IncludeFilePositionsRow)(this.Rows.Find(new object[] {
                            ID})));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                IncludeFilePositionsDataTable cln = ((IncludeFilePositionsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new IncludeFilePositionsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnName = base.Columns["Name"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnID);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKIncludeFilePositions", new global::System.Data.DataColumn[] {
                            this.columnID}, true));
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
                this.columnID.Namespace = "http://veltenor.com/Data.xsd";
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFilePositionsRow NewIncludeFilePositionsRow() {
                return ((IncludeFilePositionsRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IncludeFilePositionsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(IncludeFilePositionsRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.IncludeFilePositionsRowChangingEvent != null)) {
                    this.IncludeFilePositionsRowChangingEvent(this, new IncludeFilePositionsRowChangeEvent(((IncludeFilePositionsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.IncludeFilePositionsRowChangedEvent != null)) {
                    this.IncludeFilePositionsRowChangedEvent(this, new IncludeFilePositionsRowChangeEvent(((IncludeFilePositionsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.IncludeFilePositionsRowDeletingEvent != null)) {
                    this.IncludeFilePositionsRowDeletingEvent(this, new IncludeFilePositionsRowChangeEvent(((IncludeFilePositionsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.IncludeFilePositionsRowDeletedEvent != null)) {
                    this.IncludeFilePositionsRowDeletedEvent(this, new IncludeFilePositionsRowChangeEvent(((IncludeFilePositionsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveIncludeFilePositionsRow(IncludeFilePositionsRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void IncludeFilePositionsRowChangeEventHandler(object sender, IncludeFilePositionsRowChangeEvent e);

        public class IncludeFilePositionsRowChangeEvent : global::System.EventArgs {
            private IncludeFilePositionsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFilePositionsRowChangeEvent(IncludeFilePositionsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFilePositionsRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class IncludeFileDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnNode;
            private global::System.Data.DataColumn columnPosition;
            private global::System.Data.DataColumn columnFile;
            private IncludeFileRowChangeEventHandler IncludeFileRowChangingEvent;
            private IncludeFileRowChangeEventHandler IncludeFileRowChangedEvent;
            private IncludeFileRowChangeEventHandler IncludeFileRowDeletingEvent;
            private IncludeFileRowChangeEventHandler IncludeFileRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFileDataTable() {
                this.TableName = "IncludeFile";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IncludeFileDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NodeColumn {
                get {
                    return this.columnNode;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PositionColumn {
                get {
                    return this.columnPosition;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FileColumn {
                get {
                    return this.columnFile;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFileRow this[int index] {
                get {
                    return ((IncludeFileRow)(this.Rows[index]));
                }
            }
            public event IncludeFileRowChangeEventHandler IncludeFileRowChanging {
                add {
                    this.IncludeFileRowChangingEvent += value;
                }
                remove {
                    this.IncludeFileRowChangingEvent -= value;
                }
            }
            public event IncludeFileRowChangeEventHandler IncludeFileRowChanged {
                add {
                    this.IncludeFileRowChangedEvent += value;
                }
                remove {
                    this.IncludeFileRowChangedEvent -= value;
                }
            }
            public event IncludeFileRowChangeEventHandler IncludeFileRowDeleting {
                add {
                    this.IncludeFileRowDeletingEvent += value;
                }
                remove {
                    this.IncludeFileRowDeletingEvent -= value;
                }
            }
            public event IncludeFileRowChangeEventHandler IncludeFileRowDeleted {
                add {
                    this.IncludeFileRowDeletedEvent += value;
                }
                remove {
                    this.IncludeFileRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddIncludeFileRow(IncludeFileRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFileRow AddIncludeFileRow(string Node, IncludeFilePositionsRow parentIncludeFilePositionsRowByIncludeFilePositionsIncludeFile, string File) {
                IncludeFileRow rowIncludeFileRow = ((IncludeFileRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Node,
                        null,
                        File};
                if ((parentIncludeFilePositionsRowByIncludeFilePositionsIncludeFile != null)) {
                    columnValuesArray[1] = parentIncludeFilePositionsRowByIncludeFilePositionsIncludeFile[0];
                }
                rowIncludeFileRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowIncludeFileRow);
                return rowIncludeFileRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                IncludeFileDataTable cln = ((IncludeFileDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new IncludeFileDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnNode = base.Columns["Node"];
                this.columnPosition = base.Columns["Position"];
                this.columnFile = base.Columns["File"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnNode = new global::System.Data.DataColumn("Node", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNode);
                this.columnPosition = new global::System.Data.DataColumn("Position", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPosition);
                this.columnFile = new global::System.Data.DataColumn("File", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFile);
                this.columnNode.Namespace = "http://veltenor.com/Data.xsd";
                this.columnPosition.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFile.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFileRow NewIncludeFileRow() {
                return ((IncludeFileRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IncludeFileRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(IncludeFileRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.IncludeFileRowChangingEvent != null)) {
                    this.IncludeFileRowChangingEvent(this, new IncludeFileRowChangeEvent(((IncludeFileRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.IncludeFileRowChangedEvent != null)) {
                    this.IncludeFileRowChangedEvent(this, new IncludeFileRowChangeEvent(((IncludeFileRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.IncludeFileRowDeletingEvent != null)) {
                    this.IncludeFileRowDeletingEvent(this, new IncludeFileRowChangeEvent(((IncludeFileRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.IncludeFileRowDeletedEvent != null)) {
                    this.IncludeFileRowDeletedEvent(this, new IncludeFileRowChangeEvent(((IncludeFileRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveIncludeFileRow(IncludeFileRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void IncludeFileRowChangeEventHandler(object sender, IncludeFileRowChangeEvent e);

        public class IncludeFileRowChangeEvent : global::System.EventArgs {
            private IncludeFileRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFileRowChangeEvent(IncludeFileRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFileRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class TopicTextLayoutDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnShowIndent;
            private global::System.Data.DataColumn columnNonscrolling;
            private global::System.Data.DataColumn columnIncludeTitle;
            private global::System.Data.DataColumn columnPosition;
            private TopicTextLayoutRowChangeEventHandler TopicTextLayoutRowChangingEvent;
            private TopicTextLayoutRowChangeEventHandler TopicTextLayoutRowChangedEvent;
            private TopicTextLayoutRowChangeEventHandler TopicTextLayoutRowDeletingEvent;
            private TopicTextLayoutRowChangeEventHandler TopicTextLayoutRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TopicTextLayoutDataTable() {
                this.TableName = "TopicTextLayout";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TopicTextLayoutDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShowIndentColumn {
                get {
                    return this.columnShowIndent;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NonscrollingColumn {
                get {
                    return this.columnNonscrolling;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IncludeTitleColumn {
                get {
                    return this.columnIncludeTitle;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PositionColumn {
                get {
                    return this.columnPosition;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TopicTextLayoutRow this[int index] {
                get {
                    return ((TopicTextLayoutRow)(this.Rows[index]));
                }
            }
            public event TopicTextLayoutRowChangeEventHandler TopicTextLayoutRowChanging {
                add {
                    this.TopicTextLayoutRowChangingEvent += value;
                }
                remove {
                    this.TopicTextLayoutRowChangingEvent -= value;
                }
            }
            public event TopicTextLayoutRowChangeEventHandler TopicTextLayoutRowChanged {
                add {
                    this.TopicTextLayoutRowChangedEvent += value;
                }
                remove {
                    this.TopicTextLayoutRowChangedEvent -= value;
                }
            }
            public event TopicTextLayoutRowChangeEventHandler TopicTextLayoutRowDeleting {
                add {
                    this.TopicTextLayoutRowDeletingEvent += value;
                }
                remove {
                    this.TopicTextLayoutRowDeletingEvent -= value;
                }
            }
            public event TopicTextLayoutRowChangeEventHandler TopicTextLayoutRowDeleted {
                add {
                    this.TopicTextLayoutRowDeletedEvent += value;
                }
                remove {
                    this.TopicTextLayoutRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddTopicTextLayoutRow(TopicTextLayoutRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TopicTextLayoutRow AddTopicTextLayoutRow(bool ShowIndent, bool Nonscrolling, bool IncludeTitle, int Position) {
                TopicTextLayoutRow rowTopicTextLayoutRow = ((TopicTextLayoutRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ShowIndent,
                        Nonscrolling,
                        IncludeTitle,
                        Position};

                rowTopicTextLayoutRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowTopicTextLayoutRow);
                return rowTopicTextLayoutRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TopicTextLayoutDataTable cln = ((TopicTextLayoutDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TopicTextLayoutDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnShowIndent = base.Columns["ShowIndent"];
                this.columnNonscrolling = base.Columns["Nonscrolling"];
                this.columnIncludeTitle = base.Columns["IncludeTitle"];
                this.columnPosition = base.Columns["Position"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnShowIndent = new global::System.Data.DataColumn("ShowIndent", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnShowIndent);
                this.columnNonscrolling = new global::System.Data.DataColumn("Nonscrolling", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNonscrolling);
                this.columnIncludeTitle = new global::System.Data.DataColumn("IncludeTitle", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnIncludeTitle);
                this.columnPosition = new global::System.Data.DataColumn("Position", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPosition);
                this.columnShowIndent.Namespace = "http://veltenor.com/Data.xsd";
                this.columnNonscrolling.Namespace = "http://veltenor.com/Data.xsd";
                this.columnIncludeTitle.Namespace = "http://veltenor.com/Data.xsd";
                this.columnPosition.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TopicTextLayoutRow NewTopicTextLayoutRow() {
                return ((TopicTextLayoutRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TopicTextLayoutRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TopicTextLayoutRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.TopicTextLayoutRowChangingEvent != null)) {
                    this.TopicTextLayoutRowChangingEvent(this, new TopicTextLayoutRowChangeEvent(((TopicTextLayoutRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.TopicTextLayoutRowChangedEvent != null)) {
                    this.TopicTextLayoutRowChangedEvent(this, new TopicTextLayoutRowChangeEvent(((TopicTextLayoutRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.TopicTextLayoutRowDeletingEvent != null)) {
                    this.TopicTextLayoutRowDeletingEvent(this, new TopicTextLayoutRowChangeEvent(((TopicTextLayoutRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.TopicTextLayoutRowDeletedEvent != null)) {
                    this.TopicTextLayoutRowDeletedEvent(this, new TopicTextLayoutRowChangeEvent(((TopicTextLayoutRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveTopicTextLayoutRow(TopicTextLayoutRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void TopicTextLayoutRowChangeEventHandler(object sender, TopicTextLayoutRowChangeEvent e);

        public class TopicTextLayoutRowChangeEvent : global::System.EventArgs {
            private TopicTextLayoutRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TopicTextLayoutRowChangeEvent(TopicTextLayoutRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TopicTextLayoutRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class MenuDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnNode;
            private global::System.Data.DataColumn columnBgColor;
            private global::System.Data.DataColumn columnFont;
            private global::System.Data.DataColumn columnForeColor;
            private global::System.Data.DataColumn columnUseBorder;
            private global::System.Data.DataColumn columnBorderColor;
            private MenuRowChangeEventHandler ef;
            private MenuRowChangeEventHandler eg;
            private MenuRowChangeEventHandler eh;
            private MenuRowChangeEventHandler ei;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MenuDataTable() {
                this.TableName = "Menu";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MenuDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NodeColumn {
                get {
                    return this.columnNode;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BgColorColumn {
                get {
                    return this.columnBgColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FontColumn {
                get {
                    return this.columnFont;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ForeColorColumn {
                get {
                    return this.columnForeColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseBorderColumn {
                get {
                    return this.columnUseBorder;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BorderColorColumn {
                get {
                    return this.columnBorderColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MenuRow this[int index] {
                get {
                    return ((MenuRow)(this.Rows[index]));
                }
            }
            public event MenuRowChangeEventHandler MenuRowChanging {
                add {
                    this.ef += value;
                }
                remove {
                    this.ef -= value;
                }
            }
        }

        public delegate void MenuRowChangeEventHandler(object sender, MenuRowChangeEvent e);

        public class MenuRowChangeEvent : global::System.EventArgs {
            private MenuRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MenuRowChangeEvent(MenuRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MenuRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public delegate void HighlightRowChangeEventHandler(object sender, HighlightRowChangeEvent e);

        public class HighlightRowChangeEvent : global::System.EventArgs {
            private HighlightRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HighlightRowChangeEvent(HighlightRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HighlightRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class BreadcrumbsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnUseBreadcrumbs;
            private global::System.Data.DataColumn columnUseSeparator;
            private global::System.Data.DataColumn columnInheritLabel;
            private global::System.Data.DataColumn columnLabel;
            private global::System.Data.DataColumn columnContentsOnlyStyle;
            private global::System.Data.DataColumn columnSelectedStyle;
            private global::System.Data.DataColumn columnNormalStyle;
            private global::System.Data.DataColumn columnHoverStyle;
            private global::System.Data.DataColumn columnUseDefaultStyles;
            private global::System.Data.DataColumn columnContentsOnlyColor;
            private global::System.Data.DataColumn columnSelectedColor;
            private global::System.Data.DataColumn columnNormalColor;
            private global::System.Data.DataColumn columnHoverColor;
            private global::System.Data.DataColumn columnLinkSeparator;
            private global::System.Data.DataColumn columnLabelStyle;
            private global::System.Data.DataColumn columnLinkSeparatorStyle;
            private global::System.Data.DataColumn columnLabelColor;
            private global::System.Data.DataColumn columnLinkSeparatorColor;
            private global::System.Data.DataColumn columnIncludeCurrentTopic;
            private BreadcrumbsRowChangeEventHandler BreadcrumbsRowChangingEvent;
            private BreadcrumbsRowChangeEventHandler BreadcrumbsRowChangedEvent;
            private BreadcrumbsRowChangeEventHandler BreadcrumbsRowDeletingEvent;
            private BreadcrumbsRowChangeEventHandler BreadcrumbsRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BreadcrumbsDataTable() {
                this.TableName = "Breadcrumbs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BreadcrumbsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseBreadcrumbsColumn {
                get {
                    return this.columnUseBreadcrumbs;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseSeparatorColumn {
                get {
                    return this.columnUseSeparator;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InheritLabelColumn {
                get {
                    return this.columnInheritLabel;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LabelColumn {
                get {
                    return this.columnLabel;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentsOnlyStyleColumn {
                get {
                    return this.columnContentsOnlyStyle;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SelectedStyleColumn {
                get {
                    return this.columnSelectedStyle;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NormalStyleColumn {
                get {
                    return this.columnNormalStyle;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoverStyleColumn {
                get {
                    return this.columnHoverStyle;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseDefaultStylesColumn {
                get {
                    return this.columnUseDefaultStyles;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentsOnlyColorColumn {
                get {
                    return this.columnContentsOnlyColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SelectedColorColumn {
                get {
                    return this.columnSelectedColor;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NormalColorColumn {
                get {
                    return this.columnNormalColor;
                }
            }
        }

        public partial class BreadcrumbsRow : global::System.Data.DataRow {
            private BreadcrumbsDataTable tableBreadcrumbs;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BreadcrumbsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBreadcrumbs = ((BreadcrumbsDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseBreadcrumbs {
                get {
                    try {
                        return ((bool)(this[this.tableBreadcrumbs.UseBreadcrumbsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseBreadcrumbs\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.UseBreadcrumbsColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseSeparator {
                get {
                    try {
                        return ((bool)(this[this.tableBreadcrumbs.UseSeparatorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseSeparator\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.UseSeparatorColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InheritLabel {
                get {
                    try {
                        return ((bool)(this[this.tableBreadcrumbs.InheritLabelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InheritLabel\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.InheritLabelColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Label {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.LabelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Label\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.LabelColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ContentsOnlyStyle {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.ContentsOnlyStyleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ContentsOnlyStyle\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.ContentsOnlyStyleColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SelectedStyle {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.SelectedStyleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedStyle\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.SelectedStyleColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NormalStyle {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.NormalStyleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NormalStyle\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.NormalStyleColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HoverStyle {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.HoverStyleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoverStyle\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.HoverStyleColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseDefaultStyles {
                get {
                    try {
                        return ((bool)(this[this.tableBreadcrumbs.UseDefaultStylesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseDefaultStyles\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.UseDefaultStylesColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ContentsOnlyColor {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.ContentsOnlyColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ContentsOnlyColor\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.ContentsOnlyColorColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SelectedColor {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.SelectedColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedColor\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.SelectedColorColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NormalColor {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.NormalColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NormalColor\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.NormalColorColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HoverColor {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.HoverColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoverColor\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.HoverColorColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LinkSeparator {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.LinkSeparatorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkSeparator\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.LinkSeparatorColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LabelStyle {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.LabelStyleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LabelStyle\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.LabelStyleColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LinkSeparatorStyle {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.LinkSeparatorStyleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkSeparatorStyle\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.LinkSeparatorStyleColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LabelColor {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.LabelColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LabelColor\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.LabelColorColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LinkSeparatorColor {
                get {
                    try {
                        return ((string)(this[this.tableBreadcrumbs.LinkSeparatorColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkSeparatorColor\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.LinkSeparatorColorColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IncludeCurrentTopic {
                get {
                    try {
                        return ((bool)(this[this.tableBreadcrumbs.IncludeCurrentTopicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IncludeCurrentTopic\' in table \'Breadcrumbs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBreadcrumbs.IncludeCurrentTopicColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseBreadcrumbsNull() {
                return this.IsNull(this.tableBreadcrumbs.UseBreadcrumbsColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseBreadcrumbsNull() {
                this[this.tableBreadcrumbs.UseBreadcrumbsColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseSeparatorNull() {
                return this.IsNull(this.tableBreadcrumbs.UseSeparatorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseSeparatorNull() {
                this[this.tableBreadcrumbs.UseSeparatorColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInheritLabelNull() {
                return this.IsNull(this.tableBreadcrumbs.InheritLabelColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInheritLabelNull() {
                this[this.tableBreadcrumbs.InheritLabelColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLabelNull() {
                return this.IsNull(this.tableBreadcrumbs.LabelColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLabelNull() {
                this[this.tableBreadcrumbs.LabelColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsContentsOnlyStyleNull() {
                return this.IsNull(this.tableBreadcrumbs.ContentsOnlyStyleColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetContentsOnlyStyleNull() {
                this[this.tableBreadcrumbs.ContentsOnlyStyleColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedStyleNull() {
                return this.IsNull(this.tableBreadcrumbs.SelectedStyleColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedStyleNull() {
                this[this.tableBreadcrumbs.SelectedStyleColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNormalStyleNull() {
                return this.IsNull(this.tableBreadcrumbs.NormalStyleColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNormalStyleNull() {
                this[this.tableBreadcrumbs.NormalStyleColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoverStyleNull() {
                return this.IsNull(this.tableBreadcrumbs.HoverStyleColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoverStyleNull() {
                this[this.tableBreadcrumbs.HoverStyleColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseDefaultStylesNull() {
                return this.IsNull(this.tableBreadcrumbs.UseDefaultStylesColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseDefaultStylesNull() {
                this[this.tableBreadcrumbs.UseDefaultStylesColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsContentsOnlyColorNull() {
                return this.IsNull(this.tableBreadcrumbs.ContentsOnlyColorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetContentsOnlyColorNull() {
                this[this.tableBreadcrumbs.ContentsOnlyColorColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedColorNull() {
                return this.IsNull(this.tableBreadcrumbs.SelectedColorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedColorNull() {
                this[this.tableBreadcrumbs.SelectedColorColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNormalColorNull() {
                return this.IsNull(this.tableBreadcrumbs.NormalColorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNormalColorNull() {
                this[this.tableBreadcrumbs.NormalColorColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoverColorNull() {
                return this.IsNull(this.tableBreadcrumbs.HoverColorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoverColorNull() {
                this[this.tableBreadcrumbs.HoverColorColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLinkSeparatorNull() {
                return this.IsNull(this.tableBreadcrumbs.LinkSeparatorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLinkSeparatorNull() {
                this[this.tableBreadcrumbs.LinkSeparatorColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLabelStyleNull() {
                return this.IsNull(this.tableBreadcrumbs.LabelStyleColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLabelStyleNull() {
                this[this.tableBreadcrumbs.LabelStyleColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLinkSeparatorStyleNull() {
                return this.IsNull(this.tableBreadcrumbs.LinkSeparatorStyleColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLinkSeparatorStyleNull() {
                this[this.tableBreadcrumbs.LinkSeparatorStyleColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLabelColorNull() {
                return this.IsNull(this.tableBreadcrumbs.LabelColorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLabelColorNull() {
                this[this.tableBreadcrumbs.LabelColorColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLinkSeparatorColorNull() {
                return this.IsNull(this.tableBreadcrumbs.LinkSeparatorColorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLinkSeparatorColorNull() {
                this[this.tableBreadcrumbs.LinkSeparatorColorColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIncludeCurrentTopicNull() {
                return this.IsNull(this.tableBreadcrumbs.IncludeCurrentTopicColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIncludeCurrentTopicNull() {
                this[this.tableBreadcrumbs.IncludeCurrentTopicColumn] = global::System.Convert.DBNull;
            }
        }

        public delegate void BreadcrumbsRowChangeEventHandler(object sender, BreadcrumbsRowChangeEvent e);

        public class BreadcrumbsRowChangeEvent : global::System.EventArgs {
            private BreadcrumbsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BreadcrumbsRowChangeEvent(BreadcrumbsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BreadcrumbsRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class AltPictureStringsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AltPictureStringsRowDeletingEvent != null)) {
                    this.AltPictureStringsRowDeletingEvent(this, new AltPictureStringsRowChangeEvent(((AltPictureStringsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveAltPictureStringsRow(AltPictureStringsRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void AltPictureStringsRowChangeEventHandler(object sender, AltPictureStringsRowChangeEvent e);

        public class AltPictureStringsRowChangeEvent : global::System.EventArgs {
            private AltPictureStringsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AltPictureStringsRowChangeEvent(AltPictureStringsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AltPictureStringsRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class HotSpotTitlesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnJump;
            private global::System.Data.DataColumn columnPopup;
            private global::System.Data.DataColumn columnExpandingText;
            private global::System.Data.DataColumn columnDropdownText;
            private HotSpotTitlesRowChangeEventHandler HotSpotTitlesRowChangingEvent;
            private HotSpotTitlesRowChangeEventHandler HotSpotTitlesRowChangedEvent;
            private HotSpotTitlesRowChangeEventHandler HotSpotTitlesRowDeletingEvent;
            private HotSpotTitlesRowChangeEventHandler HotSpotTitlesRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HotSpotTitlesDataTable() {
                this.TableName = "HotSpotTitles";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal HotSpotTitlesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JumpColumn {
                get {
                    return this.columnJump;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PopupColumn {
                get {
                    return this.columnPopup;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExpandingTextColumn {
                get {
                    return this.columnExpandingText;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DropdownTextColumn {
                get {
                    return this.columnDropdownText;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HotSpotTitlesRow this[int index] {
                get {
                    return ((HotSpotTitlesRow)(this.Rows[index]));
                }
            }
            public event HotSpotTitlesRowChangeEventHandler HotSpotTitlesRowChanging {
                add {
                    this.HotSpotTitlesRowChangingEvent += value;
                }
                remove {
                    this.HotSpotTitlesRowChangingEvent -= value;
                }
            }
            public event HotSpotTitlesRowChangeEventHandler HotSpotTitlesRowChanged {
                add {
                    this.HotSpotTitlesRowChangedEvent += value;
                }
                remove {
                    this.HotSpotTitlesRowChangedEvent -= value;
                }
            }
            public event HotSpotTitlesRowChangeEventHandler HotSpotTitlesRowDeleting {
                add {
                    this.HotSpotTitlesRowDeletingEvent += value;
                }
                remove {
                    this.HotSpotTitlesRowDeletingEvent -= value;
                }
            }
            public event HotSpotTitlesRowChangeEventHandler HotSpotTitlesRowDeleted {
                add {
                    this.HotSpotTitlesRowDeletedEvent += value;
                }
                remove {
                    this.HotSpotTitlesRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddHotSpotTitlesRow(HotSpotTitlesRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HotSpotTitlesRow AddHotSpotTitlesRow(string Jump, string Popup, string ExpandingText, string DropdownText) {
                HotSpotTitlesRow rowHotSpotTitlesRow = ((HotSpotTitlesRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Jump,
                        Popup,
                        ExpandingText,
                        DropdownText};

                rowHotSpotTitlesRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowHotSpotTitlesRow);
                return rowHotSpotTitlesRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                HotSpotTitlesDataTable cln = ((HotSpotTitlesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new HotSpotTitlesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnJump = base.Columns["Jump"];
                this.columnPopup = base.Columns["Popup"];
                this.columnExpandingText = base.Columns["ExpandingText"];
                this.columnDropdownText = base.Columns["DropdownText"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnJump = new global::System.Data.DataColumn("Jump", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnJump);
                this.columnPopup = new global::System.Data.DataColumn("Popup", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPopup);
                this.columnExpandingText = new global::System.Data.DataColumn("ExpandingText", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnExpandingText);
                this.columnDropdownText = new global::System.Data.DataColumn("DropdownText", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnDropdownText);
                this.columnJump.Namespace = "http://veltenor.com/Data.xsd";
                this.columnPopup.Namespace = "http://veltenor.com/Data.xsd";
                this.columnExpandingText.Namespace = "http://veltenor.com/Data.xsd";
                this.columnDropdownText.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HotSpotTitlesRow NewHotSpotTitlesRow() {
                return ((HotSpotTitlesRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new HotSpotTitlesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(HotSpotTitlesRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.HotSpotTitlesRowChangingEvent != null)) {
                    this.HotSpotTitlesRowChangingEvent(this, new HotSpotTitlesRowChangeEvent(((HotSpotTitlesRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.HotSpotTitlesRowChangedEvent != null)) {
                    this.HotSpotTitlesRowChangedEvent(this, new HotSpotTitlesRowChangeEvent(((HotSpotTitlesRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.HotSpotTitlesRowDeletingEvent != null)) {
                    this.HotSpotTitlesRowDeletingEvent(this, new HotSpotTitlesRowChangeEvent(((HotSpotTitlesRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.HotSpotTitlesRowDeletedEvent != null)) {
                    this.HotSpotTitlesRowDeletedEvent(this, new HotSpotTitlesRowChangeEvent(((HotSpotTitlesRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveHotSpotTitlesRow(HotSpotTitlesRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void HotSpotTitlesRowChangeEventHandler(object sender, HotSpotTitlesRowChangeEvent e);

        public class HotSpotTitlesRowChangeEvent : global::System.EventArgs {
            private HotSpotTitlesRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HotSpotTitlesRowChangeEvent(HotSpotTitlesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HotSpotTitlesRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class OtherAccessibilityStringsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnStringFoundMany;
            private global::System.Data.DataColumn columnFrameTopicText;
            private global::System.Data.DataColumn columnFrameNavigationPanes;
            private global::System.Data.DataColumn columnFrameTopicNavigation;
            private global::System.Data.DataColumn columnFrameTopTopicNavigation;
            private global::System.Data.DataColumn columnFrameBottomTopicNavigation;
            private global::System.Data.DataColumn columnFrameSearchLookupPane;
            private global::System.Data.DataColumn columnFrameSearchResultList;
            private global::System.Data.DataColumn columnFrameIndexLookupPane;
            private global::System.Data.DataColumn columnFrameIndexResultList;
            private OtherAccessibilityStringsRowChangeEventHandler OtherAccessibilityStringsRowChangingEvent;
            private OtherAccessibilityStringsRowChangeEventHandler OtherAccessibilityStringsRowChangedEvent;
            private OtherAccessibilityStringsRowChangeEventHandler OtherAccessibilityStringsRowDeletingEvent;
            private OtherAccessibilityStringsRowChangeEventHandler OtherAccessibilityStringsRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OtherAccessibilityStringsDataTable() {
                this.TableName = "OtherAccessibilityStrings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal OtherAccessibilityStringsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StringFoundManyColumn {
                get {
                    return this.columnStringFoundMany;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FrameTopicTextColumn {
                get {
                    return this.columnFrameTopicText;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FrameNavigationPanesColumn {
                get {
                    return this.columnFrameNavigationPanes;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FrameTopicNavigationColumn {
                get {
                    return this.columnFrameTopicNavigation;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FrameTopTopicNavigationColumn {
                get {
                    return this.columnFrameTopTopicNavigation;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FrameBottomTopicNavigationColumn {
                get {
                    return this.columnFrameBottomTopicNavigation;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FrameSearchLookupPaneColumn {
                get {
                    return this.columnFrameSearchLookupPane;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FrameSearchResultListColumn {
                get {
                    return this.columnFrameSearchResultList;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FrameIndexLookupPaneColumn {
                get {
                    return this.columnFrameIndexLookupPane;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FrameIndexResultListColumn {
                get {
                    return this.columnFrameIndexResultList;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OtherAccessibilityStringsRow this[int index] {
                get {
                    return ((OtherAccessibilityStringsRow)(this.Rows[index]));
                }
            }
            public event OtherAccessibilityStringsRowChangeEventHandler OtherAccessibilityStringsRowChanging {
                add {
                    this.OtherAccessibilityStringsRowChangingEvent += value;
                }
                remove {
                    this.OtherAccessibilityStringsRowChangingEvent -= value;
                }
            }
            public event OtherAccessibilityStringsRowChangeEventHandler OtherAccessibilityStringsRowChanged {
                add {
                    this.OtherAccessibilityStringsRowChangedEvent += value;
                }
                remove {
                    this.OtherAccessibilityStringsRowChangedEvent -= value;
                }
            }
            public event OtherAccessibilityStringsRowChangeEventHandler OtherAccessibilityStringsRowDeleting {
                add {
                    this.OtherAccessibilityStringsRowDeletingEvent += value;
                }
                remove {
                    this.OtherAccessibilityStringsRowDeletingEvent -= value;
                }
            }
            public event OtherAccessibilityStringsRowChangeEventHandler OtherAccessibilityStringsRowDeleted {
                add {
                    this.OtherAccessibilityStringsRowDeletedEvent += value;
                }
                remove {
                    this.OtherAccessibilityStringsRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddOtherAccessibilityStringsRow(OtherAccessibilityStringsRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OtherAccessibilityStringsRow AddOtherAccessibilityStringsRow(string StringFoundMany, string FrameTopicText, string FrameNavigationPanes, string FrameTopicNavigation, string FrameTopTopicNavigation, string FrameBottomTopicNavigation, string FrameSearchLookupPane, string FrameSearchResultList, string FrameIndexLookupPane, string FrameIndexResultList) {
                OtherAccessibilityStringsRow rowOtherAccessibilityStringsRow = ((OtherAccessibilityStringsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        StringFoundMany,
                        FrameTopicText,
                        FrameNavigationPanes,
                        FrameTopicNavigation,
                        FrameTopTopicNavigation,
                        FrameBottomTopicNavigation,
                        FrameSearchLookupPane,
                        FrameSearchResultList,
                        FrameIndexLookupPane,
                        FrameIndexResultList};

                rowOtherAccessibilityStringsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowOtherAccessibilityStringsRow);
                return rowOtherAccessibilityStringsRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                OtherAccessibilityStringsDataTable cln = ((OtherAccessibilityStringsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new OtherAccessibilityStringsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnStringFoundMany = base.Columns["StringFoundMany"];
                this.columnFrameTopicText = base.Columns["FrameTopicText"];
                this.columnFrameNavigationPanes = base.Columns["FrameNavigationPanes"];
                this.columnFrameTopicNavigation = base.Columns["FrameTopicNavigation"];
                this.columnFrameTopTopicNavigation = base.Columns["FrameTopTopicNavigation"];
                this.columnFrameBottomTopicNavigation = base.Columns["FrameBottomTopicNavigation"];
                this.columnFrameSearchLookupPane = base.Columns["FrameSearchLookupPane"];
                this.columnFrameSearchResultList = base.Columns["FrameSearchResultList"];
                this.columnFrameIndexLookupPane = base.Columns["FrameIndexLookupPane"];
                this.columnFrameIndexResultList = base.Columns["FrameIndexResultList"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnStringFoundMany = new global::System.Data.DataColumn("StringFoundMany", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStringFoundMany);
                this.columnFrameTopicText = new global::System.Data.DataColumn("FrameTopicText", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFrameTopicText);
                this.columnFrameNavigationPanes = new global::System.Data.DataColumn("FrameNavigationPanes", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFrameNavigationPanes);
                this.columnFrameTopicNavigation = new global::System.Data.DataColumn("FrameTopicNavigation", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFrameTopicNavigation);
                this.columnFrameTopTopicNavigation = new global::System.Data.DataColumn("FrameTopTopicNavigation", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFrameTopTopicNavigation);
                this.columnFrameBottomTopicNavigation = new global::System.Data.DataColumn("FrameBottomTopicNavigation", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFrameBottomTopicNavigation);
                this.columnFrameSearchLookupPane = new global::System.Data.DataColumn("FrameSearchLookupPane", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFrameSearchLookupPane);
                this.columnFrameSearchResultList = new global::System.Data.DataColumn("FrameSearchResultList", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFrameSearchResultList);
                this.columnFrameIndexLookupPane = new global::System.Data.DataColumn("FrameIndexLookupPane", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFrameIndexLookupPane);
                this.columnFrameIndexResultList = new global::System.Data.DataColumn("FrameIndexResultList", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFrameIndexResultList);
                this.columnStringFoundMany.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFrameTopicText.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFrameNavigationPanes.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFrameTopicNavigation.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFrameTopTopicNavigation.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFrameBottomTopicNavigation.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFrameSearchLookupPane.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFrameSearchResultList.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFrameIndexLookupPane.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFrameIndexResultList.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OtherAccessibilityStringsRow NewOtherAccessibilityStringsRow() {
                return ((OtherAccessibilityStringsRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new OtherAccessibilityStringsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(OtherAccessibilityStringsRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.OtherAccessibilityStringsRowChangingEvent != null)) {
                    this.OtherAccessibilityStringsRowChangingEvent(this, new OtherAccessibilityStringsRowChangeEvent(((OtherAccessibilityStringsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.OtherAccessibilityStringsRowChangedEvent != null)) {
                    this.OtherAccessibilityStringsRowChangedEvent(this, new OtherAccessibilityStringsRowChangeEvent(((OtherAccessibilityStringsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.OtherAccessibilityStringsRowDeletingEvent != null)) {
                    this.OtherAccessibilityStringsRowDeletingEvent(this, new OtherAccessibilityStringsRowChangeEvent(((OtherAccessibilityStringsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.OtherAccessibilityStringsRowDeletedEvent != null)) {
                    this.OtherAccessibilityStringsRowDeletedEvent(this, new OtherAccessibilityStringsRowChangeEvent(((OtherAccessibilityStringsRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveOtherAccessibilityStringsRow(OtherAccessibilityStringsRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void OtherAccessibilityStringsRowChangeEventHandler(object sender, OtherAccessibilityStringsRowChangeEvent e);

        public class OtherAccessibilityStringsRowChangeEvent : global::System.EventArgs {
            private OtherAccessibilityStringsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OtherAccessibilityStringsRowChangeEvent(OtherAccessibilityStringsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OtherAccessibilityStringsRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class FramePositionDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            private FramePositionRowChangeEventHandler FramePositionRowChangingEvent;
            private FramePositionRowChangeEventHandler FramePositionRowChangedEvent;
            private FramePositionRowChangeEventHandler FramePositionRowDeletingEvent;
            private FramePositionRowChangeEventHandler FramePositionRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FramePositionDataTable() {
                this.TableName = "FramePosition";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FramePositionDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FramePositionRow this[int index] {
                get {
                    return ((FramePositionRow)(this.Rows[index]));
                }
            }
            public event FramePositionRowChangeEventHandler FramePositionRowChanging {
                add {
                    this.FramePositionRowChangingEvent += value;
                }
                remove {
                    this.FramePositionRowChangingEvent -= value;
                }
            }
            public event FramePositionRowChangeEventHandler FramePositionRowChanged {
                add {
                    this.FramePositionRowChangedEvent += value;
                }
                remove {
                    this.FramePositionRowChangedEvent -= value;
                }
            }
            public event FramePositionRowChangeEventHandler FramePositionRowDeleting {
                add {
                    this.FramePositionRowDeletingEvent += value;
                }
                remove {
                    this.FramePositionRowDeletingEvent -= value;
                }
            }
            public event FramePositionRowChangeEventHandler FramePositionRowDeleted {
                add {
                    this.FramePositionRowDeletedEvent += value;
                }
                remove {
                    this.FramePositionRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddFramePositionRow(FramePositionRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FramePositionRow AddFramePositionRow(string Name, int Value) {
                FramePositionRow rowFramePositionRow = ((FramePositionRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Name,
                        Value};

                rowFramePositionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowFramePositionRow);
                return rowFramePositionRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                FramePositionDataTable cln = ((FramePositionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FramePositionDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FramePositionRow NewFramePositionRow() {
                return ((FramePositionRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FramePositionRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(FramePositionRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.FramePositionRowChangingEvent != null)) {
                    this.FramePositionRowChangingEvent(this, new FramePositionRowChangeEvent(((FramePositionRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.FramePositionRowChangedEvent != null)) {
                    this.FramePositionRowChangedEvent(this, new FramePositionRowChangeEvent(((FramePositionRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.FramePositionRowDeletingEvent != null)) {
                    this.FramePositionRowDeletingEvent(this, new FramePositionRowChangeEvent(((FramePositionRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.FramePositionRowDeletedEvent != null)) {
                    this.FramePositionRowDeletedEvent(this, new FramePositionRowChangeEvent(((FramePositionRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveFramePositionRow(FramePositionRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void FramePositionRowChangeEventHandler(object sender, FramePositionRowChangeEvent e);

        public class FramePositionRowChangeEvent : global::System.EventArgs {
            private FramePositionRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FramePositionRowChangeEvent(FramePositionRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FramePositionRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class SizeTypeDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            private SizeTypeRowChangeEventHandler SizeTypeRowChangingEvent;
            private SizeTypeRowChangeEventHandler SizeTypeRowChangedEvent;
            private SizeTypeRowChangeEventHandler SizeTypeRowDeletingEvent;
            private SizeTypeRowChangeEventHandler SizeTypeRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SizeTypeDataTable() {
                this.TableName = "SizeType";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SizeTypeDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SizeTypeRow this[int index] {
                get {
                    return ((SizeTypeRow)(this.Rows[index]));
                }
            }
            public event SizeTypeRowChangeEventHandler SizeTypeRowChanging {
                add {
                    this.SizeTypeRowChangingEvent += value;
                }
                remove {
                    this.SizeTypeRowChangingEvent -= value;
                }
            }
            public event SizeTypeRowChangeEventHandler SizeTypeRowChanged {
                add {
                    this.SizeTypeRowChangedEvent += value;
                }
                remove {
                    this.SizeTypeRowChangedEvent -= value;
                }
            }
            public event SizeTypeRowChangeEventHandler SizeTypeRowDeleting {
                add {
                    this.SizeTypeRowDeletingEvent += value;
                }
                remove {
                    this.SizeTypeRowDeletingEvent -= value;
                }
            }
            public event SizeTypeRowChangeEventHandler SizeTypeRowDeleted {
                add {
                    this.SizeTypeRowDeletedEvent += value;
                }
                remove {
                    this.SizeTypeRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSizeTypeRow(SizeTypeRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SizeTypeRow AddSizeTypeRow(string Name, string Value) {
                SizeTypeRow rowSizeTypeRow = ((SizeTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Name,
                        Value};

                rowSizeTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowSizeTypeRow);
                return rowSizeTypeRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SizeTypeDataTable cln = ((SizeTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SizeTypeDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SizeTypeRow NewSizeTypeRow() {
                return ((SizeTypeRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SizeTypeRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SizeTypeRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.SizeTypeRowChangingEvent != null)) {
                    this.SizeTypeRowChangingEvent(this, new SizeTypeRowChangeEvent(((SizeTypeRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.SizeTypeRowChangedEvent != null)) {
                    this.SizeTypeRowChangedEvent(this, new SizeTypeRowChangeEvent(((SizeTypeRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SizeTypeRowDeletingEvent != null)) {
                    this.SizeTypeRowDeletingEvent(this, new SizeTypeRowChangeEvent(((SizeTypeRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.SizeTypeRowDeletedEvent != null)) {
                    this.SizeTypeRowDeletedEvent(this, new SizeTypeRowChangeEvent(((SizeTypeRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSizeTypeRow(SizeTypeRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void SizeTypeRowChangeEventHandler(object sender, SizeTypeRowChangeEvent e);

        public class SizeTypeRowChangeEvent : global::System.EventArgs {
            private SizeTypeRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SizeTypeRowChangeEvent(SizeTypeRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SizeTypeRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class AlignmentDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            private AlignmentRowChangeEventHandler AlignmentRowChangingEvent;
            private AlignmentRowChangeEventHandler AlignmentRowChangedEvent;
            private AlignmentRowChangeEventHandler AlignmentRowDeletingEvent;
            private AlignmentRowChangeEventHandler AlignmentRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AlignmentDataTable() {
                this.TableName = "Alignment";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AlignmentDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AlignmentRow this[int index] {
                get {
                    return ((AlignmentRow)(this.Rows[index]));
                }
            }
            public event AlignmentRowChangeEventHandler AlignmentRowChanging {
                add {
                    this.AlignmentRowChangingEvent += value;
                }
                remove {
                    this.AlignmentRowChangingEvent -= value;
                }
            }
            public event AlignmentRowChangeEventHandler AlignmentRowChanged {
                add {
                    this.AlignmentRowChangedEvent += value;
                }
                remove {
                    this.AlignmentRowChangedEvent -= value;
                }
            }
            public event AlignmentRowChangeEventHandler AlignmentRowDeleting {
                add {
                    this.AlignmentRowDeletingEvent += value;
                }
                remove {
                    this.AlignmentRowDeletingEvent -= value;
                }
            }
            public event AlignmentRowChangeEventHandler AlignmentRowDeleted {
                add {
                    this.AlignmentRowDeletedEvent += value;
                }
                remove {
                    this.AlignmentRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddAlignmentRow(AlignmentRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AlignmentRow AddAlignmentRow(string Name, string Value) {
                AlignmentRow rowAlignmentRow = ((AlignmentRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Name,
                        Value};

                rowAlignmentRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAlignmentRow);
                return rowAlignmentRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                AlignmentDataTable cln = ((AlignmentDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AlignmentDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AlignmentRow NewAlignmentRow() {
                return ((AlignmentRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AlignmentRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(AlignmentRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AlignmentRowChangingEvent != null)) {
                    this.AlignmentRowChangingEvent(this, new AlignmentRowChangeEvent(((AlignmentRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AlignmentRowChangedEvent != null)) {
                    this.AlignmentRowChangedEvent(this, new AlignmentRowChangeEvent(((AlignmentRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AlignmentRowDeletingEvent != null)) {
                    this.AlignmentRowDeletingEvent(this, new AlignmentRowChangeEvent(((AlignmentRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AlignmentRowDeletedEvent != null)) {
                    this.AlignmentRowDeletedEvent(this, new AlignmentRowChangeEvent(((AlignmentRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveAlignmentRow(AlignmentRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void AlignmentRowChangeEventHandler(object sender, AlignmentRowChangeEvent e);

        public class AlignmentRowChangeEvent : global::System.EventArgs {
            private AlignmentRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AlignmentRowChangeEvent(AlignmentRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AlignmentRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class BackgroundRepeatDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            private BackgroundRepeatRowChangeEventHandler BackgroundRepeatRowChangingEvent;
            private BackgroundRepeatRowChangeEventHandler BackgroundRepeatRowChangedEvent;
            private BackgroundRepeatRowChangeEventHandler BackgroundRepeatRowDeletingEvent;
            private BackgroundRepeatRowChangeEventHandler BackgroundRepeatRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRepeatDataTable() {
                this.TableName = "BackgroundRepeat";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BackgroundRepeatDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRepeatRow this[int index] {
                get {
                    return ((BackgroundRepeatRow)(this.Rows[index]));
                }
            }
            public event BackgroundRepeatRowChangeEventHandler BackgroundRepeatRowChanging {
                add {
                    this.BackgroundRepeatRowChangingEvent += value;
                }
                remove {
                    this.BackgroundRepeatRowChangingEvent -= value;
                }
            }
            public event BackgroundRepeatRowChangeEventHandler BackgroundRepeatRowChanged {
                add {
                    this.BackgroundRepeatRowChangedEvent += value;
                }
                remove {
                    this.BackgroundRepeatRowChangedEvent -= value;
                }
            }
            public event BackgroundRepeatRowChangeEventHandler BackgroundRepeatRowDeleting {
                add {
                    this.BackgroundRepeatRowDeletingEvent += value;
                }
                remove {
                    this.BackgroundRepeatRowDeletingEvent -= value;
                }
            }
            public event BackgroundRepeatRowChangeEventHandler BackgroundRepeatRowDeleted {
                add {
                    this.BackgroundRepeatRowDeletedEvent += value;
                }
                remove {
                    this.BackgroundRepeatRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddBackgroundRepeatRow(BackgroundRepeatRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRepeatRow AddBackgroundRepeatRow(string Name, string Value) {
                BackgroundRepeatRow rowBackgroundRepeatRow = ((BackgroundRepeatRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Name,
                        Value};

                rowBackgroundRepeatRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowBackgroundRepeatRow);
                return rowBackgroundRepeatRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                BackgroundRepeatDataTable cln = ((BackgroundRepeatDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new BackgroundRepeatDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRepeatRow NewBackgroundRepeatRow() {
                return ((BackgroundRepeatRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BackgroundRepeatRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(BackgroundRepeatRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.BackgroundRepeatRowChangingEvent != null)) {
                    this.BackgroundRepeatRowChangingEvent(this, new BackgroundRepeatRowChangeEvent(((BackgroundRepeatRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.BackgroundRepeatRowChangedEvent != null)) {
                    this.BackgroundRepeatRowChangedEvent(this, new BackgroundRepeatRowChangeEvent(((BackgroundRepeatRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.BackgroundRepeatRowDeletingEvent != null)) {
                    this.BackgroundRepeatRowDeletingEvent(this, new BackgroundRepeatRowChangeEvent(((BackgroundRepeatRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.BackgroundRepeatRowDeletedEvent != null)) {
                    this.BackgroundRepeatRowDeletedEvent(this, new BackgroundRepeatRowChangeEvent(((BackgroundRepeatRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveBackgroundRepeatRow(BackgroundRepeatRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void BackgroundRepeatRowChangeEventHandler(object sender, BackgroundRepeatRowChangeEvent e);

        public class BackgroundRepeatRowChangeEvent : global::System.EventArgs {
            private BackgroundRepeatRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRepeatRowChangeEvent(BackgroundRepeatRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRepeatRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        public partial class CommandStyleDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            private CommandStyleRowChangeEventHandler CommandStyleRowChangingEvent;
            private CommandStyleRowChangeEventHandler CommandStyleRowChangedEvent;
            private CommandStyleRowChangeEventHandler CommandStyleRowDeletingEvent;
            private CommandStyleRowChangeEventHandler CommandStyleRowDeletedEvent;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandStyleDataTable() {
                this.TableName = "CommandStyle";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CommandStyleDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandStyleRow this[int index] {
                get {
                    return ((CommandStyleRow)(this.Rows[index]));
                }
            }
            public event CommandStyleRowChangeEventHandler CommandStyleRowChanging {
                add {
                    this.CommandStyleRowChangingEvent += value;
                }
                remove {
                    this.CommandStyleRowChangingEvent -= value;
                }
            }
            public event CommandStyleRowChangeEventHandler CommandStyleRowChanged {
                add {
                    this.CommandStyleRowChangedEvent += value;
                }
                remove {
                    this.CommandStyleRowChangedEvent -= value;
                }
            }
            public event CommandStyleRowChangeEventHandler CommandStyleRowDeleting {
                add {
                    this.CommandStyleRowDeletingEvent += value;
                }
                remove {
                    this.CommandStyleRowDeletingEvent -= value;
                }
            }
            public event CommandStyleRowChangeEventHandler CommandStyleRowDeleted {
                add {
                    this.CommandStyleRowDeletedEvent += value;
                }
                remove {
                    this.CommandStyleRowDeletedEvent -= value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCommandStyleRow(CommandStyleRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandStyleRow AddCommandStyleRow(string Name, int Value) {
                CommandStyleRow rowCommandStyleRow = ((CommandStyleRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Name,
                        Value};

                rowCommandStyleRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCommandStyleRow);
                return rowCommandStyleRow;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CommandStyleDataTable cln = ((CommandStyleDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CommandStyleDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandStyleRow NewCommandStyleRow() {
                return ((CommandStyleRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CommandStyleRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CommandStyleRow);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.CommandStyleRowChangingEvent != null)) {
                    this.CommandStyleRowChangingEvent(this, new CommandStyleRowChangeEvent(((CommandStyleRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.CommandStyleRowChangedEvent != null)) {
                    this.CommandStyleRowChangedEvent(this, new CommandStyleRowChangeEvent(((CommandStyleRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.CommandStyleRowDeletingEvent != null)) {
                    this.CommandStyleRowDeletingEvent(this, new CommandStyleRowChangeEvent(((CommandStyleRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.CommandStyleRowDeletedEvent != null)) {
                    this.CommandStyleRowDeletedEvent(this, new CommandStyleRowChangeEvent(((CommandStyleRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCommandStyleRow(CommandStyleRow row) {
                this.Rows.Remove(row);
            }
        }

        public delegate void CommandStyleRowChangeEventHandler(object sender, CommandStyleRowChangeEvent e);

        public class CommandStyleRowChangeEvent : global::System.EventArgs {
            private CommandStyleRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandStyleRowChangeEvent(CommandStyleRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandStyleRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
